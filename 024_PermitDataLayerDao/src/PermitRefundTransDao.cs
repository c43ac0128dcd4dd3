using GenUtil.Dto;
using GenUtil.Dto.OO;
using System;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// Refund transactions, keyed by refund transaction id and linked to a financial transaction.
    /// </summary>
    public interface PermitRefundTransDao
    {
        /// <summary>
        /// Returns an int, unlike the void inserts on the other interfaces.
        /// </summary>
        int insertRefund(McsRefundTransDto refundTransDto);

        void updateRefund(McsRefundTransDto refundTransDto);

        McsRefundTransDto getRefund(int refundTransId);

        /// <summary>
        /// The query dto carries the criteria to match.
        /// </summary>
        McsRefundTransDto[] findRefunds(McsRefundTransDto query);

        bool remove(int refundTransId);

        /// <summary>
        /// Supplies a refund transaction id for a new refund.
        /// </summary>
        int getNewRefundTransId();

        McsRefundTransDto[] getRefundDetailForInquiry(int financialTransId);

        //  This method is used to get the refundTransdto information with specifice permit type and refund status
        McsRefundTransDto[] getRefundInfoForApplnTypeAndStatus(string ApplicationType, string RefundStatus);

        //        updateRefundTransDtos
        bool updateRefundTransDtos(McsRefundTransDto[] refundTransDtosFinal);

        /// <summary>
        /// Batch update used once the refund register has been generated.
        /// </summary>
        bool updateRefundTransDtosPostRegisterGeneration(McsRefundTransDto[] refundTransDtos);

        //getRefundDetailForBatchProcess
        McsRefundTransDto[] getRefundDetailForBatchProcess(int financialTransId);

        #region Order Confirmation
        /// <summary>
        /// Refunds for the given run date, used for order confirmation.
        /// </summary>
        McsRefundTransDto[] getRefundTrans(DateTime RunDate);
        #endregion Order Confirmation
        #region Refund Request Print
        //Method to Get Refund Request Print Detail
        McsRefundTransDto[] getRefundDetailForIRP(DateTime RunDate);
        //Method to get Refund Request Print Vehicle Detail
        McsRefundTransDto[] getRefundDetailForIRPVehicle(DateTime RunDate);

        #endregion

        /// <summary>
        /// Supplies a new refund register sequence id.
        /// </summary>
        int getNewRefundRegSeqId();

        /// <summary>
        /// Batch update for the refund denial letter run.
        /// </summary>
        bool updateRefundTransDtosForRefundDenialLetter(McsRefundTransDto[] refundTransDtosFinal);

        McsRefundTransDto[] getRefundDetailForLedger(int financialTransId);
    }
}
