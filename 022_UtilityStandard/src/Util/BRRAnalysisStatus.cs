namespace Utility.Standard.Util
{
    /// <summary>
    /// Status codes for bridge analysis runs, stored as three-letter strings; changing a value
    /// breaks matching against rows already stored.
    /// </summary>
    public static class BRRAnalysisStatus

    {
        /**   "Pending" analysis (Waiting to be processed)   */
        public const string Pending = "PEN";

        /**   "In Progress" analysis   */
        public const string Progress = "PRO";

        /**   "Errored" analysis   */
        public const string Error = "ERR";

        /**   "Succesful" analysis   */
        public const string Successes = "SUC";

        /**   "Void" analysis   */
        public const string VoidAnalysis = "VOD";
    }
}
