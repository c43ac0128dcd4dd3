/*
 * Builds the delivery-type dropdowns for several reprint pages, and runs the suspension-letter
 * reprint page: a search grid, letter generation and delivery. HandleReprintSuspension binds a
 * ReprintSuspension model from the post and routes by the pressed button. A grid row selection
 * goes through RerintSuspension_Select into btnProceedReprintSuspension, which checks the input,
 * generates the letter file through GenerateReport, and either shows it or emails it.
 * FillSuspensionGrid answers the DataTables request and builds each row's first column, which
 * RerintSuspension_Select later splits back into model fields. ReprintSuspension is called before
 * every view of the page, so the model's dropdown lists are always refilled.
 */
using System;
using System.Collections.Generic;
using IRPMvc.Core.Util;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using static Utility.Standard.Resources.AppResources;
using static Utility.Standard.Util.ControllerConstants;
using static Utility.Standard.Util.StringUtil;
using Utility.Core.Models.ReprintIrp;
using Utility.Core.Models.Reprint;
using static System.Convert;
using static Utility.Standard.Util.Constants;
using Microsoft.Extensions.Configuration;
using System.Data;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Dto.Enterprise;
using static Utility.Standard.Util.Constants.ErrorMessages;
using static Utility.Standard.Util.Constants;
using Unity;
using System.Net.Mail;
using static Utility.Standard.Util.Constants;
using Microsoft.AspNetCore.Http.Extensions;
using System.Data.Common;
using Utility.Standard.Vo.IRP;
using System.Data.SqlClient;
using Utility.Core.Extensions;
using GenServiceLayer.Standard.Util;
using System.Linq;
using Utility.Core.Models.Reprint;
using Utility.Core.Models;
using Utility.Standard.Util;
using Utility.Core.Util;

namespace IRPMvc.Core.Controllers
{
    public partial class ReprintController : BaseController
     {
        /// <summary>
        /// Filters the DELTYPE code table by user type and page, then fills the
        /// ElectronicDelieveryType list on the one view model that matches DisplayPage. Only that
        /// page's view model is used, so it must not be null, while the others may be. When nothing
        /// is selected yet, the selection defaults to "D" on most pages and to "P" on the Mv1/Mv2
        /// and vehicle permit pages.
        /// </summary>
        private void bindElecronicDelieveryDdl(DisplayPage DisplayPage,
            RenewalSelectionVM renewalSelectionVM, ReprintInvoiceVM reprintInvoiceVM,
            ReprintcabcardVM reprintcabcardVM,
            ReprintShippingVM reprintShippingVM, ReprintTAVM reprintTAVM,
            ReprintDeleteVehicleVM reprintDeleteVehicleVM = null, ReprintMv1Mv2VM reprintMv1Mv2VM = null,
            ReprintVehiclePermitVM reprintVehiclePermitVM = null
            )
        {
            Dictionary<string, string> ElecDelTypeList1 = _iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            // The first cut keeps at most the keys D, E, P and F, compared without case. Every
            // later step narrows or adjusts this set.
            ElecDelTypeList1 = ElecDelTypeList1.Where(a => a.Key.equalsIgnoreCaseOr("D", "E", "P", "F")).ToDictionary(n => n.Key, n => n.Value);
            // External users on the tax installment agreement page keep D and E. Here the keys are
            // compared exactly, with case.
            if (!webContext.IsInternal && DisplayPage.ToString().equalsIgnoreCase(DisplayPage.Reprint_TaxInstallmentAgreement_index.ToString()))
            {
                ElecDelTypeList1 = ElecDelTypeList1.Where(a => a.Key == "D" || a.Key == "E").ToDictionary(n => n.Key, n => n.Value);
            }
            else if (!webContext.IsInternal)
            {
                // Other external users keep only D. The indexer needs a "D" entry in the code
                // table, and throws KeyNotFoundException without one.
                string DisDesc = ElecDelTypeList1["D"];
                ElecDelTypeList1.Clear();
                ElecDelTypeList1.Add("D", DisDesc);
            }
            if (DisplayPage.ToString().equalsIgnoreCase(DisplayPage.Reprint_VehiclePermit_index.ToString()))
            {
                // The vehicle permit page keeps only P, whatever the user type.
                ElecDelTypeList1 = ElecDelTypeList1.Where(a => a.Key.equalsIgnoreCaseOr("P")).ToDictionary(n => n.Key, n => n.Value);
            }
            else if (!webContext.IsInternal && DisplayPage.ToString().equalsIgnoreCaseOr(DisplayPage.Renewal_Selection.ToString(), DisplayPage.Reprint_Invoice.ToString()))
                ElecDelTypeList1.Add("E", lblEmail);
            else if ((_serviceUtil.DefaultPrinters(webContext.LocId).isBlank() && !DisplayPage.ToString().equalsIgnoreCaseOr(DisplayPage.Reprint_Mv1_Mv2.ToString())))

                ElecDelTypeList1.Remove("P");
            switch (DisplayPage)
            {
                case DisplayPage.Renewal_Selection:
                    renewalSelectionVM.ElectronicDelieveryType = Constants.AppUtil.getSelectListItemsWithCode(ElecDelTypeList1).ToSelectListItems();
                    if (renewalSelectionVM.SelectedElectronicDelieveryType == null || renewalSelectionVM.SelectedElectronicDelieveryType.Trim().Length == 0)
                    {
                        renewalSelectionVM.SelectedElectronicDelieveryType = "D";
                    }
                    break;
                case DisplayPage.Reprint_Invoice:
                    reprintInvoiceVM.ElectronicDelieveryType = Constants.AppUtil.getSelectListItemsWithCode(ElecDelTypeList1).ToSelectListItems();
                    if (reprintInvoiceVM.SelectedElectronicDelieveryType == null || reprintInvoiceVM.SelectedElectronicDelieveryType.Trim().Length == 0)
                    {
                        reprintInvoiceVM.SelectedElectronicDelieveryType = "D";
                    }
                    break;
                case DisplayPage.Reprint_Ctc_index:
                    reprintcabcardVM.ElectronicDelieveryType = Constants.AppUtil.getSelectListItemsWithCode(ElecDelTypeList1).ToSelectListItems();
                    if (reprintcabcardVM.SelectedElectronicDelieveryType == null || reprintcabcardVM.SelectedElectronicDelieveryType.Trim().Length == 0)
                    {
                        reprintcabcardVM.SelectedElectronicDelieveryType = "D";
                    }
                    break;
                case DisplayPage.Reprint_Shipping_IndexOld:
                    reprintShippingVM.ElectronicDelieveryType = Constants.AppUtil.getSelectListItemsWithCode(ElecDelTypeList1).ToSelectListItems();
                    if (reprintShippingVM.SelectedElectronicDelieveryType == null || reprintShippingVM.SelectedElectronicDelieveryType.Trim().Length == 0)
                    {
                        reprintShippingVM.SelectedElectronicDelieveryType = "D";
                    }
                    break;
                case DisplayPage.Reprint_TaxInstallmentAgreement_index:
                    reprintTAVM.ElectronicDelieveryType = Constants.AppUtil.getSelectListItemsWithCode(ElecDelTypeList1).ToSelectListItems();
                    if (reprintTAVM.SelectedElectronicDelieveryType == null || reprintTAVM.SelectedElectronicDelieveryType.Trim().Length == 0)
                    {
                        reprintTAVM.SelectedElectronicDelieveryType = "D";
                    }
                    break;

                case DisplayPage.Reprint_Delete_Vehicle:
                    reprintDeleteVehicleVM.ElectronicDelieveryType = Constants.AppUtil.getSelectListItemsWithCode(ElecDelTypeList1).ToSelectListItems();
                    if (reprintDeleteVehicleVM.SelectedElectronicDelieveryType == null || reprintDeleteVehicleVM.SelectedElectronicDelieveryType.Trim().Length == 0)
                    {
                        reprintDeleteVehicleVM.SelectedElectronicDelieveryType = "D";
                    }
                    break;
                case DisplayPage.Reprint_Mv1_Mv2:
                    // Mv1/Mv2 narrows to P here, after the printer check skipped it, so P stays
                    // even when the location has no default printer.
                    ElecDelTypeList1 = ElecDelTypeList1.Where(a => a.Key.equalsIgnoreCaseOr("P")).ToDictionary(n => n.Key, n => n.Value);
                    reprintMv1Mv2VM.ElectronicDelieveryType = Constants.AppUtil.getSelectListItemsWithCode(ElecDelTypeList1).ToSelectListItems();
                    if (reprintMv1Mv2VM.SelectedElectronicDelieveryType == null || reprintMv1Mv2VM.SelectedElectronicDelieveryType.Trim().Length == 0)
                    {
                        reprintMv1Mv2VM.SelectedElectronicDelieveryType = "P";
                    }
                    break;
                case DisplayPage.Reprint_VehiclePermit_index:
                    reprintVehiclePermitVM.ElectronicDelieveryType = Constants.AppUtil.getSelectListItemsWithCode(ElecDelTypeList1).ToSelectListItems();
                    if (reprintVehiclePermitVM.SelectedElectronicDelieveryType == null || reprintVehiclePermitVM.SelectedElectronicDelieveryType.Trim().Length == 0)
                    {
                        reprintVehiclePermitVM.SelectedElectronicDelieveryType = "P";
                    }
                    break;
            }
        }

        /// <summary>
        /// Entry point for the suspension reprint page, marked NonAction so routing never calls it
        /// directly. It binds the posted form into a new model, blocking on TryUpdateModelAsync. It
        /// then picks a view from the pressed button, or shows the first view when the request is
        /// not a postback.
        /// </summary>
        [NonAction]
        public ActionResult HandleReprintSuspension(IFormCollection incommingFormCollection)
        {
            var reprintSuspensionModel = new ReprintSuspension();
            ActionResult viewAfOo = null;
            
            TryUpdateModelAsync(reprintSuspensionModel).Wait();

            if (IsPostBack)
            {
                switch (reprintSuspensionModel.form_button_Name)
                {
                    // The search and suspension buttons set no result, so viewAfOo stays null for
                    // them.
                    case Buttons.CMD_SEARCH_SUSPENSION:
                        break;
                    case Buttons.CMD_PROCEED_REPRINT_SUSPENSION:
                        viewAfOo = btnProceedReprintSuspension(reprintSuspensionModel);
                        break;
                    case Buttons.CMD_SUSPENSION:
                        break;
                    case Buttons.ACTION_JQDT_ReprintSuspensionSelect:
                        viewAfOo = RerintSuspension_Select(reprintSuspensionModel);
                        break;
                    case Buttons.CMD_QUIT:
                        // Quit returns at once and skips the DoWebProLogicForIrpOO call below.
                        return Quit();
                    case Buttons.CMD_RESET:
                        reprintSuspensionModel = new ReprintSuspension();
                        // Clearing ModelState keeps the posted values from filling the fresh empty
                        // model again in the view.
                        ModelState.Clear();
                        viewAfOo = ReprintSuspension(reprintSuspensionModel);
                        break;
                }
            }
            else
            {
                viewAfOo = ReprintSuspension(reprintSuspensionModel);
            }

            // Runs after every path except Quit, using the model name taken from the chosen
            // result.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(viewAfOo), webContext);

            return viewAfOo;
        }

        /// <summary>
        /// Handles a grid row click. It decodes grid_argument with getCelticDecryptionForUrl and
        /// splits it on CmndStrSep into the eight fields that FillSuspensionGrid joined, in the
        /// same order. Index 2 is the month and 3 the year, 6 (LETTER_VARIABLE1) goes to
        /// LetterType, and 7 (LETTER_TYPE) goes to SuspensionProcessType. The trailing separator
        /// leaves an empty ninth element, which is not read. With every field filled this way,
        /// btnProceedReprintSuspension can pass its gate and generate the letter.
        /// </summary>
        private ActionResult RerintSuspension_Select(ReprintSuspension model)
        {
            model.grid_argument = _serviceUtil.getCelticDecryptionForUrl(model.grid_argument);
            string[] argList = model.grid_argument.Split(CmndStrSep);
            model.AccountNo = argList[0].ConvertToInt();
            model.FleetNbr = (argList[1]);
            model.FltExpMonth = (argList[2]).ConvertToShort();
            model.FltExpYear = argList[3].ConvertToShort();
            model.SupNo = argList[4];
            model.InvoiceNo = argList[5];
            model.LetterType = (argList[6]);
            model.SuspensionProcessType = (argList[7]);

            return btnProceedReprintSuspension(model);
        }

        /// <summary>
        /// Refills the model's two dropdowns and returns the Reprint_Suspensions view. Other
        /// methods call it only for the lists it sets on the model, and ignore the view it returns.
        /// </summary>
        private ActionResult ReprintSuspension(ReprintSuspension model)
        {
            ActionResult viewAfOo = null;
            Dictionary<string, string> ElecDelTypeList1 = _iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            if (!webContext.IsInternal)
            {
                // External users may only pick D, and internal users pick D or E. E is the branch
                // that sends the letter by email in btnProceedReprintSuspension.
                ElecDelTypeList1 = ElecDelTypeList1.Where(a => a.Key == "D").ToDictionary(n => n.Key, n => n.Value);
            }
            else
            {
                ElecDelTypeList1 = ElecDelTypeList1.Where(a => a.Key == "D" || a.Key == "E").ToDictionary(n => n.Key, n => n.Value);
            }
            model.ElecDelTypeList = Constants.AppUtil.getSelectListItemsWithCode(ElecDelTypeList1, false, "PDF").ToSelectListItems();

            var LetterTypeList = _iCodeTableQueryService.getAllCodeTable("LETTERTYP", webContext.UserLanguagePref);
            model.LetterTypeList = Constants.AppUtil.getSelectListItemsWithCode(LetterTypeList).ToSelectListItems();

            viewAfOo = View(DisplayPage.Reprint_Suspensions.ToString(), model);

            return viewAfOo;
        }

        /// <summary>
        /// Checks the request, then generates and delivers one suspension letter. Every path ends
        /// on the Reprint_Suspensions view, with errors placed in ModelState.
        /// </summary>
        public ActionResult btnProceedReprintSuspension(ReprintSuspension model)
        {
            ActionResult viewAfOo = null;
            AppErrors appErrors = new AppErrors();
            var sc = webContext.ToSessionContext();

            // External users must pass the service provider check for the account, fleet and year,
            // with 0 used for any missing value. On failure the grid is hidden and the page
            // returns here at once.
            if (!webContext.IsInternal)
            {
                appErrors = _webUserUtilityIRP.checkForServiceProvider(model.AccountNo.HasValue ? Convert.ToInt32(model.AccountNo) : 0, (model.FleetNbr != null) ? Convert.ToInt16(model.FleetNbr) : (Int16)0, (model.FltExpYear.HasValue) ? Convert.ToInt16(model.FltExpYear) : (Int16)0, sc);
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    model.isDisplayGrid = false;
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    ReprintSuspension(model);
                    return View(DisplayPage.Reprint_Suspensions.ToString(), model);
                }
                model.isDisplayGrid = true;
            }

            if (ModelState.IsValid)
            {
                ModelState.Clear();
                // At least one of account, invoice or expiry year is needed. Fleet or supplement
                // alone is not enough.
                if (!model.AccountNo.HasValue && model.InvoiceNo == null && !model.FltExpYear.HasValue)
                {
                    appErrors.addAppError(ApplicationMessages(IRPREP51));
                }

                if (model.ElecDelType == "E")
                {
                    if (model.EmailId == null)
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(GEN1226), lblEmail));
                    }
                    else
                    {
                        appErrors.addAppErrors(Constants.AppUtil.ValidateEmailId(lblEmailAddress, model.EmailId));
                    }
                }

                // Errors added here make ModelState invalid, so the generation block below is
                // skipped.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                else
                {
                    model.isDisplayGrid = true;
                }
            }
            if (ModelState.IsValid)
            {
                model.isDisplayGrid = true;
                // Missing values become sentinels: 0 for the numbers, -1 for the supplement, "0"
                // for the invoice, and empty text for the two letter codes. The gate below fails
                // on any sentinel.
                var AccountNumber = !model.AccountNo.HasValue ? 0 : model.AccountNo.Value;
                var FleetNumber = model.FleetNbr == null ? Convert.ToInt16(0) : Convert.ToInt16(model.FleetNbr);
                var fleetexyear = !model.FltExpYear.HasValue ? Convert.ToInt16(0) : Convert.ToInt16(model.FltExpYear);
                var supnbr = model.SupNo == null ? Convert.ToInt16(-1) : Convert.ToInt16(model.SupNo);
                var invoicenbr = model.InvoiceNo == null ? "0" : model.InvoiceNo;
                var lettertype = model.LetterType == null ? "" : model.LetterType;
                var expmonth = Convert.ToInt16(model.FltExpMonth);
                string filepath = "";
                var suspType = (model.SuspensionProcessType == null) ? string.Empty : model.SuspensionProcessType;

                GenerateReport _generateReport = _iUnityContainer.Resolve<GenerateReport>();
                // A letter is made only when all eight keys are present, which is what a grid row
                // supplies. A supplement of 0 passes, since only -1 fails. For example, a form
                // search with only AccountNo 123 leaves the fleet at 0, so nothing is generated,
                // and the page comes back with isDisplayGrid true so the grid can list rows.
                if ((AccountNumber > 0) && (FleetNumber > 0) && (fleetexyear > 0) && (expmonth > 0) && (supnbr > -1) && invoicenbr != "0" && lettertype != "" && suspType != "")
                {
                    // RestrictSuspensionLetterTypes is a comma-separated setting. A process type
                    // found in it cannot be reprinted as a LOCK letter, and raises IRPREP53
                    // instead.
                    var restrictSL = Utility.Standard.Util.Constants.UtilSettings.RestrictSuspensionLetterTypes.Split(',');
                    if (restrictSL.Contains(suspType) && lettertype == "LOCK")
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(IRPREP53));
                    }
                    else
                    {
                        var supdt = _iSupplementQueryService.getSupplement(AccountNumber, FleetNumber, fleetexyear, expmonth, supnbr);
                        SuspensionLetterDto dto = _iSuspensionCommandService.getSuspensionLetterDto(AccountNumber, FleetNumber, fleetexyear, expmonth, supnbr, suspType);
                        // WRNG chooses among the three warning generators, and any other letter
                        // type chooses among the three locking generators. Inside each group, the
                        // dto's LetterType picks the 2290, installment or general variant.
                        if (lettertype == "WRNG")
                        {
                            if (dto.LetterType.equalsIgnoreCase("2290PRO1"))
                            {
                                // The due date is moved back by the gap between the two 2290
                                // settings. For example, settings of 10 and 30 give a gap of 20
                                // days, so the due date is LetterVariable4 minus 20 days. The
                                // other generators are given today's date instead.
                                var daysdiff = Constants.UtilSettings._2290PRO2 - Constants.UtilSettings._2290PRO1;
                                var duedate = dto.LetterVariable4.ConvertToDateTime().AddDays(-daysdiff);

                                filepath = _generateReport.generateCorrespodenceForWarningAccountLocking2290(supdt, sc, duedate, suspType, true, dto.LetterVariable2);
                            }
                            else if (dto.LetterType.equalsIgnoreCaseOr("INSTPRO1", "INSTP1Q1", "INSTP1Q2", "INSTP1Q3", "INSTP1Q4"))
                            {
                                filepath = _generateReport.generateForAccountLockingWarningForInstallment(supdt, sc, DateTime.Now.Date, suspType, true);
                            }
                            else
                            {
                                filepath = _generateReport.generateCorrespodenceForWarningAccountLocking(supdt, sc, DateTime.Now.Date, suspType, true);
                            }
                        }
                        else
                        {
                            if (dto.LetterType.equalsIgnoreCase("2290PRO2"))
                            {
                                filepath = _generateReport.generateCorrespodenceForWarningAccountLocking2290(supdt, sc, DateTime.Now.Date, suspType, true, dto.LetterVariable2);
                            }
                            else if (dto.LetterType.equalsIgnoreCaseOr("INSTPRO2", "INSTP2Q1", "INSTP2Q2", "INSTP2Q3", "INSTP2Q4"))
                            {
                                filepath = _generateReport.generateForAccountLockingForInstallment(supdt, sc, DateTime.Now.Date, suspType, true);
                            }
                            else
                            {
                                filepath = _generateReport.generateCorrespodenceForAccountLocking(supdt, sc, DateTime.Now.Date, suspType, true);

                            }
                        }

                        // For D, ShowOrPrintReport hands back script in openOption, which the view
                        // runs through ViewBag.JavaScript. The session context is then written
                        // back to webContext.
                        if (model.ElecDelType == "D")
                        {
                            string openOption;
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(
                                                                filepath,
                                                                lblSuspension,
                                                                model.ElecDelType,
                                                                Constants.UtilSettings.AppUrl, out openOption, webContext));
                            ViewBag.JavaScript = openOption;
                            webContext.FromSessionContextVO(sc);

                        }
                        else if (model.ElecDelType == "E")
                        {
                            var Emailvo = new EmailVo();
                            Emailvo.Subject = "Reprint Suspension Letter";
                            var body = Utility.Standard.Util.Constants.EmailTemplateTxt.Template;
                            Emailvo.MtUrl = AppUrlPathForEmailNotification;
                            // This assignment replaces appErrors with the result of sending the
                            // email, so anything added to it before is dropped.
                            appErrors = _iCorrespondenceCommandService.sendEmailForAllApp(sc, "IRP",
                                new List<string>() { filepath }, Emailvo,
                                model.EmailId, body, "Email");

                        }
                        // After delivery, an account flagged NoLockF = "Y" adds IRPREP52 with the
                        // account number. The letter is still produced.
                        var acc = _iAccountQueryService.fetchAccount(Convert.ToInt64(AccountNumber));
                        if (acc.NoLockF == "Y")
                        {
                            appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(IRPREP52), AccountNumber.ToString(), false));
                        }

                    }
                    // Both errors and messages go into ModelState, so the view shows them after a
                    // successful generation too.
                    if (Constants.AppUtil.extractErrors(appErrors) != null || Constants.AppUtil.extractMessages(appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                    }

                }
            }
            ReprintSuspension(model);

            viewAfOo = View(DisplayPage.Reprint_Suspensions.ToString(), model);

            return viewAfOo;
        }

        /// <summary>
        /// Serves the DataTables request for the suspension grid. It reads the filters from
        /// Request.Form, fetches one page of rows sorted as the request asks, and returns them as
        /// JSON. Blank filters become 0, and the supplement becomes -1, the same sentinels
        /// btnProceedReprintSuspension uses. The expiry month is always sent as 0.
        /// </summary>
        public ActionResult FillSuspensionGrid(JQueryDataTableParamModel param)
        {
            var vAccountNo = (Request.Form["AccountNo"].ToString().Trim() == string.Empty) ? 0 : Convert.ToInt32(Request.Form["AccountNo"]);
            var vFleetNo = (Request.Form["FleetNo"].ToString().Trim() == string.Empty) ? Convert.ToInt16(0) : Convert.ToInt16(Request.Form["FleetNo"]);
            var vFleetExpYear = (Request.Form["FleetExpYear"].ToString().Trim() == string.Empty) ? Convert.ToInt16(0) : Convert.ToInt16(Request.Form["FleetExpYear"]);
            var vSupplementNo = (Request.Form["SupplementNo"].ToString().Trim() == string.Empty) ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["SupplementNo"]);
            var vInvoiceNbr = (Request.Form["InvoiceNbrs"].ToString().Trim() == string.Empty) ? 0 : Convert.ToInt32(Request.Form["InvoiceNbrs"]);
            var vlettertype = (Request.Form["LetterType"].ToString().Trim() == string.Empty) ? "" : (Request.Form["LetterType"].ToString());
            var vFleetExpMonth = Convert.ToInt16(0);

            // Starts at -1. The service fills in the real total through the ref argument.
            var iTotalRecords = -1;
            var sortDirection = SortDirection.ASC;
            var sortExpression = string.Empty;

            //Set Sort Expression and Sort Direction for DataTable defaults
            var vStrings = new[]
            {
                "REGISTRANT_NAME",
                "ACCOUNT_NBR",
                "FL_NBR",
                "FL_EXP_CCYY",
                "FL_EXP_MM",
                "SUP_NBR",
                "INVOICE_NBR",
                "LETTER_VARIABLE1",
                "LETTER_TYPE"
            };
            // Sorts on ACCOUNT_NBR when the request gives no usable sort column.
            _CoreUtil.getSortExpressionsForDataTable(Request, param, vStrings, out sortExpression, out sortDirection);
            if (sortExpression.isBlank())
                sortExpression = "ACCOUNT_NBR";
            #region Pagination values
            // The page number counts from 1. For example, a BLOCK_SIZE of 10 and an iDisplayStart
            // of 20 give page 20/10+1 = 3.
            var pageNo = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
            var pageSize = BlockSize.ConvertToInt();

            #endregion

            // Maps each row's LETTER_TYPE to the description shown in the grid. A row whose letter
            // type is missing from this map makes the lookup below throw KeyNotFoundException.
            var suspensionList = _iCodeTableQueryService.getAllCodeTable("SUSLIST", webContext.UserLanguagePref);

            if (Constants.UtilSettings.BaseJuris == "ID")
            {
                // When BaseJuris is "ID", the InstallmentSuspension entries are added to the map.
                // Add throws ArgumentException if a key is already in the code table.
                foreach (var keyPair in InstallmentSuspension)
                {
                    suspensionList.Add(keyPair.Key, keyPair.Value);
                }
            }

            var reprintSuspensionData = new DataSet();
            reprintSuspensionData = _iSuspensionCommandService.getReprintSuspensiondata(vAccountNo, vFleetNo, vFleetExpYear, vFleetExpMonth, vSupplementNo, vlettertype.Trim(), vInvoiceNbr, pageNo, sortExpression,
            sortDirection, pageSize, ref iTotalRecords);
            // Each row becomes ten strings. The first is the row key, built by getZenleVikForUrl
            // from eight fields joined and ended by CmndStrSep, and RerintSuspension_Select reads
            // those fields back. The others are display columns: the month padded to two digits (3
            // gives "03"), the letter type shown by its description, and the year last.
            var aaData = reprintSuspensionData.Tables[0].AsEnumerable().Select(t => new[]{
               _serviceUtil.getZenleVikForUrl(t.Field<object>("ACCOUNT_NBR")+CmndStrSep.ToString()+
                                                                 t.Field<object>("FL_NBR")+CmndStrSep.ToString()+
                                                                 t.Field<object>("FL_EXP_MM").ToString().Trim()+CmndStrSep.ToString()+
                                                                 t.Field<object>("FL_EXP_CCYY")+CmndStrSep.ToString()+
                                                                 t.Field<object>("SUP_NBR")+CmndStrSep.ToString()+
                                                                 t.Field<object>("INVOICE_NBR")+CmndStrSep.ToString()+
                                                                 t.Field<object>("LETTER_VARIABLE1")+CmndStrSep.ToString()+
                                                                 t.Field<object>("LETTER_TYPE")+CmndStrSep.ToString()
                                                                ), (t.Field<object>("REGISTRANT_NAME") ??    string.Empty).ToString(),
                                                           (t.Field<object>("ACCOUNT_NBR") ??    string.Empty).ToString(),
                                                           (t.Field<object>("FL_NBR") ??    string.Empty).ToString(),
                                                           t.Field<object>("FL_EXP_MM").ToString().PadLeft(2, '0'),
                                                           (t.Field<object>("SUP_NBR") ??    string.Empty).ToString(),
                                                           (t.Field<object>("INVOICE_NBR") ??    string.Empty).ToString(),
                                                           (t.Field<object>("LETTER_VARIABLE1") ??    string.Empty).ToString(),
                                                           suspensionList[t.Field<object>("LETTER_TYPE").ToString()],
                                                           t.Field<object>("FL_EXP_CCYY").ToString()
            });

            // Both totals carry the same count. bCSRF_Flag is true only when that count exceeds
            // CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = iTotalRecords,
                iTotalDisplayRecords = iTotalRecords,
                aaData = aaData,
                bCSRF_Flag = (iTotalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }
    }
}
