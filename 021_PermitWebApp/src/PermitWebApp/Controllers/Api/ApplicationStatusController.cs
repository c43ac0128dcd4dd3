/*
 * Serves a POST endpoint that reports the status of one or more permit applications for a PSUID.
 * Each request gets a correlation ID, which is echoed in the X-Correlation-Id response header. A
 * UICMASTER log row is inserted before authentication, and every return goes through
 * CreateTrackedOk or CreateTrackedContent, which rewrite that row with the serialized response and
 * status code. Control moves from the version check to Basic header parsing, request validation
 * and credential validation, then to the query service. Its per-application results are mapped to
 * a 400, 403, 404 or 200 response, and an exception thrown by the query becomes a logged 500.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Util;
using PermitServiceLayer.Service;
using PermitWebApp.Models.Api;

namespace PermitWebApp.Controllers.Api
{
    /// <summary>
    /// API controller for retrieving application status details.
    /// </summary>
    [RoutePrefix("api/application")]
    public class ApplicationStatusController : ApiController
    {
        /// <summary>
        /// These fields are static, so every controller instance shares one logger and one pair of
        /// service instances, obtained from the service locator when the type is first used.
        /// </summary>
        private static readonly AppLogger _logger = new AppLogger(typeof(ApplicationStatusController));
        private static readonly ApplicationStatusQueryService _applicationStatusQueryService =
            odowServiceLocator.getApplicationStatusQueryService();
        private static readonly UicMasterService _uicMasterService = odowServiceLocator.getUicMasterService();

        /// <summary>
        /// Versions are compared as exact strings, so a route value such as "1.0" passes the route
        /// regex but is rejected here with a 400.
        /// </summary>
        private static readonly string[] SupportedApiVersions = { "1" };

        /// <summary>
        /// POST api/v1/oo/application-status
        /// Retrieves status for one or more application numbers for the given PSUID and user credentials.
        /// </summary>
        [HttpPost]
        [Route("~/api/v{version:regex(^\\d+(\\.\\d+)?$)}/oo/application-status")]
        public async Task<IHttpActionResult> GetApplicationStatusesV1(string version, [FromBody] ApplicationStatusRequest request)
        {
            // The ID is resolved and written to the response header before the version check, so
            // even an unsupported-version reply carries it.
            string correlationId = ResolveCorrelationId();
            SetCorrelationIdHeader(correlationId);

            if (!SupportedApiVersions.Contains(version))
            {
                // A log row is inserted only on this failure path; on the normal path
                // HandleApplicationStatuses inserts its own row, so one row is written per request
                // either way.
                var failedUicMaster = CreateUicMasterRecord(request, correlationId);

                return CreateTrackedContent(
                    statusCode: HttpStatusCode.BadRequest,
                    payload: new ApiErrorResponse
                    {
                        CorrelationId = correlationId,
                        Message = "Unsupported API version. Supported versions: 1."
                    },
                    correlationId: correlationId,
                    uicMaster: failedUicMaster);
            }

            return await HandleApplicationStatuses(request);
        }

        private async Task<IHttpActionResult> HandleApplicationStatuses(ApplicationStatusRequest request)
        {
            // The ID is read from the request header again; when the client sent none,
            // ResolveCorrelationId generates a new GUID on this call.
            string correlationId = ResolveCorrelationId();
            SetCorrelationIdHeader(correlationId);
            var uicMaster = CreateUicMasterRecord(request, correlationId);

            string username;
            string password;
            string authError;

            // Header problems are rejected before the body is checked, so a missing or malformed
            // Authorization header always yields 401 regardless of the request contents.
            if (!TryGetBasicAuthCredentials(out username, out password, out authError))
            {
                return CreateTrackedContent(
                    statusCode: HttpStatusCode.Unauthorized,
                    payload: new ApiErrorResponse
                    {
                        CorrelationId = correlationId,
                        Message = authError
                    },
                    correlationId: correlationId,
                    uicMaster: uicMaster);
            }

            List<string> applicationNumbers;
            HttpStatusCode errorStatusCode;
            ApiErrorResponse errorResponse;

            // On failure, TryValidateRequest supplies both the status code and the body, which can
            // be a 400 for an empty list or the status chosen by credential validation.
            if (!TryValidateRequest(request, username, password, correlationId,
                    out applicationNumbers, out errorStatusCode, out errorResponse))
            {
                return CreateTrackedContent(errorStatusCode, errorResponse, correlationId, uicMaster);
            }

            // The PSUID and email are trimmed, and null becomes an empty string; the application
            // numbers are the cleaned, de-duplicated list from validation.
            var criteria = new ApplicationStatusQueryCriteria
            {
                PSUID = request.PSUID?.Trim() ?? string.Empty,
                UserEmail = request.UserEmail?.Trim() ?? string.Empty,
                ApplicationNumbers = applicationNumbers,
                CorrelationId = correlationId,
                RequestPayload = SerializePayload(new {
                    correlationId,
                    request = CreateMaskedRequestForStorage(request)
                })
            };

            try
            {
                // A null result from the service is treated as an empty list, which falls through
                // to a 200 with empty Results and Errors.
                var results = await _applicationStatusQueryService.GetApplicationStatusesAsync(criteria)
                              ?? new List<ApplicationStatusItem>();

                // A single INVALID_REQUEST item turns the whole reply into a 400, whatever the
                // other items hold; this check does not look at HasError.
                var invalidRequest = results.FirstOrDefault(item => item.ErrorCode == "INVALID_REQUEST");
                if (invalidRequest != null)
                {
                    return CreateTrackedContent(
                        statusCode: HttpStatusCode.BadRequest,
                        payload: new ApiErrorResponse
                        {
                            CorrelationId = correlationId,
                            Message = string.IsNullOrWhiteSpace(invalidRequest.ErrorMessage)
                                ? "Invalid request."
                                : invalidRequest.ErrorMessage
                        },
                        correlationId: correlationId,
                        uicMaster: uicMaster);
                }

                // A 403 is returned only when there is at least one result and every item is a
                // FORBIDDEN error; one accessible or differently failed application prevents it.
                if (results.Count > 0 && results.All(item => item.HasError && item.ErrorCode == "FORBIDDEN"))
                {
                    return CreateTrackedContent(
                        statusCode: HttpStatusCode.Forbidden,
                        payload: new ApiErrorResponse
                        {
                            CorrelationId = correlationId,
                            Message = "User does not have access to requested application(s)."
                        },
                        correlationId: correlationId,
                        uicMaster: uicMaster);
                }

                var applications = results
                    .Where(item => !item.HasError)
                    .Select(item => new ApplicationStatusResponse
                    {
                        ApplicationNo = item.ApplicationNo,
                        PermitType = item.PermitType,
                        ApplicationStatus = item.ApplicationStatus,
                        SubmissionDate = item.SubmissionDate,
                        IssuedDate = item.IssuedDate,
                        PermitNo = item.PermitNo,
                        PermitVCEStatus = item.PermitVCEStatus,
                        StartDate = item.StartDate,
                        EndDate = item.EndDate
                    })
                    .ToList();

                // Error items with a blank code become NOT_FOUND, and a blank message becomes
                // "Permit application not found", before the all-not-found check below.
                var errors = results
                    .Where(item => item.HasError)
                    .Select(item => new ApplicationStatusErrorItem
                    {
                        ApplicationNo = item.ApplicationNo,
                        ErrorCode = string.IsNullOrWhiteSpace(item.ErrorCode) ? "NOT_FOUND" : item.ErrorCode,
                        Message = string.IsNullOrWhiteSpace(item.ErrorMessage)
                            ? "Permit application not found"
                            : item.ErrorMessage
                    })
                    .ToList();

                // A 404 requires no successful items and every error to be NOT_FOUND. For example,
                // errors NOT_FOUND and FORBIDDEN with no successes fall through to a 200 whose
                // Results is empty and whose Errors lists both.
                if (applications.Count == 0 && errors.Count > 0)
                {
                    var allNotFound = errors.All(e => e.ErrorCode == "NOT_FOUND");
                    if (allNotFound)
                    {
                        return CreateTrackedContent(
                            statusCode: HttpStatusCode.NotFound,
                            payload: new ApiErrorResponse
                            {
                                CorrelationId = correlationId,
                                Message = "None of the requested permit application(s) were found."
                            },
                            correlationId: correlationId,
                            uicMaster: uicMaster);
                    }
                }

                // The PSUID echoed back comes from the first result when it is non-blank;
                // otherwise the trimmed PSUID from the request is used.
                var firstResult = results.FirstOrDefault();
                string responsePsuid = firstResult != null && !string.IsNullOrWhiteSpace(firstResult.PSUID)
                    ? firstResult.PSUID
                    : criteria.PSUID;

                var response = new ApplicationStatusQueryResponse
                {
                    PSUID = responsePsuid,
                    Results = applications,
                    Errors = errors,
                    TimeStamp = DateTime.UtcNow
                };

                return CreateTrackedOk(response, correlationId, uicMaster);
            }
            catch (Exception ex)
            {
                // The error is logged as fatal with the correlation ID, and the client receives
                // only a generic message with that ID.
                _logger.fatal("Error while processing application status request. CorrelationId: " + correlationId, ex);
                return CreateTrackedContent(
                    statusCode: HttpStatusCode.InternalServerError,
                    payload: new ApiErrorResponse
                    {
                        CorrelationId = correlationId,
                        Message = "Internal server error while fetching application status."
                    },
                    correlationId: correlationId,
                    uicMaster: uicMaster);
            }
        }

        /// <summary>
        /// Checks the request shape before the credentials. On success it returns true with the
        /// cleaned application numbers; otherwise it returns false with a status code and an error
        /// body.
        /// </summary>
        private bool TryValidateRequest(ApplicationStatusRequest request,
            string username,
            string password,
            string correlationId,
            out List<string> applicationNumbers,
            out HttpStatusCode errorStatusCode,
            out ApiErrorResponse errorResponse)
        {
            applicationNumbers = null;
            // BadRequest is the default code, so only the credential branch below changes it.
            errorStatusCode = HttpStatusCode.BadRequest;
            errorResponse = null;

            if (request == null || request.ApplicationNo == null || request.ApplicationNo.Count == 0)
            {
                errorStatusCode = HttpStatusCode.BadRequest;
                errorResponse = new ApiErrorResponse
                {
                    CorrelationId = correlationId,
                    Message = "applicationNo array is required and must not be empty."
                };
                return false;
            }

            // Blank entries are dropped, the rest are trimmed, and duplicates are removed without
            // regard to case, keeping the first spelling. For example, [" A1 ", "a1", " "] becomes
            // ["A1"].
            applicationNumbers = request.ApplicationNo
                .Where(a => !string.IsNullOrWhiteSpace(a))
                .Select(a => a.Trim())
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList();

            if (applicationNumbers.Count == 0)
            {
                errorStatusCode = HttpStatusCode.BadRequest;
                errorResponse = new ApiErrorResponse
                {
                    CorrelationId = correlationId,
                    Message = "applicationNo array is required and must not be empty."
                };
                return false;
            }

            // The service returns a three-part tuple: whether the user is authenticated, an
            // optional HTTP status code, and an optional error message.
            var authValidation = _applicationStatusQueryService.ValidateUserCredentials(username, password, correlationId, "application-status");
            var isAuthenticated = authValidation.Item1;
            var statusCode = authValidation.Item2;
            var authError = authValidation.Item3;

            if (!isAuthenticated)
            {
                HttpStatusCode code = HttpStatusCode.Unauthorized;
                if (statusCode.HasValue)
                {
                    // A status code from the service replaces the default 401, so credential
                    // validation can produce any code, such as a 403.
                    code = (HttpStatusCode)statusCode.Value;
                }

                string resolvedMessage = string.IsNullOrWhiteSpace(authError)
                    ? "Invalid username or password."
                    : authError;

                // The warning is logged only for a plain 401 with the default invalid-credentials
                // message, so service-specific failures are not logged here.
                if (code == HttpStatusCode.Unauthorized
                    && string.Equals(resolvedMessage, "Invalid username or password.", StringComparison.OrdinalIgnoreCase))
                {
                    _logger.warn("Authentication failed for application-status. CorrelationId: "
                    + correlationId + ", Username: " + (username ?? string.Empty));
                }

                errorStatusCode = code;
                errorResponse = new ApiErrorResponse
                {
                    CorrelationId = correlationId,
                    Message = resolvedMessage
                };
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the Authorization header as Basic credentials. The outputs start empty so that
        /// callers always receive non-null strings, even on failure.
        /// </summary>
        private bool TryGetBasicAuthCredentials(out string username, out string password, out string errorMessage)
        {
            username = string.Empty;
            password = string.Empty;
            errorMessage = null;

            var authHeader = Request?.Headers?.Authorization;
            if (authHeader == null
                || string.IsNullOrWhiteSpace(authHeader.Scheme)
                || !string.Equals(authHeader.Scheme, "Basic", StringComparison.OrdinalIgnoreCase)
                || string.IsNullOrWhiteSpace(authHeader.Parameter))
            {
                errorMessage = "Missing or invalid Authorization header. Use Basic authentication.";
                return false;
            }

            try
            {
                byte[] bytes = Convert.FromBase64String(authHeader.Parameter);
                string raw = Encoding.UTF8.GetString(bytes);
                // The split uses the first colon, so the password may itself contain colons. An
                // index of 0 means an empty username, and -1 means there is no colon; both are
                // rejected.
                int separatorIndex = raw.IndexOf(':');
                if (separatorIndex <= 0)
                {
                    errorMessage = "Invalid Basic authentication credentials.";
                    return false;
                }

                username = raw.Substring(0, separatorIndex);
                password = raw.Substring(separatorIndex + 1);

                // Whitespace-only parts are rejected before trimming, so a value such as " :pw"
                // fails here rather than producing an empty username.
                if (string.IsNullOrWhiteSpace(username) || string.IsNullOrWhiteSpace(password))
                {
                    errorMessage = "Invalid Basic authentication credentials.";
                    return false;
                }

                username = username.Trim();
                password = password.Trim();
                return true;
            }
            catch (FormatException)
            {
                // Only a malformed Base64 value reaches this branch; UTF-8 decoding replaces
                // invalid bytes instead of throwing.
                errorMessage = "Invalid Basic authentication encoding.";
                return false;
            }
        }

        /// <summary>
        /// The log row is updated before the result is built, so the stored response matches what
        /// the client receives.
        /// </summary>
        private IHttpActionResult CreateTrackedOk(object payload, string correlationId, UICMasterDto uicMaster)
        {
            TryUpdateUicMasterResponse(uicMaster, HttpStatusCode.OK, payload, correlationId);
            return Ok(payload);
        }

        private IHttpActionResult CreateTrackedContent(HttpStatusCode statusCode,
            object payload,
            string correlationId,
            UICMasterDto uicMaster)
        {
            TryUpdateUicMasterResponse(uicMaster, statusCode, payload, correlationId);
            return Content(statusCode, payload);
        }

        /// <summary>
        /// The log row starts with ReturnStatus "0" and an empty response, and
        /// TryUpdateUicMasterResponse later overwrites these fields. If the insert throws, null is
        /// returned, which turns off every later update for this request instead of failing it.
        /// </summary>
        private static UICMasterDto CreateUicMasterRecord(ApplicationStatusRequest request, string correlationId)
        {
            var uicMaster = new UICMasterDto
            {
                InterfaceType = Interface.OOAPI,
                Operation = InterfaceOperations.ApplicationStatus,
                RequestXml = SerializePayload(new
                {
                    correlationId,
                    request = CreateMaskedRequestForStorage(request)
                }),
                ReturnStatus = "0",
                FailureCode = string.Empty,
                FailureReason = string.Empty,
                ResponseXml = string.Empty,
                LastUpdTs = DateTime.Now,
                LastUpdUser = "OOAPI",
                WorkStation = "::1",
                OfficeId = "V52"
            };

            try
            {
                _uicMasterService.InsertIntoUicMaster(uicMaster);
                return uicMaster;
            }
            catch (Exception ex)
            {
                _logger.fatal("Failed to insert UICMASTER request log. CorrelationId: " + correlationId, ex);
                return null;
            }
        }

        /// <summary>
        /// Records the outcome on the inserted row. Any failure is logged and swallowed, so logging
        /// can never change the response sent to the client.
        /// </summary>
        private static void TryUpdateUicMasterResponse(UICMasterDto uicMaster,
            HttpStatusCode statusCode,
            object payload,
            string correlationId)
        {
            if (uicMaster == null)
            {
                return;
            }

            try
            {
                uicMaster.ResponseXml = SerializePayload(new
                {
                    correlationId,
                    statusCode = (int)statusCode,
                    payload
                });
                // Only 5xx codes are stored as "-1"; client errors such as 401 or 404 keep "0" but
                // still get failure details below.
                uicMaster.ReturnStatus = IsFatalStatusCode(statusCode) ? "-1" : "0";
                if ((int)statusCode >= 400)
                {
                    // For example, a 404 stores FailureCode "404" and FailureReason "NotFound",
                    // the enum name.
                    uicMaster.FailureCode = ((int)statusCode).ToString();
                    uicMaster.FailureReason = statusCode.ToString();
                }
                else
                {
                    uicMaster.FailureCode = string.Empty;
                    uicMaster.FailureReason = string.Empty;
                }
                uicMaster.LastUpdTs = DateTime.Now;
                uicMaster.LastUpdUser = "OOAPI";

                _uicMasterService.UpdateUicMaster(uicMaster);
            }
            catch (Exception ex)
            {
                _logger.fatal("Failed to update UICMASTER response log. CorrelationId: " + correlationId, ex);
            }
        }

        private static bool IsFatalStatusCode(HttpStatusCode statusCode)
        {
            return (int)statusCode >= 500;
        }

        /// <summary>
        /// Builds a new request holding only PSUID, UserEmail and a fresh copy of the application
        /// list for serialization, so the stored copy does not share the caller's list.
        /// </summary>
        private static ApplicationStatusRequest CreateMaskedRequestForStorage(ApplicationStatusRequest request)
        {
            if (request == null)
            {
                return null;
            }

            return new ApplicationStatusRequest
            {
                PSUID = request.PSUID,
                UserEmail = request.UserEmail,
                ApplicationNo = request.ApplicationNo == null ? null : new List<string>(request.ApplicationNo)
            };
        }

        /// <summary>
        /// A null payload becomes an empty string. If JSON serialization throws, the object's
        /// ToString text is stored instead, so a log write is never blocked by serialization.
        /// </summary>
        private static string SerializePayload(object payload)
        {
            if (payload == null)
            {
                return string.Empty;
            }

            try
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject(payload);
            }
            catch
            {
                return payload.ToString();
            }
        }

        /// <summary>
        /// Uses the first non-blank X-Correlation-Id request header value. Otherwise it generates a
        /// GUID in "N" format, which is 32 hex digits without hyphens.
        /// </summary>
        private string ResolveCorrelationId()
        {
            IEnumerable<string> headerValues;
            if (Request.Headers.TryGetValues("X-Correlation-Id", out headerValues))
            {
                string headerValue = headerValues.FirstOrDefault();
                if (!string.IsNullOrWhiteSpace(headerValue))
                {
                    return headerValue;
                }
            }

            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// The header is written through HttpContext.Current, so nothing is set when the code runs
        /// without a System.Web request context.
        /// </summary>
        private static void SetCorrelationIdHeader(string correlationId)
        {
            if (HttpContext.Current != null && HttpContext.Current.Response != null)
            {
                HttpContext.Current.Response.Headers["X-Correlation-Id"] = correlationId;
            }
        }
    }
}
