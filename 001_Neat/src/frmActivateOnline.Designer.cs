#pragma warning disable 1591

namespace Neat
{
    public partial class frmActivateOnline
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActivateOnline));
            this.ActivateButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.SerialNumberLabel = new System.Windows.Forms.Label();
            this.SerialNumberTextBox = new System.Windows.Forms.TextBox();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.PasswordTextBox = new System.Windows.Forms.MaskedTextBox();
            this.InstructionsLabel = new System.Windows.Forms.Label();
            this.NameLabel = new System.Windows.Forms.Label();
            this.lblHint = new System.Windows.Forms.Label();
            this.CustomerNameTextBox = new System.Windows.Forms.TextBox();
            this.ActivationGroupBox = new System.Windows.Forms.GroupBox();
            this.lblSep1 = new System.Windows.Forms.Label();
            this.ActivationGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ActivateButton
            // 
            this.ActivateButton.Location = new System.Drawing.Point(257, 185);
            this.ActivateButton.Name = "btnActivate";
            this.ActivateButton.Size = new System.Drawing.Size(75, 23);
            this.ActivateButton.TabIndex = 16;
            this.ActivateButton.Text = "Activate";
            this.ActivateButton.UseVisualStyleBackColor = true;
            this.ActivateButton.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(338, 185);
            this.CancelButton.Name = "btnCancel";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 17;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SerialNumberLabel
            // 
            this.SerialNumberLabel.AutoSize = true;
            this.SerialNumberLabel.Location = new System.Drawing.Point(45, 85);
            this.SerialNumberLabel.Name = "lblRegCode";
            this.SerialNumberLabel.Size = new System.Drawing.Size(61, 13);
            this.SerialNumberLabel.TabIndex = 6;
            this.SerialNumberLabel.Text = "Registration Code:";
            // 
            // SerialNumberTextBox
            // 
            this.SerialNumberTextBox.Location = new System.Drawing.Point(112, 81);
            this.SerialNumberTextBox.MaxLength = 10;
            this.SerialNumberTextBox.Name = "txtRegCode";
            this.SerialNumberTextBox.Size = new System.Drawing.Size(129, 20);
            this.SerialNumberTextBox.TabIndex = 0;
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.AutoSize = true;
            this.PasswordLabel.Location = new System.Drawing.Point(50, 111);
            this.PasswordLabel.Name = "lblEmail";
            this.PasswordLabel.Size = new System.Drawing.Size(56, 13);
            this.PasswordLabel.TabIndex = 8;
            this.PasswordLabel.Text = "Email:";
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.Location = new System.Drawing.Point(112, 108);
            this.PasswordTextBox.Name = "txtEmail";
            this.PasswordTextBox.PasswordChar = '*';
            this.PasswordTextBox.Size = new System.Drawing.Size(129, 20);
            this.PasswordTextBox.TabIndex = 1;
            // 
            // InstructionsLabel
            // 
            this.InstructionsLabel.Location = new System.Drawing.Point(6, 16);
            this.InstructionsLabel.Name = "lblInstructions";
            this.InstructionsLabel.Size = new System.Drawing.Size(389, 54);
            this.InstructionsLabel.TabIndex = 10;
            this.InstructionsLabel.Text = resources.GetString("lblInstructions.Text");
            // 
            // NameLabel
            // 
            this.NameLabel.AutoSize = true;
            this.NameLabel.Location = new System.Drawing.Point(15, 137);
            this.NameLabel.Name = "lblAntispamPurchasedTracks";
            this.NameLabel.Size = new System.Drawing.Size(91, 13);
            this.NameLabel.TabIndex = 15;
            this.NameLabel.Text = "Purchased Track Count";
            // 
            // lblHint
            // 
            this.lblHint.AutoSize = true;
            this.lblHint.Location = new System.Drawing.Point(242, 137);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(145, 13);
            this.lblHint.TabIndex = 16;
            this.lblHint.Text = "This is not part of your license code.";
            // 
            // CustomerNameTextBox
            // 
            this.CustomerNameTextBox.Location = new System.Drawing.Point(112, 134);
            this.CustomerNameTextBox.MaxLength = 50;
            this.CustomerNameTextBox.Name = "txtAntispamPurchasedTracks";
            this.CustomerNameTextBox.Size = new System.Drawing.Size(129, 20);
            this.CustomerNameTextBox.TabIndex = 17;
            // 
            // ActivationGroupBox
            // 
            this.ActivationGroupBox.Controls.Add(this.CustomerNameTextBox);
            this.ActivationGroupBox.Controls.Add(this.lblHint);
            this.ActivationGroupBox.Controls.Add(this.NameLabel);
            this.ActivationGroupBox.Controls.Add(this.InstructionsLabel);
            this.ActivationGroupBox.Controls.Add(this.PasswordTextBox);
            this.ActivationGroupBox.Controls.Add(this.PasswordLabel);
            this.ActivationGroupBox.Controls.Add(this.SerialNumberTextBox);
            this.ActivationGroupBox.Controls.Add(this.SerialNumberLabel);
            this.ActivationGroupBox.Location = new System.Drawing.Point(12, 12);
            this.ActivationGroupBox.Name = "grpAntiSpam";
            this.ActivationGroupBox.Size = new System.Drawing.Size(401, 167);
            this.ActivationGroupBox.TabIndex = 18;
            this.ActivationGroupBox.TabStop = false;
            // 
            // lblSep1
            // 
            this.lblSep1.AutoSize = true;
            this.lblSep1.Location = new System.Drawing.Point(124, 190);
            this.lblSep1.Name = "lblSep1";
            this.lblSep1.Size = new System.Drawing.Size(129, 13);
            this.lblSep1.TabIndex = 19;
            this.lblSep1.Text = "Hint: STRG+V works.";
            this.lblSep1.Visible = false;
            // 
            // frmActivateOnline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(425, 217);
            this.Controls.Add(this.lblSep1);
            this.Controls.Add(this.ActivationGroupBox);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.ActivateButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmActivateOnline";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Activate";
            this.Load += new System.EventHandler(this.ActivateOnline_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmActivateOnline_KeyPress);
            this.ActivationGroupBox.ResumeLayout(false);
            this.ActivationGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Button ActivateButton;
        internal new System.Windows.Forms.Button CancelButton;
        internal System.Windows.Forms.Label SerialNumberLabel;
        internal System.Windows.Forms.TextBox SerialNumberTextBox;
        internal System.Windows.Forms.Label PasswordLabel;
        internal System.Windows.Forms.MaskedTextBox PasswordTextBox;
        internal System.Windows.Forms.Label InstructionsLabel;
        internal System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.Label lblHint;
        internal System.Windows.Forms.TextBox CustomerNameTextBox;
        internal System.Windows.Forms.GroupBox ActivationGroupBox;
        private System.Windows.Forms.Label lblSep1;
    }
}
#pragma warning restore 1591
