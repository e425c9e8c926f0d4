using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Core;
using PowerPointSlides = Microsoft.Office.Interop.PowerPoint.Slides;
using Xunit;

namespace TelraTor.Tests
{
	/// <summary>The add-in's jobs, each through its ribbon control as PowerPoint calls it.</summary>
	public class AddinJobsTests
	{
		private static int Counter(string key)
		{
			string file = PowerPoint.CommonData("PowerStudio/Statistics.ini");
			string line = File.Exists(file) ? File.ReadAllLines(file).FirstOrDefault(l => l.StartsWith(key + "=")) : null;
			return line == null ? 0 : int.Parse(line.Substring(key.Length + 1));
		}

		[Fact]
		public void Start_HidesTheStudioAndOffersRegistrationWhenNoLicenceIsStored()
		{
			int sessions = Counter("Sessions");
			PowerPoint pp = null;
			List<Form> dialogs = Dialogs.Answer(() => pp = new PowerPoint());
			using (pp)
			{
				// The data folder and the loggers are set up, the studio's groups hidden.
				Assert.True(Directory.Exists(PowerPoint.CommonData("PowerStudio")));
				Assert.NotNull(PowerPoint.State("SessionHost"));
				Assert.False(pp.Visible("adxRibbonGroupStudio"));
				Assert.False(pp.Visible("adxRibbonGroupDesign"));
				Assert.False(pp.Visible("adxRibbonGroupHelp"));
				Assert.True(pp.Visible("adxRibbonGroupActivation"));
				Assert.True(pp.Visible("adxRibbonGroupBuyNow"));
				// The licence check ran on the host's property query and found no licence: nothing else is shown.
				Assert.False(pp.Visible("ribbonGroupMenus"));
				Assert.True(Counter("Sessions") > sessions);
				Assert.Empty(pp.Errors);
				Assert.False((bool)PowerPoint.State("licenseValid"));
			}
			Assert.Empty(dialogs);
		}

		/// <summary>Stores a licence code for the add-in, as a registration would (an empty one removes it).</summary>
		private static void StoreLicenceCode(string code)
		{
			Type checkerType = typeof(AddinModule).Assembly.GetType("Support.LicenseChecker");
			object checker = Activator.CreateInstance(checkerType, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new object[] { string.Empty }, null);
			Type product = typeof(AddinModule).Assembly.GetType("Support.LicenseProduct");
			checkerType.GetMethod("SetProduct").Invoke(checker, new[] { product.GetField("ProductId", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null) });
			checkerType.GetMethod("SetKey").Invoke(checker, new object[] { code });
			checkerType.GetMethod("Save").Invoke(checker, null);
		}

		[Fact]
		public void Register_WithAStoredCodeThatIsNotValid_AsksForRegistrationAndKeepsTheStudioHidden()
		{
			using (PowerPoint pp = new PowerPoint())
			{
				// With no code stored, the key made from the (hidden) default code is empty: nothing to check.
				Assert.Empty(Dialogs.Answer(() => pp.Click("ribbonButtonRegister")));

				StoreLicenceCode(Convert.ToBase64String(Encoding.ASCII.GetBytes("\x10\x00not a signed licence")));
				try
				{
					List<Form> dialogs = Dialogs.Answer(() => pp.Click("ribbonButtonRegister"));

					Assert.IsType<frmNewReg>(Assert.Single(dialogs));
					Assert.False((bool)PowerPoint.State("licenseValid"));
					Assert.False(pp.Visible("adxRibbonGroupStudio"));
					Assert.True(pp.Visible("adxRibbonGroupActivation"));
					Assert.True(pp.Visible("adxRibbonGroupBuyNow"));
					Assert.False(pp.Field<ObroVik.MSO.ADXTaskPane>("adxTaskPane2007").Visible);
				}
				finally
				{
					StoreLicenceCode(string.Empty);
				}
			}
		}

		[Fact]
		public void Update_StartsTheTutorialPage_WhichMonoCannotOpen()
		{
			using (PowerPoint pp = new PowerPoint())
			{
				Assert.Empty(Dialogs.Answer(() => pp.Click("ribbonButtonUpdate")));

				// The page is started through the shell; Mono has no handler for it, and the add-in logs that.
				string error = Assert.Single(pp.Errors);
				Assert.Contains("Win32Exception", error);
				Assert.Contains("OpenTutorial", error);
			}
		}

		[Fact]
		public void Help_ShowsTheFirstTipAndKeepsTheTipsFile()
		{
			using (PowerPoint pp = new PowerPoint())
			{
				string tip = null;
				List<Form> dialogs = Dialogs.Answer(() => pp.Click("ribbonButtonHelp"), f =>
				{
					tip = Dialogs.Field<RichTextBox>(f, "rtbTips").Text;
					f.Close();
				});

				Assert.IsType<frmTips>(Assert.Single(dialogs));
				Assert.StartsWith("Tip of the day: PodiumPowerPoint can be used", tip);
				string tips = File.ReadAllText(PowerPoint.CommonData("TelraTor/PodiumPowerPoint.ini"));
				Assert.Contains("Show=12", tips);
			}
		}

		[Fact]
		public void About_ShowsTheAboutBoxFromTheGroupAndFromTheOfficeMenu()
		{
			using (PowerPoint pp = new PowerPoint())
			{
				string message = null;
				List<Form> dialogs = Dialogs.Answer(() => pp.Click("ribbonButtonPreview"), f =>
				{
					message = Dialogs.Field<Label>(f, "lblMessage").Text;
					f.Close();
				});
				// The Office menu's design menu is dynamic (and hidden): its items exist once the host asks for its content.
				pp.Host.Call("ribbon_GetContent", pp.Control("ribbonMenuDesign"));
				dialogs.AddRange(Dialogs.Answer(() => pp.Click("ribbonButtonApply")));

				Assert.Equal(2, dialogs.Count);
				Assert.All(dialogs, f => Assert.Equal("Support.frmAboutBox", f.GetType().FullName));
				Assert.Equal("StyleMessage3", message);
				Assert.Empty(pp.Errors);
			}
		}

		[Fact]
		public void Activate_TogglesTheTaskPane()
		{
			using (PowerPoint pp = new PowerPoint())
			{
				ObroVik.MSO.ADXTaskPane pane = pp.Field<ObroVik.MSO.ADXTaskPane>("adxTaskPane2007");
				ObroVik.MSO.ADXRibbonButton button = pp.Field<ObroVik.MSO.ADXRibbonButton>("ribbonButtonActivate");
				Assert.False(pane.Visible);

				pp.Click("ribbonButtonActivate");
				Assert.True(pane.Visible);
				Assert.True(button.Pressed);

				pp.Click("ribbonButtonActivate");
				Assert.False(pane.Visible);
				Assert.False(button.Pressed);
			}
		}

		[Fact]
		public void BuyNowSettingsAndExport_StartTheToolBesideTheAddinAndTryTheDocumentAndThePage()
		{
			// The activation tool is another program, installed beside the add-in: here a script noting its start,
			// at the path the add-in builds (the base folder and "Bin\\...", joined with no separator).
			string tool = AppDomain.CurrentDomain.BaseDirectory + "Bin/DalreNiaActivation.exe";
			string started = Path.Combine(Path.GetTempPath(), "telrator-tests-tool-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.GetDirectoryName(tool));
			File.WriteAllText(tool, "#!/bin/sh\necho started > '" + started + "'\n");
			Process.Start("chmod", "+x '" + tool + "'").WaitForExit();
			try
			{
				using (PowerPoint pp = new PowerPoint())
				{
					pp.Click("ribbonButtonBuyNow");
					for (int i = 0; i < 50 && !File.Exists(started); i++)
						Thread.Sleep(100);
					Assert.True(File.Exists(started));
					Assert.Empty(pp.Errors);

					// The guide is a document path relative to the working folder, started through the shell
					// (which Mono can't do); the support page's address is a hidden string, so empty.
					pp.Click("ribbonButtonSettings");
					pp.Click("ribbonButtonExport");

					Assert.Equal(2, pp.Errors.Count);
					Assert.Contains("OpenExternalTool", pp.Errors[0]);
					Assert.Contains("InvalidOperationException", pp.Errors[1]);
					Assert.Contains("OpenSupportPage", pp.Errors[1]);
				}
			}
			finally
			{
				File.Delete(tool);
				File.Delete(started);
			}
		}

		[Fact]
		public void Options_DeactivatesOfflineHidesThePaneAndOffersTheLicenceAgain()
		{
			using (PowerPoint pp = new PowerPoint())
			{
				pp.Click("ribbonButtonActivate");
				string code = null;
				bool enabledAtOpen = true, enabledByWord = false;
				List<Form> dialogs = Dialogs.Answer(() => pp.Click("ribbonButtonOptions"), f =>
				{
					Button deactivate = Dialogs.Field<Button>(f, "deactivateButton");
					enabledAtOpen = deactivate.Enabled;
					Dialogs.Field<TextBox>(f, "confirmTextBox").Text = "MashActivate";
					enabledByWord = deactivate.Enabled;
					deactivate.PerformClick();
					code = Dialogs.Field<TextBox>(f, "codeTextBox").Text;
					f.Close();
				});

				Assert.IsType<frmDeactivation>(Assert.Single(dialogs));
				Assert.False(enabledAtOpen);
				Assert.True(enabledByWord);
				// No activation server is set, so nothing is posted: the code for a manual deactivation is shown.
				Assert.Matches("^([^_]{5}_){6}..-[0-9A-F]{40}$", code);
				Assert.False(pp.Field<ObroVik.MSO.ADXTaskPane>("adxTaskPane2007").Visible);
				Assert.False(pp.Visible("adxRibbonGroupStudio"));
				Assert.True(pp.Visible("adxRibbonGroupBuyNow"));
			}
		}

		[Fact]
		public void LibraryAndLaunch_OpenTheStudioOnceAndThenBringItToItsTabs()
		{
			using (PowerPoint pp = new PowerPoint())
			{
				Dialogs.Answer(() => pp.Click("ribbonButtonStudio"), f => { if (!(f is PowerStudio)) f.Close(); });

				PowerStudio studio = Assert.Single(Application.OpenForms.OfType<PowerStudio>());
				Assert.Same(studio, pp.Field<PowerStudio>("powerStudio"));
				Assert.True(AddinModule.bActivate);
				Assert.False((bool)PowerPoint.State("ThreeDTextBar"));

				Dialogs.Answer(() => pp.Click("ribbonButtonLaunch"), f => { if (!(f is PowerStudio)) f.Close(); });

				Assert.Same(studio, Assert.Single(Application.OpenForms.OfType<PowerStudio>()));
				Assert.True(studio.rbnTab3dText.Checked);
			}
		}

		[Fact]
		public void Shutdown_SavesTheStatisticsAndDeletesTheStudiosTemporaryFiles()
		{
			string first = Path.Combine(Path.GetTempPath() + "PowerStudio", "telrator-tests.tmp");
			string second = Path.Combine(Path.GetTempPath() + "PowerStudio1", "telrator-tests.tmp");
			Directory.CreateDirectory(Path.GetDirectoryName(first));
			Directory.CreateDirectory(Path.GetDirectoryName(second));
			File.WriteAllText(first, "x");
			File.WriteAllText(second, "x");
			DateTime before = DateTime.Now.AddSeconds(-1);

			new PowerPoint().Dispose();

			Assert.False(File.Exists(first));
			Assert.False(File.Exists(second));
			string saved = File.ReadAllLines(PowerPoint.CommonData("PowerStudio/Statistics.ini")).Single(l => l.StartsWith("LastSaved="));
			Assert.True(DateTime.Parse(saved.Substring(10)) >= before);
		}

		/// <summary>A design: its thumbnail "&lt;name&gt;(tn_).jpg" in the gallery, its picture "&lt;name&gt;().jpg" beside it.</summary>
		private static string MakeDesign()
		{
			string folder = PowerPoint.CommonData("ActionPowerStudio/3DText/Media/Text/TelraTorTests/Ocean");
			Directory.CreateDirectory(folder);
			using (Bitmap b = new Bitmap(100, 70)) b.Save(Path.Combine(folder, "Ocean(tn_).jpg"), ImageFormat.Jpeg);
			using (Bitmap b = new Bitmap(320, 240)) b.Save(Path.Combine(folder, "Ocean().jpg"), ImageFormat.Jpeg);
			PowerPoint.SetState("designsLoaded", false);
			return folder;
		}

		/// <summary>Fills the gallery as the host reads it and chooses the design; gives back the item's index and id.</summary>
		private static KeyValuePair<int, string> ChooseDesign(PowerPoint pp)
		{
			RibbonControl gallery = pp.Control("customDesignsGallery");
			pp.Host.Call("ribbon_GetItemCount", gallery);
			int index = pp.Field<ObroVik.MSO.ADXRibbonGallery>("customDesignsGallery").Items.ToList().FindIndex(i => i.Description.EndsWith("Ocean(tn_).jpg"));
			string itemId = (string)pp.Host.Call("ribbon_GetItemID", gallery, index);
			pp.Host.Call("ribbon_OnSelect", gallery, itemId, index);
			return new KeyValuePair<int, string>(index, itemId);
		}

		[Fact]
		public void DesignGallery_FillsFromTheDesignsFolderAndAppliesTheChosenDesignAsSlideBackground()
		{
			string folder = MakeDesign();
			try
			{
				using (PowerPoint pp = new PowerPoint())
				{
					RibbonControl gallery = pp.Control("customDesignsGallery");
					// The first read fills the gallery, which invalidates it: the host reads it again.
					pp.Host.Call("ribbon_GetItemCount", gallery);
					Assert.Contains(gallery.Id, pp.Host.AddIn.Ribbon.InvalidatedControls);
					int count = (int)pp.Host.Call("ribbon_GetItemCount", gallery);
					List<ObroVik.MSO.ADXRibbonCustomControl> items = pp.Field<ObroVik.MSO.ADXRibbonGallery>("customDesignsGallery").Items.ToList();
					int index = items.FindIndex(i => i.Description.EndsWith("Ocean(tn_).jpg"));
					Assert.Equal(items.Count, count);
					Assert.True(index >= 0);
					string itemId = (string)pp.Host.Call("ribbon_GetItemID", gallery, index);
					PowerPointSlides slides = pp.Host.Presentation.Slides;

					// The gallery's own action asks for the preset "Text", which the (hidden) preset name is not.
					pp.Host.Call("ribbon_OnSelect", gallery, itemId, index);
					Assert.Equal(MsoTriState.msoTrue, slides[3].FollowMasterBackground);

					// The preset the hidden name gives: the chosen design goes onto the last slide, or the selected one.
					MethodInfo apply = typeof(AddinModule).GetMethod("OnMyDocumentsAction", BindingFlags.NonPublic | BindingFlags.Instance);
					apply.Invoke(pp.Module, new object[] { null, null, itemId, index });
					slides[1].Select();
					apply.Invoke(pp.Module, new object[] { null, null, itemId, index });

					string picture = Path.Combine(folder, "Ocean().jpg");
					Assert.Equal(MsoTriState.msoFalse, slides[3].FollowMasterBackground);
					Assert.Equal(picture, slides[3].Background.Fill.PictureFile.Replace('\\', '/'));
					Assert.Equal(picture, slides[1].Background.Fill.PictureFile.Replace('\\', '/'));
					Assert.Equal(MsoTriState.msoTrue, slides[2].FollowMasterBackground);
					Assert.Empty(pp.Errors);
				}
			}
			finally
			{
				Directory.Delete(Path.GetDirectoryName(folder), true);
				PowerPoint.SetState("designsLoaded", false);
			}
		}

		[Fact]
		public void Save_OffersTheRecorderAndStopsAtTheBurnLogWhoseNameIsHidden()
		{
			// A saved presentation of three slides (PowerPoint opens its slide parts).
			string file = Path.Combine(Path.GetTempPath(), "telrator-tests-" + Guid.NewGuid().ToString("N") + ".pptx");
			using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
				for (int i = 1; i <= 3; i++)
					using (StreamWriter w = new StreamWriter(zip.CreateEntry("ppt/slides/slide" + i + ".xml").Open()))
						w.Write("<p:sld xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\"/>");
			try
			{
				using (PowerPoint pp = new PowerPoint(file))
				{
					List<string> drives = null;
					List<string> messages = new List<string>();
					Form burn = null;
					List<Form> dialogs = Dialogs.Answer(() => pp.Click("ribbonButtonSave"), f =>
					{
						if (f is BurnCdForm)
						{
							// The user keeps the listed recorder and presses Burn.
							burn = f;
							drives = Dialogs.Field<ComboBox>(f, "ProjectDriveList").Items.Cast<string>().ToList();
							f.BeginInvoke(new Action(() => Dialogs.Field<Button>(f, "FileOK").PerformClick()));
							return;
						}
						messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
						f.Close();
						burn.BeginInvoke(new Action(burn.Close));
					});

					Assert.IsType<BurnCdForm>(dialogs[0]);
					Assert.Equal(new[] { "/dev/sr0 (stand-in DVD recorder)" }, drives);
					// The burn log's file name is a hidden string: its path is the data folder itself, which can't
					// be created as a file, and the dialog reports that before anything is burned.
					string message = Assert.Single(messages);
					Assert.StartsWith("System.UnauthorizedAccessException", message);
					Assert.Contains("LogWriter.PrepareLogFile", message);
				}
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void Host_GivenAMissingFileOrOneNotAPresentation_SaysItCantOpenItAndEndsWithAnError()
		{
			string notZip = Path.Combine(Path.GetTempPath(), "telrator-tests-" + Guid.NewGuid().ToString("N") + ".pptx");
			File.WriteAllText(notZip, "not a presentation");
			try
			{
				foreach (string file in new[] { notZip + ".missing.pptx", notZip })
					using (Process host = Process.Start(new ProcessStartInfo("mono", "\"" + typeof(PowerPointHost.OfficeHost).Assembly.Location + "\" \"" + file + "\"") { UseShellExecute = false, RedirectStandardError = true }))
					{
						Assert.Contains("PowerPoint can't open the file " + file + ".", host.StandardError.ReadToEnd());
						host.WaitForExit();
						Assert.Equal(1, host.ExitCode);
					}
			}
			finally
			{
				File.Delete(notZip);
			}
		}

		[Fact]
		public void Design_InTheSlideMasterView_GoesOntoTheMaster()
		{
			string folder = MakeDesign();
			try
			{
				using (PowerPoint pp = new PowerPoint())
				{
					KeyValuePair<int, string> item = ChooseDesign(pp);
					pp.Host.App.ActiveWindow.ViewType = Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewSlideMaster;

					typeof(AddinModule).GetMethod("OnMyDocumentsAction", BindingFlags.NonPublic | BindingFlags.Instance)
						.Invoke(pp.Module, new object[] { null, null, item.Value, item.Key });

					Assert.Equal(Path.Combine(folder, "Ocean().jpg"), pp.Host.Presentation.SlideMaster.Background.Fill.PictureFile.Replace('\\', '/'));
					// The slides follow the master, so each shows the design.
					Assert.Equal(MsoTriState.msoTrue, pp.Host.Presentation.Slides[3].FollowMasterBackground);
				}
			}
			finally
			{
				Directory.Delete(Path.GetDirectoryName(folder), true);
				PowerPoint.SetState("designsLoaded", false);
			}
		}

		[Fact]
		public void RibbonLoad_KeepsTheTenHighestSortingProjectFiles()
		{
			// Named to sort before any other project file, so these are the first the add-in removes.
			string[] files = Enumerable.Range(1, 12).Select(i => PowerPoint.CommonData("PowerStudio/000-telrator-tests-" + i.ToString("00") + ".3d")).ToArray();
			Directory.CreateDirectory(Path.GetDirectoryName(files[0]));
			foreach (string f in files)
				File.WriteAllText(f, "3d");
			try
			{
				new PowerPoint().Dispose();

				Assert.Equal(10, Directory.GetFiles(Path.GetDirectoryName(files[0]), "*.3d").Length);
				Assert.False(File.Exists(files[0]));
				Assert.False(File.Exists(files[1]));
				Assert.True(File.Exists(files[11]));
			}
			finally
			{
				foreach (string f in files)
					File.Delete(f);
			}
		}
	}
}
