/*
 * A TypeConverter shows an ADXRibbons flag set as semicolon-separated names and parses such text
 * back into flags. ConvertTo tests each known flag in a fixed order, appends its name and a
 * separator, drops the last semicolon and shows (None) when nothing matched. ConvertFrom splits
 * the text on semicolons, trims each piece and ORs in the flag whose name it matches. Unlike the
 * Backstage size converters, parsing applies no default, so text with no known name gives the zero
 * value. The names in the two methods must stay in step for a value to survive a round trip
 * through the property grid.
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
	[ComVisible(false)]
	public class ADXRibbonsConvertor: TypeConverter
	{

		/// <summary>
		/// Answers true for every type; only string is handled here, and any other destination goes
		/// to base.ConvertTo.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type sourceType)
		{
			return true;
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				// The text is built from the value argument; context is not needed.
				// The value is converted to long, so it must be an integral or enum value.
				long enValue = Convert.ToInt64(value);
				// Each term adds a name only if every bit of that flag is present. Names follow
				// this list's order, not bit order, so OutlookMailRead plus WordDocument always
				// reads "OutlookMailRead;WordDocument". Bits that match no listed flag add no text
				// and are lost if the text is parsed back. The flag adxInforPathFiller is written
				// as InfoPathFiller.
				string sValue = ((enValue & (long)ADXRibbons.adxOutlookMailRead) == (long)ADXRibbons.adxOutlookMailRead ? "OutlookMailRead;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookMailCompose) == (long)ADXRibbons.adxOutlookMailCompose ? "OutlookMailCompose;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookMeetingRequestRead) == (long)ADXRibbons.adxOutlookMeetingRequestRead ? "OutlookMeetingRequestRead;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookMeetingRequestSend) == (long)ADXRibbons.adxOutlookMeetingRequestSend ? "OutlookMeetingRequestSend;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookAppointment) == (long)ADXRibbons.adxOutlookAppointment ? "OutlookAppointment;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookContact) == (long)ADXRibbons.adxOutlookContact ? "OutlookContact;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookJournal) == (long)ADXRibbons.adxOutlookJournal ? "OutlookJournal;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookTask) == (long)ADXRibbons.adxOutlookTask ? "OutlookTask;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookDistributionList) == (long)ADXRibbons.adxOutlookDistributionList ? "OutlookDistributionList;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookReport) == (long)ADXRibbons.adxOutlookReport ? "OutlookReport;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookResend) == (long)ADXRibbons.adxOutlookResend ? "OutlookResend;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookResponseRead) == (long)ADXRibbons.adxOutlookResponseRead ? "OutlookResponseRead;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookResponseCompose) == (long)ADXRibbons.adxOutlookResponseCompose ? "OutlookResponseCompose;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookResponseCounterPropose) == (long)ADXRibbons.adxOutlookResponseCounterPropose ? "OutlookResponseCounterPropose;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookRSS) == (long)ADXRibbons.adxOutlookRSS ? "OutlookRSS;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookPostRead) == (long)ADXRibbons.adxOutlookPostRead ? "OutlookPostRead;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookPostCompose) == (long)ADXRibbons.adxOutlookPostCompose ? "OutlookPostCompose;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookSharingRead) == (long)ADXRibbons.adxOutlookSharingRead ? "OutlookSharingRead;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookSharingCompose) == (long)ADXRibbons.adxOutlookSharingCompose ? "OutlookSharingCompose;" : "")
					+ ((enValue & (long)ADXRibbons.adxExcelWorkbook) == (long)ADXRibbons.adxExcelWorkbook ? "ExcelWorkbook;" : "")
					+ ((enValue & (long)ADXRibbons.adxWordDocument) == (long)ADXRibbons.adxWordDocument ? "WordDocument;" : "")
					+ ((enValue & (long)ADXRibbons.adxAccessDatabase) == (long)ADXRibbons.adxAccessDatabase ? "AccessDatabase;" : "")
					+ ((enValue & (long)ADXRibbons.adxPowerPointPresentation) == (long)ADXRibbons.adxPowerPointPresentation ? "PowerPointPresentation;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookExplorer) == (long)ADXRibbons.adxOutlookExplorer ? "OutlookExplorer;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookSMSRead) == (long)ADXRibbons.adxOutlookSMSRead ? "OutlookSMSRead;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookSMSCompose) == (long)ADXRibbons.adxOutlookSMSCompose ? "OutlookSMSCompose;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookMMSRead) == (long)ADXRibbons.adxOutlookMMSRead ? "OutlookMMSRead;" : "")
					+ ((enValue & (long)ADXRibbons.adxOutlookMMSCompose) == (long)ADXRibbons.adxOutlookMMSCompose ? "OutlookMMSCompose;" : "")
					+ ((enValue & (long)ADXRibbons.adxInfoPathDesigner) == (long)ADXRibbons.adxInfoPathDesigner ? "InfoPathDesigner;" : "")
					+ ((enValue & (long)ADXRibbons.adxInforPathFiller) == (long)ADXRibbons.adxInforPathFiller ? "InfoPathFiller;" : "")
					+ ((enValue & (long)ADXRibbons.adxInfoPathPrintPreview) == (long)ADXRibbons.adxInfoPathPrintPreview ? "InfoPathPrintPreview;" : "")
                    + ((enValue & (long)ADXRibbons.adxPublisherPublication) == (long)ADXRibbons.adxPublisherPublication ? "PublisherPublication;" : "")
					+ ((enValue & (long)ADXRibbons.adxProjectProject) == (long)ADXRibbons.adxProjectProject ? "ProjectProject;" : "")
					+ ((enValue & (long)ADXRibbons.adxVisioDrawing) == (long)ADXRibbons.adxVisioDrawing ? "VisioDrawing;" : "")
                    ;
				// Only the final separator is removed. An empty string means no listed flag was
				// set and is shown as (None), which ConvertFrom turns back into zero because it
				// matches no name.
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
			// Destination types other than string get TypeConverter's default handling.
			return base.ConvertTo(context, culture, value, destinationType);
		}

		/// <summary>
		/// Accepts any source type; values that are not strings are passed to base.ConvertFrom.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return true;
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
            if (value is string)
            {
                // Starts from the zero value so that only names found in the text add bits.
                ADXRibbons flagValue = (ADXRibbons)0;
                string sValue = (string)value;
                // For "OutlookMailRead; WordDocument" the split gives "OutlookMailRead" and "
                // WordDocument", and each piece is trimmed before matching, so spaces around
                // separators are accepted.
                string[] Arr = sValue.Split(new char[1] { ';' });
                if (Arr.Length > 0)
                {
                    // Each piece is compared with the names in the same order ConvertTo writes
                    // them, and the chain stops at the first match. A piece that matches nothing,
                    // such as an empty piece left by a trailing or doubled semicolon or the text
                    // (None), is skipped.
                    for (int i = 0; i < Arr.Length; i++)
                    {
                        // The literals are upper case while ConvertTo writes mixed case, so a
                        // round trip depends on Utilities.CompareADXStrings treating the two as
                        // equal.
                        if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKMAILREAD"))
                        {
                            flagValue |= ADXRibbons.adxOutlookMailRead;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKMAILCOMPOSE"))
                        {
                            flagValue |= ADXRibbons.adxOutlookMailCompose;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKMEETINGREQUESTREAD"))
                        {
                            flagValue |= ADXRibbons.adxOutlookMeetingRequestRead;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKMEETINGREQUESTSEND"))
                        {
                            flagValue |= ADXRibbons.adxOutlookMeetingRequestSend;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKAPPOINTMENT"))
                        {
                            flagValue |= ADXRibbons.adxOutlookAppointment;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKCONTACT"))
                        {
                            flagValue |= ADXRibbons.adxOutlookContact;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKJOURNAL"))
                        {
                            flagValue |= ADXRibbons.adxOutlookJournal;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKTASK"))
                        {
                            flagValue |= ADXRibbons.adxOutlookTask;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKDISTRIBUTIONLIST"))
                        {
                            flagValue |= ADXRibbons.adxOutlookDistributionList;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKREPORT"))
                        {
                            flagValue |= ADXRibbons.adxOutlookReport;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKRESEND"))
                        {
                            flagValue |= ADXRibbons.adxOutlookResend;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKRESPONSEREAD"))
                        {
                            flagValue |= ADXRibbons.adxOutlookResponseRead;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKRESPONSECOMPOSE"))
                        {
                            flagValue |= ADXRibbons.adxOutlookResponseCompose;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKRESPONSECOUNTERPROPOSE"))
                        {
                            flagValue |= ADXRibbons.adxOutlookResponseCounterPropose;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKRSS"))
                        {
                            flagValue |= ADXRibbons.adxOutlookRSS;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKPOSTREAD"))
                        {
                            flagValue |= ADXRibbons.adxOutlookPostRead;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKPOSTCOMPOSE"))
                        {
                            flagValue |= ADXRibbons.adxOutlookPostCompose;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKSHARINGREAD"))
                        {
                            flagValue |= ADXRibbons.adxOutlookSharingRead;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKSHARINGCOMPOSE"))
                        {
                            flagValue |= ADXRibbons.adxOutlookSharingCompose;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "EXCELWORKBOOK"))
                        {
                            flagValue |= ADXRibbons.adxExcelWorkbook;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "WORDDOCUMENT"))
                        {
                            flagValue |= ADXRibbons.adxWordDocument;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "ACCESSDATABASE"))
                        {
                            flagValue |= ADXRibbons.adxAccessDatabase;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "POWERPOINTPRESENTATION"))
                        {
                            flagValue |= ADXRibbons.adxPowerPointPresentation;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKEXPLORER"))
                        {
                            flagValue |= ADXRibbons.adxOutlookExplorer;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKSMSREAD"))
                        {
                            flagValue |= ADXRibbons.adxOutlookSMSRead;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKSMSCOMPOSE"))
                        {
                            flagValue |= ADXRibbons.adxOutlookSMSCompose;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKMMSREAD"))
                        {
                            flagValue |= ADXRibbons.adxOutlookMMSRead;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "OUTLOOKMMSCOMPOSE"))
                        {
                            flagValue |= ADXRibbons.adxOutlookMMSCompose;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "INFOPATHDESIGNER"))
                        {
                            flagValue |= ADXRibbons.adxInfoPathDesigner;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "INFOPATHFILLER"))
                        {
                            // The text INFOPATHFILLER maps to adxInforPathFiller, the same pairing
                            // ConvertTo uses when it writes InfoPathFiller.
                            flagValue |= ADXRibbons.adxInforPathFiller;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "INFOPATHPRINTPREVIEW"))
                        {
                            flagValue |= ADXRibbons.adxInfoPathPrintPreview;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "PUBLISHERPUBLICATION"))
                        {
                            flagValue |= ADXRibbons.adxPublisherPublication;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "PROJECTPROJECT"))
                        {
                            flagValue |= ADXRibbons.adxProjectProject;
                        }
                        else if (Utilities.CompareADXStrings(Arr[i].Trim(), "VISIODRAWING"))
                        {
                            flagValue |= ADXRibbons.adxVisioDrawing;
                        }
                    }
                }
                // Returned without adjustment: repeated names have set the same bit again with no
                // effect, and text with no known name returns the zero value.
                return flagValue;
            }
            // Input that is not a string is left to the base converter.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
