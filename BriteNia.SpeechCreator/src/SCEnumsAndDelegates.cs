/*
 * Declares the playback states, error codes, long-task kinds and callback signatures used across
 * the speech creator; UpdateProgressDelegate pairs an integer progress value with an untyped
 * details object.
 */
using System;

namespace BriteNia.SpeechCreator
{
    #region enums, structs, delegates

    internal enum SCControlStates
    {
        STATE_PLAYING,
        STATE_PAUSE,
        STATE_STOP
    };
    internal enum SCErrorEnum
    {
        SC_NOERROR,
        SC_BABTTSERROR,
        SC_VOICEOPENERROR,
        SC_SPEAKERROR,
        SC_MP3EXPORTERROR
    };

    internal delegate void ExecutionEndedDelegate();
    internal delegate void UpdateProgressDelegate(int valueToUpdate, Object details);
    internal enum SCLongTaskType { SC_WRITEWAV, SC_CONVERTTOMP3 };

    #endregion
}
