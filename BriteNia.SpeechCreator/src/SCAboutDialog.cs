using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BriteNia.BabTTSNet;

namespace BriteNia.SpeechCreator
{
    public class SCAboutDialog : Form
    {
        private BriteNia.Utilities.TextResourceManager m_resourceManager;
        /// <summary>
        /// Null until the first right double-click on the logo builds it; the worker handlers write
        /// into it.
        /// </summary>
        private ListBox voiceCheckList;
        private IContainer components;
        private Label LogoLabel;
        private Button CloseButton;
        private LinkLabel UrlLabel;
        private Label CopyrightLabel;
        private Label ApplicationNameLabel;
        private Label AboutLameLabel;
        private Label versionLabel;
        /// <summary>
        /// One worker per dialog; its handlers are attached only when the voice check starts.
        /// </summary>
        private BackgroundWorker worker = new BackgroundWorker();

        internal SCAboutDialog(BriteNia.Utilities.TextResourceManager resourceManager, SCCore scCore)
        {
            m_resourceManager = resourceManager;
            // The controls must exist before TranslateTexts can reach them, so InitializeComponent
            // comes first.
            this.InitializeComponent();
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            m_resourceManager.TranslateTexts(this);

            // These two assignments run after TranslateTexts, so they win over anything it put in
            // these labels; the designer placeholder text of versionLabel is replaced here.
            AboutLameLabel.Text = "";
            versionLabel.Text = BriteNia.Utilities.VersionUtils.getVersion("..\\version.txt", "inkey", "version");
        }

        private void UrlLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start with the link's text passes it to the shell, which opens it with the
            // default handler.
            Process.Start(this.UrlLabel.Text);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void CopyrightLabel_Click(object sender, EventArgs e)
        {

        }

        private void LogoLabel_Click(object sender, EventArgs e)
        {
            // Mono throws when the host has no URL opener; the right double-click must still reach its handler.
            try {
                Process.Start(this.UrlLabel.Text);
            } catch (Win32Exception) {
            }
        }

        private void SCAboutDialog_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor, so this sees the translated text; without a {year}
            // placeholder Replace leaves the text unchanged.
            CopyrightLabel.Text = CopyrightLabel.Text.Replace("{year}", DateTime.Now.Year.ToString());
        }

        private void LogoLabel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a right-button double-click starts the voice check.
            if (e.Button == MouseButtons.Right && e.Clicks == 2) {
                worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                worker.WorkerReportsProgress = true;

                // The list is built here, not in InitializeComponent, so the dialog shows none of
                // it unless the check is asked for.
                voiceCheckList = new ListBox();
                voiceCheckList.Font = new Font(FontFamily.GenericMonospace, 8.5f);
                voiceCheckList.Location = new Point(10, 10);
                // The list covers nearly the whole form and hides the normal About content.
                voiceCheckList.Size = new Size(this.Size.Width - 20, this.Size.Height - 30);
                this.Controls.Add(voiceCheckList);
                voiceCheckList.BringToFront();

                // DoWork then runs on a pool thread while the dialog stays responsive.
                worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends; a check that finished without throwing adds no
        /// extra line here.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A check that threw is listed on top like the other lines.
            if (e.Error != null) {
                voiceCheckList.Items.Insert(0, string.Format("Error:{0}", e.Error.Message));
            }
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressChanged runs on the thread that started the worker, so voiceCheckList can be changed
            // here. Inserting at index 0 puts the newest line on top.
            voiceCheckList.Items.Insert(0, (string)e.UserState);
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {       
            // DoWork runs off the UI thread, so all output to the list goes through ReportProgress
            // instead of touching voiceCheckList.
            BabTTS tts = new BabTTS();
            string[] voices = tts.VoiceList;

            string tempPath = Path.GetTempPath();
            string outFile;
            long totalFileSize = 0;
            BabTtsError error;
            int voiceCount = 0;
            int errorCount = 0;

            foreach (string voice in voices) {
                long fileSize = 0;
                // Each voice writes to a temp file named after it, so a later run overwrites the
                // earlier output.
                outFile = Path.Combine(tempPath, voice + ".wav");

                // Voices are tested one after another on the same engine object, each with its own
                // Open call.
                error = tts.Open(voice, BabTtsOpenModes.BabTts_MaximalResources);
                if (error != BabTtsError.E_BABTTS_NOERROR) {
                    errorCount++;
                    // Progress counts only passed voices, so with 3 of 4 passed it reads 75. With
                    // no voices the loop never runs, so no division by zero occurs.
                    worker.ReportProgress(100 * voiceCount / voices.Length, string.Format("Open:{0} error", voice));
                } else {
                    // A failed Write is counted and reported without measuring the file, so Len
                    // stays 0 in the summary.
                    error = tts.Write("#ACA#EVAL#", outFile, BabTtsWriteFlags.WR_EXTENDED_ERR_REPORTING);
                    if (error != BabTtsError.E_BABTTS_NOERROR) {
                        errorCount++;
                        worker.ReportProgress(100 * voiceCount / voices.Length, string.Format("Write:{0} to {1} error", voice, outFile));
                    } else {
                        // Only reached after a successful Write, so the file is expected to exist;
                        // its length decides pass or fail below.
                        fileSize = new FileInfo(outFile).Length;
                        totalFileSize += fileSize;
                        // A file of 128 bytes or fewer counts as a failure even though Write
                        // reported no error.
                        if (fileSize <= 128) {
                            errorCount++;
                            worker.ReportProgress(100 * voiceCount / voices.Length, string.Format("Shortfile:{0} {1} bytes", voice, fileSize));
                        } else {
                            // Only this branch raises voiceCount, so both the progress value and
                            // the n/total in the summary count passing voices only.
                            voiceCount++;
                        }
                    }
                }

                // One summary line per voice, whatever the outcome. {3}/{4} shows passed voices
                // over total, e.g. "  2/5". Err shows the last error code, and Len stays 0 if no
                // file was measured.
                worker.ReportProgress(100 * voiceCount / voices.Length, string.Format("Voice:{0,14} Len:{1,6} {3,3}/{4} Err:{2}", voice, fileSize, error, voiceCount, voices.Length));
            }
            
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, not during
            // finalization, and then lets Form release its own resources.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. CloseButton has DialogResult Cancel and is the form's CancelButton, so
        /// Esc also closes the dialog. LogoLabel gets both the Click and the MouseDoubleClick
        /// handlers, and the form's Load event is wired to fill in the year.
        /// </summary>
        private void InitializeComponent()
        {
            this.LogoLabel = new Label();
            this.CloseButton = new Button();
            this.UrlLabel = new LinkLabel();
            this.CopyrightLabel = new Label();
            this.ApplicationNameLabel = new Label();
            this.AboutLameLabel = new Label();
            this.versionLabel = new Label();
            this.SuspendLayout();
            // 
            // LogoLabel
            // 
            this.LogoLabel.BorderStyle = BorderStyle.Fixed3D;
            this.LogoLabel.Cursor = Cursors.Hand;
            this.LogoLabel.Image = global::BriteNia.SpeechCreator.Properties.Resources.welderia_logo;
            this.LogoLabel.ImeMode = ImeMode.NoControl;
            this.LogoLabel.Location = new Point(55, 36);
            this.LogoLabel.Name = "LogoLabel";
            this.LogoLabel.Size = new Size(200, 65);
            this.LogoLabel.TabIndex = 1;
            this.LogoLabel.Click += new EventHandler(this.LogoLabel_Click);
            this.LogoLabel.MouseDoubleClick += new MouseEventHandler(this.LogoLabel_MouseDoubleClick);
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = DialogResult.Cancel;
            this.CloseButton.ImeMode = ImeMode.NoControl;
            this.CloseButton.Location = new Point(317, 142);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(70, 27);
            this.CloseButton.TabIndex = 0;
            this.CloseButton.Text = "&Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new EventHandler(this.CloseButton_Click);
            // 
            // UrlLabel
            // 
            this.UrlLabel.AutoSize = true;
            this.UrlLabel.ImeMode = ImeMode.NoControl;
            this.UrlLabel.Location = new Point(274, 82);
            this.UrlLabel.Name = "UrlLabel";
            this.UrlLabel.Size = new Size(161, 13);
            this.UrlLabel.TabIndex = 3;
            this.UrlLabel.TabStop = true;
            this.UrlLabel.Text = "http://www.speech-vendor.example/";
            this.UrlLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.UrlLabel_LinkClicked);
            // 
            // CopyrightLabel
            // 
            this.CopyrightLabel.AutoSize = true;
            this.CopyrightLabel.ImeMode = ImeMode.NoControl;
            this.CopyrightLabel.Location = new Point(274, 59);
            this.CopyrightLabel.Name = "CopyrightLabel";
            this.CopyrightLabel.Size = new Size(179, 13);
            this.CopyrightLabel.TabIndex = 2;
            this.CopyrightLabel.Text = "Copyright BriteNia 2012-2013";
            this.CopyrightLabel.Click += new EventHandler(this.CopyrightLabel_Click);
            // 
            // ApplicationNameLabel
            // 
            this.ApplicationNameLabel.AutoSize = true;
            this.ApplicationNameLabel.ImeMode = ImeMode.NoControl;
            this.ApplicationNameLabel.Location = new Point(274, 36);
            this.ApplicationNameLabel.Margin = new Padding(0);
            this.ApplicationNameLabel.Name = "ApplicationNameLabel";
            this.ApplicationNameLabel.Size = new Size(78, 13);
            this.ApplicationNameLabel.TabIndex = 1;
            this.ApplicationNameLabel.Text = "SpeechCreator";
            // 
            // AboutLameLabel
            // 
            this.AboutLameLabel.AutoSize = true;
            this.AboutLameLabel.Location = new Point(274, 116);
            this.AboutLameLabel.Name = "AboutLameLabel";
            this.AboutLameLabel.Size = new Size(0, 13);
            this.AboutLameLabel.TabIndex = 4;
            // 
            // versionLabel
            // 
            this.versionLabel.Location = new Point(352, 36);
            this.versionLabel.Margin = new Padding(0);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new Size(74, 13);
            this.versionLabel.TabIndex = 5;
            this.versionLabel.Text = "&&&";
            // 
            // SCAboutDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new Size(469, 189);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.AboutLameLabel);
            this.Controls.Add(this.LogoLabel);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.UrlLabel);
            this.Controls.Add(this.CopyrightLabel);
            this.Controls.Add(this.ApplicationNameLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SCAboutDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About SpeechCreator";
            this.Load += new EventHandler(this.SCAboutDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
