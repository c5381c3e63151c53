/*
 * Packs a color into one int with red in the low byte, green in the next byte and blue in the
 * third, and stores beside it the KnownColor the color came from, if it had one. EMPTY_VALUE marks
 * a color that is not set, and TRANSPARENT_VALUE is the value IsTransparent tests for. A value
 * built from a Color keeps its known color, so ToColor can return the same named color. A value
 * built from ints carries no known color, so ToColor rebuilds it from the channel bytes. Equality
 * and hashing look only at the packed int.
 */
using System;
using System.Drawing;

using TelsaNex.VisualStyles;
using A;

namespace TelsaNex.OSSkin
{
    struct OC
    {
        /// <summary>
        /// Its high byte is nonzero, so no value packed from three channels in the range 0 to 255
        /// can equal it.
        /// </summary>
        internal const int EMPTY_VALUE = 0x7F010203;
        /// <summary>
        /// Read through the masks below, this value is red 255, green 0, blue 255. Color.Fuchsia
        /// packs to the same value, which is why IsTransparent also checks the known color.
        /// </summary>
        internal const int TRANSPARENT_VALUE = 0x00FF00FF;
        internal const int TRANSPARENT_KNOWN_COLOR = (int)KnownColor.Transparent;
        /// <summary>
        /// 0xFFFF00FF is above int.MaxValue, so the cast needs unchecked and the stored value is
        /// negative.
        /// </summary>
        internal const int AUTO_VALUE = unchecked((int)0xFFFF00FF);
        internal const uint RGB_MASK = 0x00FFFFFF;
        internal const uint RED_MASK = 0x000000FF;
        internal const int NO_KNOWN_COLOR = 0;
        internal const uint GREEN_MASK = 0x0000FF00;
        internal const int GREEN_SHIFT = 8;
        internal const uint BLUE_MASK = 0x00FF0000;
        internal const int BLUE_SHIFT = 16;
        /// <summary>
        /// Holds a packed color in the red-low layout, or one of the marker constants above.
        /// </summary>
        int _value;
        /// <summary>
        /// Holds a KnownColor number, or 0 (NO_KNOWN_COLOR) when the value was built from ints.
        /// </summary>
        int _knownColorState;

        public OC(int value)
        {
            _knownColorState = 0;
            _value = value;
        }

        public OC(int r, int g, int b)
        {
            this._knownColorState = 0;
            // For example, r=0x12, g=0x34, b=0x56 gives 0x563412. The channels are not masked, so
            // a channel above 255 carries into the bits of the next channel.
            _value = (b << OC.BLUE_SHIFT) | (g << GREEN_SHIFT) | r;
        }

        public OC(Color color)
        {
            // The known color is recorded before the checks, so empty and transparent inputs also
            // keep it. For a color that is not a known color, ToKnownColor gives 0.
            _knownColorState = (int)color.ToKnownColor();
            if (color.IsEmpty)
            {
                _value = OC.EMPTY_VALUE;
                return;
            }
            if (_knownColorState == OC.TRANSPARENT_KNOWN_COLOR)
            {
                _value = OC.TRANSPARENT_VALUE;
                return;
            }
            // All other colors go through ColorTranslator.ToWin32, which drops alpha and packs the
            // channels in the same red-low layout.
            _value = ColorTranslator.ToWin32( color );
        }

        public static OC Empty = new OC(EMPTY_VALUE);
        public static OC Black = new OC(0);
        public static OC White = new OC(0x00FFFFFF);
        public static OC Red = new OC(0x000000FF);
        public static OC Transparent = new OC(TRANSPARENT_VALUE);
        public static OC Auto = new OC(AUTO_VALUE);

        public override bool Equals(object obj)
        {
            if (obj is OC)
            {
                OC c = (OC)obj;
                // Only the packed values are compared. An OC made from Color.Fuchsia therefore
                // equals OC.Transparent, even though their IsTransparent results differ.
                return _value == c._value;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return _value;
        }

        public static bool operator == (OC c1, OC c2)
        {
            return c1._value == c2._value;
        }

        public static bool operator != (OC c1, OC c2)
        {
            return !(c1._value == c2._value);
        }

        public Color ToColor()
        {
            if (_value == OC.EMPTY_VALUE)
            {
                return Color.Empty;
            }
            // Named colors are returned by name, so system colors keep following the system
            // palette. Only values without a known color reach FromArgb, which gives alpha 255.
            if (_knownColorState > OC.NO_KNOWN_COLOR)
            {
                return Color.FromKnownColor((KnownColor)_knownColorState);
            }

            int red = _value & 0xFF;
            int green = (_value >> OC.GREEN_SHIFT) & 0xFF;
            return Color.FromArgb(red, green, _b);
        }

        public static OC FromSysColor(CL index)
        {
            // The converted value is stored with no known color, so ToColor later rebuilds it from
            // its channels rather than by name.
            return new OC(SE.ToWin32((int)index));
        }

        public bool IsEmpty
        {
            get { return _value == OC.EMPTY_VALUE; }
        }

        public bool IsTransparent
        {
            // An OC made from Color.Fuchsia packs to TRANSPARENT_VALUE but keeps its Fuchsia known
            // color, so it is not reported as transparent.
            get { return (_knownColorState != (int)KnownColor.Fuchsia &&
                          _value == OC.TRANSPARENT_VALUE); }
        }

        public int Value
        {
            get { return _value; }
        }

        public int Brightness
        {
            get { return Math.Max(_r, Math.Max(_g, _b)); }
        }

        public int Saturation
        {
            get { return IK.T(_r, _g, _b); }
        }

        public byte _b
        {
            get { return (byte)((_value >> OC.BLUE_SHIFT) & 0xFF); }
        }

        public byte _g
        {
            get { return (byte)((_value >> 8) & 0xFF); }
        }

        public byte _r
        {
            get { return (byte)(_value & 0xFF); }
        }

        public bool IsSystemColor
        {
            // In KnownColor, the system colors lie before Transparent or after YellowGreen. A
            // state of 0 means no known color.
            get { return (_knownColorState != OC.NO_KNOWN_COLOR &&
                          (_knownColorState < OC.TRANSPARENT_KNOWN_COLOR || _knownColorState > (int)KnownColor.YellowGreen)); }
        }

        public KnownColor KnownColor
        {
            get { return (KnownColor)_knownColorState; }
        }

        // The engine's names for the members above, in the same order.
        public static OC N { get { return Empty; } }
        public static OC O { get { return Black; } }
        public static OC P { get { return White; } }
        public static OC R { get { return Transparent; } }
        public static bool T(OC c1, OC c2) { return c1 == c2; }
        public static bool U(OC c1, OC c2) { return c1 != c2; }
        public Color V() { return ToColor(); }
        public static OC W(CL index) { return FromSysColor(index); }
        public bool X { get { return IsEmpty; } }
        public bool Y { get { return IsTransparent; } }
        public int Z { get { return Value; } }
        public byte CB { get { return _b; } }
        public byte DB { get { return _g; } }
        public byte EB { get { return _r; } }
        public bool FB { get { return IsSystemColor; } }
        public KnownColor GB { get { return KnownColor; } }

    }
}
