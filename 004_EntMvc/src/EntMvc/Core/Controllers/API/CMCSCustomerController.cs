/*
 * Serves two inbound customer endpoints under API/CMCSCustomer, a search and an account insert,
 * and records each call as a request/response audit row. Each action first sets caller identity on
 * the session-derived WebSessionContext, serializes its request to XML and inserts an audit row
 * through InsertIntoUicMaster. It then does the work, serializes the response and writes it back
 * onto that same row through UpdateUicMaster. The shared uicMaster field links the two audit
 * calls, so the insert must run before the update within one action. Exceptions are turned into a
 * FATAL error on the returned DTO instead of propagating.
 */
using System.Collections.Generic;
using System;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using static Utility.Standard.Util.Constants;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Interface;
using Utility.Standard.Dto.UIC;
using Utility.Core;
using Utility.Standard.Vo.Enterprise;
using  Utility.Standard;
using GenServiceLayer.Standard.Service.ICommand;

namespace EntMvc.Core.Controllers.API
{
    [Route("API/CMCSCustomer")]
    [Controller]
    public class CMCSCustomerController : ControllerBase
    {
        private readonly IEntClientCommandService _entClientCommandService;
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly ISessionQueryService _SessionQueryService;
        private readonly IUICMasterCommandService _UICMasterCommandService;
        private readonly IHttpContextAccessor _HttpContextAccessor;
        /// <summary>
        /// Read once from the HTTP session at construction. Both actions overwrite its identity
        /// fields, which InsertIntoUicMaster copies into the audit row and insertCMCSCustomer
        /// passes on as a SessionContext.
        /// </summary>
        private readonly WebSessionContext webContext;
        private IAppUtil _AppUtil;
        /// <summary>
        /// Holds the audit row created by InsertIntoUicMaster so that UpdateUicMaster can attach
        /// the response to it.
        /// </summary>
        private UICMasterDto uicMaster = null;

        public CMCSCustomerController(
            IEntClientQueryService iEntClientQueryService,
            IEntClientCommandService entClientCommandService,
            ISessionQueryService sessionQueryService,
            IUICMasterCommandService uICMasterCommandService,
            IAppUtil appUtil,
            IHttpContextAccessor httpContextAccessor
        )
        {
            _entClientCommandService = entClientCommandService;
            _entClientQueryService = iEntClientQueryService;
            _SessionQueryService = sessionQueryService;
            _UICMasterCommandService = uICMasterCommandService;
            _HttpContextAccessor = httpContextAccessor;
            webContext = _HttpContextAccessor.HttpContext.Session.GetSessionContext();
            _AppUtil = appUtil;
        }
        
        [HttpGet]
        [Route("getCMCSCustomers")]
        public getCMCSCustomersResponseDto getCMCSCustomers(int customerNo, int TinOrSSN, int USDOT, string LegalName,string DbaName)
        {
            List<EntClientDto> entClientDtos = null;
            getCMCSCustomersResponseDto getCMCSCustomersResponseDto = new getCMCSCustomersResponseDto(_AppUtil);
            DateTime requestTime = DateTime.Now;
            string requestXml = string.Empty;
            string responseXml = string.Empty;
            uicMaster = new UICMasterDto();
            try
            {
                // Search calls carry no caller identity, so the audit row is written with empty
                // user and workstation values.
                webContext.OfficeId = "";
                webContext.UserId = "";
                webContext.WorkstationId = "";
                webContext.IrpFunction = string.Empty;
                getCMCSCustomerRequest getCMCSCustomerRequest = new getCMCSCustomerRequest();
                getCMCSCustomerRequest.CustomerNo = customerNo;
                getCMCSCustomerRequest.DbaName = DbaName;
                getCMCSCustomerRequest.LegalName = LegalName;
                getCMCSCustomerRequest.TinOrSSN = TinOrSSN;
                getCMCSCustomerRequest.USDOT = USDOT;
                
                requestXml = GratisUtil.getSerializedXml(getCMCSCustomerRequest.GetType(), getCMCSCustomerRequest);
                InsertIntoUicMaster(requestXml, "getCMCSCustomers");
                // At least one criterion must be given, either a positive number or a non-empty
                // name. For example, customerNo 0, TinOrSSN 0, USDOT 0 and both names empty skip
                // the query and return an empty list with error GEN1368.
                if ((customerNo > 0 || TinOrSSN > 0 || USDOT > 0 || (StringUtil.isNotEmpty(LegalName))) || (StringUtil.isNotEmpty(DbaName)))
                {
                    entClientDtos = _entClientQueryService.getCMCSCustomers(customerNo, TinOrSSN, USDOT, LegalName, DbaName);
                    getCMCSCustomersResponseDto.EntClientDtos = entClientDtos;
                }
                else
                {
                    getCMCSCustomersResponseDto.EntClientDtos = new List<EntClientDto>();
                    getCMCSCustomersResponseDto.setErrors(new Error("1", Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1368).Message));
                }
                // The response is serialized after the error branch as well, so rejected searches
                // are also recorded with their response XML.
                responseXml = GratisUtil.getSerializedXml(getCMCSCustomersResponseDto.GetType(), getCMCSCustomersResponseDto);
                UpdateUicMaster(responseXml);
            }
            catch (Exception ex)
            {
                // A failure anywhere, including inside the audit helpers, nulls the result list;
                // if it happens after the audit insert, that row keeps no response XML.
                getCMCSCustomersResponseDto.setErrors(new Error("1", "FATAL: " + ex.ToString()));
                getCMCSCustomersResponseDto.EntClientDtos = null;
            }
            return getCMCSCustomersResponseDto;
        }

        [HttpPost]
        [Route("insertCMCSCustomer")]
        public insertCMCSCustomerResponseDto insertCMCSCustomer(EntClientDto entClientDto,string WorkStationId)
        {
            int can = 0;
            insertCMCSCustomerResponseDto insertCMCSCustomerResponseDto = new insertCMCSCustomerResponseDto();
            AppErrors appErrors = new AppErrors();
            DateTime requestTime = DateTime.Now;
            string requestXml = string.Empty;
            string responseXml = string.Empty;
            uicMaster = new UICMasterDto();
            try
            {
                // Identity comes from the submitted client and workstation id, so both the audit
                // row and the account write are attributed to that user.
                webContext.OfficeId = entClientDto.OfficeId;
                webContext.UserId = entClientDto.lastUpdUserId;
                webContext.WorkstationId = WorkStationId;
                webContext.IrpFunction = string.Empty;
                insertCMCSCustomerRequest insertCMCSCustomerRequest = new insertCMCSCustomerRequest();
                insertCMCSCustomerRequest.setEntClientDtoValues(entClientDto);
                insertCMCSCustomerRequest.WorkstationId = WorkStationId;

                requestXml = GratisUtil.getSerializedXml(insertCMCSCustomerRequest.GetType(), insertCMCSCustomerRequest);
                InsertIntoUicMaster(requestXml, "insertCMCSCustomer");

                // Validation errors are gathered first. setAccount runs only when none were found;
                // otherwise Can is never assigned.
                appErrors.addAppErrors(_entClientQueryService.validateForInsertCMCSCustomer(entClientDto));
                insertCMCSCustomerResponseDto.setErrors(appErrors, false);
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    // The value setAccount returns is stored as Can; it receives an empty comment
                    // list and null, empty or false for its other arguments.
                    can = _entClientCommandService.setAccount(entClientDto, new List<CommentDtoVO>(), null, appErrors, string.Empty, webContext.ToSessionContext(), string.Empty, false);
                    insertCMCSCustomerResponseDto.Can = can;
                }
                responseXml = GratisUtil.getSerializedXml(insertCMCSCustomerResponseDto.GetType(), insertCMCSCustomerResponseDto);
                UpdateUicMaster(responseXml);
            }

            catch (Exception ex)
            {
                insertCMCSCustomerResponseDto.setErrors(new Error("1", "FATAL: " + ex.ToString()));
            }
            return insertCMCSCustomerResponseDto;
        }

        /// <summary>
        /// Relies on uicMaster holding the row inserted earlier in the same action, and sets only
        /// its ResponseXml before the update.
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
                // Wrapping keeps the original exception as InnerException and prefixes the helper
                // name; the calling action's catch then turns it into a FATAL error.
                throw new Exception("Exception in CMCSCustomerService.UpdateUicMaster():" + ex.Message, ex);
            }
        }
        private void InsertIntoUicMaster(string requestXml, string Operation)
        {
            try
            {
                // Replaces uicMaster with a fresh record tagged ENTINBOUND and the operation name.
                // The record is stamped with the current time and whatever user and workstation
                // webContext holds, so identity must be set before this call.
                uicMaster = new UICMasterDto
                {
                    InterfaceType = "ENTINBOUND",
                    Operation = Operation,
                    RequestXml = requestXml,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = webContext.UserId,
                    WorkStation = webContext.WorkstationId
                };      
                _UICMasterCommandService.InsertUICMaster(uicMaster);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in CMCSCustomerService.InsertIntoUicMaster():" + ex.Message, ex);
            }
        }
    }
}
