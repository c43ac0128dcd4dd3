/*
 * Holds database names and a timeout in assignable static fields, and single-letter country codes
 * as constants.
 */
namespace com.welvidex.feecalc.constants
{
    public static class Databases
    {        
        public static string CodeTable_DB = "";
        public static string TRANS_DB = "";
        public static int TIMEOUT = 0;
    }

    public class CountryCodes 
    {
        public const string US = "U";
        public const string Canada = "C";
    }
}
