/*
 * Prepares a web-submitted IRP supplement for processing and fills two jQuery DataTables grids of
 * uploaded documents. ProceedToBilling reads a '#'-delimited key from the view model into the
 * session context, may update the web processing record for external users, and then redirects to
 * the WIP processing page. BindVehiceDocument and BindFleetDocument read a five-part key from the
 * posted "Arguments" form field, load document rows through the query and command services, and
 * return them as positional JSON rows with sEcho, record counts and flags. The private helpers
 * build document relation DTOs or document value objects from one grid row, and look up a document
 * in a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RMSAgent.Standard.Service;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Billing;
using Utility.Core.Models.WebProcessing;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace IRPMvc.Core.Controllers
{
    public partial class WebSubmitController : BaseController
    {
        /// <summary>
        /// [NonAction] stops MVC from routing requests to this method, so it runs only when other
        /// controller code calls it with an already bound SubmitVM.
        /// </summary>
        [NonAction]
        public ActionResult ProceedToBilling(SubmitVM mdlSubmit)
        {
            #region log

            String logDebug = string.Empty;
            String logInfo = string.Empty;
            String logFatal = string.Empty;

            logger.debug("Entering WebProcessingController.UploadSupportDocumentToDMS()");

            #endregion log

            // The key fields parsed below are copied into this session context, and the later
            // service calls and the final redirect read them from it.
            SessionContext sessionContext = webContext.ToSessionContext();
            AppErrors appErrors = new AppErrors();
            // Hides the office location control by setting its visibility to false; the dictionary
            // key is the control id the HTML helper builds for OfficeLoc.
            mdlSubmit.VisiblePropDictionary[(CelticGenericHtmlHelper.cIdForController(_SubmitVMHelper, m => m.OfficeLoc)).ToString()] = false;
            try
            {
                int accountNo = 0;
                short FleetNo = 0;
                short FltExpYr = 0;
                short FltExpMm = 0;
                short SupplementNo = 0;

                string officeId = string.Empty;
                string userId = string.Empty;
                string irpFunction = string.Empty;
                string FltNoExpYrMo = string.Empty;
                string SuppType = string.Empty;

                // gridHiddenValues holds account#fleet#expYear#expMonth#supplementNo#suppType, for
                // example "1234#1#2024#06#2#RWC" gives account 1234, fleet 1, year 2024, month 6,
                // supplement 2 and type "RWC". Fewer than six segments throws an index exception,
                // which the catch below logs.
                if (mdlSubmit.gridHiddenValues != null)
                {
                    string gridValue = mdlSubmit.gridHiddenValues;
                    string[] txtValues = gridValue.Split('#');
                    if (txtValues.Count() != 0)
                    {
                        accountNo = StringUtil.ConvertToInt(txtValues[0]);
                        FleetNo = StringUtil.ConvertToShort(txtValues[1]);
                        FltExpYr = StringUtil.ConvertToShort(txtValues[2]);
                        FltExpMm = StringUtil.ConvertToShort(txtValues[3]);
                        SupplementNo = StringUtil.ConvertToShort(txtValues[4]);
                        SuppType = txtValues[5].ToString();

                        mdlSubmit.AccountNo = accountNo;
                        mdlSubmit.FleetNbr = FleetNo.ToString();
                        mdlSubmit.FltExpYear = FltExpYr;
                        mdlSubmit.FltExpMm = FltExpMm.ToString();
                        mdlSubmit.SupplementNo = SupplementNo;
                        mdlSubmit.SupplementType = SuppType;

                        // The session keys are converted back from the model, so they hold the
                        // same numbers that were just parsed.
                        sessionContext.AccountNumber = StringUtil.ConvertToInt(mdlSubmit.AccountNo);
                        sessionContext.FleetNumber = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                        sessionContext.FleetExpCcYy = StringUtil.ConvertToShort(mdlSubmit.FltExpYear);
                        sessionContext.FleetExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);

                        // Looks up the display text for the supplement type in the SUPPTYPE code
                        // table, in the user's preferred language.
                        sessionContext.SupplementDescHeader = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", SuppType, webContext.UserLanguagePref);

                        sessionContext.IrpFunction = SuppType;
                        sessionContext.SupplementNbr = SupplementNo;
                        // The TempData flag decides whether FromProgram becomes VEHICLE_RENEWAL or
                        // BILLING. TempData.Clear() removes every TempData entry, not only this
                        // flag, so nothing else stored there is available after this call.
                        var donevehicleentry = TempData["DonefromVehicleentry"] != null ? TempData["DonefromVehicleentry"].ToString() : "";
                        TempData.Clear();
                        if (StringUtil.isNotBlank(donevehicleentry))
                            sessionContext.FromProgram = "VEHICLE_RENEWAL";
                        else
                            sessionContext.FromProgram = "BILLING";

                    }
                }
                // && binds tighter than ||, so this branch runs when the upper-cased role is
                // listed in SkipdocumentValidation, or when the user is external and the
                // supplement type equals RWC (ignoring case).
                if (Constants.UtilSettings.SkipdocumentValidation.Contains(sessionContext.Role.ToUpper()) || !sessionContext.IsInternal && StringUtil.equalsIgnoreCase(mdlSubmit.SupplementType, "RWC"))
                {
                    var _irpTranLog = _irpTransLog;

                    // Loads the web processing record for the session key, passing an empty string
                    // as the last argument.
                    McsIrWebProcessDto mcsirwebProcessDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(sessionContext.AccountNumber, sessionContext.FleetExpCcYy, sessionContext.FleetNumber, sessionContext.SupplementNbr, string.Empty);

                    // Only external users change the stored record here. A record that is not
                    // closed (CLS) moves to review (RVW), is saved, and gets an activity log
                    // entry.
                    if (!sessionContext.IsInternal)
                    {
                        var subdate = DateTime.Now;
                        // A null record from the query throws here, and the catch below logs the
                        // exception and records it as an error.
                        if (!StringUtil.equalsIgnoreCase(mcsirwebProcessDto.StatusInd, "CLS"))
                        {
                            mcsirwebProcessDto.StatusInd = "RVW";
                            mcsirwebProcessDto.OfficeId = sessionContext.OfficeId;
                            mcsirwebProcessDto.LastUpdTs = DateTime.Now;
                            mcsirwebProcessDto.LastUpdUserid = sessionContext.UserId;
                            mcsirwebProcessDto.WorkStationId = sessionContext.WorkstationId;

                            _iMcsIrWebProcessingCommandService.updateMcsIrWebProcessDto(mcsirwebProcessDto);
                            // The activity code is INT_SUBMIT or EXT_SUBMIT, depending on
                            // webContext.IsInternal. The entry carries the fleet key, the record's
                            // Uid1 and the new status.
                            _activityLog.addActivityToLog(
                            Utility.Standard.Util.Constants.AppUtil.getFleetAppType(webContext.IsIntrastateFleet),
                            webContext.UserId, webContext.OfficeId,
                            webContext.WorkstationId, webContext.IPAddress, webContext.IsInternal ?
                            "INT_SUBMIT" :
                            "EXT_SUBMIT",
                            sessionContext.AccountNumber, sessionContext.FleetNumber, sessionContext.FleetExpCcYy,
                            sessionContext.FleetExpMm, sessionContext.SupplementNbr, mcsirwebProcessDto.Uid1,
                            mcsirwebProcessDto.StatusInd, sessionContext);

                            List<string> strList = new List<string>();
                        }

                    }
                    // Reads the supplement again, using the key values held in the model rather
                    // than in the session.
                    SupplementDto suppDto = _iSupplementQueryService.getSupplement(StringUtil.ConvertToInt(mdlSubmit.AccountNo), StringUtil.ConvertToShort(mdlSubmit.FleetNbr), StringUtil.ConvertToShort(mdlSubmit.FltExpYear), StringUtil.ConvertToShort(mdlSubmit.FltExpMm), StringUtil.ConvertToShort(mdlSubmit.SupplementNo));

                    // These values are set on the in-memory record after the update above; Uid1
                    // takes the value returned by getMaxUid.
                    mcsirwebProcessDto.OfficeId = sessionContext.OfficeId;
                    mcsirwebProcessDto.SubmittedDt = DateTime.Now;
                    mcsirwebProcessDto.WebUserid = sessionContext.UserId;
                    int maxId = _iMcsIrWebProcessingQueryService.getMaxUid();
                    mcsirwebProcessDto.Uid1 = maxId;
                    mcsirwebProcessDto.CreateTs = DateTime.Now;
                    // AppTypeInd keeps the first character of ApplicationType, for example "IRP"
                    // gives "I". An empty ApplicationType throws here.
                    mcsirwebProcessDto.AppTypeInd = sessionContext.ApplicationType.Substring(0, 1);
                    mcsirwebProcessDto.LastUpdTs = DateTime.Now;
                    mcsirwebProcessDto.LastUpdUserid = sessionContext.UserId;
                    mcsirwebProcessDto.WorkStationId = sessionContext.WorkstationId;

                    // When appErrors holds errors, the three document panels are hidden and the
                    // errors are copied into ModelState. The submit page is then shown again
                    // instead of redirecting.
                    if (Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        mdlSubmit.isdisplayVehicleDocPanel = false;
                        mdlSubmit.isdisplayFleetDocPanel = false;
                        mdlSubmit.isdisplaySupportingDocPanel = false;
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                        return View(ControllerConstants.DisplayPage.WEBSUBMIT.ToString(), mdlSubmit);
                    }
                }
            }
            catch (Exception ex)
            {
                // After logging, execution falls through to the redirect below, so a failure
                // anywhere in the try still ends on the WIP page. The error added here is not
                // displayed by this method.
                logger.fatal("Exception in WebProcessingController.ProceedToBilling(): " + ex.Message, ex);
                appErrors.addAppError(new AppError("Exception in WebProcessingController.ProceedToBilling(): " + ex));
            }
            logger.debug("Exiting WebProcessingController.ProceedToBilling()");


            // The Ext* fleet fields and the supplement number come from the model on every path,
            // including after an exception.
            sessionContext.ExtFleetNumber = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
            sessionContext.ExtFleetExpCcYy = StringUtil.ConvertToShort(mdlSubmit.FltExpYear);
            sessionContext.ExtFleetExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
            sessionContext.SupplementNbr = StringUtil.ConvertToShort(mdlSubmit.SupplementNo);

            // IrpFunction is overwritten with WEB_WIP, replacing the supplement type set earlier,
            // before redirecting to WIP.ProcessRequest with the WEBPROCESSING display page.
            sessionContext.IrpFunction = "WEB_WIP";
            return RedirectToAction("ProcessRequest", "WIP", new { displayPage = ControllerConstants.DisplayPage.WEBPROCESSING.ToString() });
        }

        #region Private Methods

        /// <summary>
        /// Builds the document relation list for one grid row, using the fleet key and user from
        /// the session. The list holds one DTO when the base jurisdiction is OH and is empty
        /// otherwise.
        /// </summary>
        private List<McsDocumentRelIrpDto> FillDocumentDtoRelIrpDtosFromMainPnl(SessionContext sessionContext, SubmitRowGridVM mdlSubmit)
        {


            short flexpCcYy = sessionContext.getFleetExpCcYy();
            short flExpMm = sessionContext.getFleetExpMm();
            short flNo = sessionContext.getFleetNumber();
            short supNo = sessionContext.getSupplementNbr();

            List<McsDocumentRelIrpDto> mitmDocRelDtos = new List<McsDocumentRelIrpDto>();


            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Jurisdiction.JurisdictionOH))
            {
                //insert the mcsDocumentRelirpDto, because we don't have irp door documents
                if (StringUtil.isNotBlank(mdlSubmit.ToString()))
                {
                    McsDocumentRelIrpDto mitmDocRelDto = new McsDocumentRelIrpDto();

                    mitmDocRelDto.AccountNbr = sessionContext.AccountNumber;

                    string ldocType = mdlSubmit.DocType;
                    // Only the first space-separated token of DocType is kept as the code, for
                    // example "AFD Affidavit" gives "AFD". A null DocType throws on Split.
                    string[] arrDocType = ldocType.Split(' ');
                    if (StringUtil.isNotBlank(arrDocType.ToString()))
                    {
                        mitmDocRelDto.DocType = arrDocType[0];
                    }

                    // This compares the whole DocType, not the first token. A DocType equal to AFD
                    // (ignoring case) selects module WGT; any other value, including AFD followed
                    // by more text, selects INV.
                    if (StringUtil.equalsIgnoreCase(mdlSubmit.DocType, "AFD"))
                        mitmDocRelDto.ModuleName = "WGT";
                    else
                        mitmDocRelDto.ModuleName = "INV";

                    mitmDocRelDto.OfficeId = sessionContext.OfficeId;
                    mitmDocRelDto.FlExpMm = flExpMm;
                    mitmDocRelDto.FlExpCcyy = flexpCcYy;
                    mitmDocRelDto.FlNbr = flNo;
                    mitmDocRelDto.SupNbr = supNo;
                    mitmDocRelDto.LastUpdTs = DateTime.Now;
                    mitmDocRelDto.LastUpdUserid = sessionContext.getUserId();

                    mitmDocRelDtos.Add(mitmDocRelDto);
                }

            }

            return mitmDocRelDtos;
        }
        /// <summary>
        /// Builds a one-item list describing the row as a satisfied document; a null row gives an
        /// empty list.
        /// </summary>
        private List<DocumentsVo> getDocumentVos(SubmitRowGridVM mdlSubmit)
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            List<DocumentsVo> docVos = new List<DocumentsVo>();
            if (mdlSubmit == null) return docVos;
            DocumentsVo docVo = new DocumentsVo();

            // As in the relation builder, the first space-separated token of DocType becomes the
            // document code.
            string ldocType = mdlSubmit.DocType;
            string[] arrDocType = ldocType.Split(' ');
            if (StringUtil.isNotBlank(arrDocType.ToString()))
            {
                docVo.DocumentCode = arrDocType[0];
            }
            docVo.Status = DocumentStatus.SATISFIED;
            // ShowStatus is the DOCSTAT code table text for SATISFIED, formatted with a hyphen, in
            // the user's language.
            docVo.ShowStatus = _iCodeTableQueryService.getCodeTableDescWithHyphen("DOCSTAT", docVo.Status, webContext.UserLanguagePref);
            // A reference number of zero or less becomes an empty string, for example 0 gives ""
            // and 57 gives "57".
            docVo.DocumentRefNo = mdlSubmit.DocRefNbr > 0 ? mdlSubmit.DocRefNbr.ToString() : string.Empty;
            docVos.Add(docVo);
            return docVos;
        }
        /// <summary>
        /// Looks up the document under its exact key first, then under its upper-case form, and
        /// treats a stored "0" as not found. For example, with {"abc":"0","ABC":"5"} the key "abc"
        /// returns "5". When both lookups fail the result is "0".
        /// </summary>
        private string documentFound(Dictionary<string, string> documents, string document)
        {
            if (documents.ContainsKey(document) && documents[document] != "0")
            {
                return documents[document];
            }
            else if (documents.ContainsKey(document.ToUpper()) && documents[document.ToUpper()] != "0")
            {
                return documents[document.ToUpper()];
            }
            return "0";
        }
        #region BindVehiceDocument

        /// <summary>
        /// Merges three document lists for one fleet supplement into the vehicle document grid:
        /// vehicle documents, editable vehicle documents and general web documents. Duplicates are
        /// removed by type, reference number and VIN.
        /// </summary>
        public ActionResult BindVehiceDocument(JQueryDataTableParamModel param)
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            DataSet ds = new DataSet();
            int accountNo = 0;
            short FleetNo = 0;
            short FltExpYr = 0;
            short FltExpMm = 0;
            short supplementNo = 0;

            // Arguments is account#fleet#expYear#expMonth#supplementNo. A blank value leaves every
            // key at zero, and fewer than five segments throws because this method has no catch.
            string jsonResult = this.Request.Form["Arguments"].ToString();

            if (StringUtil.isNotBlank(jsonResult))
            {
                accountNo = StringUtil.ConvertToInt(jsonResult.Split('#')[0]);
                FleetNo = StringUtil.ConvertToShort(jsonResult.Split('#')[1]);
                FltExpYr = StringUtil.ConvertToShort(jsonResult.Split('#')[2]);
                FltExpMm = StringUtil.ConvertToShort(jsonResult.Split('#')[3]);
                supplementNo = StringUtil.ConvertToShort(jsonResult.Split('#')[4]);
            }
            int blockSize = Constants.UtilSettings.BlockSize;
            string sortOrderfields = string.Empty;
            SortDirection sortOrderDirection = SortDirection.Ascending;
            String[] sColumns = { "Vin", "DocumentType", "FileName", "DocumentReferenceNumber", "DocumentStatus" };
            // When the request names no sort column, AccountNbr is used as the default sort field.
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, sColumns, out sortOrderfields, out sortOrderDirection);
            if (StringUtil.isBlank(sortOrderfields))
                sortOrderfields = "AccountNbr";

            // The page number is one-based. For example, iDisplayStart 20 with a BLOCK_SIZE of 10
            // gives page 3.
            int pageNum = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;


            // The argument order differs between the services: the query calls take year, fleet,
            // supplement, month, while the command fetch takes year, month, fleet, supplement.
            List<McsIrWebProcessDocDto> mcsIrWebVehDocVo = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessVehDocDtos(accountNo, FltExpYr, FleetNo, supplementNo, FltExpMm, string.Empty);

            List<McsIrWebProcessDocDto> mcsIrWebEditVehDocVo = _iMcsIrWebProcessDocCommandService.fetchMcsIrWebProcessVehDocDtos(accountNo, FltExpYr, FltExpMm, FleetNo, supplementNo, "");

            List<McsIrWebProcessDocDto> mcsIrWebDocVo = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(accountNo, FltExpYr, FleetNo, supplementNo, -1, "", FltExpMm, "", false);


            var vehDoctypes = new List<string>();
            var docRefNumbers = new List<string>();
            // vehDoctypes is still empty here, so this loop only records each distinct reference
            // number from the first list; its rows are already in the result.
            foreach (var item in mcsIrWebVehDocVo)
            {
                if ((vehDoctypes.Count == 0 || !vehDoctypes.Contains(item.DocType)) && !docRefNumbers.Contains((item.DocRefNbr).ToString()))
                {
                    docRefNumbers.Add((item.DocRefNbr).ToString());
                }
            }
            // Editable rows are appended when their DocType has not been seen yet. Rows whose type
            // equals the for-all-vehicles label are always appended, so that label can appear more
            // than once.
            foreach (var item in mcsIrWebEditVehDocVo)
            {
                if (!vehDoctypes.Contains(item.DocType) || StringUtil.equalsIgnoreCase(item.DocType, AppResources.lblForAllVehicle))
                {
                    mcsIrWebVehDocVo.Add(item);
                    vehDoctypes.Add(item.DocType);
                    docRefNumbers.Add((item.DocRefNbr).ToString());
                }
            }

            // The two nested conditions reduce to one rule: a general document is added only when
            // its reference number is zero or not yet seen, and no row already has the same
            // DocType and VinId.
            foreach (var objitem in mcsIrWebDocVo)
            {
                if (objitem.DocRefNbr == 0 || !docRefNumbers.Contains(objitem.DocRefNbr.ToString()))
                {
                    if (!(vehDoctypes.Count != 0 && vehDoctypes.Contains(objitem.DocType))
                        || mcsIrWebVehDocVo.Where((a) => a.DocType == objitem.DocType
                        && a.VinId == objitem.VinId).Count() == 0)
                    {
                        if (mcsIrWebVehDocVo.Where((a) => a.DocType == objitem.DocType
                            && a.VinId == objitem.VinId).Count() == 0)
                        {
                            mcsIrWebVehDocVo.Add(objitem);
                            vehDoctypes.Add(objitem.DocType.ToString());
                            docRefNumbers.Add((objitem.DocRefNbr).ToString());
                        }
                    }
                }
            }
            // Rows whose DocType matches no VDOCTYP code are dropped here, whatever list they came
            // from.
            if (mcsIrWebVehDocVo.Count > 0)
            {
                List<CodeTableDto> vehicDocType = _iCodeTableQueryService.getAllFromCodeTable("VDOCTYP");
                mcsIrWebVehDocVo = mcsIrWebVehDocVo.Where(a => vehicDocType.Any(b => b.getTableCode().ToString() == a.DocType)).ToList();
            }
            // totRecs stays -1 when no rows remain, and the grid receives -1 as its total.
            var totRecs = -1;
            List<voVehicleDocument> voVehicleDocuments = new List<voVehicleDocument>();
            voVehicleDocument voVehicleDocument = null;
            string filepath = string.Empty;
            foreach (McsIrWebProcessDocDto mcsIrWebProcessDocDto in mcsIrWebVehDocVo)
            {
                string strurl = string.Empty;
                voVehicleDocument = new voVehicleDocument();
                voVehicleDocument.Vin = mcsIrWebProcessDocDto.VinId;
                // For-all-vehicles rows show the raw label; every other row shows its VDOCTYP
                // description with a hyphen.
                if (StringUtil.equalsIgnoreCase(mcsIrWebProcessDocDto.DocType, AppResources.lblForAllVehicle))
                {
                    voVehicleDocument.DocumentType = mcsIrWebProcessDocDto.DocType;
                }
                else
                {
                    voVehicleDocument.DocumentType = _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", mcsIrWebProcessDocDto.DocType, webContext.UserLanguagePref);
                }
                List<McsDocumentRelIrpDto> lstMcsDocRealIrpDto = _iDocumentTrackingQueryService.getMcsDocumentRelIrpDtoListWithOutstandingstatus(mcsIrWebProcessDocDto.AccountNbr, mcsIrWebProcessDocDto.FlNbr,
                mcsIrWebProcessDocDto.FlExpCcyy, mcsIrWebProcessDocDto.FlExpMm, mcsIrWebProcessDocDto.SupNbr, "VEH");
                voVehicleDocument.FileName = mcsIrWebProcessDocDto.FileName;
                voVehicleDocument.FilePath = mcsIrWebProcessDocDto.Path;
                voVehicleDocument.DocRefNbr = mcsIrWebProcessDocDto.DocRefNbr;
                voVehicleDocument.QueueId = mcsIrWebProcessDocDto.QueueId;
                voVehicleDocument.DocNbr = mcsIrWebProcessDocDto.DocNbr;
                voVehicleDocument.DocStatus = mcsIrWebProcessDocDto.DocStatus;
                // A DMS view URL is requested only for a positive reference number; otherwise
                // ViewDMSUrl is left unset and the row sends an empty string.
                if (mcsIrWebProcessDocDto.DocRefNbr > 0)
                {
                    _iDocumentQueryService.getDmsRedirectionUrlForView(sessionContext, mcsIrWebProcessDocDto.DocRefNbr, out strurl);
                    voVehicleDocument.ViewDMSUrl = strurl;
                }
                voVehicleDocuments.Add(voVehicleDocument);
            }
            if (mcsIrWebVehDocVo.Count > 0)
            {
                totRecs = mcsIrWebVehDocVo.Count;
            }
            var isInernal = webContext.IsInternal ? "Y" : "N";
            // The upload is reported as complete only for internal users with at least one row.
            var isUpLoadComplete = webContext.IsInternal && voVehicleDocuments.Count > 0 ? "Y" : "N";
            bool isSubmitted = false;
            var mcsIrWebProcessDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(accountNo, FltExpYr, FleetNo, supplementNo, webContext.UserId);
            if (mcsIrWebProcessDto != null)
            {
                // The vehicle grid counts as submitted only when the record's status is PEN and
                // its PriorityInd equals an empty string (ignoring case).
                if (mcsIrWebProcessDto != null && mcsIrWebProcessDto.StatusInd == "PEN" && StringUtil.equalsIgnoreCase(mcsIrWebProcessDto.PriorityInd, ""))
                {
                    isSubmitted = true;
                }
            }
            // aaData rows are plain arrays, so DataTables binds columns by position, and inserting
            // or reordering an entry shifts every later column. The encoded file path appears at
            // index 4 and again at index 9, and a blank status is sent as Pending.
            var projects = from t in voVehicleDocuments
                           select new object[]
                           {
                               "",
                               t.Vin,
                               t.DocumentType,

                               t.FileName,

                               t.FilePath == null || t.FilePath == string.Empty ? "" : HttpUtility.UrlEncode(_serviceUtil.getZenleVikForUrl(t.FilePath)),

                               isInernal,
                               t.DocRefNbr,
                               t.QueueId,
                               t.DocNbr,
                               t.FilePath == null || t.FilePath == string.Empty ? "" : HttpUtility.UrlEncode(_serviceUtil.getZenleVikForUrl(t.FilePath)),
                               t.DocRefNbr > 0,
                               t.ViewDMSUrl == null || t.ViewDMSUrl == string.Empty ? "" : HttpUtility.UrlEncode(t.ViewDMSUrl),
                               StringUtil.isEmptyTrim(t.DocStatus) ? WebprocessingDocStatus.Pending : t.DocStatus,
                               isSubmitted
                           };
            // Every merged row is returned, not a page slice; CurrentPageNumber only reports the
            // block the client asked for. globalClientFilter is true when the count exceeds
            // CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totRecs,
                iTotalDisplayRecords = totRecs,
                aaData = projects,
                globalClientFilter = (totRecs > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                CurrentPageNumber = pageNum,
                isUpLoadComplete
            });
        }
        #endregion BindVehiceDocument
        #region BindFleetDocument
        /// <summary>
        /// Fills the fleet document grid from one service list, using the same Arguments key format
        /// and JSON shape as the vehicle grid, but with no VIN column.
        /// </summary>
        public ActionResult BindFleetDocument(JQueryDataTableParamModel param)
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            SubmitVM mdlSubmit = new SubmitVM();
            List<string> disableIdsArr = new List<string>();

            disableIdsArr.Add("AccountNo");
            disableIdsArr.Add("FleetNbr");
            disableIdsArr.Add("FltExpYear");
            disableIdsArr.Add("FltExpMm");
            disableIdsArr.Add("SupplementNo");
            disableIdsArr.Add("LegalName");

            // Marks the key and legal name fields as disabled on a new SubmitVM created inside
            // this method.
            mdlSubmit.setDisableProp(disableIdsArr);


            DataSet ds = new DataSet();
            int accountNo = 0;
            short FleetNo = 0;
            short FltExpYr = 0;
            short FltExpMm = 0;
            short supplementNo = 0;

            string jsonResult = this.Request.Form["Arguments"].ToString();

            if (StringUtil.isNotBlank(jsonResult))
            {
                accountNo = StringUtil.ConvertToInt(jsonResult.Split('#')[0]);
                FleetNo = StringUtil.ConvertToShort(jsonResult.Split('#')[1]);
                FltExpYr = StringUtil.ConvertToShort(jsonResult.Split('#')[2]);
                FltExpMm = StringUtil.ConvertToShort(jsonResult.Split('#')[3]);
                supplementNo = StringUtil.ConvertToShort(jsonResult.Split('#')[4]);
            }
            string sortOrderfields = string.Empty;
            SortDirection sortOrderDirection = SortDirection.Ascending;
            String[] sColumns = { "DocumentType", "FileName", "DocumentReferenceNumber", "DocumentStatus" };
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, sColumns, out sortOrderfields, out sortOrderDirection);
            if (StringUtil.isBlank(sortOrderfields))
                sortOrderfields = "AccountNbr";
            var totRecs = -1;

            int pageNum = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;


            List<McsIrWebProcessDocDto> mcsIrWebFleetDocVos = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessFleetDocDtos(accountNo, FltExpYr, FleetNo, supplementNo, FltExpMm);
            List<voFleetDocument> voFleetDocuments = new List<voFleetDocument>();
            foreach (var mcsIrWebFleetDocVo in mcsIrWebFleetDocVos)
            {
                string strurl = string.Empty;
                voFleetDocument voFleetDocument = new voFleetDocument();
                // The type cell combines the code with its description, for example "ABC - "
                // followed by the text returned by getFleetDocumentDescription.
                voFleetDocument.DocumentType = mcsIrWebFleetDocVo.DocType + " - " + getFleetDocumentDescription(mcsIrWebFleetDocVo.DocType);
                voFleetDocument.FileName = mcsIrWebFleetDocVo.FileName;
                voFleetDocument.FilePath = mcsIrWebFleetDocVo.Path;
                voFleetDocument.DocRefNbr = mcsIrWebFleetDocVo.DocRefNbr; ;
                voFleetDocument.QueueId = mcsIrWebFleetDocVo.QueueId;
                voFleetDocument.DocNbr = mcsIrWebFleetDocVo.DocNbr; ;
                voFleetDocument.DocStatus = mcsIrWebFleetDocVo.DocStatus;
                // As in the vehicle grid, only rows with a positive reference number get a DMS
                // view URL.
                if (mcsIrWebFleetDocVo.DocRefNbr > 0)
                {
                    _iDocumentQueryService.getDmsRedirectionUrlForView(sessionContext, mcsIrWebFleetDocVo.DocRefNbr, out strurl);
                    voFleetDocument.ViewDMSUrl = strurl;
                }
                voFleetDocuments.Add(voFleetDocument);
            }
            var isInernal = webContext.IsInternal ? "Y" : "N";
            var isUpLoadComplete = webContext.IsInternal && voFleetDocuments.Count > 0 ? "Y" : "N";

            string userId = webContext.UserId;
            string isSubmitted = "false";
            var mcsIrWebProcessDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(accountNo, FltExpYr, FleetNo, supplementNo, userId);
            // Unlike the vehicle grid, the fleet grid counts as submitted for status CLS or PEN
            // (ignoring case), and the flag is the string "true" or "false" rather than a bool.
            if (mcsIrWebProcessDto != null && StringUtil.equalsIgnoreCaseOr(mcsIrWebProcessDto.StatusInd, new string[] { "CLS", "PEN" }))
            {
                isSubmitted = "true";
            }
            // In this layout the submitted flag sits at index 5, straight after the internal flag,
            // and the status is the last cell. The client script must read the same positions.
            var projects = from t in voFleetDocuments
                           select new object[]
                           {
                               "",
                               t.DocumentType,
                               t.FileName,

                               t.FilePath == null || t.FilePath == string.Empty ? string.Empty : HttpUtility.UrlEncode(_serviceUtil.getZenleVikForUrl(t.FilePath)),
                               isInernal,
                               isSubmitted,
                               t.DocRefNbr,
                               t.QueueId,
                               t.DocNbr,
                               t.FilePath == null || t.FilePath == string.Empty ? "" : HttpUtility.UrlEncode(_serviceUtil.getZenleVikForUrl(t.FilePath)),
                               t.DocRefNbr > 0,
                               t.ViewDMSUrl == null || t.ViewDMSUrl == string.Empty ? "" : HttpUtility.UrlEncode(t.ViewDMSUrl),
                               StringUtil.isEmptyTrim(t.DocStatus) ? WebprocessingDocStatus.Pending : t.DocStatus
                           };
            // The total comes from the projected rows, so an empty fleet grid reports 0, where the
            // vehicle grid reports -1.
            totRecs = projects.Count();


            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totRecs,
                iTotalDisplayRecords = totRecs,
                aaData = projects,
                globalClientFilter = (totRecs > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                CurrentPageNumber = pageNum,
                isUpLoadComplete
            });
        }
        #endregion BindFleetDocument
        #endregion Private Methods
    }
}
