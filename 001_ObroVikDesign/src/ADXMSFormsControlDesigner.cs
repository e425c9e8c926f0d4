/*
 * Lets a design-time component be placed only on a designer whose root component is an
 * ADXDocumentModule, and keeps that root so the Module property can return it after
 * initialization.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using ObroVik.MSO;

namespace ObroVik.Design
{
	[ComVisible(false)]
	public class ADXMSFormsControlDesigner : System.ComponentModel.Design.ComponentDesigner
	{
		/// <summary>
		/// Stays null until Initialize succeeds.
		/// </summary>
		private ADXDocumentModule tModule = null;
		public ADXMSFormsControlDesigner():base()
		{
		}

		public ADXDocumentModule Module
		{
			get {return tModule;}
		}

		public override void Initialize(IComponent component)
		{
			base.Initialize (component);
			IDesignerHost designerHost	= GetService(typeof(IDesignerHost)) as IDesignerHost;
			// Any other root type makes Initialize throw, so placement is refused.
			if(! (designerHost.RootComponent is ADXDocumentModule))
			{
				throw new Exception("It isn't possible to place the component here!");
			}
			tModule = designerHost.RootComponent as ADXDocumentModule;
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose(disposing);
		}
	}
}
