/*
 * A designer for a command-bar edit box. It shares the root check, the Guid reissue before an Id
 * change, the UpdateCounter bump and the copying of ControlTag to built-in controls with the same
 * Id on the same bar. It subscribes only to Changing and Changed, with no Removed handler. New
 * edit boxes take their site name as caption.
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
	public class ADXCommandBarEditDesigner: ComponentDesigner
	{
		/// <summary>
		/// Root module container scanned when propagating the tag; assigned in Initialize.
		/// </summary>
		private IContainer container = null;
		ADXCommandBarEdit commandBarEdit = null;
		IComponentChangeService iComponentChangeService = null;

		public ADXCommandBarEditDesigner()
		{
		}



		public override void Initialize(IComponent component)
		{
			base.Initialize (component);
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			commandBarEdit = component as ADXCommandBarEdit;

            if (host.RootComponent is ADXAddinModule)
                container = (host.RootComponent as ADXAddinModule).Container;
            else if (host.RootComponent is ADXAddinAdditionalModule)
                container = (host.RootComponent as ADXAddinAdditionalModule).Container;
			else
				throw new Exception("It isn't possible to place the ADXCommandBarEdit component here!");

			iComponentChangeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			if (iComponentChangeService != null)
			{
				iComponentChangeService.ComponentChanged += new ComponentChangedEventHandler(this.ComponentPropertyChanged);
				iComponentChangeService.ComponentChanging += new ComponentChangingEventHandler(this.ComponentPropertyChanging);
			}
		}

		protected virtual void ComponentPropertyChanging(object sender, ComponentChangingEventArgs e)
		{
			if (e.Member == null)
				return;

			if (e.Component.Equals(commandBarEdit))
			{
				if (Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "Id"))
				{
					// Issued before the Id changes, so a built-in control sync after the change
					// spreads this new tag.
					commandBarEdit.ControlTag = Guid.NewGuid().ToString();
				}
			}
		}

		public void ComponentPropertyChanged(object sender, ComponentChangedEventArgs e)
		{
			if (e.Member == null)
				return;

			if (e.Component.Equals(commandBarEdit))
			{
				// count 
				commandBarEdit.UpdateCounter++;
				
				// control id
				if (container != null)
				{
					if (Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "Id") ||
						Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "ControlTag"))
					{
						ADXCommandBar commandBar = commandBarEdit.GetCommandBar();
						if (commandBar != null)
						{
							// Each built-in control whose CommandBar equals this edit box's bar
							// and whose Id equals its Id receives the edit box's ControlTag; all
							// others are left alone.
							for (int i = 0; i < container.Components.Count; i++)
							{
								if (container.Components[i] is ADXBuiltInControl)
								{
									ADXBuiltInControl cmb = container.Components[i] as ADXBuiltInControl;

									if ((cmb.CommandBar != null) &&
										(cmb.CommandBar.Equals(commandBar)))
									{
										if (cmb.Id == commandBarEdit.Id)
											cmb.ControlTag = commandBarEdit.ControlTag;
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
			// Only for newly created components; the caption defaults to the site name before the
			// base applies defaultValues.
			commandBarEdit.Caption = commandBarEdit.Site.Name;
			base.InitializeNewComponent(defaultValues);
		}

		/// <summary>
		/// Unsubscribes only the two handlers Initialize attached.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (iComponentChangeService != null)
			{
				iComponentChangeService.ComponentChanged -= new ComponentChangedEventHandler(this.ComponentPropertyChanged);
				iComponentChangeService.ComponentChanging -= new ComponentChangingEventHandler(this.ComponentPropertyChanging);
			}
			base.Dispose(disposing);
		}
	}
}
