/*
 * Reads and writes rows of the MV_CART_INVOICE_PAY table through the IDao held in _daoImpl. Each
 * row ties a CART_ID to an INV_ID and carries payment amounts, timestamps and flags. Every data
 * method follows the same path: obtain a connection, build a command from one of the SQL strings
 * below (some extended at run time), fill a counted parameter array by name, execute, turn each
 * result row into a DTO through rsToDto, and release command, reader and connection in a finally
 * block. Each call gets and closes its own connection, so calls share only the injected IDao and
 * logger. Failures are logged as fatal and rethrown wrapped, with the original kept as the inner
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /* This class implements all the n/w methods
     * declared in MvCartInvPayDao 
     */
    public class MvCartInvPayDaoSql : BasicDao, MvCartInvPayDao
    {
        #region Queries
		/// <summary>
		/// The column list and the VALUES list hold the same 18 names in the same order.
		/// insertMvCartInvPayDto creates exactly 18 parameters, so adding or removing a column
		/// means changing this text, that count and the populate calls together.
		/// </summary>
		private static string SQL_INSERT_MV_CART_INV_PAY =
@"INSERT INTO " + SCHEMA_TRANS + @".MV_CART_INVOICE_PAY
                                                                         (CART_ID,
                                                                          CART_PAY_AMT_CAD,
                                                                          CART_PAY_AMT_USD,
                                                                          CREATE_TS,
                                                                          CREATE_USERID,
                                                                          DEP_INV_ID,
                                                                          INV_ID,
                                                                          LAST_UPD_TS,
                                                                          LAST_UPD_USERID,
                                                                          POST_PAY_F,
                                                                          PRIORITY_ID,
                                                                          RECT_DT,
                                                                          RETURN_URL,
                                                                          VALID_DT,
                                                                          WORKSTATION_ID,
                                                                          OFFICE_ID,
                                                                          UNDER_OVER_PAY_ALLOW_F,
                                                                          UTILIZE_ESCROW_F)
                                                             VALUES      (@CART_ID,@CART_PAY_AMT_CAD,@CART_PAY_AMT_USD,@CREATE_TS,@CREATE_USERID,@DEP_INV_ID,@INV_ID,@LAST_UPD_TS,@LAST_UPD_USERID,@POST_PAY_F,@PRIORITY_ID,@RECT_DT,@RETURN_URL,@VALID_DT,@WORKSTATION_ID,@OFFICE_ID,@UNDER_OVER_PAY_ALLOW_F,@UTILIZE_ESCROW_F) 
                                                             ";
		/// <summary>
		/// Finds one row by the pair CART_ID and INV_ID. The update and delete statements below use
		/// the same pair in their WHERE clauses, so together they treat the pair as the row's
		/// identity.
		/// </summary>
		private static string SQL_GET_MV_CART_INV_PAY =
@"SELECT *
                                                          FROM   " + SCHEMA_TRANS + @".MV_CART_INVOICE_PAY
                                                          WHERE  CART_ID =@CART_ID
                                                                 AND INV_ID =@INV_ID 
                                                          ";
		/// <summary>
		/// Sets every column except CART_ID and INV_ID, which appear only in the WHERE clause.
		/// CREATE_TS and CREATE_USERID are overwritten as well, so a caller must pass the DTO's
		/// original creation values to keep them unchanged.
		/// </summary>
		private static string SQL_UPDATE_MV_CART_INV_PAY =
@"UPDATE " + SCHEMA_TRANS + @".MV_CART_INVOICE_PAY
                                                             SET    CART_PAY_AMT_CAD =@CART_PAY_AMT_CAD,
                                                                    CART_PAY_AMT_USD =@CART_PAY_AMT_USD,
                                                                    CREATE_TS =@CREATE_TS,
                                                                    CREATE_USERID =@CREATE_USERID,
                                                                    DEP_INV_ID =@DEP_INV_ID,
                                                                    LAST_UPD_TS =@LAST_UPD_TS,
                                                                    LAST_UPD_USERID =@LAST_UPD_USERID,
                                                                    POST_PAY_F =@POST_PAY_F,
                                                                    PRIORITY_ID =@PRIORITY_ID,
                                                                    RECT_DT =@RECT_DT,
                                                                    RETURN_URL =@RETURN_URL,
                                                                    VALID_DT =@VALID_DT,
                                                                    WORKSTATION_ID =@WORKSTATION_ID,
                                                                    OFFICE_ID =@OFFICE_ID,
                                                                    UNDER_OVER_PAY_ALLOW_F =@UNDER_OVER_PAY_ALLOW_F,
                                                                    UTILIZE_ESCROW_F =@UTILIZE_ESCROW_F
                                                             WHERE  CART_ID =@CART_ID
                                                                    AND INV_ID =@INV_ID 
                                                             
";
		/// <summary>
		/// Removes at most the rows matching the CART_ID and INV_ID pair; no status check on the
		/// owning cart is made here.
		/// </summary>
		private static string SQL_DELETE_MV_CART_INV_PAY =
@"DELETE FROM " + SCHEMA_TRANS + @".MV_CART_INVOICE_PAY
                                                             WHERE  CART_ID =@CART_ID
                                                                    AND INV_ID =@INV_ID 
                                                             ";
		/// <summary>
		/// Returns pay rows for an invoice only when the owning cart's CART_STAT_IND is not 'D'. A
		/// pay row whose CART_ID has no MV_CART row is also left out, because the IN subquery
		/// cannot match it.
		/// </summary>
		private static string GET_CART_INV_PAY =
@"SELECT *
                                                   FROM   " + SCHEMA_TRANS + @".MV_CART_INVOICE_PAY
                                                   WHERE  INV_ID =@INV_ID
                                                          AND CART_ID IN (SELECT CART_ID
                                                                          FROM   " + SCHEMA_TRANS + @".MV_CART
                                                                          WHERE  CART_STAT_IND != 'D') 
                                                   ";
		/// <summary>
		/// Joins pay rows to their carts but ends with no status filter.
		/// getMvCartInvPayDtobyInvIdNotInStatus appends an optional NOT IN clause, so this text
		/// must keep ending at a point where an AND can follow.
		/// </summary>
		private static string GET_CART_INV_PAY_BY_STATUS =
@"SELECT A.*
                                                   FROM   " + SCHEMA_TRANS + @".MV_CART_INVOICE_PAY A, " + SCHEMA_TRANS + @".MV_CART B
                                                   WHERE  A.INV_ID =@INV_ID
                                                          AND A.CART_ID = B.CART_ID  
                                                   ";
		/// <summary>
		/// Same filter as GET_CART_INV_PAY, but sorted by descending CART_ID, so the first row read
		/// is the one with the highest cart id among carts not in status 'D'.
		/// </summary>
		private static string GET_CART_INV_PAY_BY_MAX_CART_ID_AND_INV_NO =
@"SELECT *
                                                   FROM   " + SCHEMA_TRANS + @".MV_CART_INVOICE_PAY
                                                   WHERE  INV_ID =@INV_ID
                                                          AND CART_ID IN (SELECT CART_ID
                                                                          FROM   " + SCHEMA_TRANS + @".MV_CART
                                                                          WHERE  CART_STAT_IND != 'D') 
                                                    Order By CART_ID DESC
                                                   ";
		/// <summary>
		/// Keeps only carts in status 'O' or 'S'. The text ends in a space because
		/// getMvCartInvPayDtobyInvIdforCurrentDt appends an AND clause and an ORDER BY directly
		/// onto it.
		/// </summary>
		private static string GET_CART_BY_CURRENT_DATE =
@"SELECT cartinvoice.* FROM " + SCHEMA_TRANS + @".MV_CART_INVOICE_PAY cartinvoice,
          " + SCHEMA_TRANS + @".MV_CART cart WHERE cartinvoice.INV_ID =@INV_ID AND cartinvoice.CART_ID=cart.CART_ID AND
         cart.CART_STAT_IND IN ('O','S') ";
		/// <summary>
		/// Deletes every pay row of the invoice, whatever cart it belongs to and whatever that
		/// cart's status.
		/// </summary>
		private static string DEL_CART_INV_PAY_INVID =	
@"DELETE FROM " + SCHEMA_TRANS + @".MV_CART_INVOICE_PAY
                                                        WHERE  INV_ID =@INV_ID 
                                                        ";

        /// <summary>
        /// Has no WHERE clause of its own; getMvCartInvPayDtosbyCartIdOrInvId appends its
        /// conditions through ConcateSqlQueryUtil, and when it adds none this selects the whole
        /// table.
        /// </summary>
        private static string SQL_GET_MV_CART_INV_PAY_BY_CART_ID_OR_INV_ID = "Select * from " + SCHEMA_TRANS + @".MV_CART_INVOICE_PAY";
		
		/// <summary>
		/// Selects the pay rows of every cart whose PAYER_CAN equals the parameter. No cart status
		/// is filtered, so carts in any status, 'D' included, contribute rows.
		/// </summary>
		private static string SQL_MV_CART_INV_PAYDTO_PAYERCAN =
@"SELECT CV.*
                                                                  FROM   " + SCHEMA_TRANS + @".MV_CART C,
                                                                         " + SCHEMA_TRANS + @".MV_CART_INVOICE_PAY CV
                                                                  WHERE  C.CART_ID = CV.CART_ID
                                                                         AND C.PAYER_CAN =@PAYER_CAN 
                                                                  ";
		/// <summary>
		/// A half-open range: RECT_DT at or after the start and strictly before the end. A row
		/// stamped exactly at the end bound falls into the next window, so back-to-back windows
		/// never count a row twice.
		/// </summary>
		private static string SQL_MV_CART_PAYMENT_DATE =
@"SELECT *
                                                           FROM   " + SCHEMA_TRANS + @".MV_CART_INVOICE_PAY
                                                           WHERE  RECT_DT >=@RECT_DT
                                                                  AND RECT_DT < @RECT_DT_NEXT_DAY 
                                                           ";
		/// <summary>
		/// Matches on DEP_INV_ID, not on INV_ID, so the invoice id given by the caller is compared
		/// against the deposit invoice column.
		/// </summary>
		private static string SQL_GETDTO_INVOICE_DEPINVID =
@"SELECT *
                                                              FROM   " + SCHEMA_TRANS + @".MV_CART_INVOICE_PAY
                                                              WHERE  DEP_INV_ID =@DEP_INV_ID 
                                                              ";
		/// <summary>
		/// Keeps pay rows of carts owned by USER_ID, not in status 'D' or 'S', and with CART_TS
		/// inside the half-open window from CURRENT_DT up to but not including CURRENT_END_DT.
		/// </summary>
		private static string GET_CART_INV_PAY_DTO =
@"SELECT A.*
                                                       FROM   " + SCHEMA_TRANS + @".MV_CART_INVOICE_PAY A,
                                                              " + SCHEMA_TRANS + @".MV_CART B
                                                       WHERE  A.INV_ID = INV_ID
                                                              AND A.CART_ID = B.CART_ID
                                                              AND B.CART_STAT_IND not in ('D','S')
                                                              AND A.INV_ID =@INV_ID
                                                              AND B.USER_ID =@USER_ID
                                                              AND B.CART_TS >=@CURRENT_DT
                                                              AND B.CART_TS < @CURRENT_END_DT 
                                                       ";
        /// <summary>
        /// Pay rows of carts stamped before CART_TS whose invoice (MCS_INVOICE.INVOICE_NBR equal to
        /// INV_ID) has the given status, skipping carts in 'D' or 'P'. The NOT EXISTS drops any
        /// cart and invoice pair that already has an MV_INVOICE_PAY row joined to an MV_WEB_PAY row
        /// whose AUTH_CD is not the empty string and whose PAY_STAT_IND is 'B' or 'V'. PAYER_CAN is
        /// selected in addition to CIP.* for the caller's AccNo. fetchAllCartsBeforeRunDt appends
        /// text, so it must end where an AND may follow.
        /// </summary>
        private static string SQL_FETCH_ALL_CARTS_BEFORE_RUN_DT =
@"SELECT CIP.*,
                                                                           C.PAYER_CAN
                                                                    FROM   "+SCHEMA_TRANS+@".MV_CART C,
                                                                           "+SCHEMA_TRANS+@".MV_CART_INVOICE_PAY CIP,
                                                                           "+SCHEMA_TRANS+@".MCS_INVOICE INV
                                                                    WHERE  C.CART_ID = CIP.CART_ID
                                                                           AND CIP.INV_ID = INV.INVOICE_NBR
                                                                           AND C.CART_TS < @CART_TS
                                                                           AND INV.INVOICE_STATUS = @INVOICE_STATUS
                                                                           AND C.CART_STAT_IND NOT IN ('D','P')
                                                                           AND NOT EXISTS (SELECT * FROM "+SCHEMA_TRANS+@".MV_INVOICE_PAY IP,
                                                                           "+SCHEMA_TRANS+@".MV_WEB_PAY WP
                                                                           WHERE  IP.PAY_REF_ID = WP.PAY_REF_ID
                                                                           AND IP.CART_ID = C.CART_ID
                                                                           AND IP.INV_ID = CIP.INV_ID
                                                                           AND WP.AUTH_CD != ''
                                                                           AND WP.PAY_STAT_IND IN ('B','V'))";
        /// <summary>
        /// Counts joined rows, which is one per pay row of the given cart when that cart belongs to
        /// USER_ID and is in status 'O' or 'S'; any other cart yields zero.
        /// </summary>
        private static readonly string SQL_GET_COUNT_FOR_ADDED_N_SAVED_CART_BY_USER = "SELECT COUNT(*) FROM " + SCHEMA_TRANS + @".MV_CART C, " + SCHEMA_TRANS + @".MV_CART_INVOICE_PAY CP 
                        WHERE C.CART_ID = CP.CART_ID
                        AND C.CART_STAT_IND IN ('O','S')
                        AND C.USER_ID = @USER_ID
                        AND C.CART_ID = @CART_ID";
        #endregion

        #region Constructor
        /* Constructor with IDao, used by Impl classes */
        public MvCartInvPayDaoSql(IDao daoImpl)
        {
            // The injected IDao supplies connections, commands, parameters and typed column reads
            // for every method below; nothing checks it here, so a null value would first throw
            // inside a method's try block and come back wrapped.
            _daoImpl = daoImpl;
            // The logger is keyed to this class and is used for the entry, exit and fatal messages
            // of every method.
            logger = new AppLogger(typeof(MvCartInvPayDaoSql));
            _isInitialized = true;

        }
        #endregion

        #region InsertMvCartInvPayDto

        /// <summary>
        /// Inserts one pay row built from all 18 DTO properties in a single statement on its own
        /// connection; no existence check is made first.
        /// </summary>
        public void insertMvCartInvPayDto(MvCartInvPayDto mvCartInvPayDto)
        {
            logger.debug("Entering MvCartInvPayDaoSql.insertMvCartInvPayDto()");
          
            IDbConnection conn = null;
            IDbCommand cmd = null;
            
            // Everything that touches the database sits in the try, so the finally below releases
            // the command and connection whether the insert succeeds or throws.
            try
            {
                // Get database connection
                conn = _daoImpl.getDatabaseConnection();
                // Form Command
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_CART_INV_PAY);

                // Create Data Parameters
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 18);
                // count indexes the next free slot of the parameter array; each populate call
                // advances it, so after the last call it equals 18, the number of slots created.
                int count = 0;

                // Set values to the paramerters
                _daoImpl.PopulateIDbDataParameter(paras[count++],"CART_ID", mvCartInvPayDto.CartId);
                // Each call names the slot after its placeholder in SQL_INSERT_MV_CART_INV_PAY; a
                // name that differs from the text leaves that placeholder without a value.
                _daoImpl.PopulateIDbDataParameter(paras[count++], "CART_PAY_AMT_CAD", mvCartInvPayDto.CartPayAmtCad);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "CART_PAY_AMT_USD", mvCartInvPayDto.CartPayAmtUsd);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "CREATE_TS", mvCartInvPayDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "CREATE_USERID", mvCartInvPayDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "DEP_INV_ID", mvCartInvPayDto.DepInvId);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "INV_ID", mvCartInvPayDto.InvId);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "LAST_UPD_TS", mvCartInvPayDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "LAST_UPD_USERID", mvCartInvPayDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "POST_PAY_F", mvCartInvPayDto.PostPayF);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "PRIORITY_ID", mvCartInvPayDto.PriorityId);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "RECT_DT", mvCartInvPayDto.RectDt);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "RETURN_URL", mvCartInvPayDto.ReturnUrl);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "VALID_DT", mvCartInvPayDto.ValidDt);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "WORKSTATION_ID", mvCartInvPayDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "OFFICE_ID", mvCartInvPayDto.OfficeId);
                // The DTO property is spelled UnderOverPayAllow_F while the column is
                // UNDER_OVER_PAY_ALLOW_F; both are used as they stand here and in rsToDto.
                _daoImpl.PopulateIDbDataParameter(paras[count++], "UNDER_OVER_PAY_ALLOW_F", mvCartInvPayDto.UnderOverPayAllow_F);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "UTILIZE_ESCROW_F", mvCartInvPayDto.UtilizeEscrowF);
                // Add parameter to the command
                _daoImpl.AddRange(cmd, paras);
                
                // The affected-row count is ignored; any database error, such as a constraint
                // violation on insert, is thrown from here and handled by the catch below.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Logs the DTO's values through SerializationUtil.InvokeMethods before rethrowing,
                // so the failing input appears in the fatal log.
                logger.fatal("Exception in MvCartInvPayDaoSql.insertMvCartInvPayDto()-Data[" + SerializationUtil.InvokeMethods(mvCartInvPayDto) + "]:" + e.Message);
				// The new Exception keeps the database error as its InnerException, so callers can
				// still reach the provider's own exception.
				throw new Exception("Exception in MvCartInvPayDaoSql.insertMvCartInvPayDto():" + e.Message, e);
            }
            finally
            {
                // Dispose Command object
                if (cmd != null)
                    cmd.Dispose();
                // Close database connection
                if (conn != null)
                    conn.Close();
            }
            // Reached only on success; when the catch rethrows, this exit log is skipped, though
            // the finally has already released the command and connection.
            logger.debug("Exiting MvCartInvPayDaoSql.insertMvCartInvPayDto()");
			
        }
        #endregion
		
		#region GetMvCartInvPayDto

        /// <summary>
        /// Returns the single row for the cart and invoice pair, or null when no row matches.
        /// </summary>
        public MvCartInvPayDto getMvCartInvPayDto(int cartId, int invId)
        {

            logger.debug("Entering MvCartInvPayDaoSql.getMvCartInvPayDto()");
            // This dictionary is built only so the catch block can log the key values; it plays no
            // part in the query.
            Dictionary<string, Object> whereConditionPair = new Dictionary<string, Object>();

            whereConditionPair.Add("cartId", cartId);
	     
            whereConditionPair.Add("invId", invId);
	     
            MvCartInvPayDto mvCartInvPayDto = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                // Get database connection
                conn = _daoImpl.getDatabaseConnection();
                // Form Command
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_CART_INV_PAY);
                // Create Data Parameters
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 2);
                // Two slots are created and filled in order, CART_ID then INV_ID, matching the two
                // placeholders in SQL_GET_MV_CART_INV_PAY.
                int count = 0;

                // Set values to the paramerters
                _daoImpl.PopulateIDbDataParameter(paras[count++], "CART_ID", cartId);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "INV_ID", invId);
                // Add parameter to the command
                _daoImpl.AddRange(cmd, paras);
                
                //Execute the command and use the DataReader to display the data.
                dr = cmd.ExecuteReader();
                // Extract data from DataReader
                if (dr.Read())
                {
                    // Only the first row is read; the pair is used as the row's identity, so a
                    // second row, if the table held one, would be ignored.
                    mvCartInvPayDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartInvPayDaoSql.getMvCartInvPayDto()-Data[" + SerializationUtil.GiveStringOfParas(whereConditionPair) + "]:" + e.Message);
				throw new Exception("Exception in MvCartInvPayDaoSql.getMvCartInvPayDto():" + e.Message, e);
            }
            finally
            {
                // Dispose Command object
                if (cmd != null)
                    cmd.Dispose();
                // Dispose DataReader object
                if (dr != null)
                    dr.Close();
                // Close database connection
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvCartInvPayDaoSql.getMvCartInvPayDto()");
            // Null here means the reader returned no row; a database failure never reaches this
            // line because it is rethrown above.
            return mvCartInvPayDto;
        }
        #endregion
		
		#region UpdateMvCartInvPayDto

        /// <summary>
        /// Rewrites every non-key column of the row matched by the DTO's CartId and InvId, taking
        /// all values from the DTO.
        /// </summary>
        public void updateMvCartInvPayDto(MvCartInvPayDto mvCartInvPayDto)
        {
            logger.debug("Entering MvCartInvPayDaoSql.updateMvCartInvPayDto()");
           
           
            IDbConnection conn = null;
            IDbCommand cmd = null;
           
            try
            {
                // Get database connection
                conn = _daoImpl.getDatabaseConnection();
                // Form Command
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MV_CART_INV_PAY);

                // Create Data Parameters
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 18);
                // The array holds 18 slots, 16 for the SET list and 2 for the WHERE keys, and
                // every one of them is filled below.
                int count = 0;

                // Set values to the paramerters
                _daoImpl.PopulateIDbDataParameter(paras[count++], "CART_PAY_AMT_CAD", mvCartInvPayDto.CartPayAmtCad);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "CART_PAY_AMT_USD", mvCartInvPayDto.CartPayAmtUsd);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "CREATE_TS", mvCartInvPayDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "CREATE_USERID", mvCartInvPayDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "DEP_INV_ID", mvCartInvPayDto.DepInvId);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "LAST_UPD_TS", mvCartInvPayDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "LAST_UPD_USERID", mvCartInvPayDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "POST_PAY_F", mvCartInvPayDto.PostPayF);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "PRIORITY_ID", mvCartInvPayDto.PriorityId);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "RECT_DT", mvCartInvPayDto.RectDt);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "RETURN_URL", mvCartInvPayDto.ReturnUrl);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "VALID_DT", mvCartInvPayDto.ValidDt);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "WORKSTATION_ID", mvCartInvPayDto.WorkstationId);
                // The key slots sit in the middle of the array, not at the end as in the SQL text;
                // each slot carries its placeholder's name, and that name ties it to the text.
                _daoImpl.PopulateIDbDataParameter(paras[count++], "CART_ID", mvCartInvPayDto.CartId);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "INV_ID", mvCartInvPayDto.InvId);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "OFFICE_ID", mvCartInvPayDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "UNDER_OVER_PAY_ALLOW_F", mvCartInvPayDto.UnderOverPayAllow_F);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "UTILIZE_ESCROW_F", mvCartInvPayDto.UtilizeEscrowF);
                // Add parameter to the command
                _daoImpl.AddRange(cmd, paras);
                
                // The affected-row count is ignored, so an update for a pair that has no row
                // changes nothing and raises no error.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Logs every DTO value through SerializationUtil.InvokeMethods, then rethrows with
                // the original exception kept as inner.
                logger.fatal("Exception in MvCartInvPayDaoSql.updateMvCartInvPayDto()-Data[" +  SerializationUtil.InvokeMethods(mvCartInvPayDto) + "]:" + e.Message);
				throw new Exception("Exception in MvCartInvPayDaoSql.updateMvCartInvPayDto():" + e.Message, e);
            }
            finally
            {
                // Dispose Command object
                if (cmd != null)
                    cmd.Dispose();
                // Close database connection
                if (conn != null)
                    conn.Close();
            }
            
            logger.debug("Exiting MvCartInvPayDaoSql.updateMvCartInvPayDto()");
        }
        #endregion

        #region DeletemvCartInvPayDto

        /// <summary>
        /// Deletes the row for the cart and invoice pair; deleting a pair that has no row is a
        /// silent no-op because the row count is not checked.
        /// </summary>
        public void deleteMvCartInvPayDto(int cartId, int invId)
        {
            logger.debug("Entering MvCartInvPayDaoSql.deleteMvCartInvPayDto()");
			
            // Holds the key values only for the error log in the catch block.
            Dictionary<string, Object> whereConditionPair = new Dictionary<string, Object>();

            whereConditionPair.Add("cartId", cartId);
	     
            whereConditionPair.Add("invId", invId);
	     
            IDbConnection conn = null;
            IDbCommand cmd = null;
            
            try
            {
                // Get database connection
                conn = _daoImpl.getDatabaseConnection();
                // Form Command
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MV_CART_INV_PAY);

                // Create Data Parameters
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int count = 0;

                // Set values to the paramerters
                _daoImpl.PopulateIDbDataParameter(paras[count++], "CART_ID", cartId);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "INV_ID", invId);
                // Add parameter to the command
                _daoImpl.AddRange(cmd, paras);
                
                // A single statement on its own connection; no other table is touched, so rows
                // elsewhere that refer to this pair are left as they are.
                cmd.ExecuteNonQuery();
                
		        
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartInvPayDaoSql.deleteMvCartInvPayDto()-Data[" + SerializationUtil.GiveStringOfParas(whereConditionPair) + "]:" + e.Message);
				throw new Exception("Exception in MvCartInvPayDaoSql.deleteMvCartInvPayDto():" + e.Message, e);
            }
            finally
            {
                // Dispose Command object
                if (cmd != null)
                    cmd.Dispose();
                // Close database connection
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvCartInvPayDaoSql.deleteMvCartInvPayDto()");
        }
        #endregion

       
        #region rsToDto
        /// <summary>
        /// Maps the current reader row to a new DTO by column name. Callers that join tables select
        /// only A.*, CV.*, cartinvoice.* or CIP.* so the names read here come from
        /// MV_CART_INVOICE_PAY; the reader must already be positioned on a row by Read.
        /// </summary>
        private MvCartInvPayDto rsToDto(IDataReader dr)
        {
            MvCartInvPayDto mvCartInvPayDto = null;

            // A null reader yields a null DTO rather than an exception; every caller in this class
            // passes a reader that has just returned true from Read.
            if (dr != null)
            {
                // Each property is filled through the typed getter of _daoImpl that matches the
                // column's type, int, decimal, DateTime or string; AccNo is not set here and is
                // filled only by fetchAllCartsBeforeRunDt.
                mvCartInvPayDto = new MvCartInvPayDto();
				mvCartInvPayDto.CartId = _daoImpl.getIntValue(dr, "CART_ID");
				mvCartInvPayDto.CartPayAmtCad = _daoImpl.getDecimalValue(dr, "CART_PAY_AMT_CAD");
				mvCartInvPayDto.CartPayAmtUsd = _daoImpl.getDecimalValue(dr, "CART_PAY_AMT_USD");
				mvCartInvPayDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
				mvCartInvPayDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
				mvCartInvPayDto.DepInvId = _daoImpl.getIntValue(dr, "DEP_INV_ID");
				mvCartInvPayDto.InvId = _daoImpl.getIntValue(dr, "INV_ID");
				mvCartInvPayDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
				mvCartInvPayDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
				mvCartInvPayDto.PostPayF = _daoImpl.getStringValue(dr, "POST_PAY_F");
				mvCartInvPayDto.PriorityId = _daoImpl.getIntValue(dr, "PRIORITY_ID");
				mvCartInvPayDto.RectDt = _daoImpl.getDateTimeValue(dr, "RECT_DT");
				mvCartInvPayDto.ReturnUrl = _daoImpl.getStringValue(dr, "RETURN_URL");
				mvCartInvPayDto.ValidDt = _daoImpl.getDateTimeValue(dr, "VALID_DT");
				mvCartInvPayDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
				mvCartInvPayDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
				mvCartInvPayDto.UnderOverPayAllow_F = _daoImpl.getStringValue(dr, "UNDER_OVER_PAY_ALLOW_F");
				mvCartInvPayDto.UtilizeEscrowF = _daoImpl.getStringValue(dr, "UTILIZE_ESCROW_F");
            }

            // The DTO is new for every call, so adding it to a list never makes two list entries
            // share an object.
            return mvCartInvPayDto;
        }
        #endregion
		
		#region methods

        /// <summary>
        /// Returns MvCartInvPayDto object for given invoice id.
        /// </summary>
        /// <param name="invId">InvoiceId</param>
        /// <returns>MvCartInvPayDto</returns>
        public MvCartInvPayDto getMvCartInvPayDtobyInvId(int invId)
        {
            // Looks up the pay row of an invoice whose cart is not in status 'D', returning null
            // when there is none.
            logger.debug("Entering MvCartInvPayDaoSql().getMvCartInvPayDtobyInvId()");
            MvCartInvPayDto mvcartInvPayDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {

                // The connection is obtained inside the try so that a failure to get it is logged
                // and wrapped like any other error.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_CART_INV_PAY);
                // One slot for the single INV_ID placeholder in GET_CART_INV_PAY.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int count = 0;
                // Set values to the paramerters
                _daoImpl.PopulateIDbDataParameter(paras[count++], "INV_ID", invId);

                // Add parameter to the command
                _daoImpl.AddRange(cmd, paras);

                //Execute the command and use the DataReader to display the data.
                dr = cmd.ExecuteReader();
                // Extract data from DataReader
                while (dr.Read())
                {
                    // The loop replaces the result on each row, so the last row read wins;
                    // GET_CART_INV_PAY has no ORDER BY, so which row comes last is up to the
                    // database.
                    mvcartInvPayDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                // Logs the whole exception text, including its stack trace, instead of the input
                // values used by the methods above.
                logger.fatal("Exception in MvCartInvPayDaoSql().getMvCartInvPayDtobyInvId():" + e);
				throw new Exception("Exception in MvCartInvPayDaoSql().getMvCartInvPayDtobyInvId():" + e.Message, e);
            }
            finally
            {
                // Dispose Command object
                if (cmd != null)
                    cmd.Dispose();
                // Dispose DataReader object
                if (dr != null)
                    dr.Close();
                // Close database connection
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvCartInvPayDaoSql().getMvCartInvPayDtobyInvId()");
            return mvcartInvPayDto;
        }
        /// <summary>
        /// Returns List of MvCartInvPayDto object which are not in given status 
        /// </summary>
        /// <param name="invId">InvoiceId</param>
        /// <param name="status">Status</param>
        /// <returns>List of MvCartInvPayDto </returns>
        public List<MvCartInvPayDto> getMvCartInvPayDtobyInvIdNotInStatus(int invId, string [] status)
        {
            // Returns every pay row of the invoice whose cart status is none of the given values;
            // an empty array applies no status filter at all.
            logger.debug("Entering MvCartInvPayDaoSql().getMvCartInvPayDtobyInvIdNotInStatus()");
            // The list is created before the query, so a call with no matching rows returns an
            // empty list, never null.
            List<MvCartInvPayDto> dtoList = new List<MvCartInvPayDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                // Starts empty so that, for an empty status array, the suffix adds nothing and the
                // base query runs unchanged.
                String sqlQuery = "";
                // A null array throws at status.Length inside the try and is rethrown wrapped; the
                // guard here only handles the empty case.
                if (status.Length > 0)
                {
                    // For status {"D","P"} the loop builds " AND B.CART_STAT_IND NOT IN (
                    // @CART_STAT_IND0, @CART_STAT_IND1," and the next line cuts the last comma
                    // before ")" closes the list.
                    sqlQuery = " AND B.CART_STAT_IND NOT IN (";
                    for (int i = 0; i < status.Length; i++)
                        sqlQuery = sqlQuery + " @CART_STAT_IND" + i + ",";
                    // Removes the trailing comma left by the loop; the guard above makes sure at
                    // least one placeholder exists, so this never cuts into the " AND" text.
                    sqlQuery = sqlQuery.Substring(0, sqlQuery.Length - 1);
                    sqlQuery += ")";
                }
                // Only placeholder names enter the SQL text; the status values themselves are
                // passed as parameters.
                sqlQuery = GET_CART_INV_PAY_BY_STATUS + sqlQuery;
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sqlQuery);
                // One slot for INV_ID plus one per status value, matching the placeholders just
                // built; for two statuses that is 3 slots.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 1 + status.Length);
                int count = 0;
                // Set values to the paramerters
                _daoImpl.PopulateIDbDataParameter(paras[count++], "INV_ID", invId);
                // Names use the same index i as the placeholder loop, so @CART_STAT_IND0 gets
                // status[0]; values are trimmed, and a null element throws at Trim and comes back
                // wrapped.
                for (int i = 0; i < status.Length; i++)
                    _daoImpl.PopulateIDbDataParameter(paras[count++], "CART_STAT_IND" + i, status[i].Trim());
                // Add parameter to the command
                _daoImpl.AddRange(cmd, paras);

                //Execute the command and use the DataReader to display the data.
                dr = cmd.ExecuteReader();
                // Extract data from DataReader
                while (dr.Read())
                {
                    // Every returned row becomes its own DTO in reader order;
                    // GET_CART_INV_PAY_BY_STATUS has no ORDER BY, so that order is the database's.
                    dtoList.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartInvPayDaoSql().getMvCartInvPayDtobyInvIdNotInStatus():" + e);
				throw new Exception("Exception in MvCartInvPayDaoSql().getMvCartInvPayDtobyInvIdNotInStatus():" + e.Message, e);
            }
            finally
            {
                // Dispose Command object
                if (cmd != null)
                    cmd.Dispose();
                // Dispose DataReader object
                if (dr != null)
                    dr.Close();
                // Close database connection
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvCartInvPayDaoSql().getMvCartInvPayDtobyInvIdNotInStatus()");
            return dtoList;
        }

        /// <summary>
        /// Returns the pay row of the invoice with the highest CART_ID among carts not in status
        /// 'D', or null when there is none.
        /// </summary>
        public MvCartInvPayDto getMvCartInvPayDtobyInvIdAndMaxCartId(int invId)
        {
            logger.debug("Entering MvCartInvPayDaoSql().getMvCartInvPayDtobyInvIdAndMaxCartId()");
            MvCartInvPayDto mvcartInvPayDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // GET_CART_INV_PAY_BY_MAX_CART_ID_AND_INV_NO sorts by CART_ID descending, which is
                // what makes the first row the maximum.
                cmd = _daoImpl.CreateIDbCommand(conn, GET_CART_INV_PAY_BY_MAX_CART_ID_AND_INV_NO);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int count = 0;
                // Set values to the paramerters
                _daoImpl.PopulateIDbDataParameter(paras[count++], "INV_ID", invId);

                // Add parameter to the command
                _daoImpl.AddRange(cmd, paras);

                //Execute the command and use the DataReader to display the data.
                dr = cmd.ExecuteReader();
                // Extract data from DataReader
                if (dr.Read())
                {
                    // Only the first row is read; the rest of the sorted result is discarded when
                    // the reader is closed.
                    mvcartInvPayDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartInvPayDaoSql().getMvCartInvPayDtobyInvIdAndMaxCartId():" + e);
				throw new Exception("Exception in MvCartInvPayDaoSql().getMvCartInvPayDtobyInvIdAndMaxCartId():" + e.Message, e);
            }
            finally
            {
                // Dispose Command object
                if (cmd != null)
                    cmd.Dispose();
                // Dispose DataReader object
                if (dr != null)
                    dr.Close();
                // Close database connection
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvCartInvPayDaoSql().getMvCartInvPayDtobyInvIdAndMaxCartId()");
            return mvcartInvPayDto;
        }
        /// <summary>
        /// Returns the most recently updated pay row of the invoice whose cart is in status 'O' or
        /// 'S'; DateTime.MinValue for currentDt means no date filter, and any other value also
        /// requires the cart's date to match.
        /// </summary>
        public MvCartInvPayDto getMvCartInvPayDtobyInvIdforCurrentDt(int invId,DateTime currentDt)
        {
            logger.debug("Entering MvCartInvPayDaoSql().getMvCartInvPayDtobyInvIdforCurrentDt()");
            MvCartInvPayDto mvcartInvPayDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            // Copies the reference to the static text; the += steps below build new strings, so
            // the shared constant is never changed.
            String sqlQuery=GET_CART_BY_CURRENT_DATE;
            int noOfParas = 1;
            try
            {
                // The MinValue check is the only way to say no date; any real DateTime, midnight
                // included, switches the date filter on.
                if (currentDt != DateTime.MinValue)
                {                   
                        // CONVERT(DATE, ...) drops the time on both sides, so a currentDt at 14:30
                        // matches every cart stamped on that same calendar day, at any hour.
                        sqlQuery += "AND CONVERT(DATE,cart.CART_TS) = CONVERT(DATE,@CurrentDate) ";
                       // Raises the parameter count to 2 so the array created below has a slot for
                       // @CurrentDate.
                       noOfParas= noOfParas+ 1;
                }
                // Sorting by LAST_UPD_TS descending makes the single row read below the most
                // recently updated one.
                sqlQuery +="ORDER BY cartinvoice.LAST_UPD_TS DESC";
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,sqlQuery );
                // noOfParas is 1 or 2 and must equal the number of populate calls that follow, or
                // a slot is left empty or an index runs past the array.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, noOfParas);

                int count = 0;
                // Set values to the paramerters
                _daoImpl.PopulateIDbDataParameter(paras[count++], "INV_ID", invId);

                // Repeats the test used when building the SQL, so a date parameter is added
                // exactly when the @CurrentDate placeholder exists.
                if (currentDt != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[count++], "CurrentDate", currentDt);

                }
                // Add parameter to the command
                _daoImpl.AddRange(cmd, paras);

                //Execute the command and use the DataReader to display the data.
                dr = cmd.ExecuteReader();
                // Extract data from DataReader
                if (dr.Read())
                {
                    // Only the first row of the sorted result is kept; null is returned when no
                    // cart of the invoice qualifies.
                    mvcartInvPayDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartInvPayDaoSql().getMvCartInvPayDtobyInvIdforCurrentDt():" + e);
				throw new Exception("Exception in MvCartInvPayDaoSql().getMvCartInvPayDtobyInvIdforCurrentDt():" + e.Message, e);
            }
            finally
            {
                // Dispose Command object
                if (cmd != null)
                    cmd.Dispose();
                // Dispose DataReader object
                if (dr != null)
                    dr.Close();
                // Close database connection
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvCartInvPayDaoSql().getMvCartInvPayDtobyInvIdforCurrentDt()");
            return mvcartInvPayDto;
        }
        

        /// <summary>
        /// Delete cart invoice payment rows for the given invoice id.
        /// </summary>
        /// <param name="invId">InvoiceId</param>
       public void deleteCartInvPayForInvId(int invId)
        {
            // Deletes all pay rows of the invoice across every cart, with no status check on those
            // carts.
            logger.debug("Entering MvCartInvPayDaoSql.deleteCartInvPayForInvId()");

            // Holds the invoice id only for the error log in the catch block.
            Dictionary<string, Object> whereConditionPair = new Dictionary<string, Object>();
            
            whereConditionPair.Add("invId", invId);


            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                // Get database connection
                conn = _daoImpl.getDatabaseConnection();
                // Form Command
                cmd = _daoImpl.CreateIDbCommand(conn, DEL_CART_INV_PAY_INVID);

                // Create Data Parameters
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd,1); 
                int count = 0;

                // Set values to the paramerters
               
                _daoImpl.PopulateIDbDataParameter(paras[count++], "INV_ID", invId);

                _daoImpl.AddRange(cmd, paras);

                // One statement removes every matching row; the affected-row count is not checked,
                // so an invoice with no rows is a silent no-op.
                cmd.ExecuteNonQuery();


            }
            catch (Exception e)
            {
                // Logs the invoice id through SerializationUtil.GiveStringOfParas, then rethrows
                // with the original exception kept as inner.
                logger.fatal("Exception in MvCartInvPayDaoSql.deleteCartInvPayForInvId()-Data[" + SerializationUtil.GiveStringOfParas(whereConditionPair) + "]:" + e.Message);
				throw new Exception("Exception in MvCartInvPayDaoSql.deleteCartInvPayForInvId():" + e.Message, e);
            }
            finally
            {
                // Dispose Command object
                if (cmd != null)
                    cmd.Dispose();
                // Close database connection
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvCartInvPayDaoSql.deleteCartInvPayForInvId()");

        }

        /// <summary>
        /// Return List of MvCartInvPayDto objects for the given CartId/InvoideId
        /// </summary>
        /// <param name="cartId">cartId</param>
        /// <param name="invoiceId">invoiceId</param>
        /// <returns>List<MvCartInvPayDto></returns>
        public List<MvCartInvPayDto> getMvCartInvPayDtosbyCartIdOrInvId(int cartId, int invoiceId)
        {
            // Returns pay rows filtered by cart id, invoice id, both or neither; a value of zero
            // or below means that filter is left out.
            logger.debug("Entering MvCartInvPayDaoSql.getMvCartInvPayDtosbyCartIdOrInvId()");

            Dictionary<string, Object> whereConditionPair = new Dictionary<string, Object>();

            whereConditionPair.Add("cartId", cartId);

            List<MvCartInvPayDto> cartInvPayDtos = new List<MvCartInvPayDto>();
            MvCartInvPayDto cartInvPayDto;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                // noOfParas counts the fragments added below and sizes the parameter array; count
                // then walks that array while it is filled.
                int noOfParas = 0;
                int count = 0;

                String sqlQuery = "";
                String whereClaue = null;

                // Only a positive cartId adds a condition; zero or a negative value leaves the
                // cart unfiltered.
                if (cartId > 0)
                {
                    // The base query has no WHERE of its own, so how fragments are joined to it is
                    // left to ConcateSqlQueryUtil.concateSqlQuery.
                    sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "CART_ID =@CART_ID");
                    noOfParas++;
                }

                if (invoiceId > 0)
                {
                    sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "INV_ID =@INV_ID");
                    noOfParas++;
                }


                // With cartId 5 and invoiceId 0 only the CART_ID fragment is added and noOfParas
                // is 1; with both at 0 the text stays the plain select and the whole table is
                // read.
                whereClaue = SQL_GET_MV_CART_INV_PAY_BY_CART_ID_OR_INV_ID + sqlQuery;

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,whereClaue);
                // The array may have zero slots when neither id is positive, and AddRange then
                // adds nothing.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, noOfParas);


                // Uses the same tests as when the SQL was built, in the same order, so the slots
                // fill exactly as many placeholders as were written.
                if (cartId > 0)
                {
                    // Set values to the paramerters
                    _daoImpl.PopulateIDbDataParameter(paras[count++], "CART_ID", cartId);
                }

                if (invoiceId > 0)
                {
                    // Set values to the paramerters
                    _daoImpl.PopulateIDbDataParameter(paras[count++], "INV_ID", invoiceId);
                }


                // Add parameter to the command
                _daoImpl.AddRange(cmd, paras);
                //Execute the command and use the DataReader to display the data.
                dr = cmd.ExecuteReader();

                // Extract data from DataReader
                while (dr.Read())
                {

                    // Each row becomes a new DTO; an empty list is returned when nothing matches.
                    cartInvPayDto = rsToDto(dr);
                    cartInvPayDtos.Add(cartInvPayDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartInvPayDaoSql.getMvCartInvPayDtosbyCartIdOrInvId()-Data[" + SerializationUtil.GiveStringOfParas(whereConditionPair) + "]:" + e.Message);
				throw new Exception("Exception in MvCartInvPayDaoSql.getMvCartInvPayDtosbyCartIdOrInvId():" + e.Message, e);
            }
            finally
            {
                // Dispose Command object
                if (cmd != null)
                    cmd.Dispose();
                // Dispose DataReader object
                if (dr != null)
                    dr.Close();
                // Close database connection
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting MvCartInvPayDaoSql.getMvCartInvPayDtosbyCartIdOrInvId()");
            return cartInvPayDtos;

        }
        #endregion

        /// <summary>
        /// Fetch list of Carts based on account no
        /// </summary>
        /// <param name="accountNo">account no</param>
        /// <returns></returns>
        public List<MvCartInvPayDto> getMvCartInvPayDtosByAccountNo(int accountNo)
        {
            // Returns the pay rows of every cart whose PAYER_CAN equals accountNo, in the order
            // the database returns them.
            logger.debug("Entering MvCartInvPayDaoSql().getMvCartInvPayDtosByAccountNo()");
            List<MvCartInvPayDto> mvCartInvPays = new List<MvCartInvPayDto>();
            MvCartInvPayDto mvCartInvPayDto;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                
                // SQL_MV_CART_INV_PAYDTO_PAYERCAN selects CV.* only, so rsToDto sees exactly the
                // pay table's columns.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_MV_CART_INV_PAYDTO_PAYERCAN);
                
                   IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int count = 0;

                // Set values to the paramerters
               
                   _daoImpl.PopulateIDbDataParameter(paras[count++], "PAYER_CAN", accountNo);
                
                // Add parameter to the command
                _daoImpl.AddRange(cmd, paras);
                
                //Execute the command and use the DataReader to display the data.
                dr = cmd.ExecuteReader();
                
                // Extract data from DataReader
                while (dr.Read())
                {
                   
                    // Each row becomes its own DTO; AccNo is not filled here even though the query
                    // filters on PAYER_CAN.
                    mvCartInvPayDto = rsToDto(dr);
                    mvCartInvPays.Add(mvCartInvPayDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartInvPayDaoSql().getMvCartInvPayDtosByAccountNo():" + e);
                // Wraps the error in DaoException, unlike the plain Exception thrown by insert,
                // get, update and delete, so the exception type a caller sees depends on which
                // method failed.
                throw new DaoException("Exception in MvCartInvPayDaoSql().getMvCartInvPayDtosByAccountNo():" + e.Message, e);
            }
            finally
            {
                // Dispose Command object
                if (cmd != null)
                    cmd.Dispose();
                // Dispose DataReader object
                if (dr != null)
                    dr.Close();
                // Close database connection
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvCartInvPayDaoSql().getMvCartInvPayDtosByAccountNo()");
            return mvCartInvPays;
        }

        /// <summary>
        /// Fetch list of Carts based on payment date
        /// </summary>
        /// <param name="paymentDate">date</param>
        /// <returns>List<MvCartInvPayDto></returns>
        public List<MvCartInvPayDto> getDtoByPaymentDate(DateTime paymentDate)
        {
            // Returns pay rows whose RECT_DT falls in the 24 hours starting at paymentDate.
            logger.debug("Entering MvCartInvPayDaoSql().getDtoByPaymentDate()");
            List<MvCartInvPayDto> mvCartInvPays = new List<MvCartInvPayDto>();
            MvCartInvPayDto mvCartInvPayDto;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_MV_CART_PAYMENT_DATE);
                
               // Two slots, one for each end of the half-open range in SQL_MV_CART_PAYMENT_DATE.
               IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int count = 0;

                // Set values to the paramerters
               
                _daoImpl.PopulateIDbDataParameter(paras[count++], "RECT_DT", paymentDate);
                
                // The end bound is paymentDate plus one day: a paymentDate at midnight covers that
                // whole calendar day, while one at 09:00 covers 09:00 up to 09:00 the next day.
                _daoImpl.PopulateIDbDataParameter(paras[count++], "RECT_DT_NEXT_DAY", paymentDate.AddDays(1));
                
                // Add parameter to the command
                _daoImpl.AddRange(cmd, paras);
                
                //Execute the command and use the DataReader to display the data.
                dr = cmd.ExecuteReader();
                
                // Extract data from DataReader
                while (dr.Read())
                {
                   
                    // Each row becomes a new DTO; the list is empty when no receipt falls in the
                    // window.
                    mvCartInvPayDto = rsToDto(dr);
                    mvCartInvPays.Add(mvCartInvPayDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartInvPayDaoSql().getDtoByPaymentDate():" + e);
                throw new DaoException("Exception in MvCartInvPayDaoSql().getDtoByPaymentDate():" + e.Message, e);
            }
            finally
            {
                // Dispose Command object
                if (cmd != null)
                    cmd.Dispose();
                // Dispose DataReader object
                if (dr != null)
                    dr.Close();
                // Close database connection
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvCartInvPayDaoSql().getDtoByPaymentDate()");
            return mvCartInvPays;
        }

        /// <summary>
        /// Fetch MvCartInvPay based on depinvid of invoice object
        /// </summary>
        /// <param name="invoiceId">depinvid</param>
        /// <returns>MvCartInvPayDto</returns>
        public MvCartInvPayDto getDtoIvoicIdDepINVID(int invoiceId)
        {
            // Looks up a pay row by its DEP_INV_ID and returns the first one found, or null.
            logger.debug("Entering ClassName().getDtoIvoicIdDepINVID()");
            MvCartInvPayDto mvCartInvPay = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GETDTO_INVOICE_DEPINVID);
                
               // One slot for the DEP_INV_ID placeholder.
               IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int count = 0;

                // Set values to the paramerters
               
                _daoImpl.PopulateIDbDataParameter(paras[count++], "DEP_INV_ID", invoiceId);
                
                // Add parameter to the command
                _daoImpl.AddRange(cmd, paras);
                
                //Execute the command and use the DataReader to display the data.
                dr = cmd.ExecuteReader();
                
                // Extract data from DataReader
                if (dr.Read())
                {
                   
                    // Only the first row is read; SQL_GETDTO_INVOICE_DEPINVID has no ORDER BY, so
                    // when several rows share a DEP_INV_ID the database decides which one is
                    // returned.
                    mvCartInvPay = rsToDto(dr);
                  
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ClassName().getDtoIvoicIdDepINVID():" + e);
                // Wraps the error in DaoException, the same type used by the account-number and
                // payment-date lookups.
                throw new DaoException("Exception in ClassName().getDtoIvoicIdDepINVID():" + e.Message, e);
            }
            finally
            {
                // Dispose Command object
                if (cmd != null)
                    cmd.Dispose();
                // Dispose DataReader object
                if (dr != null)
                    dr.Close();
                // Close database connection
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting ClassName().getDtoIvoicIdDepINVID()"); 
            return mvCartInvPay;
        }

        /// <summary>
        /// Returns a pay row of the invoice for a cart of userId, created on the day starting at
        /// cartDt and not in status 'D' or 'S'; null when none matches.
        /// </summary>
        public MvCartInvPayDto getMvCartInvPayDtobyInvIdUserIdcartDt(int invId,string userId,DateTime cartDt)
        {
            logger.debug("Entering MvCartInvPayDaoSql().getMvCartInvPayDtobyInvIdUserIdcartDt()");
            MvCartInvPayDto mvcartInvPay = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                
                cmd = _daoImpl.CreateIDbCommand(conn, GET_CART_INV_PAY_DTO);
                
               // Four slots, one each for INV_ID, USER_ID and the two ends of the cart date
               // window.
               IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 4);
                int count = 0;

                // Set values to the paramerters
               
                _daoImpl.PopulateIDbDataParameter(paras[count++], "INV_ID", invId);
               
                _daoImpl.PopulateIDbDataParameter(paras[count++], "USER_ID", userId);

                  // cartDt is the inclusive lower bound on CART_TS; its time part is kept, so a
                  // midnight value starts the window at the beginning of that day.
                  _daoImpl.PopulateIDbDataParameter(paras[count++], "CURRENT_DT", cartDt);

                  // The upper bound is exclusive and one day later, so a cartDt at midnight
                  // selects carts stamped at any time on that calendar day.
                  DateTime cartEndDt = cartDt.AddDays(1);
                  _daoImpl.PopulateIDbDataParameter(paras[count++], "CURRENT_END_DT", cartEndDt);
                
                // Add parameter to the command
                _daoImpl.AddRange(cmd, paras);
                
                //Execute the command and use the DataReader to display the data.
                dr = cmd.ExecuteReader();
                
                // Extract data from DataReader
                while (dr.Read())
                {
                   
                    // The loop overwrites the result on each row, so the last row read is
                    // returned; GET_CART_INV_PAY_DTO has no ORDER BY, so which row is last is up
                    // to the database.
                    mvcartInvPay = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartInvPayDaoSql().getMvCartInvPayDtobyInvIdUserIdcartDt():" + e);
				throw new Exception("Exception in MvCartInvPayDaoSql().getMvCartInvPayDtobyInvIdUserIdcartDt():" + e.Message, e);
            }
            finally
            {
                // Dispose Command object
                if (cmd != null)
                    cmd.Dispose();
                // Dispose DataReader object
                if (dr != null)
                    dr.Close();
                // Close database connection
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvCartInvPayDaoSql().getMvCartInvPayDtobyInvIdUserIdcartDt()");
            return mvcartInvPay ;
        }

        #region  fetchAllCartsBeforeRunDt
        /// <summary>
        /// Builds the list of pay rows for unfinished carts created before runDate whose invoice
        /// has status invoiceStat, optionally limited to one office, sorted by payer account and
        /// with AccNo filled from PAYER_CAN.
        /// </summary>
        public List<MvCartInvPayDto> fetchAllCartsBeforeRunDt(DateTime runDate,string officeId,string invoiceStat)
        {
            logger.debug("Entering MvCartInvPayDaoSql.fetchAllCartsBeforeRunDt()");
            MvCartInvPayDto mvCartInvPayDto = null;
		     // Created up front, so the method returns an empty list rather than null when no cart
		     // qualifies.
		     List<MvCartInvPayDto>mvCartInvPays = new List<MvCartInvPayDto>();

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            // CART_TS and INVOICE_STATUS are always needed; the office filter below raises the
            // count to 3.
            int noOfPara = 2;
            try
            {
                String sqlQuery = SQL_FETCH_ALL_CARTS_BEFORE_RUN_DT;
                // StringUtil.isEmpty decides whether the office filter applies; when it says
                // empty, carts from every office are returned.
                if (!StringUtil.isEmpty(officeId))
                {
                    sqlQuery = sqlQuery + " AND CIP.OFFICE_ID =@OFFICE_ID";
                    noOfPara = noOfPara + 1;

                }
                // ORDER BY is appended after the optional office filter because SQL requires it at
                // the end of the statement; it groups the rows by PAYER_CAN.
                sqlQuery = sqlQuery + " ORDER  BY C.PAYER_CAN";
                conn = _daoImpl.getDatabaseConnection();
                
                cmd = _daoImpl.CreateIDbCommand(conn, sqlQuery);
                
                // noOfPara is 2 or 3 and matches the populate calls below, which test officeId the
                // same way.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, noOfPara);
                int count = 0;

                 // Slots fill in the order CART_TS, OFFICE_ID, INVOICE_STATUS, which differs from
                 // the order of the placeholders in the text; each slot carries its placeholder's
                 // name, and that name ties the two together.
                 _daoImpl.PopulateIDbDataParameter(paras[count++], "CART_TS", runDate);

                if (!StringUtil.isEmpty(officeId))
                {

                    // Added only when the placeholder @OFFICE_ID was appended above, so text and
                    // slots stay in step.
                    _daoImpl.PopulateIDbDataParameter(paras[count++], "OFFICE_ID", officeId);
                }

                // invoiceStat is compared with MCS_INVOICE.INVOICE_STATUS and is passed as given.
                _daoImpl.PopulateIDbDataParameter(paras[count++], "INVOICE_STATUS", invoiceStat);

                // Add parameter to the command
                _daoImpl.AddRange(cmd, paras);
                
                //Execute the command and use the DataReader to display the data.
                dr = cmd.ExecuteReader();

                // Extract data from DataReader
                while (dr.Read())
                {
                   
                    // rsToDto reads the CIP.* columns; the extra PAYER_CAN column is read on the
                    // next line, since rsToDto never sets AccNo.
                    mvCartInvPayDto = rsToDto(dr);
                    // Reads the PAYER_CAN column that only SQL_FETCH_ALL_CARTS_BEFORE_RUN_DT
                    // selects; this is the only place in the class that fills AccNo.
                    mvCartInvPayDto.AccNo = _daoImpl.getIntValue(dr, "PAYER_CAN");
                    mvCartInvPays.Add(mvCartInvPayDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartInvPayDaoSql.fetchAllCartsBeforeRunDt():" + e);
				// Wraps the error in DaoException, keeping the original as the inner exception.
				throw new DaoException("Exception in MvCartInvPayDaoSql.fetchAllCartsBeforeRunDt():" + e.Message, e);
            }
            finally
            {
                // Dispose Command object
                if (cmd != null)
                    cmd.Dispose();
                // Dispose DataReader object
                if (dr != null)
                    dr.Close();
                // Close database connection
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvCartInvPayDaoSql.fetchAllCartsBeforeRunDt()");
            return mvCartInvPays;

        }
        #endregion


        #region getAddedOrSavedCartCountGivenUserId
		/// <summary>
		/// Returns the number of pay rows in cartId when that cart belongs to userId and is in
		/// status 'O' or 'S', and 0 in any other case.
		/// </summary>
		public int getAddedOrSavedCartCountGivenUserId(String userId, int cartId)
        {
           logger.debug("Entering MvCartInvPayDaoSql().getAddedOrSavedCartCountGivenUserId()");
            int cartcount = 0;
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader reader = null;
            try
            {
                // count indexes the two parameter slots and is not the result; the result is held
                // in cartcount.
                int count = 0;
                connection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_GET_COUNT_FOR_ADDED_N_SAVED_CART_BY_USER);
                // Two slots, filled USER_ID then CART_ID, matching the two placeholders in
                // SQL_GET_COUNT_FOR_ADDED_N_SAVED_CART_BY_USER.
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 2);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[count++], "USER_ID", userId);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[count++], "CART_ID", cartId);
                    
                // Add parameter to the command
                _daoImpl.AddRange(dbCommand, dbDataParameters);

                //Execute the command and use the DataReader to display the data.
                reader = dbCommand.ExecuteReader();

                // Extract data from DataReader
                if (reader.Read())
                {
                   
                    // COUNT(*) returns one row even when nothing matches, so Read succeeds and
                    // yields 0 in that case; a cart with three pay rows yields 3. Convert.ToInt32
                    // accepts whatever numeric type the provider returns, and DBNull is mapped to
                    // 0.
                    cartcount = reader[0] == DBNull.Value ? 0 : Convert.ToInt32(reader[0]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCartInvPayDaoSql().getAddedOrSavedCartCountGivenUserId():" + e);
				throw new Exception("Exception in MvCartInvPayDaoSql().getAddedOrSavedCartCountGivenUserId():" + e.Message, e);
            }
            finally
            {
                // Dispose Command object
                if (dbCommand != null)
                    dbCommand.Dispose();
                // Dispose DataReader object
                if (reader != null)
                    reader.Close();
                // Close database connection
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvCartInvPayDaoSql().getAddedOrSavedCartCountGivenUserId()");
            // Stays 0 when the reader returns no row; a database error never reaches this line
            // because it is rethrown above.
            return cartcount;

        }
        #endregion
    }
}
