using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for FL, ZM.
	/// </summary>
	internal interface OI : GC
	{
		int EE { get; }
		void HE(UD dc, RD rcHighlight, OH state);
		void IC(UD dc, RD rcBg, XG state);
		OC TC { get; }
		OC WB { get; }
	}
}
