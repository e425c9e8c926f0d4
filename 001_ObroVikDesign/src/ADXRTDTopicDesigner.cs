using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using ObroVik.RTD;

namespace ObroVik.Design
{
	[ComVisible(false)]
	public class ADXRTDTopicDesigner : ComponentDesigner
	{
		private ADXRTDTopic topic = null;
		public ADXRTDTopicDesigner()
		{
		}

		public override void Initialize(System.ComponentModel.IComponent component)
		{
			base.Initialize(component);
			IDesignerHost designer = GetService(typeof(IDesignerHost)) as IDesignerHost;
			topic = component as ADXRTDTopic;
			if(!(designer.RootComponent is ADXRTDServerModule))
				throw new System.Exception("It isn't possible to place the ADXRTDTopic component here!");
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
	}
}
