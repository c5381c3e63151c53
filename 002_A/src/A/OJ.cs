namespace A
{
	/// <summary>
	/// Four edge thicknesses: K left, L top, M right, N bottom (margins, borders, insets).
	/// </summary>
	internal struct OJ
	{
		public static readonly OJ R = new OJ(0);

		internal int K;
		internal int L;
		internal int M;
		internal int N;

		public OJ(int left, int top, int right, int bottom)
		{
			this.K = left;
			this.L = top;
			this.M = right;
			this.N = bottom;
		}

		public OJ(int all) : this(all, all, all, all)
		{
		}

		/// <summary>
		/// All four edges are zero.
		/// </summary>
		public bool J()
		{
			return this.K == 0 && this.L == 0 && this.M == 0 && this.N == 0;
		}

		/// <summary>
		/// Left plus right.
		/// </summary>
		public int O
		{
			get { return this.K + this.M; }
		}

		/// <summary>
		/// Top plus bottom.
		/// </summary>
		public int P
		{
			get { return this.L + this.N; }
		}
	}
}
