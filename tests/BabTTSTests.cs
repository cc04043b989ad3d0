/*
 * Drives the BabTTS class directly. The tests cover voice lookup by ISO code, opening and writing
 * WAV files, asynchronous speaking with word events, Reset, phonetization, user dictionaries with
 * save, reload, removal, import and export, and the default dictionary list. Each test instance
 * owns one engine and one folder, and Dispose resets the engine before disposing it. Voice picks a
 * voice by language through the static GetVoiceInfoEx, which works without an open engine. Several
 * tests open a second engine or a second dictionary, so that what one side wrote is checked by
 * reading it from the other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using BriteNia.BabTTSNet;
using Xunit;

namespace BriteNia.Tests
{
	/// <summary>
	/// The library's jobs through BabTTS, on the engine stand-in.
	/// </summary>
	public class BabTTSTests : IDisposable
	{
		readonly string m_dir = TestEnvironment.NewFolder();
		readonly BabTTS m_tts = new BabTTS();

		public void Dispose()
		{
			// Reset comes before Dispose. ResetStopsSpeaking shows that Reset stops further word
			// events, so the engine is quiet when it is released.
			m_tts.Reset();
			m_tts.Dispose();
		}

		/// <summary>
		/// Returns the first voice in VoiceList order whose LanguageISOCode equals iso, for example
		/// "en-US". It throws when no voice matches, which fails the calling test.
		/// </summary>
		string Voice(string iso)
		{
			foreach (string voice in m_tts.VoiceList)
			{
				BABTTSINFO2 info;
				BabTTS.GetVoiceInfoEx(voice, out info);
				if (info.LanguageISOCode == iso)
					return voice;
			}
			throw new Exception("no voice for " + iso);
		}

		[Fact]
		public void VoicesListedWithTheirInfo()
		{
			// At least three voices are required. Other tests need an en-US voice and an fr-FR
			// voice among them.
			Assert.True(m_tts.VoiceList.Length >= 3);
			BABTTSINFO2 info;
			Assert.Equal(BabTtsError.E_BABTTS_NOERROR, BabTTS.GetVoiceInfoEx(Voice("fr-FR"), out info));
			Assert.False(string.IsNullOrEmpty(info.NlpEngine));
			// The language path must end with a forward slash.
			Assert.EndsWith("/", info.LanguagePath);
			// Failure is checked as any negative code rather than one exact error value.
			Assert.True(BabTTS.GetVoiceInfoEx("no such voice", out info) < 0);
		}

		[Fact]
		public void OpenAndWriteGivesAWavGrowingWithTheText()
		{
			string voice = Voice("en-US");
			Assert.Equal(BabTtsError.E_BABTTS_NOERROR, m_tts.Open(voice, BabTtsOpenModes.BABTTS_DEFAULT));
			BABTTSINFO2 info;
			BabTTS.GetVoiceInfoEx(voice, out info);
			Assert.Equal(info.Name, m_tts.InstanceInfo.Name);
			string shortWav = Path.Combine(m_dir, "short.wav"), longWav = Path.Combine(m_dir, "long.wav");
			Assert.Equal(BabTtsError.E_BABTTS_NOERROR, m_tts.Write("Hello.", shortWav, BabTtsWriteFlags.BABTTS_FILE_WAV));
			m_tts.Write("Hello. This sentence is a good deal longer than the first one.", longWav, BabTtsWriteFlags.BABTTS_FILE_WAV);
			byte[] head = File.ReadAllBytes(shortWav);
			Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(head, 0, 4));
			// The long text must give a file more than twice the size of the short one. For
			// example, a 20000-byte short file needs a long file above 40000 bytes, so extra text
			// must add audio and not just header bytes.
			Assert.True(new FileInfo(longWav).Length > 2 * head.Length);
		}

		[Fact]
		public void SpeakRaisesWordEventsAtTheirPositionsThenTheEnd()
		{
			m_tts.Open(Voice("en-US"), BabTtsOpenModes.BABTTS_DEFAULT);
			// The mask selects which events the engine reports, and reading it back must return
			// exactly the bits set.
			m_tts.MsgMask = BabTtsMsgMask.BABTTS_EVENT_WORD | BabTtsMsgMask.BABTTS_EVENT_TEXTEND;
			Assert.Equal(BabTtsMsgMask.BABTTS_EVENT_WORD | BabTtsMsgMask.BABTTS_EVENT_TEXTEND, m_tts.MsgMask);
			string text = "One two three.";
			List<string> words = new List<string>();
			ManualResetEvent ended = new ManualResetEvent(false);
			// dwPos and dwLength index into the spoken text, so Substring recovers each word. "One
			// two three." gives "One", "two" and "three", without the period.
			m_tts.OnWord += delegate(BABTTSUNITINFO info) { lock (words) words.Add(text.Substring((int)info.dwPos, (int)info.dwLength)); return 0; };
			m_tts.OnEnd += delegate() { ended.Set(); return 0; };
			Assert.Equal(BabTtsError.E_BABTTS_NOERROR, m_tts.Speak(text, BabTtsSpeakFlags.BABTTS_ASYNC));
			Assert.True(ended.WaitOne(20000));
			Assert.Equal(new[] { "One", "two", "three" }, words.ToArray());
		}

		[Fact]
		public void ResetStopsSpeaking()
		{
			m_tts.Open(Voice("en-US"), BabTtsOpenModes.BABTTS_DEFAULT);
			m_tts.MsgMask = BabTtsMsgMask.BABTTS_EVENT_WORD;
			int words = 0;
			m_tts.OnWord += delegate(BABTTSUNITINFO info) { Interlocked.Increment(ref words); return 0; };
			m_tts.Speak("one two three four five six seven eight nine ten eleven twelve", BabTtsSpeakFlags.BABTTS_ASYNC);
			// Some words may be reported in the first 700 ms. Reset must then return no error and
			// stop any further events.
			Thread.Sleep(700);
			Assert.Equal(BabTtsError.E_BABTTS_NOERROR, m_tts.Reset());
			int afterReset = words;
			// Another 1.5 s must add no word event, and fewer than all 12 words may have been
			// counted.
			Thread.Sleep(1500);
			Assert.Equal(afterReset, words);
			Assert.True(words < 12);
		}

		[Fact]
		public void PhonetizedWordIsSpokenFromItsTranscription()
		{
			string voice = Voice("en-US");
			m_tts.Open(voice, BabTtsOpenModes.BABTTS_DEFAULT);
			string trans = null;
			uint index = 0;
			// trans goes in as null and index as 0. Both are passed by ref and come back filled.
			Assert.Equal(BabTtsError.E_BABTTS_NOERROR, m_tts.PhonetizeWordInExtSampaSet("hello", ref trans, ref index, 0));
			BabPhonemes phonemes = m_tts.Phonemes;
			phonemes.LoadPhonemes(voice);
			List<string> symbols = new List<string>();
			foreach (BabPhoneme p in phonemes)
				symbols.Add(p.szEngine);
			// Each symbol, with its trailing stress digits 1 or 2 trimmed, must be an engine
			// phoneme of the loaded set.
			foreach (string t in trans.Split(' '))
				Assert.Contains(t.TrimEnd('1', '2'), symbols);
			string wav = Path.Combine(m_dir, "prn.wav");
			// The transcription is spoken through an inline \Prn=...\ tag in the text, and the
			// resulting WAV must exceed 1000 bytes.
			Assert.Equal(BabTtsError.E_BABTTS_NOERROR, m_tts.Write("\\Prn=" + trans + "\\", wav, BabTtsWriteFlags.BABTTS_FILE_WAV));
			Assert.True(new FileInfo(wav).Length > 1000);
		}

		[Fact]
		public void DictionaryWordSurvivesSaveAndReloadThenIsRemoved()
		{
			string file = Path.Combine(m_dir, "user.dic");
			m_tts.Open(Voice("en-US"), BabTtsOpenModes.BABTTS_DEFAULT);
			// Every dictionary test switches UseDictExFunctions on before DictionaryLoad and then
			// uses the Ex word calls.
			m_tts.UseDictExFunctions = true;
			BabDictionary dict = m_tts.DictionaryLoad(file);
			Assert.Equal(BabTtsError.E_BABTTS_NOERROR, dict.LastError);
			Assert.Equal(BabTtsError.E_BABTTS_NOERROR, dict.AddWordEx("tomato", "#t @ m A: t oU1", BabTtsWordType.BABTTS_WORDTYPE_NOUN));
			Assert.Equal(1, dict.IsModified);
			Assert.Equal(BabTtsError.E_BABTTS_NOERROR, dict.Save());
			Assert.Equal(0, dict.IsModified);

			// A second engine loads the same file, so anything it finds there came from the saved
			// file.
			using (BabTTS other = new BabTTS())
			{
				other.Open(Voice("en-US"), BabTtsOpenModes.BABTTS_DEFAULT);
				other.UseDictExFunctions = true;
				BabDictionary again = other.DictionaryLoad(file);
				string trans;
				BabTtsWordType type;
				Assert.Equal(BabTtsError.E_BABTTS_NOERROR, again.GetWordTransEx("tomato", out trans, out type));
				Assert.Equal("#t @ m A: t oU1", trans);
				Assert.Equal(BabTtsWordType.BABTTS_WORDTYPE_NOUN, type);
				Assert.Equal("tomato", again.Entries[0]);
				Assert.EndsWith("user.dic", again.Info.Filename);
				Assert.Equal(BabTtsError.E_BABTTS_NOERROR, again.RemoveWordEx("tomato"));
				// After removal the lookup returns a negative code and the entry count drops to
				// zero.
				Assert.True(again.GetWordTransEx("tomato", out trans, out type) < 0);
				Assert.Equal(0, again.NumEntries);
			}
		}

		[Fact]
		public void ImportReportsBadLineAndOverwriteAndKeepsExisting()
		{
			m_tts.Open(Voice("en-US"), BabTtsOpenModes.BABTTS_DEFAULT);
			m_tts.UseDictExFunctions = true;
			BabDictionary dict = m_tts.DictionaryLoad(Path.Combine(m_dir, "imp.dic"));
			dict.AddWordEx("tomato", "#t @ m A: t oU1", BabTtsWordType.BABTTS_WORDTYPE_NOUN);
			string source = Path.Combine(m_dir, "in.txt");
			File.WriteAllText(source, "tomato\t#t @ m eI1 t oU\tNoun\nno separator here\npotato\t#p @ t eI1 t oU\tNoun\n");
			List<uint> badLines = new List<uint>();
			OverwriteInfo overwrite = null;
			m_tts.OnDictImportBadLineFormat += delegate(BabDictionary d, uint line, string text) { badLines.Add(line); return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDSKIP; };
			m_tts.OnDictImportOverWriteWordInfo += delegate(BabDictionary d, string word, OverwriteInfo info) { overwrite = info; return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW; };
			m_tts.OnDictImportOverWriteWord += delegate(BabDictionary d, uint line, uint value) { return BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDKEEP; };
			// The FILE flag makes Import read from a path instead of text. Because a line is
			// skipped, a warning may come back, so the test only requires a non-negative code.
			Assert.True(dict.Import(source, BabTtsImportFlags.BABTTSDICT_DICTIMPORT_FILE | BabTtsImportFlags.BABTTSDICT_TEXTFORMAT_DICTMANUTF8) >= 0);
			Assert.Equal(new uint[] { 2 }, badLines.ToArray());
			// The overwrite info carries both the existing and the incoming transcription. The
			// keep answer leaves the existing one in place, as the next check shows.
			Assert.Equal("#t @ m A: t oU1", overwrite.existing);
			Assert.Equal("#t @ m eI1 t oU", overwrite.replace);
			string trans;
			BabTtsWordType type;
			dict.GetWordTransEx("tomato", out trans, out type);
			Assert.Equal("#t @ m A: t oU1", trans);
			Assert.Equal(BabTtsError.E_BABTTS_NOERROR, dict.GetWordTransEx("potato", out trans, out type));
		}

		[Fact]
		public void ExportThenImportGivesTheSameEntries()
		{
			m_tts.Open(Voice("fr-FR"), BabTtsOpenModes.BABTTS_DEFAULT);
			m_tts.UseDictExFunctions = true;
			BabDictionary dict = m_tts.DictionaryLoad(Path.Combine(m_dir, "a.dic"));
			// The accented French word checks that UTF-8 survives export and import.
			dict.AddWordEx("été", "#e t e1", BabTtsWordType.BABTTS_WORDTYPE_NOUN);
			dict.AddWordEx("BriteNia", "brite nia", BabTtsWordType.BABTTS_WORDTYPE_PROPERNOUN);
			string export = Path.Combine(m_dir, "out.txt");
			Assert.Equal(BabTtsError.E_BABTTS_NOERROR, dict.Export(export, BabTtsExportFlags.BABTTSDICT_TEXTFORMAT_DICTMANUTF8));
			BabDictionary copy = m_tts.DictionaryLoad(Path.Combine(m_dir, "b.dic"));
			copy.Import(export, BabTtsImportFlags.BABTTSDICT_DICTIMPORT_FILE | BabTtsImportFlags.BABTTSDICT_TEXTFORMAT_DICTMANUTF8);
			// The copy must end with exactly the two exported entries, with matching
			// transcriptions and word types.
			Assert.Equal(2, copy.NumEntries);
			foreach (string word in new[] { "été", "BriteNia" })
			{
				string t1, t2;
				BabTtsWordType w1, w2;
				dict.GetWordTransEx(word, out t1, out w1);
				Assert.Equal(BabTtsError.E_BABTTS_NOERROR, copy.GetWordTransEx(word, out t2, out w2));
				Assert.Equal(t1, t2);
				Assert.Equal(w1, w2);
			}
		}

		[Fact]
		public void DefaultListDictionariesAreLoadedAtStart()
		{
			// The default list and its dictionaries are available straight after construction,
			// before any Open.
			string list = m_tts.DictDefList;
			Assert.False(string.IsNullOrEmpty(list));
			Assert.True(m_tts.Dictionaries.Count >= 1);
			// The check allows a count of one but reads index 1, so it relies on Dictionaries
			// being indexed from 1.
			Assert.NotNull(m_tts.Dictionaries[1].Info);
		}
	}
}
