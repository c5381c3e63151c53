/*
 * Declares the renderer contracts that skinned parts are drawn through, each extending
 * IRendererBase with draw methods that take a UD surface, RD bounds and a state value. Alongside
 * them are the state, orientation and part enumerations those contracts and their callers use.
 * There are also interfaces for attaching hooks or skins to forms, controls and raw handles, and
 * classes that each hold one static Instance field of their own type.
 */
using System;
using A;

namespace TelsaNex.OSSkin {
    /// <summary>
    /// Splits drawing into background and foreground passes over the same bounds and ZH state, and
    /// exposes the color for text drawn on the part.
    /// </summary>
    internal interface IStatePartRenderer : IRendererBase {
        void DrawBackground(UD g, RD bounds, ZH state);
        void DrawForeground(UD g, RD bounds, ZH state);
        WD TextColor { get; }
    }
    /// <summary>
    /// Besides state-aware background and text calls, it draws an arrow in an ArrowDirection and
    /// exposes one OC style per visual state plus ArrowSize.
    /// </summary>
    internal interface IButtonPartRenderer : IRendererBase {
        void DrawBackground(UD g, RD bounds, ZG state);
        void DrawArrow(UD g, RD bounds, ArrowDirection direction);
        /// <summary>
        /// format is a uint flag word, the same type NativeHeaderWindow builds from DT_ constants
        /// for its own text calls.
        /// </summary>
        void DrawText(UD g, string text, RD bounds, AG font, uint format, ZG state);
        WD TextColor { get; }
        OC NormalStyle { get; }
        OC HotStyle { get; }
        OC PressedStyle { get; }
        OC DisabledStyle { get; }
        OC DefaultStyle { get; }
        int ArrowSize { get; }
    }
    /// <summary>
    /// Explicit int values run clockwise from Left 0 through Up 1 and Right 2 to Down 3, so a
    /// direction can be stored or cast as an int.
    /// </summary>
    internal enum ArrowDirection : int { Left = 0, Up = 1, Right = 2, Down = 3 }
    internal enum FrameOrientation : int { Horizontal = 0, Vertical = 1 }
    /// <summary>
    /// DrawPart receives the part's bounds and a clip rectangle as separate arguments, so the area
    /// painted and the area the part is laid out in can differ.
    /// </summary>
    internal interface IClippedPartRenderer : YE, IRendererBase {
        void DrawPart(UD g, RD bounds, RD clip);
        OC PartStyle { get; }
        WD TextColor { get; }
    }
    internal sealed class StaticSlot1 { internal static StaticSlot1 Instance; }
    internal sealed class StaticSlot2 { protected internal static StaticSlot2 Instance; }
    internal sealed class StaticSlot3 { protected internal static StaticSlot3 Instance; }
    internal sealed class StaticSlot4 { internal static StaticSlot4 Instance; }
    /// <summary>
    /// Single bits Bit0 to Bit22 plus named combinations; Bit10Alias and Bit15Alias repeat the
    /// values of Bit10 and Bit15, so name lookup for those values may return either name.
    /// </summary>
    [System.Flags]
    internal enum RenderFlags : int {
        None = 0,
        Bit0 = 1,
        Bit1 = 2,
        Bit2 = 4,
        Bit3 = 8,
        Bit4 = 16,
        Bit5 = 32,
        Bit6 = 64,
        Bit7 = 128,
        Bit8 = 256,
        Bit9 = 512,
        Bit10 = 1024,
        Bit11 = 2048,
        Bit12 = 4096,
        Bit13 = 8192,
        Bit14 = 16384,
        Bit15 = 32768,
        Bit16 = 65536,
        Bit17 = 131072,
        Bit18 = 262144,
        Bit19 = 524288,
        Bit20 = 1048576,
        Bit21 = 2097152,
        Bit22 = 4194304,
        Bit10Alias = 1024,
        /// <summary>
        /// 264288 is Bit5 | Bit6 | Bit11 | Bit18 (32 + 64 + 2048 + 262144).
        /// </summary>
        Mask264288 = 264288,
        Bit15Alias = 32768,
        /// <summary>
        /// 28800 is Bit7 | Bit12 | Bit13 | Bit14 (128 + 4096 + 8192 + 16384).
        /// </summary>
        Mask28800 = 28800,
        /// <summary>
        /// 768 is Bit8 | Bit9; Mask1792 below adds Bit10 to it (768 + 1024).
        /// </summary>
        Mask768 = 768,
        Mask1792 = 1792,
        /// <summary>
        /// 31 covers Bit0 through Bit4.
        /// </summary>
        Mask31 = 31,
        /// <summary>
        /// 327679 is 262144 + 65535, that is Bit18 together with every bit from Bit0 to Bit15, with
        /// Bit16 and Bit17 clear.
        /// </summary>
        Mask327679 = 327679
    }
    internal enum SelectionState : int { Normal = 0, Selected = 1 }
    internal enum GroupState : int { Normal = 0, Hot = 1, Pressed = 2, Disabled = 3 }
    /// <summary>
    /// Combines a native DrawWindow, which takes a window handle, a device context handle, an x, y
    /// offset and bounds, with a managed System.Windows.Forms.ToolStripRenderer, an IsThemed flag
    /// and two OC styles.
    /// </summary>
    internal interface IToolStripThemeRenderer : IRendererBase {
        void DrawWindow(IntPtr handle, IntPtr hdc, int x, int y, RD bounds);
        bool IsThemed { get; }
        OC BackgroundStyle { get; }
        OC ItemStyle { get; }
        System.Windows.Forms.ToolStripRenderer ToolStripRenderer { get; }
    }
    internal sealed class StaticSlot5 { internal static StaticSlot5 Instance; }
    internal sealed class StaticSlot6 { protected internal static StaticSlot6 Instance; }
    internal sealed class StaticSlot7 { protected internal static StaticSlot7 Instance; }
    internal sealed class StaticSlot8 { internal static StaticSlot8 Instance; }
    /// <summary>
    /// DrawTab and DrawPane take the TabAlignment, so one renderer serves tabs on any side;
    /// selected text has its own call rather than a state argument.
    /// </summary>
    internal interface ITabRenderer : IRendererBase {
        void DrawTab(UD g, RD bounds, MG part, TH state, System.Windows.Forms.TabAlignment alignment);
        void DrawText(UD g, string text, RD bounds, AG font, uint format);
        void DrawSelectedText(UD g, string text, RD bounds, AG font, uint format);
        void DrawPane(UD g, RD bounds, VH state, System.Windows.Forms.TabAlignment alignment);
        void DrawPart(UD g, RD bounds, RD clip);
        bool FillsBackground { get; }
    }
    /// <summary>
    /// The first four values line up with GroupState, TrackState and SpinState (Normal 0, Hot 1,
    /// Pressed 2, Disabled 3), and Default 4 is added after them.
    /// </summary>
    internal enum ButtonPartState : int { Normal = 0, Hot = 1, Pressed = 2, Disabled = 3, Default = 4 }
    internal enum BarOrientation : int { Horizontal = 0, Vertical = 1 }
    /// <summary>
    /// Checked states start at 4, and only Checked and CheckedHot exist, unlike CheckGlyphState,
    /// which covers all eight combinations.
    /// </summary>
    internal enum CheckBoxPartState : int { Normal = 0, Hot = 1, Pressed = 2, Disabled = 3, Checked = 4, CheckedHot = 5 }
    /// <summary>
    /// Besides border and button background drawing, it exposes OC styles for top, bottom, side and
    /// right positions, each in plain, selected and not-selected forms, plus flat and popup button
    /// styles.
    /// </summary>
    internal interface IControlRenderer : IRendererBase {
        void DrawControlBorder(UD g, RD bounds, System.Windows.Forms.BorderStyle borderStyle);
        void DrawButtonBackground(UD g, RD bounds, PH state);
        void DrawPushButtonBackground(UD g, RD bounds, PH state);
        OC BasicButtonStyle { get; }
        OC DefaultButtonStyle { get; }
        OC TopStateButtonStyle { get; }
        OC TopStateSelectedButtonStyle { get; }
        OC TopStateNotSelectedButtonStyle { get; }
        OC BottomStateButtonStyle { get; }
        OC BottomStateSelectedButtonStyle { get; }
        OC BottomStateNotSelectedButtonStyle { get; }
        OC SideStateButtonStyle { get; }
        OC SideStateSelectedButtonStyle { get; }
        OC SideStateNotSelectedButtonStyle { get; }
        OC RightStateButtonStyle { get; }
        OC RightStateSelectedButtonStyle { get; }
        OC RightStateNotSelectedButtonStyle { get; }
        OC FlatButtonStyle { get; }
        OC PopupButtonStyle { get; }
        WD TextColor { get; }
    }
    /// <summary>
    /// Four Attach overloads return an NB for a form, a control or a raw handle, the last
    /// optionally with a window class name. Register and Unregister take an existing NB, while
    /// Detach works from the handle alone.
    /// </summary>
    internal interface IWindowHookFactory {
        NB Attach(System.Windows.Forms.Form form, QN options);
        NB Attach(System.Windows.Forms.Control control);
        NB Attach(IntPtr handle, QN options);
        NB Attach(IntPtr handle, string className, QN options);
        void Register(NB hook);
        void Unregister(NB hook);
        void Detach(IntPtr handle);
    }
    /// <summary>
    /// 32 consecutive values from 0 to 31; IRendererBase's BackgroundRenderer and BackgroundColor
    /// accept it as an alternative to KnownColor.
    /// </summary>
    internal enum SystemColorElement : int {
        Element0 = 0,
        Element1 = 1,
        Element2 = 2,
        Element3 = 3,
        Element4 = 4,
        Element5 = 5,
        Element6 = 6,
        Element7 = 7,
        Element8 = 8,
        Element9 = 9,
        Element10 = 10,
        Element11 = 11,
        Element12 = 12,
        Element13 = 13,
        Element14 = 14,
        Element15 = 15,
        Element16 = 16,
        Element17 = 17,
        Element18 = 18,
        Element19 = 19,
        Element20 = 20,
        Element21 = 21,
        Element22 = 22,
        Element23 = 23,
        Element24 = 24,
        Element25 = 25,
        Element26 = 26,
        Element27 = 27,
        Element28 = 28,
        Element29 = 29,
        Element30 = 30,
        Element31 = 31
    }
    internal sealed class StaticSlot9 { protected internal static StaticSlot9 Instance; }
    internal sealed class StaticSlot10 { protected internal static StaticSlot10 Instance; }
    internal sealed class StaticSlot11 { internal static StaticSlot11 Instance; }
    internal sealed class StaticSlot12 { internal static StaticSlot12 Instance; }
    /// <summary>
    /// 48 consecutive values, Part0 = 0 through Part47 = 47.
    /// </summary>
    internal enum PartKind : int {
        Part0 = 0,
        Part1 = 1,
        Part2 = 2,
        Part3 = 3,
        Part4 = 4,
        Part5 = 5,
        Part6 = 6,
        Part7 = 7,
        Part8 = 8,
        Part9 = 9,
        Part10 = 10,
        Part11 = 11,
        Part12 = 12,
        Part13 = 13,
        Part14 = 14,
        Part15 = 15,
        Part16 = 16,
        Part17 = 17,
        Part18 = 18,
        Part19 = 19,
        Part20 = 20,
        Part21 = 21,
        Part22 = 22,
        Part23 = 23,
        Part24 = 24,
        Part25 = 25,
        Part26 = 26,
        Part27 = 27,
        Part28 = 28,
        Part29 = 29,
        Part30 = 30,
        Part31 = 31,
        Part32 = 32,
        Part33 = 33,
        Part34 = 34,
        Part35 = 35,
        Part36 = 36,
        Part37 = 37,
        Part38 = 38,
        Part39 = 39,
        Part40 = 40,
        Part41 = 41,
        Part42 = 42,
        Part43 = 43,
        Part44 = 44,
        Part45 = 45,
        Part46 = 46,
        Part47 = 47
    }
    /// <summary>
    /// DrawFrame takes a FrameOrientation, while DrawPart and DrawText take an RG part and a
    /// GroupState; text drawing also takes a uint format word.
    /// </summary>
    internal interface IGroupRenderer : IRendererBase {
        void DrawFrame(UD g, RD bounds, FrameOrientation orientation);
        void DrawPart(UD g, RG part, RD bounds, GroupState state);
        void DrawText(UD g, RG part, RD bounds, string text, uint format, GroupState state);
        AG TextFont { get; }
        bool UseThemeText { get; }
    }
    internal enum TrackState : int {
        Normal = 0,
        Hot = 1,
        Pressed = 2,
        Disabled = 3
    }
    internal enum SliderOrientation : int { Horizontal = 0, Vertical = 1 }
    /// <summary>
    /// 19 consecutive values, 0 through 18.
    /// </summary>
    internal enum ItemPart : int {
        Part0 = 0,
        Part1 = 1,
        Part2 = 2,
        Part3 = 3,
        Part4 = 4,
        Part5 = 5,
        Part6 = 6,
        Part7 = 7,
        Part8 = 8,
        Part9 = 9,
        Part10 = 10,
        Part11 = 11,
        Part12 = 12,
        Part13 = 13,
        Part14 = 14,
        Part15 = 15,
        Part16 = 16,
        Part17 = 17,
        Part18 = 18
    }
    /// <summary>
    /// Style lookup only, with no draw methods: one OC per item state (normal, hot, selected,
    /// selected-hot, disabled, focused) plus header, grid and background styles.
    /// </summary>
    internal interface IListStyleProvider : IRendererBase {
        OC NormalStyle { get; }
        OC HotStyle { get; }
        OC SelectedStyle { get; }
        OC SelectedHotStyle { get; }
        OC DisabledStyle { get; }
        OC FocusedStyle { get; }
        OC HeaderStyle { get; }
        OC GridStyle { get; }
        OC BackgroundStyle { get; }
    }
    internal sealed class StaticSlot13 { protected internal static StaticSlot13 Instance; }
    internal sealed class StaticSlot14 { internal static StaticSlot14 Instance; }
    internal sealed class StaticSlot15 { protected internal static StaticSlot15 Instance; }
    internal sealed class StaticSlot16 { protected internal static StaticSlot16 Instance; }
    internal sealed class StaticSlot17 { internal static StaticSlot17 Instance; }
    /// <summary>
    /// Selected takes value 2 here, where the other state enums use 2 for Pressed; Focused and
    /// Default follow Disabled.
    /// </summary>
    internal enum TabPartState : int { Normal = 0, Hot = 1, Selected = 2, Disabled = 3, Focused = 4, Default = 5 }
    /// <summary>
    /// Each checked value is the matching unchecked value plus 4, so value = (checked ? 4 : 0) + (0
    /// normal, 1 hot, 2 pressed, 3 disabled); for example, CheckedPressed is 4 + 2 = 6.
    /// </summary>
    internal enum CheckGlyphState : int {
        Unchecked = 0,
        UncheckedHot = 1,
        UncheckedPressed = 2,
        UncheckedDisabled = 3,
        Checked = 4,
        CheckedHot = 5,
        CheckedPressed = 6,
        CheckedDisabled = 7
    }
    /// <summary>
    /// Both methods take the window handle, an MB.g by ref that the implementation can write back,
    /// and an x, y pair, and both return a bool.
    /// </summary>
    internal interface INonClientRenderer : IRendererBase {
        bool CalculateNonClientSize(IntPtr handle, ref MB.g bounds, int x, int y);
        bool PaintNonClient(IntPtr handle, ref MB.g bounds, int x, int y);
    }
    internal enum ScrollArrowState : int { Normal = 0, Hot = 1, Pressed = 2 }
    internal sealed class StaticSlot18 { internal static StaticSlot18 Instance; }
    internal sealed class StaticSlot19 { protected internal static StaticSlot19 Instance; }
    internal sealed class StaticSlot20 { internal static StaticSlot20 Instance; }
    internal sealed class StaticSlot21 { internal static StaticSlot21 Instance; }
    internal sealed class StaticSlot22 { internal static StaticSlot22 Instance; }
    /// <summary>
    /// Pairs a handle with a HandleChanged event and an IsAttached flag, so holders can react when
    /// the handle is replaced.
    /// </summary>
    internal interface IWindowSource {
        event System.EventHandler HandleChanged;
        bool IsAttached { get; }
        IntPtr Handle { get; }
    }
    /// <summary>
    /// The attach calls return object rather than a typed hook, and only controls have a matching
    /// detach method here.
    /// </summary>
    internal interface ISkinAttacher {
        object AttachForm(System.Windows.Forms.Form form);
        object AttachControl(System.Windows.Forms.Control control);
        object AttachWindow(IntPtr handle, string className, QN options);
        void DetachControl(System.Windows.Forms.Control control);
    }
    /// <summary>
    /// Three values, the same as ScrollArrowState: Normal 0, Hot 1, Pressed 2.
    /// </summary>
    internal enum HeaderItemState : int { Normal = 0, Hot = 1, Pressed = 2 }
    internal enum SpinState : int { Normal = 0, Hot = 1, Pressed = 2, Disabled = 3 }
    /// <summary>
    /// Paint receives a device context, an x, y offset, bounds by ref and a region handle, and
    /// returns an int.
    /// </summary>
    internal interface IWindowPainter { int Paint(IntPtr handle, IntPtr hdc, int x, int y, ref MB.g bounds, IntPtr region); }
    internal enum SpinOrientation : int { Horizontal = 0, Vertical = 1 }
    internal sealed class StaticSlot23 { protected internal static StaticSlot23 Instance; }
    internal sealed class StaticSlot24 { protected internal static StaticSlot24 Instance; }
    internal sealed class StaticSlot25 { protected internal static StaticSlot25 Instance; }
    internal sealed class StaticSlot26 { protected internal static StaticSlot26 Instance; }
    internal sealed class StaticSlot27 { internal static StaticSlot27 Instance; }
}
