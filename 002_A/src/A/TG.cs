namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by BC, NF.
	/// </summary>
	internal enum TG
	{
		A,
		B,
		C,
		D,
		E
	}
}
