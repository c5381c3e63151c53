using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for LK, NJ.2.
	/// </summary>
	internal interface YI : GC
	{
		void AC(UD dc, RD rc, RH state);
		void CC(UD dc, RD rc, HG part, SH state);
		void DC(UD dc, string strText, RD rc, HG part, AG af, uint nFormat, SH state);
		void IC(UD dc, RD rcBg, VM edge);
		void SE(UD dc, RD rc, HG part, RH state);
		OJ TE(HG part);
		WD UE { get; }
		OC WB { get; }
		WD XB { get; }
		bool YB(HG part);
	}
}
