using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for NJ, PK, QF.
	/// </summary>
	internal interface WF : GC
	{
		int EE { get; }
		OC FE { get; }
		void IC(UD dc, RD rcBg, GH state);
		OC TC { get; }
		OC WB { get; }
		WD XB { get; }
		WD YD { get; }
	}
}
