/*
 * Holds string constants in two nested static classes: task failure codes and user activity codes.
 * As const values they are compiled into each caller, so a changed value takes effect only after
 * those callers are rebuilt.
 */
namespace PermitGenUtil.Util
{
    public static class CSETConstants
    {
        public static class FailTaskCodes
        {
            public const string ACCOUNT_ERROR = "ACCOUNT ERROR";
            public const string VEHICLE_ERROR = "VEHICLE ERROR";
            public const string PERMIT_ERROR = "PERMIT ERROR";
            public const string LAOD_DIMENSION_ERROR = "LOAD & DIMENSION ERROR";
            public const string ROUTING_ERROR = "ROUTING ERROR";
            public const string BILLING_ERROR = "BILLING ERROR";
            public const string PAYMENT_ERROR = "PAYMENT ERROR";
        }

        public static class UserActivityCodes
        {
            public const string SIGN_ON = "SIGN ON";
            public const string SIGN_OFF = "SIGN OFF";       
            /// <summary>
            /// The ACCOUNT and VEHICLE activity values are NEW ACCOUNT and ADD VEHICLE, not the
            /// bare words the failure codes use.
            /// </summary>
            public const string ACCOUNT = "NEW ACCOUNT";
            public const string VEHICLE = "ADD VEHICLE";
            public const string PERMIT = "PERMIT";
            public const string LOAD_DIMENSION = "LOAD & DIMENSION";
            public const string ROUTING = "ROUTING";
            public const string BILLING = "BILLING";
            public const string PAYMENT = "PAYMENT";
        }
    }
}
