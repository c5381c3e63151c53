/*
 * Skins top-level windows by drawing their non-client frame from a skin object into an off-screen
 * buffer and shaping the window with a region. ND is a static gateway: it loads a native hook once
 * under a lock, keeps per-thread BD flags, and forwards on/off switches to MB only while that hook
 * is installed. PD wraps one window handle. KJ passes each message to its RM hook first, then to
 * handlers that size the client area, paint the caption, borders and buttons, and track the hot
 * button. Button clicks become command messages sent back to the window. CK rebuilds the region
 * whenever the frame is recalculated, and UpdateMetrics picks a caption, tool-caption or
 * border-only layout from the current style.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A {
    internal sealed class ND {
        private static readonly object syncRoot;
        private static IntPtr broadcastWindow;
        private static bool hookInstalled;
        /// <summary>
        /// Each thread has its own copy, so a thread that has never called a setter reads
        /// default(BD), not BD.A.
        /// </summary>
        [ThreadStatic] private static BD currentFlags;
        static ND() { syncRoot = new object(); }

        /// <summary>
        /// The first caller to get the lock loads the hook, and later calls skip the load. Each
        /// call resets this thread's flags to BD.A. When FK.Z is true, bit 64 is removed from the
        /// request before it goes to MB.D. For example, flags 65 become 1. The result is whatever
        /// MB.D returns.
        /// </summary>
        internal static bool E(BD flags, string path) {
            lock (syncRoot) { if (!hookInstalled) { TJ.A("ssapihook.dll", path); hookInstalled = true; } }
            currentFlags = BD.A;
            if (FK.Z) flags &= (BD)~64;
            return MB.D((int)flags);
        }

        /// <summary>
        /// Runs under the same lock as the hook load, so it cannot overlap a first install. It
        /// returns whether the hook is installed, so false means MB.M was not called and the flags
        /// were left alone.
        /// </summary>
        internal static bool F() { lock (syncRoot) { if (hookInstalled) { currentFlags = BD.A; MB.M(); } return hookInstalled; } }

        internal static bool G(CD data) { return MB.A(data); }

        internal static bool H() { return MB.N(); }

        internal static bool I(ref MD data) { return MB.A(ref data); }

        /// <summary>
        /// Unlike F, this resets the flags and calls MB.O whether or not the hook was ever
        /// installed.
        /// </summary>
        internal static void J() { currentFlags = BD.A; MB.O(); }

        /// <summary>
        /// Double-checked lookup: the handle is cached after L first succeeds. If L returns zero,
        /// the message is dropped and the next call tries the lookup again.
        /// </summary>
        internal static void K(uint message) {
            if (broadcastWindow == IntPtr.Zero) {
                lock (syncRoot) { if (broadcastWindow == IntPtr.Zero) broadcastWindow = L(); }
            }
            if (broadcastWindow != IntPtr.Zero) MB.A(broadcastWindow, message, IntPtr.Zero, IntPtr.Zero);
        }

        internal static IntPtr L() {
            IntPtr window = IntPtr.Zero;
            for (int i = 0; i < 8; i++) {
                string ver = typeof(Form).Assembly.ImageRuntimeVersion;
                string cls = ver.StartsWith("v2", StringComparison.OrdinalIgnoreCase)
                    ? string.Format(System.Globalization.CultureInfo.InvariantCulture,
                        ".NET-BroadcastEventWindow.{0}.{1}.{2}",
                        "2.0.0.0", Convert.ToString(AppDomain.CurrentDomain.GetHashCode(), 16), 0)
                    : string.Format(System.Globalization.CultureInfo.InvariantCulture,
                        ".NET-BroadcastEventWindow.{0}.{1}.{2}",
                        "4.0.0.0", Convert.ToString(AppDomain.CurrentDomain.GetHashCode(), 16), 0);
                window = MB.D(IntPtr.Zero, IntPtr.Zero, cls, IntPtr.Zero);
                if (window != IntPtr.Zero) break;
            }
            return window;
        }

        internal static void M(int[] values) { MB.A(values); }
        internal static void N(int first, int second) { MB.P(first, second); }

        internal static bool O { get { return hookInstalled; } }
        internal static BD P { get { return currentFlags; } }
        /// <summary>
        /// The switches Q through W do nothing until the hook is installed. T to W also need the
        /// window's HJ to be true: T and U pass true and false to MB.C, and V and W pass them to
        /// MB.rm.
        /// </summary>
        internal static void Q(bool enabled) { if (hookInstalled) MB.C(enabled); }
        internal static void R(IntPtr handle, bool enabled) { if (hookInstalled) MB.F(handle, enabled); }
        /// <summary>
        /// Uses MB.O while hooked and MB.I otherwise, so callers get a result either way.
        /// </summary>
        internal static int S(int value) { return hookInstalled ? MB.O(value) : MB.I(value); }
        internal static void T(NB window) { if (window.HJ && hookInstalled) MB.C(window.IJ, true); }
        internal static void U(NB window) { if (window.HJ && hookInstalled) MB.C(window.IJ, false); }
        internal static void V(NB window) { if (window.HJ && hookInstalled) MB.rm(window.IJ, true); }
        internal static void W(NB window) { if (window.HJ && hookInstalled) MB.rm(window.IJ, false); }
        /// <summary>
        /// Sets or clears the given bits on this thread's flags and returns the old value, so a
        /// caller can restore it later with Y. For example, current 5, flags 4 and set false store
        /// 1 and return 5. The thread value changes even when unhooked, but only a hooked process
        /// sends it to MB.E.
        /// </summary>
        internal static BD X(BD flags, bool set) { BD r=currentFlags; BD n=r; if(set) n|=flags; else n&=~flags; currentFlags=n; if(hookInstalled) MB.E((int)n); return r; }
        internal static void Y(BD flags) { currentFlags=flags; if(hookInstalled) MB.E((int)flags); }
    }

    /// <summary>
    /// Per-window skin state. The skin must be assigned through CJ before any message that paints
    /// or measures, because those handlers dereference skin with no null check.
    /// </summary>
    internal sealed class PD : YB, FC, MC {
        private const int InsetLeft = 4;
        private const int InsetTop = 4;
        private const int InsetRight = 4;
        private const string BrowseForFolderTitle = "Browse For Folder";

        private RM hook;
        private ZE skin;
        private YJ metrics;
        private KG hotButton;
        private BH activeState;
        /// <summary>
        /// Region handle owned by this object. CK frees and replaces it, and LJ frees it.
        /// IntPtr.Zero means the window is not shaped.
        /// </summary>
        private IntPtr frameRegion;
        private SK icon;
        private QN style;
        private bool closeEnabled;
        /// <summary>
        /// Cached title text, filled on attach and on every set-text message, and drawn by the
        /// caption painters.
        /// </summary>
        private string caption;
        private EventHandler veHandler;

        public PD(IntPtr handle) : this(handle, QN.QB) {}
        public PD(IntPtr handle, QN windowStyle) : base(handle, new YJ()) {
            // The YJ handed to base is read back through VM, so the Apply*Metrics methods write
            // into the metrics base uses. closeEnabled stays true until OnInitDialog finds the
            // close item disabled.
            metrics = (YJ)VM; activeState = BH.A; hotButton = KG.A; closeEnabled = true; hook = new RM(this); style = windowStyle;
        }

        public override void BJ() {
            MB.A(this.IJ, IntPtr.Zero, true);
            if (MB.rg(this.IJ)) LN();
        }
        /// <summary>
        /// Stores the value both typed here and in base. A non-null value that is not a ZE throws
        /// InvalidCastException before base is updated.
        /// </summary>
        public override object CJ { get { return skin; } set { skin = (ZE)value; base.CJ = value; } }
        public event EventHandler VE { add { veHandler += value; } remove { veHandler -= value; } }
        public bool CL { get { return true; } }
        RM MC.DL { get { return hook; } }

        protected override bool RK { get { return true; } }

        /// <summary>
        /// The region is freed on both paths. Managed references (hook, icon, skin) are dropped
        /// only on explicit disposal, and only when EJ is false.
        /// </summary>
        protected override void LJ(bool disposing) {
            if (!disposing) { if (frameRegion != IntPtr.Zero) MB.S(frameRegion); }
            else if (!EJ) { if (frameRegion != IntPtr.Zero) MB.S(frameRegion); hook.Dispose(); hook=null; icon=null; skin=null; }
            base.LJ(disposing);
        }

        protected override void KJ(ref XB.VB msg) {
            // The hook sees every message before dispatch, including those handled below.
            hook.RU(ref msg);
            // Dispatches by message id, and unlisted ids go to base. 14598 is also sent by
            // OnInitDialog to this window to trigger ResetFrame.
            switch (msg.gz) {
                case 2: OnDestroy(ref msg); break;
                case 5: OnSize(ref msg); break;
                case 12: OnSetText(ref msg); break;
                case 26: OnSettingChange(ref msg); break;
                case 32: OnSetCursor(ref msg); break;
                case 71: OnWindowPosChanged(ref msg); break;
                case 128: OnSetIcon(ref msg); break;
                case 130: OnNcDestroy(ref msg); break;
                case 131: OnNcCalcSize(ref msg); break;
                case 133: OnNcPaint(ref msg); break;
                case 134: OnNcActivate(ref msg); break;
                case 164: OnNcRButtonDown(ref msg); break;
                case 272: OnInitDialog(ref msg); break;
                case 274: OnSysCommand(ref msg); break;
                case 296: OnUpdateUiState(ref msg); break;
                case 310: OnCtlColorDlg(ref msg); break;
                case 14592: OnSkinNotify(ref msg); break;
                case 14598: OnResetFrame(ref msg); break;
                default: base.KJ(ref msg); break;
            }
        }

        private void OnNcPaint(ref XB.VB msg) {
            // Gets a DC with flag 19, then makes both rectangles window-relative. A window at
            // (100,50) with its client at (108,80) gives a client of (8,30) and a window of (0,0).
            // Excluding the client rectangle and clipping to frameRegion limits drawing to the
            // shaped frame. The clip is cleared before the DC is released, and the message returns
            // zero.
            IntPtr dc = MB.A(msg.A, IntPtr.Zero, 19u);
            RD window = TJ.V(msg.A); RD client = TJ.X(msg.A);
            client.U(-window.HB, -window.JB); window.U(-window.HB, -window.JB);
            UD buffer = skin.IB(window.SB);
            if (frameRegion != IntPtr.Zero) MB.ro(dc, frameRegion);
            MB.J(dc, client.IB, client.KB, client.LB, client.MB);
            BK(buffer, window, IntPtr.Zero);
            buffer.UB(dc);
            MB.ro(dc, IntPtr.Zero);
            MB.F(msg.A, dc);
            msg.D = IntPtr.Zero;
        }

        private void OnNcCalcSize(ref XB.VB msg) {
            // A nonzero wParam means lParam points at a structure whose first rectangle is the
            // proposed window bounds. The code computes the client area in frame-local coordinates
            // through CK, which also rebuilds frameRegion. It then shifts the result back by the
            // bounds origin, writes it in place, and returns 1536. A zero wParam gets default
            // handling.
            if (((IntPtr)msg.C).ToInt32() != 0) {
                MB.o parameters = (MB.o)Marshal.PtrToStructure(msg.B, typeof(MB.o));
                RD bounds = TJ.M(parameters.A);
                RD frame = new RD(bounds.TB, bounds.UB);
                RD client = frame;
                CK(frame, ref client);
                client.U(bounds.HB, bounds.JB);
                parameters.A = TJ.N(client);
                Marshal.StructureToPtr(parameters, msg.B, false);
                msg.D = new IntPtr(1536);
                return;
            }
            JL(ref msg);
        }

        private void OnNcActivate(ref XB.VB msg) {
            // A nonzero wParam marks the frame active (BH.A), and zero marks it inactive (BH.B).
            // The painters pick their button states from this, and the message returns 1.
            activeState = ((IntPtr)msg.C).ToInt32() != 0 ? BH.A : BH.B;
            NL(); msg.D = new IntPtr(1);
        }
        private void OnCtlColorDlg(ref XB.VB msg) { msg.D = skin.XB.H; }
        private void OnWindowPosChanged(ref XB.VB msg) {
            JL(ref msg);
            MB.l position = (MB.l)Marshal.PtrToStructure(msg.B, typeof(MB.l));
            // ResetFrame runs only when bit 0 of the position structure's dy field is clear.
            if ((position.dy & 1u) == 0u) ResetFrame();
        }
        private void OnSize(ref XB.VB msg) {
            int n = ((IntPtr)msg.C).ToInt32();
            switch (n) {
                case 0: case 1: case 2:
                    // For size codes 0 to 2, the window gets a copy of frameRegion made by
                    // combining it into a new empty region with mode 5. The original stays with
                    // this object for CK and LJ to free. With no region, zero is passed.
                    if (frameRegion != IntPtr.Zero) { IntPtr copy = MB.L(0, 0, 0, 0); MB.K(copy, frameRegion, IntPtr.Zero, 5); MB.A(IJ, copy, true); } else MB.A(IJ, IntPtr.Zero, true);
                    break;
            }
            JL(ref msg);
        }
        private void OnUpdateUiState(ref XB.VB msg) { JL(ref msg); MB.B(IJ, IntPtr.Zero, IntPtr.Zero, 901u); }

        private void OnNcRButtonDown(ref XB.VB msg) {
            // TJ.R gets the point from lParam first. Hit codes 2 and 3 then go to default
            // handling, and all others go to base.
            TJ.R(msg.A, TJ.H(msg.B));
            int n = ((IntPtr)msg.C).ToInt32();
            if (n == 2 || n == 3) { JL(ref msg); return; }
            base.KJ(ref msg);
        }

        private void OnSysCommand(ref XB.VB msg) {
            int n = ((IntPtr)msg.C).ToInt32();
            // For commands 61696 and 61824, base handling is bracketed by MB.K(handle) and
            // MB.K(IntPtr.Zero). KK uses the same pattern for a button-C click on hit code 2.
            if (n == 61696 || n == 61824) { MB.K(msg.A); base.KJ(ref msg); MB.K(IntPtr.Zero); return; }
            base.KJ(ref msg);
        }

        private void OnSettingChange(ref XB.VB msg) {
            JL(ref msg);
            // LN is re-run only for setting-change wParam 42.
            if (((IntPtr)msg.C).ToInt32() == 42) LN();
        }

        private void OnSetCursor(ref XB.VB msg) {
            // Only the low 16 bits of lParam are used. With style.Z, hit codes 10 to 17 map in
            // pairs to four skin cursors; for example, 12 and 15 both use BK.W. Returning 1 stops
            // default processing from replacing the cursor. Without style.Z, everything goes to
            // base.
            int n = ((IntPtr)msg.B).ToInt32() & 65535;
            if (style.Z) {
                switch (n) {
                    case 10: case 11: MB.E(global::A.BK.V.B); msg.D = new IntPtr(1); return;
                    case 12: case 15: MB.E(global::A.BK.W.B); msg.D = new IntPtr(1); return;
                    case 13: case 17: MB.E(global::A.BK.T.B); msg.D = new IntPtr(1); return;
                    case 14: case 16: MB.E(global::A.BK.U.B); msg.D = new IntPtr(1); return; } }
            base.KJ(ref msg);
        }

        private void OnSkinNotify(ref XB.VB msg) {
            // lParam carries a GCHandle. A target that is null or not a UN is ignored, and the
            // message returns 1 either way.
            GCHandle handle = (GCHandle)msg.B;
            UN notification = handle.Target as UN;
            if (notification != null) skin.NC(notification.G, notification.I, notification.I);
            msg.D = new IntPtr(1); }

        private void OnSetText(ref XB.VB msg) {
            // Default handling runs first, and then the text is read from lParam. Only the caption
            // strip is repainted, and only when the layout has a caption (metrics.TF).
            JL(ref msg); caption = Marshal.PtrToStringAuto(msg.B);
            if (metrics.TF) PaintCaptionText(caption);
        }

        private void OnSetIcon(ref XB.VB msg) {
            base.KJ(ref msg);
            // Only icon slot 0 updates the cached icon, and a zero lParam clears it.
            if (((IntPtr)msg.C).ToInt32() == 0) icon = msg.B != IntPtr.Zero ? new SK(msg.B) : null;
        }
        private void OnInitDialog(ref XB.VB msg) {
            base.KJ(ref msg);
            // Sending 14598 here runs ResetFrame once base initialisation is done. If bit 2 of the
            // close item's state in the system menu is set, the close button is then drawn as
            // disabled.
            MB.A(IJ, 14598u, 0, 0u);
            IntPtr menu = MB.D(msg.A, false);
            if (menu != IntPtr.Zero) {
                int state = MB.D(menu, 61536u, 0u);
                if ((state & 2) != 0) closeEnabled = false;
            } }

        private void OnDestroy(ref XB.VB msg) {
            // Turns the hook off and calls U before base destruction, so its work finishes while
            // the handle is still valid.
            hook.MV=false; hook.BJ(); ND.U(this); base.KJ(ref msg); }
        private void OnNcDestroy(ref XB.VB msg) { base.KJ(ref msg); NJ(); }
        private void OnResetFrame(ref XB.VB msg) { ResetFrame(); msg.D=IntPtr.Zero; }

        protected override void OJ(IntPtr handle) {
            // On attach, the style and caption are re-read from the handle, and the icon is
            // fetched with message 127 and wParam 0. LN and hook.ZI(true) run only for the
            // matching style bits. QL(false) and SetDwmRendering(false) always run.
            base.OJ(handle); style=new QN(handle); caption=TJ.Q(handle);
            IntPtr n=MB.B(handle,127u,0,IntPtr.Zero); if(n!=IntPtr.Zero) icon=new SK(n);
            if(style.PB) LN(); if(style.H) hook.ZI(true); QL(false); SetDwmRendering(false); }
        /// <summary>
        /// Does nothing unless FK.S is true. Attribute 3 gets 1 to disable and 0 to enable, and
        /// attribute 2 gets 1 to disable and 2 to enable, each passed as a 4-byte int.
        /// </summary>
        private void SetDwmRendering(bool enabled) { if(!global::A.FK.S) return; int v=enabled?0:1; MB.rt(IJ,3u,ref v,4u); int h=enabled?2:1; MB.rt(IJ,2u,ref h,4u); }
        /// <summary>
        /// Needs both FK.X and style.Z. It passes a zeroed MB.j to MB.A, then writes 1 to attribute
        /// 2.
        /// </summary>
        private void ResetFrame() { if(!global::A.FK.X||!style.Z) return; MB.j p=default(MB.j); MB.A(IJ,ref p); int n=1; MB.rt(IJ,2u,ref n,4u); }
        protected override void PJ(IntPtr handle) { base.PJ(handle); }

        /// <summary>
        /// The old region is freed before the new one is built, so at most one region handle is
        /// held at a time.
        /// </summary>
        protected override void CK(RD bounds, ref RD client) { base.CK(bounds, ref client); if(frameRegion!=IntPtr.Zero) MB.S(frameRegion); frameRegion=CreateFrameRegion(bounds); }
        /// <summary>
        /// Without style.Z, edge hit codes 10 to 17 become 18, so a hit code of 13 is reported as
        /// 18. JK's resize branch is then never reached.
        /// </summary>
        protected override void EK(SD point, out int hitTest) { base.EK(point, out hitTest); if(!style.Z&&hitTest>=10&&hitTest<18) hitTest=18; }
        protected override void DK(JC info) { base.DK(info); UpdateMetrics(info); }
        /// <summary>
        /// The three painters are mutually exclusive: border only when style.H is false, tool
        /// caption when JB is also set, and full caption otherwise. Base paints after whichever one
        /// ran.
        /// </summary>
        protected override void BK(UD buffer, RD bounds, IntPtr region) { if(!style.H) PaintBorder(buffer,bounds,region); else if(style.JB) PaintToolCaption(buffer,bounds,region); else PaintCaption(buffer,bounds,region); base.BK(buffer,bounds,region); }
        protected override void IK(SD point, XB.WB button, int hitTest) { base.IK(point,button,hitTest);
            // Hit code 8 maps to KG.O, 9 to KG.Q, 20 to KG.R and 21 to KG.W, and any other code to
            // none. On a change, the old button is redrawn in EH.A and the new one in EH.B, so at
            // most one button looks hot.
            KG n=KG.A; switch(hitTest){case 8:n=KG.O;break;case 9:n=KG.Q;break;case 20:n=KG.R;break;case 21:n=KG.W;break;}
            if(n!=hotButton){ if(hotButton!=KG.A) PaintButtons(hotButton,EH.A); if(n!=KG.A)PaintButtons(n,EH.B); hotButton=n; } }
        protected override void JK(SD point, XB.WB button, int hitTest) { base.JK(point,button,hitTest);
            // For button B, a press over the hot button only draws it in EH.C. Otherwise, hit 2
            // sends message 274 with 61458, and hit 3 sends message 123 with the converted point.
            // With style.Z, hits 10 to 18 send 274 with hitTest-10+1+61440, so 10 gives 61441 and
            // 18 gives 61449.
            if(button==XB.WB.B){ if(hotButton!=KG.A){PaintButtons(hotButton,EH.C);return;} if(hitTest==2)MB.B(IJ,274u,61458,IntPtr.Zero);else if(hitTest==3)MB.C(IJ,123u,IJ,TJ.I(point));
                else if(hitTest>=10&&hitTest<=18&&style.Z)MB.B(IJ,274u,hitTest-10+1+61440,IntPtr.Zero);
            }}
        protected override void KK(SD point, XB.WB button, int hitTest) { base.KK(point,button,hitTest);
            // On a button-B release over the hot button, the button returns to EH.B and a command
            // is sent based on the style bits at index -16. KG.O needs bit 131072 and sends 61472.
            // KG.Q needs bit 65536 and sends 61728 when bit 16777216 is set, or 61488 otherwise.
            // KG.R sends 61536, KG.W sends 61824, and KG.P sends nothing.
            if(button==XB.WB.B && hotButton!=KG.A) { PaintButtons(hotButton,EH.B); int w=TJ.D(IJ,-16); switch(hotButton){case KG.P:break;case KG.O:if((w&131072)!=0)MB.B(IJ,274u,61472,IntPtr.Zero);break;case KG.Q:if((w&65536)!=0){if((w&16777216)!=0)MB.B(IJ,274u,61728,IntPtr.Zero);else MB.B(IJ,274u,61488,IntPtr.Zero);}break;case KG.R:MB.B(IJ,274u,61536,IntPtr.Zero);break;case KG.W:MB.B(IJ,274u,61824,IntPtr.Zero);break;}}
            else if(button==XB.WB.C&&hitTest==2) { MB.K(IJ); MB.C(IJ,123u,IJ,TJ.I(point)); MB.K(IntPtr.Zero); } }
        /// <summary>
        /// Unless YM is set, leaving clears any hot button and repaints it in EH.A.
        /// </summary>
        protected override void MK() { base.MK(); if(!YM) { if(hotButton!=KG.A)PaintButtons(hotButton,EH.A); hotButton=KG.A; } }

        /// <summary>
        /// The style is rebuilt from the handle each time, so a style change picks a new layout on
        /// the next metrics update.
        /// </summary>
        private void UpdateMetrics(JC info) {
            style=new QN(IJ);
            if(!style.H){ ApplyBorderMetrics(); return; }
            if(style.JB){ ApplyToolCaptionMetrics(); return; }
            ApplyCaptionMetrics();
        }
        private void ApplyCaptionMetrics() {
            // The caption sizes come from the skin. All button flags are reset, then set only
            // under style.T: close always, and maximize and minimize together when S or R is set,
            // otherwise the ZF button follows EB. The icon shows unless IB is set. When skin.MD is
            // set, each enabled button's size comes from FD.
            metrics.TF=true; metrics.YE=skin.TD; metrics.WE=skin.JD; metrics.XE=skin.KD; metrics.SE=skin.LD; metrics.ZE=false;
            if(style.Z){metrics.CG=true;metrics.OD=global::A.YJ.HG;} else {metrics.CG=false;metrics.OD=global::A.YJ.GG;}
            metrics.YF=false;metrics.WF=false;metrics.XF=false;metrics.ZF=false;metrics.AG=false;metrics.BG=false;
            if(style.V&&!style.I)metrics.BG=true;
            if(style.T) { metrics.YF=true;
                if(style.S||style.R) { metrics.WF=true;metrics.XF=true; } else metrics.ZF=style.EB;
                metrics.AG=!style.IB; }
            if(skin.MD) { metrics.ZE=true;
                if(metrics.WF)metrics.AF=skin.FD(KG.O,metrics.HF); if(metrics.XF)metrics.BF=skin.FD(KG.Q,metrics.IF); if(metrics.YF)metrics.CF=skin.FD(KG.R,metrics.JF); if(metrics.ZF)metrics.DF=skin.FD(KG.W,metrics.KF); }
            metrics.TE=style.FB?global::A.YJ.KG:0; }
        private void ApplyToolCaptionMetrics() {
            // A tool caption only ever enables the close button (under style.T). The other button
            // flags stay false, and there is no per-button skin sizing.
            metrics.YE=global::A.OJ.R;metrics.WE=skin.PD;metrics.XE=skin.QD;metrics.SE=skin.RD;metrics.ZE=false;metrics.TF=true;
            metrics.YF=false;metrics.WF=false;metrics.XF=false;metrics.ZF=false;metrics.AG=false;metrics.BG=false;
            if(style.V&&!style.I)metrics.BG=true;
            if(style.Z){metrics.CG=true;metrics.OD=global::A.YJ.HG;} else {metrics.CG=false;metrics.OD=global::A.YJ.GG;}
            metrics.TE=style.FB?global::A.YJ.KG:0; metrics.UF=false;metrics.VF=false;
            if(style.T)metrics.YF=true;
        }
        private void ApplyBorderMetrics() {
            // TF false means no caption, so OnSetText skips repainting. Border thickness goes by
            // priority: Z or HB use the skin's thickness, G gives 1, and anything else gives 0.
            metrics.TF=false;metrics.WE=0;metrics.OD=0;metrics.SE=System.Drawing.Size.Empty;metrics.YE=global::A.OJ.R;metrics.ZE=false;
            if(style.Z)metrics.OD=skin.OD;
            else if(style.HB)metrics.OD=skin.OD;
            else if(style.G)metrics.OD=1;
            else metrics.OD=0;
            metrics.UF=false;metrics.VF=false;
            metrics.TE=style.FB?global::A.YJ.KG:0;
        }

        private void PaintCaption(UD buffer, RD bounds, IntPtr region) {
            // Enabled buttons use EH.A and disabled ones EH.D while active, or EH.E and EH.H while
            // inactive. The close button is forced to EH.H once closeEnabled is false, even when
            // active.
            EH pm = activeState==BH.A ? EH.A : EH.E;
            EH dn = activeState==BH.A ? EH.D : EH.H;
            if(metrics.TF) {
                if(style.V)skin.ZC(buffer,metrics.EF,KG.E,activeState); else skin.ZC(buffer,metrics.EF,KG.A,activeState);
                skin.DD(buffer,metrics.EF,metrics.GF,KG.A,caption,activeState);
                skin.ZC(buffer,metrics.QF,KG.G,activeState);skin.ZC(buffer,metrics.SF,KG.I,activeState);skin.ZC(buffer,metrics.RF,KG.H,activeState);
                bool hasMax=style.S,hasMin=style.R;
                if(metrics.YF)skin.ED(buffer,metrics.JF,KG.R,closeEnabled?pm:EH.H);
                if(metrics.WF)skin.ED(buffer,metrics.HF,KG.O,hasMax?pm:dn);
                if(metrics.XF){
                    if(style.V)skin.ED(buffer,metrics.IF,KG.U,hasMin?pm:dn);
                    else skin.ED(buffer,metrics.IF,KG.Q,hasMin?pm:dn);
                }
                if(metrics.ZF)skin.ED(buffer,metrics.KF,KG.W,pm);
                if(metrics.AG)skin.CD(buffer,metrics.LF,icon,activeState);
                if(style.FB)skin.BD(buffer,metrics.UE,global::A.VM.C);
            }
        }
        private void PaintToolCaption(UD buffer, RD bounds, IntPtr region) {
            // With style.V, only the caption bar part is drawn. Otherwise the left, bottom and
            // right edges are drawn too.
            if(style.V)skin.ZC(buffer,metrics.EF,KG.B,activeState); else {skin.ZC(buffer,metrics.EF,KG.B,activeState);skin.ZC(buffer,metrics.QF,KG.J,activeState);skin.ZC(buffer,metrics.SF,KG.L,activeState);skin.ZC(buffer,metrics.RF,KG.K,activeState);}
            skin.DD(buffer,metrics.EF,metrics.GF,KG.B,caption,activeState);
            if(metrics.YF)skin.ED(buffer,metrics.JF,KG.S,activeState==BH.A?EH.A:EH.E);
        }
        private void PaintBorder(UD buffer, RD bounds, IntPtr region) {
            // Uses the same Z, HB, G priority as ApplyBorderMetrics, so the part drawn matches the
            // thickness reserved. With none of these bits set, only the optional FB border is
            // drawn.
            if(style.Z)skin.BD(buffer,metrics.GD,global::A.VM.E);
            else if(style.HB)skin.BD(buffer,metrics.GD,global::A.VM.F);
            else if(style.G)skin.BD(buffer,metrics.GD,global::A.VM.B);
            if(style.FB)skin.BD(buffer,metrics.UE,global::A.VM.C);
        }

        private void PaintCaptionText(string text) {
            // Repaints and blits only the text rectangle GF, so the buttons and edges are not
            // redrawn. Style bit 16777216 at index -16 picks KG.E or KG.A for the background.
            IntPtr w=MB.A(IJ,IntPtr.Zero,19u);
            UD m=skin.IB(metrics.GD.SB); m.Y(metrics.GF);
            int opt=TJ.D(IJ,-16); if((opt&16777216)!=0)skin.ZC(m,metrics.EF,KG.E,activeState);else skin.ZC(m,metrics.EF,KG.A,activeState);
            skin.DD(m,metrics.EF,metrics.GF,KG.A,text,activeState);
            m.UB(w,metrics.GF);
            MB.F(IJ,w);
        }
        /// <summary>
        /// The whole caption is redrawn into the buffer, but only the strip from 8 pixels left of
        /// GF's right edge to the caption's right edge is copied to the screen. Inactive windows
        /// add 4 to the requested state. A button with its style bit missing is drawn with the
        /// disabled state even when it is hot.
        /// </summary>
        private void PaintButtons(KG button, EH state) {
            IntPtr w=MB.A(IJ,IntPtr.Zero,19u);
            UD m=skin.IB(metrics.GD.SB);
            m.Z(new RD(metrics.GF.IB,metrics.GF.KB,metrics.GF.LB-8,metrics.GF.MB));
            int opt=TJ.D(IJ,-16); TJ.D(IJ,-20); EH pm=activeState==BH.A?EH.A:EH.E,bn=activeState==BH.A?EH.D:EH.H;
            if(activeState==BH.B)state+=4;
            bool wA=(opt&131072)!=0,wB=(opt&65536)!=0;
            if((opt&16777216)!=0)skin.ZC(m,metrics.EF,KG.E,activeState);else skin.ZC(m,metrics.EF,KG.A,activeState);
            if(metrics.YF){if(closeEnabled)skin.ED(m,metrics.JF,KG.R,button==KG.R?state:pm);else skin.ED(m,metrics.JF,KG.R,EH.H);}
            if(metrics.WF){EH es=wA?state:bn;skin.ED(m,metrics.HF,KG.O,button==KG.O?es:wA?pm:bn);}
            if(metrics.XF){EH es=wB?state:bn;if((opt&16777216)!=0)skin.ED(m,metrics.IF,KG.U,button==KG.Q?es:wB?pm:bn);else skin.ED(m,metrics.IF,KG.Q,button==KG.Q?es:wB?pm:bn);}
            if(metrics.ZF)skin.ED(m,metrics.KF,KG.W,button==KG.W?state:pm);
            m.UB(w,new RD(metrics.GF.LB-8,metrics.EF.KB,metrics.EF.LB,metrics.EF.MB));
            MB.F(IJ,w);
        }
        private IntPtr CreateFrameRegion(RD bounds) {
            // Starts from a full-bounds region and cuts out skin-transparent pixels for each frame
            // part the skin supplies. With no parts, the region is freed and zero is returned,
            // which means unshaped. With all four parts, the cut region's bounding box sets
            // hook.JV from the distances to each edge. Two or three parts including the bottom
            // give (0,0,0,3).
            KG captionPart=MB.H(IJ)?KG.E:KG.A, leftPart=KG.G, rightPart=KG.H, bottomPart=KG.I;
            IntPtr region=MB.L(bounds.IB,bounds.KB,bounds.LB,bounds.MB);
            UD m=skin.IB(bounds.SB); int c=0;
            if(skin.YB(captionPart)){c++;skin.AD(m,metrics.EF,captionPart,activeState);ExcludeTransparent(m,KG.A,region,metrics.EF,OC.R);}
            if(skin.YB(leftPart)){c++;skin.AD(m,metrics.QF,leftPart,activeState);ExcludeTransparent(m,KG.G,region,metrics.QF,OC.R);}
            if(skin.YB(bottomPart)){c++;skin.AD(m,metrics.SF,bottomPart,activeState);ExcludeTransparent(m,KG.I,region,metrics.SF,OC.R);}
            if(skin.YB(rightPart)){c++;skin.AD(m,metrics.RF,rightPart,activeState);ExcludeTransparent(m,KG.H,region,metrics.RF,OC.R);}
            if(c==0){MB.S(region);return IntPtr.Zero;}
            if(c==4){MB.g r; MB.rl(region,out r); if(r.dj>0&&r.dk>0){OJ s=new OJ(r.dj,r.dk,bounds.LB-r.dl,bounds.MB-r.dm);hook.JV=s;}}
            else if(c>1&&skin.YB(bottomPart))hook.JV=new OJ(0,0,0,3);
            return region;
        }
        private bool ExcludeTransparent(UD buffer, KG part, IntPtr region, RD bounds, OC color) {
            IntPtr strip = MB.L(0,0,0,0);
            // Only the low 24 bits are compared, so the top byte is ignored. Rows sit 4 bytes per
            // pixel at HC + y*width*4. Each run of key-colored pixels becomes a strip 1 pixel
            // thick, removed with mode 4; a run at x=0..2 removes (0,y,3,y+1) and skips to x=3.
            // Scanning moves inward from the part's outer edge and stops at the first row or
            // column with no run.
            int left=bounds.IB, right=bounds.LB, top=bounds.KB, bottom=bounds.MB, key=color.Z&16777215; bool found=false;
            int width = buffer.AC.Width; long address; int[] row;
            switch (part) {
                case KG.A:
                    // The extra slot keeps the row[end] read in bounds when end reaches right and
                    // right equals width.
                    row = new int[width + 1];
                    address = buffer.HC.ToInt64() + top*width*4;
                    for (int y=top;y<bottom;y++) { found=false; Marshal.Copy(new IntPtr(address),row,0,width);
                        for (int x=left;x<right;x++) { int end=x; while ((row[end]&16777215)==key && end<right) end++; if(end!=x){MB.Q(strip,x,y,end,y+1);MB.K(region,region,strip,4);x=end;found=true;} }
                        address += width*4; if (!found) break; }
                    break;
                case KG.I:
                    row = new int[width + 1]; address = buffer.HC.ToInt64() + (bottom-1)*width*4;
                    for (int y=bottom-1;y>=top;y--) { found=false; Marshal.Copy(new IntPtr(address),row,0,width);
                        for(int x=left;x<right;x++){int end=x;while((row[end]&16777215)==key && end<right)end++;if(end!=x){MB.Q(strip,x,y,end,y+1);MB.K(region,region,strip,4);x=end;found=true;}}
                        address -= width*4; if(!found) break; }
                    break;
                case KG.G:
                    for(int x=left;x<right;x++){address=buffer.HC.ToInt64()+top*width*4;found=false;
                        for(int y=top;y<bottom;y++){int end=y;address=buffer.HC.ToInt64()+(long)y*width*4;while((Marshal.ReadInt32(new IntPtr(address+x*4))&16777215)==key&&end<bottom){end++;address+=width*4;}
                            if(end!=y){MB.Q(strip,x,y,x+1,end);MB.K(region,region,strip,4);y=end;found=true;}}if(!found)break;}
                    break;
                case KG.H:
                    for(int x=right-1;x>=left;x--){address=buffer.HC.ToInt64()+top*width*4;found=false;
                        for(int y=top;y<bottom;y++){int end=y;address=buffer.HC.ToInt64()+(long)y*width*4;while((Marshal.ReadInt32(new IntPtr(address+x*4))&16777215)==key&&end<bottom){end++;address+=width*4;}
                            if(end!=y){MB.Q(strip,x,y,x+1,end);MB.K(region,region,strip,4);y=end;found=true;}}if(!found)break;}
                    break;
            }
            // The scratch strip is freed here. The caller's region has been changed in place, and
            // the method returns true on every path.
            MB.S(strip);
            return true;
        }

        private enum Phase {
            First = 0,
            Second = 1,
            Third = 2,
            Fourth = 3,
        }
    }
}
