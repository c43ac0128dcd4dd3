/*
 * Reads and writes rows of the MV_REFUND_AP table in the transaction schema through an injected
 * IDao that supplies connections, commands, parameters and typed column readers. Each public
 * method asks _daoImpl for a connection, runs one fixed SQL statement, maps reader rows into
 * MvRefundApDto objects with rsToDto or ToLoadApRecords, and closes the command, reader and
 * connection in a finally block. Inserts first draw a new UID1 from a database sequence on a
 * separate connection and write it onto the caller's DTO before the insert runs. The load query
 * gathers paid refunds with no AP distribution date so a caller can build new AP rows from them,
 * and getBatchIDByMaxUID reports the highest batch id written after the last row carrying batch id
 * 9999. Database errors are logged and rethrown as a plain Exception that keeps the original as
 * its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements MvRefundApDao on top of BasicDao and keeps no per-call state in fields; each
    /// method gets its connection from _daoImpl and closes it before returning.
    /// </summary>
    public class MvRefundApDaoSql : BasicDao, MvRefundApDao
    {

        /// <summary>
        /// Lists 26 columns and 26 same-named placeholders, so adding or removing a column means
        /// changing this list, the placeholder list, the count of 26 in insertMvRefundApDto and its
        /// populate calls together. SCHEMA_TRANS comes from Constants through the static using and
        /// is joined into the text once, when the type is initialized.
        /// </summary>
        private static string SQL_INSERT_MV_REFUND_AP = @"Insert into "+ SCHEMA_TRANS +@".MV_REFUND_AP
            (ACCOUNT_NBR,
             AMOUNT,
             AP_BATCH_ID,
             AP_STATUS,
             AP_VENDOR_ADDR_SEQ,
             AP_VENDOR_ID,
             BATCH_ID,
             CREATE_TS,
             CREATE_USERID,
             FINANCIAL_TRANS,
             FISCAL_CCYY,
             INTERFACE_TYPE,
             INVOICE_DESC,
             INVOICE_DT,
             JUR_CD,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LINE_NUMBER,
             OFFICE_ID,
             OPEN_ITEM_KEY,
             REFUND_TYPE,
             EVREVAN_ACCOUNT,
             EVREVAN_ORG,
             TRANSACTION_TYPE,
             UID1,
             WORKSTATION_ID)
            values
            (@ACCOUNT_NBR,
             @AMOUNT,
             @AP_BATCH_ID,
             @AP_STATUS,
             @AP_VENDOR_ADDR_SEQ,
             @AP_VENDOR_ID,
             @BATCH_ID,
             @CREATE_TS,
             @CREATE_USERID,
             @FINANCIAL_TRANS,
             @FISCAL_CCYY,
             @INTERFACE_TYPE,
             @INVOICE_DESC,
             @INVOICE_DT,
             @JUR_CD,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @LINE_NUMBER,
             @OFFICE_ID,
             @OPEN_ITEM_KEY,
             @REFUND_TYPE,
             @EVREVAN_ACCOUNT,
             @EVREVAN_ORG,
             @TRANSACTION_TYPE,
             @UID1,
             @WORKSTATION_ID)";

        /// <summary>
        /// Selects every column so that rsToDto can read each mapped column by name; UID1 is the
        /// lookup key.
        /// </summary>
        private static string SQL_GET_MV_REFUND_AP = @"Select * from " + SCHEMA_TRANS + @".MV_REFUND_AP
            where UID1 = @UID1";

        /// <summary>
        /// Sets every column except UID1, which only drives the WHERE clause, so the DTO passed in
        /// must carry all current values, including CREATE_TS and CREATE_USERID, or the row takes
        /// whatever the DTO holds. A UID1 that matches no row updates nothing and raises no error.
        /// </summary>
        private static string SQL_UPDATE_MV_REFUND_AP = @"Update " + SCHEMA_TRANS + @".MV_REFUND_AP
            set ACCOUNT_NBR = @ACCOUNT_NBR,
                AMOUNT = @AMOUNT,
                AP_BATCH_ID = @AP_BATCH_ID,
                AP_STATUS = @AP_STATUS,
                AP_VENDOR_ADDR_SEQ = @AP_VENDOR_ADDR_SEQ,
                AP_VENDOR_ID = @AP_VENDOR_ID,
                BATCH_ID = @BATCH_ID,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                FINANCIAL_TRANS = @FINANCIAL_TRANS,
                FISCAL_CCYY = @FISCAL_CCYY,
                INTERFACE_TYPE = @INTERFACE_TYPE,
                INVOICE_DESC = @INVOICE_DESC,
                INVOICE_DT = @INVOICE_DT,
                JUR_CD = @JUR_CD,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                LINE_NUMBER = @LINE_NUMBER,
                OFFICE_ID = @OFFICE_ID,
                OPEN_ITEM_KEY = @OPEN_ITEM_KEY,
                REFUND_TYPE = @REFUND_TYPE,
                EVREVAN_ACCOUNT = @EVREVAN_ACCOUNT,
                EVREVAN_ORG = @EVREVAN_ORG,
                TRANSACTION_TYPE = @TRANSACTION_TYPE,
                WORKSTATION_ID = @WORKSTATION_ID
            where UID1 = @UID1
";

        /// <summary>
        /// Removes the row keyed by UID1; when no row matches, the statement simply affects
        /// nothing.
        /// </summary>
        private static string SQL_DELETE_MV_REFUND_AP = @"Delete from " + SCHEMA_TRANS + @".MV_REFUND_AP
            where UID1 = @UID1";

        /// <summary>
        /// Takes the next value of the UID1 sequence under the alias seq; the value is consumed as
        /// soon as this runs, so an insert that fails afterwards leaves that number unused.
        /// </summary>
        private static string GET_UID1_SEQ = @"SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MV_REFUND_AP__UID1 AS seq";

        /// <summary>
        /// Builds candidate AP rows from refunds with status PYD and no AP_DISTRIBUTION_DT, in two
        /// UNION ALL branches whose columns must stay in the same order and count. The first covers
        /// refund types other than ESC, FBD, PBD, LBD and CBD: one row per non-zero fee
        /// distribution, amount made positive with ABS, GL code from the version whose effective
        /// date is the latest on or before now and whose expiry is after tomorrow. The second
        /// covers those five types from the escrow record, so CART_ID becomes for example
        /// 'ESC#FBD#42' for type FBD and escrow 42, and OPEN_ITEM_KEY becomes 'IFTA' plus the CAN.
        /// </summary>
        private static string GET_DATA_TO_LOAD_AP_RECORDS = @"SELECT c.AP_VENDOR_ID,
                                                                   c.AP_VENDOR_ADDR_SEQ,
                                                                   CONVERT(varchar, p.CART_ID) as CART_ID,
                                                                   R.REFUND_STATUS_DT as INVOICE_DT,
                                                                   SUBSTRING(i.PROGRAM_TXN_DATA,0,70) AS TRANSACTION_TYPE,
                                                                   g.EVREVAN_ORG,
                                                                   g.EVREVAN_ACCOUNT,
                                                                  ABS(s.SRVC_FEE_AMT) as AMOUNT,
                                                                   i.CAN,
                                                                   R.FINANCIAL_TRANS,
                                                                   '' as OPEN_ITEM_KEY,
                                                                   R.REFUND_TRANS
                                                            FROM   " + SCHEMA_TRANS + @".MV_TRANS_FEE_DIST s
                                                                   INNER JOIN "+ SCHEMA_TRANS + @".MCS_REFUND_TRANS R
                                                                           ON s.FINANCIAL_TRANS = R.FINANCIAL_TRANS
                                                                   INNER JOIN " + SCHEMA_CD + @".CD_GL_CODE g
                                                                           ON g.GL_CD = s.GL_CD
                                                                              AND CD_EFF_DT = (SELECT Max(CD_EFF_DT)
                                                                                               FROM   " + SCHEMA_CD + @".CD_GL_CODE
                                                                                               WHERE  g.GL_CD = GL_CD
                                                                                                      AND CD_EFF_DT <= Getdate()
                                                                                                      AND CD_EXP_DT > DATEADD(DAY,1,getdate()))
                                                                   INNER JOIN "+ SCHEMA_TRANS + @".MV_INVOICE_PAY p
                                                                           ON p.FINANCIAL_TRANS = R.FINANCIAL_TRANS
                                                                   INNER JOIN "+ SCHEMA_TRANS + @".MCS_INVOICE i
                                                                           ON i.INVOICE_NBR = p.INV_ID
                                                                   INNER JOIN "+ SCHEMA_TRANS + @".MCS_BUS_CLIENT c
                                                                           ON c.CAN = i.CAN
                                                                              AND c.UID1 IN(SELECT Max(UID1)
                                                                                            FROM   "+ SCHEMA_TRANS + @".MCS_BUS_CLIENT
                                                                                            WHERE  CAN = i.CAN)
                                                                              
                                                            WHERE   R.REFUND_STATUS_IND = 'PYD'
                                                                   AND R.AP_DISTRIBUTION_DT IS NULL
                                                                   AND R.REFUND_TYPE_IND NOT IN( 'ESC', 'FBD', 'PBD', 'LBD', 'CBD' )
                                                                   AND s.SRVC_FEE_AMT != 0 

                                                            union all
                                                            SELECT c.AP_VENDOR_ID,
                                                                   c.AP_VENDOR_ADDR_SEQ,
                                                                  'ESC#'+R.REFUND_TYPE_IND+'#'+CONVERT(varchar, E.ESCROW_NBR) as CART_ID,
                                                                   R.REFUND_STATUS_DT as INVOICE_DT,
                                                                   SUBSTRING(i.PROGRAM_TXN_DATA,0,70) AS TRANSACTION_TYPE,
                                                                   sbgl.EVREVAN_ORG,
                                                                   sbgl.EVREVAN_ACCOUNT,
                                                                   R.REFUND_M_USD as AMOUNT,
                                                                   i.CAN,
                                                                   R.FINANCIAL_TRANS,                                                                   
                                                                   case 
                                                                   when R.REFUND_TYPE_IND='FBD' then
		                                                            'IFTA' + CONVERT(VARCHAR, i.CAN)
                                                                   when R.REFUND_TYPE_IND='LBD' then
                                                                    'LPG' + CONVERT(VARCHAR, i.CAN)
                                                                   when R.REFUND_TYPE_IND='CBD' then
                                                                    'CNG' + CONVERT(VARCHAR, i.CAN)
                                                                   when R.REFUND_TYPE_IND='ESC' and i.PROGRAM_AREA='O/O' then
                                                                     'ENT' + CONVERT(VARCHAR, i.CAN)
                                                                   when R.REFUND_TYPE_IND='ESC' and i.PROGRAM_AREA='ENT' then
                                                                    'ENT' + CONVERT(VARCHAR, i.CAN)
                                                                   when R.REFUND_TYPE_IND='ESC' and i.PROGRAM_AREA='IRP' then
                                                                    'IRP' + CONVERT(VARCHAR, i.CAN)
                                                                   else
		                                                            ''
                                                                   end AS OPEN_ITEM_KEY,
                                                                   R.REFUND_TRANS
                                                            FROM   " + SCHEMA_TRANS + @".MCS_REFUND_TRANS R
                                                                   INNER JOIN " + SCHEMA_TRANS + @".MV_CUST_CR_ESCROW E
                                                                           ON E.ESCROW_NBR = R.ESCROW_NBR
                                                                   INNER JOIN " + SCHEMA_TRANS + @".MCS_INVOICE i
                                                                           ON i.INVOICE_NBR = E.INV_ID
                                                                   INNER JOIN " + SCHEMA_TRANS + @".MCS_BUS_CLIENT c
                                                                           ON c.CAN = i.CAN
                                                                              AND c.UID1 IN(SELECT Max(UID1)
                                                                                            FROM   " + SCHEMA_TRANS + @".MCS_BUS_CLIENT
                                                                                            WHERE  CAN = i.CAN)
                                                                   INNER JOIN " + SCHEMA_CD + @".CD_GL_CODE_SRVC_TYPE cdgl
                                                                           ON cdgl.SRVC_FEE_TYPE = E.ESCROW_PAY_TYPE
                                                                   INNER JOIN " + SCHEMA_CD + @".CD_GL_CODE sbgl
                                                                           ON cdgl.GL_CD = sbgl.GL_CD
                                                            WHERE   R.REFUND_STATUS_IND = 'PYD'
                                                                   AND R.AP_DISTRIBUTION_DT IS NULL
                                                                   AND R.REFUND_TYPE_IND IN( 'ESC', 'FBD', 'PBD', 'LBD', 'CBD' ) ";

        /// <summary>
        /// Takes as threshold the largest UID1 of any row with AP_BATCH_ID 9999, or 0 when there is
        /// none, then returns the largest AP_BATCH_ID among rows above it. For example, with 9999
        /// rows at UID1 10 and 25 and later rows at UID1 26 and 27 holding batches 3 and 4, the
        /// result is 4; with no rows above the threshold, MAX yields NULL.
        /// </summary>
        private static string BATCH_ID_BY_MAX_UID = @"SELECT Max(AP_BATCH_ID) as AP_BATCH_ID
                                                FROM    " + SCHEMA_TRANS + @".MV_REFUND_AP
                                                WHERE  UID1 > (SELECT CASE
                                                                        WHEN Max(UID1) IS NULL THEN 0
                                                                        ELSE Max(UID1)
                                                                      END
                                                               FROM    "+ SCHEMA_TRANS + @".MV_REFUND_AP
                                                               WHERE  AP_BATCH_ID = 9999)";

        /// <summary>
        /// Picks rows whose AP_STATUS is NULL or 'E'; both cases are returned together by
        /// getMvRefundApDtosByAPStatusIsNull.
        /// </summary>
        private static string SQL_GET_MV_REFUND_AP_STATUS_IS_NULL = @"SELECT *
                                                FROM   "+ SCHEMA_TRANS + @".MV_REFUND_AP
                                                WHERE  AP_STATUS IS NULL OR AP_STATUS='E'
                                                ";

       /// <summary>
       /// Keeps the IDao that every method uses for connections, commands, parameters and column
       /// reads, creates a logger tagged with this type, and sets the inherited _isInitialized flag
       /// to true.
       /// </summary>
       public MvRefundApDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvRefundApDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Writes one new row from the DTO. UID1 is replaced before anything else, so any Uid1 the
        /// caller set is ignored and the caller's object afterwards holds the key that was
        /// inserted.
        /// </summary>
        public void insertMvRefundApDto(MvRefundApDto mvRefundApDto)
        {
            logger.debug("Entering MvRefundApDaoSql.insertMvRefundApDto()");

            IDbConnection conn = null;
            IDbCommand cmd = null;

            // getUID1Seq opens and closes its own connection before this method opens one; if the
            // sequence query fails, its wrapped exception leaves this method before the try block,
            // so no connection is opened here.
            mvRefundApDto.Uid1 = this.getUID1Seq();

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_REFUND_AP);
                // The 26 here must equal the number of populate calls below, since i++ walks the
                // array in step with them: a larger count leaves unpopulated entries, a smaller
                // one makes apKey[i++] throw IndexOutOfRangeException.
                IDbDataParameter[] apKey = _daoImpl.CreateIDbDataParameter(cmd, 26);

                int i = 0;

                _daoImpl.PopulateIDbDataParameter(apKey[i++], "ACCOUNT_NBR", mvRefundApDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "AMOUNT", mvRefundApDto.Amount);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "AP_BATCH_ID", mvRefundApDto.ApBatchId);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "AP_STATUS", mvRefundApDto.ApStatus);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "AP_VENDOR_ADDR_SEQ", mvRefundApDto.ApVendorAddrSeq);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "AP_VENDOR_ID", mvRefundApDto.ApVendorId);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "BATCH_ID", mvRefundApDto.BatchId);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "CREATE_TS", mvRefundApDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "CREATE_USERID", mvRefundApDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "FINANCIAL_TRANS", mvRefundApDto.FinancialTrans);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "FISCAL_CCYY", mvRefundApDto.FiscalCcyy);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "INTERFACE_TYPE", mvRefundApDto.InterfaceType);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "INVOICE_DESC", mvRefundApDto.InvoiceDesc);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "INVOICE_DT", mvRefundApDto.InvoiceDt);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "JUR_CD", mvRefundApDto.JurCd);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "LAST_UPD_TS", mvRefundApDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "LAST_UPD_USERID", mvRefundApDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "LINE_NUMBER", mvRefundApDto.LineNumber);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "OFFICE_ID", mvRefundApDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "OPEN_ITEM_KEY", mvRefundApDto.OpenItemKey);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "REFUND_TYPE", mvRefundApDto.RefundType);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "EVREVAN_ACCOUNT", mvRefundApDto.EvrevanAccount);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "EVREVAN_ORG", mvRefundApDto.EvrevanOrg);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "TRANSACTION_TYPE", mvRefundApDto.TransactionType);
                // Carries the sequence value assigned above rather than anything the caller
                // supplied.
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "UID1", mvRefundApDto.Uid1);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "WORKSTATION_ID", mvRefundApDto.WorkstationId);

                // Parameters are attached only after all are populated; the statement runs once
                // and its affected-row count is not checked.
                _daoImpl.AddRange(cmd, apKey);
                cmd.ExecuteNonQuery();

            }
            catch (DbException de)
            {
                // Only DbException is logged and wrapped here; other exception types leave the
                // method unwrapped, though the finally block still disposes the command and closes
                // the connection.
                logger.fatal("Exception in MvRefundApDaoSql.insertMvRefundApDto() :" + de.Message);
                throw new Exception("Exception in MvRefundApDaoSql.insertMvRefundApDto():" + de.Message, de);
            }
            finally
            {
                // Each cleanup is guarded because the command or connection may still be null when
                // the failure came from getting the connection or creating the command.
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvRefundApDaoSql.insertMvRefundApDto()");
        }

        /// <summary>
        /// Returns the next UID1 from the database sequence, or 0 when the query yields no row or a
        /// NULL. It catches every exception type, so a failure in Convert.ToInt32, such as a
        /// sequence value beyond int range, is also logged and wrapped.
        /// </summary>
        public int getUID1Seq()
        {
            logger.debug("Entering MvRefundApDaoSql().getUID1Seq()");
            int seq = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_UID1_SEQ);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Reads the alias seq defined in GET_UID1_SEQ; the DBNull test keeps
                    // Convert.ToInt32 from throwing InvalidCastException on a NULL value.
                    seq = (dr["seq"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["seq"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRefundApDaoSql().getUID1Seq():" + e);
                throw new Exception("Exception in MvRefundApDaoSql().getUID1Seq():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvRefundApDaoSql().getUID1Seq()");
            return seq;
        }

        /// <summary>
        /// Loads the row with the given UID1 and returns it as a DTO, or null when no row has that
        /// key.
        /// </summary>
        public MvRefundApDto getMvRefundApDto(int uid1)
        {
            logger.debug("Entering MvRefundApDaoSql.getMvRefundApDto()");
            Dictionary<string, object> inputParam = new Dictionary<string, object>();
            inputParam.Add("uid1", uid1);
            MvRefundApDto mvRefundApDto = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_REFUND_AP);

                // One parameter for the single UID1 placeholder in SQL_GET_MV_REFUND_AP.
                IDbDataParameter[] apKey = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "UID1", uid1);

                _daoImpl.AddRange(cmd, apKey);

                dr = cmd.ExecuteReader();

                // Only the first returned row is read and mapped; any further rows with the same
                // UID1 are ignored.
                if (dr.Read())
                {
                    mvRefundApDto = rsToDto(dr);
                }
            }
            catch (DbException de)
            {
                logger.fatal("Exception in MvRefundApDaoSql.getMvRefundApDto():" + de.Message);
                throw new Exception("Exception in MvRefundApDaoSql.getMvRefundApDto():" + de.Message, de);
            }
            finally
            {
                // The command, reader and connection are released in this order whether the read
                // succeeded or threw.
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting MvRefundApDaoSql.getMvRefundApDto()");
            return mvRefundApDto;
        }

        /// <summary>
        /// Overwrites every non-key column of the row whose UID1 equals the DTO's Uid1, using the
        /// same 26 parameter names as the insert; it does not touch the sequence, so Uid1 must
        /// already hold an existing key.
        /// </summary>
        public void updateMvRefundApDto(MvRefundApDto mvRefundApDto)
        {
            logger.debug("Entering MvRefundApDaoSql.updateMvRefundApDto()");

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MV_REFUND_AP);

                IDbDataParameter[] apKey = _daoImpl.CreateIDbDataParameter(cmd, 26);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(apKey[i++], "ACCOUNT_NBR", mvRefundApDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "AMOUNT", mvRefundApDto.Amount);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "AP_BATCH_ID", mvRefundApDto.ApBatchId);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "AP_STATUS", mvRefundApDto.ApStatus);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "AP_VENDOR_ADDR_SEQ", mvRefundApDto.ApVendorAddrSeq);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "AP_VENDOR_ID", mvRefundApDto.ApVendorId);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "BATCH_ID", mvRefundApDto.BatchId);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "CREATE_TS", mvRefundApDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "CREATE_USERID", mvRefundApDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "FINANCIAL_TRANS", mvRefundApDto.FinancialTrans);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "FISCAL_CCYY", mvRefundApDto.FiscalCcyy);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "INTERFACE_TYPE", mvRefundApDto.InterfaceType);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "INVOICE_DESC", mvRefundApDto.InvoiceDesc);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "INVOICE_DT", mvRefundApDto.InvoiceDt);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "JUR_CD", mvRefundApDto.JurCd);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "LAST_UPD_TS", mvRefundApDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "LAST_UPD_USERID", mvRefundApDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "LINE_NUMBER", mvRefundApDto.LineNumber);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "OFFICE_ID", mvRefundApDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "OPEN_ITEM_KEY", mvRefundApDto.OpenItemKey);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "REFUND_TYPE", mvRefundApDto.RefundType);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "EVREVAN_ACCOUNT", mvRefundApDto.EvrevanAccount);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "EVREVAN_ORG", mvRefundApDto.EvrevanOrg);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "TRANSACTION_TYPE", mvRefundApDto.TransactionType);
                // Here UID1 only selects the row in the WHERE clause; it is not among the columns
                // being set.
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "UID1", mvRefundApDto.Uid1);
                _daoImpl.PopulateIDbDataParameter(apKey[i++], "WORKSTATION_ID", mvRefundApDto.WorkstationId);

                _daoImpl.AddRange(cmd, apKey);
                // The affected-row count is discarded, so callers get no signal when the key
                // matched nothing.
                cmd.ExecuteNonQuery();

            }
            catch (DbException de)
            {
                logger.fatal("Exception in MvRefundApDaoSql.updateMvRefundApDto()-Data:" + de.Message);
                throw new Exception("Exception in MvRefundApDaoSql.updateMvRefundApDto():" + de.Message, de);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvRefundApDaoSql.updateMvRefundApDto()");
        }

        /// <summary>
        /// Deletes the row with the given UID1; a key that matches nothing deletes nothing and is
        /// not reported.
        /// </summary>
        public void deleteMvRefundApDto(int uid1)
        {
            logger.debug("Entering MvRefundApDaoSql.deleteMvRefundApDto()");
            Dictionary<string, object> inputParam = new Dictionary<string, object>();
            inputParam.Add("uid1", uid1);

            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MV_REFUND_AP);

                IDbDataParameter[] apKey = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(apKey[i++], "UID1", uid1);

                _daoImpl.AddRange(cmd, apKey);
                cmd.ExecuteNonQuery();

            }
            catch (DbException de)
            {
                logger.fatal("Exception in MvRefundApDaoSql.deleteMvRefundApDto():" + de.Message);
                throw new Exception("Exception in MvRefundApDaoSql.deleteMvRefundApDto():" + de.Message, de);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvRefundApDaoSql.deleteMvRefundApDto()");
        }


        /// <summary>
        /// Copies each column of a full MV_REFUND_AP row into a new DTO by column name through the
        /// typed getters of _daoImpl, returning null only when the reader itself is null. It reads
        /// the current row without advancing the reader, so callers call Read first, and both
        /// callers rely on SELECT * supplying every column name used here.
        /// </summary>
        private MvRefundApDto rsToDto(IDataReader dr)
        {
            MvRefundApDto mvRefundApDto = null;

            if (dr != null)
            {
                mvRefundApDto = new MvRefundApDto();
                // AccountNbr, ApBatchId, ApVendorAddrSeq, BatchId, FinancialTrans, LineNumber and
                // Uid1 are read as int, Amount as decimal and FiscalCcyy as short, so a column
                // type change in the table has to be mirrored in these getter calls.
                mvRefundApDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                mvRefundApDto.Amount = _daoImpl.getDecimalValue(dr, "AMOUNT");
                mvRefundApDto.ApBatchId = _daoImpl.getIntValue(dr, "AP_BATCH_ID");
                mvRefundApDto.ApStatus = _daoImpl.getStringValue(dr, "AP_STATUS");
                mvRefundApDto.ApVendorAddrSeq = _daoImpl.getIntValue(dr, "AP_VENDOR_ADDR_SEQ");
                mvRefundApDto.ApVendorId = _daoImpl.getStringValue(dr, "AP_VENDOR_ID");
                mvRefundApDto.BatchId = _daoImpl.getIntValue(dr, "BATCH_ID");
                mvRefundApDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvRefundApDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mvRefundApDto.FinancialTrans = _daoImpl.getIntValue(dr, "FINANCIAL_TRANS");
                mvRefundApDto.FiscalCcyy = _daoImpl.getShortValue(dr, "FISCAL_CCYY");
                mvRefundApDto.InterfaceType = _daoImpl.getStringValue(dr, "INTERFACE_TYPE");
                mvRefundApDto.InvoiceDesc = _daoImpl.getStringValue(dr, "INVOICE_DESC");
                mvRefundApDto.InvoiceDt = _daoImpl.getDateTimeValue(dr, "INVOICE_DT");
                mvRefundApDto.JurCd = _daoImpl.getStringValue(dr, "JUR_CD");
                mvRefundApDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvRefundApDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvRefundApDto.LineNumber = _daoImpl.getIntValue(dr, "LINE_NUMBER");
                mvRefundApDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mvRefundApDto.OpenItemKey = _daoImpl.getStringValue(dr, "OPEN_ITEM_KEY");
                mvRefundApDto.RefundType = _daoImpl.getStringValue(dr, "REFUND_TYPE");
                mvRefundApDto.EvrevanAccount = _daoImpl.getStringValue(dr, "EVREVAN_ACCOUNT");
                mvRefundApDto.EvrevanOrg = _daoImpl.getStringValue(dr, "EVREVAN_ORG");
                mvRefundApDto.TransactionType = _daoImpl.getStringValue(dr, "TRANSACTION_TYPE");
                mvRefundApDto.Uid1 = _daoImpl.getIntValue(dr, "UID1");
                mvRefundApDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");

            }
            return mvRefundApDto;
        }

        /// <summary>
        /// Turns one row of GET_DATA_TO_LOAD_AP_RECORDS into a DTO meant to become a new
        /// MV_REFUND_AP row. Columns are mapped under different names, CAN to AccountNbr and
        /// CART_ID to InvoiceDesc, while fields the query does not supply, such as ApBatchId,
        /// ApStatus, Uid1 and the audit columns, stay at their defaults for the caller to fill;
        /// insertMvRefundApDto replaces Uid1 in any case.
        /// </summary>
        private MvRefundApDto ToLoadApRecords(IDataReader dr)
        {
            MvRefundApDto loadapDto = null;

            if (dr != null)
            {

                loadapDto = new MvRefundApDto();

                // The load query returns the account number under the CAN column taken from
                // MCS_INVOICE.
                loadapDto.AccountNbr = _daoImpl.getIntValue(dr, "CAN");
                loadapDto.Amount = _daoImpl.getDecimalValue(dr, "AMOUNT");
                
                
                loadapDto.ApVendorAddrSeq = _daoImpl.getIntValue(dr, "AP_VENDOR_ADDR_SEQ");
                loadapDto.ApVendorId = _daoImpl.getStringValue(dr, "AP_VENDOR_ID");
                // CART_ID is the cart id converted to text in the fee branch and an
                // 'ESC#type#escrow' string in the escrow branch; either becomes the invoice
                // description.
                loadapDto.InvoiceDesc= _daoImpl.getStringValue(dr,"CART_ID").ToString();
                loadapDto.FinancialTrans = _daoImpl.getIntValue(dr, "FINANCIAL_TRANS");
                // The fiscal year is the current year before the configured start month and the
                // next year from that month on; for example, with StartMonthForFiscal set to 7,
                // month 3 of year Y gives Y and month 7 or later gives Y+1. The setting is
                // converted for each row, so a non-numeric value makes Convert.ToInt32 throw.
                loadapDto.FiscalCcyy = DateTime.Now.Month < Convert.ToInt32(UtilSettings.StartMonthForFiscal) ? (short)DateTime.Now.Year : (short)(DateTime.Now.Year + 1);
                // InterfaceType here and RefundType below are the same fixed values for every row
                // this mapping produces.
                loadapDto.InterfaceType = "EPRT";
                loadapDto.InvoiceDt = _daoImpl.getDateTimeValue(dr, "INVOICE_DT");
                loadapDto.OpenItemKey = _daoImpl.getStringValue(dr, "OPEN_ITEM_KEY");


                loadapDto.RefundType = "R";
                loadapDto.EvrevanAccount = _daoImpl.getStringValue(dr, "EVREVAN_ACCOUNT");
                string orgValue = _daoImpl.getStringValue(dr, "EVREVAN_ORG");
                // EVREVAN_ORG is left-padded to six digits. For example, '1234' becomes '001234',
                // and a blank value becomes '000000'. Values longer than six characters are kept
                // as they are.
                loadapDto.EvrevanOrg = StringUtil.isBlank(orgValue) ? "000000" : orgValue.PadLeft(6, '0');
                loadapDto.TransactionType = _daoImpl.getStringValue(dr, "TRANSACTION_TYPE");
                // RefundTrans is carried for the caller only; REFUND_TRANS is not among the insert
                // or update columns, so no statement in this class writes it.
                loadapDto.RefundTrans = _daoImpl.getStringValue(dr, "REFUND_TRANS");
            }

            return loadapDto;
        }


        private MvRefundApDto rsToDtoByEscrowAndBonds(IDataReader dr)
        {
            MvRefundApDto loadapDto = null;

            if (dr != null)
            {

                loadapDto = new MvRefundApDto();

                loadapDto.AccountNbr = _daoImpl.getIntValue(dr, "CAN");
                loadapDto.Amount = _daoImpl.getDecimalValue(dr, "AMOUNT");
                loadapDto.ApVendorAddrSeq = _daoImpl.getIntValue(dr, "AP_VENDOR_ADDR_SEQ");
                loadapDto.ApVendorId = _daoImpl.getStringValue(dr, "AP_VENDOR_ID");
                loadapDto.InvoiceDesc = _daoImpl.getStringValue(dr, "CART_ID");
                loadapDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                loadapDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                loadapDto.FinancialTrans = _daoImpl.getIntValue(dr, "FINANCIAL_TRANS");
                loadapDto.FiscalCcyy = (short)DateTime.Today.Year;
                loadapDto.InterfaceType = "EPRT";
                loadapDto.InvoiceDt = _daoImpl.getDateTimeValue(dr, "INVOICE_DT");
                loadapDto.RefundType = "R";
                loadapDto.EvrevanAccount = _daoImpl.getStringValue(dr, "EVREVAN_ACCOUNT");
                loadapDto.EvrevanOrg = _daoImpl.getStringValue(dr, "EVREVAN_ORG");
                loadapDto.TransactionType = _daoImpl.getStringValue(dr, "TRANSACTION_TYPE");
                                
            }
            return loadapDto;
        }

        /// <summary>
        /// Runs the load query and maps every returned row through ToLoadApRecords, returning an
        /// empty list when nothing qualifies. In both branches the business client joined is the
        /// one with the highest UID1 for the invoice's CAN, and TRANSACTION_TYPE is SUBSTRING of
        /// PROGRAM_TXN_DATA from position 0 for 70, which in SQL Server yields at most the first 69
        /// characters. In the escrow branch a PBD refund, or an ESC refund whose program area is
        /// not O/O, ENT or IRP, gets an empty OPEN_ITEM_KEY, and O/O and ENT both give the ENT
        /// prefix.
        /// </summary>
        public List<MvRefundApDto> getDataToLoadApRecords()
        {
            logger.debug("Entering MvRefundApDaoSql.getDataToLoadApRecords()");
            MvRefundApDto mvRefundApDto = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            List<MvRefundApDto> list = new List<MvRefundApDto>();
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_DATA_TO_LOAD_AP_RECORDS);

                // The whole union runs as one statement; a database error raised while rows are
                // being read also lands in the DbException handler, and the rows mapped so far are
                // not returned.
                dr = cmd.ExecuteReader();

                // Rows are mapped as they arrive, with no filtering or merging here, so a refund
                // with several non-zero fee distributions yields several DTOs.
                while (dr.Read())
                {
                    mvRefundApDto = ToLoadApRecords(dr);
                    list.Add(mvRefundApDto);
                }
            }
            catch (DbException de)
            {
                logger.fatal("Exception in MvRefundApDaoSql.getDataToLoadApRecords():" + de.Message);
                throw new Exception("Exception in MvRefundApDaoSql.getDataToLoadApRecords():" + de.Message, de);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting MvRefundApDaoSql.getDataToLoadApRecords()");
            return list;
        }

        /// <summary>
        /// Returns the AP_BATCH_ID produced by BATCH_ID_BY_MAX_UID. An aggregate without GROUP BY
        /// always returns exactly one row, so the -1 default is normally replaced by what
        /// getIntValue returns for that row, including the case where MAX found no rows and
        /// returned NULL.
        /// </summary>
        public int getBatchIDByMaxUID()
        {
            logger.debug("Entering MvRefundApDaoSql.getBatchIDByMaxUID()");
 
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            int batchId = -1;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, BATCH_ID_BY_MAX_UID);

                dr = cmd.ExecuteReader();

                // How getIntValue treats NULL decides the result when no row lies above the 9999
                // threshold.
                if (dr.Read())
                {
                    batchId = _daoImpl.getIntValue(dr, "AP_BATCH_ID");
                }
            }
            catch (DbException de)
            {
                logger.fatal("Exception in MvRefundApDaoSql.getBatchIDByMaxUID():" + de.Message);
                throw new Exception("Exception in MvRefundApDaoSql.getBatchIDByMaxUID():" + de.Message, de);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvRefundApDaoSql.getBatchIDByMaxUID()");
            return batchId;


        }

        /// <summary>
        /// Returns all rows whose AP_STATUS is NULL or 'E', each mapped by rsToDto, in whatever
        /// order the database returns them since the query has no ORDER BY; the list is empty when
        /// none match.
        /// </summary>
        public List<MvRefundApDto> getMvRefundApDtosByAPStatusIsNull()
        {
            logger.debug("Entering MvRefundApDaoSql.getMvRefundApDtosByAPStatusIsNull()");

            List<MvRefundApDto> lists = new List<MvRefundApDto>();

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_REFUND_AP_STATUS_IS_NULL);

                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    MvRefundApDto mvRefundApDto = new MvRefundApDto();
                    mvRefundApDto = rsToDto(dr);
                    lists.Add(mvRefundApDto);
                }

            }
            catch (DbException de)
            {
                logger.fatal("Exception in MvRefundApDaoSql.getMvRefundApDtosByAPStatusIsNull():" + de.Message);
                throw new Exception("Exception in MvRefundApDaoSql.getMvRefundApDtosByAPStatusIsNull():" + de.Message, de);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting MvRefundApDaoSql.getMvRefundApDtosByAPStatusIsNull()");
            return lists;
        }
    }
}
