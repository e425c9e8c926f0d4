/*
 * A design-time designer for a built-in control component. Initialize refuses any root other than
 * an add-in module or additional module, then subscribes to the component change service. Before
 * the Id changes, the Changing handler gives the component a fresh Guid ControlTag. After Id or
 * ControlTag changes, the Changed handler copies the tag from the first control with the same Id
 * in the linked command bar, searching into popups. Removing that command bar clears the link, and
 * Dispose detaches all three handlers.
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
	public class ADXBuiltInControlDesigner: ComponentDesigner
	{
		/// <summary>
		/// The designed component, cast with as, so it is null if Initialize received another type.
		/// </summary>
		ADXBuiltInControl instance;
		/// <summary>
		/// Kept so Dispose can unsubscribe from the same service instance it subscribed to.
		/// </summary>
		IComponentChangeService iComponentChangeService = null;

		public ADXBuiltInControlDesigner()
		{
		}

		public override void Initialize(IComponent component)
		{
			base.Initialize (component);
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			instance = component as ADXBuiltInControl;

			// Throwing here aborts designer initialization, so the component cannot be sited under
			// any other root component.
			if (!((host.RootComponent is ADXAddinModule) 
				|| (host.RootComponent is ADXAddinAdditionalModule)
				))
			{
				throw new Exception("It isn't possible to place the ADXBuiltInControl component here!");
			}

			iComponentChangeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			if (iComponentChangeService != null)
			{
				iComponentChangeService.ComponentRemoved += new ComponentEventHandler(this.ComponentRemoved);
				iComponentChangeService.ComponentChanged += new ComponentChangedEventHandler(this.ComponentPropertyChanged);
				iComponentChangeService.ComponentChanging += new ComponentChangingEventHandler(this.ComponentPropertyChanging);
			}
		}

		public void ComponentRemoved(object sender, ComponentEventArgs e)
		{
			// The type test runs before the cast, so removing any other kind of component is
			// ignored.
			if (e.Component is ADXCommandBar && instance.CommandBar == (ADXCommandBar)e.Component)
				instance.CommandBar = null;
		}

		/// <summary>
		/// Depth-first search that returns the first control whose Id matches, or null for an empty
		/// collection or no match; the loop stops as soon as target is set. Example: controls [A(Id
		/// 5), Popup P{B(Id 7)}, C(Id 7)] with id 7 checks A, then searches inside P, finds B and
		/// returns it without reaching C.
		/// </summary>
		private ADXCommandBarControl FindControlById(ADXBaseControlCollection controls, int id)
		{
			int i = 0;
			ADXCommandBarControl target = null;

			while (i < controls.Count && target == null)
			{
				if (controls[i].Id == id)
				{
					target = controls[i];;
				}
				else if (controls[i] is ADXCommandBarPopup)
				{
					// A popup's own Id is tested first, and its children are searched only when it
					// doesn't match; a null result lets the loop go on to the next sibling.
					target = FindControlById((controls[i] as ADXCommandBarPopup).Controls, id);
				}

				i++;
			}

			return target;
		}

		protected virtual void ComponentPropertyChanging(object sender, ComponentChangingEventArgs e)
		{
			if (e.Member == null)
				return;

			if (e.Component.Equals(instance))
			{
				if (Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "Id"))
				{
					// Runs before the new Id is stored, so the old tag never stays paired with the
					// new Id; ComponentPropertyChanged may then replace this Guid with a matching
					// control's tag.
					instance.ControlTag = Guid.NewGuid().ToString();
				}
			}
		}


		protected virtual void ComponentPropertyChanged(object sender, ComponentChangedEventArgs e)
		{
			if (e.Member == null)
				return;

			if (e.Component.Equals(instance))
			{
				// control id
				if (Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "Id") 
					|| Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "ControlTag"))
				{
					// Any exception while reading the bar or searching it is swallowed, leaving
					// ControlTag as it was.
					try 
					{
						ADXCommandBar commandBar = instance.CommandBar;
						if (commandBar != null)
						{
							int controlId = (e.Component as ADXBuiltInControl).Id;
							ADXCommandBarControl target = FindControlById(commandBar.Controls, controlId);
							// if exists
							if (target != null)
							{
								// With no match, the Guid set in ComponentPropertyChanging stays
								// in place.
								instance.ControlTag = target.ControlTag;
							}
						}
					}
					catch{}
				}			
			}
		}

		/// <summary>
		/// Unsubscribing with new delegate instances works because delegates compare equal by
		/// target and method.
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
