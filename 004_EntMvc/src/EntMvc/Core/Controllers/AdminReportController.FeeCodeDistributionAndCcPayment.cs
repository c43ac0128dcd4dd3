/*
 * Lets an admin pick a deposit from a paged grid, build fee code distribution or closed payment
 * batch reports from it, and deliver them by display, printer, email or spreadsheet; it also
 * handles the credit card payment report search. getDepositListFromDepositDate fills the grid and
 * packs each row's key fields into a token through _ServiceUtil.getZenleVikForUrl.
 * FeeCodeDistributionGridSelectbtn_Click turns the posted grid_argument back into those fields and
 * calls the matching _EntGenerateReport generator. The two Handle methods bind the posted form and
 * route on form_button_Name. Errors gather in AppErrors objects and are copied into ModelState
 * before the view is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EntServiceLayer.Standard.Service;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Newtonsoft.Json;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Admin;
using Utility.Core.Util;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// AdminReport Controller class to perform related actions
    /// </summary>
    public partial class AdminReportController : BaseController
	{
        /// <summary>
        /// FeeCodeDistribution Grid Select Button Click event
        /// </summary>
        /// <param name="model">Admin Report Search VM</param>
        /// <returns></returns>
        private ActionResult FeeCodeDistributionGridSelectbtn_Click(AdminReportSearchVM model)
        {
            // Takes a session snapshot before any report work; each ShowOrPrintReport call below
            // is followed by passing this same snapshot back to webContext through
            // FromSessionContextVO.
            var session = webContext.ToSessionContext();
            if (ModelState.IsValid)
            {
                // Clears binding state so the page is re-rendered from the model and the errors
                // added below, not from earlier posted values.
                ModelState.Clear();
                #region "Set Properties"
                // The dropdown and required properties are set on both the valid and the invalid
                // path, so the grid page always has its lists when it is redrawn.
                setRequiredPropsForfeeCodeDistribution(model);
                bindElecDeliveryTypeForfeeCodeDistribution(model);
                #endregion
                model.isDisplayGrid = true;
                int selectedDepRowNumber = 0;
                string depLocationId = "";
                string depDate = "";
                string busDate = "";
                AppErrors err = new AppErrors();

                // Adds to the controller's shared errors collection and returns that same object,
                // so err holds every message from the validation; report work runs only when it
                // has none.
                err = ValidateFeeCodeDitributionPage(model);
                if (null == err.extractErrors())
                {
                    // grid_argument is the token built per row in getDepositListFromDepositDate;
                    // after getCelticDecryptionForUrl it is split on CmndStrSep, and the field
                    // order depends on the same SummaryCashDrawerByDate setting that chose the row
                    // layout.
                    string[] commandArguments = _ServiceUtil.getCelticDecryptionForUrl(model.grid_argument).Split(CmndStrSep, StringSplitOptions.None);
                    // By-date layout is location, deposit date, business date, and
                    // selectedDepRowNumber stays 0; the other layout is DEP_ID, location, deposit
                    // date, and busDate stays empty. If the two methods disagree on the setting,
                    // the indexes read the wrong fields.
                    if (Constants.UtilSettings.SummaryCashDrawerByDate)
                    {
                        depLocationId = commandArguments[0];
                        depDate = commandArguments[1];
                        busDate = commandArguments[2];
                    }
                    else
                    {
                        // The first field is the DEP_ID text from the grid, read through
                        // StringUtil.ConvertToInt.
                        selectedDepRowNumber = StringUtil.ConvertToInt(commandArguments[0]);
                        depLocationId = commandArguments[1];
                        depDate = commandArguments[2];
                    }
                    // Delivery type and printer are set on the shared generator before any
                    // Generate call, so the generator sees them while it builds the file.
                    _EntGenerateReport.ElectronicDeliveryType = model.ElecDevType;
                    string elecDeliveryType = model.ElecDevType;
                    _EntGenerateReport.ElectronicDeliveryDetails = model.Printer;
                    // Passed by ref to the generator, which reports a print error count through
                    // it; the delivery branches below check whether it is above zero.
                    int nooFeeCodeDistributionWithPrintErrors = 0;
                    string fileGenerated = string.Empty;
                    string filePath = string.Empty;
                    string rptTitle = string.Empty;

                    // When the current function is neither fee code distribution nor closed
                    // payment batch, fileGenerated stays empty and no delivery branch runs.
                    if (webContext.IrpFunction.equalsIgnoreCase(IrpFunction.FEE_CODE_DISTRIBUTION))
                    {
                        // ReportType "D" calls the detail generator, "S" the summary generator,
                        // and any other value, including a null one, the combined generator.
                        if ((model.ReportType.equalsIgnoreCase("D")))
                        {
                            rptTitle = AppResources.lblFeeCodeDistributionDetail;
                            fileGenerated = _EntGenerateReport.GenerateFeeCodeDistributionDetail(selectedDepRowNumber, depLocationId, depDate, ref nooFeeCodeDistributionWithPrintErrors, webContext.ToSessionContext());
                        }
                        else if ((model.ReportType.equalsIgnoreCase("S")))
                        {
                            rptTitle = AppResources.lblFeeCodeDistributionSummary;
                            fileGenerated = _EntGenerateReport.GenerateFeeCodeDistributionSummary(selectedDepRowNumber, depLocationId, depDate, ref nooFeeCodeDistributionWithPrintErrors, webContext.ToSessionContext());
                        }
                        else
                        {
                            rptTitle = AppResources.lblFeeCodeDistribution;
                            fileGenerated = _EntGenerateReport.GenerateCombinedFeeCodeDistributionReports(selectedDepRowNumber, depLocationId, depDate, ref nooFeeCodeDistributionWithPrintErrors, webContext.ToSessionContext());

                        }
                    }
                    else if (webContext.IrpFunction.equalsIgnoreCase(IrpFunction.CLOSED_PAYMENT_BATCH))
                    {
                        rptTitle = AppResources.lblPaymentBatch;
                        // Only this generator receives busDate and the delivery type, so the
                        // business date from the by-date token is used only for closed payment
                        // batches.
                        fileGenerated = _EntGenerateReport.GenerateClosedPaymentBatchReport(selectedDepRowNumber, depLocationId, depDate, busDate, ref nooFeeCodeDistributionWithPrintErrors, elecDeliveryType, webContext.ToSessionContext());
                    }

                    // Delivery runs only when a generator returned a file name; the ElecDevType
                    // checks below are separate ifs, and each trims the value and ignores case.
                    if (StringUtil.isNotBlank(fileGenerated))
                    {
                        if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "D"))
                        {
                            // A positive count shows the file with " Report" added to the title
                            // and keeps the errors ShowOrPrintReport returns; a count of zero
                            // still shows the file, drops those errors, uses the fixed
                            // distribution title and adds message GEN1355.
                            if (nooFeeCodeDistributionWithPrintErrors > 0)
                            {
                                err.addAppErrors(_CoreUtil.ShowOrPrintReport(fileGenerated, rptTitle + " Report", "D", Constants.UtilSettings.AppUrl, out filePath, webContext));
                                webContext.FromSessionContextVO(session);
                            }

                            else
                            {
                                _CoreUtil.ShowOrPrintReport(fileGenerated, AppResources.lblFeeCodeDistribution, "D", Constants.UtilSettings.AppUrl, out filePath, webContext);
                                webContext.FromSessionContextVO(session);
                                err.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            }
                            // filePath comes out of ShowOrPrintReport and goes to the view through
                            // ViewBag.JavaScript.
                            ViewBag.JavaScript = filePath;
                        }

                        if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "P"))
                        {
                            // For printer delivery no file is shown; the generator's Message text
                            // is turned into an AppError so it appears on the page.
                            string errString = _EntGenerateReport.Message;
                            err.addAppError(new AppError(errString, false));
                        }
                        if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "E"))
                        {
                            EmailVo email = new EmailVo();
                            email.Subject = rptTitle;
                            string templateVersion = EmailTemplateTxt.TemplateVersion;
                            // err is replaced by the result of sendEmailForAllApp, so only what
                            // the email call returns reaches ModelState on this path; the
                            // generated file is sent as a one-item list.
                            err = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), ApplicationTypes.ENT, new System.Collections.Generic.List<string>() { fileGenerated }, email, model.EmailId, templateVersion, ConstantVariable.Email);
                        }

                        if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "X"))
                        {
                            if (nooFeeCodeDistributionWithPrintErrors > 0)
                            {
                                // Within the spreadsheet path, ReportType.DLS keeps the plain
                                // title, while other report types add " Report".
                                if (model.ReportType == ReportType.DLS)
                                {
                                    err.addAppErrors(_CoreUtil.ShowOrPrintReport(fileGenerated, rptTitle, "X", Constants.UtilSettings.AppUrl, out filePath, webContext));
                                    webContext.FromSessionContextVO(session);
                                }
                                else
                                {
                                    err.addAppErrors(_CoreUtil.ShowOrPrintReport(fileGenerated, rptTitle + " Report", "X", Constants.UtilSettings.AppUrl, out filePath, webContext));
                                    webContext.FromSessionContextVO(session);
                                }
                            }

                            else
                            {
                                // Zero print errors behaves as in the "D" branch: the file is
                                // shown, its returned errors are dropped, and GEN1355 is added.
                                _CoreUtil.ShowOrPrintReport(fileGenerated, rptTitle, "X", Constants.UtilSettings.AppUrl, out filePath, webContext);
                                webContext.FromSessionContextVO(session);
                                err.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            }
                            ViewBag.JavaScript = filePath;
                        }
                    }
                }
                // Both branches copy err into ModelState the same way.
                if (null != err.extractString())
                {
                    _CoreUtil.setModelErrors(err, ModelState);
                }
                else
                {
                    _CoreUtil.setModelErrors(err, ModelState);
                }
            }
            else
            {
                #region "Set the required properties"
                // Invalid model state skips validation and generation; only the lists are rebuilt
                // so the same view can redraw with binding errors.
                setRequiredPropsForfeeCodeDistribution(model);
                bindElecDeliveryTypeForfeeCodeDistribution(model);
                #endregion
            }
            return View(ControllerConstants.DisplayPage.FeeCodeDistributionGrid.ToString(), model);}

        /// <summary>
		/// This method is used to get the data needed for grid on date deposit select
		/// </summary>
		/// <returns>Json string for grid</returns>
		public ActionResult getDepositListFromDepositDate(JQueryDataTableParamModel param)
        {
            // The posted DepositDate text is read from the form by ConvertToDateTime and becomes
            // the filter for the deposit query.
            DateTime depositDate = Request.Form["DepositDate"].ToString() != null ? StringUtil.ConvertToDateTime(Request.Form["DepositDate"].ToString()) : DateTime.MinValue;
            int totalRecords = -1;
            string sortExp = string.Empty;
            SortDirection sortDir = SortDirection.ASC;
            // These are the column names that getSortExpressionsForDataTable may map the grid's
            // sort column to; a blank result falls back to DEP_ID.
            string[] sortExps = { "DEP_ID", "DEPOSIT_DT", "BUS_DT", "TotalDepositAmtUSD", "LOC_ID" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortExps, out sortExp, out sortDir);
            if (StringUtil.isBlank(sortExp))
            {
                sortExp = "DEP_ID";
            }
            // Integer division gives a one-based page number, for example start 50 and length 25
            // give page 3; iDisplayLength must not be zero.
            var pageIndex = (param.iDisplayStart / param.iDisplayLength) + 1;
            // The service fills totalRecords by ref; the page size sent is the configured
            // BlockSize, not the length the grid asked for.
            var dataSetCustomers = _cashDrawerQueryService.getMvDepositListByDepositDtForFeeCodeDistribution(depositDate, pageIndex, Constants.UtilSettings.BlockSize, sortExp, sortDir, ref totalRecords);
            // Each row's LOC_ID must match a LocId in this list, because the projections call
            // FirstOrDefault().LocName with no null check and a missing match throws.
            var cdLocationDtos = _CdLocationQueryService.getCdLocationDtoList("F");
            if (Constants.UtilSettings.SummaryCashDrawerByDate)
            {
                // By-date rows show location name, deposit date, business date and the amount,
                // with amtToString called with false; the last cell is the token that the select
                // handler splits into those three fields in that order.
                var result = from t in dataSetCustomers.Tables[0].AsEnumerable()
                             select new[] {
                                        cdLocationDtos.Where(a => a.LocId.Equals(t.Field<object>("LOC_ID").ToString())).FirstOrDefault().LocName,
                                        StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<object>("DEPOSIT_DT"))),
                                        StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<object>("BUS_DT"))),
                                        StringUtil.amtToString(StringUtil.ConvertToDecimal(t.Field<object>("TotalDepositAmtUSD").ToString()),false),
                                        _ServiceUtil.getZenleVikForUrl(cdLocationDtos.Where(a => a.LocId.Equals(t.Field<object>("LOC_ID").ToString())).FirstOrDefault().LocName + CmndStrSep + StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<object>("DEPOSIT_DT"))) + CmndStrSep + StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<object>("BUS_DT"))))
                                    };
                // The sEcho and record count fields follow the legacy DataTables server-side
                // reply; isCallBackMoreThanMaximumRecords is true once the total passes
                // CLIENT_SIDE_MAX_RECORDS, for example 1200 against 1000.
                return Json(new
                {
                    sEcho = param.sEcho,
                    iTotalRecords = totalRecords,
                    iTotalDisplayRecords = totalRecords,
                    aaData = result,
                    isCallBackMoreThanMaximumRecords = totalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
                });
            }
            else
            {
                // This layout adds DEP_ID as the first cell, and the token begins with DEP_ID,
                // which the select handler reads as the row number.
                var result = from t in dataSetCustomers.Tables[0].AsEnumerable()
                             select new[] {
                                        t.Field<object>("DEP_ID").ToString(),
                                        cdLocationDtos.Where(a => a.LocId.Equals(t.Field<object>("LOC_ID").ToString())).FirstOrDefault().LocName,
                                        StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<object>("DEPOSIT_DT"))),
                                        StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<object>("BUS_DT"))),
                                        StringUtil.amtToString(StringUtil.ConvertToDecimal(t.Field<object>("TotalDepositAmtUSD").ToString()),false),
                                       _ServiceUtil.getZenleVikForUrl( t.Field<object>("DEP_ID").ToString() + CmndStrSep + cdLocationDtos.Where(a => a.LocId.Equals(t.Field<object>("LOC_ID").ToString())).FirstOrDefault().LocName + CmndStrSep + StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<object>("DEPOSIT_DT"))))
                                    };
                return Json(new
                {
                    sEcho = param.sEcho,
                    iTotalRecords = totalRecords,
                    iTotalDisplayRecords = totalRecords,
                    aaData = result,
                    isCallBackMoreThanMaximumRecords = totalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
                });
            }
        }

        /// <summary>
        /// Validate FCD Report page fields
        /// </summary>
        /// <param name="model">Admin Report Search VM</param>
        /// <returns></returns>
        public AppErrors ValidateFeeCodeDitributionPage(AdminReportSearchVM model)
        {
            logger.debug("Entering in AdminReportController.ValidateFeeCodeDitributionPage()");
            // A null or DateTime.MinValue deposit date adds GEN01, built with the deposit date
            // label.
            if (model.DepositDate == null || model.DepositDate == DateTime.MinValue)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", new string[] { AppResources.lblDepoDate }));
            }

            // Email delivery needs an address; a null or empty EmailId adds IRPPAY01, and a filled
            // one is passed to ValidateEmailId, whose errors are added.
            if (model.ElecDevType == "E")
            {
                if (null != model.ElecDevType
                               && (model.EmailId == "" || null == model.EmailId))
                {
                    errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY01));
                }

                if (model.EmailId == "" || null == model.EmailId)
                {
                    errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY01));
                }
                else
                {
                    errors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId));
                }
            }

            // Printer delivery needs a printer; a null or empty Printer adds ENTUSER17.
            if (model.ElecDevType == "P")
            {
                if (null != model.ElecDevType
                                && (model.Printer == "" || null == model.Printer))
                {
                    errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.ENTUSER17));
                }
                if (model.Printer == "" || null == model.Printer)
                {
                    errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.ENTUSER17));
                }
            }

            logger.debug("Exiting in AdminReportController.ValidateFeeCodeDitributionPage()");
            // The returned object is the controller's errors field, so messages added earlier in
            // the same request are returned too.
            return errors;
        }

        /// <summary>
        /// Called after handle the submit. Reads the value of button bContinue
        /// and determines the next action.
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        ActionResult HandleCancelPaymentFeeCodeDistribution(IFormCollection incommingFormCollection)
        {
            // A new model is created for every request; on a postback it is filled from the form,
            // otherwise it goes to the load screen unchanged.
            AdminReportSearchVM model = new AdminReportSearchVM();
            ActionResult actionResult = null;

            if (IsPostBack)
            {
                // Wait blocks until binding finishes, so form_button_Name is set before the switch
                // reads it.
                TryUpdateModelAsync(model).Wait();
                switch (model.form_button_Name)
                {
                    case Buttons.FeeCodeCancelPaymentReportSearchProceedBtn:
                        actionResult = CancelPaymentFeeCodeSearchProceedBtn_Click(model);
                        break;
                    case Buttons.Quit:
                        // Quit returns at once and skips the shared return below.
                        return Quit();
                    case Buttons.FeeCodeCancelPaymentReportSearchLoad:
                        // The load button discards the bound values so the search screen starts
                        // from a fresh model.
                        model = new AdminReportSearchVM();
                        actionResult = CancelPaymentFeeCodeReportSearchLoad(model);
                        break;
                    // The hidden trigger and unknown button names leave actionResult null, and
                    // that null is what the method returns.
                    case Buttons.HIDDEN_JAVASCRIPT_TRIGGER:
                        break;
                    default:
                        break;
                }
            }
            else
            {
                actionResult = CancelPaymentFeeCodeReportSearchLoad(model);
            }
            return actionResult;
        }

        /// <summary>
        /// Called after handle the submit. Reads the value of button bContinue
        /// and determines the next action.
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        ActionResult HandleCCPaymentReport(IFormCollection incommingFormCollection)
        {
            // Same routing pattern as the cancel payment handler, using CCPaymentReportVM and the
            // credit card button names.
            CCPaymentReportVM model = new CCPaymentReportVM();
            ActionResult actionResult = null;

            if (IsPostBack)
            {
                // Binding must finish before the switch; an unmatched button name leaves
                // actionResult null.
                TryUpdateModelAsync(model).Wait();
                switch (model.form_button_Name)
                {
                    case Buttons.CCPaymentReportSearchLoad:
                        actionResult = HandleDorpDownListForCCPaymentReport(model);
                        break;                    
                    case Buttons.CCPaymentReportSearchProceedBtn:
                        actionResult = CCPaymentReportSearchProceedBtn_Click(model);
                        break;
                    case Buttons.Quit:
                        return Quit();
                    // This button starts over with a new model, while CCPaymentReportSearchLoad
                    // keeps the bound model and only rebuilds the dropdowns.
                    case Buttons.AccountCCPaymentReportSearchLoad:
                        model = new CCPaymentReportVM();
                        actionResult = CCPaymentReportSearchLoad(model);
                        break;
                    case Buttons.HIDDEN_JAVASCRIPT_TRIGGER:
                        break;
                    default:
                        break;
                }
            }
            else
            {
                actionResult = CCPaymentReportSearchLoad(model);
            }
            return actionResult;
        }

        /// <summary>
        /// HandleDorpDownListForCCPaymentReport
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [NonAction]
        private ActionResult HandleDorpDownListForCCPaymentReport(CCPaymentReportVM model)
        {
            // Clearing ModelState makes the view redraw from the model after
            // bindCCPaymentReportSearchLoad has reset its lists.
            ModelState.Clear();
            bindCCPaymentReportSearchLoad(model);
            return View(ControllerConstants.DisplayPage.AccountCCPaymentReportSearch.ToString(), model);}

        /// <summary>
        /// This method will initialize the credit card payment report search screen.
        /// </summary>
        [NonAction]
        private ActionResult bindCCPaymentReportSearchLoad(CCPaymentReportVM model)
        {
            // Loads every DELTYPE code in the user's language, keyed by code.
            Dictionary<string, string> _DeliveryTypeCodesDropdownData = _CodeTableQueryService.getAllCodeTable(DomainEnum.DELTYPE.ToString(), webContext.UserLanguagePref);
            // Keeps only the display, email, printer and spreadsheet codes, comparing keys without
            // case; other codes are dropped.
            _DeliveryTypeCodesDropdownData = _DeliveryTypeCodesDropdownData.Where(a => StringUtil.equalsIgnoreCaseOr(a.Key, CashDrawer.ELECTRONIC_DELIVERY_TYPE_DISPLAY_AS_REPORT, CashDrawer.ELECTRONIC_DELIVERY_TYPE_EMAIL_AS_REPORT, CashDrawer.ELECTRONIC_DELIVERY_TYPE_PRINTER_AS_REPORT, ErrorMessages.ELECTRONIC_DELIVERY_XLS)).ToDictionary(a => a.Key, a => a.Value);
            // With no default printer for the user's location, both the printer and email choices
            // are removed, leaving display and spreadsheet.
            if (StringUtil.isBlank(_ServiceUtil.DefaultPrinters(webContext.LocId)))
            {
                _DeliveryTypeCodesDropdownData.Remove(CashDrawer.ELECTRONIC_DELIVERY_TYPE_PRINTER_AS_REPORT);
                _DeliveryTypeCodesDropdownData.Remove(CashDrawer.ELECTRONIC_DELIVERY_TYPE_EMAIL_AS_REPORT);
            }
            // Builds the list with the display code passed to getSelectListItemsWithCode, so
            // display is the intended default choice.
            model.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(_DeliveryTypeCodesDropdownData, false, CashDrawer.ELECTRONIC_DELIVERY_TYPE_DISPLAY_AS_REPORT).ToSelectListItems();
            // An extra spreadsheet entry labelled with the code and " - EXCEL" is put at the
            // second position of the list after it is built.
            model.ElecDevTypeList.Insert(1, new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem { Text = ErrorMessages.ELECTRONIC_DELIVERY_XLS.ToString() + " - " + "EXCEL", Value = ErrorMessages.ELECTRONIC_DELIVERY_XLS.ToString() });
            AppTypeDropdownLoad(model);
            PaymentStatusDropdownLoad(model);

            // Callers that need only the lists, such as the proceed handler, call this for its
            // changes to the model and ignore the returned view.
            return View(ControllerConstants.DisplayPage.AccountCCPaymentReportSearch.ToString(), model);}

        /// <summary>
        /// Credit Card Payment Report search Proceed button click event
        /// </summary>
        /// <param name="model"></param>
        /// <returns be="ActionResult"></returns>
        private ActionResult CCPaymentReportSearchProceedBtn_Click(CCPaymentReportVM model)
        {
            // Snapshot of the session; it is passed back to webContext after each
            // ShowOrPrintReport call below.
            var session = webContext.ToSessionContext();
            string fileGenerated = string.Empty;
            bool isValidReport = false;
            string filePath = null;
            // Validation runs first, but the dropdowns are rebuilt right after it, so the search
            // view has its lists whether or not the search goes ahead.
            AppErrors ErrorMessages1 = ValidatePostpaymentSearchForCCPayment(model);
            bindCCPaymentReportSearchLoad(model);
            // Generation needs both clean model binding and no validation errors.
            if (ModelState.IsValid && null == ErrorMessages1.extractErrors())
            {
                // AccountNO, CartID, CCAmount and InvoiceNo are converted with the StringUtil
                // helpers before being passed to the generator as the location id, cart id, amount
                // and invoice number.
                int locationId = StringUtil.ConvertToInt(model.AccountNO);
                int cartId = StringUtil.ConvertToInt(model.CartID);
                DateTime fromDate = StringUtil.ConvertToDateTime(model.StartDate);
                DateTime toDate = StringUtil.ConvertToDateTime(model.EndDate);
                string payer = model.PayerUserId;
                string cardNum = model.CreditCardMaskNBR;
                string authNum = model.AuthorizationNo;
                decimal ccAmount = StringUtil.ConvertToDecimal(model.CCAmount);
                int invNum = StringUtil.ConvertToInt(model.InvoiceNo);
                // No application type selected counts as the upper-cased "All" label; if "All" is
                // among the choices, an empty array is sent, for example {ALL, A} becomes {}.
                string[] pAppTyp = model.ApplicationType==null? new string[] { AppResources.lblAll.ToUpper() }: model.ApplicationType;
                // Otherwise entries for which isEmptyTrim is true become string.Empty and the rest
                // pass unchanged, so {" ", A} becomes {"", A}; payment status below follows the
                // same rules.
                string[] pAppTypArray = (pAppTyp.Contains(AppResources.lblAll.ToUpper())) ? new string[] { } : pAppTyp.Select(s => s.isEmptyTrim() ? string.Empty : s).ToArray();
                string[] pPaymStatus = model.PaymentStatus == null ? new string[] { AppResources.lblAll.ToUpper() } : model.PaymentStatus;
                string[] pPayStatusArray = (pPaymStatus.Contains(AppResources.lblAll.ToUpper())) ? new string[] { } : pPaymStatus.Select(s => s.isEmptyTrim() ? string.Empty : s).ToArray();
                // The delivery type is set on the credit card generator before the call, just as
                // the fee code flow does with its generator.
                _GenerateCreditCardReport.ElectronicDeliveryType = model.ElecDevType;
                int totalRecordsCount = -1;
                // ErrorMessages1, the record count and isValidReport are all passed by ref, so the
                // generator can add to or replace the errors and decides whether a report can be
                // shown.
                string resultSet = _GenerateCreditCardReport.generateCCPaymentReport(locationId,fromDate, toDate, payer, cardNum, pPayStatusArray, authNum, pAppTypArray, ccAmount, invNum, model.ElecDevType, session, cartId, ref ErrorMessages1, ref totalRecordsCount, ref isValidReport);
                // This check is an exact, case-sensitive match on the display code, while the
                // spreadsheet check below trims and ignores case.
                if(model.ElecDevType.Equals(CashDrawer.ELECTRONIC_DELIVERY_TYPE_DISPLAY_AS_REPORT))
                {
                    if (isValidReport)
                    {
                        ErrorMessages1.addAppErrors(_CoreUtil.ShowOrPrintReport(resultSet, AppResources.lblCreditCardReportPayment, CashDrawer.ELECTRONIC_DELIVERY_TYPE_DISPLAY_AS_REPORT, Constants.UtilSettings.AppUrl, out filePath, webContext));
                        webContext.FromSessionContextVO(session);
                    }
                    else
                    {
                        _CoreUtil.ShowOrPrintReport(resultSet, AppResources.lblCreditCardReportPayment, CashDrawer.ELECTRONIC_DELIVERY_TYPE_DISPLAY_AS_REPORT, Constants.UtilSettings.AppUrl, out filePath, webContext);
                        webContext.FromSessionContextVO(session);
                        ErrorMessages1.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                    }
                    ViewBag.JavaScript = filePath;
                }

                // For spreadsheet delivery, an invalid report only adds GEN1355 and shows nothing;
                // the session snapshot and ViewBag.JavaScript are still written after either
                // branch.
                if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), ErrorMessages.ELECTRONIC_DELIVERY_XLS))
                {                    
                    if (!isValidReport)
                    {
                        ErrorMessages1.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                    }
                    else
                    {
                        // The spreadsheet path hands ShowOrPrintReport the EXCEL constant, not the
                        // XLS code the user picked.
                        ErrorMessages1.addAppErrors(_CoreUtil.ShowOrPrintReport(resultSet, AppResources.lblCreditCardReportPayment, CashDrawer.ELECTRONIC_DELIVERY_TYPE_EXCEL_AS_REPORT, Constants.UtilSettings.AppUrl, out filePath, webContext));
                    }
                    webContext.FromSessionContextVO(session);
                    ViewBag.JavaScript = filePath;
                }
            }
            // Both branches copy the gathered errors into ModelState the same way.
            if (null != ErrorMessages1.extractString())
            {
                _CoreUtil.setModelErrors(ErrorMessages1, ModelState);
            }
            else
            {
                _CoreUtil.setModelErrors(ErrorMessages1, ModelState);
            }
            logger.info("Exiting CCPaymentReportSearchProceedBtn_Click()");
            // The view is always the credit card search page, with the model whose lists were
            // rebuilt at the start.
            return View(ControllerConstants.DisplayPage.AccountCCPaymentReportSearch.ToString(), model);}
    }
}
