using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for LF.
	/// </summary>
	internal interface AF : GC
	{
		OC AE { get; }
		OC BE { get; }
		OC CE { get; }
		void DC(UD dc, string strText, RD rcDraw, AG af, uint uFormat, ZG part);
		OC DE { get; }
		int EE { get; }
		void IC(UD dc, RD rc, ZG state);
		void XD(UD dc, RD rc, AH state);
		WD YD { get; }
		OC ZD { get; }
	}
}
