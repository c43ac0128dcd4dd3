/*
 * Lists the string values naming fee audit types, as assignable static fields.
 */
namespace com.welvidex.feecalc.constants
{
    public static class FeeAuditTypes
    {
        public static string NORMAL = "normal";
        public static string BASE100 = "100Base";
        public static string NOREFUND = "noRefund";
    }       
}
