/*
 * Serves two kiosk HTTP GET endpoints under api/Kiosk. The first, a supplement inquiry, checks
 * whether a supplement's invoice can be paid and reports its vehicle counts. The second, a payment
 * confirmation, checks the paid amount, then runs cart payment or credential assignment depending
 * on the supplement state, and returns cab card print data. Each endpoint stamps the per-request
 * webContext with the terminal id and kiosk office, writes a UIC master row at the start, updates
 * that row with the response XML and outcome, and abandons the session in its finally block.
 * Helpers read supplement keys, invoice numbers, cart id and payment reference back from
 * webContext, so the endpoints must store those values first. Errors collect in AppErrors and are
 * mapped into CmcsError entries on the response.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.AspNetCore.Mvc;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Unity;
using Unity.Exceptions;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Utility.Core;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using IRPDataLayer.Standard.Dao;
using Utility.Core.Models.Payment;
using Microsoft.AspNetCore.Http.Features;
using System;
using Serilog.Core;
using Utility.Standard.Resources;
using System.Linq;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http.Extensions;
using Constants = Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers.API
{
    [Microsoft.AspNetCore.Mvc.Route("api/Kiosk")]
    [Microsoft.AspNetCore.Mvc.Controller]
    public partial class KioskController : Microsoft.AspNetCore.Mvc.ControllerBase
    {
        #region Variable Dependency
        /// <summary>
        /// Used only to resolve a new CredencialAssignment each time one is needed; every resolved
        /// instance gets Init with a session context before any other call on it.
        /// </summary>
        private Unity.IUnityContainer _iUnityContainer;
        private readonly FleetDao _fleetDao;
        private readonly IrpTransLog _irpTransLog;
        private readonly RegistrantDao _registrantDao;
        private readonly SupplementDao _supplementDao;
        private readonly UsdotAddrChangeDao _usdotAddrChangeDao;
        private readonly VehicleDao _vehicleDao;
        private readonly IPaymentQueryService _iPaymentQueryService;
        private readonly IWeightGroupQueryService _iWeightGroupQueryService;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;        
        private readonly IDocumentTrackingQueryService _iDocumentTrackingQueryService;
        private readonly IWorkInProgressQueryService _iWorkInProgressQueryService;
        /// <summary>
        /// Supplies the back-out call that ZENNEVANPayConfirm runs when a confirmation that is
        /// allowed to roll back ends with errors.
        /// </summary>
        private readonly IIrpTransLogCommandService _iIrpTransLogCommandService;        
        private readonly IIRPCViewQueryService _iIRPCViewQueryService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IEntCustomerQueryService _iEntCustomerQueryService;
        private readonly IIRPUICPaymentQueryService _iIRPUICPaymentQueryService;
        private readonly IIRPUICPaymentCommandService _iIRPUICPaymentCommandService;
        private readonly ICartQueryService _iCartQueryService;
        private readonly ISessionQueryService _iSessionQueryService;
        private readonly IMvUserQueryService _iMvUserQueryService;
        /// <summary>
        /// Writes the activity rows for both endpoints through insertDataIntoActivityTable and
        /// insertDataIntoActivityTableForPayConfirm.
        /// </summary>
        private readonly IActivityLogCommandService _iActivityLogCommandService;
        /// <summary>
        /// Inserts and updates the UIC master row that holds each call's request XML, response XML
        /// and return status.
        /// </summary>
        private readonly IUICMasterCommandService _iUICMasterCommandService;
        private readonly IEntInvoiceQueryService _iEntInvoiceQueryService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IAddressQueryService _iAddressQueryService;
        private readonly IPaymentCommandService _iPaymentCommandService;
        private readonly IVehicleSupplementCommandSevice _iVehicleSupplementCommandSevice;

        /// <summary>
        /// Session of the current request, captured once in the constructor; each endpoint abandons
        /// it in its finally block after the UIC master update.
        /// </summary>
        protected readonly ISession session;
        /// <summary>
        /// Mutable state shared by all methods of the request. The endpoints write terminal,
        /// office, supplement keys, invoice list, cart id and payment reference here.
        /// setRequestparameter, getZENNEVANPayConfirmResponseDto and the credential helpers read
        /// those values back instead of taking them as parameters.
        /// </summary>
        protected readonly WebSessionContext webContext;
        #endregion
        /// <summary>
        /// Stores every injected service and DAO as given, then reads the session through
        /// httpContextAccessor. The controller can therefore only be built inside a request whose
        /// HttpContext exists and has session state configured.
        /// </summary>
        public KioskController( FleetDao fleetDao, RegistrantDao registrantDao, SupplementDao supplementDao, UsdotAddrChangeDao usdotAddrChangeDa, VehicleDao vehicleDao, IPaymentQueryService iPaymentQueryService, IWeightGroupQueryService iWeightGroupQueryService, 
                    IVehicleQueryService iVehicleQueryService, IrpTransLog irpTransLog, ISupplementQueryService iSupplementQueryService,IDocumentTrackingQueryService iDocumentTrackingQueryService, 
                    IWorkInProgressQueryService iWorkInProgressQueryService, IIrpTransLogCommandService iIrpTransLogCommandService,IIRPCViewQueryService iIRPCViewQueryService, 
                    IFleetQueryService iFleetQueryService, Unity.IUnityContainer iUnityContainer, IEntCustomerQueryService iEntCustomerQueryService, 
                    IIRPUICPaymentQueryService iRPUICPaymentQueryService, IIRPUICPaymentCommandService iRPUICPaymentCommandService, 
                    IPaymentCommandService iPaymentCommandService, ICartQueryService iCartQueryService, IMvUserQueryService iMvUserQueryService, 
                    ISessionQueryService iSessionQueryService, IUICMasterCommandService iUICMasterCommandService,
                    IActivityLogCommandService iActivityLogCommandService, IEntInvoiceQueryService iEntInvoiceQueryService,
                    ICodeTableQueryService iCodeTableQueryService, IAddressQueryService iAddressQueryService,
                    IVehicleSupplementCommandSevice iVehicleSupplementCommandSevice, IHttpContextAccessor httpContextAccessor)
        {            
                _iUICMasterCommandService=iUICMasterCommandService;
                _iMvUserQueryService = iMvUserQueryService;
                _iCodeTableQueryService = iCodeTableQueryService;
                _iEntInvoiceQueryService=iEntInvoiceQueryService;
                _iActivityLogCommandService=iActivityLogCommandService;
                _iSessionQueryService=iSessionQueryService;
                _iUnityContainer = iUnityContainer;
                _iCartQueryService = iCartQueryService;
                _iIRPUICPaymentCommandService = iRPUICPaymentCommandService;
                _iFleetQueryService = iFleetQueryService;
                _iPaymentCommandService = iPaymentCommandService;
                _iIRPCViewQueryService = iIRPCViewQueryService;
                _iWorkInProgressQueryService = iWorkInProgressQueryService;
                _iIrpTransLogCommandService = iIrpTransLogCommandService;
                _iDocumentTrackingQueryService = iDocumentTrackingQueryService;
                _iWeightGroupQueryService = iWeightGroupQueryService;
                _iPaymentQueryService = iPaymentQueryService;
                _iVehicleQueryService = iVehicleQueryService;
                _iSupplementQueryService = iSupplementQueryService;
                _iEntCustomerQueryService = iEntCustomerQueryService;
                _iIRPUICPaymentQueryService = iRPUICPaymentQueryService;
                _iAddressQueryService = iAddressQueryService;
                _vehicleDao = vehicleDao;
                _fleetDao = fleetDao;
                _irpTransLog = irpTransLog;
                _registrantDao = registrantDao;
                _supplementDao = supplementDao;
                _usdotAddrChangeDao = usdotAddrChangeDa;
                
                _iVehicleSupplementCommandSevice = iVehicleSupplementCommandSevice;
            // Reading HttpContext.Session here ties the controller to the request it was created
            // for; webContext is derived from that session once and reused by every method.
            this.session = httpContextAccessor.HttpContext.Session;
            this.webContext = session.GetSessionContext();
        }

        /// <summary>
        /// Holds the UIC master record of the current call. insertIntoUICMaster and
        /// insertIntoUICMasterForPayConfirm replace it with a new row, getResponseData reads its
        /// UID as TransID, and both update methods write the response XML and status onto the same
        /// object. When a pay confirmation fails request validation no insert runs, and the later
        /// update works on this initializer instance.
        /// </summary>
        private UICMasterDto uicMaster = new UICMasterDto();

        /// <summary>
        /// Supplement inquiry. It serializes the request, records it in UIC master and validates
        /// it. It then finds the supplement by invoice number or by account, fleet, expiration and
        /// supplement keys, and applies business checks. Only when all checks pass does it fill the
        /// response with counts, amount due and customer name. Every error or message found along
        /// the way becomes a CmcsError entry. The UIC master update and session abandon always run
        /// in finally.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.HttpGet]
        [Microsoft.AspNetCore.Mvc.Route("ZENNEVANSupInquiry")]
        public ZENNEVANSupInquiryResponseDto ZENNEVANSupInquiry(ZENNEVANSupInquiryRequestDto request)
        {
            ZENNEVANSupInquiryResponseDto response = new ZENNEVANSupInquiryResponseDto();
            response.Header = new ZENNEVANWebServiceHeader();
            response.ZENNEVANSupInquiryError = new List<CmcsError>();
            // Taken before the terminal and office fields are set below; it is passed to
            // validateWIP later.
            SessionContext context = webContext.ToSessionContext();
            string responseXml = string.Empty;
            string requestXml = string.Empty;
            // Filled by reference inside validateWIP and merged into appErrors right after,
            // together with that call's return value.
            AppErrors wipErrors = new AppErrors();
            try
            {                
                // Serialize the Request DTO with the request XML
                requestXml = GratisUtil.getSerializedXml(typeof(ZENNEVANSupInquiryRequestDto), (object)request);

                //Set the attributes like UserID and WorkstationID    
                webContext.UserId=request.Kiosk_Terminal_Id;            
                // The office comes from configuration, not from the request, so every kiosk call
                // is attributed to the same kiosk location.
                webContext.OfficeId = Constants.UtilSettings.KIOSKUserLocation;
                
                string ipAddress = "";
                // A value longer than 20 characters is cut to its first 19 (a 25-character string
                // keeps characters 0 to 18); shorter values are kept as is, and the workstation id
                // reuses the same value.
                webContext.IPAddress = ipAddress.Length>20?ipAddress.Substring(0,19):ipAddress;
                webContext.WorkstationId = webContext.IPAddress;

                //Log the UIC Master Details
                insertIntoUICMaster(requestXml);

                AppErrors appErrors = new AppErrors();

                // Validation errors are merged into appErrors; any error here skips all lookups
                // and goes straight to the error mapping below.
                appErrors.addAppErrors(validateRequestForSupplementInquiry(request));

                // Validations 
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    // Insert data into ActivitySystem table
                    insertDataIntoActivityTable(request);

                    // Supplement Inquiry 
                    int accountNbr = request.Header.Account_Nbr;
                    // Validation has already limited these header values in key mode (fleet 1 to
                    // 999, month 1 to 12, supplement 0 to 999), so the conversions to short fit
                    // for the key lookup.
                    short fleetNbr = System.Convert.ToInt16(request.Header.Fl_Nbr);
                    short fleetExpCcyy = System.Convert.ToInt16(request.Header.Fl_Exp_CcYy);
                    short fleetExpMM = System.Convert.ToInt16(request.Header.Fl_Exp_Mm);
                    short supType = System.Convert.ToInt16(request.Header.Sup_Nbr);
                    int invoiceNbr=request.Invoice_Nbr;
                    SupplementDto supplementDto= null;
                    // Invoice mode takes priority: a positive invoice number alone identifies the
                    // supplement, and the header keys are only used when no invoice number was
                    // sent.
                    if (invoiceNbr>0)
                    {
                        supplementDto=_iSupplementQueryService.getSupplement(invoiceNbr);
                    }else
                    {
                        supplementDto=_iSupplementQueryService.getSupplement(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMM, supType);
                    }                    
                    // A missing supplement adds the generic not-found error and stops all further
                    // checks; the response then carries only that error.
                    if (supplementDto == null)
                    {
                        //Generic - Record not found.
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1100));
                    }
                    else
                    {
                        // The keys are replaced by the stored supplement's values, so an
                        // invoice-mode request, whose header is all zero, still has real keys for
                        // the fleet, WIP and vehicle lookups below.
                        accountNbr = supplementDto.AccountNbr;
                        fleetNbr = supplementDto.FltNbr;
                        fleetExpCcyy = supplementDto.FltExpCcYy;
                        fleetExpMM = supplementDto.FltExpMm;
                        supType = supplementDto.SuppNbr;
                        // Stamps the supplement with the current time and the terminal id.
                        // ZENNEVANPayConfirm later depends on both stamps: a "C" supplement is
                        // only accepted when LastUpdTs is today, and a "P" supplement only when
                        // LastUpdUserId matches the terminal id.
                        updateSupplementDto(request, supplementDto);

                        // Only state "I" can go on to payment. Any other state adds GEN1405,
                        // filled with the state's description from the SUPPSTS code table in the
                        // user's language preference.
                        if (supplementDto.SuppStateInd != "I")
                        {
                            string suppStatus = _iCodeTableQueryService.getCodeTableDesc("SUPPSTS", supplementDto.SuppStateInd, webContext.UserLanguagePref);
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1405, new string[] { suppStatus }));
                        }
                        else
                        {
                            // The invoice is looked up by the supplement's invoice number, not by
                            // the request's, so both lookup modes end at the same invoice record.
                            EntInvoiceDto entInvoiceDto = _iEntInvoiceQueryService.fetchInvDtls(supplementDto.InvoiceNbrInd);

                            // An amount due of 0.00 or less means nothing is left to pay;
                            // IRPSUPP63 is added and the fleet, WIP and response steps are
                            // skipped.
                            if (entInvoiceDto.InvoiceAmtDueUsd <= 0.00m)
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPSUPP63));
                            }
                            else
                            {
                                // Bbusiness Validation checks
                                FleetDto fleetDto = _iFleetQueryService.getFleet(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMM);

                                // The trailer flag is set when the fleet's CMV type is restricted
                                // or its fleet type is trailer, both compared without case; a null
                                // fleet always sets it to false.
                                if (fleetDto != null && (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.RESTRICTED)
                                    || StringUtil.equalsIgnoreCase(fleetDto.FltType, FleetTypes.Trailer)))
                                {
                                    webContext.IsTrailerFleet = true;
                                }
                                else
                                {
                                    webContext.IsTrailerFleet = false;
                                }

                                // validateWIP reports errors two ways, through its return value
                                // and through the wipErrors reference, so both are merged to keep
                                // either kind.
                                appErrors.addAppErrors(_iWorkInProgressQueryService.validateWIP(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMM, supType, supplementDto.SuppStateInd,context, ref wipErrors));
                                appErrors.addAppErrors(wipErrors);
                                // The power-of-attorney check runs only when the base jurisdiction
                                // is not "ID" and a service provider account is set. A
                                // DateTime.MinValue expiration counts as no date; any other date
                                // before now adds GEN1388.
                                if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                                {
                                    if (webContext.SrvcProviderCan != 0)
                                    {
                                        DateTime dtPOAExpirationDate = fleetDto.PoaExpDt;
                                        if (dtPOAExpirationDate != DateTime.MinValue && dtPOAExpirationDate < DateTime.Now)
                                        {
                                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1388));
                                        }
                                    }
                                }
                                // Carrier needs to provide its EMail ID
                                if (StringUtil.isBlank(fleetDto.EMailID))
                                {
                                    // A blank fleet email adds GEN1389 whatever the earlier checks
                                    // found, so the carrier sees every problem in one response.
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1389));
                                }

                                // Response data is filled only when no error exists at this point.
                                // getResponseData can still add more entries, such as IRPVEH381
                                // for vehicles that need new plates.
                                if (Constants.AppUtil.extractErrors(appErrors) == null)
                                {
                                    // Get the ResponseDto data
                                    getResponseData(supplementDto, entInvoiceDto, ref appErrors, ref response);
                                }
                            }
                        }
                    }
                }

                // Runs when either errors or messages exist, so warnings and information entries
                // also reach the kiosk in the error list.
                if (Constants.AppUtil.extractErrors(appErrors) != null || Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    AppError[] appError = appErrors.getIrpError();
                    for (int index = 0; index < appError.Length; index++)
                    {
                        // The type is found by marker: "[E]" wins over "[W]", and anything else
                        // counts as information "I".
                        string errorType = appError[index].Message.Contains("[E]") ? "E" : appError[index].Message.Contains("[W]") ? "W" : "I";
                        // Messages are taken to have the form code, colon, text. For "ABC01: [E]
                        // Not found" the code is "ABC01", and the text after the first ']' is "Not
                        // found". If there is no ']', IndexOf returns -1, so the Substring starts
                        // at 0 and keeps the whole part.
                        string[] errorCodeAndMsg = appError[index].Message.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                        response.ZENNEVANSupInquiryError.Add(new CmcsError() { Error_Code = StringUtil.trimToEmpty(errorCodeAndMsg[0]), Error_Type = errorType, 
                            Error_Message = StringUtil.trimToEmpty(errorCodeAndMsg[1].Substring(errorCodeAndMsg[1].IndexOf(']') + 1)) });
                    }
                }

                // The final response, including the error list, is serialized so updateUICMaster
                // can store it next to the request XML.
                responseXml = GratisUtil.getSerializedXml(typeof(ZENNEVANSupInquiryResponseDto), (object)response);

            }
            catch (Exception exc)
            {
                // Any failure is rethrown wrapped with the method name; the finally block still
                // updates UIC master with whatever response and XML exist at that moment.
                throw new Exception("Exception in KioskQueryService.ZENNEVANSupInquiry(). Exception : " + exc, exc);
            }
            finally
            {
                // Runs on success and on exceptions, so every call that reached
                // insertIntoUICMaster gets its response and status written back.
                updateUICMaster(response, responseXml);
                // The session is abandoned after each call, so no state in webContext carries over
                // to the next kiosk request.
                _iSessionQueryService.sessionAbandon();
            }            
            return response;
        }

        /// <summary>
        /// This method will call the activityLogCommandService to insert the data, with this method does not add any error.
        /// </summary>
        /// <param name="request"></param>
        private void insertDataIntoActivityTable(ZENNEVANSupInquiryRequestDto request)
        {
            // The activity row records the header values exactly as sent, not the supplement's
            // stored keys. In invoice mode, validation requires those header fields to be zero or
            // less.
            try
            {
                ActivityLogDto activityLogDto = new ActivityLogDto();
                activityLogDto.AccountNo = request.Header.Account_Nbr;   // Carrier card acct number
                activityLogDto.FltNbr = request.Header.Fl_Nbr;                // Carrier card fleet number
                activityLogDto.FleetExpCcYy = request.Header.Fl_Exp_CcYy;       // Carrier card fleet card expire year
                activityLogDto.FltExpMm = request.Header.Fl_Exp_Mm;            // Carrier card fleet card expire month
                activityLogDto.SuppNo = request.Header.Sup_Nbr;               // Carrier card supplement number
                activityLogDto.ApplicationNbr = request.Invoice_Nbr;
                // AppType "I" and the activity code tell inquiry rows apart from the "KIOSK PAY
                // CONFIRM" rows written by insertDataIntoActivityTableForPayConfirm.
                activityLogDto.AppType = "I";
                activityLogDto.ActivityCode = "KIOSK SUPP INQUIRY";
                activityLogDto.FuelType = " ";
                activityLogDto.IpAddress = webContext.IPAddress;
                activityLogDto.OfficeId = webContext.OfficeId;
                activityLogDto.WorkStationId = webContext.WorkstationId;
                activityLogDto.UserId = webContext.UserId;
                activityLogDto.UserTimeStamp = DateTime.Now;
                activityLogDto.LastUpdTs = DateTime.Now;
                activityLogDto.LastUpdUserId = webContext.UserId;
                _iActivityLogCommandService.addActivityToLog(' ', activityLogDto);
            }
            catch (Exception exc)
            {
                throw;
            }
        }        
        
        /// <summary>
        /// Updates the row created by insertIntoUICMaster. Here the outcome is judged from the
        /// response's error list, which also holds warning and information entries.
        /// </summary>
        private void updateUICMaster(ZENNEVANSupInquiryResponseDto responseDto, string responseXml)
        {
            try
            {
                if (responseDto != null)
                {
                    uicMaster.ResponseXml = responseXml;
                    // The failure reason is the message of the first list entry, which may be a
                    // warning rather than an error; with an empty or null list the reason is null.
                    uicMaster.FailureReason = responseDto.ZENNEVANSupInquiryError != null && responseDto.ZENNEVANSupInquiryError.Count > 0 ? responseDto.ZENNEVANSupInquiryError[0].Error_Message : null;
                    // ReturnStatus is "1" when the response lists any entry and "0" when it lists
                    // none.
                    uicMaster.ReturnStatus = responseDto.ZENNEVANSupInquiryError != null && responseDto.ZENNEVANSupInquiryError.Count > 0 ? "1" : "0";
                    uicMaster.WorkStation = webContext.WorkstationId;
                    _iUICMasterCommandService.UpdateUICMaster(uicMaster);
                }
            }
            catch (Exception exc)
            {
                throw;
            }
        }

        /// <summary>
        /// Replaces the uicMaster field with a new KIOSK record built from the request XML and the
        /// webContext terminal, workstation and office, so the later update writes to this same
        /// object.
        /// </summary>
        private void insertIntoUICMaster(string requestXml)
        {
            try
            {
                uicMaster = new UICMasterDto()
                {
                    InterfaceType = "KIOSK",
                    RequestXml = requestXml,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = webContext.UserId,
                    WorkStation = webContext.WorkstationId,
                    OfficeId = webContext.OfficeId
                };
                // Runs before validation in the inquiry; any failure here is rethrown and ends the
                // call.
                _iUICMasterCommandService.InsertUICMaster(uicMaster);
            }
            catch (Exception exc)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to get the data for the data members of ZENNEVANSupInquiryResponseDto
        /// </summary>
        /// <param name="supplementDto"></param>
        /// <param name="entInvoiceDto"></param>
        /// <param name="errors"></param>
        /// <param name="responseDto"></param>
        private ZENNEVANSupInquiryResponseDto getResponseData(SupplementDto supplementDto, EntInvoiceDto entInvoiceDto, ref AppErrors errors, ref ZENNEVANSupInquiryResponseDto responseDto)
        {            
            // Collects errors found while filtering vehicles. They are merged into the caller's
            // errors only at the end, so an exception part-way through leaves the caller's errors
            // untouched.
            AppErrors appErrors = new AppErrors();
            try
            {
                // Fetches every vehicle on the supplement; the valid and new-plate lists below are
                // both derived from this one array.
                VehicleSupplementDto[] vehicleSuppDto = _iVehicleQueryService.fetchVehicleSuppDetails(supplementDto.AccountNbr, supplementDto.FltNbr,
                    supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
                EntClientDto entClientDto = _iEntCustomerQueryService.getEntClientDtoByCan(supplementDto.AccountNbr);

                SessionContext context = webContext.ToSessionContext();

                responseDto.Header = new Utility.Standard.Dto.UIC.ZENNEVANWebServiceHeader();
                responseDto.Header.Account_Nbr = supplementDto.AccountNbr;
                responseDto.Header.Fl_Exp_CcYy = supplementDto.FltExpCcYy;
                responseDto.Header.Fl_Exp_Mm = supplementDto.FltExpMm;
                responseDto.Header.Fl_Nbr = supplementDto.FltNbr;
                responseDto.Header.Sup_Nbr = supplementDto.SuppNbr;

                responseDto.Invoice_Nbr = supplementDto.InvoiceNbrInd;
                responseDto.Payment_Amt = entInvoiceDto.InvoiceAmtDueUsd;
                // The total counts every vehicle, including service types that the valid count
                // leaves out.
                responseDto.Total_Vehicle_Count = vehicleSuppDto.Length;

                List<VehicleSupplementDto> listValidVehicleDto = new List<VehicleSupplementDto>();
                List<VehicleSupplementDto> listNewPlateReqVehicleDto = new List<VehicleSupplementDto>();

                // Vehicles with service type AXF, VCF or DEV never count as valid; the comparison
                // ignores case.
                listValidVehicleDto = vehicleSuppDto.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcTypeInd, "AXF", "VCF", "DEV")).ToList();
                // The new-plate list is built from all vehicles, before the service-type filter,
                // so an AXF vehicle flagged for a new plate still sets New_Plate_Required.
                listNewPlateReqVehicleDto = vehicleSuppDto.Where(x => StringUtil.equalsIgnoreCase(x.NewPlateF, "Y")).Select(x => x).ToList();
                
                // With no valid vehicle the document, USDOT and registrant checks are skipped and
                // the valid count stays 0.
                if (listValidVehicleDto.Count > 0)
                {
                    // Vehicles needing a new plate are removed first, so the document check below
                    // only runs for vehicles that could receive credentials now.
                    listValidVehicleDto.RemoveAll(x => StringUtil.equalsIgnoreCase(x.NewPlateF, "Y"));
                    listValidVehicleDto.RemoveAll(a =>
                    {
                        // A vehicle is removed when checkForDocuments returns false for its VEH
                        // credential documents; errors from the check collect in appErrors through
                        // the reference.
                        bool plateDeco = !_iDocumentTrackingQueryService.checkForDocuments(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.SuppNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, "VEH", supplementDto.SuppTypeInd, RequiredDocumentStatus.CREDENTIALS, context, ref appErrors, batchBillingAndCredential: false, a.VehID, false, 0);
                        return plateDeco;
                    }
                    );
                    // A new CredencialAssignment is resolved and initialised with the context
                    // before the USDOT check, which works on the vehicles still in the list.
                    CredencialAssignment credencialAssignment = _iUnityContainer.Resolve<CredencialAssignment>();
                    credencialAssignment.Init(context);
                    // The USDOT check only adds errors; it does not remove vehicles from the list.
                    appErrors.addAppErrors(credencialAssignment.checkIfUSDOTSafeFromCVIEW(context, listValidVehicleDto.ToArray()));

                    // A vehicle stays when the CVIEW Prism setting is "N". Otherwise it stays only
                    // if its registrant was CVIEW-checked today and the stored CVIEW errors give
                    // no errors for the driver safety page.
                    listValidVehicleDto.RemoveAll(a =>
                    {
                        RegistrantDto registrantDto = _iVehicleQueryService.fetchRegistrantDetails(a.RegId); ;
                    
                        // Driver Safety Web
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsCVIEWPrismAvailable, "N") || 
                        (registrantDto.CviewCheckDt.Date == DateTime.Today.Date &&
                        Constants.AppUtil.extractErrors(_iIRPCViewQueryService.getCviewErrorsFromRegDto(registrantDto.CviewError, Utility.Standard.Util.ControllerConstants.DisplayPage.DriverSafetyCheckPage, webContext.ToSessionContext())) == null))
                            return false;
                        return true;
                    }
                    );
                }
                // Any vehicle needing a new plate adds IRPVEH381 and sets the flag to "Y";
                // otherwise the flag is "N".
                if (listNewPlateReqVehicleDto.Count > 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH381));
                    responseDto.New_Plate_Required = "Y";
                }
                else
                {
                    responseDto.New_Plate_Required = "N";
                }

                // Worked example: 5 vehicles, 1 of type DEV, 1 needing a new plate and 1 failing
                // the document check leave a valid count of 2, provided both remaining vehicles
                // pass the registrant check; the total count stays 5.
                responseDto.Valid_Vehicle_Count = listValidVehicleDto.Count;
                // TransID reads the UID of the UIC master record created at the start of this
                // call.
                responseDto.TransID = uicMaster.UID;
                // Registration type "I" builds an individual name from first, last, middle and
                // suffix; any other type uses the business name.
                responseDto.Customer_Name = StringUtil.equalsIgnoreCase(entClientDto.regType, "I") 
                    ? Constants.AppUtil.getIndividualCustomerName(entClientDto.bussClient.FirstName, entClientDto.bussClient.LastName, entClientDto.bussClient.MiddleName, entClientDto.bussClient.NameSuffix) : entClientDto.bussClient.BussName;
                
                // The local errors reach the caller only through this merge into the errors
                // reference.
                errors.addAppErrors(appErrors);
            }
            catch (Exception exc)
            {
                throw;
            }
            return responseDto;
        }

        /// <summary>
        /// Validates the supplement inquiry request.
        /// </summary>
        /// <param name="request"></param>
        private AppErrors validateRequestForSupplementInquiry(ZENNEVANSupInquiryRequestDto request)
        {
            // Checks are independent and all collect into one AppErrors, so a request can get
            // several errors at once.
            AppErrors errors = new AppErrors();
            try
            {
                // The terminal id is required and may be at most 6 characters after trimming; it
                // later becomes the user id on every row written for the request.
                if (StringUtil.isBlank(request.Kiosk_Terminal_Id))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", new string[] { "Kiosk_Terminal_Id" }));
                }
                else if (StringUtil.trimToEmpty(request.Kiosk_Terminal_Id).Length > 6)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTINV04, new string[] { "Kiosk_Terminal_Id", "6" }));
                }

                // A default Request_ts counts as not sent.
                if (request.Request_ts == DateTime.MinValue)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", new string[] { "Request_ts" }));
                }

                // Two request modes. With no positive invoice number every header key must lie
                // within its range: account 1 to 999999999, fleet 1 to 999, year between the
                // configured MinYear and MaxYear, month 1 to 12, supplement 0 to 999.
                if (request.Invoice_Nbr <= 0)
                {
                    // Account Number
                    if (request.Header.Account_Nbr < 1 || request.Header.Account_Nbr > 999999999)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { "Account_Nbr", "1", "999999999" }));
                    }
                    // Fleet Number
                    if (request.Header.Fl_Nbr < 1 || request.Header.Fl_Nbr > 999)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { "Account_Nbr", "1", "999" }));
                    }
                    // Fleet Expiration year
                    if (request.Header.Fl_Exp_CcYy < StringUtil.ConvertToShort(Constants.UtilSettings.MinYear) || request.Header.Fl_Exp_CcYy > StringUtil.ConvertToShort(Constants.UtilSettings.MaxYear))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { "Fl_Exp_CcYy", Constants.UtilSettings.MinYear, Constants.UtilSettings.MaxYear }));
                    }
                    // Fleet Expiration Month
                    if (request.Header.Fl_Exp_Mm < 1 || request.Header.Fl_Exp_Mm > 12)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { "Fl_Exp_Mm", "1", "12" }));
                    }
                    // Supplement Number
                    if (request.Header.Sup_Nbr < 0 || request.Header.Sup_Nbr > 999)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { "Sup_Nbr", "0", "999" }));
                    }
                }
                else if (request.Invoice_Nbr >0)
                {
                    //Invoice Number
                    if (request.Invoice_Nbr < 1 || request.Invoice_Nbr > 999999999)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { "Invoice_Nbr", "1", "999999999" }));
                    }
                    // If either one of them is > 0 then the other fields in the header should be 0 else throw exception
                    if(!(request.Header.Account_Nbr <= 0 && request.Header.Fl_Exp_CcYy <= 0 && request.Header.Fl_Exp_Mm <= 0 && request.Header.Fl_Nbr <= 0) || request.Header.Sup_Nbr > 0)
                    {
                        // In invoice mode the header must be blank. Any positive account, year,
                        // month or fleet, or a supplement number above 0, adds GEN1404. Example:
                        // Invoice_Nbr 12345 with Fl_Nbr 3 is rejected.
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1404));
                    }
                }
            }
            catch (Exception exc)
            {
                throw;
            }            
            return errors;
        }        

        /// <summary>
        /// for ZENNEVANSupInquiry method
        /// </summary>
        /// <param name="errors"></param>
        private void callKIOSKPostPayment(ref AppErrors errors, DateTime recieptDate)
        {
            // Posts the payment for the first invoice held in webContext.InvoiceNbrs, so that list
            // and the account keys must already be set in webContext.
            SessionContext context = webContext.ToSessionContext();

            RequestDto requestDto = setRequestparameter(recieptDate);
            // Finds the cart invoice-payment record for that invoice; its financial transaction id
            // and payment reference feed the post and the web payment row.
            MvInvPayDto mvInvPayDto = _iCartQueryService.getMvInvPayDtoByInvId(webContext.InvoiceNbrs[0]);

            // The post may update the context's session and transaction numbers, which are copied
            // back into webContext right after.
            _iPaymentCommandService.doPostPayment(context, webContext.InvoiceNbrs[0], StringUtil.ConvertToInt(mvInvPayDto.FinTransId), -1, false);

            // Copying these back keeps webContext in step with the session and transaction numbers
            // the post left in the context.
            webContext.SessionNbr = context.SessionNbr;
            webContext.TransectionId = context.TransectionId;

            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

            List<MvFinPayMethodDto> finPayDtos = _iIRPUICPaymentQueryService.getMvFinPayDtos(supplementDto.FinancialTrans);
            // The web payment amount is the sum of all payment method amounts recorded for the
            // supplement's financial transaction, for example 100.00 plus 25.50 gives 125.50.
            decimal sum = finPayDtos.Sum(x => x.PayAmt);

            string carrierName = string.Empty;
            //Get Carrier
            EntClientDto entity = _iEntCustomerQueryService.getEntClientDtoByCan(webContext.AccountNumber);
            // The carrier name is the trimmed business name when present. Otherwise it is first,
            // middle, last and suffix joined by single spaces. With no client found it stays
            // empty.
            if (entity != null)
            {
                if (StringUtil.isNotBlank(entity.bussClient.BussName))
                    carrierName = entity.bussClient.BussName.Trim();
                else
                    carrierName = entity.bussClient.FirstName + " " + entity.bussClient.MiddleName + " " + entity.bussClient.LastName + " " +
                        entity.bussClient.NameSuffix;
            }
            DateTime sendTs = DateTime.Now;
            // The web payment row is written only when the errors passed in hold no error.
            if (Constants.AppUtil.extractErrors(errors) == null)
            {
                //Insert OPR00002 -- Add MvWebPayDto
                MvWebPayDto mvWebPayDto = new MvWebPayDto();
                // The web payment row is tied to the kiosk's confirmation number through Auth and
                // to the cart record through PayRefId, and is stored with pay status "P".
                mvWebPayDto.Auth = webContext.LNPSPayRefId.ToString();
                mvWebPayDto.PayAmt = sum;
                mvWebPayDto.PayType = string.Empty;
                mvWebPayDto.PayStatInd = "P";
                mvWebPayDto.CcMaskNbr = string.Empty;
                mvWebPayDto.PayRefId = mvInvPayDto.PayRefId;
                mvWebPayDto.BusinessCode = webContext.OfficeId;
                mvWebPayDto.CarrierName = carrierName;
                mvWebPayDto.CreateTs = sendTs;
                mvWebPayDto.CreateUserid = webContext.UserId;
                mvWebPayDto.SendTs = sendTs;
                mvWebPayDto.OfficeId = webContext.OfficeId;
                mvWebPayDto.LastUpdUserid = webContext.UserId;
                mvWebPayDto.LastUpdTs = sendTs;
                mvWebPayDto.WorkstationId = webContext.WorkstationId;
                _iIRPUICPaymentCommandService.insertMvWebPay(mvWebPayDto);
            }
        }

        /// <summary>
        /// Adds errors to the AppErrors passed in and returns that same object, so callers can
        /// chain or reassign the result.
        /// </summary>
        private AppErrors InitPaymentPageValidation(AppErrors errors, SupplementDto supplementDto)
        {
            // For supplement types other than EOD, EOU and AUD it checks that an invoice exists
            // and was not already put through a cart today; those three types get only a date
            // check instead.
            if (!StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "EOD", "EOU", "AUD"))
            {
                //Validation 1
                EntInvoiceDto entInvoiceDto = _iEntInvoiceQueryService.fetchInvDtls(supplementDto.InvoiceNbrInd);
                if (entInvoiceDto == null || entInvoiceDto.getInvoiceNo() < 1)
                {
                    errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY44)));
                }

                // A cart record whose receipt date is today adds GENPAY01, which stops a second
                // payment of the same invoice on the same day.
                if (entInvoiceDto != null && entInvoiceDto.getInvoiceNo() > 1)
                {
                    MvCartInvPayDto mvCartInvPayDto = _iCartQueryService.getMvCartInvPayDtobyInvId(entInvoiceDto.InvoiceNo);
                    if (mvCartInvPayDto != null && mvCartInvPayDto.RectDt.Date.Equals(DateTime.Today.Date))
                    {
                        errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("GENPAY01")));
                    }
                }
            }
            else
            {
                DateTime todayDate = DateTime.Now;
                DateTime validCorrDate = StringUtil.ConvertToDateTime("01/01/" + 1900.ToString());
                if (todayDate < validCorrDate.Date)
                {
                    errors.addAppError(new AppError(string.Empty, Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR40), string.Empty));
                }
            }
            return errors;
        }

        private void setFeeVariableInitPayment(SupplementDto supplementDto, InitPaymentVM model, ref AppErrors errors, bool IsErrorCorr, bool IsAudit)
        {
        }

        /// <summary>
        /// for ZENNEVANSupInquiry method
        /// </summary>
        /// <param name="isTransactionPaid"></param>
        /// <param name="payButton"></param>
        /// <param name="depInvId"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        private int addToCart(bool isTransactionPaid, PayButton payButton, int depInvId, ref InitPaymentVM model)
        {
            // Returns 0 without creating a cart when the button is PRINT or the transaction is
            // already paid; otherwise the cart id comes from initPayment for the model's invoice.
            AppErrors errors = new AppErrors();
            int cartId = 0;
            if (!(payButton == PayButton.PRINT))
            {
                if (!isTransactionPaid)
                {
                    bool isPaidFullAmt = false;
                    int supNbrInd = model.invoiceNbr;
                    // isPaidFullAmt is filled by initPayment but not read afterwards in this
                    // method.
                    cartId = _iPaymentQueryService.initPayment(payButton, ref isPaidFullAmt, supNbrInd, depInvId, webContext.ToSessionContext());

                }
            }
            return cartId;
        }

        /// <summary>
        /// for ZENNEVANPayConfirm method: checks the supplement's invoice can be paid (not already
        /// paid today; error corrections by date), sets the fee values and adds the invoice to a new
        /// cart. Returns the cart id, 0 when nothing was added.
        /// </summary>
        private int callKIOSKInitPayment(SupplementDto supplementDto, ref AppErrors errors, ref bool isErrorCorr, ref bool lBFeeAssessmentResult)
        {
            int cartId = 0;
            InitPaymentVM model = new InitPaymentVM();
            // EOD and EOU count as error corrections and AUD as an audit; the caller receives the
            // error-correction flag through the reference.
            isErrorCorr = StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "EOD", "EOU");
            bool isAudit = StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD");

            // The returned AppErrors replaces the caller's reference, so later checks see every
            // validation error.
            errors = InitPaymentPageValidation(errors, supplementDto);
            if (Constants.AppUtil.extractErrors(errors) == null)
            {
                model.invoiceNbr = supplementDto.InvoiceNbrInd;
                setFeeVariableInitPayment(supplementDto, model, ref errors, isErrorCorr, isAudit);
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    // lBFeeAssessmentResult becomes true only when validation and fee setting both
                    // end without errors, just before the cart is created.
                    lBFeeAssessmentResult = true;
                    cartId = addToCart(false, PayButton.OK, 0, ref model);
                }
            }
            return cartId;
        }

        /// <summary>
        /// Payment confirmation. It validates the request, records it in UIC master, sets the kiosk
        /// user, and checks that the paid amount matches the invoice amount due. The supplement
        /// state then decides the work: "C" returns the already-completed result, "I" creates a
        /// cart and pays it, and "P" assigns credentials. Errors in a "C" or "I" run trigger a
        /// back-out and cart cleanup. On success the response lists cab card print data.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.HttpGet]
        [Microsoft.AspNetCore.Mvc.Route("ZENNEVANPayConfirm")]
        public ZENNEVANPayConfirmResponseDto ZENNEVANPayConfirm(ZENNEVANPayConfirmRequestDto request)
        {
            ZENNEVANPayConfirmResponseDto response = new ZENNEVANPayConfirmResponseDto();
            response.Header = new Utility.Standard.Dto.UIC.ZENNEVANWebServiceHeader();
            response.ZENNEVANPayConfirmError = new List<CmcsError>();
            // Snapshot taken before the kiosk fields are set; it is the context given to
            // validateUserInfo and to the back-out.
            SessionContext context = webContext.ToSessionContext();
            string responseXml = string.Empty;
            string requestXml = string.Empty;

            // Receipt date for the payment helpers, taken once so that cart payment and credential
            // assignment use the same value.
            DateTime recieptDate = StringUtil.ConvertToDateTime(DateTime.Now);
            bool isErrorCorr = false;
            bool lBFeeAssessmentResult = false;
            // True means a failure may be rolled back. Only the "P" branch sets it false, because
            // credential assignment follows a payment that already went through.
            bool flagBackOut = true;
            // Set on any error or exception; it blocks the success response and, together with
            // flagBackOut, starts the back-out.
            bool errorFlag = false;
            decimal paymentAmt = 0.0m;
            AppErrors errors = new AppErrors();
            try
            {
                // Serialize the Request DTO with the request XML
                requestXml = GratisUtil.getSerializedXml(typeof(ZENNEVANPayConfirmRequestDto), (object)request);

                //Set the attributes like UserID and WorkstationID    
                webContext.UserId = request.Kiosk_Terminal_Id;
                webContext.OfficeId = Constants.UtilSettings.KIOSKUserLocation;
                // The kiosk web user flag travels to the payment services through
                // setRequestparameter.
                webContext.IsKIOSKWebUser = true;

                string ipAddress = "";
                webContext.IPAddress = ipAddress.Length>20?ipAddress.Substring(0,19):ipAddress;
                webContext.WorkstationId = webContext.IPAddress;
                
                // Validations 
                errors.addAppErrors(validateRequestForPayConfirm(request));
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    // Unlike the inquiry, the UIC master row is inserted only after request
                    // validation passes; a rejected request updates the default uicMaster instance
                    // instead.
                    insertIntoUICMasterForPayConfirm(requestXml);
                    string kioskUserId = Constants.UtilSettings.KIOSKUserId;
                    // The configured kiosk user supplies the mainframe user id for the session; if
                    // that user is not found the id is left unchanged, and validateUserInfo then
                    // decides whether the call may go on.
                    MvUserDto mvUserDto = _iMvUserQueryService.getMvUserDto(kioskUserId);
                    if (mvUserDto != null)
                    {
                        webContext.MainFrameUserId = mvUserDto.MainframeUserId;
                    }
                    errors.addAppErrors(_iMvUserQueryService.validateUserInfo(context));

                    if ( Constants.AppUtil.extractErrors(errors) == null)
                    {
                        // Insert data into ActivitySystem table
                        insertDataIntoActivityTableForPayConfirm(request);

                        int accountNbr = request.Header.Account_Nbr;
                        short fleetNbr = System.Convert.ToInt16(request.Header.Fl_Nbr);
                        short fleetExpCcyy = System.Convert.ToInt16(request.Header.Fl_Exp_CcYy);
                        short fleetExpMM = System.Convert.ToInt16(request.Header.Fl_Exp_Mm);
                        short supType = System.Convert.ToInt16(request.Header.Sup_Nbr);
                        int invoiceNbr = request.Invoice_Nbr;
                        // The kiosk confirmation number becomes the payment reference that
                        // setRequestparameter and the web payment row use later.
                        webContext.LNPSPayRefId = request.Confirmation_Nbr.ToString();
                        paymentAmt = request.Payment_Amt;
                        SupplementDto supplementDto = null;
                        if (invoiceNbr > 0)
                        {
                            supplementDto = _iSupplementQueryService.getSupplement(invoiceNbr);
                        }
                        else
                        {
                            supplementDto = _iSupplementQueryService.getSupplement(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMM, supType);
                        }
                        if (supplementDto == null)
                        {
                            //Generic - Record not found.
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1100));
                        }
                        else
                        {
                            EntInvoiceDto entInvoiceDto = _iEntInvoiceQueryService.fetchInvDtls(supplementDto.InvoiceNbrInd);
                            // The paid amount must equal the amount due exactly, for example
                            // 150.00 due and 149.99 paid adds IRPPAY71. Decimal equality ignores
                            // trailing zeros, so 150 equals 150.00. A missing invoice skips this
                            // check.
                            if (entInvoiceDto != null && entInvoiceDto.InvoiceAmtDueUsd != request.Payment_Amt)
                            {
                                errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY71));
                            }
                            else
                            {
                                try
                                {
                                    // The stored supplement keys are written to webContext and to
                                    // the locals together; every payment helper and the response
                                    // builder read them from webContext.
                                    webContext.AccountNumber = accountNbr = supplementDto.AccountNbr;
                                    webContext.FleetNumber = fleetNbr = supplementDto.FltNbr;
                                    webContext.FleetExpCcYy = fleetExpCcyy = supplementDto.FltExpCcYy;
                                    webContext.FleetExpMm = fleetExpMM = supplementDto.FltExpMm;
                                    webContext.SupplementNbr = supType = supplementDto.SuppNbr;
                                    invoiceNbr = supplementDto.InvoiceNbrInd;

                                    List<int> invoiceNbrs = new List<int>() { invoiceNbr };
                                    // A one-item invoice list, because the kiosk pays a single
                                    // supplement invoice per call.
                                    webContext.InvoiceNbrs = invoiceNbrs;
                                    webContext.Invoicenumber = invoiceNbr;
                                    webContext.SessionNbr = supplementDto.SessionNbr;

                                    // Validation 2.Supplement state ind should be in C|I|P
                                    if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppStateInd, "C"))
                                    {
                                        // validation-2 check for payment
                                        //If INvoice paid for complete supplement
                                        if (supplementDto.LastUpdTs.Date == DateTime.Now.Date)
                                        {
                                            // State "C" on the same day that the inquiry last
                                            // stamped the supplement is treated as already paid
                                            // and the cab card response is built. A "C" last
                                            // updated on another day adds GEN1416 with the state's
                                            // description.
                                            getZENNEVANPayConfirmResponseDto(response);
                                        }
                                        else
                                        {
                                            // The state description is the value of the last
                                            // SuppStatus entry whose key matches; with no match
                                            // the placeholder gets null.
                                            errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1416),
                                            Constants.SuppStatus.Where(x => x.Key == supplementDto.SuppStateInd).Select(x => x.Value).LastOrDefault()
                                            )));
                                        }
                                    }
                                    else if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppStateInd, "I"))
                                    {
                                        // State "I": the invoice goes into a new cart, and cart
                                        // payment runs only when no errors exist and a cart id
                                        // above 0 came back.
                                        int cartId = callKIOSKInitPayment(supplementDto, ref errors, ref isErrorCorr, ref lBFeeAssessmentResult);
                                        flagBackOut = true;
                                        webContext.CartId = cartId;
                                        if (Constants.AppUtil.extractErrors(errors) == null)
                                        {
                                            if (cartId > 0)
                                            {
                                                // Cart payment replaces the errors reference with
                                                // the payment service's own errors, so the checks
                                                // below judge its result.
                                                callKIOSKCartPayment(ref errors, recieptDate);
                                            }
                                        }
                                    }
                                    else if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppStateInd, "P"))
                                    {
                                        // State "P" turns off the back-out, so errors from
                                        // credential assignment do not undo the payment.
                                        flagBackOut = false;
                                        // Credentials are assigned only when the supplement was
                                        // last updated by this same terminal id, compared after
                                        // upper-casing both values, which ties the call to the
                                        // inquiry made from that terminal. Otherwise GEN1416 is
                                        // added.
                                        if (supplementDto.LastUpdUserId.ToUpper() == webContext.UserId.ToUpper())
                                        {
                                            callKIOSKCredentialAssignment(ref errors, recieptDate);
                                        }
                                        else
                                        {
                                            errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1416),
                                            Constants.SuppStatus.Where(x => x.Key == supplementDto.SuppStateInd).Select(x => x.Value).LastOrDefault()
                                            )));
                                        }
                                    }
                                }                                                                
                                catch (Exception exc)
                                {
                                    errorFlag = true;                                    
                                    // errorFlag is set before rethrowing so that the finally block
                                    // below backs out, unless the state was "P".
                                    throw new Exception("Exception in KioskQueryService.ZENNEVANPayConfirm(). Exception : " + exc, exc);
                                }
                                finally
                                {
                                    // Errors collected without an exception also count as failure
                                    // and trigger the back-out.
                                    if (Constants.AppUtil.extractErrors(errors) != null)
                                    {
                                        // rollback in any case of errors
                                        errorFlag = true;
                                    }
                                    // A supplement state not handled above adds no error and keeps
                                    // flagBackOut true, so nothing is rolled back and the success
                                    // response is built later.
                                    if ( errorFlag && flagBackOut)
                                    {
                                        // Backs out the micro payment process for the base
                                        // jurisdiction, then copies the context back into
                                        // webContext and cleans up the cart for the current
                                        // invoice number.
                                        _iIrpTransLogCommandService.backOut(0, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, context, string.Empty, Constants.UtilSettings.BaseJuris,
                                        new Hashtable(), false);
                                        webContext.FromSessionContextVO(context);
                                        _iIRPUICPaymentCommandService.cartCleanup(webContext.Invoicenumber);
                                    }                                    
                                }                                
                            }                        
                        }
                    }
                }

                // Errors go into the response list and block the success response built below.
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    extractErrorMessage(errors, response, null);
                    errorFlag = true;
                }

                // Messages without errors still appear in the response list, next to the success
                // data.
                if (Constants.AppUtil.extractMessages(errors) != null && !errorFlag)
                {
                    extractErrorMessage(errors, response, null);
                }

                // The success response reads all keys from webContext, so it depends on the state
                // branch above having stored them.
                if (!errorFlag)
                {
                    getZENNEVANPayConfirmResponseDto(response);
                }

                responseXml = GratisUtil.getSerializedXml(typeof(ZENNEVANPayConfirmResponseDto), (object)response);

            }
            catch (Exception exc)
            {
                errorFlag = true;
                throw new Exception("Exception in KioskQueryService.ZENNEVANPayConfirm(). Exception : " + exc, exc);
            }
            finally
            {
                // Always runs; the outcome is judged from AppErrors, not from the response list,
                // so warnings alone do not mark the row as failed.
                updateUICMasterForPayConfirm(errors, responseXml);
                _iSessionQueryService.sessionAbandon();
            }           

            return response;          
        }

        /// <summary>
        /// Same record layout as insertIntoUICMaster; it replaces the uicMaster field so that
        /// updateUICMasterForPayConfirm writes to this row.
        /// </summary>
        private void insertIntoUICMasterForPayConfirm(string requestXml)
        {
            try
            {
                uicMaster = new UICMasterDto()
                {
                    InterfaceType = "KIOSK",
                    RequestXml = requestXml,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = webContext.UserId,
                    WorkStation = webContext.WorkstationId,
                    OfficeId = webContext.OfficeId
                };
                _iUICMasterCommandService.InsertUICMaster(uicMaster);
            }
            catch (Exception exc)
            {
                throw;
            }
        }

        /// <summary>
        /// Updates the last update timestamp and user of the supplement.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="supplementDto"></param>
        private void updateSupplementDto(ZENNEVANSupInquiryRequestDto request, SupplementDto supplementDto)
        {
            try
            {
                // The supplement's LastUpdTs and LastUpdUserId are set in memory and saved through
                // the DAO; ZENNEVANPayConfirm later compares both values against today and the
                // terminal id.
                supplementDto.LastUpdTs = DateTime.Now;
                supplementDto.LastUpdUserId = webContext.UserId;
                _supplementDao.updateSupplementFor(supplementDto);
            }
            catch (Exception exc)
            {
                throw;
            }
        }
        
        /// <summary>
        /// Checks the payment fields and the same two lookup modes as the inquiry, using resource
        /// labels instead of literal field names; all errors are collected rather than stopping at
        /// the first.
        /// </summary>
        private AppErrors validateRequestForPayConfirm(ZENNEVANPayConfirmRequestDto request)
        {            
            AppErrors errors = new AppErrors();
            try
            {   
                if (StringUtil.isBlank(request.Kiosk_Terminal_Id))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", new string[] { AppResources.lblKioskTerminalID }));
                }
                else if (StringUtil.trimToEmpty(request.Kiosk_Terminal_Id).Length > 6)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTINV04, new string[] { AppResources.lblKioskTerminalID, "6" }));
                }

                // The card mask may be at most 4 characters and the card type at most 5; the
                // lengths are taken untrimmed, unlike the terminal id.
                if (StringUtil.isBlank(request.CC_Mask_Nbr))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", new string[] { AppResources.lblCC_Mask_Nbr }));
                }
                else if (request.CC_Mask_Nbr.Length > 4)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTINV04, new string[] { AppResources.lblCC_Mask_Nbr, "4" }));
                }

                if (StringUtil.isBlank(request.Card_Type))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", new string[] { AppResources.lblCard_Type }));
                }
                else if (request.Card_Type.Length > 5)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTINV04, new string[] { AppResources.lblCard_Type, "5" }));
                }

                // The confirmation number may be at most 20 characters; it later becomes the
                // payment reference.
                if (StringUtil.isBlank(request.Confirmation_Nbr))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", new string[] { AppResources.lblConfirmation_Nbr }));
                }
                else if (request.Confirmation_Nbr.Length > 20)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTINV04, new string[] { AppResources.lblConfirmation_Nbr, "20" }));
                }

                // PayTransID and Payment_Amt must both be above zero; a payment of 0.00 is
                // rejected before any lookup.
                if (request.PayTransID <= 0)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", new string[] { AppResources.lblPayTransID }));
                }

                if (request.Payment_Amt <= decimal.Zero)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", new string[] { AppResources.lblPayment_Amt }));
                }
                
                // Key mode and invoice mode follow the same ranges as
                // validateRequestForSupplementInquiry: header keys within their ranges without an
                // invoice, a blank header with one.
                if (request.Invoice_Nbr <= 0)
                {
                    // Account Number
                    if (request.Header.Account_Nbr < 1 || request.Header.Account_Nbr > 999999999)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { AppResources.lblAccount_Nbr, "1", "999999999" }));
                    }
                    // Fleet Number
                    if (request.Header.Fl_Nbr < 1 || request.Header.Fl_Nbr > 999)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { AppResources.lblAccount_Nbr, "1", "999" }));
                    }
                    // Fleet Expiration year
                    if (request.Header.Fl_Exp_CcYy < StringUtil.ConvertToShort(Constants.UtilSettings.MinYear) || request.Header.Fl_Exp_CcYy > StringUtil.ConvertToShort(Constants.UtilSettings.MaxYear))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { AppResources.lblFl_Exp_CcYy, Constants.UtilSettings.MinYear, Constants.UtilSettings.MaxYear }));
                    }
                    // Fleet Expiration Month
                    if (request.Header.Fl_Exp_Mm < 1 || request.Header.Fl_Exp_Mm > 12)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { AppResources.lblFl_Exp_Mm, "1", "12" }));
                    }
                    // Supplement Number
                    if (request.Header.Sup_Nbr < 0 || request.Header.Sup_Nbr > 999)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { AppResources.lblSup_Nbr, "0", "999" }));
                    }                    
                }
                else if (request.Invoice_Nbr > 0)
                {
                    //Invoice Number
                    if (request.Invoice_Nbr < 1 || request.Invoice_Nbr > 999999999)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { AppResources.lblInvoice_Nbr, "1", "999999999" }));
                    }
                    // If either one of them is > 0 then the other fields in the header should be 0 else throw exception
                    if (!(request.Header.Account_Nbr <= 0 && request.Header.Fl_Exp_CcYy <= 0 && request.Header.Fl_Exp_Mm <= 0 && request.Header.Fl_Nbr <= 0) || request.Header.Sup_Nbr > 0)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1404));
                    }
                }
            }
            catch (Exception exc)
            {
                throw;
            }
            return errors;
        }

        /// <summary>
        /// This method will call the activityLogCommandService to insert the data, with this method does not add any error.
        /// </summary>
        /// <param name="request"></param>
        private void insertDataIntoActivityTableForPayConfirm(ZENNEVANPayConfirmRequestDto request)
        {
            try
            {
                ActivityLogDto activityLogDto = new ActivityLogDto();
                activityLogDto.AccountNo = request.Header.Account_Nbr;   // Carrier card acct number
                activityLogDto.FltNbr = request.Header.Fl_Nbr;                // Carrier card fleet number
                activityLogDto.FleetExpCcYy = request.Header.Fl_Exp_CcYy;       // Carrier card fleet card expire year
                activityLogDto.FltExpMm = request.Header.Fl_Exp_Mm;            // Carrier card fleet card expire month
                activityLogDto.SuppNo = request.Header.Sup_Nbr;               // Carrier card supplement number
                activityLogDto.ApplicationNbr = request.Invoice_Nbr;
                activityLogDto.AppType = "I";
                // The activity code tells these rows apart from inquiry rows; the header values
                // are logged as sent.
                activityLogDto.ActivityCode = "KIOSK PAY CONFIRM";
                activityLogDto.FuelType = " ";
                activityLogDto.IpAddress = webContext.IPAddress;
                activityLogDto.OfficeId = webContext.OfficeId;
                activityLogDto.WorkStationId = webContext.WorkstationId;
                activityLogDto.UserId = webContext.UserId;
                activityLogDto.UserTimeStamp = DateTime.Now;
                activityLogDto.LastUpdTs = DateTime.Now;
                activityLogDto.LastUpdUserId = webContext.UserId;
                _iActivityLogCommandService.addActivityToLog(' ', activityLogDto);
            }
            catch (Exception exc)
            {                
                throw;
            }
        }

        /// <summary>
        /// Method to get the data for the data members of ZENNEVANPayConfirmResponseDto
        /// </summary>
        /// <param name="responseDto"></param>
        private ZENNEVANPayConfirmResponseDto getZENNEVANPayConfirmResponseDto(ZENNEVANPayConfirmResponseDto responseDto)
        {
            // Counts vehicles that have no plate number or no cab card issue date; any such
            // vehicle makes SuccessFlag "N".
            int noprecollected = 0;
            int credentialAssign = 0;

            // The header is filled from webContext, which the state branch in ZENNEVANPayConfirm
            // set from the stored supplement.
            responseDto.Header.Account_Nbr = webContext.AccountNumber;
            responseDto.Header.Fl_Nbr = webContext.FleetNumber;
            responseDto.Header.Fl_Exp_CcYy = webContext.FleetExpCcYy;
            responseDto.Header.Fl_Exp_Mm = webContext.FleetExpMm;
            responseDto.Header.Sup_Nbr = webContext.SupplementNbr;

            credentialAssign = webContext.VehWithCredAssignSuccessfull;

            // The count is reset and the card list is recreated later, so a second call on the
            // same response rebuilds the data instead of adding duplicates.
            responseDto.Cabcard_Count = 0;
            responseDto.Payment_Amt = 0.0m;
            List<CmcsIrpCabCardPrint> cmcsIrpCabCardPrintList = new List<CmcsIrpCabCardPrint>();
            // The supplement is read again through the DAO, so a state or invoice change made by
            // cart payment or credential assignment is seen here.
            SupplementDto supplementDto = _supplementDao.searchSupplementsFor(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            EntInvoiceDto entInvoiceDto = _iEntInvoiceQueryService.fetchInvDtls(supplementDto.InvoiceNbrInd);
            List<MvFinPayMethodDto> finPayDtos = _iIRPUICPaymentQueryService.getMvFinPayDtos(supplementDto.FinancialTrans);
            FleetDto fleetDto = _fleetDao.fetchFleetDto(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);

            // webContext.InvoiceNbrs is reset to the invoice on the supplement as it is read now.
            List<int> invoiceNbrs = new List<int>() { entInvoiceDto.getInvoiceNo() };
            webContext.InvoiceNbrs = invoiceNbrs;

            responseDto.Invoice_Nbr = webContext.InvoiceNbrs[0];
            // The reported amount is the sum of the recorded payment methods for the supplement's
            // financial transaction, not the amount sent in the request.
            responseDto.Payment_Amt = finPayDtos.Sum(x => x.PayAmt);

            VehicleSupplementDto[] vehSuppDtos = _iVehicleQueryService.fetchVehicleSuppDetails(supplementDto.AccountNbr, supplementDto.FltNbr,
                    supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
            List<VehicleSupplementDto> listVehSuppDto = new List<VehicleSupplementDto>();

            // The same AXF, VCF and DEV exclusion as the inquiry, so excluded vehicles neither
            // print nor count as missing.
            vehSuppDtos = vehSuppDtos.Where(a=>!StringUtil.equalsIgnoreCaseOr(a.SrvcTypeInd, "AXF", "VCF", "DEV")).ToArray();

            Dictionary<int, CVIEWSingleUSDOTSearch> usdotCviewDto = new Dictionary<int, CVIEWSingleUSDOTSearch>();
            CredencialAssignment credencialAssignment = _iUnityContainer.Resolve<CredencialAssignment>();
            credencialAssignment.Init(webContext.ToSessionContext());
            // Fills usdotCviewDto, keyed by USDOT number, with CVIEW search results for the
            // remaining vehicles; the safety carrier fallback below reads it.
            credencialAssignment.populateCviewInformation(supplementDto, ref usdotCviewDto, vehSuppDtos.ToList(), webContext.ToSessionContext());
            responseDto.ZENNEVANCabCardPrint = new List<CmcsIrpCabCardPrint>();
            foreach (VehicleSupplementDto item in vehSuppDtos)
            {
                RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(item.RegId);
                // Only vehicles with a plate number and a set cab card issue date get a print
                // entry. Example: 4 vehicles with 1 lacking a plate give Cabcard_Count 3 and
                // SuccessFlag "N".
                if (StringUtil.isNotBlank(registrantDto.PlateNbr) && registrantDto.CabCardIssueDate != DateTime.MinValue)
                {
                    VehicleDto vehDto = _vehicleDao.getAllVehicleDetails(registrantDto.VehicleID);

                    CmcsIrpCabCardPrint cmcsIrpCabCardPrint = new CmcsIrpCabCardPrint();
                    cmcsIrpCabCardPrint.IRPVehicleID = registrantDto.getVehId();
                    cmcsIrpCabCardPrint.CabcardIssueDate = registrantDto.CabCardIssueDate;
                    // The expiration date is built from the fleet's expiration year, month and
                    // day.
                    cmcsIrpCabCardPrint.ExpirationDate = new DateTime(fleetDto.FltExpYear, fleetDto.FltExpMonth, fleetDto.FltExpDay);
                    // CarrierNumber and VIN both get the vehicle's VIN.
                    cmcsIrpCabCardPrint.CarrierNumber = cmcsIrpCabCardPrint.VIN = vehDto.VIN;
                    cmcsIrpCabCardPrint.VehicleYear = vehDto.getModelCcYy();
                    cmcsIrpCabCardPrint.VehicleMake = vehDto.ModelMakeInd;
                    cmcsIrpCabCardPrint.Seats = vehDto.Seats;
                    string fuelType = _iCodeTableQueryService.getCodeTableDesc("FUELTYPE", vehDto.FuelTypeInd, webContext.UserLanguagePref);
                    // VehicleType shows the FUELTYPE description, or the body style code when the
                    // description is empty; Fuel below falls back to the raw fuel code instead.
                    cmcsIrpCabCardPrint.VehicleType = (fuelType == string.Empty) ? vehDto.BodyStyleInd : fuelType;
                    cmcsIrpCabCardPrint.PlateNumber = registrantDto.PlateNbr;
                    cmcsIrpCabCardPrint.UnitNumber = registrantDto.UnitNo;
                    cmcsIrpCabCardPrint.DecalYear = StringUtil.ConvertToInt(registrantDto.StickerCcYy);
                    cmcsIrpCabCardPrint.DecalIndicator = item.StkrAssignF;
                    cmcsIrpCabCardPrint.Axles = vehDto.Axles.ToString();
                    cmcsIrpCabCardPrint.UnladenWeight = vehDto.UnladenWeight.ToString();
                    // The combined weight is computed per vehicle from its supplement keys and the
                    // registrant's weight group for the base jurisdiction.
                    cmcsIrpCabCardPrint.CombinedGVW = _iVehicleSupplementCommandSevice.getGVW(item.getAccountNo(), item.getFleetNo(), item.getFltExpCcYy(), item.getFltExpMm(),
                        item.getSupNo(), registrantDto.getWgtGrpNo(), Constants.UtilSettings.BaseJuris).ToString();
                    string fuelTypeDesc = _iCodeTableQueryService.getCodeTableDesc("FUELTYPE", vehDto.FuelTypeInd, webContext.UserLanguagePref);
                    cmcsIrpCabCardPrint.Fuel = (fuelTypeDesc == string.Empty) ? vehDto.FuelTypeInd : fuelTypeDesc;

                    // A USDOT address-change record for the registrant takes priority as the
                    // safety carrier address, paired with the registrant's owner name.
                    UsdotAddrChangeDto usdotAddrChangeDto = _usdotAddrChangeDao.getMcsIrUsdotAddrChangeDto(registrantDto.AccountNo, registrantDto.FlExpCcYy, registrantDto.FltExpMm,
                        registrantDto.FleetNo, registrantDto.SupNo, registrantDto.UsdotNo);

                    if (usdotAddrChangeDto != null)
                    {
                        cmcsIrpCabCardPrint.SafetyCarrier = registrantDto.OwnerName;
                        cmcsIrpCabCardPrint.SafetyCarrierAddress = usdotAddrChangeDto.AddrLine1;
                        cmcsIrpCabCardPrint.SafetyCarrierCity = usdotAddrChangeDto.City;
                        cmcsIrpCabCardPrint.SafetyCarrierState = usdotAddrChangeDto.Jur;
                        cmcsIrpCabCardPrint.SafetyCarrierPostalCode = usdotAddrChangeDto.Zip;
                    }
                    else
                    {
                        CVIEWSingleUSDOTSearch CviewMasterDto = null;
                        // Without an address change, the CVIEW result for the registrant's USDOT
                        // number is used when present.
                        if (usdotCviewDto.Count > 0 && usdotCviewDto.ContainsKey(registrantDto.UsdotNo))
                        {
                            CviewMasterDto = usdotCviewDto[registrantDto.UsdotNo];
                        }
                        // CVIEW mailing data fills the safety carrier only when the vehicle's safe
                        // flag is "N" and the search returned data; a "Y" flag or no data leaves
                        // all five fields empty.
                        if (StringUtil.equalsIgnoreCase(item.getSafeF(), "N") && CviewMasterDto != null 
                            && CviewMasterDto.CVIEWSingleUSDOTSearchData != null)
                        {
                            cmcsIrpCabCardPrint.SafetyCarrier = CviewMasterDto.CVIEWSingleUSDOTSearchData.Customer_Name;
                            cmcsIrpCabCardPrint.SafetyCarrierAddress = CviewMasterDto.CVIEWSingleUSDOTSearchData.Mailing_Address_1;
                            cmcsIrpCabCardPrint.SafetyCarrierCity = CviewMasterDto.CVIEWSingleUSDOTSearchData.Mailing_City;
                            cmcsIrpCabCardPrint.SafetyCarrierState = CviewMasterDto.CVIEWSingleUSDOTSearchData.Mailing_Jur;
                            cmcsIrpCabCardPrint.SafetyCarrierPostalCode = CviewMasterDto.CVIEWSingleUSDOTSearchData.Mailing_ZipCode;
                        }
                        else if (StringUtil.equalsIgnoreCase(item.getSafeF(), "Y"))
                        {
                            cmcsIrpCabCardPrint.SafetyCarrier = string.Empty;
                            cmcsIrpCabCardPrint.SafetyCarrierAddress = string.Empty;
                            cmcsIrpCabCardPrint.SafetyCarrierCity = string.Empty;
                            cmcsIrpCabCardPrint.SafetyCarrierState = string.Empty;
                            cmcsIrpCabCardPrint.SafetyCarrierPostalCode = string.Empty;
                        }
                        else
                        {
                            cmcsIrpCabCardPrint.SafetyCarrier = string.Empty;
                            cmcsIrpCabCardPrint.SafetyCarrierAddress = string.Empty;
                            cmcsIrpCabCardPrint.SafetyCarrierCity = string.Empty;
                            cmcsIrpCabCardPrint.SafetyCarrierState = string.Empty;
                            cmcsIrpCabCardPrint.SafetyCarrierPostalCode = string.Empty;
                        }
                    }  
                    // Both the physical ("P") and mailing ("M") addresses are fetched for the
                    // account and fleet; the mailing address is used and the physical one is only
                    // the fallback.
                    AddressDto physicalAddress = _iAddressQueryService.getAddress(webContext.AccountNumber, "P", AppType.IRP,
                        webContext.FleetNumber, webContext.FleetExpCcYy);
                    AddressDto businessAddress = _iAddressQueryService.getAddress(webContext.AccountNumber, "M", AppType.IRP,
                        webContext.FleetNumber, webContext.FleetExpCcYy);
                    if (businessAddress == null)
                        businessAddress = physicalAddress;
                    cmcsIrpCabCardPrint.MailingAddress1 = businessAddress.Line1 + (StringUtil.isNotBlank(businessAddress.Line2) ? ", " + businessAddress.Line2 : string.Empty);
                    cmcsIrpCabCardPrint.MailingCity = businessAddress.CityDesc;
                    cmcsIrpCabCardPrint.MailingState = businessAddress.JUR;
                    cmcsIrpCabCardPrint.MailingPostalCode = businessAddress.ZIP;

                    cmcsIrpCabCardPrint.USDOTNumber = registrantDto.UsdotNo.ToString();
                    cmcsIrpCabCardPrint.Registrant = fleetDto.RegistrantName;
                    // "Y" only when the CMV fleet type equals FleetTypes.Trailer exactly; this
                    // comparison is case-sensitive, unlike the trailer check in the inquiry.
                    cmcsIrpCabCardPrint.RestrictedType = (fleetDto.CMVFleetType == FleetTypes.Trailer) ? "Y" : "N";

                    responseDto.ZENNEVANCabCardPrint.Add(cmcsIrpCabCardPrint);
                    responseDto.Cabcard_Count++;
                }
                else
                {
                    noprecollected++;
                }
            }
            // "Y" only when every remaining vehicle produced a print entry; with no vehicles at
            // all it is also "Y".
            responseDto.SuccessFlag = noprecollected > 0? "N":"Y";
            return responseDto; 
        }

        /// <summary>
        /// for ZENNEVANPayConfirm method
        /// </summary>
        /// <param name="errors"></param>
        private void callKIOSKCartPayment(ref AppErrors errors, DateTime recieptDate)
        {            
            // The request is built entirely from webContext, so the keys, invoice list, cart id
            // and payment reference must already be stored there.
            RequestDto requestDto = setRequestparameter(recieptDate);

            ResponseDto responseDto = null;

            
            responseDto=_iIRPUICPaymentCommandService.DoKIOSKCartPayment(requestDto);
            if (responseDto != null)
            {
                // The caller's errors are replaced, not merged, by the payment result's errors;
                // with a null response they stay unchanged.
                errors = responseDto.AppErrors;
            }            
        }

        /// <summary>
        /// for ZENNEVANPayConfirm method
        /// </summary>
        /// <param name="errors"></param>
        private void callKIOSKCredentialAssignment(ref AppErrors errors, DateTime recieptDate)
        {
            // Builds the same webContext-based request as cart payment; the credential steps below
            // take the context instead.
            RequestDto requestDto = setRequestparameter(recieptDate);
            SessionContext context = webContext.ToSessionContext();

            Dictionary<SupplementDto, List<string>> credentialAssignmentResult = new Dictionary<SupplementDto, List<string>>();
            Tuple<string, string, string, string, string, string, string> messageType = new Tuple<string, string, string, string, string, string, string>
                    (string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            string copy = string.Empty;

            CredencialAssignment credencialAssignment = _iUnityContainer.Resolve<CredencialAssignment>();
            credencialAssignment.Init(context);
            // findSupplements runs first on one instance and gets the caller's errors; the
            // supplement is then read again to see its current state.
            credencialAssignment.findSupplements(context, errors);

            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy,
                webContext.FleetExpMm, webContext.SupplementNbr);
            // Documents and plates are assigned only when the current supplement is in state "C"
            // or "P"; a second CredencialAssignment instance does this work.
            if (supplementDto != null && StringUtil.equalsIgnoreCaseOr(supplementDto.SuppStateInd, "C", "P"))
            {
                CredencialAssignment credencialAssignment1 = _iUnityContainer.Resolve<CredencialAssignment>();
                credencialAssignment1.Init(context);
                errors.addAppErrors(credencialAssignment1.DoDocNPlate(ref credentialAssignmentResult, ref messageType, ref copy, context));
                // The report path, display page and title set by DoDocNPlate are copied from the
                // context into webContext so they outlive this call.
                webContext.ReportPath = context.ReportPath;
                webContext.DisplayPageInCredential = context.DisplayPageInCredential;
                webContext.ReportTitle = context.ReportTitle;
            }
        }

        /// <summary>
        /// Maps every AppError into the response whose argument is not null, preferring the
        /// pay-confirm response. Messages with one colon split into code and text; messages whose
        /// text holds more colons take the extra-part handling below.
        /// </summary>
        private void extractErrorMessage(AppErrors errors, ZENNEVANPayConfirmResponseDto payConfigResponseDto, ZENNEVANSupInquiryResponseDto supinquiryResponseDto)
        {
            int index;
            string errorType;
            AppError[] appError = errors.getIrpError();
            for (index = 0; index < appError.Length; index++)                
            {
                
                errorType = appError[index].Message.Contains("[E]") ? "E" : appError[index].Message.Contains("[W]") ? "W" : "I";
                string[] errorCodeAndMsg = appError[index].Message.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                // With more than two parts, the first part starting with "[E]", "[I]" or "[W]"
                // marks the text. The part before it is the code, and that part plus all later
                // parts, joined without colons, is the message. Example: "X1: [E] Time: 10" gives
                // code "X1" and message "[E] Time 10".
                if(errorCodeAndMsg.Count()>2)
                {
                    string para1 = string.Empty;
                    string para2 = string.Empty;
                    for (int paracount = 0; paracount < errorCodeAndMsg.Count(); paracount++)
                    {
                        // Each part is trimmed before its first three characters are compared, so
                        // leading spaces after the colon do not hide the marker.
                        if (StringUtil.equalsIgnoreCaseOr(errorCodeAndMsg[paracount].Trim().Substring(0, 3), "[E]", "[I]", "[W]"))
                        {
                            para1 = StringUtil.trimToEmpty(errorCodeAndMsg[paracount - 1]);
                            while (paracount < errorCodeAndMsg.Count())
                            {
                                // Joins the remaining parts without the colons removed by the
                                // split; the marker stays at the start of the text.
                                para2 += errorCodeAndMsg[paracount++];
                            }
                            if (payConfigResponseDto != null)
                                payConfigResponseDto.ZENNEVANPayConfirmError.Add(new CmcsError() { Error_Code = StringUtil.trimToEmpty(para1),
                                    Error_Type = errorType, Error_Message = StringUtil.trimToEmpty(para2) });
                            else if (supinquiryResponseDto != null)
                                supinquiryResponseDto.ZENNEVANSupInquiryError.Add(new CmcsError() { Error_Code = StringUtil.trimToEmpty(para1),
                                    Error_Type = errorType, Error_Message = StringUtil.trimToEmpty(para2) });
                            break;
                        }
                    }                    
                }
                else
                {
                    // The plain case matches the inquiry's mapping: code before the colon, and
                    // text after the first ']' of the second part.
                    if (payConfigResponseDto != null)
                        payConfigResponseDto.ZENNEVANPayConfirmError.Add(new CmcsError() { Error_Code = StringUtil.trimToEmpty(errorCodeAndMsg[0]), 
                            Error_Type = errorType, Error_Message = StringUtil.trimToEmpty(errorCodeAndMsg[1].Substring(errorCodeAndMsg[1].IndexOf(']') + 1)) });
                    else if (supinquiryResponseDto != null)
                        supinquiryResponseDto.ZENNEVANSupInquiryError.Add(new CmcsError() { Error_Code = StringUtil.trimToEmpty(errorCodeAndMsg[0]), 
                            Error_Type = errorType, Error_Message = StringUtil.trimToEmpty(errorCodeAndMsg[1].Substring(errorCodeAndMsg[1].IndexOf(']') + 1)) });
                }
            }            
        }

        /// <summary>
        /// Judges the outcome from AppErrors rather than the response list, so warnings or
        /// information alone leave the status at "0".
        /// </summary>
        private void updateUICMasterForPayConfirm(AppErrors appErrors, string responseXml)
        {
            try
            {
                AppErrors errors = null;
                if (appErrors != null)
                {
                    // Only entries that extractErrors returns count; a null appErrors leaves
                    // errors null and the row is marked as success.
                    errors = Constants.AppUtil.extractErrors(appErrors);
                }

                uicMaster.ResponseXml = responseXml;
                // The failure reason is the full text of the first error, including its code and
                // marker, and ReturnStatus is "1" whenever at least one error exists.
                uicMaster.FailureReason = errors != null && errors.size() > 0 ? errors.getIrpError()[0].Message: null;
                uicMaster.ReturnStatus = errors != null && errors.size() > 0 ? "1" : "0";
                uicMaster.WorkStation = webContext.WorkstationId;
                _iUICMasterCommandService.UpdateUICMaster(uicMaster);
            }
            catch (Exception exc)
            {
                throw;
            }
        }

        private RequestDto setRequestparameter(DateTime recieptDate)
        {
            // Copies keys, invoice numbers, user, office, address, workstation, cart id, kiosk
            // flag and payment reference from webContext into the request for the payment
            // services.
            RequestDto requestDto = new RequestDto();
            requestDto.AccountNo = webContext.AccountNumber;
            requestDto.FleetNo = webContext.FleetNumber;
            requestDto.FleetExpCCYY = webContext.FleetExpCcYy;
            requestDto.FleetExpMM = webContext.FleetExpMm;
            requestDto.SupplementNo = webContext.SupplementNbr;
            requestDto.InvoiceNbrs = webContext.InvoiceNbrs;
            requestDto.UserId = webContext.UserId;
            requestDto.OfficeId = webContext.OfficeId;
            requestDto.IPAddress = webContext.IPAddress;
            requestDto.WorkStationId = webContext.WorkstationId;
            requestDto.CartID = webContext.CartId;
            requestDto.IsKIOSKWebuser = webContext.IsKIOSKWebUser;
            requestDto.PayRefID = webContext.LNPSPayRefId;
            return requestDto;
        }
    }
}
