/*
 * Adapts WinForms controls to a skin by overriding the window-message and attach/detach hooks of
 * shared base classes. SM paints a Panel's background itself while the skin is active: erase,
 * print-client and a custom paint message each build an off-screen UD, fill it through EN and copy
 * it to the target DC. When the skin is not active, SM leaves painting to the base and instead
 * swaps a system BackColor for the skin's mapped color. TM sends messages to JL only while GJ
 * holds, and NC starts or stops the form's RM shadow as the form is attached and detached.
 */
using TelsaNex.OSSkin;
namespace A {
 using System;
 using System.Windows.Forms;
 using System.Drawing;
 using System.Runtime.InteropServices;
 
 internal sealed class SM: RB, SB, TB {
    private Panel          target ; // Who we are skinning.  Readonly.
    private RI             skin ; // Who is skinning us.
    private Color          originalBack ; // Our original background color
   
    private Control        shellControl ;    
#region Construction & Destruction & Control.CreateParams management.
    /// <summary>
    /// The back color is captured before any skin touches it, so RestoreColors can return to it and
    /// ApplySkinColors always maps from the original rather than from an already mapped color.
    /// </summary>
    public SM(Panel panel):base(panel, new TC()) {
      target       = panel;   
      originalBack = target.BackColor;   // Save original background color
    }

    protected override void KJ(ref Message m) {
      switch(m.Msg) {
        case 20: // WM_ERASEBKGND
          this.OnEraseBackground(ref m);
          break;
        case 792: // WM_PRINTCLIENT
          this.OnPrintClient(ref m);
          break;
        case 14592: // Paint request carrying a GCHandle to a UN
          this.OnHandlePaint(ref m);
          break;
        default:
          base.KJ(ref m);
          break;
      }
    }
    #region Window Message handlers.
    /// <summary>
    /// LParam must hold a GCHandle to the request; the handle is only read here and not freed, so
    /// the sender keeps ownership. A target that is not a UN is ignored, and the result is 1 either
    /// way.
    /// </summary>
    private void OnHandlePaint(ref Message m) {
      GCHandle       handle  = GCHandle.FromIntPtr(m.LParam);
      UN             request = handle.Target as UN;
      if (request != null) {
        this.FN(request);
      }
      m.Result = new IntPtr(1);
    }   
    private void OnPrintClient(ref Message m) {
      // WParam is the DC to draw into; with no DC, or while the skin is inactive, the base handles
      // the message instead.
      if (skin.RB && this.XL && m.WParam != IntPtr.Zero) {
        this.PaintClient(m.WParam);
        m.Result = IntPtr.Zero;
      } else {
        base.KJ(ref m);
      }
    }
    private void PaintClient(IntPtr hdc) {
      // The whole window rectangle serves as both the area and the update region, so the full
      // background is redrawn.
      RD           walls = TJ.Y(this.IJ);
      UD           g     = this.skin.IB(walls.SB);
      this.EN(g, walls, walls);
      g.UB(hdc, walls);
    }
    private void OnEraseBackground(ref Message m) {      
      if (skin.RB && this.XL && m.WParam != IntPtr.Zero) {
        IntPtr          hda  = m.WParam;
        MB.g            ps;
        // MB.D fills ps from the DC and TJ.M turns it into the update rectangle; nothing is drawn
        // when updt.J does not hold, yet the result of 1 still tells Windows that the background
        // was erased.
        MB.D(hda, out ps);
        RD              updt = TJ.M(ps);
        if (updt.J) {
          RD            walls = TJ.Y(m.HWnd);
          UD            g     = this.skin.IB(walls.SB);
          g.Y(updt);
          this.EN(g, walls, updt);
          g.UB(hda, updt);
        }
        m.Result = new IntPtr(1);
      } else {
        base.KJ(ref m);
      }
    }
    #endregion
#endregion
#region TB (skin implementor interface) Members
    public override object CJ {
      get { return skin; }
      // The cast to RI runs before base.CJ is set, so a value of another type throws and leaves
      // both fields unchanged.
      set { skin = (RI) value; base.CJ = value; }
    }

    public override void BJ() {
      base.BJ();
      if (this.DJ) {
        this.ApplySkinColors();
      }
    }

    void TB.TK() {
      this.ApplySkinColors();
    }
    void TB.UK() {
      this.RestoreColors();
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
        shellControl = null;
        skin         = null;
      } 
      base.LJ(finalizing);
    }
#endregion 
#region Paint & Sizing
    internal void EN(UD g, RD walls, RD updt) {
      // Branch order matters: when back.Y holds, the pixels of the parent or the shell control are
      // copied through TL; the system Control color uses skin.XB; other known colors go through
      // the skin's GC mapping; anything else is filled as it is. The GC cast requires the skin
      // object to also be a GC.
      OC          back = new OC(target.BackColor); 
      if (back.Y) {
        Control pre = target.Parent;
        // shellControl replaces the parent only when it has a live handle and MB.rg accepts that
        // handle.
        if (shellControl != null && shellControl.IsHandleCreated && MB.rg(shellControl.Handle)) {
          pre = shellControl;
        }
        this.TL(g, pre, walls, updt);
      } else if (back.GB == KnownColor.Control) {
        g.KB(updt, skin.XB);
      } else if (back.FB) {
        g.KB(updt, ((GC)this.skin).KB(back.GB));
      } else {
        g.KB(updt, back);
      }
      // The background image is drawn after the fill so it covers it, laid out over the display
      // rectangle.
      if (target.BackgroundImage != null) {
        RD         rect = RD.H(target.DisplayRectangle); 
        this.UL(g, rect, updt, rect.OB);
      }
    }
    
    internal void FN(UN tec) {
      // When the control is not skinned, it is asked to draw its own client area into the
      // request's DC, so every request gets painted one way or the other.
      if (skin.RB && this.XL) {
        RD       walls = TJ.Y(this.IJ);
        this.EN(tec.G, walls, tec.I);
      } else {
        MB.C(this.IJ, 792u, tec.G.GC, new IntPtr(4)); // WM_PRINTCLIENT, PRF_CLIENT
      }
    }
#endregion
#region Painting Background methods
    private void ApplySkinColors() { 
      try {
        // BackColor is swapped only when this control is not skin-painted, because EN draws the
        // skin colors itself in that case. Only system colors are mapped, and a failed lookup or
        // cast leaves the color as it was.
        if (!skin.RB || !this.XL) {
          if (skin.TB && originalBack.IsSystemColor) {
            target.BackColor = ((GC)skin).JB(originalBack.ToKnownColor()).V();
          }
        }
      } catch {
        // if not found, do nothing
      }
    }
    
    private void RestoreColors() {
      try {
        // Uses the same guard as ApplySkinColors, so only a color that ApplySkinColors could have
        // swapped is put back.
        if (!skin.RB || !this.XL) {
          if (skin.TB && originalBack.IsSystemColor) {
            target.BackColor = originalBack;
          }
        }
      } catch {
        // if not found, do nothing
      }
    }
    
    protected override void OJ(IntPtr u) {
      // Colors are applied after the base attach and before OL, so the refresh sees the new
      // BackColor; PJ mirrors this with RestoreColors.
      base.OJ(u);
      this.ApplySkinColors();
      this.OL(); 
    }
    
    protected override void PJ(IntPtr u) {
      base.PJ(u);
      this.RestoreColors();
      this.OL(); 
    }
#endregion
#region BorderFix methods
    protected override void DK(JC margins) {
      base.DK(margins); 
      // The scroll bar flags come from the live window style each time margins are computed, and
      // the border width follows BorderStyle.
      int              style = TJ.D(this.IJ, -16); // GWL_STYLE
      margins.JD.HE = ((style & 2097152) != 0); // WS_VSCROLL
      margins.HD.HE = ((style & 1048576) != 0); // WS_HSCROLL
      if (target.BorderStyle == BorderStyle.FixedSingle) {
	    margins.OD = SystemInformation.BorderSize.Width;
      } else if (target.BorderStyle == BorderStyle.Fixed3D) {
	    margins.OD = SystemInformation.Border3DSize.Width;
      } else {
        margins.OD = 0;
      }
    }

    protected override void BK(UD g, RD walls, IntPtr hdc) { // post-painting
      if (target.BorderStyle != BorderStyle.None) {
        this.skin.IC(g, walls, target.BorderStyle, global::A.FN.A);
      }
      base.BK(g, walls, hdc);
    }
#endregion
 }
 
 /// <summary>
 /// Adds no painting of its own; while GJ holds, every message goes to JL instead of the base
 /// handler.
 /// </summary>
 internal sealed class TM:OB {
     private Control           target;
     private GC                skin ; // Who is skinning us.
     public TM(Control control):base(control) {
       target  = control;   
     }
    #region TB (skin implementor interface) Members
     public override object CJ {
       get { return skin; }
       set { skin = (GC) value; base.CJ = value; }
     }
     public override void BJ() {
       base.BJ();
     }
    #endregion
    #region Destructor
     protected override void KJ(ref Message m) {
       if (!this.GJ) {
         base.KJ(ref m);
         return;
       }
       this.JL(ref m);
     }

     protected override void LJ(bool finalizing) {
       if (finalizing && !this.EJ) {
         this.target = null;
         this.skin   = null;
       }
       base.LJ(finalizing);
     }
     protected override void OJ(IntPtr u) {
       base.OJ(u);
     }
     protected override void PJ(IntPtr u) {
       base.PJ(u);
     }
    #endregion
  }
 /// <summary>
 /// Skins a Form. It owns the form's drop shadow (RM), started once a form with a caption is
 /// attached, as PD does for native windows.
 /// </summary>
 internal sealed class NC:OB, MC {
    private QN  style;
    private RM  shadow;
    public NC(Form form, QN style):base(form) {
      this.style  = style;
      this.shadow = new RM(this);
    }
    public RM DL {
      get { return shadow; }
    }
    /// <summary>
    /// The style passed to the constructor is replaced by one read from the new handle, and the
    /// shadow is turned on only when that style's H holds.
    /// </summary>
    protected override void OJ(IntPtr handle) {
      base.OJ(handle);
      style = new QN(handle);
      if (style.H) shadow.ZI(true);
    }
    protected override void PJ(IntPtr handle) {
      // The shadow is switched off before the base detach runs.
      shadow.ZI(false);
      base.PJ(handle);
    }
    protected override void LJ(bool disposing) {
      if (disposing && !this.EJ) {
        // The shadow is created once in the constructor and disposed only here, so a form that is
        // detached and attached again reuses the same RM.
        shadow.Dispose();
      }
      base.LJ(disposing);
    }
 }
}
