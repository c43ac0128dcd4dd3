/*
 * Manages rows of coo.MCS_PERMIT_DEF_DOC, where each row describes one document attached to a
 * permit identified by BASE_JUR, PERMIT_CD and PERMIT_SEQ_NBR, with DOC_ID telling documents of
 * the same permit apart. It supports insert, update and delete by all four key columns, two list
 * queries by the three permit columns, and a MAX(DOC_ID) lookup for one permit. Every method opens
 * its own connection, binds named parameters, executes, and closes resources in finally. Rows are
 * mapped by rsToDto, which also splits the MANDATORY_F string into per-action flags on the DTO.
 */
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Web;



namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Holds no per-instance state, so one instance can serve any number of sequential calls.
    /// </summary>
    public class McsPermitDefDocDaoSql : BasicDaoSql, McsPermitDefDocDao
    {
        private static AppLogger logger = new AppLogger(typeof(McsPermitDefDocDaoSql));
        /// <summary>
        /// Ten columns and ten placeholders; MANDATORY_F is bound from the DTO's IsMandatory string
        /// as it stands, not from the separate per-action flags.
        /// </summary>
        private static string SQL_INSERT_MCS_PERMIT_DEF_DOC = "Insert into coo.MCS_PERMIT_DEF_DOC\r\n            (BASE_JUR,\r\n             DOC_DESC,\r\n             DOC_ID,\r\n             DOC_NAME,\r\n             MANDATORY_F,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             OFFICE_ID,\r\n             PERMIT_CD,\r\n             PERMIT_SEQ_NBR)\r\n            values\r\n            (@BASE_JUR,\r\n             @DOC_DESC,\r\n             @DOC_ID,\r\n             @DOC_NAME,\r\n             @MANDATORY_F,\r\n             @LAST_UPD_TS,\r\n             @LAST_UPD_USERID,\r\n             @OFFICE_ID,\r\n             @PERMIT_CD,\r\n             @PERMIT_SEQ_NBR)";
        /// <summary>
        /// DOC_ID is not in this filter, so the query returns every document defined for the
        /// permit.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_DEF_DOC = "Select * from coo.MCS_PERMIT_DEF_DOC\r\n            where BASE_JUR = @BASE_JUR              \r\n              and PERMIT_CD = @PERMIT_CD\r\n              and PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";
        /// <summary>
        /// The four key columns are in the WHERE clause, so an update cannot move a document to
        /// another permit or change its DOC_ID; that requires a delete followed by an insert.
        /// </summary>
        private static string SQL_UPDATE_MCS_PERMIT_DEF_DOC = "Update coo.MCS_PERMIT_DEF_DOC\r\n            set DOC_DESC = @DOC_DESC,\r\n                DOC_NAME = @DOC_NAME,\r\n                MANDATORY_F = @MANDATORY_F,\r\n                LAST_UPD_TS = @LAST_UPD_TS,\r\n                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n                OFFICE_ID = @OFFICE_ID\r\n            where BASE_JUR = @BASE_JUR\r\n              and DOC_ID = @DOC_ID\r\n              and PERMIT_CD = @PERMIT_CD\r\n              and PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";
        private static string SQL_DELETE_MCS_PERMIT_DEF_DOC = "Delete from coo.MCS_PERMIT_DEF_DOC\r\n            where BASE_JUR = @BASE_JUR\r\n              and DOC_ID = @DOC_ID\r\n              and PERMIT_CD = @PERMIT_CD\r\n              and PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";
        /// <summary>
        /// Its WHERE clause uses the same three columns as SQL_GET_MCS_PERMIT_DEF_DOC and has no
        /// MAX or ordering, so getMcsPermitDefDocDtoMax returns the same rows as
        /// getMcsPermitDefDocDto.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_DEF_DOC_MAX = "SELECT *\r\n                                FROM coo.MCS_PERMIT_DEF_DOC pdd\r\n                                where BASE_JUR=@BASE_JUR and PERMIT_CD=@PERMIT_CD\r\n                                and PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR";
        /// <summary>
        /// An aggregate without GROUP BY, so the database always returns exactly one row; when no
        /// document matches, that row holds NULL in DOC_ID.
        /// </summary>
        private static string GET_MAX_DOC_ID = "SELECT MAX(DOC_ID) AS DOC_ID FROM coo.MCS_PERMIT_DEF_DOC \r\n              WHERE BASE_JUR = @BASE_JUR AND\r\n                    PERMIT_CD = @PERMIT_CD AND\r\n                    PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";

        /// <summary>
        /// Inserts the DTO as a new row using the DocId the caller set. A clash with an existing
        /// key surfaces as a DbException, which is logged with a dump of the DTO and rethrown
        /// wrapped in a plain Exception.
        /// </summary>
        public void insertMcsPermitDefDocDto(McsPermitDefDocDto mcsPermitDefDocDto)
        {
            logger.debug("Entering McsPermitDefDocDaoSql.insertMcsPermitDefDocDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_INSERT_MCS_PERMIT_DEF_DOC);
                // Must stay equal to the ten PopulateDBParameter calls below; pos runs from 0 to
                // 9.
                DbParameter[] parms = CreateDBParameter(cmd, 10);
                int pos = 0;
                PopulateDBParameter(parms[(pos++)], "BASE_JUR", mcsPermitDefDocDto.BaseJur);
                PopulateDBParameter(parms[(pos++)], "DOC_DESC", mcsPermitDefDocDto.DocDesc);
                PopulateDBParameter(parms[(pos++)], "DOC_ID", mcsPermitDefDocDto.DocId);
                PopulateDBParameter(parms[(pos++)], "DOC_NAME", mcsPermitDefDocDto.DocName);
                // The raw MANDATORY_F string is written back as it stands; rsToDto is the only
                // place here where it is decoded into flags.
                PopulateDBParameter(parms[(pos++)], "MANDATORY_F", mcsPermitDefDocDto.IsMandatory);
                PopulateDBParameter(parms[(pos++)], "LAST_UPD_TS", mcsPermitDefDocDto.LastUpdTs);
                PopulateDBParameter(parms[(pos++)], "LAST_UPD_USERID", mcsPermitDefDocDto.LastUpdUserid);
                PopulateDBParameter(parms[(pos++)], "OFFICE_ID", mcsPermitDefDocDto.OfficeId);
                PopulateDBParameter(parms[(pos++)], "PERMIT_CD", mcsPermitDefDocDto.PermitCd);
                PopulateDBParameter(parms[(pos++)], "PERMIT_SEQ_NBR", mcsPermitDefDocDto.PermitSeqNbr);
                cmd.Parameters.AddRange(parms);
                cmd.ExecuteNonQuery();
            }
            catch (DbException exc)
            {
                logger.fatal("Exception in McsPermitDefDocDaoSql.insertMcsPermitDefDocDto()-Data[" + StringUtil.InvokeMethods((object)mcsPermitDefDocDto) + "]:" + exc.Message);
                throw new Exception("Exception in McsPermitDefDocDaoSql.insertMcsPermitDefDocDto():" + exc.Message, exc);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsPermitDefDocDaoSql.insertMcsPermitDefDocDto()");
        }

        /// <summary>
        /// Returns all documents of one permit, mapped in the order the reader delivers them. With
        /// no matching rows the list is empty rather than null, and on failure nothing is returned
        /// because the method throws.
        /// </summary>
        public List<McsPermitDefDocDto> getMcsPermitDefDocDto(string baseJur, string permitCd, int permitSeqNbr)
        {
            logger.debug("Entering McsPermitDefDocDaoSql.getMcsPermitDefDocDto()");
            List<McsPermitDefDocDto> resultList = new List<McsPermitDefDocDto>();
            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("baseJur", baseJur);
            paramMap.Add("permitCd", permitCd);
            paramMap.Add("permitSeqNbr", permitSeqNbr);
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_MCS_PERMIT_DEF_DOC);
                DbParameter[] parms = CreateDBParameter(cmd, 3);
                int pos = 0;
                PopulateDBParameter(parms[(pos++)], "BASE_JUR", baseJur);
                PopulateDBParameter(parms[(pos++)], "PERMIT_CD", permitCd);
                PopulateDBParameter(parms[(pos++)], "PERMIT_SEQ_NBR", permitSeqNbr);
                cmd.Parameters.AddRange(parms);
                dr = cmd.ExecuteReader();
                // Each Read advances to the next row, and rsToDto maps that current row into a new
                // DTO added to the list.
                while (dr.Read())
                {
                    resultList.Add(rsToDto(dr));
                }
            }
            catch (DbException exc)
            {
                logger.fatal("Exception in McsPermitDefDocDaoSql.getMcsPermitDefDocDto()-Data[" + StringUtil.GiveStringOfParas(paramMap) + "]:" + exc.Message);
                throw new Exception("Exception in McsPermitDefDocDaoSql.getMcsPermitDefDocDto():" + exc.Message, exc);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (dr != null)
                {
                    dr.Close();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsPermitDefDocDaoSql.getMcsPermitDefDocDto()");
            // resultList is created before the try block, so a successful query with no rows still
            // yields an empty list.
            return resultList;
        }

        /// <summary>
        /// Binds the same three permit columns and fills the list exactly as getMcsPermitDefDocDto
        /// does, but uses SQL_GET_MCS_PERMIT_DEF_DOC_MAX. Its parameter is spelled permitSeNbr but
        /// is logged under the key permitSeqNbr.
        /// </summary>
        public List<McsPermitDefDocDto> getMcsPermitDefDocDtoMax(string baseJur, string permitCd, int permitSeNbr)
        {
            logger.debug("Entering McsPermitDefDocDaoSql.getMcsPermitDefDocDtoMax()");
            List<McsPermitDefDocDto> resultList = new List<McsPermitDefDocDto>();
            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("baseJur", baseJur);
            paramMap.Add("permitCd", permitCd);
            paramMap.Add("permitSeqNbr", permitSeNbr);
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_MCS_PERMIT_DEF_DOC_MAX);
                // Three parameters for the three permit columns in the WHERE clause.
                DbParameter[] parms = CreateDBParameter(cmd, 3);
                int pos = 0;
                PopulateDBParameter(parms[(pos++)], "BASE_JUR", baseJur);
                PopulateDBParameter(parms[(pos++)], "PERMIT_CD", permitCd);
                PopulateDBParameter(parms[(pos++)], "PERMIT_SEQ_NBR", permitSeNbr);
                cmd.Parameters.AddRange(parms);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    resultList.Add(rsToDto(dr));
                }
            }
            catch (DbException exc)
            {
                logger.fatal("Exception in McsPermitDefDocDaoSql.getMcsPermitDefDocDtoMax()-Data[" + StringUtil.GiveStringOfParas(paramMap) + "]:" + exc.Message);
                throw new Exception("Exception in McsPermitDefDocDaoSql.getMcsPermitDefDocDtoMax():" + exc.Message, exc);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (dr != null)
                {
                    dr.Close();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsPermitDefDocDaoSql.getMcsPermitDefDocDto()");
            return resultList;
        }

        /// <summary>
        /// Updates the six non-key columns of one document row selected by all four key fields of
        /// the DTO. If no row matches, nothing changes and no exception is raised.
        /// </summary>
        public void updateMcsPermitDefDocDto(McsPermitDefDocDto mcsPermitDefDocDto)
        {
            logger.debug("Entering McsPermitDefDocDaoSql.updateMcsPermitDefDocDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UPDATE_MCS_PERMIT_DEF_DOC);
                // Ten parameters: six SET values followed by the four key columns used in the
                // WHERE clause, each matched to its placeholder by name.
                DbParameter[] parms = CreateDBParameter(cmd, 10);
                int pos = 0;
                PopulateDBParameter(parms[(pos++)], "DOC_DESC", mcsPermitDefDocDto.DocDesc);
                PopulateDBParameter(parms[(pos++)], "DOC_NAME", mcsPermitDefDocDto.DocName);
                PopulateDBParameter(parms[(pos++)], "MANDATORY_F", mcsPermitDefDocDto.IsMandatory);
                PopulateDBParameter(parms[(pos++)], "LAST_UPD_TS", mcsPermitDefDocDto.LastUpdTs);
                PopulateDBParameter(parms[(pos++)], "LAST_UPD_USERID", mcsPermitDefDocDto.LastUpdUserid);
                PopulateDBParameter(parms[(pos++)], "OFFICE_ID", mcsPermitDefDocDto.OfficeId);
                // The key fields are read from the same DTO as the new values, so the DTO must
                // carry the row's current BaseJur, DocId, PermitCd and PermitSeqNbr.
                PopulateDBParameter(parms[(pos++)], "BASE_JUR", mcsPermitDefDocDto.BaseJur);
                PopulateDBParameter(parms[(pos++)], "DOC_ID", mcsPermitDefDocDto.DocId);
                PopulateDBParameter(parms[(pos++)], "PERMIT_CD", mcsPermitDefDocDto.PermitCd);
                PopulateDBParameter(parms[(pos++)], "PERMIT_SEQ_NBR", mcsPermitDefDocDto.PermitSeqNbr);
                cmd.Parameters.AddRange(parms);
                cmd.ExecuteNonQuery();
            }
            catch (DbException exc)
            {
                logger.fatal("Exception in McsPermitDefDocDaoSql.updateMcsPermitDefDocDto()-Data[" + StringUtil.InvokeMethods((object)mcsPermitDefDocDto) + "]:" + exc.Message);
                throw new Exception("Exception in McsPermitDefDocDaoSql.updateMcsPermitDefDocDto():" + exc.Message, exc);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsPermitDefDocDaoSql.updateMcsPermitDefDocDto()");
        }

        /// <summary>
        /// Deletes one document by its full four-column key. A key with no matching row leaves the
        /// table unchanged and raises no error.
        /// </summary>
        public void deleteMcsPermitDefDocDto(string baseJur, int docId, string permitCd, int permitSeqNbr)
        {
            logger.debug("Entering McsPermitDefDocDaoSql.deleteMcsPermitDefDocDto()");
            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("baseJur", baseJur);
            paramMap.Add("docId", docId);
            paramMap.Add("permitCd", permitCd);
            paramMap.Add("permitSeqNbr", permitSeqNbr);
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_DELETE_MCS_PERMIT_DEF_DOC);
                DbParameter[] parms = CreateDBParameter(cmd, 4);
                int pos = 0;
                PopulateDBParameter(parms[(pos++)], "BASE_JUR", baseJur);
                PopulateDBParameter(parms[(pos++)], "DOC_ID", docId);
                PopulateDBParameter(parms[(pos++)], "PERMIT_CD", permitCd);
                PopulateDBParameter(parms[(pos++)], "PERMIT_SEQ_NBR", permitSeqNbr);
                cmd.Parameters.AddRange(parms);
                // No check of the affected row count, so deleting a missing document looks the
                // same to the caller as a successful delete.
                cmd.ExecuteNonQuery();
            }
            catch (DbException exc)
            {
                logger.fatal("Exception in McsPermitDefDocDaoSql.deleteMcsPermitDefDocDto()-Data[" + StringUtil.GiveStringOfParas(paramMap) + "]:" + exc.Message);
                throw new Exception("Exception in McsPermitDefDocDaoSql.deleteMcsPermitDefDocDto():" + exc.Message, exc);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsPermitDefDocDaoSql.deleteMcsPermitDefDocDto()");
        }

        /// <summary>
        /// Returns the highest DOC_ID among the documents of one permit. For example, with DOC_IDs
        /// 1, 2 and 5 stored for the permit, the single result row holds 5 and that is returned.
        /// </summary>
        public int getMaxDocID(string baseJuris, string permitCode, int permitSeqNbr)
        {
            logger.debug("Entering in McsPermitDefDocDaoSql.getMaxDocID()");
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            // Stays 0 only if the reader yields no row; because MAX always produces one row, the
            // no-documents case instead depends on how getIntValue handles a NULL DOC_ID.
            int docID = 0;
            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("baseJuris", baseJuris);
            paramMap.Add("permitCode", permitCode);
            paramMap.Add("permitSeqNbr", permitSeqNbr);
            // Unlike the other methods, this catch takes every Exception, not just DbException,
            // and rethrows it as a DaoException.
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, GET_MAX_DOC_ID);
                DbParameter[] parms = CreateDBParameter(cmd, 3);
                // Fixed indexes are used instead of the pos counter; the three names must still
                // match the placeholders in GET_MAX_DOC_ID.
                PopulateDBParameter(parms[0], "BASE_JUR", baseJuris);
                PopulateDBParameter(parms[1], "PERMIT_CD", permitCode);
                PopulateDBParameter(parms[2], "PERMIT_SEQ_NBR", permitSeqNbr);
                cmd.Parameters.AddRange(parms);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    docID = getIntValue(dr, "DOC_ID");
                }
            }
            catch (Exception exc)
            {
                // The full exception, not just its message, is concatenated here, so the log line
                // carries more detail than the DaoException message.
                logger.fatal("Exception in McsPermitDefDocDaoSql.getMaxDocID()-Data[" + StringUtil.GiveStringOfParas(paramMap) + "] " + exc);
                throw new DaoException("Exception in McsPermitDefDocDaoSql.getMaxDocID(): " + exc.Message, exc);
            }
            finally
            {
                // Here the reader is closed before the command is disposed and the connection
                // closed, the reverse of the first two steps in the other finally blocks.
                if (dr != null)
                {
                    dr.Close();
                }

                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of McsPermitDefDocDaoSql.getMaxDocID()");
            return docID;
        }

        /// <summary>
        /// Maps the current reader row to a DTO and returns null only when the reader is null.
        /// Besides copying columns, it decodes MANDATORY_F position by position into six boolean
        /// properties.
        /// </summary>
        private McsPermitDefDocDto rsToDto(DbDataReader dr)
        {
            McsPermitDefDocDto dto = null;
            if (dr != null)
            {
                dto = new McsPermitDefDocDto();
                dto.BaseJur = getStringValue(dr, "BASE_JUR");
                dto.DocDesc = getStringValue(dr, "DOC_DESC");
                dto.DocId = getIntValue(dr, "DOC_ID");
                dto.DocName = getStringValue(dr, "DOC_NAME");
                // The raw string is kept in IsMandatory so that insert and update can write it
                // back unchanged.
                dto.IsMandatory = getStringValue(dr, "MANDATORY_F");
                // A NULL MANDATORY_F leaves all six per-action flags as the new DTO already had
                // them.
                if (dto.IsMandatory != null)
                {
                    // Each character is compared with Constants.YES: position 0 is new, 1 renewal,
                    // 2 replacement, 3 amendment, 4 hold, and 5 cancellation.
                    char[] isMandatory = dto.IsMandatory.ToCharArray();
                    // The length guards let a short string set only the leading flags. For
                    // example, a three-character value sets the new, renewal and replacement flags
                    // and leaves amendment, hold and cancellation untouched; characters beyond the
                    // sixth are ignored.
                    if (isMandatory.Length >= 1)
                        dto.IsMandatoryForNew = isMandatory[0].ToString() == Constants.YES;
                    if (isMandatory.Length >= 2)
                        dto.IsMandatoryForRenewal = isMandatory[1].ToString() == Constants.YES;
                    if (isMandatory.Length >= 3)
                        dto.IsMandatoryForReplacement = isMandatory[2].ToString() == Constants.YES;
                    if (isMandatory.Length >= 4)
                        dto.IsMandatoryForAmendment = isMandatory[3].ToString() == Constants.YES;
                    if (isMandatory.Length >= 5)
                        dto.IsMandatoryForHold = isMandatory[4].ToString() == Constants.YES;
                    if (isMandatory.Length >= 6)
                        dto.IsMandatoryForCancellation = isMandatory[5].ToString() == Constants.YES;
                }
                // The remaining columns are copied directly, with PERMIT_SEQ_NBR read as an
                // integer like DOC_ID.
                dto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                dto.OfficeId = getStringValue(dr, "OFFICE_ID");
                dto.PermitCd = getStringValue(dr, "PERMIT_CD");
                dto.PermitSeqNbr = getIntValue(dr, "PERMIT_SEQ_NBR");
            }
            return dto;
        }
    }
}
