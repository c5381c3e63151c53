using System;

namespace A
{
	/// <summary>
	/// Draws window shadows from the shared surface; S is the ShadowStyle value.
	/// </summary>
	internal sealed class UL : IDisposable
	{
		private UD surface;
		private int style;

		public UL(UD surface)
		{
			this.surface = surface;
		}

		public int S
		{
			get { return this.style; }
			set { this.style = value; }
		}

		/// <summary>
		/// The surface belongs to the skin manager, which disposes it itself.
		/// </summary>
		public void Dispose()
		{
			this.surface = null;
		}
	}
}
