namespace A
{
	/// <summary>
	/// Values used by HL, OldEffects, TJ, YB, BM.
	/// </summary>
	internal enum MN
	{
		A,
		B,
		C,
		D,
		E,
		F
	}
}
