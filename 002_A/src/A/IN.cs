namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by JJ, ZJ.
	/// </summary>
	internal enum IN
	{
		A
	}
}
