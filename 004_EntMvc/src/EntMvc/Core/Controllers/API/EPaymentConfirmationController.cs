/*
 * Handles the payment processor's confirmation call for a web payment and returns response code
 * "0" when the payment is accepted or already settled, and "1" otherwise. Execute finds the web
 * pay record by the request's UniqueID and branches on its status: "W" waiting, "P" posted, "D"
 * deleted, or any other value. For a waiting record it checks the request against the record,
 * writes the new status through updateWebPayTables and UpdateMvWebPayChild, and then collects the
 * payment from the child rows that getMvFinPayMethodDto converts. An event log row is written on
 * the normal path, and a UIC master audit row is always written from the finally block.
 */
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC.WY;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers.API
{
    [Route("API/EPaymentConfirmation")]
    [Controller]
    public class EPaymentConfirmationController : BaseController
    {
        private readonly IPaymentQueryService _paymentQueryService;
        private readonly IPaymentCommandService _paymentCommandService;

        private readonly MvWebPayDao _MvWebPayDao;
        private readonly MvInvPayDao _MvInvPayDao;
        private readonly UICMasterDao _UICMasterDao;
        private readonly MvCartDao _MvCartDao;

        private readonly ICartQueryService _CartQueryService;
        private readonly IMvUserQueryService _MvUserQueryService;
        /// <summary>
        /// Audit row for the current request. Execute builds it in section 1 and completes and
        /// inserts it in its finally block, so it has to be assigned before that block reads it.
        /// </summary>
        private UICMasterDto uicMaster = null;
        private readonly IMcsEventLogCommandService _McsEventLogCommandService;

        public EPaymentConfirmationController(
            IPaymentQueryService paymentQueryService,
            IPaymentCommandService paymentCommandService,
            MvWebPayDao mvWebPayDao,
            MvInvPayDao mvInvPayDao,
            UICMasterDao uICMasterDao,
            MvCartDao mvCartDao,
            ICartQueryService cartQueryService,
            IMcsEventLogCommandService mcsEventLogCommandService,
            ServiceUtil serviceUtil,
            IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            IWebHostEnvironment webHostEnvironment,
            IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            IMvUserQueryService mvUserQueryService)
            : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _MvUserQueryService = mvUserQueryService;
            _McsEventLogCommandService = mcsEventLogCommandService;
            _paymentQueryService = paymentQueryService;
            _paymentCommandService = paymentCommandService;

            _MvWebPayDao = mvWebPayDao;
            _MvInvPayDao = mvInvPayDao;
            _UICMasterDao = uICMasterDao;
            _MvCartDao = mvCartDao;

            _CartQueryService = cartQueryService;
        }
        /// <summary>
        /// This api order of execution:: Execute<br></br>
        /// Section 1: set requestXmlString, LastUpdTs, LastUpdUser,OfficeId, WorkStation values to uicMaster object.<br></br>
        /// Section 2: Check whether  previously the payment has been done for the web pay id, if not updates the web pay records and collect the                  payment from the look up record like Current Account, Prepaid etc.  
        /// </summary>
        /// <param name="requestDto"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("Execute")]
        public EPaymentConfirmResponseDto Execute(EPaymentConfirmRequestDto requestDto)
        {

            // Status-level outcome of the confirmation. The response code is "0" only when this
            // flag and IsSucess_PaymentCollectionInWebpayRecords are both true at the end.
            bool IsSucess_webpayDtoUpdated = false;
            EPaymentConfirmResponseDto responseDto = null;
            string responseXmlString = string.Empty;
            string requestXmlString = string.Empty;
            string failureReason = string.Empty;
            // Set true only when the web pay update gathered no errors, or when the record turns
            // out to be already processed.
            bool IsSucess_PaymentCollectionInWebpayRecords = false;

            MvWebPayDto mvWebPayFoundDto = null;
            // UpdateMvWebPayChild fills this list through the ref parameter of updateWebPayTables,
            // and getMvFinPayMethodDto reads it later, so collection depends on updateWebPayTables
            // having run first.
            List<MvWebPayChildDto> webPayChildDtos = null;
            AppErrors appErrors = new AppErrors();
            int UniqueID = 0;
            try
            {
                // The request is serialized before any processing so the audit row keeps the
                // incoming XML even if a later step throws.
                requestXmlString = GratisUtil.getSerializedXml(typeof(EPaymentConfirmRequestDto), requestDto);
                requestXmlString = StringUtil.cleanReqResponse(requestXmlString);

                //section1

                uicMaster = new UICMasterDto
                {
                    InterfaceType = "OPCResponse",
                    Operation = "OPCResponse",
                    RequestXml = requestXmlString,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = StringUtil.trimToEmpty(webContext.UserId),
                    OfficeId = webContext.OfficeId,
                    WorkStation = StringUtil.trimToEmpty(webContext.WorkstationId)
                };
                //end of section 1

                //section 2
                UniqueID = StringUtil.ConvertToInt(requestDto.UniqueID);
                // A UniqueID that converts to zero or less goes straight to the GENWEBP26 failure
                // branch without any lookup.
                if (StringUtil.ConvertToInt(UniqueID) > 0)
                {
                    mvWebPayFoundDto = _MvWebPayDao.getMvWebPayDto(UniqueID);
                    String IpAddress = null;
                    if (this.HttpContext.Request != null)
                    {
                        IpAddress = this.HttpContext.Connection.RemoteIpAddress.ToString(); // the caller's address (the processor's call has no signed-in session)
                        // The address is cut to 20 characters and also used as the workstation id.
                        // For example, a 39-character IPv6 address keeps only its first 20
                        // characters.
                        webContext.IPAddress = (IpAddress.Length > 20 ? IpAddress.Substring(0, 20) : IpAddress);
                        webContext.WorkstationId = webContext.IPAddress;

                    }
                    else
                    {
                        webContext.IPAddress = string.Empty;
                        webContext.WorkstationId = string.Empty;
                    }
                    // No record for the id is reported as GENWEBP26, with the message text used as
                    // the failure reason.
                    if (mvWebPayFoundDto != null)
                    {
                        //section 2.1
                        if (mvWebPayFoundDto.PayStatInd == "W")
                        {
                            // Only a record whose PayStatInd is exactly "W" is confirmed here.
                            // PayMethodInd becomes the new status that updateWebPayTables writes,
                            // and it stays empty for declined or cancelled payments.
                            String PayMethodInd = string.Empty;
                            List<MvInvPayDto> invPayDtos = _MvInvPayDao.getInvPayDtosGivenPayRefId(mvWebPayFoundDto.PayRefId);
                            if (invPayDtos != null && invPayDtos.Count > 0)
                            {
                                // The cart of the first invoice payment linked to the pay
                                // reference sets the session user, office and workstation, so the
                                // later updates and collection run under the cart owner's context.
                                MvCartDto mvCartDto = _CartQueryService.getMvCartDto(invPayDtos[0].CartId);
                                if (mvCartDto != null)
                                {
                                    /* Following code is to update the sessionContext details. */
                                    webContext.UserId = mvCartDto.UserId;
                                    webContext.OfficeId = mvCartDto.OfficeId;
                                    webContext.WorkstationId = mvCartDto.WorkstationId;
                                    MvUserDto userDto = _MvUserQueryService.getMvUserDto(webContext.UserId);
                                    // IsInternal is true only when the user is found and its
                                    // UserType is "I".
                                    webContext.IsInternal = (userDto == null ? false : (userDto.UserType == "I" ? true : false));
                                }
                            }

                            /* ConfirmationNbr Check */
                            if (StringUtil.equalsIgnoreCase(mvWebPayFoundDto.WebPayUid.ToString(), UniqueID.ToString()) && StringUtil.equalsIgnoreCase(mvWebPayFoundDto.PayRefId.ToString().Trim(), requestDto.PayRefId.Trim()) && requestDto.AmountPaid >= mvWebPayFoundDto.PayAmt)
                            {
                                // This branch is reached only when the record's WebPayUid and
                                // PayRefId match the request (PayRefId trimmed) and AmountPaid is
                                // at least PayAmt. For example, with PayAmt 100, AmountPaid 100
                                // passes and 99.99 falls to the else branch. "S" or "SUCCESS" in
                                // any case is accepted.
                                if (StringUtil.equalsIgnoreCaseOr(requestDto.PaymentStatus.Trim(), "S", "SUCCESS"))
                                {
                                    // "V" is the status that updateWebPayTables writes onto the
                                    // record.
                                    PayMethodInd = "V";
                                    IsSucess_webpayDtoUpdated = true;
                                }

                                /* Declined */
                                else if (StringUtil.equalsIgnoreCaseOr(requestDto.PaymentStatus.Trim(), "D"))
                                {
                                    // The raw status letter is stored in Auth and PayMethodInd
                                    // stays empty, so the record's status is written as empty. The
                                    // added error then forces both flags false, and the finally
                                    // block marks the record "D".
                                    mvWebPayFoundDto.Auth = requestDto.PaymentStatus;
                                    IsSucess_webpayDtoUpdated = false;
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP49, AppResources.lblDeclined));
                                }
                                /* Cancelled*/
                                else if (StringUtil.equalsIgnoreCaseOr(requestDto.PaymentStatus.Trim(), "C"))
                                {
                                    mvWebPayFoundDto.Auth = requestDto.PaymentStatus;
                                    IsSucess_webpayDtoUpdated = false;
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP49, AppResources.lblCancelled));
                                }

                                else if (StringUtil.isEmptyTrim(mvWebPayFoundDto.Auth))
                                {
                                    // Any other status reaches here only when Auth is still empty.
                                    // If Auth already holds a value, no error is added and the
                                    // flags stay false, which still gives response code "1".
                                    IsSucess_webpayDtoUpdated = false;
                                    PayMethodInd = "D";
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP39));
                                }

                            }
                            else
                            {
                                // A mismatched id, pay reference or short amount adds IRPWEBP38
                                // only when Auth is empty. Either way no success flag is set.
                                if (StringUtil.isEmptyTrim(mvWebPayFoundDto.Auth))
                                {
                                    IsSucess_webpayDtoUpdated = false;
                                    PayMethodInd = "D";
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP38));
                                }
                            }
                            // For "C" or "D", the status letter stored in Auth above is kept.
                            // Every other status overwrites Auth with the processor's order id.
                            if (!StringUtil.equalsIgnoreCaseOr(requestDto.PaymentStatus.Trim(), "C", "D"))
                            {
                                mvWebPayFoundDto.Auth = requestDto.LNPSOrderID.ToString();
                            }
                            mvWebPayFoundDto.TransactionId = requestDto.LNPSOrderID.ToString();
                            /* End ConfirmationNbr check */

                            mvWebPayFoundDto.TotPayAmt = requestDto.AmountPaid;
                            // OrderDateTime is read as yyyyMMddHHmmss: four year digits, then two
                            // digits each for month, day, hour, minute and second. A value shorter
                            // than 14 characters or with non-digits throws, and the catch block
                            // then fails the request.
                            String OrderDateTime = requestDto.OrderDateTime.ToString();
                            DateTime ts = new DateTime(
                                int.Parse(OrderDateTime.Substring(0, 4)),
                                int.Parse(OrderDateTime.Substring(4, 2)),
                                int.Parse(OrderDateTime.Substring(6, 2)),
                                int.Parse(OrderDateTime.Substring(8, 2)),
                                int.Parse(OrderDateTime.Substring(10, 2)),
                                int.Parse(OrderDateTime.Substring(12, 2))
                                );
                            mvWebPayFoundDto.ReceiveTs = ts;
                            // Writes PayMethodInd as the record's status and refreshes its child
                            // rows, which fills webPayChildDtos.
                            appErrors.addAppErrors(updateWebPayTables(mvWebPayFoundDto, PayMethodInd, ref webPayChildDtos));
                            // extractErrors covers every error gathered so far, including the
                            // declined, cancelled and mismatch errors added above, not only errors
                            // from the update.
                            if (
                                appErrors.extractErrors() != null
                                )
                            {
                                IsSucess_webpayDtoUpdated = false;
                                IsSucess_PaymentCollectionInWebpayRecords = false;
                            }
                            else
                            {
                                IsSucess_PaymentCollectionInWebpayRecords = true;
                            }
                            if (IsSucess_webpayDtoUpdated && IsSucess_PaymentCollectionInWebpayRecords)
                            {
                                webContext.OfficeId = mvWebPayFoundDto.OfficeId;
                                // Collection uses the child rows converted to payment methods,
                                // under the office of the web pay record.
                                appErrors.addAppErrors(_paymentCommandService.OPCPaymentCollection(webContext.ToSessionContext(), getMvFinPayMethodDto(webPayChildDtos), mvWebPayFoundDto));
                                if (
                                    appErrors.extractErrors() != null
                                )
                                {
                                    IsSucess_webpayDtoUpdated = false;
                                    // The status is reset to "W" first because updateWebPayTables
                                    // skips records already at "V". Without the reset, the "D"
                                    // status would never be written after a failed collection.
                                    mvWebPayFoundDto.PayStatInd = "W";
                                    appErrors.addAppErrors(updateWebPayTables(mvWebPayFoundDto, "D", ref webPayChildDtos));
                                    if (
                                        appErrors.extractErrors() != null
                                    )
                                    {
                                        IsSucess_PaymentCollectionInWebpayRecords = false;
                                    }
                                }
                            }
                        }
                        //end of  section 2.1

                        // Start of section 2.2
                        else if (mvWebPayFoundDto.PayStatInd == "P")
                        {
                            // An already posted record counts as success (response "0"), but the
                            // note is still kept as the failure reason for the event log and audit
                            // row.
                            failureReason = "Already processed transaction for web pay id: " + mvWebPayFoundDto.WebPayUid.ToString() + ": Current status: " + mvWebPayFoundDto.PayStatInd;
                            IsSucess_webpayDtoUpdated = true;
                            IsSucess_PaymentCollectionInWebpayRecords = true;
                        }
                        //end of section 2.2

                        //Start of section 2.3
                        else if (mvWebPayFoundDto.PayStatInd == "D")
                        {
                            // A deleted record may have been replaced by a newer web pay under the
                            // same pay reference, so every web pay for that reference is checked.
                            List<MvWebPayDto> currentWebPayDtosFoundByPayrefnbr = _MvWebPayDao.getWebPaymentByPayRefNbr(mvWebPayFoundDto.PayRefId);
                            // Any sibling at "P" or "V" makes the confirmation succeed.
                            if (currentWebPayDtosFoundByPayrefnbr.Any(a => StringUtil.equalsIgnoreCaseOr(a.PayStatInd, "P", "V")))
                            {
                                failureReason = "Already processed transaction for web pay id: " + mvWebPayFoundDto.WebPayUid.ToString() + ": Current status: " + mvWebPayFoundDto.PayStatInd;
                                IsSucess_webpayDtoUpdated = true;
                                IsSucess_PaymentCollectionInWebpayRecords = true;
                                MvWebPayDto currentWebpayDtoFound = currentWebPayDtosFoundByPayrefnbr.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayStatInd, "P", "V")).FirstOrDefault();

                                // When the settled sibling's Auth equals the processor's order id,
                                // the request's UniqueID is stored as that sibling's
                                // TransactionId.
                                if (currentWebpayDtoFound != null && StringUtil.equalsIgnoreCase(currentWebpayDtoFound.Auth, requestDto.LNPSOrderID.ToString()))
                                {
                                    currentWebpayDtoFound.TransactionId = requestDto.UniqueID;
                                    currentWebpayDtoFound.LastUpdTs = DateTime.Now;
                                    currentWebpayDtoFound.LastUpdUserid = webContext.UserId;

                                    _paymentCommandService.updateMvWebPay(currentWebpayDtoFound, webContext.ToSessionContext());
                                }
                            }
                            else
                            {
                                // Otherwise each invoice linked to the pay reference is checked
                                // for a later payment attempt.
                                List<MvInvPayDto> invPayDtos = _MvInvPayDao.getInvPayDtosGivenPayRefId(mvWebPayFoundDto.PayRefId);
                                if (invPayDtos != null && invPayDtos.Count > 0)
                                {
                                    int posted = 0, deleted = 0, waiting = 0;
                                    foreach (MvInvPayDto invPay in invPayDtos)
                                    {
                                        List<MvInvPayDto> invPayDtosForInvId = _MvInvPayDao.getInvPayDtosListByInvId(StringUtil.ConvertToInt(invPay.InvId));
                                        if (invPayDtosForInvId.Count > 0)
                                        {
                                            // Sorting by CartId and then by PayRefId, both
                                            // descending, puts the newest attempt for the invoice
                                            // first, and only its pay reference is examined.
                                            invPayDtosForInvId = invPayDtosForInvId.OrderByDescending(a => a.CartId).ThenByDescending(a => a.PayRefId).ToList();
                                            List<MvWebPayDto> currentWebPayDtosFoundByPayrefnbr1 = _MvWebPayDao.getWebPaymentByPayRefNbr(invPayDtosForInvId[0].PayRefId);
                                            if (currentWebPayDtosFoundByPayrefnbr1.Count > 0)
                                            {
                                                // Only the first web pay found for that newest
                                                // reference is classified. "P" or "V" counts as
                                                // posted and makes both flags true.
                                                if (StringUtil.equalsIgnoreCaseOr(currentWebPayDtosFoundByPayrefnbr1[0].PayStatInd, "P", "V"))
                                                {
                                                    failureReason = "Already processed transaction with new web pay id: " + currentWebPayDtosFoundByPayrefnbr1[0].WebPayUid.ToString() + ": Current status: " + currentWebPayDtosFoundByPayrefnbr1[0].PayStatInd;
                                                    IsSucess_webpayDtoUpdated = true;
                                                    IsSucess_PaymentCollectionInWebpayRecords = true;
                                                    posted++;
                                                }
                                                else if (StringUtil.equalsIgnoreCaseOr(currentWebPayDtosFoundByPayrefnbr1[0].PayStatInd, "P", "D"))
                                                {
                                                    deleted++;
                                                }
                                                else if (StringUtil.equalsIgnoreCaseOr(currentWebPayDtosFoundByPayrefnbr1[0].PayStatInd, "W"))
                                                {
                                                    waiting++;
                                                }
                                            }
                                        }
                                    }
                                    // A deleted result replaces any earlier reason, and a waiting
                                    // result is appended to it. Either one forces the status flag
                                    // false, so the response is "1" even if some invoices were
                                    // posted.
                                    if (deleted > 0)
                                    {
                                        failureReason = "For Web Pay Id:" + mvWebPayFoundDto.WebPayUid.ToString() + " current status is deleted.";
                                        IsSucess_webpayDtoUpdated = false;
                                    }
                                    if (waiting > 0)
                                    {
                                        failureReason = failureReason + "For Web Pay Id:" + mvWebPayFoundDto.WebPayUid.ToString() + " current status is in waiting status.";
                                        IsSucess_webpayDtoUpdated = false;
                                    }
                                }
                                else
                                {
                                    // With no invoice payments for the pay reference, the flags
                                    // stay false and the response is "1".
                                    failureReason = "No invoice records found for web pay id: " + mvWebPayFoundDto.WebPayUid.ToString() + ", and for Payment Reference Id:" + mvWebPayFoundDto.PayRefId.ToString();
                                    IsSucess_webpayDtoUpdated = false;
                                }
                            }
                        }
                        //end of section 2.3
                        else
                        {
                            // Any status other than "W", "P" or "D" fails. The finally block then
                            // marks the record "D" unless it is "V".
                            failureReason = "Already processed transaction for web pay id: " + mvWebPayFoundDto.WebPayUid.ToString() + ": Current status: " + mvWebPayFoundDto.PayStatInd;
                            IsSucess_webpayDtoUpdated = false;
                        }

                    }
                    else
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GENWEBP26));
                        failureReason = Constants.UtilSettings.ApplicationMessages(ErrorMessages.GENWEBP26).Message;
                        IsSucess_webpayDtoUpdated = false;
                    }
                }
                else
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GENWEBP26));
                    failureReason = Constants.UtilSettings.ApplicationMessages(ErrorMessages.GENWEBP26).ToString();
                    IsSucess_webpayDtoUpdated = false;
                }

                // Runs only when no exception was thrown. An exception from it is caught below and
                // turns the response into "1".
                insertMcsEventLogDetail(webContext, requestDto, failureReason);

            }
            catch (Exception ex)
            {
                // Any exception, including a bad OrderDateTime or an event-log failure, makes the
                // response "1" and uses the exception message as the failure reason.
                IsSucess_webpayDtoUpdated = false;
                failureReason = ex.Message;
            }
            finally
            {
                // Both flags must be true for ResponseCode "0". Every other outcome gives "1".
                if (IsSucess_webpayDtoUpdated & IsSucess_PaymentCollectionInWebpayRecords)
                {
                    responseDto = new EPaymentConfirmResponseDto
                    {
                        ConfirmationNbr = requestDto.LNPSOrderID.ToString(),
                        ResponseCode = "0",
                        UpdateTs = Constants.AppUtil.getTimeAccordingToTimeZone()
                    };

                }
                else
                {
                    if (mvWebPayFoundDto != null)
                    {
                        // On failure a found record is marked "D", unless it is already "V". The
                        // errors this call returns are not collected.
                        updateWebPayTables(mvWebPayFoundDto, "D", ref webPayChildDtos);
                    }

                    responseDto = new EPaymentConfirmResponseDto
                    {
                        ConfirmationNbr = requestDto.LNPSOrderID.ToString(),
                        ResponseCode = "1",
                        UpdateTs = Constants.AppUtil.getTimeAccordingToTimeZone()
                    };
                }
                responseXmlString = GratisUtil.getSerializedXml(typeof(EPaymentConfirmResponseDto), responseDto);
                // ReturnStatus in the audit row mirrors the response code.
                uicMaster.ReturnStatus = responseDto.ResponseCode;
                uicMaster.ResponseXml = responseXmlString;
                // Gathered application errors become the failure reason only when no explicit
                // reason was set.
                if (StringUtil.isBlank(failureReason))
                {
                    if (appErrors.extractErrors() != null)
                    {
                        failureReason = appErrors.extractString();
                    }
                }
                uicMaster.FailureReason = failureReason;
                // The audit row is inserted for every outcome, including exceptions.
                _UICMasterDao.InsertUICMaster(uicMaster);
            }
            return responseDto;
        }


        /// <summary>
        /// Applies webpayStatus to the record, saves it, then updates its child rows. A record
        /// already at "V" is left unchanged and an empty error set is returned. Missing or failed
        /// child updates add IRPWEBP40.
        /// </summary>
        [HttpPost]
        [Route("updateWebPayTables")]
        private AppErrors updateWebPayTables(MvWebPayDto WebPayDto, string webpayStatus, ref List<MvWebPayChildDto> webPayChildDtos)
        {
            AppErrors appErrors = new AppErrors();


            if (WebPayDto.PayStatInd != "V")
            {
                WebPayDto.PayStatInd = webpayStatus;
                WebPayDto.LastUpdTs = DateTime.Now;
                WebPayDto.LastUpdUserid = string.Empty;
                _paymentCommandService.updateMvWebPay(WebPayDto, webContext.ToSessionContext());
                bool recordUpdatedInChild = UpdateMvWebPayChild(WebPayDto, ref webPayChildDtos);
                if (!recordUpdatedInChild)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP40));
                    // When a "V" status cannot be carried to the child rows and Auth is empty, the
                    // record is saved again as "D".
                    if (webpayStatus == "V" && StringUtil.isEmptyTrim(WebPayDto.Auth))
                    {
                        WebPayDto.PayStatInd = "D";
                        WebPayDto.LastUpdTs = DateTime.Now;
                        _paymentCommandService.updateMvWebPay(WebPayDto, webContext.ToSessionContext());
                    }
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Replaces the caller's list through ref with the child rows fetched by WebPayUid. Returns
        /// false when none are found or when the child update reports false.
        /// </summary>
        private bool UpdateMvWebPayChild(MvWebPayDto WebPayDto, ref List<MvWebPayChildDto> webPayChildDtos)
        {

            bool recordUpdated = false;
            try
            {
                webPayChildDtos = new List<MvWebPayChildDto>();
                webPayChildDtos = _paymentQueryService.getMvWebPayChildDto(WebPayDto.WebPayUid);
                if (webPayChildDtos != null && webPayChildDtos.Count > 0)
                {
                    recordUpdated = _paymentCommandService.updateMvWebPayChild(webPayChildDtos, WebPayDto);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return recordUpdated;
        }

        /// <summary>
        /// Maps each child row to a payment method, with AuthCode becoming PayRefNbr. An empty list
        /// gives an empty result.
        /// </summary>
        private List<MvFinPayMethodDto> getMvFinPayMethodDto(List<MvWebPayChildDto> webPayChildDtos)
        {
            List<MvFinPayMethodDto> finPayMethodDtos = new List<MvFinPayMethodDto>();

            foreach (var webPayChildDto in webPayChildDtos)
            {
                MvFinPayMethodDto finPayMethodDto = new MvFinPayMethodDto();
                finPayMethodDto.PayAmt = webPayChildDto.PayAmt;
                finPayMethodDto.PayType = webPayChildDto.PayType;
                finPayMethodDto.PayRefNbr = webPayChildDto.AuthCode;
                finPayMethodDtos.Add(finPayMethodDto);
            }

            return finPayMethodDtos;
        }

        /// <summary>
        /// Logs the outcome against the payer account of the request's CartId. AccountNbr is set
        /// only when that cart is found, and any exception is rethrown with only its message kept.
        /// </summary>
        private void insertMcsEventLogDetail(WebSessionContext webContext, EPaymentConfirmRequestDto requestDto, string errorString)
        {
            McsEventLogDto eventLogDto = new McsEventLogDto();
            try
            {
                MvCartDto mvCartDto = _MvCartDao.getMvCartDto(StringUtil.ConvertToInt(requestDto.CartId));
                if (mvCartDto != null)
                {
                    eventLogDto.AccountNbr = mvCartDto.PayerCan;
                }
                // Without an error text, the event data reads, for example, "CartID:12
                // UniqueID:34Web Payment updated".
                eventLogDto.Eventdata = StringUtil.isNotBlank(errorString) ? errorString : "CartID:" + requestDto.CartId + " UniqueID:" + requestDto.UniqueID + "Web Payment updated";
                eventLogDto.EventTs = DateTime.Now;
                eventLogDto.EventType = EventLog.WEB_PAYMNET_SERVICE_UPDATE;
                eventLogDto.ApplicationType = "ENT";
                eventLogDto.WorkStationId = webContext.WorkstationId;
                _McsEventLogCommandService.insertMcsEventLogDto(eventLogDto, webContext.ToSessionContext());
            }
            catch (Exception ex)
            {
                throw new Exception("Exception:" + ex.Message);
            }
        }
        /// <summary>
        /// This API controller does not handle form posts through ProcessRequest.
        /// </summary>
        public override ActionResult ProcessRequest(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection, Utility.Standard.Util.ControllerConstants.DisplayPage displayPage)
        {
            throw new System.NotSupportedException();
        }
    }
}
