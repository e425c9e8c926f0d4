using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ObroVik.Design
{
    [ComVisible(false)]
	public class ADXOLSolutionFoldersConverter : CollectionConverter
	{
		public ADXOLSolutionFoldersConverter()
		{
		}

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
            object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ICollection)
			{
				return "(Folders)";
			}

			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
