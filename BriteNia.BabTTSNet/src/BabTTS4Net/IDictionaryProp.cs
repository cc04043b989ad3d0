/*
 * Read-only indexer that returns an IBabDictionary for an unsigned index.
 */
namespace BriteNia.BabTTS4Net
{
    public interface IDictionaryProp
    {
        IBabDictionary this[uint idx]
        {
            get;
        }
    }
}
