namespace A
{
	/// <summary>
	/// A wrapper that reports the child window it finds after its handle exists (AL, LF, GK).
	/// </summary>
	internal interface KF
	{
		event NK RF;
	}
}
