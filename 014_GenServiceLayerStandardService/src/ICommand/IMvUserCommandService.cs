/*
 * Declares user account writes: creating users, resetting passwords, updating users and their
 * security records, and storing registration codes and SSO ids.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System;
using System.Collections.Generic;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMvUserCommandService
    {
        /// <summary>
        /// Two overloads create a user and report through the out flag isUserCreated and the
        /// AppErrors passed in; the second overload also takes a comment list.
        /// </summary>
        void insertUserDetails(SessionContext context, MvUserDto mvUserDto, List<MvUserRoleDto> mvUserRoleDtoList, MvUserSecurityDto mvUserSecurityDto, out bool isUserCreated, AppErrors appErrors);
        /// <summary>
        /// Returns a bool and also takes the remote address; createUpdateUser and
        /// resetPWMvUserSecurityDto return an AppErrors instead.
        /// </summary>
        bool ResetPassword(AppErrors errors, ResetPasswordDto resetPasswordDto, SessionContext context, string remoteAddr);
        void insertUserDetails(SessionContext context, MvUserDto mvUserDto, List<MvUserRoleDto> mvUserRoleDtoList, MvUserSecurityDto mvUserSecurityDto,out bool isUserCreated, List<CommentDtoVO> commentList, AppErrors appErrors);
        AppErrors createUpdateUser(MvUserDto mvUserDto, string userPass, SessionContext context);
        
        void updateUserDetails(MvUserDto mvUserDto, List<MvUserRoleDto> mvUserRoleDtoList, MvUserSecurityDto mvUserSecurityDto, List<CommentDtoVO> commentList, AppErrors appErrors, SessionContext context );
        void updateMvUserDto(MvUserDto mvUserDto);
         AppErrors resetPWMvUserSecurityDto(MvUserSecurityDto mvUserSecurityDto, string UserType, SessionContext sessionContext);
        /// <summary>
        /// Stores a registration code with its expiry time for the named user.
        /// </summary>
        void updateRegistrationCode(string user, string registrationCode, DateTime ssoRegExpTime);
        void updateSsOid(string user, string ssooid, string ssotype);
        
    }
}
