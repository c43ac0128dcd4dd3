/*
 * Helpers for payment collection. One derives a program code from the first invoice's program area
 * and the pay type, one merges permit error lists, and one picks the page to redirect to after
 * payment from the invoices' program areas and description. The methods share no state with each
 * other beyond the controller's injected services and webContext.
 */
#region using

using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Core.Models.Payment;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.ControllerConstants;

#endregion using

namespace EntMvc.Core.Controllers
{
    public partial class PaymentCollectionController : BaseController
    {
        #region Declaration





        #endregion Declaration

        #region Method

        private string setProgramCode(List<InvoiceReportVM> invoiceVOs, string payType)
        {
            string programCode = string.Empty;
            // Only the first invoice's area is checked. If no branch matches, the empty string is
            // returned.
            if (invoiceVOs.FirstOrDefault().PgmArea.Contains("IRP"))
            {
                if (payType.Contains("CI"))
                    programCode = "0303";
                // This is a separate if, not else-if, so a pay type containing both "CI" and "UI"
                // ends up with "0309". For example, area "IRP" with pay type "CIUI" gives "0309".
                if (payType.Contains("UI"))
                    programCode = "0309";
            }
            else if (invoiceVOs.FirstOrDefault().PgmArea.Contains("O/O"))
            {
                programCode = "0308";
            }

            else if (invoiceVOs.FirstOrDefault().PgmArea.Contains("PRE-PAID"))
            {
                // Pre-paid invoices carry no usable area of their own, so the stored invoice is
                // fetched by id and the same IRP / O/O rules are applied to its ProgramArea.
                EntInvoiceDto invoiceDto = _EntInvoiceQueryService.fetchInvDtls(StringUtil.ConvertToInt(invoiceVOs.FirstOrDefault().InvId));

                if (invoiceDto.ProgramArea.Contains("IRP"))
                {
                    if (payType.Contains("CI"))
                        programCode = "0303";
                    if (payType.Contains("UI"))
                        programCode = "0309";
                }
                else if (invoiceDto.ProgramArea.Contains("O/O"))
                {
                    programCode = "0308";
                }
            }
            return programCode;
        }

        private void SetErrorMessageForPermit(AppErrors errors, AppErrors appErrros)
        {
            var duplicates = false;
            // Checks whether the target list already holds a GEN1307 IRP message.
            foreach (var item in errors.IrpError)
            {
                if (item.Message.containsIgnoreCase(Constants.ErrorMessages.GEN1307))
                {
                    duplicates = true;
                   break;
                }
            }

            if (duplicates)
            {
                
                    // When it does, matching messages in the incoming list are blanked rather than
                    // removed, so the entries still merge but the message isn't repeated.
                    foreach (var item in appErrros.IrpError)
                    {
                        
                            if (item.Message.containsIgnoreCase(Constants.ErrorMessages.GEN1307))
                            {
                                item.Message = string.Empty ;
                            }
                        
                    }
               
            }
            // The merge runs whether or not anything was blanked.
            errors.addAppErrors(appErrros);
        }
        private ActionResult RedirectToApplication(List<EntInvoiceDto> invoiceList)
        {
            // Collects the distinct program areas. Routing by area happens only when every invoice
            // shares one area. Several areas, or an empty list giving a count of 0, fall through
            // to the general default page.
            List<string> paramList = invoiceList.Select(a => a.ProgramArea).Distinct().ToList();
            ActionResult result = null;
            if (paramList.Count == 1)
            {
                string description = string.Empty;
                // The description comes from the first invoice only.
                description = invoiceList[0].Description;
                // The hunter-permit check is skipped for "O/O" (compared case-insensitively). When
                // it matches, the default tab is set before redirecting to the general page.
                if (description.containsIgnoreCase(AppResources.lblhunterpermit) && !paramList[0].equalsIgnoreCase("O/O"))
                {
                    _BasePageController.setDefaultTabIdByFunctionText("HAZTRIPPERMIT", webContext.ToSessionContext(), false);
                    result = RedirectToAction("ProcessRequest", "General", new { displayPage = DisplayPage.DEFAULT });
                }
                else if ((description.containsIgnoreCase(Constants.PayTypedESC.ESCROW) ||
                    description.containsIgnoreCase(Constants.PayTypedESC.BOND)) || description.containsIgnoreCase(Constants.PayTypedESC.PRE_PAY))
                {
                    result = RedirectToAction("ProcessRequest", "General", new { displayPage = DisplayPage.DEFAULT });
                }
                else
                {
                    // These area comparisons use case-sensitive ==. An area such as "ifta"
                    // therefore falls through to the general default page.
                    if (paramList[0] == "IFTA")
                        result = _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getCelticEncrypted("IFTA"), "ENT", false, false);
                    else if (paramList[0] == "IRP")
                    {
                        // Marks the session as a direct payment in the credential-assignment
                        // module before redirecting there.
                        webContext.IsDirectPayment = "Y";
                        webContext.ModuleName = "CREDENTIAL_ASSIGNMENT";
                        string functionId = "CREDENCIALASSIGNMENT";
                        result = _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getCelticEncrypted(functionId), "ENT", false, false);
                    }
                    else if (paramList[0] == "FTAX")
                        result = _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getCelticEncrypted("FUEL TAX"), "ENT", false, false);
                    else if (paramList[0] == "LIC")
                        result = _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getCelticEncrypted("LICENSE"), "ENT", false, false);
                    else
                        result = RedirectToAction("ProcessRequest", "General", new { displayPage = DisplayPage.DEFAULT });
                }
            }
            else
            {
                result = RedirectToAction("ProcessRequest", "General", new { displayPage = DisplayPage.DEFAULT });
            }
            return result;
        }

        #endregion Method
    }
}
