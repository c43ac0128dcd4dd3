/*
 * Saves an edit to one vehicle on a fleet supplement as a single database transaction. It marks
 * the supplement, writes the vehicle row, and attaches comments, documents, an override event and
 * address changes. It then recalculates the registrant's weight, plate, sticker, insurer and
 * purchase amounts, and writes the vehicle supplement row. After that it replaces permit credits
 * and some fee rows, and records activity entries. Almost every write is paired with a trans log
 * entry: `DataOriginCodeB` holds the before image and `DataOriginCodeA` the after image.
 * `ts.Complete()` is the last step, so an exception anywhere in between leaves the scope
 * uncompleted and is rethrown wrapped in a new `Exception`.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using IRPServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class VehicleCommandService : IVehicleCommandService
    {
        /// <summary>
        /// Takes the new vehicle, registrant and supplement values from the caller and persists
        /// them against the supplement keys held in `irpSessionContext`. Several arguments are
        /// changed in place before they are written: `registrantDto`, `vehicleSupplementDto`,
        /// `vehSuppFeeDto`, the permit credit entries and the address entries. Callers therefore
        /// see the adjusted plate, sticker, weight and key values afterwards. The optional lists
        /// and DTOs may be null, and a null one skips its section.
        /// </summary>
        public void updateVehicle(SessionContext irpSessionContext, VehicleDto vehicleDto, RegistrantDto registrantDto,
            VehicleSupplementDto vehicleSupplementDto, List<VehiclePermitCreditDto> vehiclePermitCreditDtoList,
            VehicleSuppFeeDto vehSuppFeeDto, String remoteAddr, List<CommentDtoVO> commentList,
            List<DocumentsVo> documents, UsdotAddrChangeDto changeAddrDto,
            Utility.Standard.Dto.Enterprise.McsEventLogDto overrideEventDto, string scanDocumentsNowOrLater,
            List<McsIrRegOwnerAddrDto> mcsIrRegAddrsDtos = null)
        {
            logger.debug("Entered in -- VehicleCommandService.updateVehicle()");
            // Local alias for the injected trans log writer; every before and after image in this
            // method goes through it.
            IrpTransLog irpTransLog = _irpTransLog;
            // Starts as an empty string so the catch block can still log something if
            // serialization itself is what failed.
            string json = "";

            // The scope uses ReadCommitted isolation. Its timeout is `TransactionTimeout` minutes,
            // because `TimeSpan(hours, minutes, seconds)` puts the setting in the middle slot; a
            // setting of 5 gives a five-minute limit.
            TransactionOptions options = new();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

            // Everything runs inside this try. An exception thrown inside the using block disposes
            // the scope without `Complete`, so enlisted writes roll back before the catch block
            // logs.
            try
            {
                // create a new transaction scope object
                using (TransactionScope ts = new(TransactionScopeOption.Required, options))
                {
                    //"Required" denotes that it requires a transaction to proceed further
                    json = SerializationUtil.InvokeMethods(vehicleSupplementDto);

                    // fetch the transaction id from the vehicle supplement
                    int transactionId = vehicleSupplementDto.getSrvcTransId();
                    // to migrate the vehicle dtls trnsaction id to SessionContext
                    irpSessionContext.setTransectionId(transactionId);
                    // These keys are copied once and reused for the supplement, vehicle
                    // supplement, address change and permit credit lookups further down.
                    int accountNo = irpSessionContext.getAccountNumber();
                    short fleetNo = irpSessionContext.getFleetNumber();
                    short fltExpYY = irpSessionContext.getFleetExpCcYy();
                    short fltExpMM = irpSessionContext.getFleetExpMm();
                    short supplementNo = irpSessionContext.getSupplementNbr();
                    // update the supplement's state as F
                    SupplementDto supplementOld = _supplementDao.getSupplement(irpSessionContext.getAccountNumber(),
                        irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(),
                        irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                    // A missing supplement is skipped here without error.
                    if (supplementOld != null)
                    {
                        // Only a supplement whose state is "I" (compared case-insensitively) is
                        // moved to "F". A supplement in any other state is left untouched and is
                        // not trans-logged.
                        if (StringUtil.equalsIgnoreCase(supplementOld.getSuppStateInd(), "I"))
                        {
                            supplementOld.setSuppStateInd("F");
                            _supplementDao.updateSupplementFor(supplementOld);
                        }
                    }

                    // fetch the vehicle details

                    VehicleDto vehicleDTOOld = _vehicleDao.fetchVehicleDetails(vehicleDto.getVehId(), vehicleDto.getSeqNo());

                    // When the stored vehicle row has its shared flag set to YES, the row is left
                    // as it is and a copy is inserted under a new sequence number. Otherwise the
                    // existing row is updated in place between a before and an after trans log
                    // entry.
                    if (StringUtil.equalsIgnoreCase(vehicleDTOOld.getSharedF(), Constants.IndicatorType.YES))
                    {                                          
                            // The next sequence number for this vehicle id is written into both
                            // DTOs so the supplement row saved later points at the new vehicle
                            // row, not the shared one.
                            int seqNo = _vehicleDao.getNextSeqNoInVehID(vehicleDto.getVehId());
                            vehicleDto.setSeqNo(seqNo);
                            vehicleSupplementDto.setSeqNo(seqNo);
                            _vehicleDao.insertVehicle(vehicleDto);

                            // Only an after image is logged for the insert, because no earlier row
                            // exists under the new sequence number.
                            irpTransLog.insertTransLog(irpSessionContext, transactionId, DBTablesNames.MCS_IR_VEH,
                                    Constants.Action.INSERT, TransLog.DataOriginCodeA, TransLog.VEHICLE,
                                    vehicleDto.getString());
                        }else{
                        // write trans log for mcs_ir_veh before update
                        irpTransLog.insertTransLog(irpSessionContext, transactionId, DBTablesNames.MCS_IR_VEH,
                                Constants.Action.UPDATE, TransLog.DataOriginCodeB, TransLog.VEHICLE,
                                vehicleDTOOld.getString());
                        // method for updating the vehicle detail
                        _vehicleDao.updateVehicle(vehicleDto);

                        // write trans log for mcs_ir_veh after update
                        irpTransLog.insertTransLog(irpSessionContext, transactionId, DBTablesNames.MCS_IR_VEH,
                                Constants.Action.UPDATE, TransLog.DataOriginCodeA, TransLog.VEHICLE,
                                vehicleDto.getString());
                    }

                    int invoiceNumber = -1;
                    // `vehicleId` is read after the shared branch, which changes only the sequence
                    // number, so the vehicle id is the same in either path.
                    int vehicleId = vehicleDto.getVehId();
                    // Comments are stored against the vehicle id under the "VEH" key, with -1
                    // passed as the invoice number.
                    _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpSessionContext, commentList, vehicleId,
                        invoiceNumber, "VEH", TransLog.VEHICLE);

                    // fetch the vVehicleSupplement details

                    VehicleSupplementDto vehicleSupDTOOld = _vehicleSupplementDao.getVehicleSupplementDetails(
                        accountNo, fleetNo, fltExpYY, fltExpMM, supplementNo, vehicleDTOOld.getVehId());
                    //fetch the registrant details

                    RegistrantDto registrantDtoOld = _registrantDao.fetchRegistrantDetails(vehicleSupDTOOld.getRegId());
                    //check both dto are same
                    if (registrantDtoOld.getRegId() != registrantDto.getRegId())
                    {
                        // Raised when the registrant on the stored vehicle supplement differs from
                        // the caller's registrant id. Because nothing has been completed yet, the
                        // supplement state change, the vehicle write and the comments written
                        // above are all abandoned with the scope.
                        throw new Exception("Registrant details not mathch with earlier details");
                    }

                    #region DMS integration

                    // The document section runs only for a non-empty list; a null or empty list
                    // skips DMS entirely.
                    if (documents != null && documents.Count > 0)
                    {
                        // Stays blank unless the scan service fills it, which keeps the URL check
                        // below false when no scan call was made.
                        String redirectingUrl = "";
                        // For YES or "L", the session is loaded with the registrant's TIN, USDOT
                        // number and module name before the call, because the query service reads
                        // them from the context. Errors it returns are appended to `AppErrors`
                        // rather than thrown, and `documents` is passed by ref, so the call can
                        // replace the list.
                        if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, Constants.IndicatorType.YES,
                                "L"))
                        {
                            irpSessionContext.Tin = registrantDto.TIN;
                            irpSessionContext.UsdotNo = registrantDto.UsdotNo;
                            irpSessionContext.ModuleName = "VEHICLE";
                            irpSessionContext.AppErrors.addAppErrors(
                                _iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(irpSessionContext,
                                    AppType.IRP, "VIN", vehicleDto.VIN,
                                    out redirectingUrl, ref documents));
                        }

                        // Creating dms url
                        if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, Constants.IndicatorType.YES) &&
                            StringUtil.isNotBlank(redirectingUrl))
                        {
                            // Only the YES choice stores the redirect URL on the session; "L" gets
                            // the documents processed but no URL to open.
                            irpSessionContext.OpenDMSUrl = redirectingUrl;
                            logger.info("DMS URL:" + redirectingUrl);
                        }

                        // Documents are saved for any non-empty list, whatever the scan choice
                        // was, keyed by the supplement's `VehID`.
                        insertUpdateDocuments(documents, irpSessionContext, vehicleSupplementDto.VehID, null);
                    }

                    #endregion

                    #region McsEventLog(OverrideReasonCode)

                    if (overrideEventDto != null)
                    {
                        // The override event is stamped with this vehicle's id before it is
                        // inserted.
                        overrideEventDto.VehId = vehicleId; 
                        _iMcsEventLogCommandService.insertMcsEventLogDto(overrideEventDto, irpSessionContext);
                    }

                    #endregion

                    #region Update UsdotAddress Change

                    if (changeAddrDto != null)
                    {
                        // Looks for an existing address change row keyed by account, fleet expiry
                        // year and month, fleet, supplement and USDOT number, all taken from the
                        // caller's DTO.
                        UsdotAddrChangeDto usdotAddrChangeDto = _usdotAddrChangeDao.getMcsIrUsdotAddrChangeDto(
                            changeAddrDto.AccountNbr, changeAddrDto.FlExpCcyy, changeAddrDto.FlExpMm,
                            changeAddrDto.FlNbr, changeAddrDto.SupNbr, changeAddrDto.UsdotNbr);
                        // An existing row is updated and a missing one is inserted, so at most one
                        // row per key results from this call.
                        if (usdotAddrChangeDto != null)
                        {
                            updateUsdotAddrChangeDto(changeAddrDto, usdotAddrChangeDto, irpSessionContext,
                                TransLog.VEHICLE);
                        }
                        else
                        {
                            insertUsdotAddrChangeDto(changeAddrDto, irpSessionContext, TransLog.VEHICLE);
                        }
                    }
                    else if (!StringUtil.equalsIgnoreCaseOr(supplementOld.SuppTypeInd, "RTG",
                                 "DEV", "RECC", "RWC") &&
                             !StringUtil.equalsIgnoreCase(vehicleSupDTOOld.SrvcTypeInd, "DEV"))
                    {
                        // With no change supplied, any stored address change for the registrant's
                        // USDOT number is removed. This happens unless the supplement type is RTG,
                        // DEV, RECC or RWC, or the stored service type is DEV.
                        deleteMcsIrUsdotAddrChangeDto(accountNo, fltExpYY, fltExpMM, fleetNo, supplementNo,
                            registrantDto.UsdotNo, irpSessionContext, TransLog.BLANK);
                    }

                    #endregion

                    #region update McsIrRegOwnerAddr

                    if (mcsIrRegAddrsDtos != null)
                    {
                        // Each address entry is stamped with the current time, user, office,
                        // workstation and the caller's registrant id before it is updated.
                        foreach (McsIrRegOwnerAddrDto addrSetDto in mcsIrRegAddrsDtos)
                        {
                            addrSetDto.LastUpdTs = DateTime.Now;
                            addrSetDto.LastUpdUserid = irpSessionContext.getUserId();
                            addrSetDto.OfficeId = irpSessionContext.getOfficeId();
                            addrSetDto.RegId = registrantDto.RegID;
                            addrSetDto.WorkStationId = irpSessionContext.WorkstationId;
                            // Each updated address row gets one trans log entry. It uses the
                            // session's transaction id, which was set to `transactionId` at the
                            // start of the scope.
                            _mcsIrRegOwnerAddrDao.updateMcsIrRegOwnerAddrDto(addrSetDto);
                            //WRITE TRANS-LOG Entry for MCS_IR_REG_OWNER_ADDR
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                DBTablesNames.MCS_IR_REG_OWNER_ADDR, Constants.Action.UPDATE,
                                TransLog.DataOriginCodeB,
                                TransLog.VEHICLE, addrSetDto.getString());
                        }
                    }

                    #endregion

                    // write trans log for registrant before update
                    irpTransLog.insertTransLog(irpSessionContext, transactionId, DBTablesNames.MCS_IR_REG,
                        Constants.Action.UPDATE, TransLog.DataOriginCodeB, TransLog.VEHICLE,
                        registrantDtoOld.getString());
                    // Intrastate fleets skip the gross vehicle weight recalculation and keep
                    // whatever weight the caller sent.
                    if (!irpSessionContext.IsIntrastateFleet)
                    {
                        WeightGroupDto weightGrpDto = new WeightGroupDto();
                        weightGrpDto = _weightGroupDao.fetchMaxWeightGroup(registrantDto.getAccountNo(),
                            registrantDto.getFleetNo(), registrantDto.getWgtGrpNo(), registrantDto.getFltExpCcYy(),
                            registrantDto.getFltExpMm(), registrantDto.getSupNo());
                        int weightGrp = 0;
                        if (weightGrpDto != null)
                        {
                            weightGrp = weightGrpDto.getMaxGrossWgtQ();
                        }

                        // The weight is computed from the supplement keys and the registrant's
                        // weight group, for the configured base jurisdiction.
                        int gvw = _iVehicleSupplementCommandSevice.getGVW(vehicleSupplementDto.getAccountNo(),
                            vehicleSupplementDto.getFleetNo(),
                            vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(),
                            vehicleSupplementDto.SuppNo, registrantDto.WeightGroupNo, Constants.UtilSettings.BaseJuris);
                        // Canadian jurisdictions store the result in `GrossWgtKgs`; all others
                        // store it through `setGrossWgtQ`, so only one of the two fields is
                        // refreshed.
                        if (Constants.IsCanadianJurisdiction)
                        {
                            registrantDto.GrossWgtKgs = gvw;
                        }
                        else
                        {
                            registrantDto.setGrossWgtQ(gvw);
                        }
                    }

                    // The service type always comes from the stored supplement row, trimmed, so a
                    // value sent by the caller is overwritten.
                    vehicleSupplementDto.setSrvcTypeInd(vehicleSupDTOOld.getSrvcTypeInd().Trim());


                    #region Cab Card

                    // Cab card handling applies when either the vehicle supplement code or the IRP
                    // function is CVN or CVF.
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(), "CVN",
                            "CVF")
                        || StringUtil.equalsIgnoreCaseOr(irpSessionContext.IrpFunction, "CVN",
                            "CVF"))
                    {
                        // Under the RWC function this is skipped, except for trailer fleets.
                        if (!StringUtil.equalsIgnoreCaseOr(irpSessionContext.IrpFunction, "RWC") ||
                            irpSessionContext.IsTrailerFleet)
                        {
                            if (Constants.GenerateCabCardForEverySupplement) // Cab Card Should be regenerate on every supplment regardless of fee updated or changed
                            {
                                // Setting the issue date to `DateTime.MinValue` replaces it for
                                // every such supplement, without looking at which fields changed.
                                registrantDto.CabCardIssueDate = DateTime.MinValue;
                            }
                            else
                            {
                                // Otherwise the helper compares the incoming registrant,
                                // supplement and vehicle values to decide what happens to the cab
                                // card.
                                checkCabCardFieldChangedOrNot(registrantDto, vehicleSupplementDto, vehicleDto, irpSessionContext, vehicleDto.VehicleID);
                            }
                        }
                    }

                    #endregion
                    #region AutoReg updation

                    // The auto-registration rules run for the CVF and CVN functions, and for CMB
                    // or RWC when the vehicle supplement code is CVF. Every other combination
                    // falls through to the flag helpers below.
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), "CVF",
                            "CVN") || (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(),
                            "CMB") && StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "CVF"))
                        || (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(),
                            "RWC") && StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "CVF")))
                    {
                        // Loads this vehicle's previous supplement row; its plate and sticker
                        // flags decide what the current supplement inherits.
                        VehicleSupplementDto prevVehSupDto =
                            _vehicleSupplementDao.prevVehSupDtoForWtGrpNo(vehicleSupplementDto.getAccountNo(),
                                vehicleSupplementDto.getFleetNo(),
                                vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(),
                                vehicleSupplementDto.getSupNo(), vehicleDto.getVehId());
                        // The registrant on that previous supplement supplies the plate and
                        // sticker numbers to carry forward.
                        RegistrantDto prevvehSupRegDto = _registrantDao.fetchRegistrantDetails(prevVehSupDto.getRegId());
                        // When no new plate was requested, the outcome depends on the previous
                        // plate flag. If it was AUTO or NO, the new plate flag becomes NO and the
                        // plate is carried over. If it was anything else, the flag becomes YES
                        // unless the plate is personalized.
                        if (vehicleSupplementDto.NewPlateF != IndicatorType.YES)
                        {
                            // For example, previous flag AUTO with personalized flag NO carries
                            // over the previous plate number, type and year.
                            if (prevVehSupDto.getNewPlateF() == IndicatorType.AUTO || prevVehSupDto.getNewPlateF() == IndicatorType.NO)
                            {
                                vehicleSupplementDto.setNewPlateF(IndicatorType.NO); 
                                // Personalized (YES) or existing (EXISTING) plates keep the
                                // caller's plate fields instead of the carried-over ones.
                                if (!StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.getPersonalizedF(), IndicatorType.YES, IndicatorType.EXISTING))
                                {
                                    registrantDto.setPlateNbr(prevvehSupRegDto.getPlateNbr());
                                    registrantDto.setPlateType(prevvehSupRegDto.getPlateType());
                                    registrantDto.setPlateCcYy(prevvehSupRegDto.getPlateCcYy());
                                }
                            }
                            else
                            {
                                if (!StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.getPersonalizedF(), IndicatorType.YES, IndicatorType.EXISTING))
                                {
                                    // A previous plate flag other than AUTO or NO, on a plate that
                                    // is not personalized, turns this into a new plate issue.
                                    vehicleSupplementDto.setNewPlateF(IndicatorType.YES);
                                }
                                else
                                {
                                    vehicleSupplementDto.setNewPlateF(IndicatorType.NO);
                                }
                            }
                        }
                        else
                        {
                            // A requested new plate clears the plate number, type and year so they
                            // can be assigned fresh.
                            registrantDto.setPlateNbr("");
                            registrantDto.setPlateType("");
                            registrantDto.setPlateCcYy("");
                        }

                        // Sticker rules are checked in order: a move from a non-personalized to a
                        // personalized plate clears the sticker number and year. Otherwise, if the
                        // previous sticker flag was AUTO or NO, the sticker follows the plate
                        // decision. Any other previous sticker flag leaves the sticker fields as
                        // the caller sent them.
                        if (prevVehSupDto.getPersonalizedF() == IndicatorType.NO && vehicleSupplementDto.getPersonalizedF() == IndicatorType.YES)
                        {
                            registrantDto.setStkrNbr("");
                            registrantDto.setStkrCcYy("");
                        }
                        else if ((prevVehSupDto.getNewStkrF() == IndicatorType.AUTO || prevVehSupDto.getNewStkrF() == IndicatorType.NO))
                        {
                            // Keeping the same plate, which means a new plate flag of NO and no
                            // existing-plate flag, carries the previous sticker number forward but
                            // clears its year.
                            if (vehicleSupplementDto.NewPlateF == IndicatorType.NO && vehicleSupplementDto.ExistingPlateF != IndicatorType.YES)
                            {
                                registrantDto.setStkrNbr(prevvehSupRegDto.getStkrNbr());
                                registrantDto.setStkrCcYy("");
                            }
                            else
                            {
                                // A new or existing plate forces a new sticker and clears the
                                // sticker number.
                                vehicleSupplementDto.setNewStkrF(IndicatorType.YES);
                                registrantDto.setStkrNbr("");
                            }
                        }
                    }
                    else
                    {
                        // The helpers return the DTO they set the flags on, and the local is
                        // reassigned from their results. The sticker helper runs after the plate
                        // helper, so it can see the plate decision.
                        vehicleSupplementDto = addNewPlateFlagInVehSupDto(vehicleSupplementDto, irpSessionContext);
                        vehicleSupplementDto = addNewStickerFlagInVehSupDto(vehicleSupplementDto, irpSessionContext,
                            vehicleDto, registrantDto);
                        // Applied after both helpers, so a personalized or existing plate always
                        // ends with the new plate flag at NO on this path.
                        if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.getPersonalizedF(), IndicatorType.YES, IndicatorType.EXISTING))
                        {
                            vehicleSupplementDto.setNewPlateF(IndicatorType.NO);
                        }
                    }

                    #endregion

                    #region Update the Registrant with insurance Provider ID
                    // The NAIC number defaults to 0 and is always written to the registrant, so an
                    // unknown insurer name clears any earlier value.
                    int naicNbr = 0;
                    InsuranceProviderDto insuranceProviderDto =
                        _fleetDao.getInsuranceProviderByCompanyName(registrantDto.getInsuranceComName());
                    if (insuranceProviderDto != null)
                    {
                        naicNbr = insuranceProviderDto.NAIC_NO;
                    }

                    registrantDto.NaicNbr = naicNbr;
                    #endregion
                    /*
                     * When we claim funds accepted as US, take that amount and post it into PURCHASE_M_CAD, convert that figure to USD (at the exchange rate for the default base jurisdiction as of the date of the registrant’s purchase date)
                     */
                    decimal exchangerate = _iBillingQueryService.getCurrentExchangeRate(registrantDto.PurchaseDt);

                    // For example, a rate of 0.75 and a CAD amount of 200 gives a USD amount of
                    // 150. A rate of zero or below copies the CAD amount unchanged.
                    if (exchangerate > 0)
                        registrantDto.PurchaseMUsd = Convert.ToDecimal(exchangerate) * registrantDto.PurchaseMCad;
                    else
                        registrantDto.PurchaseMUsd = registrantDto.PurchaseMCad;

                    // An existing-plate flag of YES overrides any plate number set by the
                    // auto-registration rules with the supplement's `ExistingPlateNbr`.
                    if (vehicleSupplementDto.ExistingPlateF.Equals(IndicatorType.YES))
                    {
                        registrantDto.PlateNbr = vehicleSupplementDto.ExistingPlateNbr;
                    }

                    // mothod for updating registrant detail
                    _registrantDao.updateRegistrant(registrantDto);
                    // write trans log for registrant after update
                    irpTransLog.insertTransLog(irpSessionContext, transactionId, DBTablesNames.MCS_IR_REG,
                        Constants.Action.UPDATE, TransLog.DataOriginCodeA, TransLog.VEHICLE,
                        registrantDto.getString());

                    // write trans log for mcs_ir_veh_supp before update
                    irpTransLog.insertTransLog(irpSessionContext, transactionId, DBTablesNames.MCS_IR_VEH_SUPP,
                        Constants.Action.UPDATE, TransLog.DataOriginCodeB, TransLog.VEHICLE,
                        vehicleSupDTOOld.getString());

                    // For the XFF function, the five transfer-from fields are copied from the
                    // stored row, so the caller cannot change them.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "XFF"))
                    {
                        vehicleSupplementDto.setTfrFrmAcNbr(vehicleSupDTOOld.getTfrFrmAcNbr());
                        vehicleSupplementDto.setTfrFrmFleetNbr(vehicleSupDTOOld.getTfrFrmFleetNbr());
                        vehicleSupplementDto.setTfrFrmFleetCcYy(vehicleSupDTOOld.getTfrFrmFleetCcYy());
                        vehicleSupplementDto.setTfrFrmFleetMm(vehicleSupDTOOld.getTfrFrmFleetMm());
                        vehicleSupplementDto.setTfrFrmSupNbr(vehicleSupDTOOld.getTfrFrmSupNbr());
                    }

                    // This write comes after the plate, sticker, service type and transfer fields
                    // were settled, so all of those adjustments are saved with the row.
                    _vehicleSupplementDao.updateVehSupp(vehicleSupplementDto);
                    // write trans log for mcs_ir_veh_supp after update
                    irpTransLog.insertTransLog(irpSessionContext, transactionId, DBTablesNames.MCS_IR_VEH_SUPP,
                        Constants.Action.UPDATE, TransLog.DataOriginCodeA, TransLog.VEHICLE,
                        vehicleSupplementDto.getString());

                    #region Vehicle Permit Credit

                    // Permit credits are replaced only when the base jurisdiction is "ID". Every
                    // stored credit for this vehicle and supplement is logged and deleted, then
                    // the caller's list is inserted.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                    {
                        List<VehiclePermitCreditDto> vehiclePermitCreditDtoListFromDB =
                            _vehiclePermitCreditDao.fetchVehiclePermitCreditDtoList(accountNo, fleetNo, fltExpYY,
                                fltExpMM, supplementNo, vehicleId);

                        // Each stored credit gets a delete trans log entry before it is removed by
                        // its full key, including the permit number.
                        foreach (VehiclePermitCreditDto vehiclePermitCreditDto in vehiclePermitCreditDtoListFromDB)
                        {
                            irpTransLog.insertTransLog(irpSessionContext, transactionId,
                                DBTablesNames.MCS_IR_VEH_PMT_CREDIT, Constants.Action.DELETE, TransLog.DataOriginCodeB,
                                TransLog.VEHICLE, vehiclePermitCreditDto.getString());
                            _vehiclePermitCreditDao.deleteVehiclePermitCredit(vehiclePermitCreditDto.AccountNo, vehiclePermitCreditDto.FleetNo, vehiclePermitCreditDto.FltExpYr, vehiclePermitCreditDto.FltExpM, vehiclePermitCreditDto.SuppNo, vehiclePermitCreditDto.VehID, vehiclePermitCreditDto.PermitNo);
                        }

                        // A null list leaves the vehicle with no permit credits after the deletes
                        // above.
                        if (vehiclePermitCreditDtoList != null)
                        {
                            // Each new credit takes its keys from the supplement rather than its
                            // own values, and gets fresh create and update stamps, so callers need
                            // not fill them.
                            foreach (VehiclePermitCreditDto vehiclePermitCreditDto in vehiclePermitCreditDtoList)
                            {
                                vehiclePermitCreditDto.AccountNo = vehicleSupplementDto.AccountNo;
                                vehiclePermitCreditDto.FleetNo = vehicleSupplementDto.FleetNo;
                                vehiclePermitCreditDto.FltExpYr = vehicleSupplementDto.FltExpYr;
                                vehiclePermitCreditDto.FltExpM = vehicleSupplementDto.FltExpM;
                                vehiclePermitCreditDto.SuppNo = vehicleSupplementDto.SuppNo;
                                vehiclePermitCreditDto.VehID = vehicleSupplementDto.VehID;
                                vehiclePermitCreditDto.RegID = vehicleSupplementDto.RegId;
                                vehiclePermitCreditDto.WorkStationId = irpSessionContext.WorkstationId;
                                vehiclePermitCreditDto.createTs = DateTime.Now;
                                vehiclePermitCreditDto.CreateUserId = irpSessionContext.getUserId();
                                vehiclePermitCreditDto.lastUpdTs = DateTime.Now;
                                vehiclePermitCreditDto.LastUpdUserId = irpSessionContext.getUserId();
                                vehiclePermitCreditDto.OfficeId = irpSessionContext.getOfficeId();
                                _vehiclePermitCreditDao.insertVehiclePermitCredit(vehiclePermitCreditDto);
                                irpTransLog.insertTransLog(irpSessionContext, transactionId, DBTablesNames.MCS_IR_VEH_PMT_CREDIT,
                                    Constants.Action.INSERT, TransLog.DataOriginCodeA, TransLog.VEHICLE, vehiclePermitCreditDto.getString());
                            }
                        }
                    }

                    #endregion

                    // Vehicle Supplement Fee
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC")) 
                    {
                        // When the base jurisdiction is "DC", the INSP, RINS and LINS fee rows are
                        // deleted, each with a before image, and `FillandinsertVehSuppFee` then
                        // writes new ones.
                        List<VehicleSuppFeeDto> vehSuppFeeDtos = _vehSupFeeDao.getVehicleSupplementFeeDtos(
                            vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM,
                            vehicleSupplementDto.SuppNo, vehicleSupplementDto.VehID, new List<string> {"INSP", "RINS", "LINS"});
                        foreach (VehicleSuppFeeDto vehSupFeeDto in vehSuppFeeDtos)
                        {
                            irpTransLog.insertTransLog(irpSessionContext, transactionId,
                                DBTablesNames.MCS_IR_VEH_SUP_FEE, Constants.Action.DELETE, TransLog.DataOriginCodeB,
                                TransLog.VEHICLE, vehSupFeeDto.getString());
                            _vehSupFeeDao.deleteVehSuppFeeDto(vehSupFeeDto.AccountNbr, vehSupFeeDto.FltNbr, vehSupFeeDto.FltExpCcyy, vehSupFeeDto.FltExpMm, vehSupFeeDto.SuppNbr, vehSupFeeDto.VehicleId, vehSupFeeDto.AdmFeeType);
                        }

                        FillandinsertVehSuppFee(vehicleSupplementDto, irpSessionContext, transactionId);
                    }
                    //jurisdiction specific vehicle supfee deletion start
                    List<VehicleSuppFeeDto> vehSupFeeDtos2 = _vehSupFeeDao.getVehicleSupplementFeeDtos(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo, vehicleSupplementDto.VehID, new List<string> { "HST", "01H", "08H", "RST" });
                    // This block runs for every base jurisdiction. It deletes any HST, 01H, 08H or
                    // RST fee rows for this vehicle and supplement, each with a before image.
                    foreach (VehicleSuppFeeDto vehSupFeeDto in vehSupFeeDtos2)
                    {
                        irpTransLog.insertTransLog(irpSessionContext, transactionId,
                            DBTablesNames.MCS_IR_VEH_SUP_FEE, Constants.Action.DELETE, TransLog.DataOriginCodeB,
                            TransLog.VEHICLE, vehSupFeeDto.getString());
                        _vehSupFeeDao.deleteVehSuppFeeDto(vehSupFeeDto.AccountNbr, vehSupFeeDto.FltNbr, vehSupFeeDto.FltExpCcyy, vehSupFeeDto.FltExpMm, vehSupFeeDto.SuppNbr, vehSupFeeDto.VehicleId, vehSupFeeDto.AdmFeeType);
                    }
                    //end
                    FleetDto fleetNew = _iFleetQueryService.getFleet(Convert.ToInt32(irpSessionContext.getAccountNumber()),
                        irpSessionContext.getFleetNumber(),
                        irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm());

                    // A caller-supplied fee row is inserted as a new row after the deletes above.
                    // Its vehicle id comes from `vehicleDto` and its account, fleet, expiry and
                    // supplement keys from the supplement.
                    if (vehSuppFeeDto != null)
                    {
                        decimal fee = fleetNew.SalesTaxExemptF.Trim() == IndicatorType.YES
                            ? vehSuppFeeDto.OrigAdmFeeM
                            : vehSuppFeeDto.AdmFeeM;
                        vehSuppFeeDto.LastUpdTs = DateTime.Now;
                        vehSuppFeeDto.LastUpdUserid = irpSessionContext.UserId;
                        vehSuppFeeDto.OfficeId = irpSessionContext.OfficeId;
                        vehSuppFeeDto.VehicleId = vehicleDto.VehicleID;
                        vehSuppFeeDto.AccountNbr = vehicleSupplementDto.AccountNo;
                        vehSuppFeeDto.FltNbr = vehicleSupplementDto.FleetNo;
                        vehSuppFeeDto.FltExpCcyy = vehicleSupplementDto.FltExpYr;
                        vehSuppFeeDto.FltExpMm = vehicleSupplementDto.FltExpM;
                        vehSuppFeeDto.SuppNbr = vehicleSupplementDto.SuppNo;
                        vehSuppFeeDto.WorkStationId = irpSessionContext.WorkstationId;
                        //STFPL 268 Change to get svc fee amount from CD Table
                        decimal sturchargerate = 0.0m;
                        CdSrvcFeeTypeDto cdSrvcFeeTypeDto = _cdSrvcFeeTypeDao.FetchRecordByAdminFeeType("STFPL");
                        if (cdSrvcFeeTypeDto != null)
                        {
                            sturchargerate = cdSrvcFeeTypeDto.SrvcFeeAmt;
                        }
                        // One after image trans log entry records the inserted fee row.
                        _vehSupFeeDao.insertVehicleSupplementFee(vehSuppFeeDto);
                        irpTransLog.insertTransLog(irpSessionContext, transactionId, DBTablesNames.MCS_IR_VEH_SUP_FEE,
                            Constants.Action.INSERT, TransLog.DataOriginCodeA, TransLog.VEHICLE,
                            vehSuppFeeDto.getString());
                    }

                    #region outbounding to VOLPE for IT.0888

                    // `checkForVolpeOnUSDOTChange` is called for the listed IRP functions, or when
                    // the vehicle supplement code is CVF or AVE. It receives the fleet read just
                    // above.
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(),
                            "AVE", "AAC", "AFL",
                            "AXV", "CVF", "CVN") ||
                        StringUtil.equalsIgnoreCaseOr(irpSessionContext.getVehSupp(),
                            "CVF",
                            "AVE"))
                    {
                        checkForVolpeOnUSDOTChange(irpSessionContext, vehicleSupplementDto, vehicleDto, registrantDto,
                            fleetNew);
                    }

                    #endregion

                    #region log to activity log

                    ActivityLog aclog = _activityLog;
                    // Each fee override flag set to YES adds its own activity entry, so one save
                    // can log up to three override entries.
                    if (vehicleSupplementDto.CabCardFeeOvrrdF == IndicatorType.YES)
                    {
                        aclog.addActivityToLog(
                            AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet),
                            irpSessionContext.getUserId(), irpSessionContext.getOfficeId(),
                            irpSessionContext.getWorkstationId(),
                            remoteAddr, "CAB CARD OVERRIDE", irpSessionContext.getAccountNumber(),
                            irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(),
                            irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(),
                            "", vehicleDto.getVehId(), irpSessionContext);
                    }

                    if (vehicleSupplementDto.TearFeeOvrrd == IndicatorType.YES)
                    {
                        aclog.addActivityToLog(
                            AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet),
                            irpSessionContext.getUserId(), irpSessionContext.getOfficeId(),
                            irpSessionContext.getWorkstationId(),
                            remoteAddr, "TA OVERRIDE", irpSessionContext.getAccountNumber(),
                            irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(),
                            irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(),
                            "", vehicleDto.getVehId(), irpSessionContext);
                    }

                    // The plate fee override flag is logged under "STICKER OVERRIDE".
                    if (vehicleSupplementDto.PltFeeOvrrdF == IndicatorType.YES)
                    {
                        aclog.addActivityToLog(
                            AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet),
                            irpSessionContext.getUserId(), irpSessionContext.getOfficeId(),
                            irpSessionContext.getWorkstationId(),
                            remoteAddr, "STICKER OVERRIDE", irpSessionContext.getAccountNumber(),
                            irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(),
                            irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(),
                            "", vehicleDto.getVehId(), irpSessionContext);
                    }

                    char applicationTypeChar = Convert.ToChar(irpSessionContext.getApplicationType().Substring(0, 1));

                    // The "UPDATE VEHICLE" entry is written on every save that gets this far,
                    // after any override entries.
                    aclog.addActivityToLog(
                        AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet),
                        irpSessionContext.getUserId(), irpSessionContext.getOfficeId(),
                        irpSessionContext.getWorkstationId(),
                        remoteAddr, "UPDATE VEHICLE", irpSessionContext.getAccountNumber(),
                        irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(),
                        irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(),
                        "", vehicleDto.getVehId(), irpSessionContext);

                    #endregion


                    // complete transaction
                    ts.Complete();
                }
            }
            catch (Exception e)
            {
                // The serialized incoming supplement is logged so the failing input can be seen;
                // it is empty if serialization had not finished.
                logger.fatal("VehicleCommandService.updateVehicle() - Data before error : " + json);
                logger.fatal("Exception in VehicleCommandService.updateVehicle() " + e);
                // The wrapped exception prefixes the method name to the message and keeps the
                // original as `InnerException`.
                throw new Exception("VehicleCommandService.updateVehicle() - " + e.Message, e);
            }

            // Reached only when the scope completed without an exception.
            logger.debug("Exit from -- VehicleCommandService.updateVehicle()");
        }
    }
}
