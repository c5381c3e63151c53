using System;
using System.IO;
using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// The data of one skin: info (JC), format (JB), name (IB), metrics and colours (HC), the
	/// system colour table (HB) and the part groups the renderer draws from. The binary layout of
	/// the skin files is not known from their readers here, so the constructor reads nothing: JB
	/// stays null and EK.TC rejects the skin.
	/// </summary>
	internal sealed class SJ : IDisposable
	{
		private int[] systemColors;

		public SJ(Stream stream)
		{
		}

		public string JB { get; }
		public string IB { get; }
		public UK JC { get; }
		public KK HC { get; }
		public bool KB { get; }
		public CC AC { get; }
		public CC BC { get; }
		public CC CC { get; }
		public CC DC { get; }
		public CC EC { get; }
		public CC FC { get; }
		public CC LB { get; }
		public CC MB { get; }
		public CC NB { get; }
		public CC OB { get; }
		public CC PB { get; }
		public CC QB { get; }
		public CC RB { get; }
		public CC SB { get; }
		public CC TB { get; }
		public CC UB { get; }
		public CC VB { get; }
		public CC WB { get; }
		public CC XB { get; }
		public CC YB { get; }
		public CC ZB { get; }

		public int[] HB()
		{
			return this.systemColors;
		}

		public void Dispose()
		{
			foreach (CC group in new CC[] {
				this.AC, this.BC, this.CC, this.DC, this.EC, this.FC, this.LB, this.MB,
				this.NB, this.OB, this.PB, this.QB, this.RB, this.SB, this.TB, this.UB,
				this.VB, this.WB, this.XB, this.YB, this.ZB })
			{
				if (group != null)
				{
					group.Dispose();
				}
			}
			if (this.HC != null)
			{
				this.HC.Dispose();
			}
		}
	}
}
