using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ObroVik.Design
{
	#region Command ids
	/// <summary>The ids of the designer commands, as the MS Forms designers switch on them.</summary>
	internal static class DsgCommands
	{
		public const uint AddCommandBar = 264;
		public const uint AddMainMenu = 265;
		public const uint AddContextMenu = 272;
		public const uint AddOlExplorerCommandBar = 273;
		public const uint AddOlExplorerMainMenu = 274;
		public const uint AddOlInspectorCommandBar = 275;
		public const uint AddOlInspectorMainMenu = 276;
		public const uint AddBuiltInControl = 277;
		public const uint AddShortcut = 278;
		public const uint AddOlShortcut = 279;
		public const uint AddRibbonTab = 280;
		public const uint AddRibbonCommand = 281;
		public const uint AddRibbonQAT = 288;
		public const uint AddRibbonOfficeMenu = 289;
		public const uint AddRibbonContextMenu = 290;
		public const uint AddRibbonBackstageView = 291;
		public const uint AddSolutionModule = 292;
		public const uint HelpPanel = 297;
	}

	/// <summary>The same command ids, as the add-in container designer names them.</summary>
	internal enum VerbCommands : uint
	{
		Designer_AddommandBar = DsgCommands.AddCommandBar,
		Designer_AddainMenu = DsgCommands.AddMainMenu,
		Designer_AddontextMenu = DsgCommands.AddContextMenu,
		Designer_AddOlExplorerCommandBar = DsgCommands.AddOlExplorerCommandBar,
		Designer_AddOlExplorerMainMenu = DsgCommands.AddOlExplorerMainMenu,
		Designer_AddOlInspectorCommandBar = DsgCommands.AddOlInspectorCommandBar,
		Designer_AddOlInspectorMainMenu = DsgCommands.AddOlInspectorMainMenu,
		Designer_AddBuiltiInControl = DsgCommands.AddBuiltInControl,
		Designer_AddShortcut = DsgCommands.AddShortcut,
		Designer_AddOlShortcut = DsgCommands.AddOlShortcut,
		Designer_AddRibbonTab = DsgCommands.AddRibbonTab,
		Designer_AddRibbonCommand = DsgCommands.AddRibbonCommand,
		Designer_AddRibbonQAT = DsgCommands.AddRibbonQAT,
		Designer_AddRibbonOfficeMenu = DsgCommands.AddRibbonOfficeMenu,
		Designer_AddRibbonContextMenu = DsgCommands.AddRibbonContextMenu,
		Designer_AddRibbonBackstageView = DsgCommands.AddRibbonBackstageView,
		Designer_AddSolutionModule = DsgCommands.AddSolutionModule,
		Designer_ContextHelp = DsgCommands.HelpPanel
	}

	/// <summary>The document hosts, as their bits in ObroVik.MSO.ADXOfficeHostApp.</summary>
	internal static class EOfficeApp
	{
		public const int Excel = (int)ObroVik.MSO.ADXOfficeHostApp.ohaExcel;
		public const int Word = (int)ObroVik.MSO.ADXOfficeHostApp.ohaWord;
	}
	#endregion

	#region Designer surface parts
	/// <summary>A tab control drawn flat: the tabs as plain strips, the selected one in the window colour.</summary>
	internal class FlatTabControl : TabControl
	{
		public FlatTabControl()
		{
			DrawMode = TabDrawMode.OwnerDrawFixed;
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(SystemColors.Control);
			for (int i = 0; i < TabCount; i++)
			{
				Rectangle r = GetTabRect(i);
				bool selected = i == SelectedIndex;
				using (Brush b = new SolidBrush(selected ? SystemColors.Window : SystemColors.Control))
					e.Graphics.FillRectangle(b, r);
				e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
				TabPage page = TabPages[i];
				int x = r.Left + 4;
				if (ImageList != null && page.ImageIndex >= 0 && page.ImageIndex < ImageList.Images.Count)
				{
					ImageList.Draw(e.Graphics, x, r.Top + (r.Height - ImageList.ImageSize.Height) / 2, page.ImageIndex);
					x += ImageList.ImageSize.Width + 2;
				}
				TextRenderer.DrawText(e.Graphics, page.Text, Font, new Rectangle(x, r.Top, r.Right - x, r.Height), SystemColors.ControlText,
					TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			}
		}
	}

	/// <summary>The bottom of the designer surface: the help panel (its tool strip with the verbs, a close button and the version) above the in-place designer.</summary>
	internal class BottomLayout : Panel
	{
		public readonly Panel HelpPanel;
		public readonly ToolStrip HelpToolStrip;
		public readonly ToolStripButton HelpCloseButton;
		public readonly ToolStripLabel VersionLabel;

		public BottomLayout()
		{
			HelpToolStrip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
			HelpCloseButton = new ToolStripButton("Close") { Alignment = ToolStripItemAlignment.Right, DisplayStyle = ToolStripItemDisplayStyle.Text };
			VersionLabel = new ToolStripLabel { Alignment = ToolStripItemAlignment.Right };
			HelpToolStrip.Items.Add(HelpCloseButton);
			HelpToolStrip.Items.Add(VersionLabel);
			HelpPanel = new Panel { Dock = DockStyle.Top, Height = 25, Visible = false };
			HelpPanel.Controls.Add(HelpToolStrip);
			Controls.Add(HelpPanel);
		}
	}

	/// <summary>The splitter between Visual Studio's designer and the bottom of the surface.</summary>
	internal class BottomUISplitter : Splitter
	{
	}

	/// <summary>A colour table that keeps another's colours but draws borders in Visual Studio's tool window colour.</summary>
	internal class VSColorTable : ProfessionalColorTable
	{
		private readonly ProfessionalColorTable colors;
		private readonly Color borderColor;

		public VSColorTable(ProfessionalColorTable colors, Color borderColor)
		{
			this.colors = colors;
			this.borderColor = borderColor;
		}

		public override Color ToolStripBorder { get { return borderColor; } }
		public override Color MenuBorder { get { return borderColor; } }
		public override Color ToolStripDropDownBackground { get { return colors.ToolStripDropDownBackground; } }
		public override Color ToolStripGradientBegin { get { return colors.ToolStripGradientBegin; } }
		public override Color ToolStripGradientMiddle { get { return colors.ToolStripGradientMiddle; } }
		public override Color ToolStripGradientEnd { get { return colors.ToolStripGradientEnd; } }
		public override Color MenuItemSelected { get { return colors.MenuItemSelected; } }
		public override Color MenuItemBorder { get { return colors.MenuItemBorder; } }
		public override Color ImageMarginGradientBegin { get { return colors.ImageMarginGradientBegin; } }
		public override Color ImageMarginGradientMiddle { get { return colors.ImageMarginGradientMiddle; } }
		public override Color ImageMarginGradientEnd { get { return colors.ImageMarginGradientEnd; } }
	}
	#endregion

	#region Dialogs
	/// <summary>The designers' About box: the library's name and version and a status line.</summary>
	internal class About : Form
	{
		private readonly Label statusLabel;

		public About()
		{
			Text = "About";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 120);
			AssemblyName name = typeof(About).Assembly.GetName();
			Controls.Add(new Label { Text = name.Name + " " + name.Version.ToString(3), Location = new Point(12, 12), AutoSize = true });
			statusLabel = new Label { Location = new Point(12, 40), AutoSize = true };
			Controls.Add(statusLabel);
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(273, 85) };
			Controls.Add(ok);
			AcceptButton = ok;
		}

		public string Status
		{
			get { return statusLabel.Text; }
			set { statusLabel.Text = value; }
		}
	}

	/// <summary>Lets the user check the hosts whose events components the module has.</summary>
	internal class ADXEventsForm : Form
	{
		public readonly CheckedListBox ChkBox;

		public ADXEventsForm()
		{
			Text = "Add Events";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 260);
			ChkBox = new CheckedListBox { Location = new Point(12, 12), Size = new Size(276, 200), CheckOnClick = true };
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(132, 225) };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(213, 225) };
			Controls.AddRange(new Control[] { ChkBox, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}
	}

	/// <summary>The list of MS Forms controls a document module can get, in the order the designers' verbs follow.</summary>
	internal class ADXMSFormsControlsForm : Form
	{
		public readonly ListView ControlsView;

		public ADXMSFormsControlsForm()
		{
			Text = "Add MS Forms Control";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 300);
			ControlsView = new ListView { Location = new Point(12, 12), Size = new Size(276, 240), View = View.List, MultiSelect = false, HideSelection = false };
			foreach (string name in new[] { "CommandButton", "CheckBox", "ComboBox", "Image", "Label", "ListBox", "OptionButton", "ScrollBar", "SpinButton", "TextBox", "ToggleButton" })
				ControlsView.Items.Add(name);
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(132, 265) };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(213, 265) };
			Controls.AddRange(new Control[] { ControlsView, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}
	}

	/// <summary>Runs the host configuration tool that the setting OBROVIK_HOSTCONFIG names.</summary>
	internal static class HostConfig
	{
		public static void RunHostConfig(IDesignerHost host, IWin32Window owner)
		{
			string tool = Environment.GetEnvironmentVariable("OBROVIK_HOSTCONFIG");
			if (string.IsNullOrEmpty(tool) || !File.Exists(tool))
			{
				MessageBox.Show(owner, "The host configuration tool is not installed.", "Host Configuration", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			string root = host != null && host.RootComponent != null ? host.RootComponent.GetType().FullName : string.Empty;
			using (Process p = Process.Start(new ProcessStartInfo(tool, "\"" + root + "\"") { UseShellExecute = false }))
				p.WaitForExit();
		}
	}
	#endregion

	#region Name editors of the XLL designers
	/// <summary>
	/// A string converter that remembers the last string converted from, so the designer can check
	/// a new name before it is set.
	/// </summary>
	internal class ADXForCheckingPurposesConverter : StringConverter
	{
		private string newValue = string.Empty;

		public string NewValue
		{
			get { return newValue; }
			set { newValue = value ?? string.Empty; }
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
				NewValue = (string)value;
			return base.ConvertFrom(context, culture, value);
		}
	}

	/// <summary>Edits a name in a drop-down text box and remembers the name entered.</summary>
	internal class ADXNameEditor : UITypeEditor
	{
		private string newValue = string.Empty;

		public string NewValue
		{
			get { return newValue; }
			set { newValue = value ?? string.Empty; }
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService service = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (service == null)
				return value;
			using (TextBox box = new TextBox { Text = Convert.ToString(value), Width = 200 })
			{
				box.KeyDown += delegate(object s, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) service.CloseDropDown(); };
				service.DropDownControl(box);
				NewValue = box.Text;
				return box.Text;
			}
		}
	}

	internal class ADXExcelFunctionDescriptorEditor : ADXNameEditor
	{
	}

	internal class ADXExcelParameterDescriptorEditor : ADXNameEditor
	{
	}
	#endregion

	#region List view
	/// <summary>A list view control whose columns the column collection editor edits.</summary>
	internal class ADXListView : Control
	{
	}

	[TypeConverter(typeof(ADXListViewColumnConverter))]
	internal class ADXListViewColumn : Component
	{
		public string Name { get; set; }
	}

	internal class ADXListViewItem
	{
	}

	internal class ADXListViewSubItem
	{
	}
	#endregion
}
