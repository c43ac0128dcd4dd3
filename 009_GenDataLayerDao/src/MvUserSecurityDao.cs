using System.Collections.Generic;
using System.Threading.Tasks;
using GenUtil.Util;
using GenUtil.Dto.Enterprise;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// MvUserSecurityDaoSql interface.
    /// </summary>	
    public interface MvUserSecurityDao
    {
        /// <summary>
        /// Methode to get the MvUserSecurityDto for the given user id
        /// </summary>
        /// <param name="userId">User Id</param>
        /// <returns>MvUserSecurityDto</returns>
        MvUserSecurityDto getMvUserSecurityDtoByUserId(string userId);

        /// <summary>
        /// The users signed in through SSO with this id (MV_USER_SECURITY.SSO_OID), one record per
        /// role held.
        /// </summary>
        Task<IEnumerable<PsuidUserRecord>> GetUsersByPsuidAsync(string psuid);

        /// <summary>
        /// True when one of the user's roles is granted the function with this URL.
        /// </summary>
        bool isFunctionAssignedToUser(string userId, string functionUrl);
    }
}
