namespace A
{
	/// <summary>
	/// Frame layout of a scrollable control: border, scroll bars and client area (TC, YJ).
	/// </summary>
	internal interface JC : IC
	{
		w JD { get; }
		HL HD { get; }
		RD LD { get; }
		OJ ID { get; }
		RD KD { get; }
		int MD { get; set; }
		int ND { get; set; }
		int OD { get; set; }
		void DD(RD bounds);
		RD GD { get; }
	}
}
