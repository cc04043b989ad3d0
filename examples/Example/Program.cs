// Example: the BriteNia.BabTTSNet library used as an outside program uses it, first through the
// IBabTTSNet interface (CBabTTSNet), then the same few calls through BabTTS.
// Run: dotnet build examples/Example/Example.csproj && cd examples/Example/bin/Debug/net48 && mono Example.exe
using System;
using System.IO;
using BriteNia.BabTTS4Net;
using B = BriteNia.BabTTSNet;

class Program
{
	static void Main()
	{
		// Output files go in a subfolder of the temp folder; CreateDirectory leaves an existing
		// folder as it is, so reruns reuse it.
		string dir = Path.Combine(Path.GetTempPath(), "BabTTSExample");
		Directory.CreateDirectory(dir);

		IBabTTSNet tts = new CBabTTSNet();
		// Each listed voice's info is fetched and printed; the result of GetVoiceInfo is not
		// checked.
		foreach (string name in tts.VoiceList)
		{
			B.BABTTSINFO info;
			tts.GetVoiceInfo(name, out info);
			Console.WriteLine("voice {0}: {1} ({2}), {3}, {4}, code page {5}", name, info.Language, info.Speaker, info.Gender, info.Freq, info.dwCodePage);
		}
		// The first listed voice is used for everything below, including the BabTTS section.
		string voice = tts.VoiceList[0];
		Console.WriteLine("Open {0}: {1}", voice, tts.Open(voice, B.BabTtsOpenModes.BABTTS_DEFAULT));

		string wav = Path.Combine(dir, "interface.wav");
		B.BabTtsError err = tts.Write("Hello, this sentence was written by the example.", wav, BabTtsWriteFlags.BABTTS_FILE_WAV);
		Console.WriteLine("Write: {0}, {1} bytes", err, new FileInfo(wav).Length);

		string trans;
		uint size;
		// The transcription returned in trans is reused below, prefixed with "#", as the entry for
		// "tomahto" in both dictionaries.
		tts.PhonetizeWordInExtSampaSet("tomato", out trans, out size, 0);
		Console.WriteLine("tomato is phonetized as '{0}'", trans);

		IBabDictionary dict = tts.DictionaryLoad(Path.Combine(dir, "interface.dic"));
		Console.WriteLine("DictionaryLoad: {0}, AddWordEx: {1}", dict.LastError, dict.AddWordEx("tomahto", "#" + trans, BabTtsWordType.BABTTS_WORDTYPE_NOUN));
		string found;
		BabTtsWordType type;
		// Arguments are evaluated left to right, so the lookup and NumEntries are read before
		// dict.Save() runs.
		Console.WriteLine("GetWordTransEx: {0}, '{1}' {2}; {3} entries, saved: {4}", dict.GetWordTransEx("tomahto", out found, out type), found, type, dict.NumEntries, dict.Save());

		Console.Write("Speed {0}", tts.Speed);
		tts.Speed = 150;
		// LastError reports the outcome of setting Speed to 150, and Speed is read again to show
		// what took effect.
		Console.WriteLine(", set to 150: {0}, now {1}", tts.LastError, tts.Speed);

		IBabPhonemes phonemes = tts.Phonemes;
		phonemes.LoadPhonemes(voice);
		Console.Write("{0} phonemes:", phonemes.Count);
		// At most five phonemes are printed, fewer when Count is smaller.
		for (int i = 0; i < 5 && i < phonemes.Count; i++)
			Console.Write(" {0} [{1}] as in {2};", phonemes[i].EnginePhoneme, phonemes[i].IPASymbol, phonemes[i].ExampleWord);
		Console.WriteLine();

		B.BABTTSLICINFO lic;
		Console.WriteLine("GetVoiceLicense: {0}, right {1}", tts.GetVoiceLicense(voice, out lic), lic.Right);
		// The interface session is closed before BabTTS opens the same voice.
		tts.Close();

		// The using block disposes bab when the block ends.
		using (B.BabTTS bab = new B.BabTTS())
		{
			Console.WriteLine("BabTTS: {0} voices, Open {1}: {2}", bab.VoiceList.Length, voice, bab.Open(voice, B.BabTtsOpenModes.BABTTS_DEFAULT));
			wav = Path.Combine(dir, "babtts.wav");
			err = bab.Write("And this one by BabTTS.", wav, B.BabTtsWriteFlags.BABTTS_FILE_WAV);
			Console.WriteLine("BabTTS Write: {0}, {1} bytes", err, new FileInfo(wav).Length);
			// This dictionary is a separate file from interface.dic, so it starts without the
			// entry added through the interface.
			B.BabDictionary bdict = bab.DictionaryLoad(Path.Combine(dir, "babtts.dic"));
			B.BabTtsWordType btype;
			Console.WriteLine("BabTTS DictionaryLoad: {0}, AddWordEx: {1}", bdict.LastError, bdict.AddWordEx("tomahto", "#" + trans, B.BabTtsWordType.BABTTS_WORDTYPE_NOUN));
			Console.WriteLine("BabTTS GetWordTransEx: {0}, '{1}' {2}", bdict.GetWordTransEx("tomahto", out found, out btype), found, btype);
		}
	}
}
