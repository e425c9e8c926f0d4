/*
 * Runs the settings panel for the polar effect, where a color picker and a flag list drive a live
 * preview and a button commits the effect to the main image. SetControls, or the six-argument
 * constructor, must run first: it binds the before and after viewers and clones the source image.
 * After that, each color or type change rebuilds the preview through UpdatePaintValues, which
 * clones originalimage, passes the clone to DoEffect and puts the result in the after viewer. The
 * two static images are shared by every instance of the control. Each handler catches its own
 * exceptions, writes them to AppState.Logger and records the current panel settings through
 * PowerStudioLog.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using Leadtools;
using Leadtools.WinForms;
using Leadtools.Codecs;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Effects;
using Leadtools.ImageProcessing.Color;
using Leadtools.ImageProcessing.SpecialEffects;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.AdvancedDrawing;
using Aurigma.GraphicsMill.WinControls;
 

using Microsoft.Win32;
using System.Drawing.Imaging;

using Support;
using TelraTor.Class;

using LogicNP.CryptoLogger;
 
using System.Management;
namespace TelraTor
{
    public sealed class Polarcommand : UserControl
    {
/// <summary>
/// Source image that every preview starts from. cmdPreview_Click replaces it with the committed
/// result, so later previews build on effects already applied.
/// </summary>
public static RasterImage originalimage;
/// <summary>
/// Image last installed as the preview. UpdatePaintValues disposes it before installing a new one,
/// so other code should not keep a reference to it.
/// </summary>
public static RasterImage afterimage;

#region Private Variables
RasterImageViewer beforeImageViewer;
RasterImageViewer afterImageViewer;

Aurigma.GraphicsMill.WinControls.BitmapViewer bitmapviewerImageOriginal;
Aurigma.GraphicsMill.WinControls.BitmapViewer bitmapviewerThumbViewer;
public bool bActiveEffect = false;
string effectname = "";
System.Drawing.ColorConverter cc = new System.Drawing.ColorConverter();
System.Drawing.Color m_Color1 = new System.Drawing.Color();
/// <summary>
/// Flag handed to PolarCommand, taken from the combo box selection.
/// </summary>
PolarCommandFlags type = new PolarCommandFlags();
public bool bEffectsApply = false;
BackgroundImageManager objEffectsCommon = null;
clsGeneral objResizeImage = null;
#endregion

#region Designer Variables
private System.ComponentModel.IContainer components = null;
private DevComponents.DotNetBar.ButtonX btnApply;
private DevComponents.DotNetBar.Controls.ComboBoxEx cmbBlindType;
private System.Windows.Forms.Label lblTitle;
private System.Windows.Forms.Label lblColor;
private System.Windows.Forms.Label lblType;
private DevComponents.DotNetBar.ColorPickerButton clbVpicker;
#endregion

    public Polarcommand()
    {
		
		InitializeComponent();
        try
        {
					
            // Centers the apply button horizontally. With the designer width of 193 and a button
            // width of 130, X becomes (193 - 130) / 2 = 31 by integer division.
            btnApply.Location=new System.Drawing.Point((Width - btnApply.Width) / 2, btnApply.Location.Y);
        }
        catch (Exception ex)
        {
            AppState.Logger.LogError(ex.ToString());
            //New Session added to record logs.
            Session session = AppState.Logger;
            PowerStudioLog(session, StringResourceTable.ReadInternedString(975));


        }
    }
    #region "Defult Constructor"
    /// <summary>
    /// Binds the viewers and clones the input like SetControls, but does not fill the type list or
    /// set the bitmap viewers, so the apply path still needs SetControls.
    /// </summary>
    public Polarcommand(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, RasterImageViewer imgSingleView, Panel panl1, Panel panl2)
    {
        try
        {
            InitializeComponent();

            //The clone  command
            CloneCommand cloneCmdInput = new CloneCommand();
            //// Clone the input image. This will be used in the filter.
            RasterImageChangedFlags chng = cloneCmdInput.Run(newImage);
            // Keeps the caller's image by reference as the preview source, while the clone becomes
            // the first after image.
            originalimage = newImage;
            afterimage = cloneCmdInput.DestinationImage;
            beforeImageViewer = new RasterImageViewer();
            beforeImageViewer = beforeViewer;
            afterImageViewer = new RasterImageViewer();
            afterImageViewer = afterViewer;
            beforeImageViewer.BringToFront();
            afterImageViewer.BringToFront();
            bActiveEffect = true;


        }
        catch (Exception ex)
        {
            AppState.Logger.LogError(ex.ToString());
            //New Session added to record logs.
            Session session = AppState.Logger;
            PowerStudioLog(session, StringResourceTable.ReadInternedString(975));
        }

    }
    #endregion
    #region UpdatePaintValues
    /// <summary>
    /// Rebuilds the preview from the untouched source on each call, so successive color or type
    /// changes do not stack on each other.
    /// </summary>
    protected void UpdatePaintValues()
    {
        try
        {
            RasterImage effectedImage;
            CloneCommand cloneCmdInput = new CloneCommand();
            // Works on a clone because PolarCommand.Run alters the image it is given in place, and
            // originalimage must stay unchanged.
            cloneCmdInput.Run(originalimage);
            effectedImage = cloneCmdInput.DestinationImage;
            if (objResizeImage == null)
            { objResizeImage = new clsGeneral(); }
            // Passes the clone and the before viewer's image to ResizeImage before the effect
            // runs, so the effect works on whatever ResizeImage leaves in the clone.
            objResizeImage.ResizeImage(effectedImage, beforeImageViewer.Image);
            if (DoEffect(ref effectedImage))
            {
                if (afterimage != null)
                {
                    // Releases the previous preview before replacing it, so each rebuild does not
                    // leave an image undisposed.
                    afterimage.Dispose();
                    afterimage = null;
                }
                afterimage = effectedImage;
                if (afterimage != null)
                {
                    afterImageViewer.Image = afterimage;
                }
                afterImageViewer.Invalidate();
            }
        }
        catch (Exception ex)
        {
            AppState.Logger.LogError(ex.ToString());
            //New Session added to record logs.
            Session session = AppState.Logger;
            PowerStudioLog(session, StringResourceTable.ReadInternedString(975));

        }
    }
    #endregion
    #region "DoEffect-Do Effect"
    /// <summary>
    /// Applies the polar effect in place to the given image, using the current color (m_Color1) and
    /// flag (type).
    /// </summary>
    protected bool DoEffect(ref RasterImage effectedImage)
    {
        try
        {
            PolarCommand polarCommand = new PolarCommand(new RasterColor(m_Color1), type);
            RasterImageChangedFlags chng = polarCommand.Run(effectedImage);

        }
        catch (Exception ex)
        {
            AppState.Logger.LogError(ex.ToString());
            //New Session added to record logs.
            Session session = AppState.Logger;
            PowerStudioLog(session, StringResourceTable.ReadInternedString(975));

        }
        return true;

    }
    #endregion


    #region cmbBlindType_SelectedIndexChanged
    private void cmbBlindType_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // Index 0 is None in the list built by SetControls. Choosing it, or the reset to 0
            // after an apply, leaves the preview as it is.
            if (cmbBlindType.SelectedIndex > 0)
            {

                // The items are the PolarCommandFlags values themselves, so the selected item
                // casts straight to the flag.
                type = (PolarCommandFlags)cmbBlindType.SelectedItem;
                UpdatePaintValues();
            }

        }
        catch (Exception ex)
        {
            AppState.Logger.LogError(ex.ToString());
            //New Session added to record logs.
            Session session = AppState.Logger;
            PowerStudioLog(session, StringResourceTable.ReadInternedString(975));
        }

    }
    #endregion

    #region PowerStudioLog
    /// <summary>
    /// Writes the panel title, selected color and selected type, then the given message, inside a
    /// scope named after the title, followed by a separator. Its own failures, such as a null
    /// SelectedItem, are logged to AppState.Logger instead of thrown, so calling it from the other
    /// catch blocks cannot throw again.
    /// </summary>
    private void PowerStudioLog(Session session, string message)
    {
        try
        {
            using (session.EnterMethod(lblTitle.Text))
            {
                session.LogString(lblTitle.Text + StringResourceTable.ReadInternedString(1197) + lblColor.Text, clbVpicker.SelectedColor.ToString());
                session.LogString(lblTitle.Text + StringResourceTable.ReadInternedString(1197) + lblType.Text, cmbBlindType.SelectedItem.ToString());
                session.LogMessage(lblTitle.Text + message);
            }
            session.LogSeparator();
        }
        catch (Exception ex)
        {
            AppState.Logger.LogError(ex.ToString());
        }
    }
    #endregion

    #region cmdPreview_Click
    /// <summary>
    /// Runs on the apply button click and commits the effect. The polar command runs in place on
    /// the before viewer's image, that image becomes the new originalimage, and the controls reset
    /// for the next effect.
    /// </summary>
    private void cmdPreview_Click(object sender, EventArgs e)
    {
        try
        {
            PolarCommand polarCommand = new PolarCommand(new RasterColor(m_Color1), type);
            polarCommand.Run(beforeImageViewer.Image);
            PowerStudioLog(AppState.Logger2, "Polar Command" + "- Applied."); //under polar cmd the effect is applied
            // Drops any floater and selection region, so no earlier selection carries over to the
            // committed image.
            beforeImageViewer.FloaterImage = null;
            beforeImageViewer.Image.MakeRegionEmpty();
            afterImageViewer.Image.MakeRegionEmpty();
            originalimage = beforeImageViewer.Image;
            bEffectsApply = true;
            clbVpicker.SelectedColor = System.Drawing.Color.Black;
            cmbBlindType.SelectedIndex = 0;
            // The after viewer starts from a separate copy of the committed image, resized the
            // same way as the previews.
            afterImageViewer.Image = beforeImageViewer.Image.Clone();
            if (objResizeImage == null)
            { objResizeImage = new clsGeneral(); }
            objResizeImage.ResizeImage(afterImageViewer.Image, beforeImageViewer.Image);
            if (objEffectsCommon == null)
            {
                objEffectsCommon = new BackgroundImageManager();
            }
            string imagetoupdate = objEffectsCommon.EnsureWorkingFolder();
            // Saves both viewers, then reloads the original bitmap viewer from
            // PowerStudio.sBackImageFile. The bitmap viewers are only assigned in SetControls, so
            // this step needs that call first.
            objEffectsCommon.SaveViewerBackground(beforeImageViewer, afterImageViewer);

            bitmapviewerImageOriginal.Bitmap.Load(PowerStudio.sBackImageFile);


            bitmapviewerThumbViewer.Bitmap = bitmapviewerImageOriginal.Bitmap;
            // Clears the global processing flag once the commit has finished.
            AppState.IsProcessing = false;
            bool state = beforeImageViewer.Focus();


        }
        catch (Exception ex)
        {
            AppState.Logger.LogError(ex.ToString());
            //New Session added to record logs.
            Session session = AppState.Logger;
            PowerStudioLog(session, StringResourceTable.ReadInternedString(975));


        }
    }
    #endregion
    #region "User define Constructor memberfunctio"
    /// <summary>
    /// Binds the viewers, clones the input image and fills the type list; it must be called before
    /// the panel is used.
    /// </summary>
    public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
    {
        try
        {
            //The clone  command
            CloneCommand cloneCmdInput = new CloneCommand();
            //// Clone the input image. This will be used in the filter.
            RasterImageChangedFlags chng = cloneCmdInput.Run(newImage);
            originalimage = newImage;
            afterimage = cloneCmdInput.DestinationImage;
            beforeImageViewer = new RasterImageViewer();
            beforeImageViewer = beforeViewer;
            afterImageViewer = new RasterImageViewer();
            afterImageViewer = afterViewer;
            bActiveEffect = true;
            beforeImageViewer.BringToFront();
            afterImageViewer.BringToFront();
            bitmapviewerImageOriginal = bmpOriginal;
            bitmapviewerThumbViewer = bmpThumb;
            // Clears and refills the list on every call, so repeated calls do not duplicate
            // entries.
            cmbBlindType.Items.Clear();

            clbVpicker.SelectedColor = System.Drawing.Color.Black;
            if (cmbBlindType.Items.Count == 0)
            {
                cmbBlindType.Items.Add(PolarCommandFlags.None);
                cmbBlindType.Items.Add(PolarCommandFlags.Clockwise);
                cmbBlindType.Items.Add(PolarCommandFlags.AntiClockwise);
                cmbBlindType.Items.Add(PolarCommandFlags.Mirror);
            }
            // Selecting Clockwise raises SelectedIndexChanged, which builds the first preview
            // through UpdatePaintValues.
            cmbBlindType.SelectedIndex = 1;

        }
        catch (Exception ex)
        {
            AppState.Logger.LogError(ex.ToString());
            //New Session added to record logs.
            Session session = AppState.Logger;
            PowerStudioLog(session, StringResourceTable.ReadInternedString(975));


        }
    }
    #endregion

    #region AddColorDialog_Color1Changed
    /// <summary>
    /// Stores the picked color for the next PolarCommand and rebuilds the preview with it.
    /// </summary>
    private void AddColorDialog_Color1Changed(object sender, EventArgs e)
    {
        try
        {
            m_Color1 = clbVpicker.SelectedColor;            
            UpdatePaintValues();
        }
        catch (Exception ex)
        {
            AppState.Logger.LogError(ex.ToString());
            //New Session added to record logs.
            Session session = AppState.Logger;
            PowerStudioLog(session, StringResourceTable.ReadInternedString(975));

        }
    }
    #endregion

    #region Designer
    /// <summary>
    /// Releases the designer-created components along with the control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout and connects the events: the apply button to cmdPreview_Click, the type
    /// list to cmbBlindType_SelectedIndexChanged and the color picker to
    /// AddColorDialog_Color1Changed.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Polarcommand));
        this.btnApply = new DevComponents.DotNetBar.ButtonX();
        this.cmbBlindType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
        this.lblTitle = new System.Windows.Forms.Label();
        this.lblColor = new System.Windows.Forms.Label();
        this.lblType = new System.Windows.Forms.Label();
        this.clbVpicker = new DevComponents.DotNetBar.ColorPickerButton();
        this.SuspendLayout();
        // 
        // btnApply
        // 
        this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        this.btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        this.btnApply.Location = new System.Drawing.Point(58, 89);
        this.btnApply.Name = StringResourceTable.ReadInternedString(25870);
        this.btnApply.Size = new System.Drawing.Size(130, 23);
        this.btnApply.TabIndex = 3;
        this.btnApply.Text = StringResourceTable.ReadInternedString(25901);
        this.btnApply.Click += new System.EventHandler(this.cmdPreview_Click);
        // 
        // cmbBlindType
        // 
        this.cmbBlindType.DisplayMember = StringResourceTable.ReadInternedString(69);
        this.cmbBlindType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cmbBlindType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbBlindType.FormattingEnabled = true;
        this.cmbBlindType.ItemHeight = 14;
        this.cmbBlindType.Location = new System.Drawing.Point(58, 54);
        this.cmbBlindType.Name = StringResourceTable.ReadInternedString(18420);
        this.cmbBlindType.Size = new System.Drawing.Size(130, 20);
        this.cmbBlindType.TabIndex = 2;
        this.cmbBlindType.SelectedIndexChanged += new System.EventHandler(this.cmbBlindType_SelectedIndexChanged);
        // 
        // lblTitle
        // 
        this.lblTitle.AutoSize = true;
        this.lblTitle.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblTitle.Location = new System.Drawing.Point(5, 5);
        this.lblTitle.Name = StringResourceTable.ReadInternedString(602);
        this.lblTitle.Size = new System.Drawing.Size(45, 16);
        this.lblTitle.TabIndex = 4;
        this.lblTitle.Text = StringResourceTable.ReadInternedString(25938);
        // 
        // lblColor
        // 
        this.lblColor.AutoSize = true;
        this.lblColor.Location = new System.Drawing.Point(6, 33);
        this.lblColor.Name = StringResourceTable.ReadInternedString(18530);
        this.lblColor.Size = new System.Drawing.Size(46, 13);
        this.lblColor.TabIndex = 5;
        this.lblColor.Text = StringResourceTable.ReadInternedString(18555);
        // 
        // lblType
        // 
        this.lblType.AutoSize = true;
        this.lblType.Location = new System.Drawing.Point(6, 57);
        this.lblType.Name = StringResourceTable.ReadInternedString(25949);
        this.lblType.Size = new System.Drawing.Size(36, 13);
        this.lblType.TabIndex = 6;
        this.lblType.Text = StringResourceTable.ReadInternedString(25966);
        // 
        // clbVpicker
        // 
        this.clbVpicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        this.clbVpicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        this.clbVpicker.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(18576))));
        this.clbVpicker.Location = new System.Drawing.Point(58, 25);
        this.clbVpicker.Name = StringResourceTable.ReadInternedString(18619);
        this.clbVpicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
        this.clbVpicker.Size = new System.Drawing.Size(37, 23);
        this.clbVpicker.TabIndex = 7;
        this.clbVpicker.SelectedColorChanged += new System.EventHandler(this.AddColorDialog_Color1Changed);
        // 
        // Polarcommand
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoScroll = true;
        this.BackColor = System.Drawing.Color.White;
        this.Controls.Add(this.clbVpicker);
        this.Controls.Add(this.lblType);
        this.Controls.Add(this.lblColor);
        this.Controls.Add(this.lblTitle);
        this.Controls.Add(this.btnApply);
        this.Controls.Add(this.cmbBlindType);
        this.Name = StringResourceTable.ReadInternedString(25977);
        this.Size = new System.Drawing.Size(193, 117);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion

}
}
