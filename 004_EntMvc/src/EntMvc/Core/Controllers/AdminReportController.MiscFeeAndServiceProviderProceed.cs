/*
 * Handles the Proceed buttons for the miscellaneous fee and service provider account reports and
 * sets up the admin report search screens. Each Proceed handler checks the input, sets the
 * delivery type and printer on the shared report generator, and then branches on ElecDevType to
 * build, show, email or print the report. Problems go into a local errors2 list that is merged
 * into the controller's errors field, which the generator calls also receive, and both lists then
 * reach ModelState. getReportType sends a posted button to its handler, and UserActivityReport
 * builds a fresh model whose fields depend on webContext.IrpFunction, using the defaultLoad
 * helpers to fill the office and delivery type lists.
 */
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.TagHelpers.Cache;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Admin;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using static Utility.Core.Models.BaseViewModel;

namespace EntMvc.Core.Controllers
{
    public partial class AdminReportController : BaseController
    {
        #region "ButtonClicks"

        /// <summary>
        /// Builds the miscellaneous fee report for the chosen dates, office, user and fee type in
        /// the chosen delivery form, then always returns the real-time activity report view with
        /// the model and any messages.
        /// </summary>
        private ActionResult MiscellaneousFeeReportProceedBtn_Click(AdminReportSearchVM model)
        {
            // Snapshot of the session, written back into webContext after each ShowOrPrintReport
            // call, since webContext is handed to that call.
            SessionContext sessionContext = webContext.ToSessionContext();

            // The model may arrive without its show/hide settings, so they are created before the
            // miscellaneous fee section is switched on.
            if (model.ShowHideFieldsDetails == null) model.ShowHideFieldsDetails = new AdminReportSearchVM.ShowHideDetails();
            model.ShowHideFieldsDetails.MiscellaneousFeeReport = true;

            bool bReturn = false;
            // The office list's all-office entry is "ALL"; the report's query takes all offices as "O".
            string serviceLocation = model.ServiceLocation == "ALL" ? "O" : model.ServiceLocation;
            string reportName = null;
            AppErrors errors2 = new AppErrors();
            // The dropdowns are rebound before the branches, so the view can render its lists
            // whichever path is taken.
            bindDropdownsforMiscellaneousReport(model);
            if (Constants.AppUtil.extractErrors(errors2) == null)
            {
                // The delivery type and printer are set on the generator before any Generate call,
                // so that call can use them.
                _EntGenerateReport.ElectronicDeliveryType = model.ElecDevType;
                _EntGenerateReport.ElectronicDeliveryDetails = model.Printer;
                string fileName = string.Empty;
                if (model.ElecDevType == "D")
                {
                    // One day is added to the To date, so a To date of the 5th is passed as the
                    // 6th. bReturn is set by reference and tells whether the report was produced.
                    fileName = _EntGenerateReport.GenerateMiscellaneousFeeReport(model.FromDate.ConvertToDateTime(), model.ToDate.ConvertToDateTime().AddDays(1), serviceLocation, model.UserId, model.FeeType, errors, ref bReturn, webContext.ToSessionContext());
                    if (bReturn)
                    {
                        // The result of the display call is kept in errors2, and sessionContext is
                        // then written back into webContext.
                        errors2.addAppErrors(_CoreUtil.ShowOrPrintReport(fileName, AppResources.lblMiscellaneousFeeReport, "D", Constants.UtilSettings.AppUrl, out reportName, webContext, null));
                        webContext.FromSessionContextVO(sessionContext);
                    }
                    else
                    {
                        // GEN1355 is reported when the generator signals failure through bReturn.
                        errors2.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                    }
                    // The display call runs again here whatever bReturn was, and this call sets
                    // the reportName given to the view.
                    _CoreUtil.ShowOrPrintReport(fileName, AppResources.lblMiscellaneousFeeReport, "D", Constants.UtilSettings.AppUrl, out reportName, webContext, null);
                    webContext.FromSessionContextVO(sessionContext);
                    // The script name that ShowOrPrintReport returns through its out parameter
                    // reaches the view through ViewBag.
                    ViewBag.JavaScript = reportName;

                }
                else if (model.ElecDevType == "E")
                {
                    // A null or whitespace-only address gives the GEN1226 required-field message
                    // with the email label. Otherwise the trimmed address is checked for format.
                    if (model.EmailId == null || model.EmailId.Trim() == "")
                    {
                        errors2.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblEmail));
                    }
                    else
                    {
                        errors2.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId.Trim()));
                        
                    }

                    // The report is built and sent only when the address passed both checks. If
                    // not, the address errors are shown and nothing is generated.
                    if (Constants.AppUtil.extractErrors(errors2) == null)
                    {
                        
                        fileName = _EntGenerateReport.GenerateMiscellaneousFeeReport(model.FromDate.ConvertToDateTime(), model.ToDate.ConvertToDateTime().AddDays(1), serviceLocation, model.UserId, model.FeeType, errors, ref bReturn, webContext.ToSessionContext());

                        EmailVo mail = new EmailVo();
                        mail.Subject = AppResources.lblMiscellaneousFeeReport;
                        string emailBody = EmailTemplateTxt.Template;
                        // errors2 is replaced by the send result here, so whatever it holds after
                        // this call decides what is reported.
                        errors2 = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", new List<string>() { fileName }, mail, model.EmailId, emailBody, "Email",null);
                        _CoreUtil.ShowOrPrintReport(fileName, AppResources.lblMiscellaneousFeeReport, "E", Constants.UtilSettings.AppUrl, out reportName, webContext, null);
                        webContext.FromSessionContextVO(sessionContext);
                        ViewBag.JavaScript = reportName;
                    }
                }
                else if (model.ElecDevType == "P")
                {
                    // Print delivery shows nothing in the browser. The generator's Message is
                    // posted as an AppError created with false.
                    fileName = _EntGenerateReport.GenerateMiscellaneousFeeReport(model.FromDate.ConvertToDateTime(), model.ToDate.ConvertToDateTime().AddDays(1), serviceLocation, model.UserId, model.FeeType, errors, ref bReturn, webContext.ToSessionContext());
                    errors2.addAppError(new AppError(_EntGenerateReport.Message, false));                
                   
                }
                else if (model.ElecDevType == "X") //Excel for MiscellaneousFeeReport
                {
                    // Same inputs as the PDF path, but produced as a spreadsheet through the Excel
                    // generator.
                    fileName = _EntGenerateReport.GenerateMiscellaneousFeeReportInExcel(model.FromDate.ConvertToDateTime(), model.ToDate.ConvertToDateTime().AddDays(1), serviceLocation, model.UserId, model.FeeType,errors, ref bReturn, webContext.ToSessionContext());
                    if (bReturn)
                    {
                        errors2.addAppErrors(_CoreUtil.ShowOrPrintReport(fileName, AppResources.lblMiscellaneousFeeReport, "X", Constants.UtilSettings.AppUrl, out reportName, webContext, null));
                        webContext.FromSessionContextVO(sessionContext);
                    }
                    else
                    {
                        // When generation fails, the display call still runs, so reportName is set
                        // for the view, and GEN1355 is added.
                        _CoreUtil.ShowOrPrintReport(fileName, AppResources.lblMiscellaneousFeeReport, "X", Constants.UtilSettings.AppUrl, out reportName, webContext, null);
                        webContext.FromSessionContextVO(sessionContext);
                        errors2.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                    }
                    ViewBag.JavaScript = reportName;
                    
                }
             }
            // errors2 is merged into the controller's errors field only when it holds errors.
            // Messages alone are passed on separately below.
            if (Constants.AppUtil.extractErrors(errors2) != null)
            {
                errors.addAppErrors(errors2);
            }
            if (Constants.AppUtil.extractMessages(errors) != null ||
                Constants.AppUtil.extractErrors(errors) != null)
            {
                // Messages or errors in the shared list, including any the generator added, are
                // copied into ModelState.
                _CoreUtil.setModelErrors(errors, ModelState);
            }
            if (Constants.AppUtil.extractMessages(errors2) != null)
            {
                // Messages in errors2 that were not merged above, such as the print path's
                // generator message, are also copied into ModelState.
                _CoreUtil.setModelErrors(errors2, ModelState);
            }
            return View(ControllerConstants.DisplayPage._UserRealtimeActivityReport.ToString(), model);
        }


        /// <summary>
        /// Builds the service provider account report for an account number and/or fleet expiry
        /// year in the chosen delivery form, then returns the admin fleet report view.
        /// </summary>
        private ActionResult ServiceProviderAccountReportProceedBtn_Click(AdminReportSearchVM model)
        {
            
            bool bReturn = false;
            string reportName = null;
            AppErrors errors2 = new AppErrors();
            bindDropdownsforElectronicTypeReport(model);
            // At least one of account number and fleet expiry year is needed. When both are null
            // or blank, ENTCLT43 is reported and nothing is generated.
            if ((model.AccountNO == null || StringUtil.isBlank(model.AccountNO.ToString())) && (model.FleetExpYear == null || StringUtil.isBlank(model.FleetExpYear.ToString())))
            {
                errors2.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT43")); 
            }
            else
            {
                // The lookup runs only for a positive account number. Zero or a negative number
                // skips it, so only the fleet year filters the report.
                if ((model.AccountNO != null && model.AccountNO > 0))
                {
                    EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(StringUtil.ConvertToInt(model.AccountNO));
                    // The account must exist and its client type must match ServiceProvider,
                    // ignoring case. Otherwise GEN4230 is raised with the service provider account
                    // label.
                    if (entClientDto == null || !(StringUtil.equalsIgnoreCase(entClientDto.clientType, ClientType.ServiceProvider)))
                    {
                        errors2.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4230", new string[] { AppResources.lblServiceProviderAccount }));
                    }
                }
            }
            if (Constants.AppUtil.extractErrors(errors2) == null)
            {
                _EntGenerateReport.ElectronicDeliveryType = model.ElecDevType;
                _EntGenerateReport.ElectronicDeliveryDetails = model.Printer;
                string fileName = string.Empty;
                SessionContext sessionContext = webContext.ToSessionContext();
                // This branch tests whether the type contains "D", ignoring case, while the "P"
                // and "X" branches need an exact match. Because this test comes first, any type
                // with a D in it takes the PDF path.
                if (StringUtil.containsIgnoreCase(model.ElecDevType,"D"))
                {
                    fileName = _EntGenerateReport.GenerateServiceProviderAccountReport(model.AccountNO.ToString(), model.FleetExpYear.ToString(), errors, ref bReturn, webContext.ToSessionContext());
                    if (bReturn)
                    {
                        errors2.addAppErrors(_CoreUtil.ShowOrPrintReport(fileName, AppResources.lblServiceProviderAccountList + " " + AppResources.lblReport, "D", Constants.UtilSettings.AppUrl, out reportName, webContext, null));
                        webContext.FromSessionContextVO(sessionContext);
                    }
                    else
                    {
                        errors2.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                    }
                    // As in the fee report, the display call runs again after the success or
                    // failure handling, and this call sets the reportName used below.
                    _CoreUtil.ShowOrPrintReport(fileName, AppResources.lblServiceProviderAccountList + " " + AppResources.lblReport, "D", Constants.UtilSettings.AppUrl, out reportName, webContext, null);
                    webContext.FromSessionContextVO(sessionContext);
                    ViewBag.JavaScript = reportName;

                }
                else if (model.ElecDevType == "P")
                {
                    fileName = _EntGenerateReport.GenerateServiceProviderAccountReport(model.AccountNO.ToString(), model.FleetExpYear.ToString(), errors, ref bReturn, webContext.ToSessionContext());
                    // Print delivery only reports the generator's Message, built into an AppError
                    // with false.
                    errors2.addAppError(new AppError(_EntGenerateReport.Message, false));

                }
                else if (model.ElecDevType == "X") //Excel for ServiceProviderAccountReport
                {
                    // Excel variant of the same report, taking the same account and year strings.
                    fileName = _EntGenerateReport.GenerateServiceProviderAccountReportInExcel(model.AccountNO.ToString(), model.FleetExpYear.ToString(), errors, ref bReturn, webContext.ToSessionContext());
                    if (bReturn)
                    {
                        errors2.addAppErrors(_CoreUtil.ShowOrPrintReport(fileName, AppResources.lblServiceProviderAccountList + " " + AppResources.lblReport, "X", Constants.UtilSettings.AppUrl, out reportName, webContext, null));
                        webContext.FromSessionContextVO(sessionContext);
                    }
                    else
                    {
                        _CoreUtil.ShowOrPrintReport(fileName, AppResources.lblServiceProviderAccountList + " " + AppResources.lblReport, "X", Constants.UtilSettings.AppUrl, out reportName, webContext, null);
                        webContext.FromSessionContextVO(sessionContext);
                        errors2.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                    }
                    ViewBag.JavaScript = reportName;

                }
            }
            // Same order of steps as the fee report: errors2 is merged when it holds errors, and
            // then each list's messages and errors go to ModelState.
            if (Constants.AppUtil.extractErrors(errors2) != null)
            {
                errors.addAppErrors(errors2);
            }
            if (Constants.AppUtil.extractMessages(errors) != null ||
                Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
            }
            if (Constants.AppUtil.extractMessages(errors2) != null)
            {
                _CoreUtil.setModelErrors(errors2, ModelState);
            }
            // This handler returns the fleet report view, while the fee report handler returns the
            // real-time activity view.
            return View(ControllerConstants.DisplayPage._AdminFleetReport.ToString(), model);
        }
        #endregion
        #region "View Screen"

        /// <summary>
        /// Gets the type of the report.
        /// </summary>
        /// <param name="incommingFormCollection">The incomming form collection.</param>
        /// <returns></returns>
        [NonAction]
        private ActionResult getReportType(IFormCollection incommingFormCollection)
        {
            // Stays null if the posted button name matches no case, and the method then returns
            // null.
            ActionResult actionResult = null;
            AdminReportSearchVM _AdminReportSearchVM = new AdminReportSearchVM();
            // Binds the posted form values into a new view model. Wait blocks until binding
            // finishes, so the switch below reads bound values.
            this.TryUpdateModelAsync(_AdminReportSearchVM).Wait();

            // On a postback the button name picks the handler. Any other request gets the initial
            // screen from UserActivityReport.
            if (IsPostBack)
            {
                switch (_AdminReportSearchVM.form_button_Name)
                {
                    case Buttons.ReportDropDown:
                        actionResult = HandleDorpDownListForReport(_AdminReportSearchVM);
                        break;
                    case Buttons.UserActivityReport:
                        actionResult = UserActivityReport();
                        break;
                    case Buttons.EXIT:
                        actionResult = Quit();
                        break;
                    case Buttons.PROCEED:
                        actionResult = btnProceedClick(_AdminReportSearchVM);
                        break;

                    case Buttons.btnUserGrid:
                        actionResult = UserGridForReport_Select(_AdminReportSearchVM);
                        break;
                }
            }
            else
            {
                actionResult = UserActivityReport();
            }

            return actionResult;

        }

        #endregion

        #region UserActivity Report

        [NonAction]
        private ActionResult UserActivityReport()
        {
            // Clears posted model state, so the new model is not shown with old values or errors.
            ModelState.Clear();
            AdminReportSearchVM model = new AdminReportSearchVM();
            // Each check is an exact, case-sensitive match on IrpFunction. The first compares with
            // "USER ACTIVITY". When no check matches, the blank model is returned without setup.
            if (webContext.IrpFunction.Equals("User Activity".ToUpper()))
            {
                showHideDetails(model);
                setRequiredProps(model);
                defaultLoad(model);
            }
            if (webContext.IrpFunction.Equals("DEPOSIT FINANCIAL SUMMARY"))
            {
                // Each function starts from a new model, so setup from an earlier match does not
                // carry over.
                model = new AdminReportSearchVM();
                defaultLoadDepositFinancial(model, webContext);
            }
            if (webContext.IrpFunction.Equals("Bank Deposit Control"))
            {
                model = new AdminReportSearchVM();
                // Month and year start at the current date.
                model.Month = DateTime.Now.Month;
                model.Year = DateTime.Now.Year;
                defaultLoadBankDepositControl(model, webContext);
            }
     
            return View(ControllerConstants.DisplayPage._AdminFleetReport.ToString(), model);
        }

        /// <summary>
        /// Defaults the load for the bank deposit control report.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="webContext">The web context.</param>
        private void defaultLoadBankDepositControl(AdminReportSearchVM model, WebSessionContext webContext)
        {
            if (model.ShowHideFieldsDetails == null) model.ShowHideFieldsDetails = new AdminReportSearchVM.ShowHideDetails();
            model.ShowHideFieldsDetails.BankDepositControl = true;
            // Offices are fetched with the "F" argument. Those whose OffType equals "D" are
            // removed, and the rest are sorted by LocId from high to low.
            List<CdLocationDto> cdLocationTypeList = _CdLocationQueryService.getCdLocationDtoList("F");
            cdLocationTypeList.RemoveAll(a => a.OffType.Equals("D"));
            cdLocationTypeList = cdLocationTypeList.OrderByDescending(a => a.LocId).ToList();
            model.ServiceLocationList = Constants.AppUtil.getLocationSelectListItemsWithCode(cdLocationTypeList, false, true, "").ToSelectListItems();
            // With no office chosen, the default is "O", the all-office code used for reports in
            // this file.
            if (model.ServiceLocation == null || StringUtil.isBlank(model.ServiceLocation))
            {
                model.ServiceLocation = "O";
            }

            // Delivery types come from the DELTYPE code table in the user's language. Only keys D,
            // P and E are kept, matched without regard to case.
            Dictionary<string, string> cd_E_Block_dict = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            cd_E_Block_dict = cd_E_Block_dict.Where(a => StringUtil.equalsIgnoreCaseOr(a.Key, "D", "P", "E"))
                                             .ToDictionary(a => a.Key, a => a.Value);

            // Print is offered only when the user's location has a default printer.
            if (StringUtil.isBlank(_ServiceUtil.DefaultPrinters(webContext.LocId)))
            {
                cd_E_Block_dict.Remove("P");
            }
            // The list is built from the filtered dictionary, with "PDF" passed as the third
            // argument.
            model.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(cd_E_Block_dict, false, "PDF").ToSelectListItems();

            List<string> requiredPropAttributes = new List<string>();
            requiredPropAttributes.Add(nameof(model.Month));
            requiredPropAttributes.Add(nameof(model.Year));

            // Month and year are marked as required fields for this report.
            model.setRequiredProps(requiredPropAttributes);
        }

        /// <summary>
        /// Defaults the load.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="webContext">The web context.</param>
        private void defaultLoadDepositFinancial(AdminReportSearchVM model, WebSessionContext webContext)
        {
            if (model.ShowHideFieldsDetails == null) model.ShowHideFieldsDetails = new AdminReportSearchVM.ShowHideDetails();
            model.ShowHideFieldsDetails.DepositFinancialSummary= true;
            // Uses the same office filter as the bank deposit setup, but keeps the order from the
            // query service.
            List<CdLocationDto> cdLocationTypeList = _CdLocationQueryService.getCdLocationDtoList("F");
            cdLocationTypeList.RemoveAll(a => a.OffType.Equals("D"));
            model.ServiceLocationList = Constants.AppUtil.getLocationSelectListItemsWithCode(cdLocationTypeList, false, true, "").ToSelectListItems();
            if (model.ServiceLocation == null || StringUtil.isBlank(model.ServiceLocation))
            {
                // Unlike the bank deposit report, a missing office defaults to the user's own
                // location, not all offices.
                model.ServiceLocation = webContext.LocId;
            }
        

            Dictionary<string, string> cd_E_Block_dict = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            cd_E_Block_dict = cd_E_Block_dict.Where(a => StringUtil.equalsIgnoreCaseOr(a.Key, "D", "P", "E"))
                                             .ToDictionary(a => a.Key, a => a.Value);
          
            // With no default printer at the user's location, both print and email are removed, so
            // only D can remain.
            if (StringUtil.isBlank(_ServiceUtil.DefaultPrinters(webContext.LocId)))
            {
                cd_E_Block_dict.Remove("P");
                cd_E_Block_dict.Remove("E");
            }
           model.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(cd_E_Block_dict, false, "PDF").ToSelectListItems();
            
            List<string> requiredPropAttributes = new List<string>();
            requiredPropAttributes.Add(nameof(model.FromDate));
            requiredPropAttributes.Add(nameof(model.ToDate));
            
            // From date and to date are the required fields for this summary.
            model.setRequiredProps(requiredPropAttributes);
        }

        #endregion
    }
}
