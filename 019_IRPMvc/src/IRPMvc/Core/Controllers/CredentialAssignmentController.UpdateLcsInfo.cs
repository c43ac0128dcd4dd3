/*
 * Sends one vehicle's credential assignment to the LCS service through the UIC connector and
 * records the outcome for that vehicle. The method below loads the supplement, fleet, vehicle,
 * registrant and status records and queries LCS for the vehicle by system VIN. Then, depending on
 * the supplement type and service type, it updates the status of a previously held plate, attaches
 * the new plate and sticker, transfers a vehicle or plate between fleets, updates licensing data,
 * reissues a permit or reissues a value tag. Each outbound update is bracketed by a
 * transaction-log row that ends up either flagged as failed or stamped with the service timestamp,
 * and the PhxRegFailDto status record is saved after each step. Errors from the steps collect in
 * the shared errors object, which at the end decides between generating reports and counting the
 * vehicle as done, or reverting the registrant's issue date.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Web;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Serilog;
using Unity;
using Utility.Core;
using Utility.Core.Models;
using Utility.Core.Models.CredentialAssignment;
using Utility.Core.Util;
using Utility.Standard;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    public partial class CredentialAssignmentController : BaseController
    {
        /// <summary>
        /// Returns true when the run ends with no errors or messages in errors, or when the
        /// SkipLCSForCredentials setting is "Y"; otherwise it returns false after the registrant's
        /// issue date is reset. model is passed by ref because IsCallE13ForRenewalYear,
        /// checkforE12_E13CallRequired and findNextVehicles take it by ref. The method also writes
        /// model.hfValTagEndDate, NoOfVehicle and NoOfVeh directly. webContext must already hold
        /// the user, transaction id and fleet and account keys, because every outbound call and log
        /// row reads them.
        /// </summary>
        private bool updateLcsInfo(int accoutNo, short fltNo, short fltExpYr, short fltExpMn, short suppNo,
            VehicleSupplementDto vehSuppDto, ref CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.updateLcsInfo");
            // Every transaction-log row below goes through this one instance. Each insertTransLog
            // returns an id, which is later used to fetch the same row back and either flag it as
            // an error or store the service timestamp in it.
            TransLog irpTransLog = _irpTransLog;

            // SuppTypeInd on this supplement selects every major branch below and is dereferenced
            // without a null check, so the keys passed in must name an existing supplement.
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(accoutNo, fltNo, fltExpYr, fltExpMn,
                suppNo);

            // fleetDto supplies the RIN sent with plate and transfer updates, and the effective
            // and expiry dates used for sticker validity.
            FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(accoutNo, fltNo, fltExpYr, fltExpMn);

            // The vehicle gives the system VIN (getPhoenixVehId) used for LCS lookups. The
            // registrant holds the plate, sticker, title, weight group and SSC data that later
            // steps read and overwrite.
            VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehSuppDto.VehID, vehSuppDto.SeqNo);
            RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehSuppDto.RegId);

            // The previous-year fleet feeds the renewal-year check that decides between the
            // plate-attach and recycle paths.
            FleetDto fleetDetailsDtoPreviousYear = _iFleetQueryService.fetchFleetDtoPreviousYear(accoutNo, fltNo, fltExpYr, fltExpMn);


            // Looks up the supplement the vehicle was transferred from, using the transfer-from
            // keys on vehSuppDto plus the same vehicle id; the result is null when there is no
            // such supplement.
            VehicleSupplementDto srcVehicleSupplement = _iVehicleQueryService.fetchVehicleSupplementDetails(
                vehSuppDto.getTfrFrmAcNbr(),
                vehSuppDto.getTfrFrmFleetNbr(),
                vehSuppDto.getTfrFrmFleetCcYy(),
                vehSuppDto.getTfrFrmFleetMm(),
                vehSuppDto.getTfrFrmSupNbr(),
                vehSuppDto.VehID);

            // Stays null without a source supplement, and then the Fleet Transfer section cannot
            // take its vehicle-transfer path, because that path requires a non-null source fleet
            // whose RIN matches the LCS record.
            FleetDto srcVehicleFleetDetailsDto = null;
            if (srcVehicleSupplement != null)
                srcVehicleFleetDetailsDto = _iFleetQueryService.fetchFleetDto(srcVehicleSupplement.AccountNo, srcVehicleSupplement.FleetNo, srcVehicleSupplement.FltExpYr, srcVehicleSupplement.FltExpM);

            // webContext.FuelType is overwritten only when the override flag equals GenericYes,
            // ignoring case, and then with that same flag value; any other value leaves FuelType
            // as it was.
            if (StringUtil.equalsIgnoreCase(model.OverrideFromLcs, UIConstants.GenericYes))
            {
                webContext.FuelType = model.OverrideFromLcs;
            }
  
            // Shared sink for the plate-number inquiries in the attach, transfer and sticker steps
            // and for getPlateVersionNumber; nothing in this method tests it, so entries here do
            // not by themselves mark the vehicle failed.
            AppErrors getVehRegInfoErrors = new AppErrors();
            // Holds the last response parsed from an update call. Several sections reset it to a
            // fresh LcsResponse before their call, so a missing response still leaves an object
            // whose fields can be read.
            LcsResponse lcsResponse = null;

            // Collects errors from the two earlier-vehicle inquiries in the add-UID branch; any
            // error in it blocks the old plate's status update there.
            AppErrors plateUpdErrorsE13 = new AppErrors();

            // Per-vehicle status record that every step writes. RegStatus becomes "F" on a failed
            // update, or "P" with McsComment "E" on success, and PhxRegCode records a step that
            // could not run. updatePhxRegFailDto persists it after each step. It is dereferenced
            // throughout without a null check, so a record must already exist for these keys.
            PhxRegFailDto phxRegFailDto = _phxRegFailDao.getPhxRegFailDto(accoutNo, fltNo, fltExpYr, fltExpMn, suppNo,
                vehSuppDto.VehID);

            // isPlateInquiryExecuted and isE13Executed stop later sections once the plate attach
            // or the recycle E13 path has handled the vehicle, so the plate is not sent twice.
            // e12Executed is set in the credential print section to force a permit reissue.
            bool isPlateInquiryExecuted = false;
            bool isE13Executed = false;
            bool e12Executed = false;
      
            // The plate-attach and recycle paths test this result in opposite ways. When it is
            // true, the plate attach is skipped and the recycle E13 block is entered even for
            // service types other than recycle and CVIF.
            bool e13CallNotRequired = IsCallE13ForRenewalYear(vehSuppDto, vehicleDto, registrantDto, fleetDetailsDtoPreviousYear, ref model);

            #region Permit Issuance

            // Gate for all LCS work. Every section through the value-tag reissue lies inside this
            // test, including the credential print and permit reissue regions that look separate;
            // the brace closing it follows the value-tag region. Any other supplement type goes
            // straight to the final status handling, where a blank RegStatus with nothing in
            // errors leads to updatePhxRegDto.
            if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "CWT", "XFF", "CFN", "AVE", "RTG", "RST", "CVF", "CVN",
                    "AXV", "CMB", "RWC", "RST", "RTG", "AFL", "AAC", "DEV", "AJU", "RWC", "EOU", "EOD"))
            {
                LcsVehicleDto lcsVehicleDto = null;
                UICInput uicInput = null;
                UICOutput uicOutput = null;

                // The first inquiry looks the vehicle up by system VIN only, with plate and VIN
                // left empty. Anything it reports is added to the shared errors object that the
                // final success test reads.
                LcsGetVehicleRegInfoRequest param = new LcsGetVehicleRegInfoRequest
                { 
                    plate = string.Empty, systemVin = vehicleDto.getPhoenixVehId(), vin = "", searchCriteria = "SystemVin", appErrors = errors
                };
                uicInput = new UICInput
                {
                    ParameterDto = param, InterfaceName = UIConstants.VELLENOService, UNAME = webContext.UserId,
                    OperationName = UIConstants.GetVehicleRegInfoOperation
                };

                // Every outbound request goes through this connector, with the operation name
                // carried in UICInput. A null output counts as no response and leaves the defaults
                // in place.
                uicOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());

                if (uicOutput != null)
                {
                    // Response handling used throughout: if extractErrors finds errors they are
                    // added unchanged. Otherwise, if only messages are present, each is switched
                    // to informational (IsError false, IsInfo true) before being added. Both ways,
                    // ModelState is refreshed so the view shows them.
                    if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                    {
                        errors.addAppErrors(uicOutput.AppErrors);
                        _CoreUtil.setModelErrors(errors, ModelState);
                    }
                    else if (Constants.AppUtil.extractMessages(uicOutput.AppErrors) != null)
                    {
                        foreach (AppError appError in uicOutput.AppErrors.AppError)
                        {
                            appError.IsError = false;
                            appError.IsInfo = true;
                        }

                        errors.addAppErrors(uicOutput.AppErrors);
                        _CoreUtil.setModelErrors(errors, ModelState);
                    }
                    // A null ResponseDto leaves lcsVehicleDto null, which later sends the sections
                    // to their fallback codes (E14, E12, E18, E11 or E15) instead of making calls.
                    if (uicOutput.ResponseDto != null)
                    {
                        lcsVehicleDto = (LcsVehicleDto) uicOutput.ResponseDto;
                    }
                }

                if (lcsVehicleDto == null)
                {
                    logger.info("Vehicle not found from E10 for VIN: " + vehicleDto.VIN);
                }

                if (lcsVehicleDto != null)
                {
                    // Passes the LCS record with the local vehicle, registrant and supplement
                    // objects to updateVehicleInfoFromLCS before the update steps read those
                    // objects. The same helper runs again after a successful attach or vehicle
                    // transfer.
                    updateVehicleInfoFromLCS(vehicleDto, registrantDto, vehSuppDto, lcsVehicleDto);
                }

                // Defaults to true, so a vehicle LCS knows but holds no plate info for still gets
                // the attach steps; only a returned plate lets checkforE12_E13CallRequired turn it
                // off. When it is false, the recycle block stores E13Code instead of calling.
                bool requireE12E13Call = true;

                if (lcsVehicleDto != null && lcsVehicleDto.LcsPlateInfo != null)
                {
                    requireE12E13Call = checkforE12_E13CallRequired(lcsVehicleDto, ref model);
                }
  
                // Supplement types for which the status of a previously held plate is sent to LCS:
                // the registrant's current plate for device service, or the plate on the earlier
                // supplement for add-UID service.
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "XFF", "RTG", "DEV", "AXV",
                                                "RWC", "EOU", "EOD", "CMB"))
                {
                    PhxRegFailDto existingPhxRegFailDto = null;
                    VehicleSupplementDto prevVehSuppDto = null;
                    // For add-UID service the earlier supplement is found through SrvcTransId. Its
                    // own status record is loaded so the old plate's outcome is written there
                    // rather than on the current vehicle's record.
                    if (StringUtil.equalsIgnoreCase(vehSuppDto.SrvcTypeInd, IRPCodes.CREDASTYPEADDUID))
                    {
                        prevVehSuppDto = _iVehicleQueryService.getFromVehicleSupplementDetailsAXV(vehSuppDto.AccountNo,
                            vehSuppDto.FleetNo,
                            vehSuppDto.FltExpYr,
                            vehSuppDto.FltExpM,
                            vehSuppDto.SuppNo,
                            vehSuppDto.VehID,
                            vehSuppDto.SrvcTransId);

                        if (prevVehSuppDto != null)
                            existingPhxRegFailDto = _phxRegFailDao.getPhxRegFailDto(prevVehSuppDto.AccountNo, prevVehSuppDto.FleetNo, 
                            prevVehSuppDto.FltExpYr, prevVehSuppDto.FltExpM, prevVehSuppDto.SuppNo,
                            prevVehSuppDto.VehID);
                    }
 
                    if (lcsVehicleDto != null)
                    {
                        // The device path runs only when the supplement type is not the recycle
                        // code and the registrant still has a plate number. The recycle test here
                        // is case-sensitive, unlike the others. The plate is looked up by number
                        // to get its current VersionNum.
                        if (StringUtil.equalsIgnoreCase(vehSuppDto.SrvcTypeInd, IRPCodes.CREDASTYPEDEVICE) && !supplementDto.SuppTypeInd.Equals(IRPCodes.CREDASTYPERECYCLE)
                                                                                                           && StringUtil.isNotBlank(registrantDto.PlateNbr))
                        {
                            var PreviousPlate = new LcsVehicleDto();
                            UICInput uicInput0 = null;
                            UICOutput uicOutput0 = null;

                            LcsGetVehicleRegInfoRequest param0 = new LcsGetVehicleRegInfoRequest
                            {
                                plate = registrantDto.PlateNbr,
                                systemVin = 0,
                                vin = "",
                                searchCriteria = IRPCodes.PLATE_NBR,
                                appErrors = errors
                            };

                            uicInput0 = new UICInput
                            {
                                ParameterDto = param0,
                                InterfaceName = UIConstants.VELLENOService,
                                UNAME = webContext.UserId,
                                OperationName = UIConstants.GetVehicleRegInfoOperation
                            };

                            uicOutput0 = _iUICConnectorQueryService.execute(uicInput0, webContext.ToSessionContext());

                            if (uicOutput0 != null)
                            {
                                // Unlike the first inquiry, errors and messages here go into
                                // errors without refreshing ModelState.
                                if (Constants.AppUtil.extractErrors(uicOutput0.AppErrors) != null)
                                {
                                    errors.addAppErrors(uicOutput0.AppErrors);
                                }
                                else if (Constants.AppUtil.extractMessages(uicOutput0.AppErrors) != null)
                                {
                                    foreach (AppError appError in uicOutput0.AppErrors.AppError)
                                    {
                                        appError.IsError = false;
                                        appError.IsInfo = true;
                                    }

                                    errors.addAppErrors(uicOutput0.AppErrors);
                                }
                                if (uicOutput0.ResponseDto != null)
                                {
                                    PreviousPlate = (LcsVehicleDto) uicOutput0.ResponseDto;
                                }
                            }

                            // The status update needs plate info from both the vehicle record and
                            // the plate lookup. It reuses the vehicle's plate object and
                            // overwrites four fields: status with the supplement's DelReasonInd,
                            // permit with CVIF_PERMIT_NUMB_VALUE, version with the looked-up
                            // VersionNum, and plate with the registrant's number.
                            if (lcsVehicleDto.LcsPlateInfo != null && PreviousPlate != null &&
                                PreviousPlate.LcsPlateInfo != null)
                            {
                                lcsVehicleDto.LcsPlateInfo.Status = vehSuppDto.DelReasonInd;
                                lcsVehicleDto.LcsPlateInfo.Permit = UIConstants.CVIF_PERMIT_NUMB_VALUE;
                                lcsVehicleDto.LcsPlateInfo.VersionNum = PreviousPlate.LcsPlateInfo.VersionNum;
                                lcsVehicleDto.LcsPlateInfo.Plate = registrantDto.PlateNbr;
                                AppErrors insertTransLogError = new AppErrors();

                                // Opens a PLATESTATUSUPDATE log row before the call. The row is
                                // fetched back by id afterwards and either flagged as an error or
                                // given the service timestamp.
                                long irpTransLogId = irpTransLog.insertTransLog(webContext.ToSessionContext(),
                                    webContext.TransectionId,
                                    DBTablesNames.PLATESTATUSUPDATE, UIConstants.DBOperationUpdate,
                                    UIConstants.TransLogUpdateType, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, "");

                                UICInput uicInput1 = null;
                                UICOutput uicOutput1 = null;

                                // The request carries the current vehicle's status record and
                                // insertTransLogError. Everything the service reports is gathered
                                // in insertTransLogError, and only that object decides the outcome
                                // below.
                                PlateStatusUpdateRequest param1 = new PlateStatusUpdateRequest
                                {
                                    plateInfo = lcsVehicleDto.LcsPlateInfo,
                                    phxRegFailDto = phxRegFailDto,
                                    appErrors = insertTransLogError
                                };

                                uicInput1 = new UICInput
                                {
                                    ParameterDto = param1,
                                    InterfaceName = UIConstants.VELLENOService,
                                    UNAME = webContext.UserId,
                                    OperationName = UIConstants.PlateStatusUpdate
                                };


                                uicOutput1 = _iUICConnectorQueryService.execute(uicInput1, webContext.ToSessionContext());

                                if (uicOutput1 != null)
                                {
                                    // Both errors and messages are copied here, without the
                                    // informational switch, so any message from the status update
                                    // becomes input to the commit decision.
                                    if (Constants.AppUtil.extractErrors(uicOutput1.AppErrors) != null || Constants.AppUtil.extractMessages(uicOutput1.AppErrors) != null)
                                    {
                                        insertTransLogError.addAppErrors(uicOutput1.AppErrors);
                                        _CoreUtil.setModelErrors(errors, ModelState);
                                    }
                                    if (uicOutput1.ResponseDto != null)
                                    {
                                        lcsResponse = (LcsResponse) uicOutput1.ResponseDto;
                                    }
                                }
                                AppErrors commitErrors = new AppErrors();
                                // Messages are rebuilt into commitErrors. When the text contains
                                // E14Code, the <li> markup is stripped and the model VIN and the
                                // record's VinId are appended: for VIN V1 and VinId 7 the text
                                // gains " V1-7". Other messages are copied unchanged.
                                if (Constants.AppUtil.extractMessages(insertTransLogError) != null)
                                {
                                    if (StringUtil.contains(Constants.AppUtil.extractString(insertTransLogError), UIConstants.E14Code))
                                    {
                                        string error = Constants.AppUtil.extractString(insertTransLogError).Replace("<li>", "").Replace("</li>", "") + " " + model.Vin + "-" + phxRegFailDto.VinId;
                                        commitErrors.addAppError(error);                                        
                                    }
                                    else
                                    {
                                        commitErrors.addAppErrors(insertTransLogError);
                                    }
                                }
                                                                
                                var transLogDto = _TransLogDao.getTanslogDtobyUID(irpTransLogId, webContext.TransectionId);

                                // Only what extractErrors finds in commitErrors counts as failure
                                // here. On failure the log row is flagged, the errors reach the
                                // shared errors object and RegStatus becomes "F".
                                if (Constants.AppUtil.extractErrors(commitErrors) != null)
                                {
                                    _TransLogDao.updateTransLogForError(webContext.TransectionId, irpTransLogId,
                                                                        webContext.UserId, "");
                                    errors.addAppErrors(commitErrors);
                                    phxRegFailDto.RegStatus = "F";
                                }
                                else
                                {
                                    // On success RegStatus "P" and McsComment "E" are set. The row
                                    // image text takes the service timestamp, or an empty string
                                    // when no response was parsed.
                                    phxRegFailDto.RegStatus = "P";
                                    phxRegFailDto.McsComment = "E";
                                    transLogDto.Row_Image_Text = (lcsResponse != null) ? lcsResponse.ServiceProviderTimestamp : "";

                                    _TransLogDao.updateTransLogDto(transLogDto);
                                }

                                // The record is saved after both outcomes.
                                _iPaymentCommandService.updatePhxRegFailDto(phxRegFailDto,
                                                                                webContext.ToSessionContext());
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(vehSuppDto.SrvcTypeInd, IRPCodes.CREDASTYPEADDUID))
                        {
                            var AddUIDErrors = new AppErrors();
                            if (prevVehSuppDto != null)
                            {
                                // Loads the earlier supplement's vehicle and registrant. The
                                // vehicle's system VIN drives the first inquiry and the
                                // registrant's plate number drives the second.
                                var prevVehicleDto = _iVehicleQueryService.fetchVehicleDetails(prevVehSuppDto.VehID);
                                var prevRegistrantDto = _registrantDao.fetchRegistrantDetails(prevVehSuppDto.RegId);

                                LcsVehicleDto lcsVehicleDto1 = new LcsVehicleDto();
                                UICInput uicInput0 = null;
                                UICOutput uicOutput0 = null;
                                // Both inquiries are given plateUpdErrorsE13, and errors from the
                                // first are copied into it, so a problem found there blocks the
                                // status update.
                                LcsGetVehicleRegInfoRequest param0 = new LcsGetVehicleRegInfoRequest
                                {
                                    plate = string.Empty,
                                    systemVin = prevVehicleDto.getPhoenixVehId(),
                                    vin = "",
                                    searchCriteria = "SystemVin",
                                    appErrors = plateUpdErrorsE13
                                };

                                uicInput0 = new UICInput
                                {
                                    ParameterDto = param0,
                                    InterfaceName = UIConstants.VELLENOService,
                                    UNAME = webContext.UserId,
                                    OperationName = UIConstants.GetVehicleRegInfoOperation
                                };
                                uicOutput0 = _iUICConnectorQueryService.execute(uicInput0, webContext.ToSessionContext());

                                if (uicOutput0 != null)
                                {
                                    if (Constants.AppUtil.extractErrors(uicOutput0.AppErrors) != null)
                                    {
                                        plateUpdErrorsE13.addAppErrors(uicOutput0.AppErrors);
                                    }
                                    else if (Constants.AppUtil.extractMessages(uicOutput0.AppErrors) != null)
                                    {
                                        foreach (AppError appError in uicOutput0.AppErrors.AppError)
                                        {
                                            appError.IsError = false;
                                            appError.IsInfo = true;
                                        }

                                        plateUpdErrorsE13.addAppErrors(uicOutput0.AppErrors);
                                    }
                                    if (uicOutput0.ResponseDto != null)
                                    {
                                        lcsVehicleDto1 = (LcsVehicleDto) uicOutput0.ResponseDto;
                                    }
                                }
                                if (lcsVehicleDto1 != null)
                                {
                                    LcsVehicleDto PreviousPlate = new LcsVehicleDto();
                                    UICInput uicInput1 = null;
                                    UICOutput uicOutput1 = null;
                                    LcsGetVehicleRegInfoRequest param1 = new LcsGetVehicleRegInfoRequest
                                    {
                                        plate = prevRegistrantDto.PlateNbr,
                                        systemVin = 0,
                                        vin = "",
                                        searchCriteria = IRPCodes.PLATE_NBR,
                                        appErrors = plateUpdErrorsE13
                                    };
                                    uicInput1 = new UICInput
                                    {
                                        ParameterDto = param1,
                                        InterfaceName = UIConstants.VELLENOService,
                                        UNAME = webContext.UserId,
                                        OperationName = UIConstants.GetVehicleRegInfoOperation
                                    };
                                    uicOutput1 = _iUICConnectorQueryService.execute(uicInput1, webContext.ToSessionContext());

                                    if (uicOutput1 != null)
                                    {
                                        if (uicOutput1.ResponseDto != null)
                                        {
                                            PreviousPlate = (LcsVehicleDto) uicOutput1.ResponseDto;
                                        }
                                    }

                                    // The old plate's status is updated only when four things
                                    // hold: no error was collected, both plate records exist, the
                                    // plate has a positive SystemVin, and that SystemVin is the
                                    // earlier vehicle's. For example, an earlier system VIN of
                                    // 9001 with a plate SystemVin of 9001 passes, while 0 or any
                                    // other id skips the update.
                                    if (Constants.AppUtil.extractErrors(plateUpdErrorsE13) == null && lcsVehicleDto1.LcsPlateInfo != null && 
                                        PreviousPlate != null && PreviousPlate.LcsPlateInfo != null && 
                                        PreviousPlate.SystemVin > 0 && PreviousPlate.SystemVin == prevVehicleDto.getPhoenixVehId())
                                    {
                                        // The earlier supplement's DelReasonInd becomes the plate
                                        // status. Plate number and version come from the plate
                                        // inquiry, so LCS receives its own current version back.
                                        lcsVehicleDto1.LcsPlateInfo.Status = prevVehSuppDto.DelReasonInd;
                                        lcsVehicleDto1.LcsPlateInfo.Plate = PreviousPlate.LcsPlateInfo.Plate;
                                        lcsVehicleDto1.LcsPlateInfo.VersionNum = PreviousPlate.LcsPlateInfo.VersionNum;
                                        lcsVehicleDto1.LcsPlateInfo.Permit = UIConstants.CVIF_PERMIT_NUMB_VALUE;
                                        var irpTransLogId = irpTransLog.insertTransLog(webContext.ToSessionContext(),
                                        webContext.TransectionId,
                                        DBTablesNames.PLATESTATUSUPDATE, UIConstants.DBOperationUpdate,
                                        UIConstants.TransLogUpdateType, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, "");
                                        UICInput uicInput2 = null;
                                        UICOutput uicOutput2 = null;
                                        // This request carries the earlier supplement's status
                                        // record and AddUIDErrors, so the outcome is written to
                                        // that record rather than to the current vehicle's.
                                        PlateStatusUpdateRequest param2 = new PlateStatusUpdateRequest
                                        {
                                            plateInfo = lcsVehicleDto1.LcsPlateInfo,
                                            phxRegFailDto = existingPhxRegFailDto,
                                            appErrors = AddUIDErrors
                                        };

                                        uicInput2 = new UICInput
                                        {
                                            ParameterDto = param2,
                                            InterfaceName = UIConstants.VELLENOService,
                                            UNAME = webContext.UserId,
                                            OperationName = UIConstants.PlateStatusUpdate
                                        };

                                        uicOutput2 = _iUICConnectorQueryService.execute(uicInput2, webContext.ToSessionContext());

                                        if (uicOutput2 != null)
                                        {
                                            // Anything reported goes both into AddUIDErrors, which
                                            // decides the outcome, and into the shared errors
                                            // object, so a failure here also makes the method
                                            // return false.
                                            if (Constants.AppUtil.extractErrors(uicOutput2.AppErrors) != null || Constants.AppUtil.extractMessages(uicOutput2.AppErrors) != null)
                                            {
                                                AddUIDErrors.addAppErrors(uicOutput2.AppErrors);
                                                errors.addAppErrors(uicOutput2.AppErrors);
                                                _CoreUtil.setModelErrors(errors, ModelState);
                                            }
                                            if (uicOutput2.ResponseDto != null)
                                            {
                                                lcsResponse = (LcsResponse) uicOutput2.ResponseDto;
                                            }
                                        }


                                        TransLogDto transLogDto = _TransLogDao.getTanslogDtobyUID(irpTransLogId, webContext.TransectionId);

                                        // Same close-out as the device path, but judged with
                                        // extractMessages. Any message flags the row and sets the
                                        // earlier record to "F"; otherwise "P", "E" and the
                                        // timestamp are stored.
                                        if (Constants.AppUtil.extractMessages(AddUIDErrors) != null)
                                        {
                                            _TransLogDao.updateTransLogForError(webContext.TransectionId, irpTransLogId,
                                                                                webContext.UserId, "");
                                            errors.addAppErrors(AddUIDErrors);
                                            existingPhxRegFailDto.RegStatus = "F";
                                        }
                                        else
                                        {
                                            existingPhxRegFailDto.RegStatus = "P";
                                            existingPhxRegFailDto.McsComment = "E";
                                            transLogDto.Row_Image_Text = (lcsResponse != null) ? lcsResponse.ServiceProviderTimestamp : "";

                                            _TransLogDao.updateTransLogDto(transLogDto);
                                        }

                                        _iPaymentCommandService.updatePhxRegFailDto(existingPhxRegFailDto,
                                                                                        webContext.ToSessionContext());
                                    }
                                    else
                                    {
                                        // When the plate is not attached to the earlier vehicle or
                                        // a lookup failed, the earlier record goes to
                                        // updatePhxRegDto only if its status is blank or "F"; an
                                        // earlier "P" is left untouched.
                                        if (StringUtil.isBlank(existingPhxRegFailDto.RegStatus) ||
                                            existingPhxRegFailDto.RegStatus == "F")
                                            updatePhxRegDto(existingPhxRegFailDto);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without an LCS vehicle record the plate step cannot run, so E14Code is
                        // stored. For add-UID service it goes on the earlier supplement's record,
                        // and nothing is stored if none was found; otherwise it goes on the
                        // current record.
                        if (StringUtil.equalsIgnoreCase(vehSuppDto.SrvcTypeInd, IRPCodes.CREDASTYPEADDUID))
                        {
                            if (existingPhxRegFailDto != null)
                            {
                                existingPhxRegFailDto.PhxRegCode = UIConstants.E14Code;
                                _iPaymentCommandService.updatePhxRegFailDto(existingPhxRegFailDto,
                                                                            webContext.ToSessionContext());
                            }
                        }
                        else
                        {
                            phxRegFailDto.PhxRegCode = UIConstants.E14Code;
                            _iPaymentCommandService.updatePhxRegFailDto(phxRegFailDto, webContext.ToSessionContext());
                        }
                    }
                }

            #endregion

                #region E12 , E13 Plate Attach And Sticker
                // Service types that attach a plate or bring a vehicle into this fleet. The
                // plate-attach, fleet-transfer and recycle E18 sections below all sit under this
                // test.
                if (StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, IRPCodes.CREDASTYPEADDIT,
                   IRPCodes.DBAFLEETADDITION, IRPCodes.CREDASTYPEAFLEETLOCAL, IRPCodes.CREDASTYPESEMITRAILERSAFLEET,
                     IRPCodes.CREDASTYPERETURNEDGOODS, IRPCodes.CREDASTYPEADDUID, IRPCodes.CREDASTYPECVIF,
                     IRPCodes.CREDASTYPEADDUIDOTHERS, "CVN", IRPCodes.CREDASTYPERECYCLE))
                {

                    if (lcsVehicleDto != null)
                    {
                        // The plate attach runs only when LCS had no plate for the vehicle or
                        // checkforE12_E13CallRequired asked for it. The fleet-transfer section
                        // further down does not depend on this flag.
                        if (requireE12E13Call)
                        {
                            // A vehicle without a plate in LCS gets an empty plate object so the
                            // fields below can be filled.
                            if (lcsVehicleDto.LcsPlateInfo == null)
                                lcsVehicleDto.LcsPlateInfo = new LcsPlateDto();
                            lcsVehicleDto.LcsPlateInfo.Plate = model.PlateNo;

                            lcsVehicleDto.LcsPlateInfo.Permit = model.PermitNo;
                            // NewPlateInd is normalised to GenericYes or GenericNo: any NewPlateF
                            // other than GenericYes, including null or blank, becomes GenericNo.
                            // It is recomputed if the attach call runs.
                            lcsVehicleDto.LcsPlateInfo.NewPlateInd = vehSuppDto.NewPlateF;
                            if (!StringUtil.equalsIgnoreCase(vehSuppDto.NewPlateF, UIConstants.GenericYes))
                            {
                                lcsVehicleDto.LcsPlateInfo.NewPlateInd = UIConstants.GenericNo;
                            }
                            // Permit ends up as the registrant's title number, or eight zeros when
                            // no title is recorded, replacing the model.PermitNo written just
                            // above.
                            lcsVehicleDto.LcsPlateInfo.Permit = StringUtil.isNotBlank(registrantDto.TitleNo)
                                ? registrantDto.TitleNo
                                : StringUtil.repeat("0", 8);


                            // plateDto refers to the same plate object, so setting RgwNum on it
                            // changes the plate that is sent.
                            lcsVehicleDto.LcsPlateInfo.Rin = fleetDto.FlFleetRin;
                            var plateDto = lcsVehicleDto.LcsPlateInfo;

                            // Weight for the registrant's weight group in the base jurisdiction,
                            // sent as a plain integer string; for example, 26000 becomes "26000".
                            int intGvw =  _iVehicleSupplementCommandSevice.getGVW(vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr,
                                                                        vehSuppDto.FltExpM, vehSuppDto.SuppNo, registrantDto.WeightGroupNo,
                                                                        Constants.UtilSettings.BaseJuris);
                            plateDto.RgwNum = intGvw.ToString();

                            // A changed plate forces a new-plate request. If the plate LCS
                            // reported (PlateE10) differs from the entered plate, ignoring case,
                            // and the flag is GenericNo, the flag becomes GenericYes. For example,
                            // PlateE10 "AB1", PlateNo "CD2" and GenericNo give GenericYes. A null
                            // model flag becomes "" and stays that way, and the flag comparisons
                            // are case-sensitive.
                            var newPlateFlag = (model.NEW_PLATE_F == null) ? "" : model.NEW_PLATE_F.ToString();
                            if (!StringUtil.equalsIgnoreCase(model.PlateE10, model.PlateNo) && newPlateFlag.Equals(UIConstants.GenericNo))
                            {
                                newPlateFlag = UIConstants.GenericYes;
                            }

                            // The attach runs when a new plate is wanted or the record still
                            // carries E12Code, and only if the renewal-year check returned false.
                            if ( (  newPlateFlag.Equals(UIConstants.GenericYes) || string.Equals(phxRegFailDto.PhxRegCode, UIConstants.E12Code) ) && ! e13CallNotRequired)
                            {

                                // Looks up the entered plate by number to learn its VersionNum;
                                // the inquiry's errors go to getVehRegInfoErrors only.
                                LcsVehicleDto lcsVehPlateInfo = new LcsVehicleDto();
                                AppErrors plateInquiryError = new AppErrors();
                                UICInput uicInput1 = null;
                                UICOutput uicOutput1 = null;
                                LcsGetVehicleRegInfoRequest param1 = new LcsGetVehicleRegInfoRequest
                                {
                                    plate = model.PlateNo,
                                    systemVin = 0,
                                    vin = "",
                                    searchCriteria = IRPCodes.PLATE_NBR,
                                    appErrors = getVehRegInfoErrors
                                };
                                uicInput1 = new UICInput
                                {
                                    ParameterDto = param1,
                                    InterfaceName = UIConstants.VELLENOService,
                                    UNAME = webContext.UserId,
                                    OperationName = UIConstants.GetVehicleRegInfoOperation
                                };
                                uicOutput1 = _iUICConnectorQueryService.execute(uicInput1, webContext.ToSessionContext());

                                if (uicOutput1 != null)
                                {
                                    if (uicOutput1.ResponseDto != null)
                                    {
                                        lcsVehPlateInfo = (LcsVehicleDto) uicOutput1.ResponseDto;
                                    }
                                }

                                // Set even when nothing comes back. It stops the fleet-transfer,
                                // recycle E18 and credential-print data update sections from also
                                // running for this vehicle.
                                isPlateInquiryExecuted = true;
                                if (lcsVehPlateInfo != null)
                                {
                                    // A plate LCS does not know yet is sent with version "0"; a
                                    // known plate is sent with its current version.
                                    lcsVehicleDto.LcsPlateInfo.VersionNum = lcsVehPlateInfo.LcsPlateInfo != null ? lcsVehPlateInfo.LcsPlateInfo.VersionNum : "0";
                                }
                                else
                                {
                                    lcsVehicleDto.LcsPlateInfo.VersionNum = "0";
                                }
                                lcsVehicleDto.LcsPlateInfo.Plate = model.PlateNo;


                                // NewPlateInd is "No" when the vehicle already had exactly this
                                // plate, or when LCS override is ticked without the new-plate box.
                                // Otherwise it follows the new-plate checkbox. For add-UID service
                                // it reverts to "No" when the entered plate equals the plate on
                                // the earlier supplement.
                                if ((StringUtil.equalsIgnoreCase(vehSuppDto.ExistingPlateF, UIConstants.GenericYes) &&
                                     StringUtil.equalsIgnoreCase(vehSuppDto.ExistingPlateNbr, model.PlateNo))
                                    || (model.ChkOverrideFromLcs && !model.chkNewPlateInd))
                                    {
                                        lcsVehicleDto.LcsPlateInfo.NewPlateInd = UIConstants.GenericNo;
                                    }
                                    else
                                    {
                                        if (model.chkNewPlateInd)
                                        {
                                            lcsVehicleDto.LcsPlateInfo.NewPlateInd = UIConstants.GenericYes;
                                        }
                                        else
                                        {
                                            lcsVehicleDto.LcsPlateInfo.NewPlateInd = UIConstants.GenericNo;
                                        }
                                        if (StringUtil.equalsIgnoreCase(vehSuppDto.SrvcTypeInd, IRPCodes.CREDASTYPEADDUID))
                                        {
                                            VehicleSupplementDto firstVehSuppDto =
                                                _iVehicleQueryService
                                                    .getFromVehicleSupplementDetailsAXV(vehSuppDto.AccountNo,
                                                            vehSuppDto.FleetNo,
                                                            vehSuppDto.FltExpYr,
                                                            vehSuppDto.FltExpM,
                                                            vehSuppDto.SuppNo,
                                                            vehSuppDto.VehID,
                                                            vehSuppDto.SrvcTransId);
                                            RegistrantDto firstRegistrantDto = firstVehSuppDto != null ?
                                                _registrantDao.fetchRegistrantDetails(firstVehSuppDto.RegId) : null;
                                            if (firstRegistrantDto != null && StringUtil.equalsIgnoreCase(model.PlateNo, firstRegistrantDto.PlateNbr))
                                            {
                                                lcsVehicleDto.LcsPlateInfo.NewPlateInd = UIConstants.GenericNo;
                                            }
                                        }
                                    }

                                // A blank SSC number is replaced by the configured SSCNbr default;
                                // an entered one is upper-cased.
                                if (string.IsNullOrEmpty(model.SSCNo))
                                    lcsVehicleDto.SscNbr = Constants.UtilSettings.SSCNbr;
                                else
                                    lcsVehicleDto.SscNbr = model.SSCNo.ToUpper();
                                lcsVehicleDto.SscDate = StringUtil.ConvertToDateTime(model.SSCDate);

                                if (StringUtil.isNotBlank(model.VicnNo))
                                {
                                    lcsVehicleDto.Vicn = model.VicnNo;
                                }
                                lcsVehicleDto.PermitNbr = model.PermitNo;

                                // If the form holds a value-tag end date and LCS already has the
                                // registrant's current sticker on this plate, all three val-tag
                                // fields are blanked so no sticker change is sent. Otherwise the
                                // entered sticker is sent, valid from the registrant's issue date
                                // (or the fleet effective date when that is DateTime.MinValue) to
                                // the fleet expiry. hfValTagEndDate is cleared both ways.
                                String strOldValTag = registrantDto.StkrNbr;
                                if ( StringUtil.isNotBlank(model.hfValTagEndDate) && lcsVehPlateInfo != null && lcsVehPlateInfo.LcsPlateInfo != null &&
                                    (StringUtil.isNotBlank(lcsVehPlateInfo.LcsPlateInfo.ValTag) && string.Equals(strOldValTag, lcsVehPlateInfo.LcsPlateInfo.ValTag)))
                                {

                                    lcsVehicleDto.LcsPlateInfo.ValStartDate = "";
                                    lcsVehicleDto.LcsPlateInfo.ValEndDate = "";
                                    lcsVehicleDto.LcsPlateInfo.ValTag = "";
                                    model.hfValTagEndDate = string.Empty;
                                }
                                else
                                {
                                    lcsVehicleDto.LcsPlateInfo.ValTag = model.StickerNo;
                                    if(registrantDto.RegIssueDate == DateTime.MinValue)
                                    {
                                        lcsVehicleDto.LcsPlateInfo.ValStartDate = fleetDto.getFltEffDate().ToString("yyyyMMdd");
                                    }
                                    else
                                    {
                                        lcsVehicleDto.LcsPlateInfo.ValStartDate = registrantDto.getRegIssDt().ToString("yyyyMMdd");
                                    }
                                    
                                    // The expiry is built as day/month/year text, such as "31/3/"
                                    // followed by the year for day 31 and month 3.
                                    // StringUtil.ConvertToDateTime converts it, and it is sent as
                                    // yyyyMMdd.
                                    DateTime dt = StringUtil.ConvertToDateTime(
                                        fleetDto.FltExpDay.ToString() + "/" +
                                        fleetDto.FltExpMonth.ToString() + "/" + fleetDto.FltExpYear.ToString()
                                            .ToString());

                                    lcsVehicleDto.LcsPlateInfo.ValEndDate = dt.ToString("yyyyMMdd");
                                    model.hfValTagEndDate = string.Empty;
                                }
                                lcsVehicleDto.LcsPlateInfo.Status = vehSuppDto.DelReasonInd;

                                // For add-UID service, the val-tag fields are blanked when the
                                // earlier supplement's registrant had the same plate, trimmed and
                                // ignoring case, and a sticker number, so that sticker is not sent
                                // again.
                                if (StringUtil.equalsIgnoreCase(vehSuppDto.SrvcTypeInd, IRPCodes.CREDASTYPEADDUID))
                                {
                                    VehicleSupplementDto prevVehSuppDto1 =
                                        _iVehicleQueryService
                                            .getFromVehicleSupplementDetailsAXV(vehSuppDto.AccountNo,
                                                    vehSuppDto.FleetNo,
                                                    vehSuppDto.FltExpYr,
                                                    vehSuppDto.FltExpM,
                                                    vehSuppDto.SuppNo,
                                                    vehSuppDto.VehID,
                                                    vehSuppDto.SrvcTransId);
                                    if (prevVehSuppDto1 != null)
                                    {
                                        VehicleDto prevVehicicle =
                                            _iVehicleQueryService.fetchVehicleDetails(prevVehSuppDto1.VehID);

                                        RegistrantDto prevRegistrant =
                                            _registrantDao.fetchRegistrantDetails(prevVehSuppDto1.RegId);

                                        if (prevRegistrant != null
                                            && StringUtil.equalsIgnoreCase(prevRegistrant.PlateNbr.Trim(), model.PlateNo.Trim())
                                            && StringUtil.isNotBlank(prevRegistrant.StkrNbr) )
                                        {
                                            lcsVehicleDto.LcsPlateInfo.ValTag = "";
                                            lcsVehicleDto.LcsPlateInfo.ValStartDate = "";
                                            lcsVehicleDto.LcsPlateInfo.ValEndDate = "";
                                        }
                                    }

                                }
                                // Opens a PLATEATTACHUPDATE log row before the attach call; it is
                                // closed after the response in the same way as the other steps.
                                long irpTransLogId = irpTransLog.insertTransLog(webContext.ToSessionContext(),
                                    webContext.TransectionId,
                                    DBTablesNames.PLATEATTACHUPDATE, UIConstants.DBOperationUpdate,
                                    UIConstants.TransLogUpdateType, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, "");


                                lcsVehicleDto.LcsPlateInfo.Rin = fleetDto.FlFleetRin;
                                // The attach also sends the form's PMCVI value, the main-frame
                                // user id, the status record and the supplement type.
                                lcsVehicleDto.Pmi = model.PMCVI;
                                AppErrors E13CallErrors = new AppErrors();
                                // Reset so the SSC and timestamp reads below have an object even
                                // when no response is parsed.
                                lcsResponse = new LcsResponse();
                                UICInput uicInput2 = null;
                                UICOutput uicOutput2 = null;
                                PlateAttachUpdateRequest param2 = new PlateAttachUpdateRequest
                                {
                                    vehicleInfo = lcsVehicleDto,
                                    appErrors = E13CallErrors,
                                    mainFrameUserId = webContext.MainFrameUserId,
                                    phxRegFailDto = phxRegFailDto,
                                    suppType = supplementDto.SuppTypeInd
                                };
                                uicInput2 = new UICInput
                                {
                                    ParameterDto = param2,
                                    InterfaceName = UIConstants.VELLENOService,
                                    UNAME = webContext.UserId,
                                    OperationName = UIConstants.PlateAttachUpdate
                                };

                                uicOutput2 = _iUICConnectorQueryService.execute(uicInput2, webContext.ToSessionContext());

                                if (uicOutput2 != null)
                                {
                                    // Errors go to E13CallErrors, which decides the outcome, and
                                    // to plateInquiryError for ModelState. Plain messages are
                                    // added to the shared errors object instead and never reach
                                    // E13CallErrors, so they do not fail the attach.
                                    if (Constants.AppUtil.extractErrors(uicOutput2.AppErrors) != null)
                                    {
                                        E13CallErrors.addAppErrors(uicOutput2.AppErrors);
                                        plateInquiryError.addAppErrors(uicOutput2.AppErrors);
                                        _CoreUtil.setModelErrors(plateInquiryError, ModelState);
                                    }
                                    else if (Constants.AppUtil.extractMessages(uicOutput2.AppErrors) != null)
                                    {
                                        errors.addAppErrors(uicOutput2.AppErrors);
                                        _CoreUtil.setModelErrors(plateInquiryError, ModelState);
                                    }
                                    if (uicOutput2.ResponseDto != null)
                                    {
                                        lcsResponse = (LcsResponse) uicOutput2.ResponseDto;
                                    }
                                }

                                // SSC reconciliation, repeated after every E13-style call. An
                                // entry of 20 letters and digits, or one equal to the returned
                                // number, takes the returned number and date. An 8-character entry
                                // that differs keeps the entered number and SSCDate. Any other
                                // entry leaves the registrant's SSC fields as they were; for
                                // example, "AB12CD34" against a different returned number is kept.
                                if (!String.IsNullOrEmpty(model.SSCNo))
                                {
                                    if (Regex.IsMatch(model.SSCNo, @"^([0-9A-Za-z]{20}$)") || model.SSCNo == lcsResponse.SscNbr)
                                    {
                                        registrantDto.SSCNbr = lcsResponse.SscNbr;
                                        registrantDto.SSCDt = lcsResponse.SscDate;
                                    }
                                    else if (Regex.IsMatch(model.SSCNo, @"^([0-9A-Za-z]{8}$)"))
                                    {
                                        if (model.SSCNo != lcsResponse.SscNbr)
                                        {
                                            registrantDto.SSCNbr = model.SSCNo;
                                            registrantDto.SSCDt = (DateTime)model.SSCDate;
                                        }
                                        else
                                        {
                                            registrantDto.SSCNbr = lcsResponse.SscNbr;
                                            registrantDto.SSCDt = lcsResponse.SscDate;
                                        }
                                    }
                                }

                                // A non-empty PMI in the response replaces the registrant's PMCVI
                                // and its date.
                                if (lcsResponse != null && !string.IsNullOrEmpty(lcsResponse.PMI))
                                {
                                    registrantDto.PMCVI = lcsResponse.PMI;
                                    registrantDto.PMCVIDt = lcsResponse.PMIDate;
                                }

                                // The local objects are refreshed from the sent LCS record only
                                // when a response came back and E13CallErrors is empty.
                                if (uicOutput2 != null && uicOutput2.ResponseDto != null &&
                                    Constants.AppUtil.extractMessages(E13CallErrors) == null)
                                {
                                    updateVehicleInfoFromLCS(vehicleDto, registrantDto, vehSuppDto, lcsVehicleDto);
                                }
                                var transLogDto = _TransLogDao.getTanslogDtobyUID(irpTransLogId, webContext.TransectionId);

                                // Close-out for the attach. Any content in E13CallErrors flags the
                                // row and sets "F"; otherwise "P", "E" and the response timestamp
                                // are stored.
                                if (Constants.AppUtil.extractMessages(E13CallErrors) != null)
                                {
                                    _TransLogDao.updateTransLogForError(webContext.TransectionId, irpTransLogId,
                                                                        webContext.UserId, "");
                                    phxRegFailDto.RegStatus = "F";
                                }
                                else
                                {
                                    phxRegFailDto.RegStatus = "P";
                                    phxRegFailDto.McsComment = "E";
                                    transLogDto.Row_Image_Text = lcsResponse.ServiceProviderTimestamp;

                                    _TransLogDao.updateTransLogDto(transLogDto);
                                    #region SSC

                                    // With an SSC number entered, a successful attach marks the
                                    // local vehicle's LCS status "FIT" and saves it with the
                                    // current user and time.
                                    if (StringUtil.isNotBlank(model.SSCNo))
                                    {
                                        vehicleDto.LcsVehicleStatus = "FIT";
                                        vehicleDto.LastUpdUserId = webContext.UserId;
                                        vehicleDto.LastUpdTs = DateTime.Now;
                                        _iVehicleCommandService.updateVehicle(vehicleDto);
                                    }

                                    #endregion
                                }
                                // The record is saved after both outcomes.
                                _iPaymentCommandService.updatePhxRegFailDto(phxRegFailDto, webContext.ToSessionContext());
                            }

                        }

                        #region Fleet Transfer
                        // Fleet transfer applies only to ADDIT service, and only when the attach
                        // step's plate inquiry did not run. A source fleet whose RIN, as text,
                        // equals the LCS vehicle's Rin moves the vehicle with its plate; anything
                        // else takes the plate-transfer path.
                        if (StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, IRPCodes.CREDASTYPEADDIT) && !isPlateInquiryExecuted)
                        {
                            AppErrors transferErrors = new AppErrors();
                            // srcFleetRin defaults to 0 without a source fleet, but that case
                            // already fails the null test. For example, a source RIN of 4711 and
                            // an LCS Rin of "4711" select the vehicle transfer.
                            int srcFleetRin = srcVehicleFleetDetailsDto != null ? srcVehicleFleetDetailsDto.FlFleetRin : 0;
                            if (srcVehicleFleetDetailsDto != null && StringUtil.equalsIgnoreCase(srcFleetRin.ToString(), lcsVehicleDto.Rin))
                            {
                                long irpTransLogId = irpTransLog.insertTransLog(webContext.ToSessionContext(),
                                    webContext.TransectionId,
                                    DBTablesNames.VEHICLETRANSFERUPDATE, UIConstants.DBOperationUpdate,
                                    UIConstants.TransLogUpdateType, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, "");
                                // The LCS record is pointed at the current fleet's RIN before it
                                // is sent, and a blank SSC number gets the configured default.
                                lcsVehicleDto.Rin = Convert.ToString(fleetDto.FlFleetRin);
                                var transLogDto = _TransLogDao.getTanslogDtobyUID(irpTransLogId, webContext.TransectionId);
                                if (StringUtil.isBlank(lcsVehicleDto.SscNbr))
                                    lcsVehicleDto.SscNbr = Constants.UtilSettings.SSCNbr;

                                LcsVehicleDto transferredVehicle = new LcsVehicleDto();
                                AppErrors transferModelErrors = new AppErrors();
                                UICInput uicInput3 = null;
                                UICOutput uicOutput3 = null;
                                // The request carries the registrant, supplement, LCS record and
                                // status record. transferErrors decides the outcome, while
                                // transferModelErrors only feeds ModelState.
                                VehicleTransferUpdateRequest param3 = new VehicleTransferUpdateRequest
                                {
                                    vehRegInfo = registrantDto,
                                    vehSuppInfo = vehSuppDto,
                                    lcsVehDto = lcsVehicleDto,
                                    appErrors = transferErrors,
                                    phxRegFailDto = phxRegFailDto
                                };
                                uicInput3 = new UICInput
                                {
                                    ParameterDto = param3,
                                    InterfaceName = UIConstants.VELLENOService,
                                    UNAME = webContext.UserId,
                                    OperationName = "VehicleTransferUpdate"
                                };

                                uicOutput3 = _iUICConnectorQueryService.execute(uicInput3, webContext.ToSessionContext());

                                if (uicOutput3 != null)
                                {
                                    if (Constants.AppUtil.extractErrors(uicOutput3.AppErrors) != null || Constants.AppUtil.extractMessages(uicOutput3.AppErrors) != null)
                                    {
                                        transferErrors.addAppErrors(uicOutput3.AppErrors);
                                        transferModelErrors.addAppErrors(uicOutput3.AppErrors);
                                        _CoreUtil.setModelErrors(transferModelErrors, ModelState);
                                    }
                                    if (uicOutput3.ResponseDto != null)
                                    {
                                        transferredVehicle = (LcsVehicleDto) uicOutput3.ResponseDto;
                                    }
                                }

                                // Any message flags the row, copies the errors into errors and
                                // sets "F". On success the timestamp comes from the returned
                                // vehicle's ServiceTimeStamp rather than from an LcsResponse.
                                if (Constants.AppUtil.extractMessages(transferErrors) != null)
                                {
                                    _TransLogDao.updateTransLogForError(webContext.TransectionId, irpTransLogId,
                                                                        webContext.UserId, "");
                                    errors.addAppErrors(transferErrors);
                                    phxRegFailDto.RegStatus = "F";
                                }
                                else
                                {
                                    phxRegFailDto.RegStatus = "P";
                                    phxRegFailDto.McsComment = "E";
                                    transLogDto.Row_Image_Text = transferredVehicle.ServiceTimeStamp;

                                    _TransLogDao.updateTransLogDto(transLogDto);

                                    // After a successful transfer the vehicle is read again by
                                    // system VIN, with errors going to the shared errors object.
                                    // The refreshed record is applied through
                                    // updateVehicleInfoFromLCS; with no response, the empty
                                    // LcsVehicleDto created here is passed instead.
                                    LcsVehicleDto refreshedVehicle = new LcsVehicleDto();
                                    UICInput uicInput4 = null;
                                    UICOutput uicOutput4 = null;
                                    LcsGetVehicleRegInfoRequest param4 = new LcsGetVehicleRegInfoRequest
                                    {
                                        plate = string.Empty,
                                        systemVin = vehicleDto.getPhoenixVehId(),
                                        vin = "",
                                        searchCriteria = "SystemVin",
                                        appErrors = errors
                                    };
                                    uicInput4 = new UICInput
                                    {
                                        ParameterDto = param4,
                                        InterfaceName = UIConstants.VELLENOService,
                                        UNAME = webContext.UserId,
                                        OperationName = UIConstants.GetVehicleRegInfoOperation
                                    };
                                    uicOutput4 = _iUICConnectorQueryService.execute(uicInput4, webContext.ToSessionContext());

                                    if (uicOutput4 != null)
                                    {
                                        if (Constants.AppUtil.extractErrors(uicOutput4.AppErrors) != null)
                                        {
                                            errors.addAppErrors(uicOutput4.AppErrors);
                                        }
                                        else if (Constants.AppUtil.extractMessages(uicOutput4.AppErrors) != null)
                                        {
                                            foreach (AppError appError in uicOutput4.AppErrors.AppError)
                                            {
                                                appError.IsError = false;
                                                appError.IsInfo = true;
                                            }

                                            errors.addAppErrors(uicOutput4.AppErrors);
                                        }
                                        if (uicOutput4.ResponseDto != null)
                                        {
                                            refreshedVehicle = (LcsVehicleDto) uicOutput4.ResponseDto;
                                        }
                                    }

                                    updateVehicleInfoFromLCS(vehicleDto, registrantDto, vehSuppDto, refreshedVehicle);

                                    // Same SSC follow-up as the attach: status "FIT" and a save
                                    // when an SSC number was entered.
                                    if (StringUtil.isNotBlank(model.SSCNo))
                                    {
                                        vehicleDto.LcsVehicleStatus = "FIT";
                                        vehicleDto.LastUpdUserId = webContext.UserId;
                                        vehicleDto.LastUpdTs = DateTime.Now;
                                        _iVehicleCommandService.updateVehicle(vehicleDto);
                                    }
                                }
                                _iPaymentCommandService.updatePhxRegFailDto(phxRegFailDto, webContext.ToSessionContext());
                            }
                            else
                            {
                                // The plate transfer is skipped entirely when the record already
                                // carries E13Code. The record is still saved, and the sticker step
                                // below may still run.
                                if (phxRegFailDto.PhxRegCode != UIConstants.E13Code)
                                {
                                    // The plate is built from the form and given the current
                                    // fleet's RIN. A plate inquiry by number then supplies its
                                    // VersionNum, or "0" when LCS returns no plate info.
                                    LcsPlateDto transferPlateDto = convertToLcsPlateDto(model);
                                    transferPlateDto.Rin = fleetDto.FlFleetRin;

                                    LcsVehicleDto currentPlate = new LcsVehicleDto();
                                    UICInput uicInput3 = null;
                                    UICOutput uicOutput3 = null;
                                    LcsGetVehicleRegInfoRequest param3 = new LcsGetVehicleRegInfoRequest
                                    {
                                        plate = model.PlateNo,
                                        systemVin = 0,
                                        vin = "",
                                        searchCriteria = IRPCodes.PLATE_NBR,
                                        appErrors = getVehRegInfoErrors
                                    };
                                    uicInput3 = new UICInput
                                    {
                                        ParameterDto = param3,
                                        InterfaceName = UIConstants.VELLENOService,
                                        UNAME = webContext.UserId,
                                        OperationName = UIConstants.GetVehicleRegInfoOperation
                                    };
                                    uicOutput3 = _iUICConnectorQueryService.execute(uicInput3, webContext.ToSessionContext());

                                    if (uicOutput3 != null)
                                    {
                                        if (uicOutput3.ResponseDto != null)
                                        {
                                            currentPlate = (LcsVehicleDto) uicOutput3.ResponseDto;
                                        }
                                    }

                                    if (currentPlate != null)
                                    {
                                        transferPlateDto.VersionNum = currentPlate.LcsPlateInfo != null ? currentPlate.LcsPlateInfo.VersionNum : "0";
                                    }
                                    else
                                    {
                                        transferPlateDto.VersionNum = "0";
                                    }

                                    long irpTransLogId = irpTransLog.insertTransLog(webContext.ToSessionContext(),
                                        webContext.TransectionId,
                                        DBTablesNames.PLATETRANSFERUPDATE, UIConstants.DBOperationUpdate,
                                        UIConstants.TransLogUpdateType, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, "");

                                    lcsResponse = new LcsResponse();
                                    UICInput uicInput4 = null;
                                    UICOutput uicOutput4 = null;
                                    // The transfer call is made only when the plate's current RIN
                                    // differs from the target. For example, if both are 4711, no
                                    // call is made, uicOutput4 stays null and transferErrors stays
                                    // empty, so the record is marked "P" with the timestamp of the
                                    // fresh LcsResponse.
                                    int currentPlateRin = currentPlate.LcsPlateInfo != null ? currentPlate.LcsPlateInfo.Rin : 0;

                                    if (transferPlateDto.Rin != currentPlateRin)
                                    {
                                        PlateTransferUpdateRequest param4 = new PlateTransferUpdateRequest
                                        {
                                            plateInfo = transferPlateDto,
                                            appErrors = transferErrors,
                                            phxRegFailDto = phxRegFailDto
                                        };
                                        uicInput4 = new UICInput
                                        {
                                            ParameterDto = param4,
                                            InterfaceName = UIConstants.VELLENOService,
                                            UNAME = webContext.UserId,
                                            OperationName = "PlateTransferUpdate"
                                        };
                                        uicOutput4 = _iUICConnectorQueryService.execute(uicInput4, webContext.ToSessionContext());
                                    }

                                    if (uicOutput4 != null)
                                    {
                                        if (Constants.AppUtil.extractErrors(uicOutput4.AppErrors) != null || Constants.AppUtil.extractMessages(uicOutput4.AppErrors) != null)
                                        {
                                            transferErrors.addAppErrors(uicOutput4.AppErrors);
                                        }
                                        if (uicOutput4.ResponseDto != null)
                                        {
                                            lcsResponse = (LcsResponse) uicOutput4.ResponseDto;
                                        }
                                    }

                                    var transLogDto = _TransLogDao.getTanslogDtobyUID(irpTransLogId, webContext.TransectionId);
                                    if (Constants.AppUtil.extractMessages(transferErrors) != null)
                                    {
                                        _TransLogDao.updateTransLogForError(webContext.TransectionId, irpTransLogId,
                                                                            webContext.UserId, "");
                                        errors.addAppErrors(transferErrors);
                                        phxRegFailDto.RegStatus = "F";
                                    }
                                    else
                                    {
                                        phxRegFailDto.RegStatus = "P";
                                        phxRegFailDto.McsComment = "E";
                                        transLogDto.Row_Image_Text = lcsResponse.ServiceProviderTimestamp;

                                        _TransLogDao.updateTransLogDto(transLogDto);
                                    }
                                }
                                _iPaymentCommandService.updatePhxRegFailDto(phxRegFailDto, webContext.ToSessionContext());

                                // A sticker is sent after the plate step when a sticker number was
                                // entered and transferErrors is empty, including when the transfer
                                // was skipped for E13Code.
                                if (StringUtil.isNotBlank(model.StickerNo) && Constants.AppUtil.extractMessages(transferErrors) == null)
                                {
                                    LcsVehicleDto stickerVehicle = new LcsVehicleDto();
                                    UICInput uicInput5 = null;
                                    UICOutput uicOutput5 = null;
                                    LcsGetVehicleRegInfoRequest param5 = new LcsGetVehicleRegInfoRequest
                                    {
                                        plate = model.PlateNo,
                                        systemVin = 0,
                                        vin = "",
                                        searchCriteria = IRPCodes.PLATE_NBR,
                                        appErrors = getVehRegInfoErrors
                                    };
                                    uicInput5 = new UICInput
                                    {
                                        ParameterDto = param5,
                                        InterfaceName = UIConstants.VELLENOService,
                                        UNAME = webContext.UserId,
                                        OperationName = UIConstants.GetVehicleRegInfoOperation
                                    };
                                    uicOutput5 = _iUICConnectorQueryService.execute(uicInput5, webContext.ToSessionContext());

                                    if (uicOutput5 != null)
                                    {
                                        if (uicOutput5.ResponseDto != null)
                                        {
                                            stickerVehicle = (LcsVehicleDto) uicOutput5.ResponseDto;
                                        }
                                    }

                                    // A plate LCS does not return is described by the entered
                                    // number with version "0". Validity runs from the fleet
                                    // effective date to the expiry written as year, two-digit
                                    // month and two-digit day; for example, month 3 and day 7 end
                                    // in "0307".
                                    if (stickerVehicle.LcsPlateInfo == null)
                                        stickerVehicle.LcsPlateInfo = new LcsPlateDto { Plate = model.PlateNo, VersionNum = "0" };
                                    stickerVehicle.LcsPlateInfo.ValTag = model.StickerNo;
                                    stickerVehicle.LcsPlateInfo.ValStartDate = fleetDto.FltEffDate.ToString("yyyyMMdd");
                                    stickerVehicle.LcsPlateInfo.ValEndDate = fleetDto.FltExpYear.ToString() +
                                                                             fleetDto.FltExpMonth.ToString("00") +
                                                                             fleetDto.FltExpDay.ToString("00");
                                    stickerVehicle.Pmi = model.PMCVI;
                                    // E13Call receives the shared errors, the status record and
                                    // the current lcsResponse, and its return value replaces
                                    // lcsResponse. The SSC and PMI reconciliation below runs only
                                    // when it returns an object.
                                    lcsResponse = E13Call(irpTransLog, errors, lcsResponse, phxRegFailDto, stickerVehicle);

                                    if (lcsResponse != null)
                                    {
                                        if (!String.IsNullOrEmpty(model.SSCNo))
                                        {
                                            if (Regex.IsMatch(model.SSCNo, @"^([0-9A-Za-z]{20}$)") || model.SSCNo == lcsResponse.SscNbr)
                                            {
                                                registrantDto.SSCNbr = lcsResponse.SscNbr;
                                                registrantDto.SSCDt = lcsResponse.SscDate;
                                            }
                                            else if (Regex.IsMatch(model.SSCNo, @"^([0-9A-Za-z]{8}$)"))
                                            {
                                                if (model.SSCNo != lcsResponse.SscNbr)
                                                {
                                                    registrantDto.SSCNbr = model.SSCNo;
                                                    registrantDto.SSCDt = (DateTime) model.SSCDate;
                                                }
                                                else
                                                {
                                                    registrantDto.SSCNbr = lcsResponse.SscNbr;
                                                    registrantDto.SSCDt = lcsResponse.SscDate;
                                                }
                                            }
                                        }

                                        if (lcsResponse != null && !string.IsNullOrEmpty(lcsResponse.PMI))
                                        {
                                            registrantDto.PMCVI = lcsResponse.PMI;
                                            registrantDto.PMCVIDt = lcsResponse.PMIDate;
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // Without an LCS vehicle record none of the attach or transfer steps can
                        // run, so E12Code is stored on the record.
                        phxRegFailDto.PhxRegCode = UIConstants.E12Code;
                        _iPaymentCommandService.updatePhxRegFailDto(phxRegFailDto, webContext.ToSessionContext());
                    }

                    #region E18 (Credential Assignment Print For RWC & CVF)
                    // The recycle E18 block runs for recycle supplements with recycle or CVIF
                    // service, or for any service type in the enclosing list when the renewal-year
                    // check returned true. In both cases the attach step's plate inquiry must not
                    // have run.
                    if (((StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, IRPCodes.CREDASTYPERECYCLE) &&
                        StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, IRPCodes.CREDASTYPERECYCLE,
                             IRPCodes.CREDASTYPECVIF)) || e13CallNotRequired) && !isPlateInquiryExecuted)
                    {
                        if (requireE12E13Call)
                        {
                            // Set before the null test on lcsVehicleDto, so the credential-print
                            // data update is skipped for this vehicle even if no E13 call follows.
                            isE13Executed = true;

                            var plateDto = convertToLcsPlateDto(model);

                            int intGvw = 0;
                            // generatePermitReport, read below, is a member field. This call comes
                            // before that read.
                            CheckToGenerateVehiclePermitReport(vehSuppDto, registrantDto, vehicleDto, supplementDto);
                            intGvw = _iVehicleSupplementCommandSevice.getGVW(vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr,
                                                                        vehSuppDto.FltExpM, vehSuppDto.SuppNo, registrantDto.WeightGroupNo,
                                                                        Constants.UtilSettings.BaseJuris);


                            plateDto.RgwNum = intGvw.ToString();
                            if (fleetDetailsDtoPreviousYear != null)
                            {
                                plateDto.ValStartDate = fleetDetailsDtoPreviousYear.FltEffDate.ToString("yyyyMMdd");
                                plateDto.ValEndDate = fleetDetailsDtoPreviousYear.FltExpYear.ToString() +
                                                      fleetDetailsDtoPreviousYear.FltExpMonth.ToString("00") +
                                                      fleetDetailsDtoPreviousYear.FltExpDay.ToString("00");

                            }
                            // Pushes everything collected so far into ModelState before the E13
                            // call.
                            _CoreUtil.setModelErrors(errors, ModelState);

                            if (lcsVehicleDto != null)
                            {
                                // The vehicle's plate is overwritten with the entered plate,
                                // sticker and weight. The permit is sent only when
                                // generatePermitReport is set and is null otherwise. When fleetDto
                                // exists, validity comes from the current fleet's dates.
                                lcsVehicleDto.LcsPlateInfo.Plate = model.PlateNo;
                                lcsVehicleDto.LcsPlateInfo.ValTag = model.StickerNo;
                                if (generatePermitReport)
                                {
                                    lcsVehicleDto.LcsPlateInfo.Permit = model.PermitNo;
                                }
                                else
                                {
                                    lcsVehicleDto.LcsPlateInfo.Permit = null;
                                }
                                lcsVehicleDto.LcsPlateInfo.RgwNum = intGvw.ToString();

                                if (fleetDto != null)
                                {
                                    lcsVehicleDto.LcsPlateInfo.ValStartDate = fleetDto.FltEffDate.ToString("yyyyMMdd");
                                    lcsVehicleDto.LcsPlateInfo.ValEndDate = fleetDto.FltExpYear.ToString() +
                                                                            fleetDto.FltExpMonth.ToString("00") +
                                                                            fleetDto.FltExpDay.ToString("00");

                                }

                                // getPlateVersionNumber works from the model and records into
                                // getVehRegInfoErrors, which no later step here tests.
                                lcsVehicleDto.LcsPlateInfo.VersionNum =
                                    getPlateVersionNumber(getVehRegInfoErrors, model);


                                if (StringUtil.isNotBlank(model.VicnNo))
                                {
                                    lcsVehicleDto.Vicn = model.VicnNo;
                                }
                                lcsVehicleDto.Pmi = model.PMCVI;
                                lcsResponse = E13Call(irpTransLog, errors, lcsResponse, phxRegFailDto, lcsVehicleDto);

                                #region E13 CALL v2

                                if (lcsResponse != null)
                                {
                                    if (!String.IsNullOrEmpty(model.SSCNo))
                                    {
                                        if (Regex.IsMatch(model.SSCNo, @"^([0-9A-Za-z]{20}$)") || model.SSCNo == lcsResponse.SscNbr)
                                        {
                                            registrantDto.SSCNbr = lcsResponse.SscNbr;
                                            registrantDto.SSCDt = lcsResponse.SscDate;
                                        }
                                        else if (Regex.IsMatch(model.SSCNo, @"^([0-9A-Za-z]{8}$)"))
                                        {
                                            if (model.SSCNo != lcsResponse.SscNbr)
                                            {
                                                registrantDto.SSCNbr = model.SSCNo;
                                                registrantDto.SSCDt = (DateTime) model.SSCDate;
                                            }
                                            else
                                            {
                                                registrantDto.SSCNbr = lcsResponse.SscNbr;
                                                registrantDto.SSCDt = lcsResponse.SscDate;
                                            }
                                        }
                                    }

                                    if (lcsResponse != null && !string.IsNullOrEmpty(lcsResponse.PMI))
                                    {
                                        registrantDto.PMCVI = lcsResponse.PMI;
                                        registrantDto.PMCVIDt = lcsResponse.PMIDate;
                                    }
                                }
                                #endregion
                            }
                            else
                            {
                                // When checkforE12_E13CallRequired found no call needed, E13Code
                                // is stored instead.
                                phxRegFailDto.PhxRegCode = UIConstants.E13Code;
                                _iPaymentCommandService.updatePhxRegFailDto(phxRegFailDto, webContext.ToSessionContext());
                            }
                        }
                    }
                    #endregion
                }
                #endregion 

            #region E18 (Credential Assignment Print)
            // Credential print for CMB, CWT, CVF and CVN supplements, all of which also pass the
            // outer type test; device service is excluded.
            if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "CMB", "CWT", "CVF", "CVN")
            && !StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd,
                                              IRPCodes.CREDASTYPEDEVICE) )
            {

                // The vehicle's earlier registration is used to compare weights.
                // VehicleWeightNotChangedFlag stays true unless the earlier weight equals the
                // current one. For example, 26000 against an earlier 26000 sets it false; 26000
                // against 30000, or no earlier record, leaves it true.
                VehicleSupplementDto holdPrevRegVeh = _iVehicleQueryService.prevVehSupDtoForVehiTransInquiry(
                    vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM,
                    vehSuppDto.VehID, vehSuppDto.SuppNo);

                RegistrantDto holdPrevRegRecord = null;

                bool VehicleWeightNotChangedFlag = true;

                int intGvw = _iVehicleSupplementCommandSevice.getGVW(accoutNo, fltNo, fltExpYr,
                                                                        fltExpMn, suppNo, registrantDto.WeightGroupNo,
                                                                        Constants.UtilSettings.BaseJuris);

                if (holdPrevRegVeh != null)
                {
                    holdPrevRegRecord = _registrantDao.fetchRegistrantDetails(holdPrevRegVeh.RegId);
                    if (holdPrevRegRecord != null)
                    {
                        int intHoldPrevGvw = _iVehicleSupplementCommandSevice.getGVW(accoutNo, fltNo, fltExpYr,
                                                                        fltExpMn, holdPrevRegRecord.SupNo, holdPrevRegRecord.WeightGroupNo,
                                                                        Constants.UtilSettings.BaseJuris);

                        if (intHoldPrevGvw == intGvw)
                            VehicleWeightNotChangedFlag = false;
                    }
                }

                // Runs only when neither the attach nor the recycle E13 path handled the vehicle.
                if (!isPlateInquiryExecuted && !isE13Executed)
                {
                    // While the flag is true the plate data is sent through
                    // VehicleDataLicensingUpdate; when it is false, the permit numbers are
                    // compared instead.
                    if ( VehicleWeightNotChangedFlag )
                    {
                        if (lcsVehicleDto != null)
                        {
                            // A missing LCS plate gets a new object with version "0"; an existing
                            // one takes its version from getPlateVersionNumber. Weight, permit and
                            // plate come from the current values, and ValTag is null, so no
                            // sticker is sent with this update.
                            if (lcsVehicleDto.LcsPlateInfo == null)
                            {
                                lcsVehicleDto.LcsPlateInfo = new LcsPlateDto();
                                lcsVehicleDto.LcsPlateInfo.VersionNum = "0";
                            }
                            else
                            {
                                lcsVehicleDto.LcsPlateInfo.VersionNum = getPlateVersionNumber(getVehRegInfoErrors, model);
                            }

                            lcsVehicleDto.LcsPlateInfo.RgwNum = Convert.ToString(intGvw);
                            lcsVehicleDto.LcsPlateInfo.Permit = model.PermitNo;
                            lcsVehicleDto.LcsPlateInfo.Plate = model.PlateNo;
                            lcsVehicleDto.LcsPlateInfo.ValTag = null;

                            AppErrors vehDataLcsErrors = new AppErrors();
                            long irpTransLogId = irpTransLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId,
                                DBTablesNames.VEHICLEDATALICENSINGUPDATE, UIConstants.DBOperationUpdate,
                                UIConstants.TransLogUpdateType, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, "");

                            lcsResponse = new LcsResponse();
                            UICInput uicInput1 = null;
                            UICOutput uicOutput1 = null;
                            // Only plateInfo is sent; the vehicle, fleet and address parts are
                            // null.
                            VehicleDataLicensingUpdateRequest param1 = new VehicleDataLicensingUpdateRequest
                            {
                                vehicleInfo = null,
                                fleetInfo = null,
                                addressInfo = null,
                                plateInfo = lcsVehicleDto.LcsPlateInfo,
                                appErrors = vehDataLcsErrors,
                                phxRegFailDto = phxRegFailDto
                            };
                            uicInput1 = new UICInput
                            {
                                ParameterDto = param1,
                                InterfaceName = UIConstants.VELLENOService,
                                UNAME = webContext.UserId,
                                OperationName = UIConstants.VehicleDataLicensingUpdate
                            };

                            uicOutput1 = _iUICConnectorQueryService.execute(uicInput1, webContext.ToSessionContext());

                            if (uicOutput1 != null)
                            {
                                // Errors, and messages switched to informational, both land in
                                // vehDataLcsErrors.
                                if (Constants.AppUtil.extractErrors(uicOutput1.AppErrors) != null)
                                {
                                    vehDataLcsErrors.addAppErrors(uicOutput1.AppErrors);
                                }
                                else if (Constants.AppUtil.extractMessages(uicOutput1.AppErrors) != null)
                                {
                                    foreach (AppError appError in uicOutput1.AppErrors.AppError)
                                    {
                                        appError.IsError = false;
                                        appError.IsInfo = true;
                                    }

                                    vehDataLcsErrors.addAppErrors(uicOutput1.AppErrors);
                                }
                                if (uicOutput1.ResponseDto != null)
                                {
                                    lcsResponse = (LcsResponse) uicOutput1.ResponseDto;
                                }
                            }

                            TransLogDto transLogDto = _TransLogDao.getTanslogDtobyUID(irpTransLogId, webContext.TransectionId);

                            // The close-out tests for both messages and errors, so either one
                            // flags the row and sets "F"; otherwise "P", "E" and the timestamp are
                            // stored.
                            if (Constants.AppUtil.extractMessages(vehDataLcsErrors) != null || Constants.AppUtil.extractErrors(vehDataLcsErrors) != null)
                            {
                                _TransLogDao.updateTransLogForError(webContext.TransectionId, irpTransLogId,
                                                                    webContext.UserId, "");
                                errors.addAppErrors(vehDataLcsErrors);
                                phxRegFailDto.RegStatus = "F";
                            }
                            else
                            {
                                phxRegFailDto.RegStatus = "P";
                                phxRegFailDto.McsComment = "E";

                                transLogDto.Row_Image_Text = lcsResponse.ServiceProviderTimestamp;

                                _TransLogDao.updateTransLogDto(transLogDto);
                            }

                            _iPaymentCommandService.updatePhxRegFailDto(phxRegFailDto, webContext.ToSessionContext());
                        }
                        else
                        {
                            // Without an LCS vehicle record, E18Code is stored instead.
                            phxRegFailDto.PhxRegCode = UIConstants.E18Code;
                            _iPaymentCommandService.updatePhxRegFailDto(phxRegFailDto, webContext.ToSessionContext());
                        }
                    }
                    else
                    {
                        // When the weights match, a permit reissue is forced only if both
                        // registrant records exist and the entered permit differs from the one LCS
                        // reported (PermitNoE10). The entered permit must also not be
                        // CVIF_PERMIT_NUMB_VALUE.
                        if (registrantDto != null && holdPrevRegRecord != null)
                        {
                            if (!StringUtil.equalsIgnoreCase(model.PermitNo, model.PermitNoE10))
                            {
                                if (!StringUtil.equalsIgnoreCase(model.PermitNo, UIConstants.CVIF_PERMIT_NUMB_VALUE))
                                {
                                    e12Executed = true;
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            // Permit reissue runs for CFN supplements, or when the credential print section set
            // e12Executed. It needs plate info on the LCS record; otherwise E11Code is stored.
            if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "CFN") || e12Executed)
            {
                AppErrors printPermitErrors = new AppErrors();
                if (lcsVehicleDto != null && lcsVehicleDto.LcsPlateInfo != null)
                {
                    var irpTransLogId = irpTransLog.insertTransLog(webContext.ToSessionContext(),
                        webContext.TransectionId,
                        DBTablesNames.PERMITREISSUEUPDATE, UIConstants.DBOperationUpdate,
                        UIConstants.TransLogUpdateType, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, "");
                    // convertToLcsVehicleDto builds the vehicle sent for reissue from the local
                    // vehicle and registrant plus the LCS record. The plate version is copied from
                    // LCS.
                    var vehVinResponse = convertToLcsVehicleDto(vehicleDto, registrantDto, lcsVehicleDto);
                    vehVinResponse.LcsPlateInfo.VersionNum = lcsVehicleDto.LcsPlateInfo.VersionNum;

                    lcsResponse = new LcsResponse();
                    UICInput uicInput1 = null;
                    UICOutput uicOutput1 = null;
                    // Asks for print option PRINTOPTION_BOTH as a first print, not a reprint.
                    PermitReissueUpdateRequest param1 = new PermitReissueUpdateRequest
                    {
                        vehicleDto = vehVinResponse,
                        appErrors = printPermitErrors,
                        phxRegFailDto = phxRegFailDto,
                        printOption = UIConstants.PRINTOPTION_BOTH,
                        isReprint = false
                    };
                    uicInput1 = new UICInput
                    {
                        ParameterDto = param1,
                        InterfaceName = UIConstants.VELLENOService,
                        UNAME = webContext.UserId,
                        OperationName = UIConstants.PermitReissueUpdate
                    };

                    uicOutput1 = _iUICConnectorQueryService.execute(uicInput1, webContext.ToSessionContext());

                    if (uicOutput1 != null)
                    {
                        if (Constants.AppUtil.extractErrors(uicOutput1.AppErrors) != null || Constants.AppUtil.extractMessages(uicOutput1.AppErrors) != null)
                        {
                            printPermitErrors.addAppErrors(uicOutput1.AppErrors);
                        }
                        if (uicOutput1.ResponseDto != null)
                        {
                            lcsResponse = (LcsResponse) uicOutput1.ResponseDto;
                        }
                    }
                    var transLogDto = _TransLogDao.getTanslogDtobyUID(irpTransLogId, webContext.TransectionId);
                    // Close-out judged with extractMessages on printPermitErrors, following the
                    // same pattern as the other updates.
                    if (Constants.AppUtil.extractMessages(printPermitErrors) != null)
                    {
                        _TransLogDao.updateTransLogForError(webContext.TransectionId, irpTransLogId,
                                                            webContext.UserId, "");
                        errors.addAppErrors(printPermitErrors);
                        phxRegFailDto.RegStatus = "F";
                    }
                    else
                    {
                        phxRegFailDto.RegStatus = "P";
                        phxRegFailDto.McsComment = "E";
                        transLogDto.Row_Image_Text = lcsResponse.ServiceProviderTimestamp;

                        _TransLogDao.updateTransLogDto(transLogDto);
                    }
                    _iPaymentCommandService.updatePhxRegFailDto(phxRegFailDto, webContext.ToSessionContext());
                }
                else
                {
                    phxRegFailDto.PhxRegCode = UIConstants.E11Code;
                    _iPaymentCommandService.updatePhxRegFailDto(phxRegFailDto, webContext.ToSessionContext());
                }
            }

            #region New Value Tag

            // Value-tag reissue for RST supplements sends the entered sticker number on the LCS
            // vehicle; without an LCS vehicle record, E15Code is stored.
            if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "RST"))
            {
                if (lcsVehicleDto != null)
                {
                    AppErrors valTagReqErrors = new AppErrors();
                    var irpTransLogId = irpTransLog.insertTransLog(webContext.ToSessionContext(),
                        webContext.TransectionId,
                        DBTablesNames.VALTAGREISSEUPDATE, UIConstants.DBOperationUpdate,
                        UIConstants.TransLogUpdateType, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, "");
                    // When the LCS record has no plate info, the log row is opened but no call is
                    // made and the status record is not changed here, so its RegStatus is left for
                    // the final check.
                    if (lcsVehicleDto.LcsPlateInfo != null)
                    {
                        lcsVehicleDto.LcsPlateInfo.ValTag = model.StickerNo;

                        lcsResponse = new LcsResponse();
                        UICInput uicInput1 = null;
                        UICOutput uicOutput1 = null;
                        ValTagReissueUpdateRequest param1 = new ValTagReissueUpdateRequest
                        {
                            vehicleInfo = lcsVehicleDto,
                            appErrors = valTagReqErrors,
                            phxRegFailDto = phxRegFailDto
                        };
                        uicInput1 = new UICInput
                        {
                            ParameterDto = param1,
                            InterfaceName = UIConstants.VELLENOService,
                            UNAME = webContext.UserId,
                            OperationName = UIConstants.ValTagReissueUpdate
                        };

                        uicOutput1 = _iUICConnectorQueryService.execute(uicInput1, webContext.ToSessionContext());

                        if (uicOutput1 != null)
                        {
                            if (Constants.AppUtil.extractErrors(uicOutput1.AppErrors) != null || Constants.AppUtil.extractMessages(uicOutput1.AppErrors) != null)
                            {
                                valTagReqErrors.addAppErrors(uicOutput1.AppErrors);
                            }
                            if (uicOutput1.ResponseDto != null)
                            {
                                lcsResponse = (LcsResponse) uicOutput1.ResponseDto;
                            }
                        }
                        var transLogDto = _TransLogDao.getTanslogDtobyUID(irpTransLogId, webContext.TransectionId);
                        if (Constants.AppUtil.extractMessages(valTagReqErrors) != null)
                        {
                            _TransLogDao.updateTransLogForError(webContext.TransectionId, irpTransLogId,
                                                                webContext.UserId, "");
                            errors.addAppErrors(valTagReqErrors);
                            phxRegFailDto.RegStatus = "F";
                        }
                        else
                        {
                            phxRegFailDto.RegStatus = "P";
                            phxRegFailDto.McsComment = "E";
                            // A null timestamp is stored as an empty string.
                            transLogDto.Row_Image_Text = (lcsResponse.ServiceProviderTimestamp != null) ? lcsResponse.ServiceProviderTimestamp : "";
                            _TransLogDao.updateTransLogDto(transLogDto);
                        }
                        _iPaymentCommandService.updatePhxRegFailDto(phxRegFailDto, webContext.ToSessionContext());
                    }
                }
                else
                {
                    phxRegFailDto.PhxRegCode = UIConstants.E15Code;
                    _iPaymentCommandService.updatePhxRegFailDto(phxRegFailDto, webContext.ToSessionContext());
                }
            }

            #endregion
            }

            // Final status. A record still without RegStatus goes to updatePhxRegDto when errors
            // holds nothing, or is set to "F" and saved when errors holds anything. A RegStatus
            // already set by a step is left as it is.
            if (StringUtil.isBlank(phxRegFailDto.RegStatus) && Constants.AppUtil.extractMessages(errors) == null && Constants.AppUtil.extractErrors(errors) == null)
            {
                updatePhxRegDto(phxRegFailDto);
            }
            else if (StringUtil.isBlank(phxRegFailDto.RegStatus))
            {
                phxRegFailDto.RegStatus = "F";
                _iPaymentCommandService.updatePhxRegFailDto(phxRegFailDto, webContext.ToSessionContext());
            }

            // An ATTACHED_PLATE event is logged on every call that gets this far, whatever the
            // outcome. It is keyed by the account, fleet and supplement held in webContext rather
            // than the method's parameters, and records the vehicle id, VIN and registrant plate.
            var mcsEventLogDto = new McsEventLogDto();
            mcsEventLogDto.AccountNbr = Convert.ToInt32(webContext.AccountNumber);
            mcsEventLogDto.EventTs = DateTime.Now;
            mcsEventLogDto.EventType = EventLog.ATTACHED_PLATE;
            mcsEventLogDto.FlNbr = webContext.FleetNumber;
            mcsEventLogDto.FlExpCcyy = webContext.FleetExpCcYy;
            mcsEventLogDto.FlExpMm = webContext.FleetExpMm;
            mcsEventLogDto.SupNbr = (int)webContext.SupplementNbr;
            mcsEventLogDto.SupType = "";
            mcsEventLogDto.VehId = vehicleDto.VehicleID;
            mcsEventLogDto.VinI = vehicleDto.VIN;
            mcsEventLogDto.PlateNbr = registrantDto.PlateNbr;
            mcsEventLogDto.CreateTs = DateTime.Now;
            mcsEventLogDto.CreateUserid = webContext.UserId;
            mcsEventLogDto.ApplicationType = webContext.ApplicationType;
            mcsEventLogDto.OfficeId = webContext.OfficeId;
            _iMcsEventLogCommandService.insertMcsEventLogDto(mcsEventLogDto, webContext.ToSessionContext());

            bool success = false;

            // Success requires errors to hold neither errors nor messages.
            if (Constants.AppUtil.extractMessages(errors)==null && Constants.AppUtil.extractErrors(errors) == null)
            {
                // On success the sales tax details are stored, the credential-assignment rows for
                // this vehicle are loaded and their reports are generated.
                InsertSalesTaxDetails(vehSuppDto, registrantDto, supplementDto, model);

                List<McsIrCredAssignDto> mcsIrCredAssignDtoList = _mcsIrCredAssignDao.getMcsIrCredDtoList(accoutNo, fltNo, fltExpYr,
                          fltExpMn, suppNo, vehSuppDto.VehID);

                generateReports(mcsIrCredAssignDtoList, null);
                success = true;
                // RST and device service are not counted towards VehWithCredAssignSuccessfull and
                // do not open the print popup.
                if (!StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, IRPCodes.PRODIND_RST, IRPCodes.CREDASTYPEDEVICE))
                {
                    webContext.VehWithCredAssignSuccessfull = webContext.VehWithCredAssignSuccessfull + 1;
                }
                // Marks the vehicle "P" in the session list under the vehicle id and fleet expiry
                // year; for example, vehicle 57 with year 24 uses the key "57#24".
                webContext.ToSessionContext().getVehIDList()[vehSuppDto.VehID + "#" + vehSuppDto.FltExpYr.ToString()] = "P";
                // Completion message IRPGEN304 is added when every requested vehicle is done, such
                // as 3 requested and 3 successful, or when both counts are 0; device service never
                // gets it. The SSC message IRPCRED42 follows only for a non-blank SSC number other
                // than "EXEMPT" with a set date.
                bool isCVRCOMPLETEEnabled = !StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, IRPCodes.CREDASTYPEDEVICE) ?
                    ((webContext.VehWithCredAssignSuccessfull > 0 && webContext.VehRequestedForCredAssign.Equals(webContext.VehWithCredAssignSuccessfull))
                    || (webContext.VehWithCredAssignSuccessfull == 0 && webContext.VehRequestedForCredAssign == 0))
                    : false;
                if (isCVRCOMPLETEEnabled)
                {
                    webContext.AppErrors.AddAppError(
                        Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN304).getMessage());
                    if (StringUtil.isNotBlank(registrantDto.SSCNbr) && registrantDto.SSCNbr != "EXEMPT" && registrantDto.SSCDt != DateTime.MinValue)
                    {
                        webContext.AppErrors.AddAppError(
                            Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPCRED42, new []{registrantDto.SSCNbr, registrantDto.SSCDt.ToString("dd/MM/yyyy"), vehicleDto.VIN}));
                    }
                }
                if (!StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, IRPCodes.PRODIND_RST, IRPCodes.CREDASTYPEDEVICE))
                {
                    openPopupToPrintCredentials(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr, vehSuppDto.VehID);
                }
            }
                   
            else if (Constants.UtilSettings.SkipLCSForCredentials == "Y")
            {
                InsertSalesTaxDetails(vehSuppDto, registrantDto, supplementDto, model);

                List<McsIrCredAssignDto> mcsIrCredAssignDtoList = _mcsIrCredAssignDao.getMcsIrCredDtoList(accoutNo, fltNo, fltExpYr,
                        fltExpMn, suppNo, vehSuppDto.VehID);

                generateReports(mcsIrCredAssignDtoList, null);
                success = true;
                if (!StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, IRPCodes.PRODIND_RST, IRPCodes.CREDASTYPEDEVICE))
                {
                    webContext.VehWithCredAssignSuccessfull = webContext.VehWithCredAssignSuccessfull + 1;
                }
                webContext.ToSessionContext().getVehIDList()[vehSuppDto.VehID + "#" + vehSuppDto.FltExpYr.ToString()] = "P";
                bool isCVRCOMPLETEEnabled = !StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, IRPCodes.CREDASTYPEDEVICE) ?
                       ((webContext.VehWithCredAssignSuccessfull > 0 && webContext.VehRequestedForCredAssign.Equals(webContext.VehWithCredAssignSuccessfull))
                            || (webContext.VehWithCredAssignSuccessfull == 0 && webContext.VehRequestedForCredAssign == 0))
                    : false;
                if (isCVRCOMPLETEEnabled)
                {
                    webContext.AppErrors.AddAppError(
                        Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN304).getMessage());
                    if (StringUtil.isNotBlank(registrantDto.SSCNbr) && registrantDto.SSCNbr != "EXEMPT" && registrantDto.SSCDt != DateTime.MinValue)
                    {
                        webContext.AppErrors.AddAppError(
                            Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPCRED42, new []{registrantDto.SSCNbr, registrantDto.SSCDt.ToString("dd/MM/yyyy"), vehicleDto.VIN}));
                    }
                }
                if (!StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, IRPCodes.PRODIND_RST, IRPCodes.CREDASTYPEDEVICE))
                {
                    openPopupToPrintCredentials(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr, vehSuppDto.VehID);
                }   
                errors.clear();
            }
            else
            {
                // Failure: the vehicle is marked "C" in the session list, IRPCRED11 is shown
                // except for device service, and the registrant's issue date is reset to
                // DateTime.MinValue. The registrant image is logged as a revert entry before the
                // change and as an add entry after it.
                webContext.ToSessionContext().getVehIDList()[vehSuppDto.VehID + "#" + vehSuppDto.FltExpYr.ToString()] = "C";
                if (!StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, IRPCodes.CREDASTYPEDEVICE))
                {
                    errors.addAppError(new AppError("",
                    Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPCRED11).getMessage(), "", false));
                }
                irpTransLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId, DBTablesNames.MCS_IR_REG, UIConstants.DBOperationUpdate,
                    UIConstants.TransLogRevertType, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS + vehSuppDto.VehID.ToString(), registrantDto.getString());
                registrantDto.setRegIssDt(DateTime.MinValue);
                _registrantDao.updateRegistrant(registrantDto);

                irpTransLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId, DBTablesNames.MCS_IR_REG, UIConstants.DBOperationUpdate,
                    UIConstants.TransLogAddType, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS + vehSuppDto.VehID.ToString(), registrantDto.getString());

            }

            // Multi-vehicle progression. While the current index is below TotalVeh, the collected
            // errors are pushed into ModelState and cleared, so the next vehicle starts with an
            // empty errors object. findNextVehicles then receives the success flag and the model.
            if(((model.NoOfVehicle) != "" ))
            {       
                if(model.NoOfVeh < Convert.ToInt32(model.TotalVeh))
                {
                    if (StringUtil.isNotBlank(registrantDto.SSCNbr) && registrantDto.SSCNbr != "EXEMPT" && registrantDto.SSCDt != DateTime.MinValue)
                    {
                        webContext.AppErrors.AddAppError(
                            Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPCRED42, new[] { registrantDto.SSCNbr, registrantDto.SSCDt.ToString("dd/MM/yyyy"), vehicleDto.VIN }));
                    }
                    _CoreUtil.setModelErrors(errors, ModelState);
                    errors.clear();
                }
                findNextVehicles(success, ref model);
                // Except for RST and device service, the position advances by one: NoOfVeh 2
                // becomes NoOfVehicle "3" and NoOfVeh 3, and vehicleLoadCount increases.
                if (!StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, IRPCodes.PRODIND_RST, IRPCodes.CREDASTYPEDEVICE))
                {
                    model.NoOfVehicle = (model.NoOfVeh + 1).ToString();
                    model.NoOfVeh = Convert.ToInt32(model.NoOfVehicle);
                    vehicleLoadCount++;
                }
                // Control enablement is recalculated for the updated model.
                setDisableProp(model);
                ((BaseViewModel)model).setDisableProp(DisableControles());
            }         
            logger.info("Exiting CredentialAssignment.updateLcsInfo");
            // True only through the success or skip-LCS branches above.
            return success;
        }

    }
}
