using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Win32;
using ObroVik.MSO;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObroVik.Tests
{
	/// <summary>A module as an add-in builds it: a tab with a group holding a button, a gallery and a dialog box launcher, and a command bar.</summary>
	[ProgId("ObroVik.Tests.TestModule"), Guid("5B0C1B6E-2F4A-4C39-9C55-3E7D2A9F1A01")]
	public class TestModule : ADXAddinModule
	{
		public readonly List<string> Events = new List<string>();
		public readonly ADXRibbonTab Tab;
		public readonly ADXRibbonGroup Group;
		public readonly ADXRibbonButton Button;
		public readonly ADXRibbonGallery Gallery;
		public readonly ADXRibbonDialogBoxLauncher Launcher;
		public readonly ADXCommandBarButton BarButton;

		public TestModule()
		{
			Tab = new ADXRibbonTab(GetContainer()) { Caption = "Studio", Ribbons = ADXRibbons.msrPowerPointPresentation };
			Group = new ADXRibbonGroup(GetContainer()) { Caption = "Tools", Ribbons = ADXRibbons.msrPowerPointPresentation };
			Launcher = new ADXRibbonDialogBoxLauncher(GetContainer());
			Button = new ADXRibbonButton(GetContainer()) { Caption = "Open", Size = ADXRibbonXControlSize.RibbonXControlSizeLarge };
			Gallery = new ADXRibbonGallery(GetContainer()) { Caption = "Designs", Columns = 8, Rows = 5 };
			Gallery.Items.Add(new ADXRibbonButton { Caption = "first" });
			Gallery.Items.Add(new ADXRibbonButton { Caption = "second" });
			Tab.Controls.Add(Group);
			Group.Controls.Add(Launcher);
			Group.Controls.Add(Button);
			Group.Controls.Add(Gallery);
			ADXCommandBar bar = new ADXCommandBar(GetContainer()) { CommandBarName = "Studio bar", SupportedApps = ADXOfficeHostApp.ohaPowerPoint, Temporary = true };
			BarButton = new ADXCommandBarButton(GetContainer()) { Caption = "Launch", ControlTag = "launch" };
			bar.Controls.Add(BarButton);
			TaskPanes.Add(new ADXTaskPane { ControlProgID = "System.Windows.Forms.UserControl", Title = "Pane", Visible = false, SupportedApps = ADXOfficeHostApp.ohaPowerPoint });
			AddinName = "Test add-in";
			SupportedApps = ADXOfficeHostApp.ohaPowerPoint;
			AddinInitialize += (s, e) => Events.Add("Initialize");
			AddinStartupComplete += (s, e) => Events.Add("StartupComplete");
			AddinBeginShutdown += (s, e) => Events.Add("BeginShutdown");
			AddinFinalize += (s, e) => Events.Add("Finalize");
		}
	}

	public class AddinModuleTests
	{
		private static readonly Array NoCustom = new object[0];
		private const string PowerPointRibbon = "Microsoft.PowerPoint.Presentation";

		private static XElement Ribbon(ADXAddinModule module)
		{
			return XElement.Parse(module.GetCustomUI(PowerPointRibbon));
		}

		private static XElement ById(XElement root, string id)
		{
			return root.Descendants().Single(e => (string)e.Attribute("id") == id);
		}

		[Fact]
		public void HostConnection_RaisesLifecycleEventsInOrder()
		{
			PowerPoint.Application app = new PowerPoint.Application();
			TestModule module = new TestModule();
			Array custom = NoCustom;
			module.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
			Assert.Same(app, module.HostApplication);
			Assert.Equal(ADXOfficeHostApp.ohaPowerPoint, module.HostType);
			module.CTPFactoryAvailable(app.TaskPaneFactory);
			module.OnAddInsUpdate(ref custom);
			module.OnStartupComplete(ref custom);
			// The task pane was asked of the host's factory, and follows the module's pane.
			CustomTaskPane pane = Assert.Single(app.TaskPaneFactory.Panes);
			Assert.IsType<System.Windows.Forms.UserControl>(pane.ContentControl);
			Assert.False(pane.Visible);
			module.TaskPanes[0].Visible = true;
			Assert.True(pane.Visible);
			module.OnBeginShutdown(ref custom);
			module.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
			Assert.Equal(new[] { "Initialize", "StartupComplete", "BeginShutdown", "Finalize" }, module.Events);
			Assert.Null(module.HostApplication);
			Assert.Empty(app.TaskPaneFactory.Panes);

			// A host that connects the add-in after its own start sends no OnStartupComplete.
			TestModule late = new TestModule();
			late.OnConnection(app, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom);
			Assert.Equal(new[] { "Initialize", "StartupComplete" }, late.Events);
		}

		[Fact]
		public void GetCustomUI_BuildsRibbonXmlFromComponents()
		{
			TestModule module = new TestModule();
			XElement ui = Ribbon(module);
			XNamespace ns = "http://schemas.microsoft.com/office/2006/01/customui";
			Assert.Equal(ns + "customUI", ui.Name);
			XElement tab = ui.Descendants(ns + "tab").Single();
			XElement group = tab.Elements(ns + "group").Single();
			Assert.Equal(new[] { "button", "gallery", "dialogBoxLauncher" }, group.Elements().Select(e => e.Name.LocalName));
			XElement gallery = group.Element(ns + "gallery");
			Assert.Equal("8", (string)gallery.Attribute("columns"));
			Assert.Equal("ribbon_OnSelect", (string)gallery.Attribute("onAction"));
			// Every control has an id of its own although none was given one.
			string[] ids = ui.Descendants().Select(e => (string)e.Attribute("id")).Where(id => id != null).ToArray();
			Assert.Equal(5, ids.Length);
			Assert.Equal(ids.Length, ids.Distinct().Count());
			Assert.All(ids, id => Assert.False(string.IsNullOrEmpty(id)));
			// A ribbon the module's controls don't name gets nothing.
			Assert.Null(module.GetCustomUI("Microsoft.Word.Document"));
		}

		[Fact]
		public void RibbonCallbacks_ReachPropertyChangingAndClickHandlers()
		{
			TestModule module = new TestModule();
			XElement ui = Ribbon(module);
			string buttonId = ui.Descendants().Single(e => e.Name.LocalName == "button" && e.Parent.Name.LocalName == "group").Attribute("id").Value;
			string galleryId = ui.Descendants().Single(e => e.Name.LocalName == "gallery").Attribute("id").Value;

			List<ADXControlPropertyType> asked = new List<ADXControlPropertyType>();
			module.Button.PropertyChanging += (s, e) =>
			{
				asked.Add(e.PropertyType);
				if (e.PropertyType == ADXControlPropertyType.cpCaption)
					e.Value = e.Value + "...";
			};
			Assert.Equal("Open...", module.ribbon_GetLabel(new RibbonControl(buttonId)));
			Assert.Equal(ADXControlPropertyType.cpCaption, Assert.Single(asked));

			string clicked = null;
			module.Button.OnClick += (s, control, pressed) => clicked = control.Id;
			module.ribbon_OnAction(new RibbonControl(buttonId));
			Assert.Equal(buttonId, clicked);

			int chosen = -1;
			module.Gallery.OnAction += (s, control, id, index) => chosen = index;
			Assert.Equal(2, module.ribbon_GetItemCount(new RibbonControl(galleryId)));
			module.ribbon_OnSelect(new RibbonControl(galleryId), galleryId + "_item1", 1);
			Assert.Equal(1, chosen);
			Assert.Equal(1, module.Gallery.SelectedItemIndex);

			// Once the ribbon is loaded, a changed property makes the host read the control again.
			RibbonUI hostRibbon = new RibbonUI();
			ObroVik.MSO.IRibbonUI loaded = null;
			module.OnRibbonLoaded += (s, r) => loaded = r;
			module.ribbon_OnLoad(hostRibbon);
			Assert.NotNull(loaded);
			module.Button.Visible = false;
			Assert.Contains(buttonId, hostRibbon.InvalidatedControls);
			Assert.False(module.ribbon_GetVisible(new RibbonControl(buttonId)));
			Assert.Throws<ArgumentException>(() => module.ribbon_OnAction(new RibbonControl("unknown")));
		}

		[Fact]
		public void HostWithoutRibbon_GetsCommandBarsWhoseButtonsClick()
		{
			PowerPoint.Application app = new PowerPoint.Application("11.0");
			TestModule module = new TestModule();
			int clicks = 0;
			module.BarButton.Click += sender => clicks++;
			Array custom = NoCustom;
			module.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
			module.OnStartupComplete(ref custom);
			CommandBar bar = app.CommandBars["Studio bar"];
			CommandBarButton button = (CommandBarButton)app.CommandBars.FindControl(null, null, "launch", null);
			Assert.Equal("Launch", button.Caption);
			button.Execute();
			Assert.Equal(1, clicks);
			module.OnDisconnection(ext_DisconnectMode.ext_dm_UserClosed, ref custom);
			Assert.Throws<ArgumentException>(() => app.CommandBars["Studio bar"]);

			// A host with a ribbon gets no command bars.
			PowerPoint.Application ribbonHost = new PowerPoint.Application();
			new TestModule().OnConnection(ribbonHost, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom);
			Assert.Equal(1, ribbonHost.CommandBars.Count);
		}

		[Fact]
		public void Registration_WritesKeysTheHostFindsTheAddinByAndRemovesThem()
		{
			const string key = @"Software\Microsoft\Office\PowerPoint\AddIns\ObroVik.Tests.TestModule";
			ADXAddinModule.ADXRegister(typeof(TestModule));
			try
			{
				using (RegistryKey k = Registry.CurrentUser.OpenSubKey(key))
				{
					Assert.NotNull(k);
					Assert.Equal("Test add-in", k.GetValue("FriendlyName"));
					Assert.Equal(3, k.GetValue("LoadBehavior"));
				}
				// The host lists the add-in and, connecting it, creates the module by its ProgID.
				PowerPoint.Application app = new PowerPoint.Application();
				app.COMAddIns.Update();
				COMAddIn addin = app.COMAddIns.Item("ObroVik.Tests.TestModule");
				addin.Connect = true;
				TestModule module = Assert.IsType<TestModule>(addin.Object);
				Assert.Equal(new[] { "Initialize", "StartupComplete" }, module.Events);
				Assert.Contains("ribbon_OnLoad", addin.RibbonXml);
			}
			finally
			{
				ADXAddinModule.ADXUnregister(typeof(TestModule));
			}
			Assert.Null(Registry.CurrentUser.OpenSubKey(key));
			Assert.Null(Registry.CurrentUser.OpenSubKey(@"Software\Classes\ObroVik.Tests.TestModule"));
		}
	}
}
