using System.Collections.Generic;
using GenUtil.Dto.Enterprise;

namespace GenServiceLayer.service
{
    /// <summary>
    /// This interface defines services that service MV_USERROLE table.
    /// @version 4.1 
    /// @since MC20.1
    /// </summary>
    public interface MvUserRoleService
    {
        #region Get methods

        /// <summary>
        /// This method gets all the userRoles for the given user in a List.
        /// </summary>
        /// <param name="userId"> The user id whose userRoles are being obtained.</param>
        /// <returns>List of MvUserRoleDto object, which contains the userRoles for
        /// the given user.</returns>
        List<MvUserRoleDto> getMvUserRoleDtoListByUserId(string userId);


        /// <summary>
        /// Fetches the List of users for the role
        /// </summary>
        /// <param name="roleName">roleName</param>
        /// <returns></returns>
        List<string> getMvUsersInRole(string roleName);
        /// <summary>
        /// This returns only active users in the role. The method above returns all users.
        /// </summary>
        List<string> getMvActiveUsersInRole(string roleName);
        /// <summary>
        /// This is a variant of the active-user list used for multi-select user lists.
        /// </summary>
        List<string> getMvActiveUsersInRoleForMultiSelect(string roleName);
        #endregion
    }
}
