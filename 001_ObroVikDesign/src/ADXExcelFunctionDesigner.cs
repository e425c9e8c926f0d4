using System;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using ObroVik.MSO;

namespace ObroVik.Design
{
    public class ADXExcelFunctionDesigner : ComponentDesigner
    {
        private IContainer container;
        private ADXExcelFunctionDescriptor descriptor = null;

        public ADXExcelFunctionDesigner()
        {
        }

        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
            IDesignerHost designer = GetService(typeof(IDesignerHost)) as IDesignerHost;
            descriptor = component as ADXExcelFunctionDescriptor;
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

            throw new Exception("It isn't possible to place the ADXExcelFunctionDescriptor component here!");
        }

        public override void InitializeNewComponent(System.Collections.IDictionary defaultValues)
        {
            descriptor.FunctionName = String.Empty;
            base.InitializeNewComponent(defaultValues);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
