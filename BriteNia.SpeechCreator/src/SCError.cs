using BriteNia.BabTTSNet;

namespace BriteNia.SpeechCreator
{
    /// <summary>
    /// Class encapsulating error.
    /// </summary>
    class SCError
    {
        SCErrorEnum code;
        string details;

        public SCError(SCErrorEnum errorCode, string errorDetails) 
        {
            code = errorCode;
            details = errorDetails;
        }

        public SCErrorEnum Code
        {
            get { return code; }
        }

        public string Details 
        {
            get { return details; }
        }

        /// <summary>
        /// Any code other than SC_NOERROR counts as an error. Details may be an empty string.
        /// </summary>
        public bool isError() 
        {
            return (code != SCErrorEnum.SC_NOERROR);
        }

        /// <summary>
        /// Any engine result other than E_BABTTS_NOERROR counts as a failure.
        /// </summary>
        internal static bool isTtsError(BabTtsError error)
        {
            return (error != BabTtsError.E_BABTTS_NOERROR);
        }
    }
}
