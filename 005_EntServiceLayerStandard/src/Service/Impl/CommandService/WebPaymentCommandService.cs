/*
 * Handles the command side of web card payments. It writes and updates web payment rows, one
 * parent MvWebPay record with child rows. It asks the UIC connector for a payment token, finds a
 * payment's outcome by its token, and posts mobile payments through OPCPaymentCollection. A batch
 * entry point reads the web payments for a run date, checks the web user's business day and cash
 * drawers, re-checks each payment's status, rebuilds a payment collection model and writes the
 * payment tables. It then generates credentials, writes fixed-width text reports and emails any
 * skipped records. The SessionContext object is shared and changed along the way (CartId,
 * AppErrors, InvoiceNbrs, user and location fields), so the order of calls matters: parent insert,
 * child insert, token request, status check, then posting.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.ICommand;
using EntUICOutbound.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Dto.UIC.WebPay;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using ErrorMessages = Utility.Standard.Util.Constants.ErrorMessages;
using CartStatus = Utility.Standard.Util.Constants.CartStatus;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Keeps no per-payment state in fields; everything for one payment travels in the
    /// SessionContext and DTOs that callers pass in, which the methods change in place.
    /// </summary>
    public class WebPaymentCommandService : IWebPaymentCommandService
    {
        private readonly MobileServiceUtil _mobileServiceUtil;
        /// <summary>
        /// Each service instance creates its own logger tagged with this type; it is the only field
        /// that is not an injected collaborator.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(WebPaymentCommandService));
        private readonly IPaymentQueryService _paymentQueryService;
        private readonly IPaymentCommandService _paymentCommandService;
        private readonly MvWebPayDao _MvWebPayDao;
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly ICartQueryService _CartQueryService;
        private readonly IIRPQueryService _irpQueryService;
        private readonly IIRPCommandService _irpCommandService;
        private readonly MvBusinessDayDao _mvBusinessDayDao;
        private readonly MvCashDrDao _mvCashDrDao;
        private readonly MvInvPayDao _MvInvPayDao;
        private readonly CdLocationDao _CdLocationDao;
        private readonly ICdLocationQueryService _CdLocationQueryService;
        private readonly ICdTabQueryService _CdTabQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IEntInvoiceQueryService _EntInvoiceQueryService;
        private readonly MvCartDao _MvCartDao;
        private readonly IWebPaymentQueryService _webPaymentQueryService;
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly MvUserDao _MvUserDao;
        private readonly MvUserRoleDao _MvUserRoleDao;
        private readonly MvRoleDao _MvRoleDao;
        private readonly MvCustCrEscrowDao _MvCustCrEscrowDao;
        private readonly ICorrespondenceCommandService _CorrespondenceCommandService;
        /// <summary>
        /// Stores every injected collaborator unchanged in a readonly field; the service does no
        /// other work when it is built.
        /// </summary>
        public WebPaymentCommandService(IPaymentQueryService paymentQueryService, IPaymentCommandService paymentCommandService, MvWebPayDao mvWebPayDao, IEntClientQueryService entClientQueryService, ICartQueryService CartQueryService, IIRPQueryService irpQueryService, IIRPCommandService irpCommandService, MvBusinessDayDao mvBusinessDayDao, MvCashDrDao mvCashDrDao, MvInvPayDao mvInvPayDao, CdLocationDao cdLocationDao, ICdLocationQueryService cdLocationQueryService, ICdTabQueryService cdTabQueryService, ICodeTableQueryService codeTableQueryService, IEntInvoiceQueryService entInvoiceQueryService, MvCartDao mvCartDao, IWebPaymentQueryService webPaymentQueryService, IUICConnectorQueryService iUICConnectorQueryService,
            MobileServiceUtil mobileServiceUtil, MvUserDao mvUserDao, MvUserRoleDao mvUserRoleDao, MvRoleDao mvRoleDao, MvCustCrEscrowDao mvCustCrEscrowDao, ICorrespondenceCommandService CorrespondenceCommandService)
        {
            _mobileServiceUtil = mobileServiceUtil;
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _paymentQueryService = paymentQueryService;
            _paymentCommandService = paymentCommandService;
            _MvWebPayDao = mvWebPayDao;
            _entClientQueryService = entClientQueryService;
            _CartQueryService = CartQueryService;
            _irpQueryService = irpQueryService;
            _irpCommandService = irpCommandService;
            _mvBusinessDayDao = mvBusinessDayDao;
            _mvCashDrDao = mvCashDrDao;
            _MvInvPayDao = mvInvPayDao;
            _CdLocationDao = cdLocationDao;
            _CdLocationQueryService = cdLocationQueryService;
            _CdTabQueryService = cdTabQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _EntInvoiceQueryService = entInvoiceQueryService;
            _MvCartDao = mvCartDao;
            _webPaymentQueryService = webPaymentQueryService;
            _MvUserDao = mvUserDao;
            _MvUserRoleDao = mvUserRoleDao;
            _MvRoleDao = mvRoleDao;
            _MvCustCrEscrowDao = mvCustCrEscrowDao;
            _CorrespondenceCommandService = CorrespondenceCommandService;
        }

        /// <summary>
        /// Sets the new status, the local timestamp and the session user on the caller's DTO, then
        /// saves the parent row. When Update is true it reloads that payment's child rows by
        /// WebPayUid and passes them with the parent to updateMvWebPayChild, so the children follow
        /// the parent's new state. GetTokenForWebPay passes false so that only the parent row is
        /// written. Exceptions are logged and rethrown unchanged.
        /// </summary>
        public void UpdateWebPaymentDto(MvWebPayDto updateMvWebPayDto, string PaymentStatus, SessionContext context, bool Update = true)
        {
            logger.info("Entering into WebPaymentCommandService.UpdateWebPaymentDto()");
            try
            {
                // Logs the old status before the next line overwrites it; after the assignment the
                // previous value can no longer be recovered from the DTO.
                logger.info("WebPay : UID = " + updateMvWebPayDto.WebPayUid.ToString() + ", Current Status = " + updateMvWebPayDto.PayStatInd + ", Status Updated to = " + PaymentStatus);
                updateMvWebPayDto.PayStatInd = PaymentStatus;
                // Uses the server's local clock, not UTC, for the audit timestamp.
                updateMvWebPayDto.LastUpdTs = DateTime.Now;
                updateMvWebPayDto.LastUpdUserid = context.UserId;
                _paymentCommandService.updateMvWebPay(updateMvWebPayDto, context);
                if (Update)
                {
                    List<MvWebPayChildDto> webPayChildDtos = new List<MvWebPayChildDto>();
                    webPayChildDtos = _paymentQueryService.getMvWebPayChildDto(updateMvWebPayDto.WebPayUid);
                    // A payment with no child rows, or a null list from the query, skips the child
                    // update and leaves only the parent changed.
                    if (webPayChildDtos != null && webPayChildDtos.Count > 0)
                    {
                        _paymentCommandService.updateMvWebPayChild(webPayChildDtos, updateMvWebPayDto);
                    }
                }
            }
            catch (Exception exception)
            {
                // The bare throw keeps the original stack trace for callers such as
                // checkStatusForWebPayment, which log and rethrow again.
                logger.fatal("Exception in WebPaymentCommandService.UpdateWebPaymentDto(). Exception: " + exception?.ToString(), exception);
                throw;
            }
            logger.info("Exiting from WebPaymentCommandService.UpdateWebPaymentDto()");
        }

        /// <summary>
        /// Posts a web payment that has already been authorised, found by its token, into the
        /// financial tables through OPCPaymentCollection. The method returns the errors it
        /// collected; an empty collection means success. checkStatusForWebPayment calls it when the
        /// workstation is MOBILE, and checkStatusForFISWebPayment calls it when the office is the
        /// mobile office. If posting fails, the parent and child rows are set to status "D".
        /// </summary>
        public AppErrors ProcessIRPWebPaymentProcess(string token, SessionContext context)
        {
            logger.debug("Entering WebPaymentCommandService.ProcessIRPWebPaymentProcess()");
            logger.info("Entering into WebPaymentCommandService.ProcessIRPWebPaymentProcess() for Token:" + token);
            logger.info("Start Time : " + DateTime.Now.ToString());
            string webPayUid = string.Empty;
            MvWebPayDto WebPayDto = null;
            List<MvWebPayChildDto> webPayChildDtos = null;
            AppErrors IRPinvfeeError = new AppErrors();
            try
            {
                // A blank token adds ENTPAY155 and returns without touching the database.
                if (StringUtil.isNotBlank(token))
                {
                    WebPayDto = _MvWebPayDao.getWebPaymentDtoListUsingToken(token);
                    // All three checks must pass: a row was found, its WebPayUid converts to a
                    // number above zero, and Auth is not blank. For example, a row with WebPayUid
                    // 0, or one whose Auth is still empty, goes to the GENWEBP26 branch instead of
                    // posting.
                    if (WebPayDto != null && StringUtil.ConvertToInt(WebPayDto.WebPayUid) > 0 && StringUtil.isNotBlank(WebPayDto.Auth))
                    {
                        webPayChildDtos = new List<MvWebPayChildDto>();
                        webPayChildDtos = _paymentQueryService.getMvWebPayChildDto(WebPayDto.WebPayUid);

                        logger.info("OPCPaymentCollection - start");
                        // Each child row becomes one payment method line, with the child's
                        // AuthCode used as the payment reference number. Errors from the
                        // collection are merged into the result.
                        IRPinvfeeError.addAppErrors(_paymentCommandService.OPCPaymentCollection(context, getMvFinPayMethodDto(webPayChildDtos), WebPayDto));
                        logger.info("OPCPaymentCollection - end");
                        // A non-null result from AppUtil.extractErrors is treated as failure
                        // everywhere in this class, so this branch handles a collection that could
                        // not be posted.
                        if (AppUtil.extractErrors(IRPinvfeeError) != null)
                        {
                            logger.info("success = false");
                            // Logs only the first IRP error message, as a short reason in the log.
                            logger.info("success = false " + AppUtil.extractErrors(IRPinvfeeError).IrpError[0].getMessage());
                            // Sets the parent and children to "D". The child list is passed by
                            // ref, so updateWebPayTables replaces it with a fresh copy from the
                            // database, and any error it reports is added to the returned errors.
                            IRPinvfeeError.addAppErrors(updateWebPayTables(WebPayDto, "D", ref webPayChildDtos, context));
                        }
                    }
                    else
                    {
                        // Logs the three checks separately (row found, uid, Auth present) so the
                        // log shows which one failed.
                        logger.info("WebPayDto regarding issue, " + (WebPayDto != null).ToString() + ", " + (WebPayDto != null ? WebPayDto.WebPayUid : 0).ToString() + ", " + (WebPayDto != null && StringUtil.isNotBlank(WebPayDto.Auth)).ToString());
                        IRPinvfeeError.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GENWEBP26));
                    }
                }
                else
                {
                    logger.info("token is blank");
                    IRPinvfeeError.addAppError(UtilSettings.ApplicationMessages("ENTPAY155"));
                }
            }
            catch (Exception dataLayerException)
            {
                logger.fatal("Exception in WebPaymentCommandService.ProcessIRPWebPaymentProcess(). Exception : " + dataLayerException?.ToString(), dataLayerException);
                throw dataLayerException;
            }
            finally
            {
                // Runs whether or not an exception escaped, so every call logs an end time next to
                // its start time.
                logger.info("End Time : " + DateTime.Now.ToString());
            }
            logger.debug("Exiting WebPaymentCommandService.ProcessIRPWebPaymentProcess()");
            return IRPinvfeeError;
        }

        /// <summary>
        /// Sets the parent to the given status under the configured CCIPAYUserId rather than the
        /// session user, then updates the child rows. If the child update reports no success, which
        /// also happens when there are no child rows, it adds IRPWEBP40. When the requested status
        /// was "V" and Auth is blank, it also moves the parent to "D". With the "D" call from
        /// ProcessIRPWebPaymentProcess that fallback never applies, because the status is not "V".
        /// </summary>
        private AppErrors updateWebPayTables(MvWebPayDto WebPayDto, string webpayStatus, ref List<MvWebPayChildDto> webPayChildDtos, SessionContext sessionContext)
        {
            AppErrors errors = new AppErrors();
            try
            {
                if (WebPayDto != null)
                {
                    WebPayDto.PayStatInd = webpayStatus;
                    WebPayDto.LastUpdTs = System.DateTime.Now;
                    WebPayDto.LastUpdUserid = UtilSettings.CCIPAYUserId;
                    _paymentCommandService.updateMvWebPay(WebPayDto, sessionContext);
                    // The helper reloads the children into the caller's list through ref, so after
                    // this call webPayChildDtos holds the database copy.
                    bool isSuccess = UpdateMvWebPayChild(WebPayDto, ref webPayChildDtos);
                    if (!isSuccess)
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP40));
                        if (StringUtil.equalsIgnoreCase(webpayStatus, "V") && StringUtil.isEmptyTrim(WebPayDto.Auth))
                        {
                            // Only LastUpdTs is refreshed here; LastUpdUserid stays as the
                            // CCIPAYUserId set above.
                            WebPayDto.PayStatInd = "D";
                            WebPayDto.LastUpdTs = System.DateTime.Now;
                            _paymentCommandService.updateMvWebPay(WebPayDto, sessionContext);
                        }
                    }
                }
            }
            catch (Exception dataLayerException)
            {
                logger.fatal("Exception in WebPaymentCommandService.updateWebPayTables(). Exception: " + dataLayerException?.ToString(), dataLayerException);
                throw;
            }
            return errors;
        }

        /// <summary>
        /// Replaces the caller's list, through ref, with the children currently stored for this
        /// WebPayUid, then returns the result of updateMvWebPayChild. The result is false when
        /// there are no children. A failure is logged and rethrown as a new Exception whose message
        /// starts with the method name and which keeps the original as its inner exception.
        /// </summary>
        private bool UpdateMvWebPayChild(MvWebPayDto WebPayDto, ref List<MvWebPayChildDto> webPayChildDtos)
        {
            logger.debug("Exiting WebPaymentCommandService.UpdateMvWebPayChild()");
            bool isSuccess = false;
            try
            {
                webPayChildDtos = new List<MvWebPayChildDto>();
                webPayChildDtos = _paymentQueryService.getMvWebPayChildDto(WebPayDto.WebPayUid);
                if (webPayChildDtos != null && webPayChildDtos.Count > 0)
                {
                    isSuccess = _paymentCommandService.updateMvWebPayChild(webPayChildDtos, WebPayDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching WebPaymentCommandService.UpdateMvWebPayChild() from database.", ex);
                throw new Exception("Exception in WebPaymentCommandService.UpdateMvWebPayChild():" + ex.Message, ex);
            }
            finally
            {
                logger.debug("Exiting WebPaymentCommandService.UpdateMvWebPayChild()");
            }
            return isSuccess;
        }

        /// <summary>
        /// Builds one MvFinPayMethodDto per child row, copying PayAmt and PayType and putting
        /// AuthCode into PayRefNbr; all other fields keep their defaults. An empty list gives an
        /// empty result. A null list throws on enumeration, and that exception is logged and
        /// rethrown.
        /// </summary>
        private List<MvFinPayMethodDto> getMvFinPayMethodDto(List<MvWebPayChildDto> webPayChildDtos)
        {
            List<MvFinPayMethodDto> mvFinPayMethodDtos = new List<MvFinPayMethodDto>();
            try
            {
                foreach (MvWebPayChildDto webPayChildDto in webPayChildDtos)
                {
                    MvFinPayMethodDto finPayMethodDto = new MvFinPayMethodDto();
                    finPayMethodDto.PayAmt = webPayChildDto.PayAmt;
                    finPayMethodDto.PayType = webPayChildDto.PayType;
                    finPayMethodDto.PayRefNbr = webPayChildDto.AuthCode;
                    mvFinPayMethodDtos.Add(finPayMethodDto);
                }
            }
            catch (Exception dataLayerException)
            {
                logger.fatal("Exception in WebPaymentCommandService.getMvFinPayMethodDto(). Exception: " + dataLayerException?.ToString(), dataLayerException);
                throw;
            }
            return mvFinPayMethodDtos;
        }

        /// <summary>
        /// Finds out whether the web payment behind a token has completed and brings the stored row
        /// up to date. The errors argument collects informational messages (ENTPAY156, ENTPAY141);
        /// WebPayErrors collects failures. IsCreditcardPaymentdone is set to true when the payment
        /// is complete. If WebPayErrors ends up holding errors and the payment is not complete, the
        /// row is set to "D" and the errors are copied into context.AppErrors. The batch method
        /// reuses this method and passes its own two collections in these two positions.
        /// </summary>
        public void checkStatusForWebPayment(string token, AppErrors errors, AppErrors WebPayErrors, SessionContext context, ref bool IsCreditcardPaymentdone)
        {
            logger.info("Entering into WebPaymentQueryService.checkStatusForWebPayment()");
            try
            {
                // Starts with empty objects rather than null, so the checks at the end can read
                // PayType and AuthCode even when no provider call was made.
                MvWebPayDto webPayDto = new MvWebPayDto();
                GetPaymentInfoResponseDto GetPaymentInfoResponseDto = new GetPaymentInfoResponseDto();
                if (StringUtil.isNotBlank(token))
                {
                    webPayDto = _paymentQueryService.getMvWebPayChildDtoUsingToken(token);
                    logger.info("Token = " + token + ",PayStatus = " + webPayDto.PayStatInd);
                    // A row already in "V" or "P" counts as paid: the flag is set, ENTPAY156 is
                    // added, and the provider is not queried again.
                    if (StringUtil.equalsIgnoreCaseOr(webPayDto.PayStatInd, new string[2] { "V", "P" }))
                    {
                        logger.info("mvWebPayDto.WorkstationId 1" + webPayDto.WorkstationId);
                        IsCreditcardPaymentdone = true;
                        errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY156"));
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(webPayDto.PayStatInd, new string[1] { "E" }) && webPayDto.Token.Trim() != "")
                    {
                        GetPaymentInfoResponseDto = _webPaymentQueryService.WebPaymentGetPaymentInfo(context, webPayDto, WebPayErrors);
                        if (StringUtil.isNotBlank(GetPaymentInfoResponseDto.AuthCode) && AppUtil.extractErrors(WebPayErrors) == null)
                        {
                            webPayDto.Auth = GetPaymentInfoResponseDto.AuthCode;
                            webPayDto.TransactionId = GetPaymentInfoResponseDto.TransactionId;
                            webPayDto.TotPayAmt = GetPaymentInfoResponseDto.TotalAmount;
                            webPayDto.PayType = GetPaymentInfoResponseDto.PayType;
                            webPayDto.ReceiveTs = GetPaymentInfoResponseDto.ReceiveTs;
                            webPayDto.CardType = GetPaymentInfoResponseDto.CardType;
                            webPayDto.CcMaskNbr = StringUtil.trimToEmpty(GetPaymentInfoResponseDto.CardNumber);
                            webPayDto.CardExpMmCcYy = GetPaymentInfoResponseDto.ExpMmCcYy;
                            logger.info("mvWebPayDto.WorkstationId 2" + webPayDto.WorkstationId);
                            UpdateWebPaymentDto(webPayDto, "V", context);
                            errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY141", new string[2] { webPayDto.InterfaceType, webPayDto.Auth }));
                            // In this branch the flag is set to false even after a successful
                            // update; the ENTPAY141 message is the signal of success here.
                            IsCreditcardPaymentdone = false;
                        }
                    }
                    else
                    {
                        // Any other status takes one of two paths. With CPS enabled, the payment
                        // transaction is queried and the pre-authorisation settled; without it,
                        // the older GetPaymentInfo path is used.
                        if (UtilSettings.CpsPaymentEnabled)
                        {
                            if (StringUtil.isNotBlank(webPayDto.TransactionId))
                            {
                                // Runs only when a TransactionId is already stored. The boolean
                                // result is only logged and does not add to WebPayErrors.
                                bool isSuccessfulUpdation = _paymentCommandService.updateWebPaymentForgQueryPaymentTransactionAndSettlePreAuth(context, webPayDto);
                                if (isSuccessfulUpdation)
                                {
                                    logger.info("Successfully called updateWebPaymentForgQueryPaymentTransactionAndSettlePreAuth for TransactionId: " + webPayDto.TransactionId);
                                }
                                else
                                {
                                    logger.warn("Failed to call updateWebPaymentForgQueryPaymentTransactionAndSettlePreAuth for TransactionId: " + webPayDto.TransactionId);
                                }
                            }
                            // The flag follows the PayStatInd held on this DTO after the call,
                            // compared exactly with "V" (case-sensitive here, unlike the other
                            // status checks).
                            if (webPayDto.PayStatInd == "V")
                            {
                                IsCreditcardPaymentdone = true;
                            }
                        }
                        else
                        {
                            GetPaymentInfoResponseDto = _webPaymentQueryService.WebPaymentGetPaymentInfo(context, webPayDto, WebPayErrors);
                            // The older path also needs a non-blank PayType, which the "E" branch
                            // does not check.
                            if (StringUtil.isNotBlank(GetPaymentInfoResponseDto.AuthCode) && StringUtil.isNotBlank(GetPaymentInfoResponseDto.PayType) && AppUtil.extractErrors(WebPayErrors) == null)
                            {
                                webPayDto.Auth = GetPaymentInfoResponseDto.AuthCode;
                                webPayDto.TransactionId = GetPaymentInfoResponseDto.TransactionId;
                                webPayDto.TotPayAmt = GetPaymentInfoResponseDto.TotalAmount;
                                webPayDto.PayType = GetPaymentInfoResponseDto.PayType;
                                webPayDto.ReceiveTs = GetPaymentInfoResponseDto.ReceiveTs;
                                webPayDto.CardType = GetPaymentInfoResponseDto.CardType;
                                webPayDto.CcMaskNbr = StringUtil.trimToEmpty(GetPaymentInfoResponseDto.CardNumber);
                                webPayDto.CardExpMmCcYy = GetPaymentInfoResponseDto.ExpMmCcYy;
                                logger.info("mvWebPayDto.WorkstationId 3" + webPayDto.WorkstationId);
                                UpdateWebPaymentDto(webPayDto, "V", context);
                                errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY141", new string[2] { webPayDto.InterfaceType, webPayDto.Auth}));
                                logger.info("mvWebPayDto.WorkstationId"+ webPayDto.WorkstationId);
                                // For mobile payments, posting follows at once. The row has just
                                // been set to "V" with its Auth filled in, which is what
                                // ProcessIRPWebPaymentProcess requires; any posting errors go into
                                // WebPayErrors.
                                if (StringUtil.equalsIgnoreCase(webPayDto.WorkstationId, "MOBILE"))
                                {
                                    WebPayErrors.addAppErrors(ProcessIRPWebPaymentProcess(token, context));
                                }
                                IsCreditcardPaymentdone = true;
                            }
                        }
                    }
                }
                else
                {
                    WebPayErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY155"));
                }

                // Runs only after a failure on a payment that is not complete. For example, if an
                // "E" row's provider query adds an error, the flag stays false, the errors are
                // copied into the context and the row is saved as "D". A PayType returned by the
                // provider is kept on the row.
                if(AppUtil.extractErrors(WebPayErrors) != null && !IsCreditcardPaymentdone)
                {
                    context.AppErrors = WebPayErrors;
                    if (StringUtil.isNotBlank(GetPaymentInfoResponseDto.PayType))
                    {
                        webPayDto.PayType = GetPaymentInfoResponseDto.PayType;
                    }
                    UpdateWebPaymentDto(webPayDto, "D", context);
                }

                // Earlier context errors are cleared only when this call saw no failure and the
                // provider returned an auth code. On paths with no provider call the empty
                // placeholder has no auth code, so context errors remain.
                if (AppUtil.extractErrors(WebPayErrors) == null && AppUtil.extractErrors(context.AppErrors) != null)
                {
                    if (StringUtil.isNotBlank(GetPaymentInfoResponseDto.AuthCode))
                        context.AppErrors.clear();
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in WebPaymentQueryService.checkStatusForWebPayment(). Exception: " + exception?.ToString(), exception);
                throw;
            }
            logger.info("Exiting from WebPaymentQueryService.checkStatusForWebPayment()");
        }

        /// <summary>
        /// Does the same job as checkStatusForWebPayment for the FIS remote-post flow, where the
        /// provider's result arrives already in remotePostRespDto and nothing is queried. It sets
        /// no completion flag. Any errors in WebPayErrors, including ones the caller passed in,
        /// copy the errors into the context and set the row to "D".
        /// </summary>
        public void checkStatusForFISWebPayment(string token, AppErrors errors, AppErrors WebPayErrors, SessionContext context, RemotePostResponseDto remotePostRespDto)
        {
            logger.info("Entering into WebPaymentQueryService.checkStatusForFISWebPayment()");
            try
            {
                MvWebPayDto webPayDto = new MvWebPayDto();
                if (StringUtil.isNotBlank(token))
                {
                    webPayDto = _paymentQueryService.getMvWebPayChildDtoUsingToken(token);
                    // A row already in "V" or "P" only adds ENTPAY156; nothing from
                    // remotePostRespDto is applied.
                    if (StringUtil.equalsIgnoreCaseOr(webPayDto.PayStatInd, new string[2] { "V", "P" }))
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY156"));
                    }
                    else
                    {
                        // Needs both an authorisation number and a payment method code from the
                        // response, and no errors passed in, before the row is updated.
                        if (StringUtil.isNotBlank(remotePostRespDto.AuthorizationNumber) && StringUtil.isNotBlank(remotePostRespDto.PaymentMethodCode) && AppUtil.extractErrors(WebPayErrors) == null)
                        {
                            webPayDto.Auth = remotePostRespDto.AuthorizationNumber;
                            webPayDto.TransactionId = remotePostRespDto.TransactionId;
                            // The amount and the transaction timestamp arrive as strings and are
                            // converted with StringUtil before they are stored.
                            webPayDto.TotPayAmt = StringUtil.ConvertToDecimal(remotePostRespDto.TotalAmount);
                            webPayDto.ReceiveTs = StringUtil.ConvertToDateTime(remotePostRespDto.TransactionDateStamp);
                            // The response's payment method code is stored as the card type;
                            // PayType on the row is left unchanged.
                            webPayDto.CardType = remotePostRespDto.PaymentMethodCode;
                            webPayDto.CcMaskNbr = remotePostRespDto.MaskedPaymentAccountNumber;
                            UpdateWebPaymentDto(webPayDto, "V", context);
                            errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY141", new string[2] { webPayDto.InterfaceType, webPayDto.Auth}));
                            // Mobile is detected by the session's office id in this flow, not by
                            // the row's WorkstationId as in checkStatusForWebPayment.
                            if (context.OfficeId == UtilSettings.Mobile_Office_ID)
                            {
                                WebPayErrors.addAppErrors(ProcessIRPWebPaymentProcess(token, context));
                            }
                        }
                    }
                }
                else
                {
                    WebPayErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY155"));
                }

                if (AppUtil.extractErrors(WebPayErrors) != null)
                {
                    context.AppErrors = WebPayErrors;
                    UpdateWebPaymentDto(webPayDto, "D", context);
                }

                // Clears the context's earlier errors only when there was no failure and an
                // authorisation number was present in the response.
                if (AppUtil.extractErrors(WebPayErrors) == null && AppUtil.extractErrors(context.AppErrors) != null && StringUtil.isNotBlank(remotePostRespDto.AuthorizationNumber))
                {
                    context.AppErrors.clear();
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in WebPaymentQueryService.checkStatusForFISWebPayment(). Exception: " + exception?.ToString(), exception);
                throw;
            }
            logger.info("Exiting into WebPaymentQueryService.checkStatusForFISWebPayment()");
        }

        /// <summary>
        /// Asks the UIC connector (interface WEBPAY, operation GetWebPayToken) for a payment token.
        /// The request is built from the invoices, the client details for the first invoice's
        /// account number, the cart in context.CartId and the swipe string. On success it saves the
        /// token on the parent row only and returns it. On failure, if the row has no Auth yet, it
        /// copies the connector's errors into errors and resets the row to "D" with empty Auth and
        /// Token and a zero total. entInvoiceDtos must hold at least one invoice, because element 0
        /// is read.
        /// </summary>
        public string GetTokenForWebPay(string cardSwipeString, SessionContext context, List<EntInvoiceDto> entInvoiceDtos, MvWebPayDto mvWebPayDto, AppErrors errors)
        {
            logger.info("Entering into WebPaymentQueryService.GetTokenForWebPay()");

            string token = string.Empty;
            UICOutput output = null;
            try
            {
                GetTokenRequestDto tokenRequestDto = new GetTokenRequestDto();
                tokenRequestDto.EntInvoiceDtos = entInvoiceDtos;
                tokenRequestDto.WebPayDto = mvWebPayDto;
                tokenRequestDto.Context = context;
                EntClientDto clientDto = _entClientQueryService.getEntDetalsByCAN(entInvoiceDtos[0].AccountNo);
                List<EntClientAddressDto> clientAddressDto = _entClientQueryService.getAddrByCAN(entInvoiceDtos[0].AccountNo);
                tokenRequestDto.ClientDto = clientDto;
                tokenRequestDto.ClientAddressDtos = clientAddressDto;
                MvCartDto cartDto = _CartQueryService.getMvCartDto(context.CartId);
                tokenRequestDto.CartDto = cartDto;
                tokenRequestDto.SwipeString = cardSwipeString;
                UICInput UICInput = new UICInput
                {
                    ParameterDto = tokenRequestDto,
                    InterfaceName = "WEBPAY",
                    OperationName = "GetWebPayToken",
                    UNAME = context.UserId,
                    Enitity = Utility.Standard.Util.Constants.Entity.PAYMENT
                };
                output = _iUICConnectorQueryService.execute(UICInput, context);

                // Success needs three things: an output object, no extracted errors on it, and a
                // response object. Anything else takes the failure branch.
                if (output != null && AppUtil.extractErrors(output.AppErrors) == null && output.ResponseDto != null)
                {
                    // The response is cast to GetTokenResponseDto; a different response type would
                    // throw InvalidCastException and be logged and rethrown below.
                    token = ((GetTokenResponseDto)output.ResponseDto).Token;
                    mvWebPayDto.Token = token;
                    // Passing the row's own current status means only Token and the audit fields
                    // change. The false flag leaves the child rows as they are.
                    UpdateWebPaymentDto(mvWebPayDto, mvWebPayDto.PayStatInd, context, false);
                }
                else
                {
                    // A failed token request on a row that already has an Auth is not reset. The
                    // method then returns an empty token and leaves the row as it was.
                    if (StringUtil.isEmptyTrim(mvWebPayDto.Auth))
                    {
                        if (output != null)
                        {
                            errors.addAppErrors(output.AppErrors);
                        }
                        // Clears the amount and identifiers together so the abandoned row cannot
                        // be taken as an authorised payment later.
                        mvWebPayDto.PayStatInd = "D";
                        mvWebPayDto.Auth = String.Empty;
                        mvWebPayDto.TotPayAmt = Decimal.Zero;
                        mvWebPayDto.Token = String.Empty;
                        UpdateWebPaymentDto(mvWebPayDto, mvWebPayDto.PayStatInd, context, false);
                    }
                }
            }
            catch (Exception dataLayerException)
            {
                logger.fatal("Exception in WebPaymentQueryService.GetTokenForWebPay():" + dataLayerException.Message, dataLayerException);
                throw;
            }
            logger.info("Exiting from WebPaymentQueryService.GetTokenForWebPay()");

            return token;
        }

        /// <summary>
        /// Sets up mobile web payments for a list of invoice numbers. The context is switched to
        /// the web user's location and office. For each invoice that has a supplement record, the
        /// method adds the invoice to a new cart and pays it there. It then creates a parent web
        /// payment row in status "W" with its child row, fills the LNPS values on the context and,
        /// for client type "MI", requests a token. respDto is overwritten for each invoice, so the
        /// result describes the last invoice that was processed. Any failure is wrapped in a new
        /// exception.
        /// </summary>
        public MPaymentRespDto PaymentFromWebService(List<int> invoiceNbrs, string userId, AppErrors appErrors, SessionContext context)
        {
            logger.debug("Entering PaymentCommandService.PaymentFromWebService()");
            MPaymentRespDto respDto = new MPaymentRespDto();
            try
            {
                context.setUserId(userId);
                context.LocId = UtilSettings.WebUserLocation;
                context.OfficeId = UtilSettings.WebUserLocation;
                context.UserType = "W";   // the mobile payer is a web user here, as its location and office say
                // One error collection serves every invoice in the loop, so a token error from an
                // earlier invoice is still present when later invoices are checked at the end.
                AppErrors IRPinvfeeError = new AppErrors();
                for (int i = 0; i < invoiceNbrs.Count; i++)
                {
                    int invoiceNbr = invoiceNbrs[i];
                    List<SupplementDto> irps = _irpQueryService.getSupplementByInvoiceNbrs(new List<Int32>() { invoiceNbr });
                    // An invoice with no supplement record is skipped and leaves respDto
                    // unchanged.
                    if (irps.Count > 0)
                    {
                        // ProblemDtos is reset for each invoice that is processed, so problems
                        // from an earlier invoice do not carry into this one's response.
                        respDto.ProblemDtos = new MProblemDtos();
                        SupplementDto irp = irps[0];
                        int cartId = 0;
                        // The new cart id comes back through ref. If cart creation reports errors,
                        // the invoice is skipped and those errors are not passed to the caller.
                        AppErrors errors = _irpCommandService.InitPayment_ProceedAndAddToCartByInvoice(invoiceNbr, userId, ref cartId, context.UserType, context.LocId, context.OfficeId, context.WorkstationId);
                        if (AppUtil.extractErrors(errors) == null)
                        {
                            context.CartId = cartId;
                            List<EntInvoiceDto> entInvoiceDtos = new List<EntInvoiceDto>();
                            EntInvoiceDto entInvoiceDto = _EntInvoiceQueryService.fetchInvDtls(irp.InvoiceNbrInd);
                            entInvoiceDtos.Add(entInvoiceDto);
                            _paymentCommandService.payInvoiceInCart(entInvoiceDtos, context, irp.AccountNbr);
                            // The payment reference is looked up from the cart just paid, so it
                            // must run after payInvoiceInCart.
                            int PayRefId = _paymentQueryService.getPayRefIdGivenCartId(context.CartId);
                            string BusinessCode = UtilSettings.LNPSBUCode;
                            string Carrier = string.Empty;
                            BusinessClientDto businessClientDto = _entClientQueryService.getBusinessClientDtoByCan(irp.AccountNbr);
                            if (businessClientDto != null)
                            {
                                Carrier = businessClientDto.BussName.Trim();
                            }
                            // Works out the business unit. It starts with LNPSBUCode, takes the
                            // "F" locations, drops those with OffType "D", and uses the BuNbr of
                            // the location whose trimmed LocId equals the trimmed OfficeId. For
                            // example, a matching location with BuNbr 0 yields "0", which then
                            // falls back to LNPSBUCode; no match keeps the default.
                            List<Utility.Standard.Dto.Enterprise.CdLocationDto> locationDtos = _CdLocationQueryService.getCdLocationDtoList("F");
                            locationDtos.RemoveAll(a => a.OffType.Equals("D"));
                            if (locationDtos.Count > 0)
                            {
                                BusinessCode = locationDtos.Where(g => g.LocId.Trim() == context.OfficeId.Trim()).ToList().Count() > 0 ? locationDtos.Where(g => g.LocId.Trim() == context.OfficeId.Trim()).FirstOrDefault().BuNbr.ToString() : BusinessCode;
                                if (BusinessCode == "0")
                                {
                                    BusinessCode = UtilSettings.LNPSBUCode;
                                }
                            }
                            // The amount to pay is the invoice's USD amount due, set to 0 when
                            // that amount is zero or negative. For example, a due of -12.50 is
                            // stored as 0. The parent starts in status "W" with workstation
                            // MOBILE, which is how checkStatusForWebPayment later recognises a
                            // mobile payment.
                            MvWebPayDto mvWebPayDto = new MvWebPayDto
                            {
                                Auth = string.Empty,
                                PayAmt = (entInvoiceDto.InvoiceAmtDueUsd > 0 ? entInvoiceDto.InvoiceAmtDueUsd : 0),
                                PayType = "UICRD",
                                PayStatInd = "W",
                                WorkstationId = "MOBILE",
                                CcMaskNbr = string.Empty,
                                PayRefId = PayRefId,
                                BusinessCode = BusinessCode,
                                ProductName = UtilSettings.LNPSProductName,
                                PostBackCode = UtilSettings.LNPSPostBack,
                                CarrierName = Carrier,
                                MobilePay = "Y",
                                InterfaceType = UtilSettings.WebPayClientTypeForExternalUsers
                            };
                            int webPayUid = _paymentCommandService.insertMvWebPay(mvWebPayDto, context);
                            logger.info("Inserting into child table - Started");
                            logger.info("Setup basic payment dto - Started");
                            // The single child row comes from a PaymentVo with pay type "UIECH"
                            // for the same amount. getpaymentList converts it into the method rows
                            // that are then stored under the new webPayUid.
                            PaymentVo paymentVo = new PaymentVo
                            {
                                PayType = "UIECH",
                                AllPayTypes = new List<ListItemVo>(),
                                PaymentAmount = mvWebPayDto.PayAmt.ToString()
                            };
                            List<PaymentVo> paymentVos = new List<PaymentVo>
                            {
                                paymentVo
                            };
                            logger.info("Setup basic payment dto - Completed");
                            List<MvFinPayMethodDto> mvFinPayMethodDtoListToSave = _paymentQueryService.getpaymentList(paymentVos);
                            _paymentCommandService.insertMvWebPayChild(mvFinPayMethodDtoListToSave, webPayUid, context);
                            logger.info("Inserting into child table - Completed" + mvFinPayMethodDtoListToSave.Count.ToString());
                            List<EntInvoiceDto> invoiceList = new List<EntInvoiceDto>();
                            invoiceList.Add(entInvoiceDto);
                            // These context values carry the business unit, amount, reference,
                            // product and carrier to the token request that follows.
                            context.LNPSBUCode = BusinessCode;
                            context.LNPSTotalAmount = mvWebPayDto.PayAmt.ToString();
                            context.LNPSPayRefId = mvWebPayDto.PayRefId.ToString();
                            context.WebPayIds = StringUtil.ConvertToInt(mvWebPayDto.WebPayUid);
                            context.LNPSProductName = UtilSettings.LNPSProductName;
                            context.LNPSCarrierName = Carrier;

                            string token = string.Empty;
                            // A token is requested only when the external client type is "MI";
                            // otherwise TokenId is returned empty.
                            if (StringUtil.equalsIgnoreCase(UtilSettings.WebPayClientTypeForExternalUsers, "MI"))
                            {
                                token = GetTokenForWebPay("", context, invoiceList, mvWebPayDto, IRPinvfeeError);
                            }

                            respDto.UniqueID = webPayUid.ToString();
                            respDto.BusinessUnitCode = BusinessCode;
                            respDto.CarrierName = Carrier;
                            respDto.PayRefID = PayRefId.ToString();
                            respDto.CartId = context.CartId.ToString();
                            respDto.PostBack = UtilSettings.LNPSPostBack;
                            respDto.ProductName = UtilSettings.LNPSProductName;
                            respDto.TotalAmount = (entInvoiceDto.InvoiceAmtDueUsd > 0 ? entInvoiceDto.InvoiceAmtDueUsd : 0).ToString();
                            respDto.LNPSTargetLink = UtilSettings.LNPSTargetLink;
                            respDto.TokenId = token;
                            // Only the first extracted error message is returned, with
                            // PassFailFlag 2, and only when the mobile error helper finds at least
                            // one entry.
                            if (AppUtil.extractErrors(IRPinvfeeError) != null)
                            {
                                MErrorDto errorDto = _mobileServiceUtil.ExtractErrorDetails(IRPinvfeeError);
                                if (errorDto.ErrorList.Count > 0)
                                {
                                    respDto.ProblemDtos = new MProblemDtos();
                                    respDto.ProblemDtos.PassFailFlag = 2;
                                    respDto.ProblemDtos.Messages = errorDto.ErrorList[0].ErrorMessage;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentCommandService.PaymentFromWebService():"+ e?.ToString());
                throw new Exception("Exception in PaymentCommandService.PaymentFromWebService():" + e.Message, e);
            }
            logger.debug("Exiting PaymentCommandService.PaymentFromWebService()");
            return respDto;
        }

        /// <summary>
        /// Batch job that completes internet card payments for a run date. Each web payment is
        /// first validated against the web user's business day and cash drawers. Its status is then
        /// re-checked with the provider, and the row is reloaded. Rows with an Auth and status "V"
        /// or "B" are posted through the payment collection model, and credentials are generated
        /// afterwards. Records that are skipped or already handled are counted as successes. A
        /// validation failure stops the whole loop. The method finishes by setting totals and flags
        /// on the batch response and writing report files.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse InternetCardpaymentCompletionBatch(SessionContext context, DateTime runDate, Utility.Standard.Vo.Enterprise.BatchResponse _BatchResponse)
        {
            logger.debug("Entering PaymentCommandService.InternetCardpaymentCompletionBatch()");
            try
            {
                string txtFilePath = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.InternetCardPaymentCompletion;
                List<MvWebPayDto> mvWebPayDtos = _MvWebPayDao.getWebPayDetailsForInternetCardPaymentBatch(runDate);
                int successRecord = 0;
                int totalRecord = 0;
                // Each tuple is one report line: payer account, cart id, comma-separated invoice
                // ids, amount, financial transaction id, card receive timestamp and record status,
                // in the column order streamWriteContentInFile prints.
                List<Tuple<int, int, string, decimal, int, DateTime, string>> successInfos = new List<Tuple<int, int, string, decimal, int, DateTime, string>>();
                List<Tuple<int, int, string, decimal, int, DateTime, string>> skippedInfos = new List<Tuple<int, int, string, decimal, int, DateTime, string>>();
                if (mvWebPayDtos.Count > 0)
                {
                    logger.info(DateTime.Now.ToString() + " PaymentServiceImpl.InternetCardpaymentCompletionBatch()  TotalRecord is: " + mvWebPayDtos.Count.ToString() + " Webpayid(s) : " + string.Join(",", mvWebPayDtos.Select(x => x.WebPayUid).ToArray().Select(a => a.ToString())) + "; PayRefId(s) : " + string.Join(",", mvWebPayDtos.Select(x => x.PayRefId).ToArray().Select(a => a.ToString())));
                    foreach (MvWebPayDto webPayDto in mvWebPayDtos)
                    {
                        logger.info(DateTime.Now.ToString() + " PaymentServiceImpl.InternetCardpaymentCompletionBatch() - webPayDto - Webpayid is " + webPayDto.WebPayUid.ToString() + " PayRefId is " + webPayDto.PayRefId.ToString());
                        totalRecord++;
                        AppErrors errors = new AppErrors();
                        // The checks that can produce errors read only web-user settings and the
                        // clock, so a failure here would stop every remaining record as well; see
                        // the break below.
                        errors = validateForInternetCardPaymentBatch(webPayDto);
                        if (AppUtil.extractErrors(errors) == null)
                        {
                            AppErrors WebPayErrors = new AppErrors();
                            AppErrors recordErrors = new AppErrors();
                            bool IsCreditcardPaymentdone = false;
                            // Re-checks the payment's status with the provider first. This batch's
                            // WebPayErrors goes into the informational slot and recordErrors into
                            // the failure slot. The row is then reloaded because the check may
                            // have rewritten its status and Auth.
                            checkStatusForWebPayment(webPayDto.Token, WebPayErrors, recordErrors, context, ref IsCreditcardPaymentdone);
                            MvWebPayDto mvWebPayDto = _MvWebPayDao.getMvWebPayDto(webPayDto.WebPayUid);
                            List<MvWebPayChildDto> webPayChildDtos = _paymentQueryService.getMvWebPayChildDto(mvWebPayDto.WebPayUid);
                            MvCustCrEscrowDto escrowForICC = new MvCustCrEscrowDto();
                            string programArea = null;

                            // Posting needs no failure from the status check, an Auth on the
                            // reloaded row, and status "V" or "B"; every other row goes to the
                            // abandonment check in the else branch.
                            if (AppUtil.extractErrors(recordErrors) == null && StringUtil.isNotBlank(mvWebPayDto.Auth) && StringUtil.equalsIgnoreCaseOr(mvWebPayDto.PayStatInd, new string[2] { "V", "B" }))
                            {
                                MvCustEscrLckDto escrLckDto = new MvCustEscrLckDto();
                                List<MvCustCrEscrowDto> mvCustCrEscrowDtos = new List<MvCustCrEscrowDto>();
                                MvFinPayMethodDto finPayMethodDto = new MvFinPayMethodDto();
                                List<MvTransFeeDistDto> tranTransFeeDistDtoList = new List<MvTransFeeDistDto>();
                                List<EntInvoiceDto> entInvoiceDtos = new List<EntInvoiceDto>();
                                List<MvInvAdjDto> invAdjDtos = new List<MvInvAdjDto>();
                                List<MvCustCrEscrowDto> prePaidDtos = new List<MvCustCrEscrowDto>();
                                List<MvFinPayMethodDto> refunPayMethodDtos = new List<MvFinPayMethodDto>();
                                MvFinPayDto mvFinPayDto = new MvFinPayDto();
                                Dictionary<string, decimal> invoiceFees = new Dictionary<string, decimal>();
                                McsRefundTransDto mcsRefundTransDto = new McsRefundTransDto();
                                List<MvCustCrEscrowDto> mvCustCrEscrowDtoList = new List<MvCustCrEscrowDto>();
                                List<MvInvPayDto> mvInvPayDtos = new List<MvInvPayDto>();
                                MvCartDto mvCartDto = new MvCartDto();
                                // Without a payment reference, or without a linked cart on the
                                // first invoice-payment row, there is nothing to post. The record
                                // is logged, counted as a success, and the loop moves on.
                                if (mvWebPayDto.PayRefId != 0)
                                {
                                    mvInvPayDtos = _MvInvPayDao.getInvPayDtosGivenPayRefId(mvWebPayDto.PayRefId);
                                    if (mvInvPayDtos.Count > 0 && mvInvPayDtos[0].CartId != 0)
                                    {
                                        mvCartDto = _MvCartDao.getMvCartDto(mvInvPayDtos[0].CartId);
                                    }
                                    else
                                    {
                                        _BatchResponse.Info.AppendLine("Associated payment transaction not found for Web Pay ID: " + mvWebPayDto.WebPayUid.ToString());
                                        successRecord++;
                                        continue;
                                    }
                                }
                                else
                                {
                                    _BatchResponse.Info.AppendLine("Associated payment transaction not found for Web Pay ID: " + mvWebPayDto.WebPayUid.ToString());
                                    successRecord++;
                                    continue;
                                }
                                // Skip if cart is already paid or deleted and no additional processing needed
                                if (StringUtil.equalsIgnoreCaseOr(mvCartDto.CartStatInd, new string[2] { CartStatus.PAID, CartStatus.DELETED }) &&
                                    StringUtil.equalsIgnoreCase(mvWebPayDto.PayStatInd, "P"))
                                {
                                    _BatchResponse.Info.AppendLine("The cart[" + mvCartDto.CartId.ToString() + "] and WebPay[" + mvWebPayDto.WebPayUid.ToString() + "] are already processed. Status: " + mvCartDto.CartStatInd + ". Process skipped.");
                                    successRecord++;
                                }
                                else
                                {
                                    // For PAID carts, still process additional WebPay records (e.g., multiple payments, new currencies)
                                    if (StringUtil.equalsIgnoreCaseOr(mvCartDto.CartStatInd, new string[1] { CartStatus.PAID }) &&
                                        StringUtil.equalsIgnoreCaseOr(mvWebPayDto.PayStatInd, new string[2] { "V", "B" }))
                                    {
                                        _BatchResponse.Info.AppendLine("Processing WebPay[" + mvWebPayDto.WebPayUid.ToString() + "] for already paid cart[" + mvCartDto.CartId.ToString() + "]. Multiple payments scenario.");
                                    }
                                    else if (StringUtil.equalsIgnoreCase(mvCartDto.CartStatInd, CartStatus.DELETED))
                                    {
                                        _BatchResponse.Info.AppendLine("The cart[" + mvCartDto.CartId.ToString() + "] is DELETED. Process skipped for WebPay[" + mvWebPayDto.WebPayUid.ToString() + "].");
                                        successRecord++;
                                        continue;
                                    }
                                    
                                    bool isMultiCurrencyPayment = false;
                                    // Check if this is a multi-currency payment (CAD + UI payment types for mixed currency)
                                    if (StringUtil.equalsIgnoreCase(mvCartDto.CartStatInd, CartStatus.PAID))
                                    {
                                        var existingWebPays = _MvWebPayDao.getWebPaymentByPayRefNbr(mvWebPayDto.PayRefId);
                                        if (existingWebPays != null && existingWebPays.Count > 1)
                                        {
                                            var payTypes = existingWebPays.Select(wp => wp.PayType).Distinct().ToList();
                                            var hasCADPayment = payTypes.Any(pt => pt.StartsWith("CI"));
                                            var hasUSDPayment = payTypes.Any(pt => pt.StartsWith("UI"));
                                            
                                            if (hasCADPayment && hasUSDPayment)
                                            {
                                                isMultiCurrencyPayment = true;
                                                logger.info("Multi-currency payment detected for Cart[" + mvCartDto.CartId + "]. Processing WebPay[" + mvWebPayDto.WebPayUid + "]");
                                            }
                                        }
                                    }
                                    
                                    PaymentCollectionVo paymentCollectionVo = new PaymentCollectionVo();
                                    // Fills paymentCollectionVo with the invoices, totals and
                                    // payment lines for this cart. It also sets context.CartId,
                                    // which the reference lookup further down relies on.
                                    setPaymentCollectionModel(context, mvWebPayDto, mvCartDto, mvInvPayDtos, paymentCollectionVo, isMultiCurrencyPayment);
                                    // A cart with no related invoices is logged and counted as a
                                    // success without posting.
                                    if (paymentCollectionVo.invoiceVOs.Count() == 0)
                                    {
                                        _BatchResponse.Info.AppendLine("Related invoice not found for Web Pay ID: " + mvWebPayDto.WebPayUid.ToString());
                                        successRecord++;
                                    }
                                    else
                                    {
                                        bool isskiped = false;
                                        // Checks pre-paid and store credit before posting. For
                                        // each child row with one of the eight listed pay types,
                                        // the payer's escrow is looked up by the first ';' segment
                                        // of the first invoice's program area and by that pay
                                        // type. The record is skipped when the balance is below
                                        // the child amount, or when no escrow exists and the
                                        // amount is not zero. For example, a balance of 40 against
                                        // a child of 50 is skipped. The sum of all child amounts
                                        // is what the skip report shows.
                                        if (webPayChildDtos.Count > 0)
                                        {
                                            decimal count = default(decimal);
                                            count = webPayChildDtos.Sum(a => a.PayAmt);
                                            foreach (var x in webPayChildDtos)
                                            {
                                                if (StringUtil.equalsIgnoreCaseOr(x.PayType, new string[8] { "CIIPR", "CIISC", "UIIPR", "UIISC", "CIOPR", "CIOSC", "UIOPR", "UIOSC" }))
                                                {
                                                    programArea = paymentCollectionVo.invoiceVOs[0].PgmArea?.Split(';')[0] ?? "";
                                                    escrowForICC = _MvCustCrEscrowDao.getMvCustCrEscrowForICC(mvCartDto.PayerCan, programArea, x.PayType);
                                                    if (escrowForICC != null)
                                                    {
                                                        if (escrowForICC.CrAmtCur < x.PayAmt)
                                                        {
                                                            isskiped = true;
                                                            _BatchResponse.Info.AppendLine("Pre Paid/Store Credit balance is not sufficient to complete the payment for Web Pay ID: " + mvWebPayDto.WebPayUid.ToString());
                                                            successRecord++;
                                                            // mvFinPayDto has not been filled yet at this point,
                                                            // so the skip report carries its default FinTransId.
                                                            // Each short child adds its own line, count and
                                                            // tuple.
                                                            skippedInfos.Add(new Tuple<int, int, string, decimal, int, DateTime, string>(mvCartDto.PayerCan, mvCartDto.CartId, StringUtil.getCommaSeparatedStringFromArray(mvInvPayDtos.Select(a => a.InvId).ToArray()), count, mvFinPayDto.FinTransId, mvWebPayDto.ReceiveTs, Utility.Standard.Util.Constants.BATCHPROCESSRECORDSTATUS.ICCRECORDSTATUSSKIPPED));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (x.PayAmt != 0)
                                                        {
                                                            isskiped = true;
                                                            _BatchResponse.Info.AppendLine("Pre Paid/Store Credit balance is not sufficient to complete the payment for Web Pay ID: " + mvWebPayDto.WebPayUid.ToString());
                                                            successRecord++;
                                                            skippedInfos.Add(new Tuple<int, int, string, decimal, int, DateTime, string>(mvCartDto.PayerCan, mvCartDto.CartId, StringUtil.getCommaSeparatedStringFromArray(mvInvPayDtos.Select(a => a.InvId).ToArray()), count, mvFinPayDto.FinTransId, mvWebPayDto.ReceiveTs, Utility.Standard.Util.Constants.BATCHPROCESSRECORDSTATUS.ICCRECORDSTATUSSKIPPED));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        if (isskiped)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            List<MvFinPayMethodDto> mvFinPayMethodDtoListToSave = _paymentQueryService.getpaymentList(paymentCollectionVo.paymentVos);
                                            decimal totalAmount = StringUtil.ConvertToDecimal(paymentCollectionVo.totalAmount);
                                            decimal creditNumbersForSuccessRecord = 0;
                                            List<string> invoiceDetails = new List<string>();
                                            // The payment reference is looked up from
                                            // context.CartId, which setPaymentCollectionModel has
                                            // just set to this record's cart.
                                            int payRefIdA = _paymentQueryService.getPayRefIdGivenCartId(context.CartId);
                                            // Fills the empty collections and DTOs declared above
                                            // in place; insertUpdatePaymentTables writes them
                                            // afterwards.
                                            _paymentQueryService.fillPaymentDtos(context, mvCustCrEscrowDtos, mvCartDto, escrLckDto, finPayMethodDto, tranTransFeeDistDtoList, entInvoiceDtos, invAdjDtos, mvFinPayDto, invoiceFees, mvFinPayMethodDtoListToSave, mcsRefundTransDto, mvCustCrEscrowDtoList, paymentCollectionVo, null, true);
                                            if (entInvoiceDtos.Count == 0 && isMultiCurrencyPayment)
                                            {
                                                // For multi-currency payments, populate entInvoiceDtos manually
                                                // Use the invoice from the current payment collection VO
                                                int invoiceNo = Convert.ToInt32(paymentCollectionVo.invoiceVOs[0].InvId);
                                                EntInvoiceDto entInvoice = _EntInvoiceQueryService.fetchInvDtls(invoiceNo);
                                                entInvoiceDtos.Add(entInvoice);
                                            }
                                            // Replaces the escrow list with the "MV_CUST_PRE_PAID"
                                            // entries from the payment map before the tables are
                                            // written.
                                            CelticMap payMap = _paymentQueryService.getPaymentMapGivenCartId(context.CartId, payRefIdA, invoiceDetails, context.IrpFunction, context);
                                            mvCustCrEscrowDtoList = (List<MvCustCrEscrowDto>)payMap.get("MV_CUST_PRE_PAID");
                                            // Puts audit fields and the web payment's Auth on
                                            // every payment row. Amounts of card-type rows are
                                            // added up for the success report. For example, rows
                                            // UICRD 100 and UIECH 20 give a reported card total of
                                            // 100.
                                            for (int i = 0; i < mvFinPayMethodDtoListToSave.Count; i++)
                                            {
                                                if (StringUtil.equalsIgnoreCaseOr(mvFinPayMethodDtoListToSave[i].PayType, new string[4] { "CICRD", "CIDEC", "UICRD", "UIDEC" }))
                                                {
                                                    creditNumbersForSuccessRecord = creditNumbersForSuccessRecord + mvFinPayMethodDtoListToSave[i].PayAmt;
                                                }
                                                mvFinPayMethodDtoListToSave[i].CreateUserid = context.UserId;
                                                mvFinPayMethodDtoListToSave[i].CreateTs = DateTime.Now;
                                                mvFinPayMethodDtoListToSave[i].LastUpdTs = DateTime.Now;
                                                mvFinPayMethodDtoListToSave[i].LastUpdUserid = context.UserId;
                                                mvFinPayMethodDtoListToSave[i].OfficeId = context.OfficeId;
                                                mvFinPayMethodDtoListToSave[i].WorkstationId = context.WorkstationId;
                                                mvFinPayMethodDtoListToSave[i].PayRefNbr = mvWebPayDto.Auth;
                                            }
                                            context.CurrentData2 = string.Empty;
                                            LcsCreditCardDto dto = null;
                                            List<LcsCreditCardDto> lcsCreditCardDtos = new List<LcsCreditCardDto>();
                                            // Card details for the LCS record are built only when
                                            // a card-type row exists and both the masked number
                                            // and the approval code are present. The card kind "C"
                                            // or "D" and the amount come from the parent row, not
                                            // from the child rows.
                                            if (mvFinPayMethodDtoListToSave.Any(a => StringUtil.equalsIgnoreCaseOr(a.PayType, new string[4] { "CICRD", "CIDEC", "UICRD", "UIDEC" })))
                                            {
                                                string cardType = mvWebPayDto.CardType != null ? mvWebPayDto.CardType.Replace('\"', ' ').Trim() : null;
                                                string cardNumber = mvWebPayDto.CcMaskNbr;
                                                string approvalCode = mvWebPayDto.Auth;
                                                string amount = Convert.ToString(mvWebPayDto.PayAmt);
                                                string type = (mvWebPayDto.PayType == "CICRD" || mvWebPayDto.PayType == "UICRD") ? "C" : (mvWebPayDto.PayType == "CIDEC" || mvWebPayDto.PayType == "UIDEC") ? "D" : string.Empty;
                                                cardType = mvWebPayDto.CardType != null ? mvWebPayDto.CardType.Replace('\"', ' ').Trim() : null;
                                                if (!string.IsNullOrEmpty(cardNumber) && !string.IsNullOrEmpty(approvalCode))
                                                {
                                                    // Double quotes in the card values are turned into
                                                    // spaces and trimmed. The provider card name is
                                                    // mapped to a two-letter code (VISA to VI, AMEX to
                                                    // AX, MASTERCARD to MC, DEBITMASTERCARD to MD,
                                                    // VISADEBIT to PV), with an empty string for any
                                                    // other name.
                                                    dto = new LcsCreditCardDto
                                                    {
                                                        CardNumber = StringUtil.isNotBlank(cardNumber) ? cardNumber.Replace('\"', ' ').Trim() : cardNumber,
                                                        ApprovalCode = StringUtil.isNotBlank(approvalCode) ? approvalCode.Replace('\"', ' ').Trim() : approvalCode,
                                                        Amount = StringUtil.isNotBlank(amount) ? amount.ToString() : amount,
                                                        ProgramCode = setProgramCode(paymentCollectionVo.invoiceVOs, mvWebPayDto.PayType),
                                                        CardType = StringUtil.isNotBlank(type) ? type.Replace('\"', ' ').Trim() : type,
                                                        MPGCardType = cardType == "VISA" ? "VI" : (cardType == "AMEX" ? "AX" : cardType == "MASTERCARD" ? "MC" : cardType == "DEBITMASTERCARD" ? "MD" : cardType == "VISADEBIT" ? "PV" : String.Empty)

                                                    };
                                                    lcsCreditCardDtos.Add(dto);
                                                }
                                            }
                                            // Writes the financial payment, method, escrow, fee
                                            // and invoice tables in one call; any errors it
                                            // returns decide whether this record failed.
                                            AppErrors invfeeError = _paymentCommandService.insertUpdatePaymentTables(mvFinPayDto, mvFinPayMethodDtoListToSave, finPayMethodDto, mvCustCrEscrowDtos, escrLckDto, mvCartDto, 0, totalAmount, context, tranTransFeeDistDtoList, entInvoiceDtos, invAdjDtos, invoiceFees, 0, mcsRefundTransDto, mvCustCrEscrowDtoList, null, null, true, lcsCreditCardDtos,true);

                                            // On failure, every IRP message is joined with commas,
                                            // each tagged with the first invoice id. This text is
                                            // appended to ErrorMessage and replaces MessageToUser.
                                            // The record is added to neither the counts nor the
                                            // report.
                                            if (AppUtil.extractErrors(invfeeError) != null)
                                            {
                                                AppErrors apperror = AppUtil.extractErrors(invfeeError);
                                                string invfeError = string.Empty;
                                                bool notFirstError = false;
                                                if (apperror.getIrpError() != null)
                                                {
                                                    foreach (AppError error in apperror.getIrpError())
                                                    {
                                                        if (notFirstError)
                                                        {
                                                            invfeError += "," + error.getMessage() + " for Invoice ID: " + mvInvPayDtos[0].InvId.ToString();
                                                        }
                                                        else
                                                        {
                                                            notFirstError = true;
                                                            invfeError += error.getMessage() + " for Invoice ID: " + mvInvPayDtos[0].InvId.ToString();
                                                        }
                                                    }
                                                }
                                                _BatchResponse.ErrorMessage.AppendLine(invfeError);
                                                _BatchResponse.MessageToUser = invfeError;
                                                bool isSkipped = false;
                                                // isSkipped is reassigned for every error-level
                                                // message, so only the last one decides. For
                                                // example, GEN4300 followed by some other error
                                                // gives false, and the batch is marked failed.
                                                foreach (AppError error in apperror.getIrpError())
                                                {
                                                    if (error.isError())
                                                    {
                                                        isSkipped = error.getMessage().Contains("GEN4300") || error.getMessage().Contains("GEN4168");
                                                    }
                                                }
                                                if (isSkipped)
                                                {
                                                    _BatchResponse.SuccessFlag = true;
                                                }
                                                else
                                                {
                                                    _BatchResponse.SuccessFlag = false;
                                                    logger.info(DateTime.Now.ToString() + " PaymentServiceImpl.InternetCardpaymentCompletionBatch() - Fail record - Webpayid is " + webPayDto.WebPayUid.ToString() + " PayRefId is " + webPayDto.PayRefId.ToString());
                                                }
                                            }
                                            else
                                            {
                                                // Reloads the row after posting. When it is "P", its
                                                // invoice ids are added to context.InvoiceNbrs. That
                                                // list lives on the shared context and is not
                                                // cleared here, so once filled it also lets later
                                                // successful records reach the credential step.
                                                MvWebPayDto webPayDtonn = _paymentQueryService.getMvWebPayDto(webPayDto.WebPayUid);
                                                if (StringUtil.equalsIgnoreCase(webPayDtonn.PayStatInd, "P"))
                                                {
                                                    context.InvoiceNbrs.AddRange(mvInvPayDtos.Select(a => a.InvId).ToList());
                                                }

                                                if (context.InvoiceNbrs.Count > 0)
                                                {
                                                    // Generates credentials for every invoice-payment
                                                    // row under the reference. Invoices whose program
                                                    // transaction contains the ESCROW, BOND or PRE_PAY
                                                    // markers, and program area "O/O", are left out.
                                                    List<MvInvPayDto> mvInvPayDtosNew = _CartQueryService.getInvPayDtosGivenPayRefId(webPayDtonn.PayRefId);
                                                    invfeeError = new AppErrors();
                                                    foreach (var item in mvInvPayDtosNew)
                                                    {
                                                        EntInvoiceDto entInvoiceDto = _EntInvoiceQueryService.fetchInvDtls(item.InvId);
                                                        MvFinPayDto finPayDto = _paymentQueryService.getMvFinPayDto(StringUtil.ConvertToInt(item.FinTransId));
                                                        context.setSessionNbr(entInvoiceDto.SessionNbr);

                                                        if (!StringUtil.contains(entInvoiceDto.getProgramTxn(), Utility.Standard.Util.Constants.PayTypedESC.ESCROW) &&
                                                            !StringUtil.contains(entInvoiceDto.getProgramTxn(), Utility.Standard.Util.Constants.PayTypedESC.BOND) &&
                                                            !StringUtil.contains(entInvoiceDto.getProgramTxn(), Utility.Standard.Util.Constants.PayTypedESC.PRE_PAY) &&
                                                            !StringUtil.equalsIgnoreCase(entInvoiceDto.getProgramArea(), "O/O"))
                                                        {
                                                            invfeeError.addAppErrors(_paymentCommandService.generateCredentials(item.InvId, item.FinTransId.Value, entInvoiceDto.ProgramArea, context, finPayDto.CashDrId, true, false, false, ""));
                                                        }
                                                    }
                                                    if (AppUtil.extractErrors(invfeeError) != null)
                                                    {
                                                        AppErrors apperror = AppUtil.extractErrors(invfeeError);
                                                        _BatchResponse.ErrorMessage.AppendLine(AppUtil.extractStringWithComma(apperror));
                                                        _BatchResponse.MessageToUser = AppUtil.extractStringWithComma(invfeeError);
                                                        _BatchResponse.SuccessFlag = false;
                                                        // A credential failure lowers the counter (never
                                                        // below zero) and the increment below raises it
                                                        // again. For example, with 3 successes so far the
                                                        // record leaves the count at 3; starting from 0 it
                                                        // ends at 1.
                                                        if (successRecord != 0)
                                                        {
                                                            successRecord--;
                                                        }
                                                        logger.info(DateTime.Now.ToString() + " PaymentServiceImpl.InternetCardpaymentCompletionBatch() - Fail record - Webpayid is " + webPayDto.WebPayUid.ToString() + " PayRefId is " + webPayDto.PayRefId.ToString());
                                                    }
                                                }
                                                successRecord++;
                                                successInfos.Add(new Tuple<int, int, string, decimal, int, DateTime, string>(mvCartDto.PayerCan, mvCartDto.CartId, StringUtil.getCommaSeparatedStringFromArray(mvInvPayDtos.Select(a => a.InvId).ToArray()), creditNumbersForSuccessRecord, mvFinPayDto.FinTransId, mvWebPayDto.ReceiveTs, Utility.Standard.Util.Constants.BATCHPROCESSRECORDSTATUS.ICCRECORDSTATUSPROCESSED));
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Rows not ready for posting are set to "D" only when they have no
                                // Auth, sit in "W", had no failure, and were sent before midnight
                                // at the start of yesterday. For example, a row sent yesterday at
                                // 09:00 is kept, while one sent two days ago is set to "D".
                                if (StringUtil.isBlank(mvWebPayDto.Auth) && StringUtil.equalsIgnoreCase(mvWebPayDto.PayStatInd, "W") && AppUtil.extractErrors(recordErrors) == null && mvWebPayDto.SendTs < DateTime.Today.AddDays(-1))
                                {
                                    UpdateWebPaymentDto(mvWebPayDto, "D", context);
                                }
                                _BatchResponse.Info.AppendLine("WVI payment not found for WebPay UID-" + webPayDto.WebPayUid.ToString());

                            }
                        }
                        else
                        {
                            // A validation failure records its messages, lowers the counter, and
                            // the break ends the loop. Later records are not read and are not
                            // counted in the totals.
                            if (AppUtil.extractErrors(errors) != null)
                            {
                                AppErrors apperror = AppUtil.extractErrors(errors);
                                _BatchResponse.ErrorMessage.AppendLine(AppUtil.extractStringWithComma(apperror));
                                _BatchResponse.MessageToUser = AppUtil.extractStringWithComma(errors);
                                _BatchResponse.SuccessFlag = false;
                                if (successRecord != 0)
                                {
                                    successRecord--;
                                }
                            }
                            break;
                        }
                    }
                }
                else
                {
                    _BatchResponse.Info.AppendLine("No record found");
                    _BatchResponse.SuccessFlag = true;
                }
                _BatchResponse.TotalRecords = totalRecord;
                _BatchResponse.SuccessRecords = successRecord;
                // The batch counts as successful whenever no user message was set, which also
                // covers the case where every record was skipped or already processed.
                if (StringUtil.isBlank(_BatchResponse.MessageToUser))
                {
                    _BatchResponse.SuccessFlag = true;
                }
                // Report files are written only when at least one record was processed or skipped.
                if ((successInfos != null && successInfos.Count > 0) || (skippedInfos != null && skippedInfos.Count > 0))
                {
                    generateInternetCardPaymentCompltionTxtFile(context, txtFilePath, successInfos, skippedInfos, runDate, _BatchResponse);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentCommandService.InternetCardpaymentCompletionBatch():" + e?.ToString());
                // Wraps the original exception as the inner exception, with its message added to a
                // prefix naming the method.
                throw new Exception("Exception in PaymentCommandService.InternetCardpaymentCompletionBatch():" + e.Message, e);
            }
            logger.debug("Exiting PaymentCommandService.InternetCardpaymentCompletionBatch()");
            return _BatchResponse;
        }

        /// <summary>
        /// Picks a program code from the first invoice's PgmArea. For IRP, "0303" is used for a pay
        /// type containing "CI" and "0309" for one containing "UI"; the "UI" test runs second and
        /// wins if both appear. For "O/O" the code is "0308". For "PRE-PAID" the invoice is fetched
        /// and the same rules are applied to its ProgramArea. Anything else gives an empty string.
        /// IRP is tested first, so an area containing both IRP and "O/O" gets an IRP code.
        /// </summary>
        private string setProgramCode(List<InvoiceReportVO> invoiceVOs, string payType)
        {
            string programCode = string.Empty;
            if (invoiceVOs.FirstOrDefault().PgmArea.Contains("IRP"))
            {
                if (payType.Contains("CI"))
                {
                    programCode = "0303";
                }
                if (payType.Contains("UI"))
                {
                    programCode = "0309";
                }
            }
            else if (invoiceVOs.FirstOrDefault().PgmArea.Contains("O/O"))
            {
                programCode = "0308";
            }
            else if (invoiceVOs.FirstOrDefault().PgmArea.Contains("PRE-PAID"))
            {
                EntInvoiceDto entInvoiceDto = _EntInvoiceQueryService.fetchInvDtls(StringUtil.ConvertToInt(invoiceVOs.FirstOrDefault().InvId));
                if (entInvoiceDto.ProgramArea.Contains("IRP"))
                {
                    if (payType.Contains("CI"))
                    {
                        programCode = "0303";
                    }
                    if (payType.Contains("UI"))
                    {
                        programCode = "0309";
                    }
                }
                else if (entInvoiceDto.ProgramArea.Contains("O/O"))
                {
                    programCode = "0308";
                }
            }
            return programCode;
        }

        /// <summary>
        /// Writes the combined report and, if there were skipped records, a separate
        /// skipped-records report that is mailed to each configured address. File names carry a
        /// timestamp to the second and go through getReportFileName. The path is the folder string
        /// plus the name with nothing between them, so the folder setting must end with a path
        /// separator.
        /// </summary>
        private int generateInternetCardPaymentCompltionTxtFile(SessionContext context, string txtFilePath, List<Tuple<int, int, string, decimal, int, DateTime, string>> successInfos, List<Tuple<int, int, string, decimal, int, DateTime, string>> skippedInfos, DateTime runDate, Utility.Standard.Vo.Enterprise.BatchResponse _BatchResponse)
        {
            logger.debug("Entering PaymentCommandService.generateInternetCardPaymentCompltionTxtFile()");
            int recordProccesed = 0;
            try
            {
                // Creates the report folder on first use, so the StreamWriter below does not fail
                // on a missing directory.
                if (!Directory.Exists(txtFilePath))
                {
                    Directory.CreateDirectory(txtFilePath);
                }
                string inTxtFileName = "AllInternetCardPaymentCompletion_" + System.DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss");
                inTxtFileName = AppUtil.getReportFileName(inTxtFileName, Utility.Standard.Util.Constants.CredentialFileSuffix.TEXT, "EntBatch");
                string inBatchFileWithPath = txtFilePath + inTxtFileName;
                if (skippedInfos != null && skippedInfos.Count > 0)
                {
                    // Skipped tuples are appended to the caller's success list itself, so the
                    // combined file lists processed records first and skipped ones after.
                    successInfos.AddRange(skippedInfos);
                }
                streamWriteContentInFile(successInfos, runDate, inBatchFileWithPath);
                if (skippedInfos != null && skippedInfos.Count > 0)
                {
                    string skippedfileName = "AllInternetCardPaymentCompletionSkippedRecords_" + System.DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss");
                    skippedfileName = AppUtil.getReportFileName(skippedfileName, Utility.Standard.Util.Constants.CredentialFileSuffix.TEXT, "EntBatch");
                    string skippedfileNameWithPath = txtFilePath + skippedfileName;
                    streamWriteContentInFile(skippedInfos, runDate, skippedfileNameWithPath);

                    string emailIdsForSkippedRecords = UtilSettings.EmailIdsForSkippedRecords;
                    if (!string.IsNullOrEmpty(emailIdsForSkippedRecords))
                    {
                        // Addresses are split on commas without trimming, so each entry is passed
                        // exactly as written in the setting, spaces included.
                        string[] emails = emailIdsForSkippedRecords.Split(',');
                        foreach (string email in emails)
                        {
                            MailSender(context, _BatchResponse, skippedfileNameWithPath, email);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching PaymentCommandService.generateInternetCardPaymentCompltionTxtFile()", e);
                throw new Exception("Exception in PaymentCommandService.generateInternetCardPaymentCompltionTxtFile():" + e.Message, e);
            }
            logger.debug("Exiting PaymentCommandService.generateInternetCardPaymentCompltionTxtFile()");
            return recordProccesed;
        }

        /// <summary>
        /// Writes a fixed-width text report. The run date is centred across 115 characters, the
        /// seven column titles are centred to widths 14, 10, 40, 25, 20, 30 and 20 with underscore
        /// rules beneath, and there is one left-aligned line per tuple. Each data line starts with
        /// a space and a 13-wide first column, so 1 + 13 lines up with the 14-wide header.
        /// String.Format pads values but does not cut them, so a longer value pushes the later
        /// columns right.
        /// </summary>
        private static void streamWriteContentInFile(List<Tuple<int, int, string, decimal, int, DateTime, string>> skippedInfos, DateTime runDate, string BatchFileWithPath)
        {
            using (StreamWriter fileWriter = new StreamWriter(BatchFileWithPath))
            {
                //Header
                fileWriter.WriteLine(StringUtil.center("RUN DATE : " + StringUtil.DateToString(runDate), 115));
                fileWriter.WriteLine();
                fileWriter.WriteLine(StringUtil.center("ACCOUNT NO.", 14) + " " +
                    StringUtil.center("CART ID", 10) + " " +
                    StringUtil.center("INVOICE NO", 40) + " " +
                    StringUtil.center("PAID AMOUNT($)", 25) + " " +
                    StringUtil.center("FINANCIAL TRANS", 20) + " " +
                    StringUtil.center("CARD PAYMENT RECEIVE TIMESTAMP", 30) + " " +
                    StringUtil.center("STATUS", 20));
                fileWriter.WriteLine("".PadLeft(14, '_') + " " +
                    "".PadLeft(10, '_') + " " +
                    "".PadLeft(40, '_') + " " +
                    "".PadLeft(25, '_') + " " +
                    "".PadLeft(20, '_') + " " +
                    "".PadLeft(30, '_') + " " +
                    "".PadLeft(20, '_'));
                fileWriter.WriteLine();
                //body
                foreach (var fieldData in skippedInfos)
                {
                    string data = string.Format(" {0,-13} {1,-10} {2,-40} {3,-25} {4,-20} {5,-30} {6,-20}",
                        fieldData.Item1,
                        fieldData.Item2,
                        fieldData.Item3,
                        fieldData.Item4,
                        fieldData.Item5,
                        StringUtil.DateTimeToString(fieldData.Item6),
                        fieldData.Item7);
                    fileWriter.WriteLine(data);
                }
                fileWriter.Close();
            }
        }

        /// <summary>
        /// Sends one skipped-records email with the report file attached. If the context has no
        /// user id it gets the batch user id first, and that change stays on the shared context for
        /// later writes. The subject comes from a resource, and today's date string goes into the
        /// AssignedWorkGroup field. The returned errors are not checked. Exceptions are logged and
        /// rethrown, and generateInternetCardPaymentCompltionTxtFile wraps them.
        /// </summary>
        private void MailSender(SessionContext context, Utility.Standard.Vo.Enterprise.BatchResponse _BatchResponse, string BatchFileWithPath, string EmailIDs)
        {
            try
            {
                if (context.UserId == null)
                {
                    context.UserId = UtilSettings.BatchLastUpdUserId;
                }
                EmailVo emailVoForEntApp = new EmailVo();
                emailVoForEntApp.Subject = AppResources.lblcartCleanBatch;
                emailVoForEntApp.MtUrl = UtilSettings.AppUrlPathForEmailNotification;
                emailVoForEntApp.AssignedUser = Utility.Standard.Util.Constants.EntBatchProcessCode.INTERNET_CARD_PAYMENT_COMPLETION;
                emailVoForEntApp.AssignedWorkGroup = StringUtil.DateToString(DateTime.Now.Date);
                string notificationType = Utility.Standard.Util.Constants.NotificationType.SKIPPEDRECORDSNOTIFICATION;
                AppErrors isMailSent = _CorrespondenceCommandService.sendEmailForAllApp(context, "ENT", new List<string> { BatchFileWithPath }, emailVoForEntApp, EmailIDs, notificationType, "Email");
            }
            catch (Exception exception)
            {
                logger.info("Error While Sending mail-"+exception?.ToString());
                throw;
            }
        }

        /// <summary>
        /// Fills payCollModel for one cart as the payment screen would. It sets context.CartId,
        /// reads the maximum return for cash pay type UICSH, and loads the cart's payment map using
        /// every pay type code. It sorts the invoice VOs by InvId and sums the USD and CAD cart
        /// amounts. Payment lines come from the standard pay types plus one line per child row with
        /// a positive amount. mvInvPayDtos must not be empty, because its first element supplies
        /// the payment reference.
        /// </summary>
        private void setPaymentCollectionModel(SessionContext context, MvWebPayDto webPayDto, MvCartDto cartDto, List<MvInvPayDto> mvInvPayDtos, Utility.Standard.Vo.Enterprise.PaymentCollectionVo payCollModel, bool isMultiCurrencyPayment = false)
        {
            logger.debug("Entering PaymentCommandService.setPaymentCollectionModel()");
            AppErrors errors = new AppErrors();
            try
            {
                decimal zero = new decimal(0, 0, 0, false, 2);
                int payRefId = mvInvPayDtos[0].PayRefId;
                string actNo = cartDto.PayerCan.ToString();
                decimal totalAmountDue;
                totalAmountDue = new decimal();
                decimal totAmtDueUsd = new decimal();
                decimal totAmtDueCad = new decimal();
                decimal pastdue = new decimal();
                decimal onebilltotalAmountDue = new decimal();
                string onebill = string.Empty;
                int cartId = cartDto.CartId;
                List<string> invoiceDetails = new List<string>();
                context.CartId = cartId;
                List<MvFinPayMethodDto> mvFinPayMethodDtoListToSave = new List<MvFinPayMethodDto>();
                List<CdPayTypeDto> cdPayTypeDtos = _CdTabQueryService.getPayTypeDtos(context);
                Dictionary<string, decimal> invoiceFees = new Dictionary<string, decimal>();
                // Expects a UICSH pay type to exist; if it is missing, the property access throws,
                // and that is wrapped in the exception at the end of the method.
                CdPayTypeDto payType = cdPayTypeDtos.Where(a => a.PayType == "UICSH").FirstOrDefault();
                payCollModel.maxoverpayment = payType.MaxAmtReturn.ToString();
                payCollModel.hfUSpayTypeCash = "UICSH";
                payCollModel.payerCustAccountNo = cartDto.PayerCan;
                for (int i = 0; i < cdPayTypeDtos.Count; i++)
                {
                    invoiceDetails.Add(cdPayTypeDtos[i].PayType);
                }
                CelticMap payMap = _paymentQueryService.getPaymentMapGivenCartId(cartId, payRefId, invoiceDetails, context.IrpFunction, context);
                List<EntInvoiceDto> entInvoiceDtos = (List<EntInvoiceDto>)payMap.get("ENTINVOICEDTOS");
                List<InvoiceReportVO> invoiceDtos = (List<InvoiceReportVO>)payMap.get("INVOICEVOS");
                foreach (var x in invoiceDtos)
                {
                    x.IndividualName = AppUtil.getIndividualCustomerName(x.FirstName, x.LastName, x.MiddleName, x.NameSuffix);
                }
                invoiceDtos = invoiceDtos.OrderBy(a => a.InvId).ToList();
                payCollModel.invoiceVOs = invoiceDtos;
                payCollModel.forOverPayment = AppResources.lblStoredCredit;
                // A single invoice with a negative USD due shows its absolute value as
                // overpayment. For example, -25.00 gives "25.00". The block below also runs for
                // one invoice and sets overPaymentAmount back to "0.00"; only the overPayment text
                // keeps the value.
                if (entInvoiceDtos.Count == 1)
                {
                    if (entInvoiceDtos[0].InvoiceAmtDueUsd < 0)
                    {
                        payCollModel.changeAmount = "0.00";
                        payCollModel.overPayment = StringUtil.amtToString(entInvoiceDtos[0].InvoiceAmtDueUsd * (-1), true);
                        payCollModel.overPaymentAmount = (entInvoiceDtos[0].InvoiceAmtDueUsd * (-1)).ToString();
                    }
                }
                if (entInvoiceDtos.Count > 0)
                {
                    payCollModel.hdfProgramArea = entInvoiceDtos[0].ProgramArea;
                    foreach (EntInvoiceDto entInvoiceDto in entInvoiceDtos)
                    {
                        // The total due is the USD sum only; the CAD sum is kept separately in
                        // totalAmountCAD.
                        totAmtDueUsd = totAmtDueUsd + entInvoiceDto.CART_PAY_AMT_USD;
                        totAmtDueCad = totAmtDueCad + entInvoiceDto.CART_PAY_AMT_CAD;
                        List<int> arr = new List<int>();
                        arr.Add(entInvoiceDto.InvoiceNo);
                    }
                    totalAmountDue = totAmtDueUsd;
                    if (totalAmountDue <= 0)
                    {
                        errors.addAppError(new AppError(UtilSettings.ApplicationMessages("ENTPAY109").Message, false));
                    }
                    payCollModel.hftxtTotalAmountDueFooter = totalAmountDue.ToString();
                    payCollModel.hftxtTotalAmtDueUsFooter = totAmtDueUsd.ToString();

                    BusinessClientDto clientDto = _entClientQueryService.getBusinessClientDtoByCan(StringUtil.ConvertToInt(actNo));

                    payCollModel.legalName = clientDto.BussName;
                    payCollModel.DBAName = clientDto.dbaName;
                    payCollModel.totalAmount = totalAmountDue;
                    payCollModel.totalAmountCAD = totAmtDueCad;
                    payCollModel.changeAmount = "0.00";
                    payCollModel.overPaymentAmount = "0.00";
                    payCollModel.outPutModelSelect = "D";
                }
                Dictionary<string, decimal> invoiceFeeMap = new Dictionary<string, decimal>();
                if (invoiceDtos.Count > 0)
                {
                    foreach (InvoiceReportVO invoiceDto in invoiceDtos)
                    {
                        string program = invoiceDto.PgmArea;

                        // For TITLE areas, the value after ':' in the last ';' segment is replaced
                        // by its TTLFUNCTION description in the user's language. For example,
                        // "TITLE;A:B" looks up "B" and replaces every "B" in the string with that
                        // description.
                        string pgmArea = invoiceDto.PgmArea.Split(';')[0];
                        if (StringUtil.equalsIgnoreCase(pgmArea, "TITLE"))
                        {
                            string ttlfunction = invoiceDto.PgmArea.Split(';')[invoiceDto.PgmArea.Split(';').Count() - 1].Split(':')[1];
                            string ttlfunctionD = _CodeTableQueryService.getCodeTableDesc("TTLFUNCTION", ttlfunction, context.UserLanguagePref);
                            invoiceDto.PgmArea = program.Replace(ttlfunction, ttlfunctionD);
                        }
                        // Service fees are added up per program area, using the area text after
                        // any TITLE substitution above.
                        if (invoiceFeeMap.ContainsKey(invoiceDto.PgmArea))
                        {
                            invoiceFeeMap[invoiceDto.PgmArea] += invoiceDto.SrvcFeeAmt;
                        }
                        else
                        {
                            invoiceFeeMap.Add(invoiceDto.PgmArea, invoiceDto.SrvcFeeAmt);
                        }
                    }

                    List<PaymentVo> paymentVos = new List<PaymentVo>();
                    // The invoice currency follows the jurisdiction constant. setAllPayTypesUs
                    // fills the list of available pay types before the web payment's own child
                    // lines are appended.
                    string invoiceCurr = Utility.Standard.Util.Constants.IsCanadianJurisdiction ? "CAD" : "USD";
                    _paymentQueryService.setAllPayTypesUs(paymentVos, payCollModel, context, invoiceCurr);
                    payCollModel.paymentVos = paymentVos;
                    List<MvFinPayMethodDto> mvFinPayMethodDtoList = new List<MvFinPayMethodDto>();
                    List<MvCustCrEscrowDto> mvCustCrEscrowDtos = (List<MvCustCrEscrowDto>)payMap.get("MV_CUST_CR_ESCROW");
                    List<MvCustCrEscrowDto> mvCustCrEscrowDtoList = mvCustCrEscrowDtos.ToList();

                    List<MvWebPayChildDto> webPayChildDtos = _paymentQueryService.getMvWebPayChildDto(webPayDto.WebPayUid);
                    foreach (var x in webPayChildDtos)
                    {
                        // Null children and children with zero or negative amounts are left out,
                        // so only real payments become lines, with the child's AuthCode as the
                        // payment number.
                        if (x != null && x.PayAmt > 0)
                        {
                            PaymentVo paymentVo = new PaymentVo
                            {
                                DeleteChk = false,
                                PaymentNo = x.AuthCode,
                                PayType = x.PayType,
                                PaymentAmount = x.PayAmt.ToString()
                            };
                            paymentVos.Add(paymentVo);
                        }
                    }
                    payCollModel.paymentVos = paymentVos;
                }

                // If this is a multi-currency payment but the main processing didn't work, try alternative approach
                if (isMultiCurrencyPayment && (payCollModel.invoiceVOs == null || payCollModel.invoiceVOs.Count() == 0))
                {
                    // Try to populate invoice data from mvInvPayDtos
                    if (mvInvPayDtos.Count > 0)
                    {
                        logger.info("Manually populating invoice data for multi-currency payment WebPay[" + webPayDto.WebPayUid + "]");
                        foreach (var invPay in mvInvPayDtos)
                        {
                            // Fallback for multi-currency payments: one invoice VO is built from
                            // each invoice-payment row whose invoice can be fetched. The CAD due
                            // goes into SrvcFeeAmt and the USD due into SrvcFeeAmtUs. Customer
                            // names come from the business client when one is found.
                            EntInvoiceDto entInvoice = _EntInvoiceQueryService.fetchInvDtls(invPay.InvId);
                            if (entInvoice != null)
                            {
                                InvoiceReportVO invoiceVO = new InvoiceReportVO();
                                invoiceVO.InvId = entInvoice.InvoiceNo.ToString();
                                invoiceVO.PayDt = StringUtil.DateToString(entInvoice.InvoiceDt);
                                invoiceVO.SrvcFeeAmt = entInvoice.InvoiceAmtDueCad;
                                invoiceVO.SrvcFeeAmtUs = entInvoice.InvoiceAmtDueUsd;
                                invoiceVO.PgmArea = entInvoice.ProgramArea;
                                
                                // Get contact info
                                BusinessClientDto clientDto = _entClientQueryService.getBusinessClientDtoByCan(entInvoice.AccountNo);
                                if (clientDto != null)
                                {
                                    invoiceVO.CustomerName = clientDto.BussName;
                                    invoiceVO.FirstName = clientDto.FirstName;
                                    invoiceVO.MiddleName = clientDto.MiddleName;
                                    invoiceVO.LastName = clientDto.LastName;
                                    invoiceVO.NameSuffix = clientDto.NameSuffix;
                                    invoiceVO.IndividualName = AppUtil.getIndividualCustomerName(clientDto.FirstName, clientDto.LastName, clientDto.MiddleName, clientDto.NameSuffix);
                                }
                                
                                invoiceDtos.Add(invoiceVO);
                                
                                // Add payment information
                                List<PaymentVo> paymentVos = new List<PaymentVo>();
                                List<MvWebPayChildDto> webPayChildDtos = _paymentQueryService.getMvWebPayChildDto(webPayDto.WebPayUid);
                                foreach (var x in webPayChildDtos)
                                {
                                    if (x != null && x.PayAmt > 0)
                                    {
                                        PaymentVo paymentVo = new PaymentVo
                                        {
                                            DeleteChk = false,
                                            PaymentNo = x.AuthCode,
                                            PayType = x.PayType,
                                            PaymentAmount = x.PayAmt.ToString()
                                        };
                                        paymentVos.Add(paymentVo);
                                    }
                                }
                                payCollModel.paymentVos = paymentVos;
                            }
                        }
                        payCollModel.invoiceVOs = invoiceDtos;
                    }
                }
            }
            catch (Exception e)
            {
                // The new exception carries only the original message text, with the method name
                // in front of it.
                throw new Exception("Exception in PaymentCommandService.setPaymentCollectionModel()" + e.Message);
            }
            logger.debug("Exiting PaymentCommandService.setPaymentCollectionModel()");
        }

        /// <summary>
        /// Checks that the web user's location can take payments before a record is posted. There
        /// must be a business day in status "O" or "P". The web IRP user and the web O/O user must
        /// both have a cash drawer in status "O". When the open day has an end time that has
        /// already passed, ENTCASH05 is added. The returned collection is empty when all checks
        /// pass.
        /// </summary>
        private AppErrors validateForInternetCardPaymentBatch(MvWebPayDto mvWebPayDto)
        {
            logger.debug("Entering PaymentCommandService.validateForInternetCardPaymentBatch()");
            AppErrors errors = new AppErrors();
            try
            {
                string userId = mvWebPayDto.LastUpdUserid;
                string locId = mvWebPayDto.OfficeId;
                MvUserDto MvUserDto = _MvUserDao.getMvUserDto(userId);
                MvUserRoleDto mvUserRoleDto = _MvUserRoleDao.getMvUserRoleDtoListByUserId(MvUserDto?.UserId).FirstOrDefault();
                MvRoleDto mvRoleDto = null;
                if (mvUserRoleDto != null)
                {
                    mvRoleDto = _MvRoleDao.getMvRoleDto(mvUserRoleDto.RoleId);
                    if (mvRoleDto != null && MvUserDto != null)
                    {
                        if (StringUtil.equalsIgnoreCase(MvUserDto.UserType, "E") && StringUtil.equalsIgnoreCaseOr(mvRoleDto.RoleName, new string[2] { "EXTERNAL", Utility.Standard.Util.Constants.Rooll.SRVC_PRVDR }))
                        {
                            userId = UtilSettings.WebUserId;
                            locId = UtilSettings.WebUserLocation;
                        }
                        else
                        {
                            userId = mvUserRoleDto.UserId;
                            locId = mvUserRoleDto.LocId;
                        }
                    }
                }
                List<MvBusinessDayDto> mvBusinessDayDtos = null;
                mvBusinessDayDtos = _mvBusinessDayDao.fetchBusinessDay(UtilSettings.WebUserLocation, DateTime.MinValue, new[] { "O", "P" });
                // No open business day adds ENTPAY169, and the drawer and end-time checks below
                // are skipped.
                if (mvBusinessDayDtos.Count == 0)
                {
                    List<MvBusinessDayDto> mvBusinessDayDtosFuture = _mvBusinessDayDao.getFutureBusinessDays(UtilSettings.WebUserLocation, DateTime.Now);
                    string busDateStr = "";
                    if (mvBusinessDayDtosFuture != null && mvBusinessDayDtosFuture.Count > 0)
                    {
                        busDateStr = StringUtil.DateToString(mvBusinessDayDtosFuture[0].BusDt);
                    }
                    else
                    {
                        busDateStr = StringUtil.DateToString(DateTime.Now);
                    }
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY169"));
                }

                if (mvBusinessDayDtos.Count > 0)
                {
                    List<MvCashDrDto> czMvCashDrDtos = _mvCashDrDao.searchByUserIdLocIdBusDtStatus(UtilSettings.webUserIDIRP, DateTime.MinValue, UtilSettings.WebUserLocation, "O");
                    List<MvCashDrDto> ooMvCashDrDtos = _mvCashDrDao.searchByUserIdLocIdBusDtStatus(UtilSettings.webUserIDOO, DateTime.MinValue, UtilSettings.WebUserLocation, "O");

                    CdLocationDto cdLocationDto = _CdLocationDao.getCdLocationDto(UtilSettings.WebUserLocation);
                    // Both drawers must exist and be open; a missing drawer for either user adds
                    // ENTPAY169.
                    if (!(czMvCashDrDtos != null && czMvCashDrDtos.Count > 0 && ooMvCashDrDtos != null && ooMvCashDrDtos.Count > 0))
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY169"));
                    }

                    // DateTime.MinValue is treated as "no end time set"; only a real end time that
                    // is already past adds ENTCASH05.
                    if (mvBusinessDayDtos[0].EndTs != DateTime.MinValue)
                    {
                        if (mvBusinessDayDtos[0].EndTs < DateTime.Now)
                        {
                            string EndTime_Payment_ErrorMesageType_Warrring = UtilSettings.EndTime_Payment_ErrorMesageType_Warrring;
                            bool getErrorMesageType_Warrring = false;
                            // The setting is reversed into the AppError flag: "Y" passes false,
                            // and any other value, including an empty one, passes true. The
                            // message is filled with the business date and the location name.
                            if (EndTime_Payment_ErrorMesageType_Warrring == "Y")
                            {
                                getErrorMesageType_Warrring = false;
                            }
                            else
                            {
                                getErrorMesageType_Warrring = true;
                            }
                            errors.addAppError(new AppError(UtilSettings.ApplicationMessages("ENTCASH05", new string[2] { StringUtil.DateToString(mvBusinessDayDtos[0].BusDt), cdLocationDto.LocName }).Message, getErrorMesageType_Warrring));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any lookup failure becomes a new exception carrying only the original message,
                // and InternetCardpaymentCompletionBatch wraps it again.
                throw new Exception("Exception in validateForInternetCardPaymentBatch" + e.Message);
            }
            logger.debug("Exiting PaymentCommandService.validateForInternetCardPaymentBatch()");
            return errors;
        }
    }
}
