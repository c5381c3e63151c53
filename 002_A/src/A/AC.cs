/*
 * Skins a native button window that has a check state by handling its window messages. KJ sends
 * each message to a handler. Focus, enable, text, check and state messages update cached fields.
 * Mouse moves and leaves set the hover flags, and WmPaint turns all of them into a UG paint state
 * and builds the picture in a memory surface taken from the loader. OJ seeds the fields from the
 * live window. CJ must supply the loader before the first paint, because WmPaint dereferences it
 * with no null check.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A
{
    internal sealed class AC : XB
    {
        /// <summary>
        /// Assigned only through the CJ setter and cleared again in LJ.
        /// </summary>
        private LC loader = null;

        /// <summary>
        /// Written only in WmPaint, and only when there is text, so it holds the last rectangle the
        /// text was drawn into.
        /// </summary>
        private RD textBounds;
        /// <summary>
        /// Flags read by WmPaint: EN.C selects the pressed look and EN.B the hot look. Mouse moves,
        /// BM_SETSTATE and mouse leave change them.
        /// </summary>
        private EN state;

        private string text;

        /// <summary>
        /// Holds the value from BM_SETCHECK or BM_GETCHECK (0 BST_UNCHECKED, 1 BST_CHECKED, 2
        /// BST_INDETERMINATE). WmPaint adds 4 or 8 to the paint state for 1 and 2.
        /// </summary>
        private int checkState;

        /// <summary>
        /// Window style bits, read once in OJ. WmPaint tests 32, 512, 1024 and 2048 to pick the
        /// text side and alignment.
        /// </summary>
        private int style;

        /// <summary>
        /// Both start true and change only in WmUpdateUiState, so accelerators and the focus cue
        /// stay hidden until a WM_UPDATEUISTATE clears them.
        /// </summary>
        private bool hideAccelerators;
        private bool hideFocus;

        private bool focused;
        private bool tracking;

        public AC(IntPtr handle)
            : base(handle)
        {
            this.hideAccelerators = true;

            this.hideFocus = true;
        }

        /// <summary>
        /// The cases are Win32 message IDs: 7 WM_SETFOCUS, 8 WM_KILLFOCUS, 10 WM_ENABLE, 12
        /// WM_SETTEXT, 15 WM_PAINT, 20 WM_ERASEBKGND, 241 BM_SETCHECK, 243 BM_SETSTATE, 296
        /// WM_UPDATEUISTATE and 512 WM_MOUSEMOVE. Any other message reaches base.KJ unchanged.
        /// </summary>
        protected override void KJ(ref VB msg)
        {
            switch (msg.gz)
            {
                case 7:
                    this.WmSetFocus(ref msg);
                    break;
                case 8:
                    this.WmKillFocus(ref msg);
                    break;
                case 10:
                    this.WmEnable(ref msg);
                    break;
                case 12:
                    this.WmSetText(ref msg);
                    break;
                case 15:
                    this.WmPaint(ref msg);
                    break;
                case 20:
                    this.WmEraseBackground(ref msg);
                    break;
                case 241:
                    this.BmSetCheck(ref msg);
                    break;
                case 243:
                    this.BmSetState(ref msg);
                    break;
                case 296:
                    this.WmUpdateUiState(ref msg);
                    break;
                case 512:
                    this.WmMouseMove(ref msg);
                    break;
                case 675:
                    this.WmMouseLeave(ref msg);
                    break;
                default:
                    base.KJ(ref msg);
                    break;
            }
        }

        /// <summary>
        /// Draws only when clip.J holds. MB.qx runs in both branches, paired with the MB.A call
        /// that filled paintStruct, and the result is 0 either way.
        /// </summary>
        private void WmPaint(ref VB msg)
        {
            MB.u paintStruct;
            IntPtr bitmap = MB.A(msg.A, out paintStruct);

            RD clip = TJ.M(paintStruct.ek);

            if (clip.J)
            {
                RD bounds = TJ.Y(msg.A);

                UD memoryDc = this.loader.IB(bounds.SB);

                memoryDc.Y(clip);

                UG paintState;

                // The first test decides the state: when MB.re is false, UG.D wins over any flag;
                // otherwise EN.C beats EN.B.
                if (!MB.re(msg.A))
                {
                    paintState = UG.D;
                }
                else if ((this.state & EN.C) != 0)
                {
                    paintState = UG.C;
                }
                else if ((this.state & EN.B) != 0)
                {
                    paintState = UG.B;
                }
                else
                {
                    paintState = UG.A;
                }

                // Example: hot (UG.B) with checkState 2 gives UG.B + 8. Any checkState other than
                // 1 or 2 adds nothing.
                if (this.checkState == 1)
                {
                    paintState += 4;
                }
                else if (this.checkState == 2)
                {
                    paintState += 8;
                }

                this.TL(memoryDc, bounds, clip);

                RD textRect = bounds;

                // Base format 272 is DT_WORDBREAK | DT_NOCLIP. 1048576 is DT_HIDEPREFIX.
                uint format = 272u;

                if (this.hideAccelerators)
                {
                    format |= 1048576u;
                }

                ContentAlignment align;

                // Bit 32 is BS_LEFTTEXT. When it is clear, textRect.HB grows by FC.Width + 4, so a
                // 13-pixel FC gives 17. When it is set, textRect.LB shrinks by the same amount,
                // leaving that space outside the text.
                if ((this.style & 32) == 0)
                {
                    textRect.HB += this.loader.FC.Width + 4;

                    // 1024 (BS_TOP) keeps DT_TOP (0), 2048 (BS_BOTTOM) adds DT_BOTTOM (8), and
                    // neither adds DT_VCENTER (4). The same choice sets the ContentAlignment
                    // passed to loader.BC.
                    if ((this.style & 1024) != 0)
                    {
                        format |= 0;
                        align = ContentAlignment.TopLeft;
                    }
                    else if ((this.style & 2048) != 0)
                    {
                        format |= 8u;
                        align = ContentAlignment.BottomLeft;
                    }
                    else
                    {
                        format |= 4u;
                        align = ContentAlignment.MiddleLeft;
                    }
                }
                else
                {
                    textRect.LB -= this.loader.FC.Width + 4;

                    if ((this.style & 1024) != 0)
                    {
                        format |= 0;
                        align = ContentAlignment.TopRight;
                    }
                    else if ((this.style & 2048) != 0)
                    {
                        format |= 8u;
                        align = ContentAlignment.BottomRight;
                    }
                    else
                    {
                        format |= 4u;
                        align = ContentAlignment.MiddleRight;
                    }

                    // 512 (BS_RIGHT) adds DT_RIGHT (2), and only in the left-text branch.
                    if ((this.style & 512) != 0)
                    {
                        format |= 2u;
                    }
                }
                this.loader.BC(memoryDc, bounds, align, paintState);

                if (this.text != null)
                {
                    this.textBounds = textRect;

                    this.loader.DC(memoryDc, this.text, textRect, null, format, OC.N, paintState);
                }
                // The focus cue needs both focus and a WM_UPDATEUISTATE that cleared hideFocus.
                // this.text may still be null at this point.
                if (this.focused && !this.hideFocus)
                {
                    textRect.P(1);

                    this.loader.EC(memoryDc, this.text, textRect, null, format);
                }
                memoryDc.UB(bitmap, clip);
            }
            MB.qx(msg.A, ref paintStruct);

            msg.D = IntPtr.Zero;
        }

        private void WmEraseBackground(ref VB msg)
        {
            // A nonzero result tells Windows the background is already erased, so WmPaint does all
            // of the drawing.
            msg.D = new IntPtr(1);
        }

        /// <summary>
        /// The lParam of WM_SETTEXT points to the new string. It is cached here, base.KJ is not
        /// called for this message, and the result of 1 reports success.
        /// </summary>
        private void WmSetText(ref VB msg)
        {
            this.text = Marshal.PtrToStringAuto(msg.B);

            this.BL();

            msg.D = new IntPtr(1);
        }

        /// <summary>
        /// The two values taken from wParam are the action (1 UIS_SET, 2 UIS_CLEAR) and the flags
        /// (1 UISF_HIDEFOCUS, 2 UISF_HIDEACCEL). For example, action 2 with flags 3 clears both
        /// hide fields. Other actions change nothing, and base.KJ runs in every case.
        /// </summary>
        private void WmUpdateUiState(ref VB msg)
        {
            int action = TJ.K(msg.C);
            int flags = TJ.L(msg.C);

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

        /// <summary>
        /// base.KJ runs first. A wParam of 1 sets EN.C, and any other value clears it.
        /// </summary>
        private void BmSetState(ref VB msg)
        {
            base.KJ(ref msg);

            if (((IntPtr)msg.C).ToInt32() == 1)
            {
                this.state |= EN.C;
            }
            else
            {
                this.state &= ~EN.C;
            }
            this.BL();
        }

        private void BmSetCheck(ref VB msg)
        {
            base.KJ(ref msg);

            this.checkState = ((IntPtr)msg.C).ToInt32();

            this.BL();
        }

        private void WmEnable(ref VB msg)
        {
            base.KJ(ref msg);

            this.BL();
        }

        private void WmSetFocus(ref VB msg)
        {
            base.KJ(ref msg);

            this.focused = true;
        }

        private void WmKillFocus(ref VB msg)
        {
            base.KJ(ref msg);

            this.focused = false;
        }

        private void WmMouseMove(ref VB msg)
        {
            base.KJ(ref msg);

            // Acts only while state is zero. Bit 1 of wParam (MK_LBUTTON) adds EN.C, so entering
            // with the left button held paints with UG.C.
            if (this.state == 0)
            {
                this.state = EN.B;

                if ((((IntPtr)msg.C).ToInt32() & 1) != 0)
                {
                    this.state |= EN.C;
                }
                this.AL();
            }

            if (!this.tracking)
            {
                MB.s trackEvent = new MB.s();

                // This is the TRACKMOUSEEVENT structure size, with TME_LEAVE (2), so that
                // WM_MOUSELEAVE (675) arrives. Tracking is requested once per hover and reset on
                // leave.
                trackEvent.A = (uint)Marshal.SizeOf(typeof(MB.s));
                trackEvent.ei = msg.A;
                trackEvent.B = 2u;
                trackEvent.C = 0;

                MB.A(ref trackEvent);

                this.tracking = true;
            }
        }

        /// <summary>
        /// base.KJ is not called here. Clearing tracking lets the next mouse move request leave
        /// tracking again.
        /// </summary>
        private void WmMouseLeave(ref VB msg)
        {
            this.state = EN.A;

            this.tracking = false;

            this.AL();
        }

        /// <summary>
        /// The setter casts to LC, so a value of another type throws InvalidCastException before
        /// base.CJ is set. null passes the cast.
        /// </summary>
        public override object CJ
        {
            get
            {
                return this.loader;
            }
            set
            {
                this.loader = (LC)value;
                base.CJ = value;
            }
        }

        /// <summary>
        /// References are dropped only when disposing is true and EJ is false. base.LJ runs in
        /// every case.
        /// </summary>
        protected override void LJ(bool disposing)
        {
            if (disposing)
            {
                if (!this.EJ)
                {
                    this.text = null;

                    this.loader = null;
                }
            }
            base.LJ(disposing);
        }

        /// <summary>
        /// After base.OJ, reads the text, the style through index -16 (GWL_STYLE) and the check
        /// state through message 240 (BM_GETCHECK). focused is true when MB.F() returns this.IJ.
        /// </summary>
        protected override void OJ(IntPtr handle)
        {
            base.OJ(handle);

            this.text = TJ.Q(handle);
            this.style = TJ.D(handle, -16);

            this.focused = MB.F() == this.IJ;

            this.checkState = MB.A(handle, 240u, 0, 0);
        }
    }
}
