/*
 * Paints a ProgressBar through a VI skin and runs its own window timer for the marquee style. KJ
 * takes over paint, erase, non-client sizing, print-client, timer and two progress messages, and
 * passes everything else to base. In marquee style, each tick of timer MarqueeTimerId adds skin.OE
 * to marqueeOffset and calls AL. OnSetMarquee restarts or stops that timer, and handle attach and
 * detach do the same when the style is already Marquee. Paint draws the frame, then either a fill
 * scaled by Value or a block 40 wide shifted by marqueeOffset that wraps at the right end.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace A
{
	internal sealed class WC : OB
	{
		private const int MarqueeTimerId = 8964;

		private const int MarqueeBlockWidth = 40;

		private ProgressBar progressBar;

		private VI skin;

		private int marqueeOffset;

		public WC(ProgressBar target) : base(target)
		{
			progressBar = target;
		}

		protected override void KJ(ref Message m)
		{
			switch (m.Msg)
			{
			case 15:
				OnPaint(ref m);
				return;
			case 20:
				OnEraseBackground(ref m);
				return;
			case 131:
				OnNcCalcSize(ref m);
				return;
			case 792:
				OnPrintClient(ref m);
				return;
			case 275:
				OnTimer(ref m);
				return;
			case 1026:
				OnSetPosition(ref m);
				return;
			case 1034:
				OnSetMarquee(ref m);
				return;
			}
			base.KJ(ref m);
		}

		private void OnPaint(ref Message m)
		{
			// A nonzero wParam is taken as a DC, and the control paints straight into it.
			if (m.WParam != System.IntPtr.Zero)
			{
				PaintTo(m.WParam);
			}
			else
			{
				MB.u paintStruct;
				System.IntPtr hdc = MB.A(m.HWnd, out paintStruct);
				RD clip = TJ.M(paintStruct.ek);
				if (clip.J)
				{
					RD bounds = TJ.Y(m.HWnd);
					UD canvas = skin.IB(bounds.SB);
					this.Paint(canvas, bounds, clip);
					canvas.UB(hdc, clip);
				}
				MB.qx(m.HWnd, ref paintStruct);
				if (ZL)
				{
					JL(ref m);
				}
			}
			m.Result = System.IntPtr.Zero;
		}

		private void OnPrintClient(ref Message m)
		{
			System.IntPtr wParam = m.WParam;
			if (wParam != System.IntPtr.Zero)
			{
				PaintTo(wParam);
			}
			m.Result = System.IntPtr.Zero;
		}

		private void PaintTo(System.IntPtr hdc)
		{
			RD bounds = TJ.Y(this.IJ);
			UD canvas = skin.IB(bounds.SB);
			this.Paint(canvas, bounds, bounds);
			canvas.UB(hdc, bounds);
		}

		private void OnEraseBackground(ref Message m)
		{
			m.Result = new System.IntPtr(1);
		}

		private void OnSetPosition(ref Message m)
		{
			if (progressBar.Style == ProgressBarStyle.Marquee)
			{
				// In marquee style, a position message only moves the offset. Any other style
				// calls AL, and base always sees the message afterwards.
				marqueeOffset += skin.OE;
			}
			if (progressBar.Style != ProgressBarStyle.Marquee)
			{
				this.AL();
			}
			base.KJ(ref m);
		}

		private void OnSetMarquee(ref Message m)
		{
			base.KJ(ref m);
			bool enabled = m.WParam != System.IntPtr.Zero;
			int interval = m.LParam.ToInt32();
			marqueeOffset = 0;
			// The timer id goes to MB.A before anything else. MB.G then starts it again, with
			// lParam as the interval, only when wParam is nonzero.
			MB.A(this.IJ, new System.UIntPtr((uint)MarqueeTimerId));
			if (enabled)
			{
				marqueeOffset = 0;
				MB.G(this.IJ, new System.UIntPtr((uint)MarqueeTimerId), interval, System.IntPtr.Zero);
			}
		}

		private void OnNcCalcSize(ref Message m)
		{
			// With wParam zero lParam holds a single rectangle, which stays as it is.
			if (m.WParam == System.IntPtr.Zero)
			{
				m.Result = System.IntPtr.Zero;
				return;
			}
			MB.o structure = default(MB.o);
			// The structure is read and written back unchanged, and the message returns 1536
			// without reaching base.
			structure = (MB.o)Marshal.PtrToStructure(m.LParam, typeof(MB.o));
			Marshal.StructureToPtr(structure, m.LParam, false);
			m.Result = new System.IntPtr(1536);
		}

		private void OnTimer(ref Message m)
		{
			int timerId = m.WParam.ToInt32();
			// Timer ids other than MarqueeTimerId go to base.
			if (timerId == MarqueeTimerId)
			{
				marqueeOffset += skin.OE;
				this.AL();
				return;
			}
			base.KJ(ref m);
		}

		public override void BJ()
		{
			base.BJ();
			if (this.DJ)
			{
				OL();
			}
		}

		public override object CJ
		{
			get
			{
				return skin;
			}
			set
			{
				skin = (VI)value;
				base.CJ = value;
			}
		}

		protected override void LJ(bool disposing)
		{
			if (disposing && !this.EJ)
			{
				skin = null;
				progressBar = null;
			}
			base.LJ(disposing);
		}

		private void Paint(UD canvas, RD bounds, RD clip)
		{
			skin.ME(canvas, bounds, DG.A, KH.A);
			RD inner = bounds;
			// The inner rectangle is the bounds shrunk by skin.EE, and it is passed to canvas.BB
			// before any fill is drawn.
			inner.Q(skin.EE);
			canvas.BB(inner);
			if (progressBar.Style != ProgressBarStyle.Marquee)
			{
				// When Maximum is not above Minimum, no fill is drawn, which avoids a division by
				// zero. A Value below Minimum gives a fraction of 0.
				if (progressBar.Maximum > progressBar.Minimum)
				{
					float fraction = (float)Math.Max(0, progressBar.Value - progressBar.Minimum) / (float)(progressBar.Maximum - progressBar.Minimum);
					RD filled = inner;
					// For example, Minimum 0, Maximum 200 and Value 50 give 0.25. With TB 99, the
					// fill TB is round(0.25 × 100) = 25.
					filled.TB = (int)Math.Round((double)(fraction * (filled.TB + 1)));
					if (filled.TB > 0)
					{
						skin.NE(canvas, filled, DG.C, KH.A);
						return;
					}
				}
			}
			else
			{
				RD block = inner;
				block.TB = MarqueeBlockWidth;
				// The offset wraps by subtracting inner.TB once it passes the right end. For
				// example, an offset of 105 with TB 100 becomes 5.
				if (marqueeOffset > inner.TB)
				{
					marqueeOffset -= inner.TB;
				}
				canvas.CB(marqueeOffset, 0);
				skin.NE(canvas, block, DG.C, KH.A);
				canvas.CB(-marqueeOffset, 0);
				// The part of the block past the end is drawn again at the start. For example,
				// offset 80 with TB 100 gives a piece of 80 + 40 − 100 = 20.
				if (marqueeOffset + block.TB > inner.TB)
				{
					skin.NE(canvas, new RD(inner.OB, marqueeOffset + block.TB - inner.TB, inner.UB), DG.C, KH.A);
				}
			}
		}

		protected override void OJ(System.IntPtr handle)
		{
			base.OJ(handle);
			if (progressBar.Style == ProgressBarStyle.Marquee)
			{
				// On attach, the timer starts only when the style is already Marquee, and
				// MarqueeAnimationSpeed is the interval.
				MB.G(handle, new System.UIntPtr((uint)MarqueeTimerId), progressBar.MarqueeAnimationSpeed, System.IntPtr.Zero);
			}
			this.OL();
		}

		protected override void PJ(System.IntPtr handle)
		{
			base.PJ(handle);
			if (progressBar.Style == ProgressBarStyle.Marquee)
			{
				MB.A(handle, new System.UIntPtr((uint)MarqueeTimerId));
			}
			this.OL();
		}
	}
}
