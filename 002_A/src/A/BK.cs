/*
 * Keeps one shared TK per standard cursor. Each is built from a numeric cursor identifier in the
 * static constructor and returned by a read-only static property. The instances are created once,
 * before the class is first used, and every caller gets the same object. Instances of BK itself
 * hold no state.
 */
using A;
using System.Windows.Forms;
namespace A
{
	internal sealed class BK
	{
		/// <summary>
		/// The runtime runs this before any property is read. If a TK constructor throws, the class
		/// fails with a TypeInitializationException, and every later access throws the same way.
		/// </summary>
		static BK()
		{
			BK.arrow = new TK(32512U);
			BK.iBeam = new TK(32513U);
			BK.wait = new TK(32514U);
			BK.cross = new TK(32515U);
			BK.upArrow = new TK(32516U);
			BK.sizeNwse = new TK(32642U);
			BK.sizeNesw = new TK(32643U);
			BK.sizeWe = new TK(32644U);
			BK.sizeNs = new TK(32645U);
			BK.sizeAll = new TK(32646U);
			BK.no = new TK(32648U);
			BK.hand = new TK(32649U);
			BK.appStarting = new TK(32650U);
			BK.help = new TK(32651U);
		}

		public BK()
		{
		}

		/// <summary>
		/// The single- and double-letter properties follow the field order below. For example, O
		/// returns arrow, Z returns hand and BB returns help.
		/// </summary>
		public static TK O
		{
			get
			{
				return BK.arrow;
			}
		}

		public static TK P
		{
			get
			{
				return BK.iBeam;
			}
		}

		public static TK Q
		{
			get
			{
				return BK.wait;
			}
		}

		public static TK R
		{
			get
			{
				return BK.cross;
			}
		}

		public static TK S
		{
			get
			{
				return BK.upArrow;
			}
		}

		public static TK T
		{
			get
			{
				return BK.sizeNwse;
			}
		}

		public static TK U
		{
			get
			{
				return BK.sizeNesw;
			}
		}

		public static TK V
		{
			get
			{
				return BK.sizeWe;
			}
		}

		public static TK W
		{
			get
			{
				return BK.sizeNs;
			}
		}

		public static TK X
		{
			get
			{
				return BK.sizeAll;
			}
		}

		public static TK Y
		{
			get
			{
				return BK.no;
			}
		}

		public static TK Z
		{
			get
			{
				return BK.hand;
			}
		}

		public static TK AB
		{
			get
			{
				return BK.appStarting;
			}
		}

		public static TK BB
		{
			get
			{
				return BK.help;
			}
		}

		private static TK arrow;

		private static TK iBeam;

		private static TK wait;

		private static TK cross;

		private static TK upArrow;

		private static TK sizeNwse;

		private static TK sizeNesw;

		private static TK sizeWe;

		private static TK sizeNs;

		private static TK sizeAll;

		private static TK no;

		private static TK hand;

		private static TK appStarting;

		private static TK help;
	}
}
