using System;
using System.Windows.Forms;

namespace BriteNia.PronunciationEditor
{
    /// <summary>
    /// Values are implicit and start at zero, so PE_NOERROR is 0 and inserting a member renumbers
    /// every code after it.
    /// </summary>
    enum PEErrorEnum
    {
        PE_NOERROR,
        PE_NODEFAULTDICT,            // CLIENT - User error: no default dictionary specified
        PE_DICT_NOENTRY,             // SERVER - User error: word not found
        PE_DICT_NOTLOADED,           // TECH - Could not open dictionary
        PE_DICT_SAVEERROR,           // TECH - Could not save dictionary
        PE_DICT_ERROREMPTYING,       // TECH - Probable TTS error
        PE_DICT_UPDATEERROR,         // TECH
        PE_REMOVEERROR,              // TECH
        PE_BABTTSERROR,              // CLIENT - babTTS.dll not accessible
        PE_VOICEOPENERROR,           // CLIENT - TTS engine was not open
        PE_IMPORTINGERROR,           // TECH - Technical error when importing dictionary
        PE_NOVOICESFORLANGUAGE,      // CLIENT - no voices for selected language
        PE_NOVOICESFOUND,            // CLIENT - Probable wrong property folder
        /// <summary>
        /// This is the catch-all for non-fatal import problems, so new warning kinds reuse this
        /// value rather than adding members.
        /// </summary>
        PE_WARNINGS				     // CLIENT - Import problem such as missing columns (Other warning values should go on this one)
    };

    enum PEHistoryItemType
    {
        UPDATE,
        DEL,
        NEW
    };

    enum PEConflictAction
    {
        USEIMPORTED,
        KEEPEXISTING
    };

    enum PELongTaskEnum
    {
        PE_EMPTYDICTIONARY,
        PE_SCANIMPORT,
        PE_DOIMPORT
    };

    /// <summary>
    /// The receiver decides what details holds for each long task; valueToUpdate is the progress
    /// value to show.
    /// </summary>
    delegate void UpdateProgressDelegate(int valueToUpdate,Object details);
}
