/*
 * Data-access contract for application-role rows keyed by app id and role id, with a history
 * insert and an int sequence fetch next to the CRUD members.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface MvAppRoleDao
    {
        void insertMvAppRoleDto(MvAppRoleDto mvAppRoleDto);
        MvAppRoleDto getMvAppRoleDto(string appId, int roleId);
        void updateMvAppRoleDto(MvAppRoleDto mvAppRoleDto);
        void deleteMvAppRoleDto(string appId, int roleId);
        /// <summary>
        /// Filters by role id alone, so it can return several rows across app ids.
        /// </summary>
        List<MvAppRoleDto> getMvAppRoleDtoList(int roleId);
        void insertMvAppRoleDtoHist(MvAppRoleHistDto mvAppRoleDto);
        int getMvAppRoleUidSeq();
    }
}
