using System.Windows.Forms;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for PC.
	/// </summary>
	internal interface QI : GC
	{
		void IC(UD dc, RD rc, BorderStyle style, GN state);
		void NC(UD dc, RD rcClip, RD rcClient);
		WD XB { get; }
	}
}
