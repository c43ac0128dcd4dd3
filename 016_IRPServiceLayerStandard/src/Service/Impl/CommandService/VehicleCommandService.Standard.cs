/*
 * Records one vehicle being added to, amended on or transferred into a fleet, with every database
 * write inside a single ReadCommitted transaction. The session's IRP function and
 * vehicle-supplement code first pick a service type. The code then resolves the vehicle row, which
 * is either inserted new, inserted as a new sequence of an existing vehicle, or updated in place.
 * Next it builds the registrant from weight-group, gross-weight and exchange-rate lookups, and for
 * amend functions it inherits plate, sticker and inspection data from the vehicle's previous
 * registrant. The registrant and owner addresses are updated for a renewal amend and inserted in
 * every other case. After that come the vehicle supplement row, jurisdiction-specific permit
 * credits or fees, the supplement-state change, comments, documents and the activity log. Most
 * writes are followed by a trans-log row, and any exception inside the scope is wrapped and
 * rethrown before Complete, so nothing is committed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard.Util;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class VehicleCommandService : IRPServiceLayer.Standard.Service.ICommand.IVehicleCommandService
    {
        /// <summary>
        /// The session, vehicleDto, registrantDto and vehicleSupplementDto are dereferenced
        /// unconditionally, so they must be non-null. commentList, regAddrDtoList,
        /// vehiclePermitCreditDtoList, vehSuppFeeDto and documents are each checked or passed on
        /// before use. vehicleDto and registrantDto are filled in place with the resolved vehicle
        /// id, sequence, registrant id and audit fields, so the caller sees the stored keys on them
        /// after return.
        /// </summary>
        public void insertVehicle(SessionContext irpSessionContext, VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto, List<VehiclePermitCreditDto> vehiclePermitCreditDtoList, String remoteAddr, List<CommentDtoVO> commentList, List<McsIrRegOwnerAddrDto> regAddrDtoList, VehicleSuppFeeDto vehSuppFeeDto, List<DocumentsVo> documents, UsdotAddrChangeDto changeAddrDto, McsEventLogDto overrideEventDto, String scanDocumentsNowOrLater)
        {
            logger.debug("Entered in -- VehicleCommandService.insertVehicle()");
            decimal amt;
            String dual_renwal_opt = null;
            // "AFL" is the fallback service type, kept when none of the tests below match, for
            // example an "RWC" call whose VehSupp is none of AVE, CVF or XFF.
            String serviceTypeInd = "AFL";
            string data = "";

            // These defaults hold unless a branch below changes them. supplementNumber only
            // affects the vehicle trans-log rows, because it is reassigned from the session
            // transaction id once the vehicle is resolved. A regId of -1 means a fresh registrant
            // id will be drawn.
            int supplementNumber = 0;
            int regId = -1;

            // The tests run top to bottom and the first match wins; the RWC and CMB cases are told
            // apart only by the session's VehSupp value.
            if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "AAC"))
            {
                serviceTypeInd = "AAC";
            }
            else if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "AVE"))
            {
                serviceTypeInd = "AVE";
            }
            else if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "CVF"))
            {
                serviceTypeInd = "CVF";
            }
            else if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "CVN"))
            {
                serviceTypeInd = "CVN";
            }
            else if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "DEV"))
            {
                serviceTypeInd = "DEV";
            }
            else if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC") && StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getVehSupp(), "AVE"))
            {
                serviceTypeInd = "AVE";
            }
            else if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC") && StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getVehSupp(), "CVF"))
            {
                serviceTypeInd = "CVF";
                // A renewal amend keeps the registrant id it was given, which later sends it down
                // the update path for the registrant row instead of the insert path. It also logs
                // the vehicle under the session transaction id.
                supplementNumber = irpSessionContext.getTransectionId();
                regId = registrantDto.getRegId();
            }
            else if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC") && StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getVehSupp(), "XFF"))
            {
                // XFF, whether it arrives directly or as the VehSupp of an RWC call, is stored as
                // service type "AFT".
                serviceTypeInd = "AFT";
                supplementNumber = irpSessionContext.getTransectionId();
            }
            else if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "XFF"))
            {
                serviceTypeInd = "AFT";
                supplementNumber = irpSessionContext.getTransectionId();
            }
            else if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "DUEL_YEAR_TRANSFER"))
            {
                // For DUEL_YEAR_TRANSFER the service type is copied from VehSupp as it stands,
                // with no check of its value.
                serviceTypeInd = irpSessionContext.getVehSupp();
            }
            else if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "CMB") && StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getVehSupp(), "AVE"))
            {
                serviceTypeInd = "AVE";
            }
            else if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "CMB") && StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getVehSupp(), "CVF"))
            {
                serviceTypeInd = "CVF";
            }
            else if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "VRE"))
            {
                serviceTypeInd = "VRE";
            }
            // Set before the flag helpers run so they receive it; it is set again on the object
            // they return just before the supplement insert.
            vehicleSupplementDto.SrvcTypeInd = serviceTypeInd;

            // TimeSpan(0, n, 0) reads the configured value as minutes, so a setting of 5 gives a
            // five-minute transaction timeout.
            var transactionOption = new TransactionOptions();
            transactionOption.IsolationLevel = IsolationLevel.ReadCommitted;
            transactionOption.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

            // Each helper returns the DTO used from here on, and every later read and write goes
            // to that returned object, so the reassignments must stay.
            vehicleSupplementDto = addNewPlateFlagInVehSupDto(vehicleSupplementDto, irpSessionContext);
            vehicleSupplementDto = addNewStickerFlagInVehSupDto(vehicleSupplementDto, irpSessionContext, vehicleDto, registrantDto);
            var irpTransLog = _irpTransLog;
            // The fleet is read before the try block, so a failure here, such as a non-numeric
            // account number in Convert.ToInt32, reaches the caller unwrapped and with no fatal
            // log.
            var fleetDto = _fleetDao.fetchFleet(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm());
            try
            {
                // Required joins an ambient transaction when one exists and otherwise starts a new
                // one. If control leaves the block before ts.Complete, disposal rolls back every
                // write made inside it.
                using (TransactionScope ts = new TransactionScope(System.Transactions.TransactionScopeOption.Required, transactionOption))
                {

                    // The serialized supplement captured here, before any field is changed, is
                    // what the catch block logs as the data before the error.
                    data = SerializationUtil.InvokeMethods(vehicleSupplementDto);
                    var supplementDto = new SupplementDto();
                    EntInvoiceDto entInvoiceDto = new EntInvoiceDto();
                    // A null VIN becomes an empty string so both vehicle lookups get a non-null
                    // key.
                    string vin = vehicleDto.getVin() == null ? "" : vehicleDto.getVin();
                    VehicleDto Vehicle = null;
                    // The vehicle linked to the latest supplement for this VIN on this fleet is
                    // preferred and is fetched by its vehicle id and sequence. Only when no such
                    // supplement exists does the code fall back to a VIN-only lookup. A null
                    // result from either path means the vehicle is new.
                    VehicleSupplementDto oldVehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbr(vehicleSupplementDto.getAccountNo(),
                            vehicleSupplementDto.getFleetNo(),
                            vehicleSupplementDto.getFltExpCcYy(),
                            vehicleSupplementDto.getFltExpMm(),
                            vin);
                    if (oldVehicleSupplementDto != null)
                    {
                        Vehicle = _vehicleDao.fetchVehicleDetails(oldVehicleSupplementDto.getVehId(), oldVehicleSupplementDto.getSeqNo());
                    }
                    else
                    {
                        Vehicle = _vehicleDao.getVehicleDetails(vin);
                    }

                    dual_renwal_opt = Constants.IrpSettings.DUEL_RENEWAL_KEY;
                    if (StringUtil.equalsIgnoreCase(dual_renwal_opt, DUAL_ON) && !StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "DUEL_YEAR_TRANSFER"))
                    {
                        int existingVehId = 0;
                        if (Vehicle != null)
                        {
                            existingVehId = Vehicle.getVehId();

                        }

                    }

                    // This user id is reused as the last-update or create user on the registrant,
                    // the supplement, the supplement-state update and the activity log.
                    var userid = vehicleDto.getLastUpdUserId();
                    int vehId;
                    // There are three outcomes. With no stored vehicle, a new id and its first
                    // sequence are inserted. With a stored vehicle that differs by Equals, the
                    // same id gets a new sequence from getNextSeqNoInVehID and a new row. With an
                    // equal vehicle, its id and sequence are reused and the row is updated in
                    // place.
                    if (Vehicle == null)
                    {
                        vehId = _vehicleDao.getNewVehId();
                        vehicleDto.setVehId(vehId);
                        int seq = _vehicleDao.getNextSeqNoInVehID(vehId);
                        vehicleDto.setSeqNo(seq);
                        // Office and workstation are stamped only on a brand-new vehicle; the
                        // other two branches keep whatever vehicleDto already carries.
                        vehicleDto.OfficeId = irpSessionContext.OfficeId;
                        vehicleDto.WorkStationId = irpSessionContext.WorkstationId;
                        _vehicleDao.insertVehicle(vehicleDto);
                        irpTransLog.insertTransLog(irpSessionContext, supplementNumber, DBTablesNames.MCS_IR_VEH, "I", "A", TransLog.VEHICLE, vehicleDto.getString());
                    }
                    else
                    {
                        if (!vehicleDto.Equals(Vehicle))
                        {
                            vehId = Vehicle.getVehId();
                            vehicleDto.setVehId(vehId);
                            int seq = _vehicleDao.getNextSeqNoInVehID(vehId);
                            vehicleDto.setSeqNo(seq);
                            // A PhoenixVehId of 0 is treated as not supplied, so the stored
                            // vehicle's value is carried onto the new sequence rather than
                            // overwritten with zero.
                            if (vehicleDto.getPhoenixVehId() == 0)
                            {
                                vehicleDto.setPhoenixVehId(Vehicle.getPhoenixVehId());
                            }
                            _vehicleDao.insertVehicle(vehicleDto);
                            irpTransLog.insertTransLog(irpSessionContext, supplementNumber, DBTablesNames.MCS_IR_VEH, "I", "A", TransLog.VEHICLE, vehicleDto.getString());
                        }
                        else
                        {
                            // The stored row is logged with "B" before the update and the new
                            // values with "A" after it. Only this reuse branch sets SharedF to
                            // "Y".
                            vehId = Vehicle.getVehId();
                            irpTransLog.insertTransLog(irpSessionContext, supplementNumber, DBTablesNames.MCS_IR_VEH, "U", "B", TransLog.VEHICLE, Vehicle.getString());
                            vehicleDto.setVehId(vehId);
                            int seq = Vehicle.getSeqNo();
                            vehicleDto.setSeqNo(seq);
                            vehicleDto.setSharedF("Y");

                            if (vehicleDto.getPhoenixVehId() == 0)
                            {
                                vehicleDto.setPhoenixVehId(Vehicle.getPhoenixVehId());
                            }
                            _vehicleDao.updateVehicle(vehicleDto);

                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH, "U", "A", TransLog.VEHICLE, vehicleDto.getString());
                        }
                    }
                    // From here on every trans-log row in the method uses the session transaction
                    // id.
                    supplementNumber = irpSessionContext.getTransectionId();
                    // Only the RWC-with-CVF branch arrives with a positive id. For example, a
                    // plain AVE call still has -1 here and draws a new id from the registrant DAO.
                    if (regId <= 0)
                    {
                        regId = _registrantDao.getRegId();
                    }
                    registrantDto.setRegId(regId);
                    registrantDto.setVehId(vehId);
                    registrantDto.setLastUpdUserId(userid);

                    // Both the weight-group and GVW lookups use the registrant's incoming
                    // supplement number, because SupNo is replaced with the vehicle supplement's
                    // number only after these calls.
                    WeightGroupDto weightGroupDto = new WeightGroupDto();
                    weightGroupDto = _weightGroupDao.fetchMaxWeightGroup(registrantDto.getAccountNo(),
                    registrantDto.getFleetNo(), registrantDto.getWgtGrpNo(), registrantDto.getFltExpCcYy(),
                    registrantDto.getFltExpMm(), registrantDto.getSupNo());

                    var GVW = _iVehicleSupplementCommandSevice.getGVW(registrantDto.getAccountNo(), registrantDto.getFleetNo(),
                                 registrantDto.getFltExpCcYy(), registrantDto.getFltExpMm(), registrantDto.getSupNo(), registrantDto.getWgtGrpNo(), Constants.UtilSettings.BaseJuris);

                    // The weight group's maximum gross weight goes to GrossWgtQ and the GVW result
                    // to GrossWgtKgs. A null weight group throws here inside the try and rolls the
                    // transaction back.
                    int weight = weightGroupDto.getMaxGrossWgtQ();
                    registrantDto.setRegId(regId);
                    registrantDto.setVehId(vehId);
                    registrantDto.setLastUpdUserId(userid);
                    registrantDto.setGrossWgtQ(weight);
                    registrantDto.GrossWgtKgs = GVW;
                    registrantDto.setSupNo(vehicleSupplementDto.getSupNo());
                    registrantDto.OfficeId = irpSessionContext.OfficeId;
                    // Blank session values for permit location and badge number are stored as
                    // empty strings; the supplement gets the same treatment further down.
                    registrantDto.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                    registrantDto.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;


                    // A positive rate converts the CAD purchase amount by multiplication, so a
                    // rate of 0.75 turns 40000 into 30000. A rate of zero or below copies the CAD
                    // amount into the USD field unchanged.
                    amt = _iBillingQueryService.getCurrentExchangeRate(registrantDto.PurchaseDt);
                    if (amt > 0)
                        registrantDto.PurchaseMUsd = Convert.ToDecimal(amt) * registrantDto.PurchaseMCad;
                    else
                        registrantDto.PurchaseMUsd = registrantDto.PurchaseMCad;
                    var naicNbr = 0;
                    registrantDto.NaicNbr = naicNbr;
                    // The flag lets the insert path keep the inspection and certificate fields
                    // that the amend block copies, instead of blanking them.
                    bool copiedFromPrevReg = false;
                    // The amend block runs for CVF, CVN and VRE, or for CMB with VehSupp CVF. It
                    // requires a previous supplement for this vehicle and weight group, and a
                    // registrant behind it. Both are used without checks, so a missing prior
                    // record throws and rolls back the whole transaction.
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "CVF", "CVN", "VRE" })
                     || (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "CMB") && StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "CVF")))
                    {
                        VehicleSupplementDto oldVehSupplementDto = _vehicleSupplementDao.prevVehSupDtoForWtGrpNo(vehicleSupplementDto.getAccountNo(),
                                vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(),
                                vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo(), vehicleDto.getVehId());

                        //Copy from previous reg   

                        RegistrantDto oldRegistrantDto = _registrantDao.fetchRegistrantDetails(oldVehSupplementDto.getRegId());
                        // If the old registrant had no plate and neither a new nor an existing
                        // plate was asked for, a new plate and sticker are forced. Foreign power
                        // fleets are the exception. PlateNbr must be non-null for Trim.
                        if (oldRegistrantDto.PlateNbr.Trim() == "" && vehicleSupplementDto.NewPlateF == "N" && vehicleSupplementDto.ExistingPlateF == "N")
                        {
                            if (!StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.CMVFleetTypes.Foreign_Power_Fleet))
                            {
                                vehicleSupplementDto.setNewPlateF("Y");
                                vehicleSupplementDto.setNewStkrF("Y");
                            }
                        }

                        // These checks use exact, case-sensitive matches on "A" and "N". When the
                        // previous plate flag is one of them, any value other than "Y" becomes
                        // "N". If neither supplement is personalized ("Y" or "E"), the plate
                        // number, type, year and effective date carry over. If only the previous
                        // one was personalized, a new plate is required.
                        if (oldVehSupplementDto.getNewPlateF() == "A" ||
                            oldVehSupplementDto.getNewPlateF() == "N")
                        {
                            if (!(vehicleSupplementDto.getNewPlateF() == "Y"))
                            {
                                vehicleSupplementDto.setNewPlateF("N");
                            }

                            if (!StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.getPersonalizedF(), new string[] { "Y", "E" }) &&
                                !StringUtil.equalsIgnoreCaseOr(oldVehSupplementDto.getPersonalizedF(), new string[] { "Y", "E" }))
                            {
                                registrantDto.setPlateNbr(oldRegistrantDto.getPlateNbr());
                                registrantDto.setPlateType(oldRegistrantDto.getPlateType());
                                registrantDto.setPlateCcYy(oldRegistrantDto.getPlateCcYy());
                                registrantDto.setRegEffDt(oldRegistrantDto.getRegEffDt());
                                registrantDto.setRegIssDt(DateTime.MinValue);

                            }
                            else if (!StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.getPersonalizedF(), new string[] { "Y", "E" }) &&
                              StringUtil.equalsIgnoreCaseOr(oldVehSupplementDto.getPersonalizedF(), new string[] { "Y", "E" }))
                            {
                                vehicleSupplementDto.setNewPlateF("Y");
                            }
                        }
                        else
                        {
                        }


                        // Unless a new sticker was asked for or an existing plate is used, the
                        // sticker details carry over from the old registrant, along with the plate
                        // number and year. This happens even when the personalized check above
                        // skipped the plate copy. Otherwise NewStkrF is forced to "Y".
                        if (vehicleSupplementDto.getNewStkrF() != "Y" && vehicleSupplementDto.ExistingPlateF != "Y")
                        {
                            vehicleSupplementDto.setNewStkrF("N");
                            registrantDto.setStkrNbr(oldRegistrantDto.getStkrNbr());
                            registrantDto.setStkrType(oldRegistrantDto.getStkrType());
                            registrantDto.setStkrCcYy(oldRegistrantDto.getStkrCcYy());
                            registrantDto.StickerIssueDt = oldRegistrantDto.StickerIssueDt;
                            registrantDto.PlateNbr = oldRegistrantDto.PlateNbr;
                            registrantDto.PlateCcYy = oldRegistrantDto.PlateCcYy;
                            registrantDto.setRegIssDt(DateTime.MinValue);
                        }
                        else
                        {
                            vehicleSupplementDto.setNewStkrF("Y");
                        }


                        // Inventory assignment is cleared and sticker assignment set to "N". The
                        // trailer-fee invoice date and last trailer-fee year always come from the
                        // previous records.
                        vehicleSupplementDto.setInvAssignf("");
                        vehicleSupplementDto.setStkrAssignF("N");
                        vehicleSupplementDto.setTrlFeeInvDate(oldVehSupplementDto.getTrlFeeInvDate());
                        registrantDto.setTrlLstFeeCcYy(oldRegistrantDto.getTrlLstFeeCcYy());

                        if (vehicleSupplementDto.getNewPlateF().Equals("Y"))
                        {
                            registrantDto.setRegIssDt(DateTime.MinValue);
                        }

                        // The effective date and the inspection and certificate numbers and dates
                        // are inherited on every amend, whichever plate branch ran above.
                        registrantDto.setRegEffDt(oldRegistrantDto.getRegEffDt());
                        registrantDto.VICNNbr = oldRegistrantDto.VICNNbr;
                        registrantDto.SSCNbr = oldRegistrantDto.SSCNbr;
                        registrantDto.MV1 = oldRegistrantDto.MV1;
                        registrantDto.MV2 = oldRegistrantDto.MV2;
                        registrantDto.SSCDt = oldRegistrantDto.SSCDt;
                        registrantDto.MVIssueDt = oldRegistrantDto.MVIssueDt;
                        copiedFromPrevReg = true;
                    }
                    // This applies to every function, not just amends. A final new-plate flag of
                    // "Y" blanks the plate number, plate year, trailer-fee year and issue date,
                    // overriding anything copied above.
                    if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.getNewPlateF(), "Y"))
                    {
                        registrantDto.setPlateNbr("");
                        registrantDto.TrlLstFeeCcYy = string.Empty;
                        registrantDto.setPlateCcYy("");
                        registrantDto.RegIssueDate = DateTime.MinValue;
                    }

                    // This runs after the blanking above. For example, PersonalizedF "E" with
                    // NewPlateF "Y" first clears the plate fields and then stores NewPlateF as
                    // "N".
                    if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.getPersonalizedF(), new string[] { "Y", "E" }))
                    {
                        vehicleSupplementDto.setNewPlateF("N");
                    }


                    // A renewal amend updates the existing registrant row, logging it before and
                    // after, and stores any CcPermnentF other than "Y" as "N". Only the first
                    // incoming physical ("P") and mailing ("M") addresses are used, and each is
                    // updated only when a stored address of that type exists. An incoming type
                    // with no stored row is not written here.
                    if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC") && StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getVehSupp(), "CVF"))
                    {
                        RegistrantDto oldRegistrantDto = _registrantDao.fetchRegistrantDetails(registrantDto.getRegId());
                        irpTransLog.insertTransLog(irpSessionContext, supplementNumber, DBTablesNames.MCS_IR_REG, "U", "B", TransLog.VEHICLE, oldRegistrantDto.getString());
                        if(!StringUtil.equalsIgnoreCase(registrantDto.CcPermnentF, "Y"))
                        {
                            registrantDto.CcPermnentF = "N";
                        }
                        _registrantDao.updateRegistrant(registrantDto);
                        irpTransLog.insertTransLog(irpSessionContext, supplementNumber, DBTablesNames.MCS_IR_REG, "U", "A", TransLog.VEHICLE, registrantDto.getString());

                        McsIrRegOwnerAddrDto oldPhysicalAddress = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P", registrantDto.getRegId());
                        McsIrRegOwnerAddrDto oldMailingAddress = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M", registrantDto.getRegId());
                        McsIrRegOwnerAddrDto physicalAddress = regAddrDtoList == null ? null : regAddrDtoList.Where(a => a.AddressType.Equals("P")).FirstOrDefault();
                        McsIrRegOwnerAddrDto mailingAddress = regAddrDtoList == null ? null : regAddrDtoList.Where(a => a.AddressType.Equals("M")).FirstOrDefault();

                        if (oldPhysicalAddress != null && physicalAddress != null)
                        {
                            irpTransLog.insertTransLog(irpSessionContext, supplementNumber, DBTablesNames.MCS_IR_REG_OWNER_ADDR, "U", "B", "IVEH", oldPhysicalAddress.getString());
                            physicalAddress.RegId = oldPhysicalAddress.RegId;
                            physicalAddress.LastUpdTs = DateTime.Now;
                            physicalAddress.LastUpdUserid = irpSessionContext.UserId;
                            physicalAddress.OfficeId = irpSessionContext.OfficeId;
                            _mcsIrRegOwnerAddrDao.updateMcsIrRegOwnerAddrDto(physicalAddress);
                            irpTransLog.insertTransLog(irpSessionContext, supplementNumber, DBTablesNames.MCS_IR_REG_OWNER_ADDR, "U", "A", "IVEH", physicalAddress.getString());
                        }
                        if (oldMailingAddress != null && mailingAddress != null)
                        {
                            irpTransLog.insertTransLog(irpSessionContext, supplementNumber, DBTablesNames.MCS_IR_REG_OWNER_ADDR, "U", "B", "IVEH", oldMailingAddress.getString());
                            mailingAddress.RegId = oldMailingAddress.RegId;
                            mailingAddress.LastUpdTs = DateTime.Now;
                            mailingAddress.LastUpdUserid = irpSessionContext.UserId;
                            mailingAddress.OfficeId = irpSessionContext.OfficeId;
                            _mcsIrRegOwnerAddrDao.updateMcsIrRegOwnerAddrDto(mailingAddress);
                            irpTransLog.insertTransLog(irpSessionContext, supplementNumber, DBTablesNames.MCS_IR_REG_OWNER_ADDR, "U", "A", "IVEH", mailingAddress.getString());
                        }
                    }
                    else
                    {
                        // This path inserts a new registrant. For external RWC with AVE, a null
                        // CcPermnentF becomes an empty string. For external RWC with any other
                        // VehSupp, the value is left as it is. For all other calls, a blank value
                        // becomes "N". IsInternal here is the value the session held on entry,
                        // because it is recomputed near the end.
                        if (!irpSessionContext.IsInternal && StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "RWC"))
                        {
                            if (StringUtil.equalsIgnoreCase(irpSessionContext.VehSupp, "AVE"))
                            {
                                registrantDto.CcPermnentF = registrantDto.CcPermnentF == null ? "" : registrantDto.CcPermnentF;
                            }
                        }
                        else
                        {
                            if (StringUtil.isNotBlank(registrantDto.CcPermnentF))
                            {
                                registrantDto.CcPermnentF = registrantDto.CcPermnentF;
                            }
                            else
                            {
                                registrantDto.CcPermnentF = "N";
                            }
                        }
                        // A newly inserted registrant starts with blank inspection and
                        // certificate fields unless the amend block above copied them.
                        if (!copiedFromPrevReg)
                        {
                            registrantDto.VICNNbr = "";
                            registrantDto.SSCNbr = "";
                            registrantDto.MV1 = "";
                            registrantDto.MV2 = "";
                            registrantDto.SSCDt = DateTime.MinValue;
                            registrantDto.MVIssueDt = DateTime.MinValue;
                        }

                        // An existing plate marks a change of owner and takes the plate number
                        // from the supplement, with the plate year set to the session fleet's
                        // expiry year. No new plate is issued. A new sticker is issued unless the
                        // fleet is a permanent trailer fleet.
                        if (vehicleSupplementDto.ExistingPlateF == "Y")
                        {
                            vehicleSupplementDto.ChngOwnerF = "Y";
                            vehicleSupplementDto.setChngOwnerF("Y");
                            registrantDto.PlateNbr = vehicleSupplementDto.ExistingPlateNbr;
                            registrantDto.PlateCcYy = Convert.ToString(irpSessionContext.getFleetExpCcYy());
                            vehicleSupplementDto.NewPlateF = "N";
                            vehicleSupplementDto.NewStkrF = StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.CMVFleetTypes.Permanent_Trailer_Fleet) ? "N" : "Y";
                        }
                        registrantDto.GratisRgstrntInd = string.Empty;
                        _registrantDao.insertRegistrant(registrantDto);
                        irpTransLog.insertTransLog(irpSessionContext, supplementNumber, DBTablesNames.MCS_IR_REG, "I", "A", TransLog.VEHICLE, registrantDto.getString());

                        // Each supplied address is linked to the new registrant id and inserted; a
                        // null list inserts none.
                        if (regAddrDtoList != null)
                        {
                            foreach (McsIrRegOwnerAddrDto u in regAddrDtoList)
                            {
                                u.LastUpdTs = DateTime.Now;
                                u.LastUpdUserid = irpSessionContext.getUserId();
                                u.OfficeId = irpSessionContext.getOfficeId();
                                u.RegId = registrantDto.getRegId();
                                u.WorkStationId = irpSessionContext.WorkstationId;
                                _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(u);
                                irpTransLog.insertTransLog(irpSessionContext,
                                                                      irpSessionContext.getTransectionId(),
                                                                      DBTablesNames.MCS_IR_REG_OWNER_ADDR,
                                                                      "I",
                                                                      "A",
                                                                      TransLog.VEHICLE,
                                                                      u.getString());
                            }
                        }
                    }

                    // The supplement's keys come from the ids resolved above. Its sequence is read
                    // from vehicleDto, which every vehicle branch set, so it matches the vehicle
                    // row written or reused.
                    var retrieveDate = vehicleDto.getVehicleSrvcTs();

                    vehicleSupplementDto.setRegId(regId);
                    vehicleSupplementDto.setVehId(vehId);
                    vehicleSupplementDto.setSeqNo(vehicleDto.getSeqNo());
                    vehicleSupplementDto.setVehicleSrvcTs(retrieveDate);
                    vehicleSupplementDto.setLastUpdUserId(userid);
                    vehicleSupplementDto.setLastUpdTs(DateTime.Now);
                    vehicleSupplementDto.setSrvcTransId(irpSessionContext.getTransectionId());
                    vehicleSupplementDto.setSrvcTypeInd(serviceTypeInd);
                    vehicleSupplementDto.setCreateTs(DateTime.Now);
                    vehicleSupplementDto.setCreateUserId(userid);
                    vehicleSupplementDto.OfficeId = irpSessionContext.OfficeId;
                    vehicleSupplementDto.WorkStationId = irpSessionContext.WorkstationId;
                    vehicleSupplementDto.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                    vehicleSupplementDto.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                    // The dealer fields are stored as a single space, and null HST fields get the
                    // same single space below.
                    vehicleSupplementDto.setPrivateDealerF(" ");
                    vehicleSupplementDto.setDealerName(" ");
                    vehicleSupplementDto.setDealerPlateState(" ");

                    // For XFF and RWC, the transfer-from fleet, expiry and supplement number come
                    // from the session's old-fleet values. The transfer-from account is the
                    // current session account.
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "XFF", "RWC" }))
                    {
                        vehicleSupplementDto.setTfrFrmFleetCcYy(irpSessionContext.getOldFleetExpCcYy());
                        vehicleSupplementDto.setTfrFrmAcNbr(irpSessionContext.getAccountNumber());
                        vehicleSupplementDto.setTfrFrmFleetNbr(irpSessionContext.getOldFleetNumber());
                        vehicleSupplementDto.setTfrFrmFleetMm(irpSessionContext.getOldFleetExpMm());
                        vehicleSupplementDto.setTfrFrmSupNbr(irpSessionContext.getOldSupplementNbr());
                    }
                    vehicleSupplementDto.VehUsedF = "";
                    vehicleSupplementDto.InvAssignf = "";
                    vehicleSupplementDto.HstSalesTypeInd = vehicleSupplementDto.HstSalesTypeInd ?? " ";
                    vehicleSupplementDto.HstExemptionCd = vehicleSupplementDto.HstExemptionCd ?? " ";
                    // The insert has to come after the vehicle and registrant steps because it
                    // carries the vehicle id, sequence and registrant id they produced.
                    _vehicleSupplementDao.insertVehicleSupplement(vehicleSupplementDto);
                    irpTransLog.insertTransLog(irpSessionContext, supplementNumber, DBTablesNames.MCS_IR_VEH_SUPP, "I", "A", TransLog.VEHICLE, vehicleSupplementDto.getString());
                    // Permit credits are stored only when the base jurisdiction is "ID". Each
                    // credit is keyed to this supplement's account, fleet, expiry, supplement
                    // number, vehicle and registrant, and is logged. A null list stores none.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                    {
                        if (vehiclePermitCreditDtoList != null)
                        {
                            foreach (VehiclePermitCreditDto p in vehiclePermitCreditDtoList)
                            {
                                p.AccountNo = vehicleSupplementDto.AccountNo;
                                p.FleetNo = vehicleSupplementDto.FleetNo;
                                p.FltExpYr = vehicleSupplementDto.FltExpYr;
                                p.FltExpM = vehicleSupplementDto.FltExpM;
                                p.SuppNo = vehicleSupplementDto.SuppNo;
                                p.VehID = vehicleSupplementDto.VehID;
                                p.RegID = vehicleSupplementDto.RegId;

                                p.WorkStationId = irpSessionContext.WorkstationId;
                                p.createTs = DateTime.Now;
                                p.CreateUserId = irpSessionContext.getUserId();
                                p.lastUpdTs = DateTime.Now;
                                p.LastUpdUserId = irpSessionContext.getUserId();
                                p.OfficeId = irpSessionContext.getOfficeId();
                                _vehiclePermitCreditDao.insertVehiclePermitCredit(p);
                                irpTransLog.insertTransLog(irpSessionContext,
                                                    supplementNumber,
                                                    DBTablesNames.MCS_IR_VEH_PMT_CREDIT,
                                                    "I",
                                                    "A",
                                                    TransLog.VEHICLE,
                                                    p.getString());
                            }
                        }
                    }
                    // The "DC" jurisdiction instead fills and inserts its own supplement fee
                    // through the helper, using the same trans-log number.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                    {
                        FillandinsertVehSuppFee(vehicleSupplementDto, irpSessionContext, supplementNumber);
                    }

                    // The session's current supplement is read here so that it can be moved out of
                    // state "I" below.
                    SupplementDto oldSupplementDto = _supplementDao.getSupplement(irpSessionContext.getAccountNumber(),
                            irpSessionContext.getFleetNumber(),
                            irpSessionContext.getFleetExpCcYy(),
                            irpSessionContext.getFleetExpMm(),
                            irpSessionContext.getSupplementNbr());
                    // The fee DTO is keyed to this supplement and vehicle. It is written and
                    // logged only when it has an AdmFeeType, and a null DTO writes nothing.
                    if (vehSuppFeeDto != null)
                    {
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
                        // The fee row and its log entry are written only when AdmFeeType is set.
                        if (vehSuppFeeDto.AdmFeeType != null)
                        {
                            _vehSupFeeDao.insertVehicleSupplementFee(vehSuppFeeDto);
                            irpTransLog.insertTransLog(irpSessionContext, supplementNumber, DBTablesNames.MCS_IR_VEH_SUP_FEE, "I", "A", TransLog.VEHICLE, vehSuppFeeDto.getString());
                        }
                    }
                    // Only a supplement in state "I" is moved to "F"; any other state is left
                    // alone. This update writes no trans-log row.
                    if (oldSupplementDto != null)
                    {
                        if (StringUtil.equalsIgnoreCase(oldSupplementDto.getSuppStateInd(), "I"))
                        {
                            oldSupplementDto.setSuppStateInd("F");
                            oldSupplementDto.setLastUpdUserId(userid);
                            oldSupplementDto.setLastUpdTs(DateTime.Now);
                            oldSupplementDto.OfficeId = irpSessionContext.OfficeId;
                            _supplementDao.updateSupplementFor(oldSupplementDto);
                        }
                    }

                    // Comments are attached to the resolved vehicle id under type "VEH", with -1
                    // passed as the next sequence.
                    var commentNextSeqNo = -1;
                    _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpSessionContext, commentList, vehId, commentNextSeqNo, "VEH", TransLog.VEHICLE);

                    // A scan flag of "Y" or "L" copies the registrant's TIN and USDOT number into
                    // the session and asks for a redirection URL. Problems are added to AppErrors
                    // rather than thrown, and the documents list is passed by ref, so it may come
                    // back changed. Only "Y" with a non-blank URL stores it for opening.
                    if (documents != null && documents.Count > 0)
                    {
                        String uri = "";
                        if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, new string[] { "Y", "L" }))
                        {
                            irpSessionContext.Tin = registrantDto.TIN;
                            irpSessionContext.UsdotNo = registrantDto.UsdotNo;
                            irpSessionContext.ModuleName = "VEHICLE";
                            irpSessionContext.AppErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(irpSessionContext, "IRP", "VIN", vehicleDto.VIN, out uri, ref documents));
                        }
                        if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, new string[] { "Y" }) && StringUtil.isNotBlank(uri))
                        {
                            irpSessionContext.OpenDMSUrl = uri;
                        }
                    }

                    // This call runs even when documents is null or empty, and uses the
                    // supplement's vehicle id.
                    insertUpdateDocuments(documents, irpSessionContext, vehicleSupplementDto.VehID, null);


                    var activityLog = _activityLog;
                    string activity = null;
                    // RWC maps to a renewal activity only for CVF or AVE and otherwise leaves the
                    // activity null. Outside RWC, an exact, case-sensitive "CVN" or "CVF" gives
                    // AMEND VEHICLE, and every other function gives ADD VEHICLE.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC"))
                    {
                        if (StringUtil.equalsIgnoreCase(irpSessionContext.VehSupp, "CVF"))
                        {
                            activity = "RENEWAL AMEND VEH";
                        }
                        else if (StringUtil.equalsIgnoreCase(irpSessionContext.VehSupp, "AVE"))
                        {
                            activity = "RENEWAL ADD VEH";
                        }
                    }
                    else
                    {
                        if (irpSessionContext.getIrpFunction() == "CVN" || irpSessionContext.getIrpFunction() == "CVF")
                        {
                            activity = "AMEND VEHICLE";
                        }
                        else
                        {
                            activity = "ADD VEHICLE";
                        }
                    }
                    // UserType "E" or "W" marks the session external and any other value internal.
                    // This overwrites the session flag for the rest of the request, and the
                    // activity log below records the new value.
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.UserType, new string[] { "E", "W" }))
                    {
                        logger.info("User Type: External");
                        irpSessionContext.IsInternal = false;
                    }
                    else
                    {
                        logger.info("User Type: Internal");
                        irpSessionContext.IsInternal = true;
                    }
                    // The activity row is the last write, so it is committed or rolled back with
                    // everything else.
                    activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), userid, irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(),
                     remoteAddr, activity, irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(),
                     irpSessionContext.getSupplementNbr(), "", vehId, irpSessionContext.IsInternal);

                    // Complete only marks the scope as committable; the commit itself happens when
                    // the using block disposes the scope.
                    ts.Complete();
                }
            }
            catch (Exception e)
            {
                // The fatal logs show the serialized supplement snapshot and the exception. The
                // rethrown Exception prefixes the method name and keeps the original as its inner
                // exception. The scope has already been disposed without Complete, so all writes
                // are rolled back.
                logger.fatal("VehicleCommandService.insertVehicle() - Data before error : " + data);
                logger.fatal("Exception in VehicleCommandService.insertVehicle() " + e);
                throw new Exception("VehicleCommandService.insertVehicle() :" + e.Message, e);
            }
            finally
            {

            }
            // The exit message is logged only when the method returns normally.
            logger.debug("Exit from -- VehicleCommandService.insertVehicle()");

        }

    }
}
