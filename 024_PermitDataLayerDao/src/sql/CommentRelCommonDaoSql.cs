/*
 * Inserts, reads and updates rows of coo.MCS_COMMENT_REL_COMMON, each keyed by a comment index and
 * a comment number and carrying type, expiry and audit fields. Each public method gets its own
 * connection from BasicDaoSql and binds named parameters from a CommentRelCommonDto, or maps a
 * result row into one. It then runs a single statement, and in finally it disposes the command and
 * closes the connection. Reads build the dto in rsToDto through the base class's typed value
 * helpers. Only DbException is logged and wrapped in a DaoException; any other exception, such as
 * one from a null dto, leaves the method unwrapped.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using PermitDataLayer.Dao.sql;
using GenUtil;
using GenUtil.Dto;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql {
    public class CommentRelCommonDaoSql : BasicDaoSql, CommentRelCommonDao {
        #region <constants>

        private static AppLogger logger = new AppLogger(typeof(CommentRelCommonDaoSql));
 
        /// <summary>
        /// A plain VALUES insert in which the caller supplies both COMMENT_IDX and COMMENT_NBR.
        /// Nothing is generated here, and any constraint the table enforces surfaces as a
        /// DbException.
        /// </summary>
        private static String SQL_INSERT_MCS_COMMENT_REL_COMMON = 
            "Insert into coo.MCS_COMMENT_REL_COMMON\r\n"
            + "            (APPLICATION_TYPE,\r\n"
            + "             COMMENT_EXP_DT,\r\n"
            + "             COMMENT_IDX,\r\n"
            + "             COMMENT_IDX_TYPE,\r\n"
            + "             COMMENT_NBR,\r\n"
            + "             COMMENT_TYPE,\r\n"
            + "             LAST_UPD_TS,\r\n"
            + "             LAST_UPD_USERID)\r\n"
            + "            values\r\n"
            + "            (@APPLICATION_TYPE,\r\n"
            + "             @COMMENT_EXP_DT,\r\n"
            + "             @COMMENT_IDX,\r\n"
            + "             @COMMENT_IDX_TYPE,\r\n"
            + "             @COMMENT_NBR,\r\n"
            + "             @COMMENT_TYPE,\r\n"
            + "             @LAST_UPD_TS,\r\n"
            + "             @LAST_UPD_USERID)";

        /// <summary>
        /// Can match several rows for one index. getMcsCommentRelCommonDto keeps only the first row
        /// the server returns, and with no ORDER BY the server decides which row that is.
        /// </summary>
        private static String SQL_GET_MCS_COMMENT_REL_COMMON = 
            "Select * from coo.MCS_COMMENT_REL_COMMON\r\n"
            + "            where COMMENT_IDX = @COMMENT_IDX";

        /// <summary>
        /// COMMENT_IDX and COMMENT_NBR together are the WHERE key, so only the one link row
        /// matching both is changed. If no row matches, nothing changes and no error is raised.
        /// </summary>
        private static String SQL_UPDATE_MCS_COMMENT_REL_COMMON = 
            "Update coo.MCS_COMMENT_REL_COMMON\r\n"
            + "            set APPLICATION_TYPE = @APPLICATION_TYPE,\r\n"
            + "                COMMENT_EXP_DT = @COMMENT_EXP_DT,\r\n"
            + "                COMMENT_IDX_TYPE = @COMMENT_IDX_TYPE,\r\n"
            + "                COMMENT_NBR = @COMMENT_NBR,\r\n"
            + "                COMMENT_TYPE = @COMMENT_TYPE,\r\n"
            + "                LAST_UPD_TS = @LAST_UPD_TS,\r\n"
            + "                LAST_UPD_USERID = @LAST_UPD_USERID\r\n"
            + "            where COMMENT_IDX = @COMMENT_IDX\r\n"
            + "              and COMMENT_NBR = @COMMENT_NBR\r\n";

        #endregion

        #region <methods>

        /// <summary>
        /// Binds all eight columns from the dto and runs the insert. The method returns nothing, so
        /// the only sign of success is that no exception is thrown.
        /// </summary>
        public void insertMcsCommentRelCommonDto(CommentRelCommonDto mcsCommentRelCommonDto) {
            logger.debug ("Entering McsCommentRelCommonDaoSql.insertMcsCommentRelCommonDto()");
            DbConnection con = null;
            DbCommand stmt = null;

            try {
                con = getDatabaseConnection();
                stmt = CreateDBCommand(con, SQL_INSERT_MCS_COMMENT_REL_COMMON);

                DbParameter[] parameters = CreateDBParameter(stmt, 8);
                // paramCtr++ fills slots 0 to 7 in order. Adding a column means raising the count
                // passed to CreateDBParameter as well; otherwise the extra index falls outside the
                // array.
                int paramCtr = 0;

                PopulateDBParameter(parameters[paramCtr++], "APPLICATION_TYPE", mcsCommentRelCommonDto.getApplicationType());
                PopulateDBParameter(parameters[paramCtr++], "COMMENT_EXP_DT", mcsCommentRelCommonDto.getCommentExpDt());
                PopulateDBParameter(parameters[paramCtr++], "COMMENT_IDX", mcsCommentRelCommonDto.getCommentIdx());
                PopulateDBParameter(parameters[paramCtr++], "COMMENT_IDX_TYPE", mcsCommentRelCommonDto.getCommentIdxType());
                PopulateDBParameter(parameters[paramCtr++], "COMMENT_NBR", mcsCommentRelCommonDto.getCommentNbr());
                PopulateDBParameter(parameters[paramCtr++], "COMMENT_TYPE", mcsCommentRelCommonDto.getCommentType());
                PopulateDBParameter(parameters[paramCtr++], "LAST_UPD_TS", mcsCommentRelCommonDto.getLastUpdTs());
                PopulateDBParameter(parameters[paramCtr++], "LAST_UPD_USERID", mcsCommentRelCommonDto.getLastUpdUserid());

                stmt.Parameters.AddRange(parameters);

                stmt.ExecuteNonQuery();
            } catch (DbException e) {
                logger.fatal("Exception in McsCommentRelCommonDaoSql.insertMcsCommentRelCommonDto()-Data["
                        + StringUtil.InvokeMethods(mcsCommentRelCommonDto) + "]" + e.Message, e);
                throw new DaoException("Exception in McsCommentRelCommonDaoSql.insertMcsCommentRelCommonDto():" + e.Message, e);
            } finally {
                if (stmt != null) stmt.Dispose();
                if (con != null) con.Close();
            }
            logger.debug("Exiting McsCommentRelCommonDaoSql.insertMcsCommentRelCommonDto()");
        }

        /// <summary>
        /// Returns null when no row has this COMMENT_IDX. Otherwise it returns one dto built from
        /// the first row read.
        /// </summary>
        public CommentRelCommonDto getMcsCommentRelCommonDto(int commentIdx) {
            logger.debug("Entering McsCommentRelCommonDaoSql.getMcsCommentRelCommonDto()");
            CommentRelCommonDto mcsCommentRelCommonDto = null;
         
            DbConnection con = null;
            DbCommand stmt = null;
            DbDataReader result = null;

            // Used only to show the lookup key in the failure log.
            Dictionary<string, object> conditions = new Dictionary<string, object>();
            conditions.Add("commentIdx", commentIdx);
            try {
                con = getDatabaseConnection();
                stmt = CreateDBCommand(con, SQL_GET_MCS_COMMENT_REL_COMMON);

                DbParameter[] parameters = CreateDBParameter(stmt, 1);
                int paramCtr = 0;

                PopulateDBParameter(parameters[paramCtr++], "COMMENT_IDX", commentIdx);

                stmt.Parameters.AddRange(parameters);
                result = stmt.ExecuteReader();

                if (result.Read()) {
                    mcsCommentRelCommonDto = rsToDto(result);
                }
            } catch (DbException e) {
                logger.fatal("Exception in McsCommentRelCommonDaoSql.getMcsCommentRelCommonDto()-Data["
                        + StringUtil.GiveStringOfParas(conditions) + "]" + e.Message, e);
                throw new DaoException("Exception in McsCommentRelCommonDaoSql.getMcsCommentRelCommonDto():" + e.Message, e);
            } finally {
                if (stmt != null) stmt.Dispose();
                if (result != null) result.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting McsCommentRelCommonDaoSql.getMcsCommentRelCommonDto()");
            return mcsCommentRelCommonDto;
        }

        /// <summary>
        /// Overwrites every non-key column of the row matched by COMMENT_IDX and COMMENT_NBR.
        /// COMMENT_NBR is both set and matched with the same bound value, so this call never
        /// changes a row's comment number.
        /// </summary>
        public void updateMcsCommentRelCommonDto(CommentRelCommonDto mcsCommentRelCommonDto) {
            logger.debug("Entering McsCommentRelCommonDaoSql.updateMcsCommentRelCommonDto()");

            DbConnection con = null;
            DbCommand stmt = null;

            try {
                con = getDatabaseConnection();
                stmt = CreateDBCommand(con, SQL_UPDATE_MCS_COMMENT_REL_COMMON);

                DbParameter[] parameters = CreateDBParameter(stmt, 8);
                int paramCtr = 0;

                PopulateDBParameter(parameters[paramCtr++], "APPLICATION_TYPE", mcsCommentRelCommonDto.getApplicationType());
                PopulateDBParameter(parameters[paramCtr++], "COMMENT_EXP_DT", mcsCommentRelCommonDto.getCommentExpDt());
                PopulateDBParameter(parameters[paramCtr++], "COMMENT_IDX_TYPE", mcsCommentRelCommonDto.getCommentIdxType());
                PopulateDBParameter(parameters[paramCtr++], "COMMENT_NBR", mcsCommentRelCommonDto.getCommentNbr());
                PopulateDBParameter(parameters[paramCtr++], "COMMENT_TYPE", mcsCommentRelCommonDto.getCommentType());
                PopulateDBParameter(parameters[paramCtr++], "LAST_UPD_TS", mcsCommentRelCommonDto.getLastUpdTs());
                PopulateDBParameter(parameters[paramCtr++], "LAST_UPD_USERID", mcsCommentRelCommonDto.getLastUpdUserid());
                // COMMENT_IDX is bound last here although it is third in the insert. Each value
                // reaches its placeholder through the name given here, not through its slot order.
                PopulateDBParameter(parameters[paramCtr++], "COMMENT_IDX", mcsCommentRelCommonDto.getCommentIdx());

                stmt.Parameters.AddRange(parameters);

                stmt.ExecuteNonQuery();
            } catch (DbException e) {
                logger.fatal("Exception in McsCommentRelCommonDaoSql.updateMcsCommentRelCommonDto()-Data["
                        + StringUtil.InvokeMethods(mcsCommentRelCommonDto) + "]" + e.Message, e);
                throw new DaoException("Exception in McsCommentRelCommonDaoSql.updateMcsCommentRelCommonDto():" + e.Message, e);
            } finally {
                if (stmt != null) stmt.Dispose();
                if (con != null) con.Close();
            }
            logger.debug("Exiting McsCommentRelCommonDaoSql.updateMcsCommentRelCommonDto()");
        }

        /// <summary>
        /// A null reader gives null. Otherwise each of the eight columns is read by name through
        /// the base class helpers, and the SELECT * query supplies every name they ask for.
        /// </summary>
        private CommentRelCommonDto rsToDto(DbDataReader dr) {
            CommentRelCommonDto mcsCommentRelCommonDto = null;

            if(dr!=null){
                mcsCommentRelCommonDto = new CommentRelCommonDto();
                mcsCommentRelCommonDto.setApplicationType( getStringValue(dr, "APPLICATION_TYPE"));
                mcsCommentRelCommonDto.setCommentExpDt( getDateTimeValue(dr, "COMMENT_EXP_DT"));
                mcsCommentRelCommonDto.setCommentIdx( getIntValue(dr, "COMMENT_IDX"));
                mcsCommentRelCommonDto.setCommentIdxType( getStringValue(dr, "COMMENT_IDX_TYPE"));
                mcsCommentRelCommonDto.setCommentNbr( getIntValue(dr, "COMMENT_NBR"));
                mcsCommentRelCommonDto.setCommentType( getStringValue(dr, "COMMENT_TYPE"));
                mcsCommentRelCommonDto.setLastUpdTs( getDateTimeValue(dr, "LAST_UPD_TS"));
                mcsCommentRelCommonDto.setLastUpdUserid( getStringValue(dr, "LAST_UPD_USERID"));
            }
            return mcsCommentRelCommonDto;
        }
        #endregion
    }
}
