namespace A
{
	/// <summary>
	/// Tool strip render styles that EK maps ToolStripRenderStyle to.
	/// </summary>
	internal enum LL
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
