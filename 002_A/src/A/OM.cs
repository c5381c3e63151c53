namespace A
{
	/// <summary>
	/// Shadow sizes of the shadow window RM.
	/// </summary>
	internal enum OM
	{
		A,
		B,
		C,
		D,
		E
	}
}
