namespace A
{
	/// <summary>
	/// Values used by MD.
	/// </summary>
	internal enum UM
	{
		A,
		B,
		C,
		D,
		E
	}
}
