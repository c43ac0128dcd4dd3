/*
 * Serves one GET endpoint that takes a plate number and returns vehicle, fleet and address details
 * together with a numeric status code and the first error message. It builds the reply in steps:
 * plate to fleet vehicle to vehicle to fleet, then a mailing address with the physical address as
 * fallback. When the fleet is found, the search is written to the event log. Whatever the outcome,
 * the finally block serializes the request and response to XML and stores them, with the status
 * and any failure code, as a UICMaster record. User, office and workstation values come from the
 * web session context read in the constructor.
 */
using System;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Core;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers.API
{
    [Route("api/VehicleSearchByPlate")]
    [ApiController]
    public class VehicleSearchByPlateController : ControllerBase
    {
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly IMcsEventLogCommandService _iMcsEventLogCommandService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IAddressQueryService _iAddressQueryService;
        private readonly IUICMasterCommandService _iUICMasterCommandService;
        /// <summary>
        /// Both are read once in the constructor from the current HTTP context, so the controller
        /// only works inside a request that has a session.
        /// </summary>
        protected readonly ISession? session;
        protected readonly WebSessionContext? webContext;

        public VehicleSearchByPlateController(IVehicleQueryService iVehicleQueryService,
            IFleetQueryService iFleetQueryService,
            IMcsEventLogCommandService iMcsEventLogCommandService,
            IAddressQueryService iAddressQueryService,
            IUICMasterCommandService iUICMasterCommandService, IHttpContextAccessor httpContextAccessor)
        {
            _iUICMasterCommandService = iUICMasterCommandService;
            _iMcsEventLogCommandService = iMcsEventLogCommandService;
            _iFleetQueryService = iFleetQueryService;
            _iVehicleQueryService = iVehicleQueryService;
            _iAddressQueryService = iAddressQueryService;

            session = httpContextAccessor.HttpContext!.Session;
            // webContext is later dereferenced with no null check; a null context makes the action
            // fail inside its try block and report status "1".
            webContext = Utility.Core.SessionExtensions.GetSessionContext(session!);
        }

        #region API for Adv Vehicle Search Screen methods

        /// <summary>
        /// Status codes: "0" success, "1" missing input, not-found or exception, "2" fleet missing,
        /// "3" address missing. Only the last status set is kept, so when both fleet and address
        /// are missing the reply says "3".
        /// </summary>
        [HttpGet]
        [Route("GetVehicleDetailsByPlate")]
        public VehicleSearchByPlateResponseDto GetVehicleDetailsByPlate(VehicleSearchByPlateRequestDto requestDto)
        {
            UICMasterDto uicMaster = null;
            string responseXml = string.Empty;
            string requestXml = string.Empty;
            string returnMessage = string.Empty;

            VehicleSearchByPlateResponseDto pResponseDto = new VehicleSearchByPlateResponseDto();
            AddressDto addressDto = null;

            AppErrors appErrors = new AppErrors();

            try
            {

                // The null-conditional read lets a null request still get a response object; the
                // plate is set again on success.
                pResponseDto.PLATE_NBR = requestDto?.PLATE_NBR;
                pResponseDto.STATUS = "0";
                pResponseDto.MAILING_ADDRESS = new MailingAddressDto();
                pResponseDto.ERRORS = new ErrorMessageDto();

                // The request is serialized before any validation, so even blank or failed
                // requests are recorded in the UICMaster row.
                requestXml = GratisUtil.getSerializedXml(typeof(VehicleSearchByPlateRequestDto), requestDto);

                requestXml = StringUtil.cleanReqResponse(requestXml);

                // If anything throws before this point, uicMaster stays null and the finally block
                // builds a reduced record without user, office or workstation values.
                uicMaster = new UICMasterDto()
                {
                    InterfaceType = "VehSearchByPlate",
                    Operation = "VehSearchByPlate",
                    RequestXml = requestXml,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = StringUtil.trimToEmpty(webContext!.UserId),
                    OfficeId = webContext.OfficeId,
                    WorkStation = StringUtil.trimToEmpty(webContext.WorkstationId)
                };

                McsEventLogDto mcsEventLog = new McsEventLogDto();
                // A blank plate stops processing here; no fleet, vehicle or address lookup runs.
                if (requestDto == null || StringUtil.isBlank(requestDto.PLATE_NBR))
                {
                    pResponseDto.STATUS = "1";
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.EXTSRVC001));
                }
                else
                {

                    FleetVehicleDto fleetVehicleDto = _iFleetQueryService.getFleetVehicleForGivenPlate(requestDto.PLATE_NBR);

                    if (fleetVehicleDto == null)
                    {
                        pResponseDto.STATUS = "1";
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.EXTSRVC002));
                    }
                    else
                    {
                        // Vehicle details are fetched by the VehId from the fleet vehicle found
                        // for the plate.
                        VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(fleetVehicleDto.VehId);

                        if (vehicleDto == null)
                        {
                            pResponseDto.STATUS = "1";
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.EXTSRVC002));
                        }
                        else
                        {
                            FleetDto fleetDto = _iFleetQueryService.getFleet(
                                fleetVehicleDto.AccountNo,
                                fleetVehicleDto.FltNbr,
                                fleetVehicleDto.FltExpCcYy,
                                fleetVehicleDto.FltExpMm
                            );

                            // The event log entry is written only when the fleet lookup succeeds;
                            // otherwise the McsEventLogDto built earlier is left unused.
                            if (fleetDto != null)
                            {
                                mcsEventLog.AccountNbr = fleetDto.AccountNbr;
                                mcsEventLog.ApplicationType = "IRP";
                                mcsEventLog.FlExpCcyy = Convert.ToInt16(fleetDto.FltExpYear);
                                mcsEventLog.FlExpMm = Convert.ToInt16(fleetDto.FltExpMonth);
                                mcsEventLog.FlNbr = Convert.ToInt16(fleetDto.FleetNbr);
                                mcsEventLog.SupType = null;
                                mcsEventLog.PlateNbr = requestDto.PLATE_NBR;
                                mcsEventLog.EventTs = DateTime.Now;
                                mcsEventLog.EventType = Constants.EventLog.VEH_SEARCH_BY_PLATE;
                                mcsEventLog.WorkStationId = webContext.WorkstationId;
                                _iMcsEventLogCommandService.insertMcsEventLogDto(mcsEventLog, webContext.ToSessionContext());
                            }

                            // The mailing address ("M") is tried first, then the physical address
                            // ("P"); both use the fleet vehicle's account, fleet number and expiry
                            // year.
                            addressDto = _iAddressQueryService.getAddress(fleetVehicleDto.AccountNo, "M", AppType.IRP, fleetVehicleDto.FltNbr, fleetVehicleDto.FltExpCcYy);

                            if (addressDto == null)
                            {
                                addressDto = _iAddressQueryService.getAddress(fleetVehicleDto.AccountNo, "P", AppType.IRP, fleetVehicleDto.FltNbr, fleetVehicleDto.FltExpCcYy);
                            }

                            // Vehicle fields are filled even when fleet or address is missing, so
                            // a status "2" or "3" reply still carries VIN, make and model year.
                            pResponseDto.PLATE_NBR = requestDto.PLATE_NBR;
                            pResponseDto.VIN = vehicleDto.VIN;
                            pResponseDto.VEH_MAKE = vehicleDto.getModelMakeInd();
                            pResponseDto.MODEL_CCYY = StringUtil.ConvertToInt(vehicleDto.ModelCCYY);

                            if (fleetDto == null)
                            {
                                pResponseDto.STATUS = "2";
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.EXTSRVC004));
                            }
                            else
                            {
                                pResponseDto.FL_NBR = fleetDto.FleetNbr;
                                // The month is zero-padded to two digits and the year's digits are
                                // appended, so month 3 becomes "03" followed by the year.
                                pResponseDto.FL_EXP_CCMMYY = fleetDto.FltExpMonth.ToString("00") + fleetDto.FltExpYear.ToString();
                                pResponseDto.LEGAL_NAME = fleetDto.RegistrantName;
                                pResponseDto.DBA_NAME = fleetDto.DBA;
                            }

                            if (addressDto == null)
                            {
                                pResponseDto.STATUS = "3";
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.EXTSRVC005));
                            }
                            else
                            {

                                pResponseDto.MAILING_ADDRESS.STREET = addressDto.Line1;
                                pResponseDto.MAILING_ADDRESS.CITY = addressDto.CityDesc;
                                pResponseDto.MAILING_ADDRESS.COUNTY = addressDto.CountyDesc;
                                pResponseDto.MAILING_ADDRESS.STATE = addressDto.JUR;
                                pResponseDto.MAILING_ADDRESS.ZIP = addressDto.ZIP;
                                pResponseDto.MAILING_ADDRESS.TYPE = addressDto.TypeInd;
                            }
                        }

                    }

                }

            }
            catch (Exception ex)
            {
                // Any exception becomes status "1", and its message is put into the EXTSRVC003
                // application message.
                pResponseDto.STATUS = "1";
                appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.EXTSRVC003, new string[] { ex.Message }).getMessage(), true));
            }
            finally
            {
                // Only the first collected error is copied into the reply, even if several were
                // added.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    pResponseDto.ERRORS.ERR_CODE = Constants.AppUtil.extractErrors(appErrors).IrpError[0].ErrorCode;
                    pResponseDto.ERRORS.ERR_MESSAGE = Constants.AppUtil.extractErrors(appErrors).IrpError[0].getMessage();
                }
                responseXml = GratisUtil.getSerializedXml(typeof(VehicleSearchByPlateResponseDto), pResponseDto);
                // The fallback covers failures before the record was first built, such as a null
                // webContext or a serialization error.
                uicMaster ??= new UICMasterDto()
                {
                    InterfaceType = "VehSearchByPlate",
                    Operation = "VehSearchByPlate",
                    RequestXml = requestXml,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now)
                };
                uicMaster.ReturnStatus = pResponseDto.STATUS;
                uicMaster.ResponseXml = responseXml;
                // Failure code and reason are copied only for non-zero statuses, so a successful
                // row leaves them unset.
                if (pResponseDto.STATUS != "0")
                {
                    uicMaster.FailureCode = pResponseDto.ERRORS.ERR_CODE;
                    uicMaster.FailureReason = pResponseDto.ERRORS.ERR_MESSAGE;
                }

                // The insert runs inside finally, so it is attempted for every outcome; if it
                // throws, that exception leaves the action instead of the built reply.
                _iUICMasterCommandService.InsertUICMaster(uicMaster);
            }

            return pResponseDto;

        }

        #endregion
    }
}
