/*
 * Serves two GET endpoints that list pending transactions, one by user id and one by customer id,
 * both calling the same dashboard query method and mapping rows of the first table in the returned
 * DataSet into PendingTransationVo objects. Each mapped row gets ErrorCode "0"; if anything
 * throws, the list keeps the rows already mapped and gains one entry with ErrorCode "3" and the
 * exception message, so callers must inspect entries rather than rely on HTTP status. The session
 * context is read in the constructor, and the private helpers share the uicMaster field, so
 * UpdateUicMaster depends on InsertIntoUicMaster having run first.
 */
using System;
using System.Collections.Generic;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Serilog;
using Utility.Core;
using Utility.Core.Util;
using Utility.Core.Vo;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System.Data;

namespace EntMvc.Core.Controllers.API
{

    [Route("API/Dashboard")]
    [Controller]
    public partial class DashboardController : ControllerBase
    {
        private readonly IDashboardQueryService _dashboardQueryService;
        private readonly ISessionQueryService _SessionQueryService;
        private readonly IUICMasterCommandService _UICMasterCommandService;
        private readonly IHttpContextAccessor _HttpContextAccessor;
        /// <summary>
        /// Read once when the controller is built, so HttpContext and its Session must be available
        /// at construction time.
        /// </summary>
        private readonly WebSessionContext webContext;
        /// <summary>
        /// Set by InsertIntoUicMaster and reused by UpdateUicMaster, so one DTO carries both the
        /// request and the response XML for this controller instance.
        /// </summary>
        UICMasterDto uicMaster = null;

        public DashboardController(IDashboardQueryService dashboardQueryService, ISessionQueryService sessionQueryService,
            IUICMasterCommandService uICMasterCommandService,
            IHttpContextAccessor httpContextAccessor)
        {
            _dashboardQueryService = dashboardQueryService;
            _SessionQueryService = sessionQueryService;
            _UICMasterCommandService = uICMasterCommandService;
            _HttpContextAccessor = httpContextAccessor;
            webContext = _HttpContextAccessor.HttpContext.Session.GetSessionContext();
        }

        [HttpGet]
        [Route("getPendingTransationForUser")]
        public List<PendingTransationVo> getPendingTransationForUser(string userId)
        {
            List<PendingTransationVo> pendingTransdtoList = new List<PendingTransationVo>();
            DataSet dsRslt = new DataSet();
            string responseXml = string.Empty;
            try
            {
                int total = -1;
                // Passes userId with 0 in the position the customer endpoint fills with a customer
                // id; the other arguments are fixed at 1, "ASC", ascending and 500, and total is
                // passed by ref.
                dsRslt = _dashboardQueryService.getPendingTransationDetailsForUser(userId, 0, 1, "ASC", SortDirection.ASCENDING, 500, ref total);
                if (pendingTransdtoList != null)
                {
                    // Only Tables[0] is read; a DataSet with no tables throws here and the caller
                    // gets the single error entry.
                    foreach (DataRow dr in dsRslt.Tables[0].Rows)
                    {
                        PendingTransationVo puDtovo = new PendingTransationVo();
                        puDtovo.CustomerName = dr["LEGAL_NAME"].ToString();
                        puDtovo.TransactionDetails = dr["TRANSACTION_DESC"].ToString();
                        String sts = dr["SUP_STATUS"].ToString();
                        // Strips a trailing slash-space pair, e.g. "Approved/ " becomes
                        // "Approved"; "Approved/" without the space is left as it is.
                        puDtovo.Status = (StringUtil.isNotBlank(sts) && sts.EndsWith("/ ")) ?
                            (sts.Substring(0, (sts.Length - 2))) : sts;
                        // The date text is parsed by StringUtil.ConvertToDateTime and reformatted
                        // by StringUtil.DateToString; the customer endpoint parses with
                        // Convert.ToDateTime instead, so the two can behave differently on unusual
                        // date text.
                        puDtovo.LastUpdatedOn = StringUtil.DateToString(StringUtil.ConvertToDateTime(dr["TRANSACTION_DATE"].ToString()));
                        puDtovo.CustomerId = dr["ACCOUNT_NBR"].ToString();
                        // IFTA, TAX and IFTAAUDIT, compared ignoring case, are all reported as
                        // "IFTA", e.g. "tax" becomes "IFTA"; any other value is returned as read.
                        puDtovo.ApplicationType = StringUtil.equalsIgnoreCaseOr(dr["APP_TYPE"].ToString(),
                            new string[] {"IFTA", "TAX", "IFTAAUDIT"})
                            ? "IFTA" : dr["APP_TYPE"].ToString();
                        puDtovo.ErrorCode = "0";
                        pendingTransdtoList.Add(puDtovo);
                    }
                }
            }
            catch (Exception exception)
            {
                // Appended after any rows already mapped, so a partial list can end with an
                // ErrorCode "3" item.
                PendingTransationVo puSrchDto = new PendingTransationVo()
                {
                    ErrorCode = "3",
                    ErrorMessage = "Exception occured due to: " + exception.Message
                };
                pendingTransdtoList.Add(puSrchDto);
            }
            finally
            {
                responseXml = GratisUtil.getSerializedXml(typeof(List<PendingTransationVo>), pendingTransdtoList);
            }
            return pendingTransdtoList;
        }

        [HttpGet]
        [Route("getPendingTransationForCustomer")]
        public List<PendingTransationVo> getPendingTransationForCustomer(string customerId)
        {
            List<PendingTransationVo> pendingTransdtoList = new List<PendingTransationVo>();
            DataSet dsRslt = new DataSet();
            string responseXml = string.Empty;
            try
            {
                int total = -1;
                
                // The reverse of the user endpoint: user id is an empty string and the customer id
                // is converted to an int.
                dsRslt = _dashboardQueryService.getPendingTransationDetailsForUser("", StringUtil.ConvertToInt(customerId), 1, "ASC", 
                    SortDirection.ASCENDING, 500, ref total);
                if (pendingTransdtoList != null)
                {
                        foreach (DataRow dr in dsRslt.Tables[0].Rows)
                        {
                            PendingTransationVo puDtovo = new PendingTransationVo();
                            puDtovo.CustomerName = dr["LEGAL_NAME"].ToString();
                            puDtovo.TransactionDetails = dr["TRANSACTION_DESC"].ToString();
                            String sts = dr["SUP_STATUS"].ToString();
                            puDtovo.Status = (StringUtil.isNotBlank(sts) && sts.EndsWith("/ ")) ?
                                (sts.Substring(0, (sts.Length - 2))) : sts;
                            puDtovo.LastUpdatedOn = StringUtil.DateToString( Convert.ToDateTime(dr["TRANSACTION_DATE"].ToString()));
                            puDtovo.CustomerId = dr["ACCOUNT_NBR"].ToString();
                            puDtovo.ApplicationType = StringUtil.equalsIgnoreCaseOr(dr["APP_TYPE"].ToString(),
                                new string[] { "IFTA", "TAX", "IFTAAUDIT" })
                                ? "IFTA" : dr["APP_TYPE"].ToString();
                            puDtovo.ErrorCode = "0";
                            pendingTransdtoList.Add(puDtovo);
                        }
                }
            }
            catch (Exception exception)
            {
                PendingTransationVo puSrchDto = new PendingTransationVo()
                {
                    ErrorCode = "3",
                    ErrorMessage = "Exception occured due to: " + exception.Message
                };
                pendingTransdtoList.Add(puSrchDto);
            }
            finally
            {
                responseXml = GratisUtil.getSerializedXml(typeof(List<PendingTransationVo>), pendingTransdtoList);

                // The session is abandoned after each customer lookup, whether it succeeded or
                // failed.
                _SessionQueryService.sessionAbandon();
            }
            return pendingTransdtoList;
        }

        /// <summary>
        /// Builds the interface record from the given request XML and operation, the current time,
        /// the fixed user "MCSWEB" and the workstation and office from the session context, keeps
        /// it in uicMaster, then inserts it; any failure is rethrown with the original as the inner
        /// exception.
        /// </summary>
        private void InsertIntoUicMaster(string requestXml, string Operation)
        {
            try
            {
                uicMaster = new UICMasterDto()
                {
                    InterfaceType = "PendingTransation",
                    Operation = Operation,
                    RequestXml = requestXml,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = "MCSWEB",
                    WorkStation = webContext.WorkstationId,
                    OfficeId = webContext.OfficeId
                };
                _UICMasterCommandService.InsertUICMaster(uicMaster);
            }
            catch (Exception exception)
            {
                throw new Exception("Exception in PendingTransationDetails.InsertIntoUicMaster():" + exception.Message, exception);
            }
        }

        /// <summary>
        /// Attaches the response XML to the DTO left in uicMaster by InsertIntoUicMaster and saves
        /// it; if no insert has run, uicMaster is null and the resulting NullReferenceException is
        /// rethrown wrapped.
        /// </summary>
        private void UpdateUicMaster(string responseXml)
        {
            try
            {
                uicMaster.ResponseXml = responseXml;
                _UICMasterCommandService.UpdateUICMaster(uicMaster);
            }
            catch (Exception exception)
            {
                throw new Exception("Exception in PendingTransationDetails.UpdateUicMaster():" + exception.Message, exception);
            }
        }

    }
}
