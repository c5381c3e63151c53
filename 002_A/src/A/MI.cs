using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for WJ.
	/// </summary>
	internal interface MI
	{
		OC WB { get; }
	}
}
