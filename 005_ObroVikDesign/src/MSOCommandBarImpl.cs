/*
 * Connects a designer pane to a command bar designer COM object created from a ProgID, and sends
 * tree edits to it as toolbar calls keyed by control-id strings. CreateView creates the COM object
 * and its event sink once, keeps them in static fields shared by every instance, and attaches the
 * bar to this instance's parent window. DestroyView tears both down again. Every other method does
 * nothing while no COM object exists. Controls other than groups and main menus are held in a
 * pending list when added, and reach the COM toolbar only when SetParentControlView supplies their
 * parent.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ObroVik.Design
{
    internal class MSOCommandBarImpl : PresentationLayer
    {
        /// <summary>
        /// Handed to the event sink on each successful CreateView, and asked for the control's type
        /// name by the Style case of UpdateControlPropertyView.
        /// </summary>
        private DesignerPaneBase pane;
        /// <summary>
        /// Static, so one COM designer is shared by all instances; it stays null until CreateView
        /// creates it, and every forwarding method checks it before calling.
        /// </summary>
        private static IADXCommandBar commandbarDesigner;
        /// <summary>
        /// Event sink connected to the shared designer; CreateView points its Pane at whichever
        /// instance most recently created a view.
        /// </summary>
        private static DesignerEvents_SinkHelper designerEvents;
        /// <summary>
        /// Static: once a failed CreateView sets it, it stays true for every instance for the life
        /// of the process, and later CreateView calls do nothing.
        /// </summary>
        private static bool designerFailed;
        /// <summary>
        /// Window whose handle CreateView passes to the COM designer when it creates the command
        /// bar.
        /// </summary>
        private Control parent;
        /// <summary>
        /// Controls added by AddControlView that are still waiting for a parent, keyed by control
        /// id with their ADXControlType as the value; SetParentControlView sends them to the
        /// toolbar and removes them.
        /// </summary>
        private SortedList newControlsList = new SortedList();
        /// <summary>
        /// Numeric button styles sent to the COM toolbar; TranslateButtonStyle maps the style
        /// strings onto these values.
        /// </summary>
        enum InternalButtonStyle
        {
            baButtonAutomatic = 0,
            baButtonIcon = 1,
            baButtonCaption = 2,
            baButtonIconAndCaption = 3,
            baButtonIconAndWrapCaption = 4,
            baButtonIconAndCaptionBellow = 5,
            baButtonWrapCaption = 6,
            baButtonIconAndWrapCaptionBellow = 7
        }

        public MSOCommandBarImpl(DesignerPaneBase pane, Control parent)
        {
            this.pane = pane;
            this.parent = parent;
        }

        /// <summary>
        /// The shared designer is created only on first use. GetTypeFromProgID with false returns
        /// null when the ProgID is not registered; then nothing is created and the view stays empty
        /// without error. The bar is created inside this instance's parent window, passed as a
        /// 32-bit handle, with no docking. Any failure marks the designer as failed, tears down the
        /// shared objects and rethrows the exception.
        /// </summary>
        public override void CreateView()
        {
            if (!designerFailed)
            {
                if (commandbarDesigner == null)
                {
                    Type type = Type.GetTypeFromProgID("AdxNETDesign.AdxCommandBar", false);
                    if (type != null)
                    {
                        commandbarDesigner = Activator.CreateInstance(type) as IADXCommandBar;
                        designerEvents = new DesignerEvents_SinkHelper();
                        designerEvents.ConnectTo(commandbarDesigner);
                    }
                }

                if (commandbarDesigner != null)
                {
                    try
                    {
                        commandbarDesigner.CreateCommandBar(parent.Handle.ToInt32(), ADXDockingStyle.ds_None);
                        if (designerEvents != null)
                        {
                            designerEvents.Pane = this.pane;
                        }
                    }
                    catch
                    {
                        // Set before teardown so that no later CreateView, from this or any other
                        // instance, tries to create the designer again.
                        designerFailed = true;
                        this.DestroyView();
                        throw;
                    }
                }

            }
        }

        /// <summary>
        /// Detaches and disposes the event sink before destroying the bar and releasing the COM
        /// object, then nulls both statics so that a later CreateView builds them again. Because
        /// the fields are static, this ends the view for every instance, not just this one.
        /// </summary>
        public override void DestroyView()
        {
            if (commandbarDesigner != null)
            {
                if (designerEvents != null)
                {
                    designerEvents.RemoveConnection();
                    designerEvents.Dispose();
                    designerEvents = null;
                }
                commandbarDesigner.DestroyCommandBar();
                Marshal.ReleaseComObject(commandbarDesigner);
                commandbarDesigner = null;
            }
        }

        public override void UserPreferenceChanged()
        {

        }

        /// <summary>
        /// Id string stored by BeginUpdateView and reused by EndUpdateView, which makes the two
        /// calls a pair; a second BeginUpdateView before EndUpdateView overwrites it.
        /// </summary>
        private string beginUpdateControlId = string.Empty;
        /// <summary>
        /// A controlId of 0 is sent as an empty string; any other id is sent as its decimal text,
        /// so 42 becomes "42".
        /// </summary>
        public override void BeginUpdateView(int controlId)
        {
            if (commandbarDesigner != null)
            {
                if (controlId == 0)
                {
                    this.beginUpdateControlId = string.Empty;
                }
                else
                {
                    this.beginUpdateControlId = controlId.ToString();
                }
                commandbarDesigner.get_ToolBar().BeginUpdate(this.beginUpdateControlId);
            }

        }

        /// <summary>
        /// Ignores its controlId argument and ends the update for the id saved by the matching
        /// BeginUpdateView.
        /// </summary>
        public override void EndUpdateView(int controlId)
        {
            if (commandbarDesigner != null)
            {
                commandbarDesigner.get_ToolBar().EndUpdate(this.beginUpdateControlId);
            }
        }

        /// <summary>
        /// Groups and main menus are added at once with an empty parent id. Every other type waits
        /// in newControlsList until SetParentControlView gives it a parent; adding the same id
        /// twice only overwrites the pending entry.
        /// </summary>
        public override void AddControlView(string typeName, int controlId)
        {
            if (commandbarDesigner != null)
            {
                ADXControlType type = this.GetControlType(typeName);
                if (type == ADXControlType.tc_Group || type == ADXControlType.tc_MainMenu)
                    commandbarDesigner.get_ToolBar().AddControl(type, string.Empty, controlId.ToString(), string.Empty);
                else
                    newControlsList[controlId] = GetControlType(typeName);
            }
        }

        /// <summary>
        /// A pending control is created under newParentId with its stored type, and index is not
        /// used on that path. The entry is removed in finally, so it is dropped even when
        /// AddControl throws. A control already on the toolbar is moved with SetParent, which does
        /// receive the index.
        /// </summary>
        public override void SetParentControlView(int newParentId, int controlId, int index, string collectionName)
        {
            if (commandbarDesigner != null)
            {
                if (this.newControlsList.ContainsKey(controlId))
                {
                    try
                    {
                        commandbarDesigner.get_ToolBar().AddControl(((ADXControlType)newControlsList[controlId]), newParentId.ToString(), controlId.ToString(), string.Empty);
                    }
                    finally
                    {
                        this.newControlsList.Remove(controlId);
                    }
                }
                else
                {
                    commandbarDesigner.get_ToolBar().SetParent(newParentId.ToString(), controlId.ToString(), index);
                }
            }
        }

        /// <summary>
        /// Only the control id is sent; parentId is not passed on.
        /// </summary>
        public override void DeleteControlView(int controlId, int parentId)
        {
            if (commandbarDesigner != null)
            {
                commandbarDesigner.get_ToolBar().DeleteControl(controlId.ToString());
            }
        }

        /// <summary>
        /// Only the control id reaches the toolbar; collectionName and itemIndex are not passed on.
        /// </summary>
        public override void SelectControlView(int controlId, string collectionName, int itemIndex)
        {
            if (commandbarDesigner != null)
            {
                commandbarDesigner.get_ToolBar().SelectControl(controlId.ToString());
            }
        }

        /// <summary>
        /// Maps a button style name to the numeric style, so "adxMsoButtonIconAndCaptionBelow"
        /// yields baButtonIconAndCaptionBellow (5). Any string not listed falls back to
        /// baButtonAutomatic (0).
        /// </summary>
        private MSOCommandBarImpl.InternalButtonStyle TranslateButtonStyle(string style)
        {
            switch (style)
            {
                case "adxMsoButtonAutomatic":
                    return InternalButtonStyle.baButtonAutomatic;
                case "adxMsoButtonCaption":
                    return InternalButtonStyle.baButtonCaption;
                case "adxMsoButtonIcon":
                    return InternalButtonStyle.baButtonIcon;
                case "adxMsoButtonIconAndCaption":
                    return InternalButtonStyle.baButtonIconAndCaption;
                case "adxMsoButtonIconAndCaptionBelow":
                    return InternalButtonStyle.baButtonIconAndCaptionBellow;
                case "adxMsoButtonIconAndWrapCaption":
                    return InternalButtonStyle.baButtonIconAndWrapCaption;
                case "adxMsoButtonIconAndWrapCaptionBelow":
                    return InternalButtonStyle.baButtonIconAndWrapCaptionBellow;
                case "adxMsoButtonWrapCaption":
                    return InternalButtonStyle.baButtonWrapCaption;
                default:
                    return InternalButtonStyle.baButtonAutomatic;
            }

        }

        /// <summary>
        /// Sends each known property name to the matching toolbar property id and casts value to
        /// the type that property expects; a value of another type throws InvalidCastException at
        /// the cast. Property names not listed are ignored.
        /// </summary>
        public override void UpdateControlPropertyView(int controlId, string propName, object value)
        {
            if (commandbarDesigner != null)
            {
                switch (propName)
                {
                    case "BeginGroup":
                        commandbarDesigner.get_ToolBar().UpdateProp(controlId.ToString(), ADXControlPropertyType.tp_BeginGroup, (bool)value);
                        return;
                    case "Caption":
                        commandbarDesigner.get_ToolBar().UpdateProp(controlId.ToString(), ADXControlPropertyType.tp_Caption, (string)value);
                        return;
                    case "Enabled":
                        commandbarDesigner.get_ToolBar().UpdateProp(controlId.ToString(), ADXControlPropertyType.tp_Enabled, (bool)value);
                        return;
                    case "Height":
                        commandbarDesigner.get_ToolBar().UpdateProp(controlId.ToString(), ADXControlPropertyType.tp_Height, (int)value);
                        return;
                    case "Width":
                        commandbarDesigner.get_ToolBar().UpdateProp(controlId.ToString(), ADXControlPropertyType.tp_Width, (int)value);
                        return;
                    case "TooltipText":
                        commandbarDesigner.get_ToolBar().UpdateProp(controlId.ToString(), ADXControlPropertyType.tp_ToolTip, (string)value);
                        return;
                    case "Visible":
                        commandbarDesigner.get_ToolBar().UpdateProp(controlId.ToString(), ADXControlPropertyType.tp_Visible, (bool)value);
                        return;
                    // For buttons the style arrives as a string that TranslateButtonStyle turns
                    // into an InternalButtonStyle; for every other control type the style is
                    // passed through as an int.
                    case "Style":
                        if (this.pane.GetControlTypeName(controlId) == "ADXCommandBarButton")
                            commandbarDesigner.get_ToolBar().UpdateProp(controlId.ToString(), ADXControlPropertyType.tp_Style, TranslateButtonStyle(value.ToString()));
                        else
                            commandbarDesigner.get_ToolBar().UpdateProp(controlId.ToString(), ADXControlPropertyType.tp_Style, (int)value);
                        return;
                    case "State":
                        // State is sent as the pressed property.
                        commandbarDesigner.get_ToolBar().UpdateProp(controlId.ToString(), ADXControlPropertyType.tp_Pressed, (int)value);
                        return;
                    // Only System.Drawing.Image values are converted; anything else, including
                    // null, sends a null picture. The converted IPicture is released in finally,
                    // whether UpdatePicture returns or throws.
                    case "Image":
                        IPicture picture = null;
                        try
                        {
                            if (value is System.Drawing.Image)
                            {
                                picture = PictureConverter.ImageToIPicture(value as System.Drawing.Image);
                            }
                            commandbarDesigner.get_ToolBar().UpdatePicture(controlId.ToString(), ADXControlPropertyType.tp_Glyph, picture);
                        }
                        finally
                        {
                            if (picture != null)
                            {
                                Marshal.ReleaseComObject(picture);
                            }
                        }
                        return;
                    case "Text":
                        commandbarDesigner.get_ToolBar().UpdateProp(controlId.ToString(), ADXControlPropertyType.tp_Text, (string)value);
                        return;
                    case "SelectedItemIndex":
                        commandbarDesigner.get_ToolBar().UpdateProp(controlId.ToString(), ADXControlPropertyType.tp_SelectedItemIndex, (int)value);
                        return;
                    case "Items":
                        commandbarDesigner.get_ToolBar().UpdateProp(controlId.ToString(), ADXControlPropertyType.tp_Items, (string)value);
                        return;
                    case "ListIndex":
                        // ListIndex and SelectedItemIndex both set the same selected-index
                        // property.
                        commandbarDesigner.get_ToolBar().UpdateProp(controlId.ToString(), ADXControlPropertyType.tp_SelectedItemIndex, (int)value);
                        return;
                    case "DropDownLines":
                        commandbarDesigner.get_ToolBar().UpdateProp(controlId.ToString(), ADXControlPropertyType.tp_DropDownLines, (int)value);
                        return;
                    case "DropDownWidth":
                        commandbarDesigner.get_ToolBar().UpdateProp(controlId.ToString(), ADXControlPropertyType.tp_DropDownWidth, (int)value);
                        return;
                }
            }
        }

        /// <summary>
        /// Maps a design-time type name to the COM control type. The three command bar names give
        /// groups, the three main-menu names give main menus, and both control names share
        /// tc_Control. An unrecognised name returns the enum's zero value.
        /// </summary>
        private ADXControlType GetControlType(string typeName)
        {
            switch (typeName)
            {
                // Group
                case "ADXCommandBar":
                case "ADXOlExplorerCommandBar":
                case "ADXOlInspectorCommandBar":
                    return ADXControlType.tc_Group;
                // ToolBar
                case "ADXMainMenu":
                case "ADXOlExplorerMainMenu":
                case "ADXOlInspectorMainMenu":
                    return ADXControlType.tc_MainMenu;
                case "ADXCommandBarButton":
                    return ADXControlType.tc_Button;
                case "ADXCommandBarComboBox":
                    return ADXControlType.tc_ComboBox;
                case "ADXCommandBarEdit":
                    return ADXControlType.tc_EditBox;
                case "ADXCommandBarDropDownList":
                    return ADXControlType.tc_DropDown;
                case "ADXCommandBarPopup":
                    return ADXControlType.tc_Menu;
                case "ADXCommandBarAdvancedControl":
                    return ADXControlType.tc_Control;
                case "ADXCommandBarControl":
                    return ADXControlType.tc_Control;
            }
            return 0;
        }
    }
}
