/*
 * Server-side validation for the credential assignment form, run against a CredentialAssignmentVM
 * passed by reference. It loads the registrant, fleet, supplement, vehicle and credential records
 * for the account, fleet and supplement held in webContext. From the credential document types on
 * file it sets the controller's MV1, MV2 and permit read-only flags, then checks field presence,
 * formats and conflicts with other records, collecting everything into one AppErrors that is
 * finally pushed into ModelState. When an LCS override brings a changed plate, it first calls
 * callE12withNewPlate, which queries VELLENOService through the UIC connector and writes SSC data
 * and field read-only state back to the model and ViewData. Most checks only add errors, so one
 * call can report many problems; only a missing registrant or an already issued registration ends
 * it early.
 */
using IRPMvc.Core.Models;
using Microsoft.AspNetCore.Mvc.Filters;
using IRPMvc.Core.Util;
using System.Linq;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;
using Unity;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Standard;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authentication;
using Utility.Core.Models.CredentialAssignment;
using Microsoft.Extensions.Primitives;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using System.Linq.Expressions;

namespace IRPMvc.Core.Controllers
{
    public partial class CredentialAssignmentController : BaseController
    {
        #region Action
        #region server side validation

        /// <summary>
        /// Marked NonAction so MVC does not route requests to it; callers pass the model by ref
        /// because callE12withNewPlate and checkValTagFromLcs may overwrite model fields such as
        /// SSCNo and SSCDate, and the validation that follows then sees those new values.
        /// </summary>
        [NonAction]
        public void CustomValidatorServerValidate(ref CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.CustomValidatorServerValidate");
            // Errors to Group
            AppErrors errors = new AppErrors();
            // The fleet key parts come from webContext rather than the posted model, so every
            // lookup below uses the same account, fleet, expiry and supplement.
            int acctNumber = webContext.AccountNumber;
            short fleetNumber = webContext.FleetNumber;
            short fleetExpyy = webContext.FleetExpCcYy;
            short fleetExpMonth = webContext.FleetExpMm;
            short suppNo = webContext.SupplementNbr;
            String IsForLcs = model.IsForLcs;
            McsIrCredAssignDto mcsDto = _mcsIrCredAssignDao.getFirstRecordForCredentialAssignment(acctNumber, fleetNumber, fleetExpyy, fleetExpMonth, suppNo);
            SupplementDto supplementDto = _supplementDao.getSupplement(acctNumber, fleetNumber, fleetExpyy, fleetExpMonth, suppNo);
            // The registrant is found through the hidden hfRegId field; its VehicleID drives the
            // vehicle and credential lookups that follow.
            RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(StringUtil.ConvertToInt(model.hfRegId));
            // Without a registrant none of the later checks can run, so IRPVEH000 goes straight to
            // ModelState and the method returns before any other validation.
            if (registrantDto == null)
            {
                errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH000));
                _CoreUtil.setModelErrors(errors, this.ModelState);
                return;
            }
            FleetDto fleetDto = _iFleetQueryService.getFleet(acctNumber, fleetNumber, fleetExpyy, fleetExpMonth);
            VehicleDto vehDto = _iVehicleQueryService.fetchVehicleDetails(registrantDto.VehicleID);
            
            List<McsIrCredAssignDto> list = _mcsIrCredAssignDao.getMcsIrCredDtoList(acctNumber, fleetNumber, fleetExpyy, fleetExpMonth, suppNo, registrantDto.VehicleID);

            // A document type with no credential row for this vehicle makes its field read-only,
            // which also skips the required and format checks for that field further down; the
            // three flags are controller fields, not locals.
            if (!list.Any(a => a.DocType.Equals(CredentialDocumentTypes.MV1)))
            {
                isMV1ReadOnly = true;
            }
            else
            {
                isMV1ReadOnly = false;
            }
            if (!list.Any(a => a.DocType.Equals(CredentialDocumentTypes.MV2)))
            {
                isMV2ReadOnly = true;
            }
            else
            {
                isMV2ReadOnly = false;
            }
            if (!list.Any(a => a.DocType.Equals(CredentialDocumentTypes.VEHICLE_PERMIT)))
            {
                isPermitNoReadOnly = true;
            }
            else
            {
                isPermitNoReadOnly = false;
            }

            // When selectEDC is "E" an email address must be given.
            if (model.selectEDC == "E" && StringUtil.isBlank(model.Email))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY01));
            }

            // A registrant with a RegIssueDate other than DateTime.MinValue has already been
            // issued; unless IsForLcs is set, the form is rejected with IRPCRED12 and no other
            // checks run.
            if (registrantDto != null && registrantDto.RegIssueDate != DateTime.MinValue && StringUtil.isBlank(IsForLcs))
            {
                // vehicleLoadCount is set to one more than the posted TotalVeh; a TotalVeh that is
                // not numeric makes Convert.ToInt32 throw.
                vehicleLoadCount = Convert.ToInt32(model.TotalVeh) + 1;
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPCRED12));
                _CoreUtil.setModelErrors(errors, this.ModelState);
                logger.info("Exiting CredentialAssignment.CustomValidatorServerValidate - blank ISForLcs");
                return;

            }
            else
            {
                #region IN-69817 for PlateNo validation
                // The LCS plate lookup only runs when the LCS override is checked, NEW_PLATE_F is
                // "N" and PlateE10 differs from PlateNo, ignoring case; it can refill SSCNo and
                // SSCDate before they are validated below.
                if (model.ChkOverrideFromLcs && model.NEW_PLATE_F != null && model.NEW_PLATE_F.ToString() == "N" && !StringUtil.equalsIgnoreCase(model.PlateE10, model.PlateNo))
                {
                    callE12withNewPlate(registrantDto, vehDto, fleetDto, supplementDto, errors, ref model);
                }
                #endregion IN-69817 for PlateNo validation

                #region other TIER Validations
                // A vehicle status of "TMP" is always rejected, while "UNF" requires both SSCNo
                // and SSCDate.
                if (StringUtil.isNotBlank(model.hfVehStatus) && model.hfVehStatus.Equals("TMP"))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH302));
                }
                if (StringUtil.isNotBlank(model.hfVehStatus) && model.hfVehStatus.Equals("UNF") && StringUtil.isBlank(model.SSCNo))
                {
                    errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblSSCNo));
                }
                if (StringUtil.isNotBlank(model.hfVehStatus) && model.hfVehStatus.Equals("UNF") && StringUtil.isBlank(model.SSCDate.ToString()))
                {
                    errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblSSCDate));
                }
                // An SSCNo of 7 or 8 digits needs a date unless it equals the configured
                // UtilSettings.SSCNbr value, compared without regard to case.
                if (StringUtil.isNotBlank(model.SSCNo) && Regex.IsMatch(model.SSCNo, @"^([0-9]{7,8}$)") && StringUtil.isBlank(model.SSCDate.ToString()) && !StringUtil.equalsIgnoreCase(model.SSCNo,Constants.UtilSettings.SSCNbr))
                {
                    errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblSSCDate));
                }

                if (StringUtil.isNotBlank(model.SSCDate.ToString()))
                {
                    errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblSSCDate, StringUtil.ConvertToDateTime(model.SSCDate)));
                }

                // Plate and sticker are required only when their read-only flags are false; these
                // two flags are read from controller state as is and are not set in this method.
                if (!isPlateNoReadonly && StringUtil.isBlank(model.PlateNo))
                {
                    errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblPlateNo));
                }
                if (!isStickerNoReadOnly && StringUtil.isBlank(model.StickerNo))
                {
                    errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblStickerNo));
                }
                if (!isMV1ReadOnly && StringUtil.isBlank(model.MV1))
                {
                    errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblMV1));
                }
                if (!isMV2ReadOnly && StringUtil.isBlank(model.MV2))
                {
                    errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblMV2));
                }
                if (!isPermitNoReadOnly && StringUtil.isBlank(model.PermitNo))
                {
                    errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblPermitNo));
                }

                //IN-68608 - PLTOCLROU - PVIC issued credentials erroneously created when using PLTOCLROU function
                if (!isPlateNoReadonly && StringUtil.isNotBlank(model.PlateNo))
                {
                    // LAST_VEH_TYPE on the model is updated from the vehicle's body style before
                    // the plate format is checked.
                    model.LAST_VEH_TYPE = vehDto.BodyStyleInd;
                    // The digit count depends on the trimmed plate length: "1234AB" (6 chars)
                    // needs 4 digits, "12345AB" (7 chars) needs 5; in every branch the
                    // two-character letter part sits either before or after the digits.
                    var charCount = model.PlateNo.Trim().Length > 6 ? 5 : 4;
                    // The body style description is only used to name the body style in the
                    // IRPGEN334 message.
                    String bodyStyleCodeDesc = _iCodeTableQueryService.getCodeTableDescWithHyphen("BDYSTYL", vehDto.BodyStyleInd, webContext.UserLanguagePref);

                    //IN-71365
                    //Title Only
                    if (vehDto.BodyStyleInd.Equals("TK"))
                    {
                        // For body style "TK" the letter part must be a character from the class
                        // [P,p] followed by one letter, e.g. "1234PA" or "PA1234".
                        if (!Regex.IsMatch(model.PlateNo.Trim(), @"^(([0-9]{" + charCount.ToString() + "}[P,p][A-Za-z]{1})|([P,p][A-Za-z]{1}[0-9]{" + charCount.ToString() + "}))$"))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN334,
                                            new string[] { AppResources.lblPlateNo, bodyStyleCodeDesc }));
                        }
                    }
                    //Vanity Bus
                    else if (vehDto.BodyStyleInd.Equals("BS"))
                    {
                        // For body style "BS" the letter part must be a character from the class
                        // [B,b] followed by one letter, e.g. "1234BX".
                        if (!Regex.IsMatch(model.PlateNo.Trim(), @"^(([0-9]{" + charCount.ToString() + "}[B,b][A-Za-z]{1})|([B,b][A-Za-z]{1}[0-9]{" + charCount.ToString() + "}))$"))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN334,
                                            new string[] { AppResources.lblPlateNo, bodyStyleCodeDesc }));
                        }
                    }
                    else
                    {
                        // Any other body style accepts any two letters before or after the digits,
                        // e.g. "AB12345" when the plate is 7 characters.
                        if (!Regex.IsMatch(model.PlateNo.Trim(), @"^(([0-9]{" + charCount.ToString() + "}[A-Za-z]{2})|([A-Za-z]{2}[0-9]{" + charCount.ToString() + "}))$"))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN334,
                                            new string[] { AppResources.lblPlateNo, bodyStyleCodeDesc }));
                        }
                    }
                }
                if (!isMV1ReadOnly && StringUtil.isNotBlank(model.MV1))
                {
                    // Should be numeric: 7 or 8 chars.
                    if (!Regex.IsMatch(model.MV1, @"^([0-9]{7,8}$)"))
                    {
                        errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1231), AppResources.lblMV1));
                    }
                }
                if (!isMV2ReadOnly && StringUtil.isNotBlank(model.MV2))
                {
                    // Should be numeric: 7 or 8 chars.
                    if (!Regex.IsMatch(model.MV2, @"^([0-9]{7,8}$)"))
                    {
                        errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1231), AppResources.lblMV2));
                    }
                }
                // A permit passes when it is one letter followed by seven digits, e.g. "A1234567".
                if (!isPermitNoReadOnly && StringUtil.isNotBlank(model.PermitNo))
                {
                    // All zero's are ignored
                    if (!model.PermitNo.Equals(StringUtil.repeat("0", 8)))
                    {
                        // One letter followed by seven digits.
                        if (!Regex.IsMatch(model.PermitNo, @"^[A-Za-z][0-9]{7}$"))
                        {
                            errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1231), AppResources.lblPermitNo));
                        }
                    }
                }

                // A missing regex setting falls back to an empty pattern, and Regex.IsMatch with
                // an empty pattern matches any input, so that field then passes its format check.
                String regxSSC = Constants.IrpSettings.SSCNbrRegex ?? "";
                String regxVinCo = Constants.IrpSettings.EmissionNbrRegex ?? "";
                String regxPMI = Constants.IrpSettings.PMINbrRegex ?? "";
                //IN-70368 region - Remove SSCNO Blank Condition
                if (StringUtil.isNotBlank(model.SSCNo) && !Regex.IsMatch(model.SSCNo, regxSSC))
                {
                    errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPGEN231), AppResources.lblSSCNo));
                }
                if (StringUtil.isNotEmpty(model.VicnNo) && !Regex.IsMatch(model.VicnNo, regxVinCo))
                {
                    errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPGEN231), AppResources.lblVicnNo));
                }
                if (StringUtil.isNotEmpty(model.PMCVI) && !Regex.IsMatch(model.PMCVI, regxPMI))
                {
                    // The literal value "OVERRIDE" is accepted for PMCVI even when it does not
                    // match the configured pattern.
                    if (model.PMCVI != "OVERRIDE")
                    {
                        errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPGEN231), AppResources.lblPMCVI));
                    }
                }

                // The LCS sticker is looked up with a throwaway AppErrors, so errors from that
                // lookup are not reported; its result only decides whether the sticker format
                // check runs.
                String originalStickerNo = checkValTagFromLcs(model.PlateNo, fleetDto, new AppErrors(), ref model);

                // The sticker format check is skipped only when the LCS override is checked and
                // the sticker still equals the value LCS returned.
                if (!model.ChkOverrideFromLcs || !StringUtil.equals(model.StickerNo, originalStickerNo))
                {
                    if (!isStickerNoReadOnly && StringUtil.isNotBlank(model.StickerNo))
                    {
                        // The patterns are not anchored at the start, so a value passes if it
                        // contains seven digits followed by a letter anywhere, or ends with seven
                        // digits.
                        if (!Regex.IsMatch(model.StickerNo, @"[0-9]{7}[A-Za-z]") && !Regex.IsMatch(model.StickerNo, @"[0-9]{7}$"))
                        {
                            // Should not match format ZZZZZZZA or 9999999
                            errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1231), AppResources.lblStickerNo));
                        }
                    }
                }


                // Plate, VICN, SSC, Permit, Sticker, MV1, MV2
                // Plate 
                if (!isPlateNoReadonly && StringUtil.isNotBlank(model.PlateNo))
                {
                    // Check to see if plate number exists and was issued to another vehicle.
                    VehicleSupplementDto[] vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementForPlateNbr(acctNumber, model.PlateNo, fleetExpyy, fleetExpMonth);

                    // A plate already on a supplement for this account and fleet expiry is allowed
                    // only when every such record belongs to the registrant's own vehicle; any
                    // other vehicle raises IRPVEH154.
                    if (vehicleSupplementDto.Length > 0)
                    {
                        if (vehicleSupplementDto.Any(a => !a.VehID.Equals(registrantDto.VehicleID))) //IN-54967
                        {
                            AppError error1 = new AppError("", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH154), "");
                            errors.addAppError(error1);
                        }
                    }
                }
                if (!isPermitNoReadOnly && StringUtil.isNotBlank(model.PermitNo))
                {
                    if (!model.PermitNo.Equals(StringUtil.repeat("0", 8)))
                    {
                        // Permit numbers are looked up against registrant titles for the fleet
                        // expiry year; only the first match is compared, and a different
                        // supplement number than the posted SuppNo raises IRPVEH288 naming that
                        // record's account.
                        List<RegistrantDto> registrantDtoList = _registrantDao.getTitleNoFromRegTable(model.PermitNo, fleetExpyy);
                        if (registrantDtoList.Count > 0 && !(registrantDtoList[0].SupNo == StringUtil.ConvertToShort(model.SuppNo)))
                        {
                            AppError error2 = new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH288), model.PermitNo, registrantDtoList[0].AccountNo));
                            errors.addAppError(error2);
                        }
                    }
                }
                if (StringUtil.isNotBlank(model.hfValTagEndDate))
                {
                    // The fleet expiry is rebuilt as a zero-padded yyyyMMdd string; ParseExact
                    // throws FormatException if either that string or hfValTagEndDate (expected as
                    // dd/MM/yyyy) does not fit its format.
                    DateTime fltExpireYear = DateTime.ParseExact(fleetDto.FltExpYear.ToString("0000") + fleetDto.FltExpMonth.ToString("00") + fleetDto.FltExpDay.ToString("00"), "yyyyMMdd", null);
                    DateTime valTagEndDate = DateTime.ParseExact(model.hfValTagEndDate, "dd/MM/yyyy", null);
                    // A validation tag ending after the fleet expiry date is rejected with
                    // IRPCRED14.
                    if(valTagEndDate > fltExpireYear)
                    {
                        errors.addAppError((Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPCRED14)));
                    }
                } 
                // Message-level entries are copied into webContext.AppErrors first; the next block
                // then pushes messages or errors into ModelState and clears webContext.AppErrors.
                if (Constants.AppUtil.extractMessages(errors) != null)
                {
                    webContext.AppErrors.AddAppErrors(errors);
                }
                if ((Constants.AppUtil.extractMessages(errors) != null) || (Constants.AppUtil.extractErrors(errors) != null))
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                    if (webContext.AppErrors != null) webContext.AppErrors.Clear();
                }
                #endregion
            }
            logger.info("Exiting CredentialAssignment.CustomValidatorServerValidate");
        }

        /// <summary>
        /// Runs only for vehicle supplements whose service type is in the listed set, compared
        /// without regard to case; other service types leave the model and ViewData untouched.
        /// </summary>
        private void callE12withNewPlate(RegistrantDto registrantDto, VehicleDto vehDto, FleetDto fleetDto, SupplementDto suppDto, AppErrors errors, ref CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.callE12withNewPlate");
            String VICNReqInd = "";

            VehicleSupplementDto vehSuppDto = _iVehicleQueryService.fetchVehicleSupplementDetails(registrantDto.AccountNo,
                registrantDto.FleetNo, registrantDto.FlExpCcYy, registrantDto.FltExpMm, registrantDto.SupNo, vehDto.VehicleID);
            if (StringUtil.equalsIgnoreCaseOr(vehSuppDto.SrvcTypeInd, new string[] { "AVE", "AAC", "AFL", "AXT", "CVF", "CVN", "RTG", "AFT", "RWC" }))
            {

                // With chkNewPlateInd checked the plate is blank, so the GetVehicleRegInfo lookup
                // is skipped and lcsVehicleDto stays the freshly built empty object.
                String plate = model.chkNewPlateInd ? "" : model.PlateNo;


                LcsVehicleDto lcsVehicleDto = new LcsVehicleDto();


                if (StringUtil.isNotBlank(plate))
                {
                    UICInput uicNonCached = null;
                    UICOutput uicOutput = null;
                    LcsGetVehicleRegInfoRequest parameterDto = new LcsGetVehicleRegInfoRequest
                    {
                        plate = plate,
                        systemVin = 0,
                        vin = "",
                        searchCriteria = "PlateNbr",
                        appErrors = errors
                    };

                    uicNonCached = new UICInput
                    {
                        ParameterDto = parameterDto,
                        InterfaceName = "VELLENOService",
                        UNAME = webContext.UserId,
                        OperationName = "GetVehicleRegInfo"
                    };

                    // Errors from the lookup are added as errors; if there are only messages, each
                    // one is turned into info before being added, so it does not count as a
                    // validation failure.
                    uicOutput = _iUICConnectorQueryService.execute(uicNonCached, webContext.ToSessionContext());
                    if (uicOutput != null)
                    {
                        if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                        {
                            errors.addAppErrors(uicOutput.AppErrors);
                        }
                        else if (Constants.AppUtil.extractMessages(uicOutput.AppErrors) != null)
                        {
                            foreach (AppError err in uicOutput.AppErrors.AppError)
                            {
                                err.IsError = false;
                                err.IsInfo = true;
                            }

                            errors.addAppErrors(uicOutput.AppErrors);
                        }

                        if (uicOutput.ResponseDto != null)
                        {
                            lcsVehicleDto = (LcsVehicleDto)uicOutput.ResponseDto;
                        }
                    }
                }



                // NewPlateInd is "N" when the looked-up plate info has a VersionNum that converts
                // to zero or more, and "Y" when it is negative or there is no plate info; e.g.
                // VersionNum "2" gives "N".
                LcsVehicleDto e10ReqLcsVehicleDto = new LcsVehicleDto
                {
                    SystemVin = vehDto.getPhoenixVehId(),

                    LcsPlateInfo = new LcsPlateDto
                    {

                        NewPlateInd = lcsVehicleDto != null && lcsVehicleDto.LcsPlateInfo != null ? StringUtil.ConvertToInt(lcsVehicleDto.LcsPlateInfo.VersionNum) >= 0 ? "N" : "Y" : "Y",
                        Plate = plate,
                        RgwNum = _iVehicleSupplementCommandSevice.getGVW(vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehSuppDto.SuppNo, registrantDto.WeightGroupNo, Constants.UtilSettings.BaseJuris).ToString(),
                        Rin = fleetDto.FlFleetRin
                    }
                };



                // The enquiry runs at most twice: when VICNRequiredInd is not "Y" the extra
                // increment ends the loop after the first pass, so a second call happens only
                // after a "Y" reply.
                for (var i = 0; i <= 1; i++)
                {
                    LcsVehicleDto lcsVehicleDtoRes = new LcsVehicleDto();

                    UICInput uicNonCached = null;
                    UICOutput uicOutput = null;
                    GetPlateAttachEnquiryInfoRequest parameterDto = new GetPlateAttachEnquiryInfoRequest
                    {
                        lcsVehicleInfo = e10ReqLcsVehicleDto,
                        appErrors = errors,
                        mainFrameUserId = webContext.MainFrameUserId
                    };

                    uicNonCached = new UICInput
                    {
                        ParameterDto = parameterDto,
                        InterfaceName = "VELLENOService",
                        UNAME = webContext.UserId,
                        OperationName = "GetPlateAttachEnquiryInfo"
                    };

                    uicOutput = _iUICConnectorQueryService.execute(uicNonCached, webContext.ToSessionContext());
                    if (uicOutput != null)
                    {
                        if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                        {
                            errors.addAppErrors(uicOutput.AppErrors);
                        }
                        else if (Constants.AppUtil.extractMessages(uicOutput.AppErrors) != null)
                        {
                        }

                        if (uicOutput.ResponseDto != null)
                        {
                            lcsVehicleDtoRes = (LcsVehicleDto)uicOutput.ResponseDto;
                        }
                    }

                    // A reply with no SSC number clears model.SSCNo unless both the new-plate and
                    // LCS-override boxes are checked; a reply with one copies SSC number and date
                    // onto the model.
                    if (lcsVehicleDtoRes == null || StringUtil.isBlank(lcsVehicleDtoRes.SscNbr))
                    {
                        VICNReqInd = lcsVehicleDtoRes != null ? lcsVehicleDtoRes.VICNRequiredInd : "";
                        //IN-69817
                        if (!(model.chkNewPlateInd && model.ChkOverrideFromLcs))
                            model.SSCNo = "";
                    }
                    else
                    {
                        model.SSCNo = lcsVehicleDtoRes.SscNbr;
                        model.SSCDate = lcsVehicleDtoRes.SscDate;
                        VICNReqInd = lcsVehicleDtoRes.VICNRequiredInd;
                    }
                    // Each reply, even an empty one, is passed on so fillE12E13PlateVehicleEnquiry
                    // can copy the enquiry fields onto the model.
                    fillE12E13PlateVehicleEnquiry(lcsVehicleDtoRes, ref model);
                    if(VICNReqInd != "Y")
                    {
                        i++;
                    }
                }

                // The ViewData entry keyed by the VicnNo field id holds the same value as
                // isVicnNoReadOnly, which is false only when the last reply required a VICN.
                if (StringUtil.isNotBlank(VICNReqInd) && VICNReqInd.Equals("Y"))
                {
                    ViewData[_CredentialAssignmentVMHelper.cIdForController(m => m.VicnNo).ToString()] = false;
                    isVicnNoReadOnly = false;
                }
                else
                {
                    ViewData[_CredentialAssignmentVMHelper.cIdForController(m => m.VicnNo).ToString()] = true;
                    isVicnNoReadOnly = true;
                }

                // SSC Number Readonly Check
                if (StringUtil.isBlank(model.SSCNo))
                {
                    ViewData[_CredentialAssignmentVMHelper.cIdForController(m => m.SSCNo).ToString()] = false;
                    ViewData[_CredentialAssignmentVMHelper.cIdForController(m => m.SSCDate).ToString()] = false;
                }

            }
            logger.info("Exiting CredentialAssignment.callE12withNewPlate");
        }
        #endregion
        #endregion
    }
}
