using A;
namespace TelsaNex.OSSkin
{
    #region Using directives

    using System;
    using System.Runtime.InteropServices;

    #endregion // Using directives

    /// <summary>
    /// Sequential layout keeps the fields in declaration order: alpha, then hue, saturation and
    /// brightness as ints.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct IK
    {
        /// <summary>
        /// A is the opaque alpha used by the three-argument HSV constructor.
        /// </summary>
        internal const byte A = 255;
        internal const uint B = 0x00FFFFFF;
        /// <summary>
        /// C, D and the pairs E/F, G/H, I/J are masks and shifts for a 32-bit value packed as alpha
        /// 24, blue 16, green 8, red 0.
        /// </summary>
        internal const int C = unchecked((int)0xFF000000);
        internal const int D = 24;
        internal const uint E = 0x000000FF;
        internal const int F = 0;
        internal const uint G = 0x0000FF00;
        internal const int H = 8;
        internal const uint I = 0x00FF0000;
        internal const int J = 16;

        /// <summary>
        /// Only HSV is stored, so RGB is recomputed on every V, W and X call, with integer rounding
        /// each time.
        /// </summary>
        private byte alpha;
        private int hue, saturation, brightness;

        #region Construction

        /// <summary>
        /// Constructor for a color freely chosen.
        /// </summary>
        /// <param name="alpha">Value corresponding to the alpha component.</param>
        /// <param name="red">Value corresponding to the red component.</param>
        /// <param name="green">Value corresponding to the green component.</param>
        /// <param name="blue">Value corresponding to the blue component.</param>
        public IK(byte alpha, byte red, byte green, byte blue)
        {
            // Initialize variables
            this.hue = this.saturation = this.brightness = 0;
            // Set values to the fields
            this.alpha = alpha;
            // Red, green and blue are converted to HSV here and not kept.
            RgbToHsv(red, green, blue, ref this.hue, ref this.saturation, ref this.brightness);
        }

        /// <summary>
        /// Constructor for a color from an RGB instance.
        /// </summary>
        /// <param name="rgb">Value corresponding to the RGB components.</param>
        public IK(WL rgb)
        {
            // Initialize variables
            this.hue = this.saturation = this.brightness = 0;
            // Set values to the fields
            this.alpha = rgb.DB;
            // The argument order CB, BB, AB must match RgbToHsv's red, green and blue parameters.
            RgbToHsv(rgb.CB, rgb.BB, rgb.AB, ref this.hue, ref this.saturation, ref this.brightness);
        }

        /// <summary>
        /// Constructor for a color opaque and freely chosen.
        /// </summary>
        /// <param name="h">Value corresponding to the hue component.</param>
        /// <param name="s">Value corresponding to the saturation component.</param>
        /// <param name="v">Value corresponding to the value component.</param>
        public IK(int h, int s, int v) : this(A, h, s, v) { }

        /// <summary>
        /// Constructor for a direct definition of the color, following the components argument order.
        /// </summary>
        /// <param name="alpha">Value corresponding to the alpha component.</param>
        /// <param name="hue">Value corresponding to the hue component.</param>
        /// <param name="saturation">Value corresponding to the saturation component.</param>
        /// <param name="value">Value corresponding to the value component.</param>
        public IK(byte alpha, int hue, int saturation, int value)
        {
            // The values are stored without the clamping the AB, BB and CB setters apply, so
            // callers must pass values in range.
            this.alpha = alpha;
            this.hue = hue;
            this.saturation = saturation;
            this.brightness = value;
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <remarks>The method is a direct override of <see cref="Object.Equals(object)"/></remarks>
        /// <param name="obj">Another object to compare to.</param>
        /// <returns> 
        /// <para><see langword="True"/> if <paramref name="obj"/> and this instance are the same type and 
        ///       represent the same value otherwise, <see langword="false"/>.</para>
        /// </returns>
        public override bool Equals(object obj) {
            // If some object is other "bounded" class type
            if (obj is IK) {
                // Unbox the object
                IK cobj = (IK) obj;
                // Compare fields
                return this.hue == cobj.hue && this.saturation == cobj.saturation && this.brightness == cobj.brightness;
            }
            // Not a bounded type object
            return false;
        }

        /// <summary>
        /// Redefines the GetHashCode (an internal not specified direct implementation based on the fields value of 
        /// the structure) for better performance on container classes like <see cref="System.Collections.Hashtable"/>.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code for the color managed by the structure.
        /// </returns>
        public override int GetHashCode() {
            // The fields overlap when packed: saturation (0-255) shifted by 8 and brightness
            // (0-255) fill bits 0-15, and hue (0-359) takes bit 18 and up, so this is only a hash.
            return this.hue << 18 | this.saturation << 8 | this.brightness;
        }

        /// <summary>
        /// Determines whether two ColorHSV structures are equal.
        /// </summary>
        /// <returns>
        /// <see langword="True"/> if the current ColorHSV is the equal; otherwise, <see langword="False"/>.
        /// </returns>
        public static bool O(IK x, IK y) {
            // Alpha is not compared here or in Equals, so two colors that differ only in
            // transparency count as equal.
            return x.hue == y.hue && x.saturation == y.saturation && x.brightness == y.brightness;
        }

        /// <summary>
        /// Determines whether two ColorHSV structures are not equal.
        /// </summary>
        /// <returns>
        /// <see langword="True"/> if the current ColorHSV is not equal; otherwise, <see langword="False"/>.
        /// </returns>
        public static bool P(IK x, IK y) {
            return x.hue != y.hue || x.saturation != y.saturation || x.brightness != y.brightness;
        }

        /// <summary>
        /// Convert an HSV triple to a RGB triple.
        /// </summary>
        /// <param name="h">0 to 359</param>
        /// <param name="s">0 to 255</param>
        /// <param name="v">0 to 255</param>
        /// <param name="r">0 to 255</param>
        /// <param name="g">0 to 255</param>
        /// <param name="b">0 to 255</param>
        private void HsvToRgb(int h, int s, int v, ref int r, ref int g, ref int b)
        {
            // Unstaurated
            if (s == 0)
            {
                // With no saturation the color is a grey whose three channels all equal v; hue is
                // ignored.
                r = g = b = v;
            }
            // Staurated
            else
            {
                // Hue 0 - 359
                int hh = (h << 8) / (360 / 6);
                // hh holds the hue in 60-degree sectors with 8 fraction bits. Example: h=90 gives
                // (90<<8)/60=384, so sector j=1 and fraction i=128.
                int i = hh & 255;
                int j = hh >> 8;

                // p is the lowest channel. Example: v=200, s=255 gives p=0.
                int p = (v * (255 - s)) / 255;
                int q = (v * (255 - ((s * i) >> 8))) / 255;
                int t = (v * (255 - ((s * (256 - i)) >> 8))) / 255;

                // Hues of 360 or more give j=6 and fall to black; the AB setter keeps the hue in
                // range.
                switch (j)
                {
                    case 0:
                        r = v; g = t; b = p;
                        break;
                    case 1:
                        r = q; g = v; b = p;
                        break;
                    case 2:
                        r = p; g = v; b = t;
                        break;
                    case 3:
                        r = p; g = q; b = v;
                        break;
                    case 4:
                        r = t; g = p; b = v;
                        break;
                    case 5:
                        r = v; g = p; b = q;
                        break;
                    default:
                        r = g = b = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Convert an RGB triple to a HSV triple.
        /// </summary>
        /// <param name="red">0 to 255 as input</param>
        /// <param name="green">0 to 255 as input</param>
        /// <param name="blue">0 to 255 as input</param>
        /// <param name="hue">0 to 359 as output</param>
        /// <param name="saturation">0 to 255 as output</param>
        /// <param name="brightness">0 to 255 as output</param>
        private void RgbToHsv(int red, int green, int blue, ref int hue, ref int saturation, ref int brightness)
        {
            // Uses the same fixed-point hue steps as S: 256 units per 60 degrees, with offsets 0,
            // 512 and 1024 for the red, green and blue maxima.
            int h;
            int s;
            int v;

            int max = Math.Max(red, Math.Max(green, blue));
            int min = Math.Min(red, Math.Min(green, blue));
            int delta = max - min;
            // Value
            v = max;				
            // Saturation
            // Avoid divide by zero
            if (max != 0) {
                // Example: (255,128,0) gives delta 255 and s = 255*255/255 = 255.
                s = (255 * delta) / max;	
            } else {
                s = 0;
            }
            // Hue
            if (s == 0)	{
                // Undefined hue, grey
                h = 0;	
            } else {
                // Equal to some color
                if (red == max) {
                    // Example: (255,128,0) gives h = (128<<8)/255 = 128, then (128*60)>>8 = 30
                    // degrees.
                    h = ((green - blue) << 8) / delta;	// between yellow & magenta
                } else if (green == max) {
                    h = 512 + (((blue - red) << 8) / delta);	// between cyan & yellow
                } else if (blue == max) {
                    h = 1024 + (((red - green) << 8) / delta);	// between magenta & cyan
                } else {
                    h = 0;
                }
                // Degrees
                // Convert to 0-360 degree range
                h = (h * 60) >> 8;	
                // Normalize to positive numbers
                if (h < 0) {
                    // A negative value happens when red is the maximum and blue is above green,
                    // which gives magenta-side hues.
                    h += 360;	
                }
            }
            hue = h;
            saturation  = s;
            brightness = v;
        }

        /// <summary>
        /// Converts 8-bit red, green and blue values to a hue measurement.
        /// </summary>
        /// <param name="red">8-bit red component value.</param>
        /// <param name="green">8-bit green component value.</param>
        /// <param name="blue">8-bit blue component value.</param>
        /// <returns>
        /// The hue value measurement.
        /// </returns>
        public static int S(int red, int green, int blue) {
            // Calculate maximum and minimum values
            int b = Math.Max(red, Math.Max(green, blue));
            // This repeats the RgbToHsv hue arithmetic so the hue can be computed without building
            // an IK.
            int c = Math.Min(red, Math.Min(green, blue));
            int d = b - c;
            // Calculate the saturation
            int s;
            if (b != 0) {
                // Saturation is needed only to decide whether the color is grey; the value itself
                // is not returned.
                s = (255 * d) / b;	
            } else {
                s = 0;
            }
            // Calculate the hue
            int h;
            if (s == 0)	{
                // Undefined hue, grey
                h = 0;	
            } else {
                // Equal to some color
                if (red == b) {
                    h = ((green - blue) << 8) / d;	// between yellow & magenta
                } else if (green == b) {
                    h = 512 + (((blue - red) << 8) / d);	// between cyan & yellow
                } else if (blue == b) {
                    h = 1024 + (((red - green) << 8) / d);	// between magenta & cyan
                } else {
                    h = 0;
                }
                // Convert to 0-360 degree range
                h = (h * 60) >> 8;	
                // Normalize to positive numbers
                if (h < 0) {
                    h += 360;	
                }
            }
            // Return the result
            return h;
        }

        /// <summary>
        /// Converts 8-bit red, green and blue values to a saturation measurement.
        /// </summary>
        /// <param name="red">8-bit red component value.</param>
        /// <param name="green">8-bit green component value.</param>
        /// <param name="blue">8-bit blue component value.</param>
        /// <returns>
        /// The saturation value measurement.
        /// </returns>
        public static int T(int red, int green, int blue) {
            // Get the maximum and minimum color values
            int max = Math.Max(red, Math.Max(green, blue));
            // Same saturation formula as RgbToHsv; black returns 0 instead of dividing by zero.
            int min = Math.Min(red, Math.Min(green, blue));
            // If maximum not equal zero
            if (max != 0) {
                // Return the result
                return 255 * (max - min) / max;
            }
            // Not a valid value
            return 0;
        }

        /// <summary>
        /// Converts 8-bit red, green and blue values to a value measurement.
        /// </summary>
        /// <param name="red">8-bit red component value.</param>
        /// <param name="green">8-bit green component value.</param>
        /// <param name="blue">8-bit blue component value.</param>
        /// <returns>
        /// The value measurement.
        /// </returns>
        public static int U(int red, int green, int blue) {
            // The HSV value is simply the largest channel.
            return Math.Max(red, Math.Max(green, blue));
        }

        /// <summary>
        /// Converts current instance to an RGB color object.
        /// </summary>
        /// <returns>
        /// The object with the 8-bit color.
        /// </returns>
        public WL V() {
            // Calculate the RGB triple
            int r = 0, g = 0, b = 0;
            // The HSV to RGB round trip uses integer steps, so the RGB values may differ from the
            // original ones by a small amount.
            HsvToRgb(this.hue, this.saturation, this.brightness, ref r, ref g, ref b);
            // Return the RGB structure
            return new WL((byte) this.alpha, (byte) r, (byte) g, (byte) b);
        }

        /// <summary>
        /// Calculates the <see cref="Int32"/> compressed value of the color.
        /// </summary>
        public int W() {
            // Calculate the RGB triple
            int r = 0, g = 0, b = 0;
            // Packed with red in the lowest byte and alpha in the highest, the native
            // COLORREF-style order.
            HsvToRgb(this.hue, this.saturation, this.brightness, ref r, ref g, ref b);
            // Return the value
            return this.alpha << IK.D | b << IK.J | g << IK.H | r;
        }

        /// <summary>
        /// Calculates the <see cref="UInt32"/> value of the color.
        /// </summary>
        public uint X {
            get {
                // Calculate the RGB triple
                int r = 0, g = 0, b = 0;
                HsvToRgb(this.hue, this.saturation, this.brightness, ref r, ref g, ref b);
                // Same layout as W, but alpha is shifted as a uint so an alpha of 128 or more does
                // not make the result negative.
                return (uint) this.alpha << IK.D | (uint)(b << IK.J) | (uint) (g << IK.H) | (uint) r;
            }
        }

        /// <summary>
        /// Returns whether the color is considered light or dark according to current saturation level.
        /// </summary>
        public bool Y {
            // True only for nearly grey colors, with a saturation of 0 to 4.
            get { return this.saturation < 5;  }
        }
        #endregion // Methods

        #region Properties

        /// <summary>
        /// Gets or sets the alpha component of the color.
        /// </summary>
        public byte Z {
            get { return this.alpha; }
            set { this.alpha = value; }
        }

        /// <summary>
        /// Gets or sets the 'Hue' component of the color that are in the 0 to 359 range.
        /// </summary>
        /// <value>
        /// Value corresponding to the 'Hue' component in the 0 to 359 range.
        /// </value>
        public int AB {
            get { return this.hue; }
            set {
                this.hue = value;
                // Values above 359 wrap around modulo 360, so an input of 720 gives 0.
                if (this.hue > 359) {
                    this.hue %= 360;
                }
                if (this.hue < 0) {
                    // Wraps modulo 360; an input of -1 gives 359, and any negative value lands
                    // in range.
                    this.hue = (this.hue % 360 + 360) % 360;
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Saturation' component of the color that are in de 0 to 255 range.
        /// </summary>
        /// <value>
        /// Values corresponding to the 'Saturation' component in the 0 to 255 range.
        /// </value>
        public int BB {
            get { return this.saturation; }
            set {
                this.saturation = value;
                if (this.saturation > 255) {
                    // Clamped rather than wrapped, unlike hue.
                    this.saturation = 255;
                }
                if (this.saturation < 0) {
                    this.saturation = 0;
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Value' component of the color that are in de 0 to 255 range.
        /// </summary>
        /// <value>
        /// Values corresponding to the 'Value' component in the 0 to 255 range.
        /// </value>
        public int CB {
            get { return this.brightness;  }
            set {
                this.brightness = value;
                if  (this.brightness > 255) {
                    this.brightness = 255;
                }
                if (this.brightness < 0) {
                    this.brightness = 0;
                }
            }
        }
        #endregion // Properties
    }
}
