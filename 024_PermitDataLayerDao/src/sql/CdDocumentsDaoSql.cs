/*
 * Reads and writes rows of the coo.CD_DOCUMENTS table, each identified by the pair BASE_JUR and
 * DOC_CD, through helpers inherited from BasicDaoSql. Each public method opens its own connection
 * and builds a command from one of the static SQL strings. It fills a parameter array in the order
 * the placeholders appear, runs the command, and closes the command, any reader and the connection
 * in a finally block. Database errors are logged and rethrown as DaoException, with the original
 * as the inner exception. Both reads turn rows into CdDocumentsDto objects through rsToDto, so the
 * column names must match between the SQL text and that mapper.
 */
using System;
using System.Data.Common;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    public class CdDocumentsDaoSql : BasicDaoSql, CdDocumentsDao
    {
        private static AppLogger logger = new AppLogger(typeof(CdDocumentsDaoSql));

        /// <summary>
        /// All five columns come from parameters, so LAST_UPD_TS and LAST_UPD_USERID are whatever
        /// the caller put in the DTO; the statement generates no value itself.
        /// </summary>
        private static string SQL_INSERT_CD_DOCUMENTS =
            @"Insert into coo.CD_DOCUMENTS
            (BASE_JUR,
             DOC_CD,
             DOC_DESC,
             LAST_UPD_TS,
             LAST_UPD_USERID)
            values
            (@BASE_JUR,
             @DOC_CD,
             @DOC_DESC,
             @LAST_UPD_TS,
             @LAST_UPD_USERID)";

        /// <summary>
        /// Select * means rsToDto finds columns by name, so any column it reads must exist in the
        /// table.
        /// </summary>
        private static string SQL_GET_CD_DOCUMENTS =
            @"Select * from coo.CD_DOCUMENTS
            where BASE_JUR = @BASE_JUR
              and DOC_CD = @DOC_CD";

        /// <summary>
        /// Only the three non-key columns change; the two key columns pick the row, so this
        /// statement cannot move a row to a new key.
        /// </summary>
        private static string SQL_UPDATE_CD_DOCUMENTS =
            @"Update coo.CD_DOCUMENTS
            set DOC_DESC = @DOC_DESC,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID
            where BASE_JUR = @BASE_JUR
              and DOC_CD = @DOC_CD
";

        private static string SQL_DELETE_CD_DOCUMENTS =
            @"Delete from coo.CD_DOCUMENTS
            where BASE_JUR = @BASE_JUR
              and DOC_CD = @DOC_CD";

        /// <summary>
        /// Lists all rows sharing one BASE_JUR value; there is no ORDER BY, so the row order is
        /// whatever the database returns.
        /// </summary>
        private static string SQL_GET_CD_DOCUMENTLIST =
            @"Select * from coo.CD_DOCUMENTS
            where BASE_JUR = @BASE_JUR";

        /// <summary>
        /// Inserts one row from the DTO's getters. A duplicate key or other database error surfaces
        /// as DaoException. Errors that are not a DbException propagate unwrapped, such as the
        /// NullReferenceException from a null DTO.
        /// </summary>
        public void insertCdDocumentsDto(CdDocumentsDto cdDocumentsDto)
        {
            logger.debug("Entering CdDocumentsDaoSql.insertCdDocumentsDto()");

            DbConnection connection = null;
            DbCommand cmd = null;

            try
            {
                connection = getDatabaseConnection();
                cmd = CreateDBCommand(connection, SQL_INSERT_CD_DOCUMENTS);

                // Five parameters, one per placeholder; i advances after each use, so p[0] holds
                // BASE_JUR through p[4] holding LAST_UPD_USERID, matching the INSERT column order.
                DbParameter[] p = CreateDBParameter(cmd, 5);
                int i = 0;

                PopulateDBParameter(p[i++], "BASE_JUR", cdDocumentsDto.getBaseJur());
                PopulateDBParameter(p[i++], "DOC_CD", cdDocumentsDto.getDocCd());
                PopulateDBParameter(p[i++], "DOC_DESC", cdDocumentsDto.getDocDesc());
                PopulateDBParameter(p[i++], "LAST_UPD_TS", cdDocumentsDto.getLastUpdTs());
                PopulateDBParameter(p[i++], "LAST_UPD_USERID", cdDocumentsDto.getLastUpdUserid());

                cmd.Parameters.AddRange(p);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // The log gets the full exception text including the stack trace, while the thrown
                // DaoException carries only the message plus the inner exception.
                logger.fatal("Exception in CdDocumentsDaoSql.insertCdDocumentsDto():" + e.ToString());
                throw new DaoException("Exception in CdDocumentsDaoSql.insertCdDocumentsDto():" + e.Message, e);
            }
            finally
            {
                // The null checks cover a failure before the command or connection was created;
                // this cleanup runs on both the success and error paths.
                if (cmd != null)
                    cmd.Dispose();

                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting CdDocumentsDaoSql.insertCdDocumentsDto()");
        }

        /// <summary>
        /// Returns the row for the key pair, or null when no row matches.
        /// </summary>
        public CdDocumentsDto getCdDocumentsDto(String baseJur, String docCd)
        {
            logger.debug("Entering CdDocumentsDaoSql.getCdDocumentsDto()");

            CdDocumentsDto cdDocumentsDto = null;
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader dr = null;

            try
            {
                connection = getDatabaseConnection();
                cmd = CreateDBCommand(connection, SQL_GET_CD_DOCUMENTS);

                DbParameter[] p = CreateDBParameter(cmd, 2);
                int i = 0;

                PopulateDBParameter(p[i++], "BASE_JUR", baseJur);
                PopulateDBParameter(p[i++], "DOC_CD", docCd);

                cmd.Parameters.AddRange(p);
                dr = cmd.ExecuteReader();
                // Read is called once, so at most one DTO is built; if several rows matched, only
                // the first one read is mapped.
                if (dr.Read())
                {
                    cdDocumentsDto = rsToDto(dr);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in CdDocumentsDaoSql.getCdDocumentsDto():" + e.ToString());
                throw new DaoException("Exception in CdDocumentsDaoSql.getCdDocumentsDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (dr != null)
                    dr.Close();

                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting CdDocumentsDaoSql.getCdDocumentsDto()");
            return cdDocumentsDto;
        }

        /// <summary>
        /// A key that matches no row is not an error here: the affected-row count from
        /// ExecuteNonQuery is discarded, so updating a missing row completes silently.
        /// </summary>
        public void updateCdDocumentsDto(CdDocumentsDto cdDocumentsDto)
        {
            logger.debug("Entering CdDocumentsDaoSql.updateCdDocumentsDto()");

            DbConnection connection = null;
            DbCommand cmd = null;

            try
            {
                connection = getDatabaseConnection();
                cmd = CreateDBCommand(connection, SQL_UPDATE_CD_DOCUMENTS);

                // Parameters are added in the placeholder order of the UPDATE text, with the three
                // non-key columns first and the two key columns last; keep this order aligned if
                // the SQL changes.
                DbParameter[] p = CreateDBParameter(cmd, 5);
                int i = 0;

                PopulateDBParameter(p[i++], "DOC_DESC", cdDocumentsDto.getDocDesc());
                PopulateDBParameter(p[i++], "LAST_UPD_TS", cdDocumentsDto.getLastUpdTs());
                PopulateDBParameter(p[i++], "LAST_UPD_USERID", cdDocumentsDto.getLastUpdUserid());
                PopulateDBParameter(p[i++], "BASE_JUR", cdDocumentsDto.getBaseJur());
                PopulateDBParameter(p[i++], "DOC_CD", cdDocumentsDto.getDocCd());

                cmd.Parameters.AddRange(p);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in CdDocumentsDaoSql.updateCdDocumentsDto():" + e.ToString());
                throw new DaoException("Exception in CdDocumentsDaoSql.updateCdDocumentsDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting CdDocumentsDaoSql.updateCdDocumentsDto()");
        }

        /// <summary>
        /// As with update, the affected-row count is ignored, so deleting a key that does not exist
        /// returns normally.
        /// </summary>
        public void deleteCdDocumentsDto(String baseJur, String docCd)
        {
            logger.debug("Entering CdDocumentsDaoSql.deleteCdDocumentsDto()");

            DbConnection connection = null;
            DbCommand cmd = null;

            try
            {
                connection = getDatabaseConnection();
                cmd = CreateDBCommand(connection, SQL_DELETE_CD_DOCUMENTS);

                DbParameter[] p = CreateDBParameter(cmd, 2);
                int i = 0;

                PopulateDBParameter(p[i++], "BASE_JUR", baseJur);
                PopulateDBParameter(p[i++], "DOC_CD", docCd);

                cmd.Parameters.AddRange(p);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in CdDocumentsDaoSql.deleteCdDocumentsDto():" + e.ToString());
                throw new DaoException("Exception in CdDocumentsDaoSql.deleteCdDocumentsDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting CdDocumentsDaoSql.deleteCdDocumentsDto()");
        }

        /// <summary>
        /// Returns every row for baseJur in a newly created list. On success the list is empty, not
        /// null, when nothing matches.
        /// </summary>
        public System.Collections.Generic.List<CdDocumentsDto> getCdDocumentsDtoList(String baseJur)
        {
            logger.debug("Entering CdDocumentsDaoSql.getCdDocumentsDto()");

            System.Collections.Generic.List<CdDocumentsDto> cdDocumentsDtoList = new System.Collections.Generic.List<CdDocumentsDto>();
            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader dr = null;

            try
            {
                connection = getDatabaseConnection();
                cmd = CreateDBCommand(connection, SQL_GET_CD_DOCUMENTLIST);

                DbParameter[] p = CreateDBParameter(cmd, 1);
                int i = 0;

                PopulateDBParameter(p[i++], "BASE_JUR", baseJur);

                cmd.Parameters.AddRange(p);
                dr = cmd.ExecuteReader();
                // Each successful Read advances to the next row, and rsToDto copies that row, so
                // the list length equals the number of rows returned.
                while (dr.Read())
                {
                    cdDocumentsDtoList.Add(rsToDto(dr));
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in CdDocumentsDaoSql.getCdDocumentsDto():" + e.ToString());
                throw new DaoException("Exception in CdDocumentsDaoSql.getCdDocumentsDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (dr != null)
                    dr.Close();

                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting CdDocumentsDaoSql.getCdDocumentsDto()");
            return cdDocumentsDtoList;
        }

        /// <summary>
        /// Maps the reader's current row by column name; both callers invoke it only after Read
        /// returned true. A null reader yields null. LAST_UPD_TS is read through getDateTimeValue
        /// and the other four columns through getStringValue.
        /// </summary>
        private CdDocumentsDto rsToDto(DbDataReader dr)
        {
            CdDocumentsDto cdDocumentsDto = null;

            if (dr != null)
            {
                cdDocumentsDto = new CdDocumentsDto();

                cdDocumentsDto.setBaseJur(getStringValue(dr, "BASE_JUR"));
                cdDocumentsDto.setDocCd(getStringValue(dr, "DOC_CD"));
                cdDocumentsDto.setDocDesc(getStringValue(dr, "DOC_DESC"));
                cdDocumentsDto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                cdDocumentsDto.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
            }

            return cdDocumentsDto;
        }
    }
}
