/*
 * Handles two messages for a wrapped native window. OnEraseBackground fills the device context's
 * area with the renderer's Menu color. OnWindowPosChanging rewrites one field of the position
 * structure to the shared static edge value JU. KU counts instances: the constructor raises it, AJ
 * lowers it, and the rewrite happens only while KU is at most 1.
 */
using System;
using System.Runtime.InteropServices;

namespace A {
  internal sealed class GL : XB {
    private DE _renderer;

    public GL(IntPtr handle)
      : base(handle) {
      KU++;
    }

    private static SD _edgeSize = SD.J;
    private static int _instanceCount = 0;

    protected override void KJ(ref XB.VB m) {
      switch(m.gz) {
        case 0x14:
          OnEraseBackground(ref m);
          break;

        case 0x46:
          OnWindowPosChanging(ref m);
          break;

        default:
          base.KJ(ref m);
          break;
      }
    }

    private void OnEraseBackground(ref XB.VB m) {
      IntPtr dc = m.C;
      MB.g size;
      MB.D(dc, out size);

      RD rect = TJ.M(size);

      if(rect.J) {
        RD bounds = TJ.Y(m.A);
        UD graphics = _renderer.IB(bounds.SB);
        graphics.V(dc);
        graphics.KB(rect, ((GC)_renderer).KB(System.Drawing.KnownColor.Menu));
        graphics.W(dc);
      }
      // Reports 1 whether or not anything was painted.
      m.D = new IntPtr(1);
    }

    private void OnWindowPosChanging(ref XB.VB m) {
      // Base runs first, so the structure read below already holds any changes it made.
      base.KJ(ref m);

      if(KU <= 1) {
        SD edge = JU;

        if(! edge.I) {
          MB.l wparams = new MB.l();
          wparams = (MB.l)Marshal.PtrToStructure(m.B, typeof(MB.l));

          // Example: flags 0x3 have bit 0x2 set and are left alone; flags 0x1 get dx replaced with
          // JU.O.
          if((wparams.dy & 0x00000002) != 0x00000002) {
            wparams.dx = JU.O;
            // With false, the block at m.B is overwritten without first freeing what its old
            // fields point to.
            Marshal.StructureToPtr(wparams, m.B, false);
          }
        }
      }
    }

    public override object CJ {
      get { return _renderer; }
      set {
        _renderer = (DE)value;
        base.CJ = value;
      }
    }

    public override void AJ() {
      base.AJ();
      KU--;
    }

    protected override void LJ(bool disposing) {
      if(disposing && ! EJ) {
        _renderer = null;
      }
      base.LJ(disposing);
    }

    protected override void OJ(IntPtr handle) {
      base.OJ(handle);
    }

    public static SD JU {
      get {
        return _edgeSize;
      }
      set {
        _edgeSize = value;
      }
    }

    public static int KU {
      get {
        return _instanceCount;
      }
      set {
        _instanceCount = value;
      }
    }
  }
}
