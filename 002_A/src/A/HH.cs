namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by UC.
	/// </summary>
	internal enum HH
	{
		A
	}
}
