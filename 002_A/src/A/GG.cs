namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by NJ.2.
	/// </summary>
	internal enum GG
	{
		A
	}
}
