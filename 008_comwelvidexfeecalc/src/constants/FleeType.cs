namespace com.welvidex.feecalc.constants
{
    /// <summary>
    /// Fleet kind codes, one letter each. IntraState "C" shares its value with CountryCodes.Canada.
    /// </summary>
    public static class FleeType
    {
        public static string IRP = "I";//INTERNATIONAL REGISTRATION PLAN
        public static string IntraState = "C";
        public static string RentalFleet= "R"; //RENTAL FLEET
    }
}
