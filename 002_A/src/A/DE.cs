using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for GL.
	/// </summary>
	internal interface DE : GC
	{
		void OC(UD dc, RD rc, AI state);
		void PC(UD dc, RG item, RD rc, BI part);
		void QC(UD dc, RG item, RD rc, string text, uint nFormat, BI part);
		AG RC { get; }
		bool SC { get; }
	}
}
