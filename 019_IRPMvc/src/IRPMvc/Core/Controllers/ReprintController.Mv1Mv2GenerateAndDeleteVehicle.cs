/*
 * Reprints MV1/MV2 vehicle documents and serves the search and first load of the delete-vehicle
 * letter reprint page. RerintMv1Mv2_Generate validates the request and copies the fleet keys into
 * webContext. It then either builds an MV1 report for every vehicle matching the filters, or, for
 * each selected grid row, stamps the Mv1Mv2 number on registrant and sales-tax records, logs a
 * credential assignment and builds an MV1 or MV2 report. The collected files are merged by
 * MergeFiles, an event log row is written, and for print delivery a websocket request is queued on
 * webContext. webContext is shared state that each step overwrites, so the order of assignments
 * matters.
 */
using GenServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Vo.IRP;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Unity;
using Utility.Core.Models.ReprintIrp;
using Utility.Core.Interface;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace IRPMvc.Core.Controllers
{
    public partial class ReprintController : BaseController
    {
        #region Reprint Mv1 OR Mv2
        /// <summary>
        /// Common reprint mv1 and mv2. Generate link will call this parameter
        /// </summary>
        /// <param name="model">RerintMv1Mv2VM</param>
        /// <returns>redirectTo Return page</returns>
        [NonAction]
        private ActionResult RerintMv1Mv2_Generate(ReprintMv1Mv2VM model)
        {
            // Validation runs on the value object, and the view model is then rebuilt from that
            // same object, so the redisplayed page shows the object as it stands after validation.
            ReprintMv1Mv2Vo vo = model.toreprintMv1Mv2Vo();
            appErrors = _iReprintQueryService.validateReprintMv1Mv2GenerateBtn(vo);
            model = new ReprintMv1Mv2VM(vo);
            // Copying the validation errors into ModelState makes the IsValid check below false,
            // which skips all generation and only redisplays the page.
            if ((object)AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

            if (ModelState.IsValid)
            {
                {
                    AppErrors appError = new AppErrors();

                    // -1 marks an input that was not supplied; the fetch and report calls below
                    // receive these sentinels unchanged.
                    int inputAccNo = -1, inputVehid;

                    short inputFleetNo = -1, inputFltExpYr = -1, inputFltExpM = -1, inputSupNo = -1;
                    string inputVin = "";
                    string inputPltno = "";
                    string inputUnitno = "";

                    List<int> vehicleIds = new List<int>();
                    inputVehid = -1;
                    inputAccNo = model.AccountNo == null ? -1 : Convert.ToInt32(model.AccountNo);
                    // Null fields become -1. A value that does not fit in a short makes
                    // Convert.ToInt16 throw, which is not caught here.
                    inputFleetNo = model.FleetNbr == null ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNbr);
                    inputFltExpYr = model.FltExpYear == null ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpYear);
                    inputFltExpM = model.FltExpMM == null ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpMM);
                    inputSupNo = model.SupNbr == null ? Convert.ToInt16(-1) : Convert.ToInt16(model.SupNbr);
                    inputVin = model.VIN == null || model.VIN.Trim().Length == 0 ? "" : Convert.ToString(model.VIN.Trim());
                    inputPltno = model.PlateNbr == null || model.PlateNbr.Trim().Length == 0 ? "" : Convert.ToString(model.PlateNbr.Trim());
                    // Unlike VIN and plate, the length test is made before trimming, but the
                    // result is the same: "  " has length 2, so the trim branch runs and still
                    // yields "".
                    inputUnitno = model.UnitNbr == null || model.UnitNbr.Length == 0 ? "" : Convert.ToString(model.UnitNbr.Trim());

                    // This local appErrors hides the controller field of the same name; the field
                    // is reached below only through this.appErrors.
                    AppErrors appErrors = new AppErrors();
                    // If the fleet is found, its stored expiry month replaces the input one. For
                    // example, an input month of -1 becomes the fleet's real month whenever
                    // getFleet returns a row.
                    FleetDto fleetDto = _iFleetQueryService.getFleet(inputAccNo, inputFleetNo, inputFltExpYr, inputFltExpM);
                    if (fleetDto != null)
                        inputFltExpM = fleetDto.getFltExpMonth();

                    // One report generator is resolved from the Unity container and reused for
                    // every vehicle, so an OutPutMode set inside a loop stays set for the later
                    // vehicles.
                    GenerateReport generateReportObj = _iUnityContainer.Resolve<GenerateReport>();

                    List<string> files = new List<string>();
                    List<string> pdffiles = new List<string>();

                    // webContext must hold these keys before the two snapshots below are taken,
                    // because both snapshots copy whatever it holds at that moment.
                    webContext.AccountNumber = inputAccNo;
                    webContext.FleetNumber = inputFleetNo;
                    webContext.FleetExpCcYy = inputFltExpYr;
                    webContext.FleetExpMm = inputFltExpM;
                    webContext.SupplementNbr = inputSupNo;
                    webContext.ModuleName = "ReprintMv1Mv2";

                    // sessionContext is taken once and is not refreshed when the per-vehicle loop
                    // repoints webContext. The report calls therefore read its month and
                    // supplement as set here, while oriContext keeps the user id and language for
                    // restoring later.
                    SessionContext sessionContext = webContext.ToSessionContext();
                    SessionContext oriContext = webContext.ToSessionContext();

                    int resultCnt = 0;
                    if (model.ReprintAllVehicle)
                    {
                        // Flags the page so that cab-card generation is disabled while this
                        // reprint-all path runs.
                        disableCCGenerate = true;
                        DataSet vehicleDetails = null;
                        bool @checkRecordCount = false;
                        // To set the page flag which indicates if the reprint should happen in all fleet page.
                        webContext.IsInternal = oriContext.IsInternal;
                        // Fetches page 1 sorted by UNIT_NBR ascending, using the input filters.
                        // The record count returned by ref is reset straight afterwards and never
                        // read.
                        vehicleDetails = _iVehicleQueryService.fetchRecordsForReprintMV1MV2(1, -1, "UNIT_NBR", SortDirection.ASC,
                        inputAccNo, -1, -1, "", inputFleetNo, inputFltExpYr, inputFltExpM, inputSupNo, -1, "", inputVin, inputPltno, "", inputUnitno, "", -1, out checkRecordCount, ref resultCnt, true);
                        resultCnt = 0;
                        webContext.UserId = oriContext.getUserId();
                        webContext.UserLanguagePref = oriContext.getUserLanguagePref();
                        //UI - Issue - 19-MAR-2015 - UI preservation  -Start
                        var disableProrate = _iFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                        webContext.IsFRPFleet = disableProrate;
                        //UI - Issue - 19-MAR-2015 - UI preservation  - End
                        if (vehicleDetails != null && vehicleDetails.Tables[0].Rows.Count > 0)
                        {
                            // Each fetched row supplies a VEH_ID, and one MV1 report is generated
                            // for it. No registrant, sales-tax or credential-assignment update is
                            // made on this path.
                            foreach (DataRow drVeh in vehicleDetails.Tables[0].Rows)
                            {
                                vehicleIds.Add(inputVehid);
                                inputVehid = Convert.ToInt32(drVeh["VEH_ID"]);
                                // The "P" delivery type switches the shared generator to print
                                // output before the report call.
                                if (model.SelectedElectronicDelieveryType == "P")
                                {
                                    generateReportObj.OutPutMode = GenerateReport.OUTPUT_PRINT;
                                }
                                bool add = false;
                                // The month and supplement come from the sessionContext snapshot,
                                // while account, fleet and year come from the parsed inputs.
                                var result = generateReportObj.generateMV1Report(inputAccNo, inputFleetNo, inputFltExpYr, sessionContext.getFleetExpMm(), sessionContext.getSupplementNbr(), inputVehid, sessionContext);

                                pdffiles.Add(result);
                            }
                            files.AddRange(pdffiles);
                        }
                    }
                    else
                    {
                        int selectCount = 0;
                        if (model.reprintMv1Mv2VM != null)
                        {

                            // Counts the grid rows the user ticked. A null grid list leaves the
                            // count at 0, so no vehicle is processed.
                            selectCount = model.reprintMv1Mv2VM.Where(a => a.isSelected).Count();
                        }
                        bool vehselected = false;
                        if (selectCount > 0)
                            vehselected = true;




                        List<int> vehIds = new List<int>();
                        List<VehicleSelectionDto> dbAllVehList = new List<VehicleSelectionDto>();
                        Dictionary<string, string> sortFieldNameRenameMap_outValSample = new Dictionary<string, string>();
                        string orderByCoumnName = "SUP_NBR";
                        SortDirection orderType = SortDirection.ASC;


                        if (vehselected)
                        {
                            dbAllVehList = new List<VehicleSelectionDto>();
                            int TotRecordCount = 0;
                            // Re-reads the candidate vehicles from the database with the
                            // webContext keys, limited to page 1 of BLOCK_SIZE rows. Internal
                            // users pass DateTime.MinValue as the date filter and others pass
                            // today's date.
                            VehicleSelectionDto[] dbVehList = _iVehicleQueryService.fetchRecordsForReprintMV1MV2(orderByCoumnName, orderType, webContext.SupplementNbr,
                                                      Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, inputPltno, inputVin, inputUnitno, 1, Convert.ToInt32(UtilSettings.BLOCK_SIZE), ref TotRecordCount, webContext.IsInternal ? DateTime.MinValue : DateTime.Now.Date);


                            bool showStickerMsg = false;
                            foreach (var dto in dbVehList)
                            {
                                // A database row is matched to a grid row by VIN and supplement
                                // number; Find returns the first grid row that matches.
                                var key = model.reprintMv1Mv2VM.Find(a => a.VIN == dto.Vin && a.SupNbr == dto.SuppNo);
                                if (key != null)
                                {
                                    if (key.isSelected)
                                    {
                                        // The warning flag is raised once, when any selected
                                        // vehicle has StickerAssignF "N" and a new decal was
                                        // requested. That vehicle is still added to the processing
                                        // list.
                                        if (!showStickerMsg && dto.StickerAssignF == "N" && model.IssueNewDecal)
                                        {
                                            showStickerMsg = true;
                                        }
                                        dbAllVehList.Add(dto);
                                    }
                                }
                            }

                            // Show the Message as Decal Assigned to vehicle in supplement can't issue new decal
                            if (showStickerMsg)
                            {
                                // The warning goes into the local appError, which is only copied
                                // to ModelState after generation finishes, so it does not stop
                                // generation.
                                appError.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPCRED28));
                            }
                        }
                        for (int iSelectedVeh = 0; iSelectedVeh < dbAllVehList.Count; iSelectedVeh++)
                        {
                            // Rows without a positive VehicleId are skipped, so they add no entry
                            // to pdffiles.
                            if (dbAllVehList[iSelectedVeh].VehicleId > 0)
                            {

                                // webContext is repointed to this vehicle's keys, so after the
                                // loop it holds the keys of the last vehicle processed.
                                webContext.AccountNumber = dbAllVehList[iSelectedVeh].AccountNo;
                                webContext.FleetNumber = dbAllVehList[iSelectedVeh].FleetNo;
                                webContext.FleetExpCcYy = dbAllVehList[iSelectedVeh].FltExpYear;
                                webContext.FleetExpMm = dbAllVehList[iSelectedVeh].FltExpMonth;
                                webContext.SupplementNbr = dbAllVehList[iSelectedVeh].SuppNo;

                                //UI - Issue - 19-MAR-2015-UI preservation - Start
                                var disableProrate = _iFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                                webContext.IsFRPFleet = disableProrate;
                                //UI - Issue - 19-MAR-2015 - UI preservation - End

                                #region Issue 108247 - March - 05 - 2015, supno shown as -1 for shopping cart suppliment

                                if (webContext.SupplementNbr != -1)
                                {
                                    // For a supplement of type "SHP" whose cross-reference equals
                                    // the current number, webContext takes the supplement's own
                                    // number instead.
                                    SupplementDto suppDtoShp = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                                    if (suppDtoShp != null && StringUtil.equalsIgnoreCase(suppDtoShp.getSuppTypeInd(), "SHP") && suppDtoShp.getSuppNbrXref() == webContext.SupplementNbr)
                                    {
                                        webContext.SupplementNbr = suppDtoShp.getSuppNbr();
                                    }
                                }

                                #endregion Issue 108247 - March - 05 - 2015, supno shown as -1 for shopping cart suppliment


                                webContext.UserId = oriContext.getUserId();
                                webContext.UserLanguagePref = oriContext.getUserLanguagePref();
                                vehicleIds.Add(dbAllVehList[iSelectedVeh].VehicleId);
                                inputVehid = dbAllVehList[iSelectedVeh].VehicleId;
                                // The user id and language are restored from oriContext on the
                                // reused sessionContext before it is passed to the report calls.
                                sessionContext.setUserId(oriContext.getUserId());
                                sessionContext.setUserLanguagePref(oriContext.getUserLanguagePref());
                                if (model.SelectedElectronicDelieveryType == "P")
                                {
                                    // Sets print output on the shared generator using
                                    // TaCabCardPrint's print constant.
                                    generateReportObj.OutPutMode = TaCabCardPrint.OUTPUT_PRINT;
                                }
                                // Reset for each vehicle. When neither the MV1 nor the MV2 branch
                                // runs, an empty string is added to pdffiles.
                                string pdffileMv = "";
                                List<McsIrCredAssignDto> resultswebServices = new List<McsIrCredAssignDto>();

                                #region MV1 Report
                                /** If vin does not has hstexemptioncd then it is for mv1 **/
                                var vDto = _iVehicleQueryService.fetchVehicleDetails(dbAllVehList[iSelectedVeh].VehicleId);
                                // The supplement and registrant lookups use this vehicle's own
                                // keys. The sales-tax lookup below uses the parsed inputs and the
                                // sessionContext month and supplement.
                                var vehSuppDto = _iVehicleQueryService.fetchVehicleSupplementDetails(dbAllVehList[iSelectedVeh].AccountNo, dbAllVehList[iSelectedVeh].FleetNo,
                                    dbAllVehList[iSelectedVeh].FltExpYear, dbAllVehList[iSelectedVeh].FltExpMonth, dbAllVehList[iSelectedVeh].SuppNo, dbAllVehList[iSelectedVeh].VehicleId);
                                var regDto = _iVehicleQueryService.fetchRegistrantDetails(dbAllVehList[iSelectedVeh].AccountNo, dbAllVehList[iSelectedVeh].FleetNo,
                                    dbAllVehList[iSelectedVeh].FltExpYear, dbAllVehList[iSelectedVeh].FltExpMonth, dbAllVehList[iSelectedVeh].SuppNo, dbAllVehList[iSelectedVeh].VehicleId);
                                var salesTaxDto = _mcsIrSalesTaxDao.getMcsIrSalesTaxDto(inputAccNo, inputFltExpYr, sessionContext.getFleetExpMm(), inputFleetNo, sessionContext.getSupplementNbr(), dbAllVehList[iSelectedVeh].VehicleId);
                                // CheckForMV1 needs a blank HstExemptionCd and the MV2 test needs
                                // a non-blank one, so at most one of the two branches runs for a
                                // vehicle.
                                if (CheckForMV1(vehSuppDto))
                                {
                                    // The entered Mv1Mv2 number is written to the registrant and
                                    // to the sales-tax row before the report is built.
                                    regDto.MV1 = model.Mv1Mv2;
                                    salesTaxDto.MvNbr = model.Mv1Mv2;
                                    salesTaxDto.MvType = CredentialDocumentTypes.MV1;
                                    _registrantDao.updateRegistrant(regDto);
                                    _mcsIrSalesTaxDao.updateMcsIrSalesTaxDto(salesTaxDto);
                                    // The credential-assignment row gets its document type here
                                    // and takes the generated report reference as DocRefNbr before
                                    // it is inserted.
                                    var mcsIrCredAssignDto = setCommonProperties(vehSuppDto, vDto);
                                    mcsIrCredAssignDto.DocType = CredentialDocumentTypes.MV1;
                                    pdffileMv = generateReportObj.generateMV1Report(inputAccNo, inputFleetNo, inputFltExpYr, sessionContext.getFleetExpMm(), sessionContext.getSupplementNbr(), dbAllVehList[iSelectedVeh].VehicleId, sessionContext);
                                    mcsIrCredAssignDto.DocRefNbr = pdffileMv;
                                    resultswebServices.Add(mcsIrCredAssignDto);
                                    _iMcsIrCredAssignCommandService.insertMcsIrCredAssignDtoList(resultswebServices, webContext.ToSessionContext());
                                }
                                #endregion
                                #region MV2 Report
                                // MV2 applies when the exemption code is non-blank and not "50",
                                // compared without case. A code of "50" gives neither report; a
                                // blank code gives MV1 only when an "RST" fee row exists.
                                if (StringUtil.isNotBlank(vehSuppDto.HstExemptionCd) && (!StringUtil.equalsIgnoreCase(vehSuppDto.HstExemptionCd, "50")))
                                {
                                    regDto.MV2 = model.Mv1Mv2;
                                    salesTaxDto.MvNbr = model.Mv1Mv2;
                                    salesTaxDto.MvType = CredentialDocumentTypes.MV2;
                                    _registrantDao.updateRegistrant(regDto);
                                    _mcsIrSalesTaxDao.updateMcsIrSalesTaxDto(salesTaxDto);
                                    var mcsIrCredAssignDto = setCommonProperties(vehSuppDto, vDto);
                                    mcsIrCredAssignDto.DocType = CredentialDocumentTypes.MV2;
                                    pdffileMv = generateReportObj.generateMV2Report(inputAccNo, inputFleetNo, inputFltExpYr, sessionContext.getFleetExpMm(), sessionContext.getSupplementNbr(), dbAllVehList[iSelectedVeh].VehicleId, sessionContext);
                                    mcsIrCredAssignDto.DocRefNbr = pdffileMv;
                                    resultswebServices.Add(mcsIrCredAssignDto);
                                    _iMcsIrCredAssignCommandService.insertMcsIrCredAssignDtoList(resultswebServices, webContext.ToSessionContext());
                                }
                                #endregion
                                pdffiles.Add(pdffileMv);
                            }
                        }
                        // pdffiles may contain empty strings for vehicles that got no document,
                        // and these are passed to the merge as they are.
                        files.AddRange(pdffiles);
                    }

                    // Merging, event logging and the print request only happen when at least one
                    // entry was collected. Otherwise only the local appError messages are shown.
                    if (files.Count > 0)
                    {
                        string outmergepdfFile, outMergeFile;
                        // The merged file name uses the parsed input keys, not the last vehicle's
                        // keys, so an omitted supplement appears as -1.
                        MergeFiles(inputAccNo, inputFleetNo, inputFltExpYr, inputSupNo, inputFltExpM, files, oriContext, out outmergepdfFile, out outMergeFile);

                        if (StringUtil.isNotBlank(outMergeFile))
                        {
                            // Create a dto and insert it into the MCS_EVENT_LOG
                            McsEventLogDto mcsEventLogDto = new McsEventLogDto();
                            Int32 accountNbr = inputAccNo;
                            Int16 fleetNbr = Convert.ToInt16(inputFleetNo);
                            Int16 flExpCcyy = Convert.ToInt16(inputFltExpYr);
                            Int16 supNbr = Convert.ToInt16(inputSupNo);
                            Int16 flExpMm = Convert.ToInt16(inputFltExpM);

                            mcsEventLogDto.AccountNbr = accountNbr;
                            mcsEventLogDto.FlNbr = fleetNbr;
                            mcsEventLogDto.FlExpCcyy = flExpCcyy;
                            mcsEventLogDto.FlExpMm = flExpMm;
                            mcsEventLogDto.SupNbr = supNbr;
                            // Event data is "Reprint", the separator, the account number and a
                            // closing separator.
                            mcsEventLogDto.Eventdata = "Reprint" + CommonConstants.CmndStrSep + mcsEventLogDto.AccountNbr + CommonConstants.CmndStrSep;


                            mcsEventLogDto.EventTs = DateTime.Now;
                            mcsEventLogDto.EventType = EventLog.REPRINT_CAB_CARD;
                            mcsEventLogDto.ApplicationType = "IRP";
                            mcsEventLogDto.WorkStationId = webContext.WorkstationId;
                            _iMcsEventLogCommandService.insertMcsEventLogDto(mcsEventLogDto, sessionContext);
                        }
                        //Initiate Proflex construction for ESC mode 
                        if (model.SelectedElectronicDelieveryType == "P")
                        {
                            string _webserviceurl = UtilSettings.CredentialsActivityPath;
                            // The document type for the print request is taken from the last
                            // vehicle id handled, read with the sessionContext snapshot keys. Any
                            // vehicle that fails CheckForMV1 is labelled MV2.
                            var vehSuppDto = _iVehicleQueryService.fetchVehicleSupplementDetails(sessionContext.getCan(), sessionContext.getFleetNumber(), sessionContext.getFleetExpCcYy(), sessionContext.getFleetExpMm(), sessionContext.getSupplementNbr(), inputVehid);
                            var vehDocType = CheckForMV1(vehSuppDto) ? CredentialDocumentTypes.MV1 : CredentialDocumentTypes.MV2;

                            JObject jObj = new JObject();
                            jObj["AccountNo"] = sessionContext.getCan();
                            jObj["FleetNo"] = sessionContext.getFleetNumber();
                            jObj["FleetExPYr"] = sessionContext.getFleetExpCcYy();
                            jObj["FleetExpMn"] = sessionContext.getFleetExpMm();
                            jObj["SuppNo"] = sessionContext.getSupplementNbr();
                            jObj["VehId"] = inputVehid;
                            jObj["ServiceUrl"] = _webserviceurl;
                            jObj["UserId"] = sessionContext.UserId;
                            jObj["OfficeId"] = sessionContext.OfficeId;
                            jObj["VehDocType"] = vehDocType;
                            jObj["UserLanguagePref"] = sessionContext.UserLanguagePref;

                            var requestObj = new JObject();
                            // The vehicle arguments are serialized to a JSON string and nested
                            // inside RequestArgs, so the receiver must parse two levels.
                            requestObj["ApplicationType"] = WebSocket.WebSocketRequestType.Credential;
                            requestObj["Operation"] = WebSocket.WebSocketRequestType.IrpCredential;
                            requestObj["RequestArgs"] = jObj.ToString();
                            string outputString = requestObj.ToString();
                            var webScktJson = "setTimeout(function(){callWebSocket(" + outputString + ");},500);";
                            // The request is stored only when no credential script is already
                            // pending, so an earlier pending request is not overwritten.
                            if (StringUtil.isBlank(webContext.ScriptToOpenActiveXForCredential))
                                webContext.ScriptToOpenActiveXForCredential = outputString;
                        }

                        // Three error sets are surfaced in turn: the local sticker warning set,
                        // the local appErrors and the controller's this.appErrors. For the field,
                        // errors are copied when present and messages only when there are no
                        // errors.
                        if ((object)AppUtil.extractMessages(appError) != null || (object)AppUtil.extractErrors(appError) != null)
                        {
                            _CoreUtil.setModelErrors(appError, ModelState);
                        }
                        if ((object)AppUtil.extractMessages(appErrors) != null || (object)AppUtil.extractErrors(appErrors) != null)
                        {
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                        }
                        if ((object)AppUtil.extractErrors(this.appErrors) != null)
                        {
                            _CoreUtil.setModelErrors(this.appErrors, ModelState);
                        }
                        else
                        {
                            if ((object)AppUtil.extractMessages(this.appErrors) != null)
                            {
                                _CoreUtil.setModelErrors(this.appErrors, ModelState);
                            }
                        }
                    }
                    else
                    {
                        if ((object)AppUtil.extractMessages(appError) != null || (object)AppUtil.extractErrors(appError) != null)
                        {
                            _CoreUtil.setModelErrors(appError, ModelState);
                        }
                    }
                }
            }

            // The grid is always shown on return, whether generation ran, failed validation or
            // produced no files.
            model.isDisplayMv1Mv2Grid = true;
            return returnReprintMv1Mv2(model);
        }

        //method to merge pdf
        public void MergeFiles(int accountno, short fleetno, short fleetexpyear, short suppno, short fleetexpmonth, List<string> taPdfFiles,
           SessionContext oricontext, out string mergePdfFile, out string MergeFile)
        {

            // The timestamp has one-second resolution. The base name reads "ReprintTA_" followed
            // by account, fleet, year, month, supplement and timestamp joined by dots; for
            // example, account 1001, fleet 2 and supplement -1 give
            // "ReprintTA_1001.2.<year>.<month>.-1.<stamp>".
            string dateTime = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");
            mergePdfFile = "ReprintTA_" + accountno.ToString()
                           + "." + fleetno.ToString() + "." + fleetexpyear.ToString() + "." + fleetexpmonth.ToString() + "." + suppno.ToString() + "." + dateTime;
            // The base name is turned into the final report file name with the PDF suffix and the
            // current user id.
            mergePdfFile = AppUtil.getReportFileName(mergePdfFile, IFTAConstants.CredentialFileSuffix.PDF, webContext.UserId);
            // The listed files are merged into one PDF under MergeFilePath. The result is returned
            // through MergeFile and also stored on the caller's oricontext.CurrentData.
            MergeFile = AppUtil.mergePdfFiles(taPdfFiles, IrpSettings.MergeFilePath, mergePdfFile);
            oricontext.CurrentData = MergeFile;
        }
        /// <summary>
        /// Builds a credential-assignment row. Fleet keys come from the vehicle supplement, VIN and
        /// ids from the vehicle, and plate, sticker, unit and MV numbers from the registrant looked
        /// up by the supplement's registration id. Status is "A", DocRefNbr is left empty for the
        /// caller to fill, and the audit fields use the current time and the webContext user.
        /// </summary>
        private McsIrCredAssignDto setCommonProperties(VehicleSupplementDto vehSuppDto, VehicleDto vehicleDto)
        {
            McsIrCredAssignDto dto = new McsIrCredAssignDto();
            dto.AccountNbr = vehSuppDto.AccountNo;
            dto.FlNbr = vehSuppDto.FleetNo;
            dto.FlExpCcyy = vehSuppDto.FltExpYr;
            dto.FlExpMm = vehSuppDto.FltExpM;
            dto.SupNbr = vehSuppDto.SuppNo;
            dto.VehId = vehicleDto.VehicleID;
            dto.Vin = vehicleDto.VIN;
            dto.SysVin = vehicleDto.getPhoenixVehId();
            var regDto = _registrantDao.fetchRegistrantDetails(vehSuppDto.getRegId());
            dto.PermitNbr = regDto.TitleNo;
            dto.PlateNbr = regDto.PlateNbr;
            dto.StkrNbr = regDto.StkrNbr;
            dto.UnitNbr = regDto.UnitNo;
            dto.Mv1 = regDto.MV1;
            dto.Mv2 = regDto.MV2;
            dto.Status = "A";
            dto.DocRefNbr = "";
            dto.OfficeId = webContext.OfficeId;
            dto.CreateTs = DateTime.Now;
            dto.CreateUserid = webContext.UserId;
            dto.LastUpdTs = DateTime.Now;
            dto.LastUpdUserid = webContext.UserId;
            return dto;
        }
        private bool CheckForMV1(VehicleSupplementDto vehSuppDto)
        {
            bool res = false;
            // Returns true only when the exemption code is blank and a fee row of type "RST"
            // exists for the vehicle supplement. A non-blank code always gives false without a fee
            // lookup.
            if (StringUtil.isBlank(vehSuppDto.HstExemptionCd))
            {
                var dto = _vehSupFeeDao.getVehicleSupplementFee(vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehSuppDto.SuppNo, vehSuppDto.VehID, "RST");
                if (dto != null)
                {
                    res = true;
                }

            }
            return res;
        }
        #endregion

        #region ReprintDeleteVehicle_Search
        /// <summary>
        /// Handles the delete-vehicle letter search. External users must pass the service-provider
        /// check, and a reprint-all request must include month and supplement. It then queries
        /// matching vehicles only to set the grid and generation flags on the page.
        /// </summary>
        public ActionResult ReprintDeleteVehicle_Search(ReprintDeleteVehicleVM model)
        {
            if (ModelState.IsValid)
            {
                SessionContext sessionContext = webContext.ToSessionContext(); // session context is headless,we use only values

                AppErrors appErrors = new AppErrors();
                if (!webContext.IsInternal)
                {
                    // Missing account, fleet or year are sent to the service-provider check as 0
                    // rather than -1.
                    appErrors = _webUserUtilityIRP.checkForServiceProvider(model.AccountNo == null ? 0 : Convert.ToInt32(model.AccountNo),
                                                                                   model.FleetNbr == null ? Convert.ToInt16(0) : Convert.ToInt16(model.FleetNbr),
                                                                                   model.FltExpYear == null ? Convert.ToInt16(0) : Convert.ToInt16(model.FltExpYear),
                                                                                                                sessionContext);
                    // A failed service-provider check hides the grid and returns the page at once,
                    // before the input is parsed.
                    if ((object)AppUtil.extractErrors(appErrors) != null)
                    {
                        model.isDisplayGrid = false;
                        this._CoreUtil.setModelErrors(appErrors, ModelState);
                        return returnReprintDeleteVehicle(model);
                    }
                    else
                    {
                        model.isDisplayGrid = true;
                    }
                }
                // Clearing ModelState drops the model-binding errors, so the only errors left are
                // the ones added below.
                this.ModelState.Clear();
                model.ReprintDeleteVehicleVMList = null;
                // Reprint-all needs both fleet expiry month and supplement number; each missing
                // one adds a GEN1226 error naming the field label.
                if (model.ReprintAllVehicle)
                {
                    if (model.FltExpMonth == null)
                    {
                        this.appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1226, new String[] { AppResources.lblFleetExpirationMonth }));

                    }
                    if (model.SupNo == null)
                    {
                        this.appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1226, new String[] { AppResources.lblSupplementNo }));
                    }
                }

                // Errors added to this.appErrors are copied into ModelState, so the IsValid check
                // that follows blocks the query.
                if ((object)AppUtil.extractString(this.appErrors) != null)
                {
                    this._CoreUtil.setModelErrors(this.appErrors, ModelState);
                }
                if (ModelState.IsValid)
                {
                    int inputAccNo = -1;


                    short inputFleetNo = -1, inputFltExpYr = -1, inputSupNo = -1, inputFltExpM = -1;

                    string inputVin = null;
                    string inputPltno = null;
                    string inputUnitno = null;
                    int pageId = 1;
                    int TotRecordCount = 0;
                    ArrayList checkAll = new ArrayList();



                    // Same -1 sentinel parsing as in the MV1/MV2 path, including the untrimmed
                    // length test on the unit number.
                    inputAccNo = model.AccountNo == null ? -1 : Convert.ToInt32(model.AccountNo);
                    inputFleetNo = model.FleetNbr == null ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNbr);
                    inputFltExpYr = model.FltExpYear == null ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpYear);
                    inputSupNo = model.SupNo == null ? Convert.ToInt16(-1) : Convert.ToInt16(model.SupNo);
                    inputFltExpM = model.FltExpMonth == null ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpMonth);
                    inputVin = model.VIN == null || model.VIN.Trim().Length == 0 ? "" : Convert.ToString(model.VIN.Trim());
                    inputPltno = model.PlateNbr == null || model.PlateNbr.Trim().Length == 0 ? "" : Convert.ToString(model.PlateNbr.Trim());
                    inputUnitno = model.UnitNbr == null || model.UnitNbr.Length == 0 ? "" : Convert.ToString(model.UnitNbr.Trim());
                    FleetDto fleetDto = new FleetDto();
                    // A found fleet supplies its stored expiry month in place of the input one.
                    fleetDto = _iFleetQueryService.getFleet(inputAccNo, inputFleetNo, inputFltExpYr, inputFltExpM);
                    if (fleetDto != null)
                        inputFltExpM = fleetDto.getFltExpMonth();
                    string orderByCoumnName = "UNIT_NBR";
                    SortDirection orderType = 0;

                    webContext.AccountNumber = inputAccNo;
                    webContext.FleetNumber = inputFleetNo;
                    webContext.FleetExpCcYy = inputFltExpYr;
                    webContext.FleetExpMm = inputFltExpM;
                    webContext.SupplementNbr = inputSupNo;

                    // Non-internal users are filtered by the current date and time, internal users
                    // by DateTime.MinValue. The fetched rows are not stored on the model; they
                    // only decide the flags below.
                    VehicleSelectionDto[] dbVehList = _iVehicleQueryService.fetchvehiclesupplementforReprintDeleteVehicleLetter(orderByCoumnName, orderType, inputAccNo, inputFleetNo, inputFltExpYr, inputFltExpM, inputSupNo,
                                                             inputPltno, inputVin, inputUnitno, sessionContext.IsInternal ? DateTime.MinValue : DateTime.Now, pageId, Convert.ToInt32(UtilSettings.BLOCK_SIZE), ref TotRecordCount);
                    // The grid is shown in both cases. Cab-card generation is disabled only when
                    // at least one vehicle matched.
                    if (dbVehList.Length > 0)
                    {
                        model.isDisplayGrid = true;
                        disableCCGenerate = true;
                    }
                    else
                    {
                        model.isDisplayGrid = true;
                        disableCCGenerate = false;
                    }

                }
            }
            return returnReprintDeleteVehicle(model);
        }

        /// <summary>
        /// Loads the page data onto the model and then renders the delete-vehicle view; every
        /// search exit goes through here.
        /// </summary>
        private ActionResult returnReprintDeleteVehicle(ReprintDeleteVehicleVM model)
        {
            setPageLoadForReprintDeleteVehicleLetter(model);
            return View(ControllerConstants.DisplayPage.ReprintDeleteVehicle.ToString(), model);
        }

        #endregion

        #region ReprintDeleteVehicle_PageLoad
        /// <summary>
        /// The posted model and ModelState are discarded, so the page always opens from a fresh,
        /// empty view model.
        /// </summary>
        public ActionResult ReprintDeleteVehicle_PageLoad(ReprintDeleteVehicleVM model)
        {
            ActionResult view = null;
            this.ModelState.Clear();
            model = new ReprintDeleteVehicleVM();
            setPageLoadForReprintDeleteVehicleLetter(model);
            view = View(ControllerConstants.DisplayPage.ReprintDeleteVehicle.ToString(), model);
            return view;
        }


        #endregion

    }
}
