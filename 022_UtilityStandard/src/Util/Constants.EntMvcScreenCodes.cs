/*
 * Holds, in one partial Constants class, string constants, enums and three settable static
 * properties, grouped in nested partial static classes so that other partial files can add members
 * to the same groups, as the ErrorMessages class here does alongside the ENTINV codes. Nothing
 * here runs code or needs a call order. The only mutable state is the three static properties.
 * They are shared process-wide and read false and 0 until something assigns them.
 */
namespace Utility.Standard.Util
{
    /// <summary>
    /// Code groups and settings the Enterprise web app (004) controllers read from Constants and no other
    /// part declares. Values with no known code equal their own name.
    /// </summary>
    public partial class Constants
    {
        /// <summary>Jurisdiction rules the permit and report screens read; the host sets them.</summary>
        public static bool IsEnterpriseAppPresent { get; set; }
        /// <summary>
        /// Plain auto-properties with no range check, so zero, negative or very large day counts
        /// are stored as given.
        /// </summary>
        public static int SinglePermitAllowedExceedDays { get; set; }
        public static int AnnualPermitAllowedExceedDays { get; set; }

        /// <summary>DELTYPE codes a report is delivered by (ServiceUtil.ShowOrPrintReport reads D, X and P).</summary>
        public static partial class CashDrawer
        {
            /// <summary>
            /// All of these are const, so the compiler copies each value into the code that uses
            /// it; changing a value means rebuilding every assembly that references it.
            /// </summary>
            public const string ELECTRONIC_DELIVERY_TYPE_DISPLAY_AS_REPORT = "D";
            public const string ELECTRONIC_DELIVERY_TYPE_PRINTER_AS_REPORT = "P";
            public const string ELECTRONIC_DELIVERY_TYPE_EMAIL_AS_REPORT = "E";
            public const string ELECTRONIC_DELIVERY_TYPE_EXCEL_AS_REPORT = "X";
        }

        /// <summary>
        /// Single member with value 0; DomainEnum.DELTYPE.ToString() gives "DELTYPE", the same text
        /// as the domain the CashDrawer codes belong to.
        /// </summary>
        public enum DomainEnum { DELTYPE }

        public static partial class CodeTableNames
        {
            public const string ENTCLSTS = "ENTCLSTS";
        }

        /// <summary>
        /// The member is lowercase, so CommonKeys.id.ToString() gives "id", not "Id".
        /// </summary>
        public enum CommonKeys { id }

        /// <summary>Posted names of the customer search grid's filter and sort columns.</summary>
        public static partial class AppConstants
        {
            public static partial class GridConstants
            {
                /// <summary>
                /// ParentRin and Parent_RIN, and NscNumber and NSC, are separate constants with
                /// different values, so a posted name compared against one spelling never matches
                /// the other.
                /// </summary>
                public const string AccountNo = "AccountNo";
                public const string USDOT = "USDOT";
                public const string BN = "BN";
                public const string ParentRin = "ParentRin";
                public const string NscNumber = "NscNumber";
                public const string LegalName = "LegalName";
                public const string ClientType = "ClientType";
                public const string DbaName = "DbaName";
                public const string HistCheck = "HistCheck";
                public const string CAN = "CAN";
                public const string Parent_RIN = "Parent_RIN";
                public const string TIN = "TIN";
                public const string NSC = "NSC";
                public const string BusName = "BusName";
                public const string ClntAppType = "ClntAppType";
                public const string CLNTSTATUS = "CLNTSTATUS";
            }
        }

        /// <summary>Posted names of the cancel-payment search grid's filter fields.</summary>
        public static partial class UIConstants
        {
            public static partial class CancelPayment
            {
                /// <summary>
                /// AccountNo and DbaName repeat the values of the GridConstants members with the
                /// same names, but they are separate constants and can be changed independently.
                /// </summary>
                public const string CartId = "CartId";
                public const string AccountNo = "AccountNo";
                public const string DbaName = "DbaName";
                public const string InvoiceNo = "InvoiceNo";
                public const string FromDate = "FromDate";
                public const string ToDate = "ToDate";
                public const string PayType = "PayType";
                public const string PaymentNo = "PaymentNo";
                public const string FirstName = "FirstName";
                public const string LastName = "LastName";
                public const string PayTypeCAD = "PayTypeCAD";
            }
        }

        public static partial class GenMvcConstants
        {
            public static partial class CurrencyType
            {
                /// <summary>
                /// The values match the ISO 4217 codes for the US and Canadian dollar.
                /// </summary>
                public const string USD = "USD";
                public const string CAD = "CAD";
            }

            public static partial class PayTypes
            {
                public const string CIOPR = "CIOPR";
                public const string CIESCPMT = "CIESCPMT";
                public const string UIOPR = "UIOPR";
                public const string UIESCPMT = "UIESCPMT";
            }
        }

        public static partial class EntMvcConstants
        {
            public static partial class ProgramTypes
            {
                public const string IRP = "IRP";
                public const string PAYMENT = "PAYMENT";
            }

            public static partial class CodeTables
            {
                public const string TTLFUNCTION = "TTLFUNCTION";
            }
        }

        public static partial class MessageConstants
        {
            public static partial class EntMessage
            {
                public const string ENTCLT104 = "ENTCLT104";
                public const string ENTPAY41 = "ENTPAY41";
            }
        }

        /// <summary>Function names (session IrpFunction) the screens compare with.</summary>
        public static partial class FunctionName
        {
            public const string PAYMENT_INQUIRY = "PAYMENT_INQUIRY";
        }

        public static partial class IrpFunction
        {
            public const string FEE_CODE_DISTRIBUTION = "FEE_CODE_DISTRIBUTION";
            public const string CLOSED_PAYMENT_BATCH = "CLOSED_PAYMENT_BATCH";
        }

        public static partial class IrpFuncCode
        {
            public const string ROLES_FUNCTION_REPORT = "ROLES_FUNCTION_REPORT";
            public const string USER_REPORT = "USER_REPORT";
        }

        public static partial class WebAppFunctions
        {
            public const string SEARCH_LOCATION = "SEARCH_LOCATION";
            public const string ADD_LOCATION = "ADD_LOCATION";
        }

        public static partial class ReportType
        {
            public const string DLS = "DLS";
        }

        /// <summary>UIC interface and operation of the tax-id check (ClientSelect).</summary>
        public static partial class UicConstants
        {
            public static partial class InterfaceName
            {
                /// <summary>
                /// Only the interface name sits under UicConstants; its operation is in the sibling
                /// class OscarHutOperation, so callers reach it as Constants.OscarHutOperation.
                /// </summary>
                public const string OSCARHUT = "OSCARHUT";
            }
        }

        public static partial class OscarHutOperation
        {
            public const string OscarHutValidate = "OscarHutValidate";
        }

        /// <summary>UIC interface and operation of the vehicle registration look-up (permits).</summary>
        public static partial class Interface
        {
            /// <summary>
            /// These are two of the few values here that differ from their member names, so they
            /// are matched by value, not by member name.
            /// </summary>
            public const string NAME = "VELLENOService";
            public const string GET_VEHICLE_REG_INFO = "GetVehicleRegInfo";
        }

        /// <summary>LcsGetVehicleRegInfoRequest.searchCriteria values.</summary>
        public static partial class SearchCriteria
        {
            /// <summary>
            /// The value "vin" is lowercase while PermitScenario.VIN is "VIN", and default string
            /// comparison is case-sensitive, so the two are not interchangeable.
            /// </summary>
            public const string VIN = "vin";
            public const string SYSTEM_VIN = "SystemVin";
        }

        public static partial class PermitScenario
        {
            public const string VIN = "VIN";
            public const string SYSTEMVIN = "SYSTEMVIN";
        }

        /// <summary>Supplement descriptions of the permit processes.</summary>
        public static partial class PermitProcess
        {
            /// <summary>
            /// The value equals the name of EnumConstants.SupplementDesc.IRPUNLADENWGTPERMIT, so
            /// that enum member's ToString() compares equal to this constant.
            /// </summary>
            public const string UNLADEN_WEIGHT_TEXT = "IRPUNLADENWGTPERMIT";
            public const string VALHaz_TEXT = "VALHaz_TEXT";
            public const string HTWMV_TEXT = "HTWMV_TEXT";
            public const string NEW_TEXT = "NEW_TEXT";
            public const string RENEW_TEXT = "RENEW_TEXT";
        }

        /// <summary>Column names of the registered-vehicle search result.</summary>
        public static partial class AppDbConst
        {
            public static partial class REG_VEH
            {
                /// <summary>
                /// Column lookups by these names must match the result set's column names exactly,
                /// or the read fails or finds nothing.
                /// </summary>
                public const string FL_EXP_CCYY = "FL_EXP_CCYY";
                public const string FL_EXP_MM = "FL_EXP_MM";
                public const string FL_NBR = "FL_NBR";
                public const string VEH_STATUS_IND = "VEH_STATUS_IND";
                public const string REG_ID = "REG_ID";
            }
        }

        public static partial class ErrorMessages
        {
            /// <summary>
            /// This ErrorMessages class merges with the one that holds the ENTINV codes, so all of
            /// them are reached as Constants.ErrorMessages.
            /// </summary>
            public const string GEN1126 = "GEN1126";
        }

        /// <summary>
        /// Members take the values 0, 1 and 2 in declaration order, so reordering or inserting
        /// members changes any stored or cast numeric value.
        /// </summary>
        public enum PermitCommodityType { CVT, CFT, SFT }

        public static partial class EnumConstants
        {
            public enum AddressType { P, M }
            /// <summary>
            /// The char literal converts to the int 86, so (int)VINValidated.V is 86,
            /// (char)VINValidated.V is 'V' and ToString() gives "V".
            /// </summary>
            public enum VINValidated { V = 'V' }
            /// <summary>
            /// IRPDELETEPERMIT also appears in SupplementDesc below, but the two members belong to
            /// different enum types, so they cannot be compared directly without a cast or
            /// ToString().
            /// </summary>
            public enum IRPFunction { IRPUPDATEPERMIT, IRPDELETEPERMIT }
            public enum PermitSubType { HMP, HAP, HSP, OTA, WIP, W30 }
            public enum SupplementDesc { IRPHAZARDOUSWASTEPERMIT, IRPHAZARDOUSMATERIALSPERMIT, IRPRENEWALPERMIT, IRPDELETEPERMIT, IRPUNLADENWGTPERMIT }
        }
    }
}
