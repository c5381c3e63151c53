/*
 * Holds a window-system handle, either passed in or returned by SE.M for a zero first argument and
 * the given number, and exposes it through B.
 */
namespace A {
    using System;
    using System.Windows.Forms;
    internal sealed class TK {
        private IntPtr handle;

        public TK(uint A) {
            this.handle = SE.M(IntPtr.Zero, new IntPtr(A));
            System.GC.SuppressFinalize(this);
        }

        public TK(IntPtr A) {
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
