/*
 * Two CollectionConverters make a property grid show a fixed label, (Functions) or (Parameters),
 * in place of the collection's contents whenever an ICollection value is converted to string.
 * CollectionConverter handles every other conversion.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ObroVik.Design
{
	[ComVisible(false)]
	public class ADXExcelFunctionCollectionConverter : System.ComponentModel.CollectionConverter
	{

		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
		{
			// A null value fails the ICollection test and falls through to the base converter.
			if (destinationType == typeof(string) && value is System.Collections.ICollection)
			{
				return "(Functions)";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	[ComVisible(false)]
	public class ADXExcelParameterCollectionConverter : System.ComponentModel.CollectionConverter
	{

		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
		{
			if (destinationType == typeof(string) && value is System.Collections.ICollection)
			{
				return "(Parameters)";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
