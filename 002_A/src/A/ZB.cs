/*
 * Skins a PropertyGrid. Nine grid colors are captured at construction. When a handle is attached
 * or TK runs, the system colors among them are replaced with loader-mapped colors, and the
 * originals return on detach or UK. Paint runs JL inside an ND.X/ND.Y pair when loader.QB holds,
 * and every other message goes straight to JL. OJ calls ND.V and PJ calls ND.W before the colors
 * change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace A
{
    internal sealed class ZB : OB, TB
    {
        private PropertyGrid grid = null;
        private Color[] colors = null;

        private DJ loader = null;

        public ZB(PropertyGrid control)
            : base(control)
        {
            this.grid = control;

            // The slots run from 0 BackColor to 8 ViewForeColor in the order below. Slot 0 is
            // captured, but neither ApplyColors nor RestoreColors writes it back.
            this.colors = new Color[9];

            this.colors[0] = this.grid.BackColor;
            this.colors[1] = this.grid.CategoryForeColor;
            this.colors[2] = this.grid.CommandsBackColor;
            this.colors[3] = this.grid.CommandsForeColor;
            this.colors[4] = this.grid.HelpBackColor;
            this.colors[5] = this.grid.HelpForeColor;
            this.colors[6] = this.grid.LineColor;
            this.colors[7] = this.grid.ViewBackColor;
            this.colors[8] = this.grid.ViewForeColor;
        }

        protected override void KJ(ref Message msg)
        {
            switch (msg.Msg)
            {
                case 15:
                    this.WmPaint(ref msg);
                    break;
                default:
                    this.JL(ref msg);
                    break;
            }
        }

        /// <summary>
        /// The finally passes ND.Y whatever ND.X returned, or BD.A if ND.X threw before assigning,
        /// and it runs even when JL throws.
        /// </summary>
        private void WmPaint(ref Message msg)
        {
            if (!this.loader.QB)
            {
                this.JL(ref msg);
            }
            else
            {
                BD state = BD.A;

                try
                {
                    state = ND.X(BD.CB, true);
                    this.JL(ref msg);
                }
                finally
                {
                    ND.Y(state);
                }
            }
        }

        public override object CJ
        {
            get
            {
                return this.loader;
            }
            set
            {
                this.loader = (DJ)value;
                base.CJ = value;
            }
        }

        public override void BJ()
        {
            base.BJ();

            // After base.BJ, the colors are applied again when DJ holds.
            if (this.DJ)
            {
                ((TB)this).TK();
            }
        }

        public override bool FJ
        {
            get
            {
                return true;
            }
        }

        public override bool QJ
        {
            get
            {
                return false;
            }
        }

        void TB.TK()
        {
            this.ApplyColors();
        }

        void TB.UK()
        {
            this.RestoreColors();
        }

        protected override void LJ(bool disposing)
        {
            if (disposing)
            {
                if (!this.EJ)
                {
                    this.grid = null;
                    this.loader = null;
                    this.colors = null;
                }
            }
            base.LJ(disposing);
        }

        /// <summary>
        /// Only colors that were system colors are replaced, and LineColor is set from
        /// ControlLightLight rather than from its own color. The empty catch ends at the first
        /// setter that throws, leaving the earlier colors applied.
        /// </summary>
        private void ApplyColors()
        {
            if (this.loader.TB)
            {
                try
                {
                    if (this.colors[1].IsSystemColor)
                    {
                        this.grid.CategoryForeColor = ((GC)this.loader).JB(this.colors[1].ToKnownColor()).V();
                    }
                    if (this.colors[2].IsSystemColor)
                    {
                        this.grid.CommandsBackColor = ((GC)this.loader).JB(this.colors[2].ToKnownColor()).V();
                    }
                    if (this.colors[3].IsSystemColor)
                    {
                        this.grid.CommandsForeColor = ((GC)this.loader).JB(this.colors[3].ToKnownColor()).V();
                    }
                    if (this.colors[4].IsSystemColor)
                    {
                        this.grid.HelpBackColor = ((GC)this.loader).JB(this.colors[4].ToKnownColor()).V();
                    }
                    if (this.colors[5].IsSystemColor)
                    {
                        this.grid.HelpForeColor = ((GC)this.loader).JB(this.colors[5].ToKnownColor()).V();
                    }
                    if (this.colors[6].IsSystemColor)
                    {
                        this.grid.LineColor = ((GC)this.loader).JB(KnownColor.ControlLightLight).V();
                    }
                    if (this.colors[7].IsSystemColor)
                    {
                        this.grid.ViewBackColor = ((GC)this.loader).JB(this.colors[7].ToKnownColor()).V();
                    }
                    if (this.colors[8].IsSystemColor)
                    {
                        this.grid.ViewForeColor = ((GC)this.loader).JB(this.colors[8].ToKnownColor()).V();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// All eight saved colors are written back whether or not they were replaced. A throwing
        /// setter stops the rest without an error.
        /// </summary>
        private void RestoreColors()
        {
            if (this.loader.TB)
            {
                try
                {
                    this.grid.CategoryForeColor = this.colors[1];
                    this.grid.CommandsBackColor = this.colors[2];
                    this.grid.CommandsForeColor = this.colors[3];
                    this.grid.HelpBackColor = this.colors[4];
                    this.grid.HelpForeColor = this.colors[5];
                    this.grid.LineColor = this.colors[6];
                    this.grid.ViewBackColor = this.colors[7];
                    this.grid.ViewForeColor = this.colors[8];
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Invalidate(true) also repaints child controls, so the new colors show at once. PJ does
        /// the same after restoring.
        /// </summary>
        protected override void OJ(IntPtr handle)
        {
            base.OJ(handle);

            ND.V(this);

            this.ApplyColors();
            this.grid.Invalidate(true);
        }

        protected override void PJ(IntPtr handle)
        {
            base.PJ(handle);

            ND.W(this);

            this.RestoreColors();
            this.grid.Invalidate(true);
        }
    }
}
