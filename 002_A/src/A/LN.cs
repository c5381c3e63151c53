namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by AK, Controls, FL, HL, JJ, MJ, OldEffects, TJ, UB, UC, VF, YB, ZJ, ZM, HK.
	/// </summary>
	internal enum LN
	{
		A,
		B
	}
}
