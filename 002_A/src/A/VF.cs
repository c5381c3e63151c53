/*
 * Skins an MdiClient: EN fills the background with a skin-mapped color plus any background image,
 * erasing is suppressed, and a custom message delivers paint requests through a GCHandle. After
 * cascade or tile each child is sent a redraw call. Scroll information decides whether scroll
 * style bits are set on the window.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A
{
	internal sealed class VF : RB
	{
		public VF(MdiClient mdiClient) : base(mdiClient, new TC())
		{
			this.mdiClient = mdiClient;
		}

		protected override void KJ(ref Message m)
		{
			switch (m.Msg)
			{
			case 15:
				this.OnPaint(ref m);
				return;
			case 20:
				this.OnEraseBackground(ref m);
				return;
			case 134:
				this.OnNcActivate(ref m);
				return;
			case 792:
				this.OnPrintClient(ref m);
				return;
			case 14592:
				this.OnPaintRequest(ref m);
				return;
			case 550:
				this.OnMdiCascade(ref m);
				return;
			case 551:
				this.OnMdiTile(ref m);
				return;
			default:
				base.KJ(ref m);
				return;
			}
		}

		private void OnPaint(ref Message m)
		{
			if (m.WParam != IntPtr.Zero)
			{
				this.PaintTo(m.WParam);
			}
			else
			{
				MB.u paintStruct;
				IntPtr hdc = MB.A(m.HWnd, out paintStruct);
				RD clip = TJ.M(paintStruct.ek);
				if (clip.J)
				{
					RD bounds = TJ.Y(m.HWnd);
					UD canvas = this.skin.IB(bounds.SB);
					canvas.Y(clip);
					this.EN(canvas, bounds, clip);
					canvas.UB(hdc, clip);
				}
				MB.qx(m.HWnd, ref paintStruct);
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

		private void PaintTo(IntPtr hdc)
		{
			RD bounds = TJ.Y(this.IJ);
			UD canvas = this.skin.IB(bounds.SB);
			this.EN(canvas, bounds, bounds);
			canvas.UB(hdc, bounds);
		}

		private void OnEraseBackground(ref Message m)
		{
			// Erasing is reported done without drawing, since EN fills the whole clip during
			// paint.
			m.Result = new IntPtr(1);
		}

		private void OnNcActivate(ref Message m)
		{
			this.JL(ref m);
			this.OK();
		}

		private void OnPaintRequest(ref Message m)
		{
			// LParam must be a GCHandle; a target that is not UN is ignored, but 1 is still
			// returned.
			GCHandle handle = GCHandle.FromIntPtr(m.LParam);
			UN request = handle.Target as UN;
			if (request != null)
			{
				this.FN(request);
			}
			m.Result = new IntPtr(1);
		}

		private void OnPrintClient(ref Message m)
		{
			if (this.skin.RB && this.XL && m.WParam != IntPtr.Zero)
			{
				this.PaintTo(m.WParam);
				m.Result = IntPtr.Zero;
				return;
			}
			base.KJ(ref m);
		}

		private void OnMdiCascade(ref Message m)
		{
			this.JL(ref m);
			// After the base arranges the children, each child's handle is sent MB.B with flags
			// 1281.
			this.RedrawChildren();
		}

		private void OnMdiTile(ref Message m)
		{
			this.JL(ref m);
			this.RedrawChildren();
		}

		public override object CJ
		{
			get
			{
				return this.skin;
			}
			set
			{
				this.skin = (ZF)value;
				base.CJ = value;
			}
		}

		protected override void LJ(bool disposing)
		{
			if (disposing && !this.EJ)
			{
				this.mdiClient = null;
				this.skin = null;
			}
			base.LJ(disposing);
		}

		protected override void OJ(IntPtr handle)
		{
			base.OJ(handle);
			this.OL();
		}

		protected override void PJ(IntPtr handle)
		{
			base.PJ(handle);
			this.OL();
		}

		private void RedrawChildren()
		{
			for (int i = 0; i < this.mdiClient.Controls.Count; i++)
			{
				MB.B(this.mdiClient.Controls[i].Handle, IntPtr.Zero, IntPtr.Zero, 1281U);
			}
		}

		internal void EN(UD canvas, RD bounds, RD clip)
		{
			OC backColor = new OC(this.mdiClient.BackColor);
			// AppWorkspace takes skin.WB, other colors with FB set go through the skin's KB, and
			// anything else is used as is.
			if (backColor.GB == KnownColor.AppWorkspace)
			{
				canvas.KB(clip, this.skin.WB);
			}
			else if (backColor.FB)
			{
				canvas.KB(clip, ((GC)this.skin).KB(backColor.GB));
			}
			else
			{
				canvas.KB(clip, backColor);
			}
			// A background image is drawn over the fill within the display rectangle.
			if (this.mdiClient.BackgroundImage != null)
			{
				RD display = RD.H(this.mdiClient.DisplayRectangle);
				this.UL(canvas, display, clip, display.OB);
			}
		}

		internal void FN(UN request)
		{
			// When the skin paints the control, the request's canvas is filled directly using
			// request.I as clip; otherwise message 792 asks the window to print into the canvas's
			// GC.
			if (this.skin.RB && this.XL)
			{
				RD bounds = TJ.Y(this.IJ);
				this.EN(request.G, bounds, request.I);
				return;
			}
			MB.C(this.IJ, 792U, request.G.GC, new IntPtr(4));
		}

		protected override void DK(JC info)
		{
			base.DK(info);
			info.OD = 2;
		}

		protected override void BK(UD canvas, RD bounds, IntPtr hdc)
		{
			this.skin.IC(canvas, bounds, global::A.VM.C);
			base.BK(canvas, bounds, hdc);
		}

		protected override void NK(ZD scrollInfo)
		{
			if (!this.ZM)
			{
				// With VD 50, UD 100 and TD 0, 52 < 100 gives visible; style bits change and OL
				// runs only when this differs from HE.
				bool visible = scrollInfo.VD + 2 < scrollInfo.UD - scrollInfo.TD;
				if (visible != scrollInfo.HE)
				{
					scrollInfo.HE = visible;
					// LN.B selects bit 2097152, any other value 1048576, and only that bit is set
					// or cleared.
					int scrollStyle = scrollInfo.SD == LN.B ? 2097152 : 1048576;
					int style = TJ.D(this.IJ, -16);
					if (visible)
					{
						style |= scrollStyle;
					}
					else
					{
						style &= ~scrollStyle;
					}
					MB.B(this.IJ, -16, style);
					this.OL();
				}
			}
		}

		private MdiClient mdiClient;

		private ZF skin;
	}
}
