using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// The constructor, the insert of one MCS_USER_ACTIVITY row, the next activity key, and the
    /// SQL texts that the report pieces of this class build on. The insert and the key are ported
    /// from the legacy GenDataLayer ActivityLogDaoSql onto IDao.
    /// </summary>
    public partial class ActivityLogDaoSql : Utility.Standard.DataLayer.Abstract.BasicDao, ActivityLogDao
    {
        public ActivityLogDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(ActivityLogDaoSql));
            _isInitialized = true;
        }

        #region SQL

        /// <summary>
        /// Column list and VALUES list must stay in matching order; parameters are bound by name.
        /// </summary>
        private static string SQL_INS_ACT_LOG =
        @"INSERT INTO " + SCHEMA_TRANS + @".MCS_USER_ACTIVITY      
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
        /// Users with activity between FROM_TS and TO_TS (whole days). It ends with a complete
        /// condition and a space, so the caller can append "AND ..." and its GROUP BY.
        /// </summary>
        private static string SQL_GET_ALL_USERS_FOR_SUMMARY_DAILY = " SELECT USER_ID, OFFICE_ID FROM " + SCHEMA_TRANS + ".MCS_USER_ACTIVITY" +
                                                       " WHERE CONVERT(DATE, USER_TS) >= @FROM_TS AND CONVERT(DATE, USER_TS) <= @TO_TS ";

        /// <summary>
        /// Number of activities of one user between FROM_TS and TO_TS (whole days). The caller
        /// appends its filters and the GROUP BY USER_ID.
        /// </summary>
        private static string SQL_GET_TOT_ACTIVITIES_FOR_SUMMARY_DAILY = " SELECT USER_ID, COUNT(ACTIVITY_CODE) AS TOTACTIVITIES" +
                                                            " FROM " + SCHEMA_TRANS + ".MCS_USER_ACTIVITY" +
                                                            " WHERE CONVERT(DATE, USER_TS) >= @FROM_TS AND CONVERT(DATE, USER_TS) <= @TO_TS" +
                                                            " AND USER_ID = @USER_ID";

        /// <summary>
        /// Number of activities of one user between FROM_TS and TO_TS (whole days) whose code
        /// matches {0}, the activity condition filled in by String.Format. The caller appends its
        /// filters and the GROUP BY E.USER_ID.
        /// </summary>
        private static string SQL_GET_TOT_COUNTS = " SELECT E.USER_ID, COUNT(E.ACTIVITY_CODE) AS TOTCOUNTS" +
                                            " FROM (SELECT USER_ID, ACTIVITY_CODE, APPLICATION_TYPE, OFFICE_ID FROM " + SCHEMA_TRANS + ".MCS_USER_ACTIVITY" +
                                            " WHERE CONVERT(DATE, USER_TS) >= @FROM_TS AND CONVERT(DATE, USER_TS) <= @TO_TS" +
                                            " AND {0}) E" +
                                            " WHERE E.USER_ID = @USER_ID";

        /// <summary>
        /// Every activity of one account between FROM_USER_TS and TO_USER_TS. The caller may
        /// append "AND ..." filters and an ORDER BY.
        /// </summary>
        private static string SQL_GET_USER_DETAIL_ACC_WISE = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_USER_ACTIVITY" +
                                                      " WHERE ACCOUNT_NBR = @ACCOUNT_NBR" +
                                                      " AND USER_TS >= @FROM_USER_TS AND USER_TS <= @TO_USER_TS";

        /// <summary>
        /// Ends with WHERE: the caller adds the user and date condition first.
        /// </summary>
        private static string SQL_GET_ADMIN_OVERRIDE_DETAIL = " SELECT USER_TS," +
                                                       "             ACTIVITY_CODE," +
                                                       "             ACCOUNT_NBR," +
                                                       "             FL_NBR," +
                                                       "             FL_EXP_CCYY," +
                                                       "             SUP_NBR," +
                                                       "             FUEL_TYPE," +
                                                       "             APPLICATION_TYPE," +
                                                       "             IP_ADDR," +
                                                       "             VEH_ID," +
                                                       "             WEB_USER," +
                                                       "             USER_ID," +
                                                       "             OFFICE_ID," +
                                                       "             WORKSTATION_ID," +
                                                       "             LAST_UPD_TS," +
                                                       "             LAST_UPD_USERID" +
                                                       " FROM " + SCHEMA_TRANS + ".MCS_USER_ACTIVITY " +
                                                       "             WHERE ";

        /// <summary>
        /// Users with activity between FROM_USER_TS and TO_USER_TS (exclusive), with their name,
        /// type and status. The caller appends "AND ..." filters and the GROUP BY of these four
        /// columns.
        /// </summary>
        private static string SQL_GET_USERID_FOR_GRID = "SELECT a.USER_ID, b.USER_NAME, b.USER_TYPE, b.USER_STATUS_IND" +
                                                 " FROM " + SCHEMA_TRANS + ".MCS_USER_ACTIVITY a" +
                                                 " INNER JOIN " + SCHEMA_CD + ".MV_USER b ON a.USER_ID = b.USER_ID" +
                                                 " WHERE a.USER_TS >= @FROM_USER_TS AND a.USER_TS < @TO_USER_TS";

        /// <summary>
        /// Activities logged against an audit application. The caller appends "AND ..." filters
        /// on A and an ORDER BY.
        /// </summary>
        private static string SQL_GET_ACTIVITY_LOG_AUD = "SELECT A.USER_ID, A.USER_TS, A.ACTIVITY_CODE, A.ACTIVITY_DETAILS, A.ACCOUNT_NBR," +
                                                  " A.APPLICATION_NBR, A.APPLICATION_TYPE, A.OFFICE_ID, A.WORKSTATION_ID, A.LAST_UPD_TS, A.LAST_UPD_USERID" +
                                                  " FROM " + SCHEMA_TRANS + ".MCS_USER_ACTIVITY A" +
                                                  " WHERE A.APPLICATION_NBR > 0";

        #endregion

        /// <summary>
        /// Inserts one activity row with every column of SQL_INS_ACT_LOG. logMode is only
        /// reported in the failure log.
        /// </summary>
        public void addActivityToLog(char logMode, ActivityLogDto activityLogDto)
        {
            logger.debug("entering ActivityLogDaoSql.addActivityToLog()");
            IDbConnection con = null;
            IDbCommand pstmt = null;
            Dictionary<string, object> objArray = new Dictionary<string, object>();
            objArray.Add("logMode", logMode);
            try
            {
                con = _daoImpl.getDatabaseConnection();
                pstmt = _daoImpl.CreateIDbCommand(con, SQL_INS_ACT_LOG);
                // The count must equal the number of PopulateIDbDataParameter calls below.
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(pstmt, 29);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(para[index++], "USER_ID", activityLogDto.UserId);
                _daoImpl.PopulateIDbDataParameter(para[index++], "USER_TS", activityLogDto.UserTimeStamp);
                _daoImpl.PopulateIDbDataParameter(para[index++], "IP_ADDR", activityLogDto.IpAddress);
                _daoImpl.PopulateIDbDataParameter(para[index++], "ACTIVITY_CODE", activityLogDto.ActivityCode);
                _daoImpl.PopulateIDbDataParameter(para[index++], "APPLICATION_TYPE", activityLogDto.AppType);
                _daoImpl.PopulateIDbDataParameter(para[index++], "FL_EXP_CCYY", activityLogDto.FleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(para[index++], "FL_EXP_MM", activityLogDto.FltExpMm);
                _daoImpl.PopulateIDbDataParameter(para[index++], "VEH_ID", activityLogDto.VehicleNbr);
                _daoImpl.PopulateIDbDataParameter(para[index++], "ACCOUNT_NBR", activityLogDto.AccountNo);
                _daoImpl.PopulateIDbDataParameter(para[index++], "FL_NBR", activityLogDto.FltNbr);
                _daoImpl.PopulateIDbDataParameter(para[index++], "SUP_NBR", activityLogDto.SuppNo);
                _daoImpl.PopulateIDbDataParameter(para[index++], "FUEL_TYPE", activityLogDto.FuelType);
                _daoImpl.PopulateIDbDataParameter(para[index++], "WEB_USER", activityLogDto.WebUser);
                _daoImpl.PopulateIDbDataParameter(para[index++], "LAST_UPD_TS", activityLogDto.LastUpdTs);
                // ToUpper throws when LastUpdUserId is null; the catch below then reports that
                // error as an insert failure.
                _daoImpl.PopulateIDbDataParameter(para[index++], "LAST_UPD_USERID", activityLogDto.LastUpdUserId.ToUpper());
                _daoImpl.PopulateIDbDataParameter(para[index++], "OFFICE_ID", activityLogDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(para[index++], "WORKSTATION_ID", activityLogDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(para[index++], "PERMIT_CD", activityLogDto.PermitCode);
                _daoImpl.PopulateIDbDataParameter(para[index++], "PERMIT_CCYY", activityLogDto.PermitYear);
                _daoImpl.PopulateIDbDataParameter(para[index++], "SEQ_NBR", activityLogDto.SequenceNbr);
                _daoImpl.PopulateIDbDataParameter(para[index++], "PERMIT_SEQ_NBR", activityLogDto.PermitSequenceNbr);
                _daoImpl.PopulateIDbDataParameter(para[index++], "APPLICATION_NBR", activityLogDto.ApplicationNbr);
                _daoImpl.PopulateIDbDataParameter(para[index++], "PERMIT_NBR", activityLogDto.PermitNbr);
                _daoImpl.PopulateIDbDataParameter(para[index++], "PERMIT_CATEGORY", activityLogDto.PermitCatagery);
                _daoImpl.PopulateIDbDataParameter(para[index++], "ACTIVITY_DETAILS", activityLogDto.ActivityDetails);
                _daoImpl.PopulateIDbDataParameter(para[index++], "PERMIT_MM", activityLogDto.PermitMm);
                _daoImpl.PopulateIDbDataParameter(para[index++], "KEY_NAME", activityLogDto.KeyName);
                _daoImpl.PopulateIDbDataParameter(para[index++], "KEY_IDX", activityLogDto.KeyIndex);
                _daoImpl.PopulateIDbDataParameter(para[index++], "USER_ACTIVITY_UID", activityLogDto.UserActivityUid);
                _daoImpl.AddRange(pstmt, para);
                pstmt.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                String data = SerializationUtil.GiveStringOfParas(objArray) + SerializationUtil.InvokeMethods(activityLogDto);
                logger.fatal("Exception in ActivityLogDaoSql.addActivityToLog() -Data[" + data + "] Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ ActivityLogDaoSql.addActivityToLog() @ " + ex.Message, ex);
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
            }
            logger.debug("exiting ActivityLogDaoSql.addActivityToLog()");
        }

        /// <summary>
        /// The next value of the MCS_USER_ACTIVITY key sequence. Every call consumes a number.
        /// </summary>
        public long getUserActivityUid()
        {
            logger.debug("Entering ActivityLogDaoSql.getUserActivityUid()");
            IDbConnection con = null;
            IDbCommand pstmt = null;
            IDataReader rs = null;
            // Stays 1 only if the query returns no row.
            long userActivityUid = 1;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                pstmt = _daoImpl.CreateIDbCommand(con, SQL_USERACTIVITYUID);
                rs = pstmt.ExecuteReader();
                while (rs.Read())
                {
                    userActivityUid = _daoImpl.getLongValue(rs, "seq");
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getUserActivityUid():" + ex.Message, ex);
                throw new Exception("Exception in ActivityLogDaoSql.getUserActivityUid():" + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (pstmt != null)
                {
                    pstmt.Dispose();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            logger.debug("Exiting ActivityLogDaoSql.getUserActivityUid()");
            return userActivityUid;
        }
    }
}
