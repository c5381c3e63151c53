namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for NJ.2.
	/// </summary>
	internal interface XI : GC
	{
		void AC(UD dc, RD rcBar, MH state);
		void DC(UD dc, string strText, RD rc, AG af, uint nFormat);
		void PE(UD dc, RD rc, FG part, MH state);
		void QE(UD dc, RD rcBar, GG state);
		RD RE(UD dc, string strText, RD rc, AG af, uint nFormat);
	}
}
