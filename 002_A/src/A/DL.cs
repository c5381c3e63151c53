/*
 * Builds two lookup tables once in the static constructor: colorCodes is indexed by the KnownColor
 * value masked to its low six bits, and knownColors is indexed by CL code. E and F only read these
 * tables. Some KnownColors share a code, and because Map writes both directions the later call
 * wins in knownColors, so F(CL.P) gives ButtonFace rather than Control.
 */
using System.Drawing;

namespace A
{
    /// <summary>
    /// Maps system KnownColor values to color codes and back.
    /// </summary>
    internal sealed class DL
    {
        /// <summary>
        /// The mask keeps indexes within 0 to 63, so the table has 64 slots. The system colors
        /// ActiveBorder to WindowText (1 to 26) and ButtonFace to MenuHighlight (168 to 174, masked
        /// to 40 to 46) do not collide.
        /// </summary>
        private const int KnownColorMask = 63;
        /// <summary>
        /// Codes 0 to 30, the same count as the entries in EL's colors array.
        /// </summary>
        private const int ColorCodeCount = 31;

        private static int[] colorCodes; // map from KnownColor
        private static int[] knownColors; // map from color code

        static DL()
        {
            colorCodes = new int[KnownColorMask + 1]; // map from KnownColor
            knownColors = new int[ColorCodeCount]; // map from color code

            Map(KnownColor.ActiveBorder, CL.K);
            Map(KnownColor.ActiveCaption, CL.C);
            Map(KnownColor.ActiveCaptionText, CL.J);
            Map(KnownColor.AppWorkspace, CL.M);
            Map(KnownColor.Control, CL.P);
            Map(KnownColor.ControlDark, CL.Q);
            Map(KnownColor.ControlDarkDark, CL.V);
            Map(KnownColor.ControlLight, CL.W);
            Map(KnownColor.ControlLightLight, CL.U);
            Map(KnownColor.ControlText, CL.S);
            Map(KnownColor.Desktop, CL.B);
            Map(KnownColor.GrayText, CL.R);
            Map(KnownColor.Highlight, CL.N);
            Map(KnownColor.HighlightText, CL.O);
            Map(KnownColor.HotTrack, CL.AB);
            Map(KnownColor.InactiveBorder, CL.L);
            Map(KnownColor.InactiveCaption, CL.D);
            Map(KnownColor.InactiveCaptionText, CL.T);
            Map(KnownColor.Info, CL.Y);
            Map(KnownColor.InfoText, CL.X);
            Map(KnownColor.Menu, CL.E);
            Map(KnownColor.MenuText, CL.H);
            Map(KnownColor.ScrollBar, CL.A);
            Map(KnownColor.Window, CL.F);
            Map(KnownColor.WindowFrame, CL.G);
            Map(KnownColor.WindowText, CL.I);
            Map(KnownColor.ButtonFace, CL.P);
            Map(KnownColor.ButtonHighlight, CL.U);
            Map(KnownColor.ButtonShadow, CL.Q);
            Map(KnownColor.GradientActiveCaption, CL.BB);
            Map(KnownColor.GradientInactiveCaption, CL.CB);
            Map(KnownColor.MenuBar, CL.EB);
            Map(KnownColor.MenuHighlight, CL.DB);
        }

        private static void Map(System.Drawing.KnownColor color, CL code)
        {
            // Example: ButtonFace (168) gives 168 & 63 = 40, so colorCodes[40] holds CL.P's value,
            // and knownColors at that code is overwritten with ButtonFace.
            colorCodes[(int)color & KnownColorMask] = (int)code;
            knownColors[(int)code] = (int)color;
        }

        public static CL E(System.Drawing.KnownColor color)
        {
            return (CL)(colorCodes[(int)color & KnownColorMask]);
        }

        public static System.Drawing.KnownColor F(CL code)
        {
            return (System.Drawing.KnownColor)(knownColors[(int)code]);
        }
    }
}
