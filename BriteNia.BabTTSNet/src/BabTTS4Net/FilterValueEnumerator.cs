/*
 * Enumerates a filter value collection over the fixed byte keys 1 through 4, reading each entry
 * through the collection's byte indexer.
 */
using System;
using System.Collections;

namespace BriteNia.BabTTS4Net
{
	internal class FilterValueEnumerator : IEnumerator
	{
		int nIndex;
		IFilterValueProp collection;

		public FilterValueEnumerator(IFilterValueProp coll)
		{
			collection = coll;
			nIndex = 0;
		}

		public virtual void Reset()
		{
			nIndex = 0;
		}

		public virtual bool MoveNext()
		{
			// Starting from 0, the first call yields key 1; after key 4, every later call returns
			// false.
			++nIndex;
			return ((nIndex>=1)&&(nIndex<=4));
		}

		public virtual object Current
		{
			get
			{
				if ((nIndex>=1)&&(nIndex<=4))
				{
					return collection[(byte)nIndex];
				}
				else
				{
					throw new System.InvalidOperationException();
				}
			}
		}
	}
}
