using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for LF, NJ.2, TJ, UB, ZB, GK, HK.
	/// </summary>
	internal interface DJ : GC
	{
		OC SF { get; }
		OC TF { get; }
		OC UF { get; }
		OC VF { get; }
		OC WB { get; }
		OC WF { get; }
		OC XF { get; }
		OC YF { get; }
		OC ZF { get; }
	}
}
