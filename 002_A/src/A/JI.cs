using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for BC, NF.
	/// </summary>
	internal interface JI : GC
	{
		void CC(UD dc, RD rcClip, TG state);
		void DC(UD dc, string strText, RD rcDraw, AG af, uint nFormat, OC ocText, TG state);
		void EC(UD dc, string strText, RD rcDraw, AG af, uint nFormat);
		bool YB { get; }
	}
}
