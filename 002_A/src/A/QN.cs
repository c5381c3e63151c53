using System;

namespace A
{
	/// <summary>
	/// The style bits of a window (GWL_STYLE and GWL_EXSTYLE) read when it is wrapped. QB has no
	/// bits set.
	/// </summary>
	internal sealed class QN
	{
		public static readonly QN QB = new QN(0, 0);

		private int style;
		private int exStyle;

		public QN(IntPtr handle) : this(TJ.D(handle, -16), TJ.D(handle, -20))
		{
		}

		private QN(int style, int exStyle)
		{
			this.style = style;
			this.exStyle = exStyle;
		}

		public int windowStyle
		{
			get { return this.style; }
		}

		/// <summary>
		/// Not a child window (no WS_CHILD).
		/// </summary>
		public bool isTopLevel
		{
			get { return (this.style & 0x40000000) == 0; }
		}

		/// <summary>WS_BORDER.</summary>
		public bool G
		{
			get { return (this.style & 0x800000) != 0; }
		}

		/// <summary>WS_CAPTION.</summary>
		public bool H
		{
			get { return (this.style & 0xC00000) == 0xC00000; }
		}

		/// <summary>WS_DLGFRAME.</summary>
		public bool HB
		{
			get { return (this.style & 0x400000) != 0; }
		}

		/// <summary>WS_MINIMIZE.</summary>
		public bool I
		{
			get { return (this.style & 0x20000000) != 0; }
		}

		/// <summary>WS_VISIBLE.</summary>
		public bool PB
		{
			get { return (this.style & 0x10000000) != 0; }
		}

		/// <summary>WS_MAXIMIZEBOX.</summary>
		public bool R
		{
			get { return (this.style & 0x10000) != 0; }
		}

		/// <summary>WS_MINIMIZEBOX.</summary>
		public bool S
		{
			get { return (this.style & 0x20000) != 0; }
		}

		/// <summary>WS_SYSMENU.</summary>
		public bool T
		{
			get { return (this.style & 0x80000) != 0; }
		}

		/// <summary>WS_MAXIMIZE.</summary>
		public bool V
		{
			get { return (this.style & 0x1000000) != 0; }
		}

		/// <summary>WS_THICKFRAME: the window can be sized.</summary>
		public bool Z
		{
			get { return (this.style & 0x40000) != 0; }
		}

		/// <summary>WS_EX_CONTEXTHELP.</summary>
		public bool EB
		{
			get { return (this.exStyle & 0x400) != 0; }
		}

		/// <summary>WS_EX_CLIENTEDGE.</summary>
		public bool FB
		{
			get { return (this.exStyle & 0x200) != 0; }
		}

		/// <summary>WS_EX_DLGMODALFRAME.</summary>
		public bool IB
		{
			get { return (this.exStyle & 0x1) != 0; }
		}

		/// <summary>WS_EX_TOOLWINDOW.</summary>
		public bool JB
		{
			get { return (this.exStyle & 0x80) != 0; }
		}

		/// <summary>WS_EX_LAYERED.</summary>
		public bool MB
		{
			get { return (this.exStyle & 0x80000) != 0; }
		}
	}
}
