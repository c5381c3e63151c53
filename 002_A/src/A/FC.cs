namespace A
{
	/// <summary>
	/// Marker interface of the native wrappers PD and XK.
	/// </summary>
	internal interface FC
	{
	}
}
