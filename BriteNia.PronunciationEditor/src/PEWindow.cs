/*
 * Main window of a pronunciation dictionary editor. It lists the words of the current language's
 * dictionary and lets the user add, edit, delete, import, export, transcribe and play entries, all
 * through the PECore held in m_core. The constructor loads localized texts and creates the core,
 * exiting the process if either fails. It then builds the controls, applies right-to-left layout
 * and restores the saved view options. Load fills the language combo box, and each selection
 * change runs VoiceGroupChange, which loads that language's voices, phonemes and word list. Row
 * selection is deferred to Application.Idle and fills the edit fields; text-change handlers
 * validate them and set is_entryModified, which AskUpdateCurrent, AddNewWord and ClosingCleanup
 * consult before an edit is discarded.
 */
#region --- USING DIRECTIVES ---
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Drawing;
using System.Media;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using BriteNia.Utilities;
using RTLTools;

#endregion

namespace BriteNia.PronunciationEditor
{
	/// <summary>
	/// Main window of the pronunciation editor.
	/// </summary>
	public class PEWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Win32 ShowWindow; its nCmdShow argument takes values such as the SW_MINIMIZE, SW_RESTORE
		/// and SW_SHOW constants declared below.
		/// </summary>
		[DllImport("user32.dll")]
		internal static extern bool ShowWindow(IntPtr hWnd,
				int nCmdShow);
		
		/// <summary>
		/// WndProc compares the incoming message with WM_SYSCOMMAND, and compares that message's
		/// masked wParam with SC_MINIMIZE and SC_RESTORE.
		/// </summary>
		internal	const int		WM_SYSCOMMAND 	= 0x112;
		internal	const int		SC_MINIMIZE 	= 0xF020;
		internal	const int		SC_RESTORE 		= 0xF120;
		internal	const int		SW_MINIMIZE 	= 6;
		internal	const int		SW_RESTORE 	= 9;
		internal	const int		SW_SHOW 	= 5;
		
		/// <summary>
		/// Set by the constructor from the UI culture's text direction, together with the form's
		/// RightToLeft and RightToLeftLayout properties.
		/// </summary>
		private bool m_bRTL;
		
		/// <summary>
		/// -1 means no row is selected.
		/// </summary>
		private int m_currentSelectedIndex = -1;
		
		/// <summary>
		/// Created in InitGUI and replaced by ResetPhonemesListDialog. Whenever it is shown or the
		/// main window moves, it is placed 5 pixels to the right of this window, level with its
		/// top.
		/// </summary>
		private PEPhonemesListDialog m_phonemesListDialog;
		
		/// <summary>
		/// Supplies every localized string and translates the controls' texts. The constructor
		/// creates it before anything else because every error message afterwards depends on it.
		/// </summary>
		private TextResourceManager m_resourceManager;
		/// <summary>
		/// Wrapper around the dictionary and speech engine. Word data, transcriptions, validation,
		/// undo and redo state, and the persisted properties all go through it.
		/// </summary>
		private PECore m_core;
		
		// Flag to determine if we are showing the phoneme list
		private bool is_phonemesListShown;
		// flag to determine if the entry dialog has modifications
		private bool is_entryModified;
		// flag to see if we have an idle handler registered
		private bool hasIdleHandler;
		// flag to let us know that we are attempting a back navigation
		// as a result of an error - don't show error messages
		private bool m_goingBack;

		/// <summary>
		/// This must be set before Load, where it is passed to FindDefaultLanguage.
		/// </summary>
		internal string[] args;

		/// <summary>
		/// Read from the HelpFile key of ToolsHelpFile.conf in the constructor.
		/// ContentsToolStripMenuItem_Click uses it only when it is neither null nor empty.
		/// </summary>
		private string	m_helpFileName = "";
		#region --- DLL IMPORTS ---
		#endregion
		#region --- CONSTRUCTORS/DESTRUCTORS ---
		/// <summary>
		/// Either initialization failure shows a message and ends the process with exit code -1, so
		/// everything after those two checks can rely on m_resourceManager and m_core being usable.
		/// </summary>
		public PEWindow()
		{
			m_resourceManager = new TextResourceManager();
			
			// Both relative paths are resolved against the process's current directory, as is the
			// help configuration read at the end of the constructor.
			bool ini_ok = m_resourceManager.Init(".\\Localization.conf", ".\\PronunciationEditorLocal.xml");
			
			if(!ini_ok)
			{
				GUIUtils.ShowError("Error initializing the user interface. Check your installation files", "Application will exit");
				// Without the localization files no message text can be loaded, so the process
				// ends before the window is shown.
				System.Environment.Exit(-1);
			}
			
			PEError core_err;
			// PECore reports a construction failure through the out parameter rather than by
			// throwing. The error code's name is used as the resource key for the message text.
			m_core = new PECore(out core_err);
			if(core_err.isError())
			{
				GUIUtils.ShowError(m_resourceManager.GetString(core_err.Code.ToString()) + ": " + core_err.Details, m_resourceManager.GetString("Error"));
				System.Environment.Exit(-1);
			}
			//
			// Required for Windows Form Designer support
			//
			InitGUI();
			// Texts can be translated only after InitGUI has created the controls.
			this.m_resourceManager.TranslateTexts(this);

			// The layout direction follows the current thread's UI culture, not a stored option.
			if (Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
			{
				this.RightToLeft = RightToLeft.Yes;
				this.RightToLeftLayout = true;
				m_bRTL = true;
				// Only TranscriptionBox's children are mirrored; the rest relies on
				// RightToLeftLayout.
				ApplyRTLOnContainer(TranscriptionBox);
			}
			else
			{
				this.RightToLeft = RightToLeft.No;
				this.RightToLeftLayout = false;
				m_bRTL = false;
			}

			// This runs after InitGUI hid the transcriptions. The Show and Hide calls also write
			// the setting back through SetProperty.
			UseSavedOptions();
			
			// pathHomeDir is reassigned to the current directory before use, so both directories
			// passed to IniFileManager are the current directory.
			string fileName = "ToolsHelpFile.conf";
			string pathCurrentDir = System.Environment.CurrentDirectory;
			string pathHomeDir  = System.Environment.GetFolderPath (System.Environment.SpecialFolder.ApplicationData);
			pathHomeDir = pathCurrentDir;
			
			IniFileManager iniFile = new IniFileManager(pathCurrentDir, pathHomeDir, fileName);
			m_helpFileName = iniFile.IniReadValue("\\", "HelpFile");
			m_helpFileName = FileUtils.ReplaceEnvironment(m_helpFileName, pathCurrentDir);
		}
		#endregion
		#region --- METHOD OVERRIDES ---
		#endregion
		#region --- PUBLIC UTILITY METHODS ---
		/// <summary>
		/// Called once, from the constructor, for TranscriptionBox. Mirroring is its own inverse,
		/// so a second call on the same container would move the children back to their original
		/// positions.
		/// </summary>
		private void ApplyRTLOnContainer(Control parent)
		{
			int	nb = parent.Controls.Count;
			for (int i = 0; i < nb; i++)
			{
				// This mirrors each direct child horizontally inside the parent: newLeft =
				// parentWidth - (left + width). For example, with width 395, left 176 and child
				// width 168, newLeft is 395 - 344 = 51. Only immediate children move, not their
				// descendants.
				parent.Controls[i].Left = parent.Width - (parent.Controls[i].Left + parent.Controls[i].Width);
			}
		}

		/// <summary>
		/// Runs only from the constructor, before TranslateTexts and UseSavedOptions. It leaves the
		/// transcription fields hidden and every entry action in its no-selection state.
		/// </summary>
		private void InitGUI()
		{
			InitializeComponent();
			
			// The window icon is the icon associated with the running executable.
			Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
			
			// we don't allow resizing because it only complicates the GUI
			// to do resizing - too many problems to implement
			
			OriginalTranscriptionText.Hide();
			NewTranscriptionText.Hide();
			
			OriginalTranscriptionLabel.Hide();
			NewTranscriptionLabel.Hide();
			
			// With both transcription fields hidden and empty, these two calls disable the
			// copy-down buttons and their menu items.
			UpdateCopyOriginal();
			UpdateCopyNew();
			
			UpdateButton.Enabled = false;
			
			UndoToolStripMenuItem.Enabled = false;
			RedoToolStripMenuItem.Enabled = false;
			
			// The dialog starts hidden. ShowHidePhonemesList shows it, and is_phonemesListShown
			// tracks whether it is visible.
			m_phonemesListDialog = new PEPhonemesListDialog(this, m_resourceManager);
			
			// This overrides the designer's Ascending sort. Rows keep the order
			// GetDictionaryContents returns, and the placeholder row added by DoAddNewWord stays
			// last.
			WordsList.Sorting = SortOrder.None;
			
			// make sure that the cut and copy entries are disabled at startup
			CutToolStripMenuItem.Enabled = false;
			CopyToolStripMenuItem.Enabled = false;
			
			// Paste starts enabled only if the clipboard already holds text at startup. Cut and
			// Copy enable it again later, once they have put text there.
			IDataObject clip = Clipboard.GetDataObject();
			PasteToolStripMenuItem.Enabled = clip != null && clip.GetDataPresent(DataFormats.Text); // Mono gives null for an empty clipboard

			// Both editable fields stay read-only and disabled until a row is selected in
			// WordsList.
			EmptyTextFields();
		}

		/// <summary>
		/// Properties come back as strings. Only the exact value "true" shows a transcription
		/// field; a missing or different value hides it. Either way, the Show and Hide calls write
		/// the value back.
		/// </summary>
		private void UseSavedOptions()
		{
			string automaticPhoneticTranslationSetting = this.m_core.GetProperty("automaticPhoneticTranslation");
			if (automaticPhoneticTranslationSetting == "false")
			{
				this.AutomaticPhoneticTranslationCheckBox.Checked = false;
			}
			else
			{
				this.AutomaticPhoneticTranslationCheckBox.Checked = true;
			}
			// the automatic phonetic translation always starts switched off
			this.AutomaticPhoneticTranslationCheckBox.Checked = false;


			string showOriginalTranscriptionSetting = this.m_core.GetProperty("showOriginalTranscription");
			if (showOriginalTranscriptionSetting == "true")
			{
				ShowOriginalTranscription();
			}
			else
			{
				HideOriginalTranscription();
			}

			string showNewTranscriptionSetting = this.m_core.GetProperty("showNewTranscription");
			if (showNewTranscriptionSetting == "true")
			{
				ShowNewTranscription();
			}
			else
			{
				HideNewTranscription();
			}
		}
		#endregion
		#region --- PRIVATE METHODS ---
		#region event handlers
		/// <summary>
		/// These click handlers only forward to shared operations, so a button, a menu item and its
		/// shortcut behave identically for the same action.
		/// </summary>
		private void ShowOriginalTranscriptionButton_Click(object sender, System.EventArgs e)
		{
			ShowHideOriginalTranscription();
		}

		private void ShowNewTranscriptionButton_Click(object sender, System.EventArgs e)
		{
			ShowHideNewTranscription();
		}

		private void PhonemesListButton_Click(object sender, System.EventArgs e)
		{
			ShowHidePhonemesList();
		}

		private void CopyOriginalButton_Click(object sender, System.EventArgs e)
		{
			CopyOriginalTranscription();
		}

		private void PlayOriginalButton_Click(object sender, System.EventArgs e)
		{
			PlayOriginalText();
		}

		private void CopyNewButton_Click(object sender, System.EventArgs e)
		{
			CopyNewTranscription();
		}

		private void PlayNewButton_Click(object sender, System.EventArgs e)
		{
			PlayNewPronunciation();
		}

		private void DeleteWordButton_Click(object sender, System.EventArgs e)
		{
			DeleteWord();
		}

		private void AddWordButton_Click(object sender, System.EventArgs e)
		{
			AddNewWord();
		}

		private void UpdateButton_Click(object sender, System.EventArgs e)
		{
			UpdateCurrentWord();
		}

		private void AddWordToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			AddNewWord();
		}

		private void deleteWordToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DeleteWord();
		}

		private void saveToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			SaveCurrent();
		}

		private void playOriginalWordToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			PlayOriginalText();
		}

		private void playNewPronunciationToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			PlayNewPronunciation();
		}

		private void copyWordPhoneticsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			CopyOriginalTranscription();
		}

		private void copyPronunciationPhoneticsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			CopyNewTranscription();
		}

		private void hidePhonemeListToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ShowHidePhonemesList();
		}

		private void hidePhoneticTranscriptionsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ShowHidePhoneticTranscriptionMenu();
		}

		/// <summary>
		/// Close raises FormClosed, where ClosingCleanup offers to update the entry and save the
		/// dictionary before the engine is closed.
		/// </summary>
		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void deleteAllWordsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DeleteAllWords();
		}

		private void cutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Cut();
		}

		private void copyToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Copy();
		}

		private void pasteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Paste();
		}

		private void undoToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Undo();
		}

		private void redoToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Redo();
		}

		private void importToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Under Mono the shortcut handling holds a lock that the import's prompts need: start after it returns.
			BeginInvoke(new MethodInvoker(Import));
		}

		private void exportToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Export();
		}

		private void aboutPronunciationEditorToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ShowAboutDialog();
		}

		private void minimizeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			WindowState = FormWindowState.Minimized;
		}

		/// <summary>
		/// The clicked item's Text is the voice name passed to the core. VoiceGroupChange builds
		/// each of these items with this handler attached.
		/// </summary>
		private void SelectVoiceHandler(object sender, System.EventArgs e)
		{
			ToolStripMenuItem voiceMenuItem = (ToolStripMenuItem) sender;
			PEError core_err = m_core.SelectVoice(voiceMenuItem.Text);
			
			// The check mark moves to the clicked item even when SelectVoice reports an error; the
			// error is only shown.
			checkAndDisplayError(core_err);

			foreach (ToolStripMenuItem item in this.VoiceToolStripMenuItem.DropDownItems)
			{
				item.Checked = false;
			}
			voiceMenuItem.Checked = true;

			// After a voice change the word list is rebuilt with no row selected.
			this.UpdateWordsList("");

			// Voices for which m_core.NLPUtf8 is true get no automatic-transcription option. The
			// box is also unchecked, so DoUpdate never replaces the pronunciation for them.
			this.AutomaticPhoneticTranslationCheckBox.Visible = !m_core.NLPUtf8;
			if(!this.AutomaticPhoneticTranslationCheckBox.Visible)
			{
				this.AutomaticPhoneticTranslationCheckBox.Checked = false;
			}
		}

		private void VoiceGroupMenu_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			VoiceGroupChange();
		}

		private void PEWindow_FormClosed(object sender, FormClosedEventArgs e)
		{
			ClosingCleanup();
		}

		private void WordsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Necessary in order to ignore repeated events that can mess up things
			if (!hasIdleHandler)
			{
				hasIdleHandler = true;
				// A ListView raises SelectedIndexChanged once for the item losing the selection
				// and again for the item gaining it. Deferring the work to Application.Idle runs
				// it once, after the queue drains, when the final selection is in place.
				// hasIdleHandler keeps more than one subscription from piling up.
				Application.Idle += new EventHandler(WordsList_IdleHandler);
			}
		}

		private void WordsList_IdleHandler(object sender, EventArgs e)
		{
			// This removes the handler subscribed above, because delegates with the same target
			// and method compare equal. The handler therefore fires once per burst of selection
			// events.
			Application.Idle -= new EventHandler(WordsList_IdleHandler);
			hasIdleHandler = false;
			WordsList_HandleWordSelectionChanged();
		}
		#endregion

		/// <summary>
		/// FirstInvalidCharacter returns a negative value when the core accepts every character,
		/// and otherwise the index of the first rejected one.
		/// </summary>
		private bool ValidateText(string txt)
		{
			return m_core.FirstInvalidCharacter(txt) < 0;
		}

		/// <summary>
		/// Programmatic changes also run the full check, for example from row selection, the
		/// copy-down operations, AddPhoneme and EmptyTextFields.
		/// </summary>
		private void NewPronunciationText_TextChanged(object sender, System.EventArgs e)
		{
			CheckTranscriptionText();
			
		}

		/// <summary>
		/// Also fires for programmatic changes, such as row selection and EmptyTextFields. Those
		/// paths reset is_entryModified themselves once they have finished.
		/// </summary>
		private void OriginalWordText_TextChanged(object sender, System.EventArgs e)
		{
			// if letter which is not accepted in the original text,
			// then write it in red
			// otherwise, put it back to normal
			
			string org = this.OriginalWordText.Text;
			int first_invalid = m_core.FirstInvalidCharacter(org);
			
			// The selection is saved and restored so recoloring the text does not move the caret
			// or change what the user had selected.
			int selection_start = this.OriginalWordText.SelectionStart;
			int selection_length = this.OriginalWordText.SelectionLength;
			
			if(first_invalid < 0)
			{
				// all is well!
				this.OriginalWordText.Select(0, org.Length);
				this.OriginalWordText.SelectionColor = SystemColors.WindowText;
				Font currentFont = this.NewPronunciationText.SelectionFont;
				if (currentFont != null)
				{
					Font theFont = new Font(currentFont, FontStyle.Regular);
					this.OriginalWordText.SelectionFont = theFont;
				}
				this.OriginalWordText.Select(selection_start, selection_length);
			}
			else
			{
				// not all is well...
				this.OriginalWordText.Select(first_invalid, org.Length - first_invalid);
				this.OriginalWordText.SelectionColor = Color.Red;
				Font currentFont = this.NewPronunciationText.SelectionFont;
				if (currentFont != null)
				{
					Font theFont = new Font(currentFont, FontStyle.Bold);
					this.OriginalWordText.SelectionFont = theFont;
				}
				// The transcription field shows this fixed message instead of a transcription, and
				// no engine lookup is made while the word is invalid.
				this.OriginalTranscriptionText.Text = "Invalid character in text";
				this.OriginalWordText.Select(selection_start, selection_length);
				// The Update button is recomputed before the early return, so it stays disabled
				// for an invalid word.
				this.UpdateUpdateButton();
				return;
			}
			
			// if we got here, we have a valid original text
			// need to enable the update button
			this.UpdateButton.Enabled = true;
			
			this.is_entryModified = true;
			
			// Typing a word clears any pronunciation placeholder text still showing in the
			// pronunciation field.
			if(this.NewPronunciationText.Text == m_resourceManager.GetString("DefaultNewPronunciation"))
				this.NewPronunciationText.Text = "";
			
			string sound = this.OriginalWordText.Text;
			
			string transcription="";
			// The word's transcription is fetched for every valid change, so the transcription
			// field always matches the current word text.
			PEError core_err = m_core.GetPhoneticTranscription(sound, out transcription);
			checkAndDisplayError(core_err);
			this.OriginalTranscriptionText.Text = transcription;
			// Playing the word is possible only while the word field has text.
			if (sound.Length > 0)
			{
				this.PlayOriginalButton.Enabled = true;
				this.PlayOriginalWordToolStripMenuItem.Enabled = true;
			}
			else
			{
				this.PlayOriginalButton.Enabled = false;
				this.PlayOriginalWordToolStripMenuItem.Enabled = false;
			}
			
			UpdateUpdateButton();
		}
		
		/// <summary>
		/// The combo box is owner-drawn, because DrawMode is OwnerDrawFixed. Each PELanguageEntry
		/// added in PEWindow_Load is painted as its flag bitmap followed by its display name.
		/// </summary>
		private void VoiceGroupMenu_DrawItem(Object sender, System.Windows.Forms.DrawItemEventArgs e) 
		{
			e.DrawBackground();  
			// A negative index occurs when there is no item to draw. The background is still
			// painted first.
			if (e.Index < 0)
				return;
			PELanguageEntry le = (PELanguageEntry) this.VoiceGroupMenu.Items[e.Index];
			// This assumes DisplayName is not empty, and upper-cases only its first letter.
			string msg = le.DisplayName.Substring(0,1).ToUpper() + le.DisplayName.Substring(1);
			// get the image of the flag from the entry
			Bitmap flag = le.FlagImage;
			// The flag is drawn at its own pixel size; it is not scaled to the item height of 18.
			int iconWidth = flag.Width;
			int iconHeight = flag.Height;
			
			// Paint the icon 
			Rectangle flagRect,textRect;

			// The flag is drawn at its native size at the left of the item, and the text fills the
			// remaining width.
			flagRect = new Rectangle(e.Bounds.X, e.Bounds.Top,
				iconWidth,
				iconHeight);

			e.Graphics.DrawImage(flag, flagRect);
			
			// Get the X value to start writing the text
			textRect = new Rectangle(
				e.Bounds.X + flagRect.Width, e.Bounds.Y,
				e.Bounds.Width - flagRect.Width,
				e.Bounds.Height);
			// The brush is disposed after drawing. The text uses the form's Font, not the combo
			// box's own font.
			using(SolidBrush brush = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(msg, Font,
					brush,
					textRect);  
		}

		/// <summary>
		/// If the field still shows the DefaultNewWord resource text when it receives focus, that
		/// text is cleared.
		/// </summary>
		private void OriginalWordText_Enter(object sender, System.EventArgs e)
		{
			if (this.OriginalWordText.Text == m_resourceManager.GetString("DefaultNewWord"))
				this.OriginalWordText.Text = "";
		}

		private void NewPronunciationText_Enter(object sender, System.EventArgs e)
		{
			if(this.NewPronunciationText.Text == m_resourceManager.GetString("DefaultNewPronunciation"))
				this.NewPronunciationText.Text = "";
		}

		/// <summary>
		/// The selection-change handlers of all four text fields feed CheckCutCopyMenuEntries,
		/// which enables Cut and Copy when any one of them has selected text.
		/// </summary>
		private void OriginalWordText_SelectionChanged(object sender, System.EventArgs e)
		{
			CheckCutCopyMenuEntries();
		}

		private void OriginalTranscriptionText_SelectionChanged(object sender, System.EventArgs e)
		{
			CheckCutCopyMenuEntries();
		}

		private void NewPronunciationText_SelectionChanged(object sender, System.EventArgs e)
		{
			CheckCutCopyMenuEntries();
		}

		private void NewTranscriptionText_SelectionChanged(object sender, System.EventArgs e)
		{
			CheckCutCopyMenuEntries();
		}

		/// <summary>
		/// The copy-down controls are enabled only when there is transcription text and the field
		/// is visible.
		/// </summary>
		private void UpdateCopyOriginal()
		{
			if(this.OriginalTranscriptionText.Text.Length > 0 &&
				this.OriginalTranscriptionText.Visible)
			{
				this.CopyOriginalButton.Enabled = true;
				this.CopyWordPhoneticsToolStripMenuItem.Enabled = true;
			}
			else
			{
				this.CopyOriginalButton.Enabled = false;
				this.CopyWordPhoneticsToolStripMenuItem.Enabled = false;
			}
		}
		
		/// <summary>
		/// Same rule as UpdateCopyOriginal, applied to the transcription of the new pronunciation.
		/// </summary>
		private void UpdateCopyNew()
		{
			if(this.NewTranscriptionText.Text.Length > 0 && 
				this.NewTranscriptionText.Visible)
			{
				this.CopyNewButton.Enabled = true;
				this.CopyPronunciationPhoneticsToolStripMenuItem.Enabled = true;
			}
			else
			{
				this.CopyNewButton.Enabled = false;
				this.CopyPronunciationPhoneticsToolStripMenuItem.Enabled = false;
			}
		}

		/// <summary>
		/// Any change to a transcription, including clearing it, re-evaluates whether it can be
		/// copied down.
		/// </summary>
		private void OriginalTranscriptionText_TextChanged(object sender, System.EventArgs e)
		{
			this.UpdateCopyOriginal();
		}

		private void NewTranscriptionText_TextChanged(object sender, System.EventArgs e)
		{
			this.UpdateCopyNew();
		}

		/// <summary>
		/// Keeps the phoneme list docked 5 pixels to the right of the main window, including while
		/// the list is hidden.
		/// </summary>
		private void PEWindow_LocationChanged(object sender, System.EventArgs e)
		{
			m_phonemesListDialog.Location = new Point(this.Location.X + this.Width + 5, this.Location.Y);
		}

		/// <summary>
		/// Both the per-field buttons and the View menu reach the same Show and Hide methods, so
		/// the menu text is refreshed after each toggle.
		/// </summary>
		private void ShowHideOriginalTranscription()
		{
			if(!OriginalTranscriptionText.Visible)
			{
				ShowOriginalTranscription();
			}
			else
			{
				HideOriginalTranscription();
			}
			
			UpdateShowHideTranscriptionsMenuEntry();
		}

		/// <summary>
		/// Each show or hide persists its state through the core, so that UseSavedOptions restores
		/// it at the next start. "+" marks a collapsed field and "-" an expanded one.
		/// </summary>
		private void HideOriginalTranscription()
		{
			OriginalTranscriptionText.Hide();
			
			OriginalTranscriptionLabel.Hide();
			
			ShowOriginalTranscriptionButton.Text = "+";
			
			UpdateCopyOriginal();
			
			this.m_core.SetProperty("showOriginalTranscription", "false");
		}

		private void ShowOriginalTranscription()
		{
			OriginalTranscriptionText.Show();
			
			OriginalTranscriptionLabel.Show();
			
			ShowOriginalTranscriptionButton.Text = "-";
			
			UpdateCopyOriginal();
			
			this.m_core.SetProperty("showOriginalTranscription", "true");
		}

		private void ShowHideNewTranscription()
		{
			if(!NewTranscriptionText.Visible)
			{
				ShowNewTranscription();
			}
			else
			{
				HideNewTranscription();
			}
			
			UpdateShowHideTranscriptionsMenuEntry();
		}

		private void HideNewTranscription()
		{
			NewTranscriptionText.Hide();
			
			NewTranscriptionLabel.Hide();

			ShowNewTranscriptionButton.Text = "+";
			
			UpdateCopyNew();
			
			this.m_core.SetProperty("showNewTranscription", "false");
		}

		private void ShowNewTranscription()
		{
			NewTranscriptionText.Show();
			
			NewTranscriptionLabel.Show();
			
			ShowNewTranscriptionButton.Text = "-";
			
			UpdateCopyNew();
			
			this.m_core.SetProperty("showNewTranscription", "true");
		}

		/// <summary>
		/// The menu text is updated once, at the end, because the individual Show and Hide calls do
		/// not update it.
		/// </summary>
		private void ShowAllTranscriptions()
		{
			ShowNewTranscription();
			ShowOriginalTranscription();
			UpdateShowHideTranscriptionsMenuEntry();
		}

		private void HideAllTranscriptions()
		{
			HideNewTranscription();
			HideOriginalTranscription();
			UpdateShowHideTranscriptionsMenuEntry();
		}

		/// <summary>
		/// The menu offers "Hide" only when both transcriptions are visible.
		/// ShowHidePhoneticTranscriptionMenu shows both if either one is hidden.
		/// </summary>
		private void UpdateShowHideTranscriptionsMenuEntry()
		{
			if(NewTranscriptionText.Visible && OriginalTranscriptionText.Visible)
			{
				HidePhoneticTranscriptionsToolStripMenuItem.Text = m_resourceManager.GetString("MenuItemHidePhoneticTranscriptions");
			}
			else
			{
				HidePhoneticTranscriptionsToolStripMenuItem.Text = m_resourceManager.GetString("MenuItemShowPhoneticTranscriptions");
			}
		}

		/// <summary>
		/// Toggles the phoneme list. Before showing it, the main window may be moved left so that
		/// the list, which sits to the right, still fits inside the primary screen's working area.
		/// </summary>
		private void ShowHidePhonemesList()
		{
			if(!is_phonemesListShown)
			{
				// before showing the window, see if it is going to fall off the boundaries
				// of the screen. If it is, need to shift this window a bit to the left,
				// if possible
				int margin_right = this.Location.X + this.Width + 5 + m_phonemesListDialog.Width;
				// For example, with X at 600, a window width of 746, a list width of 200 and a
				// working area 1280 wide, margin_right is 600 + 746 + 5 + 200 = 1551. The slide is
				// 271, and the window moves to X 329. If X minus the slide is not above 0, the
				// window stays where it is.
				if(margin_right > Screen.PrimaryScreen.WorkingArea.Width)
				{
					int slide = 0;
					// see how far we need to slide
					slide = margin_right - Screen.PrimaryScreen.WorkingArea.Width;
					if(this.Location.X - slide > 0)
						// we need to slide, and we can slide this much
						this.Location = new Point(this.Location.X - slide, this.Location.Y);
				}
				
				// The dialog is shown first and then positioned next to the window, using the
				// location that may just have changed.
				m_phonemesListDialog.Show();
				m_phonemesListDialog.Location = new Point(this.Location.X + this.Width + 5, this.Location.Y);
				
				is_phonemesListShown = true;
				
				// The View menu item and the button share the same localized show or hide text.
				HidePhonemeListToolStripMenuItem.Text = m_resourceManager.GetString("MenuItemHidePhonemesList");
				PhonemesListButton.Text  = m_resourceManager.GetString("MenuItemHidePhonemesList");
				
				// Focus returns to the main window after the list is shown.
				this.Focus();
			}
			else
			{
				m_phonemesListDialog.Hide();
				is_phonemesListShown = false;
				
				HidePhonemeListToolStripMenuItem.Text = m_resourceManager.GetString("MenuItemShowPhonemesList");
				PhonemesListButton.Text = m_resourceManager.GetString("MenuItemShowPhonemesList");
			}
		}

		/// <summary>
		/// Shows both transcriptions when either one is hidden, and hides both only when both are
		/// visible, matching the text chosen by UpdateShowHideTranscriptionsMenuEntry.
		/// </summary>
		private void ShowHidePhoneticTranscriptionMenu()
		{
			if(!NewTranscriptionText.Visible || !OriginalTranscriptionText.Visible)
			{
				ShowAllTranscriptions();
			}
			else
			{
				HideAllTranscriptions();
			}
		}

		/// <summary>
		/// Loads the language selected in the combo box. It offers to save, switches the core's
		/// language, rebuilds the voice menu, then picks and applies a voice. It then resets the
		/// fields, phoneme list and buttons, and rebuilds the word list. If the switch fails, it
		/// reselects the previously loaded language, or exits when none is loaded.
		/// </summary>
		private void VoiceGroupChange()
        {
			if (!m_goingBack)
				AskSaveCurrent();
			
			PELanguageEntry le = VoiceGroupMenu.SelectedItem as PELanguageEntry;
			// The core maps the display name back to the language directory name that
			// ChangeLanguage expects.
			string langDir = m_core.FindDirectoryLanguageName(le.DisplayName);
			PEError core_err = m_core.ChangeLanguage(langDir);
			
			if(core_err.isError())
			{
				GUIUtils.ShowError(m_resourceManager.GetString(core_err.Code.ToString()) + ": " + core_err.Details, m_resourceManager.GetString("Error"));

				// attempt to restore the old language selection
				if (m_core.CurrentLanguageDirectory != null)
				{
					string curDisplay = m_core.CurrentLanguageDisplay;
					int idx = this.VoiceGroupMenu.FindString(curDisplay);
					// Setting SelectedIndex raises SelectedIndexChanged and re-enters
					// VoiceGroupChange. While m_goingBack is set, that nested call skips the save
					// prompt.
					m_goingBack = true;
					this.VoiceGroupMenu.SelectedIndex = idx;
					m_goingBack = false;
				}
				else
				{
					// no language can be restored
					System.Environment.Exit(-1);
				}
				return;
			}
			
			// This also removes the designer's "(Empty)" placeholder. Each rebuilt item passes its
			// own Text to SelectVoiceHandler as the voice name.
			VoiceToolStripMenuItem.DropDownItems.Clear();
			ArrayList availableVoices = m_core.GetCurrentVoices();
			foreach(string voiceName in availableVoices)
			{
				VoiceToolStripMenuItem.DropDownItems.Add(voiceName, null, new System.EventHandler(SelectVoiceHandler));
			}
			
			// now that the menu items have been recreated, make sure to put a check
			// in the proper one
			string defaultVoiceName = m_core.GetDefaultVoice();
			// The check goes to the default voice when it is among the rebuilt items; otherwise,
			// and when there is no default, it goes to the last item.
			if(defaultVoiceName != "")
			{
				bool voiceFound = false;
				foreach(ToolStripMenuItem item in this.VoiceToolStripMenuItem.DropDownItems)
				{
					if(item.Text == defaultVoiceName)
					{
						item.Checked = true;
						voiceFound = true;
						break;
					}
				}
				
				if(!voiceFound)
				{
					// if the default voice is not found in the list, use the
					// last voice in the list
					defaultVoiceName = SelectLastVoice();
				}
			}
			else
			{
				// if there is no default voice name, use the last voice in the list
				defaultVoiceName = SelectLastVoice();
			}
			
			// at this point a voice is checked - we need to push it into the engine
			PEError perr = this.m_core.SelectVoice(defaultVoiceName);
			checkAndDisplayError(perr);
			
			// U+200E, the left-to-right mark, brackets the language name so it keeps its position
			// in the title under a right-to-left layout.
			this.Text = "Pronunciation Editor - \x200E" + m_core.CurrentLanguageDisplay + "\x200E";
			
			// empty text fields
			EmptyTextFields();
			
			// phoneme list
			m_phonemesListDialog.setPhonemesList(m_core.GetPhonemes());
			is_entryModified = false;

			// With no row selected, Add is enabled and Delete disabled. Any placeholder row
			// disappears when the list is rebuilt below.
			AddWordToolStripMenuItem.Enabled = true;
			AddWordButton.Enabled = true;
			DeleteWordToolStripMenuItem.Enabled = false;
			DeleteWordButton.Enabled = false;

            // The checkbox is hidden for NLPUtf8 voices and unchecked with it, so DoUpdate never
            // copies the transcription through a hidden option.
            this.AutomaticPhoneticTranslationCheckBox.Visible = !m_core.NLPUtf8;
            if(!this.AutomaticPhoneticTranslationCheckBox.Visible)
            {
                this.AutomaticPhoneticTranslationCheckBox.Checked = false;
            }

            if (m_core.m_bFORCE_OLD_IMPORTEXPORT)
            {
                // hide import and export for the se-NO language
                this.ExportToolStripMenuItem.Visible = !(0 == le.IsoCode.CompareTo("se-NO"));
                this.ImportToolStripMenuItem.Visible = !(0 == le.IsoCode.CompareTo("se-NO"));
            }

			UpdateWordsList("");
		}
		
		/// <summary>
		/// Checks the last voice item and returns its text. VoiceGroupChange calls it after
		/// rebuilding the menu from GetCurrentVoices.
		/// </summary>
		private string SelectLastVoice()
		{
			int count = VoiceToolStripMenuItem.DropDownItems.Count;
			ToolStripMenuItem item = VoiceToolStripMenuItem.DropDownItems[count-1] as ToolStripMenuItem;
			item.Checked = true;
			
			return item.Text;
		}

		/// <summary>
		/// Asks only when the core reports unsaved changes. Answering no keeps the changes in
		/// memory unsaved, and the caller carries on either way.
		/// </summary>
		private void AskSaveCurrent()
		{
			if(m_core.IsDictModified())
			{
				bool ans = GUIUtils.AskYesNo(m_resourceManager.GetString("AskSaving"), m_resourceManager.GetString("AskSavingCaption"));
				if(ans)
				{
					PEError perr = m_core.SaveDictionary();
					checkAndDisplayError(perr);
				}
			}
		}
		
		/// <summary>
		/// Returns the editor to its no-entry state. Setting each Text raises TextChanged, and
		/// CheckTranscriptionText marks the entry as modified even for empty text, so the flag is
		/// reset at the end.
		/// </summary>
		private void EmptyTextFields()
		{
			OriginalWordText.Text = "";
			OriginalTranscriptionText.Text = "";
			NewPronunciationText.Text = "";
			NewTranscriptionText.Text = "";
			
			// ReadOnly and Enabled are both set, and the background switches to the control colour
			// so the field looks inactive.
			OriginalWordText.ReadOnly = true;
			OriginalWordText.Enabled = false;
			OriginalWordText.BackColor = SystemColors.Control;
			
			NewPronunciationText.ReadOnly = true;
			NewPronunciationText.Enabled = false;
			NewPronunciationText.BackColor = SystemColors.Control;
			
			this.UpdateCopyOriginal();
			this.UpdateCopyNew();
			
			this.PlayOriginalButton.Enabled = false;
			this.PlayOriginalWordToolStripMenuItem.Enabled = false;
			this.PlayNewButton.Enabled = false;
			this.PlayNewPronunciationToolStripMenuItem.Enabled = false;
			
			this.is_entryModified = false;
		}

		/// <summary>
		/// This rebuilds the list entirely from the dictionary. A row whose word equals
		/// selectedWord is selected and scrolled to the top.
		/// </summary>
		private void UpdateWordsList(string selectedWord)
		{
			// create the system cursor that indicates "wait"
			Cursor.Current = Cursors.WaitCursor;

			// BeginUpdate and EndUpdate suppress repainting while every row is added again.
			WordsList.BeginUpdate();
			WordsList.Items.Clear();

			Dictionary<string, string> the_dict = m_core.GetDictionaryContents();
			
			// Rows keep the dictionary's enumeration order. Column 0 holds the word and column 1
			// its pronunciation, the layout that WordsList_HandleWordSelectionChanged and
			// DeleteWord read back.
			foreach (KeyValuePair<string, string> kvp in the_dict)
			{
				ListViewItem item = new ListViewItem();
				item.SubItems[0].Text = kvp.Key;
				item.SubItems.Add(kvp.Value);
				
				WordsList.Items.Add(item);
				
				// Callers pass "" when no row should end up selected.
				if(kvp.Key == selectedWord)
				{
					// Setting Selected raises the list's selection event, so the edit fields are
					// refilled for this word once the application is idle.
					item.Selected = true;
					item.EnsureVisible();
					this.WordsList.TopItem = item;
				}
			}
			
			WordsList.EndUpdate();
			WordsList.Refresh();
			
			this.UpdateNumberOfEntries();
			
			Cursor.Current = Cursors.Default;
		}

		private void UpdateNumberOfEntries()
		{
			// The count comes from the core's dictionary, not from the list rows, so a placeholder
			// row is not counted.
			NumberOfEntriesLabel.Text = m_core.GetDictionaryLength() + " " + m_resourceManager.GetString("Entries");
		}

		/// <summary>
		/// The pending entry is offered for update before the save prompt, so an accepted edit is
		/// included in the save. The engine is closed last.
		/// </summary>
		private void ClosingCleanup()
		{
			// ask if the user wants to update the current entry
			AskUpdateCurrent();
			
			// ask if the user wants to save the current state of the dictionary
			AskSaveCurrent();
			
			PEError perr = m_core.CloseEngine();
			checkAndDisplayError(perr);
			
		}
		/// <summary>
		/// The entry is legal when both fields are non-empty and differ from the
		/// DefaultOriginalWord and DefaultNewPronunciation resource texts, and the word passes the
		/// character check. The pronunciation passes if it starts with "#" and the text after the
		/// "#" has no illegal phoneme position, or if it passes the character check.
		/// </summary>
		private bool isCurrentEntryLegal()
		{
			if( (OriginalWordText.Text.Length > 0) && (NewPronunciationText.Text.Length > 0) 
				&& (OriginalWordText.Text != m_resourceManager.GetString("DefaultOriginalWord")) 
				&& (NewPronunciationText.Text != m_resourceManager.GetString("DefaultNewPronunciation")) 
				&& (ValidateText(OriginalWordText.Text)) && 
					((NewPronunciationText.Text.StartsWith("#") && 
					  m_core.FirstIllegalPosition(NewPronunciationText.Text.Substring(1)) < 0) || 
					 (ValidateText(NewPronunciationText.Text))
					)
				)
				return true;
			else
				return false;
		}
		
		/// <summary>
		/// Runs from the idle handler once a burst of selection events is over. Any pending edit is
		/// offered for update first, and that may rebuild the list and change the selection read
		/// below.
		/// </summary>
		private void WordsList_HandleWordSelectionChanged()
		{
			
			// ask if the user wants to update the current entry
			AskUpdateCurrent();

			// update the UI to show the desired dictionary contents
			ListView.SelectedIndexCollection the_sels = WordsList.SelectedIndices;
			// Nothing is selected, for example after a rebuild with no matching word. The editor
			// is reset and m_currentSelectedIndex goes back to -1.
			if(the_sels.Count == 0)
			{
				EmptyTextFields();
				
				DeleteWordButton.Enabled = false;
				DeleteWordToolStripMenuItem.Enabled = false;
				
				m_currentSelectedIndex = -1;
				
				UpdateButton.Enabled = false;
				
				return;
			}
			
			// Remembered so that AskUpdateCurrent can reselect this row after a failed update, and
			// so that UpdateCurrentWordUI can write back to it.
			m_currentSelectedIndex = the_sels[0];
			
			// MultiSelect is false, so the first selected index is the only one.
			ListViewItem item = WordsList.Items[m_currentSelectedIndex];
			
			string orig_text = item.SubItems[0].Text;
			string pron_text = item.SubItems[1].Text;
			
			// put the information in the text fields
			if(orig_text == m_resourceManager.GetString("DefaultNewWord"))
			{
				OriginalWordText.Text = "";
				OriginalWordText.ReadOnly = false;
				OriginalWordText.Enabled = true;
				OriginalWordText.BackColor = SystemColors.Window;
				OriginalWordText.Focus();
				OriginalWordText.SelectAll();
			}
			else
			{
				OriginalWordText.Text = orig_text;
				OriginalWordText.ReadOnly = true;
				OriginalWordText.Enabled = false;
				OriginalWordText.BackColor = SystemColors.Control;
				string org_transcription = "";
				// The transcription of the existing word is fetched for display only; errors are
				// shown but do not stop the selection.
				PEError perr = this.m_core.GetPhoneticTranscription(orig_text, out org_transcription);
				checkAndDisplayError(perr);
				OriginalTranscriptionText.Text = org_transcription;
				this.UpdateCopyOriginal();
				this.UpdateCopyNew();
			}
			
			// The placeholder pronunciation is shown as an empty field and is never sent for
			// transcription.
			if(pron_text == m_resourceManager.GetString("DefaultNewPronunciation"))
			{
				NewPronunciationText.Text = "";
			}
			else
			{
				NewPronunciationText.Text = pron_text;
			}
			
			string new_transcription = "";
			if(pron_text != m_resourceManager.GetString("DefaultNewPronunciation"))
			{
				PEError perr = this.m_core.GetPhoneticTranscription(pron_text, out new_transcription);
				checkAndDisplayError(perr);
			}
			
			NewTranscriptionText.Text = new_transcription;
			
			// The pronunciation field becomes editable for every selected row, whether it is a
			// real word or a placeholder.
			NewPronunciationText.ReadOnly = false;
			NewPronunciationText.Enabled = true;
			NewPronunciationText.BackColor = SystemColors.Window;
			
			DeleteWordButton.Enabled = true;
			DeleteWordToolStripMenuItem.Enabled = true;
			UpdateButton.Enabled = true;
			
			// Reset last, because setting NewPronunciationText.Text above ran
			// CheckTranscriptionText, which marked the entry as modified.
			is_entryModified = false;
		}
		
		/// <summary>
		/// There is no prompt unless the entry was modified and passes isCurrentEntryLegal.
		/// </summary>
		private void AskUpdateCurrent()
		{
			if(is_entryModified && this.isCurrentEntryLegal())
				{
				bool ans = GUIUtils.AskYesNo(m_resourceManager.GetString("AskUpdate"), m_resourceManager.GetString("AskUpdateCaption"));
				if(ans)
				{
					// When the update fails, the previously selected row is reselected so the
					// edited entry stays in view. That reselection raises another selection
					// change.
					if(!DoUpdate())
					{
						// select back the word in the words list that was in the
						// list box before we answered 'yes' to the update question prompt this time
						if(m_currentSelectedIndex != -1)
							WordsList.Items[m_currentSelectedIndex].Selected = true;
					}
					else
					{
						// On success the list is rebuilt with the saved word selected, which
						// queues another selection pass through the idle handler.
						UpdateWordsList(OriginalWordText.Text);
					}
				}
				// This is cleared whether the user answered yes or no, so the same edit is not
				// offered again.
				is_entryModified = false;
			}
		}
		#region Function to reset the phoneme dialog after a restart
		/// <summary>
		/// ShowHidePhonemesList toggles, so the new dialog is shown only if is_phonemesListShown is
		/// false when this is called.
		/// </summary>
		public void ResetPhonemesListDialog()
		{
			// The fresh dialog is given the current language's phonemes before the toggle below.
			m_phonemesListDialog = new PEPhonemesListDialog(this, m_resourceManager);
			m_phonemesListDialog.setPhonemesList(m_core.GetPhonemes());

			ShowHidePhonemesList();
		}
		#endregion
		/// <summary>
		/// Setting the pronunciation text raises TextChanged, so CheckTranscriptionText validates
		/// it and recomputes the transcription shown below.
		/// </summary>
		private void CopyOriginalTranscription()
		{
			if(OriginalTranscriptionText.Text.Length > 0)
			{
				// now actually put original transcription in new pronunciation
				NewPronunciationText.Text = OriginalTranscriptionText.Text;
				// Setting the pronunciation ran CheckTranscriptionText synchronously, which
				// refilled NewTranscriptionText. This line runs afterwards, so the transcription
				// field ends up empty.
				NewTranscriptionText.Text = "";
			}
		}

		/// <summary>
		/// Moves the pronunciation's own transcription into the pronunciation field. As in
		/// CopyOriginalTranscription, the clearing runs after the TextChanged validation.
		/// </summary>
		private void CopyNewTranscription()
		{
			if(NewTranscriptionText.Text.Length > 0)
			{
				NewPronunciationText.Text = NewTranscriptionText.Text;
				NewTranscriptionText.Text = "";
			}
		}

		/// <summary>
		/// Speaks the word as written in the field; an empty field does nothing.
		/// </summary>
		private void PlayOriginalText()
		{
			if(OriginalWordText.Text.Length > 0)
			{
				m_core.SpeakText(OriginalWordText.Text);
			}
		}
		#region Debug method
		/// <summary>
		/// Speaks any given text through the core; empty text is ignored.
		/// </summary>
		public void SpeakText(string textToPlay)
		{
			if(textToPlay.Length > 0)
			{
				m_core.SpeakText(textToPlay);
			}
		}
		#endregion
		private void PlayNewPronunciation()
		{
			if(NewPronunciationText.Text.Length > 0)
			{
				m_core.SpeakText(NewPronunciationText.Text);
			}
		}

		/// <summary>
		/// Validates NewPronunciationText and refreshes its transcription.
		/// m_core.IsLiteralTranscription chooses the mode. Literal text is checked character by
		/// character and transcribed. Any other text is treated as a phoneme string after its first
		/// character; it is only highlighted, and its transcription is cleared.
		/// </summary>
		private void CheckTranscriptionText()
		{
			// The entry counts as modified on every change, including one that empties the field,
			// because the flag is set before the early return.
			this.is_entryModified = true;
			string pron = this.NewPronunciationText.Text;
			// This early return also guarantees the Substring(1) call in the phonetic branch never
			// runs on an empty string.
			if(pron.Length == 0)
				return;
			
			m_core.AddDebugMessage("CheckTranscriptionText. Text to check is " + pron);
			if(m_core.IsLiteralTranscription(pron))
			{
				m_core.AddDebugMessage("CheckTranscriptionText: Text is a literal transcription");
				string transcription = "";
				int first_invalid = m_core.FirstInvalidCharacter(pron);
				
				// Saved so that highlighting the invalid tail or resetting the colour leaves the
				// caret where it was.
				int selection_start = this.NewPronunciationText.SelectionStart;
				int selection_length = this.NewPronunciationText.SelectionLength;
				
				if(first_invalid >= 0)
				{
					int width = pron.Length - first_invalid;
					// Everything from the first invalid character to the end is marked red and
					// bold. For example, an invalid character at index 3 in a 7-character text
					// marks 4 characters.
					this.NewPronunciationText.Select(first_invalid, width);
					this.NewPronunciationText.SelectionColor = Color.Red;
					Font currentFont = this.NewPronunciationText.SelectionFont;
					if (currentFont != null)
					{
						Font theFont = new Font(currentFont, FontStyle.Bold);
						this.NewPronunciationText.SelectionFont = theFont;
					}
					this.NewTranscriptionText.Text = "Invalid character in text";
				}
				else
				{
					// The placeholder pronunciation is never sent for transcription; in that case
					// the transcription field is set to "".
					if(pron.Length > 0 && pron != m_resourceManager.GetString("DefaultNewPronunciation"))
					{
						PEError perr = this.m_core.GetPhoneticTranscription(pron, out transcription);
						checkAndDisplayError(perr);
					}
					
					NewTranscriptionText.Text = transcription;
					NewPronunciationText.Select(0, pron.Length);
					NewPronunciationText.SelectionColor = SystemColors.WindowText;
					Font currentFont = this.NewPronunciationText.SelectionFont;
					if (currentFont != null)
					{
						Font theFont = new Font(currentFont, FontStyle.Regular);
						this.NewPronunciationText.SelectionFont = theFont;
					}
					this.NewPronunciationText.Select(selection_start, selection_length);
				}
				this.NewPronunciationText.Select(selection_start, selection_length);
			}
			else
			{
				//-------------------------------------
				// this is a directive for the engine
				//-------------------------------------
				
				m_core.AddDebugMessage("CheckTranscriptionText: Text is a phonetic transcription");

				// The leading character of a phonetic directive is dropped before checking, so
				// only the phoneme string is validated.
				int first_invalid = m_core.FirstIllegalPosition(pron.Substring(1));
				
				m_core.AddDebugMessage("CheckTranscriptionText: First illegal position is " + first_invalid);
				
				int selection_start = this.NewPronunciationText.SelectionStart;
				int selection_length = this.NewPronunciationText.SelectionLength;
				
				if(first_invalid >= 0)
				{
					m_core.AddDebugMessage("CheckTranscriptionText: Setting text in RED color");
					int width = pron.Length - first_invalid;
					// first_invalid counts from after the leading '#'.
					this.NewPronunciationText.Select(first_invalid + 1, width - 1);
					this.NewPronunciationText.SelectionColor = Color.Red;
					Font currentFont = this.NewPronunciationText.SelectionFont;
					if (currentFont != null)
					{
						Font theFont = new Font(currentFont, FontStyle.Bold);
						this.NewPronunciationText.SelectionFont = theFont;
					}
					
					// Only the phonetic branch beeps on an invalid position.
					SystemSounds.Beep.Play();
				}
				else
				{
					m_core.AddDebugMessage("CheckTranscriptionText: Setting text in system color");
					NewPronunciationText.Select(0, pron.Length);
					NewPronunciationText.SelectionColor = SystemColors.WindowText;
					Font currentFont = this.NewPronunciationText.SelectionFont;
					if (currentFont != null)
					{
						Font theFont = new Font(currentFont, FontStyle.Regular);
						this.NewPronunciationText.SelectionFont = theFont;
					}
				}
				m_core.AddDebugMessage("CheckTranscriptionText: Recovering selection");

				this.NewPronunciationText.Select(selection_start, selection_length);
				
				// we erase the transcription since we are actually in the middle of
				// putting in a phonetic transcription
				this.NewTranscriptionText.Text = "";
				// The transcription box's undo history is cleared along with its text.
				this.NewTranscriptionText.ClearUndo();
			}
			
			if(pron.Length > 0)
			{
				this.PlayNewButton.Enabled = true;
				this.PlayNewPronunciationToolStripMenuItem.Enabled = true;
			}
			else
			{
				this.PlayNewButton.Enabled = false;
				this.PlayNewPronunciationToolStripMenuItem.Enabled = false;
			}
			
			m_core.AddDebugMessage("CheckTranscriptionText: Finishing");

			// Recomputed on every change, so the Update button follows the current validity of
			// both fields.
			UpdateUpdateButton();
		}

		private void UpdateUpdateButton()
		{
			// Unlike isCurrentEntryLegal, this check does not compare either field with the
			// placeholder resource texts.
			bool isValid = this.ValidateText(this.OriginalWordText.Text);
			// Because && short-circuits, Substring(1) runs only after StartsWith("#") succeeds, so
			// the text has at least one character. A "#" text must pass the phoneme check; any
			// other text must pass the character check.
			isValid = isValid && ((this.NewPronunciationText.Text.StartsWith("#") &&
				m_core.FirstIllegalPosition(this.NewPronunciationText.Text.Substring(1)) < 0) ||
				(this.ValidateText(this.NewPronunciationText.Text)));
			this.UpdateButton.Enabled = isValid;
		}
	
		/// <summary>
		/// Deletes the selected row's word and pronunciation through the core, then rebuilds the
		/// list with nothing selected, clears the fields and refreshes undo and redo from the core.
		/// </summary>
		private void DeleteWord()
		{
			if(WordsList.SelectedIndices.Count > 0)
			{
				ListViewItem selItem = WordsList.Items[WordsList.SelectedIndices[0]];
				string orig_text = selItem.SubItems[0].Text;
				string pron_text = selItem.SubItems[1].Text;
				
				// A placeholder row has no dictionary entry, so deleting it only rebuilds the
				// list.
				if(orig_text != m_resourceManager.GetString("DefaultNewWord"))
				{
					PEError perr = m_core.DeleteWord(orig_text, pron_text);
					checkAndDisplayError(perr);
				}
				else
				{
					is_entryModified = false;
				}
				
				AddWordToolStripMenuItem.Enabled = true;
				AddWordButton.Enabled = true;
				
				DeleteWordButton.Enabled = false;
				
				UpdateWordsList("");
				EmptyTextFields();
				
				UndoToolStripMenuItem.Enabled = m_core.CanUndo();
				RedoToolStripMenuItem.Enabled = m_core.CanRedo();
			}
		}

		/// <summary>
		/// Unlike AskUpdateCurrent, this prompt does not first check isCurrentEntryLegal, so
		/// DoUpdate's own messages report an entry that is incomplete or invalid.
		/// </summary>
		private void AddNewWord()
		{
			// A declined prompt still discards the modified flag. A failed update aborts the add,
			// leaving the current edit in place.
			if(is_entryModified)
			{
				bool ans = GUIUtils.AskYesNo(m_resourceManager.GetString("AskUpdate"), m_resourceManager.GetString("AskUpdateCaption"));
				if(ans)
				{
					if(!DoUpdate())
					{
						return;
					}
				}
				is_entryModified = false;
			}
			
			DoAddNewWord();
		}

		/// <summary>
		/// Appends a placeholder row that exists only in the list and selects it. The deferred
		/// selection handler then opens the word field for typing.
		/// </summary>
		private void DoAddNewWord()
		{
			WordsList.Focus();
			
			// add a new empty entry and select it
			ListViewItem item = new ListViewItem();
			// The placeholder row exists only in the list, not in the dictionary. Any
			// UpdateWordsList rebuild drops it.
			item.SubItems[0].Text = m_resourceManager.GetString("DefaultNewWord");
			item.SubItems.Add(m_resourceManager.GetString("DefaultNewPronunciation"));
			item.Selected = true;
			WordsList.Items.Add(item);
			WordsList.TopItem = item;
			
			// Add stays disabled while a placeholder row exists, so at most one exists at a time.
			// DoUpdate, DeleteWord and VoiceGroupChange re-enable it.
			AddWordButton.Enabled = false;
			AddWordToolStripMenuItem.Enabled = false;
			
			OriginalWordText.Focus();
			OriginalWordText.SelectAll();
		}

		/// <summary>
		/// After a successful update the list is rebuilt with the word selected, which drops the
		/// placeholder row and refills the fields through the selection handler.
		/// </summary>
		private void UpdateCurrentWord()
		{
			if(!DoUpdate())
				return;
			
			UpdateWordsList(OriginalWordText.Text);
		}

		/// <summary>
		/// Writes the edited word and pronunciation into list rows without rebuilding the list.
		/// With no selection, it writes into the remembered row. Otherwise it writes into the row
		/// with the same word, or failing that into the last placeholder row.
		/// </summary>
		private void UpdateCurrentWordUI()
		{
			if(WordsList.SelectedIndices.Count <= 0)
			{
				if(m_currentSelectedIndex != -1)
				{
					ListViewItem item = WordsList.Items[m_currentSelectedIndex];
					item.SubItems[0].Text = OriginalWordText.Text;
					item.SubItems[1].Text = NewPronunciationText.Text;
				}
				else
					return;
			}
			else
			{
				bool alreadyUpdated = false;
				foreach(ListViewItem item in WordsList.Items)
				{
					if(item.SubItems[0].Text == OriginalWordText.Text)
					{
						alreadyUpdated = true;
						item.SubItems[1].Text = NewPronunciationText.Text;
						break;
					}
				}
				
				if(!alreadyUpdated)
				{
					// in this case, we updated from a NewWord to
					// a real word. We are a little tricky here,
					// because we *know* that the only NewWord that may
					// exist in the WordsList is at the bottom
					// in effect, what we are going to do is traverse
					// backwards up the list until we find a NewWord, and go
					// quit - which is potentially faster for large dictionaires
					int	numItems = WordsList.Items.Count;
					for(int ii = numItems-1; ii >=0 ; ii--)
					{
						ListViewItem item = WordsList.Items[ii];
						if(item.SubItems[0].Text == m_resourceManager.GetString("DefaultNewWord"))
						{
							alreadyUpdated = true;
							item.SubItems[0].Text = OriginalWordText.Text;
							item.SubItems[1].Text = NewPronunciationText.Text;
							break;
						}
					}
				}
			}
			
			UpdateNumberOfEntries();
			
		}

		/// <summary>
		/// Validates the current entry and writes it to the core's dictionary. It returns false
		/// after showing a message, or when the user declines, so callers can keep the edit. It
		/// does not rebuild the word list; callers do that.
		/// </summary>
		private bool DoUpdate()
		{
			if(!(OriginalWordText.Text.Length > 0))
			{
				GUIUtils.ShowError(m_resourceManager.GetString("EmptyWordText"),m_resourceManager.GetString("UserError"));
				return false;
			}
			
			if(!(NewPronunciationText.Text.Length > 0))
			{
				GUIUtils.ShowError(m_resourceManager.GetString("EmptyPronunciationText"),m_resourceManager.GetString("UserError"));
				return false;
			}
			
			// Literal text may be replaced by the automatic transcription. Phonetic text is
			// validated from its second character onward.
			if(m_core.IsLiteralTranscription(NewPronunciationText.Text))
			{
				// copy automatic phonetic transcription on update
				// if option asked in interface
				if (AutomaticPhoneticTranslationCheckBox.Checked)
				{
					// put in field
					NewPronunciationText.Text = NewTranscriptionText.Text;
				}
				else
				{
					// A space in a literal pronunciation asks for confirmation, and answering no
					// cancels the update.
					if (NewPronunciationText.Text.Contains(" "))
					{
						// if the text contains spaces, ask what to do
						bool ask_ans = GUIUtils.AskYesNo(m_resourceManager.GetString("AskUpdateSpaces"),m_resourceManager.GetString("Confirmation"));
						if(!ask_ans)
						{
							return false;
						}
					}
					
					// This matches any Unicode punctuation character. The message does not stop
					// the update.
					Regex reSym = new Regex(@"[(\p{P})]");
					if (reSym.IsMatch(NewPronunciationText.Text))
						GUIUtils.ShowError(m_resourceManager.GetString("ErrorPunctuationNotAllowed"));
				}
			}
			else
			{
				// need to check if a phonetic transcription is properly formed
				// do this by feeding it to the phoneme engine and see what happens
				if(m_core.FirstIllegalPosition(NewPronunciationText.Text.Substring(1)) > -1)
				{
					GUIUtils.ShowError(m_resourceManager.GetString("BadlyPhonetizedString"), m_resourceManager.GetString("UserError"));
					return false;
				}
			}
			
			// The word is trimmed only for the dictionary call; the text field keeps its original
			// value.
			string orgtext = OriginalWordText.Text.Trim();

			PEError perr = m_core.UpdateDictionary(orgtext, NewPronunciationText.Text);
			// A failure is shown and returned as false, which leaves is_entryModified and the Add
			// controls as they were.
			checkAndDisplayError(perr);
			if(perr.isError())
				return false;
			
			is_entryModified = false;
			AddWordButton.Enabled = true;
			AddWordToolStripMenuItem.Enabled = true;
			// After a successful update the word field is disabled, as it is for any existing
			// entry.
			OriginalWordText.Enabled = false;
			
			// Every dictionary change refreshes undo and redo availability from the core.
			UndoToolStripMenuItem.Enabled = m_core.CanUndo();
			RedoToolStripMenuItem.Enabled = m_core.CanRedo();
			
			return true;
		}

		private void SaveCurrent()
		{
			PEError perr = m_core.SaveDictionary();
			checkAndDisplayError(perr);
		}

		/// <summary>
		/// The emptying runs in a modal PELongTask dialog, and afterwards the list and fields are
		/// reset.
		/// </summary>
		private void DeleteAllWords()
		{
			bool ans = GUIUtils.AskYesNo(m_resourceManager.GetString("WarningDeleteAllWordsText"), m_resourceManager.GetString("WarningDeleteAllWordsTitle"));
			if(ans)
			{
				using(PELongTask longTask = new PELongTask(m_core, m_resourceManager))
				{
					longTask.Action = PELongTaskEnum.PE_EMPTYDICTIONARY;
					longTask.ShowDialog();
				}
				
				UpdateWordsList("");
				EmptyTextFields();
			}
		}

		private void Paste()
		{
			IDataObject clip = Clipboard.GetDataObject();
			if(clip != null && clip.GetDataPresent(DataFormats.Text))
			{
				string txt = (string) clip.GetData(System.Windows.Forms.DataFormats.UnicodeText);
				
				TextBoxBase textControl = this.FindFocusedTextControl();
				if(textControl == null)
					return;
				
				// Paste goes only into the two editable fields, and not while they are read-only.
				if(textControl != this.OriginalWordText &&
					textControl != this.NewPronunciationText)
					return;
				
				if(textControl.ReadOnly)
					return;
				
				// Assigning SelectedText replaces the current selection, or inserts at the caret,
				// and raises TextChanged, so the pasted text is validated like typed text.
				textControl.SelectedText = txt;
			}
		}

		/// <summary>
		/// This walks the ActiveControl chain through nested containers, such as the group box and
		/// panel, down to the innermost focused control. It returns null when that control is not a
		/// TextBoxBase.
		/// </summary>
		private TextBoxBase FindFocusedTextControl()
		{
			Control crawler = this;
			ContainerControl container = crawler as ContainerControl;
			
			while(container != null)
			{
				crawler = container.ActiveControl;
				container = crawler as ContainerControl;
			}
			
			Type crawlerType = crawler.GetType();
			
			
			// IsAssignableFrom accepts any TextBoxBase subclass, so both the RichTextBox fields
			// and plain text boxes qualify.
			if(typeof(TextBoxBase).IsAssignableFrom(crawlerType))
			{
				return (TextBoxBase) crawler;
			}
			
			return null;
			
		}

		/// <summary>
		/// Cut goes through CanCopy, so it accepts the same four fields that Copy does.
		/// </summary>
		private void Cut()
		{
			TextBoxBase textControl = this.FindFocusedTextControl();
			if(textControl == null)
				return;
			
			if(!this.CanCopy(textControl))
				return;
			
			// SetDataObject without the copy flag keeps the data on the clipboard only while this
			// process is running.
			Clipboard.SetDataObject(textControl.SelectedText);
			textControl.SelectedText = "";
			// Paste is enabled once this window has placed text on the clipboard.
			PasteToolStripMenuItem.Enabled = true;
		}
		
		private void Copy()
		{
			TextBoxBase textControl = this.FindFocusedTextControl();
			
			if(!this.CanCopy(textControl))
				return;
			
			Clipboard.SetDataObject(textControl.SelectedText);
			PasteToolStripMenuItem.Enabled = true;
		}
		
		/// <summary>
		/// Copy is allowed from all four text fields, including the read-only transcriptions. Any
		/// other control, or null, is refused.
		/// </summary>
		private bool CanCopy(TextBoxBase textControl)
		{
			if(textControl == null)
				return false;
			
			if(textControl != this.OriginalWordText &&
				textControl != this.NewPronunciationText &&
				textControl != this.OriginalTranscriptionText &&
				textControl != this.NewTranscriptionText)
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Both entries are enabled when any of the four fields has a selection, even an unfocused
		/// one; Cut and Copy then act only on the focused field.
		/// </summary>
		private void CheckCutCopyMenuEntries()
		{
			if(OriginalWordText.SelectedText.Length > 0 ||
				OriginalTranscriptionText.SelectedText.Length > 0 ||
				NewPronunciationText.SelectedText.Length > 0 ||
				NewTranscriptionText.SelectedText.Length > 0)
			{
				CutToolStripMenuItem.Enabled = true;
				CopyToolStripMenuItem.Enabled = true;
			}
			else
			{
				CutToolStripMenuItem.Enabled = false;
				CopyToolStripMenuItem.Enabled = false;
			}
		}
		
		/// <summary>
		/// Import runs in stages. The user chooses a file, a PELongTask scans it, and then the size
		/// warning, the literal-transcription warning and conflict resolution follow. A second
		/// PELongTask then imports, and the language is reloaded. A declined prompt or a cancelled
		/// dialog returns before the import task runs.
		/// </summary>
		private void Import()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Title = m_resourceManager.GetString("ImportLexicon");
			// Only these three extensions are accepted; the check below rejects any other name the
			// dialog returns.
			openFileDialog.Filter = "DIC Files|*.dic|" +
				"TXT Files|*.txt|" +
				"LDI Files|*.ldi";
			openFileDialog.Multiselect = false;
			
			// The open dialog can change the process's current directory. It is restored because
			// the configuration files and the ".\\doc" manual fallback are resolved relative to
			// it.
			string crtDir = Directory.GetCurrentDirectory();
			DialogResult res = openFileDialog.ShowDialog();
			Directory.SetCurrentDirectory(crtDir);
			if(res == DialogResult.OK)
			{
				string selectedFileName = openFileDialog.FileName;
				List<PEEntry> importEntries = null;
				Dictionary<string, PEConflict> conflicts = null;
				List<string> literalTranscriptions = null;
				
				// build a list of conflicts by a preliminary reading
				string ext = Path.GetExtension(selectedFileName.ToLower());
				if (ext != ".dic" && ext != ".txt" && ext != ".ldi")
				    return ;

                using (PELongTask longTask = new PELongTask(m_core, m_resourceManager))
                {
					longTask.Action = PELongTaskEnum.PE_SCANIMPORT;
					longTask.setScanImportParameters(selectedFileName);
					longTask.ShowDialog();
					// The results are read before Continue is checked. Their order is fixed:
					// entries, conflicts, then literal transcriptions.
					object[] results = longTask.Results;
					importEntries = results[0] as List<PEEntry>;
					conflicts = results[1] as Dictionary<string, PEConflict>;
					literalTranscriptions = results[2] as List<string>;
					if (!longTask.Continue)
						return;
				}

                // if this dictionary is too long, warn the user
                if (m_core.ManyEntries(importEntries.Count))
                {
                    bool ans = GUIUtils.AskYesNo(m_resourceManager.GetString("BigLexicon"), m_resourceManager.GetString("Confirmation"));
                    if (!ans)
                        return;
                }

                if (literalTranscriptions.Count > 0)
				{
					StringBuilder literalTrText = new StringBuilder("");
					literalTrText.AppendLine(m_resourceManager.GetString("LiteralTranscriptionsFound"));
					
					int counter = 0;
					foreach(string literalTr in literalTranscriptions)
					{
						literalTrText.AppendLine(literalTr);
						// Entries are appended before the counter is tested. At most twelve are
						// listed, and "..." follows the twelfth.
						if(counter>10)
						{
							literalTrText.AppendLine("...");
							break;
						}
						counter++;
					}
					
					literalTrText.AppendLine(m_resourceManager.GetString("WarningReplaceLiteralTranscriptions"));
					
					bool ans = GUIUtils.AskYesNo(literalTrText.ToString(), m_resourceManager.GetString("Confirmation"));
					if(!ans)
						return;
				}
				
				// Only Cancel aborts the import; any other result continues with the same
				// conflicts dictionary passed to the import task.
				if(conflicts.Count > 0)
				{
					using(PEConflictHandlerDialog conflictHandlerDlg = new PEConflictHandlerDialog(m_resourceManager))
					{
						conflictHandlerDlg.setConflictData(conflicts);
						DialogResult dlgRes = conflictHandlerDlg.ShowDialog(this);
						if(dlgRes == DialogResult.Cancel)
							return;
					}
				}
				
				// finally, actually do the import
				using(PELongTask longTask = new PELongTask(m_core, m_resourceManager))
				{
					longTask.setDoImportParameters(importEntries, conflicts);
					longTask.Action = PELongTaskEnum.PE_DOIMPORT;
					longTask.ShowDialog();
				}
				
				// This reloads the current language and rebuilds the voice menu, fields and
				// phoneme list. Because m_goingBack is false here, the user may be asked to save
				// the modified dictionary.
				VoiceGroupChange();
				UpdateWordsList("");
			}
		}
		
		/// <summary>
		/// Writes the dictionary to the chosen file, with the format chosen by extension: ".dic"
		/// and ".ldi" go to ExportDictionary, and ".txt" goes to one of the two text exporters,
		/// depending on the filter used.
		/// </summary>
		private void Export()
		{
			// The user is offered the chance to save pending dictionary changes before the export
			// dialog opens.
			AskSaveCurrent();
			
			SaveFileDialog sdlg = new SaveFileDialog();
			// The save dialog opens in the user's documents folder.
			sdlg.InitialDirectory = System.Environment.GetFolderPath( System.Environment.SpecialFolder.Personal);
            if (m_core.m_bFORCE_OLD_IMPORTEXPORT)
            {
                sdlg.Filter = "txt files (*.txt)|*.txt|" + "dic files (*.dic)|*.dic";
            }
            else
            {
                sdlg.Filter = "old format txt files (*.txt)|*.txt|" + "new format txt files (*.dm8.txt)|*.dm8.txt|" + "dic files (*.dic)|*.dic|ldi files (*.ldi)|*.ldi";
                // FilterIndex 2 makes the new-format ".dm8.txt" filter the default choice.
                sdlg.FilterIndex = 2;
            }
			// This keeps the current directory unchanged after the save dialog, for the same
			// reason as the import dialog.
			sdlg.RestoreDirectory = true;
			DialogResult sdlg_res = sdlg.ShowDialog();
			if(sdlg_res == DialogResult.OK)
			{
                PEError perr;
                string exportFileName = sdlg.FileName;
				// Extensions are compared after ToLower, so case does not matter. A name with any
				// other extension writes nothing.
				if(exportFileName.ToLower().EndsWith(".dic") || exportFileName.ToLower().EndsWith(".ldi"))
				{
                    perr = m_core.ExportDictionary(exportFileName);
					checkAndDisplayError(perr);
				}
				else if(exportFileName.ToLower().EndsWith(".txt"))
				{
                    // the first filter keeps the old format
                    if (sdlg.FilterIndex < 2)
                        perr = m_core.ExportTxtDictionary(exportFileName);
                    else {
                        perr = m_core.ExportTxtDictionaryDictman8(exportFileName);
                        // If the new-format export fails, its error is shown and the same file is
                        // written in the old text format. A second message appears only if that
                        // fallback also fails.
                        if (perr.Code != PEErrorEnum.PE_NOERROR) {
                            checkAndDisplayError(perr);
                            perr = m_core.ExportTxtDictionary(exportFileName);
                        }
                    }
					checkAndDisplayError(perr);
				}
			}
		}
		
		private void ShowAboutDialog()
		{
			PEAboutDialog aboutDlg = new PEAboutDialog(m_resourceManager);
			aboutDlg.ShowDialog();
		}
		
		/// <summary>
		/// After each undo, the list is rebuilt with nothing selected and menu availability is read
		/// back from the core.
		/// </summary>
		private void Undo()
		{
			PEError perr = m_core.Undo();
			checkAndDisplayError(perr);
			UpdateWordsList("");
			UpdateUndoRedoUI();
		}

		private void UpdateUndoRedoUI()
		{
			UndoToolStripMenuItem.Enabled = m_core.CanUndo();
			RedoToolStripMenuItem.Enabled = m_core.CanRedo();
		}

		private void Redo()
		{
			PEError perr = m_core.Redo();
			checkAndDisplayError(perr);
			UpdateWordsList("");
			UpdateUndoRedoUI();
		}

		/// <summary>
		/// FindDefaultLanguage returns an ISO code, which is matched against each entry's IsoCode
		/// to choose the initial combo box selection.
		/// </summary>
		private void PEWindow_Load(object sender, System.EventArgs e)
		{
			string lang_code = this.m_core.FindDefaultLanguage(this.args);
			VoiceGroupMenu.Items.Clear();
			
			Dictionary<string, PELanguageEntry>.ValueCollection entries = m_core.GetLanguageNames();
			
			// traverse all the entries
			int defaultIndex = -1;
			int entryIndex = 0;

			List<PELanguageEntry> sortedEntries = new List<PELanguageEntry>(entries);
			// This orders entries by PELanguageEntry's own comparison before the indices are
			// counted.
			sortedEntries.Sort();

			foreach (PELanguageEntry entry in sortedEntries)
			{
				VoiceGroupMenu.Items.Add(entry);
				
				if(entry.IsoCode == lang_code)
					defaultIndex = entryIndex;
				
				entryIndex++;
			}
			
			// Selecting an index raises SelectedIndexChanged and loads that language through
			// VoiceGroupChange. The first sorted entry is used when the default is not found.
			if(defaultIndex != -1)
				VoiceGroupMenu.SelectedIndex = defaultIndex;
			else
				VoiceGroupMenu.SelectedIndex = 0;
			
			
			// The help contents item and its separator are hidden at load, so the F1 handler is
			// only reached if they are shown again elsewhere.
			this.ContentsToolStripMenuItem.Visible = false;
			this.ToolStripMenuItem3.Visible = false;
			
		}
		
		/// <summary>
		/// Errors become message boxes only. Callers decide separately whether to stop, as DoUpdate
		/// does by testing isError.
		/// </summary>
		private void checkAndDisplayError(PEError error)
		{
			if (error.isError())
			{
				GUIUtils.ShowError(m_resourceManager.GetString(error.Code.ToString()) + ": " + error.Details, m_resourceManager.GetString("Error"));
			}
		}
		
		private void ContentsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if(m_helpFileName != null && m_helpFileName.Length > 0)
			{
				Help.ShowHelp(this, m_helpFileName);
			}
		}
		
		
		/// <summary>
		/// Appends one phoneme to the pronunciation. For example, "a b" plus "c" gives "a b c", and
		/// an empty field plus "c" gives "c". The text change then runs CheckTranscriptionText.
		/// </summary>
		internal void AddPhoneme(string phonemeText)
		{
			if(NewPronunciationText.Enabled)
			{
				// Phonemes are joined with a single space, with no leading space when the field is
				// empty. Nothing is added while the field is disabled.
				NewPronunciationText.Text = NewPronunciationText.Text + (NewPronunciationText.Text.Length == 0 ? "" : " ") + phonemeText;
			}
		}
		
		/// <summary>
		/// Opens the core's manual path if that file exists. Otherwise it tries ".\doc\Manual_"
		/// plus the language directory plus ".pdf", relative to the current directory.
		/// Process.Start opens the file with its associated program.
		/// </summary>
		private void languageManualToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			string dir = m_core.CurrentLanguageDirectory;
			
			string manual_path = this.m_core.CurrentLanguageManualPath;
			if(File.Exists(manual_path))
			{
				Process.Start(manual_path);
			}
			else
			{
				// try a default
				string lang_man = ".\\doc\\Manual_" + dir + ".pdf";
				if(File.Exists(lang_man))
				{
					Process.Start(lang_man);
				}
				else
				{
					GUIUtils.ShowError(m_resourceManager.GetString("ErrorLangDocNotFound")+ ":" + lang_man);
					return;
				}
			}
		}

		/// <summary>
		/// The checkbox state is persisted as the strings "true" or "false".
		/// </summary>
		private void AutomaticPhoneticTranslationCheckBox_CheckedChanged(Object sender, EventArgs e)
		{
			string checkValue = "true";
			if (!this.AutomaticPhoneticTranslationCheckBox.Checked)
				checkValue = "false";

			// CheckedChanged fires whenever Checked changes value, including from code such as
			// UseSavedOptions and voice changes, so those also write the setting.
			this.m_core.SetProperty("automaticPhoneticTranslation", checkValue);
		}

		/// <summary>
		/// Sets each context menu item's enabled state from the text box the menu is opening on,
		/// just before the menu appears.
		/// </summary>
		private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{
			// We need to find the control associated with this menu
			ContextMenuStrip cms = (ContextMenuStrip) sender;
			// The cast assumes contextMenuStrip1 is attached only to RichTextBox controls. The
			// designer attaches it to OriginalWordText and NewPronunciationText.
			RichTextBox rtb = (RichTextBox)cms.SourceControl;
			// Undo and redo in the context menu are always disabled for NewPronunciationText,
			// whatever its own undo history holds.
			bool undoEnabled = (rtb != this.NewPronunciationText) && rtb.CanUndo;
			this.ContextUndoMenuItem.Enabled = undoEnabled;
			bool redoEnabled = (rtb != this.NewPronunciationText) && rtb.CanRedo;
			this.ContextRedoMenuItem.Enabled = redoEnabled;
			// CanPaste reports whether the clipboard holds data that this box accepts in text
			// format.
			this.ContextPasteMenuItem.Enabled =
				rtb.CanPaste(DataFormats.GetFormat(DataFormats.Text));

			this.ContextCopyMenuItem.Enabled = rtb.SelectedText != "";
			this.ContextCutMenuItem.Enabled = rtb.SelectedText != "";
		}

		/// <summary>
		/// This returns null when the item has no owning ContextMenuStrip or no SourceControl.
		/// Callers then fall back to the focused text control.
		/// </summary>
		private RichTextBox getControlFromContextItem(object sender)
		{
			RichTextBox result = null;
			ToolStripItem tsi = (ToolStripItem)sender;
			if (tsi != null)
			{
				ContextMenuStrip cms = (ContextMenuStrip) tsi.Owner;
				if (cms != null)
				{
					result = (RichTextBox)cms.SourceControl;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Undoes in the box the context menu was opened on. When no source box can be found, the
		/// focused text field is undone instead.
		/// </summary>
		private void ContextUndoMenuItem_Click(object sender, System.EventArgs e)
		{
			RichTextBox rtb = getControlFromContextItem(sender);
			if (rtb != null)
			{
				if (rtb.CanUndo)
				{
					rtb.Undo();
				}
			}
			else
			{
				TextBoxBase textControl = FindFocusedTextControl();
				if (textControl != null && textControl.CanUndo)
				{
					textControl.Undo();
				}
			}
		}

		/// <summary>
		/// Context Cut, Copy and Paste reuse the Edit menu operations, which act on the focused
		/// field rather than on the menu's source control.
		/// </summary>
		private void ContextCutMenuItem_Click(object sender, System.EventArgs e)
		{
			Cut();
		}

		private void ContextCopyMenuItem_Click(object sender, System.EventArgs e)
		{
			Copy();
		}

		private void ContextPasteMenuItem_Click(object sender, System.EventArgs e)
		{
			Paste();
		}

		private void ContextRedoMenuItem_Click(object sender, System.EventArgs e)
		{
			RichTextBox rtb = getControlFromContextItem(sender);
			if (rtb != null)
			{
				if (rtb.CanRedo)
				{
					rtb.Redo();
				}
			}
			else
			{
				TextBoxBase textControl = FindFocusedTextControl();
				if (textControl != null)
				{
					rtb = textControl as RichTextBox;
					if (textControl != null && rtb.CanRedo)
					{
						rtb.Redo();
					}
				}
			}
		}
		
		protected override void WndProc(ref Message m)
		{
		
			// Minimize and restore are intercepted only while the phoneme list is shown, so the
			// list hides and reappears with the main window. base.WndProc below still runs, so the
			// window itself minimizes and restores as usual.
			if(WM_SYSCOMMAND == m.Msg && this.is_phonemesListShown)
			{
				// In a WM_SYSCOMMAND message the system uses the four low-order bits of wParam
				// internally, so they are masked off before comparing with SC_MINIMIZE and
				// SC_RESTORE.
				int wParam = m.WParam.ToInt32() & 0xFFF0;
			
				if(SC_MINIMIZE == wParam)
				{
					if(this.is_phonemesListShown)
						this.m_phonemesListDialog.Hide();
				}
				else if(SC_RESTORE == wParam)
				{
					// The form is shown before the phoneme list, so the list reappears together
					// with the restored window.
					base.Show();
					if(this.is_phonemesListShown)
						this.m_phonemesListDialog.Show();
				}
			}
			
			base.WndProc(ref m);
		}
		
		#region --- OBSOLETE f ---
		
		private void OriginalWordText_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}
		
		private void OriginalWordText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}
		
		private void NewPronunciationText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}
		
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds contextMenuStrip1, which was constructed with it, so disposing the
			// container here also releases that menu.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region --- PRIVATE FIELDS ---
		/// <summary>
		/// Container passed to contextMenuStrip1's constructor, so Dispose releases the menu with
		/// it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Its items are PELanguageEntry objects drawn by VoiceGroupMenu_DrawItem; changing its
		/// selection loads that language through VoiceGroupChange.
		/// </summary>
		private System.Windows.Forms.ComboBox VoiceGroupMenu;
		/// <summary>
		/// Two columns, word and pronunciation. MultiSelect is off, and selection handling is
		/// deferred to Application.Idle.
		/// </summary>
		private System.Windows.Forms.ListView WordsList;
		private System.Windows.Forms.ColumnHeader OriginalWordColumn;
		private System.Windows.Forms.ColumnHeader NewPronunciationColumn;
		private System.Windows.Forms.Label VoiceGroupLabel;
		private System.Windows.Forms.Label NumberOfEntriesLabel;
		private System.Windows.Forms.Button AddWordButton;
		private System.Windows.Forms.Button DeleteWordButton;
		private System.Windows.Forms.Button PhonemesListButton;
		private System.Windows.Forms.MenuStrip MenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ViewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem LexiconToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem WindowToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SaveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ImportToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ExportToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator ToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem HidePhonemeListToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem HidePhoneticTranscriptionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem AddWordToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem DeleteWordToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator ToolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem DeleteAllWordsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator ToolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem PlayOriginalWordToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem PlayNewPronunciationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem CopyWordPhoneticsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem CopyPronunciationPhoneticsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator ToolStripMenuItem6;
		/// <summary>
		/// Its drop-down items are replaced with voice names in VoiceGroupChange, and one of them
		/// is checked as the active voice.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem VoiceToolStripMenuItem;
		/// <summary>
		/// Designer placeholder, removed when VoiceGroupChange clears the voice menu.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem EmptyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem MinimizeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem AboutPronunciationEditorToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem EditToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem UndoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem RedoToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator ToolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem CutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem CopyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem PasteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ContentsToolStripMenuItem;
		/// <summary>
		/// Separator hidden together with ContentsToolStripMenuItem in PEWindow_Load.
		/// </summary>
		private System.Windows.Forms.ToolStripSeparator ToolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem LanguageManualToolStripMenuItem;
		private System.Windows.Forms.Label WordsLabel;
		/// <summary>
		/// Attached to OriginalWordText and NewPronunciationText; its Opening handler enables the
		/// items for whichever box it opens on.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem ContextUndoMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ContextRedoMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem ContextCutMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ContextCopyMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ContextPasteMenuItem;
		/// <summary>
		/// Its only direct child is TranscriptionPanel, so ApplyRTLOnContainer moves that panel as
		/// a whole for right-to-left cultures.
		/// </summary>
		private System.Windows.Forms.GroupBox TranscriptionBox;
		private RTLTools.RTLPanel TranscriptionPanel;
		/// <summary>
		/// Hidden by the designer and for voices where NLPUtf8 is true. When it is checked,
		/// DoUpdate replaces a literal pronunciation with its transcription.
		/// </summary>
		private System.Windows.Forms.CheckBox AutomaticPhoneticTranslationCheckBox;
		/// <summary>
		/// The pronunciation field; each change to it runs CheckTranscriptionText.
		/// </summary>
		private System.Windows.Forms.RichTextBox NewPronunciationText;
		private System.Windows.Forms.Button CopyNewButton;
		private System.Windows.Forms.Button CopyOriginalButton;
		private System.Windows.Forms.Button PlayNewButton;
		private System.Windows.Forms.Button PlayOriginalButton;
		/// <summary>
		/// Its enabled state follows UpdateUpdateButton, and a click runs UpdateCurrentWord.
		/// </summary>
		private System.Windows.Forms.Button UpdateButton;
		private System.Windows.Forms.Label NewTranscriptionLabel;
		private System.Windows.Forms.Label NewPronunciationLabel;
		private System.Windows.Forms.Label OriginalTranscriptionLabel;
		private System.Windows.Forms.Label OriginalWordLabel;
		private System.Windows.Forms.Button ShowNewTranscriptionButton;
		private System.Windows.Forms.Button ShowOriginalTranscriptionButton;
		/// <summary>
		/// Read-only. It shows the transcription of the new pronunciation, and is cleared while a
		/// phoneme string is being typed.
		/// </summary>
		private System.Windows.Forms.RichTextBox NewTranscriptionText;
		private System.Windows.Forms.RichTextBox OriginalTranscriptionText;
		/// <summary>
		/// Editable only for a placeholder row; each change is validated and transcribed in
		/// OriginalWordText_TextChanged.
		/// </summary>
		private System.Windows.Forms.RichTextBox OriginalWordText;
		/// <summary>
		/// Lays out the voice group label, the combo box and the entry count side by side.
		/// </summary>
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		#endregion
		#region --- Windows Form Designer generated code ---
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PEWindow));
			this.VoiceGroupMenu = new System.Windows.Forms.ComboBox();
			this.WordsLabel = new System.Windows.Forms.Label();
			this.WordsList  = new System.Windows.Forms.ListView();
			this.OriginalWordColumn = new System.Windows.Forms.ColumnHeader();
			this.NewPronunciationColumn = new System.Windows.Forms.ColumnHeader();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ContextUndoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ContextRedoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.ContextCutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ContextCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ContextPasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.VoiceGroupLabel = new System.Windows.Forms.Label();
			this.TranscriptionBox = new System.Windows.Forms.GroupBox();
			this.NumberOfEntriesLabel = new System.Windows.Forms.Label();
			this.AddWordButton = new System.Windows.Forms.Button();
			this.DeleteWordButton = new System.Windows.Forms.Button();
			this.PhonemesListButton = new System.Windows.Forms.Button();
			this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
			this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.EditToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.UndoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.RedoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.CutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.PasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HidePhonemeListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HidePhoneticTranscriptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.LexiconToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.AddWordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DeleteWordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.DeleteAllWordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.PlayOriginalWordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.PlayNewPronunciationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CopyWordPhoneticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CopyPronunciationPhoneticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.VoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.EmptyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.WindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MinimizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ContentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.AboutPronunciationEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.LanguageManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.TranscriptionPanel = new RTLTools.RTLPanel();
			this.AutomaticPhoneticTranslationCheckBox = new System.Windows.Forms.CheckBox();
			this.NewPronunciationText = new System.Windows.Forms.RichTextBox();
			this.CopyNewButton = new System.Windows.Forms.Button();
			this.CopyOriginalButton = new System.Windows.Forms.Button();
			this.PlayNewButton = new System.Windows.Forms.Button();
			this.PlayOriginalButton = new System.Windows.Forms.Button();
			this.UpdateButton = new System.Windows.Forms.Button();
			this.NewTranscriptionLabel = new System.Windows.Forms.Label();
			this.NewPronunciationLabel = new System.Windows.Forms.Label();
			this.OriginalTranscriptionLabel = new System.Windows.Forms.Label();
			this.OriginalWordLabel = new System.Windows.Forms.Label();
			this.ShowNewTranscriptionButton = new System.Windows.Forms.Button();
			this.ShowOriginalTranscriptionButton = new System.Windows.Forms.Button();
			this.NewTranscriptionText = new System.Windows.Forms.RichTextBox();
			this.OriginalTranscriptionText = new System.Windows.Forms.RichTextBox();
			this.OriginalWordText = new System.Windows.Forms.RichTextBox();
			this.contextMenuStrip1.SuspendLayout();
			this.TranscriptionBox.SuspendLayout();
			this.MenuStrip1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.TranscriptionPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// VoiceGroupMenu
			// 
			this.VoiceGroupMenu.AccessibleDescription = "Voice group Combobox";
			this.VoiceGroupMenu.AccessibleName = "Voice group Combobox";
			this.VoiceGroupMenu.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.VoiceGroupMenu.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.VoiceGroupMenu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.VoiceGroupMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.VoiceGroupMenu.FormattingEnabled = true;
			this.VoiceGroupMenu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.VoiceGroupMenu.ItemHeight = 18;
			this.VoiceGroupMenu.Location = new System.Drawing.Point(72, 3);
			this.VoiceGroupMenu.Name = "VoiceGroupMenu";
			this.VoiceGroupMenu.Size = new System.Drawing.Size(212, 24);
			this.VoiceGroupMenu.TabIndex = 2;
			this.VoiceGroupMenu.DrawItem += new DrawItemEventHandler(VoiceGroupMenu_DrawItem);
			this.VoiceGroupMenu.SelectedIndexChanged += new System.EventHandler(this.VoiceGroupMenu_SelectedIndexChanged);
			// 
			// WordsLabel
			// 
			this.WordsLabel.AutoSize = true;
			this.WordsLabel.Location = new System.Drawing.Point(4, 63);
			this.WordsLabel.Name = "WordsLabel";
			this.WordsLabel.Size = new System.Drawing.Size(41, 13);
			this.WordsLabel.TabIndex = 3;
			this.WordsLabel.Text = "Words:";
			// 
			// WordsList
			// 
			this.WordsList.AccessibleDescription = "List of words in the dictionary";
			this.WordsList.AccessibleName = "Words list";
			this.WordsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.OriginalWordColumn,
            this.NewPronunciationColumn});
			this.WordsList.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.WordsList.FullRowSelect = true;
			this.WordsList.HideSelection = false;
			this.WordsList.Location = new System.Drawing.Point(7, 79);
			this.WordsList.MultiSelect = false;
			this.WordsList.Name = "WordsList";
			this.WordsList.Size = new System.Drawing.Size(321, 189);
			this.WordsList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.WordsList.TabIndex = 4;
			this.WordsList.UseCompatibleStateImageBehavior = false;
			this.WordsList.View = System.Windows.Forms.View.Details;
			this.WordsList.SelectedIndexChanged += new System.EventHandler(this.WordsList_SelectedIndexChanged);
			// 
			// OriginalWordColumn
			// 
			this.OriginalWordColumn.Tag = "OriginalWordColumn";
			this.OriginalWordColumn.Text = "Original Word";
			this.OriginalWordColumn.Width = 111;
			// 
			// NewPronunciationColumn
			// 
			this.NewPronunciationColumn.Tag = "NewPronunciationColumn";
			this.NewPronunciationColumn.Text = "New Pronunciation";
			this.NewPronunciationColumn.Width = 201;
			// 
			// contextMenuStrip1
			//
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextUndoMenuItem,
            this.ContextRedoMenuItem,
            this.toolStripSeparator1,
            this.ContextCutMenuItem,
            this.ContextCopyMenuItem,
            this.ContextPasteMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(145, 120);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// ContextUndoMenuItem
			// 
			this.ContextUndoMenuItem.Name = "ContextUndoMenuItem";
			this.ContextUndoMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control)));
			this.ContextUndoMenuItem.Size = new System.Drawing.Size(144, 22);
			this.ContextUndoMenuItem.Text = "&Undo";
			this.ContextUndoMenuItem.Click += new System.EventHandler(this.ContextUndoMenuItem_Click);
			// 
			// ContextRedoMenuItem
			// 
			this.ContextRedoMenuItem.Name = "ContextRedoMenuItem";
			this.ContextRedoMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Y | System.Windows.Forms.Keys.Control)));
			this.ContextRedoMenuItem.Size = new System.Drawing.Size(144, 22);
			this.ContextRedoMenuItem.Text = "&Redo";
			this.ContextRedoMenuItem.Click += new System.EventHandler(this.ContextRedoMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(141, 6);
			// 
			// ContextCutMenuItem
			// 
			this.ContextCutMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ContextCutMenuItem.Image")));
			this.ContextCutMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ContextCutMenuItem.Name = "ContextCutMenuItem";
			this.ContextCutMenuItem.Size = new System.Drawing.Size(144, 22);
			this.ContextCutMenuItem.Text = "Cu&t";
			this.ContextCutMenuItem.Click += new System.EventHandler(this.ContextCutMenuItem_Click);
			// 
			// ContextCopyMenuItem
			// 
			this.ContextCopyMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ContextCopyMenuItem.Image")));
			this.ContextCopyMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ContextCopyMenuItem.Name = "ContextCopyMenuItem";
			this.ContextCopyMenuItem.Size = new System.Drawing.Size(144, 22);
			this.ContextCopyMenuItem.Text = "&Copy";
			this.ContextCopyMenuItem.Click += new System.EventHandler(this.ContextCopyMenuItem_Click);
			// 
			// ContextPasteMenuItem
			// 
			this.ContextPasteMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ContextPasteMenuItem.Image")));
			this.ContextPasteMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ContextPasteMenuItem.Name = "ContextPasteMenuItem";
			this.ContextPasteMenuItem.Size = new System.Drawing.Size(144, 22);
			this.ContextPasteMenuItem.Text = "&Paste";
			this.ContextPasteMenuItem.Click += new System.EventHandler(this.ContextPasteMenuItem_Click);
			// 
			// VoiceGroupLabel
			// 
			this.VoiceGroupLabel.AutoSize = true;
			this.VoiceGroupLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.VoiceGroupLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.VoiceGroupLabel.Location = new System.Drawing.Point(0, 7);
			this.VoiceGroupLabel.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
			this.VoiceGroupLabel.Name = "VoiceGroupLabel";
			this.VoiceGroupLabel.Size = new System.Drawing.Size(69, 13);
			this.VoiceGroupLabel.TabIndex = 1;
			this.VoiceGroupLabel.Text = "Voice Group:";
			// 
			// TranscriptionBox
			// 
			this.TranscriptionBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.TranscriptionBox.Controls.Add(this.TranscriptionPanel);
			this.TranscriptionBox.Location = new System.Drawing.Point(337, 60);
			this.TranscriptionBox.Name = "TranscriptionBox";
			this.TranscriptionBox.Size = new System.Drawing.Size(395, 208);
			this.TranscriptionBox.TabIndex = 8;
			this.TranscriptionBox.TabStop = false;
			// 
			// NumberOfEntriesLabel
			// 
			this.NumberOfEntriesLabel.AutoSize = true;
			this.NumberOfEntriesLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.NumberOfEntriesLabel.Location = new System.Drawing.Point(290, 7);
			this.NumberOfEntriesLabel.Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			this.NumberOfEntriesLabel.Name = "NumberOfEntriesLabel";
			this.NumberOfEntriesLabel.Size = new System.Drawing.Size(47, 13);
			this.NumberOfEntriesLabel.TabIndex = 7;
			this.NumberOfEntriesLabel.Text = "0 entries";
			// 
			// AddWordButton
			// 
			this.AddWordButton.AutoSize = true;
			this.AddWordButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.AddWordButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.AddWordButton.Location = new System.Drawing.Point(7, 276);
			this.AddWordButton.MinimumSize = new Size(85, 23);
			this.AddWordButton.Name = "AddWordButton";
			this.AddWordButton.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.AddWordButton.Size = new System.Drawing.Size(85, 23);
			this.AddWordButton.TabIndex = 5;
			this.AddWordButton.Text = "Add Word";
			this.AddWordButton.UseVisualStyleBackColor = true;
			this.AddWordButton.Click += new System.EventHandler(this.AddWordButton_Click);
			// 
			// DeleteWordButton
			// 
			this.DeleteWordButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.DeleteWordButton.AutoSize = true;
			this.DeleteWordButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.DeleteWordButton.Enabled = false;
			this.DeleteWordButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.DeleteWordButton.Location = new System.Drawing.Point(221, 276);
			this.DeleteWordButton.MinimumSize = new Size(97, 23);
			this.DeleteWordButton.Name = "DeleteWordButton";
			this.DeleteWordButton.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.DeleteWordButton.Size = new System.Drawing.Size(97, 23);
			this.DeleteWordButton.TabIndex = 6;
			this.DeleteWordButton.Text = "Delete Word";
			this.DeleteWordButton.UseVisualStyleBackColor = true;
			this.DeleteWordButton.Click += new System.EventHandler(this.DeleteWordButton_Click);
			// 
			// PhonemesListButton
			// 
			this.PhonemesListButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.PhonemesListButton.AutoSize = true;
			this.PhonemesListButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.PhonemesListButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.PhonemesListButton.Location = new System.Drawing.Point(598, 277);
			this.PhonemesListButton.MinimumSize = new Size(116, 23);
			this.PhonemesListButton.Name = "PhonemesListButton";
			this.PhonemesListButton.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.PhonemesListButton.Size = new System.Drawing.Size(131, 23);
			this.PhonemesListButton.TabIndex = 9;
			this.PhonemesListButton.Text = "&Show Phoneme List";
			this.PhonemesListButton.UseVisualStyleBackColor = true;
			this.PhonemesListButton.Click += new System.EventHandler(this.PhonemesListButton_Click);
			// 
			// MenuStrip1
			// 
			this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.EditToolStripMenuItem1,
            this.ViewToolStripMenuItem,
            this.LexiconToolStripMenuItem,
            this.WindowToolStripMenuItem,
            this.HelpToolStripMenuItem});
			this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
			this.MenuStrip1.Name = "MenuStrip1";
			this.MenuStrip1.Size = new System.Drawing.Size(740, 24);
			this.MenuStrip1.TabIndex = 0;
			this.MenuStrip1.Text = "menuStrip1";
			// 
			// FileToolStripMenuItem
			// 
			this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveToolStripMenuItem,
            this.ImportToolStripMenuItem,
            this.ExportToolStripMenuItem,
            this.ToolStripMenuItem1,
            this.ExitToolStripMenuItem});
			this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
			this.FileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.FileToolStripMenuItem.Text = "&File";
			// 
			// SaveToolStripMenuItem
			// 
			this.SaveToolStripMenuItem.Name = "SaveToolStripMenuItem";
			this.SaveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
			this.SaveToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
			this.SaveToolStripMenuItem.Text = "&Save";
			this.SaveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			// 
			// ImportToolStripMenuItem
			// 
			this.ImportToolStripMenuItem.Name = "ImportToolStripMenuItem";
			this.ImportToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
			this.ImportToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
			this.ImportToolStripMenuItem.Text = "&Import...";
			this.ImportToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
			// 
			// ExportToolStripMenuItem
			// 
			this.ExportToolStripMenuItem.Name = "ExportToolStripMenuItem";
			this.ExportToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Control)));
			this.ExportToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
			this.ExportToolStripMenuItem.Text = "&Export...";
			this.ExportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
			// 
			// ToolStripMenuItem1
			// 
			this.ToolStripMenuItem1.Name = "ToolStripMenuItem1";
			this.ToolStripMenuItem1.Size = new System.Drawing.Size(186, 6);
			// 
			// ExitToolStripMenuItem
			// 
			this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
			this.ExitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Control)));
			this.ExitToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
			this.ExitToolStripMenuItem.Text = "E&xit";
			this.ExitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// EditToolStripMenuItem1
			// 
			this.EditToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UndoToolStripMenuItem,
            this.RedoToolStripMenuItem,
            this.ToolStripSeparator3,
            this.CutToolStripMenuItem,
            this.CopyToolStripMenuItem,
            this.PasteToolStripMenuItem});
			this.EditToolStripMenuItem1.Name = "EditToolStripMenuItem1";
			this.EditToolStripMenuItem1.Size = new System.Drawing.Size(39, 20);
			this.EditToolStripMenuItem1.Text = "&Edit";
			// 
			// UndoToolStripMenuItem
			// 
			this.UndoToolStripMenuItem.Name = "UndoToolStripMenuItem";
			this.UndoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control)));
			this.UndoToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
			this.UndoToolStripMenuItem.Text = "&Undo";
			this.UndoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
			// 
			// RedoToolStripMenuItem
			// 
			this.RedoToolStripMenuItem.Name = "RedoToolStripMenuItem";
			this.RedoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Y | System.Windows.Forms.Keys.Control)));
			this.RedoToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
			this.RedoToolStripMenuItem.Text = "&Redo";
			this.RedoToolStripMenuItem.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
			// 
			// ToolStripSeparator3
			// 
			this.ToolStripSeparator3.Name = "ToolStripSeparator3";
			this.ToolStripSeparator3.Size = new System.Drawing.Size(141, 6);
			// 
			// CutToolStripMenuItem
			// 
			this.CutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("CutToolStripMenuItem.Image")));
			this.CutToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.CutToolStripMenuItem.Name = "CutToolStripMenuItem";
			this.CutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
			this.CutToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
			this.CutToolStripMenuItem.Text = "Cu&t";
			this.CutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
			// 
			// CopyToolStripMenuItem
			// 
			this.CopyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("CopyToolStripMenuItem.Image")));
			this.CopyToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.CopyToolStripMenuItem.Name = "CopyToolStripMenuItem";
			this.CopyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
			this.CopyToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
			this.CopyToolStripMenuItem.Text = "&Copy";
			this.CopyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
			// 
			// PasteToolStripMenuItem
			// 
			this.PasteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("PasteToolStripMenuItem.Image")));
			this.PasteToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.PasteToolStripMenuItem.Name = "PasteToolStripMenuItem";
			this.PasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
			this.PasteToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
			this.PasteToolStripMenuItem.Text = "&Paste";
			this.PasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
			// 
			// ViewToolStripMenuItem
			// 
			this.ViewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HidePhonemeListToolStripMenuItem,
            this.HidePhoneticTranscriptionsToolStripMenuItem});
			this.ViewToolStripMenuItem.Name = "ViewToolStripMenuItem";
			this.ViewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.ViewToolStripMenuItem.Text = "&View";
			// 
			// HidePhonemeListToolStripMenuItem
			// 
			this.HidePhonemeListToolStripMenuItem.Name = "HidePhonemeListToolStripMenuItem";
			this.HidePhonemeListToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
			this.HidePhonemeListToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			this.HidePhonemeListToolStripMenuItem.Text = "Show Phonemes &List";
			this.HidePhonemeListToolStripMenuItem.Click += new System.EventHandler(this.hidePhonemeListToolStripMenuItem_Click);
			// 
			// HidePhoneticTranscriptionsToolStripMenuItem
			// 
			this.HidePhoneticTranscriptionsToolStripMenuItem.Name = "HidePhoneticTranscriptionsToolStripMenuItem";
			this.HidePhoneticTranscriptionsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control)));
			this.HidePhoneticTranscriptionsToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			this.HidePhoneticTranscriptionsToolStripMenuItem.Text = "Show Phonetic &Transcriptions";
			this.HidePhoneticTranscriptionsToolStripMenuItem.Click += new System.EventHandler(this.hidePhoneticTranscriptionsToolStripMenuItem_Click);
			// 
			// LexiconToolStripMenuItem
			// 
			this.LexiconToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddWordToolStripMenuItem,
            this.DeleteWordToolStripMenuItem,
            this.ToolStripMenuItem4,
            this.DeleteAllWordsToolStripMenuItem,
            this.ToolStripMenuItem5,
            this.PlayOriginalWordToolStripMenuItem,
            this.PlayNewPronunciationToolStripMenuItem,
            this.CopyWordPhoneticsToolStripMenuItem,
            this.CopyPronunciationPhoneticsToolStripMenuItem,
            this.ToolStripMenuItem6,
            this.VoiceToolStripMenuItem});
			this.LexiconToolStripMenuItem.Name = "LexiconToolStripMenuItem";
			this.LexiconToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
			this.LexiconToolStripMenuItem.Text = "&Lexicon";
			// 
			// AddWordToolStripMenuItem
			// 
			this.AddWordToolStripMenuItem.Name = "AddWordToolStripMenuItem";
			this.AddWordToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control)));
			this.AddWordToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
			this.AddWordToolStripMenuItem.Text = "&Add Word";
			this.AddWordToolStripMenuItem.Click += new System.EventHandler(this.AddWordToolStripMenuItem_Click);
			// 
			// DeleteWordToolStripMenuItem
			// 
			this.DeleteWordToolStripMenuItem.Name = "DeleteWordToolStripMenuItem";
			this.DeleteWordToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
			this.DeleteWordToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
			this.DeleteWordToolStripMenuItem.Text = "&Delete Word";
			this.DeleteWordToolStripMenuItem.Click += new System.EventHandler(this.deleteWordToolStripMenuItem_Click);
			// 
			// ToolStripMenuItem4
			// 
			this.ToolStripMenuItem4.Name = "ToolStripMenuItem4";
			this.ToolStripMenuItem4.Size = new System.Drawing.Size(245, 6);
			// 
			// DeleteAllWordsToolStripMenuItem
			// 
			this.DeleteAllWordsToolStripMenuItem.Name = "DeleteAllWordsToolStripMenuItem";
			this.DeleteAllWordsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Control)));
			this.DeleteAllWordsToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
			this.DeleteAllWordsToolStripMenuItem.Text = "Delete A&ll Words...";
			this.DeleteAllWordsToolStripMenuItem.Click += new System.EventHandler(this.deleteAllWordsToolStripMenuItem_Click);
			// 
			// ToolStripMenuItem5
			// 
			this.ToolStripMenuItem5.Name = "ToolStripMenuItem5";
			this.ToolStripMenuItem5.Size = new System.Drawing.Size(245, 6);
			// 
			// PlayOriginalWordToolStripMenuItem
			// 
			this.PlayOriginalWordToolStripMenuItem.Name = "PlayOriginalWordToolStripMenuItem";
			this.PlayOriginalWordToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.PlayOriginalWordToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
			this.PlayOriginalWordToolStripMenuItem.Text = "Play &Original Word";
			this.PlayOriginalWordToolStripMenuItem.Click += new System.EventHandler(this.playOriginalWordToolStripMenuItem_Click);
			// 
			// PlayNewPronunciationToolStripMenuItem
			// 
			this.PlayNewPronunciationToolStripMenuItem.Name = "PlayNewPronunciationToolStripMenuItem";
			this.PlayNewPronunciationToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F2 | System.Windows.Forms.Keys.Alt)));
			this.PlayNewPronunciationToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
			this.PlayNewPronunciationToolStripMenuItem.Text = "Play New &Pronunciation";
			this.PlayNewPronunciationToolStripMenuItem.Click += new System.EventHandler(this.playNewPronunciationToolStripMenuItem_Click);
			// 
			// CopyWordPhoneticsToolStripMenuItem
			// 
			this.CopyWordPhoneticsToolStripMenuItem.Name = "CopyWordPhoneticsToolStripMenuItem";
			this.CopyWordPhoneticsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.K | System.Windows.Forms.Keys.Control)));
			this.CopyWordPhoneticsToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
			this.CopyWordPhoneticsToolStripMenuItem.Text = "Copy &Word Transcription";
			this.CopyWordPhoneticsToolStripMenuItem.Click += new System.EventHandler(this.copyWordPhoneticsToolStripMenuItem_Click);
			// 
			// CopyPronunciationPhoneticsToolStripMenuItem
			// 
			this.CopyPronunciationPhoneticsToolStripMenuItem.Name = "CopyPronunciationPhoneticsToolStripMenuItem";
			this.CopyPronunciationPhoneticsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control));
			this.CopyPronunciationPhoneticsToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
			this.CopyPronunciationPhoneticsToolStripMenuItem.Text = "Copy T&ranscription";
			this.CopyPronunciationPhoneticsToolStripMenuItem.Click += new System.EventHandler(this.copyPronunciationPhoneticsToolStripMenuItem_Click);
			// 
			// ToolStripMenuItem6
			// 
			this.ToolStripMenuItem6.Name = "ToolStripMenuItem6";
			this.ToolStripMenuItem6.Size = new System.Drawing.Size(245, 6);
			// 
			// VoiceToolStripMenuItem
			// 
			this.VoiceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EmptyToolStripMenuItem});
			this.VoiceToolStripMenuItem.Name = "VoiceToolStripMenuItem";
			this.VoiceToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
			this.VoiceToolStripMenuItem.Text = "Voice";
			// 
			// EmptyToolStripMenuItem
			// 
			this.EmptyToolStripMenuItem.Name = "EmptyToolStripMenuItem";
			this.EmptyToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
			this.EmptyToolStripMenuItem.Text = "(Empty)";
			// 
			// WindowToolStripMenuItem
			// 
			this.WindowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MinimizeToolStripMenuItem});
			this.WindowToolStripMenuItem.Name = "WindowToolStripMenuItem";
			this.WindowToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
			this.WindowToolStripMenuItem.Text = "&Window";
			// 
			// MinimizeToolStripMenuItem
			// 
			this.MinimizeToolStripMenuItem.Name = "MinimizeToolStripMenuItem";
			this.MinimizeToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
			this.MinimizeToolStripMenuItem.Text = "&Minimize";
			this.MinimizeToolStripMenuItem.Click += new System.EventHandler(this.minimizeToolStripMenuItem_Click);
			// 
			// HelpToolStripMenuItem
			// 
			this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContentsToolStripMenuItem,
            this.ToolStripMenuItem3,
            this.AboutPronunciationEditorToolStripMenuItem,
			this.LanguageManualToolStripMenuItem});
			this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
			this.HelpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.HelpToolStripMenuItem.Text = "&Help";
			// 
			// ContentsToolStripMenuItem
			// 
			this.ContentsToolStripMenuItem.Name = "ContentsToolStripMenuItem";
			this.ContentsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F1)));
			this.ContentsToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
			this.ContentsToolStripMenuItem.Text = "&Contents";
			this.ContentsToolStripMenuItem.Click += new System.EventHandler(this.ContentsToolStripMenuItem_Click);
			// 
			// ToolStripMenuItem3
			// 
			this.ToolStripMenuItem3.Name = "ToolStripMenuItem3";
			this.ToolStripMenuItem3.Size = new System.Drawing.Size(225, 6);
			// 
			// AboutPronunciationEditorToolStripMenuItem
			// 
			this.AboutPronunciationEditorToolStripMenuItem.Name = "AboutPronunciationEditorToolStripMenuItem";
			this.AboutPronunciationEditorToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
			this.AboutPronunciationEditorToolStripMenuItem.Text = "&About Pronunciation Editor...";
			this.AboutPronunciationEditorToolStripMenuItem.Click += new System.EventHandler(this.aboutPronunciationEditorToolStripMenuItem_Click);
			// 
			// LanguageManualToolStripMenuItem
			// 
			this.LanguageManualToolStripMenuItem.Name = "LanguageManualToolStripMenuItem";
			this.LanguageManualToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
			this.LanguageManualToolStripMenuItem.Text = "Language &Manual";
			this.LanguageManualToolStripMenuItem.Click += new System.EventHandler(this.languageManualToolStripMenuItem_Click);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.VoiceGroupLabel);
			this.flowLayoutPanel1.Controls.Add(this.VoiceGroupMenu);
			this.flowLayoutPanel1.Controls.Add(this.NumberOfEntriesLabel);
			this.flowLayoutPanel1.Location = new System.Drawing.Point(5, 30);
			this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(483, 30);
			this.flowLayoutPanel1.TabIndex = 10;
			// 
			// TranscriptionPanel
			// 
			this.TranscriptionPanel.Controls.Add(this.AutomaticPhoneticTranslationCheckBox);
			this.TranscriptionPanel.Controls.Add(this.NewPronunciationText);
			this.TranscriptionPanel.Controls.Add(this.CopyNewButton);
			this.TranscriptionPanel.Controls.Add(this.CopyOriginalButton);
			this.TranscriptionPanel.Controls.Add(this.PlayNewButton);
			this.TranscriptionPanel.Controls.Add(this.PlayOriginalButton);
			this.TranscriptionPanel.Controls.Add(this.UpdateButton);
			this.TranscriptionPanel.Controls.Add(this.NewTranscriptionLabel);
			this.TranscriptionPanel.Controls.Add(this.NewPronunciationLabel);
			this.TranscriptionPanel.Controls.Add(this.OriginalTranscriptionLabel);
			this.TranscriptionPanel.Controls.Add(this.OriginalWordLabel);
			this.TranscriptionPanel.Controls.Add(this.ShowNewTranscriptionButton);
			this.TranscriptionPanel.Controls.Add(this.ShowOriginalTranscriptionButton);
			this.TranscriptionPanel.Controls.Add(this.NewTranscriptionText);
			this.TranscriptionPanel.Controls.Add(this.OriginalTranscriptionText);
			this.TranscriptionPanel.Controls.Add(this.OriginalWordText);
			this.TranscriptionPanel.Location = new System.Drawing.Point(4, 12);
			this.TranscriptionPanel.Name = "TranscriptionPanel";
			this.TranscriptionPanel.Size = new System.Drawing.Size(388, 192);
			this.TranscriptionPanel.TabIndex = 0;
			// 
			// AutomaticPhoneticTranslationCheckBox
			// 
			this.AutomaticPhoneticTranslationCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.AutomaticPhoneticTranslationCheckBox.AutoSize = true;
			this.AutomaticPhoneticTranslationCheckBox.Location = new System.Drawing.Point(227, 131);
			this.AutomaticPhoneticTranslationCheckBox.Name = "AutomaticPhoneticTranslationCheckBox";
			this.AutomaticPhoneticTranslationCheckBox.Size = new System.Drawing.Size(154, 17);
			this.AutomaticPhoneticTranslationCheckBox.TabIndex = 14;
			this.AutomaticPhoneticTranslationCheckBox.Text = "Transcribe this phonetically";
			this.AutomaticPhoneticTranslationCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.AutomaticPhoneticTranslationCheckBox.UseVisualStyleBackColor = true;
			this.AutomaticPhoneticTranslationCheckBox.Visible = false;
			this.AutomaticPhoneticTranslationCheckBox.CheckedChanged += new System.EventHandler(this.AutomaticPhoneticTranslationCheckBox_CheckedChanged);
			// 
			// NewPronunciationText
			// 
			this.NewPronunciationText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.NewPronunciationText.BackColor = System.Drawing.SystemColors.Window;
			this.NewPronunciationText.ContextMenuStrip = this.contextMenuStrip1;
			this.NewPronunciationText.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.NewPronunciationText.Location = new System.Drawing.Point(176, 68);
			this.NewPronunciationText.Multiline = false;
			this.NewPronunciationText.Name = "NewPronunciationText";
			this.NewPronunciationText.ReadOnly = true;
			this.NewPronunciationText.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.NewPronunciationText.Size = new System.Drawing.Size(168, 20);
			this.NewPronunciationText.TabIndex = 9;
			this.NewPronunciationText.Text = "";
			this.NewPronunciationText.SelectionChanged += new System.EventHandler(this.NewPronunciationText_SelectionChanged);
			this.NewPronunciationText.Enter += new System.EventHandler(this.NewPronunciationText_Enter);
			this.NewPronunciationText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NewPronunciationText_KeyPress);
			this.NewPronunciationText.TextChanged += new System.EventHandler(this.NewPronunciationText_TextChanged);
			// 
			// CopyNewButton
			// 
			this.CopyNewButton.AccessibleDescription = "Copy the phonetic transcription of the pronunciation";
			this.CopyNewButton.AccessibleName = "Copy the phonetic transcription of the pronunciation";
			this.CopyNewButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.CopyNewButton.Image = global::BriteNia.PronunciationEditor.Properties.Resources.copy_up;
			this.CopyNewButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.CopyNewButton.Location = new System.Drawing.Point(351, 90);
			this.CopyNewButton.Name = "CopyNewButton";
			this.CopyNewButton.Size = new System.Drawing.Size(28, 20);
			this.CopyNewButton.TabIndex = 13;
			this.CopyNewButton.UseVisualStyleBackColor = true;
			this.CopyNewButton.Click += new System.EventHandler(this.CopyNewButton_Click);
			// 
			// CopyOriginalButton
			// 
			this.CopyOriginalButton.AccessibleDescription = "Copy the phonetic transcription of the word";
			this.CopyOriginalButton.AccessibleName = "Copy the phonetic transcription of the word";
			this.CopyOriginalButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.CopyOriginalButton.Image = global::BriteNia.PronunciationEditor.Properties.Resources.copy_down;
			this.CopyOriginalButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.CopyOriginalButton.Location = new System.Drawing.Point(351, 38);
			this.CopyOriginalButton.Name = "CopyOriginalButton";
			this.CopyOriginalButton.Size = new System.Drawing.Size(28, 20);
			this.CopyOriginalButton.TabIndex = 6;
			this.CopyOriginalButton.UseVisualStyleBackColor = true;
			this.CopyOriginalButton.Click += new System.EventHandler(this.CopyOriginalButton_Click);
			// 
			// PlayNewButton
			// 
			this.PlayNewButton.AccessibleDescription = "Play the new pronunciation";
			this.PlayNewButton.AccessibleName = "Play the new pronunciation";
			this.PlayNewButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.PlayNewButton.Image = global::BriteNia.PronunciationEditor.Properties.Resources.play_transp;
			this.PlayNewButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.PlayNewButton.Location = new System.Drawing.Point(351, 68);
			this.PlayNewButton.Name = "PlayNewButton";
			this.PlayNewButton.Size = new System.Drawing.Size(28, 20);
			this.PlayNewButton.TabIndex = 10;
			this.PlayNewButton.UseVisualStyleBackColor = true;
			this.PlayNewButton.Click += new System.EventHandler(this.PlayNewButton_Click);
			// 
			// PlayOriginalButton
			// 
			this.PlayOriginalButton.AccessibleDescription = "Play the original word";
			this.PlayOriginalButton.AccessibleName = "Play the original word";
			this.PlayOriginalButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.PlayOriginalButton.Image = global::BriteNia.PronunciationEditor.Properties.Resources.play_transp;
			this.PlayOriginalButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.PlayOriginalButton.Location = new System.Drawing.Point(351, 16);
			this.PlayOriginalButton.Name = "PlayOriginalButton";
			this.PlayOriginalButton.Size = new System.Drawing.Size(28, 20);
			this.PlayOriginalButton.TabIndex = 3;
			this.PlayOriginalButton.UseVisualStyleBackColor = true;
			this.PlayOriginalButton.Click += new System.EventHandler(this.PlayOriginalButton_Click);
			// 
			// UpdateButton
			// 
			this.UpdateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.UpdateButton.AutoSize = true;
			this.UpdateButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.UpdateButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.UpdateButton.Location = new System.Drawing.Point(307, 163);
			this.UpdateButton.MinimumSize = new Size(72, 23);
			this.UpdateButton.Name = "UpdateButton";
			this.UpdateButton.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.UpdateButton.Size = new System.Drawing.Size(72, 23);
			this.UpdateButton.TabIndex = 15;
			this.UpdateButton.Text = "&Update";
			this.UpdateButton.UseVisualStyleBackColor = true;
			this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
			// 
			// NewTranscriptionLabel
			// 
			this.NewTranscriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.NewTranscriptionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.NewTranscriptionLabel.Location = new System.Drawing.Point(38, 94);
			this.NewTranscriptionLabel.Name = "NewTranscriptionLabel";
			this.NewTranscriptionLabel.Size = new System.Drawing.Size(136, 16);
			this.NewTranscriptionLabel.TabIndex = 11;
			this.NewTranscriptionLabel.Text = "Phonetic Transcription:";
			this.NewTranscriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// NewPronunciationLabel
			// 
			this.NewPronunciationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.NewPronunciationLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.NewPronunciationLabel.Location = new System.Drawing.Point(35, 72);
			this.NewPronunciationLabel.Name = "NewPronunciationLabel";
			this.NewPronunciationLabel.Size = new System.Drawing.Size(139, 16);
			this.NewPronunciationLabel.TabIndex = 8;
			this.NewPronunciationLabel.Text = "New Pronunciation:";
			this.NewPronunciationLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// OriginalTranscriptionLabel
			// 
			this.OriginalTranscriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.OriginalTranscriptionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.OriginalTranscriptionLabel.Location = new System.Drawing.Point(38, 41);
			this.OriginalTranscriptionLabel.Name = "OriginalTranscriptionLabel";
			this.OriginalTranscriptionLabel.Size = new System.Drawing.Size(136, 17);
			this.OriginalTranscriptionLabel.TabIndex = 4;
			this.OriginalTranscriptionLabel.Text = "Phonetic Transcription:";
			this.OriginalTranscriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// OriginalWordLabel
			// 
			this.OriginalWordLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.OriginalWordLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.OriginalWordLabel.Location = new System.Drawing.Point(43, 19);
			this.OriginalWordLabel.Name = "OriginalWordLabel";
			this.OriginalWordLabel.Size = new System.Drawing.Size(131, 17);
			this.OriginalWordLabel.TabIndex = 1;
			this.OriginalWordLabel.Text = "Original Word:";
			this.OriginalWordLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// ShowNewTranscriptionButton
			// 
			this.ShowNewTranscriptionButton.AccessibleDescription = "Show or hide the phonetic transcription of the pronunciation";
			this.ShowNewTranscriptionButton.AccessibleName = "Show or hide the phonetic transcription of the pronunciation";
			this.ShowNewTranscriptionButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ShowNewTranscriptionButton.Location = new System.Drawing.Point(7, 68);
			this.ShowNewTranscriptionButton.Name = "ShowNewTranscriptionButton";
			this.ShowNewTranscriptionButton.Size = new System.Drawing.Size(26, 21);
			this.ShowNewTranscriptionButton.TabIndex = 7;
			this.ShowNewTranscriptionButton.Text = "+";
			this.ShowNewTranscriptionButton.UseVisualStyleBackColor = true;
			this.ShowNewTranscriptionButton.Click += new System.EventHandler(this.ShowNewTranscriptionButton_Click);
			// 
			// ShowOriginalTranscriptionButton
			// 
			this.ShowOriginalTranscriptionButton.AccessibleDescription = "Show or hide the phonetic transcription of the word";
			this.ShowOriginalTranscriptionButton.AccessibleName = "Show or hide the phonetic transcription of the word";
			this.ShowOriginalTranscriptionButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ShowOriginalTranscriptionButton.Location = new System.Drawing.Point(6, 16);
			this.ShowOriginalTranscriptionButton.Name = "ShowOriginalTranscriptionButton";
			this.ShowOriginalTranscriptionButton.Size = new System.Drawing.Size(27, 20);
			this.ShowOriginalTranscriptionButton.TabIndex = 0;
			this.ShowOriginalTranscriptionButton.Text = "+";
			this.ShowOriginalTranscriptionButton.UseVisualStyleBackColor = true;
			this.ShowOriginalTranscriptionButton.Click += new System.EventHandler(this.ShowOriginalTranscriptionButton_Click);
			// 
			// NewTranscriptionText
			// 
			this.NewTranscriptionText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.NewTranscriptionText.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.NewTranscriptionText.Location = new System.Drawing.Point(176, 90);
			this.NewTranscriptionText.Multiline = false;
			this.NewTranscriptionText.Name = "NewTranscriptionText";
			this.NewTranscriptionText.ReadOnly = true;
			this.NewTranscriptionText.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.NewTranscriptionText.Size = new System.Drawing.Size(168, 20);
			this.NewTranscriptionText.TabIndex = 12;
			this.NewTranscriptionText.Text = "";
			this.NewTranscriptionText.SelectionChanged += new System.EventHandler(this.NewTranscriptionText_SelectionChanged);
			this.NewTranscriptionText.TextChanged += new System.EventHandler(this.NewTranscriptionText_TextChanged);
			// 
			// OriginalTranscriptionText
			// 
			this.OriginalTranscriptionText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.OriginalTranscriptionText.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.OriginalTranscriptionText.Location = new System.Drawing.Point(176, 38);
			this.OriginalTranscriptionText.Multiline = false;
			this.OriginalTranscriptionText.Name = "OriginalTranscriptionText";
			this.OriginalTranscriptionText.ReadOnly = true;
			this.OriginalTranscriptionText.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.OriginalTranscriptionText.Size = new System.Drawing.Size(167, 20);
			this.OriginalTranscriptionText.TabIndex = 5;
			this.OriginalTranscriptionText.Text = "";
			this.OriginalTranscriptionText.SelectionChanged += new System.EventHandler(this.OriginalTranscriptionText_SelectionChanged);
			this.OriginalTranscriptionText.TextChanged += new System.EventHandler(this.OriginalTranscriptionText_TextChanged);
			// 
			// OriginalWordText
			// 
			this.OriginalWordText.AccessibleName = "Original Word";
			this.OriginalWordText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.OriginalWordText.BackColor = System.Drawing.SystemColors.Window;
			this.OriginalWordText.ContextMenuStrip = this.contextMenuStrip1;
			this.OriginalWordText.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.OriginalWordText.Location = new System.Drawing.Point(176, 16);
			this.OriginalWordText.Multiline = false;
			this.OriginalWordText.Name = "OriginalWordText";
			this.OriginalWordText.ReadOnly = true;
			this.OriginalWordText.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.OriginalWordText.Size = new System.Drawing.Size(168, 20);
			this.OriginalWordText.TabIndex = 2;
			this.OriginalWordText.Text = "";
			this.OriginalWordText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OriginalWordText_KeyDown);
			this.OriginalWordText.SelectionChanged += new System.EventHandler(this.OriginalWordText_SelectionChanged);
			this.OriginalWordText.Enter += new System.EventHandler(this.OriginalWordText_Enter);
			this.OriginalWordText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OriginalWordText_KeyPress);
			this.OriginalWordText.TextChanged += new System.EventHandler(this.OriginalWordText_TextChanged);
			// 
			// PEWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(740, 312);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.DeleteWordButton);
			this.Controls.Add(this.PhonemesListButton);
			this.Controls.Add(this.AddWordButton);
			this.Controls.Add(this.WordsLabel);
			this.Controls.Add(this.TranscriptionBox);
			this.Controls.Add(this.WordsList);
			this.Controls.Add(this.MenuStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MainMenuStrip = this.MenuStrip1;
			this.MaximizeBox = false;
			this.Name = "PEWindow";
			this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Pronunciation Editor";
			this.Load += new System.EventHandler(this.PEWindow_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PEWindow_FormClosed);
			this.LocationChanged += new System.EventHandler(this.PEWindow_LocationChanged);
			this.contextMenuStrip1.ResumeLayout(false);
			this.TranscriptionBox.ResumeLayout(false);
			this.MenuStrip1.ResumeLayout(false);
			this.MenuStrip1.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.TranscriptionPanel.ResumeLayout(false);
			this.TranscriptionPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
