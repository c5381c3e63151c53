namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by LK, NJ.2.
	/// </summary>
	internal enum RH
	{
		A
	}
}
