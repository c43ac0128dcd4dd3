/*
 * Reads and writes rows of the TEMPLATE_FIELDS table, alone or joined to LETTER_CD_FIELD, through
 * the IDao object supplied at construction. Every public method follows the same cycle: open a
 * connection from IDao, build a command, bind parameters, execute, and close the command, reader
 * and connection in a finally block. Any exception is logged together with the input data and
 * rethrown wrapped in a DaoException. The two query methods turn each row into an object through
 * rsToDto or rsToDtoForVo. The paged query returns a DataSet built by the IDao paging helpers
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// All database access goes through the inherited _daoImpl. No connection or command is kept
    /// between calls, so each method call stands alone.
    /// </summary>
    public class TemplateFieldsDaoSql : BasicDao, TemplateFieldsDao
    {
        /// <summary>
        /// The base text has no WHERE clause. getTemplateFieldsDto appends one filter for each
        /// search value that is set. Selecting every column lets rsToDto read all the columns it
        /// maps.
        /// </summary>
        private string SQL_GET_TEMPLATE_FIELDS = "Select * from " + BasicDao.SCHEMA + ".TEMPLATE_FIELDS ";

        /// <summary>
        /// Because the WHERE clause tests columns of F, rows of C with no matching TEMPLATE_FIELDS
        /// row are dropped. The result therefore holds only fields attached to the given template,
        /// version and free-entry flag.
        /// </summary>
        private string GET_SQL_TEMPLATE_FIELD_VALUE = @"SELECT F.FIELD_ID,C.FIELD_LABEL,C.FIELD_CATEGORY,C.FIELD_DESC,F.TABLE_ID,
        F.TEMPLATE_ID,F.TEMPLATE_VERSION, F.OFFICE_ID FROM LETTER_CD_FIELD C 
        LEFT OUTER JOIN TEMPLATE_FIELDS F ON C.FIELD_ID = F.FIELD_ID
        WHERE F.TEMPLATE_ID=@TEMPLATE_ID AND F.TEMPLATE_VERSION=@TEMPLATE_VERSION AND F.FREE_ENTRY_F=@FREE_ENTRY_F";

        /// <summary>
        /// The text already ends in the join condition, so getTemplateFieldsDtos adds its optional
        /// filters with AND rather than WHERE.
        /// </summary>
        private string SQL_GET_TEMPLATE_FIELDS_DS = @"Select L.TABLE_ID,L.FIELD_ID,C.FIELD_DESC,C.FIELD_CATEGORY,L.FREE_ENTRY_F,L.TEMPLATE_ID
from " + BasicDao.SCHEMA + ".TEMPLATE_FIELDS L, " + BasicDao.SCHEMA + ".LETTER_CD_FIELD C where L.FIELD_ID = C.FIELD_ID";

        /// <summary>
        /// The ten placeholders here must match the ten parameters that insertTemplateFieldsDto
        /// creates and fills.
        /// </summary>
        private static string SQL_INSERT_TEMPLATE_FIELDS = @"INSERT INTO " + BasicDao.SCHEMA + @".TEMPLATE_FIELDS
            (FIELD_ID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             TEMPLATE_ID,
             TEMPLATE_VERSION,
            TEMPLATE_TYPE,
             TABLE_ID,
             OFFICE_ID,
             FREE_ENTRY_F,WORKSTATION_ID)
            VALUES
            (@FIELD_ID,@LAST_UPD_TS,@LAST_UPD_USERID,@TEMPLATE_ID,@TEMPLATE_VERSION,@TEMPLATE_TYPE,@TABLE_ID,@OFFICE_ID,@FREE_ENTRY_F,@WORKSTATION_ID)";

        /// <summary>
        /// The row is found by FIELD_ID, TEMPLATE_ID, TEMPLATE_TYPE and TEMPLATE_VERSION. Those key
        /// columns and TABLE_ID are never changed; only the audit columns, FREE_ENTRY_F, OFFICE_ID
        /// and WORKSTATION_ID are rewritten.
        /// </summary>
        private static string SQL_UPDATE_TEMPLATE_FIELDS = @"Update " + BasicDao.SCHEMA + @".TEMPLATE_FIELDS
            set LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                FREE_ENTRY_F =@FREE_ENTRY_F,
                OFFICE_ID =@OFFICE_ID,WORKSTATION_ID=@WORKSTATION_ID
            where FIELD_ID =@FIELD_ID
              and TEMPLATE_ID =@TEMPLATE_ID
              and TEMPLATE_TYPE =@TEMPLATE_TYPE
              and TEMPLATE_VERSION =@TEMPLATE_VERSION

";

        /// <summary>
        /// Sets the inherited _daoImpl, logger and _isInitialized fields. Every other method relies
        /// on _daoImpl, so it must not be replaced after construction.
        /// </summary>
        public TemplateFieldsDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(TemplateFieldsDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Adds one TEMPLATE_FIELDS row built from the DTO's values. Any database error, such as a
        /// duplicate key, comes back as a DaoException.
        /// </summary>
        public void insertTemplateFieldsDto(TemplateFieldsDto templateFieldsDto)
        {
            logger.debug("Entering TemplateFieldsDaoSql.insertTemplateFieldsDto()");
            IDbConnection dbConnectionObj = null;
            IDbCommand dbCommandObj = null;
            try
            {
                dbConnectionObj = _daoImpl.getDatabaseConnection();
                dbCommandObj = _daoImpl.CreateIDbCommand(dbConnectionObj, SQL_INSERT_TEMPLATE_FIELDS);

                // Ten parameters are created, one for each placeholder. Filling an eleventh
                // through i++ would index past the end of the array.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommandObj, 10);

                int i = 0;
                // Parameters are filled in a different order from the column list. Each one is
                // tied to its placeholder by the name passed here.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FIELD_ID", templateFieldsDto.getFieldId());

                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", templateFieldsDto.getLastUpdTs());

                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", templateFieldsDto.getLastUpdUserid());

                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TEMPLATE_ID", templateFieldsDto.getTemplateId());

                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TEMPLATE_VERSION", templateFieldsDto.getTemplateVersion());

                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TABLE_ID", templateFieldsDto.getTableId());

                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TEMPLATE_TYPE", templateFieldsDto.getTemplateType());

                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FREE_ENTRY_F", templateFieldsDto.getFreeEntryF());

                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", templateFieldsDto.OfficeId);

                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", templateFieldsDto.WorkStationId);

                // The parameters are attached only after all of them are filled, just before the
                // statement runs.
                _daoImpl.AddRange(dbCommandObj, parameters);

                dbCommandObj.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The whole DTO is serialized into the log entry so the failing input can be seen.
                // The original exception is then kept as the inner exception of the DaoException.
                logger.fatal("Exception in TemplateFieldsDaoSql.insertTemplateFieldsDto()-Data["
                        + SerializationUtil.InvokeMethods(templateFieldsDto) + "]" + e.Message, e);
                throw new DaoException("Exception in TemplateFieldsDaoSql.insertTemplateFieldsDto():" + e.Message, e);
            }
            finally
            {
                // Cleanup runs on success and failure alike. Each object is checked for null
                // because an early failure may leave the command or the connection unset.
                if (dbCommandObj != null)
                    dbCommandObj.Dispose();

                if (dbConnectionObj != null)
                    dbConnectionObj.Close();
            }
            // The exit message is logged only when no exception was thrown.
            logger.debug("Exiting TemplateFieldsDaoSql.insertTemplateFieldsDto()");
        }

        /// <summary>
        /// Returns every row matching the set values among TEMPLATE_ID, TEMPLATE_VERSION and
        /// FIELD_ID, with no filter for a value left unset. If no value is set, the whole table is
        /// returned. If nothing matches, the list is empty rather than null.
        /// </summary>
        public List<TemplateFieldsDto> getTemplateFieldsDto(TemplateFieldsDto templateFieldDto)
        {
            logger.debug("Entering TemplateFieldsDaoSql.getTemplateFieldsDto()");
            List<TemplateFieldsDto> templateFieldsDtoCollection = new List<TemplateFieldsDto>();
            string sqlGetTemplateFields = SQL_GET_TEMPLATE_FIELDS;

            IDbConnection sqlConn = null;
            IDbCommand sqlCommand = null;
            IDataReader dr = null;

            try
            {
                sqlConn = _daoImpl.getDatabaseConnection();
                sqlCommand = _daoImpl.CreateIDbCommand(sqlConn, sqlGetTemplateFields);
                IDbDataParameter idbdataParam = null;
                // The flag records whether a WHERE clause has been written yet. The first filter
                // added starts the clause, and each later one is joined with AND.
                bool flag = false;

                // An empty or null template id means "any template".
                if (!string.IsNullOrEmpty(templateFieldDto.getTemplateId()))
                {
                    // Each filter gets its own parameter, added at the moment its condition is
                    // appended, so parameters and placeholders always appear together.
                    idbdataParam = sqlCommand.CreateParameter();
                    _daoImpl.PopulateIDbDataParameter(idbdataParam, "TEMPLATE_ID", templateFieldDto.getTemplateId());
                    sqlCommand.Parameters.Add(idbdataParam);
                    if (flag)
                        sqlGetTemplateFields += " And TEMPLATE_ID=@TEMPLATE_ID ";
                    else
                    {
                        sqlGetTemplateFields += " Where TEMPLATE_ID=@TEMPLATE_ID";
                        flag = true;
                    }
                }
                // A version of zero or less means "any version". For example, with an empty
                // template id, version 3 and field id F9, the text grows to "... Where
                // TEMPLATE_VERSION=@TEMPLATE_VERSION And FIELD_ID=@FIELD_ID ".
                if (templateFieldDto.getTemplateVersion() > 0)
                {
                    idbdataParam = sqlCommand.CreateParameter();
                    _daoImpl.PopulateIDbDataParameter(idbdataParam, "TEMPLATE_VERSION", templateFieldDto.getTemplateVersion());
                    sqlCommand.Parameters.Add(idbdataParam);
                    if (flag)
                        sqlGetTemplateFields += " And TEMPLATE_VERSION=@TEMPLATE_VERSION ";
                    else
                    {
                        sqlGetTemplateFields += " Where TEMPLATE_VERSION=@TEMPLATE_VERSION";
                        flag = true;
                    }
                }
                if (!string.IsNullOrEmpty(templateFieldDto.getFieldId()))
                {
                    idbdataParam = sqlCommand.CreateParameter();
                    _daoImpl.PopulateIDbDataParameter(idbdataParam, "FIELD_ID", templateFieldDto.getFieldId());
                    sqlCommand.Parameters.Add(idbdataParam);
                    if (flag)
                        sqlGetTemplateFields += " And FIELD_ID=@FIELD_ID ";
                    else
                    {
                        sqlGetTemplateFields += " Where FIELD_ID=@FIELD_ID";
                        flag = true;
                    }
                }
                // The command was created with the base text, so the finished text must be
                // assigned here before it runs. Without this, the filters would be lost even
                // though their parameters are bound.
                sqlCommand.CommandText = sqlGetTemplateFields;
                dr = sqlCommand.ExecuteReader();

                while (dr.Read())
                {
                    // Each row becomes its own new DTO, in the order the reader returns them,
                    // which is not sorted.
                    templateFieldsDtoCollection.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TemplateFieldsDaoSql.getTemplateFieldsDto()-Data["
                        + SerializationUtil.InvokeMethods(templateFieldDto) + "]" + e.Message, e);
                throw new DaoException("Exception in TemplateFieldsDaoSql.getTemplateFieldsDto():" + e.Message, e);
            }
            finally
            {
                // The command is disposed first, then the reader is closed, and the connection is
                // closed last.
                if (sqlCommand != null)
                    sqlCommand.Dispose();
                if (dr != null)
                    dr.Close();
                if (sqlConn != null)
                    sqlConn.Close();
            }
            logger.debug("Exiting TemplateFieldsDaoSql.getTemplateFieldsDto()");
            return templateFieldsDtoCollection;
        }

        /// <summary>
        /// Rewrites the changeable columns of the row found by the four key values in the DTO. If
        /// no row matches, nothing changes and no error is raised, because the affected-row count
        /// is ignored.
        /// </summary>
        public void updateTemplateFieldsDto(TemplateFieldsDto templateFieldsDto)
        {
            logger.debug("Entering TemplateFieldsDaoSql.updateTemplateFieldsDto()");
            IDbConnection dbConnectionObj = null;
            IDbCommand dbCommandObj = null;
            try
            {
                dbConnectionObj = _daoImpl.getDatabaseConnection();
                dbCommandObj = _daoImpl.CreateIDbCommand(dbConnectionObj, SQL_UPDATE_TEMPLATE_FIELDS);

                // Nine parameters are created, matching the nine placeholders in the SET and WHERE
                // parts of the update text.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommandObj, 9);

                int i = 0;

                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FIELD_ID", templateFieldsDto.getFieldId());

                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", templateFieldsDto.getLastUpdTs());

                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", templateFieldsDto.getLastUpdUserid());

                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TEMPLATE_ID", templateFieldsDto.getTemplateId());

                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TEMPLATE_TYPE", templateFieldsDto.getTemplateType());

                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TEMPLATE_VERSION", templateFieldsDto.getTemplateVersion());

                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FREE_ENTRY_F", templateFieldsDto.getFreeEntryF());

                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", templateFieldsDto.OfficeId);

                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", templateFieldsDto.WorkStationId);

                _daoImpl.AddRange(dbCommandObj, parameters);

                dbCommandObj.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TemplateFieldsDaoSql.updateTemplateFieldsDto()-Data["
                        + SerializationUtil.InvokeMethods(templateFieldsDto) + "]" + e.Message, e);
                throw new DaoException("Exception in TemplateFieldsDaoSql.updateTemplateFieldsDto():" + e.Message, e);
            }
            finally
            {
                if (dbCommandObj != null)
                    dbCommandObj.Dispose();

                if (dbConnectionObj != null)
                    dbConnectionObj.Close();
            }
            logger.debug("Exiting TemplateFieldsDaoSql.updateTemplateFieldsDto()");
        }

        /// <summary>
        /// Copies the current reader row into a new DTO, one column at a time. It returns null only
        /// when given no reader; both callers always pass an open reader positioned on a row. Every
        /// column read here must be present in the selected result, which SELECT * guarantees.
        /// </summary>
        private TemplateFieldsDto rsToDto(IDataReader dr)
        {
            TemplateFieldsDto templateFieldsDto = null;
            if (dr != null)
            {
                templateFieldsDto = new TemplateFieldsDto();

                templateFieldsDto.setFieldId(_daoImpl.getStringValue(dr, "FIELD_ID"));

                templateFieldsDto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));

                templateFieldsDto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));

                templateFieldsDto.setTemplateId(_daoImpl.getStringValue(dr, "TEMPLATE_ID"));

                templateFieldsDto.setTemplateVersion(_daoImpl.getIntValue(dr, "TEMPLATE_VERSION"));

                // TABLE_ID is read as an int, and the typed reads are handled by the IDao helpers.
                templateFieldsDto.setTableId(_daoImpl.getIntValue(dr, "TABLE_ID"));
                templateFieldsDto.setTemplateType(_daoImpl.getStringValue(dr, "TEMPLATE_TYPE"));

                // Office, free-entry flag and workstation values are set through properties, while
                // the other columns use setter methods. Both styles write to the same DTO.
                templateFieldsDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                templateFieldsDto.FreeEntryF = _daoImpl.getStringValue(dr, "FREE_ENTRY_F");
                templateFieldsDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");

            }
            return templateFieldsDto;
        }

        /// <summary>
        /// Lists the field definitions attached to one exact template id, version and free-entry
        /// flag. All three values are always applied as filters, unlike the optional filters in the
        /// other query methods.
        /// </summary>
        public List<LetterFieldValueVODto> getTemplateFieldValueVODto(String templateId, int templateVersion, string isFreeEntry)
        {
            logger.debug("Entering TemplateFieldsDaoSql.getTemplateFieldValueVODto()");
            // The inputs are gathered before the try block so the catch block can log them when
            // the query fails.
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("templateId", templateId);
            logParams.Add("templateVersion", templateVersion);
            logParams.Add("isFreeEntry", isFreeEntry);


            List<LetterFieldValueVODto> letterFieldValueVODtoCollection = new List<LetterFieldValueVODto>();

            IDbConnection sqlConn = null;
            IDbCommand sqlCommand = null;
            IDataReader dr = null;

            try
            {
                sqlConn = _daoImpl.getDatabaseConnection();
                sqlCommand = _daoImpl.CreateIDbCommand(sqlConn, GET_SQL_TEMPLATE_FIELD_VALUE);
                // Exactly three parameters are created, one for each placeholder in
                // GET_SQL_TEMPLATE_FIELD_VALUE.
                IDbDataParameter[] idbParameters = _daoImpl.CreateIDbDataParameter(sqlCommand, 3);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(idbParameters[i++], "TEMPLATE_ID", templateId);
                _daoImpl.PopulateIDbDataParameter(idbParameters[i++], "TEMPLATE_VERSION", templateVersion);
                _daoImpl.PopulateIDbDataParameter(idbParameters[i++], "FREE_ENTRY_F", isFreeEntry);
                _daoImpl.AddRange(sqlCommand, idbParameters);
                dr = sqlCommand.ExecuteReader();

                while (dr.Read())
                {
                    // Each joined row is mapped through rsToDtoForVo, which reads label, category
                    // and description from LETTER_CD_FIELD and the ids from TEMPLATE_FIELDS.
                    LetterFieldValueVODto letterFieldValueVOdto = rsToDtoForVo(dr);
                    letterFieldValueVODtoCollection.Add(letterFieldValueVOdto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TemplateFieldsDaoSql.getTemplateFieldValueVODto()-Data["
                        + SerializationUtil.GiveStringOfParas(logParams) + "]" + e.Message, e);
                throw new DaoException("Exception in TemplateFieldsDaoSql.getTemplateFieldValueVODto():" + e.Message, e);
            }
            finally
            {
                if (sqlCommand != null)
                    sqlCommand.Dispose();
                if (dr != null)
                    dr.Close();
                if (sqlConn != null)
                    sqlConn.Close();
            }
            logger.debug("Exiting TemplateFieldsDaoSql.getTemplateFieldValueVODto()");
            return letterFieldValueVODtoCollection;
        }

        /// <summary>
        /// Reads the eight columns chosen by GET_SQL_TEMPLATE_FIELD_VALUE, and only those. Adding a
        /// column here without adding it to that query would make the read fail for the missing
        /// column.
        /// </summary>
        private LetterFieldValueVODto rsToDtoForVo(IDataReader dr)
        {
            LetterFieldValueVODto letterFieldValueVODto = null;

            if (dr != null)
            {
                letterFieldValueVODto = new LetterFieldValueVODto();


                letterFieldValueVODto.setFieldId(_daoImpl.getStringValue(dr, "FIELD_ID"));

                letterFieldValueVODto.setTemplateVersion(_daoImpl.getIntValue(dr, "TEMPLATE_VERSION"));

                letterFieldValueVODto.setFieldDesc(_daoImpl.getStringValue(dr, "FIELD_DESC"));

                letterFieldValueVODto.setFieldLabel(_daoImpl.getStringValue(dr, "FIELD_LABEL"));

                letterFieldValueVODto.setFieldCategory(_daoImpl.getStringValue(dr, "FIELD_CATEGORY"));

                letterFieldValueVODto.setTableId(_daoImpl.getIntValue(dr, "TABLE_ID"));

                letterFieldValueVODto.setTemplateId(_daoImpl.getStringValue(dr, "TEMPLATE_ID"));

                letterFieldValueVODto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");

            }
            return letterFieldValueVODto;
        }

        /// <summary>
        /// Returns one page of joined template-field rows as a DataSet, filtered by the optional
        /// template id and version. The totalCount argument works both ways: pass -1 to have the
        /// total row count computed and written back, or pass a known count to reuse it and skip
        /// the count query on later page requests.
        /// </summary>
        public DataSet getTemplateFieldsDtos(string templateId, int templateVersion, int CurrentIndex, int BlockSize, string sortExpression, SortDirection sortDirection, ref int totalCount)
        {

            logger.debug("Entering TemplateFieldsDaoSql.getTemplateFieldsDtos()");
            Dictionary<string, object> logParams = new Dictionary<string, object>();
            logParams.Add("templateId", templateId);
            logParams.Add("templateVersion", templateVersion);


            IDbConnection sqlConn = null;
            IDbCommand sqlCommand = null;
            IDbDataAdapter dataAdapter = null;
            IDataReader dr = null;
            DataSet ds = new DataSet();
            IDbDataParameter[] idbdatapara = null;
            int paramCount = 0;
            // Any direction other than ASC produces DESC.
            String sortDir = (sortDirection == SortDirection.ASC) ? "ASC" : "DESC";

            try
            {
                string sql = SQL_GET_TEMPLATE_FIELDS_DS;

                // Filters are appended to the SQL text and counted first, so the parameter array
                // can be sized before the command exists. For example, template id T1 with version
                // 2 gives two AND conditions and a count of 2.
                if (!string.IsNullOrEmpty(templateId))
                {
                    sql += " AND L.TEMPLATE_ID =@TEMPLATE_ID";
                    paramCount = paramCount + 1;
                }
                if (templateVersion > 0)
                {
                    sql += " AND L.TEMPLATE_VERSION = @TEMPLATE_VERSION";
                    paramCount = paramCount + 1;
                }
                sqlConn = _daoImpl.getDatabaseConnection();
                sqlCommand = _daoImpl.CreateIDbCommand(sqlConn, sql);


                // When neither filter is set, no parameter array is created and idbdatapara stays
                // null when passed to the paging helpers.
                if (paramCount > 0)
                {
                    idbdatapara = _daoImpl.CreateIDbDataParameter(sqlCommand, paramCount);
                    int i = 0;

                    // The fill order repeats the append order above, so index i lines up with the
                    // conditions actually written: the template id always comes first when
                    // present.
                    if (!string.IsNullOrEmpty(templateId))
                    {
                        _daoImpl.PopulateIDbDataParameter(idbdatapara[i++], "TEMPLATE_ID", templateId);
                    }

                    if (templateVersion > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(idbdatapara[i++], "TEMPLATE_VERSION", templateVersion);
                    }
                }

                dataAdapter = _daoImpl.CreateIDbDataAdapter();
                // The count query runs only for the -1 value. Its result is stored in the ref
                // argument, so the caller keeps it for the next page.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(sqlConn, idbdatapara, sql);
                }

                // The paging helper builds the command that selects the page from the current
                // index, block size, sort expression and direction, using the total count just
                // obtained or supplied. The adapter then fills the DataSet from that command.
                dataAdapter.SelectCommand = _daoImpl.givePaged(sqlConn, idbdatapara, sql, CurrentIndex, BlockSize, sortExpression, sortDir, totalCount);
                dataAdapter.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TemplateFieldsDaoSql.getTemplateFieldsDtos()-Data["
                        + SerializationUtil.GiveStringOfParas(logParams) + "]" + e.Message, e);
                throw new DaoException("Exception in TemplateFieldsDaoSql.getTemplateFieldsDtos():" + e.Message, e);
            }
            finally
            {
                if (sqlCommand != null)
                    sqlCommand.Dispose();
                if (dr != null)
                    dr.Close();
                if (sqlConn != null)
                    sqlConn.Close();

            }
            logger.debug("Exiting TemplateFieldsDaoSql.getTemplateFieldsDtos()");
            // An empty result gives a DataSet with a table but no rows, not null, since ds is
            // created before the query runs.
            return ds;
        }
    }
}
