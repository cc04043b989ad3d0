/*
 * Byte-keyed indexer that reads and writes a byte value, and also supports non-generic
 * enumeration.
 */
using System.Collections;

namespace BriteNia.BabTTS4Net
{
    public interface IFilterValueProp : IEnumerable
    {
        byte this[byte filter]
        {
            get;
            set;
        }
    }
}
