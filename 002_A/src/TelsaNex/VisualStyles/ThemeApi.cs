/*
 * Declares enums for visual-style properties: offsets, font sizes, icon effects, borders, fills,
 * backgrounds, sizing, image layout and selection, scaling, glyphs, alignment and text shadows.
 * They have no access modifier, so they are internal. Apart from FontSize, each has an Undefined
 * member at -1 and real values counting up from 0, so default(T) is the 0 member, not Undefined; a
 * field that was never set reads as TopLeft, Rect, Solid and so on.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TelsaNex.VisualStyles
{
    /// <summary>
    /// After Undefined, the values run from 0 to 13 without gaps.
    /// </summary>
    enum OffsetType
    {
        Undefined = -1,
        TopLeft = 0,
        TopRight = 1,
        TopMiddle = 2,
        BottomLeft = 3,
        BottomRight = 4,
        BottomMiddle = 5,
        MiddleLeft = 6,
        MiddleRight = 7,
        LeftOfcaption = 8,
        RightOfCaption = 9,
        LeftOfLastButton = 10,
        RightOfLastButton = 11,
        AboveLastButton = 12,
        BelowLastButton = 13
    };
    /// <summary>
    /// No explicit values and no Undefined member: NormalSize is 0, LargeFonts 1 and
    /// ExtraLargeFonts 2.
    /// </summary>
    enum FontSize
    {
        NormalSize,
        LargeFonts,
        ExtraLargeFonts
    }
    enum IconEffect
    {
        Undefined = -1,
        None = 0,
        Glow = 1,
        Shadow = 2,
        Pulse = 3,
        Alpha = 4
    };

    enum BorderType
    {
        Undefined=-1,
        Rect=0,
        RoundRect=1,
        Ellipse=2
       
    };

    enum FillType
    {
        Undefined=-1,
        Solid=0,
        VertGradient=1,
        HorzGradient=2,
        RadialGradient=3,
        TileImage=4
    };

    enum BkgrdType
    {
        Undefined=-1,
        ImageFile=0,
        BorderFill=1,
        None=2,
        Transparent=3
    };

    enum SizingType
    {
        Undefined=-1,
        TrueSize=0,
        Stretch=1,
        Tile=2
    };

    enum ImageLayout
    {
        Undefined=-1,
        Vertical=0,
        Horizontal=1
    };

    /// <summary>
    /// ImageSelectType, TrueSizeScalingType and GlyphFontSizingType share the same names and
    /// numbers (None 0, Size 1, DPI 2) but are separate types, so moving a value from one to
    /// another needs an explicit cast.
    /// </summary>
    enum ImageSelectType
    {
        Undefined=-1,
        None=0,
        Size=1,
        DPI=2
    };

    enum TrueSizeScalingType
    {
        Undefined=-1,
        None=0,
        Size=1,
        DPI=2
    };

    enum GlyphType
    {
        Undefined=-1,
        None=0,
        ImageGlyph=1,
        FontGlyph=2
    };

    enum GlyphFontSizingType
    {
        Undefined=-1,
        None=0,
        Size=1,
        DPI=2
    };

    enum ContentAlign
    {
        Undefined=-1,
        Left=0,
        Center=1,
        Right=2
    };

    enum HorzAlign
    {
        Undefined=-1,
        Left=0,
        Center=1,
        Right=2
    };

    enum VertAlign
    {
        Undefined=-1,
        Top=0,
        Center=1,
        Bottom=2
    };

    enum TextShadowType
    {
        
        Undefined=-1,
        None=0, //disables text shadowing
        Single=1,
        Continuous=2

    };
}
