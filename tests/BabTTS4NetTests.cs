/*
 * Exercises the IBabTTSNet interface the way an outside caller would. Each test opens the first
 * listed voice through OpenFirstVoice, then checks one area: speaking events, WAV writing,
 * settings, dictionaries with their import callbacks, phonetization or licence info. xUnit builds
 * a new instance for every test, so each test has its own folder and its own CBabTTSNet and shares
 * no state with the others. The `B` alias reaches the error codes, info structures and enums of
 * the BabTTSNet layer that the interface returns.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BriteNia.BabTTS4Net;
using Xunit;
using B = BriteNia.BabTTSNet;

namespace BriteNia.Tests
{
	/// <summary>
	/// The IBabTTSNet interface as an outside caller uses it, on the engine stand-in.
	/// </summary>
	public class BabTTS4NetTests
	{
		/// <summary>
		/// Folder from TestEnvironment.NewFolder; the WAV and dictionary files written by the tests
		/// go under it.
		/// </summary>
		readonly string dir = TestEnvironment.NewFolder();
		readonly IBabTTSNet tts = new CBabTTSNet();

		/// <summary>
		/// Opens VoiceList[0] in default mode and fails the test unless the call returns no error.
		/// The name is returned so callers can compare it with instance info or load its phonemes.
		/// At least one voice must be listed, or the indexing throws.
		/// </summary>
		string OpenFirstVoice()
		{
			string voice = tts.VoiceList[0];
			Assert.Equal(B.BabTtsError.E_BABTTS_NOERROR, tts.Open(voice, B.BabTtsOpenModes.BABTTS_DEFAULT));
			return voice;
		}

		[Fact]
		public void CreatedObjectListsVoicesAndOpensOne()
		{
			string voice = OpenFirstVoice();
			B.BABTTSINFO info;
			// Asks for a second voice's info while the first is open, so at least two voices are
			// needed. The info must carry that voice's name, and the open instance must still
			// report the first voice.
			Assert.Equal(B.BabTtsError.E_BABTTS_NOERROR, tts.GetVoiceInfo(tts.VoiceList[1], out info));
			Assert.Equal(tts.VoiceList[1], info.Name);
			Assert.Equal(voice, tts.InstanceInfo.Name);
		}

		[Fact]
		public void SpeakRaisesWordEventsThenTheEnd()
		{
			OpenFirstVoice();
			List<string> events = new List<string>();
			ManualResetEvent end = new ManualResetEvent(false);
			int spoken = 0;
			// Only counts calls. The final check needs exactly one OnSpeak for one Speak call.
			tts.OnSpeak += () => { spoken++; return 0; };
			// With BABTTS_ASYNC the events come from another thread, hence the lock. dwPos and
			// dwLength are character offsets: "one two three" gives 0+3, 4+3 and 8+5.
			tts.OnWord += unit => { lock (events) events.Add("word " + unit.dwPos + "+" + unit.dwLength); return 0; };
			tts.OnTextEnd += () => { lock (events) events.Add("textend"); return 0; };
			tts.OnEnd += () => { lock (events) events.Add("end"); end.Set(); return 0; };
			Assert.Equal(B.BabTtsError.E_BABTTS_NOERROR, tts.Speak("one two three", BabTtsSpeakFlags.BABTTS_ASYNC));
			// Waits up to 30 s for OnEnd. The list is read only after that, under the same lock.
			Assert.True(end.WaitOne(30000));
			// Expected order: all word events, then the text end, then the end.
			lock (events)
				Assert.Equal(new[] { "word 0+3", "word 4+3", "word 8+5", "textend", "end" }, events);
			Assert.Equal(1, spoken);
		}

		[Fact]
		public void WriteMakesAWaveFile()
		{
			OpenFirstVoice();
			string wav = Path.Combine(dir, "a.wav");
			Assert.Equal(B.BabTtsError.E_BABTTS_NOERROR, tts.Write("Hello world.", wav, BabTtsWriteFlags.BABTTS_FILE_WAV));
			byte[] data = File.ReadAllBytes(wav);
			// The file must start with the RIFF header and hold more than 10000 bytes, so an empty
			// or header-only output fails.
			Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(data, 0, 4));
			Assert.True(data.Length > 10000);
		}

		[Fact]
		public void SettingsRoundTrip()
		{
			OpenFirstVoice();
			// Sets speed, boost, the comma pause, the filter switch and one filter band through
			// properties and indexers. LastError must still be no error afterwards, so none of
			// these writes failed.
			tts.Speed = 150;
			tts.AudioBoost = 40;
			tts.Pauses[BabTtsPauseType.PAUSECOMMA] = BabTtsPause.BABTTS_PAUSE_LONG;
			tts.UseFilter = true;
			tts.FilterValue[2] = 120;
			Assert.Equal(B.BabTtsError.E_BABTTS_NOERROR, tts.LastError);
			Assert.Equal(150, tts.Speed);
			Assert.Equal(40, tts.AudioBoost);
			// The Pauses indexer and the PauseComma property must read the same setting, as must
			// FilterValue[2] and FilterValue2.
			Assert.Equal(BabTtsPause.BABTTS_PAUSE_LONG, tts.PauseComma);
			Assert.Equal(120, tts.FilterValue2);
			uint value;
			// The generic GetSettings call with the speed parameter must return the 150 set
			// through Speed.
			tts.GetSettings(BabTtsParam.BABTTS_PARAM_SPEED, out value);
			Assert.Equal(150u, value);
		}

		[Fact]
		public void DictionaryAddLookupSave()
		{
			OpenFirstVoice();
			string file = Path.Combine(dir, "user.dic");
			// Loads from a file that does not exist yet, and the test expects a usable dictionary
			// back.
			IBabDictionary dict = tts.Dictionaries.Load(file);
			Assert.Equal(B.BabTtsError.E_BABTTS_NOERROR, dict.AddWordEx("tomahto", "t @ m A1 t oU", BabTtsWordType.BABTTS_WORDTYPE_NOUN));
			string trans;
			BabTtsWordType type;
			Assert.Equal(B.BabTtsError.E_BABTTS_NOERROR, dict.GetWordTransEx("tomahto", out trans, out type));
			Assert.Equal("t @ m A1 t oU", trans);
			Assert.Equal(BabTtsWordType.BABTTS_WORDTYPE_NOUN, type);
			Assert.Equal("tomahto", dict.Entries[0]);
			Assert.True(dict.Enabled);
			// IsModified is an int flag: 1 after an add, 0 after Save.
			Assert.Equal(1, dict.IsModified);
			Assert.Equal(B.BabTtsError.E_BABTTS_NOERROR, dict.Save());
			Assert.Equal(0, dict.IsModified);
			// The saved file holds the word and its transcription separated by a tab.
			Assert.Contains("tomahto\tt @ m A1 t oU", File.ReadAllText(file));
		}

		[Fact]
		public void ImportRaisesItsEventsAndObeysTheirActions()
		{
			OpenFirstVoice();
			// DictionaryLoad on the interface is a second way to get a dictionary, next to
			// Dictionaries.Load.
			IBabDictionary dict = tts.DictionaryLoad(Path.Combine(dir, "import.dic"));
			dict.AddWordEx("apple", "appel", BabTtsWordType.BABTTS_WORDTYPE_NOUN);
			IBabDictionary badDic = null;
			uint badLine = 0;
			B.OverwriteInfo overwrite = null;
			// Records which dictionary reported the bad line and its number, and answers
			// continue-and-skip so the import goes on.
			tts.OnDictImportBadLineFormat += (d, line, text) => { badDic = d; badLine = line; return B.BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDSKIP; };
			tts.OnDictImportOverWriteWordInfo += (d, word, info) => { overwrite = info; return B.BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDOVW; };
			tts.OnDictImportOverWriteWord += (d, line, line2) => B.BabTtsDictProcActions.BABTTSDICTPROC_ACTION_CONTINUEANDKEEP;
			// Three lines: apple clashes with the existing entry, banana is new, and the third has
			// only one field. The test expects the warning code for a partly processed import. It
			// also expects apple to keep "appel", although the info handler answers overwrite,
			// because the word handler answers keep.
			B.BabTtsError err = dict.Import("apple\tepple\tNoun\nbanana\tbanahna\tNoun\njust one field\n", B.BabTtsImportFlags.BABTTSDICT_TEXTFORMAT_DICTMANUTF8);
			Assert.Equal(B.BabTtsError.W_BABTTS_NOTFULLYPROCESSED, err);
			Assert.Same(dict, badDic);
			// Line numbers count from 1, so the single-field line is number 3.
			Assert.Equal(3u, badLine);
			Assert.Equal("epple", overwrite.replace);
			string trans;
			BabTtsWordType type;
			dict.GetWordTransEx("apple", out trans, out type);
			Assert.Equal("appel", trans);
			dict.GetWordTransEx("banana", out trans, out type);
			Assert.Equal("banahna", trans);
		}

		[Fact]
		public void PhonetizedWordUsesTheListedPhonemes()
		{
			string voice = OpenFirstVoice();
			IBabPhonemes phonemes = tts.Phonemes;
			phonemes.LoadPhonemes(voice);
			// The engine symbols of every phoneme loaded for the open voice form the allowed set.
			HashSet<string> symbols = new HashSet<string>(phonemes.Cast<IBabPhoneme>().Select(p => p.EnginePhoneme));
			string trans;
			uint size;
			Assert.Equal(B.BabTtsError.E_BABTTS_NOERROR, tts.PhonetizeWordInExtSampaSet("hello", out trans, out size, 0));
			// The returned size equals the transcription's character count.
			Assert.Equal((uint)trans.Length, size);
			Assert.NotEmpty(trans);
			// Each space-separated symbol must be a known engine phoneme once any trailing stress
			// digits 1 or 2 are trimmed.
			Assert.All(trans.Split(' '), s => Assert.Contains(s.TrimEnd('1', '2'), symbols));
		}

		[Fact]
		public void VoiceLicenceIsRefused()
		{
			B.BABTTSLICINFO lic;
			// No voice is opened first. The call itself succeeds, but the right it reports is no
			// licence.
			Assert.Equal(B.BabTtsError.E_BABTTS_NOERROR, tts.GetVoiceLicense(tts.VoiceList[0], out lic));
			Assert.Equal(B.LicRight.LIC_RIGHT_NOLIC, lic.Right);
		}
	}
}
