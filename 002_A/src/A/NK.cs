namespace A
{
	/// <summary>
	/// Handler for KF.RF: the sender and the child window that was found.
	/// </summary>
	internal delegate void NK(object sender, OK e);
}
