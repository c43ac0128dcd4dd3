/*
 * Declares permit contacts keyed by account number and contact uid, with a sequence query, a List
 * by account and account uid, and a lookup by contact uid alone.
 */
using GenUtil.Dto.OO;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface McsPermitContactsDao
    {
        void insertMcsPermitContactsDto(McsPermitContactsDto mcsPermitContactsDto);
        McsPermitContactsDto getMcsPermitContactsDto(int accountNbr, int contactUid);
        void updateMcsPermitContactsDto(McsPermitContactsDto mcsPermitContactsDto);
        void deleteMcsPermitContactsDto(int accountNbr, int contactUid);
        int getContactUidSeqId();
        /// <summary>
        /// Takes accountNbr and accountUid, not contactUid, and returns a List.
        /// </summary>
        List<McsPermitContactsDto> getMcsPermitContactsDtoByAccountUid(int accountNbr, int accountUid);
        McsPermitContactsDto getMcsPermitContactsDtoByContactUid(int contactUid);
    }
}
