/*
 * Defines the enums that name drawing states, parts and layout options for the skin renderers,
 * plus one class of static string-to-int lookup tables. Members without explicit values are
 * numbered from 0 in declaration order, so reordering or inserting a member shifts the numbers of
 * those after it, and the value 0, which is default(T), is always the first member listed.
 * RoundedCorners and FrameCommand are the only enums with explicit values, and RoundedCorners is
 * the only [Flags] enum. System supplies the Flags attribute, and System.Collections.Generic
 * supplies Dictionary.
 */
using System;
using System.Collections.Generic;

namespace TelsaNex.OSSkin.Internal
{
    /// <summary>
    /// SizingGripState (Normal, Hot) is a different type from SizeGripState (Normal, Disabled)
    /// further down; IStatusStripRenderer uses the first and IScrollableRenderer the second.
    /// </summary>
    internal enum SizingGripState
    {
        Normal,
        Hot
    }

    internal enum TreeViewState
    {
        Normal,
        Disabled
    }

    internal enum TextBoxState
    {
        Normal,
        Disabled
    }

    internal enum MenuPart
    {
        Background,
        Item,
        Separator,
        Check,
        Arrow,
        Gutter
    }

    internal enum DataGridViewState
    {
        Normal,
        Disabled
    }

    internal enum LabelState
    {
        Normal,
        Disabled
    }

    internal enum ImagePlacement
    {
        Near,
        Center,
        Far
    }

    /// <summary>
    /// Numbered Normal 0, Hot 1, Pressed 2, Disabled 3; IFrameLayout.ButtonState and the scroll and
    /// arrow button drawing members take this type.
    /// </summary>
    internal enum ArrowButtonState
    {
        Normal,
        Hot,
        Pressed,
        Disabled
    }

    internal enum ColorScheme
    {
        Blue,
        Black,
        Silver
    }

    internal enum ListViewState
    {
        Normal,
        Disabled
    }

    internal enum SpinDirection
    {
        Up,
        Down,
        Left,
        Right
    }

    internal enum ColorRole
    {
        Window,
        WindowText,
        Control,
        ControlText,
        ControlDark,
        ControlLight,
        Highlight,
        HighlightText,
        GrayText,
        ActiveCaption,
        InactiveCaption,
        ActiveCaptionText,
        InactiveCaptionText,
        Menu,
        MenuText,
        Info
    }

    internal enum FrameKind
    {
        Normal,
        Tool
    }

    internal enum FramePart
    {
        Caption,
        SmallCaption,
        MinCaption,
        MaxCaption,
        FrameLeft,
        FrameRight,
        FrameBottom,
        SmallFrameLeft,
        SmallFrameRight,
        SmallFrameBottom,
        SystemButton,
        MinButton,
        MaxButton,
        RestoreButton,
        CloseButton,
        HelpButton,
        SmallCloseButton,
        MdiSystemButton,
        MdiMinButton,
        MdiRestoreButton,
        MdiCloseButton,
        MdiHelpButton,
        HorzScroll,
        VertScroll,
        HorzThumb,
        SizeBox
    }

    /// <summary>
    /// A single-member enum: Normal is 0, which is also the value an unset field of this type
    /// holds.
    /// </summary>
    internal enum TrackBarState
    {
        Normal
    }

    internal enum ScrollBarKind
    {
        Horizontal,
        Vertical,
        Control
    }

    internal enum SizeGripState
    {
        Normal,
        Disabled
    }

    /// <summary>
    /// Unchecked states take 0–3 and checked states take 4–7 in the same order, so CheckedHot (5)
    /// is UncheckedHot (1) plus 4.
    /// </summary>
    internal enum RadioState
    {
        UncheckedNormal,
        UncheckedHot,
        UncheckedPressed,
        UncheckedDisabled,
        CheckedNormal,
        CheckedHot,
        CheckedPressed,
        CheckedDisabled
    }

    internal enum ButtonSymbol
    {
        Close,
        Maximize,
        Minimize,
        Restore,
        Help,
        Menu,
        ArrowUp,
        ArrowDown
    }

    internal enum FrameLayoutMode
    {
        Normal,
        Tool
    }

    internal enum ControlKind
    {
        Button,
        CheckBox,
        RadioButton,
        GroupBox,
        Label,
        TextBox,
        ComboBox,
        ListBox,
        ListView,
        TreeView,
        TabControl,
        TrackBar,
        ProgressBar,
        UpDown,
        DataGridView
    }

    internal enum StatusStripState
    {
        Normal,
        Hot,
        Disabled
    }

    internal enum FrameHitTest
    {
        None,
        Caption,
        Client,
        Border,
        Button,
        SystemMenu
    }

    internal enum ScrollBarPart
    {
        ArrowUp,
        ArrowDown,
        ArrowLeft,
        ArrowRight,
        ThumbHorizontal,
        ThumbVertical,
        TrackHorizontal,
        TrackVertical,
        GripperHorizontal,
        GripperVertical
    }

    internal enum FadeState
    {
        None,
        FadingIn,
        Visible,
        FadingOut,
        Hidden
    }

    internal enum TextDirection
    {
        LeftToRight,
        RightToLeft
    }

    internal enum HeaderPart
    {
        Item,
        ItemLeft,
        ItemRight,
        SortArrow
    }

    internal enum DropDownButtonState
    {
        Normal,
        Pressed
    }

    /// <summary>
    /// Named combinations are ORs of the corner bits: Top = TopLeft | TopRight = 1 + 2 = 3, Bottom
    /// = 4 + 8 = 12, All = 3 + 12 = 15. A mix such as TopLeft | BottomRight (9) has no name but is
    /// still a valid value.
    /// </summary>
    [Flags]
    internal enum RoundedCorners
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8,
        Bottom = 12,
        Top = 3,
        All = 15
    }

    /// <summary>
    /// Values are explicit, out of declaration order and have gaps, so any conversion to or from
    /// int depends on the exact numbers and they must not be renumbered.
    /// </summary>
    internal enum FrameCommand
    {
        None = 0,
        Normal = 1,
        MinimizedInactive = 7,
        Minimize = 6,
        NoActivate = 4,
        Restore = 18
    }

    internal enum ProgressBarState
    {
        Normal
    }

    internal enum SpinButtonState
    {
        Normal,
        Hot,
        Pressed
    }

    internal enum ProgressBarPart
    {
        Bar,
        Chunk,
        Fill
    }

    internal enum ToolStripItemKind
    {
        Button,
        DropDown,
        SplitButton,
        Label,
        Separator,
        TextBox,
        ComboBox
    }

    internal enum SpinArrowState
    {
        Normal,
        Disabled
    }

    internal enum DockSide
    {
        None,
        Top,
        Bottom,
        Left,
        Right,
        Fill
    }

    internal enum MenuBarState
    {
        Active,
        Inactive,
        Disabled
    }

    internal enum ToolTipState
    {
        Normal
    }

    /// <summary>
    /// DisabledHot is a value of its own (4), not a combination; this enum is not [Flags], so
    /// Disabled | Hot gives 3 | 1 = 3, which is just Disabled.
    /// </summary>
    internal enum MenuItemState
    {
        Normal,
        Hot,
        Pressed,
        Disabled,
        DisabledHot,
        Checked
    }

    internal enum RegionKind
    {
        Rectangle,
        RoundRect,
        Custom
    }

    internal enum SkinButtonState
    {
        Normal,
        Hot,
        Pressed,
        Disabled,
        Default
    }

    internal enum LinkState
    {
        Normal,
        Hot,
        Pressed,
        Disabled,
        Visited
    }

    /// <summary>
    /// Twelve states in three blocks of four: unchecked 0–3, checked 4–7, mixed 8–11, each block
    /// ordered Normal, Hot, Pressed, Disabled, so MixedPressed is 10.
    /// </summary>
    internal enum CheckBoxGlyphState
    {
        UncheckedNormal,
        UncheckedHot,
        UncheckedPressed,
        UncheckedDisabled,
        CheckedNormal,
        CheckedHot,
        CheckedPressed,
        CheckedDisabled,
        MixedNormal,
        MixedHot,
        MixedPressed,
        MixedDisabled
    }

    internal enum TabPageState
    {
        Normal
    }

    internal enum ResizeEdge
    {
        None,
        Left,
        Top,
        Right,
        Bottom,
        Corner
    }

    internal enum GroupBoxState
    {
        Normal,
        Disabled
    }

    internal enum SplitterState
    {
        Normal
    }

    internal enum BackgroundState
    {
        Normal,
        Hot,
        Pressed,
        Disabled,
        Focused,
        ReadOnly,
        Selected
    }

    /// <summary>
    /// Not a static class, so it can be instantiated, but all four dictionaries are static and
    /// shared. None is created here, so each is null until assigned, and a lookup before then
    /// throws NullReferenceException.
    /// </summary>
    internal class ThemeNameTables
    {
        internal static Dictionary<string, int> Classes;
        internal static Dictionary<string, int> Parts;
        internal static Dictionary<string, int> States;
        internal static Dictionary<string, int> Properties;
    }

    internal enum ActivationState
    {
        Active,
        Inactive
    }

    internal enum GripperState
    {
        Normal
    }

    internal enum ComboBoxState
    {
        Normal,
        Disabled
    }

    /// <summary>
    /// Hot (1) and Hover (4) are separate members with separate values.
    /// </summary>
    internal enum ScrollBarState
    {
        Normal,
        Hot,
        Pressed,
        Disabled,
        Hover
    }

    internal enum ListItemState
    {
        Normal,
        Hot,
        Selected,
        Disabled
    }

    internal enum HeaderState
    {
        Normal
    }

    internal enum PaintPhase
    {
        Background,
        Foreground
    }

    internal enum HeaderItemState
    {
        Normal,
        Hot,
        Pressed,
        Disabled
    }
}
