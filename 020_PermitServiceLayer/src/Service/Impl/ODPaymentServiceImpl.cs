/*
 * Records a payment collected against a carrier account, together with the check, deposit-track,
 * daily-deposit, client-balance, refund and bond rows that go with it, and offers thin lookups
 * over the same data. The three collection methods each open one System.Transactions scope and
 * start the same way: take a new financial transaction id, insert the payment, add a check row for
 * each positive "CQ" line and a TRACK deposit-track row. They then mark the enterprise payment
 * rows with the pay reference and branch on how the paid amount compares with what is due. Each
 * balance change inserts a new client-balance row with a fresh uid, the old balance as PreviousBal
 * and the new CurrentBal. Failures are logged with the input data and rethrown, so the scope rolls
 * back; the underpayment path of doPaymentCollection instead returns status "E". The remaining
 * public methods wrap one data-access call with the same log-and-rethrow pattern.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.Web;

using GenUtil;
using GenUtil.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto;
using GenUtil.Util.OO;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO.Vo;

using GenServiceLayer.service;

using PermitDataLayer.Dao;
using PermitUICOutbound.Service;

namespace PermitServiceLayer.Service.Impl
{
    public class ODPaymentServiceImpl : ODPaymentService
    {
        /// <summary>
        /// Static, so a single logger serves every instance of the service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODPaymentServiceImpl));
        #region Fields
        /// <summary>
        /// Data-access objects filled once by the constructor and used by the methods of this
        /// instance; dailyDepositCal, getEntBalForAppType, searchPaymentDetailsByPayRefId and
        /// fetchPostPaymentSearchDtos ask odowDaoFactory for their own instead.
        /// </summary>
        private PaymentDao paymentDao;
        private DepositTrackDao depositTrackDao;
        private CheckDao checkDao;
        private EntClientBalDao entClientBalDao;
        private EntPaymentDao entPayDao;
        private PermitRefundTransDao refundTransDao;
        private IfBondDao bondDao;

        /// <summary>
        /// Action indicators written to a deposit-track row's ActionInd. Each has a read-only
        /// public property so callers can compare against the same codes; the property names do not
        /// always match the field names, e.g. DOCTRACK_ACTION_OVERPAYMNT returns
        /// DOC_TRACK_ACTION_OVERPAY and DOCTRACK_ACTION_EXTRAPREPAY returns
        /// DOC_TRACK_ACTION_EXCESSPREPAYMENT.
        /// </summary>
        private String DOC_TRACK_ACTION_CREDIT = "ACCCRD";
        public String DOCTRACK_ACTION_CREDIT { get { return DOC_TRACK_ACTION_CREDIT; } }
        private String DOC_TRACK_ACTION_DEBIT = "ACCDEB";
        public String DOCTRACK_ACTION_DEBIT { get { return DOC_TRACK_ACTION_DEBIT; } }
        private String DOC_TRACK_ACTION_TRACK = "TRACK";
        public String DOCTRACK_ACTION_TRACK { get { return DOC_TRACK_ACTION_TRACK; } }
        private String DOC_TRACK_ACTION_ADJUST = "ADJUST";
        public String DOCTRACK_ACTION_ADJUST { get { return DOC_TRACK_ACTION_ADJUST; } }
        private String DOC_TRACK_ACTION_ESC_ADJUST = "ESCADJ";
        public String DOCTRACK_ACTION_ESC_ADJUST { get { return DOC_TRACK_ACTION_ESC_ADJUST; } }
        private String DOC_TRACK_ACTION_REFUND = "REFUND";
        public String DOCTRACK_ACTION_REFUND { get { return DOC_TRACK_ACTION_REFUND; } }
        private String DOC_TRACK_ACTION_CANCEL = "CANCEL";
        public String DOCTRACK_ACTION_CANCEL { get { return DOC_TRACK_ACTION_CANCEL; } }
        private String DOC_TRACK_ACTION_USED_CREDIT = "USDCRD";
        public String DOCTRACK_ACTION_USED_CREDIT { get { return DOC_TRACK_ACTION_USED_CREDIT; } }
        private String DOC_TRACK_ACTION_TRANSFER = "ESCTRN";
        public String DOCTRACK_ACTION_TRANSFER { get { return DOC_TRACK_ACTION_TRANSFER; } }
        private String DOC_TRACK_ACTION_PAYFROMESCROW = "ESCPAY";
        public String DOCTRACK_ACTION_PAYFROMESCROW { get { return DOC_TRACK_ACTION_PAYFROMESCROW; } }
        private String DOC_TRACK_ACTION_OVERPAY = "OVPMNT";
        public String DOCTRACK_ACTION_OVERPAYMNT { get { return DOC_TRACK_ACTION_OVERPAY; } }
        private String DOC_TRACK_ACTION_ESCDEPOSIT = "ESCDEP";
        public String DOCTRACK_ACTION_ESCDEPOSIT { get { return DOC_TRACK_ACTION_ESCDEPOSIT; } }
        private String DOC_TRACK_ACTION_EXCESSPREPAYMENT = "EXPRPY";
        public String DOCTRACK_ACTION_EXTRAPREPAY { get { return DOC_TRACK_ACTION_EXCESSPREPAYMENT; } }
        private String DOC_TRACK_ACTION_BONDTRANSFER = "BNDTRN";
        public String DOCTRACK_ACTION_BONDTRANSFERTOESCROW { get { return DOC_TRACK_ACTION_BONDTRANSFER; } }
        private String DOC_TRACK_ACTION_IFTAPREPAYTRANSFER = "PRETRN";
        public String DOCTRACK_ACTION_IFTAPREPAYTRANSFERTOESCROW { get { return DOC_TRACK_ACTION_IFTAPREPAYTRANSFER; } }
        private String DOC_TRACK_ACTION_IRPPREPAYTRANSFER = "IPRETR";
        public String DOCTRACK_ACTION_IRPPREPAYTRANSFERTOESCROW { get { return DOC_TRACK_ACTION_IRPPREPAYTRANSFER; } }
        //ODOW
        private String DOC_TRACK_ACTION_SUPPPAYMNTCANCEL = "SUPCNL";
        public String DOCTRACK_ACTION_SUPPPAYMENTCANCEL { get { return DOC_TRACK_ACTION_SUPPPAYMNTCANCEL; } }
        private String DOC_TRACK_ACTION_TAXPAYMNTCANCEL = "TAXCNL";
        public String DOCTRACK_ACTION_TAXPAYMENTCANCEL { get { return DOC_TRACK_ACTION_TAXPAYMNTCANCEL; } }

        /// <summary>
        /// Status passed to the enterprise payment update when a payment covers the amount due; the
        /// underpayment path passes PAYMENT_UNDERPAYMENT_STATUS instead and also returns that value
        /// as the response status.
        /// </summary>
        private String PAID_STATUS = "P";
        private String PAYMENT_UNDERPAYMENT_STATUS = "U";
        private static DateTime lastCurrentTime = DateTime.Now;

        /// <summary>
        /// Takes every DAO from odowDaoFactory up front, so a failure in the factory surfaces when
        /// the service is constructed rather than at the first call.
        /// </summary>
        public ODPaymentServiceImpl()
        {
            paymentDao = odowDaoFactory.getPaymentDao();
            depositTrackDao = odowDaoFactory.getDepositTrackDao();
            checkDao = odowDaoFactory.getCheckDao();
            entClientBalDao = odowDaoFactory.getEntClientBalDao();
            entPayDao = odowDaoFactory.getEntPaymentDao();
            refundTransDao = odowDaoFactory.getRefundTransDao();
            bondDao = odowDaoFactory.getIfBondDao();
        }
        #endregion Constructors

        #region Methods
        /*
         * Method to do the payments for the IFTA, IRP and escrow deposits teams
         * For escrow payment teams, the account number will be the carrier Account No
         * Part of the data member of the escrow table
         * For IFTA and IRP accounts, the account number will be escrow trust account number
         * */
        #region doPaymentCollection
        public PaymentCollectionResponseDto doPaymentCollection(PaymentDto paymentDto, DailyDepositDto dailyDepositDto,
                                                                List<PayCollForm> paymentDetails, String canId,
                                                                bool isRefund, decimal difference, decimal creditAbvl,
                                                                String userId, decimal creditBefore, String appType,
                                                                Decimal totalDue, int provCan)
        {

            logger.debug("Entering in  PaymentServiceImpl.doPaymentCollection()");
            // Holds the scalar inputs only so that the fatal log messages in the catch blocks can
            // print them; it plays no part in the processing.
            Dictionary<String, Object> data = new Dictionary<string, object>();
            data.Add("paymentDetails", paymentDetails);
            data.Add("canId", canId);
            data.Add("isRefund", isRefund);
            data.Add("difference", difference);
            data.Add("creditAbvl", creditAbvl);
            data.Add("userId", userId);
            data.Add("creditBefore", creditBefore);
            data.Add("appType", appType);
            data.Add("totalDue", totalDue);
            data.Add("provCan", provCan);

            // ReadCommitted isolation with a timeout of ODOWSettings.TransactionTimeout minutes,
            // since TimeSpan(0, m, 0) takes hours, minutes and seconds; a setting of 5 gives a
            // five-minute limit on the whole scope.
            System.Transactions.TransactionOptions transactionOp = new System.Transactions.TransactionOptions();
            transactionOp.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOp.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            AppErrors appErrors = new AppErrors();
            // escrowUidDebit ends up holding the uid of the balance row written on the
            // underpayment or overpayment credit path, while escrowUid holds the uid of the row
            // written for an EF debit.
            EntClientBalDto escBalNew;
            int paymentId = 0;
            int escrowUid = 0;
            int escrowUidDebit = 0;
            PaymentCollectionResponseDto paymentCollResponseDto = new PaymentCollectionResponseDto();
            try
            {
                DateTime dateNow = DateTime.Now;
                DateTime datenow1 = DateTime.Now;

                // The total tendered is the sum of all five tender amounts, escrow included; e.g.
                // 100 cash plus 50 check gives 150.
                Decimal totalpayment = paymentDto.getPayCashM() + paymentDto.getPayCheckM() + paymentDto.getPayCreditCardM()
                    + paymentDto.getPayWireTfrM() + paymentDto.getPayEscrowM();

                Decimal creditAmount = 0;
                // creditAmount is the excess over the amount due and stays 0 when the payment is
                // short or exact; paying 150 against a difference of 120 gives 30, paying 120
                // gives 0.
                if (totalpayment >= difference)
                {
                    creditAmount = totalpayment - difference;
                }

                // Every insert and update below runs inside this scope; if tran.Complete() is not
                // reached before the using block ends, disposing the scope rolls all of them back.
                using (System.Transactions.TransactionScope tran = new System.Transactions.TransactionScope(
                    System.Transactions.TransactionScopeOption.Required, transactionOp))
                {
                    /*
                     * Insert the payment record for the paying user
                     * */
                    paymentDto.setFinancialTrans(paymentDao.getNewFinancialTransId());
                    paymentDto.setUserid(userId);
                    paymentDto.setOpenTs(datenow1);
                    paymentDto.setLastUpdTs(datenow1);
                    paymentDto.setLastUpdUserId(userId);
                    paymentId = paymentDto.getFinancialTrans();
                    paymentDao.insertPayment(paymentDto);
                    paymentDto.setFinancialTrans(paymentId);
                    paymentCollResponseDto.setFinancialTransId(paymentId);

                    // A null list simply skips the loop. Only lines whose Amount is above zero and
                    // whose trimmed ElecDelType equals "CQ" get a check row; a null ElecDelType on
                    // such a line throws, which rolls back the whole collection.
                    for (int i = 0; paymentDetails != null && i < paymentDetails.Count; i++)
                    {
                        PayCollForm payCollForm = paymentDetails[i];
                        if (payCollForm.Amount > 0 && payCollForm.ElecDelType.Trim().Equals("CQ"))
                        {
                            //Insert to the check table
                            CheckDto checkDto = new CheckDto();
                            checkDto.setFinancialTransId(paymentId);
                            checkDto.setCheckSeqNbr(0);
                            // The decimal amount reaches the float column through its string form,
                            // so the conversion follows the current culture's number format; every
                            // check row gets sequence number 0 and the receipt date of the
                            // payment.
                            checkDto.setCheckM(float.Parse(payCollForm.Amount.ToString()));
                            // canId must be numeric; Int32.Parse throws FormatException otherwise,
                            // which the outer catch turns into a BusinessException.
                            checkDto.setCarrierAcctNo(Int32.Parse(canId));
                            checkDto.setCheckNbr(payCollForm.No.ToString());
                            checkDto.setCheckDt(paymentDto.getPayReceiptDt());
                            checkDto.setLastUpdTs(datenow1);
                            checkDto.setLastUpdUserId(userId);
                            checkDao.insertCheck(checkDto);
                        }
                    }

                    /**
                     * Deposit track insert for track
                     * */
                    DepositTrackDto depositTrackDto = new DepositTrackDto();
                    depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                    depositTrackDto.setFinancialTrans(paymentId);
                    depositTrackDto.setOverPayM(creditAmount);
                    depositTrackDto.setDepositM(totalpayment);
                    depositTrackDto.setAdjOverPayM(0);
                    depositTrackDto.setAdjDepositM(0);
                    depositTrackDto.setAdjCashM(0);
                    depositTrackDto.setAdjWireTfrM(0);
                    depositTrackDto.setAdjCashM(0);
                    depositTrackDto.setAdjCreditCardM(0);
                    depositTrackDto.setActionInd(DOC_TRACK_ACTION_TRACK);
                    depositTrackDto.setLastUpdTs(datenow1);
                    depositTrackDto.setLastUpdUserId(userId);
                    int depTrackId = depositTrackDao.insert(depositTrackDto);

                    // Short payment: the whole amount tendered goes to the account's escrow as
                    // credit, the enterprise payments are marked "U", no daily deposit is recorded
                    // and the method returns early. Paying 80 against a difference of 100 adds 80
                    // to the escrow balance.
                    if (totalpayment < difference) // checking for under payment
                    {
                        // This inner catch logs the exception and returns a response with
                        // status "E" instead of rethrowing. Because tran.Complete() is then never
                        // reached, disposing the scope rolls back the payment, check and track
                        // rows inserted above.
                        try
                        {
                            // If the account has no escrow balance row yet, a new dto starts from
                            // whatever CurrentBal its constructor gives.
                            escBalNew = entClientBalDao.getEntClientBalForAppType(int.Parse(canId), ODOWConstants.AppTypeCode.ESCROW);
                            if (escBalNew == null)
                                escBalNew = new EntClientBalDto();

                            escBalNew.setClientAccountNbr(int.Parse(canId));
                            // The old balance becomes PreviousBal and the payment is added in
                            // double arithmetic; with a current balance of 50 and a payment of 80
                            // the new row stores 50 and 130. The new uid makes this a new balance
                            // row rather than a change to the old one.
                            escBalNew.setPreviousBal(escBalNew.getCurrentBal());
                            escBalNew.CurrentBal = escBalNew.getCurrentBal() + Convert.ToDouble(totalpayment);
                            escBalNew.setUid(entClientBalDao.getNewClientBalanceUId());
                            escBalNew.setApplicationType(ODOWConstants.AppTypeCode.ESCROW);
                            escBalNew.setLastUpdTs(DateTime.Now);
                            escBalNew.setLastUpdUserId(userId);
                            escrowUidDebit = escBalNew.getUid();
                            entClientBalDao.insert(escBalNew);

                            /*
                             * Deposit track insert for escrow account
                             * */
                            depositTrackDto = new DepositTrackDto();
                            // The CREDIT track row points at the balance row just inserted through
                            // ClientBalUid, so the deposit can be traced to the escrow change it
                            // caused.
                            depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                            depositTrackDto.setFinancialTrans(paymentId);
                            depositTrackDto.setOverPayM(0);
                            depositTrackDto.setDepositM(totalpayment);
                            depositTrackDto.setAdjOverPayM(0);
                            depositTrackDto.setAdjDepositM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjWireTfrM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjCreditCardM(0);
                            depositTrackDto.setActionInd(DOC_TRACK_ACTION_CREDIT);
                            depositTrackDto.setLastUpdTs(datenow1);
                            depositTrackDto.setLastUpdUserId(userId);
                            depositTrackDto.setClientBalUid(escrowUidDebit);
                            depositTrackDto.setTransType(ODOWConstants.EscrowTransType.CREDIT);
                            depTrackId = depositTrackDao.insert(depositTrackDto);

                            //Ent Payment update
                            entPayDao.updateForPayRefId(paymentDto.getPayRefNbr(), paymentId, PAYMENT_UNDERPAYMENT_STATUS);

                            // Complete is called before the response fields are set; the return
                            // below then leaves the using block and the scope commits on dispose.
                            tran.Complete();
                            paymentCollResponseDto.setPaymentStatus(PAYMENT_UNDERPAYMENT_STATUS);
                            paymentCollResponseDto.setMessage("Payment not completed because of low amount,the amount will be taken as the account credit.");
                        }
                        catch (Exception e)
                        {
                            logger.fatal("Exception occured at PaymentServiceImpl.doPaymentCollection() underpayment" + "-Data[" + StringUtil.InvokeMethods(paymentDto) + "," + StringUtil.InvokeMethods(dailyDepositDto)
                                                                            + "," + StringUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                            paymentCollResponseDto.setPaymentStatus("E");
                            paymentCollResponseDto.setMessage("Error occured while processing underpayment insertion.:" + e.Message);
                        }
                        // Returning here skips the PAID_STATUS update, the daily deposit and the
                        // exact-payment and overpayment handling that follow.
                        return paymentCollResponseDto;
                    }
                    /*
                     * Ent Payment update: Insert payment id
                     * */
                    entPayDao.updateForPayRefId(paymentDto.getPayRefNbr(), paymentId, PAID_STATUS);
                    //Get the values for escrow balance entity
                    escBalNew = entClientBalDao.getEntClientBalForAppType(Int32.Parse(canId),
                                                                            ODOWConstants.AppTypeCode.ESCROW);

                    //Insert the daily deposit table
                    dailyDepositDto.setUserId(userId);
                    dailyDepositDto.setOpenDt(dateNow);
                    dailyDepositDto.setLastUpdTs(datenow1);
                    dailyDepositDto.setFinancialTrans(paymentId);
                    dailyDepositDto.setPayType(appType);
                    dailyDepositDto.setReconsileF("Y");
                    dailyDepositCal(dailyDepositDto, userId);

                    //Entry for escrow, if payment is equals to amount due, the escrow part is debited from the escrow account
                    if (totalpayment == difference)
                    {
                        for (int i = 0; paymentDetails != null && i < paymentDetails.Count; i++)
                        {
                            PayCollForm payCollForm = paymentDetails[i];
                            if (payCollForm.ElecDelType.Trim().Equals("EF"))
                            {
                                //Debit the escrow of provCan when one is given, else the escrow of the paying account
                                EntClientBalDto debitBal = escBalNew;
                                int debitAcctNbr;
                                if (provCan != 0)
                                {
                                    debitBal = entClientBalDao.getEntClientBalForAppType(provCan, ODOWConstants.AppTypeCode.ESCROW);
                                    debitAcctNbr = provCan;
                                }
                                else
                                {
                                    debitAcctNbr = Convert.ToInt32(canId);
                                }

                                // Each EF line writes its own balance row. With a current balance
                                // of 500 and an EF line of 200 the row stores PreviousBal 500 and
                                // CurrentBal 300, under a fresh uid.
                                debitBal.setClientAccountNbr(debitAcctNbr);
                                debitBal.setPreviousBal(debitBal.getCurrentBal());
                                debitBal.CurrentBal = debitBal.getCurrentBal() - Convert.ToDouble(payCollForm.Amount);
                                debitBal.setUid(entClientBalDao.getNewClientBalanceUId());
                                debitBal.setApplicationType(ODOWConstants.AppTypeCode.ESCROW);
                                debitBal.setLastUpdTs(DateTime.Now);
                                debitBal.setLastUpdUserId(userId);
                                // Kept so the ESCPAY track row below can reference this debit row.
                                escrowUid = debitBal.getUid();
                                entClientBalDao.insert(debitBal);

                                //Insert it to the deposit track table for debit
                                depositTrackDto = new DepositTrackDto();
                                depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                                depositTrackDto.setFinancialTrans(paymentId);
                                depositTrackDto.setOverPayM(0);
                                depositTrackDto.setDepositM(payCollForm.Amount);
                                depositTrackDto.setAdjOverPayM(0);
                                depositTrackDto.setAdjDepositM(0);
                                depositTrackDto.setAdjCashM(0);
                                depositTrackDto.setAdjWireTfrM(0);
                                depositTrackDto.setAdjCashM(0);
                                depositTrackDto.setAdjCreditCardM(0);
                                // The debit track row records only this line's amount, with
                                // TransType DEBIT, so two EF lines produce two balance rows and
                                // two track rows.
                                depositTrackDto.setActionInd(DOC_TRACK_ACTION_PAYFROMESCROW);
                                depositTrackDto.setLastUpdTs(datenow1);
                                depositTrackDto.setLastUpdUserId(userId);
                                depositTrackDto.setClientBalUid(escrowUid);
                                depositTrackDto.setTransType(ODOWConstants.EscrowTransType.DEBIT);
                                depTrackId = depositTrackDao.insert(depositTrackDto);
                            }
                        }
                    }//end of payment equals amount due
                    //Over payment cases:
                    if (totalpayment > difference)
                    {
                        //Taking the values in the carrier_data table, if it is a carrier escrow, the credit has to go the escrow account
                        if (PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(Convert.ToInt32(canId)).getRefundToEscrow_F() == "Y" && !isRefund)
                        {
                            // An account without an escrow row gets a new dto, so the first
                            // overpayment creates its escrow balance.
                            if (escBalNew == null)
                                escBalNew = new EntClientBalDto();

                            escBalNew.setClientAccountNbr(Convert.ToInt32(canId));
                            escBalNew.setPreviousBal(escBalNew.getCurrentBal());
                            // Only the excess is credited; paying 150 against 120 due with an
                            // escrow balance of 40 stores PreviousBal 40 and CurrentBal 70.
                            escBalNew.CurrentBal = escBalNew.getCurrentBal() + Convert.ToDouble(creditAmount);
                            escBalNew.setUid(entClientBalDao.getNewClientBalanceUId());
                            escBalNew.setApplicationType(ODOWConstants.AppTypeCode.ESCROW);
                            escBalNew.setLastUpdTs(DateTime.Now);
                            escBalNew.setLastUpdUserId(userId);
                            escrowUidDebit = escBalNew.getUid();
                            entClientBalDao.insert(escBalNew);

                            /*
                             * Deposit track insert for escrow account
                             * */
                            depositTrackDto = new DepositTrackDto();
                            depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                            depositTrackDto.setFinancialTrans(paymentId);
                            depositTrackDto.setOverPayM(0);
                            depositTrackDto.setDepositM(creditAmount);
                            depositTrackDto.setAdjOverPayM(0);
                            depositTrackDto.setAdjDepositM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjWireTfrM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjCreditCardM(0);
                            // Uses the public property, which returns the same OVPMNT code as the
                            // private field.
                            depositTrackDto.setActionInd(DOCTRACK_ACTION_OVERPAYMNT);
                            depositTrackDto.setLastUpdTs(datenow1);
                            depositTrackDto.setLastUpdUserId(userId);
                            depositTrackDto.setClientBalUid(escrowUidDebit);
                            depositTrackDto.setTransType(ODOWConstants.EscrowTransType.CREDIT);
                            depTrackId = depositTrackDao.insert(depositTrackDto);
                        }
                        else // Taking the values for no of refund in the refund table
                        {
                            // A refund row for the excess, typed as IFTA, with no approving user
                            // or warrant number yet.
                            McsRefundTransDto mcsRefundTransDto = new McsRefundTransDto();
                            mcsRefundTransDto.RefundTrans = refundTransDao.getNewRefundTransId();
                            mcsRefundTransDto.FinancialTrans = paymentId;
                            mcsRefundTransDto.RefundMCad = Convert.ToDecimal(creditAmount);
                            mcsRefundTransDto.RefundAppvUserid = "";
                            mcsRefundTransDto.WarrantNbr = "";
                            mcsRefundTransDto.RefundTypeInd = ODOWConstants.AppTypeCode.IFTA;
                            // Status by amount: up to 10 is DENIED, above 10 and below 1000 is
                            // APPROVED, 1000 and more is PENDING. So 10 gives DENIED, 10.01 and
                            // 999.99 give APPROVED, and 1000 gives PENDING; each code comes from
                            // the RFNDSTS code table.
                            if (creditAmount <= 10)
                            {
                                CodeTableDto code = GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "DENIED");
                                mcsRefundTransDto.RefundStatusInd = code.getTableCode();
                            }
                            else if (creditAmount > 10 && creditAmount < 1000)
                            {
                                CodeTableDto code = GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "APPROVED");
                                mcsRefundTransDto.RefundStatusInd = code.getTableCode();
                            }
                            else
                            {
                                CodeTableDto code = GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "PENDING");
                                mcsRefundTransDto.RefundStatusInd = code.getTableCode();
                            }
                            mcsRefundTransDto.RefundStatusDt = DateTime.Now;
                            mcsRefundTransDto.CreateTs = datenow1;
                            mcsRefundTransDto.CreateUserid = userId;
                            mcsRefundTransDto.LastUpdTs = datenow1;
                            mcsRefundTransDto.LastUpdUserid = userId;
                            refundTransDao.insertRefund(mcsRefundTransDto);

                            /**
                             * Deposit track insert for track
                             * */
                            depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                            depositTrackDto.setFinancialTrans(paymentId);
                            depositTrackDto.setDepositM(creditAmount);
                            depositTrackDto.setAdjOverPayM(0);
                            depositTrackDto.setAdjDepositM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjWireTfrM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjCreditCardM(0);
                            depositTrackDto.setActionInd(DOC_TRACK_ACTION_REFUND);
                            depositTrackDto.setLastUpdTs(datenow1);
                            depositTrackDto.setLastUpdUserId(userId);
                            depTrackId = depositTrackDao.insert(depositTrackDto);
                            depositTrackDto.setAudTrans(depTrackId);
                        }
                    }



                    // "S" is set only after every branch has succeeded; other outcomes are "U"
                    // from the underpayment path or "E" from a failure.
                    paymentCollResponseDto.setPaymentStatus("S");
                    paymentCollResponseDto.setMessage("Payment Collection successfully completed.");

                    // Marks the scope for commit; the actual commit happens when the using block
                    // disposes it.
                    tran.Complete();
                }
            }
            catch (Exception e)
            {
                // These response fields are set, but the exception is rethrown as a
                // BusinessException, so a caller never receives this response; the scope has
                // already been disposed without Complete, so all rows roll back.
                paymentCollResponseDto.setPaymentStatus("E");
                paymentCollResponseDto.setMessage("Error occured at the end of payment collection insertion.");
                logger.fatal("Exception occured at PaymentServiceImpl.doPaymentCollection()" + "-Data[" + StringUtil.InvokeMethods(paymentDto) + "," + StringUtil.InvokeMethods(dailyDepositDto)
                                                                            + "," + StringUtil.GiveStringOfParas(data) + "]" + e.Message, e);

                throw new BusinessException("Exception occured at PaymentServiceImpl.doPaymentCollection() : " + e.Message, e);
            }

            logger.debug("Ending PaymentServiceImpl.doPaymentCollection()");
            return paymentCollResponseDto;
        }
        #endregion doPaymentCollection

        /*
         * Method to do the escrow deposit payment
         * AccountNo is carrier account No
         * */
        #region doEscrowDepositCollection
        public PaymentCollectionResponseDto doEscrowDepositCollection(PaymentDto paymentDto, DailyDepositDto dailyDepositDto,
                                                        List<PayCollForm> paymentDetails, String canId,
                                                        String userId, String appType, Decimal totalDue, String EscUid)
        {
            logger.debug("Entering in  PaymentServiceImpl.doEscrowDepositCollection()");
            // Inputs kept only for the fatal log message.
            Dictionary<String, Object> data = new Dictionary<string, object>();
            data.Add("paymentDetails", paymentDetails);
            data.Add("canId", canId);
            data.Add("userId", userId);
            data.Add("appType", appType);
            data.Add("totalDue", totalDue);
            data.Add("EscUid", EscUid);

            System.Transactions.TransactionOptions transactionOp = new System.Transactions.TransactionOptions();
            transactionOp.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOp.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            AppErrors appErrors = new AppErrors();
            EntClientBalDto escBalNew = null;
            IfBondHistoryDto bondHisDto = null;
            int paymentId = 0;
            PaymentCollectionResponseDto paymentCollResponseDto = new PaymentCollectionResponseDto();
            try
            {
                DateTime dateNow = new DateTime();
                dateNow = DateTime.Now;
                DateTime datenow1 = new DateTime();
                datenow1 = DateTime.Now;

                // Unlike doODOWPaymentCollection, this sum is not rounded, and it is never
                // compared with totalDue.
                Decimal totalpayment = paymentDto.getPayCashM() + paymentDto.getPayCheckM() +
                    paymentDto.getPayCreditCardM() + paymentDto.getPayWireTfrM() + paymentDto.getPayEscrowM();

                using (System.Transactions.TransactionScope tran = new System.Transactions.TransactionScope(
                    System.Transactions.TransactionScopeOption.Required, transactionOp))
                {
                    /*
                     * Insert the payment record for the paying user
                     * */
                    paymentDto.setFinancialTrans(paymentDao.getNewFinancialTransId());
                    paymentDto.setUserid(userId);
                    paymentDto.setOpenTs(datenow1);
                    paymentDto.setLastUpdTs(datenow1);
                    paymentDto.setLastUpdUserId(userId);
                    paymentId = paymentDto.getFinancialTrans();
                    paymentDao.insertPayment(paymentDto);
                    paymentDto.setFinancialTrans(paymentId);
                    paymentCollResponseDto.setFinancialTransId(paymentId);

                    for (int i = 0; paymentDetails != null && i < paymentDetails.Count; i++)
                    {
                        PayCollForm payCollForm = paymentDetails[i];
                        if (payCollForm.Amount > 0 && payCollForm.ElecDelType.Trim().Equals("CQ"))
                        {
                            //Insert to the check table
                            CheckDto checkDto = new CheckDto();
                            checkDto.setFinancialTransId(paymentId);
                            checkDto.setCheckSeqNbr(0);
                            checkDto.setCheckM(float.Parse(payCollForm.Amount.ToString()));
                            checkDto.setCarrierAcctNo(Int32.Parse(canId));
                            checkDto.setCheckNbr(payCollForm.No.ToString());
                            checkDto.setCheckDt(paymentDto.getPayReceiptDt());
                            checkDto.setLastUpdTs(datenow1);
                            checkDto.setLastUpdUserId(userId);
                            checkDao.insertCheck(checkDto);
                        }
                    }

                    /**
                     * Deposit track insert for track
                     * */
                    DepositTrackDto depositTrackDto = new DepositTrackDto();
                    depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                    depositTrackDto.setFinancialTrans(paymentId);
                    depositTrackDto.setOverPayM(0);
                    depositTrackDto.setDepositM(totalpayment);
                    depositTrackDto.setAdjOverPayM(0);
                    depositTrackDto.setAdjDepositM(0);
                    depositTrackDto.setAdjCashM(0);
                    depositTrackDto.setAdjWireTfrM(0);
                    depositTrackDto.setAdjCashM(0);
                    depositTrackDto.setAdjCreditCardM(0);
                    depositTrackDto.setActionInd(DOC_TRACK_ACTION_TRACK);
                    depositTrackDto.setLastUpdTs(datenow1);
                    depositTrackDto.setLastUpdUserId(userId);
                    int depTrackId = depositTrackDao.insert(depositTrackDto);

                    //Ent Payment update
                    entPayDao.updateForPayRefId(paymentDto.getPayRefNbr(), paymentId, PAID_STATUS);


                    //Insert the daily deposit table
                    dailyDepositDto.setUserId(userId);
                    dailyDepositDto.setOpenDt(dateNow);
                    dailyDepositDto.setLastUpdTs(datenow1);
                    dailyDepositDto.setFinancialTrans(paymentId);
                    dailyDepositDto.setPayType(appType);
                    dailyDepositDto.setReconsileF("Y");
                    dailyDepositCal(dailyDepositDto, userId);

                    // Bond payment: the bond for canId is first copied into a new history row,
                    // numbered from ExecuteBondHistorySEQ, and only then changed. The history
                    // insert comes before the bond is changed, so that row holds the bond as it
                    // stood before this payment.
                    if (appType == "IFTA-Bond")
                    {
                        IfBondDto bondDto = bondDao.getBondDetails(Int32.Parse(canId), 0);
                        Int32 bondSeqNo = Convert.ToInt32(odowServiceLocator.getIfBondService().ExecuteBondHistorySEQ());
                        bondHisDto = odowServiceLocator.getIfBondService().getBondHistoryDto(bondDto);
                        bondHisDto.BondUID = bondSeqNo;
                        bondHisDto.CreateTs = DateTime.Now;

                        odowServiceLocator.getIfBondService().insertBondHistoryDetails(bondHisDto);
                        // The tendered amount is added to the cash bond; a cash bond of 1000 plus
                        // a payment of 250 becomes 1250, with the posted date set to now.
                        bondDto.setCashBondAmount(bondDto.getCashBondAmount() + Convert.ToDecimal(totalpayment));
                        bondDto.setCashBondPostedDate(dateNow);

                        // The status is set to POSTED only if it is not already POSTED, but the
                        // status date is refreshed either way.
                        if (bondDto.getBondStatus() != ODOWConstants.IfBondStatusCode.POSTED)
                        { bondDto.setBondStatus(ODOWConstants.IfBondStatusCode.POSTED); }

                        bondDto.setBondStatusDate(dateNow);
                        bondDto.setLastupdTs(datenow1);
                        bondDto.setLastupdUserId(userId);
                        bondDao.updateBondDetails(bondDto);
                    }
                    // Prepayment and enterprise deposits each prepare one balance dto, inserted
                    // once after the branches. appType is compared by exact, case-sensitive
                    // equality, so any other value skips the balance handling entirely.
                    if (appType == "IFTA-Prepayment" || appType == "Enterprise" || appType == "IRP-Prepayment")
                    {
                        // An existing IFTA row, named by EscUid, is carried forward under a new
                        // uid, but with PreviousBal 0 and CurrentBal set to totalDue, so its old
                        // balance is replaced rather than added to; an old balance of 300 and
                        // totalDue 500 give 0 and 500. The amount is totalDue, not the amount
                        // tendered.
                        if (appType == "IFTA-Prepayment")
                        {
                            if (EscUid != "0")
                            {
                                escBalNew = entClientBalDao.getEntClientBal(Convert.ToInt32(EscUid));
                                escBalNew.setUid(entClientBalDao.getNewClientBalanceUId());
                                escBalNew.setPreviousBal(0);
                                escBalNew.CurrentBal = Convert.ToDouble(totalDue);
                                escBalNew.setLastUpdUserId(userId);
                                escBalNew.setLastUpdTs(DateTime.Now);
                            }
                            else
                            {
                                // EscUid "0" means no row exists yet, so a new IFTA balance row
                                // for canId is built starting at totalDue.
                                escBalNew = new EntClientBalDto();
                                escBalNew.setClientAccountNbr(int.Parse(canId));
                                escBalNew.setPreviousBal(0);
                                escBalNew.CurrentBal = Convert.ToDouble(totalDue);
                                escBalNew.setUid(entClientBalDao.getNewClientBalanceUId());
                                escBalNew.setApplicationType(ODOWConstants.AppTypeCode.IFTA);
                                escBalNew.setLastUpdTs(DateTime.Now);
                                escBalNew.setLastUpdUserId(userId);
                            }
                        }
                        if (appType == "Enterprise")
                        {
                            // The enterprise deposit is added to the account's escrow balance; 200
                            // existing plus totalDue 50 gives PreviousBal 200 and CurrentBal 250.
                            escBalNew = entClientBalDao.getEntClientBalForAppType(Convert.ToInt32(canId), ODOWConstants.AppTypeCode.ESCROW);
                            if (escBalNew != null)
                            {
                                escBalNew.setUid(entClientBalDao.getNewClientBalanceUId());
                                escBalNew.setPreviousBal(escBalNew.getCurrentBal());
                                escBalNew.CurrentBal = escBalNew.getCurrentBal() + Convert.ToDouble(totalDue);
                                escBalNew.setLastUpdUserId(userId);
                                escBalNew.setLastUpdTs(DateTime.Now);
                            }
                            else
                            {
                                // With no escrow row, the new dto starts from its default
                                // CurrentBal and adds totalDue, and is typed ESCROW.
                                escBalNew = new EntClientBalDto();
                                escBalNew.setClientAccountNbr(Convert.ToInt32(canId));
                                escBalNew.setPreviousBal(escBalNew.getCurrentBal());
                                escBalNew.CurrentBal = escBalNew.getCurrentBal() + Convert.ToDouble(totalDue);
                                escBalNew.setUid(entClientBalDao.getNewClientBalanceUId());
                                escBalNew.setApplicationType(ODOWConstants.AppTypeCode.ESCROW);
                                escBalNew.setLastUpdTs(DateTime.Now);
                                escBalNew.setLastUpdUserId(userId);
                            }

                            // The ESCDEP track row is inserted before the balance row, but the uid
                            // assigned above already ties it to that row through ClientBalUid;
                            // both commit together with the scope.
                            depositTrackDto = new DepositTrackDto();
                            depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                            depositTrackDto.setFinancialTrans(paymentId);
                            depositTrackDto.setOverPayM(0);
                            depositTrackDto.setDepositM(totalDue);
                            depositTrackDto.setAdjOverPayM(0);
                            depositTrackDto.setAdjDepositM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjWireTfrM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjCreditCardM(0);
                            depositTrackDto.setActionInd(DOCTRACK_ACTION_ESCDEPOSIT);
                            depositTrackDto.setClientBalUid(escBalNew.getUid());
                            depositTrackDto.setTransType(ODOWConstants.EscrowTransType.CREDIT);
                            depositTrackDto.setLastUpdTs(datenow1);
                            depositTrackDto.setLastUpdUserId(userId);
                            depositTrackDao.insert(depositTrackDto);
                        }

                        if (appType == "IRP-Prepayment")
                        {
                            // Unlike the IFTA prepayment, an existing IRP row keeps its balance
                            // and totalDue is added; 120 plus 80 gives PreviousBal 120 and
                            // CurrentBal 200.
                            if (EscUid != "0")
                            {
                                escBalNew = entClientBalDao.getEntClientBal(Convert.ToInt32(EscUid));
                                escBalNew.setUid(entClientBalDao.getNewClientBalanceUId());
                                escBalNew.setPreviousBal(escBalNew.getCurrentBal());
                                escBalNew.CurrentBal = escBalNew.getCurrentBal() + Convert.ToDouble(totalDue);
                                escBalNew.setLastUpdUserId(userId);
                                escBalNew.setLastUpdTs(DateTime.Now);
                            }
                            else
                            {

                                escBalNew = new EntClientBalDto();
                                escBalNew.setClientAccountNbr(Convert.ToInt32(canId));
                                escBalNew.setPreviousBal(escBalNew.getCurrentBal());
                                escBalNew.CurrentBal = escBalNew.getCurrentBal() + Convert.ToDouble(totalDue);
                                escBalNew.setUid(entClientBalDao.getNewClientBalanceUId());
                                escBalNew.setApplicationType(ODOWConstants.AppTypeCode.IRP);
                                escBalNew.setLastUpdTs(DateTime.Now);
                                escBalNew.setLastUpdUserId(userId);
                            }
                        }
                        // One insert serves whichever of the three branches ran; because appType
                        // matched one of them, escBalNew has been set.
                        entClientBalDao.insert(escBalNew);

                        // For IFTA and enterprise the row is read back by account and type before
                        // its uid goes into the session; for IRP the dto just inserted is used as
                        // it is.
                        if (appType == "IFTA-Prepayment")
                        {
                            escBalNew = entClientBalDao.getEntClientBalForAppType(Convert.ToInt32(canId), ODOWConstants.AppTypeCode.IFTA);
                        }
                        if (appType == "Enterprise")
                        {
                            escBalNew = entClientBalDao.getEntClientBalForAppType(Convert.ToInt32(canId), ODOWConstants.AppTypeCode.ESCROW);
                        }
                        // Stores the balance uid as the session value "UId". HttpContext.Current
                        // is null outside an HTTP request, so calling this branch from a non-web
                        // context throws and rolls back the collection.
                        HttpContext.Current.Session.Add("UId", escBalNew.getUid().ToString());

                    }

                    // "S" is returned only when every step, including the session write, has
                    // succeeded.
                    paymentCollResponseDto.setPaymentStatus("S");
                    paymentCollResponseDto.setMessage("Payment Collection successfully completed.");

                    tran.Complete();
                }
            }
            catch (Exception e)
            {
                // Rethrown as a BusinessException, so these response fields never reach the caller
                // and the scope rolls back.
                paymentCollResponseDto.setPaymentStatus("E");
                paymentCollResponseDto.setMessage("Error occured at the end of payment collection insertion.");
                logger.fatal("Exception occured at PaymentServiceImpl.doEscrowDepositCollection()" + "-Data[" + StringUtil.InvokeMethods(paymentDto) + "," + StringUtil.InvokeMethods(dailyDepositDto)
                                                                            + "," + StringUtil.GiveStringOfParas(data) + "]" + e.Message, e);

                throw new BusinessException("Exception occured at PaymentServiceImpl.doEscrowDepositCollection() : " + e.Message, e);
            }

            logger.debug("Ending PaymentServiceImpl.doEscrowDepositCollection()");
            return paymentCollResponseDto;
        }
        #endregion doEscrowDepositCollection

        /**
         * Method to get the next value of the payRefId
         * */
        #region nextSqeNmbr_PAYREF

        public int getNewPayRefId()
        {
            // Returns the next pay reference number from the payment DAO; it takes part in no
            // transaction scope of its own.
            logger.debug("Entering in  PaymentServiceImpl.getNewPayRefId()");

            int i = 0;
            try
            {
                i = paymentDao.getNewPayRefId();

            }
            catch (Exception de)
            {
                logger.fatal("Exception in fetching PaymentServiceImpl.getNewPayRefId() from database." + de.Message, de);
                // Wraps the data-layer error in a BusinessException; the message text is fixed and
                // does not depend on the caller.
                throw new BusinessException("Exception occured at PaymentServiceImpl.getNewPayRefId() while updating SupplementFee : " + de.Message, de);
            }

            logger.debug("Ending PaymentServiceImpl.getNewPayRefId()");
            return i;
        }
        #endregion nextSqeNmbr_PAYREF

        /**
         * Method to perform the daily deposit
         * */
        #region dailyDepositCal
        public void dailyDepositCal(DailyDepositDto dailyDepositDto, String userId)
        {
            // Adds a deposit to the stored daily deposit and saves it. The three collection
            // methods call it while their transaction scope is open.
            logger.debug("Entering in  PaymentServiceImpl.dailyDepositCal()");
            Dictionary<String, Object> data = new Dictionary<string, object>();
            // userId only appears in the log; the lookup below uses the user id already set on the
            // dto.
            data.Add("userId", userId);

            DailyDepositDao dailyDepositDao = odowDaoFactory.getDailyDepositDao();
            DateTime datenow1 = new DateTime();
            datenow1 = DateTime.Now;
            try
            {
                // Looks up the stored deposit for the dto's user at the current time; when one
                // exists, its amount is added to the dto's, so a stored 400 and a new 150 write
                // 550. The caller's dto is changed in place.
                DailyDepositDto ddDto = dailyDepositDao.getDailyDeposit(dailyDepositDto.getUserId(), datenow1);
                if (ddDto != null)
                {

                    dailyDepositDto.setAmount(dailyDepositDto.getAmount() + ddDto.getAmount());
                    dailyDepositDao.insertOrUpdateDailyDeposit(dailyDepositDto);
                }
                else
                    dailyDepositDao.insertOrUpdateDailyDeposit(dailyDepositDto);

            }
            catch (Exception de)
            {
                logger.fatal("Exception occured at PaymentServiceImpl.dailyDepositCal()" + "-Data[" + StringUtil.InvokeMethods(dailyDepositDto)
                                                                            + "," + StringUtil.GiveStringOfParas(data) + "]" + de.Message, de);

                throw new BusinessException("Exception occured at PaymentServiceImpl.dailyDepositCal() : " + de.Message, de);
            }

            logger.debug("Ending PaymentServiceImpl.dailyDepositCal()");
        }
        #endregion dailyDepositCal


        /*
         * This method will returns the deatils of the invoice number
         * */
        #region fetchInvDetailsForInvoice
        public EntPaymentDto fetchInvDetailsForInvoice(int invoiceNbr)
        {
            // Returns what searchLatestPaymentDetail gives for the invoice number, or throws a
            // BusinessException on a data-layer failure.
            logger.debug("Entering in  PaymentServiceImpl.fetchInvDetailsForInvoice()");

            Dictionary<String, Object> data = new Dictionary<string, object>();
            data.Add("invoiceNbr", invoiceNbr);

            EntPaymentDto entPaymentDto = null;
            try
            {
                entPaymentDto = entPayDao.searchLatestPaymentDetail(invoiceNbr);
            }
            catch (Exception de)
            {
                logger.fatal("Exception in fetching PaymentServiceImpl."
                    + "fetchInvDetailsForInvoice() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + de.Message, de);
                throw new BusinessException("Exception at PaymentServiceImlp."
                    + "fetchInvDetailsForInvoice()  : " + de.Message, de);
            }

            logger.debug("Ending PaymentServiceImpl.fetchInvDetailsForInvoice()");
            return entPaymentDto;
        }
        #endregion fetchInvDetailsForInvoice

        #region searchPaymentDetail
        /// <summary>
        /// Returns every enterprise payment row for an invoice number as the DAO gives it, wrapping
        /// failures in a BusinessException.
        /// </summary>
        public List<EntPaymentDto> searchPaymentDetail(int invoiceNbr)
        {
            logger.debug("Entering in  PaymentServiceImpl.searchPaymentDetail()");

            Dictionary<String, Object> data = new Dictionary<string, object>();
            data.Add("invoiceNbr", invoiceNbr);

            List<EntPaymentDto> entPaymentDtoLst = null;
            try
            {
                entPaymentDtoLst = entPayDao.searchPaymentDetail(invoiceNbr);
            }
            catch (Exception de)
            {
                logger.fatal("Exception in fetching PaymentServiceImpl."
                    + "searchPaymentDetail()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + de.Message, de);
                throw new BusinessException("Exception at PaymentServiceImlp."
                    + "searchPaymentDetail()  : " + de.Message, de);
            }

            logger.debug("Ending PaymentServiceImpl.searchPaymentDetail()");
            return entPaymentDtoLst;
        }
        #endregion searchPaymentDetail

        /// <summary>
        /// Inserts an enterprise payment row directly, outside any transaction scope opened here.
        /// </summary>
        public void insert(EntPaymentDto entPaymentDto)
        {
            logger.debug("Entering in  PaymentServiceImpl.insert()");

            try
            {
                entPayDao.insert(entPaymentDto);
            }
            catch (Exception de)
            {
                logger.fatal("Exception occured at PaymentServiceImpl.insert()" + "-Data[" + StringUtil.InvokeMethods(entPaymentDto)
                                                                            + "]" + de.Message, de);

                throw new BusinessException("Exception at PaymentServiceImlp.insert()  : " + de.Message, de);
            }

            logger.debug("Ending PaymentServiceImpl.insert()");
        }

        /**
        * Method to search the payment based on the financeial trans id
        * */
        #region getPayment
        public PaymentDto getPayment(int i)
        {
            // Returns the payment for a financial transaction id.
            logger.debug("Entering in  PaymentServiceImpl.getPayment()");

            Dictionary<String, Object> data = new Dictionary<string, object>();
            data.Add("i", i);

            PaymentDto paymentDTO = null;
            try
            {
                paymentDTO = paymentDao.getPayment(i);

            }
            catch (Exception de)
            {
                logger.fatal("Exception in fetching PaymentServiceImpl."
                    + "getPayment() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + de.Message, de);
                // Rethrows the original exception instead of wrapping it in a BusinessException,
                // so callers see the data layer's exception type.
                throw de;
            }

            logger.debug("Ending PaymentServiceImpl.getPayment()");
            return paymentDTO;
        }
        /// <summary>
        /// Passes the list of enterprise payment arrays straight to the DAO and returns its payment
        /// list.
        /// </summary>
        public List<PaymentDto> getPaymentForInvoice(List<EntPaymentDto[]> entPaymentDtosForInvoice)
        {
            logger.debug("Entering in  PaymentServiceImpl.getPaymentForInvoice()");

            List<PaymentDto> paymentDtos = null;
            try
            {
                paymentDtos = paymentDao.getPaymentForInvoice(entPaymentDtosForInvoice);

            }
            catch (Exception de)
            {
                logger.fatal("Exception in fetching PaymentServiceImpl."
                    + "getPaymentForInvoice()-Data[" + StringUtil.InvokeMethods(entPaymentDtosForInvoice) + "]" + de.Message, de);
                throw new BusinessException("Exception at PaymentServiceImlp."
                    + "getPaymentForInvoice(List<EntPaymentDto[]> entPaymentDtosForInvoice)  : " + de.Message, de);
            }

            logger.debug("Ending PaymentServiceImpl.getPaymentForInvoice()");
            return paymentDtos;
        }
        #endregion getPayment

        /// <summary>
        /// Uses a DAO of its own from the factory, and getEntBalForAppType rather than the
        /// getEntClientBalForAppType used by the collection methods.
        /// </summary>
        public EntClientBalDto getEntBalForAppType(int Accno, String appType)
        {
            logger.debug("Entering in  PaymentServiceImpl.getEntBalForAppType()");

            Dictionary<String, Object> data = new Dictionary<string, object>();
            data.Add("Accno", Accno);
            data.Add("appType", appType);

            EntClientBalDao entClientBalDao = odowDaoFactory.getEntClientBalDao();

            // The empty dto is replaced by the DAO's result, so the method returns whatever the
            // DAO returns for the account and type.
            EntClientBalDto entClientBalDto = new EntClientBalDto();

            try
            {
                entClientBalDto = entClientBalDao.getEntBalForAppType(Accno, appType);
            }
            catch (Exception de)
            {
                logger.fatal("Exception in fetching PaymentServiceImpl."
                    + "getEntBalForAppType() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + de.Message, de);
                throw new BusinessException("Exception at PaymentServiceImlp."
                    + "getEntBalForAppType(int can, String appType): " + de.Message, de);
            }

            logger.debug("Ending PaymentServiceImpl.getEntBalForAppType()");
            return entClientBalDto;
        }
        /*
     * Method to convert a {date} to Julian number
     * */
        double DateToJulian(int y, int m, int d)
        {
            // Integer date formula in which (m - 14) / 12 is -1 for January and February and 0
            // otherwise, since C# integer division truncates toward zero. For 2000-01-01 the terms
            // are 2483334 + 336 - 51 + 1 - 32075 = 2451545.
            int full_date = 1461 * (y + 4800 + (m - 14) / 12) / 4 + 367 * (m - 2 - 12 * ((m - 14) / 12)) / 12
                - 3 * ((y + 4900 + (m - 14) / 12) / 100) / 4 + d - 32075;
            // Subtracting .5 moves the result from noon to the preceding midnight, so 2000-01-01
            // returns 2451544.5.
            return full_date - .5;
        }

        #region searchPaymentDetailsByPayRefId
        /// <summary>
        /// Returns the enterprise payment rows for a pay reference, using a DAO taken from the
        /// factory on each call; unlike the other lookups it writes no entry or exit debug log.
        /// </summary>
        public EntPaymentDto[] searchPaymentDetailsByPayRefId(int payRefId)
        {
            Dictionary<String, Object> data = new Dictionary<string, object>();
            data.Add("payRefId", payRefId);

            EntPaymentDto[] entPaymentDto = null;
            try
            {
                entPaymentDto = odowDaoFactory.getEntPaymentDao().searchPaymentDetailsByPayRefId(payRefId);
            }
            catch (Exception de)
            {
                logger.fatal("Exception in PaymentServiceImpl.searchPaymentDetailsByPayRefId()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + de.Message, de);
                throw new BusinessException("Exception in PaymentService.searchPaymentDetailsByPayRefId() method : " + de.Message, de);
            }
            return entPaymentDto;
        }
        #endregion searchPaymentDetailsByPayRefId



        /*
          * Method to do the payments for the ODOW
          * 
          * */
        #region doODOWPaymentCollection
        public PaymentCollectionResponseDto doODOWPaymentCollection(PaymentDto paymentDto, DailyDepositDto dailyDepositDto,
                                                               List<PayCollForm> paymentDetails, List<Int32> invoiceArray, String canId,
                                                               bool isRefund, String userId, String appType, Decimal totalDue, Decimal prepayAmt, Decimal netDue, int provCan)
        {

            // Follows the same pattern as doPaymentCollection, except that the amount due is
            // netDue, invoices can be settled one by one, the escrow type is PERMIT_ESCROW and any
            // excess always becomes a refund.
            logger.debug("Entering in  PaymentServiceImpl.doODOWPaymentCollection()");
            Dictionary<String, Object> data = new Dictionary<string, object>();
            data.Add("invoiceArray", invoiceArray);
            data.Add("canId", canId);
            data.Add("isRefund", isRefund);
            data.Add("userId", userId);
            data.Add("appType", appType);
            data.Add("totalDue", totalDue);
            data.Add("prepayAmt", prepayAmt);
            data.Add("netDue", netDue);
            data.Add("provCan", provCan);
            System.Transactions.TransactionOptions transactionOp = new System.Transactions.TransactionOptions();
            transactionOp.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOp.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            AppErrors appErrors = new AppErrors();
            EntClientBalDto escBalNew;
            int paymentId = 0;
            PaymentCollectionResponseDto paymentCollResponseDto = new PaymentCollectionResponseDto();
            try
            {
                DateTime dateNow = DateTime.Now;
                DateTime datenow1 = DateTime.Now;

                // The total is rounded to two decimals with Math.Round's default midpoint-to-even
                // rule, so 10.005 becomes 10.00 and 10.015 becomes 10.02.
                Decimal totalpayment = Math.Round(paymentDto.getPayCashM() + paymentDto.getPayCheckM()
                    + paymentDto.getPayCreditCardM() + paymentDto.getPayWireTfrM()
                    + paymentDto.getPayEscrowM(), 2);


                Decimal creditAmount = 0;
                // The excess is measured against netDue; 250 tendered against a netDue of 200
                // gives creditAmount 50. There is no underpayment path: a short payment is
                // recorded and marked paid with creditAmount 0.
                if (totalpayment >= netDue)
                {
                    creditAmount = totalpayment - netDue;
                }

                using (System.Transactions.TransactionScope tran = new System.Transactions.TransactionScope(
                    System.Transactions.TransactionScopeOption.Required, transactionOp))
                {
                    /*
                     * Insert the payment record for the paying user
                     * */
                    paymentDto.setFinancialTrans(paymentDao.getNewFinancialTransId());
                    paymentDto.setUserid(userId);
                    paymentDto.setOpenTs(datenow1);
                    paymentDto.setLastUpdTs(datenow1);
                    paymentDto.setLastUpdUserId(userId);
                    paymentId = paymentDto.getFinancialTrans();
                    paymentDao.insertPayment(paymentDto);
                    paymentDto.setFinancialTrans(paymentId);
                    paymentCollResponseDto.setFinancialTransId(paymentId);

                    for (int i = 0; paymentDetails != null && i < paymentDetails.Count; i++)
                    {
                        PayCollForm payCollForm = paymentDetails[i];
                        if (payCollForm.Amount > 0 && payCollForm.ElecDelType.Trim().Equals("CQ"))
                        {
                            //Insert to the check table
                            CheckDto checkDto = new CheckDto();
                            checkDto.setFinancialTransId(paymentId);
                            checkDto.setCheckSeqNbr(0);
                            checkDto.setCheckM(float.Parse(payCollForm.Amount.ToString()));
                            checkDto.setCarrierAcctNo(Int32.Parse(canId));
                            checkDto.setCheckNbr(payCollForm.No.ToString());
                            checkDto.setCheckDt(paymentDto.getPayReceiptDt());
                            checkDto.setLastUpdTs(datenow1);
                            checkDto.setLastUpdUserId(userId);

                            checkDao.insertCheck(checkDto);
                        }
                    }

                    /**
                     * Deposit track insert for track
                     * */
                    DepositTrackDto depositTrackDto = new DepositTrackDto();
                    depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                    depositTrackDto.setFinancialTrans(paymentId);
                    depositTrackDto.setOverPayM(creditAmount);
                    depositTrackDto.setDepositM(totalpayment);
                    depositTrackDto.setAdjOverPayM(0);
                    depositTrackDto.setAdjDepositM(0);
                    depositTrackDto.setAdjCashM(0);
                    depositTrackDto.setAdjWireTfrM(0);
                    depositTrackDto.setAdjCashM(0);
                    depositTrackDto.setAdjCreditCardM(0);
                    depositTrackDto.setActionInd(DOC_TRACK_ACTION_TRACK);
                    depositTrackDto.setLastUpdTs(datenow1);
                    depositTrackDto.setLastUpdUserId(userId);
                    int depTrackId = depositTrackDao.insert(depositTrackDto);

                    List<EntPaymentDto> entPaymentDtoLst = new List<EntPaymentDto>();

                    // With an invoice list, the latest enterprise payment of each invoice is
                    // looked up and each is updated by its own invoice number; an empty list
                    // updates nothing, and a null lookup result throws and rolls back the
                    // collection.
                    if (invoiceArray != null)
                    {
                        for (int i = 0; i < invoiceArray.Count; i++)
                        {
                            entPaymentDtoLst.Add(entPayDao.searchLatestPaymentDetail(invoiceArray[i]));
                        }

                        for (int i = 0; entPaymentDtoLst != null && i < entPaymentDtoLst.Count; i++)
                        {
                            int invoiceNo = entPaymentDtoLst[i].getInvoiceNo();
                            entPayDao.updateForPayRefIdODOW(paymentDto.getPayRefNbr(), paymentId, PAID_STATUS, invoiceNo);
                        }
                    }
                    else
                    {
                        // Without an invoice list, every enterprise payment for the pay reference
                        // is marked PAID_STATUS in a single call.
                        entPayDao.updateForPayRefId(paymentDto.getPayRefNbr(), paymentId, PAID_STATUS);
                    }
                    
                    //Get the values for escrow balance entity
                    escBalNew = entClientBalDao.getEntClientBalForAppType(Int32.Parse(canId),
                                                                            ODOWConstants.AppTypeCode.PERMIT_ESCROW);

                    //Insert the daily deposit table
                    dailyDepositDto.setUserId(userId);
                    dailyDepositDto.setOpenDt(dateNow);
                    dailyDepositDto.setLastUpdTs(datenow1);
                    dailyDepositDto.setFinancialTrans(paymentId);
                    dailyDepositDto.setPayType(appType);
                    dailyDepositDto.setReconsileF("Y");
                    dailyDepositCal(dailyDepositDto, userId);

                    //Over payment cases:
                    if (totalpayment > netDue)
                    {
                        PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(Convert.ToInt32(canId));
                        if (escBalNew == null)
                            escBalNew = new EntClientBalDto();

                        // Taking the values for no of refund in the refund table
                        {
                            McsRefundTransDto mcsRefundTransDto = new McsRefundTransDto();
                            mcsRefundTransDto.RefundTrans = refundTransDao.getNewRefundTransId();
                            mcsRefundTransDto.FinancialTrans = paymentId;
                            // The excess is set through setRefundM rather than the RefundMCad
                            // property used in doPaymentCollection.
                            mcsRefundTransDto.setRefundM(creditAmount);
                            mcsRefundTransDto.RefundAppvUserid = "";
                            mcsRefundTransDto.WarrantNbr = "";
                            mcsRefundTransDto.RefundTypeInd = ODOWConstants.AppTypeCode.ODOW;
                            // Up to 10 is DENIED and anything above is PENDING, since both
                            // remaining branches read the PENDING code; 10 gives DENIED, while 50
                            // and 2000 both give PENDING.
                            if (creditAmount <= 10)
                            {
                                CodeTableDto code = GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "DENIED");
                                mcsRefundTransDto.RefundStatusInd = code.getTableCode();
                            }
                            else if (creditAmount > 10 && creditAmount < 1000)
                            {
                                CodeTableDto code = GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "PENDING");
                                mcsRefundTransDto.RefundStatusInd = code.getTableCode();
                            }
                            else
                            {
                                CodeTableDto code = GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "PENDING");
                                mcsRefundTransDto.RefundStatusInd = code.getTableCode();
                            }
                            mcsRefundTransDto.RefundStatusDt = DateTime.Now;
                            mcsRefundTransDto.CreateTs = datenow1;
                            mcsRefundTransDto.CreateUserid = userId;
                            mcsRefundTransDto.LastUpdTs = datenow1;
                            mcsRefundTransDto.LastUpdUserid = userId;
                            refundTransDao.insertRefund(mcsRefundTransDto);

                            /**
                             * Deposit track insert for track
                             * */
                            depositTrackDto.setAudTrans(depositTrackDao.getNewDepositTrackUId());
                            depositTrackDto.setFinancialTrans(paymentId);
                            depositTrackDto.setDepositM(creditAmount);
                            depositTrackDto.setAdjOverPayM(0);
                            depositTrackDto.setAdjDepositM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjWireTfrM(0);
                            depositTrackDto.setAdjCashM(0);
                            depositTrackDto.setAdjCreditCardM(0);
                            depositTrackDto.setActionInd(DOC_TRACK_ACTION_REFUND);
                            depositTrackDto.setLastUpdTs(datenow1);
                            depositTrackDto.setLastUpdUserId(userId);
                            depTrackId = depositTrackDao.insert(depositTrackDto);
                            depositTrackDto.setAudTrans(depTrackId);
                        }
                    }



                    paymentCollResponseDto.setPaymentStatus("S");
                    paymentCollResponseDto.setMessage("Payment Collection successfully completed.");

                    tran.Complete();
                }
            }
            catch (Exception e)
            {
                paymentCollResponseDto.setPaymentStatus("E");
                paymentCollResponseDto.setMessage("Error occured at the end of payment collection insertion.");
                // Unlike the other collection methods, this log also prints the payment lines.
                logger.fatal("Exception occured at ODPaymentServiceImpl.doODOWPaymentCollection()" + "-Data[" + StringUtil.InvokeMethods(paymentDto) + "," + StringUtil.InvokeMethods(dailyDepositDto)
                                                                            + "," + StringUtil.InvokeMethods(paymentDetails) + "," + StringUtil.GiveStringOfParas(data) + "]" + e.Message, e);

                throw new BusinessException("Exception occured at PaymentServiceImpl.doODOWPaymentCollection() : " + e.Message, e);
            }

            logger.debug("Ending PaymentServiceImpl.doODOWPaymentCollection()");
            return paymentCollResponseDto;
        }
        #endregion doODOWPaymentCollection

        /// <summary>
        /// Gets the checks details for monthly payment odow.
        /// </summary>
        /// <param name="accountno">The accountno.</param>
        /// <returns></returns>
        #region getCheckDetailForMonthlyPaymentOdow
        public CheckDto[] getCheckDetailForMonthlyPaymentOdow(int accountno)
        {
            // Returns the check rows the DAO finds for an account number.
            logger.debug("Entering in  IfPaymentServiceImpl.getCheckDetailForMonthlyPaymentOdow()");

            Dictionary<String, Object> data = new Dictionary<string, object>();
            data.Add("accountno", accountno);

            CheckDto[] checkDtoArry = null;
            try
            {
                checkDtoArry = checkDao.getCheckDetailForMonthlyPaymentOdow(accountno);

            }
            catch (Exception de)
            {
                logger.fatal("Exception in fetching IfPaymentServiceImpl()."
                    + "getCheckDetailForMonthlyPaymentOdow() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + de.Message, de);
                // The original exception is rethrown unwrapped, as in getPayment.
                throw de;
            }

            logger.debug("Ending IfPaymentServiceImpl.getCheckDetailForMonthlyPaymentOdow()");
            return checkDtoArry;
        }
        #endregion getCheckDetailForMonthlyPaymentOdow

        /// <summary>
        /// Gets the check detail for inquiry.
        /// </summary>
        /// <param name="finacialTrId">The finacial tr id.</param>
        /// <returns></returns>
        #region getCheckDetailForInquiry
        public CheckDto[] getCheckDetailForInquiry(int finacialTrId)
        {
            // Returns the check rows attached to one financial transaction id.
            logger.debug("Entering in  IfPaymentServiceImpl.getCheckDetailForInquiry()");

            Dictionary<String, Object> data = new Dictionary<string, object>();
            data.Add("finacialTrId", finacialTrId);

            CheckDto[] checkDtoArry = null;
            try
            {
                checkDtoArry = checkDao.getCheckDetailForInquiry(finacialTrId);

            }
            catch (Exception de)
            {
                logger.fatal("Exception in fetching IfPaymentServiceImpl()."
                    + "getCheckDetailForInquiry() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + de.Message, de);
                throw de;
            }

            logger.debug("Ending IfPaymentServiceImpl.getCheckDetailForInquiry()");
            return checkDtoArry;
        }
        #endregion getCheckDetailForInquiry

        #region getPreviousCreditAmt
        /// <summary>
        /// Returns the account's PERMIT_ESCROW current balance as a decimal, or 0 when the account
        /// has no such row; a stored 75.5 returns 75.5.
        /// </summary>
        public Decimal getPreviousCreditAmt(int can)
        {
            logger.debug("Entering in  IfPaymentServiceImpl.getPreviousCreditAmt()");

            Dictionary<String, Object> data = new Dictionary<string, object>();
            data.Add("can", can);


            Decimal previousCreditAmt = 0;
            EntClientBalDto entClientBalDto = null;
            try
            {
                entClientBalDto = entClientBalDao.getEntClientBalForAppType(can, ODOWConstants.AppTypeCode.PERMIT_ESCROW);

                if (entClientBalDto != null)
                    previousCreditAmt = Convert.ToDecimal(entClientBalDto.getCurrentBal());

            }
            catch (Exception de)
            {
                logger.fatal("Exception in fetching IfPaymentServiceImpl()."
                    + "getPreviousCreditAmt() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + de.Message, de);
                throw new BusinessException("Exception while fetching IfPaymentServiceImpl.getPreviousCreditAmt() from database." + de.Message, de);
            }

            logger.debug("Ending IfPaymentServiceImpl.getPreviousCreditAmt()");
            return previousCreditAmt;
        }
        #endregion

        #region fetchPostPaymentSearchDtos
        /// <summary>
        /// Passes the four permit keys to a payment DAO taken fresh from the factory and returns
        /// its list.
        /// </summary>
        public List<PostPaymentSearchDto> fetchPostPaymentSearchDtos(int PermitAccountNo, string PermitCode,
         int PermitNo, int PermitYear)
        {
            logger.debug("Entering in ODPaymentServiceImpl.fetchPostPaymentSearchDtos()");

            Dictionary<String, Object> data = new Dictionary<string, object>();
            data.Add("PermitAccountNo", PermitAccountNo);
            data.Add("PermitCode", PermitCode);
            data.Add("PermitNo", PermitNo);
            data.Add("PermitYear", PermitYear);


            // The empty list is replaced by the DAO's result; on failure the original exception is
            // rethrown unwrapped.
            List<PostPaymentSearchDto> entPaymentDtoList = new List<PostPaymentSearchDto>();
            try
            {
                entPaymentDtoList = odowDaoFactory.getPaymentDao().fetchPostPaymentSearchDtos(PermitAccountNo, PermitCode, PermitNo, PermitYear);
            }
            catch (Exception de)
            {
                logger.fatal("Exception in fetching ODPaymentServiceImpl()."
                    + "fetchPostPaymentSearchDtos() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + de.Message, de);
                throw de;
            }

            logger.debug("Ending ODPaymentServiceImpl.fetchPostPaymentSearchDtos()");
            return entPaymentDtoList;
        }
        #endregion fetchPostPaymentSearchDtos

        #region report Methods IFTA
        private void setRowDailyDetailReport(DataTable dtInvoice, DataTable dtPayment, ref int reportIndex, ref int rowIndex, String prvclerkid,
            Decimal? TotalPrePayAmount, Decimal? TotalInvoiceAmount, Decimal? TotalRefundToCarrier, Decimal? TotalRefundToEscrow, Decimal? TotalEscrowUsed, Decimal? TotalAdminFees,
            Decimal? TotalDepositeAmt, Decimal? TotalCashAmount, Decimal? TotalCheckAmount, Decimal? TotalWireAmount, Decimal? TotalCreditCardAmount)

        {

        }
        #endregion

        //Methods Converted for ODOW
        #region OdowMethods
        /// <summary>
        /// Method: Check document status
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public List<String> CheckDocumentStatus(SessionContext context)
        {
           // Collects the descriptions of the "Billing" documents, for the permit in the session
           // context, whose status is "O". The context's PermitCcYy and supplement number are cast
           // to int for the lookup.
           List<GenUtil.Dto.McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList = new List<GenUtil.Dto.McsDocumentRelCparsDto>();
            List<GenUtil.Dto.McsDocumentDto> mcsDocumentDtoList = new List<GenUtil.Dto.McsDocumentDto>();
            List<String> docDesc = new List<string>();
            try
            {
                String doc_ind = "Billing";
                mcsDocumentRelCparsDtoList = GenDataLayer.Dao.GenDaoFactory.getMcsDocumentRelCparsDao().getMcsDocumentRelCparsDtoList(context.PermitAccountNo, (int)context.PermitCcYy, context.PermitCd, context.PermitSupSeqNo, (int)context.getSupplementNbr(), 
                    context.PermitNo, context.PermitMm, doc_ind);

                for (int i = 0; i < mcsDocumentRelCparsDtoList.Count; i++)
                {
                    // Each related document is loaded by its number, and only status "O" counts; a
                    // document that cannot be found throws, which becomes a BusinessException.
                    if (GenDataLayer.Dao.GenDaoFactory.getMcsDocumentDao().getMcsDocumentDto(mcsDocumentRelCparsDtoList[i].DocNbr).DocStatInd == "O")
                    {
                        // The description comes from the OODOCTYP code table keyed by document
                        // type; a type with no code entry is left out of the list silently.
                        CodeTableDto code = GenServiceFactory.getCodeTableService().getCodeTableDesc("OODOCTYP", mcsDocumentRelCparsDtoList[i].DocType);
                        if (code != null)
                        {
                            // TableE is used only when the language preference is exactly "E"; any
                            // other value, null included, gives TableF.
                            if (context.UserLanguagePref == "E")
                            {
                                docDesc.Add(code.TableE);
                            }
                            else
                            {
                                docDesc.Add(code.TableF);
                            }
                        }
                    }
                }

            }
            catch (Exception de)
            {
                // This log line passes only the message, not the exception, so no stack trace is
                // logged; the exception is still wrapped and rethrown.
                logger.fatal("Exception in ODPaymentServiceImpl.CheckDocumentStatus() -Data[" + StringUtil.InvokeMethods(context) + de.Message);
                throw new BusinessException("Exception in ODPaymentServiceImpl.CheckDocumentStatus() : " + de.Message, de);
            }
            return docDesc;
        }
        #endregion OdowMethods
        #endregion Methods
    }
}
