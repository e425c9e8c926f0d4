using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using ObroVik.Design;
using ObroVik.MSO;

namespace ObroVikDesignExample
{
	/// <summary>
	/// Plays Visual Studio's part for the add-in designers: a design surface holding an add-in
	/// module with a command bar, a ribbon tab and a context menu, whose controls are edited
	/// through the designers' collection editors. The surface gives each component the designer,
	/// and each property the editor, that the component's attributes name. Each editor form is
	/// driven as a user would (tool bar, tree, property grid, OK) and photographed; the controls
	/// it leaves are printed.
	/// Usage: ObroVikDesignExample.exe [folder for the screenshots]
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			string shots = args.Length > 0 ? args[0] : "screenshots";
			Directory.CreateDirectory(shots);
			Application.EnableVisualStyles();
			// The editor forms borrow the layout of the framework's own collection editor; Mono's
			// System.Design has none, so the host hands out the copy it carries.
			AppDomain.CurrentDomain.ResourceResolve += (sender, e) =>
				e.Name == "System.ComponentModel.Design.CollectionEditor.resources" ? typeof(Program).Assembly : null;

			// The module's own root designer (AddinModuleDesigner) can't be made under Mono: the host gives it a plain one.
			TypeDescriptor.AddAttributes(typeof(ADXAddinModule), new DesignerAttribute(typeof(HostRootDesigner), typeof(IRootDesigner)));
			DesignSurface surface = new DesignSurface();
			((IServiceContainer)surface.GetService(typeof(IServiceContainer))).AddService(typeof(INameCreationService), new NameCreator());
			surface.BeginLoad(typeof(ADXAddinModule));
			IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));

			ADXCommandBar bar = (ADXCommandBar)host.CreateComponent(typeof(ADXCommandBar), "adxCommandBar1");
			bar.CommandBarName = "Studio Tools";
			ADXRibbonTab tab = (ADXRibbonTab)host.CreateComponent(typeof(ADXRibbonTab), "adxRibbonTab1");
			tab.Caption = "Studio";
			ADXContextMenu menu = (ADXContextMenu)host.CreateComponent(typeof(ADXContextMenu), "adxContextMenu1");
			menu.CommandBarName = "Cell";
			foreach (IComponent c in new IComponent[] { bar, tab, menu })
				Console.WriteLine(c.Site.Name + ": designer " + host.GetDesigner(c).GetType().Name + ", Controls editor "
					+ TypeDescriptor.GetProperties(c)["Controls"].GetEditor(typeof(UITypeEditor)).GetType().Name);

			EditorHost barEditor = new EditorHost(surface, bar, "Controls");
			barEditor.OnShown = form =>
			{
				FormDriver.ClickToolBar(form, typeof(ADXCommandBarButton));
				FormDriver.ClickToolBar(form, typeof(ADXCommandBarButton));
				FormDriver.ClickToolBar(form, typeof(ADXCommandBarPopup));
				FormDriver.Select(form, "adxCommandBarPopup1");
				FormDriver.SetProperty(form, "Caption", "Export");
				FormDriver.Select(form, "adxCommandBarButton1");
				FormDriver.SetProperty(form, "Caption", "Open");
				FormDriver.Select(form, "adxCommandBarButton2");
				FormDriver.ClickToolBar(form, "remove");
				FormDriver.Select(form, "Export");
				FormDriver.Click(form, "upButton");
				FormDriver.Screenshot(form, Path.Combine(shots, "commandbar-editor.png"));
				FormDriver.Ok(form);
			};
			barEditor.Edit();
			Print("Command bar " + bar.CommandBarName, bar.Controls);

			EditorHost tabEditor = new EditorHost(surface, tab, "Controls");
			tabEditor.OnShown = form =>
			{
				FormDriver.Select(form, "Studio");
				FormDriver.ClickToolBar(form, typeof(ADXRibbonGroup));
				FormDriver.Select(form, "adxRibbonGroup1");
				FormDriver.SetProperty(form, "Caption", "Images");
				FormDriver.ClickToolBar(form, typeof(ADXRibbonButton));
				FormDriver.ClickToolBar(form, typeof(ADXRibbonMenu));
				FormDriver.Select(form, "adxRibbonButton1");
				FormDriver.SetProperty(form, "Caption", "Open image");
				FormDriver.Select(form, "adxRibbonMenu1");
				FormDriver.SetProperty(form, "Caption", "Effects");
				FormDriver.Click(form, "upButton");
				FormDriver.Screenshot(form, Path.Combine(shots, "ribbon-editor.png"));
				FormDriver.Ok(form);
			};
			tabEditor.Edit();
			PrintRibbon(tab, "");

			EditorHost menuEditor = new EditorHost(surface, menu, "Controls");
			menuEditor.OnShown = form =>
			{
				FormDriver.ClickToolBar(form, typeof(ADXCommandBarButton));
				FormDriver.ClickToolBar(form, typeof(ADXCommandBarButton));
				FormDriver.Select(form, "adxCommandBarButton2");
				FormDriver.SetProperty(form, "Caption", "Copy to studio");
				FormDriver.Select(form, "adxCommandBarButton3");
				FormDriver.SetProperty(form, "Caption", "Paste from studio");
				FormDriver.Click(form, "upButton");
				FormDriver.Screenshot(form, Path.Combine(shots, "contextmenu-editor.png"));
				FormDriver.Ok(form);
			};
			menuEditor.Edit();
			Print("Context menu " + menu.CommandBarName, menu.Controls);

			// The module's designer view: the surface of "add" commands over the component view,
			// and the in-place pane of the selected component below it.
			using (Form window = new Form { Text = "AddinModule [Design]", ClientSize = new System.Drawing.Size(900, 640) })
			using (VisualDesigner visual = new VisualDesigner(null))
			{
				Panel componentView = new Panel { BackColor = System.Drawing.SystemColors.Window };
				visual.Initialize(host.GetDesigner(host.RootComponent), componentView, host, "AddinModule", true, true);
				// Visual Studio shows the view (its Load) before it sizes it to the window: it starts
				// with no height and fills the window once shown.
				visual.View.Size = System.Drawing.Size.Empty;
				window.Controls.Add(visual.View);
				window.Shown += delegate
				{
					visual.View.Dock = DockStyle.Fill;
					Timer once = new Timer { Interval = 300 };
					once.Tick += delegate
					{
						once.Dispose();
						// The user drags the splitter up to give the in-place designer room.
						visual.View.Controls["BottomLayout"].Height = 320;
						visual.SelectComponent(bar);
						Application.DoEvents();
						// The pane's own tool strip adds a button to the selected bar.
						FormDriver.ClickToolStrip(visual.View, "ADXCommandBarButton");
						FormDriver.Screenshot(window, Path.Combine(shots, "designer-commandbar-pane.png"));
						Print("Command bar after the in-place designer added a button", bar.Controls);
						visual.SelectComponent(tab);
						Application.DoEvents();
						FormDriver.Screenshot(window, Path.Combine(shots, "designer-ribbon-pane.png"));
						PaneJobs.Run(host, visual, window, shots);
						window.Close();
					};
					once.Start();
				};
				window.ShowDialog();
			}

			Console.WriteLine("Components on the surface: " + host.Container.Components.Count);
			surface.Dispose();
		}

		private static void Print(string title, ADXBaseControlCollection controls)
		{
			Console.WriteLine(title + ":");
			foreach (ADXCommandBarControl c in controls)
				Console.WriteLine("  " + c.GetType().Name + " " + c.Site.Name + " \"" + c.Caption + "\"");
		}

		private static void PrintRibbon(ADXRibbonCustomControl control, string indent)
		{
			Console.WriteLine(indent + control.GetType().Name + " " + control.Site.Name + " \"" + control.Caption + "\"");
			IADXRibbonComponent r = control.AsRibbon;
			if (r.Controls != null)
				foreach (ADXRibbonCustomControl child in r.Controls)
					PrintRibbon(child, indent + "  ");
		}
	}
}
