/*
 * Two TypeConverters turn a Backstage task size flag set into semicolon-separated text and back,
 * for display and editing in a property grid. ConvertTo tests the Small, Medium and Large flags in
 * that fixed order, joins the names it finds and shows (None) when none is set. ConvertFrom splits
 * the text on semicolons, trims each piece and ORs in the matching flag. Both classes write the
 * same text and differ only in how ConvertFrom adjusts the parsed set: the form variant widens
 * some sets to all sizes, and the group variant never keeps Large together with Small.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ObroVik.MSO;
using ObroVik.Projects.Common;
using System.Globalization;
using System.Runtime.InteropServices;

namespace ObroVik.Design
{
	/// <summary>
	/// Form variant: after parsing, a set equal to adxBackstageAllowedTaskNoSize, or exactly Large
	/// plus Small, becomes adxBackstageAllowedTaskAllSizes.
	/// </summary>
	[ComVisible(false)]
	public class ADXBackstageAllowedTaskFormGroupSizesConvertor: TypeConverter
	{
		/// <summary>
		/// Answers true for every destination type; ConvertTo handles only string itself and passes
		/// any other type to the base converter.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type sourceType)
		{
			return true;
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				// The text is built from the value argument, converted to int, not long.
				int enValue = Convert.ToInt32(value);
				// A name is added only when all bits of its flag are present, and names always
				// come out as Small, Medium, Large in this order; Small plus Large builds
				// "Small;Large;".
				string sValue = ((enValue & (int)ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskSmallSize) == (int)ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskSmallSize ? "Small;" : "")
					+ ((enValue & (int)ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskMediumSize) == (int)ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskMediumSize ? "Medium;" : "")
					+ ((enValue & (int)ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskLargeSize) == (int)ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskLargeSize ? "Large;" : "");
				if (sValue.Length > 0)
				{
					// Only the trailing separator is removed, so "Small;Large;" becomes
					// "Small;Large"; an empty result means no size flag was set and is shown as
					// (None).
					if (sValue[sValue.Length - 1] == ';')
					{
						sValue = sValue.Remove(sValue.Length - 1, 1);
					}
				}
				else
				{
					sValue = "(None)";
				}

				return sValue;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return true;
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
			{
				ADXBackstageAllowedTaskSizes flagValue = (ADXBackstageAllowedTaskSizes)0;
				string sValue = (string)value;
				// Splitting "Small; Large" gives "Small" and " Large", and Trim removes the space
				// before matching. Pieces that match no name are ignored, and a repeated name sets
				// the same bit again with no effect.
				string[] Arr = sValue.Split(new char[1] { ';' });
				if (Arr.Length > 0)
				{
					for (int i = 0; i < Arr.Length; i++)
					{
						// The literals are upper case while ConvertTo writes mixed case, so a
						// round trip depends on Utilities.CompareADXStrings treating them as
						// equal.
						if (Utilities.CompareADXStrings(Arr[i].Trim(), "LARGE"))
						{
							flagValue |= ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskLargeSize;
						}
						else if (Utilities.CompareADXStrings(Arr[i].Trim(), "MEDIUM"))
						{
							flagValue |= ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskMediumSize;
						}
						else if (Utilities.CompareADXStrings(Arr[i].Trim(), "SMALL"))
						{
							flagValue |= ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskSmallSize;
						}
					}
				}
				if (flagValue == ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskNoSize)
				{
					flagValue = ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskAllSizes;
				}
				else if (flagValue == (ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskLargeSize | ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskSmallSize))
				{
					flagValue = ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskAllSizes;
				}


				return flagValue;
			}
			return base.ConvertFrom(context, culture, value);
		}
	}

	/// <summary>
	/// Group variant: it writes the same text, but when parsing it falls back to Medium plus Small
	/// and drops Large whenever Small is also present.
	/// </summary>
	[ComVisible(false)]
	public class ADXBackstageAllowedTaskGroupSizesConvertor : TypeConverter
	{

		public override bool CanConvertTo(ITypeDescriptorContext context, Type sourceType)
		{
			return true;
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				int enValue = Convert.ToInt32(value);
				string sValue = ((enValue & (int)ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskSmallSize) == (int)ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskSmallSize ? "Small;" : "")
					+ ((enValue & (int)ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskMediumSize) == (int)ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskMediumSize ? "Medium;" : "")
					+ ((enValue & (int)ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskLargeSize) == (int)ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskLargeSize ? "Large;" : "");
				if (sValue.Length > 0)
				{
					if (sValue[sValue.Length - 1] == ';')
					{
						sValue = sValue.Remove(sValue.Length - 1, 1);
					}
				}
				else
				{
					sValue = "(None)";
				}

				return sValue;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return true;
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
			{
				ADXBackstageAllowedTaskSizes flagValue = (ADXBackstageAllowedTaskSizes)0;
				string sValue = (string)value;
				string[] Arr = sValue.Split(new char[1] { ';' });
				if (Arr.Length > 0)
				{
					for (int i = 0; i < Arr.Length; i++)
					{
						if (Utilities.CompareADXStrings(Arr[i].Trim(), "LARGE"))
						{
							flagValue |= ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskLargeSize;
						}
						else if (Utilities.CompareADXStrings(Arr[i].Trim(), "MEDIUM"))
						{
							flagValue |= ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskMediumSize;
						}
						else if (Utilities.CompareADXStrings(Arr[i].Trim(), "SMALL"))
						{
							flagValue |= ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskSmallSize;
						}
					}
				}
				if (flagValue == ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskNoSize)
				{
					// A set equal to adxBackstageAllowedTaskNoSize becomes Medium plus Small here,
					// not all sizes as in the form converter.
					flagValue = ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskMediumSize | ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskSmallSize;
				}
				else if ((flagValue & ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskLargeSize) == ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskLargeSize
					&& (flagValue & ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskSmallSize) == ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskSmallSize)
				{
					// XOR clears Large because the condition has just shown it is set:
					// "Large;Small" becomes Small, and "Large;Medium;Small" becomes Medium plus
					// Small. Large without Small is kept.
					flagValue = flagValue ^ ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskLargeSize;
				}


				return flagValue;
			}
			return base.ConvertFrom(context, culture, value);
		}
	}
}
