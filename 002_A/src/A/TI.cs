namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for BM.
	/// </summary>
	internal interface TI : GC
	{
		void EC(UD dc, RD rc);
		void GC(UD dc, RD rc, EG part, IH state);
		int KE { get; }
	}
}
