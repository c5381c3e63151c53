namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for AK, Controls, MJ, MK, TJ, YB, HK, RendererObjectStructures.
	/// </summary>
	internal interface YE : GC
	{
		void IC(UD dc, RD rcBg, VM edge);
		void UC(UD dc, RD rc, EG part, IH state);
		void VC(UD dc, RD rc, EG part, IH state);
		void WC(UD dc, RD rc);
		void WC(UD dc, RD rc, LG state);
		int XC { get; }
		int YC { get; }
	}
}
