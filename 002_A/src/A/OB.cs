using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace A
{
	/// <summary>
	/// Base for an adapter that skins one managed control: it listens on the control's window
	/// (a NativeWindow attached while the adapter is switched on and the handle exists), routes
	/// messages through KJ, and is the managed twin of XB.
	/// </summary>
	internal abstract class OB : NativeWindow, NB, IDisposable
	{
		private Control control;
		private object skinData;
		private QK overlay;
		private bool active;
		private bool disposed;
		private bool handleDestroying;
		private bool paintBackground = true;
		private bool paintDefault;

		protected OB(Control control)
		{
			this.control = control;
			if (this.GJ)
			{
				this.overlay = new QK(control);
			}
			control.HandleCreated += new EventHandler(this.OnHandleCreated);
			control.HandleDestroyed += new EventHandler(this.OnHandleDestroyed);
		}

		protected override void WndProc(ref Message m)
		{
			this.KJ(ref m);
		}

		protected virtual void KJ(ref Message m)
		{
			this.JL(ref m);
		}

		/// <summary>
		/// Default handling: the control's own window procedure.
		/// </summary>
		protected void JL(ref Message m)
		{
			base.WndProc(ref m);
		}

		/// <summary>
		/// Attaching comes before OJ and detaching before PJ, as in XB. Setting the same value
		/// twice does nothing.
		/// </summary>
		public void ZI(bool value)
		{
			if (this.active != value)
			{
				this.active = value;
				if (this.active)
				{
					if (this.control.IsHandleCreated)
					{
						this.Attach(this.control.Handle);
					}
					return;
				}
				this.Detach();
			}
		}

		private void Attach(IntPtr handle)
		{
			this.AssignHandle(handle);
			this.OJ(handle);
		}

		private void Detach()
		{
			IntPtr handle = this.Handle;
			if (handle != IntPtr.Zero)
			{
				this.ReleaseHandle();
				this.PJ(handle);
			}
		}

		private void OnHandleCreated(object sender, EventArgs e)
		{
			if (this.active)
			{
				this.Attach(this.control.Handle);
			}
		}

		/// <summary>
		/// While the handle is being destroyed AM is set, so PJ need not write state back to it.
		/// </summary>
		private void OnHandleDestroyed(object sender, EventArgs e)
		{
			this.handleDestroying = true;
			this.Detach();
			this.handleDestroying = false;
			this.NJ();
		}

		public virtual void AJ()
		{
			this.ReleaseHandle();
		}

		public virtual void BJ()
		{
			this.AL();
		}

		public virtual object CJ
		{
			get { return this.skinData; }
			set { this.skinData = value; }
		}

		public bool DJ
		{
			get { return this.active; }
		}

		public bool EJ
		{
			get { return this.disposed; }
		}

		/// <summary>
		/// True for containers whose string Tag is handed on to their children.
		/// </summary>
		public virtual bool FJ
		{
			get { return false; }
		}

		/// <summary>
		/// The control is sited in a designer.
		/// </summary>
		public bool GJ
		{
			get { return this.control != null && this.control.Site != null && this.control.Site.DesignMode; }
		}

		public bool HJ
		{
			get { return this.Handle != IntPtr.Zero; }
		}

		public IntPtr IJ
		{
			get { return this.Handle; }
		}

		public Control JJ
		{
			get { return this.control; }
		}

		public virtual bool QJ
		{
			get { return false; }
		}

		/// <summary>
		/// False while custom background painting is enabled for the control.
		/// </summary>
		public bool XL
		{
			get { return this.paintBackground; }
			set { this.paintBackground = value; }
		}

		/// <summary>
		/// Custom painting: default painting follows the skinned painting.
		/// </summary>
		public bool ZL
		{
			get { return this.paintDefault; }
			set { this.paintDefault = value; }
		}

		protected bool AM
		{
			get { return this.handleDestroying; }
		}

		/// <summary>
		/// Invalidates the design-time overlays; null outside a designer.
		/// </summary>
		protected QK WL
		{
			get { return this.overlay; }
		}

		public void Dispose()
		{
			this.LJ(true);
			System.GC.SuppressFinalize(this);
		}

		protected virtual void LJ(bool disposing)
		{
			if (disposing && !this.disposed)
			{
				this.Detach();
				this.control.HandleCreated -= new EventHandler(this.OnHandleCreated);
				this.control.HandleDestroyed -= new EventHandler(this.OnHandleDestroyed);
				if (this.overlay != null)
				{
					this.overlay.Dispose();
				}
				this.overlay = null;
				this.control = null;
				this.skinData = null;
				this.disposed = true;
			}
		}

		protected virtual void NJ()
		{
		}

		protected virtual void OJ(IntPtr handle)
		{
		}

		protected virtual void PJ(IntPtr handle)
		{
		}

		public virtual void AL()
		{
			if (this.HJ)
			{
				MB.G(this.IJ, IntPtr.Zero, true);
			}
		}

		public virtual void BL()
		{
			if (this.HJ)
			{
				MB.B(this.IJ, IntPtr.Zero, IntPtr.Zero, 325U);
			}
		}

		/// <summary>
		/// Frame changed: the non-client area is recalculated with the current bounds.
		/// </summary>
		public void ML()
		{
			if (this.HJ)
			{
				MB.g bounds = default(MB.g);
				MB.qy(this.IJ, ref bounds);
				MB.A(this.IJ, IntPtr.Zero, bounds.dj, bounds.dk, bounds.C, bounds.D, 822U);
			}
		}

		public void OL()
		{
			if (this.HJ)
			{
				MB.A(this.IJ, IntPtr.Zero, 0, 0, 0, 0, 823U);
			}
		}

		/// <summary>
		/// Asks for a mouse-leave notification (flags 2 client, 18 non-client).
		/// </summary>
		protected void PL(uint flags)
		{
			MB.s tracking = default(MB.s);
			tracking.A = (uint)Marshal.SizeOf(typeof(MB.s));
			tracking.ei = this.IJ;
			tracking.B = flags;
			tracking.C = 0u;
			MB.A(ref tracking);
		}

		protected void QL(bool useDefault)
		{
			if (FK.Q && this.HJ)
			{
				MB.N(this.IJ, string.Empty, useDefault ? null : string.Empty);
			}
		}

		/// <summary>
		/// The parent gets the first chance to paint the area, as in XB.TL; if it does not answer,
		/// the area is filled with the skin's brush.
		/// </summary>
		protected void TL(UD canvas, Control parent, RD bounds, RD area)
		{
			UN request = new UN(canvas, this.IJ, area);
			GCHandle gchandle = GCHandle.Alloc(request);
			IntPtr result = MB.C(parent.Handle, 14592U, IntPtr.Zero, (IntPtr)gchandle);
			gchandle.Free();
			if (result == IntPtr.Zero && this.skinData != null)
			{
				canvas.KB(area, ((GC)this.skinData).LB);
			}
		}

		/// <summary>
		/// Draws the control's background image into bounds, tiles starting at origin.
		/// </summary>
		protected void UL(UD canvas, RD bounds, RD clip, SD origin)
		{
			Image image = this.control.BackgroundImage;
			if (image == null)
			{
				return;
			}
			using (Graphics graphics = canvas.R(true))
			{
				graphics.IntersectClip(RD.H(clip));
				Rectangle area = RD.H(bounds);
				switch (this.control.BackgroundImageLayout)
				{
				case ImageLayout.Tile:
					using (TextureBrush brush = new TextureBrush(image, WrapMode.Tile))
					{
						brush.TranslateTransform(origin.A, origin.B);
						graphics.FillRectangle(brush, area);
					}
					break;
				case ImageLayout.Stretch:
				case ImageLayout.Zoom:
					graphics.DrawImage(image, area);
					break;
				case ImageLayout.Center:
					graphics.DrawImage(image, area.X + (area.Width - image.Width) / 2, area.Y + (area.Height - image.Height) / 2, image.Width, image.Height);
					break;
				default:
					graphics.DrawImage(image, origin.A, origin.B, image.Width, image.Height);
					break;
				}
			}
		}
	}
}
