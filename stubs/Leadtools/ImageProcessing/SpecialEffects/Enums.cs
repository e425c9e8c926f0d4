// Stands in for the flag and type enums of Leadtools.ImageProcessing.SpecialEffects (Leadtools
// imaging library). Where callers pass numbers, the bits the stand-in reads are named here.
using System;

namespace Leadtools.ImageProcessing.SpecialEffects
{
    [Flags]
    public enum RingEffectCommandFlags
    {
        Center = 1,
        Direction = 2,
        NoSeamPoints = 4,
        WrapLast = 8
    }

    [Flags]
    public enum DrawStarCommandFlags
    {
        CenterValues = 1,
        Using32BitValues = 2
    }

    public enum ZoomWaveCommandType
    {
        Zoom,
        Cos
    }

    [Flags]
    public enum PlaneCommandFlags
    {
        BrightToDark = 1,
        FillColor = 2,
        Repeat = 4,
        Stretch = 8
    }

    [Flags]
    public enum RadialWaveCommandFlags
    {
        Clip = 1,
        Repeat = 2,
        Percent = 4,
        QuadAdjust = 8
    }

    [Flags]
    public enum FunctionalLightCommandFlags
    {
        UseGreen = 1,
        UseBlue = 2,
        ReleaseBuffer = 4
    }

    [Flags]
    public enum BricksTextureCommandFlags
    {
        SmoothedInEdges = 1,
        ColoredMortar = 2
    }

    [Flags]
    public enum VignnetCommandFlags
    {
        None = 0,
        NoBorder = 1,
        OnlyRectangles = 2
    }

    /// <summary>One of the first three picks the edge handling, one of the last two the direction.</summary>
    [Flags]
    public enum ZigZagCommandFlags
    {
        Color = 1,
        NoChange = 2,
        Repeat = 4,
        OutFromCenter = 8,
        AroundCenter = 16
    }

    [Flags]
    public enum AgingCommandFlags
    {
        AddDust = 1,
        DustColor = 2,
        PitsColor = 4,
        ScratchColor = 8
    }

    [Flags]
    public enum PunchCommandFlags
    {
        None = 0
    }

    [Flags]
    public enum BendCommandFlags
    {
        None = 0
    }

    public enum LensFlareCommandType
    {
        Type1,
        Type2,
        Type3
    }

    /// <summary>The low bits (0..6) pick how the three waves map to red, green and blue; 16 inverts, 32 mirrors.</summary>
    [Flags]
    public enum PlasmaCommandFlags
    {
        RedGreenBlue = 0,
        RedBlueGreen = 1,
        GreenRedBlue = 2,
        GreenBlueRed = 3,
        BlueRedGreen = 4,
        BlueGreenRed = 5,
        Gray = 6,
        Inverted = 16,
        Mirrored = 32
    }

    public enum CloudsCommandType
    {
        Normal,
        Fog,
        Turbulence
    }

    [Flags]
    public enum ColoredBallsCommandFlags
    {
        Shading = 1,
        BallRandomColors = 2,
        BallColorClassic = 4,
        HighLightClassic = 8
    }

    public enum HalfToneCommandType
    {
        Print,
        View
    }

    [Flags]
    public enum PolarCommandFlags
    {
        None = 0,
        Clockwise = 1,
        AntiClockwise = 2,
        Mirror = 4
    }

    public enum CylinderCommandType
    {
        Horizontal,
        Vertical
    }

    [Flags]
    public enum GlassEffectCommandFlags
    {
        Extend = 1,
        Filter = 2
    }

    [Flags]
    public enum PointillistCommandFlags
    {
        UseBorder = 1,
        UseBackgroundColor = 2
    }

    /// <summary>0x001: tiles scattered (by the randomize value); 0x020: joints drawn in the colour.</summary>
    [Flags]
    public enum DiceEffectCommandFlags
    {
        Scatter = 0x001,
        Border = 0x020
    }

    /// <summary>0x001: tiles shuffled (by the randomize value); 0x002: some tiles turned over; 0x020: joints drawn in the colour.</summary>
    [Flags]
    public enum PuzzleEffectCommandFlags
    {
        Shuffle = 0x001,
        Turn = 0x002,
        Border = 0x020
    }

    /// <summary>0x001: round cells instead of rectangles.</summary>
    [Flags]
    public enum PixelateCommandFlags
    {
        Circular = 0x001
    }
}
