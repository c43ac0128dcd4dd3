/*
 * Supplies fixed role names as read-only static properties, each returning a literal string. Some
 * pairs look alike but compare as different strings: Admin and Administrator, Supervisor and Supv,
 * Audit and Audits, ExtUser and External User.
 */
namespace GenUtil.Util
{
    public static class CustomRoles
    {
        public static string Admin { get { return "Admin"; } }
        public static string Administrator { get { return "Administrator"; } }
        public static string Acct { get { return "Acct"; } }
        public static string Supervisor { get { return "Supervisor"; } }
        /// <summary>
        /// The returned value contains a space ("View Only"), unlike the property name.
        /// </summary>
        public static string ViewOnly { get { return "View Only"; } }
        public static string ExtUser { get { return "ExtUser"; } }
        public static string Audit { get { return "Audit"; } }

        public static string PROCESSOR { get { return "PROCESSOR"; } }

        /// <summary>
        /// The returned value "SRVC_PROVIDER" differs from the property name ServiceProvider.
        /// </summary>
        public static string ServiceProvider { get { return "SRVC_PROVIDER"; } }

        public static string ExternalUser { get { return "External User"; } }

        public static string Supv { get { return "Supv"; } }

        public static string Proc { get { return "Proc"; } }

        public static string ProcessingAgent { get { return "ProcAgent"; } }

        public static string Audits { get { return "Audits"; } }

        public static string PilotAgent { get { return "PilotAgent"; } }

        public static string CorrespondAgent { get { return "CorrespondAgent"; } }

        public static string MANAGEMENT { get { return "MANAGEMENT"; } }
    }
}
