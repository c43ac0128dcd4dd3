/*
 * Handles permit escrow deposits: it records a prepaid deposit with its invoice and payment,
 * finalizes the deposit after payment collection, reads escrow balances, and moves escrow money to
 * a refund or to another deposit type. Every write path opens a ReadCommitted TransactionScope
 * with a four-minute timeout. It calls Complete only after its last insert or update, so a failure
 * partway commits none of that path's rows. In this class a balance change is always written as a
 * new client balance row with a fresh uid, and the old current balance is carried over as the
 * previous balance. Every method logs its inputs on failure and rethrows the error wrapped in
 * BusinessException.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using GenUtil;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Util.OO;
using GenUtil.Util;
using PermitDataLayer.Dao;
using GenUtil.Dto.Enterprise;
using System.Web.UI.WebControls;
using System.Data;

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// Keeps no state of its own beyond the shared logger. Most methods take the user id from the
    /// ambient ODOWSettings.SessionContext, but the post-payment method uses the session context
    /// passed to it.
    /// </summary>
    public class EscrowDepositServiceImpl : EscrowDepositService
    {
        private static AppLogger logger = new AppLogger(typeof(EscrowDepositServiceImpl));

        /// <summary>
        /// Writes three rows in one transaction in a fixed order. The invoice goes first, then the
        /// payment and the escrow deposit. Both of those take the invoice number read back from
        /// entInvoiceDto after the invoice insert call, so moving the invoice insert later would
        /// give them whatever number the DTO held before.
        /// </summary>
        public void InsertEscrowDeposit(EscrowDepositDto escrowDepDto, PermitEntInvoiceDto entInvoiceDto, EntPaymentDto entPaymentDto)
        {
            logger.debug("Entering in  EscrowDepositServiceImpl.InsertEscrowDeposit()");
            try
            {
                SessionContext SC = ODOWSettings.SessionContext;
                TransactionOptions options = new TransactionOptions();
                options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                // Four minutes (0 h, 4 min, 0 s); if the scope runs longer, the transaction aborts
                // and its work is rolled back.
                options.Timeout = (new TimeSpan(0, 4, 0));
                using (TransactionScope scope1 = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    entInvoiceDto.LastUpdTs = DateTime.Now;
                    entInvoiceDto.LastUpdUserId = SC.getUserId();
                    odowServiceLocator.getEntInvoiceService().insertEntInvoice(entInvoiceDto);//EscrowDepositPrepayInvoice

                    //Enterprise and Irp Payment Entry
                    int payRefId = (PermitDataLayer.Dao.odowDaoFactory.getPaymentDao().getNewPayRefId());
                    // Links the payment to the invoice just inserted; the payment row itself is
                    // keyed by the freshly drawn pay reference id.
                    entPaymentDto.setInvoiceNo(entInvoiceDto.getInvoiceNo());
                    //This session variable is for futher use in postpayment processing of receipt printing
                    ODOWSettings.SessionContext.setInvoicenumber(entInvoiceDto.getInvoiceNo());
                    entPaymentDto.setPaymentId(payRefId);
                    entPaymentDto.LastUpdTs = DateTime.Now;
                    entPaymentDto.LastUpdUserId = SC.getUserId();
                    odowDaoFactory.getEntPayDao().insert(entPaymentDto);

                    escrowDepDto.setInvoiceNbr(entInvoiceDto.getInvoiceNo());
                    escrowDepDto.setCreateTs(DateTime.Now);
                    escrowDepDto.setLastUpdTs(DateTime.Now);
                    escrowDepDto.setLastUpdUserId(SC.getUserId());
                    odowDaoFactory.getEscrowDepositDao().InsertEscrowDeposit(escrowDepDto);


                    // Reached only when all three inserts succeed; an exception skips it, so
                    // disposing the scope rolls back the invoice, payment and escrow deposit
                    // together.
                    scope1.Complete();
                }
            }
            catch (Exception ap)
            {
                // Dumps all three DTOs through StringUtil.InvokeMethods so the log shows the input
                // state; the original exception becomes the inner exception of the
                // BusinessException.
                logger.fatal("Exception in fetching EscrowDepositServiceImpl.InsertEscrowDeposit() -Data[" + StringUtil.InvokeMethods(escrowDepDto) + "," + StringUtil.InvokeMethods(entInvoiceDto) + ",]" + StringUtil.InvokeMethods(entPaymentDto) + "]" + ap.Message, ap);
                throw new BusinessException("Exception at EscrowDepositServiceImpl.InsertEscrowDeposit()"
                       + "  : " + ap.Message, ap);
            }
            logger.debug("Ending EscrowDepositServiceImpl.InsertEscrowDeposit() ");

        }

        /// <summary>
        /// Looks up one balance row for the given can, application type and deposit type and
        /// returns whatever the DAO returns. The parameters dictionary exists only so the catch
        /// block can log the inputs.
        /// </summary>
        public EntClientBalDto getEntClientBalDto(int can, string appType, string depositType)
        {

            EntClientBalDto entClientBalDto = null;
            logger.debug("Entering in  EscrowDepositServiceImpl.getEntClientBalDto()");
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("can", can);
            parameters.Add("appType", appType);
            parameters.Add("depositType", depositType);
            try
            {
                entClientBalDto = odowDaoFactory.getEntClientBalDao().getEntClientBalDto(can, appType, depositType);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching EscrowDepositServiceImpl.getEntClientBalDto() -Data[" + StringUtil.GiveStringOfParas(parameters) + "]" + ex.Message, ex);
                throw new BusinessException("Exception at EscrowDepositServiceImpl.getEntClientBalDto()"
                       + "  : " + ex.Message, ex);
            }
            logger.debug("Ending EscrowDepositServiceImpl.getEntClientBalDto() ");
            return entClientBalDto;


        }

        /// <summary>
        /// Finalizes a prepaid escrow deposit after payment collection, all in one transaction. The
        /// deposit is set to status A with the escrow uid and the payment's financial transaction
        /// id, and the invoice is set to status P. The daily deposit for that financial transaction
        /// is flagged unreconciled. The user id and workstation come from irpSessionContext, not
        /// from the ambient session.
        /// </summary>
        public void doEscrowDepositPostPayment(PaymentCollectionResponseDto payCollResp,
                   SessionContext irpSessionContext, String invoiceNo, int prepayId, String Uid)
        {
            logger.debug("Entering EscrowDepositServiceImpl.doEscrowDepositPostPayment()");

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("invoiceNo", invoiceNo);
            parameters.Add("prepayId", prepayId);
            parameters.Add("Uid", Uid);

            DateTime LastUpdateTime = DateTime.Now;
            string LastUpdateUserId = irpSessionContext.getUserId();
            AppErrors noteMsg = new AppErrors();
            int ertxnno = 0;


            // This financial transaction id is written onto the escrow deposit and is also the key
            // used below to find the daily deposit row.
            ertxnno = payCollResp.getFinancialTransId();


            PermitEntInvoiceDto invDto = null;

            EscrowDepositDto escrowDto = null;

            try
            {
                // invoiceNo and Uid are strings converted with Convert.ToInt32, so a non-numeric
                // value throws FormatException, which the catch wraps. The invoice and escrow
                // deposit are both read before the transaction opens, so these reads are not part
                // of it.
                invDto = odowDaoFactory.getEntInvoiceDao().fetchInvDtls(Convert.ToInt32(invoiceNo));


                escrowDto = odowDaoFactory.getEscrowDepositDao().GetEscrowDepositDto(prepayId);

                TransactionOptions options = new TransactionOptions();
                options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                options.Timeout = (new TimeSpan(0, 4, 0));
                using (TransactionScope scope1 = new TransactionScope(TransactionScopeOption.Required, options))
                {

                    escrowDto.setPrepayStatus("A");//A-Active
                    escrowDto.setEscrowUid(Convert.ToInt32(Uid));
                    escrowDto.setFinancialTrans(ertxnno);
                    odowDaoFactory.getEscrowDepositDao().updateEscDep(escrowDto);


                    invDto.setInvoiceStatus("P");
                    invDto.setLastUpdTs(LastUpdateTime);
                    invDto.setLastUpdUserId(LastUpdateUserId);
                    invDto.setWorkStationId(irpSessionContext.WorkstationId);
                    odowDaoFactory.getEntInvoiceDao().updateEntInv(invDto);

                    //Unreconcile the DailyDeposit for avoid file cycle update fixes
                    DailyDepositDto dailyDepDto = odowDaoFactory.getDailyDepositDao().getDailyDepositForFinancialTrans(ertxnno);
                    // If the DAO returns no daily deposit for this transaction id, this call
                    // throws and the escrow and invoice updates above roll back with it; otherwise
                    // the row is written back with the reconcile flag set to N.
                    dailyDepDto.setReconsileF("N");
                    odowDaoFactory.getDailyDepositDao().insertOrUpdateDailyDeposit(dailyDepDto);

                    scope1.Complete();
                }
            }

            catch (Exception e)
            {
                logger.fatal("Exception in EscrowDepositServiceImpl.doEscrowDepositPostPayment()-Data["
                    + StringUtil.InvokeMethods(payCollResp) + "," + StringUtil.InvokeMethods(irpSessionContext)
                    + "," + StringUtil.GiveStringOfParas(parameters) + "]"
                                       + e.Message, e);
                throw new BusinessException("Exception in EscrowDepositServiceImpl.doEscrowDepositPostPayment():" + e.Message, e);
            }
            logger.debug("Exiting EscrowDepositServiceImpl.doEscrowDepositPostPayment()");
        }

        /// <summary>
        /// Returns the DAO's list of balance rows for the can, application type and deposit type
        /// unchanged, where getEntClientBalDto yields a single row.
        /// </summary>
        public List<EntClientBalDto> GetLatestClientBalance(int can, string appType, string depositType)
        {

            logger.debug("Entering EscrowDepositServiceImpl.GetLatestClientBalance()");

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("can", can);
            parameters.Add("appType", appType);
            parameters.Add("depositType", depositType);

            List<EntClientBalDto> entClientBalDto = null;


            try
            {

                entClientBalDto = odowDaoFactory.getEntClientBalDao().GetLatestClientBalance(can, appType, depositType);


            }
            catch (Exception ap)
            {

                logger.fatal("Exception in EscrowDepositServiceImpl.GetLatestClientBalance()-Data[" + StringUtil.GiveStringOfParas(parameters)
                    + "]" + ap.Message, ap);
                throw new BusinessException("Exception in EscrowDepositServiceImpl.GetLatestClientBalance():" + ap.Message, ap);
            }
            logger.debug("Exiting EscrowDepositServiceImpl.GetLatestClientBalance()");

            return entClientBalDto;


        }




        /// <summary>
        /// Passes the sort expression, direction, page size and page index straight to the DAO,
        /// which builds the DataSet; this method checks none of them.
        /// </summary>
        public DataSet getDataSetForEscrowInquiry(int can, string appType, string depositType,
               string sortexpression, SortDirection direction, int pagesize, int pageindex)
        {
            logger.debug("Entering EscrowDepositServiceImpl.getDataSetForEscrowInquiry()");

            Dictionary<string, object> parameters = new Dictionary<string, object>();

            parameters.Add("can", can);
            parameters.Add("appType", appType);
            parameters.Add("depositType", depositType);
            parameters.Add("sortexpression", sortexpression);
            parameters.Add("direction", direction);
            parameters.Add("pagesize", pagesize);
            parameters.Add("pageindex", pageindex);

            DataSet resDS = null;

            try
            {

                resDS = odowDaoFactory.getEntClientBalDao().getDataSetForEscrowInquiry(can, appType, depositType,
                                 sortexpression, direction, pagesize, pageindex);


            }
            catch (Exception ap)
            {

                logger.fatal("Exception in EscrowDepositServiceImpl.getDataSetForEscrowInquiry()-Data[" + StringUtil.GiveStringOfParas(parameters)
                    + "]" + ap.Message, ap);
                throw new BusinessException("Exception in EscrowDepositServiceImpl.getDataSetForEscrowInquiry():" + ap.Message, ap);
            }
            logger.debug("Exiting EscrowDepositServiceImpl.getDataSetForEscrowInquiry()");

            return resDS;



        }

        /// <summary>
        /// Moves an amount out of a permit escrow balance into a refund. It inserts a refund
        /// transaction, then a new balance row reduced by the amount, then a DEBIT deposit track
        /// row pointing at that new balance row. The source balance is always read with the
        /// PERMIT_ESCROW application type, before the transaction opens.
        /// </summary>
        public void DoTransferEscrowAmountToRefund(int can, string depositType, decimal transferEscAmt)
        {

            logger.debug("Entering in EscrowDepositServiceImpl.DoTransferEscrowAmountToRefund()");
            Dictionary<string, object> parameters = new Dictionary<string, object>();

            parameters.Add("can", can);
            parameters.Add("depositType", depositType);
            parameters.Add("transferEscAmt", transferEscAmt);


            SessionContext SC = ODOWSettings.SessionContext;

            EntClientBalDto clientbalDtoFrom = null;
            DepositTrackDto depTrackDto = new DepositTrackDto();

            try
            {
                String userid = SC.getUserId();
                DateTime LastUpdateTime = DateTime.Now;
                // If the DAO returns null here, the first use inside the scope throws, so nothing
                // is written and the caller gets a BusinessException.
                clientbalDtoFrom = odowDaoFactory.getEntClientBalDao().getEntClientBalDto(can, ODOWConstants.AppTypeCode.PERMIT_ESCROW, depositType);

                TransactionOptions options = new TransactionOptions();
                options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                options.Timeout = (new TimeSpan(0, 4, 0));
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    //Refund Table
                    McsRefundTransDto refundTransDto = new McsRefundTransDto();
                    refundTransDto.setRefundTrans(odowDaoFactory.getRefundTransDao().getNewRefundTransId());
                    // The refund is linked to the uid of the balance row as it was read; the
                    // balance object gets a new uid only further down.
                    refundTransDto.setFinancialTrans(clientbalDtoFrom.getUid());
                    refundTransDto.setRefundM(transferEscAmt);
                    refundTransDto.setRefundAppvUserid("");
                    refundTransDto.setWarrantNbr("");
                    refundTransDto.setRefundTypeInd(ODOWConstants.AppTypeCode.PERMIT_ESCROW);
                    //Status ideally will need some calculation but no logic provided by business so hardcoded as per business

                    if (clientbalDtoFrom.getCurrentBal() <= 10)
                    {
                        // Refund status is decided by the balance before the debit, not by the
                        // transfer amount. This branch covers 10 or less, and both later branches
                        // pick PENDING. Example: a balance of 10.00 gives DENIED, while 10.01 and
                        // 5000 both give PENDING.
                        CodeTableDto codeTableDtoRfnd = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "DENIED");

                        refundTransDto.setRefundStatusInd(codeTableDtoRfnd.getTableCode());
                    }
                    else if (clientbalDtoFrom.getCurrentBal() > 10 && clientbalDtoFrom.getCurrentBal() < 1000)
                    {
                        CodeTableDto codeTableDtoRfnd = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "PENDING");

                        refundTransDto.setRefundStatusInd(codeTableDtoRfnd.getTableCode());
                    }
                    else
                    {
                        CodeTableDto codeTableDtoRfnd = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableCd("RFNDSTS", "PENDING");

                        refundTransDto.setRefundStatusInd(codeTableDtoRfnd.getTableCode());
                    }

                    // The refund, balance and deposit track rows all share the single
                    // LastUpdateTime captured before the scope opened, so their timestamps are
                    // identical.
                    refundTransDto.setRefundStatusDt(LastUpdateTime);
                    refundTransDto.setCreateTs(LastUpdateTime);
                    refundTransDto.setCreateUserid(userid);
                    refundTransDto.setLastUpdTs(LastUpdateTime);
                    refundTransDto.setLastUpdUserid(userid);
                    odowDaoFactory.getRefundTransDao().insertRefund(refundTransDto);

                    //Debit From Escrow to Refund
                    clientbalDtoFrom.setPreviousBal(clientbalDtoFrom.getCurrentBal());
                    // Drawing a new uid makes the insert add a row instead of reusing the one
                    // read. The previous balance was copied first, so it keeps the pre-debit
                    // value. Example: current 250.00 and transfer 100 give previous 250.00 and
                    // current 150.00.
                    clientbalDtoFrom.setUid(odowDaoFactory.getEntClientBalDao().getNewClientBalanceUId());
                    clientbalDtoFrom.setCurrentBal(clientbalDtoFrom.getCurrentBal() - Convert.ToDouble(transferEscAmt));
                    clientbalDtoFrom.setLastUpdTs(LastUpdateTime);
                    clientbalDtoFrom.setLastUpdUserId(userid);
                    odowDaoFactory.getEntClientBalDao().insert(clientbalDtoFrom);

                    //Insert DepositTrackDto for debit
                    depTrackDto.setAudTrans(odowDaoFactory.getDepositTrackDao().getNewDepositTrackUId());
                    // The deposit track row uses the new balance row's uid both as its financial
                    // transaction and as its client balance uid, so the billing history entry
                    // matches the post-debit balance.
                    depTrackDto.setFinancialTrans(clientbalDtoFrom.getUid());
                    depTrackDto.setDepositM(transferEscAmt);
                    depTrackDto.setAdjOverPayM(0);
                    depTrackDto.setAdjDepositM(0);
                    depTrackDto.setAdjCashM(0);
                    depTrackDto.setAdjWireTfrM(0);
                    depTrackDto.setAdjCashM(0);
                    depTrackDto.setAdjCreditCardM(0);
                    //This DepTrack entry will get display in billing history
                    depTrackDto.setActionInd(odowServiceLocator.getPaymentService().DEP_TRACK_ACTION_IND_ESCROW_TO_REFUND_TRANSFER);
                    depTrackDto.setLastUpdTs(LastUpdateTime);
                    depTrackDto.setLastUpdUserId(userid);
                    depTrackDto.setTransType(ODOWConstants.EscrowTransType.DEBIT);
                    depTrackDto.setClientBalUid(clientbalDtoFrom.getUid());
                    odowDaoFactory.getDepositTrackDao().insert(depTrackDto);

                    scope.Complete();



                }
            }
            catch (Exception ex)
            {

                logger.fatal("Exception in fetching EscrowDepositServiceImpl.DoTransferEscrowAmountToRefund()-Data[" + StringUtil.GiveStringOfParas(parameters) + "]" + ex.Message, ex);
                throw new BusinessException("Exception occured at EscrowDepositServiceImpl.DoTransferEscrowAmountToRefund() : " + ex.Message, ex);
            }

            logger.debug("Ending of EscrowDepositServiceImpl.DoTransferEscrowAmountToRefund()");


        }

        /// <summary>
        /// Moves an amount between two permit escrow deposit types under the same can. It inserts a
        /// debited row for the source type and one DEBIT deposit track row, then a credited row for
        /// the target type. Both balances are read before the transaction opens.
        /// </summary>
        public void DoTransferAmountEscrowToEscrow(int can, decimal transferEscAmt, string depositType, string toDepositType)
        {

            logger.debug("Entering in EscrowDepositServiceImpl.DoTransferAmountEscrowToEscrow()");

            Dictionary<string, object> parameters = new Dictionary<string, object>();

            parameters.Add("can", can);
            parameters.Add("transferEscAmt", transferEscAmt);
            parameters.Add("depositType", depositType);
            parameters.Add("toDepositType", toDepositType);

            SessionContext SC = ODOWSettings.SessionContext;

            EntClientBalDto clientbalDtoFrom = null;
            EntClientBalDto clientbalDtoTo = null;

            DepositTrackDto depTrackDto = new DepositTrackDto();

            try
            {
                String userid = SC.getUserId();
                DateTime LastUpdateTime = DateTime.Now;
                clientbalDtoFrom = odowDaoFactory.getEntClientBalDao().getEntClientBalDto(can, ODOWConstants.AppTypeCode.PERMIT_ESCROW, depositType);
                // The target balance may not exist yet; a null result is handled inside the scope
                // by building a new balance object.
                clientbalDtoTo = odowDaoFactory.getEntClientBalDao().getEntClientBalDto(can, ODOWConstants.AppTypeCode.PERMIT_ESCROW, toDepositType);


                TransactionOptions options = new TransactionOptions();
                options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                options.Timeout = (new TimeSpan(0, 4, 0));
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    //From Depost Type
                    //Debit
                    clientbalDtoFrom.setPreviousBal(clientbalDtoFrom.getCurrentBal());
                    clientbalDtoFrom.setUid(odowDaoFactory.getEntClientBalDao().getNewClientBalanceUId());
                    // Example: source current 500 and transfer 100 give a new source row with
                    // previous 500 and current 400.
                    clientbalDtoFrom.setCurrentBal(clientbalDtoFrom.getCurrentBal() - Convert.ToDouble(transferEscAmt));
                    clientbalDtoFrom.setLastUpdTs(LastUpdateTime);
                    clientbalDtoFrom.setLastUpdUserId(userid);
                    odowDaoFactory.getEntClientBalDao().insert(clientbalDtoFrom);

                    //Insert Depostrack for Debit
                    depTrackDto.setAudTrans(odowDaoFactory.getDepositTrackDao().getNewDepositTrackUId());
                    depTrackDto.setFinancialTrans(clientbalDtoFrom.getUid());
                    depTrackDto.setDepositM(transferEscAmt);
                    depTrackDto.setAdjOverPayM(0);
                    depTrackDto.setAdjDepositM(0);
                    depTrackDto.setAdjCashM(0);
                    depTrackDto.setAdjWireTfrM(0);
                    depTrackDto.setAdjCashM(0);
                    depTrackDto.setAdjCreditCardM(0);
                    //This DepTrack entry will get display in billing history
                    depTrackDto.setActionInd(odowServiceLocator.getPaymentService().DEP_TRACK_ACTION_IND_ESCROW_TO_ESCROW_TRANSFER);
                    depTrackDto.setLastUpdTs(LastUpdateTime);
                    depTrackDto.setLastUpdUserId(userid);
                    // The single deposit track row for this transfer is written against the source
                    // balance, and it is tagged DEBIT because money leaves the source deposit type.
                    // No deposit track row is written for the target balance.
                    depTrackDto.setTransType(ODOWConstants.EscrowTransType.DEBIT);
                    depTrackDto.setClientBalUid(clientbalDtoFrom.getUid());
                    odowDaoFactory.getDepositTrackDao().insert(depTrackDto);

                    //To Deposit Type
                    //Credit
                    if (toDepositType == depositType)
                    {
                        // When both types match, the separately read target is dropped and the
                        // credit works on the object just debited and inserted. Continuing the
                        // example, that gives previous 400 and current 500, so two new rows are
                        // written and the balance ends where it started.
                        clientbalDtoTo = clientbalDtoFrom;
                    }
                    if (clientbalDtoTo == null)
                    {
                        // For a can with no balance in the target type, a fresh object gets the
                        // can and the PERMIT_ESCROW application type; its deposit type is set
                        // below, and both its previous and current balance start from the new
                        // object's own current balance.
                        clientbalDtoTo = new EntClientBalDto();
                        clientbalDtoTo.ClientAccountNbr = can;
                        clientbalDtoTo.ApplicationType = ODOWConstants.AppTypeCode.PERMIT_ESCROW;
                    }

                    // Here the uid is drawn before the previous balance is copied, the reverse of
                    // the source order; both are set before the insert, so the row written is the
                    // same either way.
                    clientbalDtoTo.setUid(odowDaoFactory.getEntClientBalDao().getNewClientBalanceUId());
                    clientbalDtoTo.setPreviousBal(clientbalDtoTo.getCurrentBal());
                    clientbalDtoTo.setCurrentBal(clientbalDtoTo.getCurrentBal() + Convert.ToDouble(transferEscAmt));
                    clientbalDtoTo.setDepositType(toDepositType);
                    clientbalDtoTo.setLastUpdTs(LastUpdateTime);
                    clientbalDtoTo.setLastUpdUserId(userid);
                    odowDaoFactory.getEntClientBalDao().insert(clientbalDtoTo);

                    scope.Complete();
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching EscrowDepositServiceImpl.DoTransferAmountEscrowToEscrow() -Data[" + StringUtil.GiveStringOfParas(parameters) + "]" + ex.Message, ex);
                throw new BusinessException("Exception occured at EscrowDepositServiceImpl.DoTransferAmountEscrowToEscrow() : " + ex.Message, ex);
            }

            logger.debug("Ending of EscrowDepositServiceImpl.DoTransferAmountEscrowToEscrow()");


        }



    }
}
