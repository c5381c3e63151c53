using System;

namespace A
{
	/// <summary>
	/// A request to paint a window's background (message 14592, passed as a GCHandle): G the
	/// surface to draw on, H the window asking, I the area.
	/// </summary>
	internal sealed class UN
	{
		private UD canvas;
		private IntPtr window;
		private RD area;

		public UN(UD canvas, IntPtr window, RD area)
		{
			this.canvas = canvas;
			this.window = window;
			this.area = area;
		}

		public UD G
		{
			get { return this.canvas; }
		}

		public IntPtr H
		{
			get { return this.window; }
		}

		public RD I
		{
			get { return this.area; }
		}
	}
}
