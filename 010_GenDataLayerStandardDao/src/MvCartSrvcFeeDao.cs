/*
 * Data-access contract for cart service fee rows. Rows are found by invoice and cart ids, by fee
 * name plus service transaction id, or in batches through int arrays. Some members return ids,
 * maximums or a fee-name-to-amount dictionary rather than DTOs.
 */
using Utility.Standard.Dto.Enterprise;
using System.Collections.Generic;

namespace GenDataLayer.Standard.Dao
{
    public interface MvCartSrvcFeeDao
    {
        void insertMvCartSrvcFeeDto(MvCartSrvcFeeDto mvCartSrvcFeeDto);
        /// <summary>
        /// Parameterless overload. Calls passing a fee name and transaction id resolve to the other
        /// getMvCartSrvcFeeDto.
        /// </summary>
        MvCartSrvcFeeDto getMvCartSrvcFeeDto();
        void updateMvCartSrvcFeeDto(MvCartSrvcFeeDto mvCartSrvcFeeDto);
        /// <summary>
        /// Also parameterless. The two-argument deleteMvCartSrvcFeeDto is chosen only when both
        /// arguments are given.
        /// </summary>
        void deleteMvCartSrvcFeeDto();
        void updateMvCartSrvcFeeStatus(int srvcTransId);
        MvCartSrvcFeeDto getMvCartSrvcFeeDtoByInvIdCartId(int invId, int cartId);
        void deleteMvCartSrvcFeeDtoByInvIdCartId(int invId, int cartId);
        MvCartSrvcFeeDto getMvCartSrvcFeeDto(string srvcTransFeeNm, int srvcTransId);
        void deleteMvCartSrvcFeeDto(string srvcTransFeeNm, int srvcTransId);
        List<MvCartSrvcFeeDto> getBySrvcTransId(int srvcTransId);
        /// <summary>
        /// Returns a Dictionary keyed by string, so each key appears once, paired with a decimal
        /// amount.
        /// </summary>
        Dictionary<string, decimal> getConsumedMvCartSrvcFees(int invId);
        List<int> getSrvcTransIdByCartId(int cartId);
        int getMaxSrvcTransIdByInvId(int invId);
        int getMaxCartIdBySrvcTransId(int transId);
        /// <summary>
        /// Takes an array of invoice ids so one call covers several invoices.
        /// </summary>
        List<MvCartSrvcFeeDto> getMvCartSrvcFeesByMaxSrvcTransId(int[] invIds);
        /// <summary>
        /// Takes an array of cart ids and returns a flat list.
        /// </summary>
        List<MvCartSrvcFeeDto> getMvCartSrvcFeesBycartIds(int[] cartIds);
    }
}
