using A;
namespace TelsaNex.OSSkin
{
    #region Using directives

    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using GC = A.GC;

    #endregion // Using directives

    /// <summary>
    /// Provides the skin support to any kind of control.
    /// </summary>
    /// <remarks>
    /// This class can be considered sealed.
    /// </remarks>
    internal sealed class HK : RB, TB {
        #region Private instance fields

        /// <summary>
        /// Kept as a general Control, so color access is checked through HasProperty before it is
        /// used.
        /// </summary>
        private Control control;
        private YE skin;
        /// <summary>
        /// Taken from the window style bits in OJ; DK and BK both read it, so they keep the same
        /// border width.
        /// </summary>
        private VM borderStyle;
        /// <summary>
        /// Stays Color.Empty until OJ, and Empty is not a system color, so ResetSkin and
        /// RestoreSkin do nothing before installation.
        /// </summary>
        private Color originalBackColor;
        private Color originalForeColor;

        #endregion // Private instance fields

        #region Public constructors

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        /// <param name="control">
        /// The <see cref="Control"/> object that is associated to the new instance of the class.
        /// </param>
        public HK(Control control) : base(control, new TC()) {
            // The colors are not read here; OJ reads them once the handle exists and only if the
            // property is a public read-write one.
            this.control = control;
            this.originalBackColor = Color.Empty;
            this.originalForeColor = Color.Empty;
        }

        #endregion // Public constructors

        #region Protected methods

        /// <summary>
        /// The process for changing messages destinated to the underlying control.
        /// </summary>
        /// <param name="m">The <see cref="Message"/> object associated with the control window message.</param>
        protected override void KJ(ref Message m) {
            // Call base method
            base.KJ(ref m);
        }
        #endregion // Protected methods

        #region Public properties

        /// <summary>
        /// Gets or sets the skin to be used in the current control.
        /// </summary>
        /// <value>
        /// The object with the skin information.
        /// </value>
        public override object CJ {
            get { return skin; }
            set {
                // The cast throws for any value that is not a YE, before the base is updated.
                skin = (YE) value;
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
            }
        }

        #endregion // Public methods

        #region Protected overriden properties

        /// <summary>
        /// Gets a value required by the base class.
        /// </summary>
        /// <remarks>
        /// This property is always <see langword="true"/>.
        /// </remarks>
        public override bool FJ {
            // Always true for this generic skin.
            get { return true; }
        }

        #endregion // Protected methods

        #region Void interface implementations

        /// <summary>
        /// Reapplies the themed system colors; any failure is swallowed inside ResetSkin.
        /// </summary>
        void TB.TK() {
            this.ResetSkin();
        }

        /// <summary>
        /// Puts the captured system colors back.
        /// </summary>
        void TB.UK() {
            this.RestoreSkin();
        }

        #endregion // Void interface implementations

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
                this.control  = null;
                // Cleared only on the first explicit dispose; the finalizer path skips this.
                this.skin = null;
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
        protected override void OJ(IntPtr windowHandle) {
            // First call base implementation
            base.OJ(windowHandle);
            // Get the backcolor of the control
            if (HasProperty("BackColor", typeof(Color))) {
                // Read only when BackColor is a browsable, writable, runtime property, so controls
                // that hide or lock it keep Color.Empty.
                originalBackColor = control.BackColor;
            }
            // Get the forecolor of the control
            if (HasProperty("ForeColor", typeof(Color))) {
                originalForeColor = control.ForeColor;
            }
            // Get the style and extended style bits
            int style    = TJ.D(IJ, -16 /* GWL_STYLE */);
            // Both style words are read once here; the border style is not read again when the
            // window style changes later.
            int exstyle  = TJ.D(IJ, -20 /* GWL_EXSTYLE */);
            // Determine border style defined by style bits
            if ((exstyle & 0x00000200 /* WS_EX_CLIENTEDGE */) != 0) {
                // The extended edge bits are tested before WS_BORDER, so a window with both a
                // client edge and a border is treated as a client edge.
                borderStyle = global::A.VM.C;
            } else if ((exstyle & 0x00020000 /* WS_EX_STATICEDGE */) != 0) {
                borderStyle = global::A.VM.D;
            } else if ((style & 0x00800000 /* WS_BORDER */) != 0) {
                borderStyle = global::A.VM.B;
            } else {
                // No edge or border bit is set, so no frame is reserved or drawn.
                borderStyle = global::A.VM.A;
            }
            // Reset colors
            ResetSkin();
            // Notify about changes
            OL();
        }


        /// <summary>
        /// Restores the state of the control to the time prior to the installation of the derived class.
        /// </summary>
        /// <param name="windowHandle">
        /// The native window handle that has just been notified to be left.
        /// </param>
        protected override void PJ(IntPtr windowHandle) {
            // First call base implementation
            base.PJ(windowHandle);
            // Unreset skin of the control
            RestoreSkin();
            // Notify about changes
            OL();
        }

        #endregion // Protected extensibility methods

        #region Private methods

        /// <summary>
        /// Resets the skin back to the underlying window.
        /// </summary>
        private void ResetSkin() {
            // Operation might fail due because of name clashes
            try {
                // If the backcolor is a system color
                if (skin.TB && originalBackColor.IsSystemColor) {
                    // ToKnownColor maps the system color to the key the skin's JB table is indexed
                    // by.
                    control.BackColor = ((GC)skin).JB(originalBackColor.ToKnownColor()).V();
                }
                // If the forecolor is a system color
                if (skin.TB && originalForeColor.IsSystemColor) {
                    // Only system colors are themed; custom colors set by the caller are left as
                    // they are.
                    control.ForeColor = ((GC)skin).JB(originalForeColor.ToKnownColor()).V();
                }
            }
            // Process exceptions
            catch {
            }
        }

        /// <summary>
        /// Unreset the skin of the underlying window.
        /// </summary>
        private void RestoreSkin() {
            // Operation might fail due because of name clashes
            try {
                // If the backcolor is a system color
                if (skin.TB && originalBackColor.IsSystemColor) {
                    // Limited to system colors to mirror ResetSkin, so custom colors the skin
                    // never replaced are not overwritten.
                    control.BackColor = originalBackColor;
                }
                // If the forecolor is a system color
                if (skin.TB && originalForeColor.IsSystemColor) {
                    // The empty catch below swallows any exception, including a null skin or
                    // control after dispose.
                    control.ForeColor = originalForeColor;
                }
            }
            // Process exceptions
            catch {
            }
        }

        #endregion // Private methods

        #region Protected methods

        /// <summary>
        /// Gets the geometry description of the framing of the underlying window.
        /// </summary>
        /// <param name="frameGeometry">
        /// The object associated to the underlying window geometry description.
        /// </param>
        protected override void DK(JC frameGeometry) {
            // Call base method
            base.DK(frameGeometry);
            // Extract style bits
            int style = TJ.D(IJ, -16 /* GWL_STYLE */);
            // Enable or disable the scroll bar areas based on the style bits
            frameGeometry.JD.HE = (style & 0x00200000 /* WS_VSCROLL */) != 0;
            // The scroll areas follow the live style bits on every layout, unlike the border
            // style, which is read once.
            frameGeometry.HD.HE = (style & 0x00100000 /* WS_HSCROLL */) != 0;
            // According to the border type calculate the client region
            if (borderStyle == global::A.VM.C) {
                // A client edge reserves 2 pixels; a static edge and a plain border each reserve
                // 1, matching what skin.IC draws.
                frameGeometry.OD = 2;
            } else if (borderStyle == global::A.VM.D) {
                frameGeometry.OD = 1;
            } else if (borderStyle == global::A.VM.B) {
                frameGeometry.OD = 1;
            } else {
                // No border, so BK draws nothing either.
                frameGeometry.OD = 0;
            }
        }

        /// <summary>
        /// Draws a control on the input device context (DC).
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
            // Check for border
            if (borderStyle != global::A.VM.A) {
                // Draw flat border
                skin.IC(graphics, rectangle, borderStyle);
            }
            // Call base method
            base.BK(graphics, rectangle, parameter);
        }

        /// <summary>
        /// Updates the style bits of the underlying window according to the received scroll area.
        /// </summary>
        /// <param name="area">
        /// The object describing the scroll area.
        /// </param>
        protected override void NK(ZD area) {
            // Nothing happens while ZM is set, so the style bits are left as they are.
            if (!this.ZM) {
                // Calculate whether the scroll bar is needed
                bool expandable = area.VD > 0 && !(area.VD > area.UD);
                // If expandable state changed
                if (expandable != area.HE) {
                    // Set new flag
                    area.HE = expandable;
                    // Get the appropriate style flag
                    int flag = area.SD == LN.B /* VerticalArea */ ? 0x00200000 /* WS_VSCROLL */ : 0x00100000 /* WS_HSCROLL */;
                    // Get style
                    int style = TJ.D(IJ, -16 /* GWL_STYLE */);
                    // Set or unset the flag
                    if (expandable) {
                        // Adding or removing the scroll bar style changes the non-client layout,
                        // which is why OL is called afterwards.
                        style |= flag;
                    } else {
                        // ~flag clears only the single scroll bit for this orientation.
                        style &= ~flag;
                    }
                    // Update the style bits
                    TJ.G(IJ, -16 /* GWL_STYLE */, style);
                    // Notify changes
                    OL();
                }
            }
        }

        /// <summary>
        /// Checks whether the class has the given property declared publicly as a readable and writable property.
        /// </summary>
        /// <param name="name">
        /// A <see cref="String"/> that indicates the name of the public property to check for.
        /// </param>
        /// <param name="type">
        /// The expected type of the property.
        /// </param>
        private bool HasProperty(string name, Type type) {
            // Get the property tabular information
            System.ComponentModel.PropertyDescriptor descriptor = System.ComponentModel.TypeDescriptor.GetProperties(control)[name];
            // Return explicit result
            return descriptor != null && descriptor.PropertyType == type && descriptor.IsBrowsable &&
                   !descriptor.IsReadOnly && !descriptor.DesignTimeOnly;
        }
        #endregion // Private methods
    }
}
