/*
 * Skins a Windows Forms TextBox by answering the messages routed to WmCtlColorEdit and
 * WmCtlColorStatic. Each handler sets text and background colours on the DC passed in WParam and
 * returns a brush handle in Result. While GJ is true, every message goes to JL instead. LS caches
 * the one custom brush these handlers hand out.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using TelsaNex.OSSkin;

namespace A {
	internal sealed class NJ : OB {
		private WF skin;
		private System.Windows.Forms.TextBox textBox;
		private WD backBrush;

		public NJ(System.Windows.Forms.TextBox textBox) : base(textBox) {
			this.textBox = textBox;
		}

		protected override void KJ(ref Message m) {
			if (!this.GJ) {
				switch (m.Msg) {
					case 0x9133: {
						WmCtlColorEdit(ref m);
						return;
					}
					case 0x9138: {
						WmCtlColorStatic(ref m);
						return;
					}
					default: {
						base.KJ(ref m);
						return;
					}
				}
			}
			JL(ref m);
		}

		private void WmCtlColorStatic(ref Message m) {
			OC foreColor = new OC(this.textBox.ForeColor);
			OC backColor = new OC(this.textBox.BackColor);
			IntPtr hdc = m.WParam;
			// A disabled box gets the skin's FE and YD for the Window colour and mapped colours
			// when FB is set; otherwise it keeps its own colour and gets the cached brush. No text
			// colour is set in this case.
			if (!this.textBox.Enabled) {
				if (backColor.GB == KnownColor.Window) {
					MB.P(hdc, this.skin.FE.Z);
					m.Result = this.skin.YD.H;
					return;
				} else if (backColor.FB) {
					MB.P(hdc, ((GC)skin).JB(backColor.GB).Z);
					m.Result = ((GC)skin).KB(backColor.GB).H;
					return;
				} else {
					MB.P(hdc, backColor.Z);
					m.Result = LS(backColor).H;
					return;
				}
			}
			// A read-only box uses FE and YD for the Window colour, like a disabled one, but sets
			// the text colour first.
			if (this.textBox.ReadOnly) {
				if (foreColor.GB == KnownColor.WindowText) {
					MB.Q(hdc, this.skin.TC.Z);
				} else if (foreColor.FB) {
					MB.Q(hdc, ((GC)skin).JB(foreColor.GB).Z);
				} else {
					MB.Q(hdc, foreColor.Z);
				}
				if (backColor.GB == KnownColor.Window) {
					MB.P(hdc, this.skin.FE.Z);
					m.Result = this.skin.YD.H;
					return;
				} else if (backColor.FB) {
					MB.P(hdc, ((GC)skin).JB(backColor.GB).Z);
					m.Result = this.skin.YD.H;
					return;
				} else {
					MB.P(hdc, backColor.Z);
					m.Result = LS(backColor).H;
					return;
				}
			}
		}

		private void WmCtlColorEdit(ref Message m) {
			IntPtr hdc = m.WParam;
			OC foreColor = new OC(this.textBox.ForeColor);
			OC backColor = new OC(this.textBox.BackColor);
			// Window text and a Window background map to the skin's TC, WB and XB, so a box with
			// default colours follows the skin.
			if (foreColor.GB == KnownColor.WindowText) {
				MB.Q(hdc, this.skin.TC.Z);
			} else if (foreColor.FB) {
				MB.Q(hdc, ((GC)skin).JB(foreColor.GB).Z);
			} else {
				MB.Q(hdc, foreColor.Z);
			}
			if (backColor.GB == KnownColor.Window) {
				MB.P(hdc, this.skin.WB.Z);
				m.Result = this.skin.XB.H;
				return;
			} else if (backColor.FB) {
				MB.P(hdc, ((GC)skin).JB(backColor.GB).Z);
				m.Result = ((GC)skin).KB(backColor.GB).H;
				return;
			} else {
				MB.P(hdc, backColor.Z);
				m.Result = LS(backColor).H;
				return;
			}
		}

		// Properties

		public override object CJ {
			set {
				this.skin = (WF)value;
				base.CJ = value;
			}
			get {
				return this.skin;
			}
		}

		// Methods

		protected override void LJ(bool disposing) {
			if (disposing && !EJ) {
				if (this.backBrush != null) {
					this.backBrush.Dispose();
				}
				this.textBox = null;
				this.skin = null;
				this.backBrush = null;
			}
			base.LJ(disposing);
		}

		protected override void OJ(IntPtr handle) {
			base.OJ(handle);
			// OL and then AL run on both attach and detach.
			OL();
			AL();
		}

		protected override void PJ(IntPtr handle) {
			base.PJ(handle);
			OL();
			AL();
		}

		public WD LS(OC color) {
			if (color.X) {
				return null;
			}
			// Holds a single cached brush, replaced when OC.U(color, backBrush.G) holds and
			// disposed in LJ, so callers must not dispose the brush they get back.
			if (this.backBrush == null) {
				this.backBrush = new WD(color);
			} else if (OC.U(color, this.backBrush.G)) {
				this.backBrush.Dispose();
				this.backBrush = new WD(color);
			}
			return this.backBrush;
		}
	}
}
