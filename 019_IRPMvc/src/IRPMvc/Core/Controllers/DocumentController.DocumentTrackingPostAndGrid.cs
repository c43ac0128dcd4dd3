/*
 * Serves the document tracking page for a fleet supplement: page load and refresh, the back post,
 * saving each vehicle's document statuses, and the AJAX endpoints for the grid, the printed report
 * and DMS links. Page load reads the encrypted query string into the view model and renders the
 * view. The grid then calls DocumentTrackingFetchRecords, which turns each vehicle row into
 * '#'-joined string cells holding JSON document entries. Account, fleet, expiry and supplement
 * values come from webContext or the posted form. saveCurrentDataToDocuTemp and
 * DocumentTrackingFetchDmsLink add to the controller's shared errors collection rather than a
 * local one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using IRPMvc.Core.Models;
using Utility.Core.Models;
using Utility.Core.Models.Document;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using Unity;
using Utility.Core.Interface;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Microsoft.AspNetCore.Mvc.Rendering;
using Document = Utility.Core.Models.Document;

namespace IRPMvc.Core.Controllers
{
    public partial class DocumentController : BaseController
    {
        #region Data Save Methods
        /// <summary>
        /// Copies every grid row's document statuses into a DocuTempDto, validates it and saves it.
        /// Returns false when the shared errors collection holds any error after the loop, and
        /// anything already in that collection also counts. docuTempDtos is filled with each row
        /// that passed, in grid order.
        /// </summary>
        public bool saveCurrentDataToDocuTemp(DocumentTrackingVM documentTrackingVM, ref List<DocuTempDto> docuTempDtos)
        {
            DocuTempDto docuTempDto = new DocuTempDto();

            // Each pass starts a new DTO, so no values carry over from the previous row.
            for (int rowCount = 0; rowCount < documentTrackingVM.DocumentTrackingGridRows.Count; rowCount++)
            {
                docuTempDto = new DocuTempDto();
                docuTempDto.setAdvalorenF(string.Empty);

                // Documents is read by fixed position, so every row must hold at least 22
                // documents in this order. The slot at index 5, for example, always lands in
                // EMTST. A shorter list throws ArgumentOutOfRangeException.
                docuTempDto.LAPV = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[0].DocStatInd;
                docuTempDto.BOSL = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[1].DocStatInd;
                docuTempDto.OPOAT = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[2].DocStatInd;
                docuTempDto.OOSP = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[3].DocStatInd;
                docuTempDto.OSSCF = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[4].DocStatInd;
                docuTempDto.EMTST = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[5].DocStatInd;
                docuTempDto.ONVIS = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[6].DocStatInd;
                docuTempDto.OOPRV = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[7].DocStatInd;
                docuTempDto.OTLE = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[8].DocStatInd;
                docuTempDto.OCFO = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[9].DocStatInd;
                docuTempDto.OPCNL = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[10].DocStatInd;
                docuTempDto.LRELS = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[11].DocStatInd;
                docuTempDto.SRLV6 = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[12].DocStatInd;
                docuTempDto.OCSTF = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[13].DocStatInd;
                docuTempDto.IRPPL = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[14].DocStatInd;
                docuTempDto.PLCRP = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[15].DocStatInd;
                docuTempDto.PRSZP = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[16].DocStatInd;
                docuTempDto.STFMG = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[17].DocStatInd;
                docuTempDto.STRNU = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[18].DocStatInd;
                docuTempDto.ADENS = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[19].DocStatInd;
                docuTempDto.B3CSF = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[20].DocStatInd;
                docuTempDto.OWGTS = documentTrackingVM.DocumentTrackingGridRows[rowCount].Documents[21].DocStatInd;


                docuTempDto.setTitleF(string.Empty);
                docuTempDto.setSalesTaxF(string.Empty);
                // Of these flags, only the plate-returned flag gets a value, "N". The rest are set
                // to empty strings.
                docuTempDto.setPlateReturnedF("N");
                docuTempDto.setCabCardReturnF(string.Empty);
                docuTempDto.setNonUseF(string.Empty);
                docuTempDto.setMoreDocsF(string.Empty);
                docuTempDto.VehicleId = documentTrackingVM.DocumentTrackingGridRows[rowCount].vehId;
                docuTempDto.UnitNo = documentTrackingVM.DocumentTrackingGridRows[rowCount].unitNumber;
                // Convert throws FormatException on non-numeric text and OverflowException when a
                // value does not fit Int16 or Int32.
                docuTempDto.AccountNo = Convert.ToInt32(documentTrackingVM.AccountNo);
                docuTempDto.FleetNo = Convert.ToInt16(documentTrackingVM.FleetNo);
                docuTempDto.FltExpCcYy = Convert.ToInt16(webContext.FleetExpCcYy);
                docuTempDto.FltExpMm = Convert.ToInt16(webContext.FleetExpMm);
                docuTempDto.SupNo = Convert.ToInt16(documentTrackingVM.SupplementNo);
                docuTempDto.VinId = documentTrackingVM.DocumentTrackingGridRows[rowCount].Vin;

                // Validation results go into the controller-level errors, so one row's errors are
                // still there when later rows are checked.
                errors.addAppErrors(_iDocumentTrackingQueryService.validate(docuTempDto, webContext.ToSessionContext(), 1));

                // After the first failing row this test stays false, so no later row is added or
                // saved, even one that is valid.
                if (AppUtil.extractErrors(errors) == null)
                {
                    docuTempDtos.Add(docuTempDto);
                    // The whole list built so far is passed on each pass. With three valid rows,
                    // the update runs three times with lists of one, two and three DTOs.
                    _iDocumentTrackingCommandService.updateDocuTempDtosToDocuTemp(docuTempDtos, webContext.ToSessionContext());
                }
            }

            if (AppUtil.extractErrors(errors) != null)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Validate Methods
        private AppErrors ValidatePlaterReturnDate(DocumentTrackingVM documentTrackingVM)
        {
            AppErrors errors = new AppErrors();

            foreach (DocumentTrackingVM.DocumentTrackingGridRowVM documentTrackingGridRowVM in documentTrackingVM.DocumentTrackingGridRows)
            {
                if (Constants.IsPlateReturnDate)
                {
                }
            }

            return errors;
        }
        #endregion

        #region POST Methods
        //POST : DocumentTrackingBack
        private ActionResult DocumentTracking_Back(DocumentTrackingVM documentTrackingVM, IFormCollection incommingFormCollection)
        {
            // The default result shows the page again with the posted model. Only a valid model
            // state replaces it with a redirect.
            ActionResult ar = View(ControllerConstants.DisplayPage.DocumentTracking.ToString(), documentTrackingVM);
            AppErrors errors = new AppErrors();

            // Errors on each row's PlateReturnDate entry are cleared before validity is checked
            // again, so those fields are not meant to hold the user on this page.
            if (ModelState.IsValid == false)
                RemoveErrorForPlateReturnDate(documentTrackingVM);

            if (ModelState.IsValid == true)
            {
                // Clearing the state keeps posted values and errors from carrying over into the
                // page reached by the redirect.
                ModelState.Clear();
                ar = RedirectToAction("ProcessRequest", new { displayPage = ControllerConstants.DisplayPage.FleetUnitSpecialApplications, querystring = documentTrackingVM.QueryString });
            }

            return ar;
        }

        //POST : DocumentTrackingRefresh
        private ActionResult DocumentTracking_Refresh(DocumentTrackingVM documentTrackingVM, IFormCollection incommingFormCollection)
        {
            ActionResult ar;
            // The query string and submit flag are saved first because the view model is replaced
            // on the next lines, which discards every other posted value.
            string querystring = documentTrackingVM.QueryString;
            bool isSubmit = documentTrackingVM.isSubmit;
            documentTrackingVM = new DocumentTrackingVM();
            documentTrackingVM.isSubmit = isSubmit;
            ar = DocumentTrackingPageLoad(documentTrackingVM, incommingFormCollection, querystring);

            return ar;
        }
        private void RemoveErrorForPlateReturnDate(DocumentTrackingVM documentTrackingVM)
        {
            // Clears errors only for the PlateReturnDate keys. Other validation errors on the rows
            // stay in ModelState.
            int recordsCount = documentTrackingVM.DocumentTrackingGridRows.Count();
            for (int i = 0; i < recordsCount; i++)
            {
                // The keys follow MVC's indexed binding names, for example
                // "DocumentTrackingGridRows[2].PlateReturnDate". Rows that have no entry are
                // skipped.
                if (ModelState.ContainsKey("DocumentTrackingGridRows[" + i + "].PlateReturnDate"))
                    ModelState["DocumentTrackingGridRows[" + i + "].PlateReturnDate"].Errors.Clear();
            }
        }
        #endregion

        #region Grid Methods
        /// <summary> 
        /// This is called when ever we need to fetch Document Tracking Grid Rows
        /// </summary>
        public ActionResult DocumentTrackingFetchRecords(JQueryDataTableParamModel param)
        {
            AppErrors errors = new AppErrors();

            // Every filter value comes from the posted form, not from webContext.
            int accountNumber = StringUtil.ConvertToInt(StringUtil.trimToEmpty(Request.Form["AccountNo"].ToString()));
            Int16 fleetNumber = StringUtil.ConvertToShort(StringUtil.trimToEmpty(Request.Form["FleetNo"].ToString()));
            Int16 fleetExpCcYy = StringUtil.ConvertToShort(StringUtil.trimToEmpty(Request.Form["FleetExpYear"].ToString()));
            Int16 fleetExpMm = StringUtil.ConvertToShort(StringUtil.trimToEmpty(Request.Form["FleetExpMonth"].ToString()));
            // A blank supplement number is passed on as -1 rather than 0.
            Int16 supplementNumber = StringUtil.isNotBlank(Request.Form["SupplementNo"].ToString()) ? StringUtil.ConvertToShort(StringUtil.trimToEmpty(Request.Form["SupplementNo"].ToString())) : Convert.ToInt16(-1);
            int vehicleId = StringUtil.ConvertToInt(StringUtil.trimToEmpty(Request.Form["VehicleId"].ToString()));
            // Converts the first record's offset into a 1-based page number. With a BLOCK_SIZE of
            // 25, for example, StartRecordNo 50 gives 50 / 25 + 1 = 3. Integer division drops any
            // remainder.
            int currentPage = (StringUtil.ConvertToInt(Request.Form["StartRecordNo"].ToString()) / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;

            // Passed by ref so the row fetch can set the total. If it does not, -1 is sent back as
            // both record counts.
            int iTotalRecords = -1;
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNumber);
            List<DocumentTrackingVM.DocumentTrackingGridRowVM> dataRows = DocumentTrackingFetchGridRows(param, accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNumber, vehicleId, currentPage, ref iTotalRecords);
            List<string[]> returnData = new List<string[]>();

            int count = 0;

            foreach (DocumentTrackingVM.DocumentTrackingGridRowVM dataRow in dataRows)
            {
                // Rows whose VIN returns no vehicle are dropped. Because count only grows for kept
                // rows, the row indexes in the cells stay consecutive from 0.
                VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(dataRow.Vin);
                if (vehicleDto != null)
                {
                    List<string> row = new List<string>();
                    // The first cell is the bare row index. Every later cell ends in "#index" so
                    // the client can tell which row it belongs to.
                    row.Add(count.ToString());
                    row.Add(dataRow.PlateNbr + "#" + count.ToString());
                    row.Add(dataRow.Vin + "#" + count.ToString());
                    List<string> documentList = new List<string>();
                    VehicleSupplementDto vehicleSupplementDto = _iVehicleQueryService.fetchVehicleSupplementDetails(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNumber, vehicleDto.VehicleID);
                    for (int count1 = 0; count1 < dataRow.Documents.Count; count1++)
                    {
						// For a supplement of type "RTG", only the PlateReturn document is always
						// fixed. Any other document is fixed when its status is satisfied or
						// blank.
						if (supplementDto != null && supplementDto.SuppTypeInd.Equals("RTG"))
						{
							// DocType is matched by its enum name, ignoring case.
							if (StringUtil.equalsIgnoreCase(dataRow.Documents[count1].DocType.ToString(), "PlateReturn"))
							{
							    documentList.Add(JsonConvert.SerializeObject(new { DocNbr = dataRow.Documents[count1].DocNbr, DocRefNbr = dataRow.Documents[count1].DocRefNbr, DocStatInd = dataRow.Documents[count1].DocStatInd, DocType = dataRow.Documents[count1].DocType.ToString(), DocumentDesc = dataRow.Documents[count1].DocumentDesc, IsFixed = true }));
							}
							else
							{
								// Only this case treats a blank status as fixed.
								documentList.Add(JsonConvert.SerializeObject(new { DocNbr = dataRow.Documents[count1].DocNbr, DocRefNbr = dataRow.Documents[count1].DocRefNbr, DocStatInd = dataRow.Documents[count1].DocStatInd, DocType = dataRow.Documents[count1].DocType.ToString(), DocumentDesc = dataRow.Documents[count1].DocumentDesc, IsFixed = dataRow.Documents[count1].DocStatInd == Constants.DocumentStatus.SATISFIED || StringUtil.isBlank(dataRow.Documents[count1].DocStatInd) }));
							}
						}
						else
						{
							// When the service type is not DEV, the four documents PlateReturn,
							// ProofOfSale, ProofOfTotaled and TerminatedLease are always fixed.
							if (StringUtil.equalsIgnoreCaseOr(dataRow.Documents[count1].DocType.ToString(), "PlateReturn", "ProofOfSale", "ProofOfTotaled", "TerminatedLease") && !StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.SrvcTypeInd, "DEV"))
							{
								documentList.Add(JsonConvert.SerializeObject(new { DocNbr = dataRow.Documents[count1].DocNbr, DocRefNbr = dataRow.Documents[count1].DocRefNbr, DocStatInd = dataRow.Documents[count1].DocStatInd, DocType = dataRow.Documents[count1].DocType.ToString(), DocumentDesc = dataRow.Documents[count1].DocumentDesc, IsFixed = true }));
							}
							else if ((!StringUtil.equalsIgnoreCaseOr(dataRow.Documents[count1].DocType.ToString(), "PlateReturn", "ProofOfSale", "ProofOfTotaled", "TerminatedLease")) && StringUtil.equalsIgnoreCaseOr(vehicleSupplementDto.SrvcTypeInd, "DEV"))
							{
								// Under DEV it is the reverse: every document except those four is
								// fixed.
								documentList.Add(JsonConvert.SerializeObject(new { DocNbr = dataRow.Documents[count1].DocNbr, DocRefNbr = dataRow.Documents[count1].DocRefNbr, DocStatInd = dataRow.Documents[count1].DocStatInd, DocType = dataRow.Documents[count1].DocType.ToString(), DocumentDesc = dataRow.Documents[count1].DocumentDesc, IsFixed = true }));
							}
							else
							{
								// This leaves the four documents under DEV and the other documents
								// outside DEV. These are fixed only when their status is
								// satisfied.
								documentList.Add(JsonConvert.SerializeObject(new { DocNbr = dataRow.Documents[count1].DocNbr, DocRefNbr = dataRow.Documents[count1].DocRefNbr, DocStatInd = dataRow.Documents[count1].DocStatInd, DocType = dataRow.Documents[count1].DocType.ToString(), DocumentDesc = dataRow.Documents[count1].DocumentDesc, IsFixed = dataRow.Documents[count1].DocStatInd == Constants.DocumentStatus.SATISFIED }));
							}
						}
                    }

                    // Joins the serialized documents two to a cell, as "first#second#index". The
                    // loop steps by two, so an even number of documents is expected. With six
                    // documents, for example, it builds three cells.
                    for (int rCount1 = 0; rCount1 < documentList.Count;)
                    {
                        if (documentList[rCount1 + 1] != null)
                        {
                            row.Add(documentList[rCount1] + "#" + documentList[rCount1 + 1] + "#" + count.ToString());
                        }
                        rCount1 = rCount1 + 2;
                    }
                    // The vehicle id and unit number fill the last two cells, after all the
                    // document cells.
                    row.Add(dataRow.vehId.ToString() + "#" + count.ToString());
                    row.Add(dataRow.unitNumber + "#" + count.ToString());
                    count++;
                    returnData.Add(row.ToArray());
                }
            }            

            // These field names follow the jQuery DataTables server-side format.
            // bClientSideRecordCount is true only when the total is larger than
            // CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = iTotalRecords,
                iTotalDisplayRecords = iTotalRecords,
                aaData = returnData,
                bClientSideRecordCount = (iTotalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                iPageCount = currentPage
            });
        }

        /// <summary>
        /// This is called when ever we need to print the Document Tracking report
        /// </summary>
        public ActionResult DocumentTrackingPrintReport(string data)
        {
            string dmsLink = string.Empty;
            logger.debug("Entering DocumentController.DocumentTrackingPrintReport");
            try
            {
                // data is expected as "column,direction#filter", for example "PLATE_NBR,DESC#2".
                // Empty pieces are dropped, so with no filter part informationDto holds a single
                // entry.
                string[] informationDto = data.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);
                string[] sortBy = informationDto[0].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                // The report is always sorted by PLATE_NBR. The column named in data is not used.
                string sortByColumnName = "PLATE_NBR";
                // Only "DESC", in any case, gives descending order. Any other text gives
                // ascending. A sort part with no comma throws here and goes to the catch below.
                SortDirection sortOrder = StringUtil.equalsIgnoreCase(sortBy[1], "DESC") ? SortDirection.DESCENDING : SortDirection.ASCENDING;

                // "0" is the filter sent when data has no part after '#'.
                string documentFilter = "0";
                if (informationDto.Length > 1)
                {
                    documentFilter = informationDto[1];
                }
                string reportSortOrder = "A";
                var generateReportObject = _iUnityContainer.Resolve<GenerateReport>();
                int accountNo = webContext.AccountNumber;
                int fltNo = webContext.FleetNumber;
                // generateDocumentTrackingReport takes the month before the year, so fltExpYear
                // carries the month and fltExpMonth the year.
                int fltExpYear = webContext.FleetExpMm;
                int fltExpMonth = webContext.FleetExpCcYy;
                int suppNo = webContext.SupplementNbr;
                SessionContext sessionContext = webContext.ToSessionContext();
                string stickerNosSearchedMainList = string.Empty;

                string path = generateReportObject.generateDocumentTrackingReport(sortByColumnName, sortOrder, reportSortOrder, stickerNosSearchedMainList, accountNo, fltNo, fltExpYear, fltExpMonth, suppNo, documentFilter.ToString(), sessionContext);

                // When no path comes back, the response carries an empty success value.
                if (path.Trim() != string.Empty)
                {
                    _CoreUtil.ShowOrPrintReport(path, AppResources.hdrDocumentTrackingDetails,
                        "D", Constants.UtilSettings.AppUrl,
                        out dmsLink, webContext, null);
                    // The session context given to report generation is written back to webContext
                    // after the report call.
                    webContext.FromSessionContextVO(sessionContext);
                    // Keeps only the text between the first '>' and the next '<'. For example, "<a
                    // href='u'>Doc</a>" gives "Doc".
                    dmsLink = dmsLink.Substring(dmsLink.IndexOf(">") + 1);
                    dmsLink = dmsLink.Substring(0, dmsLink.IndexOf("<"));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in DocumentController.DocumentTrackingPrintReport(): " + e.Message, e);
                throw new Exception("Exception in DocumentController.DocumentTrackingPrintReport(): " + e.Message, e);
            }
            logger.debug("Exiting DocumentController.DocumentTrackingPrintReport");
            return Json(new
            {
                success = dmsLink
            });
        }

        /// <summary>
        /// This is called when ever we need to fetch electronic document linking or to scan document or document view 
        /// </summary>
        public JsonResult DocumentTrackingFetchDmsLink(string data)
        {
            string openInDmsPopupScript = string.Empty;
            logger.debug("Entering DocumentController.DocumentTrackingFetchDmsLink()");
            SessionContext sessionContext = webContext.ToSessionContext();
            // Splits with StringSplitOptions.None so empty pieces keep their positions: 0 is the
            // function, 1 is the VIN or the document item number, and 2 is the status list. This
            // runs before the try, so a null data argument throws without being logged there.
            string[] informationDto = data.Split(new string[] { "#" }, StringSplitOptions.None);
            string dmsUrl = string.Empty;
            try
            {
                // The supplement-document function and the new-transaction path both parse the
                // same status list. They differ in where TIN and USDOT come from and whether a VIN
                // goes to the scan link.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "SUPPLEMENTDOCUMENT"))
                {
                    #region SuppDocument
                    Base64Encoder base64Encoder = new Base64Encoder();
                    string dmsFunction = informationDto[0];
                    string docStatus = informationDto[2];
                    List<McsDocumentDto> documentList = new List<McsDocumentDto>();
                    // The status list looks like "TYPE:STATUS;TYPE:STATUS". An item with no ':'
                    // throws IndexOutOfRangeException, which the catch logs and wraps.
                    string[] document = docStatus.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string item in document)
                    {
                        McsDocumentDto mcsDocument = new McsDocumentDto();
                        mcsDocument.DocType = item.Split(new string[] { ":" }, StringSplitOptions.None)[0];
                        mcsDocument.DocStatInd = item.Split(new string[] { ":" }, StringSplitOptions.None)[1];
                        documentList.Add(mcsDocument);
                    }
                    if (StringUtil.equalsIgnoreCase(dmsFunction, "scan"))
                    {
                        FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                        SessionContext sessionContextForScanLink = webContext.ToSessionContext();
                        // For a supplement document, the scan link takes the registrant name, TIN
                        // and USDOT number from the fleet record.
                        sessionContextForScanLink.RegistrantName = fleetDto.RegistrantName;
                        sessionContextForScanLink.Tin = fleetDto.TinNbr;
                        sessionContextForScanLink.UsdotNo = fleetDto.UsdotNbr;
                        sessionContextForScanLink.FleetExpCcYy = fleetDto.FltExpYear;
                        sessionContextForScanLink.FleetNumber = fleetDto.FleetNbr;
                        SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                        if (supplementDto != null)
                        {
                            sessionContextForScanLink.IrpFunction = supplementDto.SuppTypeInd;
                        }
                        // No key type or key value is passed here. The new-transaction path passes
                        // "VIN" and the VIN.
                        errors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScan(sessionContextForScanLink, documentList, "IRP", "", "", out dmsUrl));
                    }
                    else if (StringUtil.equalsIgnoreCase(dmsFunction, "view"))
                    {
                        // For "view", position 1 carries the document item number and not a VIN.
                        long docItemNo = StringUtil.ConvertToLongInt(informationDto[1]);
                        errors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForView(sessionContext, docItemNo, out dmsUrl));
                    }
                    #endregion SuppDocument
                }
                else
                {
                    #region NewTransaction
                    string dmsFunction = informationDto[0];
                    string vin = informationDto[1];
                    string docStatus = informationDto[2];
                    string[] document = docStatus.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    List<McsDocumentDto> documentList = new List<McsDocumentDto>();
                    foreach (string item in document)
                    {
                        McsDocumentDto mcsDocument = new McsDocumentDto();
                        mcsDocument.DocType = item.Split(new string[] { ":" }, StringSplitOptions.None)[0];
                        mcsDocument.DocStatInd = item.Split(new string[] { ":" }, StringSplitOptions.None)[1];
                        documentList.Add(mcsDocument);
                    }
                    if (StringUtil.equalsIgnoreCase(dmsFunction, "scan"))
                    {
                        FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                        SessionContext sessionContextForScanLink = webContext.ToSessionContext();
                        sessionContextForScanLink.RegistrantName = fleetDto.RegistrantName;
                        // TIN and USDOT start at 0 and are replaced only when a vehicle with this
                        // VIN has a registrant record.
                        sessionContextForScanLink.Tin = 0;
                        sessionContextForScanLink.UsdotNo = 0;
                        sessionContextForScanLink.FleetExpCcYy = fleetDto.FltExpYear;
                        sessionContextForScanLink.FleetNumber = fleetDto.FleetNbr;
                        // Only the first vehicle returned for the VIN is used to find the
                        // registrant.
                        List<VehicleDto> vehicleDtos = _iVehicleQueryService.getVehicleDtoByVinOrPlateNo(informationDto[1].ToString(), string.Empty, string.Empty);
                        if (vehicleDtos.Count > 0)
                        {
                            RegistrantDto registrantDto = _iVehicleQueryService.fetchRegistrantDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, vehicleDtos[0].VehicleID);
                            if (registrantDto != null)
                            {
                                sessionContextForScanLink.Tin = registrantDto.TIN;
                                sessionContextForScanLink.UsdotNo = registrantDto.UsdotNo;
                            }
                        }
                        // When a supplement is found, its type replaces IrpFunction on the scan
                        // context only. webContext itself is not changed.
                        SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                        if (supplementDto != null)
                        {
                            sessionContextForScanLink.IrpFunction = supplementDto.SuppTypeInd;
                        }
                        errors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScan(sessionContextForScanLink, documentList, "IRP", "VIN", vin, out dmsUrl));
                    }
                    else if (StringUtil.equalsIgnoreCase(informationDto[0], "view"))
                    {
                        long docItemNo = StringUtil.ConvertToLongInt(informationDto[1]);
                        errors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForView(sessionContext, docItemNo, out dmsUrl));
                    }
                    #endregion NewTransaction
                }

                // The client receives a script call string to run, for example
                // "openPopupofDMS('url');", and gets an empty string when no URL was produced.
                if (StringUtil.isNotBlank(dmsUrl))
                {
                    openInDmsPopupScript = "openPopupofDMS('" + dmsUrl + "');";                    
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in DocumentController.DocumentTrackingFetchDmsLink(): " + e.Message, e);
                throw new Exception("Exception in DocumentController.DocumentTrackingFetchDmsLink(): " + e.Message, e);
            }
            logger.debug("Exiting DocumentController.DocumentTrackingFetchDmsLink()");
            // success holds the text of any errors in the shared collection, not a flag.
            return Json(new
            {
                success = AppUtil.extractString(AppUtil.extractErrors(errors)),
                dmsLink = openInDmsPopupScript
            });

        }
        #endregion

        #region Utility Methods
        private ActionResult DocumentTrackingPageLoad(DocumentTrackingVM documentTrackingVM, IFormCollection incommingFormCollection, string QueryString)
        {
            ActionResult ar = null;
            AppErrors errors = new AppErrors();

            // Clearing ModelState stops earlier posted values and errors from overriding the model
            // that is built next.
            ModelState.Clear();
            
            documentTrackingVM.CurrentPage = 1;
            documentTrackingVM.scanDocumentNowOrLater = "N";

            FleetDto fleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);

            // If either name is missing, all three values, including the USDOT number, are
            // overwritten from the fleet record.
            if (webContext.RegistrantName == null || webContext.DbaName == null)
            {
                webContext.RegistrantName = fleetDto.RegistrantName;
                webContext.DbaName = fleetDto.DBA;
                webContext.UsdotNo = fleetDto.UsdotNbr;
            }


            // The comparison ignores case. Any other fleet type, including a null one, sets the
            // flag to false.
            if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
            {
                webContext.IsIntrastateFleet = true;
            }
            else
            {
                webContext.IsIntrastateFleet = false;
            }

            DocumentTrackingSetModelFromSessionContext(documentTrackingVM);
            DocumentTrackingBindDropDownLists(documentTrackingVM);

            string vehicleId = string.Empty;
            string seqNo = string.Empty;
            string outstandingF = string.Empty;
            // An "id" query-string value, when present and not blank, replaces the query string
            // passed in.
            QueryString = Constants.AppUtil.getQueryStringValue("id") != null && StringUtil.isNotBlank(Constants.AppUtil.getQueryStringValue("id")) ? Constants.AppUtil.getQueryStringValue("id") : QueryString;

            // Fills the vehicle id, sequence number and outstanding flag, and writes the
            // re-encrypted query string onto the model.
            DocumentTrackingGetDataFromQueryString(documentTrackingVM, QueryString, ref vehicleId, ref seqNo, ref outstandingF);

            int pageSize = Constants.UtilSettings.BlockSize;
            // ExpirationMonthYear must contain a '/' with text after it, or indexing [1] throws.
            string Expmonth = documentTrackingVM.ExpirationMonthYear.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries)[1];
            Expmonth = Expmonth.Trim();

            documentTrackingVM.VehicleId = StringUtil.ConvertToInt(vehicleId);

            // Errors left in webContext by an earlier request are moved into ModelState and then
            // cleared, so they are shown once.
            if (webContext.AppErrors != null)
            {
                errors.addAppErrors(webContext.AppErrors.Get());
                webContext.AppErrors.Clear();
            }

            _CoreUtil.setModelErrors(errors, ModelState);

            ar = View(ControllerConstants.DisplayPage.DocumentTracking.ToString(), documentTrackingVM);

            return ar;
        }
        private void DocumentTrackingBindDropDownLists(DocumentTrackingVM documentTrackingVM)
        {
            documentTrackingVM.ElectronicDeliveryTypes = ElectronicDeliveryTypes;
            documentTrackingVM.DocumentStatus = DocumentStatus;
        }

        /// <summary>
        /// Copies number, reference and status from the posted rows into the matching entries of
        /// documents, pairing rows by VIN and documents by DocType. It returns the posted rows
        /// list, while the copied values are written on the documents entries.
        /// </summary>
        private static List<DocumentTrackingVM.DocumentTrackingGridRowVM> DocumentTrackingUpdateRowsForProcessing(DocumentTrackingVM documentTrackingVM, List<DocumentTrackingVM.DocumentTrackingGridRowVM> documents)
        {
            // Distinct makes each VIN handled once. When VINs repeat, only the first posted row
            // and the first entry in documents with that VIN take part.
            foreach (string vin in documentTrackingVM.DocumentTrackingGridRows.Select(a => a.Vin).Distinct())
            {
                DocumentTrackingVM.DocumentTrackingGridRowVM documentTrackingGridRowVM = documents.FirstOrDefault(a => a.Vin == vin);
                DocumentTrackingVM.DocumentTrackingGridRowVM documentTrackingGridRowVMData = documentTrackingVM.DocumentTrackingGridRows.FirstOrDefault(a => a.Vin == vin);

                // A VIN missing from documents gives a null row here, and reading its Documents
                // throws.
                for (int count = 0; count < documentTrackingGridRowVM.Documents.Count; count++)
                {
                    for (int count1 = 0; count1 < documentTrackingGridRowVMData.Documents.Count; count1++)
                    {
                        // The inner loop stops at the first posted document of the same type. A
                        // fetched document with no match keeps its values.
                        if (documentTrackingGridRowVM.Documents[count].DocType == documentTrackingGridRowVMData.Documents[count1].DocType)
                        {
                            documentTrackingGridRowVM.Documents[count].DocNbr = documentTrackingGridRowVMData.Documents[count1].DocNbr;
                            documentTrackingGridRowVM.Documents[count].DocRefNbr = documentTrackingGridRowVMData.Documents[count1].DocRefNbr;
                            documentTrackingGridRowVM.Documents[count].DocStatInd = documentTrackingGridRowVMData.Documents[count1].DocStatInd;
                            break;
                        }
                    }
                }
            }

            return documentTrackingVM.DocumentTrackingGridRows;
        }
        /// <summary>
        /// Decrypts the query string and reads fields by position. The string must hold at least
        /// ten fields. A blank query string changes nothing, and the ref values keep what the
        /// caller passed.
        /// </summary>
        private void DocumentTrackingGetDataFromQueryString(DocumentTrackingVM documentTrackingVM, string queryString, ref string vehicleId, ref string seqNo, ref string outstandingF)
        {
            if (StringUtil.isNotBlank(queryString))
            {
                string decryptedString = _serviceUtil.getCelticDecryptionForUrl(queryString);
                string[] queryStringValues = null;
                {
                    // The "submitSrc" marker selects '#' as the separator, and the same choice is
                    // used again when re-encrypting, so both directions match.
                    if (decryptedString.Contains("submitSrc"))
                    {
                        queryStringValues = decryptedString.Split('#');
                    }
                    else
                    {
                        queryStringValues = decryptedString.Split(Constants.CmndStrSep);
                    }
                    // Field 3 is replaced with the model's supplement number before re-encrypting,
                    // so the stored query string carries that value.
                    queryStringValues[3] = documentTrackingVM.SupplementNo;
                    outstandingF = queryStringValues[7];
                    // Vehicle id and sequence number are kept only when both are above 0.
                    // Otherwise both are set to null.
                    if (StringUtil.ConvertToInt(queryStringValues[8]) > 0 && StringUtil.ConvertToInt(queryStringValues[9]) > 0)
                    {
                        vehicleId = queryStringValues[8];
                        seqNo = queryStringValues[9];
                    }
                    else
                    {
                        vehicleId = null;
                        seqNo = null;
                    }
                    if (decryptedString.Contains("submitSrc"))
                    {
                        documentTrackingVM.QueryString = _serviceUtil.getCelticEncrypted(StringUtil.join(queryStringValues, '#'));
                    }
                    else
                    {
                        documentTrackingVM.QueryString = _serviceUtil.getCelticEncrypted(StringUtil.join(queryStringValues, Constants.CmndStrSep));
                    }
                }
            }
        }
        #endregion
    }
}
