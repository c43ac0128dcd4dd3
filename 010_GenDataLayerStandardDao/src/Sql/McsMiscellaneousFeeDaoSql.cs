/*
 * Reads and writes rows of the MCS_MISCELLANEOUS_FEE table through an injected IDao, which
 * supplies connections, commands, parameters and typed column readers. Each data method follows
 * the same path: get a connection, build a command from one of the static SQL strings, bind named
 * parameters into an array in order, execute, and then close the reader (where one is used), the
 * command and the connection in a finally block. No connection is held between calls, so the
 * methods may be called in any order. Row queries turn each reader row into a
 * McsMiscellaneousFeeDto through rsToDto. The report method assembles its WHERE clause at run time
 * and returns a DataSet, and getfinTransIdSeq draws the next number from a database sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.DataLayer.Abstract.BasicDao;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Keeps no per-call state in fields. Connections, commands and readers are locals of each
    /// method, so nothing has to be reset between one call and the next.
    /// </summary>
    public class McsMiscellaneousFeeDaoSql : BasicDao, McsMiscellaneousFeeDao
    {
        /// <summary>
        /// The IDao is stored without a null check, so a null argument only shows up as a
        /// NullReferenceException on the first data call. _isInitialized is set last, after the
        /// IDao and logger are in place.
        /// </summary>
        public McsMiscellaneousFeeDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsMiscellaneousFeeDaoSql));
            _isInitialized = true;
        }
        /// <summary>
        /// Writes one fee row. The thirteen values bound here correspond one to one with the
        /// thirteen columns and placeholders in SQL_INSERT_MCS_MISCELLANEOUS_FEE. Only DbException
        /// is caught and wrapped as DaoException. Other exceptions, such as the
        /// NullReferenceException raised by a null dto, pass through unwrapped, but the finally
        /// block still closes whatever was opened.
        /// </summary>
        public void insertMcsMiscellaneousFeeDto(McsMiscellaneousFeeDto mcsMiscellaneousFeeDto)
        {
            logger.debug("Entering McsMiscellaneousFeeDaoSql.insertMcsMiscellaneousFeeDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_MISCELLANEOUS_FEE);

                int idx = 0;
                // The size passed here must equal the number of PopulateIDbDataParameter calls
                // below. Adding a column means raising this count, adding a call, and adding the
                // column and placeholder to the SQL; an extra call without a larger array makes
                // idx run past the end and throw IndexOutOfRangeException.
                IDbDataParameter[] arrsqlparam = _daoImpl.CreateIDbDataParameter(cmd, 13);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "ACCOUNT_NBR", mcsMiscellaneousFeeDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "CREATE_TS", mcsMiscellaneousFeeDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "CREATE_USERID", mcsMiscellaneousFeeDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "LAST_UPD_TS", mcsMiscellaneousFeeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "LAST_UPD_USERID", mcsMiscellaneousFeeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "OFFICE_ID", mcsMiscellaneousFeeDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "QUANTITY", mcsMiscellaneousFeeDto.Quantity);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "SESSION_NBR", mcsMiscellaneousFeeDto.SessionNbr);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "SRVC_FEE_AMT", mcsMiscellaneousFeeDto.SrvcFeeAmt);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "SRVC_FEE_TYPE", mcsMiscellaneousFeeDto.SrvcFeeType);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "Transaction_Id", mcsMiscellaneousFeeDto.TransactionId);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "ADJUSTMENT", mcsMiscellaneousFeeDto.ADJUSTMENT);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "Fee_AMT", mcsMiscellaneousFeeDto.FeeAMT);
                // Parameters are attached to the command only after every slot has been populated.
                _daoImpl.AddRange(cmd, arrsqlparam);

                cmd.ExecuteNonQuery();

            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsMiscellaneousFeeDaoSql.insertMcsMiscellaneousFeeDto()@" + e.Message);
                throw new DaoException("Exception in McsMiscellaneousFeeDaoSql.insertMcsMiscellaneousFeeDto():" + e.Message, e);
            }
            finally
            {
                if (reader != null)
                    reader.Close();

                if (cmd != null)
                    cmd.Dispose();

                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsMiscellaneousFeeDaoSql.insertMcsMiscellaneousFeeDto()");
        }

        /// <summary>
        /// Returns the next value of the database sequence queried by GET_FIN_TRANS_ID_SEQ, or 0 if
        /// the query returns no row. Each call advances the sequence whether or not the caller uses
        /// the number. Any exception is caught and rethrown as a plain Exception rather than
        /// DaoException, so a caller that catches only DaoException will not intercept failures
        /// from this method.
        /// </summary>
        public int getfinTransIdSeq()
        {
            logger.debug("Entering McsMiscellaneousFeeDaoSql.getfinTransIdSeq()");
            int finTransId = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(conn, GET_FIN_TRANS_ID_SEQ);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // The column is read by the alias seq given in the SQL. Convert.ToInt32 throws
                    // OverflowException when the value is beyond Int32.MaxValue, for example
                    // 2147483648 from a bigint sequence, and the catch below then wraps that
                    // error.
                    finTransId = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsMiscellaneousFeeDaoSql.getfinTransIdSeq():" + e);
                throw new Exception("Exception in McsMiscellaneousFeeDaoSql.getfinTransIdSeq():" + e.Message, e);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsMiscellaneousFeeDaoSql.getfinTransIdSeq()");
            return finTransId;
        }

        /// <summary>
        /// Finds a fee row by account, session and fee type and returns null when none matches.
        /// Only the first row read is mapped. If several rows match, the rest are ignored, and
        /// which row comes first is up to the database because the SQL has no ORDER BY.
        /// </summary>
        public McsMiscellaneousFeeDto getMcsMiscellaneousFeeDto(String accountNbr, String sessionNbr, String srvcFeeType)
        {
            logger.debug("Entering McsMiscellaneousFeeDaoSql.getMcsMiscellaneousFeeDto()");
            Dictionary<String, Object> criteria = new Dictionary<String, Object>();

            McsMiscellaneousFeeDto mcsMiscellaneousFeeDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_MISCELLANEOUS_FEE);

                int idx = 0;
                // Three slots, one for each placeholder in SQL_GET_MCS_MISCELLANEOUS_FEE.
                IDbDataParameter[] arrsqlparam3 = _daoImpl.CreateIDbDataParameter(cmd, 3);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam3[idx++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam3[idx++], "SESSION_NBR", sessionNbr);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam3[idx++], "SRVC_FEE_TYPE", srvcFeeType);
                _daoImpl.AddRange(cmd, arrsqlparam3);

                reader = cmd.ExecuteReader();

                if (reader.Read())
                {
                    // rsToDto reads the current row by column name, so it may only run after Read
                    // has returned true and positioned the reader on a row.
                    mcsMiscellaneousFeeDto = this.rsToDto(reader);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsMiscellaneousFeeDaoSql.getMcsMiscellaneousFeeDto()@" + e.Message);
                throw new DaoException("Exception in McsMiscellaneousFeeDaoSql.getMcsMiscellaneousFeeDto():" + e.Message, e);
            }
            finally
            {
                if (reader != null)
                    reader.Close();

                if (cmd != null)
                    cmd.Dispose();

                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsMiscellaneousFeeDaoSql.getMcsMiscellaneousFeeDto()");
            return mcsMiscellaneousFeeDto;
        }

        /// <summary>
        /// Uses the same filter as getMcsMiscellaneousFeeDto but keeps the last matching row
        /// instead of the first. It returns null when nothing matches, and when exactly one row
        /// matches both methods return the same data.
        /// </summary>
        public McsMiscellaneousFeeDto getMcsMiscellaneousFeeForInquiryDto(String accountNbr, String sessionNbr, String srvctype)
        {
            logger.debug("Entering McsMiscellaneousFeeDaoSql.getMcsMiscellaneousFeeForInquiryDto()");
            Dictionary<String, Object> criteria = new Dictionary<String, Object>();

            McsMiscellaneousFeeDto mcsMiscellaneousFeeDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_MISCELLANEOUS_FEE_INQUIRY);

                int idx = 0;
                IDbDataParameter[] arrsqlparam3 = _daoImpl.CreateIDbDataParameter(cmd, 3);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam3[idx++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam3[idx++], "SESSION_NBR", sessionNbr);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam3[idx++], "SRVC_FEE_TYPE", srvctype);
                _daoImpl.AddRange(cmd, arrsqlparam3);

                reader = cmd.ExecuteReader();

                // Each pass replaces the previous dto. For example, if three rows A, B and C come
                // back in that order, C is returned and A and B are discarded.
                while (reader.Read())
                {
                    mcsMiscellaneousFeeDto = this.rsToDto(reader);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsMiscellaneousFeeDaoSql.getMcsMiscellaneousFeeForInquiryDto()@" + e.Message);
                throw new DaoException("Exception in McsMiscellaneousFeeDaoSql.getMcsMiscellaneousFeeForInquiryDto():" + e.Message, e);
            }
            finally
            {
                if (reader != null)
                    reader.Close();

                if (cmd != null)
                    cmd.Dispose();

                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsMiscellaneousFeeDaoSql.getMcsMiscellaneousFeeForInquiryDto()");
            return mcsMiscellaneousFeeDto;
        }

        public void updateMcsMiscellaneousFeeDto(McsMiscellaneousFeeDto mcsMiscellaneousFeeDto)
        {
            logger.debug("Entering McsMiscellaneousFeeDaoSql.updateMcsMiscellaneousFeeDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_MISCELLANEOUS_FEE);

                int idx = 0;
                // The size 13 matches the calls below; keep the two in step when a bound value is
                // added or removed.
                IDbDataParameter[] arrsqlparam = _daoImpl.CreateIDbDataParameter(cmd, 13);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "CREATE_TS", mcsMiscellaneousFeeDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "CREATE_USERID", mcsMiscellaneousFeeDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "LAST_UPD_TS", mcsMiscellaneousFeeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "LAST_UPD_USERID", mcsMiscellaneousFeeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "OFFICE_ID", mcsMiscellaneousFeeDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "QUANTITY", mcsMiscellaneousFeeDto.Quantity);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "SRVC_FEE_AMT", mcsMiscellaneousFeeDto.SrvcFeeAmt);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "ACCOUNT_NBR", mcsMiscellaneousFeeDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "SESSION_NBR", mcsMiscellaneousFeeDto.SessionNbr);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "SRVC_FEE_TYPE", mcsMiscellaneousFeeDto.SrvcFeeType);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "Transaction_Id", mcsMiscellaneousFeeDto.TransactionId);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "ADJUSTMENT", mcsMiscellaneousFeeDto.ADJUSTMENT);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "Fee_AMT", mcsMiscellaneousFeeDto.FeeAMT);
                _daoImpl.AddRange(cmd, arrsqlparam);

                // The affected-row count is discarded, so an update that matches no row returns
                // normally, just as one that matches many does.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsMiscellaneousFeeDaoSql.updateMcsMiscellaneousFeeDto()@" + e.Message);
                throw new DaoException("Exception in McsMiscellaneousFeeDaoSql.updateMcsMiscellaneousFeeDto():" + e.Message, e);
            }
            finally
            {
                if (reader != null)
                    reader.Close();

                if (cmd != null)
                    cmd.Dispose();

                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsMiscellaneousFeeDaoSql.updateMcsMiscellaneousFeeDto()");
        }

        /// <summary>
        /// Removes the rows matching all three keys. Matching nothing is not an error, because the
        /// row count is not checked. Any exception is caught and rethrown as a plain Exception,
        /// unlike the DaoException used by insert, get and update.
        /// </summary>
        public void deleteMcsMiscellaneousFeeDto(String accountNbr, String sessionNbr, String srvcFeeType)
        {
            logger.debug("Entering McsMiscellaneousFeeDaoSql.deleteMcsMiscellaneousFeeDto()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            // No reader is opened here, so the finally block closes only the command and the
            // connection.
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_MISCELLANEOUS_FEE);

                int idx = 0;
                IDbDataParameter[] arrsqlparam = _daoImpl.CreateIDbDataParameter(cmd, 3);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "SESSION_NBR", sessionNbr);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "SRVC_FEE_TYPE", srvcFeeType);
                _daoImpl.AddRange(cmd, arrsqlparam);

                cmd.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsMiscellaneousFeeDaoSql.deleteMcsMiscellaneousFeeDto():" + e.Message);
                throw new Exception("Exception in McsMiscellaneousFeeDaoSql.deleteMcsMiscellaneousFeeDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsMiscellaneousFeeDaoSql.deleteMcsMiscellaneousFeeDto()");
        }
        /// <summary>
        /// Copies the current reader row into a new dto. Each column is looked up by name with a
        /// typed IDao getter: account, quantity, session and transaction id as int, the two
        /// timestamps as DateTime, the three amounts as decimal, and the user ids, office and fee
        /// type as strings. Every caller runs a Select * over MCS_MISCELLANEOUS_FEE, so all
        /// thirteen columns are present. The reader is not advanced here, and null comes back only
        /// when the reader itself is null.
        /// </summary>
        private McsMiscellaneousFeeDto rsToDto(IDataReader dr)
        {
            McsMiscellaneousFeeDto mcsMiscellaneousFeeDto = null;
            if (dr != null)
            {
                mcsMiscellaneousFeeDto = new McsMiscellaneousFeeDto();

                mcsMiscellaneousFeeDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                mcsMiscellaneousFeeDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsMiscellaneousFeeDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mcsMiscellaneousFeeDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsMiscellaneousFeeDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsMiscellaneousFeeDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsMiscellaneousFeeDto.Quantity = _daoImpl.getIntValue(dr, "QUANTITY");
                mcsMiscellaneousFeeDto.SessionNbr = _daoImpl.getIntValue(dr, "SESSION_NBR");
                mcsMiscellaneousFeeDto.SrvcFeeAmt = _daoImpl.getDecimalValue(dr, "SRVC_FEE_AMT");
                mcsMiscellaneousFeeDto.SrvcFeeType = _daoImpl.getStringValue(dr, "SRVC_FEE_TYPE");
                mcsMiscellaneousFeeDto.TransactionId = _daoImpl.getIntValue(dr, "Transaction_Id");
                mcsMiscellaneousFeeDto.ADJUSTMENT = _daoImpl.getDecimalValue(dr, "ADJUSTMENT");
                mcsMiscellaneousFeeDto.FeeAMT = _daoImpl.getDecimalValue(dr, "Fee_AMT");

            }
            return mcsMiscellaneousFeeDto;
        }

        /// <summary>
        /// Returns every fee row for a session and transaction id, in whatever order the database
        /// yields them. The list is empty, not null, when nothing matches.
        /// </summary>
        public List<McsMiscellaneousFeeDto> getMiscellaneousDtoForLedger(int sessionNo, int TransID)
        {
            logger.debug("Entering McsPaymentPlanDaoSql.getMiscellaneousDtoForLedger()");
            // criteria is filled only so that the failure log below can show the arguments through
            // SerializationUtil.GiveStringOfParas.
            Dictionary<String, Object> criteria = new Dictionary<String, Object>();
            criteria.Add("sessionNo", sessionNo);
            criteria.Add("TransID", TransID);
            List<McsMiscellaneousFeeDto> mcsMiscellaneousFeeDtoList = new List<McsMiscellaneousFeeDto>();
            McsMiscellaneousFeeDto mcsMiscellaneousFeeDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_MISCELLANEOUS_FEE_LEDGER);
                int idx = 0;
                IDbDataParameter[] arrsqlparam = _daoImpl.CreateIDbDataParameter(cmd, 2);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "SESSION_NBR", sessionNo);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "Transaction_Id", TransID);
                _daoImpl.AddRange(cmd, arrsqlparam);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    mcsMiscellaneousFeeDto = this.rsToDto(reader);
                    mcsMiscellaneousFeeDtoList.Add(mcsMiscellaneousFeeDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPaymentPlanDaoSql.getMiscellaneousDtoForLedger()-Data[" + SerializationUtil.GiveStringOfParas(criteria) + "]:" + e.Message);
                throw new DaoException("Exception in McsPaymentPlanDaoSql.getMiscellaneousDtoForLedger():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (reader != null)
                    reader.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsPaymentPlanDaoSql.getMiscellaneousDtoForLedger()");
            return mcsMiscellaneousFeeDtoList;
        }

        /// <summary>
        /// Builds the report query at run time. Each filter argument that is set appends one
        /// condition to SQL_GET_MCS_MISCELLANEOUS_FEE_REPORT and adds one to count. The same tests
        /// then run again in the same order to fill a parameter array of exactly count slots, and a
        /// data adapter loads the result into a DataSet.
        /// </summary>
        public DataSet getMiscellaneousDtoForReport(DateTime startDate, DateTime endDate, String locId, String userID, String feeType)
        {
            logger.debug("Entering McsPaymentPlanDaoSql.getMiscellaneousDtoForReport()");
            Dictionary<String, Object> criteria = new Dictionary<String, Object>();
            criteria.Add("startDate", startDate);
            criteria.Add("endDate", endDate);
            criteria.Add("locId", locId);
            criteria.Add("userID", userID);
            criteria.Add("feeType", feeType);
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDbDataAdapter adapter = null;
            DataSet ds = new DataSet();

            try
            {
                String sql = SQL_GET_MCS_MISCELLANEOUS_FEE_REPORT;
                // count sizes the parameter array below, so it must equal the number of conditions
                // appended. A test changed in only one of the two blocks puts the placeholders and
                // the bound values out of step.
                int count = 0;
                // DateTime.MinValue means no lower bound. When a start date is set, it is
                // inclusive because the condition uses >=.
                if (startDate != DateTime.MinValue)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " I.FIN_PAY_DT >= @START_DATE");
                    count++;
                }
                // The end date is exclusive because the condition uses <. Passing midnight after
                // the last wanted day covers that whole day, and DateTime.MinValue again means no
                // bound.
                if (endDate != DateTime.MinValue)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " I.FIN_PAY_DT < @END_DATE");
                    count++;
                }
                // A blank locId, or the value O compared case-insensitively, adds no office
                // filter, so both cases return every office.
                if (StringUtil.isNotBlank(locId) && !StringUtil.equalsIgnoreCase(locId, "O"))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " I.OFFICE_ID =@LOC_ID ");
                    count++;
                }
                if (StringUtil.isNotBlank(userID))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " I.LAST_UPD_USERID =@USER_ID ");
                    count++;
                }
                // Example: a start date set, endDate at MinValue, locId "o", a blank userID and a
                // set feeType give count 2, with START_DATE bound in slot 0 and FEE_TYPE in slot
                // 1.
                if (StringUtil.isNotBlank(feeType))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " B.SRVC_FEE_TYPE =@FEE_TYPE ");
                    count++;
                }

                // The adapter is created before the connection. If this step throws, conn and cmd
                // are still null and the finally block has nothing to close.
                adapter = _daoImpl.CreateIDbDataAdapter();
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                // With no filters count is 0, and the base query runs with only its fixed join
                // conditions.
                IDbDataParameter[] arrsqlparam = _daoImpl.CreateIDbDataParameter(cmd, count);
                int idx = 0;
                // These tests must mirror the ones above exactly and in the same order, so that
                // each appended placeholder gets its value and idx finishes equal to count.
                if (startDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "START_DATE", startDate);
                }
                if (endDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "END_DATE", endDate);
                }
                if (StringUtil.isNotBlank(locId) && !StringUtil.equalsIgnoreCase(locId, "O"))
                {
                    _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "LOC_ID", locId);
                }
                if (StringUtil.isNotBlank(userID))
                {
                    _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "USER_ID", userID);
                }
                if (StringUtil.isNotBlank(feeType))
                {
                    _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "FEE_TYPE", feeType);
                }
                _daoImpl.AddRange(cmd, arrsqlparam);
                adapter.SelectCommand = cmd;
                // Fill loads the whole result into ds in memory, and ds is returned even when the
                // query matched no rows.
                adapter.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPaymentPlanDaoSql.getMiscellaneousDtoForReport()-Data[" + SerializationUtil.GiveStringOfParas(criteria) + "]:" + e.Message);
                throw new DaoException("Exception in McsPaymentPlanDaoSql.getMiscellaneousDtoForReport():" + e.Message, e);
            }
            finally
            {
             
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsPaymentPlanDaoSql.getMiscellaneousDtoForReport()");
            return ds;

        }

        /// <summary>
        /// Returns every fee row for an account and session as a list, which is empty when nothing
        /// matches. The Invoice argument only appears in the failure log data and does not filter
        /// the query.
        /// </summary>
        public List<McsMiscellaneousFeeDto> getMcsMiscellaneousFeeDtoList(String AccountNumber, String Invoice, String SessionNbr)
        {
            logger.debug("Entering McsPaymentPlanDaoSql.getMcsMiscellaneousFeeDtoList()");
            Dictionary<String, Object> criteria = new Dictionary<String, Object>();
            criteria.Add("AccountNumber", AccountNumber);
            criteria.Add("SessionNbr", SessionNbr);
            criteria.Add("Invoice", Invoice);
            List<McsMiscellaneousFeeDto> mcsMiscellaneousFeeDtoList = new List<McsMiscellaneousFeeDto>();
            McsMiscellaneousFeeDto mcsMiscellaneousFeeDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_MISCELLANEOUS_FEE_Details);
                int idx = 0;
                // Two slots, one for each placeholder in SQL_GET_MCS_MISCELLANEOUS_FEE_Details.
                IDbDataParameter[] arrsqlparam = _daoImpl.CreateIDbDataParameter(cmd, 2);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "ACCOUNT_NBR", AccountNumber);
                _daoImpl.PopulateIDbDataParameter(arrsqlparam[idx++], "SESSION_NBR", SessionNbr);
                _daoImpl.AddRange(cmd, arrsqlparam);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    mcsMiscellaneousFeeDto = this.rsToDto(reader);
                    mcsMiscellaneousFeeDtoList.Add(mcsMiscellaneousFeeDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPaymentPlanDaoSql.getMcsMiscellaneousFeeDtoList()-Data[" + SerializationUtil.GiveStringOfParas(criteria) + "]:" + e.Message);
                throw new DaoException("Exception in McsPaymentPlanDaoSql.getMcsMiscellaneousFeeDtoList():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (reader != null)
                    reader.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsPaymentPlanDaoSql.getMcsMiscellaneousFeeDtoList()");
            return mcsMiscellaneousFeeDtoList;
        }
        #region SQL
        /// <summary>
        /// The column list and the VALUES placeholders run in the same order, thirteen of each.
        /// SCHEMA_TRANS is concatenated when the static fields are initialised, so the schema
        /// prefix is fixed once these strings are built.
        /// </summary>
        private static String SQL_INSERT_MCS_MISCELLANEOUS_FEE = @"Insert into " + SCHEMA_TRANS + @".MCS_MISCELLANEOUS_FEE
            (ACCOUNT_NBR,
             CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             QUANTITY,
             SESSION_NBR,
             SRVC_FEE_AMT,
             SRVC_FEE_TYPE,
            Transaction_Id,
            ADJUSTMENT,
            Fee_AMT)
            values
            (@ACCOUNT_NBR,
             @CREATE_TS,
             @CREATE_USERID,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,
             @QUANTITY,
             @SESSION_NBR,
             @SRVC_FEE_AMT,
             @SRVC_FEE_TYPE,
@Transaction_Id,
@ADJUSTMENT,
@Fee_AMT)";

        /// <summary>
        /// Select * returns every column rsToDto looks up by name; narrowing the column list would
        /// leave some of those lookups without a column.
        /// </summary>
        private static String SQL_GET_MCS_MISCELLANEOUS_FEE = @"Select * from " + SCHEMA_TRANS + @".MCS_MISCELLANEOUS_FEE
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and SESSION_NBR = @SESSION_NBR
              and SRVC_FEE_TYPE = @SRVC_FEE_TYPE";

        /// <summary>
        /// Sets only Transaction_Id. The WHERE clause has no SRVC_FEE_TYPE condition, so every fee
        /// type recorded for the account and session receives the same transaction id.
        /// </summary>
        private static String SQL_UPDATE_MCS_MISCELLANEOUS_FEE = @"Update " + SCHEMA_TRANS + @".MCS_MISCELLANEOUS_FEE
            set Transaction_Id = @Transaction_Id
where ACCOUNT_NBR = @ACCOUNT_NBR
              and SESSION_NBR = @SESSION_NBR
";

        /// <summary>
        /// All three key columns must match for a row to be deleted.
        /// </summary>
        private static String SQL_DELETE_MCS_MISCELLANEOUS_FEE = @"Delete from " + SCHEMA_TRANS + @".MCS_MISCELLANEOUS_FEE
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and SESSION_NBR = @SESSION_NBR
              and SRVC_FEE_TYPE = @SRVC_FEE_TYPE";
        /// <summary>
        /// Filters by account and session only, so every fee type for that pair is returned.
        /// </summary>
        private static String SQL_GET_MCS_MISCELLANEOUS_FEE_Details = @"Select * from " + SCHEMA_TRANS + @".MCS_MISCELLANEOUS_FEE
            where  ACCOUNT_NBR=@ACCOUNT_NBR
                   AND SESSION_NBR=@SESSION_NBR";
        /// <summary>
        /// The AS seq alias is the column name that getfinTransIdSeq reads, so the two must change
        /// together.
        /// </summary>
        private static String GET_FIN_TRANS_ID_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MV_FIN_PAY__FINANCIAL_TRANS AS seq";

        /// <summary>
        /// Same filter as SQL_GET_MCS_MISCELLANEOUS_FEE; the two lookup methods differ only in
        /// which matching row they keep.
        /// </summary>
        private static String SQL_GET_MCS_MISCELLANEOUS_FEE_INQUIRY = @"Select * from " + SCHEMA_TRANS + @".MCS_MISCELLANEOUS_FEE
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and SESSION_NBR = @SESSION_NBR
and SRVC_FEE_TYPE=@SRVC_FEE_TYPE";
        /// <summary>
        /// Selects fee rows by session and transaction id, the pair used by
        /// getMiscellaneousDtoForLedger.
        /// </summary>
        private static String SQL_GET_MCS_MISCELLANEOUS_FEE_LEDGER = @"Select * from " + SCHEMA_TRANS + @".MCS_MISCELLANEOUS_FEE
            where  SESSION_NBR=@SESSION_NBR
                   AND Transaction_Id=@Transaction_Id";
        private static String SQL_GET_MCS_MISCELLANEOUS_FEE_REPORT = @"SELECT A.INVOICE_NBR, A.ACCOUNT_NBR, G.FEE_GL_CD, F.BUS_NAME, F.DBA_NAME,
                                                                   B.SRVC_FEE_TYPE, G.CD_DESC, B.QUANTITY,
                                                                   B.FEE_AMT, A.OFFICE_ID
                                                              FROM " + SCHEMA_TRANS + @".MCS_MISCELLANEOUS A, 
                                                                   " + SCHEMA_TRANS + @".MCS_MISCELLANEOUS_FEE B,
                                                                   " + SCHEMA_TRANS + @".MCS_INVOICE C,
                                                                   " + SCHEMA_TRANS + @".MV_INVOICE_PAY D,
                                                                   " + SCHEMA_TRANS + @".MCS_BUS_CLIENT F, 
                                                                   " + SCHEMA_CD + @".CD_SRVC_FEE_TYPE G,
                                                                   " + SCHEMA_TRANS + @".MV_FIN_PAY I
                                                             WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR
                                                               AND A.SESSION_NBR = B.SESSION_NBR
                                                               AND A.TRANSACTION_ID = B.TRANSACTION_ID
                                                               AND A.INVOICE_NBR = C.INVOICE_NBR
                                                               AND A.ACCOUNT_NBR = C.CAN
                                                               AND C.INVOICE_NBR = D.INV_ID
                                                               AND A.ACCOUNT_NBR = F.CAN
                                                               AND F.UID1 = (SELECT MAX(G.UID1) FROM " + SCHEMA_TRANS + @".MCS_BUS_CLIENT G WHERE F.CAN = G.CAN)
                                                               AND B.FEE_AMT <> 0
                                                               AND G.SRVC_FEE_TYPE = B.SRVC_FEE_TYPE
                                                               AND G.APP_TYPE LIKE '%M%'
                                                               AND G.SRVC_FEE_TYPE_EFF_DT =
                                                                (SELECT MAX(H.SRVC_FEE_TYPE_EFF_DT)
                                                                   FROM " + SCHEMA_CD + @".CD_SRVC_FEE_TYPE H
                                                                  WHERE H.SRVC_FEE_TYPE = G.SRVC_FEE_TYPE)
                                                               AND I.FINANCIAL_TRANS = D.FINANCIAL_TRANS";
        #endregion
    }
}
