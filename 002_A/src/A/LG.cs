namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by MK, TJ, YB.
	/// </summary>
	internal enum LG
	{
		A
	}
}
