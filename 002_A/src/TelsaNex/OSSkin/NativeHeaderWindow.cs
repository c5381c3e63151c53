/*
 * Takes over an existing header control window, given by handle, and paints its background, each
 * item and the leftover area after the last item through the ZI renderer while handling
 * custom-draw notifications. It also tracks which item the mouse is over so that item can be drawn
 * hot. The prepaint stage stores paintBounds, and the item and postpaint stages reuse it to size
 * their surfaces. lastHotItem is written by the mouse handlers and read when items are drawn, and
 * the font and image list handles are fetched from the control lazily and then cached. The
 * renderer must be assigned through CJ before any custom-draw message arrives, because every
 * drawing stage dereferences it.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using A;

namespace TelsaNex.OSSkin {
    internal sealed class NativeHeaderWindow : XB {
        private const int TextMaxLength = 512;
        private const int SplitSize = 32;
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_MOUSELEAVE = 0x02A3;
        /// <summary>
        /// Messages with this id are treated as carrying a notification structure at m.B;
        /// CustomDraw acts only when its code equals NM_CUSTOMDRAW.
        /// </summary>
        private const int WM_REFLECTED_NOTIFY = 0x9400;
        private const int NM_CUSTOMDRAW = -12;
        private const int CDDS_PREPAINT = 0x1;
        private const int CDDS_POSTPAINT = 0x2;
        private const int CDDS_ITEMPREPAINT = 0x10001;
        private const int CDRF_DODEFAULT = 0x0;
        private const int CustomDrawHandled = 0x74;
        private const int CDIS_SELECTED = 0x1;
        private const int CDIS_DISABLED = 0x4;
        private const int CDIS_HOT = 0x40;
        private const uint WM_GETFONT = 0x31;
        private const uint HDM_GETITEMCOUNT = 0x1200;
        private const uint HDM_GETITEMRECT = 0x1207;
        private const uint HDM_GETIMAGELIST = 0x1209;
        private const uint HDM_GETITEMW = 0x120B;
        private const int HDF_LEFT = 0;
        private const int HDF_RIGHT = 1;
        private const int HDF_CENTER = 2;
        private const int HDF_IMAGE = 0x800;
        private const int HDS_HOTTRACK = 0x4;
        private const uint DT_SINGLELINE_VCENTER = 0x24;
        private const uint DT_CENTER = 0x1;
        private const uint DT_RIGHT = 0x2;
        private const uint DT_END_ELLIPSIS = 0x8000;
        private const uint TME_LEAVE = 0x2;
        private ZI renderer;
        private IntPtr imageList;
        private AG font;
        private Size imageSize;
        private Rectangle paintBounds;
        /// <summary>
        /// Index of the item currently drawn hot, or -1 when the mouse is over none.
        /// </summary>
        private int lastHotItem;
        /// <summary>
        /// Set once leave tracking has been requested; MouseLeave clears it so the next move
        /// requests it again.
        /// </summary>
        private bool isTrackingMouse;
        public NativeHeaderWindow(IntPtr window): base(window) {
            this.lastHotItem = -1;
        }

        /// <summary>
        /// The three routed ids return without reaching the base call below: MouseMove and
        /// CustomDraw call base.KJ themselves where they need it, while MouseLeave never does.
        /// </summary>
        protected override void KJ(ref XB.VB m) {
            switch(m.gz) {
            case WM_MOUSEMOVE: MouseMove(ref m); return;
            case WM_MOUSELEAVE: MouseLeave(ref m); return;
            case WM_REFLECTED_NOTIFY: CustomDraw(ref m); return;
            }
            base.KJ(ref m);
        }

        private void CustomDraw(ref XB.VB m) {
            MB.DB nmhdr = (MB.DB)Marshal.PtrToStructure(m.B, typeof(MB.DB));
            // Any other notification code gets default handling untouched.
            if(nmhdr.fy != NM_CUSTOMDRAW) {
                base.KJ(ref m);
                return;
            }
            MB.EB nm = (MB.EB)Marshal.PtrToStructure(m.B, typeof(MB.EB));
            // Prepaint: records the bounds TJ.W gives for this window as paintBounds, fills them
            // through renderer.AC and answers CustomDrawHandled.
            if(nm.fz == CDDS_PREPAINT) {
                this.paintBounds = RD.H(TJ.W(m.A));
                UD graphics = renderer.IB(this.paintBounds.Size);
                // Every stage brackets its drawing on the surface between V(nm.ga) and W(nm.ga),
                // in that order.
                graphics.V(nm.ga);
                renderer.AC(graphics, RD.H(this.paintBounds));
                graphics.W(nm.ga);
                m.D = new IntPtr(CustomDrawHandled);
                return;
            }
            if(nm.fz == CDDS_ITEMPREPAINT) {
                // Items are drawn only when nm.gb.A holds, but the stage answers CustomDrawHandled
                // either way.
                if(nm.gb.A) {
                    UD graphics = renderer.IB(this.paintBounds.Size);
                    graphics.V(nm.ga);
                    // The item index arrives pointer-sized in nm.B and is narrowed to int.
                    int index = (int)((IntPtr)nm.B).ToInt64();
                    RD itemRect = TJ.M(nm.gb);
                    MB.Y item = GetItem(index);
                    PH state;
                    int itemState = nm.gc;
                    // Precedence is disabled, then selected, then the native hot flag, then the
                    // index remembered by MouseMove. For example, itemState 0x41 (selected and
                    // hot) yields PH.C because the selected test comes first. Disabled and plain
                    // items both map to PH.A.
                    if((itemState & CDIS_DISABLED) != 0) {
                        state = PH.A;
                    } else if((itemState & CDIS_SELECTED) != 0) {
                        state = PH.C;
                    } else if((itemState & CDIS_HOT) != 0) {
                        state = PH.B;
                    } else if(index == this.lastHotItem) {
                        state = PH.B;
                    } else {
                        state = PH.A;
                    }
                    DrawItem(graphics, ref item, RD.H(itemRect), state);
                    graphics.W(nm.ga);
                }
                m.D = new IntPtr(CustomDrawHandled);
                return;
            }
            // Postpaint fills only the area GetAreaAfterLastItem returns, skips it when empty, and
            // then asks for default processing.
            if(nm.fz == CDDS_POSTPAINT) {
                RD emptyArea = GetAreaAfterLastItem(RD.H(this.paintBounds));
                if(!emptyArea.I) {
                    UD graphics = renderer.IB(this.paintBounds.Size);
                    graphics.V(nm.ga);
                    renderer.AC(graphics, emptyArea);
                    graphics.W(nm.ga);
                }
                m.D = new IntPtr(CDRF_DODEFAULT);
                return;
            }
            // Any other draw stage falls through to default processing.
            m.D = new IntPtr(CDRF_DODEFAULT);
        }

        /// <summary>
        /// Base handling runs first. Hot tracking then updates only while neither of the low two
        /// key-state bits (left and right button in WM_MOUSEMOVE) is set, so the highlight does not
        /// move during a drag.
        /// </summary>
        private void MouseMove(ref XB.VB m) {
            base.KJ(ref m);
            int keyState = ((IntPtr)m.C).ToInt32();
            if((keyState & 3) == 0) {
                SD pt = TJ.H(m.B);
                int newHit = GetHotItemFromMousePoint(pt);
                // When the hot item changes, the rectangles of the previous and the new item both
                // go to MB.rd. lastHotItem is overwritten only afterwards, so the previous index
                // is still available for the first call.
                if(newHit != this.lastHotItem) {
                    MB.g rect;
                    rect = new MB.g();
                    if(this.lastHotItem != -1) {
                        GetItemRect(this.lastHotItem, ref rect);
                        MB.rd(m.A, ref rect, true);
                    }
                    if(newHit != -1) {
                        GetItemRect(newHit, ref rect);
                        MB.rd(m.A, ref rect, true);
                    }
                    this.lastHotItem = newHit;
                }
            }
            // Leave tracking is requested once per entry: the structure gets its own size, this
            // window and TME_LEAVE, and the flag stays set until MouseLeave clears it.
            if(!this.isTrackingMouse) {
                MB.s ev;
                ev = new MB.s();
                ev.A = (uint)Marshal.SizeOf(typeof(MB.s));
                ev.ei = m.A;
                ev.B = TME_LEAVE;
                ev.C = 0u;
                MB.A(ref ev);
                this.isTrackingMouse = true;
            }
        }

        /// <summary>
        /// Clears the tracking flag so the next move re-arms leave tracking, passes the last hot
        /// item's rectangle to MB.rd, then resets the index to -1.
        /// </summary>
        private void MouseLeave(ref XB.VB m) {
            this.isTrackingMouse = false;
            if(this.lastHotItem != -1) {
                MB.g rect;
                rect = new MB.g();
                GetItemRect(this.lastHotItem, ref rect);
                MB.rd(m.A, ref rect, true);
            }
            this.lastHotItem = -1;
        }

        /// <summary>
        /// The setter casts to ZI, which throws InvalidCastException for any other non-null type,
        /// before handing the value to base.CJ.
        /// </summary>
        public override object CJ {
            get {
                return this.renderer;
            }
            set {
                this.renderer = (ZI)value;
                base.CJ = value;
            }
        }

        /// <summary>
        /// The cached font is disposed, and font and renderer are cleared, only on a disposing call
        /// while EJ is false; the base call runs in every case.
        /// </summary>
        protected override void LJ(bool disposing) {
            if(disposing && !this.EJ) {
                if(this.font != null) {
                    this.font.Dispose();
                }
                this.font = null;
                renderer = null;
            }
            base.LJ(disposing);
        }

        /// <summary>
        /// Adds field C of every item's rectangle to rc.IB, then returns rc if IB is still below
        /// LB, otherwise RD.K. For example, IB 0, LB 300 and items with C of 100 and 120 leave IB
        /// at 220, so rc is returned with IB 220.
        /// </summary>
        private RD GetAreaAfterLastItem(RD bounds) {
            RD rc = bounds;
            int itemCount = Count();
            for(int index = 0; index < itemCount; index++) {
                MB.g itemRect;
                itemRect = new MB.g();
                MB.A(this.IJ, HDM_GETITEMRECT, index, ref itemRect);
                rc.IB += itemRect.C;
            }
            if(rc.IB < rc.LB) {
                return rc;
            }
            return RD.K;
        }

        /// <summary>
        /// Linear search with half-open bounds (dj and dk inclusive, dl and dm exclusive) that
        /// returns the first item containing the point, or -1 if none does.
        /// </summary>
        private int GetHotItemFromMousePoint(SD pt) {
            int itemCount = Count();
            for(int index = 0; index < itemCount; index++) {
                MB.g itemRect;
                itemRect = new MB.g();
                MB.A(this.IJ, HDM_GETITEMRECT, index, ref itemRect);
                if(pt.N >= itemRect.dj && pt.N < itemRect.dl && pt.O >= itemRect.dk && pt.O < itemRect.dm) {
                    return index;
                }
            }
            return -1;
        }

        private void GetItemRect(int index, ref MB.g rect) {
            MB.A(this.IJ, HDM_GETITEMRECT, index, ref rect);
        }

        private void DrawItemBackground(UD g, ref MB.Y item, System.Drawing.Rectangle bound, PH state) {
            renderer.VE(g, RD.H(bound), JG.A, state);
        }

        /// <summary>
        /// The background covers the full bound; text and image are then placed in a copy of it
        /// passed through rc.Q(4, 2, 4, 2).
        /// </summary>
        private void DrawItem(UD g, ref MB.Y item, System.Drawing.Rectangle bound, PH state) {
            renderer.VE(g, RD.H(bound), JG.A, state);
            RD rc = RD.H(bound);
            rc.Q(4, 2, 4, 2);
            RD textRect = rc;
            // The low two bits of item.C pick the alignment: 0 is left, 1 is right and 2 is
            // center, while 3 matches no case and keeps the left-aligned format.
            int alignment = item.C & 3;
            uint format = DT_SINGLELINE_VCENTER;
            switch(alignment) {
            case HDF_LEFT:
                break;
            case HDF_CENTER:
                format |= DT_CENTER;
                break;
            case HDF_RIGHT:
                format |= DT_RIGHT;
                break;
            }
            // An image is drawn only when the item has HDF_IMAGE, a non-negative image index in
            // item.D, and the control supplies an image list with a non-empty size.
            if((item.C & HDF_IMAGE) != 0 && item.D >= 0) {
                IntPtr imglist = GetImageList();
                if(imglist != IntPtr.Zero && !this.imageSize.IsEmpty) {
                    // textRect.IB moves by the image width plus 6. The image x is the larger of
                    // rc.IB and the measured text's HB minus the image width minus 8. The y
                    // centers the image plus 1: for example, bound.Y 0, height 24 and image height
                    // 16 give 0 + 4 + 1 = 5.
                    textRect.IB += this.imageSize.Width + 6;
                    if(textRect.TB < 0) textRect.TB = 0;
                    RD textSize = item.fb != "" ? g.QB(item.fb, textRect, GetFont(), format) : textRect;
                    MB.K(this.imageList, item.D, g.GC, Math.Max(rc.IB, textSize.HB - this.imageSize.Width - 8), bound.Y + (bound.Height - this.imageSize.Height) / 2 + 1, 1);
                }
            }
            if(item.fb != "") {
                renderer.DC(g, item.fb, textRect, GetFont(), format | DT_END_ELLIPSIS, state);
            }
        }

        private int Count() {
            return MB.A(this.IJ, HDM_GETITEMCOUNT, 0, 0);
        }

        private RD ObtainItemRect(int index) {
            MB.g itemRect;
            itemRect = new MB.g();
            MB.A(this.IJ, HDM_GETITEMRECT, index, ref itemRect);
            return new RD(itemRect.dj, itemRect.dk, itemRect.dl, itemRect.dm);
        }

        private IntPtr GetImageList() {
            // The handle is cached after the first non-zero answer, and imageSize is read only
            // then; while the control has no image list, the query repeats on each call and
            // imageSize stays empty.
            if(this.imageList == IntPtr.Zero) {
                this.imageList = MB.C(this.IJ, HDM_GETIMAGELIST, IntPtr.Zero, IntPtr.Zero);
                if(this.imageList != IntPtr.Zero) {
                    int imgX = 0, imgY = 0;
                    MB.V(this.imageList, ref imgX, ref imgY);
                    this.imageSize = new Size(imgX, imgY);
                }
            }
            return this.imageList;
        }

        private AG GetFont() {
            // Wraps the control's font handle in an AG once and keeps it; when the control reports
            // no font, this returns null and queries again on the next call.
            if(this.font == null) {
                IntPtr fontHandle = MB.B(this.IJ, WM_GETFONT, 0, IntPtr.Zero);
                if(fontHandle != IntPtr.Zero) {
                    this.font = new AG(fontHandle);
                }
            }
            return this.font;
        }

        /// <summary>
        /// Fetches the item through HDM_GETITEMW into a fresh structure whose text field is preset
        /// to TextMaxLength null characters.
        /// </summary>
        private MB.Y GetItem(int index) {
            MB.Y item;
            item = new MB.Y();
            item.A = 183u;
            item.fb = new string('\0', NativeHeaderWindow.TextMaxLength);
            item.B = 511;
            MB.A(this.IJ, HDM_GETITEMW, index, ref item);
            return item;
        }

        /// <summary>
        /// When a handle is attached, HDS_HOTTRACK is ORed into the window style at index -16 and
        /// the control's current font is wrapped, all before AL runs.
        /// </summary>
        protected override void OJ(IntPtr handle) {
            base.OJ(handle);
            int style = TJ.D(handle, -16);
            style |= HDS_HOTTRACK;
            TJ.G(handle, -16, style);
            IntPtr fontHandle = MB.B(handle, WM_GETFONT, 0, IntPtr.Zero);
            if(fontHandle != IntPtr.Zero) {
                this.font = new AG(fontHandle);
            }
            this.AL();
        }

        protected override void PJ(IntPtr handle) {
            base.PJ(handle);
            this.AL();
        }
    }
}
