/*
 * Acts as the design-time designer for the advanced command bar control. On initialization it
 * rejects any host whose root component is neither an add-in module nor an additional add-in
 * module, then subscribes to the host's component change notifications. Each property change to
 * its own control increments the control's UpdateCounter, and disposal detaches the same handlers
 * before base cleanup.
 */
namespace ObroVik.Design {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Runtime.InteropServices;
	using ObroVik.MSO;

	[ComVisible(false)]
	public class ADXCommandBarAdvancedControlDesigner : 
		System.ComponentModel.Design.ComponentDesigner {
		private ADXCommandBarAdvancedControl commandBarControl = null;
		private System.ComponentModel.Design.IComponentChangeService iComponentChangeService;

		public ADXCommandBarAdvancedControlDesigner () : base() {
		}

		public override void Initialize(IComponent component) {
			base.Initialize (component);
			IDesignerHost idh = GetService(typeof(IDesignerHost)) as IDesignerHost;
			commandBarControl = component as ADXCommandBarAdvancedControl;
			// Throwing here aborts initialization, so the control cannot be placed on other root
			// designers.
			if (!(idh.RootComponent is ADXAddinModule) && !(idh.RootComponent is ADXAddinAdditionalModule))
				throw new Exception("It isn't possible to place the ADXCommandBarAdvancedControl component here!");
			iComponentChangeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			if(iComponentChangeService!=null)
			{
				iComponentChangeService.ComponentChanged +=new ComponentChangedEventHandler(ComponentPropertyChanged);
				iComponentChangeService.ComponentRemoved +=new ComponentEventHandler(ComponentRemoved);
			}
		}
		public void ComponentRemoved(object sender,System.ComponentModel.Design.ComponentEventArgs e)
		{
		}
		public void ComponentPropertyChanged(object sender,System.ComponentModel.Design.ComponentChangedEventArgs e)
		{
			// The host raises this for every component it holds, so only changes to this
			// designer's own control are counted.
			if(commandBarControl==e.Component)
			{
				commandBarControl.UpdateCounter++;
			}
		}
		protected override void Dispose (bool disposing) {
			if(iComponentChangeService!=null)
			{
				// A freshly created delegate still removes the handler, because delegates compare
				// equal by target and method, matching those added in Initialize.
				iComponentChangeService.ComponentChanged -=new ComponentChangedEventHandler(ComponentPropertyChanged);
				iComponentChangeService.ComponentRemoved -=new ComponentEventHandler(ComponentRemoved);
			}
			base.Dispose(disposing);
		}
	}
}
