using System;
using System.Collections;
using System.Windows.Forms;

namespace A
{
	/// <summary>
	/// Tracks the wrapped windows of one skin manager: it asks the manager (CK) for a wrapper per
	/// window, keeps them by handle in FB, and switches them off again. EB is set in automatic
	/// mode.
	/// </summary>
	internal sealed class MM : IDisposable
	{
		/// <summary>
		/// A: only windows added explicitly are wrapped; B: automatic.
		/// </summary>
		internal enum JM
		{
			A,
			B
		}

		/// <summary>
		/// The wrappers by window handle.
		/// </summary>
		internal sealed class WindowTable
		{
			private Hashtable windows = new Hashtable();

			public NB this[IntPtr handle]
			{
				get { return (NB)this.windows[handle]; }
				set { this.windows[handle] = value; }
			}

			public int Count
			{
				get { return this.windows.Count; }
			}

			public ICollection M
			{
				get { return this.windows.Values; }
			}

			internal ICollection Keys
			{
				get { return this.windows.Keys; }
			}

			public bool J(IntPtr handle)
			{
				return this.windows.ContainsKey(handle);
			}

			internal void Remove(IntPtr handle)
			{
				this.windows.Remove(handle);
			}
		}

		private CK manager;
		private JM mode;
		private WindowTable windows = new WindowTable();

		public MM(CK manager, JM mode)
		{
			this.manager = manager;
			this.mode = mode;
		}

		public bool EB
		{
			get { return this.mode == JM.B; }
		}

		public WindowTable FB
		{
			get { return this.windows; }
		}

		/// <summary>
		/// Wraps the control with this handle, and its children when asked.
		/// </summary>
		public void T(IntPtr handle, bool includeChildren)
		{
			Control control = Control.FromHandle(handle);
			if (control == null)
			{
				return;
			}
			if (!this.windows.J(handle))
			{
				NB window = (control is Form)
					? this.manager.WB((Form)control, new QN(handle))
					: this.manager.XB(control);
				if (window != null)
				{
					this.windows[handle] = window;
					this.manager.AC(window);
				}
			}
			if (includeChildren)
			{
				foreach (Control child in control.Controls)
				{
					if (child.IsHandleCreated)
					{
						this.T(child.Handle, true);
					}
				}
			}
		}

		/// <summary>
		/// Switches off and drops the wrapper of this handle, and of its children when asked.
		/// </summary>
		public void U(IntPtr handle, bool includeChildren)
		{
			NB window = this.windows[handle];
			if (window != null)
			{
				this.windows.Remove(handle);
				window.ZI(false);
				this.manager.BC(window);
				IDisposable disposable = window as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			Control control = includeChildren ? Control.FromHandle(handle) : null;
			if (control != null)
			{
				foreach (Control child in control.Controls)
				{
					if (child.IsHandleCreated)
					{
						this.U(child.Handle, true);
					}
				}
			}
		}

		/// <summary>
		/// Wraps every open form of the application with its controls.
		/// </summary>
		public void V()
		{
			foreach (Form form in Application.OpenForms)
			{
				if (form.IsHandleCreated)
				{
					this.T(form.Handle, true);
				}
			}
		}

		/// <summary>
		/// Drops every wrapper.
		/// </summary>
		public void W()
		{
			foreach (IntPtr handle in new ArrayList(this.windows.Keys))
			{
				this.U(handle, false);
			}
		}

		public void Dispose()
		{
			this.W();
			this.manager = null;
		}
	}
}
