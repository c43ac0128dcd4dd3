/*
 * Declares data access for user role assignments, whose get and delete take a composite of
 * effective date, location id, role id and user id. Role history rows are written through
 * insertMvUserRoleHistDto and read back per user, and getMvUserRoleUidSeq returns an int.
 */
using System;
using System.Collections.Generic;

using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface MvUserRoleDao
    {
        void insertMvUserRoleDto(MvUserRoleDto mvUserRoleDto);

        MvUserRoleDto getMvUserRoleDto(DateTime cdEffDt, string locId, int roleId, string userId);

        void updateMvUserRoleDto(MvUserRoleDto mvUserRoleDto);

        void deleteMvUserRoleDto(DateTime cdEffDt, string locId, int roleId, string userId);

        List<MvUserRoleDto> getMvUserRoleDtoListByUserId(string userId);

        MvUserRoleDto getUserRoleByUserIdLocIdEffDt(string userId, string locId, DateTime cdEffDt);

        MvUserRoleDto getUserRoleByUserId(string userId);

        List<string> getMvUsersInRole(string roleName);

        void insertMvUserRoleDtoHist(MvUserRoleHistDto mvUserRoleHistDto);

        int getMvUserRoleUidSeq();

        List<MvUserRoleHistDto> getMvUserRoleHistDtoLIst(string userId);
    }
}
