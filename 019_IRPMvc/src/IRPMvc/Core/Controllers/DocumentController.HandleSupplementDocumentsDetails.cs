/*
 * Serves the supplement-documents screens: a grid data source that lists supplements for an
 * account and fleet, a postback handler that validates and saves the documents attached to a
 * supplement, and an AJAX endpoint that resolves a chosen supporting document. The grid action
 * reads filters from the posted form, asks getSupplementDocumentsList for one page, and turns each
 * row into a string array for a jQuery DataTable. HandleSupplementDocumentsDetails binds the view
 * model, refills its dropdowns, and dispatches on the pressed button to the private Proceed,
 * Refresh, Back and Quit handlers. Proceed checks document statuses per base jurisdiction, then
 * hands documents to the billing and fleet command services and leaves any DMS URL and messages in
 * webContext for the next page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.AspNetCore.Mvc;

using Newtonsoft.Json;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Http;
using Utility.Core.Models;
using Utility.Core.Models.Document;
using Utility.Core.Util;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using static Utility.Standard.Util.Constants;


namespace IRPMvc.Core.Controllers
{
    public partial class DocumentController : BaseController
    {
        /// <summary>
        /// Answers a DataTable request with one page of supplement rows plus the total count, which
        /// fills both iTotalRecords and iTotalDisplayRecords.
        /// </summary>
        public ActionResult getSupplementDocumentsGridList(JQueryDataTableParamModel param)
        {
            var codeTableService = _iCodeTableQueryService;
            // An empty form field becomes -1, so each filter is still passed as a number. A
            // non-empty value that is not numeric makes Convert throw a FormatException instead of
            // falling back to -1.
            int iAccountNumber = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(this.Request.Form["AccountNo"]);
            short iFleetNumber = this.Request.Form["FleetNo"].ToString().Trim() == string.Empty ? (short)-1 : Convert.ToInt16(this.Request.Form["FleetNo"]);
            short iFleetExpMonth = this.Request.Form["FleetExpMonth"].ToString().Trim() == string.Empty ? (short)-1 : Convert.ToInt16(this.Request.Form["FleetExpMonth"]);
            short iFleetExpYear = this.Request.Form["FleetExpYear"].ToString().Trim() == string.Empty ? (short)-1 : Convert.ToInt16(this.Request.Form["FleetExpYear"]);
            short iSupplementNumber = this.Request.Form["SupplementNo"].ToString().Trim() == string.Empty ? (short)-1 : Convert.ToInt16(this.Request.Form["SupplementNo"]);
            bool isOutstandingF = StringUtil.ConvertToBool(StringUtil.trimToEmpty(this.Request.Form["OutstandingF"]));
            DataSet dsQueryResultSet = null;

            int totalRecordCount = -1;
            String strSortExpression = string.Empty;
            SortDirection sortDirection = SortDirection.Ascending;

            // Maps grid column positions to database columns for sorting. Positions 0 and 1 both
            // sort by ACCOUNT_NBR.
            string[] strColumnNamesInGrid = { "ACCOUNT_NBR", "ACCOUNT_NBR", "FL_NBR", "FL_EXP_CCYY", "FL_EXP_MM", "SUP_NBR", "SUP_TYPE_IND", "SUP_STAT_IND" };
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, strColumnNamesInGrid, out strSortExpression, out sortDirection);

            // With no sort column chosen by the client, rows are ordered by account number.
            if (StringUtil.isBlank(strSortExpression))
            {
                strSortExpression = "ACCOUNT_NBR";
            }

            // The page number is derived from the row offset: with a block size of 50 and
            // iDisplayStart of 120, 120 / 50 = 2, plus one, gives page 3.
            dsQueryResultSet = getSupplementDocumentsList(iAccountNumber, iFleetNumber, iFleetExpYear, iSupplementNumber, isOutstandingF, (param.iDisplayStart / Constants.UtilSettings.BlockSize) + 1, strSortExpression, sortDirection, out totalRecordCount);

            // Each row becomes eight cells. The first joins the row's keys, status and type with
            // CmndStrSep into one command string passed through getZenleVikForUrl. The rest are
            // display values: fleet and supplement numbers padded to three digits (7 becomes
            // "007"), the month padded to two ("3" becomes "03"), and the status shown as its
            // SUPPSTS code-table description in the user's language.
            var finalQueryResultSet = from t in dsQueryResultSet.Tables[0].AsEnumerable()
                                      select new string[]
                                         {
                        _serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.Supplement.ToString() + Constants.CmndStrSep +
                        t["ACCOUNT_NBR"].ToString() + Constants.CmndStrSep +
                        t["FL_NBR"].ToString() + Constants.CmndStrSep +
                        t["FL_EXP_MM"].ToString() + Constants.CmndStrSep +
                        t["Fl_EXP_CCYY"].ToString() + Constants.CmndStrSep +
                        t["SUP_NBR"].ToString() + Constants.CmndStrSep +
                        t["SUP_STAT_IND"].ToString() + Constants.CmndStrSep +
                        t["SUP_TYPE_IND"].ToString()),
                        t["ACCOUNT_NBR"].ToString(),
                        StringUtil.ConvertToInt(t["FL_NBR"].ToString()).ToString("000"),
                        t["Fl_EXP_CCYY"].ToString(),
                        Convert.ToInt32(t["FL_EXP_MM"]).ToString("00"),
                        Convert.ToInt32(t["SUP_NBR"]).ToString("000"),
                        t["SUP_TYPE_IND"].ToString(),
                        codeTableService.getCodeTableDescWithHyphen("SUPPSTS", t["SUP_STAT_IND"].ToString(), webContext.UserLanguagePref)
                      
                                         };

            // isClientSideProcessingRequired is true only when the total exceeds
            // CLIENT_SIDE_MAX_RECORDS. A count equal to the limit gives false.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecordCount,
                iTotalDisplayRecords = totalRecordCount,
                aaData = finalQueryResultSet,               
                isClientSideProcessingRequired = (totalRecordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }
     
        /// <summary>
        /// On a first GET it fills the dropdowns and renders the details view. On a postback it
        /// dispatches on form_button_Name. A button name matching none of the four cases leaves the
        /// result null, and that null is what the action returns.
        /// </summary>
        public ActionResult HandleSupplementDocumentsDetails(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection)
        {
            var mdlSupplementDocumentsDetails = new SupplementDocumentsDetailsVM();
            ActionResult returnActionResult = null;

            if (IsPostBack)
            {
                // Binding runs synchronously so the model is fully populated before the dropdowns
                // are filled and the handlers read it.
                TryUpdateModelAsync<SupplementDocumentsDetailsVM>(mdlSupplementDocumentsDetails).Wait();

                // Dropdowns are filled before dispatch so that a handler that re-renders the view,
                // such as Proceed on a validation error, returns lists that are populated.
                fillDocumentDDl(mdlSupplementDocumentsDetails);


                switch (mdlSupplementDocumentsDetails.form_button_Name)
                {
                    case Buttons.P:
                        returnActionResult = SupplementDocumentsDetails_Proceed(mdlSupplementDocumentsDetails, incommingFormCollection);
                        break;

                    case Buttons.RF:
                        returnActionResult = SupplementDocumentsDetails_Refresh(mdlSupplementDocumentsDetails);
                        break;

                    case Buttons.B:
                        returnActionResult = SupplementDocumentsDetails_Back(mdlSupplementDocumentsDetails);
                        break;

                    case Buttons.Q:
                        returnActionResult = SupplementDocumentsDetails_Quit();
                        break;
                }
            }
            else
            {
                fillDocumentDDl(mdlSupplementDocumentsDetails);
                returnActionResult = SupplementDocumentsDetails(mdlSupplementDocumentsDetails);
            }

            return returnActionResult;
        }

        /// <summary>
        /// Refresh re-renders the details view with the posted model as it stands. It does not save
        /// anything.
        /// </summary>
        private ActionResult SupplementDocumentsDetails_Refresh(SupplementDocumentsDetailsVM mdlSupplementDocumentsDetails)
        {

            return SupplementDocumentsDetails(mdlSupplementDocumentsDetails);
        }

        /// <summary>
        /// Validates the attached documents, and only when no error was raised saves them and
        /// redirects to the confirmation page. Otherwise it redisplays the same view with the
        /// errors attached to ModelState. Every failing check adds its own message, so the user
        /// sees all problems at once.
        /// </summary>
        private ActionResult SupplementDocumentsDetails_Proceed(SupplementDocumentsDetailsVM mdlSupplementDocumentsDetails, Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection)
        {
            AppErrors appErrors = new AppErrors();
            ActionResult proceedResult = null;
            SessionContext sessionContext = webContext.ToSessionContext();


            // Runs before the status checks below, which read the document entries on the model.
            showDocument(mdlSupplementDocumentsDetails);
            //CR59537 add D statement of understanding document validation  
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
            {
                int iAccountNo = Convert.ToInt32(mdlSupplementDocumentsDetails.AccountNo);
                short iFleetNumber = Convert.ToInt16(mdlSupplementDocumentsDetails.FleetNo);
                short numFleetExpYear = Convert.ToInt16(mdlSupplementDocumentsDetails.FleetExpYear);
                short numFleetExpMonth = Convert.ToInt16(mdlSupplementDocumentsDetails.FleetExpMonth);
                // The fleet is loaded only for the power-of-attorney rule, which depends on its
                // service provider id.
                FleetDto fleet = _iFleetQueryService.getFleet(iAccountNo, iFleetNumber, numFleetExpYear, numFleetExpMonth);

                if (mdlSupplementDocumentsDetails.StatementOfUnderstanding != null)
                {
                    if (StringUtil.equalsIgnoreCase(mdlSupplementDocumentsDetails.StatementOfUnderstanding.DocStatInd, Constants.DocumentStatus.OUTSTANDING))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT90, AppResources.lblStatementOfUnderstanding, AppResources.lblOutstandingBill));
                    }
                }


                if (mdlSupplementDocumentsDetails.ELDCertification != null)
                {
                    if (StringUtil.equalsIgnoreCase(mdlSupplementDocumentsDetails.ELDCertification.DocStatInd, Constants.DocumentStatus.OUTSTANDING))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT90, AppResources.lblEldCertification, AppResources.lblOutstandingBill));
                    }
                }

                if (mdlSupplementDocumentsDetails.InsuranceDocumentForFlt != null)
                {
                    if (StringUtil.equalsIgnoreCase(mdlSupplementDocumentsDetails.InsuranceDocumentForFlt.DocStatInd, Constants.DocumentStatus.OUTSTANDING))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT90, AppResources.lblInsuranceDocument, AppResources.lblOutstandingBill));
                    }
                }

                if (mdlSupplementDocumentsDetails.DistanceCertification != null)
                {
                    if (StringUtil.equalsIgnoreCase(mdlSupplementDocumentsDetails.DistanceCertification.DocStatInd, Constants.DocumentStatus.OUTSTANDING))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT90, AppResources.lblDistanceCertification, AppResources.lblOutstandingBill));
                    }
                }

                // Power of attorney is checked only when the fleet has a service provider
                // (SrvcProviderId above zero). In that case it may be neither OUTSTANDING nor
                // NOTREQUIRED.
                if (mdlSupplementDocumentsDetails.PowerOfAttony != null)
                {
                    if (fleet.SrvcProviderId > 0)
                    {
                        if (StringUtil.equalsIgnoreCase(mdlSupplementDocumentsDetails.PowerOfAttony.DocStatInd, Constants.DocumentStatus.OUTSTANDING))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT90, AppResources.lblPowerofAttoney, AppResources.lblOutstandingBill));
                        }
                        else if (StringUtil.equalsIgnoreCase(mdlSupplementDocumentsDetails.PowerOfAttony.DocStatInd, Constants.DocumentStatus.NOTREQUIRED))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT90, AppResources.lblPowerofAttoney, AppResources.lblNotRequiredBill));
                        }
                    }
                }

            }
            else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
            {
                if (mdlSupplementDocumentsDetails.IRPRequirementsForm != null)
                {
                    if (!webContext.IsIntrastateFleet)
                    {
                        if (StringUtil.equalsIgnoreCase(mdlSupplementDocumentsDetails.IRPRequirementsForm.DocStatInd, Constants.DocumentStatus.NOTREQUIRED))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT90, AppResources.lblIRPRequirementsForm, AppResources.lblNotRequiredBill));
                        }
                    }
                }
            }
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                List<DocumentsVo> lstDocumentsVo;
                List<McsDocumentRelIrpDto> lstMcsDocumentRelIrpDtos;
                List<string> lstQueueId;

                // getDocumentVos reads this list, so a null list is replaced with an empty one
                // before the conversion.
                if (mdlSupplementDocumentsDetails.SupportingDocumentList == null)
                {
                    mdlSupplementDocumentsDetails.SupportingDocumentList = new List<DocumentVM>();
                }

                lstDocumentsVo = getDocumentVos(mdlSupplementDocumentsDetails);
                lstMcsDocumentRelIrpDtos = new List<McsDocumentRelIrpDto>();
                lstQueueId = new List<string>();

                // The supporting documents are handed to the billing command service with the
                // supporting-docs scan choice. The lists built here are the ones it works on, and
                // their QueueId values are read back afterwards.
                _iBillingCommandService.supplementDocumentCollection(lstDocumentsVo, lstMcsDocumentRelIrpDtos, sessionContext, mdlSupplementDocumentsDetails.scanDocumentNowOrLaterForSupportingDocs);
                // Copied after the call so that any DMS URL the service left in the session
                // context reaches the web context.
                webContext.OpenDMSUrl = sessionContext.OpenDMSUrl;

                foreach (DocumentsVo documentsVo in lstDocumentsVo)
                {
                    // Only documents with a positive QueueId are collected for the DMS popup.
                    if (documentsVo.QueueId > 0)
                    {
                        lstQueueId.Add(Convert.ToString(documentsVo.QueueId));
                    }
                }

                // Fleet documents are saved only when the fleet document panel is visible. Their
                // queue ids join those of the supporting documents.
                if (mdlSupplementDocumentsDetails.IsFleetDocVisible)
                {
                    List<McsDocumentDto> lstMcsDocumentDtos = FillFleetDocumentDtosFromMainPnl(mdlSupplementDocumentsDetails);
                    List<McsDocumentRelIrpDto> lstMcsDocumentRelIrpDtos2 = FillFleetDocumentDtoRelIrpDtosFromMainPnl();

                    _iFleetCommandService.fleetDocumentCollectionFromUpdateDocument(lstMcsDocumentDtos, lstMcsDocumentRelIrpDtos2, sessionContext, mdlSupplementDocumentsDetails.scanDocumentNowOrLaterForFleetDocs);
                    foreach (McsDocumentDto mcsDocumentDto in lstMcsDocumentDtos)
                    {
                        if (mcsDocumentDto.QueueId > 0)
                        {
                            lstQueueId.Add(Convert.ToString(mcsDocumentDto.QueueId));
                        }
                    }
                }

                // When either scan choice is "Y" and at least one queue id was collected, a DMS
                // popup URL for those queues replaces the URL set earlier. Otherwise the earlier
                // value stays.
                if (StringUtil.equalsIgnoreCaseOr("Y", mdlSupplementDocumentsDetails.scanDocumentNowOrLaterForFleetDocs, mdlSupplementDocumentsDetails.scanDocumentNowOrLaterForSupportingDocs))
                {
                    if (lstQueueId.Count > 0)
                    {
                        String strDMSUrlPopup = _iDocumentQueryService.getDMSUrlPopup("Y", webContext.UserId, webContext.LocId, String.Empty, "QUEUE", lstQueueId.ToArray(), String.Empty);
                                                webContext.OpenDMSUrl = strDMSUrlPopup;
                    }
                }

                // The IRPDOCT22 message travels in webContext across the redirect, since it cannot
                // ride in ModelState.
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPDOCT22));
                webContext.AppErrors.AddAppErrors(appErrors);
                proceedResult = RedirectToAction("ProcessRequest", "General", new { displayPage = ControllerConstants.DisplayPage.Confirmation });
            }
            else
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);

                // The view is rendered by name so that it is the details page regardless of which
                // action handled the request.
                proceedResult = View(ControllerConstants.DisplayPage.SupplementDocumentsDetails.ToString(), mdlSupplementDocumentsDetails);
            }
            return proceedResult;
        }

        /// <summary>
        /// ModelState is cleared before redirecting to the Supplement page. BackData is passed
        /// through unchanged as the query string.
        /// </summary>
        private ActionResult SupplementDocumentsDetails_Back(SupplementDocumentsDetailsVM mdlSupplementDocumentsDetails)
        {
            this.ModelState.Clear();
            return RedirectToAction("ProcessRequest", "Document", new { displayPage = ControllerConstants.DisplayPage.Supplement, strQueryString = mdlSupplementDocumentsDetails.BackData });
        }

        private ActionResult SupplementDocumentsDetails_Quit()
        {
            return Quit();
        }

        /// <summary>
        /// Called from the page when a supporting document is picked. It returns the picked item,
        /// its code and a file name as JSON, with any error text in appErrors.
        /// </summary>
        public ActionResult btnAddSupportingDocument_Click(string SupportingDocument)
        {
            AppErrors appErrors = new AppErrors();
            // "0" is returned as the file name when the item has no entry in DocumentNameArray.
            string strFormUploadFileName = "0";
            string suppportingDocCode = "";

            if (StringUtil.isBlank(SupportingDocument))
            {
                // A blank selection produces the IRPVEH266 error, and the code and file name are
                // then returned with their defaults.
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH266));
            }

            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                if (webContext.DocumentNameArray.Count > 0)
                {
                    if (webContext.DocumentNameArray.ContainsKey(SupportingDocument))
                    {

                        // The uploaded file name is taken from the webContext entry keyed by the
                        // selected item's full text.
                        strFormUploadFileName = webContext.DocumentNameArray.Where(x => x.Key == SupportingDocument).Select(x => x.Value).LastOrDefault().ToString();
                    }
                }

                // The document code is the text before the first space, so "ABC Some Document"
                // yields "ABC".
                suppportingDocCode = StringUtil.substringBefore(SupportingDocument, " ");
            }
            else
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
            }

            return Json(new { item = SupportingDocument, documentCode = suppportingDocCode, documentFile = strFormUploadFileName, appErrors = Constants.AppUtil.extractString(appErrors) });
        }

    }
}
