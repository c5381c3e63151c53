namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by NC.
	/// </summary>
	internal enum FN
	{
		A
	}
}
