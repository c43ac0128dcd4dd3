/*
 * Saves an edited vehicle and its linked records inside a single ReadCommitted TransactionScope,
 * so any exception leaves nothing committed. The incoming vehicle, registrant, vehicle-supplement,
 * permit-credit, fee, address, comment and document data are written through DAOs and other
 * services, and most writes are bracketed in the transaction log with a "before" snapshot read
 * from the database and an "after" snapshot of the saved DTO. Plate, sticker and deletion details
 * are taken from database rows and the old-vehicle DTO rather than only from the caller. Failures
 * are logged with a data snapshot taken at the start and rethrown wrapped.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using static Utility.Standard.Util.SerializationUtil;
using static Utility.Standard.Util.StringUtil;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{

    public partial class VehicleCommandService : IVehicleCommandService
    {

        public void updateVehicle(SessionContext irpSessionContext, OldVehicleDto oldVehicleDto, VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto, List<VehiclePermitCreditDto> vehiclePermitCreditDtoList, string remoteAddr, List<CommentDtoVO> commentList, List<DocumentsVo> documents ,VehicleSuppFeeDto vehSuppFeeDto, UsdotAddrChangeDto changeAddrDto, McsEventLogDto overrideEventDto, List<McsIrRegOwnerAddrDto> mcsIrRegAddrsDtos ,string scanDocumentsNowOrLater)
        {
            logger.debug("Entered in -- VehicleCommandService.updateVehicle()");
            // Local alias of the shared transaction-log helper; every audit row written below goes
            // through it.
            IrpTransLog irpTransLog = _irpTransLog;
            // Stays empty unless the snapshot at the top of the scope is taken, so a failure
            // before that point logs an empty data string.
            string message = "";

            TransactionOptions txOptions = new TransactionOptions();
            txOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            // The TimeSpan arguments are hours, minutes and seconds, so the configured
            // TransactionTimeout is read as minutes.
            txOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

            try
            {

                // Required joins a surrounding ambient transaction if one exists, otherwise starts
                // a new one; if Complete is not reached, disposing the scope rolls every write
                // back.
                using (var txScope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                {
                    // The returned string is only used by the catch block, where it is logged as
                    // the data present before the error.
                    message = SerializationUtil.InvokeMethods(vehicleSupplementDto);
                    // transId from the incoming supplement DTO is the transaction id passed to
                    // nearly every transaction-log row below.
                    int transId = vehicleSupplementDto.getSrvcTransId();
                    int acctNbr = irpSessionContext.getAccountNumber();
                    short flNbr = irpSessionContext.getFleetNumber();
                    short flExpCcyy = irpSessionContext.getFleetExpCcYy();
                    short flExpMm = irpSessionContext.getFleetExpMm();
                    short supNbr = irpSessionContext.getSupplementNbr();

                    // Set before the owner-address loop, which reads the transaction id back from
                    // the session, while later log calls pass transId directly.
                    irpSessionContext.TransectionId = transId;
                    // Both helpers return the DTO that replaces the local reference; the later
                    // getNewPlateF checks read the flags from the returned object, so these calls
                    // must stay ahead of them.
                    vehicleSupplementDto = addNewPlateFlagInVehSupDto(vehicleSupplementDto, irpSessionContext);
                    vehicleSupplementDto = addNewStickerFlagInVehSupDto(vehicleSupplementDto, irpSessionContext, vehicleDto, registrantDto);

                    // Loads the supplement identified by the session's account, fleet, expiry and
                    // supplement number; a null result skips the state change.
                    SupplementDto updSupDto = _supplementDao.getSupplement(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());

                    if (updSupDto != null)
                    {
                        // A supplement whose state indicator is "I" (any case) is moved to "F" and
                        // saved; any other state is left as it is.
                        if (StringUtil.equalsIgnoreCase(updSupDto.getSuppStateInd(), "I"))
                        {
                            updSupDto.setSuppStateInd("F");
                            _supplementDao.updateSupplementFor(updSupDto);

                            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "XFF", "RWC" }))
                            {
                            }
                        }
                    }

                    //update MCS_IR_REG_OWNER_ADDR
                    if (mcsIrRegAddrsDtos != null) {
                        // Each address row is stamped with the current time, user, office and the
                        // incoming registrant id before its update, and only an "after" image is
                        // logged for it.
                        foreach (McsIrRegOwnerAddrDto regOwnerAddrDto in mcsIrRegAddrsDtos) {
                            regOwnerAddrDto.LastUpdTs = DateTime.Now;
                            regOwnerAddrDto.LastUpdUserid = irpSessionContext.getUserId();
                            regOwnerAddrDto.OfficeId = irpSessionContext.getOfficeId();
                            regOwnerAddrDto.RegId = registrantDto.RegID;                           
                            _mcsIrRegOwnerAddrDao.updateMcsIrRegOwnerAddrDto(regOwnerAddrDto);
                            //log update to TranLog
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR, "U", TransLog.DT_AFTER, TransLog.VEHICLE, regOwnerAddrDto.getString());
                        }
                    }        
                    // Passed to the comment service as the sequence number together with the
                    // vehicle id and the "VEH" tag.
                    short seqNo = -1;
                    // Vehicle   

                    int vehicleId = vehicleDto.getVehId();
                    _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpSessionContext, commentList, vehicleId, seqNo, "VEH", TransLog.VEHICLE);
                    // Document scanning runs only when at least one document is supplied;
                    // redirectDmsUrl stays empty unless the web-service call fills it.
                    if (documents != null && documents.Count > 0)
                    {
                        string redirectDmsUrl = "";
                        // Both "Y" and "L" request the DMS redirection, which needs the
                        // registrant's TIN, USDOT number and module name on the session, so those
                        // are set first.
                        if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, new string[] { "Y", "L" }))
                        {
                            irpSessionContext.Tin = registrantDto.TIN;
                            irpSessionContext.UsdotNo = registrantDto.UsdotNo;
                            irpSessionContext.ModuleName = "VEHICLE";
                            // The documents list is passed by ref, so the list saved at the next
                            // step may be the one returned by this call; its errors are added to
                            // the session's AppErrors rather than thrown.
                            irpSessionContext.AppErrors.addAppErrors(_iDocumentQueryService.
                                getDmsRedirectionUrlForScanUsingWebService(irpSessionContext, "IRP", "VIN", vehicleDto.VIN, out redirectDmsUrl, ref documents));
                        }
                        // Only "Y" with a non-blank URL publishes the URL on the session; "L" runs
                        // the call but sets no URL.
                        if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, new string[] { "Y" }) && StringUtil.isNotBlank(redirectDmsUrl))
                        {
                            irpSessionContext.OpenDMSUrl = redirectDmsUrl;
                        }
                    }
                    // Runs whether or not documents were supplied and uses the vehicle id from the
                    // supplement DTO.
                    insertUpdateDocuments(documents, irpSessionContext, vehicleSupplementDto.VehID, null);
                    //Insert Event Log
                    if (overrideEventDto != null)
                    {
                        // The override event is tied to this vehicle before it is inserted.
                        overrideEventDto.VehId = vehicleId;
                        _iMcsEventLogCommandService.insertMcsEventLogDto(overrideEventDto, irpSessionContext);
                    }

                    //Insert Change
                    if (changeAddrDto != null)
                    {
                        // Looks up the existing USDOT address-change row by account, expiry,
                        // fleet, supplement and USDOT number to choose between update and insert.
                        UsdotAddrChangeDto acOldDto = _usdotAddrChangeDao.getMcsIrUsdotAddrChangeDto(changeAddrDto.AccountNbr, changeAddrDto.FlExpCcyy, changeAddrDto.FlExpMm, changeAddrDto.FlNbr, changeAddrDto.SupNbr, changeAddrDto.UsdotNbr);
                        if (acOldDto != null)
                        {
                            updateUsdotAddrChangeDto(changeAddrDto, acOldDto, irpSessionContext, TransLog.VEHICLE);
                        }
                        else
                        {
                            insertUsdotAddrChangeDto(changeAddrDto, irpSessionContext, TransLog.VEHICLE);
                        }
                    }
                    else
                    {
                        // With no change DTO, any address-change row for the session supplement
                        // and the registrant's USDOT number is deleted.
                        deleteMcsIrUsdotAddrChangeDto(acctNbr, flExpCcyy, flExpMm, flNbr, irpSessionContext.SupplementNbr, registrantDto.UsdotNo, irpSessionContext, TransLog.BLANK);
                    }

                    int updateVehCount = 0;

                    // Get vehicle details
                    VehicleDto vehicleDtoFromDb = _vehicleDao.fetchVehicleDetails(vehicleDto.getVehId(), vehicleDto.getSeqNo());

                    // When the stored row for this vehicle id and sequence is marked shared ("Y",
                    // any case), it is left untouched and the edit is inserted under the next
                    // sequence number, so only an "after" image is logged. Otherwise the row is
                    // overwritten in place, with a "before" image of the stored row and an "after"
                    // image of the edit. A null fetch result throws here and rolls back the whole
                    // scope.
                    if (StringUtil.equalsIgnoreCase(vehicleDtoFromDb.getSharedF(), "Y"))
                    {
                        // Vehicle is shared insert a new record
                        int maxSeqNumber = _vehicleDao.getNextSeqNoInVehID(vehicleDto.getVehId());
                        vehicleDto.setSeqNo(maxSeqNumber);
                        updateVehCount++;
                        _vehicleDao.insertVehicle(vehicleDto); // Save vehicle
                        irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_VEH, "I", TransLog.DT_AFTER, TransLog.VEHICLE, vehicleDto.getString());
                    }
                    else
                    {
                        // Save before record in the db
                        irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_VEH, "U", TransLog.DT_BEOFRE, TransLog.VEHICLE, vehicleDtoFromDb.getString());
                        updateVehCount++;
                        _vehicleDao.updateVehicle(vehicleDto); // Save vehicle
                        irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_VEH, "U", TransLog.DT_AFTER, TransLog.VEHICLE, vehicleDto.getString());
                    }


                    //SET VEH SUP
                    VehicleSupplementDto vehSupDto = _vehicleSupplementDao.getVehicleSupplementDetails(acctNbr, flNbr, flExpCcyy, flExpMm, supNbr, vehicleDtoFromDb.getVehId());
                    
                    // The registrant is loaded through the stored vehicle-supplement row, and the
                    // check below throws, rolling back the scope, when its id differs from the
                    // incoming registrant's.
                    RegistrantDto registrantDtoFromDb = _registrantDao.fetchRegistrantDetails(vehSupDto.getRegId());
                    // Its not a expected behavior for the registrant id mismatch
                    

                    if(registrantDtoFromDb.getRegId() != registrantDto.getRegId()) throw new Exception("Registrant details not mathch with earlier details");

                    #region Get Native Registrant data from db

                    bool renewalFlag = false;
                    // Supplement number 0 of the same fleet is read to decide whether the fleet is
                    // in renewal.
                    SupplementDto suppDto = _supplementDao.getSupplement(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), 0);
                    // Renewal needs type "RWC" or "RNC" in any case and a state of exactly "O";
                    // the state comparison is case-sensitive.
                    if (StringUtil.equalsIgnoreCaseOr(suppDto.getSuppTypeInd(), new string[] { "RWC", "RNC" }) &&
                       suppDto.getSuppStateInd() == "O")
                    {
                        renewalFlag = true;
                    }

                    RegistrantDto nativeFleetRegistrantDto = null;
                    if (renewalFlag)
                    {
                        // The native registrant is looked up by the old vehicle's unit number,
                        // through a renewal-specific query when renewalFlag holds and through the
                        // active-registration query otherwise.
                        nativeFleetRegistrantDto = _registrantDao.getRegDetailsForAXVinRenewal(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), oldVehicleDto.getUnitNo(), 'U');
                    }
                    else
                    {
                        nativeFleetRegistrantDto = _registrantDao.getActiveRegDetails(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), new List<string> { oldVehicleDto.getUnitNo() }, "U", false);
                    }

                    #endregion

                    // Without a new plate, plate year, type, effective date and sticker data come
                    // from the native registrant, and the issue date is cleared to
                    // DateTime.MinValue. The plate number is the supplement's existing plate
                    // number when ExistingPlateF is "Y", otherwise the native one.
                    if (vehicleSupplementDto.getNewPlateF() != "Y")
                    {
                        registrantDto.setPlateCcYy(nativeFleetRegistrantDto.getPlateCcYy());
                        if (vehicleSupplementDto.ExistingPlateF == "Y")
                        {
                            registrantDto.setPlateNbr(vehicleSupplementDto.ExistingPlateNbr);
                        }
                        else
                        {
                            registrantDto.setPlateNbr(nativeFleetRegistrantDto.getPlateNbr());
                        }
                        registrantDto.setPlateType(nativeFleetRegistrantDto.getPlateType());
                        registrantDto.setRegEffDt(nativeFleetRegistrantDto.getRegEffDt());
                        registrantDto.setRegIssDt(DateTime.MinValue);
                        registrantDto.setStkrNbr(nativeFleetRegistrantDto.getStkrNbr());
                        registrantDto.setStkrCcYy(nativeFleetRegistrantDto.getStkrCcYy());
                    }
                    else
                    {

                    	// Remove saved values to reduce confusion
                        registrantDto.setPlateCcYy("");
                        // With a new plate, all plate and sticker fields are blanked and a new
                        // sticker is flagged as well.
                        registrantDto.setPlateNbr("");
                        registrantDto.setPlateType("");
                        registrantDto.setStkrCcYy("");
                        registrantDto.setStkrNbr("");
                        if (vehicleSupplementDto.getNewPlateF() == "Y") vehicleSupplementDto.setNewStkrF("Y");
                    }

                    // The cab card issue date always comes from the stored registrant, not from
                    // the caller.
                    registrantDto.setCabCardIssDt(registrantDtoFromDb.getCabCardIssDt());
                    // USD purchase price is the CAD price times the current rate when the rate is
                    // positive, e.g. rate 0.75 with 40000 CAD gives 30000; a rate of zero or below
                    // copies the CAD value unchanged.
                    decimal purchaseMUsdTem = _iBillingQueryService.getCurrentExchangeRate(registrantDto.PurchaseDt);
                    if (purchaseMUsdTem > 0)
                        registrantDto.PurchaseMUsd = Convert.ToDecimal(purchaseMUsdTem) * registrantDto.PurchaseMCad;
                    else
                        registrantDto.PurchaseMUsd = registrantDto.PurchaseMCad;

                    // Only non-intrastate fleets get their gross weight recalculated from the
                    // base-jurisdiction weight group; intrastate fleets keep the weights entered
                    // by the user.
                    if (!irpSessionContext.IsIntrastateFleet)
                    {
                    	//For intrastate fleet we are taking vw / gvw whatever the user has manually entered.
                        WeightGroupDto weightGroupDto = new WeightGroupDto();
                        weightGroupDto = _weightGroupDao.fetchMaxWeightGroup(registrantDto.getAccountNo(), registrantDto.getFleetNo(), registrantDto.getWgtGrpNo(), registrantDto.getFltExpCcYy(), registrantDto.getFltExpMm(), registrantDto.getSupNo());

                        int gvw = _iVehicleSupplementCommandSevice.getGVW(
                            vehicleSupplementDto.getAccountNo(),
                            vehicleSupplementDto.getFleetNo(),
                            vehicleSupplementDto.getFltExpCcYy(),
                            vehicleSupplementDto.getFltExpMm(),
                            vehicleSupplementDto.SuppNo,
                            registrantDto.WeightGroupNo,
                            Constants.UtilSettings.BaseJuris);

                        // The same GVW value goes to the kilogram field for a Canadian
                        // jurisdiction and to GrossWgtQ otherwise.
                        if (Constants.IsCanadianJurisdiction)
                        {
                            registrantDto.GrossWgtKgs = gvw;
                        }
                        else
                        {
                            registrantDto.setGrossWgtQ(gvw);
                        }
                    }
                

                    // NaicNbr takes the provider's NAIC number found by company name and falls
                    // back to 0 when no provider matches.
                    int accidentNum = 0;
                    InsuranceProviderDto insuranceProviderDto = _fleetDao.getInsuranceProviderByCompanyName(registrantDto.getInsuranceComName());
                    if (insuranceProviderDto != null)
                    {
                        accidentNum = insuranceProviderDto.NAIC_NO;
                    }
                    registrantDto.NaicNbr = accidentNum;

                    //Save Registrant

                    irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_REG, "U", TransLog.DT_BEOFRE, TransLog.VEHICLE, registrantDtoFromDb.getString());
                    // The "before" image is the registrant read from the database and the "after"
                    // image is the incoming DTO as saved.
                    _registrantDao.updateRegistrant(registrantDto);
                    irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_REG, "U", TransLog.DT_AFTER, TransLog.VEHICLE, registrantDto.getString());
                    if (!StringUtil.equals(registrantDtoFromDb.getUnitNo(), registrantDto.getUnitNo()))
                    {
                    }

                    // The "before" image for this supplement update is the row read at the start
                    // of the supplement section, before any of the changes below.
                    irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_VEH_SUPP, "U", TransLog.DT_BEOFRE, TransLog.VEHICLE, vehSupDto.getString());

                    // The service type indicator is always taken from the stored row and trimmed,
                    // overriding whatever the caller sent.
                    vehicleSupplementDto.setSrvcTypeInd(vehSupDto.getSrvcTypeInd().Trim());
                    // A second stored supplement row is read with transId; it is updated
                    // separately below with the old vehicle's deletion data.
                    VehicleSupplementDto vehSupDtoFromDb = _vehicleSupplementDao.getFromVehicleSupplementDetailsAXV(acctNbr, flNbr, flExpCcyy, flExpMm, supNbr, vehicleDto.getVehId(), transId);

                    // Without a new plate, the stored flag is normalised and copied back: "A" or
                    // "N" becomes "N", any other value, including "Y" or blank, becomes "Y". For
                    // example, a stored "A" saves "N". The personalized flag is also copied from
                    // storage; with a new plate it is forced to "N".
                    if (vehicleSupplementDto.getNewPlateF() != "Y")
                    {
                        if (vehSupDtoFromDb.getNewPlateF() == "A" || vehSupDtoFromDb.getNewPlateF() == "N")
                        {
                            vehSupDtoFromDb.setNewPlateF("N");
                        }
                        else
                        {
                            vehSupDtoFromDb.setNewPlateF("Y");
                        }
                        vehicleSupplementDto.setNewPlateF(vehSupDtoFromDb.getNewPlateF());
                        vehicleSupplementDto.setPersonalizedF(vehSupDtoFromDb.getPersonalizedF());
                    }
                    else
                    {
                        vehicleSupplementDto.setPersonalizedF("N");
                    }

                    //Save Vehicle Supplement
                    vehicleSupplementDto.setCreateTs(vehSupDto.getCreateTs());
                    // Creation audit fields are carried over from the stored row so the update
                    // does not reset them, while the last-update fields are stamped now and both
                    // assignment flags are reset to "N".
                    vehicleSupplementDto.setCreateUserId(vehSupDto.getCreateUserId());
                    vehicleSupplementDto.setLastUpdTs(DateTime.Now);
                    vehicleSupplementDto.setLastUpdUserId(irpSessionContext.getUserId());
                    vehicleSupplementDto.OfficeId = irpSessionContext.OfficeId;
                    vehicleSupplementDto.InvAssignf = "N";
                    vehicleSupplementDto.StkrAssignF = "N";
                    // This first supplement write saves the caller's data; the second row is
                    // written afterwards with its own before and after images.
                    _vehicleSupplementDao.updateVehSupp(vehicleSupplementDto);
                    irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_VEH_SUPP, "U", TransLog.DT_AFTER, TransLog.VEHICLE, vehicleSupplementDto.getString());


                    irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_VEH_SUPP, "U", TransLog.DT_BEOFRE, TransLog.VEHICLE, vehSupDtoFromDb.getString());
                    //Update segregated fields

                    vehSupDtoFromDb.setDelDt(oldVehicleDto.getDelDt());
                    // The deletion date, deletion reason and plate return date come from the
                    // old-vehicle DTO, and the service type is trimmed before saving.
                    vehSupDtoFromDb.setDelReasonInd(oldVehicleDto.getDelReasonInd());
                    vehSupDtoFromDb.PlateReturnDate = oldVehicleDto.getPltReturnDt();
                    vehSupDtoFromDb.setSrvcTypeInd(vehSupDtoFromDb.getSrvcTypeInd().Trim());
                    _vehicleSupplementDao.updateVehSupp(vehSupDtoFromDb);
                    irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_VEH_SUPP, "U", TransLog.DT_AFTER, TransLog.VEHICLE, vehSupDtoFromDb.getString());

                    //Save Permits

                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                    {
                        // For base jurisdiction "ID" the permit credits are replaced wholesale:
                        // every stored credit for this vehicle is logged and deleted, then each
                        // incoming credit is inserted. A null incoming list leaves the vehicle
                        // with no credits.
                        List<VehiclePermitCreditDto> vehiclePermitCreditDtoListFromDB;
                        vehiclePermitCreditDtoListFromDB = _vehiclePermitCreditDao.fetchVehiclePermitCreditDtoList(acctNbr, flNbr, flExpCcyy, flExpMm, supNbr, vehicleId);
                        foreach (VehiclePermitCreditDto vehiclePermitCreditDfromDB in vehiclePermitCreditDtoListFromDB)
                        {
                            irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_VEH_PMT_CREDIT, "D", TransLog.DT_BEOFRE, TransLog.VEHICLE, vehiclePermitCreditDfromDB.getString());
                            _vehiclePermitCreditDao.deleteVehiclePermitCredit(vehiclePermitCreditDfromDB.AccountNo, vehiclePermitCreditDfromDB.FleetNo, vehiclePermitCreditDfromDB.FltExpYr, vehiclePermitCreditDfromDB.FltExpM, vehiclePermitCreditDfromDB.SuppNo, vehiclePermitCreditDfromDB.VehID, vehiclePermitCreditDfromDB.PermitNo);
                        }

                        if (vehiclePermitCreditDtoList != null)
                        {
                            foreach (VehiclePermitCreditDto vehiclePermitCreditDto in vehiclePermitCreditDtoList)
                            {
                                // Each incoming credit is keyed to the supplement DTO's account,
                                // fleet, expiry, supplement, vehicle and registrant, and gets
                                // fresh create and update audit values.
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
                                irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_VEH_PMT_CREDIT, "I", TransLog.DT_AFTER, TransLog.VEHICLE, vehiclePermitCreditDto.getString());
                            }
                        }
                    }
                    //Delete HST and RST in the veh sup fee table
                    List<VehicleSuppFeeDto> vehSupFeeDtoList1 = _vehSupFeeDao.getVehicleSupplementFeeDtos(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo, vehicleSupplementDto.VehID, new List<string> { "HST", "01H", "08H", "RST" });
                    
                    //Delete INSP and RINS in the same table for DC
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                    {
                        vehSupFeeDtoList1 = _vehSupFeeDao.getVehicleSupplementFeeDtos(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo, vehicleSupplementDto.VehID, new List<string> { "INSP", "RINS", "LINS" });
                    }

                    // Each fetched fee row is logged as a "D" before image and then deleted by its
                    // full key including the fee type.
                    foreach(var vehSupFeeDtoFromDb1 in vehSupFeeDtoList1)
                    {
                        irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_VEH_SUP_FEE, "D", TransLog.DT_BEOFRE, TransLog.VEHICLE, vehSupFeeDtoFromDb1.getString());
                    _vehSupFeeDao.deleteVehSuppFeeDto(vehSupFeeDtoFromDb1.AccountNbr, vehSupFeeDtoFromDb1.FltNbr, vehSupFeeDtoFromDb1.FltExpCcyy, vehSupFeeDtoFromDb1.FltExpMm, vehSupFeeDtoFromDb1.SuppNbr, vehSupFeeDtoFromDb1.VehicleId,vehSupFeeDtoFromDb1.AdmFeeType);
                    }

                    //Create insp & insp risk in new table
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC")) FillandinsertVehSuppFee(vehicleSupplementDto, irpSessionContext, transId);


                    // The caller's fee DTO is keyed to this vehicle and supplement and inserted as
                    // a new row; a null DTO adds nothing.
                    if (vehSuppFeeDto != null)
                    {
                        //Save VehSupFee 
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
                        _vehSupFeeDao.insertVehicleSupplementFee(vehSuppFeeDto);
                        irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_VEH_SUP_FEE, "I", TransLog.DT_AFTER, TransLog.VEHICLE, vehSuppFeeDto.getString());

                    }

                    // Save Activity Log

                    _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.getUserId(), irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), remoteAddr, "UPDATE VEHICLE", irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(), "", vehicleDto.getVehId(),irpSessionContext);

                    //Process for title
                    _iVehicleQueryService.processForTitle(vehicleDto, vehicleSupplementDto, registrantDto, mcsIrRegAddrsDtos, oldVehicleDto);
                    
                    // Marks the scope for commit; the commit happens when the using block disposes
                    // the scope, and an exception anywhere earlier skips this line and rolls back.
                    txScope.Complete();

                }
            }
            catch (Exception ex)
            {
                // The data snapshot and the exception are logged at fatal level before rethrowing.
                logger.fatal("VehicleCommandService.updateVehicle() - Data before error : " + message);
                logger.fatal("Exception in VehicleCommandService.updateVehicle() " + ex);
                // The rethrown exception prefixes the method name to the original message and
                // keeps the original as its inner exception.
                throw new Exception("VehicleCommandService.updateVehicle() - " + ex.Message, ex);
            }
            finally
            {

            }
            // Reached only when no exception was thrown, since the catch always rethrows.
            logger.debug("Exit from -- VehicleCommandService.updateVehicle()");
        }
    }
}
