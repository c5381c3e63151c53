using System.Windows.Forms;

namespace A
{
	/// <summary>
	/// Implemented by BC, Controls, RF, UB, VC, WJ.
	/// </summary>
	internal interface SB
	{
		Control SK { get; set; }
	}
}
