/*
 * Contains skinning adapters for a PictureBox (AN) and for a native window handle (CN), plus BN,
 * which lays out a bar with two fixed-size buttons inside a rectangle and hit-tests points against
 * them. AN takes over WM_PAINT, WM_PRINTCLIENT and background erasing. Each of its paints renders
 * into an off-screen UD through PaintPicture, which fills the background, draws any background
 * image, shrinks the area by Padding and places the image according to SizeMode. CN reads the
 * window's styles when it is attached, pushes the skin's colors through list-view messages, and
 * derives its border width and border drawing from those cached styles.
 */
using TelsaNex.OSSkin;
namespace A {
 using System;
 using System.Windows.Forms;
 using System.Drawing; 
 
 internal sealed class AN: RB, SB {
    private System.Windows.Forms.PictureBox    target ; // Who we are skinning.  Readonly.
    private Control shellControl ;
    private QI skin ; // Who is skinning us.
#region Construction & Destruction & Control.CreateParams management.
    public AN(System.Windows.Forms.PictureBox picture):base(picture, new TC()) {
      target  = picture;   
    }

    protected override void KJ(ref Message m) {
      switch(m.Msg) {
        case 15: // WM_PAINT
          this.OnPaint(ref m);
          break;
        case 3: // WM_MOVE
          this.OnMove(ref m);
          break;
        case 20: // WM_ERASEBKGND
          this.OnEraseBackground(ref m);
          break;
        case 792: // WM_PRINTCLIENT
          this.OnPrintClient(ref m);
          break;
        default:
          base.KJ(ref m);
          break;
      }
    }
    #region Window Message handlers.
    private void OnPaint(ref Message m) {
      // A non-zero WParam is a DC supplied by the caller, so the whole client area is drawn into
      // it without the begin/end paint bracket.
      if (m.WParam != IntPtr.Zero) {
        this.PaintClient(m.WParam);
      } else { 
        MB.u          fh; 
        // MB.A and MB.qx bracket the paint and must stay paired; qx runs even when the update
        // rectangle is empty.
        IntPtr        hdc = MB.A(m.HWnd, out fh);

        RD            updt = TJ.M(fh.ek);
        if (updt.J) {
          RD               walls = TJ.Y(m.HWnd);

          UD               g     = this.skin.IB(walls.SB);
          g.Y(updt);

          this.PaintPicture(g, walls, updt);
          g.UB(hdc, updt);
        } // no updt
        MB.qx(m.HWnd, ref fh);

        // WL.G, when WL is set, receives the rectangle that was just painted; ZL then decides
        // whether default processing also runs.
        if (this.WL != null) {
          this.WL.G(updt);
        }
	    if (this.ZL) {
		  // Final default behavior.
		  this.JL(ref m);
        }
      }
      m.Result = IntPtr.Zero;
    }   
    private void OnPrintClient(ref Message m) {
      IntPtr            hdc = m.WParam;
      if (hdc != IntPtr.Zero) {
        this.PaintClient(hdc);
      }
      // The result is zero whether or not a DC was supplied.
      m.Result = IntPtr.Zero;
    }
    private void PaintClient(IntPtr hdc) {
      RD           walls = TJ.Y(this.IJ);
      UD           g     = this.skin.IB(walls.SB);
      this.PaintPicture(g, walls, walls);
      g.UB(hdc, walls);
    }
    
    private void OnEraseBackground(ref Message m) {
      // Reports the background as erased without drawing anything, because the paint path fills
      // the background itself.
      m.Result = new IntPtr(1);
    }
    
    private void OnMove(ref Message m) {
      // The base handles the move first; AL then runs only for picture boxes without a border.
      base.KJ(ref m);
      if (target.BorderStyle == BorderStyle.None) {
        this.AL();
      }
    }
    #endregion
#endregion
#region TB (skin implementor interface) Members
    public override object CJ {
      get { return skin; }
      set { skin = (QI) value; base.CJ = value; }
    }
#endregion 
#region SB (ShellEffect) Members
    Control SB.SK {
      get { return shellControl; }
      set { shellControl = value; }
    }
#endregion 
#region Destructor
    protected override void LJ(bool finalizing) {
      if (finalizing && !this.EJ) {
        target       = null;
        skin         = null;
        shellControl = null;
      } 
      base.LJ(finalizing);
    }
#endregion 
#region Painting (Mask & Transparent BackColor)
    /// <summary>
    /// Requires a non-null target.Image, which its only caller checks. Normal and AutoSize keep
    /// szr's origin and take the image size, and StretchImage keeps szr so the image fills it.
    /// CenterImage shifts by half the spare space: a 100-wide area with a 60-wide image moves the
    /// left edge by 20, and an image larger than the area gives a negative shift.
    /// </summary>
    private RD PlaceImage(RD szr) { // Positions, and resizes if necessary, inner Image to paint
      switch(target.SizeMode) {
      case PictureBoxSizeMode.Normal:
      case PictureBoxSizeMode.AutoSize:
        szr.SB     = target.Image.Size;
		break;
      case PictureBoxSizeMode.StretchImage:
		break;
      case PictureBoxSizeMode.CenterImage:
 	    szr.HB  += (szr.TB  - target.Image.Width ) / 2;
	    szr.JB += (szr.UB - target.Image.Height) / 2;
        szr.SB   = target.Image.Size;
	    break;
      case PictureBoxSizeMode.Zoom:
		Size   isize = target.Image.Size;
        float  ratio;
        Rectangle client = target.ClientRectangle;
        // Zoom scales by the smaller axis ratio: a 200x100 client with a 100x100 image gives
        // min(2, 1) = 1, so the image stays 100x100 and is placed 50 from the left and 0 from the
        // top. Unlike the other modes, the position is taken from the client rectangle rather than
        // from szr.
        ratio = Math.Min((float) client.Width / (float)  isize.Width, (float)target.ClientRectangle.Height / (float) isize.Height);
        szr.TB  = (int) (isize.Width  * ratio);
        szr.UB = (int) (isize.Height * ratio);
        Rectangle    cliento = target.ClientRectangle;
        szr.HB  = (cliento.Width  - szr.TB ) / 2;
        szr.JB = (target.ClientRectangle.Height - szr.UB) / 2;
	    break;
      }
      return szr;
    }
    #region Painting methods
    protected override void OJ(IntPtr u) {
      base.OJ(u);
      this.OL();
    }
    protected override void PJ(IntPtr u) {
      base.PJ(u);
      this.OL();
    }
    #endregion
#endregion
#region BorderFix & Layout methods
    protected override void DK(JC margins) {
      base.DK(margins);
      // Only the border width is set here; the scroll bar flags are left as the base sets them.
      if (target.BorderStyle == BorderStyle.FixedSingle) {
	    margins.OD = SystemInformation.BorderSize.Width;
      } else if (target.BorderStyle == BorderStyle.Fixed3D) {
	    margins.OD = SystemInformation.Border3DSize.Width;
      } else {
        margins.OD = 0;
      }
    }
    
    private void PaintPicture(UD g, RD walls, RD updt) {
      OC          back = new OC(target.BackColor);
      Control     pre;
      // The system Control color is treated like the back.Y case, copying the pixels of the parent
      // or the shell control instead of filling with a skin color.
      if (back.Y || back.GB == KnownColor.Control) {
        pre = target.Parent;
        if (shellControl != null && shellControl.IsHandleCreated && MB.rg(shellControl.Handle)) {
          pre = shellControl;
        }
        this.TL(g, pre, walls, updt);
      } else if (back.FB) {
        g.KB(updt, ((GC)this.skin).KB(back.GB));
      } else {
        g.KB(updt, back);
      }
      if (target.BackgroundImage != null) {
        this.UL(g, walls, updt, SD.J);
      }     
      Padding        padd = target.Padding;
      // Padding.All is -1 when the sides differ, so a positive value shrinks every side equally, a
      // negative one applies each side separately, and zero leaves the area unchanged.
      if (padd.All != 0) {
        if (padd.All > 0) {
          walls.Q(padd.All);
        } else {
          walls.Q(padd.Left, padd.Top, padd.Right, padd.Bottom);
        }
      }

      // The image is drawn last, through a Graphics obtained from g that the using block disposes
      // before the caller copies g out.
      if (target.Image != null) {
        using (Graphics context = g.R(true)) {
          RD      szr      = this.PlaceImage(walls);
          context.DrawImage(target.Image, RD.H(szr));
        }
      }
    }
      
    protected override void BK(UD g, RD walls, IntPtr hdc) { // post-painting
      if (target.BorderStyle != BorderStyle.None) {
        this.skin.IC(g, walls, target.BorderStyle, GN.A);
      }
      base.BK(g, walls, hdc);
    }
#endregion
  } // AN
  
 /// <summary>
 /// Computes a bar inside an area with a button near each end; the geometry is set only in DD and
 /// is read back through the properties.
 /// </summary>
 internal sealed class BN:IC {
    private RD                   area      ; // Input area
    private RD                   firstButton;
    private RD                   secondButton;
    private RD                   bar;

    private const int ButtonMargin  =  8; // from the bar's edge
    private const int ButtonWidth   = 16;
    private const int ButtonHeight  = 15;
    
    private int                  barHeight;
    
    public BN() {
    }
    
    public void DD(RD r) {
      area  = r;
      // barHeight defaults to zero, so QG must be set before DD or the bar gets no height;
      // changing QG later has no effect until DD runs again.
      bar   = new RD(r.IB, r.KB, r.LB, r.KB + barHeight);
      // Both buttons are 16x15 and are aligned to the bar by Z or AB and by EB, then moved inward
      // by ButtonMargin: the first by +8 on HB, the second by -8.
      firstButton = new RD(BN.ButtonWidth, BN.ButtonHeight);
      firstButton.Z(bar);
      firstButton.EB(bar);
      firstButton.HB  += BN.ButtonMargin;
      secondButton = new RD(BN.ButtonWidth, BN.ButtonHeight);
      secondButton.AB(bar);
      secondButton.EB(bar);
      secondButton.HB  -= BN.ButtonMargin;
    }
    
    public RD[] FD {
      get {
        // Builds a new array on each read, ordered first button, second button, bar.
        return new RD[] { this.firstButton, this.secondButton, this.bar };
      }
    }
    /// <summary>
    /// The interface gets the enum's underlying integer.
    /// </summary>
    int IC.ED(SD p) {
      return (int) this.ED(p);
    }
    public PN ED(SD p) {
      // The first button is tested first, so it wins where the two buttons overlap; a point in
      // neither button yields PN.A.
      if (firstButton.M(p)) {
        return PN.C;
      } else if (secondButton.M(p)) {
        return PN.B;
      }
      return PN.A;
    }
    public RD GD {
      get { return area; }
    }
    public RD NG {
      get { return firstButton; }
    }
    public RD OG {
      get { return bar; }
    }
    public RD PG {
      get { return secondButton; }
    }
    public int QG {
      get { return barHeight; }
      set { barHeight = value; }
    }
 }
 
 internal sealed class CN:YB, TB {
     private JF               skin ;
     private int              style;
     private int              exStyle;
    
     public CN(IntPtr handle):base(handle, new TC()) {
     }

     protected override void KJ(ref XB.VB m) {
      // Message 37888 is answered with a fixed value and never reaches the base handler.
      int            msg = m.gz;
      if (msg == 37888) {
        ReplyToQuery(ref m);
        return ;
      }
      base.KJ(ref m);
     }
    #region Window Message handlers.
     private void ReplyToQuery(ref XB.VB m) {
       m.D = new IntPtr(16777216);
     }
    #endregion
    #region TB (skin implementor interface) Members
     public override object CJ {
       get { return skin; }
       set { skin = (JF) value; base.CJ = value; }
     }
     void TB.TK() {
       this.ApplySkinColors();
     }
     /// <summary>
     /// Colors pushed by ApplySkinColors are not undone when the skin is removed.
     /// </summary>
     void TB.UK() {}
    #endregion
    #region Destructor
     protected override void LJ(bool finalizing) {
       if (finalizing && !this.EJ) {
         skin  = null;
       }
       base.LJ(finalizing);
     }
     protected override void OJ(IntPtr u) {
       base.OJ(u);
       // Styles are cached once at attach, so DK and BK do not see later style changes until the
       // window is attached again.
       this.style   = TJ.D(u, -16); // GWL_STYLE
       this.exStyle = TJ.D(u, -20); // GWL_EXSTYLE
       this.ApplySkinColors();
       MB.A(u, 21u, 0, 0); // WM_SETTINGCHANGE
       this.AL();
     }
    #endregion
    #region Style (Color) Methods
     private void ApplySkinColors() {
      if (this.HJ) {
        // Runs only while HJ holds; WB is sent both as the background and as the text background.
        MB.A(this.IJ, 4097u, 0, skin.WB.Z); // LVM_SETBKCOLOR
        MB.A(this.IJ, 4132u, 0, skin.TC.Z); // LVM_SETTEXTCOLOR
        MB.A(this.IJ, 4134u, 0, skin.WB.Z); // LVM_SETTEXTBKCOLOR
      }
     }
    #endregion 
    #region BorderFix methods
    protected override void DK(JC margins) {
      base.DK(margins);
      // The edge styles take skin.EE as their width, a plain WS_BORDER takes 1, and no border
      // takes 0; BK draws the border that matches each case.
      if ((this.exStyle & 131584) != 0) { // WS_EX_CLIENTEDGE | WS_EX_STATICEDGE
	    margins.OD = skin.EE;
      } else if ((this.style & 8388608) != 0) { // WS_BORDER
	    margins.OD = 1;
      } else {
        margins.OD = 0;
      }
    }
    protected override void BK(UD g, RD walls, IntPtr hdc) { // post-painting
      if ((this.exStyle & 131584) != 0) {
        this.skin.IC(g, walls, CH.A);
      } else if ((this.style & 8388608) != 0) {
        g.GB(walls, OC.O);
      }
      base.BK(g, walls, hdc);
    }
#endregion    
  }
}
