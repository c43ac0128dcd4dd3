/*
 * Reads and writes rows of a service-fee table and an exchange-rate table, and looks up one client
 * row by TIN, all through the IDao helper handed to the constructor. Each public method follows
 * the same path: get a new connection from _daoImpl, build a command from one of the SQL string
 * fields, bind named parameters, execute, map any rows into DTOs, then close resources in a
 * finally block. Most failures are logged and rethrown as DaoException with the original as inner
 * exception; fetchCanwithTin rethrows a plain Exception instead. InsertAdminFee and UpdateAdminFee
 * first call CheckAvailibility and FeatchRecordByFeeType, and each of those opens its own
 * connection. The only state the methods share is the _daoImpl and logger set by the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements AdminFeeDao on top of BasicDao. Every call opens its own connection and leaves no
    /// state behind, so methods can be called in any order and an instance can be reused across
    /// calls.
    /// </summary>
    public class AdminFeeDaoSql : BasicDao, AdminFeeDao
    {
        /// <summary>
        /// Seven-placeholder insert into the service-fee table. InsertAdminFee uses it, and so does
        /// UpdateAdminFee when a service date changed. Parameters are attached by name, so each
        /// name built in code must match one of these @ placeholders exactly.
        /// </summary>
        private string SQL_INSERT_ADMIN_FEE = " INSERT INTO " + BasicDao.SCHEMA_TRANS + ".MCS_SRVC_FEE" +
                                              @"(BASE_JUR,                                          ADM_FEE_TYPE,                                      SRVC_EFF_DT,                                       SRVC_EXP_DT,                                       ADM_FEE_M,                                         LAST_UPD_TS,                                       LAST_UPD_USERID) " +
                                              @"VALUES( @BASE_JUR,                             @ADM_FEE_TYPE,                         @SRVC_EFF_DT,                          @SRVC_EXP_DT,                          @ADM_FEE_M,                            @LAST_UPD_TS,                          @LAST_UPD_USERID) ";

        /// <summary>
        /// Counts rows by fee type alone, ignoring jurisdiction and dates. Any stored row of that
        /// type therefore gives a non-zero count, and that count decides whether InsertAdminFee
        /// inserts at all.
        /// </summary>
        private string SQL_SELECT_ADMIN_FEE = " SELECT COUNT(*) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_SRVC_FEE" +
                                              @"
                 WHERE ADM_FEE_TYPE =@ADM_FEE_TYPE";

        /// <summary>
        /// The WHERE clause matches on the same four key columns that the SET clause assigns, so in
        /// effect only ADM_FEE_M and the last-update fields change. If no row has that exact key,
        /// the statement affects zero rows and raises no error.
        /// </summary>
        private string SQL_UPDATE_ADMIN_FEE = " UPDATE " + BasicDao.SCHEMA_TRANS + ".MCS_SRVC_FEE" +
                                              @"    SET   
                                   BASE_JUR=@BASE_JUR ,
                                   ADM_FEE_TYPE=@ADM_FEE_TYPE ,
                                   ADM_FEE_M =@ADM_FEE_M ,                            
                                   SRVC_EFF_DT=@SRVC_EFF_DT ,                          
                                   SRVC_EXP_DT =@SRVC_EXP_DT , 
                                   LAST_UPD_TS=@LAST_UPD_TS ,
                                   LAST_UPD_USERID=@LAST_UPD_USERID
                      where
                                   BASE_JUR=@BASE_JUR AND 
                                   ADM_FEE_TYPE=@ADM_FEE_TYPE AND
                                   SRVC_EFF_DT=@SRVC_EFF_DT AND
                                   SRVC_EXP_DT =@SRVC_EXP_DT  ";

        /// <summary>
        /// Returns every row of the fee type whose LAST_UPD_TS equals the type's latest
        /// LAST_UPD_TS. Several rows can tie, and there is no ORDER BY, so their order is up to the
        /// database.
        /// </summary>
        private string SQL_SELECT_ADMIN_FEE_BY_TYPE = " SELECT        BASE_JUR,                             " +
                                                  @"
                               ADM_FEE_TYPE ,                          " +
                                                  @"
                               ADM_FEE_M ,                             " +
                                                  @"
                               SRVC_EFF_DT,                            " +
                                                  @"
                               SRVC_EXP_DT                             " +
                                                  @"
                 FROM " + BasicDao.SCHEMA_TRANS + ".MCS_SRVC_FEE                      " +
                                                  @"
                 WHERE         ADM_FEE_TYPE =@ADM_FEE_TYPE AND        " +
                                                  @"
                               LAST_UPD_TS = (SELECT MAX(LAST_UPD_TS)  " +
                                                  @"
                 FROM " + BasicDao.SCHEMA_TRANS + ".MCS_SRVC_FEE                      " + @"
                 WHERE ADM_FEE_TYPE =@ADM_FEE_TYPE)";

        /// <summary>
        /// Has no WHERE clause. The two inquiry methods append either a single-type filter or a
        /// fixed IN / NOT IN list, followed by ORDER BY SRVC_EFF_DT DESC.
        /// </summary>
        private string SQL_SELECT_ADMIN_FEE_BY_TYPE_FOR_INQUIRY =
            " SELECT        ADM_FEE_M,                              " +
            @"
                               ADM_FEE_TYPE,                             " +
            @"
                               BASE_JUR,                                 " +
            @"
                               LAST_UPD_TS,                              " +
            @"
                               LAST_UPD_USERID,                          " +
            @"
                               SRVC_EFF_DT,                              " +
            @"
                               SRVC_EXP_DT                               " +
            @"
                 FROM " + BasicDao.SCHEMA_TRANS + ".MCS_SRVC_FEE";

        /// <summary>
        /// Same five columns as SQL_SELECT_ADMIN_FEE_BY_TYPE, but it picks the row of the type with
        /// the latest SRVC_EXP_DT rather than the most recently updated one.
        /// </summary>
        private string SQL_SELECT_IRP_ADMIN_FEE_BY_TYPE = " SELECT BASE_JUR,                            " +
                                                          @"
                                   ADM_FEE_TYPE ,                         " +
                                                          @"
                                   ADM_FEE_M ,                            " +
                                                          @"
                                   SRVC_EFF_DT,                           " +
                                                          @"
                                   SRVC_EXP_DT                            " +
                                                          @"
                 FROM " + BasicDao.SCHEMA_TRANS + ".MCS_SRVC_FEE                         " +
                                                          @"
                 WHERE ADM_FEE_TYPE =@ADM_FEE_TYPE AND       " +
                                                          @"
                                   SRVC_EXP_DT = (SELECT MAX(SRVC_EXP_DT) " +
                                                          @"
                 FROM " + BasicDao.SCHEMA_TRANS + ".MCS_SRVC_FEE                         " +
                                                          @"
                 WHERE ADM_FEE_TYPE =@ADM_FEE_TYPE)";

        /// <summary>
        /// Same latest-LAST_UPD_TS filter as SQL_SELECT_ADMIN_FEE_BY_TYPE, but it also returns the
        /// last-update columns and OFFICE_ID, which FeatchRecordByFeeTypeSrviceDto needs to fill a
        /// ServiceFeeDto.
        /// </summary>
        private string SQL_SELECT_ADMIN_FEE_BY__FEE_TYPE = @" SELECT       ADM_FEE_M,                                 " +
                                                           @"
                           ADM_FEE_TYPE,                              " +
                                                           @"
                           BASE_JUR,                                  " +
                                                           @"
                           LAST_UPD_TS,                               " +
                                                           @"
                           LAST_UPD_USERID,                           " +
                                                           @"
                           SRVC_EFF_DT,                               " +
                                                           @"
                           SRVC_EXP_DT, OFFICE_ID                             " +
                                                           @"
                 FROM " + BasicDao.SCHEMA_TRANS + ".MCS_SRVC_FEE                      " +
                                                           @"
                 WHERE         ADM_FEE_TYPE =@ADM_FEE_TYPE AND        " + @"
                               LAST_UPD_TS = (SELECT MAX(LAST_UPD_TS)  " + @"
                 FROM " + BasicDao.SCHEMA_TRANS + ".MCS_SRVC_FEE                      " + @"
                 WHERE ADM_FEE_TYPE =@ADM_FEE_TYPE)";

        /// <summary>
        /// Stores the IDao that supplies connections, commands and parameter helpers, creates a
        /// logger tagged with this type, and sets _isInitialized. No connection is opened here.
        /// </summary>
        public AdminFeeDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(AdminFeeDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// This method inserts the records to the table
        /// </summary>
        /// <param name="adminFeeDto"> Admin Fee Dto</param>
        /// <returns>true or false</returns>
        public bool InsertAdminFee(AdminFeeDto adminFeeDto)
        {
            logger.debug("Entering in AdminFeeDaoSql.InsertAdminFee() ");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            bool result;
            int count = 0;

            try
            {
                // This connection is opened before CheckAvailibility runs, and CheckAvailibility
                // opens a second connection, so two connections are held at once during an insert.
                conn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_ADMIN_FEE);
                // The array size and the loop bound must both match the seven placeholders in
                // SQL_INSERT_ADMIN_FEE; adding a column means changing the SQL, this size, the
                // loop bound and the Populate calls together.
                var cmdParams = new IDbDataParameter[7];
                for (int i = 0; i <= 6; i++)
                {
                    cmdParams[i] = cmd.CreateParameter();
                }

                // ToUpper runs on base jurisdiction, fee type and user id. A null in any of them
                // throws NullReferenceException here, and the catch below turns it into a
                // DaoException.
                _daoImpl.PopulateIDbDataParameter(cmdParams[0], "BASE_JUR", adminFeeDto.GetBaseJur().ToUpper());
                _daoImpl.PopulateIDbDataParameter(cmdParams[1], "ADM_FEE_TYPE", adminFeeDto.GetFeeType().ToUpper());
                _daoImpl.PopulateIDbDataParameter(cmdParams[2], "SRVC_EFF_DT", adminFeeDto.GetServ_Eff_Date());
                _daoImpl.PopulateIDbDataParameter(cmdParams[3], "SRVC_EXP_DT", adminFeeDto.GetServ_Expiry_Date());
                _daoImpl.PopulateIDbDataParameter(cmdParams[4], "ADM_FEE_M", adminFeeDto.GetFee());
                _daoImpl.PopulateIDbDataParameter(cmdParams[5], "LAST_UPD_TS", adminFeeDto.GetLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(cmdParams[6], "LAST_UPD_USERID",
                    adminFeeDto.GetLastUpdUserId().ToUpper());

                // The count is taken only after the parameters are built. If any row of the same
                // fee type already exists, count is non-zero and the method returns false without
                // inserting. For example, a count of 1 for the type skips the insert.
                count = CheckAvailibility(adminFeeDto);
                if (count == 0)
                {
                    // Parameters are attached to the command only on the insert path, so nothing
                    // is executed when the fee type already exists.
                    _daoImpl.AddRange(cmd, cmdParams);
                    cmd.ExecuteNonQuery();
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdminFeeDaoSql.InsertAdminFee()-" + e.Message, e);
                // Every failure here, including a failure inside CheckAvailibility (already a
                // DaoException), is logged and wrapped again, so callers see nested DaoExceptions.
                throw new DaoException("Exception in AdminFeeDaoSql.InsertAdminFee()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Ending of AdminFeeDaoSql.InsertAdminFee() ");
            return result;
        }

        /// <summary>
        /// This method checks whether the record is available
        /// </summary>
        /// <param name="adminfeeDto">Admin Fee Dto</param>
        /// <returns>integer result</returns>
        public int CheckAvailibility(AdminFeeDto adminfeeDto)
        {
            logger.debug("Entering in AdminFeeDaoSql.CheckAvailibility() ");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            int result = 0;

            try
            {
                // Opens a connection of its own, separate from the caller's. This is why
                // InsertAdminFee can call this method while holding its own open connection.
                conn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(conn, SQL_SELECT_ADMIN_FEE);

                var cmdParam = new IDbDataParameter[1];
                cmdParam[0] = cmd.CreateParameter();
                // The parameter is built by hand with getParameterString instead of
                // PopulateIDbDataParameter. The fee type is bound exactly as given, with no
                // ToUpper.
                cmdParam[0].ParameterName = _daoImpl.getParameterString("ADM_FEE_TYPE");
                cmdParam[0].Value = (adminfeeDto.GetFeeType());

                _daoImpl.AddRange(cmd, cmdParam);
                // COUNT(*) always yields one row. Convert.ToInt32 turns the scalar into an int,
                // and a null scalar would become 0. A 0 result lets InsertAdminFee go ahead;
                // anything else blocks it.
                result = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdminFeeDaoSql.CheckAvailibility()-" + e.Message, e);
                throw new DaoException("Exception in AdminFeeDaoSql.CheckAvailibility()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Ending of AdminFeeDaoSql.CheckAvailibility() ");
            return result;
        }

        /// <summary>
        /// This method updates the records to the table
        /// </summary>
        /// <param name="adminFeeDto">Admin Fee Dto</param>
        /// <returns>true or false</returns>
        public bool UpdateAdminFee(AdminFeeDto adminFeeDto)
        {
            logger.debug("Entering in AdminFeeDaoSql.UpdateAdminFee() ");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            bool blnEffectiveDateCheck = false;
            bool blnExpiryDateCheck = false;
            AdminFeeDto temp = null;
            bool blnFlag = false;

            try
            {
                // The stored row of this fee type, whose dates the new values are compared with.
                temp = FeatchRecordByFeeType(adminFeeDto.GetFeeType());
                // Compares only the date part, through ToShortDateString, so values on the same
                // day but with different times count as equal. If FeatchRecordByFeeType found no
                // row, temp is null, the call throws, and the catch wraps it as DaoException.
                if (!adminFeeDto.GetServ_Eff_Date().ToShortDateString().Equals(temp.GetServ_Eff_Date().ToShortDateString()))
                {
                    blnEffectiveDateCheck = true;
                }

                if (!adminFeeDto.GetServ_Expiry_Date().ToShortDateString().Equals(
                            temp.GetServ_Expiry_Date().ToShortDateString()))
                {
                    blnExpiryDateCheck = true;
                }

                // If either service date differs from the stored row, a new row is inserted with
                // SQL_INSERT_ADMIN_FEE; otherwise the existing row with the same key is updated.
                // The insert path does not call CheckAvailibility, so it can add another row of an
                // existing fee type.
                if (blnEffectiveDateCheck || blnExpiryDateCheck)
                {
                    // The connection is opened only after FeatchRecordByFeeType has returned and
                    // closed its own connection, so only one connection is open at a time here.
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_ADMIN_FEE);
                }
                else
                {
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_ADMIN_FEE);
                }

                // One set of seven parameters serves both statements, because the insert and the
                // update use the same placeholder names.
                var cmdParams = new IDbDataParameter[7];

                for (int i = 0; i <= 6; i++)
                {
                    cmdParams[i] = cmd.CreateParameter();
                }

                cmdParams[0].ParameterName = _daoImpl.getParameterString("BASE_JUR");
                cmdParams[0].Value = adminFeeDto.GetBaseJur().ToUpper();

                cmdParams[1].ParameterName = _daoImpl.getParameterString("ADM_FEE_TYPE");
                cmdParams[1].Value = (adminFeeDto.GetFeeType().ToUpper());

                cmdParams[2].ParameterName = _daoImpl.getParameterString("SRVC_EFF_DT");
                cmdParams[2].Value = (adminFeeDto.GetServ_Eff_Date());


                cmdParams[3].ParameterName = _daoImpl.getParameterString("SRVC_EXP_DT");
                cmdParams[3].Value = (adminFeeDto.GetServ_Expiry_Date());


                cmdParams[4].ParameterName = _daoImpl.getParameterString("ADM_FEE_M");
                cmdParams[4].Value = (adminFeeDto.GetFee());

                cmdParams[5].ParameterName = _daoImpl.getParameterString("LAST_UPD_TS");
                cmdParams[5].Value = (adminFeeDto.GetLastUpdTs());

                cmdParams[6].ParameterName = _daoImpl.getParameterString("LAST_UPD_USERID");
                // The user id is upper-cased like base jurisdiction and fee type; dates and the
                // fee amount are bound unchanged.
                cmdParams[6].Value = adminFeeDto.GetLastUpdUserId().ToUpper(); ;

                _daoImpl.AddRange(cmd, cmdParams);
                // The affected-row count is not checked. The method returns true whenever it
                // returns at all, even if the update matched no row; failures come back only as
                // DaoException.
                cmd.ExecuteNonQuery();
                blnFlag = true;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdminFeeDaoSql.UpdateAdminFee()-" + e.Message, e);
                throw new DaoException("Exception in AdminFeeDaoSql.UpdateAdminFee()-" + e.Message, e);

            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Ending of AdminFeeDaoSql.UpdateAdminFee()");
            return blnFlag;
        }

        /// <summary>
        /// This method inserts the records to the table
        /// </summary>
        /// <param name="serviceFeeDto"> serviceFeeDto</param>
        /// <returns> void</returns>
        public void insertAdminFeesForServiceFee(ServiceFeeDto serviceFeeDto)
        {
            logger.debug("Entering of AdminFeeDaoSql.insertAdminFeesForServiceFee() ");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Uses INSERT_ADMIN_FEES, which also writes OFFICE_ID. Unlike InsertAdminFee, it
                // does no availability check and does not upper-case the strings.
                cmd = _daoImpl.CreateIDbCommand(conn, INSERT_ADMIN_FEES);
                // CreateIDbDataParameter is asked for eight parameters, one for each placeholder
                // in INSERT_ADMIN_FEES; the indices used below must stay within 0..7.
                var cmdParams = _daoImpl.CreateIDbDataParameter(cmd, 8);
                _daoImpl.PopulateIDbDataParameter(cmdParams[0], "BASE_JUR", serviceFeeDto.getBaseJuris());
                _daoImpl.PopulateIDbDataParameter(cmdParams[1], "ADM_FEE_TYPE", serviceFeeDto.getAdminFeeType());
                _daoImpl.PopulateIDbDataParameter(cmdParams[2], "SRVC_EFF_DT", serviceFeeDto.getSrvcEffDate());
                _daoImpl.PopulateIDbDataParameter(cmdParams[3], "SRVC_EXP_DT", serviceFeeDto.getSrvcExpDate());
                _daoImpl.PopulateIDbDataParameter(cmdParams[4], "ADM_FEE_M", serviceFeeDto.getAdminFeeM());
                _daoImpl.PopulateIDbDataParameter(cmdParams[5], "LAST_UPD_TS", serviceFeeDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(cmdParams[6], "LAST_UPD_USERID", serviceFeeDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(cmdParams[7], "OFFICE_ID", serviceFeeDto.OfficeId);

                _daoImpl.AddRange(cmd, cmdParams);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdminFeeDaoSql.insertAdminFeesForServiceFee() - Exception :input: " + e);
                throw new DaoException("Exception : AdminFeeDaoSql.insertAdminFeesForServiceFee() : " + e.Message, e);
            }
            finally
            {
                // Cleanup runs in its own try. If closing or disposing throws, that DaoException
                // replaces any exception already leaving the try block, because an exception
                // thrown in finally supersedes the one in flight.
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in AdminFeeDaoSql.insertAdminFeesForServiceFee() - Exception :input: " + e);
                    throw new DaoException("Exception : AdminFeeDaoSql.insertAdminFeesForServiceFee() : " + e.Message, e);
                }
            }
            logger.debug("Ending of AdminFeeDaoSql.insertAdminFeesForServiceFee() ");
        }

        /// <summary>
        /// This method updates the records to the table
        /// </summary>
        /// <param name="serviceFeeDto"> serviceFeeDto</param>
        /// <param name="functionType"> functionType</param>
        /// <returns> void</returns>
        public void updateAdminFeesForServiceFee(ServiceFeeDto serviceFeeDto, string functionType)
        {
            logger.debug("Entering in AdminFeeDaoSql.updateAdminFeesForServiceFee() ");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                // functionType is compared with "Add" through StringUtil.equalsIgnoreCase; any
                // other value, null included, takes the else branch and the UPDATE_FEES statement.
                if (StringUtil.equalsIgnoreCase(functionType, "Add"))
                {
                    conn = _daoImpl.getDatabaseConnection();
                    // On the Add path, the row or rows of this jurisdiction and type whose expiry
                    // equals the type's latest expiry get the new expiry, user, timestamp and
                    // office. The MAX subquery filters by fee type only, not by jurisdiction.
                    cmd = _daoImpl.CreateIDbCommand(conn, UPDATE_FEES_AT_ADD);

                    var cmdParams = _daoImpl.CreateIDbDataParameter(cmd, 6);
                    _daoImpl.PopulateIDbDataParameter(cmdParams[0], "SRVC_EXP_DT", serviceFeeDto.getSrvcExpDate());
                    _daoImpl.PopulateIDbDataParameter(cmdParams[1], "LAST_UPD_USERID", serviceFeeDto.getLastUpdUserId());
                    _daoImpl.PopulateIDbDataParameter(cmdParams[2], "LAST_UPD_TS", serviceFeeDto.getLastUpdTs());
                    _daoImpl.PopulateIDbDataParameter(cmdParams[3], "BASE_JUR", serviceFeeDto.getBaseJuris());
                    _daoImpl.PopulateIDbDataParameter(cmdParams[4], "ADM_FEE_TYPE", serviceFeeDto.getAdminFeeType());
                    _daoImpl.PopulateIDbDataParameter(cmdParams[5], "OFFICE_ID", serviceFeeDto.OfficeId);

                    _daoImpl.AddRange(cmd, cmdParams);
                }
                else
                {
                    conn = _daoImpl.getDatabaseConnection();
                    // On the other path, the existing period is found by jurisdiction, type,
                    // effective date and OldSrvcExpDate, and its amount and expiry are replaced.
                    // The old expiry identifies the row, while SRVC_EXP_DT carries the new value.
                    cmd = _daoImpl.CreateIDbCommand(conn, UPDATE_FEES);

                    var cmdParams = _daoImpl.CreateIDbDataParameter(cmd, 6);

                    _daoImpl.PopulateIDbDataParameter(cmdParams[0], "ADM_FEE_M", serviceFeeDto.getAdminFeeM());
                    _daoImpl.PopulateIDbDataParameter(cmdParams[1], "BASE_JUR", serviceFeeDto.getBaseJuris());
                    _daoImpl.PopulateIDbDataParameter(cmdParams[2], "ADM_FEE_TYPE", serviceFeeDto.getAdminFeeType());
                    _daoImpl.PopulateIDbDataParameter(cmdParams[3], "SRVC_EFF_DT", serviceFeeDto.getSrvcEffDate());
                    _daoImpl.PopulateIDbDataParameter(cmdParams[4], "SRVC_EXP_DT", serviceFeeDto.getSrvcExpDate());
                    _daoImpl.PopulateIDbDataParameter(cmdParams[5], "OLD_SRVC_EXP_DT", serviceFeeDto.OldSrvcExpDate);

                    _daoImpl.AddRange(cmd, cmdParams);
                }
                // Runs whichever command the branch built. Both branches bind six parameters, one
                // for each distinct placeholder in their SQL.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdminFeeDaoSql.updateAdminFeesForServiceFee() - Exception :input: " + e);
                throw new DaoException("Exception : AdminFeeDaoSql.updateAdminFeesForServiceFee() : " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in AdminFeeDaoSql.updateAdminFeesForServiceFee() - Exception :input: " + e);
                    throw new DaoException("Exception : AdminFeeDaoSql.updateAdminFeesForServiceFee() : " + e.Message, e);
                }
            }
            logger.debug("Ending of AdminFeeDaoSql.updateAdminFeesForServiceFee() ");
        }

        /// <summary>
        /// This method updates the records to the table
        /// </summary>
        /// <param name="exchRateDto"> exchRateDto</param>
        /// <returns> void</returns>
        public void updateExchRate(ExchRateDto exchRateDto)
        {
            logger.debug("Entering of AdminFeeDaoSql.updateExchRate() ");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Changes only EXCHG_RATE for the row matching country code and effective date;
                // the last-update columns are left as they were.
                cmd = _daoImpl.CreateIDbCommand(conn, UPDATE_EXCHNAGE_RATE);

                var cmdParams = _daoImpl.CreateIDbDataParameter(cmd, 3);
                _daoImpl.PopulateIDbDataParameter(cmdParams[0], "EXCHG_RATE", exchRateDto.getExchangeRate());
                _daoImpl.PopulateIDbDataParameter(cmdParams[1], "COUNTRY_CD", exchRateDto.getCountryCode());
                _daoImpl.PopulateIDbDataParameter(cmdParams[2], "EFF_DT", exchRateDto.getEffDate());

                _daoImpl.AddRange(cmd, cmdParams);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in  AdminFeeDaoSql.updateExchRate() - [" +
                             SerializationUtil.InvokeMethods(exchRateDto) + "]Exception :Input@ " + e);
                throw new DaoException("SQLException @ AdminFeeDaoSql.updateExchRate() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  AdminFeeDaoSql.updateExchRate() - [" +
                             SerializationUtil.InvokeMethods(exchRateDto) + "]Exception :Input@ " + e);
                throw new DaoException("Exception @ AdminFeeDaoSql.updateExchRate() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in  AdminFeeDaoSql.updateExchRate() -[" +
                                 SerializationUtil.InvokeMethods(exchRateDto) + "]Exception :Input@ " + e);
                    throw new DaoException("SQLException @ AdminFeeDaoSql.updateExchRate() @ " + e.Message, e);
                }
                // The connection is closed after the inner try, which disposes the reader and
                // command.
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting of AdminFeeDaoSql.updateExchRate() ");
        }

        /// <summary>
        /// This method fetches the records to the table
        /// </summary>
        /// <param name="IftaFeeType"> IftaFeeType</param>
        /// <returns> array of serviceFeeDto</returns>
        public ServiceFeeDto[] fetchAdminFees(List<string> IftaFeeType)
        {
            logger.debug("Entering in IfFeeDaoDaoSql.fetchAdminFees()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            List<ServiceFeeDto> serviceFeeDtoList = new List<ServiceFeeDto>();

            // SQL_SEARCH_FLEET_ACC takes no parameters and returns every fee row, ordered by fee
            // type and then newest effective date first; the query does not read the IftaFeeType
            // list.
            string strQuery = SQL_SEARCH_FLEET_ACC;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, strQuery);

                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    var serviceFeeDto = new ServiceFeeDto();

                    serviceFeeDto.setBaseJuris(_daoImpl.getStringValue(rs, "BASE_JUR"));
                    serviceFeeDto.setAdminFeeType(_daoImpl.getStringValue(rs, "ADM_FEE_TYPE"));
                    serviceFeeDto.setSrvcEffDate(_daoImpl.getDateTimeValue(rs, "SRVC_EFF_DT"));
                    serviceFeeDto.setSrvcExpDate(_daoImpl.getDateTimeValue(rs, "SRVC_EXP_DT"));
                    serviceFeeDto.setAdminFeeM(_daoImpl.getDecimalValue(rs, "ADM_FEE_M"));
                    serviceFeeDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                    serviceFeeDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));

                    // OFFICE_ID is read directly with Convert.ToString, which turns a DBNull into
                    // an empty string instead of failing.
                    serviceFeeDto.OfficeId = Convert.ToString(rs["OFFICE_ID"]);

                    serviceFeeDtoList.Add(serviceFeeDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  IfFeeDaoDaoSql.fetchAdminFees() - Exception : " + e);
                throw new DaoException("Exception : IfFeeDaoDaoSql.fetchAdminFees() : " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (Exception e)
                {
                    throw new DaoException("Exception : IfFeeDaoDaoSql.fetchAdminFees() : " + e.Message, e);
                }
            }
            logger.debug("Ending of IfFeeDaoDaoSql.fetchAdminFees()");
            // Returns an empty array, not null, when the table has no rows.
            return serviceFeeDtoList.ToArray();
        }

        /// <summary>
        /// This method fetches the records to the table
        /// </summary>
        /// <returns> array of exchRateDto</returns>
        public ExchRateDto[] fetchExchRate()
        {
            logger.debug("entering FleetDaoDb2sp.fetchExchRate()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            List<ExchRateDto> exchRateDtoList = new List<ExchRateDto>();

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // SQL_EXCHG_RATE is SELECT *, so every column read below, OFFICE_ID and
                // WORKSTATION_ID included, must exist in the exchange-rate table, or the read
                // fails and is wrapped as DaoException.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_EXCHG_RATE);

                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    var exchRateDto = new ExchRateDto();

                    exchRateDto.setCountryCode(_daoImpl.getStringValue(rs, "COUNTRY_CD"));
                    exchRateDto.setEffDate(_daoImpl.getDateTimeValue(rs, "EFF_DT"));
                    exchRateDto.setExchangeRate(_daoImpl.getDecimalValue(rs, "EXCHG_RATE"));
                    exchRateDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                    exchRateDto.setLastUpdUserid(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                    exchRateDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                    exchRateDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");

                    // Rows arrive newest effective date first, so the returned array keeps that
                    // order.
                    exchRateDtoList.Add(exchRateDto);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in  ExchRateDaoSql.fetchExchRate() -Data Exception @ " + e.Message, e);
                throw new DaoException("SQLException @ ExchRateDaoSql.fetchExchRate() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in ExchRateDaoSql.fetchExchRate()-Data Exception" + e.Message, e);
                throw new DaoException("SQLException @ ExchRateDaoSql.fetchExchRate() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                }
                catch (Exception e)
                {
                    throw new DaoException("Exception @ ExchRateDaoSql.fetchExchRate() @ " + e.Message, e);
                }
                if (conn != null)
                    conn.Close();
            }
            logger.debug("exiting ExchRateDaoSql.fetchExchRate()");
            return exchRateDtoList.ToArray();
        }

        /// <summary>
        /// This method inserts the records to the table
        /// </summary>
        /// <param name="exchRateDto"> exchRateDto</param>
        /// <returns> void</returns>
        public void insertExchRate(ExchRateDto exchRateDto)
        {
            logger.debug("Entering ExchRateDaoSql.insertExchRate()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INS_EXCH_TBL);

                // Seven parameters are filled in order through i++, giving indices 0 to 6. A new
                // column needs the count raised and one more Populate call, with its placeholder
                // added to SQL_INS_EXCH_TBL.
                var cmdParams = _daoImpl.CreateIDbDataParameter(cmd, 7);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "COUNTRY_CD", exchRateDto.getCountryCode());
                _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "EFF_DT", exchRateDto.getEffDate());
                _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "EXCHG_RATE", exchRateDto.getExchangeRate());
                _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "LAST_UPD_TS", exchRateDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "LAST_UPD_USERID", exchRateDto.getLastUpdUserid());
                _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "OFFICE_ID", exchRateDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "WORKSTATION_ID", exchRateDto.WorkStationId);

                _daoImpl.AddRange(cmd, cmdParams);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in  ExchRateDaoSql.insertExchRate() -Data[" +
                             SerializationUtil.InvokeMethods(exchRateDto) + "] Exception @ " + e.Message, e);
                throw new DaoException("SQLException @ ExchRateDaoSql.insertExchRate() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  ExchRateDaoSql.insertExchRate() -Data[" +
                             SerializationUtil.InvokeMethods(exchRateDto) + "] Exception @ " + e.Message, e);
                throw new DaoException("SQLException @ ExchRateDaoSql.insertExchRate() @ " + e.Message, e);
            }
            finally
            {
                // This exit message is logged in finally, so it is written on failure as well as
                // on success.
                logger.debug("Exiting ExchRateDaoSql.insertExchRate()");
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
        }

        /// <summary>
        /// This method fetches the records to the table
        /// </summary>
        /// <param name="feetype">feetype</param>
        /// <returns> adminFeeDto</returns>
        public AdminFeeDto FeatchRecordByFeeType(string feetype)
        {
            logger.debug("Entering in AdminFeeDaoSql.FeatchRecordByFeeType() ");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            AdminFeeDto adminFeeDto = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // SQL_SELECT_ADMIN_FEE_BY_TYPE returns the rows with the type's latest
                // LAST_UPD_TS. UpdateAdminFee compares the dates of the result with the incoming
                // values.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_SELECT_ADMIN_FEE_BY_TYPE);
                var cmdParam = new IDbDataParameter[1];
                cmdParam[0] = cmd.CreateParameter();
                cmdParam[0].ParameterName = _daoImpl.getParameterString("ADM_FEE_TYPE");
                cmdParam[0].Value = (feetype);

                _daoImpl.AddRange(cmd, cmdParam);
                rs = cmd.ExecuteReader();

                // Each row read overwrites adminFeeDto, so when several rows tie on the latest
                // timestamp, the last one the reader returns wins. With no rows the method returns
                // null.
                while (rs.Read())
                {
                    // rsToDtoForUpdate is used because the query returns only five columns;
                    // rsToDto would also ask for LAST_UPD_TS and LAST_UPD_USERID, which this
                    // result set does not have.
                    adminFeeDto = rsToDtoForUpdate(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdminFeeDaoSql.FeatchRecordByFeeType()-" + e.Message, e);
                throw new DaoException("Exception in AdminFeeDaoSql.FeatchRecordByFeeType()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Ending of AdminFeeDaoSql.FeatchRecordByFeeType ");
            return adminFeeDto;
        }

        /// <summary>
        /// This method is used to convert resultset to dto object
        /// </summary>
        /// <param name="rs">rs</param>                
        /// <returns> adminFeeDto</returns>            
        public AdminFeeDto rsToDto(IDataReader rs)
        {
            AdminFeeDto adminFeeDto = new AdminFeeDto();

            // A null reader yields a new DTO with every field at its default. Otherwise every one
            // of the seven columns must be present in the current row.
            if (rs != null)
            {
                // DBNull becomes "" for strings, DateTime.MinValue for dates and 0 for the amount,
                // and strings are trimmed, so a stored value of "AB  " comes back as "AB".
                adminFeeDto.SetBaseJur(rs["BASE_JUR"] == DBNull.Value ? "" : Convert.ToString(rs["BASE_JUR"]).Trim());
                adminFeeDto.SetFeeType(rs["ADM_FEE_TYPE"] == DBNull.Value ? "" : Convert.ToString(rs["ADM_FEE_TYPE"]).Trim());
                adminFeeDto.SetServ_Eff_Date(rs["SRVC_EFF_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["SRVC_EFF_DT"]));
                adminFeeDto.SetServ_Expiry_Date(rs["SRVC_EXP_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["SRVC_EXP_DT"]));
                adminFeeDto.SetFee(rs["ADM_FEE_M"] == DBNull.Value ? 0 : Convert.ToDecimal(rs["ADM_FEE_M"]));
                adminFeeDto.SetLastUpdTs(rs["LAST_UPD_TS"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["LAST_UPD_TS"]));
                adminFeeDto.SetLastUpdUserId(rs["LAST_UPD_USERID"] == DBNull.Value ? "" : Convert.ToString(rs["LAST_UPD_USERID"]).Trim());
            }

            return adminFeeDto;
        }

        /// <summary>
        /// This method fetches the records to the table
        /// </summary>
        /// <param name="feetype">feetype</param>
        /// <returns> array of AdminFeeDto</returns>
        public AdminFeeDto[] FeatchRecordByFeeTypeForInquiry(string feetype)
        {
            logger.debug("Entering of AdminFeeDaoSql.FeatchRecordByFeeTypeForInquiry() ");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            // This initial DTO is replaced on every row read, so it never reaches the result list.
            AdminFeeDto adminFeeDto = new AdminFeeDto();
            ArrayList searchList = new ArrayList();

            try
            {

                string strQuery = SQL_SELECT_ADMIN_FEE_BY_TYPE_FOR_INQUIRY;

                // The comparison is ordinal and case-sensitive, so "all" or "ALL" is treated as a
                // fee type, bound as a parameter, and usually matches nothing.
                if (feetype != "All") // if status is not all
                {
                    strQuery += " WHERE ADM_FEE_TYPE=@ADM_FEE_TYPE ";
                }
                else
                {
                    // "All" is limited to this fixed list of nine type codes.
                    // FeatchRecordByFeeTypeForIRPInquiry uses NOT IN with the same list, so the
                    // two methods split the rows between them.
                    strQuery +=
                        " WHERE ADM_FEE_TYPE IN('FLI','FDC','FDU','FSH','FRE','FNC','FLF','FRT','FIR')";
                }
                // ORDER BY is appended after whichever WHERE clause was chosen, so results come
                // newest effective date first in both cases.
                strQuery += " ORDER BY SRVC_EFF_DT DESC ";

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, strQuery);

                // The parameter is added only when the single-type WHERE clause, and so its
                // @ADM_FEE_TYPE placeholder, was appended; this test must stay the same as the one
                // above.
                if (feetype != "All") // if status is not all
                {
                    var cmdParam = new IDbDataParameter[1];
                    cmdParam[0] = cmd.CreateParameter();
                    cmdParam[0].ParameterName = _daoImpl.getParameterString("ADM_FEE_TYPE");
                    cmdParam[0].Value = (feetype);

                    _daoImpl.AddRange(cmd, cmdParam);
                }

                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    adminFeeDto = rsToDto(rs);
                    searchList.Add(adminFeeDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdminFeeDaoSql.FeatchRecordByFeeTypeForInquiry()-" + e.Message, e);
                throw new DaoException("Exception in AdminFeeDaoSql.FeatchRecordByFeeTypeForInquiry()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending of AdminFeeDaoSql.FeatchRecordByFeeTypeForInquiry() ");
            // ArrayList.ToArray with typeof(AdminFeeDto) builds a typed array that can be cast
            // directly; an empty search gives an empty array.
            return (AdminFeeDto[])searchList.ToArray(typeof(AdminFeeDto));
        }

        /// <summary>
        /// This method fetches the records based on feetype
        /// </summary>
        /// <param name= "feetype">feetype</param>
        /// <returns> array of AdminFeeDto</returns>
        public AdminFeeDto[] FeatchRecordByFeeTypeForIRPInquiry(string feetype)
        {
            logger.debug("Entering in AdminFeeDaoSql.FeatchRecordByFeeTypeForIRPInquiry() ");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            AdminFeeDto adminFeeDto = new AdminFeeDto();
            ArrayList searchList = new ArrayList();

            try
            {
                string strQuery = SQL_SELECT_ADMIN_FEE_BY_TYPE_FOR_INQUIRY;

                if (feetype != "All") // if status is not all
                {
                    strQuery += " WHERE ADM_FEE_TYPE=@ADM_FEE_TYPE ";
                }
                else
                {
                    // NOT IN is the complement of the list in FeatchRecordByFeeTypeForInquiry. A
                    // row whose ADM_FEE_TYPE is NULL fails both IN and NOT IN in SQL, so it
                    // appears in neither result.
                    strQuery +=
                        " WHERE ADM_FEE_TYPE NOT IN('FLI','FDC','FDU','FSH','FRE','FNC','FLF','FRT','FIR')";
                }
                strQuery += " ORDER BY SRVC_EFF_DT DESC ";

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, strQuery);

                if (feetype != "All") // if status is not all
                {
                    var cmdParam = new IDbDataParameter[1];
                    cmdParam[0] = cmd.CreateParameter();
                    cmdParam[0].ParameterName = _daoImpl.getParameterString("ADM_FEE_TYPE");
                    cmdParam[0].Value = (feetype);

                    _daoImpl.AddRange(cmd, cmdParam);
                }

                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    adminFeeDto = rsToDto(rs);
                    searchList.Add(adminFeeDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdminFeeDaoSql.FeatchRecordByFeeTypeForIRPInquiry()-" + e.Message, e);
                throw new DaoException("Exception in AdminFeeDaoSql.FeatchRecordByFeeTypeForIRPInquiry()-" + e.Message, e);

            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Ending of AdminFeeDaoSql.FeatchRecordByFeeTypeForIRPInquiry ");
            return (AdminFeeDto[])searchList.ToArray(typeof(AdminFeeDto));
        }

        /// <summary>
        /// This method converts the current row to a dto for update
        /// </summary>
        /// <param name= "rs">rs</param>
        /// <returns> AdminFeeDto</returns>
        private AdminFeeDto rsToDtoForUpdate(IDataReader rs)
        {
            // Reads only the five columns that SQL_SELECT_ADMIN_FEE_BY_TYPE and
            // SQL_SELECT_IRP_ADMIN_FEE_BY_TYPE select. The last-update fields keep the DTO's
            // defaults, and NULLs map as they do in rsToDto.
            AdminFeeDto adminFeeDto = new AdminFeeDto();
            if (rs != null)
            {
                adminFeeDto.SetBaseJur(rs["BASE_JUR"] == DBNull.Value ? "" : Convert.ToString(rs["BASE_JUR"]).Trim());
                adminFeeDto.SetFeeType(rs["ADM_FEE_TYPE"] == DBNull.Value ? "" : Convert.ToString(rs["ADM_FEE_TYPE"]).Trim());
                adminFeeDto.SetFee(rs["ADM_FEE_M"] == DBNull.Value ? 0 : Convert.ToDecimal(rs["ADM_FEE_M"]));
                adminFeeDto.SetServ_Eff_Date(rs["SRVC_EFF_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["SRVC_EFF_DT"]));
                adminFeeDto.SetServ_Expiry_Date(rs["SRVC_EXP_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["SRVC_EXP_DT"]));
            }
            return adminFeeDto;
        }

        /// <summary>
        /// This method fetches the record with the latest expiry date for the fee type
        /// </summary>
        /// <param name= "feetype">feetype</param>
        /// <returns> AdminFeeDto</returns>
        public AdminFeeDto FetchRecordByAdminFeeType(string feetype)
        {
            logger.debug("Entering in AdminFeeDaoSql.FetchRecordByAdminFeeType() ");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            AdminFeeDto result = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Picks the fee type's rows with the latest SRVC_EXP_DT; the filter does not
                // depend on when rows were last updated.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_SELECT_IRP_ADMIN_FEE_BY_TYPE);

                var cmdParam = new IDbDataParameter[1];
                cmdParam[0] = cmd.CreateParameter();
                cmdParam[0].ParameterName = _daoImpl.getParameterString("ADM_FEE_TYPE");
                cmdParam[0].Value = (feetype);

                _daoImpl.AddRange(cmd, cmdParam);
                rs = cmd.ExecuteReader();

                // As in FeatchRecordByFeeType, the last row read wins on a tie, and the result is
                // null when the type has no rows.
                while (rs.Read())
                {
                    result = rsToDtoForUpdate(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdminFeeDaoSql.FetchRecordByAdminFeeType()-" + e.Message, e);
                throw new DaoException("Exception in AdminFeeDaoSql.FetchRecordByAdminFeeType()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Ending of AdminFeeDaoSql.FetchRecordByAdminFeeType() ");
            return result;
        }

        /// <summary>
        /// This method deletes the exchRateDto
        /// </summary>
        /// <param name= "exchRateDto">exchRateDto</param>
        /// <returns> void</returns>
        public void deleteExchRate(ExchRateDto exchRateDto)
        {
            logger.debug("Entering of ExchRateDaoSql.deleteExchRate() ");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The DELETE matches on rate, country code and effective date together, so if the
                // DTO's rate differs from the stored one, nothing is deleted and no error is
                // raised.
                cmd = _daoImpl.CreateIDbCommand(conn, DELETE_EXCHNAGE_RATE);

                var cmdParams = _daoImpl.CreateIDbDataParameter(cmd, 3);
                _daoImpl.PopulateIDbDataParameter(cmdParams[0], "EXCHG_RATE", exchRateDto.getExchangeRate());
                _daoImpl.PopulateIDbDataParameter(cmdParams[1], "COUNTRY_CD", exchRateDto.getCountryCode());
                _daoImpl.PopulateIDbDataParameter(cmdParams[2], "EFF_DT", exchRateDto.getEffDate());

                _daoImpl.AddRange(cmd, cmdParams);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in  ExchRateDaoSql.deleteExchRate()[" +
                             SerializationUtil.InvokeMethods(exchRateDto) + "] - Exception @ " + e);
                throw new DaoException("SQLException @ ExchRateDaoSql.deleteExchRate() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  ExchRateDaoSql.deleteExchRate()[" +
                             SerializationUtil.InvokeMethods(exchRateDto) + "] - Exception @ " + e);
                throw new DaoException("Exception @ ExchRateDaoSql.deleteExchRate() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in  ExchRateDaoSql.deleteExchRate() - [" +
                                 SerializationUtil.InvokeMethods(exchRateDto) + "] Exception @ " + e);
                    throw new DaoException("SQLException @ ExchRateDaoSql.deleteExchRate() @ " + e.Message, e);
                }
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting of ExchRateDaoSql.deleteExchRate() ");
        }

        /// <summary>
        /// This method deletes the serviceFeeDto
        /// </summary>
        /// <param name= "serviceFeeDto">serviceFeeDto</param>
        /// <returns> void</returns>
        public void deleteServiceFee(ServiceFeeDto serviceFeeDto)
        {
            logger.debug("Entering in IfFeeDaoDaoSql.deleteServiceFee() ");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // A row is removed only if all five bound values, the fee amount included, match
                // it exactly; otherwise zero rows are deleted without error.
                cmd = _daoImpl.CreateIDbCommand(conn, DELETE_SERVICE_FEE);

                var cmdParams = _daoImpl.CreateIDbDataParameter(cmd, 5);

                _daoImpl.PopulateIDbDataParameter(cmdParams[0], "BASE_JUR", serviceFeeDto.getBaseJuris());
                _daoImpl.PopulateIDbDataParameter(cmdParams[1], "ADM_FEE_TYPE", serviceFeeDto.getAdminFeeType());
                _daoImpl.PopulateIDbDataParameter(cmdParams[2], "SRVC_EFF_DT", serviceFeeDto.getSrvcEffDate());
                _daoImpl.PopulateIDbDataParameter(cmdParams[3], "SRVC_EXP_DT", serviceFeeDto.getSrvcExpDate());
                _daoImpl.PopulateIDbDataParameter(cmdParams[4], "ADM_FEE_M", serviceFeeDto.getAdminFeeM());

                _daoImpl.AddRange(cmd, cmdParams);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in IfFeeDaoDaoSql.deleteServiceFee() - Exception : " + e);
                throw new DaoException("Exception : IfFeeDaoDaoSql.deleteServiceFee() : " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in IfFeeDaoDaoSql.deleteServiceFee() - Exception : " + e);
                    throw new DaoException("Exception : IfFeeDaoDaoSql.deleteServiceFee() : " + e.Message, e);
                }
            }
            logger.debug("Ending of IfFeeDaoDaoSql.deleteServiceFee() ");
        }

        /// <summary>
        /// This method fetches the latest record for the fee type
        /// </summary>
        /// <param name= "feetype">feetype</param>
        /// <returns> ServiceFeeDto</returns>
        public ServiceFeeDto FeatchRecordByFeeTypeSrviceDto(string feetype)
        {
            logger.debug("Entering in AdminFeeDaoSql.FeatchRecordByFeeTypeSrviceDto() ");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            List<ServiceFeeDto> serviceFeeDtoList = new List<ServiceFeeDto>();
            ServiceFeeDto serviceFeeDto = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_SELECT_ADMIN_FEE_BY__FEE_TYPE);
                var cmdParam = new IDbDataParameter[1];
                cmdParam[0] = cmd.CreateParameter();
                cmdParam[0].ParameterName = _daoImpl.getParameterString("ADM_FEE_TYPE");
                cmdParam[0].Value = (feetype);

                _daoImpl.AddRange(cmd, cmdParam);
                rs = cmd.ExecuteReader();
                // Only the first row is read, unlike FeatchRecordByFeeType, which keeps the last.
                // When rows tie on LAST_UPD_TS, which one is returned depends on the database's
                // row order. Null is returned when nothing matches.
                if (rs.Read())
                {
                    serviceFeeDto = new ServiceFeeDto();
                    serviceFeeDto.setBaseJuris(_daoImpl.getStringValue(rs, "BASE_JUR"));
                    serviceFeeDto.setAdminFeeType(_daoImpl.getStringValue(rs, "ADM_FEE_TYPE"));
                    serviceFeeDto.setSrvcEffDate(_daoImpl.getDateTimeValue(rs, "SRVC_EFF_DT"));
                    serviceFeeDto.setSrvcExpDate(_daoImpl.getDateTimeValue(rs, "SRVC_EXP_DT"));
                    serviceFeeDto.setAdminFeeM(_daoImpl.getDecimalValue(rs, "ADM_FEE_M"));
                    serviceFeeDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                    serviceFeeDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                    // OFFICE_ID goes through Convert.ToString, so a DBNull becomes an empty
                    // string.
                    serviceFeeDto.OfficeId = Convert.ToString(rs["OFFICE_ID"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdminFeeDaoSql.FeatchRecordByFeeTypeSrviceDto()-" + e.Message, e);
                throw new DaoException("Exception in AdminFeeDaoSql.FeatchRecordByFeeTypeSrviceDto()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Ending of AdminFeeDaoSql.FeatchRecordByFeeTypeSrviceDto ");
            return serviceFeeDto;
        }

        /// <summary>
        /// This method updates the records based on srvc exp date
        /// </summary>
        /// <param name= "serviceFeeDto">serviceFeeDto</param>
        /// <param name="SrvcExpDt">SrvcExpDt</param>
        /// <returns> void</returns>
        public void updateAdminFeesForServiceFeebySrviceExpDate(ServiceFeeDto serviceFeeDto, DateTime SrvcExpDt)
        {
            logger.debug("Entering in AdminFeeDaoSql.updateAdminFeesForServiceFeebySrviceExpDate() ");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The DTO's current expiry, bound as SRVC_EXP_DT, identifies the row, and
                // SrvcExpDt, bound as SRVC_EXP_DT_NEW, replaces it. For example, a row whose
                // expiry equals the DTO's gets SrvcExpDt as its new expiry along with the DTO's
                // fee amount.
                cmd = _daoImpl.CreateIDbCommand(conn, UPDATE_FEES_AND_EXP_DATE);

                var cmdParams = _daoImpl.CreateIDbDataParameter(cmd, 6);

                _daoImpl.PopulateIDbDataParameter(cmdParams[0], "ADM_FEE_M", serviceFeeDto.getAdminFeeM());
                _daoImpl.PopulateIDbDataParameter(cmdParams[1], "BASE_JUR", serviceFeeDto.getBaseJuris());
                _daoImpl.PopulateIDbDataParameter(cmdParams[2], "ADM_FEE_TYPE", serviceFeeDto.getAdminFeeType());
                _daoImpl.PopulateIDbDataParameter(cmdParams[3], "SRVC_EFF_DT", serviceFeeDto.getSrvcEffDate());
                _daoImpl.PopulateIDbDataParameter(cmdParams[4], "SRVC_EXP_DT", serviceFeeDto.getSrvcExpDate());
                _daoImpl.PopulateIDbDataParameter(cmdParams[5], "SRVC_EXP_DT_NEW", SrvcExpDt);

                _daoImpl.AddRange(cmd, cmdParams);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdminFeeDaoSql.updateAdminFeesForServiceFeebySrviceExpDate() - Exception :input: " + e);
                throw new DaoException("Exception : AdminFeeDaoSql.updateAdminFeesForServiceFeebySrviceExpDate() : " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in AdminFeeDaoSql.updateAdminFeesForServiceFeebySrviceExpDate() - Exception :input: " + e);
                    throw new DaoException("Exception : AdminFeeDaoSql.updateAdminFeesForServiceFeebySrviceExpDate() : " + e.Message, e);
                }
            }
            logger.debug("Ending of AdminFeeDaoSql.updateAdminFeesForServiceFeebySrviceExpDate() ");
        }

        /// <summary>
        /// Eight-column insert that also writes OFFICE_ID. Its column list is in a different order
        /// from SQL_INSERT_ADMIN_FEE, but within this statement the VALUES placeholders follow the
        /// same order. The static SQL fields are built once per type, while the instance fields
        /// above are built per instance.
        /// </summary>
        private static string INSERT_ADMIN_FEES = "INSERT INTO " + BasicDao.SCHEMA_TRANS + ".MCS_SRVC_FEE          " +
                                   @"
                          (ADM_FEE_M,                                 " +
                                   @"
                           ADM_FEE_TYPE,                              " +
                                   @"
                           BASE_JUR,                                  " +
                                   @"
                           LAST_UPD_TS,                               " +
                                   @"
                           LAST_UPD_USERID,                           " +
                                   @"
                           SRVC_EFF_DT,                               " +
                                   @"
                           SRVC_EXP_DT,
                           OFFICE_ID)                               " +
                                   @"
                    VALUES                                            " +
                                   @"
                          (@ADM_FEE_M,@ADM_FEE_TYPE,@BASE_JUR,@LAST_UPD_TS,@LAST_UPD_USERID,@SRVC_EFF_DT,@SRVC_EXP_DT,@OFFICE_ID)";

        private static string UPDATE_FEES = "UPDATE " + BasicDao.SCHEMA_TRANS + ".MCS_SRVC_FEE     " +
                                            @"
                                SET ADM_FEE_M =@ADM_FEE_M ,  " +
                                            @"
                              SRVC_EXP_DT =@SRVC_EXP_DT                                                                " +
                                            @"
                                WHERE BASE_JUR =@BASE_JUR AND " +
                                            @"
                                      ADM_FEE_TYPE =@ADM_FEE_TYPE AND " +
                                            @"
                                      SRVC_EFF_DT =@SRVC_EFF_DT AND " +
                                            @"
                                     SRVC_EXP_DT =@OLD_SRVC_EXP_DT";


        /// <summary>
        /// Moves the expiry of the latest period forward and stamps user, timestamp and office. The
        /// subquery's MAX is taken across every jurisdiction of the fee type, and the outer WHERE
        /// then limits the update to this jurisdiction.
        /// </summary>
        private static string UPDATE_FEES_AT_ADD = "UPDATE " + BasicDao.SCHEMA_TRANS + ".MCS_SRVC_FEE  " +
                                                   @"
                                SET SRVC_EXP_DT =@SRVC_EXP_DT,                       " +
                                                   @"
                                LAST_UPD_USERID   =@LAST_UPD_USERID,                                        " +
                                                   @"
                                LAST_UPD_TS  =@LAST_UPD_TS,
                                OFFICE_ID =@OFFICE_ID            " +
                                                   @"
                                WHERE BASE_JUR =@BASE_JUR AND " +
                                                   @"
                                      ADM_FEE_TYPE =@ADM_FEE_TYPE AND " +
                                                   @"
                                      SRVC_EXP_DT = (SELECT MAX(SRVC_EXP_DT)                                   " + @"
                                      FROM " + BasicDao.SCHEMA_TRANS + ".MCS_SRVC_FEE WHERE ADM_FEE_TYPE =@ADM_FEE_TYPE)";

        /// <summary>
        /// Lives in the SCHEMA_CD schema rather than SCHEMA_TRANS, like the other exchange-rate
        /// statements.
        /// </summary>
        private static string UPDATE_EXCHNAGE_RATE = "UPDATE " + BasicDao.SCHEMA_CD + @".MCS_EXCHG_RATE 
            SET EXCHG_RATE =@EXCHG_RATE
             WHERE COUNTRY_CD =@COUNTRY_CD AND EFF_DT =@EFF_DT ";

        /// <summary>
        /// Selects all fee rows with OFFICE_ID; the order puts each fee type's newest effective
        /// date first.
        /// </summary>
        private static string SQL_SEARCH_FLEET_ACC = "SELECT ADM_FEE_M,                                 " +
                                                     @"
                           ADM_FEE_TYPE,                              " +
                                                     @"
                           BASE_JUR,                                  " +
                                                     @"
                           LAST_UPD_TS,                               " +
                                                     @"
                           LAST_UPD_USERID,                           " +
                                                     @"
                           SRVC_EFF_DT,                               " +
                                                     @"
                           SRVC_EXP_DT, OFFICE_ID                                " + @"
                    FROM                                              " +
                                                     @"
                    " + BasicDao.SCHEMA_TRANS +
                                                     @".MCS_SRVC_FEE   order by ADM_FEE_TYPE,SRVC_EFF_DT desc                        
                   ";

        /// <summary>
        /// SELECT * returns every column, and fetchExchRate picks out the ones it maps by name.
        /// </summary>
        private static string SQL_EXCHG_RATE = " SELECT *" + @"
              FROM " + BasicDao.SCHEMA_CD + ".MCS_EXCHG_RATE order by EFF_DT desc ";

        /// <summary>
        /// Seven placeholders, filled in the same order by insertExchRate.
        /// </summary>
        private static string SQL_INS_EXCH_TBL = " INSERT INTO " + BasicDao.SCHEMA_CD + @".MCS_EXCHG_RATE 
       (COUNTRY_CD,EFF_DT,EXCHG_RATE,LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID,WORKSTATION_ID)
VALUES(@COUNTRY_CD,@EFF_DT,@EXCHG_RATE,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID,@WORKSTATION_ID)";

        /// <summary>
        /// Rate, country code and effective date must all match for a row to be removed.
        /// </summary>
        private static string DELETE_EXCHNAGE_RATE = "DELETE FROM " + BasicDao.SCHEMA_CD +
                                                     @".MCS_EXCHG_RATE 
            WHERE  EXCHG_RATE =@EXCHG_RATE AND COUNTRY_CD =@COUNTRY_CD AND EFF_DT =@EFF_DT ";

        /// <summary>
        /// All five conditions must hold; LAST_UPD and OFFICE_ID columns play no part in matching.
        /// </summary>
        private static string DELETE_SERVICE_FEE = "DELETE FROM " + BasicDao.SCHEMA_TRANS + @".MCS_SRVC_FEE 
                                    WHERE  BASE_JUR =@BASE_JUR AND 
                                           ADM_FEE_TYPE =@ADM_FEE_TYPE AND 
                                           SRVC_EFF_DT =@SRVC_EFF_DT AND 
                                           SRVC_EXP_DT =@SRVC_EXP_DT AND 
                                           ADM_FEE_M =@ADM_FEE_M";

        /// <summary>
        /// SRVC_EXP_DT locates the row and SRVC_EXP_DT_NEW becomes its expiry, along with the new
        /// amount.
        /// </summary>
        private static string UPDATE_FEES_AND_EXP_DATE = "UPDATE " + BasicDao.SCHEMA_TRANS + ".MCS_SRVC_FEE     " +
                                                         @"
                                SET ADM_FEE_M =@ADM_FEE_M, SRVC_EXP_DT=@SRVC_EXP_DT_NEW                                                                  " +
                                                         @"
                                WHERE BASE_JUR =@BASE_JUR AND " +
                                                         @"
                                      ADM_FEE_TYPE =@ADM_FEE_TYPE AND " +
                                                         @"
                                      SRVC_EFF_DT =@SRVC_EFF_DT AND " +
                                                         @"
                                      SRVC_EXP_DT =@SRVC_EXP_DT";

        /// <summary>
        /// This method fetches the Client Dto 
        /// </summary>
        /// <param name="tin">tin</param>
        /// <returns> EntClientDto</returns>
        public EntClientDto fetchCanwithTin(int tin)
        {
            logger.debug("Entering in AdminFeeDaoSql.fetchCanwithTin() ");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            // A new empty DTO is returned when no client has this TIN, so callers get an object
            // with default fields rather than null.
            EntClientDto entClientDto = new EntClientDto();

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SEARCH_TIN_WITH_CAN);

                IDbDataParameter cmdParam = cmd.CreateParameter();
                // One TIN parameter is bound; the SQL refers to @TIN twice, in the outer filter
                // and in the MAX(UID1) subquery, and both uses take this one value.
                _daoImpl.PopulateIDbDataParameter(cmdParam, "TIN", tin);
                cmd.Parameters.Add(cmdParam);

                rs = cmd.ExecuteReader();

                // The query is meant to yield the single row with the highest UID1 for the TIN, so
                // only the first row is read.
                if (rs.Read())
                {

                    entClientDto.setCan(_daoImpl.getIntValue(rs, "CAN"));
                    entClientDto.setUid(_daoImpl.getIntValue(rs, "UID1"));
                    entClientDto.setTinType(_daoImpl.getStringValue(rs, "TIN_TYPE"));
                    entClientDto.setTin(_daoImpl.getIntValue(rs, "TIN"));
                    entClientDto.setClientAppType(_daoImpl.getStringValue(rs, "CLIENT_APP_TYPE"));
                    entClientDto.setClientStatus(_daoImpl.getStringValue(rs, "CLIENT_STATUS"));
                    // setUsdotNo is called here with DUP_CAN and again below with USDOT_NBR, so
                    // the value left in the DTO is USDOT_NBR's.
                    entClientDto.setUsdotNo(_daoImpl.getIntValue(rs, "DUP_CAN"));
                    entClientDto.setClientType(_daoImpl.getStringValue(rs, "CLIENT_TYPE"));
                    entClientDto.setUsdotNo(_daoImpl.getIntValue(rs, "USDOT_NBR"));
                    entClientDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                    entClientDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                    entClientDto.setComment(_daoImpl.getStringValue(rs, "MCS_COMMENT"));
                    entClientDto.setIrpLegacyNbr(_daoImpl.getIntValue(rs, "LEGACY_IRP_NBR"));
                    entClientDto.setRecordRetentionF(_daoImpl.getStringValue(rs, "RECORD_RETENTION_F"));
                    entClientDto.setRetentionDate(_daoImpl.getDateTimeValue(rs, "RETENTION_DT"));
                    entClientDto.setNSFFlag(_daoImpl.getStringValue(rs, "NSF_F"));
                    entClientDto.CredLangPref = _daoImpl.getStringValue(rs, "CRED_LANG_PREF");
                    entClientDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                    entClientDto.OwnerRin = (_daoImpl.getIntValue(rs, "OWNER_RIN"));
                    entClientDto.carrierType = _daoImpl.getStringValue(rs, "CARRIER_TYPE");
                    entClientDto.regType = _daoImpl.getStringValue(rs, "REG_TYPE");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  AdminFeeDaoSql.fetchCanwithTin()-" + e.Message, e);
                // A plain Exception is thrown here rather than DaoException, so callers that catch
                // only DaoException will not catch failures from this method.
                throw new Exception("Exception in AdminFeeDaoSql.fetchTinwithCan()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                // Unlike InsertAdminFee and the other fee-table methods, the command is also
                // disposed before the connection is closed.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting from AdminFeeDaoSql.fetchCanwithTin() ");

            return entClientDto;
        }

        /// <summary>
        /// Picks the client row with the highest UID1 among all rows sharing the TIN.
        /// </summary>
        private static readonly string SEARCH_TIN_WITH_CAN = "SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT C WHERE TIN=@TIN AND
         C.UID1=(SELECT MAX(UID1) FROM " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT WHERE TIN = @TIN)  ";
    }
}
