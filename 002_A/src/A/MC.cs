namespace A
{
	/// <summary>
	/// A skinned top-level window that carries a drop shadow window (RM); implemented by PD.
	/// </summary>
	internal interface MC : NB
	{
		RM DL { get; }
	}
}
