using BriteNia.BabTTSNet;

namespace BriteNia.PronunciationEditor
{
    /// <summary>
    /// Class encapsulating error.
    /// </summary>
    class PEError
    {
        PEErrorEnum code;
        string details;

        public PEError(PEErrorEnum errorCode, string errorDetails)
        {
            code = errorCode;
            details = errorDetails;
        }

        public PEErrorEnum Code
        {
            get { return code; }
        }

        public string Details
        {
            get { return details; }
        }

        /// <summary>
        /// Any code other than PE_NOERROR counts as an error, warnings included.
        /// </summary>
        public bool isError()
        {
            return (code != PEErrorEnum.PE_NOERROR);
        }

        public bool isWarning()
        {
            return (code == PEErrorEnum.PE_WARNINGS);
        }

        /// <summary>
        /// Negative engine results are errors; positive ones are warnings.
        /// </summary>
        internal static bool isTtsError(BabTtsError error)
        {
            return ((int)error < 0);
        }
    }
}
