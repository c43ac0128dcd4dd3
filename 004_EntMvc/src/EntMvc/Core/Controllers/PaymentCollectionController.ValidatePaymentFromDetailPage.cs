/*
 * Checks one currency's payment entry from the payment collection detail page and collects every
 * problem into the caller's AppErrors, returning either the fee view or null. The CAD or USD model
 * fields are picked first, and the entered rows are converted to payment method DTOs that later
 * checks read and stamp. The rows are then tested against balance rules, card and e-check
 * reference numbers, client bad-check and cash-only flags, service-level page and refund checks,
 * output delivery choices, program-area rules, audit refunds and installment plans. Overridable
 * errors go through the authenticator stored in RouteData, which sets the ref isOverrideCleared
 * flag. Callers must check errors as well as the returned view, because a null result can still
 * carry errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Utility.Core.Models;
using Utility.Core.Models.Payment;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Serilog;
using Newtonsoft.Json;
using System.Security.Claims;
using Utility.Standard.Resources;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// Displays all the invoice charges for the business account selected/searched.
    /// </summary>
    [SecurityURlCopyValidateAttribute("CreditCardPayment,UnderDevelopment")]
    public partial class PaymentCollectionController : BaseController
    {
        #region Private Methods
        /// <summary>
        /// Validates payment entered from Payment Collection /InvoiceProcess/ActivatePlateReport Screens.
        /// </summary>
        /// <param name="currencyType">the currency type CAD/USD</param>
        /// <param name="payCollModel">The Payment Collection model stores values.</param>
        /// <param name="errors">errors generated during execution.</param>
        /// <param name="webContext">The web application context.</param>
        /// <param name="isOverrideCleared">bool to indicate override is cleared.</param>
        /// <param name="isCCOrECheckButtonClicked">bool to indicate creditCardECheckBut)</param>
        /// <returns>Returns the action result.</returns>
        private ActionResult validatePaymentFromDetailPage(
            string currencyType, PaymentCollectionModel payCollModel,
            AppErrors errors, WebSessionContext webContext, ref bool isOverrideCleared, bool isCCOrECheckButtonClicked = false, bool creditCardpaymentDone = false)
        {
            // Only the exact string "CAD" picks the CAD label. Any other value, including null or
            // "cad", is treated as USD here and in every currency choice below.
            string strCurrency = currencyType == "CAD" ? AppResources.lblCAD : AppResources.lblUSD;
            ActionResult actionResult = null;

            //Checking allocated amount and entered are equal.
            checkBeforePayment(currencyType, payCollModel, errors, webContext);

            // The rows entered for the chosen currency become PaymentVo objects. They are turned
            // into DTOs once, and the same list is used both for the empty check and for the
            // overpayment branch near the end.
            List<PaymentVo> paymentVos = (from a in (currencyType == "CAD" ? payCollModel.paymentVosCAD : payCollModel.paymentVos)
                                          select a.ToPaymentVo()).ToList();
            // These strings hold the currency-specific footer totals from the form. Each one is
            // parsed to decimal or double where it is used, so a blank value is read through
            // StringUtil rather than parsed directly.
            string paymentAmtToApply = currencyType == "CAD" ? payCollModel.hftxtTotalAmountDueFooterCA : payCollModel.hftxtTotalAmountDueFooter;
            string hftxtTotalAmtDueUsFooter = currencyType == "CAD" ? payCollModel.hftxtTotalAmtDueUsFooterCA : payCollModel.hftxtTotalAmtDueUsFooter;
            string changeAmount = currencyType == "CAD" ? payCollModel.changeAmountCAD : payCollModel.changeAmount;
            string overPaymentAmount = currencyType == "CAD" ? payCollModel.overPaymentCAD : payCollModel.overPaymentAmount;
            string netAmountPaid = currencyType == "CAD" ? payCollModel.netAmountPaidCAD.ToString() : payCollModel.netAmountPaid.ToString();
            string forOverPayment = currencyType == "CAD" ? payCollModel.forOverPaymentCAD : payCollModel.forOverPayment;
            // These two fields have no CAD variant, so both currencies read the same rounded USD
            // total and account credit amount.
            string hftxtTotalAmtDueUsRound = payCollModel.hftxtTotalAmtDueUsRound;
            string accountCreditAmount = payCollModel.accountCreditAmount;
            string netAmountPaymentAmt = currencyType == "CAD" ? payCollModel.totalAmountCAD.ToString() : payCollModel.totalAmount.ToString();

            // The service turns the entered rows into payment method DTOs. The loop below changes
            // these same objects in place, and those changes reach validatePayPage.
            List<MvFinPayMethodDto> paymentList = _paymentQueryService.getpaymentList(paymentVos);

            #region Validation

            // When an amount is still to apply but no payment row exists, or the first row has no
            // pay type, GEN4291 is raised and every check in the else block is skipped. A credit
            // card or e-check button press bypasses this. Example: amount to apply "25.00", no
            // rows and no button press gives GEN4291.
            if ((StringUtil.ConvertToDecimal(paymentAmtToApply) > 0m) &&
                (((paymentVos.Count == 0 || paymentVos == null) && !isCCOrECheckButtonClicked) ||
               (((paymentVos.Count == 0) || paymentVos[0].PayType == null) && (StringUtil.ConvertToDecimal(paymentAmtToApply) > 0m) && !isCCOrECheckButtonClicked)))
            {
                errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN4291"), strCurrency)));
            }
            else
            {
                #region 01 - Validations

                // The USD footer total due is used as the signed amount due in the
                // overpayment-versus-negative-balance checks and in validatePayPage.
                decimal payAmtUSD = StringUtil.ConvertToDecimal(hftxtTotalAmtDueUsFooter);
                decimal totalInvoiceUSPayAmt = StringUtil.ConvertToDecimal(hftxtTotalAmtDueUsRound);
                decimal maxReturnAmount = 0;
                List<MvFinPayMethodDto> lstPaymentMethodDtos = paymentList.ToList();


                List<CdPayTypeDto> lstPayTypes = _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext());
                // This runs only when there are two or more payment methods. It adds up
                // MaxAmtReturn across code-table pay types that match the first method's pay type
                // and allow an amount return. Example: two matching entries with 20 and 30 give
                // 50.
                if (lstPaymentMethodDtos.Count > 1)
                {
                    foreach (CdPayTypeDto payType in lstPayTypes)
                    {
                        //The multiple records pay types are all same. So, get it from 0th location..
                        if (StringUtil.equalsIgnoreCase(payType.PayType, lstPaymentMethodDtos[0].PayType) && //Same Pay Type
                            StringUtil.equalsIgnoreCase(payType.AllowAmtReturnF, "Y"))  //AllowAmountReturn is Y
                        {
                            maxReturnAmount = maxReturnAmount + payType.MaxAmtReturn;
                        }
                    }
                }

                // This list starts empty and is passed, still empty, as moreAmtDetails to
                // validatePayPage.
                List<MvFinPayMethodDto> lstPayMethodDtos = new List<MvFinPayMethodDto>();

                List<MvFinPayMethodDto> moreAmtDetails = lstPayMethodDtos;

                // A null invoiceVOs becomes an empty list, so the Count guards below skip all
                // program-area and refund checks instead of failing.
                List<InvoiceReportVO> invoiceReportVos = payCollModel.invoiceVOs?.Select(a => a.ToInvoiceReportVO()).ToList() ?? new List<InvoiceReportVO>();
                // TotalPayment is the sum of PayAmt over the converted rows. AmountReceived comes
                // from the currency's total amount field, not from the rows.
                decimal TotalPayment = paymentList.Sum(x => x.PayAmt);
                decimal AmountReceived = StringUtil.ConvertToDecimal(netAmountPaymentAmt);
                decimal ChangeAmt = StringUtil.ConvertToDecimal(changeAmount);
                decimal overPaymentAmt = StringUtil.ConvertToDecimal(overPaymentAmount);
                decimal AccountCreditAmt = StringUtil.ConvertToDecimal(accountCreditAmount);
                decimal netAmountPaidAmt = StringUtil.ConvertToDecimal(netAmountPaid);

                // When change and overpayment are allowed, an internal user's received amount must
                // equal change plus overpayment plus net paid. Example: received 100 with change
                // 5, overpayment 15 and net 80 balances; net 70 gives 90 and raises ENTPAY151.
                if (Constants.UtilSettings.IsChangeOverPaymentAllow == "Y" && (AmountReceived != (ChangeAmt + overPaymentAmt + netAmountPaidAmt)) && webContext.IsInternal)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY151", new string[] { AppResources.lblIsChangeOverPaymentAllow, strCurrency }));
                }

                // When change and overpayment are not allowed, the USD footer total due must match
                // the net amount paid exactly. This check is skipped when the credit card or
                // e-check button was pressed.
                if (Constants.UtilSettings.IsChangeOverPaymentAllow == "N")
                {
                    if (StringUtil.ConvertToDecimal(hftxtTotalAmtDueUsFooter) != netAmountPaidAmt)
                    {
                        if (!isCCOrECheckButtonClicked)
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY151", new string[] { "", strCurrency }));
                    }
                }

                // The map is built from the converted rows and is only passed on to
                // validatePayPage.
                Dictionary<string, string> payTypeMap = _paymentQueryService.getPaymentTypeMap(paymentList);
                // Because action stays "N", the refund flag given to validatePayPage is the result
                // of comparing "N" with the refund label.
                string action = "N";

                // Every row gets the session user, workstation and current time as its create and
                // update stamps. A null reference number becomes empty, so the string.Empty
                // comparisons below can match it.
                for (int i = 0; i < paymentList.Count; i++)
                {
                    if (paymentList[i].PayRefNbr == null)
                        paymentList[i].PayRefNbr = "";
                    paymentList[i].CreateUserid = webContext.UserId;
                    paymentList[i].CreateTs = DateTime.Now;
                    paymentList[i].LastUpdTs = DateTime.Now;
                    paymentList[i].LastUpdUserid = webContext.UserId;
                    paymentList[i].WorkstationId = webContext.WorkstationId;
                    // This applies to the listed card, debit, e-check and web-pay types under both
                    // prefixes, and only when the card or e-check button was not pressed. It
                    // checks that a reference number was captured for the row.
                    if (!isCCOrECheckButtonClicked && StringUtil.equalsIgnoreCaseOr(paymentList[i].PayType, "UIEWP",
                       "UICRD", "UIDEC", "UIECH",
                       "CIEWP", "CICRD", "CIDEC", "CIECH"))
                    {
                        // A missing reference on a row that has nothing left to apply but a
                        // positive amount received gives ENTPAY128. Otherwise a missing reference
                        // gives ENTPAY69, for internal users on any row and for external users
                        // only on rows they selected.
                        if (paymentList[i].PayRefNbr == string.Empty && StringUtil.ConvertToDouble(paymentAmtToApply) <= 0 && StringUtil.ConvertToDouble(netAmountPaymentAmt) > 0)
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY128", new string[] { strCurrency }));
                        }
                        else if (paymentList[i].PayRefNbr == string.Empty && (webContext.IsInternal || (!webContext.IsInternal && paymentList[i].SelectedFlag)))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY69", new string[] { strCurrency }));
                        }

                        // For the CI card and debit types, the card-payment check writes to its
                        // own error collection, so its messages never reach errors. The web
                        // payments for the cart's reference id must include one with the same
                        // amount and status B, P or V, or ENTPAY69 is raised.
                        if (StringUtil.equalsIgnoreCaseOr(paymentList[i].PayType, "CICRD", "CIDEC"))
                        {
                            int payRefIdForAcc = _paymentQueryService.getPayRefIdGivenCartId(webContext.CartId);
                            List<PaymentVo> paymentVo = new List<PaymentVo>();

                            bool amt = false;
                            AppErrors cardPaymentErrors = new AppErrors();
                            checkIfCreditCardPaymentHasBeenDoneOnMISide(webContext, payCollModel, payRefIdForAcc, paymentVo, true, ref amt, ref cardPaymentErrors);

                            List<MvWebPayDto> mvWebPayDtos = _paymentQueryService.getWebPaymentByPayRefNbr(payRefIdForAcc).Where(a => a.PayAmt == paymentList[i].PayAmt && (a.PayStatInd == "B" || a.PayStatInd == "P" || a.PayStatInd == "V")).ToList();
                            if ((mvWebPayDtos == null || mvWebPayDtos.Count == 0) && (webContext.IsInternal || (!webContext.IsInternal && paymentList[i].SelectedFlag)))
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY69", new string[] { strCurrency }));
                            }
                        }
                    }
                }

                // The payer is found through the cart's PayerCan. When no client record exists,
                // both the bad-check and cash-only rules are skipped.
                MvCartDto mvCartDto = _CartQueryService.getMvCartDto(webContext.CartId);
                EntClientDto entClientDto = _entClientQueryService.getEntClientDto(mvCartDto.PayerCan);
                if (entClientDto != null)
                {
                    // A bad-check date of today or later blocks the listed check, escrow, bond and
                    // e-check types. This rule is tested before cash-only and wins over it, so a
                    // client never gets both errors from this block.
                    if (entClientDto.BadCheckLastDate >= DateTime.Now &&
                        paymentList.Any(a => StringUtil.equalsIgnoreCaseOr(a.PayType,
                        "UIESCIFT", "UIESCPMT", "UIESCLPG",
                        "UIESCCNG",
                        "UIBNDPMT", "UIBNDIFT", "UIBNDLPG", "UIBNDCNG",
                        "UIEWP", "UICHK", "CIESCENT", "CIESCIRP", "CIESCIFT",
                        "CIESCPMT", "UIECH",
                        "CIESCLPG", "CIESCCNG", "CIBNDPMT", "CIBNDIFT",
                        "CIBNDLPG", "CIBNDCNG", "CIEWP", "CICHK")))
                    {
                        List<CdPayTypeDto> cdpaymentType = _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext());
                        // The ENTPAY144 message lists the descriptions of every code-table pay
                        // type except UIECH, UICHK and UIVDPAY, joined with commas, after the
                        // bad-check date and the currency.
                        List<string> payTypes = (from cdpaymentType1 in (from a in cdpaymentType
                                                                          where (!StringUtil.equalsIgnoreCaseOr(a.PayType,
                                                                                                                "UIECH", "UICHK", "UIVDPAY"))
                                                                          select a).ToList()
                                                 select cdpaymentType1.PayTypeDesc).ToList();
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY144", new string[] { StringUtil.DateToString(entClientDto.BadCheckLastDate), strCurrency, StringUtil.getCommaSeparatedStringFromList(payTypes) }));
                    }
                    else if ((entClientDto.CashOnly_F == "Y") &&
                            paymentList.Any(a => StringUtil.equalsIgnoreCaseOr(a.PayType,
                            "UIESCIFT", "UIESCPMT", "UIESCLPG",
                            "UIESCCNG",
                            "UIBNDPMT", "UIBNDIFT", "UIBNDLPG", "UIBNDCNG", "UICHK",
                            "CIESCENT", "CIESCIRP", "CIESCIFT", "CIESCPMT",
                            "CIESCLPG", "CIESCCNG", "CIBNDPMT", "CIBNDIFT", "CIBNDLPG", "CIBNDCNG", "CICHK")))
                    {
                        if (webContext.IsInternal)
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY36", new string[] { strCurrency }));
                        }
                        else
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY129", new string[] { strCurrency }));
                        }
                    }
                }

                // The broad page rules live in the payment query service. All its errors are
                // merged, and it receives the CC or e-check flag, the card-done flag and the
                // negative-escrow flag so it can apply the same exemptions.
                errors.addAppErrors(_paymentQueryService.validatePayPage(currencyType,
                    TotalPayment, AccountCreditAmt, payAmtUSD, paymentList, webContext.ToSessionContext(),
                    StringUtil.equalsIgnoreCase(action, AppResources.lblRefund), null, null, null,
                    null, null, null, moreAmtDetails,
                    payTypeMap, invoiceReportVos, ChangeAmt, overPaymentAmt, netAmountPaidAmt,
                    StringUtil.ConvertToInt(payCollModel.payerCustAccountNo), payCollModel.hdfProgramArea, mvCartDto,
                    isCCOrECheckButtonClicked, creditCardpaymentDone, payCollModel.isNegativeEscrow));

                // Refund-specific service checks run for the payer account, whatever the
                // overpayment choice. The choice is passed as the raw form value, which may be
                // null.
                errors.addAppErrors(_paymentQueryService.validatePayPageForRefund(StringUtil.ConvertToInt(payCollModel.payerCustAccountNo), forOverPayment, payCollModel.legalName));

                // Output mode F means fax, which needs a non-blank fax number, or ENTPAY93 is
                // raised. Whitespace alone counts as missing.
                if (StringUtil.equalsIgnoreCase(payCollModel.outPutModelSelect, "F"))
                {
                    var payCollModelTAFaxNo = payCollModel.TAFaxNo;
                    if (payCollModel.TAFaxNo == null || payCollModelTAFaxNo.Trim().Length == 0)
                    {
                        errors.addAppError(new AppError(string.Empty, Constants.UtilSettings.ErrorMessages("ENTPAY93"), string.Empty));
                    }
                }
                // E and M modes need an email address, which is first tested for presence and then
                // for format. This is skipped on a card or e-check button press. Mode P needs a
                // print selection or gives IRPPAY67.
                if (!isCCOrECheckButtonClicked)
                {
                    if (StringUtil.equalsIgnoreCase(payCollModel.outPutModelSelect, "E") || StringUtil.equalsIgnoreCase(payCollModel.outPutModelSelect, "M"))
                    {
                        if (StringUtil.trimToEmpty(payCollModel.emailId) == string.Empty)
                        {
                            errors.addAppError(new AppError(string.Empty, Constants.UtilSettings.ErrorMessages("ENTPAY91"), string.Empty));
                        }
                        else
                        {
                            errors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmail, payCollModel.emailId));
                        }
                    }
                }

                if (StringUtil.equalsIgnoreCase(payCollModel.outPutModelSelect, "P"))
                {
                    if (StringUtil.isBlank(payCollModel.printSelectedValue))
                    {
                        errors.addAppError(new AppError("", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY67), ""));
                    }
                }
                // The flag becomes true when any invoice's program area contains the escrow, bond
                // or prepay marker. It later stops the stored-credit or refund notice for
                // overpayments.
                bool invisibleCreditCoucnil = false;
                // invoiceReportVos is empty when the model has no invoices, and Count is read
                // directly here. The program area comes from the first invoice's PgmArea, up to
                // the first ';'.
                if (invoiceReportVos.Count > 0)
                {
                    string pgmArea = invoiceReportVos[0].PgmArea.Split(';')[0];
                    invisibleCreditCoucnil = invoiceReportVos.Any(a => StringUtil.contains(a.PgmArea, PayTypedESC.ESCROW) || StringUtil.contains(a.PgmArea, PayTypedESC.BOND) || StringUtil.contains(a.PgmArea, PayTypedESC.PRE_PAY));


                    // IRP, IFTA and unladen or hunter permit invoices share the overpayment rule:
                    // with a negative USD total due, the overpayment may not exceed its size.
                    // Example: due -20 with overpayment 30 gives 10 > 0 and raises ENTPAY113;
                    // overpayment 15 passes.
                    if (pgmArea == "IRP")
                    {
                        int invId = StringUtil.ConvertToInt(invoiceReportVos[0].InvId);
                        SupplementDto supplementDto = _paymentQueryService.getSupplementDto(invId);

                        if (supplementDto != null)
                        {
                            // On a DEV supplement, a zero or negative net paid against a nonzero
                            // total gives ENTPAY108. Any error collected so far then returns the
                            // fee view at once, skipping the override handling, so
                            // isOverrideCleared keeps the caller's value.
                            if (supplementDto.SuppTypeInd == "DEV")
                            {
                                if (StringUtil.ConvertToDecimal(payCollModel.netAmountPaid.ToString()) <= 0 && StringUtil.ConvertToDecimal(payCollModel.totalAmount.ToString()) != 0)
                                {
                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY108", new string[] { strCurrency }));
                                }


                                //IRP-PhaseII :[PBI - 186094]Payment button enable when pressing Credit Card, we need to display the Insta..Full Fee tab if transaction pending w/wo payment.
                                if (Constants.AppUtil.extractErrors(errors) != null)
                                {
                                    actionResult = View(ControllerConstants.DisplayPage.PaymentCollectionFeeViewFromDetail.ToString(), payCollModel);
                                    return actionResult;
                                }
                            }

                            if (overPaymentAmt - Math.Abs(payAmtUSD) > 0 && payAmtUSD < 0)
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY113"));
                            }
                        }
                    }
                    else if (pgmArea == "IFTA")
                    {
                        if (overPaymentAmt - Math.Abs(payAmtUSD) > 0 && payAmtUSD < 0)
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY113"));
                        }


                    }
                    else if (pgmArea == "UNLADEN/HUNTER PERMIT")
                    {
                        if (overPaymentAmt - Math.Abs(payAmtUSD) > 0 && payAmtUSD < 0)
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY113"));
                        }
                    }

                }

                // An audit refund is detected either from the first invoice's own supplement or
                // from the supplement behind its first payment plan. The refund amount is read
                // from the non-CAD overpayment field.
                if (invoiceReportVos.Count > 0 && StringUtil.equalsIgnoreCase(forOverPayment, "REFUND"))
                {
                    int invId = StringUtil.ConvertToInt(invoiceReportVos[0].InvId);
                    SupplementDto supplementDto = _paymentQueryService.getSupplementDto(invId);
                    SupplementDto auditSupplementDto = null;
                    decimal amountToBeRefunded = StringUtil.ConvertToDecimal(payCollModel.overPaymentAmount);

                    List<McsPaymentPlanDto> mcsPayPlandtos = _mcsPaymentPlanQueryService.getMcsPaymentPlanDto(invId);
                    if (mcsPayPlandtos.Count > 0)
                    {
                        auditSupplementDto = _irpQueryService.getSupplement(mcsPayPlandtos[0].AccountNbr, mcsPayPlandtos[0].FlNbr, mcsPayPlandtos[0].FlExpCcyy, mcsPayPlandtos[0].FlExpMm, mcsPayPlandtos[0].SupNbr);
                    }

                    if ((supplementDto != null && StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD")) ||
                        (auditSupplementDto != null && StringUtil.equalsIgnoreCase(auditSupplementDto.SuppTypeInd, "AUD")))
                    {
                        // A refund at or below the configured audit minimum gives IRPPAY79.
                        // Anything above it gives an overridable error. Example: with a minimum of
                        // 10, refunding 10 is blocked, while 10.01 needs override approval.
                        if (amountToBeRefunded <= (decimal)Constants.UtilSettings.minAmountForRefundInAudit && StringUtil.equalsIgnoreCase(forOverPayment, "REFUND"))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY79, new string[] { StringUtil.amtToString((decimal)Constants.UtilSettings.minAmountForRefundInAudit, true) }));
                        }

                        if (amountToBeRefunded > (decimal)Constants.UtilSettings.minAmountForRefundInAudit && StringUtil.equalsIgnoreCase(forOverPayment, "REFUND"))
                        {
                            errors.addAppError(new AppError("OVERRIDE INSTALLMENT REFUND",
                                Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY81, new string[] { StringUtil.amtToString((decimal)Constants.UtilSettings.minAmountForRefundInAudit, true) }).getMessage(), true,
                                true, webContext.IsInternal));
                        }
                    }
                }
                //IRP Credit
                List<McsPaymentPlanDto> payPlanForRefund = _mcsPaymentPlanQueryService.getMcsPayPlanForRefund(StringUtil.ConvertToInt(payCollModel.payerCustAccountNo));

                if (StringUtil.equalsIgnoreCase(forOverPayment, "REFUND"))
                {
                    AccountDto accountDto = _irpQueryService.getAccountDto(StringUtil.ConvertToInt(payCollModel.payerCustAccountNo));

                    // A refund needs an override when the account has suspended-payment status or
                    // any pending plan exists. The message describes the first plan with zero
                    // padding, so fleet 7 shows as 007 and month 3 as 03.
                    if ((accountDto != null && StringUtil.equalsIgnoreCase(accountDto.AcStatusInd, EntClientStatusCodes.SUSPENDEDPAYMENT)) || payPlanForRefund.Count > 0)
                    {
                        string strUnlinkedPayPlans = string.Empty;
                        if (payPlanForRefund.Count > 0)
                        {
                            strUnlinkedPayPlans = AppResources.lblAccountNo + ": " + payPlanForRefund[0].AccountNbr + ", " + AppResources.lblFleetNumber + ": " + payPlanForRefund[0].FlNbr.ToString("000") + ", " + AppResources.lblFleetExpirationMonthYear + ": " + payPlanForRefund[0].FlExpMm.ToString("00") + "/" + payPlanForRefund[0].FlExpCcyy.ToString("0000") + ", " + AppResources.lblPlanNo + ": " + payPlanForRefund[0].PlanNo;
                        }
                        // With no plan, only the suspended status triggered this branch, so the
                        // placeholder text is used. The status description is looked up in the
                        // user's language and is null-tolerant through accountDto?.
                        strUnlinkedPayPlans = strUnlinkedPayPlans == string.Empty ? "No Payment Pending" : strUnlinkedPayPlans;
                        errors.addAppError(new AppError("OVERRIDE INSTALLMENT REFUND",
                            Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY80,
                                new string[] { _CodeTableQueryService.getCodeTableDesc("IACCSTS", accountDto?.AcStatusInd,
                                    webContext.UserLanguagePref), strUnlinkedPayPlans }).getMessage(), true, true, webContext.IsInternal));
                    }
                }

                AppErrors paymentErrors = new AppErrors();
                // The flag stays true unless overridable errors exist and the authenticator held
                // in RouteData is not authenticated. Overridable errors are always attached to
                // that authenticator and shown, whether or not it has already passed.
                isOverrideCleared = true;
                if (Constants.AppUtil.extractOverridableErrors(errors) != null)
                {
                    payCollModel.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                    payCollModel.ShowOverrideAuthenticator = true;
                    OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                    if (overrideAuthenticatorVM.IsAuthenticated)
                    {
                        overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(errors);
                        payCollModel.overrideAuthenticatorVM = overrideAuthenticatorVM;
                        isOverrideCleared = true;
                    }
                    else
                    {
                        overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(errors);
                        payCollModel.overrideAuthenticatorVM = overrideAuthenticatorVM;
                        isOverrideCleared = false;
                    }
                }

                // The installment check runs only for IRP DEV supplements. Each vehicle's
                // supplement from when it was added decides whether installments apply, using its
                // payment option, the fleet type and the registrant's gross weight.
                bool isPayPlanUnPaid = false;

                if (invoiceReportVos.Count > 0)
                {
                    string pgmArea = invoiceReportVos[0].PgmArea.Split(';')[0];

                    if (pgmArea == "IRP")
                    {
                        int invId = StringUtil.ConvertToInt(invoiceReportVos[0].InvId);
                        SupplementDto supplementDto = _paymentQueryService.getSupplementDto(invId);

                        if (supplementDto != null && supplementDto.SuppTypeInd == "DEV")
                        {
                            FleetDto fleetDto = _irpQueryService.getFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);

                            List<VehicleSupplementDto> vehicleSuppDtos = _irpQueryService.fetchVehicleSuppDetails(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);

                            foreach (VehicleSupplementDto vehicleSuppDto in vehicleSuppDtos)
                            {
                                bool allowInstallmentPayment = true;
                                bool IsTrailer = false;
                                VehicleSupplementDto vehicleSupplementDto = _irpQueryService.getVehSuppDtoWhenItWasAdded(vehicleSuppDto.AccountNo,
                                    vehicleSuppDto.FleetNo, vehicleSuppDto.VehID);

                                if (vehicleSupplementDto != null)
                                {
                                    SupplementDto orgSupplement = _irpQueryService.getSupplement(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo,
                                        vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo);

                                    RegistrantDto registrantDto = _irpQueryService.fetchRegistrantDetails(vehicleSupplementDto.RegId);

                                    // Trailer fleet types never count as installment plans. An
                                    // intrastate CMV fleet under the minimum installment weight is
                                    // also excluded, while other fleets keep installments allowed.
                                    if (StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, CMVTrailerFleetTypes.Annual_Trailer_Fleet, CMVTrailerFleetTypes.Logo_Fleet_Type, CMVTrailerFleetTypes.Permanent_Trailer_Fleet, CMVTrailerFleetTypes.Rental_Trailer_Fleet))
                                    {
                                        IsTrailer = true;
                                    }
                                    else if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE) && registrantDto.getGrossWgtQ() < Constants.MinimumWeightForInstallment)
                                    {
                                        allowInstallmentPayment = false;
                                    }

                                    if ((orgSupplement != null && orgSupplement.PaymentOption == PaymentTypeForIRP.INSTALLMENT_PAYMENT_TYPE && !IsTrailer) && allowInstallmentPayment)
                                    {
                                        List<McsPaymentPlanDto> mcsPaymentPlanDtos = _mcsPaymentPlanQueryService.getMcsPaymentPlanDtos(vehicleSupplementDto.AccountNo, 
                                            vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.FleetNo, vehicleSupplementDto.SuppNo);
                                        foreach(McsPaymentPlanDto dto in mcsPaymentPlanDtos)
                                        {
                                            // Any plan whose trimmed status is not exactly PAID
                                            // marks a plan as unpaid, and this scan stops at the
                                            // first such plan. The stricter filter below ignores
                                            // case instead.
                                            if(!dto.PayPlanStatus.Trim().Equals(InvoiceStatus.PAID))
                                            {
                                                isPayPlanUnPaid = true;
                                                break;
                                            }
                                        }

                                        // Unpaid plans after plan 1 that already have an invoice
                                        // are checked against the cart for the current date. The
                                        // break leaves only this plan loop, so GEN5015 can be
                                        // added again for later vehicles.
                                        List<McsPaymentPlanDto> unpaidMcsPlans = mcsPaymentPlanDtos.Where(a => !StringUtil.equalsIgnoreCase(a.PayPlanStatus,InvoiceStatus.PAID) && a.PlanNo != 1 && a.InvoiceNbr > 0).ToList();
                                        if(unpaidMcsPlans != null && unpaidMcsPlans.Count > 0)
                                        {
                                            foreach(McsPaymentPlanDto dto in unpaidMcsPlans)
                                            {
                                                EntInvoiceDto invDto = _EntInvoiceQueryService.fetchInvDtls(dto.InvoiceNbr);
                                                if(invDto != null)
                                                {
                                                    MvCartInvPayDto cartInvPayDto = _CartQueryService.getMvCartInvPayDtobyInvIdforCurrentDt(invDto.InvoiceNo , DateTime.MinValue);
                                                    if(cartInvPayDto != null)
                                                    {
                                                        errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN5015)));
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // An unpaid plan with no errors and a cleared override raises ENTPAY138 with a
                // stored-credit label. That label is prefixed by the program area when escrow is
                // enabled, with FTAX mapped to its fuel type and PRMT mapped to O/O.
                if (isPayPlanUnPaid && Constants.AppUtil.extractErrors(errors) == null && isOverrideCleared)
                {
                    string pgmArea = invoiceReportVos[0].PgmArea.Split(';')[0];

                    String anyESCBalancePresentMsg = string.Empty;
                    if (Constants.IsApplicationEscrow)
                    {
                        if (pgmArea == "FTAX")
                            pgmArea = _iFTAXQueryService.getFTAXFuelType(invoiceReportVos[0].PgmArea);
                        else if (StringUtil.equalsIgnoreCaseOr(pgmArea, "PRMT", "O/O"))
                            pgmArea = "O/O";
                        anyESCBalancePresentMsg = pgmArea + " " + AppResources.lblStoredCredit;
                    }
                    else
                    {
                        anyESCBalancePresentMsg = "Enterprise " + AppResources.lblStoredCredit;
                    }
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY138",
                        new string[] { anyESCBalancePresentMsg }));
                }

                // Reaching here requires no errors and a cleared override; otherwise the else
                // branch returns the fee view. Overpayment notices follow only for a positive
                // overpayment on invoices with no escrow, bond or prepay marker.
                if (Constants.AppUtil.extractErrors(errors) == null && isOverrideCleared)
                {
                    if (StringUtil.ConvertToDouble(overPaymentAmount) > 0 && !invisibleCreditCoucnil)
                    {
                        string creditRecevedTitle = AppResources.lblStoredCredit;
                        // With no overpayment choice made, the configured default picks stored
                        // credit or refund. A given choice other than the stored-credit label is
                        // treated as refund. These assignments change only the local copy, not the
                        // model.
                        if (forOverPayment == null)
                        {
                            if (Constants.IsDefaultOverPaymentWillGoInEscrow)
                            {
                                forOverPayment = AppResources.lblStoredCredit;
                                creditRecevedTitle = AppResources.lblStoredCredit;
                            }
                            else
                            {
                                forOverPayment = AppResources.lblRefund;
                                creditRecevedTitle = AppResources.lblRefund;
                            }
                        }
                        else
                        {
                            if (forOverPayment == AppResources.lblStoredCredit)
                            {
                                creditRecevedTitle = AppResources.lblStoredCredit;
                            }
                            else
                            {
                                creditRecevedTitle = AppResources.lblRefund;
                            }
                        }
                        // When any row carries a positive amount, ENTPAY122 names the credit
                        // destination and currency and is built with false. Otherwise ENTPAY145
                        // names the program-area stored credit or the refund label.
                        if (paymentVos.Any(x => StringUtil.ConvertToDecimal(x.PaymentAmount) > 0))
                        {
                            string strOverPaymentCurrencyType = currencyType == "CAD" ? AppResources.lblCAD : AppResources.lblUSD;
                            errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTPAY122"), creditRecevedTitle, strOverPaymentCurrencyType), false));
                        }
                        else
                        {
                            string anyESCBalancePresentMsg = string.Empty;
                            string pgmArea = invoiceReportVos[0].PgmArea.Split(';')[0];
                            if (forOverPayment == AppResources.lblStoredCredit)
                            {
                                if (Constants.IsApplicationEscrow)
                                {
                                    if (pgmArea == "FTAX")
                                        pgmArea = _iFTAXQueryService.getFTAXFuelType(invoiceReportVos[0].PgmArea);
                                    else if (StringUtil.equalsIgnoreCaseOr(pgmArea, "PRMT", "O/O"))
                                        pgmArea = "O/O";
                                    anyESCBalancePresentMsg = pgmArea + " " + AppResources.lblStoredCredit;
                                }
                                else
                                {
                                    anyESCBalancePresentMsg = " " + AppResources.lblStoredCredit;
                                }
                            }
                            else
                            {
                                anyESCBalancePresentMsg = AppResources.lblRefund;
                            }

                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY145",
                                new string[] { anyESCBalancePresentMsg }));
                        }
                    }
                }
                else
                {
                    actionResult = View(ControllerConstants.DisplayPage.PaymentCollectionFeeViewFromDetail.ToString(), payCollModel);
                    return actionResult;
                }
                #endregion
            }

            // This is reached from the GEN4291 branch or after the no-error path, which may have
            // added notices. With errors and a recorded CC or e-check click, the fee view is
            // returned.
            if (Constants.AppUtil.extractErrors(errors) != null && payCollModel.IsCCOrECheckClicked != null)
            {
                actionResult = View(ControllerConstants.DisplayPage.PaymentCollectionFeeViewFromDetail.ToString(), payCollModel);
            }
            else
            {
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    // The rows are converted again from the form. When the payment includes a
                    // cash-like type such as cash, check, money order or prepay under either
                    // prefix, and there is any overpayment or change, ENTPAY168 is appended.
                    decimal overPaymentAmt = StringUtil.ConvertToDecimal(overPaymentAmount);
                    decimal changeAmt = StringUtil.ConvertToDecimal(changeAmount);
                    List<MvFinPayMethodDto> lstMvFinPayMethodDtos = _paymentQueryService.getpaymentList(paymentVos);
                    if (lstMvFinPayMethodDtos.Any(a => (
                                   a.PayType == "UICSH" || a.PayType == "UICHK" ||
                                   a.PayType == "UICEF" || a.PayType == "PREPAY" ||
                                   a.PayType == "UICRV" || a.PayType == "UIMOR" ||
                                    a.PayType == "UICCH" ||
                                   a.PayType == "CICSH" || a.PayType == "CICHK" ||
                                   a.PayType == "CICEF" ||
                                   a.PayType == "CIPREPAY" ||
                                   a.PayType == "CICRV" ||
                                   a.PayType == "CIMOR" || a.PayType == "CICCH")) && ((overPaymentAmt > 0) || (changeAmt > 0)))
                    {
                        errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTPAY168")), false));
                    }
                }
            }

            #endregion
            // The result is null unless a fee view was chosen above. The caller must then decide
            // from the errors, which may still hold GEN4291, ENTPAY168 or the overpayment notices.
            return actionResult;
        }
        #endregion
    }
}
