using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for AL, MF, CM.
	/// </summary>
	internal interface PI : GC
	{
		void DC(UD dc, string strText, RD rcDraw, AG af, OC ocText, uint nFormat, YG state);
		void EC(UD dc, RD rc);
		int EE { get; }
		OC FE { get; }
		void IE(UD dc, RD rc, YG state);
		int JE { get; }
		OC TC { get; }
		OC WB { get; }
		WD XB { get; }
		void XD(UD dc, RD rcClip, YG state);
		WD YD { get; }
	}
}
