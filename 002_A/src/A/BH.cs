namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by SS_Skin.
	/// </summary>
	internal enum BH
	{
		A,
		B
	}
}
