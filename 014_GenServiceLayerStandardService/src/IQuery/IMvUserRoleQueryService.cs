/*
 * Declares user role reads by user id: all roles, the role at a location and effective date, a
 * single role, role history, and the user ids in a named role.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMvUserRoleQueryService
    {
        List<MvUserRoleDto> getMvUserRoleDtoListByUserId(string userId);

        /// <summary>
        /// Narrows by locId and an effective date, where getUserRoleByUserId takes the user id
        /// only.
        /// </summary>
        MvUserRoleDto getUserRoleByUserIdLocIdEffDt(string userId, string locId, DateTime cdEffDt);

        MvUserRoleDto getUserRoleByUserId(string userId);

        /// <summary>
        /// Goes from a role name to a list of user id strings, the reverse of the other lookups.
        /// </summary>
        List<string> getMvUsersInRole(string roleName);

        /// <summary>
        /// Gets the user role history audits.
        /// </summary>
        /// <param name="userId">User Id</param>
        /// <returns>MvUserRoleHistDto</returns>
        List<MvUserRoleHistDto> getMvUserRoleHistDtoList(string userId);
    }
}
