/*
 * Skins several Windows Forms and native controls by intercepting their window messages and
 * painting them with skin objects. VK draws a native window with two buttons and tracks their hot
 * and pressed states; WK custom-draws ToolBar buttons and separators; XK fills dialog backgrounds;
 * YK repaints a StatusBar with panels, icons and a sizing grip; ZK maps a DataGrid's system colors
 * to skin colors. Each class receives its skin through the CJ property, which keeps a typed copy
 * and forwards the value to the base, and each overrides the OJ/PJ pair, which takes the window
 * handle. Most painting asks the skin's IB for a surface sized to the target rectangle, draws onto
 * it, then hands it a device context through UB or W.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#pragma warning disable 618

namespace A
{
    /// <summary>
    /// Paints a native window with two buttons. The mouse handlers keep hotPart and mouseState
    /// current, and OnPaint reads them to choose the state each button is drawn in.
    /// </summary>
    internal sealed class VK : XB
    {
	    /// <summary>
	    /// Skin set through CJ; it supplies the surfaces, fill colors and button parts used when
	    /// painting.
	    /// </summary>
	    private WI	skin;
	    /// <summary>
	    /// Maps client points to button parts and holds the two button rectangles OE and PE;
	    /// created in OJ and resized from OnNcCalcSize.
	    /// </summary>
	    private GI	layout;
	    /// <summary>
	    /// Part of the control under the mouse.
	    /// </summary>
	    private PN	hotPart;
	    /// <summary>
	    /// Mouse state of the buttons.
	    /// </summary>
	    private EN	mouseState;
	    /// <summary>
	    /// True when the parent window is a DateTimePicker.
	    /// </summary>
	    private bool	isInDateTimePicker;
	    /// <summary>
	    /// Control Style.
	    /// </summary>
	    private int	style;
	    /// <summary>
	    /// True while mouse leave tracking has been requested.
	    /// </summary>
	    private bool	isTrackingMouse;

        public VK( IntPtr hWnd ) : base( hWnd ) { }

	    /// <summary>
	    /// Setting the skin keeps a typed WI copy for painting and forwards the value to the base.
	    /// </summary>
	    public override object CJ
        {
        	get
        	{
        		return skin;
        	}
        	set
        	{
        		skin = (WI)value;
        		base.CJ = value;
        	}
        }

	    protected override void KJ( ref XB.VB message )
        {
	    	// While GJ is true, the four mouse messages go to JL instead of the handlers below, so
	    	// hotPart and mouseState stop changing.
	    	if ( GJ )
            {
	    		switch ( message.gz )
                {
	    			case 512:
					case 513:
					case 514:
					case 515: 
                        JL( ref message );
                        return;
	    		}
	    	}

	    	switch ( message.gz )
            {
				case 15:
	    			OnPaint( ref message );
                    return;

				case 20:
                    OnEraseBackground( ref message );
                    return;

				case 131:
                    OnNcCalcSize( ref message );
                    return;

				// 132 is listed only to make its fall-through to base explicit; every message not
				// named here also reaches base.KJ.
				case 132:
				default: 
                    base.KJ( ref message );
                    return;

                case 133:
					OnNcPaint( ref message );
					return;

				case 512:
                    OnMouseMove( ref message );
                    return;

				case 514:
                    OnLeftButtonUp( ref message );
                    return;

				case 513:
					OnLeftButtonDown( ref message );
					return;

				// 515 takes the same path as 513, setting the pressed flag again.
				case 515:
					OnLeftButtonDown( ref message );
					return;

				case 675:
                    OnMouseLeave( ref message );
                    return;

				// 14598 is the message OJ sends to the window when MB.rg is false, so LN runs
				// later from here.
				case 14598:
                    OnRefreshRequest( ref message );
                    return;
			}
        }

        /// <summary>
        /// Reads the rectangle data from lParam in the shape wParam selects, adjusts it, passes its
        /// size to layout, writes the same shape back, then lets the base continue.
        /// </summary>
        private void OnNcCalcSize( ref XB.VB message )
        {
	    	MB.o  calcSize = default( MB.o );
			// With wParam zero lParam holds only the first rectangle.
			if ( message.C != IntPtr.Zero )
				calcSize = (MB.o)Marshal.PtrToStructure( message.B, typeof( MB.o ) );
			else
				calcSize.A = (MB.g)Marshal.PtrToStructure( message.B, typeof( MB.g ) );
			if ( !isInDateTimePicker )
            {
				// Adds 2 to the dj field of the first rectangle; inside a DateTimePicker the
				// rectangle is left as it came.
				calcSize.A.dj += 2;
			}

			// The layout is sized from the C and D fields of the adjusted rectangle, so the button
			// rectangles follow every size calculation.
			layout.DD( new RD( calcSize.A.C, calcSize.A.D ) );
			// Writes back only the structure that was read, because with wParam zero lParam holds
			// a single rectangle, not a whole MB.o.
			if ( message.C != IntPtr.Zero )
				Marshal.StructureToPtr( calcSize, message.B, false );
			else
				Marshal.StructureToPtr( calcSize.A, message.B, false );
			base.KJ( ref message );
        }

        /// <summary>
        /// Draws only when updateRect.J is true, on a surface clipped to that rectangle; MB.qx and
        /// the zero result run on both paths.
        /// </summary>
        private void OnPaint( ref XB.VB message )
        {
	        MB.u  paintStruct;
			IntPtr  dc = MB.A( message.A, out paintStruct );
			RD  updateRect = TJ.M( paintStruct.ek );
			if ( updateRect.J )
            {
	    		RD  bounds = TJ.Y( message.A );
	    		UD  surface = skin.IB( bounds.SB );
	    		surface.Y( updateRect );
				bool  enabled = MB.re( message.A );
				// State choice in priority: disabled gives D to both buttons; otherwise flag C in
				// mouseState gives the hot button C, flag B gives it B, and the other button stays
				// A. Example: enabled, mouseState B|C, hotPart PN.C draws the second button with C
				// and the first with A.
				ZH  activeState = ZH.A;
				ZH  normalState = ZH.A;
				if ( !enabled )
                {
					activeState = ZH.D;
					normalState = ZH.D;
				}
                else if ( ( mouseState & EN.C ) != 0 )
                {
					activeState = ZH.C;
				}
                else if ( ( mouseState & EN.B ) != 0 )
                {
					activeState = ZH.B;
				}

				// Fills the whole client rectangle first, with XB or with YD when disabled, so the
				// space around the buttons matches the enabled state.
				if ( enabled )
                {
		    		surface.KB( bounds, skin.XB );
				}
                else
				{
		    		surface.KB( bounds, skin.YD );
				}

				// layout.QE picks the part pair, OG.A/OG.B when 0 and OG.C/OG.D otherwise; only
				// the button matching hotPart (PN.B for OE, PN.C for PE) gets activeState.
				if ( layout.QE == 0 )
                {
		    		skin.CC( surface, layout.OE, OG.A, ( hotPart == PN.B ? activeState : normalState ) );
		    		skin.CC( surface, layout.PE, OG.B, ( hotPart == PN.C ? activeState : normalState ) );
				}
                else
				{
		    		skin.CC( surface, layout.OE, OG.C, ( hotPart == PN.B ? activeState : normalState ) );
		    		skin.CC( surface, layout.PE, OG.D, ( hotPart == PN.C ? activeState : normalState ) );
				}

				surface.UB( dc, updateRect );
			}

			MB.qx( message.A, ref paintStruct );
			message.D = IntPtr.Zero;
		}

        private void OnEraseBackground( ref XB.VB message )
        {
	    	message.D = new IntPtr( 1 );
        }

        /// <summary>
        /// Paints the non-client frame: the skin draws the frame background with IC, then rcSrc is
        /// filled with the enabled or disabled color. The dc from MB.A is handed to MB.ro and
        /// released through MB.F with the window handle.
        /// </summary>
        private void OnNcPaint( ref XB.VB message )
        {
	    	IntPtr  dc = MB.A( message.A, IntPtr.Zero, 3u );
	    	RD  rcDest = TJ.V( message.A );
	    	RD  rcSrc = TJ.X( message.A );
	    	// Both rectangles move by the HB and JB values read before rcDest is offset, so they
	    	// stay aligned relative to each other.
	    	rcSrc.U( -rcDest.HB, -rcDest.JB );
	    	rcDest.U( -rcDest.HB, -rcDest.JB );
	    	MB.J( dc, rcSrc.IB, rcSrc.KB, rcSrc.LB, rcSrc.MB );
	    	UD  surface = skin.IB( rcDest.SB );
	    	surface.V( dc );
	    	skin.IC( surface, rcDest, YH.A );
			if ( MB.re( message.A ) )
            {
	    		surface.KB( rcSrc, skin.XB );
			}
            else
			{
	    		surface.KB( rcSrc, skin.YD );
			}

	    	surface.W( dc );
			MB.ro( dc, IntPtr.Zero );
			MB.F( message.A, dc );
			message.D = IntPtr.Zero;
        }

        /// <summary>
        /// The base sees the move first; AL is called only when the part under the point changes,
        /// so moves within one button cause no extra call.
        /// </summary>
        private void OnMouseMove( ref XB.VB message )
        {
	    	base.KJ( ref message );

			SD  point = TJ.H( message.B );
			PN  part = layout.ED( point );
			if ( part != hotPart )
            {
				hotPart = part;
				AL();
			}

			// mouseState is seeded only on the first move after it was cleared: B is set, and C is
			// added when bit 1 of wParam is set.
			if ( mouseState == 0 )
            {
				mouseState = EN.B;
				if ( ( message.C.ToInt32() & 1 ) != 0 )
                {
					mouseState |= EN.C;
				}
			}

			// Leave tracking is requested once; isTrackingMouse stays true until OnMouseLeave
			// clears it, and the next move then requests it again.
			if ( !isTrackingMouse )
            {
				MB.s tme = default(MB.s);
				tme.A = (uint)Marshal.SizeOf(typeof(MB.s));
				tme.ei = message.A;
				tme.B = 2u;
				tme.C = 0u;
				MB.A( ref tme );
				isTrackingMouse = true;
			}
        }

        /// <summary>
        /// Sets flag C before the base runs; OnLeftButtonUp clears only that flag and keeps B.
        /// </summary>
        private void OnLeftButtonDown( ref XB.VB message )
        {
	    	mouseState |= EN.C;
	    	base.KJ( ref message );
        }

        private void OnLeftButtonUp( ref XB.VB message )
        {
	    	mouseState &= ~EN.C;
	    	base.KJ( ref message );
        }

        /// <summary>
        /// Clears both flags, the tracking mark and the hot part, then calls AL, so later painting
        /// draws both buttons in their normal state; the message is not passed to the base.
        /// </summary>
        private void OnMouseLeave( ref XB.VB message )
        {
	    	mouseState = EN.A;
			isTrackingMouse = false;
	    	hotPart = PN.A;
	    	AL();
        }

        private void OnRefreshRequest( ref XB.VB message )
        {
	    	LN();
	    	message.D = IntPtr.Zero;
        }

        /// <summary>
        /// Drops skin and layout only on a disposing call while EJ is false; base.LJ runs in every
        /// case.
        /// </summary>
        protected override void LJ( bool disposing )
        {
	        if ( disposing && !EJ )
	        {
	    		skin = null;
	    		layout = null;
			}
	        
			base.LJ( disposing );
        }

        /// <summary>
        /// Records whether the parent is a DateTimePicker, for OnNcCalcSize, and picks layout JN.B
        /// when bit 64 of the style from TJ.D(handle, -16) is set, JN.A otherwise. When
        /// MB.rg(handle) is true LN runs at once; otherwise message 14598 goes to the window and
        /// OnRefreshRequest runs LN.
        /// </summary>
        protected override void OJ( IntPtr handle )
        {
			base.OJ( handle );

	    	IntPtr  parent = MB.rj( handle );
	    	Control c = Control.FromHandle( parent );
			if ( ( c != null ) && c is DateTimePicker )
	    	{
				isInDateTimePicker = true;
			}
	    	style = TJ.D( handle, -16 );
	    	if ( ( style & 64 ) == 0 )
	    	{
				layout = new GI( global::A.JN.A );
			}
			else
			{
				layout = new GI( global::A.JN.B );
			}


			if ( MB.rg( handle ) )
            {
				LN();
				return;
			}
	    	MB.A( handle, 14598u, 0, 0u );
		}

        /// <summary>
        /// Same check as OJ: LN when MB.rg(handle) is true, otherwise AL.
        /// </summary>
        protected override void PJ( IntPtr handle )
        {
	    	base.PJ( handle );
	    	if ( MB.rg( handle ) )
            {
				LN();
				return;
			}
	    	AL();
        }
    }

	/// <summary>
	/// Skins a WinForms ToolBar: the background through erase messages, and buttons and separators
	/// through the notification handled in OnCustomDraw.
	/// </summary>
	internal sealed class WK : OB
	{
		/// <summary>
		/// Width in pixels of the arrow part of a drop-down button; DrawButton splits the button
		/// rectangle at Right minus this value.
		/// </summary>
		private const int DropDownArrowWidth = 14;
		/// <summary>
		/// Item-state bit tested in OnCustomDraw to pick the hot variants SH.B and SH.F.
		/// </summary>
		private const int HotItemState = 64;
		private ToolBar	toolBar;
		private YI	skin;
		/// <summary>
		/// Font for the toolbar's texts when it differs from the default font.
		/// </summary>
		private AG	customFont;
		
		/// <summary>
		/// Constructs a WK instance.
		/// </summary>
		/// <param name="control">A ToolBar instance.</param>
    	public WK( ToolBar control ) : base( control )
		{
			toolBar = control;
		}
		
		protected override void KJ( ref Message message )
		{
			switch ( message.Msg )
			{
				case 20:
					OnEraseBackground( ref message );
					break;
					
				case 37888:
					OnCustomDraw( ref message );
					break;

				default:
					base.KJ( ref message );
					break;
			}
		}
		
		/// <summary>
		/// Paints the whole window rectangle onto the dc in wParam, a flat XB fill for flat
		/// toolbars and skin.AC otherwise, and returns 1 so the erase is treated as done.
		/// </summary>
		private void OnEraseBackground( ref Message message )
		{
			IntPtr  dc = message.WParam;
			RD  rcDest = TJ.Y( message.HWnd );
			UD  surface = skin.IB( rcDest.SB );
			surface.V( dc );
			if ( toolBar.Appearance == ToolBarAppearance.Flat )
			{
				surface.KB( rcDest, skin.XB );
			}
            else
			{
				skin.AC( surface, rcDest, RH.A );
			}

			surface.W( dc );
			message.Result = new IntPtr( 1 );
		}
		
		/// <summary>
		/// Handles the notification only when its code is -12 and the handle is not being
		/// recreated; other notifications go to base.KJ. The stage field fz selects the branch, and
		/// a stage not listed returns 0.
		/// </summary>
		private void OnCustomDraw( ref Message message )
		{
            MB.DB header = (MB.DB)Marshal.PtrToStructure(message.LParam, typeof(MB.DB));
            if (header.fy == -12 && !toolBar.RecreatingHandle)
            {
                MB.EB customDraw = (MB.EB)Marshal.PtrToStructure(message.LParam, typeof(MB.EB));
                // Stage 1: for flat toolbars with a dc and gb.A set, fills gb with the skin's XB
                // color, then returns 48.
                if (customDraw.fz == 1)
                {
                    if (toolBar.Appearance == ToolBarAppearance.Flat && customDraw.ga != IntPtr.Zero && customDraw.gb.A)
                    {
                        MB.A(customDraw.ga, ref customDraw.gb, this.skin.XB.H);
                    }
                    message.Result = new IntPtr(48);
                    return;
                }
                // Stage 2: flat toolbars get every separator refilled with XB and redrawn as part
                // HG.E on a surface sized to the draw rectangle.
                if (customDraw.fz == 2)
                {
                    if (toolBar.Appearance == ToolBarAppearance.Flat)
                    {
                        RD[] separators = this.GetSeparatorRects();
                        if (separators != null && customDraw.gb.A)
                        {
                            RD drawRect = TJ.M(customDraw.gb);
                            UD surface = this.skin.IB(drawRect.SB);
                            surface.V(customDraw.ga);
                            for (int i = 0; i < separators.Length; i++)
                            {
                                surface.KB(separators[i], this.skin.XB);
                                this.skin.SE(surface, separators[i], HG.E, RH.A);
                            }
                            surface.W(customDraw.ga);
                        }
                    }
                    message.Result = new IntPtr(0);
                    return;
                }
                // Stage 65537 draws one item, with customDraw.B as its index in Buttons; the
                // surface is sized to the whole toolbar window, and 4 is returned even when gb.A
                // is false.
                if (customDraw.fz == 65537)
                {
                    if (customDraw.gb.A)
                    {
                        RD windowRect = TJ.Y(this.toolBar.Handle);
                        UD itemSurface = this.skin.IB(windowRect.SB);
                        itemSurface.V(customDraw.ga);
                        System.Windows.Forms.ToolBarButton toolBarButton = this.toolBar.Buttons[(int)customDraw.B.ToInt64()];
                        RD itemRect = TJ.M(customDraw.gb);
                        HG part;
                        if (toolBarButton.Style == System.Windows.Forms.ToolBarButtonStyle.DropDownButton)
                        {
                            part = HG.B;
                        }
                        else if (toolBarButton.Style == System.Windows.Forms.ToolBarButtonStyle.Separator)
                        {
                            part = HG.E;
                        }
                        else
                        {
                            part = HG.A;
                        }
                        // Separator items are skipped here; stage 2 draws them on flat toolbars.
                        if (part != HG.E)
                        {
                            SH state;
                            // State bits are tested in priority order 4, 1, 8, then HotItemState.
                            // Example: itemState 8|64 passes the first two tests and yields SH.F;
                            // 64 alone yields SH.B; 4|64 yields SH.D.
                            int itemState = customDraw.gc;
                            if ((itemState & 4) != 0)
                            {
                                state = SH.D;
                            }
                            else if ((itemState & 1) != 0)
                            {
                                state = SH.C;
                            }
                            else if ((itemState & 8) != 0)
                            {
                                if ((itemState & HotItemState) != 0)
                                {
                                    state = SH.F;
                                }
                                else
                                {
                                    state = SH.E;
                                }
                            }
                            else if ((itemState & HotItemState) != 0)
                            {
                                state = SH.B;
                            }
                            else
                            {
                                state = SH.A;
                            }
                            this.DrawButton(itemSurface, part, ref toolBarButton, RD.H(itemRect), state);
                            // Text is drawn only when Text is not the empty string.
                            if (toolBarButton.Text != "")
                            {
                                this.DrawButtonText(itemSurface, part, ref toolBarButton, RD.H(itemRect), state);
                            }
                        }
                        itemSurface.W(customDraw.ga);
                    }
                    message.Result = new IntPtr(4);
                    return;
                }
                message.Result = new IntPtr(0);
                return;
            }
            base.KJ(ref message);
		}
		
		/// <summary>
		/// Setting the skin keeps a typed YI copy for painting and forwards the value to the base.
		/// </summary>
		public override object CJ
		{
			get
			{
				return skin;
			}
			set
			{
				skin = (YI)value;
				base.CJ = value;
			}
		}
		
		/// <summary>
		/// Disposes customFont and drops references only on a disposing call while EJ is false.
		/// </summary>
		protected override void LJ( bool disposing )
		{
			if ( disposing && !EJ )
			{
				if ( customFont != null )
				{
					customFont.Dispose();
				}

				customFont = null;
				skin = null;
				toolBar = null;
			}
			base.LJ( disposing );
		}

		/// <summary>
		/// Creates customFont only when the toolbar font is not Control.DefaultFont; with the
		/// default font, text is drawn with a null customFont.
		/// </summary>
		protected override void OJ( IntPtr handle )
		{
			base.OJ( handle );
			if ( toolBar.Font != Control.DefaultFont )
			{
				customFont = new AG( toolBar.Font );
			}
			AL();
		}
		
		/// <summary>
		/// Releases customFont so the next OJ builds it from the current toolbar font.
		/// </summary>
		protected override void PJ( IntPtr handle )
		{
			base.PJ( handle );
			if ( customFont != null )
			{
				customFont.Dispose();
				customFont = null;
			}
			AL();
		}
		
		/// <summary>
		/// Collects the rectangle of each Separator button by sending 1053 with its index. The
		/// 64-entry buffer is created at the first separator and the result is trimmed to count
		/// entries; with no separators it returns null, which stage 2 checks.
		/// </summary>
		private RD[] GetSeparatorRects()
		{
			RD[]  rects = null;
      RD[]  result = null;
			int  count = 0;
      for (int i = 0; i < this.toolBar.Buttons.Count; i++)
      {
        if (this.toolBar.Buttons[i].Style == System.Windows.Forms.ToolBarButtonStyle.Separator)
        {
          if (rects == null)
          {
            rects = new RD[64];
          }
          MB.g itemRect;
          itemRect = default(MB.g);
          MB.A(this.toolBar.Handle, 1053u, i, ref itemRect);
          rects[count++] = TJ.M(itemRect);
        }
      }
      if (count > 0)
      {
        result = new RD[count];
        Array.Copy(rects, result, count);
      }
      return result;
    }
		
		/// <summary>
		/// Draws the button part, then its image. Drop-down buttons are split: HG.C spans Left to
		/// Right-14 and HG.D the last 14 pixels, so Left 0 and Right 60 give 0..46 and 46..60.
		/// </summary>
		private void DrawButton( UD surface, HG part, ref ToolBarButton button, Rectangle bounds, SH state )
		{
			if ( part != HG.B )
			{
				skin.CC( surface, RD.H( bounds ), part, state );
			}
			else
			{
				skin.CC( surface, new RD( bounds.Left, bounds.Top, bounds.Right - DropDownArrowWidth, bounds.Bottom ), HG.C, state );
				skin.CC( surface, new RD( bounds.Right - DropDownArrowWidth, bounds.Top, bounds.Right, bounds.Bottom ), HG.D, state );
			}
			// ImageIndex -1 falls back to looking up ImageKey in the ImageList; a key not found
			// leaves a negative index and no image is drawn.
			int  imageIndex = button.ImageIndex;
			if ( imageIndex == -1 && button.ImageKey != string.Empty && toolBar.ImageList != null )
			{
				imageIndex = toolBar.ImageList.Images.IndexOfKey( button.ImageKey );
			}

			if ( imageIndex >= 0 && toolBar.ImageList != null )
			{
				OJ  margins = skin.TE( part );
				// The part's margins from skin.TE shrink the bounds only when their O and P values
				// are below the width and height.
				if ( margins.O < bounds.Width && margins.P < bounds.Height )
				{
					bounds = Rectangle.FromLTRB( bounds.Left + margins.K, bounds.Top + margins.L, bounds.Right - margins.M, bounds.Bottom - margins.N );
				}

				Size  size = toolBar.ImageSize;
				RD  imageArea;
				// imageArea is the full width by image height plus 6 when text is underneath, else
				// image width plus 6 by the full height. The image is centered in it: 16-pixel
				// images beside the text give a 22-wide area and x = bounds.X + 3.
				if ( toolBar.TextAlign == ToolBarTextAlign.Underneath )
				{
					imageArea = new RD( SD.D( bounds.Location ), bounds.Width, size.Height + 6 );
				}
				else
				{
					imageArea = new RD( SD.D( bounds.Location ), size.Width + 6, bounds.Height );
				}				
						
				
				// Enabled buttons draw straight from the ImageList handle into surface.GC;
				// disabled ones go through ControlPaint.DrawImageDisabled on a Graphics that the
				// using block disposes.
				if ( button.Enabled )
				{
					MB.K( toolBar.ImageList.Handle, imageIndex, surface.GC, bounds.X + ( imageArea.TB - size.Width ) / 2, bounds.Y + ( imageArea.UB - size.Height ) / 2, 0 );
				}
				else
				{
					using ( Graphics g = surface.R( false ) )
					{
						ControlPaint.DrawImageDisabled( g, toolBar.ImageList.Images[imageIndex], bounds.X + ( imageArea.TB - size.Width ) / 2, bounds.Y + ( imageArea.UB - size.Height ) / 2, Color.Transparent );
					}
				}
			}
		}
		
		/// <summary>
		/// Places the text under the image or to its right. Underneath, it starts image height + 2
		/// below the top and ends 4 above the bottom, with flags 1|8 added; beside, it starts image
		/// width + 4 from the left, with flag 4. With 16-pixel images beside the text, the text
		/// begins 20 pixels in.
		/// </summary>
		private void DrawButtonText( UD surface, HG part, ref ToolBarButton button, Rectangle bounds, SH state )
		{
			Size  size = toolBar.ImageSize;
			RD  textRect;
			uint  flags = 33024u;
			if ( toolBar.TextAlign == ToolBarTextAlign.Underneath )
			{
				flags |= (uint)( 1 | 8 );
				textRect = new RD( bounds.Left, bounds.Top + size.Height + 2, bounds.Right, bounds.Bottom - 4 );
			}
			else
			{
				flags |= (uint)( 4 );
				textRect = new RD( bounds.Left + size.Width + 4, bounds.Top, bounds.Right, bounds.Bottom );
			}

			skin.DC( surface, button.Text, textRect, part, customFont, flags, state );
		}
	}
	
	/// <summary>
	/// Skins a dialog window: it answers 310 with the skin's XB color handle, fills background
	/// requests, raises VE after message 272, and reports CL as false.
	/// </summary>
	internal sealed class XK : XB, FC
	{
		private UI	skin;
	    private EventHandler	initDialogHandler;

		public XK( IntPtr hWnd ) : base( hWnd ) { }

	    protected override void KJ( ref XB.VB message )
        {
	    	switch ( message.gz )
            {
				case 14592:
					OnPaintBackgroundRequest( ref message );
					break;

				case 310:
					OnCtlColorDialog( ref message );
					break;

				case 272:
					OnInitDialog( ref message );
					break;

				case 130:
					OnNcDestroy( ref message );
					break;

				case 2:
					OnDestroy( ref message );
					break;

				default:
					base.KJ( ref message );
					break;
			}
        }

		private void OnCtlColorDialog( ref XB.VB message )
		{
	    	message.D = skin.XB.H;
		}

		private void OnPaintBackgroundRequest( ref XB.VB message )
		{
	        System.Runtime.InteropServices.GCHandle  gCHandle = (System.Runtime.InteropServices.GCHandle)message.B;
	        UN  request = gCHandle.Target as UN;
	        if ( request != null )
	        {
	    		request.G.KB( request.I, skin.XB );
	    	}
	    	message.D = new IntPtr( 1 );
		}

		/// <summary>
		/// The base handles the message first, so VE handlers run after it.
		/// </summary>
		private void OnInitDialog( ref XB.VB message )
		{
	    	base.KJ( ref message );
	    	if ( initDialogHandler != null )
	    	{
	    		initDialogHandler( this, EventArgs.Empty );
	    	}
		}

		/// <summary>
		/// ND.U(this) runs before the base sees the message; OnNcDestroy uses the opposite order,
		/// base first and then NJ.
		/// </summary>
		private void OnDestroy( ref XB.VB message )
		{
	    	ND.U( this );
	    	base.KJ( ref message );
	    }
		
		private void OnNcDestroy( ref XB.VB message )
		{
	    	base.KJ( ref message );
	    	NJ();
       	}

	    /// <summary>
	    /// Setting the skin keeps a typed UI copy for painting and forwards the value to the base.
	    /// </summary>
	    public override object CJ
        {
	    	get
            {
	    		return skin;
	    	}
	    	set
            {
	    		skin = (UI)value;
	    		base.CJ = value;
	    	}
	    }

	    /// <summary>
	    /// The Synchronized accessors lock on this instance while they combine or remove delegates.
	    /// </summary>
	    public event EventHandler VE
        {
	    	[MethodImpl( MethodImplOptions.Synchronized )]
	    	add
            {
	    		initDialogHandler = (EventHandler)System.Delegate.Combine( initDialogHandler, value );
	    	}
	    	[MethodImpl( MethodImplOptions.Synchronized )]
	    	remove
            {
	    		initDialogHandler = (EventHandler)System.Delegate.Remove( initDialogHandler, value );
	    	}
	    }

	    public bool CL
        {
	    	get
            {
	    		return false;
	    	}
	    }

        protected override void LJ( bool disposing )
        {
	        if ( disposing && !EJ )
            {
	        	skin = null;
			}
			
			base.LJ( disposing );
        }

        /// <summary>
        /// OJ passes false to QL and PJ passes true; both then call AL.
        /// </summary>
        protected override void OJ( IntPtr handle )
        {
			base.OJ( handle );			
			QL( false );

	    	AL();
        }

        protected override void PJ( IntPtr handle )
        {
			base.PJ( handle );			
			QL( true );

	    	AL();
        }
	}
	
	/// <summary>
	/// Skins a WinForms StatusBar by drawing everything itself: the background, the simple text or
	/// each panel with its optional icon, and the sizing grip.
	/// </summary>
	internal sealed class YK : OB
	{
		/// <summary>
		/// Inset applied at the top and bottom of the drawing bounds in DrawStatusBar.
		/// </summary>
		private const int TextInset = 1;
		/// <summary>
		/// Gap between a panel icon and its text; IconWidth and IconHeight fix the icon box at 16
		/// by 16.
		/// </summary>
		private const int IconSpacing = 3;
		private const int IconWidth = 16;
		private const int IconHeight = 16;
		private StatusBar	statusBar;
		private	XI	skin;
		/// <summary>
		/// Font for the status bar's texts when it differs from the default font.
		/// </summary>
		private AG	customFont;
		/// <summary>
		/// Text shown when ShowPanels is false.
		/// </summary>
		private string	simpleText;
		
		/// <summary>
		/// Constructs a YK instance.
		/// </summary>
		/// <param name="control">A StatusBar instance.</param>
    	public YK( StatusBar control ) : base( control )
		{
			// The FontChanged subscription keeps customFont in step with the control's font; LJ
			// removes it.
			statusBar = control;
			statusBar.FontChanged += new EventHandler( OnFontChanged );
		}
		
		protected override void KJ( ref Message message )
		{
			switch ( message.Msg )
			{
				case 15:
					OnPaint( ref message );
					break;
					
				case 20:
					OnEraseBackground( ref message );
					break;
					
				case 792:
					OnPrintClient( ref message );
					break;

				case 1035:
					OnSetText( ref message );
					break;
					
				default:
					base.KJ( ref message );
					break;
			}
		}
		
		/// <summary>
		/// A non-zero wParam is a dc to paint to directly through PaintTo. Otherwise the
		/// paint-struct path draws only when updateRect.J is true, clipped to it, and then passes
		/// the message to JL when ZL is true. The result is 0 either way.
		/// </summary>
		private void OnPaint( ref Message message )
		{
			if ( message.WParam != IntPtr.Zero )
			{
				PaintTo( message.WParam );
			}
            else
			{
				MB.u  paintStruct;
				IntPtr  dc = MB.A( message.HWnd, out paintStruct );
				RD  updateRect = TJ.M( paintStruct.ek );
				if ( updateRect.J )
				{
					RD  rcDest = TJ.W( message.HWnd );
					UD  surface = skin.IB( rcDest.SB );
					surface.Y( updateRect );
					DrawStatusBar( surface, rcDest, updateRect );
					surface.UB( dc );
				}
				MB.qx( message.HWnd, ref paintStruct );

				if ( ZL )
				{
					JL( ref message );
				}
			}
			message.Result = IntPtr.Zero;
		}
		
		/// <summary>
		/// Draws the whole status bar into the dc from wParam, over the rectangle TJ.Y returns; a
		/// zero dc draws nothing.
		/// </summary>
		private void OnPrintClient( ref Message message )
		{
			IntPtr  dc = message.WParam;
			if ( dc != IntPtr.Zero )
			{
				RD  rect = TJ.Y( IJ );
				UD  surface = skin.IB( rect.SB );
				surface.V( dc );
				DrawStatusBar( surface, rect, rect );
				surface.W( dc );
			}
			message.Result = IntPtr.Zero;
		}

		private void PaintTo( IntPtr dc )
		{
	    	RD  rcDest = TJ.Y( IJ );
	    	UD  surface = skin.IB( rcDest.SB );
			DrawStatusBar( surface, rcDest, rcDest );
	    	surface.UB( dc, rcDest );
		}
		
		private void OnEraseBackground( ref Message message )
		{
	    	message.Result = new IntPtr( 1 );
		}
		
		/// <summary>
		/// After the base runs, simple mode (ShowPanels false) copies the UTF-16 string in lParam
		/// into simpleText and calls BL; with panels shown, simpleText keeps its value.
		/// </summary>
		private void OnSetText( ref Message message )
		{
	    	base.KJ( ref message );
			if ( !statusBar.ShowPanels )
			{
    			simpleText = Marshal.PtrToStringUni( message.LParam );
	    		BL();
	    	}
		}

		/// <summary>
		/// Setting the skin keeps a typed XI copy for painting and forwards the value to the base.
		/// </summary>
		public override object CJ
		{
			get
			{
				return skin;
			}
			set
			{
				skin = (XI)value;
				base.CJ = value;
			}
		}
		
		/// <summary>
		/// The handler is removed with a new delegate for the same method and instance, which
		/// equals the one added in the constructor.
		/// </summary>
		protected override void LJ( bool disposing )
		{
			if ( disposing && !EJ )
			{
				if ( customFont != null )
				{
					customFont.Dispose();
				}

				statusBar.FontChanged -= new System.EventHandler( OnFontChanged );
				skin = null;
				statusBar = null;
			}
			base.LJ( disposing );
		}
		
		protected override void OJ( IntPtr handle )
		{
			base.OJ( handle );
			if ( statusBar.Font != Control.DefaultFont )
			{
				customFont = new AG( statusBar.Font );
			}
			// Captures the current text, since OnSetText only sees later changes.
			simpleText = statusBar.Text;
			AL();
		}
		
		protected override void PJ( IntPtr handle )
		{
			base.PJ( handle );
			if ( customFont != null )
			{
				customFont.Dispose();
				customFont = null;
			}
			AL();
		}
		
		/// <summary>
		/// Draws the background over the full bounds, then insets them by 2 on the left and by
		/// TextInset at the top and bottom for the text, panels and grip. 33060u are the base text
		/// flags; Center adds 1 and Right adds 2.
		/// </summary>
		private void DrawStatusBar( UD surface, RD bounds, RD clipRect )
		{
			skin.AC( surface, bounds, MH.A );
			bounds = new RD( bounds.IB + 2, bounds.KB + TextInset, bounds.LB, bounds.MB - TextInset );
			if ( !statusBar.ShowPanels )
   			{
				uint  flags = 33060u;
				skin.DC( surface, simpleText, bounds, customFont, flags );
			}
    		else
    		{
	    		// Panels go left to right: each gets its Width, and HB advances by it even when
	    		// the panel is skipped. Example: widths 100 and 50 put the second panel 100 pixels
	    		// after the first.
	    		RD  panelRect = bounds;
	    		StatusBar.StatusBarPanelCollection panels = statusBar.Panels;
	    		for ( int i = 0; i < panels.Count; i++ )
        	   	{
	    			StatusBarPanel panel = panels[i];
			        uint  flags = 33060u;
			        if ( panel.Alignment == HorizontalAlignment.Center )
            	    {
			        	flags |= 1u;
					}
                    else if ( panel.Alignment == HorizontalAlignment.Right )
			        {
			        	flags |= 2u;
					}

	    			panelRect.TB = panel.Width;
	    			// A panel is drawn only if it meets clipRect and is wider and taller than 1
	    			// pixel.
	    			if ( ( ( panelRect.N( clipRect ) && panelRect.TB > 1 ) && panelRect.UB > 1 ) )
       	   			{
	    				skin.PE( surface, panelRect, FG.A, MH.A );

		    			RD  textRect = panelRect;
		    			textRect.P( -1, -1, -3, -1 );
		    			if ( panel.Icon != null )
        	    		{
		    				// The icon is centered vertically: in a panel 22 pixels tall it sits 3
		    				// below the top. The text starts 19 pixels (16 + 3) further right.
		    				RD  iconRect = new RD( panelRect.IB, panelRect.KB + ( panelRect.UB - IconHeight ) / 2, new Size( IconWidth, IconHeight ) );
		    				textRect.IB += iconRect.TB + IconSpacing;
		    				skin.DC( surface, panels[i].Text, textRect, customFont, flags );

                            // textRect becomes what surface.QB returns for the same text and
                            // flags, and the icon's HB is set IconWidth + IconSpacing before that
                            // rectangle's HB, so the icon follows the text's alignment.
                            textRect = surface.QB(panels[i].Text, textRect, this.customFont, flags);
			    			iconRect.HB = textRect.HB - iconRect.TB - IconSpacing;

		    				surface.OB( panel.Icon.Handle, iconRect.HB, iconRect.JB, IconWidth, IconHeight );
		    			}
            	    	else
		    			{
		    				skin.DC( surface, panels[i].Text, textRect, customFont, flags );
		    			}
	    	    	}

	    			panelRect.HB += panelRect.TB;
        		}
   			}

			// The grip is drawn with the inset bounds.
			if ( statusBar.SizingGrip )
		    {
				skin.QE( surface, bounds, GG.A );
			}
		}
		
		/// <summary>
		/// Disposes the old customFont and creates a new one only when the font is not
		/// Control.DefaultFont.
		/// </summary>
		private void OnFontChanged( object sender, EventArgs e )
		{
	    	if ( customFont != null )
       	   	{
		    	customFont.Dispose();
		    	customFont = null;
			}

	    	if ( statusBar.Font != Control.DefaultFont )
       	   	{
		    	customFont = new AG( statusBar.Font );
			}
   		}
	}
	
	/// <summary>
	/// Skins a DataGrid by swapping its system colors for skin colors and by painting inside an
	/// ND.X/ND.Y scope.
	/// </summary>
	internal sealed class ZK : OB, TB
	{
	    private DataGrid	dataGrid;
	    private CJ	skin;
	    /// <summary>
	    /// Colors of the grid before the skin was applied.
	    /// </summary>
	    private Color[]	originalColors;

    	public ZK( DataGrid control ) : base( control )
		{
			dataGrid = control;
			// Slot order is fixed: ApplySkinColors and RestoreColors use the same index for each
			// property, so a new color needs the same slot in all three places.
			originalColors = new Color[14];
			originalColors[0] = dataGrid.AlternatingBackColor;
	    	originalColors[1] = dataGrid.BackColor;
	    	originalColors[2] = dataGrid.BackgroundColor;
	    	originalColors[3] = dataGrid.CaptionBackColor;
	    	originalColors[4] = dataGrid.CaptionForeColor;
	    	originalColors[5] = dataGrid.ForeColor;
	    	originalColors[6] = dataGrid.GridLineColor;
	    	originalColors[7] = dataGrid.HeaderBackColor;
	    	originalColors[8] = dataGrid.HeaderForeColor;
	    	originalColors[9] = dataGrid.LinkColor;
	    	originalColors[10] = dataGrid.ParentRowsBackColor;
	    	originalColors[11] = dataGrid.ParentRowsForeColor;
	    	originalColors[12] = dataGrid.SelectionBackColor;
	    	originalColors[13] = dataGrid.SelectionForeColor;
		}
		
		/// <summary>
		/// Only message 15 is handled here; every other message goes to JL.
		/// </summary>
		protected override void KJ( ref Message message )
		{
			switch ( message.Msg )
			{
				case 15:
					OnPaint( ref message );
					break;

				default:
					JL( ref message );
					break;
			}
		}
		
		/// <summary>
		/// When skin.QB is false the message goes to JL unchanged. Otherwise ND.X(BD.CB, true) is
		/// in effect while JL runs, and the returned previous value is restored in finally, even if
		/// painting throws.
		/// </summary>
		private void OnPaint( ref Message message )
		{
    		if ( !skin.QB )
    		{
				JL( ref message );
	    		return;
	    	}
	    	BD  previous = BD.A;
			try
			{
				previous = ND.X( BD.CB, true );
				JL( ref message );
			}
			finally
			{
				ND.Y( previous );
			}
		}
 		
		/// <summary>
		/// Setting the skin keeps a typed CJ copy for painting and forwards the value to the base.
		/// </summary>
		public override object CJ
		{
			get
			{
				return skin;
			}
			set
			{
				skin = (CJ)value;
				base.CJ = value;
			}
		}

	    public override bool FJ
        {
	    	get
            {
	    		return true;
	    	}
	    }
	    
	    /// <summary>
	    /// After the base runs, skin colors are applied again only when DJ is true.
	    /// </summary>
	    public override void BJ()
	    {
	    	base.BJ();
	    	
	    	if ( DJ )
            {
	    		ApplySkinColors();
	    	}
	    }

		/// <summary>
		/// The TB members apply and restore the colors on request, apart from OJ and PJ.
		/// </summary>
		void TB.TK()
		{
			ApplySkinColors();
	    }
	    
		void TB.UK()
		{
			RestoreColors();
	    }
		
		protected override void LJ( bool disposing )
		{
			if ( disposing && !EJ )
			{
				dataGrid = null;
	    		skin = null;
	    		originalColors = null;
			}
			
			base.LJ( disposing );
		}
		
		/// <summary>
		/// Registers with ND, applies the colors and invalidates the grid with its children; PJ
		/// unregisters through ND.W, restores the colors and invalidates the same way.
		/// </summary>
		protected override void OJ( IntPtr handle )
		{
			base.OJ( handle );
			ND.V( this );
	    	ApplySkinColors();
	    	dataGrid.Invalidate( true );
		}
		
		protected override void PJ( IntPtr handle )
		{
			base.PJ( handle );
			ND.W( this );
	    	RestoreColors();
	    	dataGrid.Invalidate( true );
		}
		
		/// <summary>
		/// Replaces only the colors that were system colors when ZK was built, each with the skin's
		/// color for the same KnownColor through JB(...).V(), and only when skin.TB is true.
		/// Example: a BackColor of SystemColors.Window becomes the skin's Window color, while
		/// Color.Red stays.
		/// </summary>
		private void ApplySkinColors()
		{
	    	if ( skin.TB )
		    {
				// An exception stops the remaining assignments, keeps those already made, and is
				// swallowed.
				try
				{
		    		if ( originalColors[0].IsSystemColor )
		    		{
		    			dataGrid.AlternatingBackColor = ( (GC)skin ).JB( originalColors[0].ToKnownColor() ).V();
		    		}
		    		if ( originalColors[1].IsSystemColor )
		    		{
		    			dataGrid.BackColor = ( (GC)skin ).JB( originalColors[1].ToKnownColor() ).V();
		    		}
		    		if ( originalColors[2].IsSystemColor )
		    		{
		    			dataGrid.BackgroundColor = ( (GC)skin ).JB( originalColors[2].ToKnownColor() ).V();
		    		}
		    		if ( originalColors[3].IsSystemColor )
		    		{
		    			dataGrid.CaptionBackColor = ( (GC)skin ).JB( originalColors[3].ToKnownColor() ).V();
		    		}
		    		if ( originalColors[4].IsSystemColor )
		    		{
		    			dataGrid.CaptionForeColor = ( (GC)skin ).JB( originalColors[4].ToKnownColor() ).V();
		    		}
		    		if ( originalColors[5].IsSystemColor )
		    		{
		    			dataGrid.ForeColor = ( (GC)skin ).JB( originalColors[5].ToKnownColor() ).V();
		    		}
		    		if ( originalColors[6].IsSystemColor )
		    		{
		    			dataGrid.GridLineColor = ( (GC)skin ).JB( originalColors[6].ToKnownColor() ).V();
		    		}
		    		if ( originalColors[7].IsSystemColor )
		    		{
		    			dataGrid.HeaderBackColor = ( (GC)skin ).JB( originalColors[7].ToKnownColor() ).V();
		    		}
		    		if ( originalColors[8].IsSystemColor )
		    		{
		    			dataGrid.HeaderForeColor = ( (GC)skin ).JB( originalColors[8].ToKnownColor() ).V();
		    		}
		    		if ( originalColors[9].IsSystemColor )
		    		{
		    			dataGrid.LinkColor = ( (GC)skin ).JB( originalColors[9].ToKnownColor() ).V();
		    		}
		    		if ( originalColors[10].IsSystemColor )
		    		{
		    			dataGrid.ParentRowsBackColor = ( (GC)skin ).JB( originalColors[10].ToKnownColor() ).V();
		    		}
		    		if ( originalColors[11].IsSystemColor )
		    		{
		    			dataGrid.ParentRowsForeColor = ( (GC)skin ).JB( originalColors[11].ToKnownColor() ).V();
		    		}
		    		if ( originalColors[12].IsSystemColor )
		    		{
		    			// Selection colors map to Highlight and HighlightText whichever system
		    			// color they held.
		    			dataGrid.SelectionBackColor = ( (GC)skin ).JB( KnownColor.Highlight ).V();
		    		}
		    		if ( originalColors[13].IsSystemColor )
		    		{
		    			dataGrid.SelectionForeColor = ( (GC)skin ).JB( KnownColor.HighlightText ).V();
		    		}
		    	}
		    	catch
		    	{}
	    	}
	    }
	    
	    /// <summary>
	    /// Writes all 14 saved colors back, system or not, only when skin.TB is true; an exception
	    /// leaves the later properties as they were.
	    /// </summary>
	    private void RestoreColors()
	    {
	    	if ( skin.TB )
		    {
				try
				{
		    		dataGrid.AlternatingBackColor = originalColors[0];
		    		dataGrid.BackColor = originalColors[1];
		    		dataGrid.BackgroundColor = originalColors[2];
		    		dataGrid.CaptionBackColor = originalColors[3];
		    		dataGrid.CaptionForeColor = originalColors[4];
		    		dataGrid.ForeColor = originalColors[5];
		    		dataGrid.GridLineColor = originalColors[6];
		    		dataGrid.HeaderBackColor = originalColors[7];
		    		dataGrid.HeaderForeColor = originalColors[8];
		    		dataGrid.LinkColor = originalColors[9];
		    		dataGrid.ParentRowsBackColor = originalColors[10];
		    		dataGrid.ParentRowsForeColor = originalColors[11];
		    		dataGrid.SelectionBackColor = originalColors[12];
		    		dataGrid.SelectionForeColor = originalColors[13];
		    	}
		    	catch
		    	{}
	    	}
	    }
	}
}
