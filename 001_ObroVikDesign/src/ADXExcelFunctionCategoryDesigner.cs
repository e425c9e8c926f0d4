using System;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using ObroVik.MSO;

namespace ObroVik.Design
{
    public class ADXExcelFunctionCategoryDesigner : ComponentDesigner
    {
        private IContainer container;
        private DesignerVerbCollection verbCollection = null;
        private ADXExcelFunctionCategory category = null;

        public ADXExcelFunctionCategoryDesigner()
        {
        }

        public override DesignerVerbCollection Verbs
        {
            get
            {
                if (verbCollection == null)
                {
                    DesignerVerb[] verbs = new DesignerVerb[] { 
                        new DesignerVerb("Edit Functions", new EventHandler(OnVerbControls)) };
                    verbCollection = new DesignerVerbCollection(verbs);
                }
                return verbCollection;
            }
        }

        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
            IDesignerHost designer = GetService(typeof(IDesignerHost)) as IDesignerHost;
            category = component as ADXExcelFunctionCategory;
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

            throw new Exception("It isn't possible to place the ADXExcelFunctionCategory component here!");
        }

        protected void OnVerbControls(object sender, EventArgs e)
        {
            EditorServiceContext.EditValue(this, category, "FunctionDescriptors");
        }

        public override void InitializeNewComponent(System.Collections.IDictionary defaultValues)
        {
            category.CategoryName = category.Site.Name;
            base.InitializeNewComponent(defaultValues);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
