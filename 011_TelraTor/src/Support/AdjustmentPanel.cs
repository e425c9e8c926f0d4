/*
 * Previews a colour adjustment of a LEADTOOLS raster image in a second viewer. The four-argument
 * constructor keeps the caller's image as the source, shows a clone of it as the preview, and
 * brings both viewers forward. SetAmount scales its argument by ten and calls RefreshPreview.
 * RefreshPreview clones the source, runs the command for the panel's kind through ApplyAdjustment,
 * disposes the old preview and repaints. Each method logs exceptions to the main session and does
 * not rethrow them.
 */
using System;
using Leadtools;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Color;
using Leadtools.WinForms;

namespace Support
{
    internal sealed class AdjustmentPanel
    {
        /// <summary>
        /// Passed straight to the change command; SetAmount stores ten times its argument, so an
        /// argument of 5 makes this 50.
        /// </summary>
        public int Amount;
        /// <summary>
        /// Set only by the four-argument constructor; with the parameterless one it stays Hue, the
        /// enum's zero value.
        /// </summary>
        private AdjustmentKind kind;
        /// <summary>
        /// Holds the caller's image itself rather than a copy; each refresh reads it and never
        /// changes it.
        /// </summary>
        public RasterImage SourceImage;
        public RasterImage PreviewImage;
        private SizeCommand sizeCommand;
        /// <summary>
        /// The four-argument constructor replaces both initial viewers with the caller's viewers.
        /// </summary>
        private RasterImageViewer sourceViewer = new RasterImageViewer();
        private RasterImageViewer previewViewer = new RasterImageViewer();
        private AdjustmentPreset[] presets = new AdjustmentPreset[]
        {
            new AdjustmentPreset(AdjustmentKind.Hue, StringResourceTable.ReadInternedString(36095), StringResourceTable.ReadInternedString(20938), 0, false, -360, 360, 1),
            new AdjustmentPreset(AdjustmentKind.Intensity, StringResourceTable.ReadInternedString(204004), StringResourceTable.ReadInternedString(36055), 0, true, -100, 100, 1),
            new AdjustmentPreset(AdjustmentKind.Saturation, StringResourceTable.ReadInternedString(204037), StringResourceTable.ReadInternedString(204072), 0, false, -8, 100, 1),
            new AdjustmentPreset(AdjustmentKind.Contrast, StringResourceTable.ReadInternedString(204085), StringResourceTable.ReadInternedString(30583), 0, true, -100, 100, 1)
        };

        public AdjustmentPanel()
        {
        }

        public AdjustmentPanel(AdjustmentKind kind, RasterImage image, RasterImageViewer sourceViewer, RasterImageViewer previewViewer)
        {
            try
            {
                this.kind = kind;
                // The clone gives the preview its own image, so disposing the preview later leaves
                // the source intact.
                CloneCommand clone = new CloneCommand();
                clone.Run(image);
                SourceImage = image;
                PreviewImage = clone.DestinationImage;
                this.sourceViewer = sourceViewer;
                this.previewViewer = previewViewer;
                this.sourceViewer.BringToFront();
                // Brought forward after the source viewer, so it ends on top in the z-order.
                this.previewViewer.BringToFront();
            }
            catch (Exception ex)
            {
                // If a step throws, fields assigned before it keep their new values and later ones
                // keep their old values.
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        protected void RefreshPreview()
        {
            try
            {
                RasterImage image;
                // Starting from a fresh clone keeps adjustments from stacking: calling
                // SetAmount(3) twice applies 30 to the original, not 30 twice.
                CloneCommand clone = new CloneCommand();
                clone.Run(SourceImage);
                image = clone.DestinationImage;
                if (ApplyAdjustment(ref image, kind))
                {
                    if (PreviewImage != null)
                    {
                        // The old preview is disposed before the new image takes its place, so
                        // each refresh releases the previous result.
                        PreviewImage.Dispose();
                        PreviewImage = null;
                    }
                    PreviewImage = image;
                    if (PreviewImage != null)
                    {
                        previewViewer.Image = PreviewImage;
                    }
                    previewViewer.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        protected bool ApplyAdjustment(ref RasterImage image, AdjustmentKind adjustmentKind)
        {
            try
            {
                // A kind outside these four cases runs no command and leaves the image as cloned.
                switch (adjustmentKind)
                {
                    case AdjustmentKind.Intensity:
                        ChangeIntensityCommand intensity = new ChangeIntensityCommand(Amount);
                        intensity.Run(image);
                        break;
                    case AdjustmentKind.Saturation:
                        ChangeSaturationCommand saturation = new ChangeSaturationCommand(Amount);
                        saturation.Run(image);
                        break;
                    case AdjustmentKind.Hue:
                        ChangeHueCommand hue = new ChangeHueCommand(Amount);
                        hue.Run(image);
                        break;
                    case AdjustmentKind.Contrast:
                        ChangeContrastCommand contrast = new ChangeContrastCommand(Amount);
                        contrast.Run(image);
                        break;
                }
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
            // Returned even when the command threw, so RefreshPreview still shows the clone.
            return true;
        }

        public void SetAmount(int value)
        {
            try
            {
                Amount = value * 10;
                RefreshPreview();
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Arguments run in field order: kind, label, hint, default, reversed flag, minimum,
        /// maximum, step.
        /// </summary>
        private struct AdjustmentPreset
        {
            public AdjustmentKind Kind;
            public string LabelText;
            public string HintText;
            public int DefaultValue;
            public bool IsReversed;
            public int Minimum;
            public int Maximum;
            public int Step;

            public AdjustmentPreset(AdjustmentKind kind, string labelText, string hintText, int defaultValue, bool isReversed, int minimum, int maximum, int step)
            {
                Kind = kind;
                LabelText = labelText;
                HintText = hintText;
                DefaultValue = defaultValue;
                IsReversed = isReversed;
                Minimum = minimum;
                Maximum = maximum;
                Step = step;
            }
        }

        /// <summary>
        /// The switch in ApplyAdjustment maps each value to its command.
        /// </summary>
        public enum AdjustmentKind
        {
            Hue = 0,
            Intensity = 1,
            Saturation = 2,
            Contrast = 3,
        }
    }
}
