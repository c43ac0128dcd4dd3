/*
 * Reads, updates and deletes fleet vehicle rows for an account. One query lists an account's
 * active vehicles whose fleet has not expired, several lookups return fleet vehicle DTOs, and the
 * update and delete statements identify a row by account, fleet number, fleet expiration year and
 * month, and vehicle ID. Each public method follows the same sequence: take a connection from
 * _daoImpl, build a command from a SQL string, create a fixed-size parameter array, fill it by
 * name, attach it with AddRange, then execute. Failures are logged at fatal level with the inputs
 * and rethrown as a new Exception that keeps the original as its inner exception. Each call opens
 * and releases its own connection and command in its finally block, so no database objects are
 * kept between calls.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
	public partial class FleetVehicleDaoSql : BasicDao, FleetVehicleDao
	{

        /// <summary>
        /// Return a map of reg_id, vehid,seq_no,dot and fleet type
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="RegStauts"></param>
        /// <param name="CurrentDate"></param>
        /// <returns></returns>
        public DataSet fetchAllvehiclesByAccount(int accountNo, string RegStauts, DateTime CurrentDate)
        {
            logger.debug("Entering FleetVehicleDaoSql.fetchAllvehiclesByAccount()");
            IDbConnection Conn = null;
            IDbCommand SelectCmd = null;
            IDataReader rs = null;
            IDbDataAdapter IDBA = null;
            ArrayList arr = new ArrayList();
            int indx = 0;
            // DS is the return value; the adapter's Fill adds the query's result table to it, and
            // it is returned only when no exception was thrown.
            DataSet DS = new DataSet();
            try
            {
                // An adapter is used rather than a reader, so the whole result is loaded into DS
                // and the connection can be closed in the finally block before the caller reads
                // any rows.
                IDBA = _daoImpl.CreateIDbDataAdapter();
                // The three joins tie each fleet vehicle to its fleet row on the full key
                // (account, fleet number, expiration year and month) and to its registration row
                // on REG_ID. Only vehicles with status 'A' are kept, and only fleets whose
                // expiration is not before the current year and month. For example, with
                // CurrentDate in month 5 of year Y, a fleet expiring in year Y month 4 is
                // excluded, year Y month 5 is kept, and any month of year Y+1 is kept.
                string strSelect = "SELECT r.REG_ID,FV.VEH_ID,FV.SEQ_NBR,F.USDOT_NBR, F.CMV_FL_TYPE\r\n                        FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH FV\r\n                        INNER JOIN " + SCHEMA_TRANS + ".MCS_IR_FL F\r\n                        ON FV.ACCOUNT_NBR =F.ACCOUNT_NBR\r\n                        AND FV.FL_NBR =F.FL_NBR\r\n                        AND FV.FL_EXP_CCYY=F.FL_EXP_CCYY\r\n                        AND FV.FL_EXP_MM  =F.FL_EXP_MM\r\n                        INNER JOIN " + SCHEMA_TRANS + ".MCS_IR_REG R\r\n                        ON FV.REG_ID        =R.REG_ID\r\n                        WHERE FV.ACCOUNT_NBR  = @ACCOUNT_NBR\r\n                        AND FV.VEH_STATUS_IND='A'\r\n                        AND  (F.FL_EXP_CCYY > @CURRENT_YEAR OR (F.FL_EXP_CCYY = @CURRENT_YEAR AND F.FL_EXP_MM >= @CURRENT_MON))";

                Conn = _daoImpl.getDatabaseConnection();
                SelectCmd = _daoImpl.CreateIDbCommand(Conn, strSelect);

                // The array size of 3 must equal the number of bindings below; indx is advanced
                // after each one, so the values fill slots 0, 1 and 2 in the order listed.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(SelectCmd, 3);
                _daoImpl.PopulateIDbDataParameter(param[indx++], "ACCOUNT_NBR", accountNo);
                // Year and month are bound as separate integers because the fleet table stores
                // expiration as FL_EXP_CCYY and FL_EXP_MM columns rather than a single date.
                _daoImpl.PopulateIDbDataParameter(param[indx++], "CURRENT_YEAR", CurrentDate.Year);
                _daoImpl.PopulateIDbDataParameter(param[indx++], "CURRENT_MON", CurrentDate.Month);

                _daoImpl.AddRange(SelectCmd, param);

                // The adapter runs the command through SelectCommand. The command therefore
                // carries the connection and parameters that were set up above.
                IDBA.SelectCommand = SelectCmd;

                IDBA.Fill(DS);
            }
            catch (Exception e)
            {
                // The failure is logged before it is wrapped, so the log keeps the full original
                // exception even if a caller discards the wrapper.
                logger.fatal("Exception occured in FleetVehicleDaoSql.fetchAllvehiclesByAccount() @ " + e.Message, e);
                // Rethrowing a plain Exception with e as the inner exception keeps the original
                // stack and type reachable through InnerException, while the message names the
                // failing method.
                throw new Exception("Exception @ FleetVehicleDaoSql.fetchAllvehiclesByAccount() @ " +e.Message,e);
            }
            finally
            {
                // Each object is null-checked because an exception can occur before it is
                // assigned, for example if getDatabaseConnection fails and Conn stays null.
                if (Conn != null)
                    Conn.Close();
                if (null != rs)
                    rs.Close();
                if(SelectCmd!=null)
                    SelectCmd.Dispose();
            }

            logger.debug("Exiting FleetVehicleDaoSql.fetchAllvehiclesByAccount()");
            return DS;
        }
        /// <summary>
        /// Binds twelve values taken from the DTO to SQL_UPD_Fl_VEH_TBL by name and executes it;
        /// the row count is not returned, so a caller cannot tell from this method whether any row
        /// matched.
        /// </summary>
        public void update(FleetVehicleDto fleetVehicleDto)
        {

            logger.debug("Entering FleetVehicleDaoSql.update()");
            IDbConnection Conn = null;
            IDbCommand SelectCmd = null;
            IDataReader rs = null;
            try
            {
                Conn = _daoImpl.getDatabaseConnection();
                SelectCmd = _daoImpl.CreateIDbCommand(Conn, SQL_UPD_Fl_VEH_TBL);
                // The array size of 12 must match the twelve PopulateIDbDataParameter calls;
                // adding or removing a binding requires changing this count and the SQL
                // placeholders together.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(SelectCmd, 12);
                // Each value goes to a fixed slot and a named placeholder; the names must match
                // those in SQL_UPD_Fl_VEH_TBL, and the slot index only decides where in the array
                // the parameter sits.
                _daoImpl.PopulateIDbDataParameter(param[0], "VEH_STATUS_IND_IN", fleetVehicleDto.getVehStsInd());
                _daoImpl.PopulateIDbDataParameter(param[1], "VEH_SRVC_TS_IN", fleetVehicleDto.getVehSrvcTs());
                _daoImpl.PopulateIDbDataParameter(param[2], "LAST_UPD_TS_IN", fleetVehicleDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(param[3], "LAST_UPD_USERID_IN", fleetVehicleDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(param[4], "REG_ID_IN", fleetVehicleDto.getRegId());
                _daoImpl.PopulateIDbDataParameter(param[5], "SEQ_NBR_IN", fleetVehicleDto.getSeqNo());
                _daoImpl.PopulateIDbDataParameter(param[6], "ACCOUNT_NBR_IN", fleetVehicleDto.getAccountNo());
                _daoImpl.PopulateIDbDataParameter(param[7], "FL_NBR_IN", fleetVehicleDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(param[8], "FL_EXP_CCYY_IN", fleetVehicleDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(param[9], "FL_EXP_MM_IN", fleetVehicleDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(param[10], "VEH_ID_IN", fleetVehicleDto.getVehId());
                // WorkStationId is read through a property, unlike the other fields, which use
                // getter methods on the DTO.
                _daoImpl.PopulateIDbDataParameter(param[11], "WORKSTATION_ID", fleetVehicleDto.WorkStationId);
               
                _daoImpl.AddRange(SelectCmd, param);
                // ExecuteNonQuery returns the number of affected rows, and that count is discarded
                // here.
                SelectCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The log entry includes the DTO's state as rendered by
                // SerializationUtil.InvokeMethods, so the failing input can be reconstructed from
                // the log.
                logger.fatal("end of FleetVehicleDaoSql.update()" + "-Data[" + SerializationUtil.InvokeMethods(fleetVehicleDto) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoSql.update() @ "+e.Message,e);
            }
            finally
            {
                if (null != Conn)
                {
                    Conn.Close();
                }
                if (null != rs)
                {
                    rs.Close();
                }
                if (SelectCmd != null)
                    SelectCmd.Dispose();
            }
            logger.debug("exiting FleetVehicleDaoSql.update()");
        }
        /// <summary>
        /// Executes SQL_UPD_Fl_SUP_VEH_TBL with values from the DTO and returns the number of rows
        /// affected. Zero is logged at info level and returned to the caller rather than treated as
        /// an error.
        /// </summary>
        public int updateForSupp(FleetVehicleDto fleetVehicleDto)
        {

            logger.debug("Entering FleetVehicleDaoSql.updateForSupp()");
            IDbConnection Conn = null;
            IDbCommand SelectCmd = null;
            IDataReader rs = null;
            int uppdatecount = 0;
            try
            {
                Conn = _daoImpl.getDatabaseConnection();

                SelectCmd = _daoImpl.CreateIDbCommand(Conn, SQL_UPD_Fl_SUP_VEH_TBL);
                // Fifteen slots: ten for the first set of bindings and five for the repeated key
                // values bound under the ...2_IN names.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(SelectCmd, 15);

                // Unlike update, no SEQ_NBR_IN or WORKSTATION_ID is bound here, so the statement
                // cannot reference those placeholders.
                _daoImpl.PopulateIDbDataParameter(param[0], "VEH_STATUS_IND_IN", fleetVehicleDto.getVehStsInd());
                _daoImpl.PopulateIDbDataParameter(param[1], "VEH_SRVC_TS_IN", fleetVehicleDto.getVehSrvcTs());
                _daoImpl.PopulateIDbDataParameter(param[2], "LAST_UPD_TS_IN", fleetVehicleDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(param[3], "LAST_UPD_USERID_IN", fleetVehicleDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(param[4], "REG_ID_IN", fleetVehicleDto.getRegId());
                _daoImpl.PopulateIDbDataParameter(param[5], "ACCOUNT_NBR_IN", fleetVehicleDto.getAccountNo());
                _daoImpl.PopulateIDbDataParameter(param[6], "FL_NBR_IN", fleetVehicleDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(param[7], "FL_EXP_CCYY_IN", fleetVehicleDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(param[8], "FL_EXP_MM_IN", fleetVehicleDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(param[9], "VEH_ID_IN", fleetVehicleDto.getVehId());

                // The account, fleet number, expiration year and month, and vehicle ID are bound a
                // second time under distinct names, so the statement can use each key value in two
                // places. Both copies must stay in step if the key fields ever change.
                _daoImpl.PopulateIDbDataParameter(param[10], "ACCOUNT_NBR2_IN", fleetVehicleDto.getAccountNo());
                _daoImpl.PopulateIDbDataParameter(param[11], "FL_NBR2_IN", fleetVehicleDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(param[12], "FL_EXP_CCYY2_IN", fleetVehicleDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(param[13], "FL_EXP_MM2_IN", fleetVehicleDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(param[14], "VEH_ID2_IN", fleetVehicleDto.getVehId());
                _daoImpl.AddRange(SelectCmd, param);
                // The affected-row count is kept so it can be checked and returned; for example, a
                // key that matches no row yields 0.
                uppdatecount = SelectCmd.ExecuteNonQuery();
                if (uppdatecount==0)
                {
                    // A zero count is only logged, and the method still returns normally, so
                    // callers must check the returned value themselves.
                    logger.info("Fleet vehicle table  not updated @ "+fleetVehicleDto);
                }
            }
            catch (Exception e)
            {
                // As in update, the DTO's state goes into the fatal log before the exception is
                // wrapped and rethrown.
                logger.fatal("end of FleetVehicleDaoSql.updateForSupp()" + "-Data[" + SerializationUtil.InvokeMethods(fleetVehicleDto) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoSql.updateForSupp() @ "+e.Message,e);
            }
            finally
            {
                if (null != Conn)
                {
                    Conn.Close();
                }
                if (null != rs)
                {
                    rs.Close();
                }
                if (SelectCmd != null)
                    SelectCmd.Dispose();
            }
            logger.debug("exiting FleetVehicleDaoSql.updateForSupp()");
            return uppdatecount;
        }
        /// <summary>
        /// Deletes through SQL_DEL_Fl_VEH_TBL using six key values, including the sequence number,
        /// so the statement can target a single fleet vehicle entry. No count is returned, so
        /// deleting a row that does not exist looks the same as a successful delete.
        /// </summary>
        public void remove(int accountNbr,short fleetNbr,short fleetYear,short fleetMm,int vehId,int seqNo)
        {
            logger.debug("Entering FleetVehicleDaoSql.remove()");
            IDbConnection Conn = null;
            IDbCommand SelectCmd = null;
            IDataReader rs = null;
            // The parameter dictionary is built before the try block so it is available to the
            // catch block for logging; it is used only for the log message, not for the command.
            Dictionary<string, object> dicPara = new Dictionary<string, object>();
            dicPara.Add("accountNbr", accountNbr);
            dicPara.Add("fleetNbr", fleetNbr);
            dicPara.Add("fleetYear", fleetYear);
            dicPara.Add("fleetMm", fleetMm);
            dicPara.Add("vehId", vehId);
            dicPara.Add("seqNo", seqNo);
            try
            {
                Conn = _daoImpl.getDatabaseConnection();
                SelectCmd = _daoImpl.CreateIDbCommand(Conn, SQL_DEL_Fl_VEH_TBL);
                // The array size of 6 matches the six bindings below, in the order account, fleet
                // number, expiration year, expiration month, vehicle ID, sequence number.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(SelectCmd, 6);
                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY_IN", fleetYear);
                _daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_MM_IN", fleetMm);
                _daoImpl.PopulateIDbDataParameter(param[4], "VEH_ID_IN", vehId);
                _daoImpl.PopulateIDbDataParameter(param[5], "SEQ_NBR_IN", seqNo);
                _daoImpl.AddRange(SelectCmd, param); 
                SelectCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // GiveStringOfParas turns the dictionary into the text logged with the failure, so
                // each input value appears next to its name.
                logger.fatal("end of FleetVehicleDaoSql.remove() - Data[" + SerializationUtil.GiveStringOfParas(dicPara) + "]" + "Exception @ " + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoSql.remove() @ "+e.Message,e);
            }
            finally
            {
                if (null != Conn)
                {
                    Conn.Close();
                }
                if (null != rs)
                {
                    rs.Close();
                }
                if (SelectCmd != null)
                    SelectCmd.Dispose();
            }
            logger.debug("exiting FleetVehicleDaoSql.remove()");

        }

        /// <summary>
        /// Return all the fleet vehicle values that are active.
        /// </summary>
        /// <param name="accountNo">Account number</param>
        /// <param name="fleetNo">Fleet number</param>
        /// <param name="fleetExpYear">Fleet expiration year</param>
        /// <param name="fleetExpMonth">Fleet expiration month</param>
        /// <param name="vehId">Vehicle ID number</param>
        /// <param name="isAxvOnly">Flag indicating whether or not to only query for AXV status. Default is false.</param>
        /// <returns>Fleet vehicle data.</returns>
        public FleetVehicleDto fetchActiveVehicle(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehId, bool isAxvOnly = false)
        {
            // The result stays null unless a row is read, so callers get null, not an exception,
            // when no matching vehicle exists.
            FleetVehicleDto fleetVehicleDto = null;
            logger.debug("Entering FleetVehicleDaoSql.fetchActiveVehicle()");
            IDbConnection Conn = null;
            IDbCommand SelectCmd = null;
            IDataReader rs = null;
            // Only the five key values are recorded for logging; isAxvOnly is not included, so the
            // log does not show which status filter was in effect.
            Dictionary<string, object> dicPara = new Dictionary<string, object>();
            dicPara.Add("accountNo", accountNo);
            dicPara.Add("fleetNo", fleetNo);
            dicPara.Add("fleetExpYear", fleetExpYear);
            dicPara.Add("fleetExpMonth", fleetExpMonth);
            dicPara.Add("vehId", vehId);
            try
            {
                // The base SQL is copied into a local so the status filter is appended to the copy
                // and the shared constant stays unchanged between calls.
                string SQL_FETCH_ACTIVE_VEH6Query = SQL_FETCH_ACTIVE_VEH6;
                if (isAxvOnly)
                {
                    // With isAxvOnly set, rows with status 'D' are accepted as well as 'A'.
                    SQL_FETCH_ACTIVE_VEH6Query += " AND (VEH_STATUS_IND ='A' OR VEH_STATUS_IND ='D')";
                }
                else 
                {
                    // By default only status 'A' qualifies; this text is appended directly to the
                    // end of the base query.
                    SQL_FETCH_ACTIVE_VEH6Query += "AND VEH_STATUS_IND ='A'";
                }
                Conn = _daoImpl.getDatabaseConnection();
                SelectCmd = _daoImpl.CreateIDbCommand(Conn, SQL_FETCH_ACTIVE_VEH6Query);
                // Five slots for the five key bindings; the appended status filter uses literals,
                // so it needs no parameter.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(SelectCmd, 5);
                _daoImpl.PopulateIDbDataParameter (param[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter (param[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter (param[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter (param[3], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter (param[4], "VEH_ID_IN", vehId);
                _daoImpl.AddRange(SelectCmd, param);
                // Only the first row is read; if the query matches several rows, the rest are
                // ignored and which one comes first depends on the SQL's ordering.
                rs = SelectCmd.ExecuteReader();
                if (rs.Read())
                {
                    // rsToDto maps the current row and, unlike the array-returning lookups, also
                    // reads OFFICE_ID, so the SQL_FETCH_ACTIVE_VEH6 query must return that column.
                    fleetVehicleDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetVehicleDaoSql.fetchActiveVehicle()" + "-Data[" + SerializationUtil.GiveStringOfParas(dicPara) + "] @ " + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoSql.fetchActiveVehicle() @ "+e.Message,e);
            }
            finally
            {
                if (null != Conn)
                {
                    Conn.Close();
                }
                if (null != rs)
                {
                    rs.Close();
                }
                if (SelectCmd != null)
                    SelectCmd.Dispose();
            }

            logger.debug("Exiting FleetVehicleDaoSql.fetchActiveVehicle()");

            // The result is null when no row matched, otherwise a DTO filled from the first row.
            return fleetVehicleDto;
        }
        /// <summary>
        /// Fetch the fleet vehicle details for the active status
        /// </summary>
        /// <param name="accountNo">speciifies the account number</param>
        /// <param name="fleetNo">fleetnumber</param>
        /// <param name="fleetExpYear"> fleet expiry year</param>
        /// <param name="fleetExpMonth">fleet expiry month</param>
        /// <returns></returns>
        public FleetVehicleDto[] fetchActiveVehicle(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth)
        {
            // This overload has no vehicle ID and no status flag. It runs SQL_FETCH_ACTIVE_VEH
            // with four key values and returns every matching row as a DTO, or an empty array when
            // nothing matches.
            logger.debug("Entering FleetVehicleDaoSql.fetchActiveVehicle()");
            IDbConnection Conn = null;
            IDbCommand SelectCmd = null;
            IDataReader rs = null;
            // Rows are gathered in an untyped list first because the row count is not known until
            // the reader is exhausted.
            ArrayList fleetVehicleDtolist = new ArrayList();
            Dictionary<string, object> dicPara = new Dictionary<string, object>();
            dicPara.Add("accountNo", accountNo);
            dicPara.Add("fleetNo", fleetNo);
            dicPara.Add("fleetExpYear", fleetExpYear);
            dicPara.Add("fleetExpMonth", fleetExpMonth);
            try
            {
                Conn = _daoImpl.getDatabaseConnection();
                SelectCmd = _daoImpl.CreateIDbCommand(Conn, SQL_FETCH_ACTIVE_VEH);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(SelectCmd, 4);
                _daoImpl.PopulateIDbDataParameter (param[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter (param[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter (param[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter (param[3], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.AddRange(SelectCmd, param);
                rs = SelectCmd.ExecuteReader();
                // Each row is mapped inline with the same columns as rsToDto except OFFICE_ID, so
                // OfficeId is left unset on these DTOs.
                while (rs.Read())
                {
                    FleetVehicleDto fleetVehicleDto = new FleetVehicleDto();
                    int accountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                    fleetVehicleDto.setAccountNo(accountNbr);
                    short fltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                    fleetVehicleDto.setFltNbr(fltNbr);
                    short fltExpCcYy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                    fleetVehicleDto.setFltExpCcYy(fltExpCcYy);
                    short fltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                    fleetVehicleDto.setFltExpMm(fltExpMm);
                    int vehId = _daoImpl.getIntValue(rs, "VEH_ID");
                    fleetVehicleDto.setVehId(vehId);
                    string vehStsInd = _daoImpl.getStringValue(rs, "VEH_STATUS_IND");
                    fleetVehicleDto.setVehStsInd(vehStsInd);
                    DateTime vehSrvcTs = _daoImpl.getDateTimeValue(rs, "VEH_SRVC_TS");
                    fleetVehicleDto.setVehSrvcTs(vehSrvcTs);
                    DateTime lastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                    fleetVehicleDto.setLastUpdTs(lastUpdTs);
                    string lastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                    fleetVehicleDto.setLastUpdUserId(lastUpdUserId);
                    int seqNo = _daoImpl.getIntValue(rs, "SEQ_NBR");
                    fleetVehicleDto.setSeqNo(seqNo);
                    int regid = _daoImpl.getIntValue(rs, "REG_ID");
                    fleetVehicleDto.setRegId(regid);
                    fleetVehicleDto.WorkStationId = _daoImpl.getStringValue(rs,"WORKSTATION_ID");

                    fleetVehicleDtolist.Add(fleetVehicleDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetVehicleDaoSql.fetchActiveVehicle() -Data[" + SerializationUtil.GiveStringOfParas(dicPara) + "]@ " + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoSql.fetchActiveVehicle() @ " + e.Message, e);
            }
            finally
            {
                // Here the reader is closed first, then the command is disposed, and the
                // connection is closed last.
                if (null != rs)
                {
                    rs.Close();
                }
                if (SelectCmd != null)
                    SelectCmd.Dispose();
                if (null != Conn)
                {
                    Conn.Close();
                }
            }
            logger.debug("Exiting FleetVehicleDaoSql.fetchActiveVehicle()");

            // ToArray with the element type produces a typed FleetVehicleDto array; with no rows
            // it is empty rather than null.
            return (FleetVehicleDto[])fleetVehicleDtolist.ToArray(typeof(FleetVehicleDto));
        }
        /// <summary>
        /// Fetch All Vehicle of an account under its current registration period
        /// </summary>
        /// <param name="accountNo">Account number</param>
        /// <param name="flExpYear">Expiration Year</param>
        /// <param name="flExpMm">Expiration month</param>
        /// <returns></returns>
        public FleetVehicleDto[] fetchActiveVehicleforCurrentRegistrationPeriodOfAccount(int accountNo, short flExpYear, short flExpMm)
        {
            // Takes no fleet number, so the result can include vehicles from every fleet of the
            // account that expires in the given year and month. The filtering lives in
            // SQL_FETCH_ACTIVE_VEH_FOR_CURRENT_REGISTRATION_PERIOD.
            logger.debug("Entering FleetVehicleDaoSql.fetchActiveVehicleforCurrentRegistrationPeriodOfAccount()");
            IDbConnection Conn = null;
            IDbCommand SelectCmd = null;
            IDataReader rs = null;
            ArrayList fleetVehicleDtolist = new ArrayList();
            Dictionary<string, object> dicPara = new Dictionary<string, object>();
            dicPara.Add("accountNo", accountNo);
            dicPara.Add("flExpYear", flExpYear);
            dicPara.Add("flExpMm", flExpMm);
            try
            {
                Conn = _daoImpl.getDatabaseConnection();
                SelectCmd = _daoImpl.CreateIDbCommand(Conn, SQL_FETCH_ACTIVE_VEH_FOR_CURRENT_REGISTRATION_PERIOD);
                // Three slots for account, expiration year and expiration month; the names must
                // match the placeholders in the query constant.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(SelectCmd, 3);
                _daoImpl.PopulateIDbDataParameter (param[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter (param[1], "FL_EXP_CCYY_IN", flExpYear);
                _daoImpl.PopulateIDbDataParameter (param[2], "FL_EXP_MM_IN", flExpMm);
                _daoImpl.AddRange(SelectCmd, param);
                rs = SelectCmd.ExecuteReader();
                // Every returned row becomes a DTO with the same fields as in the overload above,
                // again without OfficeId.
                while (rs.Read())
                {
                    FleetVehicleDto fleetVehicleDto = new FleetVehicleDto();
                    int accountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                    fleetVehicleDto.setAccountNo(accountNbr);
                    short fltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                    fleetVehicleDto.setFltNbr(fltNbr);
                    short fltExpCcYy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                    fleetVehicleDto.setFltExpCcYy(fltExpCcYy);
                    short fltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                    fleetVehicleDto.setFltExpMm(fltExpMm);
                    int vehId = _daoImpl.getIntValue(rs, "VEH_ID");
                    fleetVehicleDto.setVehId(vehId);
                    string vehStsInd = _daoImpl.getStringValue(rs, "VEH_STATUS_IND");
                    fleetVehicleDto.setVehStsInd(vehStsInd);
                    DateTime vehSrvcTs = _daoImpl.getDateTimeValue(rs, "VEH_SRVC_TS");
                    fleetVehicleDto.setVehSrvcTs(vehSrvcTs);
                    DateTime lastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                    fleetVehicleDto.setLastUpdTs(lastUpdTs);
                    string lastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                    fleetVehicleDto.setLastUpdUserId(lastUpdUserId);
                    int seqNo = _daoImpl.getIntValue(rs, "SEQ_NBR");
                    fleetVehicleDto.setSeqNo(seqNo);
                    int regid = _daoImpl.getIntValue(rs, "REG_ID");
                    fleetVehicleDto.setRegId(regid);
                    fleetVehicleDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");

                    fleetVehicleDtolist.Add(fleetVehicleDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetVehicleDaoSql.fetchActiveVehicleforCurrentRegistrationPeriodOfAccount() -Data[" + SerializationUtil.GiveStringOfParas(dicPara) + "]@ " + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoSql.fetchActiveVehicleforCurrentRegistrationPeriodOfAccount() @ " + e.Message, e);
            }
            finally
            {
                if (null != Conn)
                {
                    Conn.Close();
                }
                if (null != rs)
                {
                    rs.Close();
                }
                if (SelectCmd != null)
                    SelectCmd.Dispose();
            }
            logger.debug("Exiting FleetVehicleDaoSql.fetchActiveVehicleforCurrentRegistrationPeriodOfAccount()");
            // An account with no matching vehicles yields an empty array.
            return (FleetVehicleDto[])fleetVehicleDtolist.ToArray(typeof(FleetVehicleDto));
        }

        /// <summary>
        /// This method is used to fetch all the fleet vehicle dao objeccts
        /// </summary>
        /// <param name="accountNbr">Specifies the account number</param>
        /// <param name="fleetYear">Specifies the fleet year</param>
        /// <param name="fleetMonth">Specifies the fleet month</param>
        /// <param name="vehId">Specifies the vehicle id</param>
        /// <returns>Empty array if no data found</returns>
        public FleetVehicleDto[] find(int accountNbr, short fleetYear, short fleetMonth, int vehId)
        {
            // Looks up a vehicle by account, expiration year and month, and vehicle ID through
            // SQL_GET_VEH, with no fleet number or status filter in the bindings. Several rows can
            // match, one per fleet entry for that vehicle, so the result is an array.
            logger.debug("Entering FleetVehicleDaoSql.find()");
            IDbConnection Conn = null;
            IDbCommand SelectCmd = null;
            IDataReader rs = null;
            ArrayList fleetVehicleDtolist = new ArrayList();
            Dictionary<string, object> dicPara = new Dictionary<string, object>();
            dicPara.Add("accountNbr", accountNbr);
            dicPara.Add("fleetYear", fleetYear);
            dicPara.Add("fleetMonth", fleetMonth);
            dicPara.Add("vehId", vehId);
            try
            {
                Conn = _daoImpl.getDatabaseConnection();
                SelectCmd = _daoImpl.CreateIDbCommand(Conn, SQL_GET_VEH);
                // Four slots for the four bindings below; the expiration values go in before the
                // vehicle ID, matching their slot order.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(SelectCmd,4);
                _daoImpl.PopulateIDbDataParameter (param[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter (param[1], "FL_EXP_CCYY_IN", fleetYear);
                _daoImpl.PopulateIDbDataParameter (param[2], "FL_EXP_MM_IN", fleetMonth);
                _daoImpl.PopulateIDbDataParameter (param[3], "VEH_ID_IN", vehId);
                _daoImpl.AddRange(SelectCmd, param);
                rs = SelectCmd.ExecuteReader();
                // The setters are fed straight from the reader here, without locals; the columns
                // read are the same as in the other array lookups.
                while (rs.Read())
                {
                    FleetVehicleDto fleetVehicleDto = new FleetVehicleDto();
                    fleetVehicleDto.setAccountNo(_daoImpl.getIntValue(rs,"ACCOUNT_NBR"));
                    fleetVehicleDto.setFltNbr(_daoImpl.getShortValue(rs,"FL_NBR"));
                    fleetVehicleDto.setFltExpCcYy(_daoImpl.getShortValue(rs,"FL_EXP_CCYY"));
                    fleetVehicleDto.setFltExpMm(_daoImpl.getShortValue(rs,"FL_EXP_MM"));
                    fleetVehicleDto.setVehId(_daoImpl.getIntValue(rs,"VEH_ID"));
                    fleetVehicleDto.setVehStsInd(_daoImpl.getStringValue(rs,"VEH_STATUS_IND"));
                    fleetVehicleDto.setVehSrvcTs(_daoImpl.getDateTimeValue(rs,"VEH_SRVC_TS"));
                    fleetVehicleDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs,"LAST_UPD_TS"));
                    fleetVehicleDto.setLastUpdUserId(_daoImpl.getStringValue(rs,"LAST_UPD_USERID"));
                    fleetVehicleDto.setSeqNo(_daoImpl.getIntValue(rs,"SEQ_NBR"));
                    fleetVehicleDto.setRegId(_daoImpl.getIntValue(rs,"REG_ID"));
                    fleetVehicleDto.WorkStationId=_daoImpl.getStringValue(rs,"WORKSTATION_ID");

                    fleetVehicleDtolist.Add(fleetVehicleDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetVehicleDaoSql.find()" + "-Data[" + SerializationUtil.GiveStringOfParas(dicPara) + "]" + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoSql.find() @ "+e.Message,e);
            }
            finally
            {
                if (null != Conn)
                {
                    Conn.Close();
                }
                if (null != rs)
                {
                    rs.Close();
                }
                if (SelectCmd != null)
                    SelectCmd.Dispose();
            }
            logger.debug("Exiting FleetVehicleDaoSql.find()");
            // As documented above, no matching rows gives an empty array.
            return (FleetVehicleDto[])fleetVehicleDtolist.ToArray(typeof(FleetVehicleDto));
        }
        /// <summary>
        /// This method is used to covert the export data reader rows to fleet vehicle dto object
        /// </summary>
        /// <param name="rs">specifies the calnovia data reader</param>
        /// <returns></returns>
        private FleetVehicleDto rsToDto(IDataReader rs)
        {
            // Maps the reader's current row, so the caller must already have called Read and got
            // true. Every column listed, including OFFICE_ID and WORKSTATION_ID, must be present
            // in the query's result or the _daoImpl getters are asked for a missing column.
            FleetVehicleDto fleetVehicleDto = new FleetVehicleDto();
            int accountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
            fleetVehicleDto.setAccountNo(accountNbr);
            short fltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
            fleetVehicleDto.setFltNbr(fltNbr);
            short fltExpCcYy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
            fleetVehicleDto.setFltExpCcYy(fltExpCcYy);
            short fltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
            fleetVehicleDto.setFltExpMm(fltExpMm);
            int vehId = _daoImpl.getIntValue(rs, "VEH_ID");
            fleetVehicleDto.setVehId(vehId);
            string vehStsInd = _daoImpl.getStringValue(rs, "VEH_STATUS_IND");
            fleetVehicleDto.setVehStsInd(vehStsInd);
            DateTime vehSrvcTs = _daoImpl.getDateTimeValue(rs, "VEH_SRVC_TS");
            fleetVehicleDto.setVehSrvcTs(vehSrvcTs);
            DateTime lastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
            fleetVehicleDto.setLastUpdTs(lastUpdTs);
            string lastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
            fleetVehicleDto.setLastUpdUserId(lastUpdUserId);
            int seqNo = _daoImpl.getIntValue(rs, "SEQ_NBR");
            fleetVehicleDto.setSeqNo(seqNo);
            int regid = _daoImpl.getIntValue(rs, "REG_ID");
            fleetVehicleDto.setRegId(regid);
            // OfficeId is filled only by this mapper, so it is set only on DTOs returned by the
            // single-vehicle fetchActiveVehicle.
            fleetVehicleDto.OfficeId = _daoImpl.getStringValue(rs,"OFFICE_ID");
            fleetVehicleDto.WorkStationId = _daoImpl.getStringValue(rs,"WORKSTATION_ID");
            return fleetVehicleDto;
        }	
	}
}
