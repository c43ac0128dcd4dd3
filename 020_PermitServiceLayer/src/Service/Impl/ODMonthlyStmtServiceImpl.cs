/*
 * Wraps the monthly statement data-access object as a service: each public method records its
 * inputs for logging, forwards them unchanged to the matching DAO call and returns that call's
 * result as is. Any exception from the DAO is logged as fatal, with the inputs rendered as text,
 * and rethrown as a BusinessException that carries the original as its inner exception, so callers
 * only need to handle one exception type. The two reprint-statement methods are the exception to
 * this rule: a DAO timeout is not thrown but reported through an out flag or a -1 count, so a
 * paged screen can tell the user to narrow the search. The DAOs are obtained once, in the
 * constructor, and shared by every call on the instance.
 */
using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitDataLayer.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// Keeps no per-call state beyond the DAO references, so all methods can be called in any
    /// order.
    /// </summary>
    public class ODMonthlyStmtServiceImpl : ODMonthlyStmtService
    {
        private ODMonthlyStmtDao odMonthlyStmtDao;
        private PermitEntInvoiceDao entInvoiceDao;
        private EntPaymentDao entPayDao;
        private ODSupplementDao supplementDao;

        /// <summary>
        /// Takes each DAO from odowDaoFactory when the service is built; the methods below use
        /// whatever references the factory returned at that time.
        /// </summary>
        public ODMonthlyStmtServiceImpl()
        {
            odMonthlyStmtDao = odowDaoFactory.getODMonthlyStmtDao();
            this.entInvoiceDao = odowDaoFactory.getEntInvoiceDao();
            this.entPayDao = odowDaoFactory.getEntPaymentDao();
            this.supplementDao = odowDaoFactory.getODSupplementDao();
        }

        /// <summary>
        /// Static, so one logger is shared by every instance of the service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODMonthlyStmtServiceImpl));

        /// <summary>
        /// Looks up statement records for one account and invoice year and month, returning the
        /// DAO's array without changing it.
        /// </summary>
        public ODMonthlyStmtDto[] getMonthlyStmtRecord(int accountno, int invoiceyear, int invoicemm)
        {
            logger.debug("Entering ODMonthlyStmtServiceImpl.getMonthlyStmtRecord()");
            // The parameter dictionary is never passed to the DAO; it exists only so the failure
            // log can show the inputs that caused the error.
            Dictionary<string, object> queryParams = new Dictionary<string, object>();

            queryParams.Add("accountno", accountno);
            queryParams.Add("invoiceyear", invoiceyear);
            queryParams.Add("invoicemm", invoicemm);

            // Starts as null because C# requires a value before the try block; on success the
            // DAO's result replaces it, and on failure the method throws before returning.
            ODMonthlyStmtDto[] oDMonthlyStmtDto = null;

            try
            {
                oDMonthlyStmtDto = odMonthlyStmtDao.getMonthlyStmtRecord(accountno,invoiceyear,invoicemm);
            }
        
            catch (Exception exp)
            {
                // Logs before wrapping so the full inner exception is kept, even if a caller
                // catches the BusinessException and discards it.
                logger.fatal("Exception at ODMonthlyStmtServiceImpl.getMonthlyStmtRecord()-Data[" + StringUtil.GiveStringOfParas(queryParams) + "]" + exp.Message, exp);
                throw new BusinessException("Exception at ODMonthlyStmtServiceImpl.getMonthlyStmtRecord() while fetching Supplements : " + exp.Message, exp);
            }

            logger.debug("Exiting ODMonthlyStmtServiceImpl.getMonthlyStmtRecord()");

            return oDMonthlyStmtDto;
        }

        /// <summary>
        /// Hands the DTO to the DAO for insertion and returns nothing, so success is signalled only
        /// by the absence of an exception.
        /// </summary>
        public void insertMonthlyStmt(ODMonthlyStmtDto oDMonthlyStmtDto)
        {
            logger.debug("Entering ODMonthlyStmtServiceImpl.insertMonthlyStmt()");          

            try
            {
                odMonthlyStmtDao.insertMonthlyStmt(oDMonthlyStmtDto);
            }

            catch (Exception exp)
            {
                // With no parameter dictionary, the DTO itself is formatted by
                // StringUtil.InvokeMethods and written into the failure log.
                logger.fatal("Exception at ODMonthlyStmtServiceImpl.insertMonthlyStmt()-Data[" + StringUtil.InvokeMethods(oDMonthlyStmtDto) + "]" + exp.Message, exp);
                throw new BusinessException("Exception at ODMonthlyStmtServiceImpl.insertMonthlyStmt() while inserting monthlyRecords : " + exp.Message, exp);
            }

            logger.debug("exiting ODMonthlyStmtServiceImpl.insertMonthlyStmt()");

        }

        /// <summary>
        /// Returns the DAO's highest control number as reported by the data layer, without adding
        /// to it or checking it.
        /// </summary>
        public int getMaxControlNbr()
        {
            logger.debug("Entering ODMonthlyStmtServiceImpl.getMaxControlNbr()");

            // The -1 is never seen as a failure marker: any exception rethrows, so a caller only
            // gets -1 if the DAO itself returns it.
            int MaxControlNbr = -1;

            try
            {
                MaxControlNbr = odMonthlyStmtDao.getMaxControlNbr();
            }

            catch (Exception exp)
            {
                // No inputs are logged because the method takes no arguments.
                logger.fatal("Exception at ODMonthlyStmtServiceImpl.getMaxControlNbr() while inserting monthlyRecords : ",exp);
                throw new BusinessException("Exception at ODMonthlyStmtServiceImpl.getMaxControlNbr() while inserting monthlyRecords : " + exp.Message, exp);
            }

            logger.debug("exiting ODMonthlyStmtServiceImpl.getMaxControlNbr()");

            return MaxControlNbr;

        }

        /// <summary>
        /// Fetches a single statement identified by account, invoice year and month, and control
        /// number.
        /// </summary>
        public ODMonthlyStmtDto getMonthlyStmtDetails(int accountNbr, int invoiceCCYY, int invoiceMM,int controlNbr)
        {
            logger.debug("Entering in ODMonthlyStmtServiceImpl.getMonthlyStmtDetails()");

            Dictionary<string, object> queryParams = new Dictionary<string, object>();

            queryParams.Add("accountNbr", accountNbr);
            queryParams.Add("invoiceCCYY", invoiceCCYY);
            queryParams.Add("invoiceMM", invoiceMM);
            queryParams.Add("controlNbr", controlNbr);

            ODMonthlyStmtDto odMonthlyStmtDto = null;

            try
            {
                odMonthlyStmtDto = odMonthlyStmtDao.getMonthlyStmtDetails(accountNbr,invoiceCCYY,invoiceMM,controlNbr); 
            }

            catch (DaoException exp)
            {
                logger.fatal("Exception in fetching ODMonthlyStmtServiceImpl.getMonthlyStmtDetails()-Data[" + StringUtil.GiveStringOfParas(queryParams) + "]" + exp.Message, exp);
                throw new BusinessException("Exception while Fetching ODMonthlyStmtServiceImpl.getMonthlyStmtDetails() from database." + exp.Message, exp);
            }

            catch (Exception exp)
            {
                logger.fatal("Exception while Fetching ODMonthlyStmtServiceImpl.getMonthlyStmtDetails()-Data[" + StringUtil.GiveStringOfParas(queryParams) + "]" + exp.Message, exp);
                throw new BusinessException("Exception while Fetching ODMonthlyStmtServiceImpl.getMonthlyStmtDetails() from database." + exp.Message, exp);
            }

            logger.debug("Ending ODMonthlyStmtServiceImpl.getMonthlyStmtDetails()");

            return odMonthlyStmtDto;
        }

        /// <summary>
        /// Fetches statements for every account in the given invoice year and month, since no
        /// account filter is passed.
        /// </summary>
        public ODMonthlyStmtDto[] getMonthlyStmt(int invoiceCCYY, int invoiceMM)
        {
            logger.debug("Entering in ODMonthlyStmtServiceImpl.getMonthlyStmt()");

           Dictionary<string, object> queryParams = new Dictionary<string, object>();

            queryParams.Add("invoiceCCYY", invoiceCCYY);
            queryParams.Add("invoiceMM", invoiceMM);
          

            ODMonthlyStmtDto[] odMonthlyStmtDto = null;

            try
            {
                odMonthlyStmtDto = odMonthlyStmtDao.getMonthlyStmt(invoiceCCYY, invoiceMM);
            }

            catch (DaoException exp)
            {
                logger.fatal("Exception in fetching ODMonthlyStmtServiceImpl.getMonthlyStmt() -Data[" + StringUtil.GiveStringOfParas(queryParams) + "]" + exp.Message, exp);
                throw new BusinessException("Exception while Fetching ODMonthlyStmtServiceImpl.getMonthlyStmt() from database." + exp.Message, exp);
            }

            catch (Exception exp)
            {
                logger.fatal("Exception while Fetching ODMonthlyStmtServiceImpl.getMonthlyStmt() -Data[" + StringUtil.GiveStringOfParas(queryParams) + "]" + exp.Message, exp);
                throw new BusinessException("Exception while Fetching ODMonthlyStmtServiceImpl.getMonthlyStmt() from database." + exp.Message, exp);
            }

            logger.debug("Ending ODMonthlyStmtServiceImpl.getMonthlyStmt()");

            return odMonthlyStmtDto;
        }

        /// <summary>
        /// Returns one page of reprintable statements, with BlockSize rows starting at CurrentIndex
        /// and ordered by SortExpression and SortDirection. TotalRecordCount is in/out: a caller
        /// passes 0 on the first request and gets back the total, for example 250, then passes 250
        /// on later pages so the count query is skipped.
        /// </summary>
        public DataSet getDSForReprintStatement(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection, int can, int tin, int usdot, int accountno, int invoiceno, string accname, short suppno, string dba, DateTime fromDate, DateTime toDate, string bondStatus, out bool isTimeOut, ref int TotalRecordCount, bool isFirstTime)
        {
            logger.debug("Entering OdPermitServiceImpl.getDSForReprintStatement()");

            Dictionary<string, object> queryParams = new Dictionary<string, object>();           

            queryParams.Add("CurrentIndex", CurrentIndex);
            queryParams.Add("BlockSize", BlockSize);
            queryParams.Add("SortExpression", SortExpression);
            queryParams.Add("SortDirection", SortDirection);
            queryParams.Add("can", can);
            queryParams.Add("tin", tin);
            queryParams.Add("usdot", usdot);
            queryParams.Add("invoiceno", invoiceno);
            queryParams.Add("accname", accname);
            queryParams.Add("suppno", suppno);
            queryParams.Add("dba", dba);
            queryParams.Add("fromDate", fromDate);
            queryParams.Add("toDate", toDate);
            queryParams.Add("bondStatus", bondStatus);
            // TotalRecordCount is logged as it was on entry, before the count query can change it.
            queryParams.Add("TotalRecordCount", TotalRecordCount);
            queryParams.Add("isFirstTime", isFirstTime);

            DataSet reprintMonthly = null;
            // Assigned before the try block so the out parameter has a value on every return path,
            // including the timeout path, which returns without throwing.
            isTimeOut = false;

            try
            {
                // The count runs before the page query. If the count times out, the page query is
                // skipped and TotalRecordCount stays 0. If only the page query times out, the
                // caller gets the new count with a null DataSet.
                if(TotalRecordCount == 0) 
                    TotalRecordCount = odMonthlyStmtDao.getDSForReprintStatementCount(accountno, usdot, invoiceno, can, tin, accname);

                reprintMonthly = odMonthlyStmtDao.getDSForReprintStatement(accountno,usdot,invoiceno,can,tin,accname, SortExpression, SortDirection, BlockSize, CurrentIndex);
            }

            catch (DaoException exp)
            {
                // A timeout is logged but swallowed. The method then returns null with isTimeOut
                // set, and the caller must check the flag rather than treat the null as an empty
                // result.
                if (exp.isTimedOut())
                {
                    logger.fatal("Time out Exception at OdPermitServiceImpl.getDSForReprintStatement()-Data[" + StringUtil.GiveStringOfParas(queryParams) + "]" + exp.Message, exp);
                    isTimeOut = true;
                }//end of if (exp.isTimedOut())
                else
                {
                    logger.fatal("Exception at OdPermitServiceImpl.getDSForReprintStatement() -Data[" + StringUtil.GiveStringOfParas(queryParams) + "]" + exp.Message, exp);
                    throw new BusinessException("Exception at OdPermitServiceImpl.getDSForReprintStatement() from database : " + exp.Message, exp);
                }//end of else[if (exp.isTimedOut())]
            }//end of catch (DaoException exp)

            catch (Exception exp)
            {
                logger.fatal("Exception while fetching OdPermitServiceImpl.getDSForReprintStatement()-Data[" + StringUtil.GiveStringOfParas(queryParams) + "]" + exp.Message, exp);
                // Unlike the other handlers, this one puts the innermost exception's full
                // ToString() text, which includes its type and stack trace, into the
                // BusinessException message.
                throw new BusinessException("Exception while fetching OdPermitServiceImpl.getDSForReprintStatement() from database." + exp.GetBaseException().ToString(), exp);
            }//end of catch (Exception exp)

            logger.debug("Exiting OdPermitServiceImpl.getDSForReprintStatement()");

            return reprintMonthly;
        }

        /// <summary>
        /// Counts the rows the reprint search would return, using the same DAO count query as the
        /// paged method.
        /// </summary>
        public int getDSForReprintStatementCount(int can, int tin, int usdot, int accountno, int invoiceno, string accname, short suppno, string dba, DateTime fromDate, DateTime toDate, string bondStatus)
        {
            logger.debug("Entering ODPermitServiceImpl.getDSForReprintStatementCount()");

            Dictionary<string, object> queryParams = new Dictionary<string, object>();

            queryParams.Add("can", can);
            queryParams.Add("tin", tin);
            queryParams.Add("usdot", usdot);
            queryParams.Add("accountno", accountno);
            queryParams.Add("invoiceno", invoiceno);
            queryParams.Add("accname", accname);
            queryParams.Add("suppno", suppno);
            queryParams.Add("dba", dba);
            queryParams.Add("fromDate", fromDate);
            queryParams.Add("toDate", toDate);
            queryParams.Add("bondStatus", bondStatus);

            // Stays 0 only if the DAO returns 0. Each failure path either sets it to -1 or throws.
            int count = 0;

            try
            {
                count = odMonthlyStmtDao.getDSForReprintStatementCount(accountno, usdot, invoiceno, can, tin, accname);
            }

            catch (DaoException exp)
            {
                if (exp.isTimedOut())
                {
                    logger.fatal("Time out Exception at ODPermitServiceImpl.getDSForReprintStatementCount()-Data[" + StringUtil.GiveStringOfParas(queryParams) + "]" + exp.Message, exp);
                    // A timeout returns -1 rather than throwing, so callers can tell "query took
                    // too long" (-1) from "no matches" (0).
                    count = -1;
                }//end of if (exp.isTimedOut())
                else
                {
                    logger.fatal("Exception at ODPermitServiceImpl.getDSForReprintStatementCount()-Data[" + StringUtil.GiveStringOfParas(queryParams) + "]" + exp.Message, exp);
                    throw new BusinessException("Exception at ODPermitServiceImpl.getDSForReprintStatementCount() : " + exp.Message, exp);
                }//end of else[if (exp.isTimedOut())]
            }//end of catch (DaoException exp)

            catch (Exception exp)
            {
                logger.fatal("Exception while fetching ODPermitServiceImpl.getDSForReprintStatementCount()-Data[" + StringUtil.GiveStringOfParas(queryParams) + "]" + exp.Message, exp);
                throw new BusinessException("Exception while fetching ODPermitServiceImpl.getDSForReprintStatementCount() from database." + exp.GetBaseException().ToString(), exp);
            }//end of catch (Exception exp)

            logger.debug("Exiting ODPermitServiceImpl.getDSForReprintStatementCount()");

            return count;
        }

        /// <summary>
        /// Fetches payment records for one account and invoice period, further narrowed by can, tin
        /// and registrant name, all passed to the DAO in the order received.
        /// </summary>
        public ODMonthlyStmtDto[] getMonthlyPaymentRecord(int accountno, int invoiceyear, int invoicemm,int can, int tin, string registrantname)
        {
            logger.debug("Entering in ODMonthlyStmtServiceImpl.getMonthlyPaymentRecord()");

            Dictionary<string, object> queryParams = new Dictionary<string, object>();

            queryParams.Add("accountno", accountno);
            queryParams.Add("invoiceyear", invoiceyear);
            queryParams.Add("invoicemm", invoicemm);
            queryParams.Add("can", can);
            queryParams.Add("tin", tin);
            queryParams.Add("registrantname", registrantname);

            ODMonthlyStmtDto[] odMonthlyStmtDto = null;

            try
            {
                // The DAO's array is returned unchanged, so the order and the handling of no
                // matches are whatever the data layer produces.
                odMonthlyStmtDto = odMonthlyStmtDao.getMonthlyPaymentRecord(accountno, invoiceyear, invoicemm,can,tin,registrantname);
            }

            catch (DaoException exp)
            {
                logger.fatal("Exception in fetching ODMonthlyStmtServiceImpl.getMonthlyPaymentRecord()-Data[" + StringUtil.GiveStringOfParas(queryParams) + "]" + exp.Message, exp);
                throw new BusinessException("Exception while Fetching ODMonthlyStmtServiceImpl.getMonthlyPaymentRecord() from database." + exp.Message, exp);
            }

            catch (Exception exp)
            {
                logger.fatal("Exception while Fetching ODMonthlyStmtServiceImpl.getMonthlyPaymentRecord() -Data[" + StringUtil.GiveStringOfParas(queryParams) + "]" + exp.Message, exp);
                throw new BusinessException("Exception while Fetching ODMonthlyStmtServiceImpl.getMonthlyPaymentRecord() from database." + exp.Message, exp);
            }

            logger.debug("Ending ODMonthlyStmtServiceImpl.getMonthlyPaymentRecord()");

            return odMonthlyStmtDto;
        }
    }
}
