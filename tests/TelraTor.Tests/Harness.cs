using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using LogicNP.CryptoLogger;
using Microsoft.Office.Core;
using PowerPointHost;
using TelraTor;
using Xunit;

// The jobs share the add-in's statics, its data folders and the dialogs' message loop: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelraTor.Tests
{
	/// <summary>
	/// PowerPoint with the add-in connected, as the host example connects it, and its ribbon shown: the host
	/// has read every tab's and group's label and visibility. Controls are named by the module's fields.
	/// </summary>
	internal sealed class PowerPoint : IDisposable
	{
		private static readonly XNamespace Ns = "http://schemas.microsoft.com/office/2006/01/customui";
		public readonly OfficeHost Host;
		public readonly List<string> Errors = new List<string>();

		static PowerPoint()
		{
			Directory.CreateDirectory(Path.GetTempPath());
		}

		public PowerPoint(string presentationFile = null)
		{
			Host = new OfficeHost(presentationFile);
			Host.Start();
			((Logger)State("SessionHost")).WriteLogEntry += e => Errors.Add(e.Title);
			foreach (XElement e in XDocument.Parse(Host.AddIn.RibbonXml).Descendants().Where(x => x.Name == Ns + "tab" || x.Name == Ns + "group"))
			{
				Host.Call("ribbon_GetLabel", new RibbonControl((string)e.Attribute("id")));
				Host.Call("ribbon_GetVisible", new RibbonControl((string)e.Attribute("id")));
			}
		}

		public AddinModule Module { get { return (AddinModule)Host.Module; } }

		public T Field<T>(string name)
		{
			return (T)typeof(AddinModule).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Module);
		}

		/// <summary>The id the control of the module's field has in the ribbon XML.</summary>
		public RibbonControl Control(string field)
		{
			object c = Field<object>(field);
			return new RibbonControl((string)c.GetType().GetProperty("RibbonId", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c, null));
		}

		/// <summary>What the host shows: the control's visibility as its getVisible callback answers.</summary>
		public bool Visible(string field)
		{
			return (bool)Host.Call("ribbon_GetVisible", Control(field));
		}

		public void Click(string field)
		{
			Host.Call("ribbon_OnAction", Control(field));
		}

		public void Dispose()
		{
			Host.Dispose();
			AddinModule.bActivate = false;
		}

		/// <summary>A static of the add-in's shared state (Support.AppState).</summary>
		public static object State(string name)
		{
			return AppStateType.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		public static void SetState(string name, object value)
		{
			AppStateType.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
		}

		private static Type AppStateType
		{
			get { return typeof(AddinModule).Assembly.GetType("Support.AppState"); }
		}

		public static string CommonData(string relative)
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), relative);
		}
	}

	internal static class Dialogs
	{
		/// <summary>
		/// Runs the action; each window it opens is handed to answer (or closed) from a timer of the dialog's
		/// own message loop. Gives back the windows in the order they opened.
		/// </summary>
		public static List<Form> Answer(Action action, Action<Form> answer = null)
		{
			List<Form> before = Application.OpenForms.Cast<Form>().ToList();
			List<Form> seen = new List<Form>();
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f) && !seen.Contains(f)).ToList())
				{
					if (!f.Visible)
						continue;
					seen.Add(f);
					if (answer != null)
						answer(f);
					else
						f.Close();
				}
			};
			timer.Start();
			try
			{
				action();
				Application.DoEvents();
			}
			finally
			{
				timer.Dispose();
			}
			return seen;
		}

		public static T Field<T>(object form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
		}
	}
}
