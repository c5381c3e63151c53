using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using TelsaNex.OSSkin;

namespace A
{
    /// <summary>
    /// Draw onto a device-independent bitmap surface instead of a DC->HWND context.
    /// </summary>
    internal sealed class UD : IDisposable
    {
        /// <summary>ContentAlignment.Top*</summary>
        private const int TopAlignmentMask = 0x0F;

        /// <summary>ContentAlignment.Middle*</summary>
        private const int MiddleAlignmentMask = 0x0F << 4;

        /// <summary>ContentAlignment.Bottom*</summary>
        private const int BottomAlignmentMask = 0x0F << 8;

        /// <summary>32 bits per pixel (ARGB = 8:8:8:8)</summary>
        private const int BitsPerPixel = 0x20;

        /// <summary>Scratch surface used when tiling images</summary>
        private UD scratchSurface;

        /// <summary>Rectangle of the last clipping region that we set.</summary>
        private RD clipBounds;

        /// <summary>Requested size of our surface.</summary>
        private Size requestedSize;

        /// <summary>Actual size of the bitmap</summary>
        private Size bufferSize;

        /// <summary>Handle to the DIB section</summary>
        private IntPtr bitmapHandle = IntPtr.Zero; // HBITMAP

        /// <summary>Handle to the memory device-context</summary>
        private IntPtr memoryDc = IntPtr.Zero; // HDC

        /// <summary>Handle to the screen-compatible device context used to select source images</summary>
        private IntPtr desktopDc = IntPtr.Zero; // HDC

        /// <summary>Memory device context kept aside while drawing to a borrowed HDC</summary>
        private IntPtr savedDc = IntPtr.Zero; // HDC

        /// <summary>Handle to the prior hBitmap (pre- SelectObject())</summary>
        private IntPtr previousBitmap = IntPtr.Zero; // HBITMAP

        /// <summary>Handle to the DIB section pointer</summary>
        private IntPtr dibBits = IntPtr.Zero; // void *

        /// <summary>Previous stretch mode of the borrowed HDC.</summary>
        private int savedStretchMode;

        /// <summary>
        /// Validate whether we attempted to dispose of this instance or not
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Create a new GDI surface with a default size.
        /// </summary>
        public UD()
        {
            requestedSize = new Size(1, 1);
            desktopDc = SE.sa(IntPtr.Zero);
            if (desktopDc == IntPtr.Zero)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "GDISurface");
            }

            SE.E(desktopDc, /*COLORONCOLOR*/3);
            ResizeBuffer(requestedSize);
        }

        /// <summary>Create a GDI surface of a particular size</summary>
        /// <param name="A">Width (zero or greater than zero)</param>
        /// <param name="B">Height (zero or greater than zero)</param>
        public UD(int A, int B): this(new Size(A, B))
        {
        }

        /// <summary>Create a GDI graphics surface of a particular size</summary>
        /// <param name="A">Width, Height (zero or greater than zero)</param>
        public UD(Size A)
        {
            requestedSize = A;
            desktopDc = SE.sa(IntPtr.Zero);

            // The scratch surface is built with the parameterless constructor, which does not
            // create a scratch surface of its own, so construction does not recurse without end.
            // That also means a surface made by UD() has a null scratch surface.
            scratchSurface = new UD();

            if (desktopDc == IntPtr.Zero)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "GDISurface");
            }

            SE.E(desktopDc, /*COLORONCOLOR*/3);
            ResizeBuffer(requestedSize);
        }

        /// <summary>
        /// Destructor - uses the cleanup routine which is shared with Dispose()
        /// </summary>
        ~UD()
        {
            Q(false);
        }

        /// <summary>
        /// Dispose of the graphics surface
        /// </summary>
        public void Dispose()
        {
            Q(true);

            //get rid of us and our toys from the runtime...
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Common cleanup routine for the finalizer and disposer...
        /// </summary>
        internal void Q(bool A)
        {
            // The finalizer path must not touch scratchSurface, because it is a managed object
            // that may already have been finalized. This path also leaves the handles and the
            // disposed flag unchanged.
            if (!A)
            {
                //release cached objects
                SE.C(memoryDc, previousBitmap);
                SE.C(bitmapHandle);

                //release GDI objects
                SE.D(memoryDc);
                SE.D(desktopDc);
            }
            else if (!disposed)
            {
                //release cached objects
                SE.C(memoryDc, previousBitmap);
                SE.C(bitmapHandle);

                //release GDI objects
                SE.D(memoryDc);
                SE.D(desktopDc);

                //get rid of any compositing bits we may have created...
                if (scratchSurface != null)
                {
                    scratchSurface.Dispose();
                }

                scratchSurface = null;

                //reset members....
                memoryDc = IntPtr.Zero;
                desktopDc = IntPtr.Zero;
                bitmapHandle = IntPtr.Zero;
                previousBitmap = IntPtr.Zero;
                dibBits = IntPtr.Zero;

                disposed = true;
            }
        }

        /// <summary>
        /// Get a Graphics object we can use to draw on.
        /// </summary>
        public Graphics R(bool A)
        {
            Graphics nm = Graphics.FromHdc(memoryDc);
            // A clip is applied only when the stored clip rectangle is set and the caller asks for
            // it. The caller owns the returned Graphics and must dispose of it.
            if (!clipBounds.I)
            {
                // if A, then we need to enforce the current drawing region.
                if (A)
                {
                    nm.SetClip(RD.H(clipBounds));
                }
            }

            return nm;
        }


        /// <summary>
        /// Resize this double buffered surface if necessary...
        /// </summary>
        /// <param name="A">New size...</param>
        private void ResizeBuffer(Size A)
        {
            // A memory DC is created only once and reused across resizes; only the bitmap selected
            // into it is replaced.
            if (memoryDc == IntPtr.Zero)
            {
                //establish our memory device context
                memoryDc = SE.sa(IntPtr.Zero);
                if (memoryDc == IntPtr.Zero)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Unable to create memory device context");
                }
            }
            else if (previousBitmap != IntPtr.Zero)
            {
                //reset the device context
                SE.C(memoryDc, previousBitmap);
            }

            //and release the existing DIB
            if (bitmapHandle != IntPtr.Zero)
            {
                SE.C(bitmapHandle);
            }

            // Zero or negative sizes are clamped to 1, so the buffer always holds at least one
            // pixel.
            if (A.Width <= 0)
            {
                A.Width = 1;
            }

            if (A.Height <= 0)
            {
                A.Height = 1;
            }

            SE.NE nm;
            nm = new SE.NE();

            //fill in the header...
            nm.A.A = (uint)Marshal.SizeOf(typeof(SE.NE));
            nm.A.kf = A.Width; //set the width
            // A negative height makes the DIB top-down, so row 0 of the bits at dibBits is the top
            // row of the image.
            nm.A.B = -A.Height; //so negative height (top-down).
            nm.A.kg = 1; //must be 1.
            nm.A.kh = BitsPerPixel; //32-bit, 4-bytes-per-pixel
            nm.A.ki = 0; //No compression. (BI_RGB)

            bitmapHandle = SE.A(IntPtr.Zero, ref nm, 0, out dibBits, IntPtr.Zero, 0);
            if (bitmapHandle == IntPtr.Zero)
            {
                int error = Marshal.GetLastWin32Error();

                throw new Win32Exception(error, string.Format("Unable to create DIB graphics buffer, Size={0}, Win32Error={1}", A, error));
            }

            // Select the bitmap into the memory HDC, saving the GdiObject that 
            // we get back, as we need it to be selected back into the HDC 
            // before we call DeleteDC (being that this is a memory device context).
            previousBitmap = SE.C(memoryDc, bitmapHandle);

            // Use color-on-color stretching for our buffer
            SE.E(memoryDc, /*COLORONCOLOR*/3);
            bufferSize = A;
        }

        /// <summary>
        /// Resize this double buffered surface using a plain bitmap.
        /// </summary>
        /// <param name="A">New Size</param>
        private void ResizeBufferWithBitmap(Size A)
        {
            if (memoryDc == IntPtr.Zero)
            {
                //establish our memory device context
                memoryDc = SE.sa(IntPtr.Zero);
                if (memoryDc == IntPtr.Zero)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "Unable to create memory device context");
                }
            }
            else if (previousBitmap != IntPtr.Zero)
            {
                //reset the device context
                SE.C(memoryDc, previousBitmap);
            }

            //and release the existing DIB
            if (bitmapHandle != IntPtr.Zero)
            {
                SE.C(bitmapHandle);
            }

            bitmapHandle = SE.E(A.Width, A.Height, 1, BitsPerPixel, IntPtr.Zero);
            if (bitmapHandle == IntPtr.Zero)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "Unable to create DIB graphics buffer");
            }

            // Select the bitmap into the memory HDC, saving the GdiObject that 
            // we get back, as we need it to be selected back into the HDC 
            // before we call DeleteDC (being that this is a memory device context).
            previousBitmap = SE.C(memoryDc, bitmapHandle);

            // Use color-on-color stretching for our buffer
            SE.E(memoryDc, /*COLORONCOLOR*/3);
            bufferSize = A;
        }

        /// <summary>
        /// Create a new bitmap
        /// </summary>
        public Bitmap U()
        {
            //select our previous bitmap back into the DC before we try to create a duplicate bitmap
            SE.C(memoryDc, previousBitmap);

            Bitmap nm = Image.FromHbitmap(bitmapHandle);

            //and put this back into the DC...
            SE.C(memoryDc, bitmapHandle);
            return nm;
        }

        /// <summary>
        /// Draw into the given HDC until W is called; nested calls are ignored.
        /// </summary>
        public void V(IntPtr A)
        {
            // Only the first call swaps in the given HDC; while one is borrowed, later calls are
            // ignored, so savedDc always holds the real memory DC.
            if (savedDc == IntPtr.Zero)
            {
                savedDc = memoryDc;
                memoryDc = A;
                savedStretchMode = SE.E(A, /*COLORONCOLOR*/3);
            }
        }

        public void W(System.IntPtr A)
        {
            // The memory DC is restored only when the same HDC that was borrowed is passed back;
            // any other handle leaves the borrowed DC in place. The borrowed DC's previous stretch
            // mode is restored as well.
            if (memoryDc == A && savedDc != IntPtr.Zero)
            {
                memoryDc = savedDc;
                savedDc = IntPtr.Zero;
                SE.E(A, savedStretchMode);
            }
        }

        /// <summary>
        /// Reset the clipping region of our drawing surface
        /// </summary>
        public void X()
        {
            // The stored clip is reset along with the DC's clip region, so R(true) stops applying
            // a clip afterwards.
            clipBounds = RD.K;
            SE.A(memoryDc, (IntPtr)0);
        }

        /// <summary>
        /// Set the internal clipping region of our drawing surface.
        /// </summary>
        public void Y(System.IntPtr A)
        {
            // This changes only the DC's region. The stored clip rectangle returned by EC is not
            // updated.
            SE.A(memoryDc, A);
        }

        /// <summary>
        /// Set the internal clipping region of our drawing surface.
        /// </summary>
        public void Y(RD A)
        {
            // The stored rectangle is what R(true) later applies to GDI+; the DC clip is cleared
            // first so that the new rectangle replaces the old region and is not combined with it.
            clipBounds = A;
            SE.A(memoryDc, IntPtr.Zero);
            SE.A(memoryDc, A.IB, A.KB, A.LB, A.MB);
        }

        public void Z(RD A)
        {
            // The clip is cleared before the rectangle is applied, so the result depends only on
            // A.
            SE.A(memoryDc, IntPtr.Zero);
            SE.B(memoryDc, A.IB, A.KB, A.LB, A.MB);
        }

        public void AB(RD A)
        {
            SE.B(memoryDc, A.IB, A.KB, A.LB, A.MB);
        }

        public void BB(RD A)
        {
            SE.A(memoryDc, A.IB, A.KB, A.LB, A.MB);
        }

        public void CB(int A, int B)
        {
            SE.C(memoryDc, A, B, IntPtr.Zero);
        }

        public void DB(SD A)
        {
            SE.C(memoryDc, A.N, A.O, IntPtr.Zero);
        }

        /// <summary>
        /// Get a pixel
        /// </summary>
        public int EB(int A, int B)
        {
            return SE.E(memoryDc, A, B);
        }

        /// <summary>
        /// Set a pixel
        /// </summary>
        public void FB(int A, int B, int C)
        {
            SE.A(memoryDc, A, B, C);
        }

        /// <summary>
        /// Outline a rectangle with the given color...
        /// </summary>
        public void GB(RD A, OC B)
        {
            //prepare our pen for drawing...
            IntPtr dm = SE.C(memoryDc, SE.H(19));// DC pen
            SE.I(memoryDc, B.Z);

            // The pen starts at the top-left, and the four line calls then trace right, down, left
            // and back up.
            SE.B(memoryDc, A.IB, A.KB, IntPtr.Zero);

            //shrink the rectangle so that it will be accurate...
            A.TB -= 1; A.UB -= 1;

            //we're replacing Rectangle(), since it doesn't work appropriately in all situations...
            SE.rz(memoryDc, A.LB, A.KB);
            SE.rz(memoryDc, A.LB, A.MB);
            SE.rz(memoryDc, A.IB, A.MB);
            SE.rz(memoryDc, A.IB, A.KB);

            //restore pen before returning...
            SE.C(memoryDc, dm);
        }

        public void HB(RD A, OC B)
        {
            IntPtr dm = SE.C(memoryDc, SE.H(19));// DC pen
            SE.I(memoryDc, B.Z);

            // select a NULL_BRUSH so that it doesn't paint over the other pen we're using
            SE.C(memoryDc, SE.H(5));

            SE.rx(memoryDc, A.IB, A.KB, A.LB, A.MB);

            SE.C(memoryDc, dm);
        }

        public void HB(RD A, OC B, OC C)
        {
            IntPtr dm = SE.C(memoryDc, SE.H(19));// DC pen
            SE.I(memoryDc, B.Z);

            IntPtr fm = SE.C(memoryDc, SE.H(18));
            SE.J(memoryDc, C.Z);

            SE.rx(memoryDc, A.IB, A.KB, A.LB, A.MB);

            // Both the pen and the brush that were selected before are put back, in the reverse
            // order of selection.
            SE.C(memoryDc, dm);
            SE.C(memoryDc, fm);
        }

        public void IB(RD A, WM[] B, OC[] C)
        {
            IntPtr dm = SE.C(memoryDc, SE.H(19));// DC pen

            for (int i = 0; i < B.Length; i++)
            {
                WM wm = B[i];
                // Every index in wm must be within C, or the array access throws.
                OC nm = C[(int)wm.A];
                OC om = C[(int)wm.B];
                OC pm = C[(int)wm.C];
                OC bgColor = C[(int)wm.D];

                RD lm = A;
                lm.TB -= 1; lm.UB -= 1;
                SE.B(memoryDc, lm.IB, lm.MB, IntPtr.Zero);

                SE.I(memoryDc, nm.Z);
                SE.rz(memoryDc, lm.IB, lm.KB);

                // The pen colour is switched only when the next edge's colour differs from the
                // current one.
                if (OC.U(om, nm))
                {
                    SE.I(memoryDc, om.Z);
                }

                SE.rz(memoryDc, lm.LB, lm.KB);

                if (OC.U(pm, om))
                {
                    SE.I(memoryDc, pm.Z);
                }

                SE.rz(memoryDc, lm.LB, lm.MB);

                if (OC.U(bgColor, pm))
                {
                    SE.I(memoryDc, bgColor.Z);
                }

                SE.rz(memoryDc, lm.IB, lm.MB);
                // Each entry in B draws one ring, one pixel further inside the previous ring, with
                // its own four colours taken from C by index.
                A.P(-1, -1);
            }

            //restore pen before returning...
            SE.C(memoryDc, dm);
        }

        public void GB(RD A, int B, OC C)
        {
            // Nested one-pixel outlines, each one pixel inside the previous one; B is the number
            // of rings.
            for (int i = 0; i < B; i++)
            {
                GB(A, C);
                A.P(-1, -1);
            }
        }

        public void JB(string A, RD B, RD C, AG D, uint E, int F)
        {
            // The height of one "X" in the font tells whether two lines can fit. If twice that
            // height reaches the target height plus one, wrapping is turned off with the
            // single-line flag.
            Size Width = RB("X", D);
            if (2 * Width.Height >= C.UB+1)
            {
                E |= /*DT_SINGLELINE*/0x00000020;
            }

            RD nm = QB(A, C, D, E);

            // correct for enlarged height which starts to crowd the bottom border of the window.
            if (nm.IB <= B.IB)
            {
                nm.IB = C.IB;
            }

            if (nm.KB <= B.KB)
            {
                nm.KB = C.KB;
            }

            if (nm.LB >= B.LB)
            {
                nm.LB = C.LB;
            }

            if (nm.MB >= B.MB)
            {
                nm.MB = C.MB;
            }

            // A positive F sets the inflation or offset amount; otherwise the rectangle is shifted
            // by 1 horizontally.
            if (F > 0)
            {
                nm.P(F);
            }
            else
            {
                nm.P(1, 0);
            }

            SE.GE om = new SE.GE(nm.IB, nm.KB, nm.LB, nm.MB);
            SE.ry(memoryDc, ref om);
        }

        public void JB(RD A)
        {
            SE.GE om = new SE.GE(A.IB, A.KB, A.LB, A.MB);
            SE.ry(memoryDc, ref om);
        }

        public void KB(RD A, Color B)
        {
            SE.GE om = new SE.GE(A.IB, A.KB, A.LB, A.MB);

            // The brush is created per call and released right after filling, so nothing stays
            // selected or allocated.
            IntPtr pm = SE.G(ColorTranslator.ToWin32(B));

            SE.A(memoryDc, ref om, pm);
            SE.C(pm);
        }

        public void KB(RD A, OC B)
        {
            SE.GE om = new SE.GE(A.IB, A.KB, A.LB, A.MB);

            IntPtr pm = SE.G(B.Z);

            SE.A(memoryDc, ref om, pm);
            SE.C(pm);
        }

        public void KB(RD A, OJ B, OC C)
        {
            IntPtr dm = SE.G(C.Z);

            // left edge
            SE.GE om = new SE.GE(A.IB, A.KB + B.L, A.IB + B.K, A.MB - B.N);
            SE.A(memoryDc, ref om, dm);

            // top beam
            om = new SE.GE(A.IB, A.KB, A.LB, A.KB + B.L);
            SE.A(memoryDc, ref om, dm);

            // right edge
            om = new SE.GE(A.LB - B.M, A.KB + B.L, A.LB, A.MB - B.N);
            SE.A(memoryDc, ref om, dm);

            //bottom beam
            om = new SE.GE(A.IB, A.MB - B.N, A.LB, A.MB);
            SE.A(memoryDc, ref om, dm);
            SE.C(dm);
        }

        /// <summary>
        /// Fill the given rectangle with the specified brush
        /// </summary>
        public void KB(RD A, WD B)
        {
            // The caller's brush handle is used as is and is not released here; its owner keeps
            // it.
            SE.GE om = new SE.GE(A.IB, A.KB, A.LB, A.MB);

            SE.A(memoryDc, ref om, B.H);
        }

        public void LB(IntPtr A, OC B)
        {
            IntPtr dm = SE.G(B.Z);

            SE.F(memoryDc, A, dm);
            SE.C(dm);
        }

        public void LB(IntPtr A, WD B)
        {
            SE.F(memoryDc, A, B.H);
        }

        /// <summary>
        /// Fill the surface with a background color, then copy the given DC over it using a transparent color key
        /// </summary>
        public void MB(IntPtr A, OC B, OC C)
        {
            // The whole requested area is filled with the background colour first, so pixels that
            // match the colour key in the source show that colour.
            KB(new RD(requestedSize), C);

            SE.A(memoryDc, 0, 0, requestedSize.Width, requestedSize.Height, A, 0, 0, requestedSize.Width, requestedSize.Height, B.Z);
        }

        /// <summary>
        /// Fill the rectangle with a background color, then copy the given DC over it using a transparent color key
        /// </summary>
        public void MB(IntPtr A, RD B, OC C, OC D)
        {
            KB(B, D);

            SE.A(memoryDc, B.HB, B.JB, B.TB, B.UB, A, B.HB, B.JB, B.TB, B.UB, C.Z);
        }

        public void NB(string A)
        {
            // The buffer is copied into a GDI+ bitmap through its HDC. The HDC is released before
            // Save, because the bitmap cannot be used by GDI+ while its HDC is held.
            using (Bitmap nm = new Bitmap(bufferSize.Width, bufferSize.Height, PixelFormat.Format32bppRgb))
            {
                using (Graphics om = Graphics.FromImage(nm))
                {
                    IntPtr pm = om.GetHdc();
                    UB(pm);
                    om.ReleaseHdc(pm);

                    //save the image
                    nm.Save(A, ImageFormat.Bmp);
                }
            }
        }

        public void OB(IntPtr A, int B, int C, int D, int E)
        {
            // dest x,y, src bitmap handle, src x,y
            SE.A(memoryDc, B, C, A, D, E, 0, IntPtr.Zero, 3);
        }

        public void PB(string A, RD B, AG C, OC D, uint E)
        {
            SE.C(memoryDc, C.I); // font selection

            // color
            SE.G(memoryDc, D.Z); // text color
            // The previous background mode is kept in nm and restored after drawing, so the DC's
            // mode is unchanged for later callers.
            int nm = SE.H(memoryDc, /*TRANSPARENT*/1);

            SE.GE om = new SE.GE(B.IB, B.KB, B.LB, B.MB);

            // single line: position the text vertically ourselves
            if ((E & /*DT_SINGLELINE*/0x00000020) == 0)
            {
                SE.GE pm = new SE.GE(B.IB, B.KB, B.LB, B.MB);

                int im = SE.A(memoryDc, A, A.Length, ref pm, E | /*DT_CALCRECT*/0x00000400);

                if ((E & /*DT_VCENTER*/0x00000004) != 0)
                {
                    // center spot within the acceptable width
                    om.jt = B.IB;
                    om.jv = B.LB;

                    // center spot within the interline height <= our interline height... else use interline height)
                    om.ju = B.UB > im ? B.KB + (B.UB - im) / 2 : B.KB;
                    om.jw = B.MB;
                }
                else if ((E & /*DT_BOTTOM*/0x00000008) != 0)
                {
                    // center spot within the acceptable width
                    om.jt = B.IB;
                    om.jv = B.LB;

                    // align the window at the bottom of our region.
                    om.ju = B.UB > im ? B.MB - im : B.KB;
                    om.jw = B.MB;
                }
                else
                {
                    // center spot within the acceptable width
                    om.jt = B.IB;
                    om.jv = B.LB;

                    // align the text at the top of our region.
                    om.ju = B.KB;
                    // Top alignment: the rectangle is cut to the text height when the text fits,
                    // and otherwise keeps the full height.
                    om.jw = B.UB > im ? B.KB + im : B.MB;
                }
            }

            SE.A(memoryDc, A, A.Length, ref om, E);
            SE.H(memoryDc, nm);
        }

        public RD QB(string A, RD B, AG C, uint D)
        {
            // A null font falls back to the default AG.L; the other measuring methods do the same.
            if (C == null)
            {
                C = AG.L;
            }

            SE.C(memoryDc, C.I);
            SE.GE nm = new SE.GE(B.IB, B.KB, B.LB, B.MB);

            // indicate that we want the size returned in the RECT structure
            SE.A(memoryDc, A, A.Length, ref nm, D | /*DT_CALCRECT*/0x00000400);

            // create the output rectangle...
            RD om = new RD(nm.jt, nm.ju, nm.jv, nm.jw);

            // align the rectangle if indicated...
            if ((D & /*DT_CENTER*/0x00000001) != 0)
            {
                om.DB(B);
            }
            else if ((D & /*DT_RIGHT*/0x00000002) != 0)
            {
                om.X(B);
            }

            if ((D & /*DT_VCENTER*/0x00000004) != 0)
            {
                om.EB(B);
            }
            else if ((D & /*DT_BOTTOM*/0x00000008) != 0)
            {
                om.Y(B);
            }

            return om;
        }

        public Size QB(string A, AG B, uint C)
        {
            if (B == null)
            {
                B = AG.L;
            }

            SE.C(memoryDc, B.I);

            /* N.B. this is the current working bounds rectangle for all truetype
             *      text rendering at the time this module is written.
             * */
            SE.GE nm;
            nm.jt = 0;
            nm.ju = 0;
            // A 65535-square bound is large enough that the text is never wrapped or clipped by
            // the box while it is measured.
            nm.jv = 65535;
            nm.jw = 65535;

            // indicate that we want the size returned in the RECT structure
            SE.A(memoryDc, A, A.Length, ref nm, C | /*DT_CALCRECT*/0x00000400);

            // We don't follow the DrawText convention of putting the point back into TopLeft since we don't crop.
            return new Size(nm.jv, nm.jw);
        }

        /// <summary>
        /// Return the extent of the specified string
        /// </summary>
        public Size RB(string A, AG B)
        {
            if (B == null)
            {
                B = AG.L;
            }

            SE.C(memoryDc, B.I);
            SE.IE nm;
            SE.A(memoryDc, A, A.Length, out nm);
            return new Size(nm.A, nm.B);
        }

        public Size SB(AG A)
        {
            if (A == null)
            {
                A = AG.L;
            }

            SE.C(memoryDc, A.I);

            /* N.B. this is the current working bounds rectangle for all truetype
             *      text rendering at the time this module is written. 
             * */
            SE.GE nm = new SE.GE(0, 0, short.MaxValue, short.MaxValue);

            // indicate that we want the size returned in the RECT structure
            SE.A(memoryDc, "X", 1, ref nm, /*DT_WORDBREAK*/0x00000010 | /*DT_CALCRECT*/0x00000400 | /*DT_EDITCONTROL*/0x00002000);
            return new Size(nm.C, nm.D);
        }

        /// <summary>
        /// Draw text with GDI+ using the given content alignment
        /// </summary>
        public void TB(string A, RD B, System.Drawing.ContentAlignment C, System.Drawing.Font D, System.Drawing.Color E)
        {
            using (StringFormat nm = new StringFormat())
            {
                int om = (int)C;

                // ContentAlignment uses one bit per position. Top values sit in bits 0-3, Middle
                // values in 4-7 and Bottom values in 8-11. Shifting by 4 or 8 moves the horizontal
                // part to 1, 2 or 4. For example, MiddleRight is 64, and 64 >> 4 is 4, which gives
                // Far.
                if ((om & TopAlignmentMask) != 0)
                {
                    //ContentAlignment.Top??
                    //vertical alignment...
                    nm.LineAlignment = StringAlignment.Near;
                }
                else if ((om & BottomAlignmentMask) != 0)
                {
                    //ContentAlignment.Bottom??
                    om >>= 8;
                    nm.LineAlignment = StringAlignment.Far;
                }
                else
                {
                    om >>= 4;
                    nm.LineAlignment = StringAlignment.Center;
                }

                // horizontal alignment...
                if (om == 1)
                {
                    nm.Alignment = StringAlignment.Near;
                }
                else if (om == 4)
                {
                    nm.Alignment = StringAlignment.Far;
                }
                else if (om == 2)
                {
                    nm.Alignment = StringAlignment.Center;
                }

                using (SolidBrush pm = new SolidBrush(E))
                {
                    // Passing true applies the last clip rectangle set through Y, so GDI+ text
                    // respects the same clipping as GDI drawing.
                    using (Graphics im = R(true))
                    {
                        im.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                        im.DrawString(A, D, pm, RD.H(B), nm);
                    }
                }
            }
        }

        public void UB(IntPtr A)
        {
            SE.A(A, 0, 0, requestedSize.Width, requestedSize.Height, memoryDc, 0, 0, /*SRCCOPY*/0x00CC0020);
        }

        public void UB(IntPtr A, RD B)
        {
            SE.A(A, B.HB, B.JB, B.TB, B.UB, memoryDc, B.HB, B.JB, /*SRCCOPY*/0x00CC0020);
        }

        public void UB(IntPtr A, int B, int C)
        {
            SE.A(A, B, C, requestedSize.Width, requestedSize.Height, memoryDc, 0, 0, /*SRCCOPY*/0x00CC0020);
        }

        public void UB(IntPtr A, int B, int C, int D, int E)
        {
            SE.A(A, B, C, requestedSize.Width, requestedSize.Height, memoryDc, D, E, /*SRCCOPY*/0x00CC0020);
        }

        public void UB(IntPtr A, int B, int C, RD D)
        {
            SE.A(A, B, C, D.TB, D.UB, memoryDc, D.HB, D.JB, /*SRCCOPY*/0x00CC0020);
        }

        public void UB(IntPtr A, RD B, int C, int D)
        {
            SE.A(A, B.HB, B.JB, B.TB, B.UB, memoryDc, C, D, /*SRCCOPY*/0x00CC0020);
        }

        public void UB(IntPtr A, OJ B)
        {
            // Only the four border strips are copied: full-width top and bottom bands, then the
            // left and right sides between them. The centre of the target is left untouched.
            SE.A(A, 0, 0, requestedSize.Width, B.L, memoryDc, 0, 0, /*SRCCOPY*/0x00CC0020);
            SE.A(A, 0, requestedSize.Height - B.N, requestedSize.Width, B.N, memoryDc, 0, requestedSize.Height - B.N, /*SRCCOPY*/0x00CC0020);

            // lean interpretation
            SE.A(A, 0, B.L, B.K, requestedSize.Height - B.P, memoryDc, 0, B.L, /*SRCCOPY*/0x00CC0020);
            SE.A(A, requestedSize.Width - B.M, B.L, B.M, requestedSize.Height - B.P, memoryDc, requestedSize.Width - B.M, B.L, /*SRCCOPY*/0x00CC0020);
        }

        public void UB(IntPtr A, RD B, RD C)
        {
            // A plain copy is used when both sizes match; otherwise the image is stretched.
            if (B.SB == C.SB)
            {
                SE.A(A, B.HB, B.JB, B.TB, B.UB, memoryDc, C.HB, C.JB, /*SRCCOPY*/0x00CC0020);
            }
            else
            {
                // stretch the image
                SE.B(A, B.HB, B.JB, B.TB, B.UB, memoryDc, C.HB, C.JB, C.TB, C.UB, /*SRCCOPY*/0x00CC0020);
            }
        }

        public void UB(IntPtr A, int B, int C, int D, int E, int F, int G, int H, int I)
        {
            if (D == H && E == I)
            {
                SE.A(A, B, C, D, E, memoryDc, F, G, /*SRCCOPY*/0x00CC0020);
            }
            else
            {
                // stretch the image
                SE.B(A, B, C, D, E, memoryDc, F, G, H, I, /*SRCCOPY*/0x00CC0020);
            }
        }

        public void UB(IntPtr A, OC B)
        {
            // colorkey the source image
            SE.A(A, 0, 0, requestedSize.Width, requestedSize.Height, memoryDc, 0, 0, requestedSize.Width, requestedSize.Height, B.Z);
        }

        public void UB(IntPtr A, int B)
        {
            SE.QE nm;
            nm.A = 0;
            nm.B = 0;
            // The byte cast keeps only the low 8 bits of the constant alpha, so 255 is opaque and
            // 256 wraps to 0.
            nm.C = (byte)B;
            nm.D = 1;

            // blend the source image
            // AlphaBlend( IntPtr DestinationDeviceContext, int Destination X, int Destination Y, int width, int height, IntPtr SourceDeviceContext, int X-source, int Y-source, int width, int height, BLENDFUNCTION blendfunc );
            SE.A(A, 0, 0, requestedSize.Width, requestedSize.Height, memoryDc, 0, 0, requestedSize.Width, requestedSize.Height, nm);
        }

        public void UB(IntPtr A, RD B, OC C)
        {
            SE.A(A, B.HB, B.JB, B.TB, B.UB, memoryDc, B.HB, B.JB, B.TB, B.UB, C.Z);
        }

        public void UB(IntPtr A, RD B, int C)
        {
            SE.QE nm;
            nm.A = 0;
            nm.B = 0;
            nm.C = (byte)C;
            nm.D = 1;
            SE.A(A, B.HB, B.JB, B.TB, B.UB, memoryDc, B.HB, B.JB, B.TB, B.UB, nm);
        }

        public void UB(IntPtr A, int B, int C, OC D)
        {
            // colorkey the source image
            SE.A(A, B, C, requestedSize.Width, requestedSize.Height, memoryDc, 0, 0, requestedSize.Width, requestedSize.Height, D.Z);
        }

        public void UB(IntPtr A, int B, int C, int D)
        {
            SE.QE nm;
            nm.A = 0;
            nm.B = 0;
            nm.C = (byte)D;
            nm.D = 1;
            SE.A(A, B, C, requestedSize.Width, requestedSize.Height, memoryDc, 0, 0, requestedSize.Width, requestedSize.Height, nm);
        }

        public void UB(IntPtr A, int B, int C, int D, int E, OC F)
        {
            SE.A(A, B, C, requestedSize.Width, requestedSize.Height, memoryDc, D, E, requestedSize.Width, requestedSize.Height, F.Z);
        }

        public void UB(IntPtr A, int B, int C, int D, int E, int F)
        {
            SE.QE nm;
            nm.A = 0;
            nm.B = 0;
            nm.C = (byte)F;
            nm.D = 1;
            SE.A(A, B, C, requestedSize.Width, requestedSize.Height, memoryDc, D, E, requestedSize.Width, requestedSize.Height, nm);
        }

        public void UB(IntPtr A, int B, int C, RD D, OC E)
        {
            SE.A(A, B, C, D.TB, D.UB, memoryDc, D.HB, D.JB, D.TB, D.UB, E.Z);
        }

        public void UB(IntPtr A, int B, int C, RD D, int E)
        {
            SE.QE nm;
            nm.A = 0;
            nm.B = 0;
            nm.C = (byte)E;
            nm.D = 1;
            SE.A(A, B, C, D.TB, D.UB, memoryDc, D.HB, D.JB, D.TB, D.UB, nm);
        }

        public void UB(IntPtr A, RD B, int C, int D, OC E)
        {
            SE.A(A, B.HB, B.JB, B.TB, B.UB, memoryDc, C, D, B.TB, B.UB, E.Z);
        }

        public void UB(IntPtr A, RD B, int C, int D, int E)
        {
            SE.QE nm;
            nm.A = 0;
            nm.B = 0;
            nm.C = (byte)E;
            nm.D = 1;
            SE.A(A, B.HB, B.JB, B.TB, B.UB, memoryDc, C, D, B.TB, B.UB, nm);
        }

        public void UB(IntPtr A, RD B, RD C, OC D)
        {
            SE.A(A, B.HB, B.JB, B.TB, B.UB, memoryDc, C.HB, C.JB, C.TB, C.UB, D.Z);
        }

        public void UB(IntPtr A, RD B, RD C, int D)
        {
            SE.QE nm;
            nm.A = 0;
            nm.B = 0;
            nm.C = (byte)D;
            nm.D = 1;
            SE.A(A, B.HB, B.JB, B.TB, B.UB, memoryDc, C.HB, C.JB, C.TB, C.UB, nm);
        }

        public void VB(EF A)
        {
            // The image is selected into the spare desktop DC only for the copy, and the previous
            // object is selected back so the image can be selected elsewhere.
            IntPtr nm = SE.C(desktopDc, A.FB);
            SE.A(memoryDc, 0, 0, A.CB, A.DB, desktopDc, 0, 0, /*SRCCOPY*/0x00CC0020);
            SE.C(desktopDc, nm);
        }

        public void VB(EF A, RD B, int C, int D)
        {
            IntPtr nm = SE.C(desktopDc, A.FB);
            SE.A(memoryDc, C, D, B.TB, B.UB, desktopDc, B.HB, B.JB, /*SRCCOPY*/0x00CC0020);
            SE.C(desktopDc, nm);
        }

        public void VB(EF A, RD B, RD C, System.Drawing.ContentAlignment D)
        {
            RD nm = new RD(C.TB, C.UB);

            // nm starts with the source's size and is placed within B according to the content
            // alignment, so the image is drawn unstretched at that spot.
            nm.GB(B, D);

            IntPtr om = SE.C(desktopDc, A.FB);
            SE.A(memoryDc, nm.HB, nm.JB, nm.TB, nm.UB, desktopDc, C.HB, C.JB, /*SRCCOPY*/0x00CC0020);
            SE.C(desktopDc, om);
        }

        public void VB(EF A, int B, int C)
        {
            IntPtr nm = SE.C(desktopDc, A.FB);
            SE.A(memoryDc, B, C, A.CB, A.DB, desktopDc, 0, 0, /*SRCCOPY*/0x00CC0020);
            SE.C(desktopDc, nm);
        }

        public void VB(EF A, int B, int C, RD D)
        {
            RD nm = new RD(D.TB, D.UB);
            IntPtr om = SE.C(desktopDc, A.FB);
            SE.A(memoryDc, B, C, nm.TB, nm.UB, desktopDc, D.HB, D.JB, /*SRCCOPY*/0x00CC0020);
            SE.C(desktopDc, om);
        }

        public void VB(EF A, int B)
        {
            SE.QE nm;
            nm.A = 0;
            nm.B = 0;
            nm.C = (byte)B;
            nm.D = 1;

            IntPtr om = SE.C(desktopDc, A.FB);
            SE.A(memoryDc, 0, 0, A.CB, A.DB, desktopDc, 0, 0, A.CB, A.DB, nm);
            SE.C(desktopDc, om);
        }

        public void VB(EF A, RD B, OC C)
        {
            IntPtr nm = SE.C(desktopDc, A.FB);
            SE.A(memoryDc, 0, 0, B.TB, B.UB, desktopDc, B.HB, B.JB, B.TB, B.UB, C.Z);
            SE.C(desktopDc, nm);
        }

        public void VB(EF A, int B, int C, int D)
        {
            SE.QE nm;
            nm.A = 0;
            nm.B = 0;
            nm.C = (byte)D;
            nm.D = 1;

            IntPtr om = SE.C(desktopDc, A.FB);
            SE.A(memoryDc, B, C, A.CB, A.DB, desktopDc, 0, 0, A.CB, A.DB, nm);
            SE.C(desktopDc, om);
        }

        public void VB(EF A, int B, int C, OC D)
        {
            IntPtr nm = SE.C(desktopDc, A.FB);
            SE.A(memoryDc, B, C, A.CB, A.DB, desktopDc, 0, 0, A.CB, A.DB, D.Z);
            SE.C(desktopDc, nm);
        }

        public void VB(EF A, RD B, RD C, System.Drawing.ContentAlignment D, int E)
        {
            RD nm = new RD(C.TB, C.UB);

            nm.GB(B, D);

            SE.QE om;
            om.A = 0;
            om.B = 0;
            om.C = (byte)E;
            om.D = 1;

            IntPtr pm = SE.C(desktopDc, A.FB);
            SE.A(memoryDc, nm.HB, nm.JB, nm.TB, nm.UB, desktopDc, C.HB, C.JB, C.TB, C.UB, om);
            SE.C(desktopDc, pm);
        }

        public void VB(EF A, int B, int C, RD D, int E)
        {
            RD nm = new RD(D.TB, D.UB);
            SE.QE om;
            om.A = 0;
            om.B = 0;
            om.C = (byte)E;
            om.D = 1;

            IntPtr pm = SE.C(desktopDc, A.FB);
            SE.A(memoryDc, B, C, nm.TB, nm.UB, desktopDc, D.HB, D.JB, D.TB, D.UB, om);
            SE.C(desktopDc, pm);
        }

        public void VB(EF A, RD B, RD C, System.Drawing.ContentAlignment D, OC E)
        {
            RD nm = new RD(C.TB, C.UB);

            nm.GB(B, D);
            IntPtr om = SE.C(desktopDc, A.FB);
            SE.A(memoryDc, nm.HB, nm.JB, nm.TB, nm.UB, desktopDc, C.HB, C.JB, C.TB, C.UB, E.Z);
            SE.C(desktopDc, om);
        }

        public void VB(EF A, int B, int C, RD D, OC E)
        {
            RD nm = new RD(D.TB, D.UB);

            IntPtr om = SE.C(desktopDc, A.FB);
            SE.A(memoryDc, B, C, nm.TB, nm.UB, desktopDc, D.HB, D.JB, D.TB, D.UB, E.Z);
            SE.C(desktopDc, om);
        }

        public void WB(EF A, RD B, RD C, OJ D, bool E)
        {
            IntPtr nm = SE.C(desktopDc, A.FB); // select image subcell

            // downsize rectangles to keep from drawing bad images...
            double om;

            // When the left and right insets together exceed the target width, both are scaled
            // down by the same ratio. For example, insets of 20 and 20 (sum 40) on a 30-pixel
            // target scale by 0.75 to 15 and 15. The casts truncate, so the scaled sum may be a
            // pixel short.
            if (D.O > B.TB)
            {
                om = (double)B.TB / D.O;
                D.K = (int)(om * D.K);
                D.M = (int)(om * D.M);
            }

            double pm;

            // Same proportional scaling for the top and bottom insets against the target height.
            if (D.P > B.UB)
            {
                pm = (double)B.UB / D.P;
                D.L = (int)(pm * D.L);
                D.N = (int)(pm * D.N);
            }

            // These are the source's middle height and width once the insets are removed. A zero
            // or negative value is replaced by 1 in the copies below so that a stretch never has
            // an empty source.
            int im = C.UB - D.P;
            int dm = C.TB - D.O;

            // draw left beam
            if (D.K > 0)
            {
                // The beam is stretched from the source middle height to the target middle height;
                // the insets stay unscaled.
                SE.B(memoryDc, B.IB, B.KB + D.L, D.K, B.UB - D.P, desktopDc, C.IB, C.KB + D.L, D.K, im > 0 ? im : 1, /*SRCCOPY*/0x00CC0020);
            }

            // draw right beam
            if (D.M > 0)
            {
                SE.B(memoryDc, B.LB - D.M, B.KB + D.L, D.M, B.UB - D.P, desktopDc, C.LB - D.M, C.KB + D.L, D.M, im > 0 ? im : 1, /*SRCCOPY*/0x00CC0020);
            }

            // draw bottom beam
            if (D.N > 0)
            {
                SE.B(memoryDc, B.IB + D.K, B.MB - D.N, B.TB - D.O, D.N, desktopDc, C.IB + D.K, C.MB - D.N, dm > 0 ? dm : 1, D.N, /*SRCCOPY*/0x00CC0020);

                if (D.K > 0)
                {
                    // draw left end-piece
                    SE.A(memoryDc, B.IB, B.MB - D.N, D.K, D.N, desktopDc, C.IB, C.MB - D.N, /*SRCCOPY*/0x00CC0020);
                }

                if (D.M > 0)
                {
                    // draw right end-piece
                    SE.A(memoryDc, B.LB - D.M, B.MB - D.N, D.M, D.N, desktopDc, C.LB - D.M, C.MB - D.N, /*SRCCOPY*/0x00CC0020);
                }
            }

            // draw top beam
            if (D.L > 0)
            {
                SE.B(memoryDc, B.IB + D.K, B.KB, B.TB - D.O, D.L, desktopDc, C.IB + D.K, C.KB, dm > 0 ? dm : 1, D.L, /*SRCCOPY*/0x00CC0020);

                if (D.K > 0)
                {
                    // draw left end-piece
                    SE.A(memoryDc, B.IB, B.KB, D.K, D.L, desktopDc, C.IB, C.KB, /*SRCCOPY*/0x00CC0020);
                }

                if (D.M > 0)
                {
                    // draw right end-piece
                    SE.A(memoryDc, B.LB - D.M, B.KB, D.M, D.L, desktopDc, C.LB - D.M, C.KB, /*SRCCOPY*/0x00CC0020);
                }
            }

            // only draw the center when not asked to skip it
            if (!E)
            {
                // strech center image to fill this control
                C.Q(D);

                if (dm <= 0)
                {
                    C.TB = 1;
                }

                if (im <= 0)
                {
                    C.UB = 1;
                }

                B.Q(D);

                SE.B(memoryDc, B.IB, B.KB, B.TB, B.UB, desktopDc, C.IB, C.KB, C.TB, C.UB, /*SRCCOPY*/0x00CC0020);
            }

            // restore context dc
            SE.C(desktopDc, nm);
        }

        public void WB(EF A, RD B, RD C, OJ D, OC E, bool F)
        {
            IntPtr nm = SE.C(desktopDc, A.FB); // select image subcell

            // downsize rectangles to keep from drawing bad images...
            double om;

            if (D.O > B.TB)
            {
                om = (double)B.TB / D.O;
                D.K = (int)(om * D.K);
                D.M = (int)(om * D.M);
            }

            double pm;

            if (D.P > B.UB)
            {
                pm = (double)B.UB / D.P;
                D.L = (int)(pm * D.L);
                D.N = (int)(pm * D.N);
            }

            int im = C.UB - D.P;
            int dm = C.TB - D.O;

            // draw left beam
            if (D.K > 0)
            {
                SE.A(memoryDc, B.IB, B.KB + D.L, D.K, B.UB - D.P, desktopDc, C.IB, C.KB + D.L, D.K, im > 0 ? im : 1, E.Z);
            }

            // draw right beam
            if (D.M > 0)
            {
                SE.A(memoryDc, B.LB - D.M, B.KB + D.L, D.M, B.UB - D.P, desktopDc, C.LB - D.M, C.KB + D.L, D.M, im > 0 ? im : 1, E.Z);
            }

            if (D.L > 0)
            {
                SE.A(memoryDc, B.IB + D.K, B.KB, B.TB - D.O, D.L, desktopDc, C.IB + D.K, C.KB, dm > 0 ? dm : 1, D.L, E.Z);

                if (D.K > 0)
                {
                    // draw left end-piece
                    SE.A(memoryDc, B.IB, B.KB, D.K, D.L, desktopDc, C.IB, C.KB, D.K, D.L, E.Z);
                }

                if (D.M > 0)
                {
                    // draw right end-piece
                    SE.A(memoryDc, B.LB - D.M, B.KB, D.M, D.L, desktopDc, C.LB - D.M, C.KB, D.M, D.L, E.Z);
                }
            }

            if (D.N > 0)
            {
                SE.A(memoryDc, B.IB + D.K, B.MB - D.N, B.TB - D.O, D.N, desktopDc, C.IB + D.K, C.MB - D.N, dm > 0 ? dm : 1, D.N, E.Z);

                if (D.K > 0)
                {
                    // draw left end-piece
                    SE.A(memoryDc, B.IB, B.MB - D.N, D.K, D.N, desktopDc, C.IB, C.MB - D.N, D.K, D.N, E.Z);
                }

                if (D.M > 0)
                {
                    // draw right end-piece
                    SE.A(memoryDc, B.LB - D.M, B.MB - D.N, D.M, D.N, desktopDc, C.LB - D.M, C.MB - D.N, D.M, D.N, E.Z);
                }
            }

            // only draw the center when not asked to skip it
            if (!F)
            {
                // strech center image to fill this control
                C.Q(D);

                if (dm <= 0)
                {
                    C.TB = 1;
                }

                if (im <= 0)
                {
                    C.UB = 1;
                }

                B.Q(D);

                SE.A(memoryDc, B.IB, B.KB, B.TB, B.UB, desktopDc, C.IB, C.KB, C.TB, C.UB, E.Z);
            }

            // restore context dc
            SE.C(desktopDc, nm);
        }

        public void WB(EF A, RD B, RD C, OJ D, int E, bool F)
        {
            IntPtr nm = SE.C(desktopDc, A.FB); // select image subcell

            // blend the image!
            SE.QE om;
            om.A = 0;
            om.B = 0;
            om.C = (byte)E;
            om.D = 1;

            // downsize rectangles to keep from drawing bad images...
            double pm;

            if (D.O > B.TB)
            {
                pm = (double)B.TB / D.O;
                D.K = (int)(pm * D.K);
                D.M = (int)(pm * D.M);
            }

            double im;

            if (D.P > B.UB)
            {
                im = (double)B.UB / D.P;
                D.L = (int)(im * D.L);
                D.N = (int)(im * D.N);
            }

            int dm = C.UB - D.P;
            int fm = C.TB - D.O;

            // draw left beam
            if (D.K > 0)
            {
                SE.A(memoryDc, B.IB, B.KB + D.L, D.K, B.UB - D.P, desktopDc, C.IB, C.KB + D.L, D.K, dm > 0 ? dm : 1, om);
            }

            // draw right beam
            if (D.M > 0)
            {
                SE.A(memoryDc, B.LB - D.M, B.KB + D.L, D.M, B.UB - D.P, desktopDc, C.LB - D.M, C.KB + D.L, D.M, dm > 0 ? dm : 1, om);
            }

            if (D.L > 0)
            {
                SE.A(memoryDc, B.IB + D.K, B.KB, B.TB - D.O, D.L, desktopDc, C.IB + D.K, C.KB, fm > 0 ? fm : 1, D.L, om);

                if (D.K > 0)
                {
                    // draw left end-piece
                    SE.A(memoryDc, B.IB, B.KB, D.K, D.L, desktopDc, C.IB, C.KB, D.K, D.L, om);
                }

                if (D.M > 0)
                {
                    // draw right end-piece
                    SE.A(memoryDc, B.LB - D.M, B.KB, D.M, D.L, desktopDc, C.LB - D.M, C.KB, D.M, D.L, om);
                }
            }

            if (D.N > 0)
            {
                SE.A(memoryDc, B.IB + D.K, B.MB - D.N, B.TB - D.O, D.N, desktopDc, C.IB + D.K, C.MB - D.N, fm > 0 ? fm : 1, D.N, om);

                if (D.K > 0)
                {
                    // draw left end-piece
                    SE.A(memoryDc, B.IB, B.MB - D.N, D.K, D.N, desktopDc, C.IB, C.MB - D.N, D.K, D.N, om);
                }

                if (D.M > 0)
                {
                    // draw right end-piece
                    SE.A(memoryDc, B.LB - D.M, B.MB - D.N, D.M, D.N, desktopDc, C.LB - D.M, C.MB - D.N, D.M, D.N, om);
                }
            }

            // only draw the center when not asked to skip it
            if (!F)
            {
                // strech center image to fill this control
                C.Q(D);

                if (fm <= 0)
                {
                    C.TB = 1;
                }

                if (dm <= 0)
                {
                    C.UB = 1;
                }

                B.Q(D);

                SE.A(memoryDc, B.IB, B.KB, B.TB, B.UB, desktopDc, C.IB, C.KB, C.TB, C.UB, om);
            }

            // restore context dc
            SE.C(desktopDc, nm);
        }

        public void WB(EF A, RD B, RD C)
        {
            // A zero source width or height would give the stretch an empty source, so each is
            // raised to 1. Negative values are passed through unchanged.
            if (C.TB == 0)
            {
                C.TB = 1; //Demand a non-empty rectangle!
            }

            if (C.UB == 0)
            {
                C.UB = 1;
            }

            IntPtr nm = SE.C(desktopDc, A.FB);
            SE.B(memoryDc, B.HB, B.JB, B.TB, B.UB, desktopDc, C.HB, C.JB, C.TB, C.UB, /*SRCCOPY*/0x00CC0020);
            SE.C(desktopDc, nm);
        }

        public void WB(EF A, RD B, RD C, int D)
        {
            SE.QE nm;
            nm.A = 0;
            nm.B = 0;
            nm.C = (byte)D;
            nm.D = 1;

            if (C.TB == 0)
            {
                C.TB = 1; //Demand a non-empty rectangle!
            }

            if (C.UB == 0)
            {
                C.UB = 1;
            }

            IntPtr om = SE.C(desktopDc, A.FB);
            SE.A(memoryDc, B.HB, B.JB, B.TB, B.UB, desktopDc, C.HB, C.JB, C.TB, C.UB, nm);
            SE.C(desktopDc, om);
        }

        public void WB(EF A, RD B, RD C, OC D)
        {
            //Process the image.
            if (C.TB == 0)
            {
                C.TB = 1; //Demand a non-empty rectangle!
            }

            if (C.UB == 0)
            {
                C.UB = 1;
            }

            IntPtr nm = SE.C(desktopDc, A.FB);
            SE.A(memoryDc, B.HB, B.JB, B.TB, B.UB, desktopDc, C.HB, C.JB, C.TB, C.UB, D.Z);

            SE.C(desktopDc, nm);
        }

        public void XB(EF A, RD B, RD C, TD D)
        {
            // The cached image is selected into the desktop DC for the duration of the tiling and
            // restored afterwards.
            IntPtr nm = SE.C(desktopDc, A.FB); // select cached image
            this.XB(desktopDc, B, C, D);
            SE.C(desktopDc, nm);
        }

        public void XB(EF A, RD B, RD C, OJ D, bool E)
        {
            // nm is overwritten before each use and only names the source strip passed to the
            // tiler.
            RD nm = RD.K;

            IntPtr om = SE.C(desktopDc, A.FB);

            // fixup image if total of insets is greater than the size of the image..
            if (D.O > B.TB)
            {
                D.K = B.TB / 2;
                D.M = B.TB - D.K;
            }

            if (D.P > B.UB)
            {
                D.L = B.UB / 2;
                D.N = B.UB - D.L;
            }

            // Corners are copied at their own size, while the edges between them are tiled, not
            // stretched: horizontally for the top and bottom and vertically for the sides.
            if (D.L > 0)
            {
                if (D.K > 0)
                {
                    SE.A(memoryDc, B.IB, B.KB, D.K, D.L, desktopDc, C.IB, C.KB, /*SRCCOPY*/0x00CC0020);
                }

                if (D.M > 0)
                {
                    SE.A(memoryDc, B.LB - D.M, B.KB, D.M, D.L, desktopDc, C.LB - D.M, C.KB, /*SRCCOPY*/0x00CC0020);
                }

                // stretch intermediate image horizontally from product of subimage
                nm = new RD(C.IB + D.K, C.KB, C.LB - D.M, C.KB + D.L);
                this.XB(desktopDc, new RD(B.IB + D.K, B.KB, B.LB - D.M, B.KB + D.L), nm, TD.B);
            }

            if (D.N > 0)
            {
                if (D.K > 0)
                {
                    SE.A(memoryDc, B.IB, B.MB - D.N, D.K, D.N, desktopDc, C.IB, C.MB - D.N, /*SRCCOPY*/0x00CC0020);
                }

                if (D.M > 0)
                {
                    SE.A(memoryDc, B.LB - D.M, B.MB - D.N, D.M, D.N, desktopDc, C.LB - D.M, C.MB - D.N, /*SRCCOPY*/0x00CC0020);
                }

                // stretch intermediate image horizontally from product of subimage
                nm = new RD(C.IB + D.K, C.MB - D.N, C.LB - D.M, C.MB);

                this.XB(desktopDc, new RD(B.IB + D.K, B.MB - D.N, B.LB - D.M, B.MB), nm, TD.B);
            }

            if (D.K > 0)
            {
                // stretch intermediate image vertically from product of subimage
                nm = new RD(C.IB, C.KB + D.L, C.IB + D.K, C.MB - D.N);
                this.XB(desktopDc, new RD(B.IB, B.KB + D.L, B.IB + D.K, B.MB - D.N), nm, TD.C);
            }

            if (D.M > 0)
            {
                // stretch intermediate image vertically from product of subimage
                nm = new RD(C.LB - D.M, C.KB + D.L, C.LB, C.MB - D.N);

                this.XB(desktopDc, new RD(B.LB - D.M, B.KB + D.L, B.LB, B.MB - D.N), nm, TD.C);
            }

            // The centre is tiled in both directions. Insets are removed from both the source and
            // the target first.
            if (!E)
            {
                //draw the remaining center bit if we were asked...
                C.Q(D);
                B.Q(D);

                this.XB(desktopDc, B, C, TD.A);
            }
            SE.C(desktopDc, om);
        }

        public void XB(EF A, RD B, RD C, OJ D, OC E, bool F)
        {
            RD nm = RD.K;

            IntPtr om = SE.C(desktopDc, A.FB);

            // fixup image if total of insets is greater than the size of the image..
            if (D.O > B.TB)
            {
                D.K = B.TB / 2;
                D.M = B.TB - D.K;
            }

            if (D.P > B.UB)
            {
                D.L = B.UB / 2;
                D.N = B.UB - D.L;
            }

            if (D.L > 0)
            {
                if (D.K > 0)
                {
                    SE.A(memoryDc, B.IB, B.KB, D.K, D.L, desktopDc, C.IB, C.KB, D.K, D.L, E.Z);
                }

                if (D.M > 0)
                {
                    SE.A(memoryDc, B.LB - D.M, B.KB, D.M, D.L, desktopDc, C.LB - D.M, C.KB, D.M, D.L, E.Z);
                }

                // stretch intermediate image horizontally from product of subimage
                nm = new RD(C.IB + D.K, C.KB, C.LB - D.M, C.KB + D.L);
                this.XB(desktopDc, new RD(B.IB + D.K, B.KB, B.LB - D.M, B.KB + D.L), nm, TD.B, E);
            }

            if (D.N > 0)
            {
                if (D.K > 0)
                {
                    SE.A(memoryDc, B.IB, B.MB - D.N, D.K, D.N, desktopDc, C.IB, C.MB - D.N, D.K, D.N, E.Z);
                }

                if (D.M > 0)
                {
                    SE.A(memoryDc, B.LB - D.M, B.MB - D.N, D.M, D.N, desktopDc, C.LB - D.M, C.MB - D.N, D.M, D.N, E.Z);
                }

                // stretch intermediate image horizontally from product of subimage
                nm = new RD(C.IB + D.K, C.MB - D.N, C.LB - D.M, C.MB);

                this.XB(desktopDc, new RD(B.IB + D.K, B.MB - D.N, B.LB - D.M, B.MB), nm, TD.B, E);
            }

            if (D.K > 0)
            {
                // stretch intermediate image vertically from product of subimage
                nm = new RD(C.IB, C.KB + D.L, C.IB + D.K, C.MB - D.N);
                this.XB(desktopDc, new RD(B.IB, B.KB + D.L, B.IB + D.K, B.MB - D.N), nm, TD.C, E);
            }

            if (D.M > 0)
            {
                // stretch intermediate image vertically from product of subimage
                nm = new RD(C.LB - D.M, C.KB + D.L, C.LB, C.MB - D.N);

                this.XB(desktopDc, new RD(B.LB - D.M, B.KB + D.L, B.LB, B.MB - D.N), nm, TD.C, E);
            }

            if (!F)
            {
                //draw the remaining center bit if we were asked...
                C.Q(D);
                B.Q(D);

                this.XB(desktopDc, B, C, TD.A, E);
            }
            SE.C(desktopDc, om);
        }

        public void XB(EF A, RD B, RD C, OJ D, int E, bool F)
        {
            RD nm = RD.K;

            SE.QE om;
            om.A = 0;
            om.B = 0;
            om.C = (byte)E;
            om.D = 1;

            IntPtr pm = SE.C(desktopDc, A.FB);

            // fixup image if total of insets is greater than the size of the image..
            if (D.O > B.TB)
            {
                D.K = B.TB / 2;
                D.M = B.TB - D.K;
            }

            if (D.P > B.UB)
            {
                D.L = B.UB / 2;
                D.N = B.UB - D.L;
            }

            if (D.L > 0)
            {
                if (D.K > 0)
                {
                    SE.A(memoryDc, B.IB, B.KB, D.K, D.L, desktopDc, C.IB, C.KB, D.K, D.L, om);
                }

                if (D.M > 0)
                {
                    SE.A(memoryDc, B.LB - D.M, B.KB, D.M, D.L, desktopDc, C.LB - D.M, C.KB, D.M, D.L, om);
                }

                // stretch intermediate image horizontally from product of subimage
                nm = new RD(C.IB + D.K, C.KB, C.LB - D.M, C.KB + D.L);

                this.XB(desktopDc, new RD(B.IB + D.K, B.KB, B.LB - D.M, B.KB + D.L), nm, TD.B, E);
            }

            if (D.N > 0)
            {
                if (D.K > 0)
                {
                    SE.A(memoryDc, B.IB, B.MB - D.N, D.K, D.N, desktopDc, C.IB, C.MB - D.N, D.K, D.N, om);
                }

                if (D.M > 0)
                {
                    SE.A(memoryDc, B.LB - D.M, B.MB - D.N, D.M, D.N, desktopDc, C.LB - D.M, C.MB - D.N, D.M, D.N, om);
                }

                // stretch intermediate image horizontally from product of subimage
                nm = new RD(C.IB + D.K, C.MB - D.N, C.LB - D.M, C.MB);

                this.XB(desktopDc, new RD(B.IB + D.K, B.MB - D.N, B.LB - D.M, B.MB), nm, TD.B, E);
            }

            if (D.K > 0)
            {
                // stretch intermediate image vertically from product of subimage
                nm = new RD(C.IB, C.KB + D.L, C.IB + D.K, C.MB - D.N);
                this.XB(desktopDc, new RD(B.IB, B.KB + D.L, B.IB + D.K, B.MB - D.N), nm, TD.C, E);
            }

            if (D.M > 0)
            {
                // stretch intermediate image vertically from product of subimage
                nm = new RD(C.LB - D.M, C.KB + D.L, C.LB, C.MB - D.N);
                this.XB(desktopDc, new RD(B.LB - D.M, B.KB + D.L, B.LB, B.MB - D.N), nm, TD.C, E);
            }

            if (!F)
            {
                //draw the remaining center bit if we were asked...
                C.Q(D);
                B.Q(D);

                this.XB(desktopDc, B, C, TD.A, E);
            }

            SE.C(desktopDc, pm);
        }

        public void XB(IntPtr A, RD B, RD C, TD D)
        {
            // A zero or negative source size would make the doubling loops in YB add zero forever,
            // so each side is forced to at least 1.
            if (C.TB <= 0)
            {
                C.TB = 1;
            }

            if (C.UB <= 0)
            {
                C.UB = 1;
            }

            // Only when the target is larger than the source is tiling needed. Tiling happens on
            // the scratch surface at its origin, and the result is copied back here at B's
            // original offset. Otherwise one plain copy from the source is enough.
            if (B.TB > C.TB || B.UB > C.UB)
            {
                // Setting the scratch size only ever grows its bitmap, so a scratch surface reused
                // across many calls keeps its largest size.
                scratchSurface.ZB = B.SB;

                SD nm = B.OB; //Shift the processing window...
                // B is moved to the origin so that tiling on the scratch surface starts at 0,0; nm
                // keeps the offset for the copy back.
                B.U(-nm.N, -nm.O);
                scratchSurface.YB(A, B, C, D);
                scratchSurface.UB(memoryDc, nm.N, nm.O);
            }
            else
            {
                SE.A(memoryDc, B.HB, B.JB, B.TB, B.UB, A, C.HB, C.JB, /*SRCCOPY*/0x00CC0020);
            }
        }

        public void XB(IntPtr A, RD B, RD C, TD D, OC E)
        {
            if (C.TB <= 0)
            {
                C.TB = 1;
            }

            if (C.UB <= 0)
            {
                C.UB = 1;
            }

            if (B.TB > C.TB || B.UB > C.UB)
            {
                scratchSurface.ZB = B.SB;

                SD nm = B.OB; //Shift the processing window...
                B.U(-nm.N, -nm.O);
                scratchSurface.YB(A, B, C, D);
                scratchSurface.UB(memoryDc, nm.N, nm.O, E);
            }
            else
            {
                SE.A(memoryDc, B.HB, B.JB, B.TB, B.UB, A, C.HB, C.JB, B.TB, B.UB, E.Z);
            }
        }

        public void XB(IntPtr A, RD B, RD C, TD D, int E)
        {
            if (C.TB <= 0)
            {
                C.TB = 1;
            }

            if (C.UB <= 0)
            {
                C.UB = 1;
            }

            if (B.TB > C.TB || B.UB > C.UB)
            {
                scratchSurface.ZB = B.SB;

                SD nm = B.OB; //Shift the processing window...
                B.U(-nm.N, -nm.O);
                scratchSurface.YB(A, B, C, D);
                scratchSurface.UB(memoryDc, nm.N, nm.O, E);
            }
            else
            {
                SE.QE om;
                om.A = 0;
                om.B = 0;
                om.C = (byte)E;
                om.D = 1;

                SE.A(memoryDc, B.HB, B.JB, B.TB, B.UB, A, C.HB, C.JB, B.TB, B.UB, om);
            }
        }

        /// <summary>
        /// Tiles the source C into B on this surface, starting at B's origin. The first copy is
        /// clipped to the smaller of the two sizes, and every later copy reads back from this
        /// surface, so the source DC is read only once.
        /// </summary>
        public void YB(IntPtr A, RD B, RD C, TD D)
        {
            // copy the source tile to the destination...
            SE.A(memoryDc, B.HB, B.JB, Math.Min(B.TB, C.TB), Math.Min(B.UB, C.UB), A, C.HB, C.JB, /*SRCCOPY*/0x00CC0020);

            // fill in in the width plane...
            if ((D == TD.B) || (D == default(TD)))
            {
                // Each pass copies everything tiled so far, so the filled width doubles per call.
                // A 10-pixel tile over 75 pixels copies at offsets 10, 20 and 40 (widths 10, 20
                // and 35), which is three copies instead of seven. The last copy is trimmed with
                // Math.Min so it never runs past the target width.
                for (int nm = C.TB; B.TB > nm; nm += nm)
                {
                    // repeat what we have so far - left to right
                    SE.A(memoryDc, B.HB + nm, B.JB, Math.Min(B.TB - nm, nm), C.UB, memoryDc, B.HB, B.JB, /*SRCCOPY*/0x00CC0020);
                }
            }

            // fill in in the height plane...
            if (D == TD.C)
            {
                // Same doubling as the width plane, but downwards and only one tile wide. A
                // 12-pixel tile over 50 pixels copies at offsets 12 and 24 (heights 12 and 24),
                // then stops because 48 is not below 50... wait, 48 < 50, so a third copy of 2
                // pixels is made at offset 48.
                for (int om = C.UB; B.UB > om; om += om)
                {
                    // repeat what we have so far - top to bottom
                    SE.A(memoryDc, B.HB, B.JB + om, C.TB, Math.Min(B.UB - om, om), memoryDc, B.HB, B.JB, /*SRCCOPY*/0x00CC0020);
                }
            }

            // fill in overflow plane
            if (D == default(TD))
            {
                // In the default mode the width pass has already filled a full-width strip, so the
                // rows double using the whole target width, not just one tile.
                for (int pm = C.UB; B.UB > pm; pm += pm)
                {
                    // repeat what we have so far - top to bottom
                    SE.A(memoryDc, B.HB, B.JB + pm, B.TB, Math.Min(B.UB - pm, pm), memoryDc, B.HB, B.JB, /*SRCCOPY*/0x00CC0020);
                }
            }
        }

        /// <summary>
        /// Retrieve the dimensions of this double-buffer.
        /// </summary>
        /// <remarks>The buffer only grows; setting a smaller size keeps the existing bitmap.</remarks>
        public Size ZB
        {
            get { return requestedSize; }
            set
            {
                // The buffer only grows. A zero or negative width or height leaves that side of
                // the requested size as it was. For example, with a 200x100 buffer, asking for
                // 150x300 makes the requested size 150x300 and reallocates at 200x300.
                if (value != requestedSize)
                {
                    if (value.Width > 0)
                    {
                        requestedSize.Width = value.Width;
                    }

                    if (value.Height > 0)
                    {
                        requestedSize.Height = value.Height;
                    }

                    if (requestedSize.Width > bufferSize.Width || requestedSize.Height > bufferSize.Height)
                    {
                        // Each side takes the larger of the requested and current buffer size, so
                        // growing one side never shrinks the other.
                        int nm = (requestedSize.Width > bufferSize.Width) ? requestedSize.Width : bufferSize.Width;
                        int om = (requestedSize.Height > bufferSize.Height) ? requestedSize.Height : bufferSize.Height;

                        ResizeBuffer(new Size(nm, om));
                    }
                }
            }
        }

        /// <summary>
        /// The effective size of the buffer.
        /// </summary>
        /// <remarks>This is not how much we are actually using in our surface...</remarks>
        public Size AC {
            get { return bufferSize; }
        }

        public int BC
        {
            // Bytes per row at 32 bits per pixel. A buffer 100 pixels wide gives 400 bytes; at 4
            // bytes per pixel no row padding is needed.
            get { return (bufferSize.Width * BitsPerPixel) / 8; }
        }

        /// <summary>
        /// Width of the surface
        /// </summary>
        public int CC
        {
            get { return (requestedSize.Width); }
        }

        /// <summary>
        /// Height of the surface
        /// </summary>
        public int DC
        {
            get { return (requestedSize.Height); }
        }

        /// <summary>
        /// Retrieve the last clipping rectangle of our drawing surface
        /// </summary>
        public RD EC
        {
            get { return clipBounds; }
        }

        public SD FC
        {
            get
            {
                SE.HE nm;
                nm = new SE.HE();
                // The current position in the memory DC is returned in nm.
                SE.B(memoryDc, ref nm);

                return new SD(nm.A, nm.B);
            }
        }

        /// <summary>
        /// Retrieve the HDC handle to identify our graphics engine.
        /// </summary>
        public IntPtr GC
        {
            get { return memoryDc; }
        }

        /// <summary>Retrieve the pointer to the bitmap bits (returned from the call to CreateDIBSection(...)).</summary>
        public IntPtr HC
        {
            get { return dibBits; }
        }

        public bool IC
        {
            get { return disposed; }
        }

        public bool JC
        {
            // The surface counts as empty once its DC is gone or its requested size has no area.
            get { return (memoryDc == IntPtr.Zero) || requestedSize.IsEmpty; }
        }
    }
}
