using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for VF.
	/// </summary>
	internal interface ZF : YE
	{
		OC WB { get; }
		WD XB { get; }
	}
}
