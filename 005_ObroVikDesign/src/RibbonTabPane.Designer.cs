using System;
using System.ComponentModel.Design;
using System.Drawing;

using System.Windows.Forms;

namespace ObroVik.Design {
  internal class RibbonTabPane : TreeViewUIPane {
    private RibbonTabImpl designerImpl;
    ToolStripMenuItem groupToolStripMenuItem;
    ToolStripMenuItem boxToolStripMenuItem;
    ToolStripMenuItem buttonGroupToolStripMenuItem;
    ToolStripSeparator toolStripMenuItem1;
    ToolStripMenuItem buttonToolStripMenuItem;
    ToolStripMenuItem splitToolStripMenuItem;
    ToolStripMenuItem labelToolStripMenuItem;
    ToolStripMenuItem checkToolStripMenuItem;
    ToolStripMenuItem editToolStripMenuItem;
    ToolStripMenuItem comboToolStripMenuItem;
    ToolStripMenuItem dropdownToolStripMenuItem;
    ToolStripMenuItem galleryToolStripMenuItem;
    ToolStripMenuItem menuToolStripMenuItem;
    ToolStripSeparator toolStripMenuItem2;
    ToolStripMenuItem sepToolStripMenuItem;
    ToolStripMenuItem menusepToolStripMenuItem;
    ToolStripMenuItem launcherToolStripMenuItem;
    ToolStripSeparator toolStripMenuItem3;
    ToolStripMenuItem deleteToolStripMenuItem;
    ToolStripSeparator toolStripMenuItem4;
    ToolStripMenuItem upToolStripMenuItem;
    ToolStripMenuItem downToolStripMenuItem;
    ToolStripSeparator toolStripMenuItem5;
    ToolStripMenuItem propertiesToolStripMenuItem;
    ToolStripButton toolStripGroup;
    ToolStripButton toolStripBox;
    ToolStripButton toolStripButtonGroup;
    ToolStripSeparator toolStripSeparator1;
    ToolStripButton toolStripButton;
    ToolStripButton toolStripSplit;
    ToolStripButton toolStripLabel;
    ToolStripButton toolStripCheck;
    ToolStripButton toolStripEdit;
    ToolStripButton toolStripCombo;
    ToolStripButton toolStripDropDown;
    ToolStripButton toolStripGallery;
    ToolStripButton toolStripMenu;
    ToolStripSeparator toolStripSeparator2;
    ToolStripButton toolStripSep;
    ToolStripButton toolStripMenuSep;
    ToolStripButton toolStripLauncher;
    ToolStripSeparator toolStripSeparator3;
    ToolStripButton toolStripDelete;
    ToolStripSeparator toolStripSeparator4;
    ToolStripButton toolStripMoveUp;
    ToolStripButton toolStripMoveDown;
    ToolStripSeparator toolStripSeparator5;
    ToolStripButton toolStripProperties;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public RibbonTabPane() {
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.SuspendLayout();
      // 
      // RibbonTabPane
      // 
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "RibbonTabPane";
      this.Size = new System.Drawing.Size(305, 143);
      this.ResumeLayout(false);
    }

    #region Dynamic methods

    public override string DesignerName {
      get {
        return "RibbonTabPane";
      }
    }

    protected override PresentationLayer DesignerImpl {
      get {
        if (designerImpl == null) {
          designerImpl = new RibbonTabImpl(this, this.AXPanel);
        }
        return designerImpl;
      }
    }

    #endregion

    #region UI elements

    protected override void CreateUIElements() {
      this.groupToolStripMenuItem = new ToolStripMenuItem();
      this.boxToolStripMenuItem = new ToolStripMenuItem();
      this.buttonGroupToolStripMenuItem = new ToolStripMenuItem();
      this.toolStripMenuItem1 = new ToolStripSeparator();
      this.buttonToolStripMenuItem = new ToolStripMenuItem();
      this.splitToolStripMenuItem = new ToolStripMenuItem();
      this.labelToolStripMenuItem = new ToolStripMenuItem();
      this.checkToolStripMenuItem = new ToolStripMenuItem();
      this.editToolStripMenuItem = new ToolStripMenuItem();
      this.comboToolStripMenuItem = new ToolStripMenuItem();
      this.dropdownToolStripMenuItem = new ToolStripMenuItem();
      this.galleryToolStripMenuItem = new ToolStripMenuItem();
      this.menuToolStripMenuItem = new ToolStripMenuItem();
      this.toolStripMenuItem2 = new ToolStripSeparator();
      this.sepToolStripMenuItem = new ToolStripMenuItem();
      this.menusepToolStripMenuItem = new ToolStripMenuItem();
      this.launcherToolStripMenuItem = new ToolStripMenuItem();
      this.toolStripMenuItem3 = new ToolStripSeparator();
      this.deleteToolStripMenuItem = new ToolStripMenuItem();
      this.toolStripMenuItem4 = new ToolStripSeparator();
      this.upToolStripMenuItem = new ToolStripMenuItem();
      this.downToolStripMenuItem = new ToolStripMenuItem();
      this.toolStripMenuItem5 = new ToolStripSeparator();
      this.propertiesToolStripMenuItem = new ToolStripMenuItem();

      TreeContextMenu.SuspendLayout();
      this.TreePanel.SuspendLayout();
      this.DesignerPanel.SuspendLayout();
      MainToolStrip.SuspendLayout();
      this.SuspendLayout();

      this.TreeContextMenu.Items.AddRange(new ToolStripItem[] {
            this.groupToolStripMenuItem,
            this.boxToolStripMenuItem,
            this.buttonGroupToolStripMenuItem,
            this.toolStripMenuItem1,
            this.buttonToolStripMenuItem,
            this.splitToolStripMenuItem,
            this.labelToolStripMenuItem,
            this.checkToolStripMenuItem,
            this.editToolStripMenuItem,
            this.comboToolStripMenuItem,
            this.dropdownToolStripMenuItem,
            this.galleryToolStripMenuItem,
            this.menuToolStripMenuItem,
            this.toolStripMenuItem2,
            this.sepToolStripMenuItem,
            this.menusepToolStripMenuItem,
            this.launcherToolStripMenuItem,
            this.toolStripMenuItem3,
            this.deleteToolStripMenuItem,
            this.toolStripMenuItem4,
            this.upToolStripMenuItem,
            this.downToolStripMenuItem,
            this.toolStripMenuItem5,
            this.propertiesToolStripMenuItem
      });

      //
      // groupToolStripMenuItem
      //
      InitMenuItem(
        this.groupToolStripMenuItem, false, ImageList.Images[SetImage("ADXRibbonGroup")], "groupToolStripMenuItem",
        "Add Group", "ADXRibbonGroup", new System.EventHandler(this.MainToolStripMenuItem_Click));
      //
      // boxToolStripMenuItem
      //
      InitMenuItem(
        this.boxToolStripMenuItem, false, ImageList.Images[SetImage("ADXRibbonBox")], "boxToolStripMenuItem",
        "Add Box", "ADXRibbonBox", new System.EventHandler(this.MainToolStripMenuItem_Click));
      //
      // buttonGroupToolStripMenuItem
      //
      InitMenuItem(
        this.buttonGroupToolStripMenuItem, false, ImageList.Images[SetImage("ADXRibbonButtonGroup")], "buttonGroupToolStripMenuItem",
        "Add Button Group", "ADXRibbonButtonGroup", new System.EventHandler(this.MainToolStripMenuItem_Click));
      //
      // toolStripMenuItem1
      //
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(192, 6);
      //
      // buttonToolStripMenuItem
      //
      InitMenuItem(
        this.buttonToolStripMenuItem, false, ImageList.Images[SetImage("ADXRibbonButton")], "buttonToolStripMenuItem",
        "Add Button", "ADXRibbonButton", new System.EventHandler(this.MainToolStripMenuItem_Click));
      //
      // splitToolStripMenuItem
      //
      InitMenuItem(
        this.splitToolStripMenuItem, false, ImageList.Images[SetImage("ADXRibbonSplitButton")], "splitToolStripMenuItem",
        "Add Split Button", "ADXRibbonSplitButton", new System.EventHandler(this.MainToolStripMenuItem_Click));
      //
      // labelToolStripMenuItem
      //
      InitMenuItem(
        this.labelToolStripMenuItem, false, ImageList.Images[SetImage("ADXRibbonLabel")], "labelToolStripMenuItem",
        "Add label", "ADXRibbonLabel", new System.EventHandler(this.MainToolStripMenuItem_Click));
      //
      // checkToolStripMenuItem
      //
      InitMenuItem(
        this.checkToolStripMenuItem, false, ImageList.Images[SetImage("ADXRibbonCheckBox")], "checkToolStripMenuItem",
        "Add Check Box", "ADXRibbonCheckBox", new System.EventHandler(this.MainToolStripMenuItem_Click));
      //
      // editToolStripMenuItem
      //
      InitMenuItem(
        this.editToolStripMenuItem, false, ImageList.Images[SetImage("ADXRibbonEditBox")], "editToolStripMenuItem",
        "Add Edit Box", "ADXRibbonEditBox", new System.EventHandler(this.MainToolStripMenuItem_Click));
      //
      // comboToolStripMenuItem
      //
      InitMenuItem(
        this.comboToolStripMenuItem, false, ImageList.Images[SetImage("ADXRibbonComboBox")], "comboToolStripMenuItem",
        "Add Combo Box", "ADXRibbonComboBox", new System.EventHandler(this.MainToolStripMenuItem_Click));
      //
      // dropdownToolStripMenuItem
      //
      InitMenuItem(
        this.dropdownToolStripMenuItem, false, ImageList.Images[SetImage("ADXRibbonDropDown")], "dropdownToolStripMenuItem",
        "Add Drop Down", "ADXRibbonDropDown", new System.EventHandler(this.MainToolStripMenuItem_Click));
      //
      // galleryToolStripMenuItem
      //
      InitMenuItem(
        this.galleryToolStripMenuItem, false, ImageList.Images[SetImage("ADXRibbonGallery")], "galleryToolStripMenuItem",
        "Add Gallery", "ADXRibbonGallery", new System.EventHandler(this.MainToolStripMenuItem_Click));
      //
      // menuToolStripMenuItem
      //
      InitMenuItem(
        this.menuToolStripMenuItem, false, ImageList.Images[SetImage("ADXRibbonMenu")], "menuToolStripMenuItem",
        "Add Menu", "ADXRibbonMenu", new System.EventHandler(this.MainToolStripMenuItem_Click));
      //
      // toolStripMenuItem2
      //
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      this.toolStripMenuItem2.Size = new System.Drawing.Size(192, 6);
      //
      // sepToolStripMenuItem
      //
      InitMenuItem(
        this.sepToolStripMenuItem, false, ImageList.Images[SetImage("ADXRibbonSeparator")], "sepToolStripMenuItem",
        "Add Separator", "ADXRibbonSeparator", new System.EventHandler(this.MainToolStripMenuItem_Click));
      //
      // menusepToolStripMenuItem
      //
      InitMenuItem(
        this.menusepToolStripMenuItem, false, ImageList.Images[SetImage("ADXRibbonMenuSeparator")], "menusepToolStripMenuItem",
        "Add Menu Separator", "ADXRibbonMenuSeparator", new System.EventHandler(this.MainToolStripMenuItem_Click));
      //
      // launcherToolStripMenuItem
      //
      InitMenuItem(
        this.launcherToolStripMenuItem, false, ImageList.Images[SetImage("ADXRibbonDialogBoxLauncher")], "launcherToolStripMenuItem",
        "Add Dialog Box Launcher", "ADXRibbonDialogBoxLauncher", new System.EventHandler(this.MainToolStripMenuItem_Click));
      //
      // toolStripMenuItem3
      //
      this.toolStripMenuItem3.Name = "toolStripMenuItem3";
      this.toolStripMenuItem3.Size = new System.Drawing.Size(192, 6);
      //
      // deleteToolStripMenuItem
      //
      InitMenuItem(
        this.deleteToolStripMenuItem, false, ImageList.Images[SetImage("Delete")], "deleteToolStripMenuItem",
        "Delete", "Delete", new System.EventHandler(this.MainToolStripMenuItem_Click));
      //
      // toolStripMenuItem4
      //
      this.toolStripMenuItem4.Name = "toolStripMenuItem4";
      this.toolStripMenuItem4.Size = new System.Drawing.Size(192, 6);
      //
      // upToolStripMenuItem
      //
      InitMenuItem(
        this.upToolStripMenuItem, false, ImageList.Images[SetImage("Move Up")], "upToolStripMenuItem",
        "Move Up", "Move Up", new System.EventHandler(this.MainToolStripMenuItem_Click));
      //
      // downToolStripMenuItem
      //
      InitMenuItem(
        this.downToolStripMenuItem, false, ImageList.Images[SetImage("Move Down")], "downToolStripMenuItem",
        "Move Down", "Move Down", new System.EventHandler(this.MainToolStripMenuItem_Click));
      //
      // toolStripMenuItem5
      //
      this.toolStripMenuItem5.Name = "toolStripMenuItem5";
      this.toolStripMenuItem5.Size = new System.Drawing.Size(192, 6);
      //
      // propertiesToolStripMenuItem
      //
      InitMenuItem(
          this.propertiesToolStripMenuItem, false, ImageList.Images[SetImage("Properties")], "propertiesToolStripMenuItem",
          "Properties", "Properties", new System.EventHandler(this.MainToolStripMenuItem_Click));

      this.toolStripGroup = new ToolStripButton();
      this.toolStripBox = new ToolStripButton();
      this.toolStripButtonGroup = new ToolStripButton();
      this.toolStripSeparator1 = new ToolStripSeparator();
      this.toolStripButton = new ToolStripButton();
      this.toolStripSplit = new ToolStripButton();
      this.toolStripLabel = new ToolStripButton();
      this.toolStripCheck = new ToolStripButton();
      this.toolStripEdit = new ToolStripButton();
      this.toolStripCombo = new ToolStripButton();
      this.toolStripDropDown = new ToolStripButton();
      this.toolStripGallery = new ToolStripButton();
      this.toolStripMenu = new ToolStripButton();
      this.toolStripSeparator2 = new ToolStripSeparator();
      this.toolStripSep = new ToolStripButton();
      this.toolStripMenuSep = new ToolStripButton();
      this.toolStripLauncher = new ToolStripButton();
      this.toolStripSeparator3 = new ToolStripSeparator();
      this.toolStripDelete = new ToolStripButton();
      this.toolStripSeparator4 = new ToolStripSeparator();
      this.toolStripMoveUp = new ToolStripButton();
      this.toolStripMoveDown = new ToolStripButton();
      this.toolStripSeparator5 = new ToolStripSeparator();
      this.toolStripProperties = new ToolStripButton();

      MainToolStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripGroup,
            this.toolStripBox,
            this.toolStripButtonGroup,
            this.toolStripSeparator1,
            this.toolStripButton,
            this.toolStripSplit,
            this.toolStripLabel,
            this.toolStripCheck,
            this.toolStripEdit,
            this.toolStripCombo,
            this.toolStripDropDown,
            this.toolStripGallery,
            this.toolStripMenu,
            this.toolStripSeparator2,
            this.toolStripSep,
            this.toolStripMenuSep,
            this.toolStripLauncher,
            this.toolStripSeparator3,
            this.toolStripDelete,
            this.toolStripSeparator4,
            this.toolStripMoveUp,
            this.toolStripMoveDown,
            this.toolStripSeparator5,
            this.toolStripProperties});
      //
      // toolStripGroup
      //
      InitToolButton(this.toolStripGroup, false, ImageList.Images[SetImage("ADXRibbonGroup")], "toolStripGroup", "ADXRibbonGroup");
      //
      // toolStripBox
      //
      InitToolButton(this.toolStripBox, false, ImageList.Images[SetImage("ADXRibbonBox")], "toolStripBox", "ADXRibbonBox");
      //
      // toolStripButtonGroup
      //
      InitToolButton(this.toolStripButtonGroup, false, ImageList.Images[SetImage("ADXRibbonButtonGroup")], "toolStripButtonGroup", "ADXRibbonButtonGroup");
      //
      // toolStripSeparator1
      //
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
      this.toolStripSeparator1.Enabled = false;
      //
      // toolStripButton
      //
      InitToolButton(this.toolStripButton, false, ImageList.Images[SetImage("ADXRibbonButton")], "toolStripButton", "ADXRibbonButton");
      //
      // toolStripSplit
      //
      InitToolButton(this.toolStripSplit, false, ImageList.Images[SetImage("ADXRibbonSplitButton")], "toolStripSplitButton", "ADXRibbonSplitButton");
      //
      // toolStripLabel
      //
      InitToolButton(this.toolStripLabel, false, ImageList.Images[SetImage("ADXRibbonLabel")], "toolStripLabel", "ADXRibbonLabel");
      //
      // toolStripCheck
      //
      InitToolButton(this.toolStripCheck, false, ImageList.Images[SetImage("ADXRibbonCheckBox")], "toolStripCheck", "ADXRibbonCheckBox");
      //
      // toolStripEdit
      //
      InitToolButton(this.toolStripEdit, false, ImageList.Images[SetImage("ADXRibbonEditBox")], "toolStripEdit", "ADXRibbonEditBox");
      //
      // toolStripCombo
      //
      InitToolButton(this.toolStripCombo, false, ImageList.Images[SetImage("ADXRibbonComboBox")], "toolStripCombo", "ADXRibbonComboBox");
      //
      // toolStripDropDown
      //
      InitToolButton(this.toolStripDropDown, false, ImageList.Images[SetImage("ADXRibbonDropDown")], "toolStripDropDown", "ADXRibbonDropDown");
      //
      // toolStripGallery
      //
      InitToolButton(this.toolStripGallery, false, ImageList.Images[SetImage("ADXRibbonGallery")], "toolStripGallery", "ADXRibbonGallery");
      //
      // toolStripMenu
      //
      InitToolButton(this.toolStripMenu, false, ImageList.Images[SetImage("ADXRibbonMenu")], "toolStripMenu", "ADXRibbonMenu");
      //
      // toolStripSeparator2
      //
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
      this.toolStripSeparator2.Enabled = false;
      //
      // toolStripSep
      //
      InitToolButton(this.toolStripSep, false, ImageList.Images[SetImage("ADXRibbonSeparator")], "toolStripSep", "ADXRibbonSeparator");
      //
      // toolStripMenuSep
      //
      InitToolButton(this.toolStripMenuSep, false, ImageList.Images[SetImage("ADXRibbonMenuSeparator")], "toolStripMenuSep", "ADXRibbonMenuSeparator");
      //
      // toolStripLauncher
      //
      InitToolButton(this.toolStripLauncher, false, ImageList.Images[SetImage("ADXRibbonDialogBoxLauncher")], "toolStripLauncher", "ADXRibbonDialogBoxLauncher");
      //
      // toolStripSeparator3
      //
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
      this.toolStripSeparator3.Enabled = false;
      //
      // toolStripDelete
      //
      InitToolButton(this.toolStripDelete, false, ImageList.Images[SetImage("Delete")], "toolStripDelete", "Delete");
      //
      // toolStripSeparator4
      //
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
      this.toolStripSeparator4.Enabled = false;
      //
      // toolStripMoveUp
      //
      InitToolButton(this.toolStripMoveUp, false, ImageList.Images[SetImage("Move Up")], "toolStripMoveUp", "Move Up");
      //
      // toolStripMoveDown
      //
      InitToolButton(this.toolStripMoveDown, false, ImageList.Images[SetImage("Move Down")], "toolStripMoveDown", "Move Down");
      //
      // toolStripSeparator5
      //
      this.toolStripSeparator5.Name = "toolStripSeparator5";
      this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
      this.toolStripSeparator5.Enabled = false;
      //
      // toolStripProperties
      //
      InitToolButton(this.toolStripProperties, false, ImageList.Images[SetImage("Properties")], "toolStripProperties", "Properties");
      //
      // AXPanel
      //
      this.AXPanel = new Panel();
      this.DesignerPanel.Controls.Add(this.AXPanel);
      this.AXPanel.BackColor = System.Drawing.SystemColors.Window;
      this.AXPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.AXPanel.Location = new System.Drawing.Point(5, 5);
      this.AXPanel.Margin = new System.Windows.Forms.Padding(0);
      this.AXPanel.Name = "AXPanel";
      this.AXPanel.Size = new System.Drawing.Size(this.Width, 144);
      
      TreeContextMenu.ResumeLayout(false);
      this.TreePanel.ResumeLayout(false);
      this.DesignerPanel.ResumeLayout(false);
      MainToolStrip.ResumeLayout(false);
      MainToolStrip.PerformLayout();
      
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    protected override void UpdateUI(string typeName, SelectionTypes mode) {

      this.groupToolStripMenuItem.Enabled = false;
      this.boxToolStripMenuItem.Enabled = false;
      this.buttonGroupToolStripMenuItem.Enabled = false;
      this.buttonToolStripMenuItem.Enabled = false;
      this.splitToolStripMenuItem.Enabled = false;
      this.labelToolStripMenuItem.Enabled = false;
      this.checkToolStripMenuItem.Enabled = false;
      this.editToolStripMenuItem.Enabled = false;
      this.comboToolStripMenuItem.Enabled = false;
      this.dropdownToolStripMenuItem.Enabled = false;
      this.galleryToolStripMenuItem.Enabled = false;
      this.menuToolStripMenuItem.Enabled = false;
      this.sepToolStripMenuItem.Enabled = false;
      this.menusepToolStripMenuItem.Enabled = false;
      this.launcherToolStripMenuItem.Enabled = false;
      this.deleteToolStripMenuItem.Enabled = false;
      this.upToolStripMenuItem.Enabled = false;
      this.downToolStripMenuItem.Enabled = false;
      this.propertiesToolStripMenuItem.Enabled = false;

      this.toolStripGroup.Enabled = false;
      this.toolStripBox.Enabled = false;
      this.toolStripButtonGroup.Enabled = false;
      this.toolStripButton.Enabled = false;
      this.toolStripSplit.Enabled = false;
      this.toolStripLabel.Enabled = false;
      this.toolStripCheck.Enabled = false;
      this.toolStripEdit.Enabled = false;
      this.toolStripCombo.Enabled = false;
      this.toolStripDropDown.Enabled = false;
      this.toolStripGallery.Enabled = false;
      this.toolStripMenu.Enabled = false;
      this.toolStripSep.Enabled = false;
      this.toolStripMenuSep.Enabled = false;
      this.toolStripLauncher.Enabled = false;
      this.toolStripDelete.Enabled = false;
      this.toolStripMoveUp.Enabled = false;
      this.toolStripMoveDown.Enabled = false;
      this.toolStripProperties.Enabled = false;

      if (this.Tree.SelectedNode != null) {
        
        ControlInfo controlInfo = (ControlInfo) designerPane.ControlList[GetControlInfoKey(this.Tree.SelectedNode)];
        if (controlInfo != null) {
          if (this.Tree.SelectedNode.PrevNode != null) {
            this.toolStripMoveUp.Enabled = true;
            this.upToolStripMenuItem.Enabled = true;
          } else {
            this.toolStripMoveUp.Enabled = false;
            this.upToolStripMenuItem.Enabled = false;
          }

          if (this.Tree.SelectedNode.NextNode != null) {
            this.toolStripMoveDown.Enabled = true;
            this.downToolStripMenuItem.Enabled = true;
          } else {
            this.toolStripMoveDown.Enabled = false;
            this.downToolStripMenuItem.Enabled = false;
          }

          this.propertiesToolStripMenuItem.Enabled = true;
          this.toolStripProperties.Enabled = true;

          switch (typeName) {
            case "ADXRibbonTab":
              if (controlInfo.ControlsRestricted == 0 ||
                controlInfo.ControlsRestricted > this.Tree.SelectedNode.Nodes.Count) {
                this.groupToolStripMenuItem.Enabled = true;

                this.toolStripGroup.Enabled = true;
              }

              this.deleteToolStripMenuItem.Enabled = true;

              this.toolStripDelete.Enabled = true;
              break;
            case "ADXRibbonOfficeMenu":
            case "ADXRibbonContextMenu":
              if (controlInfo.ControlsRestricted == 0 ||
                controlInfo.ControlsRestricted > this.Tree.SelectedNode.Nodes.Count) {
                  this.buttonToolStripMenuItem.Enabled = true;
                  this.splitToolStripMenuItem.Enabled = true;
                  this.checkToolStripMenuItem.Enabled = true;
                  this.galleryToolStripMenuItem.Enabled = true;
                  this.menuToolStripMenuItem.Enabled = true;
                  this.menusepToolStripMenuItem.Enabled = true;

                  this.toolStripButton.Enabled = true;
                  this.toolStripSplit.Enabled = true;
                  this.toolStripCheck.Enabled = true;
                  this.toolStripGallery.Enabled = true;
                  this.toolStripMenu.Enabled = true;
                  this.toolStripMenuSep.Enabled = true;
              }

              this.deleteToolStripMenuItem.Enabled = true;

              this.toolStripDelete.Enabled = true;
              break;
            case "ADXRibbonQuickAccessToolbar":
              if (controlInfo.ControlsRestricted == 0 ||
                controlInfo.ControlsRestricted > this.Tree.SelectedNode.Nodes.Count) {
                this.buttonToolStripMenuItem.Enabled = true;
                this.sepToolStripMenuItem.Enabled = true;

                this.toolStripButton.Enabled = true;
                this.toolStripSep.Enabled = true;
              }

              this.deleteToolStripMenuItem.Enabled = true;

              this.toolStripDelete.Enabled = true;
              break;
            case "ADXRibbonGroup": {
              if (controlInfo.ControlsRestricted == 0 ||
                controlInfo.ControlsRestricted > this.Tree.SelectedNode.Nodes.Count) {

                  this.boxToolStripMenuItem.Enabled = true;
                  this.buttonGroupToolStripMenuItem.Enabled = true;
                  this.buttonToolStripMenuItem.Enabled = true;
                  this.splitToolStripMenuItem.Enabled = true;
                  this.labelToolStripMenuItem.Enabled = true;
                  this.checkToolStripMenuItem.Enabled = true;
                  this.editToolStripMenuItem.Enabled = true;
                  this.comboToolStripMenuItem.Enabled = true;
                  this.dropdownToolStripMenuItem.Enabled = true;
                  this.galleryToolStripMenuItem.Enabled = true;
                  this.menuToolStripMenuItem.Enabled = true;
                  this.sepToolStripMenuItem.Enabled = true;

                  this.toolStripBox.Enabled = true;
                  this.toolStripButtonGroup.Enabled = true;
                  this.toolStripButton.Enabled = true;
                  this.toolStripSplit.Enabled = true;
                  this.toolStripLabel.Enabled = true;
                  this.toolStripCheck.Enabled = true;
                  this.toolStripEdit.Enabled = true;
                  this.toolStripCombo.Enabled = true;
                  this.toolStripDropDown.Enabled = true;
                  this.toolStripGallery.Enabled = true;
                  this.toolStripMenu.Enabled = true;
                  this.toolStripSep.Enabled = true;

                  bool found = false;
                  for (int i = 0; i < controlInfo.Controls.Count; i++) {
                    if (((ControlInfo)(designerPane.ControlList[(int)controlInfo.Controls[i]])).TypeName.Equals("ADXRibbonDialogBoxLauncher")) {
                      found = true;
                      break;
                    }
                  }
                  if (!found) {
                    this.launcherToolStripMenuItem.Enabled = true;

                    this.toolStripLauncher.Enabled = true;
                  }
              }

              this.deleteToolStripMenuItem.Enabled = true;

              this.toolStripDelete.Enabled = true;
            } break;
            case "ADXRibbonMenu": {
              if (controlInfo.ControlsRestricted == 0 ||
                controlInfo.ControlsRestricted > this.Tree.SelectedNode.Nodes.Count) {

                  this.buttonToolStripMenuItem.Enabled = true;
                  this.splitToolStripMenuItem.Enabled = true;
                  this.checkToolStripMenuItem.Enabled = true;
                  this.galleryToolStripMenuItem.Enabled = true;
                  this.menuToolStripMenuItem.Enabled = true;
                  this.menusepToolStripMenuItem.Enabled = true;

                  this.toolStripButton.Enabled = true;
                  this.toolStripSplit.Enabled = true;
                  this.toolStripCheck.Enabled = true;
                  this.toolStripGallery.Enabled = true;
                  this.toolStripMenu.Enabled = true;
                  this.toolStripMenuSep.Enabled = true;
              }
              if (!((ControlInfo)(designerPane.ControlList[controlInfo.ParentId])).TypeName.Equals("ADXRibbonSplitButton")) {
                this.deleteToolStripMenuItem.Enabled = true;

                this.toolStripDelete.Enabled = true;
              }
            } break;
            case "ADXRibbonButtonGroup": {
              if (controlInfo.ControlsRestricted == 0 ||
                controlInfo.ControlsRestricted > this.Tree.SelectedNode.Nodes.Count) {
                  this.buttonToolStripMenuItem.Enabled = true;
                  this.splitToolStripMenuItem.Enabled = true;
                  this.galleryToolStripMenuItem.Enabled = true;
                  this.menuToolStripMenuItem.Enabled = true;
                  this.sepToolStripMenuItem.Enabled = true;

                  this.toolStripButton.Enabled = true;
                  this.toolStripSplit.Enabled = true;
                  this.toolStripGallery.Enabled = true;
                  this.toolStripMenu.Enabled = true;
                  this.toolStripSep.Enabled = true;
              }

              this.deleteToolStripMenuItem.Enabled = true;

              this.toolStripDelete.Enabled = true;
            } break;
            case "ADXRibbonBox":{
              if (controlInfo.ControlsRestricted == 0 ||
                controlInfo.ControlsRestricted > this.Tree.SelectedNode.Nodes.Count) {
                this.boxToolStripMenuItem.Enabled = true;
                this.buttonGroupToolStripMenuItem.Enabled = true;
                this.buttonToolStripMenuItem.Enabled = true;
                this.splitToolStripMenuItem.Enabled = true;
                this.labelToolStripMenuItem.Enabled = true;
                this.checkToolStripMenuItem.Enabled = true;
                this.editToolStripMenuItem.Enabled = true;
                this.comboToolStripMenuItem.Enabled = true;
                this.dropdownToolStripMenuItem.Enabled = true;
                this.galleryToolStripMenuItem.Enabled = true;
                this.menuToolStripMenuItem.Enabled = true;

                this.toolStripBox.Enabled = true;
                this.toolStripButtonGroup.Enabled = true;
                this.toolStripButton.Enabled = true;
                this.toolStripSplit.Enabled = true;
                this.toolStripLabel.Enabled = true;
                this.toolStripCheck.Enabled = true;
                this.toolStripEdit.Enabled = true;
                this.toolStripCombo.Enabled = true;
                this.toolStripDropDown.Enabled = true;
                this.toolStripGallery.Enabled = true;
                this.toolStripMenu.Enabled = true;
              }

              this.deleteToolStripMenuItem.Enabled = true;

              this.toolStripDelete.Enabled = true;
            } break;
            case "ADXRibbonGallery":
            case "ADXRibbonDropDown": {
              if (controlInfo.ControlsRestricted == 0 ||
                controlInfo.ControlsRestricted > this.Tree.SelectedNode.Nodes.Count) {
                this.buttonToolStripMenuItem.Enabled = true;

                this.toolStripButton.Enabled = true;
              }

              this.deleteToolStripMenuItem.Enabled = true;

              this.toolStripDelete.Enabled = true;
            } break;
            case "ADXRibbonSplitButton": {
              
              this.deleteToolStripMenuItem.Enabled = true;

              this.toolStripDelete.Enabled = true;
            } break;
            default:
              this.deleteToolStripMenuItem.Enabled = true;

              this.toolStripDelete.Enabled = true;
              break;
          }
        }
      }

    }

    protected override int SetImage(string typeName) {
      if (typeName.Equals("ADXRibbonGroup")) {
        return 14;
      }
      else if (typeName.Equals("ADXRibbonBox")) {
        return 15;
      }
      else if (typeName.Equals("ADXRibbonButtonGroup")) {
        return 16;
      }
      else if (typeName.Equals("ADXRibbonButton")) {
        return 17;
      }
      else if (typeName.Equals("ADXRibbonSplitButton")) {
        return 18;
      }
      else if (typeName.Equals("ADXRibbonLabel")) {
        return 19;
      }
      else if (typeName.Equals("ADXRibbonCheckBox")) {
        return 20;
      }
      else if (typeName.Equals("ADXRibbonEditBox")) {
        return 21;
      }
      else if (typeName.Equals("ADXRibbonComboBox")) {
        return 22;
      }
      else if (typeName.Equals("ADXRibbonDropDown")) {
        return 23;
      }
      else if (typeName.Equals("ADXRibbonGallery")) {
        return 24;
      }
      else if (typeName.Equals("ADXRibbonMenu")) {
        return 25;
      }
      else if (typeName.Equals("ADXRibbonSeparator")) {
        return 26;
      }
      else if (typeName.Equals("ADXRibbonMenuSeparator")) {
        return 27;
      }
      else if (typeName.Equals("ADXRibbonDialogBoxLauncher")) {
        return 28;
      }
      else if (typeName.Equals("ADXRibbonTab")) {
        return 29;
      }
      else if (typeName.Equals("ADXRibbonOfficeMenu")) {
        return 30;
      }
      else if (typeName.Equals("ADXRibbonQuickAccessToolbar")) {
        return 31;
      }
      else if (typeName.Equals("ADXRibbonContextMenu")) {
        return 32;
      }
      else if (typeName.Equals("Move Up")) {
        return 8;
      }
      else if (typeName.Equals("Move Down")) {
        return 9;
      }
      else if (typeName.Equals("Properties")) {
        return 11;
      }
      else if (typeName.Equals("Delete")) {
        return 7;
      }
      return -1;
    }
    
    protected override void DragOverCondition(TreeNode dropNode, DragEventArgs e) {
      int srcKey = GetControlInfoKey(this.srcNode);
      string srcControlTypeName = this.GetControlTypeName(srcKey);
      if (!srcControlTypeName.Equals("ADXRibbonTab")) {
      int srcParentKey = GetControlInfoKey(this.srcNode.Parent);
      string srcParentControlTypeName = this.GetControlTypeName(srcParentKey);
        if (srcParentControlTypeName.Equals("ADXRibbonSplitButton")) {
          return;
        }
        int dstKey = GetControlInfoKey(dropNode);
        string dstControlTypeName = this.GetControlTypeName(dstKey);
        int dstParentKey = GetControlInfoKey(dropNode.Parent);
        string dstParentControlTypeName = this.GetControlTypeName(dstParentKey);
        if (dstControlTypeName.Equals("ADXRibbonTab")
          || dstControlTypeName.Equals("ADXRibbonGroup")
          || dstControlTypeName.Equals("ADXRibbonBox")
          || dstControlTypeName.Equals("ADXRibbonButtonGroup")
          || dstControlTypeName.Equals("ADXRibbonSplitButton")
          || dstControlTypeName.Equals("ADXRibbonGallery")
          || dstControlTypeName.Equals("ADXRibbonMenu")) {
            if (this.IsControlAllowed(dstKey, srcControlTypeName)) {
              if (dstKey == dstParentKey) {
                e.Effect = DragDropEffects.Move;
              } else {
                if (!this.IsExceededControlsCount(dstKey)) {
                  if (dstControlTypeName.Equals("ADXRibbonGroup")
                    && srcControlTypeName.Equals("ADXRibbonDialogBoxLauncher")) {
                    ControlInfo brothers = designerPane.ControlList[dstKey] as ControlInfo;
                    if (brothers != null) {
                      for (int i= 0; i < brothers.Controls.Count; i++) {
                        string type = (designerPane.ControlList[(int)brothers.Controls[i]] as ControlInfo).TypeName;
                        if (type.Equals("ADXRibbonDialogBoxLauncher")) {
                          return;
                        }
                      }
                    }                    
                  }
                  e.Effect = DragDropEffects.Move;
                }
              }
            } else {
              if (dstParentKey == srcParentKey) {
                e.Effect = DragDropEffects.Move;
              }
            }
        } else if (!string.IsNullOrEmpty(dstParentControlTypeName) && this.IsControlAllowed(dstParentKey, srcControlTypeName)) {
          if (dstParentKey == srcParentKey) {
            e.Effect = DragDropEffects.Move;
          } else {
            if (!this.IsExceededControlsCount(dstParentKey)) {
              if (dstParentControlTypeName.Equals("ADXRibbonGroup")
                && srcControlTypeName.Equals("ADXRibbonDialogBoxLauncher")) {
                ControlInfo parentBrothers = designerPane.ControlList[dstParentKey] as ControlInfo;
                if (parentBrothers != null) {
                  for (int i = 0; i < parentBrothers.Controls.Count; i++) {
                    string type = (designerPane.ControlList[(int)parentBrothers.Controls[i]] as ControlInfo).TypeName;
                    if (type.Equals("ADXRibbonDialogBoxLauncher")) {
                      return;
                    }
                  }
                }
              }
              e.Effect = DragDropEffects.Move;
            }
          }
        }
      }
    }

    protected override void DragDropCondition(TreeNode dropNode, DragEventArgs e) {
      int srcKey = GetControlInfoKey(this.srcNode);
      string srcControlTypeName = this.GetControlTypeName(srcKey);
      int dstKey = GetControlInfoKey(dropNode);
      string dstControlTypeName = this.GetControlTypeName((object)dropNode);
      if (dstControlTypeName.Equals("ADXRibbonTab")
        || dstControlTypeName.Equals("ADXRibbonGroup")
        || dstControlTypeName.Equals("ADXRibbonBox")
        || dstControlTypeName.Equals("ADXRibbonButtonGroup")
        || dstControlTypeName.Equals("ADXRibbonGallery")
        || dstControlTypeName.Equals("ADXRibbonMenu")) {
          if (this.IsControlAllowed(dstKey, srcControlTypeName)) {
            destNode = dropNode;
            destIndex = dropNode.Nodes.Count;
          } else {
            destNode = dropNode.Parent;
            destIndex = dropNode.Index;
          }
      } else {
          destNode = dropNode.Parent;
          destIndex = dropNode.Index;
      }
      ProcessToolClick("DragDrop");
    }

    internal override void DoBarResize(int width, int height) {
      this.AXPanel.Size = new Size(width, height);
    }            

    internal override void DoControlSelect(string controlID, string collectionName, int index, SelectionTypes mode) {
      int theControl = 0;
      try {
        theControl = Convert.ToInt32(controlID);
      }
      catch { }
      if (theControl > 0)
        SelectiontChanged(theControl, collectionName, index, mode);
    }

    #endregion

  }
}
