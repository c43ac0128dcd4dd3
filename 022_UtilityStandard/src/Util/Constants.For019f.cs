namespace Utility.Standard.Util
{
    /// <summary>
    /// Values 019's account, fleet, billing, credential, reprint and web submission screens name
    /// (IRPAccount, Fleet, Billing, CredentialAssignment, Reprint, WebSubmit controllers).
    /// </summary>
    public partial class Constants
    {
        public static partial class ErrorMessages
        {
            /// <summary>Account search: neither account number nor tax number given.</summary>
            public const string IRPACC65 = "IRPACC65";
            /// <summary>Account search: no client found.</summary>
            public const string IRPACC66 = "IRPACC66";
            /// <summary>Client last updated by an intrastate agent.</summary>
            public const string GEN1376 = "GEN1376";
        }
    }
}
