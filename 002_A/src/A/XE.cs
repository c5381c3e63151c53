using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for Controls, IJ.
	/// </summary>
	internal interface XE : GC
	{
		OC TC { get; }
		OC WB { get; }
		WD XB { get; }
	}
}
