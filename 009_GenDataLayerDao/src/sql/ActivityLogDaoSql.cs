/*
 * Writes, updates and reads rows of the MCS_USER_ACTIVITY table, and draws new ids from the
 * SEQ_MCS_USER_ACTIVITY__USER_ACTIVITY_UID sequence. Each public method opens its own connection
 * with getDatabaseConnection and builds a text command with CreateDBCommand. It then fills a
 * parameter array sized beforehand, runs the statement and closes the connection in finally.
 * Database errors are logged with the inputs, then rethrown wrapped in a plain Exception. Read
 * rows are turned into ActivityLogDto objects by rsToDto, which relies on the base class helpers
 * that swap NULL columns for 0, empty strings or DateTime.MinValue.
 */
using GenDataLayer;
using GenUtil.Dto;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;


namespace GenDataLayer.Dao.Sql
{
    public class ActivityLogDaoSql : BasicDaoSql, ActivityLogDao
    {
        /// <summary>
        /// One logger is shared by all instances; it writes the entry and exit debug lines and the
        /// fatal error lines.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ActivityLogDaoSql));

        /// <summary>
        /// Lists 29 columns and 29 matching named parameters. The parameter count given to
        /// CreateDBParameter in addActivityToLog must stay equal to this list and to the number of
        /// PopulateDBParameter calls there.
        /// </summary>
        private string SQL_INS_ACT_LOG =
        @"INSERT INTO " + SCHEMA + @".MCS_USER_ACTIVITY      
      (ACCOUNT_NBR,                              
       ACTIVITY_CODE,                            
       APPLICATION_TYPE,                         
       FL_EXP_CCYY,                              
       FL_EXP_MM,                                
       FL_NBR,                                   
       FUEL_TYPE,                                
       IP_ADDR,                                  
       LAST_UPD_TS,                              
       LAST_UPD_USERID,                          
       SUP_NBR,                                  
       USER_ID,                                  
       USER_TS,                                  
       VEH_ID,                                   
       WEB_USER,                                 
       OFFICE_ID,                                
       WORKSTATION_ID,
       PERMIT_CD,
       PERMIT_CCYY, PERMIT_MM , 
       SEQ_NBR,PERMIT_SEQ_NBR,APPLICATION_NBR,PERMIT_NBR,PERMIT_CATEGORY,ACTIVITY_DETAILS,KEY_NAME,KEY_IDX,USER_ACTIVITY_UID)                       
VALUES                                           
      (@ACCOUNT_NBR,                             
       @ACTIVITY_CODE,                           
       @APPLICATION_TYPE,                        
       @FL_EXP_CCYY,                             
       @FL_EXP_MM,                               
       @FL_NBR,                                  
       @FUEL_TYPE,                               
       @IP_ADDR,                                 
       @LAST_UPD_TS,                             
       @LAST_UPD_USERID,                         
       @SUP_NBR,                                 
       @USER_ID,                                 
       @USER_TS,                                 
       @VEH_ID,                                  
       @WEB_USER,                                
       @OFFICE_ID,                               
       @WORKSTATION_ID,
       @PERMIT_CD,
       @PERMIT_CCYY, @PERMIT_MM , 
       @SEQ_NBR,@PERMIT_SEQ_NBR,@APPLICATION_NBR,@PERMIT_NBR,@PERMIT_CATEGORY,@ACTIVITY_DETAILS,@KEY_NAME,@KEY_IDX,@USER_ACTIVITY_UID)";

        /// <summary>
        /// Has no WHERE clause of its own; getMcsUserActivity appends the filter text it builds
        /// directly after this string.
        /// </summary>
        private string SQL_GET_MCS_USER_ACTIVITY = "SELECT * FROM " + SCHEMA + ".MCS_USER_ACTIVITY ";

        /// <summary>
        /// Each run advances the database sequence, so every call returns a new value even when it
        /// is never inserted; the column alias seq is the name getUserActivityUid reads.
        /// </summary>
        private static string SQL_USERACTIVITYUID = "SELECT NEXT VALUE FOR " + SCHEMA + ".SEQ_MCS_USER_ACTIVITY__USER_ACTIVITY_UID AS seq";

        /// <summary>
        /// SQL to update MCS_USER_ACTIVITY
        /// </summary>
        private static string SQL_UPD_MCS_USER_ACTIVITY =
        @"UPDATE " + SCHEMA + @".MCS_USER_ACTIVITY
                SET
                    PERMIT_NBR = @PERMIT_NBR,
                    ACTIVITY_DETAILS = @ACTIVITY_DETAILS,
                    LAST_UPD_TS = @LAST_UPD_TS,
                    LAST_UPD_USERID = @LAST_UPD_USERID
                WHERE USER_ID = @USER_ID 
                    AND ACTIVITY_CODE = @ACTIVITY_CODE 
                    AND KEY_IDX = @KEY_IDX
                    AND APPLICATION_NBR = @APPLICATION_NBR
                    AND VEH_ID = @VEH_ID
                    ";


        #region ActivityLogDao Members

        /// <summary>
        /// This method add the activity to log.
        /// </summary>
        /// <param name="logMode"></param>
        /// <param name="activityLogDto"></param>
        public void addActivityToLog(char logMode, ActivityLogDto activityLogDto)
        {
            // The row is inserted with a single INSERT built from the DTO. Under SqlClient,
            // parameters bind by name, so they can be filled in an order different from the column
            // list.
            logger.debug("entering ActivityLogDaoSql.addActivityToLog()");

            DbConnection con = null;
            DbCommand pstmt = null;
            DbDataReader rs = null;

            // Collects the arguments for the error log text built in the catch blocks.
            Dictionary<string, object> objArray = new Dictionary<string, object>();
            objArray.Add("logMode", logMode);

            try
            {
                con = getDatabaseConnection();

                pstmt = CreateDBCommand(con, SQL_INS_ACT_LOG);

                // The count 29 must equal the number of PopulateDBParameter calls below. Fewer
                // slots throws IndexOutOfRangeException. Extra slots would be added to the command
                // with no name or value.
                DbParameter[] para = CreateDBParameter(pstmt, 29);

                int index = 0;
                // PopulateDBParameter uppercases every string value, so text fields such as
                // ACTIVITY_DETAILS and IP_ADDR are stored in upper case. Null values become
                // DBNull, and DateTime.MinValue becomes DBNull.
                PopulateDBParameter(para[index++], "USER_ID", activityLogDto.UserId);
                PopulateDBParameter(para[index++], "USER_TS", activityLogDto.UserTimeStamp);
                PopulateDBParameter(para[index++], "IP_ADDR", activityLogDto.IpAddress);
                PopulateDBParameter(para[index++], "ACTIVITY_CODE", activityLogDto.ActivityCode);
                PopulateDBParameter(para[index++], "APPLICATION_TYPE", activityLogDto.AppType);
                PopulateDBParameter(para[index++], "FL_EXP_CCYY", activityLogDto.FleetExpCcYy);
                PopulateDBParameter(para[index++], "FL_EXP_MM", activityLogDto.FltExpMm);
                PopulateDBParameter(para[index++], "VEH_ID", activityLogDto.VehicleNbr);
                PopulateDBParameter(para[index++], "ACCOUNT_NBR", activityLogDto.AccountNo);
                PopulateDBParameter(para[index++], "FL_NBR", activityLogDto.FltNbr);
                PopulateDBParameter(para[index++], "SUP_NBR", activityLogDto.SuppNo);
                PopulateDBParameter(para[index++], "FUEL_TYPE", activityLogDto.FuelType);
                PopulateDBParameter(para[index++], "WEB_USER", activityLogDto.WebUser);
                PopulateDBParameter(para[index++], "LAST_UPD_TS", activityLogDto.LastUpdTs);
                // A null LastUpdUserId throws NullReferenceException here, before any SQL runs;
                // the general catch below logs it and rethrows it wrapped.
                PopulateDBParameter(para[index++], "LAST_UPD_USERID", activityLogDto.LastUpdUserId.ToUpper());
                PopulateDBParameter(para[index++], "OFFICE_ID", activityLogDto.OfficeId);
                PopulateDBParameter(para[index++], "WORKSTATION_ID", activityLogDto.WorkStationId);
                PopulateDBParameter(para[index++], "PERMIT_CD", activityLogDto.PermitCode);
                PopulateDBParameter(para[index++], "PERMIT_CCYY", activityLogDto.PermitYear);
                PopulateDBParameter(para[index++], "SEQ_NBR", activityLogDto.SequenceNbr);
                PopulateDBParameter(para[index++], "PERMIT_SEQ_NBR", activityLogDto.PermitSequenceNbr);
                PopulateDBParameter(para[index++], "APPLICATION_NBR", activityLogDto.ApplicationNbr);
                PopulateDBParameter(para[index++], "PERMIT_NBR", activityLogDto.PermitNbr);
                PopulateDBParameter(para[index++], "PERMIT_CATEGORY", activityLogDto.PermitCatagery);
                PopulateDBParameter(para[index++], "ACTIVITY_DETAILS", activityLogDto.ActivityDetails);
                PopulateDBParameter(para[index++], "PERMIT_MM", activityLogDto.PermitMm);
                PopulateDBParameter(para[index++], "KEY_NAME", activityLogDto.KeyName);
                PopulateDBParameter(para[index++], "KEY_IDX", activityLogDto.KeyIndex);
                // The id comes from the DTO as set by the caller; getUserActivityUid in this class
                // is one way to obtain a fresh sequence value for it.
                PopulateDBParameter(para[index++], "USER_ACTIVITY_UID", activityLogDto.UserActivityUid);

                pstmt.Parameters.AddRange(para);

                pstmt.ExecuteNonQuery();
            }
            catch (DbException dbex)
            {
                // AppUtil.InvokeMethods adds the DTO's contents to the logged data, so the fatal
                // entry shows the values that failed to insert.
                String data = AppUtil.GiveStringOfParas(objArray) + AppUtil.InvokeMethods(activityLogDto);
                logger.fatal("Exception in ActivityLogDaoSql.addActivityToLog() -Data[" + data + "] Exception @ " + dbex.Message, dbex);
                // Callers always receive a plain Exception, with the original exception kept as
                // the inner exception.
                throw new Exception("Exception @ ActivityLogDaoSql.addActivityToLog() @ " + dbex.Message, dbex);
            }
            catch (Exception ex)
            {
                String data = AppUtil.GiveStringOfParas(objArray) + AppUtil.InvokeMethods(activityLogDto);
                logger.fatal("Exception in ActivityLogDaoSql.addActivityToLog() -Data[" + data + "] Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ ActivityLogDaoSql.addActivityToLog() @ " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                // The connection is closed in finally, so it is released whether the insert
                // succeeds or throws.
                if (con != null)
                {
                    con.Close();
                }
                if (pstmt != null)
                {
                    pstmt.Dispose();
                }
            }

            logger.debug("exiting ActivityLogDaoSql.addActivityToLog()");
        }

        #endregion

        #region ActivityLogDao Members

        /// <summary>
        /// This method updates the Mcs User Activity.
        /// </summary>
        /// <param name="activityLogDto"></param>
        public void updateMcsUserActivity(ActivityLogDto activityLogDto)
        {
            // Sets PERMIT_NBR and ACTIVITY_DETAILS, plus the last-update stamp, on the rows that
            // match the DTO's user, activity code, key index, application number and vehicle id.
            // Zero matching rows is not treated as an error.
            logger.debug("entering ActivityLogDaoSql.updateMcsUserActivity()");

            DbConnection con = null;
            DbCommand pstmt = null;

            Dictionary<string, object> objArray = new Dictionary<string, object>();
            objArray.Add("activityLogDto", activityLogDto);

            try
            {
                con = getDatabaseConnection();

                pstmt = CreateDBCommand(con, SQL_UPD_MCS_USER_ACTIVITY);

                // The count 9 must equal the number of PopulateDBParameter calls below; the set
                // covers the four SET columns and the five WHERE columns of
                // SQL_UPD_MCS_USER_ACTIVITY.
                DbParameter[] para = CreateDBParameter(pstmt, 9);
    
                int index = 0;
                PopulateDBParameter(para[index++], "USER_ID", activityLogDto.UserId);
                PopulateDBParameter(para[index++], "ACTIVITY_CODE", activityLogDto.ActivityCode);
                PopulateDBParameter(para[index++], "LAST_UPD_TS", activityLogDto.LastUpdTs);
                // As in addActivityToLog, a null LastUpdUserId throws here and comes back wrapped
                // by the general catch.
                PopulateDBParameter(para[index++], "LAST_UPD_USERID", activityLogDto.LastUpdUserId.ToUpper());
                PopulateDBParameter(para[index++], "APPLICATION_NBR", activityLogDto.ApplicationNbr);
                PopulateDBParameter(para[index++], "PERMIT_NBR", activityLogDto.PermitNbr);
                PopulateDBParameter(para[index++], "ACTIVITY_DETAILS", activityLogDto.ActivityDetails);
                PopulateDBParameter(para[index++], "KEY_IDX", activityLogDto.KeyIndex);
                // The WHERE value for VEH_ID is taken from the DTO's VehId property, while
                // addActivityToLog writes VEH_ID from VehicleNbr.
                PopulateDBParameter(para[index++], "VEH_ID", activityLogDto.VehId);
 
                pstmt.Parameters.AddRange(para);

                pstmt.ExecuteNonQuery();
            }
            catch (DbException dbex)
            {
                String data = AppUtil.GiveStringOfParas(objArray) + AppUtil.InvokeMethods(activityLogDto);
                logger.fatal("Exception in ActivityLogDaoSql.updateMcsUserActivity() -Data[" + data + "] Exception @ " + dbex.Message, dbex);
                throw new Exception("Exception @ ActivityLogDaoSql.updateMcsUserActivity() @ " + dbex.Message, dbex);
            }
            catch (Exception ex)
            {
                String data = AppUtil.GiveStringOfParas(objArray) + AppUtil.InvokeMethods(activityLogDto);
                logger.fatal("Exception in ActivityLogDaoSql.updateMcsUserActivity() -Data[" + data + "] Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ ActivityLogDaoSql.updateMcsUserActivity() @ " + ex.Message, ex);
            }
            finally
            {
                if (con != null)
                {
                    con.Close();
                }
                if (pstmt != null)
                {
                    pstmt.Dispose();
                }
            }

            logger.debug("exiting ActivityLogDaoSql.updateMcsUserActivity()");
        }

        #endregion


        #region ActivityLogDao Members

        /// <summary>
        /// This method gets the Mcs User Activity
        /// </summary>
        /// <param name="accountNumber"></param>
        /// <param name="appNbr"></param>
        /// <param name="activityCode"></param>
        /// <param name="invId"></param>
        /// <param name="payRefId"></param>
        /// <returns>List of Mcs User Activity </returns>
        public List<ActivityLogDto> getMcsUserActivity(int accountNumber, string appNbr, string activityCode, int invId, int payRefId)
        {
            // Each filter argument is used only when it is set: positive numbers, or strings that
            // are not null. An empty string still counts as set and filters on that value. With no
            // filters set, every row of the table is returned.
            logger.debug("entering ActivityLogDaoSql.getMcsUserActivity()");

            DbConnection con = null;
            DbCommand pstmt = null;
            List<ActivityLogDto> activityLogList = new List<ActivityLogDto>();
            Dictionary<string, object> objArray = new Dictionary<string, object>();
            objArray.Add("appNbr", appNbr);
            DbDataReader rs = null;

            try
            {
                // The filter text and the parameters are built in two passes over the same five
                // conditions, in the same order. paramNo from the first pass sizes the array, and
                // index in the second pass fills it. Adding a filter means changing both passes
                // the same way.
                string stmt = SQL_GET_MCS_USER_ACTIVITY;
                string tempQuery = "";
                int paramNo = 0;
                int index = 0;
                
                if (accountNumber > 0)
                {
                    tempQuery = ConcateSqlQueryUtil.concateSqlQuery(tempQuery, "ACCOUNT_NBR = @ACCOUNT_NBR \n");
                    paramNo++;
                }
                if (appNbr != null)
                {
                    tempQuery = ConcateSqlQueryUtil.concateSqlQuery(tempQuery, "APPLICATION_NBR = @APPLICATION_NBR \n");
                    paramNo++;
                }
                if (activityCode != null)
                {
                    // Only one value is bound, so the IN list holds a single parameter; a
                    // comma-separated string is compared as one whole value.
                    tempQuery = ConcateSqlQueryUtil.concateSqlQuery(tempQuery, "ACTIVITY_CODE IN (@ACTIVITY_CODE) \n");
                    paramNo++;
                }
                if (invId > 0)
                {
                    // invId filters the KEY_IDX column, and payRefId on the next condition filters
                    // VEH_ID.
                    tempQuery = ConcateSqlQueryUtil.concateSqlQuery(tempQuery, "KEY_IDX = @KEY_IDX \n");
                    paramNo++;
                }
                if (payRefId > 0)
                {
                    tempQuery = ConcateSqlQueryUtil.concateSqlQuery(tempQuery, "VEH_ID = @VEH_ID \n");
                    paramNo++;
                }

                // Example: accountNumber 5, appNbr "A1", activityCode null, invId 0 and payRefId 0
                // give paramNo 2. The text carries only the ACCOUNT_NBR and APPLICATION_NBR
                // conditions, and para[0] and para[1] are filled below.
                string completeSqlQuery = stmt + tempQuery;
                con = getDatabaseConnection();
                pstmt = CreateDBCommand(con, completeSqlQuery);

                DbParameter[] para = CreateDBParameter(pstmt, paramNo);

                if (accountNumber > 0)
                {
                    PopulateDBParameter(para[index++], "ACCOUNT_NBR", accountNumber);
                }
                if (appNbr != null)
                {
                    // appNbr is uppercased by PopulateDBParameter, so matching depends on the
                    // stored APPLICATION_NBR values being upper case or on the column's collation.
                    PopulateDBParameter(para[index++], "APPLICATION_NBR", appNbr);
                }
                if (activityCode != null)
                {
                    PopulateDBParameter(para[index++], "ACTIVITY_CODE", activityCode);
                }
                if (invId > 0)
                {
                    PopulateDBParameter(para[index++], "KEY_IDX", invId);
                }
                if (payRefId > 0)
                {
                    PopulateDBParameter(para[index++], "VEH_ID", payRefId);
                }

                pstmt.Parameters.AddRange(para);

                rs = pstmt.ExecuteReader();

                // Every returned row becomes one DTO; no match gives an empty list, never null.
                while (rs.Read())
                {
                    activityLogList.Add(rsToDto(rs));
                }
            }
            catch (DbException dbex)
            {
                String data = AppUtil.GiveStringOfParas(objArray);
                logger.fatal("Exception in ActivityLogDaoSql.getMcsUserActivity() -Data[" + data + "] Exception @ " + dbex.Message, dbex);
                throw new Exception("Exception @ ActivityLogDaoSql.getMcsUserActivity() @ " + dbex.Message, dbex);
            }
            finally
            {
                if (pstmt != null)
                {
                    pstmt.Dispose();
                }
                if (con != null)
                {
                    con.Close();
                }
                if (rs != null)
                {
                    rs.Close();
                }
            }

            logger.debug("exiting ActivityLogDaoSql.getMcsUserActivity()");
            return activityLogList;
        }

        #endregion

        #region ActivityLogDao Members

        /// <summary>
        /// This method gets the next User Activity Uid from the sequence
        /// </summary>
        /// <returns>Next User Activity Uid</returns>
        public long getUserActivityUid()
        {
            // Fetches one value from the sequence on its own connection. The value is not tied to
            // any insert.
            logger.debug("Entering ActivityLogDaoSql.getUserActivityUid()");

            DbConnection con = null;
            DbCommand pstmt = null;
            DbDataReader rs = null;
            // Stays 1 if the query returns no row, so 1 is what the method returns in that case.
            long userActivityUid = 1;

            try
            {
                con = getDatabaseConnection();

                pstmt = CreateDBCommand(con, SQL_USERACTIVITYUID);

                rs = pstmt.ExecuteReader();

                // The sequence query yields one row; if more came, the last value read would win.
                while (rs.Read())
                {
                    // The sequence value is read as a 64-bit integer to match the long return
                    // type.
                    userActivityUid = Convert.ToInt64(rs["seq"]);
                }
            }
            catch (Exception ex)
            {
                // Only the message is written to the log here; the full exception travels on as
                // the inner exception of the rethrown one.
                logger.fatal("Exception in ActivityLogDaoSql.getUserActivityUid():" + ex.Message);
                throw new Exception("Exception in ActivityLogDaoSql.getUserActivityUid():" + ex.Message, ex);
            }
            finally
            {
                if (con != null)
                {
                    con.Close();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (pstmt != null)
                {
                    pstmt.Dispose();
                }
            }

            logger.debug("Exiting ActivityLogDaoSql.getUserActivityUid()");

            return userActivityUid;
        }

        #endregion

        /// <summary>
        /// Maps the reader's current row, so it must be called after a successful Read(). A null
        /// reader gives a null DTO. Every column named below must be in the result set, which
        /// SELECT * supplies. NULL columns come back as 0, an empty string or DateTime.MinValue,
        /// not as null, and strings are trimmed.
        /// </summary>
        private ActivityLogDto rsToDto(DbDataReader dr)
        {
            ActivityLogDto activityLogDto = null;

            if (dr != null)
            {
                activityLogDto = new ActivityLogDto();
 
                activityLogDto.UserId = getStringValue(dr, "USER_ID");
                activityLogDto.UserTimeStamp = getDateTimeValue(dr, "USER_TS");
                activityLogDto.IpAddress = getStringValue(dr, "IP_ADDR");
                activityLogDto.ActivityCode = getStringValue(dr, "ACTIVITY_CODE");
                activityLogDto.AppType = getStringValue(dr, "APPLICATION_TYPE");
                activityLogDto.FleetExpCcYy = getIntValue(dr, "FL_EXP_CCYY");
                activityLogDto.FltExpMm = getIntValue(dr, "FL_EXP_MM");
                activityLogDto.VehicleNbr = getIntValue(dr, "VEH_ID");
                activityLogDto.AccountNo = getIntValue(dr, "ACCOUNT_NBR");
                activityLogDto.FltNbr = getIntValue(dr, "FL_NBR");
                activityLogDto.SuppNo = getIntValue(dr, "SUP_NBR");
                activityLogDto.FuelType = getStringValue(dr, "FUEL_TYPE");
                activityLogDto.WebUser = getStringValue(dr, "WEB_USER");
                activityLogDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                activityLogDto.LastUpdUserId = getStringValue(dr, "LAST_UPD_USERID");
                activityLogDto.OfficeId = getStringValue(dr, "OFFICE_ID");
                activityLogDto.WorkStationId = getStringValue(dr, "WORKSTATION_ID");
                activityLogDto.PermitCode = getStringValue(dr, "PERMIT_CD");
                // PERMIT_CCYY and PERMIT_MM are read as short through Convert.ToInt16; a stored
                // value outside the short range throws OverflowException.
                activityLogDto.PermitYear = getShortValue(dr, "PERMIT_CCYY");
                activityLogDto.SequenceNbr = getIntValue(dr, "SEQ_NBR");
                activityLogDto.PermitSequenceNbr = getIntValue(dr, "PERMIT_SEQ_NBR");
                activityLogDto.ApplicationNbr = getIntValue(dr, "APPLICATION_NBR");
                activityLogDto.PermitNbr = getStringValue(dr, "PERMIT_NBR");
                activityLogDto.PermitCatagery = getStringValue(dr, "PERMIT_CATEGORY");
                activityLogDto.ActivityDetails = getStringValue(dr, "ACTIVITY_DETAILS");
                activityLogDto.PermitMm = getShortValue(dr, "PERMIT_MM");
                activityLogDto.KeyName = getStringValue(dr, "KEY_NAME");
                // KEY_IDX is read as a string here, while getMcsUserActivity binds it from an int
                // when filtering.
                activityLogDto.KeyIndex = getStringValue(dr, "KEY_IDX");
                activityLogDto.UserActivityUid = getLongValue(dr, "USER_ACTIVITY_UID");
            }
            return activityLogDto;
        }
    }
}
