namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by x.
	/// </summary>
	internal enum HN
	{
		A,
		B
	}
}
