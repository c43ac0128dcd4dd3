/*
 * Groups the string and integer codes used by mobile features into nested static classes: alert
 * types, result codes, user status letters, registration and password page steps, transaction
 * names, credential search criteria, service method codes and interface codes. All groups except
 * MobileAlertPassFailCode are compile-time constants.
 */
using System.Xml.Serialization;

namespace Utility.Standard.Util
{
    public static class Mobile
    {
        /// <summary>
        /// Each alert type's value is the same as its constant name.
        /// </summary>
        public static class AlertsType
        {
            public const string ACC_STATUS = "ACC_STATUS";
            public const string CRED_DWNLD = "CRED_DWNLD";
            public const string FL_STATUS = "FL_STATUS";
            public const string PYMT_REMDR = "PYMT_REMDR";
            public const string RWL_NOTICE = "RWL_NOTICE";
            public const string SUP_STATUS = "SUP_STATUS";
            public const string SUSPENSION = "SUSPENSION";
            public const string VEH_STATUS = "VEH_STATUS";

            public const string MBL_ALT_STATUS = "MBL_ALT_STATUS";
            public const string IRP_STATUS = "IRP_STATUS";

        }

        /// <summary>
        /// Six distinct codes from 0 to 5, with PASS at 0; token and user failures have their own
        /// codes apart from FAIL.
        /// </summary>
        public static class MobilePassFailCode
        {
            public const int PASS = 0;
            public const int WARN = 1;
            public const int FAIL = 2;
            public const int NORECORD = 3;
            public const int INVALIDTOKEN = 4;
            public const int INVALIDUSER = 5;
        }
        /// <summary>
        /// These are static fields rather than const, so they are not compile-time constants and
        /// can't be used as switch case labels. Fail is 1 here but 2 in MobilePassFailCode.
        /// </summary>
        public static class MobileAlertPassFailCode
        {
            public static int Pass = 0;
            public static int Fail = 1;

        }
        /// <summary>
        /// Status values are single letters, unlike the other string groups.
        /// </summary>
        public static class UserStatus
        {
            public const string Active = "A";
            public const string InActive = "I";
            public const string Revoked = "R";
            public const string Pending = "P";
            public const string Deleted = "D";
        }

        /// <summary>
        /// Page codes are short upper-case strings that differ from the constant names, e.g.
        /// SecurityQueAndAns is SECQUEANS.
        /// </summary>
        public static class RegistrationPageType
        {
            public const string UserIdAndEmail = "USREML";
            public const string VerificationCode = "VERC";
            public const string PasswordAndCPassword = "PASSCPASS";
            public const string SecurityQueAndAns = "SECQUEANS";
            public const string RegistrationPagePass = "REGPAGEPASS";
            public const string RegistrationGuides = "REGPAGEGUIDES";
        }
        public static class ForgotPasswordPageType
        {
            public const string ForgotPasswordVerification = "FPASSVER";
            public const string ResetPasswordProcess = "RPASSPRO";
        }
        /// <summary>
        /// Unlike the page codes, these transaction values are the constant names themselves.
        /// </summary>
        public static class UserTransactionType
        {
            public const string CreateUser = "CreateUser";
            public const string UpdatePassword = "UpdatePassword";
        }
        /// <summary>
        /// The combined criterion TACAB joins the TA and CAB codes. Most codes are two letters;
        /// CAB, LIC and TACAB are longer.
        /// </summary>
        public static class GetCredCriteriaType
        {
            public const string PLATE = "PL";
            public const string UNIT = "UN";
            public const string TA = "TA";
            public const string VIN = "VN";
            public const string PN = "PN";
            public const string CAB = "CAB";
            public const string TACAB = "TACAB";
            public const string LIC = "LIC";
        }
        /// <summary>
        /// Most methods map to short abbreviations, such as GVD for GetVehicleDetail; only
        /// InsertExceptionDetails has a value equal to its name.
        /// </summary>
        public static class MobileServieMethods
        {
            public const string InsertExceptionDetails = "InsertExceptionDetails";
            public const string Authentication = "AUTH";
            public const string GetBasicDetails = "GBD";
            public const string GetAccountDetail = "GAD";
            public const string GetFleetDetail = "GFD";
            public const string GetFleetList = "GFL";
            public const string GetVehicleDetail = "GVD";
            public const string GetVehicleList = "GVL";
            public const string GetSupplementDetail = "GSD";
            public const string GetSupplementList = "GSL";
            public const string GetCredentialList = "GCL";
            public const string GetPaymentHistory = "PH";
            public const string DownloadCredential = "DCP";
            public const string SendUserErrorLogDetail = "SUELD";
            public const string Registration = "REG";
            public const string InitPaymentAddToCart = "IPA";
            public const string GetReasonCodeList = "GRC";
            public const string ValidateVehicle = "VLV";
            public const string TransactionProcess = "TRP";
            public const string ValidateSupplement = "VSP";
        }

        public static class MobileInterfaces
        {
            public const string MobileDriver = "MD";
        }


    }
}
