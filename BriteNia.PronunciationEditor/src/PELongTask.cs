/*
 * Shows a modal progress window while one long dictionary task runs on a BackgroundWorker:
 * emptying the dictionary, scanning an import file, or finishing an import. The caller sets
 * Action, which also sets the caption and labels, and passes the matching parameters before the
 * form is shown. The Shown event starts the worker. DoWork calls PECore with a delegate that
 * forwards to ReportProgress, and ProgressChanged moves the bar on the UI thread.
 * RunWorkerCompleted reports problems, keeps the scan results and the Continue flag, then closes
 * the form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BriteNia.Utilities;

namespace BriteNia.PronunciationEditor
{
	
	public class PELongTask : Form
	{
		// Private Member's Var.:
		private PECore m_core = null;
		private System.ComponentModel.IContainer components = null;
		private Label ActionLabel;
		private Label ProgressLabel;
		private ProgressBar ProgressBar;
		private System.ComponentModel.BackgroundWorker m_backgroundWorker;
		/// <summary>
		/// Looks up captions and messages by key; error messages use the error code's enum name as
		/// the key.
		/// </summary>
		private TextResourceManager m_resourceManager;
		
		private string m_fileName;
		private List<PEEntry> m_entriesList;
		private Dictionary<string, PEConflict> m_conflictsList;
		/// <summary>
		/// Lets PECore methods report progress without knowing about the worker. They call it from
		/// the worker thread, and BackgroundWorker raises ProgressChanged on the UI thread.
		/// </summary>
		private UpdateProgressDelegate m_updateProgressDelegate;
		/// <summary>
		/// Stays null unless a scan has completed, since only the PE_SCANIMPORT branch of
		/// RunWorkerCompleted assigns it.
		/// </summary>
		private object[] m_results = null;
		internal object[] Results
		{
			get{return m_results;}
		}
		/// <summary>
		/// Starts true and is cleared only when a scan ends with an error (not a warning).
		/// </summary>
		private bool m_continue;
		internal bool Continue
		{
			get{return m_continue;}
		}
		private PELongTaskEnum m_action;
		internal PELongTaskEnum Action
		{
			// Needs the resource manager and the controls, so it works only after the constructor.
			// Any other enum value is just stored, and the texts stay unchanged.
			set
			{
				this.m_action = value;
				if(PELongTaskEnum.PE_EMPTYDICTIONARY==this.m_action)
				{
					ProgressLabel.Text = "0";
					ActionLabel.Text = this.m_resourceManager.GetString("TitleEmptyDicProgress");
					this.Text = this.m_resourceManager.GetString("TitleEmptyDicProgress");
				}
				else if(PELongTaskEnum.PE_SCANIMPORT==this.m_action)
				{
					ProgressLabel.Text = "0";
					ActionLabel.Text = this.m_resourceManager.GetString("TitleScanImportDicProgress");
					this.Text = this.m_resourceManager.GetString("TitleScanImportDicProgress");
				}
				else if(PELongTaskEnum.PE_DOIMPORT==this.m_action)
				{
					ProgressLabel.Text = "0";
					ActionLabel.Text = this.m_resourceManager.GetString("TitleImportDicProgress");
					this.Text = this.m_resourceManager.GetString("TitleImportDicProgress");
				}
			}
			get{return m_action;}
		}

		internal PELongTask(PECore peCore, TextResourceManager resourceManager)
		{
			this.m_core = peCore;
			this.m_resourceManager = resourceManager;

			InitializeComponent();
			
			// Must follow InitializeComponent, because the worker is created there.
			this.m_updateProgressDelegate = new UpdateProgressDelegate(this.m_backgroundWorker.ReportProgress);

			this.m_continue = true;

			this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
		}
		
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams ret = base.CreateParams;
				// The user cannot close the form while work is running; the form closes itself in
				// RunWorkerCompleted.
				ret.ClassStyle = ret.ClassStyle | 0x200; //0x200 -> CS_NOCLOSE
				return ret;
			}
		}
		
		/// <summary>
		/// Runs on a thread-pool thread, so it must not touch controls. It reads only the fields
		/// set before the form was shown. e.Result is a PEError for empty and import, and an
		/// object[] for scan.
		/// </summary>
		private void m_backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			switch(this.m_action)
			{
				case PELongTaskEnum.PE_EMPTYDICTIONARY:
					PEError emptyError = this.m_core.EmptyDictionary(this.m_updateProgressDelegate);
					e.Result = emptyError;
					break;
					
				case PELongTaskEnum.PE_DOIMPORT:
					PEError importError = new PEError(PEErrorEnum.PE_NOERROR,"");
					// The flag chooses between the two core import routines; the scan branch below
					// makes the same choice for .txt files.
					if(this.m_core.m_bFORCE_OLD_IMPORTEXPORT)
					{
						importError =  this.m_core.FinishImport(this.m_entriesList, this.m_conflictsList, this.m_updateProgressDelegate);
					}
					else
					{
						importError = this.m_core.FinishImportDictman8(this.m_entriesList, this.m_conflictsList, this.m_updateProgressDelegate);
					}
					e.Result = importError;
					break;
					
				case PELongTaskEnum.PE_SCANIMPORT:

					// With an unsupported extension these stay empty, and the result carries
					// PE_IMPORTINGERROR.
					List<PEEntry> entriesList = new List<PEEntry>();
					Dictionary<string, PEConflict> conflictsList = new Dictionary<string,PEConflict>();
					List<string> literalTranscriptionsList = new List<string>();
					
					// For example, "Words.TXT" gives ".txt", which takes the text branch.
					string extension = Path.GetExtension(this.m_fileName).ToLower();
					
					// The extension is compared in lower case, and only these three extensions
					// reach a scanner; any other is reported as an import error.
					PEError scanError = new PEError(PEErrorEnum.PE_IMPORTINGERROR, "");
					if(extension == ".dic" || extension == ".ldi")
					{
						scanError = this.m_core.ScanImportDic(this.m_fileName, out entriesList, out conflictsList, out literalTranscriptionsList, this.m_updateProgressDelegate);
					}
					else if(extension == ".txt")
					{
						if(this.m_core.m_bFORCE_OLD_IMPORTEXPORT)
						{
							scanError = this.m_core.ScanImportTxt(this.m_fileName, out entriesList, out conflictsList, out literalTranscriptionsList, this.m_updateProgressDelegate);
						}
						else
						{
							scanError = this.m_core.ScanImportTxtDictman8(this.m_fileName, out entriesList, out conflictsList, out literalTranscriptionsList, this.m_updateProgressDelegate);
						}
					}
					// Callers read Results by position: 0 entries, 1 conflicts, 2 literal transcriptions,
					// 3 the scan error. Keep this order in step with RunWorkerCompleted.
					e.Result = new object[]{entriesList, conflictsList, literalTranscriptionsList, scanError};
					break;
			}
			
		}
		
		/// <summary>
		/// Runs on the UI thread after DoWork returns, and the result is cast back according to
		/// m_action.
		/// </summary>
		private void m_backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			PEError thisError;
			switch(this.m_action)
			{
				case PELongTaskEnum.PE_EMPTYDICTIONARY:				
					thisError = e.Result as PEError;
					if(thisError.isError())
					{
						GUIUtils.ShowError(this.m_resourceManager.GetString(thisError.Code.ToString()), this.m_resourceManager.GetString("Error"));
					}
					break;
					
				case PELongTaskEnum.PE_DOIMPORT:
					thisError = e.Result as PEError;
					if(thisError.isError())
					{
						GUIUtils.ShowError(this.m_resourceManager.GetString(thisError.Code.ToString()), this.m_resourceManager.GetString("Error"));
					}
					break;
					
				case PELongTaskEnum.PE_SCANIMPORT:
					this.m_results = e.Result as object[];
					// The warning is checked first, so a warning is shown and m_continue stays
					// true. Only the error message has the details appended.
					PEError scanError = this.m_results[3] as PEError;
					if(scanError.isWarning())
					{
						GUIUtils.ShowWarning(this.m_resourceManager.GetString(scanError.Code.ToString()), this.m_resourceManager.GetString("Warning"));
					}
					else if(scanError.isError())
					{
						GUIUtils.ShowError(this.m_resourceManager.GetString(scanError.Code.ToString()) + scanError.Details, this.m_resourceManager.GetString("Error"));
						this.m_continue = false;
					}
					break;
			}
			this.Close();
		}
		
		private void PELongTask_Shown(object sender, EventArgs e)
		{
			// Starting here, rather than in the constructor, means the window is visible before
			// progress arrives. Shown fires once, so RunWorkerAsync is not called while the worker
			// is busy.
			this.m_backgroundWorker.RunWorkerAsync();
		}
		
		private void m_backgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			// UserState must be a string. The percentage must lie within the bar's
			// Minimum..Maximum, or setting Value throws.
			int progress = e.ProgressPercentage;
			string progressText = (string)e.UserState;
			ProgressBar.Value = progress;
			ProgressLabel.Text = progressText;
		}

		/// <summary>
		/// Must be called before the form is shown with PE_DOIMPORT. The caller's collections are
		/// stored as given, not copied.
		/// </summary>
		internal void setDoImportParameters(List<PEEntry> entries, Dictionary<string, PEConflict> conflicts)
		{
			this.m_entriesList = entries;
			this.m_conflictsList = conflicts;
		}
		
		/// <summary>
		/// Must be called before the form is shown with PE_SCANIMPORT; the extension of this path
		/// selects the scanner.
		/// </summary>
		internal void setScanImportParameters(string fileName)
		{
			this.m_fileName = fileName;
		}
		
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PELongTask));
            this.ActionLabel = new System.Windows.Forms.Label();
            this.ProgressLabel = new System.Windows.Forms.Label();
            this.ProgressBar = new System.Windows.Forms.ProgressBar();
            this.m_backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // ActionLabel
            // 
            resources.ApplyResources(this.ActionLabel, "ActionLabel");
            this.ActionLabel.Name = "ActionLabel";
            // 
            // ProgressLabel
            // 
            resources.ApplyResources(this.ProgressLabel, "ProgressLabel");
            this.ProgressLabel.Name = "ProgressLabel";
            // 
            // ProgressBar
            // 
            resources.ApplyResources(this.ProgressBar, "ProgressBar");
            this.ProgressBar.Name = "ProgressBar";
            // 
            // m_backgroundWorker
            // 
            this.m_backgroundWorker.WorkerReportsProgress = true;
            this.m_backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.m_backgroundWorker_DoWork);
            this.m_backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.m_backgroundWorker_RunWorkerCompleted);
            this.m_backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.m_backgroundWorker_ProgressChanged);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ProgressBar);
            this.Controls.Add(this.ProgressLabel);
            this.Controls.Add(this.ActionLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PELongTask";
            this.ShowIcon = false;
            this.Shown += new System.EventHandler(this.PELongTask_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
	}
}
