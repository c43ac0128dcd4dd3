/*
 * Records card gateway responses and runs the follow-up steps for a web card payment: settling it
 * after checkout, or refunding it on cancellation. The settle flow loads the stored response row
 * for the transaction and queries the payment. If the query succeeds it settles the payment, then
 * writes the outcome onto the web payment and saves both records. A setting chooses whether every
 * query, settle, void and refund call goes through the CPS service or through the MPG calls, which
 * need an app code chosen from the program area. The cancel flow takes the program area from the
 * first linked invoice, or from escrow details when there is none. It requests a credit or refund
 * and marks the web payment cancelled only when no errors come back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using EntDataLayer.Standard.dao;
using Newtonsoft.Json;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Unity.Injection;
using static Utility.Standard.Util.Constants;
using System.Net.Mail;
using GenDataLayer.Standard.Dao;
using EntUICOutbound.Standard.Service.ICommand;
using EntUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC.LCS;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class PaymentCommandService : IPaymentCommandService
    {

        /// <summary>
        /// Stamps both timestamps, and both user ids when the session user id is not blank, then
        /// inserts the row; with a blank user id the user fields keep whatever the caller set. Any
        /// failure is logged and rethrown with the original exception as the inner one.
        /// </summary>
        public void insertMcsOnMpgResponse(McsOnMpgResponseDto mcsOnMpgResponseDto, SessionContext context)
        {
            logger.info("Entering in PaymentCommandService.insertMcsOnMpgResponse()");
            // Taken before the try block, so LastUpdTs and CreateTs come from two separate clock
            // reads and can differ slightly.
            DateTime updateTime = DateTime.Now;
            try
            {
                mcsOnMpgResponseDto.LastUpdTs = updateTime;
                mcsOnMpgResponseDto.CreateTs = DateTime.Now;
                if (!StringUtil.isEmptyTrim(context.UserId))
                {
                    mcsOnMpgResponseDto.LastUpdUserid = context.UserId;
                    mcsOnMpgResponseDto.CreateUserid = context.UserId;
                }
                _mcsOnMpgResponseDao.insertMcsOnMpgResponseDto(mcsOnMpgResponseDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while updating PaymentCommandService.insertMcsOnMpgResponse() into database.", ex);
                throw new Exception("Exception while updating PaymentCommandService.insertMcsOnMpgResponse() from into." + ex.Message, ex);
            }
            logger.info("Exiting in PaymentCommandService.insertMcsOnMpgResponse()");
        }

        public McsOnMpgResponseDto getMcsOnMpgResponseDto(string TransactionId)
        {
            logger.info("Entering in PaymentCommandService.getMcsOnMpgResponseDto()");
            try
            {
                // Failures here are wrapped and rethrown the same way as in the insert.
                return _mcsOnMpgResponseDao.getMcsOnMpgResponseDto(TransactionId); ;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while getting PaymentCommandService.getMcsOnMpgResponseDto() into database.", ex);
                throw new Exception("Exception while getting PaymentCommandService.getMcsOnMpgResponseDto() from into." + ex.Message, ex);
            }
        }

        /// <summary>
        /// Query mpg payment and settle mpg payment.
        /// </summary>
        public bool updateWebPaymentForgQueryPaymentTransactionAndSettlePreAuth(SessionContext context, MvWebPayDto webPayDto)
        {
            // Becomes true only when both the query and the settlement report SUCCESS.
            bool result = false;
            // This stored row is the object that the query and settle calls fill in, and it is
            // written back at the end whatever the outcome.
            McsOnMpgResponseDto mcsOnMpgResponseDto = getMcsOnMpgResponseDto(webPayDto.TransactionId);
            // The web payment is saved before any gateway call, and again once its status has been
            // decided.
            updateMvWebPay(webPayDto, context);
            mcsOnMpgResponseDto.ConfirmationNbr = webPayDto.Auth;
            // The encoded message comes from the session's CurrentData2, or is empty when that is
            // null. It is cleared on the next line so a later request in the same session cannot
            // pick it up.
            mcsOnMpgResponseDto.EncodedMessage = context.CurrentData2?.ToString() ?? string.Empty;
            context.CurrentData2 = null;
            bool transactionSettlementSuccess = false;

            List<MvInvPayDto> invPayDtoList = _MvInvPayDao.getInvPayDtosGivenPayRefId(webPayDto.PayRefId);
            // The invoice behind the first linked invoice payment supplies the program area and
            // the CPS client id.
            var invDto = _EntInvoiceQueryService.fetchInvDtls(StringUtil.ConvertToInt(invPayDtoList.FirstOrDefault().InvId));
            string appCode = string.Empty;
            if (UtilSettings.CpsPaymentEnabled)
            {
                string cpsClientId = _webUserCardPaymentQueryService.setCpsClientId(invDto, webPayDto);
                mcsOnMpgResponseDto = _webUserCardPaymentCommandService.queryCpsPayment(mcsOnMpgResponseDto, context, cpsClientId);

            }
            else
            {
                //Determining app code as IRP and O/O use different app codes.
                if (invDto.ProgramArea.Contains("IRP"))
                {
                    // IRP is checked first, so an area containing both markers gets the IRP code;
                    // an area with neither leaves appCode empty.
                    appCode = UtilSettings.IRPAppCodeForMPG;
                }
                else if (invDto.ProgramArea.Contains("O/O"))
                {
                    appCode = UtilSettings.OOAppCodeForMPG;
                }
                mcsOnMpgResponseDto = _webUserCardPaymentCommandService.updateQueryPaymentTransaction(mcsOnMpgResponseDto, appCode);
            }

            // Settlement is tried only when the query's Result2 is SUCCESS, compared without
            // regard to case. Otherwise the flow drops to the decline branch.
            if (StringUtil.equalsIgnoreCaseOr(mcsOnMpgResponseDto.Result2, "SUCCESS"))
            {
                if (UtilSettings.CpsPaymentEnabled)
                {
                    string cpsClientId = _webUserCardPaymentQueryService.setCpsClientId(invDto, webPayDto);
                    mcsOnMpgResponseDto = _webUserCardPaymentQueryService.settleCpsPayment(mcsOnMpgResponseDto, context, cpsClientId);
                }
                else
                {
                    mcsOnMpgResponseDto = _webUserCardPaymentQueryService.SettlePreAuth(mcsOnMpgResponseDto, context, appCode);
                }
                // Result3 carries the settlement outcome, separate from the query outcome in
                // Result2.
                transactionSettlementSuccess = StringUtil.equalsIgnoreCaseOr(mcsOnMpgResponseDto.Result3, "SUCCESS");
            }

            if (transactionSettlementSuccess)
            {
                // V marks a settled payment, and the card details from the gateway replace those
                // on the web payment.
                webPayDto.PayStatInd = "V";
                webPayDto.CcMaskNbr = mcsOnMpgResponseDto.CardNbr;
                webPayDto.Auth = mcsOnMpgResponseDto.AuthCd;
                // Maps both the long gateway name and the short code to one two-letter code; for
                // example, MASTERCARD and MC both become MC. Keys are matched case-sensitively,
                // and any other value gives an empty card type.
                Dictionary<string, string> cardTypes = new Dictionary<string, string>() { { "VISA", "VI" }, { "VI", "VI" },
                    { "AMEX", "AX" }, { "AX", "AX" }, { "MASTERCARD", "MC" }, { "MC", "MC" },
                    { "DEBITMASTERCARD", "MD" }, { "MD", "MD" },
                    { "VISADEBIT", "PV" }, { "PV", "PV" } };
                webPayDto.CardType = cardTypes.TryGetValue(mcsOnMpgResponseDto.CardType, out string result2) ? result2 : string.Empty;
                webPayDto.ReceiveTs = DateTime.Now;
                webPayDto.WorkstationId = mcsOnMpgResponseDto.TerminalId;
                result = true;
            }
            else
            {
                // Only the CPS path voids the payment after a failed query or settlement; the MPG
                // path just records the decline.
                if (UtilSettings.CpsPaymentEnabled)
                {
                    string cpsClientId = _webUserCardPaymentQueryService.setCpsClientId(invDto, webPayDto);
                    _webUserCardPaymentCommandService.voidCpsPayment(mcsOnMpgResponseDto, context, cpsClientId);
                }
                // D marks a declined payment; the masked card number is still kept.
                webPayDto.PayStatInd = "D";
                webPayDto.CcMaskNbr = mcsOnMpgResponseDto.CardNbr;
            }
            updateMvWebPay(webPayDto, context);

            _mcsOnMpgResponseDao.updateMcsOnMpgResponseDto(mcsOnMpgResponseDto);
            return result;


        }

        public AppErrors cancelMPGPaymentforWebUser(MvWebPayDto mvWebPayDto, SessionContext context)
        {
            AppErrors appError = new AppErrors();
            MvCustCrEscrowDto mvCustCrEscrowDto;
            McsOnMpgResponseDto mcsOnMpgResponseDto = getMcsOnMpgResponseDto(mvWebPayDto.TransactionId);
            List<MvInvPayDto> invPayDtoList = _MvInvPayDao.getInvPayDtosGivenPayRefId(mvWebPayDto.PayRefId);
            // When no invoice is linked to the payment, invDto stays null and the escrow path
            // below supplies the program area.
            var firstInvPay = invPayDtoList.FirstOrDefault();
            var invDto = firstInvPay == null ? null : _EntInvoiceQueryService.fetchInvDtls(StringUtil.ConvertToInt(firstInvPay.InvId));
            string appCode = string.Empty;
            string feeCode = string.Empty;
            string appType = string.Empty;
            if (invDto == null)
            {
                // Escrow is looked up by the financial transaction id with 0 as the first
                // argument. A null result leaves appType null, which ends in the GEN1478 error
                // below.
                mvCustCrEscrowDto = _MvCustCrEscrowDao.getEscrowDetailsForCancelCC(0, mvWebPayDto.FinTransId);
                appType = mvCustCrEscrowDto?.AppType.ToString();
            }
            else
            {
                appType = invDto.ProgramArea;
            }
            if (!string.IsNullOrEmpty(appType))
            {
                if (appType.Contains("IRP"))
                {
                    // Pay type CI gives fee code 0303 and UI gives 0309; UI wins if both appear
                    // because it is checked second. Neither leaves the fee code empty.
                    if (mvWebPayDto.PayType.Contains("CI"))
                    {
                        feeCode = "0303";
                    }
                    if (mvWebPayDto.PayType.Contains("UI"))
                    {
                        feeCode = "0309";
                    }

                    appCode = UtilSettings.IRPAppCodeForMPG;
                }
                else if (appType.Contains("O/O"))
                {
                    // O/O payments use fee code 0308 regardless of pay type.
                    feeCode = "0308";
                    appCode = UtilSettings.OOAppCodeForMPG;
                }
                if (UtilSettings.CpsPaymentEnabled)
                {
                    // On the escrow path invDto is null here, so the client id is derived with no
                    // invoice.
                    string cpsClientId = _webUserCardPaymentQueryService.setCpsClientId(invDto, mvWebPayDto);
                    appError = _webUserCardPaymentCommandService.creditCpsPayment(mcsOnMpgResponseDto, context, cpsClientId);
                }
                else
                {
                    appError = _webUserCardPaymentCommandService.getRefundForMPGCancellation(mcsOnMpgResponseDto, context, feeCode, appCode);
                }
                // The cancellation counts as done only when no errors are extracted. Status U is
                // then saved through updateMvWebPay and also directly through the DAO.
                if (AppUtil.extractErrors(appError) == null)
                {
                    mvWebPayDto.PayStatInd = "U";
                    updateMvWebPay(mvWebPayDto, context);
                    _MvWebPayDao.updateMvWebPayDto(mvWebPayDto);

                }
            }
            else
            {
                // Without a program area no refund is attempted, and only this error is returned.
                appError.addAppError(new AppError(UtilSettings.ErrorMessages("GEN1478")));
            }
            return appError;
        }
    }
}
