using Utility.Standard.Util;

namespace Utility.Standard.Interface
{
    public partial interface IAppUtil
    {
        /// <summary>
        /// The user type of external (web) users: the EXTERNALUSER setting, else "W", the type
        /// LoginController sends to the external sign-in.
        /// </summary>
        string ExternalUser => StringUtil.isBlank(Constants.UtilSettings?.ExtenralUser) ? "W" : Constants.UtilSettings.ExtenralUser;
    }
}
