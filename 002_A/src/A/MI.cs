using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for WJ.
	/// </summary>
	internal interface MI : GC
	{
		OC WB { get; }
	}
}
