using System.Collections.Generic;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery
{
    /// <summary>
    /// Reads and checks audit fee adjustments and client audit percentages.
    /// </summary>
    public interface IAuditFeeAdjustmentQueryService
    {
        #region getAuditFeeAdjustmentDtos
        /// <summary>
        ///  To getAuditFeeAdjustmentDtos
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="flNbr"></param>
        /// <param name="flExpCcYy"></param>
        /// <param name="flExpMm"></param>
        /// <param name="supNbr"></param>
        /// <returns></returns>
        List<McsIrAuditFeeAdjustmentDto> getAuditFeeAdjustmentDtos(int accountNbr, short flNbr, short flExpCcYy, short flExpMm, short supNbr);
        #endregion

        #region getFeeAdjustmentVos
        /// <summary>
        ///  To getFeeAdjustmentVos
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="flNbr"></param>
        /// <param name="flExpCcYy"></param>
        /// <param name="flExpMm"></param>
        /// <param name="supNbr"></param>
        /// <returns></returns>
        List<FeeAdjustmentVo> getFeeAdjustmentVos(int accountNbr, short flNbr, short flExpCcYy, short flExpMm, short supNbr);
        #endregion

        #region getMcsIrClientAuditPercentDto
        /// <summary>
        ///  To  getMcsIrClientAuditPercentDto
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="flNbr"></param>
        /// <param name="flExpCcYy"></param>
        /// <param name="flExpMm"></param>
        /// <param name="supNbr"></param>
        /// <returns></returns>
        McsIrClientAuditPercentDto getMcsIrClientAuditPercentDto(int accountNbr, short flNbr, short flExpCcYy, short flExpMm, short supNbr);
        #endregion

        #region getAuditFeeAdjustmentDtos
        /// <summary>
        /// To get ClientAuditPercentDto
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="flNbr"></param>
        /// <param name="flExpCcYy"></param>
        /// <param name="flExpMm"></param>
        /// <param name="supNbr"></param>
        /// <returns></returns>
        List<McsIrClientAuditPercentDto> getClientAuditPercentDtos(int accountNbr, short flNbr, short flExpCcYy, short flExpMm, short supNbr);
        #endregion

        #region validateFeeAdjustmentVos

        /// <summary>
        /// Check the adjustments here before calling insertToAuditFeeAdjustment.
        /// </summary>
        AppErrors validateFeeAdjustmentVos(List<FeeAdjustmentVo> feeAdjustmentVos);
        #endregion

        #region convert FeeAdujustmentVO to AuditFeeAdjustment Dto

        /// <summary>
        /// Uses the session context for the fields that come from the user.
        /// </summary>
        McsIrAuditFeeAdjustmentDto convertFeeAdjustmentVoToAuditFeeAdjustmentDto(FeeAdjustmentVo feeAdjustmentVo, SessionContext context);
        #endregion
    }
}
