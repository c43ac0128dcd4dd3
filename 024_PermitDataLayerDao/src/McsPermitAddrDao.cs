/*
 * Declares permit addresses keyed by account number and address uid, with a sequence query, a List
 * per account, a lookup by uid alone and a lookup by account, history uid and address type.
 */
using GenUtil.Dto.OO;
using System;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface McsPermitAddrDao
    {
        int getAddressUIDSeqId();
        void insertMcsPermitAddrDto(McsPermitAddrDto mcsPermitAddrDto);
        /// <summary>
        /// This lookup needs both the account and the uid, while getMcsPermitAddrDtoByUid takes the
        /// uid alone.
        /// </summary>
        McsPermitAddrDto getMcsPermitAddrDto(int accountNbr, int addrUid);
        void updateMcsPermitAddrDto(McsPermitAddrDto mcsPermitAddrDto);
        void deleteMcsPermitAddrDto(int accountNbr, int addrUid);
        List<McsPermitAddrDto> getMcsPermitAddrDtosByAccountNbr(int accountNbr);
        McsPermitAddrDto getAddressDetail(int accountno, int histUid, String addresstype);
        McsPermitAddrDto getMcsPermitAddrDtoByUid(int Uid);
    }
}
