namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by Controls.
	/// </summary>
	internal enum VG
	{
		A,
		B
	}
}
