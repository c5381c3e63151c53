using System.Windows.Forms;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for RF.
	/// </summary>
	internal interface CE : GC
	{
		void DC(UD dc, string strText, RD rcDraw, AG af, uint nFormat);
		void EC(UD dc, string strText, RD rcDraw, AG af, uint nFormat);
		void LC(UD dc, RD rcBorder, MG part, TH state, TabAlignment a);
		void MC(UD dc, RD rcClip, VH state, TabAlignment a);
		void NC(UD dc, RD rcClip, RD rcClient);
		bool YB { get; }
	}
}
