/*
 * Exposes invoice cancellation, cart back-out and related lookups as HTTP endpoints, each handing
 * its inputs to an injected query or command service and returning that service's result. Services
 * arrive through constructor injection, and the constructor also captures the current session and
 * its session context. Cancelling a payment reports failures inside the response DTO as an error
 * code plus messages. The other actions wrap any exception in a new Exception that keeps the
 * original as its inner exception. Removing an invoice from a cart first loads the invoice's
 * supplement to build a SessionContext, then runs the same back-out command that getTransBackOut
 * calls.
 */
using System;
using System.Collections.Generic;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Core;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace IRPMvc.Core.Controllers.API
{
    /// <summary>
    /// Each action's own Route is appended to this prefix, so for example the cancel endpoint is
    /// reached at api/CancelPayment/cancelPaymentFromWebService.
    /// </summary>
    [Route("api/CancelPayment")]
    [Controller]

    public class CancelPaymentController : ControllerBase
    {
        private readonly IIrpTransLogQueryService _iIrpTransLogQueryService;
        private readonly ISupplementQueryService _supplementQueryService;
        private readonly IVehicleQueryService _vehicleQueryService;
        private readonly IIrpTransLogCommandService _iIrpTransLogCommandService;
        /// <summary>
        /// Both are filled once in the constructor from the request's HttpContext and are exposed
        /// to subclasses.
        /// </summary>
        protected readonly ISession session;
        protected readonly WebSessionContext webContext;
        public CancelPaymentController(IIrpTransLogQueryService iIrpTransLogQueryService, IIrpTransLogCommandService iIrpTransLogCommandService,
            ISupplementQueryService iSupplementQueryService, IVehicleQueryService iVehicleQueryService, IHttpContextAccessor httpContextAccessor)
        {
            _iIrpTransLogQueryService = iIrpTransLogQueryService;
            _iIrpTransLogCommandService = iIrpTransLogCommandService;
            _supplementQueryService = iSupplementQueryService;
            _vehicleQueryService = iVehicleQueryService;
            // This runs at construction, so the controller can only be built while a request is in
            // progress; outside one, HttpContext is null and this line throws.
            session = httpContextAccessor.HttpContext.Session;
            webContext = session.GetSessionContext();
        }
        /// <summary>
        /// Cancel the invoice from web service request
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>This returns back the response from cancel invoice from web service response</returns>

        [HttpPost]
        [Route("cancelPaymentFromWebService")]
        public CancelPaymentResponseDto cancelPaymentFromWebService([FromBody] CancelPaymentRequestDto request)
        {
            AppErrors ex = new AppErrors();
            CancelPaymentResponseDto cancelPaymentResponseDto = new CancelPaymentResponseDto();
            try
            {
                // Every field of the request body is passed through unchanged; the command returns
                // its problems as an AppErrors value instead of throwing.
                ex = _iIrpTransLogCommandService.cancelPaymentFromWebService(request.SessionId, request.SrvcTransId, request.UserId, request.WorkStationId, request.InvoiceNbr, request.UserLanguagePref, request.Ipaddress, request.MainFrameUserId, request.OfficeId, request.IsNotCartCleanUp);

                // A fresh AppErrors is attached up front, so a successful call still returns a
                // non-null Error with nothing added to it.
                cancelPaymentResponseDto.Error = new AppErrors();
                // A non-null result from extractErrors counts as failure: ErrorCode is set to 1
                // and the service's errors are copied into the response. Otherwise ErrorCode is
                // left untouched.
                if (Constants.AppUtil.extractErrors(ex) != null)
                {
                    cancelPaymentResponseDto.ErrorCode = 1;
                    cancelPaymentResponseDto.Error.addAppErrors(ex);
                }



            }
            catch (Exception e)
            {
                // A thrown exception is turned into an error entry with code 1, so the caller gets
                // the failure in the response body rather than as an unhandled server error.
                cancelPaymentResponseDto.Error.addAppError(e.Message);
                cancelPaymentResponseDto.ErrorCode = 1;
            }
            finally
            {

            }
            return cancelPaymentResponseDto;
        }


        /// <summary>
        ///  Validating from cancel payment service 
        /// </summary>
        /// <param name="invoiceDtos">invoice dtos</param>
        /// <param name="cartId">cart id</param>
        /// <returns>return status code</returns>
        [HttpGet]
        [Route("validateForcancelPayment")]
        public string validateForcancelPayment(List<EntInvoiceDto> invoiceDtos, int cartId)
        {
            string returnString = "";
            CelticMap resultMap = null;
            try
            {
                // The query service does the validation and returns a map; this action only pulls
                // one entry out of it.
                resultMap = _iIrpTransLogQueryService.validateForcancelPayment(invoiceDtos, cartId);
                // The status is read under the key "STATUS" and cast to String, so a non-string
                // value fails with an InvalidCastException, which the catch below wraps.
                returnString = (String)resultMap.get("STATUS");

            }
            catch (Exception e)
            {
                // The original exception is passed as the inner exception, so its type and stack
                // trace stay available to whoever handles the rethrow.
                throw new Exception("Exception in CancelPaymentQueryService.validateForcancelPayment():" + e.Message, e);
            }
            finally
            {

            }
            return returnString;
        }

        /// <summary>
        /// Back Out after cancelation
        /// </summary>
        /// <param name="TransId">Trans Id</param>
        /// <param name="ProgInd">Program indicator</param>
        /// <param name="path">Path</param>
        /// <param name="transactionBackOpenEditCheck">transaction Back Open EditCheck</param>
        /// <param name="sessionContext">Sessionn context</param>
        /// <returns>Returns appErrors</returns>
        [HttpPost]
        [Route("getTransBackOut")]
        public AppErrors getTransBackOut(int TransId, string ProgInd, string path, bool transactionBackOpenEditCheck, [FromBody] SessionContext sessionContext)
        {
            AppErrors ex = new AppErrors();
            try
            {
                // Program indicator, path and the edit-check flag come from the caller, the
                // session context comes from the request body, and the base jurisdiction comes
                // from settings. The returned errors are merged into a new AppErrors, which is
                // returned whether or not it holds any.
                ex.addAppErrors(_iIrpTransLogCommandService.backOut(TransId, ProgInd, sessionContext, path, Constants.UtilSettings.BaseJuris, null, transactionBackOpenEditCheck));
            }
            catch (Exception e)
            {
                throw new Exception("Exception in PostPaymentActivityService.getTransBackOut():" + e.Message, e);
            }
            finally
            {

            }
            return ex;
        }


        /// <summary>
        /// Back out of cart
        /// </summary>
        /// <param name="removeInvoiceFromCartRequestVo">removeInvoiceFromCartRequestVo</param>
        /// <returns>Returns appErrors</returns>
        [HttpPost]
        [Route("removeInvoiceFromCart")]
        public AppErrors removeInvoiceFromCart([FromBody] RemoveInvoiceFromCartRequestVo removeInvoiceFromCartRequestVo)
        {
            AppErrors ex = new AppErrors();
            try
            {
                // InvoiceNbr arrives as a string and is converted to int to look up the
                // supplement. The supplement supplies the account, session, fleet, fleet expiry
                // and supplement number for the back-out context.
                var supplementDto = _supplementQueryService.getSupplement(StringUtil.ConvertToInt(removeInvoiceFromCartRequestVo.InvoiceNbr));
                // User, workstation and office come from the request, and every other field comes
                // from the looked-up supplement.
                var sessionContext = new SessionContext
                {
                    AccountNumber = supplementDto.AccountNbr,
                    SessionNbr = supplementDto.SessionNbr,
                    FleetNumber = supplementDto.FltNbr,
                    FleetExpMm = supplementDto.FltExpMm
                    ,
                    FleetExpCcYy = supplementDto.FltExpCcYy,
                    SupplementNbr = supplementDto.SuppNbr,
                    UserId = removeInvoiceFromCartRequestVo.UserId,
                    WorkstationId = removeInvoiceFromCartRequestVo.WorkStationId,
                    OfficeId = removeInvoiceFromCartRequestVo.OfficeId,
                };


                // Unlike getTransBackOut, the arguments here are fixed: transaction id 0, program
                // indicator "PAY", an empty path and no back-open edit check.
                ex.addAppErrors(_iIrpTransLogCommandService.backOut(0, "PAY", sessionContext, string.Empty, Constants.UtilSettings.BaseJuris, null, false));
            }
            catch (Exception e)
            {
                throw new Exception("Exception in PostPaymentActivityService.getTransBackOut():" + e.Message, e);
            }
            finally
            {

            }
            return ex;
        }


        /// <summary>
        /// Getting Suppliment Dto
        /// </summary>
        /// <param name="invoiceId">Invoice Id</param>
        /// <returns>Returns Suppliment model</returns>
        [HttpGet]
        [Route("getSupplimentDto")]
        public SupplementDto getSupplimentDto(int invoiceId)
        {
            SupplementDto supplementDto = null;
            try
            {
                // A plain pass-through; a null from the service is returned to the caller
                // unchanged.
                supplementDto = _supplementQueryService.getSupplement(invoiceId);
            }
            catch (Exception e)
            {
                throw new Exception("Exception in CancelPaymentQueryService.getSupplimentDto():" + e.Message, e);
            }
            finally
            {

            }
            return supplementDto;
        }


        /// <summary>
        /// Getting vehicle paid fee Dto
        /// </summary>
        /// <param name="supNbr">Supplement number</param>
        /// <returns>Returns Vehicle fee models</returns>
        [HttpGet]
        [Route("getVehicleFeeDtos")]
        public VehicleFeeDto[] getVehicleFeeDtos(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr)
        {
            VehicleFeeDto[] vehicleFeeDtos = null;
            try
            {
                // Account, fleet number, fleet expiry year and month, and supplement number are
                // passed through in the same order they were received.
                vehicleFeeDtos = _vehicleQueryService.getVehiclesFees(accountNbr, fltNbr, fltExpCcYy, fltExpMm, supNbr);

            }
            catch (Exception e)
            {
                throw new Exception("Exception in CancelPaymentQueryService.getVehicleFeeDtos():" + e.Message, e);
            }
            finally
            {

            }
            return vehicleFeeDtos;
        }

    }
}
