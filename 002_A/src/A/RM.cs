using System;
using System.Windows.Forms;

namespace A
{
	/// <summary>
	/// The drop shadow of a top-level window: a window of its own (EV) kept behind its owner,
	/// inset by JV, sized by KV, drawn by the renderer CJ and shown while MV and ZI(true) hold.
	/// </summary>
	internal sealed class RM : NativeWindow, IDisposable
	{
		private NB owner;
		private UL renderer;
		private OM size;
		private OJ insets;
		private bool visible;
		private bool active;

		public RM(NB owner)
		{
			this.owner = owner;
		}

		public UL CJ
		{
			get { return this.renderer; }
			set { this.renderer = value; }
		}

		public OJ JV
		{
			get { return this.insets; }
			set { this.insets = value; }
		}

		public OM KV
		{
			get { return this.size; }
			set { this.size = value; }
		}

		public bool MV
		{
			get { return this.visible; }
			set { this.visible = value; }
		}

		public bool HJ
		{
			get { return this.Handle != IntPtr.Zero; }
		}

		/// <summary>
		/// Creates the shadow window: a hidden, layered, transparent tool window.
		/// </summary>
		public void EV()
		{
			if (!this.HJ)
			{
				CreateParams parameters = new CreateParams();
				parameters.Style = unchecked((int)0x80000000);
				parameters.ExStyle = 0x80000 | 0x80 | 0x20;
				this.CreateHandle(parameters);
			}
		}

		public void ZI(bool value)
		{
			this.active = value;
			this.BJ();
		}

		/// <summary>
		/// Moves the shadow to its owner's bounds (less the insets) just behind the owner, or hides
		/// it when it is off or the owner is hidden.
		/// </summary>
		public void BJ()
		{
			if (!this.HJ || this.owner == null || !this.owner.HJ)
			{
				return;
			}
			if (this.active && this.visible && MB.rg(this.owner.IJ))
			{
				MB.g bounds = default(MB.g);
				MB.qy(this.owner.IJ, ref bounds);
				MB.A(this.Handle, this.owner.IJ, bounds.dj + this.insets.K, bounds.dk + this.insets.L,
					bounds.dl - bounds.dj - this.insets.O, bounds.dm - bounds.dk - this.insets.P, 0x50U);
				return;
			}
			MB.A(this.Handle, IntPtr.Zero, 0, 0, 0, 0, 0x97U);
		}

		/// <summary>
		/// Sees each message of the owner before it is handled: moves, sizes and shows update the
		/// shadow, and the shadow goes away with its owner.
		/// </summary>
		public void RU(ref XB.VB message)
		{
			switch (message.gz)
			{
			case 0x0002:
				this.DestroyHandle();
				break;
			case 0x0018:
			case 0x0047:
				this.BJ();
				break;
			}
		}

		public void Dispose()
		{
			if (this.HJ)
			{
				this.DestroyHandle();
			}
			this.owner = null;
			this.renderer = null;
		}
	}
}
