/*
 * Tests PECore the way PEWindow uses it: start-up and configuration, language and voice changes,
 * transcription checks, undo and redo of edits, saving, and the import and export formats. The
 * last tests drive PEWindow itself through reflection on its private members. Core returns a core
 * with a language and that language's last listed voice selected, which is the starting state of
 * most tests. Imports here run in two steps: a Scan call fills entries, conflicts and literals,
 * and the matching Finish call applies them with each conflict's WhatToDo. Files land in m_dir,
 * the test's own folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BriteNia.BabTTSNet;
using BriteNia.PronunciationEditor;
using Xunit;

namespace BriteNia.Tests
{
	/// <summary>
	/// PronunciationEditor: its jobs through PECore as PEWindow calls it, then the rules they rest on.
	/// Each test has its own folder for the stand-in's user dictionaries and for PronunciationEditor.ini.
	/// </summary>
	public class PronunciationEditorTests : OwnUserFolder
	{

		/// <summary>
		/// Progress callback that ignores its arguments, for calls that require one.
		/// </summary>
		static void NoProgress(int value, object details) { }

		/// <summary>The core as PEWindow's language change leaves it: language, voice and dictionary loaded.</summary>
		static PECore Core(string language)
		{
			// Every step asserts no error. The constructor reports through an out PEError, and its
			// code goes into the failure message.
			PEError err;
			PECore core = new PECore(out err);
			Assert.False(err.isError(), err.Code.ToString());
			Assert.False(core.ChangeLanguage(language).isError());
			ArrayList voices = core.GetCurrentVoices();
			// Selects the last voice that the language lists.
			Assert.False(core.SelectVoice((string)voices[voices.Count - 1]).isError());
			return core;
		}

		string WriteFile(string name, string text)
		{
			string path = Path.Combine(m_dir, name);
			File.WriteAllText(path, text);
			return path;
		}

		[Fact]
		public void StartTakesLanguageArgumentThenConfigAndForceOldOption()
		{
			// LogDir uses %PE_DIR%, and the log file is then expected in a logs folder under the
			// application base directory.
			WriteFile("PronunciationEditor.ini", "LogDir=%PE_DIR%\\logs\n");
			PEError err;
			PECore core = new PECore(out err);
			Assert.False(err.isError());
			Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", "PronunciationEditor.log")));
			Assert.Contains("en-US", core.GetLanguageCodes());
			// "fr_FR" with an underscore resolves to "fr-FR", and the "-fo" argument sets the
			// force-old import/export flag.
			Assert.Equal("fr-FR", core.FindDefaultLanguage(new string[] { "fr_FR", "-fo" }));
			Assert.True(core.m_bFORCE_OLD_IMPORTEXPORT);
			// An empty argument list still gives "fr-FR" after the previous call and clears the
			// flag, so each call sets the flag from its own arguments.
			Assert.Equal("fr-FR", core.FindDefaultLanguage(new string[0]));
			Assert.False(core.m_bFORCE_OLD_IMPORTEXPORT);
			// The directory name "French" maps to a language, and switching to it creates
			// French.dic in the test folder.
			Assert.False(core.ChangeLanguage(core.FindDirectoryLanguageName("French")).isError());
			Assert.True(File.Exists(Path.Combine(m_dir, "French.dic")));
		}

		[Fact]
		public void ChangeLanguageSwitchesVoicesAndDictionaryAndRefusesUnknown()
		{
			PECore core = Core("USEnglish");
			// The word is added but never saved, and after the switch to French the dictionary is
			// empty.
			core.UpdateDictionary("tomato", "#t @ m A:1 t oU");
			Assert.False(core.ChangeLanguage("French").isError());
			Assert.Equal("fr-FR", core.CurrentLanguageISOCode);
			Assert.Equal(new object[] { "Alice" }, core.GetCurrentVoices().ToArray());
			Assert.Equal(0, core.GetDictionaryLength());
			// A name with no voices gives PE_NOVOICESFORLANGUAGE.
			Assert.Equal(PEErrorEnum.PE_NOVOICESFORLANGUAGE, core.ChangeLanguage("Klingon").Code);
		}

		[Fact]
		public void SaveAfterLanguageChangeKeepsOtherLanguageDictionary()
		{
			string french = Path.Combine(m_dir, "French.dic");
			// deflist.txt lists the French dictionary. The save after switching to English must
			// still leave that file untouched and write only USEnglish.dic.
			WriteFile("deflist.txt", french);
			PECore core = Core("French");
			Assert.False(core.ChangeLanguage("USEnglish").isError());
			core.UpdateDictionary("tomato", "#t @ m A:1 t oU");
			Assert.False(core.SaveDictionary().isError());
			Assert.DoesNotContain("tomato", File.ReadAllText(french));
			Assert.Contains("tomato", File.ReadAllText(Path.Combine(m_dir, "USEnglish.dic")));
		}

		[Fact]
		public unsafe void SelectVoiceReleasesTheOldEngineAndSavesItAsDefault()
		{
			PECore core = Core("USEnglish");
			// Takes the private BabTTS before the switch so its state can be checked afterwards.
			object old = typeof(PECore).GetField("m_tts", Private).GetValue(core);
			Assert.False(core.SelectVoice("Heather").isError());
			Assert.Equal("Heather", core.GetDefaultVoice());
			// The old BabTTS's native pointer field must be null after another voice is selected.
			// Reading it with Pointer.Unbox needs the unsafe context.
			Assert.True(Pointer.Unbox(typeof(BabTTS).GetField("m_tts", Private).GetValue(old)) == null);
		}

		[Fact]
		public void SelectedWordGetsEngineTranscriptionOfValidPhonemes()
		{
			PECore core = Core("USEnglish");
			string trans;
			// The engine's transcription starts with '#', and the rest must contain no illegal
			// position (-1).
			Assert.False(core.GetPhoneticTranscription("tomato", out trans).isError());
			Assert.StartsWith("#", trans);
			Assert.Equal(-1, core.FirstIllegalPosition(trans.Substring(1)));
		}

		[Fact]
		public void LiveChecksFindInvalidCharacterAndPhoneme()
		{
			PECore core = Core("USEnglish");
			// Returns the index of the first character outside the language's set: the non-Latin
			// letter at index 2. It returns -1 when every character is valid.
			Assert.Equal(2, core.FirstInvalidCharacter("to\u0436mato"));
			Assert.Equal(-1, core.FirstInvalidCharacter("tomato"));
			// In "h @ l oU o" the trailing "o" at index 9 is not a known phoneme, and the position
			// of that symbol is returned.
			Assert.Equal(9, core.FirstIllegalPosition("h @ l oU o"));
		}

		[Fact]
		public void UpdateAddsThenChangesWordAndUndoRedoFollow()
		{
			PECore core = Core("USEnglish");
			// Two updates of one word make two undo steps. The first Undo restores the older
			// transcription, and the second removes the word.
			core.UpdateDictionary("tomato", "#t @ m A:1 t oU");
			core.UpdateDictionary("tomato", "#t @ m eI1 t oU");
			Assert.Equal("#t @ m eI1 t oU", core.GetDictionaryContents()["tomato"]);
			Assert.False(core.Undo().isError());
			Assert.Equal("#t @ m A:1 t oU", core.GetDictionaryContents()["tomato"]);
			Assert.False(core.Undo().isError());
			Assert.Equal(0, core.GetDictionaryLength());
			Assert.False(core.CanUndo());
			// Two Redo calls replay both steps, after which no redo is left.
			core.Redo();
			core.Redo();
			Assert.Equal("#t @ m eI1 t oU", core.GetDictionaryContents()["tomato"]);
			Assert.False(core.CanRedo());
		}

		[Fact]
		public void DeleteWordIsUndoable()
		{
			PECore core = Core("USEnglish");
			core.UpdateDictionary("tomato", "#t @ m A:1 t oU");
			// DeleteWord takes both the word and its current transcription.
			Assert.False(core.DeleteWord("tomato", "#t @ m A:1 t oU").isError());
			Assert.Equal(0, core.GetDictionaryLength());
			core.Undo();
			Assert.Equal("#t @ m A:1 t oU", core.GetDictionaryContents()["tomato"]);
		}

		[Fact]
		public void NewOperationAfterUndoDropsRedo()
		{
			PECore core = Core("USEnglish");
			core.UpdateDictionary("tomato", "#t @ m A:1 t oU");
			core.Undo();
			Assert.True(core.CanRedo());
			// A new update after Undo drops the redo history, so only potato remains.
			core.UpdateDictionary("potato", "#p @ t eI1 t oU");
			Assert.False(core.CanRedo());
			Assert.Equal(new[] { "potato" }, new List<string>(core.GetDictionaryContents().Keys).ToArray());
		}

		[Fact]
		public void DeleteAllWordsEmptiesDictionary()
		{
			PECore core = Core("USEnglish");
			// Twelve words are added, and EmptyDictionary must remove all of them, reporting
			// progress through the ignored callback.
			for (int i = 0; i < 12; i++)
				core.UpdateDictionary("word" + i, "#t @");
			Assert.False(core.EmptyDictionary(NoProgress).isError());
			Assert.Equal(0, core.GetDictionaryLength());
		}

		[Fact]
		public void SavedWordIsFoundAfterRestart()
		{
			PECore core = Core("USEnglish");
			core.UpdateDictionary("tomato", "#t @ m A:1 t oU");
			Assert.True(core.IsDictModified());
			Assert.False(core.SaveDictionary().isError());
			Assert.False(core.IsDictModified());
			// After CloseEngine a fresh core must read the saved word back from disk.
			core.CloseEngine();
			Assert.Equal("#t @ m A:1 t oU", Core("USEnglish").GetDictionaryContents()["tomato"]);
		}

		[Fact]
		public void ImportTxtWithConflictKeepsExistingAndAddsNew()
		{
			PECore core = Core("USEnglish");
			core.UpdateDictionary("tomato", "#t @ m eI1 t oU");
			string file = WriteFile("import.txt", "tomato\t#t @ m A:1 t oU\tNoun\npotato\t#p @ t eI1 t oU\tNoun\n");
			List<PEEntry> entries;
			Dictionary<string, PEConflict> conflicts;
			List<string> literals;
			// The scan compares the file with the current dictionary: tomato becomes a conflict
			// whose default action is KEEPEXISTING.
			Assert.False(core.ScanImportTxtDictman8(file, out entries, out conflicts, out literals, NoProgress).isError());
			Assert.Equal("#t @ m A:1 t oU", conflicts["tomato"].ImportedTranscription);
			Assert.Equal(PEConflictAction.KEEPEXISTING, conflicts["tomato"].WhatToDo);
			// Finish applies the default and keeps the existing tomato, and potato is added.
			Assert.False(core.FinishImportDictman8(entries, conflicts, NoProgress).isError());
			Assert.Equal("#t @ m eI1 t oU", core.GetDictionaryContents()["tomato"]);
			Assert.Equal("#p @ t eI1 t oU", core.GetDictionaryContents()["potato"]);
			// Rescans, then deletes the scanned file before Finish, and the test expects Finish to
			// fail with PE_IMPORTINGERROR.
			core.ScanImportTxtDictman8(file, out entries, out conflicts, out literals, NoProgress);
			File.Delete(file);
			Assert.Equal(PEErrorEnum.PE_IMPORTINGERROR, core.FinishImportDictman8(entries, conflicts, NoProgress).Code);
		}

		[Fact]
		public void ForcedOldImportSkipsBadLinePhonetizesLiteralAndOverwrites()
		{
			PECore core = Core("USEnglish");
			core.UpdateDictionary("tomato", "#t @ m eI1 t oU");
			// Old format, one word and transcription per line. The file holds tomato, a line
			// without a tab, an empty line, potato with a plain-word transcription, and tomato
			// again. The expected result is three entries, with the bad and empty lines skipped,
			// and potato listed as a literal that is given a '#' transcription from the engine.
			string file = WriteFile("old.txt", "tomato\t#t @ m A:1 t oU\nbad line\n\npotato\tpotato\ntomato\t#t @ m A:1 t oU\n");
			List<PEEntry> entries;
			Dictionary<string, PEConflict> conflicts;
			List<string> literals;
			Assert.False(core.ScanImportTxt(file, out entries, out conflicts, out literals, NoProgress).isError());
			Assert.Equal(3, entries.Count);
			Assert.Equal(new[] { "potato" }, literals.ToArray());
			Assert.StartsWith("#", entries[1].Transcription);
			// This conflict is switched to the imported transcription before Finish.
			conflicts["tomato"].WhatToDo = PEConflictAction.USEIMPORTED;
			Assert.False(core.FinishImport(entries, conflicts, NoProgress).isError());
			Assert.Equal("#t @ m A:1 t oU", core.GetDictionaryContents()["tomato"]);
			// IsDictModified reports false after this import.
			Assert.False(core.IsDictModified());
		}

		[Fact]
		public void ExportedTxtAndDicImportBack()
		{
			PECore core = Core("USEnglish");
			core.UpdateDictionary("tomato", "#t @ m A:1 t oU");
			// The literal "..." entry must come back unchanged through the .dic export and import.
			core.UpdateDictionary("dots", "...");
			string txt = Path.Combine(m_dir, "export.dm8.txt"), dic = Path.Combine(m_dir, "EXPORT.DIC");
			Assert.False(core.ExportTxtDictionaryDictman8(txt).isError());
			Assert.Contains("tomato", File.ReadAllText(txt));
			Assert.False(core.ExportDictionary(dic).isError());
			// Switching to the same language again leaves an empty dictionary, so the entries
			// checked afterwards come from the import.
			Assert.False(core.ChangeLanguage("USEnglish").isError());
			Assert.Equal(0, core.GetDictionaryLength());
			List<PEEntry> entries;
			Dictionary<string, PEConflict> conflicts;
			List<string> literals;
			Assert.False(core.ScanImportDic(dic, out entries, out conflicts, out literals, NoProgress).isError());
			core.FinishImport(entries, conflicts, NoProgress);
			Assert.Equal("#t @ m A:1 t oU", core.GetDictionaryContents()["tomato"]);
			Assert.Equal("...", core.GetDictionaryContents()["dots"]);
		}

		[Fact]
		public void OldTxtExportIsWordTabTranscription()
		{
			PECore core = Core("USEnglish");
			core.UpdateDictionary("tomato", "#t @ m A:1 t oU");
			string txt = Path.Combine(m_dir, "old.txt");
			Assert.False(core.ExportTxtDictionary(txt).isError());
			// The old text export writes exactly one line per entry: the word, a tab, then the
			// transcription.
			Assert.Equal(new[] { "tomato\t#t @ m A:1 t oU" }, File.ReadAllLines(txt));
		}

		[Fact]
		public void TranscriptionRulesSharpAndStressDigit()
		{
			PECore core = Core("USEnglish");
			// A transcription without a leading '#' counts as literal.
			Assert.True(core.IsLiteralTranscription("tomato"));
			Assert.False(core.IsLiteralTranscription("#t"));
			// Doubled spaces are accepted, and a stress digit may follow a phoneme.
			Assert.Equal(-1, core.FirstIllegalPosition("t  A:1 oU"));
			// Two stress digits make the symbol illegal, and its start, index 2, is returned.
			Assert.Equal(2, core.FirstIllegalPosition("t A:12"));
		}

		[Fact]
		public void ConfFileReplacesKeyLineAndCreatesFile()
		{
			string conf = Path.Combine(m_dir, "sub.ini");
			// A missing file gives an empty value for any key.
			Assert.Equal("", PEUtils.GetValueFromConfFile(conf, "DefaultLanguage"));
			PEUtils.AddLineToConfFile(conf, "DefaultLanguage", "en-US");
			PEUtils.AddLineToConfFile(conf, "en-US.DefaultVoice", "Ryan");
			PEUtils.AddLineToConfFile(conf, "DefaultLanguage", "fr-FR");
			Assert.Equal("fr-FR", PEUtils.GetValueFromConfFile(conf, "DefaultLanguage"));
			// Writing a key again replaces its line in place and keeps the line order, so
			// DefaultLanguage stays first.
			Assert.Equal(new[] { "DefaultLanguage=fr-FR", "en-US.DefaultVoice=Ryan" }, File.ReadAllLines(conf));
		}

		static void WithWindow(Action<PEWindow> body)
		{
			// The close callback does nothing here.
			TestEnvironment.WithWindow(() => new PEWindow(), body, w => { });
		}

		/// <summary>
		/// Private instance members are reached by reflection.
		/// </summary>
		const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		[Fact]
		public void WindowOpensOnLanguageAndCloses()
		{
			string title = null;
			WithWindow(w => title = w.Text);
			Assert.StartsWith("Pronunciation Editor - ", title);
		}

		[Fact]
		public void FailedUpdateKeepsTheEntryToCorrect()
		{
			List<string> answered = null;
			bool updated = true, modified = false;
			WithWindow(w =>
			{
				// AddNewWord followed by the idle handler prepares an empty new entry, as the UI
				// does.
				w.GetType().GetMethod("AddNewWord", Private).Invoke(w, null);
				w.GetType().GetMethod("WordsList_IdleHandler", Private).Invoke(w, new object[] { null, EventArgs.Empty });
				((RichTextBox)w.GetType().GetField("OriginalWordText", Private).GetValue(w)).Text = "to\tmato";
				((RichTextBox)w.GetType().GetField("NewPronunciationText", Private).GetValue(w)).Text = "tomato";
				// Exactly one dialog is expected and answered OK when DoUpdate meets the word with
				// a tab.
				answered = TestEnvironment.AnswerDialogs(DialogResult.OK);
				updated = (bool)w.GetType().GetMethod("DoUpdate", Private).Invoke(w, null);
				modified = (bool)w.GetType().GetField("is_entryModified", Private).GetValue(w);
				// The flag is read, then cleared before the window is closed.
				w.GetType().GetField("is_entryModified", Private).SetValue(w, false);
			});
			Assert.Single(answered);
			Assert.False(updated);
			Assert.True(modified);
		}

		[Fact]
		public void PhonemeLinkInsertsPhonemeIntoNewWordPronunciation()
		{
			string text = null;
			WithWindow(w =>
			{
				w.GetType().GetMethod("AddNewWord", Private).Invoke(w, null);
				w.GetType().GetMethod("WordsList_IdleHandler", Private).Invoke(w, new object[] { null, EventArgs.Empty });
				object dialog = w.GetType().GetField("m_phonemesListDialog", Private).GetValue(w);
				// Simulates a click on a phoneme link. The fragment after "pho-" carries the
				// escaped symbol "t#", which must appear in the new pronunciation box.
				dialog.GetType().GetMethod("phoMap_Navigating", Private).Invoke(dialog, new object[] { null,
					new WebBrowserNavigatingEventArgs(new Uri("about:blank#pho-" + Uri.EscapeDataString("t#")), "") });
				text = ((RichTextBox)w.GetType().GetField("NewPronunciationText", Private).GetValue(w)).Text;
			});
			Assert.Equal("t#", text);
		}
	}
}
