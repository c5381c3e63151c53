/*
 * Integer rectangle stored by its edges: A is left, B top, C right and D bottom, so width and
 * height are always derived as C minus A and D minus B. The static F, G and H compare it with
 * Rectangle and convert it to and from Rectangle. The instance methods grow, shrink, scale, move
 * and align it in place. Because it is a struct, changes made to a copy, such as the value
 * returned by K or by a property, never reach the original.
 */
using System.Drawing;

namespace A 
{
internal struct RD {

  internal int A;
  internal int B;
  internal int C;
  internal int D;

  public RD(int left,int top,int right,int bottom) {
    this.A=left;
    this.B=top;
    this.C=right;
    this.D=bottom;
  }


  public RD(SD location,Size size) {
    this.A=location.A;
    this.B=location.B;
    C=this.A+size.Width;
    D=this.B+size.Height;
  }
  
  public RD(int left,int top,Size size) {
    this.A=left;
    this.B=top;
    this.C=this.A+size.Width;
    D=this.B+size.Height;
  }
  
  public RD(SD location,int width,int height) {
    this.A=location.A;
    this.B=location.B;
    this.C=this.A+width;
    D=this.B+height;
  }
  
  public RD(int width,int height) {
    this.A=0;
    this.B=0;
    C=width;
    D=height;
  }
  
  public RD(int size) {
    this.A=0;
    this.B=0;
    C=size;
    D=size;
  }
  
  public RD(SD size) {
    this.A=0;
    this.B=0;
    C=size.N;
    D=size.O;
  }
  
  public RD(Size size) {
    this.A=0;
    this.B=0;
    C=size.Width;
    D=size.Height;
  }
  
  /// <summary>
  /// All-zero rectangle handed out by K and returned by O when two rectangles do not meet.
  /// </summary>
  internal static RD E=new RD(0,0,0,0);
  
  /// <summary>
  /// Reports width and height rather than the right and bottom edges: edges (2,3,10,8) print as X=2
  /// Y=3 Width=8 Height=5.
  /// </summary>
  public override string ToString() {
    return string.Format("X={0} Y={1} Width={2} Height={3}",A,B,C-A,D-B);
  }
      
  public override bool Equals(object obj) {
  	if(obj is RD) {
  	  RD t=(RD)obj;
      return A==t.A&&B==t.B&&C==t.C&&D==t.D;  	  
  	}
  	return false;
  }

  /// <summary>
  /// Mixes left, top, width and height using shifts of 13, 26 and 7. Equal edges give equal inputs,
  /// so the hash agrees with Equals. For example, edges (0,0,10,20) give 0 ^ 0 ^ 671088640 ^ 2560 =
  /// 671091200.
  /// </summary>
  public override int GetHashCode() {
  	return HB^((JB<<13)|(JB>>19))^((TB<<26)|(TB>>6))^((UB<<7)|(UB>>25));
  }

  [System.Runtime.CompilerServices.SpecialName]
  public static bool F(RD first,RD second) {
    return first.A==second.A&&first.B==second.B&&first.C==second.C&&first.D==second.D;
  }
  
  [System.Runtime.CompilerServices.SpecialName]
  public static bool F(Rectangle rectangle,RD bounds) {
    return rectangle.Left==bounds.A&&rectangle.Top==bounds.B&&rectangle.Right==bounds.C&&rectangle.Bottom==bounds.D;
  }
  
  [System.Runtime.CompilerServices.SpecialName]
  public static bool F(RD bounds,Rectangle rectangle) {
    return rectangle.Left==bounds.A&&rectangle.Top==bounds.B&&rectangle.Right==bounds.C&&rectangle.Bottom==bounds.D;
  }
  
  [System.Runtime.CompilerServices.SpecialName]
  public static bool G(RD first,RD second) {
    return first.A!=second.A||first.B!=second.B||first.C!=second.C||first.D!=second.D;
  }
  
  [System.Runtime.CompilerServices.SpecialName]
  public static bool G(RD bounds,Rectangle rectangle) {
    return rectangle.Left!=bounds.A||rectangle.Top!=bounds.B||rectangle.Right!=bounds.C||rectangle.Bottom!=bounds.D;
  }
  
  [System.Runtime.CompilerServices.SpecialName]
  public static bool G(Rectangle rectangle,RD bounds) {
    return rectangle.Left!=bounds.A||rectangle.Top!=bounds.B||rectangle.Right!=bounds.C||rectangle.Bottom!=bounds.D;
  }
  
  [System.Runtime.CompilerServices.SpecialName]
  public static Rectangle H(RD bounds) {
    return new Rectangle(bounds.A,bounds.B,bounds.C-bounds.A,bounds.D-bounds.B);
  }

  public static explicit operator RectangleF(RD bounds) {
    return new RectangleF(bounds.A,bounds.B,bounds.C-bounds.A,bounds.D-bounds.B);
  }

  [System.Runtime.CompilerServices.SpecialName]
  public static RD H(Rectangle rectangle) {
    return new RD(rectangle.Left,rectangle.Top,rectangle.Right,rectangle.Bottom);
  }

  /// <summary>
  /// Each edge is truncated separately by the int cast. Left 1.7 and Right 5.2 therefore give A=1
  /// and C=5, a width of 4 from a source width of 3.5.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  public static RD H(RectangleF rectangle) {
    return new RD((int)rectangle.Left,(int)rectangle.Top,(int)rectangle.Right,(int)rectangle.Bottom);
  }

  public bool I {
  	get {
  	  return A==0 && B==0 && C==0 && D==0;
  	}
  }

  /// <summary>
  /// Empty or inverted rectangles fail this test: edges (0,0,0,10) have width 0, so J is false.
  /// </summary>
  public bool J {
  	get {
  	  return C-A>0 && D-B>0;
  	}
  }
  
  public static RD K {
    get {
      return E;
    }
  }
  
  /// <summary>
  /// Moves the rectangle to the origin and keeps its size: (5,7,15,27) becomes (0,0,10,20).
  /// </summary>
  public void L() {
    C-=A;
    D-=B;
    A=0;
    B=0;
  }

  /// <summary>
  /// Points on the right and bottom edges count as inside: (0,0,10,10) contains (10,10).
  /// </summary>
  public bool M(SD point) {
    return point.A>=this.A && point.A<=C && point.B>=B && (point.B<=D);
  }

  public bool M(int x,int y) {
    return x>=this.A && x<=C && y>=this.B && (y<=D);
  }

  public bool M(RD bounds) {
    return bounds.A>=this.A && bounds.C<=C && bounds.B>=B && (bounds.D<=D);
  }

  /// <summary>
  /// Overlap needs a shared interior: (0,0,10,10) and (10,0,20,10) only touch, so N is false.
  /// </summary>
  public bool N(RD bounds) {
    return (bounds.HB<C && this.A<bounds.C) && (bounds.B<D && B<bounds.D);
  }
  
  /// <summary>
  /// Intersection: (0,0,10,10) and (5,5,20,20) give (5,5,10,10). Rectangles that only touch give a
  /// zero-width result, and disjoint ones give K.
  /// </summary>
  public static RD O(RD first,RD second) {
    int left=System.Math.Max(first.HB,second.HB);
    int right=System.Math.Min(first.C,second.C);
    int top=System.Math.Max(first.JB,second.JB);
    int bottom=System.Math.Min(first.D,second.D);
    if(right>=left && bottom>=top) {
      return RD.H(new Rectangle(left,top,right-left,bottom-top));
    }
    return RD.K;
  }
  
  public void P(int amount) {
    this.A-=amount;
    B-=amount;
    C+=amount;
    D+=amount;
  }

  public void P(int horizontal,int vertical) {
    this.A-=horizontal;
    this.B-=vertical;
    C+=horizontal;
    D+=vertical;
  }

  public void P(int left,int top,int right,int bottom) {
    this.A-=left;
    this.B-=top;
    this.C+=right;
    this.D+=bottom;
  }

  public void P(Size size) {
    this.A-=size.Width;
    B-=size.Height;
    C+=size.Width;
    D+=size.Height;
  }

  /// <summary>
  /// The margins' K, L, M and N are applied to the left, top, right and bottom edges, in that
  /// order.
  /// </summary>
  public void P(OJ margins) {
    this.A-=margins.K;
    B-=margins.L;
    C+=margins.M;
    D+=margins.N;
  }

  /// <summary>
  /// Shrinking by more than half the size leaves C below A or D below B, after which J is false.
  /// </summary>
  public void Q(int amount) {
    this.A+=amount;
    B+=amount;
    C-=amount;
    D-=amount;
  }

  public void Q(int horizontal,int vertical) {
    this.A+=horizontal;
    this.B+=vertical;
    C-=horizontal;
    D-=vertical;
  }

  public void Q(int left,int top,int right,int bottom) {
    this.A+=left;
    this.B+=top;
    this.C-=right;
    this.D-=bottom;
  }

  public void Q(Size size) {
    this.A+=size.Width;
    B+=size.Height;
    C-=size.Width;
    D-=size.Height;
  }

  public void Q(OJ margins) {
    this.A+=margins.K;
    B+=margins.L;
    C-=margins.M;
    D-=margins.N;
  }

  /// <summary>
  /// Each edge is scaled and rounded on its own, using Math.Round's default round-half-to-even. A=5
  /// at factor 0.5 becomes 2, and the resulting width can differ from the scaled width rounded.
  /// </summary>
  public void R(double factor) {
    this.A=(int)System.Math.Round(this.A*factor);
    B=(int)System.Math.Round(B*factor);
    C=(int)System.Math.Round(C*factor);
    D=(int)System.Math.Round(D*factor);
  }
  
  /// <summary>
  /// Grows only the right and bottom edges, keeping the top-left corner fixed; the four-argument
  /// form matches P instead.
  /// </summary>
  public void S(int width,int height) {
    C+=width;
    D+=height;
  }

  public void S(SD size) {
    C+=size.N;
    D+=size.O;
  }

  public void S(Point offset) {
    C+=offset.X;
    D+=offset.Y;
  }

  public void S(Size size) {
    C+=size.Width;
    D+=size.Height;
  }

  public void S(int left,int top,int right,int bottom) {
    this.A-=left;
    this.B-=top;
    this.C+=right;
    this.D+=bottom;
  }

  public void T(int width,int height) {
    C-=width;
    D-=height;
  }
    
  public void T(Size size) {
    C-=size.Width;
    D-=size.Height;
  }
  
  public void T(int left,int top,int right,int bottom) {
    this.A+=left;
    this.B+=top;
    this.C-=right;
    this.D-=bottom;
  }
  
  public void U(int x,int y) {
    this.A+=x;
    this.B+=y;
    C+=x;
    D+=y;
  }

  public void U(SD offset) {
    this.A+=offset.A;
    B+=offset.B;
    C+=offset.A;
    D+=offset.B;
  }

  public void U(Size offset) {
    this.A+=offset.Width;
    B+=offset.Height;
    C+=offset.Width;
    D+=offset.Height;
  }

  /// <summary>
  /// V, W, X and Y line up one edge with the reference's left, top, right or bottom edge while
  /// keeping the width or height. Z, AB, BB and CB do the same for the top-left, top-right,
  /// bottom-right and bottom-left corners.
  /// </summary>
  public void V(RD reference) {
    int width=C-this.A;
    this.A=reference.A;
    C=this.A+width;
  }
  
  public void W(RD reference) {
    int height=D-this.B;
    this.B=reference.B;
    D=this.B+height;
  }
  
  public void X(RD reference) {
    int width=C-this.A;
    C=reference.C;
    this.A=C-width;
  }
  
  public void Y(RD reference) {
    int height=D-this.B;
    D=reference.D;
    this.B=D-height;
  }
  
  public void Z(RD reference) {
    int width=C-this.A;
    int height=D-B;
    this.A=reference.A;
    B=reference.B;
    C=this.A+width;
    D=this.B+height;
  }
  
  public void AB(RD reference) {
    int width=C-this.A;
    int height=D-B;
    C=reference.C;
    B=reference.B;
    this.A=C-width;
    D=this.B+height;
  }
  
  public void BB(RD reference) {
    int width=C-this.A;
    int height=D-B;
    C=reference.C;
    D=reference.D;
    this.A=C-width;
    B=D-height;
  }
  
  public void CB(RD reference) {
    int width=C-this.A;
    int height=D-B;
    this.A=reference.A;
    D=reference.D;
    C=this.A+width;
    B=D-height;
  }
  
  /// <summary>
  /// Centers using integer division. A reference width of 11 and an own width of 4 give A =
  /// reference.A + 3. A rectangle wider than the reference gets a negative offset, truncated toward
  /// zero.
  /// </summary>
  public void DB(RD reference) {
    int width=C-this.A;
    this.A=reference.A+((reference.TB-width)/2);
    C=this.A+width;
  }
  
  public void EB(RD reference) {
    int height=D-B;
    this.B=reference.B+((reference.UB-height)/2);
  	D=this.B+height;
  }
  
  public void FB(RD reference) {
    int width=C-this.A;
    int height=D-B;
    this.B=reference.B+((reference.UB-height)/2);
    D=this.B+height;
    this.A=reference.A+((reference.TB-width)/2);
    C=this.A+width;
  }

  /// <summary>
  /// Decodes a ContentAlignment: bits 0x0F mean the top row, bits 0x0F00 the bottom row, and
  /// anything else the middle row. The value is then shifted down so that 1, 2 and 4 mean left,
  /// center and right. MiddleRight is 0x40: it is centered vertically, shifted to 4, then aligned
  /// right.
  /// </summary>
  public void GB(RD reference,ContentAlignment alignment) {
    int flags=(int)alignment;
    if((flags&0x0F)!=0) {
      W(reference);
    }
    else if((flags&0x0F00)!=0) {
      flags>>=8;
      Y(reference);
    }
    else {
      flags>>=4;
      EB(reference);
    }
    
    if(flags==1) {
      V(reference);
      return;
    }
    
    if(flags==4) {
      X(reference);
      return;
    }
    
    if(flags==2) {
      DB(reference);
    }
  }

  /// <summary>
  /// Setting HB moves the left edge and keeps the width, while setting IB moves only the left edge
  /// and changes the width. JB and KB do the same for the top edge.
  /// </summary>
  public int HB {
    get {
      return A;
    }
    set {
      C=value+(C-A);
      A=value;
    }
  }

  public int IB {
    get {
      return A;
    }
    set {
      A=value;
    }
  }

  public int JB {
    get {
      return B;
    }
    set {
      D=value+(D-B);
      B=value;
    }
  }

  public int KB {
    get {
      return B;
    }
    set {
      B=value;
    }
  }

  public int LB {
    get {
      return C;
    }
    set {
      C=value;
    }
  }

  public int MB {
    get {
      return D;
    }
    set {
      D=value;
    }
  }

  public SD NB {
    get {
      return new SD(A,B);
    }
    set {
      A=value.A;
      B=value.B;
    }
  }

  public SD OB {
    get {
      return new SD(A,B);
    }
    set {
      A=value.A;
      B=value.B;
    }
  }

  public SD PB {
    get {
      return new SD(C,B);
    }
    set {
      C=value.N;
      B=value.O;
    }
  }

  public SD QB {
    get {
      return new SD(C,D);
    }
    set {
      C=value.A;
      D=value.B;
    }
  }
    
  public SD RB {
    get {
      return new SD(A,D);
    }
    set {
      A=value.N;
      D=value.O;
    }
  }

  public Size SB {
    get {
      return new Size(C-A,D-B);
    }
    set {
      C=A+value.Width;
      D=B+value.Height;
    }
  }

  public int TB {
    get {
      return C-A;
    }
    set {
      C=A+value;
    }
  }

  public int UB {
    get {
      return D-B;
    }
    set {
      D=B+value;
    }
  }

}
}
