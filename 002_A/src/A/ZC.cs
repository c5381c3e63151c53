using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for Controls, TF.
	/// </summary>
	internal interface ZC : GC
	{
		OC WB { get; }
		WD XB { get; }
	}
}
