namespace A
{
	/// <summary>
	/// Part or state values passed to the skin renderer GJ by AK, Controls, MD, MJ, SS_Skin, UB, HK.
	/// </summary>
	internal enum VM
	{
		A,
		B,
		C,
		D,
		E,
		F,
		G
	}
}
