/*
 * Holds one OC per CL code, each made by OC.W once when the class initializes and listed from CL.A
 * to CL.EB. B(code) indexes the array by the code's integer value. B(KnownColor) first converts
 * through DL.E, so KnownColors that share a code return the same OC instance.
 */
using System.Drawing;
using TelsaNex.OSSkin;

namespace A
{
    /// <summary>
    /// The colors of all color codes, indexed by code.
    /// </summary>
    internal sealed class EL
    {
        private static OC[] colors = new OC[] {
            OC.W(CL.A), OC.W(CL.B), OC.W(CL.C), OC.W(CL.D), OC.W(CL.E),
            OC.W(CL.F), OC.W(CL.G), OC.W(CL.H), OC.W(CL.I), OC.W(CL.J),
            OC.W(CL.K), OC.W(CL.L), OC.W(CL.M), OC.W(CL.N), OC.W(CL.O),
            OC.W(CL.P), OC.W(CL.Q), OC.W(CL.R), OC.W(CL.S), OC.W(CL.T),
            OC.W(CL.U), OC.W(CL.V), OC.W(CL.W), OC.W(CL.X), OC.W(CL.Y),
            OC.W(CL.Z), OC.W(CL.AB), OC.W(CL.BB), OC.W(CL.CB), OC.W(CL.DB),
            OC.W(CL.EB)
        };

        public static OC B(CL code)
        {
            return colors[(int)code];
        }

        public static OC B(System.Drawing.KnownColor color)
        {
            // Example: KnownColor.ButtonFace and KnownColor.Control both map to CL.P, so both
            // return one shared OC.
            return colors[(int)DL.E(color)];
        }

        /// <summary>
        /// Returns the array itself rather than a copy, so a write through C changes what every
        /// later lookup returns.
        /// </summary>
        public static OC[] C { get { return colors; } }

        /// <summary>
        /// D reads index 0, the entry built from CL.A. Each following property is one slot further,
        /// ending with HB at index 30, built from CL.EB.
        /// </summary>
        public static OC D { get { return colors[0]; } }
        public static OC E { get { return colors[1]; } }
        public static OC F { get { return colors[2]; } }
        public static OC G { get { return colors[3]; } }
        public static OC H { get { return colors[4]; } }
        public static OC I { get { return colors[5]; } }
        public static OC J { get { return colors[6]; } }
        public static OC K { get { return colors[7]; } }
        public static OC L { get { return colors[8]; } }
        public static OC M { get { return colors[9]; } }
        public static OC N { get { return colors[10]; } }
        public static OC O { get { return colors[11]; } }
        public static OC P { get { return colors[12]; } }
        public static OC Q { get { return colors[13]; } }
        public static OC R { get { return colors[14]; } }
        public static OC S { get { return colors[15]; } }
        public static OC T { get { return colors[16]; } }
        public static OC U { get { return colors[17]; } }
        public static OC V { get { return colors[18]; } }
        public static OC W { get { return colors[19]; } }
        public static OC X { get { return colors[20]; } }
        public static OC Y { get { return colors[21]; } }
        public static OC Z { get { return colors[22]; } }
        public static OC AB { get { return colors[23]; } }
        public static OC BB { get { return colors[24]; } }
        public static OC CB { get { return colors[25]; } }
        public static OC DB { get { return colors[26]; } }
        public static OC EB { get { return colors[27]; } }
        public static OC FB { get { return colors[28]; } }
        public static OC GB { get { return colors[29]; } }
        public static OC HB { get { return colors[30]; } }
    }
}
