/*
 * Reads and writes letter templates in dbo.LETTER_TEMPLATE through one insert, one filtered list
 * query and three single-value lookups: the highest version number, the template id for a
 * description, and the file name of a template's highest version. Every public method follows the
 * same sequence: it opens a connection with getDatabaseConnection, builds the command with
 * CreateDBCommand, sizes a parameter array with CreateDBParameter, fills it with
 * PopulateDBParameter, executes, and releases the command, reader and connection in finally. A
 * DbException is logged with the input values and rethrown as a DaoException that wraps it; any
 * other exception leaves the method unwrapped. The list query turns each row into a DTO through
 * rsToDto, and no state is shared between calls apart from the static logger and the SQL strings.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Util;

using GenUtil.Permit.Dto;

using static System.Convert;

namespace GenDataLayer.Dao.Sql
{
    /// <summary>
    /// This DAO class performs database related activities.
    /// </summary>
    public class LetterTemplateDaoDbSql : BasicDaoSql, LetterTemplateDao
    {
        /// <summary>
        /// Base query for getLetterTemplateDtos: the always-true "1=1" lets every optional filter
        /// be appended with a leading AND whether or not an earlier filter was added, and rows
        /// whose TEMPLATE_STAT is 'D' are always left out. Because it selects every column, rsToDto
        /// reads the columns by name rather than by position.
        /// </summary>
        private string SQL_GET_LETTER_TEMPLATE_DTOS = "SELECT * FROM dbo.LETTER_TEMPLATE where 1=1 and TEMPLATE_STAT!='D'";
        static private AppLogger logger = new AppLogger(typeof(LetterTemplateDaoDbSql));


        // ################ INSERT

        /// <summary>
        /// This method inserts a LetterTemplateDto object into the database.
        /// </summary>
        /// <param name="letterTemplateDto">The Letter Template Dto.</param>
        public void insertLetterTemplateDto(LetterTemplateDto letterTemplateDto)
        {
            logger.debug("Entering LetterTemplateDaoDb2sp.insertLetterTemplateDto()");

            DbConnection daoCon = null;
            DbCommand Cmd = null;

            try
            {
                daoCon = getDatabaseConnection();
                Cmd = CreateDBCommand(daoCon, SQL_INSERT_LETTER_TEMPLATE);

                // The count of 16 must equal the number of PopulateDBParameter calls below and the
                // number of placeholders in SQL_INSERT_LETTER_TEMPLATE, so adding a column means
                // changing the SQL, this count and the calls together.
                DbParameter[] param = CreateDBParameter(Cmd, 16);
                // The post-increment fills slots 0 through 15 in the order of the calls, so
                // inserting a call in the middle shifts every later slot.
                int i = 0;

                PopulateDBParameter(param[i++], "CREATE_TS", letterTemplateDto.getCreateTs());
                PopulateDBParameter(param[i++], "CREATE_USERID", letterTemplateDto.getCreateUserid());
                PopulateDBParameter(param[i++], "DESCRIPTION", letterTemplateDto.getDescription());
                PopulateDBParameter(param[i++], "EFF_DT", letterTemplateDto.getEffDt());
                PopulateDBParameter(param[i++], "EXP_DT", letterTemplateDto.getExpDt());
                PopulateDBParameter(param[i++], "FILE_NAME", letterTemplateDto.getFileName());
                PopulateDBParameter(param[i++], "LAST_UPD_TS", letterTemplateDto.getLastUpdTs());
                PopulateDBParameter(param[i++], "LAST_UPD_USERID", letterTemplateDto.getLastUpdUserid());
                PopulateDBParameter(param[i++], "TEMPLATE_CATEGORY", letterTemplateDto.getTemplateCategory());
                PopulateDBParameter(param[i++], "TEMPLATE_ID", letterTemplateDto.getTemplateId());
                PopulateDBParameter(param[i++], "TEMPLATE_STAT", letterTemplateDto.getTemplateStat());
                PopulateDBParameter(param[i++], "TEMPLATE_VERSION", letterTemplateDto.getTemplateVersion());
                PopulateDBParameter(param[i++], "APPLICATION", letterTemplateDto.getApplication());
                PopulateDBParameter(param[i++], "TEMPLATE_TYPE", letterTemplateDto.getTemplateType());
                // OfficeId and Comment are read as properties, while the other fields go through
                // getter methods.
                PopulateDBParameter(param[i++], "OFFICE_ID", letterTemplateDto.OfficeId);
                PopulateDBParameter(param[i++], "COMMENT", letterTemplateDto.Comment);
               
                Cmd.Parameters.AddRange(param);

                // The affected row count is not checked and nothing is returned, so success is
                // signalled only by the absence of an exception.
                Cmd.ExecuteNonQuery();
            }
            catch (DbException sqlex)
            {
                // The DTO is passed to StringUtil.InvokeMethods to build the data part of the log
                // entry, so the failed values are recorded next to the database message.
                logger.fatal("Exception in LetterTemplateDaoDb2sp.insertLetterTemplateDto()-Data[" + StringUtil.InvokeMethods(letterTemplateDto) + "]" + sqlex.Message, sqlex);
                throw new DaoException("Exception in LetterTemplateDaoDb2sp.insertLetterTemplateDto():" + sqlex.Message, sqlex);
            }
            finally
            {
                // Only DbException is caught above, but this block still runs for every exception,
                // so the command and connection are released on any failure.
                if (Cmd != null) Cmd.Dispose();
                if (daoCon != null) daoCon.Close();
            }
            logger.debug("Exiting LetterTemplateDaoDb2sp.insertLetterTemplateDto()");

        }

        // ################ SELECT

        /// <summary>
        /// This method obtains a list of LetterTemplateDto for a letter.
        /// </summary>
        /// <param name="templateId">The template Id</param>
        /// <param name="catagory">The template category</param>
        /// <param name="templateType">The template type</param>
        /// <param name="applicationType">The application</param>
        /// <returns>The list of letter template DTO</returns>
        public List<LetterTemplateDto> getLetterTemplateDtos(string templateId, string catagory, string templateType, string applicationType)
        {
            logger.debug("Entering LetterTemplateDaoDb2sp.getLetterTemplateDtos()");

            // These values are used only to build the failure log message.
            Dictionary<string, Object> inValues = new Dictionary<string, object>();
            inValues.Add("templateId", templateId);
            inValues.Add("catagory", catagory);
            inValues.Add("templateType", templateType);

            DbConnection daoCon = null;
            DbCommand Cmd = null;
            DbDataReader dr = null;
            List<LetterTemplateDto> dtos = new List<LetterTemplateDto>();

            // Counts the filters actually appended to the query, so the parameter array can be
            // created with exactly that many slots.
            int paramLen = 0;

            try
            {
                /* add non-null values to a list */
                string query = SQL_GET_LETTER_TEMPLATE_DTOS;
                // A null and an empty string both mean "no filter". For example, templateId "A1"
                // with the other three null gives the base query plus " AND TEMPLATE_ID =
                // @TEMPLATE_ID ORDER BY TEMPLATE_ID, TEMPLATE_VERSION" and paramLen 1.
                if (!string.IsNullOrEmpty(templateId))
                {
                    query += " AND TEMPLATE_ID = @TEMPLATE_ID";
                    paramLen++;
                }
                if (!string.IsNullOrEmpty(catagory))
                {
                    query += " AND TEMPLATE_CATEGORY = @TEMPLATE_CATEGORY";
                    paramLen++;
                }
                if (!string.IsNullOrEmpty(templateType))
                {
                    query += " and TEMPLATE_TYPE=@TEMPLATE_TYPE";
                    paramLen++;
                }
                if (!string.IsNullOrEmpty(applicationType))
                {
                    query += " AND APPLICATION = @APPLICATION";
                    paramLen++;
                }
                // ORDER BY must be appended after every filter, and it returns all versions of one
                // template together in ascending version order.
                query += " ORDER BY TEMPLATE_ID, TEMPLATE_VERSION";

                daoCon = getDatabaseConnection();
                Cmd = CreateDBCommand(daoCon, query);

                /* Set the query parameter for the nonnull values */
                if (paramLen > 0)
                {
                    // This second pass tests the same four conditions in the same order as the
                    // query-building pass. If the two disagreed, i would run past the array or
                    // leave a slot unfilled. When all four inputs are empty, no parameters are
                    // created and every non-deleted template is returned.
                    DbParameter[] param = CreateDBParameter(Cmd, paramLen);
                    int i = 0;

                    if (!string.IsNullOrEmpty(templateId))
                    {
                        PopulateDBParameter(param[i++], "TEMPLATE_ID", templateId);
                    }
                    if (!string.IsNullOrEmpty(catagory))
                    {
                        PopulateDBParameter(param[i++], "TEMPLATE_CATEGORY", catagory);
                    }
                    if (!string.IsNullOrEmpty(templateType))
                    {
                        PopulateDBParameter(param[i++], "TEMPLATE_TYPE", templateType);
                    }
                    if (!string.IsNullOrEmpty(applicationType))
                    {
                        PopulateDBParameter(param[i++], "APPLICATION", applicationType);
                    }

                    Cmd.Parameters.AddRange(param);
                }


                dr = Cmd.ExecuteReader();

                // Each row becomes one DTO through rsToDto. A query with no matches yields an
                // empty list, never null.
                while (dr.Read())
                {
                    dtos.Add(rsToDto(dr));
                }
            }
            catch (DbException sqlex)
            {
                logger.fatal("Exception in LetterTemplateDaoDb2sp.getLetterTemplateDtos()-Data[" + StringUtil.GiveStringOfParas(inValues) + "]" + sqlex.Message, sqlex);
                throw new DaoException("Exception in LetterTemplateDaoDb2sp.getLetterTemplateDtos():" + sqlex.Message, sqlex);
            }
            finally
            {
                // Runs whether or not the query failed, releasing the command, reader and
                // connection.
                if (Cmd != null) Cmd.Dispose();
                if (dr != null) dr.Close();
                if (daoCon != null) daoCon.Close();
            }
            logger.debug("Exiting LetterTemplateDaoDb2sp.getLetterTemplateDtos()");

            return dtos;
        }

        /// <summary>
        /// This method converts DbDataReader object to LetterTemplateDto object.
        /// </summary>
        /// <param name="dr">the DbDataReader</param>
        /// <returns>LetterTemplateDto object</returns>
        private LetterTemplateDto rsToDto(DbDataReader dr)
        {
            // Null is returned only when no reader is passed. Callers pass a reader that Read has
            // already positioned on a row.
            LetterTemplateDto dto = null;

            if (dr != null)
            {
                dto = new LetterTemplateDto();
                // Date columns go through getDateTimeValue, TEMPLATE_VERSION through getIntValue,
                // and the rest through getStringValue.
                dto.setCreateTs(getDateTimeValue(dr, "CREATE_TS"));
                dto.setCreateUserid(getStringValue(dr, "CREATE_USERID"));
                dto.setDescription(getStringValue(dr, "DESCRIPTION"));
                dto.setEffDt(getDateTimeValue(dr, "EFF_DT"));
                dto.setExpDt(getDateTimeValue(dr, "EXP_DT"));
                dto.setFileName(getStringValue(dr, "FILE_NAME"));
                dto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                dto.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                dto.setTemplateCategory(getStringValue(dr, "TEMPLATE_CATEGORY"));
                dto.setTemplateId(getStringValue(dr, "TEMPLATE_ID"));
                dto.setTemplateStat(getStringValue(dr, "TEMPLATE_STAT"));
                dto.setTemplateVersion(getIntValue(dr, "TEMPLATE_VERSION"));
                dto.setApplication(getStringValue(dr, "APPLICATION"));
                // The APPLICATION column is copied into both the Application field and the
                // ApplicationCode property.
                dto.ApplicationCode = getStringValue(dr, "APPLICATION");
                dto.setTemplateType(getStringValue(dr, "TEMPLATE_TYPE"));
                dto.OfficeId = getStringValue(dr, "OFFICE_ID");
                dto.Comment = getStringValue(dr, "COMMENT");
            }
            return dto;
        }

        /// <summary>
        /// This method returns the maximum letter template version id.
        /// </summary>
        /// <param name="letterTemplateId">The leter template Id</param>
        /// <param name="letterTemplateType">The letter template type</param>
        /// <returns>the maximum letter version Id.</returns>
        public int getMaxLetterVersionId(string letterTemplateId, string letterTemplateType)
        {
            logger.debug("Entering LetterTemplateDaoDb2sp.getMaxLetterVersionId()");

            Dictionary<string, Object> inValues = new Dictionary<string, object>();
            inValues.Add("letterTemplateId", letterTemplateId);
            inValues.Add("letterTemplateType", letterTemplateType);

            DbConnection daoCon = null;
            DbCommand Cmd = null;
            DbDataReader dr = null;

            // Stays 0 when no row is read or the maximum is NULL.
            int maxLetterVersionId = 0;

            try
            {
                daoCon = getDatabaseConnection();
                Cmd = CreateDBCommand(daoCon, SQL_GET_MAX_LETTER_VERSION_ID);

                DbParameter[] param = CreateDBParameter(Cmd, 2);
                int i = 0;

                PopulateDBParameter(param[i++], "TEMPLATE_ID", letterTemplateId);
                PopulateDBParameter(param[i++], "TEMPLATE_TYPE", letterTemplateType);

                Cmd.Parameters.AddRange(param);

                dr = Cmd.ExecuteReader();

                if (dr.Read())
                {
                    // MAX over zero matching rows still returns one row, holding NULL, so this
                    // DBNull check is what turns "no templates for this id and type" into 0. For
                    // example, no rows with TEMPLATE_ID 'X' gives 0, and versions 1, 2 and 4 give
                    // 4. ToInt32 comes from the static import of System.Convert.
                    maxLetterVersionId = dr[0] == System.DBNull.Value ? 0 : ToInt32(dr[0]);
                }
            }
            catch (DbException sqlex)
            {
                logger.fatal("Exception in LetterTemplateDaoDb2sp.getMaxLetterVersionId()-Data[" + StringUtil.GiveStringOfParas(inValues) + "]" + sqlex.Message, sqlex);
                throw new DaoException("Exception in LetterTemplateDaoDb2sp.getMaxLetterVersionId():" + sqlex.Message, sqlex);
            }
            finally
            {
                if (Cmd != null) Cmd.Dispose();
                if (dr != null) dr.Close();
                if (daoCon != null) daoCon.Close();
            }
            logger.debug("Exiting LetterTemplateDaoDb2sp.getMaxLetterVersionId()");

            return maxLetterVersionId;
        }

        /// <summary>
        /// The column list and the values list must stay in the same order with 16 entries each,
        /// matching the parameters built in insertLetterTemplateDto.
        /// </summary>
        private static string SQL_INSERT_LETTER_TEMPLATE = @"Insert into dbo.LETTER_TEMPLATE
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
             OFFICE_ID,COMMENT)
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
             @TEMPLATE_TYPE,
             @OFFICE_ID,@COMMENT)";

        /// <summary>
        /// The query gets the maximum letter version Id.
        /// </summary>
        private static string SQL_GET_MAX_LETTER_VERSION_ID = "Select max(TEMPLATE_VERSION) from dbo.LETTER_TEMPLATE " +
            "WHERE TEMPLATE_ID=@TEMPLATE_ID and TEMPLATE_TYPE=@TEMPLATE_TYPE";


        /*****************************************************************
         * The query gets the letterTemplateId based on the description
         *****************************************************************/
        private static string SQL_GET_LETTER_TEMPLATE_ID = @"SELECT TEMPLATE_ID FROM dbo.LETTER_TEMPLATE  
                                                             WHERE DESCRIPTION = @DESCRIPTION";

        /// <summary>
        /// This method returns the letter template id for a passed description.
        /// </summary>
        /// <param name="description">The letter description</param>
        /// <returns>The letter template id</returns>
        public string getLetterTemplateId(string description)
        {
            logger.debug("Entering LetterTemplateDaoDb2sp.getLetterTemplateId()");
            Dictionary<string, Object> inValues = new Dictionary<string, object>();
            inValues.Add("description", description);

            DbConnection daoCon = null;
            DbCommand Cmd = null;
            DbDataReader dr = null;

            // The empty string is returned both when no template has this description and when the
            // TEMPLATE_ID found is NULL, so callers cannot tell those cases apart.
            string letterTemplateId = "";

            try
            {
                daoCon = getDatabaseConnection();
                Cmd = CreateDBCommand(daoCon, SQL_GET_LETTER_TEMPLATE_ID);

                DbParameter[] param = CreateDBParameter(Cmd, 1);
                int i = 0;

                PopulateDBParameter(param[i++], "DESCRIPTION", description);

                Cmd.Parameters.AddRange(param);

                dr = Cmd.ExecuteReader();

                // Only the first row is read. The query has no ORDER BY, so it does not fix which
                // id is returned when several templates share a description.
                if (dr.Read())
                {
                    letterTemplateId = dr[0] == System.DBNull.Value ? "" : Convert.ToString(dr[0]);
                }
            }
            catch (DbException sqlex)
            {
                logger.fatal("Exception in LetterTemplateDaoDb2sp.getLetterTemplateId()-Data[" + StringUtil.GiveStringOfParas(inValues) + "]" + sqlex.Message, sqlex);
                throw new DaoException("Exception in LetterTemplateDaoDb2sp.getLetterTemplateId():" + sqlex.Message, sqlex);
            }
            finally
            {
                if (Cmd != null) Cmd.Dispose();
                if (dr != null) dr.Close();
                if (daoCon != null) daoCon.Close();
            }
            logger.debug("Exiting LetterTemplateDaoDb2sp.getLetterTemplateId()");

            return letterTemplateId;
        }


        /* The query gets the file name of a template based on the template id */
        private static string SQL_GET_LETTER_TEMPLATE_FILENAME = @"SELECT FILE_NAME FROM dbo.LETTER_TEMPLATE T
            WHERE T.TEMPLATE_ID = @TEMPLATE_ID and 
                  T.TEMPLATE_VERSION = (SELECT MAX(TEMPLATE_VERSION) FROM dbo.LETTER_TEMPLATE
                    WHERE TEMPLATE_ID = T.TEMPLATE_ID )";

        /// <summary>
        /// This method returns Letter Template Filename for a passed TemplateId
        /// </summary>
        /// <param name="TemplateId">Letter Template Filename is required for this Template ID</param>
        /// <returns>The Letter Template Fielname</returns>
        public string getLetterTemplateFileName(string TemplateId)
        {
            logger.debug("Entering LetterTemplateDaoDb2sp.getLetterTemplateFileName()");
            Dictionary<string, Object> inValues = new Dictionary<string, object>();
            inValues.Add("TemplateId", TemplateId);

            DbConnection daoCon = null;
            DbCommand Cmd = null;
            DbDataReader dr = null;

            // Stays empty when the id has no rows or the FILE_NAME found is NULL.
            string letterTemplateFileName = "";

            try
            {
                daoCon = getDatabaseConnection();
                Cmd = CreateDBCommand(daoCon, SQL_GET_LETTER_TEMPLATE_FILENAME);

                DbParameter[] param = CreateDBParameter(Cmd, 1);
                int i = 0;

                PopulateDBParameter(param[i++], "TEMPLATE_ID", TemplateId);

                Cmd.Parameters.AddRange(param);

                dr = Cmd.ExecuteReader();

                // For an id with versions 1, 2 and 3, only version 3 passes the subquery, so its
                // file name is read. If several rows share that top version, the first one read
                // wins.
                if (dr.Read())
                {
                    letterTemplateFileName = dr[0] == System.DBNull.Value ? "" : Convert.ToString(dr[0]);
                }
            }
            catch (DbException sqlex)
            {
                logger.fatal("Exception in LetterTemplateDaoDb2sp.getLetterTemplateFileName()-Data[" + StringUtil.GiveStringOfParas(inValues) + "]" + sqlex.Message, sqlex);
                throw new DaoException("Exception in LetterTemplateDaoDb2sp.getLetterTemplateFileName():" + sqlex.Message, sqlex);
            }
            finally
            {
                if (Cmd != null) Cmd.Dispose();
                if (dr != null) dr.Close();
                // The connection is closed last, after the command is disposed and the reader is
                // closed, and this also happens when the lookup throws.
                if (daoCon != null) daoCon.Close();
            }
            logger.debug("Exiting LetterTemplateDaoDb2sp.getLetterTemplateFileName()");

            return letterTemplateFileName;
        }

    }
}
