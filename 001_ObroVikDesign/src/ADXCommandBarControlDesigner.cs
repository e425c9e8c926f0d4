/*
 * A designer for a generic command-bar control with the same root restriction and tag propagation
 * as the button designer. Initialize stores the root module's container and subscribes to
 * Changing, Changed and Removed. Before an Id change, ComponentPropertyChanging gives the control
 * a new Guid ControlTag. ComponentPropertyChanged counts member changes in UpdateCounter and, for
 * Id or ControlTag, copies the tag to built-in controls on the same bar with an equal Id. The
 * Removed handler has no body.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Resources;
using System.Windows.Forms;
using ObroVik.MSO;

namespace ObroVik.Design
{
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ADXCommandBarControlDesigner: ComponentDesigner
	{
		/// <summary>
		/// Container of the root module, read when matching built-in controls; it stays null only
		/// if the root's Container is null.
		/// </summary>
		private IContainer container = null;
		ADXCommandBarControl commandBarControl = null;
		IComponentChangeService iComponentChangeService = null;

		public ADXCommandBarControlDesigner()
		{
		}



		public override void Initialize(IComponent component)
		{
			base.Initialize (component);
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			commandBarControl = component as ADXCommandBarControl;

			if (host.RootComponent is ADXAddinModule)
				container = (host.RootComponent as ADXAddinModule).Container;
			else if (host.RootComponent is ADXAddinAdditionalModule)
				container = (host.RootComponent as ADXAddinAdditionalModule).Container;
			else
				throw new Exception("It isn't possible to place the ADXCommandBarControl component here!");

			iComponentChangeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			if (iComponentChangeService != null)
			{
				iComponentChangeService.ComponentChanged += new ComponentChangedEventHandler(this.ComponentPropertyChanged);
				iComponentChangeService.ComponentChanging += new ComponentChangingEventHandler(this.ComponentPropertyChanging);
				iComponentChangeService.ComponentRemoved += new ComponentEventHandler(this.ComponentRemoved);
			}
		}

		public void ComponentRemoved(object sender, ComponentEventArgs e)
		{
		}

		protected virtual void ComponentPropertyChanging(object sender, ComponentChangingEventArgs e)
		{
			if (e.Member == null)
				return;

			// The fresh Guid is issued only when a container exists; without one the old tag is
			// kept across the Id change.
			if (e.Component.Equals(commandBarControl) && container != null)
			{
				if (Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "Id"))
				{
					commandBarControl.ControlTag = Guid.NewGuid().ToString();
				}
			}
		}

		public void ComponentPropertyChanged(object sender, ComponentChangedEventArgs e)
		{
			if (e.Member == null)
				return;

			if (e.Component.Equals(commandBarControl))
			{
				// count 
				commandBarControl.UpdateCounter++;
				
				// control id
				if (container != null)
				{
					if (Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "Id")
						|| Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "ControlTag"))
					{
						// The bar is found through the control itself; with no bar, no built-in
						// control is updated.
						ADXCommandBar commandBar = commandBarControl.GetCommandBar();
						if (commandBar != null)
						{
							for (int i = 0; i < container.Components.Count; i++)
							{
								if (container.Components[i] is ADXBuiltInControl)
								{
									ADXBuiltInControl cmb = container.Components[i] as ADXBuiltInControl;

									if ((cmb.CommandBar != null) &&
										(cmb.CommandBar.Equals(commandBar)))
									{
										// Built-in controls on the same bar but with a different
										// Id keep their own tag.
										if (cmb.Id == commandBarControl.Id)
											cmb.ControlTag = commandBarControl.ControlTag;
									}
								}
							}
						}
					}
				}
				
			}

		}

		/// <summary>
		/// Removes all three handlers; safe to skip when the service was unavailable at Initialize.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (iComponentChangeService != null)
			{
				iComponentChangeService.ComponentChanged -= new ComponentChangedEventHandler(this.ComponentPropertyChanged);
				iComponentChangeService.ComponentChanging -= new ComponentChangingEventHandler(this.ComponentPropertyChanging);
				iComponentChangeService.ComponentRemoved -= new ComponentEventHandler(this.ComponentRemoved);
			}
			base.Dispose(disposing);
		}
	}
}
