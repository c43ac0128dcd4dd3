/*
 * Backs two admin report screens: a credit card payment report search and a cancel payment fee
 * code distribution report. For the credit card report it resets the search form and checks its
 * criteria. For the fee code report, a load step fills the dropdowns and shows the view. A proceed
 * step refills the dropdowns, validates, generates the report through the shared report generator,
 * then displays it or e-mails it by delivery type. Validation results and report errors are merged
 * into ModelState before the same view is returned.
 */
#region Package and Import Directives

using EntMvc.Core.Util;
using EntServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models.Admin;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;
using AppResources = Utility.Standard.Resources.AppResources;
using StringUtil = Utility.Standard.Util.StringUtil;

#endregion

namespace EntMvc.Core.Controllers;
public partial class AdminReportController : BaseController
{
    #region private declaration
    /// <summary>
    /// One static logger shared by every instance of the controller; used here for entry, exit and
    /// fatal tracing.
    /// </summary>
    private static AppLogger logger = new AppLogger(typeof(AdminReportController));
    #endregion

    #region Public Functions

    /// <summary>
    /// Validate the report search 
    /// </summary>
    /// <param name="model"></param>
    private AppErrors ValidatePostpaymentSearchForCCPayment(CCPaymentReportVM model)
    {
        logger.debug("Entering in AdminReportController.ValidatePostpaymentSearchForCCPayment()");
        AppErrors errors = new AppErrors();
        // At least one criterion is required: authorization number, invoice number, cart ID, start
        // date or end date. A card mask alone does not satisfy this check.
        if (StringUtil.isEmptyTrim(model.AuthorizationNo) && !model.InvoiceNo.HasValue && !model.StartDate.HasValue && !model.EndDate.HasValue && !model.CartID.HasValue)
        {
            errors.addAppError(ApplicationMessages("ENTCUST10",
                [AppResources.lblInvoiceNo, AppResources.lblCartId, AppResources.lblAuthorizationNo, AppResources.lblPaymentStartDate, AppResources.lblPaymentEndDate]));
        }
        // The card mask is optional, but when given it must be exactly four characters: "1234"
        // passes while "12345" or "123" add ENTCUST9.
        if (!StringUtil.isEmptyTrim(model.CreditCardMaskNBR))
        {
            if (model.CreditCardMaskNBR.Length != 4)
            {
                errors.addAppError(ApplicationMessages("ENTCUST9"));
            }
        }
        // A null nullable DateTime gives an empty string from ToString, so this blank test amounts
        // to checking that StartDate has a value.
        if (StringUtil.isNotBlank(model.StartDate.ToString().Trim()))
        {
            // A start date without an end date is reported as a missing pair; the reverse case is
            // handled in the end date block below.
            if (StringUtil.isBlank(model.EndDate.ToString().Trim()))
            {
                errors.addAppError(ApplicationMessages("GEN4503", [AppResources.lblPaymentStartDate, AppResources.lblPaymentEndDate]));
            }
            // Formats the start date through DateToString and checks the result against the
            // expected date format, reporting the format in upper case in the message.
            if (!StringUtil.isDateInFormat(StringUtil.DateToString(StringUtil.ConvertToDateTime(model.StartDate))))
            {
                errors.addAppError(ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.ADMREP05, [AppResources.lblPaymentStartDate, DateFormat.ToUpper()]));
            }
            if (StringUtil.isDateInFormat(model.StartDate.ToString().Trim()))
            {
                // A start date later than the current moment is rejected, because the payments
                // being searched cannot lie in the future.
                if (StringUtil.ConvertToDateTime(model.StartDate) > DateTime.Now)
                {
                    errors.addAppError(ApplicationMessages("ENTUSER37", [AppResources.lblPaymentStartDate]));
                }
            }
        }

        // Mirrors the start date block for the end date, including the paired-date check, so a
        // missing partner date is caught from either side.
        if (StringUtil.isNotBlank(model.EndDate.ToString().Trim()))
        {
            if (!StringUtil.isDateInFormat(StringUtil.DateToString(StringUtil.ConvertToDateTime(model.EndDate))))
            {
                errors.addAppError(ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.ADMREP05, [AppResources.lblPaymentEndDate, DateFormat.ToUpper()]));
            }
            if (StringUtil.isBlank(model.StartDate.ToString().Trim()))
            {
                errors.addAppError(ApplicationMessages("GEN4503", [AppResources.lblPaymentStartDate, AppResources.lblPaymentEndDate]));
            }
                
        }
        // Ordering is checked only when both dates are present; for example a start of the 10th
        // and an end of the 5th compare greater than zero and add ENTUSER35.
        if (StringUtil.isNotBlankAll(new string[] { model.StartDate.ToString().Trim(), model.EndDate.ToString().Trim() }))
        {
            if (DateTime.Compare(StringUtil.ConvertToDateTime(StringUtil.DateTimeToString(model.StartDate.Value)), StringUtil.ConvertToDateTime(StringUtil.DateTimeToString(model.EndDate.Value))) > 0)
            {
                errors.addAppError(ApplicationMessages("ENTUSER35",
                    [AppResources.lblPaymentStartDate, AppResources.lblPaymentEndDate]));
            }
        }
        logger.debug("Exiting in AdminReportController.ValidatePostpaymentSearchForCCPayment()");
        return errors;
    }
    #endregion

    #region Private Functions

    /// <summary>
    /// load the report search
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    private ActionResult CCPaymentReportSearchLoad(CCPaymentReportVM model)
    {
        // Clears ModelState and replaces the incoming model with a fresh one, so no posted values
        // or earlier errors reach the reloaded form.
        ModelState.Clear();
        model = new CCPaymentReportVM();
        return bindCCPaymentReportSearchLoad(model);
    }

    /// <summary>
    /// Generates the cancel payment fee code distribution report and shows or e-mails it
    /// </summary>
    private ActionResult CancelPaymentFeeCodeSearchProceedBtn_Click(AdminReportSearchVM model)
    {
        // The session context is captured up front and written back after each report call,
        // restoring the web context to this snapshot.
        SessionContext sessionContext = webContext.ToSessionContext();
        string reportPath = null;
        AppErrors appErrors = new AppErrors();
        bool generateReportFlag = false;

        // Dropdowns are rebound before validation so the returned view has its lists even when
        // validation fails.
        bindDropdownsforCancelPaymentFeeCodeReport(model);
        String ServiceLocation = model.ServiceLocation;

        appErrors = valiidateSearch(model);

        // Report generation runs only when validation produced no errors, judged by extractErrors
        // returning null.
        if (AppUtil.extractErrors(appErrors) == null)
        {

            // Delivery type and printer are set on the shared generator before generating, so the
            // report call sees this request's delivery choice.
            _EntGenerateReport.ElectronicDeliveryType = model.ElecDevType;
            _EntGenerateReport.ElectronicDeliveryDetails = model.Printer;

            string sFilePath = string.Empty;
            if (model.ElecDevType.Equals("D"))
            {

                // The upper bound is ToDate plus one day; for a search from the 1st to the 5th,
                // the bound becomes the 6th, so the whole of the 5th falls inside the range.
                sFilePath = _EntGenerateReport.GenerateSummaryDailyRecieptReport(StringUtil.ConvertToDateTime(model.FromDate), StringUtil.ConvertToDateTime(model.ToDate).AddDays(1),
            model.ServiceLocation, model.UserId, model.SupplementType, errors, ref generateReportFlag, webContext.ToSessionContext());
                // The generator sets generateReportFlag through its ref parameter; when it stays
                // false, GEN1355 is added instead of showing the report.
                if (generateReportFlag)
                {
                    appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(sFilePath, AppResources.lblCancelFeeCodeDistribution,
                        "D", Constants.UtilSettings.AppUrl, out reportPath, webContext));
                    webContext.FromSessionContextVO(sessionContext);
                }
                else
                {
                    appErrors.addAppError(ApplicationMessages(ErrorMessages.GEN1355));
                }
                _CoreUtil.ShowOrPrintReport(sFilePath, AppResources.lblCancelFeeCodeDistribution, "D", Constants.UtilSettings.AppUrl, out reportPath, webContext);
                webContext.FromSessionContextVO(sessionContext);
                // The report path returned by ShowOrPrintReport is handed to the view through
                // ViewBag.JavaScript.
                ViewBag.JavaScript = reportPath;
            }
            else if (model.ElecDevType.Equals("E"))
            {
                // E-mail delivery generates the same report file and then sends it as the only
                // attachment, using the text template and the address from the model.
                sFilePath = _EntGenerateReport.GenerateSummaryDailyRecieptReport(StringUtil.ConvertToDateTime(model.FromDate), StringUtil.ConvertToDateTime(model.ToDate).AddDays(1), 
                    model.ServiceLocation, model.UserId, model.SupplementType, errors, ref generateReportFlag, webContext.ToSessionContext());
                EmailVo emailVo = new EmailVo();
                emailVo.Subject = AppResources.lblCancelFeeCodeDistribution;
                string template = EmailTemplateTxt.Template;
                // appErrors is replaced by the send result here, so the errors shown afterwards
                // come from the e-mail step.
                appErrors = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", new List<string>() { sFilePath }, emailVo, model.EmailId, template);
                _CoreUtil.ShowOrPrintReport(sFilePath, AppResources.lblCancelFeeCodeDistribution, "E", Constants.UtilSettings.AppUrl, out reportPath, webContext);
                webContext.FromSessionContextVO(sessionContext);
                ViewBag.JavaScript = reportPath;
            }
        }

        // Errors from this request are merged into the errors collection passed to the generator,
        // then both collections are mapped into ModelState so the view shows them together.
        if (AppUtil.extractErrors(appErrors) != null)
        {
            errors.addAppErrors(appErrors);
        }
        if (AppUtil.extractMessages(errors) != null || AppUtil.extractErrors(errors) != null)
        {
            _CoreUtil.setModelErrors(errors, ModelState);
        }
        if (AppUtil.extractMessages(appErrors) != null)
        {
            _CoreUtil.setModelErrors(appErrors, ModelState);
        }
        return View(DisplayPage.AdminDailyRecieptReportView.ToString(), model);
    }

    /// <summary>
    /// This function is used to validateSearch
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public AppErrors valiidateSearch(AdminReportSearchVM model)
    {
        // Checks that the To date is not before the From date, and for e-mail delivery that an
        // address is present and valid.
        logger.debug("Entering AdminReportController.valiidateSearch()");
        AppErrors appError = new AppErrors();
        try
        {
            // Both dates are converted first; a conversion failure lands in the catch below, which
            // logs it and rethrows it wrapped with the method name.
            DateTime fromDate = StringUtil.ConvertToDateTime(model.FromDate);
            DateTime toDate = StringUtil.ConvertToDateTime(model.ToDate);

            // Compare Radio Button Dates
            if (!appError.isErrorFound())
            {
                // For example, From the 10th and To the 5th gives a negative CompareTo, which adds
                // CO_44.
                if (toDate.CompareTo(fromDate) < 0)
                {
                    string frmDate = StringUtil.DateToString(fromDate);
                    string tDate = StringUtil.DateToString(toDate);
                    appError.addAppError(ApplicationMessages("CO_44", 
                        [AppResources.lblEndDt, AppResources.lblStartDate]));
                }
            }
            if (model.ElecDevType.Equals("E"))
            {
                // A null, empty or all-space address gives the required-field message; otherwise
                // the trimmed address goes through ValidateEmailId.
                if (model.EmailId == null || model.EmailId.Trim() == "")
                {
                    appError.addAppError(
                        String.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1226), AppResources.lblEmail));
                }
                else
                {
                    appError.addAppErrors(
                        AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId.Trim()));
                }
            }
        }
        catch (Exception e)
        {
            logger.fatal("Exception in AdminReportController.valiidateSearch():" + e);
            throw new Exception("Exception in AdminReportController.valiidateSearch():" + e.Message, e);
        }
        logger.debug("Exiting AdminReportController.valiidateSearch()");
        return appError;
    }
    /// <summary>
    /// Used to load the search form
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    private ActionResult CancelPaymentFeeCodeReportSearchLoad(AdminReportSearchVM model)
    {
        // ShowHideFieldsDetails is created when missing so that setRequiredProps and the view
        // receive a non-null object.
        ModelState.Clear();
        if (model.ShowHideFieldsDetails == null)
            model.ShowHideFieldsDetails = new AdminReportSearchVM.ShowHideDetails();
            
        setRequiredProps(model);
        bindDropdownsforCancelPaymentFeeCodeReport(model);
        return View(DisplayPage.AdminDailyRecieptReportView.ToString(), model);
    }


    private void bindDropdownsforCancelPaymentFeeCodeReport(AdminReportSearchVM model)
    {
        // Delivery types come from the DELTYPE code table in the user's language and are narrowed
        // to keys D and E, matched without regard to case.
        Dictionary<string, string> deliveryTypeCodes = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
        deliveryTypeCodes = deliveryTypeCodes.Where(a => StringUtil.equalsIgnoreCaseOr(a.Key, "D", "E")).ToDictionary(a => a.Key, a => a.Value);
       
        model.ElecDevTypeList = AppUtil.getSelectListItemsWithCode(deliveryTypeCodes, false, "D").ToSelectListItems();

        // Adds two fixed entries to the LTAPP list: LIC shown as OPA and an upper-cased All key
        // shown as ALL. Dictionary.Add throws if the code table already holds either key.
        Dictionary<string, string> supplementTypeList = _CodeTableQueryService.getAllCodeTable("LTAPP", webContext.UserLanguagePref);
        supplementTypeList.Add("LIC", "OPA");
        supplementTypeList.Add(AppResources.lblAll.ToUpper(), "ALL");
        // The IST and ENT entries are removed when their features are off; Remove does nothing if
        // the key is absent.
        if (!IsIntrastateAllowed)
        {
            supplementTypeList.Remove("IST");
        }
        if (!IsEnterpriseAppPresent)
        {
            supplementTypeList.Remove("ENT");
        }
        model.SupplementTypeList = AppUtil.getSelectListItemsWithCode(supplementTypeList, false, "").ToSelectListItems();
    }
    #endregion
}
