/*
 * Handles window messages for a WinForms ComboBox and paints its parts through a theme object. KJ
 * sends paint, size, mouse, color and two private subclass messages to their own handlers and
 * passes everything else to the base class. The handlers share state: regions is laid out again
 * from the window size on WM_SIZE and on the subclass message, and mouseState and hotRegion follow
 * the pointer. editHandle and listBoxHandle cache the child windows found by class name. OJ sets
 * up the font, region metrics and child handles for a handle, and PJ clears them again.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A
{
	/// <devdoc>
	///     ComboBoxTheme encapsulates theme information for a ComboBox.
	/// </devdoc>
	internal sealed class AL : OB, KF
	{
		/// <summary>
		/// Standard Win32 message numbers. The two WM_THEME_SUBCLASS codes are private values above
		/// WM_USER; OJ passes WM_THEME_SUBCLASS_COMBO to MB.A together with the control's handle.
		/// </summary>
		private const int WM_SIZE = 0x0005;
		private const int WM_SETFOCUS = 0x0007;
		private const int WM_KILLFOCUS = 0x0008;
		private const int WM_PAINT = 0x000F;
		private const int WM_CTLCOLOREDIT = 0x0133;
		private const int WM_CTLCOLORLISTBOX = 0x0134;
		private const int WM_CTLCOLORSTATIC = 0x0138;
		private const int WM_MOUSEMOVE = 0x0200;
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_LBUTTONUP = 0x0202;
		private const int WM_LBUTTONDBLCLK = 0x0203;
		private const int WM_MOUSELEAVE = 0x02A3;
		private const int WM_PRINTCLIENT = 0x0318;
		private const int WM_THEME_SUBCLASS_COMBO = 0x3908;
		private const int WM_THEME_SUBCLASS_COMBO_LISTBOX = 0x3909;
		/// <summary>
		/// DrawText vertical-centering flag, passed with the combo text in PaintDropDownList.
		/// </summary>
		private const uint DT_VCENTER = 0x0004;

		public AL (System.Windows.Forms.ComboBox combo) : base (combo) 
		{
			// combo is held until LJ, which also removes the FontChanged handler added below, so
			// the two must stay paired.
			this.combo = combo;
			// Starts true so WmMouseDown passes clicks on. When IU sets it false, button-down
			// messages are dropped, base handling included.
			mouseEnabled = true;
			regions = new DF ();

			this.combo.FontChanged += new System.EventHandler (OnFontChanged);
		}


		/*
		 * Methods
		 */

		protected override void KJ (ref System.Windows.Forms.Message m)
		{
			int msg = m.Msg;
			// While GJ is true, focus and mouse messages bypass this class's hot-tracking and
			// pressed painting. Paint, size and color messages still reach the switch below.
			if (GJ) 
			{
				switch (msg) 
				{
					case WM_SETFOCUS:
					case WM_KILLFOCUS:
					case WM_MOUSEMOVE:
					case WM_LBUTTONDOWN:
					case WM_LBUTTONUP:
					case WM_LBUTTONDBLCLK:
					case WM_MOUSELEAVE:
						base.KJ (ref m);
						return;
				}
			}

			switch (msg) 
			{
				case WM_PAINT:
					WmPaint (ref m);
					break;
				case WM_SIZE:
					WmSize (ref m);
					break;
				case WM_MOUSEMOVE:
					WmMouseMove (ref m);
					break;
				case WM_MOUSELEAVE:
					WmMouseLeave (ref m);
					break;
				case WM_LBUTTONUP:
					WmMouseUp (ref m);
					break;
				// A double click is treated like a press, so it also shows the pressed button.
				case WM_LBUTTONDOWN:
				case WM_LBUTTONDBLCLK:
					WmMouseDown (ref m);
					break;
				case WM_CTLCOLOREDIT:
					WmCtlColorEdit (ref m);
					break;
				case WM_CTLCOLORLISTBOX:
					WmCtlColorListBox (ref m);
					break;
				case WM_CTLCOLORSTATIC:
					WmCtlColorStatic (ref m);
					break;
				case WM_PRINTCLIENT:
					WmPrintClient (ref m);
					break;
				case WM_THEME_SUBCLASS_COMBO:
					WmSubclassCombo (ref m);
					break;
				case WM_THEME_SUBCLASS_COMBO_LISTBOX:
					WmSubclassComboListBox (ref m);
					break;
				default:
					base.KJ (ref m);
					break;
			}
		}

		/// <summary>
		/// Flat styles are handed to JL. An owner-drawn DropDownList lets the base paint first and
		/// then repaints around the edit area. Every other case paints only the clip rectangle from
		/// the paint structure.
		/// </summary>
		private void WmPaint (ref System.Windows.Forms.Message m)
		{
			if (IsFlatStyled ()) 
			{
				JL (ref m);
				return;
			}

			RD bounds = TJ.Y (m.HWnd);

			if (combo.DropDownStyle == ComboBoxStyle.DropDownList && combo.DrawMode != DrawMode.Normal) 
			{
				// We're ComboBoxStyle.DropDownList with owner drawing, so we only paint the button here.
				base.KJ (ref m);

				nint dc = MB.D (IJ);
				// MB.J receives the LD edges each moved by one pixel, the same adjustment that
				// PaintButton and the focus rectangle below use.
				MB.J (dc, regions.LD.IB + 1, regions.LD.KB + 1, regions.LD.LB - 1, regions.LD.MB - 1);
				UD graphics = theme.IB (bounds.SB);
				this.PaintCombo (graphics, bounds, bounds);

				graphics.UB (dc, bounds);

				MB.ro (dc, System.IntPtr.Zero);
				MB.F (IJ, dc);
			}
			else 
			{
				MB.u paintStruct;
				nint dc = MB.A (m.HWnd, out paintStruct);
				RD clipBounds = TJ.M (paintStruct.ek);
				// When the clip bounds fail J, nothing is drawn, but MB.qx still receives the same
				// paintStruct below.
				if (clipBounds.J)
				{
					UD graphics = theme.IB (bounds.SB);
					graphics.Y (clipBounds);
					this.PaintCombo (graphics, bounds, clipBounds);

					graphics.UB (dc, clipBounds);
											
					// The focus rectangle is drawn only for a focused DropDownList. DropDown
					// styles have a real edit child that shows focus by itself.
					if (combo.DropDownStyle == ComboBoxStyle.DropDownList && combo.Focused) 
					{
						RD editBounds = regions.LD;
						MB.g focusRect = new MB.g (editBounds.IB + 1, regions.LD.KB + 1, regions.LD.LB - 1, regions.LD.MB - 1);
						MB.A (dc, ref focusRect);
					}
				}

				MB.qx (m.HWnd, ref paintStruct);
			}

			// A zero result marks WM_PAINT as handled.
			m.Result = System.IntPtr.Zero;
		}

		/// <summary>
		/// JL always runs first. A combo that is not Simple and has a non-zero device context in
		/// WParam then has its dropdown parts painted into that context between graphics.V and
		/// graphics.W.
		/// </summary>
		private void WmPrintClient (ref System.Windows.Forms.Message m) 
		{
			JL (ref m);

			nint dc = m.WParam;
			if (dc != System.IntPtr.Zero && combo.DropDownStyle != ComboBoxStyle.Simple) 
			{
				RD bounds = TJ.W (m.HWnd);
				UD graphics = theme.IB (bounds.SB);
				
				graphics.V (dc);

				if (combo.DropDownStyle == ComboBoxStyle.DropDown) 
				{
					PaintDropDown (graphics);
				}
				else 
				{
					PaintDropDownList (graphics);	
				}

				graphics.W (dc);
			}

			m.Result = System.IntPtr.Zero;
		}

		/// <summary>
		/// The drop-down list uses edit colors while the combo is enabled and the disabled (static)
		/// colors otherwise. Both paths write to the device context in WParam.
		/// </summary>
		private void WmCtlColorListBox (ref System.Windows.Forms.Message m) 
		{
			if (combo.Enabled) 
			{
				WmCtlColorEdit (ref m);
			}
			else 
			{
				WmCtlColorStatic (ref m);
			}
		}

		/// <summary>
		/// Colors are chosen only for a disabled combo. A Window back color takes the theme's FE
		/// and YD, another system color (FB) is looked up by its KnownColor, and any other color is
		/// used as is with the brush cached by LS.
		/// </summary>
		private void WmCtlColorStatic (ref System.Windows.Forms.Message m) 
		{
			OC backHsb = new OC (combo.BackColor);

			nint dc = m.WParam;

			if (combo.Enabled == false) 
			{
				if (backHsb.GB == System.Drawing.KnownColor.Window) 
				{
					MB.P (dc, theme.FE.Z);
					m.Result = theme.YD.H;
				}
				else 
				if (backHsb.FB)
				{
					MB.P (dc, ((GC)theme).JB (backHsb.GB).Z);
					m.Result = ((GC)theme).KB (backHsb.GB).H; 
				}
				else 
				{
					MB.P (dc, backHsb.Z);
					m.Result = LS (backHsb).H;
				}
			}
		}
		
		/// <summary>
		/// Sets the text color, then the background color and brush. paintAsDisabled overrides both
		/// with the disabled set. Otherwise each default system color is swapped for a theme value
		/// and other system colors are looked up. Example: BackColor = Color.Red is neither, so
		/// MB.P gets the red Z and m.Result is the handle of LS's cached red brush.
		/// </summary>
		private void WmCtlColorEdit (ref System.Windows.Forms.Message m) 
		{
			nint dc = m.WParam;

			OC foreHsb = new OC (combo.ForeColor);
			OC backHsb = new OC (combo.BackColor);

			if (paintAsDisabled) 
			{
				MB.P (dc, theme.FE.Z);
				MB.Q (dc, ((GC)theme).JB (CL.R).Z);
				m.Result = theme.YD.H;
				return;
			}

			if (foreHsb.GB == System.Drawing.KnownColor.WindowText) 
			{
				MB.Q (dc, theme.TC.Z);	
			}
			else 
			if (foreHsb.FB) 
			{
				MB.Q (dc, ((GC)theme).JB (foreHsb.GB).Z);
			}
			else 
			{
				MB.Q (dc, foreHsb.Z);
			}

			if (backHsb.GB == System.Drawing.KnownColor.Window) 
			{
				MB.P (dc, theme.WB.Z);
				m.Result = theme.XB.H;
			}
			else 
			{
				if (backHsb.FB) 
				{
					MB.P (dc, ((GC)theme).JB (backHsb.GB).Z);
					m.Result = ((GC)theme).KB (backHsb.GB).H; 
				}
				else 
				{
					MB.P (dc, backHsb.Z);
					m.Result = LS (backHsb).H;
				}
			}
		}
		
		/// <summary>
		/// Lays out regions again, then searches for the Edit and ComboLBox children by class name
		/// only while each handle is still zero. Every non-zero handle is raised through RF on each
		/// such message, so subscribers can see the same child more than once.
		/// </summary>
		private void WmSubclassCombo (ref System.Windows.Forms.Message m)
		{
			RD bounds = TJ.Y (m.HWnd);
			regions.DD (bounds);

			if (editHandle == System.IntPtr.Zero) 
			{
				editHandle = MB.D (m.HWnd, System.IntPtr.Zero, "Edit", System.IntPtr.Zero);
			}
	
			if (listBoxHandle == System.IntPtr.Zero) 
			{
				listBoxHandle = MB.D (m.HWnd, System.IntPtr.Zero, "ComboLBox", System.IntPtr.Zero);
			}

			if (editHandle != System.IntPtr.Zero) 
			{
				OnChildWindowFound (this, new OK (editHandle));
			}
		
			if (listBoxHandle != System.IntPtr.Zero) 
			{
				OnChildWindowFound (this, new OK (listBoxHandle));
			}	
		}


		/// <summary>
		/// The list box handle comes from WParam instead of a search. The edit handle is searched
		/// only if unknown, and RF is not raised here.
		/// </summary>
		private void WmSubclassComboListBox (ref System.Windows.Forms.Message m)
		{
			listBoxHandle = m.WParam;

			if (editHandle == System.IntPtr.Zero) 
			{
				editHandle = MB.D (m.HWnd, System.IntPtr.Zero, "Edit", System.IntPtr.Zero);
			}
		}


		private void WmSize (ref System.Windows.Forms.Message m)
		{
			// regions follows the new client size packed in LParam before the base sees the
			// message, so painting that follows uses the new layout.
			regions.DD (new RD (TJ.H (m.LParam)));

			base.KJ (ref m);
		}


		/// <summary>
		/// Hover tracking applies only to non-flat styles that have a button. mouseState becomes
		/// EN.B only when no flag is set, which keeps a press that is already recorded.
		/// </summary>
		private void WmMouseMove (ref System.Windows.Forms.Message m)
		{
			base.KJ (ref m);

			if (combo.DropDownStyle != ComboBoxStyle.Simple && IsFlatStyled () == false)
			{			
				SD point = TJ.H (m.LParam);

				KN pointRegion = regions.ED (point);

				if (mouseState == 0) 
				{
					mouseState = EN.B;
				}

				// PL(2u) runs once per hover session. WmMouseLeave clears tracking so the next
				// move starts a new session.
				if (tracking == false) 
				{
					PL (2u);
					tracking = true;
				}

				if (pointRegion != hotRegion) 
				{
					// A zero hotRegion means nothing was hot yet, so there is no earlier region to
					// restore to YG.A.
					if (hotRegion != 0) 
					{
						PaintButton (hotRegion, YG.A);
					}
					PaintButton (pointRegion, YG.B);
					hotRegion = pointRegion;
				}
			}
		}


		private void WmMouseDown (ref System.Windows.Forms.Message m)
		{
			if (mouseEnabled) 
			{
				// EN.C is OR-ed in and the hover bit is kept, so PaintDropDown's precedence shows
				// the press. Only the KN.C region is redrawn as pressed.
				mouseState |= EN.C;

				if (combo.DropDownStyle != ComboBoxStyle.Simple && IsFlatStyled () == false && hotRegion == KN.C) 
				{
					PaintButton (hotRegion, YG.C);
				}
				
				base.KJ (ref m);
			}
		}


		private void WmMouseUp (ref System.Windows.Forms.Message m)
		{
			// Only the press bit is cleared, and the hot KN.C region goes back to the hover look.
			// Unlike mouse-down, this runs even when mouseEnabled is false.
			mouseState &= ~EN.C;

			if (combo.DropDownStyle != ComboBoxStyle.Simple && IsFlatStyled () == false && hotRegion == KN.C) 
			{
				PaintButton (hotRegion, YG.B);
			}

			base.KJ (ref m);
		}

		private void WmMouseLeave (ref System.Windows.Forms.Message m) 
		{
			base.KJ (ref m);
		
			mouseState = EN.A;
			tracking = false;

			// PaintButton ignores drawState for KN.B and paints both parts with YG.A, which resets
			// the button. hotRegion then returns to KN.A.
			if (combo.DropDownStyle != ComboBoxStyle.Simple && IsFlatStyled () == false) 
			{
				PaintButton (KN.B, YG.A);
				hotRegion = KN.A;
			}
		}


		/*
		 * Properties
		 */

		public override System.Object CJ 
		{ 
			get { return theme; }
			// The cast runs first, so a value that is not a PI throws before base.CJ changes. On
			// success, theme and base.CJ hold the same object.
			set { theme = (PI)value; base.CJ = value; }
		}

		public event NK RF 
		{
			// Synchronized on an instance accessor locks this object, so concurrent add and remove
			// calls do not lose handlers. OnChildWindowFound does not take that lock.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				childWindowFound += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{ 
				childWindowFound -= value;
			}
		}
	
		public nint FL 
		{
			get { return listBoxHandle; }
		}

		protected override void LJ (bool disposing)
		{
			// Managed cleanup runs only when disposing and EJ is false. The FontChanged handler is
			// removed with a new delegate, which works because delegate removal matches by target
			// and method.
			if (disposing == true && EJ == false) 
			{
				if (backgroundBrush != null) 
				{
					backgroundBrush.Dispose ();
				}

				if (font != null) 
				{
					font.Dispose ();
				}

				childWindowFound = null;
				combo.FontChanged -= new System.EventHandler (OnFontChanged);

				theme = null;

				combo = null;
				font = null;
				backgroundBrush = null;
			}

			base.LJ (disposing);
		}

		private void OnChildWindowFound (object sender, OK e)
		{
			if (childWindowFound != null) 
			{
				childWindowFound (sender, e);
			}
		}

		private void OnFontChanged (object sender, System.EventArgs e) 
		{
			// The previous AG is released first. A new one is made only for a non-default font, so
			// for the default font, font stays null when PaintDropDownList passes it on.
			if (font != null) 
			{
				font.Dispose ();
				font = null;
			}
			if (combo.Font != System.Windows.Forms.Control.DefaultFont) 
			{
				font = new AG (combo.Font);
			}
		}

		/// <summary>
		/// Order matters. ME and LE must be set before regions.DD lays out the client rectangle,
		/// and only after that is the subclass message issued, whose handler searches for the child
		/// windows.
		/// </summary>
		protected override void OJ (nint handle)
		{
			base.OJ (handle);

			QL (false);

			if (combo.Font != System.Windows.Forms.Control.DefaultFont) 
			{
				font = new AG (combo.Font);
			}

			regions.ME = System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
			regions.LE = theme.EE;

			regions.DD (RD.H (combo.ClientRectangle));

			// Force the control to re-subclass
			MB.A (handle, WM_THEME_SUBCLASS_COMBO, 0, 0u);
			
			if (combo.DropDownStyle == ComboBoxStyle.Simple) 
			{
				OL ();
			}

			AL ();
		}
		
		protected override void PJ (nint handle)
		{
			base.PJ (handle);

			if (font != null) 
			{
				font.Dispose ();
				font = null;
			}

			// With both handles reset, the next WmSubclassCombo searches for the children again.
			editHandle = System.IntPtr.Zero;
			listBoxHandle = System.IntPtr.Zero;

			QL (true);

			if (combo.DropDownStyle == ComboBoxStyle.Simple) 
			{
				OL ();
			}

			AL ();
		}
		

		// <summary>
		// Call the appropriate methods depending on the ComboBoxStyle.
		// </summary>
		private void PaintCombo (UD graphics, RD dropDownButtonBounds, RD paintingBounds) 
		{
			if (combo.DropDownStyle == ComboBoxStyle.Simple) 
			{	
				PaintSimple (graphics);
			}
			else 
			if (combo.DropDownStyle == ComboBoxStyle.DropDown) 
			{
				PaintDropDown (graphics);
			}
			else 
			{
				PaintDropDownList (graphics);
			}
		}
		
		/// <summary>
		/// Disabled (Enabled false or paintAsDisabled) beats pressed (EN.C), which beats hover
		/// (EN.B), and YG.A is the fallback. Example: an enabled combo with mouseState EN.B|EN.C
		/// gets YG.C.
		/// </summary>
		private void PaintDropDown (UD graphics) 
		{
			YG drawState;

			if (combo.Enabled == false || paintAsDisabled == true) 
			{
				drawState = YG.D;
			}
			else 
			if ((mouseState & EN.C) != 0) 
			{
				drawState = YG.C;	
			}
			else 
			if ((mouseState & EN.B) != 0) 
			{
				drawState = YG.B;
			}
			else 
			{
				drawState = YG.A;
			}

			theme.IE (graphics, regions.GD, drawState);
			theme.XD (graphics, regions.NE, drawState);
		}
		
		private void PaintDropDownList (UD graphics) 
		{	
			YG drawState;

			if (combo.Enabled == false || paintAsDisabled == true) 
			{
				drawState = YG.D;
			}
			else 
			if ((mouseState & EN.C) != 0) 
			{
				drawState = YG.C;	
			}
			else 
			if ((mouseState & EN.B) != 0) 
			{
				drawState = YG.B;
			}
			else 
			{
				drawState = YG.A;
			}

			RD editThemeRegionRD = regions.LD;
			// The edit area is shrunk by Q(1), and the text bounds below are shrunk by a further
			// Q(1) inside it.
			editThemeRegionRD.Q (1);

			theme.IE (graphics, regions.GD, drawState);
			theme.XD (graphics, regions.NE, drawState);

			// Owner-drawn lists get only the frame and button here; their item drawing is left to
			// the owner.
			if (combo.DrawMode == DrawMode.Normal) 
			{	
				bool iWithFocus = combo.Focused;

				// Fill precedence: disabled, then focused (Highlight), then the default Window
				// color, then another system color, then the literal BackColor. The text color
				// below follows the same order with CL.R and CL.O.
				if (drawState == YG.D) 
				{
					graphics.KB (editThemeRegionRD, theme.YD);
				}
				else 
				{
					OC backHsb = new OC (combo.BackColor);
					if (iWithFocus) 
					{
						graphics.KB (editThemeRegionRD, ((GC)theme).KB (System.Drawing.KnownColor.Highlight));
					}
					else 
					if (backHsb.GB == System.Drawing.KnownColor.Window) 
					{
						graphics.KB (editThemeRegionRD, theme.XB);
					}
					else 
					if (backHsb.FB) 
					{
						graphics.KB (editThemeRegionRD, ((GC)theme).KB (backHsb.GB));
					}
					else 
					{
						graphics.KB (editThemeRegionRD, backHsb);
					}
				}

				// Draw Text
				OC foreHsb = new OC (combo.ForeColor);
				if (drawState == YG.D) 
				{
					foreHsb = ((GC)theme).JB (CL.R);
				}
				else 
				if (iWithFocus) 
				{
					foreHsb = ((GC)theme).JB (CL.O);
				}
				else 
				if (foreHsb.GB == System.Drawing.KnownColor.WindowText) 
				{
					foreHsb = theme.TC;
				}
				else 
				if (foreHsb.FB) 
				{
					foreHsb = ((GC)theme).JB (foreHsb.GB);
				}

				RD textBounds = editThemeRegionRD;
				textBounds.Q (1);

				theme.DC (graphics, combo.Text, textBounds,
					font, foreHsb, DT_VCENTER, drawState);
			}
		}
	
		/// <summary>
		/// Simple combos have no button, so only disabled or YG.A is possible. With IntegralHeight
		/// the whole GD area is filled with CL.P first.
		/// </summary>
		private void PaintSimple (UD graphics) 
		{	
			YG drawState;

			if (combo.Enabled == false || paintAsDisabled == true) 
			{
				drawState = YG.D;
			}
			else 
			{
				drawState = YG.A;
			}

			if (combo.IntegralHeight) 
			{
				graphics.KB (regions.GD, ((GC)theme).KB (CL.P));  // I mimic edit control and use 3dface
			}

			if (editHandle == System.IntPtr.Zero) 
			{
				editHandle = MB.D (IJ, System.IntPtr.Zero, "Edit", System.IntPtr.Zero);
			}

			MB.g editChildClientRect;
			editChildClientRect = new MB.g ();
			// The edit child's rectangle from MB.B becomes re, which is adjusted by S(6, 6) before
			// it goes to theme.IE.
			MB.B (editHandle, ref editChildClientRect);

			RD re = new RD (editChildClientRect.C, editChildClientRect.D);
			re.S (6, 6);

			theme.IE (graphics, re, drawState);
		}
		
		/// <summary>
		/// Paints outside the paint cycle on a device context from MB.D(IJ), which MB.F releases at
		/// the end. It returns early while paintAsDisabled, and only the GD area is copied out.
		/// </summary>
		private void PaintButton (KN dropDownButtonThemeState, YG drawState) 
		{
			if (paintAsDisabled) 
			{
				return;
			}
			nint dc = MB.D (IJ);

			MB.J (dc, regions.LD.IB + 1, regions.LD.KB + 1, regions.LD.LB - 1, regions.LD.MB - 1);
	
			UD graphics = theme.IB (regions.GD.SB);
			if (dropDownButtonThemeState == KN.B) 
			{
				theme.IE (graphics, regions.GD, YG.A);
				theme.XD (graphics, regions.NE, YG.A);
			}
			else
			{
				theme.IE (graphics, regions.GD, drawState);
				theme.XD (graphics, regions.NE, drawState);
			}

			graphics.UB (dc, regions.GD);

			MB.ro (dc, System.IntPtr.Zero);
			MB.F (IJ, dc);
		}

		private bool IsFlatStyled ()
		{
			// FlatStyle.Flat (0) and Popup (1) are the only values below Standard (2), so this is
			// true just for those two and only when theme.OB is set.
			return (theme.OB && combo.FlatStyle < FlatStyle.Standard);
		}


		/// <summary>
		/// Keeps one brush for the last literal color. It returns null when X is set, creates the
		/// brush on first use and rebuilds it when OC.U(color, backgroundBrush.G) is true. The
		/// instance is shared and is disposed in LJ.
		/// </summary>
		public WD LS (OC color)
		{
			if (color.X) 
			{
				return null;
			}

			if (backgroundBrush == null) 
			{
				backgroundBrush = new WD (color);
			}
			else
			if (OC.U (color, backgroundBrush.G)) 
			{
				backgroundBrush.Dispose ();
				backgroundBrush = new WD (color);
			}

			return backgroundBrush;
		}

		/// <summary>
		/// When true, WmCtlColorEdit and the Paint methods use disabled colors and PaintButton does
		/// nothing, whatever combo.Enabled says.
		/// </summary>
		internal bool FT { 
			get { return paintAsDisabled; }
			set { paintAsDisabled = value; }
		}

		internal bool IU {
			get { return mouseEnabled; }
			set { mouseEnabled = value; }
		}

		/*
		 * Fields
		 */

		/// <devdoc>
		///    The combo box being themed
		/// </devdoc>
		private System.Windows.Forms.ComboBox combo;
		/// <summary>
		/// Same object as base.CJ, set only through CJ and nulled in LJ.
		/// </summary>
		private PI theme;
		
		private WD backgroundBrush;

		/// <devdoc>
		///    There are two regions: edit & button.
		/// </devdoc>
		private DF regions;
		/// <summary>
		/// Flags: EN.B marks hover and EN.C marks the left button held. WmMouseLeave resets them to
		/// EN.A.
		/// </summary>
		private EN mouseState;
		private KN hotRegion;
		
		private AG font;

		private nint editHandle;
		private nint listBoxHandle;

		private bool tracking;

		private bool mouseEnabled;
		private bool paintAsDisabled;
		private NK childWindowFound;
	} 
}
