/*
 * Design-time converters for ribbon and Backstage collection properties. Four of them only replace
 * the string form of any ICollection value with a fixed label and leave every other conversion to
 * CollectionConverter. ADXRibbonContextConverter instead treats its value as a plain string. It
 * passes strings through unchanged in both directions and offers a fixed list of names in
 * Host.TabSetName form as standard values for a drop-down.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ObroVik.Design
{
	/// <summary>
	/// ADXRibbonControlCollectionConverter class.
	/// </summary>
	[ComVisible(false)]
	public class ADXRibbonControlCollectionConverter : System.ComponentModel.CollectionConverter
	{

		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
		{
			// (Controls) stands for the whole collection, empty or not. Values that are not
			// collections, and other destination types, go to CollectionConverter.
			if (destinationType == typeof(string) && value is System.Collections.ICollection)
			{
				return "(Controls)";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// ADXRibbonCTXNamesCollectionConverter class.
	/// </summary>
	[ComVisible(false)]
	public class ADXRibbonCTXNamesCollectionConverter : System.ComponentModel.CollectionConverter
	{

		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
		{
			// (Names) is returned for any ICollection regardless of its count.
			if (destinationType == typeof(string) && value is System.Collections.ICollection)
			{
				return "(Names)";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// ADXRibbonItemCollectionConverter class.
	/// </summary>
	[ComVisible(false)]
	public class ADXRibbonItemCollectionConverter : System.ComponentModel.CollectionConverter
	{

		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
		{
			// (Items) is also the label ADXBackstageItemCollectionConverter uses, so the two
			// collection kinds look the same in the grid.
			if (destinationType == typeof(string) && value is System.Collections.ICollection)
			{
				return "(Items)";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	[ComVisible(false)]
	public class ADXBackstageItemCollectionConverter : System.ComponentModel.CollectionConverter
	{

		/// <summary>
		/// Only the string conversion is changed; the label matches ribbon item collections.
		/// </summary>
		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
		{
			if (destinationType == typeof(string) && value is System.Collections.ICollection)
			{
				return "(Items)";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// ADXRibbonContextConverter class.
	/// </summary>
	[ComVisible(false)]
	public class ADXRibbonContextConverter : System.ComponentModel.CollectionConverter
	{
		/// <summary>
		/// Accepts every source type, yet ConvertFrom returns only strings; any other value comes
		/// back as null instead of going to the base converter.
		/// </summary>
		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
		{
			return true;
		}

		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
		{
			return true;
		}
		public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value is string)
			{
				return value;
			}
			return null;
		}
		/// <summary>
		/// destinationType is ignored: a string value is returned as it is even if another type was
		/// requested, and any non-string value, null included, gives null.
		/// </summary>
		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (value is string)
			{
				return value;
			}
			return null;
		}
		/// <summary>
		/// A new ArrayList is built on each call, grouped by host in the order Access, Excel,
		/// Outlook, PowerPoint, Word, InfoPath designer and filler, Project, Publisher, Visio, and
		/// the drop-down shows the names in that order. ConvertFrom accepts any string, so editing
		/// this list changes only what is offered, not what is accepted.
		/// </summary>
		public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
		{
			System.Collections.ArrayList itemArray = new System.Collections.ArrayList();

			itemArray.Add("Access.TabSetFormToolsLayout");
			itemArray.Add("Access.TabSetFormTools");
			itemArray.Add("Access.TabSetReportToolsLayout");
			itemArray.Add("Access.TabSetReportTools");
			itemArray.Add("Access.TabSetRelationshipTools");
			itemArray.Add("Access.TabSetQueryTools");
			itemArray.Add("Access.TabSetMacroTools");
			itemArray.Add("Access.TabSetPivotTableAccess");
			itemArray.Add("Access.TabSetPivotChartAccess");
			itemArray.Add("Access.TabSetTableToolsDatasheet");
			itemArray.Add("Access.TabSetTableToolsDesign");
			itemArray.Add("Access.TabSetAdpFunctionAndViewTools");
			itemArray.Add("Access.TabSetAdpStoredProcedure");
			itemArray.Add("Access.TabSetAdpSqlStatement");
			itemArray.Add("Access.TabSetAdpDiagram");
			itemArray.Add("Access.TabSetFormReportExtensibility");
			itemArray.Add("Access.TabSetFormDatasheet");

			itemArray.Add("Excel.TabSetSmartArtTools");
			itemArray.Add("Excel.TabSetChartTools");
			itemArray.Add("Excel.TabSetDrawingTools");
			itemArray.Add("Excel.TabSetPictureTools");
			itemArray.Add("Excel.TabSetPivotTableTools");
			itemArray.Add("Excel.TabSetHeaderAndFooterTools");
			itemArray.Add("Excel.TabSetTableToolsExcel");
			itemArray.Add("Excel.TabSetPivotChartTools");
			itemArray.Add("Excel.TabSetInkTools");
			itemArray.Add("Excel.TabSetSparkline");
			itemArray.Add("Excel.TabSetSlicerTools");
			itemArray.Add("Excel.TabSetEquationTools");

			// Outlook names use two prefixes, OutlookItem and Outlook, and each prefix has its own
			// TabSetAttachments entry.
			itemArray.Add("OutlookItem.TabSetSmartArtTools");
			itemArray.Add("OutlookItem.TabSetChartTools");
			itemArray.Add("OutlookItem.TabSetPictureTools");
			itemArray.Add("OutlookItem.TabSetDrawingToolsClassic");
			itemArray.Add("OutlookItem.TabSetWordArtTools");
			itemArray.Add("OutlookItem.TabSetDiagramTools");
			itemArray.Add("OutlookItem.TabSetOrganizationChartTools");
			itemArray.Add("OutlookItem.TabSetTextBoxTools");
			itemArray.Add("OutlookItem.TabSetTableTools");
			itemArray.Add("OutlookItem.TabSetEquationTools");
			itemArray.Add("OutlookItem.TabSetPictureToolsClassic");
			itemArray.Add("OutlookItem.TabSetInkTools");
			itemArray.Add("OutlookItem.TabSetDrawingTools");
			itemArray.Add("OutlookItem.TabSetAttachments");
			itemArray.Add("Outlook.TabSetAppointment");
			itemArray.Add("Outlook.TabSetReccurringAppointment");
			itemArray.Add("Outlook.TabSetToDoBar");
			itemArray.Add("Outlook.TabSetDailyTaskList");
			itemArray.Add("Outlook.TabSetSearch");
			itemArray.Add("Outlook.TabSetAttachments");

			itemArray.Add("PowerPoint.TabSetSmartArtTools");
			itemArray.Add("PowerPoint.TabSetChartTools");
			itemArray.Add("PowerPoint.TabSetDrawingTools");
			itemArray.Add("PowerPoint.TabSetPictureTools");
			itemArray.Add("PowerPoint.TabSetTableTools");
			itemArray.Add("PowerPoint.TabSetSoundTools");
			itemArray.Add("PowerPoint.TabSetMovieTools");
			itemArray.Add("PowerPoint.TabSetCDAudioTools");
			itemArray.Add("PowerPoint.TabSetInkTools");
			itemArray.Add("PowerPoint.TabSetAudioTools");
			itemArray.Add("PowerPoint.TabSetVideoTools");
			itemArray.Add("PowerPoint.TabSetEquationTools");

			itemArray.Add("Word.TabSetSmartArtTools");
			itemArray.Add("Word.TabSetChartTools");
			itemArray.Add("Word.TabSetPictureTools");
			itemArray.Add("Word.TabSetDrawingToolsClassic");
			itemArray.Add("Word.TabSetWordArtTools");
			itemArray.Add("Word.TabSetDiagramTools");
			itemArray.Add("Word.TabSetOrganizationChartTools");
			itemArray.Add("Word.TabSetTextBoxTools");
			itemArray.Add("Word.TabSetTableTools");
			itemArray.Add("Word.TabSetHeaderAndFooterTools");
			itemArray.Add("Word.TabSetEquationTools");
			itemArray.Add("Word.TabSetPictureToolsClassic");
			itemArray.Add("Word.TabSetInkTools");
			itemArray.Add("Word.TabSetDrawingTools");

			itemArray.Add("InfoPathDesigner.TabSetControlTools");
			itemArray.Add("InfoPathDesigner.TabSetTableTools");
			itemArray.Add("InfoPathDesigner.TabSetPictureTools");

			itemArray.Add("InfoPathFiller.TabSetTableTools");
			itemArray.Add("InfoPathFiller.TabSetPictureTools");

			itemArray.Add("Project.TabSetGanttChart");
			itemArray.Add("Project.TabSetCalendar");
			itemArray.Add("Project.TabSetNetworkDiagram");
			itemArray.Add("Project.TabSetTaskUsageView");
			itemArray.Add("Project.TabSetResourceUsageView");
			itemArray.Add("Project.TabSetResourceSheetview");
			itemArray.Add("Project.TabSetTaskSheetView");
			itemArray.Add("Project.TabSetResourceGraph");
			itemArray.Add("Project.TabSetTaskFormView");
			itemArray.Add("Project.TabSetResourceFormView");
			itemArray.Add("Project.TabSetTeamPlanner");
			itemArray.Add("Project.TabSetTimelineView");

			itemArray.Add("Publisher.TabSetCatalogMerge");
			itemArray.Add("Publisher.TabSetDrawingToolsClassic");
			itemArray.Add("Publisher.TabSetTextBoxTools");
			itemArray.Add("Publisher.TabSetWordArtTools");
			itemArray.Add("Publisher.TabSetPictureToolsClassic");
			itemArray.Add("Publisher.TabSetTableTools");

			itemArray.Add("Visio.TabSetPictureTools");
			itemArray.Add("Visio.TabSetInkTools");
			itemArray.Add("Visio.TabSetShapeSheetTools");
			itemArray.Add("Visio.TabSetContainerTools");

			return new System.ComponentModel.TypeConverter.StandardValuesCollection(itemArray);
		}
		/// <summary>
		/// The list is offered only when the context has a target instance.
		/// GetStandardValuesExclusive is not overridden, so the base answer decides whether text
		/// outside the list may be typed.
		/// </summary>
		public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
		{
			if (context.Instance != null)
			{
				return true;
			}
			return false;
		}



	}
}
