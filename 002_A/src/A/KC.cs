using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for Controls.
	/// </summary>
	internal interface KC : GC
	{
		void AC(UD dc, RD rcClip, VG state);
		bool YB { get; }
		void ZB(UD dc, string strText, RD rcDraw, AG af, uint nFormat, OC ocText, VG state);
	}
}
