/*
 * Event data carrying either a window handle or a control, depending on which constructor was
 * used; the other value stays at IntPtr.Zero or null.
 */
namespace A {
    using System;
    using System.Windows.Forms;
    internal sealed class OK : EventArgs {
        private IntPtr handle;
        private Control control;

        public OK(IntPtr A) {
            this.handle = A;
        }

        public OK(Control A) {
            this.control = A;
        }

        internal IntPtr Handle {
            get {
                return this.handle;
            }
        }

        internal Control Control {
            get {
                return this.control;
            }
        }
    }
}
