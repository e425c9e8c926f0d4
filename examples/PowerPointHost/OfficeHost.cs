// The host's part, without a window: an in-memory PowerPoint (the Office stand-in) with a presentation
// of three slides (or a .pptx file opened), the add-in ActionPowerStudio.AddinModule found by its ProgId
// and connected as PowerPoint connects add-ins at its start, its ribbon callbacks called by name, and
// PowerPoint's closing, which disconnects it.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using Microsoft.Win32;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace PowerPointHost
{
	public sealed class OfficeHost : IDisposable
	{
		public const string ProgId = "ActionPowerStudio.AddinModule";
		private const string AddInsKey = @"Software\Microsoft\Office\PowerPoint\AddIns\" + ProgId;

		public OfficeHost(string presentationFile = null)
		{
			App = new PowerPoint.Application();
			if (presentationFile != null)
				Presentation = App.Presentations.Open(presentationFile);
			else
			{
				Presentation = App.Presentations.Add();
				for (int i = 1; i <= 3; i++)
					Presentation.Slides.Add(i, i == 1 ? PowerPoint.PpSlideLayout.ppLayoutTitle : PowerPoint.PpSlideLayout.ppLayoutText);
			}
		}

		public PowerPoint.Application App { get; private set; }
		public PowerPoint.Presentation Presentation { get; private set; }
		/// <summary>The add-in as PowerPoint lists it; its Object is the module once connected.</summary>
		public COMAddIn AddIn { get; private set; }
		public object Module { get { return AddIn == null ? null : AddIn.Object; } }

		/// <summary>
		/// Finds the add-in class by its ProgId and, when PowerPoint does not list it yet, registers it as its
		/// installer would (the class's COM register function); then PowerPoint reads its add-ins and connects
		/// those that load at startup.
		/// </summary>
		public void Start()
		{
			Assembly.Load("ActionPowerStudio");
			Type addinClass = ComActivator.FindType(ProgId);
			if (addinClass == null)
				throw new InvalidOperationException("No class has the ProgId " + ProgId + ".");
			using (RegistryKey k = Registry.CurrentUser.OpenSubKey(AddInsKey))
				if (k == null)
					foreach (MethodInfo m in addinClass.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
						if (m.IsDefined(typeof(ComRegisterFunctionAttribute), false))
							m.Invoke(null, new object[] { addinClass });
			App.COMAddIns.Update();
			AddIn = App.COMAddIns.Item(ProgId);
			App.COMAddIns.ConnectStartupAddIns();
		}

		/// <summary>Calls a callback the ribbon XML names on the add-in, as Office does (by name).</summary>
		public object Call(string callback, params object[] args)
		{
			try
			{
				return Module.GetType().InvokeMember(callback, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance,
					null, Module, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		/// <summary>PowerPoint closes: its add-ins are told and disconnected.</summary>
		public void Dispose()
		{
			if (App != null)
				App.Quit();
			App = null;
		}
	}
}
