/*
 * A designer for a command-bar button that accepts only an add-in module or additional module as
 * root. It pushes the button's ControlTag to built-in control components that point at the same
 * bar and carry the same Id. Initialize stores the root's container and subscribes to change
 * events. Before an Id change, the button gets a new Guid tag. After any member change,
 * UpdateCounter is bumped, and Id or ControlTag changes are copied to the matching built-in
 * controls. New buttons start with their site name as caption.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using ObroVik.MSO;

namespace ObroVik.Design
{
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ADXCommandBarButtonDesigner: ComponentDesigner
	{

		/// <summary>
		/// The root module's component container, scanned in ComponentPropertyChanged for built-in
		/// controls; set only in Initialize.
		/// </summary>
		private IContainer container = null;
		ADXCommandBarButton commandBarButton = null;
		IComponentChangeService iComponentChangeService = null;

		public ADXCommandBarButtonDesigner()
		{
		}

		public override void Initialize(IComponent component)
		{
			base.Initialize (component);
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			commandBarButton = component as ADXCommandBarButton;

			if (host.RootComponent is ADXAddinModule)
				container = (host.RootComponent as ADXAddinModule).Container;
			else if (host.RootComponent is ADXAddinAdditionalModule)
				container = (host.RootComponent as ADXAddinAdditionalModule).Container;
			else
				throw new Exception("It isn't possible to place the ADXCommandBarButton component here!");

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

			if (e.Component.Equals(commandBarButton))
			{
				if (Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "Id"))
				{
					commandBarButton.ControlTag = Guid.NewGuid().ToString();
				}
			}
		}

		public void ComponentPropertyChanged(object sender, ComponentChangedEventArgs e)
		{
			// Notifications without a member, which refer to the whole component, are ignored.
			if (e.Member == null || e.Component == null)
				return;

			if (e.Component.Equals(commandBarButton))
			{
				// count 
				commandBarButton.UpdateCounter++;
				
				// control id
				if (container != null)
				{
					if (Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "Id") 
						|| Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "ControlTag"))
					{
						ADXCommandBar commandBar = commandBarButton.GetCommandBar();
						if (commandBar != null)
						{
							// Example: built-in controls on this bar with Ids 5 and 6, and a
							// button with Id 5; only the first receives the button's tag, while
							// controls on other bars are left alone.
							for (int i = 0; i < container.Components.Count; i++)
							{
								if (container.Components[i] is ADXBuiltInControl)
								{
									ADXBuiltInControl cmb = container.Components[i] as ADXBuiltInControl;

									if ((cmb.CommandBar != null) &&
										(cmb.CommandBar.Equals(commandBar)))
									{
										if (cmb.Id == commandBarButton.Id)
											cmb.ControlTag = commandBarButton.ControlTag;
									}
								}
							}
						}
					}
				}
			}
		}

		public override void InitializeNewComponent(IDictionary defaultValues)
		{
			// Runs only for newly created components; the caption is set before the base call
			// applies defaultValues.
			commandBarButton.Caption = commandBarButton.Site.Name;
			base.InitializeNewComponent(defaultValues);
		}

		/// <summary>
		/// Detaches the same three handlers Initialize attached, so a disposed designer stops
		/// reacting to changes.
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
