namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by PC, GK.
	/// </summary>
	internal enum CH
	{
		A
	}
}
