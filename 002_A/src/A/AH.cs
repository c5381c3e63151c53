namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by LF.
	/// </summary>
	internal enum AH
	{
		A,
		B,
		C,
		D
	}
}
