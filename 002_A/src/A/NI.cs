using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for JJ, ZJ.
	/// </summary>
	internal interface NI : GC
	{
		int EE { get; }
		OC FE { get; }
		void IC(UD dc, RD rcBg, IN state);
		OC TC { get; }
		OC WB { get; }
		WD XB { get; }
		WD YD { get; }
	}
}
