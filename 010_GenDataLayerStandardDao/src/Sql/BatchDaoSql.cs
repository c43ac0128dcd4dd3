/*
 * Reads and writes rows of the MCS_BATCH table under the SCHEMA_TRANS schema, and for the
 * interface listings joins each row to its MCS_IR_SUP row. Methods that reach the database take a
 * connection, a command and parameters from the injected IDao, bind values by placeholder name,
 * run their statement, and close reader, command and connection in finally. Every row read goes
 * through rsToDto, so each query must return the column names that method reads. A failure inside
 * these methods' try blocks is logged as fatal and rethrown as a DaoException carrying the
 * original exception. The SQL texts are fields built once when the object is created; the
 * interface queries add optional filters at call time, where -1 and the empty string mean "no
 * filter", and the paged listing and its count method build the same join and filters.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using System.Collections;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// This class is a Data Access Object for Batch Information like
    /// fetching of batch detail,inserting of batch detail.
    /// </summary>
    public class BatchDaoSql : BasicDao, BatchDao
    {
        public void DeleteBatchRecord(BatchDto bachdto)
        {
        }

        /// <summary>
        /// Selects the listed MCS_BATCH columns for rows whose STATUS is 'P' or 'F'. There are no
        /// parameters and no ORDER BY, so getPendingBatchJob returns the rows in whatever order the
        /// database yields them. The whitespace-only string pieces only pad the text and do not
        /// change the statement. Keep every column that rsToDto reads in this list, because rsToDto
        /// looks each one up by name.
        /// </summary>
        private string SQL_PENDING_BATCH_JOB = " SELECT      ACCOUNT_NBR," +
                           "                   " +
                           "            BATCH_ACTION_IND," +
                           "               " +
                           "            BATCH_END," +
                           "                               " +
                           "            BATCH_ID," +
                           "                                  " +
                           "            BATCH_START," +
                           "                               " +
                           "            DESCRIPTION, " +
                           "                                    " +
                           "            FL_EXP_CCYY," +
                           "                               " +
                           "            FL_EXP_MM," +
                           "                                 " +
                           "            FL_NBR," +
                           "                                    " +
                           "            INPUT_PARAM," +
                           "                               " +
                           "            RESTARTABLE," +
                           "                               " +
                           "            STATUS," +
                           "                                    " +
                           "            SUBMITTED_BY," +
                           "                              " +
                           "            SUBMITTED_DT," +
                           "                              " +
                           "            SUP_NBR," +
                           "            OFFICE_ID,SUPPORT_USERID,WORKSTATION_ID,LAST_UPD_TS,LAST_UPD_USERID     "+
                           "              FROM " + SCHEMA_TRANS + ".MCS_BATCH                            \r\n                 WHERE STATUS='P' OR STATUS='F'";

        private string SQL_UPDATE_BATCH_JOB_STATUS = " UPDATE " + SCHEMA_TRANS + ".MCS_BATCH              \r\n                 SET        STATUS =@STATUS_IN                \r\n                 WHERE      ACCOUNT_NBR =@ACCOUNT_NBR_IN AND  \r\n                            FL_NBR =@FL_NBR_IN AND            \r\n                            FL_EXP_CCYY =@FL_EXP_CCYY_IN AND  \r\n                            FL_EXP_MM =@FL_EXP_MM_IN AND      \r\n                            SUP_NBR =@SUP_NBR_IN AND \r\n                            BATCH_ID =@BATCH_ID";

        /// <summary>
        /// Sets INPUT_PARAM on every row matching account, fl number, expiry year, expiry month and
        /// sup number. BATCH_ID is not part of the filter, so all batches for those five keys
        /// receive the same value in one statement.
        /// </summary>
        private string SQL_UPDATE_BATCH_BY_CAN_FL = "UPDATE " + SCHEMA_TRANS + ".MCS_BATCH         \r\n                  SET INPUT_PARAM =@INPUT_PARAM_IN                 \r\n                  WHERE ACCOUNT_NBR =@ACCOUNT_NBR_IN   \r\n                        AND FL_NBR =@FL_NBR_IN\r\n                        AND FL_EXP_CCYY =@FL_EXP_CCYY_IN\r\n                        AND FL_EXP_MM =@FL_EXP_MM_IN\r\n                        AND SUP_NBR =@SUP_NBR_IN";

        /// <summary>
        /// Inserts one MCS_BATCH row with seventeen columns, each taken from its own placeholder.
        /// BATCH_START, BATCH_END and SUPPORT_USERID are read by the SELECT texts but are not in
        /// this column list, so a new row gets whatever the table supplies for omitted columns. The
        /// last four placeholders carry no _IN suffix, and insertBatchJob must bind exactly those
        /// names.
        /// </summary>
        private string SQL_INSERT_BATCH_JOB =

                          " INSERT INTO " + SCHEMA_TRANS + ".MCS_BATCH (    \r\n " +
                          "                                BATCH_ID,                 \r\n " +
                          "                                BATCH_ACTION_IND,         \r\n " +
                          "                                INPUT_PARAM,              \r\n " +
                          "                                STATUS,                   \r\n " +
                          "                                SUBMITTED_DT,             \r\n " +
                          "                                DESCRIPTION," +
                          "                                    \r\n " +
                          "                                SUBMITTED_BY,             \r\n " +
                          "                                ACCOUNT_NBR,              \r\n " +
                          "                                FL_NBR,                   \r\n " +
                          "                                FL_EXP_CCYY,              \r\n " +
                          "                                FL_EXP_MM,                \r\n " +
                          "                                SUP_NBR,\r\n                                 OFFICE_ID,\r\n                                 RESTARTABLE,WORKSTATION_ID,LAST_UPD_TS,LAST_UPD_USERID)                  \r\n                 VALUES( @BATCH_ID_IN,@BATCH_ACTION_IND_IN,@INPUT_PARAM_IN,@STATUS_IN,@SUBMITTED_DT_IN,@DESCRIPTION_IN,@SUBMITTED_BY_IN,@ACCOUNT_NBR_IN,@FL_NBR_IN,@FL_EXP_CCYY_IN,@FL_EXP_MM_IN,@SUP_NBR_IN,@OFFICE_ID_IN,@RESTARTABLE,@WORKSTATION_ID,@LAST_UPD_TS,@LAST_UPD_USERID)";

        /// <summary>
        /// Returns the latest batch for one account, fl number, expiry year, expiry month and sup
        /// number. The subquery takes MAX(BATCH_ID) over those five keys, and the outer filter
        /// repeats the same keys. Each key appears as a _1 copy for the outer query and a _2 copy
        /// for the subquery, so fetchBatchRecord binds ten parameters from five values. Example: if
        /// batches 7 and 12 exist for the same keys, the row with id 12 comes back.
        /// </summary>
        private string SQL_FETCH_BATCH_RECORD =

                       " SELECT      ACCOUNT_NBR,                              \r\n " +
                       "                               BATCH_ACTION_IND,                         \r\n " +
                       "                               BATCH_END,                                \r\n " +
                       "                               BATCH_ID,                                 \r\n " +
                       "                               BATCH_START,                              \r\n " +
                       "                               DESCRIPTION," +
                       "                                     \r\n " +
                       "                               FL_EXP_CCYY,                              \r\n " +
                       "                               FL_EXP_MM,                                \r\n " +
                       "                               FL_NBR,                                   \r\n " +
                       "                               INPUT_PARAM,                              \r\n " +
                       "                               RESTARTABLE,                              \r\n " +
                       "                               STATUS,                                   \r\n " +
                       "                               SUBMITTED_BY,                             \r\n " +
                       "                               SUBMITTED_DT,                             \r\n " +
                       "                               SUP_NBR,\r\n                                OFFICE_ID,SUPPORT_USERID,WORKSTATION_ID,LAST_UPD_TS,LAST_UPD_USERID \r\n                 FROM " + SCHEMA_TRANS + ".MCS_BATCH                            \r\n                 WHERE ACCOUNT_NBR =@ACCOUNT_NBR_IN_1                   \r\n                               AND FL_NBR =@FL_NBR_IN_1                 \r\n                               AND FL_EXP_CCYY =@FL_EXP_CCYY_IN_1       \r\n                               AND FL_EXP_MM =@FL_EXP_MM_IN_1           \r\n                               AND SUP_NBR =@SUP_NBR_IN_1               \r\n                               AND BATCH_ID IN ( SELECT MAX(BATCH_ID)    \r\n                 FROM  " + SCHEMA_TRANS + ".MCS_BATCH                           \r\n                 WHERE ACCOUNT_NBR =@ACCOUNT_NBR_IN_2                   \r\n                       AND FL_NBR =@FL_NBR_IN_2                         \r\n                       AND FL_EXP_CCYY =@FL_EXP_CCYY_IN_2               \r\n                       AND FL_EXP_MM =@FL_EXP_MM_IN_2                   \r\n                       AND SUP_NBR =@SUP_NBR_IN_2 )";

        private string SQL_FETCH_BATCH_RECORDS =

                       @" SELECT      ACCOUNT_NBR,                              
                               BATCH_ACTION_IND,                         
                               BATCH_END,                                
                               BATCH_ID,                                 
                               BATCH_START,                              
                               DESCRIPTION,                          
                               FL_EXP_CCYY,                              
                               FL_EXP_MM,                                
                               FL_NBR,                                   
                               INPUT_PARAM,                              
                               RESTARTABLE,                              
                               STATUS,                                   
                               SUBMITTED_BY,                             
                               SUBMITTED_DT,                             
                               SUP_NBR,
                               OFFICE_ID ,SUPPORT_USERID,WORKSTATION_ID,LAST_UPD_TS,LAST_UPD_USERID
                 FROM " + SCHEMA_TRANS + @".MCS_BATCH                            
                 WHERE ACCOUNT_NBR =@ACCOUNT_NBR_IN_1                   
                               AND FL_NBR =@FL_NBR_IN_1                 
                               AND FL_EXP_CCYY =@FL_EXP_CCYY_IN_1       
                               AND FL_EXP_MM =@FL_EXP_MM_IN_1           
                               AND SUP_NBR =@SUP_NBR_IN_1               
                               AND BATCH_ID IN ( SELECT MAX(BATCH_ID)    
                 FROM  " + SCHEMA_TRANS + @".MCS_BATCH                           
                 WHERE ACCOUNT_NBR =@ACCOUNT_NBR_IN_2                   
                       AND FL_NBR =@FL_NBR_IN_2                         
                       AND FL_EXP_CCYY =@FL_EXP_CCYY_IN_2               
                       AND FL_EXP_MM =@FL_EXP_MM_IN_2                   
                       AND SUP_NBR =@SUP_NBR_IN_2  
                       AND BATCH_ACTION_IND =@BATCH_ACTION_IND )";

        /// <summary>
        /// Adds one to the highest BATCH_ID in the whole table, with no key filter, and names the
        /// result MAXBATCHID, which is the alias getMaxBatchId reads. On an empty table MAX yields
        /// NULL, and NULL plus one stays NULL.
        /// </summary>
        private string SQL_GET_MAX_BATCH_ID =

                       " SELECT MAX(BATCH_ID)+ 1  AS MAXBATCHID \r\n                 FROM " + SCHEMA_TRANS + ".MCS_BATCH ";


        /// <summary>
        /// Sets STATUS on every row whose INPUT_PARAM equals the bound value. No batch key narrows
        /// the match, so a single call can change several batches at once.
        /// </summary>
        private string UPDATE_BATCH_JOB_STATUS = " UPDATE " + SCHEMA_TRANS + ".MCS_BATCH            \r\n                 SET        STATUS =@STATUS_IN              \r\n                 WHERE      INPUT_PARAM =@INPUT_PARAM_IN";

        /// <summary>
        /// This text is static, unlike the others, so it is built once per type rather than once
        /// per instance. It filters on account, fl number, expiry year, sup number and batch id.
        /// FL_EXP_MM is not among the filters, so updateBatchJobStatusByBatchId binds six
        /// parameters and never reads the month.
        /// </summary>
        private static string SQL_UPDATE_BATCH_JOB_STATUS_BY_BATCH_ID = " UPDATE " + SCHEMA_TRANS + ".MCS_BATCH               \r\n                 SET        STATUS=@STATUS_IN                 \r\n                 WHERE      ACCOUNT_NBR =@ACCOUNT_NBR_IN     \r\n                            AND FL_NBR =@FL_NBR_IN           \r\n                            AND FL_EXP_CCYY =@FL_EXP_CCYY_IN \r\n                            AND SUP_NBR =@SUP_NBR_IN         \r\n                            AND BATCH_ID =@BATCH_ID_IN";

        /// <summary>
        /// Selects rows whose INPUT_PARAM equals the bound value and whose STATUS is 'N'. The query
        /// has no ORDER BY, and fetchBatchCountyRecord keeps only the first row it reads. When
        /// several rows match, the database's row order therefore decides which one is returned.
        /// </summary>
        private string FETCH_BATCH_COUNTY_RECORD =

                        " SELECT        ACCOUNT_NBR,                            \r\n " +
                        "                               BATCH_ACTION_IND,                         \r\n " +
                        "                               BATCH_END,                                \r\n " +
                        "                               BATCH_ID,                                 \r\n " +
                        "                               BATCH_START,                              \r\n " +
                        "                               DESCRIPTION," +
                        "                                     \r\n " +
                        "                               FL_EXP_CCYY,                              \r\n " +
                        "                               FL_EXP_MM,                                \r\n " +
                        "                               FL_NBR,                                   \r\n " +
                        "                               INPUT_PARAM,                              \r\n " +
                        "                               RESTARTABLE,                              \r\n " +
                        "                               STATUS,                                   \r\n " +
                        "                               SUBMITTED_BY,                             \r\n " +
                        "                               SUBMITTED_DT,                             \r\n " +
                        "                               SUP_NBR,\r\n                               OFFICE_ID ,SUPPORT_USERID,WORKSTATION_ID,LAST_UPD_TS,LAST_UPD_USERID                                  \r\n                 FROM " + SCHEMA_TRANS + ".MCS_BATCH                            \r\n                 WHERE         INPUT_PARAM =@INPUT_PARAM_IN AND         \r\n                               STATUS='N'";

        /// <summary>
        /// Joins MCS_IR_SUP and MCS_BATCH on their five shared keys. For each account, fl number,
        /// expiry year and sup number it keeps only the batch with the highest BATCH_ID; the month
        /// is not part of that correlation. The text ends with the last WHERE condition and has no
        /// ORDER BY, so fetchBatchRecordsForInterface can append further " and ..." conditions
        /// directly. DISTINCT drops identical rows that the join may produce.
        /// </summary>
        private string SQL_SELECT_BATCH_BILLING_INTERFACE =

                           @" SELECT DISTINCT B.*, S.SUP_STAT_IND ,S.FL_EXP_MM 
                 FROM " + SCHEMA_TRANS + ".MCS_IR_SUP S," + SCHEMA_TRANS + ".MCS_BATCH  B              \r\n                 WHERE S.ACCOUNT_NBR = B.ACCOUNT_NBR         \r\n                       AND S.FL_NBR = B.FL_NBR               \r\n                       AND S.FL_EXP_CCYY = B.FL_EXP_CCYY     \r\n                       AND S.FL_EXP_MM = B.FL_EXP_MM         \r\n                       AND S.SUP_NBR = B.SUP_NBR             \r\n                       AND B.BATCH_ID = (SELECT MAX(BATCH_ID)\r\n                 FROM " + SCHEMA_TRANS + ".MCS_BATCH                               \r\n                 WHERE ACCOUNT_NBR = B.ACCOUNT_NBR           \r\n                       AND FL_NBR = B.FL_NBR                 \r\n                       AND FL_EXP_CCYY = B.FL_EXP_CCYY       \r\n                       AND SUP_NBR = B.SUP_NBR )";

        #region ADF 00005731

        ///used by the fetchBatchRecordsByBatchIDs operation
        public string SQL_SELECT_BATCHRECORDS_BATCH_ID_WISE =

                       " SELECT        ACCOUNT_NBR,                          \r\n " +
                       "                               BATCH_ACTION_IND,                       \r\n " +
                       "                               BATCH_END,                              \r\n " +
                       "                               BATCH_ID,                               \r\n " +
                       "                               BATCH_START,                            \r\n " +
                       "                               DESCRIPTION," +
                       "                                  \r\n " +
                       "                               FL_EXP_CCYY,                            \r\n " +
                       "                               FL_EXP_MM,                              \r\n " +
                       "                               FL_NBR,                                 \r\n " +
                       "                               INPUT_PARAM,                            \r\n " +
                       "                               RESTARTABLE,                            \r\n " +
                       "                               STATUS,                                 \r\n " +
                       "                               SUBMITTED_BY,                           \r\n " +
                       "                               SUBMITTED_DT,                           \r\n " +
                       "                               SUP_NBR,\r\n                               OFFICE_ID ,SUPPORT_USERID,WORKSTATION_ID ,LAST_UPD_TS,LAST_UPD_USERID                               \r\n                 FROM " + SCHEMA_TRANS + ".MCS_BATCH                          \r\n                 WHERE         BATCH_ID =@BATCH_ID                    \r\n                 ORDER BY      BATCH_ID";

        ///used by the DeleteBatchRecord operation
        public string SQL_DELETE_BATCH_RECORD =

            " DELETE FROM " + SCHEMA_TRANS + ".MCS_BATCH  \r\n                WHERE           BATCH_ID =@BATCH_ID ";

        /// <summary>
        /// Rewrites the status, the restartable flag and the start and end times of the rows with
        /// the given BATCH_ID. Keys, input parameter, submitter and audit columns are left as they
        /// are.
        /// </summary>
        private string SQL_UPDATE_BATCH_BY_BATCH_ID = " UPDATE " + SCHEMA_TRANS + ".MCS_BATCH         \r\n                 SET        STATUS =@STATUS_IN,        \r\n                            RESTARTABLE =@RESTARTABLE, \r\n                            BATCH_START =@BATCH_START, \r\n                            BATCH_END =@BATCH_END      \r\n                 WHERE      BATCH_ID =@BATCH_ID_IN";

        /// <summary>
        /// Selects one batch by BATCH_ID for fetchBatchRecordByBatchID, returning the same columns
        /// as the list-by-ids text. The ORDER BY is on the filtered column, so it does not change
        /// which rows match.
        /// </summary>
        public string SQL_SELECT_BATCH_RECORD_BATCH_ID_WISE =

                       " SELECT      ACCOUNT_NBR,                              \r\n                              BATCH_ACTION_IND,                          \r\n                              BATCH_END,                                 \r\n                              BATCH_ID,                                  \r\n                              BATCH_START,                               \r\n                              DESCRIPTION," +
                       "                                     \r\n                              FL_EXP_CCYY,                               \r\n                              FL_EXP_MM,                                 \r\n                              FL_NBR,                                    \r\n                              INPUT_PARAM,                               \r\n                              RESTARTABLE,                               \r\n                              STATUS,                                    \r\n                              SUBMITTED_BY,                              \r\n                              SUBMITTED_DT,                              \r\n                              SUP_NBR,\r\n                              OFFICE_ID ,SUPPORT_USERID,WORKSTATION_ID ,LAST_UPD_TS,LAST_UPD_USERID                                     \r\n                FROM " + SCHEMA_TRANS + ".MCS_BATCH                             \r\n                WHERE         BATCH_ID =@BATCH_ID                       \r\n                ORDER BY      BATCH_ID";

        /// <summary>
        /// A verbatim SELECT * that returns every batch of one account and fl number, across all
        /// expiry dates, sup numbers and batch ids. Because it returns all table columns, rsToDto
        /// finds each name it looks up, as long as the table has them.
        /// </summary>
        public string SQL_FETCH_BY_CAN_FL = @"SELECT * FROM " + SCHEMA_TRANS + @".MCS_BATCH 
            WHERE ACCOUNT_NBR =@ACCOUNT_NBR_IN
            AND FL_NBR =@FL_NBR_IN";

        #endregion

        /// <summary>
        /// _daoImpl, logger and _isInitialized are not declared in this class, so they are
        /// inherited. Every database method sends connection, command and parameter creation, plus
        /// the typed column reads, through _daoImpl. A null daoImpl is stored as given and only
        /// fails at its first use inside a method's try block, where it turns into a DaoException.
        /// </summary>
        public BatchDaoSql(IDao daoImpl)
        {
            // This field must be set before any other member runs, since rsToDto and all database
            // methods call through it.
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(BatchDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// The getPendingBatchJob method fetch the pending batch jobs from database.
        /// This method creates a connection then create the command and sets command 
        /// text to SQL_PENDING_BATCH_JOB string value.Then execute query increments 
        /// row counter until all the rows are processed.
        /// </summary>
        /// <returns>BatchDto[]</returns>
        public BatchDto[] getPendingBatchJob()
        {
            logger.debug("Entering in BatchDaoSql.getPendingBatchJob()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            // Rows are collected in an untyped ArrayList. ToArray(typeof(BatchDto)) at the end
            // produces a typed BatchDto[], and when no row matches the caller gets an empty array,
            // not null.
            ArrayList batchList = new ArrayList();

            try
            {
                connection = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(connection, SQL_PENDING_BATCH_JOB);

                // The command runs with no parameters, because SQL_PENDING_BATCH_JOB contains no
                // placeholders.
                rs = cmd.ExecuteReader();

                // Each Read advances the reader by one row, and rsToDto maps that current row. The
                // loop adds one DTO per row and stops when Read returns false.
                while (rs.Read())
                {
                    BatchDto batchDto = new BatchDto();
                    batchDto = rsToDto(rs);
                    batchList.Add(batchDto);
                }
            }
            catch (Exception exception)
            {
                // Any exception from opening the connection, building the command, reading or
                // mapping lands here. It is logged at fatal level and passed to a new DaoException
                // whose message starts with the method name. Callers therefore receive a
                // DaoException rather than a provider exception.
                logger.fatal("Exception in BatchDaoSql.getPendingBatchJob()-" +
                    exception.Message, exception);
                throw new DaoException("Exception in BatchDaoSql.getPendingBatchJob()-" +
                    exception.Message, exception);
            }
            finally
            {
                // Cleanup runs on success and on failure, in reverse order of creation: reader,
                // then command, then connection. Each object is null-checked because an earlier
                // step may have thrown before it was assigned.
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending of EntClientDaoSql.getPendingBatchJob()");
            // The cast is valid because ToArray was given typeof(BatchDto) and every element added
            // to the list is a BatchDto.
            return (BatchDto[])batchList.ToArray(typeof(BatchDto));
        }

        /// <summary>
        /// The rsToDto method set the values for the properties from the rs object 
        /// and return the object of the BatchDto class.
        /// This object contain all those values related to any specific member type 
        /// as fetch from the datasbase in bilingReocrd member variable in a specific 
        /// format.
        /// </summary>
        /// <param name="rs"></param>
        /// <returns>BatchDto</returns>
        public BatchDto rsToDto(IDataReader rs)
        {
            BatchDto batchDto = null;

            // A null reader yields a null result instead of an exception. Every caller here passes
            // a reader whose Read has just returned true, so a row is always current when mapping
            // starts.
            if (rs != null)
            {
                batchDto = new BatchDto();
                // The typed getters on _daoImpl look each column up by name. The reader's column
                // order therefore does not matter, but every query that feeds this method must
                // return all of these names.
                batchDto.setBatchId(_daoImpl.getIntValue(rs, "BATCH_ID"));
                batchDto.setAccountNbr(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                // Fl number, expiry year, expiry month and sup number are read as shorts, while
                // batch id and account number are read as ints. These match the int and short
                // parameter types of the fetch methods.
                batchDto.setFltNbr(_daoImpl.getShortValue(rs, "FL_NBR"));
                batchDto.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                batchDto.setFltExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                batchDto.setSuppNbr(_daoImpl.getShortValue(rs, "SUP_NBR"));
                batchDto.setBatchActionInd(_daoImpl.getStringValue(rs, "BATCH_ACTION_IND"));
                batchDto.setInputParam(_daoImpl.getStringValue(rs, "INPUT_PARAM"));
                // The DTO stores the status as a single character, so only the first character of
                // STATUS is kept; a stored 'P' becomes the char 'P'. An empty string has no index
                // 0, so str[0] throws IndexOutOfRangeException, and the calling method reports
                // that as a DaoException.
                string str = _daoImpl.getStringValue(rs, "STATUS");
                batchDto.setStatus(str[0]);
                batchDto.setSubmittedDt(_daoImpl.getDateTimeValue(rs, "SUBMITTED_DT"));
                batchDto.Description = _daoImpl.getStringValue(rs, "DESCRIPTION");
                batchDto.setSubmittedBy(_daoImpl.getStringValue(rs, "SUBMITTED_BY"));
                // The start time, end time and restartable flag go through properties rather than
                // setters. updateBatchByBatchId reads these same properties back when it writes a
                // row.
                batchDto.BATCH_START_TIME = _daoImpl.getDateTimeValue(rs, "BATCH_START");
                batchDto.BATCH_END_TIME = _daoImpl.getDateTimeValue(rs, "BATCH_END");
                batchDto.RESTARTABLE = _daoImpl.getStringValue(rs, "RESTARTABLE");
                // SUPPORT_USERID is selected by most queries but is not copied here. SUP_STATUS,
                // printerName and electronicDeliveryType are not set by this method; the interface
                // methods fill them from joined columns after it returns.
                batchDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");

                // The workstation and last-update fields are read back from the same columns that
                // insertBatchJob writes.
                batchDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                batchDto.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                batchDto.LastUpdUserid = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
            }

            return batchDto;
        }

        /// <summary>
        /// This  method updates the status of a particular batch job using primary key
        /// batch id
        /// </summary>
        /// <param name="batchDto"></param>
        /// <returns>int</returns>
        public int updateBatchJobStatus(BatchDto batchDto)
        {
            logger.debug("Entering in BatchDaoSql.updateBatchJobStatus()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            int n = 0;
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_BATCH_JOB_STATUS);

                // The array has seven slots, one per placeholder in SQL_UPDATE_BATCH_JOB_STATUS,
                // and the counter i walks through them. The slot count must stay at least equal to
                // the number of Populate calls, or parms[i++] throws IndexOutOfRangeException.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 7);
                int i = 0;
                // The status is bound through ToString, so a char status such as 'F' is sent as
                // the one-character string "F".
                _daoImpl.PopulateIDbDataParameter(parms[i++], "STATUS_IN",
                    batchDto.getStatus().ToString());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR_IN",
                    batchDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR_IN",
                        batchDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY_IN",
                        batchDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_MM_IN",
                    batchDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_NBR_IN",
                    batchDto.getSuppNbr());
                // The batch id comes from the BATCH_ID property rather than getBatchId(). The
                // parameter name has no _IN suffix, to match @BATCH_ID in the SQL text.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "BATCH_ID",
                    batchDto.BATCH_ID);
                // AddRange attaches the populated parameters to the command. It has to run before
                // ExecuteNonQuery, or SQL Server rejects the statement because the @ names are
                // undeclared.
                _daoImpl.AddRange(cmd, parms);                                
                n = cmd.ExecuteNonQuery();

                // When no row matches, this throws a DaoException, but the catch below also
                // catches it, logs it and wraps it in a second DaoException. The caller therefore
                // sees the message "Exception in BatchDaoSql.updateBatchJobStatus()-No record
                // found for update.".
                if (n <= 0)
                {
                    throw new DaoException("No record found for update.");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in BatchDaoSql.updateBatchJobStatus()-" +
                    exception.Message, exception);
                throw new DaoException("Exception in BatchDaoSql.updateBatchJobStatus()-" +
                    exception.Message, exception);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending of EntClientDaoSql.updateBatchJobStatus()");
            // On success n is the number of rows updated, which is always at least 1 because zero
            // raises an exception above.
            return n;
        }

        /// <summary>
        /// This  method updates the input parameter of the batch jobs matching
        /// the account, fl and sup keys
        /// </summary>
        /// <param name="batchDto"></param>
        /// <returns>int</returns>
        public int updateBatchByCanFl(BatchDto batchDto)
        {
            logger.debug("Entering in BatchDaoSql.updateBatchByCanFl()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            int n = 0;
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_BATCH_BY_CAN_FL);

                // Six parameters are bound, one for each placeholder. BATCH_ID is not bound
                // because this statement does not filter on it.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int i = 0;
                // The stored input parameter is trimmed of leading and trailing whitespace, so "
                // ABC " is saved as "ABC". A null value makes Trim throw NullReferenceException,
                // which comes back to the caller as a DaoException.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INPUT_PARAM_IN",
                    batchDto.getInputParam().Trim());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR_IN",
                    batchDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR_IN",
                        batchDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY_IN",
                        batchDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_MM_IN",
                    batchDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_NBR_IN",
                    batchDto.getSuppNbr());
                _daoImpl.AddRange(cmd, parms);
                // The affected-row count is returned as it is. Unlike updateBatchJobStatus, zero
                // matching rows is not treated as an error here; the method simply returns 0.
                n = cmd.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in BatchDaoSql.updateBatchByCanFl()-" +
                    exception.Message, exception);
                throw new DaoException("Exception in BatchDaoSql.updateBatchByCanFl()-" +
                    exception.Message, exception);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending of EntClientDaoSql.updateBatchByCanFl()");
            return n;
        }
        /// <summary>
        /// The method insertBatchJob insert values in coulmns in the relavant table
        /// using values in the BatchDto object.
        /// method creates a connection then create the command and sets command text to 
        /// SQL_INSERT_BATCH_JOB.Method creates the parameters (array) for the command.
        /// And set the parameter with the values using values in the BatchDto object.
        /// After setting parameters add the parameter in the command using addRange method.
        /// Execute the command to insert the record.
        /// </summary>
        /// <param name="batchDto"></param>
        /// <returns></returns>
        public int insertBatchJob(BatchDto batchDto)
        {
            logger.debug("Entering in BatchDaoSql.insertBatchJob()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            int v = 0;
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_BATCH_JOB);

                // There are seventeen slots for the seventeen placeholders of
                // SQL_INSERT_BATCH_JOB. They are filled in a different order from the VALUES list,
                // which is harmless because each parameter is matched by its name.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 17);
                int i = 0;
                // Nothing in this method generates the batch id; it is taken from the DTO.
                // getMaxBatchId returns the current maximum plus one, which is a value a caller
                // can put into the DTO before calling here.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "BATCH_ID_IN",
                    batchDto.getBatchId());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR_IN",
                    batchDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR_IN",
                        batchDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY_IN",
                        batchDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_MM_IN",
                    batchDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_NBR_IN",
                    batchDto.getSuppNbr());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "BATCH_ACTION_IND_IN",
                    batchDto.getBatchActionInd());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INPUT_PARAM_IN",
                    batchDto.getInputParam());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "STATUS_IN",
                    batchDto.getStatus().ToString());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUBMITTED_DT_IN",
                    batchDto.getSubmittedDt());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "DESCRIPTION_IN",
                    batchDto.Description);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUBMITTED_BY_IN",
                    batchDto.getSubmittedBy());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID_IN",
                    batchDto.OfficeId);
                // RESTARTABLE, WORKSTATION_ID, LAST_UPD_TS and LAST_UPD_USERID are bound under the
                // bare names that the SQL text uses. Renaming a placeholder on only one side
                // leaves that placeholder unbound.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "RESTARTABLE",
                    batchDto.RESTARTABLE);

                _daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID",
                    batchDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS",
                    batchDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID",
                    batchDto.LastUpdUserid);

                _daoImpl.AddRange(cmd, parms);                
                cmd.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in BatchDaoSql.insertBatchJob()-" +
                    exception.Message, exception);
                throw new DaoException("Exception in BatchDaoSql.insertBatchJob()-" +
                    exception.Message, exception);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending of EntClientDaoSql.insertBatchJob()");
            return v;
        }

        /// <summary>
        /// The method fetchBatchRecord method fetch a particular batch job record 
        /// on the basis of the primary key (accountNbr, fl_nbr, fl_exp_ccyy, 
        /// fl_exp_mm, sup_nbr) from the database.
        /// This method creates a connection then create the command and sets 
        /// command text to SQL_FETCH_BATCH_RECORD string value.
        /// create the parameters (array) for the command.
        /// set the parameter with the values us in each parameter in the method.
        /// After setting parameters add the parameter in the command using addRange method.
        /// Then execute query increments row counter until all the rows are processed.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fl_nbr"></param>
        /// <param name="fl_exp_ccyy"></param>
        /// <param name="fl_exp_mm"></param>
        /// <param name="sup_nbr"></param>
        /// <returns>BatchDto</returns>
        public BatchDto fetchBatchRecord(int accountNbr, short fl_nbr,
            short fl_exp_ccyy, short fl_exp_mm, short sup_nbr)
        {
            logger.debug("Entering in BatchDaoSql.fetchBatchRecord()");
            IDbConnection connection = null;
            IDbCommand cmd = null;

            IDataReader rs = null;
            BatchDto batchDto = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_BATCH_RECORD);

                // Ten parameters are bound. Each of the five key values goes in twice, under _1
                // for the outer filter and _2 for the subquery, because the SQL uses distinct
                // names for the two copies.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 10);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR_IN_1",
                    accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR_IN_1",
                    fl_nbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY_IN_1",
                    fl_exp_ccyy);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_MM_IN_1",
                        fl_exp_mm);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_NBR_IN_1",
                        sup_nbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR_IN_2",
                    accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR_IN_2",
                        fl_nbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY_IN_2",
                        fl_exp_ccyy);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_MM_IN_2",
                    fl_exp_mm);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_NBR_IN_2",
                    sup_nbr);
                _daoImpl.AddRange(cmd, parms);                
                rs = cmd.ExecuteReader();

                // Only the first row read is mapped, and any further rows are ignored. When no
                // batch exists for the keys, batchDto stays null and the caller receives null
                // rather than an exception.
                if (rs.Read())
                {
                    batchDto = rsToDto(rs);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in BatchDaoSql.fetchBatchRecord()-" +
                    exception.Message, exception);
                throw new DaoException("Exception in BatchDaoSql.fetchBatchRecord()-" +
                    exception.Message, exception);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending of  BatchDaoSql.fetchBatchRecord()");
            return batchDto;
        }


        /// <summary>
        /// The method fetchBatchRecords method fetch a particular batch job record 
        /// on the basis of the primary key (accountNbr, fl_nbr, fl_exp_ccyy, 
        /// fl_exp_mm, sup_nbr) and the batch action indicator from the database.
        /// This method creates a connection then create the command and sets 
        /// command text to SQL_FETCH_BATCH_RECORDS string value.
        /// create the parameters (array) for the command.
        /// set the parameter with the values us in each parameter in the method.
        /// After setting parameters add the parameter in the command using addRange method.
        /// Then execute query increments row counter until all the rows are processed.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fl_nbr"></param>
        /// <param name="fl_exp_ccyy"></param>
        /// <param name="fl_exp_mm"></param>
        /// <param name="sup_nbr"></param>
        /// <param name="billingType"></param>
        /// <returns>BatchDto</returns>
        public BatchDto fetchBatchRecords(int accountNbr, short fl_nbr,
            short fl_exp_ccyy, short fl_exp_mm, short sup_nbr, string billingType)
        {
            logger.debug("Entering in BatchDaoSql.fetchBatchRecords()");
            IDbConnection connection = null;
            IDbCommand cmd = null;

            IDataReader rs = null;
            BatchDto batchDto = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_BATCH_RECORDS);

                // Eleven parameters are bound: the ten key copies plus BATCH_ACTION_IND, which is
                // used only inside the subquery.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 11);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR_IN_1",
                    accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR_IN_1",
                    fl_nbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY_IN_1",
                    fl_exp_ccyy);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_MM_IN_1",
                        fl_exp_mm);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_NBR_IN_1",
                        sup_nbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR_IN_2",
                    accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR_IN_2",
                        fl_nbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY_IN_2",
                        fl_exp_ccyy);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_MM_IN_2",
                    fl_exp_mm);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_NBR_IN_2",
                    sup_nbr);
                // billingType is bound to the action indicator, not to STATUS. Example: if ids 5
                // and 9 exist for the keys and only 5 carries the given action, the subquery
                // yields 5 and that row is returned.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "BATCH_ACTION_IND",
                    billingType);
                _daoImpl.AddRange(cmd, parms);
                            
                rs = cmd.ExecuteReader();

                // When no batch of that action exists for the keys, null is returned.
                if (rs.Read())
                {
                    batchDto = rsToDto(rs);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in BatchDaoSql.fetchBatchRecords()-" +
                    exception.Message, exception);
                throw new DaoException("Exception in BatchDaoSql.fetchBatchRecords()-" +
                    exception.Message, exception);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending of  BatchDaoSql.fetchBatchRecords()");
            return batchDto;
        }

        /// <summary>
        /// The method gets the max batch id from the database.
        /// This method creates a connection then create the command and sets 
        /// command text to SQL_GET_MAX_BATCH_ID string value.
        /// Then call the method ExecuteReader to get the result set.
        /// </summary>
        /// <returns>int</returns>
        public int getMaxBatchId()
        {            
            IDbConnection connection = null;
            IDbCommand cmd = null;

            IDataReader rs = null;
            int maxBatchId = 0;

            try
            {
                connection = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(connection, SQL_GET_MAX_BATCH_ID);

                // The aggregate produces at most one row, and its value is read through the
                // MAXBATCHID alias defined in SQL_GET_MAX_BATCH_ID.
                rs = cmd.ExecuteReader();

                if (rs.Read())
                {
                    maxBatchId = _daoImpl.getIntValue(rs, "MAXBATCHID");
                }

                // max check
                if (maxBatchId == 0)
                {
                    // A zero result is replaced with 1. That happens when no row was read, or when
                    // the column read as 0, for example when the stored maximum is -1. Example: a
                    // stored maximum of 41 yields 42, and a read of 0 yields 1.
                    maxBatchId = 1;
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in BatchDaoSql.getMaxBatchId()-" +
                    exception.Message, exception);
                throw new DaoException("Exception in BatchDaoSql.getMaxBatchId()-" +
                    exception.Message, exception);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending of BatchDaoSql.getMaxBatchId()");
            return maxBatchId;
        }

        /// <summary>
        /// This  method updates the status of a particular batch job using input parameter as 
        /// string.
        /// </summary>
        /// <param name="batchDto"></param>
        /// <returns>int</returns>
        public int updateBatchCountyStatus(BatchDto batchDto)
        {
            logger.debug("Entering in BatchDaoSql.updateBatchCountyStatus()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            int v = 0;
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(connection, UPDATE_BATCH_JOB_STATUS);

                // Two parameters are bound: the new status and the INPUT_PARAM value that selects
                // which rows change.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "STATUS_IN",
                    batchDto.getStatus());
                // The input parameter is matched exactly, with no Trim, unlike updateBatchByCanFl,
                // which trims before storing.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INPUT_PARAM_IN",
                    batchDto.getInputParam());                
                _daoImpl.AddRange(cmd, parms);                
                v = cmd.ExecuteNonQuery();
                v = 1;

                if (v <= 0)
                {
                    throw new DaoException("No record found for update.");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in BatchDaoSql.updateBatchCountyStatus()-" +
                    exception.Message, exception);
                throw new DaoException("Exception in BatchDaoSql.updateBatchCountyStatus()-" +
                    exception.Message, exception);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending of EntClientDaoSql.updateBatchCountyStatus()");
            return v;
        }

        /// <summary>
        /// The method fetches a new (status 'N') batch job record 
        /// on the basis of the input parameter from the database.
        /// This method creates a connection then create the command and sets 
        /// command text to FETCH_BATCH_COUNTY_RECORD string value.
        /// create the parameters (array) for the command.
        /// set the parameter with the values us in each parameter in the method.
        /// After setting parameters add the parameter in the command using addRange method.
        /// Then execute query and read the first row.
        /// </summary>
        /// <param name="inputPara"></param>        
        /// <returns>BatchDto</returns>
        public BatchDto fetchBatchCountyRecord(string inputPara)
        {
            logger.debug("Entering in BatchDaoSql.fetchBatchCountyRecord()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            BatchDto batchDto = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(connection, FETCH_BATCH_COUNTY_RECORD);

                // One parameter is bound for the single placeholder; the STATUS='N' condition is
                // fixed in the SQL text.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INPUT_PARAM_IN",
                    inputPara);                
                _daoImpl.AddRange(cmd, parms);                
                rs = cmd.ExecuteReader();

                // Only the first matching row is mapped. When nothing matches, the method returns
                // null.
                if (rs.Read())
                {
                    batchDto = rsToDto(rs);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in BatchDaoSql.fetchBatchCountyRecord()-" +
                    exception.Message, exception);
                throw new DaoException("Exception in BatchDaoSql.fetchBatchCountyRecord()-" +
                    exception.Message, exception);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending of BatchDaoSql.fetchBatchCountyRecord()");
            return batchDto;
        }

        /// <summary>
        /// This  method updates the status of a particular batch job using primary key
        /// including batch id in place of input param
        /// </summary>
        /// <param name="batchDto"></param>
        /// <returns>int</returns>
        public int updateBatchJobStatusByBatchId(BatchDto batchDto)
        {
            logger.debug("Entering in BatchDaoSql.updateBatchJobStatusByBatchId()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            int v = 0;
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_BATCH_JOB_STATUS_BY_BATCH_ID);

                // Six parameters are bound. The DTO's expiry month is never read, because the
                // statement does not filter on FL_EXP_MM.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "STATUS_IN",
                    batchDto.getStatus().ToString());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR_IN",
                    batchDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR_IN",
                    batchDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY_IN",
                    batchDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_NBR_IN",
                    batchDto.getSuppNbr());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "BATCH_ID_IN",
                    batchDto.getBatchId());                          
                _daoImpl.AddRange(cmd, parms);
                // The affected count is returned. If nothing matches, the method returns 0 without
                // raising an exception, unlike updateBatchJobStatus.
                v = cmd.ExecuteNonQuery();

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in BatchDaoSql.updateBatchJobStatusByBatchId()-" +
                    exception.Message, exception);
                throw new DaoException("Exception in BatchDaoSql.updateBatchJobStatusByBatchId()-" +
                    exception.Message, exception);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending of BatchDaoSql.updateBatchJobStatusByBatchId()");
            return v;
        }

        /// <summary>
        /// Lists the latest batch for each account, fl number, expiry year and sup number, joined
        /// with its MCS_IR_SUP row and narrowed by optional filters. A numeric argument of -1 and a
        /// string argument of "" each mean "no filter". Each returned DTO also carries the sup
        /// status indicator from the join.
        /// </summary>
        public List<BatchDto> fetchBatchRecordsForInterface(int Account_nbr,
            short FlNbr, short FlExpYear, short supNbr, string billingType,
            string supStatus)
        {
            logger.debug("Entering in BatchDaoSql.fetchBatchRecordsForInterface()");

            List<BatchDto> batchDtos = new List<BatchDto>();

            // Filters are appended to a local copy of the query. The field keeps its original text
            // because strings are immutable, so successive calls do not accumulate conditions.
            string sqlQuery = SQL_SELECT_BATCH_BILLING_INTERFACE;
            IDbConnection connection = null;
            IDbCommand cmd = null;

            IDataReader rs = null;            
            try
            {
                int paramCount = 0;
                // Numeric filters are written into the SQL as literal numbers; their int and short
                // types allow only digits and a minus sign. Example: Account_nbr 1234 appends "
                // and b.account_nbr = 1234", and FlNbr -1 appends nothing.
                if (Account_nbr != -1)
                {
                    sqlQuery = sqlQuery + " and b.account_nbr = " + Account_nbr.ToString();
                }
                if (FlNbr != -1)
                {
                    sqlQuery = sqlQuery + " and b.fl_nbr = " + FlNbr.ToString();
                }
                if (FlExpYear != -1)
                {
                    sqlQuery = sqlQuery + " and b.fl_exp_ccyy = " + FlExpYear.ToString();
                }
                if (supNbr != -1)
                {
                    sqlQuery = sqlQuery + " and b.sup_nbr = " + supNbr.ToString();
                }
                // The string filters go through named parameters, and paramCount counts them so
                // the parameter array gets exactly as many slots as will be filled. billingType is
                // compared with b.status. A null argument is not equal to "", so it still adds the
                // condition, and the ?? below binds an empty string in its place.
                if (billingType != "")
                {
                    sqlQuery = sqlQuery + " and b.status = @BILLING_TYPE";
                    paramCount++;
                }
                if (supStatus != "")
                {
                    sqlQuery = sqlQuery + " and s.sup_stat_ind = @SUP_STATUS";
                    paramCount++;
                }
                connection = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(connection, sqlQuery);

                // When both strings are empty, no parameter array is created and the query runs
                // with no parameters at all.
                if (paramCount > 0)
                {
                    IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, paramCount);
                    int i = 0;
                    // The same != "" tests decide which slots get filled, which keeps i in step
                    // with paramCount. Example: with only supStatus set, SUP_STATUS takes slot 0
                    // of a one-slot array.
                    if (billingType != "")
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "BILLING_TYPE", billingType ?? string.Empty);
                    if (supStatus != "")
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_STATUS", supStatus ?? string.Empty);
                    _daoImpl.AddRange(cmd, parms);
                }

                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    BatchDto batchDto = rsToDto(rs);

                    // sup_stat_ind comes from MCS_IR_SUP, not from MCS_BATCH, so it is read after
                    // rsToDto and stored in SUP_STATUS.
                    batchDto.SUP_STATUS = _daoImpl.getStringValue(rs, "sup_stat_ind");
                    batchDtos.Add(batchDto);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in BatchDaoSql.fetchBatchRecordsForInterface()-" +
                    exception.Message, exception);
                throw new DaoException("Exception in BatchDaoSql.fetchBatchRecordsForInterface()-" +
                    exception.Message, exception);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending of BatchDaoSql.fetchBatchRecordsForInterface()");
            return batchDtos;
        }

        #region ADF 00005731

        /// <summary>
        /// added to fetch all batch records given the batch ids as a list
        /// </summary>
        /// <param name="batchIds"></param>
        /// <returns></returns>
        public BatchDto[] fetchBatchRecordsByBatchIDs(List<int> batchIds)
        {
            logger.debug("Entering in BatchDaoSql.fetchBatchRecordsByBatchIDs()");
            List<BatchDto> batchDtos = new List<BatchDto>();
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                // One command is created and reused for every id; only its parameters change from
                // pass to pass.
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_SELECT_BATCHRECORDS_BATCH_ID_WISE);

                // Ids are looked up one at a time, one query each. Ids with no row are skipped, so
                // the result can be shorter than the input while keeping the input order of the
                // ids that were found. Duplicate ids produce duplicate DTOs. An empty list returns
                // an empty array, and a null list throws at Count and comes back as a
                // DaoException.
                for (int i = 0; i < batchIds.Count; i++)
                {
                    BatchDto batchDto = null;

                    // A new one-element parameter array binds @BATCH_ID for the current id.
                    IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
                    _daoImpl.PopulateIDbDataParameter(parms[0], "BATCH_ID", batchIds[i]);
                    _daoImpl.AddRange(cmd, parms);
                    
                    rs = cmd.ExecuteReader();
                    if (rs.Read())
                    {
                        batchDto = rsToDto(rs);
                        batchDtos.Add(batchDto);
                    }

                    // The reader is closed before the next pass runs the command again, because a
                    // SqlClient connection without multiple active result sets cannot open a
                    // second reader while one is open. The parameters are then cleared, so the
                    // next pass adds a single @BATCH_ID instead of a second one.
                    if (rs != null) rs.Close();

                    //cleanup
                    cmd.Parameters.Clear();
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in BatchDaoSql.fetchBatchRecordsByBatchIDs()-" +
                    exception.Message, exception);
                throw new DaoException("Exception in BatchDaoSql.fetchBatchRecordsByBatchIDs()-" +
                    exception.Message, exception);
            }
            finally
            {
                // If an exception interrupts a pass, that pass's reader is still open, and this
                // line closes it.
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending BatchDaoSql.fetchBatchRecordsByBatchIDs()");
            return batchDtos.ToArray();
        }
        
        /// <summary>
        /// added to delete the batch record for given batch ID
        /// </summary>
        /// <param name="batchID"></param>
        public void DeleteBatchRecord(int batchID)
        {
            logger.debug("Entering BatchDaoSql.DeleteBatchRecord()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();

                // Deletes every row with the given BATCH_ID. The affected count is not checked, so
                // an id that does not exist completes without error.
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_BATCH_RECORD);

                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(parms[0], "BATCH_ID", batchID);
                _daoImpl.AddRange(cmd, parms);
                
                cmd.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in BatchDaoSql.DeleteBatchRecord()-" +
                    exception.Message, exception);
                throw new DaoException("Exception in BatchDaoSql.DeleteBatchRecord()-" +
                    exception.Message, exception);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending of BatchDaoSql.DeleteBatchRecord()");
        }
        
        /// <summary>
        /// added for update the batch record by batch_Id
        /// </summary>
        /// <param name="batchDto"></param>
        /// <returns></returns>
        public int updateBatchByBatchId(BatchDto batchDto)
        {
            logger.debug("Entering BatchDaoSql.updateBatchByBatchId()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            int n = 0;
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_BATCH_BY_BATCH_ID);

                // Five parameters are bound, matching the five placeholders. The WHERE clause uses
                // @BATCH_ID_IN, while the SET clause uses the bare names @RESTARTABLE,
                // @BATCH_START and @BATCH_END.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 5);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "STATUS_IN",
                    batchDto.STATUS.ToString());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "RESTARTABLE",
                    batchDto.RESTARTABLE);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "BATCH_ID_IN",
                    batchDto.getBatchId());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "BATCH_START",
                    batchDto.BATCH_START_TIME);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "BATCH_END",
                    batchDto.BATCH_END_TIME);

                _daoImpl.AddRange(cmd, parms);                
                // The affected count is returned. When no row has the given id, the method returns
                // 0 without raising an exception.
                n = cmd.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in BatchDaoSql.updateBatchByBatchId()-" +
                    exception.Message, exception);
                throw new DaoException("Exception in BatchDaoSql.updateBatchByBatchId()-" +
                    exception.Message, exception);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("exiting BatchDaoSql.updateBatchByBatchId()");
            return n;
        }
        
        /// <summary>
        /// Fetches a batch record on the basis of batch id
        /// </summary>
        /// <param name="BatchId"></param>
        /// <returns></returns>
        public BatchDto fetchBatchRecordByBatchID(int BatchId)
        {
            logger.debug("Entering in BatchDaoSql.fetchBatchRecordByBatchID()");
            BatchDto batchDto = null;
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(connection, SQL_SELECT_BATCH_RECORD_BATCH_ID_WISE);

                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(parms[0], "BATCH_ID", BatchId);
                _daoImpl.AddRange(cmd, parms);
                
                rs = cmd.ExecuteReader();
                // Only the first row is mapped. When no batch has this id, batchDto stays null and
                // null is returned.
                if (rs.Read())
                {
                    batchDto = rsToDto(rs);
                }

                if (rs != null) rs.Close();

                //cleanup
                cmd.Parameters.Clear();
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in BatchDaoSql.fetchBatchRecordByBatchID()-" +
                    exception.Message, exception);
                throw new DaoException("Exception in BatchDaoSql.fetchBatchRecordByBatchID()-" +
                    exception.Message, exception);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending of BatchDaoSql.fetchBatchRecordByBatchID()");
            return batchDto;
        }

        /// <summary>
        /// Returns one page of the same latest-batch join as the unpaged overload, also restricted
        /// to one batch action. The rows are sorted by a column and direction the caller chooses,
        /// and each DTO also gets the reprint comment and the electronic delivery type.
        /// fetchBatchRecordsForInterfaceCount builds the same join, action condition and filters
        /// without paging.
        /// </summary>
        public List<BatchDto> fetchBatchRecordsForInterface(string SortExpression,
            SortDirection SortDirection, int Account_nbr, short FlNbr, short FlExpYear,
            short supNbr, string billingType, string supStatus, int pageNbr, int pageSize,
            string batchActionCode, ref int totalNbr)
        {
             logger.debug("Entering BatchDaoSql.fetchBatchRecordsForInterface()");
            
            List<BatchDto> batchDtos = new List<BatchDto>();

            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            string queryCondition = string.Empty;
            try
            {
                // Only BATCH_CREDENTIAL_ACTION selects credential batches; any other code,
                // including null, falls back to BATCH_BILLING_ACTION. The chosen constant is
                // embedded as a quoted literal inside the subquery, so the latest batch is chosen
                // only among rows of that action.
                if (batchActionCode == Constants.BATCH_CREDENTIAL_ACTION)
                {
                    queryCondition = " AND BATCH_ACTION_IND = '" +
                        Constants.BATCH_CREDENTIAL_ACTION + "'";
                }
                else
                {
                    queryCondition = " AND BATCH_ACTION_IND = '" +
                        Constants.BATCH_BILLING_ACTION + "'";
                }
                // Any value other than SortDirection.ASC sorts in descending order. The text
                // starts with a space, which it keeps when it is joined into the ORDER BY.
                string sortDir = (SortDirection == SortDirection.ASC
                    ? " ASC" : " DESC");

                // Prefix table/view name.
                if (StringUtil.equalsIgnoreCaseOr(
                    SortExpression, new string[] {"ACCOUNT_NBR","FL_NBR",
                        "FL_EXP_CCYY", "SUP_NBR", "SUP_STAT_IND"}))
                {
                    // Key columns and SUP_STAT_IND are qualified with the MCS_IR_SUP alias s, and
                    // STATUS and BATCH_ACTION_IND with the MCS_BATCH alias b, because the join
                    // exposes the key names on both tables. The match ignores case but keeps the
                    // caller's spelling, so "account_nbr" becomes "s.account_nbr". Any other name
                    // is left unqualified.
                    SortExpression = "s." + SortExpression;
                }
                else if (StringUtil.equalsIgnoreCaseOr(
                    SortExpression, new string[] {"STATUS", "BATCH_ACTION_IND"}))
                {
                    SortExpression = "b." + SortExpression;
                }
                // Builds a CTE named TempEntries that numbers each joined row with ROW_NUMBER over
                // the chosen sort. {ORDER_BY} is a marker that is replaced once the sort column
                // has been quoted. The CTE's opening parenthesis is left open so that the filters
                // appended below land inside it.
                String sqlQuery = @"with TempEntries as 
                     (Select row_number() over (order by {ORDER_BY}) row1,
                     b.*, s.sup_stat_ind,s.RPRNT_COMMENT,s.ELEC_DELIVERY_TYPE from " + SCHEMA_TRANS + @".MCS_IR_SUP s, " +
                         SCHEMA_TRANS + @".MCS_BATCH  b 
                      where s.Account_nbr = b.Account_nbr 
                      and s.fl_nbr = b.fl_nbr 
                      and s.fl_exp_ccyy = b.fl_exp_ccyy 
                      and s.fl_exp_mm = b.fl_exp_mm 
                      and s.sup_nbr = b.sup_nbr 
                      and b.batch_id = (select max(batch_id) from " + SCHEMA_TRANS + @".MCS_BATCH  where account_nbr = b.account_nbr 
                                 and fl_nbr = b.fl_nbr 
                                 and fl_exp_ccyy = b.fl_exp_ccyy 
                                 and sup_nbr = b.sup_nbr " + queryCondition + ") ";

                // paramCount starts at 2 because the page number and page size are always bound;
                // each string filter that is present adds one more.
                int paramCount = 2;
                // As in the unpaged overload, -1 skips a numeric filter, and any other value is
                // written into the text as a literal number.
                if (Account_nbr != -1)
                {
                    sqlQuery = sqlQuery + " and b.account_nbr = " + Account_nbr.ToString();
                }
                if (FlNbr != -1)
                {
                    sqlQuery = sqlQuery + " and b.fl_nbr = " + FlNbr.ToString();
                }
                if (FlExpYear != -1)
                {
                    sqlQuery = sqlQuery + " and b.fl_exp_ccyy = " + FlExpYear.ToString();
                }
                if (supNbr != -1)
                {
                    sqlQuery = sqlQuery + " and b.sup_nbr = " + supNbr.ToString();
                }
                if (billingType != "")
                {
                    sqlQuery = sqlQuery + " and b.status = @BILLING_TYPE";
                    paramCount++;
                }
                if (supStatus != "")
                {
                    sqlQuery = sqlQuery + " and s.sup_stat_ind = @SUP_STATUS";
                    paramCount++;
                }
                // This closes the CTE. Every filter above therefore restricts the rows before they
                // are numbered, so row1 runs from 1 to n over the filtered set only.
                sqlQuery += ")";

                // Keeps the numbered rows that belong to the requested page, with page numbers
                // starting at 1. Example: page 3 with size 20 gives (3-1)*20+1 = 41 through 3*20 =
                // 60. Page 0 gives -19 through 0 and so returns no rows.
                String sqlQuery1 = "SELECT * FROM TempEntries "
                   + "WHERE row1 BETWEEN (@PAGE_N0-1)*@PAGE_SIZE+1 "
                   + "AND @PAGE_N0*@PAGE_SIZE ";

                // The sort column is quoted before it is substituted in. Example: "s.ACCOUNT_NBR"
                // with a descending sort becomes "[s].[ACCOUNT_NBR]  DESC" in the OVER clause; the
                // double space comes from the leading space of sortDir.
                sqlQuery = sqlQuery.Replace("{ORDER_BY}", QuoteSortColumn(SortExpression) + " " + sortDir) + sqlQuery1;

                connection = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(connection, sqlQuery);

                // The slots are filled in a fixed order: page number, page size, then billing type
                // and sup status when present. The count computed above sizes the array exactly.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, paramCount);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PAGE_N0", pageNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PAGE_SIZE", pageSize);
                if (billingType != "")
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "BILLING_TYPE", billingType ?? string.Empty);
                if (supStatus != "")
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_STATUS", supStatus ?? string.Empty);
                _daoImpl.AddRange(cmd, parms);
                
                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    BatchDto batchDto = rsToDto(rs);
                    // Three DTO fields come from MCS_IR_SUP columns in the join: SUP_STATUS from
                    // sup_stat_ind, electronicDeliveryType from ELEC_DELIVERY_TYPE, and
                    // printerName from RPRNT_COMMENT. The row1 column is returned too but never
                    // read.
                    batchDto.SUP_STATUS = _daoImpl.getStringValue(rs, "sup_stat_ind");
                    batchDto.electronicDeliveryType = _daoImpl.getStringValue(rs, "ELEC_DELIVERY_TYPE");
                    batchDto.printerName = _daoImpl.getStringValue(rs, "RPRNT_COMMENT");
                    batchDtos.Add(batchDto);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in BatchDaoSql.fetchBatchRecordsForInterface()-" +
                    exception.Message, exception);
                throw new DaoException("Exception in BatchDaoSql.fetchBatchRecordsForInterface()-" +
                    exception.Message, exception);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending of BatchDaoSql.fetchBatchRecordsForInterface()");
            return batchDtos;            
        }

        /// <summary>
        /// Wraps each dot-separated part of the sort expression in SQL Server identifier brackets
        /// using SqlCommandBuilder.QuoteIdentifier, which also doubles any ']' inside a part. The
        /// result is therefore read as column names, not as SQL text. Example: "b.STATUS" becomes
        /// "[b].[STATUS]" and "x]y" becomes "[x]]y]". Each part is trimmed first, and a null
        /// expression throws at Split.
        /// </summary>
        private static string QuoteSortColumn(string sortExpression)
        {
            // The builder is used only for its quoting and needs no connection; the using block
            // disposes it after the join.
            using (SqlCommandBuilder builder = new SqlCommandBuilder())
            {
                string[] parts = sortExpression.Split('.');
                for (int p = 0; p < parts.Length; p++)
                {
                    parts[p] = builder.QuoteIdentifier(parts[p].Trim());
                }
                return string.Join(".", parts);
            }
        }

        /// <summary>
        /// Counts the rows that the paged listing numbers before it pages. It uses the same join,
        /// the same latest-batch subquery with the action condition and the same optional filters,
        /// without any sort or page bounds. Passing the same arguments to both methods keeps the
        /// total consistent with the pages.
        /// </summary>
        public int fetchBatchRecordsForInterfaceCount(int Account_nbr,
            short FlNbr, short FlExpYear, short supNbr, string billingType,
            string supStatus, string batchActionCode)
        {   
            int totalCount = 0;
            logger.debug("Entering BatchDaoSql.fetchBatchRecordsForInterfaceCount()");            
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            string queryCondition = string.Empty;

            // The action condition is built outside the try block. It falls back to
            // BATCH_BILLING_ACTION for any code other than BATCH_CREDENTIAL_ACTION, the same way
            // the paged listing does.
            if (batchActionCode == Constants.BATCH_CREDENTIAL_ACTION)
            {
                queryCondition = " AND BATCH_ACTION_IND = '" +
                    Constants.BATCH_CREDENTIAL_ACTION + "'";
            }
            else
            {
                queryCondition = " AND BATCH_ACTION_IND = '" +
                    Constants.BATCH_BILLING_ACTION + "'";
            }

            try
            {
                String sqlQuery = @"Select count(*) as RecordCount from " + SCHEMA_TRANS + @".MCS_IR_SUP s, " + SCHEMA_TRANS + @".MCS_BATCH  b 
                      where s.Account_nbr = b.Account_nbr 
                      and s.fl_nbr = b.fl_nbr 
                      and s.fl_exp_ccyy = b.fl_exp_ccyy 
                      and s.fl_exp_mm = b.fl_exp_mm 
                      and s.sup_nbr = b.sup_nbr 
                      and b.batch_id = (select max(batch_id) from " + SCHEMA_TRANS + @".MCS_BATCH  where account_nbr = b.account_nbr 
                                 and fl_nbr = b.fl_nbr 
                                 and fl_exp_ccyy = b.fl_exp_ccyy 
                                 and sup_nbr = b.sup_nbr " + queryCondition + " ) ";

                // Unlike the paged query, paramCount starts at 0 because there are no page
                // parameters. With both string filters empty, no parameters are added at all.
                int paramCount = 0;
                if (Account_nbr != -1)
                {
                    sqlQuery = sqlQuery + " and b.account_nbr = " + Account_nbr.ToString();
                }
                if (FlNbr != -1)
                {
                    sqlQuery = sqlQuery + " and b.fl_nbr = " + FlNbr.ToString();
                }
                if (FlExpYear != -1)
                {
                    sqlQuery = sqlQuery + " and b.fl_exp_ccyy = " + FlExpYear.ToString();
                }
                if (supNbr != -1)
                {
                    sqlQuery = sqlQuery + " and b.sup_nbr = " + supNbr.ToString();
                }
                if (billingType != "")
                {
                    sqlQuery = sqlQuery + " and b.status = @BILLING_TYPE";
                    paramCount++;
                }
                if (supStatus != "")
                {
                    sqlQuery = sqlQuery + " and s.sup_stat_ind = @SUP_STATUS";
                    paramCount++;
                }
                connection = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(connection, sqlQuery);

                if (paramCount > 0)
                {
                    IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, paramCount);
                    int i = 0;
                    if (billingType != "")
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "BILLING_TYPE", billingType ?? string.Empty);
                    if (supStatus != "")
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_STATUS", supStatus ?? string.Empty);
                    _daoImpl.AddRange(cmd, parms);
                }

                rs = cmd.ExecuteReader();

                // COUNT(*) returns a single row, and the loop keeps the last value it reads. The
                // value is read straight from the record rather than through _daoImpl. A DBNull
                // reads as 0, and if no row were read totalCount would stay 0.
                while (rs.Read())
                {
                    totalCount = (((IDataRecord)rs)["RecordCount"]) == System.DBNull.Value ? 0 : Convert.ToInt32(((IDataRecord)rs)["RecordCount"]);

                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in BatchDaoSql.fetchBatchRecordsForInterfaceCount()-" +
                    exception.Message, exception);
                throw new DaoException("Exception in BatchDaoSql.fetchBatchRecordsForInterfaceCount()-" +
                    exception.Message, exception);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending of BatchDaoSql.fetchBatchRecordsForInterfaceCount()");
            return totalCount;
        }

        /// <summary>
        /// added to fetch all batch billing records list given the account_nbr and fl_nbr
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="flNbr"></param>
        /// <returns></returns>
        public List<BatchDto> fetchBatchRecordByCanFlNbr(int accountNbr, short flNbr)
        {
            logger.debug("Entering BatchDaoSql.fetchBatchRecordByCanFlNbr()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            List<BatchDto> batchDtos = new List<BatchDto>();

            try
            {
                connection = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_BY_CAN_FL);

                // Two parameters are bound, for the account and the fl number. Every batch for
                // that pair is returned, in the database's order since the query has no ORDER BY,
                // and an empty list comes back when none exist.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 2);
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", flNbr);
                _daoImpl.AddRange(cmd, parms);
                
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    // Each row is mapped through rsToDto; the SELECT * returns every table column,
                    // including those the mapping reads.
                    batchDtos.Add(rsToDto(rs));
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in BatchDaoSql.fetchBatchRecordByCanFlNbr()-" +
                    exception.Message, exception);
                throw new DaoException("Exception in BatchDaoSql.fetchBatchRecordByCanFlNbr()-" +
                    exception.Message, exception);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending of BatchDaoSql.fetchBatchRecordByCanFlNbr()");
            return batchDtos;
        }       

        #endregion
    }
}
