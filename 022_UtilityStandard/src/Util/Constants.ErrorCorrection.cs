namespace Utility.Standard.Util
{
    /// <summary>
    /// Values 019's error correction screens name (ErrorCorrectionController).
    /// </summary>
    public partial class Constants
    {
        /// <summary>Error correction undo: the IRP function of an undo request.</summary>
        public const string EOU = "EOU";
        /// <summary>Event types the error correction logs per operation level.</summary>
        public const string SUP_EOD_VEH = "SUP_EOD_VEH";
        public const string SUP_EOD_DIST = "SUP_EOD_DIST";
        public const string SUP_EOU = "SUP_EOU";
        /// <summary>The CVIEW operation that looks one USDOT number up.</summary>
        public const string GETSINGLEUSDOTSEARCHDATAOP = "GetSingleUSDOTSearchData";
        /// <summary>COR_TYPE_IND of an error correction (an audit correction is "A").</summary>
        public const string ERROR_CORRECTION_TYPE = "E";
        /// <summary>Application type of IRP event log and document rows.</summary>
        public const string APP_TYPE_IRP = "IRP";

        public static partial class GeneralFunctions
        {
            /// <summary>Error correction do.</summary>
            public const string EOD = "EOD";
        }
    }
}
