/*
 * Runs the ledger report screen. A page-load step builds a fresh model with default values, and a
 * proceed step binds and validates the posted form, calls report generation for the chosen report
 * type, then delivers the output by the chosen channel. Both steps return the same LedgerReport
 * view. webContext.IrpFunction picks the ledger flow or the web summary flow, and it also picks
 * which code table fills the report-type list. Role checks run on load to prefill and disable
 * fields, and again on submit to overwrite the posted values. The binding helpers refill every
 * dropdown before each return and add to the shared disablePropListNew.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using EntServiceLayer.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Http;
using Utility.Core.Models.Admin;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Standard.Util;
using static Utility.Standard.Util.ControllerConstants;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Core.Interface;

namespace EntMvc.Core.Controllers
{
    public partial class AdminReportController : BaseController
    {
        #region LedgerReport
        /// <summary>
        /// Replaces the incoming model with a new instance, so nothing posted on this request
        /// prefills the first page and the caller's object is left untouched.
        /// </summary>
        private ActionResult LedgerReportPageLoad(IFormCollection incommingFormCollection, LedgerReportVM model)
        {
            BaseViewModel _BaseViewModel = new BaseViewModel();
            // Clearing ModelState stops stale posted entries from taking priority over the new
            // model's values when the view renders them.
            model = new LedgerReportVM();
            ModelState.Clear();

            // Binding runs before the defaults below. bindLedgerReportTypes sets PaymentDateOption
            // to "PAYMENT_DATE" and showOfficeLocation sets ServiceLocation, so later lines
            // override only what they assign.
            bindLedgerReportDDl(incommingFormCollection, model);

            // For the web summary function, From and To both default to the previous day, which
            // gives a one-day range ending before today.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "WEB_SUMMARY"))
            {
                model.FromDate = StringUtil.DateTimeToString(DateTime.Today.AddDays(-1));
                model.ToDate = StringUtil.DateTimeToString(DateTime.Today.AddDays(-1));

            }

            // Roles in the comma-separated EntLedgerUserIdDisableRole setting can only report on
            // themselves. UserId is forced to the signed-in user and its field id is added to the
            // shared disable list. That list may already hold the ServiceLocation id from
            // showOfficeLocation, so setDisableProp keeps both fields disabled.
            if (StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.EntLedgerUserIdDisableRole.Split(',')))
            {
                model.UserId = webContext.UserId;
                disablePropListNew.Add(_HtmlHelperAdminReportSearchVM.cIdForController(a => a.UserId).ToString());
                model.setDisableProp(disablePropListNew);
            }

            return View(DisplayPage.LedgerReport.ToString(), model);
        }
        /// <summary>
        /// Handles the proceed button. It binds the form, enforces the role limits, runs
        /// validation, generates the report for the IrpFunction and report type, and then shows it,
        /// marks it for printing or emails it. Every path rebinds the dropdowns and returns the
        /// LedgerReport view.
        /// </summary>
        private ActionResult LedgerReportProceedBtn_Click(IFormCollection incommingFormCollection, LedgerReportVM model)
        {
            // The bind is awaited synchronously and its boolean result is ignored.
            // ModelState.IsValid below is what decides whether a report is generated.
            TryUpdateModelAsync<LedgerReportVM>(model).Wait();
            // Runs after binding, so a posted UserId or ServiceLocation from a restricted role is
            // replaced before use. A field disabled in the view does not stop a value from being
            // posted.
            applyLedgerReportRoleRestrictions(model);
            // Snapshot of the session state, taken before any report call. After each
            // ShowOrPrintReport call, which is passed webContext, webContext is reset from this
            // snapshot.
            SessionContext tempSessionContext = webContext.ToSessionContext();
            if (ModelState.IsValid)
            {
                string reportType = model.ReportType;
                string returnMessage = string.Empty;
                string outputEmFile = string.Empty;
                string userID = string.Empty;
                DateTime frmDt = DateTime.MinValue;
                DateTime toDt = DateTime.MinValue;
                DateTime date = DateTime.MinValue;
                int outputFileRows = 0;
                string serviceLocation = model.ServiceLocation;
                string electDelType = model.ElecDelType;
                string prinControlFile = string.Empty;
                string relativepath = null;

                userID = model.UserId;

                // Print delivery switches the shared _EntGenerateReport to print output and passes
                // the selected printer as the print control file. For any other channel,
                // prinControlFile stays empty and OutPutMode is not set here.
                if (electDelType == "P")
                {
                    _EntGenerateReport.OutPutMode = EntGenerateReport.OUTPUT_PRINT;
                    _EntGenerateReport.ElectronicDeliveryType = electDelType;
                    prinControlFile = model.PrinterName;
                }

                // Business validation is kept apart from the data-annotation checks. If it finds
                // errors, they are copied into ModelState and the form is returned with its lists
                // rebound, before any report is generated.
                AppErrors appErrorsLedgerReport = new AppErrors();
                validateLedgerReport(appErrorsLedgerReport, model);
                if (Constants.AppUtil.extractErrors(appErrorsLedgerReport) != null)
                {
                    _CoreUtil.setModelErrors(appErrorsLedgerReport,ModelState);
                    bindLedgerReportDDl(incommingFormCollection, model);
                    return View(DisplayPage.LedgerReport.ToString(), model);
                }


                // With the PAYMENT_DATE option, or always under the web summary function, the
                // range runs from FromDate to ToDate. Otherwise the single PaymentDate is used for
                // both ends, which gives a one-day range.
                if (StringUtil.equalsIgnoreCase(model.PaymentDateOption, "PAYMENT_DATE") || StringUtil.equalsIgnoreCase(webContext.IrpFunction, "WEB_SUMMARY"))
                {
                    frmDt = StringUtil.ConvertToDateTime(model.FromDate);
                    toDt = StringUtil.ConvertToDateTime(model.ToDate);
                }
                else
                {
                    frmDt = toDt = StringUtil.ConvertToDateTime(model.PaymentDate);
                }
                // Ledger function: report types S, D, R and A each call a generator and then
                // handle delivery "D" or "P". Any other report type value produces no output and
                // no message.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "ENT_LEDGER"))
                {

                    // "S" and "D" call the same GenerateLedgerReport with reportType passed
                    // through. In this method they differ only in the title given to
                    // ShowOrPrintReport.
                    if (reportType == "S")
                    {
                        // outputFileRows comes back through ref. Under display delivery, a result
                        // of zero rows still goes to ShowOrPrintReport, but its returned errors
                        // are dropped and only the GEN1355 message is added, created with false.
                        outputEmFile = _EntGenerateReport.GenerateLedgerReport(serviceLocation, userID, frmDt, toDt, ref outputFileRows, prinControlFile, reportType, model.PaymentDateOption, false, webContext.ToSessionContext());
                        if (electDelType.Equals("D"))
                        {
                            if (outputFileRows.Equals(0))
                            {
                                _CoreUtil.ShowOrPrintReport(outputEmFile, AppResources.lblLedgerSummary, "D", Constants.UtilSettings.AppUrl, out relativepath,webContext);
                                webContext.FromSessionContextVO(tempSessionContext);
                                appErrorsLedgerReport.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1355), false));
                            }
                            else
                            {
                                // When rows exist, the messages returned by ShowOrPrintReport are
                                // merged into the error list so the view shows them.
                                appErrorsLedgerReport.addAppErrors(_CoreUtil.ShowOrPrintReport(outputEmFile, AppResources.lblLedgerSummary, "D", Constants.UtilSettings.AppUrl, out relativepath, webContext));
                                webContext.FromSessionContextVO(tempSessionContext);


                            }

                            // The relative path from ShowOrPrintReport's out parameter is placed
                            // in ViewBag.JavaScript for the view to use. It stays null if the call
                            // does not set it.
                            ViewBag.JavaScript = relativepath;

                        }
                        else if (electDelType.Equals("P"))
                        {
                            // Print delivery shows nothing on screen. The generator's Message is
                            // kept and turned into an AppError after all branches, and zero rows
                            // also adds GEN1355.
                            returnMessage = _EntGenerateReport.Message;
                            if (outputFileRows.Equals(0))
                            {
                                appErrorsLedgerReport.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1355), false));
                            }
                        }

                    }
                    else if (reportType == "D")
                    {
                        // Detail report: same call and flow as the summary branch, titled with
                        // lblLedgerDetails.
                        outputEmFile = _EntGenerateReport.GenerateLedgerReport(serviceLocation, userID, frmDt, toDt, ref outputFileRows, prinControlFile, reportType, model.PaymentDateOption,false, webContext.ToSessionContext());

                        if (electDelType.Equals("D"))
                        {
                            if (outputFileRows.Equals(0))
                            {
                                _CoreUtil.ShowOrPrintReport(outputEmFile, AppResources.lblLedgerDetails, "D", Constants.UtilSettings.AppUrl, out relativepath,webContext);
                                webContext.FromSessionContextVO(tempSessionContext);
                                appErrorsLedgerReport.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1355), false));
                            }
                            else
                            {
                                appErrorsLedgerReport.addAppErrors(_CoreUtil.ShowOrPrintReport(outputEmFile, AppResources.lblLedgerDetails, "D", Constants.UtilSettings.AppUrl, out relativepath,webContext));
                                webContext.FromSessionContextVO(tempSessionContext);
                            }

                            ViewBag.JavaScript = relativepath;
                        }
                        else if (electDelType.Equals("P"))
                        {
                            returnMessage = _EntGenerateReport.Message;
                            if (outputFileRows.Equals(0))
                            {
                                appErrorsLedgerReport.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1355), false));
                            }
                        }
                    }
                    else if (reportType == "R")
                    {
                        // "R" calls GenerateSoarReport with only the from date and the session.
                        // Service location, user, to date and printer are not passed for this
                        // type.
                        outputEmFile = _EntGenerateReport.GenerateSoarReport(frmDt, ref outputFileRows, webContext.ToSessionContext());
                        if (electDelType.Equals("D"))
                        {
                            if (outputFileRows.Equals(0))
                            {
                                _CoreUtil.ShowOrPrintReport(outputEmFile, AppResources.lblLedgerDetails, "D", Constants.UtilSettings.AppUrl, out relativepath,webContext);
                                webContext.FromSessionContextVO(tempSessionContext);
                                appErrorsLedgerReport.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1355), false));
                            }
                            else
                            {
                                appErrorsLedgerReport.addAppErrors(_CoreUtil.ShowOrPrintReport(outputEmFile, AppResources.lblSoarJournal, "D", Constants.UtilSettings.AppUrl, out relativepath,webContext));
                                webContext.FromSessionContextVO(tempSessionContext);
                            }

                            ViewBag.JavaScript = relativepath;
                        }
                        else if (electDelType.Equals("P"))
                        {
                            returnMessage = _EntGenerateReport.Message;
                            if (outputFileRows.Equals(0))
                            {
                                appErrorsLedgerReport.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1355), false));
                            }
                        }
                    }
                    else if (reportType == "A")
                    {
                        // "A" calls GenerateCombinedLedgerReports, which takes the same inputs as
                        // GenerateLedgerReport except the trailing boolean, and is titled with
                        // hdrLedgerReport.
                        outputEmFile = _EntGenerateReport.GenerateCombinedLedgerReports(serviceLocation, userID, frmDt, toDt, ref outputFileRows, prinControlFile, reportType, model.PaymentDateOption, webContext.ToSessionContext());

                        if (electDelType.Equals("D"))
                        {
                            if (outputFileRows.Equals(0))
                            {
                                _CoreUtil.ShowOrPrintReport(outputEmFile, AppResources.hdrLedgerReport, "D", Constants.UtilSettings.AppUrl, out relativepath,webContext);
                                webContext.FromSessionContextVO(tempSessionContext);
                                appErrorsLedgerReport.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1355), false));
                            }
                            else
                            {
                                appErrorsLedgerReport.addAppErrors(_CoreUtil.ShowOrPrintReport(outputEmFile, AppResources.hdrLedgerReport, "D", Constants.UtilSettings.AppUrl, out relativepath, webContext));
                                webContext.FromSessionContextVO(tempSessionContext);
                            }

                            ViewBag.JavaScript = relativepath;
                        }
                        else if (electDelType.Equals("P"))
                        {
                            returnMessage = _EntGenerateReport.Message;
                            if (outputFileRows.Equals(0))
                            {
                                appErrorsLedgerReport.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1355), false));
                            }
                        }
                    }
                }
                else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "WEB_SUMMARY"))
                {
                    // Web summary function: S, U and P share GenerateWebSummaryReport with the
                    // type passed through. Only this function handles email delivery "E". The
                    // channel list bound below offers only D and P, so "E" arrives only if it is
                    // posted.
                    if (StringUtil.equalsIgnoreCaseOr(reportType, new string[] { "S", "U", "P" }))
                    {
                        outputEmFile = _EntGenerateReport.GenerateWebSummaryReport(serviceLocation, userID, frmDt, toDt, ref outputFileRows, prinControlFile, reportType, webContext.ToSessionContext());

                        if (electDelType.Equals("D"))
                        {
                            if (outputFileRows.Equals(0))
                            {
                                // The title is built from two resources joined by a space. The
                                // same title is used for zero and non-zero row counts.
                                _CoreUtil.ShowOrPrintReport(outputEmFile, AppResources.lblCreditEcheck + " " + AppResources.lblReport, "D", Constants.UtilSettings.AppUrl, out relativepath, webContext);
                                webContext.FromSessionContextVO(tempSessionContext);
                                appErrorsLedgerReport.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1355), false));
                            }
                            else
                            {
                                appErrorsLedgerReport.addAppErrors(_CoreUtil.ShowOrPrintReport(outputEmFile, AppResources.lblCreditEcheck + " " + AppResources.lblReport, "D", Constants.UtilSettings.AppUrl, out relativepath, webContext));
                                webContext.FromSessionContextVO(tempSessionContext);
                            }

                            ViewBag.JavaScript = relativepath;
                        }
                        else if (electDelType.Equals("P"))
                        {
                            returnMessage = _EntGenerateReport.Message;
                            if (outputFileRows.Equals(0))
                            {
                                appErrorsLedgerReport.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1355), false));
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(electDelType, "E"))
                        {
                            // Email delivery uses the credit/echeck report title as the subject
                            // and sends no zero-row message.
                            EmailVo email = new EmailVo
                            {
                                Subject = AppResources.lblCreditEcheck + " " + AppResources.lblReport
                            };
                            string messageTxt = EmailTemplateTxt.Template;
                            // Sends the generated file as the only attachment to model.EmailId.
                            // The returned errors replace appErrorsLedgerReport instead of being
                            // merged, so earlier entries in it are dropped.
                            appErrorsLedgerReport = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", new List<String>() { outputEmFile }, email, model.EmailId, messageTxt, "Email", null);

                        }

                    }
                    else if (reportType == "A")
                    {
                        // "A" builds the combined web summary. The report type is not passed
                        // because the method itself is the combined variant.
                        outputEmFile = _EntGenerateReport.GenerateCombinedWebSummaryReports(serviceLocation, userID, frmDt, toDt, ref outputFileRows, prinControlFile, webContext.ToSessionContext());
                        if (electDelType.Equals("D"))
                        {
                            if (outputFileRows.Equals(0))
                            {
                                _CoreUtil.ShowOrPrintReport(outputEmFile, AppResources.lblCreditEcheck + " " + AppResources.lblReport, "D", Constants.UtilSettings.AppUrl, out relativepath, webContext);
                                webContext.FromSessionContextVO(tempSessionContext);
                                appErrorsLedgerReport.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1355), false));
                            }
                            else
                            {
                                appErrorsLedgerReport.addAppErrors(_CoreUtil.ShowOrPrintReport(outputEmFile, AppResources.lblCreditEcheck + " " + AppResources.lblReport, "D", Constants.UtilSettings.AppUrl, out relativepath,webContext));
                                webContext.FromSessionContextVO(tempSessionContext);
                            }

                            ViewBag.JavaScript = relativepath;
                        }
                        else if (electDelType.Equals("P"))
                        {
                            returnMessage = _EntGenerateReport.Message;
                            if (outputFileRows.Equals(0))
                            {
                                appErrorsLedgerReport.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1355), false));
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(electDelType, "E"))
                        {
                            // The email subject for the combined report is lblWebSummaryReport,
                            // which differs from the single-report subject above.
                            EmailVo email = new EmailVo
                            {
                                Subject = AppResources.lblWebSummaryReport
                            };
                            string messageTxt = EmailTemplateTxt.Template;
                            // As in the single-report email branch, this assignment replaces the
                            // whole error list with the mail result.
                            appErrorsLedgerReport = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", new List<String>() { outputEmFile }, email, model.EmailId, messageTxt, "Email", null);

                        }
                    }
                }
                // returnMessage is only filled on print paths. A message containing GEN1238 is
                // added with false, like the GEN1355 entries, and any other text is added with
                // true.
                if(returnMessage != "")
                {
                    bool isError = true;
                    if (returnMessage.Contains("GEN1238")) 
                    {
                        isError = false;
                    
                    }
                    appErrorsLedgerReport.addAppError(new AppError(returnMessage, isError));
                }

                // This check uses extractString, not extractErrors, so entries created with false
                // also reach ModelState and show on the returned page.
                if (Constants.AppUtil.extractString(appErrorsLedgerReport) != null)
                {

                    _CoreUtil.setModelErrors(appErrorsLedgerReport, ModelState);
                }
            }
            // Rebinding changes state. bindLedgerReportTypes clears ModelState when it is valid,
            // and it resets PaymentDateOption to "PAYMENT_DATE". showOfficeLocation resets
            // ServiceLocation to the user's location, so those two posted choices are not kept on
            // the returned page.
            bindLedgerReportDDl(incommingFormCollection, model);
            return View(DisplayPage.LedgerReport.ToString(), model);

        }

        /// <summary>
        /// Applies the page-load role rules to posted data. Roles in EntLedgerUserIdDisableRole get
        /// their own UserId. Unless the role is a super role or is enabled for financial locations,
        /// ServiceLocation is forced to "O" for collection roles or to the user's LocId for
        /// everyone else.
        /// </summary>
        private void applyLedgerReportRoleRestrictions(LedgerReportVM model)
        {
            if (StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.EntLedgerUserIdDisableRole.Split(',')))
            {
                model.UserId = webContext.UserId;
            }

            if (!StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.IrpSettings.SuperRoles.Split(','))
                && !Constants.AppUtil.checkForFinancialLocationEnable(webContext.Role.ToString()))
            {
                // "O" is the same value as the All Office item added in bindLocationDdl. A
                // collection role, for example, always reports on all offices, whatever it posts.
                model.ServiceLocation = StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.CollectionRoles.Split(','))
                    ? "O"
                    : webContext.LocId.ToString();
            }
        }

        /// <summary>
        /// Fills the report type, location, delivery channel and printer lists in that order. It is
        /// called on load, after a business validation failure and at the end of proceed, so the
        /// view always has its lists. incommingFormCollection is not used.
        /// </summary>
        private void bindLedgerReportDDl(IFormCollection incommingFormCollection, LedgerReportVM model)
        {
            bindLedgerReportTypes(model);
            showOfficeLocation(model);
            bindLedgerReportElectDelChannel(model);
            forPrinters(model);
        }

        /// <summary>
        /// Clearing a valid ModelState lets the values assigned here, such as PaymentDateOption,
        /// render instead of the posted ones. An invalid state is kept so its errors still display.
        /// </summary>
        private void bindLedgerReportTypes(LedgerReportVM model)
        {
            if (ModelState.IsValid)
            {
                ModelState.Clear();
            }
            List<SelectListItemVo> SelectListItems = new List<SelectListItemVo>();
            // The ENT_LEDGER function uses the ENTLDR code table. Every other function, web
            // summary included, uses ENTWEBSUM, in the user's language.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "ENT_LEDGER"))
            {
                SelectListItems = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("ENTLDR", webContext.UserLanguagePref), false);
                model.ReportTypeList = SelectListItems.ToSelectListItems();
            }
            else
            {
                SelectListItems = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("ENTWEBSUM", webContext.UserLanguagePref), false);
                model.ReportTypeList = SelectListItems.ToSelectListItems();
            }
            // Resets the date option on every bind, which overrides any value the user posted.
            model.PaymentDateOption = "PAYMENT_DATE";
        }

        /// <summary>
        /// Fills the location list, then disables the location field for roles that are neither
        /// super roles nor enabled for financial locations. For every role it sets ServiceLocation
        /// to the user's LocId, or to "O" for collection roles. It then pushes the accumulated
        /// disable list to the model.
        /// </summary>
        private void showOfficeLocation(LedgerReportVM model)
        {
            string[] SuperRoles = Constants.IrpSettings.SuperRoles.Split(',');

            // Called with false, so web-user offices are not filtered out and the All Office item
            // is appended.
            bindLocationDdl(false, model);
            if (!StringUtil.equalsIgnoreCaseOr(webContext.Role, SuperRoles))
            {
                bool roleForFinancialLocationEnabled = Constants.AppUtil.checkForFinancialLocationEnable(webContext.Role.ToString());
                if (!roleForFinancialLocationEnabled)
                {
                    disablePropListNew.Add(_ledgerReportVMHelper.cIdForController(m => m.ServiceLocation).ToString());
                }

            }

            model.ServiceLocation = webContext.LocId.ToString();
            if (StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.CollectionRoles.Split(',')))
            {
                model.ServiceLocation = "O";
            }

            model.setDisableProp(disablePropListNew);


        }
        /// <summary>
        /// Fetches locations with "F" and drops those whose OffType is "D". When bindWebUserLoc is
        /// true, it keeps only OffType "W". The rest are sorted by name and shown as
        /// "LocId-LocName" with LocId as the value; for example, LocId 12 named North gives text
        /// "12-North" and value "12".
        /// </summary>
        private void bindLocationDdl(bool bindWebUserLoc, LedgerReportVM model)
        {

            List<CdLocationDto> CdLocationDtoList = _CdLocationQueryService.getCdLocationDtoList("F");

            CdLocationDtoList.RemoveAll(a => a.OffType.Equals("D"));

            if (bindWebUserLoc)
            {
                CdLocationDtoList = CdLocationDtoList.Where(a => a.OffType == "W").ToList();
            }

            model.ServiceLovationList = new List<SelectListItem>();

            CdLocationDtoList = CdLocationDtoList.OrderBy(a => a.LocName).ToList();

            foreach (var locList in CdLocationDtoList)
            {

                model.ServiceLovationList.Add(new SelectListItem()
                {
                    Text = locList.LocId + "-" + locList.LocName,
                    Value = locList.LocId.ToString(),
                }
                 );

            }
            // All Office, value "O", is appended last and only when web-user filtering is off. It
            // stays last because the list was sorted before it was added.
            if (!bindWebUserLoc)
            {
                model.ServiceLovationList.Add(new SelectListItem()
                {
                    Text = AppResources.txtAllOffice,
                    Value = "O"
                });
            }
        }

        /// <summary>
        /// Offers only display "D" and print "P" from the DELTYPE code table. Print is removed when
        /// no default printers are configured for the user's location, which leaves display as the
        /// only channel.
        /// </summary>
        private void bindLedgerReportElectDelChannel(LedgerReportVM model)
        {
            List<SelectListItemVo> SelectListItems = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref), false);
            SelectListItems = SelectListItems.Where(a => a.Value == "D" || a.Value == "P").ToList();
            if (StringUtil.isBlank(_ServiceUtil.DefaultPrinters(webContext.LocId)))
            {
                SelectListItems = SelectListItems.Where(a => !StringUtil.equalsIgnoreCase(a.Value, "P")).ToList();
            }

            model.ElecDelTypeList = new List<SelectListItem>();
            model.ElecDelTypeList = SelectListItems.ToSelectListItems();

        }
        /// <summary>
        /// Splits the location's comma-separated default printer setting, using each name as both
        /// text and value. Names are not trimmed, so "A, B" yields " B". An empty setting still
        /// yields one item with empty text.
        /// </summary>
        private void forPrinters(LedgerReportVM model)
        {
            model.PrinterList = new List<SelectListItem>();
            model.PrinterList.AddRange(_ServiceUtil.DefaultPrinters(webContext.LocId).Split(',').ToList().Select(a => new SelectListItem
            {
                Text = a,
                Value = a
            })
                  .ToList());

        }


        #endregion
    }
}
