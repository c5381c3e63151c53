/*
 * Holds fixed lookup tables of WM records, each a group of four UM values, and hands them out
 * either through P, keyed by a VM value, or through properties. YM carries five adjustable OC
 * colors, and MD packs eight delegates for native interop. The table fields and the array
 * properties return the same static arrays on every call, so writing into an element changes it
 * for every later caller. The single-WM properties build a new value on each read. The leading and
 * trailing pair tables are reachable only through DB and EB, never through P.
 */
using TelsaNex.OSSkin;
namespace A {
 using System.Drawing; 
 
 /// <summary>
 /// A plain value type, so assigning a WM copies all four fields.
 /// </summary>
 internal struct  WM {
    public UM  A;
    public UM  B;
    public UM  C;
    public UM  D;
    public WM(UM a, UM b, UM c, UM d) {
      A  = a;
      B  = b;
      C  = c;
      D = d;
    }
 }
 
 internal sealed class XM {
   #region Button Data Tables.
   private static WM[] uniformTable = new WM[] {new WM(UM.E, UM.E, UM.E, UM.E) };

   private static WM[] singleTable = new WM[] { new WM(UM.D, UM.D, UM.C, UM.C) };

   /// <summary>
   /// Holds the same rows as trailingPairTable, in the same order; its first row also matches
   /// singleTable and AB.
   /// </summary>
   private static WM[] doubleTable = new WM[] {
     new WM(UM.D, UM.D, UM.C, UM.C),
     new WM(UM.E, UM.E, UM.B, UM.B)
   };

   /// <summary>
   /// Its first two rows match leadingPairTable, and tripleTable and fullTable begin with the same
   /// three rows as this table.
   /// </summary>
   private static WM[] quadTable = new WM[] {
     new WM(UM.B, UM.B, UM.E, UM.E),
     new WM(UM.C, UM.C, UM.D, UM.D),
     new WM(UM.A, UM.A, UM.A, UM.A),
     new WM(UM.A, UM.A, UM.A, UM.A)
   };

   private static WM[] tripleTable = new WM[] {
     new WM(UM.B, UM.B, UM.E, UM.E),
     new WM(UM.C, UM.C, UM.D, UM.D),
     new WM(UM.A, UM.A, UM.A, UM.A)
   };

   /// <summary>
   /// Five rows: the leading pair, one all-A row, then the trailing pair.
   /// </summary>
   private static WM[] fullTable = new WM[] {
     new WM(UM.B, UM.B, UM.E, UM.E),
     new WM(UM.C, UM.C, UM.D, UM.D),
     new WM(UM.A, UM.A, UM.A, UM.A),
     new WM(UM.D, UM.D, UM.C, UM.C),
     new WM(UM.E, UM.E, UM.B, UM.B)
   };

   private static WM[] leadingPairTable = new WM[] {
     new WM(UM.B, UM.B, UM.E, UM.E),
     new WM(UM.C, UM.C, UM.D, UM.D)
   };

   private static WM[] trailingPairTable = new WM[] {
     new WM(UM.D, UM.D, UM.C, UM.C),
     new WM(UM.E, UM.E, UM.B, UM.B)
   };
   #endregion
   #region Find Inner/Outer Rectangle Pair.
   /// <summary>
   /// Maps C to doubleTable, D to singleTable, F to tripleTable, E to quadTable and G to fullTable;
   /// every other VM value falls through to uniformTable, and the result is always one of the
   /// shared static arrays, not a copy.
   /// </summary>
   public static WM[] P(VM button_type) {
     if(button_type ==  VM.C) {
       return doubleTable; 
     } else if(button_type ==  VM.D) { 
       return singleTable; 
     } else if(button_type ==  VM.F) { 
       return tripleTable; 
     } else if(button_type ==  VM.E) { 
       return quadTable; 
     } else if(button_type ==  VM.G) { 
       return fullTable; 
     } 
     return uniformTable;
   }
   #endregion 
   #region Encode/Lookup Button Table Access Properties.
   public static WM[] Q {
     get { return uniformTable; }
   }
   public static WM[] R {
     get { return singleTable; }
   }
   public static WM[] S {
     get { return doubleTable; }
   }
   public static WM[] T {
     get { return quadTable; }
   }
   public static WM[] U {
     get { return tripleTable; }
   }
   public static WM[] V {
     get { return fullTable; }
   }
   /// <summary>
   /// Each of these properties builds a fresh WM on every read; Z, AB, BB and CB repeat rows found
   /// in the tables, while W, X and Y repeat one UM value four times.
   /// </summary>
   public static WM W {
     get { return new WM(UM.D, UM.D, UM.D, UM.D); }
   }
   public static WM X {
     get { return new WM(UM.E, UM.E, UM.E, UM.E); }
   }
   public static WM Y {
     get { return new WM(UM.C, UM.C, UM.C, UM.C); }
   }
   public static WM Z {
     get { return new WM(UM.B, UM.B, UM.E, UM.E); }
   }
   public static WM AB {
     get { return new WM(UM.D, UM.D, UM.C, UM.C); }
   }
   public static WM BB {
     get { return new WM(UM.C, UM.C, UM.D, UM.D); }
   }
   public static WM CB {
     get { return new WM(UM.E, UM.E, UM.B, UM.B); }
   }
   public static WM[] DB {
     get { return leadingPairTable; }
   }
   public static WM[] EB {
     get { return trailingPairTable; }
   }
   #endregion
 }
 
 /// <summary>
 /// A mutable holder of five OC colors; the constructor seeds them from EL, and each property reads
 /// or replaces one field without any checks.
 /// </summary>
 internal sealed class YM {
    private OC           firstColor;
    private OC           secondColor;
    private OC           thirdColor;
    private OC           fourthColor;
    private OC           fifthColor;
    
    public YM() {
      this.firstColor  = EL.Z;
      this.secondColor = EL.X;
      this.thirdColor  = EL.T;
      this.fourthColor = EL.Y;
      this.fifthColor  = EL.S;
    }
    public override string ToString() {
      return "GLOBALS";
    }

    public OC F {
      get { return this.firstColor; }
      set { this.firstColor = value; }
    }
    public OC G {
      get { return this.secondColor; }
      set { this.secondColor = value; }
    }
    public OC H {
      get { return this.thirdColor; }
      set { this.thirdColor = value; }
    }
    public OC I {
      get { return this.fourthColor; }
      set { this.fourthColor = value; }
    }
    public OC J {
      get { return this.fifthColor; }
      set { this.fifthColor = value; }
    }
 }
}

namespace A {
 /// <summary>
 /// The callbacks handed to the hook DLL (MB.A(ref MD)); the DLL reads them as function pointers
 /// in this order.
 /// </summary>
 [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
 internal struct MD {
   /// <summary>
   /// Sequential layout makes field order the binary layout, so inserting, removing or reordering a
   /// field shifts every callback after it.
   /// </summary>
   public DD A;
   public ED he;
   public FD hf;
   public GD hg;
   public HD hh;
   public ID hi;
   public JD hj;
   public KD hk;
 }
}
