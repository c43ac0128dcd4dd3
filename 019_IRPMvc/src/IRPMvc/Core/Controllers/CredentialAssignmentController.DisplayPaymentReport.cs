/*
 * Shows or prints a pending report for the credential assignment page, and builds a supplement
 * view model from the page model. DisplayPaymentReport reads values left in webContext, clears
 * each one it uses, and asks _CoreUtil.ShowOrPrintReport for a script that it stores in ViewBag.
 * Any errors from that call are returned in an AppErrors set. CopySupplementVMData reuses an
 * existing SupplementVM or fills a new one from the model's fields.
 */
using System;
using System.Collections.Generic;
using Utility.Core.Models;
using Utility.Core.Models.CredentialAssignment;
using Utility.Standard.Util;

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// Controller CredentialAssignmentController
    /// </summary>
    public partial class CredentialAssignmentController : BaseController
    {
        /// <summary>
        /// method to Display Payment Report
        /// </summary>
        private AppErrors DisplayPaymentReport()
        {
            logger.info("Entering CredentialAssignment.DisplayPaymentReport");
            AppErrors appErrors = new AppErrors();
            // If no display mode is stored, nothing below runs and an empty AppErrors is returned.
            string pageName = webContext.DisplayPageInCredential;
            if (StringUtil.isNotBlank(pageName))
            {
                string rptTitle = webContext.ReportTitle;
                List<String> reports = webContext.Reports;
                // A null or empty title becomes "" for the call below. A non-empty title is kept
                // locally and cleared in webContext, so it is used only once.
                if (StringUtil.isEmpty(rptTitle) || rptTitle==null)
                {
                    rptTitle = "";
                }
                else
                {
                    webContext.ReportTitle = "";
                }
                String rptName = webContext.ReportPath;
                // The path is handled the same way, which also makes rptName non-null before Trim
                // on the next condition.
                if (rptName==null)
                {
                    rptName = "";
                }
                else
                {
                    webContext.ReportPath = "";
                }
                var responseString = "";
                // Mode "D" needs a non-blank path or at least one listed report. For example, path
                // "  " with a null list calls nothing. Mode "P" has no such check, and any other
                // mode skips both branches.
                if (pageName == "D" && (rptName.Trim()!= "" || (reports != null && reports.Count > 0)))
                {
                    appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(rptName, rptTitle, "D", Constants.UtilSettings.AppUrl, out responseString, webContext));
                    ViewBag.ReportPopupScript = responseString;
                }
                else if (pageName == "P")
                {
                    appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(rptName, rptTitle, "P", "", out responseString, webContext));
                    ViewBag.ReportPopupScript = responseString.Replace("General/ProcessRequest/DisplayPage", string.Empty);
                }
                // Both context values are cleared whichever branch ran.
                webContext.DisplayPageInCredential = "";
                webContext.CurrentData2 = "";
            }

            logger.info("Exiting CredentialAssignment.DisplayPaymentReport");
            return appErrors;
        }
        /// <summary>
        /// CopySupplementVMData from model
        /// </summary>
        public static SupplementVM CopySupplementVMData(CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.CopySupplementVMData");
            // An existing supplementVM is returned as it is, and none of the fields below are
            // applied to it.
            if (model.supplementVM!=null)
            {
                return model.supplementVM;
            }
            SupplementVM supplementVM = new SupplementVM();
            supplementVM.AccountNO = StringUtil.ConvertToInt(model.AccountNo);
            supplementVM.FleetNo = StringUtil.ConvertToShort(model.FleetNo);
            supplementVM.FleetExpiryMonth = StringUtil.ConvertToShort(model.FlExpMn);
            supplementVM.FleetExpiryYear = StringUtil.ConvertToShort(model.FlExpYr);
            supplementVM.SupplementNo = StringUtil.ConvertToShort(model.SuppNo);
            supplementVM.Tin = StringUtil.ConvertToInt(model.RINE10);
            supplementVM.USDOTNo = StringUtil.ConvertToInt(model.USDOT);

            supplementVM.DBA = model.DbaName;
            supplementVM.FleetType = model.FleetType;
            supplementVM.SupplementEffDate = model.SuppEffDate;
            supplementVM.SupplementDesc = model.SuppDesc;
            supplementVM.RegistrantName = model.LegalName;
            // The module name is fixed and is not taken from the model.
            supplementVM.ModulesName = "VEHICLE";
            logger.info("Exiting CredentialAssignment.CopySupplementVMData");
            return supplementVM;
        }

    }
}
