using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for NJ.2, VJ.
	/// </summary>
	internal interface UI : GC
	{
		void IC(UD dc, RD rc, BorderStyle style);
		void LE(UD dc, RD rcClip, RD rcClient, UH state, TabAlignment a);
		OC WB { get; }
		WD XB { get; }
	}
}
