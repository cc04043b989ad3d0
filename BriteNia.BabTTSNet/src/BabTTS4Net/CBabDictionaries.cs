using System;
using System.Collections;
using System.ComponentModel;
using BriteNia.BabTTSNet;

namespace BriteNia.BabTTS4Net
{
	internal class CBabDictionaries : IBabDictionaries
	{
		int nItems;
		CBabTTSNet m_tts;


		// dictionnaries collection class CTOR
		internal CBabDictionaries(CBabTTSNet tts)
		{
			m_tts = tts;
			// nItems is a snapshot that only Load and UnloadAll refresh; Count does not use it.
			nItems = tts.DictGetNumLoaded;
		}

		public virtual int Count
		{
			get
			{
				return this.NumLoaded;
			}
		}

		// Returns the number of loaded BabTTS/IBM engine dictionaries
		// This is not the amount of dictionaries supported by the engine but the ones
		//  already loaded. Dictionaries must be loaded to be used
		public virtual int NumLoaded
		{
			get
			{
				return m_tts.DictGetNumLoaded;
			}
		}

		// Returns the number of dictionaries that the engin can load at max.
		public virtual int Max
		{
			get
			{
				return m_tts.DictGetMax;
			}
		}

		// GetDictionnary returns a dictionary with the given index
		public virtual IBabDictionary this[int idx]
		{
			get
			{
				// Dictionary indices here are passed straight through, and the enumerator uses
				// them from 1 to Count.
				return m_tts.Dictionary[(uint)idx];
			}
		}

		// implementing IEnumerable
		public virtual IEnumerator GetEnumerator()
		{
			return new DictionaryEnumerator(this);
		}

		// Load a dictionary
		[Description("Load a new dictionary")]
		public virtual IBabDictionary Load(string filename)
		{
			ulong handle;
			if (m_tts.DictLoad(out handle, filename) == BabTtsError.E_BABTTS_NOERROR)
			{
				int nCnt = m_tts.DictGetNumLoaded;
				nItems = nCnt;
				// The newest dictionary is taken to sit at index NumLoaded, matching the 1-based
				// enumeration; with one loaded dictionary it is fetched as index 1.
				return m_tts.Dictionary[(uint)nCnt];
			}
			// A failed load returns null; the engine error is not kept.
			return null;
		}

		// Save all dictionnaries to disk
		[Description("Save all dictionaries")]
		public virtual BabTtsError SaveAll()
		{
			return m_tts.DictSaveAll();
		}

		// Unload all dictionnaries from memory
		[Description("Unloads all dictionaries")]
		public virtual BabTtsError UnloadAll()
		{
			BabTtsError error = m_tts.DictUnloadAll();
			nItems = m_tts.DictGetNumLoaded;
			return error;
		}

		// enumeration implementation
		private class DictionaryEnumerator : IEnumerator
		{
			int nIndex;
			IBabDictionaries collection;
			public DictionaryEnumerator(IBabDictionaries coll)
			{
				collection = coll;
				// Indices start at 0 so the first MoveNext moves to 1, giving positions 1 through
				// Count inclusive.
				nIndex = 0;
			}

			public virtual void Reset()
			{
				nIndex = 0;
			}

			public virtual bool MoveNext()
			{
				nIndex++;
				// With 3 dictionaries loaded, MoveNext returns true for 1, 2 and 3, and false at
				// 4.
				return (nIndex <= collection.Count);
			}

			public virtual object Current
			{
				get
				{
					if ((nIndex >= 1 && nIndex <= collection.Count))
						return collection[nIndex];
					else
						throw new InvalidOperationException();
				}
			}
		}
	}
}
