/*
 * Answers a lookup of IRP fleet vehicles by one search key (VIN, plate number, USDOT or registrant
 * name) and returns at most a configured number of vehicle records with registration, weight,
 * title and address details. SubmitCollectIRPQuery serializes the request to XML and inserts an
 * audit row through insertIntoUICMaster. It then hands the request, session context and that row
 * to invokeSubmitCJINResponse, which runs the lookup and writes the serialized response back to
 * the same row. The row lives in the uicMaster field, so the insert must happen before the lookup
 * and the later updates. Failures are recorded on the row as a failure reason with return status
 * "-1".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using Microsoft.AspNetCore.Http;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Serilog;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Microsoft.Extensions.DependencyInjection;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Core;
using Utility.Core.Util;
using Utility.Standard.Interface;

namespace IRPMvc.Core.Controllers.API
{   
    [Route("api/ICollectIRP")]
    [Controller]
    public class CollectIRPController : ControllerBase
    {        
        private readonly FleetVehicleDao _fleetVehicleDao;
        private readonly IWeightGroupQueryService _iWeightGroupQueryService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IAddressQueryService _iAddressQueryService;
        private readonly IUICMasterCommandService _iUICMasterCommandService;
        private readonly IVehicleSupplementCommandSevice _iVehicleSupplementCommandSevice;
        private readonly IAppUtil appUtil;

        protected readonly ISession session;
        protected readonly WebSessionContext webContext;

        public CollectIRPController(FleetVehicleDao fleetVehicleDao, IWeightGroupQueryService iWeightGroupQueryService, IUICMasterCommandService iUICMasterCommandService,
            ICodeTableQueryService iCodeTableQueryService, IAddressQueryService iAddressQueryService, IVehicleSupplementCommandSevice iVehicleSupplementCommandSevice, IAppUtil iAppUtil, IHttpContextAccessor httpContextAccessor)
        {
            _iUICMasterCommandService = iUICMasterCommandService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _fleetVehicleDao = fleetVehicleDao;
            _iWeightGroupQueryService = iWeightGroupQueryService;
            _iAddressQueryService = iAddressQueryService;
            _iVehicleSupplementCommandSevice = iVehicleSupplementCommandSevice;
            appUtil = iAppUtil;
            // HttpContext is dereferenced at construction, so building this controller outside a
            // request with a session throws; the session context read here is later overwritten by
            // SubmitCollectIRPQuery.
            session = httpContextAccessor.HttpContext.Session;
            webContext = session.GetSessionContext();
        }

        /// <summary>
        /// Audit row for the current call: replaced by insertIntoUICMaster, passed into
        /// invokeSubmitCJINResponse, and read again in the finally of SubmitCollectIRPQuery to
        /// record a failure.
        /// </summary>
        UICMasterDto uicMaster = new UICMasterDto();

        /// <summary>
        /// A fixed identity "CollectIRP" with empty office and address is stamped on the session
        /// context before auditing, so the audit row's LastUpdUser and WorkStation come from these
        /// values rather than from the caller's session.
        /// </summary>
        [HttpGet]
        [Route("SubmitCollectIRPQuery")]
        public CollectIRPResponse SubmitCollectIRPQuery(CollectIRPRequest request)
        {
            string requestXml = string.Empty;
            string errorMessage = string.Empty;
            var sessContext = webContext.ToSessionContext();
            CollectIRPResponse response = new CollectIRPResponse(appUtil);
            try
            {
                webContext.UserId = "CollectIRP";
                webContext.OfficeId = string.Empty;
                string ipAddress = string.Empty;
                // Keeps the first 19 characters when the address is longer than 20; with the empty
                // string assigned above, both IPAddress and WorkstationId end up empty.
                webContext.IPAddress = ipAddress.Length > 20 ? ipAddress.Substring(0, 19) : ipAddress;
                webContext.WorkstationId = webContext.IPAddress;

                // The request XML is captured before any processing, so the audit row holds the
                // input even if the lookup fails.
                requestXml = GratisUtil.getSerializedXml(typeof(CollectIRPRequest), request);

                insertIntoUICMaster(requestXml);

                // invokeSubmitCJINResponse expects exactly this three-element array in this order
                // (request, session context, audit row); it is built after the insert so it
                // carries the new row.
                object[] inputs1 = new object[] { request, sessContext, uicMaster };
                response = invokeSubmitCJINResponse(inputs1);
                // Registers the shared certificate callback only after the lookup returns
                // normally; an exception above skips it.
                BypassCertificateError();
            }
            catch (Exception e)
            {
                // The error is attached to the local response, but the method then throws a
                // wrapped exception, so the caller receives the exception and not this response.
                response.setErrors(new Error("1", "FATAL: " + e.Message));
                // Failure reason is capped at 50 characters; for example, a 120-character message
                // keeps only its first 50.
                errorMessage = e.Message.Length > 50 ? e.Message.Substring(0, 50) : e.Message;
                throw new Exception("Exception in CollectIRP.SubmitCJINQuery(). Exception : " + e.ToString(), e);
            }
            finally
            {
                // Runs before the wrapped exception propagates. errorMessage is set only in the
                // catch above, so the row is marked "-1" here only when this method's own path
                // threw. invokeSubmitCJINResponse handles its own exceptions, so they never reach
                // this point.
                if (StringUtil.isNotBlank(errorMessage))
                {
                    uicMaster.FailureReason = errorMessage;
                    uicMaster.ReturnStatus = "-1";
                    uicMaster.WorkStation = webContext.WorkstationId;
                    _iUICMasterCommandService.UpdateUICMaster(uicMaster);
                }
            }
            return response;
        }

        /// <summary>
        /// Validates the organization and request key, queries vehicles by the one non-blank search
        /// value, and maps each returned row to a response DTO. Validation failures and lookup
        /// exceptions are reported as errors on the response rather than thrown. The finally always
        /// serializes the response and stores it on the audit row.
        /// </summary>
        public CollectIRPResponse invokeSubmitCJINResponse(object requestObj1)
        {
            // These casts run before the try, so an argument that is not the array built by
            // SubmitCollectIRPQuery throws InvalidCastException and no audit update happens.
            object[] myObjArray = (object[])requestObj1;
            object requestObj = myObjArray[0];
            SessionContext sessContext = (SessionContext)myObjArray[1];
            UICMasterDto uicMaster = (UICMasterDto)myObjArray[2];
            string responseXml = string.Empty;
            CollectIRPResponse response = new CollectIRPResponse(appUtil);
            try
            {
                bool status = false;
                var collectIRPRequest = (CollectIRPRequest)requestObj;
                CollectIRPKeyType requestKeyType = 0;
                OrganizationORIID orgOriId = 0;
                // TryParse also accepts numeric strings that name no member, so IsDefined is
                // needed to reject them; this overload parses case-sensitively.
                if (Enum.TryParse(collectIRPRequest.OrganizationORIID, out orgOriId) && Enum.IsDefined(typeof(OrganizationORIID), orgOriId))
                {
                    // RequestKey is only parsed, not checked with IsDefined. A numeric value
                    // naming no member passes here, matches none of the branches below, and ends
                    // with the search-parameter error.
                    if (Enum.TryParse(collectIRPRequest.RequestKey, out requestKeyType))
                    {
                        string vin = string.Empty;
                        string licPlate = string.Empty;
                        string usdot = string.Empty;
                        string registrantName_firstName = string.Empty;

                        // The else-if chain sets at most one of the four search values, and status
                        // becomes true only when the key is recognized and RequestValue is not
                        // blank.
                        if (requestKeyType == CollectIRPKeyType.VIN && StringUtil.isNotBlank(collectIRPRequest.RequestValue))
                        {
                            vin = collectIRPRequest.RequestValue;
                            status = true;
                        }
                        else if (requestKeyType == CollectIRPKeyType.LicensePlateNumber && StringUtil.isNotBlank(collectIRPRequest.RequestValue))
                        {
                            licPlate = collectIRPRequest.RequestValue;
                            status = true;
                        }
                        else if (requestKeyType == CollectIRPKeyType.USDOT && StringUtil.isNotBlank(collectIRPRequest.RequestValue))
                        {
                            usdot = collectIRPRequest.RequestValue;
                            status = true;
                        }
                        else if (requestKeyType == CollectIRPKeyType.RegistrantName && StringUtil.isNotBlank(collectIRPRequest.RequestValue))
                        {
                            registrantName_firstName = collectIRPRequest.RequestValue;
                            status = true;
                        }

                        // Request date and organization are echoed even when the search value is
                        // rejected below.
                        response.RequestDateTime = collectIRPRequest.RequestDateTime;
                        response.OrganizationORIID = collectIRPRequest.OrganizationORIID;

                        // Echoes the key and value that were used; since only one value can be
                        // set, the order of these checks does not change the result.
                        if (StringUtil.isNotBlank(registrantName_firstName))
                        {
                            response.RequestKey = "RegistrantName";
                            response.RequestValue = registrantName_firstName;
                        }
                        else if (StringUtil.isNotBlank(vin))
                        {
                            response.RequestKey = "VIN";
                            response.RequestValue = vin;
                        }
                        else if (StringUtil.isNotBlank(licPlate))
                        {
                            response.RequestKey = "LicensePlateNumber";
                            response.RequestValue = licPlate;
                        }
                        else if (StringUtil.isNotBlank(usdot))
                        {
                            response.RequestKey = "USDOT";
                            response.RequestValue = usdot;
                        }

                        if (!status)
                        {
                            response.setErrors(new Error("1", "Please provide proper search parameter."));
                        }
                        else
                        {
                            // The unused search values are passed as empty strings.
                            DataSet ds = _fleetVehicleDao.getVehicleInquiryForDOJService(vin, licPlate, usdot, registrantName_firstName);

                            // Items holds the total matching row count, not the number of records
                            // returned, and is left at its default when nothing matched.
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                response.Items = ds.Tables[0].Rows.Count;
                            }
                            
                            // Cap on returned records, read from configuration. For example, with
                            // a cap of 5 and 8 matching rows, the loop builds 5 DTOs, Items is 8,
                            // and the "Narrow Down Search Criteria." error is added alongside the
                            // 5 records.
                            int maxWantedRecords = StringUtil.ConvertToInt(Constants.UtilSettings.CollectIRPMaxRecord);
                            int allowedMaxRecords = ds.Tables[0].Rows.Count;
                            if (ds.Tables[0].Rows.Count > maxWantedRecords)
                            {
                                allowedMaxRecords = maxWantedRecords;
                            }
                            response.responseData = new List<CollectIRPResponseDTO>();
                            for (int rowCount = 0; rowCount < allowedMaxRecords; rowCount++)
                            {
                                CollectIRPResponseDTO collectIrpResponseDto = new CollectIRPResponseDTO();
                                // Expiration year, month and day come from separate columns. The
                                // DateTime built from them throws ArgumentOutOfRangeException for
                                // an impossible date such as month 0, which the outer catch turns
                                // into a FATAL error, ending the loop.
                                int year = StringUtil.ConvertToInt(ds.Tables[0].Rows[rowCount]["FL_EXP_CCYY"].ToString());
                                int month = StringUtil.ConvertToInt(ds.Tables[0].Rows[rowCount]["FL_EXP_MM"].ToString());
                                int day = StringUtil.ConvertToInt(ds.Tables[0].Rows[rowCount]["FL_EXP_DAY"].ToString());
                                int accountNo = StringUtil.ConvertToInt(ds.Tables[0].Rows[rowCount]["ACCOUNT_NBR"].ToString());
                                int fleetNo = StringUtil.ConvertToInt(ds.Tables[0].Rows[rowCount]["FL_NBR"].ToString());
                                int weightGroup = StringUtil.ConvertToInt(ds.Tables[0].Rows[rowCount]["WGT_GROUP_NBR"].ToString());
                                int supplementNo = StringUtil.ConvertToInt(ds.Tables[0].Rows[rowCount]["SUP_NBR"].ToString());
                                int unladenWeight = StringUtil.ConvertToInt(ds.Tables[0].Rows[rowCount]["UNLADEN_WGT"].ToString());
                                // Numbers are narrowed to short for the service and address calls;
                                // gross weight is looked up per row with the configured base
                                // jurisdiction.
                                int grossWeight = _iVehicleSupplementCommandSevice.getGVW(accountNo, (short)fleetNo, (short)year, (short)month, (short)supplementNo, weightGroup, Constants.UtilSettings.BaseJuris);
                                DateTime regExpDt = new DateTime(StringUtil.ConvertToInt(year), StringUtil.ConvertToInt(month), StringUtil.ConvertToInt(day));
                                string vehicleType = _iCodeTableQueryService.getCodeTableDescWithHyphen("BDYSTYL", ds.Tables[0].Rows[rowCount]["BODY_STYLE_IND"].ToString(), webContext.UserLanguagePref);
                                string vehicleMakeDescription = _iCodeTableQueryService.getCodeTableDesc("VEHMAKE", ds.Tables[0].Rows[rowCount]["MODEL_MAKE_IND"].ToString(), webContext.UserLanguagePref);
                                string regStatus = ds.Tables[0].Rows[rowCount]["VEH_STATUS_IND"].ToString();
                                // Address type "P" fills the registrant fields and "M" fills the
                                // mailing fields; a null result sets that group to empty strings.
                                AddressDto residenceAdd = _iAddressQueryService.getAddress(accountNo, "P", "I", (short)fleetNo, (short)year);
                                AddressDto mailingAdd = _iAddressQueryService.getAddress(accountNo, "M", "I", (short)fleetNo, (short)year);

                                collectIrpResponseDto.VIN = ds.Tables[0].Rows[rowCount]["VIN_ID"].ToString();
                                collectIrpResponseDto.ModelYear = StringUtil.ConvertToInt(ds.Tables[0].Rows[rowCount]["MODEL_CCYY"].ToString());
                                collectIrpResponseDto.VehicleMake = ds.Tables[0].Rows[rowCount]["MODEL_MAKE_IND"].ToString();
                                collectIrpResponseDto.Model = ds.Tables[0].Rows[rowCount]["MODEL_MODEL_IND"].ToString();
                                collectIrpResponseDto.OwnerName = ds.Tables[0].Rows[rowCount]["OWNER_NAME"].ToString();
                                collectIrpResponseDto.PlateNumber = ds.Tables[0].Rows[rowCount]["PLATE_NBR"].ToString();
                                collectIrpResponseDto.VehicleType = vehicleType;
                                collectIrpResponseDto.GrossCombinedWeight = grossWeight;
                                collectIrpResponseDto.UnladenWeight = unladenWeight;
                                collectIrpResponseDto.TitleNumber = ds.Tables[0].Rows[rowCount]["TITLE_NBR"].ToString();
                                collectIrpResponseDto.TitleState = ds.Tables[0].Rows[rowCount]["TITLE_JUR"].ToString();
                                collectIrpResponseDto.RegistrationEffectiveDate = StringUtil.ConvertToDateTime(ds.Tables[0].Rows[rowCount]["SUP_EFF_DT"].ToString());
                                collectIrpResponseDto.RegistrationStatus = regStatus;
                                collectIrpResponseDto.RegistrationUsageType = "IRP - Commercial";  
                                collectIrpResponseDto.RegistrationExpirationDate = regExpDt; 
                                collectIrpResponseDto.VehicleOwnerName = ds.Tables[0].Rows[rowCount]["OWNER_NAME"].ToString();
                                collectIrpResponseDto.Gender = string.Empty;

                                if (residenceAdd != null)
                                {
                                    collectIrpResponseDto.RegistrantAddress1 = residenceAdd.Line1;
                                    collectIrpResponseDto.RegistrantCity = residenceAdd.CityDesc;
                                    collectIrpResponseDto.RegistrantState = residenceAdd.JUR;
                                    collectIrpResponseDto.RegistrantZip = residenceAdd.ZIP;
                                }
                                else
                                {
                                    collectIrpResponseDto.RegistrantAddress1 = string.Empty;
                                    collectIrpResponseDto.RegistrantCity = string.Empty;
                                    collectIrpResponseDto.RegistrantState = string.Empty; 
                                    collectIrpResponseDto.RegistrantZip = string.Empty;
                                }

                                if (mailingAdd != null)
                                {
                                    collectIrpResponseDto.MailingAddressLine1 = mailingAdd.Line1;
                                    collectIrpResponseDto.MailingCity = mailingAdd.CityDesc;
                                    collectIrpResponseDto.MailingState = mailingAdd.JUR;
                                    collectIrpResponseDto.MailingZipcode = mailingAdd.ZIP;
                                }
                                else
                                {
                                    collectIrpResponseDto.MailingAddressLine1 = string.Empty;
                                    collectIrpResponseDto.MailingCity = string.Empty;
                                    collectIrpResponseDto.MailingState = string.Empty;
                                    collectIrpResponseDto.MailingZipcode = string.Empty;
                                }

                                response.responseData.Add(collectIrpResponseDto);
                            }
                            // Checked after the loop, so the zero-row message and the over-cap
                            // message never both appear; with 0 rows the list stays empty and only
                            // the GEN1100 message is added.
                            if (ds.Tables[0].Rows.Count == 0)
                            {
                                response.setErrors(new Error("1", Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1100).Message)); 
                            }
                            else if (ds.Tables[0].Rows.Count > maxWantedRecords)
                            {
                                response.setErrors(new Error("1", "Narrow Down Search Criteria."));
                            }
                        }
                    }
                    else
                    {
                        response.setErrors(new Error("1", "Invalid RequestKey."));
                    }
                }
                else
                {
                    response.setErrors(new Error("1", "Invalid OrganizationID."));
                }
            }
            catch (Exception exception)
            {
                // On an exception the row is saved twice: first here with status "-1" and the full
                // exception text, then in the finally with the response XML.
                uicMaster.ReturnStatus = "-1";
                updateUICMasterError(uicMaster, exception.ToString());
                response.setErrors(new Error("1", "FATAL: " + exception.Message));
            }
            finally
            {

                // Runs for success, validation errors and exceptions alike, so every call that
                // gets past the casts ends with its response XML stored.
                responseXml = GratisUtil.getSerializedXml(typeof(CollectIRPResponse), response);
                updateUICMaster(uicMaster, responseXml);
            }
            return response;
        }

        /// <summary>
        /// Sets the failure reason on the given row and saves it; exceptions from the service
        /// propagate unchanged.
        /// </summary>
        private void updateUICMasterError(UICMasterDto uicMasterT, string FailureReason)
        {
            try
            {
                uicMasterT.FailureReason = FailureReason;
                _iUICMasterCommandService.UpdateUICMaster(uicMasterT);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Stores the response XML and the current workstation on the row; a null responseXml skips
        /// the update entirely.
        /// </summary>
        private void updateUICMaster(UICMasterDto uicMasterT, string responseXml)
        {
            try
            {
                if (responseXml != null)
                {
                    uicMasterT.ResponseXml = responseXml;
                    uicMasterT.WorkStation = webContext.WorkstationId;
                    _iUICMasterCommandService.UpdateUICMaster(uicMasterT);
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a fresh audit row with return status "0" and the session's user, workstation and
        /// office, replaces the uicMaster field with it, and inserts it. Callers read the field
        /// afterwards, so this must run first.
        /// </summary>
        private void insertIntoUICMaster(string requestXml)
        {
            try
            {
                uicMaster = new UICMasterDto
                {
                    InterfaceType = "CollectIRP",
                    Operation = "CollectIRPInquiry",
                    RequestXml = requestXml,
                    ReturnStatus = "0",
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = webContext.UserId,
                    WorkStation = webContext.WorkstationId,
                    OfficeId = webContext.OfficeId
                };
                _iUICMasterCommandService.InsertUICMaster(uicMaster);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Accepts a server certificate only when SslPolicyErrors is None; keeping it as one static
        /// instance lets it be removed and re-added by reference.
        /// </summary>
        private static readonly System.Net.Security.RemoteCertificateValidationCallback certificateValidationCallback = delegate (object sender1, X509Certificate certificate,
            X509Chain chain, SslPolicyErrors sslPolicyErrors)
            {
                return sslPolicyErrors == SslPolicyErrors.None;
            };

        /// <summary>
        /// Removing before adding keeps the callback registered at most once on the process-wide
        /// ServicePointManager, however many requests call this; removing a delegate that is not
        /// registered does nothing.
        /// </summary>
        public static void BypassCertificateError()
        {
            ServicePointManager.ServerCertificateValidationCallback -= certificateValidationCallback;
            ServicePointManager.ServerCertificateValidationCallback += certificateValidationCallback;
        }
    }
}
