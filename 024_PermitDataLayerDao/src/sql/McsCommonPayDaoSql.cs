/*
 * Reads and writes rows of the coo.MCS_COMMON_PAY table through helpers inherited from
 * BasicDaoSql. Each public method opens its own connection with getDatabaseConnection, builds a
 * command from one of the static SQL strings, fills a fixed-size parameter array by name and runs
 * it. Each method then disposes the command and closes the connection in a finally block. The two
 * read methods map the first returned row into a McsCommonPayDto via rsToDto, or return null when
 * no row matches. A DbException is logged as fatal and rethrown wrapped in a DaoException, and the
 * class keeps no state besides the static logger and SQL text.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace PermitDataLayer.Dao.sql
{
    public class McsCommonPayDaoSql : BasicDaoSql, McsCommonPayDao
    {

        /// <summary>
        /// One logger shared by every instance; all entry, exit and failure messages of this class
        /// go through it.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsCommonPayDaoSql));

        /// <summary>
        /// Each @ placeholder here must match a name passed to PopulateDBParameter in
        /// insertMcsCommonPayDto; adding a column means adding a placeholder, a populate call and
        /// raising the array size of 9.
        /// </summary>
        private static string SQL_INSERT_MCS_COMMON_PAY = @"Insert into coo.MCS_COMMON_PAY
            (CAN,
             CART_ID,
             ELEC_DEL_DETAIL,
             ELEC_DEL_TYPE,
             INVOICE_NBR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             REF_NBR,
             STATUS)
            values
            (@CAN,
             @CART_ID,
             @ELEC_DEL_DETAIL,
             @ELEC_DEL_TYPE,
             @INVOICE_NBR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @REF_NBR,
             @STATUS)";

        /// <summary>
        /// Filters on REF_NBR only, so several rows can match; getMcsCommonPayDto keeps just the
        /// first row the reader returns, and with no ORDER BY which row that is is not fixed.
        /// </summary>
        private static string SQL_GET_MCS_COMMON_PAY = @"Select * from coo.MCS_COMMON_PAY
            where REF_NBR = @REF_NBR";

        /// <summary>
        /// Keyed on INVOICE_NBR and rewrites every other column, REF_NBR included, so every row
        /// sharing that invoice number receives the same values; INVOICE_NBR itself is never
        /// changed by this statement.
        /// </summary>
        private static string SQL_UPDATE_MCS_COMMON_PAY = @"Update coo.MCS_COMMON_PAY
            set CAN = @CAN,
                CART_ID = @CART_ID,
                ELEC_DEL_DETAIL = @ELEC_DEL_DETAIL,
                ELEC_DEL_TYPE = @ELEC_DEL_TYPE,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                REF_NBR = @REF_NBR,
                STATUS = @STATUS
            where INVOICE_NBR = @INVOICE_NBR
";
        /// <summary>
        /// Removes every row with the given invoice number, not just one.
        /// </summary>
        private static string SQL_DELETE_MCS_COMMON_PAY = @"Delete from coo.MCS_COMMON_PAY
            where INVOICE_NBR = @INVOICE_NBR";


        /// <summary>
        /// Same single-row caveat as the REF_NBR select: only the first row read is turned into a
        /// DTO.
        /// </summary>
        private static string SQL_GET_MCS_COMMON_PAY_BY_INVOICE = @"Select * from coo.MCS_COMMON_PAY
            where INVOICE_NBR = @INVOICE_NBR";

        /// <summary>
        /// Despite the constant's name, the filter is REF_NBR; the session id passed in is bound to
        /// that column.
        /// </summary>
        private static string SQL_DELETE_MCS_COMMON_PAY_BY_SESSION_ID = @"Delete from coo.MCS_COMMON_PAY
            where REF_NBR = @REF_NBR";

        /// <summary>
        /// Writes one new row from the DTO; all nine columns come from its getters, including
        /// LAST_UPD_TS and LAST_UPD_USERID, which are not filled in here.
        /// </summary>
        public void insertMcsCommonPayDto(McsCommonPayDto mcsCommonPayDto)
        {
            logger.debug("Entering McsCommonPayDaoSql.insertMcsCommonPayDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_INSERT_MCS_COMMON_PAY);
                // The size 9 must equal the number of PopulateDBParameter calls below, since
                // parmIndex walks the array from 0 to 8.
                DbParameter[] parms = CreateDBParameter(cmd, 9);
                int parmIndex = 0;

                PopulateDBParameter(parms[parmIndex++], "CAN", mcsCommonPayDto.getCan());
                PopulateDBParameter(parms[parmIndex++], "CART_ID", mcsCommonPayDto.getCartId());
                PopulateDBParameter(parms[parmIndex++], "ELEC_DEL_DETAIL", mcsCommonPayDto.getElecDelDetail());
                PopulateDBParameter(parms[parmIndex++], "ELEC_DEL_TYPE", mcsCommonPayDto.getElecDelType());
                PopulateDBParameter(parms[parmIndex++], "INVOICE_NBR", mcsCommonPayDto.getInvoiceNbr());
                PopulateDBParameter(parms[parmIndex++], "LAST_UPD_TS", mcsCommonPayDto.getLastUpdTs());
                PopulateDBParameter(parms[parmIndex++], "LAST_UPD_USERID", mcsCommonPayDto.getLastUpdUserid());
                PopulateDBParameter(parms[parmIndex++], "REF_NBR", mcsCommonPayDto.getRefNbr());
                PopulateDBParameter(parms[parmIndex++], "STATUS", mcsCommonPayDto.getStatus());

                // Parameters are attached only after all nine are populated, then the statement
                // runs once; the affected row count is not used.
                cmd.Parameters.AddRange(parms);
                cmd.ExecuteNonQuery();
            }
            catch (DbException dsqle)
            {
                // Only DbException is wrapped; any other exception, such as one from a null DTO
                // getter call, leaves the method unwrapped and unlogged.
                logger.fatal("Exception in McsCommonPayDaoSql.insertMcsCommonPayDto():" + dsqle);
                throw new DaoException("Exception in McsCommonPayDaoSql.insertMcsCommonPayDto():" + dsqle.Message, dsqle);
            }
            finally
            {
                // conn or cmd stays null when getDatabaseConnection or CreateDBCommand threw, so
                // each is checked before cleanup; the command is released before its connection is
                // closed.
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            // Reached only on success, so a failed call logs the fatal line but no exit line.
            logger.debug("Exiting McsCommonPayDaoSql.insertMcsCommonPayDto()");
        }


        public McsCommonPayDto getMcsCommonPayDtobyInvoiceNbr(int invoiceNbr)
        {
            // The entry and exit messages carry the name getMcsCommonPayDto, the same text the
            // REF_NBR lookup logs.
            logger.debug("Entering McsCommonPayDaoSql.getMcsCommonPayDto()");
            McsCommonPayDto mcsCommonPayDto = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_MCS_COMMON_PAY_BY_INVOICE);
                DbParameter[] parms = CreateDBParameter(cmd, 1);
                int parmIndex = 0;
                PopulateDBParameter(parms[parmIndex++], "INVOICE_NBR", invoiceNbr);
                cmd.Parameters.AddRange(parms);
                dr = cmd.ExecuteReader();
                // Read() is called at most once, which is why extra matching rows are ignored.
                if (dr.Read())
                {
                    mcsCommonPayDto = rsToDto(dr);
                }
            }
            catch (DbException dsqle)
            {
                logger.fatal("Exception in McsCommonPayDaoSql.getMcsCommonPayDto():" + dsqle);
                throw new DaoException("Exception in McsCommonPayDaoSql.getMcsCommonPayDto():" + dsqle.Message, dsqle);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                // The reader stays null if ExecuteReader threw, and it is closed before the
                // connection it reads from.
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsCommonPayDaoSql.getMcsCommonPayDto()");
            return mcsCommonPayDto;
        }

        /// <summary>
        /// The int sessionId is bound to REF_NBR, while rsToDto reads that column back as a string.
        /// </summary>
        public McsCommonPayDto getMcsCommonPayDto(int sessionId)
        {
            logger.debug("Entering McsCommonPayDaoSql.getMcsCommonPayDto()");
            McsCommonPayDto mcsCommonPayDto = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_MCS_COMMON_PAY);
                DbParameter[] parms = CreateDBParameter(cmd, 1);
                int parmIndex = 0;
                PopulateDBParameter(parms[parmIndex++], "REF_NBR", sessionId);
                cmd.Parameters.AddRange(parms);
                dr = cmd.ExecuteReader();
                // A false Read() leaves mcsCommonPayDto at its initial null, which the caller
                // receives as the not-found result.
                if (dr.Read())
                {
                    mcsCommonPayDto = rsToDto(dr);
                }
            }
            catch (DbException dsqle)
            {
                logger.fatal("Exception in McsCommonPayDaoSql.getMcsCommonPayDto():" + dsqle);
                throw new DaoException("Exception in McsCommonPayDaoSql.getMcsCommonPayDto():" + dsqle.Message, dsqle);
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
            logger.debug("Exiting McsCommonPayDaoSql.getMcsCommonPayDto()");
            return mcsCommonPayDto;
        }

        /// <summary>
        /// Updates the rows whose INVOICE_NBR equals the DTO's invoice number; if none match the
        /// statement changes nothing and no error is raised.
        /// </summary>
        public void updateMcsCommonPayDto(McsCommonPayDto mcsCommonPayDto)
        {
            logger.debug("Entering McsCommonPayDaoSql.updateMcsCommonPayDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UPDATE_MCS_COMMON_PAY);
                // Nine parameters are the eight SET values plus the INVOICE_NBR key for the WHERE
                // clause, which is populated last.
                DbParameter[] parms = CreateDBParameter(cmd, 9);
                int parmIndex = 0;

                PopulateDBParameter(parms[parmIndex++], "CAN", mcsCommonPayDto.getCan());
                PopulateDBParameter(parms[parmIndex++], "CART_ID", mcsCommonPayDto.getCartId());
                PopulateDBParameter(parms[parmIndex++], "ELEC_DEL_DETAIL", mcsCommonPayDto.getElecDelDetail());
                PopulateDBParameter(parms[parmIndex++], "ELEC_DEL_TYPE", mcsCommonPayDto.getElecDelType());
                PopulateDBParameter(parms[parmIndex++], "LAST_UPD_TS", mcsCommonPayDto.getLastUpdTs());
                PopulateDBParameter(parms[parmIndex++], "LAST_UPD_USERID", mcsCommonPayDto.getLastUpdUserid());
                PopulateDBParameter(parms[parmIndex++], "REF_NBR", mcsCommonPayDto.getRefNbr());
                PopulateDBParameter(parms[parmIndex++], "STATUS", mcsCommonPayDto.getStatus());
                PopulateDBParameter(parms[parmIndex++], "INVOICE_NBR", mcsCommonPayDto.getInvoiceNbr());

                cmd.Parameters.AddRange(parms);
                cmd.ExecuteNonQuery();
            }
            catch (DbException dsqle)
            {
                logger.fatal("Exception in McsCommonPayDaoSql.updateMcsCommonPayDto():" + dsqle);
                throw new DaoException("Exception in McsCommonPayDaoSql.updateMcsCommonPayDto():" + dsqle.Message, dsqle);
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
            logger.debug("Exiting McsCommonPayDaoSql.updateMcsCommonPayDto()");
        }

        /// <summary>
        /// Deletes by invoice number; a number with no rows completes silently because the affected
        /// count is discarded.
        /// </summary>
        public void deleteMcsCommonPayDto(int invoiceNbr)
        {
            logger.debug("Entering McsCommonPayDaoSql.deleteMcsCommonPayDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_DELETE_MCS_COMMON_PAY);
                DbParameter[] parms = CreateDBParameter(cmd, 1);
                int parmIndex = 0;
                PopulateDBParameter(parms[parmIndex++], "INVOICE_NBR", invoiceNbr);
                cmd.Parameters.AddRange(parms);
                // ExecuteNonQuery's return value is dropped, so callers cannot tell whether zero,
                // one or many rows were removed.
                cmd.ExecuteNonQuery();
            }
            catch (DbException dsqle)
            {
                logger.fatal("Exception in McsCommonPayDaoSql.deleteMcsCommonPayDto():" + dsqle);
                throw new DaoException("Exception in McsCommonPayDaoSql.deleteMcsCommonPayDto():" + dsqle.Message, dsqle);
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
            logger.debug("Exiting McsCommonPayDaoSql.deleteMcsCommonPayDto()");
        }

        /// <summary>
        /// Deletes every row whose REF_NBR equals sessionId, mirroring the lookup done by
        /// getMcsCommonPayDto.
        /// </summary>
        public void deleteMcsCommonPayDtoBySessionId(int sessionId)
        {
            logger.debug("Entering McsCommonPayDaoSql.deleteMcsCommonPayDtoBySessionId()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_DELETE_MCS_COMMON_PAY_BY_SESSION_ID);
                DbParameter[] parms = CreateDBParameter(cmd, 1);
                int parmIndex = 0;
                // Bound under the name REF_NBR to match the placeholder in
                // SQL_DELETE_MCS_COMMON_PAY_BY_SESSION_ID.
                PopulateDBParameter(parms[parmIndex++], "REF_NBR", sessionId);
                cmd.Parameters.AddRange(parms);
                cmd.ExecuteNonQuery();
            }
            catch (DbException dsqle)
            {
                logger.fatal("Exception in McsCommonPayDaoSql.deleteMcsCommonPayDtoBySessionId():" + dsqle);
                throw new DaoException("Exception in McsCommonPayDaoSql.deleteMcsCommonPayDtoBySessionId():" + dsqle.Message, dsqle);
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
            logger.debug("Exiting McsCommonPayDaoSql.deleteMcsCommonPayDtoBySessionId()");
        }



        /// <summary>
        /// Maps the reader's current row, so the caller must already have had Read() return true;
        /// it returns null only for a null reader, which neither caller passes.
        /// </summary>
        private McsCommonPayDto rsToDto(DbDataReader dr)
        {

            McsCommonPayDto mcsCommonPayDto = null;
            if (dr != null)
            {
                mcsCommonPayDto = new McsCommonPayDto();
                // CAN, CART_ID and INVOICE_NBR are read as ints, LAST_UPD_TS as a DateTime and the
                // rest as strings; a column type change must be matched here and in the DTO
                // setters.
                mcsCommonPayDto.setCan(getIntValue(dr, "CAN"));
                mcsCommonPayDto.setCartId(getIntValue(dr, "CART_ID"));
                mcsCommonPayDto.setElecDelDetail(getStringValue(dr, "ELEC_DEL_DETAIL"));
                mcsCommonPayDto.setElecDelType(getStringValue(dr, "ELEC_DEL_TYPE"));
                mcsCommonPayDto.setInvoiceNbr(getIntValue(dr, "INVOICE_NBR"));
                mcsCommonPayDto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                mcsCommonPayDto.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                mcsCommonPayDto.setRefNbr(getStringValue(dr, "REF_NBR"));
                mcsCommonPayDto.setStatus(getStringValue(dr, "STATUS"));
            }

            return mcsCommonPayDto;
        }



    }
}
