/*
 * Declares the native functions the skinning code calls: Win32 window, painting, message,
 * geometry, input, GDI, image-list, theme and DWM functions, plus the exports of a native hook
 * library, with the structures and callbacks they marshal. Many overloads share one short name and
 * differ only in parameter types, so the argument types at each call site choose the entry point.
 * Struct fields are laid out sequentially, the C# default for structs, so their order and sizes
 * must match the native layouts exactly. The class holds no state: it has only static extern
 * methods and nested types, and SuppressUnmanagedCodeSecurity skips the runtime security stack
 * walk on each call.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace A
{
	/// <summary>
	/// Native methods of user32, kernel32, gdi32, comctl32, msimg32, uxtheme and dwmapi, and the
	/// exports of the hook DLL (ssapihook.dll, loaded by TJ.A before its first use), with the
	/// structures and callbacks they take.
	/// </summary>
	[SuppressUnmanagedCodeSecurity()]
	internal sealed class MB
	{
		/// <summary>
		/// Matches the native window-procedure signature; the SetWindowLongW overload taking it
		/// installs a managed window procedure, and the delegate object must stay referenced while
		/// installed, because its marshalled function pointer becomes invalid once the garbage
		/// collector reclaims it.
		/// </summary>
		internal delegate IntPtr a(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Callback for EnumThreadWindows: called once per top-level window of the thread, and
		/// returning false stops the enumeration early.
		/// </summary>
		internal delegate bool d(IntPtr hWnd, IntPtr lParam);

		/// <summary>
		/// RECT: dj left, dk top, dl right, dm bottom; A tells a non-empty rectangle, C is the width, D the height.
		/// </summary>
		internal struct g
		{
			public int dj;
			public int dk;
			public int dl;
			public int dm;

			/// <summary>
			/// Takes edges, not a size: g(10, 20, 110, 70) gives C = 100 and D = 50.
			/// </summary>
			public g(int left, int top, int right, int bottom)
			{
				this.dj = left;
				this.dk = top;
				this.dl = right;
				this.dm = bottom;
			}

			/// <summary>
			/// Needs both a positive width and a positive height, so g(5, 5, 5, 9) with zero width,
			/// or any rectangle whose right edge lies left of its left edge, reports false.
			/// </summary>
			public bool A { get { return this.dl > this.dj && this.dm > this.dk; } }
			/// <summary>
			/// No clamping: an inverted rectangle with left 30 and right 10 gives C = -20, so
			/// callers sizing things from C or D should check A first.
			/// </summary>
			public int C { get { return this.dl - this.dj; } }
			public int D { get { return this.dm - this.dk; } }
		}

		/// <summary>
		/// POINT.
		/// </summary>
		internal struct h
		{
			/// <summary>
			/// A is the x coordinate and B the y coordinate, in the order the constructor assigns
			/// them.
			/// </summary>
			public int A;
			public int B;

			public h(int x, int y)
			{
				this.A = x;
				this.B = y;
			}
		}

		/// <summary>
		/// MARGINS.
		/// </summary>
		internal struct j
		{
			/// <summary>
			/// The order left, right, top, bottom follows native MARGINS, not the left, top, right,
			/// bottom order of g, so the two cannot be copied field by field.
			/// </summary>
			public int cxLeftWidth;
			public int cxRightWidth;
			public int cyTopHeight;
			public int cyBottomHeight;
		}

		/// <summary>
		/// WINDOWPOS: dx is the height, dy the flags.
		/// </summary>
		internal struct l
		{
			/// <summary>
			/// ds is the window being moved and dt the window it is placed after in the z-order;
			/// keeping them IntPtr puts the int fields at the right offsets in both 32-bit and
			/// 64-bit processes.
			/// </summary>
			public IntPtr ds;
			public IntPtr dt;
			/// <summary>
			/// du and dv are the new x and y positions and dw the new width.
			/// </summary>
			public int du;
			public int dv;
			public int dw;
			public int dx;
			public uint dy;
		}

		/// <summary>
		/// NCCALCSIZE_PARAMS: A is the proposed window rectangle, replaced by the client rectangle.
		/// </summary>
		internal struct o
		{
			public g A;
			/// <summary>
			/// B, C and D carry data only when WM_NCCALCSIZE arrives with a nonzero wParam; D then
			/// points to a WINDOWPOS, the native counterpart of l.
			/// </summary>
			public g B;
			public g C;
			public IntPtr D;
		}

		/// <summary>
		/// OSVERSIONINFO: A size, B major, C minor, D build, E platform.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		internal struct r
		{
			/// <summary>
			/// A must hold the marshalled size of this struct before GetVersionExW is called, or
			/// the call fails and leaves the other fields unset.
			/// </summary>
			public int A;
			public int B;
			public int C;
			public int D;
			public int E;
			/// <summary>
			/// With the Unicode character set this reserves 128 UTF-16 characters inline, matching
			/// the fixed service-pack text buffer of the native structure; F ends at the first
			/// null.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			public string F;
		}

		/// <summary>
		/// TRACKMOUSEEVENT: A size, B flags, ei window, C hover time.
		/// </summary>
		internal struct s
		{
			/// <summary>
			/// A must be the marshalled size, as OB.PL sets it with Marshal.SizeOf, or
			/// TrackMouseEvent fails.
			/// </summary>
			public uint A;
			public uint B;
			public IntPtr ei;
			/// <summary>
			/// C is a hover time in milliseconds; OB.PL sets it to 0.
			/// </summary>
			public uint C;
		}

		/// <summary>
		/// PAINTSTRUCT: ek is the rectangle to paint.
		/// </summary>
		internal struct u
		{
			public IntPtr hdc;
			public int fErase;
			/// <summary>
			/// BeginPaint fills ek in client coordinates, and the DC it returns is clipped to the
			/// update region, so drawing outside ek has no effect.
			/// </summary>
			public g ek;
			public int fRestore;
			public int fIncUpdate;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[] rgbReserved;
		}

		/// <summary>
		/// TBBUTTONINFO: A size, ep mask, C image, er style, et lParam, eu text, D text length.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		internal struct W
		{
			/// <summary>
			/// A must be the marshalled size, and the bits in ep decide which of the remaining
			/// fields the toolbar reads or fills; fields not named in ep are ignored.
			/// </summary>
			public int A;
			public uint ep;
			public int idCommand;
			public int C;
			public byte fsState;
			public byte er;
			public short cx;
			public IntPtr et;
			/// <summary>
			/// Because of the Unicode character set eu crosses to native code as a pointer to a
			/// UTF-16 string, with D giving the length of that buffer.
			/// </summary>
			public string eu;
			public int D;
		}

		/// <summary>
		/// HDITEM: A mask, fb text, B text length, C format, D image.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		internal struct Y
		{
			public uint A;
			public int cxy;
			/// <summary>
			/// fb and B work like eu and D in W, a UTF-16 text pointer and its buffer length, and A
			/// selects which fields apply.
			/// </summary>
			public string fb;
			public IntPtr hbm;
			public int B;
			public int C;
			public IntPtr lParam;
			public int D;
			public int iOrder;
			public uint type;
			public IntPtr pvFilter;
			public uint state;
		}

		/// <summary>
		/// NMHDR: A the sending window, fy the notification code.
		/// </summary>
		internal struct DB
		{
			public IntPtr A;
			/// <summary>
			/// idFrom is pointer-sized like the native UINT_PTR, so fy sits at offset 8 in a 32-bit
			/// process and at 16 in a 64-bit one.
			/// </summary>
			public IntPtr idFrom;
			public int fy;
		}

		/// <summary>
		/// NMCUSTOMDRAW: fz stage, ga hdc, gb rectangle, B item, gc item state.
		/// </summary>
		internal struct EB
		{
			/// <summary>
			/// The header comes first as in native NMCUSTOMDRAW, so the lParam of a WM_NOTIFY can
			/// be read as DB to check fy before being read again as EB.
			/// </summary>
			public DB A;
			public int fz;
			public IntPtr ga;
			public g gb;
			/// <summary>
			/// B is the item spec, pointer-sized as in the native structure; lItemlParam is the
			/// item's application data.
			/// </summary>
			public IntPtr B;
			public int gc;
			public IntPtr lItemlParam;
		}

		/// <summary>
		/// COLORSCHEME: A size, B highlight, C shadow.
		/// </summary>
		internal struct HB
		{
			/// <summary>
			/// A must be set to the marshalled size, 12 bytes for three ints; B and C are COLORREF
			/// values.
			/// </summary>
			public int A;
			public int B;
			public int C;
		}

		/// <summary>
		/// TEXTMETRIC: A is the height.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		internal struct IB
		{
			public int A;
			public int tmAscent;
			public int tmDescent;
			public int tmInternalLeading;
			public int tmExternalLeading;
			public int tmAveCharWidth;
			public int tmMaxCharWidth;
			public int tmWeight;
			public int tmOverhang;
			public int tmDigitizedAspectX;
			public int tmDigitizedAspectY;
			/// <summary>
			/// These char fields take two bytes each only because the struct uses the Unicode
			/// character set, which matches TEXTMETRICW; without it the later fields would shift.
			/// </summary>
			public char tmFirstChar;
			public char tmLastChar;
			public char tmDefaultChar;
			public char tmBreakChar;
			public byte tmItalic;
			public byte tmUnderlined;
			public byte tmStruckOut;
			public byte tmPitchAndFamily;
			public byte tmCharSet;
		}

		// kernel32
		[DllImport("kernel32.dll", EntryPoint = "GetVersionExW", CharSet = CharSet.Unicode)]
		public static extern bool A(ref r versionInfo);
		/// <summary>
		/// SetLastError lets callers read the failure reason with Marshal.GetLastWin32Error when
		/// the returned module handle is zero; flags choose how the library is mapped.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "LoadLibraryExW", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern IntPtr A(string fileName, IntPtr file, uint flags);
		/// <summary>
		/// Returns the native thread id, which EnumThreadWindows needs and which differs from a
		/// managed thread id.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "GetCurrentThreadId")]
		public static extern uint A();

		// user32: painting and DCs
		[DllImport("user32.dll", EntryPoint = "BeginPaint")]
		public static extern IntPtr A(IntPtr hWnd, out u paint);
		/// <summary>
		/// Must follow each successful BeginPaint with the same u; without it the update region
		/// stays invalid and the window keeps receiving WM_PAINT.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "EndPaint")]
		public static extern bool qx(IntPtr hWnd, ref u paint);
		/// <summary>
		/// The returned DC covers the whole window including the non-client area, with its origin
		/// at the window's top-left corner, and must be given back through F (ReleaseDC).
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetWindowDC")]
		public static extern IntPtr D(IntPtr hWnd);
		/// <summary>
		/// flags decide how the clip region is applied; the DC is released with F like the one from
		/// D.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetDCEx")]
		public static extern IntPtr A(IntPtr hWnd, IntPtr clip, uint flags);
		[DllImport("user32.dll", EntryPoint = "ReleaseDC")]
		public static extern int F(IntPtr hWnd, IntPtr hdc);
		/// <summary>
		/// The focus rectangle is drawn with XOR, so drawing it again at the same place erases it.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "DrawFocusRect")]
		public static extern bool A(IntPtr hdc, ref g rect);
		[DllImport("user32.dll", EntryPoint = "FillRect")]
		public static extern int A(IntPtr hdc, ref g rect, IntPtr brush);
		[DllImport("user32.dll", EntryPoint = "DrawIconEx")]
		public static extern bool B(IntPtr hdc, int x, int y, IntPtr icon, int width, int height, int step, IntPtr brush, uint flags);
		/// <summary>
		/// G and rd share InvalidateRect: G with IntPtr.Zero invalidates the whole client area, as
		/// OB.AL does, while rd limits it to one rectangle.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "InvalidateRect")]
		public static extern bool G(IntPtr hWnd, IntPtr rect, bool erase);
		[DllImport("user32.dll", EntryPoint = "InvalidateRect")]
		public static extern bool rd(IntPtr hWnd, ref g rect, bool erase);
		/// <summary>
		/// With IntPtr.Zero the whole client area becomes valid, which removes any pending WM_PAINT
		/// for it.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "ValidateRect")]
		public static extern bool C(IntPtr hWnd, IntPtr rect);
		[DllImport("user32.dll", EntryPoint = "RedrawWindow")]
		public static extern bool B(IntPtr hWnd, IntPtr rect, IntPtr region, uint flags);
		/// <summary>
		/// After a successful call the system owns the region, so the caller must not delete it
		/// with S; passing IntPtr.Zero removes the window region.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SetWindowRgn")]
		public static extern int A(IntPtr hWnd, IntPtr region, bool redraw);

		// user32: messages
		[DllImport("user32.dll", EntryPoint = "SendMessageW")]
		public static extern int A(IntPtr hWnd, uint msg, int wParam, int lParam);
		/// <summary>
		/// The ref overloads pass a pointer, and whatever the receiving window writes into g, W, Y
		/// or HB during the synchronous call comes back in the argument.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessageW")]
		public static extern IntPtr A(IntPtr hWnd, uint msg, int wParam, ref g lParam);
		[DllImport("user32.dll", EntryPoint = "SendMessageW")]
		public static extern IntPtr A(IntPtr hWnd, uint msg, int wParam, ref W lParam);
		[DllImport("user32.dll", EntryPoint = "SendMessageW")]
		public static extern IntPtr A(IntPtr hWnd, uint msg, int wParam, ref Y lParam);
		[DllImport("user32.dll", EntryPoint = "SendMessageW")]
		public static extern IntPtr A(IntPtr hWnd, uint msg, int wParam, ref HB lParam);
		/// <summary>
		/// B and C keep wParam, lParam and the result pointer-sized, as messages carrying handles
		/// or addresses need; the int overload A suits only values that fit in 32 bits.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessageW")]
		public static extern IntPtr B(IntPtr hWnd, uint msg, int wParam, IntPtr lParam);
		[DllImport("user32.dll", EntryPoint = "SendMessageW")]
		public static extern IntPtr B(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll", EntryPoint = "SendMessageW")]
		public static extern IntPtr C(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
		/// <summary>
		/// PostMessageW queues the message and returns at once, so any pointer passed in wParam or
		/// lParam must stay valid until the target window handles it.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "PostMessageW")]
		public static extern bool A(IntPtr hWnd, uint msg, int wParam, uint lParam);
		[DllImport("user32.dll", EntryPoint = "PostMessageW")]
		public static extern bool A(IntPtr hWnd, uint msg, int wParam, IntPtr lParam);
		[DllImport("user32.dll", EntryPoint = "PostMessageW")]
		public static extern bool A(IntPtr hWnd, int msg, IntPtr wParam, int lParam);
		[DllImport("user32.dll", EntryPoint = "PostMessageW")]
		public static extern bool A(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
		/// <summary>
		/// Forwards a message to a previous window procedure, such as the one a SetWindowLong call
		/// returns when a window is subclassed.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "CallWindowProcW")]
		public static extern IntPtr A(IntPtr proc, IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll", EntryPoint = "DefWindowProcW")]
		public static extern IntPtr H(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		// user32: window data; the *Ptr entry points exist only in 64-bit user32
		[DllImport("user32.dll", EntryPoint = "GetWindowLongW")]
		public static extern nint A(IntPtr hWnd, int index);
		[DllImport("user32.dll", EntryPoint = "GetWindowLongPtrW")]
		public static extern IntPtr B(IntPtr hWnd, int index);
		[DllImport("user32.dll", EntryPoint = "GetClassLongW")]
		public static extern nint C(IntPtr hWnd, int index);
		[DllImport("user32.dll", EntryPoint = "GetClassLongPtrW")]
		public static extern IntPtr D(IntPtr hWnd, int index);
		[DllImport("user32.dll", EntryPoint = "SetWindowLongW")]
		public static extern int B(IntPtr hWnd, int index, int value);
		/// <summary>
		/// This overload marshals the delegate a as a native function pointer, so it installs a
		/// managed window procedure when index selects the window procedure; the result is the
		/// previous value.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SetWindowLongW")]
		public static extern int B(IntPtr hWnd, int index, a value);
		[DllImport("user32.dll", EntryPoint = "SetWindowLongW")]
		public static extern int C(IntPtr hWnd, int index, IntPtr value);
		[DllImport("user32.dll", EntryPoint = "SetWindowLongPtrW")]
		public static extern IntPtr B(IntPtr hWnd, int index, IntPtr value);
		/// <summary>
		/// maxCount counts characters including the terminating null, so a buffer of ri(hWnd) + 1
		/// characters holds the full title; the result is the number copied, without the null.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetWindowTextW", CharSet = CharSet.Unicode)]
		public static extern int B(IntPtr hWnd, [Out] char[] text, int maxCount);
		[DllImport("user32.dll", EntryPoint = "GetWindowTextLengthW")]
		public static extern int ri(IntPtr hWnd);
		/// <summary>
		/// OB.ML passes back the bounds GetWindowRect just returned, so position and size stay the
		/// same and the call has effect only through its flags.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SetWindowPos")]
		public static extern bool A(IntPtr hWnd, IntPtr insertAfter, int x, int y, int width, int height, uint flags);

		// user32: scroll bars
		[DllImport("user32.dll", EntryPoint = "GetScrollInfo")]
		public static extern bool A(IntPtr hWnd, int bar, ref B info);
		[DllImport("user32.dll", EntryPoint = "SetScrollInfo")]
		public static extern int A(IntPtr hWnd, int bar, ref B info, bool redraw);

		// user32: geometry
		[DllImport("user32.dll", EntryPoint = "GetWindowRect")]
		public static extern bool qy(IntPtr hWnd, ref g rect);
		/// <summary>
		/// Client coordinates start at 0, 0, so dl and dm come back as the width and height.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetClientRect")]
		public static extern bool B(IntPtr hWnd, ref g rect);
		/// <summary>
		/// count is the number of points, and a g holds two, so passing 2 maps both corners, for
		/// example from client to screen coordinates with to set to IntPtr.Zero.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "MapWindowPoints")]
		public static extern int A(IntPtr from, IntPtr to, ref g rect, int count);
		/// <summary>
		/// ClientToScreen and ScreenToClient convert h in place.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "ClientToScreen")]
		public static extern bool A(IntPtr hWnd, ref h point);
		[DllImport("user32.dll", EntryPoint = "ScreenToClient")]
		public static extern bool B(IntPtr hWnd, ref h point);

		// user32: window state and relations
		[DllImport("user32.dll", EntryPoint = "IsWindow")]
		public static extern bool rh(IntPtr hWnd);
		/// <summary>
		/// True only if the window and all its ancestors have the visible style, even if other
		/// windows cover it.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "IsWindowVisible")]
		public static extern bool rg(IntPtr hWnd);
		[DllImport("user32.dll", EntryPoint = "IsWindowEnabled")]
		public static extern bool re(IntPtr hWnd);
		[DllImport("user32.dll", EntryPoint = "IsZoomed")]
		public static extern bool H(IntPtr hWnd);
		/// <summary>
		/// For a top-level window this returns its owner, if any, rather than zero; GetAncestor (E)
		/// separates parent, root and owner by its flags.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetParent")]
		public static extern IntPtr rj(IntPtr hWnd);
		[DllImport("user32.dll", EntryPoint = "GetAncestor")]
		public static extern IntPtr E(IntPtr hWnd, uint flags);
		/// <summary>
		/// Taking windowName as IntPtr lets callers pass IntPtr.Zero to match any title; childAfter
		/// zero starts the search at the first child.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "FindWindowExW", CharSet = CharSet.Unicode)]
		public static extern IntPtr D(IntPtr parent, IntPtr childAfter, string className, IntPtr windowName);
		/// <summary>
		/// The call is synchronous, so a d delegate held only in a local variable stays alive for
		/// the whole enumeration.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "EnumThreadWindows")]
		public static extern bool A(uint threadId, d callback, IntPtr lParam);
		/// <summary>
		/// With revert false this returns the window's own copy of the system menu; true resets it
		/// to the default.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetSystemMenu")]
		public static extern IntPtr D(IntPtr hWnd, bool revert);
		/// <summary>
		/// Returns -1 when no item has that id; otherwise the state bits of the item.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetMenuState")]
		public static extern int D(IntPtr menu, uint id, uint flags);

		// user32: input
		[DllImport("user32.dll", EntryPoint = "GetFocus")]
		public static extern IntPtr F();
		/// <summary>
		/// Returns the window that held capture before; capture is given up with qw
		/// (ReleaseCapture).
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SetCapture")]
		public static extern IntPtr F(IntPtr hWnd);
		[DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
		public static extern bool qw();
		[DllImport("user32.dll", EntryPoint = "SetCursor")]
		public static extern IntPtr E(IntPtr cursor);
		/// <summary>
		/// Leave tracking ends once WM_MOUSELEAVE or WM_NCMOUSELEAVE is posted, so it must be asked
		/// for again before the next one.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "TrackMouseEvent")]
		public static extern bool A(ref s track);
		/// <summary>
		/// With timerProc IntPtr.Zero the timer posts WM_TIMER to hWnd; the returned id is zero on
		/// failure and is passed to the KillTimer overload A to stop it.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SetTimer")]
		public static extern UIntPtr G(IntPtr hWnd, UIntPtr id, int elapse, IntPtr timerProc);
		[DllImport("user32.dll", EntryPoint = "KillTimer")]
		public static extern bool A(IntPtr hWnd, UIntPtr id);
		[DllImport("user32.dll", EntryPoint = "GetSystemMetrics")]
		public static extern int I(int index);

		// gdi32
		[DllImport("gdi32.dll", EntryPoint = "SelectObject")]
		public static extern IntPtr M(IntPtr hdc, IntPtr obj);
		/// <summary>
		/// SelectObject (M) returns the object selected before, which must be selected back before
		/// the new one is deleted here, because an object still selected into a DC cannot be
		/// deleted.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
		public static extern bool S(IntPtr obj);
		[DllImport("gdi32.dll", EntryPoint = "GetTextMetricsW", CharSet = CharSet.Unicode)]
		public static extern bool A(IntPtr hdc, ref IB metrics);
		/// <summary>
		/// SetBkColor and SetTextColor take COLORREF values and return the previous color so it can
		/// be restored.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "SetBkColor")]
		public static extern int P(IntPtr hdc, int color);
		[DllImport("gdi32.dll", EntryPoint = "SetTextColor")]
		public static extern int Q(IntPtr hdc, int color);
		/// <summary>
		/// Gives the smallest rectangle around the current clip area in logical coordinates; the
		/// result is the region type.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "GetClipBox")]
		public static extern int D(IntPtr hdc, out g rect);
		/// <summary>
		/// Right and bottom edges are exclusive as in g, and the area is cut out of the DC's clip
		/// region.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "ExcludeClipRect")]
		public static extern int J(IntPtr hdc, int left, int top, int right, int bottom);
		/// <summary>
		/// The region is copied into the DC, so the caller keeps ownership and still deletes it;
		/// IntPtr.Zero removes the clipping.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "SelectClipRgn")]
		public static extern int ro(IntPtr hdc, IntPtr region);
		/// <summary>
		/// Each region made here must be deleted with S unless SetWindowRgn (A) takes ownership of
		/// it.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "CreateRectRgn")]
		public static extern IntPtr L(int left, int top, int right, int bottom);
		[DllImport("gdi32.dll", EntryPoint = "SetRectRgn")]
		public static extern bool Q(IntPtr region, int left, int top, int right, int bottom);
		/// <summary>
		/// The destination must already be a region handle, for example from L, and may be the same
		/// handle as one of the sources.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "CombineRgn")]
		public static extern int K(IntPtr destination, IntPtr source1, IntPtr source2, int mode);
		/// <summary>
		/// Moves the region by x and y in place.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "OffsetRgn")]
		public static extern int K(IntPtr region, int x, int y);
		/// <summary>
		/// Gives the bounding rectangle of the region, with the region type as result.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "GetRgnBox")]
		public static extern int rl(IntPtr region, out g rect);

		// msimg32
		[DllImport("msimg32.dll", EntryPoint = "TransparentBlt")]
		public static extern bool C(IntPtr hdcDest, int xDest, int yDest, int wDest, int hDest, IntPtr hdcSrc, int xSrc, int ySrc, int wSrc, int hSrc, int transparent);

		// comctl32
		[DllImport("comctl32.dll", EntryPoint = "ImageList_Draw")]
		public static extern bool K(IntPtr imageList, int index, IntPtr hdc, int x, int y, int style);
		/// <summary>
		/// Returns the previous background color.
		/// </summary>
		[DllImport("comctl32.dll", EntryPoint = "ImageList_SetBkColor")]
		public static extern int S(IntPtr imageList, int color);
		/// <summary>
		/// Writes the icon width and height into the two ref ints.
		/// </summary>
		[DllImport("comctl32.dll", EntryPoint = "ImageList_GetIconSize")]
		public static extern bool V(IntPtr imageList, ref int width, ref int height);

		// uxtheme
		[DllImport("uxtheme.dll", EntryPoint = "IsThemeActive")]
		public static extern bool L();
		/// <summary>
		/// subAppName and subIdList reach native code as UTF-16 strings, and null arrives as a null
		/// pointer, which OB.QL uses to choose between its two cases.
		/// </summary>
		[DllImport("uxtheme.dll", EntryPoint = "SetWindowTheme", CharSet = CharSet.Unicode)]
		public static extern int N(IntPtr hWnd, string subAppName, string subIdList);

		// dwmapi
		[DllImport("dwmapi.dll", EntryPoint = "DwmIsCompositionEnabled")]
		public static extern int A(out bool enabled);
		/// <summary>
		/// Like DwmIsCompositionEnabled it returns an HRESULT that is zero on success; size is the
		/// byte count of value, 4 for an int. Where dwmapi.dll is absent, the first call throws
		/// DllNotFoundException.
		/// </summary>
		[DllImport("dwmapi.dll", EntryPoint = "DwmSetWindowAttribute")]
		public static extern int rt(IntPtr hWnd, uint attribute, ref int value, uint size);
		/// <summary>
		/// j goes by reference, so DWM reads the four margins in MARGINS order.
		/// </summary>
		[DllImport("dwmapi.dll", EntryPoint = "DwmExtendFrameIntoClientArea")]
		public static extern int A(IntPtr hWnd, ref j margins);

		// hook DLL
		[DllImport("ssapihook.dll", EntryPoint = "HookInitialize")]
		public static extern bool D(int flags);
		/// <summary>
		/// Each export is bound at its first call, not when MB is loaded, so a missing DLL or
		/// export throws DllNotFoundException or EntryPointNotFoundException at that call.
		/// </summary>
		[DllImport("ssapihook.dll", EntryPoint = "HookUninitialize")]
		public static extern void M();
		[DllImport("ssapihook.dll", EntryPoint = "HookSetCallbacks")]
		public static extern bool A(ref MD callbacks);
		[DllImport("ssapihook.dll", EntryPoint = "HookSetData")]
		public static extern bool A(CD data);
		[DllImport("ssapihook.dll", EntryPoint = "HookIsActive")]
		public static extern bool N();
		[DllImport("ssapihook.dll", EntryPoint = "HookReset")]
		public static extern void O();
		[DllImport("ssapihook.dll", EntryPoint = "HookSetFlags")]
		public static extern void E(int flags);
		[DllImport("ssapihook.dll", EntryPoint = "HookSetState")]
		public static extern void N(uint state);
		/// <summary>
		/// The array goes as a pointer to its first element and the native side gets no length, so
		/// it must be as long as that side expects.
		/// </summary>
		[DllImport("ssapihook.dll", EntryPoint = "HookSetSysColors")]
		public static extern void A(int[] colors);
		[DllImport("ssapihook.dll", EntryPoint = "HookSetSystemMetric")]
		public static extern void P(int index, int value);
		[DllImport("ssapihook.dll", EntryPoint = "HookGetSystemMetrics")]
		public static extern int O(int index);
		[DllImport("ssapihook.dll", EntryPoint = "HookEnable")]
		public static extern void C(bool enabled);
		[DllImport("ssapihook.dll", EntryPoint = "HookEnableWindow")]
		public static extern void F(IntPtr hWnd, bool enabled);
		[DllImport("ssapihook.dll", EntryPoint = "HookSetScrollBars")]
		public static extern void C(IntPtr hWnd, bool enabled);
		[DllImport("ssapihook.dll", EntryPoint = "HookSetNonClient")]
		public static extern void rm(IntPtr hWnd, bool enabled);
		[DllImport("ssapihook.dll", EntryPoint = "HookSetMenuOwner")]
		public static extern void K(IntPtr hWnd);
	}
}
