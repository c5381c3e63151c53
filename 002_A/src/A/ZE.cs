/*
 * Methods draw on a UD surface inside RD rectangles, most of them for one KG part in a BH state,
 * and NC draws with clip and client rectangles. The bool, int, Size and OJ properties are values
 * that callers read rather than draw, and each OJ holds four edge thicknesses.
 */
using System.Drawing;
using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Drawing contract that the skin renderer GJ implements for SS_Skin.
	/// </summary>
	internal interface ZE : GC
	{
		void AD(UD dc, RD rc, KG part, BH state);
		void BD(UD dc, RD rc, VM edge);
		void CD(UD dc, RD rc, SK icon, BH state);
		void DD(UD dc, RD rcClip, RD rcText, KG part, string text, BH state);
		void ED(UD dc, RD rc, KG part, EH state);
		RD FD(KG part, RD rc);
		OC GD { get; }
		bool HD { get; }
		bool ID { get; }
		int JD { get; }
		int KD { get; }
		Size LD { get; }
		bool MD { get; }
		void NC(UD dc, RD rcClip, RD rcClient);
		int ND { get; }
		int OD { get; }
		int PD { get; }
		int QD { get; }
		Size RD { get; }
		int SD { get; }
		OJ TD { get; }
		OJ UD { get; }
		bool VD { get; }
		OC WB { get; }
		bool WD { get; }
		WD XB { get; }
		bool YB(KG part);
		void ZC(UD dc, RD rc, KG part, BH state);
	}
}
