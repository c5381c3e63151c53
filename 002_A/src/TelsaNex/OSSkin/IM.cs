/*
 * Declares platform-invoke bindings to the kernel32, gdi32 and user32 functions named by each
 * EntryPoint. They cover loading and freeing libraries; finding, sizing, loading and locking
 * resources; and reading profile sections, the system version and the last error. They also cover
 * selecting, querying and deleting GDI objects and DCs, reading a pixel, and loading bitmaps,
 * images, cursors and icons. Many bindings share the names A and B and differ only in parameter
 * types, so the argument types at each call pick the function. Integer constants and small structs
 * sit beside them.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace TelsaNex.OSSkin
{
    internal sealed class IM
    {
        /// <summary>
        /// Constants ls to G are 12 and then 0 to 5. H to T run 0 to 11 with 1 appearing twice. U
        /// to GB are zero and powers of two that can be combined with |. HB to MB run 0 to 3, then
        /// 2 and 8.
        /// </summary>
        public const int ls = 12;

        public const int lt = 0;

        public const int lu = 1;

        public const int lv = 2;

        public const int E = 3;

        public const int F = 4;

        public const int G = 5;

        public const int H = 0;

        public const int I = 1;

        public const int J = 1;

        public const int K = 2;

        public const int L = 3;

        public const int M = 4;

        public const int N = 5;

        public const int O = 6;

        public const int P = 7;

        public const int Q = 8;

        public const int R = 9;

        public const int S = 10;

        public const int T = 11;

        public const int U = 0;

        public const int V = 1;

        public const int W = 2;

        public const int X = 4;

        public const int Y = 8;

        public const int Z = 16;

        public const int AB = 32;

        public const int BB = 64;

        public const int CB = 128;

        public const int DB = 4096;

        public const int EB = 8192;

        public const int FB = 16384;

        public const int GB = 32768;

        public const int HB = 0;

        public const int IB = 1;

        public const int JB = 2;

        public const int KB = 3;

        public const int LB = 2;

        public const int MB = 8;

        public IM()
        {
        }

        /// <summary>
        /// CharSet.Unicode with ExactSpelling binds the W entry point directly, so strings pass as
        /// UTF-16. SetLastError lets Marshal.GetLastWin32Error read the failure code after a zero
        /// handle.
        /// </summary>
        [DllImport("kernel32.dll", CharSet=CharSet.Unicode, ExactSpelling=true, EntryPoint="LoadLibraryExW", SetLastError=true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr A(string A, IntPtr B, uint C);

        [DllImport("kernel32.dll", ExactSpelling=true, EntryPoint="FreeLibrary")]
        [SuppressUnmanagedCodeSecurity]
        public static extern bool A(IntPtr A);

        /// <summary>
        /// The two FindResourceW overloads accept the last argument as either a string or a raw
        /// IntPtr value.
        /// </summary>
        [DllImport("kernel32.dll", CharSet=CharSet.Unicode, ExactSpelling=true, EntryPoint="FindResourceW")]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr A(IntPtr A, string B, string C);

        [DllImport("kernel32.dll", CharSet=CharSet.Unicode, ExactSpelling=true, EntryPoint="FindResourceW")]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr A(IntPtr A, string B, IntPtr C);

        [DllImport("kernel32.dll", ExactSpelling=true, EntryPoint="SizeofResource")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int A(IntPtr A, IntPtr B);

        /// <summary>
        /// LoadResource takes the handle from FindResourceW, and LockResource then yields a pointer
        /// to the data, whose length SizeofResource reports.
        /// </summary>
        [DllImport("kernel32.dll", ExactSpelling=true, EntryPoint="LoadResource", SetLastError=true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr se(IntPtr A, IntPtr B);

        [DllImport("kernel32.dll", ExactSpelling=true, EntryPoint="LockResource", SetLastError=true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr B(IntPtr A);

        [DllImport("kernel32.dll", ExactSpelling=true, EntryPoint="FreeResource")]
        [SuppressUnmanagedCodeSecurity]
        public static extern bool sf(IntPtr A);

        [DllImport("kernel32.dll", ExactSpelling=true, EntryPoint="GetLastError")]
        public static extern uint A();

        /// <summary>
        /// GetPrivateProfileSectionW fills the char buffer B, whose capacity is passed as C, and
        /// returns the number of characters copied.
        /// </summary>
        [DllImport("kernel32.dll", CharSet=CharSet.Unicode, ExactSpelling=true, EntryPoint="GetPrivateProfileSectionW")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int A(string A, char[] B, uint C, string D);

        [DllImport("kernel32.dll", CharSet=CharSet.Unicode, ExactSpelling=true, EntryPoint="GetPrivateProfileSectionNamesW")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int A(char[] A, uint B, string C);

        [DllImport("kernel32.dll", ExactSpelling=true, EntryPoint="GetVersion")]
        public static extern uint B();

        [DllImport("gdi32.dll", ExactSpelling=true, EntryPoint="SelectObject")]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr B(IntPtr A, IntPtr B);

        [DllImport("gdi32.dll", ExactSpelling=true, EntryPoint="GetStockObject")]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr A(int A);

        [DllImport("gdi32.dll", ExactSpelling=true, EntryPoint="GetObjectW")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int C(IntPtr A, int B, IntPtr C);

        /// <summary>
        /// This GetObjectW overload writes into a GM passed by reference. The IntPtr overload
        /// writes into a memory block the caller supplies.
        /// </summary>
        [DllImport("gdi32.dll", ExactSpelling=true, EntryPoint="GetObjectW")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int A(IntPtr A, int B, ref IM.GM C);

        [DllImport("gdi32.dll", ExactSpelling=true, EntryPoint="GetCurrentObject")]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr B(IntPtr A, int B);

        [DllImport("gdi32.dll", ExactSpelling=true, EntryPoint="GetPixel")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int B(IntPtr A, int B, int C);

        [DllImport("gdi32.dll", ExactSpelling=true, EntryPoint="DeleteObject")]
        [SuppressUnmanagedCodeSecurity]
        public static extern bool C(IntPtr A);

        [DllImport("gdi32.dll", ExactSpelling=true, EntryPoint="DeleteDC")]
        [SuppressUnmanagedCodeSecurity]
        public static extern bool D(IntPtr A);

        [DllImport("user32.dll", CharSet=CharSet.Unicode, ExactSpelling=true, EntryPoint="LoadBitmapW", SetLastError=true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr A(IntPtr A, string B);

        [DllImport("user32.dll", CharSet=CharSet.Unicode, ExactSpelling=true, EntryPoint="LoadImageW", SetLastError=true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr B(IntPtr A, string B, uint C, int D, int E, uint F);

        [DllImport("user32.dll", ExactSpelling=true, EntryPoint="LoadCursorW")]
        public static extern IntPtr C(IntPtr A, IntPtr B);

        [DllImport("user32.dll", ExactSpelling=true, EntryPoint="LoadIconW")]
        public static extern IntPtr D(IntPtr A, IntPtr B);

        /// <summary>
        /// Stores four values as given. C is the third value minus the first and D the fourth minus
        /// the second, so DM(10, 20, 110, 70) gives C = 100 and D = 50.
        /// </summary>
        public struct DM
        {
            public int lw;

            public int lx;

            public int ly;

            public int lz;

            public DM(int A, int B, int C, int D)
            {
                this.lw = A;
                this.lx = B;
                this.ly = C;
                this.lz = D;
            }

            public int A
            {
                get
                {
                    return this.lw;
                }
            }

            public int B
            {
                get
                {
                    return this.lx;
                }
            }

            public int C
            {
                get
                {
                    return this.ly - this.lw;
                }
            }

            public int D
            {
                get
                {
                    return this.lz - this.lx;
                }
            }
        }

        public struct EM
        {
            public int A;

            public int B;

            public EM(int A, int B)
            {
                this.A = A;
                this.B = B;
            }
        }

        public struct FM
        {
            public int A;

            public int B;
        }

        /// <summary>
        /// Four ints, two ushorts and an IntPtr in declaration order. This field order and these
        /// sizes fix the memory layout that GetObjectW writes into.
        /// </summary>
        public struct GM
        {
            public int A;

            public int B;

            public int C;

            public int D;

            public ushort ma;

            public ushort mb;

            public IntPtr mc;
        }

        public struct HM
        {
            public byte A;

            public byte B;

            public byte C;

            public byte D;
        }
    }
}
