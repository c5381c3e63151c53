namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for NativeHeaderWindow.
	/// </summary>
	internal interface ZI : GC
	{
		void AC(UD dc, RD rc);
		void DC(UD dc, string strText, RD rcDraw, AG af, uint uFormat, PH state);
		void VE(UD dc, RD rc, JG part, PH state);
		void WE(UD dc, RD rc, JG part, QH state);
	}
}
