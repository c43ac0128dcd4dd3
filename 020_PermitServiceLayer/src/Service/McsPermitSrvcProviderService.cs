/*
 * Declares reads of service provider records by account number, optionally narrowed by a uid, and
 * of customer strings linked to a user id.
 */
#region

using System.Collections.Generic;
using GenUtil.Dto.OO;

#endregion

namespace PermitServiceLayer.Service
{
    public interface McsPermitSrvcProviderService
    {
        List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbr(int accountNbr);

        List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbrUid(int accountNbr, int uid);

        List<string> getCustomerByUserId(string UserId);
    }
}
