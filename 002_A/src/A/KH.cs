namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by WC.
	/// </summary>
	internal enum KH
	{
		A
	}
}
