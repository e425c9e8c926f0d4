using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using ObroVik.Design;
using ObroVik.MSO;
using ObroVikDesignExample;
using Xunit;

namespace ObroVikDesign.Tests
{
	/// <summary>The module's designer view: the in-place pane of the selected component, and the edits made through it.</summary>
	public class InPlaceDesignerTests
	{
		internal static void ShowDesigner(DesignHost d, Action<VisualDesigner> user)
		{
			using (Form window = new Form { ClientSize = new Size(900, 640) })
			using (VisualDesigner visual = new VisualDesigner(null))
			{
				visual.Initialize(d.Host.GetDesigner(d.Host.RootComponent), new Panel(), d.Host, "AddinModule", true, true);
				visual.View.Size = Size.Empty;
				window.Controls.Add(visual.View);
				Exception failure = null;
				window.Shown += delegate
				{
					visual.View.Dock = DockStyle.Fill;
					Timer once = new Timer { Interval = 200 };
					once.Tick += delegate
					{
						once.Dispose();
						try { user(visual); }
						catch (Exception e) { failure = e; }
						window.Close();
					};
					once.Start();
				};
				window.ShowDialog();
				if (failure != null)
					throw failure;
			}
		}

		[Fact]
		public void CommandBarPane_AddsAndDeletesControlsOfTheSelectedBar()
		{
			using (DesignHost d = new DesignHost())
			{
				ADXCommandBar bar = d.Create<ADXCommandBar>("adxCommandBar1");
				ShowDesigner(d, visual =>
				{
					visual.SelectComponent(bar);
					FormDriver.ClickToolStrip(visual.View, "ADXCommandBarPopup");
					ADXCommandBarPopup popup = Assert.IsType<ADXCommandBarPopup>(Assert.Single(bar.Controls));
					Assert.Same(popup, d.Host.Container.Components["adxCommandBarPopup1"]);

					// The new popup is selected in the pane; Delete removes it from the bar and the module.
					FormDriver.ClickToolStrip(visual.View, "Delete");
					Assert.Empty(bar.Controls);
					Assert.Null(d.Host.Container.Components["adxCommandBarPopup1"]);
				});
			}
		}

		[Fact]
		public void CommandBarPane_TakesANewFont()
		{
			using (DesignHost d = new DesignHost())
			{
				ADXCommandBar bar = d.Create<ADXCommandBar>("adxCommandBar1");
				ShowDesigner(d, visual =>
				{
					visual.SelectComponent(bar);
					visual.View.Font = new Font(FontFamily.GenericSansSerif, 14f);
					Control pane = visual.View;
					while (pane.Controls.Count > 0 && !(pane is TreeView))
						pane = pane.Controls[0];
					Assert.Equal(14f, pane.Font.Size);
				});
			}
		}

		[Fact]
		public void MainMenuPane_DropOnAnExplorerMenu_AppendsToIt()
		{
			using (DesignHost d = new DesignHost())
			{
				ADXOlExplorerMainMenu menu = d.Create<ADXOlExplorerMainMenu>("adxOlExplorerMainMenu1");
				ADXCommandBarPopup popup = d.Create<ADXCommandBarPopup>("adxCommandBarPopup1");
				ADXCommandBarButton button = d.Create<ADXCommandBarButton>("adxCommandBarButton1");
				popup.Caption = "File";
				button.Caption = "Save";
				menu.Controls.Add(popup);
				popup.Controls.Add(button);
				ShowDesigner(d, visual =>
				{
					visual.SelectComponent(menu);
					TreeNode saved = FormDriver.SelectNode(visual.View, "Save");
					TreeNode root = saved.Parent.Parent;
					Control pane = saved.TreeView;
					while (pane.GetType().Name != "MainMenuPane")
						pane = pane.Parent;
					BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
					pane.GetType().GetField("srcNode", flags).SetValue(pane, saved);
					pane.GetType().GetMethod("DragDropCondition", flags).Invoke(pane, new object[] { root, null });
					Assert.Equal(new object[] { popup, button }, menu.Controls.Cast<object>());
				});
			}
		}

		/// <summary>The manager deletes a control with the controls under it, every one of them.</summary>
		[Fact]
		public void PaneManager_DeleteControl_DeletesEveryChild()
		{
			using (DesignHost d = new DesignHost())
			{
				ADXCommandBar bar = d.Create<ADXCommandBar>("adxCommandBar1");
				ADXCommandBarPopup popup = d.Create<ADXCommandBarPopup>("adxCommandBarPopup1");
				bar.Controls.Add(popup);
				popup.Controls.Add(d.Create<ADXCommandBarButton>("adxCommandBarButton1"));
				popup.Controls.Add(d.Create<ADXCommandBarButton>("adxCommandBarButton2"));
				popup.Controls.Add(d.Create<ADXCommandBarButton>("adxCommandBarButton3"));
				ShowDesigner(d, visual =>
				{
					visual.SelectComponent(bar);
					BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
					DesignerPaneManager manager = (DesignerPaneManager)typeof(VisualDesigner).GetField("paneManager", flags).GetValue(visual);
					Dictionary<int, IComponent> ids = (Dictionary<int, IComponent>)typeof(VisualDesigner).GetField("ids", flags).GetValue(visual);
					manager.DeleteControl(ids.First(p => p.Value == popup).Key);
					Assert.Equal(1, ((SortedList)typeof(DesignerPaneManager).GetField("controlList", flags).GetValue(manager)).Count);
					Assert.Null(FormDriver.SelectNode(visual.View, "adxCommandBarButton2"));
				});
			}
		}

		/// <summary>A menu that holds as many controls as it may can still be deleted.</summary>
		[Fact]
		public void RibbonTabPane_AFullMenu_CanBeDeleted()
		{
			using (DesignHost d = new DesignHost())
			{
				ADXRibbonTab tab = d.Create<ADXRibbonTab>("adxRibbonTab1");
				ADXRibbonGroup group = d.Create<ADXRibbonGroup>("adxRibbonGroup1");
				ADXRibbonMenu menu = d.Create<ADXRibbonMenu>("adxRibbonMenu1");
				tab.Controls.Add(group);
				group.Controls.Add(menu);
				menu.Controls.Restricted = 1;
				menu.Controls.Add(d.Create<ADXRibbonButton>("adxRibbonButton1"));
				ShowDesigner(d, visual =>
				{
					visual.SelectComponent(tab);
					FormDriver.SelectNode(visual.View, "adxRibbonMenu1");
					FormDriver.ClickToolStrip(visual.View, "Delete");
					Assert.Empty(group.Controls);
					Assert.Null(d.Host.Container.Components["adxRibbonMenu1"]);
				});
			}
		}
	}
}
