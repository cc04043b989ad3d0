/*
 * Holds one phoneme description as read-only data: an integer ID, the engine's phoneme string, a
 * single IPA character and an example word, all fixed at construction.
 */
namespace BriteNia.BabTTS4Net
{
	internal class CBabPhoneme : IBabPhoneme
	{
		int m_dwID;
		string m_szEngine;
		string m_szExample;
		char m_cIPA;


		/// <summary>
		/// The IPA character comes before the example word here, so callers must keep this argument
		/// order.
		/// </summary>
		internal CBabPhoneme(int id, string engine, char cIPA, string example)
		{
			m_dwID = id;
			m_szEngine = engine;
			m_szExample = example;
			m_cIPA = cIPA;
		}

		public virtual int ID
		{
			get
			{
				return m_dwID;
			}
		}

		public virtual string EnginePhoneme
		{
			get
			{
				return m_szEngine;
			}
		}

		public virtual char IPASymbol
		{
			get
			{
				return m_cIPA;
			}
		}

		public virtual string ExampleWord
		{
			get
			{
				return m_szExample;
			}
		}
	}
}
