namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by LF, RendererObjectStructures.
	/// </summary>
	internal enum ZG
	{
		A,
		B
	}
}
