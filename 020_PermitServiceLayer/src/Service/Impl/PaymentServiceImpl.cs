/*
 * Records payments for permit accounts and carries out the permit work that follows a payment.
 * Each collection method opens one read-committed TransactionScope and writes a payment row under
 * a new financial transaction id, check rows, a tracking row and the daily-deposit total. It then
 * compares the paid sum with the amount owed to credit escrow balances, debit them for
 * escrow-funded lines, or raise refund records. doPostPayment and the entry methods it calls mark
 * invoices and supplements paid, copy data for identical permits, close permits and produce, send
 * or store permit documents, passing state through the shared SessionContext. Most other public
 * methods wrap one DAO call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GenServiceLayer.Util;
using GenUtil;
using GenUtil.Util;
using PermitDataLayer.Dao;
using PermitUICOutbound.Service;
using GenUtil.Dto.Enterprise;
using System.Transactions;
using PermitServiceLayer.Util;
using GenUtil.Dto.Phoenix;
using GenUtil.Dto.vo;
using GenDataLayer.Dao;
using GenServiceLayer.service;
using System.Web;
using GenUtil.Dto;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.OO;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using GenUtil.Util.OO;

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// Implements PaymentService. Most public methods follow one pattern: collect their arguments
    /// into a dictionary used only in the failure log, call a DAO or another service, and on any
    /// exception log it as fatal and throw a BusinessException or Exception that wraps the
    /// original.
    /// </summary>
    public class PaymentServiceImpl : PaymentService
    {
        /// <summary>
        /// DAO instances taken once from odowDaoFactory in the constructor and shared by every call
        /// on this instance. Several methods ask odowDaoFactory again instead of using these
        /// fields.
        /// </summary>
        private PaymentDao paymentDao;
        private DepositTrackDao depositTrackDao;
        private CheckDao checkDao;
        private EntClientBalDao entClientBalDao;
        private EntPaymentDao entPayDao;
        private PermitRefundTransDao refundTransDao;
        private IfBondDao bondDao;
        private WebPaymentDao webPaymentDao;

        /// <summary>
        /// Action indicator codes written to deposit-track rows through setActionInd. Each
        /// collection path picks one to label what a row records: the initial tracking row, an
        /// escrow credit or debit, an overpayment, a refund, an adjustment, and so on.
        /// </summary>
        private String DOC_TRACK_ACTION_CREDIT = "ACCCRD";
        private String DOC_TRACK_ACTION_DEBIT = "ACCDEB";
        private String DOC_TRACK_ACTION_TRACK = "TRACK";
        private String DOC_TRACK_ACTION_ADJUST = "ADJUST";
        private String DOC_TRACK_ACTION_ESC_ADJUST = "ESCADJ";
        private String DOC_TRACK_ACTION_REFUND = "REFUND";
        private String DOC_TRACK_ACTION_CANCEL = "CANCEL";
        private String DOC_TRACK_ACTION_USED_CREDIT = "USDCRD";
        private String DOC_TRACK_ACTION_TRANSFER = "ESCTRN";
        private String DOC_TRACK_ACTION_PAYFROMESCROW = "ESCPAY";
        private String DOC_TRACK_ACTION_OVERPAY = "OVPMNT";
        private String DOC_TRACK_ACTION_ESCDEPOSIT = "ESCDEP";
        private String DOC_TRACK_ACTION_EXCESSPREPAYMENT = "EXPRPY";
        private String DOC_TRACK_ACTION_BONDTRANSFER = "BNDTRN";
        private String DOC_TRACK_ACTION_IFTAPREPAYTRANSFER = "PRETRN";
        private String DOC_TRACK_ACTION_IRPPREPAYTRANSFER = "IPRETR";
        private String DOC_TRACK_ACTION_SUPPPAYMNTCANCEL = "SUPCNL";
        private String DOC_TRACK_ACTION_TAXPAYMNTCANCEL = "TAXCNL";
        private String ESCROW_TO_ESCROW_TRANSFER = "ETETRN";
        private String ESCROW_TO_REFUND_TRANSFER = "ETRTRN";
        /// <summary>
        /// Status codes passed to entPayDao.updateForPayRefId. PAID_STATUS is written when the
        /// collection completes; PAYMENT_UNDERPAYMENT_STATUS is written when the paid sum is below
        /// the amount owed and the money is kept as account credit.
        /// </summary>
        private String PAID_STATUS = "P";
        private String PAYMENT_UNDERPAYMENT_STATUS = "U";

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
        /// <summary>
        /// Read-only public accessors that expose the private action codes above, so callers can
        /// compare or write the same indicator values without copying the strings.
        /// </summary>
        public string DOCTRACK_ACTION_CREDIT => DOC_TRACK_ACTION_CREDIT;

        public string DOCTRACK_ACTION_TRACK => DOC_TRACK_ACTION_TRACK;

        public string DOCTRACK_ACTION_USED_CREDIT => DOC_TRACK_ACTION_USED_CREDIT;

        public string DOCTRACK_ACTION_CANCEL => DOC_TRACK_ACTION_CANCEL;

        public string DOCTRACK_ACTION_REFUND => DOC_TRACK_ACTION_REFUND;

        public string DOCTRACK_ACTION_DEBIT => DOC_TRACK_ACTION_DEBIT;

        public string DOCTRACK_ACTION_ADJUST => DOC_TRACK_ACTION_ADJUST;

        public string DOCTRACK_ACTION_ESC_ADJUST => DOC_TRACK_ACTION_ESC_ADJUST;

        public string DOCTRACK_ACTION_TRANSFER => DOC_TRACK_ACTION_TRANSFER;

        public string DOCTRACK_ACTION_PAYFROMESCROW => DOC_TRACK_ACTION_PAYFROMESCROW;

        public string DOCTRACK_ACTION_OVERPAYMNT => DOC_TRACK_ACTION_OVERPAY;

        public string DOCTRACK_ACTION_ESCDEPOSIT => DOC_TRACK_ACTION_ESCDEPOSIT;

        public string DOCTRACK_ACTION_EXTRAPREPAY => DOC_TRACK_ACTION_EXCESSPREPAYMENT;

        public string DOCTRACK_ACTION_BONDTRANSFERTOESCROW => DOC_TRACK_ACTION_BONDTRANSFER;

        public string DOCTRACK_ACTION_IFTAPREPAYTRANSFERTOESCROW => DOC_TRACK_ACTION_IFTAPREPAYTRANSFER;

        public string DOCTRACK_ACTION_IRPPREPAYTRANSFERTOESCROW => DOC_TRACK_ACTION_IRPPREPAYTRANSFER;

        public string DOCTRACK_ACTION_SUPPPAYMENTCANCEL => DOC_TRACK_ACTION_SUPPPAYMNTCANCEL;

        public string DOCTRACK_ACTION_TAXPAYMENTCANCEL => DOC_TRACK_ACTION_TAXPAYMNTCANCEL;

        public string DEP_TRACK_ACTION_IND_ESCROW_TO_ESCROW_TRANSFER => ESCROW_TO_ESCROW_TRANSFER;

        public string DEP_TRACK_ACTION_IND_ESCROW_TO_REFUND_TRANSFER => ESCROW_TO_REFUND_TRANSFER;
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member

        /// <summary>
        /// Resolves all eight DAOs through odowDaoFactory. Creating an instance therefore needs the
        /// factory to be usable, and the DAO references stay fixed for the instance's lifetime.
        /// </summary>
        public PaymentServiceImpl()
        {
            this.paymentDao = odowDaoFactory.getPaymentDao();
            this.depositTrackDao = odowDaoFactory.getDepositTrackDao();
            this.checkDao = odowDaoFactory.getCheckDao();
            this.entClientBalDao = odowDaoFactory.getEntClientBalDao();
            this.entPayDao = odowDaoFactory.getEntPayDao();
            this.refundTransDao = odowDaoFactory.getRefundTransDao();
            this.bondDao = odowDaoFactory.getIfBondDao();
            this.webPaymentDao = odowDaoFactory.getWebPaymentDao();
        }

        /// <summary>
        /// Returns the payment detail rows for one pay reference id, exactly as
        /// EntPayDao.searchPaymentDetailsByPayRefId returns them. Any failure is logged with the id
        /// and rethrown as BusinessException.
        /// </summary>
        public EntPaymentDto[] searchPaymentDetailsByPayRefId(int payRefId)
        {
            logger.debug("Entering in  PaymentServiceImpl.searchPaymentDetailsByPayRefId()");
            // The dictionary is only read by StringUtil.GiveStringOfParas in the catch block, so
            // the failure log shows the arguments of the call.
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("payRefId", payRefId);
            EntPaymentDto[] entPayDetails = null;
            try
            {
                // Asks the factory for the DAO again rather than using the entPayDao field.
                entPayDetails = odowDaoFactory.getEntPayDao().searchPaymentDetailsByPayRefId(payRefId);
            }
            catch (Exception e)
            {
                // Logs at fatal level and then throws, so the null initial value of entPayDetails
                // is never returned on failure.
                logger.fatal("Exception in PaymentServiceImpl.searchPaymentDetailsByPayRefId()-Data["
                        + StringUtil.GiveStringOfParas(paraMap) + "]" + e.Message);
                throw new BusinessException("Exception in PaymentService.searchPaymentDetailsByPayRefId() method : " + e.Message, e);
            }
            return entPayDetails;
        }

        /// <summary>
        /// Records a counter payment against a carrier account. It inserts the payment, check lines
        /// and a tracking row, then takes one of three paths by comparing payTotal with difference.
        /// Below difference, the sum is credited to escrow and the pay reference is marked "U".
        /// Equal to difference, escrow-funded "EF" lines debit escrow. Above difference, the excess
        /// goes to escrow or into a refund record. The response status is "U", "S" or "E", and the
        /// response carries the new financial transaction id.
        /// </summary>
        public PaymentCollectionResponseDto doPaymentCollection(PaymentDto paymentDto, DailyDepositDto dailyDepositDto,
                       List<PayCollForm> paymentDetails, String canId, bool isRefund, decimal difference, decimal creditAbvl,
                       string userId, decimal creditBefore, string appType, string depositType, decimal totalDue, int provCan)
        {
            logger.debug("Entering in  PaymentServiceImpl.doPaymentCollection()");
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            // Every scalar argument goes into paraMap only so the outer catch can include it in
            // the fatal log.
            paraMap.Add("canId", canId);
            paraMap.Add("isRefund", isRefund);
            paraMap.Add("difference", difference);
            paraMap.Add("creditAbvl", creditAbvl);
            paraMap.Add("userId", userId);
            paraMap.Add("creditBefore", creditBefore);
            paraMap.Add("appType", appType);
            paraMap.Add("depositType", depositType);
            paraMap.Add("totalDue", totalDue);
            paraMap.Add("provCan", provCan);

            // Read-committed isolation with a timeout in minutes taken from
            // ODOWSettings.TransactionTimeout. Every transactional method in this class builds its
            // options the same way.
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            AppErrors appErrors = new AppErrors();
            EntClientBalDto entClent;
            int finTransId = 0;

            PaymentCollectionResponseDto paymentCollectionResponseDto = new PaymentCollectionResponseDto();
            try
            {
                DateTime dateTime = DateTime.Now;
                DateTime appTime = DateTime.Now;
                // Sums the five tender amounts on the payment. Example: cash 50, check 30, card
                // 20, wire 0, escrow 0 gives payTotal 100.
                decimal payTotal = paymentDto.getPayCashM() + paymentDto.getPayCheckM() + paymentDto.getPayCreditCardM() + paymentDto.getPayWireTfrM() + paymentDto.getPayEscrowM();
                decimal actualOverPay = 0;
                // actualOverPay stays 0 unless payTotal reaches difference. Example: payTotal 120
                // and difference 100 give 20; payTotal 90 and difference 100 leave 0.
                if (payTotal >= difference)
                    actualOverPay = payTotal - difference;
                // Every insert and update below runs inside this Required scope. It commits only
                // if trans.Complete() runs before disposal. If the scope is disposed without
                // Complete, the ambient transaction is rolled back, and that includes the payment
                // row itself.
                using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    // The new financial transaction id ties every row written in this call
                    // together: payment, checks, deposit tracks, balance changes, refunds and the
                    // daily deposit.
                    paymentDto.setFinancialTrans(paymentDao.getNewFinancialTransId());
                    paymentDto.setUserid(userId);
                    paymentDto.setOpenTs(appTime);
                    paymentDto.setLastUpdTs(appTime);
                    paymentDto.setLastUpdUserId(userId);
                    finTransId = paymentDto.getFinancialTrans();
                    paymentDao.insertPayment(paymentDto);
                    paymentDto.setFinancialTrans(finTransId);
                    paymentCollectionResponseDto.setFinancialTransId(finTransId);
                    // One check row per detail line whose amount is positive and whose trimmed
                    // ElecDelType is "CQ"; all other lines are skipped here. A null paymentDetails
                    // simply ends the loop.
                    for (int i = 0; paymentDetails != null && i < paymentDetails.Count; i++)
                    {
                        PayCollForm payCollForm = paymentDetails[i];
                        if (payCollForm.Amount > 0 && payCollForm.ElecDelType.Trim().Equals("CQ"))
                        {
                            CheckDto checkDto = new CheckDto();
                            checkDto.setFinancialTransId(finTransId);
                            checkDto.setCheckSeqNbr(0);
                            // The decimal amount becomes a float by formatting and parsing it, so
                            // the stored check amount has float precision. int.Parse(canId) on the
                            // next line throws on a non-numeric account id, which reaches the
                            // outer catch.
                            checkDto.setCheckM(float.Parse(payCollForm.Amount.ToString()));
                            checkDto.setCarrierAcctNo(int.Parse(canId));
                            checkDto.setCheckNbr(payCollForm.No.ToString());
                            checkDto.setCheckDt(paymentDto.getPayReceiptDt());
                            checkDto.setLastUpdTs(appTime);
                            checkDto.setLastUpdUserId(userId);
                            checkDao.insertCheck(checkDto);
                        }
                    }
                    // The first tracking row, action DOC_TRACK_ACTION_TRACK, records the whole
                    // payTotal as DepositM and actualOverPay as OverPayM, whichever path follows.
                    // Example: payTotal 120 and difference 100 write DepositM 120 and OverPayM 20.
                    DepositTrackDto depositTrackDto = new DepositTrackDto();
                    depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                    depositTrackDto.setFinancialTrans(finTransId);
                    depositTrackDto.setOverPayM(actualOverPay);
                    depositTrackDto.setDepositM(payTotal);
                    depositTrackDto.setAdjOverPayM(0);
                    depositTrackDto.setAdjDepositM(0);
                    depositTrackDto.setAdjCashM(0);
                    depositTrackDto.setAdjWireTfrM(0);
                    depositTrackDto.setAdjCashM(0);
                    depositTrackDto.setAdjCreditCardM(0);
                    depositTrackDto.setActionInd(DOC_TRACK_ACTION_TRACK);
                    depositTrackDto.setLastUpdTs(appTime);
                    depositTrackDto.setLastUpdUserId(userId);
                    int depositTrackId = depositTrackDao.insert(depositTrackDto);
                    // Underpayment path. It returns from inside the using block, so the equal and
                    // over branches and the final "S" status below are never reached.
                    if (payTotal < difference)
                    {
                        try
                        {
                            // With a deposit type, the PERMIT_ESCROW balance for that type is
                            // read; without one, the plain ESCROW balance is read. A missing row
                            // is replaced by a fresh DTO so the credit can still be written.
                            if (!StringUtil.isBlank(depositType))
                            {
                                entClent = entClientBalDao.getEntClientBalDto(int.Parse(canId), GenUtil.Util.OO.ODOWConstants.AppTypeCode.PERMIT_ESCROW, depositType);
                            }
                            else
                            {
                                entClent = entClientBalDao.getEntClientBalForAppType(int.Parse(canId), GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                            }
                            if (entClent == null)
                            {
                                entClent = new EntClientBalDto();
                            }
                            entClent.setClientAccountNbr(int.Parse(canId));
                            // Balances are kept as successive rows: the old current balance
                            // becomes PreviousBal and the credited amount is added. Example:
                            // current 200 and payTotal 50 give previous 200 and current 250,
                            // written under the new uid from the next line.
                            entClent.setPreviousBal(entClent.getCurrentBal());
                            entClent.CurrentBal = (entClent.getCurrentBal() + Convert.ToDouble(payTotal));
                            entClent.setUid(entClientBalDao.getNewClientBalanceUId());
                            // The app type written depends on whether a deposit type was given,
                            // and matches the type used for the lookup above.
                            if (!StringUtil.isBlank(depositType))
                            {
                                entClent.setApplicationType(GenUtil.Util.OO.ODOWConstants.AppTypeCode.PERMIT_ESCROW);
                            }
                            else
                            {
                                entClent.setApplicationType(GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                            }
                            entClent.setLastUpdTs(DateTime.Now);
                            entClent.setLastUpdUserId(userId);
                            // The uid is kept so the credit tracking row below can point at this
                            // balance row through ClientBalUid.
                            int clientBalUid = entClent.getUid();
                            entClientBalDao.insert(entClent);

                            // A second tracking row, action DOC_TRACK_ACTION_CREDIT with trans
                            // type CREDIT, records the credited payTotal and links to the balance
                            // row just inserted.
                            depositTrackDto = new DepositTrackDto();
                            depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                            depositTrackDto.setFinancialTrans(finTransId);
                            depositTrackDto.setOverPayM(0);
                            depositTrackDto.setDepositM(payTotal);
                            depositTrackDto.setAdjOverPayM(0);
                            depositTrackDto.setAdjDepositM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjWireTfrM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjCreditCardM(0);
                            depositTrackDto.setActionInd(DOC_TRACK_ACTION_CREDIT);
                            depositTrackDto.setLastUpdTs(appTime);
                            depositTrackDto.setLastUpdUserId(userId);
                            depositTrackDto.setClientBalUid(clientBalUid);
                            depositTrackDto.setTransType(GenUtil.Util.OO.ODOWConstants.EscrowTransType.CREDIT);
                            depositTrackId = depositTrackDao.insert(depositTrackDto);
                            // The pay reference is marked with PAYMENT_UNDERPAYMENT_STATUS instead
                            // of paid. It is then committed together with the payment, the checks
                            // and the credit.
                            entPayDao.updateForPayRefId(paymentDto.getPayRefNbr(), finTransId, PAYMENT_UNDERPAYMENT_STATUS);
                            // Complete is called before the status fields are set and before the
                            // return. Leaving the using block then commits the whole scope.
                            trans.Complete();
                            paymentCollectionResponseDto.setPaymentStatus("U");
                            paymentCollectionResponseDto.setMessage("Payment not completed because of low amount,the amount will be taken as the account credit.");
                        }
                        catch (Exception)
                        {
                            // A failure in the underpayment writes is caught here and not
                            // rethrown. Complete was not reached, so disposing the scope rolls
                            // back everything this call wrote, and the caller gets status "E" with
                            // a message instead of an exception.
                            paymentCollectionResponseDto.setPaymentStatus("E");
                            paymentCollectionResponseDto.setMessage("Error occured while processing underpayment insertion.");
                        }
                        return paymentCollectionResponseDto;
                    }
                    // From here on the payment counts as settled: the pay reference is marked
                    // PAID_STATUS before the escrow adjustments below run.
                    entPayDao.updateForPayRefId(paymentDto.getPayRefNbr(), finTransId, PAID_STATUS);
                    // The plain ESCROW balance for the account is read once here. It is reused by
                    // the equal-payment debits and by the overpayment credit below, and may be
                    // null if the account has no balance row.
                    entClent = entClientBalDao.getEntClientBalForAppType(int.Parse(canId), GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                    // The caller's daily-deposit DTO is stamped with this user, date and financial
                    // transaction and marked reconciled "Y". dailyDepositCal then adds it to
                    // today's running total for the user.
                    dailyDepositDto.setUserId(userId);
                    dailyDepositDto.setOpenDt(dateTime);
                    dailyDepositDto.setLastUpdTs(appTime);
                    dailyDepositDto.setFinancialTrans(finTransId);
                    dailyDepositDto.setPayType(appType);
                    dailyDepositDto.setReconsileF("Y");
                    this.dailyDepositCal(dailyDepositDto, userId);
                    // Exact payment: only lines whose trimmed ElecDelType is "EF" cause writes.
                    // Each one debits an escrow balance by that line's amount and writes a
                    // DOC_TRACK_ACTION_PAYFROMESCROW DEBIT tracking row.
                    if (payTotal == difference)
                    {
                        for (int i = 0; paymentDetails != null && i < paymentDetails.Count; i++)
                        {
                            PayCollForm payCollForm = paymentDetails[i];
                            if (payCollForm.ElecDelType.Trim().Equals("EF"))
                            {
                                // A non-zero provCan moves the debit to that other account's
                                // ESCROW balance; with provCan 0 the debit falls on canId's
                                // balance.
                                if (provCan != 0)
                                {
                                    // The provCan balance is fetched again for every EF line, so
                                    // consecutive lines build on the latest stored row. The code
                                    // expects a balance row to exist, because the result is used
                                    // without a null check.
                                    EntClientBalDto falseToOMC = entClientBalDao.getEntClientBalForAppType(provCan, GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                                    falseToOMC.setClientAccountNbr(provCan);
                                    falseToOMC.setPreviousBal(falseToOMC.getCurrentBal());
                                    // Example: current balance 500 and an EF line of 120 give
                                    // previous 500 and current 380 in the new row.
                                    falseToOMC.setCurrentBal(falseToOMC.getCurrentBal() - Convert.ToDouble(payCollForm.Amount));
                                    falseToOMC.setUid(entClientBalDao.getNewClientBalanceUId());
                                    falseToOMC.setApplicationType(GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                                    falseToOMC.setLastUpdTs(DateTime.Now);
                                    falseToOMC.setLastUpdUserId(userId);
                                    int clientBalUid = falseToOMC.getUid();
                                    entClientBalDao.insert(falseToOMC);
                                    // The tracking row records the line amount as DepositM with
                                    // trans type DEBIT and links to the new balance row through
                                    // its uid.
                                    depositTrackDto = new DepositTrackDto();
                                    depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                                    depositTrackDto.setFinancialTrans(finTransId);
                                    depositTrackDto.setOverPayM(0);
                                    depositTrackDto.setDepositM(payCollForm.Amount);
                                    depositTrackDto.setAdjOverPayM(0);
                                    depositTrackDto.setAdjDepositM(0);
                                    depositTrackDto.setAdjCashM(0);
                                    depositTrackDto.setAdjWireTfrM(0);
                                    depositTrackDto.setAdjCashM(0);
                                    depositTrackDto.setAdjCreditCardM(0);
                                    depositTrackDto.setActionInd(DOC_TRACK_ACTION_PAYFROMESCROW);
                                    depositTrackDto.setLastUpdTs(appTime);
                                    depositTrackDto.setLastUpdUserId(userId);
                                    depositTrackDto.setClientBalUid(clientBalUid);
                                    depositTrackDto.setTransType(GenUtil.Util.OO.ODOWConstants.EscrowTransType.DEBIT);
                                    depositTrackId = depositTrackDao.insert(depositTrackDto);
                                }
                                else
                                {
                                    // The same entClent object is reused for every EF line, so
                                    // debits chain. Example: from 500, lines of 100 and 50 write
                                    // rows 400 (previous 500) and then 350 (previous 400).
                                    entClent.setClientAccountNbr(int.Parse(canId));
                                    entClent.setPreviousBal(entClent.getCurrentBal());
                                    entClent.setCurrentBal(entClent.getCurrentBal() - Convert.ToDouble(payCollForm.Amount));
                                    entClent.setUid(entClientBalDao.getNewClientBalanceUId());
                                    entClent.setApplicationType(GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                                    entClent.setLastUpdTs(DateTime.Now);
                                    entClent.setLastUpdUserId(userId);
                                    int clientBalUid = entClent.getUid();
                                    entClientBalDao.insert(entClent);
                                    depositTrackDto = new DepositTrackDto();
                                    depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                                    depositTrackDto.setFinancialTrans(finTransId);
                                    depositTrackDto.setOverPayM(0);
                                    depositTrackDto.setDepositM(payCollForm.Amount);
                                    depositTrackDto.setAdjOverPayM(0);
                                    depositTrackDto.setAdjDepositM(0);
                                    depositTrackDto.setAdjCashM(0);
                                    depositTrackDto.setAdjWireTfrM(0);
                                    depositTrackDto.setAdjCashM(0);
                                    depositTrackDto.setAdjCreditCardM(0);
                                    depositTrackDto.setActionInd(DOC_TRACK_ACTION_PAYFROMESCROW);
                                    depositTrackDto.setLastUpdTs(appTime);
                                    depositTrackDto.setLastUpdUserId(userId);
                                    depositTrackDto.setClientBalUid(clientBalUid);
                                    depositTrackDto.setTransType(GenUtil.Util.OO.ODOWConstants.EscrowTransType.DEBIT);
                                    depositTrackId = depositTrackDao.insert(depositTrackDto);
                                }
                            }
                        }
                    }
                    // Overpayment: the excess actualOverPay goes either into the account's escrow
                    // balance or into a refund record.
                    if (payTotal > difference)
                    {
                        // The account is read only for its refund-to-escrow flag.
                        EntClientDto account = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(Convert.ToInt32(canId));
                        // With no existing ESCROW balance row, a new DTO starts the balance from
                        // its default current value.
                        if (entClent == null)
                        {
                            entClent = new EntClientBalDto();
                        }
                        // The excess is credited to escrow only when the account flag is "Y" and
                        // the caller did not ask for a refund. Otherwise it goes to the refund
                        // branch.
                        if (account.getRefundToEscrow_F() == "Y" && !isRefund)
                        {
                            entClent.setClientAccountNbr(int.Parse(canId));
                            entClent.setPreviousBal(entClent.getCurrentBal());
                            // Example: current 200 and overpay 20 give previous 200 and current
                            // 220, tracked as DOC_TRACK_ACTION_OVERPAY with trans type CREDIT.
                            entClent.CurrentBal = (entClent.getCurrentBal() + Convert.ToDouble(actualOverPay));
                            entClent.setUid(entClientBalDao.getNewClientBalanceUId());
                            entClent.setApplicationType(GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                            entClent.setLastUpdTs(DateTime.Now);
                            entClent.setLastUpdUserId(userId);
                            int clientBalUid = entClent.getUid();
                            entClientBalDao.insert(entClent);
                            depositTrackDto = new DepositTrackDto();
                            depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                            depositTrackDto.setFinancialTrans(finTransId);
                            depositTrackDto.setOverPayM(0);
                            depositTrackDto.setDepositM(actualOverPay);
                            depositTrackDto.setAdjOverPayM(0);
                            depositTrackDto.setAdjDepositM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjWireTfrM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjCreditCardM(0);
                            depositTrackDto.setActionInd(DOC_TRACK_ACTION_OVERPAY);
                            depositTrackDto.setLastUpdTs(appTime);
                            depositTrackDto.setLastUpdUserId(userId);
                            depositTrackDto.setClientBalUid(clientBalUid);
                            depositTrackDto.setTransType(GenUtil.Util.OO.ODOWConstants.EscrowTransType.CREDIT);
                            depositTrackId = depositTrackDao.insert(depositTrackDto);
                        }
                        else
                        {
                            // Refund branch: a refund transaction tied to this financial
                            // transaction holds the excess, with empty approver and warrant
                            // number.
                            McsRefundTransDto refundTransDto = new McsRefundTransDto();
                            refundTransDto.setRefundTrans(refundTransDao.getNewRefundTransId());
                            refundTransDto.setFinancialTrans(finTransId);
                            refundTransDto.setRefundM(actualOverPay);
                            refundTransDto.setRefundAppvUserid("");
                            refundTransDto.setWarrantNbr("");
                            // The refund type here is the IFTA app type code, and the status is
                            // chosen by amount below.
                            refundTransDto.setRefundTypeInd(GenUtil.Util.OO.ODOWConstants.AppTypeCode.IFTA);
                            // Refund status by amount: up to 10 is DENIED, above 10 and below 1000
                            // is APPROVED, 1000 and above is PENDING. Example: 10 is DENIED, 10.01
                            // and 999.99 are APPROVED, 1000 is PENDING. The stored value is the
                            // table code returned for "RFNDSTS".
                            if (actualOverPay <= 10)
                            {
                                CodeTableDto codeTableDto = GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "DENIED");
                                refundTransDto.setRefundStatusInd(codeTableDto.getTableCode());
                            }
                            else if (actualOverPay > 10 && actualOverPay < 1000)
                            {
                                CodeTableDto codeTableDto = GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "APPROVED");
                                refundTransDto.setRefundStatusInd(codeTableDto.getTableCode());
                            }
                            else
                            {
                                CodeTableDto codeTableDto = GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "PENDING");
                                refundTransDto.setRefundStatusInd(codeTableDto.getTableCode());
                            }
                            refundTransDto.setRefundStatusDt(DateTime.Now);
                            refundTransDto.setCreateTs(appTime);
                            refundTransDto.setCreateUserid(userId);
                            refundTransDto.setLastUpdTs(appTime);
                            refundTransDto.setLastUpdUserid(userId);
                            refundTransDao.insertRefund(refundTransDto);
                            // The refund is also tracked as DOC_TRACK_ACTION_REFUND with DepositM
                            // set to the excess. The existing depositTrackDto gets a fresh
                            // AudTrans, and its other fields are overwritten before the insert.
                            depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                            depositTrackDto.setFinancialTrans(finTransId);
                            depositTrackDto.setDepositM(actualOverPay);
                            depositTrackDto.setAdjOverPayM(0);
                            depositTrackDto.setAdjDepositM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjWireTfrM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjCreditCardM(0);
                            depositTrackDto.setActionInd(DOC_TRACK_ACTION_REFUND);
                            depositTrackDto.setLastUpdTs(appTime);
                            depositTrackDto.setLastUpdUserId(userId);
                            depositTrackId = depositTrackDao.insert(depositTrackDto);
                            // The id returned by the insert is written back onto the DTO after the
                            // insert; nothing later in this method reads it.
                            depositTrackDto.setAudTrans(depositTrackId);
                        }
                    }

                    // The success status is set only after every branch above has written its
                    // rows, and Complete then commits them together.
                    paymentCollectionResponseDto.setPaymentStatus("S");
                    paymentCollectionResponseDto.setMessage("Payment Collection successfully completed.");
                    trans.Complete();
                }
            }
            catch (Exception e)
            {
                // These response fields never reach the caller, because the method rethrows. A
                // caller sees the BusinessException instead of status "E".
                paymentCollectionResponseDto.setPaymentStatus("E");
                paymentCollectionResponseDto.setMessage("Error occured at the end of payment collection insertion.");
                // The fatal log includes the payment, the daily deposit, the detail lines (through
                // StringUtil.InvokeMethods) and the scalar arguments.
                logger.fatal("Exception occured at PaymentServiceImpl.doPaymentCollection()-Data["
                        + StringUtil.InvokeMethods(paymentDto) + "," + StringUtil.InvokeMethods(dailyDepositDto)
                        + "," + StringUtil.InvokeMethods(paymentDetails) + "," + StringUtil.GiveStringOfParas(paraMap)
                        + "]" + e.Message, e);
                throw new BusinessException("Exception occured at PaymentServiceImpl.doPaymentCollection() : " + e.Message, e);
            }
            logger.debug("Ending PaymentServiceImpl.doPaymentCollection()");
            return paymentCollectionResponseDto;
        }

        /// <summary>
        /// Records a payment whose purpose is an escrow deposit. It writes the payment, checks, a
        /// tracking row and the daily deposit like doPaymentCollection, then marks the pay
        /// reference paid. When fundTransferType is "EscrowDeposit" it credits totalDue to the
        /// PERMIT_ESCROW balance for depositType. The resulting balance uid is stored in the HTTP
        /// session under "UId".
        /// </summary>
        public PaymentCollectionResponseDto doEscrowDepositCollection(PaymentDto paymentDto, DailyDepositDto dailyDepositDto,
                       List<PayCollForm> paymentDetails, String canId, string userId, string fundTransferType, string depositType, decimal totalDue, string EscUid)
        {
            logger.debug("Entering in  PaymentServiceImpl.doEscrowDepositCollection()");
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("canId", canId);
            paraMap.Add("userId", userId);
            paraMap.Add("fundTransferType", fundTransferType);
            paraMap.Add("depositType", depositType);
            paraMap.Add("totalDue", totalDue);
            paraMap.Add("EscUid", EscUid);

            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            AppErrors appErrors = new AppErrors();
            int finTransId = 0;
            EntClientBalDto clientBalDto = null;
            PaymentCollectionResponseDto paymentCollectionResponseDto = new PaymentCollectionResponseDto();
            try
            {
                DateTime dateTime = DateTime.Now;
                DateTime appTime = DateTime.Now;
                // payTotal is used only for the first tracking row; the balance credit below uses
                // totalDue.
                decimal payTotal = paymentDto.getPayCashM() + paymentDto.getPayCheckM() + paymentDto.getPayCreditCardM() + paymentDto.getPayWireTfrM() + paymentDto.getPayEscrowM();
                using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    paymentDto.setFinancialTrans(paymentDao.getNewFinancialTransId());
                    paymentDto.setUserid(userId);
                    paymentDto.setOpenTs(appTime);
                    paymentDto.setLastUpdTs(appTime);
                    paymentDto.setLastUpdUserId(userId);
                    finTransId = paymentDto.getFinancialTrans();
                    paymentDao.insertPayment(paymentDto);
                    paymentDto.setFinancialTrans(finTransId);
                    paymentCollectionResponseDto.setFinancialTransId(finTransId);
                    for (int i = 0; paymentDetails != null && i < paymentDetails.Count; i++)
                    {
                        PayCollForm payCollForm = paymentDetails[i];
                        if (payCollForm.Amount > 0 && payCollForm.ElecDelType.Trim().Equals("CQ"))
                        {
                            CheckDto checkDto = new CheckDto();
                            checkDto.setFinancialTransId(finTransId);
                            checkDto.setCheckSeqNbr(0);
                            checkDto.setCheckM(float.Parse(payCollForm.Amount.ToString()));
                            checkDto.setCarrierAcctNo(int.Parse(canId));
                            checkDto.setCheckNbr(payCollForm.No.ToString());
                            checkDto.setCheckDt(paymentDto.getPayReceiptDt());
                            checkDto.setLastUpdTs(appTime);
                            checkDto.setLastUpdUserId(userId);
                            checkDao.insertCheck(checkDto);
                        }
                    }
                    // Unlike the other collection paths, this tracking row always has OverPayM 0,
                    // because no over- or underpayment comparison is made.
                    DepositTrackDto depositTrackDto = new DepositTrackDto();
                    depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                    depositTrackDto.setFinancialTrans(finTransId);
                    depositTrackDto.setOverPayM(0);
                    depositTrackDto.setDepositM(payTotal);
                    depositTrackDto.setAdjOverPayM(0);
                    depositTrackDto.setAdjDepositM(0);
                    depositTrackDto.setAdjCashM(0);
                    depositTrackDto.setAdjWireTfrM(0);
                    depositTrackDto.setAdjCashM(0);
                    depositTrackDto.setAdjCreditCardM(0);
                    depositTrackDto.setActionInd(DOC_TRACK_ACTION_TRACK);
                    depositTrackDto.setLastUpdTs(appTime);
                    depositTrackDto.setLastUpdUserId(userId);
                    depositTrackDao.insert(depositTrackDto);

                    // The pay reference is marked paid unconditionally, before any balance change.
                    entPayDao.updateForPayRefId(paymentDto.getPayRefNbr(), finTransId, PAID_STATUS);

                    dailyDepositDto.setUserId(userId);
                    dailyDepositDto.setOpenDt(dateTime);
                    dailyDepositDto.setLastUpdTs(appTime);
                    dailyDepositDto.setFinancialTrans(finTransId);
                    // The daily deposit's pay type here is depositType, not an application type.
                    dailyDepositDto.setPayType(depositType);
                    dailyDepositDto.setReconsileF("Y");
                    this.dailyDepositCal(dailyDepositDto, userId);
                    // The balance credit and its tracking row run only for this exact
                    // fundTransferType value.
                    if (fundTransferType == "EscrowDeposit")
                    {
                        clientBalDto = entClientBalDao.getEntClientBalDto(System.Convert.ToInt32(canId), ODOWConstants.AppTypeCode.PERMIT_ESCROW, depositType);
                        // An existing PERMIT_ESCROW row for this deposit type is carried forward
                        // into a new row: new uid, previous takes the old current, and current
                        // adds totalDue. Example: 300 plus totalDue 75 gives previous 300 and
                        // current 375.
                        if (clientBalDto != null)
                        {
                            clientBalDto.Uid = entClientBalDao.getNewClientBalanceUId();
                            clientBalDto.PreviousBal = clientBalDto.getCurrentBal();
                            clientBalDto.CurrentBal = clientBalDto.getCurrentBal() + System.Convert.ToDouble(totalDue);
                        }
                        else
                        {
                            // With no existing row, the first row starts at previous 0 and current
                            // equal to totalDue, with the PERMIT_ESCROW application type set
                            // explicitly.
                            clientBalDto = new EntClientBalDto();
                            clientBalDto.ClientAccountNbr = System.Convert.ToInt32(canId);
                            clientBalDto.PreviousBal = 0;
                            clientBalDto.CurrentBal = System.Convert.ToDouble(totalDue);
                            clientBalDto.Uid = entClientBalDao.getNewClientBalanceUId();
                            clientBalDto.ApplicationType = ODOWConstants.AppTypeCode.PERMIT_ESCROW;
                        }
                        clientBalDto.DepositType = depositType;
                        clientBalDto.LastUpdUserId = userId;
                        clientBalDto.LastUpdTs = DateTime.Now;
                        // The ESCDEP tracking row records totalDue as a CREDIT and links to the
                        // balance row by the uid assigned above.
                        depositTrackDto = new DepositTrackDto();
                        depositTrackDto.AudTrans = depositTrackDao.getNewDepositTrackUId();
                        depositTrackDto.FinancialTrans = finTransId;
                        depositTrackDto.OverPayM = 0;
                        depositTrackDto.DepositM = totalDue;
                        depositTrackDto.AdjOverPayM = 0;
                        depositTrackDto.AdjDepositM = 0;
                        depositTrackDto.AdjCashM = 0;
                        depositTrackDto.AdjWireTfrM = 0;
                        depositTrackDto.AdjCashM = 0;
                        depositTrackDto.AdjCreditCardM = 0;
                        depositTrackDto.ActionInd = DOCTRACK_ACTION_ESCDEPOSIT;
                        depositTrackDto.ClientBalUid = clientBalDto.getUid();
                        depositTrackDto.TransType = ODOWConstants.EscrowTransType.CREDIT;
                        depositTrackDto.LastUpdTs = appTime;
                        depositTrackDto.LastUpdUserId = userId;
                        depositTrackDao.insert(depositTrackDto);
                    }

                    // The balance row is inserted after its tracking row, but both are in the same
                    // scope, so they commit together.
                    entClientBalDao.insert(clientBalDto);
                    // When depositType itself equals "EscrowDeposit", the plain ESCROW balance is
                    // reloaded, so the uid saved to the session on the next line comes from that
                    // row.
                    if (depositType == "EscrowDeposit")
                    {
                        clientBalDto = entClientBalDao.getEntClientBalForAppType(System.Convert.ToInt32(canId), ODOWConstants.AppTypeCode.ESCROW);
                    }
                    // Needs a live HTTP request with session state, since HttpContext.Current and
                    // its Session are used directly. The value saved is the uid of clientBalDto as
                    // it stands at this point.
                    HttpContext.Current.Session.Add("UId", clientBalDto.getUid().ToString());
                    paymentCollectionResponseDto.setPaymentStatus("S");
                    paymentCollectionResponseDto.setMessage("Payment Collection successfully completed.");
                    trans.Complete();
                }
            }
            catch (Exception e)
            {
                paymentCollectionResponseDto.setPaymentStatus("E");
                paymentCollectionResponseDto.setMessage("Error occured at the end of payment collection insertion.");
                logger.fatal("Exception occured at PaymentServiceImpl.doEscrowDepositCollection()-Data["
                        + StringUtil.InvokeMethods(paymentDto) + "," + StringUtil.InvokeMethods(dailyDepositDto)
                        + "," + StringUtil.InvokeMethods(paymentDetails) + "," + StringUtil.GiveStringOfParas(paraMap)
                        + "]" + e.Message, e);
                throw new BusinessException("Exception occured at PaymentServiceImpl.doEscrowDepositCollection() : " + e.Message, e);
            }
            logger.debug("Ending PaymentServiceImpl.doEscrowDepositCollection()");
            return paymentCollectionResponseDto;
        }

        /// <summary>
        /// Adds the given deposit to the user's running daily-deposit total and writes it back. It
        /// opens no transaction of its own, so when called from the collection methods it runs
        /// inside their open scope.
        /// </summary>
        public void dailyDepositCal(DailyDepositDto dailyDepositDto, String userId)
        {
            logger.debug("Entering in  PaymentServiceImpl.dailyDepositCal()");
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("userId", userId);

            DailyDepositDao dailyDepositDao = odowDaoFactory.getDailyDepositDao();
            // The lookup date is the current time, not dailyDepositDto's OpenDt, although the
            // callers set both from DateTime.Now.
            DateTime openDate = DateTime.Now;
            try
            {
                // Looks up the stored deposit by the user id on the DTO; the userId parameter
                // itself is only logged.
                DailyDepositDto dailyDeposit = dailyDepositDao.getDailyDeposit(dailyDepositDto.getUserId(), openDate);
                if (dailyDeposit != null)
                {
                    // An existing total is folded into the incoming DTO before saving. Example:
                    // stored 300 and incoming 50 write 350. With no stored row, the incoming
                    // amount is saved as is.
                    dailyDepositDto.setAmount(dailyDepositDto.getAmount() + dailyDeposit.getAmount());
                    dailyDepositDao.insertOrUpdateDailyDeposit(dailyDepositDto);
                }
                else
                {
                    dailyDepositDao.insertOrUpdateDailyDeposit(dailyDepositDto);
                }
            }
            catch (Exception e)
            {
                // Failures are logged with the DTO and user id and rethrown as BusinessException,
                // which makes the caller's collection fail as well.
                logger.fatal("Exception occured at PaymentServiceImpl.dailyDepositCal()-Data["
                        + StringUtil.InvokeMethods(dailyDepositDto) + "," + StringUtil.GiveStringOfParas(paraMap) + "]" + e.Message, e);
                throw new BusinessException("Exception occured at PaymentServiceImpl.dailyDepositCal() : " + e.Message, e);
            }
            logger.debug("Ending PaymentServiceImpl.dailyDepositCal()");
        }

        /// <summary>
        /// IRP payment collection. It compares the rounded payTotal with netDue. Exact payment
        /// debits escrow for "EF" lines. Overpayment credits escrow or raises an IRP refund.
        /// Underpayment debits EF lines and credits the paid sum back as account credit with status
        /// "U". Separately, prepayAmt above totalDue and a negative totalDue each add a further
        /// escrow credit or refund, and both may run in one call.
        /// </summary>
        public PaymentCollectionResponseDto doIRPPaymentCollection(PaymentDto paymentDto, DailyDepositDto dailyDepositDto,
                       List<PayCollForm> paymentDetails, String canId, bool isRefund,
                string userId, string appType, decimal totalDue, decimal prepayAmt, decimal netDue, int provCan)
        {
            logger.debug("Entering in  PaymentServiceImpl.doIRPPaymentCollection()");
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("canId", canId);
            paraMap.Add("userId", userId);
            paraMap.Add("isRefund", isRefund);
            paraMap.Add("appType", appType);
            paraMap.Add("totalDue", totalDue);
            paraMap.Add("prepayAmt", prepayAmt);
            paraMap.Add("netDue", netDue);
            paraMap.Add("provCan", provCan);

            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            AppErrors appErrors = new AppErrors();
            EntClientBalDto entClient;
            int finTransId = 0;
            PaymentCollectionResponseDto paymentCollectionResponseDto = new PaymentCollectionResponseDto();
            try
            {
                DateTime dateTime = DateTime.Now;
                DateTime appTime = DateTime.Now;
                // payTotal is rounded to two decimals before any comparison, so sub-cent residue
                // cannot tip an exact payment into over- or underpayment.
                decimal payTotal = Math.Round(paymentDto.getPayCashM() + paymentDto.getPayCheckM() + paymentDto.getPayCreditCardM() + paymentDto.getPayWireTfrM() + paymentDto.getPayEscrowM(), 2);
                decimal actualOverPay = 0;
                // Example: payTotal 250.00 and netDue 200.00 give actualOverPay 50.00. Below
                // netDue it stays 0.
                if (payTotal >= netDue)
                    actualOverPay = payTotal - netDue;
                using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, options))
                {

                    paymentDto.setFinancialTrans(paymentDao.getNewFinancialTransId());
                    paymentDto.setUserid(userId);
                    paymentDto.setOpenTs(appTime);
                    paymentDto.setLastUpdTs(appTime);
                    paymentDto.setLastUpdUserId(userId);
                    finTransId = paymentDto.getFinancialTrans();
                    paymentDao.insertPayment(paymentDto);
                    paymentDto.setFinancialTrans(finTransId);
                    paymentCollectionResponseDto.setFinancialTransId(finTransId);
                    for (int i = 0; paymentDetails != null && i < paymentDetails.Count; i++)
                    {
                        PayCollForm payCollForm = paymentDetails[i];
                        if (payCollForm.Amount > 0 && payCollForm.ElecDelType.Trim().Equals("CQ"))
                        {
                            CheckDto checkDto = new CheckDto();
                            checkDto.setFinancialTransId(finTransId);
                            checkDto.setCheckSeqNbr(0);
                            checkDto.setCheckM(float.Parse(payCollForm.Amount.ToString()));
                            checkDto.setCarrierAcctNo(int.Parse(canId));
                            checkDto.setCheckNbr(payCollForm.No.ToString());
                            checkDto.setCheckDt(paymentDto.getPayReceiptDt());
                            checkDto.setLastUpdTs(appTime);
                            checkDto.setLastUpdUserId(userId);
                            checkDao.insertCheck(checkDto);
                        }
                    }
                    DepositTrackDto depositTrackDto = new DepositTrackDto();
                    depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                    depositTrackDto.setFinancialTrans(finTransId);
                    depositTrackDto.setOverPayM(actualOverPay);
                    depositTrackDto.setDepositM(payTotal);
                    depositTrackDto.setAdjOverPayM(0);
                    depositTrackDto.setAdjDepositM(0);
                    depositTrackDto.setAdjCashM(0);
                    depositTrackDto.setAdjWireTfrM(0);
                    depositTrackDto.setAdjCashM(0);
                    depositTrackDto.setAdjCreditCardM(0);
                    depositTrackDto.setActionInd(DOC_TRACK_ACTION_TRACK);
                    depositTrackDto.setLastUpdTs(appTime);
                    depositTrackDto.setLastUpdUserId(userId);
                    // The tracking row is written before the path is chosen, so it is present
                    // whatever branch follows.
                    int depositTrackId = depositTrackDao.insert(depositTrackDto);
                    // The pay reference is marked paid before the branches. On an underpayment it
                    // is then overwritten with "U" inside the same transaction.
                    entPayDao.updateForPayRefId(paymentDto.getPayRefNbr(), finTransId, PAID_STATUS);

                    // The ESCROW balance read here is the starting point for the EF debits and the
                    // overpayment credit.
                    entClient = entClientBalDao.getEntClientBalForAppType(int.Parse(canId), GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                    dailyDepositDto.setUserId(userId);
                    dailyDepositDto.setOpenDt(dateTime);
                    dailyDepositDto.setLastUpdTs(appTime);
                    dailyDepositDto.setFinancialTrans(finTransId);
                    dailyDepositDto.setPayType(appType);
                    dailyDepositDto.setReconsileF("Y");
                    this.dailyDepositCal(dailyDepositDto, userId);
                    // Same EF debit handling as doPaymentCollection, compared against netDue.
                    if (payTotal == netDue)
                    {
                        for (int i = 0; paymentDetails != null && i < paymentDetails.Count; i++)
                        {
                            PayCollForm payCollForm = paymentDetails[i];
                            if (payCollForm.ElecDelType.Trim().Equals("EF"))
                            {
                                if (provCan != 0)
                                {
                                    EntClientBalDto falseToOMC = entClientBalDao.getEntClientBalForAppType(provCan, GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                                    falseToOMC.setClientAccountNbr(provCan);
                                    falseToOMC.setPreviousBal(falseToOMC.getCurrentBal());
                                    falseToOMC.setCurrentBal(falseToOMC.getCurrentBal() - Convert.ToDouble(payCollForm.Amount));
                                    falseToOMC.setUid(entClientBalDao.getNewClientBalanceUId());
                                    falseToOMC.setApplicationType(GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                                    falseToOMC.setLastUpdTs(DateTime.Now);
                                    falseToOMC.setLastUpdUserId(userId);
                                    int clientBalUid = falseToOMC.getUid();
                                    entClientBalDao.insert(falseToOMC);
                                    depositTrackDto = new DepositTrackDto();
                                    depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                                    depositTrackDto.setFinancialTrans(finTransId);
                                    depositTrackDto.setOverPayM(0);
                                    depositTrackDto.setDepositM(payCollForm.Amount);
                                    depositTrackDto.setAdjOverPayM(0);
                                    depositTrackDto.setAdjDepositM(0);
                                    depositTrackDto.setAdjCashM(0);
                                    depositTrackDto.setAdjWireTfrM(0);
                                    depositTrackDto.setAdjCashM(0);
                                    depositTrackDto.setAdjCreditCardM(0);
                                    depositTrackDto.setActionInd(DOC_TRACK_ACTION_PAYFROMESCROW);
                                    depositTrackDto.setLastUpdTs(appTime);
                                    depositTrackDto.setLastUpdUserId(userId);
                                    depositTrackDto.setClientBalUid(clientBalUid);
                                    depositTrackDto.setTransType(GenUtil.Util.OO.ODOWConstants.EscrowTransType.DEBIT);
                                    depositTrackId = depositTrackDao.insert(depositTrackDto);
                                }
                                else
                                {
                                    entClient.setClientAccountNbr(int.Parse(canId));
                                    entClient.setPreviousBal(entClient.getCurrentBal());
                                    entClient.setCurrentBal(entClient.getCurrentBal() - Convert.ToDouble(payCollForm.Amount));
                                    entClient.setUid(entClientBalDao.getNewClientBalanceUId());
                                    entClient.setApplicationType(GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                                    entClient.setLastUpdTs(DateTime.Now);
                                    entClient.setLastUpdUserId(userId);
                                    int clientBalUid = entClient.getUid();
                                    entClientBalDao.insert(entClient);
                                    depositTrackDto = new DepositTrackDto();
                                    depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                                    depositTrackDto.setFinancialTrans(finTransId);
                                    depositTrackDto.setOverPayM(0);
                                    depositTrackDto.setDepositM(payCollForm.Amount);
                                    depositTrackDto.setAdjOverPayM(0);
                                    depositTrackDto.setAdjDepositM(0);
                                    depositTrackDto.setAdjCashM(0);
                                    depositTrackDto.setAdjWireTfrM(0);
                                    depositTrackDto.setAdjCashM(0);
                                    depositTrackDto.setAdjCreditCardM(0);
                                    depositTrackDto.setActionInd(DOC_TRACK_ACTION_PAYFROMESCROW);
                                    depositTrackDto.setLastUpdTs(appTime);
                                    depositTrackDto.setLastUpdUserId(userId);
                                    depositTrackDto.setClientBalUid(clientBalUid);
                                    depositTrackDto.setTransType(GenUtil.Util.OO.ODOWConstants.EscrowTransType.DEBIT);
                                    depositTrackId = depositTrackDao.insert(depositTrackDto);
                                }
                            }
                        }
                    }
                    // Excess over netDue goes to escrow when the account allows it and no refund
                    // was requested; otherwise it becomes an IRP refund.
                    if (payTotal > netDue)
                    {
                        EntClientDto account = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(Convert.ToInt32(canId));
                        if (entClient == null)
                        {
                            entClient = new EntClientBalDto();
                        }
                        // Example: flag "Y" and isRefund false credit an overpay of 50 to escrow;
                        // flag "Y" and isRefund true raise a refund of 50 instead.
                        if (account.getRefundToEscrow_F() == "Y" && !isRefund)
                        {
                            entClient.setClientAccountNbr(int.Parse(canId));
                            entClient.setPreviousBal(entClient.getCurrentBal());
                            entClient.CurrentBal = (entClient.getCurrentBal() + Convert.ToDouble(actualOverPay));
                            entClient.setUid(entClientBalDao.getNewClientBalanceUId());
                            entClient.setApplicationType(GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                            entClient.setLastUpdTs(DateTime.Now);
                            entClient.setLastUpdUserId(userId);
                            int clientBalUid = entClient.getUid();
                            entClientBalDao.insert(entClient);
                            depositTrackDto = new DepositTrackDto();
                            depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                            depositTrackDto.setFinancialTrans(finTransId);
                            depositTrackDto.setOverPayM(0);
                            depositTrackDto.setDepositM(actualOverPay);
                            depositTrackDto.setAdjOverPayM(0);
                            depositTrackDto.setAdjDepositM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjWireTfrM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjCreditCardM(0);
                            depositTrackDto.setActionInd(DOC_TRACK_ACTION_OVERPAY);
                            depositTrackDto.setLastUpdTs(appTime);
                            depositTrackDto.setLastUpdUserId(userId);
                            depositTrackDto.setClientBalUid(clientBalUid);
                            depositTrackDto.setTransType(GenUtil.Util.OO.ODOWConstants.EscrowTransType.CREDIT);
                            depositTrackId = depositTrackDao.insert(depositTrackDto);
                        }
                        else
                        {
                            McsRefundTransDto refundTransDto = new McsRefundTransDto();
                            refundTransDto.setRefundTrans(refundTransDao.getNewRefundTransId());
                            refundTransDto.setFinancialTrans(finTransId);
                            // The IRP refund amount is written through RefundMCad, and its type is
                            // the IRP app type code.
                            refundTransDto.RefundMCad = Convert.ToDecimal(actualOverPay);
                            refundTransDto.setRefundAppvUserid("");
                            refundTransDto.setWarrantNbr("");
                            refundTransDto.setRefundTypeInd(GenUtil.Util.OO.ODOWConstants.AppTypeCode.IRP);
                            // In this method any amount above 10 gets the PENDING code, whatever
                            // its size; up to 10 gets DENIED. Example: 10 is DENIED, 10.01 and
                            // 5000 are PENDING.
                            if (actualOverPay <= 10)
                            {
                                CodeTableDto codeTableDto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "DENIED");
                                refundTransDto.setRefundStatusInd(codeTableDto.getTableCode());
                            }
                            else if (actualOverPay > 10 && actualOverPay < 1000)
                            {
                                CodeTableDto codeTableDto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "PENDING");
                                refundTransDto.RefundStatusInd = codeTableDto.getTableCode();
                            }
                            else
                            {
                                CodeTableDto codeTableDto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "PENDING");
                                refundTransDto.RefundStatusInd = codeTableDto.getTableCode();
                            }
                            refundTransDto.RefundStatusDt = DateTime.Now;
                            refundTransDto.CreateTs = appTime;
                            refundTransDto.CreateUserid = userId;
                            refundTransDto.LastUpdTs = appTime;
                            refundTransDto.LastUpdUserid = userId;
                            refundTransDao.insertRefund(refundTransDto);
                            // The refund is tracked with action DOC_TRACK_ACTION_REFUND on the
                            // reused depositTrackDto, with a fresh AudTrans from the DAO.
                            depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                            depositTrackDto.FinancialTrans = finTransId;
                            depositTrackDto.DepositM = Convert.ToDecimal(actualOverPay);
                            depositTrackDto.AdjOverPayM = 0;
                            depositTrackDto.AdjDepositM = 0;
                            depositTrackDto.AdjCashM = 0;
                            depositTrackDto.AdjWireTfrM = 0;
                            depositTrackDto.AdjCashM = 0;
                            depositTrackDto.AdjCreditCardM = 0;
                            depositTrackDto.ActionInd = DOC_TRACK_ACTION_REFUND;
                            depositTrackDto.LastUpdTs = appTime;
                            depositTrackDto.LastUpdUserId = userId;
                            depositTrackId = depositTrackDao.insert(depositTrackDto);
                            depositTrackDto.AudTrans = depositTrackId;
                        }
                    }
                    // Underpayment: the lines are walked in order. EF lines debit escrow like the
                    // exact-payment path. The first non-EF line credits the whole payTotal, marks
                    // the reference "U", commits and returns, so later lines are not visited.
                    if (payTotal < netDue)
                    {
                        for (int i = 0; paymentDetails != null && i < paymentDetails.Count; i++)
                        {
                            PayCollForm payCollForm = paymentDetails[i];
                            // Example: lines [EF 30, CQ 70], payTotal 100 and netDue 150. The EF
                            // line debits 30 from escrow, then the CQ line credits 100, marks "U"
                            // and returns.
                            if (payCollForm.ElecDelType.Trim().Equals("EF"))
                            {
                                if (provCan != 0)
                                {

                                    EntClientBalDto falseToOMC = entClientBalDao.getEntClientBalForAppType(provCan, GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                                    falseToOMC.setClientAccountNbr(provCan);
                                    falseToOMC.setPreviousBal(falseToOMC.getCurrentBal());
                                    falseToOMC.setCurrentBal(falseToOMC.getCurrentBal() - Convert.ToDouble(payCollForm.Amount));
                                    falseToOMC.setUid(entClientBalDao.getNewClientBalanceUId());
                                    falseToOMC.setApplicationType(GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                                    falseToOMC.setLastUpdTs(DateTime.Now);
                                    falseToOMC.setLastUpdUserId(userId);
                                    int clientBalUid = falseToOMC.getUid();
                                    entClientBalDao.insert(falseToOMC);
                                    depositTrackDto = new DepositTrackDto();
                                    depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                                    depositTrackDto.setFinancialTrans(finTransId);
                                    depositTrackDto.setOverPayM(0);
                                    depositTrackDto.setDepositM(payCollForm.Amount);
                                    depositTrackDto.setAdjOverPayM(0);
                                    depositTrackDto.setAdjDepositM(0);
                                    depositTrackDto.setAdjCashM(0);
                                    depositTrackDto.setAdjWireTfrM(0);
                                    depositTrackDto.setAdjCashM(0);
                                    depositTrackDto.setAdjCreditCardM(0);
                                    depositTrackDto.setActionInd(DOC_TRACK_ACTION_PAYFROMESCROW);
                                    depositTrackDto.setLastUpdTs(appTime);
                                    depositTrackDto.setLastUpdUserId(userId);
                                    depositTrackDto.setClientBalUid(clientBalUid);
                                    depositTrackDto.setTransType(GenUtil.Util.OO.ODOWConstants.EscrowTransType.DEBIT);
                                    depositTrackId = depositTrackDao.insert(depositTrackDto);
                                }
                                else
                                {

                                    entClient.setClientAccountNbr(int.Parse(canId));
                                    entClient.setPreviousBal(entClient.getCurrentBal());
                                    entClient.setCurrentBal(entClient.getCurrentBal() - Convert.ToDouble(payCollForm.Amount));
                                    entClient.setUid(entClientBalDao.getNewClientBalanceUId());
                                    entClient.setApplicationType(GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                                    entClient.setLastUpdTs(DateTime.Now);
                                    entClient.setLastUpdUserId(userId);
                                    int clientBalUid = entClient.getUid();
                                    entClientBalDao.insert(entClient);
                                    depositTrackDto = new DepositTrackDto();
                                    depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                                    depositTrackDto.setFinancialTrans(finTransId);
                                    depositTrackDto.setOverPayM(0);
                                    depositTrackDto.setDepositM(payCollForm.Amount);
                                    depositTrackDto.setAdjOverPayM(0);
                                    depositTrackDto.setAdjDepositM(0);
                                    depositTrackDto.setAdjCashM(0);
                                    depositTrackDto.setAdjWireTfrM(0);
                                    depositTrackDto.setAdjCashM(0);
                                    depositTrackDto.setAdjCreditCardM(0);
                                    depositTrackDto.setActionInd(DOC_TRACK_ACTION_PAYFROMESCROW);
                                    depositTrackDto.setLastUpdTs(appTime);
                                    depositTrackDto.setLastUpdUserId(userId);
                                    depositTrackDto.setClientBalUid(clientBalUid);
                                    depositTrackDto.setTransType(GenUtil.Util.OO.ODOWConstants.EscrowTransType.DEBIT);
                                    depositTrackId = depositTrackDao.insert(depositTrackDto);
                                }
                            }
                            else
                            {
                                // The ESCROW balance is read again here rather than reused, so any
                                // EF debits written earlier in this loop are seen before the
                                // credit is added.
                                try
                                {
                                    entClient = entClientBalDao.getEntClientBalForAppType(int.Parse(canId), GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                                    if (entClient == null)
                                    {
                                        entClient = new EntClientBalDto();
                                    }
                                    entClient.setClientAccountNbr(int.Parse(canId));
                                    entClient.setPreviousBal(entClient.getCurrentBal());
                                    // Example: after an EF debit left current at 470, adding
                                    // payTotal 100 gives previous 470 and current 570.
                                    entClient.setCurrentBal(entClient.getCurrentBal() + Convert.ToDouble(payTotal));
                                    entClient.setUid(entClientBalDao.getNewClientBalanceUId());
                                    entClient.setApplicationType(GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                                    entClient.setLastUpdTs(DateTime.Now);
                                    entClient.setLastUpdUserId(userId);
                                    int clientBalUid = entClient.getUid();
                                    entClientBalDao.insert(entClient);
                                    depositTrackDto = new DepositTrackDto();
                                    depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                                    depositTrackDto.setFinancialTrans(finTransId);
                                    depositTrackDto.setOverPayM(0);
                                    depositTrackDto.setDepositM(payTotal);
                                    depositTrackDto.setAdjOverPayM(0);
                                    depositTrackDto.setAdjDepositM(0);
                                    depositTrackDto.setAdjCashM(0);
                                    depositTrackDto.setAdjWireTfrM(0);
                                    depositTrackDto.setAdjCashM(0);
                                    depositTrackDto.setAdjCreditCardM(0);
                                    depositTrackDto.setActionInd(DOC_TRACK_ACTION_CREDIT);
                                    depositTrackDto.setLastUpdTs(appTime);
                                    depositTrackDto.setLastUpdUserId(userId);
                                    depositTrackDto.setClientBalUid(clientBalUid);
                                    depositTrackDto.setTransType(GenUtil.Util.OO.ODOWConstants.EscrowTransType.CREDIT);
                                    depositTrackId = depositTrackDao.insert(depositTrackDto);
                                    // Overwrites the paid status set earlier in this transaction
                                    // with PAYMENT_UNDERPAYMENT_STATUS.
                                    entPayDao.updateForPayRefId(paymentDto.getPayRefNbr(),
                                            finTransId, PAYMENT_UNDERPAYMENT_STATUS);
                                    // Complete commits the payment, checks, debits and credit
                                    // together before returning status "U".
                                    trans.Complete();
                                    paymentCollectionResponseDto.setPaymentStatus("U");
                                    paymentCollectionResponseDto.setMessage("Payment not completed because of low amount,the amount will be taken as the account credit.");
                                }
                                catch (Exception e)
                                {
                                    // A failure here is not rethrown. The scope closes without
                                    // Complete, which rolls back this call's writes, and the
                                    // caller gets status "E" with the exception message appended.
                                    paymentCollectionResponseDto.setPaymentStatus("E");
                                    paymentCollectionResponseDto.setMessage("Error occured while processing underpayment insertion.:" + e.Message);
                                }
                                return paymentCollectionResponseDto;
                            }
                        }
                        // With no non-EF line, the full payTotal is credited to escrow here in the
                        // same way, and the pay reference is marked "U".
                        try
                        {
                            entClient = entClientBalDao.getEntClientBalForAppType(int.Parse(canId), GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                            if (entClient == null)
                            {
                                entClient = new EntClientBalDto();
                            }
                            entClient.setClientAccountNbr(int.Parse(canId));
                            entClient.setPreviousBal(entClient.getCurrentBal());
                            entClient.setCurrentBal(entClient.getCurrentBal() + Convert.ToDouble(payTotal));
                            entClient.setUid(entClientBalDao.getNewClientBalanceUId());
                            entClient.setApplicationType(GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                            entClient.setLastUpdTs(DateTime.Now);
                            entClient.setLastUpdUserId(userId);
                            int clientBalUid = entClient.getUid();
                            entClientBalDao.insert(entClient);
                            depositTrackDto = new DepositTrackDto();
                            depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                            depositTrackDto.setFinancialTrans(finTransId);
                            depositTrackDto.setOverPayM(0);
                            depositTrackDto.setDepositM(payTotal);
                            depositTrackDto.setAdjOverPayM(0);
                            depositTrackDto.setAdjDepositM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjWireTfrM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjCreditCardM(0);
                            depositTrackDto.setActionInd(DOC_TRACK_ACTION_CREDIT);
                            depositTrackDto.setLastUpdTs(appTime);
                            depositTrackDto.setLastUpdUserId(userId);
                            depositTrackDto.setClientBalUid(clientBalUid);
                            depositTrackDto.setTransType(GenUtil.Util.OO.ODOWConstants.EscrowTransType.CREDIT);
                            depositTrackId = depositTrackDao.insert(depositTrackDto);
                            entPayDao.updateForPayRefId(paymentDto.getPayRefNbr(),
                                    finTransId, PAYMENT_UNDERPAYMENT_STATUS);
                            trans.Complete();
                            paymentCollectionResponseDto.setPaymentStatus("U");
                            paymentCollectionResponseDto.setMessage("Payment not completed because of low amount,the amount will be taken as the account credit.");
                        }
                        catch (Exception e)
                        {
                            paymentCollectionResponseDto.setPaymentStatus("E");
                            paymentCollectionResponseDto.setMessage("Error occured while processing underpayment insertion.:" + e.Message);
                        }
                        return paymentCollectionResponseDto;
                    }
                    // Prepayment surplus: applies only when prepayAmt is non-zero and larger than
                    // totalDue. The surplus is credited to escrow or refunded.
                    if (prepayAmt != 0 && totalDue < prepayAmt)
                    {
                        if (entClient == null)
                        {
                            entClient = new EntClientBalDto();
                        }
                        // Surplus = prepayAmt minus a positive totalDue, or the whole prepayAmt
                        // when totalDue is zero or negative. Example: prepay 500 and totalDue 200
                        // give 300; prepay 500 and totalDue -40 give 500.
                        decimal balance = 0;
                        if (totalDue > 0)
                        {
                            balance = prepayAmt - totalDue;
                        }
                        else
                        {
                            balance = prepayAmt;
                        }
                        // Reads the account again for the refund-to-escrow flag; as above,
                        // isRefund true forces the refund branch.
                        if (PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(Convert.ToInt32(canId)).getRefundToEscrow_F() == "Y" && !isRefund)
                        {
                            entClient.setClientAccountNbr(int.Parse(canId));
                            entClient.setPreviousBal(entClient.getCurrentBal());
                            entClient.setCurrentBal(entClient.getCurrentBal() + Convert.ToDouble(balance));
                            entClient.setUid(entClientBalDao.getNewClientBalanceUId());
                            entClient.setApplicationType(GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                            // The balance row gets a timestamp one second after now, so it is
                            // later than the rows this call wrote earlier with DateTime.Now. The
                            // negative-totalDue credit below uses two seconds.
                            entClient.setLastUpdTs(DateTime.Now.AddSeconds(1));
                            entClient.setLastUpdUserId(userId);
                            int clientBalUid = entClient.getUid();
                            entClientBalDao.insert(entClient);
                            depositTrackDto = new DepositTrackDto();
                            depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                            depositTrackDto.setFinancialTrans(finTransId);
                            depositTrackDto.setOverPayM(0);
                            depositTrackDto.setDepositM(balance);
                            depositTrackDto.setAdjOverPayM(0);
                            depositTrackDto.setAdjDepositM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjWireTfrM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjCreditCardM(0);
                            // Tracked under DOC_TRACK_ACTION_EXCESSPREPAYMENT as a CREDIT that
                            // links to the new balance row.
                            depositTrackDto.setActionInd(DOC_TRACK_ACTION_EXCESSPREPAYMENT);
                            depositTrackDto.setLastUpdTs(appTime);
                            depositTrackDto.setLastUpdUserId(userId);
                            depositTrackDto.setClientBalUid(clientBalUid);
                            depositTrackDto.setTransType(GenUtil.Util.OO.ODOWConstants.EscrowTransType.CREDIT);
                            depositTrackId = depositTrackDao.insert(depositTrackDto);
                        }
                        else
                        {
                            // Refunded surplus uses setRefundM with the IRP type and the same
                            // thresholds as above: DENIED up to 10, PENDING above.
                            McsRefundTransDto refundTransDto = new McsRefundTransDto();
                            refundTransDto.setRefundTrans(refundTransDao.getNewRefundTransId());
                            refundTransDto.setFinancialTrans(finTransId);
                            refundTransDto.setRefundM(balance);
                            refundTransDto.setRefundAppvUserid("");
                            refundTransDto.setWarrantNbr("");
                            refundTransDto.setRefundTypeInd(GenUtil.Util.OO.ODOWConstants.AppTypeCode.IRP);
                            if (balance <= 10)
                            {
                                CodeTableDto codeTableDto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "DENIED");
                                refundTransDto.setRefundStatusInd(codeTableDto.getTableCode());
                            }
                            else if (balance > 10 && balance < 1000)
                            {
                                CodeTableDto codeTableDto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "PENDING");
                                refundTransDto.setRefundStatusInd(codeTableDto.getTableCode());
                            }
                            else
                            {
                                CodeTableDto codeTableDto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "PENDING");
                                refundTransDto.setRefundStatusInd(codeTableDto.getTableCode());
                            }
                            refundTransDto.setRefundStatusDt(DateTime.Now);
                            refundTransDto.setCreateTs(appTime);
                            refundTransDto.setCreateUserid(userId);
                            refundTransDto.setLastUpdTs(appTime);
                            refundTransDto.setLastUpdUserid(userId);
                            refundTransDao.insertRefund(refundTransDto);
                            depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                            depositTrackDto.setFinancialTrans(finTransId);
                            depositTrackDto.setDepositM(balance);
                            depositTrackDto.setAdjOverPayM(0);
                            depositTrackDto.setAdjDepositM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjWireTfrM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjCreditCardM(0);
                            // The refund of prepayment surplus is tracked under
                            // DOC_TRACK_ACTION_ADJUST, not DOC_TRACK_ACTION_REFUND.
                            depositTrackDto.setActionInd(DOC_TRACK_ACTION_ADJUST);
                            depositTrackDto.setLastUpdTs(appTime);
                            depositTrackDto.setLastUpdUserId(userId);
                            depositTrackId = depositTrackDao.insert(depositTrackDto);
                            depositTrackDto.setAudTrans(depositTrackId);
                        }
                    }
                    // A negative totalDue means money is owed back to the account. This block runs
                    // independently of the prepayment block, so with prepay 500 and totalDue -40
                    // both run: a 500 surplus and then a further 40 credit or refund.
                    if (totalDue < 0)
                    {
                        if (entClient == null)
                        {
                            entClient = new EntClientBalDto();
                        }
                        // The same escrow-or-refund choice: account flag "Y" and no requested
                        // refund credit escrow.
                        if (PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(Convert.ToInt32(canId))
                                .getRefundToEscrow_F() == "Y" && !isRefund)
                        {
                            entClient.setClientAccountNbr(int.Parse(canId));
                            entClient.setPreviousBal(entClient.getCurrentBal());
                            // totalDue is negative, so subtracting it raises the balance. Example:
                            // balance 100 and totalDue -40 give current 140.
                            entClient.setCurrentBal(entClient.getCurrentBal() - Convert.ToDouble(totalDue));
                            entClient.setUid(entClientBalDao.getNewClientBalanceUId());
                            entClient.setApplicationType(GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
                            // The two-second offset orders this balance row after the
                            // prepayment-surplus row written with one second.
                            entClient.setLastUpdTs(DateTime.Now.AddSeconds(2));
                            entClient.setLastUpdUserId(userId);
                            int clientBalUid = entClient.getUid();
                            entClientBalDao.insert(entClient);
                            depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                            depositTrackDto.setFinancialTrans(finTransId);
                            // DepositM keeps the negative totalDue, while the balance itself rises
                            // by its absolute value.
                            depositTrackDto.DepositM = Convert.ToDecimal(totalDue);
                            depositTrackDto.AdjOverPayM = 0;
                            depositTrackDto.AdjDepositM = 0;
                            depositTrackDto.AdjCashM = 0;
                            depositTrackDto.AdjWireTfrM = 0;
                            depositTrackDto.AdjCashM = 0;
                            depositTrackDto.AdjCreditCardM = 0;
                            depositTrackDto.ActionInd = DOC_TRACK_ACTION_ESC_ADJUST;
                            depositTrackDto.LastUpdTs = appTime;
                            depositTrackDto.LastUpdUserId = userId;
                            depositTrackDto.ClientBalUid = clientBalUid;
                            depositTrackDto.TransType = GenUtil.Util.OO.ODOWConstants.EscrowTransType.CREDIT;
                            depositTrackId = depositTrackDao.insert(depositTrackDto);
                            depositTrackDto.AudTrans = depositTrackId;
                        }
                        else
                        {
                            McsRefundTransDto refundTransDto = new McsRefundTransDto();
                            refundTransDto.RefundTrans = refundTransDao.getNewRefundTransId();
                            refundTransDto.FinancialTrans = finTransId;
                            // The refund amount is the absolute value. Example: totalDue -40
                            // refunds 40 with status DENIED? No: 40 is above 10, so PENDING; -8
                            // refunds 8 with DENIED.
                            refundTransDto.RefundMCad = Convert
                                    .ToDecimal(Math.Abs(totalDue));
                            refundTransDto.RefundAppvUserid = "";
                            refundTransDto.WarrantNbr = "";
                            refundTransDto.RefundTypeInd = GenUtil.Util.OO.ODOWConstants.AppTypeCode.IRP;
                            if (Math.Abs(totalDue) <= 10)
                            {
                                CodeTableDto codeTableDto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "DENIED");
                                refundTransDto.RefundStatusInd = codeTableDto.getTableCode();
                            }
                            else if (Math.Abs(totalDue) > 10 && Math.Abs(totalDue) < 1000)
                            {
                                CodeTableDto codeTableDto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "PENDING");
                                refundTransDto.RefundStatusInd = codeTableDto.getTableCode();
                            }
                            else
                            {
                                CodeTableDto codeTableDto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "PENDING");
                                refundTransDto.RefundStatusInd = codeTableDto.getTableCode();
                            }
                            refundTransDto.RefundStatusDt = DateTime.Now;
                            refundTransDto.CreateTs = appTime;
                            refundTransDto.CreateUserid = userId;
                            refundTransDto.LastUpdTs = appTime;
                            refundTransDto.LastUpdUserid = userId;
                            refundTransDao.insertRefund(refundTransDto);
                            depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                            depositTrackDto.setFinancialTrans(finTransId);
                            depositTrackDto.DepositM = Convert.ToDecimal(totalDue);
                            depositTrackDto.AdjOverPayM = 0;
                            depositTrackDto.AdjDepositM = 0;
                            depositTrackDto.AdjCashM = 0;
                            depositTrackDto.AdjWireTfrM = 0;
                            depositTrackDto.AdjCashM = 0;
                            depositTrackDto.AdjCreditCardM = 0;
                            // Tracked as DOC_TRACK_ACTION_REFUND with the negative totalDue as
                            // DepositM.
                            depositTrackDto.ActionInd = DOC_TRACK_ACTION_REFUND;
                            depositTrackDto.LastUpdTs = appTime;
                            depositTrackDto.LastUpdUserId = userId;
                            depositTrackId = depositTrackDao.insert(depositTrackDto);
                            depositTrackDto.AudTrans = depositTrackId;
                        }
                    }
                    // Reached only if the underpayment branch did not return; status "S" is
                    // committed with every row written above.
                    paymentCollectionResponseDto.PaymentStatus = "S";
                    paymentCollectionResponseDto.Message = "Payment Collection successfully completed.";
                    trans.Complete();
                }
            }
            catch (Exception e)
            {
                paymentCollectionResponseDto.setPaymentStatus("E");
                paymentCollectionResponseDto.setMessage("Error occured at the end of payment collection insertion.");
                logger.fatal("Exception occured at PaymentServiceImpl.doIRPPaymentCollection()-Data["
                        + StringUtil.InvokeMethods(paymentDto) + "," + StringUtil.InvokeMethods(dailyDepositDto)
                        + "," + StringUtil.InvokeMethods(paymentDetails) + "," + StringUtil.GiveStringOfParas(paraMap)
                        + "]" + e.Message, e);
                throw new BusinessException("Exception occured at PaymentServiceImpl.doIRPPaymentCollection() : " + e.Message, e);
            }
            logger.debug("Ending PaymentServiceImpl.doIRPPaymentCollection()");
            return paymentCollectionResponseDto;
        }

        /// <summary>
        /// ODOW payment collection across one or more invoices. It works like the IRP flow for
        /// exact and over payment, but uses the PERMIT_ESCROW balance for depositType instead of
        /// the plain ESCROW balance. Pay-reference rows are marked paid per invoice when
        /// invoiceArray is given. Afterwards, web payment records in status "P" with an
        /// authorization are switched to "C" and linked to this financial transaction.
        /// </summary>
        public PaymentCollectionResponseDto doODOWPaymentCollection(PaymentDto paymentDto, DailyDepositDto dailyDepositDto,
                       List<PayCollForm> paymentDetails, List<int> invoiceArray, String canId, bool isRefund,
                       string userId, string appType, string depositType, decimal totalDue, decimal prepayAmt, decimal netDue, int provCan, string remoteAddr)
        {
            logger.debug("Entering in PaymentServiceImpl.doODOWPaymentCollection()");
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("canId", canId);
            paraMap.Add("isRefund", isRefund);
            paraMap.Add("invoiceArray", invoiceArray);
            paraMap.Add("prepayAmt", prepayAmt);
            paraMap.Add("userId", userId);
            paraMap.Add("remoteAddr", remoteAddr);
            paraMap.Add("appType", appType);
            paraMap.Add("depositType", depositType);
            paraMap.Add("totalDue", totalDue);
            paraMap.Add("netDue", netDue);
            paraMap.Add("provCan", provCan);

            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            AppErrors appErrors = new AppErrors();
            EntClientBalDto entClent;
            int finTransId = 0;
            PaymentCollectionResponseDto paymentCollectionResponseDto = new PaymentCollectionResponseDto();
            try
            {
                DateTime dateTime = DateTime.Now;
                DateTime appTime = DateTime.Now;
                // Rounded to two decimals like the IRP flow before comparing with netDue.
                decimal payTotal = Math.Round(paymentDto.getPayCashM()
                        + paymentDto.getPayCheckM()
                        + paymentDto.getPayCreditCardM()
                        + paymentDto.getPayWireTfrM()
                        + paymentDto.getPayEscrowM(), 2);
                decimal actualOverPay = 0;
                if (payTotal >= netDue)
                    actualOverPay = payTotal - netDue;
                using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    paymentDto.setFinancialTrans(paymentDao.getNewFinancialTransId());
                    paymentDto.setUserid(userId);
                    paymentDto.setOpenTs(appTime);
                    paymentDto.setLastUpdTs(appTime);
                    paymentDto.setLastUpdUserId(userId);
                    finTransId = paymentDto.getFinancialTrans();
                    paymentDao.insertPayment(paymentDto);
                    paymentDto.setFinancialTrans(finTransId);
                    paymentCollectionResponseDto.setFinancialTransId(finTransId);
                    for (int i = 0; paymentDetails != null && i < paymentDetails.Count; i++)
                    {
                        PayCollForm payCollForm = paymentDetails[i];
                        if (payCollForm.Amount > 0 && payCollForm.ElecDelType.Trim().Equals("CQ"))
                        {
                            CheckDto checkDto = new CheckDto();
                            checkDto.setFinancialTransId(finTransId);
                            checkDto.setCheckSeqNbr(0);
                            checkDto.setCheckM(float.Parse(payCollForm.Amount.ToString()));
                            checkDto.setCarrierAcctNo(int.Parse(canId));
                            checkDto.setCheckNbr(payCollForm.No.ToString());
                            checkDto.setCheckDt(paymentDto.getPayReceiptDt());
                            checkDto.setLastUpdTs(appTime);
                            checkDto.setLastUpdUserId(userId);
                            checkDao.insertCheck(checkDto);
                        }
                    }
                    DepositTrackDto depositTrackDto = new DepositTrackDto();
                    depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                    depositTrackDto.setFinancialTrans(finTransId);
                    depositTrackDto.setOverPayM(actualOverPay);
                    depositTrackDto.setDepositM(payTotal);
                    depositTrackDto.setAdjOverPayM(0);
                    depositTrackDto.setAdjDepositM(0);
                    depositTrackDto.setAdjCashM(0);
                    depositTrackDto.setAdjWireTfrM(0);
                    depositTrackDto.setAdjCashM(0);
                    depositTrackDto.setAdjCreditCardM(0);
                    depositTrackDto.setActionInd(DOC_TRACK_ACTION_TRACK);
                    depositTrackDto.setLastUpdTs(appTime);
                    depositTrackDto.setLastUpdUserId(userId);
                    int depositTrackId = depositTrackDao.insert(depositTrackDto);
                    // One latest payment detail is fetched per invoice number, in invoiceArray
                    // order. Each is then marked paid through updateForPayRefIdODOW using the
                    // invoice number read back from that detail.
                    List<EntPaymentDto> entPaymentDtoList = new List<EntPaymentDto>();
                    if (invoiceArray != null)
                    {
                        for (int i = 0; i < invoiceArray.Count; i++)
                        {
                            entPaymentDtoList.Add(entPayDao.searchLatestPaymentDetail(invoiceArray[i]));
                        }
                        for (int i = 0; entPaymentDtoList != null && i < entPaymentDtoList.Count; i++)
                        {
                            int invNo = entPaymentDtoList[i].getInvoiceNo();
                            entPayDao.updateForPayRefIdODOW(paymentDto.getPayRefNbr(), finTransId, PAID_STATUS, invNo);
                        }
                    }
                    else
                    {
                        // Without an invoice list, the whole pay reference is marked paid at once.
                        entPayDao.updateForPayRefId(paymentDto.getPayRefNbr(), finTransId, PAID_STATUS);
                    }
                    // The balance used below is PERMIT_ESCROW for the given deposit type, read
                    // once and reused across the EF debits and the overpayment credit.
                    entClent = entClientBalDao.getEntClientBalDto(int.Parse(canId), ODOWConstants.AppTypeCode.PERMIT_ESCROW, depositType);
                    dailyDepositDto.setUserId(userId);
                    dailyDepositDto.setOpenDt(dateTime);
                    dailyDepositDto.setLastUpdTs(appTime);
                    dailyDepositDto.setFinancialTrans(finTransId);
                    dailyDepositDto.setPayType(appType);
                    dailyDepositDto.setReconsileF("Y");
                    this.dailyDepositCal(dailyDepositDto, userId);
                    // EF lines debit the PERMIT_ESCROW balance and carry depositType onto each new
                    // balance row, so later reads by deposit type find them.
                    if (payTotal == netDue)
                    {
                        for (int i = 0; paymentDetails != null && i < paymentDetails.Count; i++)
                        {
                            PayCollForm payCollForm = paymentDetails[i];
                            if (payCollForm.ElecDelType.Trim().Equals("EF"))
                            {
                                if (provCan != 0)
                                {
                                    // The provCan balance is read for the same deposit type and
                                    // used without a null check.
                                    EntClientBalDto falseToOMC = entClientBalDao.getEntClientBalDto(provCan, GenUtil.Util.OO.ODOWConstants.AppTypeCode.PERMIT_ESCROW, depositType);
                                    falseToOMC.setClientAccountNbr(provCan);
                                    falseToOMC.setPreviousBal(falseToOMC.getCurrentBal());
                                    falseToOMC.setCurrentBal(falseToOMC.getCurrentBal() - Convert.ToDouble(payCollForm.Amount));
                                    falseToOMC.setUid(entClientBalDao.getNewClientBalanceUId());
                                    falseToOMC.setApplicationType(GenUtil.Util.OO.ODOWConstants.AppTypeCode.PERMIT_ESCROW);
                                    falseToOMC.setDepositType(depositType);
                                    falseToOMC.setLastUpdTs(DateTime.Now);
                                    falseToOMC.setLastUpdUserId(userId);
                                    int clientBalUid = falseToOMC.getUid();
                                    entClientBalDao.insert(falseToOMC);
                                    depositTrackDto = new DepositTrackDto();
                                    depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                                    depositTrackDto.setFinancialTrans(finTransId);
                                    depositTrackDto.setOverPayM(0);
                                    depositTrackDto.setDepositM(payCollForm.Amount);
                                    depositTrackDto.setAdjOverPayM(0);
                                    depositTrackDto.setAdjDepositM(0);
                                    depositTrackDto.setAdjCashM(0);
                                    depositTrackDto.setAdjWireTfrM(0);
                                    depositTrackDto.setAdjCashM(0);
                                    depositTrackDto.setAdjCreditCardM(0);
                                    depositTrackDto.setActionInd(DOC_TRACK_ACTION_PAYFROMESCROW);
                                    depositTrackDto.setLastUpdTs(appTime);
                                    depositTrackDto.setLastUpdUserId(userId);
                                    depositTrackDto.setClientBalUid(clientBalUid);
                                    depositTrackDto.setTransType(GenUtil.Util.OO.ODOWConstants.EscrowTransType.DEBIT);
                                    depositTrackId = depositTrackDao.insert(depositTrackDto);
                                }
                                else
                                {
                                    // entClent is reused across EF lines, so debits chain as in
                                    // doPaymentCollection.
                                    entClent.setClientAccountNbr(int.Parse(canId));
                                    entClent.setPreviousBal(entClent.getCurrentBal());
                                    entClent.setCurrentBal(entClent.getCurrentBal() - Convert.ToDouble(payCollForm.Amount));
                                    entClent.setUid(entClientBalDao.getNewClientBalanceUId());
                                    entClent.setApplicationType(GenUtil.Util.OO.ODOWConstants.AppTypeCode.PERMIT_ESCROW);
                                    entClent.setDepositType(depositType);
                                    entClent.setLastUpdTs(DateTime.Now);
                                    entClent.setLastUpdUserId(userId);
                                    int clientBalUid = entClent.getUid();
                                    entClientBalDao.insert(entClent);
                                    depositTrackDto = new DepositTrackDto();
                                    depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                                    depositTrackDto.setFinancialTrans(finTransId);
                                    depositTrackDto.setOverPayM(0);
                                    depositTrackDto.setDepositM(payCollForm.Amount);
                                    depositTrackDto.setAdjOverPayM(0);
                                    depositTrackDto.setAdjDepositM(0);
                                    depositTrackDto.setAdjCashM(0);
                                    depositTrackDto.setAdjWireTfrM(0);
                                    depositTrackDto.setAdjCashM(0);
                                    depositTrackDto.setAdjCreditCardM(0);
                                    depositTrackDto.setActionInd(DOC_TRACK_ACTION_PAYFROMESCROW);
                                    depositTrackDto.setLastUpdTs(appTime);
                                    depositTrackDto.setLastUpdUserId(userId);
                                    depositTrackDto.setClientBalUid(clientBalUid);
                                    depositTrackDto.setTransType(GenUtil.Util.OO.ODOWConstants.EscrowTransType.DEBIT);
                                    depositTrackId = depositTrackDao.insert(depositTrackDto);
                                }
                            }
                        }
                    }
                    // Over netDue, the excess is credited to the PERMIT_ESCROW balance for
                    // depositType, or refunded with the ODOW refund type.
                    if (payTotal > netDue)
                    {
                        EntClientDto account = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(Convert.ToInt32(canId));
                        if (entClent == null)
                        {
                            entClent = new EntClientBalDto();
                        }
                        // This choice depends only on the account's refund-to-escrow flag, and a
                        // missing account leads to a refund.
                        if (account != null && account.getRefundToEscrow_F() == "Y")
                        {
                            entClent.setClientAccountNbr(int.Parse(canId));
                            entClent.setPreviousBal(entClent.getCurrentBal());
                            entClent.CurrentBal = (entClent.getCurrentBal() + Convert.ToDouble(actualOverPay));
                            entClent.setUid(entClientBalDao.getNewClientBalanceUId());
                            entClent.setApplicationType(GenUtil.Util.OO.ODOWConstants.AppTypeCode.PERMIT_ESCROW);
                            entClent.setDepositType(depositType);
                            entClent.setLastUpdTs(DateTime.Now);
                            entClent.setLastUpdUserId(userId);
                            int clientBalUid = entClent.getUid();
                            entClientBalDao.insert(entClent);
                            depositTrackDto = new DepositTrackDto();
                            depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                            depositTrackDto.setFinancialTrans(finTransId);
                            depositTrackDto.setOverPayM(0);
                            depositTrackDto.setDepositM(actualOverPay);
                            depositTrackDto.setAdjOverPayM(0);
                            depositTrackDto.setAdjDepositM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjWireTfrM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjCreditCardM(0);
                            depositTrackDto.setActionInd(DOC_TRACK_ACTION_OVERPAY);
                            depositTrackDto.setLastUpdTs(appTime);
                            depositTrackDto.setLastUpdUserId(userId);
                            depositTrackDto.setClientBalUid(clientBalUid);
                            depositTrackDto.setTransType(GenUtil.Util.OO.ODOWConstants.EscrowTransType.CREDIT);
                            depositTrackId = depositTrackDao.insert(depositTrackDto);
                        }
                        else
                        {
                            McsRefundTransDto refundTransDto = new McsRefundTransDto();
                            refundTransDto.setRefundTrans(refundTransDao.getNewRefundTransId());
                            refundTransDto.setFinancialTrans(finTransId);
                            refundTransDto.setRefundM(actualOverPay);
                            refundTransDto.setRefundAppvUserid("");
                            refundTransDto.setWarrantNbr("");
                            refundTransDto.setRefundTypeInd(GenUtil.Util.OO.ODOWConstants.AppTypeCode.ODOW);
                            // Thresholds as in the IRP flow: up to 10 is DENIED, anything above is
                            // PENDING.
                            if (actualOverPay <= 10)
                            {
                                CodeTableDto codeTableDto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "DENIED");
                                refundTransDto.setRefundStatusInd(codeTableDto.getTableCode());
                            }
                            else if (actualOverPay > 10 && actualOverPay < 1000)
                            {
                                CodeTableDto codeTableDto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "PENDING");
                                refundTransDto.setRefundStatusInd(codeTableDto.getTableCode());
                            }
                            else
                            {
                                CodeTableDto codeTableDto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "PENDING");
                                refundTransDto.setRefundStatusInd(codeTableDto.getTableCode());
                            }

                            refundTransDto.RefundStatusDt = DateTime.Now;
                            refundTransDto.CreateTs = appTime;
                            refundTransDto.CreateUserid = userId;
                            refundTransDto.LastUpdTs = appTime;
                            refundTransDto.LastUpdUserid = userId;
                            refundTransDao.insertRefund(refundTransDto);
                            depositTrackDto.AudTrans = depositTrackDao.getNewDepositTrackUId();
                            depositTrackDto.FinancialTrans = finTransId;
                            depositTrackDto.DepositM = actualOverPay;
                            depositTrackDto.AdjOverPayM = 0;
                            depositTrackDto.AdjDepositM = 0;
                            depositTrackDto.AdjCashM = 0;
                            depositTrackDto.AdjWireTfrM = 0;
                            depositTrackDto.AdjCashM = 0;
                            depositTrackDto.AdjCreditCardM = 0;
                            depositTrackDto.ActionInd = DOC_TRACK_ACTION_REFUND;
                            depositTrackDto.LastUpdTs = appTime;
                            depositTrackDto.LastUpdUserId = userId;
                            depositTrackId = depositTrackDao.insert(depositTrackDto);
                            depositTrackDto.setAudTrans(depositTrackId);
                        }
                    }

                    #region WEB based payment record updation
                    // Every web payment for the pay reference is checked, whatever path was taken
                    // above. The DAO is expected to return a list, since Count is read without a
                    // null check.
                    List<GenUtil.Dto.OO.WebPaymentDto> webPaymentDtoList = webPaymentDao.getWebPaymentDtoList(paymentDto.getPayRefNbr());
                    for (int i = 0; i < webPaymentDtoList.Count; i++)
                    {
                        // Only records in status "P" (case-insensitive) that carry a non-empty
                        // authorization are closed. Example: "p" with an authorization becomes
                        // "C"; "P" with an empty authorization is left alone.
                        if (StringUtil.equalsIgnoreCase(webPaymentDtoList[i].getStatusInd(), "P") && StringUtil.isNotEmpty(webPaymentDtoList[i].getPayAuthorization()))
                        {
                            // The closed record takes its timestamp, user and financial
                            // transaction from the payment row inserted at the start, so it points
                            // at this collection.
                            webPaymentDtoList[i].setStatusInd("C");
                            webPaymentDtoList[i].setLastUpdTs(paymentDto.getLastUpdTs());
                            webPaymentDtoList[i].setFinancialTrans(paymentDto.getFinancialTrans());
                            webPaymentDtoList[i].setLastUpdUserid(paymentDto.getLastUpdUserId());
                            webPaymentDao.updateMcsWebPaymentDto(webPaymentDtoList[i]);
                        }
                    }
                    #endregion WEB based payment record updation

                    // Status "S" is committed together with the web payment updates.
                    paymentCollectionResponseDto.setPaymentStatus("S");
                    paymentCollectionResponseDto.setMessage("Payment Collection successfully completed.");
                    trans.Complete();
                }
            }
            catch (Exception e)
            {
                paymentCollectionResponseDto.setPaymentStatus("E");
                paymentCollectionResponseDto.setMessage("Error occured at the end of payment collection insertion.");
                logger.fatal("Exception occured at PaymentServiceImpl.doODOWPaymentCollection()-Data["
                        + StringUtil.InvokeMethods(paymentDto) + "," + StringUtil.InvokeMethods(dailyDepositDto)
                        + "," + StringUtil.InvokeMethods(paymentDetails) + "," + StringUtil.GiveStringOfParas(paraMap)
                        + "]" + e.Message, e);
                throw new BusinessException("Exception occured at PaymentServiceImpl.doODOWPaymentCollection() : " + e.Message, e);
            }
            logger.debug("Ending of PaymentServiceImpl.doODOWPaymentCollection()");
            return paymentCollectionResponseDto;
        }

        /// <summary>
        /// Returns the latest payment detail for one invoice number, as
        /// EntPayDao.searchLatestPaymentDetail returns it. doODOWPaymentCollection calls the DAO
        /// directly rather than this method.
        /// </summary>
        public EntPaymentDto searchLatestPaymentDetail(int invoiceNbr)
        {
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("invoiceNbr", invoiceNbr);
            EntPaymentDto latestEntPayDto = null;
            try
            {
                latestEntPayDto = odowDaoFactory.getEntPayDao().searchLatestPaymentDetail(invoiceNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentServiceImpl.searchLatestPaymentDetail()-Data["
                        + StringUtil.GiveStringOfParas(paraMap) + "]" + e.Message, e);
                throw new BusinessException("Exception in PaymentService.searchLatestPaymentDetail() method : " + e.Message, e);
            }
            return latestEntPayDto;
        }

        /// <summary>
        /// Returns paymentDao.getTotalAmount for a pay reference, or rethrows its failure as
        /// BusinessException. The initial 0 is never returned on failure.
        /// </summary>
        public Double getTotalAmount(int payrefNo)
        {
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("payrefNo", payrefNo);
            Double gettotalAmount = 0;
            try
            {

                gettotalAmount = paymentDao.getTotalAmount(payrefNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentServiceImpl.getTotalAmount()-Data["
                        + StringUtil.GiveStringOfParas(paraMap) + "]" + e.Message, e);
                throw new BusinessException("Exception in PaymentService.getTotalAmount() method : " + e.Message, e);
            }
            return gettotalAmount;
        }

        /// <summary>
        /// Returns the daily payment log rows for one receipt date from the payment DAO.
        /// </summary>
        public List<DailyPaymentLogVo> getDailyPaymentLogVos(DateTime payReceiptDate)
        {
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("payReceiptDate", payReceiptDate);
            List<DailyPaymentLogVo> dailyPaymentLogVos = null;
            try
            {
                dailyPaymentLogVos = odowDaoFactory.getPaymentDao().getDailyPaymentLogVos(payReceiptDate);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentServiceImpl.getDailyPaymentLogVos()-Data["
                        + StringUtil.GiveStringOfParas(paraMap) + "]" + e.Message, e);
                throw new BusinessException("Exception in PaymentService.getDailyPaymentLogVos() method : " + e.Message, e);
            }
            return dailyPaymentLogVos;
        }

        /// <summary>
        /// Returns DailyPaymentLogVo rows for the range from fromdate to todate from
        /// getWklyRvnuVos; how the bounds are applied is decided by the DAO.
        /// </summary>
        public List<DailyPaymentLogVo> getWklyRvnuVos(DateTime fromdate, DateTime todate)
        {
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("fromdate", fromdate);
            paraMap.Add("todate", todate);
            List<DailyPaymentLogVo> dailyPaymentLogVos = null;
            try
            {
                dailyPaymentLogVos = odowDaoFactory.getPaymentDao().getWklyRvnuVos(fromdate, todate);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentServiceImpl.getWklyRvnuVos()-Data["
                        + StringUtil.GiveStringOfParas(paraMap) + "]" + e.Message, e);
                throw new BusinessException("Exception in PaymentService.getWklyRvnuVos() method : " + e.Message, e);
            }
            return dailyPaymentLogVos;
        }

        /// <summary>
        /// Inserts one web payment record. The fatal log dumps the DTO's values through
        /// InvokeMethods rather than a parameter map.
        /// </summary>
        public void insertMcsWebPaymentDto(GenUtil.Dto.OO.WebPaymentDto mcsWebPaymentDto)
        {
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            try
            {
                odowDaoFactory.getWebPaymentDao().insertMcsWebPaymentDto(mcsWebPaymentDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentServiceImpl.insertMcsWebPaymentDto()-Data["
                        + StringUtil.InvokeMethods(mcsWebPaymentDto) + "]" + e.Message, e);
                throw new BusinessException("Exception in PaymentService.insertMcsWebPaymentDto() method : " + e.Message, e);
            }
        }

        /// <summary>
        /// Finds a web payment by pay reference number and unique id; the DAO decides what a
        /// missing record returns.
        /// </summary>
        public GenUtil.Dto.OO.WebPaymentDto getMcsWebPaymentDto(int payRefNbr, string uniqueId)
        {
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("payRefNbr", payRefNbr);
            paraMap.Add("uniqueId", uniqueId);
            GenUtil.Dto.OO.WebPaymentDto mcsWebPaymentDto = null;
            try
            {
                mcsWebPaymentDto = odowDaoFactory.getWebPaymentDao().getMcsWebPaymentDto(payRefNbr, uniqueId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentServiceImpl.getMcsWebPaymentDto()-Data["
                        + StringUtil.GiveStringOfParas(paraMap) + "]" + e.Message, e);
                throw new BusinessException("Exception in PaymentService.getMcsWebPaymentDto() method : " + e.Message, e);
            }
            return mcsWebPaymentDto;
        }

        /// <summary>
        /// Counts web payment records for a unique id.
        /// </summary>
        public int getWebPaymentCount(string uniqueId)
        {
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("uniqueId", uniqueId);
            int count = 0;
            try
            {
                count = odowDaoFactory.getWebPaymentDao().getWebPaymentCount(uniqueId);
            }
            catch (Exception e)
            {
                // The log and exception text name the method webPaymentCount, not
                // getWebPaymentCount, which matters when searching logs.
                logger.fatal("Exception in PaymentServiceImpl.webPaymentCount()-Data["
                        + StringUtil.GiveStringOfParas(paraMap) + "]" + e.Message, e);
                throw new BusinessException("Exception in PaymentService.webPaymentCount() method : " + e.Message, e);
            }
            return count;
        }

        /// <summary>
        /// Returns the web payments for a pay reference. The empty list created first is replaced
        /// by the DAO's result, so what a missing reference returns depends on the DAO.
        /// </summary>
        public List<GenUtil.Dto.OO.WebPaymentDto> getWebPaymentDtoList(int payRefNbr)
        {
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("payRefNbr", payRefNbr);
            List<GenUtil.Dto.OO.WebPaymentDto> mcsWebPaymentDtoList = new List<GenUtil.Dto.OO.WebPaymentDto>();
            try
            {
                mcsWebPaymentDtoList = odowDaoFactory.getWebPaymentDao().getWebPaymentDtoList(payRefNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentServiceImpl.getWebPaymentDtoList()-Data["
                        + StringUtil.GiveStringOfParas(paraMap) + "]" + e.Message, e);
                throw new BusinessException("Exception in PaymentService.getWebPaymentDtoList() method : " + e.Message, e);
            }
            return mcsWebPaymentDtoList;
        }

        /// <summary>
        /// Looks up one web payment by unique id.
        /// </summary>
        public GenUtil.Dto.OO.WebPaymentDto getWebPaymentByUniqueId(string uniqueId)
        {
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("uniqueId", uniqueId);
            GenUtil.Dto.OO.WebPaymentDto mcsWebPaymentDto = null;
            try
            {
                mcsWebPaymentDto = odowDaoFactory.getWebPaymentDao().getWebPaymentByUniqueId(uniqueId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentServiceImpl.getWebPaymentByUniqueId()-Data["
                        + StringUtil.GiveStringOfParas(paraMap) + "]" + e.Message, e);
                throw new BusinessException("Exception in PaymentService.getWebPaymentByUniqueId() method : " + e.Message, e);
            }
            return mcsWebPaymentDto;
        }

        /// <summary>
        /// Updates one web payment record through the web payment DAO; the same DAO call is used by
        /// doODOWPaymentCollection.
        /// </summary>
        public void updateMcsWebPaymentDto(GenUtil.Dto.OO.WebPaymentDto mcsWebPaymentDto)
        {
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            try
            {
                odowDaoFactory.getWebPaymentDao().updateMcsWebPaymentDto(mcsWebPaymentDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentServiceImpl.updateMcsWebPaymentDto()-Data["
                        + StringUtil.InvokeMethods(mcsWebPaymentDto) + "]" + e.Message, e);
                throw new BusinessException("Exception in PaymentService.updateMcsWebPaymentDto() method : " + e.Message, e);
            }
        }

        /// <summary>
        /// Builds a query string of user name, password, module name, activity name and a session
        /// id taken from action, then URL-encodes the whole string, so the result is one encoded
        /// token and not a usable URL. The user id is upper-cased and trimmed, the password is
        /// Base64-decoded and trimmed, and the module name is trimmed and Base64-encoded.
        /// </summary>
        private String attachObjectStr(String activityName, String url, String userId, String password, String moduleName, String action)
        {
            string concatString = "?";

            Base64Encoder base64Encoder = new Base64Encoder();
            Base64Decoder base64Decoder = new Base64Decoder();
            string completeUrl = url + concatString + "j_username=" + StringUtil.trim(userId.ToUpper()) + "&j_password=" + StringUtil.trim(base64Decoder.GetDecoded(password)) + "&moduleName=" + base64Encoder.getEncoded(StringUtil.trim(moduleName)) + "&activityName=" + activityName + "&sessionId=" + action;
            // Needs a live HTTP context, because HttpContext.Current.Server is used for the
            // encoding.
            completeUrl = HttpContext.Current.Server.UrlEncode(completeUrl);
            return completeUrl;
        }

        /// <summary>
        /// Adds fee rows for the session's current service transaction and asks the cart service to
        /// put the invoice into a cart. It returns any errors found. The fee inserts commit only
        /// when the cart service reports ErrorFlag "N".
        /// </summary>
        public AppErrors addToCart(int invoiceNbr, List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList)
        {
            logger.debug("Entering PaymentServiceImpl.addToCart()");
            // All identity data comes from the shared UtilSettings.SessionContext: account, user,
            // office, workstation and transaction id.
            SessionContext context = UtilSettings.SessionContext;
            TransLog transLog = new TransLog();
            AppErrors appErrors = new AppErrors();

            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            try
            {
                using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    context.getSessionNbr();
                    context.getTransectionId();

                    // The cart status decides below whether a new cart is created or the open one
                    // reused.
                    string status = getOpenCartGivenCanUserId(context.getCan(), context.getUserId());
                    GenServiceFactory.getCartService().getOpenNotExpMaxCartByUserId(context.UserId.ToUpper().Trim());
                    // Every fee DTO gets the session's transaction id, the user id upper-cased and
                    // trimmed, and the office and workstation, is inserted, and then gets an
                    // "I"/"A" trans log entry with its values.
                    foreach (MvSrvcTransFeeDto dto in mvSrvcTransFeeDtoList)
                    {
                        dto.SrvcTransId = context.getTransectionId();
                        dto.CreateTs = DateTime.Now;
                        dto.LastUpdTs = DateTime.Now;
                        dto.LastUpdUserid = context.UserId.ToUpper().Trim();
                        dto.CreateUserid = context.UserId.ToUpper().Trim();
                        dto.OfficeId = context.OfficeId;
                        dto.WorkstationId = context.WorkstationId;
                        GenDataLayer.Dao.GenDaoFactory.getMvSrvcTransFeeDao().insertMvSrvcTransFeeDto(dto);
                        transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MV_SRVC_TRANS_FEE, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, dto.getString());
                    }
                    MaintainCartRequest maintainCartVo = new MaintainCartRequest();
                    // The cart request always uses app type "O/O", an empty password and an empty
                    // service transaction type.
                    maintainCartVo.AppType = "O/O";
                    maintainCartVo.Can = context.getCan();
                    maintainCartVo.LocId = context.LocId;
                    maintainCartVo.Password = "";
                    maintainCartVo.SessionNbr = context.getSessionNbr();
                    maintainCartVo.InvoiceNbr = invoiceNbr;
                    maintainCartVo.SrvcTransType = "";
                    maintainCartVo.UserId = context.UserId.ToUpper().Trim();
                    maintainCartVo.UserType = context.UserType;
                    maintainCartVo.WorkStationId = context.WorkstationId;
                    maintainCartVo.OfficeId = context.OfficeId;
                    // An open cart for a different account leads to a new cart, as does no open
                    // cart; only an open cart for the same account is reused.
                    if (status == GenUtil.Util.Constants.CartStatusTemp.NO_OPEN_CART_FOUND)
                    {
                        maintainCartVo.CartStatus = "CREATE_NEW_AND_USE";
                    }
                    else if (status == GenUtil.Util.Constants.CartStatusTemp.OPEN_CART_WITH_SAME_CAN_FOUND)
                    {
                        maintainCartVo.CartStatus = "USE_EXISTING";
                    }
                    else if (status == GenUtil.Util.Constants.CartStatusTemp.OPEN_CART_WITH_DIFF_CAN_FOUND)
                    {
                        maintainCartVo.CartStatus = "CREATE_NEW_AND_USE";
                    }
                    // An external user whose role appears in the comma-separated
                    // ServiceProviderRole setting has the request carry their service provider
                    // account. Every other user sends 0.
                    if (!context.IsInternal
                            && UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        maintainCartVo.SrvcProviderCan = context.SrvcProviderCan;
                    }
                    else
                    {
                        maintainCartVo.SrvcProviderCan = 0;
                    }
                    AbstractBaseResponse maintainCartrespVo = PermitUICFactory.getMaintainCartService().addToCart(maintainCartVo);
                    // On any other ErrorFlag, Complete is skipped, so the fee rows inserted above
                    // roll back when the scope ends, and the PERMITBILL16 message is returned.
                    if (maintainCartrespVo.ErrorFlag == "N")
                    {
                        trans.Complete();
                    }
                    else
                    {
                        appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("PERMITBILL16").getMessage());
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentServiceImpl.addToCart()-Data["
                        + StringUtil.InvokeMethods(context) + "]" + e.Message, e);
                throw new BusinessException("Exception in PaymentServiceImpl.addToCart():" + e.Message, e);
            }
            logger.debug("Exiting PaymentServiceImpl.addToCart()");
            return appErrors;
        }

        /// <summary>
        /// Classifies the user's open, non-expired cart: none found, found for the given account
        /// (PayerCan equal to can), or found for a different account.
        /// </summary>
        private string getOpenCartGivenCanUserId(int can, string userId)
        {
            MvCartDto cartDto = null;
            // NO_OPEN_CART_FOUND is the default, returned when the cart service gives null.
            string status = GenUtil.Util.Constants.CartStatusTemp.NO_OPEN_CART_FOUND;
            try
            {
                cartDto = GenServiceFactory.getCartService().getOpenNotExpMaxCartByUserId(userId);
                if (cartDto != null)
                {
                    if (cartDto.PayerCan == can)
                    {
                        status = GenUtil.Util.Constants.CartStatusTemp.OPEN_CART_WITH_SAME_CAN_FOUND;
                    }
                    else
                    {
                        status = GenUtil.Util.Constants.CartStatusTemp.OPEN_CART_WITH_DIFF_CAN_FOUND;
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching PaymentServiceImpl.getOpenCartGivenCanUserId() from database.", e);
                throw new BusinessException("Exception while fetching PaymentServiceImpl.getOpenCartGivenCanUserId() from database."
                        + e.Message, e);
            }
            return status;
        }

        /// <summary>
        /// Post-payment entry point for one invoice. It loads the supplement, copies its keys into
        /// the session context, marks it paid if it is not already, and runs the identical-permit,
        /// status and credential steps when the user may proceed. It adds messages for outstanding
        /// title documents or a property association. Returns true when a supplement was found and
        /// processed, and false when none exists for the invoice.
        /// </summary>
        public bool doPostPayment(SessionContext context, int invoiceNbr, int finTransId)
        {
            logger.debug("Entering PaymentServiceImpl.doPostPayment()");
            bool isSuccess = false;
            try
            {
                ODSupplementDto supplementDto = odowServiceLocator.getODSupplementService().getSupplemetDetails(invoiceNbr);
                if (supplementDto != null)
                {
                    // These context fields are what doOOPostPayment, doStatusChange and the
                    // page-level methods read to find the supplement and permit, so they must be
                    // set before those calls.
                    context.ApplicationType = "O/O";
                    context.setCan(supplementDto.AccountNbr);
                    context.PermitAccountNo = supplementDto.AccountNbr;
                    context.PermitCd = supplementDto.PermitCode;
                    context.PermitCcYy = supplementDto.PermitYear;
                    context.PermitSupSeqNo = (supplementDto.SupplimentSeqNbr);
                    context.SupplementNbr = (supplementDto.SuppNbr);
                    context.PermitSeqNbr = supplementDto.PermitDefSeqNbr;
                    context.PermitMm = supplementDto.PermitMm;
                    supplementDto.FinancialTrans = (finTransId);
                    string permitCatg = PermitServiceUtil.getPermitCategory(supplementDto.PermitCode);
                    context.PermitCategory = permitCatg;
                    context.IrpFunction = supplementDto.SuppTypeInd.ToUpper();
                    bool isPropAssocSet = false;
                    CdPermitDefinitionDto cdPermitDefinitionDto = new CdPermitDefinitionDto();
                    // CPR supplements read definition property 136, all others property 104. A
                    // value of "Y" means a property association is set, which can hold back the
                    // remaining steps for external users.
                    if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "CPR"))
                    {
                        cdPermitDefinitionDto = PermitDataLayer.Dao.odowDaoFactory.getCdPermitDefinitionDao().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 136, supplementDto.PermitDefSeqNbr);
                    }
                    else
                    {
                        cdPermitDefinitionDto = PermitDataLayer.Dao.odowDaoFactory.getCdPermitDefinitionDao().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 104, supplementDto.PermitDefSeqNbr);
                    }
                    if (cdPermitDefinitionDto != null)
                    {
                        if (cdPermitDefinitionDto.PropertyValue == "Y")
                        {
                            isPropAssocSet = true;
                        }
                    }
                    // The supplement is marked paid only once; a supplement already in PAID state
                    // skips doOOPostPayment, and the later steps still run.
                    if (!(supplementDto.SuppStateInd.Equals(ODOWConstants.SupplementStatusCode.PAID)))
                    {
                        doOOPostPayment(finTransId, supplementDto, context);
                    }
                    List<string> titleDocs = odowServiceLocator.getODPaymentService().CheckDocumentStatus(context);
                    // Internal users always continue. External users continue only when no
                    // property association is set and CheckDocumentStatus returned no documents.
                    if ((!context.IsInternal && !isPropAssocSet && (titleDocs.Count == 0)) || context.IsInternal)
                    {
                        // Identical-permit copies are skipped for "CPT" supplements, and
                        // credential output is skipped for "CPT" and "HPT". The status change runs
                        // for every type.
                        if (!(supplementDto.SuppTypeInd.Trim().ToUpper()=="CPT")) {
                        doIdenticalPermitEntries(supplementDto, context);
                        }
                        doStatusChange(supplementDto, context);
                        if ((!(supplementDto.SuppTypeInd.Trim().ToUpper()=="CPT")) && (!(supplementDto.SuppTypeInd.Trim().ToUpper()=="HPT"))) {
                        doCredAssignEntries(supplementDto, context);
                        }
                    }
                    // External users then get one message. Pending title documents take priority;
                    // otherwise a property association gives GEN4168.
                    if (!context.IsInternal)
                    {
                        if (titleDocs.Count > 0)
                        {
                            string titleDoc = string.Empty;
                            // Joins the document names with ", " and no trailing separator.
                            // Example: ["A", "B", "C"] gives "A, B, C".
                            for (int i = 0; i < titleDocs.Count; i++)
                            {
                                if (i == titleDocs.Count - 1)
                                {
                                    titleDoc = titleDoc + titleDocs[i];
                                }
                                else
                                {
                            titleDoc = titleDoc + titleDocs[i] + ", ";
                                }
                            }
                        context.AppErrors.addAppError(string.Format(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4300", new string[] { titleDoc }).getMessage()));
                        }
                    else if (isPropAssocSet)
                        {
                    context.AppErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4168"));
                        }
                    }
                    isSuccess = true;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occurred at PaymentServiceImpl().doPostPayment()." + e.Message, e);
                throw new BusinessException("Exception occured at PaymentServiceImpl.doPostPayment() : " + e.Message, e);
            }
            logger.debug("Ending PaymentServiceImpl.doPostPayment()");
            return isSuccess;
        }

        /// <summary>
        /// Marks one invoice and its supplement paid and moves the permit's application status to
        /// "PD" within one transaction, writing before and after trans log entries around each
        /// update. The invoice must already exist; otherwise it throws before any write.
        /// </summary>
        public void doOOPostPayment(int payCollFinancialTransId, ODSupplementDto supplementDto, SessionContext context)
        {
            logger.debug("Entering in  PaymentServiceImpl.doOOPostPayment()");
            // Batch runs with user "BATCHPROC" and no office get office "V52", so the office
            // stamped on each updated row is not null.
            if (context.OfficeId == null && context.UserId == "BATCHPROC")
            {
                context.OfficeId = "V52";
            }
            ODSupplementDao odsupplementDao = PermitDataLayer.Dao.odowDaoFactory.getODSupplementDao();
            GenDataLayer.Dao.EntInvoiceDao EntInvDao = GenDataLayer.Dao.GenDaoFactory.getEntInvoiceDao();
            DateTime appTime = DateTime.Now;
            string userId = context.getUserId();
            TransLog transLog = new TransLog();
            AppErrors appErrors = new AppErrors();
            int finTransId = 0;
            finTransId = payCollFinancialTransId;
            EntInvoiceDto entInvDto = null;
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            TransactionScope trans = null;

            try
            {
                // The invoice is read outside the transaction. A read failure becomes a
                // BusinessException, and a missing invoice throws a plain Exception.
                entInvDto = EntInvDao.fetchInvDtls(supplementDto.InvoiceNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured at PaymentServiceImpl().doOOPostPayment()." + e.Message, e);
                throw new BusinessException("Exception occured at PaymentServiceImpl().doOOPostPayment()." + e.Message, e);
            }
            if (entInvDto == null)
            {
                throw new Exception("Payment only done after the invoice.");
            }
            try
            {
                using (trans = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    // Each update is framed by a "B" log of the row before the change and an "A"
                    // log after it, both under the session's transaction id.
                    transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_INVOICE, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, entInvDto.getString());
                    entInvDto.setInvoiceStatus("P");
                    entInvDto.setLastUpdTs(appTime);
                    entInvDto.setLastUpdUserId(userId);
                    entInvDto.OfficeId = context.OfficeId;
                    EntInvDao.updateEntInv(entInvDto);
                    transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_INVOICE, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, entInvDto.getString());
                    // The supplement is found by the keys doPostPayment copied into the context,
                    // not by supplementDto's own fields.
                    ODSupplementDto odSuppDto = odsupplementDao.getSupplement(
                            context.PermitAccountNo, context.PermitCd, context.PermitCcYy,
                            context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
                    transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, odSuppDto.getString());
                    // The financial transaction passed in is linked to the supplement, and
                    // PaymentD is set to today's date without a time.
                    odSuppDto.setFinancialTrans(finTransId);
                    odSuppDto.setSuppStateInd(ODOWConstants.SupplementStatusCode.PAID);
                    odSuppDto.setLastUpdUserId(context.getUserId());
                    odSuppDto.setLastUpdTs(DateTime.Now);
                    odSuppDto.PaymentD = DateTime.Today;
                    odSuppDto.OfficeId = context.OfficeId;
                    odsupplementDao.updatePermitSup(odSuppDto);
                    transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, odSuppDto.getString());
                    // The permit is read twice. odowDto serves as the before-image for the trans
                    // log and for insertPermitHistIfChanged, while odPermitDto receives the
                    // changes.
                    ODPermitDto odowDto = odowServiceLocator.getPermitService()
                            .getPermitDto(odSuppDto.AccountNbr, odSuppDto.PermitCode,
                                    (int)odSuppDto.PermitYear, odSuppDto.SupplimentSeqNbr, odSuppDto.PermitMm);
                    transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, odowDto.getString());
                    ODPermitDto odPermitDto = odowServiceLocator.getPermitService()
                            .getPermitDto(odSuppDto.AccountNbr, odSuppDto.PermitCode,
                                    (int)odSuppDto.PermitYear, odSuppDto.SupplimentSeqNbr, odSuppDto.PermitMm);
                    odPermitDto.SrvcLocation = context.OfficeId;
                    odPermitDto.LastUpdTs = DateTime.Now;
                    // Application status "PD"; the permit is issued to the current user id,
                    // trimmed and upper-cased.
                    odPermitDto.PermitAppStatus = "PD";
                    odPermitDto.LastUpdUserId = context.UserId.Trim().ToUpper();
                    odPermitDto.OfficeId = context.OfficeId;
                    odPermitDto.IssueTo = context.UserId.Trim().ToUpper();
                    PermitDataLayer.Dao.odowDaoFactory.getPermitDao().updateMcsPermitOdowDto(odPermitDto);
                    transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, odPermitDto.getString());
                    odowServiceLocator.getPermitService().insertPermitHistIfChanged(odowDto, odPermitDto, TransLog.MICRO_PAYMENT_PROCESS, context);
                    // Adds an activity log entry for "PAYMENT" from "WebService" with the permit
                    // keys from the context.
                    new ActivityLog().addActivityToLog(Convert.ToChar(AppType.ENTERPRISE),
                            context.getUserId(), context.getOfficeId(), context.getWorkstationId(), "WebService", "PAYMENT",
                            context.getPermitAccountNo(), (int)context.SupplementNbr, context.PermitCd,
                            context.PermitCcYy, supplementDto.PermitDefSeqNbr,
                            context.PermitSupSeqNo, supplementDto.ApplicationNbr,
                            context.PermitNo, context.PermitCategory, "", context.PermitMm);
                    trans.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occurred at PaymentServiceImpl().doOOPostPayment()." + e.Message, e);
                throw new BusinessException("Exception occured at PaymentServiceImpl.doOOPostPayment() : " + e.Message, e);
            }
            logger.debug("Ending PaymentServiceImpl.doOOPostPayment()");
        }

        /// <summary>
        /// For permits with more than one identical permit, creates the missing copies. HPT and CPR
        /// supplements use the bulk-transaction list. Other types create as many copies as the
        /// identical count exceeds the permits already on the request.
        /// </summary>
        public void doIdenticalPermitEntries(ODSupplementDto supplementDto, SessionContext context)
        {
            logger.debug("Entering in PaymentServiceImpl.doIdenticalPermitEntries()");
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            try
            {
                ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPermitDto(supplementDto.AccountNbr
                        , supplementDto.PermitCode,
                                supplementDto.PermitYear, supplementDto.SupplimentSeqNbr, supplementDto.PermitMm);
                if (odPermitDto.IdenticalPermits > 1)
                {
                    // Each bulk transaction whose target supplement (looked up with the source
                    // permit's supplement number) does not exist yet gets a full set of entries.
                    // Existing ones are skipped, so a rerun does not duplicate them.
                    if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd.Trim().ToUpper(), "HPT", "CPR"))
                    {
                        List<GenUtil.Dto.OO.McsOdowBulkTransactionDto> mcsOdowBulkTransactionDtoList = odowServiceLocator.getMcsOdowBulkTransactionService().getMcsOdowBulkTransactionDtoBySource
                            (supplementDto.AccountNbr, supplementDto.PermitCode,
                                    supplementDto.PermitYear, supplementDto.SupplimentSeqNbr, supplementDto.PermitMm,
                                            supplementDto.SuppNbr);
                        foreach (GenUtil.Dto.OO.McsOdowBulkTransactionDto mcsOdowBulkTransactionDto in mcsOdowBulkTransactionDtoList)
                        {
                            ODSupplementDto suppDto = odowServiceLocator.getODSupplementService().getSupplement(mcsOdowBulkTransactionDto.AccountNbr,
                                    mcsOdowBulkTransactionDto.PermitCode, mcsOdowBulkTransactionDto.PermitYear, mcsOdowBulkTransactionDto.SupSeqNbr,
                                            odPermitDto.SuppNbr, mcsOdowBulkTransactionDto.PermitMonth);
                            if (suppDto == null)
                            {
                                ODSupplementDto mcsSupplementDtoNbr = odowServiceLocator.getODSupplementService().getSupplement
                                        (mcsOdowBulkTransactionDto.AccountNbr, mcsOdowBulkTransactionDto.PermitCode,
                                                mcsOdowBulkTransactionDto.PermitYear, mcsOdowBulkTransactionDto.SupSeqNbr,
                                                        mcsOdowBulkTransactionDto.SupNbr, mcsOdowBulkTransactionDto.PermitMonth);
                                // odPermitDto is retargeted in place before each copy, using the
                                // bulk transaction's source supplement number and sequence and the
                                // permit number of its existing supplement. The same object then
                                // carries the last values.
                                odPermitDto.SuppNbr = mcsOdowBulkTransactionDto.SourceSupNbr;
                                odPermitDto.SeqNbr = mcsOdowBulkTransactionDto.SupSeqNbr;
                                odPermitDto.PermitNbr = mcsSupplementDtoNbr.PermitNbr;
                                doIdenticalEntries(supplementDto, context, options, odPermitDto);
                            }
                        }
                    }
                    else
                    {
                        List<ODPermitDto> mcsOdowPermitDtoList = odowDaoFactory.getPermitDao()
                            .getPermitDtoListByRequestNbr(odPermitDto.RequesterNbr);
                        // Example: IdenticalPermits 5 with 2 permits already on the request runs 3
                        // copies; when the request already has 5 or more, the loop does nothing.
                        for (int i = odPermitDto.IdenticalPermits - mcsOdowPermitDtoList.Count; i > 0; i--)
                        {
                            doIdenticalEntries(supplementDto, context, options, odPermitDto);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occurred at PaymentServiceImpl().doIdenticalPermitEntries()." + e.Message, e);
                // Failures here are rethrown as a plain Exception rather than BusinessException.
                throw new Exception("Exception occured at PaymentServiceImpl.doIdenticalPermitEntries() : " + e.Message, e);
            }
            logger.debug("Ending of PaymentServiceImpl.doIdenticalPermitEntries()");
        }

        /// <summary>
        /// Creates one full identical-permit copy inside a single transaction. Permit, load
        /// dimension, SVC, route, conditions and billing entries are written in that order, then
        /// the supplement status change; scopes opened by those methods join this one.
        /// </summary>
        private void doIdenticalEntries(ODSupplementDto supplementDto, SessionContext context, TransactionOptions options, ODPermitDto odPermitDto)
        {
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, options))
            {
                doPermitPageLevelEntries(odPermitDto, supplementDto, context);
                doLoadDimensionPageLevelEntries(odPermitDto, supplementDto, context);
                doSVCpageLevelEntries(odPermitDto, supplementDto, context);
                doRoutepagelevelEntries(odPermitDto, supplementDto, context);
                doConditionsPageLevelEntries(odPermitDto, supplementDto, context);
                doBillingPageLevelEntries(odPermitDto, supplementDto, context);
                // The supplement is marked paid last, after every page-level copy has been
                // written.
                doSupplementStatusChange(supplementDto, context);
                trans.Complete();
            }
        }

        /// <summary>
        /// Inserts the permit-page copy for odPermitDto, carrying over the comments and special
        /// field values read from the source permit.
        /// </summary>
        private void doPermitPageLevelEntries(ODPermitDto odPermitDto, ODSupplementDto supplementDto, SessionContext context)
        {
            logger.debug("Entering in PaymentServiceImpl.doPermitPageLevelEntries()");
            try
            {
                int accountNbr = odPermitDto.AccountNbr;
                string permitCd = odPermitDto.PermitCD;
                int permitCcYy = odPermitDto.PermitCCYY;
                short permitMm = odPermitDto.PermitMm;
                int seqNbr = odPermitDto.SeqNbr;
                int suppNbr = supplementDto.SuppNbr;
                string permitNbr = supplementDto.PermitNbr;
                // The copy is marked as not the original application, with application status
                // "PD".
                odPermitDto.OriginalApplicationF = "N";
                odPermitDto.PermitAppStatus = "PD";
                List<GenUtil.Dto.vo.CommentDtoVO> commentDtovos = GenServiceFactory.getCommentService().getCommentVOList(accountNbr
                    , permitCcYy, seqNbr, suppNbr, permitNbr, permitCd, "PERMIT", permitMm);
                List<McsPermitSpecialFieldValueDto> mcsPermitSpecialFieldValueDtoList = odowServiceLocator.getPermitSpecialFieldValueService()
                    .getPermitSpecialFieldValueList(accountNbr, permitCd, (short)permitCcYy, seqNbr,
                        (short)suppNbr, permitMm);
                // Comment numbers are set to -1 before the comments are handed to
                // insertPermitDetails.
                commentDtovos.ForEach(x => x.CommentNbr = -1);
                odowServiceLocator.getPermitService().insertPermitDetails(context, odPermitDto, "WebService", commentDtovos,
                    mcsPermitSpecialFieldValueDtoList, true, TransLog.MICRO_PAYMENT_PROCESS, supplementDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occurred at PaymentServiceImpl().doPermitPageLevelEntries()." + e.Message, e);
                throw new Exception("Exception occured at PaymentServiceImpl.doPermitPageLevelEntries() : " + e.Message, e);
            }
            logger.debug("Ending of PaymentServiceImpl.doPermitPageLevelEntries()");
        }

        /// <summary>
        /// Copies the load dimension record, its comments, special field values, load chart values
        /// and axle weights for the supplement. It does nothing when the supplement has no load
        /// dimension uid (LdUid 0 or less).
        /// </summary>
        public void doLoadDimensionPageLevelEntries(ODPermitDto odPermitDto, ODSupplementDto supplementDto, SessionContext context)
        {
            logger.debug("Entering in PaymentServiceImpl.doLoadDimensionPageLevelEntries()");
            try
            {
                int accountNbr = supplementDto.AccountNbr;
                string permitCd = supplementDto.PermitCode;
                int permitCcYy = supplementDto.PermitYear;
                short permitMm = supplementDto.PermitMm;
                int suppNbr = supplementDto.SupplimentSeqNbr;
                int nSuppNbr = supplementDto.SuppNbr;
                string permitNbr = supplementDto.PermitNbr;
                int ldUid = supplementDto.LdUid;
                if (ldUid > 0)
                {
                    // Definition property 153 selects how axle weights are gathered. With "OPT-2"
                    // or "OPT-3", one axle weight list is fetched per distinct axle uid among
                    // chart values flagged WeightSpcOnly "Y"; otherwise a single list for the load
                    // dimension's own AxleUid.
                    string loadDimComDisplyOption = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, supplementDto.PermitCode, 153, supplementDto.PermitDefSeqNbr).PropertyValue;
                    List<List<GenUtil.Dto.OO.Vo.PermitAxleWgtDtoVo>> oldAxleWgtDtovosList = new List<List<GenUtil.Dto.OO.Vo.PermitAxleWgtDtoVo>>();
                    GenUtil.Dto.OO.McsPermitOdowLoadDimDto oldOdLoadDimDto = odowServiceLocator.getODLoadDimensionService()
.fetchLoadDimensionRecord(ldUid);
                    List<GenUtil.Dto.vo.CommentDtoVO> oldCommentDtovos = GenServiceFactory.getCommentService().getCommentVOList(accountNbr, permitCcYy, suppNbr, nSuppNbr, permitNbr, permitCd, "LOADDIM", permitMm);
                    oldCommentDtovos.ForEach(x => x.CommentNbr = -1);
                    List<McsPermitSpecialFieldValueDto> mcsPermitSpecialFieldValueDtoList = odowServiceLocator.getPermitSpecialFieldValueService()
.getPermitSpecialFieldValueList(accountNbr, permitCd, (short)permitCcYy, suppNbr, (short)nSuppNbr, permitMm);
                    List<GenUtil.Dto.OO.Vo.PermitLoadChartValDtoVo> loadChartValList = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, permitCd, supplementDto.PermitDefSeqNbr, oldOdLoadDimDto.LoadChartUid, context.UserLanguagePref);
                    if (StringUtil.equalsIgnoreCaseOr(loadDimComDisplyOption, "OPT-2", "OPT-3"))
                    {
                        // Example: chart rows with axle uids 7, 7 and 9 flagged "Y" and 12 not
                        // flagged fetch two lists, for 7 and for 9.
                        foreach (int axleUId in loadChartValList.Where(a => a.WeightSpcOnly == "Y").ToList().Select(a => a.AxleUid).Distinct().ToList())
                        {
                            List<GenUtil.Dto.OO.Vo.PermitAxleWgtDtoVo> oldAxleWgtDtovos = odowServiceLocator.getMcsPermitAxleWgtService()
                                .getMcsPermitAxleWgtDtos(axleUId);
                            oldAxleWgtDtovosList.Add(oldAxleWgtDtovos);
                        }
                    }
                    else
                    {
                        List<GenUtil.Dto.OO.Vo.PermitAxleWgtDtoVo> oldAxleWgtDtovos = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(oldOdLoadDimDto.AxleUid);
                        oldAxleWgtDtovosList.Add(oldAxleWgtDtovos);
                    }
                    // The target permit is read with context.PermitSupSeqNo, the sequence of the
                    // copy being built, not supplementDto's own sequence.
                    ODPermitDto odowPermitDto = odowServiceLocator.getPermitService().getPermitDto(accountNbr, permitCd, permitCcYy, context.PermitSupSeqNo, permitMm);
                    odowServiceLocator.getODLoadDimensionService().insertLoadDimensionNew(
                            context, oldOdLoadDimDto, odowPermitDto, "WebService", oldCommentDtovos, loadChartValList, oldAxleWgtDtovosList, mcsPermitSpecialFieldValueDtoList, false, false, false, true, TransLog.MICRO_PAYMENT_PROCESS);

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occurred at PaymentServiceImpl().doLoadDimensionPageLevelEntries()." + e.Message, e);
                throw new Exception("Exception occured at PaymentServiceImpl.doLoadDimensionPageLevelEntries() : " + e.Message, e);
            }
            logger.debug("Ending of PaymentServiceImpl.doLoadDimensionPageLevelEntries()");
        }

        /// <summary>
        /// Copies SVC details for the context's permit, but only when definition property 135 for
        /// the permit code is present and equal to "Y".
        /// </summary>
        public void doSVCpageLevelEntries(ODPermitDto odPermitDto, ODSupplementDto supplementDto, SessionContext context)
        {
            logger.debug("Entering in PaymentServiceImpl.doSVCpageLevelEntries()");
            try
            {
                int accountNbr = supplementDto.AccountNbr;
                string permitCd = supplementDto.PermitCode;
                int permitCcYy = supplementDto.PermitYear;
                short permitMm = supplementDto.PermitMm;
                int suppNbr = supplementDto.SupplimentSeqNbr;
                int nSuppNbr = supplementDto.SuppNbr;
                string permitNbr = supplementDto.PermitNbr;
                List<GenUtil.Dto.vo.CommentDtoVO> commentDtovos = GenServiceFactory.getCommentService().getCommentVOList(accountNbr, permitCcYy,
                    suppNbr, nSuppNbr, permitNbr,
                    permitCd,
                    "SVC", permitMm);
                commentDtovos.ForEach(x => x.CommentNbr = -1);
                CdPermitDefinitionDto permitDefinitions = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris,
                    context.getPermitCd().Trim(),
                    135, context.PermitSeqNbr);
                // The target supplement comes from the context keys, so the SVC details are
                // attached to the copy, not the source supplement.
                ODSupplementDto suppdto = odowServiceLocator.getODSupplementService().getSupplement(
                        context.PermitAccountNo,
                        context.PermitCd,
                        context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
                if (permitDefinitions != null)
                {
                    if (permitDefinitions.getPropertyValue().Equals("Y"))
                    {
                        // Only special field values for field 306 are read, and they are inserted
                        // with the SVC comments.
                        List<McsPermitSpecialFieldValueDto> mcsPermitSpecialFieldValueDtoList = odowServiceLocator.getPermitSpecialFieldValueService().getPermitSpecialFieldValueList(accountNbr, permitCd, (short)permitCcYy, suppNbr,
                            (short)nSuppNbr, 306, -1, permitMm);
                        odowServiceLocator.getSvcDetailsServiceImpl().insertSvcDetails(context, mcsPermitSpecialFieldValueDtoList, commentDtovos, TransLog.MICRO_PAYMENT_PROCESS, "WebService", suppdto);
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occurred at PaymentServiceImpl().doSVCpageLevelEntries()." + e.Message, e);
                throw new Exception("Exception occured at PaymentServiceImpl.doSVCpageLevelEntries() : " + e.Message, e);
            }
            logger.debug("Ending of PaymentServiceImpl.doSVCpageLevelEntries()");
        }

        /// <summary>
        /// When the source supplement has a route (RouteUid not 0), copies that route uid onto the
        /// context's supplement under its own nested scope, with before and after trans log
        /// entries.
        /// </summary>
        public void doRoutepagelevelEntries(ODPermitDto odPermitDto, ODSupplementDto supplementDto, SessionContext context)
        {
            logger.debug("Entering in PaymentServiceImpl.doRoutepagelevelEntries()");
            try
            {
                if (supplementDto.RouteUid != 0)
                {
                    TransactionOptions options = new TransactionOptions();
                    options.IsolationLevel = IsolationLevel.ReadCommitted;
                    options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
                    using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, options))
                    {
                        TransLog transLog = new TransLog();
                        ODSupplementService supplementDao = odowServiceLocator.getODSupplementService();
                        int transId = context.TransectionId;
                        ODSupplementDto mcsSupplementDto = supplementDao.getSupplement(
                                    context.PermitAccountNo, context.PermitCd,
                                    context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
                        transLog.insertTransLog(context, transId
                                , DBTablesNames.MCS_PERMIT_ODOW_SUP, "U",
                                        "B", TransLog.MICRO_PAYMENT_PROCESS, mcsSupplementDto.getString());
                        mcsSupplementDto.RouteUid = supplementDto.RouteUid;
                        supplementDao.updatePermitSup(mcsSupplementDto);
                        transLog.insertTransLog(context, transId
                                , DBTablesNames.MCS_PERMIT_ODOW_SUP, "U",
                                        "A", TransLog.MICRO_PAYMENT_PROCESS, mcsSupplementDto.getString());
                        trans.Complete();
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occurred at PaymentServiceImpl().doRoutepagelevelEntries()." + e.Message, e);
                throw new Exception("Exception occured at PaymentServiceImpl.doRoutepagelevelEntries() : " + e.Message, e);
            }
            logger.debug("Ending of PaymentServiceImpl.doRoutepagelevelEntries()");
        }

        /// <summary>
        /// Copies the condition rows of the source supplement onto the current copy; when there are
        /// no conditions nothing is inserted.
        /// </summary>
        public void doConditionsPageLevelEntries(ODPermitDto odPermitDto, ODSupplementDto supplementDto, SessionContext context)
        {
            logger.debug("Entering in PaymentServiceImpl.doConditionsPageLevelEntries()");
            try
            {
                int accountNbr = supplementDto.AccountNbr;
                string permitCd = supplementDto.PermitCode;
                int permitCcYy = supplementDto.PermitYear;
                int seqNbr = supplementDto.SupplimentSeqNbr;
                int suppNbr = supplementDto.SuppNbr;
                short permitMm = supplementDto.PermitMm;
                List<GenUtil.Dto.OO.Vo.McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVos = odowServiceLocator.getMcsPermitOdowCondService()
                    .getMcsPermitOdowCondDtos(accountNbr, permitCcYy, permitCd, seqNbr,
                        suppNbr, permitMm, context.PermitSeqNbr);
                List<GenUtil.Dto.OO.McsPermitOdowCondDto> mcsPermitOdowCondDtos = McsPermitOdowCondDtoVosToDtos(mcsPermitOdowCondDtoVos);
                if (mcsPermitOdowCondDtoVos.Count > 0)
                {
                    odowServiceLocator.getMcsPermitOdowCondService()
                    .insertMcsPermitOdowCondDtos(mcsPermitOdowCondDtos, context, "WebService", TransLog.MICRO_PAYMENT_PROCESS);

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occurred at PaymentServiceImpl().doConditionsPageLevelEntries()." + e.Message, e);
                throw new Exception("Exception occured at PaymentServiceImpl.doConditionsPageLevelEntries() : " + e.Message, e);
            }
            logger.debug("Ending of PaymentServiceImpl.doConditionsPageLevelEntries()");
        }

        /// <summary>
        /// Builds one condition DTO from each VO through the DTO's VO constructor, keeping the
        /// input order. An empty input gives an empty list.
        /// </summary>
        public List<GenUtil.Dto.OO.McsPermitOdowCondDto> McsPermitOdowCondDtoVosToDtos(List<GenUtil.Dto.OO.Vo.McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVos)
        {
            List<GenUtil.Dto.OO.McsPermitOdowCondDto> mcsPermitOdowCondDtos = new List<GenUtil.Dto.OO.McsPermitOdowCondDto>();
            foreach (GenUtil.Dto.OO.Vo.McsPermitOdowCondDtoVo mcsPermitOdowCondDtoVo in mcsPermitOdowCondDtoVos)
            {
                mcsPermitOdowCondDtos.Add(new GenUtil.Dto.OO.McsPermitOdowCondDto(mcsPermitOdowCondDtoVo));
            }
            return mcsPermitOdowCondDtos;
        }

        /// <summary>
        /// Copies billing data for the current copy: delivery and courier settings on the target
        /// supplement, fees split per identical permit, documents, attachments and billing
        /// comments, all passed to insertBilling with the source invoice.
        /// </summary>
        public void doBillingPageLevelEntries(ODPermitDto odPermitDto, ODSupplementDto supplementDto, SessionContext context)
        {
            logger.debug("Entering in PaymentServiceImpl.doBillingPageLevelEntries()");
            try
            {
                int accountNbr = supplementDto.AccountNbr;
                string permitCd = supplementDto.PermitCode;
                int permitCcYy = supplementDto.PermitYear;
                short permitMm = supplementDto.PermitMm;
                int seqNbr = supplementDto.SupplimentSeqNbr;
                int suppNbr = supplementDto.SuppNbr;
                string permitNbr = supplementDto.PermitNbr;

                string vin = "";
                ODPermitDto origpermitDto = PermitDataLayer.Dao.odowDaoFactory.getPermitDao().getPermitDto(accountNbr,
                    permitCd, permitCcYy, seqNbr, permitMm);
                // The identical-permit count comes from the original permit when that one is
                // flagged as the original application; otherwise odPermitDto keeps its own count.
                odPermitDto.IdenticalPermits = StringUtil.isEqual(origpermitDto.OriginalApplicationF, GenUtil.Util.Constants.YES) ? origpermitDto.IdenticalPermits : odPermitDto.IdenticalPermits;
                // The target supplement is looked up with the context's sequence and supplement
                // number, and the bill, invoice and delivery fields are copied onto it from the
                // source.
                ODSupplementDto origSupplementDto = PermitDataLayer.Dao.odowDaoFactory.getODSupplementDao().getSupplement(accountNbr,
                    permitCd, (short)permitCcYy, context.PermitSupSeqNo, context.SupplementNbr, permitMm);
                origSupplementDto.BillDate = supplementDto.BillDate;
                origSupplementDto.AdminFeeAmount = supplementDto.AdminFeeAmount;
                origSupplementDto.InvoiceD = supplementDto.InvoiceD;
                origSupplementDto.DeliveryType = supplementDto.DeliveryType;
                origSupplementDto.DeliveryMethod = supplementDto.DeliveryMethod;
                origSupplementDto.PickupLocation = supplementDto.PickupLocation;
                origSupplementDto.CourierN = supplementDto.CourierN;
                origSupplementDto.CourierAcctNbr = supplementDto.CourierAcctNbr;
                origSupplementDto.CourierPhone = supplementDto.CourierPhone;
                origSupplementDto.CourierPhoneExt = supplementDto.CourierPhoneExt;
                GenUtil.Dto.Phoenix.EntInvoiceDto EntInvDto = GenDataLayer.Dao.GenDaoFactory.getEntInvoiceDao().fetchInvDtls(supplementDto.InvoiceNbr);
                List<GenUtil.Dto.OO.ODSuppFeeDto> odSuppFeeDto = PermitDataLayer.Dao.odowDaoFactory.getODSupplementFeeDao().getSupplementFeeList(
                    accountNbr, permitCd, (short)permitCcYy, seqNbr, (short)suppNbr, permitMm);
                List<McsDocumentRelCparsDto> docList = GenDataLayer.Dao.GenDaoFactory.getMcsDocumentRelCparsDao().getMcsDocumentRelCparsDtoList(
                    accountNbr, permitCcYy, permitCd, seqNbr, suppNbr, permitNbr, permitMm, vin);
                List<McsDocumentDto> docDtoList = new List<McsDocumentDto>();
                foreach (McsDocumentRelCparsDto docRel in docList)
                {
                    McsDocumentDto document = GenDataLayer.Dao.GenDaoFactory.getMcsDocumentDao().getMcsDocumentDto(docRel.DocNbr);
                    docDtoList.Add(document);
                }
                // Document numbers are zeroed and the document relations are moved to the copy's
                // sequence number before insertBilling receives them.
                docDtoList.ForEach(x => x.DocNbr = 0);
                docList.ForEach(x => x.SeqNbr = context.PermitSupSeqNo);
                odSuppFeeDto.ForEach(x => x.PermitSeqNbr = context.PermitSupSeqNo);
                // Fee amounts are divided by the identical-permit count. Example: an admin fee of
                // 300 across 3 identical permits becomes 100 on each copy.
                odSuppFeeDto.ForEach(x => x.Adm_FeeAmount = (x.Adm_FeeAmount / odPermitDto.IdenticalPermits));
                odSuppFeeDto.ForEach(x => x.Ori_FeeAmount = (x.Ori_FeeAmount / odPermitDto.IdenticalPermits));
                List<GenUtil.Dto.OO.McsPermitAttachmentsDto> mcsPermitAttachmentDtoList = odowServiceLocator.getODBillingService()
                    .getMcsPermitAttachmentsDtoBySuppliment(accountNbr, (short)permitCcYy, permitCd, seqNbr, (short)suppNbr, permitMm);
                // Attachment ids are zeroed before insertBilling receives the list.
                mcsPermitAttachmentDtoList.ForEach(a => a.AttachmentId = 0);
                List<GenUtil.Dto.vo.CommentDtoVO> commentDtoList = GenServiceFactory.getCommentService()
                    .getCommentVOList(supplementDto.AccountNbr, (int)supplementDto.PermitYear, supplementDto.getSupplimentSeqNbr(),
                        (int)supplementDto.SuppNbr, supplementDto.PermitNbr, supplementDto.PermitCode, "BILLING",
                            supplementDto.PermitMm);
                odowServiceLocator.getODBillingService().insertBilling(EntInvDto, origSupplementDto, context, "", odSuppFeeDto, docDtoList, docList, "WebService", TransLog.MICRO_PAYMENT_PROCESS, true, mcsPermitAttachmentDtoList, odPermitDto, commentDtoList, false);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occurred at PaymentServiceImpl().doBillingPageLevelEntries()." + e.Message, e);
                throw new Exception("Exception occured at PaymentServiceImpl.doBillingPageLevelEntries() : " + e.Message, e);
            }
            logger.debug("Ending of PaymentServiceImpl.doBillingPageLevelEntries()");
        }

        /// <summary>
        /// Marks the context's supplement paid: it copies the invoice number, financial transaction
        /// and application number from the source supplement and sets today's payment date, inside
        /// its own scope with before and after trans log entries.
        /// </summary>
        public void doSupplementStatusChange(ODSupplementDto supplementDto, SessionContext context)
        {
            logger.debug("Entering in PaymentServiceImpl.doSupplementStatusChange()");
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            TransactionScope trans = null;
            TransLog transLog = new TransLog();
            try
            {
                using (trans = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    // The supplement is read twice so that orignal serves only as the before-image
                    // for the log while dto is changed and saved.
                    ODSupplementDto orignal = PermitDataLayer.Dao.odowDaoFactory.getODSupplementDao().getSupplement(
                        supplementDto.AccountNbr, supplementDto.PermitCode, supplementDto.PermitYear, context.PermitSupSeqNo, context.SupplementNbr, supplementDto.PermitMm);
                    ODSupplementDto dto = PermitDataLayer.Dao.odowDaoFactory.getODSupplementDao().getSupplement(
                        supplementDto.AccountNbr, supplementDto.PermitCode, supplementDto.PermitYear, context.PermitSupSeqNo, context.SupplementNbr, supplementDto.PermitMm);
                    transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, orignal.getString());
                    dto.InvoiceNbr = supplementDto.InvoiceNbr;
                    dto.FinancialTrans = supplementDto.FinancialTrans;
                    dto.PaymentD = DateTime.Now.Date;
                    dto.SuppStateInd = GenUtil.Util.OO.ODOWConstants.SupplementStatusCode.PAID;
                    dto.LastUpdTs = DateTime.Now;
                    dto.LastUpdUserId = context.UserId.ToUpper().Trim();
                    dto.OfficeId = context.OfficeId;
                    dto.ApplicationNbr = supplementDto.ApplicationNbr;
                    PermitDataLayer.Dao.odowDaoFactory.getODSupplementDao().updatePermitSup(dto);
                    transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, dto.getString());
                    trans.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occurred at PaymentServiceImpl().doSupplementStatusChange()." + e.Message, e);
                throw new Exception("Exception occured at PaymentServiceImpl.doSupplementStatusChange() : " + e.Message, e);
            }
            logger.debug("Ending of PaymentServiceImpl.doSupplementStatusChange()");
        }

        /// <summary>
        /// Closes the permits touched by this payment. Each gets a permit number if it has none and
        /// a status from the supplement type; its supplement is closed; and the invoice description
        /// and user activity logs are updated with the permit numbers when needed. All of this runs
        /// in one transaction, and the permit's web processing record is closed last.
        /// </summary>
        public void doStatusChange(ODSupplementDto supplementDto, SessionContext context)
        {
            logger.debug("Entering in PaymentServiceImpl.doStatusChange()");
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            TransactionScope trans = null;
            TransLog transLog = new TransLog();
            try
            {
                using (trans = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    ODPermitDto odowOriginalDto = odowDaoFactory.getPermitDao().getPermitDto(supplementDto.getAccountNbr(), supplementDto.getPermitCode(), (int)supplementDto.getPermitYear(), supplementDto.getSupplimentSeqNbr(), supplementDto.PermitMm);
                    List<ODPermitDto> odPermitDtos = new List<ODPermitDto>();
                    // New-permit and "RWC" supplements close every permit on the same request.
                    // Other types start with the original permit and, for CPR or HPT with more
                    // than one identical permit, add each permit matched from the bulk
                    // transactions.
                    if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.NEW_PERMIT, "RWC"))
                    {
                        odPermitDtos = odowDaoFactory.getPermitDao().getPermitDtoListByRequestNbr(odowOriginalDto.RequesterNbr);
                    }
                    else
                    {
                        odPermitDtos.Add(odowOriginalDto);
                        if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "CPR", "HPT") && odowOriginalDto.IdenticalPermits > 1)
                        {
                            List<ODPermitDto> odowPermitDtos = odowDaoFactory.getPermitDao().getPermitDtoListByRequestNbr(odowOriginalDto.RequesterNbr);
                            List<GenUtil.Dto.OO.McsOdowBulkTransactionDto> mcsOdowBulkTransactionDtoList = odowServiceLocator.getMcsOdowBulkTransactionService().getMcsOdowBulkTransactionDtoBySource
                            (supplementDto.AccountNbr, supplementDto.PermitCode,
                                    supplementDto.PermitYear, supplementDto.SupplimentSeqNbr, supplementDto.PermitMm,

                                            supplementDto.SuppNbr);
                            foreach (GenUtil.Dto.OO.McsOdowBulkTransactionDto mcsOdowBulkTransactionDto in mcsOdowBulkTransactionDtoList)
                            {
                                // A bulk transaction is matched to a permit on the request by
                                // account, code, year, month and sequence; the first match is
                                // taken.
                                ODPermitDto permitDto = odowPermitDtos.Where(a => a.AccountNbr == mcsOdowBulkTransactionDto.AccountNbr &&
                                    a.PermitCD == mcsOdowBulkTransactionDto.PermitCode &&
                                    a.PermitCCYY == mcsOdowBulkTransactionDto.PermitYear &&
                                    a.PermitMm == mcsOdowBulkTransactionDto.PermitMonth && a.SeqNbr == mcsOdowBulkTransactionDto.SupSeqNbr).FirstOrDefault();
                                odPermitDtos.Add(permitDto);
                            }
                        }
                    }

                    string permitCategory = PermitServiceUtil.getPermitCategory(odowOriginalDto.PermitCD);

                    foreach (ODPermitDto odPermitDto in odPermitDtos)
                    {
                        // Each permit is read fresh as the before-image for the log and for
                        // insertPermitHistIfChanged.
                        ODPermitDto origOdpDto = odowDaoFactory.getPermitDao().getPermitDto(odPermitDto.getAccountNbr(), odPermitDto.getPermitCD(), (int)odPermitDto.getPermitCCYY(), odPermitDto.getSeqNbr(), odPermitDto.PermitMm);
                        transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, origOdpDto.getString());
                        ODSupplementDto odSuppDto = PermitDataLayer.Dao.odowDaoFactory.getODSupplementDao().getSupplement(
                            odPermitDto.AccountNbr, odPermitDto.PermitCD, odPermitDto.PermitCCYY,
                            odPermitDto.SeqNbr, odPermitDto.SuppNbr, odPermitDto.PermitMm);
                        // A permit number is assigned only when the supplement has none, using the
                        // next sequence for the permit category.
                        if (StringUtil.isBlank(odSuppDto.PermitNbr))
                        {
                            int maxPermitCategory = odowDaoFactory.getPermitDao().getMaxPermitSeqNbr(permitCategory);
                            if (permitCategory != GenUtil.Util.OO.ODOWConstants.PermitCategory.VCE)
                            {
                                // Non-VCE format: first two characters of the permit code, last
                                // two digits of the current year, and the sequence padded to six
                                // digits. Example: code starting "XY" with sequence 42 gives "XY"
                                // + two-digit year + "000042".
                                odSuppDto.PermitNbr = odPermitDto.PermitCD.Substring(0, 2) + DateTime.Now.Year.ToString().Substring(2, 2) + maxPermitCategory.ToString("000000");
                            }
                            else
                            {
                                // VCE format: "VCE", the two-digit year, and the sequence padded
                                // to five digits. Example: sequence 42 gives "VCE" + two-digit
                                // year + "00042".
                                odSuppDto.PermitNbr = "VCE" + DateTime.Now.Year.ToString().Substring(2, 2) + maxPermitCategory.ToString("00000");
                            }

                        }
                        // Hold supplements leave the permit in "H", cancel supplements in "C", and
                        // every other type in "I"; the application status becomes "CM" in all
                        // cases.
                        if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.HOLD_PERMIT))
                        {
                            odPermitDto.PermitStatus = "H";
                        }
                        else if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.CANCEL_PERMIT))
                        {
                            odPermitDto.PermitStatus = "C";
                        }
                        else
                        {
                            odPermitDto.PermitStatus = "I";
                        }
                        odPermitDto.PermitAppStatus = "CM";
                        odPermitDto.PermitIssueTS = DateTime.Now;
                        odPermitDto.PermitStatusDT = DateTime.Now;
                        odPermitDto.LastUpdTs = DateTime.Now;
                        odPermitDto.LastUpdUserId = context.UserId.ToUpper().Trim();
                        odPermitDto.OfficeId = context.OfficeId;
                        // context.PermitNo ends up with the permit number of the last permit in
                        // the list.
                        context.PermitNo = odSuppDto.PermitNbr;
                        odowDaoFactory.getPermitDao().updateMcsPermitOdowDto(odPermitDto);
                        transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, odPermitDto.getString());
                        odowServiceLocator.getPermitService().insertPermitHistIfChanged(origOdpDto, odPermitDto, TransLog.MICRO_PAYMENT_PROCESS, context);
                        ODSupplementDto origSupDto = PermitDataLayer.Dao.odowDaoFactory.getODSupplementDao().getSupplement(
                            odPermitDto.AccountNbr, odPermitDto.PermitCD, odPermitDto.PermitCCYY,
                            odPermitDto.SeqNbr, odPermitDto.SuppNbr, odPermitDto.PermitMm);
                        transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, origSupDto.getString());
                        odSuppDto.SuppStateInd = GenUtil.Util.OO.ODOWConstants.SupplementStatusCode.CLOSED;
                        odSuppDto.LastUpdTs = DateTime.Now;
                        odSuppDto.LastUpdUserId = context.UserId.ToUpper().Trim();
                        odSuppDto.OfficeId = context.OfficeId;
                        odowDaoFactory.getODSupplementDao().updatePermitSup(odSuppDto);
                        transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, odSuppDto.getString());
                        GenUtil.Dto.Phoenix.EntInvoiceDto entInvDto = GenServiceFactory.getEntInvoiceService().fetchInvDtls(odSuppDto.InvoiceNbr);
                        // The invoice description is split on ';', and the fourth part, index 3,
                        // is the one examined and rewritten. The description therefore needs at
                        // least four parts.
                        string[] descrVal = entInvDto.Description.Split(';');
                        // Gets the permit numbers for the application, possibly as a list or
                        // range.
                        string permitNbrRange = odowServiceLocator.getPermitService().getPermitNbrByApplicationNbr(StringUtil.ConvertToInt(odSuppDto.ApplicationNbr.ToString()), odSuppDto.PermitNbr, false);
                        // A range is assumed when the returned text has a ',' or '-'. Example:
                        // "A1,A2" or "A1-A5" count as a range; "A1" does not.
                        bool isRangeFound = permitNbrRange.Split(',').Length > 1 || permitNbrRange.Split('-').Length > 1;
                        // The description is rewritten when its fourth part starts with "PMTNBR"
                        // and has nothing after the colon (one non-empty piece when split on ':'),
                        // or when a range was found.
                        if ((descrVal[3].StartsWith("PMTNBR") && descrVal[3].Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries).Count() == 1)
                                || isRangeFound)
                        {
                            transLog.insertTransLog(context, context.getTransectionId()
                                    , DBTablesNames.MCS_INVOICE, "U",
                                            "B", TransLog.MICRO_PAYMENT_PROCESS, entInvDto.getString());
                            // The invoice is cloned with AppUtil.MakeClone before its description
                            // is replaced; the log's before entry was written from entInvDto.
                            GenUtil.Dto.Phoenix.EntInvoiceDto ordEntInv = (GenUtil.Dto.Phoenix.EntInvoiceDto)GenUtil.Util.AppUtil.MakeClone(entInvDto, typeof(GenUtil.Dto.Phoenix.EntInvoiceDto));
                            ordEntInv.Description = getTransactionKey(context, transLog, descrVal, permitNbrRange, isRangeFound, false);
                            ordEntInv.LastUpdTs = DateTime.Now;
                            ordEntInv.LastUpdUserId = context.UserId.ToUpper().Trim();
                            ordEntInv.OfficeId = context.OfficeId;
                            GenServiceFactory.getEntInvoiceService().updateEntInv(ordEntInv);
                            transLog.insertTransLog(context, context.getTransectionId()
                                    , DBTablesNames.MCS_INVOICE, "U",
                                            "A", TransLog.MICRO_PAYMENT_PROCESS, ordEntInv.getString());
                            // The first web payment for the invoice supplies the pay reference id,
                            // or 0 when there is none; it is used to find and update the user
                            // activity rows.
                            List<GenUtil.Dto.Enterprise.MvWebPayDto> mvWebPaymentByInvoiceIdList = GenDataLayer.Dao.GenDaoFactory.getMvWebPayDao().getWebPaymentByInvoiceId(ordEntInv.InvoiceNo);
                            int payRefId = mvWebPaymentByInvoiceIdList.Count > 0 ? mvWebPaymentByInvoiceIdList[0].PayRefId : 0;
                            ActivityLog activityLog = new ActivityLog();
                            List<GenUtil.Dto.ActivityLogDto> activityLogDtos = activityLog.getMcsUserActivity(context.PermitAccountNo, supplementDto.ApplicationNbr.ToString(), "CART SELECT", ordEntInv.InvoiceNo, payRefId);
                            if (activityLogDtos != null)
                            {
                                foreach (ActivityLogDto dto in activityLogDtos)
                                {
                                    // Activity rows are updated only when the context has a
                                    // non-blank permit number; each gets that number and the new
                                    // invoice description.
                                    if (!StringUtil.isEmptyTrim(context.PermitNo))
                                    {
                                        dto.PermitNbr = context.PermitNo;
                                        dto.ActivityDetails = ordEntInv.Description;
                                        dto.LastUpdTs = DateTime.Now;
                                        dto.LastUpdUserId = context.getUserId();
                                        dto.VehId = payRefId;
                                        activityLog.updateMcsUserActivity(dto);
                                    }
                                }
                            }
                        }
                    }
                    // The web processing record for the source supplement is closed after all
                    // permits, when one exists.
                    GenUtil.Dto.OO.PermitWebProcessDto webProcessDto = odowServiceLocator.getWebProcessingService().getMcsPermitWebProcessDto(supplementDto.AccountNbr, supplementDto.PermitCode, supplementDto.PermitYear, supplementDto.SupplimentSeqNbr, supplementDto.SuppNbr, supplementDto.PermitMm);
                    if (webProcessDto != null)
                    {
                        transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_WEB_PROCESS, "U",
                                        "B", TransLog.MICRO_PAYMENT_PROCESS, webProcessDto.getString());
                        webProcessDto.StatusInd = GenUtil.Util.OO.ODOWConstants.WebprocessingStatus.Closed;
                        webProcessDto.LastUpdTs = DateTime.Now;
                        webProcessDto.LastUpdUserid = context.UserId;
                        webProcessDto.OfficeId = context.OfficeId;
                        odowDaoFactory.getWebProcessDao().updateMcsPermitWebProcessDto(webProcessDto);
                        transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_WEB_PROCESS, "U",
                                        "A", TransLog.MICRO_PAYMENT_PROCESS, webProcessDto.getString());
                    }
                    trans.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occurred at PaymentServiceImpl().doStatusChange()." + e.Message, e);
                throw new Exception("Exception occured at PaymentServiceImpl.doStatusChange() : " + e.Message, e);
            }
            logger.debug("Ending of PaymentServiceImpl.doStatusChange()");
        }

        /// <summary>
        /// Rebuilds an invoice description from its ';'-separated parts with the permit numbers
        /// placed in part 3. If the result reaches 200 characters and holds a range, it is rebuilt
        /// once with the range cut to fit, ending in "...". The splitvalues array is changed in
        /// place.
        /// </summary>
        private string getTransactionKey(SessionContext context, TransLog transLog, string[] splitvalues, string permitNbrRange, bool isRangeFound, bool isMaxLength)
        {
            string transactionKey = string.Empty;


            if (isRangeFound)
            {
                // With a range, whatever follows the first ':' in part 3 is replaced by the range.
                // Example: "PMTNBR:old" with "A1-A5" gives "PMTNBR:A1-A5".
                splitvalues[3] = splitvalues[3].Split(':')[0] + ":" + permitNbrRange;
                if (isMaxLength)
                {
                    // Truncation needs at least six parts. It counts the lengths of parts 0, 1, 2,
                    // 4 and 5 and keeps 185 minus that many characters of the range. Example:
                    // those parts totalling 60 characters keep the first 125 characters of the
                    // range.
                    int preCalculation = splitvalues[0].Length + splitvalues[1].Length + splitvalues[2].Length + splitvalues[4].Length + splitvalues[5].Length;
                    splitvalues[3] = splitvalues[3].Split(':')[0] + ":" + permitNbrRange.Substring(0, 185 - preCalculation) + "...";
                }
            }
            else
            {
                // Without a range, the permit numbers are appended directly to part 3. Example:
                // "PMTNBR:" and "A1" give "PMTNBR:A1".
                splitvalues[3] = splitvalues[3] + permitNbrRange;
            }
            StringBuilder stringBuider = new StringBuilder();
            if (splitvalues.Length > 0)
            {
                stringBuider.Append(string.Join(";", splitvalues));
                transactionKey = stringBuider.ToString();
            }
            // Only the first pass can recurse, because the second call is made with isMaxLength
            // true. A result under 200 characters, or without a range, is returned as built.
            if (stringBuider.Length >= 200)
            {
                if (!isMaxLength && isRangeFound)
                {
                    // The recursive call sees part 3 as already rewritten, but it splits again on
                    // ':' and keeps only the prefix, so the label is not repeated.
                    transactionKey = getTransactionKey(context, transLog, splitvalues, permitNbrRange, isRangeFound, true);
                }
            }
            return transactionKey;
        }

        /// <summary>
        /// Produces the permit documents for every permit in the payment and delivers them. For
        /// email, fax, download or "M" delivery types it merges the PDFs and sends or stores the
        /// result. For any other type it splits each permit's PDF into one or two parts and records
        /// them as credential assignment rows, plus a shipping row for the original application. It
        /// changes the context's permit keys while running and resets them before delivery.
        /// </summary>
        public void doCredAssignEntries(ODSupplementDto supplementDto, SessionContext context)
        {
            logger.debug("Entering in PaymentServiceImpl.doCredAssignEntries()");
            TransLog transLog = new TransLog();
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            TransactionScope trans = null;
            int noOfPages = 0;
            bool isPropAssocSet = false;

            try
            {
            ODPermitDto odowOriginalDto = new ODPermitDto();
            odowOriginalDto = PermitDataLayer.Dao.odowDaoFactory.getPermitDao().getPermitDto(supplementDto.AccountNbr, supplementDto.PermitCode, (int)supplementDto.PermitYear, supplementDto.getSupplimentSeqNbr(), supplementDto.PermitMm);
                List<ODPermitDto> odPermitDtos = new List<ODPermitDto>();
                // The permit list is built like doStatusChange, except that only CPR, not HPT,
                // adds the bulk-transaction permits.
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.NEW_PERMIT, "RWC"))
                {
                    odPermitDtos = PermitDataLayer.Dao.odowDaoFactory.getPermitDao().getPermitDtoListByRequestNbr(odowOriginalDto.RequesterNbr);
                }
                else
                {
                    odPermitDtos.Add(odowOriginalDto);
                    if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "CPR") && odowOriginalDto.IdenticalPermits > 1)
                    {
                        List<ODPermitDto> odowPermitDtos = PermitDataLayer.Dao.odowDaoFactory.getPermitDao().getPermitDtoListByRequestNbr(odowOriginalDto.RequesterNbr);
                        List<GenUtil.Dto.OO.McsOdowBulkTransactionDto> mcsOdowBulkTransactionDtoList = odowServiceLocator.getMcsOdowBulkTransactionService().getMcsOdowBulkTransactionDtoBySource
                            (supplementDto.AccountNbr, supplementDto.PermitCode,
                                    supplementDto.PermitYear, supplementDto.SupplimentSeqNbr, supplementDto.PermitMm,
                                            supplementDto.SuppNbr);
                        foreach (GenUtil.Dto.OO.McsOdowBulkTransactionDto mcsOdowBulkTransactionDto in mcsOdowBulkTransactionDtoList)
                        {
                            ODPermitDto permitDto = odowPermitDtos.Where(a => a.AccountNbr == mcsOdowBulkTransactionDto.AccountNbr &&
                                    a.PermitCD == mcsOdowBulkTransactionDto.PermitCode &&
                                    a.PermitCCYY == mcsOdowBulkTransactionDto.PermitYear &&
                                    a.PermitMm == mcsOdowBulkTransactionDto.PermitMonth && a.SeqNbr == mcsOdowBulkTransactionDto.SupSeqNbr).FirstOrDefault();
                            odPermitDtos.Add(permitDto);
                        }
                    }
                }
                // Property association: definition property 136 for CPR and 104 otherwise, read
                // with the context's definition sequence; "Y" sets isPropAssocSet, which affects
                // the page split below.
                CdPermitDefinitionDto cdPermitDefinitionDto = new CdPermitDefinitionDto();
                if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "CPR"))
                {
                    cdPermitDefinitionDto = PermitDataLayer.Dao.odowDaoFactory.getCdPermitDefinitionDao().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 136, context.PermitSeqNbr);
                }
                else
                {
                    cdPermitDefinitionDto = PermitDataLayer.Dao.odowDaoFactory.getCdPermitDefinitionDao().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 104, context.PermitSeqNbr);
                }
                if (cdPermitDefinitionDto != null)
                {
                    if (cdPermitDefinitionDto.PropertyValue == "Y")
                    {
                        isPropAssocSet = true;
                    }
                }
                string tempFile = "";
                int noPages = 0;
                int noOfIdentialpermitsize = 0;
                int noOfCertificateGenerated = 0;
                // Certificates are merged in groups of at most this many, taken from the
                // NoOfIdentialPermitReportMerge setting.
                int maxNoOfIdentialPermitValue = Convert.ToInt32(ODOWSettings.NoOfIdentialPermitReportMerge);
                string mergeFileOutput = string.Empty;
                List<string> reportList = new List<string>();
                Dictionary<string, List<string>> mergedReportToDictionary = new Dictionary<string, List<string>>();
                List<string> mergeFilestoSetDictionary = new List<string>();
                List<string> mergeFilestoSetOrignalList = new List<string>();
                string originalPermitnumber = string.Empty;
                string coverPageOriginalPermitnumber = string.Empty;
                int permitCount = odPermitDtos.Count();
                int noOfPermitGenerated = 0;
                PermitReport permitReportBean = new PermitReport();
                // With more than one permit, the report bean does not generate its own cover
                // sheet; a combined one may be added for fax delivery below.
                if (permitCount > 1)
                {
                    permitReportBean.GenerateCoverSheetReport = false;
                }
                foreach (ODPermitDto odPermitDto in odPermitDtos)
                {
                    noOfPermitGenerated++;
                    ODSupplementDto odSuppDto = PermitDataLayer.Dao.odowDaoFactory.getODSupplementDao().getSupplement(
                        odPermitDto.AccountNbr, odPermitDto.PermitCD, odPermitDto.PermitCCYY,
                        odPermitDto.SeqNbr, supplementDto.SuppNbr, odPermitDto.PermitMm);
                    // The context is pointed at each permit's supplement before its report is
                    // generated, since the report methods read these context fields.
                    context.PermitSeqNbr = odSuppDto.PermitDefSeqNbr;
                    context.SupplementNbr = odSuppDto.SuppNbr;
                    context.PermitSupSeqNo = odSuppDto.SupplimentSeqNbr;
                    context.PermitNo = odSuppDto.PermitNbr;
                    context.PermitMm = odSuppDto.PermitMm;
                    originalPermitnumber = odSuppDto.PermitNbr;
                    // PermitNosList grows as a ", "-separated list of every permit number in the
                    // loop. Example: "P1", then "P1, P2".
                    if (permitReportBean.PermitNosList == "")
                    {
                        permitReportBean.PermitNosList = odSuppDto.PermitNbr;
                    }
                    else
                    {
                        permitReportBean.PermitNosList = permitReportBean.PermitNosList + ", " + odSuppDto.PermitNbr;
                    }
                    // The first permit number is kept for the email's PermitNumber.
                    if (StringUtil.isBlank(coverPageOriginalPermitnumber))
                    {
                        coverPageOriginalPermitnumber = odSuppDto.PermitNbr;
                    }
                    tempFile = string.Empty;
                    bool isLastPrint = false;
                    string phoneNumber = "";
                    GenUtil.Util.AppErrors appErrors = new GenUtil.Util.AppErrors();
                    // For fax delivery, the formatted fax number is passed to the report methods.
                    if (supplementDto.DeliveryType == "F")
                    {
                        phoneNumber = new PhoneFaxForm(supplementDto.DeliveryTypeValue).formatForConfirm();
                    }
                    // The report type follows the permit category: VCE, amendment for CPR
                    // supplements, then annual, single, project or listed single-trip
                    // certificates, SVC, and other certificates. noOfPages is updated by each
                    // call.
                    if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
                    {
                        tempFile = permitReportBean.generateVCEReport(context, ref noOfPages, isLastPrint, supplementDto.DeliveryType, phoneNumber);
                    }
                    else if (odSuppDto.SuppTypeInd == "CPR")
                    {
                        tempFile = permitReportBean.generateAmendmentReport(context, ref noOfPages, true, isLastPrint, supplementDto.DeliveryType, phoneNumber);
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, ODOWConstants.PermitCategory.ANNUAL, ODOWConstants.PermitCategory.SINGLE, ODOWConstants.PermitCategory.PROJECT) || context.PermitCategory.Equals(ODOWConstants.PermitCategory.CERTIFICATE) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(context.PermitCd))
                    {
                              tempFile = permitReportBean.generatePermitReport(context, ref noOfPages, true, isLastPrint, supplementDto.DeliveryType, phoneNumber);

                    }
                    else if (context.PermitCategory == ODOWConstants.PermitCategory.SVC)
                    {
                        // SVC report errors are collected into the context's errors.
                        tempFile = permitReportBean.generateSVCReport(context, ref noOfPages, true, isLastPrint, supplementDto.DeliveryType, phoneNumber, ref appErrors);
                        context.AppErrors.addAppErrors(appErrors);
                    }
                    else if (context.PermitCategory == ODOWConstants.PermitCategory.CERTIFICATE)
                    {
                        // Other certificates are collected into merge groups. A group is merged
                        // once it is full, and the last certificate closes the final group. Each
                        // merged file maps to the permit numbers it holds.
                        tempFile = permitReportBean.generateCertificateReport(context, ref noOfPages, true, isLastPrint, supplementDto.DeliveryType, phoneNumber);
                        // Example with a group size of 2 and three certificates: the first two are
                        // added; the third finds the group full, so the first two are merged, a
                        // new group with the third is started, and as it is the last one its own
                        // file is mapped to it.
                        if (noOfCertificateGenerated == odPermitDtos.Count() - 1 && noOfIdentialpermitsize < maxNoOfIdentialPermitValue)
                        {
                            reportList.Add(tempFile);
                            mergeFilestoSetOrignalList.Add(odSuppDto.PermitNbr);
                            // The merged file name is the first and last permit numbers of the
                            // group plus the current time as yyyyMMdd_HHmmss, with ".pdf" added
                            // for the merge.
                            string date = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                            mergeFileOutput = mergeFilestoSetOrignalList[0] + "_" + mergeFilestoSetOrignalList[mergeFilestoSetOrignalList.Count - 1] + "_" + date;
                            if (reportList.Count > 1)
                            {
                                bool isAccessFile = false;
                                int noOfTries = 0;

                                // Retries the merge while the failure is a file-in-use error,
                                // waiting two seconds each time. Example: with
                                // NoOfLoopAllowedForReportExport 3 it retries after failures on
                                // tries 0 through 3, giving up to five attempts. Any other error
                                // ends the loop by throwing.
                                while (!isAccessFile)
                                {
                                    try
                                    {
                                        mergeFileOutput = AppUtil.margePdfFiles(reportList, ODOWSettings.MergeFilePath, mergeFileOutput + ".pdf");
                                        isAccessFile = true;
                                    }
                                    catch (Exception mergePDFEx)
                                    {
                                        if (mergePDFEx.Message.Contains("The process cannot access the file") && noOfTries <= UtilSettings.NoOfLoopAllowedForReportExport)
                                        {
                                            System.Threading.Thread.Sleep(2000);
                                            isAccessFile = false;
                                            noOfTries++;
                                        }
                                        else
                                        {
                                            // The rethrown Exception carries only the merge
                                            // error's message.
                                            throw new Exception(mergePDFEx.Message);

                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A single-report group needs no merge; its own file is used.
                                mergeFileOutput = reportList[0];
                            }
                            mergedReportToDictionary.Add(mergeFileOutput, mergeFilestoSetOrignalList);
                        }
                        else if (noOfIdentialpermitsize < maxNoOfIdentialPermitValue)
                        {
                            reportList.Add(tempFile);
                            mergeFilestoSetOrignalList.Add(odSuppDto.PermitNbr);
                        }
                        else
                        {
                            // A full group resets the counter; it is incremented after this block,
                            // so the new group starts at one.
                            noOfIdentialpermitsize = 0;
                            string date = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                            mergeFileOutput = mergeFilestoSetOrignalList[0] + "_" + mergeFilestoSetOrignalList[mergeFilestoSetOrignalList.Count - 1] + "_" + date;
                            if (reportList.Count > 1)
                            {
                                bool isAccessFile = false;
                                int noOfTries = 0;

                                while (!isAccessFile)
                                {
                                    try
                                    {
                                        mergeFileOutput = AppUtil.margePdfFiles(reportList, ODOWSettings.MergeFilePath, mergeFileOutput + ".pdf");
                                        isAccessFile = true;
                                    }
                                    catch (Exception mergePDFEx)
                                    {
                                        if (mergePDFEx.Message.Contains("The process cannot access the file") && noOfTries <= UtilSettings.NoOfLoopAllowedForReportExport)
                                        {
                                            System.Threading.Thread.Sleep(2000);
                                            isAccessFile = false;
                                            noOfTries++;
                                        }
                                        else
                                        {
                                            throw new Exception(mergePDFEx.Message);

                                        }
                                    }
                                }
                            }
                            else
                            {
                                mergeFileOutput = reportList[0];
                            }
                            mergedReportToDictionary.Add(mergeFileOutput, mergeFilestoSetOrignalList);
                            // A new group begins with the current certificate.
                            reportList = new List<string>();
                            mergeFilestoSetOrignalList = new List<string>();
                            reportList.Add(tempFile);
                            mergeFilestoSetOrignalList.Add(odSuppDto.PermitNbr);
                            if (noOfCertificateGenerated == odPermitDtos.Count() - 1)
                            {
                                mergedReportToDictionary.Add(tempFile, mergeFilestoSetOrignalList);
                            }
                        }
                        noOfIdentialpermitsize++;
                        noOfCertificateGenerated++;
                    }
                    // Every generated file is collected in permit order for the merge and delivery
                    // below.
                    mergeFilestoSetDictionary.Add(tempFile);
                    if (supplementDto.DeliveryType == "F")
                    {
                        // For fax delivery of several permits, a cover sheet is made after the
                        // last one and put first in the list.
                        if (permitCount > 1 && noOfPermitGenerated == permitCount)
                        {
                            GenUtil.Dto.Enterprise.EntClientDto accountInfo = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.getCan());
                            tempFile = permitReportBean.GenerateCoverSheet(context, accountInfo, supplementDto, phoneNumber, odPermitDto);
                            mergeFilestoSetDictionary.Insert(0, tempFile);
                        }
                    }
                }
                // The context's permit keys are reset from the source supplement before delivery,
                // because the loop above left them on the last permit.
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.DeliveryType, "E", "F", "D", "M"))
                {
                    context.PermitSeqNbr = supplementDto.PermitDefSeqNbr;
                    context.SupplementNbr = supplementDto.SuppNbr;
                    context.PermitSupSeqNo = supplementDto.SupplimentSeqNbr;
                    context.PermitNo = supplementDto.PermitNbr;
                    context.PermitMm = supplementDto.PermitMm;
                    string date = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                    // The output name is "Permit_VCE_ " plus the time when several files are
                    // merged. For one file it is the permit number with "_rev_" for VCE
                    // amendments, "_A_" for other amendments, or just "_", followed by the time.
                    if (mergeFilestoSetDictionary.Count > 1)
                    {
                        tempFile = "Permit_VCE_ " + date + ".pdf";
                    }
                    else if (mergeFilestoSetDictionary.Count == 1)
                    {
                        if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.AMEND_PERMIT))
                        {
                            if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.VCE))
                            {
                                tempFile = ((StringUtil.isBlank(originalPermitnumber)) ? "" : originalPermitnumber + "_") + "rev_" + date + ".pdf";
                            }
                            else
                            {
                                tempFile = ((StringUtil.isBlank(originalPermitnumber)) ? "" : originalPermitnumber + "_") + "A_" + date + ".pdf";
                            }
                        }
                        else
                        {
                            tempFile = ((StringUtil.isBlank(originalPermitnumber)) ? "" : originalPermitnumber + "_") + date + ".pdf";
                        }
                    }
                    if (mergeFilestoSetDictionary.Count > 1)
                    {
                        bool isAccessFile = false;
                        int noOfTries = 0;
                        // The same file-in-use retry as above is used for the final merge; with
                        // one file, that file is used directly.
                        while (!isAccessFile)
                        {
                            try
                            {
                                tempFile = AppUtil.margePdfFiles(mergeFilestoSetDictionary, ODOWSettings.MergeFilePath, tempFile);
                                isAccessFile = true;
                            }
                            catch (Exception mergePDFEx)
                            {
                                if (mergePDFEx.Message.Contains("The process cannot access the file") && noOfTries <= UtilSettings.NoOfLoopAllowedForReportExport)
                                {
                                    System.Threading.Thread.Sleep(2000);
                                    isAccessFile = false;
                                    noOfTries++;
                                }
                                else
                                {
                                    throw new Exception(mergePDFEx.Message);

                                }
                            }
                        }
                    }
                    else
                    {
                        tempFile = mergeFilestoSetDictionary[0];
                    }
                    // Email and "M" delivery send the file to each comma-separated address, adding
                    // a sent or not-sent message per address to the context.
                    if (StringUtil.equalsIgnoreCaseOr(supplementDto.DeliveryType, "E", "M"))
                    {
                        EmailVo emailVo = new EmailVo();
                        emailVo.PermitNumber = coverPageOriginalPermitnumber;
                        emailVo.ApplicationNbr = supplementDto.ApplicationNbr;
                        emailVo.JALROTORContactNo = ODOWSettings.TelNoHelp;
                        emailVo.JALROTORContactNo_Fr = ODOWSettings.TelNoHelp_Fr;
                        GenUtil.Dto.Enterprise.EntClientDto accountInfo = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.getCan());
                        emailVo.LegalName = accountInfo.bussClient.BussName;
                        emailVo.AccountNbr = accountInfo.can;
                        // The last template returned for "PERMITVCETEMPLATE" is used as the email
                        // body.
                        List<GenUtil.Permit.Dto.LetterTemplateDto> permitCoverLetter = GenServiceFactory.getCorrespondenceService().getLetterTemplateDtos("PERMITVCETEMPLATE", null, "E", string.Empty);
                        string filename = permitCoverLetter[permitCoverLetter.Count - 1].FileName;
                        string[] ccAddress = null;
                        var deliveryTypValue = supplementDto.DeliveryTypeValue.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                        foreach (string email in deliveryTypValue)
                        {
                            MailSender mailSender = new MailSender(email, "", ODOWSettings.CCMailIdForOO, string.Empty);
                            mailSender.attachFile(tempFile);
                            if (mailSender.SendEmailFromTemplate(filename, emailVo, "ENT", ccAddress))
                            {
                                context.AppErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages(GenUtil.IRPConstants.ErrorMessages.IRPGEN329, new string[] { System.Web.HttpContext.GetGlobalResourceObject("Text", "lblDocuments").ToString(), email }));
                            }
                            else
                            {
                                context.AppErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4138", new string[] { email }));
                            }
                        }
                        // For VCE, the file from a previous call kept in context.CurrentData2 is
                        // merged with this one. The combined file is protected only for the last
                        // invoice record, and its name is saved back to CurrentData2 for the next
                        // call.
                        if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.VCE))
                        {
                            if (context.CurrentData2 != null && context.CurrentData2.ToString().Trim() != string.Empty)
                            {
                                mergeFilestoSetDictionary.Add(context.CurrentData2.ToString());
                            }
                            if (mergeFilestoSetDictionary.Count > 1)
                            {
                                tempFile = "Permit_VCE_ " + date + ".pdf";
                                bool isAccessFile = false;
                                int noOfTries = 0;
                                while (!isAccessFile)
                                {
                                    try
                                    {
                                        tempFile = AppUtil.margePdfFiles(mergeFilestoSetDictionary, ODOWSettings.MergeFilePath, tempFile);
                                        isAccessFile = true;
                                    }
                                    catch (Exception mergePDFEx)
                                    {
                                        if (mergePDFEx.Message.Contains("The process cannot access the file") && noOfTries <= UtilSettings.NoOfLoopAllowedForReportExport)
                                        {
                                            System.Threading.Thread.Sleep(2000);
                                            isAccessFile = false;
                                            noOfTries++;
                                        }
                                        else
                                        {
                                            throw new Exception(mergePDFEx.Message);

                                        }
                                    }
                                }
                                if (context.IsLastInvRecord)
                                {
                                    AppUtil.protectPdfFile(tempFile);
                                }
                            }
                            context.CurrentData2 = tempFile;
                        }
                        // "M" delivery also leaves the file name in CurrentData2, where
                        // doPostPaymentFromOO reads it.
                        if (StringUtil.equalsIgnoreCase(supplementDto.DeliveryType, "M"))
                        {
                            context.CurrentData2 = tempFile;
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(supplementDto.DeliveryType, "F"))
                    {
                        // Fax delivery sends the file and leaves "F" in CurrentData2, with a sent
                        // or invalid-number message.
                        PhoneFaxForm phoneFaxForm = new PhoneFaxForm(supplementDto.DeliveryTypeValue);
                        bool phoneValid = FaxSender.doFaxForApplicationWise(supplementDto.DeliveryTypeValue, tempFile, "O/O");
                        context.CurrentData2 = "F";
                        if (phoneValid)
                        {
                            context.AppErrors.addAppError(string.Format(GenUtil.Util.IrpSettings.ErrorMessages(GenUtil.IRPConstants.ErrorMessages.IRPGEN261), System.Web.HttpContext.GetGlobalResourceObject("Text", "lblDocuments").ToString(), phoneFaxForm.formatForConfirm()));
                        }
                        else
                        {
                            context.AppErrors.addAppError(string.Format(IrpSettings.ErrorMessages("GEN4139"), phoneFaxForm.formatForConfirm()));
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(supplementDto.DeliveryType, "D"))
                    {
                        context.CurrentData2 = tempFile;
                    }
                }
                else
                {
                    // Every other delivery type writes credential rows inside one transaction.
                    // noPages indexes the generated files, and the order matches the permit list
                    // because the cover sheet is only added for fax delivery.
                    noPages = 0;

                    using (trans = new TransactionScope(TransactionScopeOption.Required, options))
                    {
                        foreach (ODPermitDto odPermitDto in odPermitDtos)
                        {
                            ODSupplementDto odSuppDto = PermitDataLayer.Dao.odowDaoFactory.getODSupplementDao().getSupplement(
                            odPermitDto.AccountNbr, odPermitDto.PermitCD, odPermitDto.PermitCCYY,
                            odPermitDto.SeqNbr, supplementDto.SuppNbr, odPermitDto.PermitMm);
                            context.PermitSeqNbr = odSuppDto.PermitDefSeqNbr;
                            context.SupplementNbr = odSuppDto.SuppNbr;
                            context.PermitSupSeqNo = odSuppDto.SupplimentSeqNbr;
                            context.PermitNo = odSuppDto.PermitNbr;
                            // noOfPages still holds the count left by the last report generated
                            // above, and it is used for every permit here.
                            tempFile = mergeFilestoSetDictionary[noPages];
                            string fileName1 = "";
                            string fileName2 = "";
                            // Unlisted certificates use the merged group file that contains this
                            // permit number as part 1, with no part 2.
                            if (context.PermitCategory == ODOWConstants.PermitCategory.CERTIFICATE && !(ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(context.PermitCd)))
                            {
                                foreach (KeyValuePair<string, List<string>> kvp in mergedReportToDictionary)
                                {
                                    if (kvp.Value.Contains(odSuppDto.PermitNbr))
                                    {
                                        fileName1 = kvp.Key;
                                        break;
                                    }
                                }

                            }
                            else if (isPropAssocSet && context.PermitCategory == ODOWConstants.PermitCategory.CERTIFICATE && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(context.PermitCd))
                            {
                                // Property-associated single-trip certificates: with more than two
                                // pages, pages 1 to 2 go to "_1" and the rest to "_2". Example:
                                // "report.pdf" with 4 pages gives "report_1.pdf" with pages 1 to 2
                                // and "report_2.pdf" with pages 3 to 4.
                                if (noOfPages > 2)
                                {
                                    fileName1 = tempFile.Substring(0, tempFile.Length - 4) + "_1" + tempFile.Substring(tempFile.Length - 4);
                                    fileName2 = tempFile.Substring(0, tempFile.Length - 4) + "_2" + tempFile.Substring(tempFile.Length - 4);
                                    AppUtil.ExtractPages(tempFile, fileName1, 1, 2);
                                    AppUtil.ExtractPages(tempFile, fileName2, 3, noOfPages);
                                }
                                else
                                {
                                    fileName1 = tempFile.Substring(0, tempFile.Length - 4) + "_1" + tempFile.Substring(tempFile.Length - 4);
                                    AppUtil.ExtractPages(tempFile, fileName1, 1, noOfPages);

                                }
                            }
                            else if (context.PermitCategory == ODOWConstants.PermitCategory.SVC && supplementDto.FleetPermitF != null && supplementDto.FleetPermitF == "Y")
                            {
                                // SVC fleet permits put all pages into the "_2" file only.
                                fileName2 = tempFile.Substring(0, tempFile.Length - 4) + "_2" + tempFile.Substring(tempFile.Length - 4);
                                AppUtil.ExtractPages(tempFile, fileName2, 1, noOfPages);

                            }
                            else if (noOfPages > 1 & isPropAssocSet)
                            {
                                // Other property-associated permits put page 1 in "_1" and the
                                // rest in "_2", or only page 1 in "_1" when there is one page;
                                // without a property association, all pages go to "_2".
                                fileName1 = tempFile.Substring(0, tempFile.Length - 4) + "_1" + tempFile.Substring(tempFile.Length - 4);
                                fileName2 = tempFile.Substring(0, tempFile.Length - 4) + "_2" + tempFile.Substring(tempFile.Length - 4);
                                AppUtil.ExtractPages(tempFile, fileName1, 1, 1);
                                AppUtil.ExtractPages(tempFile, fileName2, 2, noOfPages);
                            }
                            else if (isPropAssocSet)
                            {
                                fileName1 = tempFile.Substring(0, tempFile.Length - 4) + "_1" + tempFile.Substring(tempFile.Length - 4);
                                AppUtil.ExtractPages(tempFile, fileName1, 1, 1);

                            }
                            else
                            {
                                fileName2 = tempFile.Substring(0, tempFile.Length - 4) + "_2" + tempFile.Substring(tempFile.Length - 4);
                                AppUtil.ExtractPages(tempFile, fileName2, 1, noOfPages);

                            }

                            // One "RPT" credential row per permit records the two file names, with
                            // an empty status.
                            GenUtil.Dto.OO.McsOoCredAssignDto mcsOoCredAssignDto = new GenUtil.Dto.OO.McsOoCredAssignDto();
                            mcsOoCredAssignDto.Uid = PermitDataLayer.Dao.odowDaoFactory.getMcsOoCredAssignDao().getNextUid();
                            mcsOoCredAssignDto.AccountNbr = odPermitDto.AccountNbr;
                            mcsOoCredAssignDto.PermitCd = odPermitDto.PermitCD;
                            mcsOoCredAssignDto.PermitCcyy = odPermitDto.PermitCCYY;
                            mcsOoCredAssignDto.PermitMm = odPermitDto.PermitMm;
                            mcsOoCredAssignDto.SeqNbr = supplementDto.SupplimentSeqNbr;
                            mcsOoCredAssignDto.SupNbr = supplementDto.SuppNbr;
                            mcsOoCredAssignDto.PermitNbr = odSuppDto.PermitNbr;
                            mcsOoCredAssignDto.DocType = "RPT";
                            mcsOoCredAssignDto.Status = "";
                            mcsOoCredAssignDto.DocRefNbr1 = fileName1;
                            mcsOoCredAssignDto.DocRefNbr2 = fileName2;
                            mcsOoCredAssignDto.CreateTs = DateTime.Now;
                            mcsOoCredAssignDto.CreateUserid = context.UserId.ToUpper().Trim();
                            mcsOoCredAssignDto.LastUpdTs = DateTime.Now;
                            mcsOoCredAssignDto.LastUpdUserid = context.UserId.ToUpper().Trim();
                            mcsOoCredAssignDto.OfficeId = context.OfficeId;
                            PermitDataLayer.Dao.odowDaoFactory.getMcsOoCredAssignDao().insertMcsOoCredAssignDto(mcsOoCredAssignDto);
                            transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_OO_CRED_ASSIGN, "I",
                                            "A", TransLog.MICRO_PAYMENT_PROCESS, mcsOoCredAssignDto.getString());
                            // For the original application, a shipping report is generated and
                            // recorded as a second row that reuses the DTO with a new uid and the
                            // shipping document type.
                            if (odPermitDto.OriginalApplicationF.Equals(GenUtil.Util.Constants.YES))
                            {
                                string shippingReportPath = permitReportBean.generateShippingReport(context, false);
                                mcsOoCredAssignDto.Uid = PermitDataLayer.Dao.odowDaoFactory.getMcsOoCredAssignDao().getNextUid();
                                mcsOoCredAssignDto.DocType = GenUtil.Util.Constants.CredentialDocumentTypes.SHIPPING;
                                mcsOoCredAssignDto.DocRefNbr1 = string.Empty;
                                mcsOoCredAssignDto.DocRefNbr2 = shippingReportPath;
                                mcsOoCredAssignDto.CreateTs = DateTime.Now;
                                mcsOoCredAssignDto.CreateUserid = context.UserId.ToUpper().Trim();
                                mcsOoCredAssignDto.LastUpdTs = DateTime.Now;
                                mcsOoCredAssignDto.LastUpdUserid = context.UserId.ToUpper().Trim();
                                mcsOoCredAssignDto.OfficeId = context.OfficeId;
                                PermitDataLayer.Dao.odowDaoFactory.getMcsOoCredAssignDao().insertMcsOoCredAssignDto(mcsOoCredAssignDto);
                                transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_OO_CRED_ASSIGN, "I",
                                                "A", TransLog.MICRO_PAYMENT_PROCESS, mcsOoCredAssignDto.getString());
                            }
                            noPages++;

                        }
                        trans.Complete();
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occurred at PaymentServiceImpl().doCredAssignEntries()." + e.Message, e);
                throw new Exception("Exception occured at PaymentServiceImpl.doCredAssignEntries() : " + e.Message, e);
            }
            logger.debug("Ending of PaymentServiceImpl.doCredAssignEntries()");
        }

        /// <summary>
        /// Returns the program area for an invoice as the English and French code-table
        /// descriptions joined by '#'. Example: TableE "A" and TableF "B" give "A#B". Returns ""
        /// when no supplement exists for the invoice.
        /// </summary>
        public String ProgAreaFromInvoiceNo(int invoiceNo)
        {
            logger.debug("Entering PaymentServiceImpl.ProgAreaFromInvoiceNo()");
            String progArea = "";
            try
            {
                ODSupplementDto supplementDto = PermitDataLayer.Dao.odowDaoFactory.getODSupplementDao().getSupplemetDetails(invoiceNo);
                if (supplementDto != null)
                {
                    string suppType = supplementDto.SuppTypeInd;
                    GenUtil.Dto.CodeTableDto codeTableDto = GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", suppType);
                    progArea = codeTableDto.TableE + "#" + codeTableDto.TableF;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentServiceImpl.ProgAreaFromInvoiceNo():" + e);
                throw new Exception("Exception in PaymentServiceImpl.ProgAreaFromInvoiceNo():" + e.Message, e);
            }
            logger.debug("Exiting PaymentServiceImpl.ProgAreaFromInvoiceNo()");
            return progArea;
        }

        /// <summary>
        /// Builds one revenue VO per invoice payment in the cart. Each holds the payment plus the
        /// invoice description and program area for the given account, or empty strings when the
        /// invoice is not found.
        /// </summary>
        public List<TransactionRevenuelVO> getTransactionRevenuelVOGivenCartId(int cartId, int accountNo)
        {
            logger.debug("Entering PaymentServiceImpl.getTransactionRevenuelVOGivenCartId()");
            List<TransactionRevenuelVO> transactionRevenuelVanVO = new List<TransactionRevenuelVO>();
            List<MvInvPayDto> invPayDtos = new List<MvInvPayDto>();
            try
            {
                invPayDtos = GenDataLayer.Dao.GenDaoFactory.getMvInvPayDao().getInvPayDtosGivenCartId(cartId);
                foreach (MvInvPayDto invPayDto in invPayDtos)
                {
                    TransactionRevenuelVO transactionRevenuelVO = new TransactionRevenuelVO();
                    GenUtil.Dto.Phoenix.EntInvoiceDto entInvDto = new GenUtil.Dto.Phoenix.EntInvoiceDto();
                    transactionRevenuelVO.MvInvPayDto = invPayDto;
                    entInvDto = GenDataLayer.Dao.GenDaoFactory.getEntInvoiceDao().getEntInvoiceForCANandInvoiceNbr(invPayDto.InvId, accountNo);
                    transactionRevenuelVO.ProgramTxn = entInvDto != null ? Convert.ToString(entInvDto.Description) : string.Empty;
                    transactionRevenuelVO.ProgramArea = entInvDto != null ? Convert.ToString(entInvDto.ProgramArea) : string.Empty;
                    transactionRevenuelVanVO.Add(transactionRevenuelVO);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentServiceImpl.getTransactionRevenuelVOGivenCartId():" + e);
                throw new Exception("Exception in PaymentServiceImpl.getTransactionRevenuelVOGivenCartId():" + e.Message, e);
            }
            logger.debug("Exiting PaymentServiceImpl.getTransactionRevenuelVOGivenCartId()");
            return transactionRevenuelVanVO;
        }

        /// <summary>
        /// Finds the cart for a financial transaction and asks whether it was inserted with the
        /// SUPPLEMENT request type.
        /// </summary>
        public bool IsCartInsertedIntoRMS(int financialTransId)
        {
            logger.debug("Entering PaymentServiceImpl.IsCartInsertedIntoRMS()");
            bool isInsrted = false;

            try
            {
                int cartId = GenDataLayer.Dao.GenDaoFactory.getMvInvPayDao().getCartIdbyFinTran(financialTransId);
                isInsrted = GenDataLayer.Dao.GenDaoFactory.getMvCartDao().IsCartInsertedIntoRMS(cartId, GenUtil.Util.Constants.RMSRequestTypes.SUPPLEMENT);
            }


            catch (Exception e)
            {
                logger.fatal("Exception in PaymentServiceImpl.IsCartInsertedIntoRMS():" + e);
                throw new Exception("Exception in PaymentServiceImpl.IsCartInsertedIntoRMS():" + e.Message, e);
            }
            logger.debug("Exiting PaymentServiceImpl.IsCartInsertedIntoRMS()");
            return isInsrted;
        }

        /// <summary>
        /// Checks whether a stored-credit back-out is allowed for an invoice and returns at most
        /// one error. The checks run in order: not enough available credit, cancel-refund disabled,
        /// then role not a super role.
        /// </summary>
        public AppErrors CheckStoredCreditForBackOut(int accountNbr, int invoiceNbr)
        {
            logger.debug("Entering PaymentServiceImpl.CheckStoredCreditForBackOut()");
            // The role checked below comes from the shared UtilSettings.SessionContext.
            SessionContext context = UtilSettings.SessionContext;
            AppErrors appErrors = new AppErrors();
            try
            {
                List<string> progArea = new List<string>();
                List<string> applCode = new List<string>();
                List<int> invoiceArray = new List<int>();
                progArea.Add("O/O");
                applCode.Add("CIOSC");
                invoiceArray.Add(invoiceNbr);
                GenUtil.Dto.Phoenix.EntInvoiceDto entInvDto = GenServiceFactory.getEntInvoiceService().fetchInvDtls(invoiceNbr);
                // Sums the current credit amounts of available O/O "CIOSC" escrow credits
                // processed for this invoice.
                decimal availableAmount = GenDataLayer.Dao.GenDaoFactory.getMvCustCrEscrowDao().getMaxAvailableProcessedCustCrEscrowDtoList
                    (accountNbr, progArea, invoiceArray, applCode, GenUtil.Util.Constants.paymentStatusInd.AVIALABLE, true).Sum(a => a.CrAmtCur);
                string[] superRoleArray = GenUtil.Util.IrpSettings.SuperRoles.Split(',');
                // Compares against the absolute amount due. Example: credit 40 and amount due -50
                // give ENTPAY78; credit 60 passes this check.
                if (availableAmount < Math.Abs(entInvDto.InvoiceAmtDueCad))
                {
                    appErrors.addAppError(GenUtil.Util.UtilSettings.ApplicationMessages("ENTPAY78"));
                }
                else if (!GenUtil.Util.IrpSettings.CancelRefund.Equals("Y"))
                {
                    appErrors.addAppError(GenUtil.Util.UtilSettings.ApplicationMessages(GenUtil.IRPConstants.ErrorMessages.IRPPAY59));
                }
                else if (!StringUtil.equalsIgnoreCaseOr(context.Role, superRoleArray))
                {
                    appErrors.addAppError(GenUtil.Util.UtilSettings.ApplicationMessages(GenUtil.IRPConstants.ErrorMessages.IRPPAY58));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentServiceImpl.CheckStoredCreditForBackOut():" + e);
                throw new Exception("Exception in PaymentServiceImpl.CheckStoredCreditForBackOut():" + e.Message, e);
            }
            logger.debug("Exiting PaymentServiceImpl.CheckStoredCreditForBackOut()");
            return appErrors;
        }

        /// <summary>
        /// Runs doPostPayment for one invoice and packages the outcome: the report path, the JSON
        /// request for the credential activity, and every message collected in the context. It
        /// never throws; any exception sets Success "N" and copies the message into the response.
        /// </summary>
        public PostPaymentActivityResponse doPostPaymentFromOO(PostpaymentActivityRequest request, SessionContext context)
        {
            logger.debug("Entering PaymentServiceImpl.doPostPaymentFromOO()");
            PostPaymentActivityResponse postPaymentActivityresponse = new PostPaymentActivityResponse();
            try
            {
                // The shared session context takes the caller's language preference, so messages
                // resolved through it use the same language.
                SessionContext internalContext = UtilSettings.SessionContext;
                if (internalContext != null)
                {
                    internalContext.UserLanguagePref = context.UserLanguagePref;
                }
                // IsLastInvRecord decides in doCredAssignEntries whether the merged VCE file is
                // protected.
                context.IsLastInvRecord = request.IsLastInvRecord;
                postPaymentActivityresponse.MergePermitReportPath = request.MergePermitReportPath;
                postPaymentActivityresponse.ScriptToOpenActiveXForCredential = request.ScriptToOpenActiveXForCredential;
                ODSupplementDto supplementDto = odowServiceLocator.getODSupplementService().getSupplemetDetails(request.InvoiceId);
                if (supplementDto != null)
                {
                    odowServiceLocator.getPermitService().setSessionNbrAndTransectionIdInContext(context, supplementDto);
                    // A financial transaction already on the supplement replaces the one in the
                    // request.
                    if (supplementDto.FinancialTrans > 0)
                    {
                        request.FinTransId = supplementDto.FinancialTrans;
                    }
                    // Heavy-haul tow truck permits get their account and permit keys copied into
                    // the context before post-payment.
                    if (StringUtil.equalsIgnoreCase(supplementDto.PermitCode,ODOWConstants.SVCPermitTypes.HEAVY_HAUL_TOW_TRUCK))
					{
						context.AccountNumber = supplementDto.AccountNbr;
						context.PermitCd = supplementDto.PermitCode;
						context.PermitCcYy = supplementDto.PermitYear;
						context.SupplementNbr = supplementDto.SuppNbr;
						context.PermitSeqNbr = supplementDto.SupplimentSeqNbr;
					}
				}
                // Called through the service locator, not on this instance directly.
                odowServiceLocator.getPaymentService().doPostPayment(context, request.InvoiceId, request.FinTransId);
                if (context.CurrentData2 != null && context.CurrentData2.ToString().Trim() != string.Empty)
                {
                    // When CurrentData2 holds "E", "F" or "M", the request's path is kept; any
                    // other non-blank value is taken as the new report path.
                    if (StringUtil.equalsIgnoreCaseOr(context.CurrentData2.ToString(), "E", "F", "M"))
                    {
                        postPaymentActivityresponse.MergePermitReportPath = request.MergePermitReportPath;
                    }
                    else
                    {
                        postPaymentActivityresponse.MergePermitReportPath = context.CurrentData2.ToString();
                    }
                }
                if (supplementDto != null)
                {
                    // Unless delivery is "P" or the request already had a script, the script is
                    // null. Otherwise a credential request is built as nested JSON with this
                    // financial transaction, the service URL, the user, office and language.
                    if (!StringUtil.equalsIgnoreCaseOr(supplementDto.DeliveryType, "P") && request.ScriptToOpenActiveXForCredential == null)
                    {
                        postPaymentActivityresponse.ScriptToOpenActiveXForCredential = null;
                    }
                    else
                    {
                        string finTrans = request.FinTransId.ToString();
                        JObject requestJsonObj = new JObject();
                        requestJsonObj["finTrans"] = finTrans;
                        requestJsonObj["ServiceUrl"] = GenUtil.Util.UtilSettings.CredeintialAssignmentActivityServicePath;
                        requestJsonObj["fromRePrint"] = false;
                        requestJsonObj["UserId"] = context.UserId.ToUpper().Trim();
                        requestJsonObj["OfficeId"] = context.OfficeId;
                        requestJsonObj["UserLanguagePref"] = context.UserLanguagePref;
                        JObject reqJsonRequest = new JObject();
                        reqJsonRequest["ApplicationType"] = GenUtil.Util.Constants.WebSocket.WebSocketRequestType.Credential;
                        reqJsonRequest["Operation"] = GenUtil.Util.Constants.WebSocket.WebSocketRequestType.PRMTCredential;
                        reqJsonRequest["RequestArgs"] = (requestJsonObj).ToString();
                        string requestJson = (reqJsonRequest).ToString();
                        postPaymentActivityresponse.ScriptToOpenActiveXForCredential = requestJson;
                        // Internal users outside "CPT" and "HPT" also get message GEN4304.
                        if (!StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "CPT", "HPT") && context.IsInternal)
                        {
                            postPaymentActivityresponse.ApplErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4304"));
                        }
                    }
                    // The supplement is read again to see the state post-payment left it in; state
                    // "C" adds GEN4301.
                    supplementDto = odowServiceLocator.getODSupplementService().getSupplemetDetails(request.InvoiceId);
                    if (supplementDto.SuppStateInd == "C")
                    {
                        postPaymentActivityresponse.ApplErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4301"));
                    }
                    GenUtil.Dto.Phoenix.EntInvoiceDto entInvdto = GenServiceFactory.getEntInvoiceService().fetchInvDtls(supplementDto.InvoiceNbr);
                    // A CPT supplement whose invoice amount due is zero or more adds GEN4270 with
                    // its permit number.
                    if (entInvdto != null && supplementDto.SuppTypeInd == "CPT" && entInvdto.InvoiceAmtDueCad >= 0)
                    {
                        postPaymentActivityresponse.ApplErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4270", new string[] { supplementDto.PermitNbr }));
                    }
				}
				// The context's errors or messages are copied into the response only when AppUtil
				// finds any, and Success is "Y" once the steps finish without an exception.
				if (AppUtil.extractErrors(context.AppErrors) != null || AppUtil.extractMessages(context.AppErrors) != null)
				{
					postPaymentActivityresponse.ApplErrors.addAppErrors(context.AppErrors);

				}
				postPaymentActivityresponse.Success = "Y";
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentServiceImpl.doPostPaymentFromOO():" + e);
                postPaymentActivityresponse.ErrorMessage = e.Message;
                postPaymentActivityresponse.Success = "N";
            }
            logger.debug("Exiting PaymentServiceImpl.doPostPaymentFromOO()");
            return postPaymentActivityresponse;
        }

        /// <summary>
        /// One shared logger for every instance of the class.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PaymentServiceImpl));

        private static DateTime lastCurrentTime = DateTime.Now;
    }
}
