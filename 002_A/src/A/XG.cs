namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by FL, ZM.
	/// </summary>
	internal enum XG
	{
		A
	}
}
