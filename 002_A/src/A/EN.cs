namespace A
{
	/// <summary>
	/// Mouse state flags of a skinned button: A none, B hot, C pressed.
	/// </summary>
	internal enum EN
	{
		A,
		B,
		C
	}
}
