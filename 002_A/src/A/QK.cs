/*
 * Asks the design-time overlay service of a sited control to invalidate areas. The service type is
 * found by reflection from its assembly-qualified name, and its two InvalidateOverlays overloads,
 * for a rectangle and for a region, are looked up the same way. The results are cached in static
 * fields shared by all instances. Each G overload prepares its area, gets the service from
 * control.Site and invokes the matching overload. When the type, the method or the service is
 * missing, it does nothing. The control needs a non-null Site, and after Dispose the control is
 * null, so G then throws.
 */
namespace A {
    using System;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Reflection;

    internal sealed class QK : IDisposable {
        private static Type overlayServiceType;
        private static MethodInfo invalidateRectangleMethod;
        private static MethodInfo invalidateRegionMethod;
        private Control control;
        private bool disposed;

        public QK(Control A) {
            this.control = A;
        }

        /// <summary>
        /// F(false) changes nothing, so finalization clears no state.
        /// </summary>
        ~QK() {
            this.F(false);
        }

        public void Dispose() {
            this.F(true);
            System.GC.SuppressFinalize(this);
        }

        internal void F(bool A) {
            if (A && !this.disposed) {
                this.control = null;
                this.disposed = true;
            }
        }

        /// <summary>
        /// Uses the whole client area, with its location moved from client to screen coordinates.
        /// </summary>
        public void G() {
            MethodInfo method = GetInvalidateRectangleMethod();
            if (method != null) {
                object service = this.control.Site.GetService(overlayServiceType);
                if (service != null) {
                    Rectangle clientRectangle = this.control.ClientRectangle;
                    clientRectangle.Location = this.control.PointToScreen(clientRectangle.Location);
                    method.Invoke(service, new object[1] { clientRectangle });
                }
            }
        }

        public void G(RD bounds) {
            MethodInfo method = GetInvalidateRectangleMethod();
            if (method != null) {
                object service = this.control.Site.GetService(overlayServiceType);
                if (service != null) {
                    // Only the location is converted to screen coordinates; bounds.SB is passed as
                    // the size unchanged.
                    Rectangle rectangle = new Rectangle(this.control.PointToScreen((Point)bounds.OB), bounds.SB);
                    method.Invoke(service, new object[1] { rectangle });
                }
            }
        }

        /// <summary>
        /// Invalidates outer minus inner. Unlike the other overloads, neither rectangle is
        /// converted to screen coordinates here. The region is disposed right after the call.
        /// </summary>
        public void G(RD outer, RD inner) {
            MethodInfo method = GetInvalidateRegionMethod();
            if (method != null) {
                object service = this.control.Site.GetService(overlayServiceType);
                if (service != null) {
                    using (Region region = new Region(RD.H(outer))) {
                        region.Exclude(RD.H(inner));
                        method.Invoke(service, new object[1] { region });
                    }
                }
            }
        }

        /// <summary>
        /// Passes the handle and the screen position of the client origin to MB.K before wrapping
        /// the handle in a Region, which is disposed after the call.
        /// </summary>
        public void G(IntPtr regionHandle) {
            MethodInfo method = GetInvalidateRegionMethod();
            if (method != null) {
                object service = this.control.Site.GetService(overlayServiceType);
                if (service != null) {
                    Point point = this.control.PointToScreen(Point.Empty);
                    MB.K(regionHandle, point.X, point.Y);
                    using (Region region = Region.FromHrgn(regionHandle)) {
                        method.Invoke(service, new object[1] { region });
                    }
                }
            }
        }

        /// <summary>
        /// Type.GetType with a name string returns null for an unknown type rather than throwing.
        /// The method then stays null and is looked up again on each later call.
        /// </summary>
        private static MethodInfo GetInvalidateRectangleMethod() {
            if (invalidateRectangleMethod == null) {
                if (overlayServiceType == null) {
                    overlayServiceType = Type.GetType("System.Windows.Forms.Design.IOverlayService, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
                }
                if (overlayServiceType != null) {
                    invalidateRectangleMethod = overlayServiceType.GetMethod("InvalidateOverlays", new Type[1] { typeof(Rectangle) });
                }
            }
            return invalidateRectangleMethod;
        }

        private static MethodInfo GetInvalidateRegionMethod() {
            if (invalidateRegionMethod == null) {
                if (overlayServiceType == null) {
                    overlayServiceType = Type.GetType("System.Windows.Forms.Design.IOverlayService, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
                }
                if (overlayServiceType != null) {
                    invalidateRegionMethod = overlayServiceType.GetMethod("InvalidateOverlays", new Type[1] { typeof(Region) });
                }
            }
            return invalidateRegionMethod;
        }
    }
}
