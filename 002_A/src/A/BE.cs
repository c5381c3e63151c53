using System.Windows.Forms;

namespace A
{
	/// <summary>
	/// Adapter for an UpDownBase control (NumericUpDown, DomainUpDown); it keeps the base
	/// adapter's handling.
	/// </summary>
	internal sealed class BE : OB
	{
		public BE(UpDownBase control) : base(control)
		{
		}
	}
}
