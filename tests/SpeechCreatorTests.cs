/*
 * Tests SpeechCreator through a shown SCWindow, plus SCCore, SCOptionsManager and SCAboutDialog on
 * their own. It reads and sets the window's private fields and calls its private handlers by
 * reflection. Engine events reach the window through Invoke, so tests that wait on speech pump
 * messages with PumpUntil instead of blocking the thread. WithWindow clears m_needsSaving so the
 * window closes without prompting. The last tests create an SCCore without running its
 * constructor, to call methods that need no open engine.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BriteNia.BabTTSNet;
using BriteNia.SpeechCreator;
using Xunit;

namespace BriteNia.Tests
{
	/// <summary>
	/// SpeechCreator: its jobs through SCCore as SCWindow joins it (the window shown on an STA thread,
	/// started in the output folder as the README says), then the rules they rest on. Each test has
	/// its own folder for the stand-in's user files and for SpeechCreator.ini.
	/// </summary>
	public class SpeechCreatorTests : OwnUserFolder
	{
		/// <summary>
		/// Reflection flags for the private instance fields and methods used throughout.
		/// </summary>
		const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		static object Get(object o, string field) { return o.GetType().GetField(field, Private).GetValue(o); }
		static void Set(object o, string field, object value) { o.GetType().GetField(field, Private).SetValue(o, value); }
		static object Call(object o, string method, params object[] args) { return o.GetType().GetMethod(method, Private).Invoke(o, args); }
		/// <summary>
		/// Calls a private event handler with a null sender and empty event args, as a click would.
		/// </summary>
		static void Click(SCWindow w, string handler) { Call(w, handler, null, EventArgs.Empty); }
		static SCCore Core(SCWindow w) { return (SCCore)Get(w, "m_core"); }
		static SCControlStates State(SCWindow w) { return (SCControlStates)Get(w, "m_currentState"); }

		/// <summary>Pumps the window's messages (engine events arrive through Invoke) until done or timeout.</summary>
		static bool PumpUntil(Func<bool> done, int ms)
		{
			// Checks done, processes messages, then sleeps 5 ms, until done or ms elapse. It
			// returns a final check so a timeout can be asserted.
			Stopwatch clock = Stopwatch.StartNew();
			while (!done() && clock.ElapsedMilliseconds < ms)
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
			return done();
		}

		/// <summary>Runs body with a shown SCWindow, then closes it unmodified.</summary>
		static void WithWindow(Action<SCWindow> body)
		{
			// Clearing m_needsSaving before close keeps any unsaved-text prompt out of the way.
			TestEnvironment.WithWindow(() => new SCWindow(), body, w => Set(w, "m_needsSaving", false));
		}

		static void ChooseVoice(SCWindow w, string voice)
		{
			((ComboBox)Get(w, "VoiceSelectionComboBox")).SelectedValue = voice;
			// Processing messages lets the combo box's selection handler run before the caller
			// checks the result.
			Application.DoEvents();
		}

		/// <summary>Plays the box's text and returns the highlighted words in turn, until the stopped state.</summary>
		static List<string> PlayAndCollectWords(SCWindow w, Func<List<string>, bool> stopWhen)
		{
			// Words come from the selection the window highlights (m_oldSelectionStart and
			// m_oldSelectionLength). A word is added only when it is non-empty and differs from
			// the last one, so repeated polls of one highlight count once.
			List<string> words = new List<string>();
			Click(w, "PlayButton_Click");
			Assert.Equal(SCControlStates.STATE_PLAYING, State(w));
			Assert.True(PumpUntil(() =>
			{
				int start = (int)Get(w, "m_oldSelectionStart"), length = (int)Get(w, "m_oldSelectionLength");
				string word = w.MainTextBox.Text.Substring(start, length);
				if (length > 0 && (words.Count == 0 || words[words.Count - 1] != word))
					words.Add(word);
				// Stops at the stopped state or when stopWhen accepts the words so far. After 20 s
				// the test fails.
				return State(w) == SCControlStates.STATE_STOP || stopWhen(words);
			}, 20000), "speech did not end");
			return words;
		}

		[Fact]
		public void StartListsVoicesOpensInitialVoiceAndShowsRate()
		{
			WithWindow(w =>
			{
				ComboBox voices = (ComboBox)Get(w, "VoiceSelectionComboBox");
				// Three voices are listed, the initial voice is opened and selected in the box,
				// the rate shows 100, and the title names an untitled file.
				Assert.Equal(3, voices.Items.Count);
				Assert.Equal("Heather", Core(w).CurrentVoiceName);
				Assert.Equal("Heather", voices.SelectedValue);
				Assert.Equal(100m, ((NumericUpDown)Get(w, "VelocityUpDown")).Value);
				Assert.Equal("SpeechCreator - Untitled", w.Text);
			});
		}

		[Fact]
		public void ChosenVoiceReopensEngineAndIsKeptOnRestart()
		{
			WithWindow(w =>
			{
				ChooseVoice(w, "Ryan");
				Assert.Equal("Ryan", Core(w).CurrentVoiceName);
				Assert.Equal("en-US", Core(w).CurrentLanguageCode);
				// The voice directory path ends with the voice name and a '/'.
				Assert.EndsWith("Ryan/", Core(w).CurrentVoiceDirPath);
			});
			// A second window on the same folder starts with the chosen voice, so the choice was
			// stored.
			WithWindow(w => Assert.Equal("Ryan", Core(w).CurrentVoiceName));
		}

		[Fact]
		public void DemoTextSaveAndNewUseTheVoiceCodePageOrUnicode()
		{
			string txt = Path.Combine(m_dir, "a.txt"), rtf = Path.Combine(m_dir, "a.rtf"), utf8 = Path.Combine(m_dir, "u.txt");
			string demo = null, rtfText = null, afterNew = null, kept = null;
			List<string> answered = null;
			WithWindow(w =>
			{
				ChooseVoice(w, "Alice");
				Click(w, "LoadDemoTextToolStripMenuItem_Click");
				demo = w.MainTextBox.Text;
				// The same text is saved three ways by setting the file name: a .txt in the
				// voice's code page, an .rtf as rich text, then a .txt again after Unicode files
				// are switched on.
				Set(w, "m_currentFileName", txt);
				Call(w, "SaveFile");
				Set(w, "m_currentFileName", rtf);
				Call(w, "SaveFile");
				Click(w, "UnicodeFilesToolStripMenuItem_Click");
				Set(w, "m_currentFileName", utf8);
				Call(w, "SaveFile");
				Click(w, "NewToolStripMenuItem_Click");
				afterNew = w.MainTextBox.Text;
				w.MainTextBox.LoadFile(rtf, RichTextBoxStreamType.RichText);
				rtfText = w.MainTextBox.Text;
				w.MainTextBox.Text = "unsaved";
				Set(w, "m_currentFileName", "");
				// Yes then Cancel are queued for the New below on unsaved, unnamed text. The test
				// expects both dialogs to be shown and the text to be kept.
				answered = TestEnvironment.AnswerDialogs(DialogResult.Yes, DialogResult.Cancel);
				Click(w, "NewToolStripMenuItem_Click");
				kept = w.MainTextBox.Text;
			});
			Assert.Contains("Je lis à voix haute", demo);
			// Without Unicode the .txt must decode exactly with code page 1252.
			Assert.Equal(demo, Encoding.GetEncoding(1252).GetString(File.ReadAllBytes(txt)));
			// With Unicode on, strict UTF-8 decoding without a byte-order mark must give the same
			// text.
			Assert.Equal(demo, File.ReadAllText(utf8, new UTF8Encoding(false, true)));
			Assert.Equal("", afterNew);
			// The RichTextBox text has no carriage returns, and trailing whitespace is trimmed
			// before the prefix check.
			Assert.StartsWith(demo.Replace("\r", "").TrimEnd(), rtfText);
			Assert.Equal(2, answered.Count);
			Assert.Equal("unsaved", kept);
		}

		[Fact]
		public void PlayHighlightsEachWordThroughHeadingsAndEndsStopped()
		{
			List<string> words = null;
			WithWindow(w =>
			{
				// The first line has no final period, like a heading, yet it must be highlighted
				// as its own word.
				w.MainTextBox.Text = "Title\nHello big world.";
				words = PlayAndCollectWords(w, ws => false);
				Assert.False(w.MainTextBox.ReadOnly);
				BabTTS tts = (BabTTS)Get(Core(w), "m_tts");
				// While the engine speaks on its own, Play is expected to show one dialog and
				// leave the window stopped with the text editable.
				tts.Speak("One two three four five six.", BabTtsSpeakFlags.BABTTS_ASYNC);
				List<string> answered = TestEnvironment.AnswerDialogs(DialogResult.OK);
				Click(w, "PlayButton_Click");
				tts.Reset();
				Assert.Single(answered);
				Assert.Equal(SCControlStates.STATE_STOP, State(w));
				Assert.False(w.MainTextBox.ReadOnly);
			});
			// Highlights exclude the period, and all four words appear in order.
			Assert.Equal(new[] { "Title", "Hello", "big", "world" }, words);
		}

		[Fact]
		public void PauseHoldsTheWordAndPlayResumes()
		{
			WithWindow(w =>
			{
				w.MainTextBox.Text = "One two three four five six.";
				// Pauses once two words have been highlighted.
				List<string> words = PlayAndCollectWords(w, ws => ws.Count == 2);
				Click(w, "PauseButton_Click");
				Assert.Equal(SCControlStates.STATE_PAUSE, State(w));
				int held = (int)Get(w, "m_oldSelectionStart");
				// During 0.8 s of pumping the highlight must not move.
				PumpUntil(() => false, 800);
				Assert.Equal(held, (int)Get(w, "m_oldSelectionStart"));
				// Play again resumes the text and runs through to its last word.
				words.AddRange(PlayAndCollectWords(w, ws => false));
				Assert.Equal("six", words[words.Count - 1]);
			});
		}

		[Fact]
		public void StopEndsSpeechAtOnce()
		{
			WithWindow(w =>
			{
				w.MainTextBox.Text = "One two three four five six seven eight nine ten.";
				PlayAndCollectWords(w, ws => ws.Count == 2);
				Click(w, "StopButton_Click");
				Assert.Equal(SCControlStates.STATE_STOP, State(w));
				int last = (int)Get(w, "m_oldSelectionStart");
				PumpUntil(() => false, 800);
				// After Stop, 0.8 s of pumping must not move the highlight.
				Assert.Equal(last, (int)Get(w, "m_oldSelectionStart"));
			});
		}

		[Fact]
		public void RateIsSentToTheEngineAndFollowsTheVoice()
		{
			WithWindow(w =>
			{
				NumericUpDown rate = (NumericUpDown)Get(w, "VelocityUpDown");
				rate.Value = 150;
				// The box value reaches the engine's Speed at once. Choosing another voice brings
				// the box back to 100.
				Assert.Equal(150, ((BabTTS)Get(Core(w), "m_tts")).Speed);
				ChooseVoice(w, "Ryan");
				Assert.Equal(100m, rate.Value);
			});
		}

		[Fact]
		public void OptionMenusChangeOptionsAndTaggedTextIsSaved()
		{
			WithWindow(w =>
			{
				// Each menu handler flips its option. The checkbox and the options manager must
				// then both show them off.
				Click(w, "UseTaggedTextToolStripMenuItem_Click");
				Click(w, "AutomaticHeadingDetectionToolStripMenuItem_Click");
				Assert.False(((CheckBox)Get(w, "UseTaggedTextCheckBox")).Checked);
				Assert.False(((SCOptionsManager)Get(w, "m_optionsManager")).HeadingDetection);
			});
			// A new options manager on the same folder reads tagged text as off, so the change was
			// written to the ini.
			Assert.False(new SCOptionsManager(m_dir, SystemFonts.DefaultFont, Color.Black).UseTaggedText);
		}

		[Fact]
		public void VoiceManagerIsStartedWithTheVoiceAndTheVoiceReloaded()
		{
			string tools = Path.Combine(m_dir, "tools");
			Directory.CreateDirectory(tools);
			string tool = Path.Combine(tools, "VMan.exe"), output = Path.Combine(tools, "args.txt");
			// A shell script named VMan.exe writes its arguments to args.txt and is made
			// executable with chmod, which needs a Unix-like system.
			File.WriteAllText(tool, "#!/bin/sh\necho \"$@\" > \"" + output + "\"\n");
			Process.Start("chmod", "+x " + tool).WaitForExit();
			WithWindow(w =>
			{
				SCCore core = Core(w);
				// The tool folder is stored relative to the core's current directory, with
				// backslashes.
				string relative = new Uri(core.CurrentDirectory + "/").MakeRelativeUri(new Uri(tools + "/")).ToString().Replace('/', '\\');
				((SCOptionsManager)Get(w, "m_optionsManager")).SetToolDir("VManDir", relative);
				object engine = Get(core, "m_tts");
				((NumericUpDown)Get(w, "VelocityUpDown")).Value = 150;
				Click(w, "VoiceManagerToolStripMenuItem_Click");
				// The window must swap in a new engine object once the tool has run. The rate box
				// must then show that engine's Speed.
				Assert.True(PumpUntil(() => Get(core, "m_tts") != engine, 10000), "voice not reloaded");
				Assert.Equal((decimal)((BabTTS)Get(core, "m_tts")).Speed, ((NumericUpDown)Get(w, "VelocityUpDown")).Value);
			});
			// The tool received the current voice name as all of its arguments.
			Assert.Equal("Heather", File.ReadAllText(output).Trim());
		}

		/// <summary>Mono's WindowsFormsSynchronizationContext posts to the process's first UI thread,
		/// which an earlier test has ended, and a new control re-installs it; the worker's progress
		/// goes to this window's thread instead.</summary>
		class ControlContext : SynchronizationContext
		{
			readonly Control m_control;
			public ControlContext(Control control) { m_control = control; }
			/// <summary>
			/// BeginInvoke on the given control moves each posted callback, such as
			/// BackgroundWorker progress, to that control's thread.
			/// </summary>
			public override void Post(SendOrPostCallback d, object state) { m_control.BeginInvoke(d, state); }
		}

		[Fact]
		public void AboutShowsVersionAndItsVoiceCheckWritesAWavPerVoice()
		{
			string sub = Path.Combine(m_dir, "net48");
			Directory.CreateDirectory(sub);
			// version.txt goes in the parent of the folder made current below, and the about box
			// must show 7.8.9 from its inkey section.
			File.WriteAllText(Path.Combine(m_dir, "version.txt"), "[inkey]\nversion=7.8.9\n");
			List<string> lines = new List<string>();
			string version = null;
			// Removes any earlier WAV so the size check below sees a file written by this run.
			File.Delete(Path.Combine(Path.GetTempPath(), "Heather.wav"));
			WithWindow(w =>
			{
				Directory.SetCurrentDirectory(sub);
				using (SCAboutDialog about = new SCAboutDialog((BriteNia.Utilities.TextResourceManager)Get(w, "m_resourceManager"), Core(w)))
				{
					version = ((Label)Get(about, "versionLabel")).Text;
					about.Show();
					// Auto-install is off while the custom context is set and the handlers start
					// the check, then turned back on.
					WindowsFormsSynchronizationContext.AutoInstall = false;
					SynchronizationContext.SetSynchronizationContext(new ControlContext(about));
					// A click, then a right-button double-click on the logo, are expected to start
					// the voice check.
					Call(about, "LogoLabel_Click", null, EventArgs.Empty);
					Call(about, "LogoLabel_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Right, 2, 0, 0, 0));
					WindowsFormsSynchronizationContext.AutoInstall = true;
					System.ComponentModel.BackgroundWorker worker = (System.ComponentModel.BackgroundWorker)Get(about, "worker");
					Assert.True(PumpUntil(() => !worker.IsBusy, 30000), "voice check did not end");
					Application.DoEvents();
					foreach (object item in ((ListBox)Get(about, "voiceCheckList")).Items)
						lines.Add((string)item);
				}
			});
			Assert.Equal("7.8.9", version);
			// Three lines, one per voice, must start with "Voice:" and end with the no-error code.
			Assert.Equal(3, lines.FindAll(l => l.StartsWith("Voice:") && l.EndsWith("Err:E_BABTTS_NOERROR")).Count);
			Assert.True(new FileInfo(Path.Combine(Path.GetTempPath(), "Heather.wav")).Length > 128);
		}

		[Fact]
		public void HeadingDetectionAddsPeriodsAndMapsBack()
		{
			// Created without its constructor, so no engine is opened; AppendPeriods works on the
			// text alone.
			SCCore core = (SCCore)FormatterServices.GetUninitializedObject(typeof(SCCore));
			// The array carries the text, the out map and the flag, and the map comes back in
			// args[1].
			object[] args = { "Title\nText.", null, false };
			// Each line without a final period gets one, and a trailing newline is added:
			// "Title\nText." becomes "Title.\nText.\n".
			Assert.Equal("Title.\nText.\n", Call(core, "AppendPeriods", args));
			Dictionary<int, int> map = (Dictionary<int, int>)args[1];
			// The map goes from a new position to the old one. The newline moves from 5 to 6 and
			// "Text" from 6 to 7, so new 6 maps to 5, new 7 to 6 and new 11 to 10.
			Assert.Equal(5, map[6]);
			Assert.Equal(6, map[7]);
			Assert.Equal(10, map[11]);
			// A line ending in a tag after a period gets no new period when the flag is true. With
			// false, a period is added after the tag.
			Assert.Equal("Done.\\pau=100\\\nNext\n", Call(core, "AppendPeriods", "Done.\\pau=100\\\nNext", null, true));
			Assert.Equal("Done.\\pau=100\\.\nNext\n", Call(core, "AppendPeriods", "Done.\\pau=100\\\nNext", null, false));
		}

		[Fact]
		public void InitialVoiceIsTheSavedOneElseUiCultureElseUsEnglish()
		{
			SCCore core = (SCCore)FormatterServices.GetUninitializedObject(typeof(SCCore));
			List<SCVoiceData> voices = new List<SCVoiceData>();
			foreach (string name in new BabTTS().VoiceList)
			{
				BABTTSINFO2 info;
				BabTTS.GetVoiceInfoEx(name, out info);
				voices.Add(new SCVoiceData(info));
			}
			voices.Sort();
			CultureInfo ui = Thread.CurrentThread.CurrentUICulture;
			// Order of choice: the saved name if it is listed, else a voice for the UI culture's
			// language, else the en-US voice when no de-DE voice exists. The UI culture is
			// restored in finally.
			try
			{
				Assert.Equal("Ryan", core.GetInitialVoice(voices, "Ryan"));
				Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
				Assert.Equal("Alice", core.GetInitialVoice(voices, "Nobody"));
				Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
				Assert.Equal("Heather", core.GetInitialVoice(voices, ""));
			}
			finally { Thread.CurrentThread.CurrentUICulture = ui; }
		}

		[Fact]
		public void OptionsRoundTripThroughTheIniFile()
		{
			Font font = new Font(FontFamily.GenericSerif, 10);
			SCOptionsManager first = new SCOptionsManager(m_dir, font, Color.Black);
			// Writing a tool folder saves the options, including the first manager's font and
			// colour. A second manager built with other defaults must read them back.
			first.SetToolDir("VManDir", "tools\\");
			SCOptionsManager second = new SCOptionsManager(m_dir, SystemFonts.DefaultFont, Color.Red);
			Assert.Equal("tools\\", second.GetToolDir("VManDir"));
			Assert.Equal(font.FontFamily.Name, second.CurrentFont.FontFamily.Name);
			Assert.Equal(10f, second.CurrentFont.SizeInPoints);
			Assert.Equal(Color.Black.Name, second.CurrentColor.Name);
			Color custom = Color.FromArgb(255, 18, 52, 86);
			// Writes the colour's Name, which for a colour without a known name is its ARGB in
			// hex. Loading it must give the same ARGB value.
			new BriteNia.Utilities.IniFileManager(Path.Combine(m_dir, "SpeechCreator.ini")).IniWriteValue("SpeechCreator", "DefaultColor", custom.Name);
			Assert.Equal(custom.ToArgb(), new SCOptionsManager(m_dir, font, Color.Red).CurrentColor.ToArgb());
		}

		[Fact]
		public void PronunciationEditorNeedsAFullLicence()
		{
			SCCore core = (SCCore)FormatterServices.GetUninitializedObject(typeof(SCCore));
			// With the second argument false, the voice must be reported as not licensed.
			Assert.False(core.IsVoiceLicensed("Alice", false));
		}
	}
}
