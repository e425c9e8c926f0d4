// PowerPointHost: plays PowerPoint for the add-in ActionPowerStudio (TelraTor). It makes the Office
// stand-in's application with a presentation of three slides (or opens the .pptx given), connects the add-in
// by its ProgId as PowerPoint does at its start, shows the ribbon the add-in asks for as a window whose
// buttons call its callbacks, shows its task panes, and disconnects it when the window closes.
//   MONO_IOMAP=all xvfb-run -a mono examples/PowerPointHost/bin/Debug/net48/PowerPointHost.exe [file.pptx]
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PowerPointHost
{
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			// Errors the add-in framework reports (a task pane the host can't make, ...) go to the console.
			Trace.Listeners.Add(new ConsoleTraceListener(true));
			// A presentation PowerPoint can't open (missing, or not a .pptx) is reported and ends the host.
			OfficeHost host = null;
			try { host = new OfficeHost(args.Length > 0 ? args[0] : null); }
			catch (COMException e) { Console.Error.WriteLine(e.Message); Environment.Exit(1); }
			host.Start();
			Application.Run(new RibbonWindow(host));
		}
	}
}
