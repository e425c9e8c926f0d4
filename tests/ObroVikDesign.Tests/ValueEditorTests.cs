using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using Microsoft.CSharp;
using ObroVik.Design;
using ObroVik.MSO;
using ObroVik.SmartTag;
using Xunit;

namespace ObroVikDesign.Tests
{
	/// <summary>The type editors and converters of the designers' properties.</summary>
	public class ValueEditorTests
	{
		public class Holder : Component
		{
			public ADXLoadBehavior LoadBehavior { get; set; }
			public ADXRibbons Ribbons { get; set; }
			public ADXBackstageAllowedTaskSizes Sizes { get; set; }
			public string Shortcut { get; set; }
			public string ModuleProgID { get; set; }
			public ADXOfficeHostApp SupportedApp { get; set; }
		}

		public class Recognizer : Component
		{
			private readonly ADXLocalizedList captions = new ADXLocalizedList();
			public ADXLocalizedList Captions { get { return captions; } }
		}

		[Fact]
		public void LoadBehaviorEditor_TheCheckedBehavioursAreTheNewFlags()
		{
			DropDown user = new DropDown(new Holder(), "LoadBehavior", null, DropDown.Check("Connected", "LoadOnDemand"));
			object result = new ADXLoadBehaviorEditor().EditValue(user, user, ADXLoadBehavior.Connected | ADXLoadBehavior.LoadAtStartup);
			Assert.Equal(ADXLoadBehavior.Connected | ADXLoadBehavior.LoadOnDemand, result);
		}

		[Fact]
		public void SupportedAppsEditor_ATaskPaneListsItsOwnHosts()
		{
			string[] shown = null;
			DropDown user = new DropDown(new ADXTaskPane(), "SupportedApps", null, c =>
			{
				CheckedListBox list = (CheckedListBox)c;
				shown = new string[list.Items.Count];
				list.Items.CopyTo(shown, 0);
				DropDown.Check("Outlook", "PowerPoint")(c);
			});
			object result = new ADXSupportedAppsEditor().EditValue(user, user, ADXOfficeHostApp.ohaExcel);
			Assert.Equal(new[] { "Excel", "Word", "Outlook", "PowerPoint", "Access", "InfoPath", "Project" }, shown);
			Assert.Equal(ADXOfficeHostApp.ohaOutlook | ADXOfficeHostApp.ohaPowerPoint, result);
		}

		[Fact]
		public void SupportedAppsEditor_AReusedEditorListsTheNextInstancesHosts()
		{
			ADXSupportedAppsEditor editor = new ADXSupportedAppsEditor();
			DropDown pane = new DropDown(new ADXTaskPane(), "SupportedApps", null, DropDown.Check("Excel"));
			editor.EditValue(pane, pane, ADXOfficeHostApp.ohaExcel);
			DropDown inspector = new DropDown(new ADXDocumentInspector(), "SupportedApps", null, DropDown.Check("PowerPoint"));
			Assert.Equal(ADXOfficeHostApp.ohaPowerPoint, editor.EditValue(inspector, inspector, ADXOfficeHostApp.ohaExcel));
		}

		[Fact]
		public void ContextMenuEditor_ACustomNameIsKeptWhenTheListClosesUntouched()
		{
			DropDown user = new DropDown(new Holder { SupportedApp = ADXOfficeHostApp.ohaExcel }, "Shortcut", null, null);
			Assert.Equal("Cur", new ADXContextMenuEditor().EditValue(user, user, "Cur"));
		}

		[Fact]
		public void RibbonsConvertor_ConvertsTheGivenValueWithoutAContext()
		{
			Assert.Equal("WordDocument", new ADXRibbonsConvertor().ConvertTo(null, null, ADXRibbons.WordDocument, typeof(string)));
		}

		[Fact]
		public void RibbonsConvertor_ConvertsBetweenTheListAndTheFlags()
		{
			Holder h = new Holder { Ribbons = ADXRibbons.ExcelWorkbook | ADXRibbons.VisioDrawing };
			DropDown context = new DropDown(h, "Ribbons", null, null);
			ADXRibbonsConvertor converter = new ADXRibbonsConvertor();
			string text = (string)converter.ConvertTo(context, null, h.Ribbons, typeof(string));
			Assert.Contains("ExcelWorkbook", text);
			Assert.Contains("VisioDrawing", text);
			object back = converter.ConvertFrom(context, null, "OutlookMailRead; PowerPointPresentation");
			Assert.Equal(ADXRibbons.OutlookMailRead | ADXRibbons.PowerPointPresentation, back);
		}

		[Fact]
		public void RibbonsEditor_TheCheckedRibbonsAreTheNewValue()
		{
			DropDown user = new DropDown(new Holder(), "Ribbons", null, DropDown.Check("WordDocument", "ProjectProject"));
			object result = new ADXRibbonsEditor().EditValue(user, user, ADXRibbons.ExcelWorkbook);
			Assert.Equal(ADXRibbons.WordDocument | ADXRibbons.ProjectProject, result);
		}

		[Fact]
		public void BackstageSizes_ConvertorListsTheSizesAndTheEditorKeepsAValidSet()
		{
			Holder h = new Holder { Sizes = ADXBackstageAllowedTaskSizes.Small | ADXBackstageAllowedTaskSizes.Large };
			DropDown context = new DropDown(h, "Sizes", null, null);
			ADXBackstageAllowedTaskGroupSizesConvertor converter = new ADXBackstageAllowedTaskGroupSizesConvertor();
			Assert.Equal("Small;Large", converter.ConvertTo(context, null, h.Sizes, typeof(string)));
			h.Sizes = ADXBackstageAllowedTaskSizes.None;
			Assert.Equal("(None)", converter.ConvertTo(context, null, h.Sizes, typeof(string)));
			Assert.Equal(ADXBackstageAllowedTaskSizes.Medium | ADXBackstageAllowedTaskSizes.Large, converter.ConvertFrom(context, null, "medium; LARGE"));

			// No size checked means all sizes; small and large together drop large.
			DropDown none = new DropDown(h, "Sizes", null, DropDown.Check());
			Assert.Equal(ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskAllSizes, new ADXBackstageAllowedTaskGroupSizesEditor().EditValue(none, none, ADXBackstageAllowedTaskSizes.Medium));
			DropDown both = new DropDown(h, "Sizes", null, DropDown.Check("Small", "Large"));
			Assert.Equal(ADXBackstageAllowedTaskSizes.Small, new ADXBackstageAllowedTaskGroupSizesEditor().EditValue(both, both, ADXBackstageAllowedTaskSizes.Medium));
		}

		[Fact]
		public void ShortcutEditor_TheChosenShortcutOrNothingForNone()
		{
			DropDown pick = new DropDown(new Holder(), "Shortcut", null, c => ((ListBox)c).SelectedItem = "Ctrl+Shift+K");
			Assert.Equal("Ctrl+Shift+K", new ADXShortcutEditor().EditValue(pick, pick, "Ctrl+F1"));
			DropDown none = new DropDown(new Holder(), "Shortcut", null, c => ((ListBox)c).SelectedIndex = 0);
			Assert.Equal(string.Empty, new ADXShortcutEditor().EditValue(none, none, "Ctrl+F1"));
		}

		[Fact]
		public void ProgIdEditor_WithoutTheModulesRootDesignerOffersNothing()
		{
			// The ProgIDs come from the module's root designer scanning the project; the example's
			// plain root designer has none to offer, so the value stays.
			using (DesignHost d = new DesignHost())
			{
				DropDown user = new DropDown(new Holder(), "ModuleProgID", d.Surface, c => ((ListBox)c).SelectedIndex = 0);
				Assert.Equal("My.Module", new ADXProgIdEditor().EditValue(user, user, "My.Module"));
				Assert.Equal(0, user.Shown);
			}
		}

		private static Color Paint(DropDown context, int index)
		{
			using (Bitmap b = new Bitmap(16, 16))
			{
				using (Graphics g = Graphics.FromImage(b))
				{
					g.Clear(Color.White);
					new ADXImageIndexEditor().PaintValue(new PaintValueEventArgs(context, index, g, new Rectangle(0, 0, 16, 16)));
				}
				return b.GetPixel(8, 8);
			}
		}

		private static ImageList Solid(params Color[] colors)
		{
			ImageList list = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth24Bit };
			foreach (Color c in colors)
			{
				Bitmap b = new Bitmap(16, 16);
				using (Graphics g = Graphics.FromImage(b))
					g.Clear(c);
				list.Images.Add(b);
			}
			return list;
		}

		[Fact]
		public void ImageIndexEditor_PaintsFromTheButtonsListOrTheModulesImages()
		{
			using (DesignHost d = new DesignHost())
			{
				ADXCommandBarButton button = d.Create<ADXCommandBarButton>("adxCommandBarButton1");
				DropDown context = new DropDown(button, "Image", d.Surface, null);
				d.Module.Images = Solid(Color.Blue);
				Assert.Equal(Color.Blue.ToArgb(), Paint(context, 0).ToArgb());
				button.ImageList = Solid(Color.Red, Color.Lime);
				Assert.Equal(Color.Lime.ToArgb(), Paint(context, 1).ToArgb());
				// An index past the list paints its last picture; no index paints a cross on white.
				Assert.Equal(Color.Lime.ToArgb(), Paint(context, 5).ToArgb());
				Assert.Equal(Color.Black.ToArgb(), Paint(context, -1).ToArgb());
			}
		}

		[Fact]
		public void LocalizedStringsSerializer_WritesTheListWithItsNonBlankStrings()
		{
			using (DesignHost d = new DesignHost())
			{
				Recognizer r = d.Create<Recognizer>("recognizer1");
				r.Captions[0] = "Stock";
				r.Captions[1031] = "Aktie";
				r.Captions[1036] = "  ";
				DesignerSerializationManager manager = new DesignerSerializationManager(d.Surface);
				// The designer loader's part: the serializers of the framework (Mono keeps its provider internal).
				((IDesignerSerializationManager)manager).AddSerializationProvider((IDesignerSerializationProvider)Activator.CreateInstance(
					typeof(CodeDomSerializer).Assembly.GetType("System.ComponentModel.Design.Serialization.CodeDomSerializationProvider"), true));
				CodeStatementCollection statements;
				using (manager.CreateSession())
					statements = (CodeStatementCollection)new ADXLocalizedStringsCodeDomSerializer().Serialize(manager, r);

				StringWriter code = new StringWriter();
				using (CSharpCodeProvider provider = new CSharpCodeProvider())
					foreach (CodeStatement s in statements)
						provider.GenerateCodeFromStatement(s, code, new CodeGeneratorOptions());
				string text = code.ToString();
				Assert.Contains("this.recognizer1.Captions = new ObroVik.SmartTag.ADXLocalizedList();", text);
				Assert.Contains("this.recognizer1.Captions.Add(0, \"Stock\");", text);
				Assert.Contains("this.recognizer1.Captions.Add(1031, \"Aktie\");", text);
				Assert.DoesNotContain("1036", text);
			}
		}
	}
}
