/*
 * Holds what the voice list needs for one voice, copied from a BABTTSINFO2 record in the
 * constructor. CompareTo orders voices by their display text, so a sorted list groups voices by
 * language display name first, then by voice name.
 */
using System.Drawing;
namespace BriteNia.SpeechCreator{
	using System;
	using BriteNia.BabTTSNet;
	
	/// <summary>
	/// Description of SCVoiceData.
	/// </summary>
	internal class SCVoiceData : IComparable<SCVoiceData>{
		private string m_voiceName;
		
		public int CompareTo(SCVoiceData other){
			return VoiceDisplay.CompareTo(other.VoiceDisplay);
		}
		
		public string VoiceName{
			get{ return m_voiceName; }
			set{ m_voiceName = value; }
		}
		
		private string m_voiceDisplay;
		public string VoiceDisplay{
			get{ return m_voiceDisplay; }
			set{ m_voiceDisplay = value; }
		}
		
		private Bitmap m_flagImage;
		public Bitmap FlagImage{
			get{
				return m_flagImage;
			}
			set{
				m_flagImage = value;
			}
		}
		
		
		private string m_voiceLangCode;
		public string VoiceLangCode{
			get{ return m_voiceLangCode; }
		}
		
		private int m_codePage;
		public int CodePage{
			get{ return m_codePage; }
		}

        private string m_speaker;
        public string Speaker
        {
            get { return m_speaker; }
        }

		
		internal string Capitalize(string s){
			// Uppercases only the first character, e.g. "voice" gives "Voice". An empty string
			// throws, because Substring(0,1) needs at least one character.
			return s.Substring(0,1).ToUpper() + s.Substring(1);
		}
		
		public string VoiceDirPath{
			get{ return m_voiceDirPath; }
		}
		private string m_voiceDirPath;

		internal SCVoiceData(BABTTSINFO2 info){
			m_voiceName = info.Name;
			m_codePage = (int)info.dwCodePage;
			m_voiceLangCode = info.LanguageISOCode;
			// For example, a LanguageDisplay of "English" and a Name of "Voice1" give "English -
			// Voice1".
			m_voiceDisplay = info.LanguageDisplay + " - " + info.Name;
			m_speaker = info.Speaker;
			
			// add the "path" attribute
			m_voiceDirPath = info.Path;
			
			// problem : the flag image file may not exist
			// use an empty bitmap if it can't be loaded
			try{
				// The path is built by plain concatenation, so LanguagePath must already end with
				// a separator. For example, "dir\" and "xx" give "dir\xx.16.png".
				m_flagImage = new Bitmap(info.LanguagePath + info.LanguageCode +".16.png");
			}catch(Exception){
				m_flagImage = null;
			}
			
			// Ensures FlagImage is never null right after construction; a failed load yields a
			// blank 16x16 bitmap.
			if (m_flagImage == null){
				m_flagImage = new Bitmap(16,16);
			}
		}
	}
}
