namespace A
{
	/// <summary>
	/// Implemented by Controls, LF, NJ.2, SF, UB, UC, VJ, WJ, ZB.
	/// </summary>
	internal interface TB
	{
		void TK();
		void UK();
	}
}
