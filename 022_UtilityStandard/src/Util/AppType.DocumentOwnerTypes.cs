namespace Utility.Standard.Util
{
    /// <summary>Application types that 016 reads as document owners (values equal their names).</summary>
    public static partial class AppType
    {
        public static string IVEH = "IVEH";
        public static string VEH = "VEH";
    }
}
