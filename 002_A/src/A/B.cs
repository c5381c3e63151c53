namespace A
{
	/// <summary>
	/// SCROLLINFO as the native scroll-bar calls and the hook callbacks pass it: A is the size, z
	/// the mask, aa/ab the range, C the page, D the position and E the track position.
	/// </summary>
	internal struct B
	{
		public uint A;
		public uint z;
		public int aa;
		public int ab;
		public int C;
		public int D;
		public int E;
	}
}
