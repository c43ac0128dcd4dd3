/*
 * Reads vehicle supplement rows, audit dates and vehicle counts from the database, one query per
 * public method. Every method follows the same sequence: copy its inputs into a dictionary used
 * only for the failure log, get a connection and command from _daoImpl, create a fixed number of
 * parameters, fill them in order, run a reader, then map rows through rsToDto or read a single
 * column. Any failure is logged as fatal with the inputs and rethrown as a plain Exception
 * wrapping the original, and a finally block closes the connection, reader and command. When
 * nothing matches, list methods return an empty array and single-value methods return
 * DateTime.MinValue, 0 or null. searchVehicleSupp alone builds its SQL at run time, adding one
 * filter for each argument that is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {
        /// <summary>
        /// Returns one VehicleSupplementDto per row that SQL_GET_VEH_SUP_FOR_TRANSMITTAL yields for
        /// a single supplement. The supplement is identified by account, fleet number, fleet expiry
        /// year and month, and supplement number. An empty array, never null, comes back when no
        /// row matches.
        /// </summary>
        public VehicleSupplementDto[] getVehiclesForTransmittal(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short supNo)
        {
            logger.debug("Entering VehicleSupplementDaoSql.getVehiclesForTransmittal()");
            VehicleSupplementDto vehSupDto = null;
            ArrayList vehSupList = new ArrayList();

            IDbConnection connection = null;
            IDbCommand selectCommand = null;
            IDataReader vehSupReader = null;

            // The dictionary is used only to build the fatal log text in the catch block, so a
            // failed query records the exact inputs it ran with. It binds nothing, so adding a
            // query parameter also needs its own Populate call.
            Dictionary<String, Object> dataDictionary = new Dictionary<string, object>();
            dataDictionary.Add("accountNo",accountNo);
            dataDictionary.Add("fleetNo",fleetNo);
            dataDictionary.Add("fleetExpYr",fleetExpYr);
            dataDictionary.Add("fleetExpMonth",fleetExpMonth);
            dataDictionary.Add("supNo",supNo);

            try
            {
				connection = _daoImpl.getDatabaseConnection();
				selectCommand = _daoImpl.CreateIDbCommand(connection, SQL_GET_VEH_SUP_FOR_TRANSMITTAL);
				// The count of 5 must equal the number of Populate calls below. Each i++ fills the
				// next slot, so adding a parameter without raising the count makes parameters[i++]
				// run past the array, and the resulting IndexOutOfRangeException is caught and
				// rewrapped like a database error.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(selectCommand, 5);
				int i = 0;
				// Each name is expected to match a placeholder in the query text; the names in
				// this method carry an _IN suffix, and the other methods must use whatever names
				// their own query uses.
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY_IN", fleetExpYr);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR_IN", supNo);
				_daoImpl.AddRange(selectCommand, parameters);
				// The whole result set is read while the connection is still open; the finally
				// block closes everything only after the loop has finished or failed.
				vehSupReader = selectCommand.ExecuteReader();
				while (vehSupReader.Read())
				{
					// rsToDto maps the row the reader is positioned on, so it has to run before
					// the next Read call moves the reader on.
					vehSupDto = rsToDto(vehSupReader);
					vehSupList.Add(vehSupDto);
				}
			}catch (Exception e)
            {
                // Concatenating e calls its ToString, so the log line contains the exception type,
                // message and stack trace, followed by the serialized inputs.
                logger.fatal("Exception in  VehicleSupplementDaoSql.getVehiclesForTransmittal() -Data["+ SerializationUtil.GiveStringOfParas(dataDictionary)+ "] Exception @ " + e);
                // Callers always receive the base Exception type with the original as
                // InnerException, so code that needs to react to a SqlException has to inspect
                // InnerException.
                throw new Exception("Exception @ VehicleSupplementDaoSql.getVehiclesForTransmittal() @ " + e.Message, e);
            }
            finally
            {
                // Each object is null-checked because the failure may happen before it is
                // assigned; for example, if getDatabaseConnection throws, all three are still null
                // and no Close or Dispose call runs.
                if (connection != null)
                {
                    connection.Close();
                }
                if (vehSupReader != null)
                {
                    vehSupReader.Close();
                }
                if (selectCommand != null)
                {
                    selectCommand.Dispose();
                }
            }
            vehSupList.TrimToSize();
            logger.debug("Exiting VehicleSupplementDaoSql.getVehiclesForTransmittal()");
            // ToArray(Type) returns an untyped Array, so the cast is needed to give callers a
            // VehicleSupplementDto[]. Every element comes from rsToDto, so the element conversion
            // succeeds, and an empty list gives a zero-length array.
            return (VehicleSupplementDto[])vehSupList.ToArray(typeof(VehicleSupplementDto));
        }

        /// <summary>
        /// Same read-all pattern as getVehiclesForTransmittal, but SQL_FETCH_DETAILS_FOR_AUDIT is
        /// given only four values: account, fleet number, and expiry year and month. No supplement
        /// number is passed to the query.
        /// </summary>
        public VehicleSupplementDto[] fetchForAudit(int accNo, short fltNo, short flExpCcYy, short fltExpMm)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchForAudit()");

            VehicleSupplementDto vehSupDto = null;
            ArrayList vehSupList = new ArrayList();

            IDbConnection connection = null;
            IDbCommand selectCommand = null;
            IDataReader vehSupReader = null;

            Dictionary<String, Object> dataDictionary = new Dictionary<string, object>();
            dataDictionary.Add("accNo",accNo);
            dataDictionary.Add("fltNo",fltNo);
            dataDictionary.Add("flExpCcYy",flExpCcYy);
            dataDictionary.Add("fltExpMm",fltExpMm);
            try
            {
			connection = _daoImpl.getDatabaseConnection();
			selectCommand = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_DETAILS_FOR_AUDIT);
			// Four slots, matching the four Populate calls; keep the count and the calls in step
			// when changing the query.
			IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(selectCommand, 4);
			int i = 0;
			_daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR_IN", accNo);
			_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR_IN", fltNo);
			_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY_IN", flExpCcYy);
			_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM_IN", fltExpMm);
			_daoImpl.AddRange(selectCommand, parameters);
			vehSupReader = selectCommand.ExecuteReader();
			while (vehSupReader.Read())
			{
				vehSupDto = rsToDto(vehSupReader);
				vehSupList.Add(vehSupDto);
			}
			}
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchForAudit() -Data["+ SerializationUtil.GiveStringOfParas(dataDictionary)+ "] Exception @ " + e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchForAudit() @ " + e.Message, e);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
                if (vehSupReader != null)
                {
                    vehSupReader.Close();
                }
                if (selectCommand != null)
                {
                    selectCommand.Dispose();
                }
            }
            vehSupList.TrimToSize();
            logger.debug("Exiting VehicleSupplementDaoSql.fetchForAudit()");
            return (VehicleSupplementDto[])vehSupList.ToArray(typeof(VehicleSupplementDto));
        }

        /// <summary>
        /// Returns the VEH_SUP_EFF_DT value from the first row that SQL_FETCH_ADDED_DATE_FOR_AUDIT
        /// returns for one vehicle in a fleet period. If no row matches, the method returns
        /// DateTime.MinValue, so callers must treat MinValue as not found rather than as a real
        /// date.
        /// </summary>
        public DateTime getAddedDateForAudit(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehId)
        {
            logger.debug("Entering VehicleSupplementDaoSql.getAddedDateForAudit()");
            IDbConnection connection = null;
            IDbCommand selectCommand = null;
            IDataReader rs = null;
            DateTime date = DateTime.MinValue;

            Dictionary<String, Object> dataDictionary = new Dictionary<string, object>();
            dataDictionary.Add("accountNo",accountNo);
            dataDictionary.Add("fleetNo",fleetNo);
            dataDictionary.Add("fleetExpYear",fleetExpYear);
            dataDictionary.Add("fleetExpMonth",fleetExpMonth);
            dataDictionary.Add("vehId",vehId);

            try
            {
				connection = _daoImpl.getDatabaseConnection();
				selectCommand = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_ADDED_DATE_FOR_AUDIT);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(selectCommand, 5);
				int i = 0;
				// These parameter names have no _IN suffix, unlike the other methods, so they must
				// follow the placeholders of SQL_FETCH_ADDED_DATE_FOR_AUDIT and should not be
				// copied from the other methods.
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNo);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", fleetNo);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "VEH_ID", vehId);
				_daoImpl.AddRange(selectCommand, parameters);
				rs = selectCommand.ExecuteReader();
				// Only the first row is read; any further rows the query returns are ignored, so
				// row order in the query decides which date wins.
				if (rs.Read())
				{
					date = _daoImpl.getDateTimeValue(rs, "VEH_SUP_EFF_DT");
				}
			}
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.getAddedDateForAudit() -Data["+ SerializationUtil.GiveStringOfParas(dataDictionary)+ "] Exception @ " + e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.getAddedDateForAudit() @ " + e.Message, e);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (selectCommand != null)
                {
                    selectCommand.Dispose();
                }
            }
            logger.debug("exiting VehicleSupplementDaoSql.getAddedDateForAudit()");
            return date;
        }

        /// <summary>
        /// Returns VEH_SUP_EFF_DT from the first row of SQL_FETCH_DETAILS_FOR_AUDIT_REPORT for one
        /// vehicle, or DateTime.MinValue when there is no row. Its log lines are labelled
        /// SupplementDaoDb2sp rather than with this class name, so search for that text when
        /// tracing it in logs.
        /// </summary>
        public DateTime getDeleteDateForAudit(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehId) {
            logger.debug("entering SupplementDaoDb2sp.getDeleteDateForAudit()");
            IDbConnection connection = null;
            IDbCommand selectCommand = null;
            IDataReader rs = null;
            DateTime date = DateTime.MinValue;

            Dictionary<String, Object> dataDictionary = new Dictionary<string, object>();
            dataDictionary.Add("accountNo",accountNo);
            dataDictionary.Add("fleetNo",fleetNo);
            dataDictionary.Add("fleetExpYear",fleetExpYear);
            dataDictionary.Add("fleetExpMonth",fleetExpMonth);
            dataDictionary.Add("vehId",vehId);

            try
            {
				connection = _daoImpl.getDatabaseConnection();
				selectCommand = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_DETAILS_FOR_AUDIT_REPORT);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(selectCommand, 5);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "VEH_ID_IN", vehId);
				_daoImpl.AddRange(selectCommand, parameters);
				rs = selectCommand.ExecuteReader();
				if (rs.Read())
				{
					// The column read here is the same VEH_SUP_EFF_DT as in getAddedDateForAudit;
					// the two methods differ only in the query and parameter names they use.
					date = _daoImpl.getDateTimeValue(rs, "VEH_SUP_EFF_DT");
				}
				
			}catch (Exception e)
            {
                logger.fatal("Exception in  SupplementDaoDb2sp.getDeleteDateForAudit() -Data["+ SerializationUtil.GiveStringOfParas(dataDictionary)+ "] Exception @ " + e);
                throw new Exception("Exception @ SupplementDaoDb2sp.getDeleteDateForAudit() @ " + e.Message, e);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (selectCommand != null)
                {
                    selectCommand.Dispose();
                }
            }
            logger.debug("exiting SupplementDaoDb2sp.getDeleteDateForAudit()");
            return date;
        }

        /// <summary>
        /// Returns DELETE_DT from the first row of SQL_FETCH_DETAILS_FOR_INSTALLMENT for one
        /// vehicle in a fleet period. It returns DateTime.MinValue when no row matches, and its log
        /// lines also carry the SupplementDaoDb2sp label.
        /// </summary>
        public DateTime getDeleteDateForInstallment(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehId) {
            logger.debug("entering SupplementDaoDb2sp.getDeleteDateForInstallment()");
            IDbConnection connection = null;
            IDbCommand selectCommand = null;
            IDataReader rs = null;
            DateTime date = DateTime.MinValue;

            Dictionary<String, Object> dataDictionary = new Dictionary<string, object>();
            dataDictionary.Add("accountNo",accountNo);
            dataDictionary.Add("fleetNo",fleetNo);
            dataDictionary.Add("fleetExpYear",fleetExpYear);
            dataDictionary.Add("fleetExpMonth",fleetExpMonth);
            dataDictionary.Add("vehId",vehId);

            try
            {
				connection = _daoImpl.getDatabaseConnection();
				selectCommand = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_DETAILS_FOR_INSTALLMENT);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(selectCommand, 5);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "VEH_ID_IN", vehId);
				_daoImpl.AddRange(selectCommand, parameters);
				rs = selectCommand.ExecuteReader();
				// As in the other date lookups, only the first row is read and any later rows are
				// ignored.
				if (rs.Read())
				{
					date = _daoImpl.getDateTimeValue(rs, "DELETE_DT");
				}
				
			}catch (Exception e)
            {
                logger.fatal("Exception in  SupplementDaoDb2sp.getDeleteDateForInstallment() -Data["+ SerializationUtil.GiveStringOfParas(dataDictionary)+ "] Exception @ " + e);
                throw new Exception("Exception @ SupplementDaoDb2sp.getDeleteDateForInstallment() @ " + e.Message, e);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (selectCommand != null)
                {
                    selectCommand.Dispose();
                }
            }
            logger.debug("exiting SupplementDaoDb2sp.getDeleteDateForInstallment()");
            return date;
        }

        /// <summary>
        /// Returns the CNT column that SQL_FETCH_RENEWAL_VEHICLE_COUNT yields for one supplement,
        /// and 0 when the query returns no row.
        /// </summary>
        public int fetchVehicleSuppCountForAddedVehicleRenewal(int accountNbr, short fleetNumber,
																															short fleetExpYear, short fleetExpMonth, short suppNo) {
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppCountForAddedVehicleRenewal()");
            IDbConnection connection = null;
            IDbCommand selectCommand = null;
            IDataReader rs = null;
            ArrayList vehSuppCountList = new ArrayList();
            int count = 0;

            Dictionary<String, Object> dataDictionary = new Dictionary<string, object>();
            dataDictionary.Add("accountNbr",accountNbr);
            dataDictionary.Add("fleetNumber",fleetNumber);
            dataDictionary.Add("fleetExpYear",fleetExpYear);
            dataDictionary.Add("fleetExpMonth",fleetExpMonth);
            dataDictionary.Add("suppNo",suppNo);

            try
            {
                            connection = _daoImpl.getDatabaseConnection();
                            selectCommand = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_RENEWAL_VEHICLE_COUNT);
                            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(selectCommand,5);
                            int i = 0;
                            _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR_IN", accountNbr);
                            _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR_IN", fleetNumber);
                            _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY_IN", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM_IN", fleetExpMonth);
                            _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR_IN", suppNo);
                            _daoImpl.AddRange(selectCommand, parameters);
                            rs = selectCommand.ExecuteReader();
                            // The loop overwrites count on every row, so the last row wins; for
                            // example, rows with CNT 3 and then 5 give 5. With a single-row count
                            // query this is simply that row's value.
                            while (rs.Read())
                            {
                                count = _daoImpl.getIntValue(rs, "CNT");
                            }
                        }catch (Exception e) {
                                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleSuppCountForAddedVehicleRenewal() -Data["+ SerializationUtil.GiveStringOfParas(dataDictionary)+ "] Exception @ " + e);
                                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppCountForAddedVehicleRenewal() @ " + e.Message, e);
                            }
                            finally
                            {
                                if (connection != null) {
                                    connection.Close();
                                }
                                if (rs != null) {
                                    rs.Close();
                                }
                                if (selectCommand != null) {
                                    selectCommand.Dispose();
                                    }
                            }
                            logger.debug("Exiting VehicleSupplementDao.fetchVehicleSuppCountForAddedVehicleRenewal()");
                            return count;
                        }

				/// <summary>
				/// Returns the CNT column of SQL_FETCH_DUAL_YEAR_VEHICLE_COUNT, or 0 with no row,
				/// keeping the last row's value if there are several. The query is given two sets
				/// of keys: the first five identify the current supplement, and the last four name
				/// the same account, fleet and expiry month in the following expiry year.
				/// </summary>
				public int dualYearVehicleFoundInNextYear(int accountNo, short fleetNo, short fleetExpYear, short fltExpMm, short suppNo) {
            logger.debug("Entering VehicleSupplementDaoSql.dualYearVehicleFoundInNextYear()");
            IDbConnection connection = null;
            IDbCommand selectCommand = null;
            IDataReader rs = null;
            int count = 0;

            Dictionary<String, Object> dataDictionary = new Dictionary<string, object>();
            dataDictionary.Add("accountNo",accountNo);
            dataDictionary.Add("fleetNo",fleetNo);
            dataDictionary.Add("fleetExpYear",fleetExpYear);
            dataDictionary.Add("fltExpMm",fltExpMm);
            dataDictionary.Add("suppNo",suppNo);

            try
            {
                            connection = _daoImpl.getDatabaseConnection();
                            selectCommand = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_DUAL_YEAR_VEHICLE_COUNT);
                            // Nine slots for the two key sets. The second set has no supplement
                            // number, so it has four entries instead of five.
                            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(selectCommand,9);
                            int i =0;
                            _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR_IN_1", accountNo);
                            _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR_IN_1", fleetNo);
                            _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY_IN_1", fleetExpYear);
                            _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM_IN_1", fltExpMm);
                            _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR_IN_1", suppNo);
                            _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR_IN_2", accountNo);
                            _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR_IN_2", fleetNo);
                            // For a fleetExpYear of n this binds n + 1. Because a short plus an
                            // int literal is an int in C#, this value is passed as an int, while
                            // the other year parameter is a short, and short.MaxValue + 1 does not
                            // wrap.
                            _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY_IN_2", fleetExpYear + 1);
                            _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM_IN_2", fltExpMm);
                            _daoImpl.AddRange(selectCommand, parameters);
                            rs = selectCommand.ExecuteReader();
                            while (rs.Read())
                            {
                                count = _daoImpl.getIntValue(rs, "CNT");
                            }
                        }catch (Exception e)
                            {
                                logger.fatal("Exception in  VehicleSupplementDaoSql.dualYearVehicleFoundInNextYear() -Data["+ SerializationUtil.GiveStringOfParas(dataDictionary)+ "] Exception @ " + e);
                                throw new Exception("Exception @ VehicleSupplementDaoSql.dualYearVehicleFoundInNextYear() @ " + e.Message, e);
                            }
                            finally
                            {
                                if (connection != null) {
                                    connection.Close();
                                }
                                if (rs != null) {
                                    rs.Close();
                                }
                                if (selectCommand != null) {
                                    selectCommand.Dispose();
                                    }
                            }
                            logger.debug("Exiting VehicleSupplementDao.dualYearVehicleFoundInNextYear()");
                            return count;
                        }

				       /// <summary>
				       /// Looks up a single supplement row for one vehicle and service transaction
				       /// and maps it through rsToDto. It returns null when no row matches, so
				       /// callers must null-check the result; transId is a long, unlike the other
				       /// int and short keys.
				       /// </summary>
				       public VehicleSupplementDto getFromVehicleSupplementDetailsAXV (int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth,
                        short suppNo, int vehicleId, long transId) {
            logger.debug("Entering VehicleSupplementDaoSql.getFromVehicleSupplementDetailsAXV()");
            IDbConnection connection = null;
            IDbCommand selectCommand = null;
            IDataReader rs = null;
            VehicleSupplementDto vSupDto = null;

            Dictionary<String, Object> dataDictionary = new Dictionary<string, object>();
            dataDictionary.Add("accountNbr",accountNbr);
            dataDictionary.Add("fleetNo",fleetNo);
            dataDictionary.Add("fleetExpYear",fleetExpYear);
            dataDictionary.Add("fleetExpMonth",fleetExpMonth);
            dataDictionary.Add("suppNo",suppNo);
            dataDictionary.Add("vehicleId",vehicleId);
            dataDictionary.Add("transId",transId);
            try
            {
				connection = _daoImpl.getDatabaseConnection();
				selectCommand = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_FROM_VEH_SUPP_DETAILS_FOR_AXV);
				// Seven slots for the seven Populate calls; SRVC_TRANS_ID_IN must stay last to
				// match the order the calls fill the array.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(selectCommand, 7);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR_IN", accountNbr );
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR_IN", suppNo);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "VEH_ID_IN", vehicleId);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "SRVC_TRANS_ID_IN", transId);
				_daoImpl.AddRange(selectCommand, parameters);
				rs = selectCommand.ExecuteReader();
				// Only the first matching row becomes the result; later rows are ignored.
				if (rs.Read())
				{
					vSupDto = rsToDto(rs);
				}
				
			}catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.getFromVehicleSupplementDetailsAXV() -Data["+ SerializationUtil.GiveStringOfParas(dataDictionary)+ "] Exception @ " + e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.getFromVehicleSupplementDetailsAXV() @ " + e.Message, e);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (selectCommand != null)
                {
                    selectCommand.Dispose();
                }
            }
            logger.debug("Exiting VehicleSupplementDaoSql.getFromVehicleSupplementDetailsAXV()");
            return vSupDto;
        }

        /// <summary>
        /// Searches supplements with optional filters. A numeric argument of -1 and a string that
        /// StringUtil.isNotEmpty rejects each leave out the matching condition, so a real value of
        /// -1 cannot be searched for. With every argument unset, the query returns all supplement
        /// rows that survive the joins and the service type exclusion.
        /// </summary>
        public VehicleSupplementDto[] searchVehicleSupp(int accountNo, short fleetNo, short fleetExpYear,
                short fltExpMm, short suppNo, string vinId, string plateNbr, string unitNbr, string titleNbr) {
            logger.debug("Entering VehicleSupplementDaoSql.searchVehicleSupp()");

            VehicleSupplementDto vSuppDto = null;

            ArrayList vSuppList = new ArrayList();

            IDataReader vSuppReader = null;
            IDbConnection connection = null;
            IDbCommand selectCommand = null;


            Dictionary<String, Object> dataDictionary = new Dictionary<string, object>();
            dataDictionary.Add("accountNo",accountNo);
            dataDictionary.Add("fleetNo",fleetNo);
            dataDictionary.Add("fleetExpYear",fleetExpYear);
            dataDictionary.Add("fltExpMm",fltExpMm);
            dataDictionary.Add("suppNo",suppNo);
            dataDictionary.Add("vinId",vinId);
            dataDictionary.Add("plateNbr",plateNbr);
            dataDictionary.Add("unitNbr",unitNbr);
            dataDictionary.Add("titleNbr",titleNbr);

            try
            {


            // The base query joins the supplement rows (A) to the registration rows (B) on REG_ID,
            // and to the vehicle rows (C) on both VEH_ID and SEQ_NBR. It drops four listed
            // SRVC_TYPE_IND values. Only the schema name is spliced into the text; every
            // caller-supplied value is bound through a named parameter below.
            String selectSQL = $" SELECT A.* FROM {SCHEMA_TRANS}.MCS_IR_VEH_SUP A," +
            $"{SCHEMA_TRANS}.MCS_IR_REG B,{SCHEMA_TRANS}.MCS_IR_VEH C \r\n                                          WHERE A.REG_ID = B.REG_ID AND A.VEH_ID = C.VEH_ID AND A.SEQ_NBR = C.SEQ_NBR \r\n" +
            $"                                          AND A.SRVC_TYPE_IND NOT IN ('AFF','AXF','DEV', 'VCF') ";


				// j counts the appended conditions so the parameter array can be sized exactly.
				// The two if chains must test the same conditions in the same order, otherwise i
				// and j disagree. For example, accountNo 1234 with a vinId and everything else
				// unset appends two clauses, so j is 2 and ACCOUNT_NBR and VIN_ID fill slots 0 and
				// 1.
				int j = 0;
				if (accountNo != -1)
				{
					selectSQL += " AND A.ACCOUNT_NBR = @ACCOUNT_NBR";
					j++;
				}
				if (fleetNo != -1)
				{
					selectSQL += " AND A.FL_NBR = @FL_NBR";
					j++;
				}
				if (fleetExpYear != -1)
				{
					selectSQL += " AND A.FL_EXP_CCYY = @FL_EXP_CCYY";
					j++;
				}
				if (fltExpMm != -1)
				{
					selectSQL += " AND A.FL_EXP_MM = @FL_EXP_MM";
					j++;
				}
				if (suppNo != -1)
				{
					selectSQL += " AND A.SUP_NBR = @SUP_NBR";
					j++;
				}
				// VIN_ID is compared on the vehicle table C, while plate, unit and title numbers
				// below are compared on the registration table B.
				if (StringUtil.isNotEmpty(vinId))
				{
					selectSQL += " AND C.VIN_ID = @VIN_ID";
					j++;
				}
				if (StringUtil.isNotEmpty(plateNbr))
				{
					selectSQL += " AND B.PLATE_NBR = @PLATE_NBR";
					j++;
				}
				if (StringUtil.isNotEmpty(unitNbr))
				{
					selectSQL += " AND B.UNIT_NBR = @UNIT_NBR";
					j++;
				}
				if (StringUtil.isNotEmpty(titleNbr))
				{
					selectSQL += " AND B.TITLE_NBR = @TITLE_NBR";
					j++;
				}
				connection = _daoImpl.getDatabaseConnection();
				selectCommand = _daoImpl.CreateIDbCommand(connection, selectSQL);
				// When no filter is set, j is 0 and an empty parameter array is created and added,
				// so the unfiltered query runs with no parameters.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(selectCommand, j);
				int i = 0;
				// This chain repeats the tests of the one above, in the same order, so each value
				// lands in the slot its clause was counted for.
				if (accountNo != -1)
				{
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNo);
				}
				if (fleetNo != -1)
				{
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", fleetNo);
				}
				if (fleetExpYear != -1)
				{
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", fleetExpYear);
				}
				if (fltExpMm != -1)
				{
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", fltExpMm);
				}
				if (suppNo != -1)
				{
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", suppNo);
				}
				if (StringUtil.isNotEmpty(vinId))
				{
					// The bound value is trimmed and upper-cased with the current culture, so '
					// abc1 ' is sent as 'ABC1'. The column side of the comparison is left as
					// stored. The emptiness test runs on the untrimmed string.
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "VIN_ID", vinId.Trim().ToUpper());
				}
				if (StringUtil.isNotEmpty(plateNbr))
				{
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "PLATE_NBR", plateNbr.Trim().ToUpper());
				}
				if (StringUtil.isNotEmpty(unitNbr))
				{
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "UNIT_NBR", unitNbr.Trim().ToUpper());
				}
				if (StringUtil.isNotEmpty(titleNbr))
				{
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "TITLE_NBR", titleNbr.Trim().ToUpper());
				}
				_daoImpl.AddRange(selectCommand, parameters);
				vSuppReader = selectCommand.ExecuteReader();
				// Each matching row is mapped with rsToDto before the next Read, as in the other
				// list methods.
				while (vSuppReader.Read())
				{
					vSuppDto = rsToDto(vSuppReader);
					vSuppList.Add(vSuppDto);
				}
				}catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.searchVehicleSupp() -Data["+ SerializationUtil.GiveStringOfParas(dataDictionary)+ "] Exception @ " + e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.searchVehicleSupp() @ " + e.Message, e);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
                if (vSuppReader != null)
                {
                    vSuppReader.Close();
                }
                if (selectCommand != null)
                {
                    selectCommand.Dispose();
                }
            }
            vSuppList.TrimToSize();
            logger.debug("Exiting VehicleSupplementDaoSql.searchVehicleSupp()");
            // Returns a zero-length array rather than null when no row matches, so callers can
            // iterate the result without a null check.
            return (VehicleSupplementDto[])vSuppList.ToArray(typeof(VehicleSupplementDto));
        }
    }
}
