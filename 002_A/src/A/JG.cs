namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by NativeHeaderWindow.
	/// </summary>
	internal enum JG
	{
		A
	}
}
