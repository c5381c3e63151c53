namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by VJ.
	/// </summary>
	internal enum UH
	{
		A
	}
}
