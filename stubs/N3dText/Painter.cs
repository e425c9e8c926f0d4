// Stands in for the 3D text ActiveX control's fill rendering: gradients, preset gradient schemes,
// patterns and textures, drawn flat with System.Drawing brushes.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using N3DTEXTLib;

namespace N3dText
{
    internal static class Painter
    {
        /// <summary>
        /// Variant 1 runs from the first colour to the second, variant 2 back, variants 3 and 4
        /// go there and back; the styles choose the direction, or a shape growing from the centre.
        /// </summary>
        public static Brush Gradient(RectangleF bounds, FEGradientStyle style, FEGradientVariant variant, Color color1, Color color2)
        {
            Color[] colors;
            switch ((int)variant)
            {
                case 1: colors = new[] { color2, color1 }; break;
                case 2: colors = new[] { color1, color2, color1 }; break;
                case 3: colors = new[] { color2, color1, color2 }; break;
                default: colors = new[] { color1, color2 }; break;
            }
            switch ((int)style)
            {
                case 5:
                    return Radial(bounds, colors, true);
                case 6:
                    return Radial(bounds, new[] { colors[0], colors[colors.Length - 1], colors[0] }, true);
                case 7:
                    return Radial(bounds, new[] { colors[colors.Length - 1], colors[0], colors[colors.Length - 1] }, true);
                case 8:
                    return Radial(bounds, new[] { colors[0], colors[colors.Length - 1], colors[0] }, false);
                case 9:
                    if (variant == FEGradientVariant.fegvRADIAL_CENTERED)
                    {
                        return Radial(bounds, new[] { color1, color2 }, true);
                    }
                    return Linear(bounds, colors, 90f);
            }
            float[] angles = { 90f, 0f, -45f, 45f, 45f };
            return Linear(bounds, colors, angles[Math.Max(0, Math.Min(4, (int)style))]);
        }

        /// <summary>
        /// A preset scheme runs through three colours of one hue, dark, bright and light; the
        /// percentage places the bright one (half way when it is out of 1..99).
        /// </summary>
        public static Brush AdvancedGradient(RectangleF bounds, PAGradientScheme scheme, short percentage, int alpha)
        {
            Color[] colors = SchemeColors(scheme);
            for (int i = 0; i < colors.Length; i++)
            {
                colors[i] = Color.FromArgb(alpha, colors[i]);
            }
            float middle = percentage > 0 && percentage < 100 ? percentage / 100f : 0.5f;
            LinearGradientBrush brush = new LinearGradientBrush(bounds, colors[0], colors[2], 90f);
            ColorBlend blend = new ColorBlend(3);
            blend.Colors = colors;
            blend.Positions = new[] { 0f, middle, 1f };
            brush.InterpolationColors = blend;
            return brush;
        }

        public static Color[] SchemeColors(PAGradientScheme scheme)
        {
            double hue = ((int)scheme * 47) % 360;
            return new[] { FromHsv(hue, 0.9, 0.3), FromHsv(hue, 0.8, 0.9), FromHsv((hue + 30) % 360, 0.3, 1.0) };
        }

        public static Brush Pattern(FEPatternType pattern, Color foreground, Color background)
        {
            return new HatchBrush(HatchStyleOf(pattern), foreground, background);
        }

        /// <summary>
        /// The density, line and texture patterns have hatch styles of the same names; the plain
        /// line patterns after them take theirs, and the remaining textures go round the styles.
        /// </summary>
        public static HatchStyle HatchStyleOf(FEPatternType pattern)
        {
            int value = (int)pattern;
            if (value <= (int)FEPatternType.ptSmallGrid)
            {
                return (HatchStyle)(value + 6);
            }
            if (value == (int)FEPatternType.ptLargeGrid)
            {
                return HatchStyle.LargeGrid;
            }
            if (value <= (int)FEPatternType.ptSolidDiamond)
            {
                return (HatchStyle)(value + 5);
            }
            HatchStyle[] lines = { HatchStyle.Horizontal, HatchStyle.Vertical, HatchStyle.Cross, HatchStyle.DiagonalCross, HatchStyle.ForwardDiagonal, HatchStyle.BackwardDiagonal };
            if (value <= (int)FEPatternType.msoPatternBackwardDiagonal)
            {
                return lines[value - (int)FEPatternType.msoPatternHorizontal];
            }
            return (HatchStyle)((value - (int)FEPatternType.teFePatternBigCircle) % 53);
        }

        /// <summary>
        /// The image stretched over bounds, faded by alpha.
        /// </summary>
        public static Brush Texture(Image image, RectangleF bounds, int alpha)
        {
            Bitmap copy = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(copy))
            using (ImageAttributes attributes = new ImageAttributes())
            {
                ColorMatrix matrix = new ColorMatrix();
                matrix.Matrix33 = alpha / 255f;
                attributes.SetColorMatrix(matrix);
                g.DrawImage(image, new Rectangle(0, 0, copy.Width, copy.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
            TextureBrush brush = new TextureBrush(copy, WrapMode.Tile);
            brush.TranslateTransform(bounds.X, bounds.Y);
            brush.ScaleTransform(bounds.Width / copy.Width, bounds.Height / copy.Height);
            return brush;
        }

        private static Brush Linear(RectangleF bounds, Color[] colors, float angle)
        {
            LinearGradientBrush brush = new LinearGradientBrush(bounds, colors[0], colors[colors.Length - 1], angle);
            if (colors.Length > 2)
            {
                ColorBlend blend = new ColorBlend(colors.Length);
                blend.Colors = colors;
                blend.Positions = new[] { 0f, 0.5f, 1f };
                brush.InterpolationColors = blend;
            }
            return brush;
        }

        /// <summary>
        /// colors[0] sits at the centre, the last colour on the edge of an ellipse or rectangle.
        /// </summary>
        private static Brush Radial(RectangleF bounds, Color[] colors, bool ellipse)
        {
            GraphicsPath path = new GraphicsPath();
            if (ellipse)
            {
                path.AddEllipse(bounds.X - bounds.Width * 0.2f, bounds.Y - bounds.Height * 0.2f, bounds.Width * 1.4f, bounds.Height * 1.4f);
            }
            else
            {
                path.AddRectangle(bounds);
            }
            PathGradientBrush brush = new PathGradientBrush(path);
            brush.CenterColor = colors[0];
            brush.SurroundColors = new[] { colors[colors.Length - 1] };
            if (colors.Length > 2)
            {
                ColorBlend blend = new ColorBlend(colors.Length);
                Color[] reversed = (Color[])colors.Clone();
                Array.Reverse(reversed);
                blend.Colors = reversed;
                blend.Positions = new[] { 0f, 0.5f, 1f };
                brush.InterpolationColors = blend;
            }
            return brush;
        }

        private static Color FromHsv(double hue, double saturation, double value)
        {
            double c = value * saturation;
            double x = c * (1 - Math.Abs(hue / 60 % 2 - 1));
            double m = value - c;
            double r = 0, g = 0, b = 0;
            switch ((int)(hue / 60) % 6)
            {
                case 0: r = c; g = x; break;
                case 1: r = x; g = c; break;
                case 2: g = c; b = x; break;
                case 3: g = x; b = c; break;
                case 4: r = x; b = c; break;
                default: r = c; b = x; break;
            }
            return Color.FromArgb((int)((r + m) * 255), (int)((g + m) * 255), (int)((b + m) * 255));
        }
    }
}
