/*
 * Skins a native window whose whole client area is painted by the skin. Erasing is answered as
 * done without drawing. Painting opens with MB.A, draws the skin's WC picture over the window
 * rectangle when the paint rectangle's J holds, and always closes with MB.qx. The skin arrives
 * through CJ, and hit testing is answered with a fixed value.
 */
namespace A {
    using System;
    using System.Windows.Forms;
    internal sealed class MK : XB {
        private YE skin;

        public MK(IntPtr A) : base(A) {
        }

        protected override void KJ(ref XB.VB A) {
            switch (A.gz) {
                case 15:
                    this.OnPaint(ref A);
                    break;

                case 20:
                    this.OnEraseBackground(ref A);
                    break;

                case 0x84:
                    this.OnNcHitTest(ref A);
                    break;

                default:
                    base.KJ(ref A);
                    break;
            }
        }

        private void OnPaint(ref XB.VB A) {
            MB.u paint;
            IntPtr ptr = MB.A(A.A, out paint);
            RD rect = TJ.M(paint.ek);
            if (rect.J) {
                RD rect2 = TJ.Y(A.A);
                UD graphics = this.skin.IB(rect2.SB);
                graphics.V(ptr);
                this.skin.WC(graphics, rect2, LG.A);
                graphics.W(ptr);
            }
            // The paint cycle is closed even when nothing was drawn, so every MB.A call is paired.
            MB.qx(A.A, ref paint);
            A.D = IntPtr.Zero;
        }

        private void OnEraseBackground(ref XB.VB A) {
            A.D = new IntPtr(1);
        }

        private void OnNcHitTest(ref XB.VB A) {
            // Every hit test gets 0x11, whatever the point.
            A.D = new IntPtr(0x11);
        }

        public override object CJ {
            get {
                return this.skin;
            }
            set {
                this.skin = (YE) value;
                base.CJ = value;
            }
        }

        protected override void LJ(bool A) {
            if (A && !this.EJ) {
                this.skin = null;
            }
            base.LJ(A);
        }

        protected override void OJ(IntPtr A) {
            base.OJ(A);
        }
    }
}
