using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for Controls, NC.
	/// </summary>
	internal interface RI : GC
	{
		void IC(UD dc, RD rc, BorderStyle style, FN state);
		void NC(UD dc, RD rcClip, RD rcClient);
		OC WB { get; }
		WD XB { get; }
	}
}
