/*
 * Reads and writes rows of coo.LETTER_CD_FIELD: an insert, an update keyed by FIELD_ID, single-row
 * lookups by id, by label, or by label and category together, and a list of all rows. Each public
 * method follows the same sequence. It gets a connection, builds a command from one of the static
 * SQL strings, fills a parameter array of exact size in slot order and executes the command. It
 * then disposes the command, closes any reader and closes the connection in finally. Read methods
 * map rows through rsToDto. Only DbException is caught, logged with the inputs and rethrown as
 * DaoException; other exception types pass through unwrapped.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Linq;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    public class LetterCdFieldDaoSql : BasicDaoSql, LetterCdFieldDao
    {
        private static AppLogger logger = new AppLogger(typeof(LetterCdFieldDaoSql));

        /// <summary>
        /// FIELD_ID is one of the ten inserted values and comes from the DTO, so the caller
        /// supplies the key; nothing here generates it.
        /// </summary>
        private static string SQL_INSERT_LETTER_CD_FIELD =
            @"Insert into coo.LETTER_CD_FIELD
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
            (@CREATE_TS,
             @CREATE_USERID,
             @FIELD_CATEGORY,
             @FIELD_DESC,
             @FIELD_ID,
             @FIELD_LABEL,
             @FIELD_TYPE,
             @FREE_ENTRY_F,
             @LAST_UPD_TS,
             @LAST_UPD_USERID)";

        private static string SQL_GET_LETTER_CD_FIELD =
            @"Select * from coo.LETTER_CD_FIELD
            where FIELD_ID = @FIELD_ID";

        /// <summary>
        /// The descending order matters because the caller reads only the first row: when several
        /// rows share a label and category, the returned one is the row that sorts last by
        /// FIELD_ID.
        /// </summary>
        private static string SQL_GET_LETTER_CD_FIELD_BY_FIELD_LABEL_AND_FIELD_CATAGORY =
            @"Select * from coo.LETTER_CD_FIELD
            where FIELD_LABEL = @FIELD_LABEL
                and FIELD_CATEGORY = @FIELD_CATEGORY
            order by FIELD_ID desc";
            
        /// <summary>
        /// Every column except FIELD_ID is overwritten, CREATE_TS and CREATE_USERID included, so
        /// the DTO must still carry the original creation values or they are replaced. A FIELD_ID
        /// that matches no row updates nothing and raises no error.
        /// </summary>
        private static string SQL_UPDATE_LETTER_CD_FIELD =
            @"Update coo.LETTER_CD_FIELD
            set CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                FIELD_CATEGORY = @FIELD_CATEGORY,
                FIELD_DESC = @FIELD_DESC,
                FIELD_LABEL = @FIELD_LABEL,
                FIELD_TYPE = @FIELD_TYPE,
                FREE_ENTRY_F = @FREE_ENTRY_F,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID
            where FIELD_ID = @FIELD_ID
";
        /// <summary>
        /// There is no ORDER BY, so when several rows share a label, which row comes first is left
        /// to the database.
        /// </summary>
        private static string SQL_GET_LETTER_CD_FIELD_BY_FIELD_LABEL =
            @"Select * from coo.LETTER_CD_FIELD
            where FIELD_LABEL = @FIELD_LABEL";

        private static string SQL_GET_LETTER_CD_FIELDS =
            @"Select * from coo.LETTER_CD_FIELD
            order by FIELD_ID";

        public void insertLetterCdFieldDto(LetterCdFieldDto letterCdFieldDto)
        {
            logger.debug("Entering LetterCdFieldDaoDb2sp.insertLetterCdFieldDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();

                cmd = CreateDBCommand(conn, SQL_INSERT_LETTER_CD_FIELD);

                // The size 10 must equal the number of PopulateDBParameter calls below. Adding a
                // column means changing this count, the calls and the SQL together, or the index
                // runs past the array or leaves a slot unfilled.
                DbParameter[] colParams = CreateDBParameter(cmd, 10);

                // objFldIndx advances one slot per call, so each call fills the next element of
                // colParams.
                int objFldIndx = 0;
                PopulateDBParameter(colParams[objFldIndx++], "CREATE_TS", letterCdFieldDto.getCreateTs());
                PopulateDBParameter(colParams[objFldIndx++], "CREATE_USERID", letterCdFieldDto.getCreateUserid());
                PopulateDBParameter(colParams[objFldIndx++], "FIELD_CATEGORY", letterCdFieldDto.getFieldCategory());
                PopulateDBParameter(colParams[objFldIndx++], "FIELD_DESC", letterCdFieldDto.getFieldDesc());
                PopulateDBParameter(colParams[objFldIndx++], "FIELD_ID", letterCdFieldDto.getFieldId());
                PopulateDBParameter(colParams[objFldIndx++], "FIELD_LABEL", letterCdFieldDto.getFieldLabel());
                PopulateDBParameter(colParams[objFldIndx++], "FIELD_TYPE", letterCdFieldDto.getFieldType());
                PopulateDBParameter(colParams[objFldIndx++], "FREE_ENTRY_F", letterCdFieldDto.getFreeEntryF());
                PopulateDBParameter(colParams[objFldIndx++], "LAST_UPD_TS", letterCdFieldDto.getLastUpdTs());
                PopulateDBParameter(colParams[objFldIndx++], "LAST_UPD_USERID", letterCdFieldDto.getLastUpdUserid());
                cmd.Parameters.AddRange(colParams);
                // The affected-row count returned by ExecuteNonQuery is not checked.
                cmd.ExecuteNonQuery();
                
            }
            catch (DbException qe)
            {
                // A DbException raised by the insert is logged together with the DTO's data via
                // StringUtil.InvokeMethods, then rethrown as DaoException with the original as
                // inner exception.
                logger.fatal("Exception in LetterCdFieldDaoDb2sp.insertLetterCdFieldDto()-Data[" + StringUtil.InvokeMethods(letterCdFieldDto) + "]" + qe.Message, qe);
                throw new DaoException("Exception in LetterCdFieldDaoDb2sp.insertLetterCdFieldDto():" + qe.Message, qe);
            }
            finally
            {
                // Runs on success and on failure; the null checks cover a failure before the
                // connection or command was created.
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting LetterCdFieldDaoDb2sp.insertLetterCdFieldDto()");
        }

        /// <summary>
        /// Returns null when no row has this FIELD_ID. The id is a string, matching the way rsToDto
        /// reads FIELD_ID back through getStringValue.
        /// </summary>
        public LetterCdFieldDto getLetterCdFieldDto(String fieldId)
        {

            logger.debug("Entering LetterCdFieldDaoDb2sp.getLetterCdFieldDto()");

            Dictionary<String, Object> dataKV = new Dictionary<String, Object>();
            dataKV.Add("fieldId", fieldId);

            LetterCdFieldDto retObj = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            try
            {
                conn = getDatabaseConnection();

                cmd = CreateDBCommand(conn, SQL_GET_LETTER_CD_FIELD);
                DbParameter[] colParams = CreateDBParameter(cmd, 1);

                int objFldIndx = 0;
                PopulateDBParameter(colParams[objFldIndx++], "FIELD_ID", fieldId);
                cmd.Parameters.AddRange(colParams);
                rs = cmd.ExecuteReader();

                // A single Read() is done, so at most one DTO is built even if the query returns
                // more than one row.
                if (rs.Read())
                {
                    retObj = rsToDto(rs);
                }
            }
            catch (DbException qe)
            {
                logger.fatal("Exception in LetterCdFieldDaoDb2sp.getLetterCdFieldDto()-Data[" + StringUtil.GiveStringOfParas(dataKV) + "]" + qe.Message, qe);
                throw new DaoException("Exception in LetterCdFieldDaoDb2sp.getLetterCdFieldDto():" + qe.Message, qe);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting LetterCdFieldDaoDb2sp.getLetterCdFieldDto()");
            return retObj;
        }


        /// <summary>
        /// Both label and category must match. With the descending ORDER BY, the match that sorts
        /// last by FIELD_ID is returned, or null when nothing matches.
        /// </summary>
        public LetterCdFieldDto getLetterCdFieldDto(String fieldLabel, String fieldCatagory)
        {
            logger.debug("Entering LetterCdFieldDaoDb2sp.getLetterCdFieldDto()");

            LetterCdFieldDto retObj = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            Dictionary<String, Object> dataKV = new Dictionary<String, Object>();
            dataKV.Add("fieldLabel", fieldLabel);
            dataKV.Add("fieldCatagory", fieldCatagory);
            try
            {
                conn = getDatabaseConnection();

                cmd = CreateDBCommand(conn, SQL_GET_LETTER_CD_FIELD_BY_FIELD_LABEL_AND_FIELD_CATAGORY);
                DbParameter[] colParams = CreateDBParameter(cmd, 2);

                int objFldIndx = 0;
                PopulateDBParameter(colParams[objFldIndx++], "FIELD_LABEL", fieldLabel);
                PopulateDBParameter(colParams[objFldIndx++], "FIELD_CATEGORY", fieldCatagory);
                cmd.Parameters.AddRange(colParams);
                rs = cmd.ExecuteReader();

                if (rs.Read())
                {
                    retObj = rsToDto(rs);
                }
            }
            catch (DbException qe)
            {
                // Both inputs from dataKV are written to the log so a failing lookup can be traced
                // to its arguments.
                logger.fatal("Exception in LetterCdFieldDaoDb2sp.getLetterCdFieldDto()-Data[" + StringUtil.GiveStringOfParas(dataKV) + "]" + qe);
                throw new DaoException("Exception in LetterCdFieldDaoDb2sp.getLetterCdFieldDto():" + qe.Message, qe);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting LetterCdFieldDaoDb2sp.getLetterCdFieldDto()");
            return retObj;
        }

        /// <summary>
        /// Writes the DTO's values over the row whose FIELD_ID equals getFieldId(), using the same
        /// ten-slot parameter pattern as the insert.
        /// </summary>
        public void updateLetterCdFieldDto(LetterCdFieldDto letterCdFieldDto)
        {

            logger.debug("Entering LetterCdFieldDaoDb2sp.updateLetterCdFieldDto()");

            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UPDATE_LETTER_CD_FIELD);

                DbParameter[] colParams = CreateDBParameter(cmd, 10);

                int objFldIndx = 0;

                PopulateDBParameter(colParams[objFldIndx++], "CREATE_TS", letterCdFieldDto.getCreateTs());
                PopulateDBParameter(colParams[objFldIndx++], "CREATE_USERID", letterCdFieldDto.getCreateUserid());
                PopulateDBParameter(colParams[objFldIndx++], "FIELD_CATEGORY", letterCdFieldDto.getFieldCategory());
                PopulateDBParameter(colParams[objFldIndx++], "FIELD_DESC", letterCdFieldDto.getFieldDesc());
                PopulateDBParameter(colParams[objFldIndx++], "FIELD_ID", letterCdFieldDto.getFieldId());
                PopulateDBParameter(colParams[objFldIndx++], "FIELD_LABEL", letterCdFieldDto.getFieldLabel());
                PopulateDBParameter(colParams[objFldIndx++], "FIELD_TYPE", letterCdFieldDto.getFieldType());
                PopulateDBParameter(colParams[objFldIndx++], "FREE_ENTRY_F", letterCdFieldDto.getFreeEntryF());
                PopulateDBParameter(colParams[objFldIndx++], "LAST_UPD_TS", letterCdFieldDto.getLastUpdTs());
                PopulateDBParameter(colParams[objFldIndx++], "LAST_UPD_USERID", letterCdFieldDto.getLastUpdUserid());
                cmd.Parameters.AddRange(colParams);
                // Zero affected rows is not treated as an error, so an update for a missing id
                // completes silently.
                cmd.ExecuteNonQuery();
            }
            catch (DbException qe)
            {
                logger.fatal("Exception in LetterCdFieldDaoDb2sp.updateLetterCdFieldDto()-Data[" + StringUtil.InvokeMethods(letterCdFieldDto) + "]" + qe.Message, qe);
                throw new DaoException("Exception in LetterCdFieldDaoDb2sp.updateLetterCdFieldDto():" + qe.Message, qe);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting LetterCdFieldDaoDb2sp.updateLetterCdFieldDto()");
        }


        /// <summary>
        /// Maps the reader's current row, so Read() must already have returned true. A null reader
        /// gives null. Otherwise the ten columns are read through the inherited getStringValue and
        /// getDateTimeValue helpers, which decide how NULL values are represented.
        /// </summary>
        private LetterCdFieldDto rsToDto(DbDataReader dr)
        {
            LetterCdFieldDto letterCdFieldDto = null;
            if (dr != null)
            {
                letterCdFieldDto = new LetterCdFieldDto();
                letterCdFieldDto.setCreateTs(getDateTimeValue(dr, "CREATE_TS"));
                letterCdFieldDto.setCreateUserid(getStringValue(dr, "CREATE_USERID"));
                letterCdFieldDto.setFieldCategory(getStringValue(dr, "FIELD_CATEGORY"));
                letterCdFieldDto.setFieldDesc(getStringValue(dr, "FIELD_DESC"));
                letterCdFieldDto.setFieldId(getStringValue(dr, "FIELD_ID"));
                letterCdFieldDto.setFieldLabel(getStringValue(dr, "FIELD_LABEL"));
                letterCdFieldDto.setFieldType(getStringValue(dr, "FIELD_TYPE"));
                letterCdFieldDto.setFreeEntryF(getStringValue(dr, "FREE_ENTRY_F"));
                letterCdFieldDto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                letterCdFieldDto.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
            }
            return letterCdFieldDto;
        }


        /// <summary>
        /// The lookup uses FIELD_LABEL only, with no category filter. It returns the first row the
        /// database yields, or null when no row has this label.
        /// </summary>
        public LetterCdFieldDto getLetterCdFieldDtoByFieldName(String fieldLabel)
        {

            logger.debug("Entering LetterCdFieldDaoDb2sp.getLetterCdFieldDtoByFieldName()");

            Dictionary<String, Object> dataKV = new Dictionary<String, Object>();
            dataKV.Add("fieldLabel", fieldLabel);

            LetterCdFieldDto retObj = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            try
            {
                conn = getDatabaseConnection();

                cmd = CreateDBCommand(conn, SQL_GET_LETTER_CD_FIELD_BY_FIELD_LABEL);
                DbParameter[] colParams = CreateDBParameter(cmd, 1);

                int objFldIndx = 0;
                PopulateDBParameter(colParams[objFldIndx++], "FIELD_LABEL", fieldLabel);
                cmd.Parameters.AddRange(colParams);
                rs = cmd.ExecuteReader();

                if (rs.Read())
                {
                    retObj = rsToDto(rs);
                }
            }
            catch (DbException qe)
            {
                logger.fatal("Exception in LetterCdFieldDaoDb2sp.getLetterCdFieldDtoByFieldName()-Data[" + StringUtil.GiveStringOfParas(dataKV) + "]" + qe.Message, qe);
                throw new DaoException("Exception in LetterCdFieldDaoDb2sp.getLetterCdFieldDtoByFieldName():" + qe.Message, qe);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting LetterCdFieldDaoDb2sp.getLetterCdFieldDtoByFieldName()");
            return retObj;
        }

        /// <summary>
        /// Returns every row in FIELD_ID order. An empty table gives an empty list, never null,
        /// because retObjs is created before the query runs.
        /// </summary>
        public List<LetterCdFieldDto> getLetterCdFieldDtos()
        {
            logger.debug("Entering LetterCdFieldDaoDb2sp.getLetterCdFieldDtos()");

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            List<LetterCdFieldDto> retObjs = new List<LetterCdFieldDto>();
            try
            {
                conn = getDatabaseConnection();
                // This query takes no parameters, so no parameter array is built.
                cmd = CreateDBCommand(conn, SQL_GET_LETTER_CD_FIELDS);
                rs = cmd.ExecuteReader();
                // Each row read is mapped to a new DTO, so the list has one entry per row.
                while (rs.Read())
                {
                    retObjs.Add(rsToDto(rs));
                }
            }
            catch (DbException qe)
            {
                // There are no inputs to log, so only the exception is written.
                logger.fatal("Exception in LetterCdFieldDaoDb2sp.getLetterCdFieldDtos():" + qe);
                throw new DaoException("Exception in LetterCdFieldDaoDb2sp.getLetterCdFieldDtos():" + qe.Message, qe);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting LetterCdFieldDaoDb2sp.getLetterCdFieldDtos()");
            return retObjs;
        }
    }

}
