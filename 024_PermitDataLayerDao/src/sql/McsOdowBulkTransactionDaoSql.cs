/*
 * Stores, deletes and reads rows of coo.MCS_ODOW_BULK_TRANSACTION. Each row pairs a six-column
 * source key (SOURCE_ACCOUNT_NBR through SOURCE_SUP_NBR) with a six-column destination key
 * (ACCOUNT_NBR through SUP_NBR), plus audit columns. The insert binds its 18 values through
 * setStatement. Delete and the lookups bind six key values to named placeholders, then either map
 * rows with rsToDto or fill a DataSet from a join against the permit tables. Each data-access
 * method gets its own connection from the inherited getDatabaseConnection and closes it in
 * finally. On failure it logs the inputs and rethrows DaoException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    public class McsOdowBulkTransactionDaoSql : BasicDaoSql, McsOdowBulkTransactionDao
    {
        static AppLogger logger = new AppLogger(typeof(McsOdowBulkTransactionDaoSql));

        /// <summary>
        /// The 18 columns and 18 @ placeholders line up one to one, and the placeholder names are
        /// exactly those setStatement binds. Adding a column therefore means a new placeholder
        /// here, a new PopulateDBParameter call there, and a larger array size than 18.
        /// </summary>
        private string SQL_INSERT_MCS_ODOW_BULK_TRANSACTION =  @"INSERT INTO coo.MCS_ODOW_BULK_TRANSACTION 
                                                                      ([SOURCE_ACCOUNT_NBR],
                                                                      [SOURCE_PERMIT_CD],
                                                                      [SOURCE_PERMIT_CCYY],
                                                                      [SOURCE_PERMIT_MM],
                                                                      [SOURCE_SUP_SEQ_NBR],
                                                                      [SOURCE_SUP_NBR],
                                                                      [ACCOUNT_NBR],
                                                                      [PERMIT_CD],
                                                                      [PERMIT_CCYY],
                                                                      [PERMIT_MM],
                                                                      [SUP_SEQ_NBR],
                                                                      [SUP_NBR],
                                                                      [WORKSTATION_ID],
                                                                      [CREATE_TS],
                                                                      [CREATE_USERID],
                                                                      [LAST_UPD_TS],
                                                                      [LAST_UPD_USERID],
                                                                      [OFFICE_ID])
                                                                      VALUES
									  (@SOURCE_ACCOUNT_NBR,
                                                                      @SOURCE_PERMIT_CD,
                                                                      @SOURCE_PERMIT_CCYY,
                                                                      @SOURCE_PERMIT_MM,
                                                                      @SOURCE_SUP_SEQ_NBR,
                                                                      @SOURCE_SUP_NBR,
                                                                      @ACCOUNT_NBR,
                                                                      @PERMIT_CD,
                                                                      @PERMIT_CCYY,
                                                                      @PERMIT_MM,
                                                                      @SUP_SEQ_NBR,
                                                                      @SUP_NBR,
                                                                      @WORKSTATION_ID,
                                                                      @CREATE_TS,
                                                                      @CREATE_USERID,
                                                                      @LAST_UPD_TS,
                                                                      @LAST_UPD_USERID,
                                                                      @OFFICE_ID)";

        /// <summary>
        /// Matches all six source columns. One source key can have several rows, which is why
        /// getMcsOdowBulkTransactionDtoBySource returns a list.
        /// </summary>
        private static string SQL_FETCH_FOR_BULK_TRANSACTIONS_BY_SOURCE = @"SELECT * FROM coo.MCS_ODOW_BULK_TRANSACTION 
                                                                           WHERE SOURCE_ACCOUNT_NBR=@SOURCE_ACCOUNT_NBR
								                                                                    AND SOURCE_PERMIT_CD=@SOURCE_PERMIT_CD
								                                                                    AND SOURCE_PERMIT_CCYY=@SOURCE_PERMIT_CCYY
								                                                                    AND SOURCE_PERMIT_MM=@SOURCE_PERMIT_MM
								                                                                    AND SOURCE_SUP_SEQ_NBR=@SOURCE_SUP_SEQ_NBR
								                                                                    AND SOURCE_SUP_NBR=@SOURCE_SUP_NBR";

        /// <summary>
        /// Matches all six destination columns. getMcsOdowBulkTransactionDtoByDestination maps only
        /// the first row this returns.
        /// </summary>
        private static string SQL_FETCH_FOR_BULK_TRANSACTIONS_BY_DESTINATION = @"SELECT * FROM coo.MCS_ODOW_BULK_TRANSACTION 
                                                                           WHERE ACCOUNT_NBR=@ACCOUNT_NBR
								                                                                    AND PERMIT_CD=@PERMIT_CD
								                                                                    AND PERMIT_CCYY=@PERMIT_CCYY
								                                                                    AND PERMIT_MM=@PERMIT_MM
								                                                                    AND SUP_SEQ_NBR=@SUP_SEQ_NBR
								                                                                    AND SUP_NBR=@SUP_NBR";

        /// <summary>
        /// The inner join to coo.MCS_PERMIT_ODOW_SUP keeps only bulk rows whose destination key has
        /// a row there; the bulk row's SUP_SEQ_NBR is matched to SEQ_NBR. PERMIT_ISSUE_TS comes
        /// from coo.MCS_PERMIT_ODOW when that value is not NULL. Otherwise it comes from the
        /// history row with the greatest PERMIT_TS for the same six-part key. Example: with no ODOW
        /// row and history rows at PERMIT_TS 09:00 and 10:00, the 10:00 row's PERMIT_ISSUE_TS is
        /// returned; with neither, it is NULL.
        /// </summary>
        private static string SQL_FETCH_BULK_TRANSACTIONS_BY_SOURCE = @"select SUP.ACCOUNT_NBR,sup.PERMIT_CD,
		                                                                        SUP.PERMIT_CCYY,sup.PERMIT_MM,SUP.SEQ_NBR,sup.SUP_NBR,
		                                                                        SUP.APPLICATION_NBR,sup.PERMIT_NBR,
		                                                                        SUP.SUP_STAT_IND,sup.LAST_UPD_USERID,
		                                                                        CASE
			                                                                        WHEN ODOW.PERMIT_ISSUE_TS IS NULL THEN
			                                                                        (
				                                                                        HIST.PERMIT_ISSUE_TS
			                                                                        )
			                                                                        ELSE ODOW.PERMIT_ISSUE_TS
		                                                                        END AS PERMIT_ISSUE_TS
		                                                                        from coo.MCS_ODOW_BULK_TRANSACTION bulksup
			                                                                        inner join coo.MCS_PERMIT_ODOW_SUP sup on
					                                                                        bulksup.ACCOUNT_NBR = SUP.ACCOUNT_NBR
					                                                                        AND bulksup.PERMIT_CD = SUP.PERMIT_CD
					                                                                        AND bulksup.PERMIT_CCYY = SUP.PERMIT_CCYY
					                                                                        AND bulksup.PERMIT_MM = SUP.PERMIT_MM
					                                                                        AND bulksup.SUP_SEQ_NBR = SUP.SEQ_NBR
					                                                                        AND bulksup.SUP_NBR = SUP.SUP_NBR
			                                                                        LEFT JOIN  coo.MCS_PERMIT_ODOW ODOW ON
				                                                                        SUP.ACCOUNT_NBR = ODOW.ACCOUNT_NBR
				                                                                        AND SUP.PERMIT_CD = ODOW.PERMIT_CD
				                                                                        AND SUP.PERMIT_CCYY = ODOW.PERMIT_CCYY
				                                                                        AND SUP.PERMIT_MM = ODOW.PERMIT_MM
				                                                                        AND SUP.SEQ_NBR = ODOW.SEQ_NBR
				                                                                        AND SUP.SUP_NBR = ODOW.SUP_NBR
		                                                                           LEFT JOIN  coo.MCS_PERMIT_ODOW_HIST HIST ON
				                                                                        HIST.ACCOUNT_NBR=SUP.ACCOUNT_NBR
				                                                                        AND HIST.PERMIT_CD=SUP.PERMIT_CD
				                                                                        AND HIST.PERMIT_CCYY=SUP.PERMIT_CCYY 
				                                                                        AND HIST.PERMIT_MM = SUP.PERMIT_MM 
				                                                                        AND HIST.SEQ_NBR=SUP.SEQ_NBR
				                                                                        AND HIST.SUP_NBR=SUP.SUP_NBR
				                                                                        AND HIST.PERMIT_TS=(SELECT MAX(HIST1.PERMIT_TS) 
										                                                                           FROM  coo.MCS_PERMIT_ODOW_HIST HIST1
																			                                                                        WHERE HIST1.ACCOUNT_NBR=SUP.ACCOUNT_NBR 
																			                                                                        AND HIST1.PERMIT_CD = SUP.PERMIT_CD
																			                                                                        AND HIST1.PERMIT_CCYY = SUP.PERMIT_CCYY
																			                                                                        AND HIST1.PERMIT_MM = SUP.PERMIT_MM
																			                                                                        AND HIST1.SEQ_NBR = SUP.SEQ_NBR        
																			                                                                        AND HIST1.SUP_NBR = SUP.SUP_NBR)
			                                                                        WHERE SOURCE_ACCOUNT_NBR = @SOURCE_ACCOUNT_NBR
			                                                                        AND SOURCE_PERMIT_CD = @SOURCE_PERMIT_CD
			                                                                        AND SOURCE_PERMIT_CCYY = @SOURCE_PERMIT_CCYY
			                                                                        AND SOURCE_PERMIT_MM = @SOURCE_PERMIT_MM
			                                                                        AND SOURCE_SUP_SEQ_NBR= @SOURCE_SUP_SEQ_NBR
			                                                                        AND SOURCE_SUP_NBR = @SOURCE_SUP_NBR";

        /// <summary>
        /// Removes every bulk row recorded for one source key, however many destinations it has.
        /// </summary>
        private string SQL_DELETE_MCS_ODOW_BULK_TRANSACTION = @"DELETE FROM coo.MCS_ODOW_BULK_TRANSACTION
								WHERE SOURCE_ACCOUNT_NBR = @SOURCE_ACCOUNT_NBR
                                                  AND SOURCE_PERMIT_CD = @SOURCE_PERMIT_CD
                                                  AND SOURCE_PERMIT_CCYY = @SOURCE_PERMIT_CCYY
                                                  AND SOURCE_PERMIT_MM = @SOURCE_PERMIT_MM
                                                  AND SOURCE_SUP_SEQ_NBR = @SOURCE_SUP_SEQ_NBR
                                                  AND SOURCE_SUP_NBR = @SOURCE_SUP_NBR";

        /// <summary>
        /// Inserts one row built from the DTO. setStatement is called with a null methodName, the
        /// only value for which it attaches the parameters to the command.
        /// </summary>
        public void insertMcsOdowBulkTransaction(McsOdowBulkTransactionDto mcsOdowBulkTransactionDto)
        {
            logger.debug("Entering McsOdowBulkTransactionDaoSql.insertMcsOdowBulkTransaction()");
            DbConnection connection = null;
            DbCommand cStmt = null;
            try
            {
                connection = getDatabaseConnection();
                // The command is created first because setStatement builds its parameters from
                // this command.
                cStmt = CreateDBCommand(connection, SQL_INSERT_MCS_ODOW_BULK_TRANSACTION);
                setStatement(null, cStmt, mcsOdowBulkTransactionDto);
                cStmt.ExecuteNonQuery();

            }
            catch (Exception exception)
            {
                // Before rethrowing, the DTO's values are written to the fatal log through
                // StringUtil.InvokeMethods, so a failed insert records what was being stored.
                logger.fatal("Excepton McsOdowBulkTransactionDaoSql.insertMcsOdowBulkTransaction()-Data[" + StringUtil.InvokeMethods(mcsOdowBulkTransactionDto) + "] Exception :" + exception.Message, exception);
                throw new DaoException("Exception : McsOdowBulkTransactionDaoSql.insertMcsOdowBulkTransaction() : " + exception.Message, exception);
            }
            finally
            {
                // These run after success and after an exception alike. The null checks cover a
                // failure inside getDatabaseConnection or CreateDBCommand, which would leave these
                // variables unset.
                if (cStmt != null) cStmt.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsOdowBulkTransactionDaoSql.insertMcsOdowBulkTransaction()");
        }

        /// <summary>
        /// Callers pass the key in this signature's order (seqNbr, then supNbr, then permitMm),
        /// which differs from the table's column order. Each value is paired with its column by the
        /// name given to PopulateDBParameter below.
        /// </summary>
        public void deleteMcsOdowBulkTransactionDto(int accountNumber, string permitCd, short permitCcyy, int seqNbr,short supNbr, short permitMm)
        {
            logger.debug("Entering McsOdowBulkTransactionDaoSql.deleteMcsOdowBulkTransactionDto()");
            DbConnection connection = null;
            DbCommand cStmt = null;
            // Must equal the number of PopulateDBParameter calls below. The post-incremented index
            // i walks the array from 0 to 5.
            int numberOfParameters = 6;
            int i = 0;
            try
            {
                connection = getDatabaseConnection();
                cStmt = CreateDBCommand(connection, SQL_DELETE_MCS_ODOW_BULK_TRANSACTION);
                DbParameter[] parameters = CreateDBParameter(cStmt, numberOfParameters);
                PopulateDBParameter(parameters[i++], "SOURCE_ACCOUNT_NBR", accountNumber);
                PopulateDBParameter(parameters[i++], "SOURCE_PERMIT_CD", permitCd);
                PopulateDBParameter(parameters[i++], "SOURCE_PERMIT_CCYY", permitCcyy);
                PopulateDBParameter(parameters[i++], "SOURCE_PERMIT_MM", permitMm);
                PopulateDBParameter(parameters[i++], "SOURCE_SUP_SEQ_NBR", seqNbr);
                PopulateDBParameter(parameters[i++], "SOURCE_SUP_NBR", supNbr);
                // The parameters are attached only after all six are filled, just before
                // execution.
                cStmt.Parameters.AddRange(parameters);
                // The affected-row count is ignored, so deleting a source key that has no rows
                // finishes without error.
                cStmt.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                // The inputs are gathered by name only to put them into the fatal log message, so
                // the failing key can be traced.
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                dictionary.Add("accountNumber", accountNumber);
                dictionary.Add("permitCd", permitCd);
                dictionary.Add("permitCcyy", permitCcyy);
                dictionary.Add("permitMm", permitMm);
                dictionary.Add("seqNbr", seqNbr);
                dictionary.Add("supNbr", supNbr);

                logger.fatal("Excepton McsOdowBulkTransactionDaoSql.Data[" + StringUtil.GiveStringOfParas(dictionary) + "]:" + exception.Message, exception);
                // Callers see only DaoException, with the provider's exception kept as the inner
                // exception.
                throw new DaoException("Exception : McsOdowBulkTransactionDaoSql.deleteMcsOdowBulkTransactionDto() : " + exception.Message, exception);
            }
            finally
            {
                if (cStmt != null) cStmt.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsOdowBulkTransactionDaoSql.deleteMcsOdowBulkTransactionDto()");
        }

        /// <summary>
        /// Returns every bulk row for the source key as DTOs, or an empty list when none match; it
        /// never returns null. The year is taken as an int here, while the delete takes a short,
        /// and srcSeqNo precedes srcPermitMm and srcSupNo in the signature.
        /// </summary>
        public List<McsOdowBulkTransactionDto> getMcsOdowBulkTransactionDtoBySource(int srcAccountNo, string srcPermitCode, int srcYear, int srcSeqNo,short srcPermitMm, short srcSupNo)
        {
            logger.debug("Entering McsOdowBulkTransactionDaoSql.getMcsOdowBulkTransactionDtoBySource()");
            DbConnection connection = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;
            // Created before the try so that a query matching nothing still returns an empty list.
            List<McsOdowBulkTransactionDto> tasks = new List<McsOdowBulkTransactionDto>();
            try
            {
                int numberOfParameters = 6;
                int i = 0;
                connection = getDatabaseConnection();
                cStmt = CreateDBCommand(connection, SQL_FETCH_FOR_BULK_TRANSACTIONS_BY_SOURCE);
                DbParameter[] parameters = CreateDBParameter(cStmt, numberOfParameters);
                PopulateDBParameter(parameters[i++], "SOURCE_ACCOUNT_NBR", srcAccountNo);
                PopulateDBParameter(parameters[i++], "SOURCE_PERMIT_CD", srcPermitCode);
                PopulateDBParameter(parameters[i++], "SOURCE_PERMIT_CCYY", srcYear);
                PopulateDBParameter(parameters[i++], "SOURCE_PERMIT_MM", srcPermitMm);
                PopulateDBParameter(parameters[i++], "SOURCE_SUP_SEQ_NBR", srcSeqNo);
                PopulateDBParameter(parameters[i++], "SOURCE_SUP_NBR", srcSupNo);
                cStmt.Parameters.AddRange(parameters);
                // The statement selects every column, so rsToDto finds all 18 columns it reads by
                // name.
                rs = cStmt.ExecuteReader();
                while (rs.Read())
                {
                    // Rows are added in the order the database returns them; the query has no
                    // ORDER BY.
                    tasks.Add(rsToDto(rs));
                }
            }
            catch (Exception exception)
            {

                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                dictionary.Add("accountNo", srcAccountNo);
                dictionary.Add("permitcode", srcPermitCode);
                dictionary.Add("permitccyy", srcYear);
                dictionary.Add("sequenceno", srcSeqNo);
                dictionary.Add("permitmm", srcPermitMm);
                dictionary.Add("supplementno", srcSupNo);
                logger.fatal("Exception McsOdowBulkTransactionDaoSql.getMcsOdowBulkTransactionDtoBySource()-Data[" + StringUtil.GiveStringOfParas(dictionary) + "]" + exception.Message, exception);
                throw new DaoException("Exception : McsOdowBulkTransactionDaoSql.getMcsOdowBulkTransactionDtoBySource() : " + exception.Message, exception);
            }
            finally
            {
                if (cStmt != null) cStmt.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsOdowBulkTransactionDaoSql.getMcsOdowBulkTransactionDtoBySource()");
            return tasks;
        }
        /// <summary>
        /// Returns the row for one destination key, or null when no row matches. Only the first
        /// matching row is mapped, and any further ones are ignored.
        /// </summary>
        public McsOdowBulkTransactionDto getMcsOdowBulkTransactionDtoByDestination(int accountNo, string permitCode, int year, int seqNo,short permitMm, short supNo)
        {
            logger.debug("Entering McsOdowBulkTransactionDaoSql.getMcsOdowBulkTransactionDtoByDestination()");
            DbConnection connection = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;
            // Stays null unless the reader yields a row, which is how the caller detects "not
            // found".
            McsOdowBulkTransactionDto tasks = null;
            try
            {
                int numberOfParameters = 6;
                int i = 0;
                connection = getDatabaseConnection();
                cStmt = CreateDBCommand(connection, SQL_FETCH_FOR_BULK_TRANSACTIONS_BY_DESTINATION);
                DbParameter[] parameters = CreateDBParameter(cStmt, numberOfParameters);
                PopulateDBParameter(parameters[i++], "ACCOUNT_NBR", accountNo);
                PopulateDBParameter(parameters[i++], "PERMIT_CD", permitCode);
                PopulateDBParameter(parameters[i++], "PERMIT_CCYY", year);
                PopulateDBParameter(parameters[i++], "PERMIT_MM", permitMm);
                PopulateDBParameter(parameters[i++], "SUP_SEQ_NBR", seqNo);
                PopulateDBParameter(parameters[i++], "SUP_NBR", supNo);
                cStmt.Parameters.AddRange(parameters);
                rs = cStmt.ExecuteReader();
                if (rs.Read())
                {
                   // An if rather than a while, so at most one row becomes a DTO.
                   tasks= rsToDto(rs);
                }
            }
            catch (Exception exception)
            {

                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                dictionary.Add("accountNo", accountNo);
                dictionary.Add("permitcode", permitCode);
                dictionary.Add("permitccyy", year);
                dictionary.Add("sequenceno", seqNo);
                dictionary.Add("permitmm", permitMm);
                dictionary.Add("supplementno", supNo);
                logger.fatal("Excepton McsOdowBulkTransactionDaoSql.getMcsOdowBulkTransactionDtoByDestination()-Data[" + StringUtil.GiveStringOfParas(dictionary) + "]" + exception.Message, exception);
                throw new DaoException("Exception : McsOdowBulkTransactionDaoSql.getMcsOdowBulkTransactionDtoByDestination() : " + exception.Message, exception);
            }
            finally
            {
                if (cStmt != null) cStmt.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsOdowBulkTransactionDaoSql.getMcsOdowBulkTransactionDtoByDestination()");
            return tasks;
        }
        /// <summary>
        /// Runs the join query instead of the plain table select. It returns a DataSet with the SUP
        /// columns listed in that query and the derived PERMIT_ISSUE_TS, rather than bulk-table
        /// DTOs. The six source values are bound just as in the by-source list method.
        /// </summary>
        public DataSet getBulkTransactionBySource(int srcAccountNo, string srcPermitCode, int srcYear, int srcSeqNo,short srcPermitMm, short srcSupNo)
        {
            logger.debug("Entering McsOdowBulkTransactionDaoSql.getMcsOdowBulkTransactionDtoBySource()");
            DbConnection connection = null;
            DbCommand cStmt = null;
            // A new DataSet is returned even when no rows match; it then holds a table with no
            // rows.
            DataSet tasks = new DataSet();
            try
            {
                int numberOfParameters = 6;
                int i = 0;
                connection = getDatabaseConnection();
                cStmt = CreateDBCommand(connection, SQL_FETCH_BULK_TRANSACTIONS_BY_SOURCE);
                // The adapter comes from the provider factory named by getProviderName, so it
                // belongs to the same provider as the connection. It receives the fully
                // parameterised command as its SelectCommand below.
                DbDataAdapter da = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                DbParameter[] parameters = CreateDBParameter(cStmt, numberOfParameters);
                PopulateDBParameter(parameters[i++], "SOURCE_ACCOUNT_NBR", srcAccountNo);
                PopulateDBParameter(parameters[i++], "SOURCE_PERMIT_CD", srcPermitCode);
                PopulateDBParameter(parameters[i++], "SOURCE_PERMIT_CCYY", srcYear);
                PopulateDBParameter(parameters[i++], "SOURCE_PERMIT_MM", srcPermitMm);
                PopulateDBParameter(parameters[i++], "SOURCE_SUP_SEQ_NBR", srcSeqNo);
                PopulateDBParameter(parameters[i++], "SOURCE_SUP_NBR", srcSupNo);
                cStmt.Parameters.AddRange(parameters);

                da.SelectCommand = cStmt;
                // Fill runs the query and loads the rows. Under ADO.NET rules it opens a closed
                // connection itself and closes it again afterwards; an already open connection is
                // left open for the finally block to close.
                da.Fill(tasks);
            }
            catch (Exception exception)
            {

                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                dictionary.Add("accountNo", srcAccountNo);
                dictionary.Add("permitcode", srcPermitCode);
                dictionary.Add("permitccyy", srcYear);
                dictionary.Add("sequenceno", srcSeqNo);
                dictionary.Add("permitmm", srcPermitMm);
                dictionary.Add("supplementno", srcSupNo);
                logger.fatal("Exception McsOdowBulkTransactionDaoSql.getMcsOdowBulkTransactionDtoBySource()-Data[" + StringUtil.GiveStringOfParas(dictionary) + "]" + exception.Message, exception);
                throw new DaoException("Exception : McsOdowBulkTransactionDaoSql.getMcsOdowBulkTransactionDtoBySource() : " + exception.Message, exception);
            }
            finally
            {
                if (cStmt != null) cStmt.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsOdowBulkTransactionDaoSql.getMcsOdowBulkTransactionDtoBySource()");
            return tasks;
        }
        /// <summary>
        /// Creates 18 parameters for SQL_INSERT_MCS_ODOW_BULK_TRANSACTION on the given command.
        /// They are filled and attached only when methodName is null; any other value leaves the
        /// command with no parameters added. The fixed indexes 0 to 17 follow the INSERT column
        /// order, and each name matches its @ placeholder.
        /// </summary>
        public void setStatement(string methodName, DbCommand cStmt, McsOdowBulkTransactionDto mcsOdowBulkTransactionDto)
        {
            DbParameter[] parameters = CreateDBParameter(cStmt, 18);
            if (methodName == null)
            {
                PopulateDBParameter(parameters[0], "SOURCE_ACCOUNT_NBR", mcsOdowBulkTransactionDto.SourceAccountNbr);
                PopulateDBParameter(parameters[1], "SOURCE_PERMIT_CD", mcsOdowBulkTransactionDto.SourcePermitCode);
                PopulateDBParameter(parameters[2], "SOURCE_PERMIT_CCYY", mcsOdowBulkTransactionDto.SourcePermitYear);
                PopulateDBParameter(parameters[3], "SOURCE_PERMIT_MM", mcsOdowBulkTransactionDto.SourcePermitMonth);
                PopulateDBParameter(parameters[4], "SOURCE_SUP_SEQ_NBR", mcsOdowBulkTransactionDto.SourceSupSeqNbr);
                PopulateDBParameter(parameters[5], "SOURCE_SUP_NBR", mcsOdowBulkTransactionDto.SourceSupNbr);
                PopulateDBParameter(parameters[6], "ACCOUNT_NBR", mcsOdowBulkTransactionDto.AccountNbr);
                PopulateDBParameter(parameters[7], "PERMIT_CD", mcsOdowBulkTransactionDto.PermitCode);
                PopulateDBParameter(parameters[8], "PERMIT_CCYY", mcsOdowBulkTransactionDto.PermitYear);
                PopulateDBParameter(parameters[9], "PERMIT_MM", mcsOdowBulkTransactionDto.PermitMonth);
                PopulateDBParameter(parameters[10], "SUP_SEQ_NBR", mcsOdowBulkTransactionDto.SupSeqNbr);
                PopulateDBParameter(parameters[11], "SUP_NBR", mcsOdowBulkTransactionDto.SupNbr);
                PopulateDBParameter(parameters[12], "WORKSTATION_ID", mcsOdowBulkTransactionDto.WorkStationId);
                PopulateDBParameter(parameters[13], "CREATE_TS", mcsOdowBulkTransactionDto.CreateTS);
                PopulateDBParameter(parameters[14], "CREATE_USERID", mcsOdowBulkTransactionDto.CreateUserId);
                PopulateDBParameter(parameters[15], "LAST_UPD_TS", mcsOdowBulkTransactionDto.LastUpdTs);
                PopulateDBParameter(parameters[16], "LAST_UPD_USERID", mcsOdowBulkTransactionDto.LastUpdUserId);
                PopulateDBParameter(parameters[17], "OFFICE_ID", mcsOdowBulkTransactionDto.OfficeId);
                // AddRange attaches all 18 at once. The command then carries exactly the
                // parameters the INSERT text expects.
                cStmt.Parameters.AddRange(parameters);
            }
        }

        /// <summary>
        /// Maps the reader's current row to a DTO by column name. It returns null only when the
        /// reader itself is null. The getIntValue, getShortValue, getStringValue and
        /// getDateTimeValue helpers are inherited and not defined in this class. Both SELECT *
        /// queries supply all 18 columns read here.
        /// </summary>
        private McsOdowBulkTransactionDto rsToDto(DbDataReader rs)
        {
            McsOdowBulkTransactionDto subpermit = null;
            if (rs != null)
            {
                subpermit = new McsOdowBulkTransactionDto();
                subpermit.SourceAccountNbr = getIntValue(rs, "SOURCE_ACCOUNT_NBR");
                subpermit.SourcePermitCode = getStringValue(rs, "SOURCE_PERMIT_CD");
                subpermit.SourcePermitYear = getShortValue(rs, "SOURCE_PERMIT_CCYY");
                subpermit.SourcePermitMonth = getShortValue(rs, "SOURCE_PERMIT_MM");
                subpermit.SourceSupSeqNbr = getIntValue(rs, "SOURCE_SUP_SEQ_NBR");
                // SOURCE_SUP_NBR is read as an int and narrowed with a cast to short, unlike year
                // and month, which use getShortValue. SUP_NBR below is handled the same way.
                subpermit.SourceSupNbr = (short)getIntValue(rs, "SOURCE_SUP_NBR");
                subpermit.AccountNbr = getIntValue(rs, "ACCOUNT_NBR");
                subpermit.PermitCode = getStringValue(rs, "PERMIT_CD");
                subpermit.PermitYear = getShortValue(rs, "PERMIT_CCYY");
                subpermit.PermitMonth = getShortValue(rs, "PERMIT_MM");
                subpermit.SupSeqNbr = getIntValue(rs, "SUP_SEQ_NBR");
                subpermit.SupNbr = (short)getIntValue(rs, "SUP_NBR");
                subpermit.WorkStationId = getStringValue(rs, "WORKSTATION_ID");
                subpermit.CreateTS = getDateTimeValue(rs, "CREATE_TS");
                subpermit.CreateUserId = getStringValue(rs, "CREATE_USERID");
                subpermit.LastUpdTs = getDateTimeValue(rs, "LAST_UPD_TS");
                subpermit.LastUpdUserId = getStringValue(rs, "LAST_UPD_USERID");
                subpermit.OfficeId = getStringValue(rs, "OFFICE_ID");
            }
            return subpermit;
        }

    }
}
