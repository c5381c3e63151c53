namespace A
{
	/// <summary>
	/// A 32-bit colour in DIB byte order: AB blue, BB green, CB red, DB alpha.
	/// </summary>
	internal struct WL
	{
		internal byte AB;
		internal byte BB;
		internal byte CB;
		internal byte DB;

		public WL(byte alpha, byte red, byte green, byte blue)
		{
			this.DB = alpha;
			this.CB = red;
			this.BB = green;
			this.AB = blue;
		}
	}
}
