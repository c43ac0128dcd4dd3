/*
 * Holds the string values that select the fee computation type; as static fields rather than
 * const, they cannot label switch cases.
 */
namespace com.welvidex.feecalc.constants
{
    public static class FeeComputationTypes
    {
        // Error Correction and Do Distance
        public static string NORMAL = "";   
        public static string AUDIT = "AUDIT";
        public static string ERROR_CORRECTION = "EOD";
        public static string ERROR_CORRECTION_UNDO = "EOU";
        public static string DO_DISTANCE = "Distance";
    }
   
}
