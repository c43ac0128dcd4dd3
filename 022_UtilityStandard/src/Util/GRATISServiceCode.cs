/*
 * Four-letter service codes for customer, VIN and address inquiries and for registration, back-out
 * and suspension updates. The three-letter tag service codes are nested under RegUpdateTagSrvc.
 */
namespace Utility.Standard.Util
{
    public static class GRATISServiceCode
    {
        public const string CustInq = "CINQ";
        public const string CustUpdate = "CUSC";
        public const string VINInq = "VINQ";
        public const string RegUpdateBackOut = "BAKO";
        public const string RegistrationUpdate = "REGU";
        public const string VehSuspension = "SUSP";
        public const string VehRemoveSuspension = "REVK";
        public const string addressInq = "ADCH";
        /// <summary>
        /// Because this class is nested, callers write GRATISServiceCode.RegUpdateTagSrvc.ISS. Its
        /// twelve three-letter values are kept apart from the outer four-letter service codes.
        /// </summary>
        public static class RegUpdateTagSrvc
        {
            public const string ISS = "ISS";
            public const string ITA = "ITA";
            public const string REN = "REN";
            public const string REI = "REI";
            public const string REF = "REF";
            public const string REP = "REP";
            public const string XFR = "XFR";
            public const string CWT = "CWT";
            public const string AVH = "AVH";
            public const string DVH = "DVH";
            public const string URS = "URS";
            public const string CIR = "CIR";
        }
    }
}
