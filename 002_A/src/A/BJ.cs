using System;
using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for OL, UJ.
	/// </summary>
	internal interface BJ
	{
		ToolStripRenderer AF { get; }
		bool SC { get; }
		void XE(IntPtr hTheme, IntPtr hdc, int partId, int stateId, RD rcClip);
		OC YE { get; }
		OC ZE { get; }
	}
}
