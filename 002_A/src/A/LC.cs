using System.Drawing;
using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for AC, Controls.
	/// </summary>
	internal interface LC : GC
	{
		void BC(UD dc, RD rcBorder, ContentAlignment alignment, UG state);
		void CC(UD dc, RD rcClip, UG state);
		void DC(UD dc, string strText, RD rcDraw, AG af, uint nFormat, OC ocText, UG state);
		void EC(UD dc, string strText, RD rcDraw, AG af, uint nFormat);
		Size FC { get; }
	}
}
