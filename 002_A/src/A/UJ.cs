/*
 * Keeps a ToolStrip drawn with the skin's renderer AF while a handle is attached. OJ saves the
 * strip's current renderer, sets AF and subscribes to RendererChanged. OnRendererChanged then puts
 * AF back whenever something else replaces it. PJ unsubscribes and restores the saved renderer,
 * and BJ applies AF again after a skin change while DJ holds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace A
{
    internal sealed class UJ : OB 
    {
		private ToolStripRenderer _previousRenderer;
		private BJ _skin;
		private ToolStrip _toolStrip;
		private bool _updatingRenderer;

		public UJ(ToolStrip toolStrip) : base(toolStrip)
		{
			this._toolStrip = toolStrip;
		}

		public override object CJ
		{
			get { return this._skin;  }
			set { this._skin = (BJ)value; base.CJ = value; }
		}

		public override void BJ()
		{
			base.BJ();
			if (this._toolStrip != null && this.DJ)
			{
				this._toolStrip.Renderer = this._skin.AF;
				this._toolStrip.Refresh();
			}
		}

		public override bool QJ
		{
			get { return false; }
		}
		protected override void LJ(bool disposing)
		{
			if (disposing && !this.EJ)
			{
				this._toolStrip.RendererChanged -= new EventHandler(OnRendererChanged);
				this._previousRenderer = null;
				this._toolStrip = null;
				this._skin = null;
			}
			base.LJ(disposing);
		}

		/// <summary>
		/// Setting Renderer raises RendererChanged again, so _updatingRenderer stops this handler
		/// from reacting to its own assignment.
		/// </summary>
		private void OnRendererChanged(object sender, EventArgs e)
		{
			if (!this._updatingRenderer)
			{
				MB.C(this.IJ, IntPtr.Zero);
				if (this._toolStrip.IsHandleCreated)
					MB.B(this.IJ, IntPtr.Zero, IntPtr.Zero, 264U);

				this._updatingRenderer = true;
				this._toolStrip.Renderer = this._skin.AF;
				this._updatingRenderer = false;
			}
		}

		protected override void OJ(IntPtr handle)
		{
			base.OJ(handle);
			// Saved before the skin renderer is set, so PJ can restore what the strip used before.
			this._previousRenderer = this._toolStrip.Renderer;
			if (this._toolStrip != null || this._toolStrip is StatusStrip || this._toolStrip is MenuStrip)
			{
				// A BackColor that is not a system color is replaced by the Control known color.
				if (!this._toolStrip.BackColor.IsSystemColor)
					this._toolStrip.BackColor = Color.FromKnownColor(KnownColor.Control);
			}
			
			if (this._skin != null && this.DJ)
				this._toolStrip.Renderer = this._skin.AF;

			this._toolStrip.RendererChanged += new EventHandler(this.OnRendererChanged);
			this._toolStrip.Refresh();
		}

		protected override void PJ(IntPtr handle)
		{
			base.PJ(handle);
			this._toolStrip.RendererChanged -= new EventHandler(this.OnRendererChanged);
			if (this._previousRenderer != null)
				this._toolStrip.Renderer = this._previousRenderer;

			this._toolStrip.Refresh();
		}
	}
}
