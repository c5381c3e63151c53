namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by HL, OldEffects, TJ, YB, BM.
	/// </summary>
	internal enum IH
	{
		A,
		B,
		C,
		D
	}
}
