/*
 * A CollectionConverter shows any ICollection value as the fixed label (Folders) when converting
 * to string and leaves every other conversion to the base converter.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ObroVik.Design
{
	[ComVisible(false)]
	public class ADXOLSolutionsModuleFolderCollectionConverter : System.ComponentModel.CollectionConverter
	{
		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
		{
			if (destinationType == typeof(string) && value is System.Collections.ICollection)
			{
				return "(Folders)";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
