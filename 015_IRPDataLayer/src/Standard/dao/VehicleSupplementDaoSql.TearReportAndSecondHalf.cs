/*
 * Reads vehicle supplement rows, body-style counts and report data from the transaction schema.
 * Each public method runs exactly one query. Each method opens a connection from _daoImpl, builds
 * a command from a SQL constant or from text it assembles itself, binds named parameters and maps
 * result rows through rsToDto or rsToTearReportDto. On failure every method logs at fatal level
 * and throws a new Exception that wraps the original. Where a paras dictionary is kept, the log
 * also carries the serialized inputs. A finally block releases the reader, command and connection
 * whether or not the query succeeded, so nothing stays open between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Utility.Standard.DataLayer;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {
        /// <summary>
        /// Returns one TearReportDto per row of GET_DATA_FOR_TEAR_REPORT, bounded by the two dates.
        /// Rows come back in the order the query yields them, and an empty result gives an empty
        /// array rather than null.
        /// </summary>
        public TearReportDto[] getDataForTearReport(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering VehicleSupplementDaoSql.getDataForTearReport()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            ArrayList tearList = new ArrayList();

            TearReportDto tearDto = new TearReportDto();

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(conn, GET_DATA_FOR_TEAR_REPORT);

                // Two slots for the two date bounds, bound by name to FROM_DT and TO_DT, which
                // must match the placeholders in GET_DATA_FOR_TEAR_REPORT.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 2);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "FROM_DT", fromDate); // FROM_DT
                _daoImpl.PopulateIDbDataParameter(parameters[1], "TO_DT", toDate); // TO_DT
                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    // Each row gets a fresh DTO from rsToTearReportDto, so the list never holds
                    // the same instance twice.
                    tearDto = rsToTearReportDto(rs);
                    tearList.Add(tearDto);
                }
            }
            catch (Exception ex)
            {
                // No paras dictionary is kept here, so the fatal log carries only the exception
                // message and not the two dates.
                logger.fatal("Exception in VehicleSupplementDaoSql.getDataForTearReport()" + ex.Message, ex);
                // Callers receive a plain Exception whose InnerException is the original provider
                // error; the finally block still runs after this throw.
                throw new Exception("Exception in VehicleSupplementDaoSql.getDataForTearReport()" + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting from VehicleSupplementDaoSql.getDataForTearReport()");

            // The ArrayList is untyped, so ToArray with typeof(TearReportDto) builds the strongly
            // typed array.
            return (TearReportDto[])tearList.ToArray(typeof(TearReportDto));
        }

        /**
		 * fetchVehicleSuppDetailsOfNonDeletedVehicles
		 * @param accountNbr
		 * @param fleetNumber
		 * @param fleetExpYear
		 * @param fleetExpMonth
		 * @param suppNo
		 * @return
		 * @throws Exception
		 */
        public VehicleSupplementDto[] fetchVehicleSuppDetailsOfNonDeletedVehicles(int accountNbr, short fleetNumber, short fleetExpYear,
			short fleetExpMonth,short suppNo)
		{
			// Maps every row of SQL_FETCH_SUPPLEMENT_DETAILS_WITHOUT_DEV for one account, fleet,
			// expiry year and month, and supplement number into VehicleSupplementDto objects.
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDetailsOfNonDeletedVehicles()");
			
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;

            ArrayList tempSupplementArrList = new ArrayList();

            // The dictionary is never sent to the database; it exists only so the catch block can
            // log the inputs through SerializationUtil.
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("fleetNumber", fleetNumber);
            paras.Add("fleetExpYear", fleetExpYear);
            paras.Add("fleetExpMonth", fleetExpMonth);
            paras.Add("suppNo", suppNo);
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SUPPLEMENT_DETAILS_WITHOUT_DEV);

                // Five slots, one per method argument, filled in order through the
                // post-incremented index; the count must stay equal to the number of Populate
                // calls below.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);

                int parameterIndex = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ACCOUNT_NBR_IN", accountNbr);//ACCOUNT_NBR_IN
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_NBR_IN", fleetNumber);//fleetNumber
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_CCYY_IN", fleetExpYear);//fleetExpYear
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_MM_IN", fleetExpMonth);//fleetExpMonth
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "SUP_NBR_IN", suppNo);//suppNo
                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();

                while (rs.Read())
				{
					// create new dto
					VehicleSupplementDto vehSupplementDto = rsToDto(rs);

					tempSupplementArrList.Add(vehSupplementDto);
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleSuppDetailsOfNonDeletedVehicles() -Data["+SerializationUtil.GiveStringOfParas(paras)+"] Exception @ "+ex);
				throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppDetailsOfNonDeletedVehicles() @ " + ex.Message, ex);
			}
			finally
			{
				if (conn != null)
				{
					conn.Close();
				}
				if (rs != null)
				{
					rs.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}

            // Shrinks the list's capacity to its count before the copy; an empty list still yields
            // an empty typed array.
            tempSupplementArrList.TrimToSize();

            logger.debug("Exiting VehicleSupplementDao.fetchVehicleSuppDetailsOfNonDeletedVehicles()");
			return (VehicleSupplementDto[])(tempSupplementArrList.ToArray(typeof(VehicleSupplementDto)));
		}
		
		 #region getCountOnBodyStyle

        /**		 
		 * getCountOnBodyStyle
		 * @param accountNbr
		 * @param fleetNumber
		 * @param fleetExpYear
		 * @param fleetExpMonth
		 * @param suppNbr
		 * @param bodyStyle
		 * @return
		 * @throws Exception
		 */
        public int getCountOnBodyStyle(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth,short suppNbr, string bodyStyle)
		{
			
			// Counts vehicles of one body style on a fleet. A supplement number of 0 counts
			// supplement rows that are not of service type DEV for supplement 0; any other number
			// counts fleet vehicle rows with status A, whatever that number is.
			logger.debug("Entering VehicleSupplementDaoSql.getCountOnBodyStyle()");
			
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			
			// Stays 0 when the reader returns no row or a NULL count, so the method never reports
			// a negative value.
			int vehCount = 0;
			// Base count of bound parameters: account, fleet, year, month and body style; the
			// zero-supplement branch below adds one.
			int parasSize = 5;
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("fleetNumber", fleetNumber);
            paras.Add("fleetExpYear", fleetExpYear);
            paras.Add("fleetExpMonth", fleetExpMonth);
            paras.Add("suppNbr", suppNbr);
            paras.Add("bodyStyle", bodyStyle);
			try
			{
				String stmt = "";
				// Worked case: suppNbr 0 selects the MCS_IR_VEH_SUP join, suppNbr 3 selects the
				// MCS_IR_FL_VEH join; both join MCS_IR_VEH on vehicle id and sequence number to
				// reach BODY_STYLE_IND.
				if(suppNbr == 0)
				{
					stmt = "SELECT COUNT(*) CNT FROM "+SCHEMA_TRANS+".MCS_IR_VEH_SUP VS, "+SCHEMA_TRANS+".MCS_IR_VEH V\r\n"+
								"WHERE VS.VEH_ID = V.VEH_ID\r\n"+
								"AND VS.SEQ_NBR = V.SEQ_NBR\r\n"+
								"AND V.BODY_STYLE_IND = @BODY_STYLE_IND_IN\r\n"+
								"AND VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n"+
								"AND VS.FL_NBR = @FL_NBR_IN\r\n"+
								"AND VS.FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n"+
								"AND VS.FL_EXP_MM = @FL_EXP_MM_IN\r\n"+
								"AND VS.SRVC_TYPE_IND != 'DEV'";
				}
				else
				{
					stmt ="SELECT COUNT(*) CNT FROM "+SCHEMA_TRANS+".MCS_IR_FL_VEH FV, "+SCHEMA_TRANS+".MCS_IR_VEH V\r\n"+
						"WHERE FV.VEH_ID = V.VEH_ID\r\n"+
						"AND FV.SEQ_NBR = V.SEQ_NBR\r\n"+
						"AND V.BODY_STYLE_IND = @BODY_STYLE_IND_IN\r\n"+
						"AND FV.ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n"+
						"AND FV.FL_NBR = @FL_NBR_IN\r\n"+
						"AND FV.FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n"+
						"AND FV.FL_EXP_MM = @FL_EXP_MM_IN\r\n"+
						"AND FV.VEH_STATUS_IND = 'A'";
				}

				// Only the zero-supplement query appends a SUP_NBR condition and one more
				// parameter, so the array grows from 5 slots to 6. MCS_IR_FL_VEH, which the other
				// query reads, has no supplement number.
				if(suppNbr == 0)
				{
					stmt += " AND VS.SUP_NBR = @SUP_NBR_IN ";
					parasSize += 1;
				}

				conn = _daoImpl.getDatabaseConnection();

				cmd = _daoImpl.CreateIDbCommand(conn, stmt);

				// The array size has to match the number of Populate calls below. With a
				// supplement number of 0, 5 + 1 = 6 slots are filled. Otherwise only 5 are
				// filled.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, parasSize);
				int parameterIndex = 0;
				// The bind order here differs from the order the placeholders appear in the SQL
				// text, with body style first there and fifth here, so binding depends on the
				// names matching the @ placeholders.
				_daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ACCOUNT_NBR_IN", accountNbr);//ACCOUNT_NBR_IN
				_daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_NBR_IN", fleetNumber);//fleetNumber
				_daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_CCYY_IN", fleetExpYear);//fleetExpYear
				_daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_MM_IN", fleetExpMonth);//fleetExpMonth
				_daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "BODY_STYLE_IND_IN", bodyStyle);//bodyStyle
				if(suppNbr == 0)
				{
					// In this branch suppNbr is always 0, so the added condition restricts the
					// count to supplement 0.
					_daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "SUP_NBR_IN", suppNbr);//suppNbr
				}
				_daoImpl.AddRange(cmd, parameters);

				rs = cmd.ExecuteReader();
				if(rs.Read())
				{
					// COUNT(*) sits at ordinal 0 under the alias CNT; the DBNull check maps a NULL
					// to 0 before Convert.ToInt32.
					vehCount = rs[0] == DBNull.Value?0:Convert.ToInt32(rs[0]);
				}		
			}
			catch (Exception ex)
			{
			    // Every argument, including the body style string, goes into the fatal log through
			    // the paras dictionary.
			    logger.fatal("Exception in  VehicleSupplementDaoSql.getCountOnBodyStyle() -Data["+SerializationUtil.GiveStringOfParas(paras)+"] Exception @ "+ex);
				throw new Exception("Exception @ VehicleSupplementDaoSql.getCountOnBodyStyle() @ " + ex.Message, ex);
			}
			finally
			{
				if (rs != null)
				{
					rs.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
				if (conn != null)
				{
					conn.Close();
				}
			}
			logger.debug("Exiting VehicleSupplementDao.getCountOnBodyStyle()");
			return vehCount;
		}
		#endregion

		/// <summary>
		/// Loads the supplement rows returned by FETCH_VEH_SUPP_DTO_FOR_SECOND_HALF_SUPPLEMENT,
		/// with the first-half supplement number as the key, and returns them as a list that is
		/// empty, never null, when nothing matches.
		/// </summary>
		public List<VehicleSupplementDto> fetchVehSuppDtoForSecondHalfSupplement(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short firstHalfSuppNbr)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehSuppDtoForSecondHalfSupplement()");

			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;

			List<VehicleSupplementDto> vehSuppList = new List<VehicleSupplementDto>();

			Dictionary<String, Object> paras = new Dictionary<String, Object>();
			paras.Add("accountNbr", accountNbr);
			paras.Add("fleetNumber", fleetNumber);
			paras.Add("fleetExpYear", fleetExpYear);
			paras.Add("fleetExpMonth", fleetExpMonth);
			paras.Add("firstHalfSuppNbr", firstHalfSuppNbr);

			try
			{
				conn = _daoImpl.getDatabaseConnection();

				cmd = _daoImpl.CreateIDbCommand(conn, FETCH_VEH_SUPP_DTO_FOR_SECOND_HALF_SUPPLEMENT);

				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);

				int parameterIndex = 0;
				// These parameter names carry no _IN suffix, unlike the other methods here,
				// because they must match the placeholders of this particular constant.
				_daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ACCOUNT_NBR", accountNbr);//ACCOUNT_NBR_IN
				_daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_NBR", fleetNumber);//fleetNumber
				_daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_CCYY", fleetExpYear);//fleetExpYear
				_daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_MM", fleetExpMonth);//fleetExpMonth
				// The first-half supplement number is what gets bound to SUP_NBR; the query text
				// decides how the second half is derived from it.
				_daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "SUP_NBR", firstHalfSuppNbr);//firstHalfSuppNbr
				_daoImpl.AddRange(cmd, parameters);

				rs = cmd.ExecuteReader();

				while (rs.Read())
				{
					vehSuppList.Add(rsToDto(rs));
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception occured in VehicleSupplementDaoSql.fetchVehSuppDtoForSecondHalfSupplement()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "] @ " + ex);
				throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehSuppDtoForSecondHalfSupplement() @ " + ex.Message, ex);
			}
			finally
			{
				if (rs != null)
				{
					rs.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
				if (conn != null)
				{
					conn.Close();
				}
			}

			logger.debug("Exiting VehicleSupplementDaoSql.fetchVehSuppDtoForSecondHalfSupplement()");
			return vehSuppList;
		}

		/// <summary>
		/// Returns the first row of SQL_FETCH_FROM_VEH_SUPP_DETAILS_FOR_SHP for the account, fleet,
		/// expiry and vehicle id, or null when the query yields no row.
		/// </summary>
		public VehicleSupplementDto getFromVehicleSupplementDetailsSHP(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId)
		{
			logger.debug("Entering VehicleSupplementDaoSql.getFromVehicleSupplementDetailsSHP()");

			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;

			VehicleSupplementDto vehicleSupplementDto = null;
			try
			{
				conn = _daoImpl.getDatabaseConnection();

				cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_FROM_VEH_SUPP_DETAILS_FOR_SHP);

				// Five slots filled by fixed index, account through vehicle id; the count must
				// equal the highest index plus one.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);
				_daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);//ACCOUNT_NBR_IN
				_daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);//fleetNo
				_daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetExpYear);//fleetExpYear
				_daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleetExpMonth);//fleetExpMonth
				_daoImpl.PopulateIDbDataParameter(parameters[4], "VEH_ID_IN", vehicleId);//vehicleId
				_daoImpl.AddRange(cmd, parameters);

				rs = cmd.ExecuteReader();

				// Only the first row is read; any further rows are discarded when the reader is
				// closed.
				if (rs.Read())
				{
					vehicleSupplementDto = rsToDto(rs);
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in VehicleSupplementDaoSql.getFromVehicleSupplementDetailsSHP()" + ex.Message, ex);
				throw new Exception("Exception in VehicleSupplementDaoSql.getFromVehicleSupplementDetailsSHP()" + ex.Message, ex);
			}
			finally
			{

				if (rs != null)
				{
					rs.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
				if (conn != null)
				{
					conn.Close();
				}
			}
			logger.debug("exiting VehicleSupplementDaoSql.getFromVehicleSupplementDetailsSHP()");
			return vehicleSupplementDto;
		}

		/**
		 * getTotalCountForActivityReport
		 * @param fromDate
		 * @param toDate
		 * @throws Exception
		 */

		public int getTotalCountForActivityReport(DateTime fromDate, DateTime toDate)
		{
			// Returns the total that SQL_GET_TOT_ACTI_REPORT computes for the date range.
			logger.debug("Entering VehicleSupplementDaoSql.getTotalCountForActivityReport()");

			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;

			// Starting at -1 lets a caller tell "query returned no row" apart from a genuine count
			// of 0.
			int recordCount = -1;
			try
			{
				conn = _daoImpl.getDatabaseConnection();

				cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_TOT_ACTI_REPORT);

				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 2);
				_daoImpl.PopulateIDbDataParameter(parameters[0], "FROM_DT_IN", fromDate); // FROM_DT
				_daoImpl.PopulateIDbDataParameter(parameters[1], "TO_DT_IN", toDate); // TO_DT
				_daoImpl.AddRange(cmd, parameters);

				rs = cmd.ExecuteReader();

				if (rs.Read())
				{
					// The value is read by the column name totCount, so the query must alias its
					// total with that name.
					recordCount = _daoImpl.getIntValue(rs, "totCount");
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in VehicleSupplementDaoSql.getTotalCountForActivityReport()" + ex.Message, ex);
				throw new Exception("Exception in VehicleSupplementDaoSql.getTotalCountForActivityReport()" + ex.Message, ex);
			}
			finally
			{

				if (rs != null)
				{
					rs.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
				if (conn != null)
				{
					conn.Close();
				}
			}
			logger.debug("exiting VehicleSupplementDaoSql.getTotalCountForActivityReport()");
			return recordCount;
		}

		/// <summary>
		/// Fetches supplement rows through FETCH_VEHICLE_SUPPLEMENT_WITH_MAX_SUP_NBR_2, with
		/// optional filters on supplement type and status spliced into the SQL text.
		/// </summary>
		public VehicleSupplementDto[] fetchVehicleSupplementWithMaxSupNbr(int accountNbr, short fleetNo,
			short fleetExpYear, short fleetExpMonth, String[] suppTypes, String[] suppStatuses)
		{
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbr()");

			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			List<VehicleSupplementDto> vehicleSupplementDtoList = new List<VehicleSupplementDto>();
			Dictionary<String, Object> paras = new Dictionary<String, Object>();
			paras.Add("accountNbr", accountNbr);
			paras.Add("fleetNo", fleetNo);
			paras.Add("fleetExpYear", fleetExpYear);
			paras.Add("fleetExpMonth", fleetExpMonth);
			try
			{
				String stmt = "";
				// An empty array adds no condition, so no type filter applies. A null array throws
				// here inside the try block and reaches the caller wrapped like any other failure.
				if(suppTypes.Length > 0)
				{
					// The fragment targets alias S2, which must exist in the template. The flag
					// passed as true and the exact text produced are decided by addQueryArray.
					stmt += _daoImpl.addQueryArray(" AND S2.SUP_TYPE_IND",suppTypes,true);
				}
				if(suppStatuses.Length > 0)
				{
					stmt += _daoImpl.addQueryArray(" AND S2.SUP_STAT_IND",suppStatuses,true);
				}		
				// The combined fragment replaces placeholder {0} in the template. With both arrays
				// empty, {0} becomes an empty string and the unfiltered query runs.
				String sql = string.Format(FETCH_VEHICLE_SUPPLEMENT_WITH_MAX_SUP_NBR_2, stmt);
				
				conn = _daoImpl.getDatabaseConnection();

				cmd = _daoImpl.CreateIDbCommand(conn, sql);

				// Only the four key values are bound as parameters; the type and status values
				// reach the database solely through the text built above.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 4);
				int parameterCount = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "FL_EXP_CCYY_IN", fleetExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "FL_EXP_MM_IN", fleetExpMonth);
				_daoImpl.AddRange(cmd, parameters);
				
				rs = cmd.ExecuteReader();
				// Every matching row is mapped; the list becomes an array on return, which is
				// empty when nothing matched.
				while (rs.Read())
				{
					vehicleSupplementDtoList.Add(rsToDto(rs));
				}
			}
			catch (Exception ex)
			{
				// The logged data covers only the four keys; the type and status arrays are not in
				// paras.
				logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbr()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]@"+ex.Message,ex);
				throw new Exception("Exception in VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbr()@" + ex.Message,ex);
			}
			finally 
			{
				if(conn != null)
				{
					conn.Close();
				}
				if (rs != null)
				{
					rs.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleSupplementWithMaxSupNbr()");
			return vehicleSupplementDtoList.ToArray();
		}

		/// <summary>
		/// Finds the supplement row of one vehicle at the highest supplement number up to supNo in
		/// which that vehicle was added. Qualifying rows have a matching MCS_IR_SUP row and a
		/// service type in the listed set, or supplement 0 with type CVF.
		/// </summary>
		public VehicleSupplementDto fetchVehicleSuppDtoInWhichVehIsAdded(int accountNo, short fltNo, short fltExpYear,
			short fltExpMonth, short supNo, int vehId)
		{
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			// Worked case: supNo 5, with qualifying rows for the vehicle at supplements 2 and 4
			// and one at 6; the subquery's MAX gives 4, so the outer query returns supplement 4's
			// row. With no qualifying row MAX is NULL, the equality fails and nothing is returned.
			String sql = "SELECT *\r\n FROM "+SCHEMA_TRANS+".MCS_IR_VEH_SUP \r\n WHERE ACCOUNT_NBR = @ACCOUNT_NBR \r\n"+
				" AND FL_NBR = @FL_NBR \r\n AND FL_EXP_CCYY = @FL_EXP_CCYY \r\n AND FL_EXP_MM = @FL_EXP_MM \r\n"+
				" AND SUP_NBR = (SELECT MAX(A.SUP_NBR) FROM "+SCHEMA_TRANS+".MCS_IR_VEH_SUP A, "+SCHEMA_TRANS+".MCS_IR_SUP B WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR \r\n"+
				" AND A.FL_NBR = B.FL_NBR AND A.FL_EXP_CCYY = B.FL_EXP_CCYY AND A.FL_EXP_MM=B.FL_EXP_MM AND A.SUP_NBR = B.SUP_NBR \r\n"+
				" AND A.ACCOUNT_NBR = @ACCOUNT_NBR \r\n"+
				" AND A.FL_NBR = @FL_NBR AND A.FL_EXP_CCYY = @FL_EXP_CCYY AND A.FL_EXP_MM = @FL_EXP_MM AND A.SUP_NBR <= @SUP_NBR \r\n"+
				" AND A.VEH_ID = @VEH_ID_IN\r\n "+
				" AND (A.SRVC_TYPE_IND IN ('AAC','AFL','AVE','RWC','RNC','AXT','AFT') OR (A.SUP_NBR=0 AND A.SRVC_TYPE_IND IN ('CVF')))  )\r\n"+
				" AND VEH_ID = @VEH_ID_IN";
			VehicleSupplementDto vehSupplementDto = null;
			logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDtoInWhichVehIsAdded()");
			Dictionary<String, Object> paras = new Dictionary<String, Object>();
			paras.Add("accountNo", accountNo);
			paras.Add("fltNo", fltNo);
			paras.Add("fltExpYear", fltExpYear);
			paras.Add("fltExpMonth", fltExpMonth);
			paras.Add("supNo", supNo);
			paras.Add("vehId", vehId);
			try
			{
				conn = _daoImpl.getDatabaseConnection();

				cmd = _daoImpl.CreateIDbCommand(conn, sql);

				// Six parameters cover the eight @ placeholders because ACCOUNT_NBR, FL_NBR,
				// FL_EXP_CCYY, FL_EXP_MM and VEH_ID_IN each appear in both the outer query and the
				// subquery under the same name.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 6);

				_daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", accountNo);
				_daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR", fltNo);
				_daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY", fltExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM", fltExpMonth);
				// supNo is the upper bound for the subquery's MAX, not an exact match on the outer
				// row.
				_daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR", supNo);
				_daoImpl.PopulateIDbDataParameter(parameters[5], "VEH_ID_IN", vehId);
				_daoImpl.AddRange(cmd, parameters);

				rs = cmd.ExecuteReader();
				// Only the first row becomes the result; null is returned when the vehicle has no
				// qualifying supplement.
				if (rs.Read())
				{
					vehSupplementDto = rsToDto(rs);
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehicleSuppDtoInWhichVehIsAdded() - Data["+SerializationUtil.GiveStringOfParas(paras)+"]@" + ex.Message, ex);
				throw new Exception("Exception in VehicleSupplementDaoSql.fetchVehicleSuppDtoInWhichVehIsAdded()@" + ex.Message, ex);
			}
			finally {
				if (conn != null)
				{
					conn.Close();
				}
				if (rs != null)
				{
					rs.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
			logger.debug("exiting VehicleSupplementDaoSql.fetchVehicleSuppDtoInWhichVehIsAdded()");
			return vehSupplementDto;
        }

        /// <summary>
        /// Lists the rows returned by FETCH_VEHICLE_BY_USDOT_FOR_CENSUS_FAIL for an account, fleet,
        /// expiry year and supplement number; no expiry month is passed to the query.
        /// </summary>
        public List<VehicleSupplementDto> fetchVehicleForCensusFailByUsdot(int accountNbr, short fltNbr, short fltExpYear, short supNbr)
        {
            logger.debug("Entering at VehicleSupplementDaoSql.fetchVehicleForCensusFailByUsdot()");
            IDataReader rs = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            List<VehicleSupplementDto> vehSupplementDtoList = new List<VehicleSupplementDto>();
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("fltNbr", fltNbr);
            paras.Add("fltExpYear", fltExpYear);
            paras.Add("supNbr", supNbr);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, FETCH_VEHICLE_BY_USDOT_FOR_CENSUS_FAIL);

                // Four slots with lower-case names that must match the placeholders written in
                // that constant.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 4);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "account_nbr", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "fl_nbr", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "fl_exp_ccyy", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "sup_nbr", supNbr);
                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();
                // Each row is mapped through rsToDto; an empty result leaves the list empty rather
                // than null.
                while (rs.Read())
                {
                    vehSupplementDtoList.Add(rsToDto(rs));
                }
            }
            catch (Exception ex)
            {
                // The inputs are logged through paras, and the rethrown Exception carries the
                // original as its InnerException.
                logger.fatal("Exception occured at VehicleSupplementDaoSql.fetchVehicleForCensusFailByUsdot() -Data["+SerializationUtil.GiveStringOfParas(paras)+"] " + ex);
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleForCensusFailByUsdot() @ " + ex.Message, ex);
            }
            finally
            {
                // The connection is closed before the reader. The command is disposed last.
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleForCensusFailByUsdot()");
            return vehSupplementDtoList;
        }
    }
}
