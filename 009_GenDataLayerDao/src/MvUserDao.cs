using GenUtil.Util;
using GenUtil.Dto.Enterprise;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// MvUserDaoSql interface.
    /// </summary>	
    public interface MvUserDao
    {
        /// <summary>
        /// Methode to get the MvUserDto for the given user id
        /// </summary>
        /// <param name="userId">User Id</param>
        /// <returns>MvUserDto</returns>
        MvUserDto getMvUserDto(string userId);
    }
}
