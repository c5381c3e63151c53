namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by QD, NativeHeaderWindow, RendererObjectStructures.
	/// </summary>
	internal enum PH
	{
		A,
		B,
		C
	}
}
