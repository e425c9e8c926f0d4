/*
 * Draws the image-analysis side panels: a 256-bin histogram as vertical bars, a 256-pixel colour
 * ramp picked by channel name, and mouse capture for a histogram panel found by window handle. One
 * static field remembers the captured panel between the capture and release calls. Drawing
 * failures are logged through AppState.Logger and never thrown.
 */
namespace Support {
    using System;
    using System.Drawing;
    
    using Aurigma.GraphicsMill;
    
    using Color = System.Drawing.Color;
    
    internal sealed class HistogramRenderer {
        private HistogramRenderer() {}
        
        public static void DrawHistogram(Histogram histogram, System.Drawing.Graphics graphics, int height, Color color, bool mirrored) {
            try {
                if (histogram != null) {
                    // The largest bin sets the vertical scale, so the tallest bar always fills the
                    // height whatever the pixel count.
                    int max = 0;
                    int i;
                    for (i = 0; i <= 255; i++) {
                        if (max < histogram[i]) {
                            max = histogram[i];
                            }
                        }
                    
                    // Example: height 100 and a largest bin of 50 give a scale of 2, so a bin
                    // holding 25 draws from y=100 up to y=100-50-5=45.
                    float scale = Convert.ToSingle(height) / Convert.ToSingle(max);
                    graphics.Clear(Color.White);
                    System.Drawing.Pen pen = new System.Drawing.Pen(color);
                    if (!mirrored) {
                        for (int x = 0; x <= 255; x++) {
                            // The extra 5 pixels push the tallest bar 5 pixels above the top edge,
                            // where it is clipped, so the highest bin touches the top.
                            graphics.DrawLine(pen, x, height, x, Convert.ToInt32(height - histogram[x] * scale - 5));
                            }
                        } else {
                        for (int x = 0; x <= 255; x++) {
                            // Mirrored mode draws bin x in column 255-x, so bin 0 ends up at the
                            // right-hand edge.
                            graphics.DrawLine(pen, 255 - x, height, 255 - x, Convert.ToInt32(height - histogram[x] * scale - 5));
                            }
                        }
                    }
                } catch (Exception ex) {
                AppState.Logger.LogError(ex.ToString());
                }
            }

        public static void DrawColorRamp(Graphics g, string channel) {
            try {
                // Each branch paints 256 one-pixel columns, 20 pixels tall; the channel name is
                // compared with six table strings in order, and only the first match is drawn.
                if (channel == StringResourceTable.ReadInternedString(16137)) {
                    for (int x = 0; x <= 255; x++) {
                        Pen pen5 = new Pen(Color.FromArgb(x, 0, 0));
                        g.DrawLine(pen5, x, 0, x, 20);
                        }
                    } else if (channel == StringResourceTable.ReadInternedString(16144)) {
                    for (int x = 0; x <= 255; x++) {
                        Pen pen6 = new Pen(Color.FromArgb(0, x, 0));
                        g.DrawLine(pen6, x, 0, x, 20);
                        }
                    } else if (channel == StringResourceTable.ReadInternedString(16155)) {
                    for (int x = 0; x <= 255; x++) {
                        Pen pen7 = new Pen(Color.FromArgb(0, 0, x));
                        g.DrawLine(pen7, x, 0, x, 20);
                        }
                    } else if (channel == StringResourceTable.ReadInternedString(16569)) {
                    for (int x = 0; x <= 255; x++) {
                        // These three ramps hold two components at 255 and vary the third from 0
                        // at the left to 255 at the right.
                        Pen pen8 = new Pen(Color.FromArgb(x, 255, 255));
                        g.DrawLine(pen8, x, 0, x, 20);
                        }
                    } else if (channel == StringResourceTable.ReadInternedString(16578)) {
                    for (int x = 0; x <= 255; x++) {
                        Pen pen9 = new Pen(Color.FromArgb(255, x, 255));
                        g.DrawLine(pen9, x, 0, x, 20);
                        }
                    } else if (channel == StringResourceTable.ReadInternedString(16593)) {
                    for (int x = 0; x <= 255; x++) {
                        Pen pen10 = new Pen(Color.FromArgb(255, 255, x));
                        g.DrawLine(pen10, x, 0, x, 20);
                        }
                    } else {
                    // Any channel name not matched above, null included, gets a black-to-white
                    // grey ramp.
                    for (int x = 0; x <= 255; x++) {
                        Pen pen11 = new Pen(Color.FromArgb(x, x, x));
                        g.DrawLine(pen11, x, 0, x, 20);
                        }
                    }
                } catch (Exception ex) {
                AppState.Logger.LogError(ex.ToString());
                }
            }

        private static System.Windows.Forms.Control capturedPanel;

        /// <summary>
        /// Captures the mouse for the histogram panel with the given window handle, so it keeps
        /// getting moves, and the readouts can be cleared, once the cursor leaves it.
        /// </summary>
        public static void HistogramHeight(int handle) {
            // Control.FromHandle yields null for a handle that does not belong to a Windows Forms
            // control, in which case nothing is captured; only one panel is tracked at a time.
            capturedPanel = System.Windows.Forms.Control.FromHandle(new IntPtr(handle));
            if (capturedPanel != null) {
                capturedPanel.Capture = true;
                }
            }

        /// <summary>
        /// Releases the capture taken by HistogramHeight.
        /// </summary>
        public static void LabelAccessor() {
            // Clearing the field makes a second release call do nothing.
            if (capturedPanel != null) {
                capturedPanel.Capture = false;
                capturedPanel = null;
                }
            }

        /// <summary>
        /// Any exception from int.Parse counts as invalid: null, non-numeric text and out-of-range
        /// values such as "2147483648" all return false.
        /// </summary>
        public static bool IsValidInt(string value) {
            try {
                int.Parse(value);
                } catch {
                return false;
                }
            
            return true;
            }
        }
}
