/*
 * Skins a LinkLabel. On handle attach its system back color is swapped for the skin's mapped
 * color, and on detach the saved color is restored. Background erase is drawn by EN when the
 * skin's RB and XL both hold. EN paints the parent, or a chosen source control, behind the label
 * when OC.Y holds, otherwise a skin-mapped or plain fill, then any BackgroundImage. The TB members
 * apply and restore the color, and SB.SK sets the source control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A
{
	internal sealed class WJ : OB, SB, TB
    {
		private System.Windows.Forms.LinkLabel _linkLabel;
		private MI _skin;
		private System.Windows.Forms.Control _backgroundSource;
		private System.Drawing.Color _originalBackColor;

		public WJ(System.Windows.Forms.LinkLabel linkLabel) : base(linkLabel)
		{
			this._linkLabel = linkLabel;
			this._originalBackColor = _linkLabel.BackColor;
		}

		protected override void KJ(ref System.Windows.Forms.Message m)
		{
			int num = m.Msg;
			if (num == 20)
				OnEraseBackground(ref m);
			else
				base.KJ(ref m);
		}
		private void OnEraseBackground(ref System.Windows.Forms.Message m)
		{
			// All three must hold, or default erase runs. When drawing, the message reports 1 even
			// if clipBounds.J fails.
			if (this._skin.RB && this.XL && m.WParam != IntPtr.Zero)
			{
				IntPtr wParam = m.WParam;
				MB.g rect = default(MB.g);
				MB.D(wParam, out rect);
				RD clipBounds = TJ.M(rect);
				if (clipBounds.J)
				{
					RD clientBounds = TJ.Y(m.HWnd);
					UD graphics = this._skin.IB(clientBounds.SB);
					graphics.Y(clipBounds);
					this.EN(graphics, clientBounds, clipBounds);
					graphics.UB(wParam, clipBounds);
				}

				m.Result = new IntPtr(1);
			}
			else
				base.KJ(ref m);
		}
		public override object CJ
		{
			get { return this._skin;  }
			set { this._skin = (MI)value; base.CJ = value; }
		}

		public override void BJ()
		{
			base.BJ();
			if (this.DJ)
				this.ApplyBackColor();
		}
		public override bool QJ
		{
			get { return true; }
		}
		void TB.TK()
		{
			this.ApplyBackColor();
		}

		void TB.UK()
		{
			this.RestoreBackColor();
		}

		Control SB.SK
		{
			get { return this._backgroundSource;  }
			set { this._backgroundSource = value;  }
		}


		protected override void LJ(bool disposing)
		{
			if (disposing && !this.EJ)
			{
				this._linkLabel = null;
				this._backgroundSource = null;
				this._skin = null;
			}
			base.LJ(disposing);
		}

		internal void EN(UD graphics, RD bounds, RD clipBounds)
		{
			OC color = new OC(this._linkLabel.BackColor);
			if (color.Y)
			{
				Control control = this._linkLabel.Parent;
				// The source control replaces the parent only while it has a handle and MB.rg
				// returns true for that handle.
				if (this._backgroundSource != null && this._backgroundSource.IsHandleCreated && MB.rg(this._backgroundSource.Handle))
					control = this._backgroundSource;

				this.TL(graphics, control, bounds, clipBounds);
			}
			else if (color.FB)
				graphics.KB(clipBounds, ((GC)this._skin).KB(color.GB));
			else
				graphics.KB(clipBounds, color);
			 
			if (this._linkLabel.BackgroundImage != null)
			{
				RD displayBounds = RD.H(this._linkLabel.DisplayRectangle);
				this.UL(graphics, displayBounds, clipBounds, displayBounds.OB);
			}
		}

		/// <summary>
		/// Only a system color is replaced. RestoreBackColor writes the saved color back in every
		/// case, so it overwrites any BackColor set on the label while skinned.
		/// </summary>
		private void ApplyBackColor()
		{
			if (this._originalBackColor.IsSystemColor)
				this._linkLabel.BackColor = ((GC)this._skin).JB(this._originalBackColor.ToKnownColor()).V();
		}

		private void RestoreBackColor()
		{
			this._linkLabel.BackColor = this._originalBackColor;
		}

		protected override void OJ(IntPtr handle)
		{
			base.OJ(handle);
			this.ApplyBackColor();
		}

		protected override void PJ(IntPtr handle)
		{
			base.PJ(handle);
			this.RestoreBackColor();
			// When GJ holds and the label has lost its handle without disposing,
			// TypeDescriptor.Refresh drops the cached property descriptors for it and raises
			// TypeDescriptor.Refreshed.
			if (this.GJ && !this._linkLabel.IsHandleCreated && !this._linkLabel.Disposing)
				TypeDescriptor.Refresh(this._linkLabel);
		}
	}
}
