namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by RF, RendererObjectStructures.
	/// </summary>
	internal enum VH
	{
		A
	}
}
