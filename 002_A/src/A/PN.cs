namespace A
{
	/// <summary>
	/// Values used by NJ.2, PC, SC, UF.
	/// </summary>
	internal enum PN
	{
		A,
		B,
		C
	}
}
