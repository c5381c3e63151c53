namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by SS_Skin.
	/// </summary>
	internal enum KG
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
		O,
		P,
		Q,
		R,
		S,
		T,
		U,
		V,
		W,
		X
	}
}
