/*
 * Data-access contract for roles. Roles are read by int id or by name and inserted or updated as
 * DTOs, and changes go to a history table with its own int sequence. No delete member is declared.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface MvRoleDao
    {
        /// <summary>
        /// Returns plain role strings for a jurisdiction rather than DTOs.
        /// </summary>
        List<string> getRolesinApp(string baseJuris);
        List<MvRoleDto> getMvRoleDtoListForInquiry(string roleName, string roleDesc);
        void insertMvRoleDto(MvRoleDto mvRoleDto);
        MvRoleDto getMvRoleDtoByName(string roleName);
        void updateMvRoleDto(MvRoleDto mvRoleDto);
        MvRoleDto getMvRoleDto(int roleId);
        void insertMvRoleDtoHist(MvRoleHistDto mvRoleDto);
        int getMvRoleUidSeq();
        /// <summary>
        /// Returns a history DTO built for a role id, which can then be passed to
        /// insertMvRoleDtoHist.
        /// </summary>
        MvRoleHistDto getMvRoleDtoForHist(int roleId);
        List<MvRoleDto> getMvRoleDtoList();
    }
}
