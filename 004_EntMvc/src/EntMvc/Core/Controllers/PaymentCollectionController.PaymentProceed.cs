/*
 * Checks a payment collection and runs the step that follows submission. paymentCollecton_Proceed
 * first calls restrictUSPaymentforOO and, on errors, shows the detail page again. Otherwise it
 * reloads the cart's invoices into the model and runs validatePaymentFromDetailPage for USD, and
 * for CAD in a Canadian jurisdiction. It then takes one of two paths: it finishes a completed web
 * payment by generating credentials and a receipt, merging the PDFs and redirecting, or it shows
 * the detail or warning page. The shared webContext carries the cart id, web pay ids, report paths
 * and collected messages between these steps, and checkBeforePayment adds its own cash-only and
 * card-count checks to a given error list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using Utility.Core.MVC;
using Utility.Core.Models;
using Utility.Core.Models.Payment;
using Utility.Core.Util;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using System.Transactions;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Utility.Standard.Dto.IRP;
using System.Data;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Models.Payment;
using Utility.Core.Models.Customer;
using Utility.Standard.Vo.Enterprise;
using EntServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Authorization;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;

namespace EntMvc.Core.Controllers
{
    public partial class PaymentCollectionController : BaseController
    {
        /// <summary>
        /// Adds errors to the errors instance it is given and returns that same instance, so the
        /// caller sees the additions through either reference. It may also set
        /// payCollModel.IsCashOnly to true as a side effect.
        /// </summary>
        private AppErrors checkBeforePayment(string currencyType, PaymentCollectionModel payCollModel, AppErrors errors, WebSessionContext webContext)
        {
            // Null lists are replaced with empty ones on the model itself, so the LINQ calls below
            // never run on null.
            payCollModel.paymentVos = payCollModel.paymentVos == null ? new List<PaymentVM>() : payCollModel.paymentVos;
            payCollModel.paymentVosCAD = payCollModel.paymentVosCAD == null ? new List<PaymentVM>() : payCollModel.paymentVosCAD;
            // Only the exact string "CAD" selects the Canadian list; any other value, including
            // null, uses the USD list.
            var payVos = currencyType == "CAD" ? payCollModel.paymentVosCAD : payCollModel.paymentVos;
            var ivotDtoList = _paymentQueryService.getMvInvoiceDtosGivenCartId(webContext.CartId, webContext.ToSessionContext());
            // The program area comes from the first invoice in the cart only. An empty cart yields
            // "", so the IRP checks are skipped.
            var programArea = ivotDtoList.Count > 0 ? ivotDtoList[0].ProgramArea : "";
            var suppDtos = new List<SupplementDto>();
            if (programArea == "IRP")
            {
                // Supplements are fetched only for invoices whose ProgramArea equals AppType.IFTA,
                // although the branch is chosen from the first invoice's area.
                suppDtos = _irpQueryService.getSupplementByInvoiceNbrs((ivotDtoList.FindAll(a => a.ProgramArea == AppType.IFTA)).Select(a => a.InvoiceNo).ToList());
                // Reading .Value on the nullable account number throws if the payer account is not
                // set.
                var accDto = _irpQueryService.getAccountDto(payCollModel.payerCustAccountNo.Value);
                // An account stays cash-only for one day past CashOnlyLastDt. For example, a last
                // date at 10:00 keeps the flag in force until 10:00 the next day.
                if (accDto != null && StringUtil.equalsIgnoreCase(accDto.CashOnlyF, "Y") && accDto.CashOnlyLastDt.AddDays(1) > System.DateTime.Now)
                {
                    payCollModel.IsCashOnly = true;
                }
                // Fleets are checked only when the account itself is not cash-only, and the loop
                // stops at the first fleet flagged "Y".
                if (!payCollModel.IsCashOnly)
                {
                    foreach (var dto in suppDtos)
                    {
                        var flt = _irpQueryService.getFleet(dto.AccountNbr, dto.FltNbr, dto.FltExpCcYy, dto.FltExpMm);
                        if (StringUtil.equalsIgnoreCase(flt.CashOnlyF, "Y"))
                        {
                            payCollModel.IsCashOnly = true;
                            break;
                        }
                    }
                }
            }
            if (payCollModel.IsCashOnly)
            {
                // The result is true when any payment line has a type outside this list, and the
                // error is raised only for internal users.
                var validPayment = payVos.Any(a => !StringUtil.equalsIgnoreCaseOr(a.PayType, "UICSH", "UICEF", "UICRD", "UIMOR", "UIECH", "UICCH", "CICSH", "CICEF", "CICRD", "CIMOR", "CIECH", "CICCH", "UIESCENT"));
                if (validPayment)
                {
                    if (webContext.IsInternal)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY36"));
                    }
                }
            }
            // Counts card and e-check lines whose amount is above zero. Two UICRD lines of 50 and
            // 0 count as 1, so no error is raised. Two lines of 50 each count as 2 and raise
            // IRPERRCORR39.
            var billableCrd = payVos.ToList().Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType, "UICRD", "UIECH", "CICRD", "CIECH")).ToList().Where(b => StringUtil.ConvertToDecimal(b.PaymentAmount) > 0).Count();
            if (billableCrd > 1)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPERRCORR39));
            }

            return errors;
        }

        /// <summary>
        /// If any invoice's PgmArea contains "O/O", the payment is rejected when total, change or
        /// overpayment is above zero, or when the net amount paid is above zero. For example, all
        /// four at 0 passes, while a total of 12.50 adds ENTPAY104. invoiceVOs and each PgmArea
        /// must be non-null.
        /// </summary>
        public void restrictUSPaymentforOO(PaymentCollectionModel payCollModel, ref AppErrors appErrors)
        {
            bool hasOODepartment = false;

            for (int i = 0; i < payCollModel.invoiceVOs.Count; i++)
            {
                if (payCollModel.invoiceVOs[i].PgmArea.Contains("O/O"))
                {
                    hasOODepartment = true;
                    break;
                }
            }

            if (hasOODepartment)
            {
                decimal totalAmount = StringUtil.ConvertToDecimal(payCollModel.totalAmount);
                decimal changeAmount = StringUtil.ConvertToDecimal(payCollModel.changeAmount);
                decimal overpaymentAmount = StringUtil.ConvertToDecimal(payCollModel.overPaymentAmount);
                decimal netAmountPaid = StringUtil.ConvertToDecimal(payCollModel.netAmountPaid);

                // By De Morgan's law, this holds when any of the four amounts is greater than
                // zero.
                if (!(totalAmount <= 0 && changeAmount <= 0 && overpaymentAmount <= 0) || netAmountPaid > 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY104"));
                }


            }
        }




        /// <summary>
        /// Drives the proceed action. Validation errors first redisplay the detail page. A finished
        /// web payment then ends in a redirect to the application, and any other case shows either
        /// the detail page or the warning page.
        /// </summary>
        private ActionResult paymentCollecton_Proceed(PaymentCollectionModel payCollModel)
        {
            ActionResult ret = null;
            var entInvDtos = new List<EntInvoiceDto>();
            var sContext = webContext.ToSessionContext();
            var errors = new AppErrors();

            // This runs on the invoiceVOs as posted, before they are replaced with the
            // server-loaded invoices further down.
            restrictUSPaymentforOO(payCollModel, ref errors);

            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                this._CoreUtil.setModelErrors(errors, this.ModelState);
                ret = View(ControllerConstants.DisplayPage.PAYMENT_COLLECTION_DETAIL.ToString(), payCollModel);
            }
            else
            {
                webContext.Reports = new List<string>();
                var payMethodDtos = new List<MvFinPayMethodDto>();
                var redirectToPayment = true;
                var payRefId = 0;
                var allowMethodCodes = new List<string>();
                CelticMap mapCel = null;
                //check if we have a cartid
                if (webContext.CartId != 0)
                {
                    // Both branches make the same call, so payRefId is looked up from the cart id
                    // even when it is 0.
                    payRefId = _paymentQueryService.getPayRefIdGivenCartId(webContext.CartId);
                }
                else
                {
                    payRefId = _paymentQueryService.getPayRefIdGivenCartId(webContext.CartId);
                }
                // allowMethodCodes is passed as a new empty list. The map's "INVOICEVOS" entry is
                // cast directly, so any other type stored there throws InvalidCastException.
                mapCel = _paymentQueryService.getPaymentMapGivenCartId(webContext.CartId, payRefId, allowMethodCodes, webContext.IrpFunction, webContext.ToSessionContext());
                var invoiceReportVos = (List<InvoiceReportVO>)mapCel.get("INVOICEVOS");
                foreach (InvoiceReportVO invoiceVO in invoiceReportVos)
                {
                    invoiceVO.IndividualName = Constants.AppUtil.getIndividualCustomerName(invoiceVO.FirstName, invoiceVO.LastName, invoiceVO.MiddleName, invoiceVO.NameSuffix);
                }
                // The posted invoice list is overwritten by the server-loaded invoices, each
                // wrapped in a view model.
                payCollModel.invoiceVOs = invoiceReportVos.Select(a => new InvoiceReportVM(a)).ToList();
                // Both calls share errors and redirectToPayment by reference, so the CAD call adds
                // to the USD results. Every branch below assigns ret again, so only those shared
                // values carry forward.
                ret = validatePaymentFromDetailPage("USD", payCollModel, errors, webContext, ref redirectToPayment, false, true);
                if (Constants.IsCanadianJurisdiction) ret = validatePaymentFromDetailPage("CAD", payCollModel, errors, webContext, ref redirectToPayment, false, true);

                var webpay = _paymentQueryService.getMvWebPayDto(webContext.WebPayIds);
                // The completion path needs three things: the client reports the card or e-check
                // step as "Done" or "P", the stored web payment status is "P", and a web pay id is
                // set. The web pay record is fetched before that id is tested.
                if (StringUtil.equalsIgnoreCaseOr(payCollModel.IsCCOrECheckClicked, "Done", "P") && StringUtil.equalsIgnoreCaseOr(webpay.PayStatInd, "P") && webContext.WebPayIds != 0)
                {
                    var errs = new AppErrors();
                    // Credentials, receipts and email checks run only when the session holds
                    // invoice numbers.
                    if (webContext.InvoiceNbrs.Count > 0)
                    {
                        //need to look for invoices for webpay regardless of cart publish status.  
                        var invPayDtos = _CartQueryService.getInvPayDtosGivenPayRefId(webpay.PayRefId);
                        foreach (MvInvPayDto dto in invPayDtos)
                        {
                            EntInvoiceDto inv = _EntInvoiceQueryService.fetchInvDtls(dto.InvId);
                            entInvDtos.Add(inv);
                            var fpdto = _paymentQueryService.getMvFinPayDto(StringUtil.ConvertToInt(dto.FinTransId));
                            // SessionNbr is overwritten on each pass, so it ends up holding the
                            // last invoice's value.
                            webContext.SessionNbr = inv.SessionNbr;
                            // Escrow, bond and pre-pay transactions get no credentials.
                            if (!StringUtil.contains(inv.getProgramTxn(), PayTypedESC.ESCROW) && !StringUtil.contains(inv.getProgramTxn(), PayTypedESC.BOND) && !StringUtil.contains(inv.getProgramTxn(), PayTypedESC.PRE_PAY))
                            {
                                errs.addAppErrors(this._paymentCommandService.generateCredentials(dto.InvId, (int)dto.FinTransId, inv.ProgramArea, sContext, fpdto.CashDrId, false, false, false, ""));
                                // Report details produced on sContext by credential generation are
                                // copied into the web session.
                                webContext.Reports = sContext.Reports;
                                webContext.ReportTitle = sContext.ReportTitle;
                                webContext.ReportPath = sContext.ReportPath;
                            }
                        }
                        // Output modes "E" and "M" need a valid email address, and a blank address
                        // adds ENTPAY91.
                        if (StringUtil.equalsIgnoreCase(payCollModel.outPutModelSelect, "E") || StringUtil.equalsIgnoreCase(payCollModel.outPutModelSelect, "M"))
                        {
                            if (StringUtil.trimToEmpty(payCollModel.emailId) == String.Empty)
                                errs.addAppError(new AppError(string.Empty, Constants.UtilSettings.ErrorMessages("ENTPAY91"), string.Empty));
                            else
                                errs.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmail, payCollModel.emailId));
                        }
                        // Messages are moved into the session's error list so they survive the
                        // redirect below.
                        if (Constants.AppUtil.extractErrors(errs) != null || Constants.AppUtil.extractMessages(errs) != null)
                            webContext.AppErrors.AddAppErrors(errs);
                        if (Constants.AppUtil.extractErrors(errors) != null || Constants.AppUtil.extractMessages(errors) != null)
                            webContext.AppErrors.AddAppErrors(errors);
                    }
                    webContext.AppErrors.AddAppError(new AppError(Constants.UtilSettings.ErrorMessages(IFTAConstants.ErrorMessages.PAY14), false));
                    var paymentReceiptReportTitle = "";
                    // A receipt is generated unless every invoice's transaction contains "VCE".
                    // With an empty entInvDtos, All returns true and no receipt is made.
                    if (!entInvDtos.All(a => a.getProgramTxn().Contains("VCE")))
                    {
                        paymentReceiptReportTitle = GeneratePaymentReceipt(webContext, webpay.FinTransId, payCollModel, ref errs);
                    }
                    var reports = new List<string>();
                    if (StringUtil.isNotBlank(paymentReceiptReportTitle))
                    {
                        // The receipt joins the merge list only for output modes "D" or "M".
                        if (StringUtil.equalsIgnoreCaseOr(payCollModel.outPutModelSelect, "D", "M"))
                        {
                            reports.Add(paymentReceiptReportTitle);
                        }
                    }
                    webContext.AppErrors.AddAppError(new AppError(Constants.UtilSettings.ErrorMessages(IFTAConstants.ErrorMessages.PAY14), false));
                    if (webContext.Reports.Count == 0)
                    {
                        // Indexing entInvDtos[0] assumes at least one invoice was loaded above.
                        if (payCollModel.outPutModelSelect == "D" && (!StringUtil.contains(entInvDtos[0].getProgramTxn(), PayTypedESC.ESCROW) && !StringUtil.contains(entInvDtos[0].getProgramTxn(), PayTypedESC.BOND) && !StringUtil.contains(entInvDtos[0].getProgramTxn(), PayTypedESC.PRE_PAY)))
                        {
                            webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages("GEN24",
                                                       new string[] { "Payment Receipt" }));
                        }
                    }
                    // Credential reports move into the local merge list, and the session list is
                    // cleared before it is read again below.
                    if (webContext.Reports != null && webContext.Reports.Count > 0)
                    {
                        reports.AddRange(webContext.Reports);
                        webContext.Reports = new List<string>();
                    }
                    if (reports.Count > 0)
                    {
                        // The merged PDF name includes the account number and a timestamp down to
                        // the second, for example Credential_<account>_<MM.dd.yyyy.HH.mm.ss>.pdf.
                        var mergeLocation = Constants.AppUtil.mergePdfFiles(reports, Constants.IrpSettings.MergeFilePath,
                            "Credential_" + webContext.AccountNumber.ToString() + "_" +
                            System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss") + ".pdf", false);

                        // The "D" flag and the merged path tell the next page to show the combined
                        // document.
                        webContext.DisplayPageInCredential = "D";
                        webContext.ReportPath = mergeLocation;
                        if (webContext.Reports.Count > 1)
                        {
                            if (webContext.Reports.Where(a => StringUtil.contains(a, "TVC")).ToList().Count > 0 && webContext.Reports.Where(a => StringUtil.contains(a, "Credentials")).ToList().Count == 0)
                            {
                                webContext.ReportTitle = string.Empty;
                            }
                            else
                            {
                                webContext.ReportTitle = "Credentials";
                            }
                        }
                        else if (webContext.Reports.Count == 1 && webContext.Reports.Where(a => a.Contains("Payment")).ToList().Count > 0)
                        {
                            webContext.ReportTitle = "Payment Receipt";
                        }
                        else // if we have 1 report and the report title is not payment receipt so it has to be 'Credentials'
                        {
                            webContext.ReportTitle = "Credentials";
                        }
                        // When more than one report was merged in download mode, the GEN24 message
                        // is added again.
                        if (reports.Count > 1)
                        {
                            if (payCollModel.outPutModelSelect == "D")
                            {
                                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages("GEN24",
                                                       new string[] { "Payment Receipt" }));
                            }
                        }
                        webContext.Reports = new List<string>();
                    }

                    // Redirects with the invoices loaded for the web payment. The list is empty
                    // when the session had no invoice numbers.
                    ret = RedirectToApplication(entInvDtos);
                }
                else
                {
                    // The detail page is shown again when validation cleared redirectToPayment or
                    // left errors. Fleet email and fax are filled back in first.
                    if (!redirectToPayment || Constants.AppUtil.extractErrors(errors) != null)
                    {
                        setFleetEmailAndFaxNo(payCollModel, null);
                        this._CoreUtil.setModelErrors(errors, this.ModelState);
                        ret = View(ControllerConstants.DisplayPage.PAYMENT_COLLECTION_DETAIL.ToString(), payCollModel);
                    }
                    else
                    {
                        // Otherwise only the messages kept by extractMessagesExceptOverridable are
                        // bound to ModelState, and the warning page is shown.
                        AppErrors appWarnings = Constants.AppUtil.extractMessagesExceptOverridable(errors);
                        if (Constants.AppUtil.extractMessages(appWarnings) != null)
                        {
                            this._CoreUtil.setModelErrors(appWarnings, this.ModelState);
                        }
                        ret = View(ControllerConstants.DisplayPage.PaymentCollectionWarning.ToString(), payCollModel);
                    }
                }
            }

            return ret;
        }
    }
}
