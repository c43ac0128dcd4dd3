namespace IRPMvc.Core.Support
{
    /// <summary>
    /// Number formats of the fleet page: RIN/CVOR, TIN and USDOT numbers are shown as nine digits
    /// with leading zeros, as the other IRP screens pad them.
    /// </summary>
    public static class ParseUtil
    {
        public const string PadLeftRin = "000000000";
        public const string PadLeftTinZero = "000000000";
        public const string PadLeftUsdotNumber = "000000000";
    }
}
