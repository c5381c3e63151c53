#region

using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GarmeRio.OSSkin.Util;

#endregion

namespace GarmeRio.OSSkin.UIExtender {
    /// <summary>
    /// Skins an up-down control.
    /// </summary>
    internal sealed class UpDownBaseExtender : ControlExtender {
        /// <summary>
        /// Window messages handled by the extender.
        /// </summary>
        private static class WindowMessage {
            internal const int WM_PAINT = 0x000F;
            internal const int WM_NCCALCSIZE = 0x0083;
            internal const int WM_NCPAINT = 0x0085;
            internal const int WM_CTLCOLOREDIT = 0x0133;
            internal const int WM_CTLCOLORSTATIC = 0x0138;
        }

        private const uint DCX_WINDOW = 0x00000001;
        private const uint DCX_CACHE = 0x00000002;

        /// <summary>
        /// Up-down control we extend.
        /// </summary>
        private UpDownBase upDownBase;

        /// <summary>
        /// Skin for edit control.
        /// </summary>
        private IEditSkin skin;

        /// <summary>
        /// Brush used to paint background.
        /// </summary>
        private BrushSpec BackgroundBrush;

        /// <summary>
        /// Instantiates the extender for the specified up-down control.
        /// </summary>
        /// <param name="control">Control to be extended.</param>
        public UpDownBaseExtender(UpDownBase control) : base(control) {
            upDownBase = control;
        }

        #region ControlExtender members

        /// <summary>
        /// Subclasses a supplied window message.
        /// </summary>
        /// <param name="msg">Window message to be processed.</param>
        protected override void WndProc(ref Message msg) {
            switch (msg.Msg) {
                case WindowMessage.WM_PAINT:         // Occurs when the client area needs re-painting.
                    WM_PAINT(ref msg);
                    return;

                    // Custom border
                case WindowMessage.WM_NCCALCSIZE:    // Occurs when the non client area dimensions need to be calculated.
                    WM_NCCALCSIZE(ref msg);
                    return;
                case WindowMessage.WM_NCPAINT:       // Occurs when the non client area needs re-painting.
                    WM_NCPAINT(ref msg);
                    return;

                    // Background colour
                case WindowMessage.WM_CTLCOLOREDIT:   // Occurs when an edit control needs setting.
                    WM_CTLCOLOR(ref msg);
                    return;
                case WindowMessage.WM_CTLCOLORSTATIC: // Occurs when a static control needs setting.
                    WM_CTLCOLORSTATIC(ref msg);
                    return;
            }
            base.WndProc(ref msg);
        }

        /// <summary>
        /// Occurs when the client area needs re-painting.
        /// </summary>
        /// <param name="msg">Windows message.</param>
        private void WM_PAINT(ref Message msg) {
            MiscUtil.PAINTSTRUCT paintStruct;
            // BeginPaint must always be paired with the EndPaint below, even when nothing is
            // drawn, or the update region stays invalid and WM_PAINT keeps arriving.
            IntPtr hdc = MiscUtil.BeginPaint(msg.HWnd, out paintStruct);

            Rect rect = RectUtil.FromRECT(paintStruct.rcPaint);
            // An empty update rectangle skips drawing entirely; creating a drawing context of zero
            // size is avoided this way.
            if (rect.HasArea) {
                Rect clientRect = RectUtil.GetClientRect(msg.HWnd);
                // The context is sized to the update rectangle only, not the whole client area, so
                // a small invalid region costs a small buffer.
                IDrawingContext dc = skin.CreateDrawingContext(rect.Size);
                dc.Begin(hdc);
                DrawBackground(dc, clientRect, rect);
                dc.End(hdc);
            }

            MiscUtil.EndPaint(msg.HWnd, ref paintStruct);
            // Returning zero tells the system the message was handled; the default procedure is
            // not called, so the control's own client painting is replaced.
            msg.Result = IntPtr.Zero;
        }

        /// <summary>
        /// Occurs when the non client area needs re-painting.
        /// </summary>
        /// <param name="msg">Windows message.</param>
        private void WM_NCPAINT(ref Message msg) {
            // With no border there is no non-client area worth painting, so the default handling
            // is kept and the custom border is not drawn.
            if (upDownBase.BorderStyle == BorderStyle.None) {
                DefWndProc(ref msg);
                return;
            }

            // DCX_WINDOW gives a context covering the whole window including the non-client area;
            // DCX_CACHE takes it from the cache, so it must be released below.
            IntPtr hdc = MiscUtil.GetDCEx(msg.HWnd, IntPtr.Zero, DCX_WINDOW | DCX_CACHE);

            Rect windowRect = RectUtil.GetWindowRect(msg.HWnd);
            Rect clientRect = RectUtil.GetClientScreenRect(msg.HWnd);
            // The screen position of the window is kept before both rectangles are shifted to
            // window-relative coordinates, so they can be shifted back for the redirector.
            Vector offset = windowRect.Location;
            // The client rectangle is shifted first, while windowRect still holds its screen
            // position; shifting windowRect first would offset the client rectangle by zero.
            clientRect.Offset(-windowRect.X, -windowRect.Y);
            windowRect.Offset(-windowRect.X, -windowRect.Y);

            IDrawingContext dc = skin.CreateDrawingContext(windowRect.Size);
            // Excluding the client area keeps the border drawing from overwriting the content
            // painted during WM_PAINT.
            MiscUtil.ExcludeClipRect(hdc, clientRect.Left, clientRect.Top, clientRect.Right, clientRect.Bottom);
            skin.DrawBorder(dc, windowRect, BorderState.Normal);
            dc.Render(hdc);
            // Clearing the clip region before releasing the cached context means the exclusion
            // does not stay on a context the cache hands out again.
            MiscUtil.SelectClipRgn(hdc, IntPtr.Zero);

            MiscUtil.ReleaseDC(msg.HWnd, hdc);

            if (WndProcRedirector != null) {
                // The redirector receives screen coordinates, so both rectangles are moved back by
                // the saved offset; for a window at (100, 50) the client origin (1, 1) becomes
                // (101, 51).
                windowRect.Offset(offset.X, offset.Y);
                clientRect.Offset(offset.X, offset.Y);
                WndProcRedirector.OnNcPaint(windowRect, clientRect);
            }

            msg.Result = IntPtr.Zero;
        }

        /// <summary>
        /// Occurs when the non client area dimensions need to be calculated.
        /// </summary>
        /// <param name="msg">Windows message.</param>
        private void WM_NCCALCSIZE(ref Message msg) {
            // Without a border the default calculation is kept so no space is taken from the
            // client area.
            if (upDownBase.BorderStyle == BorderStyle.None) {
                DefWndProc(ref msg);
                return;
            }

            bool calcValidRects = msg.WParam != IntPtr.Zero;
            MiscUtil.NCCALCSIZE_PARAMS ncParams = new MiscUtil.NCCALCSIZE_PARAMS();
            if (calcValidRects) {
                ncParams = (MiscUtil.NCCALCSIZE_PARAMS) Marshal.PtrToStructure(msg.LParam, typeof(MiscUtil.NCCALCSIZE_PARAMS));
            }
            else {
                ncParams.rgrc0 = ReadStructure(msg.LParam, ncParams.rgrc0);
            }
            Rect rect = RectUtil.FromRECT(ncParams.rgrc0);
            // Shrinking the proposed client rectangle by one pixel on each side leaves a one-pixel
            // frame for WM_NCPAINT to draw; a 100x20 window gets a 98x18 client area.
            rect.Inflate(-1, -1);
            ncParams.rgrc0 = RectUtil.ToRECT(rect);
            // The changed structure must be written back into the buffer lParam points to,
            // otherwise the system never sees the smaller client rectangle.
            if (calcValidRects) {
                Marshal.StructureToPtr(ncParams, msg.LParam, false);
            }
            else {
                Marshal.StructureToPtr(ncParams.rgrc0, msg.LParam, false);
            }

            // The returned flags decide how the system keeps or redraws the client content when
            // the window size changes.
            msg.Result = calcValidRects ? new IntPtr(0x0600) : IntPtr.Zero;
        }

        /// <summary>
        /// Reads a structure of the same type as the sample from the specified pointer.
        /// </summary>
        private static T ReadStructure<T>(IntPtr ptr, T sample) {
            return (T) Marshal.PtrToStructure(ptr, typeof(T));
        }

        /// <summary>
        /// Occurs when a static control needs setting.
        /// </summary>
        /// <param name="msg">Windows message.</param>
        private void WM_CTLCOLORSTATIC(ref Message msg) {
            ColorSpec foreColorSpec = new ColorSpec(upDownBase.ForeColor);
            ColorSpec backColorSpec = new ColorSpec(upDownBase.BackColor);
            // For the colour messages wParam is the device context of the child control being
            // drawn, and the returned brush paints its background.
            IntPtr hdc = msg.WParam;

            // A disabled control gets only a background colour; the text colour is left to the
            // system.
            if (!upDownBase.Enabled) {
                if (backColorSpec.KnownColor == KnownColor.Window) {
                    MiscUtil.SetBkColor(hdc, skin.InternalBackColor.Color);
                    msg.Result = skin.InternalBackBrush.Handle;
                    return;
                }
                else if (backColorSpec.IsKnownColor) {
                    // BackColor is set to the look and feel colour
                    MiscUtil.SetBkColor(hdc, ((ISkinColors) skin).GetInternalBackColor(backColorSpec.KnownColor).Color);
                    msg.Result = ((ISkinColors) skin).GetExternalBackColor(backColorSpec.KnownColor).Handle;
                    return;
                }
                else {
                    // BackColor is set to a custom colour
                    // so set back colour to BackColor and
                    // return a new brush
                    MiscUtil.SetBkColor(hdc, backColorSpec.Color);
                    msg.Result = GetInternalBackColor(backColorSpec).Handle;
                    return;
                }
            }

            // When the control is enabled and not read-only this method returns without setting a
            // result, so msg.Result keeps whatever value it already had.
            if (upDownBase.ReadOnly) {
                if (foreColorSpec.KnownColor == KnownColor.WindowText) {
                    MiscUtil.SetTextColor(hdc, skin.WindowText.Color);
                }
                else if (foreColorSpec.IsKnownColor) {
                    MiscUtil.SetTextColor(hdc, ((ISkinColors) skin).GetInternalBackColor(foreColorSpec.KnownColor).Color);
                }
                else {
                    MiscUtil.SetTextColor(hdc, foreColorSpec.Color);
                }

                if (backColorSpec.KnownColor == KnownColor.Window) {
                    MiscUtil.SetBkColor(hdc, skin.InternalBackColor.Color);
                    msg.Result = skin.InternalBackBrush.Handle;
                    return;
                }
                else if (backColorSpec.IsKnownColor) {
                    MiscUtil.SetBkColor(hdc, ((ISkinColors) skin).GetInternalBackColor(backColorSpec.KnownColor).Color);
                    // For a known non-Window colour the read-only case sets the mapped colour but
                    // still returns the internal brush, unlike the disabled and editable cases,
                    // which return the external brush.
                    msg.Result = skin.InternalBackBrush.Handle;
                    return;
                }
                else {
                    MiscUtil.SetBkColor(hdc, backColorSpec.Color);
                    msg.Result = GetInternalBackColor(backColorSpec).Handle;
                    return;
                }
            }
        }

        /// <summary>
        /// Occurs when an edit control needs setting.
        /// </summary>
        /// <param name="msg">Windows message.</param>
        private void WM_CTLCOLOR(ref Message msg) {
            IntPtr hdc = msg.WParam;
            ColorSpec foreColorSpec = new ColorSpec(upDownBase.ForeColor);
            ColorSpec backColorSpec = new ColorSpec(upDownBase.BackColor);

            if (foreColorSpec.KnownColor == KnownColor.WindowText) {
                MiscUtil.SetTextColor(hdc, skin.WindowText.Color);
            }
            else if (foreColorSpec.IsKnownColor) {
                MiscUtil.SetTextColor(hdc, ((ISkinColors) skin).GetInternalBackColor(foreColorSpec.KnownColor).Color);
            }
            else {
                MiscUtil.SetTextColor(hdc, foreColorSpec.Color);
            }

            // The default Window colour maps to the skin's window colours; any other known colour
            // is looked up in the skin; a custom colour is used as it stands.
            if (backColorSpec.KnownColor == KnownColor.Window) {
                MiscUtil.SetBkColor(hdc, skin.WindowBackColor.Color);
                msg.Result = skin.WindowBackBrush.Handle;
                return;
            }
            else if (backColorSpec.IsKnownColor) {
                MiscUtil.SetBkColor(hdc, ((ISkinColors) skin).GetInternalBackColor(backColorSpec.KnownColor).Color);
                msg.Result = ((ISkinColors) skin).GetExternalBackColor(backColorSpec.KnownColor).Handle;
                return;
            }
            else {
                MiscUtil.SetBkColor(hdc, backColorSpec.Color);
                msg.Result = GetInternalBackColor(backColorSpec).Handle;
                return;
            }
        }

        /// <summary>
        /// Re-applies the skin when it has changed.
        /// </summary>
        public override void RefreshSkin() {
            base.RefreshSkin();
            // Binding is done only when a native window exists; otherwise OnHandleCreated binds
            // the skin once the handle is created.
            if (IsHandleCreated) {
                BindSkin();
            }
        }

        /// <summary>
        /// Gets a value indicating whether we want to subclass the control.
        /// </summary>
        public override bool UseSubClassing {
            get {
                return true;
            }
        }

        /// <summary>
        /// Gets / Sets the control skin.
        /// </summary>
        public override object Skin {
            get {
                return skin;
            }
            set {
                // The cast throws if the value is not an IEditSkin, so only edit skins can be
                // assigned here.
                skin = (IEditSkin) value;
                base.Skin = value;
            }
        }

        /// <summary>
        /// Called when the extender is being disposed of.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The IsDisposed check makes a second Dispose call a no-op for this class's own
            // fields.
            if (disposing && !IsDisposed) {
                if(BackgroundBrush != null) {
                    BackgroundBrush.Dispose();
                }
                skin = null;
                upDownBase = null;
                BackgroundBrush = null;
            }
            base.Dispose(disposing);
        }

        #endregion //ControlExtender Members

        /// <summary>
        /// Fills the background with the brush matching the control state.
        /// </summary>
        private void DrawBackground(IDrawingContext dc, Rect clientRect, Rect rect) {
            // Only an enabled, editable control gets the window brush; disabled or read-only
            // controls always get the internal brush.
            if (upDownBase.Enabled && !upDownBase.ReadOnly) {
                dc.FillRectangle(rect, skin.WindowBackBrush);
                return;
            }
            dc.FillRectangle(rect, skin.InternalBackBrush);
        }

        /// <summary>
        /// Called when the control handle has been created.
        /// </summary>
        protected override void OnHandleCreated(IntPtr hWnd) {
            base.OnHandleCreated(hWnd);

            // The control's Tag is copied to every child control, such as the inner edit box and
            // the buttons, before the skin is bound.
            if (upDownBase.Tag != null) {
                for (int i = 0; i < upDownBase.Controls.Count; i++) {
                    upDownBase.Controls[i].Tag = upDownBase.Tag;
                }
            }

            BindSkin();
        }

        /// <summary>
        /// Called when the control handle has been destroyed.
        /// </summary>
        protected override void OnHandleDestroyed(IntPtr hWnd) {
            base.OnHandleDestroyed(hWnd);
            BindSkin();
        }

        /// <summary>
        /// Gets the brush to use for the specified colour.
        /// </summary>
        /// <param name="backColorSpec">Colour to get brush for.</param>
        public BrushSpec GetInternalBackColor(ColorSpec backColorSpec) {
            // An empty colour yields null, and callers place its Handle straight into msg.Result.
            if (backColorSpec.IsEmpty) {
                return null;
            }
            
            // A single brush is cached and reused across colour messages, so a new GDI brush is
            // not created on every message.
            if (BackgroundBrush == null) {
                BackgroundBrush = new BrushSpec(backColorSpec);                
            }
            else if (!ColorSpec.Equals(backColorSpec, BackgroundBrush.Color)) {
                BackgroundBrush.Dispose();
                BackgroundBrush = new BrushSpec(backColorSpec);
            }

            return BackgroundBrush;
        }
    }
}
