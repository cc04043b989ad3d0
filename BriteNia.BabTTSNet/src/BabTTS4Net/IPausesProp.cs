/*
 * Indexer that reads and writes one BabTtsPause for each BabTtsPauseType key.
 */
namespace BriteNia.BabTTS4Net
{
    public interface IPausesProp
    {
        BabTtsPause this[BabTtsPauseType pautyp]
        {
            get;
            set;
        }
    }
}
