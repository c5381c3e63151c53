using System;
using System.Drawing;
using System.Runtime.ConstrainedExecution;
using System.Windows.Forms;

namespace A
{
	/// <summary>
	/// Wraps a GDI font handle. Handles marked shared are never deleted by this class, and clones
	/// of an owned handle own a copy of it where one can be made.
	/// </summary>
	internal sealed class AG : IDisposable, ICloneable
	{
		static AG()
		{
			AG.stockFont = new AG(SE.H(17));
			AG.defaultFont = new AG(SystemFonts.DefaultFont);
			AG.menuFont = new AG(SystemInformation.MenuFont);
		}

		/// <summary>
		/// A clone of a shared handle shares it; a clone of an owned handle owns a new copy, or
		/// shares the source handle if no copy can be made.
		/// </summary>
		private AG(AG source)
		{
			this.handle = source.handle;
			this.shared = true;
			if (!source.shared && source.handle != IntPtr.Zero)
			{
				try
				{
					using (Font font = Font.FromHfont(source.handle))
					{
						this.handle = font.ToHfont();
						this.shared = false;
					}
				}
				catch
				{
					this.handle = source.handle;
					this.shared = true;
				}
			}
		}

		public AG(IntPtr handle)
		{
			this.handle = handle;
			this.shared = true;
		}

		public AG(Font font)
		{
			try
			{
				this.handle = font.ToHfont();
			}
			catch
			{
				this.handle = SE.H(17);
				if (this.handle != IntPtr.Zero)
				{
					this.shared = true;
				}
			}
		}

		public AG(string familyName, float emSize, FontStyle style)
		{
			try
			{
				using (Font font = new Font(familyName, emSize, style))
				{
					this.handle = font.ToHfont();
				}
			}
			catch
			{
				this.handle = SE.H(17);
				if (this.handle != IntPtr.Zero)
				{
					this.shared = true;
				}
			}
		}

		~AG()
		{
			this.G(false);
		}

		public void Dispose()
		{
			this.G(true);
			System.GC.SuppressFinalize(this);
		}

		internal void G(bool disposing)
		{
			// The finalizer path deletes an owned handle but changes no state. Only Dispose clears
			// the handle and sets disposed.
			if (!disposing)
			{
				if (!this.shared && this.handle != IntPtr.Zero)
				{
					SE.C(this.handle);
				}
			}
			else if (!this.disposed)
			{
				if (!this.shared && this.handle != IntPtr.Zero)
				{
					SE.C(this.handle);
				}
				this.handle = IntPtr.Zero;
				this.disposed = true;
			}
		}

		public object Clone()
		{
			return new AG(this);
		}

		public bool H
		{
			get
			{
				return this.disposed;
			}
		}

		public IntPtr I
		{
			get
			{
				return this.handle;
			}
		}

		public static AG J
		{
			get
			{
				return AG.menuFont;
			}
		}

		public static AG K
		{
			get
			{
				return AG.stockFont;
			}
		}

		public static AG L
		{
			get
			{
				return AG.defaultFont;
			}
		}

		private IntPtr handle;

		private bool shared;

		private bool disposed;

		private static AG defaultFont;

		private static AG stockFont;

		private static AG menuFont;
	}
}
