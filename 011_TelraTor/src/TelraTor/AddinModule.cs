/*
 * Builds the add-in's whole PowerPoint user interface in one pass. It creates a classic command
 * bar with three buttons, a main-menu tree of popups, a ribbon tab of eight groups, an Office-menu
 * tree of dynamic submenus, five image lists, a task pane and a presentation-open event binding.
 * InitializeAddinControls first constructs every component into the shared components container.
 * It then configures each one, wiring children into parents and wiring click, action and
 * property-changing events to handler methods of this partial class. Nearly every caption, tag, id
 * and resource key is read from Support.StringResourceTable by integer index, and the module's own
 * settings and lifecycle events are assigned last.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Security.Cryptography;
using Microsoft.Office.Core;
using Microsoft.Win32;
using System.DirectoryServices;
using System.Management;

namespace TelraTor
{
    public sealed partial class AddinModule : ObroVik.MSO.ADXAddinModule
    {
        /// <summary>
        /// The method runs in two phases, and that order matters. Every object is constructed
        /// before any property is set, because later blocks pass objects that already exist into
        /// their parents. For example, designCommandBar receives commandBarButtonLaunch before that
        /// button is configured, and ribbonButtonStudio takes iconListMenus before its images are
        /// loaded. Moving a configuration block above the construction of an object it references
        /// would hand null to Add or to an ImageList property.
        /// </summary>
        private void InitializeAddinControls()
        {
            // The container is created first because every constructor on the following lines
            // receives it. The ImageList(IContainer) constructor adds each image list to this
            // container, so disposing the container disposes them. Each ObroVik component is
            // handed the same container.
            this.components = new System.ComponentModel.Container();
            // This manager reads the resources embedded for the AddinModule type. It is used only
            // once, to fetch the serialized image stream for iconListMenus, so it must exist
            // before that block runs. The resource key comes from the string table, so the table
            // entry and the resource name must match. ResourceManager.GetObject returns null for a
            // key it does not know.
            System.ComponentModel.ComponentResourceManager d = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
            this.imglistMyDesign = new System.Windows.Forms.ImageList(this.components);
            this.designCommandBar = new ObroVik.MSO.ADXCommandBar(this.components);
            this.commandBarButtonLaunch = new ObroVik.MSO.ADXCommandBarButton(this.components);
            this.commandBarButtonApply = new ObroVik.MSO.ADXCommandBarButton(this.components);
            this.commandBarButtonHelp = new ObroVik.MSO.ADXCommandBarButton(this.components);
            this.mainMenu = new ObroVik.MSO.ADXMainMenu(this.components);
            this.popupStudio = new ObroVik.MSO.ADXCommandBarPopup(this.components);
            this.popupDesigns = new ObroVik.MSO.ADXCommandBarPopup(this.components);
            this.popupHelp = new ObroVik.MSO.ADXCommandBarPopup(this.components);
            this.popupLayout = new ObroVik.MSO.ADXCommandBarPopup(this.components);
            this.popupTheme = new ObroVik.MSO.ADXCommandBarPopup(this.components);
            this.popupSlides = new ObroVik.MSO.ADXCommandBarPopup(this.components);
            this.popupShapes = new ObroVik.MSO.ADXCommandBarPopup(this.components);
            this.popupText = new ObroVik.MSO.ADXCommandBarPopup(this.components);
            this.popupColors = new ObroVik.MSO.ADXCommandBarPopup(this.components);
            this.popupFonts = new ObroVik.MSO.ADXCommandBarPopup(this.components);
            this.popupImages = new ObroVik.MSO.ADXCommandBarPopup(this.components);
            this.popupTables = new ObroVik.MSO.ADXCommandBarPopup(this.components);
            this.popupCharts = new ObroVik.MSO.ADXCommandBarPopup(this.components);
            this.popupAnimations = new ObroVik.MSO.ADXCommandBarPopup(this.components);
            this.popupTransitions = new ObroVik.MSO.ADXCommandBarPopup(this.components);
            this.popupMaster = new ObroVik.MSO.ADXCommandBarPopup(this.components);
            // powerPointEvents is the only component here that has no visible UI. Its
            // PresentationOpen event is bound to HandleDocumentOpened in its configuration block
            // below.
            this.powerPointEvents = new ObroVik.MSO.ADXPowerPointAppEvents(this.components);
            this.adxTaskPane2007 = new ObroVik.MSO.ADXTaskPane(this.components);
            this.ribbonTabStudio = new ObroVik.MSO.ADXRibbonTab(this.components);
            this.adxRibbonGroupStudio = new ObroVik.MSO.ADXRibbonGroup(this.components);
            this.ribbonButtonStudio = new ObroVik.MSO.ADXRibbonButton(this.components);
            // iconListMenus gets no size or depth settings of its own. All its contents and
            // geometry come from the serialized stream loaded in its configuration block.
            this.iconListMenus = new System.Windows.Forms.ImageList(this.components);
            this.ribbonButtonLaunch = new ObroVik.MSO.ADXRibbonButton(this.components);
            this.dialogLauncherDesign = new ObroVik.MSO.ADXRibbonDialogBoxLauncher(this.components);
            this.adxRibbonGroupDesign = new ObroVik.MSO.ADXRibbonGroup(this.components);
            this.customDesignsGallery = new ObroVik.MSO.ADXRibbonGallery(this.components);
            this.adxRibbonGalleryMyDesigns = new ObroVik.MSO.ADXRibbonGallery(this.components);
            this.ribbonButtonActivate = new ObroVik.MSO.ADXRibbonButton(this.components);
            this.dialogLauncherActivation = new ObroVik.MSO.ADXRibbonDialogBoxLauncher(this.components);
            this.ribbonGroupOptional = new ObroVik.MSO.ADXRibbonGroup(this.components);
            this.ribbonButtonSave = new ObroVik.MSO.ADXRibbonButton(this.components);
            this.ribbonButtonRefresh = new ObroVik.MSO.ADXRibbonButton(this.components);
            this.dialogLauncherSettings = new ObroVik.MSO.ADXRibbonDialogBoxLauncher(this.components);
            this.adxRibbonGroupActivation = new ObroVik.MSO.ADXRibbonGroup(this.components);
            this.ribbonButtonRegister = new ObroVik.MSO.ADXRibbonButton(this.components);
            this.adxRibbonGroupBuyNow = new ObroVik.MSO.ADXRibbonGroup(this.components);
            this.ribbonButtonUpdate = new ObroVik.MSO.ADXRibbonButton(this.components);
            this.ribbonGroupTools = new ObroVik.MSO.ADXRibbonGroup(this.components);
            this.ribbonButtonOptions = new ObroVik.MSO.ADXRibbonButton(this.components);
            this.adxRibbonGroupHelp = new ObroVik.MSO.ADXRibbonGroup(this.components);
            this.ribbonButtonBuyNow = new ObroVik.MSO.ADXRibbonButton(this.components);
            this.ribbonButtonHelp = new ObroVik.MSO.ADXRibbonButton(this.components);
            this.ribbonButtonSettings = new ObroVik.MSO.ADXRibbonButton(this.components);
            this.ribbonButtonAbout = new ObroVik.MSO.ADXRibbonButton(this.components);
            this.ribbonButtonExport = new ObroVik.MSO.ADXRibbonButton(this.components);
            this.ribbonButtonPreview = new ObroVik.MSO.ADXRibbonButton(this.components);
            this.dialogLauncherHelp = new ObroVik.MSO.ADXRibbonDialogBoxLauncher(this.components);
            this.ribbonGroupMenus = new ObroVik.MSO.ADXRibbonGroup(this.components);
            this.iconListLarge = new System.Windows.Forms.ImageList(this.components);
            this.iconListSmall = new System.Windows.Forms.ImageList(this.components);
            this.officeMenu = new ObroVik.MSO.ADXRibbonOfficeMenu(this.components);
            this.ribbonMenuDesign = new ObroVik.MSO.ADXRibbonMenu(this.components);
            this.adxRibbonMenuBtnLaunch = new ObroVik.MSO.ADXRibbonButton(this.components);
            this.ribbonMenuLayout = new ObroVik.MSO.ADXRibbonMenu(this.components);
            this.ribbonMenuSlides = new ObroVik.MSO.ADXRibbonMenu(this.components);
            this.ribbonMenuText = new ObroVik.MSO.ADXRibbonMenu(this.components);
            this.separatorThird = new ObroVik.MSO.ADXRibbonMenuSeparator(this.components);
            this.ribbonMenuShapes = new ObroVik.MSO.ADXRibbonMenu(this.components);
            this.ribbonMenuColors = new ObroVik.MSO.ADXRibbonMenu(this.components);
            this.ribbonMenuFonts = new ObroVik.MSO.ADXRibbonMenu(this.components);
            this.ribbonMenuImages = new ObroVik.MSO.ADXRibbonMenu(this.components);
            this.separatorFirst = new ObroVik.MSO.ADXRibbonMenuSeparator(this.components);
            this.ribbonMenuTables = new ObroVik.MSO.ADXRibbonMenu(this.components);
            this.ribbonMenuCharts = new ObroVik.MSO.ADXRibbonMenu(this.components);
            this.ribbonMenuAnimations = new ObroVik.MSO.ADXRibbonMenu(this.components);
            this.ribbonMenuTransitions = new ObroVik.MSO.ADXRibbonMenu(this.components);
            this.separatorSecond = new ObroVik.MSO.ADXRibbonMenuSeparator(this.components);
            this.ribbonMenuMaster = new ObroVik.MSO.ADXRibbonMenu(this.components);
            this.ribbonButtonInsert = new ObroVik.MSO.ADXRibbonButton(this.components);
            this.ribbonButtonApply = new ObroVik.MSO.ADXRibbonButton(this.components);
            this.keyboardShortcut = new ObroVik.MSO.ADXKeyboardShortcut(this.components);
            this.iconList = new System.Windows.Forms.ImageList(this.components);
            this.inspectorCommandBar = new ObroVik.MSO.ADXOlInspectorCommandBar(this.components);

            // 
            // imglistMyDesign
            // 
            this.imglistMyDesign.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            // 100 by 75 pixels is a 4:3 thumbnail. iconListLarge and iconListSmall repeat this
            // exact size and 16-bit depth, so a thumbnail prepared for one of the three lists fits
            // the others. An ImageList scales each added image to ImageSize, and WinForms rejects
            // sizes above 256 in either dimension.
            this.imglistMyDesign.ImageSize = new System.Drawing.Size(100, 75);
            // Color.Transparent as the key colour matches no ordinary opaque pixel, so images in
            // this list are drawn without any colour masked out.
            this.imglistMyDesign.TransparentColor = System.Drawing.Color.Transparent;

            // 
            // designCommandBar
            // 
            this.designCommandBar.CommandBarName = Support.StringResourceTable.ReadInternedString(163738);
            // The bar's name and tag read different table entries. Each of the three buttons added
            // next reads its own ControlTag entry as well, so no two controls on this bar share a
            // tag index.
            this.designCommandBar.CommandBarTag = Support.StringResourceTable.ReadInternedString(163769);
            ((ObroVik.MSO.ADXBaseControlCollection)(this.designCommandBar.Controls)).Add(this.commandBarButtonLaunch);
            ((ObroVik.MSO.ADXBaseControlCollection)(this.designCommandBar.Controls)).Add(this.commandBarButtonApply);
            ((ObroVik.MSO.ADXBaseControlCollection)(this.designCommandBar.Controls)).Add(this.commandBarButtonHelp);
            // PowerPoint matches the module-wide SupportedApps value set at the end of the method.
            // Temporary is set here, on all three buttons of this bar, on mainMenu, on
            // inspectorCommandBar and on every popup, so the classic command-bar UI is flagged the
            // same way throughout.
            this.designCommandBar.SupportedApps = ObroVik.MSO.ADXOfficeHostApp.ohaPowerPoint;
            this.designCommandBar.Temporary = true;
            // ObroVik compares UpdateCounter with the value stored from the last load. When
            // it differs, the bar is rebuilt in the host. Raise it whenever this bar's controls
            // change, or Office may keep showing the old layout.
            this.designCommandBar.UpdateCounter = 48;

            // 
            // commandBarButtonLaunch
            // 
            this.commandBarButtonLaunch.Caption = Support.StringResourceTable.ReadInternedString(158998);
            // The tag entry 163842 differs from the bar's own tag entry and from the tags of the
            // other two buttons.
            this.commandBarButtonLaunch.ControlTag = Support.StringResourceTable.ReadInternedString(163842);
            this.commandBarButtonLaunch.ImageTransparentColor = System.Drawing.Color.Transparent;
            // Only this button asks for the icon-and-caption style. Apply and Help keep the
            // library's default style, and none of the three is given an Image or ImageList in
            // this method.
            this.commandBarButtonLaunch.Style = ObroVik.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.commandBarButtonLaunch.Temporary = true;
            this.commandBarButtonLaunch.UpdateCounter = 8;
            // HandleLoadedEvent runs when this classic button is clicked. Apply and Help get no
            // Click subscription in this method, so on this bar only this button has a handler
            // attached here.
            this.commandBarButtonLaunch.Click += new ObroVik.MSO.ADXClick_EventHandler(this.HandleLoadedEvent);

            // 
            // commandBarButtonApply
            // 
            this.commandBarButtonApply.Caption = Support.StringResourceTable.ReadInternedString(40649);
            this.commandBarButtonApply.ControlTag = Support.StringResourceTable.ReadInternedString(163915);
            this.commandBarButtonApply.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.commandBarButtonApply.Temporary = true;
            // Each button carries its own counter value (8, 4 and 5 for the three buttons),
            // separate from the bar's value.
            this.commandBarButtonApply.UpdateCounter = 4;

            // 
            // commandBarButtonHelp
            // 
            this.commandBarButtonHelp.Caption = Support.StringResourceTable.ReadInternedString(68843);
            // Caption entry 68843 is also the caption of ribbonButtonInsert in the Office menu
            // tree, so editing that table entry relabels both controls.
            this.commandBarButtonHelp.ControlTag = Support.StringResourceTable.ReadInternedString(163988);
            this.commandBarButtonHelp.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.commandBarButtonHelp.Temporary = true;
            this.commandBarButtonHelp.UpdateCounter = 5;

            // 
            // mainMenu
            // 
            this.mainMenu.CommandBarName = Support.StringResourceTable.ReadInternedString(164061);
            // mainMenu holds a single top-level popup, popupStudio, and every other popup reaches
            // the menu through it. popupShapes, popupText and popupColors sit one level deeper,
            // under popupSlides, which gives three popup levels below the menu.
            this.mainMenu.CommandBarTag = Support.StringResourceTable.ReadInternedString(164078);
            ((ObroVik.MSO.ADXBaseControlCollection)(this.mainMenu.Controls)).Add(this.popupStudio);
            // mainMenu is the only object in this method that sets SupportedApp as well as
            // SupportedApps. Both hold the same PowerPoint value, so changing the target host
            // means changing both lines.
            this.mainMenu.SupportedApp = ObroVik.MSO.ADXOfficeHostApp.ohaPowerPoint;
            this.mainMenu.SupportedApps = ObroVik.MSO.ADXOfficeHostApp.ohaPowerPoint;
            this.mainMenu.Temporary = true;
            this.mainMenu.UpdateCounter = 33;

            // 
            // popupStudio
            // 
            this.popupStudio.Caption = Support.StringResourceTable.ReadInternedString(138764);
            ((ObroVik.MSO.ADXBaseControlCollection)(this.popupStudio.Controls)).Add(this.popupDesigns);
            ((ObroVik.MSO.ADXBaseControlCollection)(this.popupStudio.Controls)).Add(this.popupHelp);
            ((ObroVik.MSO.ADXBaseControlCollection)(this.popupStudio.Controls)).Add(this.popupLayout);
            ((ObroVik.MSO.ADXBaseControlCollection)(this.popupStudio.Controls)).Add(this.popupTheme);
            ((ObroVik.MSO.ADXBaseControlCollection)(this.popupStudio.Controls)).Add(this.popupSlides);
            ((ObroVik.MSO.ADXBaseControlCollection)(this.popupStudio.Controls)).Add(this.popupFonts);
            ((ObroVik.MSO.ADXBaseControlCollection)(this.popupStudio.Controls)).Add(this.popupImages);
            ((ObroVik.MSO.ADXBaseControlCollection)(this.popupStudio.Controls)).Add(this.popupTables);
            ((ObroVik.MSO.ADXBaseControlCollection)(this.popupStudio.Controls)).Add(this.popupCharts);
            ((ObroVik.MSO.ADXBaseControlCollection)(this.popupStudio.Controls)).Add(this.popupAnimations);
            ((ObroVik.MSO.ADXBaseControlCollection)(this.popupStudio.Controls)).Add(this.popupTransitions);
            ((ObroVik.MSO.ADXBaseControlCollection)(this.popupStudio.Controls)).Add(this.popupMaster);
            // popupStudio receives twelve child popups. A popup dropped from that list still gets
            // constructed and configured below but is no longer attached to the menu.
            this.popupStudio.ControlTag = Support.StringResourceTable.ReadInternedString(164151);
            this.popupStudio.Temporary = true;
            this.popupStudio.UpdateCounter = 10;

            // 
            // popupDesigns
            // 
            this.popupDesigns.Caption = Support.StringResourceTable.ReadInternedString(164224);
            this.popupDesigns.ControlTag = Support.StringResourceTable.ReadInternedString(164259);
            this.popupDesigns.Temporary = true;
            this.popupDesigns.UpdateCounter = 4;

            // 
            // popupHelp
            // 
            this.popupHelp.Caption = Support.StringResourceTable.ReadInternedString(164332);
            this.popupHelp.ControlTag = Support.StringResourceTable.ReadInternedString(164371);
            this.popupHelp.Temporary = true;
            this.popupHelp.UpdateCounter = 5;

            // 
            // popupLayout
            // 
            this.popupLayout.Caption = Support.StringResourceTable.ReadInternedString(164444);
            // Caption entry 164444 is read here and again by popupFonts, popupTransitions and all
            // three ribbon menu separators, six uses in all. An edit to that entry shows up on
            // every one of them.
            this.popupLayout.ControlTag = Support.StringResourceTable.ReadInternedString(164505);
            this.popupLayout.Temporary = true;
            this.popupLayout.UpdateCounter = 9;

            // 
            // popupTheme
            // 
            this.popupTheme.Caption = Support.StringResourceTable.ReadInternedString(164578);
            // Caption entry 164578 is shared with ribbonMenuText in the Office menu tree, so this
            // popup and that submenu always show the same label.
            this.popupTheme.ControlTag = Support.StringResourceTable.ReadInternedString(164657);
            this.popupTheme.Temporary = true;
            this.popupTheme.UpdateCounter = 4;

            // 
            // popupSlides
            // 
            this.popupSlides.Caption = Support.StringResourceTable.ReadInternedString(164730);
            ((ObroVik.MSO.ADXBaseControlCollection)(this.popupSlides.Controls)).Add(this.popupShapes);
            ((ObroVik.MSO.ADXBaseControlCollection)(this.popupSlides.Controls)).Add(this.popupText);
            ((ObroVik.MSO.ADXBaseControlCollection)(this.popupSlides.Controls)).Add(this.popupColors);
            // Several popup captions feed ribbon menus as well. popupHelp's entry is used by
            // ribbonMenuSlides, popupSlides' by ribbonMenuShapes, popupShapes' by ribbonMenuColors
            // and popupText's by ribbonMenuFonts. The two menu systems therefore draw their labels
            // from one set of table entries.
            this.popupSlides.ControlTag = Support.StringResourceTable.ReadInternedString(164831);
            this.popupSlides.Temporary = true;
            this.popupSlides.UpdateCounter = 2;

            // 
            // popupShapes
            // 
            this.popupShapes.Caption = Support.StringResourceTable.ReadInternedString(164904);
            // popupShapes, popupText and popupColors are never added to popupStudio directly; they
            // are reachable only through popupSlides. popupSlides lists them in its Controls
            // collection before their own properties are assigned, which works because all three
            // were constructed at the top of the method.
            this.popupShapes.ControlTag = Support.StringResourceTable.ReadInternedString(164927);
            this.popupShapes.Temporary = true;
            this.popupShapes.UpdateCounter = 5;

            // 
            // popupText
            // 
            this.popupText.Caption = Support.StringResourceTable.ReadInternedString(165000);
            this.popupText.ControlTag = Support.StringResourceTable.ReadInternedString(165029);
            this.popupText.Temporary = true;
            this.popupText.UpdateCounter = 4;

            // 
            // popupColors
            // 
            this.popupColors.Caption = Support.StringResourceTable.ReadInternedString(165102);
            this.popupColors.ControlTag = Support.StringResourceTable.ReadInternedString(165135);
            this.popupColors.Temporary = true;
            this.popupColors.UpdateCounter = 5;

            // 
            // popupFonts
            // 
            this.popupFonts.Caption = Support.StringResourceTable.ReadInternedString(164444);
            // popupFonts reuses caption entry 164444, but its ControlTag reads its own entry
            // 165208, so the controls that share a caption still carry separate tag indices.
            this.popupFonts.ControlTag = Support.StringResourceTable.ReadInternedString(165208);
            this.popupFonts.Temporary = true;
            this.popupFonts.UpdateCounter = 5;

            // 
            // popupImages
            // 
            this.popupImages.Caption = Support.StringResourceTable.ReadInternedString(165281);
            this.popupImages.ControlTag = Support.StringResourceTable.ReadInternedString(165328);
            this.popupImages.Temporary = true;
            this.popupImages.UpdateCounter = 5;

            // 
            // popupTables
            // 
            this.popupTables.Caption = Support.StringResourceTable.ReadInternedString(165401);
            this.popupTables.ControlTag = Support.StringResourceTable.ReadInternedString(165450);
            this.popupTables.Temporary = true;
            this.popupTables.UpdateCounter = 5;

            // 
            // popupCharts
            // 
            this.popupCharts.Caption = Support.StringResourceTable.ReadInternedString(165523);
            this.popupCharts.ControlTag = Support.StringResourceTable.ReadInternedString(165570);
            this.popupCharts.Temporary = true;
            // popupCharts' caption entry 165523 also labels ribbonMenuAnimations, and
            // popupAnimations' entry 165643 labels ribbonMenuTransitions.
            this.popupCharts.UpdateCounter = 6;

            // 
            // popupAnimations
            // 
            this.popupAnimations.Caption = Support.StringResourceTable.ReadInternedString(165643);
            this.popupAnimations.ControlTag = Support.StringResourceTable.ReadInternedString(165684);
            this.popupAnimations.Temporary = true;
            this.popupAnimations.UpdateCounter = 6;

            // 
            // popupTransitions
            // 
            this.popupTransitions.Caption = Support.StringResourceTable.ReadInternedString(164444);
            this.popupTransitions.ControlTag = Support.StringResourceTable.ReadInternedString(165757);
            this.popupTransitions.Temporary = true;
            this.popupTransitions.UpdateCounter = 3;

            // 
            // popupMaster
            // 
            this.popupMaster.Caption = Support.StringResourceTable.ReadInternedString(165830);
            // popupMaster's caption entry 165830 is shared with ribbonMenuMaster, the submenu that
            // holds ribbonButtonInsert.
            this.popupMaster.ControlTag = Support.StringResourceTable.ReadInternedString(165849);
            this.popupMaster.Temporary = true;
            this.popupMaster.UpdateCounter = 3;

            // 
            // powerPointEvents
            // 
            this.powerPointEvents.PresentationOpen += new ObroVik.MSO.ADXHostActiveObject_EventHandler(this.HandleDocumentOpened);

            // 
            // adxTaskPane2007
            // 
            this.adxTaskPane2007.ControlProgID = Support.StringResourceTable.ReadInternedString(165922);
            // The pane is bound to PowerPoint only, matching the module-wide SupportedApps value.
            // Its content control is identified by the ProgID read from entry 165922.
            this.adxTaskPane2007.SupportedApps = ObroVik.MSO.ADXOfficeHostApp.ohaPowerPoint;
            this.adxTaskPane2007.Title = Support.StringResourceTable.ReadInternedString(165983);
            // The pane starts hidden and 248 pixels wide. No line in this method makes it visible;
            // it joins the module's TaskPanes collection only near the end of the method.
            this.adxTaskPane2007.Visible = false;
            this.adxTaskPane2007.Width = 248;
            // 
            // ribbonTabStudio
            // 
            this.ribbonTabStudio.Caption = Support.StringResourceTable.ReadInternedString(6746);
            // The tab hosts eight groups, added in this order. ribbonGroupOptional,
            // ribbonGroupTools and ribbonGroupMenus each set Visible = false below, so five groups
            // start out shown.
            this.ribbonTabStudio.Controls.Add(this.adxRibbonGroupStudio);
            this.ribbonTabStudio.Controls.Add(this.adxRibbonGroupDesign);
            this.ribbonTabStudio.Controls.Add(this.ribbonGroupOptional);
            this.ribbonTabStudio.Controls.Add(this.adxRibbonGroupActivation);
            this.ribbonTabStudio.Controls.Add(this.adxRibbonGroupBuyNow);
            this.ribbonTabStudio.Controls.Add(this.ribbonGroupTools);
            this.ribbonTabStudio.Controls.Add(this.adxRibbonGroupHelp);
            this.ribbonTabStudio.Controls.Add(this.ribbonGroupMenus);
            // Ribbon ids come from a separate table entry for each control. RibbonX requires every
            // id in a ribbon to be unique, so a new control needs a fresh entry rather than a
            // reused one.
            this.ribbonTabStudio.Id = Support.StringResourceTable.ReadInternedString(166030);
            // Every ribbon object in this method, from this tab down to the menu separators and
            // the Office menu, gets this same Ribbons value. All of them therefore target the
            // PowerPoint presentation ribbon, and retargeting means changing every one of them
            // together.
            this.ribbonTabStudio.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;

            // 
            // adxRibbonGroupStudio
            // 
            this.adxRibbonGroupStudio.Caption = Support.StringResourceTable.ReadInternedString(6746);
            this.adxRibbonGroupStudio.Controls.Add(this.ribbonButtonStudio);
            this.adxRibbonGroupStudio.Controls.Add(this.ribbonButtonLaunch);
            this.adxRibbonGroupStudio.Controls.Add(this.dialogLauncherDesign);
            this.adxRibbonGroupStudio.Id = Support.StringResourceTable.ReadInternedString(166121);
            this.adxRibbonGroupStudio.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroupStudio.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;

            // 
            // ribbonButtonStudio
            // 
            this.ribbonButtonStudio.Caption = Support.StringResourceTable.ReadInternedString(166216);
            this.ribbonButtonStudio.Id = Support.StringResourceTable.ReadInternedString(166243);
            // Image = 25 is an index into iconListMenus, not a key; it selects the last of that
            // list's 26 named slots. With ShowCaption set to false, this large button shows only
            // that icon.
            this.ribbonButtonStudio.Image = 25;
            this.ribbonButtonStudio.ImageList = this.iconListMenus;
            this.ribbonButtonStudio.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonButtonStudio.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            this.ribbonButtonStudio.ShowCaption = false;
            this.ribbonButtonStudio.Size = ObroVik.MSO.ADXRibbonXControlSize.RibbonXControlSizeLarge;
            // OnLibraryButtonClick is also the handler of adxRibbonMenuBtnLaunch in the Office
            // menu tree, and both buttons read caption entry 166216.
            this.ribbonButtonStudio.OnClick += new ObroVik.MSO.ADXRibbonOnAction_EventHandler(this.OnLibraryButtonClick);

            // 
            // iconListMenus
            // 
            this.iconListMenus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(d.GetObject(Support.StringResourceTable.ReadInternedString(166340))));
            this.iconListMenus.TransparentColor = System.Drawing.Color.Transparent;
            // SetKeyName only names slots that are already loaded from the stream. These 26 calls
            // cover indices 0 to 25, so the stream must hold at least 26 images, or the first call
            // past the end throws. The ribbon controls refer to these images by number (indices 7
            // through 25), not by these keys.
            this.iconListMenus.Images.SetKeyName(0, Support.StringResourceTable.ReadInternedString(166389));
            this.iconListMenus.Images.SetKeyName(1, Support.StringResourceTable.ReadInternedString(166422));
            this.iconListMenus.Images.SetKeyName(2, Support.StringResourceTable.ReadInternedString(166445));
            this.iconListMenus.Images.SetKeyName(3, Support.StringResourceTable.ReadInternedString(166464));
            this.iconListMenus.Images.SetKeyName(4, Support.StringResourceTable.ReadInternedString(166487));
            this.iconListMenus.Images.SetKeyName(5, Support.StringResourceTable.ReadInternedString(166510));
            this.iconListMenus.Images.SetKeyName(6, Support.StringResourceTable.ReadInternedString(166537));
            this.iconListMenus.Images.SetKeyName(7, Support.StringResourceTable.ReadInternedString(166568));
            this.iconListMenus.Images.SetKeyName(8, Support.StringResourceTable.ReadInternedString(166595));
            this.iconListMenus.Images.SetKeyName(9, Support.StringResourceTable.ReadInternedString(166626));
            this.iconListMenus.Images.SetKeyName(10, Support.StringResourceTable.ReadInternedString(166667));
            this.iconListMenus.Images.SetKeyName(11, Support.StringResourceTable.ReadInternedString(166700));
            this.iconListMenus.Images.SetKeyName(12, Support.StringResourceTable.ReadInternedString(166751));
            this.iconListMenus.Images.SetKeyName(13, Support.StringResourceTable.ReadInternedString(166796));
            this.iconListMenus.Images.SetKeyName(14, Support.StringResourceTable.ReadInternedString(166845));
            this.iconListMenus.Images.SetKeyName(15, Support.StringResourceTable.ReadInternedString(166878));
            this.iconListMenus.Images.SetKeyName(16, Support.StringResourceTable.ReadInternedString(166911));
            this.iconListMenus.Images.SetKeyName(17, Support.StringResourceTable.ReadInternedString(166954));
            this.iconListMenus.Images.SetKeyName(18, Support.StringResourceTable.ReadInternedString(167001));
            this.iconListMenus.Images.SetKeyName(19, Support.StringResourceTable.ReadInternedString(167042));
            this.iconListMenus.Images.SetKeyName(20, Support.StringResourceTable.ReadInternedString(167067));
            this.iconListMenus.Images.SetKeyName(21, Support.StringResourceTable.ReadInternedString(167114));
            this.iconListMenus.Images.SetKeyName(22, Support.StringResourceTable.ReadInternedString(167157));
            this.iconListMenus.Images.SetKeyName(23, Support.StringResourceTable.ReadInternedString(167204));
            this.iconListMenus.Images.SetKeyName(24, Support.StringResourceTable.ReadInternedString(167251));
            // Slot 25 is the highest index in the list. No two ribbon controls in this method use
            // the same icon index: sixteen distinct values are drawn from the 26 slots.
            this.iconListMenus.Images.SetKeyName(25, Support.StringResourceTable.ReadInternedString(167300));

            // 
            // ribbonButtonLaunch
            // 
            this.ribbonButtonLaunch.Caption = Support.StringResourceTable.ReadInternedString(167321);
            this.ribbonButtonLaunch.Id = Support.StringResourceTable.ReadInternedString(167348);
            this.ribbonButtonLaunch.Image = 21;
            this.ribbonButtonLaunch.ImageList = this.iconListMenus;
            this.ribbonButtonLaunch.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonButtonLaunch.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            this.ribbonButtonLaunch.Size = ObroVik.MSO.ADXRibbonXControlSize.RibbonXControlSizeLarge;
            // This button sits in the same group as ribbonButtonStudio but calls a different
            // handler: OnStudioButtonClick here, OnLibraryButtonClick there.
            this.ribbonButtonLaunch.OnClick += new ObroVik.MSO.ADXRibbonOnAction_EventHandler(this.OnStudioButtonClick);

            // 
            // dialogLauncherDesign
            // 
            this.dialogLauncherDesign.Id = Support.StringResourceTable.ReadInternedString(167445);
            // Each of the four dialog box launchers in this method (design, activation, settings
            // and help) gets an id and a Ribbons value but no event subscription.
            this.dialogLauncherDesign.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;

            // 
            // adxRibbonGroupDesign
            // 
            this.adxRibbonGroupDesign.Caption = Support.StringResourceTable.ReadInternedString(167564);
            // The group holds two galleries, ribbonButtonActivate and a launcher. Of the two
            // galleries, only customDesignsGallery is visible and has handlers attached.
            // adxRibbonGalleryMyDesigns gets the same grid but is hidden and has no subscription
            // in this method.
            this.adxRibbonGroupDesign.Controls.Add(this.customDesignsGallery);
            this.adxRibbonGroupDesign.Controls.Add(this.adxRibbonGalleryMyDesigns);
            this.adxRibbonGroupDesign.Controls.Add(this.ribbonButtonActivate);
            this.adxRibbonGroupDesign.Controls.Add(this.dialogLauncherActivation);
            this.adxRibbonGroupDesign.Id = Support.StringResourceTable.ReadInternedString(167577);
            this.adxRibbonGroupDesign.ImageTransparentColor = System.Drawing.Color.Transparent;
            // OnGalleryPropertyChangingNoop receives this group's PropertyChanging events.
            // customDesignsGallery inside the group has its own PropertyChanging subscription, so
            // changes on the group and on the gallery reach different methods.
            this.adxRibbonGroupDesign.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            ((ObroVik.MSO.ADXRibbonCustomControl)(this.adxRibbonGroupDesign)).PropertyChanging += new ObroVik.MSO.ADXRibbonPropertyChanging_EventHandler(this.OnGalleryPropertyChangingNoop);

            // 
            // customDesignsGallery
            // 
            ((ObroVik.MSO.ADXRibbonCustomDropDown)(this.customDesignsGallery)).Caption = Support.StringResourceTable.ReadInternedString(39700);
            // Caption, Id, Image, ImageList and Ribbons are assigned through an
            // ADXRibbonCustomDropDown cast, while Columns, Rows and the item sizes are set on the
            // gallery type itself. If the gallery type redeclares any of those members, the cast
            // decides which declaration receives the value, so keep the casts when editing.
            this.customDesignsGallery.Columns = 8;
            ((ObroVik.MSO.ADXRibbonCustomDropDown)(this.customDesignsGallery)).Id = Support.StringResourceTable.ReadInternedString(167672);
            ((ObroVik.MSO.ADXRibbonCustomDropDown)(this.customDesignsGallery)).Image = 22;
            ((ObroVik.MSO.ADXRibbonCustomDropDown)(this.customDesignsGallery)).ImageList = this.iconListMenus;
            ((ObroVik.MSO.ADXRibbonCustomDropDown)(this.customDesignsGallery)).ImageTransparentColor = System.Drawing.Color.Transparent;
            this.customDesignsGallery.ItemHeight = 70;
            this.customDesignsGallery.ItemWidth = 100;
            ((ObroVik.MSO.ADXRibbonCustomDropDown)(this.customDesignsGallery)).Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // Eight columns by five rows gives up to 40 cells per open gallery, each 100 by 70
            // pixels. That grid is about 800 by 350 pixels of thumbnails.
            this.customDesignsGallery.Rows = 5;
            // OnInstalledDesignsAction handles OnAction, and ReloadDesignsFromCommonFolder handles
            // PropertyChanging. Both subscriptions go through base-type casts, so they attach to
            // the events as declared on ADXRibbonCustomDropDown and ADXRibbonCustomControl.
            this.customDesignsGallery.Size = ObroVik.MSO.ADXRibbonXControlSize.RibbonXControlSizeLarge;
            ((ObroVik.MSO.ADXRibbonCustomDropDown)(this.customDesignsGallery)).OnAction += new ObroVik.MSO.ADXRibbonOnActionSelected_EventHandler(this.OnInstalledDesignsAction);
            ((ObroVik.MSO.ADXRibbonCustomControl)(this.customDesignsGallery)).PropertyChanging += new ObroVik.MSO.ADXRibbonPropertyChanging_EventHandler(this.ReloadDesignsFromCommonFolder);

            // 
            // adxRibbonGalleryMyDesigns
            // 
            ((ObroVik.MSO.ADXRibbonCustomDropDown)(this.adxRibbonGalleryMyDesigns)).Caption = Support.StringResourceTable.ReadInternedString(66519);
            // This gallery copies customDesignsGallery's 8-by-5 grid of 100-by-70 items but uses
            // icon 8 instead of 22. It is set hidden at the end of its block and receives no
            // OnAction or PropertyChanging handler in this method.
            this.adxRibbonGalleryMyDesigns.Columns = 8;
            ((ObroVik.MSO.ADXRibbonCustomDropDown)(this.adxRibbonGalleryMyDesigns)).Id = Support.StringResourceTable.ReadInternedString(167771);
            ((ObroVik.MSO.ADXRibbonCustomDropDown)(this.adxRibbonGalleryMyDesigns)).Image = 8;
            ((ObroVik.MSO.ADXRibbonCustomDropDown)(this.adxRibbonGalleryMyDesigns)).ImageList = this.iconListMenus;
            ((ObroVik.MSO.ADXRibbonCustomDropDown)(this.adxRibbonGalleryMyDesigns)).ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGalleryMyDesigns.ItemHeight = 70;
            this.adxRibbonGalleryMyDesigns.ItemWidth = 100;
            ((ObroVik.MSO.ADXRibbonCustomDropDown)(this.adxRibbonGalleryMyDesigns)).Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            this.adxRibbonGalleryMyDesigns.Rows = 5;
            this.adxRibbonGalleryMyDesigns.Size = ObroVik.MSO.ADXRibbonXControlSize.RibbonXControlSizeLarge;
            ((ObroVik.MSO.ADXRibbonCustomDropDown)(this.adxRibbonGalleryMyDesigns)).Visible = false;

            // 
            // ribbonButtonActivate
            // 
            this.ribbonButtonActivate.Caption = Support.StringResourceTable.ReadInternedString(167870);
            this.ribbonButtonActivate.Id = Support.StringResourceTable.ReadInternedString(167897);
            this.ribbonButtonActivate.Image = 15;
            this.ribbonButtonActivate.ImageList = this.iconListMenus;
            this.ribbonButtonActivate.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonButtonActivate.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            this.ribbonButtonActivate.Size = ObroVik.MSO.ADXRibbonXControlSize.RibbonXControlSizeLarge;
            // ToggleTaskPane receives this button's clicks. It is the only control in the design
            // group with a click subscription.
            this.ribbonButtonActivate.OnClick += new ObroVik.MSO.ADXRibbonOnAction_EventHandler(this.ToggleTaskPane);

            // 
            // dialogLauncherActivation
            // 
            this.dialogLauncherActivation.Id = Support.StringResourceTable.ReadInternedString(167994);
            this.dialogLauncherActivation.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;

            // 
            // ribbonGroupOptional
            // 
            this.ribbonGroupOptional.Caption = Support.StringResourceTable.ReadInternedString(168113);
            this.ribbonGroupOptional.Controls.Add(this.ribbonButtonSave);
            this.ribbonGroupOptional.Controls.Add(this.ribbonButtonRefresh);
            this.ribbonGroupOptional.Controls.Add(this.dialogLauncherSettings);
            this.ribbonGroupOptional.Id = Support.StringResourceTable.ReadInternedString(168142);
            this.ribbonGroupOptional.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonGroupOptional.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // Hiding the group hides ribbonButtonSave, ribbonButtonRefresh and
            // dialogLauncherSettings along with it, whatever their own settings. They are still
            // built, and ribbonButtonSave's handler is still attached, so changing this flag alone
            // is enough to expose them.
            this.ribbonGroupOptional.Visible = false;

            // 
            // ribbonButtonSave
            // 
            this.ribbonButtonSave.Caption = Support.StringResourceTable.ReadInternedString(168237);
            this.ribbonButtonSave.Id = Support.StringResourceTable.ReadInternedString(168292);
            this.ribbonButtonSave.Image = 19;
            this.ribbonButtonSave.ImageList = this.iconListMenus;
            this.ribbonButtonSave.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonButtonSave.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            this.ribbonButtonSave.Size = ObroVik.MSO.ADXRibbonXControlSize.RibbonXControlSizeLarge;
            // ribbonButtonRefresh, configured next, gets no OnClick subscription, so within this
            // group only ribbonButtonSave has a click handler.
            this.ribbonButtonSave.OnClick += new ObroVik.MSO.ADXRibbonOnAction_EventHandler(this.BurnPresentationToCd);

            // 
            // ribbonButtonRefresh
            // 
            this.ribbonButtonRefresh.Caption = Support.StringResourceTable.ReadInternedString(168389);
            this.ribbonButtonRefresh.Id = Support.StringResourceTable.ReadInternedString(168418);
            this.ribbonButtonRefresh.Image = 18;
            this.ribbonButtonRefresh.ImageList = this.iconListMenus;
            this.ribbonButtonRefresh.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonButtonRefresh.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            this.ribbonButtonRefresh.Size = ObroVik.MSO.ADXRibbonXControlSize.RibbonXControlSizeLarge;

            // 
            // dialogLauncherSettings
            // 
            this.dialogLauncherSettings.Id = Support.StringResourceTable.ReadInternedString(168515);
            this.dialogLauncherSettings.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // adxRibbonGroupActivation
            // 
            this.adxRibbonGroupActivation.Caption = Support.StringResourceTable.ReadInternedString(68633);
            this.adxRibbonGroupActivation.Controls.Add(this.ribbonButtonRegister);
            this.adxRibbonGroupActivation.Id = Support.StringResourceTable.ReadInternedString(168634);
            this.adxRibbonGroupActivation.ImageTransparentColor = System.Drawing.Color.Transparent;
            // PropertyChanging on this group goes to OnGalleryChangingEmpty, a separate method
            // from the one the design group uses.
            this.adxRibbonGroupActivation.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            ((ObroVik.MSO.ADXRibbonCustomControl)(this.adxRibbonGroupActivation)).PropertyChanging += new ObroVik.MSO.ADXRibbonPropertyChanging_EventHandler(this.OnGalleryChangingEmpty);

            // 
            // ribbonButtonRegister
            // 
            this.ribbonButtonRegister.Caption = Support.StringResourceTable.ReadInternedString(168729);
            this.ribbonButtonRegister.Id = Support.StringResourceTable.ReadInternedString(168766);
            this.ribbonButtonRegister.Image = 11;
            this.ribbonButtonRegister.ImageList = this.iconListMenus;
            this.ribbonButtonRegister.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonButtonRegister.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            this.ribbonButtonRegister.Size = ObroVik.MSO.ADXRibbonXControlSize.RibbonXControlSizeLarge;
            // CheckLicense runs on click. This button is the only control in the activation group.
            this.ribbonButtonRegister.OnClick += new ObroVik.MSO.ADXRibbonOnAction_EventHandler(this.CheckLicense);

            // 
            // adxRibbonGroupBuyNow
            // 
            this.adxRibbonGroupBuyNow.Caption = Support.StringResourceTable.ReadInternedString(68437);
            this.adxRibbonGroupBuyNow.Controls.Add(this.ribbonButtonUpdate);
            this.adxRibbonGroupBuyNow.Id = Support.StringResourceTable.ReadInternedString(168863);
            this.adxRibbonGroupBuyNow.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroupBuyNow.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;

            // 
            // ribbonButtonUpdate
            // 
            this.ribbonButtonUpdate.Caption = Support.StringResourceTable.ReadInternedString(168958);
            this.ribbonButtonUpdate.Id = Support.StringResourceTable.ReadInternedString(168989);
            this.ribbonButtonUpdate.Image = 12;
            this.ribbonButtonUpdate.ImageList = this.iconListMenus;
            this.ribbonButtonUpdate.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonButtonUpdate.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            this.ribbonButtonUpdate.Size = ObroVik.MSO.ADXRibbonXControlSize.RibbonXControlSizeLarge;
            // OpenTutorial handles clicks on the single button in this group.
            this.ribbonButtonUpdate.OnClick += new ObroVik.MSO.ADXRibbonOnAction_EventHandler(this.OpenTutorial);
            // 
            // ribbonGroupTools
            // 
            this.ribbonGroupTools.Caption = Support.StringResourceTable.ReadInternedString(169086);
            this.ribbonGroupTools.Controls.Add(this.ribbonButtonOptions);
            this.ribbonGroupTools.Id = Support.StringResourceTable.ReadInternedString(169111);
            this.ribbonGroupTools.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonGroupTools.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // The tools group starts hidden, so ribbonButtonOptions and its DeactivateLicense
            // click handler stay attached but out of view until this flag is set to true.
            this.ribbonGroupTools.Visible = false;

            // 
            // ribbonButtonOptions
            // 
            this.ribbonButtonOptions.Caption = Support.StringResourceTable.ReadInternedString(142172);
            this.ribbonButtonOptions.Id = Support.StringResourceTable.ReadInternedString(169206);
            this.ribbonButtonOptions.Image = 14;
            this.ribbonButtonOptions.ImageList = this.iconListMenus;
            this.ribbonButtonOptions.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonButtonOptions.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            this.ribbonButtonOptions.Size = ObroVik.MSO.ADXRibbonXControlSize.RibbonXControlSizeLarge;
            this.ribbonButtonOptions.OnClick += new ObroVik.MSO.ADXRibbonOnAction_EventHandler(this.DeactivateLicense);
            // 
            // adxRibbonGroupHelp
            // 
            this.adxRibbonGroupHelp.Caption = Support.StringResourceTable.ReadInternedString(169303);
            this.adxRibbonGroupHelp.Controls.Add(this.ribbonButtonBuyNow);
            this.adxRibbonGroupHelp.Controls.Add(this.ribbonButtonHelp);
            this.adxRibbonGroupHelp.Controls.Add(this.ribbonButtonSettings);
            this.adxRibbonGroupHelp.Controls.Add(this.ribbonButtonAbout);
            this.adxRibbonGroupHelp.Controls.Add(this.ribbonButtonExport);
            this.adxRibbonGroupHelp.Controls.Add(this.ribbonButtonPreview);
            // The group holds six buttons and a launcher. Unlike the other ribbon buttons in this
            // method, these six set no Size, so they keep the library's default size rather than
            // RibbonXControlSizeLarge.
            this.adxRibbonGroupHelp.Controls.Add(this.dialogLauncherHelp);
            this.adxRibbonGroupHelp.Id = Support.StringResourceTable.ReadInternedString(169328);
            this.adxRibbonGroupHelp.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonGroupHelp.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;

            // 
            // ribbonButtonBuyNow
            // 
            this.ribbonButtonBuyNow.Caption = Support.StringResourceTable.ReadInternedString(70069);
            this.ribbonButtonBuyNow.Id = Support.StringResourceTable.ReadInternedString(169423);
            this.ribbonButtonBuyNow.Image = 10;
            this.ribbonButtonBuyNow.ImageList = this.iconListMenus;
            this.ribbonButtonBuyNow.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonButtonBuyNow.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // Only these += lines decide which method each of the six buttons calls:
            // LaunchDesignerTool, ShowTips, OpenExternalTool, OpenUrl, OpenSupportPage and
            // ShowAboutBox, in the order the buttons are added. Field names and captions play no
            // part in that choice.
            this.ribbonButtonBuyNow.OnClick += new ObroVik.MSO.ADXRibbonOnAction_EventHandler(this.LaunchDesignerTool);

            // 
            // ribbonButtonHelp
            // 
            this.ribbonButtonHelp.Caption = Support.StringResourceTable.ReadInternedString(70272);
            this.ribbonButtonHelp.Id = Support.StringResourceTable.ReadInternedString(169520);
            this.ribbonButtonHelp.Image = 16;
            this.ribbonButtonHelp.ImageList = this.iconListMenus;
            this.ribbonButtonHelp.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonButtonHelp.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            this.ribbonButtonHelp.OnClick += new ObroVik.MSO.ADXRibbonOnAction_EventHandler(this.ShowTips);

            // 
            // ribbonButtonSettings
            // 
            this.ribbonButtonSettings.Caption = Support.StringResourceTable.ReadInternedString(169617);
            this.ribbonButtonSettings.Id = Support.StringResourceTable.ReadInternedString(169630);
            this.ribbonButtonSettings.Image = 7;
            this.ribbonButtonSettings.ImageList = this.iconListMenus;
            this.ribbonButtonSettings.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonButtonSettings.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            this.ribbonButtonSettings.OnClick += new ObroVik.MSO.ADXRibbonOnAction_EventHandler(this.OpenExternalTool);

            // 
            // ribbonButtonAbout
            // 
            this.ribbonButtonAbout.Caption = Support.StringResourceTable.ReadInternedString(169727);
            this.ribbonButtonAbout.Id = Support.StringResourceTable.ReadInternedString(169760);
            this.ribbonButtonAbout.Image = 24;
            this.ribbonButtonAbout.ImageList = this.iconListMenus;
            this.ribbonButtonAbout.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonButtonAbout.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            this.ribbonButtonAbout.OnClick += new ObroVik.MSO.ADXRibbonOnAction_EventHandler(this.OpenUrl);

            // 
            // ribbonButtonExport
            // 
            this.ribbonButtonExport.Caption = Support.StringResourceTable.ReadInternedString(169857);
            this.ribbonButtonExport.Id = Support.StringResourceTable.ReadInternedString(169884);
            this.ribbonButtonExport.Image = 23;
            this.ribbonButtonExport.ImageList = this.iconListMenus;
            this.ribbonButtonExport.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonButtonExport.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            this.ribbonButtonExport.OnClick += new ObroVik.MSO.ADXRibbonOnAction_EventHandler(this.OpenSupportPage);

            // 
            // ribbonButtonPreview
            // 
            this.ribbonButtonPreview.Caption = Support.StringResourceTable.ReadInternedString(169981);
            this.ribbonButtonPreview.Id = Support.StringResourceTable.ReadInternedString(170014);
            this.ribbonButtonPreview.Image = 20;
            this.ribbonButtonPreview.ImageList = this.iconListMenus;
            this.ribbonButtonPreview.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonButtonPreview.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            this.ribbonButtonPreview.OnClick += new ObroVik.MSO.ADXRibbonOnAction_EventHandler(this.ShowAboutBox);

            // 
            // dialogLauncherHelp
            // 
            this.dialogLauncherHelp.Id = Support.StringResourceTable.ReadInternedString(170111);
            this.dialogLauncherHelp.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // ribbonGroupMenus
            // 
            this.ribbonGroupMenus.Caption = Support.StringResourceTable.ReadInternedString(170230);
            this.ribbonGroupMenus.Id = Support.StringResourceTable.ReadInternedString(170261);
            this.ribbonGroupMenus.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonGroupMenus.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // ribbonGroupMenus receives no child controls in this method and starts hidden. Its
            // only wiring is a PropertyChanging subscription to ValidateLicense.
            this.ribbonGroupMenus.Visible = false;
            ((ObroVik.MSO.ADXRibbonCustomControl)(this.ribbonGroupMenus)).PropertyChanging += new ObroVik.MSO.ADXRibbonPropertyChanging_EventHandler(this.ValidateLicense);
            // 
            // iconListLarge
            // 
            this.iconListLarge.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.iconListLarge.ImageSize = new System.Drawing.Size(100, 75);
            this.iconListLarge.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // iconListSmall
            // 
            this.iconListSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            // This list matches iconListLarge and imglistMyDesign in size and depth. None of those
            // three lists is assigned as any control's ImageList in this method; iconListMenus is
            // the only list referenced that way.
            this.iconListSmall.ImageSize = new System.Drawing.Size(100, 75);
            this.iconListSmall.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // officeMenu
            // 
            this.officeMenu.Controls.Add(this.ribbonMenuDesign);
            // officeMenu holds only ribbonMenuDesign, which is hidden, so the whole tree beneath
            // it starts hidden regardless of the children's own settings. That tree holds twelve
            // submenus, three separators and three buttons.
            this.officeMenu.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // ribbonMenuDesign
            // 
            this.ribbonMenuDesign.Caption = Support.StringResourceTable.ReadInternedString(6746);
            this.ribbonMenuDesign.Controls.Add(this.adxRibbonMenuBtnLaunch);
            this.ribbonMenuDesign.Controls.Add(this.ribbonMenuLayout);
            this.ribbonMenuDesign.Controls.Add(this.ribbonMenuSlides);
            this.ribbonMenuDesign.Controls.Add(this.ribbonMenuText);
            // Add order fixes the sequence inside the menu. The separators land after
            // ribbonMenuText, after ribbonMenuShapes and before ribbonMenuMaster, in the order
            // separatorThird, separatorFirst, separatorSecond.
            this.ribbonMenuDesign.Controls.Add(this.separatorThird);
            this.ribbonMenuDesign.Controls.Add(this.ribbonMenuShapes);
            this.ribbonMenuDesign.Controls.Add(this.separatorFirst);
            this.ribbonMenuDesign.Controls.Add(this.ribbonMenuTables);
            this.ribbonMenuDesign.Controls.Add(this.ribbonMenuCharts);
            this.ribbonMenuDesign.Controls.Add(this.ribbonMenuAnimations);
            this.ribbonMenuDesign.Controls.Add(this.ribbonMenuTransitions);
            this.ribbonMenuDesign.Controls.Add(this.separatorSecond);
            this.ribbonMenuDesign.Controls.Add(this.ribbonMenuMaster);
            this.ribbonMenuDesign.Controls.Add(this.ribbonButtonApply);
            // All thirteen ribbon menus in this method, this one and the twelve beneath it, set
            // Dynamic to true.
            this.ribbonMenuDesign.Dynamic = true;
            this.ribbonMenuDesign.Id = Support.StringResourceTable.ReadInternedString(170356);
            this.ribbonMenuDesign.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonMenuDesign.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            this.ribbonMenuDesign.Visible = false;
            // 
            // adxRibbonMenuBtnLaunch
            // 
            this.adxRibbonMenuBtnLaunch.Caption = Support.StringResourceTable.ReadInternedString(166216);
            this.adxRibbonMenuBtnLaunch.Id = Support.StringResourceTable.ReadInternedString(170449);
            this.adxRibbonMenuBtnLaunch.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonMenuBtnLaunch.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // This button is hidden inside an already hidden menu, yet it is wired to
            // OnLibraryButtonClick like ribbonButtonStudio on the tab.
            this.adxRibbonMenuBtnLaunch.Visible = false;
            this.adxRibbonMenuBtnLaunch.OnClick += new ObroVik.MSO.ADXRibbonOnAction_EventHandler(this.OnLibraryButtonClick);

            // 
            // ribbonMenuLayout
            // 
            this.ribbonMenuLayout.Caption = Support.StringResourceTable.ReadInternedString(170546);
            this.ribbonMenuLayout.Dynamic = true;
            this.ribbonMenuLayout.Id = Support.StringResourceTable.ReadInternedString(170581);
            this.ribbonMenuLayout.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonMenuLayout.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            this.ribbonMenuLayout.Visible = false;
            // 
            // ribbonMenuSlides
            // 
            this.ribbonMenuSlides.Caption = Support.StringResourceTable.ReadInternedString(164332);
            this.ribbonMenuSlides.Dynamic = true;
            this.ribbonMenuSlides.Id = Support.StringResourceTable.ReadInternedString(170674);
            this.ribbonMenuSlides.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonMenuSlides.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // ribbonMenuText
            // 
            this.ribbonMenuText.Caption = Support.StringResourceTable.ReadInternedString(164578);
            this.ribbonMenuText.Dynamic = true;
            this.ribbonMenuText.Id = Support.StringResourceTable.ReadInternedString(170767);
            this.ribbonMenuText.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonMenuText.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // separatorThird
            // 
            this.separatorThird.Caption = Support.StringResourceTable.ReadInternedString(164444);
            // Separators also take an id from their own table entry, because RibbonX ids must be
            // unique for separators as well, even though all three share one caption entry.
            this.separatorThird.Id = Support.StringResourceTable.ReadInternedString(170860);
            this.separatorThird.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // ribbonMenuShapes
            // 
            this.ribbonMenuShapes.Caption = Support.StringResourceTable.ReadInternedString(164730);
            // ribbonMenuShapes is the only submenu with submenus of its own: Colors, Fonts and
            // Images, the second level of the tree.
            this.ribbonMenuShapes.Controls.Add(this.ribbonMenuColors);
            this.ribbonMenuShapes.Controls.Add(this.ribbonMenuFonts);
            this.ribbonMenuShapes.Controls.Add(this.ribbonMenuImages);
            this.ribbonMenuShapes.Dynamic = true;
            this.ribbonMenuShapes.Id = Support.StringResourceTable.ReadInternedString(170971);
            this.ribbonMenuShapes.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonMenuShapes.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // ribbonMenuColors
            // 
            this.ribbonMenuColors.Caption = Support.StringResourceTable.ReadInternedString(164904);
            this.ribbonMenuColors.Dynamic = true;
            this.ribbonMenuColors.Id = Support.StringResourceTable.ReadInternedString(171064);
            this.ribbonMenuColors.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonMenuColors.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // ribbonMenuFonts
            // 
            this.ribbonMenuFonts.Caption = Support.StringResourceTable.ReadInternedString(165000);
            this.ribbonMenuFonts.Dynamic = true;
            this.ribbonMenuFonts.Id = Support.StringResourceTable.ReadInternedString(171157);
            this.ribbonMenuFonts.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonMenuFonts.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // ribbonMenuImages
            // 
            this.ribbonMenuImages.Caption = Support.StringResourceTable.ReadInternedString(165102);
            this.ribbonMenuImages.Dynamic = true;
            this.ribbonMenuImages.Id = Support.StringResourceTable.ReadInternedString(171250);
            this.ribbonMenuImages.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonMenuImages.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // separatorFirst
            // 
            this.separatorFirst.Caption = Support.StringResourceTable.ReadInternedString(164444);
            this.separatorFirst.Id = Support.StringResourceTable.ReadInternedString(171343);
            this.separatorFirst.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // ribbonMenuTables
            // 
            this.ribbonMenuTables.Caption = Support.StringResourceTable.ReadInternedString(165281);
            this.ribbonMenuTables.Dynamic = true;
            this.ribbonMenuTables.Id = Support.StringResourceTable.ReadInternedString(171454);
            this.ribbonMenuTables.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonMenuTables.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // ribbonMenuCharts
            // 
            this.ribbonMenuCharts.Caption = Support.StringResourceTable.ReadInternedString(165401);
            this.ribbonMenuCharts.Dynamic = true;
            this.ribbonMenuCharts.Id = Support.StringResourceTable.ReadInternedString(171547);
            this.ribbonMenuCharts.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonMenuCharts.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // ribbonMenuAnimations
            // 
            this.ribbonMenuAnimations.Caption = Support.StringResourceTable.ReadInternedString(165523);
            this.ribbonMenuAnimations.Dynamic = true;
            this.ribbonMenuAnimations.Id = Support.StringResourceTable.ReadInternedString(171640);
            this.ribbonMenuAnimations.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonMenuAnimations.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // ribbonMenuTransitions
            // 
            this.ribbonMenuTransitions.Caption = Support.StringResourceTable.ReadInternedString(165643);
            this.ribbonMenuTransitions.Dynamic = true;
            this.ribbonMenuTransitions.Id = Support.StringResourceTable.ReadInternedString(171733);
            this.ribbonMenuTransitions.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonMenuTransitions.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // separatorSecond
            // 
            this.separatorSecond.Caption = Support.StringResourceTable.ReadInternedString(164444);
            this.separatorSecond.Id = Support.StringResourceTable.ReadInternedString(171826);
            this.separatorSecond.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // 
            // ribbonMenuMaster
            // 
            this.ribbonMenuMaster.Caption = Support.StringResourceTable.ReadInternedString(165830);
            this.ribbonMenuMaster.Controls.Add(this.ribbonButtonInsert);
            this.ribbonMenuMaster.Dynamic = true;
            this.ribbonMenuMaster.Id = Support.StringResourceTable.ReadInternedString(171937);
            this.ribbonMenuMaster.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonMenuMaster.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // The Master submenu and its single child, ribbonButtonInsert, are both hidden, and
            // the button gets no click subscription in this method.
            this.ribbonMenuMaster.Visible = false;
            // 
            // ribbonButtonInsert
            // 
            this.ribbonButtonInsert.Caption = Support.StringResourceTable.ReadInternedString(68843);
            this.ribbonButtonInsert.Id = Support.StringResourceTable.ReadInternedString(172030);
            this.ribbonButtonInsert.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonButtonInsert.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            this.ribbonButtonInsert.Visible = false;
            // 
            // ribbonButtonApply
            // 
            this.ribbonButtonApply.Caption = Support.StringResourceTable.ReadInternedString(172127);
            this.ribbonButtonApply.Id = Support.StringResourceTable.ReadInternedString(172140);
            this.ribbonButtonApply.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbonButtonApply.Ribbons = ObroVik.MSO.ADXRibbons.msrPowerPointPresentation;
            // ShowLicenseAbout handles this button, the last item in ribbonMenuDesign. Of the two
            // menu-tree buttons with handlers, it is the one not hidden itself, but it still stays
            // out of view while ribbonMenuDesign is hidden.
            this.ribbonButtonApply.OnClick += new ObroVik.MSO.ADXRibbonOnAction_EventHandler(this.ShowLicenseAbout);
            // 
            // iconList
            // 
            this.iconList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            // 32-bit depth keeps an alpha channel, unlike the 16-bit lists above, and 32 by 32 is
            // the large ribbon icon size. No control in this method uses the list.
            this.iconList.ImageSize = new System.Drawing.Size(32, 32);
            this.iconList.TransparentColor = System.Drawing.Color.Transparent;

            // 
            // inspectorCommandBar
            // 
            this.inspectorCommandBar.CommandBarName = Support.StringResourceTable.ReadInternedString(172237);
            this.inspectorCommandBar.CommandBarTag = Support.StringResourceTable.ReadInternedString(172288);
            this.inspectorCommandBar.Temporary = true;
            // This bar gets only a name, a tag, the Temporary flag and a counter: no controls and
            // no SupportedApps value in this method, unlike designCommandBar and mainMenu.
            this.inspectorCommandBar.UpdateCounter = 3;

            // AddinName reads entry 6746, the same entry as the ribbon tab, the studio group and
            // ribbonMenuDesign, so one table edit renames all four.
            this.AddinName = Support.StringResourceTable.ReadInternedString(6746);
            // Shortcut handling is switched on for the whole module. keyboardShortcut itself gets
            // no settings or handler in this method.
            this.HandleShortcuts = true;
            this.SupportedApps = ObroVik.MSO.ADXOfficeHostApp.ohaPowerPoint;
            // The pane joins the collection only after all its properties are set, so it is added
            // in its configured state. It is the only pane this method registers.
            this.TaskPanes.Add(this.adxTaskPane2007);
            // The lifecycle and ribbon-load subscriptions come after every control is configured.
            // Any of these three handlers that runs after the method returns finds all the fields
            // above already assigned.
            this.AddinFinalize += new ObroVik.MSO.ADXEvents_EventHandler(this.OnAddinShutdown);
            this.AddinInitialize += new ObroVik.MSO.ADXEvents_EventHandler(this.OnAddinEvent);
            this.OnRibbonLoaded += new ObroVik.MSO.ADXRibbonLoaded_EventHandler(this.OnRibbonLoad);
        }
    }
}
