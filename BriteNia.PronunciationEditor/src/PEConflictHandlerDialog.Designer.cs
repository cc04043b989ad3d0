namespace BriteNia.PronunciationEditor
{
    partial class PEConflictHandlerDialog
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
            this.ApplyButton = new System.Windows.Forms.Button();
            this.CancelImportButton = new System.Windows.Forms.Button();
            this.ConflictsListView = new System.Windows.Forms.ListView();
            this.WordColumn = new System.Windows.Forms.ColumnHeader();
            this.ExistingColumn = new System.Windows.Forms.ColumnHeader();
            this.ImportedColumn = new System.Windows.Forms.ColumnHeader();
            this.WhatToDoColumn = new System.Windows.Forms.ColumnHeader();
            this.KeepButton = new System.Windows.Forms.Button();
            this.KeepAllButton = new System.Windows.Forms.Button();
            this.OverwriteButton = new System.Windows.Forms.Button();
            this.OverwriteAllButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.InfoLabel = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ApplyButton
            // 
            this.ApplyButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ApplyButton.Location = new System.Drawing.Point(79, 216);
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.Size = new System.Drawing.Size(139, 25);
            this.ApplyButton.TabIndex = 5;
            this.ApplyButton.Text = "&OK";
            this.ApplyButton.UseVisualStyleBackColor = true;
            // 
            // CancelImportButton
            // 
            this.CancelImportButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelImportButton.Location = new System.Drawing.Point(239, 217);
            this.CancelImportButton.Name = "CancelImportButton";
            this.CancelImportButton.Size = new System.Drawing.Size(139, 24);
            this.CancelImportButton.TabIndex = 6;
            this.CancelImportButton.Text = "&Cancel Importing";
            this.CancelImportButton.UseVisualStyleBackColor = true;
            // 
            // ConflictsListView
            // 
            this.ConflictsListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ConflictsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.WordColumn,
            this.ExistingColumn,
            this.ImportedColumn,
            this.WhatToDoColumn});
            this.ConflictsListView.FullRowSelect = true;
            this.ConflictsListView.HideSelection = false;
            this.ConflictsListView.Location = new System.Drawing.Point(6, 31);
            this.ConflictsListView.Name = "ConflictsListView";
            this.ConflictsListView.Size = new System.Drawing.Size(444, 137);
            this.ConflictsListView.TabIndex = 0;
            this.ConflictsListView.UseCompatibleStateImageBehavior = false;
            this.ConflictsListView.View = System.Windows.Forms.View.Details;
            this.ConflictsListView.SelectedIndexChanged += new System.EventHandler(this.ConflictsListView_SelectedIndexChanged);
            // 
            // WordColumn
            // 
            this.WordColumn.Tag = "WordColumn";
            this.WordColumn.Text = "Word";
            this.WordColumn.Width = 91;
            // 
            // ExistingColumn
            // 
            this.ExistingColumn.Tag = "ExistingColumn";
            this.ExistingColumn.Text = "Existing Transcription";
            this.ExistingColumn.Width = 137;
            // 
            // ImportedColumn
            // 
            this.ImportedColumn.Tag = "ImportedColumn";
            this.ImportedColumn.Text = "Imported Transcription";
            this.ImportedColumn.Width = 139;
            // 
            // WhatToDoColumn
            // 
            this.WhatToDoColumn.Tag = "WhatToDoColumn";
            this.WhatToDoColumn.Text = "Action";
            this.WhatToDoColumn.Width = 70;
            // 
            // KeepButton
            // 
            this.KeepButton.Enabled = false;
            this.KeepButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.KeepButton.Location = new System.Drawing.Point(6, 172);
            this.KeepButton.Name = "KeepButton";
            this.KeepButton.Size = new System.Drawing.Size(101, 25);
            this.KeepButton.TabIndex = 1;
            this.KeepButton.Text = "&Keep";
            this.KeepButton.UseVisualStyleBackColor = true;
            this.KeepButton.Click += new System.EventHandler(this.KeepButton_Click);
            // 
            // KeepAllButton
            // 
            this.KeepAllButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.KeepAllButton.Location = new System.Drawing.Point(115, 172);
            this.KeepAllButton.Name = "KeepAllButton";
            this.KeepAllButton.Size = new System.Drawing.Size(97, 25);
            this.KeepAllButton.TabIndex = 2;
            this.KeepAllButton.Text = "Keep &All";
            this.KeepAllButton.UseVisualStyleBackColor = true;
            this.KeepAllButton.Click += new System.EventHandler(this.KeepAllButton_Click);
            // 
            // OverwriteButton
            // 
            this.OverwriteButton.Enabled = false;
            this.OverwriteButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.OverwriteButton.Location = new System.Drawing.Point(233, 172);
            this.OverwriteButton.Name = "OverwriteButton";
            this.OverwriteButton.Size = new System.Drawing.Size(94, 25);
            this.OverwriteButton.TabIndex = 3;
            this.OverwriteButton.Text = "&Overwrite";
            this.OverwriteButton.UseVisualStyleBackColor = true;
            this.OverwriteButton.Click += new System.EventHandler(this.OverwriteButton_Click);
            // 
            // OverwriteAllButton
            // 
            this.OverwriteAllButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.OverwriteAllButton.Location = new System.Drawing.Point(333, 172);
            this.OverwriteAllButton.Name = "OverwriteAllButton";
            this.OverwriteAllButton.Size = new System.Drawing.Size(117, 25);
            this.OverwriteAllButton.TabIndex = 4;
            this.OverwriteAllButton.Text = "O&verwrite All";
            this.OverwriteAllButton.UseVisualStyleBackColor = true;
            this.OverwriteAllButton.Click += new System.EventHandler(this.OverwriteAllButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.InfoLabel);
            this.groupBox1.Controls.Add(this.OverwriteAllButton);
            this.groupBox1.Controls.Add(this.OverwriteButton);
            this.groupBox1.Controls.Add(this.KeepAllButton);
            this.groupBox1.Controls.Add(this.KeepButton);
            this.groupBox1.Controls.Add(this.ConflictsListView);
            this.groupBox1.Location = new System.Drawing.Point(6, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(455, 208);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            // 
            // InfoLabel
            // 
            this.InfoLabel.AutoSize = true;
            this.InfoLabel.Location = new System.Drawing.Point(3, 13);
            this.InfoLabel.Name = "InfoLabel";
            this.InfoLabel.Size = new System.Drawing.Size(399, 13);
            this.InfoLabel.TabIndex = 5;
            this.InfoLabel.Text = "Some words in the lexicon being imported are already present in the current lexicon.";
            // 
            // PEConflictHandlerDialog
            // 
            this.AcceptButton = this.ApplyButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelImportButton;
            this.ClientSize = new System.Drawing.Size(473, 249);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.CancelImportButton);
            this.Controls.Add(this.ApplyButton);
            this.Name = "PEConflictHandlerDialog";
            this.Text = "Conflicting items found in import";
            this.Load += new System.EventHandler(this.PEConflictHandlerDialog_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button ApplyButton;
        private System.Windows.Forms.Button CancelImportButton;
        private System.Windows.Forms.ListView ConflictsListView;
        private System.Windows.Forms.ColumnHeader WordColumn;
        private System.Windows.Forms.ColumnHeader ExistingColumn;
        private System.Windows.Forms.ColumnHeader ImportedColumn;
        private System.Windows.Forms.ColumnHeader WhatToDoColumn;
        private System.Windows.Forms.Button KeepButton;
        private System.Windows.Forms.Button KeepAllButton;
        private System.Windows.Forms.Button OverwriteButton;
        private System.Windows.Forms.Button OverwriteAllButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label InfoLabel;
    }
}
