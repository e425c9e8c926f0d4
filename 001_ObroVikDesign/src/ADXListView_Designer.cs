/*
 * Supports design-time editing and code generation for ADXListView columns. A collection editor
 * gives each new column a unique "ColumnN" name and refreshes the list view once editing ends. A
 * type converter tells the serializer to rebuild a column through its parameterless constructor.
 * EditValue must run before CreateInstance, because the name check reads the collection value that
 * EditValue saved. The remaining classes hold event data for list changes, clicks and hovers.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;

namespace ObroVik.Design
{
   #region ADXListViewColumn.Editor
   //provides a collection editor for the ADXListView.ADXListViewColumn collection
   internal class CustomCollectionEditor : System.ComponentModel.Design.CollectionEditor
	{
      /// <summary>
      /// Next numeric suffix to try. It keeps growing across calls for the life of this editor and
      /// is never reset, so names freed by deleted columns are not reused.
      /// </summary>
      private int m_nUnique = 1;
      /// <summary>
      /// Collection being edited, saved by EditValue so CreateInstance can scan the existing
      /// columns for name clashes.
      /// </summary>
      private object m_EditValue;
      public CustomCollectionEditor(Type type): base (type)
		{
      }
      public override object EditValue (ITypeDescriptorContext context, IServiceProvider isp, object value)
      {
         //get instance from our field
         ADXListView lv = (ADXListView)context.Instance;
         m_EditValue = value;
         object result = base.EditValue (context, isp, value);
         // Repaints the list view after the editor closes so column changes show at once on the
         // design surface.
         lv.Refresh();
         return result;
      }

      //needed to create a unique name for the new column in the collection
      protected override object CreateInstance (Type itemType)
      {
         string newname;
         object[] cols;
         bool clash;
         // Tries suffixes in turn until no current column has that name. With Column1 and Column2
         // present and the counter at 1, it rejects both, settles on Column3 and leaves the
         // counter at 4.
         do
         {
            newname = "Column" + m_nUnique.ToString();
            cols = this.GetItems (m_EditValue);
            clash = false;
            foreach (object col in cols)
               if (col is ADXListViewColumn && ((ADXListViewColumn)col).Name == newname)
                  clash = true;
            // Incremented after every attempt, including the one that succeeds, so the next call
            // starts above the name just used.
            m_nUnique++;
         }
         while (clash);
         object newcol = base.CreateInstance (itemType);
         ((ADXListViewColumn)newcol).Name = newname;
         return newcol;
      }
   }
   #endregion

   #region ADXListViewColumn.Converter
   // type converter is used for enhancing instance descriptor to use collection constructor
   internal class ADXListViewColumnConverter : TypeConverter
   {
     public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
     {
        if (destinationType == typeof(InstanceDescriptor))
            return true;
        return base.CanConvertTo(context, destinationType);
     }
     public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
     {
         // Uses the parameterless constructor with isComplete false, so the serializer emits a
         // plain constructor call and then writes the column's properties as separate statements.
         // Any other conversion falls through to the base converter.
         if (destinationType == typeof(InstanceDescriptor) && value is ADXListViewColumn)
         {
             ADXListViewColumn item = (ADXListViewColumn)value;
             ConstructorInfo ci = typeof(ADXListViewColumn).GetConstructor(new Type[]{});
             if (ci != null)
             {
                 return new InstanceDescriptor(ci, null, false);
             }
         }
         return base.ConvertTo(context, culture, value, destinationType);
     }
   }
   #endregion

   #region OldCode
   #region ADXListview.SetEventArgs
   /// <summary>
   /// Carries the kind of change and the column, item and subitem involved. All but the change type
   /// can be reassigned after construction.
   /// </summary>
   internal class ADXListviewChangedEventArgs : EventArgs
   {
      private ADXListViewColumn m_Column;
      private ADXListViewItem m_Item;
      private ADXListViewSubItem m_SubItem;
      private ADXListViewChangedTypes m_ctType;

      public ADXListviewChangedEventArgs (ADXListViewChangedTypes ctType, ADXListViewColumn column, ADXListViewItem item, ADXListViewSubItem subItem)
      {
         m_Column = column;
         m_Item = item;
         m_SubItem = subItem;

         m_ctType = ctType;
      }
      public ADXListViewColumn Column
      {
         get{return m_Column;}
         set{m_Column = value;}
      }
      public ADXListViewItem Item
      {
         get{return m_Item;}
         set{m_Item = value;}
      }
      public ADXListViewSubItem SubItem
      {
         get{return m_SubItem;}
         set{m_SubItem = value;}
      }
      public ADXListViewChangedTypes ChangedType
      {
         get{return m_ctType;}
      }
   }
   #endregion

   #region ADXClickEventArgs
   internal class ClickEventArgs : EventArgs
   {
      private int m_nItemIndex;
      private int m_nColumnIndex;

      public ClickEventArgs(int itemindex, int columnindex)
      {
         m_nItemIndex = (int)itemindex;
         m_nColumnIndex = (int)columnindex;
      }
      public int ItemIndex{get{return m_nItemIndex;}}
      public int ColumnIndex{get{return m_nColumnIndex;} }
   }
   #endregion

   #region ADXHoverEventArgs
   /// <summary>
   /// Carries the hover kind, the item and column indexes and the list region under the pointer.
   /// </summary>
   internal class HoverEventArgs : EventArgs
   {
      private int m_nItemIndex;
      private int m_nColumnIndex;
      private ADXListViewListRegion m_Region;
      private HoverTypes m_HoverType;

      public HoverEventArgs(HoverTypes hovertype, int itemindex, int columnindex, ADXListViewListRegion region)
      {
         m_Region = region;
         m_nItemIndex = (int)itemindex;
         m_nColumnIndex = (int)columnindex;
         m_HoverType = hovertype;
      }
      public HoverTypes HoverType{get{return m_HoverType;} }
      public ADXListViewListRegion Region{get{return m_Region;} }
      public int ItemIndex{get{return m_nItemIndex;}}
      public int ColumnIndex{get{return m_nColumnIndex;} }
   }
   #endregion
   #endregion
}
