/*
 * Handles a vehicle's supplement at renewal time and updates its document tracking, as part of
 * VehicleCommandService. devSupplementForRenewal and amfSupplementForRenewal first clear the
 * supplement's and vehicle's fee rows. They then call deleteVehicleForRenewal, which removes the
 * vehicle's current supplement row and copies registrant, plate and trailer-fee data into the
 * caller's registrantDto and vehicleSupplementDto. Finally they rebuild the record through
 * insertVehicleSupplement or insertVehicle, which read those same mutated DTOs. Every method opens
 * a ReadCommitted TransactionScope with the Required option, so the private helper joins its
 * caller's transaction and all of its work rolls back if the outer scope is not completed.
 * updateDocuTrackingDetails walks the vehicle document code table and inserts, updates or deletes
 * document rows and their link rows, writing transaction-log entries around each change.
 */
using System;
using System.Collections.Generic;
using System.Transactions;

using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

using IRPServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;

using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.ICommand;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class VehicleCommandService : IVehicleCommandService
    {
        /// <summary>
        /// Reads the supplement row for the session's account, fleet, expiry and supplement and for
        /// the vehicle's VIN, logs that row and deletes it (for a "DC" base jurisdiction its listed
        /// fee rows go first), then fills the caller's registrantDto and vehicleSupplementDto from
        /// the stored registrant so the following insert reuses them.
        /// </summary>
        private void deleteVehicleForRenewal(SessionContext irpSessionContext, VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto, String remoteAddr1)
        {
            logger.debug("Entered in -- VehicleCommandService.deleteVehicleForRenewal()");
            IrpTransLog irpTransLog = _irpTransLog;
            TransactionOptions txOptions = new TransactionOptions();
            txOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            // The TimeSpan arguments are hours, minutes and seconds, so the setting is read as
            // minutes; a setting of 5 gives a five-minute timeout.
            txOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            try
            {
                // With Required, a call from devSupplementForRenewal or amfSupplementForRenewal
                // enlists in the caller's ambient transaction instead of starting its own, so
                // these deletions are undone if the caller's later insert fails.
                using (TransactionScope tranScope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                {
                    // tranId is 0 for the first log write; after that it is read from the session,
                    // so each later log entry is passed the session's transaction id instead of 0.
                    int tranId = 0;

                    int accountNbr = irpSessionContext.getAccountNumber();
                    short fleetNbr = irpSessionContext.getFleetNumber();
                    short fleetExpCcyy = irpSessionContext.getFleetExpCcYy();
                    short fleetExpMm = irpSessionContext.getFleetExpMm();
                    short suppNbr = irpSessionContext.getSupplementNbr();
                    // This is the stored copy of the supplement row, looked up by VIN; its VehId
                    // and RegId drive the removal and the registrant lookup below, not the values
                    // in the caller's DTOs.
                    VehicleSupplementDto vehSuppDto = _vehicleSupplementDao.fetchVehicleSuppDetailsByVinInd(accountNbr, fleetNbr, fleetExpCcyy,
                                                                       fleetExpMm, suppNbr, vehicleDto.getVin());

                    // The comparison ignores case; only for this base jurisdiction are the
                    // vehicle's fee rows with the three listed fee types removed, each one logged
                    // before its delete.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                    {
                        List<VehicleSuppFeeDto> vehicleSuppFeeDto = _vehSupFeeDao.getVehicleSupplementFeeDtos(vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr,
                                                                                   vehSuppDto.FltExpM, vehSuppDto.SuppNo, vehSuppDto.VehID,
                                                                                   new List<String> { "INSP", "RINS", "LINS" });

                        foreach (VehicleSuppFeeDto vehSupFees in vehicleSuppFeeDto)
                        {
                            // Each fee row's image is logged with the same "D"/"B" codes used for
                            // the supplement row below, and the log write happens before the
                            // delete so the row's contents are still available.
                            irpTransLog.insertTransLog(irpSessionContext, tranId,
                                DBTablesNames.MCS_IR_VEH_SUP_FEE, "D",
                                "B", TransLog.VEHICLE, vehSupFees.getString());

                            if (tranId == 0)
                            {
                                tranId = irpSessionContext.getTransectionId();
                            }

                            // The delete is keyed on the full fee key including AdmFeeType, so
                            // only the logged row is removed.
                            _vehSupFeeDao.deleteVehSuppFeeDto(vehSupFees.AccountNbr, vehSupFees.FltNbr,
                                                                vehSupFees.FltExpCcyy, vehSupFees.FltExpMm,
                                                                vehSupFees.SuppNbr, vehSupFees.VehicleId, vehSupFees.AdmFeeType);
                        }
                    }


                    // The supplement row is logged before removeVehicleSuppDetail, with tranId
                    // still 0 when no fee rows were logged above.
                    irpTransLog.insertTransLog(irpSessionContext, tranId,
                            DBTablesNames.MCS_IR_VEH_SUPP, "D",
                            "B", TransLog.VEHICLE,
                            vehSuppDto.getString());

                    if (tranId == 0)
                    {
                        tranId = irpSessionContext.getTransectionId();
                    }
                    _vehicleSupplementDao.removeVehicleSuppDetail(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm,
                            suppNbr, vehSuppDto.getVehId());



                    // vehSuppDto still holds the removed row's values in memory, so its RegId
                    // finds the registrant that row pointed to.
                    RegistrantDto registrantDtoTemp = _registrantDao.fetchRegistrantDetails(vehSuppDto.getRegId());
                    registrantDto.setRegId(registrantDtoTemp.getRegId());
                    registrantDto.setFirstOperatedDt(registrantDtoTemp.getFirstOperatedDt());

                    tranId = irpSessionContext.getTransectionId();
                    // The stored service type is trimmed before it is copied onto the caller's
                    // DTO.
                    vehicleSupplementDto.setSrvcTypeInd(vehSuppDto.getSrvcTypeInd().Trim());


                    // These comparisons are exact and case-sensitive: a plate number of "   "
                    // trims to "", and with both flags "N" the new-plate flag becomes "Y", which
                    // also makes the copy of the old plate below be skipped.
                    if (registrantDtoTemp.PlateNbr.Trim() == "" && vehicleSupplementDto.NewPlateF == "N" &&
                            vehicleSupplementDto.ExistingPlateF == "N")
                    {
                        vehicleSupplementDto.setNewPlateF("Y");
                    }

                    // Old plate number, year, type and registration dates are carried over only
                    // when the existing-plate flag is neither "Y" nor "E" (case ignored) and no
                    // new plate is requested; for example, flags "N"/"N" with a plate number on
                    // file copy them, and "E"/"N" does not.
                    if (((!StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.ExistingPlateF, new String[] { "Y", "E" })) && (!StringUtil.equalsIgnoreCase(vehicleSupplementDto.getNewPlateF(), "Y"))))
                    {
                        registrantDto.setPlateNbr(registrantDtoTemp.getPlateNbr());
                        registrantDto.setPlateCcYy(registrantDtoTemp.getPlateCcYy());
                        registrantDto.setPlateType(registrantDtoTemp.getPlateType());
                        registrantDto.setRegEffDt(registrantDtoTemp.getRegEffDt());
                        registrantDto.setRegIssDt(registrantDtoTemp.getRegIssDt());
                    }

                    // Trailer fee invoice date and last trailer fee year are carried over in every
                    // case, whatever the plate flags say.
                    vehicleSupplementDto.setTrlFeeInvDate(vehSuppDto.getTrlFeeInvDate());
                    registrantDto.setTrlLstFeeCcYy(registrantDtoTemp.getTrlLstFeeCcYy());

                    // Complete only votes to commit; when this scope joined a caller's
                    // transaction, the commit happens only if the caller's scope completes as
                    // well.
                    tranScope.Complete();
                }
            }
            catch (Exception e)
            {
                // Any failure, including a null lookup result, is logged and rethrown wrapped with
                // the method name; disposing the scope without Complete rolls back every change
                // made here.
                logger.fatal("Exception in VehicleCommandService.deleteVehicleForRenewal() " + e);
                throw new Exception("VehicleCommandService.deleteVehicleForRenewal() - " + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Exit from -- VehicleCommandService.deleteVehicleForRenewal()");
        }

        /// <summary>
        /// Rebuilds a renewal vehicle supplement: it clears fees, removes the vehicle's supplement
        /// row while collecting registrant data, swaps in plate data from last year's fleet when
        /// the fleet type changed, and then inserts the supplement again, all in one transaction.
        /// </summary>
        public void devSupplementForRenewal(SessionContext irpSessionContext, VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto,
             String remoteAddr, AppErrors errors)
        {
            logger.debug("Entered in -- VehicleCommandService.devSupplementForRenewal()");
            TransactionOptions txOptions = new TransactionOptions();
            txOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            txOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            try
            {
                using (TransactionScope tranScope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                {

                    int srvcTransId = vehicleSupplementDto.getSrvcTransId();

                    int accountNbr = irpSessionContext.getAccountNumber();
                    short fleetNbr = irpSessionContext.getFleetNumber();
                    short fleetExpCcyy = irpSessionContext.getFleetExpCcYy();
                    short fleetExpMm = irpSessionContext.getFleetExpMm();
                    short suppNbr = irpSessionContext.getSupplementNbr();
                    int vehId = vehicleDto.getVehId();

                    // Fee rows for the whole supplement and then for this vehicle are cleared
                    // before the supplement row is removed and recreated, so the reinsertion
                    // starts with no fee rows for them.
                    _suppFeeDao.deleteAllSupplementFee(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm, suppNbr);

                    _vehicleFeeDao.deleteVehicleFee(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm, suppNbr, vehId);
                    _vehicleFeeDao.deleteVehicleSuppFee(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm, suppNbr, vehId);


                    // After this call registrantDto and vehicleSupplementDto hold the registrant
                    // id, plate data and trailer-fee data from the removed row; the steps below
                    // depend on that.
                    deleteVehicleForRenewal(irpSessionContext, vehicleDto, registrantDto, vehicleSupplementDto, remoteAddr);

                    // The current fleet is compared with the fleet returned for the previous year
                    // under the same account and fleet number.
                    FleetDto fleetDto = _fleetDao.fetchFleet(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm);
                    FleetDto fleetDtoPrevious = _fleetDao.fetchFleetDtoPreviousYear(accountNbr, fleetNbr,
                                    fleetExpCcyy, fleetExpMm);

                    // When the fleet type differs between the two years, the plate number, year
                    // and type copied in deleteVehicleForRenewal are replaced with those of the
                    // registrant on the vehicle's supplement in the previous-year fleet, as
                    // returned by the DAO.
                    if (fleetDto.FltType != fleetDtoPrevious.FltType)
                    {
                        VehicleSupplementDto producerSupplementDto = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbr(
                                                                    fleetDtoPrevious.AccountNbr, fleetDtoPrevious.FleetNbr,
                                                                    fleetDtoPrevious.FltExpYear,
                                                                    fleetDtoPrevious.FltExpMonth,

                                                                    vehicleSupplementDto.VehID);
                        RegistrantDto producerRegistrantDto = _registrantDao.fetchRegistrantDetails(producerSupplementDto.RegId);
                        registrantDto.PlateNbr = producerRegistrantDto.PlateNbr;
                        registrantDto.PlateCcYy = producerRegistrantDto.PlateCcYy;
                        registrantDto.PlateType = producerRegistrantDto.PlateType;

                    }
                    // insertVehicleSupplement reads the DTOs as they were changed above and
                    // reports problems through errors; the last argument is passed as null.
                    insertVehicleSupplement(irpSessionContext, vehicleDto, registrantDto, vehicleSupplementDto,
                        remoteAddr, errors, null);

                    tranScope.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleCommandService.devSupplementForRenewal() " + e);
                throw new Exception("VehicleCommandService.devSupplementForRenewal() - " + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Exit from -- VehicleCommandService.devSupplementForRenewal()");
        }

        /// <summary>
        /// Rebuilds a renewal vehicle in the same way as devSupplementForRenewal, but without the
        /// fleet-type check; it then recreates the vehicle through insertVehicle, passing along the
        /// comments, documents, address change, override event and owner addresses.
        /// </summary>
        public void amfSupplementForRenewal(SessionContext irpSessionContext, VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto,
            VehicleSuppFeeDto vehSupFeeDto, String remoteAddr, List<CommentDtoVO> commentList,
            List<DocumentsVo> documents, UsdotAddrChangeDto changeAddrDto,
            McsEventLogDto overrideEvnetDto, List<McsIrRegOwnerAddrDto> regAddrDtoList, String scanDocumentsNowOrLater)
        {
            logger.debug("Entered in -- VehicleCommandService.amfSupplementForRenewal()");
            // Starting with an empty string lets the catch block log the data even when the
            // failure happens before serialization.
            string serializedData = "";
            // This list stays null and is passed to insertVehicle unchanged.
            List<VehiclePermitCreditDto> vehPermitCreditDtoList = null;
            TransactionOptions txOptions = new TransactionOptions();
            txOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            txOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            try
            {
                using (TransactionScope tranScope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                {
                    // The incoming supplement DTO is serialized before deleteVehicleForRenewal
                    // changes it, so the error log shows the data as it was received.
                    serializedData = SerializationUtil.InvokeMethods(vehicleSupplementDto);
                    int srvcTransId = vehicleSupplementDto.getSrvcTransId();

                    int accountNbr = irpSessionContext.getAccountNumber();
                    short fleetNbr = irpSessionContext.getFleetNumber();
                    short fleetExpCcyy = irpSessionContext.getFleetExpCcYy();
                    short fleetExpMm = irpSessionContext.getFleetExpMm();
                    short suppNbr = irpSessionContext.getSupplementNbr();
                    int vehId = vehicleDto.getVehId();

                    _suppFeeDao.deleteAllSupplementFee(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm, suppNbr);
                    _vehicleFeeDao.deleteVehicleFee(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm, suppNbr, vehId);
                    _vehicleFeeDao.deleteVehicleSuppFee(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm, suppNbr, vehId);
                    // As in devSupplementForRenewal, the fees are cleared first, and this call
                    // then copies registrant data into the DTOs that insertVehicle reads next.
                    deleteVehicleForRenewal(irpSessionContext, vehicleDto, registrantDto, vehicleSupplementDto, remoteAddr);

                    insertVehicle(irpSessionContext, vehicleDto, registrantDto, vehicleSupplementDto,
                        vehPermitCreditDtoList, remoteAddr,
                        commentList, regAddrDtoList, vehSupFeeDto, documents, changeAddrDto, overrideEvnetDto, scanDocumentsNowOrLater);

                    tranScope.Complete();
                }
            }
            catch (Exception e)
            {
                // The serialized snapshot is logged ahead of the exception, so the failing input
                // can be traced.
                logger.fatal("VehicleCommandService.amfSupplementForRenewal() - Data before error : " + serializedData);
                logger.fatal("Exception in VehicleCommandService.amfSupplementForRenewal() " + e);
                throw new Exception("VehicleCommandService.amfSupplementForRenewal() - " + e.Message, e);
            }
            finally
            {
            }

            logger.debug("Exit from -- VehicleCommandService.amfSupplementForRenewal()");
        }


        /// <summary>
        /// For each vehicle document type in the code table that has a field on docuTempDto, it
        /// works out a status and a reference number, then inserts a new document with its link,
        /// updates the existing pair, or deletes the pair when the status ends up blank. For a
        /// "DEV" supplement it also saves the supplement row.
        /// </summary>
        public void updateDocuTrackingDetails(SessionContext irpSessionContext, DocuTempDto docuTempDto, bool allFhvut, bool allMcs150, bool allDoc)
        {
            logger.info("Entered in -- VehicleCommandService.updateDocuTrackingDetails()");
            IrpTransLog irpTransLog = _irpTransLog;
            TransactionOptions txOptions = new TransactionOptions();
            txOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            txOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            try
            {
                using (TransactionScope tranScope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                {
                    int accountNbr = docuTempDto.getAccountNo();
                    short fleetNbr = docuTempDto.getFleetNo();
                    short fleetExpCcYy = docuTempDto.getFltExpCcYy();
                    short fleetExpMm = docuTempDto.getFltExpMm();
                    short supNbr = docuTempDto.getSupNo();
                    int vehId = docuTempDto.getVehId();
                    // The flag changes are made on a DTO built from the fetched one, and that DTO
                    // is the one written at the end.
                    VehicleSupplementDto vehicleSupplementDtoOriginal = _vehicleSupplementDao.getVehicleSupplementDetails(accountNbr, fleetNbr, fleetExpCcYy, fleetExpMm, supNbr, vehId);
                    VehicleSupplementDto vehicleSupplementDto = new VehicleSupplementDto(vehicleSupplementDtoOriginal);
                    // The plate-returned flag set here is saved only by updateVehSupp at the end
                    // of this method, together with the tax-exempt change.
                    if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.SrvcTypeInd, "DEV"))
                        vehicleSupplementDto.PlateReturnedF = "N";
                    // The keys of this code table decide which document types are processed; its
                    // values are not read.
                    Dictionary<string, string> docKeyList = _iCodeTableQueryService.getAllCodeTable("VDOCTYP", irpSessionContext.UserLanguagePref);
                    // Existing document links for this vehicle and supplement at the "VEH" level
                    // tell an update apart from an insert.
                    List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithVehId(docuTempDto.AccountNo, (int)docuTempDto.FleetNo, (int)docuTempDto.FltExpCcYy,
                        (int)docuTempDto.FltExpMm, (int)docuTempDto.SupNo, docuTempDto.VehicleId, "VEH");
                    foreach (var item in docKeyList)
                    {
                        string docKeyValue = string.Empty;
                        int refNbr = 0;
                        int yrDocNbr = 0;
                        // A code-table key with no matching case (HVUT) is not on the tracking page,
                        // so its document is left as it is.
                        switch (item.Key)
                        {
                            case "LAPV": docKeyValue = docuTempDto.LAPV; break;
                            case "BOSL": docKeyValue = docuTempDto.BOSL; break;
                            case "OPOAT": docKeyValue = docuTempDto.OPOAT; break;
                            case "OOSP": docKeyValue = docuTempDto.OOSP; break;
                            case "OSSCF": docKeyValue = docuTempDto.OSSCF; break;
                            case "EMTST": docKeyValue = docuTempDto.EMTST; break;
                            case "ONVIS": docKeyValue = docuTempDto.ONVIS; break;
                            case "OOPRV": docKeyValue = docuTempDto.OOPRV; break;
                            case "OTLE": docKeyValue = docuTempDto.OTLE; break;
                            case "OCFO": docKeyValue = docuTempDto.OCFO; break;
                            case "OPCNL": docKeyValue = docuTempDto.OPCNL; break;
                            case "LRELS": docKeyValue = docuTempDto.LRELS; break;
                            case "SRLV6": docKeyValue = docuTempDto.SRLV6; break;
                            case "OCSTF": docKeyValue = docuTempDto.OCSTF; break;
                            case "IRPPL": docKeyValue = docuTempDto.IRPPL; break;
                            case "PLCRP": docKeyValue = docuTempDto.PLCRP; break;
                            case "PRSZP": docKeyValue = docuTempDto.PRSZP; break;
                            case "STFMG": docKeyValue = docuTempDto.STFMG; break;
                            case "STRNU": docKeyValue = docuTempDto.STRNU; break;
                            case "ADENS": docKeyValue = docuTempDto.ADENS; break;
                            case "B3CSF": docKeyValue = docuTempDto.B3CSF; break;
                            case "OWGTS": docKeyValue = docuTempDto.OWGTS; break;
                            default: continue;
                        }
                        // The session's document map is keyed by VIN; inner keys hold the document
                        // type before a '-' and their values hold a reference number. For example,
                        // an entry "BOSL-1" with value "1234" gives refNbr 1234 for type "BOSL".
                        // If several entries match, the last one wins.
                        Dictionary<string, Dictionary<String, string>> docDetailsAppend = irpSessionContext.getdocumentNameMultiple == null ? new Dictionary<string, Dictionary<string, string>>() : irpSessionContext.getdocumentNameMultiple;
                        for (int j = 0; j < docDetailsAppend.Count; j++)
                        {
                            if (docDetailsAppend.ContainsKey(docuTempDto.VinId))
                            {
                                foreach (var test in docDetailsAppend[docuTempDto.VinId])
                                {
                                    string yr = "";
                                    yr = test.Key.Split('-')[0];
                                    if (StringUtil.equalsIgnoreCase(yr, item.Key))
                                    {
                                        refNbr = StringUtil.ConvertToInt(test.Value);
                                    }
                                }
                            }
                        }

                        // A status of "I" from the page is stored as "C".
                        if (docKeyValue == "I")
                        {
                            docKeyValue = "C";
                        }
                        // yrDocNbr stays 0 when this vehicle has no linked document of this type;
                        // if several match, the last one's number is used.
                        for (int k = 0; k < mcsDocumentRelIrpDtos.Count; k++)
                        {
                            if (item.Key == mcsDocumentRelIrpDtos[k].DocType)
                            {
                                yrDocNbr = mcsDocumentRelIrpDtos[k].DocNbr;
                            }
                        }
                        McsDocumentDto mcsDocument = new McsDocumentDto();
                        McsDocumentRelIrpDto mcsDocumentRelIrp = new McsDocumentRelIrpDto();
                        // Insert path: a new document number is drawn from the sequence, but
                        // nothing is written unless the built document has a non-blank status.
                        if (yrDocNbr == 0) // DO INSERT
                        {
                            yrDocNbr = _mcsDocumentDao.getmcsDocumentNbrSeq();
                            mcsDocumentRelIrp = getMcsDocumentRelIrpDto(docuTempDto, yrDocNbr, irpSessionContext, item.Key, docKeyValue);
                            mcsDocument = getMcsDocumentDto(docuTempDto, yrDocNbr, irpSessionContext, item.Key, docKeyValue, refNbr);

                            if (StringUtil.isNotBlank(mcsDocument.DocStatInd))
                            {

                                _mcsDocumentDao.insertMcsDocumentDto(mcsDocument);
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "I", "A"
                                    , "", mcsDocument.getString());

                                _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(mcsDocumentRelIrp);
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "I", "A"
                                    , "", mcsDocumentRelIrp.getString());
                                logger.info("McsDocumentDto insert : " + mcsDocument.getString());
                            }
                        }
                        else
                        {
                            // Update path: the stored link and document rows are loaded, and the
                            // edits are made on new DTOs built from them, so the before images can
                            // still be logged.
                            McsDocumentRelIrpDto mcsDocumentRelIrpOld = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDto(yrDocNbr);
                            mcsDocumentRelIrp = new McsDocumentRelIrpDto(mcsDocumentRelIrpOld);

                            McsDocumentDto mcsDocumentOld = _mcsDocumentDao.getMcsDocumentDto(yrDocNbr);
                            mcsDocument = new McsDocumentDto(mcsDocumentOld);
                            // A positive reference number from the session replaces the stored
                            // one; any non-zero reference then forces status "C". Otherwise the
                            // page status is used, so a stored reference of 0, no session
                            // reference and a blank page value lead to the delete branch.
                            if (refNbr > 0)
                            {
                                mcsDocument.DocRefNbr = refNbr;
                            }
                            if (mcsDocument.DocRefNbr != 0)
                            {
                                mcsDocument.DocStatInd = "C";
                            }
                            else
                            {
                                mcsDocument.DocStatInd = docKeyValue;
                            }

                            if (StringUtil.isNotBlank(mcsDocument.DocStatInd))
                            {
                                // The audit fields take the session's user, office and workstation
                                // and the local current time, for the document and again for its
                                // link.
                                mcsDocument.LastUpdUserid = irpSessionContext.UserId;
                                mcsDocument.OfficeId = irpSessionContext.OfficeId;
                                mcsDocument.LastUpdTs = DateTime.Now;
                                mcsDocument.WorkStationId = irpSessionContext.WorkstationId;
                                // The old image is logged with "B" before the update and the new
                                // image with "A" after it.
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U", "B"
                                    , "", mcsDocumentOld.getString());
                                _mcsDocumentDao.updateMcsDocumentDto(mcsDocument);
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U", "A"
                                    , "", mcsDocument.getString());
                                logger.info("McsDocumentDtoBefore : " + mcsDocumentOld.getString() + " ,McsDocumentDtoAfter : " + mcsDocument.getString());

                                //UPDATE MCS_DOCUMENT END

                                //UPDATE MCS_DOCUMENT_REL_IRP START
                                mcsDocumentRelIrp.LastUpdUserid = irpSessionContext.UserId;
                                mcsDocumentRelIrp.OfficeId = irpSessionContext.OfficeId;
                                mcsDocumentRelIrp.LastUpdTs = DateTime.Now;
                                mcsDocumentRelIrp.WorkStationId = irpSessionContext.WorkstationId;
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "U", "B"
                                    , "", mcsDocumentRelIrpOld.getString());
                                _mcsDocumentRelIrpDao.updateMcsDocumentRelIrpDto(mcsDocumentRelIrp);
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "U", "A"
                                    , "", mcsDocumentRelIrp.getString());
                                //UPDATE MCS_DOCUMENT_REL_IRP END
                            }
                            else //DELETE
                            {
                                //DELETE MCS_DOCUMENT_REL_IRP
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "D", "B"
                                    , "", mcsDocumentRelIrp.getString());
                                // Only before images are logged for deletions, and the link row is
                                // removed before the document row whose DocNbr it shares.
                                _mcsDocumentRelIrpDao.deleteMcsDocumentRelIrpDto(mcsDocumentRelIrp.DocNbr);
                                //DELETE MCS_DOCUMENT
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "D", "B"
                                  , "", mcsDocument.getString());
                                _mcsDocumentDao.deleteMcsDocumentDto(mcsDocument.DocNbr);
                            }
                        }
                    }
                    // For "DEV" the county use tax exemption is cleared and the row is saved,
                    // together with the plate-returned flag set earlier.
                    if (StringUtil.equalsIgnoreCase(vehicleSupplementDto.SrvcTypeInd, "DEV"))
                    {
                        vehicleSupplementDto.CntyUseTaxExempt = "";
                        _vehicleSupplementDao.updateVehSupp(vehicleSupplementDto);
                    }
                    // Every document insert, update and delete, and the supplement update, commit
                    // together or not at all.
                    tranScope.Complete();
                }
            }
            catch (Exception e)
            {
                // Errors are logged and rethrown with the method name; because the scope is left
                // without Complete, all document changes roll back.
                logger.fatal("Exception in VehicleCommandService.updateDocuTrackingDetails() " + e);
                throw new Exception("VehicleCommandService.updateDocuTrackingDetails() - " + e.Message, e);
            }
            finally
            {
            }
            logger.info("Exit from -- VehicleCommandService.updateDocuTrackingDetails()");
        }

    }
}
