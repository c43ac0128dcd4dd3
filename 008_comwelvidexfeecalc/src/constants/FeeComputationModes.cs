/*
 * Holds the two string values for the fee computation mode.
 */
namespace com.welvidex.feecalc.constants
{
    public static class FeeComputationModes
    {
        public static string ALL = "all";
        public static string SINGLE = "single";
    }
}
