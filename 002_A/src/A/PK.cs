/*
 * Skins a native window on top of the YB base. Two color messages are answered with the skin's
 * colors and a handle from the skin. The frame value in VM.OD and the border drawn in BK follow
 * the window's style bits. OJ must read style and exStyle before it calls DK, because DK and BK
 * decide from these cached values.
 */
using TelsaNex.OSSkin;
namespace A {
    using System;
    using System.Windows.Forms;
    internal sealed class PK : YB {
        private WF skin;
        private int style;
        private int exStyle;

        public PK(IntPtr A) : base(A, new TC()) {
        }

        protected override void KJ(ref XB.VB A) {
            int gz = A.gz;
            if ((gz == 0x9133) || (gz == 0x9138)) {
                this.OnControlColor(ref A);
            }
            else {
                base.KJ(ref A);
            }
        }

        /// <summary>
        /// Reads the style from the window on each call, not the cached field. Bit 0x8000000 sets
        /// only MB.P with FE and returns YD.H. In every other case, with or without bit 0x800, it
        /// sets MB.Q with TC and MB.P with WB and returns XB.H.
        /// </summary>
        private void OnControlColor(ref XB.VB A) {
            int windowStyle = TJ.D(this.IJ, -16);
            IntPtr hDC = A.C;
            if ((windowStyle & 0x8000000) != 0) {
                MB.P(hDC, this.skin.FE.Z);
                A.D = this.skin.YD.H;
            }
            else if ((windowStyle & 0x800) != 0) {
                MB.Q(hDC, this.skin.TC.Z);
                MB.P(hDC, this.skin.WB.Z);
                A.D = this.skin.XB.H;
            }
            else {
                MB.Q(hDC, this.skin.TC.Z);
                MB.P(hDC, this.skin.WB.Z);
                A.D = this.skin.XB.H;
            }
        }

        public override object CJ {
            get {
                return this.skin;
            }
            set {
                this.skin = (WF) value;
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
            this.style = TJ.D(A, -16);
            this.exStyle = TJ.D(A, -20);
            this.DK(this.VM);
            this.VM.DD(TJ.W(A));
        }

        /// <summary>
        /// Any of exStyle bits 0x20200 gives the skin's EE; otherwise style bit 0x800000 gives 1,
        /// and anything else gives 0. BK uses the same test to draw skin.IC or OC.O before the base
        /// drawing.
        /// </summary>
        protected override void DK(JC A) {
            base.DK(A);
            if ((this.exStyle & 0x20200) != 0) {
                A.OD = this.skin.EE;
            }
            else if ((this.style & 0x800000) != 0) {
                A.OD = 1;
            }
            else {
                A.OD = 0;
            }
        }

        protected override void BK(UD A, RD B, IntPtr C) {
            if ((this.exStyle & 0x20200) != 0) {
                this.skin.IC(A, B, GH.A);
            }
            else if ((this.style & 0x800000) != 0) {
                A.GB(B, OC.O);
            }
            base.BK(A, B, C);
        }
    }
}
