using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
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

				Assert.True(Directory.Exists(PowerPoint.CommonData("PowerStudio")));
				Assert.NotNull(PowerPoint.State("SessionHost"));
				Assert.False(pp.Visible("adxRibbonGroupStudio"));
				Assert.False(pp.Visible("adxRibbonGroupDesign"));
				Assert.False(pp.Visible("adxRibbonGroupHelp"));
				Assert.True(pp.Visible("adxRibbonGroupActivation"));
				Assert.True(pp.Visible("adxRibbonGroupBuyNow"));
				// The licence check ran once, on the host's first property query, and found no licence.
				Assert.False(pp.Visible("ribbonGroupMenus"));
				Assert.Equal(sessions + 1, Counter("Sessions"));
				Assert.Empty(pp.Errors);
				Assert.False((bool)PowerPoint.State("licenseValid"));
			}
			Assert.Empty(dialogs);
		}
	}
}
