namespace Neat
{
	/// <summary>
	/// Library application kind; Unknown is 0 and so the default value.
	/// </summary>
	public enum LibraryApplication
	{
		Unknown,
		ITunes
	}
}
