/*
 * Reads and writes inventory batch, vehicle and plate inventory rows through the shared `_daoImpl`
 * helper, logging progress through `logger`. Every method opens its own connection, builds a
 * command, and binds parameters into an array whose size must equal the number of values it fills.
 * Failures are logged as fatal and rethrown as a `DaoException` that wraps the cause. Connections
 * are always closed in `finally`. `allocateInventory` and the three report methods build SQL text
 * at run time: each optional filter adds one clause and one parameter slot, and a second pass
 * fills those slots under the same conditions and in the same order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenDataLayer.Standard.Dao.Sql
{
	public partial class McsInventoryDaoSql : BasicDao, McsInventoryDao
	{
		
		/// <summary>
		/// Inserts one batch row with 13 values from the DTO. Each name passed to
		/// `PopulateIDbDataParameter` binds to the placeholder of that name in
		/// `INSERT_INTO_MCS_INVETORY_BATCH`. Nothing is returned, and the affected row count from
		/// `ExecuteNonQuery` is discarded.
		/// </summary>
		public void insertMcsInventoryBatch(McsInventoryBatchDto mcsInventoryBatchDto)
		{
			logger.debug("entering OnlineBatchProcessDaoSql.insertMcsInventoryBatch()");
			 IDbConnection con = null;
			 IDbCommand updCmd = null;
			
			try {
			con = _daoImpl.getDatabaseConnection();
			updCmd = _daoImpl.CreateIDbCommand(con, INSERT_INTO_MCS_INVETORY_BATCH);
				// The size 13 must equal the number of `PopulateIDbDataParameter` calls below. If
				// a column is added without raising it, `paras[i++]` runs past the array and the
				// insert fails with a `DaoException`.
				IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(updCmd, 13);
				int i = 0;
				
				_daoImpl.PopulateIDbDataParameter(paras[i++], "INV_UID", mcsInventoryBatchDto.UID);
				_daoImpl.PopulateIDbDataParameter(paras[i++], "ORDER_DATE", mcsInventoryBatchDto.OrderDate);
				_daoImpl.PopulateIDbDataParameter(paras[i++], "ORDER_NUMBER", mcsInventoryBatchDto.OrderNbr);
				_daoImpl.PopulateIDbDataParameter(paras[i++], "INV_BEGIN", mcsInventoryBatchDto.Begin);
				_daoImpl.PopulateIDbDataParameter(paras[i++], "INV_END", mcsInventoryBatchDto.End);
				_daoImpl.PopulateIDbDataParameter(paras[i++], "INVENTORY_TYPE", mcsInventoryBatchDto.InventoryType);
				_daoImpl.PopulateIDbDataParameter(paras[i++], "LOGO", mcsInventoryBatchDto.Logo);
				_daoImpl.PopulateIDbDataParameter(paras[i++], "LEGENDS", mcsInventoryBatchDto.Legends);
				_daoImpl.PopulateIDbDataParameter(paras[i++], "FORMAT", mcsInventoryBatchDto.Configuration);
				_daoImpl.PopulateIDbDataParameter(paras[i++], "INV_STATUS", mcsInventoryBatchDto.Status);
				_daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_TS", mcsInventoryBatchDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_USERID", mcsInventoryBatchDto.LstUpdUserId);
				_daoImpl.PopulateIDbDataParameter(paras[i++], "WORKSTATION_ID", mcsInventoryBatchDto.WorkStationId);
				// The parameters are attached only after all of them are filled, so the command
				// never runs with a partial set.
				_daoImpl.AddRange(updCmd, paras);
				updCmd.ExecuteNonQuery();
				
				
			}
			catch (Exception exp)
			{
				// The full exception is logged, then rethrown as a `DaoException` that keeps the
				// original as its inner exception. `finally` still runs, so the connection is
				// closed on this path too.
				logger.fatal("Excepton OnlineBatchProcessDaoSql.insertMcsInventoryBatch() - Exception @ " + exp);
				throw new DaoException("Exception @ OnlineBatchProcessDaoSql.insertMcsInventoryBatch() @ " + exp.Message, exp);
			}
			finally
			{
				// `con` stays null if `getDatabaseConnection` itself threw, so the null check
				// keeps `finally` from raising a second exception that would hide the first.
				if (con != null)
					con.Close();
			}
			logger.debug("Ending in OnlineBatchProcessDaoSql.insertMcsInventoryBatch()");
		}

		/// <summary>
		/// Writes a new status, timestamp and user for the batch identified by the DTO's UID. It
		/// binds 4 named values into `SQL_UPDATE_MCS_INVENTORY_BATCH` and runs it as a non-query.
		/// </summary>
		public void updateStatusOfMcsInventoryBatch(McsInventoryBatchDto mcsInventoryBatchDto)
		{
			logger.debug("entering OnlineBatchProcessDaoSql.updateStatusOfMcsInventoryBatch()");
			
			 IDbConnection con = null;
			 IDbCommand updCmd = null;
			IDbDataParameter[] paras = null;
			
			try {
			
				con = _daoImpl.getDatabaseConnection();
				updCmd = _daoImpl.CreateIDbCommand(con, SQL_UPDATE_MCS_INVENTORY_BATCH);
				// The size 4 must match the four `PopulateIDbDataParameter` calls that follow.
				// Adding a bound column means raising this count as well.
				paras = _daoImpl.CreateIDbDataParameter(updCmd, 4);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(paras[i++], "INV_UID", mcsInventoryBatchDto.UID);
				_daoImpl.PopulateIDbDataParameter(paras[i++], "INV_STATUS", mcsInventoryBatchDto.Status);
				_daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_TS", mcsInventoryBatchDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(paras[i++], "LAST_UPD_USERID", mcsInventoryBatchDto.LstUpdUserId);

				_daoImpl.AddRange(updCmd, paras);
				updCmd.ExecuteNonQuery();
				
				
			}
		
			catch (Exception exp)
			{
				logger.fatal("Excepton OnlineBatchProcessDaoSql.updateStatusOfMcsInventoryBatch() - Exception @ " + exp);
				throw new DaoException("Exception @ OnlineBatchProcessDaoSql.updateStatusOfMcsInventoryBatch() @ " + exp.Message, exp);
			}
			finally
			{
				if (con != null)
					con.Close();
			}
			logger.debug("Ending in OnlineBatchProcessDaoSql.updateStatusOfMcsInventoryBatch()");
		}
		
		/// <summary>
		/// Looks up a vehicle by VIN and returns its details as an array. The array holds one
		/// element when a row matches and is empty when none does. Columns are read through the
		/// `_daoImpl` getters for their types and copied onto a new DTO, partly by setters and
		/// partly by properties.
		/// </summary>
		public Utility.Standard.Dto.IRP.VehicleDto [] fetchVehicleDetailsArray(String vinId)
		{
			logger.debug("Entering VehicleDaoSql.fetchVehicleDetailsArray()");
			 IDbConnection con = null;
			 IDbCommand cmd = null;
			 IDataReader rs = null;
			
			// An untyped `ArrayList` gathers the results, and the return statement converts it
			// into a typed `VehicleDto` array.
			ArrayList vehicleDtoArr = new ArrayList();
			Dictionary<string, object> debugData = new Dictionary<string, object>();
			
			StringBuilder sQry = new StringBuilder();
			// `debugData` exists only so that the VIN can be written into the fatal log message if
			// the query fails.
			debugData.Add("vin", vinId);
			
			try {
			
				 
				con = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(con, SQL_VEHICLE_DETAIL);
				
				
				IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 1);
				_daoImpl.PopulateIDbDataParameter(paras[0], "VIN_ID", vinId);
				// Adding the parameters one at a time has the same effect as the `AddRange` call
				// used in the other methods.
				for (int i = 0; i < paras.Length; i++)
				{
					cmd.Parameters.Add(paras[i]);
				}
				
				
				rs= cmd.ExecuteReader();
				
				// This is `if`, not `while`, so only the first row returned is mapped and the
				// array never has more than one element. If the query returns several rows for a
				// VIN, the rest are ignored.
				if (rs.Read())
				{
					Utility.Standard.Dto.IRP.VehicleDto vehicleDto = null;
					vehicleDto = new Utility.Standard.Dto.IRP.VehicleDto();
					int vehId = _daoImpl.getIntValue(rs, "VEH_ID");
					String vin = _daoImpl.getStringValue(rs, "VIN_ID");
					String modelCcYy = _daoImpl.getStringValue(rs, "MODEL_CCYY");
					short axles = _daoImpl.getShortValue(rs, "AXLES");
					short combinedAxles = _daoImpl.getShortValue(rs, "COMBINED_AXLES");
					short seats = _daoImpl.getShortValue(rs, "SEATS");
					int unladenWgt = _daoImpl.getIntValue(rs, "UNLADEN_WGT");
					String color = _daoImpl.getStringValue(rs, "COLOR");
					String modelMakeInd = _daoImpl.getStringValue(rs, "MODEL_MAKE_IND");
					String fuelTypeInd = _daoImpl.getStringValue(rs, "FUEL_TYPE_IND");
					String bodyStyleInd = _daoImpl.getStringValue(rs, "BODY_STYLE_IND");
					DateTime vehicleSrvcTs = _daoImpl.getDateTimeValue(rs, "VEH_SRVC_TS");
					DateTime lastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
					String lastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
					int seqNo = _daoImpl.getIntValue(rs, "SEQ_NBR");
					
					vehicleDto.setVehId(vehId);
					// Only the VIN is trimmed, removing surrounding whitespace before it is
					// stored. The other string columns are stored exactly as read.
					vehicleDto.setVin(vin.Trim());
					vehicleDto.setModelCcYy(modelCcYy);
					vehicleDto.setAxles(axles);
					vehicleDto.setCombinedAxles(combinedAxles);
					vehicleDto.setSeats(seats);
					vehicleDto.setUnladenWgt(unladenWgt);
					vehicleDto.setColor(color);
					vehicleDto.setModelMakeInd(modelMakeInd);
					vehicleDto.setFuelTypeInd(fuelTypeInd);
					vehicleDto.setBodyStyleInd(bodyStyleInd);
					vehicleDto.setVehicleSrvcTs(vehicleSrvcTs);
					vehicleDto.setLastUpdTs(lastUpdTs);
					vehicleDto.setLastUpdUserId(lastUpdUserId);
					vehicleDto.setSeqNo(seqNo);
					
					// These remaining columns are read straight into setters or properties without
					// local variables. The effect is the same as the block above.
					String sharedF = _daoImpl.getStringValue(rs, "SHARED_F");
					vehicleDto.setSharedF(sharedF);
					vehicleDto.setPhoenixVehId(_daoImpl.getIntValue(rs, "PHX_VEH_ID"));
					vehicleDto.CylindersN = _daoImpl.getShortValue(rs, "CYLINDERS_N");
					vehicleDto.ModelMakeOtherDesc = _daoImpl.getStringValue(rs, "MODEL_MAKE_OTHER_DESC");
					vehicleDto.LcsVehicleStatus = _daoImpl.getStringValue(rs, "LCS_VEHICLE_STATUS");
					vehicleDto.ModelModelInd = _daoImpl.getStringValue(rs, "MODEL_MODEL_IND");
					vehicleDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
					vehicleDto.LcsBodyType = _daoImpl.getStringValue(rs, "LCS_BODY_TYPE");
					vehicleDto.NADAInd = _daoImpl.getStringValue(rs, "NADA_IND");
					vehicleDto.WheelBase = _daoImpl.getShortValue(rs, "WHEELBASE");
					vehicleDtoArr.Add(vehicleDto);
				}
				// The reader and command are released here on success. `finally` repeats these
				// calls so they are also released when an exception skips this point.
				rs.Close();
				cmd.Dispose();
				
			}
			catch (Exception exp)
			{
				// The log message includes the serialized `debugData`, so the failing VIN appears
				// in the fatal entry.
				logger.fatal("Exception occured in VehicleDaoSql.fetchVehicleDetailsArray()-Data["
				             + SerializationUtil.GiveStringOfParas(debugData) + "]" + exp
				            );
				throw new DaoException("Exception @ VehicleDaoSql.fetchVehicleDetailsArray() @ " + exp.Message, exp);
			}
			finally
			{
				if (rs != null)
					rs.Close();
				if (cmd != null)
					cmd.Dispose();
				if (con != null)
					con.Close();
			}
			logger.debug("Exiting VehicleDaoSql.fetchVehicleDetailsArray()");
			// `ArrayList.ToArray(Type)` returns a plain `Array`, so the cast is needed to get a
			// `VehicleDto[]`. It produces an empty array when no row was read.
			return(Utility.Standard.Dto.IRP.VehicleDto[])vehicleDtoArr.ToArray(typeof(Utility.Standard.Dto.IRP.VehicleDto));
		}



        /// <summary>
        /// Finds one available inventory item that matches the given type, office and user, plus
        /// any optional year, application type, sub-type and group. Returns the first row in
        /// control-number order mapped by `rsToDto`, or null when nothing matches.
        /// </summary>
        public McsInventoryDto allocateInventory(string plateType, string plateClass, string userId, string officeId, short year,string applicationType,int groupId, string plateSubType)
        {
            logger.debug("Entering in InventryDaoSql.allocateInventory()");
           
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;


            McsInventoryDto inventryMain = null;
            try
            {

                // The base query is expected to use `@PROD_TYPE`, `@OFFICE_ID` and `@USER_ID_INV`.
                // Those three values are always bound, so `j` starts at 3.
                string sqlString = GET_ALLOCATE_INVENTRY_PLATE;  
                con = _daoImpl.getDatabaseConnection();
                // `j` counts one extra slot for each optional clause appended below. For example,
                // with a positive year, a blank application type, a sub-type given and `groupId`
                // 0, `j` becomes 3+1+1+1 = 6.
                int j = 3;
                   
                if (year > 0 )
                {
                    sqlString += " AND PROD_EXP_CCYY=@PROD_EXP_CCYY ";
                    j++;
                }

                if (StringUtil.isNotBlank(applicationType))
                {
                    sqlString += " AND APP_TYPE=@APP_TYPE ";
                    j++;
                }

                if (StringUtil.isNotBlank(plateSubType))
                {
                    sqlString += " AND PROD_SUB_TYPE=@PROD_SUB_TYPE ";
                    j++;
                }
                // `j` grows in both branches because `GROUP_ID` is always bound further down. When
                // `groupId` is 0 or negative, the SQL tests for group 0 directly rather than
                // through the parameter.
                if (groupId > 0)
                {
                    sqlString += " AND GROUP_ID=@GROUP_ID ";
                    j++;
                }
                else 
                {
                    sqlString += " AND GROUP_ID=0 ";
                    j++;
                }

                // The control number is prefixed with twelve zeros and its rightmost 10 characters
                // are kept, so text order matches numeric order. For example, 9 becomes 0000000009
                // and sorts before 0000000010. Values longer than 10 characters are ordered by
                // their last 10 only.
                sqlString += " ORDER BY RIGHT('000000000000'+ CONVERT(VARCHAR(50), PROD_CNTL_NBR),10)";

                int i = 0;
                cmd = _daoImpl.CreateIDbCommand(con, sqlString);
                
                // The array size must equal the number of `PopulateIDbDataParameter` calls below.
                // Each conditional fill repeats the test that added its clause, so both passes
                // must keep identical conditions.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, j);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_TYPE", plateType);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "OFFICE_ID", officeId);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "USER_ID_INV", userId);
                
                if (year > 0 )
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_EXP_CCYY", year);
                }
                if (StringUtil.isNotBlank(applicationType))
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "APP_TYPE", applicationType);
                }

                if (StringUtil.isNotBlank(plateSubType))
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_SUB_TYPE", plateSubType);
                }
                // Bound unconditionally, which matches the slot counted in both branches of the
                // group test above.
                _daoImpl.PopulateIDbDataParameter(paras[i++], "GROUP_ID", groupId);
                _daoImpl.AddRange(cmd, paras);

                rs = cmd.ExecuteReader();

                // Only the first row is read, which is the one with the lowest padded control
                // number. `inventryMain` stays null when the reader is empty, and callers receive
                // null.
                if (rs.Read())
                {
                    inventryMain = this.rsToDto(rs);
                }

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in InventryDaoSql.allocateInventory() - Exception @ " + exp);
                throw new DaoException("Exception @  InventryDaoSql.allocateInventory() @ " + exp.Message, exp);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("Ending of InventryDaoSql.allocateInventory()");

            return inventryMain;

        }



        /// <summary>
        /// Builds a grouped report of rows whose status is `'ALO'`, with optional filters on issue
        /// date range, application type and user. It returns the filled `DataSet`. On failure it
        /// throws rather than returning a partial set.
        /// </summary>
        public System.Data.DataSet getAloPlateforRemainingInventoryReport(string appType, DateTime startDate, DateTime endDate, string user)
        {
            logger.debug("Entering McsInventoryDaoSql.getAloPlateforRemainingInventoryReport()");

            List<McsInventoryDto> commonList = new List<McsInventoryDto>();

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            IDbDataAdapter objDataAdapter = null;
            DataSet ds = new DataSet();

            DataSet dsTemp = new DataSet();
            DataSet queryresultset = new DataSet();

            try
            {
                // `concateSqlQuery` adds each condition to this accumulated filter text.
                // `paramCount` counts only the conditions that use a placeholder.
                string sqlWherString = "";
                int paramCount = 0;
                // `DateTime.MinValue` stands for "no start date", so the lower bound is then left
                // out entirely.
                if (startDate != DateTime.MinValue)
                {
                    sqlWherString = ConcateSqlQueryUtil.concateSqlQuery(sqlWherString, " PROD_ISSUE_DT >=@PROD_ISSUE_DT_START ");
                    paramCount++;
                }
                if (endDate != DateTime.MinValue)
                {
                    sqlWherString = ConcateSqlQueryUtil.concateSqlQuery(sqlWherString, " PROD_ISSUE_DT < @PROD_ISSUE_DT_END ");
                    paramCount++;
                }
                // A blank `appType`, or `"ALL"` in any letter case, adds no application-type
                // condition and so reports every type.
                if (StringUtil.isNotBlank(appType))
                {
                    if (!StringUtil.equalsIgnoreCase(appType, "ALL"))
                    {
                        sqlWherString = ConcateSqlQueryUtil.concateSqlQuery(sqlWherString, "APP_TYPE =@APP_TYPE");
                        paramCount++;
                    }
                    
                }

                // A blank user, or one equal to `UserId.ALL` ignoring case, adds no user
                // condition.
                if (StringUtil.isNotBlank(user))
                {
                    if (!StringUtil.equalsIgnoreCase(user, UserId.ALL))
                    {
                        sqlWherString = ConcateSqlQueryUtil.concateSqlQuery(sqlWherString, "USER_ID_INV =@USER_ID_INV");
                        paramCount++;
                    }
                }

                // The status condition is appended last and always, so the filter text is never
                // empty even when no optional filter applies. It carries no placeholder, so
                // `paramCount` is not raised.
                sqlWherString = ConcateSqlQueryUtil.concateSqlQuery(sqlWherString, "PROD_STATUS_IND= 'ALO' ");
                objDataAdapter = _daoImpl.CreateIDbDataAdapter();


                // The base select is followed by the filter text, the `'ICP'` exclusion and a
                // `GROUP BY` over five columns. The `AND` relies on the filter text ending in the
                // status condition.
                String sql = GET_ALLOCATED_PLATE_REPORT_TOTAL_DATA + sqlWherString + " AND PROD_TYPE NOT IN ('ICP')GROUP BY PROD_TYPE ,PLATE_ISSUE_LOC_IND ,APP_TYPE,USER_ID_INV,PROD_EXP_CCYY";
                
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, sql);
                // `paramCount` can be 0 when every filter is omitted. The array is then empty and
                // the command runs with no parameters.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, paramCount);
                int i = 0;

                if (startDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_ISSUE_DT_START", startDate);
                }
                if (endDate != DateTime.MinValue)
                {
                    // One day is added and compared with strict less-than, which makes the end
                    // date inclusive. An end date of day D at midnight gives a bound of D+1 at
                    // midnight, so every issue during day D is counted.
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_ISSUE_DT_END", endDate.AddDays(1));
                }
                if (StringUtil.isNotBlank(appType))
                {
                    if (!StringUtil.equalsIgnoreCase(appType, "ALL"))
                    {
                        _daoImpl.PopulateIDbDataParameter(paras[i++], "APP_TYPE", appType);
                    }
                    
                }
                if (StringUtil.isNotBlank(user))
                {
                    if (!StringUtil.equalsIgnoreCase(user, UserId.ALL))
                    {
                        _daoImpl.PopulateIDbDataParameter(paras[i++], "USER_ID_INV", user);
                    }
                }

                _daoImpl.AddRange(cmd, paras);

                objDataAdapter.SelectCommand = cmd;
                // The adapter runs the select through `cmd` and loads the grouped rows into `ds`.
                objDataAdapter.Fill(ds);

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in McsInventoryDaoSql.getAloPlateforRemainingInventoryReport():" + exp);
                throw new DaoException("Exception in McsInventoryDaoSql.getAloPlateforRemainingInventoryReport():" + exp.Message, exp);
            }
            finally
            {
                // `rs` is never assigned in this method, so only the command and connection are
                // released in practice.
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting McsInventoryDaoSql.getAloPlateforRemainingInventoryReport()");
            return ds;
        }



        /// <summary>
        /// Same query shape, filters and parameter handling as the `'ALO'` report above. The only
        /// differences are the status condition `'RDY'` and the spacing before the trailing `AND`.
        /// </summary>
        public System.Data.DataSet getUnassignedPlateforRemainingInventoryReport(string appType, DateTime startDate, DateTime endDate, string user)
        {
            logger.debug("Entering McsInventoryDaoSql.getUnassignedPlateforRemainingInventoryReport()");

            List<McsInventoryDto> commonList = new List<McsInventoryDto>();

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            IDbDataAdapter objDataAdapter = null;
            DataSet ds = new DataSet();

            DataSet dsTemp = new DataSet();
            DataSet queryresultset = new DataSet();

            try
            {
                string sqlWherString = "";
                int paramCount = 0;
                if (startDate != DateTime.MinValue)
                {
                    sqlWherString = ConcateSqlQueryUtil.concateSqlQuery(sqlWherString, " PROD_ISSUE_DT >=@PROD_ISSUE_DT_START ");
                    paramCount++;
                }
                if (endDate != DateTime.MinValue)
                {
                    sqlWherString = ConcateSqlQueryUtil.concateSqlQuery(sqlWherString, " PROD_ISSUE_DT < @PROD_ISSUE_DT_END ");
                    paramCount++;
                }
                if (StringUtil.isNotBlank(appType))
                {
                    if (!StringUtil.equalsIgnoreCase(appType, "ALL"))
                    {
                        sqlWherString = ConcateSqlQueryUtil.concateSqlQuery(sqlWherString, "APP_TYPE =@APP_TYPE");
                        paramCount++;
                    }
                    
                }

                if (StringUtil.isNotBlank(user))
                {
                    if (!StringUtil.equalsIgnoreCase(user, UserId.ALL))
                    {
                        sqlWherString = ConcateSqlQueryUtil.concateSqlQuery(sqlWherString, "USER_ID_INV =@USER_ID_INV");
                        paramCount++;
                    }
                }

                // Together with the status literal, the trailing space here separates this
                // condition from the `AND PROD_TYPE` text appended below, which has no leading
                // space.
                sqlWherString = ConcateSqlQueryUtil.concateSqlQuery(sqlWherString, "PROD_STATUS_IND= 'RDY' ");
                objDataAdapter = _daoImpl.CreateIDbDataAdapter();


                // `AND` has no leading space here, so it depends on the status fragment above
                // ending in a space. Changing that fragment without adding a space would join the
                // words and break the SQL.
                String sql = GET_ALLOCATED_PLATE_REPORT_TOTAL_DATA + sqlWherString+ "AND PROD_TYPE NOT IN ('ICP') GROUP BY PROD_TYPE ,PLATE_ISSUE_LOC_IND ,APP_TYPE,USER_ID_INV,PROD_EXP_CCYY ";
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, sql);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, paramCount);
                int i = 0;

                if (startDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_ISSUE_DT_START", startDate);
                }
                if (endDate != DateTime.MinValue)
                {
                    // Same inclusive end-of-day bound as in the other reports: `endDate` plus one
                    // day, compared with strict less-than.
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_ISSUE_DT_END", endDate.AddDays(1));
                }
                if (StringUtil.isNotBlank(appType))
                {
                    if (!StringUtil.equalsIgnoreCase(appType, "ALL"))
                    {
                        _daoImpl.PopulateIDbDataParameter(paras[i++], "APP_TYPE", appType);
                    }
                    
                }
                if (StringUtil.isNotBlank(user))
                {
                    if (!StringUtil.equalsIgnoreCase(user, UserId.ALL))
                    {
                        _daoImpl.PopulateIDbDataParameter(paras[i++], "USER_ID_INV", user);
                    }
                }

                _daoImpl.AddRange(cmd, paras);

                objDataAdapter.SelectCommand = cmd;
                objDataAdapter.Fill(ds);

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in McsInventoryDaoSql.getUnassignedPlateforRemainingInventoryReport():" + exp);
                throw new DaoException("Exception in McsInventoryDaoSql.getUnassignedPlateforRemainingInventoryReport():" + exp.Message, exp);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting McsInventoryDaoSql.getUnassignedPlateforRemainingInventoryReport()");
            return ds;
        }
                

        /// <summary>
        /// Same report as the two above, but filtered on the status value held by
        /// `InventoryStatus.INSTOCK` rather than a literal. It takes the same optional filters and
        /// returns the grouped `DataSet`.
        /// </summary>
        public System.Data.DataSet getNewPlateforRemainingInventoryReport(string appType, DateTime startDate, DateTime endDate, string user)
        {
            logger.debug("Entering McsInventoryDaoSql.getNewPlateforRemainingInventoryReport()");

            List<McsInventoryDto> commonList = new List<McsInventoryDto>();

            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            IDbDataAdapter objDataAdapter = null;
            DataSet ds = new DataSet();

            DataSet dsTemp = new DataSet();
            DataSet queryresultset = new DataSet();

            try
            {
                string sqlWherString = "";
                int paramCount = 0;
                if (startDate != DateTime.MinValue)
                {
                    sqlWherString = ConcateSqlQueryUtil.concateSqlQuery(sqlWherString, " PROD_ISSUE_DT >=@PROD_ISSUE_DT_START ");
                    paramCount++;
                }
                if (endDate != DateTime.MinValue)
                {
                    sqlWherString = ConcateSqlQueryUtil.concateSqlQuery(sqlWherString, " PROD_ISSUE_DT < @PROD_ISSUE_DT_END ");
                    paramCount++;
                }
                if (StringUtil.isNotBlank(appType))
                {
                    if (!StringUtil.equalsIgnoreCase(appType, "ALL"))
                    {
                        sqlWherString = ConcateSqlQueryUtil.concateSqlQuery(sqlWherString, "APP_TYPE =@APP_TYPE");
                        paramCount++;
                    }

                }

                if (StringUtil.isNotBlank(user))
                {
                    if (!StringUtil.equalsIgnoreCase(user, UserId.ALL))
                    {
                        sqlWherString = ConcateSqlQueryUtil.concateSqlQuery(sqlWherString, "USER_ID_INV =@USER_ID_INV");
                        paramCount++;
                    }
                }
                // The constant is concatenated into the SQL text inside quotes rather than bound
                // as a parameter. The space after the closing quote keeps it apart from the `AND`
                // appended below.
                sqlWherString = ConcateSqlQueryUtil.concateSqlQuery(sqlWherString, "PROD_STATUS_IND= '"+InventoryStatus.INSTOCK+"' ");
                objDataAdapter = _daoImpl.CreateIDbDataAdapter();


                // As in the `'RDY'` report, this relies on the trailing space of the status
                // fragment before `AND`.
                String sql = GET_ALLOCATED_PLATE_REPORT_TOTAL_DATA + sqlWherString + "AND PROD_TYPE NOT IN ('ICP')GROUP BY PROD_TYPE ,PLATE_ISSUE_LOC_IND ,APP_TYPE,USER_ID_INV,PROD_EXP_CCYY ";
                
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, sql);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, paramCount);
                int i = 0;

                if (startDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_ISSUE_DT_START", startDate);
                }
                if (endDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "PROD_ISSUE_DT_END", endDate.AddDays(1));
                }
                if (StringUtil.isNotBlank(appType))
                {
                    if (!StringUtil.equalsIgnoreCase(appType, "ALL"))
                    {
                        _daoImpl.PopulateIDbDataParameter(paras[i++], "APP_TYPE", appType);
                    }
                    
                }
                if (StringUtil.isNotBlank(user))
                {
                    if (!StringUtil.equalsIgnoreCase(user, UserId.ALL))
                    {
                        _daoImpl.PopulateIDbDataParameter(paras[i++], "USER_ID_INV", user);
                    }
                }

                _daoImpl.AddRange(cmd, paras);

                objDataAdapter.SelectCommand = cmd;
                // `ds` is filled only when every step above succeeds. Any failure goes to the
                // `catch` and becomes a `DaoException`.
                objDataAdapter.Fill(ds);

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in McsInventoryDaoSql.getNewPlateforRemainingInventoryReport():" + exp);
                throw new DaoException("Exception in McsInventoryDaoSql.getNewPlateforRemainingInventoryReport():" + exp.Message, exp);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting McsInventoryDaoSql.getNewPlateforRemainingInventoryReport()");
            return ds;
        }
	}
}
