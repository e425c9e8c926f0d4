using System;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using ObroVik.MSO;

namespace ObroVik.Design
{
    public class ADXExcelParameterDesigner : ComponentDesigner
    {
        private IContainer container;
        private ADXExcelParameterDescriptor descriptor = null;

        public ADXExcelParameterDesigner()
        {
        }

        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
            IDesignerHost designer = GetService(typeof(IDesignerHost)) as IDesignerHost;
            descriptor = component as ADXExcelParameterDescriptor;
            if (designer.RootComponent is ADXXLLModule)
            {
                this.container = ((ADXXLLModule)designer.RootComponent).Container;
                return;
            }
            else if (designer.RootComponent is ADXXLLAdditionalModule)
            {
                this.container = ((ADXXLLAdditionalModule)designer.RootComponent).Container;
                return;
            }

            throw new Exception("It isn't possible to place the ADXExcelParameterDescriptor component here!");
        }

        public override void InitializeNewComponent(System.Collections.IDictionary defaultValues)
        {
            descriptor.ParameterName = String.Empty;
            base.InitializeNewComponent(defaultValues);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
