using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for x.
	/// </summary>
	internal interface LI : GC
	{
		void DC(UD dc, string strText, RD rcDraw, AG af, uint nFormat, OC ocText, HN state);
		void IC(UD dc, RD rc, BorderStyle style, HN state);
	}
}
