namespace A
{
	/// <summary>
	/// Geometry of one scroll bar: range, page, position and the rectangles of its parts (HL
	/// horizontal, w vertical).
	/// </summary>
	internal interface ZD
	{
		void QD(int minimum, int maximum, int position, int page);
		void RD(SD point);
		MN ED(SD point);
		LN SD { get; }
		int TD { get; }
		int UD { get; }
		int VD { get; }
		int WD { get; }
		int XD { get; }
		int YD { get; }
		RD BE { get; }
		bool HE { get; set; }
		bool IE { get; set; }
	}
}
