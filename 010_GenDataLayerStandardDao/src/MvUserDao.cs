/*
 * Declares the data access contract for user records: plain CRUD keyed by a string user id, plus
 * lookups that return DTO lists, ListItemVo lists, a string-to-string dictionary or a paged
 * DataSet. The filters of getMvUserDtoList reappear on getMvUserDataSet.
 */
using System.Collections.Generic;
using System.Data;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo;

namespace GenDataLayer.Standard.Dao
{
    public interface MvUserDao
    {
        void insertMvUserDto(MvUserDto mvUserDto);

        MvUserDto getMvUserDto(string userId);

        void updateMvUserDto(MvUserDto mvUserDto);

        void deleteMvUserDto(string userId);

        List<MvUserDto> getMvUserDtoList(string UserId, string UserName, int accountNo, string status, string role, string userType, string locid);

        List<MvUserDto> getMvUserRoleDtoListByLocID(string locId);

        List<ListItemVo> getAllMvUserForInternal();

        List<MvUserDto> getMvUserRoleDtoListByCAN(int accountNo);

        /// <summary>
        /// Takes the same seven filters as getMvUserDtoList, plus a start index, page size, sort
        /// column and direction. totalCount is passed by ref so a caller can receive the full match
        /// count along with one page.
        /// </summary>
        DataSet getMvUserDataSet(string UserId, string UserName, int accountNo, string status, string role, string userType, string locid, int currentIndex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount);

        Dictionary<string, string> getInternalUsersDictionary(string status);

        List<MvUserVo> getMvUserRolesForSecurityReport(string userId, string userStatus, string userType, string userRole, string startDateFrom, string startDateTo, string toDateFrom, string toDateTo);

        List<MvUserDto> getActiveInternalUsersfromLocId(string locId);

        List<MvUserDto> getInternalUsersAutoPopulate(string prefixtest);

        List<MvUserDto> getMvUserDtosByRoles(string[] roles, string[] userStatuses, string locId);

        void updatePsUserEmail(string userId, string psUserEmail);
    }
}
