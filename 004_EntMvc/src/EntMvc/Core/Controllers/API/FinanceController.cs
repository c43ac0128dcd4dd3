/*
 * Exposes a cash drawer status check to an external caller, with an audit row in the UIC master
 * table. validateCashDrawerStatus first inserts the row with the serialized request through
 * InsertIntoUicMaster, then runs the validation and maps any errors onto the response. It then
 * stores the serialized response on the same row through UpdateUicMaster. The two helpers share
 * the uicMaster field, so the insert must come first. The session is abandoned after every call,
 * whether it succeeds or fails.
 */
using Unity;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Serilog;
using System;
using Microsoft.AspNetCore.Hosting;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Utility.Core;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using GenDataLayer.Standard.Dao;

namespace EntMvc.Core.Controllers.API
{
    [Route("API/Finance")]
    [Controller]
    public class FinanceController : ControllerBase
    {
        private readonly ICashDrawerQueryService _cashDrawerQueryService;
        private readonly ISessionQueryService _SessionQueryService;
        private readonly IUICMasterCommandService _UICMasterCommandService;
        private readonly IHttpContextAccessor _HttpContextAccessor;
        /// <summary>
        /// The session context is read once when the controller is constructed and supplies the
        /// audit row's workstation and office.
        /// </summary>
        private readonly WebSessionContext webContext;

        /// <summary>
        /// Set by InsertIntoUicMaster and reused by UpdateUicMaster, so the response is written to
        /// the row created for this request.
        /// </summary>
        private UICMasterDto uicMaster = null;

        public FinanceController(
            ICashDrawerQueryService cashDrawerQueryService,
            ISessionQueryService sessionQueryService,
            IUICMasterCommandService uICMasterCommandService,
            IHttpContextAccessor httpContextAccessor)
        {
            _cashDrawerQueryService = cashDrawerQueryService;
            _SessionQueryService = sessionQueryService;
            _UICMasterCommandService = uICMasterCommandService;
            _HttpContextAccessor = httpContextAccessor;
            webContext = _HttpContextAccessor.HttpContext.Session.GetSessionContext();
        }

        /// <summary>
        /// This method used to validate cash drawer status
        /// API order of execution :: CashDrawerService.validateCashDrawerStatus <br></br>
        /// Section 1 : call _cashDrawerQueryService.ValidateCashDrawerCloseStaus(String businessDay, int locationId, int userId) method to validate the status<br></br>
        /// 	On success, cartStatusResponse.Status = "P"<br></br>
        /// 	On failure, cartStatusResponse.ErrorFlag = "Y" and Status = "F"<br></br>
        /// Section 2 : Update the uicMaster record with the response.
        /// </summary>
        /// <param name="request"></param>
        /// <returns> CartStatusResponse </returns>
        [HttpPost]
        [Route("validateCashDrawerStatus")]
        public CartStatusResponse validateCashDrawerStatus(CartStatusRequest request)
        {
            var cartStatusResponse = new CartStatusResponse();
            
            string strOutput = string.Empty;
            string strRequest = string.Empty;
            try
            {
                AppErrors appErrors = new AppErrors();
                // The status starts as "P" and changes only when the validation returns errors.
                cartStatusResponse.Status = "P";
                strRequest = GratisUtil.getSerializedXml(request.GetType(), request);
                // The request is recorded before validation, so it stays in the audit table even
                // if validation throws.
                InsertIntoUicMaster(strRequest, "validateCashDrawerStatus");

                appErrors.addAppErrors(_cashDrawerQueryService.ValidateCashDrawerCloseStaus(request.BusinessDay, request.LocationId, request.UserId));

                // On any validation error the status becomes "F", the exec code becomes -1, the
                // joined error text fills both description fields, and ErrorFlag is set to "Y".
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    cartStatusResponse.Status = "F";
                    cartStatusResponse.ExecStatusCode = -1;
                    cartStatusResponse.ExecStatusDesc = Constants.AppUtil.extractString(appErrors);
                    cartStatusResponse.ErrorMessage = Constants.AppUtil.extractString(appErrors);
                    cartStatusResponse.ErrorFlag = "Y";

                }

                strOutput = GratisUtil.getSerializedXml(cartStatusResponse.GetType(), cartStatusResponse);

                // On the exception path this update never runs, so that row keeps only the request
                // XML.
                UpdateUicMaster(strOutput);
            }
            catch (Exception ex)
            {
                cartStatusResponse.Status = "F";
                cartStatusResponse.ExecStatusCode = -1;
                cartStatusResponse.ExecStatusDesc = ex.Message;
                cartStatusResponse.ErrorMessage = ex.Message;
                cartStatusResponse.ErrorFlag = "Y";
                // The wrapped exception reaches the caller instead of the response, so the failure
                // values set just above are not returned.
                throw new Exception("Exception in FinanceService.validateCashDrawerStatus():" + ex.Message, ex);
            }
            finally
            {
                // Runs after success and after the rethrow alike.
                _SessionQueryService.sessionAbandon();
            }
            return cartStatusResponse;


        }

        /// <summary>
        /// Must run after InsertIntoUicMaster, which creates the row this method updates.
        /// </summary>
        private void UpdateUicMaster(string responseXml)
        {
            try
            {
                uicMaster.ResponseXml = responseXml;
                _UICMasterCommandService.UpdateUICMaster(uicMaster);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in FinanceService.UpdateUicMaster():" + ex.Message, ex);
            }
        }

        private void InsertIntoUicMaster(string requestXml, string Operation)
        {

            try
            {
                // LastUpdUser is left empty, and the workstation and office come from the session
                // context captured when the controller was constructed.
                uicMaster = new UICMasterDto
                {
                    InterfaceType = "ELNENORFirst",
                    Operation = Operation,
                    RequestXml = requestXml,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = string.Empty,
                    WorkStation = webContext.WorkstationId,
                    OfficeId = webContext.OfficeId
                };
                _UICMasterCommandService.InsertUICMaster(uicMaster);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in FinanceService.InsertIntoUicMaster():" + ex.Message, ex);
            }
        }
    }
}
