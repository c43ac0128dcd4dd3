/*
 * Reverses payments and reports their outcome. cancelPaymentForEscrow and
 * cancelPaymentForMiscellaneous back out a payment's transaction log for a session and service
 * transaction; the escrow variant first sets the invoice status to "E" in a transaction of its
 * own. Both copy the caller's identity onto the shared SessionContext, then stamp the session
 * number and transaction id on it, so the context passed in changes for the caller. BackOutPermit
 * reads a permit number out of each payment's program transaction text and backs out permits whose
 * supplement is tagged BULKRENEWAL. sendEmailNotificationInCaseFail mails a failed web-payment
 * notice, and sendReport delivers a receipt PDF by display, email or fax according to the model's
 * output mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using EntServiceLayer.Standard.Service;
using EntServiceLayer.Standard.Service.ICommand;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants.EmailTemplateTxt;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class PaymentCommandService : IPaymentCommandService
    {
        /// <summary>
        /// Builds a new account-credit escrow record for the cart's payer. The whole TransAmount
        /// becomes the current credit and the previous credit starts at zero, so the record stands
        /// for a fresh credit, not a change to an existing one. Audit fields come from the session
        /// context. The DTO is only built here; this method does not save it.
        /// </summary>
        private MvCustCrEscrowDto convertToMvCustCrEscrowDto(MvCartDto cartDto, decimal TransAmount, SessionContext context)
        {
            var custCrEscrowDto = new MvCustCrEscrowDto();
            custCrEscrowDto.Can = cartDto.PayerCan;
            // Each DateTime.Now call reads the clock separately, so CrDt, TransDt, CreateTs and
            // LastUpdTs can differ by a few ticks.
            custCrEscrowDto.CrDt = DateTime.Now;
            custCrEscrowDto.TransDt = DateTime.Now;
            custCrEscrowDto.CrAmtCur = TransAmount;
            custCrEscrowDto.CrAmtPrev = decimal.Zero;
            custCrEscrowDto.RefundInd = changeAmtStatus.ACCOUNT_CREDIT;
            custCrEscrowDto.WorkstationId = context.WorkstationId;
            custCrEscrowDto.CreateTs = DateTime.Now;
            custCrEscrowDto.CreateUserid = context.UserId;
            custCrEscrowDto.LastUpdTs = DateTime.Now;
            custCrEscrowDto.LastUpdUserid = context.UserId;
            // The record is marked available, has no payment reference (PayRefId 0) and is not a
            // prepayment. It carries the payment-cancel reason code.
            custCrEscrowDto.EscrowStatInd = paymentStatusInd.AVIALABLE;
            custCrEscrowDto.PayRefId = 0;
            custCrEscrowDto.PrePayInd = "N";
            custCrEscrowDto.OfficeId = context.OfficeId;
            custCrEscrowDto.EscrowReason = EscrowReasonCodes.PAYMENT_CANCEL;
            return custCrEscrowDto;
        }

        /// <summary>
        /// Backs out bulk-renewal permits that were paid through the given invoices. Any errors
        /// from those back-outs are added to the caller's errors.
        /// </summary>
        private void BackOutPermit(List<EntInvoiceDto> invoiceList, SessionContext context, AppErrors errors)
        {
            // Errors from every permit back-out are collected here and merged into the caller's
            // errors only once, after the loop. If no back-out reports a problem, this method adds
            // nothing.
            AppErrors backOutErrors = new AppErrors();
            foreach (var invoice in invoiceList)
            {
                // Only invoices whose program transaction text contains "PMT;", in any case, go
                // on. Blank text is skipped before the contains check.
                if (StringUtil.isNotBlank(invoice.getProgramTxn()) && StringUtil.containsIgnoreCase(invoice.getProgramTxn(), "PMT;"))
                {
                    string permitNumber = string.Empty;
                    // This lookup uses the invoice's session number. It runs for every matching
                    // invoice, even when no permit is found later.
                    int serviceTransId = Convert.ToInt32(_TransLogQueryService.getOldServiceTransId(invoice.SessionNbr));
                    // The permit number sits in the thirteenth ';'-separated field (index 12),
                    // after a ':'. With 12 or fewer fields the number stays empty. Example: a
                    // field "X: 123" splits into "X" and " 123", which gives "123" after Trim. Any
                    // text after a second ':' is dropped.
                    string[] invoicePerm = invoice.getProgramTxn().Split(';');
                    if (invoicePerm.Count() > 12)
                    {
                        string[] permitNbr = invoicePerm[12].Split(':');
                        if (permitNbr.Count() > 1)
                        {
                            permitNumber = permitNbr[1].Trim();
                        }
                    }
                    // The permit lookup uses whatever was extracted, including the empty string
                    // when the field was missing.
                    var permitDto = _PermitQueryService.getPermitDto(permitNumber);
                    if (permitDto != null)
                    {
                        PermitSuppDto permitSuppDto = _PermitSuppQueryService.getPermitSuppDto(permitDto.Can, permitDto.FleetExpCcyy, permitDto.FleetNbr, permitDto.SupNo);
                        // Only permits whose supplement comment equals BULKRENEWAL, ignoring case,
                        // are backed out. All other permits are left as they are.
                        if (permitSuppDto != null && StringUtil.equalsIgnoreCase(permitSuppDto.SupComment, "BULKRENEWAL"))
                        {
                            // permitBackOut gets its permit keys from the shared context, so
                            // account, fleet expiry year, supplement, fleet number and session are
                            // set just before each call. After the loop, the context keeps the
                            // values of the last permit backed out.
                            context.setAccountNumber(permitDto.Can);
                            context.setFleetExpCcYy((short)permitDto.FleetExpCcyy);
                            context.setSupplementNbr((short)permitDto.SupNo);
                            context.setFleetNumber((short)permitDto.FleetNbr);
                            context.setSessionNbr(invoice.SessionNbr);
                            // The call passes empty strings for two text arguments, the base
                            // jurisdiction from UtilSettings, and null as the last argument. The
                            // errors it returns are appended to the local collection.
                            backOutErrors.addAppErrors(_TransLogCommandService.permitBackOut(serviceTransId, string.Empty, context, string.Empty, UtilSettings.BaseJuris,null));
                        }
                    }
                }
            }
            if (backOutErrors.extractErrors() != null)
            {
                errors.addAppErrors(backOutErrors);
            }
        }

        /// <summary>
        /// Cancels an escrow, bond or prepay payment in two separate transaction scopes. The first
        /// sets the invoice status to "E" and commits; the second reads the invoice again and backs
        /// out the transaction log. When no ambient transaction exists, the first commit stands
        /// even if the back-out throws later. Any exception is logged and rethrown wrapped twice:
        /// once by an inner catch and again by the outer one.
        /// </summary>
        public AppErrors cancelPaymentForEscrow(int phxSessionNbr, int phxSrvcTransId, string userId, string workstationId, int invoiceNbr, string userLanguagePref, string ipaddress, string mainframeuserid, string officeId, bool isNotCartCleanup, bool deleteWholeTransaction, SessionContext irpSessionContext)
        {
            AppErrors errors = new AppErrors();
            logger.debug("Entering PaymentSearchCommandService.cancelPaymentForEscrow()");
            try
            {
                // The caller's context is changed in place before any transaction starts, and
                // these values stay on it after the method returns.
                irpSessionContext.setUserId(userId);
                irpSessionContext.setWorkstationId(workstationId);
                irpSessionContext.UserLanguagePref = userLanguagePref;
                irpSessionContext.setipAddress(ipaddress);
                irpSessionContext.setOfficeId(officeId);
                irpSessionContext.MainFrameUserId = mainframeuserid;
                if (errors.extractErrors() == null)
                {
                    // Both scopes share these options: read-committed isolation and a timeout of
                    // IrpSettings.TransactionTimeout minutes (TimeSpan takes hours, minutes,
                    // seconds).
                    TransactionOptions options = new TransactionOptions();
                    options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                    options.Timeout = new TimeSpan(0, IrpSettings.TransactionTimeout, 0);
                    TransactionScope scope = null;
                    try
                    {
                        // TransactionScopeOption.Required joins an ambient transaction if one
                        // exists. In that case both steps commit or roll back together with it.
                        using (scope = new TransactionScope(TransactionScopeOption.Required, options))
                        {
                            EntInvoiceDto invDto = this._EntInvoiceDao.fetchInvDtls(invoiceNbr, string.Empty);
                            // The status is written only when it is not already "E", so a repeated
                            // call on an updated invoice issues no update.
                            if (invDto.getInvoiceStatus() != "E")
                            {
                                invDto.setInvoiceStatus("E");
                                this._EntInvoiceDao.updateEntInv(invDto);
                            }
                            // Complete marks the scope to commit when the using block disposes it.
                            // Setting the variable to null does not stop that disposal, because
                            // using keeps its own reference.
                            scope.Complete();
                            scope = null;
                        }
                    }
                    catch (Exception exec)
                    {
                        logger.fatal("Exception in IrpTransLogServiceImpl.cancelPaymentForEscrow(): First inner Try Block:" + exec);
                        throw new Exception("Exception in IrpTransLogServiceImpl.cancelPaymentForEscrow(): First inner Try Block:" + exec.Message, exec);
                    }
                    try
                    {
                        using (scope = new TransactionScope(TransactionScopeOption.Required, options))
                        {
                            AppErrors backOutErrors = new AppErrors();

                            // The invoice is read again inside the second scope instead of reusing
                            // the first copy.
                            EntInvoiceDto invDto = this._EntInvoiceDao.fetchInvDtls(invoiceNbr, string.Empty);
                            irpSessionContext.setSessionNbr(phxSessionNbr);
                            // transLogBackOut is given the session number read back from the
                            // context, so it must be set here first.
                            irpSessionContext.setTransectionId(phxSrvcTransId);

                            // If the program transaction text contains the escrow, bond or prepay
                            // code, the current action becomes CANCEL PRE PAID for the back-out.
                            // Otherwise the action stays as the caller set it.
                            if (StringUtil.contains(invDto.getProgramTxn(), PayTypedESC.ESCROW) || StringUtil.contains(invDto.getProgramTxn(), PayTypedESC.BOND) || StringUtil.contains(invDto.getProgramTxn(), PayTypedESC.PRE_PAY))
                            {
                                irpSessionContext.CurrentAction = "CANCEL PRE PAID";
                            }
                            // By default the MICRO_PAYMENT_PROCESS constant is passed to the
                            // back-out. deleteWholeTransaction replaces it with an empty string.
                            var transDelete = TransLog.MICRO_PAYMENT_PROCESS;
                            if (deleteWholeTransaction)
                            {
                                transDelete = string.Empty;
                            }
                            _TransLog.transLogBackOut(irpSessionContext.SessionNbr, phxSrvcTransId, transDelete, irpSessionContext);
                            // backOutErrors is merged into the result, and the scope commits only
                            // when it holds no errors. A scope disposed without Complete rolls its
                            // work back.
                            errors.addAppErrors(backOutErrors);
                            if (backOutErrors.extractErrors() == null)
                            {
                                scope.Complete();
                            }
                        }

                    }
                    catch (Exception exec)
                    {
                        // Wraps the failure with the original as the inner exception. The outer
                        // catch wraps it again.
                        logger.fatal("Exception in EntPaymentServiceImpl.cancelPaymentForEscrow(): Second inner Try Block:" + exec);
                        throw new Exception("Exception in EntPaymentServiceImpl.cancelPaymentForEscrow(): Second inner Try Block:" + exec.Message, exec);
                    }
                }
            }
            catch (Exception exec)
            {
                logger.fatal("Exception in PaymentSearchCommandService.cancelPaymentForEscrow():" + exec.Message, exec);
                throw new Exception("Exception in PaymentSearchCommandService.cancelPaymentForEscrow():" + exec.Message, exec);
            }

            logger.debug("Exiting PaymentSearchCommandService.cancelPaymentForEscrow()");
            return errors;
        }

        /// <summary>
        /// Cancels a miscellaneous-fee payment with the same transaction log back-out as
        /// cancelPaymentForEscrow. It uses a single scope and leaves the invoice status unchanged.
        /// </summary>
        public AppErrors cancelPaymentForMiscellaneous(int phxSessionNbr, int phxSrvcTransId, string userId,
            string workstationId, int invoiceNbr, string userLanguagePref, string ipaddress,
            string mainframeuserid, string officeId, bool isNotCartCleanup, bool deleteWholeTransaction,
            SessionContext irpSessionContext)
        {
            AppErrors errors = new AppErrors();
            logger.debug("Entering PaymentSearchCommandService.cancelPaymentForMiscellaneous()");
            try {
                    // The caller's identity is copied onto the shared context before the
                    // transaction, just as in the escrow cancel.
                    irpSessionContext.setUserId(userId);
                    irpSessionContext.setWorkstationId(workstationId);
                    irpSessionContext.UserLanguagePref = userLanguagePref;
                    irpSessionContext.setipAddress(ipaddress);
                    irpSessionContext.setOfficeId(officeId);
                    irpSessionContext.MainFrameUserId = mainframeuserid;
                if (errors.extractErrors() == null)
                {
                    TransactionOptions options = new TransactionOptions();
                    options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                    options.Timeout = new TimeSpan(0, IrpSettings.TransactionTimeout, 0);
                    TransactionScope scope = null;
                    try
                    {
                        using (scope = new TransactionScope(TransactionScopeOption.Required, options))
                        {
                            AppErrors backOutErrors = new AppErrors();
                            EntInvoiceDto invDto = this._EntInvoiceDao.fetchInvDtls(invoiceNbr, string.Empty);
                            irpSessionContext.setSessionNbr(phxSessionNbr);
                            irpSessionContext.setTransectionId(phxSrvcTransId);
                            // Only the miscellaneous-fee code in the program transaction text
                            // switches the current action to CANCEL PRE PAID.
                            if (StringUtil.contains(invDto.getProgramTxn(), PayTypedESC.MISCELLSNEOUDFEE))
                            {
                                irpSessionContext.CurrentAction = "CANCEL PRE PAID";
                            }
                            // Passes the MICRO_PAYMENT_PROCESS constant unless
                            // deleteWholeTransaction asks for an empty string.
                            var transDelete = TransLog.MICRO_PAYMENT_PROCESS;
                            if (deleteWholeTransaction)
                            {
                                transDelete = string.Empty;
                            }
                            _TransLog.transLogBackOut(irpSessionContext.SessionNbr, phxSrvcTransId, transDelete, irpSessionContext);
                            errors.addAppErrors(backOutErrors);
                            // The scope commits only when backOutErrors is empty. Otherwise
                            // disposal rolls the back-out back.
                            if (backOutErrors.extractErrors() == null)
                            {
                                scope.Complete();
                            }
                        }

                    }
                    catch (Exception exec)
                    {
                        logger.fatal("Exception in EntPaymentServiceImpl.cancelPaymentForMiscellaneous(): Second inner Try Block:" + exec);
                        throw new Exception("Exception in EntPaymentServiceImpl.cancelPaymentForMiscellaneous(): Second inner Try Block:" + exec.Message, exec);
                    }
                }
            }
            catch (Exception exec)
            {
                logger.fatal("Exception in PaymentSearchCommandService.cancelPaymentForEscrow():" + exec.Message, exec);
                throw new Exception("Exception in PaymentSearchCommandService.cancelPaymentForEscrow():" + exec.Message, exec);
            }
            logger.debug("Exiting PaymentSearchCommandService.cancelPaymentForEscrow()");
            return errors;
        }


        /// <summary>
        /// Sends the web-payment-failed email through the correspondence service and returns false
        /// when the service reports errors. Exceptions are not turned into false; they are logged
        /// and rethrown wrapped.
        /// </summary>
        public bool sendEmailNotificationInCaseFail(SessionContext context, MvWebPayDto webPayDto)
        {
            logger.debug("Entering PaymentCommandService.sendEmailNotificationInCaseFail()");
            EmailVo emailVo = new EmailVo();
            bool success = true;
            try
            {
                // The generic email fields carry web-payment data for the template: carrier name,
                // the web pay id converted to an int, the payment reference, a pay-type label and
                // the formatted amount.
                emailVo.Subject = AppResources.lblWPAYFAIL;
                emailVo.LegalName = webPayDto.CarrierName;
                emailVo.AccountNbr = StringUtil.ConvertToInt(webPayDto.WebPayUid);
                emailVo.FleetNo = webPayDto.PayRefId.ToString();
                // Pay type UIECH gets the e-check label; every other pay type gets the credit-card
                // label.
                emailVo.PermitType = webPayDto.PayType == "UIECH" ? AppResources.CashDrawerECheck : AppResources.CashDrawerCC;
                emailVo.WorkGroup = StringUtil.amtToString(webPayDto.PayAmt, true);
                emailVo.MtUrl = UtilSettings.AppUrlPathForEmailNotification;
                string templatetext = NotificationType.WEB_PAYMENT_FAILED;
                // Sent under ENT with the WEB_PAYMENT_FAILED template, an empty recipient
                // argument, and an attachment list that holds one empty string.
                AppErrors errors = _CorrespondenceCommandService.sendEmailForAllApp(context, "ENT", new List<string> { "" },
                        emailVo, "", templatetext, "Email", null);
                if (errors.extractErrors() != null)
                {
                    success = false;
                    logger.debug("PaymentCommandService.sendEmailNotificationInCaseFail():" + errors.extractString());
                }
            }
            catch (Exception exec)
            {
                logger.fatal("Exception in PaymentCommandService.sendEmailNotificationInCaseFail():" + exec.ToString());
                throw new Exception("Exception in PaymentCommandService.sendEmailNotificationInCaseFail():" + exec.Message, exec);
            }
            finally
            {
                // The finally block logs the exit on both the normal and the exception path.
                logger.debug("Exiting PaymentCommandService.sendEmailNotificationInCaseFail()");
            }
            return success;
        }

        /// <summary>
        /// Delivers the receipt at mergeFilePath according to payCollModel.outPutModelSelect,
        /// compared ignoring case. D sets it on the context for display, E emails it, F faxes it,
        /// and M emails it and then sets it for display. Nothing is delivered when mergeFilePath is
        /// empty. The email path replaces the caller's errors object with the one the
        /// correspondence service returns, while the fax path appends to the existing one.
        /// </summary>
        public void sendReport(SessionContext context, string reportTitle, List<string> invoicePdfFiles, string mergeFilePath, ref AppErrors errors, PaymentCollectionVo payCollModel)
        {
            // Joins account, fleet number, fleet expiry year, expiry month and supplement with
            // dots, then adds a timestamp to the millisecond. AppUtil.getReportFileName then
            // builds the user's report file name from it.
            string PdfName = "IRPFeeNotice_" + context.getAccountNumber().ToString() + "." + context.getFleetNumber().ToString() + "." + context.getFleetExpCcYy().ToString() + "." + context.getFleetExpMm().ToString() + "." + context.getSupplementNbr().ToString() + "." + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss-fff");
            PdfName = AppUtil.getReportFileName(PdfName, CredentialFileSuffix.PDF, context.getUserId());
            context.ReportTitle = reportTitle;
            if (StringUtil.equalsIgnoreCase(payCollModel.outPutModelSelect, "D"))
            {
                // The display flag is cleared first, so an empty mergeFilePath leaves nothing set
                // for display.
                context.DisplayPageInCredential = string.Empty;
                if (StringUtil.isNotEmpty(mergeFilePath))
                {
                    context.DisplayPageInCredential = "D";
                    // When the context already holds a report path containing "Title", the receipt
                    // and that report are merged into one new PDF, receipt first. The new file
                    // gets a Title_ name built from the same keys and timestamp format.
                    if (StringUtil.isNotBlank(context.ReportPath) && context.ReportPath.Contains("Title"))
                    {
                        List<string> pdfFiles = new List<string>();
                        pdfFiles.Add(mergeFilePath);
                        pdfFiles.Add(context.ReportPath);
                        string reportName = "Title_" + context.getAccountNumber().ToString() + "." + context.getFleetNumber().ToString() + "." + context.getFleetExpCcYy().ToString() + "." + context.getFleetExpMm().ToString() + "." + context.getSupplementNbr().ToString() + "." + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss-fff");
                        mergeFilePath = AppUtil.getReportFileName(reportName, CredentialFileSuffix.PDF, context != null ? context.UserId : string.Empty);
                        mergeFilePath = AppUtil.mergePdfFiles(pdfFiles, mergeFilePath, reportName, false);
                    }
                    // CurrentData and ReportPath both point at the final file, whether it was
                    // merged or not.
                    context.CurrentData = mergeFilePath;
                    context.ReportPath = mergeFilePath;
                }
            }
            // E and M send the same email. For M, the display step further down runs afterwards.
            if (StringUtil.equalsIgnoreCase(payCollModel.outPutModelSelect, "E") || StringUtil.equalsIgnoreCase(payCollModel.outPutModelSelect, "M"))
            {
                if (StringUtil.isNotEmpty(mergeFilePath))
                {
                    string subject = AppResources.lblPaymentReceiprt;
                    context.DisplayPageInCredential = string.Empty;
                    List<string> pdfAttachent = new List<string>();
                    pdfAttachent.Add(mergeFilePath);
                    EmailVo emailVo = new EmailVo();
                    emailVo.Subject = AppResources.lblPaymentReceiprt;
                    // The recipient is the model's email id, trimmed. The receipt label serves
                    // both as the email value's subject and as the subject argument.
                    string templatetext = EmailTemplateTxt.Template;
                    // Sending the Email
                    errors = _CorrespondenceCommandService.sendEmailForAllApp(context, "ENT", pdfAttachent,
                        emailVo, payCollModel.emailId.Trim(), templatetext, subject, null);
                }
            }
            else if (StringUtil.equalsIgnoreCase(payCollModel.outPutModelSelect, "F"))
            {
                if (StringUtil.isNotEmpty(mergeFilePath))
                {
                    bool success = false;
                    context.DisplayPageInCredential = string.Empty;
                    // Dashes are removed, e.g. "555-0100" becomes "5550100". The cleaned number is
                    // used for dialing and for the PhoneFaxForm pieces shown in the message.
                    string faxNbr = payCollModel.TAFaxNo.Replace("-", string.Empty);
                    PhoneFaxForm phoneFaxAreaCode = new PhoneFaxForm(faxNbr);
                    string faxText = "Payment Reciept";
                    // If the trimmed path is empty, doFax is skipped and success stays false, so
                    // the failure message is added.
                    if (mergeFilePath.Trim().Length > 0)
                    {
                        success = FaxSender.doFax(faxNbr, mergeFilePath);
                    }
                    // Success adds GEN1261 with the document label and the dash-joined number;
                    // failure adds GEN1262 with the number alone. Both are added to errors as
                    // messages, even on success.
                    if (success)
                    {
                        errors.addAppError(
                           UtilSettings.ApplicationMessages(ErrorMessages.GEN1261, new string[]{faxText, phoneFaxAreaCode.getFirstNum() + "-" +
                                           phoneFaxAreaCode.getSecNum() + "-" + phoneFaxAreaCode.getThrdNum()}));
                    }
                    else
                    {
                        errors.addAppError(
                        UtilSettings.ApplicationMessages(ErrorMessages.GEN1262, new string[]{phoneFaxAreaCode.getFirstNum() + "-" +
                                            phoneFaxAreaCode.getSecNum() + "-" + phoneFaxAreaCode.getThrdNum()}));
                    }
                }
            }
            // For M the display step runs after the email. The attachment sent is therefore the
            // receipt before any Title merge, and the context then points at the merged file.
            if (StringUtil.equalsIgnoreCase(payCollModel.outPutModelSelect, "M"))
            {
                context.DisplayPageInCredential = string.Empty;
                if (StringUtil.isNotEmpty(mergeFilePath))
                {
                    context.DisplayPageInCredential = "D";
                    if (StringUtil.isNotBlank(context.ReportPath) && context.ReportPath.Contains("Title"))
                    {
                        List<string> pdfFiles = new List<string>();
                        pdfFiles.Add(mergeFilePath);
                        pdfFiles.Add(context.ReportPath);
                        string reportName = "Title_" + context.getAccountNumber().ToString() + "." + context.getFleetNumber().ToString() + "." + context.getFleetExpCcYy().ToString() + "." + context.getFleetExpMm().ToString() + "." + context.getSupplementNbr().ToString() + "." + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss-fff");
                        mergeFilePath = AppUtil.getReportFileName(reportName, CredentialFileSuffix.PDF, context != null ? context.UserId : string.Empty);
                        mergeFilePath = AppUtil.mergePdfFiles(pdfFiles, mergeFilePath, reportName, false);
                    }
                    context.CurrentData = mergeFilePath;
                    context.ReportPath = mergeFilePath;
                }
            }
        }
    }
}
