/*
 * Draws a horizontal scroll bar through a skin and reproduces its mouse behaviour by intercepting
 * the bar's window messages. KJ routes each message number to a handler. The handlers update one
 * HL layout that holds the range, value, page and part rectangles, and the skin draws those
 * rectangles into an off-screen buffer that is copied to the window. The mouse handlers track the
 * part under the pointer, whether the left button is held and, for a thumb drag, the offset from
 * the thumb origin. Scrolling is reported to the parent window with message 276, and a timer with
 * ScrollTimerId repeats the scroll while an arrow or page part stays pressed.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using A;

namespace TelsaNex.OSSkin
{
    /// <summary>
    /// One instance wraps one HScrollBar. The mouse fields below describe one press-and-release
    /// sequence and are reset by the button-up and mouse-leave handlers.
    /// </summary>
    internal sealed class BM : OB, NB, IDisposable
    {
        /// <summary>
        /// Identifier for the repeat timer. OnTimer acts only on ticks that carry this id and
        /// passes any other id to the base handler.
        /// </summary>
        private const int ScrollTimerId = 6503;

        /// <summary>
        /// Delay passed when the timer starts on a press. Each tick then re-arms with
        /// RepeatInterval, so a held arrow scrolls once at once, again after 280, then every 90.
        /// </summary>
        private const int InitialRepeatDelay = 280;

        private const int RepeatInterval = 90;

        private HScrollBar scrollBar;

        private TI skin;

        private HL layout;

        /// <summary>
        /// Part under the pointer, or MN.A after the pointer leaves. Timer ticks and button-up send
        /// scrolls for this part, and it keeps the pressed part while the button is held because
        /// hover updates stop until release.
        /// </summary>
        private MN hotPart;

        private MouseButtons pressedButtons;

        /// <summary>
        /// Holds EN flags: A after the mouse leaves, B once the pointer has moved over the bar, and
        /// C added while the left button is down.
        /// </summary>
        private EN mouseState;

        private SD dragOffset;

        /// <summary>
        /// Last thumb position reported during a drag. Starting at -1 lets a first tracked position
        /// other than -1 be sent.
        /// </summary>
        private int lastThumbPosition;

        private bool focused;

        /// <summary>
        /// Set when leave tracking is requested with PL(2) and cleared in OnMouseLeave, so tracking
        /// is requested once per hover rather than on every move.
        /// </summary>
        private bool trackingMouseLeave;

        public BM(HScrollBar scrollBar)
            : base(scrollBar)
        {
            this.scrollBar = scrollBar;
            this.lastThumbPosition = -1;
            this.layout = new HL();
        }

        protected override void KJ(ref Message m)
        {
            // While GJ is true, focus and mouse messages go straight to the base. Painting,
            // sizing, scroll-info and timer messages are still handled below.
            if (this.GJ)
            {
                switch (m.Msg)
                {
                    case 7:
                    case 8:
                    case 512:
                    case 513:
                    case 514:
                    case 515:
                        {
                            base.KJ(ref m);
                            return;
                        }
                }
            }
            // Each listed number goes to its handler, which calls the base only if it does so
            // itself. Numbers that are not listed fall through to the base.
            switch (m.Msg)
            {
                case 5:
                    {
                        this.OnSize(ref m);
                        return;
                    }
                case 7:
                    {
                        this.OnSetFocus(ref m);
                        return;
                    }
                case 8:
                    {
                        this.OnKillFocus(ref m);
                        return;
                    }
                case 15:
                    {
                        this.OnPaint(ref m);
                        return;
                    }
                case 20:
                    {
                        this.OnEraseBackground(ref m);
                        return;
                    }
                case 233:
                    {
                        this.OnSetScrollInfo(ref m);
                        return;
                    }
                case 234:
                    {
                        this.OnGetScrollInfo(ref m);
                        return;
                    }
                case 275:
                    {
                        this.OnTimer(ref m);
                        return;
                    }
                case 512:
                    {
                        this.OnMouseMove(ref m);
                        return;
                    }
                case 513:
                case 515:
                    {
                        this.OnLeftButtonDown(ref m);
                        return;
                    }
                case 514:
                    {
                        this.OnLeftButtonUp(ref m);
                        return;
                    }
                case 675:
                    {
                        this.OnMouseLeave(ref m);
                        return;
                    }
                case 792:
                    {
                        this.OnPrintClient(ref m);
                        return;
                    }
                default:
                    {
                        base.KJ(ref m);
                        return;
                    }
            }
        }

        private void OnPaint(ref Message m)
        {
            // A nonzero WParam supplies a device context, so the whole bar is drawn into it
            // without the begin/end paint pair.
            if (m.WParam != IntPtr.Zero)
            {
                this.PaintTo(m.WParam);
            }
            else
            {
                MB.u paintStruct;
                // MB.A and MB.qx bracket the drawing. Only the clip rectangle read from the paint
                // structure is drawn and copied, and nothing is drawn when that rectangle is
                // empty.
                IntPtr hdc = MB.A(m.HWnd, out paintStruct);
                RD clip = TJ.M(paintStruct.ek);
                if (clip.J)
                {
                    RD bounds = TJ.Y(m.HWnd);
                    UD buffer = this.skin.IB(bounds.SB);
                    buffer.Y(clip);
                    this.DrawParts(buffer, bounds, clip);
                    buffer.UB(hdc, clip);
                }
                MB.qx(m.HWnd, ref paintStruct);
                // After painting, WL receives the same clip rectangle, and a true ZL passes the
                // message on to JL.
                if (this.WL != null)
                {
                    this.WL.G(clip);
                }
                if (this.ZL)
                {
                    this.JL(ref m);
                }
            }
            m.Result = IntPtr.Zero;
        }

        private void OnPrintClient(ref Message m)
        {
            // Draws the whole bar into the context the message supplies. A zero context draws
            // nothing, but the result is still zero.
            IntPtr hdc = m.WParam;
            if (hdc != IntPtr.Zero)
            {
                this.PaintTo(hdc);
            }
            m.Result = IntPtr.Zero;
        }

        private void PaintTo(IntPtr hdc)
        {
            RD bounds = TJ.Y(this.IJ);
            // Unlike OnPaint, the buffer is not clipped here, so every part is drawn and the full
            // bounds are copied.
            UD buffer = this.skin.IB(bounds.SB);
            this.DrawParts(buffer, bounds, bounds);
            buffer.UB(hdc, bounds);
        }

        private void OnEraseBackground(ref Message m)
        {
            // Returning 1 without drawing reports the background as handled, so no separate erase
            // runs before the buffered paint.
            m.Result = new IntPtr(1);
        }

        private void OnSetScrollInfo(ref Message m)
        {
            // Each bit of info.z chooses which fields replace the layout's current values: bit 4
            // takes the value from D, bit 2 the page from C, and bit 1 the minimum and maximum
            // from aa and ab. For z = 5 the value and range change while the page is kept.
            B info = (B)Marshal.PtrToStructure(m.LParam, typeof(B));
            int minimum = this.layout.TD;
            int maximum = this.layout.UD;
            int value = this.layout.XD;
            int page = this.layout.WD;
            if ((info.z & 4) != 0)
            {
                value = info.D;
            }
            if ((info.z & 2) != 0)
            {
                page = info.C;
            }
            if ((info.z & 1) != 0)
            {
                minimum = info.aa;
                maximum = info.ab;
            }
            // The result is the value read back from the layout after QD, so the sender sees any
            // adjustment QD makes. The thumb is redrawn normal unless it is the hot part, whose
            // drawing stays with the mouse handlers.
            this.layout.QD(minimum, maximum, value, page);
            if (this.hotPart != MN.D)
            {
                this.DrawPart(MN.D, IH.A);
            }
            m.Result = new IntPtr(this.layout.XD);
        }

        private void OnGetScrollInfo(ref Message m)
        {
            B info = (B)Marshal.PtrToStructure(m.LParam, typeof(B));
            // Field E is filled with the layout's YD only when bit 16 is set. Every other field
            // goes back as the sender passed it.
            if ((info.z & 16) != 0)
            {
                info.E = this.layout.YD;
            }
            Marshal.StructureToPtr(info, m.LParam, false);
            m.Result = new IntPtr(1);
        }

        private void OnTimer(ref Message m)
        {
            int timerId = m.WParam.ToInt32();
            if (timerId != ScrollTimerId)
            {
                base.KJ(ref m);
            }
            else if ((this.pressedButtons & MouseButtons.Left) != MouseButtons.None)
            {
                // While the left button is held, the timer is re-armed with the shorter
                // RepeatInterval and the hot part scrolls again. After release the next tick stops
                // the timer with MB.A.
                MB.G(m.HWnd, new UIntPtr(ScrollTimerId), RepeatInterval, IntPtr.Zero);
                this.SendScroll(this.hotPart, false);
            }
            else
            {
                MB.A(m.HWnd, new UIntPtr(ScrollTimerId));
            }
        }

        private void OnSize(ref Message m)
        {
            // The base sees the size first. The layout then takes the new client size read from
            // LParam.
            base.KJ(ref m);
            Size size = SD.D(TJ.H(m.LParam));
            this.layout.DD(new RD(size));
        }

        private void OnSetFocus(ref Message m)
        {
            base.KJ(ref m);
            this.AL();
            this.focused = true;
        }

        private void OnKillFocus(ref Message m)
        {
            base.KJ(ref m);
            this.focused = false;
            this.AL();
        }

        private void OnMouseMove(ref Message m)
        {
            SD point = TJ.H(m.LParam);
            MN part = this.layout.ED(point);
            // On the first move after a leave, a set bit 1 in WParam marks the left button as
            // already held, so a press that began elsewhere still counts.
            if (this.mouseState == EN.A)
            {
                this.mouseState = EN.B;
                if ((m.WParam.ToInt32() & 1) != 0)
                {
                    this.mouseState = this.mouseState | EN.C;
                    this.pressedButtons = MouseButtons.Left;
                }
            }
            if (!this.trackingMouseLeave)
            {
                this.PL(2);
                this.trackingMouseLeave = true;
            }
            if (this.pressedButtons != MouseButtons.None)
            {
                // During a thumb drag the thumb follows the pointer minus the stored offset. A
                // scroll is sent only when the layout's YD changes, so moves within one position
                // send nothing.
                if (!this.dragOffset.I & this.pressedButtons == MouseButtons.Left)
                {
                    this.layout.RD(SD.H(point, SD.D(this.dragOffset)));
                    this.DrawPart(MN.D, IH.C);
                    int thumbPosition = this.layout.YD;
                    if (thumbPosition != this.lastThumbPosition)
                    {
                        this.lastThumbPosition = thumbPosition;
                        this.SendScroll(MN.D, false);
                        return;
                    }
                }
                else if (part == MN.A && this.pressedButtons == MouseButtons.Left)
                {
                    MB.A(m.HWnd, new UIntPtr(ScrollTimerId));
                    return;
                }
            }
            else if (part != this.hotPart)
            {
                if (this.hotPart != MN.A)
                {
                    this.DrawPart(this.hotPart, IH.A);
                }
                this.hotPart = part;
                this.DrawPart(this.hotPart, IH.B);
                return;
            }
        }

        private void OnLeftButtonDown(ref Message m)
        {
            SD point = TJ.H(m.LParam);
            // The press is recorded before any drawing so later moves and ticks see the held
            // button. MB.F receives the window handle here, and MB.qw runs on release.
            this.mouseState = this.mouseState | EN.C;
            this.pressedButtons = MouseButtons.Left;
            MB.F(m.HWnd);
            // A press off the thumb draws that part pressed, scrolls once and starts the timer
            // with InitialRepeatDelay. A press on the thumb stores the offset from BE.OB for the
            // drag, then sends the MN.D scroll.
            if (this.hotPart != MN.D)
            {
                this.DrawPart(this.hotPart, IH.C);
                this.SendScroll(this.hotPart, false);
                MB.G(m.HWnd, new UIntPtr(ScrollTimerId), InitialRepeatDelay, IntPtr.Zero);
                return;
            }
            else
            {
                this.dragOffset = SD.H(point, SD.D(this.layout.BE.OB));
                this.SendScroll(this.hotPart, false);
                return;
            }
        }

        private void OnLeftButtonUp(ref Message m)
        {
            this.mouseState = this.mouseState & ~EN.C;
            this.pressedButtons = MouseButtons.None;
            MB.qw();
            // The offset is reset before the thumb's final SendScroll, so that call's MN.D case
            // tests the reset offset. Every release then sends the end-scroll code and redraws the
            // part hot.
            if (!this.dragOffset.I)
            {
                this.dragOffset = SD.J;
                if (this.hotPart == MN.D)
                {
                    this.SendScroll(this.hotPart, false);
                }
            }
            this.SendScroll(this.hotPart, true);
            this.DrawPart(this.hotPart, IH.B);
        }

        private void OnMouseLeave(ref Message m)
        {
            // The next move starts again from EN.A, and the last hot part is drawn normal.
            base.KJ(ref m);
            this.mouseState = EN.A;
            this.trackingMouseLeave = false;
            this.DrawPart(this.hotPart, IH.A);
            this.hotPart = MN.A;
        }

        public override object CJ
        {
            get
            {
                return this.skin;
            }
            set
            {
                // The value is cast to TI, so any other type throws InvalidCastException, and a
                // null value fails when KE is read. The layout's GE follows the skin's KE.
                this.skin = (TI)value;
                base.CJ = value;
                this.layout.GE = this.skin.KE;
            }
        }

        protected override void LJ(bool disposing)
        {
            // References are dropped only on a disposing call while EJ is false. The base runs in
            // every case.
            if (disposing && !this.EJ)
            {
                this.skin = null;
                this.scrollBar = null;
                this.layout = null;
            }
            base.LJ(disposing);
        }

        private void DrawParts(UD buffer, RD bounds, RD clip)
        {
            // A disabled bar draws every part in IH.D, and an enabled bar draws them all in IH.A.
            // Hover and pressed states come only from DrawPart.
            IH state = IH.A;
            if (!this.scrollBar.Enabled)
            {
                state = IH.D;
            }
            // The thumb BE is drawn after the track pieces DE and EE so it lies on top. The focus
            // mark is added only while the bar is focused and BE.I is false.
            this.skin.GC(buffer, this.layout.ZD, EG.A, state);
            this.skin.GC(buffer, this.layout.AE, EG.B, state);
            this.skin.GC(buffer, this.layout.DE, EG.E, state);
            this.skin.GC(buffer, this.layout.EE, EG.F, state);
            this.skin.GC(buffer, this.layout.BE, EG.C, state);
            if (this.focused && !this.layout.BE.I)
            {
                this.skin.EC(buffer, this.layout.BE);
            }
        }

        protected override void OJ(IntPtr handle)
        {
            base.OJ(handle);
            // The layout is seeded from the ScrollBar's Minimum, Maximum, Value, LargeChange,
            // client rectangle and focus. After that, changes arrive through OnSetScrollInfo,
            // OnSize and the focus handlers.
            this.layout.GE = this.skin.KE;
            this.layout.QD(this.scrollBar.Minimum, this.scrollBar.Maximum, this.scrollBar.Value, this.scrollBar.LargeChange);
            this.layout.DD(RD.H(this.scrollBar.ClientRectangle));
            this.focused = this.scrollBar.Focused;
            this.AL();
        }

        protected override void PJ(IntPtr handle)
        {
            base.PJ(handle);
            this.AL();
        }

        private void DrawPart(MN part, IH state)
        {
            // Redraws one part in a client-sized buffer and copies only that part's area to a
            // window DC, which MB.D obtains and MB.F releases.
            IntPtr hdc = MB.D(this.scrollBar.Handle);
            UD buffer = this.skin.IB(this.scrollBar.ClientRectangle.Size);
            RD area = RD.K;
            switch (part)
            {
                case MN.B:
                    {
                        area = this.layout.ZD;
                        this.skin.GC(buffer, area, EG.A, state);
                        break;
                    }
                case MN.C:
                    {
                        area = this.layout.AE;
                        this.skin.GC(buffer, area, EG.B, state);
                        break;
                    }
                case MN.D:
                    {
                        area = this.layout.CE;
                        this.skin.GC(buffer, this.layout.DE, EG.E, IH.A);
                        this.skin.GC(buffer, this.layout.EE, EG.F, IH.A);
                        this.skin.GC(buffer, this.layout.BE, EG.C, state);
                        break;
                    }
                case MN.E:
                case MN.F:
                    {
                        area = this.layout.CE;
                        this.skin.GC(buffer, this.layout.DE, EG.E, state);
                        this.skin.GC(buffer, this.layout.EE, EG.F, state);
                        this.skin.GC(buffer, this.layout.BE, EG.C, IH.A);
                        break;
                    }
            }
            buffer.UB(hdc, area);
            MB.F(this.scrollBar.Handle, hdc);
        }

        private void SendScroll(MN part, bool endScroll)
        {
            // Each notification goes to the parent as message 276, with the bar's handle as the
            // last argument. When endScroll is set, code 8 is sent whatever the part.
            if (endScroll)
            {
                MB.B(this.scrollBar.Parent.Handle, 276, new IntPtr(8), this.scrollBar.Handle);
                return;
            }
            switch (part)
            {
                case MN.B:
                    {
                        MB.B(this.scrollBar.Parent.Handle, 276, new IntPtr(0), this.scrollBar.Handle);
                        return;
                    }
                case MN.C:
                    {
                        MB.B(this.scrollBar.Parent.Handle, 276, new IntPtr(1), this.scrollBar.Handle);
                        return;
                    }
                case MN.E:
                    {
                        MB.B(this.scrollBar.Parent.Handle, 276, new IntPtr(2), this.scrollBar.Handle);
                        return;
                    }
                case MN.F:
                    {
                        MB.B(this.scrollBar.Parent.Handle, 276, new IntPtr(3), this.scrollBar.Handle);
                        return;
                    }
                // The thumb code fills the low 16 bits and YD the high 16: code 5 while
                // dragOffset.I is false, otherwise 4. For example, YD = 12 gives 5 + 12 * 65536 =
                // 786437. Positions from 0 to 32767 stay within int range.
                case MN.D:
                    {
                        if (!this.dragOffset.I)
                        {
                            MB.B(this.scrollBar.Parent.Handle, 276, new IntPtr(5 + this.layout.YD * 65536), this.scrollBar.Handle);
                            return;
                        }
                        else
                        {
                            MB.B(this.scrollBar.Parent.Handle, 276, new IntPtr(4 + this.layout.YD * 65536), this.scrollBar.Handle);
                            return;
                        }
                    }
                // Parts such as MN.A send nothing.
                default:
                    {
                        return;
                    }
            }
        }
    }
}
