using System;
using System.Drawing;
using System.Windows.Forms;

namespace A
{
	/// <summary>
	/// Image and text layout helpers for the painted buttons and labels, and an edge painter for
	/// the hooked edge call.
	/// </summary>
	internal static class II
	{
		private const ContentAlignment AnyCenter =
			ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter;
		private const ContentAlignment AnyRight =
			ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;
		private const ContentAlignment AnyMiddle =
			ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight;
		private const ContentAlignment AnyBottom =
			ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight;

		/// <summary>
		/// DrawText alignment flags for a ContentAlignment (DT_CENTER 1, DT_RIGHT 2, DT_VCENTER 4,
		/// DT_BOTTOM 8).
		/// </summary>
		public static uint K(ContentAlignment alignment)
		{
			uint flags = 0u;
			if ((alignment & AnyCenter) != 0)
			{
				flags |= 1u;
			}
			else if ((alignment & AnyRight) != 0)
			{
				flags |= 2u;
			}
			if ((alignment & AnyMiddle) != 0)
			{
				flags |= 4u;
			}
			else if ((alignment & AnyBottom) != 0)
			{
				flags |= 8u;
			}
			return flags;
		}

		/// <summary>
		/// Draws the image aligned in bounds, greyed when not enabled.
		/// </summary>
		public static void F(UD canvas, Image image, RD bounds, ContentAlignment alignment, bool enabled)
		{
			Rectangle area = RD.H(bounds);
			Rectangle place = new Rectangle(area.X, area.Y, image.Width, image.Height);
			if ((alignment & AnyCenter) != 0)
			{
				place.X += (area.Width - image.Width) / 2;
			}
			else if ((alignment & AnyRight) != 0)
			{
				place.X = area.Right - image.Width;
			}
			if ((alignment & AnyMiddle) != 0)
			{
				place.Y += (area.Height - image.Height) / 2;
			}
			else if ((alignment & AnyBottom) != 0)
			{
				place.Y = area.Bottom - image.Height;
			}
			using (Graphics graphics = canvas.R(true))
			{
				if (enabled)
				{
					graphics.DrawImage(image, place);
				}
				else
				{
					ControlPaint.DrawImageDisabled(graphics, image, place.X, place.Y, Color.Transparent);
				}
			}
		}

		/// <summary>
		/// Places the image against the text as the relation says, draws it, narrows textBounds to
		/// the text's share and returns the text's alignment flags.
		/// </summary>
		public static uint G(UD canvas, Image image, Rectangle bounds, ContentAlignment imageAlign, string text, AG font,
			ContentAlignment textAlign, ref RD textBounds, TextImageRelation relation, bool enabled)
		{
			RD imageBounds = RD.H(bounds);
			if (!string.IsNullOrEmpty(text))
			{
				switch (relation)
				{
				case TextImageRelation.ImageBeforeText:
					imageBounds.C = imageBounds.A + image.Width;
					textBounds.A = imageBounds.C;
					break;
				case TextImageRelation.TextBeforeImage:
					imageBounds.A = imageBounds.C - image.Width;
					textBounds.C = imageBounds.A;
					break;
				case TextImageRelation.ImageAboveText:
					imageBounds.D = imageBounds.B + image.Height;
					textBounds.B = imageBounds.D;
					break;
				case TextImageRelation.TextAboveImage:
					imageBounds.B = imageBounds.D - image.Height;
					textBounds.D = imageBounds.B;
					break;
				}
			}
			II.F(canvas, image, imageBounds, imageAlign, enabled);
			return II.K(textAlign);
		}

		/// <summary>
		/// Draws an edge as DrawEdge does with the skin's system colour brushes: edge holds the
		/// BDR_* bits (outer 1 raised, 2 sunken; inner 4 raised, 8 sunken), flags the BF_* sides,
		/// 2048 fills the middle and 8192 leaves rc shrunk by the border.
		/// </summary>
		public static void H(IntPtr hdc, WD pen, VD[] brushes, ref RD rc, int edge, int flags)
		{
			RD area = rc;
			if ((edge & 3) != 0)
			{
				bool raised = (edge & 1) != 0;
				DrawEdgeLines(hdc, ref area, flags, brushes[(int)(raised ? CL.W : CL.Q)],
					brushes[(int)(raised ? CL.V : CL.U)]);
			}
			if ((edge & 12) != 0)
			{
				bool raised = (edge & 4) != 0;
				DrawEdgeLines(hdc, ref area, flags, brushes[(int)(raised ? CL.U : CL.V)],
					brushes[(int)(raised ? CL.Q : CL.W)]);
			}
			if ((flags & 2048) != 0)
			{
				Fill(hdc, area, brushes[(int)CL.P]);
			}
			if ((flags & 8192) != 0)
			{
				rc = area;
			}
		}

		private static void DrawEdgeLines(IntPtr hdc, ref RD area, int flags, VD topLeft, VD bottomRight)
		{
			if ((flags & 1) != 0)
			{
				Fill(hdc, new RD(area.A, area.B, area.A + 1, area.D), topLeft);
				area.A++;
			}
			if ((flags & 2) != 0)
			{
				Fill(hdc, new RD(area.A, area.B, area.C, area.B + 1), topLeft);
				area.B++;
			}
			if ((flags & 4) != 0)
			{
				Fill(hdc, new RD(area.C - 1, area.B, area.C, area.D), bottomRight);
				area.C--;
			}
			if ((flags & 8) != 0)
			{
				Fill(hdc, new RD(area.A, area.D - 1, area.C, area.D), bottomRight);
				area.D--;
			}
		}

		private static void Fill(IntPtr hdc, RD area, VD brush)
		{
			MB.g rect = new MB.g(area.A, area.B, area.C, area.D);
			MB.A(hdc, ref rect, brush.Handle);
		}
	}
}
