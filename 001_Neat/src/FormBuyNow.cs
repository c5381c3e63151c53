/*
 * Shows a small fixed-size prompt centred on the mouse pointer. It carries a caller-supplied
 * instruction, a Later button that closes the form, and a bold Buy button that passes a web
 * address and this form to SingletonHolder1223.Show.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Singletons;

namespace Neat
{
	public class FormBuyNow : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
        private GroupBox groupBoxMain;
        private Label labelInstruction;
        private Button buttonBuy;
        private Button buttonLater;
        private Label labelNote;

        /// <summary>
        /// The instruction replaces the label text loaded from StringTable. Manual start position
        /// makes the form keep the location set here, so a form 400 pixels wide with the cursor at
        /// X=500 gets its left edge at 300.
        /// </summary>
        public FormBuyNow(string instruction)
		{
			InitializeComponent();

            labelInstruction.Text = instruction;

            this.StartPosition = FormStartPosition.Manual;
            this.SetDesktopLocation((int)(Cursor.Position.X - this.Width / 2d),
                (int)(Cursor.Position.Y - this.Height / 2d));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(FormBuyNow));
            this.groupBoxMain = new System.Windows.Forms.GroupBox();
            this.labelNote = new System.Windows.Forms.Label();
            this.buttonLater = new System.Windows.Forms.Button();
            this.buttonBuy = new System.Windows.Forms.Button();
            this.labelInstruction = new System.Windows.Forms.Label();
            this.groupBoxMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxMain
            // 
            this.groupBoxMain.Controls.Add(this.labelNote);
            this.groupBoxMain.Controls.Add(this.buttonLater);
            this.groupBoxMain.Controls.Add(this.buttonBuy);
            this.groupBoxMain.Controls.Add(this.labelInstruction);
            this.groupBoxMain.Location = new System.Drawing.Point(4, 3);
            this.groupBoxMain.Name = "groupBoxMain";
            this.groupBoxMain.Size = new System.Drawing.Size(377, 116);
            this.groupBoxMain.TabIndex = 0;
            this.groupBoxMain.TabStop = false;
            // 
            // labelNote
            // 
            this.labelNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNote.Location = new System.Drawing.Point(8, 46);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(349, 14);
            this.labelNote.TabIndex = 3;
            this.labelNote.Text = StringTable.ReadString(3693);
            // 
            // buttonLater
            // 
            this.buttonLater.Location = new System.Drawing.Point(234, 77);
            this.buttonLater.Name = "buttonLater";
            this.buttonLater.Size = new System.Drawing.Size(75, 23);
            this.buttonLater.TabIndex = 2;
            this.buttonLater.Text = "Later";
            this.buttonLater.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonLater.UseVisualStyleBackColor = true;
            this.buttonLater.Click += new System.EventHandler(this.buttonLater_Click);
            // 
            // buttonBuy
            // 
            this.buttonBuy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBuy.Location = new System.Drawing.Point(71, 77);
            this.buttonBuy.Name = "buttonBuy";
            this.buttonBuy.Size = new System.Drawing.Size(159, 23);
            this.buttonBuy.TabIndex = 1;
            this.buttonBuy.Text = "Buy Neat Oil" + " >";
            this.buttonBuy.UseVisualStyleBackColor = true;
            this.buttonBuy.Click += new System.EventHandler(this.buttonBuy_Click);
            // 
            // labelInstruction
            // 
            this.labelInstruction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInstruction.Location = new System.Drawing.Point(8, 19);
            this.labelInstruction.Name = "labelInstruction";
            this.labelInstruction.Size = new System.Drawing.Size(363, 27);
            this.labelInstruction.TabIndex = 0;
            this.labelInstruction.Text = StringTable.ReadString(3935);
            // 
            // FormBuyNow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 122);
            this.Controls.Add(this.groupBoxMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBuyNow";
            this.Text = "Buy Neat Oil";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.groupBoxMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		private void buttonLater_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void buttonBuy_Click(object sender, System.EventArgs e)
		{
            SingletonHolder1223.Show("http://www.vendor.example/iTunes?s=FormBuyNow", this);
		}
	}
}
