using System.Drawing;
using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for HJ, VC.
	/// </summary>
	internal interface KI : GC
	{
		void CC(UD dc, RD rcClip, LH state);
		void DC(UD dc, string strText, RD rcDraw, AG af, uint nFormat, OC ocText, LH state);
		void EC(UD dc, string strText, RD rcDraw, AG af, uint nFormat);
		Size FC { get; }
		void GE(UD dc, RD rcBorder, ContentAlignment alignment, LH state);
		WD XB { get; }
	}
}
