/*
 * Holds the settings of one skin part or state: image and glyph files, many colors, sizes, counts,
 * and enum modes for background, sizing, alignment and shadows. Callers set the properties and
 * bInitialized, then call processValues. processValues fills in defaults for settings still
 * Undefined, 0 or empty, and works out the transparency flags and colors from whichever image
 * files are present. The PC owns its EF image files, AG margins and cached WD font objects. It
 * disposes each of these when a setter replaces it, and disposes all of them in Dispose. The
 * getters and setters otherwise pass values straight through with no checks.
 */
using System;
using System.Drawing;

using TelsaNex.VisualStyles;
using A;

namespace TelsaNex.OSSkin
{
    sealed class PC : IDisposable
    {
        internal const int IMAGE_FILE_COUNT = 6;
        internal const int SHADOW_OFFSET = 2;
        internal const int DEFAULT_IMAGE_COUNT = 1;
        /// <summary>
        /// Caches a WD built from _svrColor by getFontHighlight. This PC owns it and disposes it
        /// when the color changes or in Dispose.
        /// </summary>
        WD _fontHighlight;
        /// <summary>
        /// Caches a WD built from _svrShadowColor by getFontShadow, with the same ownership as
        /// _fontHighlight.
        /// </summary>
        WD _fontShadow;
        /// <summary>
        /// Refers to another PC through selfReference2 and ZE. Dispose only clears this reference
        /// and never disposes that PC.
        /// </summary>
        PC _state_class;
        string _name;
        /// <summary>
        /// processValues does nothing while this flag is false.
        /// </summary>
        bool _bInitialized;
        /// <summary>
        /// Set by Dispose so that any later call skips the release code.
        /// </summary>
        bool _bDisposed;
        /// <summary>
        /// Written by checkTransparency for the glyph file, or for the base image used in its
        /// place. Setting it before processValues forces transparency on.
        /// </summary>
        bool _glyphTransparent;
        bool _glyphOnly;
        /// <summary>
        /// processValues resets this to false on every run of an initialized PC.
        /// </summary>
        bool _IgnoreTileImages;
        bool _autoSize;
        bool _borderOnly;
        /// <summary>
        /// Written by checkTransparency for the one part image chosen in processValues. Like
        /// _glyphTransparent, it may be set beforehand.
        /// </summary>
        bool _transparent;
        bool _composited;
        bool _bgFill;
        bool _mirrorImage;
        bool _uniformSizing;
        bool _integralSizing;
        bool _sourceGrow;
        bool _sourceShrink;
        /// <summary>
        /// For image backgrounds, processValues raises a 0 here to 1.
        /// </summary>
        int _imageCount;
        int _alphaLevel;
        int _borderSize;
        int _roundCornerWidth;
        int _roundCornerHeight;
        int _gradientRatio1;
        int _gradientRatio2;
        int _gradientRatio3;
        int _gradientRatio4;
        int _gradientRatio5;
        int _progressChunkSize;
        int _progressSpaceSize;
        int _saturation;
        int _textBorderSize;
        int _alphaThreshold;
        int _width;
        int _height;
        int _minDpi2;
        int _minDpi3;
        int _minDpi4;
        int _minDpi5;
        int _textGlowSize;
        int _framesPerSecond;
        int _pixelsPerFrame;
        int _glyphIndex;
        int _trueSizeStretchMark;
        int _minDpi1;
        AG _image_text_margin;
        AG _image_text_padding;
        /// <summary>
        /// Every EF field is owned by this PC. Its setter disposes the old file, and Dispose
        /// disposes whatever is still held.
        /// </summary>
        EF _glyph_file;
        EF _imagefile;
        EF _imagefile1;
        EF _imagefile2;
        EF _imagefile3;
        EF _imagefile4;
        EF _imagefile5;
        EF _selectimagefile;
        String _selectimagename;
        String _glyph_fontfile;
        String _glyph_fontname;
        String _imagename;
        String _imagename1;
        String _imagename2;
        String _imagename3;
        String _imagename4;
        String _imagename5;
        SD _dropShadow;
        SD _text_shadow;
        SD _shadow;
        Size _Margin;
        Size _glyph_size;
        Size _glyph_fontsize;
        Size _imageoffset;
        Size _image_size;
        Size _pTExtent;
        Size _textoffset;
        OJ _border_color;
        OJ _fill_color;
        OJ _font_color;
        /// <summary>
        /// Every OC field is set to OC.Empty in the constructor. Only a non-empty value counts as
        /// set in processValues and the font getters.
        /// </summary>
        OC _Accent;
        OC _background_color;
        OC _background_color1;
        OC _background_color2;
        OC _edge_light_color;
        OC _edge_highlight_color;
        OC _edge_shadow_color;
        OC _edge_dkshadow_color;
        OC _edge_filltone_color;
        OC _glyphTransparentColor;
        OC _FontNormalTextColor;
        OC _FontNormalTextHotColor;
        OC _FontNormalTextPressedColor;
        OC _FontNormalTextDisabledColor;
        OC _FontNormalTextSelectedColor;
        OC _FontNormalTextSelectedHotColor;
        OC _FontNormalTextSelectedPressedColor;
        OC _FontNormalTextSelectedDisabledColor;
        OC _textShadowColor;
        OC _textBorderColor;
        OC _transparentColor;
        OC _glowColor;
        OC _shadowColor;
        OC _glyphTextColor;
        /// <summary>
        /// Backs fontHighlightColor and BI. getFontHighlight builds _fontHighlight from this color.
        /// </summary>
        OC _svrColor;
        /// <summary>
        /// Backs fontShadowColor and CI. getFontShadow builds _fontShadow from this color.
        /// </summary>
        OC _svrShadowColor;
        OC _AccentTextShadowColor;
        OC _AccentTextHilightColor;
        /// <summary>
        /// The constructor sets every enum field to Undefined. processValues replaces some of them
        /// with defaults.
        /// </summary>
        BkgrdType _background_type;
        BorderType _border_type;
        FillType _fill_type;
        SizingType _sizing_type;
        HorzAlign _horz_align;
        ContentAlign _content_align;
        VertAlign _vert_align;
        OffsetType _offset_type;
        IconEffect _icon_effect;
        TextShadowType _text_shadow_type;
        ImageLayout _image_layout;
        GlyphType _glyph_type;
        ImageSelectType _imageselecttype;
        GlyphFontSizingType _glyph_fontsizing;
        TrueSizeScalingType _trueSizeScaling;

        /// <summary>
        /// Each enum and OC field is set explicitly here. A default OC has _value 0, which equals
        /// OC.Black and is not empty. Without these lines, processValues would treat an unset
        /// background color as black and choose BorderFill. Int fields start at 0, bool fields at
        /// false and references at null.
        /// </summary>
        public PC(string name)
        {
            _name = name;
            _background_type = BkgrdType.Undefined;
            _border_type = BorderType.Undefined;
            _fill_type = FillType.Undefined;
            _sizing_type = SizingType.Undefined;
            _horz_align = HorzAlign.Undefined;
            _content_align = ContentAlign.Undefined;
            _vert_align = VertAlign.Undefined;
            _offset_type = OffsetType.Undefined;
            _icon_effect = IconEffect.Undefined;
            _text_shadow_type = TextShadowType.Undefined;
            _image_layout = ImageLayout.Undefined;
            _glyph_type = GlyphType.Undefined;
            _imageselecttype = ImageSelectType.Undefined;
            _glyph_fontsizing = GlyphFontSizingType.Undefined;
            _trueSizeScaling = TrueSizeScalingType.Undefined;
            _Accent = OC.Empty;
            _background_color = OC.Empty;
            _background_color1 = OC.Empty;
            _background_color2 = OC.Empty;
            _edge_light_color = OC.Empty;
            _edge_highlight_color = OC.Empty;
            _edge_shadow_color = OC.Empty;
            _edge_dkshadow_color = OC.Empty;
            _edge_filltone_color = OC.Empty;
            _glyphTransparentColor = OC.Empty;
            _FontNormalTextColor = OC.Empty;
            _FontNormalTextHotColor = OC.Empty;
            _FontNormalTextPressedColor = OC.Empty;
            _FontNormalTextDisabledColor = OC.Empty;
            _FontNormalTextSelectedColor = OC.Empty;
            _FontNormalTextSelectedHotColor = OC.Empty;
            _FontNormalTextSelectedPressedColor = OC.Empty;
            _FontNormalTextSelectedDisabledColor = OC.Empty;
            _textShadowColor = OC.Empty;
            _textBorderColor = OC.Empty;
            _transparentColor = OC.Empty;
            _glowColor = OC.Empty;
            _shadowColor = OC.Empty;
            _glyphTextColor = OC.Empty;
            _svrColor = OC.Empty;
            _svrShadowColor = OC.Empty;
            _AccentTextHilightColor = OC.Empty;
            _AccentTextShadowColor = OC.Empty;
        }

        public void Dispose()
        {
            // Finalization is suppressed after the managed release, so the finalizer does not run
            // again for this object.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        internal void Dispose(bool disposing)
        {
            // All the work is inside this branch, so the finalizer's call with false releases
            // nothing. _bDisposed makes a second Dispose do nothing.
            if ((disposing && !_bDisposed))
            {
                if (_fontHighlight != null)
                {
                    _fontHighlight.Dispose();
                }
                if (_fontShadow != null)
                {
                    _fontShadow.Dispose();
                }
                if (_glyph_file != null)
                {
                    _glyph_file.Dispose();
                }
                if (_imagefile != null)
                {
                    _imagefile.Dispose();
                }
                if (_imagefile1 != null)
                {
                    _imagefile1.Dispose();
                }
                if (_imagefile2 != null)
                {
                    _imagefile2.Dispose();
                }
                if (_imagefile3 != null)
                {
                    _imagefile3.Dispose();
                }
                if (_imagefile4 != null)
                {
                    _imagefile4.Dispose();
                }
                if (_selectimagefile != null)
                {
                    _selectimagefile.Dispose();
                }
                if (_imagefile5 != null)
                {
                    _imagefile5.Dispose();
                }
                if (_image_text_padding != null)
                {
                    _image_text_padding.Dispose();
                }
                if (_image_text_margin != null)
                {
                    _image_text_margin.Dispose();
                }
                // The references are cleared after disposing so that getters return null rather
                // than disposed objects. _state_class is only dropped here, not disposed.
                _state_class = null;
                _image_text_padding = null;
                _image_text_margin = null;
                _glyph_file = null;
                _imagefile = null;
                _imagefile1 = null;
                _imagefile2 = null;
                _imagefile3 = null;
                _imagefile4 = null;
                _selectimagefile = null;
                _imagefile5 = null;
                _fontHighlight = null;
                _fontShadow = null;
                _bDisposed = true;
            }
        }

        /// <summary>
        /// Runs only when Dispose was never called. It passes false, so nothing is released.
        /// </summary>
        ~PC()
	    {
            Dispose(false);
        }

        public override string ToString()
        {
            // Returns the string given to the constructor or the name setter, which may be null.
            return _name;
        }

        /// <summary>
        /// Fills in settings the data left open, then sets both transparency flags and colors. It
        /// works on this PC's own fields in place, so a second run starts from values the first run
        /// already rewrote. The background type is resolved first because the image defaults and
        /// glyph choice below depend on it.
        /// </summary>
        internal void processValues()
        {
            // Before bInitialized is set, every field is left untouched, including
            // _IgnoreTileImages.
            if ((!_bInitialized))
            {
                return;
            }
            _IgnoreTileImages = false;
            // If the type is Undefined and a glyph file exists, the background becomes ImageFile.
            // With no glyph file, it stays Undefined for the color check below.
            if ((_background_type == BkgrdType.Undefined))
            {
                if ((_glyph_file != null))
                {
                    _background_type = BkgrdType.ImageFile;
                }
            }
            else if ((_background_type == BkgrdType.ImageFile))
            {
                // An ImageFile background with neither a glyph file nor a base image is set back
                // to Undefined. The color check below can then still turn it into BorderFill.
                if (((_glyph_file == null) 
                            && (_imagefile == null)))
                {
                    _background_type = BkgrdType.Undefined;
                }
            }
            else if (((_background_type == BkgrdType.BorderFill) 
                        && _background_color.IsEmpty
                        && (_borderSize == 0)
                        && (_glyph_file != null)))
            {
                // A BorderFill with no background color, a border size of 0 and a glyph file has
                // nothing to fill or outline, so it is drawn from the image instead.
                _background_type = BkgrdType.ImageFile;
            }
            if ((_background_type == BkgrdType.Undefined))
            {
                // For example, an Undefined type with only background_color1 set becomes
                // BorderFill. With all three colors empty, it stays Undefined.
                if ((!_background_color2.IsEmpty
                            || (!_background_color.IsEmpty 
                            || !_background_color1.IsEmpty)))
                {
                    _background_type = BkgrdType.BorderFill;
                }
            }
            // Only values still Undefined or 0 are replaced, so explicit settings are kept. The
            // image count of 1 equals DEFAULT_IMAGE_COUNT.
            if ((_background_type == BkgrdType.ImageFile))
            {
                if ((_image_layout == ImageLayout.Undefined))
                {
                    _image_layout = ImageLayout.Horizontal;
                }
                if ((_sizing_type == SizingType.Undefined))
                {
                    _sizing_type = SizingType.Stretch;
                }
                if ((_imageCount == 0))
                {
                    _imageCount = 1;
                }
            }
            // A set shadow color with _text_shadow.I false turns any type other than None,
            // including Undefined, into Single. An explicit None is kept.
            if ((!_textShadowColor.IsEmpty 
                        && !_text_shadow.I
                        && (_text_shadow_type != TextShadowType.None)))
            {
                _text_shadow_type = TextShadowType.Single;
            }
            // The glyph file decides glyph transparency. The base image stands in for it only when
            // there is no glyph file and no stock glyph type is set.
            if ((_glyph_file != null))
            {
                checkTransparency(_glyph_file, ref _glyphTransparent, ref _glyphTransparentColor);
            }
            else if (((_imagefile != null) 
                        && (_glyph_type == GlyphType.Undefined)))
            {
                checkTransparency(_imagefile, ref _glyphTransparent, ref _glyphTransparentColor);
            }
            // Only the first file present is checked, in the order select, 1, 2, 3, 4, then the
            // base image. image_file5 is not in this chain. The early returns come after every
            // other step, so those steps always run.
            if ((_selectimagefile != null))
            {
                checkTransparency(_selectimagefile, ref _transparent, ref _transparentColor);
                return;
            }
            if ((_imagefile1 != null))
            {
                checkTransparency(_imagefile1, ref _transparent, ref _transparentColor);
                return;
            }
            if ((_imagefile2 != null))
            {
                checkTransparency(_imagefile2, ref _transparent, ref _transparentColor);
                return;
            }
            if ((_imagefile3 != null))
            {
                checkTransparency(_imagefile3, ref _transparent, ref _transparentColor);
                return;
            }
            if ((_imagefile4 != null))
            {
                checkTransparency(_imagefile4, ref _transparent, ref _transparentColor);
                return;
            }
            if ((_imagefile != null))
            {
                checkTransparency(_imagefile, ref _transparent, ref _transparentColor);
            }
        }

        /// <summary>
        /// Updates one flag and color pair from a file. Per-pixel alpha comes first, then a flag
        /// already set, then the file's own transparent color. When none of these apply, both refs
        /// keep their values.
        /// </summary>
        private void checkTransparency(EF _pFile, ref bool _transparentFlag, ref OC _transColor)
        {
            if ((_pFile.HasPerPixelAlpha))
            {
                // Alpha overrides everything: the color is cleared to Empty, even one that was set
                // explicitly.
                _transparentFlag = true;
                _transColor = OC.Empty;
                return;
            }
            if (_transparentFlag)
            {
                // Transparency was already on, so an explicit color is kept. Only an empty color
                // is filled with OC.Transparent.
                if ((_transColor.IsEmpty))
                {
                    _transColor = OC.Transparent;
                }
            }
            else if ((_pFile.HasTransColor))
            {
                // Transparency is switched on here only because the file reports a transparent
                // color.
                _transparentFlag = true;
                _transColor = OC.Transparent;
            }
        }

        /// <summary>
        /// Returns a WD for fontHighlightColor, building it on first use and rebuilding it when the
        /// color changes. Returns null while the color is empty, but any cached WD stays in place
        /// until a rebuild or Dispose. The returned object remains owned by this PC.
        /// </summary>
        public WD getFontHighlight()
        {
            if (_svrColor.IsEmpty)
            {
                return (null);
            }
            if (_fontHighlight == null)
            {
                _fontHighlight = new WD(this._svrColor);
            }
            else if (this._svrColor != _fontHighlight.Color)
            {
                // The old WD is disposed before it is replaced, so a caller that kept it across a
                // color change now holds a disposed object.
                _fontHighlight.Dispose();
                _fontHighlight = new WD(this._svrColor);
            }
            return _fontHighlight;
        }

        /// <summary>
        /// Works like getFontHighlight, but for fontShadowColor and the _fontShadow cache.
        /// </summary>
        public WD getFontShadow()
        {
            if (_svrShadowColor.IsEmpty)
            {
                return (null);
            }
            if ((_fontShadow == null))
            {
                _fontShadow = new WD(this._svrShadowColor);
            }
            else if ((this._svrShadowColor != _fontShadow.Color))
            {
                _fontShadow.Dispose();
                _fontShadow = new WD(this._svrShadowColor);
            }
            return _fontShadow;
        }

        /// <summary>
        /// Links to another PC without owning it. Dispose only clears the link.
        /// </summary>
        internal PC selfReference2
        {
            get { return _state_class; }
            set { _state_class = value; }
        }

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Must be set to true before processValues will do anything.
        /// </summary>
        public bool bInitialized
        {
            get { return _bInitialized; }
            set { _bInitialized = value; }
        }

        public bool glyphTransparent
        {
            get { return _glyphTransparent; }
            set { _glyphTransparent = value; }
        }

        public bool glyphOnly
        {
            get { return _glyphOnly; }
            set { _glyphOnly = value; }
        }

        /// <summary>
        /// processValues sets this back to false on each run of an initialized PC, so a value set
        /// earlier does not survive that call.
        /// </summary>
        public bool ignoreTileImages
        {
            get { return _IgnoreTileImages; }
            set { _IgnoreTileImages = value; }
        }

        public bool autoSize
        {
            get { return _autoSize; }
            set { _autoSize = value; }
        }

        public bool borderOnly
        {
            get { return _borderOnly; }
            set { _borderOnly = value; }
        }

        /// <summary>
        /// Setting this to true before processValues makes checkTransparency keep an explicit
        /// transparentColor, or fill an empty one with OC.Transparent. processValues can also turn
        /// it on.
        /// </summary>
        public bool transparent
        {
            get { return _transparent; }
            set { _transparent = value; }
        }

        public bool composited
        {
            get { return _composited; }
            set { _composited = value; }
        }

        public bool bgFill
        {
            get { return _bgFill; }
            set { _bgFill = value; }
        }

        public bool mirrorImage
        {
            get { return _mirrorImage; }
            set { _mirrorImage = value; }
        }

        public bool uniformSizing
        {
            get { return _uniformSizing; }
            set { _uniformSizing = value; }
        }

        public bool integralSizing
        {
            get { return _integralSizing; }
            set { _integralSizing = value; }
        }

        public bool sourceGrow
        {
            get { return _sourceGrow; }
            set { _sourceGrow = value; }
        }

        public bool sourceShrink
        {
            get { return _sourceShrink; }
            set { _sourceShrink = value; }
        }

        /// <summary>
        /// After processValues, an image background with a count of 0 reports 1.
        /// </summary>
        public int imageCount
        {
            get { return _imageCount; }
            set { _imageCount = value; }
        }

        public int alphaLevel
        {
            get { return _alphaLevel; }
            set { _alphaLevel = value; }
        }

        /// <summary>
        /// In processValues, a size of 0 is part of the test that turns a BorderFill without a
        /// color into ImageFile.
        /// </summary>
        public int borderSize
        {
            get { return _borderSize; }
            set { _borderSize = value; }
        }

        public int roundCornerWidth
        {
            get { return _roundCornerWidth; }
            set { _roundCornerWidth = value; }
        }

        public int roundCornerHeight
        {
            get { return _roundCornerHeight; }
            set { _roundCornerHeight = value; }
        }

        public int gradientRatio1
        {
            get { return _gradientRatio1; }
            set { _gradientRatio1 = value; }
        }

        public int gradientRatio2
        {
            get { return _gradientRatio2; }
            set { _gradientRatio2 = value; }
        }

        public int gradientRatio3
        {
            get { return _gradientRatio3; }
            set { _gradientRatio3 = value; }
        }

        public int gradientRatio4
        {
            get { return _gradientRatio4; }
            set { _gradientRatio4 = value; }
        }

        public int gradientRatio5
        {
            get { return _gradientRatio5; }
            set { _gradientRatio5 = value; }
        }

        public int progressChunkSize
        {
            get { return _progressChunkSize; }
            set { _progressChunkSize = value; }
        }

        public int progressSpaceSize
        {
            get { return _progressSpaceSize; }
            set { _progressSpaceSize = value; }
        }

        public int saturation
        {
            get { return _saturation; }
            set { _saturation = value; }
        }

        public int textBorderSize
        {
            get { return _textBorderSize; }
            set { _textBorderSize = value; }
        }

        public int alphaThreshold
        {
            get { return _alphaThreshold; }
            set { _alphaThreshold = value; }
        }

        public int width
        {
            get { return _width; }
            set { _width = value; }
        }

        public int height
        {
            get { return _height; }
            set { _height = value; }
        }

        public int glyphIndex
        {
            get { return _glyphIndex; }
            set { _glyphIndex = value; }
        }

        public int trueSizeStretchMark
        {
            get { return _trueSizeStretchMark; }
            set { _trueSizeStretchMark = value; }
        }

        public int minDpi1
        {
            get { return _minDpi1; }
            set { _minDpi1 = value; }
        }

        public int minDpi2
        {
            get { return _minDpi2; }
            set { _minDpi2 = value; }
        }

        public int minDpi3
        {
            get { return _minDpi3; }
            set { _minDpi3 = value; }
        }

        public int minDpi4
        {
            get { return _minDpi4; }
            set { _minDpi4 = value; }
        }

        public int minDpi5
        {
            get { return _minDpi5; }
            set { _minDpi5 = value; }
        }

        public int textGlowSize
        {
            get { return _textGlowSize; }
            set { _textGlowSize = value; }
        }

        public int framesPerSecond
        {
            get { return _framesPerSecond; }
            set { _framesPerSecond = value; }
        }

        public int pixelsPerFrame
        {
            get { return _pixelsPerFrame; }
            set { _pixelsPerFrame = value; }
        }

        /// <summary>
        /// The setter disposes the previous AG before storing the new one, so every AG assigned
        /// here becomes owned by this PC. Assigning null releases the old margin and leaves none.
        /// </summary>
        public AG image_text_margin
        {
            get { return _image_text_margin; }
            set
            {
                if ((_image_text_margin != null))
                {
                    _image_text_margin.Dispose();
                }
                _image_text_margin = value;
            }
        }

        /// <summary>
        /// Has the same ownership rule as image_text_margin.
        /// </summary>
        public AG image_text_padding
        {
            get { return _image_text_padding; }
            set
            {
                if ((_image_text_padding != null))
                {
                    _image_text_padding.Dispose();
                }
                _image_text_padding = value;
            }
        }

        /// <summary>
        /// Has the same dispose-on-replace ownership as the other EF properties. In processValues,
        /// the glyph file decides glyph transparency and can make the background ImageFile.
        /// </summary>
        public EF glyph_file
        {
            get { return _glyph_file; }
            set
            {
                if ((_glyph_file != null))
                {
                    _glyph_file.Dispose();
                }
                _glyph_file = value;
            }
        }

        /// <summary>
        /// In processValues, the base image can keep an ImageFile background alive. It stands in
        /// for a missing glyph file and is the last fallback for part transparency.
        /// </summary>
        public EF image_file
        {
            get { return _imagefile; }
            set
            {
                if ((_imagefile != null))
                {
                    _imagefile.Dispose();
                }
                _imagefile = value;
            }
        }

        public EF image_file1
        {
            get { return _imagefile1; }
            set
            {
                if ((_imagefile1 != null))
                {
                    _imagefile1.Dispose();
                }
                _imagefile1 = value;
            }
        }

        public EF image_file2
        {
            get { return _imagefile2; }
            set
            {
                if ((_imagefile2 != null))
                {
                    _imagefile2.Dispose();
                }
                _imagefile2 = value;
            }
        }

        public EF image_file3
        {
            get { return _imagefile3; }
            set
            {
                if ((_imagefile3 != null))
                {
                    _imagefile3.Dispose();
                }
                _imagefile3 = value;
            }
        }

        public EF image_file4
        {
            get { return _imagefile4; }
            set
            {
                if ((_imagefile4 != null))
                {
                    _imagefile4.Dispose();
                }
                _imagefile4 = value;
            }
        }

        public EF image_file5
        {
            get { return _imagefile5; }
            set
            {
                if ((_imagefile5 != null))
                {
                    _imagefile5.Dispose();
                }
                _imagefile5 = value;
            }
        }

        /// <summary>
        /// This is the first file processValues checks for part transparency, ahead of the numbered
        /// images.
        /// </summary>
        public EF selectimage_file
        {
            get { return _selectimagefile; }
            set
            {
                if ((_selectimagefile != null))
                {
                    _selectimagefile.Dispose();
                }
                _selectimagefile = value;
            }
        }

        public string glyph_fontfile
        {
            get { return _glyph_fontfile; }
            set { _glyph_fontfile = value; }
        }

        public string glyph_fontname
        {
            get { return _glyph_fontname; }
            set { _glyph_fontname = value; }
        }

        public string imageName
        {
            get { return _imagename; }
            set { _imagename = value; }
        }

        public string imageName1
        {
            get { return _imagename1; }
            set { _imagename1 = value; }
        }

        public string imageName2
        {
            get { return _imagename2; }
            set { _imagename2 = value; }
        }

        public string imageName3
        {
            get { return _imagename3; }
            set { _imagename3 = value; }
        }

        public string imageName4
        {
            get { return _imagename4; }
            set { _imagename4 = value; }
        }

        public string imageName5
        {
            get { return _imagename5; }
            set { _imagename5 = value; }
        }

        public string selectimageName
        {
            get { return _selectimagename; }
            set { _selectimagename = value; }
        }

        public SD dropShadow
        {
            get { return _dropShadow; }
            set { _dropShadow = value; }
        }

        public SD shadow
        {
            get { return _shadow; }
            set { _shadow = value; }
        }

        public SD textShadow
        {
            get { return _text_shadow; }
            set { _text_shadow = value; }
        }

        public Size MarginSize
        {
            get { return _Margin; }
            set { _Margin = value; }
        }

        public Size glyph_size
        {
            get { return _glyph_size; }
            set { _glyph_size = value; }
        }

        public Size glyph_fontsize
        {
            get { return _glyph_fontsize; }
            set { _glyph_fontsize = value; }
        }

        public Size imageoffset
        {
            get { return _imageoffset; }
            set { _imageoffset = value; }
        }

        public Size image_size
        {
            get { return _image_size; }
            set { _image_size = value; }
        }

        public Size pTExtent
        {
            get { return _pTExtent; }
            set { _pTExtent = value; }
        }

        public Size textoffset
        {
            get { return _textoffset; }
            set { _textoffset = value; }
        }

        public OJ border_color
        {
            get { return _border_color; }
            set { _border_color = value; }
        }

        public OJ fill_color
        {
            get { return _fill_color; }
            set { _fill_color = value; }
        }

        public OJ font_color
        {
            get { return _font_color; }
            set { _font_color = value; }
        }

        public OC AccentColor
        {
            get { return _Accent; }
            set { _Accent = value; }
        }

        public OC background_color
        {
            get { return _background_color; }
            set { _background_color = value; }
        }

        public OC background_color1
        {
            get { return _background_color1; }
            set { _background_color1 = value; }
        }

        public OC background_color2
        {
            get { return _background_color2; }
            set { _background_color2 = value; }
        }

        public OC AccentTextHilightColor
        {
            get { return _AccentTextHilightColor; }
            set { _AccentTextHilightColor = value; }
        }

        /// <summary>
        /// An empty value makes getFontHighlight return null. A changed value makes the next call
        /// dispose the cached WD and build a new one.
        /// </summary>
        public OC fontHighlightColor
        {
            get { return _svrColor; }
            set { _svrColor = value; }
        }

        /// <summary>
        /// Follows the same rules as fontHighlightColor, but for getFontShadow.
        /// </summary>
        public OC fontShadowColor
        {
            get { return _svrShadowColor; }
            set { _svrShadowColor = value; }
        }

        public OC AccentTextShadowColor
        {
            get { return _AccentTextShadowColor; }
            set { _AccentTextShadowColor = value; }
        }

        public OC edge_light_color
        {
            get { return _edge_light_color; }
            set { _edge_light_color = value; }
        }

        public OC edge_highlight_color
        {
            get { return _edge_highlight_color; }
            set { _edge_highlight_color = value; }
        }

        public OC edge_shadow_color
        {
            get { return _edge_shadow_color; }
            set { _edge_shadow_color = value; }
        }

        public OC edge_dkshadow_color
        {
            get { return _edge_dkshadow_color; }
            set { _edge_dkshadow_color = value; }
        }

        public OC edge_filltone_color
        {
            get { return _edge_filltone_color; }
            set { _edge_filltone_color = value; }
        }

        /// <summary>
        /// processValues can overwrite this: it is cleared to Empty for per-pixel alpha images and
        /// set to OC.Transparent when an empty color needs a value.
        /// </summary>
        public OC glyphTransparentColor
        {
            get { return _glyphTransparentColor; }
            set { _glyphTransparentColor = value; }
        }

        public OC fontColor
        {
            get { return _FontNormalTextColor; }
            set { _FontNormalTextColor = value; }
        }

        public OC fontColorHot
        {
            get { return _FontNormalTextHotColor; }
            set { _FontNormalTextHotColor = value; }
        }

        public OC fontColorPressed
        {
            get { return _FontNormalTextPressedColor; }
            set { _FontNormalTextPressedColor = value; }
        }

        public OC fontColorDisabled
        {
            get { return _FontNormalTextDisabledColor; }
            set { _FontNormalTextDisabledColor = value; }
        }

        public OC fontColorSelected
        {
            get { return _FontNormalTextSelectedColor; }
            set { _FontNormalTextSelectedColor = value; }
        }

        public OC fontColorSelectedHot
        {
            get { return _FontNormalTextSelectedHotColor; }
            set { _FontNormalTextSelectedHotColor = value; }
        }

        public OC fontColorSelectedPressed
        {
            get { return _FontNormalTextSelectedPressedColor; }
            set { _FontNormalTextSelectedPressedColor = value; }
        }

        public OC fontColorSelectedDisabled
        {
            get { return _FontNormalTextSelectedDisabledColor; }
            set { _FontNormalTextSelectedDisabledColor = value; }
        }

        /// <summary>
        /// A non-empty value can make processValues switch text_shadow_type to Single.
        /// </summary>
        public OC textShadowColor
        {
            get { return _textShadowColor; }
            set { _textShadowColor = value; }
        }

        public OC textBorderColor
        {
            get { return _textBorderColor; }
            set { _textBorderColor = value; }
        }

        /// <summary>
        /// Follows the same rewrite rules as glyphTransparentColor, for the file chosen from the
        /// part image chain.
        /// </summary>
        public OC transparentColor
        {
            get { return _transparentColor; }
            set { _transparentColor = value; }
        }

        public OC glowColor
        {
            get { return _glowColor; }
            set { _glowColor = value; }
        }

        public OC shadowColor
        {
            get { return _shadowColor; }
            set { _shadowColor = value; }
        }

        public OC glyphTextColor
        {
            get { return _glyphTextColor; }
            set { _glyphTextColor = value; }
        }

        /// <summary>
        /// processValues can rewrite this between Undefined, BorderFill and ImageFile, so read it
        /// after that call.
        /// </summary>
        public BkgrdType background_type
        {
            get { return _background_type; }
            set { _background_type = value; }
        }

        public BorderType border_type
        {
            get { return _border_type; }
            set { _border_type = value; }
        }

        public FillType fill_type
        {
            get { return _fill_type; }
            set { _fill_type = value; }
        }

        /// <summary>
        /// Becomes Stretch after processValues when the background is ImageFile and this was
        /// Undefined.
        /// </summary>
        public SizingType sizing_type
        {
            get { return _sizing_type; }
            set { _sizing_type = value; }
        }

        public HorzAlign horz_align
        {
            get { return _horz_align; }
            set { _horz_align = value; }
        }

        public ContentAlign content_align
        {
            get { return _content_align; }
            set { _content_align = value; }
        }

        public VertAlign vert_align
        {
            get { return _vert_align; }
            set { _vert_align = value; }
        }

        public OffsetType offset_type
        {
            get { return _offset_type; }
            set { _offset_type = value; }
        }

        public IconEffect icon_effect
        {
            get { return _icon_effect; }
            set { _icon_effect = value; }
        }

        /// <summary>
        /// processValues can change any value except None to Single.
        /// </summary>
        public TextShadowType text_shadow_type
        {
            get { return _text_shadow_type; }
            set { _text_shadow_type = value; }
        }

        /// <summary>
        /// Becomes Horizontal after processValues when the background is ImageFile and this was
        /// Undefined.
        /// </summary>
        public ImageLayout image_layout
        {
            get { return _image_layout; }
            set { _image_layout = value; }
        }

        /// <summary>
        /// While this is Undefined and no glyph file is set, processValues takes glyph transparency
        /// from the base image.
        /// </summary>
        public GlyphType stockGlyphType
        {
            get { return _glyph_type; }
            set { _glyph_type = value; }
        }

        public ImageSelectType imageSelectType
        {
            get { return _imageselecttype; }
            set { _imageselecttype = value; }
        }

        public GlyphFontSizingType glyphFont_sizing
        {
            get { return _glyph_fontsizing; }
            set { _glyph_fontsizing = value; }
        }

        public TrueSizeScalingType true_size_scaling
        {
            get { return _trueSizeScaling; }
            set { _trueSizeScaling = value; }
        }

        // The skin renderer (GJ, OldEffects, CC) reads these properties under their engine names;
        // each one forwards to the property above that holds the same value.
        internal PC ZE { get { return selfReference2; } set { selfReference2 = value; } }
        /// <summary>
        /// This alias is read-only, so code using it cannot mark the PC initialized.
        /// </summary>
        internal bool BF { get { return bInitialized; } }
        internal bool CF { get { return transparent; } set { transparent = value; } }
        internal bool EF { get { return borderOnly; } }
        internal bool OF { get { return sourceShrink; } }
        /// <summary>
        /// Writes here go through imageCount, so a later processValues on an image background still
        /// raises 0 to 1.
        /// </summary>
        internal int PF { get { return imageCount; } set { imageCount = value; } }
        internal int RF { get { return borderSize; } }
        internal int ZF { get { return progressChunkSize; } }
        internal int AG { get { return progressSpaceSize; } }
        /// <summary>
        /// The setter goes through image_text_padding, so the previous AG is disposed.
        /// </summary>
        internal AG RG { get { return image_text_padding; } set { image_text_padding = value; } }
        /// <summary>
        /// The setter goes through image_file, so the previous EF is disposed.
        /// </summary>
        internal EF SG { get { return image_file; } set { image_file = value; } }
        internal EF TG { get { return image_file1; } }
        internal EF UG { get { return image_file2; } }
        internal EF VG { get { return image_file3; } }
        internal EF WG { get { return image_file4; } }
        internal EF XG { get { return image_file5; } }
        internal EF ZG { get { return glyph_file; } }
        internal SD LH { get { return textShadow; } }
        internal OJ TH { get { return border_color; } set { border_color = value; } }
        internal OJ UH { get { return fill_color; } set { fill_color = value; } }
        internal OJ VH { get { return font_color; } }
        internal OC XH { get { return background_color; } set { background_color = value; } }
        internal OC YH { get { return background_color1; } set { background_color1 = value; } }
        internal OC DI { get { return background_color2; } }
        internal OC ZH { get { return fontColor; } }
        internal OC AI { get { return fontColorDisabled; } }
        internal OC BI { get { return fontHighlightColor; } }
        internal OC CI { get { return fontShadowColor; } }
        /// <summary>
        /// Writing here overrides the color processValues derived, until processValues runs again.
        /// </summary>
        internal OC JI { get { return transparentColor; } set { transparentColor = value; } }
        internal OC SI { get { return textShadowColor; } }
        internal OC UI { get { return glyphTransparentColor; } }
        /// <summary>
        /// A value written here is still subject to the rewrite rules in processValues.
        /// </summary>
        internal BkgrdType YI { get { return background_type; } set { background_type = value; } }
        internal SizingType BJ { get { return sizing_type; } set { sizing_type = value; } }
        internal ContentAlign DJ { get { return content_align; } }
        internal TextShadowType HJ { get { return text_shadow_type; } }
        internal ImageLayout IJ { get { return image_layout; } set { image_layout = value; } }
        internal GlyphType JJ { get { return stockGlyphType; } }
        internal ImageSelectType KJ { get { return imageSelectType; } }
        /// <summary>
        /// XE and YE return the same cached objects as the getters, so they share the
        /// dispose-on-change behavior.
        /// </summary>
        internal WD XE() { return getFontHighlight(); }
        internal WD YE() { return getFontShadow(); }
    }
}
