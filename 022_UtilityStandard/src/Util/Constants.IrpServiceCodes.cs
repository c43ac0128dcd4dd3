using System.Collections.Generic;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Code groups that 016 (IRP service layer) reads and 022 lacked. Values are the codes
    /// themselves, as for the other groups of unknown value.
    /// </summary>
    public partial class Constants
    {
        public static class CviewDriverConstant
        {
            public const string UNDERSCORE = "_";
            public const string Y = "Y";
        }

        /// <summary>The suspension batch's modes: the batch page hands on its OPRMODE code (R a report, U the update).</summary>
        public static class SuspensionProcessMode
        {
            public const string REPORT = "R";
            public const string UPDATE = "U";
        }

        /// <summary>ADDR_TYPE as the address tables store it (the DAO SQL reads 'M' and 'P').</summary>
        public static class AddressTypeDbValues
        {
            public const string MailingAdd = "M";
            public const string PhysicalAdd = "P";
        }

        public static class GlobalAddressTypeValues
        {
            public const string MailingAdd = "MailingAdd";
            public const string PhysicalAdd = "PhysicalAdd";
        }

        /// <summary>The address type (P physical, M mailing) and application (I IRP) GenerateReport's 2290 and installment
        /// letters look an account's address up by, as its other letters pass them ("P", "M", "I").</summary>
        public static class StringRes
        {
            public const string Ind_I = "I";
            public const string Ind_M = "M";
            public const string Ind_P = "P";
        }

        public static class PermanentVehicleNotificationOperations
        {
            public const string ALL = "ALL";
            public const string GENETATE_NOTIFICATION_LETTER = "GENETATE_NOTIFICATION_LETTER";
            public const string INCOMPLETE_VERIFICATION_REPORT = "INCOMPLETE_VERIFICATION_REPORT";
        }

        public static class SuppTypeCode
        {
            public const string DEV = "DEV";
            public const string RWC = "RWC";
            public const string XFF = "XFF";
        }

        public static class ReportDest
        {
            public const string P = "P";
        }

        public static class CviewVehicleStatus
        {
            public const string VehicleDeleted = "D";
        }

        public static class MileageTypes
        {
            /// <summary>Mileage type code to its name (A actual, E estimated).</summary>
            public static readonly Dictionary<string, string> FullName = new Dictionary<string, string>
            {
                { "A", "Actual" },
                { "E", "Estimated" },
            };
        }

        /// <summary>The 2290 warning's letter type (SUSLIST 2290PRO1), on which GenerateReport picks the warning's template.</summary>
        public static class RegSuspTyp
        {
            public const string S2290PRO1 = "2290PRO1";
        }
    }
}
