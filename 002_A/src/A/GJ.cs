/*
 * Adapts one skin profile to a long set of control-drawing interfaces. Each explicit interface
 * member picks a part of the profile, either an E entry or an F[index] entry, casts the control's
 * state enum to an int state index, and passes both to YD helpers or to the shared UD device
 * context. Text members choose a font and a color through shared fallback chains: the caller's
 * value first, then the profile part's value, then a profile-wide default. BJ.XE, EJ.BG and FJ.XE
 * take raw handles with one-based part and state ids, bind the one deviceContext returned by IB to
 * the handle, and turn each id into a call on those same interface members. Write-only boolean
 * properties set the flags that the interface getters report and that gate focus, font and button
 * drawing. Dispose nulls the profile, device context and renderer, so any later member that reads
 * them throws NullReferenceException.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelsaNex.VisualStyles;
using TelsaNex.OSSkin;

namespace A
{	
	/// <summary>
	/// One instance serves every listed interface, so all of them read the same profile, flags and
	/// deviceContext. State enums are cast straight to int, so their numeric order must match the
	/// state order of the profile parts they index.
	/// </summary>
	internal sealed class GJ : IDisposable, JI, LC, KI, KC, LI, MI, XE, NI, JF, OI, WF, PI, QI, RI, SI, TI, XC, ZE, CE, UI, VI, WI, XI, YI, ZC, HC, ZI, AF, AD, DE, AJ, BJ, CJ, DJ, ZF, YE, YC, EJ, FJ, GC
	{		
        /// <summary>
        /// Border width that the EE properties report when a part's YI is BkgrdType.Transparent.
        /// </summary>
        private const int                       DefaultBorderWidth = 2;
        /// <summary>
        /// Index into profile.XB.F that XI.QE uses for every state.
        /// </summary>
        private const int                       ThumbPartIndex = 2;
        /// <summary>
        /// KC.ZB adds this to IB and subtracts it from LB when it builds the text rectangle beside
        /// the check part.
        /// </summary>
        private const int                       CheckTextIndent = 9;
        /// <summary>
        /// Index into profile.QB.F that PI.IE reads for the YG.D state.
        /// </summary>
        private const int                       PopupPartIndex = 2;
        /// <summary>
        /// Lower bound that VI.OE applies to the profile's ZF before adding AG.
        /// </summary>
        private const int                       MinimumSplitterSize = 6;
        /// <summary>
        /// Shifted left by 2 (8 &lt;&lt; 2 = 32) to build the sample rectangle that GetFlippedPart
        /// passes to BuildFlippedPart.
        /// </summary>
        private const int                       FlipSampleSize = 8;
        /// <summary>
        /// Offset added to the state index of EG.B parts in XC.GC and YE.UC, so state 2 of that
        /// part reads index 6.
        /// </summary>
        private const int                       StateGroupSize = 4;
        private const int                       ButtonStateCount = 4;
        /// <summary>
        /// Offset for EG.A parts in TI.GC and YE.VC and for AD.KC. The EG.B offset in the same
        /// methods is a literal 12.
        /// </summary>
        private const int                       DoubleStateGroupSize = 8;
        private const int                       TabStateCount = 5;
        private const int                       MenuStateCount = 5;
        private const int                       ScrollStateCount = 5;
        private const int                       FrameStateCount = 5;
        private const int                       CaptionStateCount = 5;

        // while it should be allowed to create a memory huge dc (> 2k pixel per dimension)
        // it won't work on most platform, so we limit its size to boost the performance
        // it generally won't bring any advantage.
        private const int                       MaxDcSize = 3072;

        /// <summary>
        /// Stored and returned unchanged through the AF property and BJ.AF. No member of this class
        /// draws with it.
        /// </summary>
        private ToolStripRenderer               toolStripRenderer;
		/// <summary>
		/// Source of every part, color, brush and metric. It is set once in the constructor and
		/// nulled by YO(true).
		/// </summary>
		private SJ								profile;
		/// <summary>
		/// The single UD that both IB overloads hand out and that HP can replace. Every raw-handle
		/// entry point draws through it.
		/// </summary>
		private UD								deviceContext;
		private bool							disposed;
		
		private bool							skinToolStrips;
		private bool							useDefaultFont;
		private bool							textEffects;
		private bool							skinScrollBars;
		private bool							skinButtons;
		private bool							skinComboBoxes;
		private bool							skinHeaders;
		private bool							skinTabs;
		private bool							skinToolTips;
		private bool							showCaptionIcon;
		private bool							showCaptionButtons;
		private bool							drawFocus;
		private bool							showCaptionText;
		private bool							showFrameBorder;
        /// <summary>
        /// Starts false and becomes true after GetFlippedPart builds the bottom-aligned tab parts.
        /// Nothing in this class resets it, so the build runs at most once per instance.
        /// </summary>
        private bool                            flippedTabsReady;

		/// <summary>
		/// Only the two references come from the caller. The flags get fixed defaults: text
		/// effects, button, tab and combo box skinning, focus drawing, and every caption and frame
		/// option start on; tool strips, default font, scroll bars, tool tips and headers start
		/// off.
		/// </summary>
		public GJ(SJ skinProfile, UD dc)
        {
            profile = skinProfile;
            deviceContext = dc;

            skinToolStrips = false;
            useDefaultFont = false;
            textEffects = true;
            skinScrollBars = false;

            skinTabs = true;
            skinToolTips = false;
            skinButtons = true;
            skinHeaders = false;

            showCaptionButtons = true;
            drawFocus = true;
            skinComboBoxes = true;
            showCaptionIcon = true;
            showCaptionText = true;
            showFrameBorder = true;
        }
		
        /// <summary>
        /// The finalizer passes false, and YO does nothing for that value, so only an explicit
        /// Dispose clears the references.
        /// </summary>
        ~GJ()
        {
            YO(false);
        }

        public void Dispose()
        {
            YO(true);
            // Finalization is suppressed because the finalizer's YO(false) call would have no work
            // left.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clears the references only when disposing is true and disposed is still false. A second
        /// call, and every call with false, leaves the state untouched.
        /// </summary>
        internal void YO(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (disposing && !disposed)
            {
                profile = null;
                deviceContext = null;
                toolStripRenderer = null;

                // Protect from being called multiple times.
                disposed = true;
            }
        }

        #region JI methods

        /// <summary>
        /// Draws profile.LB.E using the TG value as the state index. LC.CC and KI.CC forward here
        /// after mapping their own states onto TG.
        /// </summary>
        void JI.CC(UD dc, RD rcClip, TG state)
        {
            YD.H(dc, profile.LB.E, rcClip, (int)state);
        }

        /// <summary>
        /// The text color comes from GetStateTextColor, which uses the part's direct color only for
        /// TG.D. The font rule is repeated across the text members: a non-null caller font is kept;
        /// a null one becomes AG.L when useDefaultFont is set, otherwise the part's RG and then
        /// AG.L.
        /// </summary>
        void JI.DC(UD dc, string strText, RD rcDraw, AG af, uint nFormat, OC ocText, TG state)
        {
            PC pi = profile.LB.E;
            OC oc = GetStateTextColor(pi, ocText, state == global::A.TG.D);

            if (useDefaultFont)
            {
                if (af == null)
                    af = global::A.AG.L;
            }
            else
            {
                if (af == null)
                {
                    af = pi.RG;
                    if (af == null)
                        af = global::A.AG.L;
                }
            }

            YD.L(dc, pi, rcDraw, af, strText, nFormat, textEffects, oc);
        }

        /// <summary>
        /// Draws nothing when drawFocus is off. The font is defaulted to AG.L only when
        /// useDefaultFont is set, so otherwise a null af reaches YD.S as it is.
        /// </summary>
        void JI.EC(UD dc, string strText, RD rcDraw, AG af, uint nFormat)
        {
            if (useDefaultFont && af == null)
                af = global::A.AG.L;

            if (drawFocus)
                YD.S(dc, profile.LB.E, rcDraw, strText, af, nFormat);
        }

        /// <summary>
        /// Reports the CF flag of the same part that CC draws.
        /// </summary>
        bool JI.YB
        {
            get
            {
                return profile.LB.E.CF;
            }
        }

        #endregion

        #region LC methods

        /// <summary>
        /// Draws profile.NB.E with the alignment the caller passes. The raw-handle entry points
        /// always pass MiddleCenter.
        /// </summary>
        void LC.BC(UD dc, RD rcBorder, ContentAlignment alignment, UG state)
        {
            YD.H(dc, profile.NB.E, rcBorder, alignment, (int)state);
        }

        /// <summary>
        /// Works like JI.EC but on profile.NB.E, through YD.T with a final argument of 2.
        /// </summary>
        void LC.EC(UD dc, string strText, RD rcDraw, AG af, uint nFormat)
        {
            if (useDefaultFont && af == null)
                af = global::A.AG.L;

            if (drawFocus)
                YD.T(dc, profile.NB.E, rcDraw, strText, af, nFormat, 2);
        }

        /// <summary>
        /// With skinButtons off, the profile image is skipped: dc.IB draws XM.EB for the listed
        /// states and XM.DB for all others. With it on, each UG state is folded into one of four TG
        /// states and drawn through JI.CC.
        /// </summary>
        void LC.CC(UD dc, RD rcClip, UG state)
        {
            if (!skinButtons)
            {
                switch (state)
                {
                    case global::A.UG.C:
                    case global::A.UG.E:
                    case global::A.UG.F:
                    case global::A.UG.G:
                    case global::A.UG.H:
                    case global::A.UG.K:
                        dc.IB(rcClip, global::A.XM.EB, profile.HC.BD);
                        break;
                    default:
                        dc.IB(rcClip, global::A.XM.DB, profile.HC.BD);
                        break;
                }
                return;
            }

            // Example: UG.E, UG.I and UG.K all become TG.C. UG.D, UG.H, UG.L and any unlisted
            // value fall through to TG.D.
            switch (state)
            {
                case global::A.UG.B:
                    ((JI)this).CC(dc, rcClip, global::A.TG.B);
                    break;
                case global::A.UG.C:
                case global::A.UG.A:
                    ((JI)this).CC(dc, rcClip, global::A.TG.A);
                    break;
                case global::A.UG.E:
                case global::A.UG.F:
                case global::A.UG.G:
                case global::A.UG.I:
                case global::A.UG.J:
                case global::A.UG.K:
                    ((JI)this).CC(dc, rcClip, global::A.TG.C);
                    break;
                default:
                    ((JI)this).CC(dc, rcClip, global::A.TG.D);
                    break;
            }
        }

        /// <summary>
        /// UG.D, UG.H and UG.L take the part's direct color through GetStateTextColor. Every other
        /// state uses the passed color or its fallbacks.
        /// </summary>
        void LC.DC(UD dc, string strText, RD rcDraw, AG af, uint nFormat, OC ocText, UG state)
        {
            PC pi = profile.NB.E;

            OC oc;
            switch (state)
            {
                case global::A.UG.D:
                case global::A.UG.H:
                case global::A.UG.L:
                    oc = GetStateTextColor(pi, ocText, true);
                    break;

                default:
                    oc = GetStateTextColor(pi, ocText, false);
                    break;
            }

            if (useDefaultFont)
            {
                if (af == null)
                    af = global::A.AG.L;
            }
            else
            {
                if (af == null)
                {
                    af = pi.RG;
                    if (af == null)
                        af = global::A.AG.L;
                }
            }

            YD.L(dc, pi, rcDraw, af, strText, nFormat, textEffects, oc);
        }

        /// <summary>
        /// A square size with HC.XD on both sides; KI.FC returns the same value.
        /// </summary>
        Size LC.FC
        {
            get
            {
                return new Size(profile.HC.XD, profile.HC.XD);
            }
        }

        #endregion

        #region KI methods

        /// <summary>
        /// Draws profile.OB.E. KI mirrors LC, but with LH states.
        /// </summary>
        void KI.GE(UD dc, RD rcBorder, ContentAlignment alignment, LH state)
        {
            YD.H(dc, profile.OB.E, rcBorder, alignment, (int)state);
        }

        void KI.EC(UD dc, string strText, RD rcDraw, AG af, uint nFormat)
        {
            if (useDefaultFont && af == null)
                af = global::A.AG.L;

            if (drawFocus)
                YD.T(dc, profile.OB.E, rcDraw, strText, af, nFormat, 2);
        }

        /// <summary>
        /// Works like LC.CC but with LH states. With skinButtons on, LH.E, F and G map to TG.C;
        /// LH.D, LH.H and any other value map to TG.D. With it off, LH.C, E, F, G and H draw XM.EB.
        /// </summary>
        void KI.CC(UD dc, RD rcClip, LH state)
        {
            if (!skinButtons)
            {
                switch (state)
                {
                    case global::A.LH.C:
                    case global::A.LH.E:
                    case global::A.LH.F:
                    case global::A.LH.G:
                    case global::A.LH.H:
                        dc.IB(rcClip, global::A.XM.EB, profile.HC.BD);
                        break;
                    default:
                        dc.IB(rcClip, global::A.XM.DB, profile.HC.BD);
                        break;
                }
                return;
            }

            switch (state)
            {
                case global::A.LH.B:
                    ((JI)this).CC(dc, rcClip, global::A.TG.B);
                    break;
                case global::A.LH.C:
                case global::A.LH.A:
                    ((JI)this).CC(dc, rcClip, global::A.TG.A);
                    break;
                case global::A.LH.E:
                case global::A.LH.F:
                case global::A.LH.G:
                    ((JI)this).CC(dc, rcClip, global::A.TG.C);
                    break;
                default:
                    ((JI)this).CC(dc, rcClip, global::A.TG.D);
                    break;
            }
        }

        /// <summary>
        /// Only LH.D and LH.H use the part's direct text color.
        /// </summary>
        void KI.DC(UD dc, string strText, RD rcDraw, AG af, uint nFormat, OC ocText, LH state)
        {
            PC pi = profile.OB.E;

            OC oc;
            if (state == global::A.LH.H || state == global::A.LH.D)
                oc = GetStateTextColor(pi, ocText, true);
            else
                oc = GetStateTextColor(pi, ocText, false);

            if (useDefaultFont)
            {
                if (af == null)
                    af = global::A.AG.L;
            }
            else
            {
                if (af == null)
                {
                    af = pi.RG;
                    if (af == null)
                        af = global::A.AG.L;
                }
            }

            YD.L(dc, pi, rcDraw, af, strText, nFormat, textEffects, oc);
        }

        /// <summary>
        /// Returns the profile-wide brush HC.CD rather than anything taken from OB.E.
        /// </summary>
        WD KI.XB
        {
            get
            {
                return profile.HC.CD;
            }
        }

        Size KI.FC
        {
            get
            {
                return new Size(profile.HC.XD, profile.HC.XD);
            }
        }

        #endregion

        #region KC methods

        /// <summary>
        /// Draws a check part and an optional label. The font is settled first because MB.M and
        /// MB.A use af.I to fill s. Half of s.A is then added to rcCheck.KB, and rcCheck.MB drops
        /// by 2. Example: s.A of 14 moves KB by 7.
        /// </summary>
        void KC.ZB(UD dc, string strText, RD rcDraw, AG af, uint nFormat, OC ocText, VG state)
        {
            PC pi = profile.PB.E;

            if (useDefaultFont)
            {
                if (af == null)
                    af = global::A.AG.L;
            }
            else
            {
                if (af == null)
                {
                    af = pi.RG;
                    if (af == null)
                    {
                        af = global::A.AG.L;
                    }
                }
            }

            MB.IB s = default(MB.IB);
            MB.M(dc.GC, af.I);
            MB.A(dc.GC, ref s);

            RD rcCheck = rcDraw;
            rcCheck.KB += s.A / 2;
            rcCheck.MB -= 2;

            // With text, dc.QB lays out the label first and returns rcDone. CreateExcludedRegion
            // cuts rcDone out of rcDraw, and the result becomes the clip passed to dc.Y while the
            // check part is drawn.
            if (strText != null)
            {
                RD rcText = new RD(rcDraw.IB + CheckTextIndent, rcDraw.KB, rcDraw.LB - CheckTextIndent, rcDraw.MB);

                RD rcDone = dc.QB(strText, rcText, af, nFormat);

                nint hRgnClip = CreateExcludedRegion(rcDraw, rcDone);
                dc.Y(hRgnClip);

                YD.H(dc, pi, rcCheck, (int)state);

                // The region handle from CreateExcludedRegion is owned here. It goes to MB.S after
                // dc.X and before the final text pass, so it is handed over exactly once.
                dc.X();
                MB.S(hRgnClip);

                OC ocCheck;
                // Only VG.B takes the part's direct text color.
                if (state == global::A.VG.B)
                    ocCheck = GetStateTextColor(pi, ocText, true);
                else
                    ocCheck = GetStateTextColor(pi, ocText, false);

                YD.L(dc, pi, rcText, af, strText, nFormat, textEffects, ocCheck);
            }
            else
            {
                // Without text, no clip is set and only the KB and MB adjustments to rcCheck
                // apply.
                YD.H(dc, pi, rcCheck, (int)state);
            }
        }

        void KC.AC(UD dc, RD rcClip, VG state)
        {
            YD.H(dc, profile.PB.E, rcClip, (int)state);
        }

        bool KC.YB
        {
            get
            {
                return profile.PB.E.CF;
            }
        }

        #endregion

        #region LI methods

        /// <summary>
        /// FixedSingle draws HC.HF with dc.GB, Fixed3D draws XM.S with dc.IB, and BorderStyle.None
        /// draws nothing. QI.IC, RI.IC, CJ.IC and YC.IC use the same three-way rule; UI.IC uses
        /// HC.HE for FixedSingle.
        /// </summary>
        void LI.IC(UD dc, RD rc, BorderStyle style, HN state)
        {
            if (style == BorderStyle.FixedSingle)
            {
                dc.GB(rc, profile.HC.HF);
            }
            else if (style == BorderStyle.Fixed3D)
            {
                dc.IB(rc, global::A.XM.S, profile.HC.BD);
            }
        }

        /// <summary>
        /// Chooses the text color itself rather than through GetStateTextColor. HN.B uses pi.AI, or
        /// HC.SE when its X flag is set. A caller color that has X set, or is WindowText or
        /// ControlText, uses pi.ZH or HC.JE. An FB color is resolved through HC.WC, and any other
        /// color is kept.
        /// </summary>
        void LI.DC(UD dc, string strText, RD rcDraw, AG af, uint nFormat, OC ocText, HN state)
        {
            PC pi = profile.MB.E;

            OC oc;
            if (state == global::A.HN.B)
            {
                OC t = pi.AI;
                if (t.X)
                    oc = profile.HC.SE;
                else
                    oc = pi.AI;
            }
            else if (ocText.X || ocText.GB == global::System.Drawing.KnownColor.WindowText || ocText.GB == global::System.Drawing.KnownColor.ControlText)
            {
                if (pi.ZH.X)
                    oc = profile.HC.JE;
                else
                    oc = pi.ZH;
            }
            else if (ocText.FB)
            {
                oc = profile.HC.WC(ocText.GB);
            }
            else
            {
                oc = ocText;
            }

            if (useDefaultFont)
            {
                if (af == null)
                    af = global::A.AG.L;
            }
            else
            {
                if (af == null)
                {
                    af = pi.RG;
                    if (af == null)
                        af = global::A.AG.L;
                }
            }

            YD.L(dc, pi, rcDraw, af, strText, nFormat, textEffects, oc);
        }

        OC MI.WB
        {
            get
            {
                return profile.HC.QE;
            }
        }

        #endregion

        #region XE methods

        OC XE.TC
        {
            get
            {
                return profile.HC.JE;
            }
        }

        OC XE.WB
        {
            get
            {
                return profile.HC.QE;
            }
        }

        WD XE.XB
        {
            get
            {
                return profile.HC.CD;
            }
        }

        #endregion

        #region NI methods

        void NI.IC(UD dc, RD rcBg, IN state)
        {
            YD.H(dc, profile.SB.E, rcBg, (int)state);
        }

        /// <summary>
        /// The foreground goes through GetForeColor. The background goes through GetBackColor, with
        /// direct false for WB and true for FE, and the brush getters XB and YD follow the same
        /// split through GetBackBrush. WF, PI, SI and WI repeat this pattern on their own parts.
        /// </summary>
        OC NI.TC
        {
            get
            {
                return GetForeColor(profile.SB.E);
            }
        }

        OC NI.WB
        {
            get
            {
                return GetBackColor(profile.SB.E, false);
            }
        }

        OC NI.FE
        {
            get
            {
                return GetBackColor(profile.SB.E, true);
            }
        }

        WD NI.XB
        {
            get
            {
                return GetBackBrush(profile.SB.E, false);
            }
        }

        WD NI.YD
        {
            get
            {
                return GetBackBrush(profile.SB.E, true);
            }
        }

        /// <summary>
        /// Example: a BorderFill part with RF 3 reports 4, a Transparent part reports
        /// DefaultBorderWidth (2), and any other YI reports 1. JF, OI, WF, PI, SI and AF apply the
        /// same rule, each to its own part.
        /// </summary>
        int NI.EE
        {
            get
            {
                if (profile.SB.E.YI == BkgrdType.BorderFill)
                    return profile.SB.E.RF + 1;

                if (profile.SB.E.YI == BkgrdType.Transparent)
                    return DefaultBorderWidth;

                return 1;
            }
        }

        #endregion

        #region JF methods

        void JF.IC(UD dc, RD rc, CH state)
        {
            YD.H(dc, profile.YB.E, rc, (int)state);
        }

        int JF.EE
        {
            get
            {
                if (profile.YB.E.YI == BkgrdType.BorderFill)
                    return profile.YB.E.RF + 1;

                if (profile.YB.E.YI == BkgrdType.Transparent)
                    return DefaultBorderWidth;

                return 1;
            }
        }

        OC JF.TC
        {
            get
            {
                return GetForeColor(profile.YB.E);
            }
        }

        OC JF.WB
        {
            get
            {
                return GetBackColor(profile.YB.E, false);
            }
        }

        #endregion

        #region OI methods

        void OI.IC(UD dc, RD rcBg, XG state)
        {
            YD.H(dc, profile.ZB.E, rcBg, (int)state);
        }

        /// <summary>
        /// YD.H and then YD.J run on ZB.F[1] with the same state index; FJ.XE reaches this with the
        /// raw state id minus one.
        /// </summary>
        void OI.HE(UD dc, RD rcHighlight, OH state)
        {
            YD.H(dc, profile.ZB.F[1], rcHighlight, (int)state);
            YD.J(dc, profile.ZB.F[1], rcHighlight, (int)state);
        }

        OC OI.TC
        {
            get
            {
                return GetForeColor(profile.ZB.E);
            }
        }

        OC OI.WB
        {
            get
            {
                return GetBackColor(profile.ZB.E, false);
            }
        }

        int OI.EE
        {
            get
            {
                if (profile.ZB.E.YI == BkgrdType.BorderFill)
                    return profile.ZB.E.RF + 1;

                if (profile.ZB.E.YI == BkgrdType.Transparent)
                    return DefaultBorderWidth;

                return 1;
            }
        }

        #endregion

        #region QI methods
        void QI.IC(UD dc, RD rc, BorderStyle style, GN state)
        {
            if (style == BorderStyle.FixedSingle)
                dc.GB(rc, profile.HC.HF);
            else if (style == BorderStyle.Fixed3D)
                dc.IB(rc, global::A.XM.S, profile.HC.BD);
        }

        /// <summary>
        /// Only rcClient is filled, with HC.CD; rcClip is not read. RI.NC, CE.NC, ZE.NC and AJ.NC
        /// do the same.
        /// </summary>
        void QI.NC(UD dc, RD rcClip, RD rcClient)
        {
            dc.KB(rcClient, profile.HC.CD);
        }

        WD QI.XB
        {
            get
            {
                return profile.HC.CD;
            }
        }

        #endregion

        #region ZI methods

        /// <summary>
        /// AC.E is always drawn with state index 0.
        /// </summary>
        void ZI.AC(UD dc, RD rc)
        {
            YD.H(dc, profile.AC.E, rc, 0);
        }

        /// <summary>
        /// The JG value indexes AC.F directly. FJ.XE passes JG.A with the raw state id minus one.
        /// </summary>
        void ZI.VE(UD dc, RD rc, JG part, PH state)
        {
            YD.H(dc, profile.AC.F[(int)part], rc, (int)state);
        }

        /// <summary>
        /// state is not read. The text always uses AC.F[0], OC.N and HC.TE, and only the
        /// useDefaultFont branch replaces a null af, so the part's RG is never consulted here.
        /// </summary>
        void ZI.DC(UD dc, string strText, RD rcDraw, AG af, uint uFormat, PH state)
        {
            if (useDefaultFont && af == null)
                af = global::A.AG.L;

            YD.L(dc, profile.AC.F[0],
                rcDraw, af, strText, uFormat, textEffects, OC.N, profile.HC.TE);
        }

        void ZI.WE(UD dc, RD rc, JG part, QH state)
        {
            YD.H(dc, profile.AC.F[(int)part], rc, (int)state);
        }
        #endregion

        #region WF methods

        void WF.IC(UD dc, RD rcBg, GH state)
        {
            YD.H(dc, profile.RB.E, rcBg, (int)state);
        }

        OC WF.TC
        {
            get
            {
                return GetForeColor(profile.RB.E);
            }
        }

        OC WF.WB
        {
            get
            {
                return GetBackColor(profile.RB.E, false);
            }
        }

        OC WF.FE
        {
            get
            {
                return GetBackColor(profile.RB.E, true);
            }
        }

        WD WF.XB
        {
            get
            {
                return GetBackBrush(profile.RB.E, false);
            }
        }

        WD WF.YD
        {
            get
            {
                return GetBackBrush(profile.RB.E, true);
            }
        }

        int WF.EE
        {
            get
            {
                if (profile.RB.E.YI == BkgrdType.BorderFill)
                    return profile.RB.E.RF + 1;

                if (profile.RB.E.YI == BkgrdType.Transparent)
                    return DefaultBorderWidth;

                return 1;
            }
        }

        #endregion

        #region PI methods

        /// <summary>
        /// The part depends on state: YG.B reads QB.F[1], YG.D reads QB.F[PopupPartIndex], and
        /// other states read QB.E. The chosen part falls back to QB.E when it is BorderFill with RF
        /// 0, and again when its BF flag is false. The state index passed is always 0.
        /// </summary>
        void PI.IE(UD dc, RD rc, YG state)
        {
            PC pi;
            if (state == global::A.YG.B)
            {
                pi = profile.QB.F[1];
                if (pi.YI == BkgrdType.BorderFill && pi.RF == 0)
                    pi = profile.QB.E;
            }
            else if (state == global::A.YG.D)
            {
                pi = profile.QB.F[PopupPartIndex];
                if (pi.YI == BkgrdType.BorderFill && pi.RF == 0)
                    pi = profile.QB.E;
            }
            else
            {
                pi = profile.QB.E;
            }

            if (!pi.BF)
                pi = profile.QB.E;

            YD.H(dc, pi, rc, 0);
        }

        /// <summary>
        /// ocText is passed through unchanged, so there is no state-based color fallback here, and
        /// state is not read.
        /// </summary>
        void PI.DC(UD dc, string strText, RD rcDraw, AG af, OC ocText, uint nFormat, YG state)
        {
            PC pi = profile.QB.E;

            if (useDefaultFont)
            {
                if (af == null)
                    af = global::A.AG.L;
            }
            else
            {
                if (af == null)
                {
                    af = pi.RG;
                    if (af == null)
                        af = global::A.AG.L;
                }
            }

            YD.L(dc, pi, rcDraw, af, strText, nFormat, textEffects, ocText);
        }

        /// <summary>
        /// For a BorderFill QB.E, KB grows by RF while LB and MB shrink by RF, pulling three edges
        /// in by the border width; IB stays as passed. Example: RF 2 turns KB 0 and MB 20 into 2
        /// and 18. QB.F[0] is then drawn with YD.H and YD.J.
        /// </summary>
        void PI.XD(UD dc, RD rcClip, YG state)
        {
            PC pi = profile.QB.E;
            if (pi.YI == BkgrdType.BorderFill)
            {
                rcClip.KB += pi.RF;
                rcClip.LB -= pi.RF;
                rcClip.MB -= pi.RF;
            }

            YD.H(dc, profile.QB.F[0], rcClip, (int)state);
            YD.J(dc, profile.QB.F[0], rcClip, (int)state);
        }

        /// <summary>
        /// Empty body, so this member draws nothing.
        /// </summary>
        void PI.EC(UD dc, RD rc)
        {
        }

        /// <summary>
        /// Returns HC.VD, the same value as TI.KE and YE.XC.
        /// </summary>
        int PI.JE
        {
            get
            {
                return profile.HC.VD;
            }
        }

        int PI.EE
        {
            get
            {
                if (profile.QB.E.YI == BkgrdType.BorderFill)
                    return profile.QB.E.RF + 1;

                if (profile.QB.E.YI == BkgrdType.Transparent)
                    return DefaultBorderWidth;

                return 1;
            }
        }

        OC PI.TC
        {
            get
            {
                return GetForeColor(profile.QB.E);
            }
        }

        OC PI.WB
        {
            get
            {
                return GetBackColor(profile.QB.E, false);
            }
        }

        OC PI.FE
        {
            get
            {
                return GetBackColor(profile.QB.E, true);
            }
        }

        WD PI.XB
        {
            get
            {
                return GetBackBrush(profile.QB.E, false);
            }
        }

        WD PI.YD
        {
            get
            {
                return GetBackBrush(profile.QB.E, true);
            }
        }

        #endregion

        #region SI methods

        /// <summary>
        /// SI reads profile.RB, the same part that WF reads.
        /// </summary>
        void SI.IC(UD dc, RD rcBg, HH state)
        {
            YD.H(dc, profile.RB.E, rcBg, (int)state);
        }

        OC SI.TC
        {
            get
            {
                return GetForeColor(profile.RB.E);
            }
        }

        OC SI.WB
        {
            get
            {
                return GetBackColor(profile.RB.E, false);
            }
        }

        OC SI.FE
        {
            get
            {
                return GetBackColor(profile.RB.E, true);
            }
        }

        int SI.EE
        {
            get
            {
                if (profile.RB.E.YI == BkgrdType.BorderFill)
                    return profile.RB.E.RF + 1;

                if (profile.RB.E.YI == BkgrdType.Transparent)
                    return DefaultBorderWidth;

                return 1;
            }
        }
#endregion

        #region RI methods

        void RI.IC(UD dc, RD rc, BorderStyle style, FN state)
        {
            if (style == BorderStyle.FixedSingle)
                dc.GB(rc, profile.HC.HF);
            else if (style == BorderStyle.Fixed3D)
                dc.IB(rc, global::A.XM.S, profile.HC.BD);
        }

        void RI.NC(UD dc, RD rcClip, RD rcClient)
        {
            dc.KB(rcClient, profile.HC.CD);
        }

        OC RI.WB
        {
            get
            {
                return profile.HC.QE;
            }
        }

        WD RI.XB
        {
            get
            {
                return profile.HC.CD;
            }
        }

        #endregion

        #region XC methods

        /// <summary>
        /// Rectangles with a zero TB or UB are skipped before any part lookup. For EG.C, UB.F[3] is
        /// also drawn centred over the part, but only when the size from YD.V is more than 4
        /// smaller in TB and more than 8 smaller in UB than rc. Example: rc 20 by 20 accepts a TB
        /// of 15 and a UB of 11, but not a UB of 12.
        /// </summary>
        void XC.GC(UD dc, RD rc, EG part, IH state)
        {
            if (rc.TB == 0 || rc.UB == 0)
                return;

            int stateIndex = (int)state;
            if (part == global::A.EG.B)
                stateIndex += StateGroupSize;

            PC pi = profile.UB.F[(int)part];
            YD.H(dc, pi, rc, stateIndex);
            YD.J(dc, pi, rc, stateIndex);

            if (part == global::A.EG.C)
            {
                pi = profile.UB.F[3];
                RD rcContent = YD.V(pi);
                if (rcContent.TB < rc.TB - 4 && rcContent.UB < rc.UB - 8)
                    YD.H(dc, pi, rc, 
                        ContentAlignment.MiddleCenter, stateIndex);
            }
        }

        /// <summary>
        /// Empty body, so this member draws nothing.
        /// </summary>
        void XC.EC(UD dc, RD rc)
        {
        }

        /// <summary>
        /// Returns HC.WD, the same value as YE.YC.
        /// </summary>
        int XC.HC
        {
            get
            {
                return profile.HC.WD;
            }
        }

        #endregion

        #region TI methods

        /// <summary>
        /// Works like XC.GC but on profile.TB, with offset 8 for EG.A and 12 for EG.B, and with the
        /// glyph margins swapped: TB must be more than 8 smaller and UB more than 4 smaller.
        /// Example: state 1 on EG.B reads index 13.
        /// </summary>
        void TI.GC(UD dc, RD rc, EG part, IH state)
        {
            if (rc.TB == 0 || rc.UB == 0)
                return;

            int stateIndex = (int)state;
            if (part == global::A.EG.A)
                stateIndex += DoubleStateGroupSize;
            else if (part == global::A.EG.B)
                stateIndex += 12;

            PC pi = profile.TB.F[(int)part];
            YD.H(dc, pi, rc, stateIndex);
            YD.J(dc, pi, rc, stateIndex);

            if (part == global::A.EG.C)
            {
                pi = profile.TB.F[3];
                RD rcContent = YD.V(pi);
                if (rcContent.TB < rc.TB - 8 && rcContent.UB < rc.UB - 4)
                    YD.H(dc, pi, rc,
                        ContentAlignment.MiddleCenter, stateIndex);
            }
        }

        void TI.EC(UD dc, RD rc)
        {
        }

        int TI.KE
        {
            get
            {
                return profile.HC.VD;
            }
        }

        #endregion

        #region CE methods

        /// <summary>
        /// Bottom-aligned tabs use the flipped parts and reverse the state index: 4 - state turns 0
        /// into 4 and 1 into 3, and leaves 2 at 2.
        /// </summary>
        void CE.LC(UD dc, RD rcBorder, MG part, TH state, TabAlignment a)
        {
            if (a == TabAlignment.Bottom)
            {
                part = GetFlippedPart(part);
                state = (TH)(4 - (int)state);
            }
            
            YD.H(dc, profile.DC.F[(int)part], rcBorder, (int)state);
        }

        /// <summary>
        /// Tab text always uses DC.F[4] with OC.N and HC.TE.
        /// </summary>
        void CE.DC(UD dc, string strText, RD rcDraw, AG af, uint nFormat)
        {
            if (useDefaultFont && af == null)
                af = global::A.AG.L;

            YD.L(dc, profile.DC.F[4],
                rcDraw, af, strText, nFormat, textEffects, OC.N, profile.HC.TE);
        }

        void CE.EC(UD dc, string strText, RD rcDraw, AG af, uint nFormat)
        {
            if (useDefaultFont && af == null)
                af = global::A.AG.L;

            if (drawFocus)
                YD.S(dc, profile.DC.F[4],
                    rcDraw, strText, af, nFormat);
        }

        /// <summary>
        /// Draws MG.I, or MG.N when the tabs sit at the bottom, using the VH state as the index.
        /// </summary>
        void CE.MC(UD dc, RD rcClip, VH state, TabAlignment a)
        {
            MG part = MG.I;

            if (a == TabAlignment.Bottom)
                part = GetFlippedPart(part);

            YD.H(dc, profile.DC.F[(int)part], rcClip, (int)state);
        }

        void CE.NC(UD dc, RD rcClip, RD rcClient)
        {
            dc.KB(rcClient, profile.HC.CD);
        }

        /// <summary>
        /// Always false, unlike the other YB members, which read a part's CF.
        /// </summary>
        bool CE.YB
        {
            get
            {
                return false;
            }
        }

        private MG GetFlippedPart(MG part)
        {
            if (!flippedTabsReady)
            {
                // One sample built from 8 << 2 = 32 is converted through RD.H for each of the five
                // BuildFlippedPart calls.
                RD t = new RD(FlipSampleSize << 2, FlipSampleSize << 2);
                BuildFlippedPart(MG.E, MG.K, RD.H(t));
                BuildFlippedPart(MG.F, MG.L, RD.H(t));
                BuildFlippedPart(MG.G, MG.M, RD.H(t));
                BuildFlippedPart(MG.I, MG.N, RD.H(t));
                BuildFlippedPart(MG.J, MG.O, RD.H(t));

                flippedTabsReady = true;
            }
            
            switch (part)
            {
                case MG.E:
                    part = MG.K;
                    break;
                case MG.F:
                    part = MG.L;
                    break;
                case MG.G:
                    part = MG.M;
                    break;
                case MG.I:
                    part = MG.N;
                    break;
                case MG.J:
                    part = MG.O;
                    break;
            }

            return part;
        }

        /// <summary>
        /// Copies a source tab part into its flipped slot. The image that YD.U returns for the
        /// bounds is cloned and then flipped with RotateFlipType.Rotate180FlipX, which mirrors it
        /// top to bottom. When YD.U returns null, the flipped slot keeps whatever it already held.
        /// </summary>
        private void BuildFlippedPart(MG sourcePart, MG flippedPart, Rectangle bounds)
        {
            PC t = profile.DC.F[(int)sourcePart];
            EF s = YD.U(t, RD.H(bounds));

            if (s != null)
            {
                PC i = profile.DC.F[(int)flippedPart];

                // The flip is applied to the value that Clone returns, not to s.
                i.SG = (EF)s.Clone();
                i.SG.O(RotateFlipType.Rotate180FlipX);

                i.RG = t.RG;
                i.YH = t.YH;
                i.XH = t.XH;
                i.YI = t.YI;
                i.PF = t.PF;
                i.IJ = t.IJ;
                // TH is rebuilt from the source's K, N, M and L values in that order. Every other
                // field here is copied directly.
                i.TH = new OJ(t.TH.K, t.TH.N, 
                    t.TH.M, t.TH.L);
                i.BJ = t.BJ;
                i.UH = t.UH;
                i.CF = t.CF;
                i.JI = t.JI;
            }
        }

        #endregion

        #region UI methods

        void UI.IC(UD dc, RD rc, BorderStyle style)
        {
            if (style == BorderStyle.FixedSingle)
            {
                dc.GB(rc, profile.HC.HE);
            }
            else if (style == BorderStyle.Fixed3D)
            {
                dc.IB(rc, global::A.XM.S, profile.HC.BD);
            }
        }

        /// <summary>
        /// Draws MG.J, or MG.O for bottom tabs, with state index 0; rcClient and state are not
        /// read.
        /// </summary>
        void UI.LE(UD dc, RD rcClip, RD rcClient, UH state, TabAlignment a)
        {
            MG part = MG.J;
            if (a == TabAlignment.Bottom)
                part = GetFlippedPart(part);

            YD.H(dc, profile.DC.F[(int)part], rcClip, 0);
        }

        OC UI.WB
        {
            get
            {
                return profile.HC.QE;
            }
        }

        WD UI.XB
        {
            get
            {
                return profile.HC.CD;
            }
        }
        #endregion

        #region WI methods

        /// <summary>
        /// Draws profile.RB.E, not a VB part, with state index 0 whatever the state is.
        /// </summary>
        void WI.IC(UD dc, RD rc, YH state)
        {
            YD.H(dc, profile.RB.E, rc, 0);
        }

        /// <summary>
        /// OG indexes VB.F, and YD.J runs after YD.H. FJ.XE maps part ids 1 to 4 onto OG.A through
        /// OG.D.
        /// </summary>
        void WI.CC(UD dc, RD rc, OG part, ZH state)
        {
            PC pi = profile.VB.F[(int)part];
            YD.H(dc, pi, rc, (int)state);
            YD.J(dc, pi, rc, (int)state);
        }

        OC WI.TC
        {
            get
            {
                return GetForeColor(profile.VB.E);
            }
        }

        OC WI.WB
        {
            get
            {
                return GetBackColor(profile.VB.E, false);
            }
        }

        OC WI.FE
        {
            get
            {
                return GetBackColor(profile.VB.E, true);
            }
        }

        WD WI.XB
        {
            get
            {
                return GetBackBrush(profile.VB.E, false);
            }
        }

        WD WI.YD
        {
            get
            {
                return GetBackBrush(profile.VB.E, true);
            }
        }

        /// <summary>
        /// Unlike the other EE members, this returns VB.E.RF directly, without the BorderFill or
        /// Transparent checks.
        /// </summary>
        int WI.EE
        {
            get
            {
                return profile.VB.E.RF;
            }
        }
#endregion

        #region VI methods

        /// <summary>
        /// DG indexes BC.F directly.
        /// </summary>
        void VI.ME(UD dc, RD rc, DG part, KH state)
        {
            YD.H(dc, profile.BC.F[(int)part], rc, (int)state);
        }

        /// <summary>
        /// With an AG of 0 in BC.E, the part fills rc once. Otherwise it is drawn n times, each
        /// step advancing by the piece size plus AG. n adds one to the integer quotient, so a
        /// partial last piece is still drawn. Example: rc.TB 50, ZF 6 and AG 4 give n = 50 / 10 + 1
        /// = 6.
        /// </summary>
        void VI.NE(UD dc, RD rc, DG part, KH state)
        {
            PC pi = profile.BC.F[(int)part];
            PC t = profile.BC.E;
            if (t.AG == 0)
            {
                YD.H(dc, pi, rc, (int)state);
                return;
            }

            int n;
            RD rcFill;
            int i;
            // DG.C steps along HB and sizes n from rc.TB. Every other part steps along JB and
            // sizes n from rc.UB.
            if (part == global::A.DG.C)
            {
                n = rc.TB / (t.ZF + t.AG) + 1;
                rcFill = new RD(rc.OB, t.ZF, rc.UB);
                for (i = 0; i < n; ++i)
                {
                    YD.H(dc, pi, rcFill, (int)state);
                    rcFill.HB += rcFill.TB + t.AG;
                }
            }
            else
            {
                n = rc.UB / (t.ZF + t.AG) + 1;
                rcFill = new RD(rc.OB, rc.TB, t.ZF);
                for (i = 0; i < n; ++i)
                {
                    YD.H(dc, pi, rcFill, (int)state);
                    rcFill.JB += rcFill.UB + t.AG;
                }
            }
        }

        /// <summary>
        /// Example: ZF 3 and AG 2 give max(6, 3) + 2 = 8.
        /// </summary>
        int VI.OE
        {
            get
            {
                return Math.Max(MinimumSplitterSize, profile.BC.E.ZF) + profile.BC.E.AG;
            }
        }

        /// <summary>
        /// Reads BC.F[0] rather than BC.E, and for BorderFill returns RF without the extra 1 that
        /// the other EE members add.
        /// </summary>
        int VI.EE
        {
            get
            {
                PC pi = profile.BC.F[0];
                if (pi.YI == BkgrdType.BorderFill)
                    return pi.RF;

                if (pi.YI == BkgrdType.Transparent)
                    return DefaultBorderWidth;

                return 1;
            }
        }

        #endregion

        #region XI methods

        /// <summary>
        /// XI.AC draws the whole XB.E part; PE indexes XB.F by the FG value.
        /// </summary>
        void XI.AC(UD dc, RD rcBar, MH state)
        {
            YD.H(dc, profile.XB.E, rcBar, (int)state);
        }

        void XI.PE(UD dc, RD rc, FG part, MH state)
        {
            YD.H(dc, profile.XB.F[(int)part], rc, (int)state);
        }

        /// <summary>
        /// A state value of 0 anchors the part BottomRight; any other state anchors it BottomLeft.
        /// </summary>
        void XI.QE(UD dc, RD rcBar, GG state)
        {
            if ((int)state == 0)
                YD.H(dc, profile.XB.F[ThumbPartIndex], rcBar, ContentAlignment.BottomRight, (int)state);
            else 
                YD.H(dc, profile.XB.F[ThumbPartIndex], rcBar, ContentAlignment.BottomLeft, (int)state);
        }

        /// <summary>
        /// Text uses XB.E with OC.N and HC.TE; the part's font is not read.
        /// </summary>
        void XI.DC(UD dc, string strText, RD rc, AG af, uint nFormat)
        {
            if (useDefaultFont && af == null)
                af = global::A.AG.L;

            YD.L(dc, profile.XB.E, rc, af, strText, nFormat, textEffects, OC.N, profile.HC.TE);
        }

        /// <summary>
        /// Measures with the font that YD.N returns for XB.E and returns the rectangle produced by
        /// dc.QB.
        /// </summary>
        RD XI.RE(UD dc, string strText, RD rc, AG af, uint nFormat)
        {
            if (useDefaultFont && af == null)
                af = global::A.AG.L;
            
            af = YD.N(profile.XB.E);
            return dc.QB(strText, rc, af, nFormat);
        }

        #endregion

        #region YI methods

        /// <summary>
        /// edge is mapped through XM.P before dc.IB draws it with HC.BD; YE.IC and ZE.BD do the
        /// same.
        /// </summary>
        void YI.IC(UD dc, RD rcBg, VM edge)
        {
            dc.IB(rcBg, global::A.XM.P(edge), profile.HC.BD);
        }

        void YI.AC(UD dc, RD rc, RH state)
        {
            YD.H(dc, profile.WB.E, rc, (int)state);
        }

        void YI.SE(UD dc, RD rc, HG part, RH state)
        {
            YD.H(dc, profile.WB.F[(int)part], rc, (int)state);
        }

        /// <summary>
        /// HG.D also gets YD.J over WB.F[3] after its own part is drawn.
        /// </summary>
        void YI.CC(UD dc, RD rc, HG part, SH state)
        {
            YD.H(dc, profile.WB.F[(int)part], rc, (int)state);
            if (part == global::A.HG.D)
                YD.J(dc, profile.WB.F[3], rc, (int)state);
        }

        void YI.DC(UD dc, string strText, RD rc, HG part, AG af, uint nFormat, SH state)
        {
            if (useDefaultFont && af == null)
                af = global::A.AG.L;

            YD.L(dc, profile.WB.F[(int)part],
                rc, af, strText, nFormat, textEffects, OC.N, profile.HC.TE);
        }

        /// <summary>
        /// Returns the UH value of the WB part indexed by HG.
        /// </summary>
        OJ YI.TE(HG part)
        {
            return profile.WB.F[(int)part].UH;
        }

        OC YI.WB
        {
            get
            {
                return profile.HC.QE;
            }
        }

        WD YI.XB
        {
            get
            {
                return profile.HC.CD;
            }
        }

        /// <summary>
        /// Uses the CL.EB brush, the same one ZC.XB and DE.OC use.
        /// </summary>
        WD YI.UE
        {
            get
            {
                return profile.HC.XC(global::A.CL.EB);
            }
        }

        bool YI.YB(HG part)
        {
            return profile.WB.F[(int)part].CF;
        }

        #endregion

        #region ZC methods

        /// <summary>
        /// Uses HC.FF with the CL.EB brush.
        /// </summary>
        OC ZC.WB
        {
            get
            {
                return profile.HC.FF;
            }
        }

        WD ZC.XB
        {
            get
            {
                return profile.HC.XC(global::A.CL.EB);
            }
        }

        #endregion

        #region HC methods

        void HC.UB(UD dc, RD rcBg, NG part, WH state)
        {
            YD.H(dc, profile.CC.F[(int)part], rcBg, (int)state);
        }

        void HC.VB(UD dc, RD rc, NG part, XH state)
        {
            YD.H(dc, profile.CC.F[(int)part], rc, (int)state);
        }

        /// <summary>
        /// Returns CC.E's BI color unless its X flag is set, in which case it returns HC.QE. XB
        /// applies the same test to choose CC.E's XE brush or HC.CD.
        /// </summary>
        OC HC.WB
        {
            get
            {
                if (!profile.CC.E.BI.X)
                    return profile.CC.E.BI;
                else
                    return profile.HC.QE;
            }
        }

        WD HC.XB
        {
            get
            {
                if (!profile.CC.E.BI.X)
                    return profile.CC.E.XE();
                else
                    return profile.HC.CD;
            }
        }

        /// <summary>
        /// Reports CF of the CC part indexed by NG.
        /// </summary>
        bool HC.YB(NG part)
        {
            return profile.CC.F[(int)part].CF;
        }

        #endregion

        #region AD methods

        /// <summary>
        /// Uses TB.F[1] with offset 12, the same offset TI.GC applies for EG.B.
        /// </summary>
        void AD.JC(UD dc, RD rc, ZH state)
        {
            int stateIndex = (int)state;

            stateIndex += 12;
            PC pi = profile.TB.F[1];
            YD.H(dc, pi, rc, stateIndex);
            YD.J(dc, pi, rc, stateIndex);
        }

        /// <summary>
        /// Uses TB.F[0] with offset 8, the same offset TI.GC applies for EG.A.
        /// </summary>
        void AD.KC(UD dc, RD rc, ZH state)
        {
            int stateIndex = (int)state;

            stateIndex += DoubleStateGroupSize;
            PC pi = profile.TB.F[0];
            YD.H(dc, pi, rc, stateIndex);
            YD.J(dc, pi, rc, stateIndex);
        }

        WD AD.XB
        {
            get
            {
                return profile.HC.XC(global::A.CL.C);
            }
        }

        #endregion

        #region YE methods

        void YE.IC(UD dc, RD rcBg, VM edge)
        {
            dc.IB(rcBg, global::A.XM.P(edge), profile.HC.BD);
        }

        /// <summary>
        /// Repeats XC.GC on profile.UB. EJ.BG and FJ.XE reach the caption button parts through this
        /// member and VC.
        /// </summary>
        void YE.UC(UD dc, RD rc, EG part, IH state)
        {
            if (rc.TB == 0 || rc.UB == 0)
                return;

            int stateIndex = (int)state;
            if (part == global::A.EG.B)
                stateIndex += StateGroupSize;

            PC pi = profile.UB.F[(int)part];
            YD.H(dc, pi, rc, stateIndex);
            YD.J(dc, pi, rc, stateIndex);

            if (part == global::A.EG.C)
            {
                pi = profile.UB.F[3];
                RD rcContent = YD.V(pi);
                if (rcContent.TB < rc.TB - 4 && rcContent.UB < rc.UB - 8)
                    YD.H(dc, pi, rc,
                        ContentAlignment.MiddleCenter, stateIndex);
            }
	    }

		/// <summary>
		/// Repeats TI.GC on profile.TB, with the same offsets and glyph margins.
		/// </summary>
		void YE.VC(UD dc, RD rc, EG part, IH state)
		{
            if (rc.TB == 0 || rc.UB == 0)
                return;

            int stateIndex = (int)state;
            if (part == global::A.EG.A)
                stateIndex += DoubleStateGroupSize;
            else if (part == global::A.EG.B)
                stateIndex += 12;

            PC pi = profile.TB.F[(int)part];
            YD.H(dc, pi, rc, stateIndex);
            YD.J(dc, pi, rc, stateIndex);

            if (part == global::A.EG.C)
            {
                pi = profile.TB.F[3];
                RD rcContent = YD.V(pi);
                if (rcContent.TB < rc.TB - 8 && rcContent.UB < rc.UB - 4)
                    YD.H(dc, pi, rc,
                        ContentAlignment.MiddleCenter, stateIndex);
            }
	    }

		/// <summary>
		/// Fills rc with HC.CD first and then draws FC.F[25] over it; the overload without a state
		/// only fills.
		/// </summary>
		void YE.WC(UD dc, RD rc, LG state)
		{
            dc.KB(rc, profile.HC.CD);
            YD.H(dc, profile.FC.F[25], rc, (int)state);
		}

		void YE.WC(UD dc, RD rc)
		{
	        dc.KB(rc, profile.HC.CD);
		}

        int YE.XC
        {
            get
            {
                return profile.HC.VD;
            }
        }

        int YE.YC
        {
            get
            {
                return profile.HC.WD;
            }
        }

        #endregion

        #region AJ methods
		void AJ.NC(UD dc, RD rcClip, RD rcClient)
        {
            dc.KB(rcClient, profile.HC.CD);
        }
        
        OC AJ.WB
        {
            get
            {
                return profile.HC.QE;
            }
        }
        
        WD AJ.XB
        {
            get
            {
                return profile.HC.CD;
            }
        }
        #endregion

        #region DE methods

        /// <summary>
        /// state is not read; the whole rectangle gets the CL.EB brush.
        /// </summary>
        void DE.OC(UD dc, RD rc, AI state)
        {
            dc.KB(rc, profile.HC.XC(global::A.CL.EB));
        }

        /// <summary>
        /// BI.B gets the CL.N brush, every other part the CL.EB brush.
        /// </summary>
        void DE.PC(UD dc, RG item, RD rc, BI part)
        {
            WD wd;
            if(part != global::A.BI.B)
                wd = profile.HC.XC(global::A.CL.EB);
            else
                wd = profile.HC.XC(global::A.CL.N);

            dc.KB(rc, wd);
        }

        /// <summary>
        /// Text always uses AG.J: BI.A takes HC.IE, BI.B takes HC.PE, and any other part HC.SE.
        /// </summary>
        void DE.QC(UD dc, RG item, RD rc, string text, uint nFormat, BI part)
        {
            OC oc;
            if(part == global::A.BI.A)
                oc = profile.HC.IE;
            else if (part == global::A.BI.B)
                oc = profile.HC.PE;
            else
                oc = profile.HC.SE;
            dc.PB(text, rc, global::A.AG.J, oc, nFormat);
        }

        /// <summary>
        /// Always AG.J, the same font QC draws with.
        /// </summary>
        AG DE.RC
        {
            get
            {
                return global::A.AG.J;
            }
        }

        /// <summary>
        /// Reports HC.KD.
        /// </summary>
        bool DE.SC
        {
            get
            {
                return profile.HC.KD;
            }
        }
        #endregion

        #region AF methods

        void AF.IC(UD dc, RD rc, ZG state)
        {
            YD.H(dc, profile.EC.E, rc, (int)state);
        }

        /// <summary>
        /// Applies the same border shrink as PI.XD, but to EC.E, and only when FK.S is also true.
        /// </summary>
        void AF.XD(UD dc, RD rc, AH state)
        {
            PC pi = profile.EC.E;
            if (pi.YI == BkgrdType.BorderFill && global::A.FK.S)
            {
                rc.KB += pi.RF;
                rc.LB -= pi.RF;
                rc.MB -= pi.RF;
            }

            YD.H(dc, profile.EC.F[0], rc, (int)state);
            YD.J(dc, profile.EC.F[0], rc, (int)state);
        }

        /// <summary>
        /// Draws with profile.QB.E, the part PI.DC also uses, rather than an EC part. ZG.B gets
        /// HC.SE and other parts HC.JE, and af is used exactly as given.
        /// </summary>
        void AF.DC(UD dc, string strText, RD rcDraw, AG af, uint uFormat, ZG part)
        {
            OC oc;
            if (part == global::A.ZG.B)
                oc = profile.HC.SE;
            else
                oc = profile.HC.JE;

            YD.L(dc, profile.QB.E,
                rcDraw, af, strText, uFormat, textEffects, oc, profile.HC.TE);
        }

        WD AF.YD
        {
            get
            {
                return profile.HC.CD;
            }
        }

        OC AF.ZD
        {
            get
            {
                return profile.HC.TE;
            }
        }

        OC AF.AE
        {
            get
            {
                return profile.HC.GE;
            }
        }

        OC AF.BE
        {
            get
            {
                return profile.HC.DE;
            }
        }

        OC AF.CE
        {
            get
            {
                return profile.HC.KE;
            }
        }

        OC AF.DE
        {
            get
            {
                return profile.HC.SE;
            }
        }

        /// <summary>
        /// Reads profile.SB.E, the same part NI.EE reads, not EC.E.
        /// </summary>
        int AF.EE
        {
            get
            {
                if (profile.SB.E.YI == BkgrdType.BorderFill)
                    return profile.SB.E.RF + 1;

                if (profile.SB.E.YI == BkgrdType.Transparent)
                    return DefaultBorderWidth;

                return 1;
            }
        }

        #endregion
        
        #region BJ methods

        /// <summary>
        /// Part and state ids arrive one-based and are lowered by one, so partId 1 gives i 0. The
        /// handle is compared with SL.I.F, SL.X.F and SL.U.F, and an unmatched handle draws
        /// nothing. Each branch binds the shared deviceContext with V(hdc) and calls W(hdc) before
        /// returning.
        /// </summary>
        void BJ.XE(IntPtr hTheme, nint hdc, int partId, int stateId, RD rcClip)
        {
            int i = partId - 1;
            int n = stateId - 1;

            if (hTheme == global::A.SL.I.F)
            {
                UD dc = IB();
                dc.V(hdc);

                // i 0, 1 and 2 go to JI.CC, KI.GE and LC.BC. The state id minus one is cast
                // straight into each enum; FJ.XE clamps the same values.
                if (i == 0)
                    ((JI)this).CC(dc, rcClip, (TG)n);
                else if (i == 2)
                    ((LC)this).BC(dc, rcClip, ContentAlignment.MiddleCenter, (UG)n);
                else if (i == 1)
                    ((KI)this).GE(dc, rcClip, ContentAlignment.MiddleCenter, (LH)n);

                dc.W(hdc);
                return;
            }

            if (hTheme == global::A.SL.X.F)
            {
                UD dc = IB();
                dc.V(hdc);

                // partId 0 (i -1) draws the YI background with RH.A. HG.E and HG.F go through SE
                // with RH.A; other parts go through CC with the passed state.
                if (i == -1)
                    ((YI)this).AC(dc, rcClip, RH.A);
                else
                {
                    HG g = (HG)i;
                    if (g == HG.E || g == HG.F)
                        ((YI)this).SE(dc, rcClip, g, RH.A);
                    else
                        ((YI)this).CC(dc, rcClip, g, (SH)n); 
                }

                dc.W(hdc);
                return;
            }

            if (hTheme == global::A.SL.U.F)
            {
                UD dc = IB();
                dc.V(hdc);

                // Only i -1 draws; other ids still bind and release the context but paint nothing.
                if (i == -1)
                    ((XI)this).AC(dc, rcClip, MH.A);

                dc.W(hdc);
                return;
            }
        }

        /// <summary>
        /// Reports the flag set through the public SC setter.
        /// </summary>
        bool BJ.SC
        {
            get
            {
                return skinToolStrips;
            }
        }

        OC BJ.YE
        {
            get
            {
                return profile.HC.FE;
            }
        }

        OC BJ.ZE
        {
            get
            {
                return profile.HC.GF;
            }
        }

        /// <summary>
        /// Returns the same field as the public AF property.
        /// </summary>
        ToolStripRenderer BJ.AF
        {
            get
            {
                return toolStripRenderer;
            }
        }

        #endregion

        #region CJ methods

        void CJ.IC(UD dc, RD rcBkgnd, BorderStyle style)
        {
            if (style == BorderStyle.FixedSingle)
                dc.GB(rcBkgnd, profile.HC.HF);
            else if (style == BorderStyle.Fixed3D)
                dc.IB(rcBkgnd, global::A.XM.S, profile.HC.BD);
        }
        
        /// <summary>
        /// BF uses AC.F[0] and CF uses AC.F[1].
        /// </summary>
        void CJ.BF(UD dc, RD rcArrow, PH state)
        {
            YD.H(dc, profile.AC.F[0], rcArrow, (int)state);
        }

        void CJ.CF(UD dc, RD rcArrow, PH state)
        {
            YD.H(dc, profile.AC.F[1], rcArrow, (int)state);
        }

        /// <summary>
        /// Every CJ color is read directly from profile.HC, and several getters share a value: DF
        /// and WB both return HC.GE.
        /// </summary>
        OC CJ.DF
        {
            get
            {
                return profile.HC.GE;
            }
        }

        OC CJ.WB
        {
            get
            {
                return profile.HC.GE;
            }
        }

        OC CJ.EF
        {
            get
            {
                return profile.HC.NE;
            }
        }

        OC CJ.FF
        {
            get
            {
                return profile.HC.DE;
            }
        }

        OC CJ.GF
        {
            get
            {
                return profile.HC.KE;
            }
        }

        OC CJ.HF
        {
            get
            {
                return profile.HC.JE;
            }
        }

        OC CJ.IF
        {
            get
            {
                return profile.HC.QE;
            }
        }

        OC CJ.JF
        {
            get
            {
                return profile.HC.QE;
            }
        }

        OC CJ.KF
        {
            get
            {
                return profile.HC.TE;
            }
        }

        OC CJ.LF
        {
            get
            {
                return profile.HC.BF;
            }
        }

        OC CJ.MF
        {
            get
            {
                return profile.HC.QE;
            }
        }

        OC CJ.NF
        {
            get
            {
                return profile.HC.JE;
            }
        }

        OC CJ.OF
        {
            get
            {
                return profile.HC.DE;
            }
        }

        OC CJ.PF
        {
            get
            {
                return profile.HC.KE;
            }
        }

        OC CJ.QF
        {
            get
            {
                return profile.HC.OE;
            }
        }

        OC CJ.RF
        {
            get
            {
                return profile.HC.PE;
            }
        }

        WD CJ.XB
        {
            get
            {
                return profile.HC.CD;
            }
        }
        #endregion

        #region DJ methods

        /// <summary>
        /// The DJ getters alternate between HC.QE and HC.TE, then end with HC.GE and HC.JE.
        /// </summary>
        OC DJ.WB
        {
            get
            {
                return profile.HC.QE;
            }
        }

        OC DJ.SF
        {
            get
            {
                return profile.HC.TE;
            }
        }

        OC DJ.TF
        {
            get
            {
                return profile.HC.QE;
            }
        }

        OC DJ.UF
        {
            get
            {
                return profile.HC.TE;
            }
        }

        OC DJ.VF
        {
            get
            {
                return profile.HC.QE;
            }
        }

        OC DJ.WF
        {
            get
            {
                return profile.HC.TE;
            }
        }

        OC DJ.XF
        {
            get
            {
                return profile.HC.QE;
            }
        }

        OC DJ.YF
        {
            get
            {
                return profile.HC.GE;
            }
        }

        OC DJ.ZF
        {
            get
            {
                return profile.HC.JE;
            }
        }
        #endregion

        #region ZE methods

        /// <summary>
        /// KG.P, V, T and X also get YD.J after YD.H.
        /// </summary>
        void ZE.ZC(UD dc, RD rc, KG part, BH state)
        {
            PC pi = profile.FC.F[(int)part];
            YD.H(dc, pi, rc, (int)state);

            if (part == global::A.KG.P || part == global::A.KG.V ||
                part == global::A.KG.T || part == global::A.KG.X)
                YD.J(dc, pi, rc, (int)state);
        }

        /// <summary>
        /// Draws through YD.K instead of YD.H.
        /// </summary>
        void ZE.AD(UD dc, RD rc, KG part, BH state)
        {
            PC pi = profile.FC.F[(int)part];
            YD.K(dc, pi, rc, (int)state);
        }

        /// <summary>
        /// Draws both YD.H and YD.J with the EH state.
        /// </summary>
        void ZE.ED(UD dc, RD rc, KG part, EH state)
        {
            PC pi = profile.FC.F[(int)part];
            YD.H(dc, pi, rc, (int)state);
            YD.J(dc, pi, rc, (int)state);
        }

        void ZE.NC(UD dc, RD rcClip, RD rcClient)
        {
            dc.KB(rcClient, profile.HC.CD);
        }

        void ZE.BD(UD dc, RD rc, VM edge)
        {
            dc.IB(rc, global::A.XM.P(edge), profile.HC.BD);
        }

        /// <summary>
        /// Draws nothing for a null icon. Otherwise icon.B goes to MB.B at (rc.HB, rc.JB + 2) with
        /// 16 by 16 and flags 3u.
        /// </summary>
        void ZE.CD(UD dc, RD rc, SK icon, BH state)
        {
            if (icon != null)
                MB.B(dc.GC, rc.HB, rc.JB + 2, icon.B, 16, 16, 0, IntPtr.Zero, 3u);
        }

        /// <summary>
        /// KG.A uses font HC.ED and other parts HC.FD. In BH.A the color falls back from the part's
        /// ZH to its ZE.ZH and then to HC.KE; other states use HC.UE and skip text effects.
        /// </summary>
        void ZE.DD(UD dc, RD rcClip, RD rcText, KG part, string text, BH state)
        {
            PC pi = profile.FC.F[(int)part];
            AG af = part == global::A.KG.A ? profile.HC.ED : profile.HC.FD;

            OC oc;
            if (state == global::A.BH.A)
            {
                oc = pi.ZH;
                if (oc.X)
                {
                    oc = pi.ZE.ZH;
                    if (oc.X)
                        oc = profile.HC.KE;
                }
            }
            else
            {
                oc = profile.HC.UE;
            }

            // The base format stays as given. Bit 1 is added for ContentAlign.Center, and bit 2
            // for any alignment other than Left or Undefined, so Left and Undefined add nothing.
            uint nFormat = 35108u;
            if (pi.DJ == ContentAlign.Center)
                nFormat |= 1u;
            else if (pi.DJ != ContentAlign.Left && pi.DJ != ContentAlign.Undefined)
                nFormat |= 2u;

            // The assignment stays in the shared profile part, so later reads of that part's UH
            // return OJ.R; ZE.UD reads it for part 0.
            pi.UH = global::A.OJ.R;
            bool effects = state == global::A.BH.A ? textEffects : false;
            YD.L(dc, pi, rcText, af, text, nFormat, effects, oc);
        }

        /// <summary>
        /// Delegates to YD.W with the caller's part.
        /// </summary>
        RD ZE.FD(KG part, RD rc)
        {
            PC pi = profile.FC.F[(int)part];
            return YD.W(pi, rc);
        }

        bool ZE.VD
        {
            get
            {
                return showCaptionText;
            }
        }

        bool ZE.WD
        {
            get
            {
                return showFrameBorder;
            }
        }

        bool ZE.HD
        {
            get
            {
                return showCaptionButtons;
            }
        }

        bool ZE.ID
        {
            get
            {
                return showCaptionIcon;
            }
        }

        /// <summary>
        /// TD and UD read VH and UH of FC.F[0].
        /// </summary>
        OJ ZE.TD
        {
            get
            {
                return profile.FC.F[0].VH;
            }
        }

        OJ ZE.UD
        {
            get
            {
                return profile.FC.F[0].UH;
            }
        }

        /// <summary>
        /// The caption metrics map straight to HC fields: JD to MD, KD to ND, ND to PD, OD to OD,
        /// PD to SD and QD to QD. MD and SD also feed the LD and RD fallback sizes.
        /// </summary>
        int ZE.JD
        {
            get
            {
                return profile.HC.MD;
            }
        }

        int ZE.KD
        {
            get
            {
                return profile.HC.ND;
            }
        }

        /// <summary>
        /// The size comes from FC.F[17]'s image split into PF frames: an IJ of 0 divides DB by PF,
        /// and any other IJ divides CB. Example: CB 20, DB 80, PF 4 and IJ 0 give 20 by 20. Without
        /// an image the size is HC.MD - 4 on both sides, and PF must be nonzero whenever SG is set.
        /// </summary>
        Size ZE.LD
        {
            get
            {
                PC pi = profile.FC.F[17];
                if (pi.SG != null)
                {
                    if (pi.IJ == 0)
                        return new Size(pi.SG.CB, pi.SG.DB / pi.PF);

                    return new Size(pi.SG.CB / pi.PF, pi.SG.DB);
                }

                return new Size(profile.HC.MD - 4, profile.HC.MD - 4);
            }
        }

        /// <summary>
        /// Read from the profile itself, not from HC.
        /// </summary>
        bool ZE.MD
        {
            get
            {
                return profile.KB;
            }
        }

        int ZE.ND
        {
            get
            {
                return profile.HC.PD;
            }
        }

        int ZE.OD
        {
            get
            {
                return profile.HC.OD;
            }
        }

        int ZE.PD
        {
            get
            {
                return profile.HC.SD;
            }
        }

        int ZE.QD
        {
            get
            {
                return profile.HC.QD;
            }
        }

        /// <summary>
        /// Same rule as LD, applied to FC.F[18], with HC.SD - 4 as the fallback.
        /// </summary>
        Size ZE.RD
        {
            get
            {
                PC pi = profile.FC.F[18];
                if (pi.SG != null)
                {
                    if (pi.IJ != 0)
                        return new Size(pi.SG.CB / pi.PF, pi.SG.DB);

                    return new Size(pi.SG.CB, pi.SG.DB / pi.PF);
                }

                return new Size(profile.HC.SD - 4, profile.HC.SD - 4);
            }
        }

        /// <summary>
        /// Comes from SystemInformation.MenuHeight, not from the profile.
        /// </summary>
        int ZE.SD
        {
            get
            {
                return SystemInformation.MenuHeight;
            }
        }

        /// <summary>
        /// The JI color of FC.F[0].
        /// </summary>
        OC ZE.GD
        {
            get
            {
                return profile.FC.F[0].JI;
            }
        }

        /// <summary>
        /// Uses FC.E's BI color and XE brush unless BI's X flag is set, in which case it uses HC.QE
        /// and HC.CD.
        /// </summary>
        OC ZE.WB
        {
            get
            {
                if (!profile.FC.E.BI.X)
                    return profile.FC.E.BI;
                else
                    return profile.HC.QE;
            }
        }

        WD ZE.XB
        {
            get
            {
                if (!profile.FC.E.BI.X)
                    return profile.FC.E.XE();
                else
                    return profile.HC.CD;
            }
        }

        /// <summary>
        /// Reports CF of the FC part indexed by KG.
        /// </summary>
        bool ZE.YB(KG part)
        {
            return profile.FC.F[(int)part].CF;
        }

        #endregion

        #region ZF methods

        /// <summary>
        /// Uses HC.IF and the CL.M brush.
        /// </summary>
        OC ZF.WB
        {
            get
            {
                return profile.HC.IF;
            }
        }

        WD ZF.XB
        {
            get
            {
                return profile.HC.XC(global::A.CL.M);
            }
        }

        #endregion

        #region YC methods

        void YC.IC(UD dc, RD rc, BorderStyle style)
        {
            if (style == BorderStyle.FixedSingle)
                dc.GB(rc, profile.HC.HF);
            else if (style == BorderStyle.Fixed3D)
                dc.IB(rc, global::A.XM.S, profile.HC.BD);
        }

        #endregion
        
        #region EJ methods
        /// <summary>
        /// Copies the four rc fields into an RD and passes it by ref to II.H with HC.CD and HC.AD.
        /// The result is copied back into rc only when stateId has bit 8192 set; otherwise the
        /// caller's rectangle stays as passed. Always returns true.
        /// </summary>
        bool EJ.AG(nint hDC, ref MB.g rc, int partId, int stateId)
        {
            RD rcClient = new RD(rc.dj, rc.dk, rc.dl, rc.dm);
            
            global::A.II.H(hDC, profile.HC.CD, profile.HC.AD, ref rcClient,
                partId, stateId);

            if ((stateId & 8192) != 0)
            {
                rc.dj = rcClient.IB;
                rc.dk = rcClient.KB;
                rc.dl = rcClient.LB;
                rc.dm = rcClient.MB;
            }
            
            return true;
        }
        
        /// <summary>
        /// The low byte of stateId is the kind, and higher bits choose the state. The context is
        /// bound with V at the start and released with W on every path, so a return added between
        /// them would skip W. Returns false for part ids other than 3 and 4, and for unmatched
        /// kinds under part 4.
        /// </summary>
        bool EJ.BG(nint hDC, ref MB.g rc, int partId, int stateId)
        {
            RD rcClient = new RD(rc.dj, rc.dk, rc.dl, rc.dm);

            UD dc = IB();
            dc.V(hDC);

            bool handled = true;
            int kind = stateId & 0xff;

            if (partId == 4)
            {
                // Bit 2048 skips the HC.CD background fill.
                if ((stateId & 2048) == 0)
                    dc.KB(rcClient, profile.HC.CD);
                
                if (kind == 0)
                {
                    // Bit 4096 takes priority over 512, which takes priority over 256. Bit 1024
                    // then moves the chosen state four values on, so UG.B becomes the UG value
                    // numbered (int)UG.B + 4.
                    global::A.UG im = global::A.UG.A;
                    if ((stateId & 4096) != 0)
                        im = global::A.UG.B;
                    else if ((stateId & 512) != 0)
                        im = global::A.UG.C;
                    else if ((stateId & 256) != 0)
                        im = global::A.UG.D;

                    if ((stateId & 1024) != 0)
                        im = (global::A.UG)((int)im + 4);

                    ((LC)this).BC(dc, rcClient, ContentAlignment.MiddleCenter, im);
                }
                else if ((kind & 16) != 0)
                {
                    // The priority differs here: bit 512 is tested before 4096, so a state with
                    // both bits set gets TG.C, not TG.B.
                    global::A.TG pn = global::A.TG.A;
                    if ((stateId & 512) != 0)
                        pn = global::A.TG.C;
                    else if ((stateId & 4096) != 0)
                        pn = global::A.TG.B;
                    else if ((stateId & 256) != 0)
                        pn = global::A.TG.D;

                    ((JI)this).CC(dc, rcClient, pn);
                }
                else if ((kind & 4) != 0)
                {
                    // Uses the same bit order and the same +4 step as the kind 0 branch, mapped
                    // onto LH.
                    global::A.LH im = global::A.LH.A;
                    if ((stateId & 4096) != 0)
                        im = global::A.LH.B;
                    else if ((stateId & 512) != 0)
                        im = global::A.LH.C;
                    else if ((stateId & 256) != 0)
                        im = global::A.LH.D;

                    if ((stateId & 1024) != 0)
                        im = (global::A.LH)((int)im + 4);

                    ((KI)this).GE(dc, rcClient, ContentAlignment.MiddleCenter, im);
                }
                else
                {
                    handled = false;
                }
            }
            else if (partId == 3)
            {
                // The state bits give IH.B, C or D in the order 4096, 512, 256, defaulting to
                // IH.A. For kind 5 the IH value is cast directly to YG.
                global::A.IH pn = global::A.IH.A;
                if ((stateId & 4096) != 0)
                    pn = global::A.IH.B;
                else if ((stateId & 512) != 0)
                    pn = global::A.IH.C;
                else if ((stateId & 256) != 0)
                    pn = global::A.IH.D;

                // Kinds 0 to 3 pick UC or VC with EG.A or EG.B, kind 8 draws WC with LG.A, and
                // kind 5 fills HC.DD before PI.XD. Any other kind draws nothing but still leaves
                // handled true.
                switch (kind)
                {
                case 5:
                    dc.KB(rcClient, profile.HC.DD);
                    ((PI)this).XD(dc, rcClient, (YG)pn);
                    break;

                case 0:
                    ((YE)this).UC(dc, rcClient, global::A.EG.A, pn);
                    break;

                case 1:
                    ((YE)this).UC(dc, rcClient, global::A.EG.B, pn);
                    break;

                case 2:
                    ((YE)this).VC(dc, rcClient, global::A.EG.A, pn);
                    break;

                case 3:
                    ((YE)this).VC(dc, rcClient, global::A.EG.B, pn);
                    break;

                case 8:
                    ((YE)this).WC(dc, rcClient, global::A.LG.A);
                    break;

                default:
                    break;
                }
            }
            else
            {
                handled = false;
            }

            dc.W(hDC);
            return handled;
        }

        /// <summary>
        /// Returns 0 when a branch drew and 1 otherwise: a size out of range, an unmatched handle,
        /// or a part id its branch does not handle. Both dimensions must lie in 1..MaxDcSize;
        /// example: a TB of 0 or 4000 returns 1 before any drawing.
        /// </summary>
        int FJ.XE(IntPtr hTheme, nint hDC, int partId, int stateId, ref MB.g rc, nint pClipRect)
        {
            RD rcClip = new RD(rc.dj, rc.dk, rc.dl, rc.dm);
            if (rcClip.TB <= 0 || rcClip.TB > MaxDcSize)
                return 1;

            if (rcClip.UB <= 0 || rcClip.UB > MaxDcSize)
                return 1;

            // Ids are one-based and i and n hold them minus one, so part id 0 gives i -1.
            int i = partId - 1;
            int n = stateId - 1;

            int j = 0;

            if(hTheme == global::A.SL.I.F)
            {	//BUTTON
                UD dc = IB();
                dc.V(hDC);

                if (i == 0)
                {
                    // States past the highest value drawn for each enum are clamped to it: TG.E,
                    // UG.L and LH.H.
                    if (n > (int)global::A.TG.E)
                        n = (int)global::A.TG.E;
                    ((JI)this).CC(dc, rcClip, (TG)n);
                }
                else if (i == 2)
                {
                    if (n > (int)global::A.UG.L)
                        n = (int)global::A.UG.L;
                    ((LC)this).BC(dc, rcClip, ContentAlignment.MiddleCenter, (UG)n);
                }
                else if (i == 1)
                {
                    if (n > (int)global::A.LH.H)
                        n = (int)global::A.LH.H;
                    ((KI)this).GE(dc, rcClip, ContentAlignment.MiddleCenter, (LH)n);
                }
                else j = 1;

                dc.W(hDC);
            }
            else if (hTheme == global::A.SL.J.F)
            {	//MENU
                UD dc = IB();
                dc.V(hDC);
                
                // i 3 and 4 draw through IE, and i 0 and 5 through XD; the raw n is cast to YG in
                // each case.
                if(i == 3)
                    ((PI)this).IE(dc, rcClip, (YG)n);
                else if(i == 0 || i == 5)
                    ((PI)this).XD(dc, rcClip, (YG)n);
                else if(i == 4)
                    ((PI)this).IE(dc, rcClip, (YG)n);
                else j = 1;

                dc.W(hDC);
            }
            else if(hTheme == global::A.SL.S.F)
            {	//WINDOW
                UD dc = IB();
                dc.V(hDC);
                
	            if(i == 9)
                    ((YE)this).WC(dc, rcClip);
	            else
	            {
                    // For every part except 0, state 4 is remapped to 1 before
                    // GetCaptionButtonPart runs.
                    if (i != 0 && n == 4)
				        n = 1;

		            LN kind;
		            EG part;
		            IH state;
                    // GetCaptionButtonPart chooses between UC (LN.B) and VC (LN.A) and supplies
                    // the part and state. A false result leaves j at 1.
                    if (GetCaptionButtonPart(i, n, out kind, out part, out state))
                    {
                        if (kind == global::A.LN.B)
                            ((YE)this).UC(dc, rcClip, part, state);
                        else
                            ((YE)this).VC(dc, rcClip, part, state);
                    }
                    else j = 1;
                }

                dc.W(hDC);
            }
            else if(hTheme == global::A.SL.W.F)
            {   //WINDOW STATUSBAR
                UD dc = IB();
                dc.V(hDC);

                if (i == 0)
		            ((WF)this).IC(dc, rcClip, GH.A);
	            else j = 1;

                dc.W(hDC);
            }
            else if (hTheme == global::A.SL.X.F)
            {//WINDOW GRIPPER
                UD dc = IB();
                dc.V(hDC);

                // Only i -1 is handled; it fills the rectangle with the CL.EB brush.
                if (i == -1)
                    dc.KB(rcClip, profile.HC.XC(global::A.CL.EB));
                else j = 1;

                dc.W(hDC);
            }
            else if (hTheme == global::A.SL.L.F)
            {   //TOOLBAR
                UD dc = IB();
                dc.V(hDC);

		        if(i == 0)
			        ((ZI)this).VE(dc, rcClip, global::A.JG.A, (PH)n);
	            else j = 1;

                dc.W(hDC);
            }
            else if (hTheme == global::A.SL.T.F)
            {   //REBAR
                UD dc = IB();
                dc.V(hDC);

		        // Part ids 1 to 4 map to OG.A through OG.D in order.
		        if(i == 0)
			        ((WI)this).CC(dc, rcClip, OG.A, (ZH)n);
		        else if(i == 1)
			        ((WI)this).CC(dc, rcClip, OG.B, (ZH)n);
		        else if(i == 2)
			        ((WI)this).CC(dc, rcClip, OG.C, (ZH)n);
		        else if(i == 3)
			        ((WI)this).CC(dc, rcClip, OG.D, (ZH)n);
                else j = 1;

                dc.W(hDC);
            }
            else if (hTheme == global::A.SL.V.F)
            {   //TAB
                UD dc = IB();
                dc.V(hDC);

		        // Tabs drawn here always pass TabAlignment.Top, so GetFlippedPart is never
		        // triggered from this path. i 9 calls UI.LE with rcClip for both rectangles, i 8
		        // draws MG.I, and i 0 to 7 pair onto MG.E, F, G and H, so i 0 and i 4 both draw
		        // MG.E.
		        if(i == 9)
			        ((UI)this).LE(dc, rcClip, rcClip, global::A.UH.A, TabAlignment.Top);
		        else if(i == 8)
			        ((CE)this).MC(dc, rcClip, global::A.VH.A, TabAlignment.Top);
		        else if(i == 0 || i == 4)
			        ((CE)this).LC(dc, rcClip, MG.E, (TH)n, TabAlignment.Top);
		        else if(i == 1 || i == 5)
			        ((CE)this).LC(dc, rcClip, MG.F, (TH)n, TabAlignment.Top);
		        else if(i == 2 || i == 6)
			        ((CE)this).LC(dc, rcClip, MG.G, (TH)n, TabAlignment.Top);
		        else if(i == 3 || i == 7)
			        ((CE)this).LC(dc, rcClip, MG.H, (TH)n, TabAlignment.Top);
                else j = 1;

                dc.W(hDC);
	        }
            else if (hTheme == global::A.SL.Z.F)//HIGHLIGHT
            {
                UD dc = IB();
                dc.V(hDC);
                
                // Only i 1 draws, through OI.HE.
                if(i == 1)
                    ((OI)this).HE(dc, rcClip, (OH)n);
                else j = 1;

                dc.W(hDC);
	        }
            else if(hTheme == global::A.SL.U.F)
            {   //SCROLLBAR
                UD dc = IB();
                dc.V(hDC);

	            // i -1 goes to XI.AC, and i 2 goes to QE with the raw state. i 0 and 1 draw FG.A
	            // and FG.B with MH.A whatever the state.
	            if(i == -1)
                    ((XI)this).AC(dc, rcClip, MH.A);
		        else if(i == 2)
	                ((XI)this).QE(dc, rcClip, (GG)n);
		        else if(i == 0)
	                ((XI)this).PE(dc, rcClip, FG.A, MH.A);
	            else if(i == 1)
	                ((XI)this).PE(dc, rcClip, FG.B, MH.A);
                else j = 1;

                dc.W(hDC);
	        }
            else if (hTheme == global::A.SL.AB.F)
            {   //STATUS
                UD dc = IB();
                dc.V(hDC);

		        // i 1 and 5 both draw KG.B in BH.A; i 25 draws WC with LG.A.
		        if(i == 1 || i == 5)
		            ((ZE)this).ZC(dc, rcClip, global::A.KG.B, global::A.BH.A);
		        else if(i == 25)
		            ((YE)this).WC(dc, rcClip, global::A.LG.A);
                else j = 1;

                dc.W(hDC);
            }
	        else j = 1;

            return j;
        }

        /// <summary>
        /// Maps a caption part index and a zero-based state to an (LN, EG, IH) triple. For i 0, n 0
        /// to 15 run in groups of four: LN.B with EG.A, LN.B with EG.B, LN.A with EG.A, then LN.A
        /// with EG.B, each through IH.A to IH.D. n 16 to 19 repeat the IH.B state of those groups.
        /// Example: n 13 gives LN.A, EG.B, IH.B.
        /// </summary>
        private bool GetCaptionButtonPart(int i, int n, out global::A.LN l, out global::A.EG e, out global::A.IH p)
        {
            bool isValid = true;
            switch (i)
            {
            case 0:
                switch (n)
                {
                case 0:
                    l = global::A.LN.B;
                    e = global::A.EG.A;
                    p = global::A.IH.A;
                    break;
                case 1:
                    l = global::A.LN.B;
                    e = global::A.EG.A;
                    p = global::A.IH.B;
                    break;
                case 2:
                    l = global::A.LN.B;
                    e = global::A.EG.A;
                    p = global::A.IH.C;
                    break;
                case 3:
                    l = global::A.LN.B;
                    e = global::A.EG.A;
                    p = global::A.IH.D;
                    break;
                case 16:
                    l = global::A.LN.B;
                    e = global::A.EG.A;
                    p = global::A.IH.B;
                    break;
                case 4:
                    l = global::A.LN.B;
                    e = global::A.EG.B;
                    p = global::A.IH.A;
                    break;
                case 5:
                    l = global::A.LN.B;
                    e = global::A.EG.B;
                    p = global::A.IH.B;
                    break;
                case 6:
                    l = global::A.LN.B;
                    e = global::A.EG.B;
                    p = global::A.IH.C;
                    break;
                case 7:
                    l = global::A.LN.B;
                    e = global::A.EG.B;
                    p = global::A.IH.D;
                    break;
                case 17:
                    l = global::A.LN.B;
                    e = global::A.EG.B;
                    p = global::A.IH.B;
                    break;
                case 8:
                    l = global::A.LN.A;
                    e = global::A.EG.A;
                    p = global::A.IH.A;
                    break;
                case 9:
                    l = global::A.LN.A;
                    e = global::A.EG.A;
                    p = global::A.IH.B;
                    break;
                case 10:
                    l = global::A.LN.A;
                    e = global::A.EG.A;
                    p = global::A.IH.C;
                    break;
                case 11:
                    l = global::A.LN.A;
                    e = global::A.EG.A;
                    p = global::A.IH.D;
                    break;
                case 18:
                    l = global::A.LN.A;
                    e = global::A.EG.A;
                    p = global::A.IH.B;
                    break;
                case 12:
                    l = global::A.LN.A;
                    e = global::A.EG.B;
                    p = global::A.IH.A;
                    break;
                case 13:
                    l = global::A.LN.A;
                    e = global::A.EG.B;
                    p = global::A.IH.B;
                    break;
                case 14:
                    l = global::A.LN.A;
                    e = global::A.EG.B;
                    p = global::A.IH.C;
                    break;
                case 15:
                    l = global::A.LN.A;
                    e = global::A.EG.B;
                    p = global::A.IH.D;
                    break;
                case 19:
                    l = global::A.LN.A;
                    e = global::A.EG.B;
                    p = global::A.IH.B;
                    break;
                // An unknown n for i 0 returns false, with LN.B, EG.C and IH.A placed in the outs,
                // because out parameters must be assigned on every path.
                default:
                    l = global::A.LN.B;
                    e = global::A.EG.C;
                    p = global::A.IH.A;
                    isValid = false;
                    break;
                }
                break;

            // The remaining listed i values fix LN and EG and cast n straight to IH. i 2, 8, 5 and
            // 6 pair LN.B with EG.C, D, E and F; i 1, 7, 3 and 4 pair LN.A with the same parts.
            case 2:
                l = global::A.LN.B;
                e = global::A.EG.C;
                p = (global::A.IH)n;
                break;

            case 8:
                l = global::A.LN.B;
                e = global::A.EG.D;
                p = (global::A.IH)n;
                break;

            case 5:
                l = global::A.LN.B;
                e = global::A.EG.E;
                p = (global::A.IH)n;
                break;

            case 6:
                l = global::A.LN.B;
                e = global::A.EG.F;
                p = (global::A.IH)n;
                break;

            case 1:
                l = global::A.LN.A;
                e = global::A.EG.C;
                p = (global::A.IH)n;
                break;

            case 7:
                l = global::A.LN.A;
                e = global::A.EG.D;
                p = (global::A.IH)n;
                break;

            case 3:
                l = global::A.LN.A;
                e = global::A.EG.E;
                p = (global::A.IH)n;
                break;

            case 4:
                l = global::A.LN.A;
                e = global::A.EG.F;
                p = (global::A.IH)n;
                break;

            default:
                l = global::A.LN.B;
                e = global::A.EG.C;
                p = global::A.IH.A;
                isValid = false;
                break;
            }

            return isValid;
        }
        #endregion

        #region misc public methods
        /// <summary>
        /// Sets ZB on the shared context to size before calling X. Both overloads return the same
        /// deviceContext object, so a caller holding it shares it with every later draw.
        /// </summary>
        public UD IB(System.Drawing.Size size)
        {
            deviceContext.ZB = size;
            deviceContext.X();
            return deviceContext;
        }

        /// <summary>
        /// Calls X on the shared context and returns it; the raw-handle entry points call this
        /// before V(hdc).
        /// </summary>
        public UD IB()
        {
            deviceContext.X();
            return deviceContext;
        }
        #endregion

        #region GC methods
        /// <summary>
        /// Color and brush lookups by KnownColor or CL delegate to HC.WC and HC.XC.
        /// </summary>
        OC GC.JB(KnownColor value)
        {
            return profile.HC.WC(value);
        }

        WD GC.KB(KnownColor value)
        {
            return profile.HC.XC(value);
        }

        OC GC.JB(CL value)
        {
            return profile.HC.WC(value);
        }

        WD GC.KB(CL value)
        {
            return profile.HC.XC(value);
        }

        WD GC.LB
        {
            get
            {
                return profile.HC.CD;
            }
        }

        WD GC.MB
        {
            get
            {
                return profile.HC.DD;
            }
        }

        /// <summary>
        /// The GC flag getters pair with the write-only public setters of the same names below, and
        /// both read and write the same fields.
        /// </summary>
        bool GC.NB
        {
            get
            {
                return textEffects;
            }
        }

        /// <summary>
        /// skinButtons is also read by LC.CC and KI.CC to choose between dc.IB and the profile
        /// image.
        /// </summary>
        bool GC.PB
        {
            get
            {
                return skinButtons;
            }
        }

        bool GC.OB
        {
            get
            {
                return skinHeaders;
            }
        }

        bool GC.QB
        {
            get
            {
                return skinComboBoxes;
            }
        }

        bool GC.RB
        {
            get
            {
                return skinScrollBars;
            }
        }

        bool GC.TB
        {
            get
            {
                return skinTabs;
            }
        }

        bool GC.SB
        {
            get
            {
                return skinToolTips;
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// With direct set, returns the part's AI color, or HC.SE when its X flag is set.
        /// Otherwise, an X or ControlText caller color walks pi.ZH, then the LB.E part's ZH, then
        /// HC.TE. An FB color resolves through HC.WC, and any other color is returned unchanged.
        /// WindowText does not take the ZH path here, unlike in LI.DC.
        /// </summary>
        private OC GetStateTextColor(PC pi, OC original, bool direct)
        {
            OC ocText;

            if (direct)
            {
                OC t = pi.AI;
                if (t.X)
                    ocText = profile.HC.SE;
                else
                    ocText = pi.AI;
            }
            else if (original.X || original.GB == KnownColor.ControlText)
            {
                if (pi.ZH.X)
                {
                    ocText = profile.LB.E.ZH;
                    if(ocText.X)
                        ocText = profile.HC.TE;
                }
                else
                    ocText = pi.ZH;
            }
            else if (original.FB)
            {
                ocText = profile.HC.WC(original.GB);
            }
            else
            {
                ocText = original;
            }
            return ocText;
        }

        /// <summary>
        /// Uses the part's ZH, or HC.JE when its X flag is set. It then switches to HC.JE whenever
        /// OC.T reports a match with HC.GE, the color GetBackColor falls back to.
        /// </summary>
        private OC GetForeColor(PC pi)
        {
            OC t;
            if (pi.ZH.X)
                t = profile.HC.JE;
            else
                t = pi.ZH;

            if (OC.T(t, profile.HC.GE))
                t = profile.HC.JE;

            return t;
        }

        /// <summary>
        /// With direct set, reads CI with HC.QE as the fallback; otherwise reads BI with HC.GE as
        /// the fallback. The fallback applies when the part color's X flag is set.
        /// </summary>
        private OC GetBackColor(PC pi, bool direct)
        {
            OC t;

            if (direct)
            {
                OC tt = pi.CI;
                if (tt.X)
                    t = profile.HC.QE;
                else
                    t = pi.CI;
            }
            else if (pi.BI.X)
            {
                t = profile.HC.GE;
            }
            else
            {
                t = pi.BI;
            }
            return t;
        }

        /// <summary>
        /// With direct set, asks the part for YE() and falls back to HC.CD on null; otherwise uses
        /// XE() with HC.DD.
        /// </summary>
        private WD GetBackBrush(PC pi, bool direct)
        {
            WD t;

            if (direct)
            {
                t = pi.YE();
                if (t == null)
                {
                    t = profile.HC.CD;
                }
            }
            else
            {
                t = pi.XE();
                if (t == null)
                {
                    t = profile.HC.DD;
                }
            }

            return t;
        }

        /// <summary>
        /// Only an X or WindowText caller color goes through the ZH, JE and GE checks of
        /// GetForeColor(PC). An FB color resolves through HC.WC, and any other color is kept.
        /// </summary>
        private OC GetForeColor(PC pi, OC original)
        {
            OC t;

            if (original.X || original.GB == KnownColor.WindowText)
            {
                if (pi.ZH.X)
                    t = profile.HC.JE;
                else
                    t = pi.ZH;

                if (OC.T(t, profile.HC.GE))
                    t = profile.HC.JE;
            }
            else if (original.FB)
            {
                t = profile.HC.WC(original.GB);
            }
            else
            {
                t = original;
            }

            return t;
        }

        /// <summary>
        /// Works like GetBackColor(PC, bool), except that when direct is false only an X or Window
        /// caller color uses BI or HC.GE. FB colors resolve through HC.WC, and others are kept.
        /// </summary>
        private OC GetBackColor(PC pi, OC original, bool direct)
        {
            OC t;

            if (direct)
            {
                OC tt = pi.CI;
                if (tt.X)
                    t = profile.HC.QE;
                else
                    t = pi.CI;
            }
            else if (original.X || original.GB == KnownColor.Window)
            {
                if (pi.BI.X)
                {
                    t = profile.HC.GE;
                }
                else
                {
                    t = pi.BI;
                }
            }
            else if (original.FB)
            {
                t = profile.HC.WC(original.GB);
            }
            else
            {
                t = original;
            }
            return t;
        }

        /// <summary>
        /// Builds one handle from outer and one from inner, combines them into the outer handle
        /// with MB.K mode 4, and passes the inner handle to MB.S. The returned handle belongs to
        /// the caller; KC.ZB passes it to MB.S after use.
        /// </summary>
        private nint CreateExcludedRegion(RD outer, RD inner)
        {
            nint hRgn = MB.L(outer.IB, outer.KB, outer.LB, outer.MB);
            nint hRgn2 = MB.L(inner.IB, inner.KB, inner.LB, inner.MB);

            MB.K(hRgn, hRgn, hRgn2, 4);
            MB.S(hRgn2);

            return hRgn;
        }

        #endregion
        
        #region properties

        /// <summary>
        /// Replacing the context here changes what both IB overloads and every raw-handle entry
        /// point draw with.
        /// </summary>
        public UD HP
        {
            get
            {
                return deviceContext;
            }

            set
            {
                deviceContext = value;
            }
        }

        public SJ IP
        {
            get
            {
                return profile;
            }
        }

        /// <summary>
        /// Shares toolStripRenderer with BJ.AF.
        /// </summary>
        public ToolStripRenderer AF
        {
            get
            {
                return toolStripRenderer;
            }
            set
            {
                toolStripRenderer = value;
            }
        }

        /// <summary>
        /// Write-only. When true, null fonts default to AG.L instead of the part's RG.
        /// </summary>
        public bool JP
        {
            set
            {
                useDefaultFont = value;
            }
        }

		/// <summary>
		/// Each write-only setter stores one flag that an interface getter reads; this one backs
		/// BJ.SC.
		/// </summary>
		public bool SC
		{
			set 
			{ 
				skinToolStrips = value;
			}
		}

        public bool NB
        {
            set
            {
                textEffects = value;
            }
        }

        public bool OB
        {
            set
            {
                skinHeaders = value;
            }
        }

        public bool PB
        {
            set
            {
                skinButtons = value;
            }
        }

        public bool QB
        {
            set
            {
                skinComboBoxes = value;
            }
        }

        public bool RB
        {
            set
            {
                skinScrollBars = value;
            }
        }

        public bool ID
        {
            set
            {
                showCaptionIcon = value;
            }
        }

        public bool HD
        {
            set
            {
                showCaptionButtons = value;
            }
        }

        /// <summary>
        /// No getter reads it; drawFocus only gates the EC focus members.
        /// </summary>
        public bool KP
        {
            set
            {
                drawFocus = value;
            }
        }

        /// <summary>
        /// Backs ZE.WD; VD, HD and ID likewise back ZE.VD, ZE.HD and ZE.ID.
        /// </summary>
        public bool WD
        {
            set
            {
                showFrameBorder = value;
            }
        }

        public bool VD
        {
            set
            {
                showCaptionText = value;
            }
        }

        public bool TB
        {
            set
            {
                skinTabs = value;
            }
        }

        public bool SB
        {
            set
            {
                skinToolTips = value;
            }
        }
        #endregion
	}
}
