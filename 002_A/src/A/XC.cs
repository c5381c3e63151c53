namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements.
	/// </summary>
	internal interface XC
	{
		void EC(UD dc, RD rc);
		void GC(UD dc, RD rc, EG part, IH state);
		int HC { get; }
	}
}
