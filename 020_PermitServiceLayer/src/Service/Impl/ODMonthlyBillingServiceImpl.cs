/*
 * Wraps the monthly billing DAO in a service layer. Each lookup passes its arguments straight to
 * the DAO built in the constructor and logs entry and exit at debug level. On failure it logs the
 * arguments at fatal level and rethrows as BusinessException. getMonthlyPermitEntry is the method
 * that writes across tables: it updates the permit and its monthly invoice inside one transaction
 * and brackets each update with transaction-log rows. The two inquiry methods report database
 * timeouts through an out flag or a -1 count instead of throwing, so callers must check those
 * before trusting the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenServiceLayer.Util;
using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;
using PermitServiceLayer.Util;

namespace PermitServiceLayer.Service.Impl
{
    public class ODMonthlyBillingServiceImpl : ODMonthlyBillingService
    {
        private static AppLogger logger = new AppLogger(typeof(ODMonthlyBillingServiceImpl));
        /// <summary>
        /// Set once per instance by the constructor and used by every read and insert method.
        /// getMonthlyPermitEntry instead asks the factory for its DAOs at call time.
        /// </summary>
        private ODMonthlyBillingDao monthlyInvDao;

        /// <summary>
        /// Constructor for the ODMonthlyBillingServiceImpl to initialize the ODMonthlyBillingDao object.
        /// </summary>
        public ODMonthlyBillingServiceImpl()
        {
            monthlyInvDao = odowDaoFactory.getODMonthlyBillingDao();
        }

        /// <summary>
        /// This method is use to insert the monthly invoice records for the jurisdictions. 
        /// </summary>
        public void insertMonthlyInv(ODMonthlyBillingDto odMonthlyInvDto)
        {
            logger.debug("Entering ODMonthlyBillingServiceImpl.insertMonthlyInv()");
            try
            {
                // No transaction is opened here. Any failure, of any type, is logged with the
                // DTO's values rendered by StringUtil.InvokeMethods and rethrown as
                // BusinessException with the original kept as the inner exception.
                monthlyInvDao.insertMonthlyInv(odMonthlyInvDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at ODMonthlyBillingServiceImpl.insertMonthlyInv()" + "-Data[" + StringUtil.InvokeMethods(odMonthlyInvDto) + "]" + e.Message, e);
                throw new BusinessException("Exception at ODMonthlyBillingServiceImpl.insertMonthlyInv() while inserting monthlyRecords : " + e.Message, e);
            }
            logger.debug("exiting ODMonthlyBillingServiceImpl.insertMonthlyInv()");
        }

        /// <summary>
        /// To get the monthly invoice details, corresponding to the invoice nbr and account nbr provided.
        /// </summary>
        public ODMonthlyBillingDto getMonthlyInvDetails(int accountNbr, int invoiceNbr)
        {
            logger.debug("Entering in ODMonthlyBillingServiceImpl.getMonthlyInvDetails()");

            // paramInfo exists only to render the arguments into the fatal log message if the DAO
            // call fails. It is never passed to the DAO.
            Dictionary<String, Object> paramInfo = new Dictionary<string, object>();
            paramInfo.Add("accountNbr", accountNbr);
            paramInfo.Add("invoiceNbr", invoiceNbr);

            ODMonthlyBillingDto odMonthlyBillingDto = null;
            try
            {
                // Whatever the DAO returns goes straight back to the caller unchanged. The service
                // adds no check for a missing invoice.
                odMonthlyBillingDto = monthlyInvDao.getMonthlyInvDetails(accountNbr, invoiceNbr);
            }
            catch (DaoException e)
            {
                logger.fatal("Exception in fetching ODMonthlyBillingServiceImpl().getMonthlyInvDetails()" + "-Data[" + StringUtil.GiveStringOfParas(paramInfo) + "]" + e.Message, e);
                throw new BusinessException("Exception while Fetching ODMonthlyBillingServiceImpl.getMonthlyInvDetails() from database." + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching ODMonthlyBillingServiceImpl.getMonthlyInvDetails()" + "-Data[" + StringUtil.GiveStringOfParas(paramInfo) + "]" + e.Message, e);
                throw new BusinessException("Exception while Fetching ODMonthlyBillingServiceImpl.getMonthlyInvDetails() from database." + e.Message, e);
            }
            logger.debug("Ending ODMonthlyBillingServiceImpl.getMonthlyInvDetails()");
            return odMonthlyBillingDto;
        }


        /// <summary>
        /// To get the monthly invoice details year and month wise.
        /// </summary>
        public ODMonthlyBillingDto[] getMonthlyInv(int invoiceCCYY, int invoiceMM)
        {
            logger.debug("Entering in ODMonthlyBillingServiceImpl.getMonthlyInv()");

            Dictionary<String, Object> paramInfo = new Dictionary<string, object>();
            paramInfo.Add("invoiceCCYY", invoiceCCYY);
            paramInfo.Add("invoiceMM", invoiceMM);

            ODMonthlyBillingDto[] odMonthlyBillingDto = null;
            try
            {
                // The array is returned exactly as the DAO built it. The service neither filters,
                // sorts nor copies it.
                odMonthlyBillingDto = monthlyInvDao.getMonthlyInv(invoiceCCYY, invoiceMM);
            }
            catch (DaoException e)
            {
                logger.fatal("Exception in fetching ODMonthlyBillingServiceImpl().getMonthlyInv() " + "-Data[" + StringUtil.GiveStringOfParas(paramInfo) + "]" + e.Message, e);
                throw new BusinessException("Exception while Fetching ODMonthlyBillingServiceImpl.getMonthlyInv() from database." + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching ODMonthlyBillingServiceImpl.getMonthlyInv() " + "-Data[" + StringUtil.GiveStringOfParas(paramInfo) + "]" + e.Message, e);
                throw new BusinessException("Exception while Fetching ODMonthlyBillingServiceImpl.getMonthlyInv() from database." + e.Message, e);
            }
            logger.debug("Ending ODMonthlyBillingServiceImpl.getMonthlyInv()");
            return odMonthlyBillingDto;
        }


        /// <summary>
        /// To get the monthly invoice details account nbr wise.
        /// </summary>
        public ODMonthlyBillingDto[] getMonthlyInvDetAccountWise(int accountNbr, int invoiceCCYY, int invoiceMM)
        {
            logger.debug("Entering in ODMonthlyBillingServiceImpl.getMonthlyInvDetAccountWise()");

            Dictionary<String, Object> paramInfo = new Dictionary<string, object>();
            paramInfo.Add("accountNbr", accountNbr);
            paramInfo.Add("invoiceCCYY", invoiceCCYY);
            paramInfo.Add("invoiceMM", invoiceMM);

            ODMonthlyBillingDto[] odMonthlyBillingDto = null;
            try
            {
                // Argument order here puts the account number first, while
                // getMonthlyInvAccountnoWise takes it last. Switching between the two calls needs
                // the arguments reordered.
                odMonthlyBillingDto = monthlyInvDao.getMonthlyInvDetAccountWise(accountNbr, invoiceCCYY, invoiceMM);
            }
            catch (DaoException e)
            {
                logger.fatal("Exception in fetching ODMonthlyBillingServiceImpl().getMonthlyInvDetAccountWise() " + "-Data[" + StringUtil.GiveStringOfParas(paramInfo) + "]" + e.Message, e);
                throw new BusinessException("Exception while Fetching ODMonthlyBillingServiceImpl.getMonthlyInvDetAccountWise() from database." + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching ODMonthlyBillingServiceImpl.getMonthlyInvDetAccountWise() " + "-Data[" + StringUtil.GiveStringOfParas(paramInfo) + "]" + e.Message, e);
                throw new BusinessException("Exception while Fetching ODMonthlyBillingServiceImpl.getMonthlyInvDetAccountWise() from database." + e.Message, e);
            }
            logger.debug("Ending ODMonthlyBillingServiceImpl.getMonthlyInvDetAccountWise()");
            return odMonthlyBillingDto;
        }

        /// <summary>
        /// To get the monthly invoice details year, month and accountNbr wise.
        /// </summary>
        public ODMonthlyBillingDto[] getMonthlyInvAccountnoWise(int invoiceCCYY, int invoiceMM, int accountno)
        {
            logger.debug("Entering in ODMonthlyBillingServiceImpl.getMonthlyInvAccountnoWise()");

            Dictionary<String, Object> paramInfo = new Dictionary<string, object>();
            paramInfo.Add("invoiceCCYY", invoiceCCYY);
            paramInfo.Add("invoiceMM", invoiceMM);
            paramInfo.Add("accountno", accountno);

            ODMonthlyBillingDto[] montlyBillingDtos = null;
            try
            {
                // Account number is the last argument here, after year and month, matching
                // getMonthlyPaidAccountnoWise.
                montlyBillingDtos = monthlyInvDao.getMonthlyInvAccountnoWise(invoiceCCYY, invoiceMM, accountno);
            }
            catch (DaoException e)
            {
                logger.fatal("Exception in fetching ODMonthlyBillingServiceImpl().getMonthlyInvAccountnoWise()" + "-Data[" + StringUtil.GiveStringOfParas(paramInfo) + "]" + e.Message, e);
                throw new BusinessException("Exception while Fetching ODMonthlyBillingServiceImpl.getMonthlyInvAccountnoWise() from database." + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching ODMonthlyBillingServiceImpl.getMonthlyInvAccountnoWise() " + "-Data[" + StringUtil.GiveStringOfParas(paramInfo) + "]" + e.Message, e);
                throw new BusinessException("Exception while Fetching ODMonthlyBillingServiceImpl.getMonthlyInvAccountnoWise() from database." + e.Message, e);
            }
            logger.debug("Ending ODMonthlyBillingServiceImpl.getMonthlyInvAccountnoWise()");
            return montlyBillingDtos;
        }

        /// <summary>
        /// To get the monthly invoice details corresponding to Sequence no and Permit No and Account No and month and year.
        /// </summary>
        public ODMonthlyBillingDto getMonthlyBillingSingleRecord(int accountno, int invoiceyear, int invoicemm, int seqno)
        {
            logger.debug("Entering in ODMonthlyBillingServiceImpl.getMonthlyBillingSingleRecord()");

            Dictionary<String, Object> paramInfo = new Dictionary<string, object>();
            paramInfo.Add("accountno", accountno);
            paramInfo.Add("invoiceyear", invoiceyear);
            paramInfo.Add("invoicemm", invoicemm);
            paramInfo.Add("seqno", seqno);
            ODMonthlyBillingDto ODMonthlyBillingDto = null;
            try
            {
                // The sequence number picks one row among the account's invoices for that year and
                // month. The result is passed back as the DAO returns it.
                ODMonthlyBillingDto = monthlyInvDao.getMonthlyBillingSingleRecord(accountno, invoiceyear, invoicemm, seqno);
            }
            catch (DaoException e)
            {
                logger.fatal("Exception in fetching ODMonthlyBillingServiceImpl().getMonthlyBillingSingleRecord()" + "-Data[" + StringUtil.GiveStringOfParas(paramInfo) + "]" + e.Message, e);
                throw new BusinessException("Exception while Fetching ODMonthlyBillingServiceImpl.getMonthlyBillingSingleRecord() from database." + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching ODMonthlyBillingServiceImpl.getMonthlyBillingSingleRecord() " + "-Data[" + StringUtil.GiveStringOfParas(paramInfo) + "]" + e.Message, e);
                throw new BusinessException("Exception while Fetching ODMonthlyBillingServiceImpl.getMonthlyBillingSingleRecord() from database." + e.Message, e);
            }
            logger.debug("Ending ODMonthlyBillingServiceImpl.getMonthlyBillingSingleRecord()");
            return ODMonthlyBillingDto;
        }


        /// <summary>
        /// To generate the monthly permit entry for permits included in previous monthly invoice cycle.
        /// </summary>
        public void getMonthlyPermitEntry(SessionContext context)
        {
            logger.debug("Entering in ODMonthlyBillingServiceImpl.getMonthlyPermitEntry()");

            // ReadCommitted isolation and a configurable timeout apply to every read and write in
            // the scope below.
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // The setting is read as minutes through new TimeSpan(0, minutes, 0), so a value of 5
            // gives a five-minute limit.
            transactionOptions.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);

            // A single PermitTransLog writes every audit row for this call, keyed by the session's
            // transaction id.
            PermitTransLog transLog = new PermitTransLog();
            string user = context.getUserId();
            // One timestamp is captured before any update. The permit issue time, the invoice
            // issue and invoice dates, and both last-update stamps therefore match exactly.
            DateTime dateTime = DateTime.Now;
            try
            {

                // Required joins a caller's ambient transaction if there is one and otherwise
                // starts a new one. Leaving the block without Complete rolls back the work
                // enlisted in it.
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    // The permit and the supplement share the session's account, permit code,
                    // year, sequence and month keys. The supplement is additionally keyed by
                    // context.SupplementNbr and is the source of the permit number.
                    ODPermitDto odPermitDto = PermitDataLayer.Dao.odowDaoFactory.getPermitDao().getPermitDto(context.getPermitAccountNo(), context.getPermitCd(), context.getPermitCcYy(), context.getPermitSupSeqNo(), context.PermitMm);
                    ODSupplementDto odSuppDto = odowDaoFactory.getODSupplementDao().getSupplement(context.getPermitAccountNo(), context.getPermitCd(), context.getPermitCcYy(), context.getPermitSupSeqNo(), context.SupplementNbr, context.PermitMm);
                    String permitNbr = odSuppDto.PermitNbr;
                    permitNbr.ToString();
                    // The invoice is read by the session's account and invoice number before
                    // anything is modified.
                    ODMonthlyBillingDto odMontlyBillingDets = PermitDataLayer.Dao.odowDaoFactory.getODMonthlyBillingDao().getMonthlyInvDetails(context.getPermitAccountNo(), context.getInvoicenumber());
                    // A permit number of "-1" skips both updates, yet the scope is still
                    // completed. The call then succeeds without changing any rows.
                    if (permitNbr != "-1")
                    {
                        // The log row flagged "B" is written with the DTO's state before it is
                        // modified, and the matching "A" row after the update. Both carry the same
                        // transaction id and the MICRO_PAYMENT_PROCESS code.
                        transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, odPermitDto.getString());
                        // The permit is marked with status "I" and stamped with the shared issue
                        // time and last-update user.
                        odPermitDto.setPermitStatus("I");
                        odPermitDto.setPermitIssueTS(dateTime);
                        odPermitDto.setPermitStatus("I");
                        odPermitDto.setLastUpdTs(dateTime);
                        odPermitDto.setLastUpdUserId(user);
                        // The changed permit is written back under the same keys it was read with.
                        PermitDataLayer.Dao.odowDaoFactory.getPermitDao().UpdateForAsyncUpdate(context.getPermitAccountNo(), context.getPermitCd(), context.getPermitCcYy(), context.getPermitSupSeqNo(), odPermitDto, context.PermitMm);
                        transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, odPermitDto.getString());

                        // With no matching invoice only the permit is updated, and the transaction
                        // still commits.
                        if (odMontlyBillingDets != null)
                        {
                            transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_MONTHLY_INV, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, odMontlyBillingDets.getString());
                            // The invoice takes the supplement's permit number, and the shared
                            // timestamp becomes both its issue date and invoice date.
                            odMontlyBillingDets.setPermitNbr(permitNbr);
                            odMontlyBillingDets.setPermitIssueDt(dateTime);
                            odMontlyBillingDets.setInvoiceDt(dateTime);
                            odMontlyBillingDets.setLastUpdTs(dateTime);
                            odMontlyBillingDets.setLastUpdUserId(user);
                            PermitDataLayer.Dao.odowDaoFactory.getODMonthlyBillingDao().updateMonthlyInvoice(odMontlyBillingDets);
                            transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_MONTHLY_INV, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, odMontlyBillingDets.getString());
                        }


                    }

                    // Complete is reached only if every step above succeeded. An exception skips
                    // it, so disposing the scope undoes the permit, invoice and log changes
                    // together.
                    transactionScope.Complete();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while ODMonthlyBillingServiceImpl.getMonthlyPermitEntry() " + "-Data[" + StringUtil.InvokeMethods(context) + "]" + ex.Message, ex);
                // GetBaseException puts the innermost exception's text in the message. A failure
                // wrapped by the DAO or the transaction still shows its root cause to the caller.
                throw new BusinessException("Exception while ODMonthlyBillingServiceImpl.getMonthlyPermitEntry() to database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODMonthlyBillingServiceImpl.getMonthlyPermitEntry()");
        }


        /// <summary>
        /// To Get the ODMonthly Billing inquiry dataset.
        /// </summary>
        public DataSet ODMonthlyBillingInquiryDS(int pageindex, int pagesize, String sortexpression, SortDirection direction, int can, int tin, int usdot,
             string accname, Int16 suppno, string dba, string Vinid, string platenbr, string titlenbr, string qType, string vehstatus,int invoiceno, out bool isTimeOut,
            ref int totalCount, bool isFirstTime, bool viewallrecordinQueue, List<string> availableQTypes, short permitMm)
        {
            logger.debug("Entering ODMonthlyBillingServiceImpl.ODMonthlyBillingInquiryDS()");
            Dictionary<String, Object> paramInfo = new Dictionary<string, object>();
            paramInfo.Add("pageindex", pageindex);
            paramInfo.Add("pagesize", pagesize);
            paramInfo.Add("sortexpression", sortexpression);
            paramInfo.Add("direction", direction);
            paramInfo.Add("can", can);
            paramInfo.Add("tin", tin);
            paramInfo.Add("usdot", usdot);
            paramInfo.Add("invoiceno", invoiceno);
            paramInfo.Add("accname", accname);
            paramInfo.Add("suppno", suppno);
            paramInfo.Add("dba", dba);
            paramInfo.Add("Vinid", Vinid);
            paramInfo.Add("platenbr", platenbr);
            paramInfo.Add("titlenbr", titlenbr);
            paramInfo.Add("qType", qType);
            paramInfo.Add("vehstatus", vehstatus);
            paramInfo.Add("totalCount", totalCount);
            paramInfo.Add("isFirstTime", isFirstTime);
            paramInfo.Add("viewallrecordinQueue", viewallrecordinQueue);
            paramInfo.Add("availableQTypes", availableQTypes);

            DataSet odMonthlyBillingInquiryDataSet = null;
            // isTimeOut is an out parameter, so it must be set before the try. It turns true only
            // on a DaoException that reports a timeout.
            isTimeOut = false;
            try
            {
                // totalCount is passed by ref. A caller passing 0 gets the count computed and
                // written back, while a nonzero value is reused without another count query. For
                // example, a first request passes 0, the count query returns 57 and the caller
                // keeps 57. The next page passes 57 and only the page query runs.
                if (totalCount == 0)
                {
                    totalCount = monthlyInvDao.ODMonthlyBillingInquiryDSForCount(can, tin, usdot);
                }
                // Sort expression, direction, page size and page index are passed through as
                // given, with no validation here.
                odMonthlyBillingInquiryDataSet = monthlyInvDao.ODMonthlyBillingInquiryDS(can, tin, usdot, sortexpression,
                    direction, pagesize, pageindex);
            }
            catch (DaoException e)
            {
                // A timeout is not rethrown: the method logs it, sets isTimeOut and returns null.
                // If only the page query timed out, totalCount may already hold a fresh count.
                if (e.isTimedOut())
                {
                    logger.fatal("Time out Exception at ODMonthlyBillingServiceImpl.ODMonthlyBillingInquiryDS() " +
                                  "-Data[" + StringUtil.GiveStringOfParas(paramInfo) + "]" + e.Message, e);
                    isTimeOut = true;
                }
                else
                {
                    // Any DaoException that is not a timeout is logged and wrapped as
                    // BusinessException, just as in the read methods.
                    logger.fatal("Exception at ODMonthlyBillingServiceImpl.ODMonthlyBillingInquiryDS() " +
                                  "-Data[" + StringUtil.GiveStringOfParas(paramInfo) + "]" + e.Message, e);
                    throw new BusinessException("Exception at ODMonthlyBillingServiceImpl.ODMonthlyBillingInquiryDS() from database : " + e.Message, e);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODMonthlyBillingServiceImpl.ODMonthlyBillingInquiryDS() " +
                              "-Data[" + StringUtil.GiveStringOfParas(paramInfo) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODMonthlyBillingServiceImpl.ODMonthlyBillingInquiryDS() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODMonthlyBillingServiceImpl.ODMonthlyBillingInquiryDS()");
            return odMonthlyBillingInquiryDataSet;
        }

        /// <summary>
        /// To Get the total count for Monthly Billing inquiry dataset for by calling the ODMonthlyBillingInquiryDSForCount Dao method.
        /// </summary>
        public int ODMonthlyBillingInquiryDSForCount(int can, int tin, int usdot, string accname, Int16 suppno,
            string dba, string Vinid, string platenbr, string titlenbr, string vehstatus, int invoiceno, bool viewallrecordinQueue, List<string> availableQTypes, short permitMm)
        {
            logger.debug("Entering ODMonthlyBillingServiceImpl.ODMonthlyBillingInquiryDSForCount()");
            Dictionary<String, Object> paramInfo = new Dictionary<string, object>();
            paramInfo.Add("can", can);
            paramInfo.Add("tin", tin);
            paramInfo.Add("usdot", usdot);
            paramInfo.Add("accname", accname);
            paramInfo.Add("suppno", suppno);
            paramInfo.Add("dba", dba);
            paramInfo.Add("Vinid", Vinid);
            paramInfo.Add("platenbr", platenbr);
            paramInfo.Add("titlenbr", titlenbr);
            paramInfo.Add("vehstatus", vehstatus);
            paramInfo.Add("invoiceno", invoiceno);
            paramInfo.Add("viewallrecordinQueue", viewallrecordinQueue);
            paramInfo.Add("availableQTypes", availableQTypes);

            int totalcount = 0;
            try
            {
                // The same three identifiers used by the inquiry's count step reach the DAO here.
                totalcount = monthlyInvDao.ODMonthlyBillingInquiryDSForCount(can, tin, usdot);
            }
            catch (DaoException e)
            {
                if (e.isTimedOut())
                {
                    logger.fatal("Time out Exception at ODMonthlyBillingServiceImpl.ODMonthlyBillingInquiryDSForCount()" +
                                  "-Data[" + StringUtil.GiveStringOfParas(paramInfo) + "]" + e.Message, e);
                    // -1 marks a timeout so callers can tell it apart from a genuine count of
                    // zero. Any other DAO failure still throws.
                    totalcount = -1;
                }
                else
                {
                    logger.fatal("Exception at ODMonthlyBillingServiceImpl.ODMonthlyBillingInquiryDSForCount() " +
                                  "-Data[" + StringUtil.GiveStringOfParas(paramInfo) + "]" + e.Message, e);
                    throw new BusinessException("Exception at ODMonthlyBillingServiceImpl.ODMonthlyBillingInquiryDSForCount() : " + e.Message, e);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODMonthlyBillingServiceImpl.ODMonthlyBillingInquiryDSForCount() " +
                              "-Data[" + StringUtil.GiveStringOfParas(paramInfo) + "]" + ex.Message, ex);
                // As in the other methods, GetBaseException places the root cause's text in the
                // message.
                throw new BusinessException("Exception while fetchingODMonthlyBillingServiceImpl.ODMonthlyBillingInquiryDSForCount() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODMonthlyBillingServiceImpl.ODMonthlyBillingInquiryDSForCount()");
            return totalcount;
        }


        /// <summary>
        /// To get the monthly invoice details by paid Status filtered by account nbr check.
        /// </summary>
        public ODMonthlyBillingDto[] getMonthlyPaidAccountnoWise(int invoiceCCYY, int invoiceMM, int accountno)
        {
            logger.debug("Entering in ODMonthlyBillingServiceImpl.getMonthlyPaidAccountnoWise()");

            Dictionary<String, Object> paramInfo = new Dictionary<string, object>();
            paramInfo.Add("invoiceCCYY", invoiceCCYY);
            paramInfo.Add("invoiceMM", invoiceMM);
            paramInfo.Add("accountno", accountno);

            ODMonthlyBillingDto[] montlyBillingDtos = null;
            try
            {
                // The arguments and their order are the same as in getMonthlyInvAccountnoWise.
                // Only the DAO method called differs.
                montlyBillingDtos = monthlyInvDao.getMonthlyPaidAccountnoWise(invoiceCCYY, invoiceMM, accountno);
            }
            catch (DaoException e)
            {
                logger.fatal("Exception in fetching ODMonthlyBillingServiceImpl().getMonthlyPaidAccountnoWise() " + "-Data[" + StringUtil.GiveStringOfParas(paramInfo) + "]" + e.Message, e);
                throw new BusinessException("Exception while Fetching ODMonthlyBillingServiceImpl.getMonthlyPaidAccountnoWise() from database." + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching ODMonthlyBillingServiceImpl.getMonthlyPaidAccountnoWise() " + "-Data[" + StringUtil.GiveStringOfParas(paramInfo) + "]" + e.Message, e);
                throw new BusinessException("Exception while Fetching ODMonthlyBillingServiceImpl.getMonthlyPaidAccountnoWise() from database." + e.Message, e);
            }
            logger.debug("Ending ODMonthlyBillingServiceImpl.getMonthlyPaidAccountnoWise()");
            return montlyBillingDtos;
        }

    }
}
