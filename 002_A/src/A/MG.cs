namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by RF, RendererObjectStructures.
	/// </summary>
	internal enum MG
	{
		A,
		B,
		C,
		D,
		E,
		F,
		G,
		H,
		I,
		J,
		K,
		L,
		M,
		N,
		O
	}
}
