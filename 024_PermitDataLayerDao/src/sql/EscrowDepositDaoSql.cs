/*
 * Reads and writes rows of the coo.MCS_ESCROW_DEPOSIT table, sometimes joined with client balance,
 * deposit track, bond and payment tables, and returns them as EscrowDepositDto objects, lists of
 * them, or DataSets. Each public method opens its own connection through the base class, builds a
 * parameterized text command from a static SQL string, and either runs a non-query, reads rows
 * through a DbDataReader that rsToDto maps, or fills a DataSet with a provider data adapter. The
 * connection is closed in a finally block, and most failures are logged with the input values and
 * rethrown wrapped in DaoException. The only state shared across calls is the static logger and
 * the static SQL strings. Inserting a deposit is a two-step sequence: the row is written first,
 * then its PREPAY_ID is read back by invoice number and stored into the caller's DTO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitGenUtil;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Summary description for EscrowDepositDaoSql.
    /// </summary>
    public class EscrowDepositDaoSql : BasicDaoSql, EscrowDepositDao
    {

        /// <summary>
        /// One logger serves every instance and method of the class; the log text of every method
        /// in this class uses the prefix EscrowDepositDaoDb2sp, so that is the string to search for
        /// in the logs.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(EscrowDepositDaoSql));

        /// <summary>
        /// The column list has fifteen entries and leaves out PREPAY_ID, so the insert never sets
        /// the key itself; InsertEscrowDeposit gets it afterwards through fetchMaxPrepayId. The
        /// placeholder names use FLEET_* and APP_TYPE_IN while the columns are FL_* and
        /// APPLICATION_TYPE, so renaming a placeholder here requires the same rename in
        /// setStatement.
        /// </summary>
        private static string INSERT_ESCROW_DEPOSIT = @"INSERT INTO coo.MCS_ESCROW_DEPOSIT(DEPOSIT_TYPE,CAN,
                                           FL_NBR,FL_EXP_CCYY,FL_EXP_MM,SUP_NBR,FUEL_TYPE,PREPAY_STATUS,
                                           INVOICE_NBR,ESCROW_UID,APPLICATION_TYPE,FINANCIAL_TRANS,CREATE_TS,
                                           LAST_UPD_TS,LAST_UPD_USERID)VALUES
                                           (@DEPOSIT_TYPE_IN,@CAN_IN,@FLEET_NBR_IN,@FLEET_EXP_YR_IN,@FLEET_EXP_MNTH_IN,
                                           @SUP_NBR_IN,@FUEL_TYPE_IN,@PREPAY_STATUS_IN,@INVOICE_NBR_IN,@ESCROW_UID_IN,
                                           @APP_TYPE_IN,@FINANCIAL_TRANS_IN,@CREATE_TS_IN,@LAST_UPD_TS_IN,@LAST_UPD_USERID_IN)";


        /// <summary>
        /// Binds the DTO's values to the command for INSERT_ESCROW_DEPOSIT. Each name passes
        /// through getParameterString before use. The five string values are upper-cased with
        /// ToUpper, so the DTO must not return null for deposit type, fuel type, prepay status,
        /// user id or application type; a null there throws NullReferenceException, which
        /// InsertEscrowDeposit then logs and wraps in DaoException. The numeric and timestamp
        /// values are bound as they are.
        /// </summary>
        private void setStatement(DbCommand cStmt, EscrowDepositDto escrowDepositDto)
        {
            // The array length, the loop bound and the number of assignments below must stay
            // equal: a shorter array throws IndexOutOfRangeException at the first assignment past
            // its end, and a longer one leaves an unnamed parameter in the command.
            DbParameter[] parameters = new DbParameter[16];
            for (int i = 0; i <= 16 - 1; i++)
                parameters[i] = cStmt.CreateParameter();
            parameters[0].ParameterName = getParameterString("PREPAY_ID_IN");
            parameters[0].Value = escrowDepositDto.getPrepayId();

            parameters[1].ParameterName = getParameterString("DEPOSIT_TYPE_IN");
            // Upper-casing on the way in keeps the stored codes in the same case as the literal
            // codes such as 'A', 'F' and 'B' that the queries in this class compare with.
            parameters[1].Value = escrowDepositDto.getDepositType().ToUpper();

            parameters[2].ParameterName = getParameterString("CAN_IN");
            parameters[2].Value = escrowDepositDto.getCan();

            parameters[3].ParameterName = getParameterString("FLEET_NBR_IN");
            parameters[3].Value = escrowDepositDto.getFleetNbr();

            parameters[4].ParameterName = getParameterString("FLEET_EXP_YR_IN");
            parameters[4].Value = escrowDepositDto.getFleetExpYr();

            parameters[5].ParameterName = getParameterString("FLEET_EXP_MNTH_IN");
            parameters[5].Value = escrowDepositDto.getFleetExpMnth();

            parameters[6].ParameterName = getParameterString("SUP_NBR_IN");
            parameters[6].Value = escrowDepositDto.getSupNbr();

            parameters[7].ParameterName = getParameterString("FUEL_TYPE_IN");
            parameters[7].Value = escrowDepositDto.getFuelType().ToUpper();

            parameters[8].ParameterName = getParameterString("PREPAY_STATUS_IN");
            parameters[8].Value = escrowDepositDto.getPrepayStatus().ToUpper();

            parameters[9].ParameterName = getParameterString("INVOICE_NBR_IN");
            parameters[9].Value = escrowDepositDto.getInvoiceNbr();

            parameters[10].ParameterName = getParameterString("ESCROW_UID_IN");
            parameters[10].Value = escrowDepositDto.getEscrowUid();

            parameters[11].ParameterName = getParameterString("LAST_UPD_TS_IN");
            parameters[11].Value = escrowDepositDto.getLastUpdTs();

            parameters[12].ParameterName = getParameterString("LAST_UPD_USERID_IN");
            // The user id is stored upper-cased too, so a lookup by user id elsewhere sees the
            // upper-case form whatever case the caller supplied.
            parameters[12].Value = escrowDepositDto.getLastUpdUserId().ToUpper();

            parameters[13].ParameterName = getParameterString("APP_TYPE_IN");
            parameters[13].Value = escrowDepositDto.getAppType().ToUpper();

            parameters[14].ParameterName = getParameterString("FINANCIAL_TRANS_IN");
            parameters[14].Value = escrowDepositDto.getFinancialTrans();

            parameters[15].ParameterName = getParameterString("CREATE_TS_IN");
            // The creation timestamp is taken from the DTO, not generated by the statement, so the
            // caller decides what CREATE_TS holds; a DateTime left at its default is written as
            // that default value.
            parameters[15].Value = escrowDepositDto.getCreateTs();


            // All parameters are attached in one call after they are fully named and valued, so
            // the command never holds a half-filled parameter.
            cStmt.Parameters.AddRange(parameters);
        }

        /// <summary>
        /// Copies the columns of the reader's current row into a new DTO. The callers in this class
        /// call it only after Read() has returned true, so the reader is already positioned on a
        /// row. Every column named below must be in the result set; the SELECT * queries supply
        /// them all, while a query with a narrower column list would throw IndexOutOfRangeException
        /// at the first missing name. A null reader gives back a null DTO.
        /// </summary>
        private EscrowDepositDto rsToDto(DbDataReader rs)
        {
            EscrowDepositDto escrowDepositDto = null;
            // A null reader skips the mapping and leaves the result null rather than throwing.
            if (rs != null)
            {
                escrowDepositDto = new EscrowDepositDto();
                // A NULL key maps to 0, so a DTO with PREPAY_ID 0 may stand for a row whose key
                // was NULL.
                escrowDepositDto.setPrepayId(rs["PREPAY_ID"] == System.DBNull.Value ? default(int) : Convert.ToInt32(rs["PREPAY_ID"]));
                escrowDepositDto.setDepositType(rs["DEPOSIT_TYPE"] == System.DBNull.Value ? "" : Convert.ToString(rs["DEPOSIT_TYPE"]));
                escrowDepositDto.setCan(rs["CAN"] == System.DBNull.Value ? default(int) : Convert.ToInt32(rs["CAN"]));
                // The four short columns map NULL to -1 rather than 0, so a fleet number, year,
                // month or supplement of 0 read from the table stays distinguishable from a
                // missing one. Values outside the Int16 range, for example 40000, make
                // Convert.ToInt16 throw OverflowException.
                escrowDepositDto.setFleetNbr(rs["FL_NBR"] == System.DBNull.Value ? Convert.ToInt16(-1) : Convert.ToInt16(rs["FL_NBR"]));
                escrowDepositDto.setFleetExpYr(rs["FL_EXP_CCYY"] == System.DBNull.Value ? Convert.ToInt16(-1) : Convert.ToInt16(rs["FL_EXP_CCYY"]));
                escrowDepositDto.setFleetExpMnth(rs["FL_EXP_MM"] == System.DBNull.Value ? Convert.ToInt16(-1) : Convert.ToInt16(rs["FL_EXP_MM"]));
                escrowDepositDto.setSupNbr(rs["SUP_NBR"] == System.DBNull.Value ? Convert.ToInt16(-1) : Convert.ToInt16(rs["SUP_NBR"]));
                escrowDepositDto.setFuelType(rs["FUEL_TYPE"] == System.DBNull.Value ? "" : Convert.ToString(rs["FUEL_TYPE"]));
                escrowDepositDto.setPrepayStatus(rs["PREPAY_STATUS"] == System.DBNull.Value ? "" : Convert.ToString(rs["PREPAY_STATUS"]));
                // Integer columns such as the invoice number, escrow uid and financial transaction
                // fall back to 0 on NULL, unlike the short columns above.
                escrowDepositDto.setInvoiceNbr(rs["INVOICE_NBR"] == System.DBNull.Value ? default(int) : Convert.ToInt32(rs["INVOICE_NBR"]));
                escrowDepositDto.setEscrowUid(rs["ESCROW_UID"] == System.DBNull.Value ? default(int) : Convert.ToInt32(rs["ESCROW_UID"]));
                escrowDepositDto.setAppType(rs["APPLICATION_TYPE"] == System.DBNull.Value ? "" : Convert.ToString(rs["APPLICATION_TYPE"]));
                escrowDepositDto.setFinancialTrans(rs["FINANCIAL_TRANS"] == System.DBNull.Value ? default(int) : Convert.ToInt32(rs["FINANCIAL_TRANS"]));
                // A NULL timestamp becomes default(DateTime), which is DateTime.MinValue
                // (midnight, 1 January of year 1); code that checks for a missing date has to
                // compare against that value.
                escrowDepositDto.setCreateTs(rs["CREATE_TS"] == System.DBNull.Value ? default(DateTime) : Convert.ToDateTime(rs["CREATE_TS"]));
                escrowDepositDto.setLastUpdTs(rs["LAST_UPD_TS"] == System.DBNull.Value ? default(DateTime) : Convert.ToDateTime(rs["LAST_UPD_TS"]));
                escrowDepositDto.setLastUpdUserId(rs["LAST_UPD_USERID"] == System.DBNull.Value ? "" : Convert.ToString(rs["LAST_UPD_USERID"]));
            }
            // Returns the filled DTO, or null only when the reader passed in was null.
            return escrowDepositDto;
        }


        #region insertEscrowDeposit
        /**
         * This method inserts Enscrowdeposit data.
         * @param EscrowDepositDto.
        */
        public void InsertEscrowDeposit(EscrowDepositDto escrowDepositDto)
        {
            // The entry and exit debug lines bracket the whole operation; the exit line is written
            // only on success, because every catch below rethrows.
            logger.debug("Entering in EscrowDepositDaoDb2sp.InsertEscrowDeposit()");

            // The command and connection are declared outside the try so that the finally block
            // can see the connection when it closes it.
            DbCommand cStmt = null;
            DbConnection conn = null;
            DbDataReader rs = null;
            try
            {
                // The connection comes from the base class; this method and the fetchMaxPrepayId
                // call below each use their own connection.
                conn = getDatabaseConnection();
                // CreateDBCommand builds the command for the insert text on this connection, which
                // is the only place in this class that uses that helper instead of
                // conn.CreateCommand.
                cStmt = CreateDBCommand(conn, INSERT_ESCROW_DEPOSIT);
                // Parameters must be bound before execution; setStatement adds them straight to
                // this command.
                setStatement(cStmt, escrowDepositDto);
                // The insert runs here; after it returns, the new row exists on the database side
                // even if the key lookup on the next line fails.
                cStmt.ExecuteNonQuery();
                // The key is found as the largest PREPAY_ID among rows with the same INVOICE_NBR,
                // so it is the new row's key only when no row for that invoice with a higher
                // PREPAY_ID exists. For example, after inserting a deposit for invoice 5001 when
                // rows 12 and 17 already carry that invoice, the DTO gets the new key only if it
                // is above 17. If the lookup finds nothing the DTO receives 0.
                escrowDepositDto.setPrepayId(fetchMaxPrepayId(escrowDepositDto.getInvoiceNbr()));
            }
            catch (Exception e)
            {
                // InvokeMethods writes the DTO's values into the log message so the failing data
                // can be seen. A DaoException thrown by fetchMaxPrepayId also lands here and gets
                // wrapped a second time.
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.InsertEscrowDeposit()-" + "Data[" + StringUtil.InvokeMethods(escrowDepositDto) + "]" + e.Message, e);
                // Any failure, whether from the database, from ToUpper on a null string or from
                // the key lookup, reaches the caller as a DaoException with the original as inner
                // exception.
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.InsertEscrowDeposit() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }

                // Closing the connection in finally releases it whether the insert succeeded or
                // threw.
                if (conn != null)
                {
                    conn.Close();
                }

            }
            // Reached only when the insert and the key lookup both succeeded.
            logger.debug("Ending in EscrowDepositDaoDb2sp.InsertEscrowDeposit()");
        }

        #endregion insertEscrowDeposit

        #region fetchMaxPrepayId

        /// <summary>
        /// Returns the largest PREPAY_ID stored for an invoice number, or 0 when there is none. MAX
        /// over zero rows still gives one row whose value is NULL, which the DBNull check turns
        /// into 0; the Read() guard covers the case of no row at all. For example, invoice 5001
        /// with rows 12 and 17 returns 17, and an unused invoice returns 0.
        /// </summary>
        public int fetchMaxPrepayId(int invNbr)
        {
            logger.debug("Entering in EscrowDepositDaoDb2sp.fetchMaxPrepayId()");
            // logParam exists only to put the input values into the failure log; it has no effect
            // on the query.
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("invNbr", invNbr);

            // Starts at 0 so that a missing row or a NULL maximum both return 0.
            int prepayId = 0;
            DbCommand cStmt = null;
            DbConnection conn = null;
            DbDataReader rs = null;

            try
            {
                // A connection of its own is opened here, separate from any connection of the
                // caller, and closed in the finally block.
                conn = getDatabaseConnection();
                // The command is a plain text command with the invoice number as its only
                // parameter.
                cStmt = conn.CreateCommand();
                cStmt.CommandText = GET_MAX_PREPAY_ID;
                cStmt.CommandType = CommandType.Text;
                // One parameter matches the single @INV_NBR_IN placeholder in GET_MAX_PREPAY_ID.
                DbParameter[] parameters = new DbParameter[1];
                parameters[0] = cStmt.CreateParameter();
                parameters[0].ParameterName = getParameterString("INV_NBR_IN");
                parameters[0].Value = invNbr;
                cStmt.Parameters.AddRange(parameters);
                // The reader must stay open until the value is read; the finally block closes it
                // before the connection.
                rs = cStmt.ExecuteReader();

                // Only the first row is read; an aggregate without GROUP BY yields at most one
                // row.
                if (rs.Read())
                {
                    // The alias MAX_PREPAY_ID from the SELECT is the column name used here;
                    // changing the alias in the SQL requires the same change here.
                    prepayId = rs["MAX_PREPAY_ID"] == System.DBNull.Value ? default(int) : Convert.ToInt32(rs["MAX_PREPAY_ID"]);
                }
            }
            // Bug 925 Starts
            catch (DbException sqle)
            {
                // DbException is caught before the general Exception handler because C# requires
                // the more specific catch clause to come first; the two differ only in the text of
                // the message.
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.fetchMaxPrepayId() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + sqle.Message, sqle);
                // The caller receives a DaoException whose message starts with SQLException and
                // whose inner exception is the provider's exception.
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.fetchMaxPrepayId(): " + sqle.Message, sqle);
            }
            // Bug 925 Ends
            catch (Exception e)
            {
                // Any non-database failure, such as a conversion error on the maximum value, is
                // wrapped the same way with a different prefix.
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.fetchMaxPrepayId()-" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.fetchMaxPrepayId(): " + e.Message, e);
            }
            finally
            {
                // The reader is closed before the connection, the same order used by every method
                // in this class that closes both.
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending in EscrowDepositDaoDb2sp.fetchMaxPrepayId()");
            // Zero is returned both for an invoice without rows and for one whose maximum is NULL.
            return prepayId;
        }
        #endregion fetchMaxPrepayId

        /// <summary>
        /// Static field initializers run before any member of the class is used, so this string is
        /// ready when fetchMaxPrepayId runs even though it appears later in the file.
        /// </summary>
        private static string GET_MAX_PREPAY_ID = "SELECT MAX(PREPAY_ID) AS MAX_PREPAY_ID FROM coo.MCS_ESCROW_DEPOSIT WHERE INVOICE_NBR = @INV_NBR_IN";

        #region GetEscrowDepositDto
        /**
         * This method gets EscrowDeposit Dto.
         * @param prepayId
         * @return EscrowDepositDto
        */
        private static string GET_ESCROW_DEPOSIT = @"SELECT * FROM coo.MCS_ESCROW_DEPOSIT WHERE PREPAY_ID = @PREPAY_ID_IN";
        /// <summary>
        /// Loads one deposit by its PREPAY_ID. Returns null when no row has that key; otherwise the
        /// first row read is mapped through rsToDto.
        /// </summary>
        public EscrowDepositDto GetEscrowDepositDto(int prepayId)
        {
            DbCommand cStmt = null;
            DbConnection conn = null;
            DbDataReader rs = null;
            // Stays null unless a row is read, which is how callers tell "not found" from a loaded
            // deposit.
            EscrowDepositDto escrowDepositDto = null;
            logger.debug("Entering in EscrowDepositDaoDb2sp.GetEscrowDepositDto()");
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("prepayId", prepayId);
            try
            {
                // Each call opens and closes its own connection, so calls from different threads
                // do not share a connection through this object.
                conn = getDatabaseConnection();
                cStmt = conn.CreateCommand();
                cStmt.CommandText = GET_ESCROW_DEPOSIT;
                cStmt.CommandType = CommandType.Text;
                DbParameter[] parameters = new DbParameter[1];
                parameters[0] = cStmt.CreateParameter();
                // The parameter name must match the @PREPAY_ID_IN placeholder in
                // GET_ESCROW_DEPOSIT.
                parameters[0].ParameterName = getParameterString("PREPAY_ID_IN");
                parameters[0].Value = prepayId;
                cStmt.Parameters.AddRange(parameters);
                rs = cStmt.ExecuteReader();

                // At most one row is mapped; only the first row read is turned into a DTO.
                if (rs.Read())
                {
                    // rsToDto applies its NULL defaults here, so a NULL fleet number comes back as
                    // -1.
                    escrowDepositDto = rsToDto(rs);
                }
            }
            // Bug 925 Starts
            catch (DbException sqle)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDepositDto() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + sqle.Message, sqle);
                // Database errors are wrapped with the key in the log line, so a failed lookup can
                // be traced to its PREPAY_ID.
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.GetEscrowDepositDto() : " + sqle.Message, sqle);
            }
            // Bug 925 Ends
            catch (Exception e)
            {
                // Non-database errors, including conversion overflow inside rsToDto, are wrapped
                // with the key in the log line as well.
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDepositDto() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.GetEscrowDepositDto() : " + e.Message, e);
            }
            finally
            {
                // The reader is closed first so the connection is not closed under an open reader.
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending in EscrowDepositDaoDb2sp.GetEscrowDepositDto()");
            // Null means no row had this PREPAY_ID.
            return escrowDepositDto;
        }
        #endregion GetEscrowDepositDto
        #region updateEscDep
        /**
         * This method Updates EscrowDeposit Dto.
         * @param EscrowDepositDto
         * @return bool
        */
        private static string SQL_UPDATE_ESC_DEP = " UPDATE coo.MCS_ESCROW_DEPOSIT\r\n             SET DEPOSIT_TYPE=@DEPOSIT_TYPE_IN,CAN=@CAN_IN,\r\n             FL_NBR=@FL_NBR_IN, FL_EXP_CCYY=@FL_EXP_CCYY_IN, FL_EXP_MM=@FL_EXP_MM_IN,\r\n             SUP_NBR=@SUP_NBR_IN, FUEL_TYPE=@FUEL_TYPE_IN, PREPAY_STATUS=@PREPAY_STATUS_IN,\r\n             INVOICE_NBR=@INVOICE_NBR_IN,ESCROW_UID=@ESCROW_UID_IN,APPLICATION_TYPE=@APPLICATION_TYPE_IN,\r\n             FINANCIAL_TRANS=@FINANCIAL_TRANS_IN,CREATE_TS=@CREATE_TS_IN,LAST_UPD_TS=@LAST_UPD_TS_IN, LAST_UPD_USERID=@LAST_UPD_USERID_IN\r\n             WHERE PREPAY_ID = @PREPAY_ID_IN ";
        /// <summary>
        /// Overwrites every column of the row identified by the DTO's PREPAY_ID with the DTO's
        /// values, so the caller must pass a fully loaded DTO; any field left at its default is
        /// written as that default. The number of affected rows is not checked, so the method
        /// returns true whenever ExecuteNonQuery returns, including when no row matched. It never
        /// returns false: a failure throws DaoException instead.
        /// </summary>
        public bool updateEscDep(EscrowDepositDto escrowDepositDto)
        {
            logger.debug("Entering EscrowDepositDaoDb2sp.updateEscDep()");
            DbConnection conn = null;
            DbCommand pStmt = null;
            // The flag is set to true only after ExecuteNonQuery has returned without throwing.
            bool returnFlag = false;
            try
            {
                // A connection of its own for this update, released in the finally block.
                conn = getDatabaseConnection();
                pStmt = conn.CreateCommand();

                // The statement text contains CRLF line breaks and leading spaces; they are only
                // whitespace and do not change the SQL.
                pStmt.CommandType = CommandType.Text;
                pStmt.CommandText = SQL_UPDATE_ESC_DEP;
                // Fifteen parameters feed the SET list and the sixteenth, PREPAY_ID_IN, feeds the
                // WHERE clause; array length, loop bound and assignments must stay in step.
                DbParameter[] parameters = new DbParameter[16];
                for (int i = 0; i <= 16 - 1; i++)
                    parameters[i] = pStmt.CreateParameter();

                // The update uses column-style names such as FL_NBR_IN and APPLICATION_TYPE_IN,
                // unlike the FLEET_* and APP_TYPE_IN names of the insert, so each name here must
                // match SQL_UPDATE_ESC_DEP and not INSERT_ESCROW_DEPOSIT.
                parameters[0].ParameterName = getParameterString("DEPOSIT_TYPE_IN");
                parameters[0].Value = escrowDepositDto.getDepositType().ToUpper();

                parameters[1].ParameterName = getParameterString("CAN_IN");
                parameters[1].Value = escrowDepositDto.getCan();

                // The fleet number is written as given, so a -1 that rsToDto put in for a NULL
                // column is stored back as -1 rather than NULL.
                parameters[2].ParameterName = getParameterString("FL_NBR_IN");
                parameters[2].Value = escrowDepositDto.getFleetNbr();

                parameters[3].ParameterName = getParameterString("FL_EXP_CCYY_IN");
                parameters[3].Value = escrowDepositDto.getFleetExpYr();

                parameters[4].ParameterName = getParameterString("FL_EXP_MM_IN");
                parameters[4].Value = escrowDepositDto.getFleetExpMnth();

                parameters[5].ParameterName = getParameterString("SUP_NBR_IN");
                parameters[5].Value = escrowDepositDto.getSupNbr();

                parameters[6].ParameterName = getParameterString("FUEL_TYPE_IN");
                parameters[6].Value = escrowDepositDto.getFuelType().ToUpper();

                parameters[7].ParameterName = getParameterString("PREPAY_STATUS_IN");
                parameters[7].Value = escrowDepositDto.getPrepayStatus().ToUpper();

                parameters[8].ParameterName = getParameterString("INVOICE_NBR_IN");
                parameters[8].Value = escrowDepositDto.getInvoiceNbr();

                parameters[9].ParameterName = getParameterString("ESCROW_UID_IN");
                parameters[9].Value = escrowDepositDto.getEscrowUid();

                parameters[10].ParameterName = getParameterString("APPLICATION_TYPE_IN");
                parameters[10].Value = escrowDepositDto.getAppType().ToUpper();

                parameters[11].ParameterName = getParameterString("FINANCIAL_TRANS_IN");
                parameters[11].Value = escrowDepositDto.getFinancialTrans();

                // CREATE_TS is also overwritten, so a DTO loaded by rsToDto keeps the stored
                // creation time only because it carries that value back; a DTO built from scratch
                // replaces it.
                parameters[12].ParameterName = getParameterString("CREATE_TS_IN");
                parameters[12].Value = escrowDepositDto.getCreateTs();

                parameters[13].ParameterName = getParameterString("LAST_UPD_TS_IN");
                parameters[13].Value = escrowDepositDto.getLastUpdTs();

                parameters[14].ParameterName = getParameterString("LAST_UPD_USERID_IN");
                parameters[14].Value = escrowDepositDto.getLastUpdUserId().ToUpper();

                // The key selects the single row to change; a DTO whose PREPAY_ID is 0 targets the
                // row with key 0.
                parameters[15].ParameterName = getParameterString("PREPAY_ID_IN");
                parameters[15].Value = escrowDepositDto.getPrepayId();

                // All sixteen parameters are attached together once they have values.
                pStmt.Parameters.AddRange(parameters);
                // The count of affected rows returned here is discarded.
                pStmt.ExecuteNonQuery();

                // Marks success only after the database call has returned.
                returnFlag = true;

            }
            // Bug 925 Starts
            catch (Exception e)
            {
                // Every exception type, including a NullReferenceException from ToUpper on a null
                // DTO field, is wrapped with the prefix SQLException and the DTO's values in the
                // log.
                logger.fatal("Excepton EscrowDepositDaoDb2sp.updateEscDep() -Data[" + StringUtil.InvokeMethods(escrowDepositDto) + "]" + e.Message, e);
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.updateEscDep() : " + e.Message, e);
            }
            // Bug 925 Ends
            finally
            {
                // A DbException thrown by Close is swallowed, because an exception leaving a
                // finally block would replace the exception or the return value already under way.
                try
                {
                    // The null check covers a failure inside getDatabaseConnection, when no
                    // connection was ever assigned.
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
                catch (DbException)
                {
                }
            }
            logger.debug("exiting EscrowDepositDaoDb2sp.updateEscDep()");
            // Always true at this point, since every failure path has thrown.
            return returnFlag;
        }
        #endregion updateEscDep

        #region GetEscrowDepositForTaxReturn
        /**
             * This method gets EscrowDeposit Dto.
             * @param can,flNbr,ret yr,ret qrtr,amdnmnet nbr,fuel type
             * @return EscrowDepositDto
            */
        private static string GET_ESCROW_DEPOSIT_DTO = @"SELECT * FROM coo.MCS_ESCROW_DEPOSIT 
                                                        WHERE CAN = @CAN_IN
                                                        AND FL_NBR=@FL_NBR_IN 
                                                        AND FL_EXP_CCYY=@RET_YR_IN 
                                                        AND FL_EXP_MM=@RET_QRTR_IN 
                                                        AND SUP_NBR=@AMNDMNT_NBR_IN
                                                        AND FUEL_TYPE=@FUEL_TYPE_IN 
                                                        AND APPLICATION_TYPE='F' 
                                                        AND PREPAY_STATUS='A'";
        /// <summary>
        /// Looks up the tax-return deposit that matches an account, fleet number, year, quarter,
        /// amendment number and fuel type. The year is compared with FL_EXP_CCYY, the quarter with
        /// FL_EXP_MM and the amendment number with SUP_NBR, while application type 'F' and status
        /// 'A' are fixed in the SQL. The SQL has no ORDER BY, so when several rows match, which one
        /// comes back is up to the database. The fuel type is bound as given, not upper-cased,
        /// while the write methods store it upper-cased.
        /// </summary>
        public EscrowDepositDto GetEscrowDepositForTaxReturn(int can, short flNbr, short retYr, short retQrtr, short amndmntNbr, string fuelType)
        {
            DbCommand pStmt = null;
            DbConnection conn = null;
            DbDataReader rs = null;
            // Stays null when no active row matches.
            EscrowDepositDto escrowDepositDto = null;

            logger.debug("Entering EscrowDepositDaoDb2sp.GetEscrowDepositForTaxReturn()");
            // All six inputs go into the failure log so a failed lookup can be reproduced.
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("can", can);
            logParam.Add("flNbr", flNbr);
            logParam.Add("retYr", retYr);
            logParam.Add("retQrtr", retQrtr);
            logParam.Add("amndmntNbr", amndmntNbr);
            logParam.Add("fuelType", fuelType);
            try
            {
                conn = getDatabaseConnection();
                pStmt = conn.CreateCommand();
                pStmt.CommandText = GET_ESCROW_DEPOSIT_DTO;
                pStmt.CommandType = CommandType.Text;
                // Six parameters, one for each placeholder in GET_ESCROW_DEPOSIT_DTO; the literal
                // 'F' and 'A' conditions need none.
                DbParameter[] parameters = new DbParameter[6];
                for (int i = 0; i <= 6 - 1; i++)
                    parameters[i] = pStmt.CreateParameter();
                parameters[0].ParameterName = getParameterString("CAN_IN");
                parameters[0].Value = can;
                parameters[1].ParameterName = getParameterString("FL_NBR_IN");
                // The short inputs are bound as Int16, matching the short values rsToDto reads
                // from these columns.
                parameters[1].Value = flNbr;
                parameters[2].ParameterName = getParameterString("RET_YR_IN");
                parameters[2].Value = retYr;
                parameters[3].ParameterName = getParameterString("RET_QRTR_IN");
                parameters[3].Value = retQrtr;
                parameters[4].ParameterName = getParameterString("AMNDMNT_NBR_IN");
                parameters[4].Value = amndmntNbr;
                parameters[5].ParameterName = getParameterString("FUEL_TYPE_IN");
                // A fuel type in lower case finds a row only if the database comparison ignores
                // case, because stored values are upper-case.
                parameters[5].Value = fuelType;
                pStmt.Parameters.AddRange(parameters);
                // The reader is closed in finally even when reading or mapping throws.
                rs = pStmt.ExecuteReader();

                // Only the first matching row is mapped; any further matches are ignored.
                if (rs.Read())
                {
                    escrowDepositDto = rsToDto(rs);
                }
            }
            // Bug 925 Starts
            catch (DbException sqle)
            {
                // Database failures reach the caller as DaoException with all six inputs in the
                // log.
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDepositForTaxReturn() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + sqle.Message, sqle);
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.GetEscrowDepositForTaxReturn() : " + sqle.Message, sqle);
            }
            // Bug 925 Ends
            catch (Exception e)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDepositForTaxReturn() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.GetEscrowDepositForTaxReturn() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending EscrowDepositDaoDb2sp.GetEscrowDepositForTaxReturn()");
            // Null means no active 'F' deposit matched all six values.
            return escrowDepositDto;
        }
        #endregion GetEscrowDepositForTaxReturn

        #region GetEscrowDepositDtoForCan
        /**
        * This method gets EscrowDeposit data.
        * @param can,application type
        * @return DataSet
       */
        private static string GET_ESCROW_DEPOSIT_FOR_TRANSFER = @"SELECT A.FL_EXP_CCYY,A.FL_NBR,A.FL_EXP_MM,
                        A.SUP_NBR,A.FUEL_TYPE,A.PREPAY_STATUS,B.CURRENT_BAL FROM coo.MCS_ESCROW_DEPOSIT A,coo.MCS_CLIENT_BAL B 
                        WHERE A.CAN = @CAN_IN  
                        AND A.APPLICATION_TYPE = @APP_TYPE_IN 
                        AND A.ESCROW_UID = B.UID
                        AND A.PREPAY_STATUS NOT IN ('N')";

        /// <summary>
        /// Returns, for an account and application type, each deposit's fleet and period columns,
        /// fuel type and status together with the CURRENT_BAL of the client balance row whose UID
        /// equals the deposit's ESCROW_UID. Rows with status 'N' are left out. A deposit without a
        /// matching balance row does not appear, because the join is an inner join written in the
        /// WHERE clause.
        /// </summary>
        public DataSet GetEscrowDepositDtoForCan(int can, String appType)
        {
            DbCommand pStmt = null;
            DbConnection conn = null;
            // Created before the try, so a query with no matches returns a DataSet holding an
            // empty table rather than null.
            DataSet escrowDepositDtoSet = new DataSet();

            logger.debug("Entering EscrowDepositDaoDb2sp.GetEscrowDepositDtoForCan()");
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("can", can);
            logParam.Add("appType", appType);
            try
            {
                // The adapter is declared inside the try because nothing in the finally block uses
                // it.
                DbDataAdapter da = null;
                conn = getDatabaseConnection();
                pStmt = conn.CreateCommand();
                // The adapter comes from the provider factory named by getProviderName, the same
                // provider the connection belongs to, so it can take the command created from that
                // connection as its SelectCommand.
                da = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                pStmt.CommandText = GET_ESCROW_DEPOSIT_FOR_TRANSFER;
                pStmt.CommandType = CommandType.Text;
                DbParameter[] parameters = new DbParameter[2];
                for (int i = 0; i <= 2 - 1; i++)
                    parameters[i] = pStmt.CreateParameter();
                parameters[0].ParameterName = getParameterString("CAN_IN");
                parameters[0].Value = can;
                parameters[1].ParameterName = getParameterString("APP_TYPE_IN");
                parameters[1].Value = appType;
                pStmt.Parameters.AddRange(parameters);
                // Assigning the command as SelectCommand is what ties the parameters and SQL to
                // the adapter; Fill uses this command.
                da.SelectCommand = pStmt;
                // Fill creates one table, named "Table" by default, so callers read the results
                // through Tables[0]. If the connection is closed Fill opens it and closes it
                // again; otherwise it leaves it open for the finally block to close.
                da.Fill(escrowDepositDtoSet);
            }
            // Bug 925 Starts
            catch (DbException sqle)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDepositDtoForCan() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + sqle.Message, sqle);
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.GetEscrowDepositDtoForCan() : " + sqle.Message, sqle);
            }
            // Bug 925 Ends
            catch (Exception e)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDepositDtoForCan() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.GetEscrowDepositDtoForCan() : " + e.Message, e);
            }
            finally
            {
                // Close failures are swallowed so they cannot replace the exception or the result
                // already on its way out.
                try
                {
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
                catch (DbException)
                {
                }
            }
            logger.debug("Ending EscrowDepositDaoDb2sp.GetEscrowDepositDtoForCan()");
            // The DataSet holds only the columns listed in the SELECT, not a full deposit row;
            // PREPAY_ID is not among them.
            return escrowDepositDtoSet;
        }
        #endregion GetEscrowDepositDtoForCan

        #region GetEscrowDepositDtosForInquiry
        /**
                * This method gets EscrowDeposit Dto.
                * @param can,application type
                * @return EscrowDepositDtos
               */
        private static string GET_ESCROW_DEPOSIT_DTO_FOR_INQUIRY = @"SELECT * FROM coo.MCS_ESCROW_DEPOSIT
                                                                    WHERE CAN = @CAN_IN  
                                                                    AND APPLICATION_TYPE = @APP_TYPE_IN 
                                                                    AND PREPAY_STATUS NOT IN('C','T') 
                                                                    ORDER BY FL_EXP_CCYY,FL_EXP_MM";

        /// <summary>
        /// Returns every deposit of an account and application type whose status is neither 'C' nor
        /// 'T', ordered by year and then month. The list is created up front, so no match gives an
        /// empty list, never null.
        /// </summary>
        public List<EscrowDepositDto> GetEscrowDepositDtosForInquiry(int can, String appType)
        {
            DbCommand pStmt = null;
            DbConnection conn = null;
            DbDataReader rs = null;
            // Rows are appended in the order the query returns them, which is the ORDER BY order.
            List<EscrowDepositDto> escDepList = new List<EscrowDepositDto>();

            logger.debug("Entering EscrowDepositDaoDb2sp.GetEscrowDepositDtosForInquiry()");
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("can", can);
            logParam.Add("appType", appType);

            try
            {
                conn = getDatabaseConnection();
                pStmt = conn.CreateCommand();
                pStmt.CommandText = GET_ESCROW_DEPOSIT_DTO_FOR_INQUIRY;
                pStmt.CommandType = CommandType.Text;
                DbParameter[] parameters = new DbParameter[2];
                for (int i = 0; i <= 2 - 1; i++)
                    parameters[i] = pStmt.CreateParameter();
                parameters[0].ParameterName = getParameterString("CAN_IN");
                parameters[0].Value = can;
                parameters[1].ParameterName = getParameterString("APP_TYPE_IN");
                parameters[1].Value = appType;
                pStmt.Parameters.AddRange(parameters);

                // SELECT * supplies every column rsToDto reads.
                rs = pStmt.ExecuteReader();

                // Every row is mapped, unlike the single-row lookups that read only once.
                while (rs.Read())
                {
                    // Each row gets a new DTO from rsToDto, so the list entries are independent
                    // objects.
                    EscrowDepositDto escrowDepositDto = rsToDto(rs);
                    escDepList.Add(escrowDepositDto);
                }
            }
            // Bug 925 Starts
            catch (DbException sqle)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDepositDtosForInquiry() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + sqle.Message, sqle);
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.GetEscrowDepositDtosForInquiry() : " + sqle.Message, sqle);
            }
            // Bug 925 Ends
            catch (Exception e)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDepositDtosForInquiry() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.GetEscrowDepositDtosForInquiry() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending EscrowDepositDaoDb2sp.GetEscrowDepositDtosForInquiry()");
            // The list may be empty but is never null.
            return escDepList;
        }
        #endregion GetEscrowDepositDtosForInquiry

        #region GetEscrowDepositDtosForInquiry

        private static string GET_ESCROW_DEPOSIT_DTO_FOR_IRPINQUIRY = @"SELECT * FROM coo.MCS_ESCROW_DEPOSIT
                                                                    WHERE CAN = @CAN_IN  
                                                                    AND APPLICATION_TYPE = @APP_TYPE_IN 
                                                                    AND PREPAY_STATUS NOT IN('C','T') 
                                                                    ORDER BY FL_NBR,FL_EXP_CCYY,SUP_NBR";

        /// <summary>
        /// Same filter as GetEscrowDepositDtosForInquiry (account, application type, status not 'C'
        /// or 'T'), but ordered by fleet number, year and supplement number instead of year and
        /// month, so deposits of one fleet come together.
        /// </summary>
        public List<EscrowDepositDto> GetEscrowDepositDtosForIrpInquiry(int can, String appType)
        {
            DbCommand pStmt = null;
            DbConnection conn = null;
            DbDataReader rs = null;
            // An empty list is returned when nothing matches.
            List<EscrowDepositDto> escDepList = new List<EscrowDepositDto>();

            logger.debug("Entering in EscrowDepositDaoDb2sp.GetEscrowDepositDtosForIrpInquiry()");
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("can", can);
            logParam.Add("appType", appType);

            try
            {
                conn = getDatabaseConnection();
                pStmt = conn.CreateCommand();
                pStmt.CommandText = GET_ESCROW_DEPOSIT_DTO_FOR_IRPINQUIRY;
                pStmt.CommandType = CommandType.Text;
                DbParameter[] parameters = new DbParameter[2];
                for (int i = 0; i <= 2 - 1; i++)
                    parameters[i] = pStmt.CreateParameter();
                parameters[0].ParameterName = getParameterString("CAN_IN");
                parameters[0].Value = can;
                parameters[1].ParameterName = getParameterString("APP_TYPE_IN");
                parameters[1].Value = appType;
                pStmt.Parameters.AddRange(parameters);

                // The reader is closed in the finally block after the loop, whether the loop ends
                // normally or throws.
                rs = pStmt.ExecuteReader();

                // Each row in ORDER BY order becomes one list entry.
                while (rs.Read())
                {
                    EscrowDepositDto escrowDepositDto = rsToDto(rs);
                    escDepList.Add(escrowDepositDto);
                }
            }
            // Bug 925 Starts
            catch (DbException sqle)
            {
                logger.fatal("Exception in EscrowDepositDaoDb2sp.GetEscrowDepositDtosForIrpInquiry() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + sqle.Message, sqle);
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.GetEscrowDepositDtosForIrpInquiry() : " + sqle.Message, sqle);
            }      
            // Bug 925 Ends
            catch (Exception e)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDepositDtosForIrpInquiry() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.GetEscrowDepositDtosForIrpInquiry() : " + e.Message, e);
            }      
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending EscrowDepositDaoDb2sp.GetEscrowDepositDtosForIrpInquiry()");
            // The list order is fleet, then year, then supplement.
            return escDepList;
        }
        #endregion GetEscrowDepositDtosForInquiry

        #region GetEscrowDtosForPrepayHistory
        /**
                * This method gets EscrowDeposit Dto.
                * @param can,application type
                * @return EscrowDepositDtos
               */
        private static string GET_ESCROW_DTO_FOR_PREPAY_HISTORY = @"SELECT A.FL_NBR,A.FL_EXP_CCYY,A.FL_EXP_MM,A.SUP_NBR,A.FUEL_TYPE,A.PREPAY_STATUS,
                                                      B.CURRENT_BAL,B.LAST_UPD_TS FROM coo.MCS_ESCROW_DEPOSIT A,coo.MCS_CLIENT_BAL B 
                                                    WHERE A.CAN = @CAN_IN  
                                                    AND A.APPLICATION_TYPE = @APP_TYPE_IN 
                                                    AND A.ESCROW_UID = B.UID";

        /// <summary>
        /// Returns the prepay history of an account and application type: fleet and period columns,
        /// fuel type and status of each deposit joined with the balance row whose UID equals its
        /// ESCROW_UID. Unlike the other prepay queries there is no status filter, so closed and
        /// transferred deposits appear too. The LAST_UPD_TS column in the result is the balance
        /// row's timestamp, B.LAST_UPD_TS, not the deposit's.
        /// </summary>
        public DataSet GetEscrowDtosForPrepayHistory(int can, String appType)
        {
            DbCommand pStmt = null;
            DbConnection conn = null;
            // An empty table comes back when the account has no matching deposits.
            DataSet escrowDepositDtoSet = new DataSet();
            logger.debug("Entering EscrowDepositDaoDb2sp.GetEscrowDtosForPrepayHistory()");
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("can", can);
            logParam.Add("appType", appType);
            try
            {
                DbDataAdapter da = null;
                conn = getDatabaseConnection();
                pStmt = conn.CreateCommand();
                // The adapter's provider matches the connection's provider.
                da = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                pStmt.CommandText = GET_ESCROW_DTO_FOR_PREPAY_HISTORY;
                pStmt.CommandType = CommandType.Text;
                DbParameter[] parameters = new DbParameter[2];
                for (int i = 0; i <= 2 - 1; i++)
                    parameters[i] = pStmt.CreateParameter();
                parameters[0].ParameterName = getParameterString("CAN_IN");
                parameters[0].Value = can;
                parameters[1].ParameterName = getParameterString("APP_TYPE_IN");
                parameters[1].Value = appType;
                pStmt.Parameters.AddRange(parameters);
                da.SelectCommand = pStmt;
                // The two bound parameters feed the @CAN_IN and @APP_TYPE_IN placeholders.
                da.Fill(escrowDepositDtoSet);
                //new Bid107325 
            }
            catch (DbException sqle)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDtosForPrepayHistory() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + sqle.Message, sqle);
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.GetEscrowDtosForPrepayHistory() : " + sqle.Message, sqle);
            }
            // new Bid107325 
            catch (Exception e)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDtosForPrepayHistory() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.GetEscrowDtosForPrepayHistory() : " + e.Message, e);
            }
            finally
            {
                // Only the connection needs closing; the adapter has already read and released its
                // results inside Fill.
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending EscrowDepositDaoDb2sp.GetEscrowDtosForPrepayHistory()");
            return escrowDepositDtoSet;
        }
        #endregion GetEscrowDtosForPrepayHistory

        #region GetEscrowDtosForPrepay
        /**
                * This method gets EscrowDeposit Dto.
                * @param can,application type
                * @return EscrowDepositDtos
               */
        private static string GET_ESCROW_DTO_FOR_PREPAY = @"SELECT A.FL_EXP_CCYY,A.FL_EXP_MM,A.SUP_NBR,A.FUEL_TYPE,A.PREPAY_STATUS,
                             B.CURRENT_BAL,B.LAST_UPD_TS FROM coo.MCS_ESCROW_DEPOSIT A,coo.MCS_CLIENT_BAL B 
                            WHERE A.CAN = @CAN_IN  
                            AND A.APPLICATION_TYPE = @APP_TYPE_IN 
                            AND A.FL_EXP_CCYY = @RETURN_YR_IN 
                            AND A.FL_EXP_MM = @RETURN_QUARTER_IN 
                            AND A.ESCROW_UID = B.UID 
                            AND PREPAY_STATUS NOT IN('C','T','N')";

        /// <summary>
        /// Returns the deposits of one account and application type for a given year and quarter,
        /// with balance amounts, leaving out statuses 'C', 'T' and 'N'. The year is matched against
        /// FL_EXP_CCYY and the quarter against FL_EXP_MM. No fleet number is in the column list, so
        /// rows of different fleets for the same period cannot be told apart in the result.
        /// </summary>
        public DataSet GetEscrowDtosForPrepay(int can, String appType, Int16 returnYr, Int16 returnQrtr)
        {
            DbCommand pStmt = null;
            DbConnection conn = null;
            DataSet escrowDepositDtoSet = new DataSet();
            logger.debug("Entering EscrowDepositDaoDb2sp.GetEscrowDtosForPrepay()");
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("can", can);
            logParam.Add("appType", appType);
            logParam.Add("returnYr", returnYr);
            logParam.Add("returnQrtr", returnQrtr);
            try
            {
                DbDataAdapter da = null;
                conn = getDatabaseConnection();
                pStmt = conn.CreateCommand();
                da = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                pStmt.CommandText = GET_ESCROW_DTO_FOR_PREPAY;
                pStmt.CommandType = CommandType.Text;
                // Four parameters for the four placeholders in GET_ESCROW_DTO_FOR_PREPAY.
                DbParameter[] parameters = new DbParameter[4];
                for (int i = 0; i <= 4 - 1; i++)
                    parameters[i] = pStmt.CreateParameter();
                parameters[0].ParameterName = getParameterString("CAN_IN");
                parameters[0].Value = can;
                parameters[1].ParameterName = getParameterString("APP_TYPE_IN");
                parameters[1].Value = appType;
                // The placeholder names RETURN_YR_IN and RETURN_QUARTER_IN here must match the
                // SQL, not the column names.
                parameters[2].ParameterName = getParameterString("RETURN_YR_IN");
                parameters[2].Value = returnYr;
                parameters[3].ParameterName = getParameterString("RETURN_QUARTER_IN");
                // returnQrtr is compared with the month column, so a quarter is stored in
                // FL_EXP_MM for these deposits.
                parameters[3].Value = returnQrtr;
                pStmt.Parameters.AddRange(parameters);
                da.SelectCommand = pStmt;
                // Results land in the DataSet's first table.
                da.Fill(escrowDepositDtoSet);
            }
            catch (DbException sqle)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDtosForPrepay() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + sqle.Message, sqle);
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.GetEscrowDtosForPrepay() : " + sqle.Message, sqle);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDtosForPrepay() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.GetEscrowDtosForPrepay() : " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending EscrowDepositDaoDb2sp.GetEscrowDtosForPrepay()");
            //new Bid 107325 
            return escrowDepositDtoSet;
        }
        #endregion GetEscrowDtosForPrepay

        #region GetEscrowDtosForIrpPrepay
        /**
                * This method gets EscrowDeposit Dto.
                * @param can,application type,fleetno,ExpYear,Suppno
                * @return EscrowDepositDtos
               */
        private static string GET_ESCROW_DTO_FOR_PREPAY_IRP = @"SELECT A.FL_NBR,A.FL_EXP_CCYY,A.FL_EXP_MM,A.SUP_NBR,A.FUEL_TYPE,A.PREPAY_STATUS,
                             B.CURRENT_BAL,B.LAST_UPD_TS FROM coo.MCS_ESCROW_DEPOSIT A,coo.MCS_CLIENT_BAL B 
                            WHERE A.CAN = @CAN_IN  
                            AND A.APPLICATION_TYPE = @APP_TYPE_IN 
                            AND A.FL_NBR = @FL_NBR_IN 
                            AND A.FL_EXP_CCYY = @RETURN_YR_IN 
                            AND A.SUP_NBR=@SUP_NBR_IN
                            AND A.ESCROW_UID = B.UID 
                            AND PREPAY_STATUS NOT IN('C','T','N')";

        /// <summary>
        /// Returns one fleet's deposits for a year and supplement number, with balance amounts,
        /// leaving out statuses 'C', 'T' and 'N'. There is no month condition, so every month of
        /// that year for the fleet and supplement is included. The Int16 inputs are compared with
        /// the fleet number, year and supplement columns.
        /// </summary>
        public DataSet GetEscrowDtosForIrpPrepay(int can, String appType, Int16 fleetno, Int16 ExpYear, Int16 Suppno)
        {
            DbCommand pStmt = null;
            DbConnection conn = null;
            DataSet escrowDepositDtoSet = new DataSet();
            logger.debug("Entering EscrowDepositDaoDb2sp.GetEscrowDtosForIrpPrepay()");
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("can", can);
            logParam.Add("appType", appType);
            logParam.Add("fleetno", fleetno);
            logParam.Add("ExpYear", ExpYear);
            logParam.Add("Suppno", Suppno);
            try
            {
                DbDataAdapter da = null;
                conn = getDatabaseConnection();
                pStmt = conn.CreateCommand();
                da = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                pStmt.CommandText = GET_ESCROW_DTO_FOR_PREPAY_IRP;
                pStmt.CommandType = CommandType.Text;
                // Five parameters, one for each placeholder in GET_ESCROW_DTO_FOR_PREPAY_IRP.
                DbParameter[] parameters = new DbParameter[5];
                for (int i = 0; i <= 5 - 1; i++)
                    parameters[i] = pStmt.CreateParameter();
                parameters[0].ParameterName = getParameterString("CAN_IN");
                parameters[0].Value = can;
                parameters[1].ParameterName = getParameterString("APP_TYPE_IN");
                parameters[1].Value = appType;
                parameters[2].ParameterName = getParameterString("FL_NBR_IN");
                parameters[2].Value = fleetno;
                // ExpYear is bound under the name RETURN_YR_IN because that is the placeholder the
                // SQL uses for FL_EXP_CCYY.
                parameters[3].ParameterName = getParameterString("RETURN_YR_IN");
                parameters[3].Value = ExpYear;
                parameters[4].ParameterName = getParameterString("SUP_NBR_IN");
                // Suppno fills the SUP_NBR condition.
                parameters[4].Value = Suppno;
                pStmt.Parameters.AddRange(parameters);
                da.SelectCommand = pStmt;
                // Fill puts every matching row into one table; none is dropped or merged.
                da.Fill(escrowDepositDtoSet);
            }
            catch (DbException sqle)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDtosForIrpPrepay() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + sqle.Message, sqle);
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.GetEscrowDtosForIrpPrepay() : " + sqle.Message, sqle);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDtosForIrpPrepay() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.GetEscrowDtosForIrpPrepay() : " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending EscrowDepositDaoDb2sp.GetEscrowDtosForIrpPrepay()");
            //new Bid 107325 
            return escrowDepositDtoSet;
        }
        #endregion GetEscrowDtosForIrpPrepay

        #region GetEscrowDepositForEscDeposit
        /**
             * This method gets EscrowDeposit Dto.
             * @param can,flNbr,ret yr,ret qrtr,amdnmnet nbr,fuel type
             * @return EscrowDepositDto
            */
        private static string GET_ESCROW_DEPOSIT_DTO_FOR_ESC = @"SELECT TOP 1 * FROM coo.MCS_ESCROW_DEPOSIT 
                                                                WHERE CAN = @CAN_IN
                                                                AND FL_NBR=@FL_NBR_IN 
                                                                AND FL_EXP_CCYY=@RET_YR_IN 
                                                                AND FL_EXP_MM=@RET_QRTR_IN 
                                                                AND SUP_NBR=@AMNDMNT_NBR_IN
                                                                AND FUEL_TYPE=@FUEL_TYPE_IN 
                                                                AND APPLICATION_TYPE='F' 
                                                                AND PREPAY_STATUS NOT IN('T','C') 
                                                                ORDER BY ESCROW_UID DESC"; 

        /// <summary>
        /// Finds the latest usable tax-return deposit for an account, fleet, year, quarter,
        /// amendment number and fuel type. It works like GetEscrowDepositForTaxReturn but accepts
        /// every status except 'T' and 'C' and, by TOP 1 with ORDER BY ESCROW_UID DESC, returns the
        /// row with the highest escrow uid. For example, matching rows with ESCROW_UID 40 and 55
        /// return the row with 55. Null is returned when nothing matches.
        /// </summary>
        public EscrowDepositDto GetEscrowDepositForEscDeposit(int can, Int16 flNbr, Int16 retYr, Int16 retQrtr, Int16 amndmntNbr, String fuelType)
        {
            DbCommand pStmt = null;
            DbConnection conn = null;
            DbDataReader rs = null;
            EscrowDepositDto escrowDepositDto = null;

            logger.debug("Entering EscrowDepositDaoDb2sp.GetEscrowDepositForEscDeposit()");
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("can", can);
            logParam.Add("flNbr", flNbr);
            logParam.Add("retYr", retYr);
            logParam.Add("retQrtr", retQrtr);
            logParam.Add("amndmntNbr", amndmntNbr);
            logParam.Add("fuelType", fuelType);
            try
            {
                conn = getDatabaseConnection();
                pStmt = conn.CreateCommand();
                pStmt.CommandText = GET_ESCROW_DEPOSIT_DTO_FOR_ESC;
                pStmt.CommandType = CommandType.Text;
                // Six parameters in the same order as GET_ESCROW_DEPOSIT_DTO_FOR_ESC's
                // placeholders.
                DbParameter[] parameters = new DbParameter[6];
                for (int i = 0; i <= 6 - 1; i++)
                    parameters[i] = pStmt.CreateParameter();
                parameters[0].ParameterName = getParameterString("CAN_IN");
                parameters[0].Value = can;
                parameters[1].ParameterName = getParameterString("FL_NBR_IN");
                parameters[1].Value = flNbr;
                parameters[2].ParameterName = getParameterString("RET_YR_IN");
                // retYr is compared with FL_EXP_CCYY and retQrtr with FL_EXP_MM, the same pairing
                // as in the tax-return lookup.
                parameters[2].Value = retYr;
                parameters[3].ParameterName = getParameterString("RET_QRTR_IN");
                parameters[3].Value = retQrtr;
                parameters[4].ParameterName = getParameterString("AMNDMNT_NBR_IN");
                parameters[4].Value = amndmntNbr;
                parameters[5].ParameterName = getParameterString("FUEL_TYPE_IN");
                parameters[5].Value = fuelType;
                pStmt.Parameters.AddRange(parameters);
                rs = pStmt.ExecuteReader();

                // TOP 1 leaves at most one row, so a single Read is enough.
                if (rs.Read())
                {
                    escrowDepositDto = rsToDto(rs);
                }
            }
            // Bug 925 Starts
            catch (DbException sqle)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDepositForEscDeposit() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + sqle.Message, sqle);
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.GetEscrowDepositForEscDeposit() : " + sqle.Message, sqle);
            }
            // Bug 925 Ends
            catch (Exception e)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDepositForEscDeposit() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.GetEscrowDepositForEscDeposit() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending EscrowDepositDaoDb2sp.GetEscrowDepositForEscDeposit()");
            return escrowDepositDto;
        }
        #endregion GetEscrowDepositForEscDeposit        

        #region GetEscrowDtosForBond
        /**
                * This method gets EscrowDeposit Dto.
                * @param can,application type
                * @return EscrowDepositDtos
               */
        private static string GET_ESCROW_DTO_FOR_BOND = "SELECT A.PREPAY_STATUS, B.DEPOSIT_M, B.LAST_UPD_TS, C.CALC_DT, C.BOND_EFF_DT, C.BOND_STATUS_DT, C.CASH_BOND_POST_DT, C.SURETY_BOND_EXP_DT FROM MCS_ESCROW_DEPOSIT A, MCS_DEPOSIT_TRACK B, MCS_IF_BOND C  WHERE A.CAN = @CAN_IN AND C.CAN = A.CAN  AND B.FINANCIAL_TRANS = A.FINANCIAL_TRANS  AND A.APPLICATION_TYPE = 'F' AND A.DEPOSIT_TYPE = 'B' AND PREPAY_STATUS NOT IN('C','T','N') ";

        /// <summary>
        /// Returns the bond deposits of an account (application type 'F', deposit type 'B', status
        /// not 'C', 'T' or 'N') together with deposit track and bond columns. The track table is
        /// joined on FINANCIAL_TRANS and the bond table on CAN, so one deposit with two track rows
        /// and one bond row yields two result rows. The 'F' and 'B' values are written into the SQL
        /// itself.
        /// </summary>
        public DataSet GetEscrowDtosForBond(int can, String depType, String appType)
        {
            DbCommand pStmt = null;
            DbConnection conn = null;
            // Created up front so an account without bond deposits returns an empty table.
            DataSet escrowDepositDtoSet = new DataSet();
            logger.debug("Entering EscrowDepositDaoDb2sp.GetEscrowDtosForBond()");
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("can", can);
            logParam.Add("depType", depType);
            logParam.Add("appType", appType);
            try
            {
                DbDataAdapter da = null;
                conn = getDatabaseConnection();
                pStmt = conn.CreateCommand();
                da = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                // GET_ESCROW_DTO_FOR_BOND names its tables without the coo. schema prefix the
                // other queries use, so they resolve through the connection's default schema.
                pStmt.CommandText = GET_ESCROW_DTO_FOR_BOND;
                pStmt.CommandType = CommandType.Text;
                DbParameter[] parameters = new DbParameter[3];
                for (int i = 0; i <= 3 - 1; i++)
                    parameters[i] = pStmt.CreateParameter();
                parameters[0].ParameterName = getParameterString("CAN_IN");
                parameters[0].Value = can;
                parameters[1].ParameterName = getParameterString("APP_TYPE_IN");
                parameters[1].Value = appType;
                parameters[2].ParameterName = getParameterString("DEP_TYPE_IN");
                parameters[2].Value = depType;
                pStmt.Parameters.AddRange(parameters);
                da.SelectCommand = pStmt;
                // All joined rows go into the first table of the DataSet.
                da.Fill(escrowDepositDtoSet);
            }
            // Bug 925 Starts
            catch (DbException sqle)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDtosForBond() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + sqle.Message, sqle);
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.GetEscrowDtosForBond() : " + sqle.Message, sqle);
            }
            // Bug 925 Ends
            catch (Exception e)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDtosForBond() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.GetEscrowDtosForBond() : " + e.Message, e);
            }
            finally
            {
                if (null != conn)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending EscrowDepositDaoDb2sp.GetEscrowDtosForBond()");
            return escrowDepositDtoSet;
        }
        #endregion GetEscrowDtosForBond

        #region GetEscrowDtosForBondHistory
        /**
                * This method gets EscrowDeposit Dto.
                * @param can,application type,dep type
                * @return EscrowDepositDtos
               */

        private static string GET_ESCROW_DTO_FOR_BOND_HISTORY = @"SELECT A.PREPAY_STATUS,B.DEPOSIT_M,B.LAST_UPD_TS FROM coo.MCS_ESCROW_DEPOSIT A,coo.MCS_DEPOSIT_TRACK B
                            WHERE A.CAN = @CAN_IN  
                            AND B.FINANCIAL_TRANS = A.FINANCIAL_TRANS 
                            AND A.APPLICATION_TYPE = 'F' 
                            AND A.DEPOSIT_TYPE = 'B'
                            AND B.TRACK_UID = (SELECT MAX(C.TRACK_UID) FROM MCS_DEPOSIT_TRACK C WHERE C.FINANCIAL_TRANS=A.FINANCIAL_TRANS)";
        /// <summary>
        /// Returns each bond deposit of an account with only its latest deposit track row: the
        /// correlated subquery keeps the track row with the highest TRACK_UID for the deposit's
        /// FINANCIAL_TRANS. For example, track rows 3 and 8 for one transaction return only row 8.
        /// There is no status filter, so closed bond deposits are listed too, and 'F' and 'B' are
        /// fixed in the SQL.
        /// </summary>
        public DataSet GetEscrowDtosForBondHistory(int can, String appType, String depType)
        {
            DbCommand pStmt = null;
            DbConnection conn = null;
            // An empty table is returned when the account has no bond deposits.
            DataSet escrowDepositDtoSet = new DataSet();
            logger.debug("Entering EscrowDepositDaoDb2sp.GetEscrowDtosForBondHistory()");
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("can", can);
            logParam.Add("appType", appType);
            logParam.Add("depType", depType);
            try
            {
                DbDataAdapter da = null;
                conn = getDatabaseConnection();
                pStmt = conn.CreateCommand();
                da = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                // The subquery names MCS_DEPOSIT_TRACK without the coo. prefix, so it resolves
                // through the connection's default schema.
                pStmt.CommandText = GET_ESCROW_DTO_FOR_BOND_HISTORY;
                pStmt.CommandType = CommandType.Text;
                DbParameter[] parameters = new DbParameter[3];
                for (int i = 0; i <= 3 - 1; i++)
                    parameters[i] = pStmt.CreateParameter();
                parameters[0].ParameterName = getParameterString("CAN_IN");
                parameters[0].Value = can;
                parameters[1].ParameterName = getParameterString("APP_TYPE_IN");
                parameters[1].Value = appType;
                parameters[2].ParameterName = getParameterString("DEP_TYPE_IN");
                parameters[2].Value = depType;
                pStmt.Parameters.AddRange(parameters);
                da.SelectCommand = pStmt;
                // One row per bond deposit that has at least one track row; deposits without track
                // rows drop out of the inner join.
                da.Fill(escrowDepositDtoSet);
            }
            // Bug 925 Starts
            catch (DbException sqle)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDtosForBondHistory() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + sqle.Message, sqle);
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.GetEscrowDtosForBondHistory() : " + sqle.Message, sqle);
            }
            // Bug 925 Ends
            catch (Exception e)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDtosForBondHistory()-" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.GetEscrowDtosForBondHistory() : " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending EscrowDepositDaoDb2sp.GetEscrowDtosForBondHistory()");
            return escrowDepositDtoSet;
        }
        #endregion GetEscrowDtosForBondHistory

        #region GetEscrowDepositForFinancialTrans

        /// <summary>
        /// Lookup by FINANCIAL_TRANS, the column that also links deposits to deposit track and
        /// payment rows in the other queries.
        /// </summary>
        private static String GET_ESCROW_DEPOSIT_FOR_FINANCIAL_TRANS = "SELECT * FROM coo.MCS_ESCROW_DEPOSIT WHERE FINANCIAL_TRANS = @FINANCIAL_TRANS_IN";
        /**
             * This method gets EscrowDeposit Dto.
             * @param financialTransId
             * @return EscrowDepositDto
            */

        public EscrowDepositDto GetEscrowDepositForFinancialTrans(int financialTransId)
        {
            // Returns the first deposit whose FINANCIAL_TRANS equals the given id, or null when
            // none does.
            DbCommand pStmt = null;
            DbConnection conn = null;
            DbDataReader rs = null;
            EscrowDepositDto escrowDepositDto = null;

            logger.debug("Entering EscrowDepositDaoDb2sp.GetEscrowDepositForFinancialTrans()");
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("financialTransId", financialTransId);
            try
            {
                conn = getDatabaseConnection();
                pStmt = conn.CreateCommand();
                // The query has no ORDER BY, so if several deposits share a transaction id the
                // database decides which is read first.
                pStmt.CommandText = GET_ESCROW_DEPOSIT_FOR_FINANCIAL_TRANS;
                pStmt.CommandType = CommandType.Text;
                DbParameter[] parameters = new DbParameter[1];
                parameters[0] = pStmt.CreateParameter();
                parameters[0].ParameterName = getParameterString("FINANCIAL_TRANS_IN");
                parameters[0].Value = financialTransId;
                pStmt.Parameters.AddRange(parameters);
                // The reader is released in the finally block before the connection.
                rs = pStmt.ExecuteReader();

                // A single Read keeps only the first matching row.
                if (rs.Read())
                {
                    escrowDepositDto = rsToDto(rs);
                }
            }
            // Bug 925 Starts
            catch (DbException sqle)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDepositForFinancialTrans() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + sqle.Message, sqle);
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.GetEscrowDepositForFinancialTrans() : " + sqle.Message, sqle);
            }
            // Bug 925 Ends
            catch (Exception e)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDepositForFinancialTrans() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.GetEscrowDepositForFinancialTrans() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending EscrowDepositDaoDb2sp.GetEscrowDepositForFinancialTrans()");
            // Null means no deposit carries that financial transaction.
            return escrowDepositDto;
        }
        #endregion GetEscrowDepositForFinancialTrans

        #region GetEscrowDtosForBondTransfer
        /**
                * This method gets EscrowDeposit Dto.
                * @param can,depositType,applicationType
                * @return Arraylist of EscrowDepositDtos
               */
        private static string GET_ESCROW_DTO_FOR_BOND_TRANSFER = @"SELECT * FROM coo.MCS_ESCROW_DEPOSIT 
                                    WHERE CAN = @CAN_IN  
                                    AND  APPLICATION_TYPE = @APP_TYPE_IN 
                                    AND DEPOSIT_TYPE = @DEP_TYPE_IN 
                                    AND PREPAY_STATUS NOT IN('C','T','N')";

        /// <summary>
        /// Returns, as DTOs, every deposit of an account with the given application type and
        /// deposit type whose status is not 'C', 'T' or 'N'. Both types are bound as given, so
        /// their case must match the upper-case values the write methods store. An empty list is
        /// returned when nothing matches.
        /// </summary>
        public List<EscrowDepositDto> GetEscrowDtosForBondTransfer(int can, String depType, String appType)
        {
            DbCommand pStmt = null;
            DbConnection conn = null;
            DbDataReader rs = null;
            // Created before the try, so the method never returns null.
            List<EscrowDepositDto> escDepList = new List<EscrowDepositDto>();
            logger.debug("Entering EscrowDepositDaoDb2sp.GetEscrowDtosForBondTransfer()");
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("can", can);
            logParam.Add("depType", depType);
            logParam.Add("appType", appType);
            try
            {
                conn = getDatabaseConnection();

                pStmt = conn.CreateCommand();

                pStmt.CommandText = GET_ESCROW_DTO_FOR_BOND_TRANSFER;
                pStmt.CommandType = CommandType.Text;

                DbParameter[] parameters = new DbParameter[3];

                // This loop runs while i < 3, the same three iterations as the "<= n - 1" form
                // used elsewhere.
                for (int i = 0; i < 3; i++)
                    parameters[i] = pStmt.CreateParameter();

                parameters[0].ParameterName = getParameterString("CAN_IN");
                parameters[0].Value = can;

                parameters[1].ParameterName = getParameterString("APP_TYPE_IN");
                parameters[1].Value = appType;

                parameters[2].ParameterName = getParameterString("DEP_TYPE_IN");
                parameters[2].Value = depType;

                pStmt.Parameters.AddRange(parameters);

                rs = pStmt.ExecuteReader();

                // Each qualifying row becomes one DTO, in whatever order the database returns
                // them, since the SQL has no ORDER BY.
                while (rs.Read())
                {
                    EscrowDepositDto escrowDepositDto = rsToDto(rs);
                    escDepList.Add(escrowDepositDto);
                }
            }
            // Bug 925 Starts
            catch (DbException sqle)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDtosForBondTransfer() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + sqle.Message, sqle);
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.GetEscrowDtosForBondTransfer() : " + sqle.Message, sqle);
            }
            // Bug 925 Ends
            catch (Exception e)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDtosForBondTransfer() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.GetEscrowDtosForBondTransfer() : " + e.Message, e);
            }
            finally
            {
                // Only the connection is closed here; the reader is not closed separately in this
                // method.
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending EscrowDepositDaoDb2sp.GetEscrowDtosForBondTransfer()");
            return escDepList;
        }
        #endregion GetEscrowDtosForBondTransfer

        #region GetEscrowDepositDtoForBondTransfer
        /**
         * This method gets EscrowDepositDto for Bond Transfer
         * @param can
         * @return Arraylist of EscrowDepositDtos
         */
        private static string GET_ESCROW_DEPOSIT_FOR_BOND_TRANSFER = @"SELECT A.CAN,A.PREPAY_ID,A.PREPAY_STATUS,B.DEPOSIT_M,C.CALC_BOND_M FROM coo.MCS_ESCROW_DEPOSIT A,coo.MCS_DEPOSIT_TRACK B,coo.MCS_IF_BOND C 
                        WHERE A.CAN = @CAN_IN 
                        AND A.APPLICATION_TYPE = 'F' 
                        AND A.DEPOSIT_TYPE='B' 
                        AND A.FINANCIAL_TRANS = B.FINANCIAL_TRANS 
                        AND A.CAN = C.CAN 
                        AND A.PREPAY_STATUS NOT IN('T','C','N')";
        /// <summary>
        /// Returns, for one account, the open bond deposits (application type 'F', deposit type
        /// 'B', status not 'T', 'C' or 'N') with the deposit track amount and the bond table's
        /// calculated amount. Each deposit appears once per matching track row and bond row, since
        /// both joins are inner joins. PREPAY_ID is included so callers can act on a specific
        /// deposit.
        /// </summary>
        public DataSet GetEscrowDepositDtoForBondTransfer(int can)
        {
            DbCommand pStmt = null;
            DbConnection conn = null;
            // An empty table results when the account has no open bond deposits.
            DataSet dsEscDep = new DataSet();
            logger.debug("Entering EscrowDepositDaoDb2sp.GetEscrowDepositDtoForBondTransfer()");
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("can", can);
            try
            {
                conn = getDatabaseConnection();
                pStmt = conn.CreateCommand();

                // The adapter is created from the same provider as the connection.
                DbDataAdapter da = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                pStmt.CommandText = GET_ESCROW_DEPOSIT_FOR_BOND_TRANSFER;
                pStmt.CommandType = CommandType.Text;

                DbParameter[] parameters = new DbParameter[1];
                parameters[0] = pStmt.CreateParameter();
                parameters[0].ParameterName = getParameterString("CAN_IN");
                parameters[0].Value = can;

                pStmt.Parameters.AddRange(parameters);
                da.SelectCommand = pStmt;

                // Fill puts the joined rows into the first table of dsEscDep.
                da.Fill(dsEscDep);
            }
            // Bug 925 Starts
            catch (DbException sqle)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDepositDtoForBondTransfer -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + sqle.Message, sqle);
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.GetEscrowDepositDtoForBondTransfer : " + sqle.Message, sqle);
            }      
            // Bug 925 Ends
            catch (Exception e)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscrowDepositDtoForBondTransfer -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.GetEscrowDepositDtoForBondTransfer : " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending EscrowDepositDaoDb2sp.GetEscrowDepositDtoForBondTransfer ()");
            return dsEscDep;
        }
        #endregion GetEscrowDepositDtoForBondTransfer

        #region fetchPrePayEscrowDtoForPayment

        /// <summary>
        /// TOP 1 with ORDER BY CREATE_TS DESC returns the most recently created matching row;
        /// application type 'I' is fixed in the SQL. The account placeholder is named ACCNO_IN here
        /// rather than CAN_IN.
        /// </summary>
        private static string FETCH_PREPAY_ESCROW_DEPOSIT_DTO = @"SELECT top 1 * FROM coo.MCS_ESCROW_DEPOSIT 
                WHERE CAN = @ACCNO_IN
                AND FL_NBR=@FL_NBR_IN 
                AND FL_EXP_CCYY=@FL_EXP_CCYY_IN 
                AND FL_EXP_MM=@FL_EXP_MM_IN 
                AND SUP_NBR=@SUP_NBR_IN
                AND APPLICATION_TYPE='I'
                AND PREPAY_STATUS in (@PREPAY_STATUS) 
                ORDER BY CREATE_TS DESC";

        /// <summary>
        /// Finds the newest 'I' deposit for an account, fleet number, year, month and supplement
        /// whose status matches the prepayStatus argument, or null when none does. The statuses
        /// arrive as a params array and are bound through the single PREPAY_STATUS parameter.
        /// </summary>
        public EscrowDepositDto FetchPrePayEscrowDtoForPayment(int accNo, Int16 fltNbr,
            Int16 fltExpYr, Int16 fltExpMnth, Int16 suppNo, params String[] prepayStatus)
        {
            DbCommand pStmt = null;
            DbConnection conn = null;
            DbDataReader rs = null;
            EscrowDepositDto escrowDepositDto = null;

            logger.debug("Entering EscrowDepositDaoDb2sp.FetchPrePayEscrowDtoForPayment()");
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("accNo", accNo);
            logParam.Add("fltNbr", fltNbr);
            logParam.Add("fltExpYr", fltExpYr);
            logParam.Add("fltExpMnth", fltExpMnth);
            logParam.Add("suppNo", suppNo);
            logParam.Add("prepayStatus", prepayStatus);
            try
            {
                conn = getDatabaseConnection();

                pStmt = conn.CreateCommand();
                pStmt.CommandText = FETCH_PREPAY_ESCROW_DEPOSIT_DTO;
                pStmt.CommandType = CommandType.Text;

                // Six parameters: five key values and the status.
                DbParameter[] parameters = new DbParameter[6];
                for (int i = 0; i <= 6 - 1; i++)
                    parameters[i] = pStmt.CreateParameter();
                parameters[0].ParameterName = getParameterString("ACCNO_IN");
                parameters[0].Value = accNo;
                parameters[1].ParameterName = getParameterString("FL_NBR_IN");
                parameters[1].Value = fltNbr;
                parameters[2].ParameterName = getParameterString("FL_EXP_CCYY_IN");
                parameters[2].Value = fltExpYr;
                parameters[3].ParameterName = getParameterString("FL_EXP_MM_IN");
                parameters[3].Value = fltExpMnth;
                parameters[4].ParameterName = getParameterString("SUP_NBR_IN");
                parameters[4].Value = suppNo;
                // The status parameter is named and then valued in the loop below.
                parameters[5].ParameterName = getParameterString("PREPAY_STATUS");
                // The first status is assigned as it is, and each later one is appended after a
                // comma.
                bool first = true;
                // For the arguments "A" and "P" the parameter value becomes the string "A,P"; with
                // one argument it is that status alone.
                foreach (String status in prepayStatus)
                {
                    if (first)
                    {
                        parameters[5].Value = status;
                        first = false;
                    }
                    else
                        parameters[5].Value += "," + status;
                }

                pStmt.Parameters.AddRange(parameters);
                // The reader is closed in finally after the single read below.
                rs = pStmt.ExecuteReader();

                // TOP 1 yields at most one row, so one Read is enough.
                if (rs.Read())
                {
                    escrowDepositDto = rsToDto(rs);
                }
            }
            // Bug 925 Starts
            catch (DbException sqle)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.FetchPrePayEscrowDtoForPayment() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + sqle.Message, sqle);
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.FetchPrePayEscrowDtoForPayment() : " + sqle.Message, sqle);
            }
            // Bug 925 Ends
            catch (Exception e)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.FetchPrePayEscrowDtoForPayment() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.FetchPrePayEscrowDtoForPayment() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending EscrowDepositDaoDb2sp.FetchPrePayEscrowDtoForPayment()");
            return escrowDepositDto;
        }
        #endregion fetchEscrowDtoForPayment

        #region fetchEscrowDtoForPayment

        /// <summary>
        /// Exact match on account, fleet number, year, month and supplement for application type
        /// 'I' and status 'A', with no ORDER BY.
        /// </summary>
        private static String FETCH_ESCROW_DEPOSIT_DTO = @"SELECT * FROM coo.MCS_ESCROW_DEPOSIT 
                WHERE CAN = @ACCNO_IN
                AND FL_NBR=@FL_NBR_IN 
                AND FL_EXP_CCYY=@FL_EXP_CCYY_IN 
                AND FL_EXP_MM=@FL_EXP_MM_IN 
                AND SUP_NBR=@SUP_NBR_IN
                AND APPLICATION_TYPE='I'
                AND PREPAY_STATUS='A'";

        /// <summary>
        /// Returns the active 'I' deposit that matches the five key values, or null. If several
        /// match, the first row the database returns is used.
        /// </summary>
        public EscrowDepositDto FetchEscrowDtoForPayment(int accNo, Int16 fltNbr,
            Int16 fltExpYr, Int16 fltExpMnth, Int16 suppNo)
        {
            DbCommand pStmt = null;
            DbConnection conn = null;
            DbDataReader rs = null;
            EscrowDepositDto escrowDepositDto = null;

            logger.debug("Entering EscrowDepositDaoDb2sp.FetchEscrowDtoForPayment()");
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("accNo", accNo);
            logParam.Add("fltNbr", fltNbr);
            logParam.Add("fltExpYr", fltExpYr);
            logParam.Add("fltExpMnth", fltExpMnth);
            logParam.Add("suppNo", suppNo);
            try
            {
                conn = getDatabaseConnection();

                pStmt = conn.CreateCommand();
                pStmt.CommandText = FETCH_ESCROW_DEPOSIT_DTO;
                pStmt.CommandType = CommandType.Text;

                // Five parameters for the five placeholders; type and status are literals in the
                // SQL.
                DbParameter[] parameters = new DbParameter[5];

                for (int i = 0; i < 5; i++)
                    parameters[i] = pStmt.CreateParameter();
                parameters[0].ParameterName = getParameterString("ACCNO_IN");
                parameters[0].Value = accNo;
                parameters[1].ParameterName = getParameterString("FL_NBR_IN");
                parameters[1].Value = fltNbr;
                parameters[2].ParameterName = getParameterString("FL_EXP_CCYY_IN");
                parameters[2].Value = fltExpYr;
                parameters[3].ParameterName = getParameterString("FL_EXP_MM_IN");
                parameters[3].Value = fltExpMnth;
                parameters[4].ParameterName = getParameterString("SUP_NBR_IN");
                parameters[4].Value = suppNo;

                pStmt.Parameters.AddRange(parameters);
                rs = pStmt.ExecuteReader();
                // Only the first row read is mapped.
                if (rs.Read())
                {
                    escrowDepositDto = rsToDto(rs);
                }
            }
            // Bug 925 Starts
            catch (DbException sqle)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.FetchEscrowDtoForPayment()-" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + sqle.Message, sqle);
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.FetchEscrowDtoForPayment() : " + sqle.Message, sqle);
            }
            // Bug 925 Ends
            catch (Exception e)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.FetchEscrowDtoForPayment() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.FetchEscrowDtoForPayment() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }                
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending EscrowDepositDaoDb2sp.FetchEscrowDtoForPayment()");
            return escrowDepositDto;
        }
        #endregion fetchEscrowDtoForPayment

        #region GetBondEscrowDeposit
        /**
         * This method gets a BondEscrow Deposit from database.
         * @return List of bond escrow deposit
         */
        public List<EscrowDepositDto> GetBondEscrowDeposit()
        {
            // Returns, for every account, the bond deposits whose LAST_UPD_TS equals the latest
            // LAST_UPD_TS among that account's bond deposits, ordered by status and then account.
            // The query takes no parameters. Failures are rethrown as plain Exception, not
            // DaoException, so callers that catch only DaoException do not catch them.
            logger.debug("Entering in EscrowDepositDaoDb2sp.GetBondEscrowDeposit()");
            DbConnection conn = null;
            DbDataReader rs = null;
            // Created up front, so no bond deposits gives an empty list.
            List<EscrowDepositDto> escrowDepositDtos = new List<EscrowDepositDto>();
            try
            {
                conn = getDatabaseConnection();
                // The command is local to the try block, since nothing in the finally block refers
                // to it.
                DbCommand pStmt = conn.CreateCommand();


                pStmt.CommandType = System.Data.CommandType.Text;
                // GET_BOND_ESCROW_DETAILS has no placeholders, so no parameters are bound.
                pStmt.CommandText = GET_BOND_ESCROW_DETAILS;
                rs = pStmt.ExecuteReader();
                // The mapping below repeats rsToDto field for field, including the -1 defaults for
                // the short columns, so a column change needs the same edit in both places.
                while (rs.Read())
                {
                    EscrowDepositDto escrowDepositDto = null;
                    if (rs != null)
                    {
                        // A new DTO per row keeps the list entries independent.
                        escrowDepositDto = new EscrowDepositDto();
                        escrowDepositDto.setPrepayId(rs["PREPAY_ID"] == System.DBNull.Value ? default(int) : Convert.ToInt32(rs["PREPAY_ID"]));
                        escrowDepositDto.setDepositType(rs["DEPOSIT_TYPE"] == System.DBNull.Value ? "" : Convert.ToString(rs["DEPOSIT_TYPE"]));
                        escrowDepositDto.setCan(rs["CAN"] == System.DBNull.Value ? default(int) : Convert.ToInt32(rs["CAN"]));
                        // NULL fleet, year, month and supplement values become -1, as in rsToDto.
                        escrowDepositDto.setFleetNbr(rs["FL_NBR"] == System.DBNull.Value ? Convert.ToInt16(-1) : Convert.ToInt16(rs["FL_NBR"]));
                        escrowDepositDto.setFleetExpYr(rs["FL_EXP_CCYY"] == System.DBNull.Value ? Convert.ToInt16(-1) : Convert.ToInt16(rs["FL_EXP_CCYY"]));
                        escrowDepositDto.setFleetExpMnth(rs["FL_EXP_MM"] == System.DBNull.Value ? Convert.ToInt16(-1) : Convert.ToInt16(rs["FL_EXP_MM"]));
                        escrowDepositDto.setSupNbr(rs["SUP_NBR"] == System.DBNull.Value ? Convert.ToInt16(-1) : Convert.ToInt16(rs["SUP_NBR"]));
                        escrowDepositDto.setFuelType(rs["FUEL_TYPE"] == System.DBNull.Value ? "" : Convert.ToString(rs["FUEL_TYPE"]));
                        escrowDepositDto.setPrepayStatus(rs["PREPAY_STATUS"] == System.DBNull.Value ? "" : Convert.ToString(rs["PREPAY_STATUS"]));
                        escrowDepositDto.setInvoiceNbr(rs["INVOICE_NBR"] == System.DBNull.Value ? default(int) : Convert.ToInt32(rs["INVOICE_NBR"]));
                        escrowDepositDto.setEscrowUid(rs["ESCROW_UID"] == System.DBNull.Value ? default(int) : Convert.ToInt32(rs["ESCROW_UID"]));
                        escrowDepositDto.setAppType(rs["APPLICATION_TYPE"] == System.DBNull.Value ? "" : Convert.ToString(rs["APPLICATION_TYPE"]));
                        escrowDepositDto.setFinancialTrans(rs["FINANCIAL_TRANS"] == System.DBNull.Value ? default(int) : Convert.ToInt32(rs["FINANCIAL_TRANS"]));
                        escrowDepositDto.setCreateTs(rs["CREATE_TS"] == System.DBNull.Value ? default(DateTime) : Convert.ToDateTime(rs["CREATE_TS"]));
                        escrowDepositDto.setLastUpdTs(rs["LAST_UPD_TS"] == System.DBNull.Value ? default(DateTime) : Convert.ToDateTime(rs["LAST_UPD_TS"]));
                        escrowDepositDto.setLastUpdUserId(rs["LAST_UPD_USERID"] == System.DBNull.Value ? "" : Convert.ToString(rs["LAST_UPD_USERID"]));

                        // The DTO is added to the list inside the loop, once for each row read.
                        escrowDepositDtos.Add(escrowDepositDto);

                    }
                }
            }
            // Bug 925 Starts
            catch (Exception e)
            {
                // The log line carries no input data, since the method takes no arguments.
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetBondEscrowDeposit()." + e.Message, e);
                // The wrapper is a plain Exception with the original as its inner exception.
                throw new Exception("Error while fetching EscrowDepositDaoDb2sp : GetBondEscrowDeposit() from database." + e.Message, e);
            }
            // Bug 925 Ends
            finally
            {
                // Cleanup closes and disposes the connection before the reader; any exception
                // raised here is logged and rethrown, and replaces an exception already leaving
                // the try block.
                try
                {
                    if (conn != null)
                    {
                        // Dispose follows Close so the connection object is released as well as
                        // closed.
                        conn.Close();
                        conn.Dispose();
                    }
                    if (rs != null)
                    {
                        rs.Close();
                        rs.Dispose();
                    }
                }
                catch (Exception e)
                {
                    // Cleanup failures are logged under the same method name as query failures.
                    logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetBondEscrowDeposit()." + e.Message, e);
                    throw new Exception("Error while fetching EscrowDepositDaoDb2sp : GetBondEscrowDeposit() from database." + e.Message, e);
                }
            }
            // Returned only when both the query and the cleanup succeeded.
            return escrowDepositDtos;
        }

        /// <summary>
        /// The correlated subquery keeps, for each CAN, the rows whose LAST_UPD_TS is that CAN's
        /// latest among deposit type 'B'. For example, CAN 100 with bond rows updated at times t1
        /// &lt; t2 keeps only the t2 row; two rows sharing the latest time are both kept. The inner
        /// table is named without the coo. prefix.
        /// </summary>
        private static string GET_BOND_ESCROW_DETAILS = "SELECT * FROM coo.MCS_ESCROW_DEPOSIT E  WHERE (E.DEPOSIT_TYPE = 'B') AND E.LAST_UPD_TS=(SELECT MAX(D.LAST_UPD_TS) FROM MCS_ESCROW_DEPOSIT D WHERE (DEPOSIT_TYPE = 'B') and D.CAN=E.CAN)  ORDER BY E.PREPAY_STATUS,E.CAN ";

        #endregion GetBondEscrowDeposit

        #region fetchEscrowDepositeDtoForEnterprise

        /// <summary>
        /// Active deposits ('A') of one account and application type; the application type is a
        /// parameter here, not a literal.
        /// </summary>
        private static String FETCH_ESCROW_DEPOSIT_DTO_FOR_ENTERPRISE = @"SELECT * FROM coo.MCS_ESCROW_DEPOSIT 
                WHERE CAN = @ACCNO_IN
                AND APPLICATION_TYPE = @APPLICATION_TYPE
                AND PREPAY_STATUS = 'A'";

        /// <summary>
        /// Returns the first active deposit of an account for the given application type, or null
        /// when there is none. The SQL has no ORDER BY, so with several active deposits the
        /// database decides which row comes first.
        /// </summary>
        public EscrowDepositDto FetchEscrowDepositeDtoForEnterprise(int accountNo, String ApplicationType)
        {
            logger.debug("Entering EscrowDepositDaoDb2sp.FetchEscrowDepositeDtoForEnterprise()");
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("accountNo", accountNo);
            logParam.Add("ApplicationType", ApplicationType);
            DbCommand pStmt = null;
            DbConnection conn = null;
            DbDataReader rs = null;
            EscrowDepositDto escrowDepositDto = null;
            try
            {
                conn = getDatabaseConnection();

                pStmt = conn.CreateCommand();
                pStmt.CommandText = FETCH_ESCROW_DEPOSIT_DTO_FOR_ENTERPRISE;
                pStmt.CommandType = CommandType.Text;

                // Two parameters: the account number under ACCNO_IN and the application type under
                // APPLICATION_TYPE.
                DbParameter[] parameters = new DbParameter[2];
                for (int i = 0; i < 2; i++)
                    parameters[i] = pStmt.CreateParameter();
                parameters[0].ParameterName = getParameterString("ACCNO_IN");
                parameters[0].Value = accountNo;
                parameters[1].ParameterName = getParameterString("APPLICATION_TYPE");
                parameters[1].Value = ApplicationType;

                pStmt.Parameters.AddRange(parameters);
                rs = pStmt.ExecuteReader();
                // Only one row is mapped even if the account has several active deposits.
                if (rs.Read())
                {
                    escrowDepositDto = rsToDto(rs);
                }
            }
            // Bug 925 Starts
            catch (DbException sqle)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.FetchEscrowDepositeDtoForEnterprise() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + sqle.Message, sqle);
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.FetchEscrowDepositeDtoForEnterprise() : " + sqle.Message, sqle);
            }
            // Bug 925 Ends
            catch (Exception e)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.FetchEscrowDepositeDtoForEnterprise() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.FetchEscrowDepositeDtoForEnterprise() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending EscrowDepositDaoDb2sp.FetchEscrowDepositeDtoForEnterprise()");
            return escrowDepositDto;
        }
        #endregion fetchEscrowDepositeDtoForEnterprise
        
        #region GetAvailablePrepay

        /// <summary>
        /// This method gets a prepayments  by status given  given the prepayment date.
        /// </summary>
        /// <param name="prePayDt">Prepayment date</param>
        /// <returns>DataSet prepayment istrations in a DataSet </returns>
        private static string GET_AVAILABLE_PREPAY = @"SELECT A.*,P.* FROM  coo.MCS_ESCROW_DEPOSIT A, coo.MCS_CLIENT_BAL B, coo.MCS_PAY P  WHERE A.APPLICATION_TYPE IN ('I','F')  AND  A.ESCROW_UID = B.UID AND  A.FINANCIAL_TRANS= P.FINANCIAL_TRANS AND DEPOSIT_TYPE='P' ";

        /// <summary>
        /// Returns a DataSet filled by a data adapter from a query text that is assembled at run
        /// time into strQuery instead of being taken from a fixed field. Both inputs are also
        /// recorded in logParam for the failure log.
        /// </summary>
        public DataSet GetAvailablePrepay(DateTime prePayDt, String status)
        {
            DbCommand pStmt = null;
            DbConnection conn = null;
            DataSet escrowDepositDtoSet = new DataSet();
            String strQuery = "";
            logger.debug("Entering EscrowDepositDaoDb2sp.GetAvailablePrepay()");
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("prePayDt", prePayDt);
            logParam.Add("status", status);
            try
            {
                conn = getDatabaseConnection();
                pStmt = conn.CreateCommand();
                // The adapter is created from the same provider as the connection, as in the other
                // DataSet methods.
                DbDataAdapter da = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();

                int paramSize = 1;
                if (StringUtil.isEmptyTrim(status))
                {
                    strQuery = (GET_AVAILABLE_PREPAY + "AND PREPAY_STATUS IN ('@PREPAY_STATUS')");
                    paramSize = paramSize + 1;
                }

                strQuery = strQuery + "order by a.fl_exp_ccyy,a.can,a.fl_nbr ";

                pStmt.CommandText = strQuery;
                pStmt.CommandType = CommandType.Text;

                DbParameter[] parameters = new DbParameter[paramSize];
                int counter = 0;

                PopulateDBParameter(parameters[counter], "PREPAY_DATE_IN", prePayDt);

                if (StringUtil.isEmptyTrim(status))
                {
                    PopulateDBParameter(parameters[counter++], "PREPAY_STATUS", status);
                }                

                pStmt.Parameters.AddRange(parameters);
                da.SelectCommand = pStmt;
                // SELECT A.*,P.* returns the columns of both tables; where both have a column of
                // the same name, such as FINANCIAL_TRANS, Fill keeps the first under its own name
                // and gives the second a numeric suffix.
                da.Fill(escrowDepositDtoSet);
                //new Bid107325 
            }
            catch (DbException sqle)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetAvailablePrepay() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + sqle.Message, sqle);
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.GetAvailablePrepay() : " + sqle.Message, sqle);
            }
            // new Bid107325 
            catch (Exception e)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetAvailablePrepay() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.GetAvailablePrepay() : " + e.Message, e);
            }
            finally
            {
                // The connection is closed on both the success and the failure path.
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending EscrowDepositDaoDb2sp.GetAvailablePrepay()");
            return escrowDepositDtoSet;
        }
        #endregion GetAvailablePrepay

        #region GetEscDepForBondPayCancel

        /// <summary>
        /// Same join and filters as GET_ESCROW_DEPOSIT_FOR_BOND_TRANSFER, with FINANCIAL_TRANS and
        /// INVOICE_NBR added to the column list.
        /// </summary>
        private static string GET_ESC_DEP_FOR_BOND_PAY_CANCEL = @"SELECT A.CAN,A.PREPAY_ID,A.PREPAY_STATUS,A.FINANCIAL_TRANS,A.INVOICE_NBR,B.DEPOSIT_M,C.CALC_BOND_M FROM coo.MCS_ESCROW_DEPOSIT A,coo.MCS_DEPOSIT_TRACK B,coo.MCS_IF_BOND C 
                        WHERE A.CAN = @CAN_IN 
                        AND A.APPLICATION_TYPE = 'F' 
                        AND A.DEPOSIT_TYPE='B' 
                        AND A.FINANCIAL_TRANS = B.FINANCIAL_TRANS 
                        AND A.CAN = C.CAN 
                        AND A.PREPAY_STATUS NOT IN('T','C','N')";
        /// <summary>
        /// Returns, for one account, the open bond deposits (application type 'F', deposit type
        /// 'B', status not 'T', 'C' or 'N') with their financial transaction, invoice number,
        /// deposit track amount and the bond table's calculated amount. Each deposit appears once
        /// per matching track row and bond row. Failures are rethrown as plain Exception rather
        /// than DaoException.
        /// </summary>
        public DataSet GetEscDepForBondPayCancel(int can)
        {
            DbCommand pStmt = null;
            DbConnection conn = null;
            DataSet dsEscDep = new DataSet();
            logger.debug("Entering EscrowDepositDaoDb2sp.GetEscDepForBondPayCancel()");
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("can", can);

            try
            {
                conn = getDatabaseConnection();
                pStmt = conn.CreateCommand();

                DbDataAdapter da = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                pStmt.CommandText = GET_ESC_DEP_FOR_BOND_PAY_CANCEL;
                pStmt.CommandType = CommandType.Text;

                DbParameter[] parameters = new DbParameter[1];
                parameters[0] = pStmt.CreateParameter();
                parameters[0].ParameterName = getParameterString("CAN_IN");
                parameters[0].Value = can;

                pStmt.Parameters.AddRange(parameters);
                da.SelectCommand = pStmt;

                // The joined rows go into the first table of dsEscDep.
                da.Fill(dsEscDep);
            }
            // Bug 925 Starts
            catch (Exception e)
            {
                // There is a single catch, so database errors and all other errors are handled
                // alike.
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.GetEscDepForBondPayCancel -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                // The wrapper's message starts with SQLException for every error type, including
                // non-database ones.
                throw new Exception("SQLException : EscrowDepositDaoDb2sp.GetEscDepForBondPayCancel : " + e.Message, e);
            }
            // Bug 925 Ends
            finally
            {
                if (conn != null)
                {
                    // The connection is closed whether the fill succeeded or threw.
                    conn.Close();
                }
            }
            logger.debug("Ending EscrowDepositDaoDb2sp.GetEscDepForBondPayCancel ()");
            return dsEscDep;
        }
        #endregion GetEscDepForBondPayCancel

        #region deleteEscrowDeposit

        /// <summary>
        /// Removes at most the one row whose PREPAY_ID matches, assuming PREPAY_ID is unique.
        /// </summary>
        private static string DELETE_ESCROW_DEPOSIT = "DELETE FROM coo.MCS_ESCROW_DEPOSIT WHERE PREPAY_ID = @PREPAY_ID_IN";

        /**
        * This method deletes Enscrowdeposit data.
        * @param prepayId.
       */
        public void DeleteEscrowDeposit(int prepayId)
        {
            // Deletes the deposit with the given PREPAY_ID. The affected-row count is not checked,
            // so an id that matches no row completes without error.
            DbCommand cStmt = null;
            DbConnection conn = null;
            DbDataReader rs = null;

            logger.debug("Entering in EscrowDepositDaoDb2sp.DeleteEscrowDeposit()");
            Dictionary<string, object> logParam = new Dictionary<string, object>();
            logParam.Add("prepayId", prepayId);
            try
            {
                conn = getDatabaseConnection();
                cStmt = conn.CreateCommand();

                String sqlStmt = (DELETE_ESCROW_DEPOSIT);

                cStmt.CommandText = sqlStmt;
                cStmt.CommandType = CommandType.Text;
                // CreateDBParameter builds the parameter array for this command, and
                // PopulateDBParameter fills the name and value, instead of the hand-written loop
                // used by the other methods.
                DbParameter[] parameters = CreateDBParameter(cStmt, 1);

                // The name PREPAY_ID_IN must match the placeholder in DELETE_ESCROW_DEPOSIT.
                PopulateDBParameter(parameters[0], "PREPAY_ID_IN", prepayId);

                cStmt.Parameters.AddRange(parameters);
                // The count of deleted rows returned here is discarded.
                cStmt.ExecuteNonQuery();
            }
            // Bug 925 Starts
            catch (DbException sqle)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.DeleteEscrowDeposit()-" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + sqle.Message, sqle);
                throw new DaoException("SQLException : EscrowDepositDaoDb2sp.DeleteEscrowDeposit() : " + sqle.Message, sqle);
            }
            // Bug 925 Ends
            catch (Exception e)
            {
                logger.fatal("Exception in  EscrowDepositDaoDb2sp.DeleteEscrowDeposit() -" + "Data[" + StringUtil.GiveStringOfParas(logParam) + "]" + e.Message, e);
                // Any non-database failure, for example from the parameter helpers, is wrapped in
                // DaoException the same way.
                throw new DaoException("Exception : EscrowDepositDaoDb2sp.DeleteEscrowDeposit() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            // Reached only after the delete statement returned without throwing.
            logger.debug("Ending in EscrowDepositDaoDb2sp.DeleteEscrowDeposit()");
        }

        #endregion DeleteEscrowDeposit
    }
}
