namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by NJ.2, SC.
	/// </summary>
	internal enum OG
	{
		A,
		B,
		C,
		D
	}
}
