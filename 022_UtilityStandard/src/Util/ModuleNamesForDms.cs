/*
 * Uppercase module names for DMS. The first seven spell out their member names, while the last two
 * are short codes.
 */
namespace Utility.Standard.Util
{
    public static class ModuleNamesForDms
    {
        public const string Fleet = "FLEET";
        public const string Vehicle = "VEHICLE";
        public const string Billing = "BILLING";
        public const string Client = "CLIENT";
        public const string License = "LICENSE";

        /* OOSCAR - Fuel Tax   */
        public const string TaxReturn = "TAXRETURN";

        public const string Mileage = "MILEAGE";

        /* OOSCAR - OOSCAR/CITA  */
        public const string UnladenWeightPermit = "UWT";

        /// <summary>
        /// Like UnladenWeightPermit above, this stores a short code, "TBT", rather than the
        /// spelled-out name.
        /// </summary>
        public const string TemporaryBreakdownPermit = "TBT";
    }
}
