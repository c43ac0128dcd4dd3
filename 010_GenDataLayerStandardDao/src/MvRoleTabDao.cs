/*
 * Data-access contract for role-to-tab rows keyed by role id and tab id, with history, an int
 * sequence, a report query and a bool access check.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface MvRoleTabDao
    {
        void insertMvRoleTabDto(MvRoleTabDto mvRoleTabDto);
        MvRoleTabDto getMvRoleTabDto(int roleId, int tabId);
        void updateMvRoleTabDto(MvRoleTabDto mvRoleTabDto);
        void deleteMvRoleTabDto(int roleId, int tabId);
        List<MvRoleTabDto> getMvRoleTabDtoList(int roleId);
        void insertMvRoleTabDtoHist(MvRoleTabHistDto mvRoleTabDto);
        int getMvRoleTabUidSeq();
        /// <summary>
        /// Takes roleId as a string, unlike the int role ids used by the other members.
        /// </summary>
        List<CdRoleTabVo> getRoleTabsForRolesFunctionsReport(string roleId);
        /// <summary>
        /// Returns a bool for a user id and tab text, working the same way as
        /// isFunctionAssignedToUser.
        /// </summary>
        bool isTabAssignedToUser(string userId, string tabTxt);
    }
}
