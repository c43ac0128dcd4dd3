/*
 * Declares user security reads by user id, as one DTO or a list, and an update of the SSO id and
 * type.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMvUserSecurityQueryService
    {
        MvUserSecurityDto getMvUserSecurityDtoByUserId(string userId);
        List<MvUserSecurityDto> getMvUserSecurityDtos(string userId);

        /// <summary>
        /// Writes SsoOid and SsoType for a user and returns nothing.
        /// </summary>
        void updateSsoOid(string user, string SsoOid, string SsoType);
    }
}
