using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TelraTor.PowerStudioTests
{
	[Collection("Studio")]
	public class WindowTests
	{
		private readonly StudioFixture f;

		public WindowTests(StudioFixture fixture)
		{
			f = fixture;
		}

		[Fact]
		public void Library_OpensTheStudioMaximisedWithItsViewersListsAndCodecs_AfterTheSplash()
		{
			f.Shot("window-opens");
			Assert.True(f.Ui(() => f.Studio.Visible));
			Assert.True(AddinModule.bActivate);
			Assert.Null(SplashLoad.SplashForm);
			Assert.DoesNotContain(f.StartupWindows, w => !(w is SplashLoad));
			// InitializeApplication ran to its end: nothing it caught, and its last steps done.
			Assert.DoesNotContain(f.StartupErrors, e => e.Contains("InitializeApplication"));
			Assert.True((bool)StudioFixture.State("IsInitialized"));
			Assert.NotNull(f.Field<object>("rasterCodecs"));
			PowerstudioViewers viewers = f.Field<PowerstudioViewers>("psviewer");
			Assert.Same(f.Studio, f.Ui(() => viewers.FindForm()));
			Assert.Equal(1024, viewers.MultiLayerbmpViewer.WorkspaceWidth);
			Assert.Equal("Background", viewers.MultiLayerbmpViewer.Layers[0].Name);
			Assert.True(((Aurigma.GraphicsMill.WinControls.VObject)viewers.MultiLayerbmpViewer.Layers[0].VObjects[0]).Locked);
			Assert.Equal(5, f.Field<ListBox>("categoryListBox").Items.Count);
			Assert.Equal(10, f.Field<ComboBox>("zoomComboBox").Items.Count);
			if (f.HasWindowManager)
				Assert.True(f.Ui(() => f.Studio.Bounds.Contains(Screen.PrimaryScreen.WorkingArea)));
		}

		/// <summary>Waits (up to five seconds) until the splash has closed.</summary>
		private static bool SplashGone()
		{
			for (int i = 0; i < 100 && SplashLoad.SplashForm != null; i++)
				System.Threading.Thread.Sleep(50);
			return SplashLoad.SplashForm == null;
		}

		[Fact]
		public void Splash_ProgressRightAfterItIsStarted_ReachesIt_AndItCloses()
		{
			SplashLoad.ShowSplashScreen();
			SplashLoad.DisplayProgress();
			Assert.NotNull(SplashLoad.SplashForm);
			SplashLoad.CloseForm();
			Assert.True(SplashGone());
		}

		[Fact]
		public void Splash_CloseOrProgress_OnceItHasClosed_DoNothing()
		{
			SplashLoad.ShowSplashScreen();
			SplashLoad.CloseForm();
			Assert.True(SplashGone());
			SplashLoad.CloseForm();
			SplashLoad.DisplayProgress();
			Assert.Null(SplashLoad.SplashForm);
		}
	}
}
