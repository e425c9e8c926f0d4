/*
 * A designer that only enforces placement: Initialize throws unless the design root is an add-in
 * module or additional module. Dispose simply defers to the base.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Resources;
using ObroVik.MSO;

namespace ObroVik.Design
{
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ADXShortcutsDesigner: System.ComponentModel.Design.ComponentDesigner
	{

		public ADXShortcutsDesigner()
		{
		}

		public override void Initialize(System.ComponentModel.IComponent component)
		{
			base.Initialize(component);
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if(!((host.RootComponent is ADXAddinModule) 
				|| (host.RootComponent is ADXAddinAdditionalModule)
				))
			{
				// The error names the runtime component type, and throwing stops the component
				// from being sited under other roots.
				throw new Exception("It isn't possible to place the " +
					component.GetType().Name + " component here!");
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}
}
