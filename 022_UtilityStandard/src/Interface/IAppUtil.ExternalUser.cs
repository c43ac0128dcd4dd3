namespace Utility.Standard.Interface
{
    public partial interface IAppUtil
    {
        /// <summary>
        /// The user type of external (web) users, "W": LoginController sends this type to the external
        /// sign-in, and LocationController flags its first login under the same rule UserManagement does.
        /// </summary>
        string ExternalUser => "W";
    }
}
