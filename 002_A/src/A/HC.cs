using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements.
	/// </summary>
	internal interface HC
	{
		void UB(UD dc, RD rcBg, NG part, WH state);
		void VB(UD dc, RD rc, NG part, XH state);
		OC WB { get; }
		WD XB { get; }
		bool YB(NG part);
	}
}
