/*
 * Declares the contracts that skinned drawing and layout go through: renderer interfaces for
 * individual control kinds, each drawing into a DrawingContext within a ThemeRect and usually
 * taking a value from the state enums, plus helper contracts for hit regions, window-frame layout,
 * drawing contexts, theme sources and skinned controls. Ten renderers extend IScrollableRenderer,
 * which already extends IThemeElement, so they also carry scroll-button, thumb, size-grip and
 * background drawing and the scroll-bar dimensions. Several add a DrawBackground whose last
 * parameter differs from the inherited one, and the compiler picks the overload from the type of
 * the argument the caller passes.
 */
using System;

namespace TelsaNex.OSSkin.Internal
{
    /// <summary>
    /// Follows the usual (sender, args) event pattern; IThemeSource.StyleChanged is declared with
    /// this type.
    /// </summary>
    internal delegate void StyleChangedEventHandler(object sender, StyleChangedEventArgs e);

    /// <summary>
    /// DrawGripper and DrawPart take the same ScrollBarPart values but separate state enums:
    /// GripperState has only Normal, while ScrollBarState has five values, with Hot and Hover as
    /// distinct members.
    /// </summary>
    internal interface IScrollBarRenderer : IThemeElement
    {
        void DrawGripper(DrawingContext context, ThemeRect bounds, ScrollBarPart part, GripperState state);
        void DrawPart(DrawingContext context, ThemeRect bounds, ScrollBarPart part, ScrollBarState state);
        ThemeColor BackColor { get; }
        ThemeMargins ContentMargins { get; }
        bool IsPartDefined(ScrollBarPart part);
    }

    /// <summary>
    /// A list of rectangles with a point lookup: Add takes one ThemeRect, IndexAt maps a ThemePoint
    /// to an int, and Rects and Bounds expose the stored data. ICaptionButtonStrip and IFrameLayout
    /// both build on it.
    /// </summary>
    internal interface IRegionList
    {
        void Add(ThemeRect rect);
        int IndexAt(ThemePoint point);
        ThemeRect[] Rects { get; }
        ThemeRect Bounds { get; }
    }

    /// <summary>
    /// HotIndex and PressedIndex are settable ints with no sentinel declared here, so the value
    /// that means no button is set by the implementation.
    /// </summary>
    internal interface ICaptionButtonStrip : IRegionList
    {
        CaptionLayout Layout { get; }
        ThemeImage Image { get; }
        ButtonShape Shape { get; }
        ThemeRect FirstButtonRect { get; }
        ThemeRect LastButtonRect { get; }
        int HotIndex { get; set; }
        int PressedIndex { get; set; }
        int ButtonSpacing { get; set; }
    }

    /// <summary>
    /// Listing IThemeElement beside IScrollableRenderer adds nothing, because IScrollableRenderer
    /// already extends it; the same holds for every renderer below that lists both.
    /// </summary>
    internal interface IListBoxRenderer : IScrollableRenderer, IThemeElement
    {
        void DrawBackground(DrawingContext context, ThemeRect bounds, ListBoxState state);
        ThemeColor TextColor { get; }
        ThemeColor BackColor { get; }
        int BorderWidth { get; }
    }

    /// <summary>
    /// DrawText takes an explicit colour and state, while DrawPlainText takes neither; in both,
    /// format is passed on as a raw uint.
    /// </summary>
    internal interface IButtonRenderer : IThemeElement
    {
        void DrawPart(DrawingContext context, ThemeRect bounds, SkinButtonState state);
        void DrawText(DrawingContext context, string text, ThemeRect bounds, ThemeFont font, uint format, ThemeColor color, SkinButtonState state);
        void DrawPlainText(DrawingContext context, string text, ThemeRect bounds, ThemeFont font, uint format);
        bool IsDefined { get; }
    }

    internal interface ISkinDefinition
    {
        string Name { get; }
        SkinColors Colors { get; }
        SkinFonts Fonts { get; }
        SkinMetrics Metrics { get; }
    }

    internal interface IGroupBoxRenderer : IThemeElement
    {
        void DrawText(DrawingContext context, string text, ThemeRect bounds, ThemeFont font, uint format, ThemeColor color, GroupBoxState state);
        void DrawBody(DrawingContext context, ThemeRect bounds, GroupBoxState state);
        bool IsDefined { get; }
    }

    internal interface IThemeSource
    {
        event StyleChangedEventHandler StyleChanged;
        IntPtr ThemeHandle { get; }
    }

    /// <summary>
    /// DrawGlyph takes the same context, bounds and state as DrawPart plus a
    /// System.Drawing.ContentAlignment; GlyphSize is a System.Drawing.Size, not a ThemeRect.
    /// </summary>
    internal interface IRadioButtonRenderer : IThemeElement
    {
        void DrawGlyph(DrawingContext context, ThemeRect bounds, System.Drawing.ContentAlignment alignment, RadioState state);
        void DrawPart(DrawingContext context, ThemeRect bounds, RadioState state);
        void DrawText(DrawingContext context, string text, ThemeRect bounds, ThemeFont font, uint format, ThemeColor color, RadioState state);
        void DrawPlainText(DrawingContext context, string text, ThemeRect bounds, ThemeFont font, uint format);
        ThemeMargins ContentMargins { get; }
        System.Drawing.Size GlyphSize { get; }
    }

    /// <summary>
    /// Same shape as IRadioButtonRenderer without ContentMargins, but typed on CheckBoxGlyphState,
    /// which adds four Mixed states to the checked and unchecked ones.
    /// </summary>
    internal interface ICheckBoxRenderer : IThemeElement
    {
        void DrawGlyph(DrawingContext context, ThemeRect bounds, System.Drawing.ContentAlignment alignment, CheckBoxGlyphState state);
        void DrawPart(DrawingContext context, ThemeRect bounds, CheckBoxGlyphState state);
        void DrawText(DrawingContext context, string text, ThemeRect bounds, ThemeFont font, uint format, ThemeColor color, CheckBoxGlyphState state);
        void DrawPlainText(DrawingContext context, string text, ThemeRect bounds, ThemeFont font, uint format);
        System.Drawing.Size GlyphSize { get; }
    }

    internal interface ILabelRenderer : IThemeElement
    {
        void DrawBackground(DrawingContext context, ThemeRect bounds, System.Windows.Forms.BorderStyle borderStyle, LabelState state);
        void DrawText(DrawingContext context, string text, ThemeRect bounds, ThemeFont font, uint format, ThemeColor color, LabelState state);
    }

    internal interface IStyleHost
    {
        StyleManager Manager { get; }
    }

    internal interface IFormRenderer : IThemeElement
    {
        ThemeColor BackColor { get; }
    }

    /// <summary>
    /// Combines IDisposable with an Attach/Detach pair and properties named like
    /// System.Windows.Forms.Control members (Handle, IsHandleCreated, IsDisposed, Enabled, Tag).
    /// Attach takes a redraw flag, while Redraw is a separate call.
    /// </summary>
    internal interface ISkinnedControl : IDisposable
    {
        event EventHandler Changed;
        void Attach(bool redraw);
        void Detach();
        void Redraw();
        object Tag { get; set; }
        bool IsAttached { get; }
        bool IsForm { get; }
        bool IsHandleCreated { get; }
        bool Enabled { get; set; }
        bool IsDisposed { get; }
        IntPtr Handle { get; }
        System.Windows.Forms.Control Control { get; }
    }

    internal interface IListViewRenderer : IScrollableRenderer, IThemeElement
    {
        void DrawBackground(DrawingContext context, ThemeRect bounds, ListViewState state);
        ThemeColor TextColor { get; }
        ThemeColor BackColor { get; }
        ThemeColor BorderColor { get; }
        ThemeMargins ContentMargins { get; }
        ThemeMargins BorderMargins { get; }
        int BorderWidth { get; }
    }

    /// <summary>
    /// DrawDropDownButton takes DropDownButtonState, which has only Normal and Pressed, so there is
    /// no hot value to pass.
    /// </summary>
    internal interface IComboBoxRenderer : IScrollableRenderer, IThemeElement
    {
        void DrawBackground(DrawingContext context, ThemeRect bounds, ComboBoxState state);
        void DrawDropDownButton(DrawingContext context, ThemeRect bounds, DropDownButtonState state);
        ThemeColor TextColor { get; }
        ThemeColor BackColor { get; }
        int BorderWidth { get; }
    }

    /// <summary>
    /// Does not extend IScrollableRenderer. Its DrawText takes the colour before the format, the
    /// reverse of the other DrawText members in this file, so positional calls must follow this
    /// order.
    /// </summary>
    internal interface IListItemRenderer : IThemeElement
    {
        void DrawItem(DrawingContext context, ThemeRect bounds, ListItemState state);
        void DrawSelection(DrawingContext context, ThemeRect bounds, ListItemState state);
        void DrawText(DrawingContext context, string text, ThemeRect bounds, ThemeFont font, ThemeColor color, uint format, ListItemState state);
        void DrawFocusRectangle(DrawingContext context, ThemeRect bounds);
        ThemeMargins ContentMargins { get; }
        ThemeMargins BorderMargins { get; }
        ThemeColor TextColor { get; }
        ThemeColor BackColor { get; }
        ThemeColor BorderColor { get; }
        int ItemHeight { get; }
        int BorderWidth { get; }
    }

    /// <summary>
    /// DrawNonClient takes the full bounds and the client bounds as two separate rectangles, the
    /// same as in IRichTextBoxRenderer and IWindowFrameRenderer.
    /// </summary>
    internal interface ITextBoxRenderer : IScrollableRenderer, IThemeElement
    {
        void DrawBackground(DrawingContext context, ThemeRect bounds, System.Windows.Forms.BorderStyle borderStyle, TextBoxState state);
        void DrawNonClient(DrawingContext context, ThemeRect bounds, ThemeRect clientBounds);
        ThemeMargins ContentMargins { get; }
    }

    internal interface IRichTextBoxRenderer : IScrollableRenderer, IThemeElement
    {
        void DrawBackground(DrawingContext context, ThemeRect bounds, System.Windows.Forms.BorderStyle borderStyle, RichTextBoxState state);
        void DrawNonClient(DrawingContext context, ThemeRect bounds, ThemeRect clientBounds);
        ThemeColor BackColor { get; }
        ThemeMargins ContentMargins { get; }
    }

    internal interface IControlHost
    {
        System.Windows.Forms.Control Control { get; set; }
    }

    internal interface IDataGridViewRenderer : IScrollableRenderer, IThemeElement
    {
        void DrawBackground(DrawingContext context, ThemeRect bounds, DataGridViewState state);
        ThemeColor TextColor { get; }
        ThemeColor BackColor { get; }
        ThemeColor BorderColor { get; }
        int BorderWidth { get; }
    }

    /// <summary>
    /// Declares a begin/end pair with no return value or counter, so each implementation decides
    /// whether nested calls are allowed.
    /// </summary>
    internal interface IUpdatable
    {
        void BeginUpdate();
        void EndUpdate();
    }

    /// <summary>
    /// Its member list matches IScrollButtonRenderer exactly, yet the two are separate types; an
    /// object can be used as either only if it implements both.
    /// </summary>
    internal interface IArrowButtonRenderer : IThemeElement
    {
        void DrawArrowButton(DrawingContext context, ThemeRect bounds, ScrollDirection direction, ArrowButtonState state);
        void DrawFocusRectangle(DrawingContext context, ThemeRect bounds);
        int ButtonSize { get; }
    }

    /// <summary>
    /// Its DrawBackground takes a BorderStyle and no state, while the inherited one takes a
    /// BackgroundState. DrawTab receives the control bounds and the tab bounds together with the
    /// tab alignment.
    /// </summary>
    internal interface ITabControlRenderer : IScrollableRenderer, IThemeElement
    {
        void DrawBackground(DrawingContext context, ThemeRect bounds, System.Windows.Forms.BorderStyle borderStyle);
        void DrawTab(DrawingContext context, ThemeRect bounds, ThemeRect tabBounds, TabPageState state, System.Windows.Forms.TabAlignment alignment);
        ThemeColor BackColor { get; }
        ThemeMargins ContentMargins { get; }
    }

    /// <summary>
    /// Track and thumb drawing both take an orientation and a TrackBarState, whose only member is
    /// Normal.
    /// </summary>
    internal interface ITrackBarRenderer : IThemeElement
    {
        void DrawTrack(DrawingContext context, ThemeRect bounds, TrackBarOrientation orientation, TrackBarState state);
        void DrawThumb(DrawingContext context, ThemeRect bounds, TrackBarOrientation orientation, TrackBarState state);
        int BorderWidth { get; }
        int ThumbSize { get; }
    }

    internal interface ITreeViewRenderer : IScrollableRenderer, IThemeElement
    {
        void DrawBackground(DrawingContext context, ThemeRect bounds, TreeViewState state);
        ThemeColor TextColor { get; }
        ThemeColor BackColor { get; }
        ThemeColor BorderColor { get; }
        ThemeMargins ContentMargins { get; }
        ThemeMargins BorderMargins { get; }
        int BorderWidth { get; }
    }

    /// <summary>
    /// DrawBackground uses HeaderState, which has only Normal; DrawPart uses HeaderItemState with
    /// Normal, Hot, Pressed and Disabled.
    /// </summary>
    internal interface IHeaderRenderer : IThemeElement
    {
        void DrawBackground(DrawingContext context, ThemeRect bounds, HeaderState state);
        void DrawPart(DrawingContext context, ThemeRect bounds, HeaderPart part, HeaderItemState state);
        ThemeColor TextColor { get; }
        ThemeColor BackColor { get; }
        ThemeColor BorderColor { get; }
        ThemeMargins ContentMargins { get; }
        ThemeMargins BorderMargins { get; }
        int BorderWidth { get; }
    }

    internal interface IScrollButtonRenderer : IThemeElement
    {
        void DrawArrowButton(DrawingContext context, ThemeRect bounds, ScrollDirection direction, ArrowButtonState state);
        void DrawFocusRectangle(DrawingContext context, ThemeRect bounds);
        int ButtonSize { get; }
    }

    internal interface IToolTipRenderer : IThemeElement
    {
        ThemeColor TextColor { get; }
        ThemeColor BackColor { get; }
        ThemeMargins ContentMargins { get; }
    }

    /// <summary>
    /// CreateContext builds a DrawingContext from a size alone; DrawImage takes a FrameState that
    /// selects the image state.
    /// </summary>
    internal interface IRenderSurface
    {
        DrawingContext CreateContext(System.Drawing.Size size);
        void DrawImage(DrawingContext context, ThemeRect bounds, ThemeImage image, FrameState state);
    }

    /// <summary>
    /// MeasureText takes the same arguments as DrawText and returns a ThemeRect instead of drawing.
    /// DrawSizingGrip uses SizingGripState, which is a different enum from the SizeGripState used
    /// by IScrollableRenderer.
    /// </summary>
    internal interface IStatusStripRenderer : IThemeElement
    {
        void DrawBody(DrawingContext context, ThemeRect bounds, StatusStripState state);
        void DrawPanel(DrawingContext context, ThemeRect bounds, StatusPanelPart part, StatusStripState state);
        void DrawSizingGrip(DrawingContext context, ThemeRect bounds, SizingGripState state);
        void DrawText(DrawingContext context, string text, ThemeRect bounds, ThemeFont font, uint format);
        ThemeRect MeasureText(DrawingContext context, string text, ThemeRect bounds, ThemeFont font, uint format);
    }

    internal interface IContextFactory
    {
        DrawingContext Create(System.Drawing.Size size);
        DrawingContext Create(System.Drawing.Size size, ThemeRect clip);
    }

    internal interface IBorderRenderer : IThemeElement
    {
        void DrawBackground(DrawingContext context, ThemeRect bounds, System.Windows.Forms.BorderStyle borderStyle);
    }

    /// <summary>
    /// Has two DrawSizeGrip overloads, one with a SizeGripState and one with no state at all.
    /// ScrollBarWidth and ScrollBarHeight are plain ints.
    /// </summary>
    internal interface IScrollableRenderer : IThemeElement
    {
        void DrawBackground(DrawingContext context, ThemeRect bounds, BackgroundState state);
        void DrawScrollButton(DrawingContext context, ThemeRect bounds, ScrollDirection direction, ArrowButtonState state);
        void DrawScrollThumb(DrawingContext context, ThemeRect bounds, ScrollDirection direction, ArrowButtonState state);
        void DrawSizeGrip(DrawingContext context, ThemeRect bounds, SizeGripState state);
        void DrawSizeGrip(DrawingContext context, ThemeRect bounds);
        int ScrollBarWidth { get; }
        int ScrollBarHeight { get; }
    }

    /// <summary>
    /// Enabled here has the same signature as ISkinnedControl.Enabled, so a class that implements
    /// both can meet them with one public property.
    /// </summary>
    internal interface ISkinApplicable
    {
        void Apply(SkinOptions options);
        bool Enabled { get; set; }
    }

    /// <summary>
    /// Has its own DrawBackground taking a BackgroundState but does not extend IScrollableRenderer.
    /// DrawPart pairs a MenuPart with MenuItemState, while DrawItemBackground pairs it with
    /// MenuBarState.
    /// </summary>
    internal interface IMenuRenderer : IThemeElement
    {
        void DrawBackground(DrawingContext context, ThemeRect bounds, BackgroundState state);
        void DrawBody(DrawingContext context, ThemeRect bounds, MenuBarState state);
        void DrawItemBackground(DrawingContext context, ThemeRect bounds, MenuPart part, MenuBarState state);
        void DrawPart(DrawingContext context, ThemeRect bounds, MenuPart part, MenuItemState state);
        void DrawText(DrawingContext context, string text, ThemeRect bounds, MenuPart part, ThemeFont font, uint format, MenuItemState state);
        ThemeImage GetImage(MenuPart part);
        ThemeColor BackColor { get; }
        ThemeMargins ItemMargins { get; }
        ThemeMargins ContentMargins { get; }
        bool IsPartDefined(MenuPart part);
    }

    internal interface IContainerRenderer : IThemeElement
    {
        ThemeColor BackColor { get; }
        ThemeMargins ContentMargins { get; }
    }

    /// <summary>
    /// SetBorders takes left, top, right and bottom in that order, the same order as the four
    /// Border getters. HitTest returns one of the FrameHitTest values None, Caption, Client,
    /// Border, Button or SystemMenu. ButtonSpacing is get-only here but get/set on
    /// ICaptionButtonStrip, and ButtonState reuses ArrowButtonState.
    /// </summary>
    internal interface IFrameLayout : IRegionList
    {
        void SetBorders(int left, int top, int right, int bottom);
        void Track(ThemePoint point);
        FrameHitTest HitTest(ThemePoint point);
        FrameLayoutMode Mode { get; }
        int CaptionHeight { get; }
        int BorderLeft { get; }
        int BorderTop { get; }
        int BorderRight { get; }
        int BorderBottom { get; }
        int ButtonSpacing { get; }
        ThemeRect CaptionRect { get; }
        ThemeRect ClientRect { get; }
        ThemeRect IconRect { get; }
        ThemeRect TextRect { get; }
        ThemeRect ButtonsRect { get; }
        ThemeRect WindowRect { get; }
        ArrowButtonState ButtonState { get; set; }
        int HotIndex { get; set; }
        bool IsActive { get; set; }
        bool IsMaximized { get; set; }
    }

    /// <summary>
    /// Combines scroll-bar drawing with frame drawing and frame metrics. FrameLeft, FrameTop,
    /// FrameRight and FrameBottom are separate ints, while ButtonSize and IconSize are Sizes.
    /// GetPartRect maps a FramePart and outer bounds to a ThemeRect, and IsPartDefined takes the
    /// same FramePart values.
    /// </summary>
    internal interface IWindowFrameRenderer : IScrollableRenderer, IFrameElement, IThemeElement
    {
        void DrawFramePart(DrawingContext context, ThemeRect bounds, FramePart part, FrameState state);
        void DrawCaptionButton(DrawingContext context, ThemeRect bounds, FramePart part, FrameState state);
        void DrawFrameBackground(DrawingContext context, ThemeRect bounds, BackgroundState state);
        void DrawSystemButton(DrawingContext context, ThemeRect bounds, SystemButtonKind button, FrameState state);
        void DrawCaption(DrawingContext context, ThemeRect bounds, ThemeRect textBounds, FramePart part, string text, FrameState state);
        void DrawPartEffect(DrawingContext context, ThemeRect bounds, FramePart part, FrameButtonEffect effect);
        void DrawNonClient(DrawingContext context, ThemeRect bounds, ThemeRect clientBounds);
        ThemeRect GetPartRect(FramePart part, ThemeRect bounds);
        bool IsPartDefined(FramePart part);
        ThemeColor CaptionColor { get; }
        ThemeMargins ContentMargins { get; }
        ThemeColor BackColor { get; }
        bool HasRoundCorners { get; }
        bool IsTransparent { get; }
        int CaptionHeight { get; }
        int SmallCaptionHeight { get; }
        System.Drawing.Size ButtonSize { get; }
        bool ShowIcon { get; }
        int FrameLeft { get; }
        int FrameTop { get; }
        int FrameRight { get; }
        int FrameBottom { get; }
        System.Drawing.Size IconSize { get; }
        int ButtonSpacing { get; }
        ThemeImage ActiveImage { get; }
        ThemeImage InactiveImage { get; }
        bool HasShadow { get; }
        bool IsLayered { get; }
    }

    internal interface IPanelRenderer : IScrollableRenderer, IThemeElement
    {
        ThemeColor BackColor { get; }
        ThemeMargins ContentMargins { get; }
    }

    /// <summary>
    /// Uses two state enums: SpinButtonState (Normal, Hot, Pressed) for buttons and text, and
    /// SpinArrowState (Normal, Disabled) for arrows. SpinDirection covers up, down, left and right.
    /// </summary>
    internal interface IUpDownRenderer : IThemeElement
    {
        void DrawBody(DrawingContext context, ThemeRect bounds);
        void DrawButton(DrawingContext context, ThemeRect bounds, SpinDirection direction, SpinButtonState state);
        void DrawText(DrawingContext context, string text, ThemeRect bounds, ThemeFont font, uint format, SpinButtonState state);
        void DrawArrow(DrawingContext context, ThemeRect bounds, SpinDirection direction, SpinArrowState state);
    }
}
