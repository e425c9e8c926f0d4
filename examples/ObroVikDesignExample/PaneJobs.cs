using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Windows.Forms;
using ObroVik.Design;
using ObroVik.MSO;

namespace ObroVikDesignExample
{
	/// <summary>
	/// The in-place panes of the backstage view, the ribbon context menu, the Office menu and the
	/// Quick Access Toolbar: each is opened on a component of the module, edited through its tool
	/// strip (add, move, delete) and its Properties command (a rename in the property grid), and
	/// photographed; the controls it leaves are printed.
	/// </summary>
	internal static class PaneJobs
	{
		private static T Create<T>(IDesignerHost host, string caption) where T : ADXRibbonCustomControl
		{
			T c = (T)host.CreateComponent(typeof(T));
			c.Caption = caption;
			return c;
		}

		/// <summary>Renames the control selected in the pane as the user does: Properties, then Caption in the property grid.</summary>
		public static void Rename(VisualDesigner visual, IDesignerHost host, string caption)
		{
			FormDriver.ClickToolStrip(visual.View, "Properties");
			object selected = ((ISelectionService)host.GetService(typeof(ISelectionService))).PrimarySelection;
			TypeDescriptor.GetProperties(selected)["Caption"].SetValue(selected, caption);
			Application.DoEvents();
		}

		public static void Run(IDesignerHost host, VisualDesigner visual, Form window, string shots)
		{
			ADXBackstageView backstage = Create<ADXBackstageView>(host, "");
			ADXBackstageTab tab = Create<ADXBackstageTab>(host, "Studio");
			ADXBackstageGroup images = Create<ADXBackstageGroup>(host, "Images");
			images.TopItems.Add(Create<ADXBackstageRegularButton>(host, "Open image"));
			tab.FirstColumn.Add(images);
			backstage.Controls.Add(tab);
			backstage.Controls.Add(Create<ADXBackstageFastCommandButton>(host, "Save to studio"));
			visual.SelectComponent(backstage);
			Application.DoEvents();
			FormDriver.SelectNode(visual.View, "SecondColumn");
			FormDriver.ClickToolStrip(visual.View, "ADXBackstageGroup");
			Rename(visual, host, "Recent designs");
			FormDriver.SelectNode(visual.View, "TopItems");
			FormDriver.ClickToolStrip(visual.View, "ADXBackstageHyperlink");
			Rename(visual, host, "Design gallery");
			FormDriver.SelectNode(visual.View, "TopItems");
			FormDriver.ClickToolStrip(visual.View, "ADXBackstageCheckBox");
			Rename(visual, host, "Keep the slide size");
			FormDriver.ClickToolStrip(visual.View, "Move Up");
			FormDriver.SelectNode(visual.View, "Save to studio");
			FormDriver.ClickToolStrip(visual.View, "Move Up");
			FormDriver.SelectNode(visual.View, "Images");
			FormDriver.Screenshot(window, Path.Combine(shots, "designer-backstage-pane.png"));
			Print(backstage, "");

			ADXRibbonContextMenu context = Create<ADXRibbonContextMenu>(host, "");
			context.Controls.Add(Create<ADXRibbonButton>(host, "Copy to studio"));
			ADXRibbonMenu effects = Create<ADXRibbonMenu>(host, "Effects");
			effects.Controls.Add(Create<ADXRibbonButton>(host, "Blur"));
			context.Controls.Add(effects);
			visual.SelectComponent(context);
			Application.DoEvents();
			FormDriver.ClickToolStrip(visual.View, "ADXRibbonMenuSeparator");
			FormDriver.SelectNode(visual.View, context.Site.Name);
			FormDriver.ClickToolStrip(visual.View, "ADXRibbonCheckBox");
			Rename(visual, host, "Keep ratio");
			FormDriver.SelectNode(visual.View, "Effects");
			FormDriver.ClickToolStrip(visual.View, "ADXRibbonButton");
			Rename(visual, host, "Sharpen");
			FormDriver.SelectNode(visual.View, "Keep ratio");
			FormDriver.ClickToolStrip(visual.View, "Move Up");
			FormDriver.Screenshot(window, Path.Combine(shots, "designer-contextmenu-pane.png"));
			Print(context, "");

			ADXRibbonOfficeMenu office = Create<ADXRibbonOfficeMenu>(host, "");
			office.Controls.Add(Create<ADXRibbonButton>(host, "Open in studio"));
			office.Controls.Add(Create<ADXRibbonButton>(host, "Export to studio"));
			visual.SelectComponent(office);
			Application.DoEvents();
			FormDriver.ClickToolStrip(visual.View, "ADXRibbonSplitButton");
			Rename(visual, host, "Recent projects");
			FormDriver.SelectNode(visual.View, "Export to studio");
			FormDriver.ClickToolStrip(visual.View, "Delete");
			FormDriver.Screenshot(window, Path.Combine(shots, "designer-officemenu-pane.png"));
			Print(office, "");

			ADXRibbonQuickAccessToolbar qat = Create<ADXRibbonQuickAccessToolbar>(host, "");
			qat.Controls.Add(Create<ADXRibbonButton>(host, "Studio"));
			visual.SelectComponent(qat);
			Application.DoEvents();
			FormDriver.ClickToolStrip(visual.View, "ADXRibbonSeparator");
			FormDriver.SelectNode(visual.View, qat.Site.Name);
			FormDriver.ClickToolStrip(visual.View, "ADXRibbonButton");
			Rename(visual, host, "Capture");
			FormDriver.ClickToolStrip(visual.View, "Move Up");
			FormDriver.Screenshot(window, Path.Combine(shots, "designer-qat-pane.png"));
			Print(qat, "");
		}

		private static void Print(ADXRibbonCustomControl control, string indent)
		{
			Console.WriteLine(indent + control.GetType().Name + " " + control.Site.Name + " \"" + control.Caption + "\"");
			foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(control))
				if (p.PropertyType == typeof(ADXRibbonControlCollection) && !p.IsReadOnly)
					foreach (ADXRibbonCustomControl child in (ADXRibbonControlCollection)p.GetValue(control))
						Print(child, indent + "  " + (p.Name == "Controls" ? "" : p.Name + ": "));
		}
	}
}
