using System;
using System.Windows.Forms;

namespace A
{
	/// <summary>
	/// A skinned window as the manager and its tracker see it: a native wrapper (XB) or a managed
	/// control adapter (OB).
	/// </summary>
	internal interface NB
	{
		void ZI(bool value);
		bool DJ { get; }
		bool FJ { get; }
		void BJ();
		object CJ { get; set; }
		Control JJ { get; }
		IntPtr IJ { get; }
		bool HJ { get; }
	}
}
