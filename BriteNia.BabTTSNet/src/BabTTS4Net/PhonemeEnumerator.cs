/*
 * Supplies an index-based enumerator over a phoneme collection, plus a Helpers subclass whose
 * hiding static properties forward to three base-class statics.
 */
using System;
using System.Collections;
using IHelpers = BriteNia.BabTTSNet.Helpers;

namespace BriteNia.BabTTS4Net
{
	internal class PhonemeEnumerator : IEnumerator
	{
		int nIndex;
		IBabPhonemes collection;

		public PhonemeEnumerator(IBabPhonemes coll)
		{
			collection = coll;
			// Starting before index 0 makes the first MoveNext land on 0, and an empty collection
			// returns false immediately.
			nIndex = -1;
		}

		public virtual void Reset()
		{
			nIndex = -1;
		}

		public virtual bool MoveNext()
		{
			nIndex++;
			return (nIndex < collection.Count);
		}

		public virtual object Current
		{
			get
			{
				if ((nIndex>=0)&&(nIndex<collection.Count))
				{
					return collection[nIndex];
				}
				else
				{
					throw new System.InvalidOperationException();
				}
			}
		}
	}

	internal class Helpers : IHelpers
	{
		/// <summary>
		/// Reads and writes go straight to the base static, so both class names see one value.
		/// </summary>
		public new static bool m_bReleased
		{
			get { return IHelpers.m_bReleased; }
			set { IHelpers.m_bReleased = value; }
		}

		public new static bool m_isbundled
		{
			get { return IHelpers.m_isbundled; }
			set { IHelpers.m_isbundled = value; }
		}

		public new static string m_licstring
		{
			get { return IHelpers.m_licstring; }
			set { IHelpers.m_licstring = value; }
		}

		public Helpers()
		{
		}
	}
}
