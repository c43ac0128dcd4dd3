/*
 * Storage operations for MvDepoDenominationDto rows: single rows are addressed by a four-part key
 * of bill/coin, deposit id, pay type and update count, and lists are fetched per deposit.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    public interface MvDepoDenominationDao
    {
        void insertMvDepoDenominationDto(MvDepoDenominationDto mvDepoDenominationDto);
        MvDepoDenominationDto getMvDepoDenominationDto(string billCoin, int depoId, string payType, short updCnt);
        void updateMvDepoDenominationDto(MvDepoDenominationDto mvDepoDenominationDto);
        void deleteMvDepoDenominationDto(string billCoin, int depoId, string payType, short updCnt);
        List<MvDepoDenominationDto> getMvDepoDenominationDtosByDepId(int Depo_Id);
        /// <summary>
        /// Returns the highest pay sequence number recorded under the given deposit id as an int.
        /// </summary>
        int fetchMaxPaySeqNbrforMvDepositDenomination(int depId);
        /// <summary>
        /// Narrows the per-deposit denomination list to a single pay type string.
        /// </summary>
        List<MvDepoDenominationDto> getDenominationForAdjustDiscardDeposit(int depId, String PayType);
    }
}
