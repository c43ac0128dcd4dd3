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
    }
}
