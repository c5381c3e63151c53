/*
 * Adapts a WinForms TreeView to a skin. Colors are mapped from the values saved at construction,
 * so applying a skin again always starts from the originals, and those values are written back on
 * detach. Painting is left to the default procedure, wrapped in an ND state when the skin's QB
 * holds. The border width and the post-paint border follow BorderStyle, and NK keeps one scroll
 * bar style bit in GWL_STYLE in step with a computed condition.
 */
using TelsaNex.OSSkin;
namespace A {
 using System;
 using System.Windows.Forms;
 using System.Drawing; 
 
 internal sealed class ZM: RB, TB {
    private System.Windows.Forms.TreeView  target ; // Who we are skinning.  Readonly.
    private OI             skin ; // Who is skinning us.
    
    private Color          originalBack ; // Our original background color
    private Color          originalFore ; // Our original foreground color
    private Color          originalLine ; // Our original line color
   
#region Construction & Destruction & Control.CreateParams management.
    public ZM(System.Windows.Forms.TreeView treeview):base(treeview, new TC()) {
      target       = treeview;   
      originalBack = target.BackColor;   // Save original background color
      originalFore = target.ForeColor;   // Save original foreground color
      originalLine = target.LineColor;   // Save original line color
    }

    protected override void KJ(ref Message m) {
      // While GJ holds, these non-client and mouse messages bypass the base handler and go
      // straight to JL.
      if (this.GJ) {
        switch (m.Msg) {
          case 160: // WM_NCMOUSEMOVE
          case 161: // WM_NCLBUTTONDOWN
          case 162: // WM_NCLBUTTONUP
          case 163: // WM_NCLBUTTONDBLCLK
          case 164: // WM_NCRBUTTONDOWN
          case 165: // WM_NCRBUTTONUP
          case 512: // WM_MOUSEMOVE
          case 514: // WM_LBUTTONUP
            this.JL(ref m);
            return;
        }
      }

      switch(m.Msg) {
        case 15: // WM_PAINT
          this.OnPaint(ref m);
          break;
        // Answered with a fixed value; the base handler never sees this message.
        case 37888:
          ReplyToQuery(ref m);
          break;
        default:
          base.KJ(ref m);
          break;
      }
    }
    #region Window Message handlers.
    private void OnPaint(ref Message m) {
      if (!this.skin.QB) {
        this.JL(ref m); 
      } else {
        BD             state = BD.A;
        try {
          // The ND state is set only around the default painting and is restored in the finally
          // block, even when painting throws; if X itself throws, BD.A is the state that gets
          // restored.
          state = ND.X(BD.L, true);
          this.JL(ref m); 
        } finally {
          ND.Y(state);
        }
      }
    }
    private void ReplyToQuery(ref Message m) {
      m.Result = new IntPtr(16777216);
    }
    #endregion
#endregion
#region TB (skin implementor interface) Members
    public override object CJ {
      get { return skin; }
      set { skin = (OI) value; base.CJ = value; }
    }

    public override void BJ() {
      base.BJ();
      if (this.DJ) {
        // Here WM_SETTINGCHANGE is sent before the colors are applied, while OJ and PJ change the
        // colors first, notify afterwards and then call AL.
        MB.A(this.IJ, 21u, 0, 0); // WM_SETTINGCHANGE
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
#region Destructor
    protected override void LJ(bool finalizing) {
      if (finalizing && !this.EJ) {
        target = null;
        skin   = null;
      } 
      base.LJ(finalizing);
    }
    protected override void OJ(IntPtr u) {
      base.OJ(u);
      this.OL();
      this.ApplySkinColors();
      MB.A(u, 21u, 0, 0); // WM_SETTINGCHANGE
      this.AL();
    }
    protected override void PJ(IntPtr u) {
      base.PJ(u);
      this.OL();
      this.RestoreColors();
      MB.A(u, 21u, 0, 0); // WM_SETTINGCHANGE
      this.AL();
    }
#endregion 
#region TreeView Style methods
    private void ApplySkinColors() {
      if (this.HJ) {
        OC        back = new OC(this.originalBack);
        // The system Window and WindowText colors map to the skin's WB and TC, and other known
        // colors map through JB on the skin cast to GC; custom colors stay untouched. LineColor
        // has no special case.
        if (back.GB == KnownColor.Window) {
          target.BackColor = skin.WB.V();
        } else if (back.FB) {
          target.BackColor = ((GC)skin).JB(back.GB).V();
        }
        OC        fore = new OC(this.originalFore);
        if (fore.GB == KnownColor.WindowText) { 
          target.ForeColor = skin.TC.V();
        } else if (fore.FB) {
          target.ForeColor = ((GC)skin).JB(fore.GB).V();
        }
        OC        line = new OC(this.originalLine);
        if (line.FB) {
          target.LineColor = ((GC)skin).JB(line.GB).V();
        }
      }
    }
    
    private void RestoreColors() {
      if (this.HJ) {
        // All three saved colors are written back, including any that ApplySkinColors left
        // unchanged.
        target.BackColor = originalBack;
        target.ForeColor = originalFore;
        target.LineColor = originalLine;
      }
    }
#endregion 
#region BorderFix methods
    protected override void DK(JC margins) {
      base.DK(margins);
      // Fixed3D takes skin.EE and FixedSingle takes 1, matching the borders that BK draws.
      if (target.BorderStyle == BorderStyle.Fixed3D) {
        margins.OD = skin.EE;
      } else if (target.BorderStyle == BorderStyle.FixedSingle) {
        margins.OD = 1;
      } else {
        margins.OD = 0;
      }
    }

    protected override void BK(UD g, RD walls, IntPtr hdc) { // post-painting
      if (target.BorderStyle == BorderStyle.Fixed3D) {
        this.skin.IC(g, walls, XG.A);
      } else if (target.BorderStyle == BorderStyle.FixedSingle) {
        g.GB(walls, OC.O);
      }
      base.BK(g, walls, hdc);
    }
#endregion
    protected override void NK(ZD state) {
      if (!this.ZM) {
        
        // True only when 0 < VD <= UD: VD = 5 with UD = 10 gives true, while VD = 0 or VD = 11
        // with UD = 10 gives false.
        bool plus_button = (state.VD > 0) && (state.VD <= state.UD); 
        // The window style is rewritten only when the result differs from the recorded HE, so
        // repeated calls with the same state do nothing.
        if (plus_button != state.HE) { // Toggle the scroll bar style
          state.HE             = plus_button;
          // An SD equal to LN.B selects the vertical bar bit and anything else selects the
          // horizontal one; the bit is set or cleared in the live style, written back, and
          // followed by OL.
          int value            = (state.SD == LN.B ? 2097152 : 1048576); // WS_VSCROLL : WS_HSCROLL
          int current          = TJ.D(this.IJ, -16); // GWL_STYLE
          if (plus_button) {
             current |= value;
          } else {              
             current &= ~value;
          }          
          TJ.G(this.IJ, -16, current);
          this.OL();
        }
      }
    }
  }
}
