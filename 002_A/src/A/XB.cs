/*
 * Puts a managed window procedure in front of a native window so that its messages can be
 * inspected, changed or answered before the window's own procedure sees them. ZI(true) runs JN,
 * which saves the procedure found at index -4 and installs windowProcedure there, and then calls
 * the OJ hook. ZI(false) runs KN and then PJ to undo this. Each message is packed into a VB and
 * sent through the virtual KJ. Anything KJ does not handle goes to JL, which calls the saved
 * original procedure (or MB.H when there is none), and the result comes back through VB.D. Dispose
 * restores the procedure and clears all state, while the finalizer only restores the procedure.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace A
{
	internal abstract class XB : NB, IDisposable
	{
		/// <summary>
		/// Mutable message record passed by ref through every handler: A is the window, gz the
		/// message, C wParam, B lParam (the constructor takes them in wParam, lParam order but
		/// stores them crosswise), and D the result, which starts at zero.
		/// </summary>
		internal struct VB
		{
			public VB(IntPtr wnd, int msg, IntPtr wparam, IntPtr lparam)
			{
				this.A = wnd;
				this.gz = msg;
				this.B = lparam;
				this.C = wparam;
				this.D = IntPtr.Zero;
			}

			public IntPtr A;

			public int gz;

			public IntPtr B;

			public IntPtr C;

			public IntPtr D;
		}

		/// <summary>
		/// Mouse-button state kept by the derived class; A means no button, and the values are
		/// combined as flags.
		/// </summary>
		[Flags]
		internal enum WB
		{
			A = 0,
			B = 1048576,
			C = 2097152,
			D = 4194304
		}

		public XB(IntPtr windowHandle)
		{
			this.handle = windowHandle;
			this.themeRemovalEnabled = true;
			this.windowProcedure = new MB.a(this.WindowProcedure);
		}

		~XB()
		{
			this.LJ(false);
		}

		/// <summary>
		/// A non-zero currentWindowProcedure marks an active subclass, so KJ dispatching only
		/// happens between JN and KN; outside that window every call is just forwarded.
		/// </summary>
		private IntPtr WindowProcedure(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam)
		{
			XB.VB message = new XB.VB(hwnd, msg, wParam, lParam);
			if (this.currentWindowProcedure != IntPtr.Zero)
			{
				this.KJ(ref message);
			}
			else
			{
				this.JL(ref message);
			}
			return message.D;
		}

		/// <summary>
		/// Override point for subclasses; they handle their own messages and call base.KJ for the
		/// rest, which ends in JL for unlisted ones.
		/// </summary>
		protected virtual void KJ(ref XB.VB message)
		{
			switch (message.gz)
			{
			case 78:
				this.OnNotify(ref message);
				return;
			case 273:
				this.OnCommand(ref message);
				return;
			case 307:
			case 308:
			case 309:
			case 312:
				this.ReflectColorMessage(ref message);
				return;
			case 14596:
				this.AnswerSkinQuery(ref message);
				return;
			default:
				this.JL(ref message);
				return;
			}
		}

		/// <summary>
		/// Re-sends a colour message to the control in lParam with the message number raised by
		/// 36864; if that control returns zero, normal processing runs instead.
		/// </summary>
		private void ReflectColorMessage(ref XB.VB message)
		{
			message.D = MB.C(message.B, (uint)(message.gz + 36864), message.C, message.B);
			if (message.D == IntPtr.Zero)
			{
				this.JL(ref message);
			}
		}

		/// <summary>
		/// Replies with the token 848007449, which OnNotify expects back when it sends 14596 to a
		/// notifying window, so windows wrapped by this class recognise each other.
		/// </summary>
		private void AnswerSkinQuery(ref XB.VB message)
		{
			message.D = new IntPtr(848007449);
		}

		/// <summary>
		/// The default processing runs first; for notification codes 7 and 8 the code is then
		/// forwarded to the lParam control as message 37137.
		/// </summary>
		private void OnCommand(ref XB.VB message)
		{
			this.JL(ref message);
			int code = TJ.L(message.C);
			if (code == 7 || code == 8)
			{
				MB.B(message.B, 37137U, code, IntPtr.Zero);
			}
		}

		/// <summary>
		/// Notifications with code -12 from a window that answers the 14596 query are passed to
		/// that window as message 37888. Its reply is kept unless it equals 16777216, in which case
		/// default processing runs and overwrites it. Every other notification goes straight to the
		/// default processing.
		/// </summary>
		private void OnNotify(ref XB.VB message)
		{
			MB.DB header = (MB.DB)Marshal.PtrToStructure(message.B, typeof(MB.DB));
			if (header.fy == -12 && header.A != IntPtr.Zero)
			{
				if (MB.A(header.A, 14596U, 0, 0) != 848007449)
				{
					this.JL(ref message);
					return;
				}
				message.D = MB.C(header.A, 37888U, message.C, message.B);
				if (message.D.ToInt32() != 16777216)
				{
					return;
				}
			}
			this.JL(ref message);
		}

		public event EventHandler P
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.changedHandlers = (EventHandler)Delegate.Combine(this.changedHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.changedHandlers = (EventHandler)Delegate.Remove(this.changedHandlers, value);
			}
		}

		/// <summary>
		/// Calling it again with the same value does nothing, so the hooks OJ and PJ each run once
		/// per actual state change.
		/// </summary>
		public void ZI(bool value)
		{
			if (this.active != value)
			{
				this.active = value;
				if (this.active)
				{
					this.JN(this.handle);
					this.OJ(this.handle);
					return;
				}
				this.KN(this.handle);
				this.PJ(this.handle);
			}
		}

		public bool DJ
		{
			get
			{
				return this.active;
			}
		}

		public bool EJ
		{
			get
			{
				return this.disposed;
			}
		}

		public bool FJ
		{
			get
			{
				return false;
			}
		}

		public bool GJ
		{
			get
			{
				return this.customFlag;
			}
			set
			{
				this.customFlag = value;
			}
		}

		public virtual void BJ()
		{
			this.AL();
		}

		public virtual void AJ()
		{
			this.KN(this.handle);
		}

		public virtual object CJ
		{
			get
			{
				return this.skinData;
			}
			set
			{
				this.skinData = value;
			}
		}

		public Control JJ
		{
			get
			{
				return null;
			}
		}

		public IntPtr IJ
		{
			get
			{
				return this.handle;
			}
		}

		public bool HJ
		{
			get
			{
				return this.handle != IntPtr.Zero;
			}
		}

		public void Dispose()
		{
			this.LJ(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// When called from the finalizer, the code only puts the original procedure back, and only
		/// while the window is subclassed and MB.rh accepts the handle. Explicit disposal runs at
		/// most once: it unsubclasses, then drops the handle, delegates, skin data and event
		/// handlers and sets disposed.
		/// </summary>
		protected virtual void LJ(bool disposing)
		{
			if (!disposing)
			{
				if (this.subclassed && this.handle != IntPtr.Zero && MB.rh(this.handle))
				{
					TJ.G(this.handle, -4, this.originalWindowProcedure);
					return;
				}
			}
			else if (!this.disposed)
			{
				this.KN(this.handle);
				this.handle = IntPtr.Zero;
				this.windowProcedure = null;
				this.originalWindowProcedure = IntPtr.Zero;
				this.currentWindowProcedure = IntPtr.Zero;
				this.skinData = null;
				this.changedHandlers = null;
				this.disposed = true;
			}
		}

		/// <summary>
		/// Writes the forwarded procedure's return value into message.D, so callers that run JL
		/// first and then change D decide the final result.
		/// </summary>
		protected void JL(ref XB.VB message)
		{
			if (this.originalWindowProcedure != IntPtr.Zero)
			{
				message.D = MB.A(this.originalWindowProcedure, message.A, message.gz, message.C, message.B);
				return;
			}
			message.D = MB.H(message.A, message.gz, message.C, message.B);
		}

		public void IN(ref XB.VB message)
		{
			this.JL(ref message);
		}

		/// <summary>
		/// Does nothing if the value already at index -4 equals currentWindowProcedure. That value
		/// is re-read after the install and stored as currentWindowProcedure, which is the value NN
		/// compares against.
		/// </summary>
		protected void JN(IntPtr window)
		{
			if (!this.subclassed)
			{
				IntPtr procedure = TJ.C(window, -4);
				if (procedure != this.currentWindowProcedure)
				{
					this.originalWindowProcedure = procedure;
					TJ.G(window, -4, this.windowProcedure);
					this.currentWindowProcedure = TJ.C(window, -4);
					this.subclassed = true;
				}
			}
		}

		/// <summary>
		/// The procedure is restored only while MB.rh accepts the window, but the subclass flags
		/// are cleared either way, so WindowProcedure falls back to plain forwarding.
		/// </summary>
		protected void KN(IntPtr window)
		{
			if (this.subclassed && this.handle != IntPtr.Zero)
			{
				if (MB.rh(window))
				{
					TJ.G(window, -4, this.originalWindowProcedure);
				}
				this.currentWindowProcedure = IntPtr.Zero;
				this.subclassed = false;
			}
		}

		protected virtual void NJ()
		{
			if (this.changedHandlers != null)
			{
				this.changedHandlers(this, EventArgs.Empty);
			}
		}

		internal virtual void ZK()
		{
		}

		protected virtual void OJ(IntPtr window)
		{
		}

		protected virtual void PJ(IntPtr window)
		{
		}

		public void LN()
		{
			if (this.handle != IntPtr.Zero)
			{
				MB.A(this.handle, IntPtr.Zero, 0, 0, 0, 0, 823U);
			}
		}

		public void MN()
		{
			if (this.handle != IntPtr.Zero)
			{
				MB.g bounds = default(MB.g);
				MB.qy(this.handle, ref bounds);
				MB.A(this.handle, IntPtr.Zero, bounds.dj, bounds.dk, bounds.C, bounds.D, 822U);
			}
		}

		public void LN(int width, int height)
		{
			if (this.handle != IntPtr.Zero)
			{
				MB.g bounds = default(MB.g);
				MB.qy(this.handle, ref bounds);
				MB.A(this.handle, IntPtr.Zero, bounds.dj, bounds.dk, width, height, 822U);
			}
		}

		public void LN(int x, int y, int width, int height)
		{
			if (this.handle != IntPtr.Zero)
			{
				MB.A(this.handle, IntPtr.Zero, x, y, width, height, 308U);
			}
		}

		public virtual void AL()
		{
			if (this.handle != IntPtr.Zero)
			{
				MB.G(this.handle, IntPtr.Zero, true);
			}
		}

		public virtual void BL()
		{
			if (this.handle != IntPtr.Zero)
			{
				MB.B(this.handle, IntPtr.Zero, IntPtr.Zero, 325U);
			}
		}

		/// <summary>
		/// Acts only when FK.Q, themeRemovalEnabled and a live handle all hold; useDefault picks a
		/// null third argument for MB.N instead of an empty string.
		/// </summary>
		protected void QL(bool useDefault)
		{
			if (FK.Q)
			{
				if (this.themeRemovalEnabled && this.handle != IntPtr.Zero)
				{
					if (useDefault)
					{
						MB.N(this.handle, string.Empty, null);
						return;
					}
					MB.N(this.handle, string.Empty, string.Empty);
				}
			}
		}

		/// <summary>
		/// The request is pinned in a GCHandle that is freed right after the synchronous send to
		/// the parent, so the parent may use it only during that call. If the parent returns zero,
		/// the area is filled from skinData, which must then be a GC.
		/// </summary>
		protected void TL(UD canvas, RD bounds, RD area)
		{
			IntPtr parent = MB.rj(this.handle);
			UN request = new UN(canvas, this.handle, area);
			GCHandle gchandle = GCHandle.Alloc(request);
			IntPtr result = MB.C(parent, 14592U, IntPtr.Zero, (IntPtr)gchandle);
			gchandle.Free();
			if (result == IntPtr.Zero && this.skinData != null)
			{
				canvas.KB(area, ((GC)this.skinData).LB);
			}
		}

		public bool YL
		{
			get
			{
				return this.themeRemovalEnabled;
			}
			set
			{
				this.themeRemovalEnabled = value;
			}
		}

		/// <summary>
		/// Becomes false once something else has replaced the procedure at index -4 after JN
		/// installed ours.
		/// </summary>
		public bool NN
		{
			get
			{
				return TJ.C(this.handle, -4) == this.currentWindowProcedure;
			}
		}

		private MB.a windowProcedure;

		private object skinData;

		private IntPtr originalWindowProcedure;

		private IntPtr currentWindowProcedure;

		private IntPtr handle;

		private bool customFlag;

		private bool themeRemovalEnabled;

		private bool active;

		private bool subclassed;

		private bool disposed;

		private EventHandler changedHandlers;
	}
}
