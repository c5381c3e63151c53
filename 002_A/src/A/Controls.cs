/*
 * Skins Windows Forms controls by overriding their message handling in KJ: each class wraps one
 * control or native window, handles selected messages itself and passes the rest to the base
 * class. Painting follows one pattern throughout: get a device context, take a UD canvas from the
 * skin's IB sized from the window rectangle, draw only the paint or clip rectangle, and hand the
 * result to the device context through UB or W. Each CJ setter casts the object to the skin type
 * its class expects before passing it to the base. OJ and PJ run the base call first, then apply
 * or undo skin colors and cached fonts, then call AL. LJ drops references and event subscriptions,
 * and DF splits an area into a content rectangle and a trailing button rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using TelsaNex.OSSkin;

namespace A
{
	internal sealed class TE : XB
	{
		public TE(IntPtr handle) : base(handle)
		{
		}

		/// <summary>
		/// Three message codes are handled here and every other code goes to the base handler.
		/// Message 15 is painted by the skin, 14597 only gets a result of 1, and 78 is passed to
		/// JL.
		/// </summary>
		protected override void KJ(ref XB.VB message)
		{
			switch (message.gz)
			{
				case 15:
					this.HandlePaint(ref message);
					break;
				case 14597:
					this.HandleQuery(ref message);
					break;
				case 78:
					this.HandleNotify(ref message);
					break;
				default:
					base.KJ(ref message);
					break;
			}
		}

		private void HandleNotify(ref XB.VB message)
		{
			this.JL(ref message);
		}

		/// <summary>
		/// Fills only the rectangle that MB.A reports in the paint structure with skin.XB. When
		/// that rectangle fails its J check, nothing is drawn, but MB.qx still runs so the MB.A
		/// call is always paired with it. The result is then set to zero.
		/// </summary>
		private void HandlePaint(ref XB.VB message)
		{
			MB.u paintStruct;
			IntPtr dc = MB.A(message.A, out paintStruct);
			RD paintRect = TJ.M(paintStruct.ek);
			if (paintRect.J)
			{
				RD windowRect = TJ.Y(message.A);
				UD canvas = skin.IB(windowRect.SB);
				canvas.V(dc);
				canvas.KB(paintRect, skin.XB);
				canvas.W(dc);
			}
			MB.qx(message.A, ref paintStruct);
			message.D = IntPtr.Zero;
		}

		private void HandleQuery(ref XB.VB message)
		{
			// Answers with a result of 1 and does no other work.
			message.D = new IntPtr(1);
		}

		private ZC skin;

		public override object CJ
		{
			get
			{
				return skin;
			}
			set
			{
				skin = (ZC)value;
				base.CJ = value;
			}
		}

		protected override void LJ(bool disposing)
		{
			if (disposing && !this.EJ)
			{
				skin = null;
			}
			base.LJ(disposing);
		}

		protected override void OJ(IntPtr handle)
		{
			base.OJ(handle);
		}
	}
	internal sealed class UE : XB
	{
		public UE(IntPtr handle) : base(handle)
		{
		}

		protected override void KJ(ref XB.VB message)
		{
			int msg = message.gz;
			if (msg == 37176)
			{
				this.HandleColorQuery(ref message);
				return;
			}
			base.KJ(ref message);
		}

		/// <summary>
		/// Sets two colors on the device context carried in message.C from the skin's TC and WB
		/// values. It then returns skin.XB.H as the message result, so the caller gets a
		/// handle-like value from the skin instead of the default processing.
		/// </summary>
		private void HandleColorQuery(ref XB.VB message)
		{
			MB.Q(message.C, skin.TC.Z);
			MB.P(message.C, skin.WB.Z);
			message.D = skin.XB.H;
		}

		private XE skin;

		public override object CJ
		{
			get
			{
				return skin;
			}
			set
			{
				skin = (XE)value;
				base.CJ = value;
			}
		}

		protected override void LJ(bool disposing)
		{
			if (disposing && !this.EJ)
			{
				skin = null;
			}
			base.LJ(disposing);
		}

		protected override void OJ(IntPtr handle)
		{
			base.OJ(handle);
		}
	}
	internal sealed class VE : OB, SB, TB
	{
		/// <summary>
		/// Both colors are captured once, at construction, so RestoreColors always returns to the
		/// values the control had when this wrapper was created, even if the handle is attached
		/// several times.
		/// </summary>
		public VE(Control control) : base(control)
		{
			target = control;
			this.drawBackground = true;
			originalForeColor = target.ForeColor;
			originalBackColor = target.BackColor;
		}

		public override object CJ
		{
			get
			{
				return skin;
			}
			set
			{
				skin = (RI)value;
				base.CJ = value;
			}
		}

		public override void BJ()
		{
			base.BJ();
			if (this.DJ)
			{
				this.ApplyColors();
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

		Control SB.SK
		{
			get
			{
				return backgroundParent;
			}
			set
			{
				backgroundParent = value;
			}
		}

		protected override void KJ(ref Message message)
		{
			int msg = message.Msg;
			if (msg == 20)
			{
				this.HandleEraseBackground(ref message);
				return;
			}
			base.KJ(ref message);
		}

		/// <summary>
		/// Skin painting happens only when skin.RB and drawBackground are both true and the message
		/// carries a non-zero device context. In every other case the base handler erases as usual.
		/// When the skin paints, the result is 1 even if the clip rectangle failed its J check and
		/// nothing was drawn.
		/// </summary>
		private void HandleEraseBackground(ref Message message)
		{
			if (skin.RB && this.drawBackground && message.WParam != IntPtr.Zero)
			{
				IntPtr dc = message.WParam;
				MB.g clipBox;
				MB.D(dc, out clipBox);
				RD clipRect = TJ.M(clipBox);
				if (clipRect.J)
				{
					RD windowRect = TJ.Y(message.HWnd);
					UD canvas = skin.IB(windowRect.SB);
					canvas.Y(clipRect);
					this.EN(canvas, windowRect, clipRect);
					canvas.UB(dc, clipRect);
				}
				message.Result = new IntPtr(1);
				return;
			}
			base.KJ(ref message);
		}

		protected override void LJ(bool disposing)
		{
			if (disposing && !this.EJ)
			{
				target = null;
				backgroundParent = null;
				skin = null;
			}
			base.LJ(disposing);
		}

		/// <summary>
		/// Fills the background in priority order. When backColor.Y holds, the parent's background
		/// is drawn through TL, using the backgroundParent override only if it has a created handle
		/// and MB.rg accepts it. Otherwise KnownColor.Control maps to skin.LB, other colors for
		/// which FB holds go through skin.KB, and any remaining color is used as is. The background
		/// image is drawn last, over the display rectangle.
		/// </summary>
		internal void EN(UD canvas, RD bounds, RD clip)
		{
			OC backColor = new OC(target.BackColor);
			if (backColor.Y)
			{
				Control parent = target.Parent;
				if (backgroundParent != null && backgroundParent.IsHandleCreated && MB.rg(backgroundParent.Handle))
				{
					parent = backgroundParent;
				}
				this.TL(canvas, parent, bounds, clip);
			}
			else if (backColor.GB == KnownColor.Control)
			{
				canvas.KB(clip, skin.LB);
			}
			else if (backColor.FB)
			{
				canvas.KB(clip, skin.KB(backColor.GB));
			}
			else
			{
				canvas.KB(clip, backColor);
			}
			if (target.BackgroundImage != null)
			{
				RD displayRect = RD.H(target.DisplayRectangle);
				this.UL(canvas, displayRect, clip, displayRect.OB);
			}
		}

		/// <summary>
		/// Only system colors are replaced, each with the skin's equivalent from
		/// JB(knownColor).V(). BackColor is left alone when the skin already paints the background,
		/// meaning RB and drawBackground are both true. Any exception from the property setters is
		/// swallowed so that skinning never fails the handle setup.
		/// </summary>
		private void ApplyColors()
		{
			try
			{
				if (!skin.RB || !this.drawBackground)
				{
					if (skin.TB && originalBackColor.IsSystemColor)
					{
						target.BackColor = skin.JB(originalBackColor.ToKnownColor()).V();
					}
				}
				if (skin.TB && originalForeColor.IsSystemColor)
				{
					target.ForeColor = skin.JB(originalForeColor.ToKnownColor()).V();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Mirrors ApplyColors condition for condition, so only the colors that ApplyColors could
		/// have replaced are written back.
		/// </summary>
		private void RestoreColors()
		{
			try
			{
				if (!skin.RB || !this.drawBackground)
				{
					if (skin.TB && originalBackColor.IsSystemColor)
					{
						target.BackColor = originalBackColor;
					}
				}
				if (skin.TB && originalForeColor.IsSystemColor)
				{
					target.ForeColor = originalForeColor;
				}
			}
			catch
			{
			}
		}

		protected override void OJ(IntPtr handle)
		{
			base.OJ(handle);
			this.ApplyColors();
			this.AL();
		}

		protected override void PJ(IntPtr handle)
		{
			base.PJ(handle);
			this.RestoreColors();
			this.AL();
		}

		private Control target;
		private Control backgroundParent;
		private GC skin;
		private Color originalForeColor;
		private Color originalBackColor;
		private bool drawBackground;
	}
	internal sealed class WE : RB
	{
		/// <summary>
		/// The base receives a new TC alongside the control.
		/// </summary>
		public WE(PrintPreviewControl control) : base(control, new TC())
		{
			previewControl = control;
		}

		protected override void KJ(ref Message message)
		{
			base.KJ(ref message);
		}

		public override void BJ()
		{
			base.BJ();
		}

		public override bool FJ
		{
			get
			{
				return true;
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
				skin = (YE)value;
				base.CJ = value;
			}
		}

		protected override void LJ(bool disposing)
		{
			if (disposing && !this.EJ)
			{
				previewControl = null;
				skin = null;
			}
			base.LJ(disposing);
		}

		/// <summary>
		/// Picks the border style from the style values that TJ.D returns for indexes -20 and -16,
		/// checking bits in a fixed order: -20 bit 512 first, then -20 bit 131072, then -16 bit
		/// 8388608. The first match wins, so a window with both 512 and 131072 set gets VM.C. OL
		/// then runs with the new style.
		/// </summary>
		protected override void OJ(IntPtr handle)
		{
			base.OJ(handle);
			int style = TJ.D(this.IJ, -16);
			int exStyle = TJ.D(this.IJ, -20);
			if ((exStyle & 512) != 0)
			{
				this.borderStyle = global::A.VM.C;
			}
			else if ((exStyle & 131072) != 0)
			{
				this.borderStyle = global::A.VM.D;
			}
			else if ((style & 8388608) != 0)
			{
				this.borderStyle = global::A.VM.B;
			}
			else
			{
				this.borderStyle = global::A.VM.A;
			}
			this.OL();
		}

		protected override void PJ(IntPtr handle)
		{
			base.PJ(handle);
			this.OL();
		}

		/// <summary>
		/// Copies the two scroll bit values from style index -16 into the layout's JD and HD
		/// visibility. It sets OD from the border style: VM.C gives 2, VM.D and VM.B give 1, and
		/// anything else gives 0.
		/// </summary>
		protected override void DK(JC layout)
		{
			base.DK(layout);
			int style = TJ.D(this.IJ, -16);
			layout.JD.HE = ((style & 2097152) != 0);
			layout.HD.HE = ((style & 1048576) != 0);
			if (this.borderStyle == global::A.VM.C)
			{
				layout.OD = 2;
				return;
			}
			if (this.borderStyle == global::A.VM.D)
			{
				layout.OD = 1;
				return;
			}
			if (this.borderStyle == global::A.VM.B)
			{
				layout.OD = 1;
				return;
			}
			layout.OD = 0;
		}

		protected override void BK(UD canvas, RD bounds, IntPtr dc)
		{
			if (this.borderStyle != global::A.VM.A)
			{
				skin.IC(canvas, bounds, this.borderStyle);
			}
			base.BK(canvas, bounds, dc);
		}

		/// <summary>
		/// Visibility is recomputed only when ZM is false, and a scroll bar counts as visible when
		/// 0 &lt; VD &lt;= UD. For example, VD 5 with UD 10 is visible, while VD 0 or VD 12 with UD
		/// 10 is hidden. The matching bit in style index -16 is set or cleared only when the
		/// visibility actually changes, and then OL is called.
		/// </summary>
		protected override void NK(ZD scrollBar)
		{
			if (!this.ZM)
			{
				bool visible = scrollBar.VD > 0 && scrollBar.VD <= scrollBar.UD;
				if (visible != scrollBar.HE)
				{
					scrollBar.HE = visible;
					int flag = (scrollBar.SD == LN.B) ? 2097152 : 1048576;
					int style = TJ.D(this.IJ, -16);
					if (visible)
					{
						style |= flag;
					}
					else
					{
						style &= ~flag;
					}
					TJ.G(this.IJ, -16, style);
					this.OL();
				}
			}
		}

		private PrintPreviewControl previewControl;
		private YE skin;
		private VM borderStyle;
	}
	internal sealed class BF : OB, SB
	{
		public BF(GroupBox control) : base(control)
		{
			this.hideAccelerators = true;
			groupBox = control;
			groupBox.FontChanged += new EventHandler(this.OnFontChanged);
		}

		/// <summary>
		/// While GJ is set, messages 15, 10 and 296 go to JL first. For message 15, the rectangle
		/// saved by HandleEraseBackground is then repainted by PaintEraseRect, so the skinned
		/// drawing lands on top of whatever JL painted. Without GJ, each listed code goes to its
		/// own handler.
		/// </summary>
		protected override void KJ(ref Message message)
		{
			if (this.GJ)
			{
				int msg = message.Msg;
				switch (msg)
				{
					case 15:
						this.JL(ref message);
						this.PaintEraseRect(ref message);
						return;
					case 10:
					case 296:
						this.JL(ref message);
						return;
				}
			}
			switch (message.Msg)
			{
				case 15:
					this.HandlePaint(ref message);
					return;
				case 14592:
					this.HandlePrintRequest(ref message);
					return;
				case 20:
					this.HandleEraseBackground(ref message);
					return;
				case 792:
					this.HandlePrintClient(ref message);
					return;
				case 3:
					this.HandleMove(ref message);
					return;
				case 10:
					this.HandleEnable(ref message);
					return;
				case 296:
					this.HandleUpdateUiState(ref message);
					return;
			}
			base.KJ(ref message);
		}

		/// <summary>
		/// A non-zero WParam is treated as a ready device context and the whole window is painted
		/// into it. Otherwise only the rectangle from MB.A is drawn, and JL runs afterwards when ZL
		/// is set.
		/// </summary>
		private void HandlePaint(ref Message message)
		{
			if (message.WParam != IntPtr.Zero)
			{
				this.PaintToDc(message.WParam);
			}
			else
			{
				MB.u paintStruct;
				IntPtr dc = MB.A(message.HWnd, out paintStruct);
				RD paintRect = TJ.M(paintStruct.ek);
				if (paintRect.J)
				{
					RD windowRect = TJ.Y(message.HWnd);
					UD canvas = skin.IB(windowRect.SB);
					canvas.Y(paintRect);
					this.Draw(canvas, windowRect, paintRect);
					canvas.UB(dc, paintRect);
				}
				MB.qx(message.HWnd, ref paintStruct);
				if (this.ZL)
				{
					this.JL(ref message);
				}
			}
			message.Result = IntPtr.Zero;
		}

		/// <summary>
		/// LParam must hold a GCHandle whose Target is a UN. Any other target is ignored, but the
		/// message still reports 1.
		/// </summary>
		private void HandlePrintRequest(ref Message message)
		{
			GCHandle handle = (GCHandle)message.LParam;
			UN request = handle.Target as UN;
			if (request != null)
			{
				this.FN(request);
			}
			message.Result = new IntPtr(1);
		}

		private void HandlePrintClient(ref Message message)
		{
			IntPtr dc = message.WParam;
			if (dc != IntPtr.Zero)
			{
				this.PaintToDc(dc);
			}
			message.Result = IntPtr.Zero;
		}

		/// <summary>
		/// Uses the rectangle captured by the last HandleEraseBackground, and is skipped when
		/// eraseRect.I holds. The device context from MB.D is released through MB.F once drawing is
		/// done.
		/// </summary>
		private void PaintEraseRect(ref Message message)
		{
			if (!this.eraseRect.I)
			{
				IntPtr dc = MB.D(message.HWnd);
				RD windowRect = TJ.Y(message.HWnd);
				UD canvas = skin.IB(windowRect.SB);
				canvas.Y(this.eraseRect);
				this.Draw(canvas, windowRect, this.eraseRect);
				canvas.UB(dc, this.eraseRect);
				MB.F(message.HWnd, dc);
			}
		}

		private void PaintToDc(IntPtr dc)
		{
			RD bounds = TJ.Y(this.IJ);
			UD canvas = skin.IB(bounds.SB);
			this.Draw(canvas, bounds, bounds);
			canvas.UB(dc, bounds);
		}

		/// <summary>
		/// The clip box is recorded only while GJ is set, because only that path repaints it later.
		/// The result is always 1, so the default erase never runs.
		/// </summary>
		private void HandleEraseBackground(ref Message message)
		{
			if (this.GJ)
			{
				MB.g clipBox;
				MB.D(message.WParam, out clipBox);
				this.eraseRect = new RD(clipBox.dj, clipBox.dk, clipBox.dl, clipBox.dm);
			}
			message.Result = new IntPtr(1);
		}

		/// <summary>
		/// The low and high parts of WParam are read as an action and a flag set. Action 1 with
		/// flag bit 2 sets hideAccelerators, and action 2 with flag bit 2 clears it. The base
		/// handler still processes the message afterwards.
		/// </summary>
		private void HandleUpdateUiState(ref Message message)
		{
			int action = TJ.K(message.WParam);
			int flags = TJ.L(message.WParam);
			if (action == 1)
			{
				if ((flags & 2) != 0)
				{
					this.hideAccelerators = true;
				}
			}
			else if (action == 2 && (flags & 2) != 0)
			{
				this.hideAccelerators = false;
			}
			base.KJ(ref message);
		}

		private void HandleEnable(ref Message message)
		{
			base.KJ(ref message);
			this.BL();
		}

		private void HandleMove(ref Message message)
		{
			base.KJ(ref message);
			if (skin.YB)
			{
				this.AL();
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
				skin = (KC)value;
				base.CJ = value;
			}
		}

		Control SB.SK
		{
			get
			{
				return backgroundParent;
			}
			set
			{
				backgroundParent = value;
			}
		}

		protected override void LJ(bool disposing)
		{
			if (disposing && !this.EJ)
			{
				if (this.font != null)
				{
					this.font.Dispose();
				}
				groupBox.FontChanged -= new EventHandler(this.OnFontChanged);
				skin = null;
				groupBox = null;
				backgroundParent = null;
			}
			base.LJ(disposing);
		}

		/// <summary>
		/// The background follows the same order as VE.EN, except that KnownColor.Control also
		/// draws the parent's background instead of a skin color. Format 272 always applies. Bit
		/// 1048576 is added only when GJ is false and AcceleratorsHidden returns false, which
		/// happens when hideAccelerators is true.
		/// </summary>
		private void Draw(UD canvas, RD bounds, RD clip)
		{
			VG state = groupBox.Enabled ? VG.A : VG.B;
			OC backColor = new OC(groupBox.BackColor);
			if (backColor.Y || backColor.GB == KnownColor.Control)
			{
				Control parent = groupBox.Parent;
				if (backgroundParent != null && backgroundParent.IsHandleCreated && MB.rg(backgroundParent.Handle))
				{
					parent = backgroundParent;
				}
				this.TL(canvas, parent, bounds, clip);
			}
			else if (backColor.FB)
			{
				canvas.KB(clip, ((GC)skin).KB(backColor.GB));
			}
			else
			{
				canvas.KB(clip, backColor);
			}
			if (groupBox.BackgroundImage != null)
			{
				this.UL(canvas, bounds, clip, SD.J);
			}
			uint format = 272u;
			if (!this.GJ && !this.AcceleratorsHidden())
			{
				format |= 1048576u;
			}
			OC foreColor = new OC(groupBox.ForeColor);
			skin.ZB(canvas, groupBox.Text, bounds, this.font, format, foreColor, state);
		}

		internal void FN(UN request)
		{
			RD bounds = TJ.Y(this.IJ);
			this.Draw(request.G, bounds, request.I);
		}

		/// <summary>
		/// An AG wrapper is kept only for a non-default font. Otherwise font stays null and the
		/// skin receives null for text drawing.
		/// </summary>
		private void OnFontChanged(object sender, EventArgs e)
		{
			if (this.font != null)
			{
				this.font.Dispose();
				this.font = null;
			}
			if (groupBox.Font != Control.DefaultFont)
			{
				this.font = new AG(groupBox.Font);
			}
		}

		/// <summary>
		/// The first call settles the state. If menu access keys are always underlined,
		/// hideAccelerators is cleared and true is returned at once. Otherwise message 295 with
		/// TJ.I(1, 3) is sent to the window from MB.E(IJ, 2u), whose reply can reach
		/// HandleUpdateUiState. Later calls only return !hideAccelerators.
		/// </summary>
		private bool AcceleratorsHidden()
		{
			if (!this.uiStateQueried)
			{
				if (SystemInformation.MenuAccessKeysUnderlined)
				{
					this.hideAccelerators = false;
					this.uiStateQueried = true;
					return true;
				}
				IntPtr root = MB.E(this.IJ, 2u);
				this.uiStateQueried = true;
				MB.C(root, 295u, TJ.I(1, 3), IntPtr.Zero);
			}
			return !this.hideAccelerators;
		}

		protected override void OJ(IntPtr handle)
		{
			base.OJ(handle);
			if (groupBox.Font != Control.DefaultFont)
			{
				this.font = new AG(groupBox.Font);
			}
			this.AL();
		}

		protected override void PJ(IntPtr handle)
		{
			base.PJ(handle);
			if (this.font != null)
			{
				this.font.Dispose();
				this.font = null;
			}
			this.AL();
		}

		private GroupBox groupBox;
		private Control backgroundParent;
		private KC skin;
		private RD eraseRect;
		private AG font;
		private bool hideAccelerators;
		private bool uiStateQueried;
	}
	internal sealed class CF : OB, SB
	{
		public CF(CheckBox control) : base(control)
		{
			this.hideAccelerators = true;
			this.hideFocus = false;
			checkBox = control;
			checkBox.FontChanged += new EventHandler(this.OnFontChanged);
		}

		/// <summary>
		/// While GJ is set, focus, enable, mouse and state messages go straight to JL. Otherwise
		/// each has its own handler. Codes 513 and 515 share HandleMouseDown.
		/// </summary>
		protected override void KJ(ref Message message)
		{
			if (this.GJ)
			{
				switch (message.Msg)
				{
					case 7:
					case 8:
					case 10:
					case 243:
					case 296:
					case 512:
					case 513:
					case 514:
					case 515:
					case 675:
						this.JL(ref message);
						return;
				}
			}
			switch (message.Msg)
			{
				case 15:
					this.HandlePaint(ref message);
					return;
				case 20:
					this.HandleEraseBackground(ref message);
					return;
				case 792:
					this.HandlePrintClient(ref message);
					return;
				case 3:
					this.HandleMove(ref message);
					return;
				case 10:
					this.HandleEnable(ref message);
					return;
				case 512:
					this.HandleMouseMove(ref message);
					return;
				case 675:
					this.HandleMouseLeave(ref message);
					return;
				case 7:
					this.HandleSetFocus(ref message);
					return;
				case 8:
					this.HandleKillFocus(ref message);
					return;
				case 296:
					this.HandleUpdateUiState(ref message);
					return;
				case 513:
					this.HandleMouseDown(ref message);
					return;
				case 514:
					this.HandleMouseUp(ref message);
					return;
				case 515:
					this.HandleMouseDown(ref message);
					return;
			}
			base.KJ(ref message);
		}

		/// <summary>
		/// When UsesFlatStyle is true, the control paints itself through JL. After a skinned paint,
		/// WL, if present, receives the painted rectangle. Note that paintRect is passed even when
		/// its J check failed.
		/// </summary>
		private void HandlePaint(ref Message message)
		{
			if (this.UsesFlatStyle())
			{
				this.JL(ref message);
			}
			else if (message.WParam != IntPtr.Zero)
			{
				this.PaintToDc(message.WParam);
			}
			else
			{
				MB.u paintStruct;
				IntPtr dc = MB.A(message.HWnd, out paintStruct);
				RD paintRect = TJ.M(paintStruct.ek);
				if (paintRect.J)
				{
					RD windowRect = TJ.Y(message.HWnd);
					UD canvas = skin.IB(windowRect.SB);
					canvas.Y(paintRect);
					this.Draw(canvas, windowRect, paintRect);
					canvas.UB(dc, paintRect);
				}
				MB.qx(message.HWnd, ref paintStruct);
				if (this.WL != null)
				{
					this.WL.G(paintRect);
				}
				if (this.ZL)
				{
					this.JL(ref message);
				}
			}
			message.Result = IntPtr.Zero;
		}

		private void PaintToDc(IntPtr dc)
		{
			RD bounds = TJ.Y(this.IJ);
			UD canvas = skin.IB(bounds.SB);
			this.Draw(canvas, bounds, bounds);
			canvas.UB(dc, bounds);
		}

		private void HandlePrintClient(ref Message message)
		{
			IntPtr dc = message.WParam;
			if (dc != IntPtr.Zero)
			{
				this.PaintToDc(dc);
			}
			message.Result = IntPtr.Zero;
		}

		private void HandleEraseBackground(ref Message message)
		{
			message.Result = new IntPtr(1);
		}

		/// <summary>
		/// Handled like BF's version, plus flag bit 1 sets hideFocus on action 1 and clears it on
		/// action 2.
		/// </summary>
		private void HandleUpdateUiState(ref Message message)
		{
			int action = TJ.K(message.WParam);
			int flags = TJ.L(message.WParam);
			if (action == 1)
			{
				if ((flags & 2) != 0)
				{
					this.hideAccelerators = true;
				}
				if ((flags & 1) != 0)
				{
					this.hideFocus = true;
				}
			}
			else if (action == 2)
			{
				if ((flags & 2) != 0)
				{
					this.hideAccelerators = false;
				}
				if ((flags & 1) != 0)
				{
					this.hideFocus = false;
				}
			}
			base.KJ(ref message);
		}

		private void HandleEnable(ref Message message)
		{
			base.KJ(ref message);
			this.BL();
		}

		private void HandleMove(ref Message message)
		{
			base.KJ(ref message);
			this.AL();
		}

		private void HandleSetFocus(ref Message message)
		{
			base.KJ(ref message);
			this.focused = true;
		}

		private void HandleKillFocus(ref Message message)
		{
			base.KJ(ref message);
			this.focused = false;
		}

		/// <summary>
		/// The first move after a leave, with buttonState still EN.A, sets EN.B, and also EN.C if
		/// WParam bit 1 is set, then repaints. PL(2u) is called once and guarded by mouseTracking
		/// until HandleMouseLeave resets it.
		/// </summary>
		private void HandleMouseMove(ref Message message)
		{
			base.KJ(ref message);
			if (this.buttonState == EN.A)
			{
				this.buttonState = EN.B;
				if ((message.WParam.ToInt32() & 1) != 0)
				{
					this.buttonState |= EN.C;
				}
				this.AL();
			}
			if (!this.mouseTracking)
			{
				this.PL(2u);
				this.mouseTracking = true;
			}
		}

		/// <summary>
		/// EN.C is set before the base call, so the pressed state is already in place for any
		/// repaint the base processing causes.
		/// </summary>
		private void HandleMouseDown(ref Message message)
		{
			this.buttonState |= EN.C;
			this.AL();
			base.KJ(ref message);
		}

		private void HandleMouseUp(ref Message message)
		{
			this.buttonState &= ~EN.C;
			this.AL();
			base.KJ(ref message);
		}

		private void HandleMouseLeave(ref Message message)
		{
			base.KJ(ref message);
			this.buttonState = EN.A;
			this.mouseTracking = false;
			this.AL();
		}

		/// <summary>
		/// Unlike the other wrappers, changing the skin while DJ holds reapplies the flat-style
		/// color overrides right away.
		/// </summary>
		public override object CJ
		{
			get
			{
				return skin;
			}
			set
			{
				skin = (LC)value;
				base.CJ = value;
				if (this.DJ)
				{
					this.ApplyFlatColors();
				}
			}
		}

		Control SB.SK
		{
			get
			{
				return backgroundParent;
			}
			set
			{
				backgroundParent = value;
			}
		}

		protected override void LJ(bool disposing)
		{
			if (disposing && !this.EJ)
			{
				checkBox.FontChanged -= new EventHandler(this.OnFontChanged);
				if (this.font != null)
				{
					this.font.Dispose();
				}
				skin = null;
				checkBox = null;
				backgroundParent = null;
			}
			base.LJ(disposing);
		}

		/// <summary>
		/// The state is chosen from the first match of disabled, pressed (EN.C) and hot (EN.B),
		/// else normal, and is then shifted by 4 for checked or 8 for indeterminate. For example,
		/// hot and checked gives UG.B + 4. The check glyph or button face is drawn before the text
		/// and focus cue.
		/// </summary>
		private void Draw(UD canvas, RD bounds, RD clip)
		{
			UG state;
			if (!checkBox.Enabled)
			{
				state = UG.D;
			}
			else if ((this.buttonState & EN.C) != 0)
			{
				state = UG.C;
			}
			else if ((this.buttonState & EN.B) != 0)
			{
				state = UG.B;
			}
			else
			{
				state = UG.A;
			}
			if (checkBox.CheckState == CheckState.Checked)
			{
				state += 4;
			}
			else if (checkBox.CheckState == CheckState.Indeterminate)
			{
				state += 8;
			}
			OC backColor = new OC(checkBox.BackColor);
			if (backColor.Y || backColor.GB == KnownColor.Control)
			{
				Control parent = checkBox.Parent;
				if (this.backgroundParent != null && this.backgroundParent.IsHandleCreated && MB.rg(this.backgroundParent.Handle))
				{
					parent = this.backgroundParent;
				}
				this.TL(canvas, parent, bounds, clip);
			}
			else if (backColor.FB)
			{
				canvas.KB(clip, ((GC)skin).KB(backColor.GB));
			}
			else
			{
				canvas.KB(clip, backColor);
			}
			if (checkBox.BackgroundImage != null)
			{
				this.UL(canvas, bounds, clip, SD.J);
			}
			RD contentBounds = bounds;
			Padding padding = checkBox.Padding;
			// Padding.All is -1 when the four sides differ, so that case deflates each side
			// separately.
			if (padding.All != 0)
			{
				if (padding.All > 0)
				{
					contentBounds.Q(padding.All);
				}
				else
				{
					contentBounds.Q(padding.Left, padding.Top, padding.Right, padding.Bottom);
				}
			}
			RD textBounds = contentBounds;
			uint format = 8208u;
			if (checkBox.AutoEllipsis)
			{
				format |= 32768u;
			}
			if (!checkBox.UseMnemonic)
			{
				format |= 2048u;
			}
			else if (!this.GJ)
			{
				format |= (this.AcceleratorsHidden() ? 0u : 1048576u);
			}
			// Makes room for the check glyph on the side given by CheckAlign. For example, an
			// FC.Width of 13 moves IB by 17 for left alignments. MiddleCenter matches no case and
			// leaves textBounds unchanged.
			if (checkBox.Appearance == Appearance.Normal)
			{
				switch (checkBox.CheckAlign)
				{
					case ContentAlignment.TopLeft:
					case ContentAlignment.MiddleLeft:
					case ContentAlignment.BottomLeft:
						textBounds.IB += skin.FC.Width + 4;
						break;
					case ContentAlignment.TopRight:
					case ContentAlignment.MiddleRight:
					case ContentAlignment.BottomRight:
						textBounds.LB -= skin.FC.Width + 4;
						break;
					case ContentAlignment.TopCenter:
						textBounds.KB += skin.FC.Height + 4;
						break;
					case ContentAlignment.BottomCenter:
						textBounds.MB -= skin.FC.Height + 4;
						break;
				}
			}
			OC foreColor = new OC(checkBox.ForeColor);
			RD textRect = textBounds;
			if (checkBox.Appearance == Appearance.Normal)
			{
				skin.BC(canvas, contentBounds, checkBox.CheckAlign, state);
			}
			else
			{
				skin.CC(canvas, bounds, state);
			}
			// II.G lays out the image and the text together, updates textRect and returns extra
			// format bits. Without an image, only the TextAlign bits are added.
			if (checkBox.Image != null)
			{
				format |= II.G(canvas, checkBox.Image, RD.H(textBounds), checkBox.ImageAlign, checkBox.Text, this.font, checkBox.TextAlign, ref textRect, checkBox.TextImageRelation, checkBox.Enabled);
			}
			else
			{
				format |= II.K(checkBox.TextAlign);
			}
			// Any text edge that reaches or passes the matching edge of bounds is pulled 2 units
			// inward on that side.
			if (textRect.IB <= bounds.IB)
			{
				textRect.IB += 2;
			}
			if (textRect.LB >= bounds.LB)
			{
				textRect.LB -= 2;
			}
			if (textRect.KB <= bounds.KB)
			{
				textRect.KB += 2;
			}
			if (textRect.MB >= bounds.MB)
			{
				textRect.MB -= 2;
			}
			skin.DC(canvas, checkBox.Text, textRect, this.font, format, foreColor, state);
			if (this.focused && !this.hideFocus)
			{
				skin.EC(canvas, checkBox.Text, textRect, this.font, format);
			}
		}

		private void OnFontChanged(object sender, EventArgs e)
		{
			if (this.font != null)
			{
				this.font.Dispose();
				this.font = null;
			}
			if (checkBox.Font != Control.DefaultFont)
			{
				this.font = new AG(checkBox.Font);
			}
		}

		private bool AcceleratorsHidden()
		{
			if (!this.uiStateQueried)
			{
				if (SystemInformation.MenuAccessKeysUnderlined)
				{
					this.hideAccelerators = false;
					this.hideFocus = false;
					this.uiStateQueried = true;
					return true;
				}
				IntPtr root = MB.E(this.IJ, 2u);
				this.uiStateQueried = true;
				MB.C(root, 295u, TJ.I(1, 3), IntPtr.Zero);
			}
			return !this.hideAccelerators;
		}

		/// <summary>
		/// FlatStyle.Flat and FlatStyle.Popup are the values below Standard, and they count as flat
		/// only when the skin's OB is set.
		/// </summary>
		private bool UsesFlatStyle()
		{
			return this.skin.OB && checkBox.FlatStyle < FlatStyle.Standard;
		}

		protected override void OJ(IntPtr handle)
		{
			base.OJ(handle);
			if (checkBox.Font != Control.DefaultFont)
			{
				this.font = new AG(checkBox.Font);
			}
			this.focused = checkBox.Focused;
			this.ApplyFlatColors();
			this.AL();
		}

		protected override void PJ(IntPtr handle)
		{
			base.PJ(handle);
			if (this.font != null)
			{
				this.font.Dispose();
				this.font = null;
			}
			this.RestoreFlatColors();
			this.AL();
		}

		/// <summary>
		/// The originals are stored only when this condition holds, and RestoreFlatColors checks
		/// the same condition before writing them back. Only system colors are mapped through the
		/// skin's JB.
		/// </summary>
		private void ApplyFlatColors()
		{
			if (this.UsesFlatStyle() && this.skin.TB)
			{
				this.originalBorderColor = checkBox.FlatAppearance.BorderColor;
				this.originalCheckedBackColor = checkBox.FlatAppearance.CheckedBackColor;
				this.originalMouseDownBackColor = checkBox.FlatAppearance.MouseDownBackColor;
				this.originalMouseOverBackColor = checkBox.FlatAppearance.MouseOverBackColor;
				if (this.originalBorderColor.IsSystemColor)
				{
					checkBox.FlatAppearance.BorderColor = ((GC)this.skin).JB(this.originalBorderColor.ToKnownColor()).V();
				}
				if (this.originalCheckedBackColor.IsSystemColor)
				{
					checkBox.FlatAppearance.CheckedBackColor = ((GC)this.skin).JB(this.originalCheckedBackColor.ToKnownColor()).V();
				}
				if (this.originalMouseDownBackColor.IsSystemColor)
				{
					checkBox.FlatAppearance.MouseDownBackColor = ((GC)this.skin).JB(this.originalMouseDownBackColor.ToKnownColor()).V();
				}
				if (this.originalMouseOverBackColor.IsSystemColor)
				{
					checkBox.FlatAppearance.MouseOverBackColor = ((GC)this.skin).JB(this.originalMouseOverBackColor.ToKnownColor()).V();
				}
			}
		}

		private void RestoreFlatColors()
		{
			if (this.UsesFlatStyle() && this.skin.TB)
			{
				checkBox.FlatAppearance.BorderColor = this.originalBorderColor;
				checkBox.FlatAppearance.CheckedBackColor = this.originalCheckedBackColor;
				checkBox.FlatAppearance.MouseDownBackColor = this.originalMouseDownBackColor;
				checkBox.FlatAppearance.MouseOverBackColor = this.originalMouseOverBackColor;
			}
		}

		private CheckBox checkBox;
		private Control backgroundParent;
		private LC skin;
		private EN buttonState;
		private AG font;
		private Color originalBorderColor;
		private Color originalMouseDownBackColor;
		private Color originalMouseOverBackColor;
		private Color originalCheckedBackColor;
		private bool focused;
		private bool hideAccelerators;
		private bool uiStateQueried;
		private bool hideFocus;
		private bool mouseTracking;
	}
	internal sealed class DF : IC
	{
		public DF()
		{
		}

		/// <summary>
		/// Must be called before the rectangle properties are read. contentRect is area deflated by
		/// padding with LB reduced by buttonWidth. buttonRect runs from bounds.LB - buttonWidth to
		/// bounds.LB, using bounds' KB and MB. For example, LB 100 with buttonWidth 16 gives a
		/// button from 84 to 100.
		/// </summary>
		public void DD(RD area)
		{
			this.bounds = area;
			this.contentRect = area;
			this.contentRect.Q(this.padding);
			this.contentRect.LB -= this.buttonWidth;
			this.buttonRect = new RD(this.bounds.LB - this.buttonWidth, this.bounds.KB, this.bounds.LB, this.bounds.MB);
		}

		int IC.ED(SD point)
		{
			return (int)this.ED(point);
		}

		/// <summary>
		/// Returns KN.C for points inside buttonRect and KN.B for every other point. The interface
		/// version casts this result to int.
		/// </summary>
		public KN ED(SD point)
		{
			if (this.buttonRect.M(point))
			{
				return KN.C;
			}
			return KN.B;
		}

		/// <summary>
		/// Returns a new single-element array on every read, so callers can modify it without
		/// affecting buttonRect.
		/// </summary>
		public RD[] FD
		{
			get
			{
				RD[] regions = new RD[1];
				regions[0] = this.buttonRect;
				return regions;
			}
		}

		public int LE
		{
			get
			{
				return this.padding;
			}
			set
			{
				this.padding = value;
			}
		}

		public int ME
		{
			get
			{
				return this.buttonWidth;
			}
			set
			{
				this.buttonWidth = value;
			}
		}

		public RD GD
		{
			get
			{
				return this.bounds;
			}
		}

		public RD NE
		{
			get
			{
				return this.buttonRect;
			}
		}

		public RD LD
		{
			get
			{
				return this.contentRect;
			}
		}

		private RD bounds;

		private RD buttonRect;

		private RD contentRect;

		private int padding;

		private int buttonWidth;
	}
}
