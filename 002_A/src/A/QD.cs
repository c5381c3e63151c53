/*
 * Skins the header cells of a DataGridView and runs its paint message between calls to ND. The
 * constructor records fourteen grid colors and builds five event delegates. OJ subscribes the
 * delegates when FK.W is false, and PJ and LJ remove them. Mouse enter and leave record the header
 * under the cursor in hotCell, and the CellPainting handler draws each header through the skin in
 * a state chosen from hotCell, the left button and the selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace A {

internal sealed class QD: OB {

  private const int WM_PAINT=0x000F;

  private DataGridView grid;
  private CJ skin;
  /// <summary>
  /// Column in A and row in B of the header cell under the cursor. SD.J, which is (0,0), marks that
  /// no header is hot; it can never match, because OnCellPainting only compares cells whose row or
  /// column is negative.
  /// </summary>
  private SD hotCell;
  /// <summary>
  /// Index order: 0 is the background and 1 the grid lines. 2 to 5 are the default cell back, fore,
  /// selection back and selection fore. 6 to 9 are the same four for row headers and 10 to 13 for
  /// column headers. ApplySkinColors and RestoreColors depend on this order.
  /// </summary>
  private Color[] originalColors;
  private bool handlersAttached;
  private DataGridViewCellPaintingEventHandler cellPaintingHandler;
  private DataGridViewCellEventHandler cellMouseEnterHandler;
  private DataGridViewCellEventHandler cellMouseLeaveHandler;
  private DataGridViewCellMouseEventHandler cellMouseDownHandler;
  private DataGridViewCellMouseEventHandler cellMouseUpHandler;

  public QD(System.Windows.Forms.DataGridView dataGridView):base(dataGridView) {
    this.grid = dataGridView;
    originalColors=new Color[14];
    originalColors[0]=grid.BackgroundColor;
    originalColors[1]=grid.GridColor;
    originalColors[2]=grid.DefaultCellStyle.BackColor;
    originalColors[3]=grid.DefaultCellStyle.ForeColor;
    originalColors[4]=grid.DefaultCellStyle.SelectionBackColor;
    originalColors[5]=grid.DefaultCellStyle.SelectionForeColor;
    originalColors[6]=grid.RowHeadersDefaultCellStyle.BackColor;
    originalColors[7]=grid.RowHeadersDefaultCellStyle.ForeColor;
    originalColors[8]=grid.RowHeadersDefaultCellStyle.SelectionBackColor;
    originalColors[9]=grid.RowHeadersDefaultCellStyle.SelectionForeColor;
    originalColors[10]=grid.ColumnHeadersDefaultCellStyle.BackColor;
    originalColors[11]=grid.ColumnHeadersDefaultCellStyle.ForeColor;
    originalColors[12]=grid.ColumnHeadersDefaultCellStyle.SelectionBackColor;
    originalColors[13]=grid.ColumnHeadersDefaultCellStyle.SelectionForeColor;
    cellPaintingHandler=new DataGridViewCellPaintingEventHandler(OnCellPainting);
    cellMouseEnterHandler=new DataGridViewCellEventHandler(OnCellMouseEnter);
    cellMouseLeaveHandler=new DataGridViewCellEventHandler(OnCellMouseLeave);
    cellMouseDownHandler=new DataGridViewCellMouseEventHandler(OnCellMouseDown);
    cellMouseUpHandler=new DataGridViewCellMouseEventHandler(OnCellMouseUp);
  }

protected override void KJ(ref Message m) {
    int msg=m.Msg;
    if(msg==WM_PAINT) {
      this.WmPaint(ref m);
      return;
    }

    this.JL(ref m);
  }

private void WmPaint(ref Message m) {
    // skin is dereferenced here, so CJ must be set before the first paint message. With QB false,
    // the message passes through without any ND calls.
    if(this.skin.QB==false) {
      this.JL(ref m);
      return;
    }

    // e starts as BD.A, so if ND.X throws, the finally block still calls ND.Y with BD.A.
    BD e=BD.A;
    try{
      e=ND.X(BD.L,true);
      this.JL(ref m);
    }
    finally{
      ND.Y(e);
    }
   
  }

public override void BJ() {
    base.BJ();
    if(this.DJ) {
      if(this.grid.IsHandleCreated) {
        this.grid.PerformLayout();
      }
    }
  }

public override bool FJ{
    get {
      return true;
    }
    
  }

/// <summary>
/// The setter casts to CJ, so a non-null value of another type throws InvalidCastException before
/// base.CJ is updated.
/// </summary>
public override object CJ{
    get {
      return this.skin;
    }
    set {
      this.skin=(CJ)value;
      base.CJ=value;
    }
    
  }

/// <summary>
/// Cleanup runs only when disposing is true and EJ is false. Handlers are removed only if they were
/// attached and the grid is still alive, but grid, skin and the snapshot are dropped either way,
/// and base.LJ always runs.
/// </summary>
protected override void LJ(bool disposing) {
    if(disposing==true&&this.EJ==false) {
      if(this.handlersAttached==true) {
        if(this.grid!=null&&this.grid.IsDisposed==false) {
          this.grid.CellPainting-=cellPaintingHandler;
          this.grid.CellMouseEnter-=cellMouseEnterHandler;
          this.grid.CellMouseLeave-=cellMouseLeaveHandler;
          this.grid.CellMouseDown-=cellMouseDownHandler;
          this.grid.CellMouseUp-=cellMouseUpHandler;
          this.handlersAttached=false;
          cellPaintingHandler=null;
          cellMouseEnterHandler=null;
          cellMouseLeaveHandler=null;
          cellMouseDownHandler=null;
          cellMouseUpHandler=null;
        }
      }
      this.grid=null;
      this.skin=null;
      originalColors=null;
    }
    base.LJ(disposing);
  }

/// <summary>
/// Handlers are attached after base.OJ. When FK.W is true nothing is attached, so the headers keep
/// the grid's own painting and handlersAttached stays false.
/// </summary>
protected override void OJ(IntPtr handle) {
    base.OJ(handle);
    if(FK.W==false) {
      this.handlersAttached=true;
      this.grid.CellPainting+=cellPaintingHandler;
      grid.CellMouseEnter+=cellMouseEnterHandler;
      grid.CellMouseLeave+=cellMouseLeaveHandler;
      grid.CellMouseDown+=cellMouseDownHandler;
      grid.CellMouseUp+=cellMouseUpHandler;
    }
  }
  
protected override void PJ(IntPtr handle) {
    base.PJ(handle);
    if(this.handlersAttached==true) {
      this.grid.CellPainting-=cellPaintingHandler;
      grid.CellMouseEnter-=cellMouseEnterHandler;
      grid.CellMouseLeave-=cellMouseLeaveHandler;
      grid.CellMouseDown-=cellMouseDownHandler;
      grid.CellMouseUp-=cellMouseUpHandler;
      handlersAttached=false;
    } 
  }


/// <summary>
/// Only header cells, where the row or column index is negative (including the top-left corner at
/// (-1,-1)), are drawn here. Data cells return with Handled false, so the grid paints them itself.
/// </summary>
private void OnCellPainting(object sender,DataGridViewCellPaintingEventArgs e) {
    if(this.EJ==true||sender==null||e==null||e.Graphics==null) {
      return;
    }

    UD surface=null;
    IntPtr hdc=IntPtr.Zero;
    e.Handled=false;
    try{
      if(e.RowIndex<0||e.ColumnIndex<0) {
        hdc=e.Graphics.GetHdc();
        // A 32 by 32 surface is requested for every header cell. If the skin returns null, the HDC
        // is released and the cell falls back to default painting.
        surface=this.skin.IB(new Size(32,32));
        if(surface!=null) {
          surface.V(hdc);
          // The hot header uses PH.C while the left button is held, the same state as a selected
          // header, and PH.B otherwise; any other header uses PH.A. For example, with hotCell at
          // column 2, row -1, and the left button down, that header gets PH.C.
          if(hotCell.N==e.ColumnIndex&&hotCell.O==e.RowIndex) {
            if((Control.MouseButtons&MouseButtons.Left)!=0) {
              this.skin.BF(surface,RD.H(e.CellBounds),PH.C);
            }
            else {
              this.skin.BF(surface,RD.H(e.CellBounds),PH.B);				        	
            }	
          }
          else if((e.State&DataGridViewElementStates.Selected)!=0) {
            this.skin.BF(surface,RD.H(e.CellBounds),PH.C);				        	
          }
          else {
            this.skin.BF(surface,RD.H(e.CellBounds),PH.A);	        	
          }
          // W must run while the HDC is still held. PaintContent draws through e.Graphics, which
          // cannot be used until ReleaseHdc has returned the HDC.
          surface.W(hdc);
          e.Graphics.ReleaseHdc(hdc);
          e.PaintContent(e.CellBounds);
          e.Handled=true;
          hdc=IntPtr.Zero;
        }
        else {
          e.Graphics.ReleaseHdc(hdc);
          hdc=IntPtr.Zero;
        }
      }
    }
    catch {
      // The catch undoes only what is still held, then hands the cell back to the grid with
      // Handled false; the exception is not rethrown.
      if(surface!=null&&hdc!=IntPtr.Zero) {
        surface.W(hdc);
      }
      if(hdc!=IntPtr.Zero) {
        e.Graphics.ReleaseHdc(hdc);
      }
      e.Handled=false;
    }
  }

/// <summary>
/// Entering a header cell makes it hot and invalidates it so it repaints in the hover state.
/// Entering a data cell only clears hotCell.
/// </summary>
private void OnCellMouseEnter(object sender,DataGridViewCellEventArgs e) {
    if(e==null) {
      return;
    }
    
    if(e.RowIndex<0||e.ColumnIndex<0) {
      hotCell=new SD(e.ColumnIndex,e.RowIndex);
      grid.InvalidateCell(e.ColumnIndex,e.RowIndex);
      return;
    }
    
    hotCell=SD.J;
  }

/// <summary>
/// The header being left is invalidated so it repaints in its normal state. hotCell is cleared for
/// every cell left.
/// </summary>
private void OnCellMouseLeave(object sender,DataGridViewCellEventArgs e) {
    if(e==null) {
      return;
    }

    if(e.RowIndex<0||e.ColumnIndex<0) {
      grid.InvalidateCell(e.ColumnIndex,e.RowIndex);
    }
    hotCell=SD.J;
  }

/// <summary>
/// Only cells with a negative row index (column headers and the top-left corner) are repainted on
/// press and release. A hot one then switches between PH.C and PH.B, which OnCellPainting reads
/// from Control.MouseButtons.
/// </summary>
private void OnCellMouseDown(object sender,DataGridViewCellMouseEventArgs e) {
    if(e==null) {
      return;
    }

    if(e.RowIndex<0) {
      grid.InvalidateCell(e.ColumnIndex,e.RowIndex);
    }
  }

private void OnCellMouseUp(object sender,DataGridViewCellMouseEventArgs e) {
    if(e==null) {
      return;
    }

    if(e.RowIndex<0) {
      grid.InvalidateCell(e.ColumnIndex,e.RowIndex);
    }
  }

/// <summary>
/// When skin.TB is true, each snapshot color that is a system color is replaced by
/// ((GC)skin).JB(...).V() for the same KnownColor; explicit colors stay. For example, a background
/// recorded as SystemColors.AppWorkspace takes the skin's AppWorkspace value. Any exception,
/// including a skin that is not a GC, is swallowed after a partial update.
/// </summary>
private void ApplySkinColors() {
    if(skin.TB==true) { 
      try {
        if(originalColors[0].IsSystemColor==true){	
          grid.BackgroundColor=((GC)skin).JB(originalColors[0].ToKnownColor()).V();
        }
        if(originalColors[1].IsSystemColor==true){
          this.grid.GridColor=((GC)skin).JB(originalColors[1].ToKnownColor()).V();
        }
        if(originalColors[2].IsSystemColor==true){
          grid.DefaultCellStyle.BackColor=((GC)skin).JB(originalColors[2].ToKnownColor()).V();
        }
        if(originalColors[3].IsSystemColor==true){
          grid.DefaultCellStyle.ForeColor=((GC)skin).JB(originalColors[3].ToKnownColor()).V();
        }
        if(originalColors[4].IsSystemColor==true){
          grid.DefaultCellStyle.SelectionBackColor=((GC)skin).JB(originalColors[4].ToKnownColor()).V();
        }
        if(originalColors[5].IsSystemColor==true){
          grid.DefaultCellStyle.SelectionForeColor=((GC)skin).JB(originalColors[5].ToKnownColor()).V();
        }
        if(originalColors[6].IsSystemColor==true){
          grid.RowHeadersDefaultCellStyle.BackColor=((GC)skin).JB(originalColors[6].ToKnownColor()).V();
        }
        if(originalColors[7].IsSystemColor==true){
          grid.RowHeadersDefaultCellStyle.ForeColor=((GC)skin).JB(originalColors[7].ToKnownColor()).V();
        }
        if(originalColors[8].IsSystemColor==true){
          grid.RowHeadersDefaultCellStyle.SelectionBackColor=((GC)skin).JB(originalColors[8].ToKnownColor()).V();
        }
        if(originalColors[9].IsSystemColor==true){
          grid.RowHeadersDefaultCellStyle.SelectionForeColor=((GC)skin).JB(originalColors[9].ToKnownColor()).V();
        }
        if(originalColors[10].IsSystemColor==true){
          grid.ColumnHeadersDefaultCellStyle.BackColor=((GC)skin).JB(originalColors[10].ToKnownColor()).V();
        }
        if(originalColors[11].IsSystemColor==true){
          grid.ColumnHeadersDefaultCellStyle.ForeColor=((GC)skin).JB(originalColors[11].ToKnownColor()).V();
        }
        if(originalColors[12].IsSystemColor==true){
          grid.ColumnHeadersDefaultCellStyle.SelectionBackColor=((GC)skin).JB(originalColors[12].ToKnownColor()).V();
        }
        if(originalColors[13].IsSystemColor==true){
          grid.ColumnHeadersDefaultCellStyle.SelectionForeColor=((GC)skin).JB(originalColors[13].ToKnownColor()).V();
        }
      }
      catch {
      }
    }
    else {
      // Without TB, only text colors change: cell text goes from ControlText to WindowText, and
      // header text goes from WindowText to ControlText.
      Color clrfill=this.grid.DefaultCellStyle.ForeColor;
      if(clrfill.ToKnownColor()==KnownColor.ControlText) {
        this.grid.DefaultCellStyle.ForeColor=SystemColors.WindowText;
      }
      clrfill=this.grid.ColumnHeadersDefaultCellStyle.ForeColor;
      if(clrfill.ToKnownColor()==KnownColor.WindowText) {
        this.grid.ColumnHeadersDefaultCellStyle.ForeColor=SystemColors.ControlText;
      }
      clrfill=this.grid.RowHeadersDefaultCellStyle.ForeColor;
      if(clrfill.ToKnownColor()==KnownColor.WindowText) {
        this.grid.RowHeadersDefaultCellStyle.ForeColor=SystemColors.ControlText;
      }
    }
  }

/// <summary>
/// When skin.TB is true, all fourteen snapshot colors are written back. Otherwise, cell text goes
/// from WindowText to ControlText and header text from ControlText to WindowText.
/// </summary>
private void RestoreColors() {
    if(this.skin.TB==true) { 
      try {
        grid.BackgroundColor=originalColors[0];
        grid.GridColor=this.originalColors[1];
        grid.DefaultCellStyle.BackColor=originalColors[2];
        grid.DefaultCellStyle.ForeColor=originalColors[3];
        grid.DefaultCellStyle.SelectionBackColor=originalColors[4];
        grid.DefaultCellStyle.SelectionForeColor=originalColors[5];
        grid.RowHeadersDefaultCellStyle.BackColor=originalColors[6];
        grid.RowHeadersDefaultCellStyle.ForeColor=originalColors[7];
        grid.RowHeadersDefaultCellStyle.SelectionBackColor=originalColors[8];
        grid.RowHeadersDefaultCellStyle.SelectionForeColor=originalColors[9];
        grid.ColumnHeadersDefaultCellStyle.BackColor=originalColors[10];
        grid.ColumnHeadersDefaultCellStyle.ForeColor=originalColors[11];
        grid.ColumnHeadersDefaultCellStyle.SelectionBackColor=originalColors[12];
        grid.ColumnHeadersDefaultCellStyle.SelectionForeColor=originalColors[13];
      }
      catch {
      }
    }
    else {
      Color clrfill=this.grid.DefaultCellStyle.ForeColor;
      if(clrfill.ToKnownColor()==KnownColor.WindowText) {
        this.grid.DefaultCellStyle.ForeColor=SystemColors.ControlText;
      }
      clrfill=this.grid.ColumnHeadersDefaultCellStyle.ForeColor;
      if(clrfill.ToKnownColor()==KnownColor.ControlText) {
        this.grid.ColumnHeadersDefaultCellStyle.ForeColor=SystemColors.WindowText;
      }
      clrfill=this.grid.RowHeadersDefaultCellStyle.ForeColor;
      if(clrfill.ToKnownColor()==KnownColor.ControlText) {
        this.grid.RowHeadersDefaultCellStyle.ForeColor=SystemColors.WindowText;
      }
    }
  }

}
}
