using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using Unity;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Util;
using AppErrors = Utility.Standard.Util.AppErrors;
using AppLogger = Utility.Standard.Util.AppLogger;
using Dao = GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class VehicleCommandService : IVehicleCommandService
    {
        /// <summary>
        /// Every vehicle in fleetVehDto is updated inside one transaction, so a failure on any of
        /// them undoes the updates already made for the earlier ones; an empty array just commits
        /// an empty scope.
        /// </summary>
        public void updateRegistrantwithTranslog(FleetVehicleDto[] fleetVehDto, SessionContext irpSessionContext, int usdotNbr)
        {
            logger.debug("Entering VehicleCommandService.updateRegistrantwithTranslog()");

            TransactionOptions vehicleRtntransactionOptions = new TransactionOptions();
            vehicleRtntransactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // The TimeSpan arguments are hours, minutes and seconds, so the configured
            // TransactionTimeout is read as a number of minutes.
            vehicleRtntransactionOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

            try
            {
                // With TransactionScopeOption.Required the scope joins an ambient transaction if
                // the caller already has one, or starts a new one; leaving the block without
                // Complete rolls the work back.
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, vehicleRtntransactionOptions))
                {
                    IrpTransLog irpTransLogger = _irpTransLog;

                    foreach (FleetVehicleDto fleetVehicleDto in fleetVehDto)
                    {
                        RegistrantDto oilRegistrantdto = new RegistrantDto();
                        // The registrant is looked up by account, fleet number, fleet expiry year
                        // and month, and vehicle id; a null result makes getString on the next
                        // line throw, which the catch block wraps.
                        oilRegistrantdto = _registrantDao.getRegistrantWithMaxSupNbr(fleetVehicleDto.AccountNo, fleetVehicleDto.FltNbr, fleetVehicleDto.FltExpCcYy, fleetVehicleDto.FltExpMm, fleetVehicleDto.VehId);
                        // The before image ("B") must be serialized here, before any field is
                        // changed, because registrantDto below refers to this same object and
                        // every edit to it also changes oilRegistrantdto.
                        irpTransLogger.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG, "U", "B", TransLog.VEHICLE, oilRegistrantdto.getString());

                        RegistrantDto registrantDto = new RegistrantDto();
                        registrantDto = oilRegistrantdto;
                        registrantDto.LastUpdTs = System.DateTime.Now;
                        registrantDto.LastUpdUserId = irpSessionContext.UserId;
                        registrantDto.UsdotNo = usdotNbr;
                        registrantDto.WorkstationId = irpSessionContext.WorkstationId;
                        // A blank session port location or badge number is stored as an empty
                        // string rather than as the session's own blank value.
                        registrantDto.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                        registrantDto.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                        _registrantDao.updateRegistrantForSafetyUsdot(registrantDto);
                        // The after image ("A") is logged under the same session transaction id as
                        // the before image, so the two rows form a pair for this vehicle.
                        irpTransLogger.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG, "U", "A", TransLog.VEHICLE, registrantDto.getString());
                    }
                    transactionScope.Complete();
                }
            }
            catch (Exception e)
            {
                // The failure is logged as fatal and rethrown as a plain Exception that carries
                // the original as its inner exception, so callers keep the stack trace.
                logger.fatal("Exception at VehicleCommandService.updateRegistrantwithTranslog() while updating VehicleSupplementDto : ", e);
                throw new Exception("Exception at VehicleCommandService.updateRegistrantwithTranslog() while updating VehicleSupplementDto : " + e.Message, e);
            }
            finally
            {

            }
            logger.debug("exiting VehicleCommandService.updateRegistrantwithTranslog()");
        }
        /// <summary>
        /// The outer TransactionScope covers every insert and update below, so the vehicle,
        /// registrant, owner addresses, both supplement rows, fees and credits are committed
        /// together or not at all.
        /// </summary>
        public void insertOldVehicle(SessionContext irpSessionContext, OldVehicleDto oldVehicleDto, VehicleDto vehicleDto, RegistrantDto registrantDto,
              VehicleSupplementDto vehicleSupplementDto, List<VehiclePermitCreditDto> vehiclePermitCreditDtoList, String remoteAddr, List<CommentDtoVO> commentList, List<DocumentsVo> documents, List<McsIrRegOwnerAddrDto> regAddrDtoList, VehicleSuppFeeDto vehSuppFeeDto, UsdotAddrChangeDto changeAddrDto, McsEventLogDto overrideEventDto, string scanDocumentsNowOrLater)
        {
            logger.debug("Entered in -- VehicleCommandService.insertOldVehicle()");

            IrpTransLog includeCirNewIrpTransLog = _irpTransLog;
            AppErrors appErrors = new AppErrors();
            bool doIndJointOperation = false;
            string details = "";
            // One timestamp is taken at entry and reused as the create and update time of both
            // vehicle supplement rows, so those rows carry identical times.
            DateTime _doc = DateTime.Now;

            TransactionOptions irpTransactionOptions;

            irpTransactionOptions = new TransactionOptions();
            irpTransactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            irpTransactionOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

            try
            {
                using (TransactionScope trxScope = new TransactionScope(TransactionScopeOption.Required, irpTransactionOptions))
                {
                    // The incoming supplement is serialized before any database work, so the catch
                    // block can still log what was being saved when a later step fails.
                    details = SerializationUtil.InvokeMethods(vehicleSupplementDto);
                    SupplementDto supplementDto = new SupplementDto();
                    EntInvoiceDto newInvoiceDto = new EntInvoiceDto();

                    // A null VIN is normalized to an empty string; the new VIN, normalized the
                    // same way, is the key for the vehicle lookup just below.
                    String oldVehicleVin = oldVehicleDto.getVin() == null ? "" : oldVehicleDto.getVin();
                    String newVehicleVin = vehicleDto.getVin()== null  ? "" : vehicleDto.getVin();
                    String lastUpdUserId = vehicleDto.getLastUpdUserId();
                    long transId = irpSessionContext.getTransectionId();

                    int vehicleIdforFee = 0;
                    // The lookup uses the new vehicle's VIN, and its result picks one of three
                    // branches: no row at all, a row whose data differs, or a row equal to
                    // vehicleDto.
                    VehicleDto odlvehcledetails = _vehicleDao.getVehicleDetails(newVehicleVin);
                    int supplementNoForVehicle = -1;

                    // No vehicle has this VIN yet, so a fresh vehicle id is allocated, the next
                    // sequence number under that id is fetched, and the row is inserted and logged
                    // with transaction id 0.
                    if (odlvehcledetails == null)
                    {
                        vehicleIdforFee = _vehicleDao.getNewVehId();
                        vehicleDto.setVehId(vehicleIdforFee);
                        int seqNo = _vehicleDao.getNextSeqNoInVehID(vehicleIdforFee);
                        vehicleDto.setSeqNo(seqNo);
                        _vehicleDao.insertVehicle(vehicleDto);
                        includeCirNewIrpTransLog.insertTransLog(irpSessionContext, 0, DBTablesNames.MCS_IR_VEH, "I", "A", TransLog.VEHICLE, vehicleDto.getString());
                    }
                    else if (!vehicleDto.Equals(odlvehcledetails))

                    {
                        // The VIN exists but Equals reports different data, so a new version row
                        // is inserted under the existing vehicle id with the next sequence number;
                        // for example, if the vehicle's current sequence number is 3, the next one
                        // fetched would be 4.
                        vehicleIdforFee = odlvehcledetails.getVehId();
                        vehicleDto.setVehId(vehicleIdforFee);
                        int seqNo = _vehicleDao.getNextSeqNoInVehID(vehicleIdforFee);
                        vehicleDto.setSeqNo(seqNo);
                        _vehicleDao.insertVehicle(vehicleDto);
                        includeCirNewIrpTransLog.insertTransLog(irpSessionContext, 0, DBTablesNames.MCS_IR_VEH, "I", "A", TransLog.VEHICLE, vehicleDto.getString());
                    }
                    else
                    {
                        // The vehicle is unchanged, so nothing is inserted and the existing id and
                        // sequence number are reused. The session transaction id is set to 0, and
                        // every later call that reads it through getTransectionId gets whatever
                        // value the session holds at that time.
                        irpSessionContext.setTransectionId(0);
                        vehicleIdforFee = odlvehcledetails.getVehId();
                        vehicleDto.setVehId(vehicleIdforFee);
                        int seqNo = odlvehcledetails.getSeqNo();
                        vehicleDto.setSeqNo(seqNo);
                    }

                    // Comments are attached to the resolved vehicle id, with supplement number -1
                    // and type "VEH", since supplementNoForVehicle is never reassigned.
                    _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpSessionContext, commentList, vehicleIdforFee, supplementNoForVehicle, "VEH", TransLog.VEHICLE);
                    if (documents != null && documents.Count > 0)
                    {
                        string dmsURL = "";
                        // For scan modes "Y" and "L" the session is tagged with the registrant's
                        // TIN, USDOT number and module, and a DMS redirection URL is requested by
                        // VIN. Errors from that call are added to the session's AppErrors, and the
                        // list is passed by ref, so the call can replace it.
                        if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, "Y", "L"))
                        {
                            irpSessionContext.Tin = registrantDto.TIN;
                            irpSessionContext.UsdotNo = registrantDto.UsdotNo;
                            irpSessionContext.ModuleName = "VEHICLE";
                            irpSessionContext.AppErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(irpSessionContext, "IRP", "VIN", vehicleDto.VIN, out dmsURL, ref documents));
                        }
                        // Only mode "Y" asks for the DMS page to be opened, and only when a
                        // non-blank URL came back; mode "L" fetches the URL but never stores it.
                        if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, "Y") && StringUtil.isNotBlank(dmsURL))
                        {
                            irpSessionContext.OpenDMSUrl = dmsURL;
                        }
                    }
                    // Documents are saved against the resolved vehicle id whether or not the DMS
                    // step ran, using the list as it stands after any replacement by that call.
                    insertUpdateDocuments(documents, irpSessionContext, vehicleIdforFee);
                    if (overrideEventDto != null)
                    {
                        // The override event is stamped with the vehicle id resolved above before
                        // it is inserted.
                        overrideEventDto.VehId = vehicleIdforFee;
                        _iMcsEventLogCommandService.insertMcsEventLogDto(overrideEventDto, irpSessionContext);
                    }
                    if (changeAddrDto != null)
                    {
                        // The address change is an upsert: an existing row keyed by account, fleet
                        // expiry, fleet number, supplement number and USDOT number is updated,
                        // otherwise a new row is inserted.
                        UsdotAddrChangeDto newMcsIrUsdotAddrChangeDto = _usdotAddrChangeDao.getMcsIrUsdotAddrChangeDto(changeAddrDto.AccountNbr, changeAddrDto.FlExpCcyy, changeAddrDto.FlExpMm, changeAddrDto.FlNbr, changeAddrDto.SupNbr, changeAddrDto.UsdotNbr);
                        if (newMcsIrUsdotAddrChangeDto != null)
                        {
                            updateUsdotAddrChangeDto(changeAddrDto, newMcsIrUsdotAddrChangeDto, irpSessionContext, TransLog.VEHICLE);
                        }
                        else
                        {
                            insertUsdotAddrChangeDto(changeAddrDto, irpSessionContext, TransLog.VEHICLE);
                        }
                    }
                    else
                    {
                        // When no address change is passed in, any change row for the session's
                        // current supplement and the registrant's USDOT number is deleted instead.
                        deleteMcsIrUsdotAddrChangeDto(irpSessionContext.AccountNumber, irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm, irpSessionContext.FleetNumber, irpSessionContext.getSupplementNbr(), registrantDto.UsdotNo, irpSessionContext, TransLog.BLANK);
                    }
                    // The transaction id is read again after the steps above; this copy is used
                    // only for the vehicle supplement fee log entry further down.
                    transId = irpSessionContext.getTransectionId();
                    // Supplement number 0 of the session's fleet is fetched; it must exist,
                    // because its type and state are read immediately.
                    SupplementDto activeSupplement = _supplementDao.getSupplement(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), (Int16)0);

                    // Only a supplement of type "RWC" or "RNC" (compared ignoring case) whose
                    // state is "O" switches the registrant and vehicle supplement lookups to the
                    // unit-number and supplement-0 paths.
                    if (StringUtil.equalsIgnoreCaseOr(activeSupplement.getSuppTypeInd(), "RWC", "RNC") && activeSupplement.getSuppStateInd() == "O")
                    {
                        doIndJointOperation = true;
                    }
                    RegistrantDto activeVehicleRegistrant = null;
                    if (doIndJointOperation)
                    {
                        // In that case the active registrant is found by the old vehicle's unit
                        // number with the indicator 'U' rather than by its VIN.
                        activeVehicleRegistrant = _registrantDao.getRegDetailsForAXVinRenewal(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), oldVehicleDto.getUnitNo(), 'U');
                    }
                    else
                    {
                        // Otherwise the active registration is looked up by the old vehicle's VIN
                        // alone, passed as a one-element list with type "V".
                        activeVehicleRegistrant = _registrantDao.getActiveRegDetails(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), new List<String>() { oldVehicleDto.getVin() }, "V", true);
                    }
                    VehicleSupplementDto newActiveVehicleSupplement = null;

                    if (doIndJointOperation)
                    {
                        newActiveVehicleSupplement = _vehicleSupplementDao.fetchVehicleSuppDetailsByVinInd(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), 0, oldVehicleDto.getVin());
                    }
                    else
                    {
                        // This branch reads the registrant's reg id, so it needs a non-null
                        // registrant from the non-joint lookup above.
                        newActiveVehicleSupplement = _vehicleSupplementDao.fetchVehicleSuppDetailsByVinIndWithRegId(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), activeVehicleRegistrant.getRegId(), oldVehicleDto.getVin());
                    }

                    // The USD purchase price is derived from the CAD price: with a rate of 0.75
                    // and PurchaseMCad of 1000, PurchaseMUsd becomes 750. A rate of 0 or less
                    // copies the CAD value unchanged.
                    Decimal currentExchangeRates = _iBillingQueryService.getCurrentExchangeRate(DateTime.Today);

                    if (currentExchangeRates > 0)
                        registrantDto.PurchaseMUsd = Convert.ToDecimal(currentExchangeRates) * registrantDto.PurchaseMCad;
                    else
                        registrantDto.PurchaseMUsd = registrantDto.PurchaseMCad;

                    FleetDto fleet = _fleetDao.fetchFleet(Convert.ToInt32(irpSessionContext.getAccountNumber()),
                        irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm());

                    if (activeVehicleRegistrant != null)
                    {
                        // When the active registration has a blank plate number but the request
                        // says no new plate, the flag is forced to "Y", because there is no plate
                        // to carry over.
                        if (activeVehicleRegistrant.PlateNbr.Trim().Equals("") && vehicleSupplementDto.NewPlateF.Equals("N"))
                        {
                            vehicleSupplementDto.NewPlateF = "Y";
                        }

                        // If no new plate is wanted, the plate, sticker, trailer fee year, sticker
                        // issue date, plate type, effective date and document numbers are carried
                        // over from the active registration, and the issue date is reset to
                        // DateTime.MinValue.
                        if (vehicleSupplementDto.getNewPlateF() != "Y")
                        {
                            registrantDto.setPlateCcYy(activeVehicleRegistrant.getPlateCcYy());
                            registrantDto.setStkrNbr(activeVehicleRegistrant.getStkrNbr());
                            registrantDto.setTrlLstFeeCcYy(activeVehicleRegistrant.getTrlLstFeeCcYy());
                            registrantDto.StickerIssueDt = activeVehicleRegistrant.StickerIssueDt;
                            // An existing plate chosen by the user replaces the carried-over plate
                            // number, and every sticker field is cleared, because the carried-over
                            // sticker data no longer applies to that plate.
                            if (vehicleSupplementDto.ExistingPlateF == "Y")
                            {
                                registrantDto.setPlateNbr(vehicleSupplementDto.ExistingPlateNbr);
                                registrantDto.setStkrNbr("");
                                registrantDto.setStkrCcYy("");
                                registrantDto.setStkrType("");
                                registrantDto.StickerIssueDt = DateTime.MinValue;
                            }
                            else
                            {
                                registrantDto.setPlateNbr(activeVehicleRegistrant.getPlateNbr());
                            }
                            registrantDto.setPlateType(activeVehicleRegistrant.getPlateType());
                            registrantDto.setRegEffDt(activeVehicleRegistrant.getRegEffDt());
                            registrantDto.setRegIssDt(DateTime.MinValue);
                            registrantDto.SSCNbr = activeVehicleRegistrant.SSCNbr;
                            registrantDto.MV1 = activeVehicleRegistrant.MV1;
                            registrantDto.MV2 = activeVehicleRegistrant.MV2;
                            registrantDto.SSCDt = activeVehicleRegistrant.SSCDt;
                            registrantDto.MVIssueDt = activeVehicleRegistrant.MVIssueDt;
                            // The personalized flag comes from the active vehicle supplement, so
                            // that record must be non-null on this path.
                            vehicleSupplementDto.setPersonalizedF(newActiveVehicleSupplement.getPersonalizedF());
                        }
                        else
                        {
                            // A new plate is being issued, so the plate and sticker fields are
                            // blanked, along with the new-sticker flag on the supplement.
                            registrantDto.setPlateCcYy("");
                            registrantDto.setPlateNbr("");
                            registrantDto.setPlateType("");
                            vehicleSupplementDto.setNewStkrF("");
                            registrantDto.setStkrNbr("");
                            registrantDto.setStkrCcYy("");
                            registrantDto.setStkrType("");
                        }
                    }

                    // The new registrant's id is allocated before the insert, because the owner
                    // addresses and the incoming vehicle supplement must reference it.
                    int newRegId = _registrantDao.getRegId();

                    WeightGroupDto weightGroupDto = new WeightGroupDto();
                    // The recorded gross weight comes from the highest weight group matching the
                    // registrant's account, fleet, weight group number, expiry and supplement. The
                    // kilogram figure comes separately from getGVW for the base jurisdiction.
                    weightGroupDto = _weightGroupDao.fetchMaxWeightGroup(registrantDto.getAccountNo(), registrantDto.getFleetNo(), registrantDto.getWgtGrpNo(), registrantDto.getFltExpCcYy(), registrantDto.getFltExpMm(), registrantDto.getSupNo());

                    int getGVW = _iVehicleSupplementCommandSevice.getGVW(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.SuppNo, registrantDto.WeightGroupNo, Constants.UtilSettings.BaseJuris);
                    int grossWgtQValue = weightGroupDto.getMaxGrossWgtQ();
                    registrantDto.setGrossWgtQ(grossWgtQValue);
                    registrantDto.GrossWgtKgs = getGVW;

                    registrantDto.setRegId(newRegId);
                    registrantDto.setVehId(vehicleIdforFee);
                    registrantDto.setLastUpdUserId(lastUpdUserId);

                    //validate the insurance company name and update the Naic No
                    int naicNo = 0;
                    // The NAIC number is taken from the insurance provider whose company name
                    // matches; an unknown name stores 0.
                    InsuranceProviderDto element = _fleetDao.getInsuranceProviderByCompanyName(registrantDto.getInsuranceComName());
                    if (element != null)
                    {
                        naicNo = element.NAIC_NO;
                    }
                    registrantDto.NaicNbr = naicNo;
                    // These document numbers are blanked after the carry-over above, so the
                    // inserted registrant always has them empty.
                    registrantDto.VICNNbr = "";
                    registrantDto.SSCNbr = "";
                    registrantDto.MV1 = "";
                    registrantDto.MV2 = "";
                    registrantDto.OfficeId = irpSessionContext.OfficeId;
                    registrantDto.WorkstationId = irpSessionContext.WorkstationId;
                    registrantDto.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                    registrantDto.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                    _registrantDao.insertRegistrant(registrantDto);

                    // The registrant insert is logged as an after image under the current session
                    // transaction id, which is 0 if the unchanged-vehicle branch ran.
                    includeCirNewIrpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG, "I", "A", TransLog.VEHICLE, registrantDto.getString());

                    //insert the Regowner address list
                    foreach (McsIrRegOwnerAddrDto mcsIrRegOwnerAddrDto in regAddrDtoList)
                    {
                        mcsIrRegOwnerAddrDto.RegId = registrantDto.RegID;
                        mcsIrRegOwnerAddrDto.OfficeId = irpSessionContext.getOfficeId();
                        mcsIrRegOwnerAddrDto.LastUpdTs = System.DateTime.Now;
                        mcsIrRegOwnerAddrDto.LastUpdUserid = irpSessionContext.UserId;
                        mcsIrRegOwnerAddrDto.WorkStationId = irpSessionContext.WorkstationId;
                        _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(mcsIrRegOwnerAddrDto);
                        includeCirNewIrpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", TransLog.VEHICLE, mcsIrRegOwnerAddrDto.getString());
                    }

                    // The service timestamp of the new vehicle is used for both vehicle supplement
                    // rows written below.
                    DateTime vehicleSrvcTs = vehicleDto.getVehicleSrvcTs();
                    // The fetched active vehicle supplement is reused as the template for a new
                    // row on the current supplement number, so every field not overwritten here
                    // keeps its active value.
                    newActiveVehicleSupplement.setSupNo(vehicleSupplementDto.getSupNo());
                    newActiveVehicleSupplement.setCreateUserId(irpSessionContext.getUserId());
                    newActiveVehicleSupplement.setCreateTs(_doc);
                    if (activeVehicleRegistrant != null)
                    {
                        // The vehicle id is replaced only when an active registrant was found;
                        // otherwise the id read from the fetched supplement is kept.
                        newActiveVehicleSupplement.setVehId(activeVehicleRegistrant.getVehId());
                    }
                    newActiveVehicleSupplement.setVehicleSrvcTs(vehicleSrvcTs);
                    newActiveVehicleSupplement.setLastUpdUserId(lastUpdUserId);
                    newActiveVehicleSupplement.setLastUpdTs(_doc);
                    newActiveVehicleSupplement.OfficeId = irpSessionContext.OfficeId;
                    newActiveVehicleSupplement.setSrvcTransId(irpSessionContext.getTransectionId());
                    newActiveVehicleSupplement.setSrvcTypeInd("AXF");
                    newActiveVehicleSupplement.setInvAssignf("N");
                    newActiveVehicleSupplement.StkrAssignF = "N";
                    // Plate return date, deletion date and deletion reason come from the old
                    // vehicle, and the county fees, state amounts, credits and permit fields are
                    // zeroed or cleared on this row.
                    newActiveVehicleSupplement.PlateReturnDate = oldVehicleDto.getPltReturnDt();
                    newActiveVehicleSupplement.setDelDt(oldVehicleDto.getDelDt());
                    newActiveVehicleSupplement.setDelReasonInd(oldVehicleDto.getDelReasonInd());
                    newActiveVehicleSupplement.CntyFee = 0;
                    newActiveVehicleSupplement.CNTYCreditAmt = 0;
                    newActiveVehicleSupplement.CountyCreditConsumedAmt = 0;
                    newActiveVehicleSupplement.CntyStateAmt = 0;
                    newActiveVehicleSupplement.CntyStateCreditAmt = 0;
                    newActiveVehicleSupplement.CntyStateCreditConAmt = 0;
                    newActiveVehicleSupplement.PermitNo = String.Empty;
                    newActiveVehicleSupplement.PermitIssueDate = DateTime.MinValue;
                    newActiveVehicleSupplement.ActualCreditPermitAmount = 0;
                    newActiveVehicleSupplement.CreditPermitAmount = 0;
                    newActiveVehicleSupplement.WorkStationId = irpSessionContext.WorkstationId;
                    newActiveVehicleSupplement.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                    newActiveVehicleSupplement.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;

                    // Both supplement rows take the effective date of the session's current
                    // supplement, not of supplement 0.
                    DateTime activeSupplementEfftDate = _iVehicleQueryService.getSuppEffDate(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                    newActiveVehicleSupplement.setVehSupEffDt(activeSupplementEfftDate);

                    if (vehicleSupplementDto.getNewPlateF() != "Y")
                    {
                        // If no new plate is wanted, the incoming flag follows the active row: an
                        // active flag of "A" or "N" gives "N", and any other value gives "Y". The
                        // personalized flag is copied too; a new plate always gets personalized
                        // "N".
                        if (newActiveVehicleSupplement.getNewPlateF() == "A" || newActiveVehicleSupplement.getNewPlateF() == "N")
                        {
                            vehicleSupplementDto.setNewPlateF("N");
                        }
                        else
                        {
                            vehicleSupplementDto.setNewPlateF("Y");
                        }
                        vehicleSupplementDto.setPersonalizedF(newActiveVehicleSupplement.getPersonalizedF());
                    }
                    else
                    {
                        vehicleSupplementDto.setPersonalizedF("N");
                    }
                   
                    newActiveVehicleSupplement.InvAssignf = "";
                    // The copied active row is inserted and logged before the incoming supplement
                    // row.
                    _vehicleSupplementDao.insertVehicleSupplement(newActiveVehicleSupplement);

                    includeCirNewIrpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP, "I", "A", TransLog.VEHICLE, newActiveVehicleSupplement.getString());

                    // The incoming supplement is tied to the new registrant id, the resolved
                    // vehicle id and its sequence number, and gets service type "AXT" where the
                    // copied row got "AXF".
                    vehicleSupplementDto.setRegId(newRegId);
                    vehicleSupplementDto.setVehId(vehicleIdforFee);
                    vehicleSupplementDto.setSeqNo(vehicleDto.getSeqNo());
                    vehicleSupplementDto.setVehicleSrvcTs(vehicleSrvcTs);
                    vehicleSupplementDto.setLastUpdUserId(lastUpdUserId);
                    vehicleSupplementDto.setLastUpdTs(_doc);
                    vehicleSupplementDto.setSrvcTransId(irpSessionContext.getTransectionId());
                    vehicleSupplementDto.setSrvcTypeInd("AXT");
                    vehicleSupplementDto.setVehSupEffDt(activeSupplementEfftDate);
                    vehicleSupplementDto.setCreateTs(_doc);
                    vehicleSupplementDto.setCreateUserId(lastUpdUserId);
                    vehicleSupplementDto.OfficeId = irpSessionContext.OfficeId;
                    vehicleSupplementDto.InvAssignf = "";
                    // Null used-vehicle and HST exemption flags are stored as a single space
                    // rather than null.
                    vehicleSupplementDto.VehUsedF = vehicleSupplementDto.VehUsedF == null ? " " : vehicleSupplementDto.VehUsedF;
                    vehicleSupplementDto.HstExemptionCd = vehicleSupplementDto.HstExemptionCd == null ? " " : vehicleSupplementDto.HstExemptionCd;
                    // When the registrant has no sticker number and neither a new nor an existing
                    // plate is involved, a new-sticker flag of "N" is changed to "Y".
                    if (StringUtil.isBlank(registrantDto.StkrNbr) && vehicleSupplementDto.NewPlateF != "Y" && vehicleSupplementDto.ExistingPlateF != "Y" && vehicleSupplementDto.NewStkrF == "N")
                    {
                        vehicleSupplementDto.NewStkrF = "Y";
                    }

                    _vehicleSupplementDao.insertVehicleSupplement(vehicleSupplementDto);

                    includeCirNewIrpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP, "I", "A", TransLog.VEHICLE, vehicleSupplementDto.getString());

                    // The session's current supplement moves from state "I" to "F" (compared
                    // ignoring case); any other state, or a missing supplement, is left as it is.
                    SupplementDto activeSupplementDto = _supplementDao.getSupplement(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                    if (activeSupplementDto != null)
                    {
                        if (StringUtil.equalsIgnoreCase(activeSupplementDto.getSuppStateInd(), "I"))
                        {
                            activeSupplementDto.setSuppStateInd("F");
                            _supplementDao.updateSupplementFor(activeSupplementDto);
                        }
                    }

                    // The optional fee row is tied to vehicleDto's vehicle id and logged with the
                    // transaction id captured earlier, cast to int.
                    if (vehSuppFeeDto != null)
                    {
                        vehSuppFeeDto.LastUpdTs = DateTime.Now;
                        vehSuppFeeDto.LastUpdUserid = irpSessionContext.UserId;
                        vehSuppFeeDto.OfficeId = irpSessionContext.OfficeId;
                        vehSuppFeeDto.VehicleId = vehicleDto.VehicleID;
                        _vehSupFeeDao.insertVehicleSupplementFee(vehSuppFeeDto);
                        includeCirNewIrpTransLog.insertTransLog(irpSessionContext, (int)transId, DBTablesNames.MCS_IR_VEH_SUP_FEE, "I", "A", TransLog.VEHICLE, vehSuppFeeDto.getString());
                    }

                    // Permit credits are stored only when the base jurisdiction is "ID"; each
                    // credit copies its account, fleet, expiry, supplement, vehicle and registrant
                    // keys from the incoming supplement, and a null list is skipped.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                    {
                        if (vehiclePermitCreditDtoList != null)
                        {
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
                                includeCirNewIrpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_PMT_CREDIT, "I", "A", TransLog.VEHICLE, vehiclePermitCreditDto.getString());
                            }
                        }
                    }

                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                    {
                        // When the base jurisdiction is "DC", FillandinsertVehSuppFee builds and
                        // stores the supplement fee from the incoming supplement.
                        FillandinsertVehSuppFee(vehicleSupplementDto, irpSessionContext, irpSessionContext.getTransectionId());
                    }

                    ActivityLog activityLog = _activityLog;
                    // The activity entry is written as "REPLACE VEHICLE" against the fleet and
                    // supplement numbers, cast to Int32, and the resolved vehicle id.
                    activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), lastUpdUserId, irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), remoteAddr, "REPLACE VEHICLE", irpSessionContext.getAccountNumber(), (Int32)irpSessionContext.getFleetNumber(), (Int32)irpSessionContext.getFleetExpCcYy(), (Int32)irpSessionContext.getFleetExpMm(), (Int32)irpSessionContext.getSupplementNbr(), "", vehicleIdforFee, irpSessionContext);
                    // Complete runs only after every step above has succeeded; an exception
                    // anywhere earlier leaves the scope uncompleted, so disposal rolls back all
                    // the writes.
                    trxScope.Complete();
                }
            }
            catch (Exception e)
            {
                // The supplement data serialized at the start is logged with the error, so the
                // failing input can be seen even when the failure happened deep inside the method.
                logger.fatal("VehicleCommandService.insertOldVehicle() - Data before error:" + details);
                logger.fatal("Exception in VehicleCommandService.insertOldVehicle() " + e);
                throw new Exception("VehicleCommandService.insertOldVehicle() :" + e.Message, e);
            }
            finally
            {

            }
            logger.debug("Exit from -- VehicleCommandService.insertOldVehicle()");
        }
    }
}
