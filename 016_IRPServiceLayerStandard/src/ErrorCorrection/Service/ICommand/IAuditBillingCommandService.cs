/*
 * Declares write operations for audit billing. These generate and recalculate billing, insert and
 * delete correction supplement fee rows, and update vehicle credit records from supplement data.
 * Both billing operations return AppErrors to the caller.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand
{
    public interface IAuditBillingCommandService
    {
        #region  generateAuditBilling
        /// <summary>
        /// Takes separate comment lists per category, fee overrides, a client audit percent and a
        /// restartableMode flag; shippingFee is an int while the other fee amounts are decimal.
        /// </summary>
        AppErrors generateAuditBilling(CorrectionSupplementFeeDto[] correctionSupplementFeeDtos, bool restartableMode, SessionContext irpSessionContext, SupplementDto suppDto, string refundInd, string simpleAudit, EntInvoiceDto entInvDto, List<CommentDtoVO> IMcommentList, List<CommentDtoVO> IcommentList, List<CommentDtoVO> IFcommentList, List<CommentDtoVO> chCommentList, decimal nsfUSDFess, OverrideSupfeeDto overrideSupFeeDto, int shippingFee, McsIrClientAuditPercentDto clientAuditPercentDto, bool auditApprovalF, decimal adjustMailingFee);
        #endregion

        #region reCalculateAuditBilling
        /// <summary>
        /// Receives an existing AppErrors as input and also returns AppErrors.
        /// </summary>
        AppErrors reCalculateAuditBilling(SessionContext context, AppErrors errors, SupplementDto suppDto, EntInvoiceDto entInvDto, OverrideSupfeeDto overrideSupfeeDto, decimal mailingFee, decimal adjMailingFee, bool mailIn, List<CommentDtoVO> IMcommentList, List<CommentDtoVO> IFcommentList, List<CommentDtoVO> IcommentList, string remoteAddr);
        #endregion

        #region insertCorrectionSupplementFee
        void insertCorrectionSupplementFee(CorrectionSupplementFeeDto correctionSupplementFeeDtoInsert);
        #endregion

        #region deleteCorrectionSupplementFee
        /// <summary>
        /// The row key passed here is account, fleet number, expiry year and month, uid and
        /// supplement number.
        /// </summary>
        void deleteCorrectionSupplementFee(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int uid, short suppNbr);
        #endregion

        #region updateMcsIrVehCreditforIntCredit
        void updateMcsIrVehCreditforIntCredit(SupplementDto supplementDto, CorrectionVehicleSupplementDto[] vehicleSupplementDtos);
        #endregion
    }
}
