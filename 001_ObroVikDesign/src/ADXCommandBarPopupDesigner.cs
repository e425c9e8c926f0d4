/*
 * A designer for command-bar popups that accepts only add-in module roots. It reports every nested
 * control as an associated component, and it bumps UpdateCounter for changes to any member except
 * Controls. A new popup takes its site name as caption.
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
	public class ADXCommandBarPopupDesigner: ComponentDesigner
	{

		ADXCommandBarPopup commandBarPopup = null;
		IComponentChangeService iComponentChangeService = null;

		public ADXCommandBarPopupDesigner()
		{
		}

		/// <summary>
		/// Appends each control, then recurses into non-empty popups, so children follow their
		/// parent depth-first.
		/// </summary>
		private void AddControls(ADXCommandBarPopupControlCollection controls, ArrayList components)
		{
			foreach (ADXCommandBarControl ctrl in controls)
			{
				components.Add(ctrl);
				if (ctrl is ADXCommandBarPopup && ((ctrl as ADXCommandBarPopup).Controls.Count > 0))
				{
					AddControls((ctrl as ADXCommandBarPopup).Controls, components);
				}
			}
		}

		public override ICollection AssociatedComponents
		{
			get
			{
				// The capacity counts only top-level controls; the list grows as nested ones are
				// added. Example: [B, P2{C, D}, E] yields B, P2, C, D, E.
				ArrayList al = new ArrayList(commandBarPopup.Controls.Count);
				foreach (ADXCommandBarControl ctrl in commandBarPopup.Controls)
				{
					al.Add(ctrl);
					if (ctrl is ADXCommandBarPopup && ((ctrl as ADXCommandBarPopup).Controls.Count > 0))
					{
						AddControls((ctrl as ADXCommandBarPopup).Controls, al);
					}
				}
				return al;
			}
		}

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			commandBarPopup = component as ADXCommandBarPopup;

			if (!((host.RootComponent is ADXAddinModule) 
				|| (host.RootComponent is ADXAddinAdditionalModule)
				))
			{
				throw new Exception("It isn't possible to place the ADXCommandBarPopup component here!");
			}

			iComponentChangeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			if (iComponentChangeService != null)
			{
				iComponentChangeService.ComponentChanged += new ComponentChangedEventHandler(this.ComponentPropertyChanged);
			}
		}

		public void ComponentPropertyChanged(object sender, ComponentChangedEventArgs e)
		{
			if (e.Member == null)
				return;

			// Changes to Controls don't count, so editing the child collection leaves
			// UpdateCounter unchanged.
			if (commandBarPopup == e.Component  
				&& !Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "Controls"))
			{
				commandBarPopup.UpdateCounter++;	
			}
		}

		public override void InitializeNewComponent(IDictionary defaultValues)
		{
			// Only for new components; the caption starts as the site name before defaultValues
			// are applied.
			commandBarPopup.Caption = commandBarPopup.Site.Name;
			base.InitializeNewComponent(defaultValues);
		}

		/// <summary>
		/// Removes the single Changed handler attached in Initialize.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (iComponentChangeService != null)
			{
				iComponentChangeService.ComponentChanged -= new ComponentChangedEventHandler(this.ComponentPropertyChanged);
			}
			base.Dispose(disposing);
		}


	}
}
