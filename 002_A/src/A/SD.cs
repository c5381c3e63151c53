/*
 * Integer pair used both as a point and as a size, with A and B as its two values and N and O as
 * property views of the same fields. The static D, E, F, G and H convert to and from Point and
 * Size, compare, add and subtract. K, L and M snap, shift and scale the value in place.
 */
using System.Drawing;

namespace A 
{
internal struct SD {

  internal int A;
  internal int B;

  public SD(int x,int y) {
    this.A=x;
    this.B=y;
  }

  public SD(SD other) {
    this.A=other.A;
    this.B=other.B;
  }

  public SD(Point point) {
    this.A=point.X;
    this.B=point.Y;
  }

  public SD(Size size) {
    this.A=size.Width;
    this.B=size.Height;
  }
  
  /// <summary>
  /// Shared zero value. J returns it by value, so callers that change the result cannot alter C.
  /// </summary>
  private static SD C=new SD(0,0);
	
  [System.Runtime.CompilerServices.SpecialName]
  public static Size D(SD point) {
    return new Size(point.A,point.B);
  }
  
  [System.Runtime.CompilerServices.SpecialName]
  public static SD D(Size size) {
    return new SD(size.Width,size.Height);
  }
  
  public static explicit operator Point(SD point) {
    return new Point(point.A,point.B);
  }
  
  [System.Runtime.CompilerServices.SpecialName]
  public static SD D(Point point) {
    return new SD(point.X,point.Y);
  }
	  
  public override bool Equals(object obj) {
  	if(obj is SD) {
  	  SD t=(SD)obj;
  	  return A==t.A&&B==t.B;
  	}
  	return false;
  }

  /// <summary>
  /// XOR of the two values, so (3,5) and (5,3) both hash to 6, and any (n,n) hashes to 0.
  /// </summary>
  public override int GetHashCode() {
  	return A^B;
  }

  [System.Runtime.CompilerServices.SpecialName]
  public static bool E(SD first,SD second) {
    return first.A==second.A && first.B==second.B;
  }
  
  [System.Runtime.CompilerServices.SpecialName]
  public static bool E(SD first,Point second) {
    return first.A==second.X && first.B==second.Y;
  }
  
  [System.Runtime.CompilerServices.SpecialName]
  public static bool E(SD first,Size second) {
    return first.A==second.Width && first.B==second.Height;
  }

  [System.Runtime.CompilerServices.SpecialName]
  public static bool F(SD first,SD second) {
    return first.A!=second.A || first.B!=second.B;
  }
  
  [System.Runtime.CompilerServices.SpecialName]
  public static bool F(SD first,Point second) {
    return first.A!=second.X || first.B!=second.Y;
  }
  
  [System.Runtime.CompilerServices.SpecialName]
  public static bool F(SD first,Size second) {
    return first.A!=second.Width || first.B!=second.Height;
  }
  
  [System.Runtime.CompilerServices.SpecialName]
  public static SD G(SD first,SD second) {
    return new SD(first.A+second.A,first.B+second.B);
  }
  
  [System.Runtime.CompilerServices.SpecialName]
  public static SD G(SD first,Size second) {
    return new SD(first.A+second.Width,first.B+second.Height);
  }
  
  /// <summary>
  /// Subtracts second from first: (5,7) minus (2,3) gives (3,4).
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  public static SD H(SD first,SD second) {
    return new SD(first.A-second.A,first.B-second.B);
  }
  
  [System.Runtime.CompilerServices.SpecialName]
  public static SD H(SD first,Point second) {
    return new SD(first.A-second.X,first.B-second.Y);
  }
  
  [System.Runtime.CompilerServices.SpecialName]
  public static SD H(Point first,SD second) {
    return new SD(first.X-second.A,first.Y-second.B);
  }
  
  [System.Runtime.CompilerServices.SpecialName]
  public static SD H(SD first,Size second) {
    return new SD(first.A-second.Width,first.B-second.Height);
  }

  public bool I {
  	get {
  	  return A==0 && B==0;
  	}
  }

  public static SD J {
  	get {
  	  return C;
  	}
  }

  /// <summary>
  /// Snaps down to a multiple of the size using the remainder operator, which keeps the dividend's
  /// sign. A=37 with width 16 gives 32, but A=-5 with width 4 gives -4, rounding toward zero. A
  /// zero width or height throws DivideByZeroException.
  /// </summary>
  public SD K(Size size) {
    this.A-=(this.A%size.Width);
    B-=(B%size.Height);
    // This value is modified and a copy is returned, so both the variable and the return value
    // hold the snapped result.
    return this;
  }
  
  public SD K(int width,int height) {
    this.A-=(this.A%width);
    this.B-=(this.B%height);
    return this;
  }
  
  public void L(int x,int y) {
    this.A+=x;
    this.B+=y;
  }
  
  public void L(SD offset) {
    this.A+=offset.A;
    this.B+=offset.B;
  }
  
  public void L(int amount) {
    this.A+=amount;
    B+=amount;
  }

  /// <summary>
  /// Rounds with Math.Round's default round-half-to-even, so (5,3) times 0.5 gives (2,2).
  /// </summary>
  public void M(double factor) {
    this.A=(int)System.Math.Round(this.A*factor);
    B=(int)System.Math.Round(B*factor);
  }
  
  public int N {
    get {
      return A;
    }
    set {
      A=value;
    }
  }

  public int O {
    get {
      return B;
    }
    set {
      B=value;
    }
  }

}
}
