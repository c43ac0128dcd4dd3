/*
 * Validates the ledger report's date range and delivery details, and routes escrow report page
 * requests. validateLedgerReport does not return a result; it appends every problem it finds to
 * the AppErrors passed in. HandleEscrowReportPage builds a fresh AdminReportSearchVM on each
 * request. On postback it binds the posted values into it and picks a handler by the name of the
 * button that was pressed; otherwise it shows the initial search load.
 */
#region Imports

using System;
using Utility.Core.Util;
using Microsoft.AspNetCore.Mvc;
using Utility.Standard.Resources;
using static Utility.Standard.Util.Constants;
using Utility.Core.Models.Admin;
using Utility.Standard.Interface;
using Microsoft.AspNetCore.Http;
using Utility.Standard.Util;
using Utility.Core.Models;

#endregion

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// This class handles all the functionalities on the AdminReports page
    /// </summary>
    public partial class AdminReportController : BaseController
    {
        /// <summary>
        /// This method validates the search ledger report date range
        /// </summary>
        void validateLedgerReport(AppErrors appErrors, LedgerReportVM model)
        {
            // The checks depend on the current function: under "ENT_LEDGER" (compared without
            // case) they follow PaymentDateOption, while any other function always checks both
            // FromDate and ToDate.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "ENT_LEDGER"))
            {
                if (model.PaymentDateOption != null && StringUtil.equalsIgnoreCase(model.PaymentDateOption, "PAYMENT_DATE"))
                {
                    appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblPaymentFromDate, model.FromDate));
                    appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblToDate, model.ToDate));
                    // extractErrors looks at the whole collection, so any earlier error, including
                    // one already in appErrors before this call, skips the order check, and
                    // ConvertToDateTime only ever sees dates that passed validation.
                    if (Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        // A positive Compare means the from date is later than the to date, for
                        // example from the 15th to the 1st, which adds IRPREP19 naming both
                        // labels.
                        if ((System.DateTime.Compare(StringUtil.ConvertToDateTime(model.FromDate), StringUtil.ConvertToDateTime(model.ToDate)) > 0))
                        {
                            appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPREP19), AppResources.lblPaymentFromDate, AppResources.lblToDate)));
                        }
                    }
                }
                else
                {
                    // DEPOSIT_DATE validates only PaymentDate, passing an empty string when it has
                    // no value; a null or any other option adds no date errors.
                    if (model.PaymentDateOption != null && StringUtil.equalsIgnoreCase(model.PaymentDateOption, "DEPOSIT_DATE")){
                        
                    appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblDepoDate, model.PaymentDate.HasValue ? StringUtil.DateToString(model.PaymentDate.Value) : string.Empty));

                    }

                }
                
            }
            else
            {
                appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblPaymentFromDate, model.FromDate));
                appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblToDate, model.ToDate));
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    // This is the same order check as above, but each value is first converted
                    // with ToString before it is parsed.
                    if ((System.DateTime.Compare(StringUtil.ConvertToDateTime(model.FromDate.ToString()), StringUtil.ConvertToDateTime(model.ToDate.ToString())) > 0))
                    {
                        appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPREP19), AppResources.lblPaymentFromDate, AppResources.lblToDate)));
                    }
                }

            }

            // The delivery checks run after the date checks in every branch: "P" needs a printer
            // name that is not blank after trimming, "E" needs an email, and any other value, or
            // null, is not checked.
            if (model.ElecDelType != null && model.ElecDelType.Equals("P"))
            {
                if (model.PrinterName == null || model.PrinterName.Trim().Equals(string.Empty))
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY67)));
                }
            }
            else if (model.ElecDelType != null && model.ElecDelType.Equals("E"))
            {
                // Only null or exactly empty counts as missing here; an email made of spaces goes
                // on to ValidateEmailId.
                if (model.EmailId == null || (model.EmailId != null && model.EmailId == ""))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT232"));
                }
                else
                {
                    appErrors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId));
                }
            }
        }


        #region Search Escrow Report

        /// <summary>
        /// Handles page load event of Escrow Report Page
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        private ActionResult HandleEscrowReportPage(IFormCollection incommingFormCollection)
        {
            AdminReportSearchVM mdl = new AdminReportSearchVM();
            ActionResult aR = null;

            if (IsPostBack)
            {
                // Wait blocks until the posted form values are bound into mdl, which must happen
                // before form_button_Name is read.
                this.TryUpdateModelAsync(mdl).Wait();

                switch (mdl.form_button_Name)
                {
                    case Buttons.FORM_BUTTON_ESCROW_PAYMENTS_ESCROW_REPORT_DDL_ACCOUNT_NAME:
                        {
                            aR = HandleDorpDownListForEscrowReport(mdl);
                            break;
                        }

                    case Buttons.FORM_BUTTON_ESCROW_PAYMENTS_ESCROW_REPORT_SLB_PROCEED:
                        {
                            aR = EscrowReportSearchProceedBtn_Click(mdl);
                            break;
                        }

                        // Quit
                        case Buttons.FORM_BUTTON_ESCROW_PAYMENTS_ESCROW_REPORT_QUIT:
                        {
                            // Quit leaves the method at once and skips the shared return below.
                            return Quit(); 
                        }

                        // Reset
                        case Buttons.FORM_BUTTON_ESCROW_PAYMENTS_ESCROW_REPORT_RESET:
                        {
                            // Reset throws away the bound values and reloads the page just as it
                            // looks on first load.
                            mdl = new AdminReportSearchVM();
                            aR = EscrowreportSearchLoad(mdl);
                            break;
                        }

                        // Help
                        case Buttons.FORM_BUTTON_ESCROW_PAYMENTS_ESCROW_REPORT_CLB_HELP:
                        {
                            // Help, like any button name not listed, leaves aR null, so null is
                            // returned.
                            break;
                        }

                }
            }
             
            else
            {
                aR = EscrowreportSearchLoad(mdl);
            }

            return aR;
        }
        #endregion
    }
}
