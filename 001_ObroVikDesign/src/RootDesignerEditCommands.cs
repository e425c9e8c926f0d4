using System;
using System.ComponentModel.Design;

namespace ObroVik.Design
{
	/// <summary>
	/// Hooks a root designer's handlers to Visual Studio's Cut, Copy, Paste and Delete commands
	/// (the standard command set), so that the designer's view can take them over while its own
	/// pane has the focus.
	/// </summary>
	internal static class EditCommands
	{
		private const string StandardCommandSet97 = "{5EFC7975-14BC-11CF-9B2B-00AA00573819}";
		private const int Copy = 15;
		private const int Cut = 16;
		private const int Delete = 17;
		private const int Paste = 26;

		internal static void Connect(IServiceProvider services, ref EnvDTE.CommandEvents cutEvent, ref EnvDTE.CommandEvents copyEvent,
			ref EnvDTE.CommandEvents pasteEvent, ref EnvDTE.CommandEvents deleteEvent,
			EnvDTE._dispCommandEvents_BeforeExecuteEventHandler cut, EnvDTE._dispCommandEvents_BeforeExecuteEventHandler copy,
			EnvDTE._dispCommandEvents_BeforeExecuteEventHandler paste, EnvDTE._dispCommandEvents_BeforeExecuteEventHandler delete)
		{
			EnvDTE.ProjectItem item = services.GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
			if (item == null || cutEvent != null)
				return;
			EnvDTE.Events events = item.DTE.Events;
			cutEvent = events.get_CommandEvents(StandardCommandSet97, Cut);
			copyEvent = events.get_CommandEvents(StandardCommandSet97, Copy);
			pasteEvent = events.get_CommandEvents(StandardCommandSet97, Paste);
			deleteEvent = events.get_CommandEvents(StandardCommandSet97, Delete);
			cutEvent.BeforeExecute += cut;
			copyEvent.BeforeExecute += copy;
			pasteEvent.BeforeExecute += paste;
			deleteEvent.BeforeExecute += delete;
		}

		internal static void Disconnect(ref EnvDTE.CommandEvents cutEvent, ref EnvDTE.CommandEvents copyEvent,
			ref EnvDTE.CommandEvents pasteEvent, ref EnvDTE.CommandEvents deleteEvent,
			EnvDTE._dispCommandEvents_BeforeExecuteEventHandler cut, EnvDTE._dispCommandEvents_BeforeExecuteEventHandler copy,
			EnvDTE._dispCommandEvents_BeforeExecuteEventHandler paste, EnvDTE._dispCommandEvents_BeforeExecuteEventHandler delete)
		{
			if (cutEvent != null) cutEvent.BeforeExecute -= cut;
			if (copyEvent != null) copyEvent.BeforeExecute -= copy;
			if (pasteEvent != null) pasteEvent.BeforeExecute -= paste;
			if (deleteEvent != null) deleteEvent.BeforeExecute -= delete;
			cutEvent = copyEvent = pasteEvent = deleteEvent = null;
		}
	}

	public partial class AddinModuleDesigner
	{
		private void ConnectToEditCommands()
		{
			EditCommands.Connect(Component.Site, ref cutEvent, ref copyEvent, ref pasteEvent, ref deleteEvent,
				CutBeforeExecute, CopyBeforeExecute, PasteBeforeExecute, DeleteBeforeExecute);
		}

		private void DisconnectEditCommands()
		{
			EditCommands.Disconnect(ref cutEvent, ref copyEvent, ref pasteEvent, ref deleteEvent,
				CutBeforeExecute, CopyBeforeExecute, PasteBeforeExecute, DeleteBeforeExecute);
		}

		protected virtual void ComponentPropertyChanged(object sender, ComponentChangedEventArgs e)
		{
		}
	}

	public partial class AddinContainerDesigner
	{
		private void ConnectToEditCommands()
		{
			EditCommands.Connect(Component.Site, ref cutEvent, ref copyEvent, ref pasteEvent, ref deleteEvent,
				CutBeforeExecute, CopyBeforeExecute, PasteBeforeExecute, DeleteBeforeExecute);
		}

		private void DisconnectEditCommands()
		{
			EditCommands.Disconnect(ref cutEvent, ref copyEvent, ref pasteEvent, ref deleteEvent,
				CutBeforeExecute, CopyBeforeExecute, PasteBeforeExecute, DeleteBeforeExecute);
		}

		protected virtual void ComponentPropertyChanged(object sender, ComponentChangedEventArgs e)
		{
		}
	}

	public partial class XLLContainerDesigner
	{
		private void ConnectToEditCommands()
		{
			EditCommands.Connect(Component.Site, ref cutEvent, ref copyEvent, ref pasteEvent, ref deleteEvent,
				CutBeforeExecute, CopyBeforeExecute, PasteBeforeExecute, DeleteBeforeExecute);
		}

		private void DisconnectEditCommands()
		{
			EditCommands.Disconnect(ref cutEvent, ref copyEvent, ref pasteEvent, ref deleteEvent,
				CutBeforeExecute, CopyBeforeExecute, PasteBeforeExecute, DeleteBeforeExecute);
		}
	}

	public partial class MSFormsWordDesigner
	{
		private void ConnectToEditCommands()
		{
			EditCommands.Connect(Component.Site, ref cutEvent, ref copyEvent, ref pasteEvent, ref deleteEvent,
				CutBeforeExecute, CopyBeforeExecute, PasteBeforeExecute, DeleteBeforeExecute);
		}

		private void DisconnectEditCommands()
		{
			EditCommands.Disconnect(ref cutEvent, ref copyEvent, ref pasteEvent, ref deleteEvent,
				CutBeforeExecute, CopyBeforeExecute, PasteBeforeExecute, DeleteBeforeExecute);
		}

		protected virtual void ComponentPropertyChanged(object sender, ComponentChangedEventArgs e)
		{
		}
	}

	public partial class MSFormsExcelDesigner
	{
		protected virtual void ComponentPropertyChanged(object sender, ComponentChangedEventArgs e)
		{
		}

		private void ConnectToEditCommands()
		{
			EditCommands.Connect(Component.Site, ref cutEvent, ref copyEvent, ref pasteEvent, ref deleteEvent,
				CutBeforeExecute, CopyBeforeExecute, PasteBeforeExecute, DeleteBeforeExecute);
		}

		private void DisconnectEditCommands()
		{
			EditCommands.Disconnect(ref cutEvent, ref copyEvent, ref pasteEvent, ref deleteEvent,
				CutBeforeExecute, CopyBeforeExecute, PasteBeforeExecute, DeleteBeforeExecute);
		}
	}

	public partial class XLLModuleDesigner
	{
		private void ConnectToEditCommands()
		{
			EditCommands.Connect(Component.Site, ref cutEvent, ref copyEvent, ref pasteEvent, ref deleteEvent,
				CutBeforeExecute, CopyBeforeExecute, PasteBeforeExecute, DeleteBeforeExecute);
		}

		private void DisconnectEditCommands()
		{
			EditCommands.Disconnect(ref cutEvent, ref copyEvent, ref pasteEvent, ref deleteEvent,
				CutBeforeExecute, CopyBeforeExecute, PasteBeforeExecute, DeleteBeforeExecute);
		}
	}

	public partial class ADXRTDServerModuleDesigner
	{
		private void ConnectToEditCommands()
		{
			EditCommands.Connect(Component.Site, ref cutEvent, ref copyEvent, ref pasteEvent, ref deleteEvent,
				CutBeforeExecute, CopyBeforeExecute, PasteBeforeExecute, DeleteBeforeExecute);
		}

		private void DisconnectEditCommands()
		{
			EditCommands.Disconnect(ref cutEvent, ref copyEvent, ref pasteEvent, ref deleteEvent,
				CutBeforeExecute, CopyBeforeExecute, PasteBeforeExecute, DeleteBeforeExecute);
		}
	}
}
