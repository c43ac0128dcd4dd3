/*
 * Prepares, checks and shows two admin report search screens, one for escrow reports and one for
 * fee code distribution. For escrow, the loader runs showHideDetailsForEscrow, then
 * setRequiredFieldsForEscrowReport, then bindEscrowSearchLoad. The first marks which report type
 * is shown, the second reads those flags to set required and disabled fields, and the third fills
 * every drop-down and renders the view. ValidateEscrowReportPage adds its date, account, email and
 * printer checks to the controller's shared errors collection. Fee code distribution has its own
 * dispatcher, which routes a posted button to page load or proceed; both rebind the lists and
 * reset the required fields before rendering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Unity;
using Serilog;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using System.Linq.Expressions;
using Utility.Core.Models;
using Utility.Core.Interface;
using EntServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc.Rendering;
using GenServiceLayer.Standard.Service.IQuery;
using System.Transactions;
using Utility.Core.Models.Admin;
using Utility.Core.Extensions;
using Microsoft.AspNetCore.Http;

using Utility.Core.Util;









using Microsoft.AspNetCore.Http.Extensions;


using Utility.Standard.Vo;

namespace EntMvc.Core.Controllers
{
    public partial class AdminReportController : BaseController
    { 
          private ActionResult EscrowreportSearchLoad(AdminReportSearchVM model)
        {
            // Clearing ModelState first makes the view render from the fresh model's values
            // instead of echoing posted values.
            ModelState.Clear();
            // The incoming model is thrown away, so nothing posted survives a plain load; the new
            // instance's ReportType drives the switch in showHideDetailsForEscrow, and a null one
            // falls to the default case, marking AVR.
            model = new AdminReportSearchVM();              
            // This must run before setRequiredFieldsForEscrowReport, which reads
            // ShowHideFieldsDetails and would fail on a null one.
            showHideDetailsForEscrow(model);
            setRequiredFieldsForEscrowReport(model);
            return bindEscrowSearchLoad(model);
        }


        /// <summary>
        /// Fills the model's drop-down lists in place and returns the search view; callers may
        /// ignore the result and still rely on the filled lists.
        /// </summary>
        private ActionResult bindEscrowSearchLoad(AdminReportSearchVM model)
        {

            // Only the D, E, P and X delivery codes are kept, whatever else the code table holds.
            var elecDevTypeList = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            elecDevTypeList = elecDevTypeList.Where(a => Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(a.Key, "D",
                                                        "E", "P", "X")).ToDictionary(a => a.Key, a => a.Value);

            // The printer option is dropped when the current location has no default printer, so a
            // user cannot pick a delivery the location cannot serve.
            if (Utility.Standard.Util.StringUtil.isBlank(_ServiceUtil.DefaultPrinters(webContext.LocId)))
            { elecDevTypeList.Remove("P"); }
            // Captured before the null-to-AVR default further down, so the PDR test below sees the
            // report type as it arrived.
            string reportType = model.ReportType;


            // The delivery list is built with D as its default choice.
            model.ElecDevTypeList = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(elecDevTypeList, false,
                                                                                                                        "D").ToSelectListItems();


            
            
             // Builds a fallback supplement list keyed by pay type, used only when the escrow
             // supplement list below ends up empty.
             var supData = _PaymentQueryService.getPayTypeDescForPrepaid(webContext.ToSessionContext());
            Dictionary<string, string> personHashList = new Dictionary<string, string>();
            // With null or empty data the dictionary stays empty, not even holding ALL.
            if (((supData != null) && (supData.Count > 0)))
            {
                personHashList.Add("ALL", "ALL");
                for (int loopCounter = 0; (loopCounter < supData.Count); loopCounter++)
                {
                    // English users see PayTypeDesc and every other language sees PayTypeDescF,
                    // each followed by a dash and the currency, for example "Prepaid-USD".
                    if ((webContext.UserLanguagePref == "E"))
                    { personHashList.Add(supData[loopCounter].PayType, ((supData[loopCounter].PayTypeDesc + "-") + supData[loopCounter].CurrencyType)); }
                    else
                    { personHashList.Add(supData[loopCounter].PayType, ((supData[loopCounter].PayTypeDescF + "-") + supData[loopCounter].CurrencyType)); }
                }
            }

           


            // The report type picker offers DSR, DTR and PDR, with DSR preselected.
            var reportTypelist = new Dictionary<string, string>();
            reportTypelist.Add("DSR", AppResources.hdrDailySummaryReport);
            reportTypelist.Add("DTR", AppResources.lblDetailReport);
            reportTypelist.Add("PDR", AppResources.lblPrepaidDepositReport);
            model.ReportTypelist = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(reportTypelist, false, "DSR").ToSelectListItems();

            
            var supList = new List<ListItemVo>();
            // Keeps only pay types whose value matches an entry of Constants.EscrowPayTypes,
            // ignoring case.
            var supListpredata1 = _PaymentQueryService.getPayTypeDescForPrepaidList(webContext.ToSessionContext());
            supListpredata1 = supListpredata1.Where(x => Constants.EscrowPayTypes.Any(a => StringUtil.equalsIgnoreCase(a, x.Value))).ToList();

            supList = supListpredata1;

        
            var supplementTypeList = new Dictionary<string, string>();
            supplementTypeList.Add(AppResources.lblAll.ToUpper(), "ALL");

            var supList2 = new List<ListItemVo>();
            var supList3 = new List<ListItemVo>();

            // When the OO feature flag is "N", the CIOPR and CIOSC pay types are removed before
            // grouping.
            string isOOAvailableFlag = Utility.Standard.Util.Constants.UtilSettings.IsOOAvailable;
            if (StringUtil.equalsIgnoreCase(isOOAvailableFlag, "N"))
            {
                supListpredata1 = supListpredata1.Where(a => !StringUtil.equalsIgnoreCaseOr(a.Value, "CIOPR", "CIOSC")).ToList();
            }

            // Each pass computes the same two filters, so the result equals a single pass; an
            // empty list skips the loop and leaves both groups empty.
            for (int itemcount = 0; itemcount < supListpredata1.Count; itemcount++)
            {
                // Grouping is by display text: items whose text contains the prepaid label go in
                // one group and stored credit items in the other, and an item matching both lands
                // in both.
                supList2 = supListpredata1.Where(x => x.Text.Contains(AppResources.lblPrePaid)).ToList();
                supList3 = supListpredata1.Where(x => x.Text.Contains(AppResources.lblStoredCredit)).ToList();
            }



            // Prepaid items come first, then stored credit, and ALL is put at the top only when at
            // least one item exists.
            supList2.AddRange(supList3);
            if (supList2.Count != 0)
                supList2.Insert(0, new ListItemVo(AppResources.lblAll, "ALL"));

            // PDR gets its own delivery and supplement options; every other report type takes the
            // else branch.
            if (reportType == ("PDR"))
            {
                // Excel is inserted at position 2, which needs at least two items already in the
                // list, or List.Insert throws.
                model.ElecDevTypeList.Insert(2, new SelectListItem
                {
                    Text = "X" + " - " + "EXCEL",
                    Value = "X"
                });

                // For PDR the supplement choices come from the PREPAIDTYPE code table, with an ALL
                // entry added on top and selected.
                var preapidTypeList = _CodeTableQueryService.getAllCodeTable("PREPAIDTYPE", webContext.UserLanguagePref);
                model.SupplementTypeList = Constants.AppUtil.getSelectListItemsWithCode(preapidTypeList, false, "").ToSelectListItems();

                model.SupplementTypeList.Insert(0, new SelectListItem { Text = AppResources.lblAll, Value = "ALL", Selected = true });
            }
            else
            {
                // Non-PDR reports get a CSV delivery option put at the head of the list.
                model.ElecDevTypeList.Insert(0, new SelectListItem
                {
                    Text = "C" + " - " + "CSV",
                    Value = "C"
                });
                List<SelectListItemVo> supListItem = new List<SelectListItemVo>();

                foreach (ListItemVo item in supList2)
                {
                    SelectListItemVo obj1 = new SelectListItemVo();
                    obj1.Text = item.Text;
                    // Values are trimmed so padded codes from the source still match on post-back.
                    obj1.Value = item.Value.Trim();

                    // This compares the text with the literal "ALL", so the ALL item added above
                    // is preselected only when the lblAll resource text is exactly "ALL".
                    if ("ALL" == item.Text)
                        obj1.Selected = true;

                    supListItem.Add(obj1);
                }

                model.SupplementTypeList = supListItem.ToSelectListItems();

                // A missing report type becomes AVR on the model for the view, while the earlier
                // PDR test already ran on the captured value.
                if (model.ReportType == null)
                {
                    model.ReportType = "AVR";
                }
                // Falls back to the pay type dictionary, without codes, with ALL as default; if
                // that dictionary is empty too, the list stays empty.
                if (model.SupplementTypeList.Count == 0)
                {
                    model.SupplementTypeList = Constants.AppUtil.getSelectListItemsWithOutCode(personHashList, false, "ALL").ToSelectListItems();
                }

            }


            ControllerConstants.DisplayPage viewName = ControllerConstants.DisplayPage.AdminReportSearch;
            return View(viewName.ToString(), model);
        }

        /// <summary>
        /// Adds every failed check to the controller's errors collection and returns it, so an
        /// empty result means the page passed.
        /// </summary>
        public AppErrors ValidateEscrowReportPage(AdminReportSearchVM model)
        {
            logger.debug("Entering in AdminReportController.ValidateEscrowReportPage()");

            // A null nullable date prints as an empty string, so every check in this block is
            // skipped when no from date was entered.
            if (StringUtil.isNotBlank(model.FromDate.ToString().Trim()))
            {
                // Format is checked through a round trip: converted to a date, printed, then
                // tested against the expected date format.
                if (!StringUtil.isDateInFormat(StringUtil.DateToString(StringUtil.ConvertToDateTime(model.FromDate))))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ADMREP05,
                        new string[] { AppResources.lblFromDate, Constants.DateFormat.ToUpper() }));

                }
                // The future-date check only runs when the date's default text form is in the
                // expected format, and it compares against the current time, not just today.
                if (StringUtil.isDateInFormat(model.FromDate.ToString().Trim()))
                {
                    if (StringUtil.ConvertToDateTime(model.FromDate) > DateTime.Now)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER37", new string[] { AppResources.lblFromDate }));
                    }
                }
            }
            #region Todate Error Code
            if (StringUtil.isNotBlank(model.ToDate.ToString().Trim()))
            {
                if (!StringUtil.isDateInFormat(StringUtil.DateToString((StringUtil.ConvertToDateTime(model.ToDate)))))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ADMREP05, new string[] { AppResources.lblToDate, Constants.DateFormat.ToUpper() }));
                }
                // The to date is compared with today at midnight, so today passes and tomorrow
                // raises ENTPAY26.
                if (StringUtil.ConvertToDateTime(model.ToDate) > StringUtil.ConvertToDateTime((DateTime?)DateTime.Today))
                {  
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY26", new string[] { AppResources.lblToDate }));
                }
            }

            #endregion

            if (StringUtil.isNotBlankAll(model.ToDate.ToString().Trim(), model.FromDate.ToString().Trim()))
            {
                // Both dates go through their string form before the compare, so the order check
                // uses the same conversion as the format checks; a from date after the to date
                // raises ENTUSER11.
                if (StringUtil.ConvertToDateTime(StringUtil.DateTimeToString(model.FromDate.Value)).CompareTo(StringUtil.ConvertToDateTime(StringUtil.DateTimeToString(model.ToDate.Value))) > 0)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.UtilSettings.ErrorMessages("ENTUSER11")));

                }
            }
            // Any positive account number must belong to a known client, and an unknown number
            // raises GEN1199.
            if (model.AccountNO > 0)              
            {
                EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(StringUtil.ConvertToInt(model.AccountNO));
                if (entClientDto == null)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1199));
                }
            }
            // External users may only name their own account, meaning the service provider number
            // or their account number, compared as text.
            if ((model.AccountNO > 0) && webContext.IsInternal != true)
            {
                if (StringUtil.equalsIgnoreCaseOr(model.AccountNO.ToString(), (webContext.SrvcProviderCan).ToString(), (webContext.AccountNumber).ToString()) != true)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.UtilSettings.ErrorMessages("ENTCLT81")));
                }
            }
            // This test passes only when AccountNO prints as an empty string, and then external
            // users get GEN1075.
            if (StringUtil.equalsIgnoreCase(model.AccountNO.ToString(), string.Empty) && !webContext.IsInternal)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1075));
            }
            // Email delivery needs an address: a missing one raises IRPPAY01, and a present one is
            // passed on to the shared email format check.
            if (model.ElecDevType == "E")
            {
                if (model.ElecDevType != null && (model.EmailId == "" || model.EmailId == null))
                {
                    errors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPPAY01));
                }
                else if (model.EmailId == "" || model.EmailId == null)
                {
                    errors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPPAY01));
                }
                else
                {
                    errors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId));
                }

            }
            // Printer delivery needs a chosen printer.
            if (model.ElecDevType == "P")
            {
                if (StringUtil.isBlank(model.Printer))
                {
                    errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPPAY67)));
                }
            }


            logger.debug("Exiting in AdminReportController.ValidateEscrowReportPage()");
            return errors;
        }

        /// <summary>
        /// Only ever sets one flag to true and never clears the others, so flags already on a
        /// posted model stay set; null or unknown report types are treated as AVR.
        /// </summary>
        void showHideDetailsForEscrow(AdminReportSearchVM model)
        {
            string reportTyp = model.ReportType;
            if (model.ShowHideFieldsDetails == null) model.ShowHideFieldsDetails = new AdminReportSearchVM.ShowHideDetails();

            switch (reportTyp)
            {
                case "DSR":
                    model.ShowHideFieldsDetails.DSR = true;
                    break;
                case "DTR":
                    model.ShowHideFieldsDetails.DTR = true;
                    break;
                case "UPR":
                    model.ShowHideFieldsDetails.UPR = true;
                    break;
                case "AVR":
                    model.ShowHideFieldsDetails.AVR = true;
                    break;
                case "PDR":
                    model.ShowHideFieldsDetails.PDR = true;
                    break;
                default:
                    model.ShowHideFieldsDetails.AVR = true;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the escrow page after a drop-down change while keeping the posted model, unlike
        /// the plain load, which starts from a new one.
        /// </summary>
        [NonAction()]
        private ActionResult HandleDorpDownListForEscrowReport(AdminReportSearchVM model)
        {
            ModelState.Clear();         
            showHideDetailsForEscrow(model);
            setRequiredFieldsForEscrowReport(model);
            // The returned view is ignored; the call is made for the lists it fills on the model.
            bindEscrowSearchLoad(model);
            if (model.ReportType != "UPR")
            {
                // The supplement choice goes back to ALL for every report type except UPR, and
                // both dates are cleared so the user picks them again.
                model.SupplementType = "ALL";
            }
            model.ToDate = null;
            model.FromDate = null;
            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.AdminReportSearch.ToString(), model);
        }

 

        /// <summary>
        /// Rebuilds the required and disabled field lists from scratch and expects
        /// ShowHideFieldsDetails to be filled already.
        /// </summary>
        [NonAction()]
        void setRequiredFieldsForEscrowReport(AdminReportSearchVM model)
        {
            List<string> props = new List<string>();

            // Clearing first stops required fields left over from an earlier setup, such as the
            // fee code page, from staying active.
            model.RequiredProps = null; 
            props.Add((nameof(model.FromDate)).ToString());
            props.Add((nameof(model.ToDate)).ToString());
            props.Add((nameof(model.CurrentDate)).ToString());

            
            List<string> disableFields = new List<string>();
            // Account number is required only for internal users on the DTR report.
            if (model.ShowHideFieldsDetails.DTR && webContext.IsInternal)
            {                 
                props.Add((nameof(model.AccountNO)).ToString());
            }
            
          
               
            model.setRequiredProps(props);

            // External users cannot edit the account number; it is forced to their service
            // provider number when positive, else to their own account number.
            if (!webContext.IsInternal)
            {
                
                disableFields.Add(_HtmlHelperAdminReportSearchVM.cNameFor(m => m.AccountNO).ToString());
                model.AccountNO = (webContext.SrvcProviderCan > 0 ? webContext.SrvcProviderCan : webContext.AccountNumber);
            }
            // DSR and AVR lock the current date field and set it to today.
            if (model.ShowHideFieldsDetails.DSR || model.ShowHideFieldsDetails.AVR)
            {
                disableFields.Add((nameof(model.CurrentDate)).ToString());
                model.CurrentDate = Utility.Standard.Util.StringUtil.DateTimeToString(DateTime.Today.Date);
            }

           
            model.setDisableProp(disableFields);
            
            
        }

        /// <summary>
        /// Dispatches the fee code distribution page: a first request loads it, and a post-back
        /// binds the form and acts on the pressed button.
        /// </summary>
        private ActionResult HandleFeeCodeDistribution(IFormCollection incommingFormCollection)
        {
            AdminReportSearchVM model = new AdminReportSearchVM();
            ActionResult retVal = null;

  

            if (IsPostBack)
            {
                // Form binding is waited on synchronously before the button name is read, because
                // the switch depends on the bound value.
                TryUpdateModelAsync(model).Wait();
                 // Cancel and any unlisted button leave retVal null, so the action returns null;
                 // Quit returns at once.
                 switch (model.form_button_Name)
                {
                    case Buttons.Proceed:
                        retVal = this.FeeCodeDistributionSearchProceedBtn_Click(model);
                        break;
                    case Buttons.Quit:
                        return Quit();
                    case Buttons.Fill:
                        // Fill throws away the bound values and reloads the page as if new.
                        model = new AdminReportSearchVM();
                        retVal = FeeCodeDistributionPageLoad(model);
                        break;
                    case Buttons.Select:
                        retVal = FeeCodeDistributionGridSelectbtn_Click(model);
                        break;
                    case Buttons.Cancel:
                        break;
                }
            }
            else
            {
                retVal = this.FeeCodeDistributionPageLoad(model);
            }
             
            return retVal;
        }


        /// <summary>
        /// Order matters only in that both helpers write to the model before the view is rendered.
        /// </summary>
        private ActionResult FeeCodeDistributionPageLoad(AdminReportSearchVM model)
        {
            ModelState.Clear();

          
            setRequiredPropsForfeeCodeDistribution(model);
            bindElecDeliveryTypeForfeeCodeDistribution(model);
            return View(ControllerConstants.DisplayPage.FeeCodeDistribution.ToString(), model);
        }
        /// <summary>
        /// Which delivery types appear depends on the current function: fee code distribution gets
        /// D, P and E, closed payment batch gets D, P, X and E, and any other function gets the
        /// whole DELTYPE table.
        /// </summary>
        private void bindElecDeliveryTypeForfeeCodeDistribution(AdminReportSearchVM model)
        {

            var electraonicDelverytype = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "FEE_CODE_DISTRIBUTION"))
                electraonicDelverytype = electraonicDelverytype.Where(a => StringUtil.equalsIgnoreCaseOr(a.Key, "D", "P", "E")).ToDictionary(a => a.Key, a => a.Value);
            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CLOSED_PAYMENT_BATCH"))
                electraonicDelverytype = electraonicDelverytype.Where(a => StringUtil.equalsIgnoreCaseOr(a.Key, "D", "P", "X",
                                                           "E")).ToDictionary(a => a.Key, a => a.Value);
            //如果打印机不存在打印机类型不显示
            if (StringUtil.isBlank(_ServiceUtil.DefaultPrinters(webContext.LocId)))
            { electraonicDelverytype.Remove("P"); }
            // D is the default delivery; the P entry is gone by now if the location has no default
            // printer.
            model.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(electraonicDelverytype, false, "D").ToSelectListItems();
            // Report types come from the FEECODE code table, with no default selection.
            var reportTypelist = _CodeTableQueryService.getAllCodeTable("FEECODE", webContext.UserLanguagePref);
            var reportTypelistdata = Constants.AppUtil.getSelectListItemsWithCode(reportTypelist, false, "").ToSelectListItems();
            model.ReportTypelist = reportTypelistdata;
        }

        /// <summary>
        /// Deposit date is the only required field, and the previous list is cleared first.
        /// </summary>
        void setRequiredPropsForfeeCodeDistribution(AdminReportSearchVM model)
        {
            List<string> props = new List<string>();

            model.RequiredProps = null;
            props.Add((nameof(model.DepositDate)).ToString());
            
            model.setRequiredProps(props);
           

        }
          
        /// <summary>
        /// Lists are rebound before validation because they are not rebuilt from the posted form.
        /// </summary>
        private ActionResult FeeCodeDistributionSearchProceedBtn_Click(AdminReportSearchVM model)
        {
            ModelState.Clear();
            setRequiredPropsForfeeCodeDistribution(model);
            bindElecDeliveryTypeForfeeCodeDistribution(model);

            AppErrors appError = ValidateFeeCodeDitributionPage(model);

            // A null result from extractErrors means no errors and turns on the result grid;
            // otherwise errors go into ModelState, which was cleared above, so only these errors
            // show.
            if (Constants.AppUtil.extractErrors(appError) == null)
                model.isDisplayGrid = true;
            else
                _CoreUtil.setModelErrors(appError, ModelState);

            return View(ControllerConstants.DisplayPage.FeeCodeDistribution.ToString(), model);

        }

    }
}
