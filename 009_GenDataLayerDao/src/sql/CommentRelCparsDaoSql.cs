/*
 * Maps CommentRelCparsDto objects to and from coo.MCS_COMMENT_REL_CPARS using the connection,
 * command, parameter and reader helpers inherited from BasicDaoSql. Each public method fills a
 * parameter array from the DTO or from a single comment number under the names used by its SQL
 * text, then runs the statement. On failure it logs the input at fatal level and throws a
 * DaoException with the original exception as its inner one, so a SQL timeout shows up through
 * DaoException.isTimedOut. The only state shared between calls is the static logger and the SQL
 * text, so the methods need no order of calls.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Dto;
using GenUtil.Util;

namespace GenDataLayer.Dao.Sql
{
    /// <summary>
    /// Data access for coo.MCS_COMMENT_REL_CPARS rows keyed by COMMENT_NBR (the permit side of a
    /// comment). Each call opens its own connection and closes it in finally; database errors are
    /// logged and wrapped in DaoException.
    /// </summary>
    public class CommentRelCparsDaoSql : BasicDaoSql, CommentRelCparsDao
    {
        /// <summary>
        /// One static logger is shared by every instance, so entries from all instances carry the
        /// same source type.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(CommentRelCparsDaoSql));

        /// <summary>
        /// Each @ placeholder needs a parameter populated under the same column name in
        /// insertMcsCommentRelCparsDto; the \r\n breaks and padding only format the text.
        /// </summary>
        private static string SQL_INSERT_MCS_COMMENT_REL_CPARS = "INSERT INTO coo.MCS_COMMENT_REL_CPARS\r\n" +
            "            (ACCOUNT_NBR,\r\n" +
            "             APPLICATION_TYPE,\r\n" +
            "             COMMENT_EXP_DT,\r\n" +
            "             COMMENT_NBR,\r\n" +
            "             COMMENT_TYPE,\r\n" +
            "             LAST_UPD_TS,\r\n" +
            "             LAST_UPD_USERID,\r\n" +
            "             PERMIT_CCYY,\r\n" +
            "             PERMIT_CD,\r\n" +
            "             PERMIT_NBR,\r\n" +
            "             SEQ_NBR,\r\n" +
            "             SUP_NBR,\r\n" +
            "             VEH_ID,\r\n" +
            "             OFFICE_ID,\r\n" +
            "             PERMIT_MM)\r\n" +
            "            values\r\n" +
            "            (@ACCOUNT_NBR,@APPLICATION_TYPE,@COMMENT_EXP_DT,@COMMENT_NBR,@COMMENT_TYPE,@LAST_UPD_TS,@LAST_UPD_USERID,@PERMIT_CCYY,@PERMIT_CD,@PERMIT_NBR,@SEQ_NBR,@SUP_NBR,@VEH_ID,@OFFICE_ID,@PERMIT_MM)";

        /// <summary>
        /// rsToDto picks out only the columns it needs, and OFFICE_ID is not among them, so a
        /// fetched DTO never carries the office even though insert writes it.
        /// </summary>
        private static string SQL_GET_MCS_COMMENT_REL_CPARS = "SELECT * FROM coo.MCS_COMMENT_REL_CPARS\r\n" +
            "            where COMMENT_NBR =@COMMENT_NBR";

        /// <summary>
        /// COMMENT_NBR is used only in the WHERE clause, so this statement can never renumber a
        /// row; changing the number takes a delete followed by an insert.
        /// </summary>
        private static string SQL_UPDATE_MCS_COMMENT_REL_CPARS = "UPDATE coo.MCS_COMMENT_REL_CPARS\r\n" +
            "            set ACCOUNT_NBR =@ACCOUNT_NBR,\r\n" +
            "                APPLICATION_TYPE =@APPLICATION_TYPE,\r\n" +
            "                COMMENT_EXP_DT =@COMMENT_EXP_DT,\r\n" +
            "                COMMENT_TYPE =@COMMENT_TYPE,\r\n" +
            "                LAST_UPD_TS =@LAST_UPD_TS,\r\n" +
            "                LAST_UPD_USERID =@LAST_UPD_USERID,\r\n" +
            "                PERMIT_CCYY =@PERMIT_CCYY,\r\n" +
            "                PERMIT_CD =@PERMIT_CD,\r\n" +
            "                PERMIT_NBR =@PERMIT_NBR,\r\n" +
            "                SEQ_NBR =@SEQ_NBR,\r\n" +
            "                SUP_NBR =@SUP_NBR,\r\n" +
            "                VEH_ID =@VEH_ID,\r\n" +
            "                PERMIT_MM =@PERMIT_MM\r\n" +
            "                where COMMENT_NBR =@COMMENT_NBR\r\n";

        /// <summary>
        /// Every row with the given COMMENT_NBR is removed, whether that matches one row, several
        /// or none.
        /// </summary>
        private static string SQL_DELETE_MCS_COMMENT_REL_CPARS = "Delete from coo.MCS_COMMENT_REL_CPARS\r\n" +
            "            where COMMENT_NBR =@COMMENT_NBR";

        /// <summary>
        /// Nothing to set up, because each method asks getDatabaseConnection for its own
        /// connection.
        /// </summary>
        public CommentRelCparsDaoSql()
        {
        }

        // Business methods
        public void insertMcsCommentRelCparsDto(CommentRelCparsDto mcsCommentRelCparsDto)
        {
            logger.debug("Entering McsCommentRelCparsDaoSql.insertMcsCommentRelCparsDto()");
            DbConnection dbConn = null;
            DbCommand dbCmd = null;

            try
            {
                // The connection is taken per call and closed in finally, so no connection is held
                // between calls.
                dbConn = this.getDatabaseConnection();
                dbCmd = this.CreateDBCommand(dbConn, SQL_INSERT_MCS_COMMENT_REL_CPARS);
                // Fifteen slots, one per column in the INSERT list; the count and the fill calls
                // below must stay in step with that statement.
                DbParameter[] dataParams = this.CreateDBParameter(dbCmd, 15);
                // counter only walks the array slots; the binding between a value and its
                // placeholder comes from the name passed to each fill call, not from its position.
                int counter = 0;
                this.PopulateDBParameter(dataParams[counter++], "ACCOUNT_NBR", mcsCommentRelCparsDto.getAccountNbr());
                this.PopulateDBParameter(dataParams[counter++], "APPLICATION_TYPE", mcsCommentRelCparsDto.getApplicationType());
                this.PopulateDBParameter(dataParams[counter++], "COMMENT_EXP_DT", mcsCommentRelCparsDto.getCommentExpDt());
                this.PopulateDBParameter(dataParams[counter++], "COMMENT_NBR", mcsCommentRelCparsDto.getCommentNbr());
                this.PopulateDBParameter(dataParams[counter++], "COMMENT_TYPE", mcsCommentRelCparsDto.getCommentType());
                this.PopulateDBParameter(dataParams[counter++], "LAST_UPD_TS", mcsCommentRelCparsDto.getLastUpdTs());
                this.PopulateDBParameter(dataParams[counter++], "LAST_UPD_USERID", mcsCommentRelCparsDto.getLastUpdUserid());
                this.PopulateDBParameter(dataParams[counter++], "PERMIT_CCYY", mcsCommentRelCparsDto.getPermitCcyy());
                this.PopulateDBParameter(dataParams[counter++], "PERMIT_CD", mcsCommentRelCparsDto.getPermitCd());
                this.PopulateDBParameter(dataParams[counter++], "PERMIT_NBR", mcsCommentRelCparsDto.getPermitNbr());
                this.PopulateDBParameter(dataParams[counter++], "SEQ_NBR", mcsCommentRelCparsDto.getSeqNbr());
                this.PopulateDBParameter(dataParams[counter++], "SUP_NBR", mcsCommentRelCparsDto.getSupNbr());
                this.PopulateDBParameter(dataParams[counter++], "VEH_ID", mcsCommentRelCparsDto.getVehId());
                this.PopulateDBParameter(dataParams[counter++], "OFFICE_ID", mcsCommentRelCparsDto.OfficeId);
                this.PopulateDBParameter(dataParams[counter++], "PERMIT_MM", mcsCommentRelCparsDto.PermitMm);
                this.AddRange(dbCmd, dataParams);
                // Any database error here, such as a constraint violation, goes to the catch
                // below, and the row is not written.
                dbCmd.ExecuteNonQuery();
            }
            catch (System.Exception e)
            {
                // The catch takes every exception type, including failures while reading the DTO
                // to build parameters, so callers see only DaoException from this method.
                logger.fatal("Exception in McsCommentRelCparsDaoSql.insertMcsCommentRelCparsDto()-Data[" + StringUtil.InvokeMethods(mcsCommentRelCparsDto) + "]" + e.Message, e);
                // Passing e as the inner exception lets the DaoException constructor set its
                // timeout flag when e is a SqlException with number -2.
                throw new DaoException("Exception in McsCommentRelCparsDaoSql.insertMcsCommentRelCparsDto():" + e.Message, e);
            }
            finally
            {
                // Both null checks are needed because the failure may come before the command or
                // connection was assigned, for example when getDatabaseConnection itself throws.
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }

            // The exit entry is written only on success, since the catch always rethrows.
            logger.debug("Exiting McsCommentRelCparsDaoSql.insertMcsCommentRelCparsDto()");
        }


        /// <summary>
        /// Looks up a single comment by number and returns null when none exists. If more than one
        /// row matched, only the first read is kept.
        /// </summary>
        public CommentRelCparsDto getMcsCommentRelCparsDto(int commentNbr)
        {
            logger.debug("Entering McsCommentRelCparsDaoSql.getMcsCommentRelCparsDto()");

            // paraList exists only to render the input into the failure log entry.
            Dictionary<string, object> paraList = new Dictionary<string, object>();
            // The int is boxed into the dictionary so GiveStringOfParas can print it in the
            // failure entry.
            paraList.Add("commentNbr", commentNbr);

            // Stays null when no row matches, and that null is what the method returns.
            CommentRelCparsDto mcsCommentRelCparsDto = null;
            DbConnection dbConn = null;
            DbCommand dbCmd = null;
            DbDataReader rs = null;

            try
            {
                dbConn = this.getDatabaseConnection();
                dbCmd = this.CreateDBCommand(dbConn, SQL_GET_MCS_COMMENT_REL_CPARS);
                DbParameter[] dataParams = this.CreateDBParameter(dbCmd, 1);
                int counter = 0;
                this.PopulateDBParameter(dataParams[counter++], "COMMENT_NBR", commentNbr);
                this.AddRange(dbCmd, dataParams);
                // The reader stays open on dbConn until the finally block, so the row must be
                // copied into the DTO before then.
                rs = dbCmd.ExecuteReader();
                if (rs.Read())
                {
                    // rsToDto copies the current row into a new DTO; a second matching row is
                    // never read.
                    mcsCommentRelCparsDto = this.rsToDto(rs);
                }

            }

            catch (System.Exception e)
            {
                logger.fatal("Exception in McsCommentRelCparsDaoSql.getMcsCommentRelCparsDto()-Data[" + StringUtil.GiveStringOfParas(paraList) + "]" + e.Message, e);
                throw new DaoException("Exception in McsCommentRelCparsDaoSql.getMcsCommentRelCparsDto():" + e.Message, e);
            }
            finally
            {
                // The command is disposed before the reader is closed, and the connection is
                // closed last so the reader never outlives its connection.
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (rs != null)
                    rs.Close();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Exiting McsCommentRelCparsDaoSql.getMcsCommentRelCparsDto()");

            // Callers must check for null before using the result, since a missing comment number
            // is not an error.
            return mcsCommentRelCparsDto;
        }

        /// <summary>
        /// Overwrites every listed column of the row whose COMMENT_NBR matches the DTO, so fields
        /// left unset on the DTO replace the stored values. No row changing is not reported.
        /// </summary>
        public void updateMcsCommentRelCparsDto(CommentRelCparsDto mcsCommentRelCparsDto)
        {
            logger.debug("Entering McsCommentRelCparsDaoSql.updateMcsCommentRelCparsDto()");

            DbConnection dbConn = null;
            DbCommand dbCmd = null;

            try
            {
                dbConn = this.getDatabaseConnection();
                // The same name-based binding applies as in insert: every @ placeholder in the
                // UPDATE needs one filled parameter.
                dbCmd = this.CreateDBCommand(dbConn, SQL_UPDATE_MCS_COMMENT_REL_CPARS);
                // Fourteen parameters: every column in the UPDATE's SET list except OFFICE_ID,
                // plus COMMENT_NBR for the WHERE clause. OFFICE_ID is therefore never changed by
                // an update.
                DbParameter[] dataParams = this.CreateDBParameter(dbCmd, 14);
                int counter = 0;
                this.PopulateDBParameter(dataParams[counter++], "ACCOUNT_NBR", mcsCommentRelCparsDto.getAccountNbr());
                this.PopulateDBParameter(dataParams[counter++], "APPLICATION_TYPE", mcsCommentRelCparsDto.getApplicationType());
                this.PopulateDBParameter(dataParams[counter++], "COMMENT_EXP_DT", mcsCommentRelCparsDto.getCommentExpDt());
                this.PopulateDBParameter(dataParams[counter++], "COMMENT_TYPE", mcsCommentRelCparsDto.getCommentType());
                this.PopulateDBParameter(dataParams[counter++], "LAST_UPD_TS", mcsCommentRelCparsDto.getLastUpdTs());
                this.PopulateDBParameter(dataParams[counter++], "LAST_UPD_USERID", mcsCommentRelCparsDto.getLastUpdUserid());
                this.PopulateDBParameter(dataParams[counter++], "PERMIT_CCYY", mcsCommentRelCparsDto.getPermitCcyy());
                this.PopulateDBParameter(dataParams[counter++], "PERMIT_CD", mcsCommentRelCparsDto.getPermitCd());
                this.PopulateDBParameter(dataParams[counter++], "PERMIT_NBR", mcsCommentRelCparsDto.getPermitNbr());
                this.PopulateDBParameter(dataParams[counter++], "SEQ_NBR", mcsCommentRelCparsDto.getSeqNbr());
                this.PopulateDBParameter(dataParams[counter++], "SUP_NBR", mcsCommentRelCparsDto.getSupNbr());
                this.PopulateDBParameter(dataParams[counter++], "VEH_ID", mcsCommentRelCparsDto.getVehId());
                // This value selects the row through the WHERE clause rather than setting a
                // column, so a DTO whose number matches nothing updates no row.
                this.PopulateDBParameter(dataParams[counter++], "COMMENT_NBR", mcsCommentRelCparsDto.getCommentNbr());
                this.PopulateDBParameter(dataParams[counter++], "PERMIT_MM", mcsCommentRelCparsDto.PermitMm);
                this.AddRange(dbCmd, dataParams);
                dbCmd.ExecuteNonQuery();
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in McsCommentRelCparsDaoSql.updateMcsCommentRelCparsDto()-Data[" + StringUtil.InvokeMethods(mcsCommentRelCparsDto) + "]" + e.Message, e);
                throw new DaoException("Exception in McsCommentRelCparsDaoSql.updateMcsCommentRelCparsDto():" + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }


            logger.debug("Exiting McsCommentRelCparsDaoSql.updateMcsCommentRelCparsDto()");
        }


        /// <summary>
        /// Removes the row for commentNbr; a number with no row is not treated as an error.
        /// </summary>
        public void deleteMcsCommentRelCparsDto(int commentNbr)
        {
            logger.debug("Entering McsCommentRelCparsDaoSql.deleteMcsCommentRelCparsDto()");

            // As in the lookup, paraList only renders the input into the failure log entry.
            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("commentNbr", commentNbr);
            DbConnection dbConn = null;
            DbCommand dbCmd = null;

            try
            {
                dbConn = this.getDatabaseConnection();
                dbCmd = this.CreateDBCommand(dbConn, SQL_DELETE_MCS_COMMENT_REL_CPARS);
                DbParameter[] dataParams = this.CreateDBParameter(dbCmd, 1);
                int counter = 0;
                this.PopulateDBParameter(dataParams[counter++], "COMMENT_NBR", commentNbr);
                this.AddRange(dbCmd, dataParams);
                // No row affected is not checked, so deleting an unknown number completes without
                // error.
                dbCmd.ExecuteNonQuery();
            }
            catch (System.Exception e)
            {
                // Unlike the other methods, only the message is logged here, without the exception
                // object; the full exception travels as the inner of the DaoException.
                logger.fatal("Exception in McsCommentRelCparsDaoSql.deleteMcsCommentRelCparsDto()-Data[" + StringUtil.GiveStringOfParas(paraList) + "]:" + e.Message);
                throw new DaoException("Exception in McsCommentRelCparsDaoSql.deleteMcsCommentRelCparsDto():" + e.Message, e);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }


            logger.debug("Exiting McsCommentRelCparsDaoSql.deleteMcsCommentRelCparsDto()");
        }

        // Helper functions

        private CommentRelCparsDto rsToDto(DbDataReader dr)
        {

            // A null reader gives a null DTO instead of an exception.
            CommentRelCparsDto mcsCommentRelCparsDto = null;

            if (dr != null)
            {
                mcsCommentRelCparsDto = new CommentRelCparsDto();
                // Each column is read by name through the base-class getters, so the column order
                // of SELECT * does not matter.
                mcsCommentRelCparsDto.setAccountNbr(this.getIntValue(dr, "ACCOUNT_NBR"));
                mcsCommentRelCparsDto.setApplicationType(this.getStringValue(dr, "APPLICATION_TYPE"));
                mcsCommentRelCparsDto.setCommentExpDt(this.getDateTimeValue(dr, "COMMENT_EXP_DT"));
                mcsCommentRelCparsDto.setCommentNbr(this.getIntValue(dr, "COMMENT_NBR"));
                mcsCommentRelCparsDto.setCommentType(this.getStringValue(dr, "COMMENT_TYPE"));
                mcsCommentRelCparsDto.setLastUpdTs(this.getDateTimeValue(dr, "LAST_UPD_TS"));
                mcsCommentRelCparsDto.setLastUpdUserid(this.getStringValue(dr, "LAST_UPD_USERID"));
                mcsCommentRelCparsDto.setPermitCcyy(this.getIntValue(dr, "PERMIT_CCYY"));
                mcsCommentRelCparsDto.setPermitCd(this.getStringValue(dr, "PERMIT_CD"));
                mcsCommentRelCparsDto.setPermitNbr(this.getStringValue(dr, "PERMIT_NBR"));
                mcsCommentRelCparsDto.setSeqNbr(this.getIntValue(dr, "SEQ_NBR"));
                mcsCommentRelCparsDto.setSupNbr(this.getIntValue(dr, "SUP_NBR"));
                mcsCommentRelCparsDto.setVehId(this.getIntValue(dr, "VEH_ID"));
                // PERMIT_MM is read as a short and set through its property, while OFFICE_ID is
                // not read at all, so OfficeId keeps whatever value a new CommentRelCparsDto
                // starts with.
                mcsCommentRelCparsDto.PermitMm = this.getShortValue(dr, "PERMIT_MM");
            }

            // Returns a new DTO on each call, so callers can change it without affecting the
            // database until they pass it to update.
            return mcsCommentRelCparsDto;
        }
    }
}
