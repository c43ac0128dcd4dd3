using System.Collections;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand
{
    /// <summary>
    /// Runs payment for error corrections and moves corrected data into the main tables after
    /// payment.
    /// </summary>
    public interface IErrorCorrectionPaymentCommandService
    {
        #region Methods
        /// <summary>
        /// To update Supplement For the scenario supplement
        /// </summary>
        /// <param name="supplementDto"> supplementDto object</param>
        /// <returns>UpdateCount</returns>
        int updateSupplementFor(SupplementDto supplementDto);
        /// <summary>
        /// To Insert SuppFee for supplement
        /// </summary>
        /// <param name="suppFeeDto">suppfeedto object</param>
        /// <returns>inserted count in databse</returns>
        int insertSupplementFee(SuppFeeDto suppFeeDto, SessionContext context);
        /// <summary>
        /// To do the post payment collection
        /// </summary>
        /// <param name="financialTransId">Financial Transaction ID</param>
        /// <param name="supplementDto">supplement Dto</param>
        /// <param name="irpSessionContext">Session Context</param>
        /// <returns>application error instance</returns>
        AppErrors doPostPaymentCollection(int financialTransId, SupplementDto supplementDto, SessionContext irpSessionContext, string invoiceNo, string baseJuris, bool isCallingFromEnterprise, System.DateTime phxPaymentDt,int cashDrID);
        #region doPrePayment
        /// <summary>
        /// To do PrePayment
        /// </summary>
        /// <param name="irpSessionContext">session context</param>
        /// <param name="supplementDto">supplement dto</param>
        /// <param name="suppFeeDtos">supplement fee dto array</param>
        /// <param name="receiptDt">receipt date</param>
        /// <returns>PrePaymentResponseDto</returns>
        PrePaymentResponseDto doPrePayment(SessionContext irpSessionContext, SupplementDto supplementDto, CorrectionSupplementFeeDto[] suppFeeDtos, System.DateTime receiptDt, bool isCallingFromEnterprise, Hashtable enterpriseData, string setAppealFlg, decimal netDue, List<MvSrvcTransFeeDto> mvSrvcTransFeedtoList);
        #endregion
        /// <summary>
        /// These transfers move corrected mileage, vehicles, fees and fleets into the main tables,
        /// so run them only once payment has been created.
        /// </summary>
        void transferAuditMlgDataToMlgAfterPayment(SessionContext irpSessionContext);
        void transferCorMlgDataToMlgAfterPayment(SessionContext irpSessionContext);
        void transferVehicleAfterPayment(SessionContext irpSessionContext, string remoteAddr);
        void transferFeeInfoAfterPayment(SessionContext irpSessionContext, string operationLevel);
        /// <summary>
        /// Used by the undo path in place of the normal vehicle transfer.
        /// </summary>
        void transferVehicleAfterPaymentForUndo(SessionContext irpSessionContext);
        void transferFleetAfterPayment(SessionContext irpSessionContext, bool isFlCvorUpdate);
        /// <summary>
		/// To transfer records from MCS_IR_COR_WEIGHT to MCS_IR_WEIGHT after payment is generated.
		/// </summary>
		/// <param name="irpSessionContext">IRP session context</param>
        void transferCorWeightDataToWeightAfterPayment(SessionContext irpSessionContext);
        /// <summary>
        /// oldVehId names the vehicle removed when a correction is undone.
        /// </summary>
        void deleteVehicleForErrorCorrectionUndo(SessionContext irpSessionContext, int oldVehId);
        /// <summary>
        /// setting TVR ids in GENF_CHRG_ASMT.FIN_RCPT_ID fileld when transaciton is processed 
        /// </summary>
        /// <param name="irpSessionContext">irp session context</param>
        void assignTvr(SessionContext irpSessionContext);

        #endregion
    }
}
