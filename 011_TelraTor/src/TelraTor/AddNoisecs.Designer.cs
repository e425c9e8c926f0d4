using Aurigma.GraphicsMill.WinControls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Leadtools;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Core;
using Leadtools.ImageProcessing.SpecialEffects;
using Leadtools.WinForms;
using LogicNP.CryptoLogger;
using System;
using System.Drawing;
using System.Windows.Forms;
using Support;
using TelraTor.Class;

namespace TelraTor;

public sealed class AddNoisecs : UserControl
{
	private System.ComponentModel.IContainer components;

	private Slider sliExposure;

	private ComboBoxEx cboColor;

	private ButtonX btnApply;

	private Label lblTitle;

	private Label lblExposure;

	private Label lblArtist;

	public static RasterImage originalimage;

	public static RasterImage afterimage;

	public int newValue;

	public int iSliderVal;

	private RasterImageViewer rasViewerOriginalcs;

	private RasterImageViewer rasViewerNewcs;

	private BitmapViewer bmpOriginalExpo;

	private BitmapViewer bmpThumbcs;

	public bool bEffectsApply;

	private RasterColorChannel rasColorChannel;

	private CylinderCommandType cylinderCommandType;

	private Leadtools.ImageProcessing.Effects.EmbossCommandDirection embossCommandDirection;

	private Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType edgeDetectorCommandType;

	private int intDecimalWidth;

	private BackgroundImageManager fLoggerInfo;

	private clsGeneral objGeneral;

	private TypeConst type_;

	public AddNoisecs()
	{
		InitializeComponent();
		try
		{
			btnApply.Location = new Point((base.Width - btnApply.Width) / 2, btnApply.Location.Y);
		}
		catch (Exception ex)
		{
			AppState.Logger.LogError(ex.ToString());
			updateLogfile(AppState.Logger, PowerStudio.sSaveAction);
		}
	}

	public AddNoisecs(TypeConst type, RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, RasterImageViewer imgSingleView)
	{
		InitializeComponent();
		try
		{
			type_ = type;
			CloneCommand cloneCommand = new CloneCommand();
			cloneCommand.Run(newImage);
			originalimage = newImage;
			afterimage = cloneCommand.DestinationImage;
			rasViewerOriginalcs = new RasterImageViewer();
			rasViewerOriginalcs = beforeViewer;
			rasViewerNewcs = new RasterImageViewer();
			rasViewerNewcs = afterViewer;
			rasViewerOriginalcs.BringToFront();
			rasViewerNewcs.BringToFront();
		}
		catch (Exception ex)
		{
			AppState.Logger.LogError(ex.ToString());
			updateLogfile(AppState.Logger, PowerStudio.sSaveAction);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		sliExposure = new DevComponents.DotNetBar.Controls.Slider();
		cboColor = new DevComponents.DotNetBar.Controls.ComboBoxEx();
		btnApply = new DevComponents.DotNetBar.ButtonX();
		lblTitle = new System.Windows.Forms.Label();
		lblExposure = new System.Windows.Forms.Label();
		lblArtist = new System.Windows.Forms.Label();
		this.SuspendLayout();
		// 
		// cboColor
		// 
		cboColor.DisplayMember = "Text";
		cboColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		cboColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		cboColor.FormattingEnabled = true;
		cboColor.ItemHeight = 14;
		cboColor.Location = new System.Drawing.Point(65, 57);
		cboColor.Name = "cboCol" + "or";
		cboColor.Size = new System.Drawing.Size(120, 20);
		cboColor.TabIndex = 3;
		cboColor.SelectedIndexChanged += new EventHandler(cboColour_SelectedIndexChanged);
		// 
		// sliExposure
		// 
		sliExposure.FocusCuesEnabled = false;
		sliExposure.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
		sliExposure.LabelWidth = 25;
		sliExposure.Location = new System.Drawing.Point(65, 25);
		sliExposure.Maximum = 300;
		sliExposure.Name = "sliExposure";
		sliExposure.Size = new System.Drawing.Size(140, 30);
		sliExposure.TabIndex = 1;
		sliExposure.Text = "100";
		sliExposure.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
		sliExposure.Value = 0;
		sliExposure.ValueChanged += new EventHandler(sliSaturation_ValueChanged);
		// 
		// btnApply
		// 
		btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
		btnApply.Location = new System.Drawing.Point(63, 92);
		btnApply.Name = "btnAppl" + "y";
		btnApply.Size = new System.Drawing.Size(134, 23);
		btnApply.TabIndex = 4;
		btnApply.Text = "&Save / Apply";
		btnApply.Click += new EventHandler(btnApply_Click);
		// 
		// lblTitle
		// 
		lblTitle.AutoSize = true;
		lblTitle.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		lblTitle.Location = new System.Drawing.Point(5, 5);
		lblTitle.Name = "lblTitle";
		lblTitle.Size = new System.Drawing.Size(108, 16);
		lblTitle.TabIndex = 5;
		lblTitle.Text = "Artistic";
		// 
		// lblExposure
		// 
		lblExposure.AutoSize = true;
		lblExposure.Location = new System.Drawing.Point(6, 33);
		lblExposure.Name = "lblExpo" + "sure";
		lblExposure.Size = new System.Drawing.Size(54, 13);
		lblExposure.TabIndex = 6;
		lblExposure.Text = "Exposure";
		// 
		// lblArtist
		// 
		lblArtist.AutoSize = true;
		lblArtist.Location = new System.Drawing.Point(6, 57);
		lblArtist.Name = "lblArtis" + "t";
		lblArtist.Size = new System.Drawing.Size(29, 13);
		lblArtist.TabIndex = 7;
		lblArtist.Text = "Artistic";
		// 
		// AddNoisecs
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.AutoScroll = true;
		this.BackColor = System.Drawing.Color.White;
		this.Controls.Add(lblArtist);
		this.Controls.Add(lblExposure);
		this.Controls.Add(lblTitle);
		this.Controls.Add(btnApply);
		this.Controls.Add(cboColor);
		this.Controls.Add(sliExposure);
		this.Name = "AddNoiseEffect";
		this.Size = new System.Drawing.Size(211, 125);
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	protected void UpdatePaintValues()
	{
		try
		{
			CloneCommand cloneCommand = new CloneCommand();
			cloneCommand.Run(originalimage);
			RasterImage rasterImage = cloneCommand.DestinationImage;
			if (objGeneral == null)
			{
				objGeneral = new clsGeneral();
			}
			objGeneral.ResizeImage(rasterImage, rasViewerOriginalcs.Image);
			if (DoEffect(ref rasterImage, type_))
			{
				if (afterimage != null)
				{
					afterimage.Dispose();
					afterimage = null;
				}
				afterimage = rasterImage;
				if (afterimage != null)
				{
					rasViewerNewcs.Image = afterimage;
				}
				rasViewerNewcs.Invalidate();
			}
		}
		catch (Exception ex)
		{
			AppState.Logger.LogError(ex.ToString());
			updateLogfile(AppState.Logger, PowerStudio.sSaveAction);
		}
	}

	protected bool DoEffect(ref RasterImage effectedImage, TypeConst type)
	{
		try
		{
			if (type_ == TypeConst.Cylinder)
			{
				CylinderCommand cylinderCommand = new CylinderCommand(newValue, cylinderCommandType);
				cylinderCommand.Run(effectedImage);
			}
			else if (type_ == TypeConst.EdgeDetector && edgeDetectorCommandType != 0)
			{
				Leadtools.ImageProcessing.Effects.EdgeDetectorCommand edgeDetectorCommand = new Leadtools.ImageProcessing.Effects.EdgeDetectorCommand();
				edgeDetectorCommand.Threshold = newValue;
				edgeDetectorCommand.Filter = edgeDetectorCommandType;
				edgeDetectorCommand.Run(effectedImage);
			}
		}
		catch (Exception ex)
		{
			AppState.Logger.LogError(ex.ToString());
			updateLogfile(AppState.Logger, PowerStudio.sSaveAction);
		}
		return true;
	}

	private void Weight(int width)
	{
	}

	private void sliSaturation_ValueChanged(object sender, EventArgs e)
	{
		try
		{
			newValue = sliExposure.Value;
			sliExposure.Text = newValue.ToString();
			if (newValue != 0)
			{
				UpdatePaintValues();
			}
		}
		catch (Exception ex)
		{
			AppState.Logger.LogError(ex.ToString());
			updateLogfile(AppState.Logger, PowerStudio.sSaveAction);
		}
	}

	private void PowerControls(int StartValue, int EndValue, int SelValue)
	{
		try
		{
			sliExposure.Minimum = StartValue;
			sliExposure.Maximum = EndValue;
			sliExposure.Value = SelValue;
		}
		catch (Exception ex)
		{
			AppState.Logger.LogError(ex.ToString());
			updateLogfile(AppState.Logger, PowerStudio.sSaveAction);
		}
	}

	private void cboColour_SelectedIndexChanged(object sender, EventArgs e)
	{
		try
		{
			if (cboColor.SelectedIndex > 0 || (type_ == TypeConst.Cylinder && cboColor.SelectedIndex == 0))
			{
				if (type_ == TypeConst.Cylinder)
				{
					cylinderCommandType = (CylinderCommandType)cboColor.SelectedItem;
				}
				else if (type_ == TypeConst.EdgeDetector)
				{
					edgeDetectorCommandType = (Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType)cboColor.SelectedItem;
				}
				UpdatePaintValues();
			}
		}
		catch (Exception ex)
		{
			AppState.Logger.LogError(ex.ToString());
			updateLogfile(AppState.Logger, PowerStudio.sSaveAction);
		}
	}

	private void updateLogfile(Session s, string sFilePath)
	{
		try
		{
			using (s.EnterMethod(lblTitle.Text))
			{
				s.LogInt(lblTitle.Text + " - " + lblExposure.Text, sliExposure.Value);
				s.LogString(lblTitle.Text + " - " + lblArtist.Text, cboColor.SelectedItem.ToString());
				s.LogMessage(lblTitle.Text + sFilePath);
			}
			s.LogSeparator();
		}
		catch (Exception ex)
		{
			AppState.Logger.LogError(ex.ToString());
		}
	}

	private void btnApply_Click(object sender, EventArgs e)
	{
		try
		{
			if (sliExposure.Value <= 0 && cboColor.SelectedIndex <= 0)
			{
				return;
			}
			if (type_ == TypeConst.Cylinder)
			{
				CylinderCommand cylinderCommand = new CylinderCommand(newValue, cylinderCommandType);
				cylinderCommand.Run(rasViewerOriginalcs.Image);
			}
			else if (type_ == TypeConst.EdgeDetector && edgeDetectorCommandType != 0)
			{
				Leadtools.ImageProcessing.Effects.EdgeDetectorCommand edgeDetectorCommand = new Leadtools.ImageProcessing.Effects.EdgeDetectorCommand();
				edgeDetectorCommand.Threshold = newValue;
				edgeDetectorCommand.Filter = edgeDetectorCommandType;
				edgeDetectorCommand.Run(rasViewerOriginalcs.Image);
				updateLogfile(AppState.Logger2, PowerStudio.sSaveAction);
			}
			rasViewerOriginalcs.FloaterImage = null;
			rasViewerOriginalcs.Image.MakeRegionEmpty();
			rasViewerNewcs.Image.MakeRegionEmpty();
			originalimage = rasViewerOriginalcs.Image;
			bEffectsApply = true;
			cboColor.SelectedIndex = 0;
			sliExposure.Value = iSliderVal;
			if (fLoggerInfo == null)
			{
				fLoggerInfo = new BackgroundImageManager();
			}
			string sFilePath = fLoggerInfo.EnsureWorkingFolder();
			fLoggerInfo.SaveViewerBackground(rasViewerOriginalcs, rasViewerNewcs);
			bmpOriginalExpo.Bitmap.Load(PowerStudio.sBackImageFile);
			bmpThumbcs.Bitmap = bmpOriginalExpo.Bitmap;
			AppState.IsProcessing = false;
		}
		catch (Exception ex)
		{
			AppState.Logger.LogError(ex.ToString());
			updateLogfile(AppState.Logger, PowerStudio.sSaveAction);
		}
	}

	public void SetControls(TypeConst type, RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, BitmapViewer bmpOriginal, BitmapViewer bmpThumb)
	{
		try
		{
			type_ = type;
			CloneCommand cloneCommand = new CloneCommand();
			cloneCommand.Run(newImage);
			originalimage = newImage;
			afterimage = cloneCommand.DestinationImage;
			rasViewerOriginalcs = new RasterImageViewer();
			rasViewerOriginalcs = beforeViewer;
			rasViewerNewcs = new RasterImageViewer();
			rasViewerNewcs = afterViewer;
			rasViewerOriginalcs.BringToFront();
			rasViewerNewcs.BringToFront();
			bmpOriginalExpo = bmpOriginal;
			bmpThumbcs = bmpThumb;
			if (type_ == TypeConst.Cylinder)
			{
				lblTitle.Text = "Cylinder Effect";
				cboColor.Items.Add(CylinderCommandType.Horizontal);
				cboColor.Items.Add(CylinderCommandType.Vertical);
				lblExposure.Text = "Exposure";
				lblArtist.Text = "Effect";
				btnApply.Text = "Save / Apply";
				PowerControls(-100, 100, -100);
				intDecimalWidth = lblExposure.Width;
				Weight(intDecimalWidth);
				cboColor.SelectedIndex = 1;
			}
			else if (type_ == TypeConst.EdgeDetector)
			{
				lblTitle.Text = "Artistic";
				cboColor.Items.Add("<-- Choose Edge Effect -->");
				cboColor.Items.Add(Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType.GradientEast);
				cboColor.Items.Add(Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType.GradientNorth);
				cboColor.Items.Add(Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType.GradientNortheast);
				cboColor.Items.Add(Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType.GradientNorthwest);
				cboColor.Items.Add(Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType.GradientSouth);
				cboColor.Items.Add(Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType.GradientSoutheast);
				cboColor.Items.Add(Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType.GradientSouthwest);
				cboColor.Items.Add(Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType.GradientWest);
				cboColor.Items.Add(Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType.Laplace1);
				cboColor.Items.Add(Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType.Laplace2);
				cboColor.Items.Add(Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType.Laplace3);
				cboColor.Items.Add(Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType.LaplaceDiagonal);
				cboColor.Items.Add(Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType.LaplaceHorizontal);
				cboColor.Items.Add(Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType.LaplaceVertical);
				cboColor.Items.Add(Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType.PrewittBoth);
				cboColor.Items.Add(Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType.PrewittHorizontal);
				cboColor.Items.Add(Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType.PrewittVertical);
				cboColor.Items.Add(Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType.SobelBoth);
				cboColor.Items.Add(Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType.SobelHorizontal);
				cboColor.Items.Add(Leadtools.ImageProcessing.Effects.EdgeDetectorCommandType.SobelVertical);
				PowerControls(0, 100, 30);
				cboColor.SelectedIndex = 18;
			}
		}
		catch (Exception ex)
		{
			AppState.Logger.LogError(ex.ToString());
			updateLogfile(AppState.Logger, PowerStudio.sSaveAction);
		}
	}

	public enum TypeConst
	{
		Cylinder,
		EdgeDetector
	}
}
