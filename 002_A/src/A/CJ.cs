using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for NJ.2, QD.
	/// </summary>
	internal interface CJ : GC
	{
		void BF(UD dc, RD rcArrow, PH state);
		void CF(UD dc, RD rcArrow, PH state);
		OC DF { get; }
		OC EF { get; }
		OC FF { get; }
		OC GF { get; }
		OC HF { get; }
		void IC(UD dc, RD rcBkgnd, BorderStyle style);
		OC IF { get; }
		OC JF { get; }
		OC KF { get; }
		OC LF { get; }
		OC MF { get; }
		OC NF { get; }
		OC OF { get; }
		OC PF { get; }
		OC QF { get; }
		OC RF { get; }
		OC WB { get; }
		WD XB { get; }
	}
}
