using System.Windows.Forms;

namespace A
{
	/// <summary>
	/// Adapter for a VScrollBar; it keeps the base adapter's handling.
	/// </summary>
	internal sealed class GF : OB
	{
		public GF(VScrollBar scrollBar) : base(scrollBar)
		{
		}
	}
}
