/*
 * Ties one ribbon control to a designer serialization manager. When serialization finishes, the
 * owner is told the control exists, and the context removes itself from the owner's table and from
 * the manager's event.
 */
namespace ObroVik.Design
{
	using System;
	using ObroVik.MSO;

	internal class SerializationContext : IDisposable
	{
		public SerializationContext(IAldaLixerInstance owner, System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager, ADXRibbonCustomControl control)
		{
			this.owner = owner;
			this.manager = manager;
			this.control = control;
			this.controlId = control.AsRibbon.Id;
			this.manager.SerializationComplete += new System.EventHandler(this.manager_SerializationComplete);
		}
		
		private void manager_SerializationComplete(object sender, EventArgs e)
		{
			// The finally block disposes even if PerformAction throws, so the event handler is
			// detached either way.
			try
			{
				this.owner.PerformAction(ActionNames.anComponentExists, this.control, null, null, null);
			}
			finally
			{
				Dispose();
			}		
		}

		public void Dispose()
		{
			// The flag makes repeated calls do nothing beyond suppressing finalization.
			if (!disposed)
			{
				disposed = true;
				this.owner.SerializationContexts.Remove(this.control.Site.Name);
				this.manager.SerializationComplete-= new System.EventHandler(this.manager_SerializationComplete);
			}
			GC.SuppressFinalize(this);
		}
		
		#region Variables automatiques
		private bool disposed;
		private ADXRibbonCustomControl control;
		private System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager;
		private IAldaLixerInstance owner;
		#endregion
		
		private string controlId = string.Empty;
	}
}
