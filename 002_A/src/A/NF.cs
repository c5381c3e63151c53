/*
 * Owner-draws a native button by handle, keeping hover and pressed bits, focus, cached text and
 * keyboard-cue flags in fields updated from messages. WmPaint reads all of them to choose a TG
 * state and paints background, face, text and focus cue through the scheme. Handlers for state
 * messages update their field and then call BL or AL.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A
{
	internal sealed class NF : XB
	{
		private const int MouseMoveMessage = 0x0200;

		private JI scheme;
		private EN buttonState = EN.A;
		private RD textBounds;
		private string text = null;
		/// <summary>
		/// Accelerator prefixes start hidden; WmUpdateUIState changes both flags.
		/// </summary>
		private bool hideAccelerators = true, hideFocus = false;
		private bool focused = false, tracking = false;

		public NF(IntPtr handle): base(handle)
		{
		}

		public override object CJ
		{
			get
			{
				return scheme;
			}
			set
			{
				scheme = (JI)value;
				base.CJ = value;
			}
		}

		protected override void KJ(ref XB.VB message)
		{
			switch(message.gz)
			{
			case 15:
				WmPaint(ref message);
				break;

			case 20:
				WmEraseBackground(ref message);
				break;

			case 7:
				WmSetFocus(ref message);
				break;

			case 10:
				WmEnable(ref message);
				return;

			case 12:
				WmSetText(ref message);
				return;

			case 8:
				WmKillFocus(ref message);
				break;

			case 512:
				WmMouseMove(ref message);
				break;

			case 675:
				WmMouseLeave(ref message);
				break;

			case 243:
				BmSetState(ref message);
				return;

			case 296:
				WmUpdateUIState(ref message);
				return;

			default:
				base.KJ(ref message);
				break;
			}
		}

		private void WmPaint(ref XB.VB message)
		{
			MB.u paint;
			IntPtr hdc = MB.A(message.A, out paint);

			RD clip = TJ.M(paint.ek);

			// The paint block is ended below even when clip is empty and nothing is drawn.
			if(clip.J)
			{
				RD bounds = TJ.Y(message.A);
				UD graphics = scheme.IB(bounds.SB);
				graphics.Y(clip);

				int style = TJ.D(message.A, (int)WindowLongs.GWL_STYLE);
				TG state;
				if((style & 0x08000000) != 0)							// Disabled
					state = TG.D;
				else if	((buttonState & EN.C) != 0)						// Pressed 
					state = TG.C;
				else if((buttonState & EN.B) != 0)						// Hover
					state = TG.B;
				else if(focused || (style & 0x00000001) != 0)			// Focused or default
					state = TG.E;
				else													// Normal
					state = TG.A;

				if(scheme.YB)
					this.PaintParentBackground(graphics, bounds, clip);					

				scheme.CC(graphics, bounds, state);
				
				// Example: with accelerators hidden the format becomes 0x0110 | 0x00100000 |
				// 0x0005 = 0x00100115; otherwise it is 0x0115.
				uint format = 0x0110;
				if(hideAccelerators)
					format |= 0x00100000;
				format |= 0x0005;
				
				// Null text draws no caption, but the focus cue below can still be drawn.
				if(text != null)
				{
					textBounds = bounds;
					scheme.DC(graphics, text, bounds, null, format, OC.N, state);
				}

				if(focused && !hideFocus)
				{
					scheme.EC(graphics, text, bounds, null, format);
				}

				graphics.UB(hdc, clip);
			}
			
			MB.qx(message.A, ref paint);
			message.D = IntPtr.Zero;
		}

		private void WmSetText(ref XB.VB message)
		{
			base.KJ(ref message);

			// base.KJ runs first, then the string is read from message.B into the cache WmPaint
			// uses.
			text = Marshal.PtrToStringAuto(message.B);
			BL();

			message.D = new IntPtr(1);
		}

		/// <summary>
		/// Example: action 1 with flags 0x3 sets both hide flags, action 2 with 0x3 clears them;
		/// other actions change nothing, and base.KJ always runs.
		/// </summary>
		private void WmUpdateUIState(ref XB.VB message)
		{
			int action = TJ.K(message.C);
			int flags = TJ.L(message.C);

			if(action == 1)
			{
				if((flags & 0x2) != 0)
					hideAccelerators = true;
				if((flags & 0x1) != 0)
					hideFocus = true;
			}
			else if(action == 2)
			{
				if((flags & 0x2) != 0)
					hideAccelerators = false;
				if((flags & 0x1) != 0)
					hideFocus = false;
			}

			base.KJ(ref message);
		}

		private void WmEnable(ref XB.VB message)
		{
			base.KJ(ref message);
			BL();
		}

		private void WmEraseBackground(ref XB.VB message)
		{
			// Returning 1 without calling base skips native erasing; WmPaint covers the whole face
			// instead.
			message.D = new IntPtr(1);
		}

		private void WmSetFocus(ref XB.VB message)
		{
			base.KJ(ref message);
			focused = true;
		}
		
		private void WmKillFocus(ref XB.VB message)
		{
			base.KJ(ref message);
			focused = false;
		}

		private void WmMouseMove(ref XB.VB message)
		{
			base.KJ(ref message);

			if(buttonState == EN.A)
			{
				buttonState = EN.B;

				// The 0x0001 bit of message.C adds the pressed bit when the mouse first enters.
				if((message.C.ToInt32() & 0x0001) != 0)
					buttonState |= EN.C;

				this.AL();
			}

			if(!tracking)
			{
				MB.s track = default(MB.s);
				track.A = (uint)Marshal.SizeOf(typeof(MB.s));
				track.ei = message.A;
				track.B = 2;
				track.C = 0;
				MB.A(ref track);
				tracking = true;
			}
		}

		/// <summary>
		/// Only a value of 1 sets pressed; any other value, such as 0 or 2, clears it.
		/// </summary>
		private void BmSetState(ref XB.VB message)
		{
			base.KJ(ref message);
			if(message.C.ToInt32() == 1)
				buttonState |= EN.C;
			else
				buttonState &= ~EN.C;

			this.BL();
		}

		private void WmMouseLeave(ref XB.VB message)
		{
			// Base handling is skipped and every state bit is cleared.
			buttonState = EN.A;
			tracking = false;
			this.AL();
		}

		protected override void LJ(bool disposing)
		{
			if(disposing && !EJ)
			{
				scheme = null;
				text = null;
			}

			base.LJ(disposing);
		}

		private void PaintParentBackground(UD graphics, RD bounds, RD clip)
		{
			IntPtr parent = MB.rj(IJ);

			UN context = new UN(graphics, IJ, clip);
			// The context stays pinned only for the MB.C call; the handle is freed right after, so
			// the pointer is usable only during that call.
			GCHandle handle = GCHandle.Alloc(context);
			IntPtr result = MB.C(parent, 14592, IntPtr.Zero, (IntPtr)handle);
			handle.Free();

			// A zero result means the parent did not paint, so the clip is filled with EL.H when
			// FK.S or FK.U is set, else scheme.LB.
			if(result == IntPtr.Zero && scheme != null)
			{
				if(FK.S || FK.U)
				{
					graphics.KB(clip, EL.H);
				}
				else
				{
					graphics.KB(clip, scheme.LB);
				}
			}
		}

		protected override void OJ(IntPtr handle)
		{
			base.OJ(handle);

			text = TJ.Q(handle);
			focused = MB.F() == IJ;
		}
	}
}
