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

        public static class DocumentLabel
        {
            public const string BOSL = "BOSL";
            public const string CBR = "CBR";
            public const string EDS = "EDS";
            public const string FADI = "FADI";
            public const string HVUT = "HVUT";
            public const string IFC = "IFC";
            public const string INQ = "INQ";
            public const string INR = "INR";
            public const string INS = "INS";
            public const string LSC = "LSC";
            public const string OPR = "OPR";
            public const string PF4 = "PF4";
            public const string PLDT = "PLDT";
            public const string POW = "POW";
            public const string PVT = "PVT";
            public const string REG = "REG";
            public const string SLI = "SLI";
            public const string SLT = "SLT";
            public const string SRF = "SRF";
            public const string TTL = "TTL";
            public const string VI = "VI";
        }

        public static class StatusIndicatorType
        {
            public const string I = "I";
            public const string U = "U";
        }

        public static class SectionTypeInd
        {
            public const string A = "A";
            public const string B = "B";
        }

        public static class SuspensionProcessMode
        {
            public const string REPORT = "REPORT";
            public const string UPDATE = "UPDATE";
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

        public static class FormTypeIndicator
        {
            public const string C = "C";
            public const string CLS = "CLS";
            public const string I = "I";
            public const string O = "O";
        }

        public static class AddressTypeInd
        {
            public const string M = "M";
            public const string P = "P";
        }

        public static class StringRes
        {
            public const string Ind_I = "Ind_I";
            public const string Ind_M = "Ind_M";
            public const string Ind_P = "Ind_P";
        }

        public static class YorN
        {
            public const string N = "N";
            public const string O = "O";
            public const string Y = "Y";
        }

        public static class PermanentVehicleNotificationOperations
        {
            public const string ALL = "ALL";
            public const string GENETATE_NOTIFICATION_LETTER = "GENETATE_NOTIFICATION_LETTER";
            public const string INCOMPLETE_VERIFICATION_REPORT = "INCOMPLETE_VERIFICATION_REPORT";
        }

        public static class MileageTypesForTransmittal
        {
            public const string FullName = "FullName";
        }

        public static class ActivityTypeInd
        {
            public const string EXT_SUBMIT = "EXT_SUBMIT";
            public const string INT_SUBMIT = "INT_SUBMIT";
        }

        public static class ExemptedStatus
        {
            public const string C = "C";
            public const string S = "S";
        }

        public static class ServiceIndicator
        {
            public const string AC = "AC";
            public const string FL = "FL";
            public const string FLYR = "FLYR";
            public const string Supp = "Supp";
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

        public static class AddressRelatedToInd
        {
            public const string I = "I";
        }

        public static class TransactionStepType
        {
            public const string CANCEL = "CANCEL";
            public const string REMOVE_FRM_CART = "REMOVE_FRM_CART";
        }

        public static class CviewVehicleStatus
        {
            public const string VehicleDeleted = "VehicleDeleted";
        }

        public static class MileageTypes
        {
            public const string FullName = "FullName";
        }

        public static class MiscType
        {
            public const string P = "P";
        }

        public static class PaymentOption
        {
            public const string S = "S";
        }

        public static class RegSuspTyp
        {
            public const string S2290PRO1 = "S2290PRO1";
        }
    }
}
