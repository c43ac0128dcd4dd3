/*
 * Reads and writes letter template rows in the coo.LETTER_TEMPLATE table, converting between them
 * and LetterTemplateDto. Each public method opens its own connection through the base-class
 * helpers, builds a command from a SQL string held in a field, fills named parameters and runs it.
 * It then releases the command, reader and connection in a finally block. Every row read back
 * passes through rsToDto. A row is addressed by template id, version and type, and
 * getMaxLetterVersionId and the max-version query let callers work with the newest version of an
 * id and type. Database errors are logged with the input values and rethrown as DaoException.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Dto.OO;
using GenUtil.Permit.Dto;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql {
    /// <summary>
    /// Implements LetterTemplateDao on top of BasicDaoSql, whose helpers do the provider-specific
    /// work: getDatabaseConnection, CreateDBCommand, CreateDBParameter, PopulateDBParameter and the
    /// typed get*Value readers. Besides the logger, the class keeps only SQL strings as fields, so
    /// no state carries over between calls.
    /// </summary>
    public class LetterTemplateDaoSql : BasicDaoSql, LetterTemplateDao {

        /// <summary>
        /// Shared by every instance. Each public method logs its entry and exit at debug level and
        /// logs database failures at fatal level before rethrowing.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(LetterTemplateDaoSql));

        private static string SQL_INSERT_LETTER_TEMPLATE =
            @"Insert into coo.LETTER_TEMPLATE
            (CREATE_TS,
             CREATE_USERID,
             DESCRIPTION,
             EFF_DT,
             EXP_DT,
             FILE_NAME,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             TEMPLATE_CATEGORY,
             TEMPLATE_ID,
             TEMPLATE_STAT,
             TEMPLATE_VERSION,
             APPLICATION,
             TEMPLATE_TYPE)
            values
            (@CREATE_TS,
             @CREATE_USERID,
             @DESCRIPTION,
             @EFF_DT,
             @EXP_DT,
             @FILE_NAME,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @TEMPLATE_CATEGORY,
             @TEMPLATE_ID,
             @TEMPLATE_STAT,
             @TEMPLATE_VERSION,
             @APPLICATION,
             @TEMPLATE_TYPE)";

        /// <summary>
        /// Writes one new row from the DTO on its own connection. A DbException is logged with the
        /// DTO's values and rethrown as DaoException. Any other exception, including the one raised
        /// by a null DTO at the first getter, passes up unlogged, though the finally block still
        /// releases the command and connection.
        /// </summary>
        public void insertLetterTemplateDto(LetterTemplateDto letterTemplateDto) {
            logger.debug("Entering LetterTemplateDaoDb2sp.insertLetterTemplateDto()");
            DbConnection connection = null;
            DbCommand dbCommand = null;

            try {
                connection = getDatabaseConnection();
                dbCommand = CreateDBCommand(connection, SQL_INSERT_LETTER_TEMPLATE);
                // The count passed here must match the number of PopulateDBParameter calls that
                // follow, fourteen, one for each placeholder in the insert statement.
                DbParameter[] dbParams = CreateDBParameter(dbCommand, 14);
                int paramIndex = 0;
                PopulateDBParameter(dbParams[paramIndex++], "CREATE_TS", letterTemplateDto.getCreateTs());
                PopulateDBParameter(dbParams[paramIndex++], "CREATE_USERID", letterTemplateDto.getCreateUserid());
                PopulateDBParameter(dbParams[paramIndex++], "DESCRIPTION", letterTemplateDto.getDescription());
                PopulateDBParameter(dbParams[paramIndex++], "EFF_DT", letterTemplateDto.getEffDt());
                PopulateDBParameter(dbParams[paramIndex++], "EXP_DT", letterTemplateDto.getExpDt());
                PopulateDBParameter(dbParams[paramIndex++], "FILE_NAME", letterTemplateDto.getFileName());
                PopulateDBParameter(dbParams[paramIndex++], "LAST_UPD_TS", letterTemplateDto.getLastUpdTs());
                PopulateDBParameter(dbParams[paramIndex++], "LAST_UPD_USERID", letterTemplateDto.getLastUpdUserid());
                PopulateDBParameter(dbParams[paramIndex++], "TEMPLATE_CATEGORY", letterTemplateDto.getTemplateCategory());
                PopulateDBParameter(dbParams[paramIndex++], "TEMPLATE_ID", letterTemplateDto.getTemplateId());
                PopulateDBParameter(dbParams[paramIndex++], "TEMPLATE_STAT", letterTemplateDto.getTemplateStat());
                PopulateDBParameter(dbParams[paramIndex++], "TEMPLATE_VERSION", letterTemplateDto.getTemplateVersion());
                PopulateDBParameter(dbParams[paramIndex++], "APPLICATION", letterTemplateDto.getApplication());
                PopulateDBParameter(dbParams[paramIndex++], "TEMPLATE_TYPE", letterTemplateDto.getTemplateType());
                // Parameters are attached to the command only after all of them are filled, so the
                // command never runs with a partial set.
                dbCommand.Parameters.AddRange(dbParams);
                // The affected-row count is ignored, so returning normally means only that the
                // statement ran without a DbException.
                dbCommand.ExecuteNonQuery();
            } catch (DbException dbEx)
            {
                // The DTO is passed to StringUtil.InvokeMethods and the result is placed between
                // Data[ and ] in the log line. The original DbException is kept as the inner
                // exception of the DaoException.
                logger.fatal("Exception in LetterTemplateDaoDb2sp.insertLetterTemplateDto()-Data[" + StringUtil.InvokeMethods(letterTemplateDto) + "]" + dbEx.Message, dbEx);
                throw new DaoException("Exception in LetterTemplateDaoDb2sp.insertLetterTemplateDto():" + dbEx.Message, dbEx);
            } finally 
            {
                // Cleanup runs on success and on any exception. The null checks cover a failure
                // raised before the command or the connection was created.
                if (dbCommand != null) 
                {
                    dbCommand.Dispose();
                }
                if (connection != null) 
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting LetterTemplateDaoDb2sp.insertLetterTemplateDto()");
        }

        /// <summary>
        /// Looks up a row by its full address of id, version and type.
        /// </summary>
        private static string SQL_GET_LETTER_TEMPLATE = 
            @"Select * from coo.LETTER_TEMPLATE
            where TEMPLATE_ID = @TEMPLATE_ID
              and TEMPLATE_VERSION = @TEMPLATE_VERSION and TEMPLATE_TYPE = @TEMPLATE_TYPE";

        /// <summary>
        /// Returns the matching row mapped through rsToDto, or null when no row matches. paraMap
        /// only feeds the failure log message and plays no part in the query.
        /// </summary>
        public LetterTemplateDto getLetterTemplateDto(String templateId, int templateVersion, String templateType)  {
            logger.debug("Entering LetterTemplateDaoDb2sp.getLetterTemplateDto()");
            Dictionary<String, Object> paraMap = new Dictionary<String, Object>();
            paraMap.Add("templateId", templateId);
            paraMap.Add("templateVersion", templateVersion);
            paraMap.Add("templateType", templateType);

            LetterTemplateDto letterTemplateDto = null;

            DbConnection connection = null;
            DbCommand dbCommand = null;
            DbDataReader dr = null;

            try
            {
                connection = getDatabaseConnection();
                dbCommand = CreateDBCommand(connection, SQL_GET_LETTER_TEMPLATE);
                DbParameter[] dbParams = CreateDBParameter(dbCommand, 3);
                int paramIndex = 0;
                PopulateDBParameter(dbParams[paramIndex++], "TEMPLATE_ID", templateId);
                PopulateDBParameter(dbParams[paramIndex++], "TEMPLATE_VERSION", templateVersion);
                PopulateDBParameter(dbParams[paramIndex++], "TEMPLATE_TYPE", templateType);
                dbCommand.Parameters.AddRange(dbParams);
                dr = dbCommand.ExecuteReader();
                // Read is called once, so only the first matching row is used and any further rows
                // are left unread.
                if (dr.Read()) 
                {
                    letterTemplateDto = rsToDto(dr);
                }
            } catch (DbException dbEx) 
            {
                logger.fatal("Exception in LetterTemplateDaoDb2sp.getLetterTemplateDto()-Data[" +
                    StringUtil.GiveStringOfParas(paraMap) + "]" + dbEx.Message, dbEx);
                throw new DaoException("Exception in LetterTemplateDaoDb2sp.getLetterTemplateDto():" + dbEx.Message, dbEx);
            } finally {
                // The reader stays open after ExecuteReader until it is closed here, alongside the
                // command and the connection.
                if (dbCommand != null) 
                {
                    dbCommand.Dispose();
                }
                if (dr != null) 
                {
                    dr.Close();
                }
                if (connection != null) 
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting LetterTemplateDaoDb2sp.getLetterTemplateDto()");
            return letterTemplateDto;
        }

        /// <summary>
        /// The always-true condition lets each optional filter below be appended as " AND ..."
        /// without checking whether it is the first one.
        /// </summary>
        private String SQL_GET_LETTER_TEMPLATE_DTOS = "SELECT * FROM coo.LETTER_TEMPLATE where 1=1";

        /// <summary>
        /// Lists templates filtered by any combination of id, category and type. A null or empty
        /// argument drops that filter, so three empty arguments return every row. Results are
        /// ordered by id and then version, and the list is empty rather than null when nothing
        /// matches.
        /// </summary>
        public List<LetterTemplateDto> getLetterTemplateDtos(String templateId, String catagory, String templateType)
        {
            logger.debug("Entering LetterTemplateDaoDb2sp.getLetterTemplateDtos()");

            Dictionary<String, Object> paraMap = new Dictionary<String, Object>();
            paraMap.Add("templateId", templateId);
            paraMap.Add("catagory", catagory);
            paraMap.Add("templateType", templateType);

            DbConnection connection = null;
            DbCommand dbCommand = null;
            DbDataReader dr = null;

            List<LetterTemplateDto> letterTemplateDtoList = new List<LetterTemplateDto>();

            // Counts the filters appended to the SQL so the parameter array can be sized to match.
            int dbVarCount = 0;
            try
            {
                String sqlStr = SQL_GET_LETTER_TEMPLATE_DTOS;
                // The same three IsNullOrEmpty checks appear again when filling parameters, in the
                // same order, and both blocks must change together or dbVarCount and paramIndex
                // drift apart. For example, templateId "A", catagory null and templateType "T"
                // give "... where 1=1 AND TEMPLATE_ID = @TEMPLATE_ID and
                // TEMPLATE_TYPE=@TEMPLATE_TYPE ORDER BY TEMPLATE_ID, TEMPLATE_VERSION" with
                // dbVarCount 2.
                if (!String.IsNullOrEmpty(templateId))
                {
                    sqlStr += " AND TEMPLATE_ID = @TEMPLATE_ID";
                    dbVarCount++;
                }
                if (!String.IsNullOrEmpty(catagory))
                {
                    sqlStr += " AND TEMPLATE_CATEGORY = @TEMPLATE_CATEGORY";
                    dbVarCount++;
                }
                if (!String.IsNullOrEmpty(templateType)) 
                {
                    sqlStr += " and TEMPLATE_TYPE=@TEMPLATE_TYPE";
                    dbVarCount++;
                }
                sqlStr += " ORDER BY TEMPLATE_ID, TEMPLATE_VERSION";
                connection = getDatabaseConnection();
                dbCommand = CreateDBCommand(connection, sqlStr);
                // With no filters the command runs with no parameters at all, and
                // CreateDBParameter is never called with a count of zero.
                if (dbVarCount > 0)
                {
                    DbParameter[] dbParams = CreateDBParameter(dbCommand, dbVarCount);
                    int paramIndex = 0;
                    if (!String.IsNullOrEmpty(templateId))
                    {
                        PopulateDBParameter(dbParams[paramIndex++], "TEMPLATE_ID", templateId);
                    }
                    if (!String.IsNullOrEmpty(catagory))
                    {
                        PopulateDBParameter(dbParams[paramIndex++], "TEMPLATE_CATEGORY", catagory);
                    }
                    if (!String.IsNullOrEmpty(templateType))
                    {
                        PopulateDBParameter(dbParams[paramIndex++], "TEMPLATE_TYPE", templateType);
                    }

                    dbCommand.Parameters.AddRange(dbParams);
                }
                dr = dbCommand.ExecuteReader();
                // Each row is mapped on its own and appended in the order set by the ORDER BY
                // clause.
                while (dr.Read()) 
                {
                    letterTemplateDtoList.Add(rsToDto(dr));
                }
            } catch (DbException dbEx)
            {
                logger.fatal("Exception in LetterTemplateDaoDb2sp.getLetterTemplateDtos()-Data[" +
                    StringUtil.GiveStringOfParas(paraMap) + "]" + dbEx.Message, dbEx);
                throw new DaoException("Exception in LetterTemplateDaoDb2sp.getLetterTemplateDtos():" + dbEx.Message, dbEx);
            } finally 
            {
                if (dbCommand != null) 
                {
                    dbCommand.Dispose();
                }
                if (dr != null) 
                {
                    dr.Close();
                }
                if (connection != null) 
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting LetterTemplateDaoDb2sp.getLetterTemplateDtos()");
            return letterTemplateDtoList;
        }

        /// <summary>
        /// MAX over TEMPLATE_VERSION for one id and type. The aggregate still returns one row when
        /// nothing matches, holding NULL in that case.
        /// </summary>
        private static string SQL_GET_MAX_LETTER_VERSION_ID  = "Select max(TEMPLATE_VERSION) from coo.LETTER_TEMPLATE WHERE TEMPLATE_ID=@TEMPLATE_ID and TEMPLATE_TYPE=@TEMPLATE_TYPE";

        /// <summary>
        /// Returns the highest stored version for the id and type, or 0 when there is none. For
        /// stored versions 1, 2 and 5 the result is 5; for an id and type with no rows it is 0.
        /// </summary>
        public int getMaxLetterVersionId(String letterTemplateId, String letterTemplateType) {
            logger.debug("Entering LetterTemplateDaoDb2sp.getMaxLetterVersionId()");
            Dictionary<String, Object> paraMap = new Dictionary<String, Object>();
            paraMap.Add("letterTemplateId", letterTemplateId);
            paraMap.Add("letterTemplateType", letterTemplateType);

            DbConnection connection = null;
            DbCommand dbCommand = null;
            DbDataReader dr = null;
            int maxLetterVer = 0;
            try {
                connection = getDatabaseConnection();
                dbCommand = CreateDBCommand(connection, SQL_GET_MAX_LETTER_VERSION_ID);
                DbParameter[] dbParams = CreateDBParameter(dbCommand, 2);
                int paramIndex = 0;
                PopulateDBParameter(dbParams[paramIndex++], "TEMPLATE_ID", letterTemplateId);
                PopulateDBParameter(dbParams[paramIndex++], "TEMPLATE_TYPE", letterTemplateType);
                dbCommand.Parameters.AddRange(dbParams);
                dr = dbCommand.ExecuteReader();
                if (dr.Read()) 
                {
                    // DBNull is checked first because Convert.ToInt32 throws InvalidCastException
                    // on DBNull. Using Convert rather than a cast accepts whichever numeric type
                    // the provider returns for MAX.
                    maxLetterVer = (dr[0] == DBNull.Value) ? 0 : Convert.ToInt32(dr[0]);
                }
            } catch (DbException dbEx) 
            {
                logger.fatal("Exception in LetterTemplateDaoDb2sp.getMaxLetterVersionId()-Data[" +
                    StringUtil.GiveStringOfParas(paraMap) + "]" + dbEx.Message, dbEx);
                throw new DaoException("Exception in LetterTemplateDaoDb2sp.getMaxLetterVersionId():" + dbEx.Message, dbEx);
            } finally {
                if (dbCommand != null) 
                {
                    dbCommand.Dispose();
                }
                if (dr != null) 
                {
                    dr.Close();
                }
                if (connection != null) 
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting LetterTemplateDaoDb2sp.getMaxLetterVersionId()");
            return maxLetterVer;
        }

        /// <summary>
        /// Overwrites every column except TEMPLATE_ID, TEMPLATE_VERSION and APPLICATION for the row
        /// addressed by id, version and type. TEMPLATE_TYPE appears in both SET and WHERE through
        /// the same parameter, so the value written equals the one matched, and this statement
        /// cannot change a row's type. APPLICATION keeps its stored value whatever the DTO holds.
        /// </summary>
        private static string SQL_UPDATE_LETTER_TEMPLATE = 
            @"Update coo.LETTER_TEMPLATE
            set CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                DESCRIPTION = @DESCRIPTION,
                EFF_DT = @EFF_DT,
                EXP_DT = @EXP_DT,
                FILE_NAME = @FILE_NAME,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                TEMPLATE_CATEGORY = @TEMPLATE_CATEGORY,
                TEMPLATE_STAT = @TEMPLATE_STAT,
                TEMPLATE_TYPE = @TEMPLATE_TYPE
                where TEMPLATE_ID = @TEMPLATE_ID
                and TEMPLATE_VERSION = @TEMPLATE_VERSION
                and TEMPLATE_TYPE = @TEMPLATE_TYPE
                ";

        public void updateLetterTemplateDto(LetterTemplateDto letterTemplateDto) {
            logger.debug("Entering LetterTemplateDaoDb2sp.updateLetterTemplateDto()");
            DbConnection connection = null;
            DbCommand dbCommand = null;

            try 
            {
                connection = getDatabaseConnection();
                dbCommand = CreateDBCommand(connection, SQL_UPDATE_LETTER_TEMPLATE);
                DbParameter[] dbParams = CreateDBParameter(dbCommand, 13);
                int paramIndex = 0;
                PopulateDBParameter(dbParams[paramIndex++], "CREATE_TS", letterTemplateDto.getCreateTs());
                PopulateDBParameter(dbParams[paramIndex++], "CREATE_USERID", letterTemplateDto.getCreateUserid());
                PopulateDBParameter(dbParams[paramIndex++], "DESCRIPTION", letterTemplateDto.getDescription());
                PopulateDBParameter(dbParams[paramIndex++], "EFF_DT", letterTemplateDto.getEffDt());
                PopulateDBParameter(dbParams[paramIndex++], "EXP_DT", letterTemplateDto.getExpDt());
                PopulateDBParameter(dbParams[paramIndex++], "FILE_NAME", letterTemplateDto.getFileName());
                PopulateDBParameter(dbParams[paramIndex++], "LAST_UPD_TS", letterTemplateDto.getLastUpdTs());
                PopulateDBParameter(dbParams[paramIndex++], "LAST_UPD_USERID", letterTemplateDto.getLastUpdUserid());
                PopulateDBParameter(dbParams[paramIndex++], "TEMPLATE_CATEGORY", letterTemplateDto.getTemplateCategory());
                PopulateDBParameter(dbParams[paramIndex++], "TEMPLATE_ID", letterTemplateDto.getTemplateId());
                PopulateDBParameter(dbParams[paramIndex++], "TEMPLATE_STAT", letterTemplateDto.getTemplateStat());
                PopulateDBParameter(dbParams[paramIndex++], "TEMPLATE_VERSION", letterTemplateDto.getTemplateVersion());
                PopulateDBParameter(dbParams[paramIndex++], "TEMPLATE_TYPE", letterTemplateDto.getTemplateType());
                dbCommand.Parameters.AddRange(dbParams);
                dbCommand.ExecuteNonQuery();
            } catch (DbException dbEx) 
            {
                logger.fatal("Exception in LetterTemplateDaoDb2sp.updateLetterTemplateDto()-Data[" +
                    StringUtil.InvokeMethods(letterTemplateDto) + "]" + dbEx.Message, dbEx);
                throw new DaoException("Exception in LetterTemplateDaoDb2sp.updateLetterTemplateDto():" + dbEx.Message, dbEx);
            } finally {
                if (dbCommand != null) 
                {
                    dbCommand.Dispose();
                }
                if (connection != null) 
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting LetterTemplateDaoDb2sp.updateLetterTemplateDto()");
        }

        /// <summary>
        /// Maps the reader's current row to a new DTO by column name, so the column order returned
        /// by Select * does not matter. The caller must already have called Read and got true; a
        /// null reader yields null. All fourteen columns are read, so any query feeding this method
        /// must return every one of them.
        /// </summary>
        private LetterTemplateDto rsToDto(DbDataReader dr) 

        {
            LetterTemplateDto letterTemplateDto = null;
            if (dr != null) 
            {
                letterTemplateDto = new LetterTemplateDto();
                letterTemplateDto.setCreateTs(getDateTimeValue(dr, "CREATE_TS"));
                letterTemplateDto.setCreateUserid(getStringValue(dr, "CREATE_USERID"));
                letterTemplateDto.setDescription(getStringValue(dr, "DESCRIPTION"));
                letterTemplateDto.setEffDt(getDateTimeValue(dr, "EFF_DT"));
                letterTemplateDto.setExpDt(getDateTimeValue(dr, "EXP_DT"));
                letterTemplateDto.setFileName(getStringValue(dr, "FILE_NAME"));
                letterTemplateDto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                letterTemplateDto.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                letterTemplateDto.setTemplateCategory(getStringValue(dr, "TEMPLATE_CATEGORY"));
                letterTemplateDto.setTemplateId(getStringValue(dr, "TEMPLATE_ID"));
                letterTemplateDto.setTemplateStat(getStringValue(dr, "TEMPLATE_STAT"));
                letterTemplateDto.setTemplateVersion(getIntValue(dr, "TEMPLATE_VERSION"));
                letterTemplateDto.setApplication(getStringValue(dr, "APPLICATION"));
                letterTemplateDto.setTemplateType(getStringValue(dr, "TEMPLATE_TYPE"));
            }
            return letterTemplateDto;
        }
        private static string SQL_GET_LETTER_TEMPLATE_WITH_MAX_TEMPLATE_VERSION = 
            @"Select * from coo.LETTER_TEMPLATE t
            where TEMPLATE_ID = @TEMPLATE_ID
			  and TEMPLATE_TYPE = @TEMPLATE_TYPE
              and TEMPLATE_VERSION = (Select max(TEMPLATE_VERSION) from coo.LETTER_TEMPLATE
                    where TEMPLATE_ID = t.TEMPLATE_ID and TEMPLATE_TYPE = @TEMPLATE_TYPE)";
        /// <summary>
        /// Returns the newest version of one template, or null when the id and type have no rows.
        /// It reaches in one query the row that getLetterTemplateDto would return when given
        /// getMaxLetterVersionId's result.
        /// </summary>
        public LetterTemplateDto getLetterTemplateDtoWithMaxTemplateVersion(String templateId, String templateType) 
        {

            logger.debug("Entering LetterTemplateDaoDb2sp.getLetterTemplateDtoWithMaxTemplateVersion()");
            Dictionary<String, Object> paraMap = new Dictionary<String, Object>();
            paraMap.Add("templateId", templateId);
            paraMap.Add("templateType", templateType);
            LetterTemplateDto letterTemplateDto = null;
            DbConnection connection = null;
            DbCommand dbCommand = null;
            DbDataReader dr = null;

            try {
                connection = getDatabaseConnection();
                dbCommand = CreateDBCommand(connection, SQL_GET_LETTER_TEMPLATE_WITH_MAX_TEMPLATE_VERSION);
                DbParameter[] dbParams = CreateDBParameter(dbCommand, 2);
                int paramIndex = 0;
                PopulateDBParameter(dbParams[paramIndex++], "TEMPLATE_ID", templateId);
                PopulateDBParameter(dbParams[paramIndex++], "TEMPLATE_TYPE", templateType);
                dbCommand.Parameters.AddRange(dbParams);
                dr = dbCommand.ExecuteReader();
                // Only the first row is mapped. More than one row can come back only if several
                // rows share the same id, type and highest version.
                if (dr.Read()) 
                {
                    letterTemplateDto = rsToDto(dr);
                }
            } catch (DbException dbEx) 
            {
                // paraMap holds only the id and type, because this method takes no version.
                logger.fatal("Exception in LetterTemplateDaoDb2sp.getLetterTemplateDtoWithMaxTemplateVersion()" +
                    "-Data[" + StringUtil.GiveStringOfParas(paraMap) + "]" + dbEx.Message, dbEx);
                throw new DaoException("Exception in LetterTemplateDaoDb2sp.getLetterTemplateDtoWithMaxTemplateVersion():"
                    + dbEx.Message, dbEx);
            } finally
            {
                if (dbCommand != null) 
                {
                    dbCommand.Dispose();
                }
                if (dr != null) 
                {
                    dr.Close();
                }
                if (connection != null) 
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting LetterTemplateDaoDb2sp.getLetterTemplateDtoWithMaxTemplateVersion()");
            return letterTemplateDto;
        }
    }
}
