/*
 * Maps restricted plate type names to three-letter codes, each distinct, held in assignable static
 * fields rather than constants.
 */
namespace com.welvidex.feecalc.constants
{
    public static class RestrictedPlateTypes
    {
        public static string SinglePole = "SPL";
        public static string TwinBeam = "TBM";
        public static string AgricultureFertilizer = "AGF";
        public static string MilkFertilizer = "MKF";
        public static string Crop = "CRP";
        public static string FarmPlate = "FAR";               
    }
}
