/*
 * RB is an abstract message hook that draws a skinned frame and skinned scroll bars in a control's
 * non-client area, and emulates scroll-bar input itself. Window messages arrive in KJ, which sends
 * paint, size calculation, hit testing, mouse, enable and timer messages to private handlers.
 * Those handlers update the shared pointer state (activeBar, activePart, pressedButtons,
 * isDragging, dragOffset) through the virtual hooks IK, JK, FK, HK and MK, and repaint single
 * parts with DrawPart. The PB methods serve scroll-bar queries and updates from the in-memory
 * models horizontalBar and verticalBar. SM turns clicks into WM_VSCROLL or WM_HSCROLL messages,
 * and a timer repeats them while the left button is held. TM loads the models from the window
 * once, and PJ writes them back.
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
	internal abstract class RB : OB, PB
	{
		/// <summary>
		/// Flag values are distinct powers of two so they can be combined; A is the empty set.
		/// </summary>
		[Flags()]
    internal enum QB
    {
      A = 0,
			B = 1,
			C = 2,
			D = 4,
			E = 8,
			F = 16
    }

    /// <summary>
    /// The same id starts the repeat timer in JK and OnTimer and is used to recognise it in
    /// OnTimer; timers with any other id go to the base handler.
    /// </summary>
    private const int ScrollTimerId = 6503;
    /// <summary>
    /// Worked example of holding an arrow: JK scrolls once at the press, the first repeat comes 250
    /// ms later, and OnTimer then re-arms every 60 ms.
    /// </summary>
    private const int InitialScrollDelay = 250;
    private const int RepeatScrollDelay = 60;
    private const int ReservedSize = 64;
    private const int FrameWidth = 2;
    private Control hostControl;
    private YE skin;
    private JC metrics;
    private HL horizontalBar;
    private w verticalBar;
    /// <summary>
    /// A null activeBar or MN.A activePart means no part is hot or pressed; DrawPart ignores MN.A.
    /// </summary>
    private ZD activeBar;
    private MN activePart;
    /// <summary>
    /// Bits are set on button-down and cleared on button-up by the handlers; OnTimer stops
    /// repeating once Left is cleared.
    /// </summary>
    private MouseButtons pressedButtons;
    private bool isRegistered; // = false
    private bool isNcMouseTracking; // = false
    /// <summary>
    /// True only while SM is sending scroll messages, so that subclasses can tell, through ZM,
    /// which scroll updates this class caused itself.
    /// </summary>
    private bool isSendingScroll; // = false
    private bool isDragging; // = false
    /// <summary>
    /// SM sets this from its repaint argument so that VJ skips redrawing the thumb during drag
    /// tracking; SM restores it to true afterwards.
    /// </summary>
    private bool repaintOnScroll;
    /// <summary>
    /// Makes SM send the tracking code 5 instead of 4; FK sets it during a thumb drag and HK clears
    /// it.
    /// </summary>
    private bool isThumbTracking; // = false
    private int hitTestCode;
    /// <summary>
    /// Captured at the thumb press from the pointer and the thumb origin, so that FK can move the
    /// thumb while keeping the grab point under the cursor.
    /// </summary>
    private SD dragOffset;

    /// <summary>
    /// The bar models belong to the layout object, so changes made here are seen by metrics as
    /// well; both bars start enabled only if the owner is enabled.
    /// </summary>
    public RB(Control owner, JC layout) : base(owner)
    {
      repaintOnScroll = true;
      hostControl = owner;
      metrics = layout;
      isThumbTracking = false;
      bool enabled = hostControl.Enabled;
      verticalBar = layout.JD;
      verticalBar.IE = enabled;
      horizontalBar = layout.HD;
      horizontalBar.IE = enabled;
    }

    public override void BJ()
    {
      base.BJ();
      if (DJ)
      {
        OL();
      }
    }

    public override object CJ
    {
      get
      {
        return skin;
      }
      set
      {
        skin = (YE)value;
        base.CJ = value;
      }
    }

    public override void AJ()
    {
      ND.U(this);
      isRegistered = false;
      base.AJ();
    }

    /// <summary>
    /// A zero arrows value enables the bar and any other value disables it; bar 0 is horizontal, 1
    /// is vertical and 3 is both, while bar 2 is refused with false.
    /// </summary>
    bool PB.SJ(IntPtr handle, int bar, uint arrows)
    {
      if (bar == 2)
      {
        return false;
      }
      if (bar == 0 || bar == 3)
      {
        horizontalBar.IE = arrows == 0u;
      }
      if (bar == 1 || bar == 3)
      {
        verticalBar.IE = arrows == 0u;
      }
      return true;
    }

    /// <summary>
    /// Sets the visibility of the requested bar or bars and calls OL to lay out again when a flag
    /// was marked as changed; bar 2 is refused.
    /// </summary>
    bool PB.RJ(IntPtr handle, int bar, bool show)
    {
      if (bar == 2)
      {
        return false;
      }
      bool changed = false;
      if (bar == 0 || bar == 3 && show != horizontalBar.HE)
      {
        horizontalBar.HE = show;
        changed = true;
      }
      if (bar == 1 || bar == 3 && show != verticalBar.HE)
      {
        verticalBar.HE = show;
        changed = true;
      }
      if (changed)
      {
        OL();
      }
      return true;
    }

    /// <summary>
    /// Keeps the range and page, replaces only the position through QD, and returns the bar's XD
    /// after that update; redraw repaints the thumb as normal or disabled depending on the host's
    /// Enabled.
    /// </summary>
    int PB.TJ(IntPtr handle, int bar, int position, bool redraw)
    {
      if (bar == 2)
      {
        return 0;
      }
      ZD scrollBar = bar == 1 ? (ZD)verticalBar : horizontalBar;
      scrollBar.QD(scrollBar.TD, scrollBar.UD, position, scrollBar.WD);
      IH state = hostControl.Enabled ? IH.A : IH.D;
      if (redraw)
      {
        DrawPart(scrollBar, MN.D, state);
      }
      return scrollBar.XD;
    }

    /// <summary>
    /// Copies only the fields whose mask bits are set: 4 for the position, 2 for the page, 16 for
    /// the tracking position YD, and 1 for the minimum and maximum.
    /// </summary>
    bool PB.UJ(IntPtr handle, int bar, ref B info)
    {
      if (bar == 2)
      {
        return false;
      }
      ZD scrollBar = bar == 1 ? (ZD)verticalBar : horizontalBar;
      if ((info.z & 4u) != 0u)
      {
        info.D = scrollBar.XD;
      }
      if ((info.z & 2u) != 0u)
      {
        info.C = scrollBar.WD;
      }
      if ((info.z & 16u) != 0u)
      {
        info.E = scrollBar.YD;
      }
      if ((info.z & 1u) != 0u)
      {
        info.aa = scrollBar.TD;
        info.ab = scrollBar.UD;
      }
      return true;
    }

    /// <summary>
    /// Merges the request into the current values, so fields without a mask bit stay as they are.
    /// Example: mask 4 with D = 30 on a bar with range 0..100 and page 10 calls QD(0, 100, 30, 10).
    /// NK then lets subclasses react, and the thumb is redrawn unless SM has switched off
    /// repainting.
    /// </summary>
    int PB.VJ(IntPtr handle, int bar, ref B info, bool redraw)
    {
      if (bar == 2)
      {
        return 0;
      }
      ZD scrollBar = bar == 1 ? (ZD)verticalBar : horizontalBar;
      int position = scrollBar.XD;
      int minimum = scrollBar.TD;
      int maximum = scrollBar.UD;
      int page = scrollBar.WD;
      if ((info.z & 4u) != 0u)
      {
        position = info.D;
      }
      if ((info.z & 2u) != 0u)
      {
        page = info.C;
      }
      if ((info.z & 1u) != 0u)
      {
        minimum = info.aa;
        maximum = info.ab;
      }
      scrollBar.QD(minimum, maximum, position, page);
      NK(scrollBar);
      IH state = hostControl.Enabled ? IH.A : IH.D;
      if (repaintOnScroll)
      {
        DrawPart(scrollBar, MN.D, state);
      }
      return scrollBar.XD;
    }

    /// <summary>
    /// Standard window message numbers: each case consumes its message, and everything else reaches
    /// the base hook. A non-client double-click (163) is handled as a second left press.
    /// </summary>
    protected override void KJ(ref Message message)
    {
      switch (message.Msg)
      {
        case 133:
          {
            OnNcPaint(ref message);
            return;
          }
        case 131:
          {
            OnNcCalcSize(ref message);
            return;
          }
        case 275:
          {
            OnTimer(ref message);
            return;
          }
        case 132:
          {
            OnNcHitTest(ref message);
            return;
          }
        case 512:
          {
            OnMouseMove(ref message);
            return;
          }
        case 10:
          {
            OnEnable(ref message);
            return;
          }
        case 513:
          {
            OnLeftButtonDown(ref message);
            return;
          }
        case 514:
          {
            OnLeftButtonUp(ref message);
            return;
          }
        case 160:
          {
            OnNcMouseMove(ref message);
            return;
          }
        case 162:
          {
            OnNcLeftButtonUp(ref message);
            return;
          }
        case 161:
          {
            OnNcLeftButtonDown(ref message);
            return;
          }
        case 163:
          {
            OnNcLeftButtonDown(ref message);
            return;
          }
        case 165:
          {
            OnNcRightButtonUp(ref message);
            return;
          }
        case 164:
          {
            OnNcRightButtonDown(ref message);
            return;
          }
        case 674:
          {
            OnNcMouseLeave(ref message);
            return;
          }
        case 791:
          {
            OnPrint(ref message);
            return;
          }
        default:
          {
            base.KJ(ref message);
            return;
          }
      }
    }

    /// <summary>
    /// The base draws first, and the skinned frame and bars are drawn over it only when lParam
    /// carries the non-client flag (2). The target DC comes from wParam.
    /// </summary>
    private void OnPrint(ref Message message)
    {
      base.KJ(ref message);
      int flags = message.LParam.ToInt32();
      if ((flags & 2) != 0)
      {
        IntPtr hdc = message.WParam;
        RD bounds = TJ.W(message.HWnd);
        UD buffer = skin.IB(bounds.SB);
        buffer.V(hdc);
        buffer.Z(metrics.LD);
        BK(buffer, bounds, IntPtr.Zero);
        buffer.X();
        buffer.W(hdc);
      }
    }

    /// <summary>
    /// When the window and client bounds are equal there is no frame to draw, so the message goes
    /// to JL. Otherwise the frame is drawn into the window DC, and a wParam other than 1 supplies
    /// an update region that is copied, moved into window coordinates and used as a clip.
    /// </summary>
    private void OnNcPaint(ref Message message)
    {
      RD windowBounds = TJ.V(message.HWnd);
      RD clientBounds = TJ.X(message.HWnd);
      SD origin = windowBounds.OB;
      if (RD.F(windowBounds, clientBounds))
      {
        JL(ref message);
        return;
      }
      IntPtr region = IntPtr.Zero;
      IntPtr hdc = MB.A(message.HWnd, IntPtr.Zero, 19u);
      UD buffer = skin.IB(windowBounds.SB);
      if (message.WParam.ToInt32() != 1)
      {
        region = MB.L(0, 0, 0, 0);
        MB.K(region, message.WParam, IntPtr.Zero, 5);
        MB.K(region, -origin.N, -origin.O);
        MB.ro(hdc, region);
        buffer.Y(region);
      }
      // The window DC uses coordinates relative to the window, so the screen rectangle is moved to
      // origin 0,0; for example, a window at (100, 50) becomes one starting at (0, 0).
      windowBounds.U(-origin.N, -origin.O);
      BK(buffer, windowBounds, IntPtr.Zero);
      OJ borders = metrics.ID;
      // Only the four border strips are copied (top of height L, left of width K, right of width
      // M, bottom of height N), so the client area is never overwritten.
      buffer.UB(hdc, new RD(windowBounds.IB, windowBounds.KB, windowBounds.LB, windowBounds.KB + borders.L));
      buffer.UB(hdc, new RD(windowBounds.IB, windowBounds.KB + borders.L, windowBounds.IB + borders.K, windowBounds.MB - borders.N));
      buffer.UB(hdc, new RD(windowBounds.LB - borders.M, windowBounds.KB + borders.L, windowBounds.LB, windowBounds.MB - borders.N));
      buffer.UB(hdc, new RD(windowBounds.IB, windowBounds.MB - borders.N, windowBounds.LB, windowBounds.MB));
      MB.ro(hdc, IntPtr.Zero);
      MB.F(message.HWnd, hdc);
      if (region != IntPtr.Zero)
      {
        MB.S(region);
      }
      if (WL != null)
      {
        windowBounds.U(origin.N, origin.O);
        WL.G(windowBounds, clientBounds);
      }
      // Before the callback, the bounds are moved back to screen coordinates so that WL gets the
      // same coordinate space as clientBounds.
      message.Result = IntPtr.Zero;
    }

    private void OnNcCalcSize(ref Message message)
    {
      // With wParam zero lParam holds only the first rectangle.
      MB.o parameters = default(MB.o);
      if (message.WParam != IntPtr.Zero)
        parameters = (MB.o)Marshal.PtrToStructure(message.LParam, typeof(MB.o));
      else
        parameters.A = (MB.g)Marshal.PtrToStructure(message.LParam, typeof(MB.g));
      // The proposed rectangle is moved to origin 0,0 for layout and then shifted back. Example: a
      // proposal at (200, 100) of size 300x200 is laid out as (0, 0, 300, 200), and the resulting
      // client rectangle is then offset by 200, 100.
      RD proposed = TJ.M(parameters.A);
      RD size = new RD(proposed.TB, proposed.UB);
      RD client = size;
      CK(size, ref client);
      client.U(proposed.HB, proposed.JB);
      parameters.A = TJ.N(client);
      if (message.WParam != IntPtr.Zero)
        Marshal.StructureToPtr(parameters, message.LParam, false);
      else
        Marshal.StructureToPtr(parameters.A, message.LParam, false);
      message.Result = message.WParam != IntPtr.Zero ? new IntPtr(1536) : IntPtr.Zero;
    }

    private void OnTimer(ref Message message)
    {
      // The timer keeps firing only while the left button is held; each tick re-arms it at the
      // shorter delay and repeats the pressed part's scroll with repainting on.
      int timerId = message.WParam.ToInt32();
      if (timerId == ScrollTimerId)
      {
        if ((pressedButtons & MouseButtons.Left) == MouseButtons.None)
        {
          MB.A(message.HWnd, new UIntPtr(6503u));
          return;
        }
        MB.G(message.HWnd, new UIntPtr(6503u), RepeatScrollDelay, IntPtr.Zero);
        if (activeBar != null)
        {
          SM(activeBar, activePart, true);
        }
      }
      else
      {
        base.KJ(ref message);
      }
    }

    private void OnNcHitTest(ref Message message)
    {
      // The screen point in lParam is converted to window coordinates before the layout hit test,
      // and the code is kept in hitTestCode; code 1 is passed on to JL and every other code is
      // returned as the result.
      SD point = TJ.R(message.HWnd, TJ.H(message.LParam));
      EK(point, out hitTestCode);
      if (hitTestCode == 1)
      {
        JL(ref message);
        return;
      }
      message.Result = (IntPtr)hitTestCode;
    }

    /// <summary>
    /// A wParam hit code of 0 is recomputed from the layout. LK and PL(18u) run only on the first
    /// move after the pointer enters, and OnNcMouseLeave clears the flag that guards them.
    /// </summary>
    private void OnNcMouseMove(ref Message message)
    {
      SD point = TJ.R(message.HWnd, message.LParam);
      int hitTest = message.WParam.ToInt32();
      if (hitTest == 0)
      {
        hitTest = metrics.ED(point);
      }
      if (!isNcMouseTracking)
      {
        LK(point, pressedButtons, hitTest);
        PL(18u);
        isNcMouseTracking = true;
      }
      IK(point, pressedButtons, hitTest);
    }

    private void OnNcLeftButtonDown(ref Message message)
    {
      SD point = TJ.R(message.HWnd, message.LParam);
      int hitTest = message.WParam.ToInt32();
      if (hitTest == 0)
      {
        hitTest = metrics.ED(point);
      }
      pressedButtons |= MouseButtons.Left;
      // For hit codes 3 and 5 the press is still recorded in pressedButtons, but default handling
      // is used instead of the emulated scroll-bar press.
      if (hitTest == 3 || hitTest == 5)
      {
        base.KJ(ref message);
        return;
      }
      JK(point, MouseButtons.Left, hitTest);
    }

    private void OnNcLeftButtonUp(ref Message message)
    {
      SD point = TJ.R(message.HWnd, message.LParam);
      int hitTest = message.WParam.ToInt32();
      pressedButtons &= ~MouseButtons.Left;
      KK(point, MouseButtons.Left, hitTest);
    }

    private void OnNcRightButtonDown(ref Message message)
    {
      SD point = TJ.R(message.HWnd, message.LParam);
      int hitTest = message.WParam.ToInt32();
      if (hitTest == 0)
      {
        hitTest = metrics.ED(point);
      }
      pressedButtons |= MouseButtons.Right;
      // For hit code 2, message 14595 is sent to IJ before default handling, and the right press
      // is not emulated.
      if (hitTest == 2)
      {
        MB.A(IJ, 14595u, 1, IntPtr.Zero);
        base.KJ(ref message);
        return;
      }
      JK(point, MouseButtons.Right, hitTest);
    }

    private void OnNcRightButtonUp(ref Message message)
    {
      SD point = TJ.R(message.HWnd, message.LParam);
      int hitTest = message.WParam.ToInt32();
      pressedButtons &= ~MouseButtons.Right;
      if (hitTest == 2)
      {
        base.KJ(ref message);
        return;
      }
      KK(point, MouseButtons.Right, hitTest);
    }

    private void OnNcMouseLeave(ref Message message)
    {
      isNcMouseTracking = false;
      MK();
    }

    /// <summary>
    /// Default handling runs first, then both bar models take the new enabled state and the whole
    /// frame is repainted with NL.
    /// </summary>
    private void OnEnable(ref Message message)
    {
      base.KJ(ref message);
      bool enabled = message.WParam != IntPtr.Zero;
      verticalBar.IE = enabled;
      horizontalBar.IE = enabled;
      NL();
    }

    private void OnMouseMove(ref Message message)
    {
      // While the thumb is being dragged, client mouse moves are kept from the base hook, but FK
      // still receives them to move the thumb.
      if (!isDragging)
      {
        base.KJ(ref message);
      }
      SD point = TJ.H(message.LParam);
      FK(point, pressedButtons);
    }

    private void OnLeftButtonDown(ref Message message)
    {
      // With the default QK of true, the base always sees the button; a subclass that returns
      // false hides it during a drag.
      if (QK || !isDragging)
      {
        base.KJ(ref message);
      }
      SD point = TJ.H(message.LParam);
      pressedButtons |= MouseButtons.Left;
      GK(point, MouseButtons.Left);
    }

    private void OnLeftButtonUp(ref Message message)
    {
      if (QK || !isDragging)
      {
        base.KJ(ref message);
      }
      SD point = TJ.H(message.LParam);
      pressedButtons &= ~MouseButtons.Left;
      HK(point, MouseButtons.Left);
    }

    protected override void LJ(bool disposing)
    {
      // Cleanup runs only once; the unregister call needs a live handle, and the references are
      // dropped afterwards.
      if (disposing && !EJ)
      {
        if (hostControl.IsHandleCreated)
        {
          ND.U(this);
        }
        hostControl = null;
        skin = null;
        horizontalBar = null;
        verticalBar = null;
      }
      base.LJ(disposing);
    }

    protected override void OJ(IntPtr handle)
    {
      // After the base attaches, TM loads the real scroll state of the window into the bar models.
      base.OJ(handle);
      TM(this);
    }

    /// <summary>
    /// Detaching unregisters and clears isRegistered first. Unless AM holds, the values of each
    /// visible bar are written back with the full mask 23, bar 1 for vertical and bar 0 for
    /// horizontal.
    /// </summary>
    protected override void PJ(IntPtr handle)
    {
      base.PJ(handle);
      B info = default(B);
      info.A = (uint)Marshal.SizeOf(typeof(B));
      ND.U(this);
      isRegistered = false;
      if (!AM)
      {
        if (verticalBar.HE)
        {
          info.z = 23u;
          info.aa = verticalBar.TD;
          info.ab = verticalBar.UD;
          info.C = verticalBar.WD;
          info.D = verticalBar.XD;
          MB.A(IJ, 1, ref info, false);
        }
        if (horizontalBar.HE)
        {
          info.z = 23u;
          info.aa = horizontalBar.TD;
          info.ab = horizontalBar.UD;
          info.C = horizontalBar.WD;
          info.D = horizontalBar.XD;
          MB.A(IJ, 0, ref info, false);
        }
      }
    }

    protected override void NJ()
    {
      base.NJ();
      isRegistered = false;
    }

    /// <summary>
    /// Each visible bar is drawn as five parts (two arrows, two track sections and the thumb), all
    /// in the enabled or disabled state. The corner metrics.KD is drawn unless metrics.KD.I holds,
    /// and RK selects the LG.A variant.
    /// </summary>
    protected virtual void BK(UD buffer, RD bounds, IntPtr region)
    {
      if (verticalBar.HE)
      {
        IH verticalState = verticalBar.IE ? IH.A : IH.D;
        skin.UC(buffer, verticalBar.ZD, EG.A, verticalState);
        skin.UC(buffer, verticalBar.AE, EG.B, verticalState);
        skin.UC(buffer, verticalBar.DE, EG.E, verticalState);
        skin.UC(buffer, verticalBar.EE, EG.F, verticalState);
        skin.UC(buffer, verticalBar.BE, EG.C, verticalState);
      }
      if (horizontalBar.HE)
      {
        IH horizontalState = horizontalBar.IE ? IH.A : IH.D;
        skin.VC(buffer, horizontalBar.ZD, EG.A, horizontalState);
        skin.VC(buffer, horizontalBar.AE, EG.B, horizontalState);
        skin.VC(buffer, horizontalBar.DE, EG.E, horizontalState);
        skin.VC(buffer, horizontalBar.EE, EG.F, horizontalState);
        skin.VC(buffer, horizontalBar.BE, EG.C, horizontalState);
      }
      if (!metrics.KD.I)
      {
        if (RK)
        {
          skin.WC(buffer, metrics.KD, LG.A);
          return;
        }
        skin.WC(buffer, metrics.KD);
      }
    }

    /// <summary>
    /// DK refreshes the layout inputs, DD lays the parts out for the window bounds, and the client
    /// rectangle is read back from LD.
    /// </summary>
    protected virtual void CK(RD windowBounds, ref RD clientBounds)
    {
      DK(metrics);
      metrics.DD(windowBounds);
      clientBounds = metrics.LD;
    }

    /// <summary>
    /// Copies the skin sizes into the layout; subclasses extend this by calling base first.
    /// </summary>
    protected virtual void DK(JC target)
    {
      target.MD = skin.XC;
      target.ND = skin.YC;
    }

    protected virtual void EK(SD point, out int code)
    {
      code = metrics.ED(point);
    }

    /// <summary>
    /// Acts only during a left-button drag of the thumb: it moves the thumb from the pointer and
    /// dragOffset, sends a tracking scroll with repainting off, and draws the thumb pressed.
    /// </summary>
    protected virtual void FK(SD point, MouseButtons buttons)
    {
      if (isDragging && pressedButtons == MouseButtons.Left && activePart == MN.D)
      {
        isThumbTracking = true;
        activeBar.RD(SD.H(point, SD.D(dragOffset)));
        SM(activeBar, MN.D, false);
        DrawPart(activeBar, MN.D, IH.C);
      }
    }

    protected virtual void GK(SD point, MouseButtons buttons)
    {
    }

    protected virtual void HK(SD point, MouseButtons buttons)
    {
      // Ends a left drag: the part is drawn hot, the flags and offset are reset, and a thumb
      // release sends a final thumb-position scroll (code 4, because tracking is already off) with
      // repainting on.
      if (isDragging && buttons == MouseButtons.Left)
      {
        DrawPart(activeBar, activePart, IH.B);
        isDragging = false;
        isThumbTracking = false;
        dragOffset = SD.J;
        if (PK)
        {
          MB.qw();
        }
        if (activePart == MN.D)
        {
          SM(activeBar, MN.D, true);
        }
      }
    }

    /// <summary>
    /// Hover tracking: hit code 7 selects the vertical bar and 6 the horizontal bar. Any other code
    /// clears the hot part. With no buttons held, a change of part redraws the old part as normal
    /// and the new part as hot.
    /// </summary>
    protected virtual void IK(SD point, MouseButtons buttons, int hitTest)
    {
      if (hitTest == 7)
      {
        activeBar = verticalBar;
      }
      else if (hitTest == 6)
      {
        activeBar = horizontalBar;
      }
      else
      {
        if (activeBar != null)
        {
          DrawPart(activeBar, activePart, IH.A);
          activeBar = null;
          activePart = MN.A;
        }
        return;
      }
      if (buttons == MouseButtons.None)
      {
        MN part = activeBar.ED(point);
        if (part != activePart)
        {
          DrawPart(activeBar, activePart, IH.A);
          DrawPart(activeBar, part, IH.B);
          activePart = part;
        }
      }
    }

    /// <summary>
    /// Only left presses on a bar act here. The part is drawn pressed and scrolled once at once,
    /// the grab offset is stored, and dragging starts. Arrow and track presses also start the
    /// repeat timer, while the thumb relies on FK instead.
    /// </summary>
    protected virtual void JK(SD point, MouseButtons buttons, int hitTest)
    {
      if (buttons == MouseButtons.Left)
      {
        if (hitTest == 7)
        {
          activeBar = verticalBar;
        }
        else if (hitTest == 6)
        {
          activeBar = horizontalBar;
        }
        else
        {
          activeBar = null;
        }
        if (activeBar != null)
        {
          activePart = activeBar.ED(point);
          DrawPart(activeBar, activePart, IH.C);
          SM(activeBar, activePart, true);
          dragOffset = SD.H(point, SD.D(activeBar.BE.OB));
          isDragging = true;
          if (PK)
          {
            MB.F(IJ);
          }
          if (activePart != MN.D)
          {
            MB.G(IJ, new UIntPtr(6503u), InitialScrollDelay, IntPtr.Zero);
          }
        }
      }
    }

    protected virtual void KK(SD point, MouseButtons buttons, int hitTest)
    {
    }

    protected virtual void LK(SD point, MouseButtons buttons, int hitTest)
    {
    }

    /// <summary>
    /// Leaving the non-client area resets the hot part unless a drag is in progress; activeBar
    /// itself is kept.
    /// </summary>
    protected virtual void MK()
    {
      if (!isDragging)
      {
        if (activeBar != null)
        {
          DrawPart(activeBar, activePart, IH.A);
        }
        activePart = MN.A;
      }
    }

    protected virtual void NK(ZD scrollBar)
    {
    }

    /// <summary>
    /// Fills a frame of fixed width 2 around bounds as four strips, leaving the inside untouched.
    /// </summary>
    protected void QM(UD buffer, RD bounds, WD fill)
    {
      OJ border = new OJ(2);
      buffer.KB(new RD(bounds.IB, bounds.KB, bounds.LB, bounds.KB + border.L), fill);
      buffer.KB(new RD(bounds.IB, bounds.KB + border.L, bounds.IB + border.K, bounds.MB - border.N), fill);
      buffer.KB(new RD(bounds.LB - border.M, bounds.KB + border.L, bounds.LB, bounds.MB - border.N), fill);
      buffer.KB(new RD(bounds.IB, bounds.MB - border.N, bounds.LB, bounds.MB), fill);
    }

    /// <summary>
    /// Nothing is drawn for MN.A or for a hidden or disabled bar. The part is drawn into a buffer
    /// the size of the window and only its bounds are copied to the window DC. The thumb and track
    /// parts overlap, so for them the whole track CE is redrawn. LN.B selects the vertical bar.
    /// </summary>
    private void DrawPart(ZD scrollBar, MN part, IH state)
    {
      if (part == MN.A || !scrollBar.IE || !scrollBar.HE)
      {
        return;
      }
      IntPtr hdc = MB.A(IJ, IntPtr.Zero, 19u);
      RD bounds = TJ.V(IJ);
      UD buffer = skin.IB(bounds.SB);
      if (scrollBar.SD == LN.B)
      {
        switch (part)
        {
          case MN.B:
            {
              bounds = verticalBar.ZD;
              skin.UC(buffer, bounds, EG.A, state);
              break;
            }
          case MN.C:
            {
              bounds = verticalBar.AE;
              skin.UC(buffer, bounds, EG.B, state);
              break;
            }
          case MN.D:
            {
              bounds = verticalBar.CE;
              skin.UC(buffer, verticalBar.DE, EG.E, IH.A);
              skin.UC(buffer, verticalBar.EE, EG.F, IH.A);
              skin.UC(buffer, verticalBar.BE, EG.C, state);
              break;
            }
          case MN.E:
          case MN.F:
            {
              bounds = verticalBar.CE;
              skin.UC(buffer, verticalBar.DE, EG.E, state);
              skin.UC(buffer, verticalBar.EE, EG.F, state);
              skin.UC(buffer, verticalBar.BE, EG.C, IH.A);
              break;
            }
        }
      }
      else
      {
        switch (part)
        {
          case MN.B:
            {
              bounds = horizontalBar.ZD;
              skin.VC(buffer, bounds, EG.A, state);
              break;
            }
          case MN.C:
            {
              bounds = horizontalBar.AE;
              skin.VC(buffer, bounds, EG.B, state);
              break;
            }
          case MN.D:
            {
              bounds = horizontalBar.CE;
              skin.VC(buffer, horizontalBar.DE, EG.E, IH.A);
              skin.VC(buffer, horizontalBar.EE, EG.F, IH.A);
              skin.VC(buffer, horizontalBar.BE, EG.C, state);
              break;
            }
          case MN.E:
          case MN.F:
            {
              bounds = horizontalBar.CE;
              skin.VC(buffer, horizontalBar.DE, EG.E, state);
              skin.VC(buffer, horizontalBar.EE, EG.F, IH.A);
              skin.VC(buffer, horizontalBar.BE, EG.C, IH.A);
              break;
            }
        }
      }
      buffer.UB(hdc, bounds);
      MB.F(IJ, hdc);
    }

    /// <summary>
    /// Repaints all bars through BK and then copies only the four border strips of GD to the window
    /// DC.
    /// </summary>
    protected virtual void OK()
    {
      IntPtr hdc = MB.A(IJ, IntPtr.Zero, 19u);
      Rectangle bounds = RD.H(metrics.GD);
      UD buffer = skin.IB(bounds.Size);
      BK(buffer, RD.H(bounds), IntPtr.Zero);
      OJ borders = metrics.ID;
      buffer.UB(hdc, new RD(bounds.Left, bounds.Top, bounds.Right, bounds.Top + borders.L));
      buffer.UB(hdc, new RD(bounds.Left, bounds.Top + borders.L, bounds.Left + borders.K, bounds.Bottom - borders.N));
      buffer.UB(hdc, new RD(bounds.Right - borders.M, bounds.Top + borders.L, bounds.Right, bounds.Bottom - borders.N));
      buffer.UB(hdc, new RD(bounds.Left, bounds.Bottom - borders.N, bounds.Right, bounds.Bottom));
      MB.F(IJ, hdc);
    }

    /// <summary>
    /// Turns a part into a scroll message: 277 for the vertical bar and 276 for the horizontal one,
    /// with code 0 or 1 for the arrows and 2 or 3 for the track. The thumb sends 4 (final) or 5
    /// (tracking) with YD in the high word. Example: YD = 40 while tracking gives 5 + 40 * 0x10000
    /// = 2621445.
    /// </summary>
    public void SM(ZD scrollBar, MN part, bool repaint)
    {
      repaintOnScroll = repaint;
      isSendingScroll = true;
      switch (part)
      {
        case MN.B:
        {
          if (scrollBar.SD == LN.B)
          {
            MB.B(IJ, 277u, 0, IntPtr.Zero);
          }
          else
          {
            MB.B(IJ, 276u, 0, IntPtr.Zero);
          }
          break;
        }
        case MN.C:
        {
          if (scrollBar.SD == LN.B)
          {
            MB.B(IJ, 277u, 1, IntPtr.Zero);
          }
          else
          {
            MB.B(IJ, 276u, 1, IntPtr.Zero);
          }
          break;
        }
        case MN.E:
        {
          if (scrollBar.SD == LN.B)
          {
            MB.B(IJ, 277u, 2, IntPtr.Zero);
          }
          else
          {
            MB.B(IJ, 276u, 2, IntPtr.Zero);
          }
          break;
        }
        case MN.F:
        {
          if (scrollBar.SD == LN.B)
          {
            MB.B(IJ, 277u, 3, IntPtr.Zero);
          }
          else
          {
            MB.B(IJ, 276u, 3, IntPtr.Zero);
          }
          break;
        }
        case MN.D:
        {
          if (scrollBar.SD == LN.B)
          {
            if (!isThumbTracking)
            {
              MB.B(IJ, 277u, 4 + scrollBar.YD * 0x10000, IntPtr.Zero);
            }
            else
            {
              MB.B(IJ, 277u, 5 + scrollBar.YD * 0x10000, IntPtr.Zero);
            }
          }
          else if (!isThumbTracking)
          {
            MB.B(IJ, 276u, 4 + scrollBar.YD * 0x10000, IntPtr.Zero);
          }
          else
          {
            MB.B(IJ, 276u, 5 + scrollBar.YD * 0x10000, IntPtr.Zero);
          }
          break;
        }
      }
      // Arrow and track scrolls are followed by code 8 to end the scroll; thumb scrolls are not.
      if (part != MN.D)
      {
        if (scrollBar.SD == LN.B)
        {
          MB.B(IJ, 277u, 8, IntPtr.Zero);
        }
        else
        {
          MB.B(IJ, 276u, 8, IntPtr.Zero);
        }
      }
      repaintOnScroll = true;
      isSendingScroll = false;
    }

    /// <summary>
    /// Runs only while isRegistered is false. Visibility comes from the style bits (2097152 for
    /// vertical, 1048576 for horizontal). The range, position and page come from info, filled with
    /// mask 23 for bar 1 and then bar 0.
    /// </summary>
    public void TM(PB hook)
    {
      if (!isRegistered)
      {
        B info = default(B);
        info.A = (uint)Marshal.SizeOf(typeof(B));
        int style = TJ.D(IJ, -16);
        bool enabled = hostControl.Enabled;
        info.z = 23u;
        MB.A(IJ, 1, ref info);
        verticalBar.QD(info.aa, info.ab, info.D, info.C);
        verticalBar.HE = (style & 2097152) != 0;
        verticalBar.IE = enabled;
        info.z = 23u;
        MB.A(IJ, 0, ref info);
        horizontalBar.QD(info.aa, info.ab, info.D, info.C);
        horizontalBar.HE = (style & 1048576) != 0;
        horizontalBar.IE = enabled;
        ND.T(this);
        isRegistered = true;
      }
    }

    /// <summary>
    /// Paints the frame and scroll bars straight into the window DC, as YB.NL does.
    /// </summary>
    protected void NL()
    {
      IntPtr dc = MB.A(IJ, IntPtr.Zero, 19U);
      RD client = metrics.LD;
      if (client.TB > 0 && client.UB > 0)
      {
        MB.J(dc, client.IB, client.KB, client.LB, client.MB);
      }
      UD canvas = skin.IB(metrics.GD.SB);
      BK(canvas, metrics.GD, IntPtr.Zero);
      canvas.UB(dc);
      MB.ro(dc, IntPtr.Zero);
      MB.F(IJ, dc);
    }

    /// <summary>
    /// Decides whether the drag start and end make the MB.F and MB.qw calls.
    /// </summary>
    protected virtual bool PK
    {
      get
      {
        return true;
      }
    }

    protected virtual bool QK
    {
      get
      {
        return true;
      }
    }

    protected MouseButtons UM
    {
      get
      {
        return pressedButtons;
      }
    }

    /// <summary>
    /// True only when the host's right and bottom edges touch the right and bottom of its form's
    /// client area; BK then draws the corner in the LG.A variant.
    /// </summary>
    protected virtual bool RK
    {
      get
      {
        Form form = hostControl.FindForm();
        if (form != null)
        {
          if (hostControl.Right == form.ClientSize.Width)
          {
            if (hostControl.Bottom == form.ClientSize.Height)
            {
              return true;
            }
          }
        }
        return false;
      }
    }

    protected JC VM
    {
      get
      {
        return metrics;
      }
    }

    protected w WM
    {
      get
      {
        return verticalBar;
      }
    }

    protected HL XM
    {
      get
      {
        return horizontalBar;
      }
    }

    protected bool YM
    {
      get
      {
        return isDragging;
      }
    }

    protected bool ZM
    {
      get
      {
        return isSendingScroll;
      }
    }
	}
}
