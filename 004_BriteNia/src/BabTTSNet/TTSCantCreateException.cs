using System;

namespace BriteNia.BabTTSNet
{
    /// <summary>
    /// Thrown when the engine instance cannot be created; Source is fixed so that logs point to
    /// this wrapper.
    /// </summary>
    public class TTSCantCreateException : ApplicationException
    {
        public TTSCantCreateException() : base("Can't create instance of TTS")
        {
            Source = "BabTTSNet";
        }
    }

}
