/*
 * Design-time support for command bar combo box and drop-down list components placed on an add-in
 * module. Each designer accepts only a root of ADXAddinModule or ADXAddinAdditionalModule, and
 * keeps that root's container. It then listens to the component change service. Just before a
 * component's Id changes, it gives the ControlTag a fresh GUID string. After an Id or ControlTag
 * change, it copies that tag to every ADXBuiltInControl on the same command bar that has the same
 * Id.
 */
namespace ObroVik.Design
{
	using System;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Collections;

	[ComVisible(false)]
	public class ADXCommandBarComboBoxDesigner : ComponentDesigner
	{
		/// <summary>
		/// Components of the root module. Each one is scanned when a tag has to be copied to
		/// matching built-in controls.
		/// </summary>
		private IContainer container;
		private ObroVik.MSO.ADXCommandBarComboBox commandBarComboBox;
		private IComponentChangeService iComponentChangeService;
		public ADXCommandBarComboBoxDesigner()
		{
		}

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);																	
			IDesignerHost iDesignerHost = GetService(typeof(IDesignerHost)) as IDesignerHost;			
			this.commandBarComboBox = component as ObroVik.MSO.ADXCommandBarComboBox;	
			// Any other root type throws, so the component cannot be placed on it and container is
			// never left unset by this path.
			if (iDesignerHost.RootComponent is ObroVik.MSO.ADXAddinModule)
			{				
				this.container = (iDesignerHost.RootComponent as ObroVik.MSO.ADXAddinModule).Container;
			}				
			else if(iDesignerHost.RootComponent is ObroVik.MSO.ADXAddinAdditionalModule)
			{
				this.container = (iDesignerHost.RootComponent as ObroVik.MSO.ADXAddinAdditionalModule).Container;
			}
			else
				throw new System.Exception("It isn't possible to place the ADXCommandBarComboBox component here!");
			
			// The handlers are hooked up only when the service exists, and Dispose checks the same
			// field before unhooking them.
			this.iComponentChangeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if(this.iComponentChangeService != null)
			{
				this.iComponentChangeService.ComponentChanged += new ComponentChangedEventHandler(ComponentPropertyChanged);
				this.iComponentChangeService.ComponentChanging += new ComponentChangingEventHandler(ComponentPropertyChanging);
			}
		}
		protected virtual void ComponentPropertyChanging(object sender, ComponentChangingEventArgs e)
		{
			// A null Member means the whole component changed rather than one property, so neither
			// handler reacts to it.
			if (e.Member == null)
				return;
			if(e.Component.Equals(this.commandBarComboBox))
			{
				if(ObroVik.Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "Id"))
				{
					// The Changing event fires before the Changed event, so the later Id-changed
					// pass already sees this new tag and copies it on.
					this.commandBarComboBox.ControlTag = System.Guid.NewGuid().ToString();
				}
			}
		}
		public void ComponentPropertyChanged(object sender, ComponentChangedEventArgs e)
		{
			if (e.Member == null)
				return;
			if(e.Component.Equals(this.commandBarComboBox))
			{
				// Incremented for every named-member change of this component, not only for Id or
				// ControlTag changes.
				++this.commandBarComboBox.UpdateCounter;
				if(this.container != null)
				{
					if(ObroVik.Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "Id") ||
						ObroVik.Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "ControlTag"))
					{
						// Example: the Id is set to 5 and the combo box gets a new GUID tag. Every
						// built-in control with Id 5 on the same bar receives that tag, and
						// built-in controls on other bars are left alone.
						ObroVik.MSO.ADXCommandBar cb = this.commandBarComboBox.GetCommandBar() ;		
						if(cb != null)
						{
							for(int i = 0; i < this.container.Components.Count; i++)
							{
								if(container.Components[i] is ObroVik.MSO.ADXBuiltInControl)
								{
                                    ObroVik.MSO.ADXBuiltInControl control = container.Components[i] as ObroVik.MSO.ADXBuiltInControl;
									// Controls with no command bar are skipped, so only controls
									// on the bar returned above match.
									if(control.CommandBar != null && control.CommandBar.Equals(cb))
									{
										if(control.Id == this.commandBarComboBox.Id)
											control.ControlTag = this.commandBarComboBox.ControlTag;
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
			// The caption is set from the site name before the base call, so a new component
			// starts with its generated name as its caption.
			this.commandBarComboBox.Caption = this.commandBarComboBox.Site.Name;
			base.InitializeNewComponent (defaultValues);
		}
		protected override void Dispose(bool disposing)
		{
			if(this.iComponentChangeService != null)
			{
				// Removal works with newly created delegates because delegates compare equal when
				// they point to the same target and method.
				this.iComponentChangeService.ComponentChanged -= new ComponentChangedEventHandler(ComponentPropertyChanged);
				this.iComponentChangeService.ComponentChanging -= new ComponentChangingEventHandler(ComponentPropertyChanging);
			}
			base.Dispose (disposing);
		}
	}
	
	/// <summary>
	/// Same as the combo box designer, but for drop-down lists: it has the same root-module check,
	/// the same new GUID tag before an Id change, and the same tag copy to built-in controls.
	/// </summary>
	[ComVisible(false)]
	public class ADXCommandBarDropDownListDesigner : ComponentDesigner
	{
		private IContainer container;
		private ObroVik.MSO.ADXCommandBarDropDownList commandBarDropDownList;
		private IComponentChangeService iComponentChangeService;
		public ADXCommandBarDropDownListDesigner()
		{
		}

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);																	
			IDesignerHost iDesignerHost = GetService(typeof(IDesignerHost)) as IDesignerHost;			
			this.commandBarDropDownList = component as ObroVik.MSO.ADXCommandBarDropDownList;	
			if (iDesignerHost.RootComponent is ObroVik.MSO.ADXAddinModule)
			{				
				this.container = (iDesignerHost.RootComponent as ObroVik.MSO.ADXAddinModule).Container;
			}				
			else if(iDesignerHost.RootComponent is ObroVik.MSO.ADXAddinAdditionalModule)
			{
				this.container = (iDesignerHost.RootComponent as ObroVik.MSO.ADXAddinAdditionalModule).Container;
			}
			else
				throw new System.Exception("It isn't possible to place the ADXCommandBarDropDownList component here!");
			
			this.iComponentChangeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if(this.iComponentChangeService != null)
			{
				this.iComponentChangeService.ComponentChanged += new ComponentChangedEventHandler(ComponentPropertyChanged);
				this.iComponentChangeService.ComponentChanging += new ComponentChangingEventHandler(ComponentPropertyChanging);
			}
		}
		protected virtual void ComponentPropertyChanging(object sender, ComponentChangingEventArgs e)
		{
			if (e.Member == null)
				return;
			if(e.Component.Equals(this.commandBarDropDownList))
			{
				if(ObroVik.Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "Id"))
				{
					// A fresh tag is set here before the Id changes, and the Changed handler below
					// then copies it on.
					this.commandBarDropDownList.ControlTag = System.Guid.NewGuid().ToString();
				}
			}
		}
		public void ComponentPropertyChanged(object sender, ComponentChangedEventArgs e)
		{
			if (e.Member == null)
				return;
			if(e.Component.Equals(this.commandBarDropDownList))
			{
				// Incremented for every named-member change, as in the combo box designer.
				++this.commandBarDropDownList.UpdateCounter;
				if(this.container != null)
				{
					if(ObroVik.Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "Id") ||
						ObroVik.Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "ControlTag"))
					{
						ObroVik.MSO.ADXCommandBar cb = this.commandBarDropDownList.GetCommandBar() ;		
						if(cb != null)
						{
							for(int i = 0; i < this.container.Components.Count; i++)
							{
								if(container.Components[i] is ObroVik.MSO.ADXBuiltInControl)
								{
                                    ObroVik.MSO.ADXBuiltInControl control = container.Components[i] as ObroVik.MSO.ADXBuiltInControl;
									if(control.CommandBar != null && control.CommandBar.Equals(cb))
									{
										// Only built-in controls on this list's command bar whose
										// Id equals the list's Id take its ControlTag.
										if(control.Id == this.commandBarDropDownList.Id)
											control.ControlTag = this.commandBarDropDownList.ControlTag;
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
			// The new component's caption starts out as its designer-assigned site name.
			this.commandBarDropDownList.Caption = this.commandBarDropDownList.Site.Name;
			base.InitializeNewComponent (defaultValues);
		}
		protected override void Dispose(bool disposing)
		{
			if(this.iComponentChangeService != null)
			{
				// The handlers are unhooked before base disposal so the service stops calling this
				// designer after it is disposed.
				this.iComponentChangeService.ComponentChanged -= new ComponentChangedEventHandler(ComponentPropertyChanged);
				this.iComponentChangeService.ComponentChanging -= new ComponentChangingEventHandler(ComponentPropertyChanging);
			}
			base.Dispose (disposing);
		}
	}
}
