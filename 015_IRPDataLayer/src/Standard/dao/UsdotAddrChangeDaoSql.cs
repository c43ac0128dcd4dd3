/*
 * Reads and writes rows of the MCS_IR_USDOT_ADDR_CHANGE table through a database implementation
 * handed to the constructor, mapping each row to and from a UsdotAddrChangeDto. The four public
 * methods follow the same path: get a connection, build a command from one of the static SQL
 * strings, create a fixed-size parameter array, fill it slot by slot, attach it, execute, then
 * release resources in a finally block. A row is located by six key values (ACCOUNT_NBR,
 * FL_EXP_CCYY, FL_EXP_MM, FL_NBR, SUP_NBR and USDOT_NBR), and the get, update and delete
 * statements all filter on exactly these. Any failure is logged at fatal level together with the
 * input data, then rethrown as a new Exception that keeps the original as its inner exception.
 * Apart from the injected implementation and the logger, no state is carried from one call to the
 * next.
 */
using System.Data;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;


namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Every database step, such as getting connections, creating commands and parameters, and
    /// reading typed column values, is delegated to the injected _daoImpl, so this class only
    /// supplies SQL text, parameter names and the column-to-property mapping.
    /// </summary>
    public class UsdotAddrChangeDaoSql : BasicDao, UsdotAddrChangeDao
    {
        /// <summary>
        /// The passed implementation is stored without a null check, so a null argument only
        /// surfaces later, when the first method dereferences _daoImpl inside its try block and the
        /// failure is logged and wrapped there.
        /// </summary>
        public UsdotAddrChangeDaoSql(Utility.Standard.Interface.IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(UsdotAddrChangeDaoSql));
            // Set last, after the implementation and logger are assigned.
            _isInitialized = true;
        }



        /// <summary>
        /// Persists one DTO as a new row by binding all nineteen of its properties to the named
        /// placeholders in SQL_INSERT_MCS_IR_USDOT_ADDR_CHANGE. It returns nothing and does not
        /// report the number of rows affected; success is simply the absence of an exception.
        /// </summary>
        public void insertMcsIrUsdotAddrChangeDto(UsdotAddrChangeDto mcsIrUsdotAddrChangeDto)
        {
            logger.debug("Entering UsdotAddrChangeDaoSql.insertMcsIrUsdotAddrChangeDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The connection obtained just above is passed in here, so the command runs on it.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_IR_USDOT_ADDR_CHANGE);
                // The array size must equal the number of Populate calls below: j runs from 0 to
                // 18, so WORKSTATION_ID lands in param[18] and j ends at 19. Adding a column
                // without raising this count makes the next param[j++] throw
                // IndexOutOfRangeException.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 19);

                // The slot order does not have to follow the column order in the SQL, because each
                // parameter carries the name of its placeholder, such as ACCOUNT_NBR for
                // @ACCOUNT_NBR.
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(param[j++], "ACCOUNT_NBR", mcsIrUsdotAddrChangeDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(param[j++], "ADDR_LINE_1", mcsIrUsdotAddrChangeDto.AddrLine1);
                _daoImpl.PopulateIDbDataParameter(param[j++], "ADDR_LINE_2", mcsIrUsdotAddrChangeDto.AddrLine2);
                _daoImpl.PopulateIDbDataParameter(param[j++], "CITY", mcsIrUsdotAddrChangeDto.City);
                _daoImpl.PopulateIDbDataParameter(param[j++], "CITY_CD", mcsIrUsdotAddrChangeDto.CityCd);
                _daoImpl.PopulateIDbDataParameter(param[j++], "CNTY", mcsIrUsdotAddrChangeDto.Cnty);
                _daoImpl.PopulateIDbDataParameter(param[j++], "COUNTRY", mcsIrUsdotAddrChangeDto.Country);
                _daoImpl.PopulateIDbDataParameter(param[j++], "FL_EXP_CCYY", mcsIrUsdotAddrChangeDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(param[j++], "FL_EXP_MM", mcsIrUsdotAddrChangeDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(param[j++], "FL_NBR", mcsIrUsdotAddrChangeDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(param[j++], "JUR", mcsIrUsdotAddrChangeDto.Jur);
                _daoImpl.PopulateIDbDataParameter(param[j++], "LAST_UPD_TS", mcsIrUsdotAddrChangeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(param[j++], "LAST_UPD_USERID", mcsIrUsdotAddrChangeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(param[j++], "OFFICE_ID", mcsIrUsdotAddrChangeDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(param[j++], "SUP_NBR", mcsIrUsdotAddrChangeDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(param[j++], "USDOT_NBR", mcsIrUsdotAddrChangeDto.UsdotNbr);
                _daoImpl.PopulateIDbDataParameter(param[j++], "ZIP", mcsIrUsdotAddrChangeDto.Zip);
                _daoImpl.PopulateIDbDataParameter(param[j++], "CNTY_CD", mcsIrUsdotAddrChangeDto.CntyCd);
                _daoImpl.PopulateIDbDataParameter(param[j++], "WORKSTATION_ID", mcsIrUsdotAddrChangeDto.WorkStationId);
                // Parameters are filled first and attached in one step afterwards; nothing is
                // bound to the command until this call.
                _daoImpl.AddRange(cmd, param);
                // A key clash or a constraint violation surfaces here as an exception and follows
                // the catch path below.
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                // The DTO's contents are serialized into the log line so the failing row can be
                // identified. The message of the original exception is appended as well.
                logger.fatal("Exception in UsdotAddrChangeDaoSql.insertMcsIrUsdotAddrChangeDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrUsdotAddrChangeDto) + "]:" + ex.Message);
                // The original exception is kept as the inner exception, so callers can still
                // inspect the provider's error, although the outer type is always plain Exception.
                throw new Exception("Exception in UsdotAddrChangeDaoSql.insertMcsIrUsdotAddrChangeDto():" + ex.Message, ex);
            }
            finally
            {
                // Each resource is null-checked because the failure may come before it was
                // created. For example, if getDatabaseConnection throws, both cmd and conn are
                // still null here.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting UsdotAddrChangeDaoSql.insertMcsIrUsdotAddrChangeDto()");
        }

        /// <summary>
        /// Looks up one row by its six key values and returns it as a DTO, or null when no row
        /// matches. For example, if the only stored row has USDOT_NBR 555 but the caller passes
        /// 556, Read returns false and the method returns null without any exception.
        /// </summary>
        public UsdotAddrChangeDto getMcsIrUsdotAddrChangeDto(int accountNbr, Int16 flExpCcyy, Int16 flExpMm, Int16 flNbr, Int16 supNbr, int usdotNbr)
        {
            logger.debug("Entering UsdotAddrChangeDaoSql.getMcsIrUsdotAddrChangeDto()");
            // This dictionary is only used to build the log message in the catch block; it plays
            // no part in the query itself.
            Dictionary<string, object> inputDict = new Dictionary<string, object>();
            inputDict.Add("accountNbr", accountNbr);
            inputDict.Add("flExpCcyy", flExpCcyy);
            inputDict.Add("flExpMm", flExpMm);
            inputDict.Add("flNbr", flNbr);
            inputDict.Add("supNbr", supNbr);
            inputDict.Add("usdotNbr", usdotNbr);
            // Stays null unless a row is read, which is what gives the caller the null "not found"
            // result.
            UsdotAddrChangeDto mcsIrUsdotAddrChangeDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_USDOT_ADDR_CHANGE);
                // Six slots for the six key parameters, filled in the same order as the WHERE
                // clause of SQL_GET_MCS_IR_USDOT_ADDR_CHANGE.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(param[j++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[j++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(param[j++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(param[j++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(param[j++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(param[j++], "USDOT_NBR", usdotNbr);
                _daoImpl.AddRange(cmd, param);
                rs = cmd.ExecuteReader();
                // Only the first row is mapped. If more than one row matches the key, the extra
                // rows are ignored.
                if (rs.Read())
                {
                    mcsIrUsdotAddrChangeDto = rsToDto(rs);
                }

            }
            catch (Exception ex)
            {
                // Unlike insert and update, there is no DTO here, so the log shows the six key
                // arguments gathered in inputDict.
                logger.fatal("Exception in UsdotAddrChangeDaoSql.getMcsIrUsdotAddrChangeDto()-Data[" + SerializationUtil.GiveStringOfParas(inputDict) + "]:" + ex.Message);
                throw new Exception("Exception in UsdotAddrChangeDaoSql.getMcsIrUsdotAddrChangeDto():" + ex.Message, ex);
            }
            finally
            {
                // The command, the reader and the connection are each released only if they were
                // created, so a failure at any earlier step still runs this block without a null
                // dereference.
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting UsdotAddrChangeDaoSql.getMcsIrUsdotAddrChangeDto()");
            // Returns either the mapped first row or null. Exceptions never reach this line,
            // because the catch block always rethrows.
            return mcsIrUsdotAddrChangeDto;
        }


        /// <summary>
        /// Overwrites the non-key columns of the row whose six key values match the DTO. The key
        /// properties are bound as well, but the SQL only uses them in the WHERE clause, so this
        /// method cannot change a row's key.
        /// </summary>
        public void updateMcsIrUsdotAddrChangeDto(UsdotAddrChangeDto mcsIrUsdotAddrChangeDto)
        {
            logger.debug("Entering UsdotAddrChangeDaoSql.updateMcsIrUsdotAddrChangeDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IR_USDOT_ADDR_CHANGE);
                // Nineteen slots again, matching the insert: the six key values fill WHERE
                // placeholders and the other thirteen fill SET placeholders. The same count rule
                // applies as in the insert.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 19);

                int j = 0;
                _daoImpl.PopulateIDbDataParameter(param[j++], "ACCOUNT_NBR", mcsIrUsdotAddrChangeDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(param[j++], "ADDR_LINE_1", mcsIrUsdotAddrChangeDto.AddrLine1);
                _daoImpl.PopulateIDbDataParameter(param[j++], "ADDR_LINE_2", mcsIrUsdotAddrChangeDto.AddrLine2);
                _daoImpl.PopulateIDbDataParameter(param[j++], "CITY", mcsIrUsdotAddrChangeDto.City);
                _daoImpl.PopulateIDbDataParameter(param[j++], "CITY_CD", mcsIrUsdotAddrChangeDto.CityCd);
                _daoImpl.PopulateIDbDataParameter(param[j++], "CNTY", mcsIrUsdotAddrChangeDto.Cnty);
                _daoImpl.PopulateIDbDataParameter(param[j++], "COUNTRY", mcsIrUsdotAddrChangeDto.Country);
                _daoImpl.PopulateIDbDataParameter(param[j++], "FL_EXP_CCYY", mcsIrUsdotAddrChangeDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(param[j++], "FL_EXP_MM", mcsIrUsdotAddrChangeDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(param[j++], "FL_NBR", mcsIrUsdotAddrChangeDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(param[j++], "JUR", mcsIrUsdotAddrChangeDto.Jur);
                _daoImpl.PopulateIDbDataParameter(param[j++], "LAST_UPD_TS", mcsIrUsdotAddrChangeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(param[j++], "LAST_UPD_USERID", mcsIrUsdotAddrChangeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(param[j++], "OFFICE_ID", mcsIrUsdotAddrChangeDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(param[j++], "SUP_NBR", mcsIrUsdotAddrChangeDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(param[j++], "USDOT_NBR", mcsIrUsdotAddrChangeDto.UsdotNbr);
                _daoImpl.PopulateIDbDataParameter(param[j++], "ZIP", mcsIrUsdotAddrChangeDto.Zip);
                _daoImpl.PopulateIDbDataParameter(param[j++], "CNTY_CD", mcsIrUsdotAddrChangeDto.CntyCd);
                _daoImpl.PopulateIDbDataParameter(param[j++], "WORKSTATION_ID", mcsIrUsdotAddrChangeDto.WorkStationId);
                _daoImpl.AddRange(cmd, param);
                // If no row has the given key, the statement affects zero rows. That count is
                // discarded, so the call returns normally without creating a row.
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in UsdotAddrChangeDaoSql.updateMcsIrUsdotAddrChangeDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrUsdotAddrChangeDto) + "]:" + ex.Message);
                throw new Exception("Exception in UsdotAddrChangeDaoSql.updateMcsIrUsdotAddrChangeDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting UsdotAddrChangeDaoSql.updateMcsIrUsdotAddrChangeDto()");
        }

        /// <summary>
        /// Removes the row matching the six key values. The number of rows affected is discarded,
        /// so deleting a key that does not exist completes without error.
        /// </summary>
        public void deleteMcsIrUsdotAddrChangeDto(int accountNbr, Int16 flExpCcyy, Int16 flExpMm, Int16 flNbr, Int16 supNbr, int usdotNbr)
        {
            logger.debug("Entering UsdotAddrChangeDaoSql.deleteMcsIrUsdotAddrChangeDto()");
            // Built only for the fatal log message, mirroring getMcsIrUsdotAddrChangeDto.
            Dictionary<string, object> inputDict = new Dictionary<string, object>();
            inputDict.Add("accountNbr", accountNbr);
            inputDict.Add("flExpCcyy", flExpCcyy);
            inputDict.Add("flExpMm", flExpMm);
            inputDict.Add("flNbr", flNbr);
            inputDict.Add("supNbr", supNbr);
            inputDict.Add("usdotNbr", usdotNbr);
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IR_USDOT_ADDR_CHANGE);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(param[j++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[j++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(param[j++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(param[j++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(param[j++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(param[j++], "USDOT_NBR", usdotNbr);
                _daoImpl.AddRange(cmd, param);
                // No result set is read; only the side effect on the table matters.
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in UsdotAddrChangeDaoSql.deleteMcsIrUsdotAddrChangeDto()-Data[" + SerializationUtil.GiveStringOfParas(inputDict) + "]:" + ex.Message);
                throw new Exception("Exception in UsdotAddrChangeDaoSql.deleteMcsIrUsdotAddrChangeDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting UsdotAddrChangeDaoSql.deleteMcsIrUsdotAddrChangeDto()");
        }


        /// <summary>
        /// Copies the reader's current row into a new DTO, so the caller must already have called
        /// Read and seen true. Columns are looked up by name, which is why the SELECT * order in
        /// SQL_GET_MCS_IR_USDOT_ADDR_CHANGE does not matter and extra table columns are ignored.
        /// </summary>
        private UsdotAddrChangeDto rsToDto(IDataReader dr)
        {
            logger.debug("Exiting UsdotAddrChangeDaoSql.rsToDto()");
            UsdotAddrChangeDto mcsIrUsdotAddrChangeDto = null;
            // A null reader yields a null DTO instead of an exception.
            if (dr != null)
            {
                mcsIrUsdotAddrChangeDto = new UsdotAddrChangeDto();
                // Each getter is chosen to match the DTO property type: int for ACCOUNT_NBR and
                // USDOT_NBR, short for FL_EXP_CCYY, FL_EXP_MM, FL_NBR and SUP_NBR, DateTime for
                // LAST_UPD_TS, and string for the rest. How database NULLs are converted is
                // decided by those _daoImpl getters.
                mcsIrUsdotAddrChangeDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                mcsIrUsdotAddrChangeDto.AddrLine1 = _daoImpl.getStringValue(dr, "ADDR_LINE_1");
                mcsIrUsdotAddrChangeDto.AddrLine2 = _daoImpl.getStringValue(dr, "ADDR_LINE_2");
                mcsIrUsdotAddrChangeDto.City = _daoImpl.getStringValue(dr, "CITY");
                mcsIrUsdotAddrChangeDto.CityCd = _daoImpl.getStringValue(dr, "CITY_CD");
                mcsIrUsdotAddrChangeDto.Cnty = _daoImpl.getStringValue(dr, "CNTY");
                mcsIrUsdotAddrChangeDto.Country = _daoImpl.getStringValue(dr, "COUNTRY");
                // These short reads line up with the Int16 key parameters that the get and delete
                // methods accept.
                mcsIrUsdotAddrChangeDto.FlExpCcyy = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                mcsIrUsdotAddrChangeDto.FlExpMm = _daoImpl.getShortValue(dr, "FL_EXP_MM");
                mcsIrUsdotAddrChangeDto.FlNbr = _daoImpl.getShortValue(dr, "FL_NBR");
                mcsIrUsdotAddrChangeDto.Jur = _daoImpl.getStringValue(dr, "JUR");
                // Only the timestamp goes through the DateTime getter. The matching insert and
                // update bind LastUpdTs as supplied, so the stored value comes from whatever the
                // caller set on the DTO.
                mcsIrUsdotAddrChangeDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsIrUsdotAddrChangeDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsIrUsdotAddrChangeDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsIrUsdotAddrChangeDto.SupNbr = _daoImpl.getShortValue(dr, "SUP_NBR");
                mcsIrUsdotAddrChangeDto.UsdotNbr = _daoImpl.getIntValue(dr, "USDOT_NBR");
                mcsIrUsdotAddrChangeDto.Zip = _daoImpl.getStringValue(dr, "ZIP");
                mcsIrUsdotAddrChangeDto.CntyCd = _daoImpl.getStringValue(dr, "CNTY_CD");
                mcsIrUsdotAddrChangeDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            logger.debug("Exiting UsdotAddrChangeDaoSql.rsToDto()");
            return mcsIrUsdotAddrChangeDto;

        }

        /// <summary>
        /// The schema prefix SCHEMA_TRANS is joined once, when the static field is initialized. The
        /// nineteen columns and the nineteen placeholders are listed in the same order, so a new
        /// column must be added to both lists, to the insert's Populate calls and to the parameter
        /// count.
        /// </summary>
        private static string SQL_INSERT_MCS_IR_USDOT_ADDR_CHANGE = @"INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_USDOT_ADDR_CHANGE
                                                                                  (ACCOUNT_NBR,
                                                                                   ADDR_LINE_1,
                                                                                   ADDR_LINE_2,
                                                                                   CITY,
                                                                                   CITY_CD,
                                                                                   CNTY,
                                                                                   COUNTRY,
                                                                                   FL_EXP_CCYY,
                                                                                   FL_EXP_MM,
                                                                                   FL_NBR,
                                                                                   JUR,
                                                                                   LAST_UPD_TS,
                                                                                   LAST_UPD_USERID,
                                                                                   OFFICE_ID,
                                                                                   SUP_NBR,
                                                                                   USDOT_NBR,
                                                                                   ZIP,
                                                                                   CNTY_CD,WORKSTATION_ID)
                                                                      VALUES      ( @ACCOUNT_NBR,
	                                @ADDR_LINE_1,
	                                @ADDR_LINE_2,
	                                @CITY,
	                                @CITY_CD,
	                                @CNTY,
	                                @COUNTRY,
	                                @FL_EXP_CCYY,
	                                @FL_EXP_MM,
	                                @FL_NBR,
	                                @JUR,
	                                @LAST_UPD_TS,
	                                @LAST_UPD_USERID,
	                                @OFFICE_ID,
	                                @SUP_NBR,
	                                @USDOT_NBR,
	                                @ZIP,
	                                @CNTY_CD, @WORKSTATION_ID) 
                                                                      ";
        /// <summary>
        /// Selects every column, and rsToDto picks out the nineteen it needs by name. The six WHERE
        /// conditions are the full key used throughout the class.
        /// </summary>
        private static string SQL_GET_MCS_IR_USDOT_ADDR_CHANGE = @"Select * from " + SCHEMA_TRANS + @".MCS_IR_USDOT_ADDR_CHANGE
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_EXP_MM = @FL_EXP_MM
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR
              and USDOT_NBR = @USDOT_NBR";
        /// <summary>
        /// The six key columns appear only in the WHERE clause and never in SET. This keeps a row's
        /// identity fixed while its address, jurisdiction, office, audit and workstation fields are
        /// rewritten.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_USDOT_ADDR_CHANGE = @"UPDATE " + SCHEMA_TRANS + @".MCS_IR_USDOT_ADDR_CHANGE
                                                                      SET    ADDR_LINE_1 = @ADDR_LINE_1,
                                                                             ADDR_LINE_2 = @ADDR_LINE_2,
                                                                             CITY = @CITY,
                                                                             CITY_CD = @CITY_CD,
                                                                             CNTY = @CNTY,
                                                                             COUNTRY = @COUNTRY,
                                                                             JUR = @JUR,
                                                                             LAST_UPD_TS = @LAST_UPD_TS,
                                                                             LAST_UPD_USERID = @LAST_UPD_USERID,
                                                                             OFFICE_ID = @OFFICE_ID,
                                                                             ZIP = @ZIP,
                                                                             CNTY_CD = @CNTY_CD,WORKSTATION_ID= @WORKSTATION_ID
                                                                      WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                                                                             AND FL_EXP_CCYY = @FL_EXP_CCYY
                                                                             AND FL_EXP_MM = @FL_EXP_MM
                                                                             AND FL_NBR = @FL_NBR
                                                                             AND SUP_NBR = @SUP_NBR
                                                                             AND USDOT_NBR = @USDOT_NBR 
                                                                      ";
        /// <summary>
        /// Uses the same six-column WHERE clause as the select and update, so the get, update and
        /// delete methods all address the same row for the same arguments.
        /// </summary>
        private static string SQL_DELETE_MCS_IR_USDOT_ADDR_CHANGE = @"Delete from " + SCHEMA_TRANS + @".MCS_IR_USDOT_ADDR_CHANGE
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_EXP_MM = @FL_EXP_MM
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR
              and USDOT_NBR = @USDOT_NBR";

    }
}
