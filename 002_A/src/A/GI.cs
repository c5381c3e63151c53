namespace A
{
	/// <summary>
	/// Layout of the two buttons of an up-down control: OE the up (or left) button, PE the down
	/// (or right) one, stacked for JN.A and side by side for JN.B.
	/// </summary>
	internal sealed class GI
	{
		private JN orientation;
		private RD first;
		private RD second;

		public GI(JN orientation)
		{
			this.orientation = orientation;
		}

		public void DD(RD bounds)
		{
			this.first = bounds;
			this.second = bounds;
			if (this.orientation == JN.A)
			{
				this.first.D = bounds.B + (bounds.D - bounds.B) / 2;
				this.second.B = this.first.D;
			}
			else
			{
				this.first.C = bounds.A + (bounds.C - bounds.A) / 2;
				this.second.A = this.first.C;
			}
		}

		/// <summary>
		/// PN.B over the first button, PN.C over the second, PN.A elsewhere.
		/// </summary>
		public PN ED(SD point)
		{
			if (this.first.M(point))
			{
				return PN.B;
			}
			if (this.second.M(point))
			{
				return PN.C;
			}
			return PN.A;
		}

		public RD OE
		{
			get { return this.first; }
		}

		public RD PE
		{
			get { return this.second; }
		}

		public int QE
		{
			get { return (int)this.orientation; }
		}
	}
}
