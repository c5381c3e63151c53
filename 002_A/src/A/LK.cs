/*
 * Skins a native window that has buttons by handling its messages itself. Background erasing is
 * painted with the skin. Notifications with code -12 drive a staged drawing sequence: the class
 * asks for later callbacks, draws each button's frame, image and text, and repaints marked buttons
 * after the default pass. The skin arrives through CJ. OJ caches the window's style values, which
 * later choose plain fill or skin background, image layout and text placement. Button data is
 * fetched from the window by message and cached per index, and the image list is fetched when an
 * image is first drawn.
 */
namespace A {
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    internal sealed class LK : XB {
        /// <summary>
        /// Only the starting size of the button cache; GetButtonInfo grows it for higher indices.
        /// </summary>
        private const int MaxButtons = 32;
        private const int TextBufferLength = 128;
        private const int DefaultImageSize = 16;
        /// <summary>
        /// Width in pixels of the part split off the right edge of HG.B buttons in DrawButton.
        /// </summary>
        private const int DropDownArrowWidth = 11;

        private YI skin;

        /// <summary>
        /// Per-index copies of button data read from the window; an entry is fetched while its et
        /// is zero.
        /// </summary>
        private MB.W[] buttonInfoCache;
        /// <summary>
        /// Zero until DrawButton first needs an image; GetImageList then fills it and also updates
        /// imageSize.
        /// </summary>
        private IntPtr imageList;
        /// <summary>
        /// Used for image centering and text offsets; stays 16 by 16 unless GetImageList reads
        /// another size.
        /// </summary>
        private Size imageSize;
        /// <summary>
        /// Set in OJ when the window from MB.rj answers message 0x3905 with a nonzero value.
        /// </summary>
        private bool parentHandlesStyle;
        /// <summary>
        /// Read once in OJ and not refreshed, so bit 0x8000 here still selects plain fill even
        /// after OJ clears that bit on the window.
        /// </summary>
        private int style;
        private int exStyle;

        public LK(IntPtr A) : base(A) {
            this.imageSize = new Size(DefaultImageSize, DefaultImageSize);
            this.buttonInfoCache = new MB.W[MaxButtons];
        }

        /// <summary>
        /// Only messages 0x14 and 0x9400 are handled here; every other message reaches the base
        /// handler unchanged.
        /// </summary>
        protected override void KJ(ref XB.VB A) {
            switch (A.gz) {
                case 0x14:
                    this.OnEraseBackground(ref A);
                    break;

                case 0x9400:
                    this.OnNotify(ref A);
                    break;

                default:
                    base.KJ(ref A);
                    break;
            }
        }

        /// <summary>
        /// Paints only when the clip box of the device context in A.C gives a rectangle whose J
        /// holds. The drawing surface is sized from the whole window rectangle, and drawing must
        /// sit between V and W on the same handle. The result is set to 1 in every case, so the
        /// window's own erasing never runs.
        /// </summary>
        private void OnEraseBackground(ref XB.VB A) {
            MB.g clipBox;
            MB.D(A.C, out clipBox);
            RD rect = TJ.M(clipBox);
            if (rect.J) {
                RD rect2 = TJ.Y(A.A);
                UD graphics = this.skin.IB(rect2.SB);
                graphics.V(A.C);
                // Style bit 0x8000 fills just the clip rectangle with skin.XB; otherwise the skin
                // paints the full window rectangle.
                if ((this.style & 0x8000) != 0) {
                    graphics.KB(rect, this.skin.XB);
                }
                else {
                    this.skin.AC(graphics, rect2, RH.A);
                }
                graphics.W(A.C);
            }
            A.D = new IntPtr(1);
        }

        /// <summary>
        /// Only the notification header is read first. When its code is -12, the larger structure
        /// is read from the same pointer and its stage in fz chooses the work; other codes go to
        /// the base handler.
        /// </summary>
        private void OnNotify(ref XB.VB A) {
            if (((MB.DB) Marshal.PtrToStructure(A.B, typeof(MB.DB))).fy == -12) {
                MB.EB customDraw = (MB.EB) Marshal.PtrToStructure(A.B, typeof(MB.EB));
                // Stage 1 answers 0x30, which requests the later stages handled below.
                if (customDraw.fz == 1) {
                    A.D = new IntPtr(0x30);
                }
                else {
                    RD[] itemRectangles;
                    MB.W button;
                    // Stage 3 fills the dirty rectangle gb with skin.XB and answers 4.
                    if (customDraw.fz == 3) {
                        RD rect;
                        UD graphics;
                        if (customDraw.gb.A) {
                            rect = TJ.M(customDraw.gb);
                            graphics = this.skin.IB(rect.SB);
                            graphics.V(customDraw.ga);
                            graphics.KB(rect, this.skin.XB);
                            graphics.W(customDraw.ga);
                        }
                        A.D = new IntPtr(4);
                    }
                    else if (customDraw.fz == 2) {
                        if ((this.style & 0x800) != 0) {
                            itemRectangles = this.GetSeparatorRectangles();
                            if (((itemRectangles != null) && (customDraw.gb.A))) {
                                RD rect4 = TJ.M(customDraw.gb);
                                UD graphics3 = this.skin.IB(rect4.SB);
                                graphics3.V(customDraw.ga);
                                int index = 0;
                                while (index < itemRectangles.Length) {
                                    // With bit 0x8000 the whole dirty rectangle rect4, not the
                                    // item rectangle, is filled once per marked button.
                                    if ((this.style & 0x8000) != 0) {
                                        graphics3.KB(rect4, this.skin.XB);
                                    }
                                    else {
                                        this.skin.AC(graphics3, itemRectangles[index], RH.A);
                                    }
                                    this.skin.SE(graphics3, itemRectangles[index], HG.E, RH.A);
                                    index++;
                                }
                                graphics3.W(customDraw.ga);
                            }
                        }
                        // Zero is answered whether or not anything was drawn.
                        A.D = IntPtr.Zero;
                    }
                    else if (customDraw.fz == 0x10001) {
                        if (customDraw.gb.A) {
                            RD rect5 = TJ.Y(this.IJ);
                            UD graphics4 = this.skin.IB(rect5.SB);
                            graphics4.V(customDraw.ga);
                            int index = this.CommandToIndex((int) ((IntPtr) customDraw.B).ToInt64());
                            button = this.GetButtonInfo(index);
                            RD rect6 = TJ.M(customDraw.gb);
                            HG kind;
                            // Bits 0x88 are tested before bit 1, so er = 0x89 gives HG.B. HG.E
                            // buttons are not drawn at this stage; stage 2 covers them.
                            if ((button.er & 0x88) != 0) {
                                kind = HG.B;
                            }
                            else if ((button.er & 1) != 0) {
                                kind = HG.E;
                            }
                            else {
                                kind = HG.A;
                            }
                            if (kind != HG.E) {
                                SH drawState;
                                // State bits are tested in the order 4, 1, 8, 0x40 and the first
                                // match wins: 0x45 gives SH.D, 0x48 gives SH.F, 0x40 alone gives
                                // SH.B and 0 gives SH.A.
                                int itemState = customDraw.gc;
                                if ((itemState & 4) != 0) {
                                    drawState = SH.D;
                                }
                                else if ((itemState & 1) != 0) {
                                    drawState = SH.C;
                                }
                                else if ((itemState & 8) != 0) {
                                    if ((itemState & 0x40) != 0) {
                                        drawState = SH.F;
                                    }
                                    else {
                                        drawState = SH.E;
                                    }
                                }
                                else if ((itemState & 0x40) != 0) {
                                    drawState = SH.B;
                                }
                                else {
                                    drawState = SH.A;
                                }
                                // Both calls get the item rectangle before any margins;
                                // DrawButton's margin shrink stays local because Rectangle is a
                                // value type.
                                this.DrawButton(graphics4, kind, ref button, RD.H(rect6), drawState);
                                if (button.eu != "") {
                                    this.DrawButtonText(graphics4, kind, ref button, RD.H(rect6), drawState);
                                }
                            }
                            graphics4.W(customDraw.ga);
                        }
                        // Answers 4 whether or not gb.A held.
                        A.D = new IntPtr(4);
                    }
                    else {
                        // Any other stage answers zero.
                        A.D = IntPtr.Zero;
                    }
                }
            }
            else {
                base.KJ(ref A);
            }
        }

        /// <summary>
        /// The setter casts to YI, so a non-null value of another type throws InvalidCastException
        /// before the base sees it.
        /// </summary>
        public override object CJ {
            get {
                return this.skin;
            }
            set {
                this.skin = (YI) value;
                base.CJ = value;
            }
        }

        /// <summary>
        /// Drops the skin and the button cache only when disposing and EJ is false; base cleanup
        /// runs in every case.
        /// </summary>
        protected override void LJ(bool A) {
            if (A && !this.EJ) {
                this.skin = null;
                this.buttonInfoCache = null;
            }
            base.LJ(A);
        }

        /// <summary>
        /// Style values are read after the base attaches, and every later draw relies on them. When
        /// the parent answered 0x3905 and FK.X holds, bit 0x8000 is cleared on the window itself,
        /// while the cached field keeps it.
        /// </summary>
        protected override void OJ(IntPtr A) {
            base.OJ(A);
            this.style = TJ.D(A, -16);
            this.exStyle = TJ.D(A, -20);
            if (MB.A(MB.rj(A), 0x3905u, 0, 0) != 0) {
                this.parentHandlesStyle = true;
            }
            if (FK.X && this.parentHandlesStyle) {
                MB.B(A, -16, this.style & ~0x8000);
            }
        }

        /// <summary>
        /// Returns null when no button has er bit 1; otherwise returns an array trimmed to the
        /// matches, in button order. Example: five buttons with the bit on indices 1 and 3 give a
        /// two-item array holding those items' rectangles.
        /// </summary>
        private RD[] GetSeparatorRectangles() {
            RD[] rectArray = null;
            RD[] rectArray2 = null;
            int index = 0;
            for (int count = this.GetButtonCount(), i = 0; i < count; i++) {
                if ((this.GetButtonInfo(i).er & 1) != 0) {
                    if (rectArray == null) {
                        rectArray = new RD[count];
                    }
                    rectArray[index] = this.GetItemRect(i);
                    index++;
                }
            }
            if (index > 0) {
                rectArray2 = new RD[index];
                System.Array.Copy(rectArray, rectArray2, index);
            }
            return rectArray2;
        }

        /// <summary>
        /// HG.B bounds are split at Right minus 11: with Right at 40, the first part ends and the
        /// second starts at 29.
        /// </summary>
        private void DrawButton(UD graphics, HG kind, ref MB.W button, Rectangle bounds, SH drawState) {
            if (kind != HG.B) {
                this.skin.CC(graphics, RD.H(bounds), kind, drawState);
            }
            else {
                this.skin.CC(graphics, new RD(bounds.Left, bounds.Top, bounds.Right - DropDownArrowWidth, bounds.Bottom), HG.C, drawState);
                this.skin.CC(graphics, new RD(bounds.Right - DropDownArrowWidth, bounds.Top, bounds.Right, bounds.Bottom), HG.D, drawState);
            }
            // An image is drawn only when button.C is non-negative.
            if (button.C >= 0) {
                OJ margins = this.skin.TE(kind);
                // Margins from skin.TE shrink the bounds only when O is below the width and P is
                // below the height.
                if (((margins.O < bounds.Width) && (margins.P < bounds.Height))) {
                    bounds = Rectangle.FromLTRB(bounds.Left + margins.K, bounds.Top + margins.L, bounds.Right - margins.M, bounds.Bottom - margins.N);
                }
                if (this.imageList == IntPtr.Zero) {
                    this.imageList = this.GetImageList();
                }
                RD imageBounds;
                // With style bit 0x1000 clear, the image cell takes the full width and the image
                // height plus 6; with the bit set, it takes the image width plus 6 and the full
                // height. The image is offset by half of what the cell exceeds the image in each
                // direction.
                if ((this.style & 0x1000) == 0) {
                    imageBounds = new RD(SD.D(bounds.Location), bounds.Width, this.imageSize.Height + 6);
                }
                else {
                    imageBounds = new RD(SD.D(bounds.Location), this.imageSize.Width + 6, bounds.Height);
                }
                int num = 1;
                if (kind != HG.B) {
                    MB.K(this.imageList, button.C, graphics.GC, bounds.X + ((imageBounds.TB - this.imageSize.Width) / 2), bounds.Y + ((imageBounds.UB - this.imageSize.Height) / 2), num);
                }
                else {
                    // HG.B images sit 2 pixels from the left edge instead of centered
                    // horizontally.
                    MB.K(this.imageList, button.C, graphics.GC, bounds.X + 2, bounds.Y + ((imageBounds.UB - this.imageSize.Height) / 2), num);
                }
            }
        }

        /// <summary>
        /// Flags start at 0x100. Style bit 0x200 adds 0x8000 when clear or 0x10 when set. Style bit
        /// 0x1000 places the text below the image (flag 1, top moved down by image height plus 4)
        /// or beside it (flag 4, left moved right by image width plus 4). With 16 by 16 images and
        /// the bit clear, text starts 20 pixels below the top.
        /// </summary>
        private void DrawButtonText(UD graphics, HG kind, ref MB.W button, Rectangle bounds, SH drawState) {
            RD textBounds;
            uint flags = 0x100;
            if ((this.style & 0x200) == 0) {
                flags |= 0x8000;
            }
            else {
                flags |= 0x10;
            }
            if ((this.style & 0x1000) == 0) {
                flags |= 1;
                textBounds = new RD(bounds.Left, bounds.Top + this.imageSize.Height + 4, bounds.Right, bounds.Bottom);
            }
            else {
                flags |= 4;
                textBounds = new RD(bounds.Left + this.imageSize.Width + 4, bounds.Top, bounds.Right, bounds.Bottom);
            }
            this.skin.DC(graphics, button.eu, textBounds, kind, null, flags, drawState);
        }

        private int GetButtonCount() {
            return MB.A(this.IJ, 0x418u, 0, 0);
        }

        /// <summary>
        /// Also passes skin.WB.Z to the list through MB.S and reads the list's image size into
        /// imageSize. A zero result changes neither, so DrawButton asks again on its next image.
        /// </summary>
        private IntPtr GetImageList() {
            IntPtr ptr = MB.B(this.IJ, 0x431u, 0, IntPtr.Zero);
            if (ptr != IntPtr.Zero) {
                MB.S(ptr, this.skin.WB.Z);
                int width = 0;
                int height = 0;
                MB.V(ptr, ref width, ref height);
                this.imageSize = new Size(width, height);
            }
            return ptr;
        }

        private int CommandToIndex(int command) {
            return MB.A(this.IJ, 0x419u, command, 0);
        }

        private RD GetItemRect(int index) {
            MB.g rect;
            rect = new MB.g();
            MB.A(this.IJ, 0x41Du, index, ref rect);
            return TJ.M(rect);
        }

        /// <summary>
        /// Grows the cache to the larger of index + 1 and double its length: from 32, index 40
        /// gives 64 and index 100 gives 101. Missing entries are read from the window with message
        /// 0x43F into a structure prepared with its size, mask 0x8000004F, a 128-character text
        /// buffer and 0x7F in D.
        /// </summary>
        private MB.W GetButtonInfo(int index) {
            if (index >= this.buttonInfoCache.Length) {
                System.Array.Resize(ref this.buttonInfoCache, Math.Max(index + 1, this.buttonInfoCache.Length * 2));
            }
            if (this.buttonInfoCache[index].et == IntPtr.Zero) {
                MB.W info;
                info = new MB.W();
                info.A = Marshal.SizeOf(typeof(MB.W));
                info.ep = 0x8000004Fu;
                info.eu = new string('\0', TextBufferLength);
                info.D = 0x7F;
                MB.A(this.IJ, 0x43Fu, index, ref info);
                this.buttonInfoCache[index] = info;
                info.et = new IntPtr(-1);
            }
            return this.buttonInfoCache[index];
        }
    }
}
