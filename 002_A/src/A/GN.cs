namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by PC.
	/// </summary>
	internal enum GN
	{
		A
	}
}
