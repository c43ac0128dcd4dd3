/*
 * Handles the Reprint Invoice page and the entry point of the Reprint Cab Card page. On proceed,
 * the posted search keys are validated (including a service-provider check for external users),
 * the fleet and supplement identifiers are stored on webContext, and for a supplement that passes
 * its state and type checks a GenerateReport instance produces a list of report files. The reports
 * in that list depend on supplement type, base jurisdiction and the selected invoice report type.
 * The files are merged into one PDF when there are several, an event log row is written, and the
 * result is shown, emailed, faxed or printed according to the selected delivery type. Two JSON
 * actions serve the same page: one fills the email or fax field when the delivery type changes,
 * and the other pages supplement rows into the invoice grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IRPMvc.Core.Models;
using IRPUICOutbound.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Unity;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.ReprintIrp;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using IRPMvc.Core.Controllers;
using Utility.Standard.Vo;
using System.Linq.Expressions;
using Serilog.Context;
using Serilog;
using System.Runtime.Serialization.Json;
using Utility.Core.Models.Reprint;

namespace IRPMvc.Core.Controllers
{
    public partial class ReprintController : BaseController
    {

        #region  for Reprint Invoice
        /// <summary>
        /// It handles proceed button for Reprint Invoice
        /// </summary>
        /// <param name="model"></param>
        /// <returns>returns the reprint invoice page</returns>

        [NonAction]
        private ActionResult RerintInvoice_Proceed(ReprintInvoiceVM model)
        {
            // Proceed runs only when model binding succeeded; otherwise control falls to the final
            // return and the posted model is rendered unchanged.
            if (ModelState.IsValid)
            {
                // The value object is built from the posted model before ModelState is cleared and
                // before the model is replaced, so validation works on what the user entered.
                ReprintInvoiceVo reprintInvoiceVo = model.toReprintInvoiceVo();
                AppErrors providerErrors = new AppErrors();
                SessionContext sessionContext = webContext.ToSessionContext();

                // External users must be the service provider for the account. Absent nullable
                // keys are sent as 0, so AccountNo null with FleetNbr 5 is checked as 0, 5, 0.
                if (!webContext.IsInternal)
                {
                    providerErrors = _webUserUtilityIRP.checkForServiceProvider(model.AccountNo.HasValue ? Convert.ToInt32(model.AccountNo) : 0, model.FleetNbr.HasValue ? Convert.ToInt16(model.FleetNbr) : (short)0, model.FltExpYear.HasValue ? Convert.ToInt16(model.FltExpYear) : (short)0, sessionContext);
                    // Any provider error stops the proceed, hides the grid and re-renders the page
                    // with those errors.
                    if (Constants.AppUtil.extractErrors(providerErrors) != null)
                    {
                        model.isDisplayInvoiceGrid = false;
                        _CoreUtil.setModelErrors(providerErrors, ModelState);
                        return returnReprintInvoice(model);
                    }
                    model.isDisplayInvoiceGrid = true;
                }
                // Clearing ModelState drops the binder's entries, so the validity check further
                // down depends only on the errors copied in from this point on.
                ModelState.Clear();
                model.isDisplayInvoiceGrid = true;
                // appErrors is not a local variable; this assignment replaces whatever it held
                // with the page validation result.
                appErrors = _iReprintQueryService.validateReprintInvoicePage(reprintInvoiceVo);
                // The model is rebuilt from the value object after validation, and the identifiers
                // used below are read from this rebuilt model.
                model = new ReprintInvoiceVM(reprintInvoiceVo);
                // When all four search keys are empty, IRPREP54 is added whatever the validation
                // service returned.
                if (model.AccountNo == null && model.FleetNbr == null && model.FltExpYear == null && model.invoiceNbr == null)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPREP54));
                }
                // When the collected errors produce any text, the grid is hidden and the errors go
                // into ModelState through _CoreUtil, so the following validity check decides
                // whether reports are generated.
                if (Constants.AppUtil.extractString(appErrors) != null)
                {
                    model.isDisplayInvoiceGrid = false;
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                if (ModelState.IsValid)
                {
                    // These -1 values are overwritten at once; -1 stays meaningful only for the
                    // month and supplement, where it marks a blank entry.
                    Int32 accountNbr = -1;
                    short fleetNbr = (short)-1;
                    short fleetExpYy = (short)-1;
                    short suppNbr = (short)-1;
                    short fleetExpMm = (short)-1;
                    int InvoiceNbr = -1;
                    AppErrors deliveryErrors = new AppErrors();

                    accountNbr = Convert.ToInt32(model.AccountNo);
                    fleetNbr = Convert.ToInt16(model.FleetNbr);
                    fleetExpYy = Convert.ToInt16(model.FltExpYear);
                    // A blank month becomes -1 and any other value is converted, so a month of 7
                    // gives 7; a non-numeric value makes Convert throw.
                    fleetExpMm = model.FltExpMonth.ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpMonth);
                    // A null supplement number becomes -1, which later ends the proceed right
                    // after the jurisdiction check, with no reports.
                    suppNbr = model.SupNbr == null ? Convert.ToInt16(-1) : Convert.ToInt16(model.SupNbr);
                    InvoiceNbr = Convert.ToInt32(model.invoiceNbr);

                    // When the fleet is found, its stored expiry month replaces the entered one
                    // (which may be -1) and the trailer flag is set from its type; when it is not
                    // found, the entered month stays and the trailer flag keeps its earlier value.
                    FleetDto fleetDto = _iFleetQueryService.getFleet(accountNbr, fleetNbr, fleetExpYy, fleetExpMm); if (fleetDto != null) { fleetExpMm = fleetDto.getFltExpMonth(); webContext.IsTrailerFleet = fleetDto.FltType == FleetTypes.Trailer; }
                    webContext.AccountNumber = accountNbr; webContext.FleetNumber = fleetNbr;
                    webContext.FleetExpCcYy = fleetExpYy; webContext.FleetExpMm = fleetExpMm; webContext.SupplementNbr = suppNbr;

                    // The FRP flag is looked up with the webContext values just set, so it uses
                    // the fleet's stored month whenever the fleet was found.
                    bool blnIsFRPFleet = _iFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                    webContext.IsFRPFleet = blnIsFRPFleet;

                    model.isDisplayInvoiceGrid = true;

                    // With base jurisdiction "ID", report type "3" is refused for fleets whose CMV
                    // type is INTRASTATE; the type's description is read from the IRPTTYPE code
                    // table and placed into the IRPBILL88 message.
                    if (Constants.UtilSettings.BaseJuris == "ID")
                    {
                        if(fleetDto!=null)
                        {
                            if (fleetDto.CMVFleetType == CMV_FLEET_TYPES.INTRASTATE && model.SelectedInvoiceReportType == "3")
                            {
                                Dictionary<String, String> stateCodes = _iCodeTableQueryService.getAllCodeTable("IRPTTYPE", webContext.UserLanguagePref);
                                model.InvoiceReportType = Constants.AppUtil.getSelectListItemsWithOutCode(stateCodes, false, "").ToSelectListItems();
                                string strDesc = "";
                                // The loop keeps the text of the last entry whose value is "3"; if
                                // there is none, strDesc stays empty and the message is formatted
                                // with a blank description.
                                foreach (var entry in model.InvoiceReportType)
                                {
                                    if (entry.Value == "3")
                                    {
                                        strDesc = entry.Text;
                                    }
                                }
                                appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPBILL88), strDesc)));
                                if (Constants.AppUtil.extractErrors(appErrors) != null)
                                {
                                    _CoreUtil.setModelErrors(appErrors, ModelState);
                                    return returnReprintInvoice(model);
                                }
                            }
                        }
                    }

                    // Without a supplement number nothing is generated, and the page is shown with
                    // the grid turned on.
                    if (suppNbr == (short)-1)
                    { return returnReprintInvoice(model); }

                    else if (suppNbr != (short)-1)
                    {
                        // A supplement that is not found, one in state "O" or "F", or one of type
                        // "AFF" also ends the proceed without reports.
                        SupplementDto supplementDto = _iSupplementQueryService.getSupplement(accountNbr, fleetNbr, fleetExpYy, fleetExpMm, suppNbr);
                        if (supplementDto == null) { return returnReprintInvoice(model); }
                        else if (supplementDto.getSuppStateInd() == "O" || supplementDto.getSuppStateInd() == "F")
                        { return returnReprintInvoice(model); }
                        else if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), new string[] { "AFF" }))
                        { return returnReprintInvoice(model); }

                        // For printer delivery, the delivery type and printer are set on the
                        // generator before any report is produced, so every generator call below
                        // sees them.
                        GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
                        if (model.SelectedElectronicDelieveryType == "P")
                        {
                            generateReport.ElectronicDeliveryType = model.SelectedElectronicDelieveryType;
                            generateReport.ElectronicDeliveryDetails = model.Printer;
                        }

                        List<string> reportPaths = new List<string>();
                        // nbrRptPages is passed by ref to most generators so each can add to one
                        // running page count that starts at zero.
                        int nbrRptPages = 0;

                        // When InvoiceNbrInd is 0, or the state is "D", no path is added, so the
                        // merge, event log and delivery are all skipped and only the page is
                        // returned.
                        if (supplementDto != null && supplementDto.InvoiceNbrInd != 0)
                        {
                            // CorUid is set from the supplement before any generator runs.
                            webContext.CorUid = supplementDto.getUId();
                            if (!(StringUtil.equalsIgnoreCase(supplementDto.getSuppStateInd(), "D")))
                            {
                                // Branches are tried in order: "EOD"/"EOU" give an
                                // error-correction invoice, with a coversheet when printing or
                                // when the base jurisdiction is "ON"; "AUD" gives the audit set;
                                // "SHP" gives a single invoice; any other type takes the default
                                // set below.
                                if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), new string[] { "EOD", "EOU" }))
                                {
                                    reportPaths.Add(generateReport.generateErrorCorrectionInvoiceReport(sessionContext));
                                    if (StringUtil.equalsIgnoreCase(model.SelectedElectronicDelieveryType, "P") || StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                                    {
                                        reportPaths.Add(generateReport.generateCoversheet(sessionContext, ref nbrRptPages));
                                    }
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), new string[] { "AUD" }))
                                {
                                    // The audit path resets OldSupplementNbr to 0 and sets
                                    // SupplementNbr again, then re-reads the fleet using
                                    // webContext.ExtFleetExpMm as the month.
                                    webContext.OldSupplementNbr = (short)0;
                                    webContext.SupplementNbr = suppNbr;
                                    FleetDto fleetDtoObj = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.ExtFleetExpMm);
                                    // When QuatPaymF is "Y" and the base jurisdiction is not "MO",
                                    // the voucher and installment agreement reports are added
                                    // first, so they come first in the merged file.
                                    if (supplementDto.QuatPaymF == "Y" && !StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "MO" }))
                                    {
                                        reportPaths.Add(generateReport.generateVoucherReport(sessionContext, ref nbrRptPages, false));
                                        reportPaths.Add(generateReport.generateInstallmentAgrementReport(sessionContext, ref nbrRptPages, false));
                                    }
                                    if (Constants.GenerateAuditInvoiceCoverLetter)
                                    {
                                        reportPaths.Add(generateReport.generateAuditCoverLetterInvoiceReport(sessionContext, ref nbrRptPages));
                                    }

                                    // The intrastate audit report is used only when the re-read
                                    // fleet exists and is INTRASTATE; a fleet that is not found
                                    // gets the standard audit report.
                                    if (fleetDtoObj != null && StringUtil.equalsIgnoreCase(fleetDtoObj.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                                    {
                                        reportPaths.Add(generateReport.generateIntrastateAuditReport(sessionContext, ref nbrRptPages));
                                    }
                                    else
                                    {
                                        reportPaths.Add(generateReport.generateAuditReport(sessionContext, ref nbrRptPages));
                                    }
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), new string[] { "SHP" }))
                                {
                                    // The SHP invoice is the only report for that type and is
                                    // called with true as its third argument, where the default
                                    // path passes false.
                                    reportPaths.Add(generateReport.generateInvoiceReport(sessionContext, ref nbrRptPages, true, 0, 0, null, true));
                                }
                                else
                                {
                                    // Paths are merged in the order they are added, so the default
                                    // set comes out as coversheet (printer only), voucher and
                                    // installment, invoice, then the extras for the report type.
                                    if (model.SelectedElectronicDelieveryType == "P")
                                    {
                                        reportPaths.Add(generateReport.generateCoversheet(sessionContext, ref nbrRptPages));
                                    }
                                    if (supplementDto.QuatPaymF == "Y" && !StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "MO" }))
                                    {
                                        reportPaths.Add(generateReport.generateVoucherReport(sessionContext, ref nbrRptPages, false));
                                        reportPaths.Add(generateReport.generateInstallmentAgrementReport(sessionContext, ref nbrRptPages, false));
                                    }
                                    reportPaths.Add(generateReport.generateInvoiceReport(sessionContext, ref nbrRptPages, false, 0, 0, null, true));

                                    // Report types add growing sets. Type "1" adds the IRP
                                    // jurisdiction report and the unit fees report. Types "2" and
                                    // "4" also add the unit jurisdiction report, and types "3" and
                                    // "5" add the by-unit-by-jurisdiction files on top. For
                                    // example, type "3" with a non-intrastate fleet and base
                                    // jurisdiction "ON" adds IRP jurisdiction, unit jurisdiction,
                                    // the by-unit-by-jurisdiction files and unit fees. Any other
                                    // value adds nothing beyond the invoice.
                                    if (model.SelectedInvoiceReportType == "1")
                                    {
                                        // The IRP jurisdiction report is skipped when the fleet
                                        // was not found or is INTRASTATE.
                                        if (fleetDto != null && !StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)) reportPaths.Add(generateReport.generateIrpJurisReport(sessionContext, ref nbrRptPages, null, true));

                                        // The unit jurisdiction fees report is left out for base
                                        // jurisdictions "ID" and "MO".
                                        if(!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "ID", "MO" }))
                                            reportPaths.Add(generateReport.generateUnitJurisFeesReport(sessionContext, ref nbrRptPages, null, true));
                                    }

                                    if (model.SelectedInvoiceReportType == "2")
                                    {
                                        if (fleetDto != null && !StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)) reportPaths.Add(generateReport.generateIrpJurisReport(sessionContext, ref nbrRptPages, null, true));
                                        reportPaths.Add(generateReport.generateUnitJurisReport(sessionContext, ref nbrRptPages, null, true));
                                        if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "ID", "MO" }))
                                            reportPaths.Add(generateReport.generateUnitJurisFeesReport(sessionContext, ref nbrRptPages, null, true));
                                    }

                                    if (model.SelectedInvoiceReportType == "3")
                                    {
                                        if (fleetDto != null && !StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)) reportPaths.Add(generateReport.generateIrpJurisReport(sessionContext, ref nbrRptPages, null, true));
                                        reportPaths.Add(generateReport.generateUnitJurisReport(sessionContext, ref nbrRptPages, null, true));
                                        // AddRange is used because this generator returns several
                                        // paths rather than one.
                                        if (fleetDto != null && !StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)) reportPaths.AddRange(generateReport.generateByUnitByJurisReport(sessionContext, ref nbrRptPages, null));
                                        if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "ID", "MO" }))
                                            reportPaths.Add(generateReport.generateUnitJurisFeesReport(sessionContext, ref nbrRptPages, null, true));
                                    }
                                    if (model.SelectedInvoiceReportType == "4")
                                    {
                                        if (fleetDto != null && !StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)) reportPaths.Add(generateReport.generateIrpJurisReport(sessionContext, ref nbrRptPages, null, true));
                                        reportPaths.Add(generateReport.generateUnitJurisReport(sessionContext, ref nbrRptPages, null, true));
                                        if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "ID", "MO" }))
                                            reportPaths.Add(generateReport.generateUnitJurisFeesReport(sessionContext, ref nbrRptPages, null, true));
                                    }
                                    if (model.SelectedInvoiceReportType == "5")
                                    {
                                        if (fleetDto != null && !StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)) reportPaths.Add(generateReport.generateIrpJurisReport(sessionContext, ref nbrRptPages, null, true));
                                        reportPaths.Add(generateReport.generateUnitJurisReport(sessionContext, ref nbrRptPages, null, true));
                                        if (fleetDto != null && !StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)) reportPaths.AddRange(generateReport.generateByUnitByJurisReport(sessionContext, ref nbrRptPages, null));
                                        if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "ID", "MO" }))
                                            reportPaths.Add(generateReport.generateUnitJurisFeesReport(sessionContext, ref nbrRptPages, null, true));
                                    }
                                }
                            }
                        }
                        // appErrors is reset here, so validation messages from earlier steps are
                        // not shown again; only outcomes of delivery and printing are collected
                        // from now on.
                        appErrors = new AppErrors();
                        // The merge helper reads the first element when the list has a single
                        // path, so it must only be called with at least one path.
                        if (reportPaths.Count > 0)
                        {
                            string file;
                            string mergeFile;
                            // Arguments follow the helper's order, with the supplement before the
                            // month; file receives the generated merge name (empty for a single
                            // file) and mergeFile the path to deliver.
                            MergeFilesForReprintInvoice(accountNbr, fleetNbr, fleetExpYy, suppNbr, fleetExpMm, reportPaths, out file, out mergeFile);
                            // The event log row is written only when there is a path to deliver;
                            // for account 12345 Eventdata is "Reprint", the separator, "12345" and
                            // the separator again.
                            if (StringUtil.isNotBlank(mergeFile))
                            {
                                McsEventLogDto mcsEventLog = new McsEventLogDto
                                {
                                    AccountNbr = accountNbr,
                                    FlNbr = Convert.ToInt16(fleetNbr),
                                    FlExpCcyy = Convert.ToInt16(fleetExpYy),
                                    FlExpMm = Convert.ToInt16(fleetExpMm),
                                    SupNbr = Convert.ToInt16(suppNbr),
                                    Eventdata = "Reprint" + Constants.CmndStrSep + accountNbr + Constants.CmndStrSep,
                                    EventTs = DateTime.Now,
                                    EventType = EventLog.REPRINT_INVOICE,
                                    ApplicationType = "IRP",
                                    WorkStationId = webContext.WorkstationId
                                };
                                _iMcsEventLogCommandService.insertMcsEventLogDto(mcsEventLog, sessionContext);
                            }
                            // Delivery "D" asks _CoreUtil for a report URL, which goes into
                            // ViewBag.JavaScript for the page, and then copies sessionContext back
                            // into webContext.
                            if (model.SelectedElectronicDelieveryType == "D")
                            {
                                string IRPReportPath = Constants.UtilSettings.IRPApplicationUrl;
                                string reportUrl = null;

                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(mergeFile, AppResources.lblFeeNotice, "D", Constants.UtilSettings.AppUrl, out reportUrl, webContext));
                                ViewBag.JavaScript = reportUrl;
                                webContext.FromSessionContextVO(sessionContext);
                            }
                            else if (model.SelectedElectronicDelieveryType == "E")
                            {
                                // Delivery "E" sends the one delivered file as the only attachment
                                // to model.EmailId, and whatever the send returns becomes
                                // deliveryErrors.
                                EmailVo emailVo = new EmailVo();
                                emailVo.Subject = "Reprint Invoice";
                                string emailTemplateTxt = EmailTemplateTxt.Template;
                                emailVo.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                                deliveryErrors = _iCorrespondenceCommandService.sendEmailForAllApp(sessionContext, "IRP", new List<string>() { mergeFile }, emailVo, model.EmailId, emailTemplateTxt, "Email", null);
                            }
                            else if (model.SelectedElectronicDelieveryType == "F")
                            {
                                // Delivery "F" re-reads the fleet; when it is not found, no fax is
                                // sent and no message is added.
                                FleetDto fleetDto1 = _iFleetQueryService.getFleet(accountNbr, fleetNbr, fleetExpYy, fleetExpMm);

                                if (fleetDto1 != null)
                                {
                                    bool faxUnsuccess = false;
                                    string faxNo = model.FaxNo;
                                    if (mergeFile.Trim().Length > 0)
                                    {
                                        // A true result from doFax is treated as failure and adds
                                        // GEN1089 with the fax number; a false result adds the
                                        // GEN1262 message for the invoice report subject.
                                        faxUnsuccess = FaxSender.doFax(faxNo, mergeFile);
                                    }
                                    if (faxUnsuccess)
                                    {
                                        deliveryErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1089, model.FaxNo));
                                    }
                                    else
                                    {
                                        deliveryErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1262, Constants.FaxSubject.InvoiceReport));
                                    }
                                }
                            }
                            else if (model.SelectedElectronicDelieveryType == "P")
                            {

                                // For printer delivery, the generator's Message is shown as an
                                // AppError built with false as its second argument; without a
                                // printer, the IRPPAY67 error is added instead.
                                if (model.Printer != null)
                                {
                                    string msgcmnd = generateReport.Message;
                                    deliveryErrors.addAppError(new AppError(msgcmnd, false));
                                }
                                else
                                {
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY67)));
                                }

                            }

                        }
                        // Delivery results go into ModelState when they hold either messages or
                        // errors.
                        if (Constants.AppUtil.extractMessages(deliveryErrors) != null || Constants.AppUtil.extractErrors(deliveryErrors) != null)
                        {
                            _CoreUtil.setModelErrors(deliveryErrors, ModelState);
                        }

                        // appErrors goes into ModelState when it holds errors, or failing that
                        // when it holds messages; both branches make the same call.
                        if (Constants.AppUtil.extractErrors(appErrors) != null)
                        {
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                        }
                        else
                        {
                            if (Constants.AppUtil.extractMessages(appErrors) != null)
                            {
                                _CoreUtil.setModelErrors(appErrors, ModelState);
                            }
                        }
                    }
                }
            }

            // Every path that did not return earlier renders the page here, through the shared
            // page-load setup.
            return returnReprintInvoice(model);

        }

        /// <summary>
        /// Merges the generated report files and provides the resulting file path
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYy"></param>
        /// <param name="suppNo"></param>
        /// <param name="fleetExpMm"></param>
        /// <param name="Files"></param>
        /// <param name="mergePdfFile"></param>
        /// <param name="MergeFile"></param>
        private void MergeFilesForReprintInvoice(Int32 accountNo, short fleetNo, short fleetExpYy, short suppNo, short fleetExpMm, List<String> Files, out String mergePdfFile, out String MergeFile)
        {
            // With several files, a merge name is built from the identifiers plus a timestamp to
            // the millisecond. Account 12345, fleet 1, year 30, month 6 and supplement 2 give
            // "ReprintInvoice_12345.1.30.6.2.<timestamp>.pdf". The numbers are not padded, and a
            // month of -1 appears as "-1".
            if (Files.Count > 1)
            {

                String curDate = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                mergePdfFile = "ReprintInvoice_" + accountNo.ToString() + "."
                                           + fleetNo.ToString() + "."
                                           + fleetExpYy.ToString() + "."
                                           + fleetExpMm.ToString() + "."
                                           + suppNo.ToString() + "."
                                           + curDate + ".pdf";
                // The name is passed through getReportFileName with the PDF suffix and the user
                // id, then the files are merged under MergeFilePath and the returned path becomes
                // MergeFile.
                mergePdfFile = Constants.AppUtil.getReportFileName(mergePdfFile, CredentialFileSuffix.PDF, webContext.UserId);
                MergeFile = Constants.AppUtil.mergePdfFiles(Files, Constants.IrpSettings.MergeFilePath, mergePdfFile, false);
            }
            else
            {
                // With one file no merge takes place: the merge name is empty and that file's own
                // path is returned.
                mergePdfFile = "";
                MergeFile = Files[0];
            }
            // The delivered path is kept on webContext.CurrentData in both cases.
            webContext.CurrentData = MergeFile;
        }

        #endregion

        #region Electronic delivery type change event
/// <summary>
/// This section reflects the correct email/fax details on selection of electronic delivery type
/// </summary>
/// <param name="accountNbr"></param>
/// <param name="fleetNbr"></param>
/// <param name="fleetExpYear"></param>
/// <param name="fleetExpMonth"></param>
/// <param name="selectedElectronicDdlType"></param>
/// <returns>returns the email/fax details</returns>


        public ActionResult SelectedElectronicDelieveryType_changeEvent(String accountNbr, String fleetNbr, String fleetExpYear, String fleetExpMonth, String selectedElectronicDdlType)

        {
            // The JSON Email field carries the email address for type "E" and the fax number for
            // type "F". It stays empty when any key is blank, the provider check fails, the fleet
            // is not found or the type is neither.
            String email = string.Empty;

            if (StringUtil.trimToEmpty(accountNbr) != "" && StringUtil.trimToEmpty(fleetNbr) != "" && StringUtil.trimToEmpty(fleetExpYear) != "" && StringUtil.trimToEmpty(fleetExpMonth) != "")
            {
                // All four keys are known to be non-blank at this point; a non-numeric key makes
                // Convert throw rather than return an empty result.
                short fleetExpMm = fleetExpMonth.Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(fleetExpMonth);
                // External users who fail the service-provider check get the empty result without
                // a fleet lookup.
                if (!webContext.IsInternal && Constants.AppUtil.extractErrors(_webUserUtilityIRP.checkForServiceProvider(Convert.ToInt32(accountNbr), Convert.ToInt16(fleetNbr), Convert.ToInt16(fleetExpYear), webContext.ToSessionContext())) != null)
                {
                    return Json(new { Email = email });
                }
                // This lookup uses fetchFleetDto, whereas the proceed path uses getFleet.
                FleetDto fleetDto1 = _iFleetQueryService.fetchFleetDto(Convert.ToInt32(accountNbr), Convert.ToInt16(fleetNbr), Convert.ToInt16(fleetExpYear), fleetExpMm);
                if (fleetDto1 != null)
                {
                    if (selectedElectronicDdlType == "E")
                    {
                        email = fleetDto1.EMailID;
                        // A blank fleet email falls back to the business email of the enterprise
                        // client found by the fleet's account number.
                        if (StringUtil.isBlank(email))
                        {
                            EntClientDto entClientDto = _iEntCustomerQueryService.getEntClientDtoByCan(fleetDto1.AccountNbr);
                            email = entClientDto.bussClient.emailId;
                        }
                    }
                    else if (selectedElectronicDdlType == "F")
                    {
                        email = fleetDto1.FaxNo;
                    }
                }
            }
            var resultVal = new
            {
                Email = email
            };
            return Json(resultVal);
        }

        #endregion

        #region Fill Invoice Grid
        /// <summary>
        /// Fill the invoice grid
        /// </summary>
        /// <param name="param"></param>
        /// <returns>returns output json format data</returns>
        public ActionResult FillInvoiceGrid(JQueryDataTableParamModel param)
        {
            ReprintInvoiceVM reprintInvoice = new ReprintInvoiceVM();
            // Each blank form field becomes -1; only the supplement field is compared without
            // trimming.
            Int32 accountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["AccountNo"]);
            short fleetNo = Request.Form["FleetNo"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["FleetNo"]);
            short fleetExpYear = Request.Form["FleetExpYear"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["FleetExpYear"]);
            short fleetExpMonth = Request.Form["FleetExpMonth"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["FleetExpMonth"]);
            short suppNo = Convert.ToString(Request.Form["SupplementNo"]) == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["SupplementNo"]);
            int invoiceNo = Request.Form["InvoiceNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["InvoiceNo"]);
            // For the provider check, negative keys are sent as 0; a failure returns an empty
            // DataTables response that still echoes sEcho.
            if (!webContext.IsInternal && Constants.AppUtil.extractErrors(_webUserUtilityIRP.checkForServiceProvider(accountNo < 0 ? 0 : accountNo, fleetNo < 0 ? (short)0 : fleetNo, fleetExpYear < 0 ? (short)0 : fleetExpYear, webContext.ToSessionContext())) != null)
            {
                return Json(new { sEcho = param.sEcho, iTotalRecords = 0, iTotalDisplayRecords = 0, aaData = new string[0][], _search = false });
            }

            SortDirection OrderDir;
            string sortCol;
            // The array maps DataTables column positions to database column names for sorting, and
            // ACCOUNT_NBR is used when no sort column results.
            string[] colNames = {
                                    "ACCOUNT_NBR","FL_NBR","FL_EXP_CCYY","FL_EXP_MM",
                                    "SUP_NBR","FL_CARRIER_TYPE_IND","SUP_TYPE_IND",
                                    "INVOICE_NBR"
                                };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, colNames, out sortCol, out OrderDir);
            if (StringUtil.isBlank(sortCol)) { sortCol = "ACCOUNT_NBR"; }

            int tatalItems = 0;
            Boolean hasMoreRecords = false;
            // The page number comes from the display start and BLOCK_SIZE; with BLOCK_SIZE 100 and
            // iDisplayStart 200 it is 200 / 100 + 1 = 3, while BlockSize is passed as the page
            // size.
            int pageNumber = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
            // tatalItems is passed by ref to receive the total row count, and hasMoreRecords is an
            // out value.
            DataSet reverseSupDS = _iSupplementQueryService.getSupplementDSforReprintInvoice(Convert.ToInt32(pageNumber),
                                                            Constants.UtilSettings.BlockSize, sortCol, OrderDir,
                                                            accountNo, fleetNo, fleetExpYear, fleetExpMonth,
                                                            suppNo, invoiceNo, out hasMoreRecords, ref tatalItems, true);
            reprintInvoice.isDisplayInvoiceGrid = true;
            int numberOfRecords = reverseSupDS.Tables[0].Rows.Count;
            // Each row becomes nine strings. The first is getZenleVikForUrl applied to account,
            // fleet, trimmed month, year, supplement and type joined by CmndStrSep; the rest are
            // display columns. Fleet and supplement are padded to three digits and the month to
            // two, so FL_NBR 7 shows as "007" and FL_EXP_MM 6 as "06".
            var invoice_info = reverseSupDS.Tables[0].AsEnumerable().Select(t => new string[] {
                                    _serviceUtil.getZenleVikForUrl(t.Field<object>("ACCOUNT_NBR").ToString()+ Constants.CmndStrSep +
                                                                  t.Field<object>("FL_NBR").ToString()+ Constants.CmndStrSep +
                                                                  t.Field<object>("FL_EXP_MM").ToString().Trim()+ Constants.CmndStrSep +
                                                                  t.Field<object>("FL_EXP_CCYY").ToString()+ Constants.CmndStrSep +
                                                                  t.Field<object>("SUP_NBR").ToString()+ Constants.CmndStrSep +
                                                                  t.Field<object>("SUP_TYPE_IND").ToString()+ Constants.CmndStrSep),
                                   t.Field<object>("ACCOUNT_NBR").ToString(),
                                   t.Field<object>("FL_NBR").ToString().PadLeft(3,'0'),
                                   t.Field<object>("FL_EXP_CCYY").ToString(),
                                   t.Field<object>("FL_CARRIER_TYPE_IND").ToString(),
                                   t.Field<object>("SUP_NBR").ToString().PadLeft(3,'0'),
                                   t.Field<object>("SUP_TYPE_IND").ToString(),
                                   t.Field<object>("FL_EXP_MM").ToString().PadLeft(2,'0'),
                                   t.Field<object>("INVOICE_NBR").ToString()
                               }
                                    );

            // Both totals carry the same count, and _search is true only when that count exceeds
            // CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = tatalItems,
                iTotalDisplayRecords = tatalItems,
                aaData = invoice_info,
                _search = (tatalItems > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }
        #endregion
        private ActionResult returnReprintInvoice(ReprintInvoiceVM model)
        {
            // Page-load setup runs on the model before every render of the invoice page, including
            // early exits.
            setPageLoadForReprintInvoice(model);
            return View(nameof(DisplayPage.ReprintInvoice), model);   // the page's view (ReprintInvoice.cshtml), as its first load names it
        }

        [NonAction]
        public ActionResult HandleReprintCabCard(IFormCollection incommingFormCollection)
        {
            // The form is bound into a fresh view model, and the bind is waited on synchronously
            // before dispatch.
            ReprintcabcardVM model = new ReprintcabcardVM();
            ActionResult actionResult = null;
            webContext.ModuleName = "ReprintCabCard";
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                // On postback, the button name selects the action; both search button names go to
                // the same search, and Quit returns at once without the post-processing call
                // below.
                switch (model.form_button_Name)
                {

                    case Buttons.ReprintCabCard_Search:
                    case Buttons.ReprintCabCard_Search_Button_Click:
                        actionResult = RerintCabcard_Search(model);
                        break;
                    case Buttons.ReprintCabCard_Generate:
                        actionResult = RerintCabcard_Generate(model);
                        break;
                    case Buttons.ReprintCabCard_Quit:
                        return Quit();
                    case Buttons.ReprintCabCard_For_Cancel:
                        actionResult = ReprintCabCard(model);
                        break;
                }
            }
            else
            {
                // A first load, not a postback, shows the empty cab card page.
                actionResult = ReprintCabCard(model);
            }
            // After the chosen action, _CoreUtil receives the model name taken from its result.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(actionResult), webContext);
            return actionResult;
        }

        [NonAction]
        public ActionResult ReprintCabCard(ReprintcabcardVM model)
        {
            // The passed model is discarded and ModelState is cleared, so the cab card page always
            // starts empty except for page-load data.
            ModelState.Clear();
            model = new ReprintcabcardVM();
            setPageLoadForReprintCabcard(model);
            // When the current action is CUST_DASHBOARD, the account number on webContext is
            // prefilled.
            if (StringUtil.equalsIgnoreCase(webContext.CurrentAction, ControllerConstants.CUST_DASHBOARD))
            {
                model.AccountNo = webContext.AccountNumber;
            }

            return View("ReprintCabcard", model);

        }
    }
}
