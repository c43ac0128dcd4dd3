using System;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// Data access contract for the role and permission lookups used in authorization checks.
    /// </summary>
    public interface AuthenticatorDao
    {
        /// <summary>
        /// To Give Action name,Action Id Dictionary
        /// </summary>
        /// <param name="Level"></param>
        /// <returns>Dictionary of Action name,Action Id </returns>
        Dictionary<string, string> GiveAllRolesForAction(string Level);

        /// <summary>
        /// To Give Role Name
        /// </summary>
        /// <param name="Url"></param>
        /// <returns>Role Name</returns>
        string GiveRoleForUrl(string Url);

        /// <summary>
        /// To Get Permitted OppIds for each Permit point
        /// </summary>
        /// <returns>Dictionary for all permit Ids</returns>
        Dictionary<string, int> GiveActionOppIds();

    }
}
