/*
 * Cancels ("backs out") a session's logged transactions and reports service transaction ids for a
 * session. backOutOdow is the main path: inside one serializable TransactionScope it reads the
 * supplement rows for the cancel bill and runs odowBackOutEdit to confirm the session has
 * transaction log rows. It then backs them out through PermitTransLog and, for invoice or
 * micro-payment groups, writes an activity log row. For micro-payment cancels it can also rewrite
 * the customer's escrow credit. validateForcancelPayment separately reports whether a cancel is
 * still allowed, and the two id lookups pass straight to the service transaction DAO.
 */
namespace PermitServiceLayer.Service.Impl
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Data;
    using PermitDataLayer.Dao;
    using PermitServiceLayer.Service;
    using PermitServiceLayer.Util;
    using GenUtil.Util;
    using GenUtil.Util.OO;
    using GenUtil.Dto.OO;
    using GenUtil.Dto.Enterprise;
    using GenDataLayer.Dao;
    using GenServiceLayer.Util;
    using GenUtil.Dto;
    using System.Linq;
    using GenUtil.Dto.Phoenix;
    using System.Transactions;


    ///	<summary>
    ///	<para>The transaction log service backs out the transactions recorded in the
    ///	transaction log for a session and returns the service transaction ids of a session.
    ///	When a payment is cancelled the customer's escrow credit is adjusted and the
    ///	cancellation is written to the activity log.
    ///	</para>
    ///	</summary>
    ///		
    public class TransLogServiceImpl : PermitTransLogService
    {

        /// <summary>
        /// Shared by all instances; it writes the entry and exit debug lines and the fatal log on
        /// failure.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(TransLogServiceImpl));
        /// <summary>
        /// Both DAOs come from the general DAO factory in the constructor and are kept for the life
        /// of the instance. stDao serves the two service transaction id lookups, and transLogDao
        /// serves the log fetch in odowBackOutEdit.
        /// </summary>
        private ServiceTransDao stDao;
        private TransLogDao transLogDao;

        public TransLogServiceImpl()
        {
            stDao = GenDaoFactory.getServiceTransDao();
            transLogDao = GenDaoFactory.getTransLogDao();
        }

        /// <summary>
        /// Method to getOldServiceTransId for given service session nbr
        /// 
        /// </summary>
        /// <param name="sessionNbr"></param>
        ///  
        /// <returns>Old Service Transaction nbr</returns>
        public long getOldServiceTransId(long sessionNbr)
        {
            logger.debug("Entering in  TransLogServiceImpl.getOldServiceTransId()");

            // The parameter dictionary exists only to render the inputs into the fatal log message
            // if the DAO call fails.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("sessionNbr", sessionNbr);

            long oldServicetransaction = 0;

            try
            {

                oldServicetransaction = stDao.getOldServiceTransId((int)sessionNbr);

            }
            catch (Exception e)
            {
                // The exception is logged with the inputs and rethrown as a BusinessException with
                // the original as inner exception, so callers see one exception type from this
                // service.
                logger.fatal("Exception in fetching TransLogServiceImpl().getOldServiceTransId() -Data["
                    + StringUtil.GiveStringOfParas(parameters) + "]" + e.Message, e);
                throw new GenUtil.BusinessException(
                    "TransLogServiceImpl.getOldServiceTransId" + e.Message, e);
            }


            logger.debug("Ending TransLogServiceImpl.getOldServiceTransId()");
            return oldServicetransaction;
        }

        /// <summary>
        /// Method for baking out ODOW project
        /// </summary>
        /// <param name="transId"></param>
        /// <param name="programGrpId"></param>
        /// <param name="irpSessionContext"></param>
        /// <param name="path"></param>
        /// <param name="baseJuris"></param>
        /// <param name="addlParameters"></param>
        /// <returns>AppErrors</returns>
        public AppErrors backOutOdow(int transId, string programGrpId,
            SessionContext irpSessionContext,
            string path, string baseJuris,
            System.Collections.Hashtable addlParameters)
        {
            // As in the other methods, this dictionary feeds only the fatal log message.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("transId", transId);
            parameters.Add("programGrpId", programGrpId);
            parameters.Add("path", path);
            parameters.Add("baseJuris", baseJuris);
            PermitTransLog transLogHelper = new PermitTransLog();
            // This is replaced by the result of odowBackOutEdit, which is never null. On every
            // successful path GEN4015 is then added, so a successful back-out does not return an
            // empty list.
            AppErrors appErrors = new AppErrors();
            TransactionOptions txOptions = new TransactionOptions();
            // Serializable keeps the escrow rows read inside this scope stable until it ends, so
            // the balance cannot change under a running cancellation.
            txOptions.IsolationLevel = System.Transactions.IsolationLevel.Serializable;
            // The timeout is ODOWSettings.TransactionTimeout read as minutes; for example, a
            // setting of 5 gives a five-minute scope limit.
            txOptions.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            try
            {
                // Required joins an ambient transaction if the caller already has one and
                // otherwise starts a new one. Every DAO and service call below runs inside it, and
                // nothing commits unless scope.Complete is reached.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                {
                    // fetch supplement data for cancel billing 
                    DataSet ds = odowServiceLocator.getODSupplementService().getSupplementsForCancelBill(
                    Convert.ToInt32(irpSessionContext.getPermitAccountNo()),
                    irpSessionContext.getPermitCcYy(),irpSessionContext.getPermitNo(),
                    irpSessionContext.getPermitCd(),irpSessionContext.getPermitSupSeqNo(),
                    irpSessionContext.getSupplementNbr(),irpSessionContext.PermitMm);

                    // Checks that transaction log rows exist for the session before anything is
                    // changed. A null programGrpId throws inside this call and ends up as a
                    // BusinessException from the catch below, so the null test further down never
                    // sees null.
                    appErrors = odowBackOutEdit(transId, programGrpId,
                     irpSessionContext,
                     path, baseJuris,
                     addlParameters);

                    // Returning here leaves the scope without Complete, so disposing it aborts the
                    // transaction, and the edit errors reach the caller unchanged.
                    if (appErrors != null && appErrors.size() > 0)
                    {
                        return appErrors;
                    }
                    // Matching is case-insensitive here, while odowBackOutEdit compares program
                    // ids case-sensitively with Equals.
                    if (programGrpId != null && StringUtil.equalsIgnoreCaseOr(programGrpId,
                        TransLog.INVOICE_PROGRAM_IND, TransLog.MICRO_PAYMENT_PROCESS))
                    {
                        // The back-out uses the session number from the context as it stands now,
                        // before the micro-payment branch below overwrites it.
                        transLogHelper.transLogBackOutOdow(irpSessionContext.getSessionNbr(), transId,
                            programGrpId, irpSessionContext);
                        AppError appError = IrpSettings.ApplicationMessages("GEN4015");
                        appErrors.addAppError(appError);

                        // need to add row to activity table for O/O cancel bill process

                        ActivityLog log = new ActivityLog();

                        // The activity code selects the log entry: CANCEL BILLING for the invoice
                        // group and PAYMENT CANCEL-SUPP for micro-payment.
                        String acvitiyCode = "";
                        if (StringUtil.equalsIgnoreCase(programGrpId, TransLog.INVOICE_PROGRAM_IND))
                        {
                            acvitiyCode = "CANCEL BILLING";
                            // The invoice-group entry is written without a financial transaction
                            // id, unlike the micro-payment entry below.
                            log.addActivityToLog(Convert.ToChar(AppType.OO),
                                irpSessionContext.getUserId(),
                                irpSessionContext.getOfficeId(),
                                irpSessionContext.getWorkstationId(),
                                irpSessionContext.getipAddress(),
                               acvitiyCode,
                                irpSessionContext.getPermitAccountNo(),
                                (int)irpSessionContext.SupplementNbr,
                                irpSessionContext.PermitCd,
                                irpSessionContext.PermitCcYy,
                                irpSessionContext.PermitSeqNbr,
                                irpSessionContext.PermitSupSeqNo,
                                irpSessionContext.ApplNbr,
                                irpSessionContext.PermitNo,
                                irpSessionContext.PermitCategory,
                                "",//Comments
                                irpSessionContext.PermitMm);

                        }
                        else if (StringUtil.equalsIgnoreCase(programGrpId, TransLog.MICRO_PAYMENT_PROCESS))
                        {
                            // This stays 0 when the supplement query returned no rows, and that 0
                            // is what the activity log row then records.
                            var financialTransId = 0;
                            // Only the first row of the first table is read; any further rows are
                            // ignored.
                            if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                            {
                                financialTransId = Convert.ToInt32(ds.Tables[0].Rows[0]["FINANCIAL_TRANS"]);
                                #region escrow
                                var invoiceNbr = Convert.ToInt32(ds.Tables[0].Rows[0]["INVOICE_NBR"]);
                                var sessionNbr = Convert.ToInt32(ds.Tables[0].Rows[0]["SESSION_NBR"]);

                                //to get addition invoice amount from where we can substract escrow changes
                                irpSessionContext.setSessionNbr(sessionNbr);
                                // Together with the line above, this writes the supplement's
                                // session number and type into the caller's context object in
                                // place. Later reads of the context, in this method and by the
                                // caller, see the supplement's values.
                                irpSessionContext.IrpFunction = Convert.ToString(ds.Tables[0].Rows[0]["SUP_TYPE_IND"]);

                                // Refund rows for the financial transaction decide the
                                // negative-amount branch below: when any exist, they are deleted
                                // instead of the credit being reduced.
                                var refundTrans = GenDaoFactory.getMcsRefundTransDao().getRefundDetailForInquiry(financialTransId);

                                // Escrow is adjusted only when this check on the financial
                                // transaction returns true. Otherwise the cancel only backs out
                                // the log and writes the activity row.
                                if (odowServiceLocator.getPaymentService().IsCartInsertedIntoRMS(financialTransId))
                                {
                                    // The invoice's InvoiceAmtDueCad drives the adjustment: a
                                    // positive amount adds to the credit, a negative amount takes
                                    // from it, and zero changes nothing.
                                    var newInvoiceDto = GenDaoFactory.getEntInvoiceDao().fetchInvDtls(invoiceNbr);
                                    var appTypes = new List<string>();
                                    appTypes.Add("O/O");
                                    var escrowPayTypes = new List<string>();
                                    escrowPayTypes.Add("CIOSC");

                                    var sessionNbrs = new List<int>();
                                    sessionNbrs.Add(newInvoiceDto.SessionNbr);
                                    // The lists built above pass the O/O app type, the invoice's
                                    // session and the CIOSC pay type as filters, with status
                                    // AVIALABLE, to the escrow DAO.
                                    var custEscrows = GenDaoFactory.getMvCustCrEscrowDao().getMaxAvailableProcessedCustCrEscrowDtoList(irpSessionContext.PermitAccountNo, appTypes, sessionNbrs, escrowPayTypes, Constants.paymentStatusInd.AVIALABLE, true);

                                    if (newInvoiceDto.InvoiceAmtDueCad > 0)
                                    {
                                        // Only the first CI-prefixed row is used. For example, an
                                        // amount due of 50 and an existing row with CrAmtCur 20
                                        // give a new row with CrAmtPrev 20 and CrAmtCur 70, and
                                        // the old row is marked Consumed. With no existing row,
                                        // the new row carries CrAmtCur 50 and CrAmtPrev 0.
                                        var custEscrow = custEscrows.Where(a => a.EscrowPayType.StartsWith("CI")).FirstOrDefault();
                                        var escrowDto = convertToMvCustCrEscrowDto(financialTransId, newInvoiceDto.InvoiceAmtDueCad, irpSessionContext);
                                        if (custEscrow != null)
                                        {
                                            // A zero or negative current credit is not carried
                                            // over, but the old row is still marked Consumed.
                                            if (custEscrow.CrAmtCur > 0)
                                            {
                                                escrowDto.CrAmtPrev = (custEscrow.CrAmtCur);
                                                escrowDto.CrAmtCur = escrowDto.CrAmtCur + (custEscrow.CrAmtCur);
                                            }
                                            // The old row is closed out with status Consumed and
                                            // the current user and time, and only then is the new
                                            // row with the combined amount inserted.
                                            custEscrow.EscrowStatInd = Constants.paymentStatusInd.Consumed;
                                            custEscrow.LastUpdTs = DateTime.Now;
                                            custEscrow.LastUpdUserid = irpSessionContext.UserId;
                                            GenDaoFactory.getMvCustCrEscrowDao().updateMvCustCrEscrowDto(custEscrow);

                                            escrowDto.AppType = "O/O";
                                            escrowDto.EscrowPayType = "CIOSC";
                                            GenDaoFactory.getMvCustCrEscrowDao().insertMvCustCrEscrowDto(escrowDto);
                                        }
                                        else
                                        {
                                            escrowDto.AppType = "O/O";
                                            escrowDto.EscrowPayType = "CIOSC";
                                            GenDaoFactory.getMvCustCrEscrowDao().insertMvCustCrEscrowDto(escrowDto);
                                        }
                                    }
                                    else if (newInvoiceDto.InvoiceAmtDueCad < 0)
                                    {
                                        // The credit is reduced only when a CIOSC row exists and
                                        // no refund rows were found. If refunds exist, they are
                                        // deleted instead; if neither condition holds, nothing
                                        // changes.
                                        if (custEscrows.Where(a => a.EscrowPayType.Equals("CIOSC")).FirstOrDefault() != null && refundTrans.Length == 0)
                                        {
                                            // The converter is given 0, so when the existing
                                            // credit is not positive the new row records 0 as its
                                            // current amount.
                                            var escrowDto = convertToMvCustCrEscrowDto(financialTransId, 0, irpSessionContext);
                                            string escrowPayType = "";
                                            if (appTypes.Contains("O/O"))
                                            {
                                                escrowPayType = "CIOSC";
                                                escrowDto.AppType = "O/O";
                                            }
                                            escrowDto.EscrowPayType = escrowPayType;
                                            var custEscrow = custEscrows.Where(a => a.EscrowPayType.StartsWith("CI")).FirstOrDefault();
                                            // Since a CIOSC row was just confirmed and CIOSC
                                            // starts with CI, a CI-prefixed row is always found
                                            // here.
                                            if (custEscrow != null)
                                            {
                                                if (custEscrow.CrAmtCur > 0)
                                                {
                                                    escrowDto.CrAmtPrev = (custEscrow.CrAmtCur);
                                                    // For example, an amount due of -30 against an
                                                    // existing credit of 100 gives CrAmtPrev 100 and
                                                    // CrAmtCur 70, because Math.Abs makes the
                                                    // subtraction use the magnitude. An amount due of
                                                    // -150 against a credit of 100 gives CrAmtCur -50.
                                                    escrowDto.CrAmtCur = custEscrow.CrAmtCur - Math.Abs(newInvoiceDto.InvoiceAmtDueCad);
                                                }
                                                custEscrow.EscrowStatInd = Constants.paymentStatusInd.Consumed;
                                                custEscrow.LastUpdTs = DateTime.Now;
                                                custEscrow.LastUpdUserid = irpSessionContext.UserId;
                                                GenDaoFactory.getMvCustCrEscrowDao().updateMvCustCrEscrowDto(custEscrow);
                                                GenDaoFactory.getMvCustCrEscrowDao().insertMvCustCrEscrowDto(escrowDto);
                                            }
                                        }
                                        else if (refundTrans.Length > 0)
                                        {
                                            foreach (var m in refundTrans)
                                            {
                                                // Each refund transaction for the financial
                                                // transaction is deleted by its RefundTrans id
                                                // inside the same scope, so a later failure rolls
                                                // the deletions back too.
                                                GenDaoFactory.getMcsRefundTransDao().deleteMcsRefundTransDto(m.RefundTrans);
                                            }
                                        }
                                    }

                                }
                                #endregion escrow
                            }
                            // This entry is written whether or not escrow changed, even when no
                            // supplement row was found, and it passes financialTransId as the
                            // extra last argument.
                            acvitiyCode = "PAYMENT CANCEL-SUPP";
                            log.addActivityToLog(Convert.ToChar(AppType.OO),
                                     irpSessionContext.getUserId(),
                                     irpSessionContext.getOfficeId(),
                                     irpSessionContext.getWorkstationId(),
                                     irpSessionContext.getipAddress(),
                                     acvitiyCode,
                                     irpSessionContext.getPermitAccountNo(),
                                      (int)irpSessionContext.SupplementNbr,
                                      irpSessionContext.PermitCd,
                                      irpSessionContext.PermitCcYy,
                                      irpSessionContext.PermitSeqNbr,
                                      irpSessionContext.PermitSupSeqNo,
                                      irpSessionContext.ApplNbr,
                                      irpSessionContext.PermitNo,
                                      irpSessionContext.PermitCategory,
                                      "",//Comments
                                      irpSessionContext.PermitMm,
                                      financialTransId);
                        }
                    }
                    else {
                        // Any program group other than invoice or micro-payment is backed out the
                        // same way but gets no activity log row.
                        transLogHelper.transLogBackOutOdow(irpSessionContext.getSessionNbr(), transId,
                         programGrpId, irpSessionContext);
                        AppError appError = IrpSettings.ApplicationMessages("GEN4015");
                        appErrors.addAppError(appError);
                    }
                    // This is reached only when every step above succeeded. It marks the scope to
                    // commit when the using block disposes it.
                    scope.Complete();
                }
            }
            catch (Exception e)
            {
                // By the time this runs, the scope has been disposed without Complete, so the
                // transaction does not commit. The session context, extra parameters and inputs
                // are logged before the exception is rethrown as a BusinessException.
                logger.fatal("Exception at TransLogServiceImpl.backOutOdow()-Data["
                + StringUtil.InvokeMethods(irpSessionContext) + "," +
                StringUtil.InvokeMethods(addlParameters) + "," + StringUtil.GiveStringOfParas(parameters)
                        + "]" + e.Message, e);
                throw new GenUtil.BusinessException(
                        "Cancellation not completed ......" + e.Message, e);

            }
            return appErrors;
        }
        /// <summary>
        /// Method to check for supplement edit
        /// </summary>
        /// <param name="transId"></param>
        /// <param name="programGrpId"></param>
        /// <param name="irpSessionContext"></param>
        /// <param name="path"></param>
        /// <param name="baseJuris"></param>
        /// <param name="addlParameters"></param>
        /// <returns>AppErrors</returns>
        public AppErrors odowBackOutEdit(int transId, string programGrpId,
            SessionContext irpSessionContext,
            string path, string baseJuris,
            System.Collections.Hashtable addlParameters)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("transId", transId);
            parameters.Add("programGrpId", programGrpId);
            parameters.Add("path", path);
            parameters.Add("baseJuris", baseJuris);

            AppErrors appErrors = new AppErrors();
            TransLogDto[] transLogDtos = null;
            // The session number is read once from the context. -1 is treated as no session, but
            // the fetch below still runs with it.
            long sessionNbr = irpSessionContext.getSessionNbr();

            try
            {

                // Comparisons are ordinal and case-sensitive. The six listed program groups fetch
                // the session's log rows by program group, and any other id falls back to fetching
                // by transId.
                if (programGrpId.Equals("PIV"))
                {
                    transLogDtos = transLogDao.fetchTransLog(sessionNbr, programGrpId);
                }
                else if (programGrpId.Equals("ILD"))
                {
                    transLogDtos = transLogDao.fetchTransLog(sessionNbr, programGrpId);
                }
                else if (programGrpId.Equals("IRT"))
                {
                    transLogDtos = transLogDao.fetchTransLog(sessionNbr, programGrpId);
                }
                else if (programGrpId.Equals("INV"))
                {
                    transLogDtos = transLogDao.fetchTransLog(sessionNbr, programGrpId);
                }
                else if (programGrpId.Equals(TransLog.MICRO_PAYMENT_PROCESS))
                {
                    transLogDtos = transLogDao.fetchTransLog(sessionNbr, TransLog.MICRO_PAYMENT_PROCESS);
                }
                else if (programGrpId.Equals(PermitTransLog.CONDITIONS_PROGRAM_ID))
                {
                    transLogDtos = transLogDao.fetchTransLog(sessionNbr, programGrpId);
                }
                else
                {
                    //Service Transaction  id is null and program id is null. 
                    transLogDtos = transLogDao.fetchTransLog(sessionNbr, transId);
                }
                // A null or empty result, or a session of -1, adds GEN4112; backOutOdow then
                // returns that list and cancels nothing.
                if (transLogDtos == null || transLogDtos.Length == 0 || sessionNbr == -1)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages(
                        "GEN4112"));
                }
            }

            catch (Exception e)
            {
                logger.fatal("Exception at TransLogServiceImpl.odowBackOutEdit()-Data["
                + StringUtil.InvokeMethods(irpSessionContext) + "," +
                StringUtil.InvokeMethods(addlParameters) + "," + StringUtil.GiveStringOfParas(parameters)
                        + "]" + e.Message, e);
                // When this method is called from backOutOdow, this BusinessException is caught
                // there again, logged a second time and wrapped a second time.
                throw new GenUtil.BusinessException(
                        "Cancellation not completed ......" + e.Message, e);
            }
            // The result is never null: it is either empty or holds only GEN4112.
            return appErrors;
        }

        /// <summary>
        /// Method to getMaxServiceTransId for given service session nbr
        /// 
        /// </summary>
        /// <param name="sessionNbr"></param>
        ///  
        /// <returns>max Service Transaction nbr</returns>
        public long getMaxServiceTransId(long sessionNbr)
        {
            logger.debug("Entering in  TransLogServiceImpl.getMaxServiceTransId()");

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("sessionNbr", sessionNbr);

            long maxServicetransaction = 0;

            try
            {

                // Error handling matches getOldServiceTransId; only the DAO method differs, and
                // the session number is again narrowed to int for it.
                maxServicetransaction = stDao.getMaxServiceTransId((int)sessionNbr);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching TransLogServiceImpl().getMaxServiceTransId() -Data["
                    + StringUtil.GiveStringOfParas(parameters) + "]" + e.Message, e);
                throw new GenUtil.BusinessException(
                    "TransLogServiceImpl.getMaxServiceTransId" + e.Message, e);
            }


            logger.debug("Ending TransLogServiceImpl.getMaxServiceTransId()");
            return maxServicetransaction;
        }

        /// <summary>
        /// Method to validateForcancelPayment
        /// 
        /// </summary>
        /// <param name="invoiceDtos"></param>
        /// <param name="cartId"></param>  
        /// <returns>CelticHashMap</returns>
        public CelticMap validateForcancelPayment(List<EntInvoiceDto> invoiceDtos, int cartId)
        {
            // STATUS is the only key put in the result. It is NO when a later supplement was found
            // and YES otherwise, including for an empty invoice list.
            CelticMap resultMap = new CelticHashMap();
            var isNewPermitRequestExist = false;
            // Check if there is new supplement added after cancel bill payment
            foreach (var temp in invoiceDtos)
            {

                // Each invoice is checked on its own, and the loop does not stop once a match is
                // found; the flag never goes back to false.
                ODSupplementDto odSupplement = odowServiceLocator.getODSupplementService().getSupplementByInvoiceNo(temp.InvoiceNo);
                // Only new-permit and new-request supplements are followed; other supplement
                // types, and invoices with no supplement, are skipped.
                if (odSupplement != null && StringUtil.equalsIgnoreCaseOr(odSupplement.SuppTypeInd, ODOWConstants.PermitSupplementType.NEW_PERMIT, ODOWConstants.PermitSupplementType.NEW_REQUEST))
                {
                    ODPermitDto permit = odowServiceLocator.getPermitService().getPermitDto(odSupplement.AccountNbr, odSupplement.PermitCode, odSupplement.PermitYear, odSupplement.SupplimentSeqNbr, odSupplement.PermitMm);
                    if (permit != null)
                    {
                        // Permits sharing the requester number are loaded and their largest
                        // SuppNbr is taken. For example, SuppNbr values 0 and 2 give a maximum of
                        // 2 and set the flag, while all zeros leave it unset.
                        var odpermit = odowServiceLocator.getPermitService().getPemitDtosByRequestNo(permit.RequesterNbr);
                        if (odpermit != null && odpermit.Count > 0)
                        {
                            if (odpermit.Select(a => a.SuppNbr).ToList().Max() > 0)
                            {
                                isNewPermitRequestExist = true;
                            }
                        }
                    }
                }
            }
            if (isNewPermitRequestExist)
            {
                resultMap.put("STATUS", Constants.NO);
            }
            else {
                resultMap.put("STATUS", Constants.YES);
            }

            return resultMap;
        }
        /// <summary>
        /// Builds a new escrow credit row for the financial transaction from the session context.
        /// CrAmtCur is the given amount, CrAmtPrev is 0, the status is AVIALABLE, the reason is
        /// PAYMENT_CANCEL, the refund indicator is account credit and the row is not prepaid.
        /// Callers overwrite CrAmtPrev, CrAmtCur, AppType and EscrowPayType as needed before
        /// inserting it. Each DateTime.Now is read separately, so the timestamps can differ
        /// slightly.
        /// </summary>
        private MvCustCrEscrowDto convertToMvCustCrEscrowDto(int fintransid, decimal TransAmount, SessionContext context)
        {
            return new MvCustCrEscrowDto()
            {
                Can = context.PermitAccountNo,
                FinTransId = fintransid,
                SessionNbr = context.SessionNbr,
                CrDt = DateTime.Now,
                TransDt = DateTime.Now,
                CrAmtCur = TransAmount,
                CrAmtPrev = 0,
                RefundInd = Constants.changeAmtStatus.ACCOUNT_CREDIT,
                WorkstationId = context.WorkstationId,
                CreateTs = DateTime.Now,
                CreateUserid = context.UserId,
                LastUpdTs = DateTime.Now,
                LastUpdUserid = context.UserId,
                EscrowStatInd = Constants.paymentStatusInd.AVIALABLE,
                PayRefId = 0,
                PrePayInd = "N",
                OfficeId = context.OfficeId,
                EscrowReason = Constants.EscrowReasonCodes.PAYMENT_CANCEL
            };
        }
    }

}
