using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for NJ.2, SC.
	/// </summary>
	internal interface WI : GC
	{
		void CC(UD dc, RD rc, OG part, ZH state);
		int EE { get; }
		OC FE { get; }
		void IC(UD dc, RD rc, YH state);
		OC TC { get; }
		OC WB { get; }
		WD XB { get; }
		WD YD { get; }
	}
}
