/*
 * Accepts the payment gateway's post back for a credit card web payment, records it in an
 * interface audit row, and updates the matching stored web payment. The audit row is inserted
 * first and then updated with the posted fields as XML, so the post back is kept even if later
 * steps fail. Inside a read-committed transaction the payment is loaded by UniqueID. Whether id,
 * reference, carrier and amount match, together with the posted status, decides how its status is
 * set. The result is true only for a matching post back whose status is S. Error cases save a
 * failure reason onto the audit row.
 */
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers.API
{
    /// <summary>
    /// The action below has no route template of its own, so POSTs to API/WebPaymentPostBack reach
    /// it.
    /// </summary>
    [Route("API/WebPaymentPostBack")]
    [Controller]
    public class WebPaymentPostBackController : BaseController
    {
        private readonly IPaymentQueryService _paymentQueryService;
        private readonly IPaymentCommandService _paymentCommandService;
        private readonly UICMasterDao _UICMasterDao;
        private readonly ISessionQueryService _SessionQueryService;
        /// <summary>
        /// The audit record is inserted at the start of the action and updated twice more: once
        /// with the request XML and once in finally.
        /// </summary>
        private UICMasterDto uicMaster = null;

        public WebPaymentPostBackController(IPaymentQueryService paymentQueryService, IPaymentCommandService paymentCommandService,
            UICMasterDao uICMasterDao, ISessionQueryService sessionQueryService,
                ServiceUtil serviceUtil, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, IWebHostEnvironment webHostEnvironment,
            IMcsSessionActivityCommandService mcsSessionActivityCommandService)
            : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _paymentQueryService = paymentQueryService;
            _paymentCommandService = paymentCommandService;
            _UICMasterDao = uICMasterDao;
            _SessionQueryService = sessionQueryService;
        }

        [HttpPost]
        public bool creditCardPaymentPostback(int UniqueID, string PayRefID, long LNPSOrderID, string PaymentStatus, string CarrierName, decimal AmountPaid, long OrderDateTime)
        {
            bool isValid = false;
            PaymentUpdResponseDto paymentUpdResponseDto = null;
            string responseXml = string.Empty;

            // The audit row is inserted before any validation, with an empty RequestXml, so every
            // post back leaves a record.
            uicMaster = new UICMasterDto()
            {
                InterfaceType = "LNPSResponse",
                Operation = "LNPSResponse",
                RequestXml = string.Empty,
                LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                LastUpdUser = webContext != null ? (webContext != null ? (webContext.WorkstationId != null ? webContext.WorkstationId : webContext.WorkstationId) : webContext.WorkstationId) : webContext.WorkstationId,
                WorkStation = webContext != null ? (webContext.WorkstationId != null ? webContext.WorkstationId : webContext.WorkstationId) : webContext.WorkstationId,
            };
            _UICMasterDao.InsertUICMaster(uicMaster);

            // This echo of the posted fields is serialized into RequestXml, not ResponseXml. It is
            // also the response saved in finally when no other response replaces it.
            paymentUpdResponseDto = new PaymentUpdResponseDto()
            {
                UniqueID = UniqueID.ToString(),
                PayRefID = PayRefID,
                PaymentStatus = PaymentStatus,
                LNPSOrderID = LNPSOrderID,
                AmountPaid = AmountPaid,
                OrderDateTime = OrderDateTime,
                CarrierName = CarrierName,
            };

            responseXml = GratisUtil.getSerializedXml(typeof(PaymentUpdResponseDto), paymentUpdResponseDto);
            uicMaster.RequestXml = responseXml;
            _UICMasterDao.UpdateUICMaster(uicMaster);

            AppErrors appErrors = new AppErrors();
            int iUniData = UniqueID;

            TransactionOptions transOption;
            transOption = new TransactionOptions();
            transOption.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // The timeout is TransactionTimeout minutes. For example, a setting of 5 gives
            // TimeSpan(0, 5, 0).
            transOption.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);
            try
            {
                // Required joins an ambient transaction if there is one, or starts one. The
                // payment update commits only when Complete is reached.
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transOption))
                {
                    // A UniqueID of zero or less is rejected with GENWEBP26 without reading the
                    // payment store.
                    if (iUniData > 0)
                    {
                        MvWebPayDto mvWebPayDto = _paymentQueryService.getMvWebPayDto(iUniData);

                        if (mvWebPayDto != null)
                        {
                            // Uid, pay reference and carrier name must be equal after trimming,
                            // and the amount must be exactly equal.
                            if (mvWebPayDto.WebPayUid == UniqueID && mvWebPayDto.PayRefId.ToString().Trim() == PayRefID.Trim() &&
                                mvWebPayDto.CarrierName.Trim() == CarrierName.Trim() && mvWebPayDto.PayAmt == AmountPaid)
                            {
                                // A match with status "S" (trimmed, any case) sets V and is the
                                // only path that returns true. A match with another status, or no
                                // match, sets D only when Auth is empty, so a payment that already
                                // has an Auth keeps its status.
                                if (StringUtil.equalsIgnoreCase(PaymentStatus.Trim(), "S"))
                                {
                                    mvWebPayDto.PayStatInd = "V";
                                    isValid = true;
                                }
                                else if (StringUtil.isEmptyTrim(mvWebPayDto.Auth))
                                {
                                    mvWebPayDto.PayStatInd = "D";
                                    isValid = false;
                                }
                            }
                            else
                            {
                                if (StringUtil.isEmptyTrim(mvWebPayDto.Auth))
                                {
                                    mvWebPayDto.PayStatInd = "D";
                                    isValid = false;
                                }
                            }

                            // These fields are overwritten on every found payment, whatever
                            // happened above. Auth takes the gateway order id, so LNPSOrderID
                            // 987654 becomes Auth "987654", after the empty-Auth checks have
                            // already run.
                            mvWebPayDto.LastUpdTs = DateTime.Now;
                            mvWebPayDto.LastUpdUserid = "OPC";
                            mvWebPayDto.Auth = LNPSOrderID.ToString();
                            // the gateway's order time is a number yyyyMMddHHmmss (as EPaymentConfirmation reads the same field)
                            mvWebPayDto.ReceiveTs = DateTime.ParseExact(OrderDateTime.ToString(), "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);

                            // If this update or the date parse above throws, Complete is skipped
                            // and the transaction rolls back.
                            _paymentCommandService.updateMvWebPay(mvWebPayDto, webContext.ToSessionContext());
                        }
                        else
                        {
                            // For an unknown UniqueID the response carries no error message, so
                            // the audit row gets ResponseXml but a null FailureReason.
                            paymentUpdResponseDto = new PaymentUpdResponseDto()
                            {
                                UniqueID = UniqueID.ToString(),
                                PayRefID = PayRefID,
                                PaymentStatus = PaymentStatus,
                                LNPSOrderID = LNPSOrderID,
                                AmountPaid = AmountPaid,
                                OrderDateTime = OrderDateTime,
                                CarrierName = CarrierName,
                            };
                        }
                    }
                    else
                    {
                        // The GENWEBP26 text becomes the single error message, and later the audit
                        // row's FailureReason.
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GENWEBP26));
                        paymentUpdResponseDto = new PaymentUpdResponseDto()
                        {
                            UniqueID = UniqueID.ToString(),
                            PayRefID = PayRefID,
                            PaymentStatus = PaymentStatus,
                            LNPSOrderID = LNPSOrderID,
                            AmountPaid = AmountPaid,
                            OrderDateTime = OrderDateTime,
                            CarrierName = CarrierName,
                            ErrorMessage = new List<string>() { Constants.AppUtil.extractString(appErrors) },
                        };
                    }

                    // Reached on every path that does not throw, including a rejected id, so only
                    // an exception rolls back.
                    transactionScope.Complete();
                }
            }
            catch (Exception)
            {
                // Any exception in the scope ends here. The GENWEBP25 message is saved as the
                // failure reason, the exception is not rethrown, and the return value stays as it
                // was set before the throw.
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GENWEBP25));
                paymentUpdResponseDto = new PaymentUpdResponseDto()
                {
                    UniqueID = UniqueID.ToString(),
                    PayRefID = PayRefID,
                    PaymentStatus = PaymentStatus,
                    LNPSOrderID = LNPSOrderID,
                    AmountPaid = AmountPaid,
                    OrderDateTime = OrderDateTime,
                    CarrierName = CarrierName,
                    ErrorMessage = new List<string>() { Constants.AppUtil.extractString(appErrors) },
                };
            }
            finally
            {
                // paymentUpdResponseDto is assigned before the try and only ever replaced, so this
                // block always saves the response. FailureReason takes the first error message
                // when one was added.
                if (paymentUpdResponseDto != null)
                {
                    responseXml = GratisUtil.getSerializedXml(typeof(PaymentUpdResponseDto), paymentUpdResponseDto);
                    uicMaster.ResponseXml = responseXml;
                    uicMaster.FailureReason = paymentUpdResponseDto.ErrorMessage != null ? paymentUpdResponseDto.ErrorMessage[0].ToString() : null;
                    // ReturnStatus records the status the gateway posted, not the stored payment's
                    // new status.
                    uicMaster.ReturnStatus = PaymentStatus;
                    uicMaster.WorkStation = webContext.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
            }

            return isValid;
        }
        /// <summary>
        /// This controller does not support the form-based processing required by BaseController.
        /// Any call throws NotSupportedException.
        /// </summary>
        public override ActionResult ProcessRequest(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection, Utility.Standard.Util.ControllerConstants.DisplayPage displayPage)
        {
            throw new System.NotSupportedException();
        }
    }
}
