/*
 * Exposes three POST endpoints under API/CRSUser: activity counts for a CRS user, customer and IRP
 * status details for an account, and hazmat and hazwaste permit details for an account and VIN.
 * Every action follows the same sequence. It serializes the request to XML, builds an audit record
 * in the shared uicMaster field and inserts it, then validates and fills the response. It then
 * writes the serialized response into the record and updates the record. Validation problems
 * become AppErrors set on the response, while exceptions become an Errors entry with code "1" and
 * mark the record with ReturnStatus "-1". A failed final update is swallowed, so the caller still
 * receives the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntServiceLayer.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Error = Utility.Standard.Dto.UIC.Error;

namespace EntMvc.Core.Controllers.API
{
    [Route("API/CRSUser")]
    [Controller]
    public class CRSUserController : ControllerBase
    {
        /// <summary>
        /// Query and command services supplied through the constructor; the actions call them only
        /// inside their try blocks, so a service exception becomes an error entry in the response.
        /// </summary>
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly ISessionQueryService _SessionQueryService;
        private readonly IUICMasterCommandService _UICMasterCommandService;
        private readonly IIRPPostPaymentQueryService _irpPostPaymentQueryService;
        private readonly IIRPQueryService _irpQueryService;
        private readonly IEntPermitQueryService _entPermitQueryService;
        private readonly IPermitSuppQueryService _permitSuppQueryService;
        private IAppUtil _AppUtil;

        /// <summary>
        /// Audit record for the request being handled. Each action replaces it before doing
        /// anything else, and InsertUpdateIntoUicMaster reads it without taking a parameter, so it
        /// must be assigned before that helper is called.
        /// </summary>
        private UICMasterDto uicMaster = null;
        /// <summary>
        /// Written as LastUpdUser on every audit record this controller creates.
        /// </summary>
        private string userId = "CRSUSER";

        public CRSUserController(
            IEntClientQueryService ientClientQueryService,
            ISessionQueryService sessionQueryService,
            IUICMasterCommandService uICMasterCommandService,
            IIRPPostPaymentQueryService irpPostPaymentQueryService,
            IIRPQueryService irpQueryService,
            IEntPermitQueryService entPermitQueryService,
            IPermitSuppQueryService permitSuppQueryService,
            IAppUtil appUtil)
        {
            this._entClientQueryService = ientClientQueryService;
            this._SessionQueryService = sessionQueryService;
            this._UICMasterCommandService = uICMasterCommandService;
            this._irpPostPaymentQueryService = irpPostPaymentQueryService;
            this._irpQueryService = irpQueryService;
            this._entPermitQueryService = entPermitQueryService;
            this._permitSuppQueryService = permitSuppQueryService;
            this._AppUtil = appUtil;
        }

        /// <summary>
        /// Returns per-user activity counts for IRP fleets, intrastate fleets, suspended vehicles
        /// and the permit categories, filtered by user, badge, location, activity date and a date
        /// range.
        /// </summary>
        [HttpPost]
        [Route("GetCustomerInformation")]
        public UserActivityResponseDto GetCustomerInformation([FromBody] UserActivityRequestDto requestDto)
        {
            // Collects validation messages; they reach the response only when extractErrors
            // returns non-null at the end of the try block.
            AppErrors appError = new AppErrors();
            DateTime dtCurrDate = DateTime.Now;
            String requestXml = String.Empty;
            String responseXml = String.Empty;
            // Reset before the try block so that, if serializing the request throws, the catch
            // block writes FailureReason to a fresh record rather than to one left from an earlier
            // call.
            uicMaster = new UICMasterDto();
            UserActivityResponseDto responseDto = new UserActivityResponseDto();
            // Prefixed to every error message so the caller can tell which endpoint produced it.
            string controllerErrMsg = "CRS Customer - ";

            try
            {
                // Serialized before validation, so the audit record keeps the raw input even for
                // requests that are later rejected.
                requestXml = GratisUtil.getSerializedXml(requestDto.GetType(), requestDto);
                uicMaster = new UICMasterDto
                {
                    InterfaceType = "CRSUserService",
                    Operation = "CRSCustomerInformation",
                    RequestXml = requestXml,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = this.userId,
                    WorkStation = string.Empty,
                    OfficeId = string.Empty
                };

                // Inserts the record before any processing. If the insert throws, the wrapped
                // exception lands in the catch block below, and the update after it still runs.
                InsertUpdateIntoUicMaster();

                //Begin Web Method specific processing...
                if (StringUtil.isNotBlank(requestDto.APP_TYPE) && StringUtil.isNotBlank(requestDto.USER_ID) && StringUtil.isNotBlank(requestDto.LOCATION) &&
                    StringUtil.isNotBlank(requestDto.BADGE_NBR) && (requestDto.FROM_DATE != DateTime.MinValue) && (requestDto.TO_DATE != DateTime.MinValue))
                {
                    if (requestDto.FROM_DATE != DateTime.MinValue && requestDto.TO_DATE == DateTime.MinValue)
                    {
                        appError.addAppError(controllerErrMsg + Constants.UtilSettings.ApplicationMessages("GEN38", new string[] { "TO_DATE", "FROM_DATE" }).getMessage());
                    }
                    else if (requestDto.TO_DATE != DateTime.MinValue && requestDto.FROM_DATE == DateTime.MinValue)
                    {
                        appError.addAppError(controllerErrMsg + Constants.UtilSettings.ApplicationMessages("GEN38", new string[] { "FROM_DATE", "TO_DATE" }).getMessage());
                    }
                    else
                    {
                        //Processing starts here
                        responseDto.USER_ID = requestDto.USER_ID;
                        responseDto.BADGE_NBR = requestDto.BADGE_NBR;
                        responseDto.LOCATION = requestDto.LOCATION;

                        // The list is created only on the valid path; a rejected request returns
                        // no ACTIVITIES list from this method.
                        responseDto.ACTIVITIES = new List<ACTIVITY>();

                        // When the IRP application is present, three entries are added in a fixed
                        // order: IRP fleets, intrastate fleets, then suspended vehicles.
                        if (Constants.IsIRPAppPresent)
                        {
                            ACTIVITY activity1 = new ACTIVITY();
                            // The same count query is run twice, once with the IRP fleet type and
                            // once with the intrastate type. ACTIVITY_DATE is passed through
                            // although the validation above does not check it.
                            int activityCount = _irpQueryService.getAVECountForUserActivityService(
                                Constants.CMV_FLEET_TYPES.IRP, requestDto.USER_ID, requestDto.BADGE_NBR, requestDto.LOCATION, requestDto.ACTIVITY_DATE, requestDto.FROM_DATE, requestDto.TO_DATE);

                            activity1.TYPE = Constants.CRSUserActivityCode.IRPFleets;
                            activity1.COUNT = activityCount;
                            responseDto.ACTIVITIES.Add(activity1);

                            ACTIVITY activity2 = new ACTIVITY();
                            activityCount = _irpQueryService.getAVECountForUserActivityService(
                                Constants.CMV_FLEET_TYPES.INTRASTATE, requestDto.USER_ID, requestDto.BADGE_NBR, requestDto.LOCATION, requestDto.ACTIVITY_DATE, requestDto.FROM_DATE, requestDto.TO_DATE);

                            activity2.TYPE = Constants.CRSUserActivityCode.IntrastateFleets;
                            activity2.COUNT = activityCount;
                            responseDto.ACTIVITIES.Add(activity2);

                            ACTIVITY activity3 = new ACTIVITY();
                            // The suspended-vehicle count takes no fleet type, so it is not split
                            // by IRP or intrastate.
                            activityCount = _irpQueryService.getSuspendedCountForUserActivityService(
                                requestDto.USER_ID, requestDto.BADGE_NBR, requestDto.LOCATION, requestDto.ACTIVITY_DATE, requestDto.FROM_DATE, requestDto.TO_DATE);

                            activity3.TYPE = Constants.CRSUserActivityCode.SuspendedVehicles;
                            activity3.COUNT = activityCount;
                            responseDto.ACTIVITIES.Add(activity3);
                        }

                        // Permit entries are added only when the supplement service returns a
                        // non-empty list. A null or empty result produces no permit entries at all
                        // rather than entries with zero counts.
                        if (Constants.IsEnterprisePermitPresent)
                        {
                            ACTIVITY activity4 = new ACTIVITY();
                            String activityCount = String.Empty;

                            List<PermitCountDto> permitList = _permitSuppQueryService.getPermitCountListForUserActivityService(
                                requestDto.USER_ID, requestDto.BADGE_NBR, requestDto.LOCATION, requestDto.ACTIVITY_DATE, requestDto.FROM_DATE, requestDto.TO_DATE);
                            if (permitList != null && permitList.Count > 0)
                            { 
                                // Each category sums PermitCount over matching rows and converts
                                // the sum through a string back to int. For example, rows HMP 2,
                                // HMP 3, HAP 1, HSP 4, OTA 5 and a row of another type with 7 give
                                // hazmat 5, hazwaste 5, off-load travel 5 and trip 7.
                                activityCount = permitList.Where(p => p.PermitType == "HMP").Sum(x => x.PermitCount).ToString();

                                // A new ACTIVITY is created for each category. Reusing one
                                // instance would make all four list entries the same object, each
                                // showing the last type and count.
                                activity4 = new ACTIVITY();
                                activity4.TYPE = Constants.CRSUserActivityCode.HazMatPermits;
                                activity4.COUNT = StringUtil.ConvertToInt(activityCount);
                                responseDto.ACTIVITIES.Add(activity4);

                                // HAP and HSP rows are combined into a single hazardous-waste
                                // count.
                                activityCount = permitList.Where(p => p.PermitType == "HAP" || p.PermitType == "HSP").Sum(x => x.PermitCount).ToString();

                                activity4 = new ACTIVITY();
                                activity4.TYPE = Constants.CRSUserActivityCode.HazWastePermits;
                                activity4.COUNT = StringUtil.ConvertToInt(activityCount);
                                responseDto.ACTIVITIES.Add(activity4);

                                activityCount = permitList.Where(p => p.PermitType == "OTA").Sum(x => x.PermitCount).ToString();

                                activity4 = new ACTIVITY();
                                activity4.TYPE = Constants.CRSUserActivityCode.OffLoadTravelPermits;
                                activity4.COUNT = StringUtil.ConvertToInt(activityCount);
                                responseDto.ACTIVITIES.Add(activity4);

                                // Trip permits take every type not already counted. Rows whose
                                // type is an empty string are left out of all four categories, but
                                // a null type passes each inequality test and is counted here.
                                activityCount = permitList.Where(p => p.PermitType != "HAP" && p.PermitType != "HSP" && p.PermitType != "OTA" && p.PermitType != "HMP" && p.PermitType != string.Empty)
                                    .Sum(x => x.PermitCount).ToString();

                                activity4 = new ACTIVITY();
                                activity4.TYPE = Constants.CRSUserActivityCode.TripPermits;
                                activity4.COUNT = StringUtil.ConvertToInt(activityCount);
                                responseDto.ACTIVITIES.Add(activity4);
                            }
                        }
                    }
                }
                else
                {
                    // The chained else-if reports only the first missing value, checked in the
                    // order APP_TYPE, USER_ID, LOCATION, BADGE_NBR, FROM_DATE, TO_DATE. A request
                    // missing both USER_ID and LOCATION gets only the USER_ID message.
                    if (StringUtil.isBlank(requestDto.APP_TYPE))
                    {
                        appError.addAppError(controllerErrMsg + Constants.UtilSettings.ApplicationMessages("GEN2003", new string[] { "APP_TYPE" }).getMessage());
                    }
                    else if (StringUtil.isBlank(requestDto.USER_ID))
                    {
                        appError.addAppError(controllerErrMsg + Constants.UtilSettings.ApplicationMessages("GEN2003", new string[] { "USER_ID" }).getMessage());
                    }
                    else if (StringUtil.isBlank(requestDto.LOCATION))
                    {
                        appError.addAppError(controllerErrMsg + Constants.UtilSettings.ApplicationMessages("GEN2003", new string[] { "LOCATION" }).getMessage());
                    }
                    else if (StringUtil.isBlank(requestDto.BADGE_NBR))
                    {
                        appError.addAppError(controllerErrMsg + Constants.UtilSettings.ApplicationMessages("GEN2003", new string[] { "BADGE_NBR" }).getMessage());
                    }
                    else
                    {
                        // Dates are checked only once all four string fields are present; a
                        // DateTime.MinValue date counts as not supplied.
                        if (requestDto.FROM_DATE == DateTime.MinValue)
                        {
                            appError.addAppError(controllerErrMsg + Constants.UtilSettings.ApplicationMessages("GEN2003", new string[] { "FROM_DATE" }).getMessage());
                        }
                        else if (requestDto.TO_DATE == DateTime.MinValue)
                        {
                            appError.addAppError(controllerErrMsg + Constants.UtilSettings.ApplicationMessages("GEN2003", new string[] { "TO_DATE" }).getMessage());
                        }
                    }
                }

                // Errors are attached before the response is serialized, so the audited response
                // XML matches what the caller receives.
                if (Constants.AppUtil.extractErrors(appError) != null)
                {
                    responseDto.setErrors(appError);
                }

                // Reached only on the non-exception path; when an exception is thrown, ResponseXml
                // stays unset and FailureReason carries the details instead.
                responseXml = GratisUtil.getSerializedXml(responseDto.GetType(), responseDto);
                uicMaster.ResponseXml = responseXml;

            }
            catch (Exception ex)
            {
                // The caller sees only the prefixed exception message, while the full exception
                // text, including the stack trace, goes to the audit record.
                responseDto.Errors.Add(new Error()
                {
                    Message = controllerErrMsg + ex.Message,
                    ErrorCode = "1"
                });

                uicMaster.FailureReason = ex.ToString();
                uicMaster.ReturnStatus = "-1";
            }

            try
            {
                // Passing true selects UpdateUICMaster, so the record inserted earlier receives
                // the response XML or the failure details.
                InsertUpdateIntoUicMaster(true);
            }
            catch (Exception)
            {
                // Audit persistence must not alter the response returned to the caller.
            }

            return responseDto;
        }

        /// <summary>
        /// Looks up an enterprise client by account number and maps its identity, contact,
        /// addresses, NSF, bankruptcy and cash-only flags, and IRP account status into the
        /// response.
        /// </summary>
        [HttpPost]
        [Route("GetIRPStatusInformation")]
        public CRSAccountStatusResponseDto GetIRPStatusInformation([FromBody] CRSAccountStatusRequestDto requestDto)
        {
            AppErrors appError = new AppErrors();
            DateTime dtCurrDate = DateTime.Now;
            String requestXml = String.Empty;
            String responseXml = String.Empty;
            uicMaster = new UICMasterDto();
            CRSAccountStatusResponseDto responseDto = new CRSAccountStatusResponseDto();
            string controllerErrMsg = "CRS Account - ";

            try
            {
                requestXml = GratisUtil.getSerializedXml(requestDto.GetType(), requestDto);
                uicMaster = new UICMasterDto
                {
                    InterfaceType = "CRSUserService",
                    Operation = "CRSIRPStatusInformation",
                    RequestXml = requestXml,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = this.userId,
                    WorkStation = string.Empty,
                    OfficeId = string.Empty
                };

                InsertUpdateIntoUicMaster();

                // Only a positive account number is processed; zero or a negative value yields a
                // GEN2003 message naming the account-number label.
                if (requestDto.ACCOUNT_NBR > 0)
                {
                    int canNo = requestDto.ACCOUNT_NBR;

                    responseDto.ACCOUNT_NBR = canNo;

                    // When no client matches, the response carries only ACCOUNT_NBR plus the
                    // GEN4482 error.
                    EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(canNo);
                    if (entClientDto == null)
                    {
                        appError.addAppError(controllerErrMsg + Constants.UtilSettings.ApplicationMessages("GEN4482").getMessage());
                    }
                    else
                    {
                        // Takes the first address of type "P" and the first of type "M"; either is
                        // null when no address of that type exists.
                        EntClientAddressDto primaryAddress = entClientDto.address.Where(a => a.addrType == "P").FirstOrDefault();
                        EntClientAddressDto mailingAddress = entClientDto.address.Where(a => a.addrType == "M").FirstOrDefault();

                        responseDto.Customer_Id = entClientDto.can;
                        responseDto.USDOT = entClientDto.usdotNo;
                        responseDto.TIN = entClientDto.tin;
                        responseDto.Legal_Name = entClientDto.bussClient.BussName;
                        responseDto.DBA_Name = entClientDto.bussClient.dbaName;
                        responseDto.Customer_Status = entClientDto.clientStatus;
                        responseDto.Contact_Name = entClientDto.bussClient.contactName;
                        responseDto.EmailId = entClientDto.bussClient.emailId;
                        responseDto.Primary_Phone = entClientDto.bussClient.busPhone;
                        responseDto.Primary_Phone_Ext = entClientDto.bussClient.busPhoneExt;
                        responseDto.Alternate_Phone = entClientDto.bussClient.cellNo;
                        // Always sent as an empty string; only the alternate phone number itself
                        // is mapped.
                        responseDto.Alternate_Phone_Ext = string.Empty;

                        // Primary address fields are left unset when there is no "P" address.
                        // Mailing fields below are first defaulted to empty strings, so they are
                        // never left unset.
                        if (primaryAddress != null)
                        {
                            responseDto.Street1 = primaryAddress.addrlineOne;
                            responseDto.City = primaryAddress.city;
                            responseDto.County = primaryAddress.county;
                            responseDto.Zip = primaryAddress.getZip();
                            responseDto.Jur = primaryAddress.getJuris();
                            responseDto.Country = primaryAddress.getCountry();
                        }
                        responseDto.Mailing_Street1 = string.Empty;
                        responseDto.Mailing_City = string.Empty;
                        responseDto.Mailing_County = string.Empty;
                        responseDto.Mailing_Zip = string.Empty;
                        responseDto.Mailing_Jur = string.Empty;
                        responseDto.Mailing_Country = string.Empty;

                        if (mailingAddress != null)
                        {
                            responseDto.Mailing_Street1 = mailingAddress.addrlineOne;
                            responseDto.Mailing_City = mailingAddress.city;
                            responseDto.Mailing_County = mailingAddress.county;
                            responseDto.Mailing_Zip = mailingAddress.getZip();
                            responseDto.Mailing_Jur = mailingAddress.getJuris();
                            responseDto.Mailing_Country = mailingAddress.getCountry();
                        }

                        responseDto.IRP_Jur = entClientDto.bussClient.IrpJur;
                        responseDto.IFTA_Jur = entClientDto.bussClient.IftaJur;

                        // Each NSF check date is formatted as an eight-digit month-day-year
                        // string. A null check list becomes an empty list, so the response always
                        // carries a list.
                        responseDto.NSF_Checks = entClientDto.NsfCheck != null
                            ? entClientDto.NsfCheck.Select(a => new CRSCustomerInquiryResponseDto.NsfCheckDto()
                            {
                                CheckDate = a.CheckDate.ToString("MMddyyyy"),
                                CheckAmt = a.CheckAmt,
                                CheckNo = a.CheckNo,
                            }).ToList()
                            : new List<CRSCustomerInquiryResponseDto.NsfCheckDto>();

                        // These flags are true only for "Y" compared case-insensitively; any other
                        // value, including blank, gives false.
                        responseDto.Current_NSF = StringUtil.equalsIgnoreCase(entClientDto.NSFFlag, "Y") ? true : false;
                        // The last certified-funds date is formatted only when converting it
                        // through StringUtil yields a non-blank string; otherwise the field is an
                        // empty string. The bankruptcy date below uses the same rule.
                        responseDto.Certified_Funds_Last_Date = StringUtil.isNotBlank(StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(entClientDto.BadCheckLastDate)))
                            ? entClientDto.BadCheckLastDate.ToString("MMddyyyy") : string.Empty;
                        responseDto.Bankruptcy = StringUtil.equalsIgnoreCase(entClientDto.BankRPTCY_F, "Y") ? true : false;
                        responseDto.Bankruptcy_File_Date = StringUtil.isNotBlank(StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(entClientDto.BankEndDate)))
                            ? entClientDto.BankEndDate.ToString("MMddyyyy") : string.Empty;
                        responseDto.Cash_Only = StringUtil.equalsIgnoreCase(entClientDto.CashOnly_F, "Y") ? true : false;

                        // The IRP status comes from a separate account query and stays unset when
                        // no IRP account exists for the number.
                        AccountDto accountDto = _irpQueryService.getAccountDto(canNo);

                        if (accountDto != null)
                        {
                            responseDto.IRP_STATUS = accountDto.AcStatusInd;
                        }
                    }
                }
                else
                {
                    // The account-number label is inserted into the GEN2003 message, which is the
                    // same message used by GetPermitInformation.
                    appError.addAppError(controllerErrMsg + Constants.UtilSettings.ApplicationMessages("GEN2003", new string[] { Utility.Standard.Resources.AppResources.lblAccountNo }).getMessage());
                }

                if (Constants.AppUtil.extractErrors(appError) != null)
                {
                    responseDto.setErrors(appError);
                }

                responseXml = GratisUtil.getSerializedXml(responseDto.GetType(), responseDto);
                uicMaster.ResponseXml = responseXml;

            }
            catch (Exception ex)
            {
                responseDto.Errors.Add(new Error()
                {
                    Message = controllerErrMsg + ex.Message,
                    ErrorCode = "1"
                });

                uicMaster.FailureReason = ex.ToString();
                uicMaster.ReturnStatus = "-1";
            }

            try
            {
                InsertUpdateIntoUicMaster(true);
            }
            catch (Exception)
            {
                // Audit persistence must not alter the response returned to the caller.
            }

            return responseDto;
        }

        /// <summary>
        /// Returns the hazmat and hazardous-waste permit number, effective date and expiry date for
        /// an account and VIN.
        /// </summary>
        [HttpPost]
        [Route("GetPermitInformation")]
        public CRSEntPermitResponseDto GetPermitInformation([FromBody] CRSEntPermitRequestDto requestDto)
        {
            AppErrors appError = new AppErrors();
            DateTime dtCurrDate = DateTime.Now;
            String requestXml = String.Empty;
            String responseXml = String.Empty;
            uicMaster = new UICMasterDto();
            CRSEntPermitResponseDto responseDto = new CRSEntPermitResponseDto();
            string controllerErrMsg = "CRS Permits - ";

            try
            {
                requestXml = GratisUtil.getSerializedXml(requestDto.GetType(), requestDto);
                uicMaster = new UICMasterDto
                {
                    InterfaceType = "CRSUserService",
                    Operation = "CRSPermitInformation",
                    RequestXml = requestXml,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = this.userId,
                    WorkStation = string.Empty,
                    OfficeId = string.Empty
                };

                InsertUpdateIntoUicMaster();

                // Both a positive account number and a non-blank VIN are required before any
                // lookup is made.
                if (requestDto.ACCOUNT_NBR > 0 && StringUtil.isNotBlank(requestDto.VIN))
                {
                    responseDto.ACCOUNT_NBR = requestDto.ACCOUNT_NBR;
                    responseDto.VIN = requestDto.VIN;

                    List<PermitInfoServiceDto> permitInfoServiceList = _permitSuppQueryService.getPermitDetailsForService(requestDto.ACCOUNT_NBR, requestDto.VIN);

                    PermitInfoServiceDto permitInfoServiceDto = null;
                    if (permitInfoServiceList != null && permitInfoServiceList.Count > 0)
                    {
                        // Only the first HMP row is used, so when several match, the order
                        // returned by the service decides which permit is reported.
                        permitInfoServiceDto = permitInfoServiceList.FirstOrDefault(p => p.PermitType == "HMP");
                        if (permitInfoServiceDto != null)
                        {
                            responseDto.HAZMAT_PMT_NBR = permitInfoServiceDto.PermitNbr;
                            responseDto.HAZMAT_PMT_EFF_DT = permitInfoServiceDto.PermitEffDt;
                            responseDto.HAZMAT_PMT_EXP_DT = permitInfoServiceDto.PermitExpDt;
                        }

                        // HAP and HSP share the hazardous-waste fields; whichever of the two comes
                        // first in the list fills them, and other permit types are ignored.
                        permitInfoServiceDto = permitInfoServiceList.FirstOrDefault(p => p.PermitType == "HAP" || p.PermitType == "HSP");
                        if (permitInfoServiceDto != null)
                        {
                            responseDto.HAZWASTE_PMT_NBR = permitInfoServiceDto.PermitNbr;
                            responseDto.HAZWASTE_PMT_EFF_DT = permitInfoServiceDto.PermitEffDt;
                            responseDto.HAZWASTE_PMT_EXP_DT = permitInfoServiceDto.PermitExpDt;
                        }
                    }
                    else
                    {
                        // PERMIT03 is raised only for a null or empty list. A non-empty list with
                        // no HMP, HAP or HSP rows returns no error and empty permit fields.
                        appError.addAppError(controllerErrMsg + Constants.UtilSettings.ApplicationMessages("PERMIT03").getMessage());
                    }
                }
                else
                {
                    // These are independent checks, unlike the chained checks in
                    // GetCustomerInformation, so a request missing both values reports both
                    // messages.
                    if (requestDto.ACCOUNT_NBR <= 0)
                    {
                        appError.addAppError(controllerErrMsg + Constants.UtilSettings.ApplicationMessages("GEN2003", new string[] { Utility.Standard.Resources.AppResources.lblAccountNo }).getMessage());
                    }

                    if (StringUtil.isBlank(requestDto.VIN))
                    {
                        appError.addAppError(controllerErrMsg + Constants.UtilSettings.ApplicationMessages("GEN2003", new string[] { Utility.Standard.Resources.AppResources.lblVin }).getMessage());

                    }
                }

                if (Constants.AppUtil.extractErrors(appError) != null)
                {
                    responseDto.setErrors(appError);
                }

                responseXml = GratisUtil.getSerializedXml(responseDto.GetType(), responseDto);
                uicMaster.ResponseXml = responseXml;

            }
            catch (Exception ex)
            {
                responseDto.Errors.Add(new Error()
                {
                    Message = controllerErrMsg + ex.Message,
                    ErrorCode = "1"
                });

                // Here the failure reason holds the exception message followed by the full
                // exception text.
                uicMaster.FailureReason = ex.Message + ", " + ex.ToString();
                uicMaster.ReturnStatus = "-1";
            }

            try
            {
                InsertUpdateIntoUicMaster(true);
            }
            catch (Exception)
            {
                // Audit persistence must not alter the response returned to the caller.
            }

            return responseDto;
        }

        /// <summary>
        /// With isUpdate false it inserts the shared uicMaster record; with true it updates it. Any
        /// failure is rethrown as a new Exception whose message is prefixed with the method name
        /// and whose inner exception is the original.
        /// </summary>
        private void InsertUpdateIntoUicMaster(bool isUpdate = false)
        {
            try
            {
                if (isUpdate)
                {
                    _UICMasterCommandService.UpdateUICMaster(uicMaster);
                }
                else
                {
                    _UICMasterCommandService.InsertUICMaster(uicMaster);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in CRSUserService.InsertUpdateIntoUicMaster():" + ex.Message, ex);
            }
        }
    }
}
