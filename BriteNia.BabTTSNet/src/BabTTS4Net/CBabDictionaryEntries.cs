using System;
using System.Collections;
using BriteNia.BabTTSNet;

namespace BriteNia.BabTTS4Net
{
	internal class CBabDictionaryEntries : IBabDictionaryEntries
	{
		uint nItems;
		CBabDictionary m_dico;


		public virtual IEnumerator GetEnumerator()
		{
			return new EntryEnumerator(this);
		}

		// how many words in dictionary
		public virtual int Count
		{
			get
			{
				return m_dico.NumEntries;
			}
		}

		// read dictionary entry at index idx
		public virtual string this[int idx]
		{
			get
			{
				string entry = null;
				// Entries are tried with the extended reader first; on E_BABTTS_NOTVALIDPARAMETER or
				// E_BABTTS_NOTIMPLEMENTED the plain reader is used instead, and other errors return
				// whatever GetEntryEx produced.
				BabTtsError err = m_dico.GetEntryEx((uint)idx, out entry);
				if (err == BabTtsError.E_BABTTS_NOTVALIDPARAMETER || err == BabTtsError.E_BABTTS_NOTIMPLEMENTED)
					m_dico.GetEntry((uint)idx, out entry);
				return entry;
			}
		}

		internal CBabDictionaryEntries(CBabDictionary dico)
		{
			m_dico = dico;
			// This snapshot is not used for bounds; Count asks the engine again on every call.
			nItems = (uint)dico.NumEntries;
		}

		// nested class for enumeration implementation
		private class EntryEnumerator : IEnumerator
		{
			int nIndex;
			CBabDictionaryEntries collection;
			public EntryEnumerator(CBabDictionaryEntries coll)
			{
				collection = coll;
				nIndex = -1;
			}

			public virtual void Reset()
			{
				nIndex = -1;
			}

			public virtual bool MoveNext()
			{
				nIndex++;
				// Count is re-read on every step, so entries added or removed during enumeration
				// change where it stops.
				return (nIndex < collection.Count);
			}

			public virtual object Current
			{
				get
				{
					// Current is valid only between a successful MoveNext and the end; before the
					// first MoveNext it throws.
					if ((nIndex >= 0 && nIndex <= collection.Count - 1))
						return collection[nIndex];
					else
						throw new InvalidOperationException();
				}
			}
		}
	}
}
