using System.Drawing;
using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Base contract of the skin renderer GJ: the shared drawing surface, system colours and the
	/// skinning switches (the obfuscated twin of TelsaNex.OSSkin.IRendererBase).
	/// </summary>
	internal interface GC
	{
		UD IB(Size size);
		OC JB(CL value);
		OC JB(KnownColor value);
		WD KB(CL value);
		WD KB(KnownColor value);
		WD LB { get; }
		WD MB { get; }
		bool NB { get; }
		bool OB { get; }
		bool PB { get; }
		bool QB { get; }
		bool RB { get; }
		bool SB { get; }
		bool TB { get; }
	}
}
