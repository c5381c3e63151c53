namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by TJ, YB, BM.
	/// </summary>
	internal enum EG
	{
		A,
		B,
		C,
		D,
		E,
		F
	}
}
