/*
 * Names under which values are stored in and read back from a session store, so code that uses
 * these fields agrees on one spelling for each entry.
 */
namespace Utility.Standard.Util
{
    /// <summary>
    /// Each field holds its own name as its value except the three list keys, so a field name
    /// cannot be taken as the stored key.
    /// </summary>
    public class SessionKeys
    {
        public static string IRP_CHILD_SESSION_CONTEXT = "IRP_CHILD_SESSION_CONTEXT";
        public static string IRP_PARENT_SESSION_CONTEXT = "IRP_PARENT_SESSION_CONTEXT";
        public static string USER = "USER";
        public static string FAVORITES = "FAVORITES";
        public static string THOUGHT = "THOUGHT";
        public static string APPLICATIONSHOW = "APPLICATIONSHOW";
        public static string FAVORITES_SELECT_ACCOUNT = "FAVORITES_SELECT_ACCOUNT";
        public static string BASE_COUNTY_OBJECT = "BASE_COUNTY_OBJECT";
        public static string STATUS_CODE_LIST = "STATUS_CODE_LIST";
        public static string STATUS_CODE = "STATUS_CODE";
        public static string MENU = "MENU";
        public static string IRP_CONTEXT = "IRP_CONTEXT";
        public static string FAVORITES_COPY_OBJECT = "FAVORITES_COPY_OBJECT";
        public static string PASSWORD_TRIAL = "PASSWORD_TRIAL";
        public static string TA_FILE_NAME = "TA_FILE_NAME";
        public static string TIN = "TIN";
        public static string BILLING_FILE_NAME = "BILLING_FILE_NAME";
        /// <summary>
        /// The stored key is "UNITNO_LIST", not the field name; the VIN and plate list fields below
        /// also differ from their names, so any lookup by literal string must use these values.
        /// </summary>
        public static string UNIT_ARR_LIST = "UNITNO_LIST";
        public static string VIN_ARR_LIST = "VIN_LIST";
        public static string PLATE_ARR_LIST = "PLATENO_LIST";
        public static string REFUNDLETTER_FILE_NAME = "REFUNDLETTER_FILE_NAME";
        public static string USERLIST = "USERLIST";
        public static string USER_ACTIVITY_LIST = "USER_ACTIVITY_LIST";
        public static string IF_CREDENTIAL_FILE_NAME = "IF_CREDENTIAL_FILE_NAME";
        public static string ELEC_DELIVERY_TYPE = "ELEC_DELIVERY_TYPE";
        public static string DELIVERY_DETAILS = "DELIVERY_DETAILS";
        public static string INVOICE_TYPE = "INVOICE_TYPE";
    }
}
