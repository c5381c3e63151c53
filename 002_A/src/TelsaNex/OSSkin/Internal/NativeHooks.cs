/*
 * Declares the delegate shapes, a struct with one delegate slot per hooked native call, and two
 * interfaces that expose the same calls as ordinary methods. Parameter lists follow the Win32
 * functions of the same names: handles are IntPtr, and rectangles and scroll data are passed by
 * ref so the callee reads and writes the caller's struct. INativeHooks covers every table entry
 * except GetThemeColor, and IScrollBarHooks repeats only its five scroll-bar members.
 */
using System;
using System.Security;

namespace TelsaNex.OSSkin.Internal
{
    /// <summary>
    /// SuppressUnmanagedCodeSecurity makes the .NET Framework runtime skip the stack walk for
    /// unmanaged-code permission when the delegate is invoked as a native call; each delegate below
    /// carries the same attribute.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SetScrollInfoHandler(IntPtr hwnd, int fnBar, ref ScrollInfo lpsi, bool fRedraw);

    [SuppressUnmanagedCodeSecurity]
    internal delegate bool DrawEdgeHandler(IntPtr HDC, ref NativeMethods.RECT lprc, int edge, int grfFlags);

    [SuppressUnmanagedCodeSecurity]
    internal delegate bool DrawFrameControlHandler(IntPtr HDC, ref NativeMethods.RECT lprc, int uType, int uState);

    [SuppressUnmanagedCodeSecurity]
    internal delegate int DrawThemeBackgroundHandler(IntPtr hTheme, IntPtr hDC, int iPartID, int iStateID, ref NativeMethods.RECT pRect, IntPtr pClipRect);

    /// <summary>
    /// pColor is passed by ref, so the callee writes the colour straight into the caller's int.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetThemeColorHandler(IntPtr hTheme, int iPartId, int iStateId, int iPropId, ref int pColor);

    /// <summary>
    /// Every field is a delegate reference that stays null until assigned, and invoking an
    /// unassigned entry throws NullReferenceException.
    /// </summary>
    internal struct NativeHookTable
    {
        public ShowScrollBarHandler ShowScrollBar;
        public EnableScrollBarHandler EnableScrollBar;
        public SetScrollPosHandler SetScrollPos;
        public GetScrollInfoHandler GetScrollInfo;
        public SetScrollInfoHandler SetScrollInfo;
        public DrawEdgeHandler DrawEdge;
        public DrawFrameControlHandler DrawFrameControl;
        public DrawThemeBackgroundHandler DrawThemeBackground;
        public GetThemeColorHandler GetThemeColor;
    }

    internal interface INativeHooks
    {
        bool ShowScrollBar(IntPtr hWnd, int bar, bool show);
        bool EnableScrollBar(IntPtr hWnd, int bar, uint arrows);
        int SetScrollPos(IntPtr hWnd, int bar, int position, bool redraw);
        bool GetScrollInfo(IntPtr hWnd, int bar, ref ScrollInfo info);
        int SetScrollInfo(IntPtr hWnd, int bar, ref ScrollInfo info, bool redraw);
        bool DrawEdge(IntPtr hdc, ref NativeMethods.RECT rect, int edge, int flags);
        bool DrawFrameControl(IntPtr hdc, ref NativeMethods.RECT rect, int type, int state);
        int DrawThemeBackground(IntPtr theme, IntPtr hdc, int partId, int stateId, ref NativeMethods.RECT rect, IntPtr clipRect);
    }

    [SuppressUnmanagedCodeSecurity]
    internal interface IScrollBarHooks
    {
        bool ShowScrollBar(IntPtr hWnd, int bar, bool show);
        bool EnableScrollBar(IntPtr hWnd, int bar, uint arrows);
        int SetScrollPos(IntPtr hWnd, int bar, int position, bool redraw);
        bool GetScrollInfo(IntPtr hWnd, int bar, ref ScrollInfo info);
        int SetScrollInfo(IntPtr hWnd, int bar, ref ScrollInfo info, bool redraw);
    }
}
