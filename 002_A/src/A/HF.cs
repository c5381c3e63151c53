using System.Windows.Forms;

namespace A
{
	/// <summary>
	/// Adapter for a TrackBar; it keeps the base adapter's handling.
	/// </summary>
	internal sealed class HF : OB
	{
		public HF(TrackBar trackBar) : base(trackBar)
		{
		}
	}
}
