/*
 * Maps fuel type names to single-letter codes, and each letter appears only once, so a code
 * identifies exactly one fuel type. The letters need not match the names: for example, NON_DIESEL
 * is "G" and PLUGIN_HYBRID is "V".
 */
namespace com.welvidex.feecalc.constants
{
    public static class FuelTypes
    {
        public static string DIESEL = "D";
        public static string NON_DIESEL = "G";
        public static string ELECTRIC = "E";
        public static string PETROL = "P";
        public static string HYBRID_ELECTRIC_GASOLINE = "H";
        public static string HYBRID_ELECTRIC_NON_GASOLINE = "I";
        public static string NATURAL_GAS = "N";
        public static string COMPRESSED_NATURAL_GAS = "C";
        public static string OTHER = "O";
        public static string GASOLINE_ELECTRIC = "L";
        public static string BUTANE= "B";
        public static string PLUGIN_HYBRID = "V";
        public static string RENTAL_FLEET_HYBRID = "X";
        public static string NON_GASOLINE_ELECTRIC = "K";
    }
}
