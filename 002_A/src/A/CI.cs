namespace A
{
	/// <summary>
	/// Values used by KK.
	/// </summary>
	internal enum CI
	{
		A,
		B,
		C,
		D,
		E
	}
}
