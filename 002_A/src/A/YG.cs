namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by AL, CM.
	/// </summary>
	internal enum YG
	{
		A,
		B,
		C,
		D
	}
}
