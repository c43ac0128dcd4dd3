/*
 * Declares storing, reading, changing and removing permit contacts as McsPermitContactsDto, keyed
 * by an account number with a contact uid, or by contact uid alone.
 */
#region

using System.Collections.Generic;
using GenUtil.Dto.OO;

#endregion

namespace PermitServiceLayer.Service
{
    public interface McsPermitContactsService
    {
        void insertMcsPermitContactsDto(McsPermitContactsDto mcsPermitContactsDto);

        McsPermitContactsDto getMcsPermitContactsDto(int accountNbr, int contactUid);

        void updateMcsPermitContactsDto(McsPermitContactsDto mcsPermitContactsDto);

        void deleteMcsPermitContactsDto(int accountNbr, int contactUid);

        /// <summary>
        /// Returns a list, so several contacts can match one account number and account uid pair.
        /// </summary>
        List<McsPermitContactsDto> getMcsPermitContactsDtoByAccountUid(int accountNbr, int accountUid);

        McsPermitContactsDto getMcsPermitContactsDtoByContactUid(int contactUid);
    }
}
