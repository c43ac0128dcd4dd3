using System.Collections.Generic;

namespace Utility.Standard.Util
{
    public partial class Constants
    {
        /// <summary>
        /// Who an announcement is shown to (MCS_ALERT.ALERT_LEVEL), English and French texts: "A" every
        /// user, "I" internal and "E" external users (AlertDaoSql adds these by user type), "S" the
        /// roles listed in PROGRAM_TXN_DATA. 004's AdministrativeFunction lists and shows them
        /// (Announcement.AnnouncementFor/AnnouncementForF hold only their names).
        /// </summary>
        public static readonly Dictionary<string, string> AnnouncementFor = new Dictionary<string, string>
        {
            { "A", "All Users" }, { "I", "Internal Users" }, { "E", "External Users" }, { "S", "Specific Roles" }
        };
        public static readonly Dictionary<string, string> AnnouncementForF = new Dictionary<string, string>
        {
            { "A", "Tous les utilisateurs" }, { "I", "Utilisateurs internes" }, { "E", "Utilisateurs externes" }, { "S", "Rôles spécifiques" }
        };
    }
}
