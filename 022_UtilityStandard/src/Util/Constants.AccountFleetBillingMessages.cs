using System.Collections.Generic;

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
            /// <summary>Reprint suspension letter: no account, invoice or fleet year given.</summary>
            public const string IRPREP51 = "IRPREP51";
            /// <summary>Reprint suspension letter: the account is marked not to be locked.</summary>
            public const string IRPREP52 = "IRPREP52";
            /// <summary>Reprint suspension letter: a lock letter of a restricted suspension type.</summary>
            public const string IRPREP53 = "IRPREP53";
            /// <summary>Fleet view: notice when the fleet step ends without messages.</summary>
            public const string IRPFLT38 = "IRPFLT38";
            /// <summary>Fleet view message (FleetController).</summary>
            public const string IRPFLT01 = "IRPFLT01";
            /// <summary>Billing messages (BillingController).</summary>
            public const string IRPBILL17 = "IRPBILL17";
            public const string IRPBILL18 = "IRPBILL18";
            public const string IRPBILL19 = "IRPBILL19";
            public const string IRPBILL21 = "IRPBILL21";
            public const string IRPBILL22 = "IRPBILL22";
            public const string IRPBILL78 = "IRPBILL78";
            public const string IRPBILL91 = "IRPBILL91";
            public const string IRPWGTGRP21 = "IRPWGTGRP21";
        }

        public static partial class CommonConstants
        {
            /// <summary>The Missouri base jurisdiction (billing's MO rules).</summary>
            public const string MOString = "MO";
        }

        public static partial class JURISDICTION
        {
            public const string MO = "MO";
            public const string ON = "ON";
        }

        /// <summary>
        /// The installment plan's suspension letter types, which the reprint suspension grid adds
        /// to the SUSLIST code table for an ID base jurisdiction (the letter types the suspension
        /// batch writes for installment plans).
        /// </summary>
        public static readonly Dictionary<string, string> InstallmentSuspension = new Dictionary<string, string>
        {
            { "INSTPRO1", "Installment Plan Suspension" },
            { "INSTP1Q1", "Installment Plan Suspension - Quarter 1" },
            { "INSTP1Q2", "Installment Plan Suspension - Quarter 2" },
            { "INSTP1Q3", "Installment Plan Suspension - Quarter 3" },
            { "INSTP1Q4", "Installment Plan Suspension - Quarter 4" }
        };
    }
}
