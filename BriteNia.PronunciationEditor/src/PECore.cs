/*
 * Wraps a speech engine so a pronunciation dictionary can be browsed, edited, imported and
 * exported for one language and voice at a time. The constructor prepares the tools directory, the
 * optional log file and the engine, and builds one language entry per ISO code from the installed
 * voices. ChangeLanguage and SelectVoice close and recreate the engine, open a voice, and load its
 * phonemes and dictionary; edits then go through UpdateDictionary and DeleteWord, which feed the
 * undo history. Imports run in two phases, a scan that collects entries and conflicts and a finish
 * that applies the user's decisions. The DICTMAN8 import keeps its state in m_importCtx between
 * the phases, where the engine's import callbacks read and write it.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using BriteNia.Utilities;
using BriteNia.BabTTSNet;

namespace BriteNia.PronunciationEditor
{
	/// <summary>
	/// Holds the engine, the current language, voice and dictionary, and the history. Most members
	/// use m_currentDictionary, m_phonemes or m_currentLanguage, so they need a prior successful
	/// ChangeLanguage (and SelectVoice needs m_currentLanguage from it).
	/// </summary>
	internal class PECore
	{
		#region Constants
		/** TTSNLP_PHONETIZE_FLAG_SAMPASET_INPUTTEXT_ENCODING_UTF8  @ref PRONPHONETIZEFLAGS*/
		private const int TTSNLP_PHONETIZE_SAMPASET_INPUTTEXT_ENCODING_UTF8 = 0x00001000;
		internal const String schtroumpfette = "\n{%%%$@@!@@#/20ab1b1acf98f8864aeafe9759744855/6b816ad341f359962faf9b4fd7d9f1c9/8e1d73f7c8a4d0288ac5dc1a5e1b85e6#@@!@@$%%%}";
		#endregion

		#region Private Fields
		/// <summary>
		/// State shared by ScanImportTxtDictman8, FinishImportDictman8 and the engine import
		/// callbacks, which read and change it while Import runs. It lives in m_importCtx from the
		/// scan until the finish phase sets that field back to null.
		/// </summary>
		private class ImportContext
		{
			/// <summary>
			/// Kept so the finish phase imports the same file that the scan checked.
			/// </summary>
			public String						filename			= null;
			public List<PEEntry>				entries				= null;
			/// <summary>
			/// Filled by TTS_OnDictImportOverWriteWordInfo during the check-only pass, keyed by
			/// word. The same instance is handed to the caller, so decisions set on its PEConflict
			/// objects are seen by the real import pass.
			/// </summary>
			public Dictionary<String,PEConflict> conflicts			= null;
			public List<String>					literalTranscriptions= null;
			/// <summary>
			/// Called by TTS_OnDictImportProgress; the finish phase replaces it with the delegate
			/// it is given.
			/// </summary>
			public UpdateProgressDelegate		updateProgressDelegate= null;
			/// <summary>
			/// True during the scan: the error callbacks show their OK/Cancel boxes only then, and
			/// OverWriteWordInfo records conflicts instead of acting on them.
			/// </summary>
			public Boolean						checkonly			= false;
			/// <summary>
			/// Set when the DICTMAN8 check fails and the tab-separated scan is used, so that
			/// FinishImportDictman8 routes to FinishImport.
			/// </summary>
			public Boolean						oldimport			= false;
			/// <summary>
			/// Answer that TTS_OnDictImportOverWriteWord gives in the real pass;
			/// TTS_OnDictImportOverWriteWordInfo changes it per conflicting word.
			/// </summary>
			public BabTtsDictProcActions		nextaction			= BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
		}
		/// <summary>
		/// Set to true when called with option -fo
		/// </summary>
		internal Boolean							m_bFORCE_OLD_IMPORTEXPORT	= false;
		/// <summary>
		/// Null outside a DICTMAN8 import. The import callbacks read it without a null check, so it
		/// must be set whenever the engine runs an import on the current dictionary.
		/// </summary>
		private  ImportContext						m_importCtx					= null;
		/// <summary>
		/// Replaced by InitTTS on every language or voice change; the import handlers are attached
		/// to each new instance.
		/// </summary>
		private BabTTS								m_tts;
		/// <summary>
		/// Directory part of the engine DLL path, derived in InitTTS.
		/// </summary>
		private String								m_installDir;
		/// <summary>
		/// Full path of the current directory at construction; the ToolsDir lookup uses it.
		/// </summary>
		private String								m_workingDir;
		private Logging								m_logger;
		/// <summary>
		/// PronunciationEditor.ini inside m_toolsDir. It holds LogDir, DefaultLanguage,
		/// "&lt;iso&gt;.DefaultVoice" keys and anything set through SetProperty.
		/// </summary>
		private String								m_confFile;
		/// <summary>
		/// The key is the language ISO code.
		/// </summary>
		private Dictionary<String, PELanguageEntry> m_languages;
		/// <summary>
		/// Every voice name the engine reports at construction; ChangeLanguage filters this list
		/// instead of asking the engine again.
		/// </summary>
		private	String[]							m_allVoices;
		/// <summary>
		/// Set by ChangeLanguage from the opened voice's instance info. It is null before that,
		/// which is why the Current* properties check it.
		/// </summary>
		private PELanguageEntry						m_currentLanguage;
		/// <summary>
		/// We use an ArrayList instead of an array because we don't now the exact 
		/// number of voices.
		/// </summary>
		private ArrayList							m_currentVoiceList;
		/// <summary>
		/// Name of the open voice; LoadAllPhonemes loads the phoneme set for this name.
		/// </summary>
		private String								m_currentVoice;
		/// <summary>
		/// Dictionary that edits, imports and exports act on, chosen by LoadDictionaryData.
		/// </summary>
		private BabDictionary						m_currentDictionary;
		/// <summary>
		/// Target path for SaveDictionary. Null means Save() writes to the dictionary's own file.
		/// </summary>
		private String								m_defaultFileName;
		/// <summary>
		/// Phoneme set of the current voice, used by GetPhonemes and FirstIllegalPosition.
		/// </summary>
		private BabPhonemes							m_phonemes;
		/// <summary>
		/// Undo/redo list. It is emptied on a language change and after FinishImport.
		/// </summary>
		private PEHistory							m_history;
		/// <summary>
		/// Result of the probe at the end of LoadDictionaryData, exposed through NLPUtf8.
		/// </summary>
		private	Boolean								m_bNLPUtf8 = false;
		/// <summary>
		/// Directory for the conf file: ToolsDir from the engine's ini, or the roaming application
		/// data folder.
		/// </summary>
		private String								m_toolsDir;
		#endregion

		#region Private Methods
		/// <summary>
		/// Resolves the engine DLL path, disposes any previous BabTTS, creates a new one and
		/// subscribes all eleven dictionary import handlers. Callers close the old engine before
		/// calling this.
		/// </summary>
		private PEError InitTTS()
		{
			// Workaround for DotNetUtils TP1 path problem
			String path = BabTTSNet.Helpers.FindAcaTTS();
			// An empty result from FindAcaTTS falls back to a fixed install path.
			if( path.Length > 0 )
				BabTTSNet.Helpers.AcaTTSPath = path;
			else
				BabTTSNet.Helpers.AcaTTSPath = "C:\\Program Files (x86)\\BriteNia\\Acapela TTS for Windows\\AcaTts.dll";
			// Keeps everything before the last backslash, e.g. "C:\Tools\engine.dll" gives
			// "C:\Tools".
			m_installDir       = BabTTSNet.Helpers.AcaTTSPath.Substring(0, BabTTSNet.Helpers.AcaTTSPath.LastIndexOf("\\"));
			// A previous engine, closed by the caller, is released before the new one is created.
			if( m_tts != null )
				m_tts.Dispose();
			// An exception from the BabTTS constructor becomes PE_BABTTSERROR carrying the
			// exception message; the handlers below are then not attached.
			try
			{
				m_tts = new BabTTS( );
			}
			catch( Exception ex )
			{
				return new PEError( PEErrorEnum.PE_BABTTSERROR, ex.Message );
			}
			m_tts.UseDictExFunctions									= true;
			// Subscriptions belong to this new instance and do not carry over from the disposed
			// one, which is why every InitTTS call attaches all handlers again.
			m_tts.OnDictImportBadLineFormat								+= new BabTTS.DictImportBadLineFormatHandler( TTS_OnDictImportBadLineFormat );
			m_tts.OnDictImportDuplicateWord								+= new BabTTS.DictImportDuplicateWordHandler( TTS_OnDictImportDuplicateWord );
			m_tts.OnDictImportEmptyNature								+= new BabTTS.DictImportEmptyNatureHandler( TTS_OnDictImportEmptyNature );
			m_tts.OnDictImportEmptyTranscription						+= new BabTTS.DictImportEmptyTranscriptionHandler( TTS_OnDictImportEmptyTranscription );
			m_tts.OnDictImportEmptyWord									+= new BabTTS.DictImportEmptyWordHandler( TTS_OnDictImportEmptyWord );
			m_tts.OnDictImportInvalidNature								+= new BabTTS.DictImportInvalidNatureHandler( TTS_OnDictImportInvalidNature );
			m_tts.OnDictImportInvalidNatureName							+= new BabTTS.DictImportInvalidNatureNameHandler( TTS_OnDictImportInvalidNatureName );
			m_tts.OnDictImportInvalidPhoneme							+= new BabTTS.DictImportInvalidPhonemeHandler( TTS_OnDictImportInvalidPhoneme );
			m_tts.OnDictImportOverWriteWord								+= new BabTTS.DictImportOverWriteWordHandler( TTS_OnDictImportOverWriteWord );
			m_tts.OnDictImportProgress									+= new BabTTS.DictImportProgressHandler( TTS_OnDictImportProgress );
			m_tts.OnDictImportOverWriteWordInfo							+= new BabTTS.DictImportOverWriteWordInfoHandler( TTS_OnDictImportOverWriteWordInfo );

			return new PEError( PEErrorEnum.PE_NOERROR, "" );
		}
		/// <summary>
		/// In this variable are saved the allowed special characters which are valid for Sami
		/// </summary>
		internal String m_allowedSamiCharacters = @"-._' 0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZÁČÐŊŠŦŽabcdefghijklmnopqrstuvwxyzáčđŋšŧžÂÄÁÀäáàÊËÉÈêëéèÎÏÍÌîïíìÔÖÓÒôöóòÛÜÚÙûüúùÿýÝÃãæÆõÕØø";
		#endregion

		#region Constructor
		/// <summary>
		/// Creating the core needs some data, which are now read from files. In later versions we could read them as resources.
		/// </summary>
		internal PECore( out PEError constructorError )
		{
			// Starts as success; each failing step below overwrites it and returns at once. The
			// fields set by later steps stay unset, e.g. m_languages stays null when the engine
			// fails to start.
			constructorError = new PEError(PEErrorEnum.PE_NOERROR,"");

			m_history = new PEHistory();

			// Find out the directories we're going to use
			InitDirectories();

			// Logging is a singleton; a file target is added only when the conf file defines
			// LogDir.
			m_logger = Logging.Instance;
			{
				/* logdir is set only if defined in the configuration file. */
				String logdir = PEUtils.GetValueFromConfFile(m_confFile, "LogDir");
				// FileUtils.ReplaceEnvironment runs first, then %THIS% (the conf file path),
				// %THIS_DIR% (its directory) and %PE_DIR% (this assembly's directory), and forward
				// slashes become backslashes. If "%THIS_DIR%/logs" is left after the first step
				// and the conf file is C:\T\PronunciationEditor.ini, the result is C:\T\logs.
				if(logdir != "")
				{
					String thisDir = Path.GetDirectoryName(m_confFile);
					logdir = Utilities.FileUtils.ReplaceEnvironment(logdir, thisDir);
					logdir = logdir.Replace("%THIS%", m_confFile);
					logdir = logdir.Replace("%THIS_DIR%", thisDir);
					logdir = logdir.Replace("%PE_DIR%", Path.GetDirectoryName(Path.GetFullPath(Assembly.GetExecutingAssembly().Location)));
					logdir = logdir.Replace('/', '\\');
				}
				if(logdir != "")
				{
					// The log file name is fixed; only its directory comes from configuration.
					m_logger.AddTarget(new FileLogTarget( Path.Combine(logdir, "PronunciationEditor.log"), true));
				}
			}
			m_logger.AddLogMessage("PECore::PECore: Init application.");

			/* Pre-loading LangRules activation keys */
			BabTTSNet.Helpers.Bundle("#LICENSE_BUNDLE_PLACEHOLDER#");
			
			// The engine must exist before VoiceList can be read.
			PEError result = InitTTS();
			if(result.isError())
			{
				constructorError = result;
				return;
			}

			m_allVoices = m_tts.VoiceList;

			// No voices at all is reported as PE_NOVOICESFOUND.
			if( m_allVoices.Length <= 0 )
			{
				constructorError = new PEError(PEErrorEnum.PE_NOVOICESFOUND, "" );
				return;
			}

			// One entry per ISO code. Voices whose NLP engine is Japanese or MandarinChinese are
			// skipped, as are voices whose info query fails (logged) and voices with an empty ISO
			// code.
			m_languages = new Dictionary<string, PELanguageEntry>();
			BABTTSINFO2 instanceInfo;
			foreach( String voice in m_allVoices )
			{
				BabTtsError error = BabTTS.GetVoiceInfoEx( voice, out instanceInfo );
				//skip japanese
				if( instanceInfo.NlpEngine == "Japanese" || instanceInfo.NlpEngine == "MandarinChinese" ) continue;
				if( PEError.isTtsError( error ) )
				{
					Logging.Instance.AddErrorMessage("PECore: Error trying to get info about voice " + voice + ": " + error );
					continue;
				}
				if( instanceInfo.LanguageISOCode == "" ) continue;
				// The first voice for a code wins: two voices both reporting "en-US" give one
				// entry, built from the first.
				if( m_languages.ContainsKey( instanceInfo.LanguageISOCode ) )
					continue;
				m_languages.Add( instanceInfo.LanguageISOCode, new PELanguageEntry( instanceInfo ) );
			}

			// If every voice was filtered out, the result is the same PE_NOVOICESFOUND as having
			// no voices.
			if(m_languages.Count == 0)
			{
				constructorError = new PEError(PEErrorEnum.PE_NOVOICESFOUND, "");
				return;
			}
		}

		/// <summary>
		/// This method finds out the directories used by the app: the tools directory,
		/// which is created if needed, and the configuration file stored in it.
		/// </summary>
		private void InitDirectories()
		{
			/* The current working directory is where the app is executed from. */
			m_workingDir = Path.GetFullPath( Environment.CurrentDirectory );
			
			/* ToolsDir is now explicitely given in acattsForWindows.ini */
			m_toolsDir = IniFileManager.GetAcaTTSIniKernelKey(
							m_workingDir, Assembly.GetExecutingAssembly(), "ToolsDir").Replace('/', '\\');

			// The '/' to '\' replacement happens before this check, so only a missing or empty key
			// falls back to the roaming application data folder.
			if(m_toolsDir == "")
			{
				/* Default */
				m_toolsDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			}
			// Created when missing so that the conf file inside it can be written.
			if( !Directory.Exists( m_toolsDir ) )
				Directory.CreateDirectory( m_toolsDir );

			/* Configuration file */
			m_confFile = Path.Combine( m_toolsDir, "PronunciationEditor.ini" );
		}

		// BabTTS Events
		/// <summary>
		/// Show an OK/Cancel box. If user clicks on 'Cancel' then stop import.
		/// </summary>
		/// <param name="dico"></param>
		/// <param name="lineno"></param>
		/// <param name="line"></param>
		/// <returns></returns>
		internal BabTtsDictProcActions TTS_OnDictImportBadLineFormat( BabDictionary dico, UInt32 lineno, String line )
		{
			// The message box appears only in the check-only pass, because && skips it when
			// checkonly is false. Cancel returns STOP and ends the import; OK, or any line in the
			// real pass, continues with overwrite.
			if( m_importCtx.checkonly
			&&	System.Windows.Forms.DialogResult.Cancel == System.Windows.Forms.MessageBox.Show(
										   String.Format("Invalid format line {0}:{1}", lineno, line),
										   "Import TXT Dictionary",
										   System.Windows.Forms.MessageBoxButtons.OKCancel ) )
			{
				return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_STOP;
			}
			else
			{
				return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
			}
		}

		/// <summary>
		/// Same rule as the bad-line handler: stop only when the user cancels during the check-only
		/// pass. The two arguments are the line numbers of both occurrences.
		/// </summary>
		internal BabTtsDictProcActions TTS_OnDictImportDuplicateWord( BabDictionary dico, UInt32 lineno, UInt32 lineno2 )
		{
			if( m_importCtx.checkonly
			&&	System.Windows.Forms.DialogResult.Cancel == System.Windows.Forms.MessageBox.Show(
										   String.Format("Duplicate word lines: {0}:{1}", lineno, lineno2),
										   "Import TXT Dictionary",
										   System.Windows.Forms.MessageBoxButtons.OKCancel))
			{
				return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_STOP;
			}
			else
			{
				return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
			}
		}

		/// <summary>
		/// Same check-only OK/Cancel rule, for a line with an empty nature field.
		/// </summary>
		internal BabTtsDictProcActions TTS_OnDictImportEmptyNature( BabDictionary dico, UInt32 lineno, String line)
		{
			if( m_importCtx.checkonly
			&&	System.Windows.Forms.DialogResult.Cancel == System.Windows.Forms.MessageBox.Show(
										   String.Format("Empty Nature line {0}:{1}", lineno, line),
										   "Import TXT Dictionary",
										   System.Windows.Forms.MessageBoxButtons.OKCancel))
			{
				return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_STOP;
			}
			else
			{
				return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
			}
		}
		
		/// <summary>
		/// Same check-only OK/Cancel rule, for a line with an empty transcription.
		/// </summary>
		internal BabTtsDictProcActions TTS_OnDictImportEmptyTranscription( BabDictionary dico, UInt32 lineno, String line )
		{
			if( m_importCtx.checkonly
			&&	System.Windows.Forms.DialogResult.Cancel == System.Windows.Forms.MessageBox.Show(
											   String.Format("Empty Transcription line {0}:{1}", lineno, line), 
											   "Import TXT Dictionary",
											   System.Windows.Forms.MessageBoxButtons.OKCancel))
			{
				return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_STOP;
				
			}
			else
			{
				return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
			}
		}
		
		/// <summary>
		/// Same check-only OK/Cancel rule, for a line with an empty word.
		/// </summary>
		internal BabTtsDictProcActions TTS_OnDictImportEmptyWord( BabDictionary dico, UInt32 lineno, String line )
		{
			if( m_importCtx.checkonly
			&&	System.Windows.Forms.DialogResult.Cancel == System.Windows.Forms.MessageBox.Show(
											   String.Format("Empty Word line {0}:{1}", lineno, line), 
											   "Import TXT Dictionary",
											   System.Windows.Forms.MessageBoxButtons.OKCancel))
			{
				return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_STOP;
			}
			else
			{
				return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
			}
		}

		/// <summary>
		/// Invalid natures never stop an import and show no message in either pass.
		/// </summary>
		internal BabTtsDictProcActions TTS_OnDictImportInvalidNature( BabDictionary dico, UInt32 line, UInt32 nature)
		{
			return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
		}

		/// <summary>
		/// Invalid nature names are handled like invalid natures: always continue with overwrite,
		/// without a message.
		/// </summary>
		internal BabTtsDictProcActions TTS_OnDictImportInvalidNatureName( BabDictionary dico, UInt32 line, String nature)
		{
			return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
		}
		
		/// <summary>
		/// Same check-only OK/Cancel rule; the message gives the phoneme first, then the line.
		/// </summary>
		internal BabTtsDictProcActions TTS_OnDictImportInvalidPhoneme( BabDictionary dico, UInt32 line, String phoneme)
		{
			if( m_importCtx.checkonly
			&&	System.Windows.Forms.DialogResult.Cancel == System.Windows.Forms.MessageBox.Show(
											   String.Format("Invalid phoneme {0} on line {1}", phoneme, line), 
											   "Import TXT Dictionary",
											   System.Windows.Forms.MessageBoxButtons.OKCancel))
			{
				return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_STOP;
			}
			else
			{
				return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
			}
		}
		
		/// <summary>
		/// The scan always answers overwrite. The real pass returns whatever nextaction the latest
		/// OverWriteWordInfo call left, or the initial overwrite value.
		/// </summary>
		internal BabTtsDictProcActions TTS_OnDictImportOverWriteWord( BabDictionary dico, UInt32 line, UInt32 line2 )
		{
			if( m_importCtx.checkonly )
				return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
			else
				return m_importCtx.nextaction;
		}

		/// <summary>
		/// Scan pass: records the existing and incoming transcriptions as a conflict for the word.
		/// Real pass: for a recorded word, KEEPEXISTING sets nextaction to keep, and any other
		/// choice sets it to overwrite. The return value is always continue-and-overwrite.
		/// </summary>
		internal BabTtsDictProcActions TTS_OnDictImportOverWriteWordInfo( BabDictionary dico, String word, OverwriteInfo oinfo)
		{
			if( m_importCtx.checkonly )
			{
				// Dictionary.Add throws ArgumentException if the same word is reported twice in
				// one scan.
				m_importCtx.conflicts.Add( word, new PEConflict( word, oinfo.existing, oinfo.replace ) );
			}
			else if (m_importCtx.conflicts.ContainsKey(word))
			{
				if (m_importCtx.conflicts[word].WhatToDo == PEConflictAction.KEEPEXISTING)
				{
					m_importCtx.nextaction = BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDKEEP;
				}
				else
				{
					m_importCtx.nextaction = BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
				}
			}

			return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW;
		}

		/// <summary>
		/// Writes to the console, then reports a truncated percentage: entry 7 of total 9 gives
		/// 0.777…, which becomes 77. A total of 0 skips the delegate, so there is no division by
		/// zero.
		/// </summary>
		internal BabTtsDictProcActions TTS_OnDictImportProgress( BabDictionary dico, UInt32 entry, UInt32 total )
		{
			Console.WriteLine("Progress {0}/{1}", entry, total );
			if( total > 0 )
			{
				double fraction = ((double)entry)/total;
				int percent = (int)(fraction*100.0);
				m_importCtx.updateProgressDelegate( percent, entry.ToString()+"/"+total.ToString() );
			}
			return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDKEEP;
		}

		/// <summary>
		/// Picks the current dictionary. First it looks for a loaded one whose file name ends in
		/// "&lt;language&gt;.dic" (case-sensitive), and saves then go back to that name. Otherwise
		/// it loads "&lt;language&gt;.dic" from the folder of a loaded dictionary and saves it at
		/// once. In every successful case it also probes whether the engine takes UTF-8 input.
		/// </summary>
		private PEError LoadDictionaryData( String language )
		{
			String dictDefs = m_tts.DictDefList;
			BabDictionaries dictionaries = m_tts.Dictionaries;

			Boolean foundDictDef = false;
			foreach( BabDictionary dict in dictionaries )
			{
				if( dict.Info.Filename.EndsWith( language+".dic" ) )
				{
					foundDictDef = true;
					m_currentDictionary = dict;
					m_defaultFileName   = dict.Info.Filename;
					// The first matching dictionary wins.
					break;
				}
			}

			if( ! foundDictDef )
			{
				// load default SELECTED dictionary that comes with the voice
				BabDictionary firstDict = null;
				// With no loaded dictionaries there is no folder to take, so the user is told and
				// PE_DICT_NOTLOADED is returned.
				if( dictionaries.Count >= 1 )
					firstDict = dictionaries[ dictionaries.Count ];
				else
				{
					System.Windows.Forms.MessageBox.Show( "No dictionary loaded for "+m_currentVoice+", probably invalid dictionaries ?" );
					return new PEError( PEErrorEnum.PE_DICT_NOTLOADED, "" );
				}

				// Builds the path from that dictionary's folder, e.g. C:\D\en.dic with language
				// "French" gives C:\D\French.dic.
				String strFN    = firstDict.Info.Filename;
				String strDPath = Path.GetDirectoryName( strFN );
				String strWordDictPath = strDPath + "\\" + language + ".dic";


				// Any load failure is read from LastError on the returned object, not from an
				// exception.
				m_currentDictionary = m_tts.DictionaryLoad( strWordDictPath );
				m_defaultFileName   = null; /* Save() keeps the dictionary's own file */
				if( PEError.isTtsError( m_currentDictionary.LastError ) )
				{
					m_logger.AddErrorMessage("PECore::LoadDictionaryData: Error calling DictionaryLoad: "+m_currentDictionary.LastError);
					return new PEError( PEErrorEnum.PE_DICT_NOTLOADED, "" );
				}

				// Written back immediately after loading; a failed save returns PE_DICT_SAVEERROR.
				BabTtsError saveError = m_currentDictionary.Save();
				if( PEError.isTtsError( saveError ) )
				{
					m_logger.AddErrorMessage("PECore::LoadDictionaryData: Error calling DictionarySave: "+saveError );
					return new PEError( PEErrorEnum.PE_DICT_SAVEERROR, "" );
				}
			}

			// Now we can check the validity of characters that we read from the dictionary.
			// We also need to know if the engine can handle UTF-8 input for phonetize. This is
			// also done through a trick.
			{
				// An empty word with non-English type is added only as a probe: a W_BABTTS_NOTPROCESSED
				// result is taken to mean the engine accepts UTF-8 input for phonetize, and
				// m_bNLPUtf8 is set from it; any other result leaves it false.
				BabTtsError err = m_currentDictionary.AddWordEx( "", "", BabTtsWordType.BABTTS_WORDTYPE_NONENG_TEXT );
				// Reset on every call so that a probe result from a previous language does not
				// carry over.
				m_bNLPUtf8 = false;
				if( err == BabTtsError.W_BABTTS_NOTPROCESSED ) /* 1 */
					m_bNLPUtf8 = true;
			}

			return new PEError( PEErrorEnum.PE_NOERROR, "" );
		}
		#endregion

		#region Exported Methods
		/// <summary>
		/// When changing the language we need to look for a voice that can read it, so we
		/// will get a list of the possible voices for this language.
		///
		/// We need to call GetVoiceInfoEx providing the voice name to find out what language
		/// it can speak.
		/// </summary>
		internal PEError ChangeLanguage( String selectedLanguage )
		{
			// The history is emptied first, so undo never crosses languages; the voice list is
			// rebuilt even if a later step fails.
			m_history.Empty();
			m_currentVoiceList = new ArrayList();

			BABTTSINFO2 voiceInfo;
			BabTtsError error;
			//
			#region Find all available voices for the selected language
			foreach(String voice in m_allVoices)	
			{
				// Voices whose info cannot be read are logged and left out of the list.
				error = BabTTS.GetVoiceInfoEx( voice, out voiceInfo );
				if( PEError.isTtsError( error ) )
				{
					BriteNia.Utilities.Logging.Instance.AddErrorMessage("PECore::ChangeLanguage: Error trying to get information about the voice "+voice+": "+error );
					continue;
				}

				// Voices are matched on their NLP engine name, not on the ISO code, so
				// selectedLanguage must be an engine name. One voice name is mapped to a fixed
				// engine name before the comparison.
				String curLanguage = voiceInfo.NlpEngine;
					
					// fix for ingmar limitation
					if(voice.Equals("Ingmar22k"))
					{
						curLanguage = "Swedish-ivx"; // temp fix
					}

				if( curLanguage.Equals( selectedLanguage ) ) // Adding a voice
					m_currentVoiceList.Add( voice );
			}
			#endregion
			#region Select initial voice
			// If no voice matches, the language name is returned as the error detail.
			if( m_currentVoiceList.Count == 0 )
			{
				return new PEError( PEErrorEnum.PE_NOVOICESFORLANGUAGE, selectedLanguage );
			}
			
			// The first matching voice, in the order of m_allVoices, becomes current.
			m_currentVoice = (String)m_currentVoiceList[0];

			// The engine is closed, released and reinitialised before opening the new voice;
			// InitTTS also re-subscribes all import handlers on the new BabTTS instance.
			error = m_tts.Close();
			//
			if( PEError.isTtsError( error ) )
				return new PEError( PEErrorEnum.PE_BABTTSERROR, error.ToString() + "(Close)" );
			//
			PEError result = InitTTS();
			if( result.isError() )
				return result;
			//
			error = m_tts.Open( m_currentVoice, BabTtsOpenModes.BABTTS_OPENMODE_ALLOW_ENGDICT_UPDATE );
			//
			if( PEError.isTtsError( error ) )
				return new PEError( PEErrorEnum.PE_BABTTSERROR, error.ToString() + "(Open)" );
			//
			error = m_tts.Open( m_currentVoice, BabTtsOpenModes.BABTTS_OPENMODE_ALLOW_ENGDICT_UPDATE );

			// Phonemes are loaded for the new voice before the dictionary is chosen.
			LoadAllPhonemes();

			result = LoadDictionaryData( selectedLanguage );
			if( result.isError() )
				return result;

			BABTTSINFO2 instanceInfo;
			// The opened voice's instance info, not the voice list entry, defines the current
			// language.
			error = m_tts.GetInstanceInfoEx( out instanceInfo );
			if( PEError.isTtsError( error ) )
				return new PEError( PEErrorEnum.PE_VOICEOPENERROR, "" );

		   // m_currentLanguage changes only after every step succeeds; its ISO code is then saved
		   // as DefaultLanguage.
		   m_currentLanguage = new PELanguageEntry( instanceInfo );

		   //
		   PEUtils.AddLineToConfFile( m_confFile, "DefaultLanguage", m_currentLanguage.IsoCode );
		   return new PEError(PEErrorEnum.PE_NOERROR, "");
		   #endregion
		}

		/// <summary>
		/// Takes the engine's phoneme collection and loads it for m_currentVoice, so m_currentVoice
		/// must be set first.
		/// </summary>
		private void LoadAllPhonemes()
		{
			m_phonemes = m_tts.Phonemes;
			m_phonemes.LoadPhonemes( m_currentVoice );
		}

		/// <summary>
		/// To speak a text we need to provide a string obtained with this function:
		/// Prn=Â${"%s"}Â$
		/// </summary>
		internal void SpeakText( String textToSpeak )
		{
			// Empty text is not spoken.
			if(textToSpeak.Length == 0)
			{
				return;
			}
			String sToSpeak = "";
			// Literal text (no leading '#') is spoken as given. A phonetic one loses its '#' and
			// is wrapped as a pronunciation tag, e.g. "#h @ l o" becomes "\Prn=h @ l o\".
			if(IsLiteralTranscription(textToSpeak) )
			{
				sToSpeak = textToSpeak;
			}
			else
			{
				sToSpeak = "\\Prn="+textToSpeak.Substring(1)+"\\";
			}
			m_tts.Speak( sToSpeak, BabTtsSpeakFlags.BABTTS_SPEAKFLAG_MODIFY_PRN_TEXT | BabTtsSpeakFlags.BABTTS_SPEAKFLAG_NLP_APPLYPRONLOCUTION );
		}

		/// <summary>
		/// When we change the voice we need to reload the dictionary, because there's one
		/// dictionary per voice.
		///
		/// Of course, watch out, display all modifications to the user before doing this.
		/// </summary>
		internal PEError SelectVoice( String voiceName )
		{
			// The previous engine is closed here; InitTTS releases it and creates the new one.
			BabTtsError error = m_tts.Close();
			if( PEError.isTtsError( error ) )
				return new PEError( PEErrorEnum.PE_BABTTSERROR, error.ToString() + "(Close)" );
			// A new engine is needed before the voice can be opened; InitTTS releases the closed
			// one.
			PEError result = InitTTS();
			if (result.isError())
				return result;

			// Open voice with BABTTS_OPENMODE_ALLOW_ENGDICT_UPDATE to be able to export the
			// dictionary. It is needed to export native eng dictionary format. <PE-DEV>
			error = m_tts.Open(
									 voiceName
									,BabTtsOpenModes.BABTTS_OPENMODE_ALLOW_ENGDICT_UPDATE
									);

			// The voice name is added to the error detail, e.g. "…(voiceA)".
			if( PEError.isTtsError( error ) )
				return new PEError( PEErrorEnum.PE_VOICEOPENERROR, error.ToString() + "(" + voiceName + ")" );

			// m_currentVoice changes only after the open succeeds.
			m_currentVoice = voiceName;

			// Uses the current language's directory name, so ChangeLanguage must have run before.
			result = LoadDictionaryData( m_currentLanguage.DirectoryName );
			if( result.isError() )
				return result;
			// Saved under "<iso>.DefaultVoice", e.g. "en-US.DefaultVoice", which GetDefaultVoice
			// reads back. Unlike ChangeLanguage, phonemes are loaded after the dictionary here.
			PEUtils.AddLineToConfFile( m_confFile, m_currentLanguage.IsoCode + ".DefaultVoice", voiceName );
			LoadAllPhonemes();

			return new PEError(PEErrorEnum.PE_NOERROR, "");
		}

		/// <summary>
		/// Closes the engine and logs the outcome either way; a failure returns PE_BABTTSERROR with
		/// "(Close)" appended.
		/// </summary>
		internal PEError CloseEngine()
		{
			BabTtsError error = m_tts.Close( );
			if( PEError.isTtsError( error ) )
			{
				m_logger.AddErrorMessage("Error closing the engine");
				return new PEError( PEErrorEnum.PE_BABTTSERROR, error.ToString() + "(Close)" );
			}
			else
			{
				m_logger.AddLogMessage("Engine closed successfully");
			}
			return new PEError(PEErrorEnum.PE_NOERROR, "");
		}

		/// <summary>
		/// Returning the list of supported languages found among the installed voices. From
		/// this list the GUI will generate a combobox (in fact a drop-down list).
		/// </summary>
		internal Dictionary<String, PELanguageEntry>.ValueCollection GetLanguageNames()
		{
			// Returns a live view of m_languages, in the dictionary's enumeration order.
			return m_languages.Values;
		}

		internal Dictionary<String, PELanguageEntry>.KeyCollection GetLanguageCodes()
		{
			return m_languages.Keys;
		}

		/// <summary>
		/// Linear search by display name; the first match is returned, or "" if there is none.
		/// </summary>
		internal String GetLanguageCodeFromDisplayed(String languageName)
		{
			foreach(KeyValuePair<String,PELanguageEntry> pair in m_languages)
			{
				if(pair.Value.DisplayName == languageName)
				{
					return pair.Key;
				}
			}
			return "";
		}

		/// <summary>
		/// Same search as above, but by directory name.
		/// </summary>
		internal String GetLanguageCodeFromDirectory(String languageName)
		{
			foreach(KeyValuePair<String,PELanguageEntry> pair in m_languages)
			{
				if(pair.Value.DirectoryName == languageName)
				{
					return pair.Key;
				}
			}
			return "";
		}

		/// <summary>
		/// Returns a list of available voices for the current language. It is an ArrayList
		/// instead of an array because we don't know how many voices will be available for
		/// the language.
		/// </summary>
		internal ArrayList GetCurrentVoices()
		{
			// Returns the list object itself, so changes made by the caller reach the core. It is
			// null before the first ChangeLanguage.
			return m_currentVoiceList;
		}


		/// <summary>
		/// Returns a dictionary containing the dictionary contents.
		/// </summary>
		internal Dictionary<String, String> GetDictionaryContents()
		{
			// Maps each word to its transcription. Words whose lookup fails are skipped; a word
			// that is already a key makes Add throw, which is logged, and the first value stays.
			Dictionary<String,String> dictionaryContents = new Dictionary<String, String>();

			BabDictionaryEntries entries = m_currentDictionary.Entries;
			foreach( String entry in entries )
			{
				String transcription;
				BabTtsWordType pType = BabTtsWordType.BABTTS_WORDTYPE_UNKNOWN;
				BabTtsError error = m_currentDictionary.GetWordTrans( entry, out transcription, out pType );
				if(PEError.isTtsError(error))
					continue;

				try
				{
					dictionaryContents.Add( entry, transcription );
				}
				catch(Exception ex)
				{
					m_logger.AddErrorMessage("Error adding: "+entry+". Error: "+ex.ToString());
				}
			}

			return dictionaryContents;
		}

		/// <summary>
		/// Maps each engine phoneme symbol to its example. Dictionary.Add throws if two phonemes
		/// share a symbol.
		/// </summary>
		internal Dictionary<String,String> GetPhonemes()
		{
			Dictionary<String,String> phonemes = new Dictionary<String, String>();
			foreach( BabPhoneme phoneme in m_phonemes )
			{
				phonemes.Add( phoneme.szEngine, phoneme.szExample );
			}

			return phonemes;
		}

		/// <summary>
		/// Returns the number of entries in the current dictionary.
		/// </summary>
		internal int GetDictionaryLength()
		{
			return m_currentDictionary.NumEntries;
		}

		/// <summary>
		/// Entry names are copied into a list first, so RemoveWord does not run while the
		/// dictionary's own entry collection is being enumerated.
		/// </summary>
		internal PEError EmptyDictionary(UpdateProgressDelegate updateProgressDelegate)
		{
			BabDictionaryEntries dictionaryEntries = m_currentDictionary.Entries;
			ArrayList entries = new ArrayList();
			foreach( String entry in dictionaryEntries )
			{
				entries.Add( entry );
			}

			BabTtsError err;
			Boolean bOneAtLeastGotError = false;
			int progress = 0;
			int total = entries.Count;

			foreach( String entry in entries )
			{
				progress++;
				// Progress is reported on every 10th word: with 25 entries, calls come at 10 and
				// 20 with 40 and 80 percent. An empty dictionary never enters the loop, so total 0
				// is never divided by.
				if(progress % 10 == 0)
				{	
					double fraction = ((double)progress)/total;
					int percent = (int)(fraction*100.0);
					updateProgressDelegate( percent, progress.ToString()+"/"+total.ToString() );
				}

				// Removal continues past failures, and any failure gives PE_DICT_ERROREMPTYING. No
				// history items are recorded, so undo does not restore emptied words.
				err = m_currentDictionary.RemoveWord( entry );
				if( PEError.isTtsError(err) )
				{
					m_logger.AddErrorMessage("Error removing word. Word: " + entry + ". Error: " + err);
					bOneAtLeastGotError = true;
				}
			}
			if(bOneAtLeastGotError )
			{
				return new PEError( PEErrorEnum.PE_DICT_ERROREMPTYING, "");
			}
			else
			{
				return new PEError(PEErrorEnum.PE_NOERROR, "");
			}
		}

		/// <summary>
		/// A lookup first decides between adding and replacing. A missing word is added with the
		/// unknown type and recorded as NEW. An existing word is re-added with its current type and
		/// recorded as UPDATE with the old transcription. Any other lookup result is returned as
		/// PE_BABTTSERROR.
		/// </summary>
		internal PEError UpdateDictionary(String word, String transcription)
		{
			/* Get the word type if we're replacing a word (in replace mode) */
			String currentTranscription;
			BabTtsWordType type;
			BabTtsError error = m_currentDictionary.GetWordTrans(word, out currentTranscription, out type);

			// Only E_BABTTS_DICT_NOENTRY counts as "not present"; other lookup failures fall
			// through to the final else.
			bool new_word = (error == BabTtsError.E_BABTTS_DICT_NOENTRY); /* TTS_ERROR_NLP_DICT_WORD_NOT_FOUND */
			if( new_word )
			{
				// The word was not present in the dictionary so we will
				// append it to the end.
				error = m_currentDictionary.AddWord(word, transcription, BabTtsWordType.BABTTS_WORDTYPE_UNKNOWN);
				if( PEError.isTtsError( error ) )
					return new PEError( PEErrorEnum.PE_DICT_UPDATEERROR, error.ToString() + "(AddWord)");

				m_history.AddOperation( new PEHistoryItem(this, PEHistoryItemType.NEW, word, "", transcription) );
			}
			else if( error == BabTtsError.E_BABTTS_NOERROR )
			{
				// The word was present and so is replaced.
				error = m_currentDictionary.AddWord( word, transcription, type );
				if( PEError.isTtsError( error ) )
					return new PEError( PEErrorEnum.PE_DICT_UPDATEERROR, error.ToString() + "(AddWord)" );

				// The item holds both the old and the new transcription, so PEHistory can restore
				// either one.
				m_history.AddOperation( new PEHistoryItem( this, PEHistoryItemType.UPDATE, word, currentTranscription, transcription ) );
			}
			else
				return new PEError( PEErrorEnum.PE_BABTTSERROR, error.ToString() + "(GetWordTrans)" );

			return new PEError(PEErrorEnum.PE_NOERROR, "");
		}

		/// <summary>
		/// When m_defaultFileName is null, Save() writes the dictionary's own file; otherwise the
		/// dictionary is saved to that path. The error detail is the path that was tried.
		/// </summary>
		internal PEError SaveDictionary()
		{
			BabTtsError err;
			if( m_defaultFileName == null )
			{
				err = m_currentDictionary.Save();
				if( PEError.isTtsError( err ) )
					return new PEError( PEErrorEnum.PE_DICT_SAVEERROR, m_currentDictionary.Info.Filename );
			}
			else
			{
				err = m_currentDictionary.Save(m_defaultFileName);
				if( PEError.isTtsError( err ) )
					return new PEError( PEErrorEnum.PE_DICT_SAVEERROR, m_defaultFileName );
			}

			return new PEError(PEErrorEnum.PE_NOERROR, "");
		}

		/// <summary>
		/// The transcription argument is used only for the history record; it is not checked
		/// against the dictionary.
		/// </summary>
		internal PEError DeleteWord( String wordToDelete, String transcriptionToDelete)
		{
			BabTtsError error = m_currentDictionary.RemoveWord( wordToDelete );
			if( PEError.isTtsError( error ) )
				return new PEError( PEErrorEnum.PE_REMOVEERROR, error.ToString() + " (RemoveWord)" );

			m_history.AddOperation( new PEHistoryItem( this, PEHistoryItemType.DEL, wordToDelete, transcriptionToDelete, "" ) );

			return new PEError(PEErrorEnum.PE_NOERROR, "");
		}

		/// <summary>
		/// Turns a literal spelling into a '#'-prefixed phonetic string. Blank input gives "" and
		/// success; input that already starts with '#' is returned unchanged.
		/// </summary>
		internal PEError GetPhoneticTranscription(String word, out String transcription)
		{
			if(word.Trim().Length == 0)
			{
				transcription = "";
				return new PEError(PEErrorEnum.PE_NOERROR, "");
			}

			// IsLiteralTranscription is true when there is no leading '#', so this branch passes
			// phonetic input through.
			if( ! IsLiteralTranscription( word ) )
			{
				transcription = word;
				return new PEError(PEErrorEnum.PE_NOERROR, "");
			}

			String trans = null;
			UInt32 indexNotPhonetized = 0;
			BabTtsError error;
			// The trimmed word is sent with the UTF-8 input flag (0x1000).
			error = m_tts.PhonetizeWordInExtSampaSet(
					  word.Trim()
					, ref trans
					, ref indexNotPhonetized
					, TTSNLP_PHONETIZE_SAMPASET_INPUTTEXT_ENCODING_UTF8);

			if( PEError.isTtsError( error ) )
			{
				transcription = "";
				return new PEError( PEErrorEnum.PE_BABTTSERROR, error.ToString() );
			}

			// An empty result counts as failure; the detail carries the index the engine reported
			// as not phonetized.
			if( word.Length > 0 && trans.Length == 0 )
			{
				transcription = "";
				return new PEError( PEErrorEnum.PE_BABTTSERROR, error.ToString() + " - " + indexNotPhonetized );
			}

			// Makes sure there is exactly one leading '#': an engine result of "h @ l o" becomes
			// "#h @ l o", while "#h @ l o" stays as it is.
			if( trans.StartsWith("#") )
				transcription = trans;
			else
				transcription = "#"+trans;

			return new PEError(PEErrorEnum.PE_NOERROR, "");
		}

		/// <summary>
		/// Probes the engine by adding the single character as a word with an empty transcription.
		/// Result code 0x1 marks it invalid; every other result, errors included, counts as valid.
		/// </summary>
		internal bool CheckValidCharacter( char c )
		{
			bool bIsValid = true;

			String sChar = c.ToString();
			BabTtsError err = m_currentDictionary.AddWordEx( sChar, "", BabTtsWordType.BABTTS_WORDTYPE_NONENG_TEXT );
			if( (int)err == 0x1 ) /* TTS_INFORMATION_NLP_USE_OTHER_ENCODING */
				bIsValid = false;
			return bIsValid;
		}

		/// <summary>
		/// Returns the index of the first character the engine rejects, or -1. There is one engine
		/// probe per character up to that point, e.g. "ab?" with only '?' rejected gives 2.
		/// </summary>
		internal int FirstInvalidCharacter( String stringToCheck )
		{
			int colPos = -1;

			for( int i = 0; i < stringToCheck.Length; i++ )
			{
				if( ! CheckValidCharacter( stringToCheck[i] ) )
				{
					colPos = i;
					break;
				}
			}

			return colPos;
		}

		/// <summary>
		/// Tokens are space-separated; a token is valid if it equals a phoneme or is a phoneme
		/// followed by exactly one digit, e.g. "a1". Returns the position of the first bad token
		/// in the whole string, or -1 if all are valid.
		/// </summary>
		internal int FirstIllegalPosition( String transcriptionToCheck )
		{
			AddDebugMessage( "FirstIllegalPosition: Starting. Transcription to check is " + transcriptionToCheck );
			
			// Get all the tokens
			String[] tokens = transcriptionToCheck.Split( new char[] {' '} );
			AddDebugMessage( "FirstIllegalPosition: Iterating through every token" );

			// Check if every token is in the phonemes list
			int tokenStart = 0;
			foreach( String token in tokens )
			{
				// Each token's start is the running offset, and each step adds the token length
				// plus one separator. "a  xx" gives tokens "a", "" and "xx" at 0, 2 and 3.
				int index = tokenStart;
				tokenStart += token.Length + 1;
				AddDebugMessage( "FirstIllegalPosition: Processing token '" + token + "'" );
				
				if( token == "" ) continue;
					
				Boolean bExists = false;
					
				AddDebugMessage( "FirstIllegalPosition: Looking for the token in the phonemes list. Length: " + m_phonemes.Count );

				// Scans every phoneme until one matches exactly, or is a prefix followed by one
				// character for which Char.IsNumber is true. IsNumber also accepts non-ASCII
				// numerals.
				foreach( BabPhoneme phoneme in m_phonemes )
				{
					String source = phoneme.szEngine;
					if( source == token )
					{
						AddDebugMessage( "FirstIllegalPosition: Token found" );
						
						bExists = true;
						break;
					}
					if( token.IndexOf( source ) == 0 )
					{
						AddDebugMessage( "FirstIllegalPosition: Token has a prefix in phoneme " + source );
						
						// With phoneme "a", token "a1" leaves rest "1" and is valid; "a12" leaves
						// "12" and is valid only if another phoneme matches.
						String rest = token.Substring( source.Length );
						AddDebugMessage( "FirstIllegalPosition: Rest of the token is " + rest );
						
						if( rest.Length == 1 && Char.IsNumber( rest[0] ) )
						{
							AddDebugMessage( "FirstIllegalPosition: The rest of the token is a single number" );
							
							bExists = true;
							break;
						}
					}
				}
				// The offset returned points at the start of the whole failing token, not at the
				// character that failed.
				if( ! bExists )
				{
					AddDebugMessage( "FirstIllegalPosition: Token not found in the list of phonemes" );
					
					AddDebugMessage( "FirstIllegalPosition: Returning index " + index );
					return index;
				}
			}

			AddDebugMessage( "FirstIllegalPosition: Returning -1" );
			return -1;
		}
		#endregion Exported Methods

		#region Properties
		/// <summary>
		/// Returns "" when no language is loaded or its directory name is null or empty.
		/// </summary>
		internal String CurrentLanguageDirectory
		{
			get
			{
				if(m_currentLanguage != null && m_currentLanguage.DirectoryName != null && m_currentLanguage.DirectoryName.Length > 0 )
				{
					return m_currentLanguage.DirectoryName;
				}
				else
				{
					return "";
				}
			}
		}

		/// <summary>
		/// Returns "" when no language is loaded or its ISO code is null or empty.
		/// </summary>
		internal String CurrentLanguageISOCode
		{
			get
			{
				if(m_currentLanguage != null && m_currentLanguage.IsoCode != null && m_currentLanguage.IsoCode.Length > 0 )
				{
					return m_currentLanguage.IsoCode;
				}
				else
				{
					return "";
				}
			}
		}

		/// <summary>
		/// Returns "" when no language is loaded or its display name is null or empty.
		/// </summary>
		internal String CurrentLanguageDisplay
		{
			get
			{
				if(m_currentLanguage != null && m_currentLanguage.DisplayName != null && m_currentLanguage.DisplayName.Length > 0 )
				{
					return m_currentLanguage.DisplayName;
				}
				else
				{
					return "";
				}
			}
		}

		/// <summary>
		/// Before a language is loaded, returns the code page of Encoding.Default.
		/// </summary>
		internal int CurrentLanguageCodepage
		{
			get
			{
				if(m_currentLanguage != null)
				{
					return m_currentLanguage.CodePage;
				}
				else
				{
					return System.Text.Encoding.Default.CodePage;
				}
			}
		}

		/// <summary>
		/// Returns the manual path as stored, with no null or empty check, once a language is
		/// loaded.
		/// </summary>
		internal String CurrentLanguageManualPath
		{
			get
			{
				if(m_currentLanguage != null)
				{
					return m_currentLanguage.LanguageManualPath;
				}
				else
				{
					return "";
				}
			}
		}

		#endregion Properties

		#region Import/Export
		/// <summary>
		/// Scans a binary dictionary file without changing the current one. Each entry is read, a
		/// literal transcription is converted to phonetic form, and a conflict is recorded when the
		/// current dictionary already has the word with a different transcription. The out values
		/// are assigned before any return.
		/// </summary>
		internal PEError ScanImportDic(String pathToDictionary, out List<PEEntry> entries, out Dictionary<String, PEConflict> conflicts, out List<String> literalTranscriptions, UpdateProgressDelegate updateProgressDelegate)
		{
			entries = new List<PEEntry>();
			conflicts = new Dictionary<String, PEConflict>();
			literalTranscriptions = new List<String>();

			BabDictionary dict = m_tts.DictionaryLoad(pathToDictionary );
			if( PEError.isTtsError( dict.LastError ) )
			{
				return new PEError( PEErrorEnum.PE_DICT_NOTLOADED, dict.LastError.ToString() );
			}
			int entriesNumber = dict.Entries.Count;
			// A dictionary with no entries gives PE_DICT_NOENTRY.
			if( entriesNumber <= 0 )
			{
				return new PEError( PEErrorEnum.PE_DICT_NOENTRY, "" );
			}

			int processedEntries = 0;
			foreach( String wordToAdd in dict.Entries )
			{
				processedEntries++;

				String transcriptionToAdd;
				BabTtsWordType typeOfWordToAdd;

				// Entries whose lookup fails are skipped but still count toward progress.
				BabTtsError error = dict.GetWordTrans( wordToAdd, out transcriptionToAdd, out typeOfWordToAdd );
				if( PEError.isTtsError( error ) )
					continue;

				String phoneticTranscriptionToAdd = transcriptionToAdd;
				// A literal transcription is converted to phonetic form; if that fails the
				// original text is kept.
				if(IsLiteralTranscription(transcriptionToAdd))
				{
					literalTranscriptions.Add(transcriptionToAdd);
					//
					if( GetPhoneticTranscription( transcriptionToAdd, out phoneticTranscriptionToAdd ).isError() )
						phoneticTranscriptionToAdd = transcriptionToAdd;
					// maybe we should get better error treatment instead of just ignoring phonetic transcription but keep the orginal
				}

				/* Conflict check */
				String currentTranscription;
				BabTtsWordType currentType;
				// Only words that already exist with a different transcription are conflicts; a
				// failed lookup, such as a word that is absent, records none.
				BabTtsError lookupError = m_currentDictionary.GetWordTrans( wordToAdd, out currentTranscription, out currentType );
				if( ! PEError.isTtsError( lookupError ) &&
					phoneticTranscriptionToAdd != currentTranscription )
				{
					conflicts.Add( wordToAdd, new PEConflict( wordToAdd, currentTranscription, phoneticTranscriptionToAdd ) );
				}

				// The imported word type is kept with the entry.
				entries.Add( new PEEntry( wordToAdd, phoneticTranscriptionToAdd, typeOfWordToAdd ) );

				// Reported on every 10th entry, with Math.Round using round-half-to-even: 10 of 16
				// is 62.5, which becomes 62.
				if(processedEntries % 10 == 0)
				{
					double percentageCompleted = ( (double)processedEntries / entriesNumber);
					percentageCompleted *= 100;
					String completedString = processedEntries.ToString()+"/" +entriesNumber.ToString();
					updateProgressDelegate((int)Math.Round(percentageCompleted), completedString);
				}
			}

			return new PEError(PEErrorEnum.PE_NOERROR, "");
		}

		internal int BabDictionary_OnBadFormat(ulong line)
		{
			return 0;
		}

		/// <summary>
		/// Runs the DICTMAN8 check-only import, during which the callbacks fill m_importCtx. The
		/// context is reused or created and its collections are reset. If the first Import call
		/// does not return E_BABTTS_NOERROR, the tab-separated scan is used instead and oldimport
		/// is set.
		/// </summary>
		internal PEError ScanImportTxtDictman8(String fileName, out List<PEEntry> entries, out Dictionary<String, PEConflict> conflicts, out List<String> literalTranscriptions, UpdateProgressDelegate updateProgressDelegate)
		{
			if (m_importCtx == null)
			{
				m_importCtx = new ImportContext();
			}

			m_importCtx.conflicts		= new Dictionary<String, PEConflict>();
			m_importCtx.entries			= new List<PEEntry>();
			m_importCtx.literalTranscriptions	= new List<String>();
			m_importCtx.updateProgressDelegate	= updateProgressDelegate;
			m_importCtx.checkonly		= true;
			m_importCtx.filename		= fileName;
			m_importCtx.oldimport		= false;

			/* First we test also with the old format DICTMAN8 */
			BabTtsError result = m_currentDictionary.Import(
										null, 
										BabTtsImportFlags.BABTTSDICT_TEXTFORMAT_DICTMANUTF8 | BabTtsImportFlags.BABTTSDICT_IMPORTDICT_CHECKONLY);
			// Any result other than E_BABTTS_NOERROR, warnings included, switches to the
			// tab-separated scan.
			if (result != BabTtsError.E_BABTTS_NOERROR ) /* Fails: Test with the old import*/
			{
				m_importCtx.oldimport = true;
				return( ScanImportTxt(fileName, out entries, out conflicts, out literalTranscriptions, updateProgressDelegate) );
			}


			// Check-only pass over the file: the callbacks show problems and record conflicts, but
			// do not change the dictionary.
			result = m_currentDictionary.Import(
										fileName, 
										BabTtsImportFlags.BABTTSDICT_TEXTFORMAT_DICTMANUTF8 | BabTtsImportFlags.BABTTSDICT_IMPORTDICT_CHECKONLY | BabTtsImportFlags.BABTTSDICT_DICTIMPORT_FILE);

			// The outputs are the context's own objects, so conflict decisions made by the caller
			// are later seen by FinishImportDictman8.
			entries				= m_importCtx.entries;
			conflicts			= m_importCtx.conflicts;
			literalTranscriptions= m_importCtx.literalTranscriptions;

			// Only negative codes are errors here; positive codes count as success.
			if( ((int) result ) <  0 )
			{
				return new PEError( PEErrorEnum.PE_IMPORTINGERROR, "" );
			}
			else
			{
				return new PEError( PEErrorEnum.PE_NOERROR, "" );
			}
		}

		/// <summary>
		/// Reads "word&lt;TAB&gt;transcription" lines in the current language's code page. Blank
		/// lines are skipped, lines without a tab are logged and skipped, and columns after the
		/// second are ignored. Literal transcriptions are converted to phonetic form, and a
		/// conversion failure drops the line and sets a warning. Conflicts are checked as in
		/// ScanImportDic.
		/// </summary>
		internal PEError ScanImportTxt(String fileName, out List<PEEntry> entries, out Dictionary<String, PEConflict> conflicts, out List<String> literalTranscriptions, UpdateProgressDelegate updateProgressDelegate)
		{
			Boolean bOneAtLeastGotWarning = false;
			entries = new List<PEEntry>();
			conflicts = new Dictionary<String, PEConflict>();
			literalTranscriptions = new List<String>();

			// The StreamReader takes the stream and closes it when the using block ends.
			FileStream fileStream = new FileStream( fileName, FileMode.Open, FileAccess.Read );

			int processedEntries = 0;
			Encoding encoding = Encoding.GetEncoding(m_currentLanguage.CodePage);
			using (StreamReader sr = new StreamReader(fileStream, encoding))
			{
				String currentLine;

				// currentLine will be non null upon until the end of file.
				while( ( currentLine = sr.ReadLine() ) != null)
				{
					// Counts every line read, blank and skipped ones included.
					processedEntries++;

					if( currentLine.Trim() == "" ) continue;

					// We split the currentLine and take the left part 
					// to add a record and the right part to get the phonetic transcription
					String[] phoneticEntry = currentLine.Split( new char[]{'\t'} );
						String wordToAdd="", transcriptionToAdd="";
					if( phoneticEntry.Length >= 2 )
					{
						wordToAdd = phoneticEntry[0].Trim();
						// The word is trimmed but the transcription is not, e.g. "word \t#w 3:
						// d\textra" gives "word" and "#w 3: d".
						transcriptionToAdd = phoneticEntry[1];
					}
					else
					{
						Logging.Instance.AddErrorMessage("ScanImportText: Could not parse the line "+currentLine);
						continue;
					}

					String phoneticTranscriptionToAdd = transcriptionToAdd;
					if(IsLiteralTranscription(transcriptionToAdd) )
					{
						literalTranscriptions.Add(transcriptionToAdd);
						PEError error = GetPhoneticTranscription( transcriptionToAdd, out phoneticTranscriptionToAdd );
						if(error.isError())
						{
							Logging.Instance.AddErrorMessage("ScanImportText: Error trying to phonetize transcription \""+transcriptionToAdd+"\": " + error.Details );
							bOneAtLeastGotWarning = true;
							continue;
						}
					}

					/* Conflict check */
					String currentTranscription;
					BabTtsWordType currentType = BabTtsWordType.BABTTS_WORDTYPE_UNKNOWN;
					BabTtsError lookupError = m_currentDictionary.GetWordTrans( wordToAdd, out currentTranscription, out currentType );
					if( ! PEError.isTtsError( lookupError ) &&
						phoneticTranscriptionToAdd != currentTranscription )
					{
						// A word listed twice keeps one conflict, for its last line.
						conflicts[ wordToAdd ] = new PEConflict( wordToAdd, currentTranscription, phoneticTranscriptionToAdd );
					}

					// The file has no type column, so the type comes from the lookup in the
					// current dictionary.
					entries.Add( new PEEntry( wordToAdd, phoneticTranscriptionToAdd, currentType ) );

					// Every 10th line reports 0 percent and the number of lines read so far.
					if(processedEntries % 10 == 0)
					{
						double percentageCompleted = 0;
						String completedString = processedEntries.ToString();
						updateProgressDelegate( (int)( Math.Round( percentageCompleted ) ), completedString );
					}
				}
			}

			// PE_WARNINGS means at least one literal transcription failed; those lines are missing
			// from entries.
			if( bOneAtLeastGotWarning )
			{
				return new PEError( PEErrorEnum.PE_WARNINGS, "" );
			}

			return new PEError( PEErrorEnum.PE_NOERROR, "" );
		}

		/// <summary>
		/// Applies an import after its scan. If there is no context, or the tab-separated scan was
		/// used, the context is cleared and FinishImport applies the entries. Otherwise the file is
		/// imported for real, and the callbacks take keep-or-overwrite choices from the context's
		/// conflict objects; the conflicts argument is not used on that path.
		/// </summary>
		internal PEError FinishImportDictman8(List<PEEntry> entries, Dictionary<String, PEConflict> conflicts, UpdateProgressDelegate updateProgressDelegate)
		{
			if (m_importCtx == null || m_importCtx.oldimport)
			{
				m_importCtx = null;
				return( FinishImport(entries, conflicts, updateProgressDelegate) );
			}

			m_importCtx.updateProgressDelegate	= updateProgressDelegate;
			// Turns the callbacks to real-import behaviour: no message boxes, and conflict choices
			// become the overwrite answer.
			m_importCtx.checkonly		= false;
			
			String filename				= m_importCtx.filename;
			BabTtsError result = m_currentDictionary.Import(
									filename,
									BabTtsImportFlags.BABTTSDICT_TEXTFORMAT_DICTMANUTF8 | BabTtsImportFlags.BABTTSDICT_DICTIMPORT_FILE );
			// Cleared whether or not the import succeeded. Unlike FinishImport, this path neither
			// empties the history nor saves.
			m_importCtx = null;
			if( PEError.isTtsError( result ) )
				return new PEError( PEErrorEnum.PE_IMPORTINGERROR, result.ToString() );
			return new PEError(PEErrorEnum.PE_NOERROR, "");
		}

		/// <summary>
		/// Adds each entry and replaces its transcription with the user's choice when the word has
		/// a conflict. Failures are logged and the loop goes on. Afterwards the history is emptied,
		/// since imported words have no history items, and the dictionary is saved to its own file.
		/// </summary>
		internal PEError FinishImport(List<PEEntry> entries, Dictionary<String, PEConflict> conflicts, UpdateProgressDelegate updateProgressDelegate)
		{
			Boolean bOneAtLeastGotError = false;

			int entryIndex = 0;
			int total = entries.Count;

			foreach( PEEntry entry in entries )
			{
				entryIndex++;
				// Progress every 10th entry, truncated: entry 30 of 45 gives 66.
				if(entryIndex % 10 == 0)
				{
					double fraction = ((double)entryIndex)/total;
					int percent = (int)(fraction*100.0);
					updateProgressDelegate( percent, entryIndex.ToString()+"/"+total.ToString() );
				}

				String word = entry.Word;
				String transcription = entry.Transcription;
				BabTtsWordType type = entry.Type;

				// Conflicts are keyed by word, so the decision applies to every entry with that
				// word.
				if( conflicts.ContainsKey( entry.Word ) )
				{
					PEConflict conflict = conflicts[word];
					if( conflict.WhatToDo == PEConflictAction.KEEPEXISTING )
					{
						transcription = conflict.ExistingTranscription;
					}
					else
					{
						transcription = conflict.ImportedTranscription;
					}
				}
									
				BabTtsError error = m_currentDictionary.AddWord( word, transcription, type );

				if( PEError.isTtsError( error ) )
				{
					m_logger.AddErrorMessage("Error adding word. Word: "+entry.Word+". Transcription: "+entry.Transcription+". Error: "+error);
					bOneAtLeastGotError = true;
				}
			}

			m_history.Empty();
			
			BabTtsError err = m_currentDictionary.Save();
			// A save failure is returned before, and instead of, any add failure.
			if( PEError.isTtsError( err ) )
				return new PEError( PEErrorEnum.PE_BABTTSERROR, err.ToString() );

			if( bOneAtLeastGotError )
			{
				return new PEError( PEErrorEnum.PE_IMPORTINGERROR, "");
			}
			else
			{
				return new PEError(PEErrorEnum.PE_NOERROR, "");
			}
		}

		/// <summary>
		/// Saves the current dictionary to the given file.
		/// </summary>
		internal PEError ExportDictionary(String fileName)
		{
			// Saves the whole dictionary to the given path; the path is the error detail.
			BabTtsError error = m_currentDictionary.Save( fileName );
			if( PEError.isTtsError( error ) )
			{
				return new PEError( PEErrorEnum.PE_DICT_SAVEERROR, fileName );
			}
			else
			{
				return new PEError(PEErrorEnum.PE_NOERROR, "");
			}
		}

		/// <summary>
		/// Exports the current dictionary in DICTMAN8 text format.
		/// </summary>
		internal PEError ExportTxtDictionaryDictman8( String fileName )
		{
			BabTtsError error = m_currentDictionary.Export( fileName, BabTtsExportFlags.BABTTSDICT_TEXTFORMAT_DICTMANUTF8 );
			// Every result except E_BABTTS_NOTIMPLEMENTED is reported as success.
			if ( error != BabTtsError.E_BABTTS_NOTIMPLEMENTED )
			{
				return new PEError(PEErrorEnum.PE_NOERROR, "");
			}
			return new PEError( PEErrorEnum.PE_BABTTSERROR, "Format not supported" );
		}

		internal PEError ExportTxtDictionary(String fileName)
		{
			// Creates or truncates the file and writes "word<TAB>transcription" lines in the
			// language code page, the same layout that ScanImportTxt reads. Words whose lookup
			// fails are left out, and the method returns success in every case that reaches its
			// end.
			FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write );
			Encoding encoding = Encoding.GetEncoding(m_currentLanguage.CodePage);

			using( StreamWriter sw = new StreamWriter(fileStream, encoding) )
			{
				String transcription;
				BabTtsWordType pType = BabTtsWordType.BABTTS_WORDTYPE_UNKNOWN;

				foreach( String wordname in m_currentDictionary.Entries )
				{
					BabTtsError error = m_currentDictionary.GetWordTrans( wordname, out transcription, out pType );
					if( PEError.isTtsError( error ) )
						continue;
					
					sw.WriteLine( wordname + "\t" + transcription ); 
				}
			}

			return new PEError(PEErrorEnum.PE_NOERROR, "");
		}

		#endregion

		#region History
		internal Boolean IsDictModified()
		{
			// False when no dictionary is loaded; otherwise any nonzero IsModified counts as
			// modified.
			if(m_currentDictionary != null && m_currentDictionary.IsModified != 0 ) return true;
			return false;
		}
				
		/// <summary>
		/// Undo, Redo, CanUndo and CanRedo pass straight to PEHistory.
		/// </summary>
		internal PEError Undo()
		{
			return m_history.Undo();
		}
				
		internal PEError Redo()
		{
			return m_history.Redo();
		}
				
		internal Boolean CanUndo()
		{
			return m_history.CanUndo();
		}
				
		internal Boolean CanRedo()
		{
			return m_history.CanRedo();
		}
		#endregion

		#region Public static methods
		/// <summary>
		/// Linear search by display name that returns the first match's directory name, or "" if
		/// none matches.
		/// </summary>
		internal String FindDirectoryLanguageName(String displayedLanguageName)
		{
			String languageDir = "";
			foreach(PELanguageEntry entry in m_languages.Values)
			{
				if(entry.DisplayName == displayedLanguageName)
				{
					return entry.DirectoryName;
				}
			}
			return languageDir;
		}
				
		internal Boolean ManyEntries(int entries)
		{
			// Strictly more than 1000: 1000 gives false and 1001 gives true.
			return (entries > 1000);
		}
				
		/// <summary>
		/// The language comes from args[0] when it has five characters, else from the conf file's
		/// DefaultLanguage, else from the UI culture name, e.g. "en-US". The result is always
		/// written back to the conf file, and "-fo" anywhere in args sets
		/// m_bFORCE_OLD_IMPORTEXPORT.
		/// </summary>
		internal String FindDefaultLanguage(String[] args)
		{
			String selectedLanguage = "";
			if( args != null && args.Length >= 1 && args[0] != null && args[0].Length == 5 )
			{
				/* First case: deduce language from command line
				 * if args[0] is something like 'fr_FR' */
				selectedLanguage = args[0];

				// "fr_fr" becomes "fr-FR"; a five-character value without '_' at index 2, such as
				// "fr-FR", is used as given.
				if( '_' == selectedLanguage[2] )
				{
					// The invariant culture keeps the casing free of culture rules, such as
					// Turkish 'i' becoming 'İ'.
					selectedLanguage = selectedLanguage.Substring(0,2) + "-" + selectedLanguage.Substring(3,2).ToUpperInvariant(); /* ToUpperInvariant mandatory ! */
				}
			}
			else
			{
				/* Second case: last value found in conf file under 'DefaultLanguage' */
				selectedLanguage = PEUtils.GetValueFromConfFile( m_confFile, "DefaultLanguage" );
				if( selectedLanguage == "" )
				{
					/* Third case: default, use language of the app */
					selectedLanguage = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
				}
			}
			PEUtils.AddLineToConfFile( m_confFile, "DefaultLanguage", selectedLanguage ); /* Mandatory when DictionaryTool was run directly */
			m_bFORCE_OLD_IMPORTEXPORT = args != null && Array.IndexOf( args, "-fo" ) >= 0;
		   
			return selectedLanguage;
		}

		internal String GetDefaultVoice()
		{
			// Reads the "<iso>.DefaultVoice" key that SelectVoice writes; m_currentLanguage must
			// be set.
			return PEUtils.GetValueFromConfFile( m_confFile, m_currentLanguage.IsoCode+".DefaultVoice" );
		}

		internal Boolean IsLiteralTranscription(String transcription)
		{
			// Literal means no leading '#': "" and "hello" are literal, "#h @ l o" is phonetic.
			return ! transcription.StartsWith("#");
		}

		internal void SetProperty( String name, String value )
		{
			// Writes any key to the conf file; GetProperty reads it back.
			PEUtils.AddLineToConfFile( m_confFile, name, value );
		}
		internal String GetProperty( String name )
		{
			return PEUtils.GetValueFromConfFile( m_confFile, name );
		}

		/// <summary>
		/// The body is empty, so the messages built by FirstIllegalPosition go nowhere.
		/// </summary>
		internal void AddDebugMessage( String message )
		{
		}
		internal Boolean NLPUtf8
		{
			get
			{
				// Reflects the probe from the most recent LoadDictionaryData call, and stays false
				// before the first one.
				return m_bNLPUtf8;
			}
		}
		#endregion

	}
}
