namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for WC.
	/// </summary>
	internal interface VI : GC
	{
		int EE { get; }
		void ME(UD dc, RD rc, DG part, KH state);
		void NE(UD dc, RD rc, DG part, KH state);
		int OE { get; }
	}
}
