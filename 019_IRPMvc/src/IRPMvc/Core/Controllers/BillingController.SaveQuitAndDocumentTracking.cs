/*
 * Backs several billing-screen actions: it builds a script that opens the document management
 * system (DMS) to scan or view documents, saves an audit approval on an error correction before
 * quitting, produces the audit invoice PDF popup script, builds a default supplement view model,
 * and turns the four form fields of the main panel into document DTOs. Every action reads its
 * account, fleet, expiry and supplement keys from webContext. The actions that need a session
 * context derive it from webContext. The DMS action reports its problems through the shared errors
 * collection.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Models;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Unity;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using Utility.Core.Models.Billing;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.ControllerConstants;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.StringUtil;

namespace IRPMvc.Core.Controllers
{
    public partial class BillingController : BaseController
    {
        /// <summary>
        /// Static, so every request to this controller writes through this one logger instance.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(FleetController));
        /// <summary>
        /// Expects data as "#"-separated parts, with the first part "scan" or "view" in any case.
        /// Returns JSON whose response is a script call that opens the DMS popup, or an empty
        /// string when no URL was produced.
        /// </summary>
        public JsonResult DocumentTrackingFetchDmsLink(string data)
        {
            string viewUrl = string.Empty;
            logger.debug("Entering DocumentController.DocumentTrackingFetchDmsLink()");
            var sessionContext = webContext.ToSessionContext();
            // StringSplitOptions.None keeps empty parts so positions stay fixed; "view#" gives
            // ["view", ""].
            var dataArray = data.Split(new string[] { "#" }, StringSplitOptions.None);
            try
            {
                Base64Encoder base64EncoderObj = new Base64Encoder();
                var linkType = dataArray[0];
                string dmsUrl = string.Empty;
                if (StringUtil.equalsIgnoreCase(linkType, "scan"))
                {
                    var userDocStatus = dataArray[1];
                    var documentsToScan = new List<McsDocumentDto>();
                    // The second part holds ";"-separated "type:status" pairs, so "scan#A:P;B:C;"
                    // yields two documents. The trailing empty entry is dropped. A pair without
                    // ":" throws on index [1], which the catch below logs and rethrows.
                    foreach (var docDetails in userDocStatus.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        var doc = new McsDocumentDto();
                        doc.DocType = docDetails.Split(new string[] { ":" }, StringSplitOptions.None)[0];
                        doc.DocStatInd = docDetails.Split(new string[] { ":" }, StringSplitOptions.None)[1];
                        documentsToScan.Add(doc);
                    }
                    // Fleet details are looked up again so the context handed to the scan request
                    // carries registrant, fleet, TIN and USDOT values from the stored fleet
                    // record.
                    var fleetDto = _iFleetQueryService.fetchFleetDto(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                    var newsessionContext = webContext.ToSessionContext();
                    newsessionContext.RegistrantName = fleetDto.RegistrantName;
                    newsessionContext.FleetExpCcYy = fleetDto.FltExpYear;
                    newsessionContext.FleetNumber = fleetDto.FleetNbr;
                    newsessionContext.Tin = fleetDto.TinNbr;
                    newsessionContext.UsdotNo = fleetDto.UsdotNbr;
                    var supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                    // IrpFunction is set only when a supplement exists for the current keys;
                    // otherwise it keeps whatever ToSessionContext supplied.
                    if (supplementDto != null)
                    {
                        newsessionContext.IrpFunction = supplementDto.SuppTypeInd;
                    }
                    // Any errors from the DMS lookup are merged into errors, and the URL comes
                    // back through the out parameter.
                    errors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScan(newsessionContext, documentsToScan, "IRP", "", "", out dmsUrl));
                }
                else if (StringUtil.equalsIgnoreCase(dataArray[0], "view"))
                {
                    var docRefNumber = StringUtil.ConvertToLongInt(dataArray[1]);
                    errors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForView(sessionContext, docRefNumber, out dmsUrl));
                }
                if (StringUtil.isNotBlank(dmsUrl))
                {
                    // The URL is placed verbatim between single quotes inside the script string.
                    viewUrl = "openPopupofDMS('" + dmsUrl + "');";
                }
            }
            catch (Exception exc)
            {
                logger.fatal("Exception in DocumentController.DocumentTrackingFetchDmsLink(): " + exc.Message, exc);
                throw new Exception("Exception in DocumentController.DocumentTrackingFetchDmsLink(): " + exc.Message, exc);
            }
            logger.debug("Exiting DocumentController.DocumentTrackingFetchDmsLink()");
            return Json(new { errors = AppUtil.extractString(AppUtil.extractErrors(errors)), response = viewUrl });
        }
        /// <summary>
        /// Saves the audit decision only when a supplement exists for the five session keys and a
        /// correction record exists for its UId. Quit() runs on every path, whether or not anything
        /// was saved.
        /// </summary>
        private ActionResult btnSave_Quit(BillingVM model)
        {
            ModelState.Clear();
            var irpTransLog = _irpTransLog;
            var sessionContext = webContext.ToSessionContext();
            var supplementDto = _iBillingQueryService.searchSupplementsFor(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            if (supplementDto != null)
            {
                var corrDto = _iErrorCorrectionQueryService.getCorDetails(supplementDto.UId);
                if (corrDto != null)
                {
                    // A before-image ("B") of the correction is logged before it changes and an
                    // after-image ("A") after the update. The session and transaction numbers are
                    // copied back to webContext after each log write, so later steps see the
                    // values held on sessionContext.
                    irpTransLog.insertTransLog(sessionContext, sessionContext.TransectionId, DBTablesNames.MCS_IR_CORRECTION, "U", "B", TransLog.INVOICE_PROGRAM_IND, corrDto.getString());
                    webContext.SessionNbr = sessionContext.SessionNbr;
                    webContext.TransectionId = sessionContext.TransectionId;
                    // The boolean becomes "Y"/"N", and a null auditor name is stored as an empty
                    // string.
                    corrDto.AuditApprovalF = model.AuditApprovedF ? "Y" : "N";
                    corrDto.CorPerson = model.auditorName == null ? "" : model.auditorName;
                    _iErrorCorrectionCommandService.updateCorrection(corrDto);
                    irpTransLog.insertTransLog(sessionContext, sessionContext.TransectionId, DBTablesNames.MCS_IR_CORRECTION, "U", "A", TransLog.INVOICE_PROGRAM_IND, corrDto.getString());
                    webContext.SessionNbr = sessionContext.SessionNbr;
                    webContext.TransectionId = sessionContext.TransectionId;
                    // The IRPAUDIT15 message is queued whether or not the audit was approved; only
                    // approval sends the email.
                    webContext.AppErrors.AddAppError(UtilSettings.ApplicationMessages("IRPAUDIT15"));
                    if (model.AuditApprovedF)
                    {
                        var mailReplyDto = new EmailVo();
                        mailReplyDto.Subject = AppResources.lblauditapprovalnotification;
                        mailReplyDto.AccountNbr = ConvertToInt(model.AccountNo);
                        mailReplyDto.FleetNo = model.FleetNbr;
                        // FltExpMonthYear is read as "MM?YYYY": characters 0–1 give the month and
                        // everything from index 3 gives the year. A value shorter than three
                        // characters makes Substring throw.
                        mailReplyDto.FleetExpyr = ConvertToShort(model.FltExpMonthYear.Substring(3));
                        mailReplyDto.FleetExpMonth = model.FltExpMonthYear.Substring(0, 2);
                        mailReplyDto.SuppNo = model.SupplementNo.ToString();
                        mailReplyDto.MtUrl = UtilSettings.AppUrlPathForEmailNotification;
                        var errorsEmail = new AppErrors();
                        var appointmentEmailService = EmailTemplateTxt.IRPAUDITAPPRVAL;

                        // Sends the IRPAUDITAPPRVAL template for application "IRP" over the
                        // "Email" channel, with a recipient list holding one empty string.
                        errorsEmail = _iCorrespondenceCommandService.sendEmailForAllApp(sessionContext, "IRP", new List<string>() { string.Empty }, mailReplyDto, "", appointmentEmailService, "Email", null);
                    }

                }
            }
            return Quit();
        }
        /// <summary>
        /// Generates the invoice PDF for the current supplement, stores its path in
        /// webContext.CurrentData and returns a script that opens the invoice popup page.
        /// </summary>
        public ActionResult RegAfterBillingInvoiceScript()
        {
            List<string> downloadFiles = new List<string>();
            var sessionContext = webContext.ToSessionContext();
            var generateReport = _iUnityContainer.Resolve<GenerateReport>();
            // Builds the name from the session keys, a 12-hour timestamp with milliseconds and the
            // user id, for example
            // "Invoice_<acct>.<fleet>.<year>.<month>.<supp>.<MM-dd-yyyy-hh-mm-ss-fff>.<user>".
            // getReportFileName then adjusts it for a PDF.
            string fileName = "Invoice_" + webContext.AccountNumber.ToString() + "." + webContext.FleetNumber.ToString() + "." + webContext.FleetExpCcYy.ToString() + "." + webContext.FleetExpMm.ToString() + "." + webContext.SupplementNbr.ToString() + "." + DateTime.Now.ToString("MM-dd-yyyy-hh-mm-ss-fff") + "." + webContext.UserId;
            fileName = AppUtil.getReportFileName(fileName, CredentialFileSuffix.PDF, sessionContext.getUserId());

            var supplementDto = _iBillingQueryService.searchSupplementsFor(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            if (supplementDto != null && StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD"))
            {
                // An audit invoice is produced only for supplements of type "AUD", compared
                // without regard to case. The cast picks the overload that takes a
                // List<CorrectionDto>.
                downloadFiles.Add(generateReport.generateAuditInvoiceReports(sessionContext, (List<CorrectionDto>)null));
            }
            // A single file is used directly. Otherwise, including when no file was produced, the
            // list is passed to mergePdfFiles under fileName.
            if (downloadFiles.Count == 1)
                webContext.CurrentData = downloadFiles[0];
            else
                webContext.CurrentData = AppUtil.mergePdfFiles(downloadFiles, IrpSettings.MergeFilePath, fileName, false);
            string pageName = "General/ProcessRequest/" + DisplayPage.IFTAInvoice;
            return Json(Constants.GiveJavascriptStringForPopupWithoutTag(pageName, UtilSettings.AppUrl, "INVOICE", sessionContext));
        }
        /// <summary>
        /// Returns model.supplementVM itself when present. Otherwise it builds a new view model
        /// from the billing fields, converting numbers with ConvertToInt/ConvertToShort and tagging
        /// it with module "BILLING".
        /// </summary>
        public static SupplementVM CopySupplementVMData(BillingVM model)
        {
            if (model.supplementVM != null)
            {
                return model.supplementVM;
            }
            var supVMDefault = new SupplementVM();
            supVMDefault.AccountNO = ConvertToInt(model.AccountNo);
            supVMDefault.FleetNo = ConvertToShort(model.FleetNbr);
            supVMDefault.FleetExpiryMonth = ConvertToShort(model.FltExpMonth);
            supVMDefault.FleetExpiryYear = ConvertToShort(model.FltExpYear);
            supVMDefault.SupplementNo = ConvertToShort(model.SupplementNo);
            supVMDefault.Tin = model.Tin;
            supVMDefault.USDOTNo = ConvertToInt(model.UsdotNbr);
            supVMDefault.DBA = model.DBAName;
            supVMDefault.FleetType = model.FleetType;
            supVMDefault.SupplementEffDate = model.SupplementEffectiveDate;
            supVMDefault.SupplementDesc = model.SupplementDesc;
            supVMDefault.RegistrantName = model.CustomerName;
            supVMDefault.ModulesName = "BILLING";
            return supVMDefault;
        }
        /// <summary>
        /// Always returns four DTOs, in Form1–Form4 order, whatever the panel fields hold.
        /// </summary>
        private List<McsDocumentDto> FillDocumentDtosFromMainPnl(BillingVM model)
        {
            logger.debug("Exiting BillingController.FillDocumentDtosFromMainPnl()");
            var docDtos = new List<McsDocumentDto>();
            docDtos.Add(getMcsDocumentDto(model.Form1DocRefNbr, model.Form1DocNbr, model.Form1Status, DocumentTypes.Form1));
            docDtos.Add(getMcsDocumentDto(model.Form2DocRefNbr, model.Form2DocNbr, model.Form2Status, DocumentTypes.Form2));
            docDtos.Add(getMcsDocumentDto(model.Form3DocRefNbr, model.Form3DocNbr, model.Form3Status, DocumentTypes.Form3));
            docDtos.Add(getMcsDocumentDto(model.Form4DocRefNbr, model.Form4DocNbr, model.Form4Status, DocumentTypes.Form4));
            logger.debug("Exiting BillingController.FillDocumentDtosFromMainPnl()");
            return docDtos;
        }
        /// <summary>
        /// Builds one document DTO stamped with the current account, office, user and time. A
        /// reference number that converts to more than zero forces status "C"; for example, "15"
        /// with status "P" still gives "C". Otherwise the panel status is kept.
        /// </summary>
        private McsDocumentDto getMcsDocumentDto(string docRefNbr, string hfValue, string docStatusInd, string DocType)
        {
            logger.debug("Entering BillingController.getMcsDocumentDto()");
            var mcsDocumentDto = new McsDocumentDto();
            mcsDocumentDto.AccountNbr = webContext.AccountNumber;
            mcsDocumentDto.ApplicationType = "IRP";
            mcsDocumentDto.DocRefNbr = ConvertToInt(docRefNbr);
            if (mcsDocumentDto.DocRefNbr > 0)
            {
                mcsDocumentDto.DocStatInd = "C";
            }
            else
            {
                mcsDocumentDto.DocStatInd = docStatusInd;
            }
            mcsDocumentDto.OfficeId = webContext.OfficeId;
            mcsDocumentDto.LastUpdTs = DateTime.Now;
            mcsDocumentDto.LastUpdUserid = webContext.UserId;
            // A blank hidden-field value gives DocNbr 0 without calling the converter.
            mcsDocumentDto.DocNbr = isNotBlank(hfValue) ? ConvertToInt(hfValue) : 0;
            mcsDocumentDto.DocType = DocType;
            logger.debug("Exiting BillingController.getMcsDocumentDto()");
            return mcsDocumentDto;
        }
    }
}
