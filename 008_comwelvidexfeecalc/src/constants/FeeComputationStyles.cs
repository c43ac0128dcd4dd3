/*
 * Holds the two string values for the fee computation style.
 */
namespace com.welvidex.feecalc.constants
{
    public static class FeeComputationStyles
    {
        public static string SIMPLE = "simple";
        public static string RECAL = "recal";
    }
}
