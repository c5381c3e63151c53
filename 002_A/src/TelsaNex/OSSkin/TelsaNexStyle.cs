using System.Windows.Forms;

namespace TelsaNex.OSSkin
{
    /// <summary>
    /// Each value selects one complete look; the Xp, Office2007, Vista, Aero and MacOSX prefixes
    /// group variants of the same family.
    /// </summary>
    public enum SkinStyle
    {
        XpBlue,
        XpSilver,
        XpOlive,
        XpRoyale,
        Office2007Blue,
        Office2007Black,
        Office2007Silver,
        VistaBlue,
        VistaBlack,
        VistaSilver,
        VistaAero,
        AeroBlue,
        AeroBlack,
        AeroSilver,
        MacOSXAqua,
        MacOSXTiger,
        MacOSXPanther,
        MacOSXLeopard,
        MacOSXiTunes,
        MacOSXSilver,
        MacOSXBrushed
    }

    /// <summary>
    /// Chooses which windows skinning is applied to; TaggedControls limits it to controls carrying
    /// a tag, while None applies it to nothing.
    /// </summary>
    public enum TargetControls
    {
        None,
        Forms,
        Controls,
        FormsAndControls,
        TaggedControls
    }

    /// <summary>
    /// Manual means the caller applies the skin itself; Automatic lets the component apply it
    /// without an explicit call. None leaves the system colour, drawing and metric hooks off.
    /// </summary>
    public enum SkinMode
    {
        Manual,
        Automatic,
        None
    }

    public enum ToolStripRenderStyle
    {
        System,
        Professional,
        Mixed,
        OfficeBlue,
        OfficeOlive,
        OfficeSilver,
        OfficeRoyale,
        OfficeAuto
    }

    /// <summary>
    /// Values start at 1 and not 0, so a zero-initialised field never holds a valid shadow style.
    /// </summary>
    public enum ShadowStyle
    {
        /// <summary>
        /// The numbers grow with shadow weight, so a larger value means a heavier shadow.
        /// </summary>
        Small = 1,
        Medium = 2,
        Bold = 3
    }
}
