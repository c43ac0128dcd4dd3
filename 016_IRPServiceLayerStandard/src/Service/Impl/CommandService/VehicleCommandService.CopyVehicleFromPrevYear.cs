/*
 * Copies vehicles from a fleet's prior registration year into the current renewal supplement
 * inside one ReadCommitted transaction and returns the collected messages. A first pass takes
 * vehicles already on the current supplement, checks each against its prior-year record and, when
 * registration and vehicle details match, rebuilds it through amfSupplementForRenewal. A second
 * pass walks the prior-year fleet: status A vehicles with no current-year row get new registrant,
 * owner-address and vehicle-supplement rows, while status D vehicles with a current-year row are
 * handed to devSupplementForRenewal. Both passes change the caller's session context, whose
 * transaction id and vehicle-supplement code later steps read back. Success and the VINs of each
 * group are reported after the transaction scope closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;


namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class VehicleCommandService : IVehicleCommandService
    {

        /// <summary>
        /// Returns one AppErrors that mixes per-vehicle errors with informational messages.
        /// Per-vehicle problems such as a duplicate unit number are recorded and that vehicle is
        /// skipped, but the rest goes on and the transaction still commits. Only an exception
        /// aborts the copy: the scope is disposed without Complete, so the writes made so far roll
        /// back, and the exception is rethrown wrapped. remoteHostAddress is used only when a
        /// deleted vehicle is passed to devSupplementForRenewal.
        /// </summary>
        public AppErrors copyVehicleFromPrevYear(SessionContext irpSessionContext, string remoteHostAddress)
        {
            // Converted with Convert.ToInt32 before the try block, so a value that cannot be
            // converted throws here without being logged by the catch below.
            int accountNumber = Convert.ToInt32(irpSessionContext.getAccountNumber());
            // These current-year keys (fleet, expiry year and month, supplement) name the
            // supplement being renewed; the prior year's expiry is read from getOldFleetExpCcYy
            // and getOldFleetExpMm wherever it is needed.
            short fleetNumber = irpSessionContext.getFleetNumber();
            short fleetExpCcYy = irpSessionContext.getFleetExpCcYy();
            short fleetExpMm = irpSessionContext.getFleetExpMm();
            short supplementNumber = irpSessionContext.getSupplementNbr();
            
           
            // Set to true by any vehicle copied or deleted in either pass; at the end it chooses
            // between the success message with its VIN lists and the single message IRPVEH171.
            bool isSuccess = false;
            // One VIN list per outcome, each reported with its own message: vinSkipList holds
            // prior-year deletions carried into the current year (IRPVEH422), vinSkipList1
            // current-supplement vehicles rebuilt from last year (IRPVEH421), and vinSkipList2
            // prior-year vehicles newly added to the current year (IRPVEH423).
            List<string> vinSkipList = new List<string>();
            List<string> vinSkipList1 = new List<string>();
            List<string> vinSkipList2 = new List<string>();


            // Taken once before the loops, so the registrant and vehicle-supplement rows inserted
            // for newly added vehicles share one LastUpdTs; the owner-address rows and the
            // deleted-vehicle path use DateTime.Now at the moment of writing instead.
            DateTime currCreateTs = DateTime.Now;

            // irpTransLog writes an audit entry after each insert in the second pass, keyed by
            // whatever transaction id the session holds at that moment.
            IrpTransLog irpTransLog = _irpTransLog;
            ActivityLog activityLog = _activityLog;
            AppErrors errors = new AppErrors();
            // The TimeSpan(hours, minutes, seconds) constructor puts
            // Constants.IrpSettings.TransactionTimeout in the minutes slot, so a setting of 5
            // gives both passes five minutes in total before the transaction times out.
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            IVehicleQueryService iVehQueryService = _iVehicleQueryService;

            try
            {
                // Required joins a transaction the caller already has or starts a new one; nothing
                // written below is committed unless scope.Complete is reached.
                using(TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    // The current supplement supplies the session number used to find last year's
                    // service transaction, and later the effective date, expiry and supplement
                    // number stamped on every copied row.
                    SupplementDto supplementDto = _supplementDao.getSupplement(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNumber);
                    int prevYearTransId = _serviceTransDao.getOldServiceTransId(supplementDto.getSessionNbr());
                    // Writes the prior-year transaction id into the caller's own session; the
                    // second pass reads it back through getTransectionId for its audit entries and
                    // for SrvcTransId on new vehicle-supplement rows.
                    irpSessionContext.setTransectionId(prevYearTransId);
                    // Vehicles already on the current supplement, fetched with the RWC code; these
                    // are the only candidates for the first pass.
                    List<VehicleSupplementDto> copyVehs = _vehicleSupplementDao.fetchVehicleSuppDetails(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNumber, new string[] { "RWC" } );
                    // Every vehicle of the same account and fleet in the prior expiry year; the
                    // second pass walks this list and chooses its branch per vehicle by status
                    // code.
                    List<FleetVehicleDto> prevFleetVehs = _fleetVehicleDao.fetchFleetVehicleDetails(accountNumber, fleetNumber, irpSessionContext.getOldFleetExpCcYy(), irpSessionContext.getOldFleetExpMm());


                    // First pass: a vehicle is rebuilt from last year only when every nested check
                    // holds; any failed check drops it without a message and without adding it to
                    // a VIN list.
                    foreach (VehicleSupplementDto vehSupp in copyVehs)
                    {
                        // Looks the vehicle id up in the prior-year fleet; a vehicle with no
                        // prior-year entry returns null and is left as it is.
                        FleetVehicleDto prevfleetVehicle = _fleetVehicleDao.get(accountNumber, fleetNumber, irpSessionContext.getOldFleetExpCcYy(), irpSessionContext.getOldFleetExpMm(), vehSupp.getVehId());
                        if (prevfleetVehicle != null)
                        {
                            // Only status A, trimmed and compared case-insensitively, goes on; a
                            // prior-year vehicle with any other status is not rebuilt.
                            if (StringUtil.equalsIgnoreCase(prevfleetVehicle.getVehStsInd().Trim(), "A"))
                            {
                                // One registrant is read for last year's fleet entry and one for
                                // the current supplement row; if either lookup returns null the
                                // vehicle is skipped.
                                RegistrantDto oldRegistrantDto = _registrantDao.fetchRegistrantDetails(prevfleetVehicle.getRegId());
                                RegistrantDto currRegDto = _registrantDao.fetchRegistrantDetails(vehSupp.getRegId());
                                if (oldRegistrantDto != null && currRegDto != null)
                                {
                                    // Last year's supplement is found from the keys stored on the
                                    // old registrant, not from the session's old expiry values.
                                    SupplementDto oldSuppRegDto = _supplementDao.getSupplement(oldRegistrantDto.AccountNo, oldRegistrantDto.FleetNo, oldRegistrantDto.FlExpCcYy, oldRegistrantDto.FltExpMm, oldRegistrantDto.SupNo);

                                    // The registrant's supplement must be in state I, P or C; a
                                    // registrant whose supplement is in any other state is not
                                    // copied.
                                    if (StringUtil.equalsIgnoreCaseOr(oldSuppRegDto.SuppStateInd, new string[] { "I", "P","C"}))
                                    {
                                        // Both fleets come from the keys carried on the
                                        // registrants, so the fleet-type test compares the fleet
                                        // each registration actually sits in; a vehicle whose
                                        // fleet type differs between the two years is skipped.
                                        FleetDto vehFleet = _fleetDao.fetchFleetDto(currRegDto.AccountNo, currRegDto.FleetNo, currRegDto.FlExpCcYy, currRegDto.FltExpMm);
                                        FleetDto oldVehFleet = _fleetDao.fetchFleetDto(oldRegistrantDto.AccountNo, oldRegistrantDto.FleetNo, oldRegistrantDto.FlExpCcYy, oldRegistrantDto.FltExpMm);
                                        if (StringUtil.equalsIgnoreCase(oldVehFleet.FltType, vehFleet.FltType))
                                        {
                                            // Each year's supplement row is found by its
                                            // registrant's supplement number and vehicle id, and
                                            // that row's VehID and SeqNo then lead to the vehicle
                                            // record for that year.
                                            VehicleSupplementDto oldVehSupp = _vehicleSupplementDao.getVehicleSupplementDetails(oldVehFleet.AccountNbr, oldVehFleet.FleetNbr, oldVehFleet.FltExpYear, oldVehFleet.FltExpMonth, oldRegistrantDto.SupNo, oldRegistrantDto.VehicleID);
                                            VehicleSupplementDto vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails(vehFleet.AccountNbr, vehFleet.FleetNbr, vehFleet.FltExpYear, vehFleet.FltExpMonth, currRegDto.SupNo, currRegDto.VehicleID);
                                            VehicleDto oldVehicle = _vehicleDao.fetchVehicleDetails(oldVehSupp.VehID, oldVehSupp.SeqNo);
                                            VehicleDto vehicle = _vehicleDao.fetchVehicleDetails(vehicleSupplementDto.VehID, vehicleSupplementDto.SeqNo);

                                            bool isRegFieldsMatching = false;
                                                                                        
                                            // The comparison alone decides whether the vehicle is
                                            // rebuilt; on a mismatch the current row stays
                                            // untouched and nothing is reported.
                                            isRegFieldsMatching = CompareVehicleDetailsWithPreviousYear(oldRegistrantDto, currRegDto, 
                                                  oldVehSupp, vehicleSupplementDto, oldVehicle, vehicle);

                                            if (isRegFieldsMatching)
                                            {

                                                // Points the current row at the supplement being
                                                // renewed using its effective date, expiry year and
                                                // supplement number; the expiry month is not set on
                                                // the row here.
                                                vehSupp.setVehSupEffDt(supplementDto.getSuppEffDate());
                                                vehSupp.setFltExpCcYy(supplementDto.getFltExpCcYy());
                                                vehSupp.setSupNo(supplementDto.getSuppNbr());

                                                // Every fee override and plate or
                                                // temporary-authority flag is cleared to N and any
                                                // existing plate number removed, so none of these
                                                // choices carry over into the renewal.
                                                vehSupp.CabCardFeeOvrrdF = "N";
                                                vehSupp.TearFeeOvrrd = "N";
                                                vehSupp.PltFeeOvrrdF = "N";
                                                vehSupp.AdmF = "N";
                                                vehSupp.StickerFeeOverride = "N";
                                                vehSupp.NewPlateF = "N";
                                                vehSupp.TmpAuthF = "N";
                                                vehSupp.ExistingPlateF = "N";
                                                vehSupp.ExistingPlateNbr = string.Empty;

                                                // Intrastate fleets carry no mileage, so it is
                                                // zeroed and its type emptied; other fleets reuse
                                                // last year's mileage and mileage type.
                                                if (irpSessionContext.IsIntrastateFleet)
                                                {
                                                    vehSupp.Mileage = 0L;
                                                    vehSupp.MileageType = string.Empty;
                                                }
                                                else
                                                {
                                                    vehSupp.Mileage = oldVehSupp.Mileage;
                                                    vehSupp.MileageType = oldVehSupp.MileageType;
                                                }
                                                // County, highway district, distance verification
                                                // and operation type are taken from last year's row
                                                // for every fleet type.
                                                vehSupp.CountyCode = oldVehSupp.CountyCode;
                                                vehSupp.HighwayDistCode = oldVehSupp.HighwayDistCode;
                                                vehSupp.ActualDistanceVerified = oldVehSupp.ActualDistanceVerified;
                                                vehSupp.OperationTypeCode = oldVehSupp.OperationTypeCode;

                                                
                                                // Last year's registrant becomes the template for
                                                // the renewal: it keeps its own data, takes the
                                                // current SpecialPMTF, loses its cab card and
                                                // temporary-authority values, and is moved to the
                                                // current supplement's expiry year, month and
                                                // number.
                                                oldRegistrantDto.SpecialPMTF = currRegDto.SpecialPMTF;

                                                // Reset these fields
                                                oldRegistrantDto.CabCardIssueDate = DateTime.MinValue;
                                                oldRegistrantDto.CabCardNbr = string.Empty;
                                                oldRegistrantDto.TempAuthEffDt = DateTime.MinValue;
                                                oldRegistrantDto.TempAuthExpDt = DateTime.MinValue;
                                                oldRegistrantDto.TempAuthIssueDate = DateTime.MinValue;
                                                oldRegistrantDto.setTmpAuthNbr("");
                                                oldRegistrantDto.setFltExpCcYy(supplementDto.FltExpCcYy);
                                                oldRegistrantDto.setFltExpMm(supplementDto.FltExpMm);
                                                oldRegistrantDto.setSupNo(supplementDto.SuppNbr);


                                                // A new SessionContext built from the caller's
                                                // receives the prior-year transaction id, the
                                                // supplement's session, expiry year, number,
                                                // function and account, and the CVF code; these
                                                // values are set on it and not on irpSessionContext.
                                                SessionContext sessionContext = new SessionContext(irpSessionContext);
                                                sessionContext.setTransectionId(prevYearTransId);
                                                sessionContext.setSessionNbr(supplementDto.getSessionNbr());
                                                sessionContext.setFleetExpCcYy(supplementDto.getFltExpCcYy());
                                                sessionContext.setSupplementNbr(supplementDto.getSuppNbr());
                                                sessionContext.setIrpFunction(supplementDto.getSuppTypeInd());
                                                // CVF is also the service type that the second
                                                // pass's deleted-vehicle branch rejects with
                                                // IRPVEH200.
                                                sessionContext.setVehSupp("CVF");
                                                sessionContext.setAccountNumber(supplementDto.getAccountNbr());

                                                // Empty sticker-document, fee and comment holders
                                                // are created fresh for each vehicle.
                                                List<DocumentsVo> stickerDocList = new List<DocumentsVo>();
                                                VehicleSuppFeeDto vehicleSuppFeeDto = new VehicleSuppFeeDto();
                                                List<CommentDtoVO> copyCommentList = new List<CommentDtoVO>();


                                                // Rebuilds the vehicle on the renewal supplement
                                                // from last year's vehicle record, the reset old
                                                // registrant and the updated current row; the IP
                                                // address comes from the caller's session.
                                                this.amfSupplementForRenewal(sessionContext, oldVehicle, oldRegistrantDto, vehSupp, vehicleSuppFeeDto, irpSessionContext.IPAddress, copyCommentList, stickerDocList, null, null, null, string.Empty);


                                                foreach ( FleetVehicleDto prevFleetVeh in prevFleetVehs)

                                                {
                                                    if(prevFleetVeh != null)
                                                    { 
                                                        if(StringUtil.equalsIgnoreCase(prevFleetVeh.getVehStsInd(), "A"))
                                                        {

                                                            VehicleSupplementDto prevfleetVehSupp = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbrSuppNotOpen(accountNumber, fleetNumber, irpSessionContext.getOldFleetExpCcYy(), irpSessionContext.getOldFleetExpMm(), prevFleetVeh.getVehId());
                                                            if (prevfleetVehSupp != null)
                                                            {
                                                                RegistrantDto regDto1 = _registrantDao.fetchRegistrantDetails(prevfleetVehSupp.RegId);

                                                                if (regDto1 != null)
                                                                {
                                                                    VehicleDto vehicleDto1 = _vehicleDao.fetchVehicleDetails(prevfleetVehSupp.getVehId(), prevfleetVehSupp.getSeqNo());
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // The vehicle counts as a success once
                                                // amfSupplementForRenewal returns without throwing;
                                                // the VIN reported is the current-year vehicle's.
                                                isSuccess = true;
                                                vinSkipList1.Add(vehicle.VIN);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }

                    // This handles vehs added in Supp but not in Fleet combination 
                    // Also, An IRP veh not found at IRP Fleet and can not be duplicated because another veh with matching body, PG, JCC and wgt exist in Current 
                    //Yr Fleet or Current Supp. You must use Copy Fleet function to use this vehicle or correct the vehicle data in Prior registration year.

                    foreach (FleetVehicleDto copyVeh in prevFleetVehs)
                    {
                        // Second pass over last year's fleet: status A vehicles missing from the
                        // current year are added, status D vehicles found in the current year are
                        // deleted there, and null entries or other statuses are ignored.
                        if (copyVeh != null)
                        {
                            // Here the status is compared without trimming, unlike the first pass,
                            // so a padded value such as "A " matches neither branch.
                            if (StringUtil.equalsIgnoreCase(copyVeh.getVehStsInd(), "A"))
                            {
                                // Any current-year supplement row for this vehicle means it
                                // already exists this year and nothing is done for it; only a null
                                // result leads to copying.
                                VehicleSupplementDto vehSupp = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbr(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm,
                                       copyVeh.getVehId());

                                if (vehSupp == null)
                                {
                                    // Last year's row for the vehicle comes from
                                    // fetchVehicleSupplementWithMaxSupNbrSuppNotOpen; a vehicle
                                    // with no such row is skipped without a message.
                                    VehicleSupplementDto vehSuppOld = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbrSuppNotOpen(accountNumber, fleetNumber, irpSessionContext.getOldFleetExpCcYy(),
                                         irpSessionContext.getOldFleetExpMm(), copyVeh.getVehId());

                                    if (vehSuppOld != null)
                                    {
                                        // Only rows whose service type is AVE, AXT or AFT are
                                        // copied; rows with other service types are skipped
                                        // silently.
                                        if (StringUtil.equalsIgnoreCaseOr(vehSuppOld.getSrvcTypeInd(), new string[] { "AVE", "AXT", "AFT" }))
                                        {
                                            RegistrantDto regSuppForVehDto = _registrantDao.fetchRegistrantDetails(vehSuppOld.RegId);

                                            VehicleDto vehicleDto = _vehicleDao.fetchVehicleDetails(vehSuppOld.getVehId(), vehSuppOld.getSeqNo());
                                            // Two duplicate checks on the unit number within the
                                            // current fleet: an active registrant found with that
                                            // unit, or any match from unitNoExists with the O code
                                            // among AVE, AXT and AFT rows, reports IRPVEH199 with
                                            // the VIN and unit and goes to the next vehicle before
                                            // anything is written.
                                            RegistrantDto dupUnitDto = _registrantDao.getActiveRegDetails(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, new List<string>() { regSuppForVehDto.getUnitNo() }, "U", false);

                                            // continue skips only this vehicle; the loop and the
                                            // transaction go on, so this error ends up beside any
                                            // success messages in the result.
                                            if (dupUnitDto != null)
                                            {
                                                errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH199), vehicleDto.getVin(), regSuppForVehDto.getUnitNo())));
                                                continue;
                                            }

                                            List<RegistrantDto> unitNos = _registrantDao.unitNoExists(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, regSuppForVehDto.getUnitNo(),
                                                    new String[] { "O" }, new string[] { "AVE", "AXT", "AFT" });

                                            if (unitNos.Count > 0)
                                            {
                                                errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH199), vehicleDto.getVin(), regSuppForVehDto.getUnitNo())));
                                                continue;
                                            }

                                            //Get All Owners (secondary owners as well)
                                            McsIrRegOwnerAddrDto ownerAddrPDto = null;
                                            McsIrRegOwnerAddrDto ownerAddrMDto = null;

                                            if (regSuppForVehDto != null)
                                            {
                                                // The P and M owner addresses are read by the old
                                                // registrant's id, before that id is replaced on the
                                                // same object below.
                                                ownerAddrPDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P", regSuppForVehDto.getRegId());
                                                ownerAddrMDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M", regSuppForVehDto.getRegId());
                                            }

                                            //if copyVeh is AVE/AXT/AFT and do not exist in current registration then copy to current reg
                                            int newRegId = _registrantDao.getRegId();
                                            // The registrant object read from last year is changed
                                            // in place into the current-year row: the id from
                                            // getRegId, the current expiry and supplement, the
                                            // current user, office and workstation, and cleared
                                            // temporary-authority and issue dates, then inserted
                                            // as a new row.
                                            regSuppForVehDto.setFltExpCcYy(irpSessionContext.getFleetExpCcYy());
                                            regSuppForVehDto.setFltExpMm(irpSessionContext.getFleetExpMm());
                                            regSuppForVehDto.setRegId(newRegId);
                                            regSuppForVehDto.setSupNo(irpSessionContext.getSupplementNbr());
                                            regSuppForVehDto.setVehId(vehSuppOld.VehID);
                                            regSuppForVehDto.setLastUpdUserId(((BaseSessionContext)irpSessionContext).getUserId());
                                            regSuppForVehDto.setLastUpdTs(currCreateTs);
                                            regSuppForVehDto.OfficeId = irpSessionContext.OfficeId;
                                            regSuppForVehDto.setTmpAuthEffDt(DateTime.MinValue);
                                            regSuppForVehDto.setTmpAuthExpDt(DateTime.MinValue);
                                            regSuppForVehDto.setTmpAuthIssDt(DateTime.MinValue);
                                            regSuppForVehDto.setTmpAuthNbr("");
                                            regSuppForVehDto.setRegIssDt(DateTime.MinValue);
                                            regSuppForVehDto.GATitleInd = "N";
                                            regSuppForVehDto.WorkstationId = ((BaseSessionContext)irpSessionContext).WorkstationId;
                                            // Port location and badge number take the session's
                                            // values when they are not blank, and an empty string
                                            // otherwise.
                                            regSuppForVehDto.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                                            regSuppForVehDto.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                                            
                                               

                                            // Plate and sticker flags are set on the rows from
                                            // last year's vehicle supplement and the new
                                            // registrant, with the trailer-fleet flag and IRP
                                            // function as inputs.
                                            _iSupplementQueryService.setPlateStickerFlagForRenewal(vehSuppOld, regSuppForVehDto, irpSessionContext.IsTrailerFleet, irpSessionContext.IrpFunction);


                                            // The cab card issue date keeps its value only for an
                                            // RWC function on a trailer fleet; every other
                                            // combination clears it.
                                            if (!StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "RWC") || !irpSessionContext.IsTrailerFleet)
                                            {
                                                regSuppForVehDto.CabCardIssueDate = DateTime.MinValue;
                                            }

                                            // The registrant is inserted before the owner
                                            // addresses, which are re-keyed to its new RegID.
                                            _registrantDao.insertRegistrant(regSuppForVehDto);

                                            // The transaction id read here is prevYearTransId from
                                            // the start of the method, unless a status D vehicle
                                            // earlier in this loop went through the deletion
                                            // branch, after which it is whatever that branch left
                                            // in the session.
                                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG, "I", "A", TransLog.VEHICLE, regSuppForVehDto.getString());

                                            //Insert into Registrant Owner table if any
                                            if (ownerAddrPDto != null)
                                            {
                                                // The prior-year P address is re-keyed to the new
                                                // registrant, stamped with the current time, user
                                                // and workstation, inserted as a new row and logged.
                                                ownerAddrPDto.RegId = regSuppForVehDto.RegID;
                                                ownerAddrPDto.LastUpdTs = DateTime.Now;
                                                ownerAddrPDto.LastUpdUserid = ((BaseSessionContext)irpSessionContext).UserId;
                                                ownerAddrPDto.WorkStationId = ((BaseSessionContext)irpSessionContext).WorkstationId;
                                                _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(ownerAddrPDto);

                                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", TransLog.VEHICLE, ownerAddrPDto.getString());
                                            }

                                            if (ownerAddrMDto != null)
                                            {
                                                // The M address is handled the same way as the P
                                                // address above.
                                                ownerAddrMDto.RegId = regSuppForVehDto.RegID;
                                                ownerAddrMDto.LastUpdTs = DateTime.Now;
                                                ownerAddrMDto.LastUpdUserid = ((BaseSessionContext)irpSessionContext).UserId;
                                                ownerAddrMDto.WorkStationId = ((BaseSessionContext)irpSessionContext).WorkstationId;
                                                _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(ownerAddrMDto);

                                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", TransLog.VEHICLE, ownerAddrMDto.getString());
                                            }

                                            //Insert current supp



                                            vehSuppOld = this._iSupplementQueryService.resetDocumentCollectionFlagForRenewal(vehSuppOld);

                                            // Last year's vehicle-supplement row, once its
                                            // document flags are reset, is reused as the new
                                            // current-year row: current expiry and supplement,
                                            // service type RWC, the new registrant id and the
                                            // session's transaction id converted to int.
                                            vehSuppOld.setFltExpCcYy(fleetExpCcYy);
                                            vehSuppOld.setFltExpMm(fleetExpMm);
                                            vehSuppOld.setSupNo(irpSessionContext.getSupplementNbr());
                                            vehSuppOld.setSrvcTransId(Convert.ToInt32(irpSessionContext.getTransectionId()));
                                            vehSuppOld.setSrvcTypeInd("RWC");
                                            vehSuppOld.setLastUpdUserId(((BaseSessionContext)irpSessionContext).getUserId());
                                            vehSuppOld.setLastUpdTs(currCreateTs);
                                            vehSuppOld.OfficeId = irpSessionContext.OfficeId;
                                            vehSuppOld.setVehSupEffDt(supplementDto.getSuppEffDate());
                                            vehSuppOld.setRegId(newRegId);
                                            // Temporary-authority, back-registration, county
                                            // weight, credit, county plate and deletion values are
                                            // cleared and the late-penalty flag set to N, so the
                                            // renewal row starts without them.
                                            vehSuppOld.setTmpAuthF("N");
                                            vehSuppOld.setTmpAuthDaysNbr(0);
                                            vehSuppOld.setBackMonthQ(0);
                                            vehSuppOld.setBackWgt(0);
                                            vehSuppOld.setCntyWgt(0);
                                            vehSuppOld.setCreditMm(0);
                                            vehSuppOld.setCntyPlateNbr("");
                                            vehSuppOld.setDelReasonInd("");
                                            vehSuppOld.setLatePenaltyFlag("N");
                                            // A new sticker is flagged Y except for an RWC
                                            // function on a trailer fleet, the same combination
                                            // that keeps the cab card date above.
                                            if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "RWC") && irpSessionContext.IsTrailerFleet)
                                                vehSuppOld.setNewStkrF("N");
                                            else
                                                vehSuppOld.setNewStkrF("Y");
                                            // Each listed override flag is set to N, the county,
                                            // inspection, parking and tax amounts to zero, and the
                                            // county plate expiry and number are cleared.
                                            vehSuppOld.setCntyUseTaxExempt("N");
                                            vehSuppOld.setPltFeeOvrrdF("N");
                                            vehSuppOld.setCabCardFeeOvrrdF("N");
                                            vehSuppOld.setTearFeeOvrrd("N");
                                            vehSuppOld.StickerFeeOverride = "N";
                                            vehSuppOld.setOverrideF("N");
                                            vehSuppOld.AdmF = "N";
                                            vehSuppOld.BaseJurCreditWaiveF = "N";
                                            vehSuppOld.InspectionFeeOvrrd = "N";
                                            vehSuppOld.ReInspectionFeeOvrrd = "N";
                                            vehSuppOld.LateInspectionFeeOvrrd = "N";
                                            vehSuppOld.CNTYCreditAmt = 0.0M;
                                            vehSuppOld.CountyCreditConsumedAmt = 0.0M;
                                            vehSuppOld.CntyStateAmt = 0.0M;
                                            vehSuppOld.CntyStateCreditAmt = 0.0M;
                                            vehSuppOld.CntyStateCreditConAmt = 0.0M;
                                            vehSuppOld.CntyFee = 0.0M;
                                            vehSuppOld.CntyPlateExpDT = DateTime.MinValue;
                                            vehSuppOld.CntyPlateNbr = string.Empty;
                                            vehSuppOld.InspectionFee = 0.0M;
                                            vehSuppOld.OriginalInspectionFee = 0.0M;
                                            vehSuppOld.ReInspectionFee = 0.0M;
                                            vehSuppOld.OriginalReInspectionFee = 0.0M;
                                            vehSuppOld.LateInspectionFee = 0.0M;
                                            vehSuppOld.OriginalLateInspectionFee = 0.0M;
                                            vehSuppOld.ParkingFee = 0.0M;
                                            vehSuppOld.TaxAdjAmount = 0.0M;
                                            vehSuppOld.WorkStationId = ((BaseSessionContext)irpSessionContext).WorkstationId;

                                            // Intrastate fleets drop mileage; other fleets keep
                                            // the mileage already on the reused row.
                                            if (irpSessionContext.IsIntrastateFleet)
                                            {
                                                vehSuppOld.Mileage = 0L;
                                                vehSuppOld.MileageType = string.Empty;
                                            }

                                            // FedVehDocumentForRenewal runs only when the
                                            // session's function is RWC, and before the insert, so
                                            // anything it sets on the row is saved with it.
                                            if (irpSessionContext.getIrpFunction().Equals("RWC", StringComparison.OrdinalIgnoreCase))
                                            {
                                                FedVehDocumentForRenewal(vehSuppOld, regSuppForVehDto, irpSessionContext.IsIntrastateFleet);
                                            }

                                            // This audit entry is written with an empty category,
                                            // while the registrant and owner-address entries use
                                            // TransLog.VEHICLE.
                                            _vehicleSupplementDao.insertVehicleSupplement(vehSuppOld);
                                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP, "I", "A", "", vehSuppOld.getString());

                                            // Fee rows are added only when the configured base
                                            // jurisdiction is DC, and they are keyed by
                                            // prevYearTransId rather than the session's current
                                            // transaction id.
                                            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                                            {
                                                FillandinsertVehSuppFee(vehSuppOld, irpSessionContext, prevYearTransId);
                                            }

                                            // The VIN comes from last year's vehicle record and
                                            // goes into the newly added list.
                                            isSuccess = true;
                                            vinSkipList2.Add(vehicleDto.VIN);

                                        }

                                    }

                                }
                            }
                            else if (StringUtil.equalsIgnoreCase(copyVeh.getVehStsInd(), "D"))
                            {
                                // This handles vehs added and deleted in Supp but not in Fleet (delete in supp is taken as data entry error since veh do not exist in PREV. year)
                                VehicleSupplementDto vehSupNbrCurrent = _vehicleSupplementDao.getVehicleSupplementDetails(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, (short)0, copyVeh.getVehId());
                                // With no prior-year supplement that is not open, the values read from
                                // last year's row below are blank: reason DEL and no deletion date.
                                VehicleSupplementDto vehSupOld = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbrSuppNotOpen(accountNumber, fleetNumber, irpSessionContext.getOldFleetExpCcYy(),
                                     irpSessionContext.getOldFleetExpMm(), copyVeh.getVehId()) ?? new VehicleSupplementDto();
                                // A status D prior-year vehicle is handled only when a
                                // current-year row exists under supplement number 0 and its
                                // service type is not DEV; otherwise nothing is done for it.
                                if (vehSupNbrCurrent != null && !StringUtil.equalsIgnoreCaseOr(vehSupNbrCurrent.getSrvcTypeInd(), new string[] { "DEV" }))
                                {
                                    VehicleDto vehicleDto = _vehicleDao.fetchVehicleDetails(vehSupNbrCurrent.getVehId(), vehSupNbrCurrent.getSeqNo());
                                    RegistrantDto regSuppForVehDto = _registrantDao.fetchRegistrantDetails(vehSupNbrCurrent.getRegId());

                                    // A current row with service type CVF gets IRPVEH200 with its
                                    // VIN and unit and is skipped, left unchanged.
                                    if (StringUtil.equalsIgnoreCase(vehSupNbrCurrent.getSrvcTypeInd(), "CVF"))
                                    {
                                        errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH200), vehicleDto.getVin(), regSuppForVehDto.getUnitNo())));
                                        continue;
                                    }

                                    //Save register

                                    regSuppForVehDto.setLastUpdTs(DateTime.Now);
                                    // The current registrant is changed only in memory: status,
                                    // legal weight, tax id type, temporary authority and each
                                    // issue, effective and shipment date are cleared, and it is
                                    // handed to devSupplementForRenewal instead of being saved
                                    // here.
                                    regSuppForVehDto.setLastUpdUserId(((BaseSessionContext)irpSessionContext).getUserId());
                                    regSuppForVehDto.OfficeId = irpSessionContext.OfficeId;
                                    regSuppForVehDto.setRegSttsCd("");
                                    regSuppForVehDto.setLegalWgtQ(0);
                                    regSuppForVehDto.setTaxIdType("");
                                    regSuppForVehDto.setTmpAuthNbr("");
                                    regSuppForVehDto.setRegIssDt(DateTime.MinValue);
                                    regSuppForVehDto.setRegEffDt(DateTime.MinValue);
                                    regSuppForVehDto.setTmpAuthIssDt(DateTime.MinValue);
                                    regSuppForVehDto.setTmpAuthEffDt(DateTime.MinValue);
                                    regSuppForVehDto.setTmpAuthExpDt(DateTime.MinValue);
                                    regSuppForVehDto.setCabCardIssDt(DateTime.MinValue);
                                    regSuppForVehDto.setShipmentDt(DateTime.MinValue);
                                    regSuppForVehDto.WorkstationId = ((BaseSessionContext)irpSessionContext).WorkstationId;

                                    vehSupNbrCurrent.WorkStationId = ((BaseSessionContext)irpSessionContext).WorkstationId;

                                    vehSupNbrCurrent.setVehicleSrvcTs(DateTime.Now);
                                    vehSupNbrCurrent.setLastUpdTs(DateTime.Now);
                                    vehSupNbrCurrent.setLastUpdUserId(((BaseSessionContext)irpSessionContext).getUserId());
                                    vehSupNbrCurrent.OfficeId = irpSessionContext.OfficeId;
                                    vehSupNbrCurrent.setCabCardReturnF("");
                                    vehSupNbrCurrent.setAdmF("");

                                    // Plate returned is Y when the registrant's plate number is
                                    // not blank after trimming; otherwise last year's flag is
                                    // copied.
                                    if (regSuppForVehDto.getPlateNbr().Trim() != "")
                                    {
                                        vehSupNbrCurrent.setPlateReturnedF("Y");
                                    }
                                    else
                                    {
                                        vehSupNbrCurrent.setPlateReturnedF(vehSupOld.getPlateReturnedF());
                                    }

                                    // Transfer, plate, sticker, mainframe, county plate and
                                    // service type fields are emptied before the deletion values
                                    // are set.
                                    vehSupNbrCurrent.setTfrPlateType("");
                                    vehSupNbrCurrent.setTfrPlateCcYy("");
                                    vehSupNbrCurrent.setTfrFrmFleetCcYy(0);
                                    vehSupNbrCurrent.setTfrFrmFleetMm(0);
                                    vehSupNbrCurrent.setNewPlateF("N");
                                    vehSupNbrCurrent.setNewStkrF("");
                                    vehSupNbrCurrent.setMfrmUpdtF("");
                                    vehSupNbrCurrent.setMfrmPayId("");
                                    vehSupNbrCurrent.setOldMfrmPayId("");
                                    vehSupNbrCurrent.setDistinctiveTagF("");
                                    vehSupNbrCurrent.setWgtIncrsF("");
                                    vehSupNbrCurrent.setVehUsedF("");
                                    vehSupNbrCurrent.setTfr180DayF("");
                                    vehSupNbrCurrent.setTfrPlateNbr("");
                                    vehSupNbrCurrent.setTfrFrmAcNbr(0);
                                    vehSupNbrCurrent.setTfrFrmFleetNbr(0);
                                    vehSupNbrCurrent.setTfrFrmSupNbr(0);
                                    vehSupNbrCurrent.setCntyPlateType("");
                                    vehSupNbrCurrent.setSrvcTypeInd("");
                                    // Deletion reason: last year's DEL or INA is kept, and any
                                    // other value including blank becomes DEL; the comparison is
                                    // exact and case-sensitive, so "ina" or " INA" also becomes
                                    // DEL.
                                    if (vehSupOld.getDelReasonInd() == "DEL")
                                    {
                                        vehSupNbrCurrent.setDelReasonInd(vehSupOld.getDelReasonInd());
                                    }
                                    else if (vehSupOld.getDelReasonInd() == "INA")
                                    {
                                        vehSupNbrCurrent.setDelReasonInd(vehSupOld.getDelReasonInd());
                                    }
                                    else
                                    {
                                        vehSupNbrCurrent.setDelReasonInd("DEL");
                                    }

                                    // Intrastate fleets drop mileage on the deleted row as well.
                                    if (irpSessionContext.IsIntrastateFleet)
                                    {
                                        vehSupNbrCurrent.Mileage = 0L;
                                        vehSupNbrCurrent.MileageType = string.Empty;
                                    }

                                    // Effective date and creation time are set to now, while the
                                    // deletion date is last year's; the row moves to the current
                                    // expiry year and its supplement number changes from the 0 it
                                    // was read with to supplementNumber.
                                    vehSupNbrCurrent.setVehSupEffDt(DateTime.Now);
                                    vehSupNbrCurrent.setDelDt(vehSupOld.getDelDt());
                                    vehSupNbrCurrent.setCreateTs(DateTime.Now);
                                    vehSupNbrCurrent.setCreateUserId(((BaseSessionContext)irpSessionContext).getUserId());
                                    vehSupNbrCurrent.setComments("");
                                    vehSupNbrCurrent.setFltExpCcYy(fleetExpCcYy);
                                    vehSupNbrCurrent.setSupNo(supplementNumber);
                                    vehSupNbrCurrent.setCabCardPrintf("");

                                    vehSupNbrCurrent.setTmpAuthF("N");
                                    vehSupNbrCurrent.setOtherDocF("");
                                    vehSupNbrCurrent.setCntyPlateNbr("");
                                    vehSupNbrCurrent.setCntyWgt(0);
                                    vehSupNbrCurrent.setCreditMm(0);
                                    vehSupNbrCurrent.setBackMonthQ(0);
                                    // The back-registration expiry is taken from last year's row,
                                    // while back months and back weight are zeroed.
                                    vehSupNbrCurrent.setBackRegExpCcYyMm(vehSupOld.getBackRegExpCcYyMm());
                                    vehSupNbrCurrent.setBackWgt(0);
                                    vehSupNbrCurrent.setLatePenaltyFlag("N");


                                    // Replaces the empty VehUsedF set above, so the row carries
                                    // last year's value.
                                    vehSupNbrCurrent.setVehUsedF(vehSupOld.VehUsedF);
                                    // Changes the caller's session: transaction id 0 and code DEV
                                    // remain set after this vehicle, so later vehicles in this
                                    // loop, including additions logging their inserts, and the
                                    // caller read these values.
                                    irpSessionContext.setTransectionId(0);
                                    irpSessionContext.setVehSupp("DEV");


                                    // devSupplementForRenewal receives the shared errors
                                    // collection; the vehicle counts as a success whenever the
                                    // call returns without throwing.
                                    devSupplementForRenewal(irpSessionContext, vehicleDto, regSuppForVehDto, vehSupNbrCurrent, remoteHostAddress, errors);

                                    isSuccess = true;

                                    // The VIN goes into the deleted list reported as IRPVEH422.
                                    vinSkipList.Add(vehicleDto.VIN);
                                }

                            }
                        }

                    }

                    // Reached only when neither pass threw; errors recorded along the way do not
                    // stop the commit.
                    scope.Complete();

                }
                    // Messages are added after the scope is disposed. Any success adds IRPVEH170,
                    // then one message per non-empty VIN list with its VINs comma-separated, in
                    // the order added, rebuilt, deleted; two added vehicles and no others, for
                    // example, give IRPVEH170 followed by IRPVEH423 naming both VINs.
                    if (isSuccess)
                    {
                        errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH170), false));

                        if (vinSkipList2.Count() > 0)
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH423, StringUtil.getCommaSeparatedStringFromList(vinSkipList2)));
                        }

                        if(vinSkipList1.Count()> 0)
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH421, StringUtil.getCommaSeparatedStringFromList(vinSkipList1)));

                        }

                        if (vinSkipList.Count() > 0 )
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH422, StringUtil.getCommaSeparatedStringFromList(vinSkipList)));

                        }


                    }
                else
                {
                    // When no vehicle was copied or deleted in either pass, IRPVEH171 is added
                    // after any IRPVEH199 or IRPVEH200 entries already recorded.
                    errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH171)));
                }
                  
            }
            catch (Exception irpe)
            {
                // Any exception, including one from a helper, is logged as fatal and rethrown with
                // the original as inner exception; by this point the scope has been disposed
                // without Complete, so the transaction rolls back.
                logger.fatal("Exception occured in VehicleCommandService.copyVehicleFromPrevYear()-" + irpe);
                throw new Exception("Exception @ VehicleCommandService.copyVehicleFromPrevYear() @ " + irpe.Message, irpe);
            }

            // The same collection carries per-vehicle errors and the closing messages, so callers
            // read both from one result.
            return errors;
        }
        }
    }
