/*
 * Declares delegate signatures for five native scroll-bar calls, each marked
 * SuppressUnmanagedCodeSecurity, plus the SCROLLINFO layout that GetScrollInfoProc takes by
 * reference.
 */
using System;
using System.Security;

namespace TelsaNex.OSSkin {
    [SuppressUnmanagedCodeSecurity()]
    internal delegate bool WindowMessageProc(IntPtr hWnd, int nMsg, IntPtr wParam, IntPtr lParam);
    [SuppressUnmanagedCodeSecurity()]
    internal delegate bool ShowScrollBarProc(IntPtr hwnd, int wBar, bool fShow);
    [SuppressUnmanagedCodeSecurity()]
    internal delegate bool EnableScrollBarProc(IntPtr hwnd, int wSBflags, uint wArrows);
    [SuppressUnmanagedCodeSecurity()]
    internal delegate int SetScrollPosProc(IntPtr hwnd, int nBar, int nPos, bool fRedraw);
    [SuppressUnmanagedCodeSecurity()]
    internal delegate bool GetScrollInfoProc(IntPtr hwnd, int fnBar, ref SCROLLINFO lpsi);
    /// <summary>
    /// Fields follow the Win32 SCROLLINFO order, and the struct's default sequential layout lets it
    /// be marshalled as is; cbSize must hold the structure size and fMask selects which fields are
    /// meaningful.
    /// </summary>
    internal struct SCROLLINFO {
        public uint cbSize;
        public uint fMask;
        public int nMin;
        public int nMax;
        public int nPage;
        public int nPos;
        public int nTrackPos;
    }
}
