/*
 * Two-digit record type codes: "00" and "01", then steps of five from "05" to "30". Each is a
 * zero-padded string, so "5" would not match RECORD_TYP_05.
 */
namespace Utility.Standard.Util
{
    public static class RecordType
    {
        public const string RECORD_TYP_00 = "00";
        public const string RECORD_TYP_01 = "01";
        public const string RECORD_TYP_05 = "05";
        public const string RECORD_TYP_10 = "10";
        public const string RECORD_TYP_15 = "15";
        public const string RECORD_TYP_20 = "20";
        public const string RECORD_TYP_25 = "25";
        public const string RECORD_TYP_30 = "30";
    }

}
