/*
 * Adapts one native window to the skin in _skin. When the handle is attached, OJ caches the
 * window's style and extended style, calls LN and sends message 0x3908, which KJ routes to
 * ApplyColors to push three skin colors through messages 0x111D, 0x111E and 0x1128. DK and BK read
 * the cached styles to pick the border width and the frame drawing. NK keeps the WS_VSCROLL or
 * WS_HSCROLL bit in step with each scroll bar's active state.
 */
using System;
using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A {
  internal sealed class FL : YB {
    /// <summary>
    /// Set only through CJ and cleared on dispose; ApplyColors, DK and BK dereference it directly,
    /// so CJ must be assigned before they run.
    /// </summary>
    private OI _skin;
    private int _style;
    private int _exStyle;

    public FL(IntPtr handle)
      : base(handle, new TC()) {
    }

    protected override void KJ(ref XB.VB m) {
      switch(m.gz) {
        case 0x3908:
          ApplyColors(ref m);
          break;

        case 0x9400:
          ReturnFlags(ref m);
          break;

        default:
          base.KJ(ref m);
          break;
      }
    }

    private void ApplyColors(ref XB.VB m) {
      MB.A(IJ, 0x111D, 0, ((GC)_skin).JB(CL.F).Z);
      MB.A(IJ, 0x111E, 0, ((GC)_skin).JB(CL.I).Z);
      MB.A(IJ, 0x1128, 0, ((GC)_skin).JB(CL.V).Z);
    }

    private void ReturnFlags(ref XB.VB m) {
      m.D = new IntPtr(0x01000000);
    }

    public override object CJ {
      get { return _skin; }
      set {
        _skin = (OI)value;
        base.CJ = value;
      }
    }

    protected override void LJ(bool disposing) {
      if(disposing && ! EJ) {
        _skin = null;
      }
      base.LJ(disposing);
    }

    protected override void OJ(IntPtr handle) {
      base.OJ(handle);
      _style = TJ.D(handle, -16);
      _exStyle = TJ.D(handle, -20);
      LN();
      MB.A(handle, 0x3908, 0, 0);
    }

    protected override void DK(JC info) {
      base.DK(info);

      // Example: extended style 0x200 takes the skin's EE width; no edge bit but 0x00800000 set
      // gives 1; neither gives 0. BK tests the same bits, so the drawn frame matches this width.
      if((_exStyle & (0x20000 /* WS_EX_STATICEDGE */| 0x200 /* WS_EX_CLIENTEDGE */)) != 0) {
        info.OD = _skin.EE;
      } else if((_style & 0x00800000) != 0) {
        info.OD = 1;
      } else {
        info.OD = 0;
      }
    }

    protected override void BK(UD graphics, RD bounds, IntPtr handle) {
      if((_exStyle & (0x20000 /* WS_EX_STATICEDGE */| 0x200 /* WS_EX_CLIENTEDGE */)) != 0) {
        _skin.IC(graphics, bounds, XG.A);
      } else if((_style & 0x00800000) != 0) {
        graphics.GB(bounds, OC.O);
      }
      base.BK(graphics, bounds, handle);
    }

    protected override void NK(ZD scrollBar) {
      if(! ZM) {
        int storedStyle = TJ.D(IJ, -16);

        // A bar counts as active when its unclamped page VD is below its maximum UD, so page 10
        // with maximum 100 is active.
        bool active = (scrollBar.VD < scrollBar.UD);

        // Only a change in active state rewrites the style and calls LN.
        if(active != scrollBar.HE) {
          scrollBar.HE = active;

          int mask = (scrollBar.SD == global::A.LN.B) ? 0x00200000 /* WS_VSCROLL */: 0x00100000 /* WS_HSCROLL */;

          if(active) {
            storedStyle |= mask;
          } else {
            storedStyle &= ~ mask;
          }
          TJ.G(IJ, -16, storedStyle);
          LN();
        }
      }
    }
  }
}
