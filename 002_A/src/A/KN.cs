namespace A
{
	/// <summary>
	/// Values used by AL, Controls, LF, CM.
	/// </summary>
	internal enum KN
	{
		A,
		B,
		C
	}
}
