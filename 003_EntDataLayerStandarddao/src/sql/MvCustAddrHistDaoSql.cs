/*
 * Provides insert, read, update and delete for rows of the MV_CUST_ADDR_HIST table, with each row
 * picked out by the combination of ADDR_TYPE, CAN and UID. Each public method follows the same
 * path: get a connection from the injected IDao, build a command from a static SQL string, fill a
 * fixed-size parameter array by position with a running counter, attach the array and execute. The
 * calls share nothing but the IDao and the logger. Each call opens and closes its own connection,
 * so the calls need no particular order. Failures are logged and rethrown wrapped, and rsToDto
 * maps a reader row back to a DTO.
 */
using System;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{
    public class MvCustAddrHistDaoSql : BasicDao, MvCustAddrHistDao
    {
        /// <summary>
        /// Stores the IDao that every method below uses. The argument is not checked, so a null
        /// only surfaces as a wrapped exception when a method first calls it.
        /// </summary>
        public MvCustAddrHistDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvCustAddrHistDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Names all 26 columns, including the three key columns, with one placeholder each, and
        /// the values list follows the column order. Adding a column means adding it here, adding
        /// its placeholder, adding a Populate call in insertMvCustAddrHistDto and raising the
        /// parameter count there.
        /// </summary>
        private static String SQL_INSERT_MV_CUST_ADDR_HIST =
           "Insert into " + SCHEMA + @".MV_CUST_ADDR_HIST
            (ADDR_EFF_DT,
             ADDR_EXP_DT,
             ADDR_LINE1,
             ADDR_LINE2,
             ADDR_STAT_DT,
             ADDR_STATUS,
             ADDR_TYPE,
             CAN,
             CITY,
             CITY_CHG,
             CNTY,
             CNTY_CD,
             CNTY_CD_CHG,
             COUNTRY,
             CREATE_TS,
             CREATE_USERID,
             HIST_TS,
             JUR,
             JUR_CHG,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             POST_CD,
             POST_CD_CHG,
             UID,
             VEH_ID,
             WORKSTATION_ID)
            values
            ( @ADDR_EFF_DT,
                    @ADDR_EXP_DT,
                    @ADDR_LINE1,
                    @ADDR_LINE2,
                    @ADDR_STAT_DT,
                    @ADDR_STATUS,
                    @ADDR_TYPE,
                    @CAN,
                    @CITY,
                    @CITY_CHG,
                    @CNTY,
                    @CNTY_CD,
                    @CNTY_CD_CHG,
                    @COUNTRY,
                    @CREATE_TS,
                    @CREATE_USERID,
                    @HIST_TS,
                    @JUR,
                    @JUR_CHG,
                    @LAST_UPD_TS,
                    @LAST_UPD_USERID,
                    @POST_CD,
                    @POST_CD_CHG,
                    @UID,
                    @VEH_ID,
                    @WORKSTATION_ID)";

        /// <summary>
        /// Writes one new history row from the DTO. A null DTO fails at the first property read
        /// inside the try, so it too comes out as the wrapped Exception. No check is made here for
        /// an existing row with the same key before inserting.
        /// </summary>
        public void insertMvCustAddrHistDto(MvCustAddrHistDto mvCustAddrHistDto)
        {
            logger.debug("Entering MvCustAddrHistDaoSql.insertMvCustAddrHistDto()");
            IDbConnection conn = null;
            IDbCommand command = null;
            try
            {
                // A fresh connection is obtained on each call and closed in finally whether or not
                // the insert succeeds, so no connection outlives the method.
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_CUST_ADDR_HIST);
                // The slot count must match the 26 Populate calls below, because each call takes
                // the next slot through counter++. Too few slots makes an index run past the end
                // and throw, and the catch then wraps that exception.
                var param = _daoImpl.CreateIDbDataParameter(command, 26);
                var counter = 0;
                // Worked count: counter goes 0, 1, 2 and so on and reaches 26 after
                // WORKSTATION_ID, which fills the array exactly.
                _daoImpl.PopulateIDbDataParameter(param[counter++], "ADDR_EFF_DT", mvCustAddrHistDto.AddrEffDt);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "ADDR_EXP_DT", mvCustAddrHistDto.AddrExpDt);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "ADDR_LINE1", mvCustAddrHistDto.AddrLine1);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "ADDR_LINE2", mvCustAddrHistDto.AddrLine2);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "ADDR_STAT_DT", mvCustAddrHistDto.AddrStatDt);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "ADDR_STATUS", mvCustAddrHistDto.AddrStatus);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "ADDR_TYPE", mvCustAddrHistDto.AddrType);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "CAN", mvCustAddrHistDto.Can);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "CITY", mvCustAddrHistDto.City);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "CITY_CHG", mvCustAddrHistDto.CityChg);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "CNTY", mvCustAddrHistDto.Cnty);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "CNTY_CD", mvCustAddrHistDto.CntyCd);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "CNTY_CD_CHG", mvCustAddrHistDto.CntyCdChg);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "COUNTRY", mvCustAddrHistDto.Country);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "CREATE_TS", mvCustAddrHistDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "CREATE_USERID", mvCustAddrHistDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "HIST_TS", mvCustAddrHistDto.HistTs);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "JUR", mvCustAddrHistDto.Jur);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "JUR_CHG", mvCustAddrHistDto.JurChg);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "LAST_UPD_TS", mvCustAddrHistDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "LAST_UPD_USERID", mvCustAddrHistDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "POST_CD", mvCustAddrHistDto.PostCd);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "POST_CD_CHG", mvCustAddrHistDto.PostCdChg);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "UID", mvCustAddrHistDto.Uid);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "VEH_ID", mvCustAddrHistDto.VehId);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "WORKSTATION_ID", mvCustAddrHistDto.WorkstationId);
                _daoImpl.AddRange(command, param);
                // The affected-row count is discarded, so a normal return means only that the
                // statement ran without error.
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Only the message is logged here. The full exception, stack trace included, stays
                // reachable through the InnerException of the rethrown Exception.
                logger.fatal("Exception in MvCustAddrHistDaoSql.insertMvCustAddrHistDto():" + e.Message);
                throw new Exception("Exception in MvCustAddrHistDaoSql.insertMvCustAddrHistDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvCustAddrHistDaoSql.insertMvCustAddrHistDto()");
            return;
        }

        /// <summary>
        /// SELECT * pulls every column. rsToDto reads by name, so only the columns it names matter,
        /// not their order or any additional ones.
        /// </summary>
        private static String SQL_GET_MV_CUST_ADDR_HIST =
           "Select * from " + SCHEMA + @".MV_CUST_ADDR_HIST
            where ADDR_TYPE = @ADDR_TYPE
              and CAN = @CAN
              and UID = @UID";

        /// <summary>
        /// Returns the DTO for the given key, or null when no row matches.
        /// </summary>
        public MvCustAddrHistDto getMvCustAddrHistDto(String addrType, Int32 can, Int32 uid)
        {
            logger.debug("Entering MvCustAddrHistDaoSql.getMvCustAddrHistDto()");
            MvCustAddrHistDto mvCustAddrHistDto = null;
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_CUST_ADDR_HIST);
                var param = _daoImpl.CreateIDbDataParameter(command, 3);
                var counter = 0;
                _daoImpl.PopulateIDbDataParameter(param[counter++], "ADDR_TYPE", addrType);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "UID", uid);
                _daoImpl.AddRange(command, param);
                dr = command.ExecuteReader();
                // This is an if rather than a while, so at most one row is mapped. If more rows
                // ever matched, the first the reader returns wins and the rest are left unread
                // when the reader closes.
                if (dr.Read())
                {
                    mvCustAddrHistDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCustAddrHistDaoSql.getMvCustAddrHistDto():" + e.Message);
                throw new Exception("Exception in MvCustAddrHistDaoSql.getMvCustAddrHistDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and failure alike. Each null check covers a failure that
                // happened before that object was created; for example, when getDatabaseConnection
                // throws, command and dr are still null.
                if (command != null)
                    command.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting MvCustAddrHistDaoSql.getMvCustAddrHistDto()");
            return mvCustAddrHistDto;
        }

        /// <summary>
        /// Sets every non-key column from the DTO, so a DTO holding only some changed fields
        /// overwrites the other columns with whatever its remaining properties hold. The key
        /// columns appear only in WHERE and are never changed here.
        /// </summary>
        private static String SQL_UPDATE_MV_CUST_ADDR_HIST =
           "Update " + SCHEMA + @".MV_CUST_ADDR_HIST
            set ADDR_EFF_DT = @ADDR_EFF_DT,
                ADDR_EXP_DT = @ADDR_EXP_DT,
                ADDR_LINE1 = @ADDR_LINE1,
                ADDR_LINE2 = @ADDR_LINE2,
                ADDR_STAT_DT = @ADDR_STAT_DT,
                ADDR_STATUS = @ADDR_STATUS,
                CITY = @CITY,
                CITY_CHG = @CITY_CHG,
                CNTY = @CNTY,
                CNTY_CD = @CNTY_CD,
                CNTY_CD_CHG = @CNTY_CD_CHG,
                COUNTRY = @COUNTRY,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                HIST_TS = @HIST_TS,
                JUR = @JUR,
                JUR_CHG = @JUR_CHG,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                POST_CD = @POST_CD,
                POST_CD_CHG = @POST_CD_CHG,
                VEH_ID = @VEH_ID,
                WORKSTATION_ID = @WORKSTATION_ID
            where ADDR_TYPE = @ADDR_TYPE
              and CAN = @CAN
              and UID = @UID
";

        /// <summary>
        /// Overwrites the row named by the DTO's AddrType, Can and Uid. Because the count from
        /// ExecuteNonQuery is ignored, a key that matches no row returns normally, just like a
        /// successful update.
        /// </summary>
        public void updateMvCustAddrHistDto(MvCustAddrHistDto mvCustAddrHistDto)
        {
            logger.debug("Entering MvCustAddrHistDaoSql.updateMvCustAddrHistDto()");
            IDbConnection conn = null;
            IDbCommand command = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MV_CUST_ADDR_HIST);
                // The 26 slots are 23 for the SET values followed by the 3 WHERE keys, filled in
                // that same order below. The count has to stay in step with the SQL text.
                var param = _daoImpl.CreateIDbDataParameter(command, 26);
                var counter = 0;
                _daoImpl.PopulateIDbDataParameter(param[counter++], "ADDR_EFF_DT", mvCustAddrHistDto.AddrEffDt);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "ADDR_EXP_DT", mvCustAddrHistDto.AddrExpDt);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "ADDR_LINE1", mvCustAddrHistDto.AddrLine1);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "ADDR_LINE2", mvCustAddrHistDto.AddrLine2);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "ADDR_STAT_DT", mvCustAddrHistDto.AddrStatDt);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "ADDR_STATUS", mvCustAddrHistDto.AddrStatus);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "CITY", mvCustAddrHistDto.City);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "CITY_CHG", mvCustAddrHistDto.CityChg);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "CNTY", mvCustAddrHistDto.Cnty);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "CNTY_CD", mvCustAddrHistDto.CntyCd);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "CNTY_CD_CHG", mvCustAddrHistDto.CntyCdChg);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "COUNTRY", mvCustAddrHistDto.Country);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "CREATE_TS", mvCustAddrHistDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "CREATE_USERID", mvCustAddrHistDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "HIST_TS", mvCustAddrHistDto.HistTs);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "JUR", mvCustAddrHistDto.Jur);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "JUR_CHG", mvCustAddrHistDto.JurChg);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "LAST_UPD_TS", mvCustAddrHistDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "LAST_UPD_USERID", mvCustAddrHistDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "POST_CD", mvCustAddrHistDto.PostCd);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "POST_CD_CHG", mvCustAddrHistDto.PostCdChg);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "VEH_ID", mvCustAddrHistDto.VehId);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "WORKSTATION_ID", mvCustAddrHistDto.WorkstationId);
                // The key parameters come last to match their place in the WHERE clause. Their
                // values select the row and are not written.
                _daoImpl.PopulateIDbDataParameter(param[counter++], "ADDR_TYPE", mvCustAddrHistDto.AddrType);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "CAN", mvCustAddrHistDto.Can);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "UID", mvCustAddrHistDto.Uid);
                _daoImpl.AddRange(command, param);
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCustAddrHistDaoSql.updateMvCustAddrHistDto():" + e.Message);
                throw new Exception("Exception in MvCustAddrHistDaoSql.updateMvCustAddrHistDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvCustAddrHistDaoSql.updateMvCustAddrHistDto()");
            return;
        }

        /// <summary>
        /// Removes every row that matches all three key values.
        /// </summary>
        private static String SQL_DELETE_MV_CUST_ADDR_HIST =
           "Delete from " + SCHEMA + @".MV_CUST_ADDR_HIST
            where ADDR_TYPE = @ADDR_TYPE
              and CAN = @CAN
              and UID = @UID";

        /// <summary>
        /// As with update, a key that matches nothing returns normally with no indication.
        /// </summary>
        public void deleteMvCustAddrHistDto(String addrType, Int32 can, Int32 uid)
        {
            logger.debug("Entering MvCustAddrHistDaoSql.deleteMvCustAddrHistDto()");
            IDbConnection conn = null;
            IDbCommand command = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MV_CUST_ADDR_HIST);
                var param = _daoImpl.CreateIDbDataParameter(command, 3);
                var counter = 0;
                _daoImpl.PopulateIDbDataParameter(param[counter++], "ADDR_TYPE", addrType);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(param[counter++], "UID", uid);
                _daoImpl.AddRange(command, param);
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCustAddrHistDaoSql.deleteMvCustAddrHistDto():" + e.Message);
                throw new Exception("Exception in MvCustAddrHistDaoSql.deleteMvCustAddrHistDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvCustAddrHistDaoSql.deleteMvCustAddrHistDto()");
            return;
        }

        /// <summary>
        /// Fills all 26 DTO properties from the current reader row by column name, choosing the
        /// date, string or integer getter for each column. The caller must have advanced the reader
        /// with Read first. Null comes back only for a null reader, which getMvCustAddrHistDto
        /// cannot pass, since it has already called Read on the reader.
        /// </summary>
        private MvCustAddrHistDto rsToDto(IDataReader dr)
        {
            MvCustAddrHistDto mvCustAddrHistDto = null;
            if (dr != null)
            {
                mvCustAddrHistDto = new MvCustAddrHistDto();
                mvCustAddrHistDto.AddrEffDt = _daoImpl.getDateTimeValue(dr, "ADDR_EFF_DT");
                mvCustAddrHistDto.AddrExpDt = _daoImpl.getDateTimeValue(dr, "ADDR_EXP_DT");
                mvCustAddrHistDto.AddrLine1 = _daoImpl.getStringValue(dr, "ADDR_LINE1");
                mvCustAddrHistDto.AddrLine2 = _daoImpl.getStringValue(dr, "ADDR_LINE2");
                mvCustAddrHistDto.AddrStatDt = _daoImpl.getDateTimeValue(dr, "ADDR_STAT_DT");
                mvCustAddrHistDto.AddrStatus = _daoImpl.getStringValue(dr, "ADDR_STATUS");
                mvCustAddrHistDto.AddrType = _daoImpl.getStringValue(dr, "ADDR_TYPE");
                // Can, CntyCd, Uid and VehId are the integer reads in this mapping; what a
                // database NULL becomes in them is decided by getIntValue.
                mvCustAddrHistDto.Can = _daoImpl.getIntValue(dr, "CAN");
                mvCustAddrHistDto.City = _daoImpl.getStringValue(dr, "CITY");
                mvCustAddrHistDto.CityChg = _daoImpl.getStringValue(dr, "CITY_CHG");
                mvCustAddrHistDto.Cnty = _daoImpl.getStringValue(dr, "CNTY");
                mvCustAddrHistDto.CntyCd = _daoImpl.getIntValue(dr, "CNTY_CD");
                mvCustAddrHistDto.CntyCdChg = _daoImpl.getStringValue(dr, "CNTY_CD_CHG");
                mvCustAddrHistDto.Country = _daoImpl.getStringValue(dr, "COUNTRY");
                mvCustAddrHistDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvCustAddrHistDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mvCustAddrHistDto.HistTs = _daoImpl.getDateTimeValue(dr, "HIST_TS");
                mvCustAddrHistDto.Jur = _daoImpl.getStringValue(dr, "JUR");
                mvCustAddrHistDto.JurChg = _daoImpl.getStringValue(dr, "JUR_CHG");
                mvCustAddrHistDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvCustAddrHistDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvCustAddrHistDto.PostCd = _daoImpl.getStringValue(dr, "POST_CD");
                mvCustAddrHistDto.PostCdChg = _daoImpl.getStringValue(dr, "POST_CD_CHG");
                mvCustAddrHistDto.Uid = _daoImpl.getIntValue(dr, "UID");
                mvCustAddrHistDto.VehId = _daoImpl.getIntValue(dr, "VEH_ID");
                mvCustAddrHistDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return mvCustAddrHistDto;
        }
    }
}
