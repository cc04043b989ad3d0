/*
 * Presents phoneme descriptions held in an array as a zero-based indexed, enumerable collection,
 * keeping the engine reference passed at construction.
 */
using System.Collections;

namespace BriteNia.BabTTS4Net
{
	internal partial class CBabPhonemes : IBabPhonemes
	{
		int nItems;
		CBabPhoneme[] m_phonemesList;
		IBabTTSNet m_tts;

	
		internal CBabPhonemes(IBabTTSNet tts)
		{
			m_tts = tts;
			nItems = 0;
		}
	
		public virtual uint Count
		{
			get
			{
				// Count and NumLoaded both report nItems, which the constructor sets to 0.
				return (uint)nItems;
			}
		}

		public virtual uint NumLoaded
		{
			get
			{
				return (uint)nItems;
			}
		}
		// IBabPhoneme GetEntry(int idx)
		public virtual IBabPhoneme this[int idx]
		{
			get
			{
				// An index outside the array throws IndexOutOfRangeException.
				return m_phonemesList[idx];
			}
		}

		//implementing IEnumerable
		public virtual IEnumerator GetEnumerator()
		{
			return new PhonemeEnumerator(this);
		}
	}
}
