using System.Linq;
using System.Windows.Forms;
using ObroVik.Design;
using ObroVik.MSO;
using ObroVikDesignExample;
using Xunit;

namespace ObroVikDesign.Tests
{
	/// <summary>The editor forms, opened on their collections through their collection editors and driven as a user would.</summary>
	public class CollectionEditorFormTests
	{
		[Fact]
		public void CommandBarEditor_AddRenameMoveDelete_LandInTheBarAndTheContainer()
		{
			using (DesignHost d = new DesignHost())
			{
				ADXCommandBar bar = d.Create<ADXCommandBar>("adxCommandBar1");
				EditorHost editor = new EditorHost(d.Surface, bar, "Controls");
				editor.OnShown = form =>
				{
					FormDriver.ClickToolBar(form, typeof(ADXCommandBarButton));
					FormDriver.ClickToolBar(form, typeof(ADXCommandBarButton));
					FormDriver.ClickToolBar(form, typeof(ADXCommandBarPopup));
					FormDriver.Select(form, "adxCommandBarPopup1");
					FormDriver.SetProperty(form, "Caption", "Export");
					FormDriver.Select(form, "adxCommandBarButton2");
					FormDriver.ClickToolBar(form, "remove");
					FormDriver.Select(form, "Export");
					FormDriver.Click(form, "upButton");
					FormDriver.Ok(form);
				};
				editor.Edit(new ADXCommandBarCollectionEditor(typeof(ADXCommandBarControlCollection)));

				Assert.Equal(new[] { "adxCommandBarPopup1", "adxCommandBarButton1" }, bar.Controls.Cast<ADXCommandBarControl>().Select(c => c.Site.Name));
				Assert.Equal("Export", bar.Controls[0].Caption);
				Assert.Same(bar, bar.Controls[1].GetCommandBar());
				Assert.Null(d.Host.Container.Components["adxCommandBarButton2"]);
			}
		}

		[Fact]
		public void RibbonEditor_AddsAGroupToTheTabAndControlsToTheGroup()
		{
			using (DesignHost d = new DesignHost())
			{
				ADXRibbonTab tab = d.Create<ADXRibbonTab>("adxRibbonTab1");
				tab.Caption = "Studio";
				tab.Ribbons = ADXRibbons.msrPowerPointPresentation;
				EditorHost editor = new EditorHost(d.Surface, tab, "Controls");
				editor.OnShown = form =>
				{
					FormDriver.Select(form, "Studio");
					FormDriver.ClickToolBar(form, typeof(ADXRibbonGroup));
					FormDriver.Select(form, "adxRibbonGroup1");
					FormDriver.ClickToolBar(form, typeof(ADXRibbonButton));
					FormDriver.ClickToolBar(form, typeof(ADXRibbonMenu));
					FormDriver.Select(form, "adxRibbonMenu1");
					FormDriver.SetProperty(form, "Caption", "Effects");
					FormDriver.Click(form, "upButton");
					FormDriver.Ok(form);
				};
				editor.Edit(new ADXRibbonCollectionEditor(typeof(ADXRibbonControlCollection)));

				ADXRibbonGroup group = Assert.IsType<ADXRibbonGroup>(Assert.Single(tab.Controls));
				// The ribbon controls' designer labels a new control with its name.
				Assert.Equal(new[] { "Effects", "adxRibbonButton1" }, group.Controls.Select(c => c.Caption));
				Assert.IsType<ADXRibbonButton>(group.Controls[1]);
				// A control added under a parent shows on the parent's ribbons and has the tab as its root.
				Assert.Equal(ADXRibbons.msrPowerPointPresentation, group.Controls[1].Ribbons);
				Assert.Same(tab, group.Controls[1].AsRibbon.Root);
			}
		}

		[Fact]
		public void RibbonEditor_MoveDownIsOfferedInTheContextMenuForAControlWithANextSibling()
		{
			using (DesignHost d = new DesignHost())
			{
				ADXRibbonTab tab = d.Create<ADXRibbonTab>("adxRibbonTab1");
				tab.Caption = "Studio";
				bool down = false, up = true;
				EditorHost editor = new EditorHost(d.Surface, tab, "Controls");
				editor.OnShown = form =>
				{
					FormDriver.Select(form, "Studio");
					FormDriver.ClickToolBar(form, typeof(ADXRibbonGroup));
					FormDriver.Select(form, "adxRibbonGroup1");
					FormDriver.ClickToolBar(form, typeof(ADXRibbonButton));
					FormDriver.ClickToolBar(form, typeof(ADXRibbonButton));
					FormDriver.Select(form, "adxRibbonButton1");
					down = FormDriver.Field<MenuItem>(form, "downMenuItem").Enabled;
					up = FormDriver.Field<MenuItem>(form, "upMenuItem").Enabled;
					FormDriver.Ok(form);
				};
				editor.Edit(new ADXRibbonCollectionEditor(typeof(ADXRibbonControlCollection)));

				Assert.True(down);
				Assert.False(up);
			}
		}

		[Fact]
		public void ContextMenuEditor_MoveUpReordersTheMenu()
		{
			using (DesignHost d = new DesignHost())
			{
				ADXContextMenu menu = d.Create<ADXContextMenu>("adxContextMenu1");
				EditorHost editor = new EditorHost(d.Surface, menu, "Controls");
				editor.OnShown = form =>
				{
					FormDriver.ClickToolBar(form, typeof(ADXCommandBarButton));
					FormDriver.ClickToolBar(form, typeof(ADXCommandBarPopup));
					FormDriver.Select(form, "adxCommandBarPopup1");
					FormDriver.Click(form, "upButton");
					FormDriver.Ok(form);
				};
				editor.Edit(new ADXContextMenuCollectionEditor(typeof(ADXCommandBarControlCollection)));

				Assert.Equal(new[] { "adxCommandBarPopup1", "adxCommandBarButton1" }, menu.Controls.Cast<ADXCommandBarControl>().Select(c => c.Site.Name));
			}
		}

		/// <summary>Adds a button in the editor, deletes it again and closes the form by its caption button.</summary>
		private static void AddDeleteAndClose<T>(string name, System.Drawing.Design.UITypeEditor collectionEditor) where T : ADXCommandBar
		{
			using (DesignHost d = new DesignHost())
			{
				T bar = d.Create<T>(name);
				EditorHost editor = new EditorHost(d.Surface, bar, "Controls");
				editor.OnShown = form =>
				{
					FormDriver.ClickToolBar(form, typeof(ADXCommandBarButton));
					FormDriver.Select(form, "adxCommandBarButton1");
					FormDriver.ClickToolBar(form, "remove");
					form.Close();
				};
				editor.Edit(collectionEditor);

				Assert.Null(d.Host.Container.Components["adxCommandBarButton1"]);
				Assert.Empty(bar.Controls);
			}
		}

		[Fact]
		public void MenuEditors_AControlAddedAndDeletedBeforeTheFormCloses_LeavesTheMenu()
		{
			AddDeleteAndClose<ADXMainMenu>("adxMainMenu1", new ADXMainMenuCollectionEditor(typeof(ADXCommandBarControlCollection)));
			AddDeleteAndClose<ADXCommandBar>("adxCommandBar1", new ADXCommandBarCollectionEditor(typeof(ADXCommandBarControlCollection)));
			AddDeleteAndClose<ADXContextMenu>("adxContextMenu1", new ADXContextMenuCollectionEditor(typeof(ADXCommandBarControlCollection)));
		}
	}
}
