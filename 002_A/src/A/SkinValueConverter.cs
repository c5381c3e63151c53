/*
 * Converts skin property text to typed values and back: integers, booleans, sizes, colors,
 * paddings, images, fonts and several enumerations. Each Parse method reads one string, and the
 * matching Format, ToBase64 or ToPngBytes overload writes the value out again. All members are
 * static and share no state, so calls may come in any order. Multi-part values are split on commas
 * if the text holds any comma, otherwise on spaces, but the writers differ: sizes are written with
 * commas, colors and paddings with spaces. Bad input throws, except in the two font parsers, which
 * fall back to a default font.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using TelsaNex.VisualStyles;
using TelsaNex.OSSkin;

namespace A
{
    internal sealed class SkinValueConverter
    {

        public SkinValueConverter()
        {
        }

        #region INTEGER
        public static int ParseInt(string value)
        {
            // Uses the current culture and throws on null, non-numeric or out-of-range text, for
            // example "2147483648" overflows.
            return int.Parse(value);
        }
        public static string Format(int value)
        {
            // Writes with the current culture, the same culture ParseInt reads with, so a value
            // written on one machine reads back there.
            return Convert.ToString(value);
        }
        #endregion


        #region BOOL
        public static bool ParseBool(string value)
        {
          // Accepts "true" or "false" in any case, with surrounding whitespace; "1" or "yes"
          // throws.
          return bool.Parse(value);
        }
        public static string Format(bool value)
        {
          // Produces "True" or "False", which ParseBool reads back.
          return Convert.ToString(value);
        }
        #endregion


        #region STRING
        public static string ParseString(string value)
        {
          return value;
        }
        #endregion


        #region SIZE
        public static Size ParseSize(string value)
        {
            string[] parts;
            // A single comma switches the separator to commas only, so "16,24" and "16 24" both
            // give ["16","24"]. "16, 24" still works because int.Parse allows surrounding
            // whitespace, but "16  24" yields an empty middle part and throws.
            if (value.IndexOf(',') >= 0)
                parts = value.Split(new char[] { ',' });
            else
                parts = value.Split(new char[] { ' ' });
            // Parts after the second are ignored; fewer than two parts throws
            // IndexOutOfRangeException.
            return new Size(int.Parse(parts[0]), int.Parse(parts[1]));
        }
        public static string Format(Size value)
        {
            // Always writes the comma form, e.g. a 16 by 24 size becomes "16,24".
            return Convert.ToString(value.Width) + "," + Convert.ToString(value.Height);
        }
        #endregion


        #region STRING
        public static string Format(string value)
        {
            return value;
        }
        #endregion


        #region SIZEDOUBLE
        public static SD ParseSizeDouble(string value)
        {
            string[] parts;
            if (value.IndexOf(',') >= 0)
                parts = value.Split(new char[] { ',' });
            else
                parts = value.Split(new char[] { ' ' });
            // Same splitting rules as ParseSize; the first two integers go to the SD constructor
            // in order.
            return new SD(int.Parse(parts[0]), int.Parse(parts[1]));
        }
        public static string Format(SD value)
        {
            // Writes N then O, comma-separated, matching the order ParseSizeDouble reads.
            return Convert.ToString(value.N) + "," + Convert.ToString(value.O);
        }
        #endregion


        #region OCOLOR
        public static OC ParseOColor(string value)
        {
            string[] parts;
            if (value.IndexOf(',') >= 0)
                parts = value.Split(new char[] { ',' });
            else
                parts = value.Split(new char[] { ' ' });
            // Needs at least three parts; they go to the OC constructor in text order.
            return new OC(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]));
        }
        public static Color ParseColor(string value)
        {
            string[] parts;
            if (value.IndexOf(',') >= 0)
                parts = value.Split(new char[] { ',' });
            else
                parts = value.Split(new char[] { ' ' });
            // The three-argument FromArgb gives an opaque color and throws ArgumentException if
            // any component is outside 0 to 255; "255 0 0" gives opaque red.
            return Color.FromArgb(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]));
        }
        public static string Format(OC value)
        {
            // Writes EB, DB and CB separated by spaces, in that order.
            return Convert.ToString(value.EB) + " " + Convert.ToString(value.DB) + " " + Convert.ToString(value.CB);
        }
        public static string Format(Color value)
        {
            // Only R, G and B are written, so alpha is dropped and a translucent color reads back
            // opaque.
            return Convert.ToString(value.R) + " " + Convert.ToString(value.G) + " " + Convert.ToString(value.B);
        }
        #endregion


        #region OPADDING
        public static OJ ParsePadding(string value)
        {
            string[] parts;
            if (value.IndexOf(',') >= 0)
                parts = value.Split(new char[] { ',' });
            else
                parts = value.Split(new char[] { ' ' });
            // The constructor receives the parts in the order 0, 2, 1, 3, so "1 2 3 4" becomes new
            // OJ(1, 3, 2, 4); four parts are required.
            return new OJ(int.Parse(parts[0]), int.Parse(parts[2]), int.Parse(parts[1]), int.Parse(parts[3]));
        }
        public static string Format(OJ value)
        {
            // Writes K, M, L, N in that order, space-separated.
            return Convert.ToString(value.K) + " " + Convert.ToString(value.M) + " " + Convert.ToString(value.L) + " " + Convert.ToString(value.N);
        }
        #endregion

        #region BYTE
        public static byte[] ParseBytes(string value)
        {
            // Throws FormatException if the text is not valid base64.
            return Convert.FromBase64String(value);
        }
        public static string ToBase64(byte[] value)
        {
            return Convert.ToBase64String(value);
        }
        public static string ToBase64(Bitmap value)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // Re-encodes as PNG whatever format the bitmap was loaded from; the caller keeps
                // ownership of the bitmap.
                value.Save(stream, ImageFormat.Png);
                return ToBase64(stream.ToArray());
            }
        }
        #endregion


        #region PNG
        public static EF ParsePng(string value)
        {
            // The decoded bytes are handed straight to the EF constructor.
            return new EF(ParseBytes(value));
        }
        #endregion


        #region IMAGE
        public static Image ParseImage(string value)
        {
            // The stream stays open for the lifetime of the image, as GDI+ reads from it later.
            MemoryStream stream = new MemoryStream(ParseBytes(value));
            {
                // Color management is off and image data is not validated up front, so corrupt
                // bytes may only fail when the image is drawn.
                return Image.FromStream(stream, false, false);
            }
        }
        #endregion


        #region BYTE
        public static byte[] ToPngBytes(EF value)
        {
            // The Bitmap returned by Q is disposed here once its PNG bytes are taken.
            using (Bitmap bitmap = value.Q())
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    bitmap.Save(stream, ImageFormat.Png);
                    return stream.ToArray();
                }
            }
        }

        /// <summary>
        /// Unlike the EF overload, the bitmap is not disposed; the caller still owns it.
        /// </summary>
        public static byte[] ToPngBytes(Bitmap value)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                value.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
        #endregion


        #region STRING
        public static string ParseText(string value)
        {
          return value;
        }
        #endregion


        #region AFONT
        public static AG ParseAFont(string value)
        {
            AG font = null;
            string[] parts;
            System.Drawing.FontStyle style;
            string styleText;
            // Expected text is "Name,size" or "Name,size,style", for example "Tahoma,9,Bold".
            parts = value.Split(new char[] { ',' });
            try
            {
                style = FontStyle.Regular;
                if (parts.Length > 2)
                {
                    // Only "Bold", "Italic" and "Bold Italic" are recognized, ignoring case; any
                    // other style text, such as "Underline", leaves the style Regular.
                    styleText = parts[2].Trim();
                    if ((styleText != ""))
                    {
                        if ((string.Compare(styleText, "Bold", StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            style = FontStyle.Bold;
                        }
                        else if ((string.Compare(styleText, "Italic", StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            style = FontStyle.Italic;
                        }
                        else if ((string.Compare(styleText, "Bold Italic", StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            style = FontStyle.Bold | FontStyle.Italic;
                        }
                    }
                }
                // A missing size part, unparsable size or failing constructor all land in the
                // catch below; float.Parse uses the current culture.
                font = new AG(parts[0], float.Parse(parts[1]), style);
            }
            catch
            {
                // Any failure yields a font built from the Windows Forms default font instead of
                // an exception.
                font = new AG(Control.DefaultFont);
            }
            return font;
        }
        public static Font ParseFont(string value)
        {
            Font font = null;
            string[] parts;
            System.Drawing.FontStyle style;
            string styleText;
            parts = value.Split(new char[] { ',' });
            try
            {
                style = FontStyle.Regular;
                if (parts.Length > 2)
                {
                    styleText = parts[2].Trim();
                    if ((styleText != ""))
                    {
                        if ((string.Compare(styleText, "Bold", StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            style = FontStyle.Bold;
                        }
                        else if ((string.Compare(styleText, "Italic", StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            style = FontStyle.Italic;
                        }
                        else if ((string.Compare(styleText, "Bold Italic", StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            style = FontStyle.Bold | FontStyle.Italic;
                        }
                    }
                }
                // Same rules as ParseAFont; the size is taken as points by this constructor.
                font = new Font(parts[0], float.Parse(parts[1]), style);
            }
            catch
            {
                // The clone gives the caller its own Font instance to own and dispose.
                font = (Font)SystemFonts.DefaultFont.Clone();
            }
            return font;
        }
        #endregion


        #region STRING
        public static string Format(System.Drawing.Font value)
        {
            int size;
            if ((value.Style == System.Drawing.FontStyle.Regular))
            {
                string name = value.Name;
                string separator = ",";
                // Convert.ToInt32 rounds to the nearest integer, halves to even, so 8.25 becomes
                // 8, 8.5 becomes 8 and 9.5 becomes 10.
                size = Convert.ToInt32(value.SizeInPoints);
                return name + separator + size.ToString();
            }
            // Style text such as "Bold, Italic" has its comma removed, giving "Tahoma,8,Bold
            // Italic", which the font parsers recognize; an "Underline" style is written but reads
            // back as Regular.
            return value.Name + "," + Convert.ToInt32(value.SizeInPoints).ToString() + "," + value.Style.ToString().Replace(",", "");
        }
        #endregion


        #region ENUM
        // BkgrdType
        public static BkgrdType ParseBkgrdType(string value)
        {
            // Enum.Parse with ignoreCase true accepts names in any case, comma-separated
            // combinations and numeric strings, even numbers with no defined member; an unknown
            // name throws ArgumentException.
            return ((BkgrdType)Enum.Parse(typeof(BkgrdType), value, true));
        }
        public static string Format(BkgrdType value)
        {
          // Writes the declared member name, or a number if the value matches no member.
          return value.ToString();
        }

        // BorderType
        public static BorderType ParseBorderType(string value)
        {
            return ((BorderType)Enum.Parse(typeof(BorderType), value, true));
        }
        public static string Format(BorderType value)
        {
          return value.ToString();
        }

        // FillType
        public static FillType ParseFillType(string value)
        {
            return ((FillType)Enum.Parse(typeof(FillType), value, true));
        }
        public static string Format(FillType value)
        {
          return value.ToString();
        }

        // SizingType
        public static SizingType ParseSizingType(string value)
        {
            return ((SizingType)Enum.Parse(typeof(SizingType), value, true));
        }
        public static string Format(SizingType value)
        {
          return value.ToString();
        }

        // HorzAlign
        public static HorzAlign ParseHorzAlign(string value)
        {
            return ((HorzAlign)Enum.Parse(typeof(HorzAlign), value, true));
        }
        public static string Format(HorzAlign value)
        {
          return value.ToString();
        }

        // ContentAlign
        public static ContentAlign ParseContentAlign(string value)
        {
            return ((ContentAlign)Enum.Parse(typeof(ContentAlign), value, true));
        }
        public static string Format(ContentAlign value)
        {
          return value.ToString();
        }

        // VertAlign
        public static VertAlign ParseVertAlign(string value)
        {
            return ((VertAlign)Enum.Parse(typeof(VertAlign), value, true));
        }
        public static string Format(VertAlign value)
        {
          return value.ToString();
        }

        // OffsetType
        public static OffsetType ParseOffsetType(string value)
        {
            return ((OffsetType)Enum.Parse(typeof(OffsetType), value, true));
        }
        public static string Format(OffsetType value)
        {
          return value.ToString();
        }

        // IconEffect
        public static IconEffect ParseIconEffect(string value)
        {
            return ((IconEffect)Enum.Parse(typeof(IconEffect), value, true));
        }
        public static string Format(IconEffect value)
        {
          return value.ToString();
        }

        // TextShadowType
        public static TextShadowType ParseTextShadowType(string value)
        {
            return ((TextShadowType)Enum.Parse(typeof(TextShadowType), value, true));
        }
        public static string Format(TextShadowType value)
        {
          return value.ToString();
        }

        // ImageLayout
        public static TelsaNex.VisualStyles.ImageLayout ParseImageLayout(string value)
        {
            // Fully qualified because System.Windows.Forms, also imported here, declares its own
            // ImageLayout.
            return ((TelsaNex.VisualStyles.ImageLayout)Enum.Parse(typeof(TelsaNex.VisualStyles.ImageLayout), value, true));
        }
        public static string Format(TelsaNex.VisualStyles.ImageLayout value)
        {
          return value.ToString();
        }

        // GlyphType
        public static GlyphType ParseGlyphType(string value)
        {
            return ((GlyphType)Enum.Parse(typeof(GlyphType), value, true));
        }
        public static string Format(GlyphType value)
        {
          return value.ToString();
        }

        // ImageSelectType
        public static ImageSelectType ParseImageSelectType(string value)
        {
            return ((ImageSelectType)Enum.Parse(typeof(ImageSelectType), value, true));
        }
        public static string Format(ImageSelectType value)
        {
          return value.ToString();
        }

        // GlyphFontSizingType
        public static GlyphFontSizingType ParseGlyphFontSizingType(string value)
        {
            return ((GlyphFontSizingType)Enum.Parse(typeof(GlyphFontSizingType), value, true));
        }
        public static string Format(GlyphFontSizingType value)
        {
          return value.ToString();
        }

        // TrueSizeScalingType
        public static TrueSizeScalingType ParseTrueSizeScalingType(string value)
        {
            // Like the other enum pairs, text may use any casing, but Format always writes the
            // declared casing back.
            return ((TrueSizeScalingType)Enum.Parse(typeof(TrueSizeScalingType), value, true));
        }
        public static string Format(TrueSizeScalingType value)
        {
          return value.ToString();
        }
        #endregion

    }
}
