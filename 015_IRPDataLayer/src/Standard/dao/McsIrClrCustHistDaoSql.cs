/*
 * Reads and writes rows of the MCS_IR_CLR_CUST_HIST table in the transaction schema, mapping each
 * row to and from McsIrClrCustHistDto. Rows are addressed by the pair CRS_ACCOUNT_NBR and UID1.
 * getMaxUID reports the highest UID1 stored for an account, and the verify-exception lookup
 * returns the row with the highest UID1 among those last updated at or before a given timestamp.
 * Every public method gets a connection from the injected IDao, builds a command from a static SQL
 * string, fills named parameters and executes, then releases the command, any reader and the
 * connection in a finally block. Database errors are logged with the input data and rethrown as
 * DaoException, except in getMaxUID, which rethrows any exception as a plain Exception, and both
 * readers share rsToDto to build the DTO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Implements McsIrClrCustHistDao on top of BasicDao; all per-call state lives in locals, and
    /// the only instance state used is what the constructor assigns.
    /// </summary>
    public class McsIrClrCustHistDaoSql : BasicDao, McsIrClrCustHistDao
    {

        /// <summary>
        /// Lists 27 columns and 27 placeholders with matching names in the same order;
        /// insertMcsIrClrCustHistDto fills exactly 27 parameters, so adding a column means changing
        /// this string, the parameter count and the population list together.
        /// </summary>
        private static String SQL_INSERT_MCS_IR_CLR_CUST_HIST = @"INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_CLR_CUST_HIST
            (CH_ACCOUNT_NBR,
             COMMENT_REF_ID,
             CREATE_TS,
             CREATE_USERID,
             CRS_ACCOUNT_NBR,
             DBA_NAME,
             BASE_JUR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LEGAL_NAME,
             MA_ADDR_LINE1,
             MA_ADDR_LINE2,
             MA_CITY,
             MA_JUR,
             MA_ZIP,
             OFFICE_ID,
             PH_ADDR_LINE1,
             PH_ADDR_LINE2,
             PH_CITY,
             PH_COUNTY,
             PH_JUR,
             PH_ZIP,
             RECORD_STATUS,
             TIN,
             UID1,
             USDOT,
             WORKSTATION_ID)
            values
            (@CH_ACCOUNT_NBR,
             @COMMENT_REF_ID,
             @CREATE_TS,
             @CREATE_USERID,
             @CRS_ACCOUNT_NBR,
             @DBA_NAME,
             @BASE_JUR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @LEGAL_NAME,
             @MA_ADDR_LINE1,
             @MA_ADDR_LINE2,
             @MA_CITY,
             @MA_JUR,
             @MA_ZIP,
             @OFFICE_ID,
             @PH_ADDR_LINE1,
             @PH_ADDR_LINE2,
             @PH_CITY,
             @PH_COUNTY,
             @PH_JUR,
             @PH_ZIP,
             @RECORD_STATUS,
             @TIN,
             @UID1,
             @USDOT,
             @WORKSTATION_ID)";

        /// <summary>
        /// Matches on the pair CRS_ACCOUNT_NBR plus UID1; SELECT * returns every column, which
        /// rsToDto then reads by name.
        /// </summary>
        private static String SQL_GET_MCS_IR_CLR_CUST_HIST = @"SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_CLR_CUST_HIST
            where CRS_ACCOUNT_NBR = @CRS_ACCOUNT_NBR
              and UID1 = @UID1";

        /// <summary>
        /// The SET list includes CRS_ACCOUNT_NBR and UID1 using the same parameters as the WHERE
        /// clause, so those two columns are rewritten with the values they already hold and the row
        /// keeps its key; every other column, including CREATE_TS and CREATE_USERID, is overwritten
        /// from the DTO.
        /// </summary>
        private static String SQL_UPDATE_MCS_IR_CLR_CUST_HIST = @"UPDATE " + SCHEMA_TRANS + @".MCS_IR_CLR_CUST_HIST
            set CH_ACCOUNT_NBR = @CH_ACCOUNT_NBR,
                COMMENT_REF_ID = @COMMENT_REF_ID,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                CRS_ACCOUNT_NBR = @CRS_ACCOUNT_NBR,
                DBA_NAME = @DBA_NAME,
                BASE_JUR = @BASE_JUR,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                LEGAL_NAME = @LEGAL_NAME,
                MA_ADDR_LINE1 = @MA_ADDR_LINE1,
                MA_ADDR_LINE2 = @MA_ADDR_LINE2,
                MA_CITY = @MA_CITY,
                MA_JUR = @MA_JUR,
                MA_ZIP = @MA_ZIP,
                OFFICE_ID = @OFFICE_ID,
                PH_ADDR_LINE1 = @PH_ADDR_LINE1,
                PH_ADDR_LINE2 = @PH_ADDR_LINE2,
                PH_CITY = @PH_CITY,
                PH_COUNTY = @PH_COUNTY,
                PH_JUR = @PH_JUR,
                PH_ZIP = @PH_ZIP,
                RECORD_STATUS = @RECORD_STATUS,
                TIN = @TIN,
                UID1 = @UID1,
                USDOT = @USDOT,
                WORKSTATION_ID = @WORKSTATION_ID
            where CRS_ACCOUNT_NBR = @CRS_ACCOUNT_NBR
              and UID1 = @UID1
";

        /// <summary>
        /// Removes the row matched by CRS_ACCOUNT_NBR and UID1; with an unmatched pair the
        /// statement affects no rows and raises no error.
        /// </summary>
        private static String SQL_DELETE_MCS_IR_CLR_CUST_HIST = @"DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_CLR_CUST_HIST
            where CRS_ACCOUNT_NBR = @CRS_ACCOUNT_NBR
              and UID1 = @UID1";

        /// <summary>
        /// MAX over no rows yields a single row holding NULL, which getMaxUID turns into 0; the
        /// alias maxid is the column name that method reads.
        /// </summary>
        private static String GET_MAX_UID_FROM_MCS_IR_CLR_CUST_HIST = @"SELECT Max(UID1) maxid
              FROM   " + SCHEMA_TRANS + @".MCS_IR_CLR_CUST_HIST
              WHERE  CRS_ACCOUNT_NBR = @CRS_ACCOUNT_NBR
              ";

        private static String SQL_GET_MCS_IR_CLR_CUST_HIST_FOR_V_EXP =
            "SELECT CH.* " +
            "                                                                    FROM   " + SCHEMA_TRANS + @".MCS_IR_CLR_CUST_HIST CH " +
            "                                                                    WHERE  CH.CRS_ACCOUNT_NBR = @CRS_ACCOUNT_NBR " +
            "                                                                           AND CH.UID1 = (SELECT Max(UID1) " +
            "                                                                                          FROM   " + SCHEMA_TRANS + @".MCS_IR_CLR_CUST_HIST CH1 " +
            "                                                                                          WHERE  CH1.CRS_ACCOUNT_NBR = CH.CRS_ACCOUNT_NBR " +
            "                                                                                                 AND CH1.LAST_UPD_TS <= @LAST_UPD_TS)";

        /// <summary>
        /// Takes the IDao that supplies connections, commands, parameter helpers and typed column
        /// readers for every method below.
        /// </summary>
        public McsIrClrCustHistDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrClrCustHistDaoSql));
            // Marks the instance ready once the IDao and logger are in place.
            _isInitialized = true;
        }

        /// <summary>
        /// Inserts one row built from every DTO property; a null DTO fails at the first property
        /// read with a NullReferenceException, which is not a DbException and so passes through
        /// unwrapped and unlogged.
        /// </summary>
        public void insertMcsIrClrCustHistDto(McsIrClrCustHistDto mcsIrClrCustHistDto)
        {
            logger.debug("Entering McsIrClrCustHistDaoSql.insertMcsIrClrCustHistDto()");

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                // Obtains the connection from the IDao; this method closes it in finally rather
                // than leaving that to the caller.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_IR_CLR_CUST_HIST);
                // Allocates exactly 27 parameters; the index i walks them in the column order of
                // the INSERT and ends at 27, so a missing Populate call leaves a parameter
                // unfilled and an extra one runs past the array.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 27);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CH_ACCOUNT_NBR", mcsIrClrCustHistDto.ChAccountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "COMMENT_REF_ID", mcsIrClrCustHistDto.CommentRefId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CREATE_TS", mcsIrClrCustHistDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CREATE_USERID", mcsIrClrCustHistDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CRS_ACCOUNT_NBR", mcsIrClrCustHistDto.CrsAccountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "DBA_NAME", mcsIrClrCustHistDto.DbaName);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "BASE_JUR", mcsIrClrCustHistDto.BaseJur);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_TS", mcsIrClrCustHistDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_USERID", mcsIrClrCustHistDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LEGAL_NAME", mcsIrClrCustHistDto.LegalName);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "MA_ADDR_LINE1", mcsIrClrCustHistDto.MaAddrLine1);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "MA_ADDR_LINE2", mcsIrClrCustHistDto.MaAddrLine2);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "MA_CITY", mcsIrClrCustHistDto.MaCity);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "MA_JUR", mcsIrClrCustHistDto.MaJur);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "MA_ZIP", mcsIrClrCustHistDto.MaZip);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "OFFICE_ID", mcsIrClrCustHistDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PH_ADDR_LINE1", mcsIrClrCustHistDto.PhAddrLine1);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PH_ADDR_LINE2", mcsIrClrCustHistDto.PhAddrLine2);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PH_CITY", mcsIrClrCustHistDto.PhCity);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PH_COUNTY", mcsIrClrCustHistDto.PhCounty);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PH_JUR", mcsIrClrCustHistDto.PhJur);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PH_ZIP", mcsIrClrCustHistDto.PhZip);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "RECORD_STATUS", mcsIrClrCustHistDto.RecordStatus);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "TIN", mcsIrClrCustHistDto.Tin);
                // UID1 is inserted exactly as the DTO holds it; nothing here picks the next value,
                // and getMaxUID reports the highest one already stored for an account.
                _daoImpl.PopulateIDbDataParameter(paras[i++], "UID1", mcsIrClrCustHistDto.Uid1);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "USDOT", mcsIrClrCustHistDto.Usdot);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "WORKSTATION_ID", mcsIrClrCustHistDto.WorkstationId);

                // Attaches the filled parameters to the command; nothing runs against the database
                // until ExecuteNonQuery.
                _daoImpl.AddRange(cmd, paras);

                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Logs the DTO's values via AppUtil.InvokeMethods alongside the driver message, so
                // the failing row can be seen in the log.
                logger.fatal("Exception in McsIrClrCustHistDaoSql.insertMcsIrClrCustHistDto()-Data["
                    + AppUtil.InvokeMethods(mcsIrClrCustHistDto) + "]:" + e.Message);
                // Wraps only DbException, keeping the original as the inner exception.
                throw new DaoException("Exception in McsIrClrCustHistDaoSql.insertMcsIrClrCustHistDto():" + e.Message, e);
            }
            finally
            {
                // Runs whether the insert succeeded or threw, so the connection is closed on every
                // path; the null checks cover a failure before the command or connection was
                // obtained.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrClrCustHistDaoSql.insertMcsIrClrCustHistDto()");
        }

        /// <summary>
        /// Fetches one row by key; the first argument is bound to the CRS_ACCOUNT_NBR parameter and
        /// the second to UID1, and null is returned when no row matches.
        /// </summary>
        public McsIrClrCustHistDto getMcsIrClrCustHistDto(int chAccountNbr, int uid1)
        {
            logger.debug("Entering McsIrClrCustHistDaoSql.getMcsIrClrCustHistDto()");

            Dictionary<string, Object> queryParasDict = new Dictionary<string, Object>();

            McsIrClrCustHistDto mcsIrClrCustHistDto = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_CLR_CUST_HIST);
                // Two parameters, one for each placeholder in the WHERE clause.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CRS_ACCOUNT_NBR", chAccountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "UID1", uid1);
                _daoImpl.AddRange(cmd, paras);

                dr = cmd.ExecuteReader();

                // Only the first row is read; any further rows are ignored, and with no row the
                // result stays null.
                if (dr.Read())
                {
                    mcsIrClrCustHistDto = rsToDto(dr);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrClrCustHistDaoSql.getMcsIrClrCustHistDto()-Data["
                    + SerializationUtil.GiveStringOfParas(queryParasDict)
                    + "]:" + e.Message);
                throw new DaoException("Exception in McsIrClrCustHistDaoSql.getMcsIrClrCustHistDto():" + e.Message, e);
            }
            finally
            {
                // Closes the command, reader and connection on every path, including after a
                // DbException.
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrClrCustHistDaoSql.getMcsIrClrCustHistDto()");
            return mcsIrClrCustHistDto;
        }

        /// <summary>
        /// Overwrites every column of the row matching the DTO's CrsAccountNbr and Uid1 with the
        /// DTO's values; if no row matches, nothing changes and no error is raised.
        /// </summary>
        public void updateMcsIrClrCustHistDto(McsIrClrCustHistDto mcsIrClrCustHistDto)
        {
            logger.debug("Entering McsIrClrCustHistDaoSql.updateMcsIrClrCustHistDto()");

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IR_CLR_CUST_HIST);
                // Fills 27 parameters, one per distinct placeholder in the UPDATE; the fill order
                // differs from the INSERT, with CH_ACCOUNT_NBR and UID1 last, and each parameter
                // carries its own name.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 27);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paras[i++], "COMMENT_REF_ID", mcsIrClrCustHistDto.CommentRefId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CREATE_TS", mcsIrClrCustHistDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CREATE_USERID", mcsIrClrCustHistDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CRS_ACCOUNT_NBR", mcsIrClrCustHistDto.CrsAccountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "DBA_NAME", mcsIrClrCustHistDto.DbaName);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "BASE_JUR", mcsIrClrCustHistDto.BaseJur);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_TS", mcsIrClrCustHistDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_USERID", mcsIrClrCustHistDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LEGAL_NAME", mcsIrClrCustHistDto.LegalName);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "MA_ADDR_LINE1", mcsIrClrCustHistDto.MaAddrLine1);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "MA_ADDR_LINE2", mcsIrClrCustHistDto.MaAddrLine2);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "MA_CITY", mcsIrClrCustHistDto.MaCity);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "MA_JUR", mcsIrClrCustHistDto.MaJur);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "MA_ZIP", mcsIrClrCustHistDto.MaZip);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "OFFICE_ID", mcsIrClrCustHistDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PH_ADDR_LINE1", mcsIrClrCustHistDto.PhAddrLine1);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PH_ADDR_LINE2", mcsIrClrCustHistDto.PhAddrLine2);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PH_CITY", mcsIrClrCustHistDto.PhCity);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PH_COUNTY", mcsIrClrCustHistDto.PhCounty);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PH_JUR", mcsIrClrCustHistDto.PhJur);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PH_ZIP", mcsIrClrCustHistDto.PhZip);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "RECORD_STATUS", mcsIrClrCustHistDto.RecordStatus);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "TIN", mcsIrClrCustHistDto.Tin);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "USDOT", mcsIrClrCustHistDto.Usdot);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "WORKSTATION_ID", mcsIrClrCustHistDto.WorkstationId);
                // CH_ACCOUNT_NBR is written to its column but, unlike CRS_ACCOUNT_NBR, takes no
                // part in locating the row.
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CH_ACCOUNT_NBR", mcsIrClrCustHistDto.ChAccountNbr);
                // UID1 serves both the SET list and the WHERE clause, so one value both locates
                // the row and rewrites that column unchanged.
                _daoImpl.PopulateIDbDataParameter(paras[i++], "UID1", mcsIrClrCustHistDto.Uid1);
                _daoImpl.AddRange(cmd, paras);

                // The affected-row count from ExecuteNonQuery is discarded, so callers cannot tell
                // a matched update from a miss.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrClrCustHistDaoSql.updateMcsIrClrCustHistDto()-Data["
                    + AppUtil.InvokeMethods(mcsIrClrCustHistDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrClrCustHistDaoSql.updateMcsIrClrCustHistDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrClrCustHistDaoSql.updateMcsIrClrCustHistDto()");
        }

        /// <summary>
        /// Deletes the row for the pair; chAccountNbr is bound to CRS_ACCOUNT_NBR, as in the
        /// getter.
        /// </summary>
        public void deleteMcsIrClrCustHistDto(int chAccountNbr, int uid1)
        {
            logger.debug("Entering McsIrClrCustHistDaoSql.deleteMcsIrClrCustHistDto()");

            Dictionary<string, Object> queryParasDict = new Dictionary<string, Object>();

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IR_CLR_CUST_HIST);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CRS_ACCOUNT_NBR", chAccountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "UID1", uid1);
                _daoImpl.AddRange(cmd, paras);

                // The affected-row count is not returned, so deleting a missing row looks the same
                // to the caller as deleting an existing one.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrClrCustHistDaoSql.deleteMcsIrClrCustHistDto()-Data["
                    + SerializationUtil.GiveStringOfParas(queryParasDict)
                    + "]:" + e.Message);
                throw new DaoException("Exception in McsIrClrCustHistDaoSql.deleteMcsIrClrCustHistDto():" + e.Message, e);
            }
            finally
            {
                // Releases the command and connection whether or not the delete succeeded.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrClrCustHistDaoSql.deleteMcsIrClrCustHistDto()");
        }

        /// <summary>
        /// To get Max UID from MCS_IR_CLR_CUST_HIST for CANO
        /// </summary>
        public int getMaxUID(int can)
        {
            // Returns the highest UID1 stored for the given CRS_ACCOUNT_NBR, or 0 when the account
            // has no rows. Example: stored UID1 values 1, 2 and 5 give 5; with none, MAX is NULL,
            // read as DBNull, so maxuid keeps its starting 0.
            logger.debug("Entering in McsIrClrCustHistDaoSql.getMaxUID()");
            int maxuid = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // One parameter, for the account number only, since UID1 is what the query
                // computes.
                cmd = _daoImpl.CreateIDbCommand(conn, GET_MAX_UID_FROM_MCS_IR_CLR_CUST_HIST);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(paras[0], "CRS_ACCOUNT_NBR", can);
                _daoImpl.AddRange(cmd, paras);
                rs = cmd.ExecuteReader();

                // Both checks matter: Read guards against an empty result, and the DBNull test
                // keeps Convert.ToInt32 from throwing on the NULL that MAX returns for an account
                // with no rows.
                if (rs.Read() && rs["maxid"] != System.DBNull.Value)
                {
                    maxuid = Convert.ToInt32(rs["maxid"]);
                }

            }
            catch (Exception ex)
            {
                // Unlike the other methods this catches every exception type and rethrows a plain
                // Exception rather than DaoException, keeping the original as the inner exception.
                logger.fatal("Exception in  McsIrClrCustHistDaoSql.getMaxUID()-" + ex.Message, ex);
                throw new Exception("Exception in McsIrClrCustHistDaoSql.getMaxUID()-" + ex.Message, ex);
            }
            finally
            {
                // Closes the reader before disposing its command and closing the connection, on
                // success and failure alike.
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting of McsIrClrCustHistDaoSql.getMaxUID() ");
            return maxuid;
        }

        /// <summary>
        /// Returns the row with the highest UID1 among the account's rows last updated at or before
        /// lastUpdTs, or null when none qualifies.
        /// </summary>
        public McsIrClrCustHistDto getMcsIrClrCustHistDtoforVerifyException(int CRSAccountNbr, DateTime lastUpdTs)
        {
            logger.debug("Entering McsIrClrCustHistDaoSql.getMcsIrClrCustHistDtoforVerifyException()");

            // Records both inputs so the failure log shows which account and cutoff were asked
            // for.
            Dictionary<string, Object> queryParasDict = new Dictionary<string, Object>();
            queryParasDict.Add("CRSAccountNbr", CRSAccountNbr);
            queryParasDict.Add("lastUpdTs", lastUpdTs);

            McsIrClrCustHistDto mcsIrClrCustHistDto = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_CLR_CUST_HIST_FOR_V_EXP);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paras[i++], "CRS_ACCOUNT_NBR", CRSAccountNbr);
                // lastUpdTs is the cutoff compared against LAST_UPD_TS in the subquery; a row
                // stamped exactly at the cutoff is included because the comparison is <=.
                _daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_TS", lastUpdTs);
                _daoImpl.AddRange(cmd, paras);

                dr = cmd.ExecuteReader();

                // Only the first row is mapped; when no row qualifies the result stays null.
                if (dr.Read())
                {
                    mcsIrClrCustHistDto = rsToDto(dr);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIrClrCustHistDaoSql.getMcsIrClrCustHistDtoforVerifyException()-Data["
                    + SerializationUtil.GiveStringOfParas(queryParasDict)
                    + "]:" + e.Message);
                throw new DaoException("Exception in McsIrClrCustHistDaoSql.getMcsIrClrCustHistDtoforVerifyException():" + e.Message, e);
            }
            finally
            {
                // Releases the command, reader and connection on every path, including after a
                // DbException.
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrClrCustHistDaoSql.getMcsIrClrCustHistDtoforVerifyException()");
            return mcsIrClrCustHistDto;
        }

        /// <summary>
        /// Copies the reader's current row into a new DTO by column name, so it relies on the query
        /// returning all 27 columns; a null reader yields null.
        /// </summary>
        private McsIrClrCustHistDto rsToDto(IDataReader dr)
        {
            McsIrClrCustHistDto mcsIrClrCustHistDto = null;

            if (dr != null)
            {
                mcsIrClrCustHistDto = new McsIrClrCustHistDto();
                // Integer, timestamp and string columns each go through the IDao's typed reader,
                // which decides how NULL columns come back.
                mcsIrClrCustHistDto.ChAccountNbr = _daoImpl.getIntValue(dr, "CH_ACCOUNT_NBR");
                mcsIrClrCustHistDto.CommentRefId = _daoImpl.getIntValue(dr, "COMMENT_REF_ID");
                mcsIrClrCustHistDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsIrClrCustHistDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mcsIrClrCustHistDto.CrsAccountNbr = _daoImpl.getIntValue(dr, "CRS_ACCOUNT_NBR");
                mcsIrClrCustHistDto.DbaName = _daoImpl.getStringValue(dr, "DBA_NAME");
                mcsIrClrCustHistDto.BaseJur = _daoImpl.getStringValue(dr, "BASE_JUR");
                mcsIrClrCustHistDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsIrClrCustHistDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsIrClrCustHistDto.LegalName = _daoImpl.getStringValue(dr, "LEGAL_NAME");
                mcsIrClrCustHistDto.MaAddrLine1 = _daoImpl.getStringValue(dr, "MA_ADDR_LINE1");
                mcsIrClrCustHistDto.MaAddrLine2 = _daoImpl.getStringValue(dr, "MA_ADDR_LINE2");
                mcsIrClrCustHistDto.MaCity = _daoImpl.getStringValue(dr, "MA_CITY");
                mcsIrClrCustHistDto.MaJur = _daoImpl.getStringValue(dr, "MA_JUR");
                mcsIrClrCustHistDto.MaZip = _daoImpl.getStringValue(dr, "MA_ZIP");
                mcsIrClrCustHistDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsIrClrCustHistDto.PhAddrLine1 = _daoImpl.getStringValue(dr, "PH_ADDR_LINE1");
                mcsIrClrCustHistDto.PhAddrLine2 = _daoImpl.getStringValue(dr, "PH_ADDR_LINE2");
                mcsIrClrCustHistDto.PhCity = _daoImpl.getStringValue(dr, "PH_CITY");
                mcsIrClrCustHistDto.PhCounty = _daoImpl.getStringValue(dr, "PH_COUNTY");
                mcsIrClrCustHistDto.PhJur = _daoImpl.getStringValue(dr, "PH_JUR");
                mcsIrClrCustHistDto.PhZip = _daoImpl.getStringValue(dr, "PH_ZIP");
                mcsIrClrCustHistDto.RecordStatus = _daoImpl.getStringValue(dr, "RECORD_STATUS");
                // TIN, UID1 and USDOT are read as integers, like the two account numbers and
                // COMMENT_REF_ID.
                mcsIrClrCustHistDto.Tin = _daoImpl.getIntValue(dr, "TIN");
                mcsIrClrCustHistDto.Uid1 = _daoImpl.getIntValue(dr, "UID1");
                mcsIrClrCustHistDto.Usdot = _daoImpl.getIntValue(dr, "USDOT");
                mcsIrClrCustHistDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            // Returns the filled DTO, or null when no reader was given.
            return mcsIrClrCustHistDto;
        }
    }
}
