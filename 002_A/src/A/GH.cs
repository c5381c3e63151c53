namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by PK, QF.
	/// </summary>
	internal enum GH
	{
		A
	}
}
