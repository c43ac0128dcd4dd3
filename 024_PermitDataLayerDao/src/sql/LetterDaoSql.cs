/*
 * Reads and writes rows of the coo.LETTER table through parameterized SQL text commands built with
 * helpers inherited from BasicDaoSql, and maps each row to and from a LetterDto. Every public
 * method follows the same path: open a connection, create a command, fill a DbParameter array
 * whose size must equal the number of parameters populated, execute, then map any rows with
 * rsToDto. A DbException is logged with the input data and rethrown as DaoException, and the
 * finally block releases the command, the reader and the connection whether or not the call
 * succeeded. The two filtered list queries append AND clauses to a base WHERE clause and count
 * their parameters in a first pass, so the array can be sized before it is filled.
 */
using PermitDataLayer.Dao;
using GenUtil.Dto.OO;
using System;
using System.Collections.Generic;
using GenUtil.Util;
using System.Data.Common;


namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    ///DaoClass : LetterDaoSql  - For accessing table LETTER
    /// </summary>
    public class LetterDaoSql : BasicDaoSql, LetterDao
    {
        /// <summary>
        /// Shared by all instances; each method logs its entry and exit at debug level and any
        /// failure at fatal level.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(LetterDaoSql));

        /// <summary>
        /// Runs the insert and a follow-up SELECT SCOPE_IDENTITY() in one batch, so the reader
        /// returned by ExecuteReader yields the identity generated for the new row in this scope.
        /// LETTER_ID is absent from the column list, and its value comes back from
        /// SCOPE_IDENTITY().
        /// </summary>
        private static string SQL_INSERT_LETTER = @"Insert into coo.LETTER
            (BATCH_IND,
             CAN,
             CREATE_TS,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LETTER_STAT,
             RECORD_ID,
             TEMPLATE_ID,
             TEMPLATE_TYPE,
             TEMPLATE_VERSION)
            values
            (@BATCH_IND,
             @CAN,
             @CREATE_TS,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @LETTER_STAT,
             @RECORD_ID,
             @TEMPLATE_ID,
             @TEMPLATE_TYPE,
             @TEMPLATE_VERSION);
            select SCOPE_IDENTITY();";
      
        /// <summary>
        /// Inserts letterDto and writes the generated key back into its LetterId property, so the
        /// caller's object carries the new id after the call. If SCOPE_IDENTITY() returns NULL the
        /// id is set to 0, and if no row is read the id is left unchanged.
        /// </summary>
        public void insertLetterDto(LetterDto letterDto)
        {
            logger.debug("Entering LetterDaoDb2sp.insertLetterDto()");

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;

            try
            {
                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, SQL_INSERT_LETTER);

                 // Ten parameters, one for each placeholder in SQL_INSERT_LETTER. Adding a column
                 // means raising this count and adding a PopulateDBParameter call; otherwise
                 // paras[paraCnt++] runs past the end of the array or leaves a placeholder without
                 // a value.
                 DbParameter[] paras = CreateDBParameter(dbCmd,10);
                 int paraCnt = 0;
                 PopulateDBParameter(paras[paraCnt++], "BATCH_IND", letterDto.getBatchInd());
                 PopulateDBParameter(paras[paraCnt++], "CAN", letterDto.getCan());
                 PopulateDBParameter(paras[paraCnt++], "CREATE_TS", letterDto.getCreateTs());
                 PopulateDBParameter(paras[paraCnt++], "LAST_UPD_TS", letterDto.getLastUpdTs());
                 PopulateDBParameter(paras[paraCnt++], "LAST_UPD_USERID", letterDto.getLastUpdUserid());
                 PopulateDBParameter(paras[paraCnt++], "LETTER_STAT", letterDto.getLetterStat());
                 PopulateDBParameter(paras[paraCnt++], "RECORD_ID", letterDto.getRecordId());
                 PopulateDBParameter(paras[paraCnt++], "TEMPLATE_ID", letterDto.getTemplateId());
                 PopulateDBParameter(paras[paraCnt++], "TEMPLATE_TYPE", letterDto.getTemplateType());
                 PopulateDBParameter(paras[paraCnt++], "TEMPLATE_VERSION", letterDto.getTemplateVersion());
                dbCmd.Parameters.AddRange(paras);

                //There are no output parameters to be fetched for cmd

                dr = dbCmd.ExecuteReader();
                if (dr.Read())
                {
                    // SCOPE_IDENTITY() comes back as a numeric value rather than an int, so
                    // Convert.ToInt32 is used instead of a cast.
                    letterDto.LetterId=((dr[0] == DBNull.Value) ? 0 : Convert.ToInt32(dr[0]));

                }
                
            }
            //DbException is parent class for all DB .NET exceptions
            catch (DbException exp)
            {
                // Only DbException is caught and wrapped in DaoException. Any other exception
                // passes up unwrapped, and the finally block still runs.
                logger.fatal("Exception in LetterDaoDb2sp.insertLetterDto()-Data["+
                    StringUtil.InvokeMethods(letterDto) + "]" + exp.Message, exp);
                throw new DaoException("Exception in LetterDaoDb2sp.insertLetterDto():" 
                    + exp.Message, exp);
            }
            finally
            {
                // The reader is closed, the command disposed and the connection
                // closed.
                if (dbCmd != null) dbCmd.Dispose();
                if (dr != null) dr.Close();
                if (dbConn != null) dbConn.Close();
            }

                    logger.debug("Exiting LetterDaoDb2sp.insertLetterDto()");
        }

        /// <summary>
        /// Looks a letter up by its key. SELECT * must return every column that rsToDto reads by
        /// name.
        /// </summary>
        private static string SQL_GET_LETTER = @"Select * from coo.LETTER
            where LETTER_ID = @LETTER_ID";
      
        /// <summary>
        /// Returns the letter whose LETTER_ID equals letterId, or null when no row matches. Only
        /// the first row read is mapped.
        /// </summary>
        public LetterDto getLetterDto(int letterId)
        {
            logger.debug("Entering LetterDaoDb2sp.getLetterDto()");
            // criteriaInfo only supplies the text of the error log entry and plays no part in the
            // query.
            Dictionary<string, object> criteriaInfo = new Dictionary<string, object>();
            criteriaInfo.Add("letterId", letterId);

            LetterDto letterDto = null;

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;
            try
            {
                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, SQL_GET_LETTER);

                 DbParameter[] paras = CreateDBParameter(dbCmd,1);
                 int paraCnt = 0;
                 PopulateDBParameter(paras[paraCnt++], "LETTER_ID", letterId);
                dbCmd.Parameters.AddRange(paras);

                //There are no output parameters to be fetched for cmd

                dr = dbCmd.ExecuteReader();
                if (dr.Read())
                {
                    letterDto = rsToDto(dr);
                }
                
            }
            //DbException is parent class for all DB .NET exceptions
            catch (DbException exp)
            {
                logger.fatal("Exception in LetterDaoDb2sp.getLetterDto()-Data["+
                    StringUtil.GiveStringOfParas(criteriaInfo) + "]" + exp.Message, exp);
                throw new DaoException("Exception in LetterDaoDb2sp.getLetterDto():" 
                    + exp.Message, exp);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (dr != null) dr.Close();
                if (dbConn != null) dbConn.Close();
            }

                    logger.debug("Exiting LetterDaoDb2sp.getLetterDto()");

             return letterDto;
        }

        /// <summary>
        /// Base query for fetchLetterDtosForBatchProcess. It already has a WHERE clause, so each
        /// date bound appended there starts with AND.
        /// </summary>
        private static string SQL_GET_LETTER_FOR_BATCH_PROCESS = @"Select * from coo.LETTER
            where BATCH_IND = 'Y'";
      
        /// <summary>
        /// Returns every letter that matches all the given filters. A filter is skipped when its
        /// value is 0 or less (letterId, recordId, can), null or blank (templateId), or
        /// DateTime.MinValue (createTS). With every filter skipped the query returns the whole
        /// table; with no matches the list is empty, never null.
        /// </summary>
        public List<LetterDto> getLetterDto(int letterId, int recordId, string templateId, int can, DateTime createTS)
        {
            logger.debug("Entering LetterDaoDb2sp.getLetterDto()");
            Dictionary<string, object> criteriaInfo = new Dictionary<string, object>();
            criteriaInfo.Add("accountNo", can);
            criteriaInfo.Add("letterId", letterId);
            criteriaInfo.Add("recordId", recordId);
            criteriaInfo.Add("templateId", templateId);
            criteriaInfo.Add("createTS", createTS);
           
            List<LetterDto> letterDtos = new List<LetterDto>();

            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;
            try
            {
                // SQL_GET_LETTER_DETAIL ends in WHERE 1=1, so each filter can be appended as " AND
                // ..." without checking whether it is the first. Example: letterId 5 and can 42,
                // with the rest skipped, give "... WHERE 1=1 AND LETTER_ID = @LETTER_ID AND CAN =
                // @CAN" and a totalParams of 2.
                var criteria = SQL_GET_LETTER_DETAIL;
                int totalParams = 0;
                dbConn = getDatabaseConnection();
                if (letterId > 0)
                {
                    criteria += " AND LETTER_ID = @LETTER_ID";
                    totalParams++;
                }
                if (recordId > 0)
                {
                    criteria += " AND RECORD_ID = @RECORD_ID";
                    totalParams++;
                }
                // templateId is trimmed before it is compared; a null templateId skips
                // the filter.
                if (templateId != null && templateId.Trim() != "")
                {
                    criteria += " AND TEMPLATE_ID = @TEMPLATE_ID";
                    totalParams++;
                }
                if (can > 0)
                {
                    criteria += " AND CAN = @CAN";
                    totalParams++;
                }
                if (createTS != DateTime.MinValue)
                {
                    // Style 101 renders both sides as mm/dd/yyyy text, so the time of day is
                    // dropped and any row created on the same calendar day as createTS matches.
                    criteria += " AND CONVERT(CHAR(10), CREATE_TS,101) = CONVERT(CHAR(10),@CREATE_TS,101)";
                    totalParams++;
                }
                dbCmd = CreateDBCommand(dbConn, criteria);

                 // Sized by totalParams from the first pass. The tests below must stay identical
                 // to those above and in the same order; otherwise the array size and the filled
                 // slots no longer line up with the placeholders in the SQL text.
                 DbParameter[] paras = CreateDBParameter(dbCmd,totalParams);
                 int paraCnt = 0;
                if (letterId > 0)
                {  PopulateDBParameter(paras[paraCnt++], "LETTER_ID", letterId);
                }
                if (recordId > 0)
                {  PopulateDBParameter(paras[paraCnt++], "RECORD_ID", recordId);
                }
                // A templateId made only of spaces counts as absent. A non-blank templateId is
                // sent exactly as passed, without trimming.
                if (templateId != null && templateId.Trim() != "")
                {  PopulateDBParameter(paras[paraCnt++], "TEMPLATE_ID", templateId);
                }
                if (can > 0)
                {  PopulateDBParameter(paras[paraCnt++], "CAN", can);
                }
                if (createTS != DateTime.MinValue)
                {  PopulateDBParameter(paras[paraCnt++], "CREATE_TS", createTS);
                }

                dbCmd.Parameters.AddRange(paras);

                //There are no output parameters to be fetched for cmd

                dr = dbCmd.ExecuteReader();
                // Rows are added in the order the database returns them; this query has no ORDER
                // BY.
                while(dr.Read())
                {
                    var letterDto = rsToDto(dr);
                    letterDtos.Add(letterDto);
                }
                
            }
            //DbException is parent class for all DB .NET exceptions
            catch (DbException exp)
            {
                logger.fatal("Excepton LetterDaoDb2sp.getLetterDto()-Data["+
                    StringUtil.GiveStringOfParas(criteriaInfo) + "]" + exp.Message, exp);
                throw new DaoException("Exception : LetterDaoDb2sp.getLetterDto() : " + exp.Message, exp);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (dr != null) dr.Close();
                if (dbConn != null) dbConn.Close();
            }

                    logger.debug("Exiting LetterDaoDb2sp.getLetterDto()");

             return letterDtos;
        }
        private static string SQL_GET_LETTER_DETAIL = @"Select * from coo.LETTER
            WHERE 1=1";

        /// <summary>
        /// Overwrites every column of the row, CREATE_TS included, with the DTO's values. LETTER_ID
        /// only selects the row.
        /// </summary>
        private static string SQL_UPDATE_LETTER = @"Update coo.LETTER
            set BATCH_IND = @BATCH_IND,
                CAN = @CAN,
                CREATE_TS = @CREATE_TS,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                LETTER_STAT = @LETTER_STAT,
                RECORD_ID = @RECORD_ID,
                TEMPLATE_ID = @TEMPLATE_ID,
                TEMPLATE_TYPE = @TEMPLATE_TYPE,
                TEMPLATE_VERSION = @TEMPLATE_VERSION
            where LETTER_ID = @LETTER_ID
";
      
        /// <summary>
        /// Writes all fields of letterDto to the row with its LetterId. The affected-row count from
        /// ExecuteNonQuery is ignored, so an id that matches no row raises no error and changes
        /// nothing.
        /// </summary>
        public void updateLetterDto(LetterDto letterDto)
        {
            logger.debug("Entering LetterDaoDb2sp.updateLetterDto()");

            DbConnection dbConn = null;
            DbCommand dbCmd = null;

            try
            {
                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, SQL_UPDATE_LETTER);

                 // Eleven parameters: the ten columns in the SET list plus LETTER_ID for the WHERE
                 // clause.
                 DbParameter[] paras = CreateDBParameter(dbCmd,11);
                 int paraCnt = 0;
                 PopulateDBParameter(paras[paraCnt++], "BATCH_IND", letterDto.getBatchInd());
                 PopulateDBParameter(paras[paraCnt++], "CAN", letterDto.getCan());
                 PopulateDBParameter(paras[paraCnt++], "CREATE_TS", letterDto.getCreateTs());
                 PopulateDBParameter(paras[paraCnt++], "LAST_UPD_TS", letterDto.getLastUpdTs());
                 PopulateDBParameter(paras[paraCnt++], "LAST_UPD_USERID", letterDto.getLastUpdUserid());
                 PopulateDBParameter(paras[paraCnt++], "LETTER_ID", letterDto.getLetterId());
                 PopulateDBParameter(paras[paraCnt++], "LETTER_STAT", letterDto.getLetterStat());
                 PopulateDBParameter(paras[paraCnt++], "RECORD_ID", letterDto.getRecordId());
                 PopulateDBParameter(paras[paraCnt++], "TEMPLATE_ID", letterDto.getTemplateId());
                 PopulateDBParameter(paras[paraCnt++], "TEMPLATE_TYPE", letterDto.getTemplateType());
                 PopulateDBParameter(paras[paraCnt++], "TEMPLATE_VERSION", letterDto.getTemplateVersion());
                dbCmd.Parameters.AddRange(paras);

                //There are no output parameters to be fetched for cmd

                dbCmd.ExecuteNonQuery();
                
            }
            //DbException is parent class for all DB .NET exceptions
            catch (DbException exp)
            {
                logger.fatal("Exception in LetterDaoDb2sp.updateLetterDto()-Data["+
                    StringUtil.InvokeMethods(letterDto) + "]" + exp.Message, exp);
                throw new DaoException("Exception in LetterDaoDb2sp.updateLetterDto():" 
                    + exp.Message, exp);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (dbConn != null) dbConn.Close();
            }

                    logger.debug("Exiting LetterDaoDb2sp.updateLetterDto()");
        }

        /// <summary>
        /// Maps the reader's current row to a new LetterDto by column name using the base-class
        /// getters. Callers must already have called Read() and received true. A null reader yields
        /// null.
        /// </summary>
        private LetterDto rsToDto(DbDataReader  dr)
        {
            LetterDto letterDto = null;

            if(dr != null)
            { 
                letterDto = new LetterDto();
                letterDto.setBatchInd(getStringValue(dr, "BATCH_IND"));
                letterDto.setCan(getIntValue(dr, "CAN"));
                letterDto.setCreateTs(getDateTimeValue(dr, "CREATE_TS"));
                letterDto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                letterDto.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                letterDto.setLetterId(getIntValue(dr, "LETTER_ID"));
                letterDto.setLetterStat(getStringValue(dr, "LETTER_STAT"));
                letterDto.setRecordId(getIntValue(dr, "RECORD_ID"));
                letterDto.setTemplateId(getStringValue(dr, "TEMPLATE_ID"));
                letterDto.setTemplateType(getStringValue(dr, "TEMPLATE_TYPE"));
                letterDto.setTemplateVersion(getIntValue(dr, "TEMPLATE_VERSION"));

            }
            return letterDto;
        }

        /// <summary>
        /// MAX over an empty table yields NULL, which getMaxLetterId turns into 0.
        /// </summary>
        private static string SQL_GET_MAX_LETTER_ID = @"SELECT MAX(LETTER_ID) from coo.LETTER";

        /// <summary>
        /// Get the maximum of LETTER_ID from the LETTER table 
        /// </summary>
        public int getMaxLetterId()
        {
            logger.debug("Entering LetterDaoDb2sp.getMaxLetterId()");
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;
            int maxLetterId =0;
            try
            {
                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, SQL_GET_MAX_LETTER_ID);

                dr = dbCmd.ExecuteReader();

                if (dr.Read())
                {
                    maxLetterId = ((dr[0] == DBNull.Value) ? 0 : Convert.ToInt32(dr[0]));
                }
                
            }
            catch (DbException exp)
            {
                // Only the exception is logged here, because this method has no input data to
                // record.
                logger.fatal("Exception in LetterDaoDb2sp.getMaxLetterId():" + exp);
                throw new DaoException("Exception in LetterDaoDb2sp.getMaxLetterId():" 
                    + exp.Message, exp);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (dr != null) dr.Close();
                if (dbConn != null) dbConn.Close();
            }

                    logger.debug("Exiting LetterDaoDb2sp.getMaxLetterId()");

            return maxLetterId;
        }

        /// <summary>
        /// Filters on LETTER_ID, so the result is the largest RECORD_ID among that one letter's
        /// rows. When no row matches, MAX yields NULL, which is returned as 0.
        /// </summary>
        private static string SQL_GET_MAX_RECORD_ID = @"SELECT MAX(RECORD_ID) from coo.LETTER WHERE LETTER_ID=@LETTER_ID";

        /// <summary>
        /// Get the maximum of RECORD_ID from the LETTER table 
        /// </summary>
        public int getMaxRecordId(int letterId)
        {
            logger.debug("Entering LetterDaoDb2sp.getMaxRecordId()");
            Dictionary<string, object> criteriaInfo = new Dictionary<string, object>();
            criteriaInfo.Add("letterId", letterId);
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;
            int maxRecordId = 0;
            try
            {
                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, SQL_GET_MAX_RECORD_ID);

                DbParameter[] paras = CreateDBParameter(dbCmd,1);
                int paraCnt = 0;
                PopulateDBParameter(paras[paraCnt++], "LETTER_ID", letterId);
                dbCmd.Parameters.AddRange(paras);

                dr = dbCmd.ExecuteReader();

                if (dr.Read())
                {
                    maxRecordId = ((dr[0] == DBNull.Value) ? 0 : Convert.ToInt32(dr[0]));
                }
                
            }
            catch (DbException exp)
            {
                logger.fatal("Exception in LetterDaoDb2sp.getMaxRecordId()-Data["+
                    StringUtil.GiveStringOfParas(criteriaInfo) + "]" + exp.Message, exp);
                throw new DaoException("Exception in LetterDaoDb2sp.getMaxRecordId():" 
                    + exp.Message, exp);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (dr != null) dr.Close();
                if (dbConn != null) dbConn.Close();
            }

                    logger.debug("Exiting LetterDaoDb2sp.getMaxRecordId()");

            return maxRecordId;
        }


        /// <summary>
        /// Returns letters with BATCH_IND 'Y', ordered by LETTER_ID, whose CREATE_TS falls between
        /// fromDt and the end of toDt's day. Passing DateTime.MinValue for either bound leaves that
        /// side of the range open.
        /// </summary>
        public List<LetterDto> fetchLetterDtosForBatchProcess(DateTime fromDt, DateTime toDt)
        {
            logger.debug("Entering LetterDaoDb2sp.fetchLetterDtosForBatchProcess()");
            Dictionary<string, object> criteriaInfo = new Dictionary<string, object>();
            criteriaInfo.Add("fromDt", fromDt);
            criteriaInfo.Add("toDt", toDt);
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader dr = null;
            List<LetterDto> letterDtos= new List<LetterDto>();
            int params_cnt = 0;
            try
            {
                var criteria = SQL_GET_LETTER_FOR_BATCH_PROCESS;
                if (fromDt != DateTime.MinValue)
                {
                    criteria += " AND CREATE_TS >= @FROM_DT";
                    params_cnt++;
                }
                if (toDt != DateTime.MinValue)
                {
                    criteria += " AND CREATE_TS < @TO_DT";
                    params_cnt++;
                }
                // ORDER BY must follow every AND clause, so it is appended last.
                criteria += " order by LETTER_ID";
                dbConn = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbConn, criteria);

                // params_cnt is 0, 1 or 2. It is counted with the same tests that are used below
                // to fill the array.
                DbParameter[] paras = CreateDBParameter(dbCmd, params_cnt);
                int paraCnt = 0;
                if (fromDt != DateTime.MinValue)
                {
                    PopulateDBParameter(paras[paraCnt++], "FROM_DT", fromDt);
                }
                if (toDt != DateTime.MinValue)
                {
                    // The upper bound is toDt plus one day, compared with a strict "<", so the
                    // whole of toDt's day is included when toDt is at midnight. Example: fromDt
                    // and toDt both at midnight of the same day select rows created from that
                    // midnight up to, but not including, the next one.
                    PopulateDBParameter(paras[paraCnt++], "TO_DT", toDt.AddDays(1));
                }
                dbCmd.Parameters.AddRange(paras);
                
                dr = dbCmd.ExecuteReader();
                while (dr.Read())
                {
                    letterDtos.Add(rsToDto(dr));
                }
            }
            catch (DbException exp)
            {
                logger.fatal("Exception in LetterDaoDb2sp.fetchLetterDtosForBatchProcess()-Data["+
                    StringUtil.GiveStringOfParas(criteriaInfo) + "]" + exp.Message, exp);
                throw new DaoException("Exception in LetterDaoDb2sp.fetchLetterDtosForBatchProcess():" 
                    + exp.Message, exp);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                if (dr != null) dr.Close();
                if (dbConn != null) dbConn.Close();
            }

                    logger.debug("Exiting LetterDaoDb2sp.fetchLetterDtosForBatchProcess()");

            return letterDtos;
        }

    }
}
