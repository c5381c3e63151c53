using A;
namespace TelsaNex.OSSkin
{
    #region Using directives

    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using GC = A.GC;

    #endregion // Using directives

    /// <summary>
    /// Provides the skin support for <see cref="ListView"/> controls.
    /// </summary>
    /// <remarks>
    /// This class can be considered sealed.
    /// </remarks>
    internal sealed class GK : RB, KF, TB {
        #region Private instance fields

        /// <summary>
        /// Held as JF because the color lookups below need its WB, TC, EE and IC members; the
        /// setter of CJ is the only place that assigns it.
        /// </summary>
        private JF skin;
        private ListView listView;
        private IntPtr headerHandle;
        /// <summary>
        /// Captured once in the constructor, before any skin is applied, so RestoreSkin can put
        /// back the colors the control had on its own.
        /// </summary>
        private Color originalBackColor;
        private Color originalForeColor;

        #endregion // Private instance fields

        #region Public constructors

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        /// <param name="listView">
        /// The <see cref="ListView"/> object that is associated to the new instance of the class.
        /// </param>
        public GK(ListView listView) : base(listView, new TC()) {
            // The colors are read here rather than at handle creation, so they are the designer or
            // caller values and not ones a skin has already replaced.
            this.listView = listView;
            this.originalBackColor = this.listView.BackColor;
            this.originalForeColor = this.listView.ForeColor;
        }

        #endregion // Public constructors

        #region Public properties

        /// <summary>
        /// Gets the native handle of the header control of the underlying <see cref="ListView"/> control.
        /// </summary>
        public IntPtr FL {
            // Stays IntPtr.Zero until a SysHeader32 child is found, either when the handle is
            // created or later through WM_PARENTNOTIFY.
            get { return this.headerHandle; }
        }

        #endregion // Public properties

        #region Protected methods

        /// <summary>
        /// The process for changing messages destinated to the underlying <see cref="ListView"/> control.
        /// </summary>
        /// <param name="m">The <see cref="Message"/> object associated with the ListView window message.</param>
        protected override void KJ(ref Message m) {
            // If skin support still enabled
            if (GJ) {
                // Preprocess filter with specific mouse cases
                switch (m.Msg) {
                    // WM_LBUTTONDOWN keeps the default processing
                    case 0x0201:
                        // Left-button-down falls through to the normal handling below, so it
                        // reaches the base class and the list view as usual.
                        break;
                    // Non-client mouse messages
                    case 0x00A0: // WM_NCMOUSEMOVE
                    case 0x00A1: // WM_NCLBUTTONDOWN
                    case 0x00A2: // WM_NCLBUTTONUP
                    case 0x00A3: // WM_NCLBUTTONDBLCLK
                    case 0x00A4: // WM_NCRBUTTONDOWN
                    case 0x00A5: // WM_NCRBUTTONUP
                    // Client mouse messages
                    case 0x0200: // WM_MOUSEMOVE
                    case 0x0202: // WM_LBUTTONUP
                        // These mouse messages go to JL and return at once, so neither the base
                        // handler nor the switch below sees them while skinning is enabled.
                        this.JL(ref m);
                        return;
                    // Default case
                    default:
                        break;
                }
            }
            switch (m.Msg) {
                // Process WM_PARENTNOTIFY message
                case 0x0210: // WM_PARENTNOTIFY
                    // WM_PARENTNOTIFY is handled whether or not skinning is enabled, so the header
                    // can still be found when it is created after the list view.
                    this.ProcessParentNotify(ref m);
                    return;
                // Process WM_UXUPDATECACHE message
                case 0x9400: // WM_UXUPDATECACHE
                    // Answering WM_UXUPDATECACHE here keeps it away from base.KJ entirely.
                    this.SuppressUpdateCache(ref m);
                    return;
                // Default case
                default:
                    // Every other message, and the mouse messages when GJ is false, goes to the
                    // base handler.
                    base.KJ(ref m);
                    return;
            }
        }

        #endregion // Protected methods

        #region Private methods

        /// <summary>
        /// Prevents the theming service to process the WM_UXUPDATECACHE message and have a chance to unsubclass the system.
        /// </summary>
        /// <param name="m">The <see cref="Message"/> object associated with the ListView window message.</param>
        private void SuppressUpdateCache(ref Message m) {
            // Prevents the base class to process this message
            m.Result = new IntPtr(0x01000000);
        }

        /// <summary>
        /// Processes the WM_PARENTNOTIFY message by looking for the header control of the <see cref="ListView"/> control.
        /// </summary>
        /// <param name="m">The <see cref="Message"/> object associated with the ListView window message.</param>
        private void ProcessParentNotify(ref Message m) {
            // Call the base method
            base.KJ(ref m);
            // For the creation of a child window
            if (TJ.K(m.WParam) == 1 /* WM_CREATE */ && this.headerHandle == IntPtr.Zero) {
                // Look for the header control
                this.headerHandle = MB.D(m.HWnd, IntPtr.Zero, "SysHeader32", IntPtr.Zero);
                // If exists
                if (this.headerHandle != IntPtr.Zero) {
                    // Raised at most once per handle, because the search only runs while
                    // headerHandle is still zero.
                    this.OnHeaderFound(this, new OK(this.headerHandle));
                }
            }
        }

        #endregion // Private methods

        #region Public properties

        /// <summary>
        /// Gets or sets the skin to be used in the current control.
        /// </summary>
        /// <value>
        /// The object with the skin information.
        /// </value>
        public override object CJ {
            // Returns the typed field, which is the same object that was last passed to the
            // setter.
            get { return skin; }
            set {
                // The cast throws InvalidCastException for any value that is not a JF; it runs
                // before base.CJ, so a bad value leaves the base unchanged.
                this.skin = (JF) value;
                // The base is given the same object so its own painting uses the skin just stored
                // here.
                base.CJ = value;
            }
        }

        #endregion // Public properties

        #region Public methods

        /// <summary>
        /// Must be called when colors have changed to obtain new ones from the appearance system.
        /// </summary>
        public override void BJ() {
            // Call base method
            base.BJ();
            // Check if still the skin support is enabled
            if (DJ) {
                // Reset the skin
                ResetSkin();
                // Notify the change of the system colors
                MB.A(IJ, 21u /* WM_SYSCOLORCHANGE */, 0, 0u);
            }
        }

        /// <summary>
        /// Interface entry point that reapplies the themed colors without the message or
        /// notification steps OJ adds.
        /// </summary>
        void TB.TK() {
            this.ResetSkin();
        }

        /// <summary>
        /// Interface entry point that puts the original colors back.
        /// </summary>
        void TB.UK() {
            this.RestoreSkin();
        }
        #endregion

        #region Private events

        /// <summary>
        /// Privately saves the <see cref="RF"/> event.
        /// </summary>
        private NK headerFoundHandler;

        #endregion // Private events

        #region Events

        /// <summary>
        /// Occurs when the native header control of the underlying <see cref="ListView"/> control has been found.
        /// </summary>
        public event NK RF {
            // The Synchronized attribute locks on the instance, so concurrent subscribe and
            // unsubscribe calls cannot lose a handler.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { headerFoundHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { headerFoundHandler -= value; }
        }

        #endregion Events

        #region Protected extensibility methods

        /// <summary>
        /// Last chance for releasing unmanaged resources to the underlying window has been released.
        /// </summary>
        /// <param name="disposing">
        /// If <see langword="true"/> the dispose operation is being explicitely called otherwise the operation
        /// is being performed by the garbage collector.
        /// </param>
        /// <remarks>
        /// Making explicit calls to methods is important because releasing of resources in a particular order
        /// imposed by data dependencies needs to have control about method calling order.
        /// </remarks>
        protected override void LJ(bool disposing) {
            // Check for unreleased resources to prevent releasing managed resourcesfrom outside dispose method
            if (disposing && !this.EJ) {
                // Free up references
                this.headerFoundHandler = null;
                // Set to null only on an explicit dispose that has not already run, so the
                // finalizer path never touches managed objects.
                this.listView = null;
                this.skin   = null;
            }
            // Call base method
            base.LJ(disposing);
        }

        /// <summary>
        /// Completes the installation on the underlying window, once its handle has created.
        /// </summary>
        /// <param name="windowHandle">
        /// The native window handle that has just been created.
        /// </param>
        protected override void OJ(nint windowHandle) {
            // First call base implementation
            base.OJ(windowHandle);
            // The header may already exist when the handle is created; if it does not,
            // ProcessParentNotify finds it later.
            this.headerHandle = MB.D(windowHandle, IntPtr.Zero, "SysHeader32", IntPtr.Zero);
            if (this.headerHandle != IntPtr.Zero) {
                this.OnHeaderFound(this, new OK(this.headerHandle));
            }
            // OL is called before the colors are reset, and AL after WM_SYSCOLORCHANGE, so the
            // themed colors are in place before the change is announced.
            OL();
            // Reset skin
            ResetSkin();
            // Notify the change of the system colors
            MB.A(windowHandle, 21u /* WM_SYSCOLORCHANGE */, 0, 0u);
            // Notify changes
            AL();
        }

        /// <summary>
        /// Restores the state of the control to the time prior to the installation of the derived class.
        /// </summary>
        /// <param name="windowHandle">
        /// The native window handle that has just been notified to be left.
        /// </param>
        protected override void PJ(nint windowHandle) {
            // First call base implementation
            base.PJ(windowHandle);
            // The order mirrors OJ: the base runs first, then the colors are restored, then the
            // control is told the system colors changed.
            OL();
            // Restore skin
            RestoreSkin();
            // Notify the change of the system colors
            MB.A(windowHandle, 21u /* WM_SYSCOLORCHANGE */, 0, 0u);
            // Notify changes
            AL();
        }

        #endregion // Protected extensibility methods

        #region Private methods

        /// <summary>
        /// Resets the skin back to the underlying window.
        /// </summary>
        private void ResetSkin() {
            // Check skin support is installed
            if (HJ) {
                // Get backcolor and reset it
                OC backColor = new OC(originalBackColor);
                // Window is checked before the general system-color case because it comes from the
                // skin's WB entry and not from the JB lookup.
                if (backColor.GB == KnownColor.Window) {
                    listView.BackColor = this.skin.WB.V();
                } else if (backColor.FB) {
                    // Only system colors are replaced; a custom color set by the caller is left as
                    // it is.
                    listView.BackColor = ((GC)skin).JB(backColor.GB).V();
                }
                // Get forecolor and reset it
                OC foreColor = new OC(originalForeColor);
                // WindowText likewise maps to the skin's TC entry before the general system-color
                // lookup.
                if (foreColor.GB == KnownColor.WindowText) {
                    listView.ForeColor = this.skin.TC.V();
                } else if (foreColor.FB) {
                    listView.ForeColor = ((GC)skin).JB(foreColor.GB).V();
                }
            }
        }

        /// <summary>
        /// Unreset the skin of the underlying window.
        /// </summary>
        private void RestoreSkin() {
            // Check skin support is installed
            if (HJ) {
                // Restore colors
                listView.BackColor = originalBackColor;
                // The original colors are reassigned even if they were never changed, which undoes
                // any value ResetSkin set.
                listView.ForeColor = originalForeColor;
            }
        }

        /// <summary>
        /// Fires the <see cref="RF"/> event.
        /// </summary>
        private void OnHeaderFound(object sender, OK e) {
            // Copied to a local first so a handler removed on another thread between the null
            // check and the call cannot cause a null call.
            var handler = this.headerFoundHandler;
            if (handler != null) {
                // The sender is passed through, and OK carries the header handle that was just
                // found.
                handler(sender, e);
            }
        }
        #endregion // Private methods

        #region Protected methods

        /// <summary>
        /// Retrieves the geometry description of the framing of the underlying window.
        /// </summary>
        /// <param name="frameGeometry">
        /// The object associated to the underlying window geometry description.
        /// </param>
        protected override void DK(JC frameGeometry) {
            // Call base method
            base.DK(frameGeometry);
            // Look for border style
            switch (listView.BorderStyle) {
                // None and any other style leave no frame; the two styles below reserve room for
                // the border drawn in BK.
                default:
                    frameGeometry.OD = 0;
                    break;
                // System fixed 3D border
                case BorderStyle.Fixed3D:
                    // The 3D border width comes from the skin, so the reserved frame matches what
                    // skin.IC paints.
                    frameGeometry.OD = skin.EE;
                    break;
                // One pixel black border 
                case BorderStyle.FixedSingle:
                    // One pixel, matching the single-pixel rectangle drawn in BK.
                    frameGeometry.OD = 1;
                    break;
            }
        }

        /// <summary>
        /// Redraws the monitored window non-client area by using the framing geometry.
        /// </summary>
        /// <param name="graphics">
        /// The object associated with the drawing operations.
        /// </param>
        /// <param name="rectangle">
        /// The object that specifies the area to be painted.
        /// </param>
        /// <param name="parameter">
        /// The extra parameter associated to the message.
        /// </param>
        protected override void BK(UD graphics, RD rectangle, nint parameter) {
            // Choose appropiate border style
            switch (listView.BorderStyle) {
                // System fixed 3D border
                case BorderStyle.Fixed3D:
                    // This must stay in step with the OD width set in DK, or the border and the
                    // client area overlap or leave a gap.
                    skin.IC(graphics, rectangle, CH.A);
                    break;
                // One pixel black border 
                case BorderStyle.FixedSingle:
                    // Draws a one-pixel rectangle in OC.O, matching the OD of 1 set in DK.
                    graphics.GB(rectangle, OC.O);
                    break;
            }
            // Call base method
            base.BK(graphics, rectangle, parameter);
        }
        #endregion // Protected methods
    }
}
