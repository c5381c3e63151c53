/*
 * Holds a window-system handle, either passed in or returned by SE.N for a zero first argument and
 * the given number, and exposes it through B.
 */
namespace A {
    using System;
    using System.Windows.Forms;
    internal sealed class SK {
        private IntPtr handle;

        public SK(uint A) {
            this.handle = SE.N(IntPtr.Zero, new IntPtr(A));
            System.GC.SuppressFinalize(this);
        }

        public SK(IntPtr A) {
            this.handle = A;
            System.GC.SuppressFinalize(this);
        }

        public IntPtr B {
            get {
                return this.handle;
            }
        }
    }
}
