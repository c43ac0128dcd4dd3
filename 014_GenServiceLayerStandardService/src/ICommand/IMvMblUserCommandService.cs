/*
 * Declares one user creation call that takes the user, roles, security data and transaction type,
 * sets the out flag isUserCreated and receives an AppErrors.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using System.Collections.Generic;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMvMblUserCommandService
    {
        void insertUserDetails(MvUserDto mvUserDto, List<MvUserRoleDto> mvUserRoleDtoList, MvUserSecurityDto mvUserSecurityDto, string TransactionType, SessionContext context, out bool isUserCreated, AppErrors errors);
        
    }
    
}
