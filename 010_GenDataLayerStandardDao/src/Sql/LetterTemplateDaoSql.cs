/*
 * Reads and writes rows of the LETTER_TEMPLATE table through an IDao helper that supplies
 * connections, commands, parameters, typed column readers and paging. Each public data method
 * opens its own connection and builds a parameterized command, often by appending an AND clause
 * and a parameter for each filter argument that is present. It runs the command and closes
 * everything in a finally block, so no connection or reader outlives a call. Row results are
 * turned into LetterTemplateDto objects by the shared rsToDto mapper, while paged and autocomplete
 * results come back as DataSets filled by a data adapter. Failures are logged together with the
 * inputs and rethrown as DaoException, except in autocomplete, which rethrows a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Serialization;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Uses the inherited _daoImpl, logger and _isInitialized members and the SCHEMA_CD and SCHEMA
    /// prefixes, which are concatenated into the SQL strings below. Apart from those strings the
    /// class keeps no per-call state, so one instance can serve successive calls.
    /// </summary>
    public class LetterTemplateDaoSql:BasicDao, LetterTemplateDao
    {
        /// <summary>
        /// Seventeen named columns and seventeen @ placeholders in the same order.
        /// insertLetterTemplateDto fills exactly one parameter per placeholder, so adding a column
        /// means changing the column list, the VALUES list and that method's parameter count of 17
        /// together.
        /// </summary>
        private static string SQL_INSERT_LETTER_TEMPLATE = @"Insert into " + SCHEMA_CD + @".LETTER_TEMPLATE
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
             TEMPLATE_TYPE,
             OFFICE_ID,COMMENT,WORKSTATION_ID)
            values
            (@CREATE_TS,@CREATE_USERID,@DESCRIPTION,@EFF_DT,@EXP_DT,@FILE_NAME,@LAST_UPD_TS,@LAST_UPD_USERID,@TEMPLATE_CATEGORY,@TEMPLATE_ID,@TEMPLATE_STAT,@TEMPLATE_VERSION,@APPLICATION,@TEMPLATE_TYPE,@OFFICE_ID,@COMMENT,@WORKSTATION_ID)";

        /// <summary>
        /// Looks up one row by the three-part key of id, version and type. The four-argument
        /// getLetterTemplateDto appends an APPLICATION condition to this text, which works because
        /// the string ends in a WHERE condition and has no ORDER BY.
        /// </summary>
        private static string SQL_GET_LETTER_TEMPLATE = @"Select * from " + SCHEMA_CD + @".LETTER_TEMPLATE
            where TEMPLATE_ID =@TEMPLATE_ID
              and TEMPLATE_VERSION =@TEMPLATE_VERSION and TEMPLATE_TYPE =@TEMPLATE_TYPE";

        /// <summary>
        /// MAX over an empty match yields a single row holding NULL rather than no row, which is
        /// why both callers map DBNull to 0. The three-argument getMaxLetterVersionId appends an
        /// APPLICATION condition to this text.
        /// </summary>
        private static string SQL_GET_MAX_LETTER_VERSION_ID = @"Select max(TEMPLATE_VERSION) from " + SCHEMA_CD + @".LETTER_TEMPLATE WHERE TEMPLATE_ID=@TEMPLATE_ID and TEMPLATE_TYPE=@TEMPLATE_TYPE";

        /// <summary>
        /// TEMPLATE_ID and TEMPLATE_VERSION appear only in the WHERE clause, so an update never
        /// moves a row to another id or version. TEMPLATE_TYPE is both set and matched with the
        /// same parameter, so it cannot change either. APPLICATION is not in the SET list;
        /// updateLetterTemplateDto may append it after the trailing whitespace as an extra match
        /// condition.
        /// </summary>
        private static string SQL_UPDATE_LETTER_TEMPLATE = @"Update " + SCHEMA_CD + @".LETTER_TEMPLATE
            set CREATE_TS =@CREATE_TS,
                CREATE_USERID =@CREATE_USERID,
                DESCRIPTION =@DESCRIPTION,
                EFF_DT =@EFF_DT,
                EXP_DT =@EXP_DT,
                FILE_NAME =@FILE_NAME,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                TEMPLATE_CATEGORY =@TEMPLATE_CATEGORY,
                TEMPLATE_STAT =@TEMPLATE_STAT,
                TEMPLATE_TYPE =@TEMPLATE_TYPE,
                OFFICE_ID =@OFFICE_ID,
                COMMENT=@COMMENT,
                WORKSTATION_ID=@WORKSTATION_ID
                where TEMPLATE_ID =@TEMPLATE_ID
                and TEMPLATE_VERSION =@TEMPLATE_VERSION
                and TEMPLATE_TYPE =@TEMPLATE_TYPE
                ";

        /// <summary>
        /// The correlated subquery finds the highest version for the same id and type, and the
        /// outer query returns that row. There is no TEMPLATE_STAT filter, so the newest version
        /// comes back whatever its status.
        /// </summary>
        private static string SQL_GET_LETTER_TEMPLATE_WITH_MAX_TEMPLATE_VERSION = @"Select * from " + SCHEMA_CD + @".LETTER_TEMPLATE t
            where TEMPLATE_ID =@TEMPLATE_ID
			  and TEMPLATE_TYPE =@TEMPLATE_TYPE
              and TEMPLATE_VERSION = (Select max(TEMPLATE_VERSION) from " + SCHEMA_CD + @".LETTER_TEMPLATE
                    where TEMPLATE_ID = t.TEMPLATE_ID and TEMPLATE_TYPE =@TEMPLATE_TYPE)";

        /// <summary>
        /// Base text for the filtered listings. 'where 1=1' lets every optional filter be appended
        /// the same way, as ' AND ...'. The != 'D' test drops rows whose status is D and, by SQL
        /// NULL comparison rules, also rows whose TEMPLATE_STAT is NULL.
        /// </summary>
        string SQL_GET_LETTER_TEMPLATE_DTOS = @"SELECT * FROM " + SCHEMA_CD + @".LETTER_TEMPLATE where 1=1 and TEMPLATE_STAT!='D'";
        /// <summary>
        /// Same text as the field above; it is the starting point of the listing that accepts an
        /// array of template types.
        /// </summary>
        string SQL_GET_LETTER_TEMPLATE_DTOS_USING_TEMPLATE_TYPE_ARRAY = @"SELECT * FROM " + SCHEMA_CD + @".LETTER_TEMPLATE where 1=1 and TEMPLATE_STAT!='D'";
        

        /// <summary>
        /// Returns TEMPLATE_ID for an exact DESCRIPTION match. There is no ORDER BY, so when
        /// several rows share a description, the row read first is whichever one the database
        /// returns first.
        /// </summary>
        private static string SQL_GET_LETTER_TEMPLATE_ID = @"SELECT TEMPLATE_ID FROM "+SCHEMA_CD+@".LETTER_TEMPLATE  
                                                             WHERE DESCRIPTION =@DESCRIPTION";

        private string GET_LETTER_TEMPLATE_ID = @"SELECT TOP (@ROWNUMBER) * FROM (Select distinct TEMPLATE_ID from " + SCHEMA + @".LETTER_TEMPLATE WHERE TEMPLATE_ID LIKE @TEMPLATE_ID) as tempTable";

        /// <summary>
        /// The subquery takes the highest version for the id across every template type and status,
        /// and the outer query returns FILE_NAME of the rows with that id and version. If several
        /// types share that version number, more than one row matches and getLetterTemplateFileName
        /// keeps only the first one read.
        /// </summary>
        private static string SQL_GET_LETTER_TEMPLATE_FILENAME = @"SELECT FILE_NAME FROM "+SCHEMA_CD+@".LETTER_TEMPLATE T
            WHERE T.TEMPLATE_ID =@TEMPLATE_ID and 
                  T.TEMPLATE_VERSION = (SELECT MAX(TEMPLATE_VERSION) FROM "+SCHEMA_CD+@".LETTER_TEMPLATE
                    WHERE TEMPLATE_ID = T.TEMPLATE_ID )";

        /// <summary>
        /// For each (TEMPLATE_ID, TEMPLATE_TYPE) pair the subquery finds the highest version over
        /// all statuses, and only then does the outer filter drop status D. So when the newest
        /// version of a pair is marked D, that pair contributes no row and older versions are not
        /// used instead. Example: version 1 with status A and version 2 with status D of the same
        /// id and type yield nothing.
        /// </summary>
        private static string SQL_GEL_ALL_MAX_ACTIVE_LETTER_TEMPLATES = @"SELECT *
                                                                            FROM   " + SCHEMA_CD + @".LETTER_TEMPLATE TL1
                                                                            WHERE  TL1.TEMPLATE_STAT != 'D' 
                                                                                   AND TL1.TEMPLATE_VERSION = (SELECT Max(TL2.TEMPLATE_VERSION)
                                                                                                                FROM   " + SCHEMA_CD + @".LETTER_TEMPLATE TL2
                                                                                                                WHERE  TL2.TEMPLATE_TYPE = TL1.TEMPLATE_TYPE 
                                                                                                                        AND TL2.TEMPLATE_ID = TL1.TEMPLATE_ID) 
                                                                            ORDER BY TEMPLATE_ID, TEMPLATE_VERSION";


        /// <summary>
        /// Aliases the table as L so that the isLatestVersion subquery in the paged array listing
        /// can correlate on L.TEMPLATE_ID. It uses SCHEMA rather than SCHEMA_CD.
        /// </summary>
        string SQL_GET_LETTER_TEMPLATE_DTOS_USING_TEMPLATE_VERSION = @"SELECT * FROM " + SCHEMA + @".LETTER_TEMPLATE L where 1=1 and TEMPLATE_STAT!='D'";

        /// <summary>
        /// Stores the IDao that every method uses for connections, commands, parameters and value
        /// readers, and marks the instance initialized. No database work happens here.
        /// </summary>
        public LetterTemplateDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(LetterTemplateDaoSql));
            this._isInitialized = true;
        }

        /// <summary>
        /// Inserts one row built from all seventeen DTO properties, in a single command on a fresh
        /// connection. No version number is computed here; whatever TemplateVersion the DTO carries
        /// is written as given.
        /// </summary>
        public void insertLetterTemplateDto(LetterTemplateDto letterTemplateDto)
        {
            logger.debug("Entering LetterTemplateDaoSql.insertLetterTemplateDto()");

            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_INSERT_LETTER_TEMPLATE);
                // The array size must equal the number of PopulateIDbDataParameter calls that
                // follow. Each call advances i, and the seventeenth leaves i at 17.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCommand, 17);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CREATE_TS", letterTemplateDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CREATE_USERID", letterTemplateDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "DESCRIPTION", letterTemplateDto.Description);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "EFF_DT", letterTemplateDto.EffDt);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "EXP_DT", letterTemplateDto.ExpDt);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FILE_NAME", letterTemplateDto.FileName);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", letterTemplateDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", letterTemplateDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_CATEGORY", letterTemplateDto.TemplateCategory);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_ID", letterTemplateDto.TemplateId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_STAT", letterTemplateDto.TemplateStat);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_VERSION", letterTemplateDto.TemplateVersion);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "APPLICATION", letterTemplateDto.Application);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_TYPE", letterTemplateDto.TemplateType);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID", letterTemplateDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "COMMENT", letterTemplateDto.Comment);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID", letterTemplateDto.WorkstationId);
                _daoImpl.AddRange(dbCommand, parms);
                // The affected-row count is discarded, so any database error surfaces only as an
                // exception from this call, which the catch below wraps.
                dbCommand.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                // Logs the whole DTO through SerializationUtil.InvokeMethods along with the
                // message. It then rethrows as DaoException with the original as the inner
                // exception, so callers see one exception type for any failure in the try block.
                logger.fatal("Exception in LetterTemplateDaoSql.insertLetterTemplateDto()-Data[" + SerializationUtil.InvokeMethods(letterTemplateDto) + "]" + exception.Message, exception);
                throw new DaoException("Exception in LetterTemplateDaoSql.insertLetterTemplateDto():" + exception.Message, exception);
            }
            finally
            {
                // Runs on success and on failure. The null checks cover a failure in
                // getDatabaseConnection or CreateIDbCommand that happens before the variables are
                // assigned.
                if (dbCommand != null) dbCommand.Dispose();
                if (dbConnection != null) dbConnection.Close();
            }

            logger.debug("Exiting LetterTemplateDaoSql.insertLetterTemplateDto()");
        }

        /// <summary>
        /// Returns the row that matches id, version and type, or null when none does. Only the
        /// first row read is mapped, so duplicate keys do not surface as an error.
        /// </summary>
        public LetterTemplateDto getLetterTemplateDto(string templateId, int templateVersion, string templateType)
        {
            logger.debug("Entering LetterTemplateDaoSql.getLetterTemplateDto()");
            Dictionary<string, object> logParameters = new Dictionary<string, object>();
            logParameters.Add("templateId", templateId);
            logParameters.Add("templateVersion", templateVersion);
            logParameters.Add("templateType", templateType);
            LetterTemplateDto letterTemplateDto = null;


            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_LETTER_TEMPLATE);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCommand, 3);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_ID", templateId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_VERSION", templateVersion);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_TYPE", templateType);
                _daoImpl.AddRange(dbCommand, parms);
                dataReader = dbCommand.ExecuteReader();
                if (dataReader.Read())
                {
                    letterTemplateDto = rsToDto(dataReader);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in LetterTemplateDaoSql.getLetterTemplateDto()-Data[" + SerializationUtil.GiveStringOfParas(logParameters) + "]" + exception.Message, exception);
                throw new DaoException("Exception in LetterTemplateDaoSql.getLetterTemplateDto():" + exception.Message, exception);
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
                if (dbCommand != null) dbCommand.Dispose();
                if (dbConnection != null) dbConnection.Close();
            }

            logger.debug("Exiting LetterTemplateDaoSql.getLetterTemplateDto()");
            return letterTemplateDto;

        }

        /// <summary>
        /// Lists rows whose status is not D, narrowed by each argument that is not null or empty,
        /// ordered by id then version. A null or empty argument removes its condition entirely
        /// rather than matching NULL, so with all four empty every non-D row is returned. When
        /// nothing matches, the result is an empty list, not null.
        /// </summary>
        public List<LetterTemplateDto> getLetterTemplateDtos(string templateId, string catagory, string templateType, string applicationType)
        {
            logger.debug("Entering LetterTemplateDaoSql.getLetterTemplateDtos()");

            // Logging
            Dictionary<string, object> logParameters = new Dictionary<string, object>();
            logParameters.Add("templateId", templateId);
            logParameters.Add("catagory", catagory);
            logParameters.Add("templateType", templateType);

            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;

            List<LetterTemplateDto> letterTemplateDtos = new List<LetterTemplateDto>();

            int parametercount = 0;
            #region SQL
            
            try
            {
                // The SQL grows step by step while parametercount tracks how many placeholders
                // were added. Example: templateId 'T1' and applicationType 'APP' produce '... AND
                // TEMPLATE_ID =@TEMPLATE_ID AND APPLICATION =@APPLICATION' and a count of 2.
                string SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_GET_LETTER_TEMPLATE_DTOS;
                
                if (!string.IsNullOrEmpty(templateId))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND TEMPLATE_ID =@TEMPLATE_ID";
                    parametercount++;
                }
                if (!string.IsNullOrEmpty(catagory))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND TEMPLATE_CATEGORY =@TEMPLATE_CATEGORY";
                    parametercount++;
                }
                if (!string.IsNullOrEmpty(templateType))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " and TEMPLATE_TYPE=@TEMPLATE_TYPE";
                    parametercount++;
                }
                if (!string.IsNullOrEmpty(applicationType))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND APPLICATION =@APPLICATION";
                    parametercount++;
                }

                // ORDER BY is appended after the last filter, because an AND added after it would
                // leave the statement invalid.
                SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " ORDER BY TEMPLATE_ID, TEMPLATE_VERSION";

                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_COUNT_LETTER_TEMPLATE_DTOS);

                // Parameters are filled with the same four tests, in the same order, as the
                // clauses above, so the array of parametercount slots is filled exactly. With no
                // filters, no parameter array is created or attached.
                if (parametercount > 0)
                {
                    IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCommand, parametercount);
                    int i = 0;
                    if (!string.IsNullOrEmpty(templateId))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_ID", templateId);
                    }
                    if (!string.IsNullOrEmpty(catagory))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_CATEGORY", catagory);
                    }
                    if (!string.IsNullOrEmpty(templateType))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_TYPE", templateType);
                    }
                    if (!string.IsNullOrEmpty(applicationType))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "APPLICATION", applicationType);
                    }
                    _daoImpl.AddRange(dbCommand, parms);
                }
                // rsToDto runs once per row while the reader is positioned on it, producing a new
                // DTO each time.
                dataReader = dbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    letterTemplateDtos.Add(rsToDto(dataReader));
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in LetterTemplateDaoSql.getLetterTemplateDtos()-Data[" + SerializationUtil.GiveStringOfParas(logParameters) + "]" + exception.Message, exception);
                throw new DaoException("Exception in LetterTemplateDaoSql.getLetterTemplateDtos():" + exception.Message, exception);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dataReader != null) dataReader.Close();
                if (dbConnection != null) dbConnection.Close();
            }
            #endregion SQL
            logger.debug("Exiting LetterTemplateDaoSql.getLetterTemplateDtos()");
            return letterTemplateDtos;
        }

        /// <summary>
        /// Returns the highest TEMPLATE_VERSION stored for the id and type across all statuses and
        /// applications, or 0 when there is none. Example: versions 1, 2 and 5 give 5.
        /// </summary>
        public int getMaxLetterVersionId(string letterTemplateId, string letterTemplateType)
        {
            logger.debug("Entering LetterTemplateDaoSql.getMaxLetterVersionId()");

            // Logging
            Dictionary<string, object> logParameters = new Dictionary<string, object>();
            logParameters.Add("letterTemplateId", letterTemplateId);
            logParameters.Add("letterTemplateType", letterTemplateType);

            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;

            int intmaxVersionTemplate = 0;
            #region SQL

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_MAX_LETTER_VERSION_ID);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCommand, 2);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_ID", letterTemplateId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_TYPE", letterTemplateType);
                _daoImpl.AddRange(dbCommand, parms);
                dataReader = dbCommand.ExecuteReader();
                if (dataReader.Read())
                {
                    // MAX over no matching rows yields NULL, which is mapped to 0. Convert.ToInt32
                    // accepts whatever numeric type the column value is read as.
                    intmaxVersionTemplate = dataReader[0] == DBNull.Value ? 0 : Convert.ToInt32(dataReader[0]);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in LetterTemplateDaoSql.getMaxLetterVersionId()-Data[" + SerializationUtil.GiveStringOfParas(logParameters) + "]" + exception.Message, exception);
                throw new DaoException("Exception in LetterTemplateDaoSql.getMaxLetterVersionId():" + exception.Message, exception);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dataReader != null) dataReader.Close();
                if (dbConnection != null) dbConnection.Close();
            }
            #endregion SQL
            logger.debug("Exiting LetterTemplateDaoSql.getMaxLetterVersionId()");
            return intmaxVersionTemplate;
        }

        /// <summary>
        /// Overwrites every column in the SET list of the row identified by the DTO's id, version
        /// and type, optionally restricted to its application. The affected-row count is not
        /// checked, so running this for a key that does not exist changes nothing and raises no
        /// error.
        /// </summary>
        public void updateLetterTemplateDto(LetterTemplateDto letterTemplateDto)
        {
            logger.debug("Entering LetterTemplateDaoSql.updateLetterTemplateDto()");

            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            try
            {
                string SQL_MODIFY_LETTER_TEMPLATE = SQL_UPDATE_LETTER_TEMPLATE;
                // The base UPDATE has sixteen distinct placeholders: fourteen SET values plus
                // TEMPLATE_ID and TEMPLATE_VERSION from the WHERE clause, with @TEMPLATE_TYPE
                // shared by both parts. A non-empty Application adds @APPLICATION, which makes 17.
                int paramCount = 16;
                if (!string.IsNullOrEmpty(letterTemplateDto.Application))
                {
                    SQL_MODIFY_LETTER_TEMPLATE = SQL_MODIFY_LETTER_TEMPLATE + " AND APPLICATION =@APPLICATION";
                    paramCount++;
                }
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_MODIFY_LETTER_TEMPLATE);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCommand, paramCount);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CREATE_TS", letterTemplateDto.getCreateTs());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CREATE_USERID", letterTemplateDto.getCreateUserid());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "DESCRIPTION", letterTemplateDto.getDescription());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "EFF_DT", letterTemplateDto.getEffDt());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "EXP_DT", letterTemplateDto.getExpDt());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FILE_NAME", letterTemplateDto.getFileName());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", letterTemplateDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", letterTemplateDto.getLastUpdUserid());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_CATEGORY", letterTemplateDto.getTemplateCategory());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_ID", letterTemplateDto.getTemplateId());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_STAT", letterTemplateDto.getTemplateStat());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_VERSION", letterTemplateDto.getTemplateVersion());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_TYPE", letterTemplateDto.getTemplateType());
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID", letterTemplateDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "COMMENT", letterTemplateDto.Comment);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID", letterTemplateDto.WorkstationId);

                // This repeats the earlier Application test because the array was sized from it.
                // The SQL clause and the seventeenth slot are added or skipped together.
                if (!string.IsNullOrEmpty(letterTemplateDto.Application))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "APPLICATION", letterTemplateDto.Application);
                }
                _daoImpl.AddRange(dbCommand, parms);
                dbCommand.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in LetterTemplateDaoSql.updateLetterTemplateDto()-Data[" + SerializationUtil.InvokeMethods(letterTemplateDto) + "]" + exception.Message, exception);
                throw new DaoException("Exception in LetterTemplateDaoSql.updateLetterTemplateDto():" + exception.Message, exception);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dbConnection != null) dbConnection.Close();
            }


            logger.debug("Exiting LetterTemplateDaoSql.updateLetterTemplateDto()");

        }

    

        /// <summary>
        /// Maps the row the reader is currently on into a new LetterTemplateDto, reading each
        /// column by name through the IDao typed readers. Every query that feeds this method must
        /// therefore return all of these columns. A null reader yields null.
        /// </summary>
        private LetterTemplateDto rsToDto(IDataReader dr)
        {

            LetterTemplateDto letterTemplateDto = null;
            if (dr != null)
            {
                letterTemplateDto = new LetterTemplateDto();
                letterTemplateDto.setCreateTs(_daoImpl.getDateTimeValue(dr, "CREATE_TS"));
                letterTemplateDto.setCreateUserid(_daoImpl.getStringValue(dr, "CREATE_USERID"));
                letterTemplateDto.setDescription(_daoImpl.getStringValue(dr, "DESCRIPTION"));
                letterTemplateDto.setEffDt(_daoImpl.getDateTimeValue(dr, "EFF_DT"));
                letterTemplateDto.setExpDt(_daoImpl.getDateTimeValue(dr, "EXP_DT"));
                letterTemplateDto.setFileName(_daoImpl.getStringValue(dr, "FILE_NAME"));
                letterTemplateDto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                letterTemplateDto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                letterTemplateDto.setTemplateCategory(_daoImpl.getStringValue(dr, "TEMPLATE_CATEGORY"));
                letterTemplateDto.setTemplateId(_daoImpl.getStringValue(dr, "TEMPLATE_ID"));
                letterTemplateDto.setTemplateStat(_daoImpl.getStringValue(dr, "TEMPLATE_STAT"));
                letterTemplateDto.setTemplateVersion(_daoImpl.getIntValue(dr, "TEMPLATE_VERSION"));
                letterTemplateDto.setApplication(_daoImpl.getStringValue(dr, "APPLICATION"));
                // The APPLICATION column is copied into both the Application setter and the
                // ApplicationCode property, so either member carries the value after mapping.
                letterTemplateDto.ApplicationCode =_daoImpl.getStringValue(dr, "APPLICATION");
                letterTemplateDto.setTemplateType(_daoImpl.getStringValue(dr, "TEMPLATE_TYPE"));
                letterTemplateDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                letterTemplateDto.Comment = _daoImpl.getStringValue(dr, "COMMENT");
                letterTemplateDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return letterTemplateDto;


        }

        /// <summary>
        /// Returns the newest version for the id and type, or null when the pair has no rows.
        /// Unlike the listings, this can return a row whose status is D.
        /// </summary>
        public LetterTemplateDto getLetterTemplateDtoWithMaxTemplateVersion(string templateId, string templateType)
        {
            logger.debug("Entering LetterTemplateDaoSql.getLetterTemplateDtoWithMaxTemplateVersion()");
            Dictionary<string, object> logParameters = new Dictionary<string, object>();
            logParameters.Add("templateId", templateId);
            logParameters.Add("templateType", templateType);
            LetterTemplateDto letterTemplateDto = null;
            #region SQL
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_LETTER_TEMPLATE_WITH_MAX_TEMPLATE_VERSION);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCommand, 2);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_ID", templateId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_TYPE", templateType);
                _daoImpl.AddRange(dbCommand, parms);
                dataReader = dbCommand.ExecuteReader();
                if (dataReader.Read())
                {
                    letterTemplateDto = rsToDto(dataReader);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in LetterTemplateDaoSql.getLetterTemplateDtoWithMaxTemplateVersion()-Data[" + SerializationUtil.GiveStringOfParas(logParameters) + "]" + exception.Message, exception);
                throw new DaoException("Exception in LetterTemplateDaoSql.getLetterTemplateDtoWithMaxTemplateVersion():" + exception.Message, exception);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dataReader != null) dataReader.Close();
                if (dbConnection != null) dbConnection.Close();
            }
            #endregion SQL
            logger.debug("Exiting LetterTemplateDaoSql.getLetterTemplateDtoWithMaxTemplateVersion()");
            return letterTemplateDto;
            
        }

        /// <summary>
        /// Looks up an id by its exact description. Returns an empty string, not null, when no row
        /// matches or the column is NULL.
        /// </summary>
        public string getLetterTemplateId(string description)
        {
            logger.debug("Entering LetterTemplateDaoSql.getLetterTemplateId()");

            // Logging
            Dictionary<string, object> logParameters = new Dictionary<string, object>();
            logParameters.Add("description", description);

            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;

            // Starts as an empty string so that the method returns '' rather than null when no row
            // is read.
            string letterTemplateId = "";
            #region SQL

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_LETTER_TEMPLATE_ID);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCommand, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "DESCRIPTION", description);
                _daoImpl.AddRange(dbCommand, parms);
                dataReader = dbCommand.ExecuteReader();
                if (dataReader.Read())
                {
                    letterTemplateId = dataReader[0] == DBNull.Value ? "" : Convert.ToString(dataReader[0]);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in LetterTemplateDaoSql.getLetterTemplateId()-Data[" + SerializationUtil.GiveStringOfParas(logParameters) + "]" + exception.Message, exception);
                throw new DaoException("Exception in LetterTemplateDaoSql.getLetterTemplateId():" + exception.Message, exception);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dataReader != null) dataReader.Close();
                if (dbConnection != null) dbConnection.Close();
            }
            #endregion SQL
            logger.debug("Exiting LetterTemplateDaoSql.getLetterTemplateId()");
            return letterTemplateId;
        }

        /// <summary>
        /// Returns FILE_NAME of the highest version of the id, or an empty string when nothing
        /// matches or the value is NULL.
        /// </summary>
        public string getLetterTemplateFileName(string TemplateId)
        {
            logger.debug("Entering LetterTemplateDaoSql.getLetterTemplateFileName()");

            // Logging
            Dictionary<string, object> logParameters = new Dictionary<string, object>();
            logParameters.Add("TemplateId", TemplateId);

            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;

            string templateFileName = "";
            #region SQL

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_LETTER_TEMPLATE_FILENAME);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCommand, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_ID", TemplateId);
                _daoImpl.AddRange(dbCommand, parms);
                dataReader = dbCommand.ExecuteReader();
                if (dataReader.Read())
                {
                    templateFileName = dataReader[0] == DBNull.Value ? "" : Convert.ToString(dataReader[0]);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in LetterTemplateDaoSql.getLetterTemplateFileName()-Data[" + SerializationUtil.GiveStringOfParas(logParameters) + "]" + exception.Message, exception);
                throw new DaoException("Exception in LetterTemplateDaoSql.getLetterTemplateFileName():" + exception.Message, exception);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dataReader != null) dataReader.Close();
                if (dbConnection != null) dbConnection.Close();
            }
            #endregion SQL
            logger.debug("Exiting LetterTemplateDaoSql.getLetterTemplateFileName()");
            return templateFileName;
        }

        // Used when the template type search takes a list of template types instead of a single item.
        public List<LetterTemplateDto> getLetterTemplateDtos(string templateId, string catagory, string[] templateType, string applicationType)
        {
            // Filters and orders like the single-type listing, except that the type condition
            // becomes an IN list with one parameter per array element. A null or empty array drops
            // the type condition altogether.
            logger.debug("Entering LetterTemplateDaoSql.getLetterTemplateDtos()");

            // Logging
            Dictionary<string, object> logParameters = new Dictionary<string, object>();
            logParameters.Add("templateId", templateId);
            logParameters.Add("catagory", catagory);
            logParameters.Add("templateType", templateType);

            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;

            List<LetterTemplateDto> letterTemplateDtos = new List<LetterTemplateDto>();

            int parametercount = 0;
            #region SQL

            try
            {
                string SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_GET_LETTER_TEMPLATE_DTOS_USING_TEMPLATE_TYPE_ARRAY;

                if (!string.IsNullOrEmpty(templateId))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND TEMPLATE_ID =@TEMPLATE_ID";
                    parametercount++;
                }
                if (!string.IsNullOrEmpty(catagory))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND TEMPLATE_CATEGORY =@TEMPLATE_CATEGORY";
                    parametercount++;
                }
                if (templateType != null && templateType.Length > 0)
                {
                    // The clause is added with a single @TEMPLATE_TYPE placeholder and expanded
                    // below. Replace acts on the whole string, but it touches only the IN list
                    // because no earlier clause contains '@TEMPLATE_TYPE'.
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND TEMPLATE_TYPE IN (@TEMPLATE_TYPE)";

                    string templateTypes = string.Empty;
                    for (int t = 0; t < templateType.Length; t++)
                    {
                        templateTypes += "@TEMPLATE_TYPE" + t + ",";
                    }
                    // Example: templateId set, three types and applicationType set give a count of
                    // 1 + 3 + 1 = 5, which must equal the number of slots filled below.
                    parametercount += templateType.Length;

                    // Example: two types give '@TEMPLATE_TYPE0,@TEMPLATE_TYPE1,'. The Substring
                    // drops the final comma, and the clause becomes 'TEMPLATE_TYPE IN
                    // (@TEMPLATE_TYPE0,@TEMPLATE_TYPE1)'. The array is non-empty inside this
                    // branch, so there is always a comma to remove.
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS.Replace("@TEMPLATE_TYPE", templateTypes.Substring(0,templateTypes.Length -1 ));
                }
                if (!string.IsNullOrEmpty(applicationType))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND APPLICATION =@APPLICATION";
                    parametercount++;
                }

                SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " ORDER BY TEMPLATE_ID, TEMPLATE_VERSION";

                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_COUNT_LETTER_TEMPLATE_DTOS);

                // When no filter was given, the command runs with no parameters attached.
                if (parametercount > 0)
                {
                    IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCommand, parametercount);
                    int i = 0;
                    if (!string.IsNullOrEmpty(templateId))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_ID", templateId);
                    }
                    if (!string.IsNullOrEmpty(catagory))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_CATEGORY", catagory);
                    }
                    if (templateType != null && templateType.Length > 0)
                    {
                        for (int t = 0; t < templateType.Length; t++)
                        {
                            // Parameter names use the same index t as the expanded placeholders. A
                            // null element is sent as an empty string, which matches only rows
                            // whose type is an empty string.
                            _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_TYPE" + t, templateType[t] ?? string.Empty);
                        }
                    }

                    if (!string.IsNullOrEmpty(applicationType))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "APPLICATION", applicationType);
                    }
                    _daoImpl.AddRange(dbCommand, parms);
                }
                dataReader = dbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    letterTemplateDtos.Add(rsToDto(dataReader));
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in LetterTemplateDaoSql.getLetterTemplateDtos()-Data[" + SerializationUtil.GiveStringOfParas(logParameters) + "]" + exception.Message, exception);
                throw new DaoException("Exception in LetterTemplateDaoSql.getLetterTemplateDtos():" + exception.Message, exception);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dataReader != null) dataReader.Close();
                if (dbConnection != null) dbConnection.Close();
            }
            #endregion SQL
            logger.debug("Exiting LetterTemplateDaoSql.getLetterTemplateDtos()");
            return letterTemplateDtos;
        }

        /// <summary>
        /// Counts matching rows by running the same filtered, ordered listing query, mapping every
        /// row to a DTO and returning the list's Count, so the cost grows with the number of rows.
        /// Only DbException is caught and wrapped; any other exception leaves the method unwrapped
        /// once the finally block has closed the resources.
        /// </summary>
        public int getLetterTemplateDtosCount(string templateId, string catagory, string templateType, string applicationType)
        {
            logger.debug("Entering LetterTemplateDaoSql.getLetterTemplateDtosCount()");

            // Logging
            Dictionary<string, object> logParameters = new Dictionary<string, object>();
            logParameters.Add("templateId", templateId);
            logParameters.Add("catagory", catagory);
            logParameters.Add("templateType", templateType);

            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;

            List<LetterTemplateDto> letterTemplateDtos = new List<LetterTemplateDto>();

            int parametercount = 0;
            #region SQL

            try
            {
                string SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_GET_LETTER_TEMPLATE_DTOS;

                if (!string.IsNullOrEmpty(templateId))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND TEMPLATE_ID =@TEMPLATE_ID";
                    parametercount++;
                }
                if (!string.IsNullOrEmpty(catagory))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND TEMPLATE_CATEGORY =@TEMPLATE_CATEGORY";
                    parametercount++;
                }
                if (!string.IsNullOrEmpty(templateType))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " and TEMPLATE_TYPE=@TEMPLATE_TYPE";
                    parametercount++;
                }
                if (!string.IsNullOrEmpty(applicationType))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND APPLICATION =@APPLICATION";
                    parametercount++;
                }

                SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " ORDER BY TEMPLATE_ID, TEMPLATE_VERSION";

                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_COUNT_LETTER_TEMPLATE_DTOS);

                if (parametercount > 0)
                {
                    IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCommand, parametercount);
                    int i = 0;
                    if (!string.IsNullOrEmpty(templateId))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_ID", templateId);
                    }
                    if (!string.IsNullOrEmpty(catagory))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_CATEGORY", catagory);
                    }
                    if (!string.IsNullOrEmpty(templateType))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_TYPE", templateType);
                    }
                    if (!string.IsNullOrEmpty(applicationType))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "APPLICATION", applicationType);
                    }
                    _daoImpl.AddRange(dbCommand, parms);
                }
                dataReader = dbCommand.ExecuteReader();
                // Each row is fully mapped even though only the number of rows is used.
                while (dataReader.Read())
                {
                    letterTemplateDtos.Add(rsToDto(dataReader));
                }
            }
            catch (DbException exception)
            {
                logger.fatal("Exception in LetterTemplateDaoSql.getLetterTemplateDtosCount()-Data[" + SerializationUtil.GiveStringOfParas(logParameters) + "]" + exception.Message, exception);
                throw new DaoException("Exception in LetterTemplateDaoSql.getLetterTemplateDtosCount():" + exception.Message, exception);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dataReader != null) dataReader.Close();
                if (dbConnection != null) dbConnection.Close();
            }
            #endregion SQL
            logger.debug("Exiting LetterTemplateDaoSql.getLetterTemplateDtosCount()");
            return letterTemplateDtos.Count();
        }

        /// <summary>
        /// Returns one page of the filtered listing as a DataSet and reports the total number of
        /// matches through totalCount. The paging itself is done by the IDao's givePagedCount and
        /// givePaged, from the finished SQL text and parameter array.
        /// </summary>
        public DataSet getLetterTemplateDtos(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,
            string templateId, string catagory, string templateType, string applicationType, ref int totalCount)
        {
            logger.debug("Entering LetterTemplateDaoSql.getLetterTemplateDtos()");

            // Logging
            Dictionary<string, object> logParameters = new Dictionary<string, object>();
            logParameters.Add("templateId", templateId);
            logParameters.Add("catagory", catagory);
            logParameters.Add("templateType", templateType);

            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDbDataAdapter dbDataAdapter = null;
            IDataReader dataReader = null;
            DataSet letterTemplateDTODataSet = new DataSet();

            int parametercount = 0;
            IDbDataParameter[] parms = null;

            // Maps the SortDirection enum to the SQL keyword; any value other than Ascending sorts
            // descending.
            string sortExpression = SortDirection == SortDirection.Ascending ? "ASC" : "DESC";
            // SortExpression is pasted straight into the SQL text. Any character other than a
            // letter, digit, underscore, dot, comma or space makes the whole value fall back to
            // TEMPLATE_ID. A null or empty value also falls back to TEMPLATE_ID.
            if (string.IsNullOrEmpty(SortExpression) || !SortExpression.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == ',' || c == ' '))
            {
                SortExpression = "TEMPLATE_ID";
            }
            #region SQL
            
            try
            {
                string SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_GET_LETTER_TEMPLATE_DTOS;
                
                if (!string.IsNullOrEmpty(templateId))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND TEMPLATE_ID =@TEMPLATE_ID";
                    parametercount++;
                }
                if (!string.IsNullOrEmpty(catagory))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND TEMPLATE_CATEGORY =@TEMPLATE_CATEGORY";
                    parametercount++;
                }
                if (!string.IsNullOrEmpty(templateType))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " and TEMPLATE_TYPE=@TEMPLATE_TYPE";
                    parametercount++;
                }
                if (!string.IsNullOrEmpty(applicationType))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND APPLICATION =@APPLICATION";
                    parametercount++;
                }

                // Unlike the other listings, the ORDER BY here uses the caller's sort column and
                // direction. An empty SortExpression has already been replaced by TEMPLATE_ID.
                SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " ORDER BY " + SortExpression + " "+ sortExpression +" ";

                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_COUNT_LETTER_TEMPLATE_DTOS);

                if (parametercount > 0)
                {
                    parms = _daoImpl.CreateIDbDataParameter(dbCommand, parametercount);
                    int i = 0;
                    if (!string.IsNullOrEmpty(templateId))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_ID", templateId);
                    }
                    if (!string.IsNullOrEmpty(catagory))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_CATEGORY", catagory);
                    }
                    if (!string.IsNullOrEmpty(templateType))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_TYPE", templateType);
                    }
                    if (!string.IsNullOrEmpty(applicationType))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "APPLICATION", applicationType);
                    }
                }
                dbDataAdapter = _daoImpl.CreateIDbDataAdapter();
                // totalCount works as an in/out cache. A caller passing -1 gets the count computed
                // and written back. Any other value is reused as is and handed to givePaged, so
                // later pages skip the count query.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(dbConnection, parms, SQL_COUNT_LETTER_TEMPLATE_DTOS);
                }
                // The command created above is not the adapter's select command. givePaged builds
                // one from the SQL, the possibly null parms array, the page position and size, and
                // the sort, and Fill runs it. As in the count method, only DbException is wrapped
                // here.
                dbDataAdapter.SelectCommand = _daoImpl.givePaged(dbConnection, parms, SQL_COUNT_LETTER_TEMPLATE_DTOS, CurrentIndex, BlockSize, SortExpression, sortExpression, totalCount);
                dbDataAdapter.Fill(letterTemplateDTODataSet);
            }
            catch (DbException exception)
            {
                logger.fatal("Exception in LetterTemplateDaoSql.getLetterTemplateDtos()-Data[" + SerializationUtil.GiveStringOfParas(logParameters) + "]" + exception.Message, exception);
                throw new DaoException("Exception in LetterTemplateDaoSql.getLetterTemplateDtos():" + exception.Message, exception);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dataReader != null) dataReader.Close();
                if (dbConnection != null) dbConnection.Close();
            }
            #endregion SQL
            logger.debug("Exiting LetterTemplateDaoSql.getLetterTemplateDtos()");
            return letterTemplateDTODataSet;
        }

        /// <summary>
        /// Works like the single-type listing without a template type filter: it returns every
        /// non-D row matching the given id, category and application, ordered by id and version.
        /// </summary>
        public List<LetterTemplateDto> getLetterTemplateDtosOfAllTemplates(string templateId, string catagory,string applicationType)
        {
            logger.debug("Entering LetterTemplateDaoSql.getLetterTemplateDtosOfAllTemplates()");

            // Logging
            Dictionary<string, object> logParameters = new Dictionary<string, object>();
            logParameters.Add("templateId", templateId);
            logParameters.Add("catagory", catagory);

            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;

            List<LetterTemplateDto> letterTemplateDtos = new List<LetterTemplateDto>();

            int parametercount = 0;
            #region SQL

            try
            {
                string SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_GET_LETTER_TEMPLATE_DTOS;

                if (!string.IsNullOrEmpty(templateId))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND TEMPLATE_ID =@TEMPLATE_ID";
                    parametercount++;
                }
                if (!string.IsNullOrEmpty(catagory))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND TEMPLATE_CATEGORY =@TEMPLATE_CATEGORY";
                    parametercount++;
                }
                if (!string.IsNullOrEmpty(applicationType))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND APPLICATION =@APPLICATION";
                    parametercount++;
                }

                SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " ORDER BY TEMPLATE_ID, TEMPLATE_VERSION";

                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_COUNT_LETTER_TEMPLATE_DTOS);

                if (parametercount > 0)
                {
                    IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCommand, parametercount);
                    int i = 0;
                    if (!string.IsNullOrEmpty(templateId))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_ID", templateId);
                    }
                    if (!string.IsNullOrEmpty(catagory))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_CATEGORY", catagory);
                    }
                    if (!string.IsNullOrEmpty(applicationType))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "APPLICATION", applicationType);
                    }
                    _daoImpl.AddRange(dbCommand, parms);
                }
                dataReader = dbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    letterTemplateDtos.Add(rsToDto(dataReader));
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in LetterTemplateDaoSql.getLetterTemplateDtosOfAllTemplates()-Data[" + SerializationUtil.GiveStringOfParas(logParameters) + "]" + exception.Message, exception);
                throw new DaoException("Exception in LetterTemplateDaoSql.getLetterTemplateDtosOfAllTemplates():" + exception.Message, exception);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dataReader != null) dataReader.Close();
                if (dbConnection != null) dbConnection.Close();
            }
            #endregion SQL
            logger.debug("Exiting LetterTemplateDaoSql.getLetterTemplateDtosOfAllTemplates()");
            return letterTemplateDtos;
        }

        /// <summary>
        /// Returns the newest version of every id and type pair, provided that newest row is not
        /// status D, ordered by id then version. It takes no filters and no parameters.
        /// </summary>
        public List<LetterTemplateDto> getAllMaxActiveLetterTemplates()
        {
            logger.debug("Entering LetterTemplateDaoSql.getAllMaxActiveLetterTemplates()");

            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;

            List<LetterTemplateDto> letterTemplateDtos = new List<LetterTemplateDto>();
            #region SQL

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_GEL_ALL_MAX_ACTIVE_LETTER_TEMPLATES);
                // No parameters are attached because the statement has no placeholders.
                dataReader = dbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    letterTemplateDtos.Add(rsToDto(dataReader));
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in LetterTemplateDaoSql.getAllMaxActiveLetterTemplates(): " + exception.Message, exception);
                throw new DaoException("Exception in LetterTemplateDaoSql.getAllMaxActiveLetterTemplates():" + exception.Message, exception);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dataReader != null) dataReader.Close();
                if (dbConnection != null) dbConnection.Close();
            }
            #endregion SQL
            logger.debug("Exiting LetterTemplateDaoSql.getAllMaxActiveLetterTemplates()");
            return letterTemplateDtos;
        }



        /// <summary>
        /// Performs the same lookup as the three-argument overload, plus an APPLICATION condition
        /// when applicationType is not null or empty. Otherwise it behaves exactly like that
        /// overload.
        /// </summary>
        public LetterTemplateDto getLetterTemplateDto(string templateId, int templateVersion, string templateType, string applicationType)
        {
            logger.debug("Entering LetterTemplateDaoSql.getLetterTemplateDto()");
            Dictionary<string, object> logParameters = new Dictionary<string, object>();
            logParameters.Add("templateId", templateId);
            logParameters.Add("templateVersion", templateVersion);
            logParameters.Add("templateType", templateType);
            logParameters.Add("applicationType", applicationType);

            LetterTemplateDto letterTemplateDto = null;


            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;
            IDbDataParameter[] parms = null;
            // Declared outside the try so that one counter covers the three required parameters
            // and the optional fourth.
            int i = 0;

            try
            {
                string SQL_MODIFY_LETTER_TEMPLATE = SQL_GET_LETTER_TEMPLATE;
                if (!string.IsNullOrEmpty(applicationType))
                {
                    SQL_MODIFY_LETTER_TEMPLATE = SQL_MODIFY_LETTER_TEMPLATE + " AND APPLICATION =@APPLICATION";
                }
                
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_MODIFY_LETTER_TEMPLATE);

                // Three parameters for the key, plus one when the APPLICATION clause was appended.
                // The same IsNullOrEmpty test guards both the SQL and the parameter, so they stay
                // paired.
                parms = _daoImpl.CreateIDbDataParameter(dbCommand, string.IsNullOrEmpty(applicationType) ? 3 : 4);
                
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_ID", templateId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_VERSION", templateVersion);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_TYPE", templateType);
                if (!string.IsNullOrEmpty(applicationType))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "APPLICATION", applicationType);

                }
                _daoImpl.AddRange(dbCommand, parms);
                dataReader = dbCommand.ExecuteReader();
                if (dataReader.Read())
                {
                    letterTemplateDto = rsToDto(dataReader);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in LetterTemplateDaoSql.getLetterTemplateDto()-Data[" + SerializationUtil.GiveStringOfParas(logParameters) + "]" + exception.Message, exception);
                throw new DaoException("Exception in LetterTemplateDaoSql.getLetterTemplateDto():" + exception.Message, exception);
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
                if (dbCommand != null) dbCommand.Dispose();
                if (dbConnection != null) dbConnection.Close();
            }

            logger.debug("Exiting LetterTemplateDaoSql.getLetterTemplateDto()");
            return letterTemplateDto;

        }

        /// <summary>
        /// Returns the highest version for the id and type, optionally limited to one application.
        /// Example: with applicationType 'APP', versions 3 under APP and 7 under another
        /// application give 3. No matching row gives 0.
        /// </summary>
        public int getMaxLetterVersionId(string letterTemplateId, string letterTemplateType, string applicationType)
        {
            logger.debug("Entering LetterTemplateDaoSql.getMaxLetterVersionId()");

            // Logging
            Dictionary<string, object> logParameters = new Dictionary<string, object>();
            logParameters.Add("letterTemplateId", letterTemplateId);
            logParameters.Add("letterTemplateType", letterTemplateType);
            logParameters.Add("applicationType", applicationType);

            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;
            IDbDataParameter[] parms = null;
            int intmaxVersionTemplate = 0;
            int i = 0;
            #region SQL

            try
            {
                string SQL_MODIFY_LETTER_TEMPLATE = SQL_GET_MAX_LETTER_VERSION_ID;
                if (!string.IsNullOrEmpty(applicationType))
                {
                    SQL_MODIFY_LETTER_TEMPLATE = SQL_MODIFY_LETTER_TEMPLATE + " AND APPLICATION =@APPLICATION";
                }
                
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_MODIFY_LETTER_TEMPLATE);
                // Two parameters, or three when the APPLICATION clause was appended, decided by
                // the same test as the SQL text.
                parms = _daoImpl.CreateIDbDataParameter(dbCommand, string.IsNullOrEmpty(applicationType) ? 2 : 3);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_ID", letterTemplateId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_TYPE", letterTemplateType);
                if (!string.IsNullOrEmpty(applicationType))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "APPLICATION", applicationType);
                }
                _daoImpl.AddRange(dbCommand, parms);
                dataReader = dbCommand.ExecuteReader();
                if (dataReader.Read())
                {
                    intmaxVersionTemplate = dataReader[0] == DBNull.Value ? 0 : Convert.ToInt32(dataReader[0]);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in LetterTemplateDaoSql.getMaxLetterVersionId()-Data[" + SerializationUtil.GiveStringOfParas(logParameters) + "]" + exception.Message, exception);
                throw new DaoException("Exception in LetterTemplateDaoSql.getMaxLetterVersionId():" + exception.Message, exception);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dataReader != null) dataReader.Close();
                if (dbConnection != null) dbConnection.Close();
            }
            #endregion SQL
            logger.debug("Exiting LetterTemplateDaoSql.getMaxLetterVersionId()");
            return intmaxVersionTemplate;
        }

        /// <summary>
        /// Returns a DataSet of up to count distinct template ids that start with prefixText.
        /// </summary>
        public DataSet getTemplateIDAutoComplete(string prefixText, int count)
        {
            logger.debug("Entering LetterTemplateDaoSql.getTemplateIDAutoComplete()");

            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;
            DataSet dataSet = new DataSet();

            IDbDataAdapter dbDataAdapter = null;

            // One slot for the LIKE pattern and one for the TOP limit.
            int CountOfParam = 2;

            try
            {
                dbDataAdapter = _daoImpl.CreateIDbDataAdapter();
                string sqlExpression = GET_LETTER_TEMPLATE_ID;

                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, sqlExpression);

                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(dbCommand, CountOfParam);
                int i = 0;
                // Appending % makes the LIKE a prefix match; for example, 'LT' becomes 'LT%'. Any
                // % or _ already in prefixText also acts as a LIKE wildcard.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_ID", prefixText + "%");
                // count goes in as the TOP parameter, so a count of 0 returns no rows.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ROWNUMBER",  count);
                _daoImpl.AddRange(dbCommand, parms);

                // Fill runs this prepared command and loads its TEMPLATE_ID rows into the
                // DataSet's first table.
                dbDataAdapter.SelectCommand = dbCommand;

                dbDataAdapter.Fill(dataSet);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in LetterTemplateDaoSql.getTemplateIDAutoComplete()@" + exception.Message, exception);
                // Unlike every other method here, this rethrows a plain Exception rather than
                // DaoException, so the caller receives it as Exception, not DaoException.
                throw new Exception("Exception in LetterTemplateDaoSql.getTemplateIDAutoComplete()@" + exception.Message, exception);
            }
            finally
            {
                if (dbConnection != null) dbConnection.Close();
                if (dataReader != null) dataReader.Close();
                if (dbCommand != null) dbCommand.Dispose();
            }

            logger.debug("exiting LetterTemplateDaoSql.getTemplateIDAutoComplete()");
            return dataSet;
        }

        /// <summary>
        /// Paged listing that accepts an array of types, can keep only each id's highest version,
        /// and passes a caller-chosen sort to givePaged. The SQL is built like the array listing,
        /// with the table aliased as L.
        /// </summary>
        public DataSet getLetterTemplateDtos(string templateId, string catagory, string[] templateType, string applicationType, 
            bool isLatestVersion, int CurrentIndex, int BlockSize, string sortExpression, SortDirection sortDirection, ref int totalCount)
        {
            logger.debug("Entering LetterTemplateDaoSql.getLetterTemplateDtos()");

            // Logging
            Dictionary<string, object> logParameters = new Dictionary<string, object>();
            logParameters.Add("templateId", templateId);
            logParameters.Add("applicationType", applicationType);
            logParameters.Add("isLatestVersion", isLatestVersion);

            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDbDataAdapter dbDataAdapter = null;
            IDataReader dataReader = null;

            DataSet letterTemplateDTODataSet = new DataSet();

            

            int parametercount = 0;
            IDbDataParameter[] parms = null;

            string strSortDirection = sortDirection == SortDirection.Ascending ? "ASC" : "DESC";
            // Only a non-empty value that contains a character other than a letter, digit,
            // underscore, dot, comma or space is replaced with TEMPLATE_ID. A null or empty
            // sortExpression reaches givePaged unchanged.
            if (!string.IsNullOrEmpty(sortExpression) && !sortExpression.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == ',' || c == ' '))
            {
                sortExpression = "TEMPLATE_ID";
            }
            #region SQL

            try
            {
                string SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_GET_LETTER_TEMPLATE_DTOS_USING_TEMPLATE_VERSION;
                if (!string.IsNullOrEmpty(templateId))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND L.TEMPLATE_ID =@TEMPLATE_ID";
                    parametercount++;
                }
                if (!string.IsNullOrEmpty(catagory))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND TEMPLATE_CATEGORY = @TEMPLATE_CATEGORY";
                    parametercount++;
                }
                if (templateType != null && templateType.Length > 0)
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND TEMPLATE_TYPE IN (@TEMPLATE_TYPE)";

                    string templateTypes = string.Empty;
                    for (int t = 0; t < templateType.Length; t++)
                    {
                        templateTypes += "@TEMPLATE_TYPE" + t + ",";
                    }
                    // Each array element adds one parameter; the isLatestVersion clause below adds
                    // none.
                    parametercount += templateType.Length;

                    // Expands the single placeholder into one numbered placeholder per type, as in
                    // the non-paged array listing.
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS.Replace("@TEMPLATE_TYPE", templateTypes.Substring(0, templateTypes.Length - 1));
                }
                if (!string.IsNullOrEmpty(applicationType))
                {
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND L.APPLICATION =@APPLICATION";
                    parametercount++;
                }
                if (isLatestVersion)
                {
                    // Keeps only rows whose version equals the highest version of the same
                    // TEMPLATE_ID over the whole table, whatever its type, application or status.
                    // If that highest row has status D or fails another filter, the id contributes
                    // nothing.
                    SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " AND L.TEMPLATE_VERSION in (SELECT MAX(TEMPLATE_VERSION) FROM " + SCHEMA + ".LETTER_TEMPLATE where TEMPLATE_ID=L.TEMPLATE_ID)";
                }

                // This fixed id and version ORDER BY is part of the text given to givePagedCount
                // and givePaged, while the caller's sort is passed to givePaged separately.
                SQL_COUNT_LETTER_TEMPLATE_DTOS = SQL_COUNT_LETTER_TEMPLATE_DTOS + " ORDER BY L.TEMPLATE_ID, L.TEMPLATE_VERSION";

                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_COUNT_LETTER_TEMPLATE_DTOS);

                if (parametercount > 0)
                {
                    parms = _daoImpl.CreateIDbDataParameter(dbCommand, parametercount);
                    int i = 0;
                    if (!string.IsNullOrEmpty(templateId))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_ID", templateId);
                    }
                    if (!string.IsNullOrEmpty(catagory))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_CATEGORY", catagory);
                    }
                    if (templateType != null && templateType.Length > 0)
                    {
                        for (int t = 0; t < templateType.Length; t++)
                        {
                            _daoImpl.PopulateIDbDataParameter(parms[i++], "TEMPLATE_TYPE" + t, templateType[t] ?? string.Empty);
                        }
                    }
                    if (!string.IsNullOrEmpty(applicationType))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "APPLICATION", applicationType);
                    }
                }
                dbDataAdapter = _daoImpl.CreateIDbDataAdapter();
                // -1 asks for the total to be counted and written back through the ref parameter.
                // Any other value is taken as the current total.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(dbConnection, parms, SQL_COUNT_LETTER_TEMPLATE_DTOS);
                }
                // parms is still null when no filter or type was supplied, and givePaged receives
                // it that way.
                dbDataAdapter.SelectCommand = _daoImpl.givePaged(dbConnection, parms, SQL_COUNT_LETTER_TEMPLATE_DTOS, CurrentIndex, BlockSize, sortExpression, strSortDirection, totalCount);
                dbDataAdapter.Fill(letterTemplateDTODataSet);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in LetterTemplateDaoSql.getLetterTemplateDtos()-Data[" + SerializationUtil.GiveStringOfParas(logParameters) + "]" + exception.Message, exception);
                throw new DaoException("Exception in LetterTemplateDaoSql.getLetterTemplateDtos():" + exception.Message, exception);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dataReader != null) dataReader.Close();
                if (dbConnection != null) dbConnection.Close();
            }
            #endregion SQL
            logger.debug("Exiting LetterTemplateDaoSql.getLetterTemplateDtos()");
            return letterTemplateDTODataSet;
        }
    }
}
