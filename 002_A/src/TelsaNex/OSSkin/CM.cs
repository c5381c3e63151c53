/*
 * Skins a native combo box reached through its window handle, in three styles taken from the low
 * four bits of its window style. Style 1 is drawn by DrawSimple, 2 by DrawDropDown and any other
 * value by DrawDropDownList. OJ reads the style, sizes the DF layout and sends message 14600 to
 * the handle. KJ routes that message to OnInitialize, which finds the child Edit window, records
 * its bounds and picks up the font. Mouse handlers keep the hover part and button flags that
 * choose the YG state, DrawButton redraws only the button area, and painting draws through a
 * buffer from the PI skin.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using A;
using GC = A.GC;

namespace TelsaNex.OSSkin
{
    internal sealed class CM : XB
    {
        private PI skin;

        private DF layout;

        private EN mouseState;

        private KN hotPart;

        /// <summary>
        /// Edit child's rectangle in this window's coordinates, set in OnInitialize and OnSize.
        /// OnPaint tests its IB edge to choose the painting path, and DrawSimple uses its size.
        /// </summary>
        private RD editBounds;

        /// <summary>
        /// Child window of class Edit, looked up in OnInitialize. While it is zero, the edit
        /// measurements are skipped.
        /// </summary>
        private IntPtr editHandle;

        /// <summary>
        /// Either the shared AG.L or an AG that wraps the control's own font handle. Only the
        /// latter is disposed here.
        /// </summary>
        private AG font;

        /// <summary>
        /// Window style read in OJ. comboStyle keeps its low four bits, and OnInitialize turns 3
        /// into 2 when an Edit child exists.
        /// </summary>
        private int style;

        private int comboStyle;

        private bool focused;

        private bool trackingMouseLeave;

        public CM(IntPtr handle)
            : base(handle)
        {
            this.layout = new DF();
        }

        /// <summary>
        /// Unlisted numbers go to the base. Message 14600 comes from OJ's own MB.A call.
        /// </summary>
        protected override void KJ(ref XB.VB m)
        {
            switch (m.gz)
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
                case 15:
                    {
                        this.OnPaint(ref m);
                        return;
                    }
                case 675:
                    {
                        this.OnMouseLeave(ref m);
                        return;
                    }
                case 14600:
                    {
                        this.OnInitialize(ref m);
                        return;
                    }
                case 37137:
                    {
                        this.OnNotify(ref m);
                        return;
                    }
                default:
                    {
                        base.KJ(ref m);
                        return;
                    }
            }
        }

        private void OnPaint(ref XB.VB m)
        {
            RD bounds = TJ.Y(m.A);
            // When the control has an edit box (any style but 1, and editBounds.IB at least 5),
            // the base paints first and the skin is drawn over it through a window DC. MB.J
            // receives LD's edges before the copy, and MB.ro with IntPtr.Zero runs before the DC
            // is released.
            if (this.comboStyle != 1 && this.editBounds.IB >= 5)
            {
                base.KJ(ref m);
                IntPtr hdc = MB.D(this.IJ);
                MB.J(hdc, this.layout.LD.IB, this.layout.LD.KB, this.layout.LD.LB, this.layout.LD.MB);
                UD buffer = this.skin.IB(bounds.SB);
                this.DrawParts(buffer, bounds, bounds);
                buffer.UB(hdc, bounds);
                MB.ro(hdc, IntPtr.Zero);
                MB.F(this.IJ, hdc);
            }
            else
            {
                // Otherwise only this code paints, between MB.A and MB.qx, and only the clip
                // rectangle is redrawn. Nothing is drawn when the clip rectangle is empty.
                MB.u paintStruct;
                IntPtr paintHdc = MB.A(m.A, out paintStruct);
                RD clip = TJ.M(paintStruct.ek);
                if (clip.J)
                {
                    UD paintBuffer = this.skin.IB(bounds.SB);
                    paintBuffer.Y(clip);
                    this.DrawParts(paintBuffer, bounds, clip);
                    paintBuffer.UB(paintHdc, clip);
                    // A focused style 3 gets a focus rectangle moved 1 inward from LD: IB and KB
                    // gain 1 while LB and MB lose 1, so 10, 2, 100, 20 become 11, 3, 99, 19.
                    if (this.comboStyle == 3 && this.focused)
                    {
                        RD textBounds = this.layout.LD;
                        MB.g focusRect = new MB.g(textBounds.IB + 1, this.layout.LD.KB + 1, this.layout.LD.LB - 1, this.layout.LD.MB - 1);
                        MB.A(paintHdc, ref focusRect);
                    }
                }
                MB.qx(m.A, ref paintStruct);
            }
            m.D = IntPtr.Zero;
        }

        private void OnEraseBackground(ref XB.VB m)
        {
            IntPtr hdc = m.C;
            MB.g rect = TJ.N(TJ.Y(m.A));
            if (MB.re(m.A))
            {
                MB.A(hdc, ref rect, this.skin.XB.H);
            }
            else
            {
                MB.A(hdc, ref rect, this.skin.YD.H);
            }
            m.D = new IntPtr(1);
        }

        private void OnSize(ref XB.VB m)
        {
            // The layout takes the new size from m.B. The edit rectangle is re-read and converted
            // relative to IJ with MB.A before the base sees the message.
            this.layout.DD(new RD(TJ.H(m.B)));
            if (this.editHandle != IntPtr.Zero)
            {
                MB.g rect = new MB.g();
                MB.B(this.editHandle, ref rect);
                MB.A(this.editHandle, this.IJ, ref rect, 2);
                this.editBounds = new RD(rect.dj, rect.dk, rect.dl, rect.dm);
            }
            base.KJ(ref m);
        }

        private void OnNotify(ref XB.VB m)
        {
            // For codes 7 and 8 in m.C, AL runs only when the style has a bit of 48 set. Other
            // codes are ignored, and the base is never called here.
            int code = m.C.ToInt32();
            if (code == 7 || code == 8)
            {
                if ((this.style & 48) != 0)
                {
                    this.AL();
                }
            }
        }

        private void OnSetFocus(ref XB.VB m)
        {
            // The base handles focus first, and BL then runs with focused already updated.
            base.KJ(ref m);
            this.focused = true;
            this.BL();
        }

        private void OnKillFocus(ref XB.VB m)
        {
            base.KJ(ref m);
            this.focused = false;
            this.BL();
        }

        private void OnMouseMove(ref XB.VB m)
        {
            base.KJ(ref m);
            // The base always sees the move first. Style 1 has no button, so hover is not tracked
            // for it.
            if (this.comboStyle != 1)
            {
                SD point = TJ.H(m.B);
                KN part = this.layout.ED(point);
                if (this.mouseState == EN.A)
                {
                    this.mouseState = EN.B;
                }
                if (!this.trackingMouseLeave)
                {
                    // Leave tracking is requested once per hover, with the structure's size from
                    // Marshal.SizeOf and flag 2. OnMouseLeave clears the flag again.
                    MB.s trackEvent = new MB.s()
                    {
                        A = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(MB.s)),
                        ei = m.A,
                        B = 2,
                        C = 0
                    };
                    MB.A(ref trackEvent);
                    this.trackingMouseLeave = true;
                }
                // On a hover change, the old part is redrawn normal (skipped for KN.A) and the new
                // part hot, then hotPart is updated.
                if (part != this.hotPart)
                {
                    if (this.hotPart != global::A.KN.A)
                    {
                        this.DrawButton(this.hotPart, YG.A);
                    }
                    this.DrawButton(part, YG.B);
                    this.hotPart = part;
                }
            }
        }

        private void OnLeftButtonDown(ref XB.VB m)
        {
            // The pressed drawing, for KN.C only, happens before the base handles the press.
            this.mouseState = this.mouseState | EN.C;
            if (this.hotPart == global::A.KN.C)
            {
                this.DrawButton(this.hotPart, YG.C);
            }
            base.KJ(ref m);
        }

        private void OnLeftButtonUp(ref XB.VB m)
        {
            // Mirrors the press: the flag is cleared and KN.C is redrawn hot before the base
            // handles the release.
            this.mouseState = this.mouseState & ~EN.C;
            if (this.hotPart == global::A.KN.C)
            {
                this.DrawButton(this.hotPart, YG.B);
            }
            base.KJ(ref m);
        }

        private void OnMouseLeave(ref XB.VB m)
        {
            // The button is redrawn normal through KN.B, which DrawButton always draws in YG.A.
            // The base is not called.
            this.mouseState = EN.A;
            this.trackingMouseLeave = false;
            this.DrawButton(global::A.KN.B, YG.A);
            this.hotPart = global::A.KN.A;
        }

        private void OnInitialize(ref XB.VB m)
        {
            // Runs when OJ's message 14600 arrives. The Edit child is looked up by class name only
            // while editHandle is zero, so later calls reuse it.
            RD bounds = TJ.Y(m.A);
            this.layout.DD(bounds);
            if (this.editHandle == IntPtr.Zero)
            {
                this.editHandle = MB.D(m.A, IntPtr.Zero, "Edit", IntPtr.Zero);
            }
            if (this.editHandle != IntPtr.Zero)
            {
                MB.g rect = new MB.g();
                MB.B(this.editHandle, ref rect);
                MB.A(this.editHandle, this.IJ, ref rect, 2);
                this.editBounds = new RD(rect.dj, rect.dk, rect.dl, rect.dm);
                // From here on, style 3 with an Edit child is drawn as style 2.
                if (this.comboStyle == 3)
                {
                    this.comboStyle = 2;
                }
            }
            // The handle returned for message 49 becomes the font, and a zero result falls back to
            // the shared AG.L.
            IntPtr fontHandle = MB.B(this.IJ, 49, IntPtr.Zero, IntPtr.Zero);
            if (fontHandle == IntPtr.Zero)
            {
                this.font = AG.L;
            }
            else
            {
                this.font = new AG(fontHandle);
            }
            this.AL();
        }

        public override object CJ
        {
            get
            {
                return this.skin;
            }
            set
            {
                // The value is cast to PI, so any other type throws InvalidCastException.
                this.skin = (PI)value;
                base.CJ = value;
            }
        }

        protected override void LJ(bool disposing)
        {
            // Resources are released only on a disposing call while EJ is false. The shared AG.L
            // is not owned here and is never disposed.
            if (disposing && !this.EJ)
            {
                if (this.font != null && !object.ReferenceEquals(this.font, AG.L))
                {
                    this.font.Dispose();
                }
                this.font = null;
                this.layout = null;
                this.skin = null;
            }
            base.LJ(disposing);
        }

        protected override void OJ(IntPtr handle)
        {
            base.OJ(handle);
            // ME takes the system vertical scroll bar width and LE the skin's EE before the layout
            // is sized from the window rectangle.
            this.QL(false);
            this.layout.ME = SystemInformation.VerticalScrollBarWidth;
            this.layout.LE = this.skin.EE;
            this.layout.DD(TJ.Y(handle));
            // The style is read with index -16. Masking with 15 keeps the low four bits, so a
            // style ending in hex 13 gives 3.
            this.style = TJ.D(handle, -16);
            this.comboStyle = this.style & 15;
            MB.A(handle, 14600, IntPtr.Zero, 0);
        }

        private void DrawParts(UD buffer, RD bounds, RD clip)
        {
            if (this.comboStyle == 1)
            {
                this.DrawSimple(buffer);
                return;
            }
            if (this.comboStyle == 2)
            {
                this.DrawDropDown(buffer);
                return;
            }
            this.DrawDropDownList(buffer);
        }

        private void DrawDropDown(UD buffer)
        {
            YG state;
            // States are chosen in priority order: disabled gives YG.D, then pressed gives YG.C,
            // then YG.A when EN.B is not set, and otherwise YG.B.
            if (!MB.re(this.IJ))
            {
                state = YG.D;
            }
            else if ((this.mouseState & EN.C) != EN.A)
            {
                state = YG.C;
            }
            else if ((this.mouseState & EN.B) == EN.A)
            {
                state = YG.A;
            }
            else
            {
                state = YG.B;
            }
            // The frame GD and the button NE share one state.
            this.skin.IE(buffer, this.layout.GD, state);
            this.skin.XD(buffer, this.layout.NE, state);
        }

        private void DrawDropDownList(UD buffer)
        {
            YG state;
            if (!MB.re(this.IJ))
            {
                state = YG.D;
            }
            else if ((this.mouseState & EN.C) != EN.A)
            {
                state = YG.C;
            }
            else if ((this.mouseState & EN.B) == EN.A)
            {
                state = YG.A;
            }
            else
            {
                state = YG.B;
            }
            // The text area is LD after Q(1). It is filled with YD when disabled, XB when
            // unfocused and the Highlight colour when focused. The text colour follows the same
            // order with CL.R, CL.O or the default CL.I.
            RD textBounds = this.layout.LD;
            textBounds.Q(1);
            this.skin.IE(buffer, this.layout.GD, state);
            this.skin.XD(buffer, this.layout.NE, state);
            if (state == YG.D)
            {
                buffer.KB(textBounds, this.skin.YD);
            }
            else if (!this.focused)
            {
                buffer.KB(textBounds, this.skin.XB);
            }
            else
            {
                buffer.KB(textBounds, ((GC)this.skin).KB(KnownColor.Highlight));
            }
            OC textColor = ((GC)this.skin).JB(CL.I);
            if (state == YG.D)
            {
                textColor = ((GC)this.skin).JB(CL.R);
            }
            else if (this.focused)
            {
                textColor = ((GC)this.skin).JB(CL.O);
            }
            // The window text is drawn in a rectangle passed through Q(1) once more, using the
            // control's font, flag 4 and the shared state.
            RD textRect = textBounds;
            textRect.Q(1);
            this.skin.DC(buffer, TJ.Q(this.IJ), textRect, this.font, textColor, 4, state);
        }

        private void DrawSimple(UD buffer)
        {
            YG state;
            // Only the disabled and normal states apply, because style 1 has no hover tracking.
            if (!MB.re(this.IJ))
            {
                state = YG.D;
            }
            else
            {
                state = YG.A;
            }
            // The whole GD area is filled with the skin's CL.P colour before the edit frame is
            // drawn.
            buffer.KB(this.layout.GD, ((GC)this.skin).KB(CL.P));
            RD editFrame = new RD(this.editBounds.SB);
            // The simple style frames the edit box rather than the whole control: the frame
            // starts at the control's corner and is 6 larger than the edit box.
            editFrame.S(6, 6);
            this.skin.IE(buffer, editFrame, state);
        }

        private void DrawButton(KN part, YG state)
        {
            // Only styles with a button are redrawn. MB.J receives LD moved 1 inward on each side,
            // and MB.ro with IntPtr.Zero runs before the DC is released.
            if (this.comboStyle != 1)
            {
                IntPtr hdc = MB.D(this.IJ);
                MB.J(hdc, this.layout.LD.IB + 1, this.layout.LD.KB + 1, this.layout.LD.LB - 1, this.layout.LD.MB - 1);
                UD buffer = this.skin.IB(this.layout.GD.SB);
                // KN.B always draws normal whatever state is passed. Any other part uses the given
                // state for both GD and NE, and only GD is copied.
                if (part != global::A.KN.B)
                {
                    this.skin.IE(buffer, this.layout.GD, state);
                    this.skin.XD(buffer, this.layout.NE, state);
                }
                else
                {
                    this.skin.IE(buffer, this.layout.GD, YG.A);
                    this.skin.XD(buffer, this.layout.NE, YG.A);
                }
                buffer.UB(hdc, this.layout.GD);
                MB.ro(hdc, IntPtr.Zero);
                MB.F(this.IJ, hdc);
            }
        }
    }
}
