/*
 * Declares P/Invoke entry points into gdi32, user32 and msimg32, with the structures they marshal.
 * Several externs share a name and differ only by parameters. Handles and BOOL or int results come
 * back unchecked, so callers own each DC, bitmap, brush and pen they create and release it through
 * D or the one-argument C.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace A
{
	/// <summary>
	/// GDI methods (gdi32, with the user32 and msimg32 drawing calls the surface UD uses) and
	/// their structures.
	/// </summary>
	[SuppressUnmanagedCodeSecurity()]
	internal sealed class SE
	{
		/// <summary>
		/// RECT: jt left, ju top, jv right, jw bottom; C width, D height.
		/// </summary>
		internal struct GE
		{
			/// <summary>
			/// Field order and int width follow the native RECT, and sequential struct layout keeps
			/// that order for marshalling.
			/// </summary>
			public int jt;
			public int ju;
			public int jv;
			public int jw;

			public GE(int left, int top, int right, int bottom)
			{
				this.jt = left;
				this.ju = top;
				this.jv = right;
				this.jw = bottom;
			}

			/// <summary>
			/// C is right minus left and D is bottom minus top, so edges (10, 20, 110, 70) give C
			/// 100 and D 50, and an inverted rect gives negatives.
			/// </summary>
			public int C { get { return this.jv - this.jt; } }
			public int D { get { return this.jw - this.ju; } }
		}

		/// <summary>
		/// POINT.
		/// </summary>
		internal struct HE
		{
			public int A;
			public int B;
		}

		/// <summary>
		/// SIZE.
		/// </summary>
		internal struct IE
		{
			public int A;
			public int B;
		}

		/// <summary>
		/// BITMAPINFOHEADER: A size, kf width, B height, kg planes, kh bit count, ki compression.
		/// </summary>
		internal struct ME
		{
			/// <summary>
			/// A must hold the header's size, 40 bytes, or GDI rejects the header.
			/// </summary>
			public uint A;
			public int kf;
			/// <summary>
			/// A negative B gives a top-down bitmap whose first row in memory is the top row.
			/// </summary>
			public int B;
			public short kg;
			public short kh;
			public uint ki;
			public uint biSizeImage;
			public int biXPelsPerMeter;
			public int biYPelsPerMeter;
			public uint biClrUsed;
			public uint biClrImportant;
		}

		/// <summary>
		/// BITMAPINFO with one colour entry.
		/// </summary>
		internal struct NE
		{
			public ME A;
			public uint bmiColors;
		}

		/// <summary>
		/// BLENDFUNCTION: A operation, B flags, C constant alpha, D alpha format.
		/// </summary>
		internal struct QE
		{
			/// <summary>
			/// For AlphaBlend, A is AC_SRC_OVER (0) and B is 0. C scales the whole source from 0 to
			/// 255, and a D of AC_SRC_ALPHA (1) uses premultiplied per-pixel alpha.
			/// </summary>
			public byte A;
			public byte B;
			public byte C;
			public byte D;
		}

		// device contexts and objects
		[DllImport("gdi32.dll", EntryPoint = "CreateCompatibleDC")]
		public static extern IntPtr sa(IntPtr hdc);
		[DllImport("gdi32.dll", EntryPoint = "DeleteDC")]
		public static extern bool D(IntPtr hdc);
		/// <summary>
		/// Returns the object that was selected before, which is put back before the new one is
		/// deleted.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "SelectObject")]
		public static extern IntPtr C(IntPtr hdc, IntPtr obj);
		[DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
		public static extern bool C(IntPtr obj);
		[DllImport("gdi32.dll", EntryPoint = "GetStockObject")]
		public static extern IntPtr H(int index);
		/// <summary>
		/// SetLastError keeps the failure code for Marshal.GetLastWin32Error after a zero return;
		/// bits receives the pixel memory, which lives until the bitmap is deleted.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "CreateDIBSection", SetLastError = true)]
		public static extern IntPtr A(IntPtr hdc, ref NE info, int usage, out IntPtr bits, IntPtr section, int offset);
		[DllImport("gdi32.dll", EntryPoint = "CreateBitmap")]
		public static extern IntPtr E(int width, int height, int planes, int bitCount, IntPtr bits);
		/// <summary>
		/// Colour ints here are COLORREFs laid out as 0x00BBGGRR, so pure red is 0x0000FF, not a
		/// .NET ARGB value.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "CreateSolidBrush")]
		public static extern IntPtr G(int color);
		[DllImport("gdi32.dll", EntryPoint = "CreatePatternBrush")]
		public static extern IntPtr F(IntPtr bitmap);
		[DllImport("gdi32.dll", EntryPoint = "CreatePen")]
		public static extern IntPtr F(int style, int width, int color);

		// state
		[DllImport("gdi32.dll", EntryPoint = "SetStretchBltMode")]
		public static extern int E(IntPtr hdc, int mode);
		/// <summary>
		/// Mode 1 (TRANSPARENT) stops text output from filling its cell background.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "SetBkMode")]
		public static extern int H(IntPtr hdc, int mode);
		[DllImport("gdi32.dll", EntryPoint = "SetTextColor")]
		public static extern int G(IntPtr hdc, int color);
		[DllImport("gdi32.dll", EntryPoint = "SetDCPenColor")]
		public static extern int I(IntPtr hdc, int color);
		[DllImport("gdi32.dll", EntryPoint = "SetDCBrushColor")]
		public static extern int J(IntPtr hdc, int color);
		/// <summary>
		/// The last argument receives the old origin unless it is IntPtr.Zero.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "SetViewportOrgEx")]
		public static extern bool C(IntPtr hdc, int x, int y, IntPtr oldOrigin);
		[DllImport("gdi32.dll", EntryPoint = "SelectClipRgn")]
		public static extern int A(IntPtr hdc, IntPtr region);
		/// <summary>
		/// IntersectClipRect narrows the clip region to the rectangle and ExcludeClipRect cuts the
		/// rectangle out; both return the region type, or zero on error.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "IntersectClipRect")]
		public static extern int A(IntPtr hdc, int left, int top, int right, int bottom);
		[DllImport("gdi32.dll", EntryPoint = "ExcludeClipRect")]
		public static extern int B(IntPtr hdc, int left, int top, int right, int bottom);

		// drawing
		[DllImport("gdi32.dll", EntryPoint = "GetPixel")]
		public static extern int E(IntPtr hdc, int x, int y);
		[DllImport("gdi32.dll", EntryPoint = "SetPixel")]
		public static extern int A(IntPtr hdc, int x, int y, int color);
		[DllImport("gdi32.dll", EntryPoint = "MoveToEx")]
		public static extern bool B(IntPtr hdc, int x, int y, IntPtr oldPoint);
		[DllImport("gdi32.dll", EntryPoint = "GetCurrentPositionEx")]
		public static extern bool B(IntPtr hdc, ref HE point);
		/// <summary>
		/// Draws from the current position up to, but not including, the end point, which then
		/// becomes the current position.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "LineTo")]
		public static extern bool rz(IntPtr hdc, int x, int y);
		[DllImport("gdi32.dll", EntryPoint = "Rectangle")]
		public static extern bool rx(IntPtr hdc, int left, int top, int right, int bottom);
		[DllImport("gdi32.dll", EntryPoint = "FillRgn")]
		public static extern bool F(IntPtr hdc, IntPtr region, IntPtr brush);
		[DllImport("gdi32.dll", EntryPoint = "BitBlt")]
		public static extern bool A(IntPtr hdcDest, int xDest, int yDest, int width, int height, IntPtr hdcSrc, int xSrc, int ySrc, int rop);
		[DllImport("gdi32.dll", EntryPoint = "StretchBlt")]
		public static extern bool B(IntPtr hdcDest, int xDest, int yDest, int wDest, int hDest, IntPtr hdcSrc, int xSrc, int ySrc, int wSrc, int hSrc, int rop);
		/// <summary>
		/// Measures the first length characters in the DC's selected font, putting the width in A
		/// and the height in B.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "GetTextExtentPoint32W", CharSet = CharSet.Unicode)]
		public static extern bool A(IntPtr hdc, string text, int length, out IE size);
		[DllImport("msimg32.dll", EntryPoint = "TransparentBlt")]
		public static extern bool A(IntPtr hdcDest, int xDest, int yDest, int wDest, int hDest, IntPtr hdcSrc, int xSrc, int ySrc, int wSrc, int hSrc, int transparent);
		[DllImport("msimg32.dll", EntryPoint = "AlphaBlend")]
		public static extern bool A(IntPtr hdcDest, int xDest, int yDest, int wDest, int hDest, IntPtr hdcSrc, int xSrc, int ySrc, int wSrc, int hSrc, QE blend);

		// user32
		[DllImport("user32.dll", EntryPoint = "FillRect")]
		public static extern int A(IntPtr hdc, ref GE rect, IntPtr brush);
		[DllImport("user32.dll", EntryPoint = "DrawFocusRect")]
		public static extern bool ry(IntPtr hdc, ref GE rect);
		/// <summary>
		/// The two overloads differ only in int or uint flags; with DT_CALCRECT the rect is resized
		/// to fit the text instead of the text being drawn.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "DrawTextW", CharSet = CharSet.Unicode)]
		public static extern int A(IntPtr hdc, string text, int length, ref GE rect, int format);
		[DllImport("user32.dll", EntryPoint = "DrawTextW", CharSet = CharSet.Unicode)]
		public static extern int A(IntPtr hdc, string text, int length, ref GE rect, uint format);
		[DllImport("user32.dll", EntryPoint = "DrawIconEx")]
		public static extern bool A(IntPtr hdc, int x, int y, IntPtr icon, int width, int height, int step, IntPtr brush, int flags);
		/// <summary>
		/// name is an IntPtr so that a numeric resource id such as IDC_ARROW can be passed; an
		/// instance of zero loads a system resource.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "LoadCursorW")]
		public static extern IntPtr M(IntPtr instance, IntPtr name);
		[DllImport("user32.dll", EntryPoint = "LoadIconW")]
		public static extern IntPtr N(IntPtr instance, IntPtr name);
		[DllImport("user32.dll", EntryPoint = "GetSysColor")]
		public static extern int ToWin32(int index);
	}
}
