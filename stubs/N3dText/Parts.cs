// Stands in for the parts of the 3D text ActiveX control's scene that N3DTEXTLib hands out: fill effects
// (solid, gradient, pattern, image, animation, advanced gradient), the 3D view, the background, the light
// model and its light sources, the material, the mouse response, the settings and the event manager.
// Each part keeps what it is given and has the control repaint on every change.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using N3DTEXTLib;

namespace N3dText
{
    /// <summary>
    /// A piece of the control's state; setting a property repaints the control.
    /// </summary>
    public abstract class Part
    {
        [Browsable(false)]
        public N3dTextControl Owner { get; private set; }

        protected Part(N3dTextControl owner)
        {
            Owner = owner;
        }

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            Owner.Changed();
        }

        internal static Color FromOle(uint color)
        {
            return ColorTranslator.FromOle((int)color);
        }

        internal static uint ToOle(Color color)
        {
            return (uint)ColorTranslator.ToOle(color);
        }
    }

    public class FillEffect : Part, NFillEffect
    {
        private FEType type;
        private uint color;
        private FEGradientStyle gradientStyle;
        private FEGradientVariant gradientVariant;
        private uint gradientColor1;
        private uint gradientColor2;
        private FEPatternType patternType;
        private uint patternForegroundColor;
        private uint patternBackgroundColor;
        private int transparency;
        private AntialiasingType antialiasingType;
        private string imageFile = "";
        private string animationFile = "";
        private int animationSpeed;
        private PAGradientScheme advancedScheme;
        private short advancedPercentage;

        public FillEffect(N3dTextControl owner, Color color)
            : base(owner)
        {
            this.color = ToOle(color);
            gradientColor1 = this.color;
            gradientColor2 = ToOle(System.Drawing.Color.White);
            patternForegroundColor = this.color;
            patternBackgroundColor = gradientColor2;
        }

        public FEType Type { get { return type; } set { Set(ref type, value); } }
        public uint Color { get { return color; } set { Set(ref color, value); } }
        public FEGradientStyle GradientStyle { get { return gradientStyle; } set { Set(ref gradientStyle, value); } }
        public FEGradientVariant GradientVariant { get { return gradientVariant; } set { Set(ref gradientVariant, value); } }
        public uint GradientColor1 { get { return gradientColor1; } set { Set(ref gradientColor1, value); } }
        public uint GradientColor2 { get { return gradientColor2; } set { Set(ref gradientColor2, value); } }
        public FEPatternType PatternType { get { return patternType; } set { Set(ref patternType, value); } }
        public uint PatternForegroundColor { get { return patternForegroundColor; } set { Set(ref patternForegroundColor, value); } }
        public uint PatternBackgroundColor { get { return patternBackgroundColor; } set { Set(ref patternBackgroundColor, value); } }
        public int Transparency { get { return transparency; } set { Set(ref transparency, value); } }
        public AntialiasingType AntialiasingType { get { return antialiasingType; } set { Set(ref antialiasingType, value); } }
        public string ImageFile { get { return imageFile; } set { Set(ref imageFile, value ?? ""); } }
        public string AnimationFile { get { return animationFile; } set { Set(ref animationFile, value ?? ""); } }
        public int AnimationSpeed { get { return animationSpeed; } set { Set(ref animationSpeed, value); } }
        public PAGradientScheme AdvancedScheme { get { return advancedScheme; } set { Set(ref advancedScheme, value); } }
        public short AdvancedPercentage { get { return advancedPercentage; } set { Set(ref advancedPercentage, value); } }

        public void SetSolidColor(uint Color)
        {
            color = Color;
            Type = FEType.fetSolidColor;
        }

        public void SetGradient(FEGradientStyle Style, FEGradientVariant Variant, uint Color1, uint Color2)
        {
            gradientStyle = Style;
            gradientVariant = Variant;
            gradientColor1 = Color1;
            gradientColor2 = Color2;
            Type = FEType.fetGradient;
        }

        public void SetPredefinedAdvancedGradient(PAGradientScheme Scheme, short Percentage)
        {
            advancedScheme = Scheme;
            advancedPercentage = Percentage;
            Type = FEType.fetAdvancedGradient;
        }

        public void SetImage(string FileName)
        {
            Owner.ForgetImage(FileName);
            imageFile = FileName ?? "";
            Type = FEType.fetImage;
        }

        public void SetAnimation(string FileName, int Speed)
        {
            Owner.ForgetImage(FileName);
            animationFile = FileName ?? "";
            animationSpeed = Speed;
            Type = FEType.fetAnimation;
        }

        public bool ShowDialog()
        {
            return PropertyDialog.Show(Owner, "Fill Effect", this);
        }

        /// <summary>
        /// The brush that paints this fill over bounds, with the transparency applied.
        /// </summary>
        public Brush CreateBrush(RectangleF bounds)
        {
            int alpha = 255 * (100 - Math.Max(0, Math.Min(100, transparency))) / 100;
            if (bounds.Width < 1 || bounds.Height < 1)
            {
                bounds = new RectangleF(bounds.X, bounds.Y, Math.Max(1, bounds.Width), Math.Max(1, bounds.Height));
            }
            switch (type)
            {
                case FEType.fetGradient:
                    return Painter.Gradient(bounds, gradientStyle, gradientVariant, Alpha(FromOle(gradientColor1), alpha), Alpha(FromOle(gradientColor2), alpha));
                case FEType.fetAdvancedGradient:
                    return Painter.AdvancedGradient(bounds, advancedScheme, advancedPercentage, alpha);
                case FEType.fetPattern:
                    return Painter.Pattern(patternType, Alpha(FromOle(patternForegroundColor), alpha), Alpha(FromOle(patternBackgroundColor), alpha));
                case FEType.fetImage:
                case FEType.fetAnimation:
                    Image image = Owner.GetImage(type == FEType.fetImage ? imageFile : animationFile);
                    if (image != null)
                    {
                        return Painter.Texture(image, bounds, alpha);
                    }
                    break;
            }
            return new SolidBrush(Alpha(FromOle(color), alpha));
        }

        /// <summary>
        /// The colour the fill mostly shows, used for the extruded sides.
        /// </summary>
        public Color MainColor()
        {
            switch (type)
            {
                case FEType.fetGradient:
                    return FromOle(gradientColor1);
                case FEType.fetPattern:
                    return FromOle(patternForegroundColor);
                case FEType.fetAdvancedGradient:
                    return Painter.SchemeColors(advancedScheme)[1];
            }
            return FromOle(color);
        }

        private static Color Alpha(Color color, int alpha)
        {
            return System.Drawing.Color.FromArgb(alpha * color.A / 255, color);
        }
    }

    /// <summary>
    /// The view: Rotation 270 and Elevation 90 look straight at the text's front.
    /// </summary>
    public class View3D : Part, N3DView
    {
        private float rotation = 270f;
        private float elevation = 90f;
        private float offsetX;
        private float offsetY;
        private float zoom = 100f;
        private PTProjectionType projectionType;
        private float xDepthAngle = 45f;
        private float yDepthAngle = 45f;
        private float perspectivePercent = 50f;
        private PredefinedProjection projection;

        public View3D(N3dTextControl owner)
            : base(owner)
        {
        }

        public float Rotation { get { return rotation; } set { Set(ref rotation, value); } }
        public float Elevation { get { return elevation; } set { Set(ref elevation, value); } }
        public float OffsetX { get { return offsetX; } set { Set(ref offsetX, value); } }
        public float OffsetY { get { return offsetY; } set { Set(ref offsetY, value); } }
        public float Zoom { get { return zoom; } set { Set(ref zoom, value); } }
        public PTProjectionType ProjectionType { get { return projectionType; } set { Set(ref projectionType, value); } }
        public float XDepthAngle { get { return xDepthAngle; } set { Set(ref xDepthAngle, value); } }
        public float YDepthAngle { get { return yDepthAngle; } set { Set(ref yDepthAngle, value); } }
        public float PerspectivePercent { get { return perspectivePercent; } set { Set(ref perspectivePercent, value); } }
        public PredefinedProjection Projection { get { return projection; } set { Set(ref projection, value); } }

        /// <summary>
        /// The 2D, half and 3D views turn the text left or right and tilt it from the top by 30
        /// degrees (15 for the half views); the later projections keep the front view and bend the
        /// text's outline instead.
        /// </summary>
        public void SetPredefinedProjection(PredefinedProjection Projection)
        {
            int index = (int)Projection;
            if (index < (int)PredefinedProjection.PredefinedProjection_Perspective)
            {
                int group = index / 6;
                int kind = index % 6;
                float delta = group == 1 ? 15f : 30f;
                rotation = 270f + (kind == 1 || kind == 4 ? -delta : kind == 2 || kind == 5 ? delta : 0f);
                elevation = 90f - (kind >= 3 ? delta : 0f);
                projectionType = group == 2 ? PTProjectionType.ptPerspective : PTProjectionType.ptOrthogonal;
            }
            else
            {
                rotation = 270f;
                elevation = 90f;
            }
            this.Projection = Projection;
        }

        public bool ShowDialog()
        {
            return PropertyDialog.Show(Owner, "3D View", this);
        }
    }

    public class Background : Part, NBackground
    {
        private readonly FillEffect fill;

        public Background(N3dTextControl owner)
            : base(owner)
        {
            fill = new FillEffect(owner, System.Drawing.Color.White);
        }

        public NFillEffect FillEffect()
        {
            return fill;
        }

        internal FillEffect Fill
        {
            get { return fill; }
        }
    }

    public class LightSource : Part, NLightSource
    {
        private float positionX;
        private float positionY;
        private float positionZ;
        private uint color;

        public LightSource(N3dTextControl owner, float x, float y, float z, Color color)
            : base(owner)
        {
            positionX = x;
            positionY = y;
            positionZ = z;
            this.color = ToOle(color);
        }

        public float PositionX { get { return positionX; } set { Set(ref positionX, value); } }
        public float PositionY { get { return positionY; } set { Set(ref positionY, value); } }
        public float PositionZ { get { return positionZ; } set { Set(ref positionZ, value); } }
        public uint Color { get { return color; } set { Set(ref color, value); } }
    }

    public class LightModel : Part, NLightModel, NLightSourceCollection
    {
        private bool enableLighting = true;
        private LightScheme scheme;
        private readonly List<LightSource> lights = new List<LightSource>();

        public LightModel(N3dTextControl owner)
            : base(owner)
        {
            SetLightScheme(LightScheme.lsStandardWhite);
        }

        public bool EnableLighting { get { return enableLighting; } set { Set(ref enableLighting, value); } }

        /// <summary>
        /// Setting the scheme puts its lights in place of the ones there.
        /// </summary>
        public LightScheme Scheme
        {
            get { return scheme; }
            set { SetLightScheme(value); }
        }

        [Browsable(false)]
        public List<LightSource> Lights
        {
            get { return lights; }
        }

        /// <summary>
        /// Standard schemes put one light above left of the viewer, spot schemes one light close
        /// to the text, each in the colour the scheme names; the arena and any later scheme light
        /// the text from four sides.
        /// </summary>
        public void SetLightScheme(LightScheme Scheme)
        {
            scheme = Scheme;
            lights.Clear();
            Color[] colors = { System.Drawing.Color.White, System.Drawing.Color.Red, System.Drawing.Color.Lime, System.Drawing.Color.Blue };
            int index = (int)Scheme;
            if (index < (int)LightScheme.lsArena)
            {
                float distance = index < (int)LightScheme.lsSpotWhite ? 4f : 1.5f;
                lights.Add(new LightSource(Owner, -distance, distance, distance, colors[index % 4]));
            }
            else
            {
                lights.Add(new LightSource(Owner, -3f, 3f, 3f, System.Drawing.Color.White));
                lights.Add(new LightSource(Owner, 3f, 3f, 3f, System.Drawing.Color.White));
                lights.Add(new LightSource(Owner, -3f, -3f, 3f, System.Drawing.Color.White));
                lights.Add(new LightSource(Owner, 3f, -3f, 3f, System.Drawing.Color.White));
            }
            Owner.Changed();
        }

        public NLightSourceCollection LightSourceCollection()
        {
            return this;
        }

        public int GetCount()
        {
            return lights.Count;
        }

        public NLightSource GetAt(int Index)
        {
            return lights[Index];
        }

        public bool ShowDialog()
        {
            return PropertyDialog.Show(Owner, "Light Model", this);
        }
    }

    public class Material : Part, NMaterial
    {
        private uint ambientColor = ToOle(System.Drawing.Color.Black);
        private uint diffuseColor = ToOle(System.Drawing.Color.Gray);
        private uint specularColor = ToOle(System.Drawing.Color.White);
        private uint emissiveColor = ToOle(System.Drawing.Color.Black);

        public Material(N3dTextControl owner)
            : base(owner)
        {
        }

        public uint AmbientColor { get { return ambientColor; } set { Set(ref ambientColor, value); } }
        public uint DiffuseColor { get { return diffuseColor; } set { Set(ref diffuseColor, value); } }
        public uint SpecularColor { get { return specularColor; } set { Set(ref specularColor, value); } }
        public uint EmissiveColor { get { return emissiveColor; } set { Set(ref emissiveColor, value); } }

        public bool ShowDialog()
        {
            return PropertyDialog.Show(Owner, "Material", this);
        }
    }

    public class MouseResponse : Part, NMouseResponse
    {
        private string url = "";
        private string tooltip = "";

        public MouseResponse(N3dTextControl owner)
            : base(owner)
        {
        }

        public string URL { get { return url; } set { Set(ref url, value ?? ""); } }
        public string Tooltip { get { return tooltip; } set { Set(ref tooltip, value ?? ""); } }

        public bool ShowDialog()
        {
            return PropertyDialog.Show(Owner, "Mouse Response", this);
        }
    }

    public class Settings : Part, IDualSettings
    {
        private bool antialiasPolygons = true;
        private bool antialiasLines = true;
        private bool antialiasPoints = true;
        private bool useJittering;
        private float jitteringDeviation = 1f;
        private short jitteringSamples = 4;
        private bool enableWinXPLookAndFeel;

        public Settings(N3dTextControl owner)
            : base(owner)
        {
        }

        public bool AntialiasPolygons { get { return antialiasPolygons; } set { Set(ref antialiasPolygons, value); } }
        public bool AntialiasLines { get { return antialiasLines; } set { Set(ref antialiasLines, value); } }
        public bool AntialiasPoints { get { return antialiasPoints; } set { Set(ref antialiasPoints, value); } }
        public bool UseJittering { get { return useJittering; } set { Set(ref useJittering, value); } }
        public float JitteringDeviation { get { return jitteringDeviation; } set { Set(ref jitteringDeviation, value); } }
        public short JitteringSamples { get { return jitteringSamples; } set { Set(ref jitteringSamples, value); } }
        public bool EnableWinXPLookAndFeel { get { return enableWinXPLookAndFeel; } set { Set(ref enableWinXPLookAndFeel, value); } }
    }

    /// <summary>
    /// What a mouse drag on the control does: Pan moves the text, Rotate turns it, Zoom scales it.
    /// </summary>
    public class EventManager : Part, IDualEventManager
    {
        private MouseDragMode mouseDragMode = MouseDragMode.mdTrackBall;

        public EventManager(N3dTextControl owner)
            : base(owner)
        {
        }

        public MouseDragMode MouseDragMode { get { return mouseDragMode; } set { Set(ref mouseDragMode, value); } }
    }

    /// <summary>
    /// The text's labels; the stand-in draws none.
    /// </summary>
    public class LabelCollection : NLabelCollection
    {
    }

    public class PrintManager : IDualPrintManager
    {
    }

    public class AspManager : NAspManager
    {
    }
}
