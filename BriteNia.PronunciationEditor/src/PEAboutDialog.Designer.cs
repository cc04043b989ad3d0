namespace BriteNia.PronunciationEditor
{
    partial class PEAboutDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ApplicationNameLabel = new System.Windows.Forms.Label();
            this.CopyrightLabel = new System.Windows.Forms.Label();
            this.UrlLabel = new System.Windows.Forms.LinkLabel();
            this.CloseButton = new System.Windows.Forms.Button();
            this.versionLabel = new System.Windows.Forms.Label();
            this.LogoLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ApplicationNameLabel
            // 
            this.ApplicationNameLabel.AutoSize = true;
            this.ApplicationNameLabel.Location = new System.Drawing.Point(233, 11);
            this.ApplicationNameLabel.Name = "ApplicationNameLabel";
            this.ApplicationNameLabel.Size = new System.Drawing.Size(102, 13);
            this.ApplicationNameLabel.TabIndex = 0;
            this.ApplicationNameLabel.Text = "Pronunciation Editor";
            // 
            // CopyrightLabel
            // 
            this.CopyrightLabel.AutoSize = true;
            this.CopyrightLabel.Location = new System.Drawing.Point(233, 62);
            this.CopyrightLabel.Name = "CopyrightLabel";
            this.CopyrightLabel.Size = new System.Drawing.Size(179, 13);
            this.CopyrightLabel.TabIndex = 1;
            this.CopyrightLabel.Text = "Copyright BriteNia 2012-2014";
            // 
            // UrlLabel
            // 
            this.UrlLabel.AutoSize = true;
            this.UrlLabel.Location = new System.Drawing.Point(233, 84);
            this.UrlLabel.Name = "UrlLabel";
            this.UrlLabel.Size = new System.Drawing.Size(161, 13);
            this.UrlLabel.TabIndex = 1;
            this.UrlLabel.TabStop = true;
            this.UrlLabel.Text = "http://www.britenia.com/";
            this.UrlLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.URLLabel_LinkClicked);
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CloseButton.Location = new System.Drawing.Point(265, 134);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(70, 27);
            this.CloseButton.TabIndex = 0;
            this.CloseButton.Text = "&Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // versionLabel
            // 
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new System.Drawing.Point(332, 11);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(19, 13);
            this.versionLabel.TabIndex = 5;
            this.versionLabel.Text = "&&&&&";
            // 
            // LogoLabel
            // 
            this.LogoLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LogoLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LogoLabel.Image = global::BriteNia.PronunciationEditor.Properties.Resources.logoAG_S_transp;
            this.LogoLabel.Location = new System.Drawing.Point(12, 11);
            this.LogoLabel.Name = "LogoLabel";
            this.LogoLabel.Size = new System.Drawing.Size(206, 150);
            this.LogoLabel.TabIndex = 4;
            this.LogoLabel.Click += new System.EventHandler(this.LogoLabel_Click);
            // 
            // PEAboutDialog
            // 
            this.AcceptButton = this.CloseButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(420, 173);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.LogoLabel);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.UrlLabel);
            this.Controls.Add(this.CopyrightLabel);
            this.Controls.Add(this.ApplicationNameLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PEAboutDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About Pronunciation Editor";
            this.Load += new System.EventHandler(this.PEAboutDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label ApplicationNameLabel;
        private System.Windows.Forms.Label CopyrightLabel;
        private System.Windows.Forms.LinkLabel UrlLabel;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Label LogoLabel;
        private System.Windows.Forms.Label versionLabel;
    }
}
