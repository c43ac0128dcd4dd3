/*
 * Reads and writes rows of the MCS_IR_WEB_PROCESS table through the IDao helper given at
 * construction, which supplies connections, commands, parameters, column readers and paging. Each
 * method that runs SQL opens its own connection, binds values to the @ placeholders of a prepared
 * SQL string, executes it and closes the connection in a finally block. Each catch logs the inputs
 * at fatal level and throws a new System.Exception. Inserts take UID1 from a database sequence
 * through getUid before setstatement binds the row, single-row fetches map reader rows to
 * McsIrWebProcessDto through rsToDto, and the two search methods assemble filters and hand the SQL
 * to the paging helpers.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Data access for the web processing table, built on BasicDao, from which it uses _daoImpl,
    /// logger, _isInitialized and SCHEMA_TRANS. Every method except rsToDto, safeSortExpression and
    /// setstatement goes to the database. The fetch, update and delete methods pick rows by some
    /// mix of account, fleet, expiry, supplement, tax-return fields or UID1. The shown SQL works
    /// only on this one table in the SCHEMA_TRANS schema.
    /// </summary>
    public class WebProcessingDaoSql : BasicDao, WebProcessingDao
	{
        /// <summary>
        /// Stores the IDao implementation that every database call in this class goes through,
        /// creates the logger bound to this type, and then marks the instance as initialized. After
        /// this constructor the object is ready for any public method.
        /// </summary>
        public WebProcessingDaoSql(IDao daoImpl)
        {


            _daoImpl = daoImpl;

            // The logger must exist before any method runs, because each method's first statement
            // is a logger.debug call and each catch block calls logger.fatal.
            logger = new AppLogger(typeof(WebProcessingDaoSql)); _isInitialized = true;

        }

        /// <summary>
        /// Assigns neither _daoImpl nor logger. Every method that touches the database or logs
        /// relies on those two fields, so an instance built this way needs them set by some other
        /// means before use.
        /// </summary>
        public WebProcessingDaoSql()
        { }

		/// <summary>
		/// Column list and VALUES list both hold 24 entries in the same order, and each @ name
		/// matches one of the 24 parameters that setstatement creates. A column added here needs a
		/// matching parameter in setstatement, and the array size there must grow with it.
		/// SCHEMA_TRANS is read once, when the static field is initialized.
		/// </summary>
		private static string SQL_INS_WEB = "INSERT INTO " + SCHEMA_TRANS +".MCS_IR_WEB_PROCESS           (ACCOUNT_NBR,                                      AMENDMENT_NBR,                                    APP_TYPE_IND,                                     CREATE_TS,                                        FL_EXP_CCYY,                                      FL_EXP_MM,                                        FL_NBR,                                           FUEL_TYPE,                                        IMAGEFILE,                                        LAST_UPD_TS,                                      LAST_UPD_USERID,                                  MCS_COMMENT,                                      RETURN_QTR,                                       RETURN_YEAR,                                      STATUS_IND,                                       SUBMITTED_DT,                                     SUP_NBR,                                          SUP_TYPE_IND,                                     UID1,                                             WEB_USERID, OFFICE_ID, PRIORITY_IND,WORKSTATION_ID,SRVC_LOCATION)" +
                                        "                                VALUES                                                  ( @ACCOUNT_NBR,                                @AMENDMENT_NBR,                              @APP_TYPE_IND,                               @CREATE_TS,                                  @FL_EXP_CCYY,                                @FL_EXP_MM,                                  @FL_NBR,                                     @FUEL_TYPE,                                  @IMAGEFILE,                                  @LAST_UPD_TS,                                @LAST_UPD_USERID,                            @MCS_COMMENT,                                @RETURN_QTR,                                 @RETURN_YEAR,                                @STATUS_IND,                                 @SUBMITTED_DT,                               @SUP_NBR,                                    @SUP_TYPE_IND,                               @UID1,                                       @WEB_USERID, @OFFICE_ID, @PRIORITY_IND, @WORKSTATION_ID,@SRVC_LOCATION)                               ";

		/// <summary>inserts data into the table MCS_IR_WEB_PROCESS</summary>
		/// <param name="webProcessingDto">contains information to be inserted in to the web processing talbe</param>
		
		public void insert( McsIrWebProcessDto webProcessingDto)
		{
			logger.debug("Entering WebProcessingDaoSql.insert()");

			IDbConnection conn = null;
			IDbCommand insStmt = null;
			IDataReader rs = null;
			try
			{
			// The sequence value is fetched on its own connection before the insert connection
			// opens. If the INSERT later fails, that UID1 value is already used up and is not
			// returned to the sequence.
			int uId = getUid();
				conn = _daoImpl.getDatabaseConnection();
				insStmt = _daoImpl.CreateIDbCommand(conn, SQL_INS_WEB);
                
            // UID1 is bound from the DTO inside setstatement, so the new id must be stored on the
            // DTO before the statement is bound. The caller's DTO therefore carries the generated
            // UID1 after insert returns, even when the insert itself then throws.
            webProcessingDto.setUId(uId);
				// Passing null as methodName selects the branch of setstatement that creates and
				// adds all 24 insert parameters. A non-null name binds nothing.
				setstatement(null,insStmt, webProcessingDto);
				// The affected-row count is not checked, so a successful call gives no value to
				// the caller. Failure shows only as an exception.
				insStmt.ExecuteNonQuery();
			}
			catch (Exception exp)
			{
				// InvokeMethods turns the DTO's getters into text so that the fatal log shows the
				// row that failed to insert.
				logger.fatal("Exception in  WebProcessingDaoSql.insert() -Data[" +
                             SerializationUtil.InvokeMethods(webProcessingDto) +
                             "] Exception @ " + exp);
				// Unlike the other methods, this one folds the original exception into the message
				// text and does not pass it as an inner exception. Callers see only the text of
				// the cause.
				throw new System.Exception("Exception @ WebProcessingDaoSql.insert() @ " + exp);
			}
			finally
			{
				// The connection is closed on both the success path and the failure path. rs is
				// never assigned in this method, so the second check does nothing.
				if(conn !=  null) conn.Close();
				if (rs!=  null) rs.Close();
			}
			logger.debug("Exiting WebProcessingDaoSql.insert()");
			
		}

		/// <summary>
		/// Changes status, comment, image file, submit date, office and priority on rows that match
		/// account, fleet number, expiry year, supplement number and application type. Rows already
		/// marked 'DEL' are never touched. Expiry month is not part of the match, so every month
		/// for that expiry year is updated.
		/// </summary>
		private static string UPDATE_WEB_TBL = " UPDATE " + SCHEMA_TRANS +".MCS_IR_WEB_PROCESS  \r\n               SET \r\n                    STATUS_IND = @STATUS_IND_IN ,             \r\n                    MCS_COMMENT = @MCS_COMMENT_IN ,           \r\n                    IMAGEFILE = @IMAGEFILE_IN ,               \r\n                    SUBMITTED_DT = @SUBMITTED_DT_IN,\r\n                    OFFICE_ID = @OFFICE_ID,\r\n                    PRIORITY_IND = @PRIORITY_IND           \r\n               WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n                     AND FL_NBR = @FL_NBR_IN            \r\n                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  \r\n                     AND SUP_NBR = @SUP_NBR_IN\r\n                     AND APP_TYPE_IND = @APP_TYPE_IND_IN           \r\n                     AND STATUS_IND != 'DEL'";


		/// <summary>updates data in the table MCS_IR_WEB_PROCESS</summary>
		/// <param name="webProcessingDto">contains information to be updated in the web processing table</param>
		public int update(McsIrWebProcessDto webProcessingDto)
		{
			logger.debug("Entering in WebProcessingDaoSql.update()");

			IDbConnection conn = null;
			IDbCommand updStmt = null;
			int   retVal = 0;

			try
			{

				conn = _daoImpl.getDatabaseConnection();
				updStmt = _daoImpl.CreateIDbCommand(conn, UPDATE_WEB_TBL);
				// Eleven slots, one for each @ name in UPDATE_WEB_TBL. Adding a placeholder to the
				// SQL means raising this count and adding one more Populate line. Otherwise the
				// array index runs past the end, or a placeholder stays unbound.
				IDbDataParameter[] inParams = _daoImpl.CreateIDbDataParameter(updStmt, 11);
                int i = 0;

				// Each call writes the next slot, so the order here does not have to follow the
				// SQL text. The names used here without the @ prefix must match the placeholders
				// in the SQL.
				_daoImpl.PopulateIDbDataParameter(inParams[i], "ACCOUNT_NBR_IN", (webProcessingDto.getAccountNbr())); i++;
				_daoImpl.PopulateIDbDataParameter(inParams[i], "FL_NBR_IN", (webProcessingDto.getFltNbr())); i++;
				_daoImpl.PopulateIDbDataParameter(inParams[i], "FL_EXP_CCYY_IN", (webProcessingDto.getFltExpCcyy())); i++;
				_daoImpl.PopulateIDbDataParameter(inParams[i], "SUP_NBR_IN", (webProcessingDto.getSuppNbr())); i++;
				_daoImpl.PopulateIDbDataParameter(inParams[i], "STATUS_IND_IN", (webProcessingDto.getStatus())); i++;
				_daoImpl.PopulateIDbDataParameter(inParams[i], "MCS_COMMENT_IN", (webProcessingDto.getComment())); i++;
				_daoImpl.PopulateIDbDataParameter(inParams[i], "IMAGEFILE_IN", (webProcessingDto.getImageFile())); i++;
				// The submit date goes through Convert.ToDateTime before binding. This update
				// keeps the full time of day, while insert and updateByUID keep only the date
				// part.
				_daoImpl.PopulateIDbDataParameter(inParams[i], "SUBMITTED_DT_IN", Convert.ToDateTime(webProcessingDto.getSubmitDt())); i++;
				_daoImpl.PopulateIDbDataParameter(inParams[i], "APP_TYPE_IND_IN", (webProcessingDto.getApplicationType())); i++;
                _daoImpl.PopulateIDbDataParameter(inParams[i], "OFFICE_ID", (webProcessingDto.OfficeId)); i++;
                _daoImpl.PopulateIDbDataParameter(inParams[i], "PRIORITY_IND", (webProcessingDto.PriorityInd)); i++;
				_daoImpl.AddRange(updStmt, inParams);
			 // The return value is the number of rows matched by the WHERE clause, and 0 means no
			 // non-deleted row had that key.
			 retVal = updStmt.ExecuteNonQuery();
				// A zero count is only logged at info level, not raised as an error. Callers must
				// check the returned count to see whether anything changed.
				if(retVal == 0){
					logger.info("Web processing table updation fail @"+webProcessingDto);
				}
				// Removes the bound parameters from the command once it has run; the command
				// itself is not used again in this method.
				updStmt.Parameters.Clear();
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in WebProcessingDaoSql.update()-Data[" +
                             SerializationUtil.InvokeMethods(webProcessingDto) +
                             "] Exception @ " + exp);
				throw new System.Exception("Exception @ WebProcessingDaoSql.update()@ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null) conn.Close();
			}
			logger.debug("Ending of WebProcessingDaoSql.update()");
			// Returns the number of rows updated, which can be more than one when several rows
			// share the key fields.
			return retVal;
		}

		/// <summary>
		/// Removes only rows with status 'PEN' that match all five keys, expiry month included.
		/// Rows with any other status stay in place.
		/// </summary>
		private static string SQL_DEL_PENDING_RECORD_FOR_EXTERNAL_USR = " DELETE FROM " + SCHEMA_TRANS +".MCS_IR_WEB_PROCESS \r\n             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN     \r\n                 AND FL_NBR = @FL_NBR_IN             \r\n                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN   \r\n                 AND FL_EXP_MM = @FL_EXP_MM_IN       \r\n                 AND SUP_NBR = @SUP_NBR_IN           \r\n                 AND STATUS_IND = 'PEN'";

		/// <summary>deleting the pending record for external user</summary>
		/// <param name="accountNo">accountNbr is used to select a web record</param>
		/// <param name="fleetNo">fleetNbr is used to select a web record</param>
		/// <param name="fltExpCcYy">fleetExpYear is used to select a web record</param>
		/// <param name="fltExpMm">fleetExpMm is used to select a web record</param>
		/// <param name="suppNo">supNbr is used to select a web record</param>
		public void deleteRecordForExternalUser(int accountNo, short fleetNo, short fltExpCcYy,short fltExpMm, short suppNo)
		{
			logger.debug("Entering WebProcessingDaoSql.deleteRecordForExternalUser()");

			IDbConnection conn = null;
			IDbCommand delStmt = null;
			IDataReader rs = null;
			int   count = 0;

            // This dictionary is used only to write the input values into the fatal log. It plays
            // no part in the SQL.
            Dictionary<string, object> paramInfo = new Dictionary<string, object>();
            paramInfo.Add("accountNo", accountNo);
            paramInfo.Add("fleetNo", fleetNo);
            paramInfo.Add("fltExpCcYy", fltExpCcYy);
            paramInfo.Add("fltExpMm", fltExpMm);
            paramInfo.Add("suppNo", suppNo);
            try
			{


				conn = _daoImpl.getDatabaseConnection();
				delStmt = _daoImpl.CreateIDbCommand(conn, SQL_DEL_PENDING_RECORD_FOR_EXTERNAL_USR);

				// Five slots, matching the five @ placeholders in
				// SQL_DEL_PENDING_RECORD_FOR_EXTERNAL_USR.
				IDbDataParameter[] inParams = _daoImpl.CreateIDbDataParameter(delStmt, 5);
                int i = 0;

				_daoImpl.PopulateIDbDataParameter(inParams[i], "ACCOUNT_NBR_IN", (accountNo)); i++;
				_daoImpl.PopulateIDbDataParameter(inParams[i], "FL_NBR_IN", (fleetNo)); i++;
				_daoImpl.PopulateIDbDataParameter(inParams[i], "FL_EXP_CCYY_IN", (fltExpCcYy)); i++;
				_daoImpl.PopulateIDbDataParameter(inParams[i], "FL_EXP_MM_IN", (fltExpMm)); i++;
				_daoImpl.PopulateIDbDataParameter(inParams[i], "SUP_NBR_IN", (suppNo)); i++;
				_daoImpl.AddRange(delStmt, inParams);

                // The deleted-row count only decides whether an info line is written, and is then
                // reset. The method returns nothing, so callers cannot tell whether a row was
                // removed.
                count = delStmt.ExecuteNonQuery();
				if(count > 0){

					count = 0;
					logger.info("Pending Record Deleted.........");
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in  WebProcessingDaoSql.deleteRecordForExternalUser() -Data[" +
                             SerializationUtil.GiveStringOfParas(paramInfo) +
                             "] " + "Exception @ " + exp);
				throw new System.Exception("Exception @ WebProcessingDaoSql.deleteRecordForExternalUser() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null) conn.Close();
				if (rs!=  null) rs.Close();
			}
			logger.debug("exiting WebProcessingDaoSql.deleteRecordForExternalUser()");
		}

		/// <summary>
		/// Select list with no WHERE clause. fetchRecordForUpdate and fetchTaxRetRecordForUpdate
		/// append their own conditions to it. The list has to keep every column that rsToDto reads
		/// by name, or the mapping fails for the missing column.
		/// </summary>
		private static string SQL_FETCH_RECORDS_FOR_UPDATE = "SELECT ACCOUNT_NBR,\r\n                    FL_NBR,\r\n                    FL_EXP_CCYY,\r\n                    FL_EXP_MM,\r\n                    SUP_NBR,\r\n                    WEB_USERID,\r\n                    CREATE_TS,\r\n                    SUBMITTED_DT,\r\n                    STATUS_IND,\r\n                    MCS_COMMENT,\r\n                    IMAGEFILE,\r\n                    SUP_TYPE_IND,\r\n                    APP_TYPE_IND,\r\n                    RETURN_YEAR,\r\n                    RETURN_QTR,\r\n                    FUEL_TYPE,\r\n                    AMENDMENT_NBR,\r\n                    LAST_UPD_TS,\r\n                    LAST_UPD_USERID,\r\n                    UID1, OFFICE_ID, PRIORITY_IND ,WORKSTATION_ID                            \r\n             FROM " + SCHEMA_TRANS +".MCS_IR_WEB_PROCESS";

		/// <summary>select records from MCS_IR_WEB_PROCESS to update only if the status is not equal to del</summary>
		/// <param name="accountNo">accountNbr is used to select a web record</param>
		/// <param name="fleetNo">fleetNo is used to select a web record</param>
		/// <param name="fltExpCcYy">fleetExpYear is used to select a web record</param>
		/// <param name="suppNo">supNbr is used to select a web record</param>
		/// <param name="appType">appType is used to select a web record</param>
		/// <returns>returns the retrieved record in WebProcessingDto</returns>
		public McsIrWebProcessDto fetchRecordForUpdate(int accountNo, short fleetNo, short fltExpCcYy, short suppNo, string [] appType)
		{
			logger.debug("Entering in WebProcessingDaoSql.fetchRecordForUpdate()");

			IDbConnection conn = null;
			IDbCommand pstmt = null;
			IDataReader rs = null;
			McsIrWebProcessDto webProcessingDto = null;
			ArrayList webList = new ArrayList();

            Dictionary<string, object> paramInfo = new Dictionary<string, object>();
            paramInfo.Add("accountNo", accountNo);
            paramInfo.Add("fleetNo", fleetNo);
            paramInfo.Add("fltExpCcYy", fltExpCcYy);
            paramInfo.Add("suppNo", suppNo);
            paramInfo.Add("appType", appType);
            try
			{
				// paramlen counts the conditions that carry a placeholder. It later sizes the
				// parameter array, so it must rise once for each condition that gets a matching
				// Populate call below.
				int paramlen = 0;
				string appendQuery = "";
				// appType must not be null, since Length is read on it directly. With one or more
				// codes, _daoImpl.addQueryArray starts the clause text with the application-type
				// condition; with an empty array the clause starts as an empty string.
				if(appType.Length > 0)
				{
					appendQuery += _daoImpl.addQueryArray("WHERE APP_TYPE_IND",appType,true);
				}
				// A value of zero or less means no filter for account, fleet and expiry year. For
				// example, accountNo 0, fleetNo 3, fltExpCcYy 0 and suppNo 0 add FL_NBR and
				// SUP_NBR, which makes paramlen 2.
				if(accountNo > 0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
					paramlen++;
				}
				if(fleetNo > 0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "FL_NBR = @FL_NBR_IN ");
					paramlen++;
				}
				if(fltExpCcYy > 0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
					paramlen++;
				}
				// Supplement number uses greater-or-equal, so supplement 0 is a real filter here;
				// callers must pass a negative value to leave supplement unfiltered.
				if(suppNo >= 0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "SUP_NBR = @SUP_NBR_IN ");
					paramlen++;
				}
                // The exclusion of deleted rows is added on every call, whatever other filters
                // were given.
                appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "STATUS_IND != 'DEL' ");
				conn = _daoImpl.getDatabaseConnection();
				// The base SELECT and the assembled condition text are joined with no separator.
				// Any spacing between them comes from the text that the helpers produce.
				pstmt = _daoImpl.CreateIDbCommand(conn, (SQL_FETCH_RECORDS_FOR_UPDATE + appendQuery));
				int i = 0;
				// The array size comes from paramlen, so each guarded Populate below must use the
				// same test as its condition above. Otherwise an index goes past the end or a slot
				// stays empty.
				IDbDataParameter[] inParams = _daoImpl.CreateIDbDataParameter(pstmt, paramlen);
				// The Populate calls run in the same order and under the same tests as the
				// conditions above, so slot i always belongs to the i-th placeholder added.
				if(accountNo > 0)
				{
					_daoImpl.PopulateIDbDataParameter(inParams[i], " ACCOUNT_NBR_IN ", (accountNo)); i++;
				}
				if(fleetNo > 0)
				{
					_daoImpl.PopulateIDbDataParameter(inParams[i], " FL_NBR_IN ", (fleetNo)); i++;
				}
				if(fltExpCcYy > 0)
				{
					_daoImpl.PopulateIDbDataParameter(inParams[i], " FL_EXP_CCYY_IN ", (fltExpCcYy)); i++;
				}
				if(suppNo >= 0)
				{
					_daoImpl.PopulateIDbDataParameter(inParams[i], " SUP_NBR_IN ", (suppNo)); i++;
				}
				_daoImpl.AddRange(pstmt, inParams);
				rs = pstmt.ExecuteReader();
				// Every matching row is mapped, but each pass overwrites webProcessingDto. What
				// remains at the end is the last row the reader gave back, and no order is
				// requested.
				while (rs.Read())
				{
					webProcessingDto = rsToDto(rs);
					webList.Add(webProcessingDto);
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in WebProcessingDaoSql.fetchRecordForUpdate()-Data[" +
                             SerializationUtil.GiveStringOfParas(paramInfo) +
                             "] @ " + exp);
				throw new System.Exception("Exception @ WebProcessingDaoSql.fetchRecordForUpdate()@ " + exp.Message, exp);
			}
			finally
			{
				if(conn != null) conn.Close();
				if (rs!=  null) rs.Close();
			}

			logger.debug("Ending of WebProcessingDaoSql.fetchRecordForUpdate()");
			// Returns null when no row matches. When several rows match, one DTO comes back, the
			// last one read, with no defined order.
			return webProcessingDto;

		}

		/// <summary>
		/// Starts with a WHERE that excludes 'DEL' rows, so the conditions added by
		/// fetchRecordForUpdateNoStatus all follow an existing WHERE clause.
		/// </summary>
		private static string SEARCH_WEB_DTO_FOR_ANY_STATUS = "SELECT ACCOUNT_NBR,                                      AMENDMENT_NBR,                                    APP_TYPE_IND,                                     CREATE_TS,                                        FL_EXP_CCYY,                                      FL_EXP_MM,                                        FL_NBR,                                           FUEL_TYPE,                                        IMAGEFILE,                                        LAST_UPD_TS,                                      LAST_UPD_USERID,                                  MCS_COMMENT,                                      RETURN_QTR,                                       RETURN_YEAR,                                      STATUS_IND,                                       SUBMITTED_DT,                                     SUP_NBR,                                          SUP_TYPE_IND,                                     UID1,                                             WEB_USERID, OFFICE_ID, PRIORITY_IND ,WORKSTATION_ID                 FROM                                              " +SCHEMA_TRANS +".MCS_IR_WEB_PROCESS                WHERE STATUS_IND NOT LIKE 'DEL'";

		/// <summary>select records from MCS_IR_WEB_PROCESS</summary>
		/// <param name="accountNbr">accountNbr is used to select a web record</param>
		/// <param name="fleetNbr">fleetNbr is used to select a web record</param>
		/// <param name="fleetExpYear">fleetExpYear is used to select a web record</param>
		/// <param name="fleetExpMm">fleetExpMm is used to select a web record</param>
		/// <param name="suppNbr">supNbr is used to select a web record</param>
		/// <returns>returns the retrieved record in WebProcessingDto</returns>
		public McsIrWebProcessDto fetchRecordForUpdateNoStatus(int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMm, short suppNbr)
		{
			logger.debug("Entering at WebProcessingDaoSql.fetchRecordForUpdateNoStatus()");

			IDbConnection conn = null;
			IDbCommand pstmt = null;
			IDataReader rs = null;
			ArrayList webList = new ArrayList();
			McsIrWebProcessDto webProcessingDto = null;

            Dictionary<string, object> paramInfo = new Dictionary<string, object>();
            paramInfo.Add("accountNbr", accountNbr);
            paramInfo.Add("fleetNbr", fleetNbr);
            paramInfo.Add("fleetExpYear", fleetExpYear);
            paramInfo.Add("fleetExpMm", fleetExpMm);
            paramInfo.Add("suppNbr", suppNbr);
            try
			{
				int paramlen = 0;
				// The clause is built directly on the full SELECT, so the command text is ready
				// after the last condition with no further joining.
				string appendQuery = SEARCH_WEB_DTO_FOR_ANY_STATUS;
				if(accountNbr > 0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
					paramlen++;
				}
				if(fleetNbr > 0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "FL_NBR = @FL_NBR_IN ");
					paramlen++;
				}
				if(fleetExpYear > 0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
					paramlen++;
				}
				if(fleetExpMm > 0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, " FL_EXP_MM = @FL_EXP_MM_IN ");
					paramlen++;
				}
				// This method skips the supplement filter when suppNbr is zero, unlike
				// fetchRecordForUpdate, where zero still filters.
				if(suppNbr > 0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "SUP_NBR = @SUP_NBR_IN ");
					paramlen++;
				}
				conn = _daoImpl.getDatabaseConnection();
				pstmt = _daoImpl.CreateIDbCommand(conn, appendQuery);
				int i = 0;
				IDbDataParameter[] inParams = _daoImpl.CreateIDbDataParameter(pstmt, paramlen);
				if(accountNbr > 0)
				{
					_daoImpl.PopulateIDbDataParameter(inParams[i], " ACCOUNT_NBR_IN ", (accountNbr)); i++;
				}
				if(fleetNbr > 0)
				{
					_daoImpl.PopulateIDbDataParameter(inParams[i], " FL_NBR_IN ", (fleetNbr)); i++;
				}
				if(fleetExpYear > 0)
				{
					_daoImpl.PopulateIDbDataParameter(inParams[i], " FL_EXP_CCYY_IN ", (fleetExpYear)); i++;
				}
				if(fleetExpMm > 0)
				{
					_daoImpl.PopulateIDbDataParameter(inParams[i], "FL_EXP_MM_IN", (fleetExpMm)); i++;
				}
				if(suppNbr > 0)
				{
					_daoImpl.PopulateIDbDataParameter(inParams[i], " SUP_NBR_IN ", (suppNbr)); i++;
				}
				_daoImpl.AddRange(pstmt, inParams);
				rs = pstmt.ExecuteReader();
				// As in the other fetch methods, only the DTO from the final row read survives the
				// loop.
				while (rs.Read())
				{
					webProcessingDto = rsToDto(rs);
					webList.Add(webProcessingDto);
				}
		       }
		       catch (Exception exp)
		       {
			   logger.fatal("Exception occured at WebProcessingDaoSql.fetchRecordForUpdateNoStatus() -Data[" +
                            SerializationUtil.GiveStringOfParas(paramInfo) +
                            "] " + exp);
			   throw new System.Exception("Exception @ WebProcessingDaoSql.fetchRecordForUpdateNoStatus() @ " + exp.Message, exp);
		       }
		       finally
		       {
			   if (conn != null) conn.Close();
			   if (rs !=  null) rs.Close();
		       }
		       logger.debug("Exiting  from WebProcessingDaoSql.fetchRecordForUpdateNoStatus()");
		       // Returns null when no non-deleted row matches the given filters.
		       return webProcessingDto;

		}

		/// <summary>
		/// Fixed query for one account that returns only rows whose status is 'INP'.
		/// </summary>
		private static string SEARCH_WEB_DTO_FOR_ACCOUNT = "SELECT ACCOUNT_NBR,                                      AMENDMENT_NBR,                                    APP_TYPE_IND,                                     CREATE_TS,                                        FL_EXP_CCYY,                                      FL_EXP_MM,                                        FL_NBR,                                           FUEL_TYPE,                                        IMAGEFILE,                                        LAST_UPD_TS,                                      LAST_UPD_USERID,                                  MCS_COMMENT,                                      RETURN_QTR,                                       RETURN_YEAR,                                      STATUS_IND,                                       SUBMITTED_DT,                                     SUP_NBR,                                          SUP_TYPE_IND,                                     UID1,                                             WEB_USERID, OFFICE_ID, PRIORITY_IND ,WORKSTATION_ID                                FROM                                              " + SCHEMA_TRANS + ".MCS_IR_WEB_PROCESS                WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN                  AND STATUS_IND = 'INP'";

		/// <summary>select records from MCS_IR_WEB_PROCESS for Given Account Number</summary>
		/// <param name="accountNo">accountNo is used to select a web record</param>
		/// <returns>returns the retrieved records in WebProcessingDto Array</returns>
		public McsIrWebProcessDto [] getWebProcessAccountList(int accountNo)
		{
			logger.debug("Entering at WebProcessingDaoSql.getWebProcessAccountList()");
			IDbConnection conn = null;
			IDbCommand statement = null;
			IDataReader rs = null;
			ArrayList webList = new ArrayList();
			McsIrWebProcessDto webProcessingDto = null;
            Dictionary<string, object> paramInfo = new Dictionary<string, object>();
            paramInfo.Add("accountNo", accountNo);
            try
            {
				conn = _daoImpl.getDatabaseConnection();
				statement = _daoImpl.CreateIDbCommand(conn, SEARCH_WEB_DTO_FOR_ACCOUNT);
				// A single slot for the account number, the only placeholder in
				// SEARCH_WEB_DTO_FOR_ACCOUNT.
				IDbDataParameter[] inParams = _daoImpl.CreateIDbDataParameter(statement, 1);
				_daoImpl.PopulateIDbDataParameter(inParams[0], "ACCOUNT_NBR_IN", (accountNo));
				_daoImpl.AddRange(statement, inParams);
				rs = statement.ExecuteReader();
				while (rs.Read())
				{
					webProcessingDto = rsToDto(rs);
					webList.Add(webProcessingDto);
				}
			 }
			 catch (Exception exp)
			 {
				logger.fatal("Exception occured at WebProcessingDaoSql.getWebProcessAccountList() -Data[" +
                             SerializationUtil.GiveStringOfParas(paramInfo) +
                             "] " + exp);
					throw new System.Exception("Exception @ WebProcessingDaoSql.getWebProcessAccountList() @ " + exp.Message, exp);
			 }
			 finally
			 {
				if (conn != null) conn.Close();
				if (rs !=  null) rs.Close();
			 }
			 // The list is turned into an array after the connection is closed. When no rows
			 // match, the caller gets an empty array rather than null.
			 webList.TrimToSize();
			 logger.debug("Exiting from WebProcessingDaoSql.getWebProcessAccountList()");
			 // ToArray with the element type yields a typed McsIrWebProcessDto array instead of
			 // object[], which allows the cast.
			 return (McsIrWebProcessDto [])webList.ToArray(typeof(McsIrWebProcessDto));
		}

		/// <summary>
		/// A bare SELECT with no WHERE. fetchWebProcessingInfoByStatus places its own condition
		/// text after it, separated by a space.
		/// </summary>
		private static string SEARCH_WEB_DTO_FOR_GIVEN_STATUS = "SELECT ACCOUNT_NBR,                                      AMENDMENT_NBR,                                    APP_TYPE_IND,                                     CREATE_TS,                                        FL_EXP_CCYY,                                      FL_EXP_MM,                                        FL_NBR,                                           FUEL_TYPE,                                        IMAGEFILE,                                        LAST_UPD_TS,                                      LAST_UPD_USERID,                                  MCS_COMMENT,                                      RETURN_QTR,                                       RETURN_YEAR,                                      STATUS_IND,                                       SUBMITTED_DT,                                     SUP_NBR,                                          SUP_TYPE_IND,                                     UID1,                                             WEB_USERID, OFFICE_ID, PRIORITY_IND ,WORKSTATION_ID                 FROM                                              " + SCHEMA_TRANS + ".MCS_IR_WEB_PROCESS                 ";

		/// <summary>select records from MCS_IR_WEB_PROCESS for Given Status</summary>
		/// <param name="accountNbr">accountNbr is used to select a web record</param>
		/// <param name="fleetNbr">fleetNo is used to select a web record</param>
		/// <param name="fleetExpYear">fleetExpYear is used to select a web record</param>
		/// <param name="fleetExpMm">fleetExpMm is used to select a web record</param>
		/// <param name="suppNbr">suppNo is used to select a web record</param>
		/// <param name="status">status is used to select a web record</param>
		/// <param name="webUserId">webUserId is used to select a web record</param>
		/// <returns>returns the last retrieved record in WebProcessingDto</returns>
		public McsIrWebProcessDto fetchWebProcessingInfoByStatus(int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMm, short suppNbr, string status, string webUserId)
		{
			logger.debug("Entering at WebProcessingDaoSql.fetchWebProcessingInfoByStatus()");

			IDbConnection conn = null;
			IDbCommand pstmt = null;
			IDataReader rs = null;
			ArrayList webList = new ArrayList();
			McsIrWebProcessDto webProcessingDto = null;

            Dictionary<string, object> paramInfo = new Dictionary<string, object>();
            paramInfo.Add("accountNbr", accountNbr);
            paramInfo.Add("fleetNbr", fleetNbr);
            paramInfo.Add("fleetExpYear", fleetExpYear);
            paramInfo.Add("fleetExpMm", fleetExpMm);
            paramInfo.Add("suppNbr", suppNbr);
            paramInfo.Add("status", status);
            paramInfo.Add("webUserId", webUserId);
            try
			{
				int paramlen = 0;
				// Unlike the other fetches, conditions are collected first and only put behind the
				// base SELECT at the end. This version adds no default exclusion of 'DEL' rows, so
				// deleted rows come back unless status filters them out.
				string appendQuery = "";
				if(accountNbr > 0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
					paramlen++;
				}
				if(fleetNbr > 0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "FL_NBR = @FL_NBR_IN ");
					paramlen++;
				}
				if(fleetExpYear > 0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
					paramlen++;
				}
				if(fleetExpMm > 0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, " FL_EXP_MM = @FL_EXP_MM_IN ");
					paramlen++;
				}
				if(suppNbr > 0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "SUP_NBR = @SUP_NBR_IN ");
					paramlen++;
				}
				// status and webUserId must not be null, because Length is read on them. An empty
				// string leaves that column unfiltered.
				if(status.Length>0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "STATUS_IND = @STATUS_IND_IN ");
					paramlen++;
				}
				if(webUserId.Length>0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "WEB_USERID = @WEB_USERID_IN ");
					paramlen++;
				}
				// The final text is SELECT, a space, the joined conditions, then newest CREATE_TS
				// first. For example, accountNbr 10 and status 'PEN' give two conditions and
				// paramlen 2.
				appendQuery = SEARCH_WEB_DTO_FOR_GIVEN_STATUS + " " + appendQuery+" ORDER BY CREATE_TS DESC";
				conn = _daoImpl.getDatabaseConnection();
				pstmt = _daoImpl.CreateIDbCommand(conn, appendQuery);
				int i=0;
				IDbDataParameter[] inParams = _daoImpl.CreateIDbDataParameter(pstmt, paramlen);
				 if(accountNbr > 0)
				 {
					_daoImpl.PopulateIDbDataParameter(inParams[i], " ACCOUNT_NBR_IN ", (accountNbr)); i++;
				 }
				 if(fleetNbr > 0)
				 {
					_daoImpl.PopulateIDbDataParameter(inParams[i], " FL_NBR_IN ", (fleetNbr)); i++;
				 }
				 if(fleetExpYear > 0)
				 {
					_daoImpl.PopulateIDbDataParameter(inParams[i], " FL_EXP_CCYY_IN ", (fleetExpYear)); i++;
				 }
				 if(fleetExpMm > 0)
				 {
					_daoImpl.PopulateIDbDataParameter(inParams[i], "FL_EXP_MM_IN", (fleetExpMm)); i++;
				 }
				 if(suppNbr > 0)
				 {
					_daoImpl.PopulateIDbDataParameter(inParams[i], " SUP_NBR_IN ", (suppNbr)); i++;
				 }
				 if(status.Length>0)
				 {
					_daoImpl.PopulateIDbDataParameter(inParams[i], " STATUS_IND_IN ", (status)); i++;
				 }
				 if(webUserId.Length>0)
				 {
					_daoImpl.PopulateIDbDataParameter(inParams[i], " WEB_USERID_IN ", (webUserId)); i++;
				 }
				 _daoImpl.AddRange(pstmt, inParams);
				rs = pstmt.ExecuteReader();
				// Rows come newest first, and each pass replaces the DTO. The value left after the
				// loop therefore comes from the row with the earliest CREATE_TS among the matches.
				while (rs.Read())
				{
					webProcessingDto = rsToDto(rs);
					webList.Add(webProcessingDto);
				}
			 }
			 catch (Exception exp)
			 {
				logger.fatal("Exception occured at WebProcessingDaoSql.fetchWebProcessingInfoByStatus() -Data[" +
                             SerializationUtil.GiveStringOfParas(paramInfo) +
                             "] " + exp);
					throw new System.Exception("Exception @ WebProcessingDaoSql.fetchWebProcessingInfoByStatus() @ " + exp.Message, exp);
			 }
			 finally
			 {
				if (conn != null) conn.Close();
				if (rs !=  null) rs.Close();
			 }
			 logger.debug("Exiting  from WebProcessingDaoSql.fetchWebProcessingInfoByStatus()");
			 // Returns null when nothing matches the filters.
			 return webProcessingDto;

		}

		/// <summary>fetches retun tax information from the table MCS_IR_WEB_PROCESS for given details</summary>
		/// <param name="accountNo">accountNbr is used to select a web record</param>
		/// <param name="fleetNo">fleetNbr is used to select a web record</param>
		/// <param name="returnYear">returnYear is used to select a web record</param>
		/// <param name="returnQtr">returnQtr is used to select a web record</param>
		/// <param name="fuelType">fuelType is used to select a web record</param>
		/// <param name="amndNbr">amndNbr is used to select a web record</param>
		/// <param name="appType">appType is used to select a web record</param>
		/// <returns>returns the retrieved record in WebProcessingDto</returns>
		public McsIrWebProcessDto fetchTaxRetRecordForUpdate(int accountNo, short fleetNo, int returnYear, int returnQtr, string fuelType, int amndNbr, string appType)
		{

			logger.debug("Entering in WebProcessingDaoSql.fetchTaxRetRecordForUpdate()");

			IDbConnection conn = null;
			IDbCommand pstmt = null;
			IDataReader rs = null;
			McsIrWebProcessDto webProcessingDto = null;
			ArrayList webList = new ArrayList();

            Dictionary<string, object> paramInfo = new Dictionary<string, object>();
            paramInfo.Add("accountNo", accountNo);
            paramInfo.Add("fleetNo", fleetNo);
            paramInfo.Add("returnYear", returnYear);
            paramInfo.Add("returnQtr", returnQtr);
            paramInfo.Add("fuelType", fuelType);
            paramInfo.Add("amndNbr", amndNbr);
            paramInfo.Add("appType", appType);
            try
			{
				// Same pattern as fetchRecordForUpdate, but the filters are the tax-return fields.
				// paramlen must track each condition that is added.
				int paramlen = 0;
				string appendQuery = "";
				if(accountNo > 0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
					paramlen++;
				}
				if(fleetNo > 0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "FL_NBR = @FL_NBR_IN ");
					paramlen++;
				}
				if(returnYear > 0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "RETURN_YEAR = @RETURN_YEAR_IN ");
					paramlen++;
				}
				if(returnQtr > 0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "RETURN_QTR = @RETURN_QTR_IN ");
					paramlen++;
				}
				// Empty string means no filter. The test compares only with "", so a null fuelType
				// or appType still adds a condition and binds a null value.
				if(fuelType != "")
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "FUEL_TYPE = @FUEL_TYPE_IN ");
					paramlen++;
				}
				// Amendment number 0 is a real filter, as the original return is matched when
				// amndNbr is 0, so callers pass a negative value to skip this condition.
				if(amndNbr >= 0)
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "AMENDMENT_NBR = @AMENDMENT_NBR_IN ");
					paramlen++;
				}
				if(appType != "")
				{
                    appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "APP_TYPE_IND = @APP_TYPE_IND_IN ");
					paramlen++;
				}
                // Deleted rows are always excluded, as in fetchRecordForUpdate.
                appendQuery = ConcateSqlQueryUtil.concateSqlQuery(appendQuery, "STATUS_IND != 'DEL' ");
				conn = _daoImpl.getDatabaseConnection();
				// Reuses the shared select list, so rsToDto receives the same columns as in
				// fetchRecordForUpdate.
				pstmt = _daoImpl.CreateIDbCommand(conn, (SQL_FETCH_RECORDS_FOR_UPDATE + appendQuery));
				int i = 0;
				IDbDataParameter[] inParams = _daoImpl.CreateIDbDataParameter(pstmt, paramlen);
				if(accountNo > 0)
				{
					_daoImpl.PopulateIDbDataParameter(inParams[i], " ACCOUNT_NBR_IN ", (accountNo)); i++;
				}
				if(fleetNo > 0)
				{
					_daoImpl.PopulateIDbDataParameter(inParams[i], " FL_NBR_IN ", (fleetNo)); i++;
				}
				if(returnYear > 0)
				{
					_daoImpl.PopulateIDbDataParameter(inParams[i], " RETURN_YEAR_IN ", (returnYear)); i++;
				}
				if(returnQtr > 0)
				{
					_daoImpl.PopulateIDbDataParameter(inParams[i], " RETURN_QTR_IN ", (returnQtr)); i++;
				}
				if(fuelType != "")
				{
					_daoImpl.PopulateIDbDataParameter(inParams[i], " FUEL_TYPE_IN ", (fuelType)); i++;
				}
				if(amndNbr >= 0)
				{
					_daoImpl.PopulateIDbDataParameter(inParams[i], " AMENDMENT_NBR_IN ", (amndNbr)); i++;
				}
				if(appType != "")
				{
					_daoImpl.PopulateIDbDataParameter(inParams[i], " APP_TYPE_IND_IN ", (appType)); i++;
				}
				_daoImpl.AddRange(pstmt, inParams);

				rs = pstmt.ExecuteReader();

				// Only the last row read is kept. With several matches and no ORDER BY, which row
				// that is cannot be predicted.
				while (rs.Read())
				{
					webProcessingDto = rsToDto(rs);
					webList.Add(webProcessingDto);
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in WebProcessingDaoSql.fetchTaxRetRecordForUpdate()-Data[" +
                             SerializationUtil.GiveStringOfParas(paramInfo) +
                             "] @ " + exp);
				throw new System.Exception("Exception @ WebProcessingDaoSql.fetchTaxRetRecordForUpdate()@ " + exp.Message, exp);
			}
			finally
			{
				if(conn != null) conn.Close();
				if (rs!=  null) rs.Close();
			}

			logger.debug("Ending of WebProcessingDaoSql.fetchTaxRetRecordForUpdate()");
			// Returns null when no row matches.
			return webProcessingDto;

		}

		/// <summary>
		/// Updates a tax-return row chosen by account, fleet, return year, quarter, fuel type and
		/// amendment number, skipping 'DEL' rows. Application type is not part of the match.
		/// Besides status and content it also overwrites the web user id and the last-update stamp
		/// and user.
		/// </summary>
		private static string UPDATE_TAX_RETURN_WEB_PROCESS_RECORD = "UPDATE " + SCHEMA_TRANS + ".MCS_IR_WEB_PROCESS  \r\n                  SET STATUS_IND       = @STATUS_IND_IN,             \r\n                      MCS_COMMENT      = @MCS_COMMENT_IN,           \r\n                      IMAGEFILE        = @IMAGEFILE_IN,               \r\n                      SUBMITTED_DT     = @SUBMITTED_DT_IN, \r\n                      WEB_USERID       = @WEB_USERID_IN,   \r\n                      LAST_UPD_TS      = @LAST_UPD_TS_IN,\r\n                      LAST_UPD_USERID  = @LAST_UPD_USERID_IN,\r\n                      OFFICE_ID = @OFFICE_ID,\r\n                      PRIORITY_IND = @PRIORITY_IND         \r\n                  WHERE ACCOUNT_NBR    = @ACCOUNT_NBR_IN AND\r\n                        FL_NBR         = @FL_NBR_IN AND           \r\n                        RETURN_YEAR    = @RETURN_YEAR_IN AND \r\n                        RETURN_QTR     = @RETURN_QTR_IN AND      \r\n                        FUEL_TYPE      = @FUEL_TYPE_IN AND\r\n                        AMENDMENT_NBR  = @AMENDMENT_NBR_IN AND  \r\n                        STATUS_IND     != 'DEL'";

		/// <summary>updates data in the table MCS_IR_WEB_PROCESS</summary>
		/// <param name="webProcessingDto">contains information to be updated in the web processing table</param>
		public int updateTaxReturnWebProRecord(McsIrWebProcessDto webProcessingDto)
		{
			logger.debug("Entering in WebProcessingDaoSql.updateTaxReturnWebProRecord()");
			IDbConnection conn = null;
			IDbCommand updStmt = null;
			int retValue = 0;

			try
			{
				conn = _daoImpl.getDatabaseConnection();
				updStmt = _daoImpl.CreateIDbCommand(conn, UPDATE_TAX_RETURN_WEB_PROCESS_RECORD);

				// Fifteen slots, filled by fixed index. Each index is paired with one placeholder
				// name, so an inserted parameter means shifting the later indices and raising the
				// count.
				IDbDataParameter[] inParams = _daoImpl.CreateIDbDataParameter(updStmt, 15);
				_daoImpl.PopulateIDbDataParameter(inParams[0], "ACCOUNT_NBR_IN", (webProcessingDto.getAccountNbr()));
				_daoImpl.PopulateIDbDataParameter(inParams[1], "FL_NBR_IN", (webProcessingDto.getFltNbr()));
				_daoImpl.PopulateIDbDataParameter(inParams[2], "RETURN_YEAR_IN", (webProcessingDto.getReturnYear()));
				_daoImpl.PopulateIDbDataParameter(inParams[3], "RETURN_QTR_IN", (webProcessingDto.getReturnQtr()));
				_daoImpl.PopulateIDbDataParameter(inParams[4], "FUEL_TYPE_IN", (webProcessingDto.getFuelType()));
				_daoImpl.PopulateIDbDataParameter(inParams[5], "AMENDMENT_NBR_IN", (webProcessingDto.getAmendmentNbr()));
				_daoImpl.PopulateIDbDataParameter(inParams[6], "STATUS_IND_IN", (webProcessingDto.getStatus()));
				_daoImpl.PopulateIDbDataParameter(inParams[7], "MCS_COMMENT_IN", (webProcessingDto.getComment()));
				_daoImpl.PopulateIDbDataParameter(inParams[8], "IMAGEFILE_IN", (webProcessingDto.getImageFile()));
				// The submit date is bound as the DTO returns it, with no conversion or
				// truncation, unlike update and updateByUID.
				_daoImpl.PopulateIDbDataParameter(inParams[9], "SUBMITTED_DT_IN", (webProcessingDto.getSubmitDt()));
				_daoImpl.PopulateIDbDataParameter(inParams[10], "WEB_USERID_IN", (webProcessingDto.getWebUserId()));
				_daoImpl.PopulateIDbDataParameter(inParams[11], "LAST_UPD_TS_IN", (webProcessingDto.getLastUpTs()));
				_daoImpl.PopulateIDbDataParameter(inParams[12], "LAST_UPD_USERID_IN", (webProcessingDto.getLastUpdUserId()));
				_daoImpl.PopulateIDbDataParameter(inParams[13], "OFFICE_ID", (webProcessingDto.OfficeId));
				_daoImpl.PopulateIDbDataParameter(inParams[14], "PRIORITY_IND", (webProcessingDto.PriorityInd));
				_daoImpl.AddRange(updStmt, inParams);

				// The updated-row count is returned as is. Zero is not logged here, so the caller
				// alone decides what a missing row means.
				retValue = updStmt.ExecuteNonQuery();
				updStmt.Parameters.Clear();
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in WebProcessingDaoSql.updateTaxReturnWebProRecord()-Data[" +
                             SerializationUtil.InvokeMethods(webProcessingDto) +
                             "] Exception @ " + exp);
				throw new System.Exception("Exception @ WebProcessingDaoSql.updateTaxReturnWebProRecord()@ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null) conn.Close();
			}
			logger.debug("Ending of WebProcessingDaoSql.updateTaxReturnWebProRecord()");
			return retValue;
		}		

		/// <summary>retrives data from ResultSet and inserts into the web processing Dto</summary>
		/// <param name="rs">contains information to be inserted in to the web processing Dto</param>
		/// <returns>returns information in McsIrWebProcessDto</returns>
		public McsIrWebProcessDto rsToDto(IDataReader rs)
		{
			logger.debug("entering of WebProcessingDaoSql.rsToDto()");
			McsIrWebProcessDto webProcessingDto = null;
			// A null reader gives back null rather than an empty DTO. A non-null reader must
			// already be positioned on a row by Read.
			if (rs !=  null)
			{
				webProcessingDto = new McsIrWebProcessDto();
                // Each value is read by column name through _daoImpl. Every column named here must
                // be in the select list of each query whose rows are passed in; CREATE_TS and
                // SRVC_LOCATION are not read.
                int iAccontNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
				webProcessingDto.setAccountNbr(iAccontNbr);
                short iFltNbr =_daoImpl.getShortValue(rs, "FL_NBR");
				webProcessingDto.setFltNbr(iFltNbr);
                short iFltExpCcyy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
				webProcessingDto.setFltExpCcyy(iFltExpCcyy);
                short iFltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
				webProcessingDto.setFltExpMm(iFltExpMm);
                short iSuppNbr =_daoImpl.getShortValue(rs, "SUP_NBR");
				webProcessingDto.setSuppNbr(iSuppNbr);
                // How a database NULL in a date, number or text column turns into a value is
                // decided by the _daoImpl getters, not here.
                DateTime sSubmittedDt = _daoImpl.getDateTimeValue(rs, "SUBMITTED_DT");
				webProcessingDto.setSubmitDt(sSubmittedDt);
                string sStatusInd = _daoImpl.getStringValue(rs, "STATUS_IND");
				webProcessingDto.setStatus(sStatusInd);
                string sMcsComment = _daoImpl.getStringValue(rs, "MCS_COMMENT");
				webProcessingDto.setComment(sMcsComment);
                string sWebUserId = _daoImpl.getStringValue(rs, "WEB_USERID");
				webProcessingDto.setWebUserId(sWebUserId);
                string sImageFile = _daoImpl.getStringValue(rs, "IMAGEFILE");
				webProcessingDto.setImageFile(sImageFile);
                webProcessingDto.setAmendmentNbr(_daoImpl.getIntValue(rs, "AMENDMENT_NBR"));
                webProcessingDto.setApplicationType(_daoImpl.getStringValue(rs, "APP_TYPE_IND"));
                webProcessingDto.setFuelType(_daoImpl.getStringValue(rs, "FUEL_TYPE"));
                webProcessingDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                webProcessingDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                webProcessingDto.setReturnYear(_daoImpl.getIntValue(rs, "RETURN_YEAR"));
                webProcessingDto.setReturnQtr(_daoImpl.getIntValue(rs, "RETURN_QTR"));
                webProcessingDto.setSupplementType(_daoImpl.getStringValue(rs, "SUP_TYPE_IND"));
                webProcessingDto.setUId(_daoImpl.getIntValue(rs, "UID1"));
                // The last three fields are set through properties rather than setter methods. All
                // three depend on OFFICE_ID, PRIORITY_IND and WORKSTATION_ID being in the select
                // list.
                webProcessingDto.PriorityInd = _daoImpl.getStringValue(rs, "PRIORITY_IND");
                webProcessingDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                webProcessingDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
			}
			logger.debug("ending of WebProcessingDaoSql.rsToDto()");
			return webProcessingDto;
		}

		/// <summary>
		/// Matches on submit date alone, so every row with that exact SUBMITTED_DT is removed,
		/// whatever its account or status.
		/// </summary>
		private static string DELETE_WEB_PROCESS_RECORD = "DELETE FROM " + SCHEMA_TRANS + ".MCS_IR_WEB_PROCESS \r\n                  WHERE SUBMITTED_DT = @SUBMITTED_DT_IN";
		
		/// <summary>Deletes record from MCS_IR_WEB_PROCESS</summary>
		/// <param name="submitDate">submitDate is to identify the record</param>
		public void deleteWebProcessRecord(DateTime submitDate)
		{
			logger.debug("Entering in WebProcessingDaoSql.deleteWebProcessRecord()");
			IDbConnection conn = null;
			IDbCommand updStmt = null;
			int retVal = 0;
        Dictionary<string, object> paramInfo = new Dictionary<string, object>();
        paramInfo.Add("submitDate", submitDate);
        try
			{
				
				conn = _daoImpl.getDatabaseConnection();
				updStmt = _daoImpl.CreateIDbCommand(conn, DELETE_WEB_PROCESS_RECORD);
				IDbDataParameter [] inParams = _daoImpl.CreateIDbDataParameter(updStmt, 1);
				// The timestamp is bound as given. Rows written by insert or updateByUID hold only
				// the date part, so a submitDate with a time of day matches none of them.
				_daoImpl.PopulateIDbDataParameter(inParams[0], "SUBMITTED_DT_IN", (submitDate));
			    _daoImpl.AddRange(updStmt, inParams);
                retVal = updStmt.ExecuteNonQuery();
				// The count serves only the info log and is then reset. The method returns
				// nothing.
				if(retVal > 0)
				{
					retVal = 0;
					logger.info("Web Processing Record Deleted...");
				} 
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in WebProcessingDaoSql.deleteWebProcessRecord()-Data["+SerializationUtil.GiveStringOfParas(paramInfo)+"] Exception @ " + exp);
				throw new System.Exception("Exception @ WebProcessingDaoSql.deleteWebProcessRecord()@ " + exp.Message, exp);
			}
			finally
			{
				if (conn !=  null) conn.Close();
			}
			logger.debug("Ending of WebProcessingDaoSql.deleteWebProcessRecord()");
			
		}

		/// <summary>
		/// Draws the next value from the UID1 sequence in SCHEMA_TRANS and exposes it under the
		/// column alias seq, which getUid reads by name.
		/// </summary>
		private static string SQL_GET_UID1_FOR_WEB_PROC = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_IR_WEB_PROCESS__UID1 AS seq";
		
		/// <summary>to get uid1 for a new row in MCS_IR_WEB_PROCESS</summary>
		/// <returns>returns uid1</returns>
		public int getUid()
		{
			logger.debug("Entering WebProcessingDaoSql.getUid()");
			
			// Stays -1 if the query returns no row, and that value is passed on to the caller
			// unchanged.
			int uid = -1;
			IDbConnection conn =null;
		    IDbCommand pStmt =null;
		    IDataReader rs = null;

		    try {
				conn = _daoImpl.getDatabaseConnection();
				pStmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_UID1_FOR_WEB_PROC);
				
				rs = pStmt.ExecuteReader();
				// The query yields one row, and the loop keeps the last value read, converted to
				// int.
				while (rs.Read()) {
					uid = Convert.ToInt32(rs["seq"]);
				}
		    }
		    catch (Exception exp)
		    {
		    	logger.fatal("Exception in WebProcessingDaoSql.getUid()" + exp.Message, exp);
		    	throw new System.Exception("Exception in WebProcessingDaoSql.getUid()" + exp.Message, exp);
		    }
		    finally
		    {
				// The reader is closed first, then the command is disposed, then the connection is
				// closed; each step is skipped when its object was never created.
				if(rs != null) rs.Close();
		    	if(pStmt != null) pStmt.Dispose();
		    	if(conn != null) conn.Close();
		    }
		    logger.debug("Exiting WebProcessingDaoSql.getUid()");
		    return uid;
		}

		/// <summary>
		/// Removes the row with the given UID1. Status is not checked, so deleted and live rows are
		/// both removed.
		/// </summary>
		private static string SQL_DELETE_RECORD = " DELETE FROM " + SCHEMA_TRANS + ".MCS_IR_WEB_PROCESS \r\n             WHERE UID1 = @UID1_IN";
		
		/// <summary>deletes the record for given uid1 in MCS_IR_WEB_PROCESS</summary>
		/// <param name="uid1">uid to delete the record from table MCS_IR_WEB_PROCESS</param>
		public void delete(int uid1)
		{
			logger.debug("Entering WebProcessingDaoSql.delete()");

			IDbConnection conn = null;
			IDbCommand delStmt = null;
			IDataReader rs = null;
			int   count = 0;
        Dictionary<string, object> paramInfo = new Dictionary<string, object>();
        paramInfo.Add("uid1", uid1);
        try
			{


				conn = _daoImpl.getDatabaseConnection();
				delStmt = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_RECORD);

				IDbDataParameter [] inParams = _daoImpl.CreateIDbDataParameter(delStmt, 1);
				_daoImpl.PopulateIDbDataParameter(inParams[0], "UID1_IN", (uid1));
				_daoImpl.AddRange(delStmt, inParams);

			    // The count only controls the info log line. A UID1 with no row is not reported to
			    // the caller.
			    count = delStmt.ExecuteNonQuery();

				if(count > 0){

					count = 0;
					logger.info("Pending Record Deleted.........");
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in  WebProcessingDaoSql.delete() -Data[" +
                             SerializationUtil.GiveStringOfParas(paramInfo) +
                             "] Exception @ " + exp);
				throw new System.Exception("Exception @ WebProcessingDaoSql.delete() @ " + exp.Message, exp);
			}
			finally
			{
				if (conn != null) conn.Close();
				if (rs!=  null) rs.Close();
			}
			logger.debug("exiting WebProcessingDaoSql.delete()");
		}

		//update
		private static string UPDATE_BY_UID = "UPDATE                                               " + SCHEMA_TRANS + ".MCS_IR_WEB_PROCESS             SET                                                   ACCOUNT_NBR = @ACCOUNT_NBR,                       AMENDMENT_NBR = @AMENDMENT_NBR,                   APP_TYPE_IND = @APP_TYPE_IND,                     FL_EXP_CCYY = @FL_EXP_CCYY,                       FL_EXP_MM = @FL_EXP_MM,                           FL_NBR = @FL_NBR,                                 FUEL_TYPE = @FUEL_TYPE,                           IMAGEFILE = @IMAGEFILE,                           LAST_UPD_TS = @LAST_UPD_TS,                       LAST_UPD_USERID = @LAST_UPD_USERID,               MCS_COMMENT = @MCS_COMMENT,                       RETURN_QTR = @RETURN_QTR,                         RETURN_YEAR = @RETURN_YEAR,                       STATUS_IND = @STATUS_IND,                         SUBMITTED_DT = @SUBMITTED_DT,                     SUP_NBR = @SUP_NBR,                               SUP_TYPE_IND = @SUP_TYPE_IND,                     WEB_USERID = @WEB_USERID,WORKSTATION_ID= @WORKSTATION_ID                      WHERE  UID1 = @UID1                               ";


		/// <summary>updates the MCS_IR_WEB_PROCESS based on that uid</summary>
		/// <param name="webprocessingDto">webprocessingDto contains the data to be updated in the table based on its uid1</param>
		/// <returns>returns count updated</returns>
		public int updateByUID(McsIrWebProcessDto webprocessingDto)
		{


			logger.debug("Entering in WebProcessingDaoSql.updateByUID()");

			IDbConnection conn = null;
			IDbCommand updStmt = null;
			int   retVal = 0;
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				updStmt = _daoImpl.CreateIDbCommand(conn, UPDATE_BY_UID);
				// Twenty slots: nineteen SET columns plus UID1 in the WHERE clause. CREATE_TS,
				// OFFICE_ID, PRIORITY_IND and SRVC_LOCATION are not changed, and the UID1 match
				// has no status check, so a 'DEL' row is updated too.
				IDbDataParameter [] inParams = _daoImpl.CreateIDbDataParameter(updStmt, 20);
				int i =0;
				// i++ inside the index moves to the next slot after each call, so line order fixes
				// slot order, while each name must match its @ placeholder.
				_daoImpl.PopulateIDbDataParameter(inParams[i++], "ACCOUNT_NBR", (webprocessingDto.getAccountNbr()));
				_daoImpl.PopulateIDbDataParameter(inParams[i++], "AMENDMENT_NBR", (webprocessingDto.getAmendmentNbr()));
				_daoImpl.PopulateIDbDataParameter(inParams[i++], "APP_TYPE_IND", (webprocessingDto.getApplicationType()));
				_daoImpl.PopulateIDbDataParameter(inParams[i++], "FL_EXP_CCYY", (webprocessingDto.getFltExpCcyy()));
				_daoImpl.PopulateIDbDataParameter(inParams[i++], "FL_EXP_MM", (webprocessingDto.getFltExpMm()));
				_daoImpl.PopulateIDbDataParameter(inParams[i++], "FL_NBR", (webprocessingDto.getFltNbr()));
				_daoImpl.PopulateIDbDataParameter(inParams[i++], "FUEL_TYPE", (webprocessingDto.getFuelType()));
				_daoImpl.PopulateIDbDataParameter(inParams[i++], "IMAGEFILE", (webprocessingDto.getImageFile()));
				_daoImpl.PopulateIDbDataParameter(inParams[i++], "LAST_UPD_TS", (webprocessingDto.getLastUpTs()));
				_daoImpl.PopulateIDbDataParameter(inParams[i++], "LAST_UPD_USERID", (webprocessingDto.getLastUpdUserId()));
				_daoImpl.PopulateIDbDataParameter(inParams[i++], "MCS_COMMENT", (webprocessingDto.getComment()));
				_daoImpl.PopulateIDbDataParameter(inParams[i++], "RETURN_QTR", (webprocessingDto.getReturnQtr()));
				_daoImpl.PopulateIDbDataParameter(inParams[i++], "RETURN_YEAR", (webprocessingDto.getReturnYear()));
				_daoImpl.PopulateIDbDataParameter(inParams[i++], "STATUS_IND", (webprocessingDto.getStatus()));
				// Only the date part of the submit date is stored, with the time set to midnight,
				// the same as insert does through setstatement.
				_daoImpl.PopulateIDbDataParameter(inParams[i++], "SUBMITTED_DT", (webprocessingDto.getSubmitDt().Date));
				_daoImpl.PopulateIDbDataParameter(inParams[i++], "SUP_NBR", (webprocessingDto.getSuppNbr()));
				_daoImpl.PopulateIDbDataParameter(inParams[i++], "SUP_TYPE_IND", (webprocessingDto.getSupplementType()));
				_daoImpl.PopulateIDbDataParameter(inParams[i++], "WEB_USERID", (webprocessingDto.getWebUserId()));
				// UID1 is the row selector. If the DTO carries an id that does not exist, no row
				// changes and the method returns 0.
				_daoImpl.PopulateIDbDataParameter(inParams[i++], "UID1", (webprocessingDto.getUId()));
				_daoImpl.PopulateIDbDataParameter(inParams[i++], "WORKSTATION_ID", (webprocessingDto.WorkStationId));
				_daoImpl.AddRange(updStmt, inParams);
				retVal = updStmt.ExecuteNonQuery();
				// Zero updated rows are logged at info level and returned, not thrown.
				if(retVal == 0){
					logger.info("Web processing table updation fail @"+webprocessingDto);
				}
				updStmt.Parameters.Clear();
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in WebProcessingDaoSql.updateByUID()-Data[" +
                             SerializationUtil.InvokeMethods(webprocessingDto) +
                             "] Exception @ " + exp);
				throw new System.Exception("Exception @ WebProcessingDaoSql.updateByUID()@ " + exp.Message, exp);
			}
			finally
			{
				if (conn !=  null) conn.Close();
			}
			logger.debug("Ending of WebProcessingDaoSql.updateByUID()");
			return retVal;
		}		

		/// <summary>
		/// Returns the caller's sort text only when it is a comma-separated list of names made of
		/// letters, digits, underscores and dots, with spaces allowed around the commas and at the
		/// ends. Anything else, null included, gives back SUBMITTED_DT.
		/// </summary>
		private static string safeSortExpression(string sortExpression)
		{
			// For example, "ACCOUNT_NBR, FL_NBR" passes unchanged, while "ACCOUNT_NBR DESC" fails
			// because two names are separated by a space instead of a comma. Sort direction is
			// never part of this text; it comes from the SortDirection argument.
			if (sortExpression != null && Regex.IsMatch(sortExpression, @"^\s*[A-Za-z0-9_\.]+(\s*,\s*[A-Za-z0-9_\.]+)*\s*$"))
			{
				return sortExpression;
			}
			// The fallback also becomes the first sort key, so a rejected expression sorts by
			// submit date in the requested direction, with the fixed SUBMITTED_DT ASC after it.
			return "SUBMITTED_DT";
		}

		/// <summary>Method to search all information in the web processing table</summary>
		/// <param name="suppNo">parameter to search</param>
		/// <param name="accountNo">parameter to search</param>
		/// <param name="fromDt">parameter to search</param>
		/// <param name="toDt">parameter to search</param>
		/// <param name="fleetExpMM">parameter to search</param>
		/// <param name="status">parameter to search</param>
		/// <param name="appType">parameter to search</param>
		/// <param name="suppTypeCode">parameter to search</param>
		/// <param name="currentindex">parameter to search</param>
		/// <param name="sortExpression">parameter to search</param>
		/// <param name="SortDirection">parameter to search</param>
		/// <param name="count">parameter to search</param>
		/// <param name="totalCount">parameter to search</param>
		/// <returns>returns information in DataSet</returns>
		/// <exception  cref="Exception">Exception</exception>
		public DataSet searchWebInformation(short suppNo, int accountNo, DateTime fromDt, DateTime toDt, short fleetExpMM, string status, string appType, string suppTypeCode, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
		{

			// Pages through non-deleted rows that match the optional filters and whose web user id
			// is numeric, returning one page in a DataSet. totalCount is filled on the first call
			// and reused on later calls.
			logger.debug("Entering WebProcessingDaoSql.searchWebInformation()");

			IDbDataAdapter da =null;
			IDbConnection conn =null;
		IDbCommand pStmt =null;
		DataSet ds = new DataSet();
		int paramscount = 0;
        Dictionary<string, object> paramInfo = new Dictionary<string, object>();
        paramInfo.Add("SortExpression", sortExpression);
        paramInfo.Add("SortDirection", SortDirection);
        paramInfo.Add("accountNbr", accountNo);
        paramInfo.Add("fromDt", fromDt);
        paramInfo.Add("toDt", toDt);
        paramInfo.Add("fltExpMonth", fleetExpMM);
        paramInfo.Add("supNbr", suppNo);
        paramInfo.Add("status", status);
        paramInfo.Add("appType", appType);
        paramInfo.Add("suppTypeCode", suppTypeCode);
        // Anything other than SortDirection.ASC sorts descending.
        string sortOrder = SortDirection == SortDirection.ASC ? "ASC" : "DESC";

		try {

				  da = _daoImpl.CreateIDbDataAdapter();

						  // Starts with the 'DEL' exclusion already in place, so each optional
						  // filter is added after it through concateSqlQuery.
						  String sql = "SELECT ACCOUNT_NBR,\r\n                          FL_NBR,\r\n                          FL_EXP_CCYY,\r\n                          FL_EXP_MM,\r\n                          SUP_NBR,\r\n                          SUBMITTED_DT,\r\n                          STATUS_IND,\r\n                          MCS_COMMENT,\r\n                          WEB_USERID,\r\n                          IMAGEFILE,\r\n                          CREATE_TS,\r\n                          SUP_TYPE_IND,\r\n                          APP_TYPE_IND,\r\n                          RETURN_YEAR,\r\n                          RETURN_QTR,\r\n                          FUEL_TYPE,\r\n                          AMENDMENT_NBR,\r\n                          LAST_UPD_TS,\r\n                          LAST_UPD_USERID,\r\n                          UID1,WORKSTATION_ID               FROM " + SCHEMA_TRANS + ".MCS_IR_WEB_PROCESS  WHERE STATUS_IND NOT IN ('DEL')";

					  // StringUtil.isNotBlank decides which text filters apply, so a null or blank
					  // appType, status or suppTypeCode adds no condition.
					  if(StringUtil.isNotBlank(appType))
					  {
						  sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " APP_TYPE_IND = @APP_TYPE_IND_IN ");
						  paramscount++;
					  }

					  // Only -1 turns the account filter off here. An account number of 0 is a
					  // real filter in this method.
					  if(accountNo != -1)
					  {
						  sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
						  paramscount++;
					  }
					  // The date range applies only when both ends are set, counting
					  // DateTime.MinValue as unset. One date alone is ignored, and the range adds
					  // two placeholders.
					  if(fromDt != DateTime.MinValue && toDt != DateTime.MinValue)
					  {
                          // SUBMITTED_DT goes to text and back to a date, which drops the time of
                          // day, so a row matches when its calendar day lies between the two
                          // bounds, both ends included.
                          sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " to_date(to_char(SUBMITTED_DT, 'dd-MON-yyyy')) BETWEEN to_date( @FROM_DT_IN) AND to_date( @TO_DT_IN)");
						  paramscount++;paramscount++;
					  }
					  if(suppNo > 0) 
					  {
                          sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " SUP_NBR = @SUP_NBR_IN ");
						  paramscount++;
					  }
					  // A request for 'DEL' adds no status filter, since the base WHERE already
					  // excludes those rows.
					  if((StringUtil.isNotBlank(status)) && (!(status=="DEL"))) 
					  {
                          sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " STATUS_IND = @STATUS_IND_IN ");
						  paramscount++;
					  }
					  if(StringUtil.isNotBlank(suppTypeCode))
					  {
                          sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " SUP_TYPE_IND = @SUP_TYPE_IND_IN ");
						  paramscount++;
					  }
                      // Keeps only rows whose web_userid is digits, optionally followed by a dot
                      // and more digits, such as 12345 or 12.5.
                      sql = sql + " AND REGEXP_LIKE(web_userid, '^\\d+(\\.\\d+)?$', '') ";
                      // The sort key passes through safeSortExpression before it joins the SQL.
                      // SUBMITTED_DT ASC breaks ties, and the same orderby text also goes to
                      // givePaged.
                      String orderby = " order by " + safeSortExpression(sortExpression) + " " + sortOrder + ", SUBMITTED_DT ASC";
                      sql = sql + orderby;
						  conn = _daoImpl.getDatabaseConnection();
						  pStmt = _daoImpl.CreateIDbCommand(conn, sql);

						  //setting the web information
                    int i = 0;
                    IDbDataParameter[] inParams = _daoImpl.CreateIDbDataParameter(pStmt, paramscount + 2);

                    if (StringUtil.isNotBlank(appType))
                    {
							  // The application type is bound in upper case, so a value such as
							  // 'irp' matches stored upper-case codes.
							  _daoImpl.PopulateIDbDataParameter(inParams[i], "APP_TYPE_IND_IN", (appType.ToUpper())); i++;
						  }
						  // The guards here repeat those above in the same order, so each slot
						  // lines up with its placeholder.
						  if(accountNo != -1)
						  {
							  _daoImpl.PopulateIDbDataParameter(inParams[i], "ACCOUNT_NBR_IN", (accountNo)); i++;
						  }
						  if(fromDt != DateTime.MinValue && toDt != DateTime.MinValue)
						  {
							  // Both bounds are sent as text in day, abbreviated month, year form,
							  // which the to_date calls in the SQL turn back into dates.
							  _daoImpl.PopulateIDbDataParameter(inParams[i], "FROM_DT_IN", (fromDt.ToString("dd-MMM-yyyy"))); i++;
							  _daoImpl.PopulateIDbDataParameter(inParams[i], "TO_DT_IN", (toDt.ToString("dd-MMM-yyyy"))); i++;
						  }
						  if(suppNo > 0) 
						  {
							  _daoImpl.PopulateIDbDataParameter(inParams[i], "SUP_NBR_IN", (suppNo)); i++;
						  }
						  if((StringUtil.isNotBlank(status)) && (!(status=="DEL"))) 
						  {
							  _daoImpl.PopulateIDbDataParameter(inParams[i], "STATUS_IND_IN", (status)); i++;
						  }
						  if(StringUtil.isNotBlank(suppTypeCode))
						  {
							  _daoImpl.PopulateIDbDataParameter(inParams[i], "SUP_TYPE_IND_IN", (suppTypeCode)); i++;
						  }

                          // A totalCount of -1 asks for a fresh count of all matching rows. Any
                          // other value is taken as the known total, so later page requests skip
                          // the count query.
                          if (totalCount == -1)
                          {
                              totalCount = _daoImpl.givePagedCount(conn, inParams, sql);
                          }
						  // givePaged builds the select command for the requested page from the
						  // full SQL, the start index, the page size, the order text and the
						  // total; the DataSet holds only that page.
						  da.SelectCommand = _daoImpl.givePaged(conn, inParams, sql, currentindex, count, orderby, "", totalCount);

						  // Fill runs the paged command and loads its rows into a new table in ds.
						  da.Fill(ds);


				  }
				  catch (Exception exp)
				  {
					  logger.fatal("Exception in WebProcessingDaoSql.searchWebInformation()@" + exp.Message, exp);
					  throw new System.Exception("Exception in WebProcessingDaoSql.searchWebInformation()@" + exp.Message, exp);
				  }
				  finally
				  {
					  // The connection is closed and the unused command disposed whether or not
					  // the fill succeeded.
					  if (conn !=  null) conn.Close();
					  if (pStmt != null) pStmt.Dispose();
				  }
				  logger.debug("Exiting WebProcessingDaoSql.searchWebInformation()");
				  return ds;

			  }		

		/// <summary>Method to search all information in the web processing table</summary>
		/// <param name="suppNo">parameter to search</param>
		/// <param name="accountNo">parameter to search</param>
		/// <param name="fleetNo">parameter to search</param>
		/// <param name="fleetExpCcYy">parameter to search</param>
		/// <param name="fleetExpMM">parameter to search</param>
		/// <param name="status">parameter to search</param>
		/// <param name="webUserId">parameter to search</param>
		/// <param name="appType">parameter to search</param>
		/// <param name="returnYear">parameter to search</param>
		/// <param name="returnQtr">parameter to search</param>
		/// <param name="fuelType">parameter to search</param>
		/// <param name="amndNo">parameter to search</param>
		/// <param name="taxReturn">parameter to search</param>
		/// <param name="currentindex">parameter to search</param>
		/// <param name="sortExpression">parameter to search</param>
		/// <param name="SortDirection">parameter to search</param>
		/// <param name="count">parameter to search</param>
		/// <param name="totalCount">parameter to search</param>
		/// <returns>returns information in DataSet</returns>
		/// <exception  cref="Exception">Exception</exception>
		public DataSet searchWebInformation(short suppNo, int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMM, string status, string webUserId, string appType, int returnYear, int returnQtr, string fuelType, int amndNo, bool taxReturn, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
		{

			// Pages through non-deleted rows of the web process table. taxReturn picks either
			// fleet-expiry and supplement filters on non-tax rows, or return year, quarter, fuel
			// and amendment filters on rows whose SUP_TYPE_IND is 'TAX'.
			logger.debug("Entering in WebProcessingDaoSql.searchWebInformation()");

			IDbDataAdapter da =null;
			IDbConnection conn =null;
			IDbCommand pStmt =null;
			IDataReader rs=null;
			DataSet ds = new DataSet();
			int paramscount = 0;
		Dictionary<string, object> paramInfo = new Dictionary<string, object>();
        paramInfo.Add("SortExpression", sortExpression);
        paramInfo.Add("SortDirection", SortDirection);
        paramInfo.Add("accountNbr", accountNo);
        paramInfo.Add("fltNbr", fleetNo);
        paramInfo.Add("fltExpYear", fleetExpCcYy);
        paramInfo.Add("fltExpMonth", fleetExpMM);
        paramInfo.Add("supNbr", suppNo);
        paramInfo.Add("status", status);
        paramInfo.Add("webUserId", webUserId);
        paramInfo.Add("appType", appType);
        string sortOrder = SortDirection == SortDirection.ASC ? "ASC" : "DESC";


		try {

				  da = _daoImpl.CreateIDbDataAdapter();

						  // Unlike the other overload, this select list includes OFFICE_ID and
						  // PRIORITY_IND but leaves out UID1.
						  String sql = "SELECT ACCOUNT_NBR,\r\n                                FL_NBR,\r\n                                FL_EXP_CCYY,\r\n                                FL_EXP_MM,\r\n                                SUP_NBR,\r\n                                WEB_USERID,\r\n                                CREATE_TS,\r\n                                SUBMITTED_DT,\r\n                                STATUS_IND,\r\n                                MCS_COMMENT,\r\n                                IMAGEFILE,\r\n                                SUP_TYPE_IND,\r\n                                APP_TYPE_IND,\r\n                                RETURN_YEAR,\r\n                                RETURN_QTR,\r\n                                FUEL_TYPE,\r\n                                AMENDMENT_NBR,\r\n                                LAST_UPD_TS,\r\n                                LAST_UPD_USERID, OFFICE_ID, PRIORITY_IND,WORKSTATION_ID                               \r\n                         FROM " + SCHEMA_TRANS + ".MCS_IR_WEB_PROCESS\r\n                         WHERE STATUS_IND NOT IN ('DEL')";

					  // The web user id filter uses isNotBlank, so null or blank means no filter;
					  // the value is bound in upper case further down.
					  if(StringUtil.isNotBlank(webUserId))
					  {
						  sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " WEB_USERID = @WEB_USERID_IN ");
						  paramscount++;
					  }

					  if(accountNo > 0)
					  {
						  sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
						  paramscount++;
					  }

					  if(fleetNo > 0) 
					  {
						  sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " FL_NBR = @FL_NBR_IN ");
						  paramscount++;
					  }
					  // Only one of the two filter groups is used. For example, taxReturn false
					  // with fleetExpCcYy 2024 and suppNo 0 adds only FL_EXP_CCYY, and returnYear
					  // is ignored whatever its value.
					  if(taxReturn.Equals(false))
					  {
						  if(fleetExpCcYy >0)
						  {
							  sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
							  paramscount++;
						  }

						  if(suppNo >0)
						  {
							  sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " SUP_NBR = @SUP_NBR_IN ");
							  paramscount++;
						  }
					  }
					  else
					  {
						  if(returnYear >0)
						  {
							  sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " RETURN_YEAR = @RETURN_YEAR_IN ");
							  paramscount++;
						  }
						  if(returnQtr >0)
						  {
							  sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " RETURN_QTR = @RETURN_QTR_IN ");
							  paramscount++;
						  }
						  // Empty fuelType means no filter. Amendment number 0 is a real filter
						  // here; callers pass a negative number to skip it.
						  if(fuelType != "")
						  {
							  sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " FUEL_TYPE = @FUEL_TYPE_IN ");
							  paramscount++;
						  }
						  if(amndNo >= 0)
						  {
							  sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " AMENDMENT_NBR = @AMENDMENT_NBR_IN ");
							  paramscount++;
						  }
					  }

					  if((StringUtil.isNotBlank(status)) && (!(status=="DEL")))
					  {
						  sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " STATUS_IND = @STATUS_IND_IN ");
						  paramscount++;
					  }
					  // appType is compared only with "", so a null value still adds the
					  // condition.
					  if(appType != "")
					  {
						  sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " APP_TYPE_IND = @APP_TYPE_IND_IN ");
						  paramscount++;
					  }
					  // Selects the branch's row type: non-tax searches drop 'TAX' supplement
					  // rows, and tax searches keep only them.
					  if(taxReturn.Equals(false))
					  {
						  sql = sql + " AND SUP_TYPE_IND != 'TAX' ";
					  }
					  else 
					  {
						  sql = sql + " AND SUP_TYPE_IND = 'TAX' ";
					  }
					  // Same ordering as the other overload: validated key, requested direction,
					  // then SUBMITTED_DT ASC.
					  String orderby = " order by " + safeSortExpression(sortExpression) + " " + sortOrder + ", SUBMITTED_DT ASC";
					  sql = sql + orderby;
					  conn = _daoImpl.getDatabaseConnection();
					  pStmt = _daoImpl.CreateIDbCommand(conn, sql);

					  //setting the web information
                      int i = 0;
                      IDbDataParameter[] inParams = _daoImpl.CreateIDbDataParameter(pStmt, paramscount + 2);

                      if (StringUtil.isNotBlank(webUserId))
                      {
							  // Upper-casing the bound value makes a lower-case web user id match
							  // values stored in upper case.
							  _daoImpl.PopulateIDbDataParameter(inParams[i], "WEB_USERID_IN", (webUserId.ToUpper())); i++;
						  }
						  if(accountNo > 0)
						  {
							  _daoImpl.PopulateIDbDataParameter(inParams[i], "ACCOUNT_NBR_IN", (accountNo)); i++;
						  }
						  if(fleetNo > 0) 
						  {
							  _daoImpl.PopulateIDbDataParameter(inParams[i], "FL_NBR_IN", (fleetNo)); i++;
						  }
						  if(taxReturn.Equals(false))
						  {
							  if(fleetExpCcYy >0)
							  {
								  _daoImpl.PopulateIDbDataParameter(inParams[i], "FL_EXP_CCYY_IN", (fleetExpCcYy)); i++;
							  }
							  if(suppNo >0)
							  {
								  _daoImpl.PopulateIDbDataParameter(inParams[i], "SUP_NBR_IN", (suppNo)); i++;
							  }
						  }
						  else
						  {
							  if(returnYear >0)
							  {
								  _daoImpl.PopulateIDbDataParameter(inParams[i], "RETURN_YEAR_IN", (returnYear)); i++;
							  }
							  if(returnQtr >0)
							  {
								  _daoImpl.PopulateIDbDataParameter(inParams[i], "RETURN_QTR_IN", (returnQtr)); i++;
							  }
							  if(fuelType != "")
							  {
								  _daoImpl.PopulateIDbDataParameter(inParams[i], "FUEL_TYPE_IN", (fuelType)); i++;
							  }
							  if(amndNo >= 0)
							  {
								  _daoImpl.PopulateIDbDataParameter(inParams[i], "AMENDMENT_NBR_IN", (amndNo)); i++;
							  }
						  }
						  if(appType != "")
						  {
							  _daoImpl.PopulateIDbDataParameter(inParams[i], "APP_TYPE_IND_IN", (appType)); i++;
						  }
						  if(StringUtil.isNotBlank(status))
						  {
							  _daoImpl.PopulateIDbDataParameter(inParams[i], "STATUS_IND_IN", (status)); i++;
						  }
                          // As in the other overload, -1 triggers the count query and any other
                          // value is kept.
                          if (totalCount == -1)
                          {
                              totalCount = _daoImpl.givePagedCount(conn, inParams, sql);
                          }
						  // Only the requested page comes back in the DataSet, and totalCount,
						  // passed by ref, gives the caller the total for page navigation.
						  da.SelectCommand = _daoImpl.givePaged(conn, inParams, sql, currentindex, count, orderby, "", totalCount);

						  da.Fill(ds);


				  }
				  catch (Exception exp)
				  {
					  logger.fatal("Exception in WebProcessingDaoSql.searchWebInformation()@" + exp.Message, exp);
					  throw new System.Exception("Exception @ WebProcessingDaoSql.searchWebInformation()@" + exp.Message, exp);
				  }
				  finally
				  {
					  if (conn !=  null) conn.Close();
					  if (pStmt != null) pStmt.Dispose();
					  if (rs != null) rs.Close();
				  }
				  logger.debug("Ending of WebProcessingDaoSql.searchWebInformation()");
				  return ds;
			  }


		/// <summary>
		/// Binds every column of SQL_INS_WEB from the DTO onto the given command. insert is its
		/// only shown caller and passes null for methodName.
		/// </summary>
		private void setstatement(string methodName, IDbCommand pStmt, McsIrWebProcessDto webprocessingDto) 
		{
			// A non-null methodName takes this empty branch, so no parameters are added and the
			// INSERT runs with every placeholder unbound.
			if (methodName != null) {

			}
			else {
                    // Twenty-four slots, one for each placeholder in SQL_INS_WEB, filled by fixed
                    // index; changing the column list means changing this count and the indices
                    // below.
                    IDbDataParameter[] inParams = _daoImpl.CreateIDbDataParameter(pStmt, 24);
                    _daoImpl.PopulateIDbDataParameter(inParams[0], "ACCOUNT_NBR", (webprocessingDto.getAccountNbr()));
                    _daoImpl.PopulateIDbDataParameter(inParams[1], "FL_NBR", (webprocessingDto.getFltNbr()));
                    _daoImpl.PopulateIDbDataParameter(inParams[2], "FL_EXP_CCYY", (webprocessingDto.getFltExpCcyy()));
                    _daoImpl.PopulateIDbDataParameter(inParams[3], "FL_EXP_MM", (webprocessingDto.getFltExpMm()));
                    _daoImpl.PopulateIDbDataParameter(inParams[4], "SUP_NBR", (webprocessingDto.getSuppNbr()));
                    // Only the date part of the submit date is kept, so the stored value is
                    // midnight of that day.
                    _daoImpl.PopulateIDbDataParameter(inParams[5], "SUBMITTED_DT", (webprocessingDto.getSubmitDt().Date));
                    _daoImpl.PopulateIDbDataParameter(inParams[6], "STATUS_IND", (webprocessingDto.getStatus()));
                    _daoImpl.PopulateIDbDataParameter(inParams[7], "MCS_COMMENT", (webprocessingDto.getComment()));
                    _daoImpl.PopulateIDbDataParameter(inParams[8], "WEB_USERID", (webprocessingDto.getWebUserId()));
                    _daoImpl.PopulateIDbDataParameter(inParams[9], "IMAGEFILE", (webprocessingDto.getImageFile()));
                    // CREATE_TS is taken from the DTO rather than from the database, so the caller
                    // sets the creation time.
                    _daoImpl.PopulateIDbDataParameter(inParams[10], "CREATE_TS", (webprocessingDto.CreateTs));
                    _daoImpl.PopulateIDbDataParameter(inParams[11], "SUP_TYPE_IND", (webprocessingDto.getSupplementType()));
                    _daoImpl.PopulateIDbDataParameter(inParams[12], "APP_TYPE_IND", (webprocessingDto.getApplicationType()));
                    _daoImpl.PopulateIDbDataParameter(inParams[13], "RETURN_YEAR", (webprocessingDto.getReturnYear()));
                    _daoImpl.PopulateIDbDataParameter(inParams[14], "RETURN_QTR", (webprocessingDto.getReturnQtr()));
                    _daoImpl.PopulateIDbDataParameter(inParams[15], "FUEL_TYPE", (webprocessingDto.getFuelType()));
                    _daoImpl.PopulateIDbDataParameter(inParams[16], "AMENDMENT_NBR", (webprocessingDto.getAmendmentNbr()));
                    _daoImpl.PopulateIDbDataParameter(inParams[17], "LAST_UPD_TS", (webprocessingDto.getLastUpTs()));
                    _daoImpl.PopulateIDbDataParameter(inParams[18], "LAST_UPD_USERID", (webprocessingDto.getLastUpdUserId()));
                    // UID1 here is the sequence value that insert placed on the DTO just before
                    // this call.
                    _daoImpl.PopulateIDbDataParameter(inParams[19], "UID1", (webprocessingDto.getUId()));
                    _daoImpl.PopulateIDbDataParameter(inParams[20], "OFFICE_ID", (webprocessingDto.OfficeId));
                    _daoImpl.PopulateIDbDataParameter(inParams[21], "PRIORITY_IND", (webprocessingDto.PriorityInd));
                    _daoImpl.PopulateIDbDataParameter(inParams[22], "WORKSTATION_ID", (webprocessingDto.WorkStationId));
                    // SRVC_LOCATION is written only by this insert; no other statement here reads
                    // or updates it.
                    _daoImpl.PopulateIDbDataParameter(inParams[23], "SRVC_LOCATION", (webprocessingDto.SrvcLocation));
                    _daoImpl.AddRange(pStmt, inParams);
			}
		}

	}
}
