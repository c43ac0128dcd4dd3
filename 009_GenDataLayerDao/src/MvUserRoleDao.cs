using System;
using System.Collections.Generic;
using GenUtil.Util;
using GenUtil.Dto.Enterprise;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// MvUserRoleDaoSql interface.
    /// </summary>	
    public interface MvUserRoleDao
    {
        /// <summary>
        /// Returns the list of MvUserRoleDtos based on user Id.
        /// </summary>
        /// <param name="userId">User Id</param>
        /// <returns>List of MvUserRoleDtos</returns>
        List<MvUserRoleDto> getMvUserRoleDtoListByUserId(String userId);
        /// <summary>
        /// Returns the list of UserIds based on roleName
        /// </summary>
        /// <param name="roleName">RoleName</param>
        /// <returns>List of UserIds</returns>
        List<string> getMvUsersInRole(string roleName);

        /// <summary>
        /// Returns the list of Active UserIds based on roleName
        /// </summary>
        /// <param name="roleName">RoleName</param>
        /// <returns>List of UserIds</returns>
        List<string> getMvActiveUsersInRole(string roleName);

        /// <summary>
        /// Returns the list of Active UserIds based on roleName
        /// </summary>
        /// <param name="roleName">RoleName</param>
        /// <returns>List of UserIds</returns>
        List<string> getMvActiveUsersInRoleForMultiSelect(string roleName);
    }
}
