namespace A
{
	/// <summary>
	/// Index for GetWindowLong.
	/// </summary>
	internal enum WindowLongs
	{
		GWL_STYLE = -16
	}
}
