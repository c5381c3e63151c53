/*
 * UB specialises RB for a UserControl: it paints the client background from the skin, keeps
 * scroll-bar visibility in step with the window style, and swaps a system BackColor for the skin's
 * colour while attached. KJ handles erase-background, print-client and message 14592 before
 * passing everything else to RB. EN is the shared background painter used by erase, print and FN
 * requests. OJ applies the skin colour when the handle is attached, and PJ restores the original
 * colour.
 */
using A;
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A
{
	internal sealed class UB : RB, SB, TB
	{
    private UserControl userControl;
    private Control backgroundSource;
    private AJ skin;
    /// <summary>
    /// Captured once in the constructor so that RestoreBackColor can put back the colour the
    /// control had before skinning.
    /// </summary>
    private Color originalBackColor;
    /// <summary>
    /// Set in OJ from extended style bit 32; while it is set, the erase handler leaves painting to
    /// the default handling.
    /// </summary>
    private bool isTransparent; // = false
    private bool isActionsPane;



    void TB.TK()
    {
      ApplySkinBackColor();
    }

    void TB.UK()
    {
      RestoreBackColor();
    }

    public UB(UserControl control) : base(control, new TC())
    {
      userControl = control;
      originalBackColor = userControl.BackColor;
      isActionsPane = userControl.GetType().Name == "ActionsPaneInternal";
    }

		protected override void KJ(ref Message message)
		{
      switch (message.Msg)
      {
        case 20:
        {
          OnEraseBackground(ref message);
          return;
        }
        case 792:
        {
          OnPrintClient(ref message);
          return;
        }
        case 14592:
        {
          OnPaintRequest(ref message);
          return;
        }
        default:
        {
          base.KJ(ref message);
          return;
        }
      }
    }

    private void OnPaintRequest(ref Message message)
    {
      // lParam carries a GCHandle to the request; the result is 1 even when the target is not a
      // UN.
      GCHandle handle = (GCHandle)message.LParam;
      UN request = handle.Target as UN;
      if (request != null)
      {
        FN(request);
      }
      message.Result = (IntPtr)1;
    }

    private void OnEraseBackground(ref Message message)
    {
      // Only the DC's clip box is painted, into a buffer of window size, and a result of 1 tells
      // the default handling that the background is done. An empty clip box still returns 1
      // without drawing.
      if (!isTransparent && message.WParam != IntPtr.Zero && skin.RB && XL)
      {
        IntPtr hdc = message.WParam;
        MB.g clipBox;
        MB.D(hdc, out clipBox);
        RD clip = TJ.M(clipBox);
        if (clip.J)
        {
          RD bounds = TJ.Y(message.HWnd);
          UD buffer = skin.IB(bounds.SB);
          buffer.Y(clip);
          EN(buffer, bounds, clip);
          buffer.UB(hdc, clip);
        }
        message.Result = (IntPtr)1;
        return;
      }
      base.KJ(ref message);
    }

    private void OnPrintClient(ref Message message)
    {
      // Reuses the erase painter on the supplied DC, but returns 0 as the print-client result.
      if (skin.RB && XL && message.WParam != IntPtr.Zero)
      {
        OnEraseBackground(ref message);
        message.Result = IntPtr.Zero;
        return;
      }
      base.KJ(ref message);
    }

    private void PaintBackground(IntPtr hdc)
    {
      RD bounds = TJ.Y(IJ);
      UD buffer = skin.IB(bounds.SB);
      EN(buffer, bounds, bounds);
      buffer.UB(hdc, bounds);
    }

    public override object CJ
    {
      get
      {
        return skin;
      }
      set
      {
        skin = (AJ)value;
        base.CJ = value;
      }
    }

    public override void BJ()
    {
      base.BJ();
      if (DJ)
      {
        ApplySkinBackColor();
      }
    }

    Control SB.SK
    {
      get
      {
        return backgroundSource;
      }
      set
      {
        backgroundSource = value;
      }
    }

    protected override void LJ(bool disposing)
    {
      if (disposing && !EJ)
      {
        userControl = null;
        skin = null;
      }
      base.LJ(disposing);
    }

    protected override void NK(ZD scrollBar)
    {
      // Skipped while SM is sending. Example: VD = 50 with UD = 100 shows the bar, while VD = 0
      // hides it. A change flips the matching style bit and lays out again with OL.
      if (!ZM)
      {
        bool visible = scrollBar.VD > 0 && scrollBar.VD <= scrollBar.UD;
        if (visible != scrollBar.HE)
        {
          scrollBar.HE = visible;
          int styleBit = scrollBar.SD == LN.B ? 2097152 : 1048576;
          int style = TJ.D(IJ, -16);
          if (visible)
          {
            style |= styleBit;
          }
          else
          {
            style &= ~styleBit;
          }
          TJ.G(IJ, -16, style);
          OL();
        }
      }
    }

    /// <summary>
    /// Visibility is read back from the style bits, and the border width OD follows BorderStyle,
    /// with no border giving 0.
    /// </summary>
    protected override void DK(JC target)
    {
      base.DK(target);
      uint style = TJ.E(IJ, -16);
      target.JD.HE = (style & 2097152) != 0;
      target.HD.HE = (style & 1048576) != 0;
      if (userControl.BorderStyle == BorderStyle.FixedSingle)
      {
        target.OD = SystemInformation.BorderSize.Width;
        return;
      }
      if (userControl.BorderStyle == BorderStyle.Fixed3D)
      {
        target.OD = SystemInformation.Border3DSize.Width;
        return;
      }
      target.OD = 0;
    }

    /// <summary>
    /// The border is drawn first so that the base can draw the scroll bars over it.
    /// </summary>
    protected override void BK(UD buffer, RD bounds, IntPtr region)
    {
      if (userControl.BorderStyle == BorderStyle.Fixed3D)
      {
        skin.IC(buffer, bounds, global::A.VM.C);
      }
      else if (userControl.BorderStyle == BorderStyle.FixedSingle)
      {
        buffer.GB(bounds, ((GC)skin).JB(CL.G));
      }
      base.BK(buffer, bounds, region);
    }

    /// <summary>
    /// The checks run in order: a Y colour is painted from the parent, or from the SB.SK control
    /// when it has a live handle that passes MB.rg; then the Control colour, other FB colours, the
    /// ActionsPaneInternal case, and finally the plain colour. A background image is then drawn
    /// over the fill from the display rectangle's origin.
    /// </summary>
    internal void EN(UD buffer, RD bounds, RD clip)
    {
      OC backColor = new OC(userControl.BackColor);
      if (backColor.Y)
      {
        Control parent = userControl.Parent;
        if (backgroundSource != null && backgroundSource.IsHandleCreated && MB.rg(backgroundSource.Handle))
        {
          parent = backgroundSource;
        }
        TL(buffer, parent, bounds, clip);
      }
      else if (backColor.GB == KnownColor.Control)
      {
        buffer.KB(clip, skin.LB);
      }
      else if (backColor.FB)
      {
        buffer.KB(clip, ((GC)skin).KB(backColor.GB));
      }
      else if (isActionsPane)
      {
        buffer.KB(clip, skin.XB);
      }
      else
      {
        buffer.KB(clip, backColor);
      }
      if (userControl.BackgroundImage != null)
      {
        RD display = RD.H(userControl.DisplayRectangle);
        UL(buffer, display, clip, display.OB);
      }
    }

    internal void FN(UN request)
    {
      // With skinned painting on, EN paints into the request's buffer clipped to I; otherwise
      // message 792 with flag 4 asks the control to draw its client area into that buffer's DC.
      if (skin.RB && XL)
      {
        RD bounds = TJ.Y(IJ);
        EN(request.G, bounds, request.I);
        return;
      }
      MB.C(IJ, 792u, request.G.GC, (IntPtr)4);
    }

    private void ApplySkinBackColor()
    {
      // Only when skinned erasing is not active, skin.TB holds and the original colour is a system
      // colour; any exception leaves the colour unchanged.
      try
      {
        if (!skin.RB || !XL)
        {
          if (skin.TB)
          {
            if (originalBackColor.IsSystemColor)
            {
              userControl.BackColor = ((GC)skin).JB(originalBackColor.ToKnownColor()).V();
            }
          }
        }
      }
      catch
      {
      }
    }

    private void RestoreBackColor()
    {
      try
      {
        if (!skin.RB || !XL)
        {
          if (skin.TB)
          {
            if (originalBackColor.IsSystemColor)
            {
              userControl.BackColor = originalBackColor;
            }
          }
        }
      }
      catch
      {
      }
    }

    protected override void OJ(IntPtr handle)
    {
      // The base attach (which runs TM) comes first, then the transparency flag is read, the skin
      // colour is applied, and OL lays out again.
      base.OJ(handle);
      int exStyle = TJ.D(handle, -20);
      isTransparent = (exStyle & 32) != 0;
      ApplySkinBackColor();
      OL();
    }

    protected override void PJ(IntPtr handle)
    {
      base.PJ(handle);
      RestoreBackColor();
      OL();
    }
  }
}
