using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// Data-access contract for cash drawer reconciliation records keyed by reconId.
    /// </summary>
    public interface MvCdReconDao
    {
        /// <summary>
        /// Method to insert mvCdRecon
        /// </summary>
        /// <param name="mvCdReconDto"></param>
        void insertMvCdReconDto(MvCdReconDto mvCdReconDto);

        /// <summary>
        /// Method to get mvCdRecon with given input
        /// </summary>
        /// <param name="reconId"></param>
        /// <returns></returns>
        MvCdReconDto getMvCdReconDto(int reconId);
        /// <summary>
        /// Method to update mvCdRecon to the given input
        /// </summary>
        /// <param name="mvCdReconDto"></param>
        void updateMvCdReconDto(MvCdReconDto mvCdReconDto);

        /// <summary>
        /// Method to delete mvCdRecon
        /// </summary>
        /// <param name="reconId"></param>
        void deleteMvCdReconDto(int reconId);

        /// <summary>
        /// Returns the highest-numbered reconciliation for a drawer that is not a deposit.
        /// </summary>
        MvCdReconDto getMaxNonDepMvCdReconDto(int cashDrId);

        MvCdReconDto getByKeyReconId(int reconId);

        MvCdReconDto getMaxNonDepReconDtoForReconAdjust(int cashDrId);
        /// <summary>
        /// Counts drawers for a location in the given status.
        /// </summary>
        int countOpenCashDrawers(string locId, string status);

        MvCdReconDto getMaxReconDtoForChDrId(int cashDrawerId);

        /// <summary>
        /// The payTypes argument is a single string, not an array.
        /// </summary>
        List<ReconcileCashDrawerVO> recocileDiscardDepositVOByTxnTypeStatInd(string transactionType,
            string cdStatusInd, string locId, DateTime busDt, string payTypes);

        List<ReconcileCashDrawerVO> getAdjustDiscardVOsByLocDepId(string locId,
            DateTime busDt, string payTypes, int depositId);

        MvCdReconDto getDtosGivenCartId(int cartId);

        MvCdReconDto getMaxReconDtoForChDrIdForDeposit(int cashDrawerId);

        /// <summary>
        /// method to get CdRecon for Deposit screen
        /// </summary>
        /// <param name="depId"></param>
        /// <returns></returns>
        List<MvCdReconDto> getReconDtoByDepID(int depId);

        /// <summary>
        /// Takes the deposit date as a string, while getMvCdReconListByDepositDate takes DateTime
        /// values.
        /// </summary>
        List<MvCdReconDto> getReconDtoByDate(string depositDt);

        List<MvCdReconDto> getMvCdReconListByDepositDate(DateTime depositDt,DateTime busdate);

        /// <summary>
        /// Takes the cash drawer id as a string.
        /// </summary>
        List<MvCdReconDto> getReconDtoByCshDrwID(string cashDrawerId);

    }
}
