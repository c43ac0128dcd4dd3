/*
 * Declares user reads and checks. It returns one user by id, lists and a paged DataSet with a ref
 * total count over the same filters, role lists by account, and internal users by status,
 * location, role or prefix. It also has password validation helpers, a profile image lookup and
 * two update methods.
 */
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMvUserQueryService
    {
        MvUserDto getMvUserDto(string userId);

        /// <summary>
        /// Validates the user described by the SessionContext and returns the outcome as AppErrors.
        /// </summary>
        AppErrors validateUserInfo(SessionContext context);

        List<MvUserDto> getMvUserDtoList(string userId, string userName, int accountNo, string status, string role, string userType, string locid);

        /// <summary>
        /// Takes the same filters as getMvUserDtoList plus paging and sort arguments, and reports
        /// the total through ref totalCount.
        /// </summary>
        DataSet getMvUserDataSet(string userId, string userName, int accountNo, string status, string role, string userType, string locid, int currentIndex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount);

        List<MvUserDto> getMvUserRoleDtoListByCAN(int accountNo);

        /// <summary>
        /// Returns a string-to-string dictionary of internal users for a status.
        /// </summary>
        Dictionary<string, string> getInternalUsersDictionary(string status);

        List<MvUserVo> getMvUserRolesForSecurityReport(string userId, string userStatus, string userType, string userRole, string startDateFrom, string startDateTo, string toDateFrom, string toDateTo);

        List<MvUserDto> getActiveInternalUsersfromLocId(string locId);

        /// <summary>
        /// Returns nothing, so any outcome must reach the caller through the arguments, such as the
        /// AppErrors passed in, or by an exception.
        /// </summary>
        void validateForgotPassword(AppErrors errors, ResetPasswordDto resetPasswordDto);

        /// <summary>
        /// Like validateForgotPassword, but it also takes the SessionContext.
        /// </summary>
        void validateResetPassword(AppErrors errors, ResetPasswordDto resetPasswordDto, SessionContext context);

        /// <summary>
        /// Unlike the two methods above, it builds and returns its own AppErrors from a user id and
        /// password.
        /// </summary>
        AppErrors doPasswordValidation(string UserId, string Password);

        List<MvUserDto> getInternalUsersAutoPopulate(string prefixtest);

        /// <summary>
        /// roles and userStatuses are arrays, so several values of each can be matched at once.
        /// </summary>
        List<MvUserDto> getMvUserDtosByRoles(string[] roles,  string[] userStatuses, string locId);

        List<ListItemVo> getAllMvUserForInternal();

        /// <summary>
        /// Takes a user name, an application type and an MvUserDto and yields a string.
        /// </summary>
        string FetchUserProfileImageDetail(string Uname, string ApplicationType, MvUserDto mvUserDto);

        /// <summary>
        /// Takes a whole MvUserDto and returns nothing.
        /// </summary>
        void updateMvUserDto(MvUserDto mvUserDto);

        /// <summary>
        /// Update PSUserEmail when EAS Sync.
        /// </summary>
        /// <param name="userId">User ID.</param>
        /// <param name="psUserEmail">PS User Email.</param>
        void updatePsUserEmail(string userId, string psUserEmail);
    }
}
