using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Reflection;
using ObroVik.Design;
using ObroVik.MSO;
using ObroVikDesignExample;
using Xunit;

namespace ObroVikDesign.Tests
{
	/// <summary>What a design surface gives the framework's components: the designers and editors their attributes name.</summary>
	public class DesignSurfaceJoinTests
	{
		/// <summary>Opens editor on the property of component through the host and closes its form once shown; returns the form's title and the types its Add button offers.</summary>
		private static Tuple<string, Type[]> Open(DesignHost d, IComponent component, string property, UITypeEditor editor)
		{
			string title = null;
			EditorHost host = new EditorHost(d.Surface, component, property);
			host.OnShown = form =>
			{
				title = form.Text;
				form.Close();
			};
			host.Edit(editor);
			Type[] offered = (Type[])typeof(CollectionEditor).GetProperty("NewItemTypes", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor, null);
			return Tuple.Create(title, offered);
		}

		[Fact]
		public void CommandBar_GetsItsDesignerAndControlsEditor_AndTheCollectionEditorsOpenTheirForms()
		{
			using (DesignHost d = new DesignHost())
			{
				ADXCommandBar bar = d.Create<ADXCommandBar>("adxCommandBar1");
				Assert.IsType<ADXCommandBarDesigner>(d.Host.GetDesigner(bar));
				Assert.IsType<ADXCommandBarCollectionEditor>(TypeDescriptor.GetProperties(bar)["Controls"].GetEditor(typeof(UITypeEditor)));

				// The plain collection editors: of the bar's control collection, of a popup's controls and of a drop-down's items.
				Tuple<string, Type[]> controls = Open(d, bar, "Controls", (UITypeEditor)TypeDescriptor.GetEditor(bar.Controls, typeof(UITypeEditor)));
				Assert.Equal("ADXCommandBarControl Collection Editor", controls.Item1);
				Assert.Equal(new[] { typeof(ADXCommandBarButton), typeof(ADXCommandBarComboBox), typeof(ADXCommandBarEdit), typeof(ADXCommandBarPopup),
					typeof(ADXCommandBarDropDownList), typeof(ADXCommandBarControl), typeof(ADXCommandBarAdvancedControl) }, controls.Item2);

				ADXCommandBarPopup popup = d.Create<ADXCommandBarPopup>("adxCommandBarPopup1");
				Assert.IsType<ADXCommandBarPopupDesigner>(d.Host.GetDesigner(popup));
				UITypeEditor popupEditor = (UITypeEditor)TypeDescriptor.GetProperties(popup)["Controls"].GetEditor(typeof(UITypeEditor));
				Tuple<string, Type[]> popupControls = Open(d, popup, "Controls", popupEditor);
				Assert.IsType<ADXCommandBarPopupControlCollectionEditor>(popupEditor);
				Assert.Equal("ADXCommandBarControl Collection Editor", popupControls.Item1);
				Assert.Equal(new[] { typeof(ADXCommandBarButton), typeof(ADXCommandBarComboBox), typeof(ADXCommandBarEdit), typeof(ADXCommandBarPopup),
					typeof(ADXCommandBarControl) }, popupControls.Item2);

				ADXRibbonDropDown dropDown = d.Create<ADXRibbonDropDown>("adxRibbonDropDown1");
				Assert.IsType<ADXRibbonComponentDesigner>(d.Host.GetDesigner(dropDown));
				UITypeEditor itemsEditor = (UITypeEditor)TypeDescriptor.GetProperties(dropDown)["Items"].GetEditor(typeof(UITypeEditor));
				Tuple<string, Type[]> items = Open(d, dropDown, "Items", itemsEditor);
				Assert.IsType<ADXRibbonItemCollectionEditor>(itemsEditor);
				Assert.Equal("ADXRibbonItem Collection Editor", items.Item1);
				Assert.Equal(new[] { typeof(ADXRibbonItem) }, items.Item2);
			}
		}
	}
}
