namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by NJ.2, SC, UF, RendererObjectStructures.
	/// </summary>
	internal enum ZH
	{
		A,
		B,
		C,
		D
	}
}
