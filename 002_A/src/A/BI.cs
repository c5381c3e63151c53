namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ.
	/// </summary>
	internal enum BI
	{
		A,
		B
	}
}
