namespace A
{
	/// <summary>
	/// Implemented by Controls, OldEffects, TC, YJ.
	/// </summary>
	internal interface IC
	{
		int ED(SD point);
	}
}
