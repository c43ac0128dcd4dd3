/*
 * Reads fleet, vehicle and registration data through the shared _daoImpl helpers and turns the
 * rows into DTO lists, a single VehicleDto, a count or a DataSet. Each public method opens a
 * connection from _daoImpl, builds a command whose positional parameter array must have exactly as
 * many entries as the placeholders written into the SQL, reads the results, and closes reader,
 * command and connection in a finally block. Any failure is logged as fatal and rethrown as a new
 * Exception that carries the original as its inner exception. The two fetchActiveVehicleForFTF
 * overloads build their SQL text at run time, pass the caller's sort column through
 * quoteSortColumn, and page through _daoImpl.givePagedCount followed by _daoImpl.givePaged. The
 * other methods run named SQL constants, and fetchEquipmentByUsDot appends optional filters before
 * its ORDER BY.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;


using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleDaoSql : BasicDao, VehicleDao
    {
        /// <summary>
        /// Returns one page of vehicles on the fleet keyed by accountNbr, fleetNo, fleetExpYear and
        /// fleetExpMonth that have VEH_STATUS_IND 'A' and a body style in
        /// Constants.PowerUnitFleetBodyTypes. Vehicles found in MCS_IR_VEH_SUP under the old fleet
        /// key (oldFleetNo, OldFleetExpYear, OldFleetExpMonth) and suppNo are left out.
        /// Registration statuses in regstatus are excluded, and unitNbr, vin and plateNbr each act
        /// as an optional prefix filter. totalNbr receives the row count that givePagedCount
        /// reports for the full query.
        /// </summary>
        public List<VehicleSelectionDto> fetchActiveVehicleForFTF(String SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, short oldFleetNo, short OldFleetExpYear, short OldFleetExpMonth,
        String unitNbr, String vin, String plateNbr, String[] regstatus, int pageNbr, int pageSize, ref int totalNbr)
        {
            List<VehicleSelectionDto> vehiclelist = new List<VehicleSelectionDto>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader rs = null;
            // Starts at nine, one for each fixed placeholder: four for the current fleet key and
            // five for the MCS_IR_VEH_SUP subquery. Each optional filter adds its own placeholders
            // to this count, and the final value sizes the parameter array.
            int parameterNbr = 9;
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("accountNo", accountNbr);
            param.Add("fleetNo", fleetNo);
            param.Add("fleetExpYear", fleetExpYear);
            param.Add("fltExpMm", fleetExpMonth);
            param.Add("supNbr", suppNo);
            param.Add("oldFleetNo", oldFleetNo);
            param.Add("oldFleetExpYear", OldFleetExpYear);
            param.Add("oldFleetExpMonth", OldFleetExpMonth);
            param.Add("unitNbr", unitNbr);
            param.Add("vin", vin);
            param.Add("plateNbr", plateNbr);
            param.Add("SortExpression", SortExpression);
            param.Add("SortDirection", SortDirection);

            // Any direction other than ASC is sent as DESC.
            string order = SortDirection == SortDirection.ASC ? "ASC" : "DESC";
            // UNIT_NBR and PLATE_NBR get the MCS_IR_REG alias and VIN_ID gets the MCS_IR_VEH
            // alias, which matches where the SELECT list reads them. The caller's casing is kept,
            // so "unit_nbr" becomes "R.unit_nbr". Any other sort name goes on unqualified.
            if (StringUtil.equalsIgnoreCaseOr(SortExpression, "UNIT_NBR", "PLATE_NBR"))
            {
                SortExpression = "R." + SortExpression;
            }
            else if (StringUtil.equalsIgnoreCaseOr(SortExpression, "VIN_ID"))
            {
                SortExpression = "V." + SortExpression;
            }
            // From here on the quoted form is used in both the row_number window and the final
            // ORDER BY. For example, "R.UNIT_NBR" becomes "[R].[UNIT_NBR]".
            SortExpression = quoteSortColumn(SortExpression);
            logger.debug("Entering VehicleDaoSql.fetchActiveVehicleForFTF()");
            try
            {
                // row1 numbers the rows in the requested sort order. MCS_IR_FL_VEH is joined to
                // MCS_IR_REG by REG_ID and to MCS_IR_VEH by VEH_ID and SEQ_NBR through WHERE
                // conditions. The NOT IN subquery keys on the old fleet, while the outer
                // conditions key on the current fleet. The body-style list is written into the
                // text as a literal, not bound as a parameter.
                string cnt = "Select row_number() over(order by " + SortExpression + " " + order + ") as row1, " +
                             "R.UNIT_NBR,R.PLATE_NBR,R.TITLE_NBR,V.* " +
                             "FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH A ," + SCHEMA_TRANS + ". MCS_IR_REG R," + SCHEMA_TRANS + ".MCS_IR_VEH V" +
                             " WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN " +
                             " AND A.FL_NBR = @FL_NBR_IN " +
                             " AND A.FL_EXP_CCYY= @FL_EXP_CCYY_IN " +
                             " AND A.FL_EXP_MM= @FL_EXP_MM_IN " +
                             " AND A.VEH_STATUS_IND='A' AND A.REG_ID=R.REG_ID  AND " +
                             " A.VEH_ID NOT IN " +
                             " ( SELECT B.VEH_ID " +
                             " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B " +
                             " WHERE B.ACCOUNT_NBR = @ACCOUNT_NBR2_IN " +
                             " AND B.FL_NBR = @FL_NBR2_IN " +
                             " AND B.FL_EXP_CCYY= @FL_EXP_CCYY2_IN " +
                             " AND B.FL_EXP_MM= @FL_EXP_MM2_IN " +
                             " AND B.SUP_NBR= @SUP_NBR2_IN " +
                             " ) " +
                             " AND  V.BODY_STYLE_IND IN (" + StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray()) + ") " +
                             " AND A.VEH_ID=V.VEH_ID AND A.SEQ_NBR=V.SEQ_NBR ";
                String selectquery = String.IsNullOrEmpty(cnt)? "": cnt;
                int statusNbr = 0;
                // A null or empty regstatus adds no status filter and leaves statusNbr at 0, so
                // the binding loop further down binds nothing. With two entries the text gains "
                // AND R.REG_STATUS_CD not in (@REG_STATUS_CD_0,@REG_STATUS_CD_1)". The Substring
                // call drops the trailing comma before the bracket is closed.
                if (regstatus != null && regstatus.Length > 0)
                {
                    selectquery += " AND R.REG_STATUS_CD not in (";
                    for (statusNbr = 0; statusNbr < regstatus.Length; statusNbr++)
                    {
                        selectquery += "@REG_STATUS_CD_" + statusNbr + ",";
                    }
                    selectquery = selectquery.Substring(0, selectquery.Length - 1);
                    selectquery += ")";
                    // When the loop ends, statusNbr equals regstatus.Length. The same value drives
                    // the binding loop, so the placeholders and the bound values stay in step.
                    parameterNbr += statusNbr;
                }
                // flag stays true until the first optional filter is added. cond already begins
                // with "AND", so only the second and third filters add their own AND. Only the
                // empty string turns a filter off. For unitNbr "12", vin "" and plateNbr "AB",
                // cond becomes "AND   UNIT_NBR like @UNIT_NBR_IN  AND PLATE_NBR like @PLATE_NBR_IN
                // " and parameterNbr rises by two.
                bool flag = true;
                string cond = "AND  ";
                if (unitNbr != "")
                {
                    cond += " UNIT_NBR like @UNIT_NBR_IN ";
                    parameterNbr++;
                    flag = false;
                }
                if (vin != "")
                {
                    cond += flag ? " VIN_ID like @VIN_ID_IN " : " AND VIN_ID like @VIN_ID_IN ";
                    parameterNbr++;
                    flag = false;
                }
                if (plateNbr != "")
                {                    
                    cond += flag ? " PLATE_NBR like @PLATE_NBR_IN " : " AND PLATE_NBR like @PLATE_NBR_IN ";
                    parameterNbr++;
                    flag = false;
                }
                // cond is appended only when at least one filter was added, so a bare "AND" never
                // reaches the SQL.
                if (!flag)
                {
                    selectquery += cond;
                }

                // The ORDER BY uses the same quoted expression and direction as the row_number
                // window, so row1 and the row order agree.
                selectquery += " ORDER BY " + SortExpression + " " + order + " ";
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, selectquery);
                // The array length is the placeholder count worked out above. The index is then
                // reset and reused, so values must be bound in the order their placeholders were
                // written: the nine fixed ones, then the statuses, then unit, VIN and plate.
                IDbDataParameter[] dbParameters = _daoImpl.CreateIDbDataParameter(command, parameterNbr);
                parameterNbr = 0;
                _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "FL_EXP_MM_IN", fleetExpMonth);
                // accountNbr is bound a second time under its own name for the subquery. The
                // subquery's fleet fields come from the old-fleet arguments, not the current ones.
                _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "ACCOUNT_NBR2_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "FL_NBR2_IN", oldFleetNo);
                _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "FL_EXP_CCYY2_IN", OldFleetExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "FL_EXP_MM2_IN", OldFleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "SUP_NBR2_IN", suppNo);
                for (int s = 0; s < statusNbr; s++)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "REG_STATUS_CD_" + s, regstatus[s]);
                }
                // These tests repeat the ones that wrote the LIKE placeholders, so each value
                // lands in the array slot its placeholder was counted for.
                if (unitNbr != "")
                {
                    // The value is trimmed and a % is appended, so LIKE matches values that begin
                    // with the input; " 12 " becomes "12%".
                    _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "UNIT_NBR_IN", unitNbr.Trim() + "%");
                }
                if (vin != "")
                {
                    _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "VIN_ID_IN", vin.Trim() + "%");
                }
                if (plateNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "PLATE_NBR_IN", plateNbr.Trim() + "%");
                }
                // The total comes from the full query and the same parameter array before any page
                // is fetched. The first command is disposed before the variable is replaced by the
                // command givePaged returns, which leaves only that paged command for the finally
                // block to dispose.
                totalNbr = _daoImpl.givePagedCount(connection, dbParameters, selectquery);
                command.Dispose();
                command = _daoImpl.givePaged(connection, dbParameters, selectquery, pageNbr, pageSize, SortExpression, order, totalNbr);
                rs = command.ExecuteReader();
                // Each row becomes one VehicleSelectionDto with unit, VIN, plate, vehicle id,
                // sequence number and title number. A page with no rows returns an empty list.
                while (rs.Read())
                {
                    VehicleSelectionDto vehicleSelectionDto = new VehicleSelectionDto();                    
                    vehicleSelectionDto.UnitNo = _daoImpl.getStringValue(rs, "UNIT_NBR");
                    vehicleSelectionDto.Vin = _daoImpl.getStringValue(rs, "Vin_ID");
                    vehicleSelectionDto.PlateNo = _daoImpl.getStringValue(rs, "PLATE_NBR");
                    vehicleSelectionDto.VehicleId = _daoImpl.getIntValue(rs, "Veh_id");
                    vehicleSelectionDto.SeqNo = _daoImpl.getIntValue(rs, "SEQ_NBR");
                    vehicleSelectionDto.TitleNo = _daoImpl.getStringValue(rs, "TITLE_NBR");
                    vehiclelist.Add(vehicleSelectionDto);
                }
            }
            catch (Exception e)
            {
                // The log entry and the new exception both carry the original message. The
                // original exception is kept as the inner exception.
                logger.fatal("Exception in VehicleDaoSql.fetchActiveVehicleForFTF()@" + e.Message, e);
                throw new Exception("Exception in VehicleDaoSql.fetchActiveVehicleForFTF()()@" + e.Message, e);
            }
            finally
            {
                // The reader is closed before its command is disposed and the connection closed.
                // Each step is skipped if the failure came before that object was created.
                if (rs != null) { rs.Close(); }
                if (command != null) { command.Dispose(); }
                if (connection != null) { connection.Close(); }
            }
            logger.debug("Exiting VehicleDaoSql.fetchActiveVehicleForFTF()");
            return vehiclelist;
        }

        /// <summary>
        /// Works like the filtered overload but has no unit, VIN or plate filters. regstatus must
        /// not be null, because its Length is read directly. The sort column is quoted but gets no
        /// table alias, and the row_number window breaks ties by account, fleet year descending and
        /// fleet number. After the page is read, a second result set, if it has a row, overwrites
        /// totalNbr.
        /// </summary>
        public List<VehicleSelectionDto> fetchActiveVehicleForFTF(String SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, short oldFleetNo, short OldFleetExpYear, short OldFleetExpMonth, String[] regstatus, int pageNbr, int pageSize, ref int totalNbr)
        {
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader rs = null;            
            List<VehicleSelectionDto> vehiclelist = new List<VehicleSelectionDto>();
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("accountNo", accountNbr);
            param.Add("fleetNo", fleetNo);
            param.Add("fleetExpYear", fleetExpYear);
            param.Add("fltExpMm", fleetExpMonth);
            param.Add("supNbr", suppNo);
            param.Add("oldFleetNo", oldFleetNo);
            param.Add("oldFleetExpYear", OldFleetExpYear);
            param.Add("oldFleetExpMonth", OldFleetExpMonth);
            param.Add("SortExpression", SortExpression);
            param.Add("SortDirection", SortDirection);

            string order = SortDirection == SortDirection.ASC ? "ASC" : "DESC";
            SortExpression = quoteSortColumn(SortExpression);
            logger.debug("Entering VehicleDaoSql.fetchActiveVehicleForFTF()");
            try
            {
                // The text ends on an open "not in (". The code below either fills in placeholders
                // and closes it or strips it off.
                string cnt = "Select row_number() over (order by " + SortExpression + " " + order + ",A.ACCOUNT_NBR, A.FL_EXP_CCYY DESC, A.FL_NBR) as row1, R.UNIT_NBR,R.PLATE_NBR,R.TITLE_NBR,V.* " +
                             "FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH A ," + SCHEMA_TRANS + ". MCS_IR_REG R," + SCHEMA_TRANS + ".MCS_IR_VEH V" +
                             " WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN " +
                             " AND A.FL_NBR = @FL_NBR_IN " +
                             " AND A.FL_EXP_CCYY= @FL_EXP_CCYY_IN " +
                             " AND A.FL_EXP_MM= @FL_EXP_MM_IN " +
                             " AND A.VEH_STATUS_IND='A' AND A.REG_ID=R.REG_ID  AND " +
                             " A.VEH_ID NOT IN " +
                             " ( SELECT B.VEH_ID " +
                             " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B " +
                             " WHERE B.ACCOUNT_NBR = @ACCOUNT_NBR2_IN " +
                             " AND B.FL_NBR = @FL_NBR2_IN " +
                             " AND B.FL_EXP_CCYY= @FL_EXP_CCYY2_IN " +
                             " AND B.FL_EXP_MM= @FL_EXP_MM2_IN " +
                             " AND B.SUP_NBR= @SUP_NBR2_IN " +
                             " ) AND A.VEH_ID=V.VEH_ID AND A.SEQ_NBR=V.SEQ_NBR " +
                             " AND  V.BODY_STYLE_IND IN (" + StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray()) + ")" +
                             " AND R.REG_STATUS_CD not in (";
                String selectQuery = String.IsNullOrEmpty(cnt)? "": cnt;
                // For ["X","Y"] the loop writes "@REG_STATUS_CD_0,@REG_STATUS_CD_1,". The next
                // block removes the last comma and adds ") ".
                for (int s = 0; s < regstatus.Length; s++)
                {
                    selectQuery += "@REG_STATUS_CD_" + s + ",";
                }
                if (regstatus.Length > 0)
                {
                    selectQuery = selectQuery.Substring(0, selectQuery.Length - 1);
                    selectQuery += ") ";
                }
                else
                {
                    // With no statuses, this cuts off exactly the characters of the trailing " AND
                    // R.REG_STATUS_CD not in (". That works only while the literal here matches
                    // the end of cnt character for character, so the two must change together.
                    selectQuery = selectQuery.Substring(0, selectQuery.Length - " AND R.REG_STATUS_CD not in (".Length) + " ";
                }

                selectQuery += " ORDER BY " + SortExpression + " " + order + " ";
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, selectQuery);
                // Nine fixed placeholders plus one per status, in the same order the binding below
                // follows.
                IDbDataParameter[] dbParameters = _daoImpl.CreateIDbDataParameter(command, 9 + regstatus.Length);
                int parameterNbr = 0;
                _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "ACCOUNT_NBR2_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "FL_NBR2_IN", oldFleetNo);
                _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "FL_EXP_CCYY2_IN", OldFleetExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "FL_EXP_MM2_IN", OldFleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "SUP_NBR2_IN", suppNo);
                for (int s = 0; s < regstatus.Length; s++)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "REG_STATUS_CD_" + s, regstatus[s]);
                }
                // As in the other overload, the count runs first on the full query, then the
                // command is replaced by the paged one.
                totalNbr = _daoImpl.givePagedCount(connection, dbParameters, selectQuery);
                command.Dispose();
                command = _daoImpl.givePaged(connection, dbParameters, selectQuery, pageNbr, pageSize, SortExpression, order, totalNbr);
                rs = command.ExecuteReader();
                while (rs.Read())
                {
                    VehicleSelectionDto vehicleSelectionDto = new VehicleSelectionDto();                    
                    vehicleSelectionDto.UnitNo = _daoImpl.getStringValue(rs, "UNIT_NBR");
                    vehicleSelectionDto.Vin = _daoImpl.getStringValue(rs, "Vin_ID");
                    vehicleSelectionDto.PlateNo = _daoImpl.getStringValue(rs, "PLATE_NBR");
                    vehicleSelectionDto.VehicleId = _daoImpl.getIntValue(rs, "Veh_id");
                    vehicleSelectionDto.SeqNo = _daoImpl.getIntValue(rs, "SEQ_NBR");
                    vehicleSelectionDto.TitleNo = _daoImpl.getStringValue(rs, "TITLE_NBR");
                    vehiclelist.Add(vehicleSelectionDto);
                }
                // This moves to the next result set. If it has a row, its first column replaces
                // the count from givePagedCount. With no further result set or row, the earlier
                // count stands.
                rs.NextResult();
                if (rs.Read())
                {
                    totalNbr = Convert.ToInt32(rs[0]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleDaoSql.fetchActiveVehicleForFTF()@" + e.Message, e);
                throw new Exception("Exception in VehicleDaoSql.fetchActiveVehicleForFTF()()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) { rs.Close(); }
                if (command != null) { command.Dispose(); }
                if (connection != null) { connection.Close(); }
            }
            logger.debug("Exiting VehicleDaoSql.fetchActiveVehicleForFTF()");
            return vehiclelist;
        }

        /// <summary>
        /// Runs FETCH_VEHICLE_DETAILS_BY_SUP with the fleet key, supplement number and vehicle id.
        /// Only the first row is mapped, through rsToDto. The method returns null when no row
        /// matches.
        /// </summary>
        public VehicleDto fetchVehicleDetails(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, int vehId)
        {
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader rs = null;
            VehicleDto vehicle = null;
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("accountNbr", accountNbr);
            param.Add("fltNbr", fltNbr);
            param.Add("fltExpYear", fltExpYear);
            param.Add("fltExpMonth", fltExpMonth);
            param.Add("supNbr", supNbr);
            param.Add("vehId", vehId);

            logger.debug("Entering VehicleDaoSql.fetchVehicleDetails()");
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, FETCH_VEHICLE_DETAILS_BY_SUP);
                IDbDataParameter[] dbParameters = _daoImpl.CreateIDbDataParameter(command, 6);
                _daoImpl.PopulateIDbDataParameter(dbParameters[0], "account_nbr", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dbParameters[1], "fl_nbr", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dbParameters[2], "fl_exp_ccyy", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParameters[3], "fl_exp_mm", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(dbParameters[4], "sup_nbr", supNbr);
                _daoImpl.PopulateIDbDataParameter(dbParameters[5], "veh_id", vehId);

                // Every populated parameter is attached to the command before it runs. The array
                // order is the order set by the indexes above.
                for (int i = 0; i < dbParameters.Length; i++)
                {
                    command.Parameters.Add(dbParameters[i]);
                }

                rs = command.ExecuteReader();
                if (rs.Read())
                {
                    vehicle = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                // The message includes the serialized param dictionary, so the log shows which
                // account, fleet, supplement and vehicle failed.
                logger.fatal("Exception in VehicleDaoSql.fetchVehicleDetails() -Data[" + SerializationUtil.GiveStringOfParas(param) + "] @ " + e.Message, e);
                throw new Exception("Exception in VehicleDaoSql.fetchVehicleDetails()()@" + e.Message, e);
            }
            finally
            {
                if (connection != null) { connection.Close(); }
                if (rs != null) { rs.Close(); }
                if (command != null) { command.Dispose(); }
            }
            logger.debug("Exiting VehicleDaoSql.fetchVehicleDetails()");
            return vehicle;
        }

        /// <summary>
        /// Runs GET_DATA_TITLE_STATUS_REPORT with the year bound to YEAR and maps every row through
        /// rsToVechicleSelectionDto. No rows give an empty list.
        /// </summary>
        public List<VehicleSelectionDto> getDataForTitleStatusMisMatchReport(short year)
        {
            logger.debug("Entering VehicleDaoSql.getDataForTitleStatusMisMatchReport()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader rs = null;
            List<VehicleSelectionDto> titleStatusMisMatchList = new List<VehicleSelectionDto>();

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GET_DATA_TITLE_STATUS_REPORT);
                IDbDataParameter[] dbParameters = _daoImpl.CreateIDbDataParameter(command, 1);
                _daoImpl.PopulateIDbDataParameter(dbParameters[0], "YEAR", year);

                _daoImpl.AddRange(command, dbParameters);

                rs = command.ExecuteReader();
                while (rs.Read())
                {
                    titleStatusMisMatchList.Add(rsToVechicleSelectionDto(rs));
                }

                // Returning from inside try still runs the finally block, so reader, command and
                // connection are closed before the caller gets the list.
                return titleStatusMisMatchList;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleDaoSql.getDataForTitleStatusMisMatchReport()" + ex.Message, ex);
                throw new Exception("Exception@ VehicleDaoSql.getDataForTitleStatusMisMatchReport()" + ex.Message, ex);
            }
            finally
            {
                if (rs != null) { rs.Close(); }
                if (command != null) { command.Dispose(); }
                if (connection != null) { connection.Close(); }
            }
        }

        /// <summary>
        /// Lists vehicles for a USDOT number and fleet expiration year from
        /// FETCH_EQUIPMENT_BY_USDOT, ordered by account, body style and plate. A FleetExpMonth of 0
        /// or less skips the month filter, and an empty FlType skips the fleet-type filter. Month 0
        /// with an empty type binds two parameters; month 6 with a non-empty type binds four.
        /// </summary>
        public List<EquipmentByUSDOTDto> fetchEquipmentByUsDot(int usdot, short FleetExpYear, short FleetExpMonth, string FlType)
        {
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader rs = null;
            List<EquipmentByUSDOTDto> equipmentByUsDotList = new List<EquipmentByUSDOTDto>();

            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("UsdotNbr", usdot);
            param.Add("FleetExpYear", FleetExpYear);
            param.Add("FleetExpMonth", FleetExpMonth);
            param.Add("FlType", FlType);
            string selectquery = FETCH_EQUIPMENT_BY_USDOT;
            // Two fixed parameters, USDOT_NBR and FL_EXP_CCYY. i is the fill index, and the attach
            // loop later reuses it as its own counter.
            int parameterNbr = 2;
            int i = 0;

            logger.debug("Entering VehicleDaoSql.fetchEquipmentByUsDot()");
            try
            {
                // The filters are appended before the ORDER BY, which is why the ORDER BY is added
                // only after them.
                if (FleetExpMonth > 0)
                {
                    selectquery += " AND VS.FL_EXP_MM= @FL_EXP_MM ";
                    parameterNbr++;
                }
                if (FlType != "")
                {
                    selectquery += " AND F.CMV_FL_TYPE= @CMV_FL_TYPE ";
                    parameterNbr++;
                }

                selectquery += " ORDER BY VS.ACCOUNT_NBR, V.BODY_STYLE_IND, R.PLATE_NBR ";
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, selectquery);
                IDbDataParameter[] dbParameters = _daoImpl.CreateIDbDataParameter(command, parameterNbr);
                _daoImpl.PopulateIDbDataParameter(dbParameters[i++], "USDOT_NBR", usdot);
                _daoImpl.PopulateIDbDataParameter(dbParameters[i++], "FL_EXP_CCYY", FleetExpYear);
                // These tests mirror the ones that appended the placeholders, so the bound count
                // equals the array length.
                if (FleetExpMonth > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParameters[i++], "FL_EXP_MM", FleetExpMonth);
                }
                if (FlType != "")
                {
                    _daoImpl.PopulateIDbDataParameter(dbParameters[i++], "CMV_FL_TYPE", FlType);
                }

                for (i = 0; i < dbParameters.Length; i++)
                {
                    command.Parameters.Add(dbParameters[i]);
                }


                rs = command.ExecuteReader();

                while (rs.Read())
                {
                    EquipmentByUSDOTDto EquipmentByUSDOTObj = new EquipmentByUSDOTDto();
                    // Besides the keys, each row gives the carrier type from fl_Carrier_type_ind,
                    // the plate, unit, SAFE_F as ShortTermLeaseFlag, registrant name, VIN, make,
                    // body style and the expiration month and year.
                    EquipmentByUSDOTObj.VehicleID = _daoImpl.getIntValue(rs, "VEH_ID");
                    EquipmentByUSDOTObj.UsdotNo = _daoImpl.getIntValue(rs, "USDOT_NBR");
                    EquipmentByUSDOTObj.AccountNo = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                    EquipmentByUSDOTObj.FleetType = _daoImpl.getStringValue(rs, "fl_Carrier_type_ind");
                    EquipmentByUSDOTObj.FleetNo = _daoImpl.getShortValue(rs, "FL_NBR");
                    if (_daoImpl.getStringValue(rs, "PLATE_NBR") == "")
                    {
                        EquipmentByUSDOTObj.PlateNbr = "";
                    } else
                    {
                        EquipmentByUSDOTObj.PlateNbr = _daoImpl.getStringValue(rs, "PLATE_NBR");
                    }
                    EquipmentByUSDOTObj.UnitNbr = _daoImpl.getStringValue(rs, "UNIT_NBR");
                    if (_daoImpl.getStringValue(rs, "SAFE_F") == "")
                    {
                        EquipmentByUSDOTObj.ShortTermLeaseFlag = "";
                    }
                    else
                    {
                        EquipmentByUSDOTObj.ShortTermLeaseFlag = _daoImpl.getStringValue(rs, "SAFE_F");
                    }
                    EquipmentByUSDOTObj.RegistrantName = _daoImpl.getStringValue(rs, "REGISTRANT_NAME");
                    EquipmentByUSDOTObj.VIN = _daoImpl.getStringValue(rs, "VIN_ID");
                    EquipmentByUSDOTObj.ModelMakeInd = _daoImpl.getStringValue(rs, "MODEL_MAKE_IND");
                    EquipmentByUSDOTObj.BodyStyleInd = _daoImpl.getStringValue(rs, "BODY_STYLE_IND");
                    EquipmentByUSDOTObj.Month = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                    EquipmentByUSDOTObj.Year = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");


                    equipmentByUsDotList.Add(EquipmentByUSDOTObj);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleDaoSql.fetchEquipmentByUsDot() -Data[" + SerializationUtil.GiveStringOfParas(param) + "] @ " + e.Message, e);
                throw new Exception("Exception in VehicleDaoSql.fetchEquipmentByUsDot()()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) { rs.Close(); }
                if (command != null) { command.Dispose(); }
                if (connection != null) { connection.Close(); }
            }
            logger.debug("Exiting VehicleDaoSql.fetchEquipmentByUsDot()");
            return equipmentByUsDotList;
        }

        /// <summary>
        /// Runs FETCH_LARGE_ACCOUNT_LIST with the expiration year and vehicle number bound to
        /// FL_EXP_CCYY and NO_OF_VEHICLES. Each row becomes a LargeAccountDto with business name,
        /// account, vehicle total, registration type and the name parts.
        /// </summary>
        public List<LargeAccountDto> fetchLargeAccounts(short FleetExpYear, int NumberofVehicles)
        {
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader rs = null;
            List<LargeAccountDto> largeAccounts = new List<LargeAccountDto>();

            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("RegistrationYear", FleetExpYear);
            param.Add("NumberofVehicles", NumberofVehicles);
            string selectquery = FETCH_LARGE_ACCOUNT_LIST;

            int parameterNbr = 0;

            logger.debug("Entering VehicleDaoSql.fetchLargeAccounts()");
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, selectquery);
                IDbDataParameter[] dbParameters = _daoImpl.CreateIDbDataParameter(command, 2);
                // Both values go in by position, year first. The SQL constant's placeholder names
                // must match these strings.
                _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "FL_EXP_CCYY", FleetExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParameters[parameterNbr++], "NO_OF_VEHICLES", NumberofVehicles);
                _daoImpl.AddRange(command, dbParameters);

                rs = command.ExecuteReader();
                while (rs.Read())
                {
                    LargeAccountDto largeAccountDto = new LargeAccountDto();
                    largeAccountDto.CustomerName = _daoImpl.getStringValue(rs, "BUS_NAME");
                    largeAccountDto.AccountNo = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                    largeAccountDto.TotalVehicles = _daoImpl.getIntValue(rs, "NO_OF_VEHICLES");
                    largeAccountDto.CustomerType = _daoImpl.getStringValue(rs, "REG_TYPE");
                    largeAccountDto.FirstName = _daoImpl.getStringValue(rs, "FIRST_NAME");
                    largeAccountDto.MiddleName = _daoImpl.getStringValue(rs, "MIDDLE_NAME");
                    largeAccountDto.LastName = _daoImpl.getStringValue(rs, "LAST_NAME");
                    largeAccountDto.NameSuffix = _daoImpl.getStringValue(rs, "NAME_SUFFIX");

                    largeAccounts.Add(largeAccountDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleDaoSql.fetchLargeAccounts() -Data[" + SerializationUtil.GiveStringOfParas(param) + "] @ " + e.Message, e);
                throw new Exception("Exception in VehicleDaoSql.fetchLargeAccounts()()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) { rs.Close(); }
                if (command != null) { command.Dispose(); }
                if (connection != null) { connection.Close(); }
            }
            logger.debug("Exiting VehicleDaoSql.fetchLargeAccounts()");
            return largeAccounts;
        }

        /// <summary>
        /// One row a registration of an intrastate (CMV type C) fleet's vehicle issued in runYear: account, fleet, fleet type,
        /// unit, VIN, plate, body style and registered gross weight, by account, fleet and unit.
        /// </summary>
        public DataSet fetchCMVVehicleRegistrations(short runYear)
        {
            logger.debug("Entering VehicleDaoSql.fetchCMVVehicleRegistrations()");
            IDbConnection connection = null;
            IDbCommand command = null;
            DataSet registrations = new DataSet();
            try
            {
                IDbDataAdapter adapter = _daoImpl.CreateIDbDataAdapter();
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, FETCH_CMV_VEHICLE_REGISTRATIONS);
                IDbDataParameter[] dbParameters = _daoImpl.CreateIDbDataParameter(command, 2);
                // The fleet type is fixed to Constants.CMV_FLEET_TYPES.INTRASTATE, so callers
                // choose only the year.
                _daoImpl.PopulateIDbDataParameter(dbParameters[0], "CMV_FL_TYPE", Constants.CMV_FLEET_TYPES.INTRASTATE);
                _daoImpl.PopulateIDbDataParameter(dbParameters[1], "RUN_YEAR", runYear);
                _daoImpl.AddRange(command, dbParameters);
                // The adapter runs the command and fills the rows into a new table in
                // registrations. No reader is kept, so the finally block has only the command and
                // connection to release. An empty result still returns a DataSet.
                adapter.SelectCommand = command;
                adapter.Fill(registrations);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleDaoSql.fetchCMVVehicleRegistrations() -Data[" + runYear + "] @ " + e.Message, e);
                throw new Exception("Exception in VehicleDaoSql.fetchCMVVehicleRegistrations()@" + e.Message, e);
            }
            finally
            {
                if (command != null) { command.Dispose(); }
                if (connection != null) { connection.Close(); }
            }
            logger.debug("Exiting VehicleDaoSql.fetchCMVVehicleRegistrations()");
            return registrations;
        }

        private static readonly string FETCH_CMV_VEHICLE_REGISTRATIONS = @"SELECT FV.ACCOUNT_NBR, FV.FL_NBR, F.FL_CARRIER_TYPE_IND, R.UNIT_NBR, V.VIN_ID, R.PLATE_NBR, V.BODY_STYLE_IND, R.GROSS_WGT_LBS
            FROM " + SCHEMA_TRANS + @".MCS_IR_FL_VEH FV
            JOIN " + SCHEMA_TRANS + @".MCS_IR_FL F ON F.ACCOUNT_NBR = FV.ACCOUNT_NBR AND F.FL_NBR = FV.FL_NBR AND F.FL_EXP_CCYY = FV.FL_EXP_CCYY AND F.FL_EXP_MM = FV.FL_EXP_MM
            JOIN " + SCHEMA_TRANS + @".MCS_IR_REG R ON R.REG_ID = FV.REG_ID
            JOIN " + SCHEMA_TRANS + @".MCS_IR_VEH V ON V.VEH_ID = FV.VEH_ID AND V.SEQ_NBR = FV.SEQ_NBR
            WHERE F.CMV_FL_TYPE = @CMV_FL_TYPE AND YEAR(R.REG_ISSUE_DT) = @RUN_YEAR
            ORDER BY FV.ACCOUNT_NBR, FV.FL_NBR, R.UNIT_NBR";

        /// <summary>
        /// Turns the caller's sort text into quoted identifiers. Null or empty is returned
        /// unchanged. Otherwise the text is trimmed, split at every dot, and each trimmed part is
        /// wrapped by SqlCommandBuilder.QuoteIdentifier in brackets, with any ']' doubled. For
        /// example, "R.UNIT_NBR" becomes "[R].[UNIT_NBR]" and "a]b" becomes "[a]]b]". A dot always
        /// counts as a separator, so a name that itself contains a dot is split into two
        /// identifiers. The builder is used only for quoting and is disposed by the using block.
        /// </summary>
        private static string quoteSortColumn(string sortExpression)
        {
            if (String.IsNullOrEmpty(sortExpression))
            {
                return sortExpression;
            }
            using (SqlCommandBuilder builder = new SqlCommandBuilder())
            {
                string[] parts = sortExpression.Trim().Split('.');
                for (int p = 0; p < parts.Length; p++)
                {
                    parts[p] = builder.QuoteIdentifier(parts[p].Trim());
                }
                return String.Join(".", parts);
            }
        }

        private EquipmentByUSDOTDto rsToEquipByUsDotDto(IDataReader rs)
        {
            logger.debug("entering VehicleDaoSql.rsToEquipByUsDotDto()");
            String plateNo = "";
            String shortTermLeaseF = "";
            EquipmentByUSDOTDto equip = null;
            if (rs != null)
            {
                equip = new EquipmentByUSDOTDto();
                int VehicleID = _daoImpl.getIntValue(rs, "VEH_ID");
                int UsdotNo = _daoImpl.getIntValue(rs, "USDOT_NBR");
                int AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                if (_daoImpl.getStringValue(rs, "PLATE_NBR") == null)
                {
                    plateNo = "";
                }
                else
                {
                    plateNo = _daoImpl.getStringValue(rs, "PLATE_NBR");
                }
                if (_daoImpl.getStringValue(rs, "SAFE_F") == "")
                {
                    shortTermLeaseF = "";
                }
                else
                {
                    shortTermLeaseF = _daoImpl.getStringValue(rs, "SAFE_F");
                }
                String RegistrantName = _daoImpl.getStringValue(rs, "REGISTRANT_NAME");
                String VIN = _daoImpl.getStringValue(rs, "VIN_ID");
                String ModelMakeInd = _daoImpl.getStringValue(rs, "MODEL_MAKE_IND");
                String BodyStyleInd = _daoImpl.getStringValue(rs, "BODY_STYLE_IND");
            }
            logger.debug("entering VehicleDaoSql.rsToEquipByUsDotDto()");
            return equip;
        }

        /// <summary>
        /// Runs SQL_TOTAL_VEH with the date range, office and fee type, and returns the Total
        /// column of the first row. It returns 0 when there is no row or Total is NULL.
        /// </summary>
        public int getTotalVeh(DateTime startDate, DateTime endDate, string serviceLocation, string feesType)
        {
            logger.debug("Entering VehicleDaoSql().getTotalVeh()");
            int totalVeh = 0;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader rs = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_TOTAL_VEH);
                IDbDataParameter[] dbParameters = _daoImpl.CreateIDbDataParameter(command, 4);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbParameters[i++], "StartDate", startDate);
                // The day after endDate is sent, so an endDate at midnight of day N goes out as
                // midnight of day N+1. That gives the query an upper bound one full day past the
                // chosen end.
                _daoImpl.PopulateIDbDataParameter(dbParameters[i++], "EndDate", endDate.AddDays(1));
                _daoImpl.PopulateIDbDataParameter(dbParameters[i++], "OfficeID", serviceLocation);
                _daoImpl.PopulateIDbDataParameter(dbParameters[i++], "FeesType", feesType);

                _daoImpl.AddRange(command, dbParameters);

                rs = command.ExecuteReader();
                if (rs.Read())
                {
                    // DBNull is checked first, because Convert.ToInt32 throws on DBNull.
                    totalVeh = rs["Total"] == DBNull.Value ? 0 : Convert.ToInt32(rs["Total"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleDaoSql().getTotalVeh():" + e);
                throw new Exception("Exception in VehicleDaoSql().getTotalVeh():" + e.Message, e);
            }
            finally
            {
                // The command is disposed before the reader is closed. Each object is released
                // only if it was created before any failure.
                if (command != null) { command.Dispose(); }
                if (rs != null) { rs.Close(); }
                if (connection != null) { connection.Close(); }
            }
            logger.debug("Exiting VehicleDaoSql().getTotalVeh()");
            return totalVeh;
        }
    }
}
