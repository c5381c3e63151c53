/*
 * Lays out a window frame and hit-tests points against it. Callers first set inputs through the
 * properties: caption, menu and MDI flags, which caption buttons show, heights, border width,
 * button image size, client inset and scroll bar visibility through JD and HD. DD then fills the
 * _areas slots, the caption text, menu and client rectangles, and the scroll bar bounds. ED reads
 * those results, so it reflects only the last DD call. _areas slots are never cleared, so a part
 * hidden since an earlier layout keeps its old rectangle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace A
{
	internal sealed class YJ : JC, IC
    {
		private const int ButtonSpacing = 2;
		private const int BorderPadding = 2;
		private const int ButtonMargin = 2; 
		private const int IconSize = 16; 
		private const int IconMargin = 1; 
		private const int MinimumBorderWidth = 4; 
		private const int CaptionPadding = 2; 
		private const int DefaultCaptionHeight = 19; 
		private const int CaptionButtonWidth = 16; 
		private const int DefaultMenuHeight = 19; 
		private const int ButtonTopMargin = 3; 
		private const int TopResizeHeight = 4;
		private const int MdiIconIndex = 13;
		private const int MdiButtonWidth = 16;
		private const int MdiButtonHeight = 16;
		private const int MdiButtonSpacing = 2;

		private const int CaptionIndex = 0;
		private const int LeftBorderIndex = 6;
		private const int RightBorderIndex = 7;
		private const int BottomBorderIndex = 8;
		private const int IconIndex = 12;
		private const int MinimizeIndex = 14;
		private const int MdiMinimizeIndex = 15;
		private const int MaximizeIndex = 16;
		private const int CloseIndex = 17;
		private const int MdiCloseIndex = 19;
		private const int MdiRestoreIndex = 21;
		private const int HelpIndex = 22;
		private const int ClientIndex = 24;
		private const int SizeGripIndex = 25;
		private const int AreaCount = 26;

		/// <summary>
		/// These are the values ED returns. Codes 0 to 21 match the standard WM_NCHITTEST codes of
		/// the same names, and 30 to 32 are used for the menu-band MDI buttons.
		/// </summary>
		private const int HTNOWHERE = 0;
		private const int HTCLIENT = 1;
		private const int HTCAPTION = 2;
		private const int HTSYSMENU = 3;
		private const int HTGROWBOX = 4;
		private const int HTMENU = 5;
		private const int HTHSCROLL = 6;
		private const int HTVSCROLL = 7;
		private const int HTMINBUTTON = 8;
		private const int HTMAXBUTTON = 9;
		private const int HTLEFT = 10;
		private const int HTRIGHT = 11;
		private const int HTTOP = 12;
		private const int HTTOPLEFT = 13;
		private const int HTTOPRIGHT = 14;
		private const int HTBOTTOM = 15;
		private const int HTBOTTOMLEFT = 16;
		private const int HTBOTTOMRIGHT = 17;
		private const int HTCLOSE = 20;
		private const int HTHELP = 21;
		private const int HTMDIMINIMIZE = 30;
		private const int HTMDIRESTORE = 31;
		private const int HTMDICLOSE = 32;

		private const int SM_CXSIZEFRAME = 32;

		private RD[] _areas;
		private HL _hScrollBar;  
		private w _vScrollBar; 
		private RD _bounds; 
		private RD _captionTextBounds; 
		private RD _clientBounds; 
		private RD _menuBounds;  
		private RD _minimizeButtonBounds; 
		private RD _maximizeButtonBounds; 
		private RD _closeButtonBounds;
		private RD _helpButtonBounds;
		private OJ _captionMargin;

		private bool _maximized;
		private bool _showIcon;
		private bool _hasCaption;
		private bool _showMinimize;
		private bool _showMaximize;
		private bool _showClose;
		private bool _showHelp;
		private bool _hasMenu;
		private bool _hasMdiButtons;
		private bool _useResizeOffset;
		private bool _customButtonBounds;

		private int _vScrollWidth;
		private int _hScrollHeight;
		private int _menuHeight;
		private int _buttonAreaHeight;
		private int _captionHeight;
		private int _borderWidth;
		private int _userValue;
		private int _clientInset;

		private Size _buttonImageSize;
		private int _buttonTopMargin;
		private int _topResizeHeight;
		/// <summary>
		/// Read by DD only when FK.S also holds.
		/// </summary>
		private int _maximizedFrameOffset;

		public YJ() : base()
		{
			this._vScrollBar = new w();
			this._hScrollBar = new HL();
			_areas = new RD[AreaCount];

			this._hasCaption = true;
			this._showMinimize = true;
			this._showMaximize = true;
			this._showClose = true;

			this._showHelp = false;
			this._showIcon = true;

			this._buttonTopMargin = ButtonTopMargin;
			this._topResizeHeight = TopResizeHeight;

			// Example: if ND.S returns 8 for SM_CXSIZEFRAME, the offset is 8 - 4 = 4.
			if (FK.S)
				this._maximizedFrameOffset = global::A.ND.S(SM_CXSIZEFRAME) - _topResizeHeight;
		}

		public w JD
		{
			get { return this._vScrollBar;  }
		}

		public HL HD
		{
			get { return this._hScrollBar; }
		}

		public RD LD
		{
			get { return _areas[ClientIndex]; }
		}

		/// <summary>
		/// Left and top are the client slot's IB and KB as they stand. Right and bottom are the
		/// gaps bounds.LB - client.LB and bounds.MB - client.MB.
		/// </summary>
		public OJ ID
		{
			get 
			{
				RD client = _areas[ClientIndex];
				return new OJ(client.IB, client.KB, _bounds.LB - client.LB, _bounds.MB - client.MB); 
			}
		}

		public RD KD
		{
			get { return _areas[SizeGripIndex]; }
		}

		public int MD
		{
			get { return _vScrollWidth;  }
			// The value also goes to the scroll bar's GE, so set it before DD.
			set 
			{ 
				_vScrollWidth = value; 
				_vScrollBar.GE = value;
			}
		}

		public int ND
		{
			get { return _hScrollHeight;  }
			set 
			{
				_hScrollHeight = value;
				_hScrollBar.GE = value;
			}
		}

		public int OD
		{
			get { return _borderWidth; }
			set { _borderWidth = value; }
		}

		public int RE
		{
			get { return _userValue; }
			set { _userValue = value; }
		}

		/// <summary>
		/// Works down from the top of area: first the caption band and its buttons, then the menu
		/// band, then the client, which the inset and scroll bars trim further.
		/// </summary>
		public void DD(RD bounds)
		{
			_bounds = bounds;
			RD area = bounds;
			if (this._hasCaption)
			{
				bool shifted = false;
				// All four conditions are needed. area is shifted by the offset first, and the
				// buttons get the same offset after placement.
				if (this._maximized && _borderWidth >= MinimumBorderWidth && FK.S && FK.W)
				{
					shifted = true;
					area.Q(_maximizedFrameOffset);
				}

				// Side borders start at KB + _borderWidth + _captionHeight + 1, the caption's
				// bottom, so they never overlap it. Example: _captionHeight 19 and _borderWidth 4
				// give a caption band from KB to KB + 24.
				_areas[BottomBorderIndex] = new RD(area.IB, area.MB - _borderWidth, area.LB, area.MB);
				_areas[LeftBorderIndex] = new RD(area.IB, area.KB + _borderWidth + _captionHeight + 1, area.IB + _borderWidth, area.MB - _borderWidth);
				_areas[RightBorderIndex] = new RD(area.LB - _borderWidth, area.KB + _borderWidth + _captionHeight + 1, area.LB, area.MB - _borderWidth);
				RD caption = new RD(area.IB, area.KB, area.LB, area.KB + _captionHeight + _borderWidth + 1);
				area.KB += caption.UB;
				// When maximized, the caption is inset by the border on top, left and right.
				if (this._maximized)
				{
					caption.KB += _borderWidth;
					caption.IB += _borderWidth;
					caption.LB -= _borderWidth;
				}
				_areas[CaptionIndex] = caption;
				this._captionTextBounds = caption;
				// Non-maximized frames push the caption text 4 down.
				this._captionTextBounds.KB += !this._maximized ? 4 : 0;

				// Button size follows the image's aspect ratio at a height of _buttonAreaHeight -
				// 4, and ratios of 1.5 or more get 3 extra. Example: a 16x14 image with area
				// height 19 gives ratio about 1.14, so 17 and 15. A 30x14 image gives round(2.14 *
				// 15 + 3) = 35 and 15. SE must be set before this runs.
				float ratio = (float)_buttonImageSize.Width / _buttonImageSize.Height;
				RD button;
				if (ratio < 1.5f)
					button = new RD((int)Math.Round(ratio * (_buttonAreaHeight - 4)), (int)(_buttonAreaHeight - 4));
				else
					button = new RD((int)Math.Round(ratio * (_buttonAreaHeight - 4) + 3f), (int)(_buttonAreaHeight - 4));
				
				if (this._maximized)
				{
					// When maximized, _useResizeOffset picks _topResizeHeight over
					// _buttonTopMargin. U then receives the border width and 1, or 0 when the
					// button area fills the caption.
					int top = this._useResizeOffset ? this._topResizeHeight : this._buttonTopMargin;
					button.U(caption.TB - button.TB - top - ButtonMargin, top + ButtonMargin);
					if (_buttonAreaHeight == _captionHeight)
						button.U(_borderWidth, 0);
					else
						button.U(_borderWidth, 1);
				}
				else
				{
					button.U(caption.TB - button.TB - this._buttonTopMargin - ButtonMargin, _buttonTopMargin + ButtonMargin);
				}

				if (shifted)
					button.U(this._maximizedFrameOffset, this._maximizedFrameOffset);

				// Each later button is the previous one with HB lowered by step = TB +
				// ButtonSpacing, so TB 17 gives a step of 19. Close takes step from the caption
				// text and each later button takes step + 1. Close, maximize, minimize and help
				// together take 19 + 3 * 20 = 79.
				int step = button.TB + ButtonSpacing;
				if (this._showClose)
				{
					_areas[CloseIndex] = button;
					button.HB -= step;
					this._captionTextBounds.LB -= step;
				}
				// Both slots are filled when either button shows, so a frame with only one still
				// leaves room for two.
				if (this._showMinimize || this._showMaximize)
				{
					_areas[MaximizeIndex] = button;
					button.HB -= step;
					this._captionTextBounds.LB -= step + 1;

					_areas[MinimizeIndex] = button;
					button.HB -= step;
					this._captionTextBounds.LB -= step + 1;
				}
				if (this._showHelp)
				{
					_areas[HelpIndex] = button;
					button.HB -= step;
					this._captionTextBounds.LB -= step + 1;
				}

				// The clamp below keeps this cut from leaving TB negative.
				this._captionTextBounds.TB -= CaptionPadding;
				// The icon reuses the last button rectangle with IB at the border plus
				// BorderPadding and TB set to IconSize. Caption text starts after it plus the
				// margin's K.
				if (this._showIcon)
				{
					button.IB = caption.IB + _borderWidth + BorderPadding;
					button.TB = IconSize;

					_areas[IconIndex] = button;
					this._captionTextBounds.IB = button.LB + this._captionMargin.K;
				}
				else
				{
					this._captionTextBounds.IB = caption.IB + _borderWidth + this._captionMargin.K;
				}
			}
			else
			{
				// Without a caption, only the border is taken off the top.
				area.KB += _borderWidth;
			}

			if (this._captionTextBounds.TB < 0)
				this._captionTextBounds.TB = 0;
			
			if (this._hasMenu || this._hasMdiButtons)
			{
				// The menu band sits right under the caption and is inset by the border at both
				// sides.
				this._menuBounds = new RD(area.IB + _borderWidth, area.KB, area.LB - _borderWidth, area.KB + _menuHeight);
				area.KB += _menuHeight;

				if (this._hasMdiButtons)
				{
					// MDI buttons use the system menu button size less 1 each way. The first
					// starts at LB - width - 1 and MB - height, and the others step by width + 1.
					// The MDI icon slot then takes the same size at the band's start.
					Size size = SystemInformation.MenuButtonSize;
					size += new Size(-1, -1);
					RD mdiButton = new RD(this._menuBounds.LB - size.Width - 1, this._menuBounds.MB - size.Height, size);
					_areas[MdiCloseIndex] = mdiButton;
					mdiButton.HB -= size.Width + 1;
					_areas[MdiRestoreIndex] = mdiButton;
					mdiButton.HB -= size.Width + 1;
					_areas[MdiMinimizeIndex] = mdiButton;

					mdiButton.HB = this._menuBounds.IB + _borderWidth + BorderPadding;
					mdiButton.JB = this._menuBounds.KB + 1;
					_areas[MdiIconIndex] = mdiButton;
				}
			}

			if (this._hasCaption)
				this._clientBounds = new RD(area.IB + _borderWidth, area.KB, area.LB - _borderWidth, area.MB - _borderWidth);
			else
				this._clientBounds = new RD(area.IB + _borderWidth, area.KB, area.LB - _borderWidth, area.MB - _borderWidth);
			
			// client is a copy, and later cuts go only to _areas[ClientIndex]. The horizontal bar
			// is therefore measured from the untrimmed client.
			RD client = this._clientBounds;
			if (this._clientInset > 0)
				client.P(-this._clientInset, -this._clientInset);

			_areas[ClientIndex] = client;
			if (this._vScrollBar.HE && this._hScrollBar.HE)
			{
				_areas[SizeGripIndex] = new RD(client.LB - _vScrollWidth, client.MB - _hScrollHeight, client.LB, client.MB);
			}
			else
			{
				_areas[SizeGripIndex] = RD.K;
			}
			if (this._vScrollBar.HE)
			{
				// With both bars shown, the vertical bar is shortened by _hScrollHeight and the
				// horizontal bar by _vScrollWidth, leaving the corner to the grip.
				RD scrollBounds = new RD(client.LB - _vScrollWidth, client.KB, client.LB, client.MB);
				if (this._hScrollBar.HE)
					scrollBounds.UB -= _hScrollHeight;
				
				this._vScrollBar.DD(scrollBounds);
				_areas[ClientIndex].TB -= _vScrollWidth;
			}
			if (this._hScrollBar.HE)
			{
				RD scrollBounds = new RD(client.IB, client.MB - _hScrollHeight, client.LB, client.MB);
				if (this._vScrollBar.HE)
					scrollBounds.TB -= _vScrollWidth;

				this._hScrollBar.DD(scrollBounds);
				_areas[ClientIndex].UB -= _hScrollHeight;
			}
		}

		/// <summary>
		/// Tests run in a fixed order and the first match wins. Edges beat the client and caption,
		/// left beats top, and caption buttons inside the top band beat HTTOP. The edge tests run
		/// only for a non-maximized frame with a border.
		/// </summary>
		int IC.ED(SD point)
		{
			if (_borderWidth > 0 && !this._maximized)
			{
				// Example: with _borderWidth 4 and bounds.TB 300, N below 6 is left and N above
				// 294 is right. The top band is always _topResizeHeight tall, whatever the border
				// width.
				bool left = point.N < _borderWidth + BorderPadding;
				bool top = point.O < _topResizeHeight;
				bool right = point.N > this._bounds.TB - _borderWidth - BorderPadding;
				bool bottom = point.O > this._bounds.UB - _borderWidth - BorderPadding;
				if (top && left)
					return HTTOPLEFT;
				if (top && right)
					return HTTOPRIGHT;
				if (bottom && right)
					return HTBOTTOMRIGHT;
				if (bottom && left)
					return HTBOTTOMLEFT;
				if (left)
					return HTLEFT;
				if (top)
				{
					// ZE chooses between the slots DD computed and the rectangles set through AF,
					// BF, CF and DF.
					if (!this._customButtonBounds)
					{
						if (this._showClose && _areas[CloseIndex].M(point))
							return HTCLOSE;
						if (this._showMaximize && _areas[MaximizeIndex].M(point))
							return HTMAXBUTTON;
						if (this._showMinimize && _areas[MinimizeIndex].M(point))
							return HTMINBUTTON;
						if (this._showHelp && _areas[HelpIndex].M(point))
							return HTHELP;
						return HTTOP;
					}
					else
					{
						if (this._showClose && this._closeButtonBounds.M(point))
							return HTCLOSE;
						if (this._showMaximize && this._maximizeButtonBounds.M(point))
							return HTMAXBUTTON;
						if (this._showMinimize && this._minimizeButtonBounds.M(point))
							return HTMINBUTTON;
						if (this._showHelp && this._helpButtonBounds.M(point))
							return HTHELP;
						return HTTOP;
					}
				}
				if (right)
					return HTRIGHT;
				if (bottom)
					return HTBOTTOM;
			}
			// Tested before the caption, so a point in both counts as client.
			if (_areas[ClientIndex].M(point))
				return HTCLIENT;

			if (this._hasCaption && _areas[CaptionIndex].M(point))
			{
				if (!this._customButtonBounds)
				{
					if (this._showClose && _areas[CloseIndex].M(point))
						return HTCLOSE;
					if (this._showMaximize && _areas[MaximizeIndex].M(point))
						return HTMAXBUTTON;
					if (this._showMinimize && _areas[MinimizeIndex].M(point))
						return HTMINBUTTON;
					if (this._showHelp && _areas[HelpIndex].M(point))
						return HTHELP;
					// Both branches take the icon from the _areas slot.
					if (this._showIcon && _areas[IconIndex].M(point))
						return HTSYSMENU;
					return HTCAPTION;
				}
				else
				{
					if (this._showClose && this._closeButtonBounds.M(point))
						return HTCLOSE;
					if (this._showMaximize && this._maximizeButtonBounds.M(point))
						return HTMAXBUTTON;
					if (this._showMinimize && this._minimizeButtonBounds.M(point))
						return HTMINBUTTON;
					if (this._showHelp && this._helpButtonBounds.M(point))
						return HTHELP;
					if (this._showIcon && _areas[IconIndex].M(point))
						return HTSYSMENU;
					return HTCAPTION;
				}
			}
			if (this._hasMenu || this._hasMdiButtons)
			{
				if (this._menuBounds.M(point))
				{
					// These slots are tested only when MDI buttons are shown, so slots left from an
					// earlier layout are ignored.
					if (this._hasMdiButtons && _areas[MdiMinimizeIndex].M(point))
						return HTMDIMINIMIZE;
					if (this._hasMdiButtons && _areas[MdiRestoreIndex].M(point))
						return HTMDIRESTORE;
					if (this._hasMdiButtons && _areas[MdiCloseIndex].M(point))
						return HTMDICLOSE;
					return HTMENU;
				}
			}
			// The scroll bar rectangles come from each bar's GD, which DD set.
			if (this._vScrollBar.HE)
			{
				RD scrollBounds = this._vScrollBar.GD;
				if (scrollBounds.M(point))
					return HTVSCROLL;
			}
			if (this._hScrollBar.HE)
			{
				RD scrollBounds = this._hScrollBar.GD;
				if (scrollBounds.M(point))
					return HTHSCROLL;
			}

			// Points that match nothing fall through to HTNOWHERE.
			if (!_areas[SizeGripIndex].I && _areas[SizeGripIndex].M(point))
				return HTGROWBOX;
			
			return HTNOWHERE;
		}

		/// <summary>
		/// Returns the live array rather than a copy, so callers can change the slots.
		/// </summary>
		public RD[] FD
		{
			get { return _areas;  }
		}

		public RD GD
		{
			get { return _bounds;  }
		}

		public Size SE
		{
			get { return this._buttonImageSize; }
			set { this._buttonImageSize = value; }
		}

		public int TE
		{
			get { return this._clientInset; }
			set { this._clientInset = value; }
		}

		public RD UE
		{
			get { return _clientBounds;  }
		}

		public int VE
		{
			get { return this._menuHeight; }
			set { this._menuHeight = value; }
		}

		public int WE
		{
			get { return this._buttonAreaHeight; }
			set { this._buttonAreaHeight = value; }
		}
		public int XE
		{
			get { return this._captionHeight; }
			set { this._captionHeight = value; }
		}

        public OJ YE
        {
			get { return this._captionMargin; }
			set { this._captionMargin = value; }
        }

        public bool ZE
        {
            get { return this._customButtonBounds; }
            set { this._customButtonBounds = value; }
        }

        /// <summary>
        /// AF, BF, CF and DF are read by ED only while ZE is true, and DD never writes them.
        /// </summary>
        public RD AF
        {
            get { return this._minimizeButtonBounds; }
            set { this._minimizeButtonBounds = value; }
        }

        public RD BF
        {
            get { return this._maximizeButtonBounds; }
            set { this._maximizeButtonBounds = value; }
        }

        public RD CF
        {
            get { return this._closeButtonBounds; }
            set { this._closeButtonBounds = value; }
        }

		public RD DF
		{
			get { return this._helpButtonBounds; }
			set { this._helpButtonBounds = value; }
		}

		public RD EF
		{
			get { return this._areas[CaptionIndex]; }
		}

		public RD FF
		{
			get { return this._menuBounds; }
		}

		public RD GF
		{
			get { return this._captionTextBounds; }
		}

	    public RD HF
	    {
		    get { return this._areas[MinimizeIndex]; }
	    }


	    public RD IF
	    {
		    get { return this._areas[MaximizeIndex]; }
	    }

	    public RD JF
	    {
		    get { return this._areas[CloseIndex]; }
	    }

	    public RD KF
	    {
		    get { return this._areas[HelpIndex]; }
	    }


	    public RD LF
	    {
		    get { return this._areas[IconIndex]; }
	    }

	    public RD MF
	    {
		    get { return this._areas[MdiMinimizeIndex]; }
	    }

	    public RD NF
	    {
		    get { return this._areas[MdiRestoreIndex]; }
	    }

	    public RD OF
	    {
		    get { return this._areas[MdiCloseIndex]; }
	    }

	    public RD PF
	    {
		    get { return this._areas[MdiIconIndex]; }
	    }


	    public RD QF
	    {
		    get { return this._areas[LeftBorderIndex]; }
	    }

	    public RD RF
	    {
		    get { return this._areas[RightBorderIndex]; }
	    }

	    public RD SF
	    {
		    get { return this._areas[BottomBorderIndex]; }
	    }

        public bool TF
        {
            get { return this._hasCaption; }
            set { this._hasCaption = value; }
        }

        public bool UF
        {
            get { return this._hasMenu; }
            set { this._hasMenu = value; }
        }

        public bool VF
        {
            get { return this._hasMdiButtons; }
            set { this._hasMdiButtons = value; }
        }

        public bool WF
        {
            get { return this._showMinimize; }
            set { this._showMinimize = value; }
        }

        public bool XF
        {
            get { return this._showMaximize; }
            set { this._showMaximize = value; }
        }

        public bool YF
        {
            get { return this._showClose; }
            set { this._showClose = value; }
        }

        public bool ZF
        {
            get { return this._showHelp; }
            set { this._showHelp = value; }
        }

        public bool AG
        {
            get { return this._showIcon; }
            set { this._showIcon = value; }
        }

        public bool BG
        {
            get { return this._maximized; }
            set { this._maximized = value; }
        }

        public bool CG
        {
            get { return this._useResizeOffset; }
            set { this._useResizeOffset = value; }
        }

		/// <summary>
		/// These return fixed defaults matching DefaultCaptionHeight, CaptionButtonWidth,
		/// DefaultMenuHeight, ButtonTopMargin, TopResizeHeight, MdiButtonWidth, MdiButtonHeight and
		/// MdiButtonSpacing, in that order.
		/// </summary>
		public static int DG { get { return 19; } }
		public static int EG { get { return 16; } }
		public static int FG { get { return 19; } }
		public static int GG { get { return 3; } }
		public static int HG { get { return 4; } }
		public static int IG { get { return 16; } }
		public static int JG { get { return 16; } }
		public static int KG { get { return 2; } }
	}
}
