/*
 * Provides a modal dialog that collects MP3 export settings: the target file, a bit rate and
 * whether to export only the selection. The constructor translates the texts, sets the layout
 * direction from the UI culture and fills in the given defaults. The callers then read FileName,
 * SelectionCheckBox and BitRateComboBox after the dialog returns OK through ExportButton.
 */
using System;
using System.IO;
using System.Windows.Forms;

using BriteNia.Utilities;

namespace BriteNia.SpeechCreator
{
    public class SCMP3Parameters : System.Windows.Forms.Form
    {
        private BriteNia.Utilities.TextResourceManager m_resourceManager;


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button ExportButton;
        private System.Windows.Forms.Button mCancelButton;
        private System.Windows.Forms.Label FileNameLabel;
        private System.Windows.Forms.TextBox FileNameTextBox;
        private System.Windows.Forms.Button OtherFileSelectButton;
        internal System.Windows.Forms.CheckBox SelectionCheckBox;
        private System.Windows.Forms.Label BitRateLabel;
        internal System.Windows.Forms.ComboBox BitRateComboBox;

        /// <summary>
        /// The text box is read-only, so this value changes only through the save dialog or the
        /// constructor.
        /// </summary>
        public string FileName
        {
            get { return FileNameTextBox.Text; }
        }

        internal SCMP3Parameters(BriteNia.Utilities.TextResourceManager resourceManager, string fileName, string defaultRate, bool selectedText)
            : base()
		{
            m_resourceManager = resourceManager;

            // OnScreen controls initializer
			InitializeComponent();
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            // Runs after InitializeComponent because it needs the controls to exist before it can
            // set their texts.
            m_resourceManager.TranslateTexts(this);

            //RTL management
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
            {
                this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                this.RightToLeftLayout = true;
            }
            else
            {
                this.RightToLeft = System.Windows.Forms.RightToLeft.No;
                this.RightToLeftLayout = false;
            }

            FileNameTextBox.Text = fileName;
            // Matched against the item strings loaded from resources, so defaultRate has to equal
            // one of them exactly to be selected.
            BitRateComboBox.SelectedItem = defaultRate;
            // The checkbox stays usable only when text is selected; its checked state is left as
            // the designer set it.
            if (selectedText)
                SelectionCheckBox.Enabled = true;
            else
                SelectionCheckBox.Enabled = false;
		}

        private void OtherFileSelectButton_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.Filter = "MP3 Files|*.mp3|All Files|*.*";
            // The save dialog opens in the folder of the current file name.
            saveFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(FileNameTextBox.Text);

            // Cancelling the save dialog keeps the previous file name.
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FileNameTextBox.Text = saveFileDialog.FileName;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SCMP3Parameters));
            this.ExportButton = new System.Windows.Forms.Button();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.FileNameLabel = new System.Windows.Forms.Label();
            this.FileNameTextBox = new System.Windows.Forms.TextBox();
            this.OtherFileSelectButton = new System.Windows.Forms.Button();
            this.SelectionCheckBox = new System.Windows.Forms.CheckBox();
            this.BitRateLabel = new System.Windows.Forms.Label();
            this.BitRateComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // ExportButton
            // 
            this.ExportButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.ExportButton, "ExportButton");
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.UseVisualStyleBackColor = true;
            // 
            // mCancelButton
            // 
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseVisualStyleBackColor = true;
            // 
            // FileNameLabel
            // 
            resources.ApplyResources(this.FileNameLabel, "FileNameLabel");
            this.FileNameLabel.Name = "FileNameLabel";
            // 
            // FileNameTextBox
            // 
            resources.ApplyResources(this.FileNameTextBox, "FileNameTextBox");
            this.FileNameTextBox.Name = "FileNameTextBox";
            this.FileNameTextBox.ReadOnly = true;
            this.FileNameTextBox.TabStop = false;
            // 
            // OtherFileSelectButton
            // 
            resources.ApplyResources(this.OtherFileSelectButton, "OtherFileSelectButton");
            this.OtherFileSelectButton.Name = "OtherFileSelectButton";
            this.OtherFileSelectButton.UseVisualStyleBackColor = true;
            this.OtherFileSelectButton.Click += new System.EventHandler(this.OtherFileSelectButton_Click);
            // 
            // SelectionCheckBox
            // 
            resources.ApplyResources(this.SelectionCheckBox, "SelectionCheckBox");
            this.SelectionCheckBox.Name = "SelectionCheckBox";
            this.SelectionCheckBox.UseVisualStyleBackColor = true;
            // 
            // BitRateLabel
            // 
            resources.ApplyResources(this.BitRateLabel, "BitRateLabel");
            this.BitRateLabel.Name = "BitRateLabel";
            // 
            // BitRateComboBox
            // 
            resources.ApplyResources(this.BitRateComboBox, "BitRateComboBox");
            this.BitRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BitRateComboBox.FormattingEnabled = true;
            this.BitRateComboBox.Items.AddRange(new object[] {
            resources.GetString("BitRateComboBox.Items"),
            resources.GetString("BitRateComboBox.Items1"),
            resources.GetString("BitRateComboBox.Items2"),
            resources.GetString("BitRateComboBox.Items3"),
            resources.GetString("BitRateComboBox.Items4"),
            resources.GetString("BitRateComboBox.Items5"),
            resources.GetString("BitRateComboBox.Items6"),
            resources.GetString("BitRateComboBox.Items7"),
            resources.GetString("BitRateComboBox.Items8"),
            resources.GetString("BitRateComboBox.Items9")});
            this.BitRateComboBox.Name = "BitRateComboBox";
            // 
            // SCMP3Parameters
            // 
            this.AcceptButton = this.ExportButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancelButton;
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.ExportButton);
            this.Controls.Add(this.BitRateComboBox);
            this.Controls.Add(this.BitRateLabel);
            this.Controls.Add(this.SelectionCheckBox);
            this.Controls.Add(this.OtherFileSelectButton);
            this.Controls.Add(this.FileNameTextBox);
            this.Controls.Add(this.FileNameLabel);
            this.Name = "SCMP3Parameters";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
