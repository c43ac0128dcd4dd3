/*
 * Holds short vehicle body codes as public static strings of a static class. TCR and TRC hold T/CR
 * and TR/C, whose slashes and letter order differ from the field names, so match against the
 * field, not its name.
 */
namespace com.welvidex.feecalc.constants
{
    /// <summary>
    /// This class Manages constant TnRVehicleType values.
    /// </summary>
    public static class TnRVehicleTypes
    {
        public static string BUS = "BUS";
        public static string CMIX = "CMIX";
        public static string DELV = "DELV";
        public static string DUMP = "DUMP";
        public static string FLAT = "FLAT";
        public static string LIM = "LIM";
        public static string PICK = "PICK";
        public static string REFG = "REFG";
        public static string TCR = "T/CR";
        public static string TANK = "TANK";
        public static string TOW = "TOW";
        public static string TRC = "TR/C";
        public static string TRAC = "TRAC";
        public static string UTIL = "UTIL";
        public static string VAN = "VAN";


    }
}
