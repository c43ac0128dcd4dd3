
/*
 * Holds a fixed set of string key names as public static fields, each value spelled the same as
 * its field name except the three list keys. The fields are neither const nor readonly, so any
 * code can reassign one at run time and every later reader then gets the new value. Because they
 * are not constants, switch case labels and attribute arguments cannot use them.
 */
namespace GenUtil.Util
{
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
        /// The value is UNITNO_LIST, not the field name, so any code that uses the literal string
        /// must match that value.
        /// </summary>
        public static string UNIT_ARR_LIST = "UNITNO_LIST";
        /// <summary>
        /// Value is VIN_LIST, without the ARR part.
        /// </summary>
        public static string VIN_ARR_LIST = "VIN_LIST";
        /// <summary>
        /// Value is PLATENO_LIST, again differing from the field name.
        /// </summary>
        public static string PLATE_ARR_LIST = "PLATENO_LIST";
        public static string REFUNDLETTER_FILE_NAME = "REFUNDLETTER_FILE_NAME";
        public static string  USERLIST =   "USERLIST";
        public static string USER_ACTIVITY_LIST = "USER_ACTIVITY_LIST";
        public static string IF_CREDENTIAL_FILE_NAME = "IF_CREDENTIAL_FILE_NAME";
        public static string ELEC_DELIVERY_TYPE = "ELEC_DELIVERY_TYPE";
        public static string DELIVERY_DETAILS = "DELIVERY_DETAILS";
        public static string INVOICE_TYPE = "INVOICE_TYPE";
    }

}
