/*
 * Sets the new-plate and new-sticker flags on a vehicle supplement from the session's IRP
 * function, its supplement type and the fleet type, and separately writes a McsIrVehVolpe row
 * after two CVIEW lookups. The plate method mutates and returns the same supplement object. The
 * sticker method reads NewPlateF, so its result depends on the plate flag being decided first.
 * checkForVolpeOnUSDOTChange combines a USDOT query and a VIN query through the UIC connector. It
 * inserts a row and a transaction log entry only when both lookups point the same way and no
 * matching row exists.
 */
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.IRP;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Util;
using Utility.Standard.Dto.UIC;
using System;
using System.Linq;
using GenOutbound.Standard.UICService.Service.IQuery;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class VehicleCommandService : IVehicleCommandService
    {
        /// <summary>
        /// Mutates and returns the passed supplement. Functions not named in any branch leave
        /// NewPlateF unchanged, and so does AXV. Function codes are compared ignoring case, while
        /// ExistingPlateF is compared case-sensitively and must not be null where Equals is called
        /// on it.
        /// </summary>
        private VehicleSupplementDto addNewPlateFlagInVehSupDto(VehicleSupplementDto vehicleSupplementDto, SessionContext irpSessionContext)
        {
            // The fleet is looked up from the session's account, fleet and expiry, not from the
            // supplement. Convert.ToInt32 throws if the session account number is not numeric.
            FleetDto fleetDto = _fleetDao.fetchFleet(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm());
            // A converter-gear fleet gets "A" no matter which IRP function is running, so every
            // function-specific branch below is skipped.
            if (StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.CMVFleetTypes.CONVERTER_GEAR))
            {
                vehicleSupplementDto.setNewPlateF("A");
            }
            else
            {
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AJU", "CWT", "DEV", "RCC" }))
                {
                    vehicleSupplementDto.setNewPlateF("N");
                }
                else
                {
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AXV" }))
                    {

                    }
                    else
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "RWC" }))
                    {
                        // For RWC only an AVE supplement type (trimmed, case-sensitive) sets the
                        // flag; any other supplement type leaves NewPlateF untouched.
                        if (irpSessionContext.getVehSupp().Trim() == "AVE")
                        {
                            // The new-plate flag is the inverse of the existing one: existing "N"
                            // gives "Y", and anything else, including "Y" or blank, gives "N".
                            if (vehicleSupplementDto.ExistingPlateF.Equals("N"))
                            {
                                vehicleSupplementDto.setNewPlateF("Y");
                            }
                            else
                            {
                                vehicleSupplementDto.setNewPlateF("N");
                            }
                        }
                    }
                    else
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AFL", "AAC", "AVE", "RTG" }))
                    {
                        // When the vehicle has no existing plate, the registrant record decides
                        // it. For example, a registrant with PlateNbr filled gives "N", while a
                        // missing registrant or a blank plate number gives "Y".
                        if (vehicleSupplementDto.ExistingPlateF.Equals("N"))
                        {
                            RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSupplementDto.RegId);
                            if (registrantDto != null && !StringUtil.isBlank(registrantDto.PlateNbr))
                            {
                                vehicleSupplementDto.setNewPlateF("N");
                            }
                            else
                            {
                                vehicleSupplementDto.setNewPlateF("Y");
                            }
                        }
                        else
                        {
                            vehicleSupplementDto.setNewPlateF("N");
                        }
                    }
                    else
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AFF" }))
                    {
                        vehicleSupplementDto.setNewPlateF("N");
                    }
                    else
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "EOD" }))
                    {
                        vehicleSupplementDto.setNewPlateF("Y");
                    }
                    else
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "CMB" }))
                    {
                        // CMB only sets "Y" for an AVE supplement type; other CMB supplement types
                        // keep whatever NewPlateF already held.
                        if (irpSessionContext.getVehSupp().Trim() == "AVE")
                        {
                            vehicleSupplementDto.setNewPlateF("Y");
                        }
                    }
                }
            }
            return vehicleSupplementDto;
        }
        /// <summary>
        /// Applies a series of independent checks in order, so a later matching block overwrites an
        /// earlier one. The permanent-trailer-fleet check near the end overrides every
        /// function-based decision, and checkTrailerFleetStickerAssignFlag runs last of all.
        /// </summary>
        private VehicleSupplementDto addNewStickerFlagInVehSupDto(VehicleSupplementDto vehicleSupplementDto, SessionContext irpSessionContext, VehicleDto vehicleDto, RegistrantDto regdto)
        {
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), (new string[] { "AJU", "CWT", "DEV" })))
            {
                vehicleSupplementDto.setNewStkrF("N");
            }

            // For RWC or RNC with an AVE supplement type, the sticker flag copies the plate flag.
            // For RWC this result is later replaced by the RWC branch of the else-if chain below
            // unless the supplement type is exactly "DEV".
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), (new string[] { "RWC", "RNC" })))
            {
                //if function is RWC and supp type is AVE and plate flag is Y then stkr flag = Y else = N.
                if (StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "AVE"))
                {
                    if (vehicleSupplementDto.NewPlateF == "Y")
                        vehicleSupplementDto.setNewStkrF("Y");
                    else
                        vehicleSupplementDto.setNewStkrF("N");
                }
            }

            //Only when the IRP function is AFL, AAC or AVE and plate flag is Y then stkr flag = Y 
            //else = N.
            if ((StringUtil.equalsIgnoreCaseOr(irpSessionContext.IrpFunction, new string[] { "AFL", "AAC", "AVE", "RTG", "CVF", "CVN" })) ||
                (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "CMB") && (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), new string[] { "AVE", "CVF" }))))
            {

                // The sticker follows the plate: NewPlateF "Y" gives "Y", and any other value,
                // including blank, gives "N". The comparison is case-sensitive.
                if (vehicleSupplementDto.NewPlateF == "Y")
                    vehicleSupplementDto.setNewStkrF("Y");
                else
                {
                    vehicleSupplementDto.setNewStkrF("N");
                }
            }
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.IrpFunction, new string[] { "XFF" }))
            {
                // Without a new plate, XFF still issues a sticker when the supplement's fleet
                // expiry year or month differs from the session's old expiry. For example, an old
                // expiry of 2023/06 against a supplement expiry of 2024/06 gives "Y".
                if (vehicleSupplementDto.NewPlateF == "Y")
                    vehicleSupplementDto.setNewStkrF("Y");
                else
                //check to see if the Effective Date being entered is new ---- then set to "Y"
                if ((vehicleSupplementDto.FltExpYr != irpSessionContext.OldFleetExpCcYy) ||
                    (vehicleSupplementDto.FltExpM != irpSessionContext.OldFleetExpMm))
                    vehicleSupplementDto.setNewStkrF("Y");
                else
                    vehicleSupplementDto.setNewStkrF("N");
            }
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AFF" }))
            {

            }
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "EOD" }))
            {

            }

            // Only the first matching branch of this else-if chain runs. AXV always forces "Y",
            // whatever the earlier blocks set.
            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AXV" }))
            {
                vehicleSupplementDto.setNewStkrF("Y");
            }
            else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC"))
            {
                // The "DEV" test is case-sensitive and does not trim, unlike the ignore-case
                // checks elsewhere. A DEV supplement type keeps the flag set by the earlier
                // blocks.
                if (!irpSessionContext.getVehSupp().Equals("DEV"))
                {
                    //If the supp table NEW_PLATE_F is blank or No AND ALSO the supp table 
                    //EXISTING_PLATE_F is blank or No
                    if (irpSessionContext.IsTrailerFleet && ((StringUtil.isBlank(vehicleSupplementDto.NewPlateF) || vehicleSupplementDto.NewPlateF == "N") && (StringUtil.isBlank(vehicleSupplementDto.ExistingPlateF) || vehicleSupplementDto.ExistingPlateF == "N")))
                        vehicleSupplementDto.NewStkrF = "N";
                    else
                    {
                        // For example, an RWC whose plate method left NewPlateF "N" because
                        // ExistingPlateF was "Y" still gets "Y" here, even on a trailer fleet. It
                        // would get "N" only if both flags were blank or "N" and the session marks
                        // a trailer fleet.
                        vehicleSupplementDto.NewStkrF = "Y";
                    }
                }
            }
            else
            if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "AVE") ||
                (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "EOD") && StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "AVE")))
            {
                // Only sets "Y" when the existing plate flag is "Y"; otherwise it keeps the value
                // chosen by the AFL/AAC/AVE block above.
                if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.ExistingPlateF, "Y"))
                {
                    vehicleSupplementDto.NewStkrF = "Y";
                }
            }
            //check if its a permanent trailer fleet
            FleetDto fleetDto = _fleetDao.fetchFleetDto(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM);
            // Unlike the plate method, this fleet lookup uses the supplement's account, fleet and
            // expiry. A permanent trailer fleet never gets a new sticker from this method.
            if (StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.CMVFleetTypes.Permanent_Trailer_Fleet))
            {
                vehicleSupplementDto.NewStkrF = "N";
            }
            // Runs after every flag decision above and receives the vehicle and registrant in
            // addition to the supplement and session, so it sees the final NewStkrF.
            checkTrailerFleetStickerAssignFlag(vehicleSupplementDto, vehicleDto, irpSessionContext, regdto);
            return vehicleSupplementDto;
        }
        /// <summary>
        /// Runs a USDOT query and a VIN query through the UIC connector, but only while
        /// IsCVIEWPrismAvailable is "Y" or the proxy value. It inserts a McsIrVehVolpe row only
        /// when the MCSIP level is not one of the unsafe codes, the VIN query reported errors with
        /// a PRISM response, and no matching row already exists. Any exception is logged as fatal
        /// and rethrown wrapped with the original as inner exception, so the exit log is written
        /// only on success.
        /// </summary>
        public void checkForVolpeOnUSDOTChange(SessionContext context, VehicleSupplementDto vehSuppDto, VehicleDto vehicleDto, RegistrantDto registrantDto, FleetDto fleetDto)
        {
            logger.debug("Entering VehicleCommandService.checkForVolpeOnUSDOTChange()");
            try
            {
                TransLog transLog = _transLog;
                AppErrors appErrors = new AppErrors();
                CVIEWSingleUSDOTSearch newCviewResponseDto = null;
                bool hasIntlFlagChanged = false;
                bool isPrismRecordFound = false;
                PRISMTargetedVehicleSearch prismDto = null;

                // A USDOT of zero or less skips the USDOT query, so hasIntlFlagChanged stays false
                // and nothing can be inserted later.
                if (registrantDto.UsdotNo > 0)
                {
                    CviewRequestObj requestObj = new CviewRequestObj();

                    requestObj.USDOT = registrantDto.UsdotNo > 0 ? registrantDto.UsdotNo.ToString() : string.Empty;
                    requestObj.TIN = string.Empty;
                    requestObj.VIN = vehicleDto.VIN;
                    // ModuleName is switched to "VolpCheck" only around this query and set back to
                    // "Vehicle" afterwards, even when the availability setting blocks the call.
                    context.ModuleName = "VolpCheck";
                    requestObj.APPTYPE = "IRP";
                    requestObj.OFFICEID = context.OfficeId;

                    UICInput uicInput = new UICInput
                    {
                        ParameterDto = requestObj,
                        InterfaceName = "CVIEW",
                        UNAME = context.UserId,
                        OperationName = "GetSingleUSDOTSearchData",
                        Enitity = Constants.Entity.VEHICLE
                    };
                    if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable, new string[] { "Y", Constants.PROXY }))
                    {
                        UICOutput uicOutputForCVIEW = _iUICConnectorQueryService.execute(uicInput, context);
                        if (uicOutputForCVIEW != null && uicOutputForCVIEW.ResponseDto != null)
                        {
                            newCviewResponseDto = (CVIEWSingleUSDOTSearch)uicOutputForCVIEW.ResponseDto;
                            if (newCviewResponseDto.CVIEWSingleUSDOTSearchData.MCSIPLevel != null)
                            {
                                // The flag becomes true only when an MCSIP level came back and
                                // matches none of the keys in VehicleUnsafeCode.UnsafeCode,
                                // ignoring case. A null level or a null response leaves it false.
                                if (VehicleUnsafeCode.UnsafeCode.Any(unsafeCode => StringUtil.equalsIgnoreCase(unsafeCode.Key, newCviewResponseDto.CVIEWSingleUSDOTSearchData.MCSIPLevel.ToString())))
                                    hasIntlFlagChanged = false;
                                else
                                    hasIntlFlagChanged = true;
                            }
                        }
                    }
                    context.ModuleName = "Vehicle";
                }
                //For VIN check
                if (StringUtil.isNotBlank(vehicleDto.VIN))
                {
                    CviewRequestObj requestObj = new CviewRequestObj();

                    requestObj.USDOT = string.Empty;
                    requestObj.TIN = string.Empty;
                    requestObj.VIN = vehicleDto.VIN;
                    requestObj.APPTYPE = "IRP";
                    requestObj.OFFICEID = context.OfficeId;

                    UICInput uicInput = new UICInput
                    {
                        ParameterDto = requestObj,
                        InterfaceName = "CVIEW",
                        UNAME = context.UserId,
                        OperationName = "CviewPrismVehicleByVin",
                        Enitity = Constants.Entity.VEHICLE
                    };
                    if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable, new string[] { "Y", Constants.PROXY }))
                    {
                        UICOutput uicOutputForCVIEW = _iUICConnectorQueryService.execute(uicInput, context);
                        if (uicOutputForCVIEW != null && uicOutputForCVIEW.ResponseDto != null)
                        {
                            // The insert path needs errors from this query together with a
                            // response that casts to PRISMTargetedVehicleSearch. A clean response,
                            // or no response at all, counts as a record found and blocks the
                            // insert.
                            if (Constants.AppUtil.extractErrors(uicOutputForCVIEW.AppErrors) != null)
                            {
                                isPrismRecordFound = false;
                                prismDto = uicOutputForCVIEW.ResponseDto as PRISMTargetedVehicleSearch;
                            }
                            else
                                isPrismRecordFound = true;
                        }
                        else
                            isPrismRecordFound = true;
                    }
                }

                // All three conditions must hold. Because hasIntlFlagChanged is only set after
                // newCviewResponseDto is assigned, both lookups have produced responses on this
                // path.
                if (!isPrismRecordFound && hasIntlFlagChanged && prismDto != null)
                {

                    // The existing-row lookup keys on account, fleet, expiry year, supplement
                    // number, VIN and USDOT. When a row is found, nothing is written and no
                    // transaction log entry is made.
                    McsIrVehVolpeDto mcsIrVehVolpeDto = _mcsIrVehVolpeDao.getMcsIrVehVolpeDto(vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr,
                        vehSuppDto.SuppNo, vehicleDto.VIN, registrantDto.UsdotNo);

                    if (mcsIrVehVolpeDto == null)
                    {
                        mcsIrVehVolpeDto = new McsIrVehVolpeDto();
                        mcsIrVehVolpeDto.AccountNbr = vehSuppDto.AccountNo;
                        mcsIrVehVolpeDto.FlNbr = vehSuppDto.FleetNo;
                        mcsIrVehVolpeDto.FlExpCcyy = vehSuppDto.FltExpYr;
                        mcsIrVehVolpeDto.FlExpMm = vehSuppDto.FltExpM;
                        mcsIrVehVolpeDto.SupNbr = vehSuppDto.SuppNo;
                        mcsIrVehVolpeDto.VinId = vehicleDto.VIN;
                        // Plate number and old USDOT come from the PRISM data. OldUsdotNbr is set
                        // only when SAFETY_CARRIER is numeric, so non-numeric text is skipped
                        // rather than causing Convert.ToInt32 to throw.
                        mcsIrVehVolpeDto.PlateNbr = prismDto.PRISMTargetedVehicleSearchData.LICENSE_PLATE_NUMBER;
                        mcsIrVehVolpeDto.RegIssueDt = registrantDto.RegIssueDate;
                        mcsIrVehVolpeDto.UsdotNbr = registrantDto.UsdotNo;
                        if (StringUtil.isNumeric(prismDto.PRISMTargetedVehicleSearchData.SAFETY_CARRIER))
                        {
                            mcsIrVehVolpeDto.OldUsdotNbr = Convert.ToInt32(prismDto.PRISMTargetedVehicleSearchData.SAFETY_CARRIER);
                        }
                        mcsIrVehVolpeDto.Tin = registrantDto.TIN;
                        if (newCviewResponseDto != null)
                        {
                            // Convert.ToInt32 on the MCSIP level throws if the level is not
                            // numeric, which ends in the wrapped exception below.
                            mcsIrVehVolpeDto.McsipLevel = Convert.ToInt32(newCviewResponseDto.CVIEWSingleUSDOTSearchData.MCSIPLevel);
                            mcsIrVehVolpeDto.CarrierIntrastateNhm = newCviewResponseDto.CVIEWSingleUSDOTSearchData.IntraStateFlag;
                            mcsIrVehVolpeDto.EntityType = newCviewResponseDto.CVIEWSingleUSDOTSearchData.CarrierType;
                        }
                        mcsIrVehVolpeDto.McmisStatus = null;
                        mcsIrVehVolpeDto.RunDt = DateTime.MinValue;
                        mcsIrVehVolpeDto.CreateTs = DateTime.Now;
                        mcsIrVehVolpeDto.CreateUserid = context.getUserId();
                        mcsIrVehVolpeDto.WorkStationId = context.WorkstationId;
                        mcsIrVehVolpeDto.OfficeId = context.OfficeId;
                        mcsIrVehVolpeDto.LastUpdTs = DateTime.Now;
                        mcsIrVehVolpeDto.LastUpdUserid = context.getUserId();

                        // The new Uid is one past the highest Uid stored for this VIN. For
                        // example, a maximum of 3 gives 4.
                        int uid = _mcsIrVehVolpeDao.getMaxUid(vehicleDto.VIN);
                        mcsIrVehVolpeDto.Uid = (uid + 1);

                        _mcsIrVehVolpeDao.insertMcsIrVehVolpeDto(mcsIrVehVolpeDto);

                        // The log entry records the inserted row's string form under the session's
                        // transaction id and is written only after the insert succeeds.
                        transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_VEH_VOLPE, "I", "A", "IVEH", mcsIrVehVolpeDto.getString());
                    }
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VehicleCommandService.checkForVolpeOnUSDOTChange():", exception);
                throw new Exception("Exception in VehicleCommandService.checkForVolpeOnUSDOTChange():" + exception.Message, exception);
            }
            logger.debug("Exiting VehicleCommandService.checkForVolpeOnUSDOTChange");
        }
    }
}
