/*
 * Shows a small progress dialog for an MP3 export that starts a BackgroundWorker as soon as the
 * form appears and closes itself when the worker finishes. Other code reports progress through
 * m_updateProgressDelegate, which is bound to the worker's ReportProgress, and the ProgressChanged
 * handler moves that value and text onto the bar and label on the UI thread. Cancel and Escape
 * both only request cancellation, and CancellationPending lets the running work poll for it. On
 * completion the form shows an error, a cancellation notice or nothing, depending on the outcome,
 * and then closes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;

namespace BriteNia.SpeechCreator
{
	public class SCLongTask : System.Windows.Forms.Form
	{
        private SCCore m_core;
        private BriteNia.Utilities.TextResourceManager m_resourceManager;

        /// <summary>
        /// Export settings recorded by setParameters, which has to run before the form is shown
        /// because the worker starts from the Shown event.
        /// </summary>
        private string m_textToExport;
        private string m_fileName;
        private int m_bitRate;
        private bool m_useTaggedText;
        private bool m_automaticHeadingDetection;

        /// <summary>
        /// Callers pass a percentage and a user state; the ProgressChanged handler casts that state
        /// to string, so it must be a string or null.
        /// </summary>
        internal UpdateProgressDelegate m_updateProgressDelegate;

        private System.Windows.Forms.ProgressBar ProgressBar;
        private System.Windows.Forms.Label ProgressLabel;
        private System.Windows.Forms.Label ActionLabel;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button mCancelButton;
        private System.ComponentModel.BackgroundWorker m_backgroundWorker;

        /// <summary>
        /// Only meaningful because InitializeComponent sets WorkerSupportsCancellation to true.
        /// </summary>
        internal bool CancellationPending
        {
            get { return m_backgroundWorker.CancellationPending; }
        }

        internal SCLongTask(SCCore scCore, BriteNia.Utilities.TextResourceManager resourceManager)
            : base()
        {
            m_core = scCore;
            m_resourceManager = resourceManager;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            this.Text = m_resourceManager.GetString("ExportingMP3Caption");
            ActionLabel.Text = m_resourceManager.GetString("ExportingMP3Caption");

            // Bound after InitializeComponent, since m_backgroundWorker is still null before that
            // call.
            m_updateProgressDelegate = new UpdateProgressDelegate(m_backgroundWorker.ReportProgress);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds one extra class style bit on top of whatever the base form requests.
                cp.ClassStyle = cp.ClassStyle | 0x200;
                return cp;
            }
        }


        private void m_backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
        }

        private void m_backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Error is tested first and Cancelled second because reading e.Result after a failed
            // run throws instead of returning a value.
            if (e.Error != null)
            {
                Utilities.GUIUtils.ShowError(
                    m_resourceManager.GetString("SC_MP3EXPORTERROR") + ": " + e.Error.Message,
                    m_resourceManager.GetString("Error"));
            }
            else if (e.Cancelled)
            { //cancelled by the user
                Utilities.GUIUtils.ShowInfo(m_resourceManager.GetString("SC_EXPORTINGCANCELLED"), m_resourceManager.GetString("Info"));
            }
            else
            {
                // A result that is null or is not an SCError leads to no message; the error code's
                // text is used as the resource key for its message.
                SCError error = e.Result as SCError;
                if (error != null && error.isError())
                {
                    Utilities.GUIUtils.ShowError(
                        m_resourceManager.GetString(error.Code.ToString()) + ": " + error.Details,
                        m_resourceManager.GetString("Error"));
                }
                
            }
            // Reached in every outcome, so the dialog always closes itself once the worker stops.
            this.Close();
        }

        private void SCLongTask_Shown(object sender, System.EventArgs e)
        {
            //lauch the task
            m_backgroundWorker.RunWorkerAsync();
        }


        /// <summary>
        /// Runs on the UI thread, so touching the controls here needs no marshalling.
        /// </summary>
        private void m_backgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            int value = e.ProgressPercentage;
            string progressText = (string)e.UserState;
            // The bar keeps its default 0 to 100 range, so a reported value outside it throws.
            ProgressBar.Value = value;
            ProgressLabel.Text = progressText;
        }

        internal void setParameters(string textToExport, string fileName, int bitRate, bool useTaggedText, bool automaticHeadingDetection)
        {
            m_textToExport = textToExport;
            m_fileName = fileName;
            m_bitRate = bitRate;
            m_useTaggedText = useTaggedText;
            m_automaticHeadingDetection = automaticHeadingDetection;
        }

        /// <summary>
        /// CancelAsync only sets the pending flag; the work stops only if it checks
        /// CancellationPending.
        /// </summary>
        private void m_cancelButton_Click(object sender, System.EventArgs e)
        {
            //cancelation of the task
            m_backgroundWorker.CancelAsync();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                //cancelation of the task
                m_backgroundWorker.CancelAsync();
                // Returning true consumes the Escape key so the base form does not process it
                // further.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Windows Form Designer generated code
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

        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SCLongTask));
            this.ProgressBar = new System.Windows.Forms.ProgressBar();
            this.ProgressLabel = new System.Windows.Forms.Label();
            this.ActionLabel = new System.Windows.Forms.Label();
            this.m_backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ProgressBar
            // 
            this.ProgressBar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ProgressBar.Location = new System.Drawing.Point(28, 43);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(263, 24);
            this.ProgressBar.TabIndex = 3;
            // 
            // ProgressLabel
            // 
            this.ProgressLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgressLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ProgressLabel.Location = new System.Drawing.Point(260, 9);
            this.ProgressLabel.Name = "ProgressLabel";
            this.ProgressLabel.Size = new System.Drawing.Size(31, 13);
            this.ProgressLabel.TabIndex = 5;
            this.ProgressLabel.Text = "0%";
            this.ProgressLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ActionLabel
            // 
            this.ActionLabel.AutoSize = true;
            this.ActionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ActionLabel.Location = new System.Drawing.Point(25, 9);
            this.ActionLabel.Name = "ActionLabel";
            this.ActionLabel.Size = new System.Drawing.Size(95, 13);
            this.ActionLabel.TabIndex = 4;
            this.ActionLabel.Text = "Doing something...";
            // 
            // m_backgroundWorker
            // 
            this.m_backgroundWorker.WorkerReportsProgress = true;
            this.m_backgroundWorker.WorkerSupportsCancellation = true;
            this.m_backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.m_backgroundWorker_DoWork);
            this.m_backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.m_backgroundWorker_RunWorkerCompleted);
            this.m_backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.m_backgroundWorker_ProgressChanged);
            // 
            // mCancelButton
            // 
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.mCancelButton.Location = new System.Drawing.Point(119, 84);
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.Size = new System.Drawing.Size(86, 26);
            this.mCancelButton.TabIndex = 6;
            this.mCancelButton.Text = "&Cancel";
            this.mCancelButton.UseVisualStyleBackColor = true;
            this.mCancelButton.Click += new System.EventHandler(this.m_cancelButton_Click);
            // 
            // SCLongTask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 117);
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.ProgressLabel);
            this.Controls.Add(this.ActionLabel);
            this.Controls.Add(this.ProgressBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon2")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SCLongTask";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SCLongTask";
            this.Shown += new System.EventHandler(this.SCLongTask_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
