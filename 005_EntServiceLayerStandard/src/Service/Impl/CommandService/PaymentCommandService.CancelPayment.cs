/*
 * Cancels every paid invoice of a cart and then reverses the cart's payment bookkeeping. Each paid
 * invoice is first sent to the cancel service for its program area, and the responses are gathered
 * into one error collection. Only if that collection holds no errors does a single transaction
 * run: it marks the cart deleted, sets the cart's invoice-payment links to "U", and rebuilds
 * customer credit escrow rows from the payment's method lines. The same transaction also records a
 * card-cancel escrow row and an activity log entry when they apply, then deletes the payment's
 * refund transactions. The order matters because the escrow work reads the invoice list, program
 * areas and session numbers gathered earlier, and the transactional phase is skipped whenever the
 * first phase reported an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using EntServiceLayer.Standard.Service.ICommand;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class PaymentCommandService : IPaymentCommandService
    {
        /// <summary>
        /// Returns the accumulated errors and messages instead of throwing for business failures;
        /// any exception is logged and rethrown wrapped. When isCartCleanUp is true, the
        /// production-date check and the invoice-status check are both bypassed, so every paid
        /// invoice is sent for cancellation.
        /// </summary>
        public AppErrors cancelPayment(int cartID, bool isCartCleanUp, SessionContext context)
        {
            // appErrors is the collection returned to the caller. The program-area responses are
            // added here, and its error part decides whether the transactional phase runs.
            AppErrors appErrors = new AppErrors();
            // appEr holds only the pending web payment notices. They are kept apart so they do not
            // count toward the error checks that gate the transaction, and they are merged into
            // appErrors only after the scope completes.
            AppErrors appEr = new AppErrors();
            // Set per invoice inside the loop; it is true only when the invoice's financial
            // payment is dated after the configured production live date.
            bool flagToCancelPaymentByDateCheck = false;
            try
            {
                List<EntInvoiceDto> invDto = new List<EntInvoiceDto>();

                List<EntInvoiceDto> entInvoiceDto = new List<EntInvoiceDto>();

                // Paid invoices for the cart are sorted by invoice number, highest first, so the
                // highest-numbered invoice is cancelled first and invDto[0] later refers to it
                // when its Description is read.
                invDto = _paymentQueryService.getMcsPaidInvoiceDtosGivenCartId(cartID);
                invDto = invDto.OrderByDescending(a => a.InvoiceNo).ToList();

                entInvoiceDto = new List<EntInvoiceDto>();

                List<int> lstSuppressedSession = new List<int>();

                foreach (EntInvoiceDto entInvoiceDtoObj in invDto)
                {
                    // Reset at the top of every pass so that a previous invoice's date result
                    // cannot allow this invoice to be cancelled.
                    flagToCancelPaymentByDateCheck = false;
                    MvInvPayDto mvInvPayDto = new MvInvPayDto();

                    MvFinPayDto mvFinPayDto = new MvFinPayDto();
                    // The date lookup runs only outside cart cleanup. During cleanup mvFinPayDto
                    // stays a freshly built object and is never read.
                    if (!isCartCleanUp)
                    {
                        // Finds the invoice-payment link for this invoice and cart, then the
                        // financial payment through the link's FinTransId. The cast assumes
                        // FinTransId has a value.
                        mvInvPayDto = _MvInvPayDao.getMvInvPayDtoByInvAndCartI(entInvoiceDtoObj.InvoiceNo, cartID);

                        mvFinPayDto = _mvFinPayDao.getMvFinPayDto((int)mvInvPayDto.FinTransId);
                        // The live date setting is parsed with the dd/MM/yyyy pattern and compared
                        // with a strict greater-than, so a payment stamped exactly at the live
                        // date's midnight counts as not after it and goes to the else branch.
                        if (mvFinPayDto.FinPayTransDt > Convert.ToDateTime(UtilSettings.ProductionLiveDate, StringUtil.CreateDateTimeFormatInfo("dd/MM/yyyy", "/")))
                        {
                            flagToCancelPaymentByDateCheck = true;
                        }
                    }

                    // Either a post-live-date payment or cart cleanup lets the invoice be
                    // cancelled. Otherwise the else branch logs the dates and adds a message
                    // instead.
                    if (flagToCancelPaymentByDateCheck || isCartCleanUp)
                    {
                        // The service transaction id of the invoice's session is carried in the
                        // request so the program-area service can act on that session.
                        int sessionTransactionId = _ServiceTransDao.getOldServiceTransId(entInvoiceDtoObj.SessionNbr);
                        // The request combines invoice data (session, invoice number), the cart
                        // id, and the caller's identity and location taken from the session
                        // context.
                        CancelPaymentRequestDto cancelPaymentRequestDto = new CancelPaymentRequestDto();
                        cancelPaymentRequestDto.SessionId = entInvoiceDtoObj.SessionNbr;
                        cancelPaymentRequestDto.SrvcTransId = sessionTransactionId;
                        cancelPaymentRequestDto.UserId = context.UserId;
                        cancelPaymentRequestDto.WorkStationId = context.WorkstationId;
                        cancelPaymentRequestDto.UserLanguagePref = context.UserLanguagePref;
                        cancelPaymentRequestDto.InvoiceNbr = entInvoiceDtoObj.InvoiceNo;
                        cancelPaymentRequestDto.Ipaddress = context.getipAddress();
                        cancelPaymentRequestDto.OfficeId = context.getOfficeId();
                        cancelPaymentRequestDto.CartId = cartID;
                        cancelPaymentRequestDto.MainFrameUserId = context.MainFrameUserId;
                        // Always the negation of isCartCleanUp, so services see true on a normal
                        // cancel and false during cleanup.
                        cancelPaymentRequestDto.IsNotCartCleanUp = isCartCleanUp ? false : true;

                        CancelPaymentResponseDto cancelPaymentResponseDto = new CancelPaymentResponseDto();
                        // On a normal cancel, an invoice whose status is exactly "I" is skipped
                        // silently, with no request and no message. During cleanup the status is
                        // ignored. The single bar is a non-short-circuit boolean OR, so both
                        // operands are evaluated.
                        if (entInvoiceDtoObj.InvoiceStatus != "I" | isCartCleanUp)
                        {
                            // Dispatch is by exact, case-sensitive match on the program area. An
                            // area matching none of the five branches leaves the response as a
                            // freshly built object, and its Error is still inspected below.
                            if (entInvoiceDtoObj.ProgramArea.Equals("IRP"))
                            {
                                cancelPaymentResponseDto = _irpCancelPaymentCommandService.CancelPaymentIRP(cancelPaymentRequestDto);
                            }
                            else if (entInvoiceDtoObj.ProgramArea.Equals("O/O"))
                            {
                                cancelPaymentResponseDto = _ooCommandService.CancelPaymentOO(cancelPaymentRequestDto);
                            }
                            else if (entInvoiceDtoObj.ProgramArea.Equals("IFTA"))
                            {
                                cancelPaymentResponseDto = _iIFTACommandServices.CancelPaymentIFTA(cancelPaymentRequestDto);
                            }
                            else if (entInvoiceDtoObj.ProgramArea.Equals("FTAX"))
                            {
                                cancelPaymentResponseDto = _iFTAXCommandService.CancelPaymentFTAX(cancelPaymentRequestDto);
                            }
                            else if (entInvoiceDtoObj.ProgramArea.Equals("LIC"))
                            {
                                cancelPaymentResponseDto = _licenseCommandService.CancelPayment(cancelPaymentRequestDto);
                            }

                            //UC-59//Start 
                            AppErrors ErrorAppList = AppUtil.extractErrors(cancelPaymentResponseDto.Error);
                            // The response's Error collection is added whole whenever extraction
                            // finds either errors or messages. That is how a service's error here
                            // later blocks the transactional phase.
                            AppErrors MsgAppList = AppUtil.extractMessages(cancelPaymentResponseDto.Error);

                            if (ErrorAppList != null || MsgAppList != null)
                            {
                                appErrors.addAppErrors(cancelPaymentResponseDto.Error);
                            }
                            //UC-59//End

                        }
                    }
                    else
                    {
                        // Reached only on a normal cancel when the payment is not after the live
                        // date. The message is appended and the loop moves on to the next invoice
                        // without sending a request.
                        logger.info("Cancel Payment not Perform because Payment Date is :" + mvFinPayDto.FinPayTransDt.ToString() + ", and ProductionLiveDate is:" + UtilSettings.ProductionLiveDate);

                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN6040));
                    }
                }

                // ReadCommitted isolation for the scope below. The TimeSpan arguments are hours,
                // minutes and seconds, so a TransactionTimeout setting of 5 gives a five-minute
                // limit.
                TransactionOptions ops = new TransactionOptions();
                ops.IsolationLevel = IsolationLevel.ReadCommitted;
                ops.Timeout = new TimeSpan(0, UtilSettings.TransactionTimeout, 0);

                // The payment reference id ties the cart to its web payments, its invoice-payment
                // links and its financial payment, all of which are loaded from it below.
                int payRefId = _paymentQueryService.getPayRefIdGivenCartId(cartID);

                // The cart and the financial payment are read before the transaction starts. They
                // are then changed or used for the writes inside it.
                MvCartDto mvCartDto = _MvCartDao.getByKey(cartID);

                MvFinPayDto mvFinPayDtoObj = _mvFinPayDao.getMvFinPayDtoByPayRefId(payRefId);

                // Pending web payments are checked only when the first phase produced no errors.
                // Each web payment whose status is "P" (case-insensitive) adds a notice with its
                // uid and auth code, using a different message key for internal and external
                // users.
                if (AppUtil.extractErrors(appErrors) == null)
                {
                    List<MvWebPayDto> lstMvWebPayDto = _MvWebPayDao.getWebPaymentByPayRefNbr(payRefId);
                    foreach (MvWebPayDto mvWebPayDtoObj in lstMvWebPayDto)
                    {
                        if (mvWebPayDtoObj != null && StringUtil.equalsIgnoreCase(mvWebPayDtoObj.PayStatInd, "P"))
                        {
                            if (context.IsInternal)
                            {
                                appEr.addAppError(UtilSettings.ApplicationMessages("ENTPAY75", mvWebPayDtoObj.WebPayUid.ToString(), mvWebPayDtoObj.Auth));
                            }
                            else
                            {
                                appEr.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY203, mvWebPayDtoObj.WebPayUid.ToString(), mvWebPayDtoObj.Auth));
                            }
                        }
                    }
                }

                // appErrors is not modified after the previous check, so this evaluates the same
                // way. Any error from the first phase takes the else branch and no database
                // changes are made.
                if (AppUtil.extractErrors(appErrors) == null) //if the invoice in invoice list is not able to be cancelled, cancellation is aborted
                {
                    // Required joins an ambient transaction if one exists, otherwise it starts a
                    // new one. The program-area cancel calls above run before this scope opens, so
                    // a rollback here does not undo them.
                    using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, ops))
                    {
                        // cancel escrow
                        foreach (EntInvoiceDto entInInvsDto in entInvoiceDto)
                        {
                            // Each entry's escrow is cancelled using the service transaction id of
                            // its session, and the returned messages are added to appErrors.
                            int sessionTransactionId = _ServiceTransDao.getOldServiceTransId(entInInvsDto.SessionNbr);
                            appErrors.addAppErrors(cancelPaymentForEscrow(entInInvsDto.SessionNbr, sessionTransactionId, context.UserId,
                                context.WorkstationId, entInInvsDto.InvoiceNo, context.UserLanguagePref, context.getipAddress(), context.MainFrameUserId, context.getOfficeId(),
                                isCartCleanUp, true,
                                context));
                        }

                        //update cart as 'Deleted'
                        mvCartDto.CartStatInd = CartStatus.DELETED;
                        // The cart row is stamped with the current time, user and workstation
                        // along with the deleted status, and is written inside the transaction.
                        mvCartDto.LastUpdTs = DateTime.Now;
                        mvCartDto.LastUpdUserid = context.UserId;
                        mvCartDto.WorkstationId = context.WorkstationId;
                        _MvCartDao.updateMvCartDto(mvCartDto);

                        // Links are updated only for a positive reference id. Every
                        // invoice-payment link under that reference gets status "U" and fresh
                        // audit fields.
                        if (payRefId > 0)
                        {
                            List<MvInvPayDto> lstMvInvPayDto = _MvInvPayDao.getInvPayDtosGivenPayRefId(payRefId);
                            foreach (MvInvPayDto mvInvPayDto in lstMvInvPayDto)
                            {
                                mvInvPayDto.InvPayStat = "U";
                                mvInvPayDto.LastUpdTs = DateTime.Now;
                                mvInvPayDto.LastUpdUserid = context.UserId;
                                mvInvPayDto.WorkstationId = context.WorkstationId;
                                _MvInvPayDao.updateMvInvPayDto(mvInvPayDto);
                            }
                        }

                        // programTypes gathers the distinct program areas and sessionNumbers
                        // gathers every invoice's session, duplicates included. Both act as
                        // filters for each escrow lookup that follows.
                        bool isCrCardPayment = false;
                        List<string> programTypes = new List<string>();
                        List<int> sessionNumbers = new List<int>();
                        foreach (EntInvoiceDto invoice in invDto)
                        {
                            if (!programTypes.Contains(invoice.ProgramArea))
                            {
                                programTypes.Add(invoice.ProgramArea);
                            }

                            sessionNumbers.Add(invoice.SessionNbr);
                        }
                        // All escrow and refund work depends on the financial payment found for
                        // the reference id. Without one, only the cart and link updates are
                        // committed.
                        if (mvFinPayDtoObj != null)
                        {
                            DateTime finTransDate = mvFinPayDtoObj.FinPayDt;
                            finTransDate = finTransDate.Date;
                            // The flag is true only when the payment date's calendar day equals
                            // today's local date. For example, a payment made the day before gives
                            // false, so every method line is treated as one list below.
                            isCrCardPayment = finTransDate.Equals(DateTime.Today.Date) ? true : false;

                            // The method lines are fetched with payRefId, which is passed as the
                            // argument of a call named for a financial transaction id.
                            List<MvFinPayMethodDto> paymentList = _paymentQueryService.getPaymentListByFinTransId(payRefId);
                            List<MvFinPayMethodDto> paymentList2 = new List<MvFinPayMethodDto>();

                            List<MvFinPayMethodDto> iscCrPaymentList = new List<MvFinPayMethodDto>();
                            List<MvFinPayMethodDto> oscCrPaymentList = new List<MvFinPayMethodDto>();
                            List<MvFinPayMethodDto> crPaymentList = new List<MvFinPayMethodDto>();

                            // On a same-day payment, the lines are split by case-insensitive pay
                            // type into three groups: ISC types, PR types, and the two card types.
                            // On other days the three groups stay empty.
                            if (isCrCardPayment)
                            {
                                iscCrPaymentList = paymentList.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType, "CIISC",
                                    "UIISC", "CIOSC",
                                    "UIOSC")).ToList();

                                oscCrPaymentList = paymentList.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType,
                                    "CIIPR", "UIIPR",
                                    "CIOPR", "UIOPR")).ToList();

                                crPaymentList = paymentList.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType,
                                    "CIDEC",
                                    "CICRD")).ToList();
                            }

                            // The ISC block runs for any payment not made today, using all method
                            // lines, or for a same-day payment that has ISC lines, using only
                            // those.
                            if (!isCrCardPayment || (iscCrPaymentList.Count > 0))
                            {
                                paymentList2 = isCrCardPayment ? iscCrPaymentList : paymentList;

                                // Amounts are summed by case-sensitive prefix. For lines CIISC 30,
                                // UIISC 20 and CIDEC 10 on an earlier day, ciIscAmt is 40 and
                                // uiIscAmt is 20, because on that path every "CI" line counts. On
                                // a same-day payment only the ISC group is summed.
                                decimal ciIscAmt = paymentList2.Where(a => (a.PayType.StartsWith("CI"))).Sum(a => a.PayAmt);
                                decimal uiIscAmt = paymentList2.Where(a => (a.PayType.StartsWith("UI"))).Sum(a => a.PayAmt);

                                // No escrow is rebuilt when the highest-numbered invoice's
                                // Description is exactly "PRE-PAID".
                                if (invDto[0].Description != "PRE-PAID")
                                {
                                    if (ciIscAmt > 0 || uiIscAmt > 0)
                                    {
                                        EntClientDto customerDto = _entClientQueryService.getEntClientDto(mvCartDto.Can);

                                        // CI-ISC
                                        if (ciIscAmt > 0)
                                        {
                                            String escrowPayType = string.Empty;
                                            int can = mvCartDto.PayerCan;
                                            List<string> pType = new List<string>();
                                            // The lookup filters on CIISC when any invoice is IRP,
                                            // otherwise on CIOSC. The same IRP test later picks
                                            // the new row's pay type and app type, so filter and
                                            // row always match.
                                            if (programTypes.Contains("IRP"))
                                            {
                                                pType.Add("CIISC");
                                            }
                                            else
                                            {
                                                pType.Add("CIOSC");
                                            }
                                            // The new escrow row starts from the cart and the
                                            // restored amount through convertToMvCustCrEscrowDto.
                                            // It is only inserted if an existing row is found
                                            // below.
                                            MvCustCrEscrowDto mvCustCrEscrowDto = convertToMvCustCrEscrowDto(mvCartDto, ciIscAmt, context);
                                            // This CI-ISC lookup uses the cart's Can. The other
                                            // three restore branches look up by PayerCan.
                                            List<MvCustCrEscrowDto> lstMvCustCrEscrowDto = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(mvCartDto.Can,
                                                programTypes, sessionNumbers, pType, paymentStatusInd.AVIALABLE, true, false);
                                            if (programTypes.Contains("IRP"))
                                            {
                                                escrowPayType = "CIISC";
                                                mvCustCrEscrowDto.AppType = "IRP";
                                                // Both branches set can to the cart's Can, so the
                                                // new row is owned by the same account used for the
                                                // lookup.
                                                can = mvCartDto.Can;
                                            }
                                            else
                                            {
                                                escrowPayType = "CIOSC";
                                                mvCustCrEscrowDto.AppType = "O/O";
                                                can = mvCartDto.Can;
                                            }
                                            mvCustCrEscrowDto.EscrowPayType = escrowPayType;
                                            mvCustCrEscrowDto.Can = can;
                                            // Only the first row whose pay type starts with "CI"
                                            // is used. When none is found, nothing is written for
                                            // this amount.
                                            MvCustCrEscrowDto mvCustCrEscrowDto1 = lstMvCustCrEscrowDto.Where(a => a.EscrowPayType.StartsWith("CI")).FirstOrDefault();
                                            if (mvCustCrEscrowDto1 != null)
                                            {
                                                // The balance carries forward only when the existing
                                                // row is positive. For example, an existing row at
                                                // 50 and a restored 30 give CrAmtPrev 50 and
                                                // CrAmtCur 80. At zero or below, the new row keeps
                                                // only the restored amount.
                                                if (mvCustCrEscrowDto1.CrAmtCur > 0)
                                                {
                                                    mvCustCrEscrowDto.CrAmtPrev = mvCustCrEscrowDto1.CrAmtCur;
                                                    mvCustCrEscrowDto.CrAmtCur = mvCustCrEscrowDto.CrAmtCur + mvCustCrEscrowDto1.CrAmtCur;
                                                }

                                                // The new row is tied to this payment's financial
                                                // transaction but keeps the old row's session and
                                                // service transaction. The old row is marked
                                                // Consumed before the new row is inserted.
                                                mvCustCrEscrowDto.FinTransId = mvFinPayDtoObj.FinTransId;
                                                mvCustCrEscrowDto.SessionNbr = mvCustCrEscrowDto1.SessionNbr;
                                                mvCustCrEscrowDto.SrvcTransId = mvCustCrEscrowDto1.SrvcTransId;
                                                mvCustCrEscrowDto1.EscrowStatInd = paymentStatusInd.Consumed;
                                                mvCustCrEscrowDto1.LastUpdTs = DateTime.Now;
                                                mvCustCrEscrowDto1.LastUpdUserid = context.UserId;
                                                _MvCustCrEscrowDao.updateMvCustCrEscrowDto(mvCustCrEscrowDto1);
                                                _MvCustCrEscrowDao.insertMvCustCrEscrowDto(mvCustCrEscrowDto);
                                            }
                                        }

                                        // UI-ISC
                                        if (uiIscAmt > 0)
                                        {
                                            // UI-ISC mirrors the CI-ISC branch. The lookup uses
                                            // PayerCan and the pay type UIISC or UIOSC, while the
                                            // new row's Can is still set to the cart's Can.
                                            List<string> pType = new List<string>();
                                            if (programTypes.Contains("IRP"))
                                            {
                                                pType.Add("UIISC");
                                            }
                                            else
                                            {
                                                pType.Add("UIOSC");
                                            }
                                            MvCustCrEscrowDto mvCustCrEscrowDto = convertToMvCustCrEscrowDto(mvCartDto, uiIscAmt, context);
                                            List<MvCustCrEscrowDto> lstMvCustCrEscrowDto = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(mvCartDto.PayerCan,
                                                programTypes, sessionNumbers, pType, paymentStatusInd.AVIALABLE, true, false);
                                            string escrowPayType2 = "";
                                            int uiIscCan = mvCartDto.PayerCan;
                                            if (programTypes.Contains("IRP"))
                                            {
                                                escrowPayType2 = "UIISC";
                                                mvCustCrEscrowDto.AppType = "IRP";
                                                uiIscCan = mvCartDto.Can;
                                            }
                                            else
                                            {
                                                escrowPayType2 = "UIOSC";
                                                mvCustCrEscrowDto.AppType = "O/O";
                                                uiIscCan = mvCartDto.Can;
                                            }
                                            mvCustCrEscrowDto.EscrowPayType = escrowPayType2;
                                            mvCustCrEscrowDto.Can = uiIscCan;
                                            // Picks the first "UI" row at the payer account. The
                                            // same rule of carrying the balance forward and
                                            // consuming the old row applies.
                                            MvCustCrEscrowDto mvCustCrEscrowDto1 = lstMvCustCrEscrowDto.Where(a => a.EscrowPayType.StartsWith("UI")).FirstOrDefault();
                                            if (mvCustCrEscrowDto1 != null)
                                            {
                                                if (mvCustCrEscrowDto1.CrAmtCur > 0)
                                                {
                                                    mvCustCrEscrowDto.CrAmtPrev = mvCustCrEscrowDto1.CrAmtCur;
                                                    mvCustCrEscrowDto.CrAmtCur = mvCustCrEscrowDto.CrAmtCur + mvCustCrEscrowDto1.CrAmtCur;
                                                }
                                                mvCustCrEscrowDto.FinTransId = mvFinPayDtoObj.FinTransId;
                                                mvCustCrEscrowDto.SessionNbr = mvCustCrEscrowDto1.SessionNbr;
                                                mvCustCrEscrowDto.SrvcTransId = mvCustCrEscrowDto1.SrvcTransId;
                                                mvCustCrEscrowDto1.EscrowStatInd = paymentStatusInd.Consumed;
                                                _MvCustCrEscrowDao.updateMvCustCrEscrowDto(mvCustCrEscrowDto1);
                                                _MvCustCrEscrowDao.insertMvCustCrEscrowDto(mvCustCrEscrowDto);
                                            }
                                        }
                                    }
                                }
                            }

                            // The PR block does real work only on a same-day payment with PR
                            // lines. On other days oscCrPaymentList is empty, so both sums are
                            // zero and nothing is written.
                            if (!isCrCardPayment || (oscCrPaymentList.Count > 0))
                            {
                                // For lines CIIPR 15 and UIIPR 5, ciOscAmt is 15 and uiOscAmt is
                                // 5.
                                decimal ciOscAmt = oscCrPaymentList.Where(a => (a.PayType.StartsWith("CI"))).Sum(a => a.PayAmt);
                                decimal uiOscAmt = oscCrPaymentList.Where(a => (a.PayType.StartsWith("UI"))).Sum(a => a.PayAmt);

                                if (invDto[0].Description != "PRE-PAID")
                                {
                                    if (ciOscAmt > 0 || uiOscAmt > 0)
                                    {
                                        EntClientDto customerDto = _entClientQueryService.getEntClientDto(mvCartDto.PayerCan);

                                        // CI-OSC
                                        if (ciOscAmt > 0)
                                        {
                                            string escrowPayType3 = "";
                                            List<string> pType = new List<string>();
                                            // The filter is CIIPR when any invoice is IRP,
                                            // otherwise CIOPR. The lookup account here is the
                                            // cart's PayerCan.
                                            if (programTypes.Contains("IRP"))
                                            {
                                                pType.Add("CIIPR");
                                            }
                                            else
                                            {
                                                pType.Add("CIOPR");
                                            }
                                            MvCustCrEscrowDto mvCustCrEscrowDto = convertToMvCustCrEscrowDto(mvCartDto, ciOscAmt, context);
                                            List<MvCustCrEscrowDto> lstMvCustCrEscrowDto = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(mvCartDto.PayerCan,
                                                programTypes, sessionNumbers, pType, paymentStatusInd.AVIALABLE, true, false);
                                            if (programTypes.Contains("IRP"))
                                            {
                                                escrowPayType3 = "CIIPR";
                                                mvCustCrEscrowDto.AppType = "IRP";
                                            }
                                            else
                                            {
                                                escrowPayType3 = "CIOPR";
                                                mvCustCrEscrowDto.AppType = "O/O";
                                            }
                                            // Can is not reassigned in this branch, so the new row
                                            // keeps whatever convertToMvCustCrEscrowDto gave it.
                                            mvCustCrEscrowDto.EscrowPayType = escrowPayType3;
                                            MvCustCrEscrowDto mvCustCrEscrowDto1 = lstMvCustCrEscrowDto.Where(a => a.EscrowPayType.StartsWith("CI")).FirstOrDefault();
                                            if (mvCustCrEscrowDto1 != null)
                                            {
                                                // Same carry-forward as the ISC branches. An
                                                // existing 20 plus a restored 15 gives CrAmtPrev 20
                                                // and CrAmtCur 35. The old row is stamped, marked
                                                // Consumed and updated before the insert.
                                                if (mvCustCrEscrowDto1.CrAmtCur > 0)
                                                {
                                                    mvCustCrEscrowDto.CrAmtPrev = mvCustCrEscrowDto1.CrAmtCur;
                                                    mvCustCrEscrowDto.CrAmtCur = mvCustCrEscrowDto.CrAmtCur + mvCustCrEscrowDto1.CrAmtCur;
                                                }
                                                mvCustCrEscrowDto1.EscrowStatInd = paymentStatusInd.Consumed;
                                                mvCustCrEscrowDto1.LastUpdTs = DateTime.Now;
                                                mvCustCrEscrowDto1.LastUpdUserid = context.UserId;
                                                mvCustCrEscrowDto.FinTransId = mvFinPayDtoObj.FinTransId;
                                                mvCustCrEscrowDto.SessionNbr = mvCustCrEscrowDto1.SessionNbr;
                                                mvCustCrEscrowDto.SrvcTransId = mvCustCrEscrowDto1.SrvcTransId;
                                                _MvCustCrEscrowDao.updateMvCustCrEscrowDto(mvCustCrEscrowDto1);
                                                _MvCustCrEscrowDao.insertMvCustCrEscrowDto(mvCustCrEscrowDto);
                                            }
                                        }

                                        // UI-OSC
                                        if (uiOscAmt > 0)
                                        {
                                            // UI-OSC mirrors the CI-OSC branch with UIIPR or UIOPR
                                            // as the filter and the first "UI" row as the source
                                            // of the balance.
                                            List<string> pType = new List<string>();
                                            if (programTypes.Contains("IRP"))
                                            {
                                                pType.Add("UIIPR");
                                            }
                                            else
                                            {
                                                pType.Add("UIOPR");
                                            }
                                            MvCustCrEscrowDto mvCustCrEscrowDto = convertToMvCustCrEscrowDto(mvCartDto, uiOscAmt, context);
                                            List<MvCustCrEscrowDto> lstMvCustCrEscrowDto = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(mvCartDto.PayerCan,
                                                programTypes, sessionNumbers, pType, paymentStatusInd.AVIALABLE, true, false);
                                            string escrowPayType4 = "";
                                            if (programTypes.Contains("IRP"))
                                            {
                                                escrowPayType4 = "UIIPR";
                                                mvCustCrEscrowDto.AppType = "IRP";
                                            }
                                            else
                                            {
                                                escrowPayType4 = "UIOPR";
                                                mvCustCrEscrowDto.AppType = "O/O";
                                            }
                                            mvCustCrEscrowDto.EscrowPayType = escrowPayType4;
                                            MvCustCrEscrowDto mvCustCrEscrowDto1 = lstMvCustCrEscrowDto.Where(a => a.EscrowPayType.StartsWith("UI")).FirstOrDefault();
                                            if (mvCustCrEscrowDto1 != null)
                                            {
                                                if (mvCustCrEscrowDto1.CrAmtCur > 0)
                                                {
                                                    mvCustCrEscrowDto.CrAmtPrev = mvCustCrEscrowDto1.CrAmtCur;
                                                    mvCustCrEscrowDto.CrAmtCur = mvCustCrEscrowDto.CrAmtCur + mvCustCrEscrowDto1.CrAmtCur;
                                                }
                                                mvCustCrEscrowDto.FinTransId = mvFinPayDtoObj.FinTransId;
                                                mvCustCrEscrowDto.SessionNbr = mvCustCrEscrowDto1.SessionNbr;
                                                mvCustCrEscrowDto.SrvcTransId = mvCustCrEscrowDto1.SrvcTransId;
                                                mvCustCrEscrowDto1.EscrowStatInd = paymentStatusInd.Consumed;
                                                _MvCustCrEscrowDao.updateMvCustCrEscrowDto(mvCustCrEscrowDto1);
                                                _MvCustCrEscrowDao.insertMvCustCrEscrowDto(mvCustCrEscrowDto);
                                            }
                                        }
                                    }
                                }
                            }

                            // Loads every escrow row booked under this financial transaction and
                            // keeps only those with the payment-collection reason, to reverse them
                            // below.
                            List<MvCustCrEscrowDto> escrowList1 = _MvCustCrEscrowDao.getMvCustCrEscrowDtosByFinalcialTransId(mvFinPayDtoObj.FinTransId);

                            List<MvCustCrEscrowDto> escrowList = new List<MvCustCrEscrowDto>();
                            if (escrowList1.Count > 0)
                            {
                                escrowList = escrowList1.Where(a => a.EscrowReason.Equals(EscrowReasonCodes.PAYMENT_COLLECTION)).ToList();
                            }

                            // a non CD payment may have escrow collection
                            if (isCrCardPayment && escrowList.Count > 0)
                            {
                                // Only the first collection row with exact pay type CIISC or CIOSC
                                // is reversed on the CI side.
                                MvCustCrEscrowDto result = escrowList.Where(a => a.EscrowPayType.Equals("CIISC")
                                    || a.EscrowPayType.Equals("CIOSC")).FirstOrDefault();
                                if (result != null)
                                {
                                    MvCustCrEscrowDto newDto = new MvCustCrEscrowDto();
                                    // The replacement row starts with a zero amount, which is kept
                                    // if no positive available balance is found.
                                    newDto = convertToMvCustCrEscrowDto(mvCartDto, 0, context);

                                    List<string> pType = new List<string>();
                                    if (programTypes.Contains("IRP"))
                                    {
                                        pType.Add("CIISC");
                                    }
                                    else
                                    {
                                        pType.Add("CIOSC");
                                    }

                                    string escrowPayType = "";

                                    int can = mvCartDto.PayerCan;
                                    // BEGIN: UC--59

                                    String[] strsCancelFromDescription = invDto[0].Description.Split(';');

                                    // When the first field is "O/O" (case-insensitive) and the
                                    // sixth contains "CANCEL", the account is taken from the first
                                    // escrow row of the highest invoice's own financial
                                    // transaction, if that row exists.
                                    if(StringUtil.equalsIgnoreCase(strsCancelFromDescription[0],"O/O") && strsCancelFromDescription[5].Contains("CANCEL"))
                                    {
                                        MvInvPayDto InvPayDto = _MvInvPayDao.getMvInvPayDtoByInvAndCartI(invDto[0].getInvoiceNo(), mvCartDto.CartId);
                                        List<MvCustCrEscrowDto> MvCustCrEscList = _MvCustCrEscrowDao.getMvCustCrEscrowDtosByFinalcialTransId(StringUtil.ConvertToInt(InvPayDto.FinTransId.ToString()));
                                        if (MvCustCrEscList.Count > 0)
                                        {
                                            can = MvCustCrEscList[0].Can;
                                        }
                                    }
                                    // End: UC--59

                                    List<MvCustCrEscrowDto> lstMvCustCrEscrowDto = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(can,
                                        programTypes, sessionNumbers, pType, paymentStatusInd.AVIALABLE, true, false);
                                    if (programTypes.Contains("IRP"))
                                    {
                                        escrowPayType = "CIISC";
                                        newDto.AppType = "IRP";
                                    }
                                    else
                                    {
                                        escrowPayType = "CIOSC";
                                        newDto.AppType = "O/O";
                                    }
                                    newDto.EscrowPayType = escrowPayType;
                                    newDto.Can = can;
                                    // The reversal applies to the first "CI" row available at the
                                    // chosen account.
                                    MvCustCrEscrowDto mvCustCrEscrowDto1 = lstMvCustCrEscrowDto.Where(a => a.EscrowPayType.StartsWith("CI")).FirstOrDefault();
                                    if (mvCustCrEscrowDto1 != null)
                                    {
                                        if (mvCustCrEscrowDto1.CrAmtCur > 0)
                                        {
                                            newDto.CrAmtPrev = mvCustCrEscrowDto1.CrAmtCur;
                                            // oldAmt is what the collection row added. For a
                                            // collection row with prev 100 and cur 140, oldAmt is
                                            // 40, and an available row at 140 yields a new row
                                            // with CrAmtPrev 140 and CrAmtCur 100.
                                            decimal oldAmt = result.CrAmtCur - result.CrAmtPrev;
                                            newDto.CrAmtCur = mvCustCrEscrowDto1.CrAmtCur - oldAmt;
                                        }
                                        newDto.FinTransId = mvFinPayDtoObj.FinTransId;
                                        newDto.SessionNbr = mvCustCrEscrowDto1.SessionNbr;
                                        newDto.SrvcTransId = mvCustCrEscrowDto1.SrvcTransId;
                                        // The available row is consumed and the reduced balance is
                                        // inserted as its successor under this financial
                                        // transaction.
                                        mvCustCrEscrowDto1.EscrowStatInd = paymentStatusInd.Consumed;
                                        mvCustCrEscrowDto1.LastUpdTs = DateTime.Now;
                                        mvCustCrEscrowDto1.LastUpdUserid = context.UserId;
                                        _MvCustCrEscrowDao.updateMvCustCrEscrowDto(mvCustCrEscrowDto1);
                                        _MvCustCrEscrowDao.insertMvCustCrEscrowDto(newDto);
                                    }
                                }

                                //UI
                                MvCustCrEscrowDto result2 = escrowList.Where(a => a.EscrowPayType.Equals("UIISC")
                                    || a.EscrowPayType.Equals("UIOSC")).FirstOrDefault();
                                if (result2 != null)
                                {
                                    MvCustCrEscrowDto newDto = new MvCustCrEscrowDto();
                                    newDto = convertToMvCustCrEscrowDto(mvCartDto, 0, context);

                                    List<string> pType = new List<string>();
                                    if (programTypes.Contains("IRP"))
                                    {
                                        pType.Add("UIISC");
                                    }
                                    else
                                    {
                                        pType.Add("UIOSC");
                                    }

                                    string escrowPayType = "";

                                    int can = mvCartDto.PayerCan;
                                    // BEGIN: UC--59

                                    String[] strsCancelFromDescription = invDto[0].Description.Split(';');

                                    if (StringUtil.equalsIgnoreCase(strsCancelFromDescription[0], "O/O") && strsCancelFromDescription[5].Contains("CANCEL"))
                                    {
                                        MvInvPayDto InvPayDto = _MvInvPayDao.getMvInvPayDtoByInvAndCartI(invDto[0].getInvoiceNo(), mvCartDto.CartId);
                                        List<MvCustCrEscrowDto> MvCustCrEscList = _MvCustCrEscrowDao.getMvCustCrEscrowDtosByFinalcialTransId(StringUtil.ConvertToInt(InvPayDto.FinTransId.ToString()));
                                        if (MvCustCrEscList.Count > 0)
                                        {
                                            can = MvCustCrEscList[0].Can;
                                        }
                                    }
                                    // End: UC--59

                                    List<MvCustCrEscrowDto> lstMvCustCrEscrowDto = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(can,
                                        programTypes, sessionNumbers, pType, paymentStatusInd.AVIALABLE, true, false);
                                    if (programTypes.Contains("IRP"))
                                    {
                                        escrowPayType = "UIISC";
                                        newDto.AppType = "IRP";
                                    }
                                    else
                                    {
                                        escrowPayType = "UIOSC";
                                        newDto.AppType = "O/O";
                                    }
                                    newDto.EscrowPayType = escrowPayType;
                                    newDto.Can = can;
                                    MvCustCrEscrowDto mvCustCrEscrowDto1 = lstMvCustCrEscrowDto.Where(a => a.EscrowPayType.StartsWith("UI")).FirstOrDefault();
                                    if (mvCustCrEscrowDto1 != null)
                                    {
                                        if (mvCustCrEscrowDto1.CrAmtCur > 0)
                                        {
                                            newDto.CrAmtPrev = mvCustCrEscrowDto1.CrAmtCur;
                                            // For a collection row with prev 30 and cur 45, oldAmt
                                            // is 15, so an available UI row at 60 becomes a new
                                            // row at 45 with CrAmtPrev 60.
                                            decimal oldAmt = result2.CrAmtCur - result2.CrAmtPrev;
                                            newDto.CrAmtCur = mvCustCrEscrowDto1.CrAmtCur - oldAmt;
                                        }
                                        newDto.FinTransId = mvFinPayDtoObj.FinTransId;
                                        newDto.SessionNbr = mvCustCrEscrowDto1.SessionNbr;
                                        newDto.SrvcTransId = mvCustCrEscrowDto1.SrvcTransId;
                                        mvCustCrEscrowDto1.EscrowStatInd = paymentStatusInd.Consumed;
                                        mvCustCrEscrowDto1.LastUpdTs = DateTime.Now;
                                        mvCustCrEscrowDto1.LastUpdUserid = context.UserId;
                                        _MvCustCrEscrowDao.updateMvCustCrEscrowDto(mvCustCrEscrowDto1);
                                        _MvCustCrEscrowDao.insertMvCustCrEscrowDto(newDto);
                                    }
                                }
                            }
                            // Card lines of a same-day payment are recorded as one new cancel
                            // escrow row. This row does not replace an existing one.
                            if (isCrCardPayment && crPaymentList.Count > 0)//deal with credit card escrow
                            {
                                MvCustCrEscrowDto newDto = new MvCustCrEscrowDto();

                                newDto.AppType = programTypes.Contains("IRP") ? "IRP" : "O/O";
                                // The row belongs to the payment's paying account and copies the
                                // session, financial transaction and service transaction from the
                                // financial payment. The escrow number and reference id are both
                                // zero.
                                newDto.Can = mvFinPayDtoObj.PayCan;
                                newDto.EscrowNbr = 0;
                                newDto.SessionNbr = mvFinPayDtoObj.SessionNbr;
                                newDto.FinTransId = mvFinPayDtoObj.FinTransId;
                                newDto.SrvcTransId = mvFinPayDtoObj.SrvcTransId;
                                // The amount is the sum of all card lines. For example, CIDEC 25
                                // and CICRD 75 give CrAmtCur 100 with CrAmtPrev 0.
                                newDto.CrAmtCur = crPaymentList.Sum(a => a.PayAmt);
                                newDto.CrAmtPrev = 0;
                                newDto.EscrowPayType = programTypes.Contains("IRP") ? "CIISC" : "CIOSC";
                                // Cancel status, the card-cancel reason and the account-credit
                                // refund indicator mark this row as a credited card cancellation.
                                newDto.EscrowStatInd = paymentStatusInd.CANCEL;
                                newDto.RefundInd = changeAmtStatus.ACCOUNT_CREDIT;
                                newDto.EscrowReason = EscrowReasonCodes.CARD_CANCEL;
                                newDto.PayRefId = 0;
                                newDto.PrePayInd = "Y";
                                newDto.CrDt = DateTime.Now;
                                newDto.TransDt = DateTime.Now;
                                newDto.PrePaySessionId = 0;
                                newDto.CreateTs = DateTime.Now;
                                newDto.CreateUserid = context.UserId;
                                newDto.LastUpdTs = DateTime.Now;
                                newDto.LastUpdUserid = context.UserId;
                                newDto.WorkstationId = context.WorkstationId;
                                newDto.OfficeId = context.OfficeId;
                                _MvCustCrEscrowDao.insertMvCustCrEscrowDto(newDto);

                                // An activity entry is written only when a web payment exists for
                                // the financial transaction.
                                List<MvWebPayDto> webPayList = _MvWebPayDao.getWebPaymentByFinancialTransId(mvFinPayDtoObj.FinTransId);

                                if (webPayList.Count > 0)
                                {
                                    string webPayStr = "";
                                    // The summary uses the first web payment as
                                    // semicolon-separated key#value pairs and keeps only the last
                                    // four characters of the card mask. A mask shorter than four
                                    // characters makes Substring throw.
                                    webPayStr = "WebPayId#" + webPayList[0].WebPayUid.ToString() + ";FinTransId#" + webPayList[0].FinTransId.ToString() + ";MaskNo#" + webPayList[0].CcMaskNbr.Substring(webPayList[0].CcMaskNbr.Length - 4) + ";AuthCd#" + webPayList[0].Auth + ";Amount#" + webPayList[0].PayAmt;
                                    string activityComment = "";
                                    // The comment is taken from the shared settings' session
                                    // context rather than the context parameter, and only when its
                                    // trimmed text is not blank.
                                    if (UtilSettings.SessionContext.IrpMessage != null)
                                    {
                                        if (UtilSettings.SessionContext.IrpMessage.Trim() != "")
                                        {
                                            activityComment = UtilSettings.SessionContext.IrpMessage.Trim();
                                        }
                                    }
                                    // Logs a PAYMENT CANCEL-SUPP activity of type 'E' against the
                                    // paying account and the financial transaction.
                                    _ActivityLog.addActivityToLog('E', context.UserId, context.OfficeId, context.WorkstationId, "",
                                        "PAYMENT CANCEL-SUPP", mvFinPayDtoObj.PayCan, 0, 0, 0, 0, "", mvFinPayDtoObj.FinTransId, context);
                                }
                            }

                            // Every refund transaction found for the financial transaction is
                            // deleted inside the scope, so the deletes roll back together with the
                            // other writes.
                            McsRefundTransDto[] refundTransDto = _refundTransQueryService.getRefundDetailForInquiry(mvFinPayDtoObj.FinTransId);
                            if (refundTransDto.Length > 0)
                            {
                                foreach (McsRefundTransDto refundTransObj in refundTransDto)
                                {
                                    _refundTransCommandService.deleteMcsRefundTransDto(refundTransObj.RefundTrans);
                                }
                            }
                        }
                        // Complete marks the work to commit. The commit itself happens when the
                        // using block disposes the scope, and an exception before this point
                        // leaves everything rolled back.
                        scope.Complete();
                        // Pending web payment notices are added to the result only after the
                        // writes succeed and only when they contain messages.
                        if (AppUtil.extractMessages(appEr) != null)
                        {
                            appErrors.addAppErrors(appEr);
                        }
                    }
                }
                else
                {
                    // When the first phase reported errors, a further message listing suppressed
                    // sessions is added if any were recorded.
                    if (lstSuppressedSession.Count > 0)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY160", StringUtil.getCommaSeparatedStringFromList(lstSuppressedSession)));
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged as fatal and rethrown wrapped with its message. Any open
                // scope is disposed without Complete, so its writes are discarded.
                logger.fatal("Exception while fetching PaymentSearchCommandService.cancelPayment().", ex);
                throw new Exception("Exception while fetching PaymentSearchCommandService.cancelPayment()." + ex.Message, ex);
            }
            // The caller receives program-area responses, date-check messages and post-commit
            // notices together, and must inspect them to tell success from refusal.
            return appErrors;
        }
    }
}
