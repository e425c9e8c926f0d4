/*
 * Shows a disabled, fill-docked toolbar strip inside the parent control and ignores every
 * control-level view notification. The constructor builds the strip and styles it from the host's
 * UI service when that service is available. CreateView adds the strip to the parent, and
 * DestroyView removes and disposes it. After DestroyView the field is null, so a later CreateView
 * adds nothing.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ObroVik.Design
{
    class XLLFunctionImpl : PresentationLayer
    {
        private DesignerPaneBase pane;
        private Control parent;
        private ToolStrip emptyPanel;

        public XLLFunctionImpl(DesignerPaneBase pane, Control parent)
        {
            this.pane = pane;
            this.parent = parent;
            emptyPanel = new ToolStrip();
            emptyPanel.AutoSize = false;
            emptyPanel.Dock = DockStyle.Fill;
            emptyPanel.GripStyle = ToolStripGripStyle.Hidden;
            emptyPanel.Enabled = false;
            // The provider is disposed once the lookup ends. If no IUIService is found, the strip
            // keeps its default renderer.
            using (ServiceProvider sp = new ServiceProvider(this.pane.DesignerPane.Services))
            {
                IUIService uiService = sp.GetService(typeof(IUIService)) as IUIService;
                if (uiService != null)
                {
                    // This explicit cast requires the style entry to hold a Color, even when no
                    // renderer is found afterwards.
                    Color borderColor = (Color)uiService.Styles["VsColorToolWindowBorder"];
                    ToolStripProfessionalRenderer uiRenderer = uiService.Styles["VsToolWindowRenderer"] as ToolStripProfessionalRenderer;
                    if (uiRenderer != null)
                    {
                        // The new renderer wraps the host's color table together with the border
                        // color, and RoundedEdges is turned off so the strip gets square corners.
                        ToolStripProfessionalRenderer renderer = new ToolStripProfessionalRenderer(new VSColorTable(uiRenderer.ColorTable, borderColor));
                        renderer.RoundedEdges = false;
                        emptyPanel.Renderer = renderer;
                    }
                }
            }
        }
        

        public override void CreateView()
        {
            if (emptyPanel != null)
            {
                this.parent.Controls.Add(emptyPanel);
            }
        }

        public override void DestroyView()
        {
            // The null check lets DestroyView run more than once without removing or disposing the
            // strip twice.
            if (emptyPanel != null)
            {
                this.parent.Controls.Remove(emptyPanel);
                emptyPanel.Dispose();
                emptyPanel = null;
            }
        }

        public override void UserPreferenceChanged()
        {
        }

        /// <summary>
        /// This and the later overrides are empty, so control creation, moves, deletion, selection
        /// and property changes leave the strip untouched.
        /// </summary>
        public override void BeginUpdateView(int controlId)
        {
        }

        public override void EndUpdateView(int controlId)
        {
        }

        public override void AddControlView(string typeName, int controlId)
        {   
        }

        public override void SetParentControlView(int newParentId, int controlId, int index, string collectionName)
        {
        }

        public override void DeleteControlView(int controlId, int parentId)
        {
        }

        public override void SelectControlView(int controlId, string collectionName, int itemIndex)
        {
        }

        public override void UpdateControlPropertyView(int controlId, string propName, object value)
        {
        }
    }
}
