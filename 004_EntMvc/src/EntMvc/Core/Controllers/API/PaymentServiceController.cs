/*
 * Exposes payment record operations as HTTP endpoints under API/PaymentService, mostly by passing
 * each request to an injected payment, refund, escrow or report service or DAO and returning its
 * result. The one flow with its own logic is a card payment status update. updateWebPay loads the
 * stored web payment row inside a read-committed transaction and rewrites it. For a cancelled
 * payment tied to a financial transaction it calls updateEscrowDetails, which reverses the escrow
 * entry and sends a backout LogCardPayment request through the UIC connector. Most endpoints log,
 * call, wrap any exception with the method name, and abandon the session in a finally block.
 * Several endpoints read or fill the inherited webContext, whose user, office and workstation
 * values flow into session contexts and activity log entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Razor;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Utility.Standard.Util;
using Constants = Utility.Standard.Util.Constants;
using Utility.Standard.Interface;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Vo.Enterprise;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto;
using EntDataLayer.Standard.Dao;
using Utility.Standard.Dto.UIC.LCS;
using GenOutbound.Standard.UICService.Service.IQuery;
using EntServiceLayer.Standard.Util;


namespace EntMvc.Core.Controllers.API
{
    /// <summary>
    /// [Controller] lets MVC discover this class as a controller, and the class route prefixes
    /// every action route, so updateWebPay answers at API/PaymentService/updateWebPay.
    /// </summary>
    [Controller]
    [Route("API/PaymentService")]
    public class PaymentServiceController : BasePublicController
    {

        /// <summary>
        /// Command service for the write-side work: web pay updates, cart payments, post-payment
        /// completion and cart cleanup.
        /// </summary>
        private readonly IPaymentCommandService _paymentCommandService;

        /// <summary>
        /// Web payment DAO, used directly to load a row by WebPayUid, draw new ids and insert rows.
        /// </summary>
        private readonly MvWebPayDao _MvWebPayDao;

        /// <summary>
        /// Writes activity log entries; the card cancel flow writes a PAYMENT CANCEL CC entry
        /// either in updateWebPay or in updateEscrowDetails, never in both for one call.
        /// </summary>
        private readonly ActivityLog _ActivityLog;

        /// <summary>
        /// Reads and updates customer credit escrow rows, both for the card cancel reversal and for
        /// the maximum available processed escrow query.
        /// </summary>
        private readonly MvCustCrEscrowDao _MvCustCrEscrowDao;
        /// <summary>
        /// Its sessionAbandon is called from the finally block of most endpoints, so the session is
        /// released after the request whether the call succeeded or threw.
        /// </summary>
        private readonly ISessionQueryService _SessionQueryService;

        private readonly MvCashDrDao _mvCashDrDao;

        private readonly MvFinPayMethodDao _mvFinPayMethodDao;

        private readonly MvFinPayDao _mvFinPayDao;

        /// <summary>
        /// Refund transaction service; it serves the refund reads and also the refund insert.
        /// </summary>
        private readonly IRefundTransQueryService _refundTransQueryService;

        private readonly IPaymentQueryService _paymentQueryService;

        /// <summary>
        /// Pay type code lookup used to fill the descriptions on financial pay method rows.
        /// </summary>
        private readonly CdPayTypeDao _CdPayTypeDao;

        private readonly EntGenerateReport _EntGenerateReport;

        /// <summary>
        /// Maps a pay reference id to invoice payment rows, which supply the invoice id and cart id
        /// for a card backout.
        /// </summary>
        private readonly MvInvPayDao _MvInvPayDao;

        /// <summary>
        /// Sends requests to outside interfaces; here it carries the LogCardPayment backout.
        /// </summary>
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;

        /// <summary>
        /// Returns invoice details, whose program area decides the program code and currency of a
        /// backout.
        /// </summary>
        private readonly IEntInvoiceQueryService _EntInvoiceQueryService;

        /// <summary>
        /// One logger per controller instance, tagged with this type.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(PaymentServiceController));

        /// <summary>
        /// Every dependency arrives by injection. The view, hosting and session activity services
        /// go to the base controller, while the payment, escrow, refund, report and connector
        /// services are kept in the fields above.
        /// </summary>
        public PaymentServiceController(IPaymentCommandService paymentCommandService, MvWebPayDao mvWebPayDao, ActivityLog activityLog, MvCustCrEscrowDao mvCustCrEscrowDao, ISessionQueryService sessionQueryService, MvCashDrDao mvCashDrDao, MvFinPayMethodDao mvFinPayMethodDao, MvFinPayDao mvFinPayDao, IRefundTransQueryService refundTransQueryService, IPaymentQueryService paymentQueryService, CdPayTypeDao cdPayTypeDao, ServiceUtil serviceUtil, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, IWebHostEnvironment webHostEnvironment, IMcsSessionActivityCommandService mcsSessionActivityCommandService, EntGenerateReport entGenerateReport, IUICConnectorQueryService iUICConnectorQueryService, MvInvPayDao mvInvPayDao, IEntInvoiceQueryService entInvoiceQueryService) : base(utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _paymentCommandService = paymentCommandService;
            _MvWebPayDao = mvWebPayDao;
            _ActivityLog = activityLog;
            _SessionQueryService = sessionQueryService;
            _mvCashDrDao = mvCashDrDao;
            _mvFinPayMethodDao = mvFinPayMethodDao;
            _mvFinPayDao = mvFinPayDao;
            _refundTransQueryService = refundTransQueryService;
            _paymentQueryService = paymentQueryService;
            _MvCustCrEscrowDao = mvCustCrEscrowDao;
            _CdPayTypeDao = cdPayTypeDao;
            _EntGenerateReport = entGenerateReport;
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _MvInvPayDao = mvInvPayDao;
            _EntInvoiceQueryService = entInvoiceQueryService;


        }
        #region API Methods

        /// <summary>
        ///  This method will update the WebPay Table
        /// </summary>
        /// <param name="can"></param>
        /// <param name="posPadResponse"></param>
        /// <param name="mainFrameUserId"></param>
        /// <param name="mvWebPayDto"></param>
        [Route("updateWebPay")]
        [HttpPost]
        public void updateWebPay(int can, string posPadResponse, string mainFrameUserId, [FromBody] MvWebPayDto mvWebPayDto)
        {
            // Request values are logged before any work so a failed update can be matched to its
            // input; getString is called on the body here, outside the try block.
            logger.info("Data in updateWebPay method coming from an API= can: " + can.ToString() +
                " posPadResponse: " + posPadResponse + " mainFrameUserId: " + mainFrameUserId + " mvWebPayDto: " + mvWebPayDto.getString());
            // Isolation is ReadCommitted and the timeout is
            // Constants.UtilSettings.TransactionTimeout taken as minutes, since it fills the
            // minutes slot of the TimeSpan; a setting of 5 gives 00:05:00.
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);
            try
            {
                // TransactionScopeOption.Required joins an ambient transaction if there is one,
                // else starts one. The web pay update and any escrow update made through
                // updateEscrowDetails therefore commit or roll back together; leaving the block by
                // exception before Complete rolls the scope back on dispose.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))

                {
                    logger.info("Transaction start in updateWebPay an API");
                    // The stored row is what gets written; the body only supplies WebPayUid and
                    // the new field values to copy onto it.
                    MvWebPayDto mvWebPay = _MvWebPayDao.getMvWebPayDto(mvWebPayDto.WebPayUid);
                    if (mvWebPay != null)
                    {
                        // Only status B rewrites the pay type and copies the card details from the
                        // request; other statuses keep the stored card fields.
                        if ("B" == mvWebPayDto.PayStatInd)
                        {
                            // The pay type is picked by the stored family and the incoming debit
                            // flag. Example: stored UICRD with incoming PayType d, in any case,
                            // becomes UIDEC, and any other incoming value gives UICRD. A stored
                            // type containing neither UI nor CI is left unchanged.
                            if (mvWebPay.PayType.Contains("UI"))
                            {
                                mvWebPay.PayType = StringUtil.equalsIgnoreCase(mvWebPayDto.PayType, "D") ? "UIDEC" : "UICRD";
                            }
                            else if (mvWebPay.PayType.Contains("CI"))
                            {
                                mvWebPay.PayType = StringUtil.equalsIgnoreCase(mvWebPayDto.PayType, "D") ? "CIDEC" : "CICRD";

                            }
                            mvWebPay.Auth = mvWebPayDto.Auth;
                            mvWebPay.CcMaskNbr = mvWebPayDto.CcMaskNbr; //A03 Change
                            mvWebPay.WorkstationId = mvWebPayDto.WorkstationId; // Added for MSMT defect fix 27685
                            mvWebPay.CardType = mvWebPayDto.CardType;   
                        }
                        // The context user is set from the stored row's last update user, so the
                        // session context passed to the update, the escrow step and the activity
                        // log carries that user.
                        webContext.UserId = mvWebPay.LastUpdUserid;
	                    // LastUpdTs is set before the escrow step, so the backout request built in
	                    // updateEscrowDetails takes the current time as its transaction date and
	                    // time.
	                    mvWebPay.LastUpdTs = DateTime.Now;
	                    if (!(webContext.UserId == null))
                        {
                            mvWebPay.LastUpdUserid = webContext.UserId;
                        }
                        // Status U with a linked financial transaction runs the escrow reversal
                        // and the card backout. This happens before PayStatInd, ReceiveTs,
                        // BackoutType and TraceNumber are copied below, so that step works from
                        // the stored values of those fields, with the backout type passed in
                        // separately.
                        if ("U" == mvWebPayDto.PayStatInd && mvWebPay.FinTransId != 0)
                        {
                            // The incoming workstation is copied first because updateEscrowDetails
                            // derives the terminal id and reference number from this object's
                            // WorkstationId.
                            mvWebPay.WorkstationId = mvWebPayDto.WorkstationId; //Added for MSMT defect fix 27685
                            logger.info("updateEscrowDetails being called from updateWebPay an API");
                            updateEscrowDetails(can, mvWebPay, posPadResponse, mainFrameUserId, mvWebPayDto.BackoutType);
                        }
                        // These fields are copied for every status, and ReceiveTs is stamped with
                        // the current time on every update of a found row.
                        mvWebPay.PayStatInd = mvWebPayDto.PayStatInd;
	                    mvWebPay.ReceiveTs = DateTime.Now;
                        mvWebPay.BackoutType = mvWebPayDto.BackoutType;
                        mvWebPay.TraceNumber = mvWebPayDto.TraceNumber;
                        logger.info("Data in mvWebPayDto being updated from an API: " + mvWebPayDto.getString());
                        // Persists the modified stored row inside the transaction scope, under the
                        // session context built from webContext.
                        _paymentCommandService.updateMvWebPay(mvWebPay, webContext.ToSessionContext());

                        // A U status with no financial transaction has no escrow to reverse, so
                        // only the cancel is logged here; with a financial transaction the entry
                        // is written inside updateEscrowDetails instead, giving one PAYMENT CANCEL
                        // CC entry per cancellation.
                        if ("U" == mvWebPayDto.PayStatInd && mvWebPay.FinTransId == 0)
                        {
                            _ActivityLog.addActivityToLog('E', webContext.UserId, webContext.OfficeId, webContext.WorkstationId, "", "PAYMENT CANCEL CC", can, 0, 0, 0, 0, "", mvWebPay.PayRefId, posPadResponse, webContext.ToSessionContext());
                        }
                    }
                    else
                    {
                        // A missing row is only logged; the scope still completes with nothing
                        // written and the caller gets no error.
                        logger.info("Record not found in MV_WEB_PAY for mvWebPayDto: " + mvWebPayDto.getString());
                    }
                    // Complete must be the last step inside the scope; without it every write
                    // above rolls back when the scope is disposed.
                    scope.Complete();
                    logger.info("Transaction Complete in updateWebPay an API");
                }

            }
            catch (Exception e)
            {
                // Any failure, including one from updateEscrowDetails, is logged and rethrown
                // wrapped with the method name, with the original kept as the inner exception.
                logger.info("Exception from updateWebPay an API: " + e?.ToString());
                throw new Exception("Exception in PaymentController.updateWebPay():" + e.Message, e);
            }
        }

        /// <summary>
        /// This method will update the escrow table.
        /// </summary>
        /// <param name="can"></param>
        /// <param name="mvWebPayDto"></param>
        /// <param name="posPadResponse"></param>
        /// <param name="mainFrameUserId"></param>
        [Route("updateEscrowDetails")]
        [HttpPost]
        public void updateEscrowDetails(int can, MvWebPayDto mvWebPayDto, string posPadResponse, string mainFrameUserId, string BackoutType)
        {
            // appErrors is created empty here and handed to the backout request built below.
            AppErrors appErrors = new AppErrors();

            try
            {
                //Fetch the escrow details for reversal request.
                MvCustCrEscrowDao tmpMvCustCrEscrowDao = _MvCustCrEscrowDao;
                // The row is reloaded from the table for FinTransId, PayType and PayRefId. Card
                // number, approval, amount, time, workstation and trace number come from the
                // passed object, which, when called from updateWebPay, carries the in-memory
                // changes such as the new LastUpdTs and workstation.
                MvWebPayDto tmpMvWebPayDto = _MvWebPayDao.getMvWebPayDto(mvWebPayDto.WebPayUid);
                // The escrow lookup is by account number and financial transaction; a null result
                // skips the escrow update, but the backout request and activity log still run.
                MvCustCrEscrowDto mvCustCrEscrowDto = tmpMvCustCrEscrowDao.getEscrowDetailsForCancelCC(can, tmpMvWebPayDto.FinTransId);
                if (string.IsNullOrEmpty(webContext.MainFrameUserId))
                {
                    // Populate context mainframe userid only when it is not set yet.
                    webContext.MainFrameUserId = mainFrameUserId;
                }
                if (mvCustCrEscrowDto != null)
                {
                    // The escrow row is marked deleted with refund indicator U and the card cancel
                    // reverse reason, then saved through the same DAO instance.
                    mvCustCrEscrowDto.EscrowStatInd = Constants.paymentStatusInd.Deleted;
                    mvCustCrEscrowDto.RefundInd = "U";
                    mvCustCrEscrowDto.EscrowReason = Constants.EscrowReasonCodes.CARD_CANCEL_REVERSE;
                    tmpMvCustCrEscrowDao.updateMvCustCrEscrowDto(mvCustCrEscrowDto);

                    int refundTransId = StringUtil.ConvertToInt(mvCustCrEscrowDto.FinTransId.ToString());
                }

                // Invoice payment rows for the pay reference supply the invoice id and cart id. An
                // empty list makes FirstOrDefault return null, so the next line throws, and the
                // catch below wraps that exception.
                List<MvInvPayDto> tmpMvInvPayDto = _MvInvPayDao.getInvPayDtosGivenPayRefId(mvWebPayDto.PayRefId);

                // Get the invoice stuff.
                EntInvoiceDto entInvoiceDto = this._EntInvoiceQueryService.fetchInvDtls(StringUtil.ConvertToInt(tmpMvInvPayDto.FirstOrDefault().InvId));
                

                // Program code and currency stay empty unless the invoice program area matches one
                // of the cases below.
                string ProgramCode = string.Empty;
                string Currency = string.Empty;
                // IRP is checked first, so an area containing both IRP and O/O takes this branch.
                // Example: an IRP area with stored type UICRD gives 0309 and USD, with CIDEC gives
                // 0303 and CAD, and with any other prefix leaves both empty; an O/O area always
                // gives 0308 and CAD.
                if (entInvoiceDto.ProgramArea.Contains("IRP"))
                {
                    if (tmpMvWebPayDto.PayType.StartsWith("CI"))
                    {//CAN
                        ProgramCode = "0303";
                        Currency = "CAD";
                        
                    }
                    else if (tmpMvWebPayDto.PayType.StartsWith("UI"))
                    { //US
                        ProgramCode = "0309";
                        Currency = "USD";
                    }
                }
                else if (entInvoiceDto.ProgramArea.Contains("O/O"))
                {
                    ProgramCode = "0308";
                    Currency = "CAD";
                }

                // WorkstationId is split at index 6: ABCDEF12 gives terminal id 12 and reference
                // number 001ABCDEF, and an id shorter than six characters throws
                // ArgumentOutOfRangeException. TranTime is the TimeSpan text of the time of day,
                // so 14:05:09.5 gives 14:05:09.5000000. CardType is C only when the trimmed pay
                // type is CICRD or UICRD; every other type gives D.
                LcsCreditCardDto lcsCreditCardDto = new LcsCreditCardDto
                {
                    CardNumber = mvWebPayDto.CcMaskNbr,
                    ApprovalCode = mvWebPayDto.Auth,
                    Amount = mvWebPayDto.PayAmt.ToString(),
                    OrderNumber = tmpMvInvPayDto[0].CartId.ToString(),
                    TranDate = StringUtil.DateTimeToString(mvWebPayDto.LastUpdTs),
                    TranTime = Convert.ToString(mvWebPayDto.LastUpdTs.TimeOfDay),
                    TerminalId = mvWebPayDto.WorkstationId.Substring(6),
                    ReferenceNumber = Convert.ToString("001" + mvWebPayDto.WorkstationId.Substring(0, 6)),
                    ProgramCode = ProgramCode,
                    CardType = (mvWebPayDto.PayType.Trim().Equals("CICRD") || mvWebPayDto.PayType.Trim().Equals("UICRD")) ? "C" : "D",
                    TraceNumber = mvWebPayDto.TraceNumber,
                    Currency = Currency

                };
                // The request is flagged as a backout and carries the backout type chosen by the
                // caller, together with the card details and the shared appErrors.
                LogCardPaymentRequest logCardPaymentRequest = new LogCardPaymentRequest
                {
                    creditCardInfo = lcsCreditCardDto,
                    appErrors = appErrors,
                    BackoutType = BackoutType,
                    backOut = true
                };
                // The connector input names the target interface and operation and sends the
                // request under the context user id.
                UICInput uicInput = new UICInput();
                uicInput.InterfaceName = "VELLENOService";
                uicInput.OperationName = "LogCardPayment";
                uicInput.ParameterDto = logCardPaymentRequest;
                uicInput.UNAME = webContext.UserId;

                // The context workstation and office are filled from the payment row only when
                // unset, so the session context built for the connector call and the activity log
                // always carries them.
                if (webContext.WorkstationId == null)
                {
                    webContext.WorkstationId = mvWebPayDto.WorkstationId;
                }
                if (webContext.OfficeId == null)
                {
                    webContext.OfficeId = mvWebPayDto.OfficeId;
                }

                // The activity log entry below is written whether or not the connector output
                // carries errors.
                UICOutput uicOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());
                if (uicOutput != null)
                {
                    if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                    {
                    }
                }

                // The pay reference comes from the reloaded row and is converted with
                // Convert.ToInt32 before logging the cancel.
                _ActivityLog.addActivityToLog('E', webContext.UserId, webContext.OfficeId, webContext.WorkstationId, "", "PAYMENT CANCEL CC", can, 0, 0, 0, 0, "", Convert.ToInt32(tmpMvWebPayDto.PayRefId), posPadResponse, webContext.ToSessionContext());
            }
            catch (Exception e)
            {
                // When called from updateWebPay this wrapped exception is caught there and wrapped
                // again, so the final message carries both method names.
                throw new Exception("Exception in PaymentController.updateEscrowDetails():" + e.Message, e);
            }
        }

        [Route("DoKIOSKCartPayment")]
        [HttpPost]
        public ResponseDto DoKIOSKCartPayment(RequestDto requestDto)
        {
            logger.debug("Entering PaymentController.DoKIOSKCartPayment()");
            // responseDto is returned as the service gave it; a throw skips the return entirely.
            ResponseDto responseDto = null;

            try
            {
                // The cart payment runs under the session context built from webContext;
                // requestDto has no FromBody attribute, so MVC binds it by its default rules.
                responseDto = _paymentCommandService.executeCartPaymentProcess(requestDto, webContext.ToSessionContext());
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentController.DoKIOSKCartPayment():" + e.Message, e);
                throw new Exception("Exception in PaymentController.DoKIOSKCartPayment():" + e.Message, e);
            }
            finally
            {

                // The finally block runs after the result is set or the exception is thrown, so
                // the session is abandoned on both paths; the same pattern closes most endpoints
                // below.
                _SessionQueryService.sessionAbandon();

            }
            logger.debug("Exiting PaymentController.DoKIOSKCartPayment()");
            return responseDto;
        }


        [Route("doPaymentProcess")]
        [HttpPost]
        public ResponseDto[] doPaymentProcess([FromBody] RequestDto[] requestDtos)
        {
            logger.debug("Entering PaymentController.doPaymentProcess()");
            ResponseDto[] responseDtos = null;

            try
            {
                // The whole array goes to the service in one call, and the result array comes back
                // as the service built it.
                responseDtos = _paymentCommandService.executePaymentProcess(requestDtos, webContext.ToSessionContext());
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentController.doPaymentProcess():" + e.Message, e);
                throw new Exception("Exception in PaymentController.doPaymentProcess():" + e.Message, e);
            }
            finally
            {

                _SessionQueryService.sessionAbandon();

            }
            logger.debug("Exiting PaymentController.doPaymentProcess()");
            return responseDtos;
        }

        [Route("cartCleanup")]
        [HttpGet]
        public void cartCleanup(int invoiceNo)
        {
            logger.debug("Entering PaymentController.cartCleanup()");

            try
            {
                // Cleanup is keyed only by the invoice number from the query string.
                _paymentCommandService.cartCleanup(invoiceNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentController.cartCleanup():" + e.Message, e);
                throw new Exception("Exception in PaymentController.cartCleanup():" + e.Message, e);
            }
            finally
            {

                _SessionQueryService.sessionAbandon();

            }
            logger.debug("Exiting PaymentController.cartCleanup()");
        }

        [Route("insertMvWebPayDto")]
        [HttpPost]
        public int insertMvWebPayDto(MvWebPayDto mvWebPayDto)
        {
            int webPayUid = 0;
            // A fresh id from the DAO overwrites any WebPayUid in the request, so the returned id
            // is the one the row was inserted with. This action has no try block or session
            // abandon, so exceptions reach the caller unwrapped.
            webPayUid = _MvWebPayDao.getNewWebPayId();
            mvWebPayDto.WebPayUid = webPayUid;
            _MvWebPayDao.insertMvWebPayDto(mvWebPayDto);
            return webPayUid;
        }

        [Route("CompletePostPayment")]
        [HttpPost]
        public Tuple<AppErrors, List<string>, bool> CompletePostPayment(int can, int cartId, [FromBody] SessionContext sessionContext)
        {
            logger.debug("Entering PaymentController.doPaymentProcess()");
            AppErrors appErrors = new AppErrors();
            List<string> temp = null;
            bool restartF = false;
            try
            {
                // temp and restartF start as null and false and are passed by ref so the service
                // can set them; the final argument is a fixed false for this endpoint.
                appErrors = _paymentCommandService.CompletePostPayment(can, cartId, sessionContext, ref temp, ref restartF, false);
                // The three outputs return as one tuple; the finally block still abandons the
                // session before the return completes.
                var returnTuple = new Tuple<AppErrors, List<string>, bool>(appErrors, temp, restartF);
                return returnTuple;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentController.doPaymentProcess():" + e.Message, e);
                throw new Exception("Exception in PaymentController.doPaymentProcess():" + e.Message, e);
            }
            finally
            {
                _SessionQueryService.sessionAbandon();

            }
            logger.debug("Exiting PaymentController.doPaymentProcess()");
        }



        /// <summary>
        /// This method is primarily used by the EUP and it returns List<MvCustCrEscrowDto>
        /// </summary>
        /// <param name="tuple"></param>
        [Route("getMaxAvailableProcessedCustCrEscrowDtos")]
        [HttpPost]
        public List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtos([FromBody] Tuple<int, List<string>, List<int>, List<string>, string, bool> tuple)
        {
            logger.debug("Entering PaymentController.getMaxAvailableProcessedCustCrEscrowDtos()");

            List<MvCustCrEscrowDto> mvCustCrEscrowDtoList = new List<MvCustCrEscrowDto>();
            // Item1 is the account number, Items 2 to 4 are regrouped into the three-list tuple
            // the list method takes, Item5 is the escrow payment status and Item6 the
            // considerCurAmtF flag.
            Tuple<List<string>, List<int>, List<string>> tuple2 = new Tuple<List<string>, List<int>, List<string>>(tuple.Item2, tuple.Item3, tuple.Item4);
            try
            {
                // The action method is called directly, so its own finally abandons the session
                // once and this method's finally abandons it again.
                mvCustCrEscrowDtoList = getMaxAvailableProcessedCustCrEscrowDtoList(tuple.Item1, tuple2, tuple.Item5, tuple.Item6);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentController.getMaxAvailableProcessedCustCrEscrowDtos():" + e?.ToString());
                throw new Exception("Exception at PaymentController.getMaxAvailableProcessedCustCrEscrowDtos() : " + e.GetBaseException()?.ToString(), e);
            }
            finally
            {
                _SessionQueryService.sessionAbandon();
            }
            return mvCustCrEscrowDtoList;

        }


        /// <summary>
        /// To get the MvCustCrEscrowDtolist
        /// </summary>
        /// <param name="can"></param>
        /// <param name="tuple"></param>
        /// <param name="escrowPaymentStatus"></param>
        /// <param name="considerCurAmtF"></param>
        /// <returns></returns>
        [Route("getMaxAvailableProcessedCustCrEscrowDtoList")]
        [HttpPost]
        public List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int can, Tuple<List<string>, List<int>, List<string>> tuple, string escrowPaymentStatus, bool considerCurAmtF)
        {

            logger.debug("Entering PaymentController.getMaxAvailableProcessedCustCrEscrowDtoList()");

            List<MvCustCrEscrowDto> mvCustCrEscrowDtoList = new List<MvCustCrEscrowDto>();

            try
            {
                // The three lists go to the DAO in tuple order, followed by the status, the flag
                // and a fixed false.
                mvCustCrEscrowDtoList = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(can, tuple.Item1, tuple.Item2, tuple.Item3, escrowPaymentStatus, considerCurAmtF, false);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentController.getMaxAvailableProcessedCustCrEscrowDtoList():" + e?.ToString());
                throw new Exception("Exception in PaymentController.getMaxAvailableProcessedCustCrEscrowDtoList():" + e.Message, e);
            }
            finally
            {

                _SessionQueryService.sessionAbandon();

            }
            logger.debug("Exiting PaymentController.getMaxAvailableProcessedCustCrEscrowDtoList()");
            return mvCustCrEscrowDtoList;
        }


        [Route("fetchWebPay")]
        [HttpGet]
        public MvWebPayDto fetchWebPay(int WebPayUid)
        {
            logger.debug("Entering PaymentController.fetchWebPay()");
            MvWebPayDto mvWebPayDto;
            try
            {
                // Reads one web payment by its uid through the query service rather than the DAO
                // field.
                mvWebPayDto = _paymentQueryService.getMvWebPayDto(WebPayUid);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentController.fetchWebPay():" + e?.ToString());
                throw new Exception("Exception in PaymentController.fetchWebPay():" + e.Message, e);
            }
            finally
            {
                _SessionQueryService.sessionAbandon();
            }

            logger.debug("Exiting PaymentController.fetchWebPay()");
            return mvWebPayDto;
        }
        /// <summary>
        /// gets the MvWebPayDtoList from the id passed
        /// </summary>
        /// <param name="payRefId"></param>
        /// <returns>MvWebPayDto List</returns>
        [Route("getMvWebPayDtoList")]
        [HttpGet]
        public List<MvWebPayDto> getMvWebPayDtoList(int payRefId)
        {
            logger.debug("Entering PaymentController.getMvWebPayDtoList()");
            List<MvWebPayDto> mvWebPayDtoList = null;
            try
            {
                // Returns whatever list the service finds for the pay reference number, passed
                // through unchanged.
                mvWebPayDtoList = _paymentQueryService.getWebPaymentByPayRefNbr(payRefId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentController.getMvWebPayDtoList():" + e?.ToString());
                throw new Exception("Exception in PaymentController.getMvWebPayDtoList():" + e.Message, e);
            }
            finally
            {
                _SessionQueryService.sessionAbandon();
            }

            logger.debug("Exiting PaymentController.getMvWebPayDtoList()");
            return mvWebPayDtoList;
        }

        /// <summary>
        /// To get the MvFinPayMethodDto list
        /// </summary>
        /// <param name="finTranId"></param>
        /// <returns></returns>
        [Route("getMvFinPayDtos")]
        [HttpGet]
        public List<MvFinPayMethodDto> getMvFinPayDtos(int finTranId)
        {
            logger.debug("Entering PaymentController.getMvFinPayDtos()");
            List<MvFinPayMethodDto> mvFinPayMethodDtos = null;
            try
            {
                // Each pay method row gets its pay type descriptions filled from the code table. A
                // null list, or a pay type whose lookup returns null, throws inside the try, and
                // the exception is wrapped below.
                mvFinPayMethodDtos = _mvFinPayMethodDao.getMvFinPayMethodDtos(finTranId);

                foreach(MvFinPayMethodDto mvFinPayMethodDto in mvFinPayMethodDtos)
                {
                    CdPayTypeDto cdPayTypeDto = _CdPayTypeDao.getCdPayTypeDto(mvFinPayMethodDto.PayType);
                    mvFinPayMethodDto.PayTypeDescrip_E = cdPayTypeDto.PayTypeDesc;
                    mvFinPayMethodDto.PayTypeDescrip_F = cdPayTypeDto.PayTypeDescF;
                }
            
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentController.getMvFinPayDtos():" + e?.ToString());
                throw new Exception("Exception in PaymentController.getMvFinPayDtos():" + e.Message, e);
            }
            finally
            {
                _SessionQueryService.sessionAbandon();
            }

            logger.debug("Exiting PaymentController.getMvFinPayDtos()");
            return mvFinPayMethodDtos;
        }

        /// <summary>
        /// To get the MvFinPayDto
        /// </summary>
        /// <param name="finTransId"></param>
        /// <returns></returns>
        [Route("getMvFinPayDtobyFinancialTrans")]
        [HttpGet]
        public MvFinPayDto getMvFinPayDtobyFinancialTrans(int finTransId)
        {
            logger.debug("Entering PaymentController.getMvFinPayDtobyFinancialTrans()");
            MvFinPayDto mvFinPayDto = null;
            try
            {
                // Reads the financial pay row for one financial transaction.
                mvFinPayDto = _mvFinPayDao.getMvFinPayDto(finTransId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentController.getMvFinPayDtobyFinancialTrans():" + e?.ToString());
                throw new Exception("Exception in PaymentController.getMvFinPayDtobyFinancialTrans():" + e.Message, e);
            }
            finally
            {
                _SessionQueryService.sessionAbandon();
            }

            logger.debug("Exiting PaymentController.getMvFinPayDtobyFinancialTrans()");
            return mvFinPayDto;
        }

        /// <summary>
        /// To get MvCashDrDto
        /// </summary>
        /// <param name="cashDrId"></param>
        /// <returns></returns>
        [Route("getCasgDrDtoByCashDrId")]
        [HttpGet]
        public MvCashDrDto getCasgDrDtoByCashDrId(int cashDrId)
        {
            logger.debug("Entering PaymentController.getCasgDrDtoByCashDrId()");
            MvCashDrDto mvCashDrDto = null;
            try
            {
                // getByKey reads one cash drawer row by its id.
                mvCashDrDto = _mvCashDrDao.getByKey(cashDrId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentController.getCasgDrDtoByCashDrId():" + e?.ToString());
                throw new Exception("Exception in PaymentController.getCasgDrDtoByCashDrId():" + e.Message, e);
            }
            finally
            {
                _SessionQueryService.sessionAbandon();
            }

            logger.debug("Exiting PaymentController.getCasgDrDtoByCashDrId()");
            return mvCashDrDto;
        }

        /// <summary>
        /// This method is to get the application escrow
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="applicationType"></param>
        /// <returns></returns>
        [Route("getApplicationEscrow")]
        [HttpGet]
        public decimal getApplicationEscrow(int accountNo, string applicationType)
        {
            AppErrors appErrors = new AppErrors();
            logger.debug("Entering PaymentController.getApplicationEscrow()");
            // 0.0M is only the starting value; it is replaced by the service result, or the method
            // throws.
            decimal applicationEscrow = 0.0M;
            try
            {
                applicationEscrow = _paymentQueryService.getApplicationEscrow(accountNo, applicationType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentController.getApplicationEscrow():" + e?.ToString());
                throw new Exception("Exception in PaymentController.getApplicationEscrow():" + e.Message, e);
            }
            finally
            {

                _SessionQueryService.sessionAbandon();
            }

            logger.debug("Exiting PaymentController.getApplicationEscrow()");
            return applicationEscrow;
        }

        /// <summary>
        /// This method is to get the prepaidDetails
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="prepaySession"></param>
        /// <returns>MvCustCrEscrowDto</returns>
        [Route("getPrepaymentDetail")]
        [HttpGet]
        public MvCustCrEscrowDto getPrepaymentDetail(int accountNo, int prepaySession)
        {
            // The new instance is replaced by the service result, so the caller receives exactly
            // what the service returns.
            MvCustCrEscrowDto mvCustCrEscrowDto = new MvCustCrEscrowDto();
            AppErrors appErrors = new AppErrors();
            logger.debug("Entering PaymentController.getPrepaymentDetail()");

            try
            {
                mvCustCrEscrowDto = _paymentQueryService.getPrepaymentDetail(accountNo, prepaySession);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentController.getPrepaymentDetail():" + e?.ToString());
                throw new Exception("Exception in PaymentController.getPrepaymentDetail():" + e.Message, e);
            }
            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Exiting PaymentController.getPrepaymentDetail()");
            return mvCustCrEscrowDto;
        }

        /// <summary>
        /// Returns refund trans dto based on finTranId
        /// </summary>
        /// <param name="finTransId"></param>
        /// <returns></returns>
        [Route("getMcsRefundTransDtoByFinancialTrans")]
        [HttpGet]
        public McsRefundTransDto[] getMcsRefundTransDtoByFinancialTrans(int finTransId)
        {
            McsRefundTransDto[] refundDetailForInquiry = null;
            AppErrors appErrors = new AppErrors();
            logger.debug("Entering PaymentController.getMcsRefundTransDtoByFinancialTrans()");

            try
            {
                // Refund rows for inquiry are read by financial transaction and returned as an
                // array.
                refundDetailForInquiry = _refundTransQueryService.getRefundDetailForInquiry(finTransId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentController.getMcsRefundTransDtoByFinancialTrans():" + e?.ToString());
                throw new Exception("Exception in PaymentController.getMcsRefundTransDtoByFinancialTrans():" + e.Message, e);
            }
            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Exiting PaymentController.getMcsRefundTransDtoByFinancialTrans()");
            return refundDetailForInquiry;
        }

        /// <summary>
        /// To get the Refund trans id
        /// </summary>
        /// <returns></returns>
        [Route("fetchMaxRefundTrans")]
        [HttpGet]
        public int fetchMaxRefundTrans()
        {
            int refundTransId = 0;
            AppErrors appErrors = new AppErrors();
            logger.debug("Entering PaymentController.fetchMaxRefundTrans()");

            try
            {
                // The value comes straight from the refund service; 0 is only the starting value.
                refundTransId = _refundTransQueryService.fetchMaxRefundTrans();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentController.fetchMaxRefundTrans():" + e?.ToString());
                throw new Exception("Exception in PaymentController.fetchMaxRefundTrans():" + e.Message, e);
            }
            finally
            {
                _SessionQueryService.sessionAbandon();
            }

            logger.debug("Exiting PaymentController.fetchMaxRefundTrans()");
            return refundTransId;
        }

        /// <summary>
        /// for insert on refundtrans
        /// </summary>
        /// <param name="mcsRefundTransDto"></param>
        [Route("insertMcsRefundTransDto")]
        [HttpPost]
        public void insertMcsRefundTransDto([FromBody] McsRefundTransDto mcsRefundTransDto)
        {
            AppErrors appErrors = new AppErrors();
            logger.debug("Entering PaymentController.insertMcsRefundTransDto()");

            try
            {
                // The insert goes through the refund query service with the body as sent.
                _refundTransQueryService.insertMcsRefundTransDto(mcsRefundTransDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentController.insertMcsRefundTransDto():" + e?.ToString());
                throw new Exception("Exception in PaymentController.insertMcsRefundTransDto():" + e.Message, e);
            }
            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Exiting PaymentController.insertMcsRefundTransDto()");
        }
        [Route("GetWebPaymentByFinancialTransId")]
        [HttpGet]
        public List<MvWebPayDto> GetWebPaymentByFinancialTransId(int finTransId)
        {
            List<MvWebPayDto> mvWebPayDtoList = null;
            logger.debug("Entering PaymentController.GetWebPaymentByFinancialTransId()");
            try
            {
                // Returns every web payment the service finds for the financial transaction.
                mvWebPayDtoList = _paymentQueryService.GetWebPaymentByFinancialTransId(finTransId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentController.GetWebPaymentByFinancialTransId():" + e?.ToString());
                throw new Exception("Exception in PaymentController.GetWebPaymentByFinancialTransId():" + e.Message, e);
            }
            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Exiting PaymentController.GetWebPaymentByFinancialTransId()");
            return mvWebPayDtoList;
        }

        [Route("validateBusinessDayCashDrawerThruService")]
        [HttpGet]
        public AppErrors validateBusinessDayCashDrawerThruService(string userId, string locationId)
        {

            logger.debug("Entering PaymentController.validateBusinessDayCashDrawerThruService()");
            AppErrors appErrors = new AppErrors();
            try
            {
                // Validation runs against the current session context, and its findings come back
                // as the returned AppErrors.
                appErrors = _paymentQueryService.validateBusinessDayCashDrawer(userId, locationId, webContext.ToSessionContext());
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentController.validateBusinessDayCashDrawerThruService():" + e?.ToString());
                throw new Exception("Exception in PaymentController.validateBusinessDayCashDrawerThruService():" + e.Message, e);
            }
            finally
            {
                _SessionQueryService.sessionAbandon();
            }

            logger.debug("Exiting PaymentController.validateBusinessDayCashDrawerThruService()");
            return appErrors;
        }

        // Generating print data for batch mail.

        [Route("generatePaymentDetailForBatchMail")]
        [HttpPost]
        public string generatePaymentDetailForBatchMail(string officeId, int accountNo, string invoiceNo, int finTranId, int CartID, string elecDelType, string PrinterName, [FromBody] SessionContext context)
        {
            logger.debug("Entering PaymentService.generatePaymentDetailForBatchMail()");

            string createdFile = string.Empty;

            try
            {
                // Uses the session context sent in the body, not webContext, and returns the
                // string the report generator produces for the created file.
                createdFile = _EntGenerateReport.generatePaymentDetail(officeId, accountNo, invoiceNo, finTranId, CartID, elecDelType, PrinterName, context);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentService.generatePaymentDetailForBatchMail():" + e?.ToString());
                throw new Exception("Exception in PaymentService.generatePaymentDetailForBatchMail():" + e.Message, e);
            }
            finally
            {
                _SessionQueryService.sessionAbandon();
            }

            logger.debug("Exiting PaymentService.generatePaymentDetailForBatchMail()");
            return createdFile;


        }

        /// <summary>
        ///Given the CartId [&amp; PayType], returns CashDrawerTransReportCartDetailVO, containing the MvWebPayDto &amp; List&lt;MvFinPayMethodDto&gt;
        /// </summary>
        /// <param name="cartId"></param>
        /// <param name="paymentType"></param>
        /// <param name="userLanguagePref"></param>
        /// <returns></returns>
        [Route("getCartDetail")]
        [HttpGet]
        public CashDrawerTransReportCartDetailVO getCartDetail(int cartId, string paymentType, string userLanguagePref)
        {
            logger.debug("Entering PaymentServiceController.getCartDetail()");

          CashDrawerTransReportCartDetailVO cartDetailVo = new CashDrawerTransReportCartDetailVO();
        
                try
                {
                  // Fills the cart detail for the cart and payment type in the given language
                  // preference; this endpoint has no finally block, so the session is not
                  // abandoned here.
                  cartDetailVo = _paymentQueryService.fillCartDetailPopup(cartId, paymentType, userLanguagePref);
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in PaymentServiceController.getCartDetail():" + e?.ToString());
                    throw new Exception("Exception in PaymentServiceController.getCartDetail():" + e.Message, e);
                }
      
            logger.debug("Exiting PaymentServiceController.getCartDetail()");
            return cartDetailVo;
        }

        [Route("getPaymentListByFinTransId")]
        [HttpGet]
        public List<MvFinPayMethodDto> getPaymentListByFinTransId(int payRefId) {
            List<MvFinPayMethodDto> mvFinPayMethodDtos = new List<MvFinPayMethodDto>();
            try
            {
                // The payRefId parameter is passed as the argument to getPaymentListByFinTransId;
                // no session abandon runs in this endpoint.
                mvFinPayMethodDtos = _mvFinPayMethodDao.getPaymentListByFinTransId(payRefId);
            }
            catch(Exception e) {
                logger.fatal(" Exception in PaymentCommandService.getPaymentListByFinTransId(): ", e);
                throw new Exception("Exception in PaymentCommandService.getPaymentListByFinTransId(): " + e.Message, e);
            }
            finally
            {

            }
            return mvFinPayMethodDtos;
        
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Form-based request processing from the base controller is not supported here; every call
        /// throws NotSupportedException.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, Utility.Standard.Util.ControllerConstants.DisplayPage displayPage)
        {
            throw new NotSupportedException();
        }
    }
    #endregion
}
