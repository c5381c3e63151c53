using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for UC.
	/// </summary>
	internal interface SI
	{
		int EE { get; }
		OC FE { get; }
		void IC(UD dc, RD rcBg, HH state);
		OC TC { get; }
		OC WB { get; }
	}
}
