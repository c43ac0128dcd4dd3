using System.Collections.Generic;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Code groups that 005 EntServiceLayer reads and 022 lacked (added by 005's helper). Message
    /// keys and codes whose stored value is not known from the code are their own name.
    /// </summary>
    public partial class Constants
    {
        /// <summary>
        /// Keys of the Enterprise client messages (ENTCLT...), looked up through ErrorMessages/ApplicationMessages.
        /// </summary>
        public static class MastersErrorMessages
        {
            public const string ENTCLT1 = "ENTCLT1";
            public const string ENTCLT2 = "ENTCLT2";
            public const string ENTCLT15 = "ENTCLT15";
            public const string ENTCLT27 = "ENTCLT27";
            public const string ENTCLT44 = "ENTCLT44";
            public const string ENTCLT90 = "ENTCLT90";
            public const string ENTCLT91 = "ENTCLT91";
            public const string ENTCLT92 = "ENTCLT92";
            public const string ENTCLT93 = "ENTCLT93";
            public const string ENTCLT94 = "ENTCLT94";
            public const string ENTCLT101 = "ENTCLT101";
            public const string ENTCLT105 = "ENTCLT105";
            public const string ENTCLT124 = "ENTCLT124";
            public const string ENTCLT125 = "ENTCLT125";
            public const string ENTCLT126 = "ENTCLT126";
            public const string ENTCLT127 = "ENTCLT127";
            public const string ENTCLT128 = "ENTCLT128";
            public const string ENTCLT129 = "ENTCLT129";
            public const string ENTCLT132 = "ENTCLT132";
            public const string ENTCLT174 = "ENTCLT174";
            public const string ENTCLT199 = "ENTCLT199";
            public const string ENTCLT267 = "ENTCLT267";
            public const string ENTCLT283 = "ENTCLT283";
        }

        /// <summary>
        /// Status codes of the Enterprise client ("masters") screens.
        /// </summary>
        public static class MastersStatusCodes
        {
            public const string ACTIVE_CD = Constants.ACTIVE_CD;
            /// <summary>
            /// Account status code to its description (the codes of AccountStatusCodes, AppTypes and INACTIVE_CD).
            /// </summary>
            public static readonly Dictionary<string, string> AccStatusDescription = new Dictionary<string, string>
            {
                { "A", "Active" }, { "C", "Closed" }, { "I", "Inactive" }, { "R", "Revoked" }, { "S", "Suspended" }
            };

            public static class ClientType
            {
                public const string ServiceProvider = Constants.ClientType.ServiceProvider;
            }

            public static class NotificationType
            {
                public const string MinimumEscrowNotification = "MinimumEscrowNotification";
            }

            public static class paymentStatusInd
            {
                public const string AVIALABLE = Constants.paymentStatusInd.AVIALABLE;
            }
        }

        /// <summary>
        /// PassFailFlag values of the mobile problem block (0 passes).
        /// </summary>
        public enum MMobileErrorFlags
        {
            CanNotRetry = 2,
            CanRetry = 4
        }

        /// <summary>
        /// SQL statement kinds that an ad hoc (read-only) query may not contain.
        /// </summary>
        public static class AdHocQueryType
        {
            public const string DELETE = "DELETE";
            public const string INSERT = "INSERT";
            public const string UPDATE = "UPDATE";
            public const string CREATE = "CREATE";
            public const string DROP = "DROP";
            public const string TRUNCATE = "TRUNCATE";
            public const string ALTER = "ALTER";
            public const string COMMIT = "COMMIT";
            public const string ROLLBACK = "ROLLBACK";
            public const string BEGIN = "BEGIN";
        }

        public static class PermitCviewDailyModes
        {
            // The operation codes the permit CVIEW services switch on (1 initialize, 2 generate XML, 3 all; PermitwOperationCodeDic).
            public const string ALL = "3";
            public const string INITIALIZE = "1";
        }

        public static partial class CodeTables
        {
            public const string NSCVAL = "NSCVAL";
        }
    }
}
