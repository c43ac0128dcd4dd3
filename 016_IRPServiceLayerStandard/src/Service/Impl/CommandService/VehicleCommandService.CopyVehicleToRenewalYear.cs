/*
 * Copies a fleet's active vehicles from the previous registration year's supplement into the
 * renewal-year supplement, and keeps a vehicle's document links in step with a submitted list.
 * copyVehicleToRenewalYear reads the account, fleet and supplement keys for both years from the
 * SessionContext. Inside one transaction it copies, for each qualifying vehicle, a registrant row,
 * its owner address rows and a vehicle supplement row, resetting fees, credits and issuance dates.
 * Both insertUpdateDocuments overloads match incoming document links to stored ones by document
 * type: they update matches, insert new types, and delete stored types missing from the incoming
 * list. Every write is followed or preceded by a transaction log entry through the shared
 * _irpTransLog, keyed by the session's transaction id.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class VehicleCommandService : IVehicleCommandService
    {
        /// <summary>
        /// Returns an AppErrors that holds one informational message listing the copied VINs when
        /// at least one vehicle was copied, and is otherwise empty. isSuppCreatedInRenYear is only
        /// ever set to true here, never to false, so the caller's value survives a call that copies
        /// nothing.
        /// </summary>
        public AppErrors copyVehicleToRenewalYear(SessionContext irpSessionContext, ref bool isSuppCreatedInRenYear, string remoteHostAddress)
        {
            // These keys identify the renewal year and its current supplement; the previous year's
            // keys are read separately from the getOld… session getters wherever old rows are
            // looked up.
            int accountNbr = Convert.ToInt32(irpSessionContext.getAccountNumber());
            short flNbr = irpSessionContext.getFleetNumber();
            short flExpCcyy = irpSessionContext.getFleetExpCcYy();
            short flExpMm = irpSessionContext.getFleetExpMm();
            short supNbr = irpSessionContext.getSupplementNbr();
            // Set once any vehicle row is inserted; the closing message needs both this flag and a
            // non-empty VIN list.
            bool isSucess = false;
            List<string> listVin = new List<string>();
            AppErrors appErrors = new AppErrors();
            // ReadCommitted isolation, with a timeout of the configured number of minutes:
            // TimeSpan(0, n, 0) is hours, minutes, seconds, so a setting of 5 gives five minutes.
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

            try
            {
                // Required joins an ambient transaction if the caller has one, otherwise it starts
                // one. All inserts, log rows and the activity log commit only if Complete is
                // reached; an exception leaves the scope uncompleted and rolls everything back.
                using (TransactionScope trxScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    // Only the effective date of this renewal-year supplement is used, as the
                    // effective date of each copied vehicle supplement.
                    SupplementDto supplementDto = _supplementDao.getSupplement(accountNbr, flNbr, flExpCcyy, flExpMm, supNbr);
                    // The transaction id is reset to 0 before any log entry is written; every log
                    // call and the copied row's service transaction id read it back from the
                    // session.
                    irpSessionContext.setTransectionId(0);
                    // Lists the vehicle supplements of the old year and old supplement number,
                    // filtered to the current IRP function as the single service type.
                    List<VehicleSupplementDto> vehSuppDtoList = _vehicleSupplementDao.fetchVehicleSuppDetails(accountNbr, flNbr, irpSessionContext.getOldFleetExpCcYy(), irpSessionContext.getOldFleetExpMm(), irpSessionContext.getOldSupplementNbr(), new string[] {irpSessionContext.IrpFunction});
                    foreach (VehicleSupplementDto vehicleSupp in vehSuppDtoList)
                    {
                        // The vehicle's fleet record in the old year; a vehicle with no such
                        // record is skipped.
                        FleetVehicleDto fleetVehicleDto = _fleetVehicleDao.get(accountNbr, flNbr, irpSessionContext.getOldFleetExpCcYy(), irpSessionContext.getOldFleetExpMm(), vehicleSupp.getVehId());
                        if (fleetVehicleDto != null)
                        {
                            // Only vehicles whose status indicator is "A" (case-insensitive) are
                            // copied.
                            if (StringUtil.equalsIgnoreCase(fleetVehicleDto.getVehStsInd(), "A"))
                            {
                                // If the vehicle already has a supplement row in the renewal year,
                                // it is skipped. Calling the method again therefore does not copy
                                // the same vehicle twice.
                                VehicleSupplementDto vehSuppwithMaxSupNbr = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbr(accountNbr, flNbr, flExpCcyy, flExpMm, vehicleSupp.getVehId());
                                if (vehSuppwithMaxSupNbr == null)
                                {
                                    // The row that is copied comes from this old-year lookup, not
                                    // from vehicleSupp itself; when the lookup returns null, the
                                    // vehicle is skipped.
                                    VehicleSupplementDto vehSuppwithMaxSupNbrSuppNotOpen = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbrSuppNotOpen(accountNbr, flNbr, irpSessionContext.getOldFleetExpCcYy(), irpSessionContext.getOldFleetExpMm(), vehicleSupp.getVehId());
                                    if (vehSuppwithMaxSupNbrSuppNotOpen != null)
                                    {
                                        // Used only for its VIN, which is added to the success
                                        // message.
                                        VehicleDto vehicleDto = _vehicleDao.fetchVehicleDetails(vehSuppwithMaxSupNbrSuppNotOpen.getVehId(), vehSuppwithMaxSupNbrSuppNotOpen.getSeqNo());
                                        RegistrantDto registrantDto = null;
                                        McsIrRegOwnerAddrDto _Paddr = null;
                                        McsIrRegOwnerAddrDto _Maddr = null;
                                        // A missing registrant skips the vehicle before anything
                                        // is inserted for it, so no partial copy is left for that
                                        // vehicle.
                                        registrantDto = _registrantDao.fetchRegistrantDetails(vehSuppwithMaxSupNbrSuppNotOpen.RegId);
                                        if (registrantDto == null)
                                        {
                                            continue;
                                        }
                                        if (registrantDto != null)
                                        {
                                            // Both owner address rows are fetched by their type
                                            // codes under the old registrant id. They must be read
                                            // before the registrant's id is replaced with the new
                                            // one below.
                                            _Paddr = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P", registrantDto.getRegId());
                                            _Maddr = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M", registrantDto.getRegId());
                                        }
                                        // A new id from the registrant DAO. It is written to the
                                        // copied registrant, to both copied addresses, and to the
                                        // copied vehicle supplement, which links the new rows
                                        // together.
                                        int newRegId = _registrantDao.getRegId();
                                        // Re-keys the registrant copy to the renewal year, the
                                        // current supplement and the vehicle, and stamps the
                                        // current user, office and time.
                                        registrantDto.setFltExpCcYy(irpSessionContext.getFleetExpCcYy());
                                        registrantDto.setFltExpMm(irpSessionContext.getFleetExpMm());
                                        registrantDto.setRegId(newRegId);
                                        registrantDto.setSupNo(irpSessionContext.getSupplementNbr());
                                        registrantDto.setVehId(vehSuppwithMaxSupNbrSuppNotOpen.VehID);
                                        registrantDto.setLastUpdUserId(irpSessionContext.getUserId());
                                        registrantDto.setLastUpdTs(System.DateTime.Now);
                                        registrantDto.OfficeId = irpSessionContext.OfficeId;
                                        // The temporary authority, registration and cab card dates
                                        // are cleared to DateTime.MinValue and the temporary
                                        // authority number is emptied, so the copy starts with
                                        // none of the old year's issuance values.
                                        registrantDto.setTmpAuthEffDt(DateTime.MinValue);
                                        registrantDto.setTmpAuthExpDt(DateTime.MinValue);
                                        registrantDto.setTmpAuthIssDt(DateTime.MinValue);
                                        registrantDto.setTmpAuthNbr(string.Empty);
                                        registrantDto.setRegEffDt(DateTime.MinValue);
                                        registrantDto.setRegIssDt(DateTime.MinValue);
                                        registrantDto.setCabCardIssDt(DateTime.MinValue);
                                        registrantDto.GATitleInd = "N";
                                        registrantDto.WorkstationId = irpSessionContext.WorkstationId;
                                        // The log entry is written after the insert, so it records
                                        // the row with its new id.
                                        _registrantDao.insertRegistrant(registrantDto);
                                        _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG, "I", "A", TransLog.VEHICLE, registrantDto.getString());

                                        // Each address is copied only if the old registrant had
                                        // one. It is re-pointed at the new registrant id and
                                        // restamped before insert.
                                        if (_Paddr != null)
                                        {
                                            _Paddr.RegId = registrantDto.RegID;
                                            _Paddr.LastUpdTs = DateTime.Now;
                                            _Paddr.LastUpdUserid = irpSessionContext.UserId;
                                            _Paddr.WorkStationId = irpSessionContext.WorkstationId;
                                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(_Paddr);
                                            _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", TransLog.VEHICLE, _Paddr.getString());
                                        }
                                        if (_Maddr != null)
                                        {
                                            _Maddr.RegId = registrantDto.RegID;
                                            _Maddr.LastUpdTs = DateTime.Now;
                                            _Maddr.LastUpdUserid = irpSessionContext.UserId;
                                            _Maddr.WorkStationId = irpSessionContext.WorkstationId;
                                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(_Maddr);
                                            _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", TransLog.VEHICLE, _Maddr.getString());
                                        }

                                        // A new-plate flag of "A" becomes "N"; any other value is
                                        // kept. For example, "A" gives "N" and "Y" stays "Y".
                                        vehSuppwithMaxSupNbrSuppNotOpen.NewPlateF = vehSuppwithMaxSupNbrSuppNotOpen.NewPlateF.Equals("A") ? "N" : vehSuppwithMaxSupNbrSuppNotOpen.NewPlateF;
                                        // The copy is marked as using an existing plate, taken
                                        // from the plate number on the copied registrant.
                                        vehSuppwithMaxSupNbrSuppNotOpen.ExistingPlateF = "Y";
                                        vehSuppwithMaxSupNbrSuppNotOpen.ExistingPlateNbr = registrantDto.PlateNbr;
                                        // Moves the row into the renewal year and current
                                        // supplement, tags it with this call's transaction id and
                                        // IRP function, and links it to the new registrant.
                                        vehSuppwithMaxSupNbrSuppNotOpen.setFltExpCcYy(flExpCcyy);
                                        vehSuppwithMaxSupNbrSuppNotOpen.setFltExpMm(flExpMm);
                                        vehSuppwithMaxSupNbrSuppNotOpen.setSupNo(irpSessionContext.getSupplementNbr());
                                        vehSuppwithMaxSupNbrSuppNotOpen.setSrvcTransId(Convert.ToInt32(irpSessionContext.getTransectionId()));
                                        vehSuppwithMaxSupNbrSuppNotOpen.setSrvcTypeInd(irpSessionContext.IrpFunction);
                                        vehSuppwithMaxSupNbrSuppNotOpen.setLastUpdUserId(irpSessionContext.getUserId());
                                        vehSuppwithMaxSupNbrSuppNotOpen.setLastUpdTs(DateTime.Now);
                                        vehSuppwithMaxSupNbrSuppNotOpen.OfficeId = irpSessionContext.OfficeId;
                                        vehSuppwithMaxSupNbrSuppNotOpen.setVehSupEffDt(supplementDto.getSuppEffDate());
                                        vehSuppwithMaxSupNbrSuppNotOpen.setRegId(newRegId);
                                        // From here the copy's temporary authority, back-month,
                                        // weight, credit, county and fee values are reset: counts
                                        // and amounts to 0, override and penalty flags to "N", and
                                        // dates to DateTime.MinValue. No fee or credit carries
                                        // over from the old year.
                                        vehSuppwithMaxSupNbrSuppNotOpen.setTmpAuthF("N");
                                        vehSuppwithMaxSupNbrSuppNotOpen.setTmpAuthDaysNbr(0);
                                        vehSuppwithMaxSupNbrSuppNotOpen.setBackMonthQ(0);
                                        vehSuppwithMaxSupNbrSuppNotOpen.setBackWgt(0);
                                        vehSuppwithMaxSupNbrSuppNotOpen.setCntyWgt(0);
                                        vehSuppwithMaxSupNbrSuppNotOpen.setCreditMm(0);
                                        vehSuppwithMaxSupNbrSuppNotOpen.setCntyPlateNbr(string.Empty);
                                        vehSuppwithMaxSupNbrSuppNotOpen.setDelReasonInd(string.Empty);
                                        vehSuppwithMaxSupNbrSuppNotOpen.setLatePenaltyFlag("N");
                                        vehSuppwithMaxSupNbrSuppNotOpen.setTrlFeeInvDate(DateTime.MinValue);
                                        vehSuppwithMaxSupNbrSuppNotOpen.setCntyUseTaxExempt("N");
                                        vehSuppwithMaxSupNbrSuppNotOpen.setPltFeeOvrrdF("N");
                                        vehSuppwithMaxSupNbrSuppNotOpen.setCabCardFeeOvrrdF("N");
                                        vehSuppwithMaxSupNbrSuppNotOpen.setTearFeeOvrrd("N");
                                        vehSuppwithMaxSupNbrSuppNotOpen.StickerFeeOverride = "N";
                                        vehSuppwithMaxSupNbrSuppNotOpen.setOverrideF("N");
                                        vehSuppwithMaxSupNbrSuppNotOpen.AdmF = "N";
                                        vehSuppwithMaxSupNbrSuppNotOpen.BaseJurCreditWaiveF = "N";
                                        vehSuppwithMaxSupNbrSuppNotOpen.InspectionFeeOvrrd = "N";
                                        vehSuppwithMaxSupNbrSuppNotOpen.ReInspectionFeeOvrrd = "N";
                                        vehSuppwithMaxSupNbrSuppNotOpen.LateInspectionFeeOvrrd = "N";
                                        vehSuppwithMaxSupNbrSuppNotOpen.CNTYCreditAmt = 0;
                                        vehSuppwithMaxSupNbrSuppNotOpen.CountyCreditConsumedAmt = 0;
                                        vehSuppwithMaxSupNbrSuppNotOpen.CntyStateAmt = 0;
                                        vehSuppwithMaxSupNbrSuppNotOpen.CntyStateCreditAmt = 0;
                                        vehSuppwithMaxSupNbrSuppNotOpen.CntyStateCreditConAmt = 0;
                                        vehSuppwithMaxSupNbrSuppNotOpen.CntyFee = 0;
                                        vehSuppwithMaxSupNbrSuppNotOpen.CntyPlateExpDT = DateTime.MinValue;
                                        vehSuppwithMaxSupNbrSuppNotOpen.CntyPlateNbr = string.Empty;
                                        vehSuppwithMaxSupNbrSuppNotOpen.InspectionFee = 0;
                                        vehSuppwithMaxSupNbrSuppNotOpen.OriginalInspectionFee = 0;
                                        vehSuppwithMaxSupNbrSuppNotOpen.ReInspectionFee = 0;
                                        vehSuppwithMaxSupNbrSuppNotOpen.OriginalReInspectionFee = 0;
                                        vehSuppwithMaxSupNbrSuppNotOpen.LateInspectionFee = 0;
                                        vehSuppwithMaxSupNbrSuppNotOpen.OriginalLateInspectionFee = 0;
                                        vehSuppwithMaxSupNbrSuppNotOpen.ParkingFee = 0;
                                        vehSuppwithMaxSupNbrSuppNotOpen.TaxAdjAmount = 0;

                                        vehSuppwithMaxSupNbrSuppNotOpen.WorkStationId = irpSessionContext.WorkstationId;
                                        // Unlike the registrant and address entries, this log
                                        // entry is written with TransLog.BLANK rather than
                                        // TransLog.VEHICLE.
                                        _vehicleSupplementDao.insertVehicleSupplement(vehSuppwithMaxSupNbrSuppNotOpen);
                                        _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP, "I", "A", TransLog.BLANK, vehSuppwithMaxSupNbrSuppNotOpen.getString());

                                        // Only vehicles that reached the insert are listed, in the
                                        // order the old-year supplements were returned.
                                        isSucess = true;
                                        listVin.Add(vehicleDto.VIN);
                                    }
                                }
                            }
                        }
                    }
                    // Written once per call inside the transaction, whether or not any vehicle was
                    // copied, so it commits or rolls back with the copies.
                    _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.UserId,
                                              irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), irpSessionContext.IPAddress, "UPDATE FROM PREVIOUS YEAR", irpSessionContext.AccountNumber, irpSessionContext.FleetNumber,
                                                 irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm, irpSessionContext.SupplementNbr, 0, "", irpSessionContext);
                    
                    // Without this call, disposing the scope rolls back every insert made above.
                    trxScope.Complete();
                }

                // The message is added only after the scope has been disposed, so it is never
                // returned for a rolled-back copy.
                if (isSucess && listVin.Count > 0)
                {
                    isSuppCreatedInRenYear = true;
                    // Builds the IRPCRED40 message from the IRP function and the VINs joined by
                    // commas; two copied vehicles give one message naming both VINs.
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPCRED40, irpSessionContext.IrpFunction,
                                                    StringUtil.getCommaSeparatedStringFromList(listVin)));
                }

            }
            catch (Exception ex)
            {
                // The error is logged and rethrown wrapped, keeping the original as the inner
                // exception; the transaction has already rolled back by this point.
                logger.fatal("Exception occured in VehicleCommandService.copyVehicleToRenewalYear()-" + ex);
                throw new Exception("Exception @ VehicleCommandService.copyVehicleToRenewalYear() @ " + ex.Message, ex);
            }

            return appErrors;
        }

        /// <summary>
        /// Syncs the document links of one vehicle in the session's fleet year and supplement with
        /// the given lists, matching by document type with case ignored. No transaction scope is
        /// opened here, so the writes run in whatever ambient transaction the caller holds.
        /// </summary>
        public void insertUpdateDocuments(List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos, List<McsDocumentDto> mcsDocumentDtos,
            SessionContext context,int vehId)
        {
            IrpTransLog irpTransLog = _irpTransLog;
            logger.info("Entering VehicleCommandService.insertUpdateDocuments()");

            try
            {
                // Stored links are always read with the module name "VEH" in this overload.
                List<McsDocumentRelIrpDto> oldMcsDocumentRelIrpDtos = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithVehId(context.AccountNumber, context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr(), vehId, "VEH");

                // For each incoming link, only the first stored link of the same type is used. The
                // incoming link takes that stored link's document number, and the update is logged
                // with a before image and an after image.
                foreach (McsDocumentRelIrpDto newDto in mcsDocumentRelIrpDtos)
                {
                    bool isDocTypeExists = false;

                    foreach (McsDocumentRelIrpDto oldDto in oldMcsDocumentRelIrpDtos)
                    {
                        if (StringUtil.equalsIgnoreCase(oldDto.DocType, newDto.DocType))
                        {
                            isDocTypeExists = true;
                            newDto.DocNbr = oldDto.DocNbr;
                            irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "U", "B", TransLog.VEHICLE, oldDto.getString());
                            _mcsDocumentRelIrpDao.updateMcsDocumentRelIrpDto(newDto);
                            irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "U", "A", TransLog.VEHICLE, newDto.getString());
                            break;
                        }
                    }

                    // The first document of the same type takes the link's number. It is updated
                    // only when a stored document exists under that number; otherwise nothing is
                    // written for it here.
                    foreach (McsDocumentDto dto in mcsDocumentDtos)
                    {
                        if (StringUtil.equalsIgnoreCase(dto.DocType, newDto.DocType))
                        {
                            dto.DocNbr = newDto.DocNbr;
                            McsDocumentDto mcsDocumentDtoBefore = _mcsDocumentDao.getMcsDocumentDto(newDto.DocNbr);
                            if (mcsDocumentDtoBefore != null)
                            {
                                irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U", "B", TransLog.VEHICLE, mcsDocumentDtoBefore.getString());
                                _mcsDocumentDao.updateMcsDocumentDto(dto);
                                irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U", "A", TransLog.VEHICLE, dto.getString());
                                logger.info("McsDocumentDtoBefore : " + mcsDocumentDtoBefore.getString() + " ,McsDocumentDtoAfter : " + dto.getString());
                            }
                            break;
                        }
                    }


                    // For a type with no stored link, the document is found by number, compared as
                    // strings, rather than by type. The loop above has already given the same-type
                    // document the link's number, so that document matches unless an earlier one
                    // holds the same number.
                    if (!isDocTypeExists)
                    {
                        foreach (McsDocumentDto dto in mcsDocumentDtos)
                        {
                            if (StringUtil.equalsIgnoreCase(dto.DocNbr.ToString(), newDto.DocNbr.ToString()))
                            {
                                // The number is set to 0 before the insert. The link then takes
                                // whatever number the document object holds after the insert, and
                                // its supplement number comes from the session.
                                dto.DocNbr = 0;
                                _mcsDocumentDao.insertMcsDocumentDto(dto);
                                irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "I", "A", TransLog.VEHICLE, dto.getString());

                                logger.info("McsDocumentDto insert : " + dto.getString());
                                newDto.DocNbr = dto.DocNbr;
                                newDto.SupNbr = context.SupplementNbr;
                                _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(newDto);
                                irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "I", "A", TransLog.VEHICLE, newDto.getString());
                                break;
                            }
                        }

                    }


                }

                // A stored link whose type is absent from the incoming list is removed. Its link
                // row is logged and deleted first, then its document is fetched through the query
                // service, logged and deleted. Deletes are logged with a before image only.
                foreach (McsDocumentRelIrpDto oldDto in oldMcsDocumentRelIrpDtos)
                {
                    bool isDocTypeExists = false;

                    foreach (McsDocumentRelIrpDto newDto in mcsDocumentRelIrpDtos)
                    {
                        if (StringUtil.equalsIgnoreCase(oldDto.DocType, newDto.DocType))
                        {
                            isDocTypeExists = true;
                            break;
                        }
                    }
                    if (!isDocTypeExists)
                    {
                        McsDocumentRelIrpDto mcsDocumentRelIrpDto =
                            _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDto(oldDto.DocNbr);
                        irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "D", "B", TransLog.VEHICLE, mcsDocumentRelIrpDto.getString());
                        _mcsDocumentRelIrpDao.deleteMcsDocumentRelIrpDto(oldDto.DocNbr);

                        McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(oldDto.DocNbr);
                        irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "D", "B", TransLog.VEHICLE, mcsDocumentDto.getString());
                        _mcsDocumentDao.deleteMcsDocumentDto(oldDto.DocNbr);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleCommandService.insertUpdateDocuments():" + ex);
                throw new Exception("Exception in VehicleCommandService.insertUpdateDocuments():" + ex.Message, ex);
            }


            logger.info("Exiting VehicleCommandService.insertUpdateDocuments()");

        }
        

        /// <summary>
        /// Builds document and link objects from the view objects, optionally asks the document
        /// service for a scan URL, and then syncs the links the same way as the other overload. In
        /// this overload the module name is chosen from the IRP function and the vehicle supplement
        /// type.
        /// </summary>
        public void insertUpdateDocuments(List<DocumentsVo> allDocuments, SessionContext context, int vehId, string scanDocumentsNowOrLater = null)
        {
            IrpTransLog irpTransLog = _irpTransLog;
            logger.info("Entering VehicleCommandService.insertUpdateDocuments()");
            List<McsDocumentDto> mcsDocumentDtoList = new List<McsDocumentDto>();
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = new List<McsDocumentRelIrpDto>();
            try
            {
                //Get URL for documents scan either now or later
                string scanUrl = "";
                // The scan URL step runs only for a non-empty list. A scanDocumentsNowOrLater
                // value of "Y" or "L", case ignored, requests a URL.
                if (allDocuments != null && allDocuments.Count > 0)
                {
                    if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, "Y", "L"))//To generate url
                    {
                        // The fleet's TIN, USDOT number and registrant name, plus the module name,
                        // are placed on the session before the URL call, which receives the
                        // session as its context.
                        FleetDto fleetDtoForDocuments = _iFleetQueryService.fetchFleetDto(Convert.ToInt32(context.getAccountNumber()), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm());
                        context.Tin = fleetDtoForDocuments.TinNbr;
                        context.UsdotNo = fleetDtoForDocuments.UsdotNbr;
                        context.RegistrantName = fleetDtoForDocuments.RegistrantName;
                        context.ModuleName = "VEHICLE";
                        // Errors from the URL service are collected on the session's AppErrors,
                        // not thrown. allDocuments is passed by ref, so the loop below iterates
                        // whatever list the call leaves in the variable.
                        context.AppErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(context, "IRP", "", "", out scanUrl, ref allDocuments));
                    }
                    // Only "Y" stores the URL for opening. For "L" a URL may still be requested,
                    // but it is not stored here.
                    if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, "Y") && StringUtil.isNotBlank(scanUrl))//To scan now
                    {
                        context.OpenDMSUrl = scanUrl;
                    }
                }
                foreach (DocumentsVo allDoc in allDocuments)
                {
                    // Each view object becomes one document and one link, both stamped with the
                    // session's account, office, user and current time.
                    McsDocumentDto mcsDocumentDto = convertDocumentvoToMcsDocumentDto(allDoc,
                        context.IsInternal);
                    mcsDocumentDto.AccountNbr = context.AccountNumber;
                    mcsDocumentDto.ApplicationType = "IRP";
                    mcsDocumentDto.LastUpdTs = DateTime.Now;
                    mcsDocumentDto.OfficeId = context.OfficeId;
                    mcsDocumentDto.LastUpdUserid = context.UserId;
                    mcsDocumentDto.WorkStationId = context.WorkstationId;
                    mcsDocumentDtoList.Add(mcsDocumentDto);

                    McsDocumentRelIrpDto mcsDocumentRelIrpDto = convertDocumentVotoMcsDocumentRelIrp(allDoc);
                    mcsDocumentRelIrpDto.AccountNbr = context.AccountNumber;
                    mcsDocumentRelIrpDto.FlExpCcyy = context.getFleetExpCcYy();
                    mcsDocumentRelIrpDto.FlExpMm = context.getFleetExpMm();
                    mcsDocumentRelIrpDto.FlNbr = context.getFleetNumber();
                    mcsDocumentRelIrpDto.LastUpdTs = DateTime.Now;
                    mcsDocumentRelIrpDto.OfficeId = context.OfficeId;
                    mcsDocumentRelIrpDto.LastUpdUserid = context.UserId;
                    mcsDocumentRelIrpDto.VehId = vehId;
                    // The module is "DEV" when the function is DEV, or RWC or CMB on a DEV vehicle
                    // supplement, and "RTG" for RTG; anything else gives "VEH". For example, CMB
                    // with VehSupp "DEV" gives "DEV", while CMB with a null VehSupp gives "VEH".
                    // Only the RWC comparison ignores case.
                    if (context.IrpFunction.Equals("DEV")
                        || (context.VehSupp != null && context.VehSupp.Equals("DEV")
                        && StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "RWC")))
                    {
                        mcsDocumentRelIrpDto.ModuleName = "DEV";
                    }
                    else if (context.IrpFunction.Equals("RTG"))
                    {
                        mcsDocumentRelIrpDto.ModuleName = "RTG";
                    }
                    else if (context.IrpFunction.Equals("CMB")
                    && (context.VehSupp != null && context.VehSupp.Equals("DEV")))
                    {
                        mcsDocumentRelIrpDto.ModuleName = "DEV";
                    }
                    else
                    {
                        mcsDocumentRelIrpDto.ModuleName = "VEH";
                    }

                    mcsDocumentRelIrpDto.SupNbr = context.getSupplementNbr();
                    mcsDocumentRelIrpDto.WorkStationId = context.WorkstationId;
                    mcsDocumentRelIrpDto.DocStatus = allDoc.Status;
                    mcsDocumentRelIrpDtoList.Add(mcsDocumentRelIrpDto);

                }

                // The old links are read with the same module name as the links written above, so
                // an RWC or CMB call on a DEV vehicle supplement compares and deletes against the
                // DEV links.
                string planModuleType = "VEH";
                if (context.IrpFunction.Equals("DEV")
                    || (context.VehSupp != null && context.VehSupp.Equals("DEV")
                    && (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "RWC") || context.IrpFunction.Equals("CMB"))))
                {
                    planModuleType = "DEV";
                }
                else if (context.IrpFunction.Equals("RTG"))
                {
                    planModuleType = "RTG";
                }
                else
                {
                    planModuleType = "VEH";
                }

                // The stored links are read with the module chosen above, in the session's fleet
                // year and supplement.
                List<McsDocumentRelIrpDto> oldMcsDocumentRelIrpDtos = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithVehId(context.AccountNumber, context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr(), vehId, planModuleType);

                // For each incoming link, the first stored link of the same type gives it its
                // number. The update is logged with a before image and an after image, as in the
                // other overload.
                foreach (McsDocumentRelIrpDto newDto in mcsDocumentRelIrpDtoList)
                {
                    bool isDocTypeExists = false;

                    foreach (McsDocumentRelIrpDto oldDto in oldMcsDocumentRelIrpDtos)
                    {
                        if (StringUtil.equalsIgnoreCase(oldDto.DocType, newDto.DocType))
                        {
                            isDocTypeExists = true;
                            newDto.DocNbr = oldDto.DocNbr;
                            irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "U", "B", TransLog.VEHICLE, oldDto.getString());
                            _mcsDocumentRelIrpDao.updateMcsDocumentRelIrpDto(newDto);
                            irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "U", "A", TransLog.VEHICLE, newDto.getString());
                            break;
                        }
                    }

                    // A document is updated only when its link has a positive number, which a
                    // matched stored link supplies. A document whose link has no number is left
                    // for the insert step.
                    foreach (McsDocumentDto dto in mcsDocumentDtoList)
                    {
                        if (StringUtil.equalsIgnoreCase(dto.DocType, newDto.DocType))
                        {
                            if (newDto.DocNbr > 0)
                            {
                                dto.DocNbr = newDto.DocNbr;
                                McsDocumentDto mcsDocumentDtoBefore = _mcsDocumentDao.getMcsDocumentDto(newDto.DocNbr);
                                if (mcsDocumentDtoBefore != null)
                                {
                                    irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U", "B", TransLog.VEHICLE, mcsDocumentDtoBefore.getString());
                                    _mcsDocumentDao.updateMcsDocumentDto(dto);
                                    irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U", "A", TransLog.VEHICLE, dto.getString());
                                    logger.info("McsDocumentDtoBefore : " + mcsDocumentDtoBefore.getString() + " ,McsDocumentDtoAfter : " + dto.getString());
                                }
                            }

                            break;
                        }
                    }


                    // For a type with no stored link, the document is matched by type, not by
                    // number, and inserted as built. The link then takes the document's number as
                    // it stands after the insert.
                    if (!isDocTypeExists)
                    {
                        foreach (McsDocumentDto dto in mcsDocumentDtoList)
                        {
                            if (StringUtil.equalsIgnoreCase(dto.DocType, newDto.DocType))
                            {
                                _mcsDocumentDao.insertMcsDocumentDto(dto);
                                irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "I", "A", TransLog.VEHICLE, dto.getString());

                                logger.info("McsDocumentDto insert : " + dto.getString());
                                newDto.DocNbr = dto.DocNbr;
                                _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(newDto);
                                irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "I", "A", TransLog.VEHICLE, newDto.getString());
                                break;
                            }
                        }

                    }


                }

                // As in the other overload, each stored link whose type was not submitted has its
                // link row logged and deleted, followed by its document.
                foreach (McsDocumentRelIrpDto oldDto in oldMcsDocumentRelIrpDtos)
                {
                    bool isDocTypeExists = false;

                    foreach (McsDocumentRelIrpDto newDto in mcsDocumentRelIrpDtoList)
                    {
                        if (StringUtil.equalsIgnoreCase(oldDto.DocType, newDto.DocType))
                        {
                            isDocTypeExists = true;
                            break;
                        }
                    }
                    if (!isDocTypeExists)
                    {
                        McsDocumentRelIrpDto mcsDocumentRelIrpDto =
                            _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDto(oldDto.DocNbr);
                        irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "D", "B", TransLog.VEHICLE, mcsDocumentRelIrpDto.getString());
                        _mcsDocumentRelIrpDao.deleteMcsDocumentRelIrpDto(oldDto.DocNbr);

                        McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(oldDto.DocNbr);
                        irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "D", "B", TransLog.VEHICLE, mcsDocumentDto.getString());
                        _mcsDocumentDao.deleteMcsDocumentDto(oldDto.DocNbr);
                    }
                }
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleCommandService.insertUpdateDocuments():" + ex);
                throw new Exception("Exception in VehicleCommandService.insertUpdateDocuments():" + ex.Message, ex);
            }



            // Reached only when no exception was thrown, because the catch rethrows.
            logger.info("Exiting VehicleCommandService.insertUpdateDocuments()");


        }
    }
}
