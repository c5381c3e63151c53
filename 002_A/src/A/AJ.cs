using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for UB.
	/// </summary>
	internal interface AJ : YE
	{
		void NC(UD dc, RD rcClip, RD rcClient);
		OC WB { get; }
		WD XB { get; }
	}
}
