/*
 * Keeps a set of system-element colours, cached drawing objects, fonts and size metrics, and
 * releases them through IDisposable. The constructor fills a 31-slot colour table from EL.C and
 * copies each slot into its own named field. It builds two standalone pens and five brushes from
 * these colours, while per-element pens in the pens table are created on first request by XC. Each
 * colour setter writes its named field and then calls YC, and for the five brush colours also ZC,
 * so the table, the field, any cached pen and the brush stay matched. Dispose or VC(true) disposes
 * every held object and nulls the references.
 */
using A;
namespace TelsaNex.OSSkin
{
    #region Using directives

    using System;
    using System.Drawing;
    using System.Windows.Forms;

    #endregion // Using directives

    /// <summary>
    /// Holds the colors, pens, brushes, fonts and sizes of the system elements.
    /// </summary>
    internal sealed class KK : IDisposable {
        #region Constants

        /// <summary>
        /// Default metrics used only by the constructor. Width and height come from the same
        /// constant, so for example captionWidth and captionHeight both start at 19 and menuWidth
        /// and menuHeight both start at 19. BorderWidth, paddedBorderWidth and scrollBarSize get no
        /// default and start at 0.
        /// </summary>
        private const int DefaultCaptionSize = 19;
        private const int DefaultSmallCaptionSize = 16;
        private const int DefaultMenuSize = 19;
        private const int DefaultFixedFrameSize = 3;
        private const int DefaultSizingFrameSize = 4;
        private const int DefaultMenuCheckSize = 13;
        private const int DefaultSmallIconWidth = 16;
        private const int DefaultSmallIconHeight = 16;
        private const int DefaultBorderSize = 2;

        #endregion // Constants

        #region Integer and boolean instance fields

        /// <summary>
        /// Set to true at the end of VC(true). A second Dispose call then skips the whole release
        /// block, so nothing is disposed twice.
        /// </summary>
        private bool  disposed;
        #endregion // Integer and boolean instance fields

        #region Instance Fields

        /// <summary>
        /// Plain stored values that are read and written only through the KD to YD properties, with
        /// no range checks. FlatMenus starts false because the constructor never sets it.
        /// </summary>
        private bool   flatMenus;
        private int    smallCaptionWidth;
        private int    smallCaptionHeight;
        private int    borderWidth;
        private int    captionWidth;
        private int    captionHeight;
        private int    fixedFrameSize;
        private int    sizingFrameSize;
        private int    paddedBorderWidth;
        private int    menuWidth;
        private int    menuHeight;
        private int    smallIconWidth;
        private int    smallIconHeight;
        private int    menuCheckSize;
        private int    scrollBarSize;
        /// <summary>
        /// Both strings stay null until ZD or AE assigns them.
        /// </summary>
        private string themeName;
        private string colorName;

        /// <summary>
        /// Indexed by the integer value of a CL member. Colors and pens are parallel tables of 31
        /// slots each, so slot n of pens, once it exists, was built from slot n of colors. Pens
        /// slots stay null until XC fills them on demand.
        /// </summary>
        private OC[] colors;
        private WD[] pens;
        /// <summary>
        /// Indexed by the integer value of a CI member, with five slots each. Unlike pens, every
        /// brush is created up front in the constructor, and ZC replaces a brush when its colour
        /// changes.
        /// </summary>
        private OC[] brushColors;
        private VD[] brushes;

        /// <summary>
        /// These two pens are kept apart from the pens table. Only the QE and GE setters rebuild
        /// them, and VC disposes them separately from the table.
        /// </summary>
        private WD     buttonFacePen;
        private WD     windowPen;

        /// <summary>
        /// This instance owns every font stored here. A setter disposes the previous font before
        /// storing a new one, and VC disposes whatever remains. MessageFont and iconTitleFont stay
        /// null until ID or JD assigns them.
        /// </summary>
        private AG     captionFont;
        private AG     smallCaptionFont;
        private AG     menuFont;
        private AG     statusFont;
        private AG     messageFont;
        private AG     iconTitleFont;

        /// <summary>
        /// Each field mirrors one slot of the colors table. The matching setter writes both the
        /// field and the slot, so WC(element) and the named property return the same value.
        /// </summary>
        private OC scrollBarColor;
        private OC backgroundColor;
        private OC activeCaptionColor;
        private OC inactiveCaptionColor;
        private OC menuColor;
        private OC windowColor;
        private OC windowFrameColor;
        private OC menuTextColor;
        private OC windowTextColor;
        private OC captionTextColor;
        private OC activeBorderColor;
        private OC inactiveBorderColor;
        private OC appWorkspaceColor;
        private OC highlightColor;
        private OC highlightTextColor;
        private OC buttonFaceColor;
        private OC buttonShadowColor;
        private OC grayTextColor;
        private OC buttonTextColor;
        private OC inactiveCaptionTextColor;
        private OC buttonHighlightColor;
        private OC darkShadow3DColor;
        private OC light3DColor;
        private OC infoTextColor;
        private OC infoBackColor;
        private OC reservedColor;
        private OC hotTrackColor;
        private OC gradientActiveCaptionColor;
        private OC gradientInactiveCaptionColor;
        private OC menuHighlightColor;
        private OC menuBarColor;

        /// <summary>
        /// These three colours have no slot in the colors table, so XC can never create a pen for
        /// them and YC never touches them. ControlLightColor is assigned only by the QE setter and
        /// keeps its default value until then.
        /// </summary>
        private OC controlLightColor;
        private OC borderColor;
        private OC menuBarAlternateColor;
        #endregion // Instance Fields

        #region Public constructors

        /// <summary>
        /// Creates a new instance of performance information.
        /// </summary>
        public KK()
        {
            // Initial values
            this.captionWidth = DefaultCaptionSize;
            this.captionHeight = DefaultCaptionSize;
            this.smallCaptionWidth = DefaultSmallCaptionSize;
            this.smallCaptionHeight = DefaultSmallCaptionSize;
            this.menuWidth = DefaultMenuSize;
            this.menuHeight = DefaultMenuSize;
            this.smallIconWidth = DefaultSmallIconWidth;
            this.smallIconHeight = DefaultSmallIconHeight;
            this.fixedFrameSize = DefaultFixedFrameSize;
            this.sizingFrameSize = DefaultSizingFrameSize;
            this.menuCheckSize = DefaultMenuCheckSize;
            // Create instances for the fonts
            this.captionFont      = new AG(SystemFonts.CaptionFont);
            this.smallCaptionFont = new AG(SystemFonts.SmallCaptionFont);
            this.statusFont       = new AG(SystemFonts.StatusFont);
            this.menuFont         = new AG(SystemFonts.MenuFont);
            // Create instances for the colors
            this.colors    = new OC[31];
            this.pens      = new WD[31];
            // The copy has to come before the field reads below, because each named field takes
            // its value from a table slot. EL.C has to fit within the 31 slots, because CopyTo
            // throws if the source holds more entries than the target.
            EL.C.CopyTo(this.colors, 0);
            this.scrollBarColor = this.colors[(int)CL.A];
            this.backgroundColor = this.colors[(int)CL.B];
            this.activeCaptionColor = this.colors[(int)CL.C];
            this.inactiveCaptionColor = this.colors[(int)CL.D];
            this.menuColor = this.colors[(int)CL.E];
            this.windowColor = this.colors[(int)CL.F];
            this.windowFrameColor = this.colors[(int)CL.G];
            this.menuTextColor = this.colors[(int)CL.H];
            this.windowTextColor = this.colors[(int)CL.I];
            this.captionTextColor = this.colors[(int)CL.J];
            this.activeBorderColor = this.colors[(int)CL.K];
            this.inactiveBorderColor = this.colors[(int)CL.L];
            this.highlightColor = this.colors[(int)CL.N];
            this.highlightTextColor = this.colors[(int)CL.O];
            this.buttonFaceColor = this.colors[(int)CL.P];
            this.buttonShadowColor = this.colors[(int)CL.Q];
            this.grayTextColor = this.colors[(int)CL.R];
            this.buttonTextColor = this.colors[(int)CL.S];
            this.inactiveCaptionTextColor = this.colors[(int)CL.T];
            this.buttonHighlightColor = this.colors[(int)CL.U];
            this.darkShadow3DColor = this.colors[(int)CL.V];
            this.light3DColor = this.colors[(int)CL.W];
            this.infoTextColor = this.colors[(int)CL.X];
            this.infoBackColor = this.colors[(int)CL.Y];
            this.reservedColor = this.colors[(int)CL.Z];
            this.hotTrackColor = this.colors[(int)CL.AB];
            this.gradientActiveCaptionColor = this.colors[(int)CL.BB];
            this.gradientInactiveCaptionColor = this.colors[(int)CL.CB];
            this.menuHighlightColor = this.colors[(int)CL.DB];
            this.menuBarColor = this.colors[(int)CL.EB];
            // AppWorkspaceColor is read out of CL order, after the other slots. Order does not
            // matter here because every value is taken from the already filled table.
            this.appWorkspaceColor = this.colors[(int)CL.M];
            // This field gets its own OC built from menuBarColor.Z. It is not an alias of
            // menuBarColor, so a later FF assignment does not change it.
            this.menuBarAlternateColor = new OC(this.menuBarColor.Z);
            // Create instances for the pens
            this.buttonFacePen = new WD(this.buttonFaceColor);
            this.windowPen = new WD(this.windowColor);
            // Create brushes instances
            this.brushColors = new OC[5];
            // BrushColors and brushes follow the same CI order (A face, B light 3D, C highlight, D
            // shadow, E dark shadow). The JF to NF properties and the ZC calls in the setters rely
            // on this mapping.
            this.brushColors[(int)CI.A] = this.buttonFaceColor;
            this.brushColors[(int)CI.B] = this.light3DColor;
            this.brushColors[(int)CI.C] = this.buttonHighlightColor;
            this.brushColors[(int)CI.D] = this.buttonShadowColor;
            this.brushColors[(int)CI.E] = this.darkShadow3DColor;
            this.brushes = new VD[5];
            this.brushes[(int)CI.A] = new VD(this.buttonFaceColor);
            this.brushes[(int)CI.B] = new VD(this.light3DColor);
            this.brushes[(int)CI.C] = new VD(this.buttonHighlightColor);
            this.brushes[(int)CI.D] = new VD(this.buttonShadowColor);
            this.brushes[(int)CI.E] = new VD(this.darkShadow3DColor);
        }
        #endregion // Public constructors

        #region Destructors

        /// <summary>
        /// Class destructor forcing the release of unmanaged objects.
        /// </summary>
        ~KK() {
            // Force the releasing of resources held
            this.VC(false);
        }
        #endregion // Destructors

        #region Internal properties

        /// <summary>
        /// When OC.T reports that appWorkspaceColor matches the EL.P value, the getter returns
        /// controlLightColor instead. That value is derived from the button face colour only after
        /// QE has been assigned. Before that, this fallback returns the default value of the field.
        /// </summary>
        internal OC IF {
            get {
                // If the color differs from its default value use it, otherwise use the synthesized light color
                if (!OC.T(this.appWorkspaceColor, EL.P)) {
                    return this.appWorkspaceColor;
                }
                return this.controlLightColor;
            }
        }

        #endregion // Internal properties

        #region Public methods

        /// <summary>
        /// Overrides ToString()
        /// </summary>
        /// <returns>The fixed description of the instance.</returns>
        public override string ToString() {
            // Returns a fixed label that does not depend on any field, so every instance prints
            // the same text.
            return "SYSMETRICS";
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose() {
            // Force the releasing of resources held
            this.VC(true);
            // Supress finalization
            GC.SuppressFinalize(this);
        }
        #endregion // Public methods

        #region Private Methods

        /// <summary>
        /// Release unmanaged resources and forced finalization
        /// </summary>
        /// <param name="disposing">Whether the release is explicitly requested.</param>
        internal void VC(bool disposing) {
            // If managed resources are going to be explicitly released
            if (disposing && !disposed) {
                // Release font resources
                if (this.captionFont != null) {
                    // Only the disposing path releases anything. The finalizer calls VC(false),
                    // which skips this whole block, so objects still held at finalization are not
                    // disposed here. Each field is checked for null first, because messageFont and
                    // iconTitleFont may never have been assigned.
                    this.captionFont.Dispose();
                }
                if (this.smallCaptionFont != null) {
                    this.smallCaptionFont.Dispose();
                }
                if (this.statusFont != null) {
                    this.statusFont.Dispose();
                }
                if (this.menuFont != null) {
                    this.menuFont.Dispose();
                }
                if (this.messageFont != null) {
                    this.messageFont.Dispose();
                }
                if (this.iconTitleFont != null) {
                    this.iconTitleFont.Dispose();
                }
                // Release brush and pen resources
                if (this.buttonFacePen != null) {
                    this.buttonFacePen.Dispose();
                }
                if (this.windowPen != null) {
                    this.windowPen.Dispose();
                }
                // Only the slots that XC or YC filled hold a pen. Empty slots are skipped, and
                // each disposed slot is nulled right away.
                for (int i = 0; i < this.pens.Length; i++) {
                    if (this.pens[i] != null) {
                        this.pens[i].Dispose();
                        this.pens[i] = null;
                    }
                }
                // All five brushes are released by their fixed CI index. The table itself is
                // dropped a few lines below.
                if (this.brushes[(int)CI.A] != null) {
                    this.brushes[(int)CI.A].Dispose();
                }
                if (this.brushes[(int)CI.B] != null) {
                    this.brushes[(int)CI.B].Dispose();
                }
                if (this.brushes[(int)CI.C] != null) {
                    this.brushes[(int)CI.C].Dispose();
                }
                if (this.brushes[(int)CI.D] != null) {
                    this.brushes[(int)CI.D].Dispose();
                }
                if (this.brushes[(int)CI.E] != null) {
                    this.brushes[(int)CI.E].Dispose();
                }
                // Free up references
                this.captionFont = null;
                this.smallCaptionFont = null;
                this.statusFont = null;
                this.menuFont = null;
                this.messageFont = null;
                this.iconTitleFont = null;
                this.pens = null;
                this.colors = null;
                this.brushes = null;
                this.brushColors = null;
                this.buttonFacePen = null;
                this.windowPen = null;
                // The flag is set last, after every array reference has been set to null. From
                // here on, any member that indexes colors, pens or brushes would meet a null
                // array.
                this.disposed = true;
            }
        }

        /// <summary>
        /// Gets the color of the specified element.
        /// </summary>
        /// <param name="element">The element whose color is requested.</param>
        public OC WC(CL element)
        {
            // Direct table lookup with no bounds check. The CL value has to fall in 0 to 30, or
            // the array access throws IndexOutOfRangeException.
            return this.colors[(int)element];
        }

        /// <summary>
        /// Gets the color of the specified element.
        /// </summary>
        /// <param name="knownColor">The known color of the element whose color is requested.</param>
        public OC WC(KnownColor knownColor)
        {
            // DL.E converts the KnownColor to a CL member, and the result indexes the same table
            // that WC(CL) reads.
            return this.colors[(int)DL.E(knownColor)];
        }

        public WD XC(KnownColor knownColor) {
            // Same conversion through DL.E, followed by the lazy pen lookup in the CL overload.
            return this.XC(DL.E(knownColor));
        }

        public WD XC(CL element)
        {
            // Lazy cache. The first request for an element builds a WD from the current table
            // colour and stores it, and later requests return that same instance. For example, two
            // calls to XC(CL.F) give one shared pen. Callers must not dispose the returned pen,
            // because VC disposes it.
            WD pen = this.pens[(int)element];
            if (pen == null)
            {
                pen = new WD(this.colors[(int)element]);
                this.pens[(int)element] = pen;
            }
            return pen;
        }

        private void YC(CL element, OC color)
        {
            // The table slot always takes the new colour. A pen is rebuilt only if one was already
            // cached: the old pen is disposed and replaced. If none was cached, nothing is
            // created, and the next XC call builds the pen from the new colour.
            this.colors[(int)element] = color;
            WD pen = this.pens[(int)element];
            if (pen != null)
            {
                pen.Dispose();
                pen = new WD(color);
                this.pens[(int)element] = pen;
            }
        }

        private void ZC(CI index, OC color)
        {
            // Same pattern for brushes. The colour slot is always updated, and an existing brush
            // is disposed and rebuilt with the new colour. In practice every brush slot is filled
            // by the constructor, so the rebuild happens on each call until VC nulls the table.
            this.brushColors[(int)index] = color;
            VD brush = this.brushes[(int)index];
            if (brush != null)
            {
                brush.Dispose();
                brush = new VD(color);
                this.brushes[(int)index] = brush;
            }
        }

        #endregion // Private Methods

        #region Public properties

        public VD[] AD {
            // Returns the internal array itself, not a copy. Callers see later ZC replacements and
            // must not dispose or overwrite its entries, because VC disposes them.
            get { return this.brushes; }
        }

        public OC[] BD {
            // Also the live internal array, kept in step with AD by ZC.
            get { return this.brushColors; }
        }

        public WD CD {
            get { return this.buttonFacePen;  }
        }

        public WD DD {
            get { return this.windowPen; }
        }

        public AG ED {
            get { return this.captionFont; }
            set {
                // The old font is disposed before the new one is stored, so any reference a caller
                // kept to the old font stops being usable. This instance takes ownership of the
                // assigned font, and VC disposes it later.
                if (this.captionFont != null) {
                    this.captionFont.Dispose();
                }
                this.captionFont = value;
            }
        }

        public AG FD {
            get { return this.smallCaptionFont; }
            set {
                // Same ownership rule as ED: the old font is disposed first, then replaced.
                if (this.smallCaptionFont != null) {
                    this.smallCaptionFont.Dispose();
                }
                this.smallCaptionFont = value;
            }
        }

        public AG GD {
            get { return this.menuFont; }
            set {
                // Same ownership rule as ED, applied to the menu font.
                if (this.menuFont != null) {
                    this.menuFont.Dispose();
                }
                this.menuFont = value;
            }
        }

        public AG HD {
            get { return this.statusFont; }
            set {
                // Same ownership rule as ED, applied to the status font.
                if (this.statusFont != null) {
                    this.statusFont.Dispose();
                }
                this.statusFont = value;
            }
        }

        public AG ID {
            get { return this.messageFont; }
            set {
                // Starts null, so the first assignment has nothing to dispose.
                if (this.messageFont != null) {
                    this.messageFont.Dispose();
                }
                this.messageFont = value;
            }
        }

        public AG JD {
            get { return this.iconTitleFont; }
            set {
                // Starts null like messageFont. Every later assignment disposes the previous
                // value.
                if (this.iconTitleFont != null) {
                    this.iconTitleFont.Dispose();
                }
                this.iconTitleFont = value;
            }
        }

        public bool KD {
            // Plain accessors from here through AE. They store the value as given, and nothing is
            // recomputed or invalidated when it changes.
            get { return this.flatMenus; }
            set { this.flatMenus = value; }
        }

        public int LD {
            get { return this.captionWidth; }
            set { this.captionWidth = value; }
        }

        public int MD {
            get { return this.captionHeight; }
            set { this.captionHeight = value; }
        }

        public int ND {
            get { return this.borderWidth; }
            set { this.borderWidth = value; }
        }

        public int OD {
            get { return this.fixedFrameSize; }
            set { this.fixedFrameSize = value; }
        }

        public int PD {
            get { return this.sizingFrameSize; }
            set { this.sizingFrameSize = value; }
        }

        public int QD {
            get { return this.paddedBorderWidth; }
            set { this.paddedBorderWidth = value; }
        }

        public int RD {
            get { return this.smallCaptionWidth; }
            set { this.smallCaptionWidth = value; }
        }

        public int SD {
            get { return this.smallCaptionHeight; }
            set { this.smallCaptionHeight = value; }
        }

        public int TD {
            get { return this.menuWidth; }
            set { this.menuWidth = value; }
        }

        public int UD {
            get { return this.menuHeight; }
            set { this.menuHeight = value; }
        }

        public int VD {
            get { return this.smallIconWidth; }
            set { this.smallIconWidth = value; }
        }

        public int WD {
            get { return this.smallIconHeight; }
            set { this.smallIconHeight = value; }
        }

        public int XD {
            get { return this.menuCheckSize; }
            set { this.menuCheckSize = value; }
        }

        public int YD {
            get { return this.scrollBarSize; }
            set { this.scrollBarSize = value; }
        }

        public string ZD {
            get { return this.themeName; }
            set { this.themeName = value; }
        }

        public string AE {
            get { return this.colorName; }
            set { this.colorName = value; }
        }


        public OC BE {
            get { return this.scrollBarColor; }
            set {
                // Pattern shared by the colour setters below. When value.X is true, the matching
                // EL value is stored instead of the argument, for example EL.D for the scroll bar
                // colour. YC then writes the stored colour into its table slot and refreshes any
                // cached pen.
                if (value.X) {
                    this.scrollBarColor = EL.D;
                } else {
                    this.scrollBarColor = value;
                }
                this.YC(CL.A, this.scrollBarColor);
            }
        }

        public OC CE {
            get { return this.backgroundColor; }
            set {
                if (value.X) {
                    this.backgroundColor = EL.E;
                } else {
                    this.backgroundColor = value;
                }
                // Follows the same fallback-then-YC pattern, using EL.E for CL.B.
                this.YC(CL.B, this.backgroundColor);
            }
        }

        public OC DE {
            get { return this.activeCaptionColor; }
            set {
                if (value.X) {
                    this.activeCaptionColor = EL.F;
                } else {
                    this.activeCaptionColor = value;
                }
                this.YC(CL.C, this.activeCaptionColor);
            }
        }

        public OC EE {
            get { return this.inactiveCaptionColor; }
            set {
                if (value.X) {
                    this.inactiveCaptionColor = EL.G;
                } else {
                    this.inactiveCaptionColor = value;
                }
                this.YC(CL.D, this.inactiveCaptionColor);
            }
        }

        public OC FE {
            get { return this.menuColor; }
            set {
                if (value.X) {
                    this.menuColor = EL.H;
                } else {
                    this.menuColor = value;
                }
                this.YC(CL.E, this.menuColor);
            }
        }

        public OC GE {
            get { return this.windowColor; }
            set {
                if (value.X) {
                    this.windowColor = EL.I;
                } else {
                    this.windowColor = value;
                }
                // Besides the usual YC sync, the standalone window pen is always disposed and
                // rebuilt here, because it was created from the old window colour and DD would
                // otherwise hand out a stale pen.
                if (this.windowPen != null) {
                    this.windowPen.Dispose();
                }
                this.windowPen = new WD(this.windowColor);
                this.YC(CL.F, this.windowColor);
            }
        }

        public OC HE {
            get { return this.windowFrameColor; }
            set {
                if (value.X) {
                    this.windowFrameColor = EL.J;
                } else {
                    this.windowFrameColor = value;
                }
                this.YC(CL.G, this.windowFrameColor);
            }
        }

        public OC IE {
            get { return this.menuTextColor; }
            set {
                if (value.X) {
                    this.menuTextColor = EL.K;
                } else {
                    this.menuTextColor = value;
                }
                this.YC(CL.H, this.menuTextColor);
            }
        }

        public OC JE {
            get { return this.windowTextColor; }
            set {
                if (value.X) {
                    this.windowTextColor = EL.L;
                } else {
                    this.windowTextColor = value;
                }
                // Same fallback pattern, using EL.L for CL.I. Only the cached table pen for CL.I
                // is refreshed, and there is no standalone pen to rebuild.
                this.YC(CL.I, this.windowTextColor);
            }
        }

        public OC KE {
            get { return this.captionTextColor; }
            set {
                if (value.X) {
                    this.captionTextColor = EL.M;
                } else {
                    this.captionTextColor = value;
                }
                this.YC(CL.J, this.captionTextColor);
            }
        }

        public OC LE {
            get { return this.activeBorderColor; }
            set {
                if (value.X) {
                    this.activeBorderColor = EL.N;
                } else {
                    this.activeBorderColor = value;
                }
                this.YC(CL.K, this.activeBorderColor);
            }
        }

        public OC ME {
            get { return this.inactiveBorderColor; }
            set {
                if (value.X) {
                    this.inactiveBorderColor = EL.O;
                } else {
                    this.inactiveBorderColor = value;
                }
                this.YC(CL.L, this.inactiveBorderColor);
            }
        }

        public OC NE {
            get { return this.appWorkspaceColor; }
            set {
                if (value.X) {
                    // The EL.P fallback here is also the value that the IF getter compares
                    // against. Assigning a value with X set therefore leads IF to return
                    // controlLightColor.
                    this.appWorkspaceColor = EL.P;
                } else {
                    this.appWorkspaceColor = value;
                }
                this.YC(CL.M, this.appWorkspaceColor);
            }
        }

        public OC OE {
            get { return this.highlightColor; }
            set {
                if (value.X) {
                    this.highlightColor = EL.Q;
                } else {
                    this.highlightColor = value;
                }
                this.YC(CL.N, this.highlightColor);
            }
        }

        public OC PE {
            get { return this.highlightTextColor; }
            set {
                if (value.X) {
                    this.highlightTextColor = EL.R;
                } else {
                    this.highlightTextColor = value;
                }
                this.YC(CL.O, this.highlightTextColor);
            }
        }

        public OC QE {
            get { return this.buttonFaceColor; }
            set {
                if (value.X) {
                    this.buttonFaceColor = EL.S;
                } else {
                    this.buttonFaceColor = value;
                }
                // Four objects depend on this colour, and all of them are refreshed: the
                // standalone button face pen, controlLightColor (ControlPaint.Light at 0.2 of the
                // new colour, used by IF), the CI.A brush through ZC, and the CL.P table slot and
                // pen through YC.
                if (this.buttonFacePen != null) {
                    this.buttonFacePen.Dispose();
                }
                this.buttonFacePen = new WD(this.buttonFaceColor);
                this.controlLightColor = new OC(ControlPaint.Light(this.buttonFaceColor.V(), 0.2f));
                this.ZC(CI.A, this.buttonFaceColor);
                this.YC(CL.P, this.buttonFaceColor);
            }
        }

        public OC RE {
            get { return this.buttonShadowColor; }
            set {
                if (value.X) {
                    this.buttonShadowColor = EL.T;
                } else {
                    this.buttonShadowColor = value;
                }
                // Shadow is one of the five brush colours, so ZC refreshes brush CI.D before YC
                // updates table slot CL.Q.
                this.ZC(CI.D, this.buttonShadowColor);
                this.YC(CL.Q, this.buttonShadowColor);
            }
        }

        public OC SE {
            get { return this.grayTextColor; }
            set {
                if (value.X) {
                    this.grayTextColor = EL.U;
                } else {
                    this.grayTextColor = value;
                }
                this.YC(CL.R, this.grayTextColor);
            }
        }

        public OC TE {
            get { return this.buttonTextColor; }
            set {
                if (value.X) {
                    this.buttonTextColor = EL.V;
                } else {
                    this.buttonTextColor = value;
                }
                this.YC(CL.S, this.buttonTextColor);
            }
        }

        public OC UE {
            get { return this.inactiveCaptionTextColor; }
            set {
                if (value.X) {
                    this.inactiveCaptionTextColor = EL.W;
                } else {
                    this.inactiveCaptionTextColor = value;
                }
                this.YC(CL.T, this.inactiveCaptionTextColor);
            }
        }

        public OC VE {
            get { return this.buttonHighlightColor; }
            set {
                if (value.X) {
                    this.buttonHighlightColor = EL.X;
                } else {
                    this.buttonHighlightColor = value;
                }
                // The highlight colour feeds brush CI.C as well as table slot CL.U.
                this.ZC(CI.C, this.buttonHighlightColor);
                this.YC(CL.U, this.buttonHighlightColor);
            }
        }

        public OC WE {
            get { return this.darkShadow3DColor; }
            set {
                if (value.X) {
                    this.darkShadow3DColor = EL.Y;
                } else {
                    this.darkShadow3DColor = value;
                }
                // The dark 3D shadow colour feeds brush CI.E as well as table slot CL.V.
                this.ZC(CI.E, this.darkShadow3DColor);
                this.YC(CL.V, this.darkShadow3DColor);
            }
        }

        public OC XE {
            get { return this.light3DColor; }
            set {
                if (value.X) {
                    this.light3DColor = EL.Z;
                } else {
                    this.light3DColor = value;
                }
                // The light 3D colour feeds brush CI.B as well as table slot CL.W.
                this.ZC(CI.B, this.light3DColor);
                this.YC(CL.W, this.light3DColor);
            }
        }

        public OC YE {
            get { return this.infoTextColor; }
            set {
                if (value.X) {
                    this.infoTextColor = EL.AB;
                } else {
                    this.infoTextColor = value;
                }
                this.YC(CL.X, this.infoTextColor);
            }
        }

        public OC ZE {
            get { return this.infoBackColor; }
            set {
                if (value.X) {
                    this.infoBackColor = EL.BB;
                } else {
                    this.infoBackColor = value;
                }
                this.YC(CL.Y, this.infoBackColor);
            }
        }

        public OC AF {
            get { return this.reservedColor; }
            set {
                if (value.X) {
                    this.reservedColor = EL.CB;
                } else {
                    this.reservedColor = value;
                }
                // Same fallback pattern, using EL.CB for slot CL.Z.
                this.YC(CL.Z, this.reservedColor);
            }
        }

        public OC BF {
            get { return this.hotTrackColor; }
            set {
                if (value.X) {
                    this.hotTrackColor = EL.DB;
                } else {
                    this.hotTrackColor = value;
                }
                this.YC(CL.AB, this.hotTrackColor);
            }
        }

        public OC CF {
            get { return this.gradientActiveCaptionColor; }
            set {
                if (value.X) {
                    this.gradientActiveCaptionColor = EL.EB;
                } else {
                    this.gradientActiveCaptionColor = value;
                }
                this.YC(CL.BB, this.gradientActiveCaptionColor);
            }
        }

        public OC DF {
            get { return this.gradientInactiveCaptionColor; }
            set {
                if (value.X) {
                    this.gradientInactiveCaptionColor = EL.FB;
                } else {
                    this.gradientInactiveCaptionColor = value;
                }
                this.YC(CL.CB, this.gradientInactiveCaptionColor);
            }
        }

        public OC EF {
            get { return this.menuHighlightColor; }
            set {
                if (value.X) {
                    this.menuHighlightColor = EL.GB;
                } else {
                    this.menuHighlightColor = value;
                }
                this.YC(CL.DB, this.menuHighlightColor);
            }
        }

        public OC FF {
            get { return this.menuBarColor; }
            set {
                if (value.X) {
                    this.menuBarColor = EL.HB;
                } else {
                    this.menuBarColor = value;
                }
                // Changing the menu bar colour does not update menuBarAlternateColor. GF keeps its
                // own value until it is assigned.
                this.YC(CL.EB, this.menuBarColor);
            }
        }

        public OC GF {
            get { return this.menuBarAlternateColor; }
            set {
                if (value.X) {
                    // The fallback copies the current FF value once, at the time of assignment.
                    // Later changes to FF do not follow through to this value.
                    this.menuBarAlternateColor = this.FF;
                } else {
                    this.menuBarAlternateColor = value;
                }
            }
        }

        public OC HF {
            get { return this.borderColor; }
            set {
                if (value.X) {
                    // Two-step fallback. Given a value with X set, the window frame colour is
                    // used, unless that colour also has X set, in which case OC.O is used. Nothing
                    // here writes to the table or to a pen.
                    this.borderColor = this.windowFrameColor.X ? OC.O : this.windowFrameColor;
                } else {
                    this.borderColor = value;
                }
            }
        }

        public OC JF {
            // Read-only views of the five brush colours, in CI order A to E across JF to NF. Each
            // returns the same field that the matching setter (QE, XE, VE, RE, WE) writes.
            get { return this.buttonFaceColor; }
        }

        public OC KF {
            get { return this.light3DColor; }
        }

        public OC LF {
            get { return this.buttonHighlightColor; }
        }

        public OC MF {
            get { return this.buttonShadowColor; }
        }

        public OC NF {
            get { return this.darkShadow3DColor; }
        }
        #endregion // Public properties
    }
}
