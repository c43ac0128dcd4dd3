/*
 * Reads and writes rows of the LETTER_CD_FIELD table in the configured schema, mapping them to and
 * from LetterCdFieldDto. Each public method gets its own connection from the injected IDao, builds
 * a command from one of the static SQL strings, binds named parameters and executes it. Every
 * query hands the current reader row to rsToDto. Any exception is logged with the input data and
 * rethrown as a DaoException that carries the original as its inner exception, while the finally
 * blocks release the command, reader and connection.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    public class LetterCdFieldDaoSql : BasicDao, LetterCdFieldDao
    {
        /// <summary>
        /// The column list and the values list are in the same order. FIELD_ID is taken from the
        /// caller's DTO and is not generated here, so the DTO must carry its id before insert.
        /// </summary>
        private static string SQL_INSERT_LETTER_CD_FIELD = $@"Insert into {SCHEMA}.LETTER_CD_FIELD
            (CREATE_TS,
             CREATE_USERID,
             FIELD_CATEGORY,
             FIELD_DESC,
             FIELD_ID,
             FIELD_LABEL,
             FIELD_TYPE,
             FREE_ENTRY_F,
             LAST_UPD_TS,
             LAST_UPD_USERID)
            values
            (@CREATE_TS,@CREATE_USERID,@FIELD_CATEGORY,@FIELD_DESC,@FIELD_ID,@FIELD_LABEL,@FIELD_TYPE,@FREE_ENTRY_F,@LAST_UPD_TS,@LAST_UPD_USERID)";

        /// <summary>
        /// SELECT * works because rsToDto reads each column by name, so the table's column order
        /// does not matter.
        /// </summary>
        private static string SQL_GET_LETTER_CD_FIELD = $@"Select * from {SCHEMA}.LETTER_CD_FIELD
            where FIELD_ID =@FIELD_ID";

        /// <summary>
        /// Descending order plus the single Read in the caller means the highest FIELD_ID among
        /// matching rows wins. For example, if ids 3 and 7 share a label and category, 7 sorts
        /// first and is returned, and 3 is never read.
        /// </summary>
        private static string SQL_GET_LETTER_CD_FIELD_BY_FIELD_LABEL_AND_FIELD_CATAGORY = $@"Select * from {SCHEMA}.LETTER_CD_FIELD
            where FIELD_LABEL =@FIELD_LABEL
                and FIELD_CATEGORY =@FIELD_CATEGORY
            order by FIELD_ID desc";

        /// <summary>
        /// Every column except FIELD_ID is overwritten, including CREATE_TS and CREATE_USERID.
        /// Callers must pass the original creation values or they are replaced. FIELD_ID only
        /// selects the row.
        /// </summary>
        private static string SQL_UPDATE_LETTER_CD_FIELD = $@"Update {SCHEMA}.LETTER_CD_FIELD
            set CREATE_TS =@CREATE_TS,
                CREATE_USERID =@CREATE_USERID,
                FIELD_CATEGORY =@FIELD_CATEGORY,
                FIELD_DESC =@FIELD_DESC,
                FIELD_LABEL =@FIELD_LABEL,
                FIELD_TYPE =@FIELD_TYPE,
                FREE_ENTRY_F =@FREE_ENTRY_F,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID
            where FIELD_ID =@FIELD_ID
";

        /// <summary>
        /// There is no ORDER BY, so when several rows share a label, which one comes first is left
        /// to the database.
        /// </summary>
        private static string SQL_GET_LETTER_CD_FIELD_BY_FIELD_LABEL = $@"Select * from {SCHEMA}.LETTER_CD_FIELD
            where FIELD_LABEL =@FIELD_LABEL";

        /// <summary>
        /// Ordering by FIELD_ID gives getLetterCdFieldDtos a stable list order.
        /// </summary>
        private static string SQL_GET_LETTER_CD_FIELDS = $@"Select * from {SCHEMA}.LETTER_CD_FIELD
            order by FIELD_ID";

        /// <summary>
        /// Sets the shared fields that every method below relies on. _daoImpl supplies connections,
        /// commands, parameters and typed column reads, and logger records entry, exit and
        /// failures.
        /// </summary>
        public LetterCdFieldDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(LetterCdFieldDaoSql));
            _isInitialized = true;
        }

        public void insertLetterCdFieldDto(LetterCdFieldDto letterCdFieldDto)
        {
            logger.debug("Entering LetterCdFieldDaoSql.insertLetterCdFieldDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_LETTER_CD_FIELD);
                // Ten parameters for ten placeholders: pos runs from 0 to 9 and ends at 10. Adding
                // or removing a column means changing this count, the SQL and the populate calls
                // together.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 10);
                int pos = 0;
                _daoImpl.PopulateIDbDataParameter(param[pos++], "CREATE_TS", letterCdFieldDto.getCreateTs());
                _daoImpl.PopulateIDbDataParameter(param[pos++], "CREATE_USERID", letterCdFieldDto.getCreateUserid());
                _daoImpl.PopulateIDbDataParameter(param[pos++], "FIELD_CATEGORY", letterCdFieldDto.getFieldCategory());
                _daoImpl.PopulateIDbDataParameter(param[pos++], "FIELD_DESC", letterCdFieldDto.getFieldDesc());
                // FIELD_ID is bound from the DTO as is; nothing in this method assigns one.
                _daoImpl.PopulateIDbDataParameter(param[pos++], "FIELD_ID", letterCdFieldDto.getFieldId());
                _daoImpl.PopulateIDbDataParameter(param[pos++], "FIELD_LABEL", letterCdFieldDto.getFieldLabel());
                _daoImpl.PopulateIDbDataParameter(param[pos++], "FIELD_TYPE", letterCdFieldDto.getFieldType());
                _daoImpl.PopulateIDbDataParameter(param[pos++], "FREE_ENTRY_F", letterCdFieldDto.getFreeEntryF());
                _daoImpl.PopulateIDbDataParameter(param[pos++], "LAST_UPD_TS", letterCdFieldDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(param[pos++], "LAST_UPD_USERID", letterCdFieldDto.getLastUpdUserid());
                _daoImpl.AddRange(cmd, param);
                // The affected-row count is discarded. A duplicate key or constraint failure
                // reaches the caller only as an exception through the catch below.
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The DTO's values are serialized into the log so the failing row can be
                // identified.
                logger.fatal("Exception in LetterCdFieldDaoSql.insertLetterCdFieldDto()-Data["
                    + SerializationUtil.InvokeMethods(letterCdFieldDto) + "]" + ex.Message, ex);
                throw new DaoException("Exception in LetterCdFieldDaoSql.insertLetterCdFieldDto():" + ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure. The null checks cover a failure that happens
                // before the connection or command was created.
                cmd?.Dispose();
                conn?.Close();
            }
            // Only reached on success, because the catch always rethrows.
            logger.debug("Exiting LetterCdFieldDaoSql.insertLetterCdFieldDto()");
        }

        /// <summary>
        /// Returns null when no row has the given id; a missing row is not an error here.
        /// </summary>
        public LetterCdFieldDto getLetterCdFieldDto(String fieldId)
        {
            logger.debug("Entering LetterCdFieldDaoSql.getLetterCdFieldDto()");
            // The dictionary is used only to describe the inputs in the failure log.
            Dictionary<String, Object> queryParams = new Dictionary<string, object>();
            queryParams.Add("fieldId", fieldId);
            LetterCdFieldDto letterCdFieldDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_LETTER_CD_FIELD);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int pos = 0;
                _daoImpl.PopulateIDbDataParameter(param[pos++], "FIELD_ID", fieldId);
                _daoImpl.AddRange(cmd, param);
                dr = cmd.ExecuteReader();

                // Only the first row is read; any further rows with the same id are ignored.
                if (dr.Read())
                {
                    letterCdFieldDto = rsToDto(dr);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in LetterCdFieldDaoSql.getLetterCdFieldDto()-Data["
                    + SerializationUtil.GiveStringOfParas(queryParams) + "]" + ex.Message, ex);
                throw new DaoException("Exception in LetterCdFieldDaoSql.getLetterCdFieldDto():" + ex.Message, ex);
            }
            finally
            {
                cmd?.Dispose();
                dr?.Close();
                conn?.Close();
            }
            logger.debug("Exiting LetterCdFieldDaoSql.getLetterCdFieldDto()");
            return letterCdFieldDto;
        }

        /// <summary>
        /// The label and category overload returns null when nothing matches both values.
        /// </summary>
        public LetterCdFieldDto getLetterCdFieldDto(String fieldLabel, String fieldCatagory)
        {
            logger.debug("Entering LetterCdFieldDaoSql.getLetterCdFieldDto()");
            LetterCdFieldDto letterCdFieldDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            // The dictionary only feeds the failure log; its key spelling does not affect the
            // query.
            Dictionary<String, Object> queryParams = new Dictionary<string, object>();
            queryParams.Add("fieldLabel", fieldLabel);
            queryParams.Add("fieldCatagory", fieldCatagory);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_LETTER_CD_FIELD_BY_FIELD_LABEL_AND_FIELD_CATAGORY);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int pos = 0;
                _daoImpl.PopulateIDbDataParameter(param[pos++], "FIELD_LABEL", fieldLabel);
                _daoImpl.PopulateIDbDataParameter(param[pos++], "FIELD_CATEGORY", fieldCatagory);
                _daoImpl.AddRange(cmd, param);
                dr = cmd.ExecuteReader();

                if (dr.Read())
                {
                    letterCdFieldDto = rsToDto(dr);
                }
            }
            catch (Exception ex)
            {
                // This path logs ex.ToString(), which includes the stack trace, rather than
                // passing the exception object to the logger.
                logger.fatal("Exception in LetterCdFieldDaoSql.getLetterCdFieldDto()-Data["
                    + SerializationUtil.GiveStringOfParas(queryParams) + "]" + ex?.ToString());
                throw new DaoException("Exception in LetterCdFieldDaoSql.getLetterCdFieldDto():" + ex.Message, ex);
            }
            finally
            {
                cmd?.Dispose();
                dr?.Close();
                conn?.Close();
            }
            logger.debug("Exiting LetterCdFieldDaoSql.getLetterCdFieldDto()");

            return letterCdFieldDto;
        }

        /// <summary>
        /// There is no check that a row matched. If FIELD_ID does not exist, zero rows are affected
        /// and the method returns normally without an exception.
        /// </summary>
        public void updateLetterCdFieldDto(LetterCdFieldDto letterCdFieldDto)
        {
            logger.debug("Entering LetterCdFieldDaoSql.updateLetterCdFieldDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_LETTER_CD_FIELD);
                // The same ten parameters as the insert. The count, the SQL placeholders and the
                // populate calls must stay in step.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 10);
                int pos = 0;
                _daoImpl.PopulateIDbDataParameter(param[pos++], "CREATE_TS", letterCdFieldDto.getCreateTs());
                _daoImpl.PopulateIDbDataParameter(param[pos++], "CREATE_USERID", letterCdFieldDto.getCreateUserid());
                _daoImpl.PopulateIDbDataParameter(param[pos++], "FIELD_CATEGORY", letterCdFieldDto.getFieldCategory());
                _daoImpl.PopulateIDbDataParameter(param[pos++], "FIELD_DESC", letterCdFieldDto.getFieldDesc());
                // Here FIELD_ID feeds the WHERE clause rather than a SET column.
                _daoImpl.PopulateIDbDataParameter(param[pos++], "FIELD_ID", letterCdFieldDto.getFieldId());
                _daoImpl.PopulateIDbDataParameter(param[pos++], "FIELD_LABEL", letterCdFieldDto.getFieldLabel());
                _daoImpl.PopulateIDbDataParameter(param[pos++], "FIELD_TYPE", letterCdFieldDto.getFieldType());
                _daoImpl.PopulateIDbDataParameter(param[pos++], "FREE_ENTRY_F", letterCdFieldDto.getFreeEntryF());
                _daoImpl.PopulateIDbDataParameter(param[pos++], "LAST_UPD_TS", letterCdFieldDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(param[pos++], "LAST_UPD_USERID", letterCdFieldDto.getLastUpdUserid());
                _daoImpl.AddRange(cmd, param);
                // The affected-row count is discarded, so a zero-row update is indistinguishable
                // from a successful one.
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in LetterCdFieldDaoSql.updateLetterCdFieldDto()-Data["
                    + SerializationUtil.InvokeMethods(letterCdFieldDto) + "]" + ex.Message, ex);
                throw new DaoException("Exception in LetterCdFieldDaoSql.updateLetterCdFieldDto():" + ex.Message, ex);
            }
            finally
            {
                cmd?.Dispose();
                conn?.Close();
            }
            logger.debug("Exiting LetterCdFieldDaoSql.updateLetterCdFieldDto()");
        }

        /// <summary>
        /// Copies the reader's current row into a new DTO by column name, reading the two
        /// timestamps as DateTime values and all other columns as strings. Returns null only when
        /// dr is null. Each caller invokes it after Read returned true, so a row is positioned.
        /// </summary>
        private LetterCdFieldDto rsToDto(IDataReader dr)
        {
            LetterCdFieldDto letterCdFieldDto = null;
            if (dr != null)
            {
                letterCdFieldDto = new LetterCdFieldDto();
                letterCdFieldDto.setCreateTs(_daoImpl.getDateTimeValue(dr, "CREATE_TS"));
                letterCdFieldDto.setCreateUserid(_daoImpl.getStringValue(dr, "CREATE_USERID"));
                letterCdFieldDto.setFieldCategory(_daoImpl.getStringValue(dr, "FIELD_CATEGORY"));
                letterCdFieldDto.setFieldDesc(_daoImpl.getStringValue(dr, "FIELD_DESC"));
                // FIELD_ID is read through getStringValue, so the DTO holds the id as a string.
                letterCdFieldDto.setFieldId(_daoImpl.getStringValue(dr, "FIELD_ID"));
                letterCdFieldDto.setFieldLabel(_daoImpl.getStringValue(dr, "FIELD_LABEL"));
                letterCdFieldDto.setFieldType(_daoImpl.getStringValue(dr, "FIELD_TYPE"));
                letterCdFieldDto.setFreeEntryF(_daoImpl.getStringValue(dr, "FREE_ENTRY_F"));
                letterCdFieldDto.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                letterCdFieldDto.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
            }

            return letterCdFieldDto;
        }

        /// <summary>
        /// Despite the method name, the match is on FIELD_LABEL across all categories. With several
        /// matches, the first row the database returns is used; with none, null is returned.
        /// </summary>
        public LetterCdFieldDto getLetterCdFieldDtoByFieldName(String fieldLabel)
        {
            logger.debug("Entering LetterCdFieldDaoSql.getLetterCdFieldDtoByFieldName()");
            Dictionary<String, Object> queryParams = new Dictionary<string, object>();
            queryParams.Add("fieldLabel", fieldLabel);
            LetterCdFieldDto letterCdFieldDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_LETTER_CD_FIELD_BY_FIELD_LABEL);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int pos = 0;
                _daoImpl.PopulateIDbDataParameter(param[pos++], "FIELD_LABEL", fieldLabel);
                _daoImpl.AddRange(cmd, param);
                dr = cmd.ExecuteReader();

                // A single Read, so only one row is mapped even when the label appears in several
                // categories.
                if (dr.Read())
                {
                    letterCdFieldDto = rsToDto(dr);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in LetterCdFieldDaoSql.getLetterCdFieldDtoByFieldName()-Data["
                    + SerializationUtil.GiveStringOfParas(queryParams) + "]" + ex.Message, ex);
                throw new DaoException("Exception in LetterCdFieldDaoSql.getLetterCdFieldDtoByFieldName():" + ex.Message, ex);
            }
            finally
            {
                cmd?.Dispose();
                dr?.Close();
                conn?.Close();
            }
            logger.debug("Exiting LetterCdFieldDaoSql.getLetterCdFieldDtoByFieldName()");
            return letterCdFieldDto;
        }

        /// <summary>
        /// Loads every row in the table into memory in one pass; the list grows with the table.
        /// </summary>
        public List<LetterCdFieldDto> getLetterCdFieldDtos()
        {
            logger.debug("Entering LetterCdFieldDaoSql.getLetterCdFieldDtos()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            // The list starts empty, so a table with no rows yields an empty list rather than
            // null.
            List<LetterCdFieldDto> templateItemDtos = new List<LetterCdFieldDto>();
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_LETTER_CD_FIELDS);
                // No parameters are bound because this query has no placeholders.
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // One DTO per row, in the FIELD_ID order produced by the query.
                    templateItemDtos.Add(rsToDto(dr));
                }
            }
            catch (Exception ex)
            {
                // There is no input data to include, so only the exception text is logged.
                logger.fatal("Exception in LetterCdFieldDaoSql.getLetterCdFieldDtos():" + ex?.ToString());
                throw new DaoException("Exception in LetterCdFieldDaoSql.getLetterCdFieldDtos():" + ex.Message, ex);
            }
            finally
            {
                cmd?.Dispose();
                dr?.Close();
                conn?.Close();
            }
            logger.debug("Exiting LetterCdFieldDaoSql.getLetterCdFieldDtos()");
            // On success the list is returned; on failure the exception propagates and no partial
            // list is returned.
            return templateItemDtos;
        }
    }
}
