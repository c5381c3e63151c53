/*
 * Lays out a bordered frame with optional vertical and horizontal scroll bars, and hit-tests
 * points against that layout. DD must run with the outer rectangle before the bounds properties or
 * IC.ED mean anything. It insets the rectangle by the border and places each visible bar along the
 * inner edge. It then takes the bar's thickness out of clientBounds and records the corner where
 * both bars meet. The MD and ND setters also pass the new thickness to the bar objects, but no
 * setter calls DD again.
 */
namespace A
{
	internal sealed class TC : JC, IC
	{
		private HL horizontalScrollBar;

		private w verticalScrollBar;

		private RD outerBounds;

		private RD clientBounds;

		private RD cornerBounds;

		private int borderWidth;

		private int verticalScrollWidth;

		private int horizontalScrollHeight;

		public TC()
		{
			verticalScrollBar = new w();
			horizontalScrollBar = new HL();
			// These defaults come from system metrics and can be changed later through OD, MD and
			// ND.
			borderWidth = System.Windows.Forms.SystemInformation.Border3DSize.Width;
			verticalScrollWidth = System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
			horizontalScrollHeight = System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
		}

		public w JD
		{
			get
			{
				return verticalScrollBar;
			}
		}

		public HL HD
		{
			get
			{
				return horizontalScrollBar;
			}
		}

		public RD LD
		{
			get
			{
				return clientBounds;
			}
		}

		public OJ ID
		{
			get
			{
				// The last two values are the gaps from the client's LB and MB to the outer ones.
				// For example, an outer LB of 200 and a client LB of 180 give 20.
				return new OJ(clientBounds.IB, clientBounds.KB, outerBounds.LB - clientBounds.LB, outerBounds.MB - clientBounds.MB);
			}
		}

		public RD KD
		{
			get
			{
				return cornerBounds;
			}
		}

		public int MD
		{
			get
			{
				return verticalScrollWidth;
			}
			set
			{
				verticalScrollWidth = value;
				verticalScrollBar.GE = value;
			}
		}

		public int ND
		{
			get
			{
				return horizontalScrollHeight;
			}
			set
			{
				horizontalScrollHeight = value;
				horizontalScrollBar.GE = value;
			}
		}

		public int OD
		{
			get
			{
				return borderWidth;
			}
			set
			{
				borderWidth = value;
			}
		}

		public void DD(RD bounds)
		{
			outerBounds = bounds;
			RD inner = bounds;
			inner.P(-borderWidth, -borderWidth);
			clientBounds = inner;
			// The corner stays RD.K unless both bars are visible.
			cornerBounds = RD.K;
			if (verticalScrollBar.HE && horizontalScrollBar.HE)
			{
				cornerBounds = new RD(inner.LB - verticalScrollWidth, inner.MB - horizontalScrollHeight, inner.LB, inner.MB);
			}
			if (verticalScrollBar.HE)
			{
				RD verticalBounds = new RD(inner.LB - verticalScrollWidth, inner.KB, inner.LB, inner.MB);
				if (horizontalScrollBar.HE)
				{
					// When both bars show, the vertical bar is shortened by the horizontal height,
					// so the corner belongs to neither bar.
					verticalBounds.UB -= horizontalScrollHeight;
				}
				verticalScrollBar.DD(verticalBounds);
				clientBounds.TB -= verticalScrollWidth;
			}
			if (horizontalScrollBar.HE)
			{
				RD horizontalBounds = new RD(inner.IB, inner.MB - horizontalScrollHeight, inner.LB, inner.MB);
				if (verticalScrollBar.HE)
				{
					horizontalBounds.TB -= verticalScrollWidth;
				}
				horizontalScrollBar.DD(horizontalBounds);
				clientBounds.UB -= horizontalScrollHeight;
			}
		}

		/// <summary>
		/// The tests run in order (client, then border, then the vertical bar, then the horizontal
		/// bar), so a point that matches more than one area gets the earlier code. The codes are 1,
		/// 18, 7 and 6, with 0 when nothing matches.
		/// </summary>
		int IC.ED(SD point)
		{
			if (clientBounds.M(point))
			{
				return 1;
			}
			if (borderWidth > 0)
			{
				// The left and top tests compare directly with borderWidth, so the point is
				// measured from an origin at zero.
				bool left = point.N < borderWidth;
				bool top = point.O < borderWidth;
				bool right = point.N > outerBounds.TB - borderWidth;
				bool bottom = point.O > outerBounds.UB - borderWidth;
				if (left || top || right || bottom)
				{
					return 18;
				}
			}
			if (verticalScrollBar.HE)
			{
				RD verticalBounds = verticalScrollBar.GD;
				if (verticalBounds.M(point))
				{
					return 7;
				}
			}
			if (horizontalScrollBar.HE)
			{
				RD horizontalBounds = horizontalScrollBar.GD;
				if (horizontalBounds.M(point))
				{
					return 6;
				}
			}
			return 0;
		}

		public RD[] FD
		{
			get
			{
				// The array always holds the outer, client and corner rectangles, in that order.
				RD[] array = new RD[3];
				array[0] = outerBounds;
				array[1] = clientBounds;
				array[2] = cornerBounds;
				return array;
			}
		}

		public RD GD
		{
			get
			{
				return outerBounds;
			}
		}
	}
}
