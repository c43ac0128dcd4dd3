/*
 * Data access for MvEVREVANGlDistDto rows, whose single-row key has five parts: financial
 * transaction, GL code, session number, service fee type and service transaction id. Rows can also
 * be listed by cash drawer id, deposit id or financial transaction, and updated in bulk by cash
 * drawer or by deposit.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    public interface MvEVREVANGlDistDao
    {
        void insertMvEvrevanGlDistDto(MvEVREVANGlDistDto mvEvrevanGlDistDto);
        MvEVREVANGlDistDto getMvEvrevanGlDistDto(int financialTrans, String glCd, int sessionNbr, String srvcFeeType, int srvcTransId);
        void updateMvEvrevanGlDistDto(MvEVREVANGlDistDto mvEvrevanGlDistDto);
        void deleteMvEvrevanGlDistDto(int financialTrans, String glCd, int sessionNbr, String srvcFeeType, int srvcTransId);
        List<MvEVREVANGlDistDto> getMvEvrevanGlDistDtosByCashDrId(int cashDrId);
        /// <summary>
        /// The bulk update writes one sent reference id, timestamp, user id and office id onto the
        /// rows matched by the cash drawer id.
        /// </summary>
        void updateMvEvrevanGlDistDtosByCashDrId(int sentReferenceId, DateTime lastUpdTs, String lastUpdUserId, String officeId, int cashDrId);
        List<MvEVREVANGlDistDto> getMvEvrevanGlDistDtosByDepositId(int depositId);
        /// <summary>
        /// Same bulk stamp as the cash-drawer version, but matched by deposit id.
        /// </summary>
        void updateMvEvrevanGlDistDtosByDepositId(int sentReferenceId, DateTime lastUpdTs, String lastUpdUserId, String officeId, int depositID);
        List<MvEVREVANGlDistDto> getMvEvrevanGlDistDtosByFinancialTrans(int financialTrans);
    }
}
