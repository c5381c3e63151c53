namespace A
{
	/// <summary>
	/// Values used by SC.
	/// </summary>
	internal enum JN
	{
		A,
		B
	}
}
