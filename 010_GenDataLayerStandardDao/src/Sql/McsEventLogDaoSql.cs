/*
 * Reads and writes rows of the MCS_EVENT_LOG table in the SCHEMA_TRANS schema through an injected
 * IDao, which supplies connections, commands, parameters and typed column readers. Insert, get,
 * update and delete each work on one row identified by UID1, and the caller supplies that key in
 * the DTO. getMaxUid reports the highest UID1 in use, and getEventLogAdminOverrideDetails builds a
 * filtered query at run time and returns its rows as a DataSet. Every method opens its own
 * connection, fills a parameter array whose size is fixed up front, runs one statement, and
 * releases the command and connection in a finally block. Failures are logged as fatal and
 * rethrown with the original as inner exception: as DaoException for the four row methods and as
 * plain Exception for the other two.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GenDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// SCHEMA_TRANS, _daoImpl, logger and _isInitialized are not declared here, so they come from
    /// BasicDao, the only base class; every database step goes through _daoImpl.
    /// </summary>
    public class McsEventLogDaoSql : BasicDao , McsEventLogDao
    {
        /// <summary>
        /// Lists 28 columns with UID1 among them, so the key is written from the DTO rather than
        /// produced by this statement; each @ placeholder here must match a name bound in
        /// insertMcsEventLogDto.
        /// </summary>
        private static string SQL_INSERT_MCS_EVENT_LOG = "Insert into " + SCHEMA_TRANS + ".MCS_EVENT_LOG\r\n            " +
                                                        "(ACCOUNT_NBR,\r\n             APPLICATION_TYPE,\r\n             CAB_CARD_NBR,\r\n             CREATE_TS,\r\n             CREATE_USERID,\r\n             EVENT_TS,\r\n             EVENT_TYPE,\r\n             EVENTDATA,\r\n             FEE_AMOUNT,\r\n             FEE_TYPE,\r\n             FL_EXP_CCYY,\r\n             FL_EXP_MM,\r\n             FL_NBR,\r\n             OFFICE_ID,\r\n             OO_APPLICATION_NBR,\r\n             OO_PERMIT_NBR,\r\n             PERMIT_NBR,\r\n             PLATE_NBR,\r\n             REG_ID,\r\n             REPRINT_F,\r\n             STKR_NBR,\r\n             SUP_NBR,\r\n             SUP_TYPE,\r\n             UID1,\r\n             VEH_ID,\r\n             VIN_I,\r\n             WGT_GROUP_NBR,WORKSTATION_ID)\r\n            values\r\n            (@ACCOUNT_NBR,@APPLICATION_TYPE,@CAB_CARD_NBR,@CREATE_TS,@CREATE_USERID,@EVENT_TS,@EVENT_TYPE,@EVENTDATA,@FEE_AMOUNT,@FEE_TYPE,@FL_EXP_CCYY,@FL_EXP_MM,@FL_NBR,@OFFICE_ID,@OO_APPLICATION_NBR,@OO_PERMIT_NBR,@PERMIT_NBR,@PLATE_NBR,@REG_ID,@REPRINT_F,@STKR_NBR,@SUP_NBR,@SUP_TYPE,@UID1,@VEH_ID,@VIN_I,@WGT_GROUP_NBR,@WORKSTATION_ID)";

        /// <summary>
        /// Selects every column so rsToDto can read each one by name; only the first matching row
        /// is used.
        /// </summary>
        private static string SQL_GET_MCS_EVENT_LOG = "Select * from " + SCHEMA_TRANS + ".MCS_EVENT_LOG\r\n            where UID1 =@UID1";

        /// <summary>
        /// Overwrites all 27 non-key columns, CREATE_TS and CREATE_USERID included, so a caller
        /// must pass a fully populated DTO or those columns take whatever the DTO holds.
        /// </summary>
        private static string SQL_UPDATE_MCS_EVENT_LOG = "Update " + SCHEMA_TRANS + ".MCS_EVENT_LOG\r\n            set ACCOUNT_NBR =@ACCOUNT_NBR,\r\n                APPLICATION_TYPE =@APPLICATION_TYPE,\r\n                CAB_CARD_NBR =@CAB_CARD_NBR,\r\n                CREATE_TS =@CREATE_TS,\r\n                CREATE_USERID =@CREATE_USERID,\r\n                EVENT_TS =@EVENT_TS,\r\n                EVENT_TYPE =@EVENT_TYPE,\r\n                EVENTDATA =@EVENTDATA,\r\n                FEE_AMOUNT =@FEE_AMOUNT,\r\n                FEE_TYPE =@FEE_TYPE,\r\n                FL_EXP_CCYY =@FL_EXP_CCYY,\r\n                FL_EXP_MM =@FL_EXP_MM,\r\n                FL_NBR =@FL_NBR,\r\n                OFFICE_ID =@OFFICE_ID,\r\n                OO_APPLICATION_NBR =@OO_APPLICATION_NBR,\r\n                OO_PERMIT_NBR =@OO_PERMIT_NBR,\r\n                PERMIT_NBR =@PERMIT_NBR,\r\n                PLATE_NBR =@PLATE_NBR,\r\n                REG_ID =@REG_ID,\r\n                REPRINT_F =@REPRINT_F,\r\n                STKR_NBR =@STKR_NBR,\r\n                SUP_NBR =@SUP_NBR,\r\n                SUP_TYPE =@SUP_TYPE,\r\n                VEH_ID =@VEH_ID,\r\n                VIN_I =@VIN_I,\r\n                WGT_GROUP_NBR =@WGT_GROUP_NBR,WORKSTATION_ID=@WORKSTATION_ID\r\n            where UID1 =@UID1\r\n";

        private static string SQL_DELETE_MCS_EVENT_LOG = "Delete from " + SCHEMA_TRANS + ".MCS_EVENT_LOG\r\n            where UID1 =@UID1";

        /// <summary>
        /// ISNULL turns the NULL that MAX gives on an empty table into 0, so Convert.ToInt32 in
        /// getMaxUid gets a number instead of DBNull.
        /// </summary>
        private string GET_MAX_UID_FROM_MCS_EVENT_LOG = "SELECT ISNULL( MAX(UID1) , 0) maxid FROM " + SCHEMA_TRANS + ".MCS_EVENT_LOG  ";

        /// <summary>
        /// Ends in WHERE with no condition; getEventLogAdminOverrideDetails always appends one of
        /// three base conditions, so the statement never runs with a bare WHERE.
        /// </summary>
        private string SQL_GET_ADMIN_OVERRIDE_DETAIL_FROM_EVENT_LOG = "SELECT *\r\n             FROM   " + SCHEMA_TRANS + ".MCS_EVENT_LOG\r\n             WHERE ";

        /// <summary>
        /// Keeps the given IDao for all later calls and marks the instance initialized; no
        /// connection is opened until a method runs.
        /// </summary>
        public  McsEventLogDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsEventLogDaoSql));
            _isInitialized = true;
        }

        public void insertMcsEventLogDto(McsEventLogDto mcsEventLogDto)
        {
            logger.debug("Entering McsEventLogDaoSql.insertMcsEventLogDto()");

                       IDbConnection con = null;
                       IDbCommand cmd = null;

                       try
                       {
                           con = _daoImpl.getDatabaseConnection();

                           cmd = _daoImpl.CreateIDbCommand(con, SQL_INSERT_MCS_EVENT_LOG);

                           // The 28 slots must equal the number of Populate calls below: p[i++]
                           // past the end throws IndexOutOfRangeException, so adding a column
                           // means raising this size and editing the SQL text as well.
                           IDbDataParameter[] p = _daoImpl.CreateIDbDataParameter(cmd, 28);
                           {
                               int i = 0;
                               _daoImpl.PopulateIDbDataParameter(p[i++], "ACCOUNT_NBR", mcsEventLogDto.AccountNbr);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "APPLICATION_TYPE", mcsEventLogDto.ApplicationType);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "CAB_CARD_NBR", mcsEventLogDto.CabCardNbr);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "CREATE_TS", mcsEventLogDto.CreateTs);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "CREATE_USERID", mcsEventLogDto.CreateUserid);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "EVENT_TS", mcsEventLogDto.EventTs);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "EVENT_TYPE", mcsEventLogDto.EventType);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "EVENTDATA", mcsEventLogDto.Eventdata);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "FEE_AMOUNT", mcsEventLogDto.FeeAmount);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "FEE_TYPE", mcsEventLogDto.FeeType);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "FL_EXP_CCYY", mcsEventLogDto.FlExpCcyy);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "FL_EXP_MM", mcsEventLogDto.FlExpMm);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "FL_NBR", mcsEventLogDto.FlNbr);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "OFFICE_ID", mcsEventLogDto.OfficeId);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "OO_APPLICATION_NBR", mcsEventLogDto.OoApplicationNbr);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "OO_PERMIT_NBR", mcsEventLogDto.OoPermitNbr);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "PERMIT_NBR", mcsEventLogDto.PermitNbr);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "PLATE_NBR", mcsEventLogDto.PlateNbr);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "REG_ID", mcsEventLogDto.RegId);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "REPRINT_F", mcsEventLogDto.ReprintF);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "STKR_NBR", mcsEventLogDto.StkrNbr);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "SUP_NBR", mcsEventLogDto.SupNbr);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "SUP_TYPE", mcsEventLogDto.SupType);
                               // UID1 is taken straight from the DTO and nothing here checks that
                               // it is unused, so a duplicate key shows up as a database error
                               // rewrapped by the catch.
                               _daoImpl.PopulateIDbDataParameter(p[i++], "UID1", mcsEventLogDto.Uid);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "VEH_ID", mcsEventLogDto.VehId);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "VIN_I", mcsEventLogDto.VinI);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "WGT_GROUP_NBR", mcsEventLogDto.WgtGroupNbr);
                               _daoImpl.PopulateIDbDataParameter(p[i++], "WORKSTATION_ID", mcsEventLogDto.WorkStationId);
                           }
                           _daoImpl.AddRange(cmd, p);
                           cmd.ExecuteNonQuery();
                       }
                       catch (Exception e)
                       {
                           // Serializes the whole DTO into the log line so the failing values can
                           // be seen; the DaoException keeps the original exception as its inner
                           // exception.
                           logger.fatal("Exception in McsEventLogDaoSql.insertMcsEventLogDto()-Data[" + SerializationUtil.InvokeMethods(mcsEventLogDto) + "]:" + e.Message);
                           throw new DaoException("Exception in McsEventLogDaoSql.insertMcsEventLogDto():" + e.Message, e);
                       }
                       finally
                       {
                           // Runs on success and failure alike, so each call releases its own
                           // command and connection; no connection is held between calls.
                           if (cmd != null) cmd.Dispose();
                           if (con != null) con.Close();
                       }

                       logger.debug("Exiting McsEventLogDaoSql.insertMcsEventLogDto()");
        }

        /// <summary>
        /// Looks up one row by its UID1 key and maps it with rsToDto.
        /// </summary>
        public McsEventLogDto getMcsEventLogDto(int uid)
        {
            logger.debug("Entering McsEventLogDaoSql.getMcsEventLogDto()");
                         
            // Used only to describe the call in the failure log; the query value itself is bound
            // through p.
            Dictionary<string, object> _params = new Dictionary<string, object>();
            _params.Add("uid", uid);

            McsEventLogDto mcsEventLogDto = null;
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_MCS_EVENT_LOG);
                IDbDataParameter[] p = _daoImpl.CreateIDbDataParameter(cmd, 1);
                {
                    int i = 0;
                    _daoImpl.PopulateIDbDataParameter(p[i++], "UID1", uid);
                }
                _daoImpl.AddRange(cmd, p);

                dr = cmd.ExecuteReader();
                // Reads just the first row; when no row matches, mcsEventLogDto stays null and the
                // method returns null rather than throwing.
                if (dr.Read())
                {
                    mcsEventLogDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsEventLogDaoSql.getMcsEventLogDto()-Data[" + SerializationUtil.GiveStringOfParas(_params) + "]:" + e.Message);
                throw new DaoException("Exception in McsEventLogDaoSql.getMcsEventLogDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }

            logger.debug("Exiting McsEventLogDaoSql.getMcsEventLogDto()");
            return mcsEventLogDto;
        }

        /// <summary>
        /// Writes every column of the DTO back to the row whose UID1 equals the DTO's Uid, using
        /// the same 28-slot pattern as insert.
        /// </summary>
        public void updateMcsEventLogDto(McsEventLogDto mcsEventLogDto)
        {
            logger.debug("Entering McsEventLogDaoSql.updateMcsEventLogDto()");
                                                            		
                            IDbConnection con = null;
                            IDbCommand cmd = null;

                            try
                            {
                                con = _daoImpl.getDatabaseConnection();
                                cmd = _daoImpl.CreateIDbCommand(con, SQL_UPDATE_MCS_EVENT_LOG);
                                IDbDataParameter[] p = _daoImpl.CreateIDbDataParameter(cmd, 28);
                                {
                                    int i = 0;
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "ACCOUNT_NBR", mcsEventLogDto.AccountNbr);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "APPLICATION_TYPE", mcsEventLogDto.ApplicationType);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "CAB_CARD_NBR", mcsEventLogDto.CabCardNbr);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "CREATE_TS", mcsEventLogDto.CreateTs);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "CREATE_USERID", mcsEventLogDto.CreateUserid);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "EVENT_TS", mcsEventLogDto.EventTs);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "EVENT_TYPE", mcsEventLogDto.EventType);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "EVENTDATA", mcsEventLogDto.Eventdata);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "FEE_AMOUNT", mcsEventLogDto.FeeAmount);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "FEE_TYPE", mcsEventLogDto.FeeType);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "FL_EXP_CCYY", mcsEventLogDto.FlExpCcyy);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "FL_EXP_MM", mcsEventLogDto.FlExpMm);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "FL_NBR", mcsEventLogDto.FlNbr);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "OFFICE_ID", mcsEventLogDto.OfficeId);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "OO_APPLICATION_NBR", mcsEventLogDto.OoApplicationNbr);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "OO_PERMIT_NBR", mcsEventLogDto.OoPermitNbr);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "PERMIT_NBR", mcsEventLogDto.PermitNbr);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "PLATE_NBR", mcsEventLogDto.PlateNbr);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "REG_ID", mcsEventLogDto.RegId);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "REPRINT_F", mcsEventLogDto.ReprintF);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "STKR_NBR", mcsEventLogDto.StkrNbr);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "SUP_NBR", mcsEventLogDto.SupNbr);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "SUP_TYPE", mcsEventLogDto.SupType);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "VEH_ID", mcsEventLogDto.VehId);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "VIN_I", mcsEventLogDto.VinI);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "WGT_GROUP_NBR", mcsEventLogDto.WgtGroupNbr);
                                    // UID1 feeds only the WHERE clause, so a DTO whose Uid matches
                                    // no row changes nothing, and no error is raised because the
                                    // affected-row count from ExecuteNonQuery is not checked.
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "UID1", mcsEventLogDto.Uid);
                                    _daoImpl.PopulateIDbDataParameter(p[i++], "WORKSTATION_ID", mcsEventLogDto.WorkStationId);
                                }
                               _daoImpl.AddRange(cmd, p);
                                cmd.ExecuteNonQuery();
                            }
                            catch (Exception e)
                            {
                                logger.fatal("Exception in McsEventLogDaoSql.updateMcsEventLogDto()-Data[" + SerializationUtil.InvokeMethods(mcsEventLogDto) + "]:" + e.Message);
                                throw new DaoException("Exception in McsEventLogDaoSql.updateMcsEventLogDto():" + e.Message, e);
                            }
                            finally
                            {
                                if (cmd != null) cmd.Dispose();
                                if (con != null) con.Close();
                            }

                            logger.debug("Exiting McsEventLogDaoSql.updateMcsEventLogDto()");
            
        }

        /// <summary>
        /// Removes the row whose UID1 equals uid; the affected-row count is ignored, so deleting a
        /// uid with no row finishes without error.
        /// </summary>
        public void deleteMcsEventLogDto(int uid)
        {
            logger.debug("Entering McsEventLogDaoSql.deleteMcsEventLogDto()");

            Dictionary<string, object> _params = new Dictionary<string, object>();
            _params.Add("uid", uid);

                       IDbConnection con = null;
                       IDbCommand cmd = null;

                       try
                       {
                           con = _daoImpl.getDatabaseConnection();
                           cmd = _daoImpl.CreateIDbCommand(con, SQL_DELETE_MCS_EVENT_LOG);
                           IDbDataParameter[] p = _daoImpl.CreateIDbDataParameter(cmd, 1);
                           {
                               int i = 0;
                               _daoImpl.PopulateIDbDataParameter(p[i++], "UID1", uid);
                           }
                           _daoImpl.AddRange(cmd, p);

                           cmd.ExecuteNonQuery();
                       }
                       catch (Exception e)
                       {
                           logger.fatal("Exception in McsEventLogDaoSql.deleteMcsEventLogDto()-Data[" +  SerializationUtil.GiveStringOfParas(_params) + "]:" + e.Message);
                           throw new DaoException("Exception in McsEventLogDaoSql.deleteMcsEventLogDto():" + e.Message, e);
                       }
                       finally
                       {
                           if (cmd != null) cmd.Dispose();
                           if (con != null) con.Close();
                       }

                       logger.debug("Exiting McsEventLogDaoSql.deleteMcsEventLogDto()");
        }

        /// <summary>
        /// Copies the reader's current row into a new DTO through the typed getters, so the caller
        /// must already have moved the reader onto a row with Read; a null reader gives null. The
        /// getter chosen fixes each property's type: int, string, DateTime, decimal or short.
        /// </summary>
        private McsEventLogDto rsToDto(IDataReader dr)
        {
            McsEventLogDto mcsEventLogDto = null;

             if (dr != null)
                        {
                            mcsEventLogDto = new McsEventLogDto();
                            mcsEventLogDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                            mcsEventLogDto.ApplicationType = _daoImpl.getStringValue(dr, "APPLICATION_TYPE");
                            mcsEventLogDto.CabCardNbr = _daoImpl.getIntValue(dr, "CAB_CARD_NBR");
                            mcsEventLogDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                            mcsEventLogDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                            mcsEventLogDto.EventTs = _daoImpl.getDateTimeValue(dr, "EVENT_TS");
                            mcsEventLogDto.EventType = _daoImpl.getStringValue(dr, "EVENT_TYPE");
                            mcsEventLogDto.Eventdata = _daoImpl.getStringValue(dr, "EVENTDATA");
                            mcsEventLogDto.FeeAmount = _daoImpl.getDecimalValue(dr, "FEE_AMOUNT");
                            mcsEventLogDto.FeeType = _daoImpl.getStringValue(dr, "FEE_TYPE");
                            mcsEventLogDto.FlExpCcyy = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                            mcsEventLogDto.FlExpMm = _daoImpl.getShortValue(dr, "FL_EXP_MM");
                            mcsEventLogDto.FlNbr = _daoImpl.getShortValue(dr, "FL_NBR");
                            mcsEventLogDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                            mcsEventLogDto.OoApplicationNbr = _daoImpl.getIntValue(dr, "OO_APPLICATION_NBR");
                            mcsEventLogDto.OoPermitNbr = _daoImpl.getIntValue(dr, "OO_PERMIT_NBR");
                            mcsEventLogDto.PermitNbr = _daoImpl.getStringValue(dr, "PERMIT_NBR");
                            mcsEventLogDto.PlateNbr = _daoImpl.getStringValue(dr, "PLATE_NBR");
                            mcsEventLogDto.RegId = _daoImpl.getIntValue(dr, "REG_ID");
                            mcsEventLogDto.ReprintF = _daoImpl.getStringValue(dr, "REPRINT_F");
                            mcsEventLogDto.StkrNbr = _daoImpl.getStringValue(dr, "STKR_NBR");
                            mcsEventLogDto.SupNbr = _daoImpl.getIntValue(dr, "SUP_NBR");
                            mcsEventLogDto.SupType = _daoImpl.getStringValue(dr, "SUP_TYPE");
                            mcsEventLogDto.Uid = _daoImpl.getIntValue(dr, "UID1");
                            mcsEventLogDto.VehId = _daoImpl.getIntValue(dr, "VEH_ID");
                            mcsEventLogDto.VinI = _daoImpl.getStringValue(dr, "VIN_I");
                            mcsEventLogDto.WgtGroupNbr = _daoImpl.getIntValue(dr, "WGT_GROUP_NBR");
                            mcsEventLogDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                        }
            return mcsEventLogDto;
        }

        /// <summary>
        /// Returns the largest UID1 in the table, for example 12 when the keys are 4, 7 and 12, and
        /// 0 when the table is empty. Failures are rethrown as plain Exception, not DaoException.
        /// </summary>
        public int getMaxUid()
        {
            logger.debug("Entering in McsEventLogDaoSql.getMaxUid()");
            int maxId = 0;
            IDbConnection con = null;
            IDbCommand cmd = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, GET_MAX_UID_FROM_MCS_EVENT_LOG);

                maxId = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  McsEventLogDaoSql.getMaxUid()-" + e.Message, e);
                throw new Exception("Exception in McsEventLogDaoSql.getMaxUid()-" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (con != null) con.Close();
            }
            logger.debug("Exiting of McsEventLogDaoSql.getMaxUid() ");
            return maxId;

        }

        /// <summary>
        /// Returns every column of the event-log rows that match a user, a date range, or both,
        /// optionally narrowed by event types, office and application type, where "ALL" means no
        /// office or application filter. The WHERE text and the slot count are built in one pass.
        /// The values are then bound in a second pass, which must repeat the same tests in the same
        /// order or the array size and the bound names stop agreeing.
        /// </summary>
        public DataSet getEventLogAdminOverrideDetails(String userId, DateTime fromDt, DateTime toDt, String[] eventTypes, String locId, String appType)
        {
            logger.debug("Entering in McsEventLogDaoSql.getEventLogAdminOverrideDetails()");
            DataSet ds = new DataSet();
            IDbCommand cmd = null;
            IDbDataAdapter da = null;
            IDbConnection conn = null;
            Dictionary<string, object> _params = new Dictionary<string, object>();
            _params.Add("userId", userId);
            _params.Add("fromDate", fromDt);
            _params.Add("toDate", toDt);

            int count = 0;
            try
            {
                // Moves the upper bound on by one day so that a toDt at the start of day N admits
                // events stamped at any time during day N. MinValue is left alone so the later
                // tests still see an absent date; a toDt within a day of DateTime.MaxValue makes
                // AddDays throw, and the catch rewraps it.
                if (toDt != DateTime.MinValue)
                {
                    toDt = toDt.AddDays(1);
                }
                da = _daoImpl.CreateIDbDataAdapter();
                String sql = SQL_GET_ADMIN_OVERRIDE_DETAIL_FROM_EVENT_LOG;
           
                // Exactly one base condition is chosen: user only when both dates are absent,
                // dates only when the user is blank, and all three otherwise. The last case also
                // covers mixed inputs, such as a blank user with no dates or one missing date,
                // where a blank USER_ID and MinValue dates are still bound.
                if ((StringUtil.isNotBlank(userId)) && fromDt == DateTime.MinValue && toDt ==  DateTime.MinValue)
                {
                  sql = sql + " (CREATE_USERID =@USER_ID)";
                  count = 1;
                }else if ((StringUtil.isBlank(userId)) && fromDt != DateTime.MinValue && toDt !=  DateTime.MinValue)
                {
                     sql = sql + " EVENT_TS >=@FROM_EVENT_TS AND EVENT_TS <=@TO_EVENT_TS ";
                     count = 2;
                }else
                {
                     sql = sql + " CREATE_USERID =@USER_ID AND EVENT_TS >=@FROM_EVENT_TS AND EVENT_TS <=@TO_EVENT_TS ";
                     count = 3;
                }
                // Adds no slot to count, so whatever addQueryArray returns brings no parameters
                // into p; a null eventTypes throws NullReferenceException here, which the catch
                // rewraps.
                if (eventTypes.Length > 0)
                {
                    sql = sql + "AND "+_daoImpl.addQueryArray("EVENT_TYPE", eventTypes);
                }
                // Both arms add the same clauses and slots. For example, user "u1", no dates,
                // locId "X" and appType "ALL" give count 2 and the condition (CREATE_USERID
                // =@USER_ID) AND OFFICE_ID=@OFFICE_ID.
                if ( StringUtil.isNotBlank(userId) )
                {
                    if (!StringUtil.equalsIgnoreCase(locId, "ALL") )
                    {
                        sql += " AND OFFICE_ID=@OFFICE_ID";
                        count++;
                    }

                    if (!StringUtil.equalsIgnoreCase(appType, "ALL") )
                    {
                        sql += " AND APPLICATION_TYPE=@APPLICATION_TYPE";
                        count++;
                    }
                }
                else
                {
                    // Without a user, each filter also adds one slot to the base, which is then
                    // either the two date slots or the three slots of the
                    // combined branch.
                    if (!StringUtil.equalsIgnoreCase(locId, "ALL") )
                    {
                        sql += " AND OFFICE_ID=@OFFICE_ID";
                        count++;
                    }

                    // Both inner arms append the same text and slot, so the application filter
                    // does not depend on whether locId is "ALL".
                    if (!StringUtil.equalsIgnoreCase(appType, "ALL") )
                    {
                        if (!StringUtil.equalsIgnoreCase(locId, "ALL") )
                        {
                            sql += " AND APPLICATION_TYPE=@APPLICATION_TYPE";
                            count++;
                        }
                        else
                        {
                            sql += " AND APPLICATION_TYPE=@APPLICATION_TYPE";
                            count++;
                        }
                    }
                }

                // Only CREATE_TS sorts descending; CREATE_USERID and ACCOUNT_NBR take the SQL
                // default ascending order.
                sql += " ORDER BY CREATE_USERID, ACCOUNT_NBR,CREATE_TS DESC";
                conn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(conn, sql);

                int i = 0;

                // Sized from count, so the bindings below must produce exactly count values, one
                // per @ name left in sql.
                IDbDataParameter[] p = _daoImpl.CreateIDbDataParameter(cmd, count);

                // Repeats the three tests used to build the SQL; toDt was shifted before either
                // pass, so its MinValue check gives the same answer both times.
                if ( StringUtil.isNotBlank(userId) && fromDt == DateTime.MinValue && toDt == DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(p[i++], "USER_ID", userId);
                }else if (StringUtil.isBlank(userId) && fromDt != DateTime.MinValue && toDt != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(p[i++], "FROM_EVENT_TS", fromDt);
                    _daoImpl.PopulateIDbDataParameter(p[i++], "TO_EVENT_TS", toDt);
                }else
                {
                    _daoImpl.PopulateIDbDataParameter(p[i++], "USER_ID", userId);
                    _daoImpl.PopulateIDbDataParameter(p[i++], "FROM_EVENT_TS", fromDt);
                    _daoImpl.PopulateIDbDataParameter(p[i++], "TO_EVENT_TS", toDt);
                }

                // These bindings leave userId aside because both userId arms above add the office
                // and application clauses under these same two tests.
                if ( !StringUtil.equalsIgnoreCase(locId, "ALL") )
                {
                    _daoImpl.PopulateIDbDataParameter(p[i++], "OFFICE_ID", locId);
                }

                if ( !StringUtil.equalsIgnoreCase(appType, "ALL") )
                {
                    _daoImpl.PopulateIDbDataParameter(p[i++], "APPLICATION_TYPE", appType);
                }


                _daoImpl.AddRange(cmd, p);

                da.SelectCommand = cmd;

                // Runs the built query and loads its result into ds, which is returned as is; the
                // method never returns null, and any failure is rethrown instead.
                da.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsEventLogDaoSql.getEventLogAdminOverrideDetails()" + e.Message, e);
                throw new System.Exception("Exception@ McsEventLogDaoSql.getEventLogAdminOverrideDetails()" + e.Message, e);
            }
            finally
            {
                // Closes the connection and disposes the command whether Fill succeeded or threw.
                if (conn != null) conn.Close();
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            return ds;
        }
    }
}
