/*
 * Validates a submitted payment page and provides lookups for escrow credits, web card payments
 * and post-payment search results. validatePayPage first hands the card checks to
 * validateCardPaymt. It then runs a fixed sequence of checks: cart status, payment type count,
 * overpayment limits, duplicate and escrow balance checks, available credit per pay type, program
 * area rules, the invoice-payment requirement and the manual card path. Each check appends
 * messages to one shared AppErrors, and some checks share the payMethodCodes list. The lookup
 * methods each wrap DAO calls, log entry and exit at debug level, and rethrow any failure as a new
 * Exception that carries the original as its inner exception.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using CartStatus = Utility.Standard.Util.Constants.CartStatus;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// This class implements the IPaymentQueryService functionality.
    /// </summary>
    public partial class PaymentQueryService : IPaymentQueryService
    {
        /// <summary>
        /// Collects every message rather than stopping at the first failure. The only early stop is
        /// the break in the duplicate-pay-type loop. Any exception inside the try is logged and
        /// rethrown wrapped, so the caller then gets no AppErrors at all.
        /// </summary>
        public AppErrors validatePayPage(string currencyType, decimal totPaymentAmt, decimal escrowCredit, decimal totAmtDue,
                List<MvFinPayMethodDto> paymentList, SessionContext context, bool consumeEscFlag, string receiptDelPrinterTyp,
                string receiptDelFax, string credDelPrinterTyp, string credDelFax, string deliveryType, string deliveryVal,
                List<MvFinPayMethodDto> escrowPaymentTypeAmountList, Dictionary<string, string> paymentTypeMap, List<InvoiceReportVO> invoiceVOs,
                decimal changeAmount, decimal overPayAmt, decimal netAmtPaid, int accountNo, string invoiceApplicationArea, MvCartDto mvCartDto,
                bool isCCECheckBtn, bool creditCardpaymentdone, bool isNegativeEsc)
        {
            // Any currency code other than exactly "CAD", including null, gets the USD label.
            string currencyValue = currencyType == "CAD" ? AppResources.lblCAD : AppResources.lblUSD;
            decimal escrowCreditSign = 0.0m;
            escrowCreditSign = escrowCredit;

            // context must be non-null and must be a BaseSessionContext. These two lines sit
            // before the try, so a null or failed cast here is neither logged nor wrapped.
            string userType = context.UserType;
            string userName = ((BaseSessionContext)context).UserId;

            AppErrors appErrors = new AppErrors();
            // The card validations run first, and their AppErrors are merged into this collection
            // before any of the checks below.
            try
            {
                //************************
                // Card Payment Validations
                //************************
                appErrors.addAppErrors(validateCardPaymt(currencyType, appErrors, totPaymentAmt, escrowCredit, totAmtDue, paymentList,
                   context, consumeEscFlag, receiptDelPrinterTyp, receiptDelFax, credDelPrinterTyp, credDelFax, deliveryType,
                   deliveryVal, escrowPaymentTypeAmountList, paymentTypeMap, invoiceVOs, changeAmount, overPayAmt, netAmtPaid,
                   accountNo, invoiceApplicationArea, isCCECheckBtn, isNegativeEsc, mvCartDto));
                //************************
                // end Card Payment Validations
                //************************

                //If Cart is not Suspend then Payment is not allowed
                if (mvCartDto != null && !creditCardpaymentdone)
                {
                    // The deleted and paid checks run only when a cart is supplied, no card
                    // payment has completed, and the status indicator is not "S". A cart already
                    // settled by card is therefore not reported as paid here.
                    if (mvCartDto.CartStatInd != "S")
                    {
                        if (mvCartDto.CartStatInd == CartStatus.DELETED)
                        {
                            //ENTPAY100 - Cart has been Deleted! Kindly perform Ecart Search Again
                            appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY100"));
                        }
                        // For a paid cart, the invoices of that cart are fetched and their invoice
                        // numbers are joined into one comma-separated string for the ENTPAY99
                        // message.
                        if (mvCartDto.CartStatInd == CartStatus.PAID)
                        {
                            List<EntInvoiceDto> entInvoiceReportsDto = _EntInvoiceDao.getMvInvoiceDtosGivenCartId(mvCartDto.CartId);
                            //MSG - Cart has already been paid and details as follows: Invoice No(s)
                            appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY99",
                                                 new string[] { (entInvoiceReportsDto.Select(a => a.InvoiceNo).ToArray()).getCommaSeparatedStringFromArray() }));
                        }
                    }
                }

                // Counts lines with a positive amount whose pay type is none of the listed codes,
                // compared case-insensitively. Example: UICHK 50, UICRD 0 and UIESCENT 20 give a
                // count of 1. paymentList must be non-null here, because Where throws on null and
                // the catch then wraps that exception.
                int counter = paymentList.Where(a => !a.PayType.equalsIgnoreCaseOr(
                    "UIESCENT", "UIESCIRP", "UIESCIFT",
                    "UIESCPMT", "UIESCLPG", "UIESCCNG",
                    "UIBNDIFT", "UIBNDPMT", "UIBNDCNG", "UIBNDLPG",

                    "CIESCENT", "CIESCIRP", "CIESCIFT",
                    "CIESCPMT", "CIESCLPG", "CIESCCNG",
                    "CIBNDIFT", "CIBNDPMT", "CIBNDCNG", "CIBNDLPG")
                    && a.PayAmt > 0).Count();
                // A count equal to the configured maximum passes. Example: a maximum of 2 with a
                // count of 3 adds ENTPAY72.
                if (counter > UtilSettings.max_allowed_payment_type.ConvertToInt())
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY72", ""));
                }

                //MSG - Overpayment amount .. is exceeds..
                string overPaymentFlag = UtilSettings.over_payment_check;
                // Stays 0 when the overpayment check is switched off; it is only read inside the
                // branch below.
                decimal maxOverPayment = 0.00m;
                if (overPaymentFlag.equalsIgnoreCase("Y"))
                {
                    string maxOverPaymentStr = UtilSettings.max_over_payment_amount;

                    // A non-numeric setting throws FormatException, which is wrapped by the catch.
                    // A null setting converts to 0.
                    maxOverPayment = Convert.ToDecimal(maxOverPaymentStr);
                    decimal totalAmtDue = totAmtDue;

                    if (paymentList != null)
                    {
                        // Flags an overpayment above the limit unless the amount due is negative
                        // and the overpayment exactly equals its magnitude. Example: with a limit
                        // of 10 and an amount due of -30, an overpayment of 30 passes, while 40 is
                        // flagged.
                        if (overPayAmt > maxOverPayment && (!(totAmtDue < 0) || (overPayAmt != ((-1) * totAmtDue))))
                        {
                            // A positive limit is named in ENTPAY02. A limit of 0 or less gives
                            // ENTPAY03 with only the currency label.
                            if (maxOverPayment > 0)
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY02",
                                    new string[] { maxOverPayment.amtToString(false), currencyValue }));
                            }
                            else
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY03", currencyValue));
                            }
                        }
                    }
                }

                if (totPaymentAmt > totAmtDue)
                {
                    // Applies only to user type "W", matched case-insensitively, and only when the
                    // positive payment total exceeds the amount due. Example: a due of -5 with a
                    // payment of 0 is not flagged.
                    if (userType.equalsIgnoreCase("W") && totPaymentAmt > 0)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY03", currencyValue));
                    }
                }

                //Check for Each Payment Method whether its been captured more than once
                List<string> payMethodCodes = new List<string>();
                if (paymentList != null)
                {
                    // The flag is reset per line below, so it records only whether the current
                    // line found a matching entry in escrowPaymentTypeAmountList.
                    bool escrowPaymentTypeExist = false;
                    foreach (MvFinPayMethodDto paymentMethodUIEDto in paymentList)
                    {
                        escrowPaymentTypeExist = false;

                        string escrowPayMethCode = null;
                        // Only pay types that are keys in FullForms take part in the duplicate and
                        // balance checks. Every other type leaves escrowPayMethCode null.
                        if (Constants.EscrowPaymentType.FullForms.ContainsKey(paymentMethodUIEDto.PayType))
                        {
                            escrowPayMethCode = Constants.EscrowPaymentType.FullForms[paymentMethodUIEDto.PayType];
                        }

                        if (escrowPayMethCode.isNotBlank())
                        {
                            // List.Contains compares ordinally, so the duplicate test is
                            // case-sensitive. The first duplicate adds ENTPAY68, and the break
                            // ends the whole loop, so later lines skip these checks.
                            if (payMethodCodes.Contains(paymentMethodUIEDto.PayType))
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY68", new string[] { paymentMethodUIEDto.PayType, currencyValue }));
                                break;
                            }
                        }
                        // Every pay type is recorded, mapped or not. A mapped type therefore also
                        // matches an earlier unmapped line of the same code.
                        payMethodCodes.Add(paymentMethodUIEDto.PayType);

                        if (escrowPayMethCode.isNotBlank())
                        {
                            // escrowPaymentTypeAmountList must be non-null once a mapped type
                            // appears. Each matching entry is compared on its own, so several
                            // entries of one type can each add a message.
                            foreach (MvFinPayMethodDto paymentEscrowTypeUIEVo in escrowPaymentTypeAmountList)
                            {
                                if (paymentEscrowTypeUIEVo.PayType.equalsIgnoreCase(paymentMethodUIEDto.PayType))
                                {
                                    escrowPaymentTypeExist = true;
                                    // A negative difference means the requested amount is above
                                    // the amount available. Example: 100 available and 120
                                    // requested gives -20, which adds ENTPAY11 naming 100.
                                    decimal checkTotalAmt = paymentEscrowTypeUIEVo.PayAmt - paymentMethodUIEDto.PayAmt;
                                    if (checkTotalAmt < 0.00m)
                                    {
                                        appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY11", new string[] { paymentMethodUIEDto.PayType, paymentEscrowTypeUIEVo.PayAmt.ToString(), currencyValue }));
                                    }
                                }
                            }
                            // A mapped pay type with no entry in escrowPaymentTypeAmountList adds
                            // ENTPAY12.
                            if (!escrowPaymentTypeExist)
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY12", new string[] { paymentMethodUIEDto.PayType, currencyValue }));
                            }

                        }
                    }
                }

                List<string> paymentTypesList = new List<string>();
                string paymentTypesInvoice = "";
                List<int> sessionsNbr = new List<int>();
                // Splitting the empty string yields one empty element, so paymentTypesList passed
                // to the DAO below holds a single "" entry. sessionsNbr stays empty.
                string[] paymentTypesNew = paymentTypesInvoice.Split(',');
                for (int i = 0; i < paymentTypesNew.Length; i++)
                {
                    paymentTypesList.Add(paymentTypesNew[i]);
                }

                // payMethodCodes is cleared and reused as a one-element filter for each matching
                // line. After this loop it holds the last matched type, or whatever the duplicate
                // loop left behind.
                for (int i = 0; i < paymentList.Count; i++)
                {
                    if (paymentList[i].PayType.equalsIgnoreCaseOr("UIIPR", "UIOPR",
                    "UIESCENT", "UIESCIFT", "UIESCLPG",
                    "UIESCCNG", "UIESCPMT", "UIBNDIFT",
                    "UIBNDCNG", "UIBNDLPG", "UIBNDPMT",

                    "CIIPR", "CIOPR",
                    "CIESCENT", "CIESCIFT", "CIESCLPG",
                    "CIESCCNG", "CIESCPMT", "CIBNDIFT",
                    "CIBNDCNG", "CIBNDLPG", "CIBNDPMT"))
                    {
                        payMethodCodes.Clear();
                        Dictionary<string, string> escrowWithdescDes = Constants.EscrowWithdescription.EscrowWithdesc;
                        payMethodCodes.Add(paymentList[i].PayType);
                        // Only the first returned record's CrAmtCur is compared against the line's
                        // amount.
                        List<MvCustCrEscrowDto> mvCustCrEscrowList = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(accountNo,
                                                 paymentTypesList, sessionsNbr, payMethodCodes, paymentStatusInd.AVIALABLE, true, false);
                        if (mvCustCrEscrowList.Count > 0)
                        {
                            // The ENTPAY37 text uses the description from EscrowWithdesc. A pay
                            // type missing from that dictionary makes the indexer throw
                            // KeyNotFoundException, which the catch wraps.
                            if (paymentList[i].PayAmt > mvCustCrEscrowList[0].CrAmtCur)
                            {
                                if (paymentList[i].PayAmt > mvCustCrEscrowList[0].CrAmtCur)
                                {
                                    appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY37",
                                    new string[] { escrowWithdescDes[paymentList[i].PayType], currencyValue }));
                                }
                            }
                        }
                        else
                        {
                            // When no available credit record exists, any positive amount fails
                            // and a zero amount passes.
                            if (paymentList[i].PayAmt > 0)
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY37",
                                     new string[] { escrowWithdescDes[paymentList[i].PayType], currencyValue }));
                            }
                        }
                    }
                    // UIISC and UIOSC follow the same rule, but the message is ENTPAY39 with no
                    // arguments.
                    if (paymentList[i].PayType.equalsIgnoreCaseOr("UIISC", "UIOSC"))
                    {
                        payMethodCodes.Clear();
                        payMethodCodes.Add(paymentList[i].PayType);
                        List<MvCustCrEscrowDto> mvCustCrEscrowList = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(accountNo,
                                                 paymentTypesList, sessionsNbr, payMethodCodes, paymentStatusInd.AVIALABLE, true, false);
                        if (mvCustCrEscrowList.Count > 0)
                        {
                            if (paymentList[i].PayAmt > mvCustCrEscrowList[0].CrAmtCur)
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY39"));
                            }
                        }
                        else
                        {
                            if (paymentList[i].PayAmt > 0)
                                appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY39"));
                        }
                    }
                }

                //Check Overpayment is allowed for certain product groups.
                //ENTPAY143=Over payment is not allowed for {0}.
                for (int i = 0; i < invoiceVOs.Count; i++)
                {
                    // Runs once per invoice and only when there is an overpayment, so two
                    // bond-area invoices add two ENTPAY143 messages. BOND is tested first, so an
                    // area containing both words reports only bond.
                    if (overPayAmt > 0)
                    {
                        if (invoiceVOs[i].PgmArea.ToUpper().containsIgnoreCase(Constants.PayTypedESC.BOND))
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY143", new string[] { Constants.PayTypedESC.BOND }));
                        }
                        else if (invoiceVOs[i].PgmArea.containsIgnoreCase(Constants.PayTypedESC.ESCROW) ||
                            (invoiceVOs[i].PgmArea.containsIgnoreCase(Constants.PayTypedESC.ESCROW)
                            && !payMethodCodes[i].ToString().equalsIgnoreCase("UICHK")))
                        {
                            // Reached when the program area contains the ESCROW constant, matched
                            // case-insensitively.
                            appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY143", new string[] { Constants.PayTypedESC.ESCROW }));
                        }
                        else if (invoiceVOs[i].PgmArea.containsIgnoreCase(Constants.PayTypedESC.PRE_PAY))
                        {
                            // Reached only when the area contains neither the BOND nor the ESCROW
                            // constant but does contain PRE_PAY.
                            appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY143", new string[] { Constants.PayTypedESC.PRE_PAY }));
                        }
                    }
                }

                //UD-500 we need not validate payment only with invoice payment if credit card payment is success
                List<EntInvoiceDto> entInvoiceDtos = mvCartDto != null ? _EntInvoiceDao.getMvInvoiceDtosGivenCartId(mvCartDto.CartId) : new List<EntInvoiceDto>();
                // These serve as the pay-code and display-code filters for the invoice-payment
                // credit query below.
                List<string> invoicePaymentCodes = new List<string>() { "IRP" };
                List<string> invoicePaymentDesp = new List<string>() { "UIIPR", "CIIPR" };
                // After a completed card payment, the cart may have no invoices, or there may be
                // no cart at all. In that case the invoices are rebuilt from the cart id in the
                // session context, by fetching each invoice-payment row's invoice details.
                if (creditCardpaymentdone && entInvoiceDtos.Count == 0)
                {
                    List<MvInvPayDto> mvInvPayDtos = _CartQueryService.getInvPayDtosGivenCartId(context.CartId);
                    foreach (MvInvPayDto mvInvPayDto in mvInvPayDtos)
                    {
                        EntInvoiceDto entInvoiceDto = _EntInvoiceQueryService.fetchInvDtls(mvInvPayDto.InvId);
                        entInvoiceDtos.Add(entInvoiceDto);
                    }
                }
                // The credit query runs only when at least one invoice session number exists;
                // otherwise the empty list skips the check below.
                List<int> sessionsNbrs = entInvoiceDtos.Select(a => a.SessionNbr).ToList(); ;
                List<MvCustCrEscrowDto> mvCustCrEscrowDto = new List<MvCustCrEscrowDto>();
                if (sessionsNbrs.Count > 0)
                {
                    mvCustCrEscrowDto = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(accountNo, invoicePaymentCodes, sessionsNbrs,
                                                 invoicePaymentDesp, paymentStatusInd.AVIALABLE, true, false);
                }
                // Applies only when available invoice-payment credit exists and the base
                // jurisdiction is not "ON", matched case-insensitively.
                if (mvCustCrEscrowDto.Count > 0 && !Constants.UtilSettings.BaseJuris.equalsIgnoreCase("ON"))
                {
                    // ENTPAY147 is added in two cases. The first is invoices owing a positive USD
                    // total with no positive UIIPR/CIIPR line. The second is a completed card
                    // payment with no UIIPR/CIIPR line at all and a positive amount paid. Example:
                    // 50 due with only UICHK 50 triggers the first case.
                    if ((entInvoiceDtos.Sum(a => a.InvoiceAmtDueUsd) > 0 && !paymentList.Where(a => a.PayAmt > 0).Any(a => a.PayType == "UIIPR" || a.PayType == "CIIPR")) ||
                                    ((!paymentList.Any(a => a.PayType == "UIIPR" || a.PayType == "CIIPR") && paymentList.Sum(a => a.PayAmt) > 0) && creditCardpaymentdone))
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY147"));
                    }
                    else if (entInvoiceDtos.Sum(a => a.InvoiceAmtDueUsd) < 0)
                    {
                        // A negative total USD amount due across the invoices gives ENTPAY148
                        // instead.
                        appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY148"));
                    }
                }
                // This path runs when manual card payment is "Y", the CCE check button was not
                // used, the context is internal, and a card-type line is present. The setting "N"
                // instead adds ENTPAY187 for these types or CIDEC, but only when no card payment
                // has completed. Any other setting value adds nothing.
                if (UtilSettings.AllowCardPaymentManually.equalsIgnoreCase("Y") && !isCCECheckBtn && context.IsInternal && paymentList.Any(a => a.PayType.equalsIgnoreCaseOr
                    ("UICRD", "UIECH",
                    "UIEWP", "CICRD", "CIECH",
                    "CIEWP")))
                {
                    // Each invoice is checked on its own, so several invoices can add several
                    // messages.
                    List<string> invoiceids = invoiceVOs.Select(a => a.InvId).ToList();
                    foreach (string invoiceid in invoiceids)
                    {
                        // An invoice id converting to 0 or less adds ENTPAY186.
                        if (invoiceid.ConvertToInt() > 0)
                        {
                            List<MvInvPayDto> invoicepayments = _MvInvPayDao.getInvPayDtosListByInvId(invoiceid.ConvertToInt());
                            if (invoicepayments.Count > 0)
                            {
                                // Picks the invoice payment with the highest CartId, breaking ties
                                // by the highest PayRefId.
                                invoicepayments = invoicepayments.OrderByDescending(a => a.CartId).ThenByDescending(a => a.PayRefId).ToList();
                                List<MvWebPayDto> mvWebpayDtos = _MvWebPayDao.getWebPaymentByPayRefNbr(invoicepayments[0].PayRefId);
                                // Of the web payments for that payment reference, only the one
                                // with the highest WebPayUid is inspected.
                                mvWebpayDtos = mvWebpayDtos.OrderByDescending(x => x.WebPayUid).ToList();
                                if (mvWebpayDtos.Count > 0)
                                {
                                    // Status P, V or B adds ENTPAY194. D or W adds a MANUAL CARD
                                    // PAYMENT OVERRIDE entry, since IsInternal is already true on
                                    // this path. Any other status, or no record at all, adds
                                    // ENTPAY186.
                                    if (mvWebpayDtos[0].PayStatInd.equalsIgnoreCaseOr("P", "V", "B"))
                                    {
                                        //MSG - Cart has already been paid, Process only for VOID transactions
                                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY194));
                                    }
                                    else if (mvWebpayDtos[0].PayStatInd.equalsIgnoreCaseOr("D", "W") && context.IsInternal)
                                    {
                                        //MSG - Card Payment not Transaction does not found, but override?
                                        appErrors.addAppError(new AppError("MANUAL CARD PAYMENT OVERRIDE",
                                            UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY188).getMessage(), false, true, context.IsInternal));
                                    }
                                    else
                                    {
                                        //MSG - There is no card payment available for the selected invoice(s).
                                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY186));
                                    }
                                }
                                else
                                {
                                    //MSG - There is no card payment available for the selected invoice(s).
                                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY186));
                                }
                            }
                            else
                            {
                                //MSG - There is no card payment available for the selected invoice(s).
                                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY186));
                            }
                        }
                        else
                        {
                            //MSG - There is no card payment available for the selected invoice(s).
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY186));
                        }
                    }
                }
                else if (UtilSettings.AllowCardPaymentManually.equalsIgnoreCase("N") && !isCCECheckBtn && !creditCardpaymentdone && paymentList.Any(a => a.PayType.equalsIgnoreCaseOr
                    ("UICRD", "UIECH",
                    "UIEWP", "CICRD", "CIECH",
                    "CIEWP", "CIDEC")))
                {
                    //MSG - Check Credit Card has been disabled...
                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY187));
                }
            }
            catch (Exception e)
            {
                // Logged as fatal, then rethrown with the original message appended and the
                // original exception kept as the inner exception.
                logger.fatal("Exception while fetching PaymentCommandService.validatePayPage() from database.", e);
                throw new Exception("Exception while fetching PaymentCommandService.validatePayPage() from database." + e.Message, e);
            }
            // Holds the card-check messages plus every message added above, in the order the
            // checks ran.
            return appErrors;
        }

        /// <summary>
        /// Loads the client for the given account number and returns a new AppErrors. A DAO failure
        /// is logged and rethrown wrapped.
        /// </summary>
        public AppErrors validatePayPageForRefund(int can, bool storeCreditCa, bool storeCreditUs, string userName)
        {
            logger.debug("Entering PaymentCommandService.validatePayPageForRefund()");

            AppErrors appErrors = new AppErrors();
            try
            {
                EntClientDto entClientDto = _entClientDao.getEntClientDto(can);

                if (entClientDto != null)
                {
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentCommandService.validatePayPageForRefund():" + e);
                throw new Exception("Exception in PaymentCommandService.validatePayPageForRefund():" + e.Message, e);
            }
            logger.debug("Exiting PaymentCommandService.validatePayPageForRefund()");

            return appErrors;
        }

        /// <summary>
        /// Returns the escrow credit records that the DAO finds for one invoice id.
        /// </summary>
        public List<MvCustCrEscrowDto> getMvCustCrEscrowListByInvId(int invId)
        {
            logger.debug("Entering PaymentCommandService.getMvCustCrEscrowListByInvId()");

            List<MvCustCrEscrowDto> mvCustCrEscrowDtoList = new List<MvCustCrEscrowDto>();
            try
            {
                // The DAO result replaces the empty list created above; if the call throws,
                // nothing is returned and the wrapped exception propagates.
                mvCustCrEscrowDtoList = _MvCustCrEscrowDao.getMvCustCrEscrowDtosByInvoiceId(invId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentCommandService.getMvCustCrEscrowListByInvId():" + e);
                throw new Exception("Exception in PaymentCommandService.getMvCustCrEscrowListByInvId():" + e.Message, e);
            }
            logger.debug("Exiting PaymentCommandService.getMvCustCrEscrowListByInvId()");

            return mvCustCrEscrowDtoList;
        }

        /// <summary>
        /// Returns the web payment records matching an authorisation code; failures are logged and
        /// rethrown wrapped.
        /// </summary>
        public List<MvWebPayDto> getMvWebPayDtosByAuthCode(string AuthCode)
        {
            logger.debug("Entering PaymentCommandService.getMvWebPayDtosByAuthCode()");
            List<MvWebPayDto> list;
            try
            {
                list = _MvWebPayDao.getMvWebPayDtosByAuthCode(AuthCode);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching PaymentCommandService.getMvWebPayDtosByAuthCode() from database.", e);
                throw new Exception("Exception while fetching PaymentCommandService.getMvWebPayDtosByAuthCode() from database." + e.Message, e);
            }
            return list;
        }

        /// <summary>
        /// The default sort is C.CART_ID descending; SortExpression and SortDirection are passed
        /// unchanged to every query.
        /// </summary>
        public List<PostPaymentSearchDto> getPostPaymentDtosSearch(PostPaymentSearchDto postPaymentDto, List<string> supplementStatus, List<string> taxreturnStatus, SessionContext context, string SortExpression = "C.CART_ID", SortDirection SortDirection = SortDirection.Descending)
        {
            logger.debug("Entering PaymentCommandService.getPostPaymentDtosSearch()");

            List<PostPaymentSearchDto> postPaymentSearchDtos = new List<PostPaymentSearchDto>();
            PostPaymentSearchDto searchDto = new PostPaymentSearchDto();
            try
            {
                List<PostPaymentSearchDto> postPaymentSearchDto = new List<PostPaymentSearchDto>();
                // The first query uses the caller's criteria as given.
                postPaymentSearchDto = _PostPaymentDao.getPostPaymentVobyInvoiceid(context, postPaymentDto, supplementStatus, taxreturnStatus, false, SortExpression, SortDirection);
                // An empty first result yields an empty list.
                if (postPaymentSearchDto.Count > 0)
                {
                    // When no account, cart id, payment date or legal name was given, each
                    // first-result row's cart is queried again on its own. Example: first-result
                    // carts 7 and 9 lead to two more queries, and the results are appended in that
                    // order.
                    if (postPaymentDto.AccountNo <= 0 && postPaymentDto.CartId <= 0 && postPaymentDto.PaymentDt == DateTime.MinValue && StringUtil.isBlank(postPaymentDto.LegalName))
                    {
                        for (int i = 0; i < postPaymentSearchDto.Count; i++)
                        {
                            // searchDto is reused across iterations, and only CartId is set, so
                            // each query overwrites the previous cart id while every other field
                            // keeps its default. A cart id repeated in the first result is
                            // queried, and its rows added, once per occurrence.
                            searchDto.CartId = postPaymentSearchDto[i].CartId;
                            postPaymentSearchDtos.AddRange(_PostPaymentDao.getPostPaymentVobyInvoiceid(context, searchDto, supplementStatus, taxreturnStatus, false, SortExpression, SortDirection));
                        }
                    }
                    else
                    {
                        // With any of those criteria set, the first result is returned as-is.
                        postPaymentSearchDtos.AddRange(postPaymentSearchDto);
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentCommandService.getPostPaymentDtosSearch():" + e);
                throw new Exception("Exception in PaymentCommandService.getPostPaymentDtosSearch():" + e.Message, e);
            }
            logger.debug("Exiting PaymentCommandService.getPostPaymentDtosSearch()");
            return postPaymentSearchDtos;
        }
    }
}
