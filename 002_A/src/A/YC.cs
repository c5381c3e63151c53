using System.Windows.Forms;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for SF.
	/// </summary>
	internal interface YC : GC
	{
		void IC(UD dc, RD rc, BorderStyle style);
	}
}
