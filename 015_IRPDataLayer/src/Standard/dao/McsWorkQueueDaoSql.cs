/*
 * Reads and writes rows of the MCS_WORK_QUEUE table through the injected IDao helper, which
 * supplies connections, commands, parameters, typed column reads and paging. Each public method
 * opens its own connection, binds named parameters, runs one statement and then disposes the
 * command and closes the connection in a finally block, so no connection or transaction is shared
 * between calls. The single-row and by-run reads both map rows through rsToDto, getMaxUid asks a
 * stored procedure for a number, and getMcsWorkQueueDetails builds a filtered, sorted, paged
 * report over three joined tables. That report then fills its REASONS column row by row from the
 * second injected DAO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao {
    /// <summary>
    /// Database errors reach callers as DaoException wrapping the DbException, except in getMaxUid,
    /// which wraps any exception in a plain Exception.
    /// </summary>
    public class McsWorkQueueDaoSql : BasicDao, McsWorkQueueDao {
        /// <summary>
        /// Used only by getMcsWorkQueueDetails, to fetch the reason rows that are concatenated into
        /// each report row.
        /// </summary>
        private readonly McsWorkQueueReasonsDao _mcsWorkQueueReasonsDao;

        /// <summary>
        /// Both dependencies are stored as given; nothing here checks them for null, so a null
        /// daoImpl fails on the first query rather than at construction.
        /// </summary>
        public McsWorkQueueDaoSql(IDao daoImpl, McsWorkQueueReasonsDao mcsWorkQueueReasonsDao) {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsWorkQueueDaoSql));
            _isInitialized = true;
            _mcsWorkQueueReasonsDao = mcsWorkQueueReasonsDao;
        }

        /// <summary>
        /// Writes every column, QUEUE_ID included, so the caller must supply the key, for example
        /// from getMaxUid.
        /// </summary>
        public void insertMcsWorkQueueDto(McsWorkQueueDto mcsWorkQueueDto) {
            logger.debug("Entering McsWorkQueueDaoSql.insertMcsWorkQueueDto()");
            IDbConnection dbConnection = null;
            IDbCommand command = null;

            try {
                dbConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(dbConnection, SQL_INSERT_MCS_WORK_QUEUE);
                // The array size must equal the number of Populate calls that follow; adding a
                // column means changing this count, the list below and the INSERT text together.
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(command, 11);
                int ic = 0;
                // The post-increment walks the array in step with the calls, so the first call
                // fills slot 0 and the eleventh fills slot 10.
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "ACCOUNT_NBR", mcsWorkQueueDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "CREATE_TS", mcsWorkQueueDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "CREATE_USERID", mcsWorkQueueDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "LAST_UPD_TS", mcsWorkQueueDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "LAST_UPD_USERID", mcsWorkQueueDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "OFFICE_ID", mcsWorkQueueDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "QUEUE_ID", mcsWorkQueueDto.QueueId);
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "RUN_NBR", mcsWorkQueueDto.RunNbr);
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "STATUS", mcsWorkQueueDto.Status);
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "UID1", mcsWorkQueueDto.Uid1);
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "WORKSTATION_ID", mcsWorkQueueDto.WorkstationId);
                _daoImpl.AddRange(command, parameterArray);
                command.ExecuteNonQuery();
            } catch (DbException e) {
                logger.fatal("Exception in McsWorkQueueDaoSql.insertMcsWorkQueueDto()-Data[" + SerializationUtil.InvokeMethods(mcsWorkQueueDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsWorkQueueDaoSql.insertMcsWorkQueueDto():" + e.Message, e);
            } finally {
                if (command != null) {
                    command.Dispose();
                }

                if (dbConnection != null) {
                    dbConnection.Close();
                }
            }

            logger.debug("Exiting McsWorkQueueDaoSql.insertMcsWorkQueueDto()");
        }

        /// <summary>
        /// Returns null when no row has the given QUEUE_ID, so callers must test the result before
        /// use.
        /// </summary>
        public McsWorkQueueDto getMcsWorkQueueDto(int queueId) {
            logger.debug("Entering McsWorkQueueDaoSql.getMcsWorkQueueDto()");
            // This dictionary is built only to be serialized into the error log if the query
            // fails.
            Dictionary<string, object> inputData = new Dictionary<string, object>();
            inputData.Add("queueId", queueId);
            McsWorkQueueDto mcsWorkQueueDto = null;
            IDbConnection dbConnection = null;
            IDbCommand command = null;
            IDataReader reader = null;

            try {
                dbConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_MCS_WORK_QUEUE);
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(command, 1);
                int ic = 0;
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "QUEUE_ID", queueId);
                _daoImpl.AddRange(command, parameterArray);
                reader = command.ExecuteReader();

                // Only the first row is read; QUEUE_ID is looked up as a single-row key, and any
                // further rows would be ignored.
                if (reader.Read()) {
                    mcsWorkQueueDto = rsToDto(reader);
                }
            } catch (DbException e) {
                logger.fatal("Exception in McsWorkQueueDaoSql.getMcsWorkQueueDto()-Data[" + SerializationUtil.GiveStringOfParas(inputData) + "]:" + e.Message);
                throw new DaoException("Exception in McsWorkQueueDaoSql.getMcsWorkQueueDto():" + e.Message, e);
            } finally {
                if (command != null) {
                    command.Dispose();
                }

                if (reader != null) {
                    reader.Close();
                }

                if (dbConnection != null) {
                    dbConnection.Close();
                }
            }

            logger.debug("Exiting McsWorkQueueDaoSql.getMcsWorkQueueDto()");
            return mcsWorkQueueDto; 
        }

        /// <summary>
        /// Returns an empty list, never null, when the run has no queue rows.
        /// </summary>
        public List<McsWorkQueueDto> getMcsWorkQueueDtoListByRunNbr(int runNbr) {
            logger.debug("Entering McsWorkQueueDaoSql.getMcsWorkQueueDtoListByRunNbr()");
            Dictionary<string, object> inputData = new Dictionary<string, object>();
            inputData.Add("queueId", runNbr);
            List<McsWorkQueueDto> mcsWorkQueueDtoList = new List<McsWorkQueueDto>();
            IDbConnection dbConnection = null;
            IDbCommand command = null;
            IDataReader reader = null;

            try {
                dbConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_MCS_WORK_QUEUE_BY_RUN_NBR);
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(command, 1);
                int ic = 0;
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "RUN_NBR", runNbr);
                _daoImpl.AddRange(command, parameterArray);
                reader = command.ExecuteReader();

                // Each row becomes its own DTO through rsToDto, in whatever order the database
                // returns them, since the query has no ORDER BY.
                while (reader.Read()) {
                    mcsWorkQueueDtoList.Add(rsToDto(reader));
                }
            } catch (DbException e) {
                logger.fatal("Exception in McsWorkQueueDaoSql.getMcsWorkQueueDtoListByRunNbr()-Data[" + SerializationUtil.GiveStringOfParas(inputData) + "]:" + e.Message);
                throw new DaoException("Exception in McsWorkQueueDaoSql.getMcsWorkQueueDtoListByRunNbr():" + e.Message, e);
            } finally {
                if (command != null) {
                    command.Dispose();
                }

                if (reader != null) {
                    reader.Close();
                }

                if (dbConnection != null) {
                    dbConnection.Close();
                }
            }

            logger.debug("Exiting McsWorkQueueDaoSql.getMcsWorkQueueDtoListByRunNbr()");
            return mcsWorkQueueDtoList;
        }

        /// <summary>
        /// Overwrites every non-key column from the DTO, including the creation fields, so a
        /// partially filled DTO clears the columns it leaves unset.
        /// </summary>
        public void updateMcsWorkQueueDto(McsWorkQueueDto mcsWorkQueueDto) {
            logger.debug("Entering McsWorkQueueDaoSql.updateMcsWorkQueueDto()");
            IDbConnection dbConnection = null;
            IDbCommand command = null;

            try {
                dbConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(dbConnection, SQL_UPDATE_MCS_WORK_QUEUE);
                // Eleven parameters: ten SET values plus the key used in the WHERE clause.
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(command, 11);
                int ic = 0;
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "ACCOUNT_NBR", mcsWorkQueueDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "CREATE_TS", mcsWorkQueueDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "CREATE_USERID", mcsWorkQueueDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "LAST_UPD_TS", mcsWorkQueueDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "LAST_UPD_USERID", mcsWorkQueueDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "OFFICE_ID", mcsWorkQueueDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "RUN_NBR", mcsWorkQueueDto.RunNbr);
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "STATUS", mcsWorkQueueDto.Status);
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "UID1", mcsWorkQueueDto.Uid1);
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "WORKSTATION_ID", mcsWorkQueueDto.WorkstationId);
                // QUEUE_ID is bound last, matching its place in the statement's WHERE clause after
                // the SET list.
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "QUEUE_ID", mcsWorkQueueDto.QueueId);
                _daoImpl.AddRange(command, parameterArray);
                // The affected-row count is not checked, so updating a QUEUE_ID that does not
                // exist completes without error.
                command.ExecuteNonQuery();
            } catch (DbException e) {
                logger.fatal("Exception in McsWorkQueueDaoSql.updateMcsWorkQueueDto()-Data[" + SerializationUtil.InvokeMethods(mcsWorkQueueDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsWorkQueueDaoSql.updateMcsWorkQueueDto():" + e.Message, e);
            } finally {
                if (command != null) {
                    command.Dispose();
                }

                if (dbConnection != null) {
                    dbConnection.Close();
                }
            }

            logger.debug("Exiting McsWorkQueueDaoSql.updateMcsWorkQueueDto()");
        }

        /// <summary>
        /// The affected-row count is ignored, so deleting a missing QUEUE_ID simply removes nothing
        /// and returns normally.
        /// </summary>
        public void deleteMcsWorkQueueDto(int queueId) {
            logger.debug("Entering McsWorkQueueDaoSql.deleteMcsWorkQueueDto()");
            Dictionary<string, object> inputData = new Dictionary<string, object>();
            inputData.Add("queueId", queueId);
            IDbConnection dbConnection = null;
            IDbCommand command = null;

            try {
                dbConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(dbConnection, SQL_DELETE_MCS_WORK_QUEUE);
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(command, 1);
                int ic = 0;
                _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "QUEUE_ID", queueId);
                _daoImpl.AddRange(command, parameterArray);
                command.ExecuteNonQuery();
            } catch (DbException e) {
                logger.fatal("Exception in McsWorkQueueDaoSql.deleteMcsWorkQueueDto()-Data[" + SerializationUtil.GiveStringOfParas(inputData) + "]:" + e.Message);
                throw new DaoException("Exception in McsWorkQueueDaoSql.deleteMcsWorkQueueDto():" + e.Message, e);
            } finally {
                if (command != null) {
                    command.Dispose();
                }

                if (dbConnection != null) {
                    dbConnection.Close();
                }
            }

            logger.debug("Exiting McsWorkQueueDaoSql.deleteMcsWorkQueueDto()");
        }

        /// <summary>
        /// Maps the current reader row by column name, so the SELECT must return every column named
        /// here; a null reader yields a null DTO.
        /// </summary>
        private McsWorkQueueDto rsToDto(IDataReader dr) {
            logger.debug("Entering McsIrWebProcessDocDaoSql().rsToDto()");
            McsWorkQueueDto mcsWorkQueueDto = null;

            // The reader must already be positioned on a row by Read(); this method never advances
            // it.
            if (dr != null) {
                mcsWorkQueueDto = new McsWorkQueueDto();
                mcsWorkQueueDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                mcsWorkQueueDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsWorkQueueDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mcsWorkQueueDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsWorkQueueDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsWorkQueueDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsWorkQueueDto.QueueId = _daoImpl.getIntValue(dr, "QUEUE_ID");
                mcsWorkQueueDto.RunNbr = _daoImpl.getIntValue(dr, "RUN_NBR");
                mcsWorkQueueDto.Status = _daoImpl.getStringValue(dr, "STATUS");
                mcsWorkQueueDto.Uid1 = _daoImpl.getIntValue(dr, "UID1");
                mcsWorkQueueDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }

            logger.debug("Exiting McsIrWebProcessDocDaoSql().rsToDto()");
            return mcsWorkQueueDto; 
        }

        /// <summary>
        /// Runs a stored procedure instead of SQL text and returns the first column of its first
        /// row converted to int; if the procedure returns no row, the result stays at 1.
        /// </summary>
        public int getMaxUid() {
            logger.debug("Entering McsWorkQueueDaoSql.getMaxUid()");
            IDbConnection dbConnection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            int maxUid = 1;
            try {
                dbConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(dbConnection, SQL_MAX_UID);
                // SQL_MAX_UID holds only a procedure name, so the command type must be
                // StoredProcedure for the provider to execute it.
                command.CommandType = System.Data.CommandType.StoredProcedure; 
                dataReader = command.ExecuteReader();

                if (dataReader.Read()) {
                    // Convert.ToInt32 accepts numeric types other than int, such as decimal or
                    // long, but throws if the value is out of int range or is DBNull.
                    maxUid = Convert.ToInt32(dataReader.GetValue(0));
                }
            } catch (Exception e) {
                logger.fatal("Exception in  McsWorkQueueDaoSql.getMaxUid() - Exception @ " + e.ToString());
                throw new Exception("Exception @ McsWorkQueueDaoSql.getMaxUid() @ " + e.Message, e);
            } finally {
                if (dbConnection != null) {
                    dbConnection.Close();
                }

                if (dataReader != null) {
                    dataReader.Close(); 
                }

                if (command != null) {
                    command.Dispose();
                }
            }

            logger.debug("Exiting McsWorkQueueDaoSql.getMaxUid()");
            return maxUid;
        }

        /// <summary>
        /// Builds the report query, applies only the filters whose inputs are set, pages it, and
        /// returns the page as a DataSet. TotalCount is in and out: pass zero or less to have it
        /// computed, or pass an earlier count to skip the count query on later pages.
        /// </summary>
        public DataSet getMcsWorkQueueDetails(DateTime ReportDate, string VIN, int AccountNo, string Status, string SortExpression, SortDirection SortDirection, int PageNbr, int PageSize, ref int TotalCount) {
            logger.debug("Entering McsWorkQueueDaoSql.getMcsWorkQueueDetails()");
            // ReportDate, VIN, AccountNo and Status are recorded here only for the error log; the
            // sort and paging inputs are not.
            Dictionary<string, object> inputData = new Dictionary<string, object>();
            inputData.Add("ReportDate", ReportDate);
            inputData.Add("VIN", VIN);
            inputData.Add("AccountNo", AccountNo);
            inputData.Add("Status", Status); 
            IDbConnection dbConnection = null;
            IDbCommand command = null;
            IDbDataAdapter dataAdapter = null;
            DataSet dataSet = new DataSet();
            string sql = SQL_GET_MCS_WORK_QUEUE_DETAILS;
            // Counts the filters that are applied, so the parameter array can be created with
            // exactly that size before any parameter is filled.
            int TotalParameterCount = 0;
            // Any value other than ASCENDING sorts descending.
            string orderBy = SortDirection == SortDirection.ASCENDING ? "ASC" : "DESC";
            // The sort text goes into the SQL as-is and cannot be bound, so everything except
            // letters, digits, underscore and dot is removed; "A.HEADER_DT desc" becomes
            // "A.HEADER_DTdesc", and a null expression becomes an empty string.
            string safeSortExpression = Regex.Replace(SortExpression ?? string.Empty, @"[^A-Za-z0-9_.]", string.Empty);

            try {
                dataAdapter = _daoImpl.CreateIDbDataAdapter();

                // DateTime.MinValue stands for no date filter; any other date restricts rows to
                // that header date.
                if (ReportDate != System.DateTime.MinValue) {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.HEADER_DT = @HEADER_DT");
                    TotalParameterCount++;
                }

                if (StringUtil.isNotBlank(VIN)) {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " B.VIN_ID = @VIN_ID");
                    TotalParameterCount++;
                }

                // Zero or negative account numbers mean no account filter.
                if (AccountNo > 0) {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " C.ACCOUNT_NBR = @ACCOUNT_NBR");
                    TotalParameterCount++;
                }

                if (StringUtil.isNotBlank(Status)) {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " C.STATUS = @STATUS");
                    TotalParameterCount++;
                }

                // The ORDER BY is added after all filter conditions, because further conditions
                // appended after it would not be valid SQL.
                sql = sql + " ORDER BY " + safeSortExpression + " " + orderBy + " ";
                dbConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(dbConnection, sql);
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(command, TotalParameterCount);
                int ic = 0;

                // These four checks must repeat the four above in the same order; with a date and
                // an account number of 5 but no VIN or status, the count is 2, slot 0 gets
                // HEADER_DT and slot 1 gets ACCOUNT_NBR.
                if (ReportDate != System.DateTime.MinValue) {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "HEADER_DT", ReportDate);
                }

                if (StringUtil.isNotBlank(VIN)) {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "VIN_ID", VIN);
                }

                if (AccountNo > 0) {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "ACCOUNT_NBR", AccountNo);
                }

                if (StringUtil.isNotBlank(Status)) {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[ic++], "STATUS", Status);
                }

                // The count uses the same filtered SQL and parameters as the page query, so both
                // describe the same result set.
                if (TotalCount <= 0) {
                    TotalCount = _daoImpl.givePagedCount(dbConnection, parameterArray, sql);
                }

                // The paged select command receives the sort expression and direction separately
                // as well as inside the SQL text, along with the total count.
                dataAdapter.SelectCommand = _daoImpl.givePaged(dbConnection, parameterArray, sql, PageNbr, PageSize, safeSortExpression, orderBy, TotalCount);
                dataAdapter.Fill(dataSet);

                // Reasons are loaded only when the page has rows; each page row costs one more
                // query to the reasons DAO.
                if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0) {
                    List<McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtoList = new List<McsWorkQueueReasonsDto>();

                    foreach (DataRow dr in dataSet.Tables[0].Rows) {
                        // The list is replaced on every row, so each row only gets reasons for its
                        // own QUEUE_ID.
                        mcsWorkQueueReasonsDtoList = _mcsWorkQueueReasonsDao.getMcsWorkQueueReasonsDtoListByQueueId(Convert.ToInt32(dr["QUEUE_ID"]));

                        if (mcsWorkQueueReasonsDtoList.Count > 0) {
                            foreach (McsWorkQueueReasonsDto entity in mcsWorkQueueReasonsDtoList)
                            {
                                // Reason texts are joined with no separator, in list order;
                                // reasons "A" and "B" turn the empty REASONS column into "AB".
                                dr["REASONS"] = dr["REASONS"]?.ToString() + entity.ReasonTxt;
                            }
                        }
                    }                    
                }
            } catch (DbException e) {
                logger.fatal("Exception in McsWorkQueueDaoSql.getMcsWorkQueueDetails()-Data[" + SerializationUtil.GiveStringOfParas(inputData) + "]:" + e.Message);
                throw new DaoException("Exception in McsWorkQueueDaoSql.getMcsWorkQueueDetails():" + e.Message, e);
            } finally {
                if (command != null) {
                    command.Dispose();
                }

                if (dbConnection != null) {
                    dbConnection.Close();
                }
            }

            logger.debug("Exiting McsWorkQueueDaoSql.getMcsWorkQueueDetails()");
            return dataSet;
        }

        //**********************************************************************
        // SQL STATEMENTS BELOW
        //**********************************************************************

        private static string SQL_INSERT_MCS_WORK_QUEUE = "Insert into " + BasicDao.OOSCHEMA_TRANS + ".MCS_WORK_QUEUE\r\n" +
            "            (ACCOUNT_NBR,\r\n" +
"             CREATE_TS,\r\n" +
"             CREATE_USERID,\r\n" +
"             LAST_UPD_TS,\r\n" +
"             LAST_UPD_USERID,\r\n" +
"             OFFICE_ID,\r\n" +
"             QUEUE_ID,\r\n" +
"             RUN_NBR,\r\n" +
"             STATUS,\r\n" +
"             UID1,\r\n" +
"             WORKSTATION_ID)\r\n" +
"            values\r\n" +
"            ( @ACCOUNT_NBR,\r\n" +
"\t\t\t\t@CREATE_TS,\r\n" +
"\t\t\t\t@CREATE_USERID,\r\n" +
"\t\t\t\t@LAST_UPD_TS,\r\n" +
"\t\t\t\t@LAST_UPD_USERID,\r\n" +
"\t\t\t\t@OFFICE_ID,\r\n" +
"\t\t\t\t@QUEUE_ID,\r\n" +
"\t\t\t\t@RUN_NBR,\r\n" +
"\t\t\t\t@STATUS,\r\n" +
"\t\t\t\t@UID1,\r\n" +
"\t\t\t\t@WORKSTATION_ID)";

        /// <summary>
        /// SELECT * returns every column in the table, which rsToDto reads by name.
        /// </summary>
        private static string SQL_GET_MCS_WORK_QUEUE = "Select * from " + BasicDao.OOSCHEMA_TRANS + ".MCS_WORK_QUEUE\r\n" +
"            where QUEUE_ID = @QUEUE_ID";

        /// <summary>
        /// QUEUE_ID appears only in the WHERE clause, so an update can never change a row's key.
        /// </summary>
        private static string SQL_UPDATE_MCS_WORK_QUEUE = "Update " + BasicDao.OOSCHEMA_TRANS + ".MCS_WORK_QUEUE\r\n" +
"            set ACCOUNT_NBR = @ACCOUNT_NBR,\r\n" +
"                CREATE_TS = @CREATE_TS,\r\n" +
"                CREATE_USERID = @CREATE_USERID,\r\n" +
"                LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
"                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
"                OFFICE_ID = @OFFICE_ID,\r\n" +
"                RUN_NBR = @RUN_NBR,\r\n" +
"                STATUS = @STATUS,\r\n" +
"                UID1 = @UID1,\r\n" +
"                WORKSTATION_ID = @WORKSTATION_ID\r\n" +
"            where QUEUE_ID = @QUEUE_ID";

        /// <summary>
        /// Removes at most the row with this key, since the query matches on QUEUE_ID only.
        /// </summary>
        private static string SQL_DELETE_MCS_WORK_QUEUE = "Delete from " + BasicDao.OOSCHEMA_TRANS + ".MCS_WORK_QUEUE\r\n" +
"            where QUEUE_ID = @QUEUE_ID";

        /// <summary>
        /// Can match many rows; getMcsWorkQueueDtoListByRunNbr returns all of them.
        /// </summary>
        private static string SQL_GET_MCS_WORK_QUEUE_BY_RUN_NBR = "Select * from " + BasicDao.OOSCHEMA_TRANS + ".MCS_WORK_QUEUE\r\n" +
"            where RUN_NBR = @RUN_NBR";

        /// <summary>
        /// A procedure name rather than a query, executed by getMaxUid with
        /// CommandType.StoredProcedure; it is qualified with SCHEMA, not OOSCHEMA_TRANS.
        /// </summary>
        private static string SQL_MAX_UID = SCHEMA + ".SEQUENCE_MCS_WORK_QUEUE_QUEUE_ID";

        /// <summary>
        /// Joins header to detail on RUN_NBR and detail to queue on RUN_NBR and UID1, with the join
        /// conditions already in the WHERE clause so optional filters can be appended after them.
        /// REASONS starts as an empty literal column that getMcsWorkQueueDetails fills afterwards,
        /// and the text has no ORDER BY of its own because one is appended.
        /// </summary>
        private static string SQL_GET_MCS_WORK_QUEUE_DETAILS = "SELECT A.HEADER_DT,\r\n" +
"                                    B.*,\r\n" +
"                                    C.QUEUE_ID,\r\n" +
"                                    C.ACCOUNT_NBR,\r\n" +
"                                    C.STATUS,\r\n" +
"                                    '' as REASONS\r\n" +
"                                        FROM " + SCHEMA + ".MCS_GRATIS_WORKQUEUE_HEADER A,\r\n" +
"                                            " + SCHEMA + ".MCS_GRATIS_WORKQUEUE_DETAIL B,\r\n" +
"                                            " + BasicDao.OOSCHEMA_TRANS + ".MCS_WORK_QUEUE C\r\n" +
"                                                WHERE A.RUN_NBR=B.RUN_NBR\r\n" +
"                                                    AND B.RUN_NBR  =C.RUN_NBR\r\n" +
"                                                    AND B.UID1     =C.UID1";
    }
}
