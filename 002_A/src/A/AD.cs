namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for UF.
	/// </summary>
	internal interface AD : GC
	{
		void JC(UD dc, RD rc, ZH state);
		void KC(UD dc, RD rc, ZH state);
		WD XB { get; }
	}
}
