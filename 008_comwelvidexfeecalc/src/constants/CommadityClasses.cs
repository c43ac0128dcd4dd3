/*
 * Holds the single-letter commodity class codes, each field's value equal to its own name.
 */
namespace com.welvidex.feecalc.constants
{
    public static class CommadityClasses
    {
        public static string A = "A";
        public static string E = "E";
        public static string H = "H";
        public static string L = "L";
        public static string P = "P";
    }
}
