namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by HJ, VC.
	/// </summary>
	internal enum LH
	{
		A,
		B,
		C,
		D,
		E,
		F,
		G,
		H
	}
}
