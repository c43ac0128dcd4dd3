/*
 * Records vehicle supplements in the PhxRegFail table after payment, queues a credential batch for
 * internal users, builds the credential document rows each vehicle needs based on its service
 * type, writes sales tax detail rows, clears failed registrations when inventory is corrected, and
 * produces the report files for each credential document. Shared state flows through webContext,
 * which carries a counter of vehicles requested for credential assignment, and through the
 * controller fields generatePermitReport and errors. InsertLcsInfoToPhxRegFailTableAndBatch raises
 * that counter, and btnCorrectInventory sets it back to zero.
 * InsertLcsInfoToPhxRegFailTableAndBatch relies on updatePhxRegDto to flag AXF rows.
 */
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System;
using System.Linq;
using Unity;
using System.Data;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Core.Models.CredentialAssignment;
using Utility.Core.Models;
using Utility.Standard.Dto.UIC;
using Utility.Core.Util;
using Utility.Core.Interface;
using Utility.Standard.Dto.UIC.LCS;
using IRPServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;

namespace IRPMvc.Core.Controllers
{
    public partial class CredentialAssignmentController : BaseController
    {
        /// <summary>
        /// For each supplement, looks up its PhxRegFail row by account, fleet, expiry year and
        /// month, supplement and vehicle. If there is no row, one is built and inserted. If a row
        /// exists, it may be flagged, and its status is recorded. Afterwards, internal users with
        /// at least one decal-bearing supplement get a pending credential batch.
        /// </summary>
        private void InsertLcsInfoToPhxRegFailTableAndBatch(VehicleSupplementDto[] vehicleSuppDtoList, int invoiceNo, ref CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.InsertLcsInfoToPhxRegFailTableAndBatch");

            // The dictionary is keyed "VehID#FltExpYr". For example, vehicle 1234 with year 2024
            // gives "1234#2024". Entries are written into the dictionary that getVehIDList
            // returns.
            Dictionary<string, string> listVehIDForDecal = webContext.ToSessionContext().getVehIDList();
            // The invoice payment record is fetched once and reused for every conversion in the
            // loop.
            MvInvPayDto mvInvDto = _iCartQueryService.getMvInvPayDtoByInvId(invoiceNo);
            foreach (var suppDto in vehicleSuppDtoList)
            {
                
                PhxRegFailDto phxRegFailDto = _phxRegFailDao.getPhxRegFailDto(suppDto.AccountNo, suppDto.FleetNo,suppDto.FltExpYr, suppDto.FltExpM, suppDto.SuppNo, suppDto.VehID);

                // New rows are inserted with the registrant details and invoice data. The local
                // phxRegFailDto stays null in this branch, so the "F" count below never includes a
                // newly inserted vehicle.
                if (phxRegFailDto == null)
                {
                    RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(suppDto.RegId);
                    PhxRegFailDto phxRegDto2 = _iPaymentQueryService.convertToPhxRegFailDto(suppDto, registrantDto, webContext.ToSessionContext(), mvInvDto);
                    _iPaymentQueryService.InsertInPhxRegFail(phxRegDto2, webContext.ToSessionContext());
                    // The indexer assignment overwrites any existing entry with an empty status
                    // instead of throwing on a duplicate key.
                    listVehIDForDecal[phxRegDto2.VehID + "#" + phxRegDto2.FltExpYr] = "";
                }
                else
                {
                    // This branch applies only to an AXF supplement whose existing row has both a
                    // blank code and a blank status. The matching AXV supplement's row is checked,
                    // and if its status is "P", this row is marked through updatePhxRegDto, which
                    // sets status P and code E*.
                    if (suppDto.SrvcTypeInd.equalsIgnoreCase("AXF") && (phxRegFailDto.PhxRegCode.isBlank() && phxRegFailDto.RegStatus.isBlank()))
                    {
                        VehicleSupplementDto axvSuppDto = _iVehicleQueryService.getFromVehicleSupplementDetailsAXV(suppDto.AccountNo, suppDto.FleetNo, suppDto.FltExpYr, suppDto.FltExpM, suppDto.SuppNo, suppDto.VehID, suppDto.SrvcTransId);

                        PhxRegFailDto phxRegAXV = _phxRegFailDao.getPhxRegFailDto(axvSuppDto.AccountNo, axvSuppDto.FleetNo, axvSuppDto.FltExpYr, axvSuppDto.FltExpM, axvSuppDto.SuppNo, axvSuppDto.VehID);
                        if (phxRegAXV != null)
                        {
                            if (phxRegAXV.RegStatus.equalsIgnoreCase("P"))
                            {
                                phxRegFailDto.McsComment = "E";
                                updatePhxRegDto(phxRegFailDto);
                            }
                        }
                    }
                    // For existing rows, only the first status seen for a key is kept, unlike the
                    // insert branch above, which always overwrites.
                    if (!listVehIDForDecal.ContainsKey(phxRegFailDto.VehID + "#" + phxRegFailDto.FltExpYr))
                    {
                        listVehIDForDecal[phxRegFailDto.VehID + "#" + phxRegFailDto.FltExpYr] = phxRegFailDto.RegStatus;
                    }
                }
                // Below method is used to get total number of vehicles for inventory count 
                if (phxRegFailDto != null && phxRegFailDto.RegStatus.Equals("F"))
                {
                    // Only vehicles whose existing row has status "F" are counted, and only when
                    // the service type is not AXF, VCF, AFF or DEV. The counter keeps growing
                    // across calls until btnCorrectInventory resets it.
                    if (!suppDto.SrvcTypeInd.equalsIgnoreCaseOr("AXF", "VCF", "AFF", "DEV"))
                    {
                        webContext.VehRequestedForCredAssign++;
                    }
                }
            }

            if (vehicleSuppDtoList != null && vehicleSuppDtoList.Length > 0)
            {
                // Counts supplement rows, not distinct vehicles, whose service type is not in the
                // case-insensitive exclusion list. For example, five supplements with two DEV give
                // 3.
                int decalCount = vehicleSuppDtoList.Where(a => !a.SrvcTypeInd.equalsIgnoreCaseOr("AXF", "VCF", "AFF", "DEV")).ToList().Count();

                if (decalCount > 0 && webContext.IsInternal)
                {
                    model.hfvehCountForprintingPopUp = decalCount;

                    // The batch key comes from the first supplement only, so the list is expected
                    // to share one account, fleet, expiry and supplement.
                    BatchDto batchDto = _iBatchQueryService.fetchBatchRecord(vehicleSuppDtoList[0].AccountNo, vehicleSuppDtoList[0].FleetNo, vehicleSuppDtoList[0].FltExpYr, vehicleSuppDtoList[0].FltExpM, vehicleSuppDtoList[0].SuppNo);
                    // The Credential batch process will have a description of "CREDENTIAL BATCH PROCESS".
                    if (batchDto == null)
                    {
                        // A new batch starts as PENDING with action indicator "BC", priority 1 and
                        // not restartable. InputParam is taken from getString before the batch id
                        // is assigned.
                        batchDto = new BatchDto();
                        batchDto.ACCOUNT_NBR = vehicleSuppDtoList[0].AccountNo;
                        batchDto.FL_NBR = vehicleSuppDtoList[0].FleetNo;
                        batchDto.FL_EXP_CCYY = vehicleSuppDtoList[0].FltExpYr;
                        batchDto.FL_EXP_MM = vehicleSuppDtoList[0].FltExpM;
                        batchDto.SUP_NBR = vehicleSuppDtoList[0].SuppNo;
                        batchDto.STATUS = Constants.BatchCredentialStatus.PENDING;
                        batchDto.Description = "CREDENTIAL BATCH PROCESS";
                        batchDto.SubmittedBy = webContext.UserId;
                        batchDto.SubmittedDt = DateTime.Now;
                        batchDto.RESTARTABLE = "N";
                        batchDto.PRIORITY = 1;
                        batchDto.BATCH_ACTION_IND = "BC";
                        batchDto.InputParam = batchDto.getString();
                        batchDto.LastUpdTs = DateTime.Now;
                        batchDto.LastUpdUserid = webContext.UserId;
                        batchDto.OfficeId = webContext.OfficeId;
                        // The value returned by getMaxBatchId is set as the id before the insert,
                        // and the insert is then logged to the transaction log as an "I"/"A" entry
                        // on the batch table.
                        int batchId = _batchDao.getMaxBatchId();
                        batchDto.setBatchId(batchId);
                        _batchDao.insertBatchJob(batchDto);
                        _irpTransLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId, DBTablesNames.MCS_BATCH, "I", "A", IrpTransLog.MICRO_PAYMENT_PROCESS, batchDto.getString());
                    }
                    else
                    {
                        // An existing batch in any other status is put back to PENDING and
                        // restamped with the current user, office and time. A batch that is
                        // already pending is left untouched, so its submitter does not change.
                        if (!(batchDto.STATUS == Constants.BatchCredentialStatus.PENDING))
                        {
                            batchDto.STATUS = Constants.BatchCredentialStatus.PENDING;
                            batchDto.SubmittedBy = webContext.UserId;
                            batchDto.SubmittedDt = DateTime.Now;
                            batchDto.LastUpdTs = DateTime.Now;
                            batchDto.LastUpdUserid = webContext.UserId;
                            batchDto.OfficeId = webContext.OfficeId;
                            _batchDao.updateBatchByBatchId(batchDto);
                        }
                    }
                }
            }
            logger.info("Exiting CredentialAssignment.InsertLcsInfoToPhxRegFailTableAndBatch");
        }
        /// <summary>
        /// Builds one credential row per document the vehicle needs. A cab card is added unless the
        /// type is DEV, REI or RST. MV1 is added, or else MV2, unless the type is in the longer
        /// exclusion list. A vehicle permit is added when the permit check allows it. RST gets a
        /// single row with an empty document type, so DEV and REI produce an empty list.
        /// </summary>
        private List<McsIrCredAssignDto> convertToMcsIrCredAssignDto(VehicleSupplementDto vehSuppDto, VehicleDto vehicleDto, SupplementDto suppDto)
        {
            logger.info("Entering CredentialAssignment.convertToMcsIrCredAssignDto");

            List<McsIrCredAssignDto> mcsIrCredAssignDtoList = new List<McsIrCredAssignDto>();
            if (!vehSuppDto.SrvcTypeInd.equalsIgnoreCaseOr("DEV", "REI","RST"))
            {
                McsIrCredAssignDto iCred = setCommonProperties(vehSuppDto, vehicleDto);
                iCred.DocType = Constants.CredentialDocumentTypes.CABCARD;
                mcsIrCredAssignDtoList.Add(iCred);

            }
            if (!vehSuppDto.SrvcTypeInd.equalsIgnoreCaseOr("AJU", "CFF", "CWT", "CFN", "DEV", "RCC", "RST", "REI", "VCV", "VCF", "VCT"))
            {
                // MV1 takes priority, and MV2 is considered only when the MV1 check fails, so at
                // most one of the two is added.
                if (CheckForMV1(vehSuppDto))
                {
                    McsIrCredAssignDto mv1 = setCommonProperties(vehSuppDto, vehicleDto);
                    mv1.DocType = Constants.CredentialDocumentTypes.MV1;
                    mcsIrCredAssignDtoList.Add(mv1);
                }
                else if (CheckForMV2(vehSuppDto))
                {
                    McsIrCredAssignDto mv2 = setCommonProperties(vehSuppDto, vehicleDto);
                    mv2.DocType = Constants.CredentialDocumentTypes.MV2;
                    mcsIrCredAssignDtoList.Add(mv2);
                }
            }
            if (!vehSuppDto.SrvcTypeInd.equalsIgnoreCaseOr("AJU", "CFF", "DEV", "RCC", "RST", "REI"))
            {
                RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehSuppDto.RegId);

                // The field is cleared before the check because CheckToGenerateVehiclePermitReport
                // reports its result through it. Without the reset, a true result left from a
                // previous vehicle would add a permit here.
                generatePermitReport = false;
                CheckToGenerateVehiclePermitReport(vehSuppDto, registrantDto, vehicleDto, suppDto);

                if (generatePermitReport)
                {
                    McsIrCredAssignDto vpDto = setCommonProperties(vehSuppDto, vehicleDto);
                    vpDto.DocType = Constants.CredentialDocumentTypes.VEHICLE_PERMIT;
                    mcsIrCredAssignDtoList.Add(vpDto);
                }

            }
            if (vehSuppDto.SrvcTypeInd.equalsIgnoreCaseOr("RST"))
            {
                McsIrCredAssignDto sDto = setCommonProperties(vehSuppDto, vehicleDto);
                sDto.DocType = "";
                mcsIrCredAssignDtoList.Add(sDto);
            }

            logger.info("Exiting CredentialAssignment.convertToMcsIrCredAssignDto");
            return mcsIrCredAssignDtoList;
        }

        /// <summary>
        /// A sales tax row is written, with status OUTSTANDING and logged to the transaction log,
        /// when the model holds an MV1 or MV2 value or the supplement carries a sales type
        /// indicator. Otherwise nothing is written.
        /// </summary>
        private void InsertSalesTaxDetails(VehicleSupplementDto vehSuppDto, RegistrantDto registrantDto, SupplementDto suppDto, CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.InsertSalesTaxDetails");
            if ((model.MV1.isNotBlank() || model.MV2.isNotBlank()) || vehSuppDto.HstSalesTypeInd.isNotBlank())
            {
                McsIrSalesTaxDto mcsIrSalesTaxDto = converttoSalesTaxDto(vehSuppDto, registrantDto, suppDto);
                mcsIrSalesTaxDto.RecStatInd = Constants.SalesTaxBatchRecStat.OUTSTANDING;
                _mcsIrSalesTaxDao.insertMcsIrSalesTaxDto(mcsIrSalesTaxDto);
                _irpTransLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId, DBTablesNames.MCS_IR_SALES_TAX_DETAIL, "I", "A", IrpTransLog.MICRO_PAYMENT_PROCESS, mcsIrSalesTaxDto.getString());
            }
            logger.info("Exiting CredentialAssignment.InsertSalesTaxDetails");
        }

        /// <summary>
        /// Runs only for a positive hfRegId. It refuses the correction, with error GEN6040, if any
        /// credential row for the vehicle was created on or before the production live date.
        /// Otherwise it clears the registration result on every shipping row of the supplement and
        /// reloads the main panel. The request counter is reset and the view is rebuilt on every
        /// path.
        /// </summary>
        protected ActionResult btnCorrectInventory(CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.btnCorrectInventory");
            bool okToProceed = true;
            // Below method is to check if the vehicle has been created with new production system
            int hfregId = model.hfRegId.ConvertToInt();
            if (hfregId > 0)
            {
                RegistrantDto registrantDto = _iVehicleQueryService.fetchRegistrantDetails(model.hfRegId.ConvertToInt());
                int acctNo = model.AccountNo.ConvertToInt();
                short fltNbr = (short)model.FleetNo.ConvertToInt();
                short fltExpMm = (short)model.FlExpMn.ConvertToInt();
                short fltExpCcYy = (short)model.FlExpYr.ConvertToInt();
                short suppNbr = (short)model.SuppNo.ConvertToInt();
                List<McsIrCredAssignDto> mcsIrCredAssignDtoList = _iMcsIrCredAssignQueryService.getMcsIrCredAssignDtoList(acctNo, fltNbr, fltExpCcYy, fltExpMm, suppNbr, registrantDto.VehicleID);
                foreach (McsIrCredAssignDto m in mcsIrCredAssignDtoList)
                {
                    // Both sides are compared as dates only. CreateTs loses its time through
                    // ToShortDateString, and the live date is parsed as dd/MM/yyyy, so
                    // "01/07/2020" means 1 July. A row created on the live date itself also blocks
                    // the correction.
                    if (Convert.ToDateTime(m.CreateTs.ToShortDateString()) <= Convert.ToDateTime(Constants.UtilSettings.ProductionLiveDate, StringUtil.CreateDateTimeFormatInfo("dd/MM/yyyy", "/")))
                    {
                        okToProceed = false;
                        logger.info("Cancel Vehicle not Perform because Vehicle Supplement Created Date is :" + m.CreateTs.ToString() + " , and ProductionLiveDate is:" + Constants.UtilSettings.ProductionLiveDate);
                        webContext.AppErrors.AddAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN6040));
                        break;

                    }
                }
                // These lookups run even when the date check has already failed, because the error
                // handling below still needs the shared context.
                VehicleSupplementDto vehSuppDto = _iVehicleQueryService.fetchVehicleSupplementDetails(acctNo, fltNbr, fltExpCcYy, fltExpMm, suppNbr, registrantDto.VehicleID);
                VehicleDto vehDto = _iVehicleQueryService.fetchVehicleDetails(vehSuppDto.VehID);
                SupplementDto suppDto = _iSupplementQueryService.getSupplement(vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehSuppDto.SuppNo);
                AppErrors appErrorsForCredDocumentGeneration = new AppErrors();
                SessionContext ctx = webContext.ToSessionContext();
                if (okToProceed)
                {
                    McsIrCredAssignDto mcsIrCredAssignDto = _iMcsIrCredAssignQueryService.getFirstRecordForCredentialAssignment(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr, vehSuppDto.VehID);
                    List<PhxRegFailDto> failedPh = _phxRegFailDao.getPhxRegFailDtoListForShipping(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr);
                    foreach (PhxRegFailDto p in failedPh)
                    {
                        // The transaction log entries for each vehicle are backed out under a key
                        // made by appending the vehicle id to the micro payment process name.
                        _irpTransLog.transLogBackOut(suppDto.SessionNbr, 0, IrpTransLog.MICRO_PAYMENT_PROCESS + p.VehID, ctx, null);
                        PhxRegFailDto phxRegFailDto = _iPaymentQueryService.getPhxRegFailDto(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr, p.VehID);
                        if (phxRegFailDto != null)
                        {
                            // Clearing both code and status returns the row to the blank state
                            // that the AXF check in InsertLcsInfoToPhxRegFailTableAndBatch tests
                            // for.
                            phxRegFailDto.RgErrorCode = "";
                            phxRegFailDto.RgErrorDesc = "";
                            phxRegFailDto.PhxRegCode = "";
                            phxRegFailDto.RegStatus = "";
                            phxRegFailDto.LastUpdTs = DateTime.Now;
                            phxRegFailDto.LastUpdUserid = ctx.getUserId();
                            _iPaymentCommandService.updatePhxRegFailDto(phxRegFailDto, ctx);
                        }
                        model.totalNoOfVehicle = null;
                        model.IsForLcs = null;
                    }

                    List<McsIrCredAssignDto> mcsIrCredDtoList = _iMcsIrCredAssignQueryService.getMcsIrCredDtoList(acctNo, fltNbr, fltExpCcYy, fltExpMm, suppNbr, registrantDto.VehicleID);

                    //This will keep removing the items of the list that are already printed for MacroPermit
                    mcsIrCredDtoList = addRemoveCredDocuments(mcsIrCredDtoList, registrantDto, vehSuppDto);
                    if (mcsIrCredAssignDto != null)
                    {
                        // The main panel is filled only when a first credential record exists. Its
                        // errors go into a separate AppErrors that is copied into ModelState only
                        // when both errors and messages are non-null.
                        fillMainPanel(mcsIrCredAssignDto, appErrorsForCredDocumentGeneration, true, ref model);
                    }
                    refreshControls(ref model);
                    model.btnCorrectInventory = false;
                }

                if (appErrorsForCredDocumentGeneration.extractErrors() != null &&
                                appErrorsForCredDocumentGeneration.extractMessages() != null)
                {
                    _CoreUtil.setModelErrors(appErrorsForCredDocumentGeneration, ModelState);
                }
            }
            // The counter raised in InsertLcsInfoToPhxRegFailTableAndBatch is zeroed even when
            // hfRegId is not positive.
            webContext.VehRequestedForCredAssign = 0;

            logger.info("Exiting CredentialAssignment.btnCorrectInventory");
            return CredentialAssignment(model);
        }

        /// <summary>
        /// For each credential row, produces the document that matches its type and stores the
        /// returned reference in DocRefNbr. MV1, MV2 and vehicle permit documents come from a
        /// GenerateReport resolved per row. Cab cards come from TaCabCardPrint. Every row is then
        /// saved, including STICKER or unmatched types, which keep their existing reference.
        /// </summary>
        private void generateReports(List<McsIrCredAssignDto> mcsIrCredAssignDtoList, SupplementDto suppDto = null)
        {

            logger.info("Entering CredentialAssignment.generateReports");
            TaCabCardPrint taCabPr = null;
            string message = string.Empty;
            // The USDOT dictionary is shared across all cab card prints in this loop, because each
            // print receives it by reference.
            Dictionary<int, CVIEWSingleUSDOTSearch> usdotDict = new Dictionary<int, CVIEWSingleUSDOTSearch>();
            foreach (McsIrCredAssignDto irCredAssignDto in mcsIrCredAssignDtoList)
            {
                GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
                if (irCredAssignDto.DocType.Equals(Constants.CredentialDocumentTypes.MV1))
                {
                    string docRefNbr = generateReport.generateMV1Report(irCredAssignDto.AccountNbr, irCredAssignDto.FlNbr, irCredAssignDto.FlExpCcyy, irCredAssignDto.FlExpMm, irCredAssignDto.SupNbr, irCredAssignDto.VehId, webContext.ToSessionContext());
                    irCredAssignDto.DocRefNbr = docRefNbr;
                }
                if (irCredAssignDto.DocType.Equals(Constants.CredentialDocumentTypes.MV2))
                {
                    string docRefNbr = generateReport.generateMV2Report(irCredAssignDto.AccountNbr, irCredAssignDto.FlNbr, irCredAssignDto.FlExpCcyy, irCredAssignDto.FlExpMm, irCredAssignDto.SupNbr, irCredAssignDto.VehId, webContext.ToSessionContext());
                    irCredAssignDto.DocRefNbr = docRefNbr;
                }
                if (irCredAssignDto.DocType.Equals(Constants.CredentialDocumentTypes.CABCARD))
                {

                    // When the context has no account yet, it is filled from the first cab card
                    // row, including the transaction id of its vehicle supplement. This path reads
                    // suppDto.SessionNbr, so a caller must pass suppDto when the context account
                    // is zero.
                    if (webContext.AccountNumber == 0)
                    {

                        webContext.AccountNumber = irCredAssignDto.AccountNbr;
                        webContext.FleetNumber = irCredAssignDto.FlNbr;
                        webContext.FleetExpCcYy = irCredAssignDto.FlExpCcyy;
                        webContext.FleetExpMm = irCredAssignDto.FlExpMm;
                        webContext.SupplementNbr = irCredAssignDto.SupNbr;
                        webContext.SessionNbr = suppDto.SessionNbr;

                        VehicleSupplementDto vs = _iVehicleQueryService.fetchVehicleSupplementDetails(irCredAssignDto.AccountNbr, irCredAssignDto.FlNbr, irCredAssignDto.FlExpCcyy, irCredAssignDto.FlExpMm, irCredAssignDto.SupNbr, irCredAssignDto.VehId);
                        webContext.TransectionId = vs.SrvcTransId;

                    }

                    taCabPr = _iUnityContainer.Resolve<TaCabCardPrint>();
                    taCabPr.Init(webContext.ToSessionContext(), irCredAssignDto.VehId, null);
                    taCabPr.CheckCabcardIssueDate = true;
                    // Printing writes into the controller's errors field and the message string by
                    // reference.
                    taCabPr.print4Supplement(TaCabCardPrint.CAB_CARD, "", ref errors, webContext.ToSessionContext(), "D", null, null, ref message, ref usdotDict);
                    if (taCabPr.getTaCabcardFiles().Count > 0)
                    {

                        // The reference becomes the printed file name that contains the vehicle's
                        // VIN. If several match, the last one wins; if none match, DocRefNbr keeps
                        // its previous value.
                        foreach (string filename in taCabPr.getTaCabcardFiles())
                        {
                            if (filename.Contains(irCredAssignDto.Vin))
                            {
                                irCredAssignDto.DocRefNbr = filename;
                            }
                        }

                    }


                }
                if (irCredAssignDto.DocType.Equals(Constants.CredentialDocumentTypes.STICKER))
                {

                }
                if (irCredAssignDto.DocType.Equals(Constants.CredentialDocumentTypes.VEHICLE_PERMIT))
                {
                    int printVehicleCount = 0;
                    string docRefNbr = generateReport.generateVehiclePermitReport(irCredAssignDto.AccountNbr, irCredAssignDto.FlNbr, irCredAssignDto.FlExpCcyy, irCredAssignDto.FlExpMm, irCredAssignDto.SupNbr, irCredAssignDto.VehId, printVehicleCount, webContext.ToSessionContext(), null, false);
                    irCredAssignDto.DocRefNbr = docRefNbr;
                }
                // The update runs for every row whatever its type, so rows with no branch above
                // are rewritten unchanged.
                _iMcsIrCredAssignCommandService.updateMcsIrCredAssignDto(irCredAssignDto);
            }
            logger.info("Exiting CredentialAssignment.generateReports");
        }

        /// <summary>
        /// Marks a PhxRegFail row with status "P", code "E*" and comment "E", and saves it through
        /// the payment command service with the current session context.
        /// </summary>
        private void updatePhxRegDto(PhxRegFailDto phxRegFailDto)
        {
            logger.info("Entering CredentialAssignment.updatePhxRegDto");
            phxRegFailDto.RegStatus = "P";
            phxRegFailDto.PhxRegCode = "E*";
            phxRegFailDto.McsComment = "E";
            _iPaymentCommandService.updatePhxRegFailDto(phxRegFailDto, webContext.ToSessionContext());
            logger.info("Exiting CredentialAssignment.updatePhxRegDto");

        }
    }
}
