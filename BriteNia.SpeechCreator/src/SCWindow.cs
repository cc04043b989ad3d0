/*
 * The main editor window of a text-to-speech program. The user types or opens text in a rich text
 * box, picks a voice and a rate, and plays, pauses or stops speech through an SCCore instance
 * created when the form loads. A three-way control state (stop, playing, pause) is held in
 * CurrentState, whose setter re-enables the controls through SetPlayButtons. During playback the
 * core calls WordFinishedPlaying and TextEndPlaying, which may run off the UI thread and marshal
 * with Invoke to HighlightText and SetStop. Those paint the spoken word yellow and later restore
 * the user's selection, with m_isUpdating muting TextChanged meanwhile. The rest handles files,
 * the save prompt, undo, options and launching external tools.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using BriteNia.BabTTSNet;
using BriteNia.Utilities;

namespace BriteNia.SpeechCreator {
    public partial class SCWindow : System.Windows.Forms.Form {
		private bool m_bRTL;

        /// <summary>
        /// Loads the user-interface strings; the constructor exits the process if its two files
        /// cannot be read.
        /// </summary>
        private TextResourceManager m_resourceManager;
        /// <summary>
        /// Empty means the document is untitled, so Save falls through to Save As and the title
        /// shows the localized "Untitled".
        /// </summary>
        private string m_currentFileName = "";
        
        private SCOptionsManager m_optionsManager;
        private SCCore m_core;
        
        /// <summary>
        /// Set by every TextChanged, including programmatic Text assignments, so loaders and New
        /// must clear it after they assign the text.
        /// </summary>
        private bool m_needsSaving;
        
        /// <summary>
        /// Start and length of the spoken selection. HighlightText offsets word positions by the
        /// start, and SetStop restores this selection; both are 0 when the whole text is spoken.
        /// </summary>
        private int m_currentSelectionStart;
        private int m_currentSelectionLength;
        /// <summary>
        /// Range last painted yellow by HighlightText, cleared again on the next word and in
        /// SetStop.
        /// </summary>
        private int m_oldSelectionStart;
        private int m_oldSelectionLength;

        /// <summary>
        /// True while HighlightText or SetStop reformat the text, so MainTextBox_TextChanged
        /// ignores those edits and does not mark the document dirty.
        /// </summary>
        private bool m_isUpdating;

        private SCLongTask m_exportMP3Task;

        /// <summary>
        /// 1 after a balloon tip is requested, 2 once it has been shown, 0 when none is pending.
        /// Only state 2 lets BalloonTipClosed hide the tray icon.
        /// </summary>
        private int m_notificationState;
		
		/// <summary>
		/// Signature used to Invoke CallUpdateProgress on the UI thread; the boxed arguments must
		/// be ints and the returned object is a boxed bool.
		/// </summary>
		internal delegate bool CallUpdateProgressDelegate( int position, int length );

        #region Ui States
        private SCControlStates m_currentState;
        /// <summary>
        /// Every assignment, even of the same value, reapplies the enabled state of all transport,
        /// file and edit controls.
        /// </summary>
        private SCControlStates CurrentState {
            get { return m_currentState; }
            set { 
                m_currentState = value;
                SetPlayButtons();
            }
        }
        #endregion
        
        /// <summary>
        /// Path read from ToolsHelpFile.conf; Help &gt; Contents does nothing when it is null or
        /// empty.
        /// </summary>
        private string m_helpFileName;
        
        internal SCWindow()
        {
            // Relative paths here resolve against the process working directory, not the
            // executable's folder.
            m_resourceManager = new TextResourceManager();
            bool ok = m_resourceManager.Init(".\\Localization.conf", ".\\SpeechCreatorLocal.xml");
            if (!ok) {
				GUIUtils.ShowError("Error initializing the user interface. Check your installation files", "Application will exit");
                Environment.Exit(-1);
            }

            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
			
			// Mirrors the UI culture's reading direction onto the form layout.
			if(Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft){
				this.RightToLeft = RightToLeft.Yes;
				this.RightToLeftLayout = true;
				m_bRTL = true;
            } else {
				this.RightToLeft = RightToLeft.No;
				this.RightToLeftLayout = false;
				m_bRTL = false;
            }
            
            m_resourceManager.TranslateTexts(this);
            
            string iniFileName = "ToolsHelpFile.conf";
            string appDir = Environment.CurrentDirectory;
            string appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            appDataDir = appDir;
            // The ini file is looked up in the working directory. Its HelpFile value then has
            // environment placeholders expanded against that directory.
            var iniFileManager = new IniFileManager(appDir, appDataDir, iniFileName);
            m_helpFileName = iniFileManager.IniReadValue("\\", "HelpFile");
            m_helpFileName = FileUtils.ReplaceEnvironment(m_helpFileName, appDir);
            
            // The designer font and color are passed as defaults; whatever the options manager
            // returns replaces them on the text box.
            m_optionsManager = new SCOptionsManager(appDir, MainTextBox.Font, MainTextBox.ForeColor);
            MainTextBox.Font = m_optionsManager.CurrentFont;
            MainTextBox.ForeColor = m_optionsManager.CurrentColor;
            // Setting Checked to true raises UseTaggedTextCheckBox_CheckedChanged, which writes
            // the option back and checks the matching menu item, keeping the two in step.
            UseTaggedTextCheckBox.Checked = m_optionsManager.UseTaggedText;
            m_currentSelectionStart = 0;
            m_currentSelectionLength = 0;
            m_isUpdating = false;

            ToolStripSeparator11.Visible = true;
            LoadDemoTextToolStripMenuItem.Visible = true;
            ToolStripSeparator8.Visible = false;
            ExportMP3ToolStripMenuItem.Visible = false;
            ExportMP3Button.Visible = false;
            // Applied last, after the text box is set up. Since the box is empty, Play and Export
            // start disabled.
            CurrentState = SCControlStates.STATE_STOP;
        }
        
        private void SCWindow_Load(object sender, EventArgs e) {
            SCError error;
            // The core receives this window and may call back into it, so it is created at Load
            // rather than in the constructor.
            m_core = new SCCore(this, out error);
            if (error.isError()) {
                GUIUtils.ShowError(m_resourceManager.GetString(error.Code.ToString()) + ": " + error.Details, m_resourceManager.GetString("Error"));
                Environment.Exit(-1);
            }

            List<SCVoiceData> voices = m_core.LoadVoiceData();
            // A voice list with no entries is fatal: the combo box and the fallback to item 0
            // below both rely on at least one voice.
            if (voices.Count == 0) {
                GUIUtils.ShowError(m_resourceManager.GetString("SC_NOVOICESERROR"), m_resourceManager.GetString("Error"));
                Environment.Exit(-1);
            }
            // The saved voice is read before the list is filled: adding the first voice selects
            // it, and its handler saves it as the default voice.
            string initialVoice = m_core.GetInitialVoice(voices, m_optionsManager.DefaultVoice);
            foreach (SCVoiceData voiceData in voices) {
                sCVoiceDataBindingSource.Add(voiceData);
            }
            
            // The voice is switched even if adding items already triggered a selection. An error
            // is only reported after the velocity is read, and then the process exits.
            SCError voiceError = m_core.ChangeVoice(initialVoice);
            
            try {
            	// NumericUpDown throws when the value is outside 33 to 300. The exception is
            	// swallowed, so the control keeps its previous value. An in-range value raises
            	// ValueChanged and is sent back to the core.
            	VelocityUpDown.Value = m_core.CurrentVelocity;
            } catch(Exception) {
            }
            
            if (voiceError.isError()) {
                GUIUtils.ShowError(m_resourceManager.GetString(voiceError.Code.ToString()), m_resourceManager.GetString("Error"));
                Environment.Exit(-1);
            }

            // Match is case-insensitive. Setting SelectedValue looks up the VoiceName ValueMember
            // and raises SelectedIndexChanged, which changes the voice again and stores it as the
            // default.
            bool foundDefaultVoice = false;
            foreach (SCVoiceData voice in VoiceSelectionComboBox.Items) {
                if (String.Compare(voice.VoiceName, initialVoice, true) == 0) {
                    VoiceSelectionComboBox.SelectedValue = voice.VoiceName;
                    foundDefaultVoice = true;
                    break;
                }
            }
            if (!foundDefaultVoice) {
                // If the stored voice no longer exists, the first voice is taken; the list is
                // known to be non-empty here.
                VoiceSelectionComboBox.SelectedValue = ((SCVoiceData)VoiceSelectionComboBox.Items[0]).VoiceName;
            }
            
            SetWindowTitle();
            
            notifyIcon1.Visible = false;
            notifyIcon1.Icon = this.Icon;
            notifyIcon1.Text = "SpeechCreator";
         
            // Help entries and their separators are hidden at startup, though the Contents handler
            // stays wired.
            ContentsToolStripMenuItem.Visible = false;
            ToolStripSeparator5.Visible = false;
            ToolStripSeparator1.Visible = false;
            HelpToolStripButton.Visible = false;
        }

        /// <summary>
        /// The playing branch locks editing, files, options and voice controls and leaves only
        /// Pause and Stop. The pause branch touches only the transport buttons and ReadOnly, so
        /// everything else keeps the disabled values set while playing, since pause is only entered
        /// from playing.
        /// </summary>
        private void SetPlayButtons() {
            if (CurrentState == SCControlStates.STATE_PLAYING) {
                StopButton.Enabled = true;
                PauseButton.Enabled = true;
                PlayButton.Enabled = false;
                StopToolStripMenuItem.Enabled = true;
                PauseToolStripMenuItem.Enabled = true;
                PlayToolStripMenuItem1.Enabled = false;
                MainTextBox.ReadOnly = true;
                NewToolStripMenuItem.Enabled = false;
                NewToolStripButton.Enabled = false;
                OpenToolStripMenuItem.Enabled = false;
                OpenToolStripButton.Enabled = false;
                SaveToolStripMenuItem.Enabled = false;
                SaveToolStripButton.Enabled = false;
                SaveAsToolStripMenuItem.Enabled = false;
                ExportMP3ToolStripMenuItem.Enabled = false;
                ExportMP3Button.Enabled = false;
            	SelectAllToolStripMenuItem.Enabled = false;
                CopyToolStripButton.Enabled = false;
                CopyToolStripMenuItem.Enabled = false;
                CutToolStripButton.Enabled = false;
                CutToolStripMenuItem.Enabled = false;
                PasteToolStripButton.Enabled = false;
                PasteToolStripMenuItem.Enabled = false;
                FontToolStripMenuItem.Enabled = false;
                AutomaticHeadingDetectionToolStripMenuItem.Enabled = false;
                UseTaggedTextToolStripMenuItem.Enabled = false;
                UseTaggedTextCheckBox.Enabled = false;
                PronunciationEditorToolStripMenuItem.Enabled = false;
                VoiceManagerToolStripMenuItem.Enabled = false;
                VoiceSelectionComboBox.Enabled = false;
                VelocityUpDown.Enabled = false;
            } else if (CurrentState == SCControlStates.STATE_STOP ) {
                // Uses the untrimmed length, so whitespace-only text enables Play here but
                // TextChanged disables it again on the next edit.
                if (MainTextBox.Text.Length > 0) {
                    PlayButton.Enabled = true;
                    PlayToolStripMenuItem1.Enabled = true;
                } else {
                    PlayButton.Enabled = false;
                    PlayToolStripMenuItem1.Enabled = false;
                }
                PauseButton.Enabled = false;
                StopButton.Enabled = false;
                PauseToolStripMenuItem.Enabled = false;
                StopToolStripMenuItem.Enabled = false;
                MainTextBox.ReadOnly = false;
                NewToolStripMenuItem.Enabled = true;
                NewToolStripButton.Enabled = true;
                OpenToolStripMenuItem.Enabled = true;
                OpenToolStripButton.Enabled = true;
                SaveToolStripMenuItem.Enabled = true;
                SaveToolStripButton.Enabled = true;
                SaveAsToolStripMenuItem.Enabled = true;
                if (MainTextBox.TextLength > 0) {
                    ExportMP3ToolStripMenuItem.Enabled = true;
                    ExportMP3Button.Enabled = true;
                } else {
                    ExportMP3ToolStripMenuItem.Enabled = false;
                    ExportMP3Button.Enabled = false;
                }
            	SelectAllToolStripMenuItem.Enabled = true;
                // Cut and Copy follow the current selection; MainTextBox_SelectionChanged keeps
                // them updated afterwards.
                if (MainTextBox.SelectionLength > 0) {
                    CopyToolStripButton.Enabled = true;
                    CopyToolStripMenuItem.Enabled = true;
                    CutToolStripButton.Enabled = true;
                    CutToolStripMenuItem.Enabled = true;
                } else {
                    CopyToolStripButton.Enabled = false;
                    CopyToolStripMenuItem.Enabled = false;
                    CutToolStripButton.Enabled = false;
                    CutToolStripMenuItem.Enabled = false;
                }
                PasteToolStripButton.Enabled = true;
                PasteToolStripMenuItem.Enabled = true;
                FontToolStripMenuItem.Enabled = true;
                AutomaticHeadingDetectionToolStripMenuItem.Enabled = true;
                UseTaggedTextToolStripMenuItem.Enabled = true;
                UseTaggedTextCheckBox.Enabled = true;
                
                PronunciationEditorToolStripMenuItem.Enabled = true;
                VoiceManagerToolStripMenuItem.Enabled = true;
                VoiceSelectionComboBox.Enabled = true;
                VelocityUpDown.Enabled = true;
            } else if (CurrentState == SCControlStates.STATE_PAUSE) {
                StopButton.Enabled = true;
                PauseButton.Enabled = false;
                PlayButton.Enabled = true;
                StopToolStripMenuItem.Enabled = true;
                PauseToolStripMenuItem.Enabled = false;
                PlayToolStripMenuItem1.Enabled = true;
                MainTextBox.ReadOnly = true;
            }
        }

        /// <summary>
        /// The UI returns to the stop state even if resetting the core failed.
        /// </summary>
        private void StopButton_Click(object sender, EventArgs e) {
            SCError error = m_core.Reset();
            if (error.isError()) {
                GUIUtils.ShowError(m_resourceManager.GetString(error.Code.ToString()), m_resourceManager.GetString("Error"));
            }
            SetStop();
        }
        
        private void PauseButton_Click(object sender, EventArgs e) {
            SCError error = m_core.Pause();
            if (error.isError()) {
                GUIUtils.ShowError(m_resourceManager.GetString(error.Code.ToString()) + ": " + error.Details, m_resourceManager.GetString("Error"));
            }
            // The pause state is entered even when the core reported an error.
            CurrentState = SCControlStates.STATE_PAUSE;
        }

        /// <summary>
        /// From pause this resumes. From stop it starts speaking, with the selection if there is
        /// one, otherwise the whole text. On any core error it returns early and the state is left
        /// unchanged.
        /// </summary>
        private void PlayButton_Click(object sender, System.EventArgs e) {
			if (CurrentState == SCControlStates.STATE_PAUSE) {
                SCError error = m_core.Resume();
                if (error.isError()) {
                    GUIUtils.ShowError(m_resourceManager.GetString(error.Code.ToString()) + ": " + error.Details, m_resourceManager.GetString("Error"));
                    return;
                }
            } else if (CurrentState == SCControlStates.STATE_STOP) {
				string textToSpeak;
                if (MainTextBox.SelectedText.Length == 0) {
                    textToSpeak = MainTextBox.Text;
                    m_currentSelectionStart = 0;
                    m_currentSelectionLength = 0;
                } else {
                    textToSpeak = MainTextBox.SelectedText;
                    m_currentSelectionStart = MainTextBox.SelectionStart;
                    m_currentSelectionLength = MainTextBox.SelectionLength;
                    MainTextBox.SelectionStart = 0;
                    MainTextBox.SelectionLength = 0;
                }
                
                // The tagged-text and heading options are read at the moment of speaking, so
                // toggling them later does not affect a running utterance.
                SCError error = m_core.Speak(textToSpeak, m_optionsManager.UseTaggedText, m_optionsManager.HeadingDetection);
                if (error.isError()) {
                    GUIUtils.ShowError(m_resourceManager.GetString(error.Code.ToString()) + ": " + error.Details, m_resourceManager.GetString("Error"));
                    return;
                }
            }
            CurrentState = SCControlStates.STATE_PLAYING;
		}
        
        private void VoiceSelectionComboBox_DrawItem(object sender, DrawItemEventArgs e) {
            // Index is negative when there is no item to draw, for example while the list is
            // empty.
            if (e.Index < 0) {
                return;
            }
            e.DrawBackground();
            SCVoiceData voiceData = (SCVoiceData)VoiceSelectionComboBox.Items[e.Index];
            string voiceDisplay = voiceData.VoiceDisplay;
            var flagImage = voiceData.FlagImage;
            int width = flagImage.Width;
            int height = flagImage.Height;
            // The flag is drawn at its own size at the left edge, and the text takes the rest of
            // the row. The form's Font is used, not the combo box's.
            Rectangle imageBounds = new Rectangle(e.Bounds.X, e.Bounds.Top, width, height);
            e.Graphics.DrawImage(flagImage, imageBounds);
            Rectangle textBounds = new Rectangle(e.Bounds.X + imageBounds.Width, e.Bounds.Y, e.Bounds.Width - imageBounds.Width, e.Bounds.Height);
            using (SolidBrush brush = new SolidBrush(e.ForeColor))
                e.Graphics.DrawString(voiceDisplay, Font, brush, textBounds);
        }

        private void VoiceSelectionComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			SCVoiceData voiceData = (SCVoiceData)VoiceSelectionComboBox.SelectedItem;
            // SelectedItem can be null while the bound list is changing or empty.
            if (null == voiceData) {
                return;
            }
            SCError error = m_core.ChangeVoice(voiceData.VoiceName);
            
            try {
            	VelocityUpDown.Value = m_core.CurrentVelocity;
            } catch(Exception) {
            }
            
            if (error.isError()) {
                GUIUtils.ShowError(m_resourceManager.GetString(error.Code.ToString()) + ": " + error.Details, m_resourceManager.GetString("Error"));
            }

            // Stored as the default even when the voice change reported an error.
            m_optionsManager.DefaultVoice = voiceData.VoiceName;
            // Only the controls return to the stop state; the core is not reset here.
            if (CurrentState != SCControlStates.STATE_STOP) {
                CurrentState = SCControlStates.STATE_STOP;
            }
        }

        private void MainTextBox_TextChanged(object sender, EventArgs e) {
            if (m_isUpdating) {
                return;
            }
            
            // The length limit is checked on trimmed text, and the text is then cut to
            // maximumTextLength characters. That assignment raises TextChanged again, which
            // re-runs these checks.
            long textLength = MainTextBox.Text.Trim().Length;
            
            if (m_optionsManager.ExceedsMaximumLength(textLength)) {
                GUIUtils.ShowError(m_resourceManager.GetString("FileLimitReached"), m_resourceManager.GetString("Error"));
                MainTextBox.Text = MainTextBox.Text.Substring(0, SCOptionsManager.maximumTextLength);
            }
            // Text that is empty or only whitespace disables Play and Export.
            if (MainTextBox.Text.Trim().Length == 0) {
                PlayButton.Enabled = false;
                PlayToolStripMenuItem1.Enabled = false;
                ExportMP3ToolStripMenuItem.Enabled = false;
                ExportMP3Button.Enabled = false;
            } else {
                PlayButton.Enabled = true;
                PlayToolStripMenuItem1.Enabled = true;
                ExportMP3ToolStripMenuItem.Enabled = true;
                ExportMP3Button.Enabled = true;
            }
            // Only Undo is refreshed on edits; the Redo items are updated by the undo and redo
            // handlers.
            UndoToolStripMenuItem.Enabled = MainTextBox.CanUndo;
            UndoContextStripMenuItem.Enabled = MainTextBox.CanUndo;
            m_needsSaving = true;
        }
        
        /// <summary>
        /// Called by the core at the end of speech. Invoke is synchronous, so the calling thread
        /// waits until the UI thread has run SetStop. The return value is always 0.
        /// </summary>
        internal int TextEndPlaying() {
            m_core.Stopped();
            if (InvokeRequired) {
                this.Invoke(new MethodInvoker(SetStop));
            } else {
                SetStop();
            }
            return 0;
        }
        
        internal void SetStop() {
            CurrentState = SCControlStates.STATE_STOP;
            // As in HighlightText, TextChanged ignores this formatting edit.
            m_isUpdating = true;
            // Clears the last word's yellow background, then restores the user's original
            // selection, or the caret at 0 when the whole text was spoken.
            MainTextBox.Select(m_oldSelectionStart, m_oldSelectionLength);
            MainTextBox.SelectionBackColor = SystemColors.Window;
            MainTextBox.Select(m_currentSelectionStart, m_currentSelectionLength);
            m_isUpdating = false;
        }

        /// <summary>
        /// Called by the core for each spoken unit. The boxed values stay uint because Invoke
        /// matches them against HighlightTextDelegate's parameters. The return value is always 0.
        /// </summary>
        internal int WordFinishedPlaying(BABTTSUNITINFO unitInfo) {
            uint position = unitInfo.dwPos;
            uint length = unitInfo.dwLength;
            object[] argsArray = new object[] { position, length };
            if (InvokeRequired) {
                this.Invoke(new HighlightTextDelegate(HighlightText), argsArray);
            } else {
                HighlightText(position, length);
            }
            return 0;
        }

        private delegate void HighlightTextDelegate(uint position, uint length);

        /// <summary>
        /// Removes the previous highlight and maps the core position through IndexMap when it has
        /// an entry, otherwise it keeps the raw position. It then adds the selection offset, paints
        /// the word yellow and leaves the caret just after it. Example: position 7 mapped to 9 with
        /// offset 25 and length 5 paints characters 34 to 38, and the caret ends at 39.
        /// </summary>
        private void HighlightText(uint position, uint length) {
            m_isUpdating = true;
            MainTextBox.Select(m_oldSelectionStart, m_oldSelectionLength);
            MainTextBox.SelectionBackColor = SystemColors.Window;
            var indexMap = m_core.IndexMap;
            int newPosition = (int)position;
            if (indexMap.ContainsKey((int)position)) {
                newPosition = indexMap[(int)position];
            }
            newPosition += m_currentSelectionStart;
            MainTextBox.Select(newPosition, (int)length);
            MainTextBox.SelectionBackColor = Color.Yellow;
            // Remembered so the next word or SetStop can clear exactly this range.
            m_oldSelectionStart = newPosition;
            m_oldSelectionLength = (int)length;
            MainTextBox.Select(newPosition + (int)length, 0);
            m_isUpdating = false;
        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e) {
			var dialog = new SCAboutDialog(m_resourceManager, m_core);
			dialog.ShowDialog();
        }

        private void FontToolStripMenuItem_Click(object sender, EventArgs e) {
        	m_optionsManager.ChangeFont();
        	MainTextBox.Font = m_optionsManager.CurrentFont;
        	MainTextBox.ForeColor = m_optionsManager.CurrentColor;
        }

        private void OpenToolStripMenuItem_Click(object sender, EventArgs e) {
        	// Aborts when the user cancels the save prompt or a Save As is abandoned.
        	if (!AskSaveCurrent()) {
        		return;
        	}
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "TXT Files|*.txt|RTF Files|*.rtf|All Files|*.*";
 			dialog.Multiselect = false;

			DialogResult result = dialog.ShowDialog();
			if (result == DialogResult.OK) {
				string file = dialog.FileName;
                FileInfo fileInfo = new FileInfo(file);
                // The limit is tested against the file size in bytes, not against characters.
                if (m_optionsManager.ExceedsMaximumLength(fileInfo.Length)) {
                    GUIUtils.ShowError(m_resourceManager.GetString("FileLimitReached"), m_resourceManager.GetString("Error"));
						return;
				}
				string ext  = Path.GetExtension(file);

                // Exact comparison, so an upper-case ".RTF" file is read through the plain-text
                // path.
                if (ext == ".rtf" ) {
            		// RTF
            		try {
                    MainTextBox.LoadFile(file, RichTextBoxStreamType.RichText);
            		} catch(Exception ioex) {
            			GUIUtils.ShowError(m_resourceManager.GetString("ErrorLoadingRtfFile") + ": " + ioex.Message, m_resourceManager.GetString("Error"));
            			// The early return skips the title, velocity and dirty-flag updates below.
            			return; // the document and its file name stay as they were
            		}
            	} else {
    			// text stream
					FileStream inputStream = new FileStream(file, FileMode.Open, FileAccess.Read);
					// The single-argument StreamReader decodes as UTF-8 and honors a byte-order
					// mark. The other branch uses the core's current code page. Closing the reader
					// also closes the FileStream.
					if (m_optionsManager.UnicodeFiles) {
						// unicode UTF-8 file
						var inStream = new StreamReader(inputStream);
						MainTextBox.Text = inStream.ReadToEnd();
						inStream.Close();
					} else {
						// current codepage txt file
                        Encoding enc = Encoding.GetEncoding(m_core.CurrentCodePage);
						var inStream = new StreamReader(inputStream, enc);
						MainTextBox.Text = inStream.ReadToEnd();
						inStream.Close();
                }
				}
                m_currentFileName = file;
            }
            SetWindowTitle();
            // Resetting the rate raises VelocityUpDown_ValueChanged, which sends 100 to the core.
            VelocityUpDown.Value = 100;
            // Loading assigned Text, which raised TextChanged and set the flag, so it is cleared
            // after the load.
            m_needsSaving = false;
        }

        /// <summary>
        /// Returns false when the user cancels or the text was not saved. Callers must then abort the action.
        /// </summary>
        private bool AskSaveCurrent() {
            // A clean document never prompts and always lets the caller continue.
            if (m_needsSaving) {
                DialogResult result = GUIUtils.AskYesNoCancel(m_resourceManager.GetString("AskSaving"), m_resourceManager.GetString("AskSavingCaption"));
                if (result == DialogResult.Yes) {
                    SaveOrSaveAs();
                    return !m_needsSaving; // false when Save As was cancelled
                } else if (result == DialogResult.No) {
                    return true;
                } else if (result == DialogResult.Cancel) {
                    return false;
                }
            }
            return true;
        }
        
        private void SaveOrSaveAs() {
            if (m_currentFileName == "") {
                SaveFileAs();
            } else {
                SaveFile();
            }
        }
        
		/// <summary>
		/// The working directory is moved to the core's directory before the dialog opens.
		/// Cancelling leaves m_currentFileName and m_needsSaving unchanged, which AskSaveCurrent
		/// relies on to detect the cancel.
		/// </summary>
		private void SaveFileAs() {
			Directory.SetCurrentDirectory(m_core.CurrentDirectory);
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "TXT Files|*.txt|RTF Files|*.rtf|All Files|*.*";
			if (m_optionsManager.DefaultOutputDir != "") {
				dialog.InitialDirectory = m_optionsManager.DefaultOutputDir;
			} else {
				dialog.InitialDirectory = m_optionsManager.UserHomeDirectory;
			}
            DialogResult result = dialog.ShowDialog();
			if ( result == DialogResult.OK) {
				m_currentFileName = dialog.FileName;
				SaveFile();
				// The chosen folder becomes the next dialog's starting directory.
				m_optionsManager.DefaultOutputDir = Path.GetDirectoryName(m_currentFileName);
			}
		}
		
		private void SaveFile() {
        	string ext  = Path.GetExtension(m_currentFileName);
        	// RTF keeps the rich formatting. Any other extension is written as plain text with
        	// FileMode.Create, which truncates an existing file.
        	if (ext == ".rtf") {
        		// RTF
        		MainTextBox.SaveFile(m_currentFileName, RichTextBoxStreamType.RichText);
        	} else {
        		// text stream
                FileStream outputStream = new FileStream(m_currentFileName, FileMode.Create, FileAccess.Write);
                // The single-argument StreamWriter writes UTF-8 without a byte-order mark, and
                // closing it flushes and closes the FileStream.
                if(m_optionsManager.UnicodeFiles)
                {
                    // unicode UTF-8 file
                    var outStream = new StreamWriter(outputStream);
                    outStream.Write(MainTextBox.Text);
                    outStream.Close();
                }
                else
                {
                    // current codepage txt file
                    Encoding enc = Encoding.GetEncoding(m_core.CurrentCodePage);
                    var outStream = new StreamWriter(outputStream, enc);
                    outStream.Write(MainTextBox.Text);
                    outStream.Close();
                }
        	}
            m_needsSaving = false;
            SetWindowTitle();
        }

        private void SetWindowTitle() {
        	// Example: for a current file ending in notes.txt the title becomes the app name, " -
        	// ", then "notes.txt".
        	string docName = (m_currentFileName.Length > 0) ? Path.GetFileName(m_currentFileName) : m_resourceManager.GetString("Untitled");
            string appName = m_resourceManager.GetString("SC_APPNAME");
            Text = appName + " - " + docName;
        }

        private void ExportMP3ToolStripMenuItem_Click(object sender, EventArgs e) {
        }

        private void NewToolStripMenuItem_Click(object sender, EventArgs e) {
        	if (!AskSaveCurrent()) {
				return;
            }
            // Text is cleared before the flag is reset, because the TextChanged it raises sets the
            // flag again.
            m_currentFileName = "";
            MainTextBox.Text = "";
            m_needsSaving = false;
            SetWindowTitle();
            VelocityUpDown.Value = 100;
        }

        private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveOrSaveAs();
        }

        private void SaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileAs();
        }

		/// <summary>
		/// The item has no automatic check toggling, so the handler flips Checked itself. The
		/// option receives the new state, computed as the negation of the old one. Example: checked
		/// at start, one click stores false and unchecks.
		/// </summary>
		private void AutomaticHeadingDetectionToolStripMenuItem_Click(object sender, EventArgs e) {
			m_optionsManager.HeadingDetection = !AutomaticHeadingDetectionToolStripMenuItem.Checked;
			AutomaticHeadingDetectionToolStripMenuItem.Checked = !AutomaticHeadingDetectionToolStripMenuItem.Checked;
		}

        private void UseTaggedTextToolStripMenuItem_Click(object sender, EventArgs e) {
			m_optionsManager.UseTaggedText = !UseTaggedTextToolStripMenuItem.Checked;
			UseTaggedTextToolStripMenuItem.Checked = !UseTaggedTextToolStripMenuItem.Checked;
			// Setting the checkbox raises its CheckedChanged, which writes the same value back to
			// the option and menu item.
			UseTaggedTextCheckBox.Checked = m_optionsManager.UseTaggedText;
		}
		
		/// <summary>
		/// Undoes actions named "Unknown" or with an empty name one after another, then one more
		/// named action. The selection is restored and all four undo and redo items are refreshed.
		/// Example: two unnamed actions on top of a typing action take three Undo calls.
		/// </summary>
		private void UndoToolStripMenuItem_Click(object sender, EventArgs e) {
            int start = MainTextBox.SelectionStart;
            int length = MainTextBox.SelectionLength;
            bool fullUndo = true;
			while (fullUndo) {
				bool canUndo = MainTextBox.CanUndo;
				string name = MainTextBox.UndoActionName;
				if (canUndo) {
					if (name == "Unknown" || name == "") {
						MainTextBox.Undo();
						continue;
					}
				}
				fullUndo = false;
			}
			if (MainTextBox.CanUndo) {
				MainTextBox.Undo();
			}
            MainTextBox.Select(start, length);
			UndoToolStripMenuItem.Enabled = MainTextBox.CanUndo;
            UndoContextStripMenuItem.Enabled = MainTextBox.CanUndo;
            RedoToolStripMenuItem.Enabled = MainTextBox.CanRedo;
            RedoContextStripMenuItem.Enabled = MainTextBox.CanRedo;
		}

        private void RedoToolStripMenuItem_Click(object sender, EventArgs e) {
            if (MainTextBox.CanRedo) {
                MainTextBox.Redo();
            }
			UndoToolStripMenuItem.Enabled = MainTextBox.CanUndo;
            UndoContextStripMenuItem.Enabled = MainTextBox.CanUndo;
            RedoToolStripMenuItem.Enabled = MainTextBox.CanRedo;
            RedoContextStripMenuItem.Enabled = MainTextBox.CanRedo;
		}
		
		private void CutToolStripMenuItem_Click(object sender, EventArgs e) {
			// Cut and Copy only act when text is selected, so shortcuts on an empty selection
			// leave the clipboard untouched.
			if (MainTextBox.SelectedText.Length > 0) {
            	MainTextBox.Cut();
            }
		}
		
		private void CopyToolStripMenuItem_Click(object sender, EventArgs e) {
			if (MainTextBox.SelectedText.Length > 0) {
            	MainTextBox.Copy();
            }
		}
		
		private void PasteToolStripMenuItem_Click(object sender, EventArgs e) {
			// Pastes only the plain-text clipboard format, so rich formatting from other programs
			// is dropped.
			MainTextBox.Paste(DataFormats.GetFormat(DataFormats.Text));
		}
		
		private void SelectAllToolStripMenuItem_Click(object sender, EventArgs e) {
			if (MainTextBox.Text.Length == 0) {
				return;
			}
			MainTextBox.Select(0, MainTextBox.TextLength);
		}
		
		private void VelocityUpDown_ValueChanged(object sender, EventArgs e) {
			// The decimal is truncated to an int. The designer limits it to 33 to 300.
			int velocity = (int)VelocityUpDown.Value;
			m_core.SetNewVelocity(velocity);
		}
		
		/// <summary>
		/// Also fires when the constructor or the Font menu assigns a font, so the stored font
		/// always matches the box.
		/// </summary>
		private void MainTextBox_FontChanged(object sender, EventArgs e) {
       		m_optionsManager.CurrentFont = MainTextBox.Font;
		}
		
		private void MainTextBox_SelectionChanged(object sender, EventArgs e) {
            // Ignored while playing, because HighlightText moves the selection for every word and
            // Cut and Copy must stay disabled.
            if (m_currentState == SCControlStates.STATE_PLAYING) {
                return;
            }            
            if (MainTextBox.SelectionLength > 0) {
                CutToolStripMenuItem.Enabled = true;
                CutToolStripButton.Enabled = true;
                CopyToolStripMenuItem.Enabled = true;
                CopyToolStripButton.Enabled = true;
            } else {
                CutToolStripMenuItem.Enabled = false;
                CutToolStripButton.Enabled = false;
                CopyToolStripMenuItem.Enabled = false;
                CopyToolStripButton.Enabled = false;
            }
        }
        /// <summary>
        /// Handed to SCToolExecutor as a callback. Because it checks InvokeRequired, it can be
        /// called from any thread and still runs DoReloadVoice on the UI thread.
        /// </summary>
        private void reloadVoice()
		{
        	if (InvokeRequired) {
                this.Invoke(new MethodInvoker(DoReloadVoice));
        	} else {
        		DoReloadVoice();
        	}
        }
        
        private void DoReloadVoice() {
            SCError error = m_core.ReloadVoice();
            // As at load, an out-of-range velocity is ignored and the control keeps its value.
            try {
            	VelocityUpDown.Value = m_core.CurrentVelocity;
            } catch(Exception) {
            }
            if (error.isError()) {
                GUIUtils.ShowError(m_resourceManager.GetString(error.Code.ToString()), m_resourceManager.GetString("Error"));
            }
        }

        private void PronunciationEditorToolStripMenuItem_Click(object sender, EventArgs e) {
            // The editor is only started for a licensed current voice; otherwise an error is
            // shown.
            if (!m_core.IsVoiceLicensed(m_core.CurrentVoiceName, false)) {
            	string notAvailable = m_resourceManager.GetString("SC_PRONUNCIATIONEDITORNOTAVAILABLE");
                GUIUtils.ShowError(notAvailable);
            	return;
            }

            string locale = m_core.CurrentLanguageCode;
            
            // arguments are: lang voice
            string toolDirKey = "PronunciationEditorDir";
            string defaultDirPath = ".";
            string executableName = "PronunciationEditor.exe";
            // The tool receives the language code, then the voice name.
            string[] parameters = { locale, m_core.CurrentVoiceName };
            
            ExecuteExternalTool(toolDirKey, defaultDirPath, executableName, parameters);
        }

        private void VoiceManagerToolStripMenuItem_Click(object sender, EventArgs e) {
            
            // arguments are: voice
            string toolDirKey = "VManDir";
            string defaultDirPath = ".";
            string executableName = "VMan.exe";
            string[] parameters = { m_core.CurrentVoiceName };
            
            ExecuteExternalTool(toolDirKey, defaultDirPath, executableName, parameters);
		}
        
        /// <summary>
        /// The working directory is set to the core's directory first, so the relative tool folder
        /// and File.Exists resolve against it. The folder comes from the options, else from the
        /// default. If the executable is not found there, the user is asked to locate it, and the
        /// folder is saved for next time. The tool then runs through SCToolExecutor with
        /// reloadVoice as its callback.
        /// </summary>
        private void ExecuteExternalTool(string toolDirKey, string defaultDirPath, string executableName, string[] parameters) {
            // make sure we set the current directory
            Directory.SetCurrentDirectory(m_core.CurrentDirectory);
            
            string toolDir = m_optionsManager.GetToolDir(toolDirKey);
            if (toolDir == "") {
                toolDir = defaultDirPath;
            }
            string toolPath = toolDir + "\\" + executableName;
            if (!File.Exists(toolPath)) {
                // Not found, ask
                bool found = LocateExecutableFile(executableName, out toolPath, out toolDir);
                if (!found) {
                    return;
                }
            }

            // Save the directory to reduce hassle next time
            m_optionsManager.SetToolDir(toolDirKey, toolDir);

            // toolPath is relative here, either built from the default "." or returned relative by
            // LocateExecutableFile, so it is prefixed with the core directory.
            string toolFullPath = m_core.CurrentDirectory + "\\" + toolPath;
            string workingDirectory = m_core.CurrentDirectory + "\\" + toolDir;

            var toolExecutor = new SCToolExecutor(toolFullPath, parameters, workingDirectory, reloadVoice);
            toolExecutor.start();
        }

        /// <summary>
        /// Returns false, with both outputs empty, when the dialog is cancelled or the chosen
        /// file's name differs from executableName; the name comparison is case-sensitive. On
        /// success both outputs are relative to the core's directory.
        /// </summary>
        private bool LocateExecutableFile(string executableName, out string executablePath, out string workingDirectory) {
            executablePath = "";
            workingDirectory = "";

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = executableName + "|" + executableName + "|All files|*.*";
            dialog.InitialDirectory = m_core.CurrentDirectory;
            dialog.Multiselect = false;
            dialog.RestoreDirectory = true;
            dialog.Title = m_resourceManager.GetString("LocateExecutable");

            DialogResult result = dialog.ShowDialog();
            if (DialogResult.OK != result) {
                return false;
            }

            string fullPath = dialog.FileName;
            string fileName = Path.GetFileName(fullPath);
            if (fileName != executableName) {
                return false;
            }

            // Calculate the relative path to the executable and the working directory
            string baseFolderPath = m_core.CurrentDirectory;
            // Without the trailing backslash, MakeRelativeUri treats the last folder as a file
            // name and computes the path from its parent.
            if (!baseFolderPath.EndsWith("\\")) {
                baseFolderPath += "\\";
            }
            var baseFolderUri = new System.Uri(baseFolderPath);

            System.Uri pathUri = new System.Uri(fullPath);
            // Example: base C:\App\ and a chosen file C:\App\tools\VMan.exe give "tools/VMan.exe",
            // which ConvertUri turns into tools\VMan.exe. The working directory becomes tools\.
            Uri relativePathUri = baseFolderUri.MakeRelativeUri(pathUri);

            executablePath = ConvertUri(relativePathUri);
            
            string workingFolderPath = Path.GetDirectoryName(fullPath);
            if (!workingFolderPath.EndsWith("\\")) {
                workingFolderPath += "\\";
            }
            System.Uri workingFolderUri = new System.Uri(workingFolderPath);
            System.Uri relativeFolderUri = baseFolderUri.MakeRelativeUri(workingFolderUri);
            workingDirectory = ConvertUri(relativeFolderUri);

            return true;
        }

        /// <summary>
        /// Relative URIs use forward slashes and percent-escapes, such as %20 for a space. These
        /// are turned back into a Windows path.
        /// </summary>
        private string ConvertUri(Uri uri) {
            string path = uri.ToString();
            path = path.Replace("/", "\\");
            path = Uri.UnescapeDataString(path);
            return path;
        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Progress is position divided by the whole text length, times 50, rounded with
        /// Math.Round's default rounding to even. Example: position 300 of 1200 gives 12.5,
        /// reported as 12 and "12%". It needs m_exportMP3Task set, and it returns whether that task
        /// asked to cancel.
        /// </summary>
        private bool CallUpdateProgress(int position, int length) {
            int textLength = MainTextBox.TextLength;
            double exactPercentage = ( (double)position / textLength)  * 50.0;
            int percentage = (int) System.Math.Round ( exactPercentage );
            string msg = percentage.ToString() + "%";
            m_exportMP3Task.m_updateProgressDelegate(percentage, msg);
            return m_exportMP3Task.CancellationPending;
        }
        
		internal int WordFinishedWriting( BABTTSUNITINFO unitInfo) {
			int position = (int)unitInfo.dwPos;
            int length = (int)unitInfo.dwLength;
            object[] argsArray = new object[] { position, length };
            bool cancelled = false;
			CallUpdateProgressDelegate dlg = CallUpdateProgress;
            if (InvokeRequired) {
                 // Invoke returns the boxed bool from CallUpdateProgress.
                 cancelled = (bool)this.Invoke(dlg, argsArray);
            } else {
            	cancelled = CallUpdateProgress(position, length);
            }
            
            // A cancel request resets the core; the callback itself always returns 0.
            if (cancelled) {
                m_core.Reset();
            }
            return 0;
		}
		
		private void UseTaggedTextCheckBox_CheckedChanged(object sender, EventArgs e) {
			m_optionsManager.UseTaggedText = UseTaggedTextCheckBox.Checked;
			UseTaggedTextToolStripMenuItem.Checked = m_optionsManager.UseTaggedText;
		}
		
		private void UnicodeFilesToolStripMenuItem_Click(object sender, EventArgs e) {
			// Same manual toggle as heading detection: the option gets the negation of the old
			// check state before the item flips.
			m_optionsManager.UnicodeFiles = !UnicodeFilesToolStripMenuItem.Checked;
			UnicodeFilesToolStripMenuItem.Checked = !UnicodeFilesToolStripMenuItem.Checked;
		}

		private void toggleFocusToToolbarToolStripMenuItem_Click(object sender, EventArgs e) {
			// Moves keyboard focus to the toolbar and its first button, as the menu item's Ctrl+T
			// shortcut triggers.
			PlayingControlsStrip.Focus();
			NewToolStripButton.Select();
		}

		private void ContentsToolStripMenuItem_Click(object sender, EventArgs e) {
            if (m_helpFileName != null && m_helpFileName.Length > 0) {
                Help.ShowHelp(this, m_helpFileName);
            }
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // keyData must equal the whole combination, so Ctrl+Alt+V, U and S do not clash with
            // plain Ctrl+V or Ctrl+S. Returning true consumes the key.
            if (keyData == (Keys.V | Keys.Control | Keys.Alt))
            {
                VelocityUpDown.Focus();
                return true;
            }
            if (keyData == (Keys.U | Keys.Control | Keys.Alt))
            {
                UseTaggedTextCheckBox.Focus();
                return true;
            }
            if (keyData == (Keys.S | Keys.Control | Keys.Alt))
            {
                VoiceSelectionComboBox.Focus();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void SCWindow_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            // Playback is stopped before the save prompt, so speech and highlighting end before
            // any dialog appears.
            if (CurrentState != SCControlStates.STATE_STOP) {
                m_core.Reset();
                SetStop();
            }
        	// Cancelling keeps the window open and leaves the engine open. CloseEngine only runs
        	// once the user has let the close go ahead.
        	if (!AskSaveCurrent()) {
        		e.Cancel = true;
				return;
            }
            SCError error = m_core.CloseEngine();
            if (error.isError()) {
                GUIUtils.ShowError(m_resourceManager.GetString(error.Code.ToString()) + ": " + error.Details, m_resourceManager.GetString("Error"));
            }
        }

		private void LoadDemoTextToolStripMenuItem_Click(object sender, EventArgs e) {
            bool loadError = false;
			try {
                // The demo file path is the voice directory followed by the lower-cased speaker
                // name and ".txt", read in the core's code page. It does not change the current
                // file name, and the loaded text marks the document dirty through TextChanged.
                StreamReader sr = new StreamReader(m_core.CurrentVoiceDirPath + m_core.CurrentSpeaker.ToLowerInvariant() + ".txt", Encoding.GetEncoding(m_core.CurrentCodePage));
                string demo = sr.ReadToEnd();
                sr.Close();
                MainTextBox.Text = demo;
            } catch (Exception ){
                loadError = true;
                // A 30-second warning balloon is shown from the tray icon, and the text box is
                // cleared.
                m_notificationState = 1;
                notifyIcon1.Visible = true;
                notifyIcon1.ShowBalloonTip(30000, "SpeechCreator", "Couldn't load the demo text for " + m_core.CurrentVoiceDisplay + ".", ToolTipIcon.Warning);
                MainTextBox.Text = "";
			}
            // A successful load clears any pending notification and hides the icon.
            if (!loadError) {
                m_notificationState = 0;
                notifyIcon1.Visible = false;
            }
		}

        private void notifyIcon1_BalloonTipClosed(object sender, EventArgs e)
        {
            // The icon is hidden only once the balloon has really been shown, matching the state
            // set in BalloonTipShown.
            if (m_notificationState == 2) {
                notifyIcon1.Visible = false;
                m_notificationState = 0;
            }
        }

        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            notifyIcon1.Visible = false;
        }

        private void notifyIcon1_BalloonTipClicked(object sender, EventArgs e)
        {
            notifyIcon1.Visible = false;
        }

        private void notifyIcon1_BalloonTipShown(object sender, EventArgs e)
        {
            m_notificationState = 2;
        }
	}
}
