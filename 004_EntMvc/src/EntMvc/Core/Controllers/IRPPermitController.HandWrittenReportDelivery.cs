/*
 * Sends a handwritten permit report file by email or fax, and picks the delivery destination from
 * a permit's delivery code. email passes the one file path to the correspondence service and
 * writes the result into the class-level appErrors field before returning it. fax returns a fresh
 * AppErrors holding one message in either outcome.
 */
using GenServiceLayer.Standard.Service.ICommand;
using Newtonsoft.Json;
using System;
using System.Web;
using Utility.Core.Models.Permit;
using Utility.Core.MVC;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntMvc.Core.Controllers
{
    public partial class IRPPermitController : BaseController
    {
        private AppErrors email(string path, HandWrittenPermitReportVM model)
        {
            string _Subject = String.Empty;
            EmailVo emailVo = new EmailVo();
            emailVo.Subject = Utility.Standard.Resources.AppResources.lblHandwrittenPermitReportEmailSubject;
            string body = Utility.Standard.Util.Constants.EmailTemplateTxt.Template;

            // Both the recipient and the attachment path go in as a one-item list. EmailId is
            // trimmed, so a null address throws before the service is called.
            appErrors = _CorrespondenceCommandService.sendEmailForAllApp(this.webContext.ToSessionContext(), "ENT", new
             System.Collections.Generic.List<string> {
                        path
             },
                                                                                emailVo,
                                                                                model.EmailId.Trim(),
                                                                                body,
                                                                                "Email",
                                                                                null);
            return appErrors;
        }

        private AppErrors fax(string path, HandWrittenPermitReportVM model)
        {
            AppErrors appErrors = new AppErrors();
            Boolean status = false;
            // If the path is blank, the fax sender is never called, status stays false and the
            // failure message is reported.
            if (path.Trim().Length > 0)
            {
                status = FaxSender.doFax(model.FaxNo, path);
            }
            // Both branches add a message, so callers must read its code (GEN1261 for success,
            // GEN1262 for failure) rather than check whether AppErrors is empty.
            if (status)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                                                                        Constants.ErrorMessages.GEN1261,
                                                                        new string[] {
                                                                                   Utility.Standard.Resources.
                                                                                   AppResources.lblReprintSearch,
                                                                                   model.FaxNo                                       }));
            }
            else
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                                                                       Constants.ErrorMessages.GEN1262,
                                                                       new string[] {
                                                                                  Utility.Standard.Resources.AppResources.lblReprintSearch }));
            }
            return appErrors;
        }
        /// <summary>
        /// Maps the EDC code after trimming: "P" and "D" give an empty string, "E" gives the email,
        /// "F" gives the fax number, and any other code also gives an empty string. A null EDC
        /// throws.
        /// </summary>
        private string getDeliveryDetails(PermitDetailsVM model)
        {
            string DeliveryDetails = "";
            if (model.EDC.Trim() == "P")
            {
                DeliveryDetails = "";
            }
            else if (model.EDC.Trim() == "E")
            {
                DeliveryDetails = model.Email;
            }
            else if (model.EDC.Trim() == "F")
            {
                // Separators are removed, so "555-123_4567" becomes "5551234567".
                DeliveryDetails = model.Fax.Replace("-", "").Replace("_", "").Trim();
            }
            else if (model.EDC.Trim() == "D")
            {
                DeliveryDetails = "";
            }
            return DeliveryDetails;
        }
    }
}
