using System;
using System.Drawing;
using BriteNia.BabTTSNet;

namespace BriteNia.PronunciationEditor
{
	/// <summary>
	/// A language offered in the language combo: the first voice found for it gives its data.
	/// </summary>
	internal class PELanguageEntry : IComparable<PELanguageEntry>
	{
		private string m_isoCode;
		private string m_displayName;
		private string m_directoryName;
		private int m_codePage;
		private string m_languageManualPath;
		private Bitmap m_flagImage;

		/// <summary>
		/// Languages sort by display name.
		/// </summary>
		public int CompareTo(PELanguageEntry other)
		{
			return DisplayName.CompareTo(other.DisplayName);
		}

		/// <summary>
		/// The combo box finds and shows an entry by this text.
		/// </summary>
		public override string ToString()
		{
			return DisplayName;
		}

		public string IsoCode
		{
			get { return m_isoCode; }
		}

		public string DisplayName
		{
			get { return m_displayName; }
		}

		/// <summary>
		/// The engine's language directory name, which also names the language dictionary.
		/// </summary>
		public string DirectoryName
		{
			get { return m_directoryName; }
		}

		public int CodePage
		{
			get { return m_codePage; }
		}

		public string LanguageManualPath
		{
			get { return m_languageManualPath; }
		}

		public Bitmap FlagImage
		{
			get { return m_flagImage; }
		}

		internal PELanguageEntry(BABTTSINFO2 info)
		{
			m_isoCode = info.LanguageISOCode;
			m_displayName = info.LanguageDisplay;
			m_directoryName = info.NlpEngine;
			m_codePage = (int)info.dwCodePage;
			m_languageManualPath = info.LanguagePath + "Manual_" + info.NlpEngine + ".pdf";

			// The flag image file may not exist: an empty bitmap is used then.
			try
			{
				m_flagImage = new Bitmap(info.LanguagePath + info.LanguageCode + ".16.png");
			}
			catch (Exception)
			{
				m_flagImage = new Bitmap(16, 16);
			}
		}
	}
}
