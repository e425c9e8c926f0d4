using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObroVik.Design;
using ObroVik.Design.BstgDesigner;
using ObroVik.MSO;
using ObroVikDesignExample;
using Xunit;

namespace ObroVikDesign.Tests
{
	/// <summary>
	/// The in-place panes that draw their component in a preview of their own (the backstage view,
	/// the ribbon context menu, the Office menu, the Quick Access Toolbar): controls added, renamed,
	/// moved and deleted through a pane land in the component and in the preview.
	/// </summary>
	public class PreviewPaneTests
	{
		private static T Find<T>(Control control) where T : Control
		{
			foreach (Control c in control.Controls)
			{
				T found = c as T ?? Find<T>(c);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>The preview control drawing a caption.</summary>
		private static BstgControl Shown(VisualDesigner visual, string caption)
		{
			return Find<BstgView>(visual.View).Controls.Cast<Control>().SelectMany(All).OfType<BstgControl>().FirstOrDefault(c => c.Caption == caption);
		}

		private static Control[] All(Control c)
		{
			return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All)).ToArray();
		}

		/// <summary>Properties in the pane, then the caption in the property grid.</summary>
		private static void Rename(VisualDesigner visual, DesignHost d, string caption)
		{
			FormDriver.ClickToolStrip(visual.View, "Properties");
			object selected = ((ISelectionService)d.Host.GetService(typeof(ISelectionService))).PrimarySelection;
			TypeDescriptor.GetProperties(selected)["Caption"].SetValue(selected, caption);
		}

		private static T Create<T>(DesignHost d, string name, string caption) where T : ADXRibbonCustomControl
		{
			T c = d.Create<T>(name);
			c.Caption = caption;
			return c;
		}

		[Fact]
		public void BackstagePane_AddRenameMoveDelete_LandInTheTabsColumns()
		{
			using (DesignHost d = new DesignHost())
			{
				ADXBackstageView backstage = d.Create<ADXBackstageView>("adxBackstageView1");
				ADXBackstageTab tab = Create<ADXBackstageTab>(d, "adxBackstageTab1", "Studio");
				backstage.Controls.Add(tab);
				tab.FirstColumn.Add(Create<ADXBackstageGroup>(d, "adxBackstageGroup1", "Images"));
				tab.FirstColumn.Add(Create<ADXBackstageGroup>(d, "adxBackstageGroup2", "Designs"));
				InPlaceDesignerTests.ShowDesigner(d, visual =>
				{
					visual.SelectComponent(backstage);
					FormDriver.SelectNode(visual.View, "SecondColumn");
					FormDriver.ClickToolStrip(visual.View, "ADXBackstageGroup");
					ADXBackstageGroup added = Assert.IsType<ADXBackstageGroup>(Assert.Single(tab.SecondColumn));
					Rename(visual, d, "Recent");
					Assert.Equal("Recent", added.Caption);
					Assert.Equal(BstgControlsTypes.SecondColumn, ((BstgControl)Shown(visual, "Recent").Parent).Kind);

					FormDriver.SelectNode(visual.View, "Designs");
					FormDriver.ClickToolStrip(visual.View, "Move Up");
					FormDriver.SelectNode(visual.View, "Images");
					FormDriver.ClickToolStrip(visual.View, "Delete");
					Assert.Equal(new[] { "adxBackstageGroup2" }, tab.FirstColumn.Select(c => c.Site.Name));
					Assert.Null(d.Host.Container.Components["adxBackstageGroup1"]);
					Assert.Null(Shown(visual, "Images"));
				});
			}
		}

		[Fact]
		public void ContextMenuPane_AddRenameMoveDelete_LandInTheMenu()
		{
			using (DesignHost d = new DesignHost())
			{
				ADXRibbonContextMenu menu = d.Create<ADXRibbonContextMenu>("adxRibbonContextMenu1");
				menu.Controls.Add(Create<ADXRibbonButton>(d, "adxRibbonButton1", "Copy"));
				ADXRibbonMenu effects = Create<ADXRibbonMenu>(d, "adxRibbonMenu1", "Effects");
				menu.Controls.Add(effects);
				InPlaceDesignerTests.ShowDesigner(d, visual =>
				{
					visual.SelectComponent(menu);
					FormDriver.SelectNode(visual.View, "Effects");
					FormDriver.ClickToolStrip(visual.View, "ADXRibbonButton");
					Rename(visual, d, "Blur");
					Assert.Equal("Blur", Assert.Single(effects.Controls).Caption);
					Assert.IsType<RibbonMenuItems>(Shown(visual, "Blur").Parent);

					FormDriver.SelectNode(visual.View, "Effects");
					FormDriver.ClickToolStrip(visual.View, "Move Up");
					FormDriver.SelectNode(visual.View, "Copy");
					FormDriver.ClickToolStrip(visual.View, "Delete");
					Assert.Same(effects, Assert.Single(menu.Controls));
					Assert.Null(Shown(visual, "Copy"));
				});
			}
		}

		[Fact]
		public void OfficeMenuPane_AddRenameMoveDelete_LandInTheMenu()
		{
			using (DesignHost d = new DesignHost())
			{
				ADXRibbonOfficeMenu menu = d.Create<ADXRibbonOfficeMenu>("adxRibbonOfficeMenu1");
				menu.Controls.Add(Create<ADXRibbonButton>(d, "adxRibbonButton1", "Open"));
				InPlaceDesignerTests.ShowDesigner(d, visual =>
				{
					visual.SelectComponent(menu);
					FormDriver.ClickToolStrip(visual.View, "ADXRibbonSplitButton");
					Rename(visual, d, "Recent");
					FormDriver.ClickToolStrip(visual.View, "Move Up");
					Assert.Equal(new[] { "Recent", "Open" }, menu.Controls.Select(c => c.Caption));
					Assert.IsType<ADXRibbonSplitButton>(menu.Controls[0]);
					Assert.NotNull(Shown(visual, "Recent"));

					FormDriver.SelectNode(visual.View, "Open");
					FormDriver.ClickToolStrip(visual.View, "Delete");
					Assert.Single(menu.Controls);
					Assert.Null(d.Host.Container.Components["adxRibbonButton1"]);
				});
			}
		}

		[Fact]
		public void QatPane_AddRenameMoveDelete_LandInTheToolbar()
		{
			using (DesignHost d = new DesignHost())
			{
				ADXRibbonQuickAccessToolbar qat = d.Create<ADXRibbonQuickAccessToolbar>("adxRibbonQuickAccessToolbar1");
				qat.Controls.Add(Create<ADXRibbonButton>(d, "adxRibbonButton1", "Studio"));
				InPlaceDesignerTests.ShowDesigner(d, visual =>
				{
					visual.SelectComponent(qat);
					FormDriver.ClickToolStrip(visual.View, "ADXRibbonSeparator");
					FormDriver.SelectNode(visual.View, "adxRibbonQuickAccessToolbar1");
					FormDriver.ClickToolStrip(visual.View, "ADXRibbonButton");
					Rename(visual, d, "Capture");
					FormDriver.ClickToolStrip(visual.View, "Move Up");
					Assert.Equal(new[] { typeof(ADXRibbonButton), typeof(ADXRibbonButton), typeof(ADXRibbonSeparator) }, qat.Controls.Select(c => c.GetType()));
					Assert.Equal("Capture", qat.Controls[1].Caption);
					Assert.NotNull(Shown(visual, "Capture"));

					FormDriver.SelectNode(visual.View, "Studio");
					FormDriver.ClickToolStrip(visual.View, "Delete");
					Assert.Equal("Capture", qat.Controls[0].Caption);
					Assert.Equal(2, qat.Controls.Count);
				});
			}
		}

		/// <summary>A menu that holds as many controls as it may is full, not fixed: the context menu's and the Office menu's
		/// panes can still delete it.</summary>
		[Fact]
		public void MenuPanes_AFullMenu_CanBeDeleted()
		{
			foreach (bool office in new[] { false, true })
				using (DesignHost d = new DesignHost())
				{
					ADXRibbonCustomControl root = office ? (ADXRibbonCustomControl)d.Create<ADXRibbonOfficeMenu>("adxRibbonOfficeMenu1")
						: d.Create<ADXRibbonContextMenu>("adxRibbonContextMenu1");
					ADXRibbonControlCollection controls = office ? ((ADXRibbonOfficeMenu)root).Controls : ((ADXRibbonContextMenu)root).Controls;
					ADXRibbonMenu effects = Create<ADXRibbonMenu>(d, "adxRibbonMenu1", "Effects");
					effects.Controls.Restricted = 1;
					effects.Controls.Add(Create<ADXRibbonButton>(d, "adxRibbonButton1", "Blur"));
					controls.Add(effects);
					InPlaceDesignerTests.ShowDesigner(d, visual =>
					{
						visual.SelectComponent(root);
						FormDriver.SelectNode(visual.View, "Effects");
						FormDriver.ClickToolStrip(visual.View, "Delete");
						Assert.Empty(controls);
						Assert.Null(d.Host.Container.Components["adxRibbonMenu1"]);
					});
				}
		}

		/// <summary>A click on a control in the preview selects its component and its node in the pane.</summary>
		[Fact]
		public void PreviewClick_SelectsTheControlsComponent()
		{
			using (DesignHost d = new DesignHost())
			{
				ADXRibbonContextMenu menu = d.Create<ADXRibbonContextMenu>("adxRibbonContextMenu1");
				ADXRibbonButton copy = Create<ADXRibbonButton>(d, "adxRibbonButton1", "Copy");
				menu.Controls.Add(copy);
				InPlaceDesignerTests.ShowDesigner(d, visual =>
				{
					visual.SelectComponent(menu);
					typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
						.Invoke(Shown(visual, "Copy"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 40, 5, 0) });
					Assert.Same(copy, ((ISelectionService)d.Host.GetService(typeof(ISelectionService))).PrimarySelection);
					Assert.Equal("Copy", Find<TreeView>(visual.View).SelectedNode.Text);
				});
			}
		}
	}
}
