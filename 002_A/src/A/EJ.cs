using System;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for AL, EK, JJ, LF, MJ, NJ.2, NJ, QF, TJ, UB, x.
	/// </summary>
	internal interface EJ
	{
		bool AG(IntPtr hDC, ref MB.g rc, int partId, int stateId);
		bool BG(IntPtr hDC, ref MB.g rc, int partId, int stateId);
	}
}
