namespace A
{
	/// <summary>
	/// System colour codes, in the order of the Win32 COLOR_* indexes (DL maps KnownColor to them).
	/// </summary>
	internal enum CL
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
		X,
		Y,
		Z,
		AB,
		BB,
		CB,
		DB,
		EB
	}
}
