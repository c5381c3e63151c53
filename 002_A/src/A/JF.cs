using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for PC, GK.
	/// </summary>
	internal interface JF
	{
		int EE { get; }
		void IC(UD dc, RD rc, CH state);
		OC TC { get; }
		OC WB { get; }
	}
}
