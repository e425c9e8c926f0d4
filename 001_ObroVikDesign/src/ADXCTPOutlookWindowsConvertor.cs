/*
 * A TypeConverter shows an ADXCTPOutlookWindow flag set as text and parses that text back into
 * flags. ConvertTo lists Explorers, then Inspectors, joined by a semicolon, or (None) when neither
 * is set. ConvertFrom searches the text for each name instead of splitting it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace ObroVik.Design
{
	[ComVisible(false)]
	public class ADXCTPOutlookWindowsConvertor: System.ComponentModel.TypeConverter
	{
		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
		{
			return true;
		}
		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				string sValue = string.Empty;
				int enValue = Convert.ToInt32(value);
				// A name is added only when every bit of its flag is set; with both flags the text
				// becomes "Explorers;Inspectors" once the trailing semicolon is removed below.
				sValue = ((enValue & (int)ObroVik.MSO.ADXCTPOutlookWindow.adxCTPOutlookWindowExplorer) == (int)ObroVik.MSO.ADXCTPOutlookWindow.adxCTPOutlookWindowExplorer ? "Explorers" + ";" : "")
					 + ((enValue & (int)ObroVik.MSO.ADXCTPOutlookWindow.adxCTPOutlookWindowInspector) == (int)ObroVik.MSO.ADXCTPOutlookWindow.adxCTPOutlookWindowInspector ? "Inspectors" + ";" : "");
				if (sValue.Length > 0)
				{
					if (sValue[sValue.Length - 1] == ';')
					{
						sValue = sValue.Remove(sValue.Length - 1, 1);
					}
				}
				else
					sValue = "(None)";
				return sValue;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
		{
			return true;
		}
		public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value is string)
			{
				ObroVik.MSO.ADXCTPOutlookWindow outlookWindow = (ObroVik.MSO.ADXCTPOutlookWindow)0;
				string sValue = (string)value;
				// Each name is found by substring search anywhere in the text, so separators and
				// surrounding text do not matter. Text that contains neither name returns the zero
				// value, with no fallback.
				if (ObroVik.Projects.Common.Utilities.IndexOfADXString(sValue, "EXPLORERS") >= 0)
				{
					outlookWindow |= ObroVik.MSO.ADXCTPOutlookWindow.adxCTPOutlookWindowExplorer;
				}
				if (ObroVik.Projects.Common.Utilities.IndexOfADXString(sValue, "INSPECTORS") >= 0)
				{
					outlookWindow |= ObroVik.MSO.ADXCTPOutlookWindow.adxCTPOutlookWindowInspector;
				}
				return outlookWindow;
			}
			return base.ConvertFrom(context, culture, value);
		}
	}

}
