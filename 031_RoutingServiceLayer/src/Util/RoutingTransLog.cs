/*
 * Writes audit rows to the routing transaction log and reads them back by session. insertTransLog
 * makes sure a session number and a service transaction id exist, creating and saving them when
 * the caller passes zero. It then checks field lengths, picks a timestamp later than the last one
 * used in the process and inserts the row. transLogBackOutOdow fetches a session's logged rows,
 * either by program group or by transaction id, and matches each table name against a set of
 * permit, invoice, payment and route tables. The private margeData and mergeData overloads choose
 * between a current value and a before value.
 */
using System;
using System.Collections.Generic;
using RoutingDataLayer.Dao;
using GenDataLayer.Dao;
using GenUtil;
using GenUtil.Util;
using RoutingGenUtil.Dto;
using GenUtil.Dto;
using RoutingGenUtil.Util;
using RoutingServiceLayer.Service;

namespace RoutingServiceLayer.Util
{
    /// <summary>
    /// This class logs database transactions to the transaction log table.
    /// </summary>
    public class RoutingTransLog
    {
        
        AppLogger logger = new AppLogger(typeof(RoutingTransLog));
        /// <summary>
        /// The three DAOs are taken from the factories once, in the constructor, and reused by
        /// every call on this instance.
        /// </summary>
        private ServiceTransDao stDao;
        private SessionNbrDao snDao;
        private RoutingDataLayer.Dao.RoutingTransLogDao transLogDao;
        /// <summary>
        /// Holds the rows fetched by the latest transLogBackOutOdow call. The loop there walks it
        /// by transLogCounter, which is also an instance field.
        /// </summary>
        private RoutingGenUtil.Dto.RoutingTransLogDto[] tlogDtos;
        private int transLogCounter;

        /// <summary>
        /// Program group code: transLogBackOutOdow compares programGroupInd with it and passes it
        /// to the fetch.
        /// </summary>
        public static String MICRO_PAYMENT_PROCESS = "PAY";

        // New Variables added as per requirement
        public static String INVOICE_PROGRAM_IND = "INV";
        public static String MICRO_TAX_INVOICE_PROCESS = "ITX";
        public static String MICRO_TAX_RETURN_PAYMENT_PROCESS = "TXPY";
        /// <summary>
        /// Compared with programGroupInd in transLogBackOutOdow. It holds the same text as
        /// INVOICE_PROGRAM_IND.
        /// </summary>
        public static String INVOICE_PROGRAM_ID = "INV";
        /// <summary>
        /// Static and shared by every instance in the process. It is read and written under
        /// lastLogServiceTsLock, so two threads cannot pick the same timestamp.
        /// </summary>
        private static DateTime lastLogServiceTs = DateTime.Now;
        private static readonly object lastLogServiceTsLock = new object();

        /** constructor */
        public RoutingTransLog()
        {
            // The session-number and service-transaction DAOs come from the general factory, and
            // the log DAO comes from the routing factory.
            snDao = GenDaoFactory.getSessionNbrDao();
            stDao = GenDaoFactory.getServiceTransDao();
            transLogDao = RoutingDaoFactory.getTransLogDao();
        }

        /// <summary>
        /// Inserts the trans log row.
        /// </summary>
        /// <param name="context">The session context.</param>
        /// <param name="serviceTransactionId">The service transaction id.</param>
        /// <param name="db2TableName">Name of the db2 table.</param>
        /// <param name="tableActionInd">The table action ind.</param>
        /// <param name="rowImageTypeInd">The row image type ind.</param>
        /// <param name="programGroupInd">The program group ind.</param>
        /// <param name="rowImageText">The row image text.</param>
        /// <returns></returns>
        public int insertTransLog(SessionContext context, long serviceTransactionId, string db2TableName, string tableActionInd, 
            string rowImageTypeInd, string programGroupInd, string rowImageText)
        {
            RoutingTransLogDto routingTransLogDto = new RoutingTransLogDto();
            SessionNbrDto sessionNbrDto = new SessionNbrDto();
            ServiceTransDto serviceTransDto = new ServiceTransDto();
            
            // Result code: 0 when every check passes, otherwise the number of the last failing
            // check (1 table name, 2 action, 3 image type, 4 program group, 5 row text).
            int strFailInsertTrans = 0;
            try
            {
                String userId = context.getUserId();
                int intSessionNumbr = context.getSessionNbr();

                // A zero session number in the context means none has been assigned yet. A new one
                // is drawn, saved with the user and the current time, and written back to the
                // context, so later calls with the same context reuse it.
                if (intSessionNumbr == 0)
                {
                    intSessionNumbr = snDao.getNewSessionNbr();
                    sessionNbrDto.setSessionNbr(intSessionNumbr);
                    sessionNbrDto.setLastUpdUserId(userId);
                    sessionNbrDto.setLastUpdTs(System.DateTime.Now);
                    snDao.insertSessionNbr(sessionNbrDto);
                    context.setSessionNbr(intSessionNumbr);
                }


                // Convert.ToInt32 throws OverflowException for an id outside the int range, and
                // the catch turns it into a BusinessException. Only the argument is tested, not
                // the context, so a caller that passes 0 again gets another new id even after
                // setTransectionId below.
                int intTransID = Convert.ToInt32(serviceTransactionId);
                if (intTransID == 0)
                {
                    intTransID = Convert.ToInt32(stDao.getNewServiceTransID());
                    serviceTransDto.setServiceTransId(intTransID);
                    serviceTransDto.setSessionNbr(intSessionNumbr);
                    serviceTransDto.setLastUpdUserId(userId);
                    serviceTransDto.setLastUpdTs(System.DateTime.Now);
                    stDao.insertServiceTransId(serviceTransDto);
                    context.setTransectionId(intTransID);
                }

                routingTransLogDto.setServiceTransID(intTransID);

                // The length checks only set the return code: the value is still placed on the DTO
                // and the row is still inserted. Later checks overwrite earlier ones, so an empty
                // table name together with an 800-character row text returns 5, not 1. A null
                // string here throws NullReferenceException, which surfaces as a
                // BusinessException.
                if (db2TableName.Length > 18 || db2TableName.Length == 0)
                {
                    strFailInsertTrans = 1;
                }
                routingTransLogDto.setdb2TableName(db2TableName);
                if (tableActionInd.Length > 1 || tableActionInd.Length == 0)
                {
                    strFailInsertTrans = 2;
                }
                routingTransLogDto.setTableActionInd(tableActionInd);
                if (rowImageTypeInd.Length > 1 || rowImageTypeInd.Length == 0)
                {
                    strFailInsertTrans = 3;
                }
                routingTransLogDto.setRowImageTyeInd(rowImageTypeInd);
                // Unlike the other fields, programGroupInd may be empty but not null. Null sets
                // code 4 and is still passed to the DTO.
                if (programGroupInd == null || programGroupInd.Length > 1)
                {
                    strFailInsertTrans = 4;
                }
                routingTransLogDto.setProgramGroupInd(programGroupInd);
                if (rowImageText.Length > 700 || rowImageText.Length == 0)
                {
                    strFailInsertTrans = 5;
                }

                routingTransLogDto.setRowImageText(rowImageText);

                // The lock covers choosing the timestamp, the insert and the update of
                // lastLogServiceTs, so inserts from every instance in the process run one at a
                // time.
                lock (lastLogServiceTsLock)
                {
                // The clock value is pushed forward in 4 ms steps until it is more than 4 ms after
                // the last timestamp used. If now equals the last value, it becomes last+4 ms,
                // which is still not beyond last+4 ms, and then last+8 ms, which is kept. If now
                // is already 10 ms later, it is used as is.
                DateTime currentDateTime = System.DateTime.Now;

                // Logging time needs to be unique to preserve the log service timestamp key
                while (currentDateTime <= lastLogServiceTs.AddMilliseconds(4))
                {
                    currentDateTime = currentDateTime.AddMilliseconds(4);
                }

                routingTransLogDto.setLogServiceTs(currentDateTime);

                // In this method the control record flag is always written as an empty string.
                routingTransLogDto.setControlRecordF("");
                routingTransLogDto.setlastUpdTs(System.DateTime.Now);
                routingTransLogDto.setlastUpdUser(userId);
                transLogDao.insertTransLog(routingTransLogDto);
                // This is updated only after the insert returns, so a failed insert leaves the
                // previous timestamp in place for the next caller.
                lastLogServiceTs = currentDateTime;
                }

            }
            catch (Exception e)
            {
                
                throw new BusinessException("Exception in TransLog.insertTransLog() :" + e.Message, e);
            }
            return strFailInsertTrans;
        }

        /// <summary>
        /// Transes the log back out odow.
        /// </summary>
        /// <param name="sessionNbr">The session NBR.</param>
        /// <param name="serviceTransID">The service trans ID.</param>
        /// <param name="programGroupInd">The program group ind.</param>
        /// <param name="irpContext">The IRP context.</param>
        /// <returns></returns>
        /// <exception cref="BusinessException">Exception in TransLog.transLogBackOutOdow() :" + e.Message</exception>
        public int transLogBackOutOdow(long sessionNbr, long serviceTransID, String programGroupInd, SessionContext irpContext)
        {
            logger.debug("Entering TransLog.transLogBackOutOdow()");
            Dictionary<string, object> paramList = new Dictionary<string, object>();
            paramList.Add("sessionNbr", sessionNbr);
            paramList.Add("serviceTransID", serviceTransID);
            paramList.Add("programGroupInd", programGroupInd);
            int transacStatus = 0;
            String tableName = null;
            try
            {
                // The codes PIV, ILD, IRT, INV and PAY fetch the session's rows for that program
                // group. Any other code fetches by session and service transaction id instead. A
                // null programGroupInd throws on Equals and ends in a BusinessException.
                if (programGroupInd.Equals("PIV"))
                {
                    tlogDtos = transLogDao.fetchTransLog(sessionNbr, "PIV");
                }
                else if (programGroupInd.Equals("ILD"))
                {
                    tlogDtos = transLogDao.fetchTransLog(sessionNbr, "ILD");
                }
                else if (programGroupInd.Equals("IRT"))
                {
                    tlogDtos = transLogDao.fetchTransLog(sessionNbr, "IRT");
                }
                else if (programGroupInd.Equals(INVOICE_PROGRAM_ID))
                {
                    tlogDtos = transLogDao.fetchTransLog(sessionNbr, "INV");
                }
                else if (programGroupInd.Equals(MICRO_PAYMENT_PROCESS))
                {
                    tlogDtos = transLogDao.fetchTransLog(sessionNbr, MICRO_PAYMENT_PROCESS);
                }
                else
                    tlogDtos = transLogDao.fetchTransLog(sessionNbr, serviceTransID);

                // A null result from the DAO skips the loop, and the method returns 0. Null
                // entries in the array are passed over.
                while (tlogDtos != null && transLogCounter < tlogDtos.Length)
                {

                    RoutingTransLogDto dto = tlogDtos[transLogCounter];
                    if (null != dto)
                    {
                        // Trim is called on the stored name, so a row whose table name is null
                        // throws and the whole call fails with a BusinessException.
                        tableName = dto.getdb2TableName().Trim();
                        // Names are matched without regard to case against the permit, permit
                        // history, load dimension, route, invoice, payment, monthly and
                        // saved-route table names.
                        if ((true == StringUtil.equalsIgnoreCase(tableName, DBTableNames.MCS_PERMIT_ODOW_SUP)) ||
                            (true == StringUtil.equalsIgnoreCase(tableName, DBTableNames.MCS_PERMIT_ODOW)) ||
                            (true == StringUtil.equalsIgnoreCase(tableName, DBTableNames.MCS_PERMIT_ODOW_VEH)) ||
                            (true == StringUtil.equalsIgnoreCase(tableName, DBTableNames.MCS_PERMIT_ODOW_HIST)) ||
                            (true == StringUtil.equalsIgnoreCase(tableName, DBTableNames.MCS_PERMIT_ODOW_LOAD_DIM)) ||
                            (true == StringUtil.equalsIgnoreCase(tableName, DBTableNames.MCS_PERMIT_ODOW_LOAD_DIM_HIST)) ||
                            (true == StringUtil.equalsIgnoreCase(tableName, DBTableNames.MCS_PERMIT_ROUTE)) ||
                            (true == StringUtil.equalsIgnoreCase(tableName, DBTableNames.MCS_INVOICE)) ||
                            (true == StringUtil.equalsIgnoreCase(tableName, DBTableNames.MCS_PAYMENT)) ||
                            (true == StringUtil.equalsIgnoreCase(tableName, DBTableNames.MCS_PERMIT_MONTHLY_INV)) ||
                            (true == StringUtil.equalsIgnoreCase(tableName, DBTableNames.MCS_PERMIT_MONTHLY_STMT)) ||
                            (true == StringUtil.equalsIgnoreCase(tableName, DBTableNames.MCS_SAVE_ROUTE_TRIP)))
                        {
                        }
                    }
                    transLogCounter++;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLog.transLogBackOutOdow()-Data[" + StringUtil.GiveStringOfParas(paramList) + "," + StringUtil.InvokeMethods(irpContext)  + "]" +  e.Message, e);
                transacStatus = 2;
                throw new BusinessException("Exception in TransLog.transLogBackOutOdow() :" + e.Message, e);

            }
            logger.debug("Exiting TransLog.transLogBackOutOdow()");
            return transacStatus;
        }

        /// <summary>
        /// Returns currStr when it differs from tranStrAf and transStrBe when the two are equal.
        /// For example, currStr 7, tranStrAf 5 and transStrBe 3 give 7, while currStr 5 with the
        /// same others gives 3. The Int16 and Int64 overloads below follow the same rule.
        /// </summary>
        private int margeData(int currStr, int tranStrAf, int transStrBe)
        {
            if (currStr != tranStrAf)
                return currStr;
            else
                return transStrBe;
        }
        private Int16 margeData(Int16 currStr, Int16 tranStrAf, Int16 transStrBe)
        {
            if (currStr != tranStrAf)
                return currStr;
            else
                return transStrBe;
        }
        /// <summary>
        /// Same rule with exact floating-point comparison. A NaN currStr never equals tranStrAf, so
        /// NaN is returned as is; the Double overload below behaves the same way.
        /// </summary>
        private Single margeData(Single currStr, Single tranStrAf, Single transStrBe)
        {
            if (currStr != tranStrAf)
                return currStr;
            else
                return transStrBe;
        }

        private Double margeData(Double currStr, Double tranStrAf, Double transStrBe)
        {
            if (currStr != tranStrAf)
                return currStr;
            else
                return transStrBe;
        }

        private Int64 margeData(Int64 currStr, Int64 tranStrAf, Int64 transStrBe)
        {
            if (currStr != tranStrAf)
                return currStr;
            else
                return transStrBe;
        }
        /// <summary>
        /// Equality here is decided by StringUtil.isEqual rather than by the string operator.
        /// </summary>
        private String margeData(String currStr, String tranStrAf, String transStrBe)
        {
            if (!StringUtil.isEqual(currStr, tranStrAf))
                return currStr;
            else
                return transStrBe;
        }

        /// <summary>
        /// A MinValue currStr is returned whatever tranStrAf is, because the first two branches
        /// both yield MinValue. Otherwise the usual rule applies, and Equals compares ticks
        /// exactly.
        /// </summary>
        private DateTime margeData(DateTime currStr, DateTime tranStrAf, DateTime transStrBe)
        {
            if (currStr==DateTime.MinValue && tranStrAf!=DateTime.MinValue)
                return currStr;
            else if (currStr==DateTime.MinValue && tranStrAf==DateTime.MinValue)
                return DateTime.MinValue;
            else if (!currStr.Equals(tranStrAf))
                return currStr;
            else
                return transStrBe;
        }

        // merging data

        private int mergeData(int currStr, int tranStrAf, int transStrBe)
        {
            // Same rule as the margeData overloads: a current value that differs from the after
            // value wins, otherwise the before value is returned. The Int16, Single and Int64
            // overloads below compare exactly in the same way.
            if (currStr != tranStrAf)
                return currStr;
            else
                return transStrBe;
        }

        private Int16 mergeData(Int16 currStr, Int16 transStrAf, Int16 transStrBe)
        {
            if (currStr != transStrAf)
                return currStr;
            else
                return transStrBe;
        }

        private Single mergeData(Single currStr, Single transStrAf, Single transStrBe)
        {
            if (currStr != transStrAf)
                return currStr;
            else
                return transStrBe;
        }

        /// <summary>
        /// Both values are rounded to two places before comparing, so 1.004 and 1.001 both become
        /// 1.00 and count as equal, and transStrBe is returned.
        /// </summary>
        private Double mergeData(Double currStr, Double transStrAf, Double transStrBe)
        {
            if (Math.Round(currStr, 2) != Math.Round(transStrAf, 2))
                return currStr;
            else
                return transStrBe;
        }

        /// <summary>
        /// Math.Round rounds midpoints to even by default, so the decimals 2.345 and 2.34 both
        /// round to 2.34 and transStrBe is returned.
        /// </summary>
        private Decimal mergeData(Decimal currStr, Decimal transStrAf, Decimal transStrBe)
        {
            if (Math.Round(currStr, 2) != Math.Round(transStrAf, 2))
                return currStr;
            else
                return transStrBe;
        }
        private Int64 mergeData(Int64 currStr, Int64 transStrAf, Int64 transStrBe)
        {
            if (currStr != transStrAf)
                return currStr;
            else
                return transStrBe;
        }
        private DateTime mergeData(DateTime currStr, DateTime transStrAf, DateTime transStrBe)
        {
            // The comparison uses text formatted to whole seconds, so values that differ only in
            // milliseconds count as equal and transStrBe is returned.
            if (currStr.ToString("yyyy/MM/dd HH:mm:ss") != transStrAf.ToString("yyyy/MM/dd HH:mm:ss"))
                return currStr;
            else
                return transStrBe;
        }

        private String mergeData(String currStr, String transStrAf, String transStrBe)
        {
            // When both strings are non-null, the comparison ignores case through ToUpper, so
            // "abc" against "ABC" returns transStrBe. If either is null, the operator decides:
            // null against "" returns currStr, and two nulls return transStrBe.
            if (currStr != null && transStrAf != null)
            {
                if (currStr.ToUpper() != transStrAf.ToUpper())
                    return currStr;
                else
                    return transStrBe;
            }
            else
            {
                if (currStr != transStrAf)
                    return currStr;
                else
                    return transStrBe;
            }
        }
    }
}
