/*
 * Declares data access for user security rows keyed by user id plus password effective timestamp,
 * so getMvUserSecurityDtos can return several rows per user. Two narrow updates set only a
 * registration code with its expiry, or an SSO id with its type.
 */
using System;
using System.Collections.Generic;

using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface MvUserSecurityDao
    {
        void insertMvUserSecurityDto(MvUserSecurityDto mvUserSecurityDto, string UserType);

        MvUserSecurityDto getMvUserSecurityDto(DateTime passwordEffTs, string userId);

        List<MvUserSecurityDto> getMvUserSecurityDtos(string userId);

        void updateMvUserSecurityDto(MvUserSecurityDto mvUserSecurityDto);

        void deleteMvUserSecurityDto(DateTime passwordEffTs, string userId);

        MvUserSecurityDto getMvUserSecurityDtoByUserId(string userId);

        void updateRegistrationCode(string user, string registrationCode, DateTime ssoRegExpTime);

        void updateSsoOid(string user, string SsoOid, string SsoType);
    }
}
