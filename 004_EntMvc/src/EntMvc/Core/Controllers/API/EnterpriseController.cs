/*
 * Serves endpoints under API/Enterprise that forward client lookups, audit tracking report
 * generation, document scan redirection requests and audit sampling lookups to injected query
 * services. Most actions are one-line pass-throughs with no logging or error handling of their
 * own, so service exceptions propagate unchanged. authenticateUserKMTravel first runs the user
 * query service against a new SessionContext. It then derives a function name from the request
 * path, checks that function against those assigned to the user, and returns a response holding
 * the user name and a single fixed role.
 */
using System;
using System.Collections.Generic;
using EntMvc.Core.Models.API;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.AuditTracking;
using Utility.Standard.Vo.Enterprise;

namespace EntMvc.Core.Controllers.API
{
    /// <summary>
    /// Each action is reached at API/Enterprise/ followed by its own Route value.
    /// </summary>
    [Route("API/Enterprise")]
    [Controller]
    public class EnterpriseController : ControllerBase
    {

        private readonly IEntClientQueryService _entClientQueryService;
        private readonly EntGenerateReport _EntGenerateReport;
        private AppLogger logger = new AppLogger(typeof(EnterpriseController));
        private readonly IDocumentQueryService _DocumentQueryService;
        private readonly IAuditSamplingQueryService _AuditSamplingQueryService;
        private readonly ICdFunctionQueryService _CdFunctionQueryService;
        private readonly IUserQueryService _userQueryService;
        private readonly IHttpContextAccessor httpContextAccessor;

        /// <summary>
        /// The IHttpContextAccessor is kept so authenticateUserKMTravel can read the request path,
        /// while each query service is used by one or two actions.
        /// </summary>
        public EnterpriseController(IEntClientQueryService iEntClientQueryService, EntGenerateReport entGenerateReport, IDocumentQueryService documentQueryService,
        IAuditSamplingQueryService auditSamplingQueryService, ICdFunctionQueryService cdFunctionQueryService, IUserQueryService userQueryService, IHttpContextAccessor httpContextAccessor)
        {
            _entClientQueryService = iEntClientQueryService;
            _EntGenerateReport = entGenerateReport;
            _DocumentQueryService = documentQueryService;
            _AuditSamplingQueryService = auditSamplingQueryService;
            _CdFunctionQueryService = cdFunctionQueryService;
            _userQueryService = userQueryService;
            this.httpContextAccessor = httpContextAccessor;
        }

        [HttpGet]
        [Route("getEntDetalsByCAN")]
        public EntClientDto getEntDetalsByCAN(int can)
        {
            EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(can);

            return entClientDto;
        }

        [HttpPost]
        [Route("generateAuditTrackingReport")]
        public ReportResponseVo generateAuditTrackingReport([FromBody] ReportRequestVo reportRequestVo)
        {
            ReportResponseVo reportResponse = _EntGenerateReport.generateAuditTrackingReport(reportRequestVo);

            return reportResponse;
        }

        [HttpPost]
        [Route("getDmsRedirectionUrlForScanUsingWebService")]
        public DMSResponseVo getDmsRedirectionUrlForScanUsingWebService([FromBody] DMSRequestVo dMSRequestVo)
        {
            // The request's own URL and document list are the defaults. When the scan flag fails
            // the check below, the response echoes them back together with the newly created
            // AppErrors.
            List<DocumentsVo> DocumentsVos = dMSRequestVo.DocumentsVos;
            string RedirectionUrl = dMSRequestVo.DMSRedirectionURL;

            AppErrors appErrors = new AppErrors();
            if (StringUtil.equalsIgnoreCaseOr(dMSRequestVo.ScanNowOrLater, "Y",
                  "L"))
            {
                // The service overwrites RedirectionUrl through out and may replace DocumentsVos
                // through ref, and the errors it returns are added to appErrors so that they
                // travel in the response.
                appErrors.addAppErrors(_DocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(dMSRequestVo.Context,
                   dMSRequestVo.AppType, dMSRequestVo.Module, dMSRequestVo.ModuleKey, out RedirectionUrl, ref DocumentsVos));
            }

            return new DMSResponseVo()
            {
                AppErrors = appErrors,
                DMSRedirectionURL = RedirectionUrl,
                DocumentsVos = DocumentsVos
            };
        }

        [HttpGet]
        [Route("getMcsAuditSamplingDto")]
        public McsAuditSamplingDto getMcsAuditSamplingDto(int sampleId)
        {
            McsAuditSamplingDto quotePopulatedDto = _AuditSamplingQueryService.getMcsAuditSamplingDto(sampleId);
            return quotePopulatedDto;
        }

        [HttpGet]
        [Route("getIrpAccountNbr")]
        public int getIrpAccountNbr(int LegacyAccounNo)
        {
            int CAN = _entClientQueryService.getIrpAccountNbr(LegacyAccounNo);
            return CAN;

        }

        [HttpGet]
        [Route("authenticateUserKMTravel")]
        public AuthenticateUserResponseDto authenticateUserKMTravel(string userId, string password, bool skipPasswordChecking)
        {
            AuthenticateUserResponseDto responseDto = new AuthenticateUserResponseDto();

            // Create Dummy Session Context..
            SessionContext context = new SessionContext();
            AppErrors errorVo = new AppErrors();
            bool bQueryFound = false;
            bool bPasswordExpired = false;
            string exceptionPid = "";

            // Passes false and string.Empty as the last two arguments. The outcome comes back
            // through errorVo and the ref variables, and bQueryFound is checked first.
            _userQueryService.AuthenticateUser(context, errorVo, userId, password, ref bQueryFound, ref bPasswordExpired, ref exceptionPid, false, string.Empty);

            // An unknown user or wrong password ends the request with an exception, not an error
            // response, and the log texts name WCFUserNameValidator.Validate rather than this
            // action.
            if (!bQueryFound)
            {
                logger.fatal("Exception in WCFUserNameValidator.Validate()-Data[ UserName:" + userId +
                                                "], Message: Unknown Username or Incorrect Password");
                logger.info("WCFUserNameValidator.Validate() : End Time: " + DateTime.Now.ToString());
                throw new Exception("Unknown Username or Incorrect Password");
            }

            // Errors recorded by the service are returned as ErrorMessage in an otherwise empty
            // response, before any function check runs.
            if (Constants.AppUtil.extractErrors(errorVo) != null)
            {
                responseDto.ErrorMessage = Constants.AppUtil.extractString(errorVo);
                return responseDto;
            }

            if (httpContextAccessor != null && httpContextAccessor.HttpContext.Request.Path != null)
            {
                string filePath = string.Empty;
                String reqPath = httpContextAccessor.HttpContext.Request.Path.Value;  //The svc name that was invoked

                // string.Contains compares case-sensitively, so only a path holding
                // authenticateUserKMTravel in this exact casing maps to the fixed file path; any
                // other path is used unchanged.
                if (reqPath.Contains("authenticateUserKMTravel"))
                    filePath = "~/wcf/KMTravelledByCarrier.svc";
                else
                    filePath = reqPath;

                logger.info("WCFUserNameValidator.Validate() : Value of filePath: " + filePath);
                if (StringUtil.isNotBlank(filePath))
                {
                    // Example: ~/wcf/KMTravelledByCarrier.svc becomes ~/wcf/KMTravelledByCarrier
                    // on this line and KMTravelledByCarrier on the next, and that is the function
                    // name checked against the user's assignments.
                    string functionName = StringUtil.substringBefore(filePath, ".svc");
                    functionName = StringUtil.substringAfterLast(functionName, "/");
                    logger.info("WCFUserNameValidator.Validate() : Value of functionName: " + functionName);

                    bool assignedToUser = _CdFunctionQueryService.IsFunctionAssignedToUser(userId, functionName);

                    // A user without the function assigned gets an exception, and UserName and the
                    // single KMTRAVELUSER role are set only after this check passes.
                    if (!assignedToUser)
                    {
                        logger.fatal("Exception in WCFUserNameValidator.Validate()-Data[ UserName:" + userId +
                                                                      ", Function_Txt:" + functionName +
                                                                "], Message: User provided is not authorized to access this service.");
                        throw new Exception("User provided is not authorized to access this service.");
                    }

                    responseDto.UserName = userId;

                    responseDto.UserRoleList = new List<AuthenticateUserResponseDto.UserRoleVo>();
                    responseDto.UserRoleList.Add(new AuthenticateUserResponseDto.UserRoleVo
                    {
                        RoleDesc = "KMTRAVELUSER"
                    });
                }
                else
                {
                    // Reached when filePath is blank. It only logs whether the controller's own
                    // HttpContext and its Request are null, and the response goes back without a
                    // user name or roles.
                    logger.info($"WCFUserNameValidator.Validate() : HttpContext.Current is null:{HttpContext == null}; HttpContext.Current.Request is null: " +
                                        $"{HttpContext.Request == null}");
                }
            }
            // When the accessor is null, the function check is skipped and this response also has
            // no user name or roles.
            return responseDto;
        }
    }
}
