/*
 * Skins a WinForms Button by handling its window messages and drawing it through the JI loader
 * into a memory surface. When the flat native style applies, the paint message is passed on to JL
 * instead. Handlers keep focus, pressed, hover, UI-state and default-button flags. PaintButton
 * turns these into a TG paint state and draws the background, frame, images and text. OJ and PJ
 * bracket the handle's life: OJ builds the font wrapper and swaps system flat-appearance colors
 * for loader colors, and PJ undoes both. Font and parent events keep the cached font and form
 * current.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A
{
    internal sealed class BC : OB, SB
    {
        private Button button = null;
        /// <summary>
        /// Set through SB.SK. Used for the background only while its handle is created and MB.rg
        /// returns true for it.
        /// </summary>
        private Control paintParent = null;

        private JI loader = null;

        private EN state;

        /// <summary>
        /// An AG wrapper around the button's font, built only when that font is not
        /// Control.DefaultFont. When it is null, null is passed to the loader's text calls.
        /// </summary>
        private AG font = null;

        /// <summary>
        /// Cached result of FindForm for IsDefault. It is cleared whenever the parent changes.
        /// </summary>
        private Form form = null;

        /// <summary>
        /// Holds the original FlatAppearance colors saved by ApplyFlatColors, which
        /// RestoreFlatColors writes back.
        /// </summary>
        private Color borderColor;
        private Color mouseDownColor;
        private Color mouseOverColor;

        private bool hideAccelerators;
        private bool hideFocus;

        /// <summary>
        /// Limits ShowAccelerators to consulting the system on its first call only.
        /// </summary>
        private bool uiStateQueried;

        private bool focused;

        /// <summary>
        /// Set by the private message 14611. Nothing in this class clears it, so IsDefault returns
        /// true from then on.
        /// </summary>
        private bool isDefault = false;
        private bool tracking;

        /// <summary>
        /// Unlike in AC, hideFocus starts false here, so the focus cue shows until a
        /// WM_UPDATEUISTATE hides it. The two handlers attached here are removed in LJ.
        /// </summary>
        public BC(Button control)
            : base(control)
        {
            this.hideAccelerators = true;

            this.hideFocus = false;

            this.button = control;
            this.button.FontChanged += new EventHandler(this.OnFontChanged);
            this.button.ParentChanged += new EventHandler(this.OnParentChanged);
        }

        public override object CJ
        {
            get
            {
                return this.loader;
            }
            // The value is cast to JI, so a value of another type throws. When DJ holds, the flat
            // colors are applied at once.
            set
            {
                this.loader = (JI)value;

                base.CJ = value;

                if (this.DJ)
                {
                    this.ApplyFlatColors();
                }
            }
        }

        Control SB.SK
        {
            get
            {
                return this.paintParent;
            }
            set
            {
                this.paintParent = value;
            }
        }

        /// <summary>
        /// While GJ holds, focus, BM_SETSTATE, mouse move, left button down, up and double-click,
        /// and mouse leave go straight to base.KJ, so none of the flags below change.
        /// </summary>
        protected override void KJ(ref Message msg)
        {
            if (this.GJ)
            {
                switch (msg.Msg)
                {
                    case 7:
                    case 8:
                    case 243:
                    case 512:
                    case 513:
                    case 514:
                    case 515:
                    case 675:
                        base.KJ(ref msg);
                        return;
                }
            }

            // Beyond the messages AC handles, 3 is WM_MOVE and 792 is WM_PRINTCLIENT. 515
            // (WM_LBUTTONDBLCLK) is treated as a press, and 14611 is a private message.
            switch (msg.Msg)
            {
                case 15:
                    this.WmPaint(ref msg);
                    break;
                case 792:
                    this.WmPrintClient(ref msg);
                    break;
                case 20:
                    this.WmEraseBackground(ref msg);
                    break;
                case 7:
                    this.WmSetFocus(ref msg);
                    break;
                case 8:
                    this.WmKillFocus(ref msg);
                    break;
                case 3:
                    this.WmMove(ref msg);
                    break;
                case 10:
                    this.WmEnable(ref msg);
                    break;
                case 512:
                    this.WmMouseMove(ref msg);
                    break;
                case 675:
                    this.WmMouseLeave(ref msg);
                    break;
                case 296:
                    this.WmUpdateUiState(ref msg);
                    break;
                case 514:
                    this.WmLButtonUp(ref msg);
                    break;
                case 513:
                    this.WmLButtonDown(ref msg);
                    break;
                case 515:
                    this.WmLButtonDown(ref msg);
                    break;
                case 14611:
                    this.WmSetDefault(ref msg);
                    break;
                default:
                    base.KJ(ref msg);
                    break;
            }
        }

        /// <summary>
        /// There are three paths. The native flat style hands the message to JL. A nonzero wParam
        /// is treated as a device context and painted whole. Otherwise the clip-limited memory
        /// paint runs.
        /// </summary>
        private void WmPaint(ref Message msg)
        {
            if (this.UseNativeStyle())
            {
                this.JL(ref msg);
            }
            else if (msg.WParam != IntPtr.Zero)
            {
                this.PaintTo(msg.WParam);
            }
            else
            {
                MB.u paintStruct;
                IntPtr hbitmap = MB.A(msg.HWnd, out paintStruct);

                RD clip = TJ.M(paintStruct.ek);

                if (clip.J)
                {
                    RD bounds = TJ.Y(msg.HWnd);

                    UD memoryDc = this.loader.IB(bounds.SB);

                    memoryDc.Y(clip);

                    this.PaintButton(memoryDc, bounds, clip);

                    memoryDc.UB(hbitmap, clip);
                }
                MB.qx(msg.HWnd, ref paintStruct);

                // After the custom paint, WL receives the same clip, and when ZL holds, JL also
                // processes the message.
                if (this.WL != null)
                {
                    this.WL.G(clip);
                }

                if (this.ZL)
                {
                    this.JL(ref msg);
                }
            }
            msg.Result = IntPtr.Zero;
        }

        /// <summary>
        /// The wParam is the target DC. A zero DC draws nothing, but 0 is still returned.
        /// </summary>
        private void WmPrintClient(ref Message msg)
        {
            IntPtr hdc = msg.WParam;

            if (hdc != IntPtr.Zero)
            {
                this.PaintTo(hdc);
            }
            msg.Result = IntPtr.Zero;
        }

        /// <summary>
        /// Passes the full bounds as the clip, so the whole button is redrawn into hdc.
        /// </summary>
        private void PaintTo(IntPtr hdc)
        {
            RD bounds = TJ.Y(this.IJ);

            UD memoryDc = this.loader.IB(bounds.SB);

            this.PaintButton(memoryDc, bounds, bounds);

            memoryDc.UB(hdc, bounds);
        }

        private void WmEraseBackground(ref Message msg)
        {
            msg.Result = (IntPtr)1;
        }

        /// <summary>
        /// Decodes wParam the same way as AC.WmUpdateUiState and always forwards the message to
        /// base.KJ.
        /// </summary>
        private void WmUpdateUiState(ref Message msg)
        {
            int action = TJ.K(msg.WParam);
            int flags = TJ.L(msg.WParam);

            if (action == 1)
            {
                if ((flags & 2) != 0)
                {
                    this.hideAccelerators = true;
                }
                if ((flags & 1) != 0)
                {
                    this.hideFocus = true;
                }
            }
            else if (action == 2)
            {
                if ((flags & 2) != 0)
                {
                    this.hideAccelerators = false;
                }
                if ((flags & 1) != 0)
                {
                    this.hideFocus = false;
                }
            }
            base.KJ(ref msg);
        }

        private void WmEnable(ref Message msg)
        {
            base.KJ(ref msg);

            this.BL();
        }

        private void WmSetFocus(ref Message msg)
        {
            base.KJ(ref msg);

            this.focused = true;

            // As in WmKillFocus, AL runs first.
            this.AL();

            if (this.hideFocus)
            {
                this.BL();
            }
        }

        private void WmKillFocus(ref Message msg)
        {
            base.KJ(ref msg);

            this.focused = false;

            this.AL();

            if (this.hideFocus)
            {
                this.BL();
            }
        }

        private void WmMove(ref Message msg)
        {
            base.KJ(ref msg);

            // Calls AL on a move only when loader.YB holds.
            if (this.loader.YB)
            {
                this.AL();
            }
        }

        /// <summary>
        /// EN.C is set and AL called before base.KJ, so the pressed flag is already in place while
        /// default handling runs. WmLButtonUp clears the flag in the same order.
        /// </summary>
        private void WmLButtonDown(ref Message msg)
        {
            this.state |= EN.C;

            this.AL();

            base.KJ(ref msg);
        }

        private void WmLButtonUp(ref Message msg)
        {
            this.state &= ~EN.C;

            this.AL();

            base.KJ(ref msg);
        }

        private void WmMouseMove(ref Message msg)
        {
            base.KJ(ref msg);

            if (this.state == 0)
            {
                this.state = EN.B;

                if ((msg.WParam.ToInt32() & 1) != 0)
                {
                    this.state |= EN.C;
                }
                this.AL();
            }

            // PL receives 2, the value AC sends as TME_LEAVE. tracking limits this to one call per
            // hover, and WmMouseLeave resets it.
            if (!this.tracking)
            {
                this.PL(2u);

                this.tracking = true;
            }
        }

        private void WmMouseLeave(ref Message msg)
        {
            base.KJ(ref msg);

            this.state = EN.A;

            this.tracking = false;

            this.AL();
        }

        private void WmSetDefault(ref Message msg)
        {
            this.isDefault = true;
        }

        /// <summary>
        /// Only when disposing is true and EJ is false: disposes the font wrapper, unhooks the
        /// constructor's handlers and drops references. base.LJ always runs.
        /// </summary>
        protected override void LJ(bool disposing)
        {
            if (disposing)
            {
                if (!this.EJ)
                {
                    if (this.font != null)
                    {
                        this.font.Dispose();
                    }

                    this.button.FontChanged -= new EventHandler(this.OnFontChanged);
                    this.button.ParentChanged -= new EventHandler(this.OnParentChanged);

                    this.loader = null;
                    this.font = null;
                    this.form = null;
                    this.paintParent = null;
                    this.button = null;
                }
            }
            base.LJ(disposing);
        }

        /// <summary>
        /// Clearing the cached form makes IsDefault look up the form again from the new parent.
        /// </summary>
        private void OnParentChanged(object sender, EventArgs e)
        {
            this.form = null;

            this.BL();
        }

        /// <summary>
        /// The old wrapper is disposed before a new one is built. A font equal to
        /// Control.DefaultFont leaves font null.
        /// </summary>
        private void OnFontChanged(object sender, EventArgs e)
        {
            if (this.font != null)
            {
                this.font.Dispose();
                this.font = null;
            }
            if (this.button.Font != Control.DefaultFont)
            {
                this.font = new AG(this.button.Font);
            }
        }

        /// <summary>
        /// Order of steps: pick the paint state, fill the background, draw the frame with
        /// loader.CC, draw the background image, shrink the bounds by padding, place the image and
        /// text, and draw the focus cue last.
        /// </summary>
        private void PaintButton(UD dc, RD bounds, RD clip)
        {
            TG paintState;

            // Priority is disabled, then pressed, then hot, then default, then normal. For
            // example, an enabled AcceptButton under the mouse paints TG.B, not TG.E.
            if (!this.button.Enabled)
            {
                paintState = TG.D;
            }
            else if ((this.state & EN.C) != 0)
            {
                paintState = TG.C;
            }
            else if ((this.state & EN.B) != 0)
            {
                paintState = TG.B;
            }
            else if (this.IsDefault())
            {
                paintState = TG.E;
            }
            else
            {
                paintState = TG.A;
            }

            OC backColor = new OC(this.button.BackColor);

            // When backColor.Y holds or the color is KnownColor.Control, the parent or paintParent
            // goes to TL. A color with FB set is mapped through the loader, and any other color
            // fills the clip directly.
            if (backColor.Y || backColor.GB == KnownColor.Control)
            {
                Control parent = this.button.Parent;

                if (this.paintParent != null && this.paintParent.IsHandleCreated && MB.rg(this.paintParent.Handle))
                {
                    parent = this.paintParent;
                }

                this.TL(dc, parent, bounds, clip);
            }
            else if (backColor.FB)
            {
                dc.KB(clip, ((GC)this.loader).KB(backColor.GB));
            }
            else
            {
                dc.KB(clip, backColor);
            }

            this.loader.CC(dc, bounds, paintState);

            if (this.button.BackgroundImage != null)
            {
                this.UL(dc, bounds, clip, SD.J);
            }
            Padding padding = this.button.Padding;

            // Padding.All is -1 when the sides differ, so Padding(2, 4, 2, 4) takes the four-side
            // Q while Padding(3) shrinks all sides by 3. Zero padding skips both.
            if (padding.All != 0)
            {
                if (padding.All > 0)
                {
                    bounds.Q(padding.All);
                }
                else
                {
                    bounds.Q(padding.Left, padding.Top, padding.Right, padding.Bottom);
                }
            }
            // 8208 is DT_EDITCONTROL | DT_WORDBREAK. 32768 adds DT_END_ELLIPSIS, 2048 adds
            // DT_NOPREFIX when mnemonics are off, and 1048576 adds DT_HIDEPREFIX when accelerators
            // are hidden. While GJ holds with mnemonics on, no prefix flag is added.
            uint format = 8208u;

            if (this.button.AutoEllipsis)
            {
                format |= 32768u;
            }
            if (!this.button.UseMnemonic)
            {
                format |= 2048u;
            }
            else if (!this.GJ)
            {
                format |= (this.ShowAccelerators() ? 0u : 1048576u);
            }
            RD textRect = bounds;

            // With an image, II.G returns extra format flags and narrows textRect by ref. Its last
            // argument is false only for TG.D. Without an image, only TextAlign adds flags.
            if (this.button.Image != null)
            {
                format |= II.G(dc, this.button.Image, RD.H(bounds), this.button.ImageAlign, this.button.Text, this.font, this.button.TextAlign, ref textRect, this.button.TextImageRelation, (paintState != TG.D));
            }
            else
            {
                format |= II.K(this.button.TextAlign);
            }

            OC foreColor = new OC(this.button.ForeColor);

            this.loader.DC(dc, this.button.Text, textRect, this.font, format, foreColor, paintState);

            if (this.focused && !this.hideFocus)
            {
                this.loader.EC(dc, this.button.Text, textRect, this.font, format);
            }
        }

        /// <summary>
        /// Only the first call checks the system. If access keys are always underlined, it clears
        /// both hide flags and returns true. Otherwise it sends message 295 (WM_CHANGEUISTATE) with
        /// 1 (UIS_SET) and 3 (UISF_HIDEFOCUS | UISF_HIDEACCEL) to the handle from MB.E.
        /// uiStateQueried is set before the send, so a reentrant call will not send again.
        /// </summary>
        private bool ShowAccelerators()
        {
            if (!this.uiStateQueried)
            {
                if (SystemInformation.MenuAccessKeysUnderlined)
                {
                    this.hideAccelerators = false;

                    this.hideFocus = false;

                    this.uiStateQueried = true;

                    return true;
                }

                IntPtr root = MB.E(this.IJ, 2u);

                this.uiStateQueried = true;

                MB.C(root, 295u, TJ.I(1, 3), IntPtr.Zero);
            }
            return !this.hideAccelerators;
        }

        /// <summary>
        /// Focus or the 14611 mark decides at once. Otherwise the result is true only when the
        /// form's AcceptButton is this button and the active control is not a Button, so another
        /// focused button takes away the default look.
        /// </summary>
        private bool IsDefault()
        {
            if (this.focused || this.isDefault)
            {
                return true;
            }

            if (this.form == null)
            {
                this.form = this.button.FindForm();
            }

            if (this.form != null)
            {
                if (this.form.AcceptButton == this.button && !(this.form.ActiveControl is Button))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// FlatStyle.Flat (0) and Popup (1) are below Standard, so only those two styles qualify,
        /// and only while loader.OB holds.
        /// </summary>
        private bool UseNativeStyle()
        {
            return this.loader.OB && this.button.FlatStyle < FlatStyle.Standard;
        }

        /// <summary>
        /// Syncs the font wrapper, focus and flat colors with the newly attached handle, then calls
        /// AL.
        /// </summary>
        protected override void OJ(IntPtr handle)
        {
            base.OJ(handle);

            if (this.button.Font != Control.DefaultFont)
            {
                this.font = new AG(this.button.Font);
            }
            this.focused = this.button.Focused;

            this.ApplyFlatColors();
            this.AL();
        }

        protected override void PJ(IntPtr handle)
        {
            base.PJ(handle);

            if (this.font != null)
            {
                this.font.Dispose();

                this.font = null;
            }

            this.RestoreFlatColors();
            this.AL();
        }

        /// <summary>
        /// Saves all three originals first, then replaces only those that are system colors with
        /// the loader's mapped color. RestoreFlatColors writes all three back under the same
        /// condition.
        /// </summary>
        private void ApplyFlatColors()
        {
            if (this.UseNativeStyle() && this.loader.TB)
            {
                this.borderColor = this.button.FlatAppearance.BorderColor;
                this.mouseDownColor = this.button.FlatAppearance.MouseDownBackColor;
                this.mouseOverColor = this.button.FlatAppearance.MouseOverBackColor;

                if (this.borderColor.IsSystemColor)
                {
                    this.button.FlatAppearance.BorderColor = ((GC)this.loader).JB(this.borderColor.ToKnownColor()).V();
                }
                if (this.mouseDownColor.IsSystemColor)
                {
                    this.button.FlatAppearance.MouseDownBackColor = ((GC)this.loader).JB(this.mouseDownColor.ToKnownColor()).V();
                }
                if (this.mouseOverColor.IsSystemColor)
                {
                    this.button.FlatAppearance.MouseOverBackColor = ((GC)this.loader).JB(this.mouseOverColor.ToKnownColor()).V();
                }
            }
        }

        private void RestoreFlatColors()
        {
            if (this.UseNativeStyle() && this.loader.TB)
            {
                this.button.FlatAppearance.BorderColor = this.borderColor;
                this.button.FlatAppearance.MouseDownBackColor = this.mouseDownColor;
                this.button.FlatAppearance.MouseOverBackColor = this.mouseOverColor;
            }
        }
    }
}
