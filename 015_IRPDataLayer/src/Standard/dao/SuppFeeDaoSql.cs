/*
 * Reads, writes and reports on supplement administrative fee rows in MCS_IR_SUP_FEE, and runs
 * reporting queries that join supplements with payment plans, invoice payments and vehicle fees.
 * Each public method either runs its own query or hands its SQL and values to one of four private
 * helpers: executeWithDto (insert, update), executeForKey (deletes), getTotal (sums over one
 * supplement) and fillDataSet (the DataSet reports). Row reads go through rsToDto, except for the
 * grouped fee total. On failure each path logs the inputs and rethrows as a DaoException that
 * keeps the original exception as its inner exception. The constructor must run first, because it
 * sets the IDao and the logger that every method uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// SQL implementation of SuppFeeDao over MCS_IR_SUP_FEE, the supplement-level administrative
    /// fees (one row per supplement and fee type). Every method opens its own connection through
    /// the injected IDao and closes it before returning.
    /// </summary>
    public class SuppFeeDaoSql : BasicDao, SuppFeeDao
    {
        /// <summary>
        /// Names all thirteen columns, so every column of the new row comes from the DTO. The
        /// placeholder names match the update's, which lets executeWithDto bind both statements the
        /// same way.
        /// </summary>
        private static string SQL_INS_SUPP_FEE = @"INSERT INTO " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP_FEE
                (ACCOUNT_NBR,
                 FL_NBR,
                 FL_EXP_CCYY,
                 FL_EXP_MM,
                 SUP_NBR,
                 ADM_FEE_TYPE,
                 ADM_FEE_M,
                 ORI_FEE_M,
                 WAIVE_F,
                 LAST_UPD_TS,
                 LAST_UPD_USERID,
                 OFFICE_ID,
                 WORKSTATION_ID)
           VALUES(
                @ACCOUNT_NBR,
                @FL_NBR,
                @FL_EXP_CCYY,
                @FL_EXP_MM,
                @SUP_NBR,
                @ADM_FEE_TYPE,
                @ADM_FEE_M,
                @ORI_FEE_M,
                @WAIVE_F,
                @LAST_UPD_TS,
                @LAST_UPD_USERID,
                @OFFICE_ID,
                @WORKSTATION_ID)";

        /// <summary>
        /// The key columns and the fee type stay as they are; only the amounts, the waive flag and
        /// the audit columns change.
        /// </summary>
        private static string SQL_UPD_SUPP_FEE = @"UPDATE " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP_FEE
                SET    ADM_FEE_M = @ADM_FEE_M,
                       ORI_FEE_M = @ORI_FEE_M,
                       WAIVE_F = @WAIVE_F,
                       LAST_UPD_TS = @LAST_UPD_TS,
                       LAST_UPD_USERID = @LAST_UPD_USERID,
                       OFFICE_ID = @OFFICE_ID,
                       WORKSTATION_ID = @WORKSTATION_ID
                WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                AND    FL_NBR = @FL_NBR
                AND    FL_EXP_CCYY = @FL_EXP_CCYY
                AND    FL_EXP_MM = @FL_EXP_MM
                AND    SUP_NBR = @SUP_NBR
                AND    ADM_FEE_TYPE = @ADM_FEE_TYPE";

        /// <summary>
        /// Lists every fee type of one supplement. Ordering by ADM_FEE_TYPE makes getSuppFeeFor
        /// return the rows in a stable fee-type order.
        /// </summary>
        private static string SQL_FETCH_SUPP_FEES = @"SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP_FEE
                WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                AND    FL_NBR = @FL_NBR
                AND    FL_EXP_CCYY = @FL_EXP_CCYY
                AND    FL_EXP_MM = @FL_EXP_MM
                AND    SUP_NBR = @SUP_NBR
                ORDER BY ADM_FEE_TYPE";

        /// <summary>
        /// Adds the fee type to the supplement key. getSuppFee reads only the first row this
        /// returns.
        /// </summary>
        private static string SQL_FETCH_SUPP_FEE = @"SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP_FEE
                WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                AND    FL_NBR = @FL_NBR
                AND    FL_EXP_CCYY = @FL_EXP_CCYY
                AND    FL_EXP_MM = @FL_EXP_MM
                AND    SUP_NBR = @SUP_NBR
                AND    ADM_FEE_TYPE = @ADM_FEE_TYPE";

        /// <summary>
        /// Deletes one fee type of one supplement. It needs six parameters, so executeForKey must
        /// get a non-null fee type with this statement.
        /// </summary>
        private static string SQL_DEL_SUPP_FEE = @"DELETE FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP_FEE
                WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                AND    FL_NBR = @FL_NBR
                AND    FL_EXP_CCYY = @FL_EXP_CCYY
                AND    FL_EXP_MM = @FL_EXP_MM
                AND    SUP_NBR = @SUP_NBR
                AND    ADM_FEE_TYPE = @ADM_FEE_TYPE";

        /// <summary>
        /// Has no fee-type condition, so it removes the rows of every fee type of the supplement.
        /// executeForKey binds only the five key values when it gets a null fee type.
        /// </summary>
        private static string SQL_DEL_ALL_SUPP_FEE = @"DELETE FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP_FEE
                WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                AND    FL_NBR = @FL_NBR
                AND    FL_EXP_CCYY = @FL_EXP_CCYY
                AND    FL_EXP_MM = @FL_EXP_MM
                AND    SUP_NBR = @SUP_NBR";

        /// <summary>
        /// The fee rows of every supplement paid under the financial transaction.
        /// </summary>
        private static string SQL_FETCH_SUPP_FEES_FOR_FIN_TRANS = @"SELECT SF.* FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP_FEE SF
                INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S
                        ON S.ACCOUNT_NBR = SF.ACCOUNT_NBR
                           AND S.FL_NBR = SF.FL_NBR
                           AND S.FL_EXP_CCYY = SF.FL_EXP_CCYY
                           AND S.FL_EXP_MM = SF.FL_EXP_MM
                           AND S.SUP_NBR = SF.SUP_NBR
                WHERE  S.FINANCIAL_TRANS = @FINANCIAL_TRANS
                ORDER BY SF.ACCOUNT_NBR, SF.FL_NBR, SF.SUP_NBR, SF.ADM_FEE_TYPE";

        /// <summary>
        /// One row per supplement of the financial transaction, with its fees summed over all fee
        /// types.
        /// </summary>
        private static string SQL_FETCH_FEE_TOTAL_FOR_FIN_TRANS = @"SELECT SF.ACCOUNT_NBR, SF.FL_NBR, SF.FL_EXP_CCYY, SF.FL_EXP_MM, SF.SUP_NBR,
                       SUM(SF.ADM_FEE_M) AS ADM_FEE_M, SUM(SF.ORI_FEE_M) AS ORI_FEE_M
                FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP_FEE SF
                INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S
                        ON S.ACCOUNT_NBR = SF.ACCOUNT_NBR
                           AND S.FL_NBR = SF.FL_NBR
                           AND S.FL_EXP_CCYY = SF.FL_EXP_CCYY
                           AND S.FL_EXP_MM = SF.FL_EXP_MM
                           AND S.SUP_NBR = SF.SUP_NBR
                WHERE  S.FINANCIAL_TRANS = @FINANCIAL_TRANS
                GROUP BY SF.ACCOUNT_NBR, SF.FL_NBR, SF.FL_EXP_CCYY, SF.FL_EXP_MM, SF.SUP_NBR";

        /// <summary>
        /// A SUM with no GROUP BY always yields exactly one row, and its TOTAL is NULL when no fee
        /// row matches. That is why getTotal reads a single row with if rather than looping.
        /// </summary>
        private static string SQL_SUPP_ADM_FEE_TOTAL = @"SELECT SUM(ADM_FEE_M) AS TOTAL FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP_FEE
                WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                AND    FL_NBR = @FL_NBR
                AND    FL_EXP_CCYY = @FL_EXP_CCYY
                AND    FL_EXP_MM = @FL_EXP_MM
                AND    SUP_NBR = @SUP_NBR";

        /// <summary>
        /// The amount waived: original less charged fee, over the rows whose WAIVE_F marks them
        /// waived (Y, S, D, M or O, the same set VehSupFeeDaoSql leaves out as waived).
        /// </summary>
        private static string SQL_SUPP_ADM_FEE_WAIVED_TOTAL = @"SELECT SUM(ISNULL(ORI_FEE_M,0) - ISNULL(ADM_FEE_M,0)) AS TOTAL FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP_FEE
                WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                AND    FL_NBR = @FL_NBR
                AND    FL_EXP_CCYY = @FL_EXP_CCYY
                AND    FL_EXP_MM = @FL_EXP_MM
                AND    SUP_NBR = @SUP_NBR
                AND    WAIVE_F IN ('Y','S','D','M','O')";

        /// <summary>
        /// Vehicle administrative fees of the supplement (any expiry month of the year). The VIN
        /// filter is appended when a VIN is given, matched as searchJurFee matches it.
        /// </summary>
        private static string SQL_SUPP_ADM_FEE_TOTAL_FOR_JUR_INQ = @"SELECT SUM(A.ADM_FEE_M) AS TOTAL FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP_FEE A
                WHERE  A.ACCOUNT_NBR = @ACCOUNT_NBR
                AND    A.FL_NBR = @FL_NBR
                AND    A.FL_EXP_CCYY = @FL_EXP_CCYY
                AND    A.SUP_NBR = @SUP_NBR";

        /// <summary>
        /// Fees of the given type on supplements paid (P, C or R) in the half-open payment range.
        /// </summary>
        private static string SQL_SUPP_FEE_BY_FEE_TYPE = @"SELECT SUM(SF.ADM_FEE_M) AS TOTAL
                FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP_FEE SF,
                       " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S
                WHERE  S.ACCOUNT_NBR = SF.ACCOUNT_NBR
                       AND S.FL_NBR = SF.FL_NBR
                       AND S.FL_EXP_CCYY = SF.FL_EXP_CCYY
                       AND S.FL_EXP_MM = SF.FL_EXP_MM
                       AND S.SUP_NBR = SF.SUP_NBR
                       AND SF.ADM_FEE_TYPE = @ADM_FEE_TYPE
                       AND S.SUP_STAT_IND IN ( 'P', 'C', 'R' )
                       AND S.PAYMENT_DT >= @FROM_DATE
                       AND S.PAYMENT_DT < @TO_DATE";

        /// <summary>
        /// Open installments (status other than 'P') with the given plan (quarter) number, due in
        /// the date range, of supplements paid by quarterly installments.
        /// </summary>
        private static string SQL_OUTSTANDING_PARTIAL_PAY = @"SELECT S.ACCOUNT_NBR,
                       S.FL_NBR,
                       S.FL_EXP_CCYY,
                       S.FL_EXP_MM,
                       S.SUP_NBR,
                       S.SUP_TYPE_IND,
                       P.PLAN_NBR,
                       P.PAY_DUE_DT,
                       P.PAY_PLAN_STATUS,
                       P.AMOUNT_DUE - ISNULL(P.CREDIT_M,0) AS AMOUNT_DUE
                FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S,
                       " + BasicDao.SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN P
                WHERE  S.SUP_STAT_IND IN ( 'P', 'C', 'R' )
                       AND S.QUAT_PAY_F = 'Y'
                       AND S.PAY_OPTION != 'F'
                       AND P.ACCOUNT_NBR = S.ACCOUNT_NBR
                       AND P.FL_NBR = S.FL_NBR
                       AND P.FL_EXP_CCYY = S.FL_EXP_CCYY
                       AND P.FL_EXP_MM = S.FL_EXP_MM
                       AND P.SUP_NBR = S.SUP_NBR
                       AND P.PAY_PLAN_STATUS != 'P'
                       AND P.PLAN_NBR = @PLAN_NBR
                       AND P.PAY_DUE_DT BETWEEN @FROM_DATE AND @TO_DATE
                ORDER BY S.ACCOUNT_NBR, S.FL_NBR, S.SUP_NBR";

        /// <summary>
        /// The invoices paid through one cash drawer. INV_ID must stay the fifth column: the
        /// transaction inquiry reads it by position. The supplement columns (CAN, FL_NBR, SUP_NBR,
        /// SUP_TYPE, FL_EXP_MM, FL_EXP_CCYY) come from the supplement billed on the invoice, null
        /// when the invoice has none; the inquiry overwrites them.
        /// </summary>
        private static string SQL_SUPP_FOR_TRANSACTION_INQUIRY = @"SELECT F.FIN_PAY_DT      AS PAYMENT_DATE,
                       F.OFFICE_ID       AS OFFICE_IDL,
                       F.LAST_UPD_USERID AS USERID,
                       F.FINANCIAL_TRANS AS FIN_TRANS,
                       I.INV_ID          AS INV_ID,
                       S.ACCOUNT_NBR     AS CAN,
                       S.FL_NBR,
                       S.SUP_NBR,
                       S.SUP_TYPE_IND    AS SUP_TYPE,
                       S.FL_EXP_MM,
                       S.FL_EXP_CCYY
                FROM   " + BasicDao.SCHEMA_TRANS + @".MV_FIN_PAY F
                       INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY I
                               ON F.PAY_REF_ID = I.PAY_REF_ID
                                  AND F.FINANCIAL_TRANS = I.FINANCIAL_TRANS
                       INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE IV
                               ON I.INV_ID = IV.INVOICE_NBR
                                  AND IV.PROGRAM_AREA NOT IN ('TTL')
                       LEFT OUTER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S
                               ON S.INVOICE_NBR = I.INV_ID
                WHERE  I.INV_PAY_STAT = 'P'
                       AND F.CASH_DR_ID = @CASH_DR_ID";

        /// <summary>
        /// One row per vehicle fee of the supplements paid through one cash drawer, with the
        /// invoice (INV_ID), the vehicle (VEH_ID, VIN_ID) and the fee.
        /// </summary>
        private static string SQL_VEH_SUPP_FEE_FOR_CASH_DRAWER = @"SELECT I.INV_ID AS INV_ID,
                       VS.VEH_ID,
                       VS.VIN_ID,
                       VSF.ADM_FEE_TYPE,
                       VSF.ADM_FEE_M,
                       S.ACCOUNT_NBR,
                       S.FL_NBR,
                       S.FL_EXP_CCYY,
                       S.FL_EXP_MM,
                       S.SUP_NBR
                FROM   " + BasicDao.SCHEMA_TRANS + @".MV_FIN_PAY F
                       INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY I
                               ON F.PAY_REF_ID = I.PAY_REF_ID
                                  AND F.FINANCIAL_TRANS = I.FINANCIAL_TRANS
                       INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S
                               ON S.INVOICE_NBR = I.INV_ID
                       INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS
                               ON VS.ACCOUNT_NBR = S.ACCOUNT_NBR
                                  AND VS.FL_NBR = S.FL_NBR
                                  AND VS.FL_EXP_CCYY = S.FL_EXP_CCYY
                                  AND VS.FL_EXP_MM = S.FL_EXP_MM
                                  AND VS.SUP_NBR = S.SUP_NBR
                       INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP_FEE VSF
                               ON VSF.ACCOUNT_NBR = VS.ACCOUNT_NBR
                                  AND VSF.FL_NBR = VS.FL_NBR
                                  AND VSF.FL_EXP_CCYY = VS.FL_EXP_CCYY
                                  AND VSF.FL_EXP_MM = VS.FL_EXP_MM
                                  AND VSF.SUP_NBR = VS.SUP_NBR
                                  AND VSF.VEH_ID = VS.VEH_ID
                WHERE  I.INV_PAY_STAT = 'P'
                       AND F.CASH_DR_ID = @CASH_DR_ID";

        /// <summary>
        /// Stores the IDao that every method uses to open connections, build commands and
        /// parameters, and read columns. The instance is marked initialized only after the IDao and
        /// the logger are set.
        /// </summary>
        public SuppFeeDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(SuppFeeDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Returns every fee row of the supplement, in ADM_FEE_TYPE order. The list is empty, never
        /// null, when the supplement has no fees.
        /// </summary>
        public List<SuppFeeDto> getSuppFeeFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering SuppFeeDaoSql.getSuppFeeFor()");
            IDbConnection conn = null;
            IDbCommand sqlStatement = null;
            IDataReader rs = null;
            List<SuppFeeDto> suppFeeDtos = new List<SuppFeeDto>();
            // This map is used only in the failure log message. Its keys are readable labels, not
            // the SQL parameter names.
            var hashMap = new Dictionary<string, object>();
            hashMap.Add("accountNbr", accountNumber);
            hashMap.Add("fltNbr", fleetNumber);
            hashMap.Add("fltExpCcYy", fleetExpYear);
            hashMap.Add("fltExpMm", fleetExpMonth);
            hashMap.Add("supNbr", suppNo);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                sqlStatement = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SUPP_FEES);
                // The slot count must equal both the number of placeholders in SQL_FETCH_SUPP_FEES
                // and the number of Populate calls below, since i indexes straight into this
                // array.
                IDbDataParameter[] _params = _daoImpl.CreateIDbDataParameter(sqlStatement, 5);
                int i = 0;
                // i++ fills the slots in order. Each value is bound by its placeholder name, not
                // by its position in the SQL.
                _daoImpl.PopulateIDbDataParameter(_params[i++], "ACCOUNT_NBR", accountNumber);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_NBR", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_MM", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "SUP_NBR", suppNo);
                _daoImpl.AddRange(sqlStatement, _params);
                rs = sqlStatement.ExecuteReader();
                while (rs.Read())
                {
                    // Each row is mapped by rsToDto, which reads all thirteen columns of the
                    // SELECT *.
                    suppFeeDtos.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                // The map is written to the log before the exception is wrapped, so the failing
                // supplement key can be seen in the log.
                logger.fatal("Exception in SuppFeeDaoSql.getSuppFeeFor() -Data[" + SerializationUtil.GiveStringOfParas(hashMap) + "] Exception @ " + e);
                throw new DaoException("Exception @ SuppFeeDaoSql.getSuppFeeFor() @ " + e.Message, e);
            }
            finally
            {
                // The reader is closed before the command is disposed and the connection closed,
                // because an open reader keeps the connection busy.
                if (rs != null) rs.Close();
                if (sqlStatement != null) sqlStatement.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("exiting SuppFeeDaoSql.getSuppFeeFor()");
            return suppFeeDtos;
        }

        /// <summary>
        /// Returns the number of rows updated (0 when the supplement has no row of that fee type).
        /// </summary>
        public int updateSupplementFee(SuppFeeDto suppFeeDto)
        {
            // Goes through the same helper as the insert. The method name is passed only to label
            // the log messages.
            logger.debug("Entering SuppFeeDaoSql.updateSupplementFee()");
            // The DTO's key values and fee type go only to the WHERE clause; its amounts, flag and
            // audit values go to SET.
            return executeWithDto(SQL_UPD_SUPP_FEE, suppFeeDto, "updateSupplementFee");
        }

        public int insertSupplementFee(SuppFeeDto suppFeeDto)
        {
            logger.debug("Entering SuppFeeDaoSql.insertSupplementFee()");
            // Every DTO field becomes a column of the new row, including the audit columns
            // LAST_UPD_TS, LAST_UPD_USERID, OFFICE_ID and WORKSTATION_ID.
            return executeWithDto(SQL_INS_SUPP_FEE, suppFeeDto, "insertSupplementFee");
        }

        /// <summary>
        /// Runs the insert or the update: both name the same 13 parameters.
        /// </summary>
        private int executeWithDto(string sql, SuppFeeDto suppFeeDto, string methodName)
        {
            IDbConnection conn = null;
            IDbCommand sqlStatement = null;
            int count = 0;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                sqlStatement = _daoImpl.CreateIDbCommand(conn, sql);
                // Thirteen slots, one for each placeholder shared by the insert and the update.
                // Adding a column to one statement means adding it to the other and raising this
                // count.
                IDbDataParameter[] _params = _daoImpl.CreateIDbDataParameter(sqlStatement, 13);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(_params[i++], "ACCOUNT_NBR", suppFeeDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_NBR", suppFeeDto.FltNbr);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_CCYY", suppFeeDto.FltExpCcyy);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_MM", suppFeeDto.FltExpMm);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "SUP_NBR", suppFeeDto.SuppNbr);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "ADM_FEE_TYPE", suppFeeDto.AdmFeeType);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "ADM_FEE_M", suppFeeDto.AdmFeeM);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "ORI_FEE_M", suppFeeDto.OriFeeM);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "WAIVE_F", suppFeeDto.WaiveFlag);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "LAST_UPD_TS", suppFeeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "LAST_UPD_USERID", suppFeeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "OFFICE_ID", suppFeeDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "WORKSTATION_ID", suppFeeDto.WorkStationId);
                _daoImpl.AddRange(sqlStatement, _params);
                // Returns the number of rows the statement affected. For the update this is 0 when
                // no row has that supplement key and fee type.
                count = sqlStatement.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Here the log holds the DTO rather than a parameter map, since the DTO holds
                // every bound value.
                logger.fatal("Exception in SuppFeeDaoSql." + methodName + "() -Data[" + SerializationUtil.InvokeMethods(suppFeeDto) + "] Exception @ " + e);
                throw new DaoException("Exception @ SuppFeeDaoSql." + methodName + "() @ " + e.Message, e);
            }
            finally
            {
                // This path opens no reader, so only the command and the connection need
                // releasing.
                if (sqlStatement != null) sqlStatement.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("exiting SuppFeeDaoSql." + methodName + "()");
            return count;
        }

        /// <summary>
        /// Passes the fee type, so executeForKey binds six parameters to match SQL_DEL_SUPP_FEE.
        /// </summary>
        public int deleteSupplementFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string feeType)
        {
            logger.debug("Entering SuppFeeDaoSql.deleteSupplementFee()");
            return executeForKey(SQL_DEL_SUPP_FEE, accountNumber, fleetNumber, fleetExpYear, fleetExpMonth, suppNo, feeType, "deleteSupplementFee");
        }

        /// <summary>
        /// The null fee type makes executeForKey bind only the five supplement key values that
        /// SQL_DEL_ALL_SUPP_FEE expects.
        /// </summary>
        public int deleteAllSupplementFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering SuppFeeDaoSql.deleteAllSupplementFee()");
            return executeForKey(SQL_DEL_ALL_SUPP_FEE, accountNumber, fleetNumber, fleetExpYear, fleetExpMonth, suppNo, null, "deleteAllSupplementFee");
        }

        /// <summary>
        /// Runs a delete over the supplement key, and the fee type when one is given; returns the
        /// number of rows deleted.
        /// </summary>
        private int executeForKey(string sql, int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string feeType, string methodName)
        {
            IDbConnection conn = null;
            IDbCommand sqlStatement = null;
            int count = 0;
            var hashMap = new Dictionary<string, object>();
            hashMap.Add("accountNbr", accountNumber);
            hashMap.Add("fltNbr", fleetNumber);
            hashMap.Add("fltExpCcYy", fleetExpYear);
            hashMap.Add("fltExpMm", fleetExpMonth);
            hashMap.Add("supNbr", suppNo);
            // The fee type is logged even when it is null, so the log shows whether the delete was
            // for one fee type or for all of them.
            hashMap.Add("feeType", feeType);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                sqlStatement = _daoImpl.CreateIDbCommand(conn, sql);
                // The SQL and the fee type must agree: a null fee type gives 5 slots for the
                // all-types delete, and a fee type such as "A" gives 6 for the single-type delete.
                // If they did not match, a placeholder would be left unbound or an extra parameter
                // would be sent.
                IDbDataParameter[] _params = _daoImpl.CreateIDbDataParameter(sqlStatement, feeType == null ? 5 : 6);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(_params[i++], "ACCOUNT_NBR", accountNumber);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_NBR", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_MM", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "SUP_NBR", suppNo);
                // Fills the sixth slot only in the single-type case, keeping the Populate calls
                // equal to the slot count chosen above.
                if (feeType != null)
                {
                    _daoImpl.PopulateIDbDataParameter(_params[i++], "ADM_FEE_TYPE", feeType);
                }
                _daoImpl.AddRange(sqlStatement, _params);
                // The number of rows deleted: at most one fee type's rows in the single case, and
                // every fee type's rows of the supplement in the all case.
                count = sqlStatement.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SuppFeeDaoSql." + methodName + "() -Data[" + SerializationUtil.GiveStringOfParas(hashMap) + "] Exception @ " + e);
                throw new DaoException("Exception @ SuppFeeDaoSql." + methodName + "() @ " + e.Message, e);
            }
            finally
            {
                if (sqlStatement != null) sqlStatement.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("exiting SuppFeeDaoSql." + methodName + "()");
            return count;
        }

        /// <summary>
        /// Returns null when the supplement has no fee of that type.
        /// </summary>
        public SuppFeeDto getSuppFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string feeType)
        {
            // Reads at most one row. When the reader is empty, suppFeeDto keeps its initial null.
            logger.debug("Entering SuppFeeDaoSql.getSuppFee()");
            IDbConnection conn = null;
            IDbCommand sqlStatement = null;
            IDataReader rs = null;
            SuppFeeDto suppFeeDto = null;
            var hashMap = new Dictionary<string, object>();
            hashMap.Add("accountNbr", accountNumber);
            hashMap.Add("fltNbr", fleetNumber);
            hashMap.Add("fltExpCcYy", fleetExpYear);
            hashMap.Add("fltExpMm", fleetExpMonth);
            hashMap.Add("supNbr", suppNo);
            hashMap.Add("feeType", feeType);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                sqlStatement = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SUPP_FEE);
                IDbDataParameter[] _params = _daoImpl.CreateIDbDataParameter(sqlStatement, 6);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(_params[i++], "ACCOUNT_NBR", accountNumber);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_NBR", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_MM", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "SUP_NBR", suppNo);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "ADM_FEE_TYPE", feeType);
                _daoImpl.AddRange(sqlStatement, _params);
                rs = sqlStatement.ExecuteReader();
                if (rs.Read())
                {
                    suppFeeDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SuppFeeDaoSql.getSuppFee() -Data[" + SerializationUtil.GiveStringOfParas(hashMap) + "] Exception @ " + e);
                throw new DaoException("Exception @ SuppFeeDaoSql.getSuppFee() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (sqlStatement != null) sqlStatement.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("exiting SuppFeeDaoSql.getSuppFee()");
            return suppFeeDto;
        }

        /// <summary>
        /// Joins through MCS_IR_SUP.FINANCIAL_TRANS, so it returns the fee rows of every supplement
        /// paid by that transaction, ordered by account, fleet, supplement and fee type. Returns an
        /// empty array when there are none.
        /// </summary>
        public SuppFeeDto[] getSuppFeeAdmingForDailySummary(int financialTrans)
        {
            logger.debug("Entering SuppFeeDaoSql.getSuppFeeAdmingForDailySummary()");
            IDbConnection conn = null;
            IDbCommand sqlStatement = null;
            IDataReader rs = null;
            List<SuppFeeDto> suppFeeDtos = new List<SuppFeeDto>();
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                sqlStatement = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SUPP_FEES_FOR_FIN_TRANS);
                IDbDataParameter[] _params = _daoImpl.CreateIDbDataParameter(sqlStatement, 1);
                // The single parameter is written to slot 0 directly, with no counter.
                _daoImpl.PopulateIDbDataParameter(_params[0], "FINANCIAL_TRANS", financialTrans);
                _daoImpl.AddRange(sqlStatement, _params);
                rs = sqlStatement.ExecuteReader();
                while (rs.Read())
                {
                    suppFeeDtos.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SuppFeeDaoSql.getSuppFeeAdmingForDailySummary() -Data[financialTrans=" + financialTrans + "] Exception @ " + e);
                throw new DaoException("Exception @ SuppFeeDaoSql.getSuppFeeAdmingForDailySummary() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (sqlStatement != null) sqlStatement.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("exiting SuppFeeDaoSql.getSuppFeeAdmingForDailySummary()");
            // The list is collected first and turned into an array only once the reader is done.
            return suppFeeDtos.ToArray();
        }

        /// <summary>
        /// The supplement paid under the financial transaction with its fees summed over all fee
        /// types (AdmFeeType stays empty). Null when the transaction paid no supplement fee; with
        /// several supplements the first read is returned.
        /// </summary>
        public SuppFeeDto getAllFeeForFinancialTrans(int financialTransId)
        {
            // The query groups by supplement, so each row it returns is one supplement's sum. Only
            // the first row is read.
            logger.debug("Entering SuppFeeDaoSql.getAllFeeForFinancialTrans()");
            IDbConnection conn = null;
            IDbCommand sqlStatement = null;
            IDataReader rs = null;
            SuppFeeDto suppFeeDto = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                sqlStatement = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_FEE_TOTAL_FOR_FIN_TRANS);
                IDbDataParameter[] _params = _daoImpl.CreateIDbDataParameter(sqlStatement, 1);
                _daoImpl.PopulateIDbDataParameter(_params[0], "FINANCIAL_TRANS", financialTransId);
                _daoImpl.AddRange(sqlStatement, _params);
                rs = sqlStatement.ExecuteReader();
                if (rs.Read())
                {
                    // The mapping is written out here instead of using rsToDto because the grouped
                    // query returns only the key columns and the two sums. rsToDto also reads
                    // ADM_FEE_TYPE, WAIVE_F and the audit columns, which this result does not
                    // have.
                    suppFeeDto = new SuppFeeDto();
                    suppFeeDto.AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                    suppFeeDto.FltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                    suppFeeDto.FltExpCcyy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                    suppFeeDto.FltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                    suppFeeDto.SuppNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
                    // These are totals over all fee types. For example, a supplement with fee rows
                    // of 10/12 and 5/5 (charged/original) gives AdmFeeM 15 and OriFeeM 17.
                    suppFeeDto.AdmFeeM = _daoImpl.getDecimalValue(rs, "ADM_FEE_M");
                    suppFeeDto.OriFeeM = _daoImpl.getDecimalValue(rs, "ORI_FEE_M");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SuppFeeDaoSql.getAllFeeForFinancialTrans() -Data[financialTransId=" + financialTransId + "] Exception @ " + e);
                throw new DaoException("Exception @ SuppFeeDaoSql.getAllFeeForFinancialTrans() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (sqlStatement != null) sqlStatement.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("exiting SuppFeeDaoSql.getAllFeeForFinancialTrans()");
            return suppFeeDto;
        }

        /// <summary>
        /// Sums ADM_FEE_M over every fee type of the one supplement.
        /// </summary>
        public decimal getSuppAdmFeeTotal(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering SuppFeeDaoSql.getSuppAdmFeeTotal()");
            return getTotal(SQL_SUPP_ADM_FEE_TOTAL, accountNumber, fleetNumber, fleetExpYear, fleetExpMonth, suppNo, "getSuppAdmFeeTotal");
        }

        /// <summary>
        /// Sums original less charged over the waived rows only. For example, a row waived with Y
        /// that has an original of 25 and a charge of 0 adds 25; a row whose WAIVE_F is outside the
        /// set adds nothing; and a NULL charge counts as 0.
        /// </summary>
        public decimal getSuppAdmFeeWaivedTotal(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering SuppFeeDaoSql.getSuppAdmFeeWaivedTotal()");
            return getTotal(SQL_SUPP_ADM_FEE_WAIVED_TOTAL, accountNumber, fleetNumber, fleetExpYear, fleetExpMonth, suppNo, "getSuppAdmFeeWaivedTotal");
        }

        /// <summary>
        /// Reads the TOTAL column of a sum over one supplement; 0 when nothing matches.
        /// </summary>
        private decimal getTotal(string sql, int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string methodName)
        {
            IDbConnection conn = null;
            IDbCommand sqlStatement = null;
            IDataReader rs = null;
            decimal total = 0;
            var hashMap = new Dictionary<string, object>();
            hashMap.Add("accountNbr", accountNumber);
            hashMap.Add("fltNbr", fleetNumber);
            hashMap.Add("fltExpCcYy", fleetExpYear);
            hashMap.Add("fltExpMm", fleetExpMonth);
            hashMap.Add("supNbr", suppNo);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                sqlStatement = _daoImpl.CreateIDbCommand(conn, sql);
                // Both SQL statements passed to getTotal use exactly these five placeholders and
                // return a TOTAL column. Any other statement given to this helper must do the
                // same.
                IDbDataParameter[] _params = _daoImpl.CreateIDbDataParameter(sqlStatement, 5);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(_params[i++], "ACCOUNT_NBR", accountNumber);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_NBR", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_MM", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "SUP_NBR", suppNo);
                _daoImpl.AddRange(sqlStatement, _params);
                rs = sqlStatement.ExecuteReader();
                // The sum queries return a single row, so this reads it once with if.
                if (rs.Read())
                {
                    total = _daoImpl.getDecimalValue(rs, "TOTAL");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SuppFeeDaoSql." + methodName + "() -Data[" + SerializationUtil.GiveStringOfParas(hashMap) + "] Exception @ " + e);
                throw new DaoException("Exception @ SuppFeeDaoSql." + methodName + "() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (sqlStatement != null) sqlStatement.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("exiting SuppFeeDaoSql." + methodName + "()");
            return total;
        }

        /// <summary>
        /// With a blank VIN the whole supplement is summed.
        /// </summary>
        public decimal getSuppAdmFeeTotalForJurInq(int accountNumber, short fleetNumber, short fleetExpYear, short suppNo, string vin)
        {
            // There is no expiry-month parameter. The total covers the vehicle fees of the
            // supplement number under that account, fleet and expiry year.
            logger.debug("Entering SuppFeeDaoSql.getSuppAdmFeeTotalForJurInq()");
            IDbConnection conn = null;
            IDbCommand sqlStatement = null;
            IDataReader rs = null;
            decimal total = 0;
            // This one flag chooses both the extra SQL clause and the parameter count below, which
            // keeps the two in step.
            bool byVin = StringUtil.isNotBlank(vin);
            var hashMap = new Dictionary<string, object>();
            hashMap.Add("accountNbr", accountNumber);
            hashMap.Add("fltNbr", fleetNumber);
            hashMap.Add("fltExpCcYy", fleetExpYear);
            hashMap.Add("supNbr", suppNo);
            hashMap.Add("vin", vin);
            try
            {
                string sql = SQL_SUPP_ADM_FEE_TOTAL_FOR_JUR_INQ;
                if (byVin)
                {
                    // The leading space joins the clause onto the WHERE. The subquery compares the
                    // stored VIN, trimmed and uppercased, with the trimmed parameter. For example,
                    // a stored "abc123 " matches a given " ABC123".
                    sql += " AND A.VEH_ID IN (SELECT DISTINCT(VEH_ID) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH WHERE rtrim(ltrim(UPPER(VIN_ID))) = rtrim(ltrim(@VIN)))";
                }
                conn = _daoImpl.getDatabaseConnection();
                sqlStatement = _daoImpl.CreateIDbCommand(conn, sql);
                // Five slots when the VIN clause was appended and four otherwise, matching the
                // placeholders in sql.
                IDbDataParameter[] _params = _daoImpl.CreateIDbDataParameter(sqlStatement, byVin ? 5 : 4);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(_params[i++], "ACCOUNT_NBR", accountNumber);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_NBR", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "SUP_NBR", suppNo);
                if (byVin)
                {
                    // Reached only when isNotBlank accepted vin. It is uppercased here because the
                    // SQL uppercases only the stored column, which makes the match
                    // case-insensitive.
                    _daoImpl.PopulateIDbDataParameter(_params[i++], "VIN", vin.ToUpper());
                }
                _daoImpl.AddRange(sqlStatement, _params);
                rs = sqlStatement.ExecuteReader();
                if (rs.Read())
                {
                    total = _daoImpl.getDecimalValue(rs, "TOTAL");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SuppFeeDaoSql.getSuppAdmFeeTotalForJurInq() -Data[" + SerializationUtil.GiveStringOfParas(hashMap) + "] Exception @ " + e);
                throw new DaoException("Exception @ SuppFeeDaoSql.getSuppAdmFeeTotalForJurInq() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (sqlStatement != null) sqlStatement.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("exiting SuppFeeDaoSql.getSuppAdmFeeTotalForJurInq()");
            return total;
        }

        /// <summary>
        /// Sums one fee type over supplements whose status is P, C or R and whose PAYMENT_DT lies
        /// in [fromDate, toDate). toDate is excluded, so a range from midnight of one day to
        /// midnight of the next covers exactly that day.
        /// </summary>
        public decimal getSuppFeeByFeeType(string admFeeType, DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering SuppFeeDaoSql.getSuppFeeByFeeType()");
            IDbConnection conn = null;
            IDbCommand sqlStatement = null;
            IDataReader rs = null;
            decimal total = 0;
            var hashMap = new Dictionary<string, object>();
            hashMap.Add("admFeeType", admFeeType);
            hashMap.Add("fromDate", fromDate);
            hashMap.Add("toDate", toDate);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                sqlStatement = _daoImpl.CreateIDbCommand(conn, SQL_SUPP_FEE_BY_FEE_TYPE);
                IDbDataParameter[] _params = _daoImpl.CreateIDbDataParameter(sqlStatement, 3);
                int i = 0;
                // These three names match the query's placeholders. They are bound by name, so the
                // order of these calls does not affect the result.
                _daoImpl.PopulateIDbDataParameter(_params[i++], "ADM_FEE_TYPE", admFeeType);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "FROM_DATE", fromDate);
                _daoImpl.PopulateIDbDataParameter(_params[i++], "TO_DATE", toDate);
                _daoImpl.AddRange(sqlStatement, _params);
                rs = sqlStatement.ExecuteReader();
                if (rs.Read())
                {
                    total = _daoImpl.getDecimalValue(rs, "TOTAL");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SuppFeeDaoSql.getSuppFeeByFeeType() -Data[" + SerializationUtil.GiveStringOfParas(hashMap) + "] Exception @ " + e);
                throw new DaoException("Exception @ SuppFeeDaoSql.getSuppFeeByFeeType() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (sqlStatement != null) sqlStatement.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("exiting SuppFeeDaoSql.getSuppFeeByFeeType()");
            return total;
        }

        /// <summary>
        /// quarter is the installment (plan) number, "1" to "4".
        /// </summary>
        public DataSet fetchOutstandingPartialPay(DateTime fromDate, DateTime toDate, string quarter)
        {
            // The log map keeps the raw quarter string, while the query gets it converted to an
            // int.
            logger.debug("Entering SuppFeeDaoSql.fetchOutstandingPartialPay()");
            var hashMap = new Dictionary<string, object>();
            hashMap.Add("fromDate", fromDate);
            hashMap.Add("toDate", toDate);
            hashMap.Add("quarter", quarter);
            // Keys are the SQL parameter names. fillDataSet binds one parameter for each entry, so
            // the dictionary has to hold exactly the query's placeholders.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // PLAN_NBR is compared as a number in SQL, so the quarter string is converted first.
            parameters.Add("PLAN_NBR", StringUtil.ConvertToInt(quarter));
            parameters.Add("FROM_DATE", fromDate);
            // Unlike getSuppFeeByFeeType, the query uses BETWEEN, so both fromDate and toDate are
            // included. Each AMOUNT_DUE in the result is the installment's due amount less its
            // credit, with no credit counted as 0; for example, 300 due with 100 credited gives
            // 200.
            parameters.Add("TO_DATE", toDate);
            DataSet dataSet = fillDataSet(SQL_OUTSTANDING_PARTIAL_PAY, parameters, "fetchOutstandingPartialPay", hashMap);
            logger.debug("exiting SuppFeeDaoSql.fetchOutstandingPartialPay()");
            return dataSet;
        }

        /// <summary>
        /// Returns one row per paid invoice of the cash drawer, skipping invoices in program area
        /// TTL. The left join to MCS_IR_SUP keeps invoices that have no supplement; their
        /// supplement columns are null.
        /// </summary>
        public DataSet getAllsupplementforTransactionInquiry(int cashDrId)
        {
            logger.debug("Entering SuppFeeDaoSql.getAllsupplementforTransactionInquiry()");
            var hashMap = new Dictionary<string, object>();
            hashMap.Add("cashDrId", cashDrId);
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // The only placeholder is CASH_DR_ID, so the dictionary holds just this one entry.
            parameters.Add("CASH_DR_ID", cashDrId);
            DataSet dataSet = fillDataSet(SQL_SUPP_FOR_TRANSACTION_INQUIRY, parameters, "getAllsupplementforTransactionInquiry", hashMap);
            logger.debug("exiting SuppFeeDaoSql.getAllsupplementforTransactionInquiry()");
            return dataSet;
        }

        /// <summary>
        /// Returns one row per vehicle fee. Every join is an inner join, so an invoice without a
        /// supplement, vehicle or vehicle fee produces no rows here, unlike the left join in the
        /// transaction inquiry.
        /// </summary>
        public DataSet getVehicelSuppFeeGLCodeForCashDrawerId(int cashDrId)
        {
            logger.debug("Entering SuppFeeDaoSql.getVehicelSuppFeeGLCodeForCashDrawerId()");
            var hashMap = new Dictionary<string, object>();
            hashMap.Add("cashDrId", cashDrId);
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("CASH_DR_ID", cashDrId);
            DataSet dataSet = fillDataSet(SQL_VEH_SUPP_FEE_FOR_CASH_DRAWER, parameters, "getVehicelSuppFeeGLCodeForCashDrawerId", hashMap);
            logger.debug("exiting SuppFeeDaoSql.getVehicelSuppFeeGLCodeForCashDrawerId()");
            return dataSet;
        }

        /// <summary>
        /// Fills a DataSet from the query, binding each named parameter.
        /// </summary>
        private DataSet fillDataSet(string sql, Dictionary<string, object> parameters, string methodName, Dictionary<string, object> hashMap)
        {
            IDbConnection conn = null;
            IDbCommand sqlStatement = null;
            DataSet dataSet = new DataSet();
            try
            {
                // The adapter is created before the connection is opened, so a failure here leaves
                // no connection for finally to close.
                IDbDataAdapter dataAdapter = _daoImpl.CreateIDbDataAdapter();
                conn = _daoImpl.getDatabaseConnection();
                sqlStatement = _daoImpl.CreateIDbCommand(conn, sql);
                // The slot count comes from the dictionary size, and the foreach fills one slot
                // per entry. Each parameter is bound by its key.
                IDbDataParameter[] _params = _daoImpl.CreateIDbDataParameter(sqlStatement, parameters.Count);
                int i = 0;
                foreach (KeyValuePair<string, object> parameter in parameters)
                {
                    _daoImpl.PopulateIDbDataParameter(_params[i++], parameter.Key, parameter.Value);
                }
                _daoImpl.AddRange(sqlStatement, _params);
                // Fill runs the command and loads its result into a table in dataSet.
                dataAdapter.SelectCommand = sqlStatement;
                dataAdapter.Fill(dataSet);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SuppFeeDaoSql." + methodName + "() -Data[" + SerializationUtil.GiveStringOfParas(hashMap) + "] Exception @ " + e);
                throw new DaoException("Exception @ SuppFeeDaoSql." + methodName + "() @ " + e.Message, e);
            }
            finally
            {
                if (sqlStatement != null) sqlStatement.Dispose();
                if (conn != null) conn.Close();
            }
            // On failure the method has already thrown, so a DataSet is returned only after a
            // successful Fill.
            return dataSet;
        }

        /// <summary>
        /// Reads all thirteen fee columns by name. Only the SELECT * and SF.* queries provide them
        /// all; the grouped total query does not.
        /// </summary>
        private SuppFeeDto rsToDto(IDataReader rs)
        {
            SuppFeeDto suppFeeDto = new SuppFeeDto();
            suppFeeDto.AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
            suppFeeDto.FltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
            suppFeeDto.FltExpCcyy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
            suppFeeDto.FltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
            suppFeeDto.SuppNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
            // ADM_FEE_TYPE and WAIVE_F are read as strings, matching the string parameters bound
            // in executeWithDto and executeForKey.
            suppFeeDto.AdmFeeType = _daoImpl.getStringValue(rs, "ADM_FEE_TYPE");
            suppFeeDto.AdmFeeM = _daoImpl.getDecimalValue(rs, "ADM_FEE_M");
            suppFeeDto.OriFeeM = _daoImpl.getDecimalValue(rs, "ORI_FEE_M");
            suppFeeDto.WaiveFlag = _daoImpl.getStringValue(rs, "WAIVE_F");
            // The audit columns are mapped back too, so a DTO that was read and then updated
            // writes back whatever audit values it carries.
            suppFeeDto.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
            suppFeeDto.LastUpdUserid = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
            suppFeeDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
            suppFeeDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            return suppFeeDto;
        }
    }
}
