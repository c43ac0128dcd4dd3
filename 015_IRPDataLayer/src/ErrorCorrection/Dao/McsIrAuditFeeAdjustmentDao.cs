/*
 * Declares create, read, update and delete operations on McsIrAuditFeeAdjustmentDto rows keyed by
 * account, fleet, expiry year and month, supplement number, adjustment reason and jurisdiction.
 * The single-row get and delete take the full key. The two list getters take only the first five
 * parts, and getAuditFeeAdjustmentDto drops adjustmentReason.
 */
using Utility.Standard.Dto.Errorcorrection;
using System;
using System.Data.SqlClient;
using Utility.Standard.Vo;
using System.Collections.Generic;
namespace IRPDataLayer.ErrorCorrection.Dao
{
    public interface McsIrAuditFeeAdjustmentDao
    {
        void insertMcsIrAuditFeeAdjustmentDto(McsIrAuditFeeAdjustmentDto mcsIrAuditFeeAdjustmentDto);
        McsIrAuditFeeAdjustmentDto getMcsIrAuditFeeAdjustmentDto(int accountNbr, short flNbr, short flExpCcyy, short flExpMm, short supNbr,string adjustmentReason,String jur);
        void updateMcsIrAuditFeeAdjustmentDto(McsIrAuditFeeAdjustmentDto mcsIrAuditFeeAdjustmentDto);
        void deleteMcsIrAuditFeeAdjustmentDto(int accountNbr, short flNbr, short flExpCcyy, short flExpMm, short supNbr, string adjustmentReason, String jur);
        List<McsIrAuditFeeAdjustmentDto> getAuditFeeAdjustmentDtos(int accountNbr, short flNbr, short flExpCcYy, short flExpMm, short supNbr);
        /// <summary>
        /// Omits adjustmentReason yet returns one DTO rather than a list.
        /// </summary>
        McsIrAuditFeeAdjustmentDto getAuditFeeAdjustmentDto(int accountNbr, short flNbr, short flExpCcYy, short flExpMm, short supNbr, string jur);
        /// <summary>
        /// Has the same parameter list as getAuditFeeAdjustmentDtos, so only the method name
        /// selects between the two.
        /// </summary>
        List<McsIrAuditFeeAdjustmentDto> getNewlyAddedAuditFeeAdjustmentDtos(int accountNbr, short flNbr, short flExpCcYy, short flExpMm, short supNbr);
    }
}
