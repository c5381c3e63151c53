namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by RendererObjectStructures.
	/// </summary>
	internal enum RG
	{
	}
}
