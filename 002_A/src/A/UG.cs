namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by AC, Controls.
	/// </summary>
	internal enum UG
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
		L
	}
}
