namespace A
{
	/// <summary>
	/// Values used by UD.
	/// </summary>
	internal enum TD
	{
		A,
		B,
		C
	}
}
