/*
 * Reads vehicle-supplement rows for one fleet (account number, fleet number, expiry year and
 * month) and maps each row to a VehicleSupplementDto through rsToDto. Every method follows the
 * same sequence: open a connection from _daoImpl, build a command from an SQL constant or an
 * inline string, fill a parameter array, execute a reader and map the rows. Each method records
 * its inputs in a dataMap, which is used only to write them into the fatal log before the error is
 * rethrown wrapped with the method name. Cleanup runs in finally, so the connection, reader and
 * command are released whether the query succeeds or throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
        public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
        {
                /// <summary>
                /// Returns the first row produced by
                /// FETCH_VEHICLE_SUPPLEMENT_WITH_MAX_SUP_NBR_SUPP_PAID_CLOSED for the fleet and
                /// vehicle, or null when the query yields no rows; any further rows are ignored.
                /// </summary>
                public VehicleSupplementDto fetchVehicleSupplementisPaidSupplementFoundForVehicle(int accountNbr, short fleetNo, short fleetExpYear,
                short fleetExpMonth, int vehicleId)
                {
                        logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSupplementisPaidSupplementFoundForVehicle()");
                        IDbConnection conn = null;
                        IDbCommand sqlcmd = null;
                        IDataReader rs = null;
                        VehicleSupplementDto dto = null;
                        // The map holds the same values that are bound as parameters, so a failure
                        // log shows exactly what the query was run with; nothing else reads it.
                        Dictionary<string, Object> dataMap = new Dictionary<string, Object>();
                        dataMap.Add("accountNbr", accountNbr);
                        dataMap.Add("fleetNo", fleetNo);
                        dataMap.Add("fleetExpYear", fleetExpYear);
                        dataMap.Add("fleetExpMonth", fleetExpMonth);
                        dataMap.Add("vehicleId", vehicleId);
                        try
                        {
                                // A new connection is obtained on every call and closed in
                                // finally, so no connection state carries over between calls.
                                conn = _daoImpl.getDatabaseConnection();
                                sqlcmd = _daoImpl.CreateIDbCommand(conn, FETCH_VEHICLE_SUPPLEMENT_WITH_MAX_SUP_NBR_SUPP_PAID_CLOSED);
                                // The size passed here must equal the number of
                                // PopulateIDbDataParameter calls below, because each slot is
                                // filled by index; a larger size leaves unfilled slots, and a
                                // smaller one throws IndexOutOfRangeException.
                                IDbDataParameter[] paramPopulate = _daoImpl.CreateIDbDataParameter(sqlcmd, 5);
                                int counter = 0;
                                // The counter increments once per call, so the five parameters
                                // occupy slots 0 to 4 in this order; the names must match the
                                // placeholders in the SQL constant.
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "ACCOUNT_NBR_IN", accountNbr);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "FL_NBR_IN", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "FL_EXP_CCYY_IN", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "FL_EXP_MM_IN", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "VEH_ID_IN", vehicleId);
                                // Parameters are attached only after all slots are populated, so
                                // the command never runs with partially bound values.
                                _daoImpl.AddRange(sqlcmd, paramPopulate);
                                rs = sqlcmd.ExecuteReader();
                                // A single Read takes only the first row, so dto stays null when
                                // nothing matches.
                                if (rs.Read())
                                {
                                        dto = rsToDto(rs);
                                }
                        }
                        catch (Exception e)
                        {
                                // The full parameter set and the exception are logged before
                                // rethrowing, so the log keeps the input values that the wrapped
                                // message leaves out.
                                logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehicleSupplementisPaidSupplementFoundForVehicle()-Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "]@" + e.Message, e);
                                // The original exception becomes the inner exception, which
                                // preserves its type and stack for callers that inspect it.
                                throw new Exception("Exception in VehicleSupplementDaoSql.fetchVehicleSupplementisPaidSupplementFoundForVehicle()@" + e.Message, e);
                        }
                        finally
                        {
                                // Each resource is checked for null because the exception may come
                                // before it was assigned, for example when getDatabaseConnection
                                // itself fails.
                                if (conn != null)
                                        conn.Close();
                                if (rs != null)
                                        rs.Close();
                                if (sqlcmd != null)
                                        sqlcmd.Dispose();
                        }
                        logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleSupplementisPaidSupplementFoundForVehicle()");
                        return dto;
                }

                /// <summary>
                /// Collects every row returned by
                /// SQL_FETCH_DELETED_VEHICLE_SUPPLEMENT_DETAILS_RENEWAL for the fleet and
                /// supplement number into an array; when no rows match, the result is an empty
                /// array rather than null.
                /// </summary>
                public VehicleSupplementDto[] fetchDeletedVehicleSuppDetailsForRenewal(int accountNbr, short fleetNumber, short fleetExpYear,
                                                                                                                                    short fleetExpMonth, short suppNo)
                {
                        logger.debug("Entering VehicleSupplementDaoSql.fetchDeletedVehicleSuppDetailsForRenewal()");
                        IDbConnection conn = null;
                        IDbCommand sqlcmd = null;
                        IDataReader rs = null;
                        // An untyped ArrayList collects the DTOs and is converted to a typed array
                        // only at the end.
                        ArrayList arrayList = new ArrayList();
                        Dictionary<string, Object> dataMap = new Dictionary<string, Object>();
                        dataMap.Add("accountNbr", accountNbr);
                        dataMap.Add("fleetNumber", fleetNumber);
                        dataMap.Add("fleetExpYear", fleetExpYear);
                        dataMap.Add("fleetExpMonth", fleetExpMonth);
                        dataMap.Add("suppNo", suppNo);

                        try
                        {
                                conn = _daoImpl.getDatabaseConnection();
                                sqlcmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_DELETED_VEHICLE_SUPPLEMENT_DETAILS_RENEWAL);
                                IDbDataParameter[] paramPopulate = _daoImpl.CreateIDbDataParameter(sqlcmd, 5);
                                int counter = 0;
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "ACCOUNT_NBR_IN", accountNbr);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "FL_NBR_IN", fleetNumber);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "FL_EXP_CCYY_IN", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "FL_EXP_MM_IN", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "SUP_NBR_IN", suppNo);
                                _daoImpl.AddRange(sqlcmd, paramPopulate);
                                rs = sqlcmd.ExecuteReader();
                                // Every row is mapped in reader order, so the array order is
                                // whatever order the SQL returns.
                                while (rs.Read())
                                {
                                        VehicleSupplementDto dto = rsToDto(rs);
                                        arrayList.Add(dto);
                                }
                        }
                        catch (Exception e)
                        {
                                logger.fatal("Exception in VehicleSupplementDaoSql.fetchDeletedVehicleSuppDetailsForRenewal()-Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "]@" + e.Message, e);
                                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchDeletedVehicleSuppDetailsForRenewal() @ " + e.Message, e);
                        }
                        finally
                        {
                                if (conn != null)
                                        conn.Close();
                                if (rs != null)
                                        rs.Close();
                                if (sqlcmd != null)
                                        sqlcmd.Dispose();
                        }
                        // The list's capacity is trimmed to its count before the copy, and the
                        // conversion happens after finally, so it runs only when the query
                        // succeeded.
                        arrayList.TrimToSize();
                        logger.debug("Exiting VehicleSupplementDaoSql.fetchDeletedVehicleSuppDetailsForRenewal()");
                        // ToArray with a Type builds an array of that element type; the cast
                        // succeeds because every element was produced by rsToDto.
                        return (VehicleSupplementDto[])arrayList.ToArray(typeof(VehicleSupplementDto));
                }

                /// <summary>
                /// Returns every row from VEHICLE_EXISTS_IN_FUTURE_SUPPLEMENT for the fleet,
                /// supplement number and vehicle ID as a list; the caller can test Count, because
                /// an empty list, never null, means no match.
                /// </summary>
                public List<VehicleSupplementDto> vehicleExistsInFutureSupplement(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, int vehicleId)
                {
                        IDbConnection connection = null;
                        IDbCommand sqlcmd = null;
                        List<VehicleSupplementDto> vehicleDTOList = new List<VehicleSupplementDto>();
                        IDataReader rs = null;
                        logger.debug("Entering VehicleSupplementDaoSql.vehicleExistsInFutureSupplement()");
                        Dictionary<string, Object> dataMap = new Dictionary<string, Object>();
                        dataMap.Add("accountNo", accountNo);
                        dataMap.Add("fltNo", fltNo);
                        dataMap.Add("fltExpYear", fltExpYear);
                        dataMap.Add("fltExpMonth", fltExpMonth);
                        dataMap.Add("suppNo", suppNo);
                        dataMap.Add("vehicleId", vehicleId);
                        try
                        {
                                connection = _daoImpl.getDatabaseConnection();
                                sqlcmd = _daoImpl.CreateIDbCommand(connection, VEHICLE_EXISTS_IN_FUTURE_SUPPLEMENT);
                                IDbDataParameter[] paramPopulate = _daoImpl.CreateIDbDataParameter(sqlcmd, 6);
                                // Slots are filled by fixed index instead of a counter, and these
                                // names carry no _IN suffix, so they must match the placeholders
                                // in VEHICLE_EXISTS_IN_FUTURE_SUPPLEMENT exactly.
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[0], "ACCOUNT_NBR", accountNo);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[1], "FL_NBR", fltNo);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[2], "FL_EXP_CCYY", fltExpYear);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[3], "FL_EXP_MM", fltExpMonth);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[4], "SUP_NBR", suppNo);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[5], "VEH_ID", vehicleId);
                                _daoImpl.AddRange(sqlcmd, paramPopulate);
                                rs = sqlcmd.ExecuteReader();
                                // All matching rows are kept, so a vehicle present in several
                                // later supplements yields several entries.
                                while (rs.Read())
                                {
                                        vehicleDTOList.Add(rsToDto(rs));
                                }

                        }
                        catch (Exception e)
                        {
                                logger.fatal("Exception in VehicleSupplementDaoSql.vehicleExistsInFutureSupplement()-Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "]@" + e.Message, e);
                                throw new Exception("Exception in VehicleSupplementDaoSql.vehicleExistsInFutureSupplement()@" + e.Message, e);
                        }
                        finally
                        {
                                if (connection != null)
                                        connection.Close();
                                if (rs != null)
                                        rs.Close();
                                if (sqlcmd != null)
                                        sqlcmd.Dispose();
                        }
                        logger.debug("Exiting VehicleSupplementDaoSql.vehicleExistsInFutureSupplement()");
                        // The list is created before the try, so a successful query with no rows
                        // returns it empty.
                        return vehicleDTOList;

                }

                /// <summary>
                /// Looks up a single supplement row by fleet, supplement number and VIN through
                /// SQL_FETCH_SUPP_DETAILS_BY_VINID and returns the first match, or null when none
                /// is found.
                /// </summary>
                public VehicleSupplementDto getVehicleSuppByVinId(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, string vinId)
                {
                        logger.debug("Entering VehicleSupplementDaoSql.getVehicleSuppByVinId()");
                        IDbConnection conn = null;
                        IDbCommand sqlcmd = null;
                        IDataReader rs = null;
                        VehicleSupplementDto dto = null;
                        Dictionary<string, Object> dataMap = new Dictionary<string, Object>();
                        dataMap.Add("accountNbr", accountNbr);
                        dataMap.Add("fleetNo", fleetNo);
                        dataMap.Add("fleetExpYear", fleetExpYear);
                        dataMap.Add("fleetExpMonth", fleetExpMonth);
                        dataMap.Add("suppNo", suppNo);
                        // The untrimmed VIN is logged, so surrounding spaces in the input remain
                        // visible in the log while the query receives the trimmed value.
                        dataMap.Add("vinId", vinId);

                        try
                        {
                                conn = _daoImpl.getDatabaseConnection();
                                sqlcmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SUPP_DETAILS_BY_VINID);
                                IDbDataParameter[] paramPopulate = _daoImpl.CreateIDbDataParameter(sqlcmd, 6);
                                int counter = 0;
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "ACCOUNT_NBR_IN", accountNbr);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "FL_NBR_IN", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "FL_EXP_CCYY_IN", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "FL_EXP_MM_IN", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "SUP_NBR_IN", suppNo);
                                // The VIN is trimmed before binding, so surrounding spaces do not
                                // stop a match; a null vinId throws NullReferenceException here,
                                // inside the try, so it is logged and wrapped like any query
                                // failure.
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "VIN_ID_IN", vinId.Trim());
                                _daoImpl.AddRange(sqlcmd, paramPopulate);
                                rs = sqlcmd.ExecuteReader();
                                // Only the first matching row is mapped; if several rows share the
                                // VIN, the database's row order decides which one is returned.
                                if (rs.Read())
                                {
                                        dto = rsToDto(rs);
                                }
                        }
                        catch (Exception e)
                        {
                                // This message concatenates the exception's full string form
                                // rather than passing it as a separate argument, so the stack
                                // trace ends up inside the message text.
                                logger.fatal("Exception in  VehicleSupplementDaoSql.getVehicleSuppByVinId() -Data["
                                    + SerializationUtil.GiveStringOfParas(dataMap) + "] Exception @ " + e);
                                throw new Exception("Exception @ VehicleSupplementDaoSql.getVehicleSuppByVinId() @ " + e.Message, e);
                        }
                        finally
                        {
                                if (conn != null)
                                        conn.Close();
                                if (rs != null)
                                        rs.Close();
                                if (sqlcmd != null)
                                        sqlcmd.Dispose();
                        }
                        logger.debug("Exiting VehicleSupplementDaoSql.getVehicleSuppByVinId()");
                        return dto;
                }

                /// <summary>
                /// Runs FETCH_DTO_FOR_WTGRPNO2 for a vehicle and returns the first row as a DTO, or
                /// null when there is none.
                /// </summary>
                public VehicleSupplementDto prevVehSupDtoForWtGrpNo(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short supNbr, int vehid)
                {
                        logger.debug("Entering VehicleSupplementDaoSql.prevVehSupDtoForWtGrpNo()");
                        IDbConnection conn = null;
                        IDbCommand sqlcmd = null;
                        IDataReader rs = null;
                        VehicleSupplementDto dto = null;
                        Dictionary<string, Object> dataMap = new Dictionary<string, Object>();
                        dataMap.Add("accountNo", accountNo);
                        dataMap.Add("fleetNo", fleetNo);
                        dataMap.Add("fleetExpYear", fleetExpYear);
                        dataMap.Add("fleetExpMonth", fleetExpMonth);
                        dataMap.Add("supNbr", supNbr);
                        dataMap.Add("vehid", vehid);

                        try
                        {
                                conn = _daoImpl.getDatabaseConnection();
                                sqlcmd = _daoImpl.CreateIDbCommand(conn, FETCH_DTO_FOR_WTGRPNO2);
                                // The query uses eleven distinct placeholders, so the fleet keys
                                // and vehicle ID are bound twice under different suffixes, and the
                                // array must hold all eleven.
                                IDbDataParameter[] paramPopulate = _daoImpl.CreateIDbDataParameter(sqlcmd, 11);
                                int counter = 0;
                                // The _1 set binds account, fleet, year, month and vehicle without
                                // a supplement number.
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "ACCOUNT_NBR_IN_1", accountNo);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "FL_NBR_IN_1", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "FL_EXP_CCYY_IN_1", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "FL_EXP_MM_IN_1", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "VEH_ID_IN_1", vehid);
                                // The _2 set repeats the same five values; keep both sets in step
                                // if the key parameters ever change.
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "ACCOUNT_NBR_IN_2", accountNo);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "FL_NBR_IN_2", fleetNo);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "FL_EXP_CCYY_IN_2", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "FL_EXP_MM_IN_2", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "VEH_ID_IN_2", vehid);
                                // The supplement number is bound only once, as the last slot,
                                // under the _2 suffix.
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[counter++], "SUP_NBR_IN_2", supNbr);
                                _daoImpl.AddRange(sqlcmd, paramPopulate);
                                rs = sqlcmd.ExecuteReader();
                                if (rs.Read())
                                {
                                        dto = rsToDto(rs);
                                }
                        }
                        catch (Exception e)
                        {
                                logger.fatal("Exception in  VehicleSupplementDaoSql.prevVehSupDtoForWtGrpNo() -Data["
                                    + SerializationUtil.GiveStringOfParas(dataMap) + "] Exception @ " + e);
                                throw new Exception("Exception @ VehicleSupplementDaoSql.prevVehSupDtoForWtGrpNo() @ " + e.Message, e);
                        }
                        finally
                        {
                                if (conn != null)
                                        conn.Close();
                                if (rs != null)
                                        rs.Close();
                                if (sqlcmd != null)
                                        sqlcmd.Dispose();
                        }
                        logger.debug("Exiting VehicleSupplementDaoSql.prevVehSupDtoForWtGrpNo()");
                        return dto;
                }

                public int fetchVehicleSuppCount(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo,
                                                                                                List<string> notInSrvcTypeInd, string plateFlag, string stickerFlag)
                {
                        logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppCount()");
                        // The constant is copied into a local string before filters are appended,
                        // because each append creates a new string and leaves
                        // SQL_FETCH_VEHICLE_COUNT_FOR_BILLING unchanged for later calls.
                        string sql = SQL_FETCH_VEHICLE_COUNT_FOR_BILLING;
                        IDbConnection conn = null;
                        IDbCommand sqlcmd = null;
                        IDataReader rs = null;
                        int count = 0;
                        // parameterCnt counts only the optional parameters added while building
                        // the SQL, whereas parameterCounter is the running slot index used during
                        // binding.
                        Int32 parameterCnt = 0;
                        int parameterCounter = 0;
                        string inClauseUpdSql = "";
                        // dataMap records only the five key values, so the optional filter inputs
                        // do not appear in the failure log.
                        Dictionary<string, Object> dataMap = new Dictionary<string, Object>();
                        dataMap.Add("accountNbr", accountNbr);
                        dataMap.Add("fleetNumber", fleetNumber);
                        dataMap.Add("fleetExpYear", fleetExpYear);
                        dataMap.Add("fleetExpMonth", fleetExpMonth);
                        dataMap.Add("suppNo", suppNo);

                        try
                        {

                                // Any non-null plateFlag adds the filter, even an empty or blank
                                // one; the filter is appended with AND, so the base SQL must end
                                // inside a WHERE clause.
                                if (plateFlag != null)
                                {
                                        sql = sql + " AND NEW_PLATE_F = @NEW_PLATE_F_IN";
                                        parameterCnt = parameterCnt + 1;
                                }
                                // The empty-list check prevents "NOT IN ()", which is not valid
                                // SQL; a null or empty list adds no service-type filter at all.
                                if (notInSrvcTypeInd != null && notInSrvcTypeInd.Count > 0)
                                {
                                        for (int notInSrvcTypeIndCitr = 0; notInSrvcTypeIndCitr < notInSrvcTypeInd.Count; notInSrvcTypeIndCitr++)
                                        {
                                                // Placeholders are numbered from 0 by list position,
                                                // and commas go between items but not after the last
                                                // one.
                                                inClauseUpdSql = inClauseUpdSql + "@SRVC_TYPE_IND_IN_" + notInSrvcTypeIndCitr;
                                                if (notInSrvcTypeIndCitr != notInSrvcTypeInd.Count - 1)
                                                {
                                                        inClauseUpdSql = inClauseUpdSql + ", ";
                                                }
                                        }
                                        // The NOT IN clause is appended after the plate filter,
                                        // and the binding below follows the same order: keys, then
                                        // plate, then service types.
                                        sql = sql + " AND SRVC_TYPE_IND NOT IN (" + inClauseUpdSql + ")";
                                        parameterCnt = parameterCnt + notInSrvcTypeInd.Count;
                                }

                                conn = _daoImpl.getDatabaseConnection();
                                sqlcmd = _daoImpl.CreateIDbCommand(conn, sql);

                                // Five fixed key parameters plus the optional ones; with no plate
                                // flag and an empty list, the size is exactly 5.
                                IDbDataParameter[] paramPopulate = _daoImpl.CreateIDbDataParameter(sqlcmd, 5 + parameterCnt);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[parameterCounter++], "ACCOUNT_NBR_IN", accountNbr);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[parameterCounter++], "FL_NBR_IN", fleetNumber);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[parameterCounter++], "FL_EXP_CCYY_IN", fleetExpYear);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[parameterCounter++], "FL_EXP_MM_IN", fleetExpMonth);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[parameterCounter++], "SUP_NBR_IN", suppNo);
                                // The same null test as in the SQL-building step decides whether a
                                // slot is bound, so the placeholder and the parameter are always
                                // added together.
                                if (plateFlag != null)
                                {
                                        // The flag is trimmed and uppercased before binding, so "
                                        // y" and "Y" give the same filter.
                                        _daoImpl.PopulateIDbDataParameter(paramPopulate[parameterCounter++], "NEW_PLATE_F_IN", plateFlag.Trim().ToUpper());
                                }
                                if (notInSrvcTypeInd != null && notInSrvcTypeInd.Count > 0)
                                {
                                        for (int notInSrvcTypeIndCitr = 0; notInSrvcTypeIndCitr < notInSrvcTypeInd.Count; notInSrvcTypeIndCitr++)
                                        {
                                                // Names are built with the same index suffix used in
                                                // the SQL text; a null list element is bound as an
                                                // empty string rather than as null.
                                                _daoImpl.PopulateIDbDataParameter(paramPopulate[parameterCounter++], "SRVC_TYPE_IND_IN_" + notInSrvcTypeIndCitr, notInSrvcTypeInd[notInSrvcTypeIndCitr] ?? "");
                                        }
                                }
                                _daoImpl.AddRange(sqlcmd, paramPopulate);
                                rs = sqlcmd.ExecuteReader();
                                // The loop overwrites count on each row, so the last row's CNT
                                // wins; with no rows, the method returns 0.
                                while (rs.Read())
                                {
                                        count = _daoImpl.getIntValue(rs, "CNT");
                                }
                        }
                        catch (Exception e)
                        {
                                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleSuppCount() -Data["
                                    + SerializationUtil.GiveStringOfParas(dataMap) + "] Exception @ " + e);

                                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppCount() @ " + e.Message, e);
                        }
                        finally
                        {
                                if (conn != null)
                                        conn.Close();
                                if (rs != null)
                                        rs.Close();
                                if (sqlcmd != null)
                                        sqlcmd.Dispose();
                        }
                        logger.debug("Exiting VehicleSupplementDao.fetchVehicleSuppCount()");
                        return count;
                }

                /// <summary>
                /// Finds the row for the VIN in the latest supplement, up to supNo, in which a
                /// vehicle with that VIN appears with one of the listed service-type codes in a
                /// supplement whose type is not 'EOU', and returns it as a DTO, or null if none
                /// exists.
                /// </summary>
                public VehicleSupplementDto fetchVehicleSuppDtoInWhichVehIsAdded(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNo, string vinId)
                {

                        IDbConnection connection = null;
                        IDbCommand sqlcmd = null;
                        IDataReader rs = null;
                        // The MAX subquery joins MCS_IR_VEH_SUP to MCS_IR_SUP on all five
                        // supplement keys and keeps supplement numbers at or below @SUP_NBR; the
                        // outer VEH_ID filter then limits the result to the VIN's vehicles. When
                        // no supplement qualifies, MAX yields NULL, the equality matches no row,
                        // and dto stays null.
                        string sql = @"SELECT *
                                 FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP 
                                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR 
                                 AND FL_NBR = @FL_NBR 
                                 AND FL_EXP_CCYY = @FL_EXP_CCYY 
                                 AND FL_EXP_MM = @FL_EXP_MM 
                                 AND SUP_NBR = (SELECT MAX(A.SUP_NBR) FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP A, " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP B WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR 
                                 AND A.FL_NBR = B.FL_NBR AND A.FL_EXP_CCYY = B.FL_EXP_CCYY AND A.FL_EXP_MM=B.FL_EXP_MM AND A.SUP_NBR = B.SUP_NBR 
                                 AND A.ACCOUNT_NBR = @ACCOUNT_NBR 
                                 AND A.FL_NBR = @FL_NBR AND A.FL_EXP_CCYY = @FL_EXP_CCYY AND A.FL_EXP_MM = @FL_EXP_MM AND A.SUP_NBR <= @SUP_NBR 
                                 AND A.VEH_ID IN (SELECT VEH_ID FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH WHERE VIN_ID = @VIN_ID 
                                 AND A.SRVC_TYPE_IND IN ('AAC','AFL','AVE','RWC','RNC','AXT','AFT') AND B.SUP_TYPE_IND != 'EOU'))
                                 AND VEH_ID IN (SELECT VEH_ID FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH WHERE VIN_ID = @VIN_ID)";

                        VehicleSupplementDto dto = null;

                        logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDtoInWhichVehIsAdded()");
                        Dictionary<string, Object> dataMap = new Dictionary<string, Object>();
                        dataMap.Add("accountNo", accountNo);
                        dataMap.Add("fltNo", fltNo);
                        dataMap.Add("fltExpYear", fltExpYear);
                        dataMap.Add("fltExpMonth", fltExpMonth);
                        dataMap.Add("supNo", supNo);
                        dataMap.Add("vinId", vinId);
                        try
                        {
                                connection = _daoImpl.getDatabaseConnection();
                                sqlcmd = _daoImpl.CreateIDbCommand(connection, sql);
                                // The inline SQL reuses @ACCOUNT_NBR, @FL_NBR, @FL_EXP_CCYY,
                                // @FL_EXP_MM and @VIN_ID in several places, yet each is bound
                                // once, so six parameters cover every occurrence.
                                IDbDataParameter[] paramPopulate = _daoImpl.CreateIDbDataParameter(sqlcmd, 6);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[0], "ACCOUNT_NBR", accountNo);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[1], "FL_NBR", fltNo);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[2], "FL_EXP_CCYY", fltExpYear);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[3], "FL_EXP_MM", fltExpMonth);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[4], "SUP_NBR", supNo);
                                // The VIN is trimmed before binding, as in getVehicleSuppByVinId;
                                // a null vinId throws inside the try and is reported through the
                                // fatal log.
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[5], "VIN_ID", vinId.Trim());
                                _daoImpl.AddRange(sqlcmd, paramPopulate);
                                rs = sqlcmd.ExecuteReader();
                                // Only the first row is read; if several vehicles in the chosen
                                // supplement share the VIN, the database's row order decides which
                                // one is returned.
                                if (rs.Read())
                                {
                                        dto = rsToDto(rs);
                                }
                        }
                        catch (Exception e)
                        {
                                logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehicleSuppDtoInWhichVehIsAdded() - Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "]@" + e.Message, e);
                                throw new Exception("Exception in VehicleSupplementDaoSql.fetchVehicleSuppDtoInWhichVehIsAdded()@" + e.Message, e);
                        }
                        finally
                        {
                                if (connection != null)
                                        connection.Close();
                                if (rs != null)
                                        rs.Close();
                                if (sqlcmd != null)
                                        sqlcmd.Dispose();
                        }
                        logger.debug("exiting VehicleSupplementDaoSql.fetchVehicleSuppDtoInWhichVehIsAdded()");
                        return dto;
                }

                /// <summary>
                /// Returns the first row from FETCH_VEHICLE_SUPP_DTO_IN_WHICH_PLT_FIRST_TM_ASS for
                /// the fleet and plate number, or null when none matches; no supplement number is
                /// passed, so the search covers the whole fleet year.
                /// </summary>
                public VehicleSupplementDto fetchVehicleSuppDtoInWhichplateWasFirstTimeAssigned(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, string plateNo)
                {

                        IDbConnection connection = null;
                        IDbCommand sqlcmd = null;
                        IDataReader rs = null;
                        VehicleSupplementDto dto = null;
                        logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDtoInWhichplateWasFirstTimeAssigned()");
                        Dictionary<string, Object> dataMap = new Dictionary<string, Object>();
                        dataMap.Add("accountNo", accountNo);
                        dataMap.Add("fltNo", fltNo);
                        dataMap.Add("fltExpYear", fltExpYear);
                        dataMap.Add("fltExpMonth", fltExpMonth);
                        // The key "plate_nbr" differs from the parameter name, but it is used only
                        // as a label in the failure log.
                        dataMap.Add("plate_nbr", plateNo);
                        try
                        {
                                connection = _daoImpl.getDatabaseConnection();
                                sqlcmd = _daoImpl.CreateIDbCommand(connection, FETCH_VEHICLE_SUPP_DTO_IN_WHICH_PLT_FIRST_TM_ASS);
                                IDbDataParameter[] paramPopulate = _daoImpl.CreateIDbDataParameter(sqlcmd, 5);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[0], "ACCOUNT_NBR", accountNo);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[1], "FL_NBR", fltNo);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[2], "FL_EXP_CCYY", fltExpYear);
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[3], "FL_EXP_MM", fltExpMonth);
                                // The plate number is trimmed before binding, so padded input
                                // still matches; a null plateNo throws here and is logged and
                                // wrapped.
                                _daoImpl.PopulateIDbDataParameter(paramPopulate[4], "PLATE_NBR", plateNo.Trim());
                                _daoImpl.AddRange(sqlcmd, paramPopulate);
                                rs = sqlcmd.ExecuteReader();
                                // Reading only once means that the first row the query returns is
                                // taken as the result.
                                if (rs.Read())
                                {
                                        dto = rsToDto(rs);
                                }
                        }
                        catch (Exception e)
                        {
                                logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehicleSuppDtoInWhichplateWasFirstTimeAssigned() - Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "]@" + e.Message, e);
                                throw new Exception("Exception in VehicleSupplementDaoSql.fetchVehicleSuppDtoInWhichplateWasFirstTimeAssigned()@" + e.Message, e);
                        }
                        finally
                        {
                                if (connection != null)
                                        connection.Close();
                                if (rs != null)
                                        rs.Close();
                                if (sqlcmd != null)
                                        sqlcmd.Dispose();
                        }
                        logger.debug("exiting VehicleSupplementDaoSql.fetchVehicleSuppDtoInWhichplateWasFirstTimeAssigned()");
                        // A null result tells the caller that no row matched the plate in this
                        // fleet.
                        return dto;
                }
        }
}
