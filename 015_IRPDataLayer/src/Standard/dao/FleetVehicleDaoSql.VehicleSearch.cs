/*
 * Runs read-only vehicle queries for fleet accounts: a record count, a search for deleted
 * vehicles, and two paged searches that return DataSets. Each method gets its connection, command
 * and parameters from _daoImpl, binds its inputs as named parameters, and closes the connection
 * and disposes the command in a finally block. The search methods treat -1 for a number and null
 * or empty for a string as "no filter". They build the WHERE text and the parameter array in two
 * passes whose checks must match. The paged searches take totalCount by reference: it is counted
 * only when it arrives as -1, and any other value is reused for the page query.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
	/// <summary>
	/// Type: FleetVehicleDao
	/// SubSystem:IRP
	/// Description:This data layer class defines the methods to fetch data from database for FleetVehicle object.
	/// </summary>
	public partial class FleetVehicleDaoSql : BasicDao, FleetVehicleDao
	{
		/// <summary>
		/// This method checks if Vehicle is already On Current Supplement
		/// </summary>
		public int getNoOfRecords(FleetVehicleDto fleetVehicleDto)
		{
			// Returns the CNT column of the first row from SQL_FETCH_FLEET_VEH, run with six named
			// parameters read from the DTO; zero comes back when the query yields no row.
			logger.debug("Entering FleetVehicleDaoSql.getNoOfRecords()");
			// Declared outside try so finally can release whatever was opened before a failure;
			// each stays null until assigned, hence the null checks there.
			IDbConnection connection = null;
			IDbCommand cmd = null;
			IDataReader dr=null;
			int count=0;
			try
			{
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_FLEET_VEH);
                // The array has exactly six slots, one per parameter filled below; adding or
                // removing a parameter in the SQL needs a matching change to this count and to the
                // fills.
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, 6);
                _daoImpl.PopulateIDbDataParameter(para[0], "ACCOUNT_NBR_IN", fleetVehicleDto.getAccountNo());
                _daoImpl.PopulateIDbDataParameter(para[1], "FL_NBR_IN", fleetVehicleDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(para[2], "FL_EXP_CCYY_IN", fleetVehicleDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(para[3], "FL_EXP_MM_IN", fleetVehicleDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(para[4], "VEH_ID_IN", fleetVehicleDto.getVehId());
                _daoImpl.PopulateIDbDataParameter(para[5], "SEQ_NBR_IN", fleetVehicleDto.getSeqNo());
                // Attaches every slot to the command; a slot left unfilled would still be
                // attached.
                _daoImpl.AddRange(cmd, para);
                dr=cmd.ExecuteReader();
                // Only the first row is read, and count stays 0 if there is none.
                if (dr.Read())
                {
                    count = _daoImpl.getIntValue(dr, "CNT");
                }
               
                
			}
			catch(Exception e)
			{

				// The DTO is serialized into the log so the failing inputs can be seen; the
				// rethrown Exception keeps the original as InnerException, so callers see only
				// System.Exception.
				logger.fatal("Exception occured in FleetVehicleDaoSql.getNoOfRecords()-Data["+SerializationUtil.InvokeMethods(fleetVehicleDto)+"]"+e.Message,e);
				throw new Exception("Exception @ FleetVehicleDaoSql.getNoOfRecords() @ "+e.Message,e);
			}
			finally
			{
				// Runs whether the query succeeded or threw.
				if(connection!=null)
					connection.Close();
				if(dr!=null)
					dr.Close();
				if (cmd != null)
					cmd.Dispose();
			}
			logger.debug("Exiting FleetVehicleDaoSql.getNoOfRecords()");
			return count;
		}
        /// <summary>
        /// Finds vehicles marked deleted (VEH_STATUS_IND 'D') whose VEH_ID appears with service
        /// type DEV on a supplement of the same fleet whose SUP_STAT_IND is 'C'. A numeric argument
        /// equal to -1, or a string that is null or empty, adds no filter. The result is a typed
        /// array that is empty, not null, when nothing matches.
        /// </summary>
        public Utility.Standard.Dto.IRP.SearchVehicleDto[] searchDeletedVehicle(int accountNbr, short fleetNbr, short fleetYear, short fleetExpMm, short suppNo, String vinId, String plateNbr, String unitNbr)
        {
            logger.debug("Entering FleetVehicleDaoSql.searchDeletedVehicle()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            ArrayList arrayList = new ArrayList();
            SearchVehicleDto srchVehDto = null;
            int pcount = 0;
            // Collected only for the failure log, so the inputs appear there under their argument
            // names.
            Dictionary<string, object> parameterData = new Dictionary<string, object>();
            parameterData.Add(nameof(accountNbr), accountNbr);
            parameterData.Add(nameof(fleetNbr), fleetNbr);
            parameterData.Add(nameof(fleetYear), fleetYear);
            parameterData.Add(nameof(fleetExpMm), fleetExpMm);
            parameterData.Add(nameof(suppNo), suppNo);
            parameterData.Add(nameof(vinId), vinId);
            parameterData.Add(nameof(plateNbr), plateNbr);
            parameterData.Add(nameof(unitNbr), unitNbr);
            try
            {
                string sql = "";
                // The fixed joins tie vehicle-fleet (A), registration (B), vehicle (C) and
                // supplement (F) rows; the optional filters are appended after the final
                // A.VEH_ID=C.VEH_ID condition.
                sql = "SELECT F.ACCOUNT_NBR,F.FL_NBR,F.FL_EXP_CCYY, F.FL_EXP_MM,F.SUP_NBR,A.SEQ_NBR,B.UNIT_NBR,B.PLATE_NBR ,C.VIN_ID ,C.VEH_ID\r\n" +
                      " FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH A ," + SCHEMA_TRANS + ".MCS_IR_REG B," + SCHEMA_TRANS + ".MCS_IR_SUP F," +
                      SCHEMA_TRANS + ".MCS_IR_VEH C\r\n" +
                      " WHERE  A.REG_ID = B.REG_ID \r\n" +
                      " AND    A.SEQ_NBR = C.SEQ_NBR \r\n" +
                      " AND    A.ACCOUNT_NBR = F.ACCOUNT_NBR \r\n" +
                      " AND    A.FL_NBR =  F.FL_NBR \r\n" +
                      " AND    A.FL_EXP_CCYY = F.FL_EXP_CCYY\r\n" +
                      " AND    A.FL_EXP_MM = F.FL_EXP_MM\r\n" +
                      " AND    A.VEH_STATUS_IND ='D'\r\n" +
                      " AND    A.VEH_ID IN(SELECT E.VEH_ID  FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP E \r\n" +
                                         " WHERE F.ACCOUNT_NBR = E.ACCOUNT_NBR \r\n" +
                                         " AND F.FL_NBR =  E.FL_NBR \r\n" +
                                        " AND F.FL_EXP_CCYY = E.FL_EXP_CCYY \r\n" +
                                         " AND F.FL_EXP_MM = E.FL_EXP_MM\r\n" +
                                         " AND F.SUP_NBR = E.SUP_NBR \r\n" +
                                        " AND F.SUP_STAT_IND = 'C' \r\n" +
                                        " AND E.SRVC_TYPE_IND = 'DEV' )\r\n" +
                    " AND  A.VEH_ID=C.VEH_ID";
                // Counts the optional filters so the parameter array below gets one slot for each
                // placeholder added to the SQL.
                int searchParams = 0;

                // -1 is the "not supplied" value; any other number, including 0, adds the filter.
                if (!(accountNbr == -1))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "F.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    searchParams++;
                }
                if (!(fleetNbr == -1))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "F.FL_NBR = @FL_NBR_IN ");
                    searchParams++;
                }
                if (!(fleetYear == -1))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "F.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    searchParams++;
                }
                if (!(fleetExpMm == -1))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "F.FL_EXP_MM = @FL_EXP_MM_IN ");
                    searchParams++;
                }
                if (!(suppNo == -1))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "F.SUP_NBR = @SUP_NBR_IN ");
                    searchParams++;
                }
                // Only null and "" are skipped, so a string of spaces still adds the filter; the
                // value is trimmed only when it is bound below.
                if (vinId != null && !vinId.Equals(""))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "C.VIN_ID = @VIN_ID_IN ");
                    searchParams++;
                }
                if (plateNbr != null && !plateNbr.Equals(""))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " B.PLATE_NBR = @PLATE_NBR_IN ");
                    searchParams++;
                }
                if (unitNbr != null && !unitNbr.Equals(""))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "B.UNIT_NBR = @UNIT_NBR_IN ");
                    searchParams++;
                }
                // Second pass: these checks must mirror the ones above so that pcount ends equal
                // to searchParams. For example, accountNbr 1001 and vinId "ABC", with everything
                // else -1 or empty, gives searchParams 2, param[0] as ACCOUNT_NBR_IN and param[1]
                // as VIN_ID_IN.
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, sql);
                // Sized from the first pass; with no filters the array is empty and the query runs
                // with no parameters.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, searchParams);
                if (!(accountNbr == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "ACCOUNT_NBR_IN", accountNbr);
                }
                if (!(fleetNbr == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "FL_NBR_IN", fleetNbr);
                }
                if (!(fleetYear == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "FL_EXP_CCYY_IN", fleetYear);
                }
                if (!(fleetExpMm == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "FL_EXP_MM_IN", fleetExpMm);
                }
                if (!(suppNo == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "SUP_NBR_IN", suppNo);
                }
                if (vinId != null && !vinId.Equals(""))
                {
                    // The value is trimmed before binding, so an input of " ABC " is compared as
                    // "ABC".
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "VIN_ID_IN", vinId.Trim());
                }
                if (plateNbr != null && !plateNbr.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "PLATE_NBR_IN", plateNbr.Trim());
                }
                if (unitNbr != null && !unitNbr.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "UNIT_NBR_IN", unitNbr.Trim());
                }
                _daoImpl.AddRange(cmd, param);
                dr = cmd.ExecuteReader();
                // Reads the first result row, if any, into one SearchVehicleDto, copying the ten
                // selected columns through the typed getters of _daoImpl.
                if (dr.Read())
                {
                    srchVehDto = new SearchVehicleDto();
                    srchVehDto.setAccountNo(_daoImpl.getIntValue(dr, "ACCOUNT_NBR"));
                    srchVehDto.setFleetNo(_daoImpl.getShortValue(dr, "FL_NBR"));
                    srchVehDto.setFleetExpYy(_daoImpl.getShortValue(dr, "FL_EXP_CCYY"));
                    srchVehDto.setFleetExpMm(_daoImpl.getShortValue(dr, "FL_EXP_MM"));
                    srchVehDto.setSuppNo(_daoImpl.getShortValue(dr, "SUP_NBR"));
                    srchVehDto.setVin(_daoImpl.getStringValue(dr, "VIN_ID"));
                    srchVehDto.setSeqNo(_daoImpl.getIntValue(dr, "SEQ_NBR"));
                    srchVehDto.setVehId(_daoImpl.getIntValue(dr, "VEH_ID"));
                    srchVehDto.setPlateNo(_daoImpl.getStringValue(dr, "PLATE_NBR"));
                    srchVehDto.setUnitNo(_daoImpl.getStringValue(dr, "UNIT_NBR"));
                    arrayList.Add(srchVehDto);
                }
                   
            }
            catch (Exception e)
            {
                // GiveStringOfParas renders the named inputs gathered above; the rethrown
                // Exception keeps the original as InnerException.
                logger.fatal("Exception occured in FleetVehicleDaoSql.searchDeletedVehicle()-Data[" + SerializationUtil.GiveStringOfParas(parameterData) + "] @ " + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoSql.searchDeletedVehicle() @ " + e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            // ToArray with the element type yields a real SearchVehicleDto[] rather than object[],
            // so the cast succeeds; an empty list gives an empty array.
            arrayList.TrimToSize();
            logger.debug("Exiting FleetVehicleDaoSql.searchDeletedVehicle()");
            return (SearchVehicleDto[])arrayList.ToArray(typeof(SearchVehicleDto));
        }

        /// <summary> 
        /// This method to fetch vehicle & fleet data based on the search criters given
        /// </summary> 
        public DataSet commonSearchTA(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMM,
                                      String vinId, String plateNbr, String unitNo, short suppno, int currentindex, string sortExpression,
                                      SortDirection SortDirection, int count, ref int totalCount, String Ta)
        {
            // Fetches one page of vehicles that hold an unexpired temporary authorization,
            // filtered by the optional arguments, and returns it in a DataSet. A totalCount of -1
            // asks for a fresh row count, which is written back through the ref argument; any
            // other value is passed to the paging call unchanged.
            logger.debug("Entering FleetVehicleDaoSql.commonSearchTA()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDbDataAdapter ida = null;
            // SortDirection.Ascending maps to ASC, and every other value gives DESC.
            string sortDir = (SortDirection == SortDirection.Ascending) ? "ASC" : "DESC";
            ArrayList arrayList = new ArrayList();
            int searchParams = 0;
            int pcount = 0;
            DataSet ds = new DataSet();

            try
            {

                string searchCondition = "";
                ida = _daoImpl.CreateIDbDataAdapter();

                // The fixed conditions keep rows with a TMP_AUTH_EXP_DT at the current time or
                // later, TMP_AUTH_F 'Y' on the vehicle supplement or on the supplement, a non-null
                // TMP_AUTH_NBR, and a service type other than DEV, AXF, AFF or VCF.
                String vehicleQueryTA = "SELECT A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY,A.FL_EXP_MM,A.SUP_NBR,C.UNIT_NBR,C.PLATE_NBR,B.VIN_ID,E.FL_CARRIER_TYPE_IND,C.TMP_AUTH_NBR";
                String vehicleFromTA = " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_VEH B, " + SCHEMA_TRANS + ".MCS_IR_REG C, " + SCHEMA_TRANS + ".MCS_IR_SUP D, " + SCHEMA_TRANS + ".MCS_IR_FL E\r\n" +
                                        " WHERE A.VEH_ID = B.VEH_ID \r\n" +
                                        " AND A.SEQ_NBR=B.SEQ_NBR \r\n" +
                                        " AND A.REG_ID = C.REG_ID \r\n" +
                                        " AND A.ACCOUNT_NBR = D.ACCOUNT_NBR \r\n" +
                                        " AND A.FL_NBR = D.FL_NBR \r\n" +
                                        " AND A.FL_EXP_CCYY = D.FL_EXP_CCYY \r\n" +
                                        " AND A.FL_EXP_MM = D.FL_EXP_MM \r\n" +
                                        " AND A.SUP_NBR = D.SUP_NBR \r\n" +
                                        " AND D.ACCOUNT_NBR = E.ACCOUNT_NBR\r\n" +
                                        " AND D.FL_NBR = E.FL_NBR \r\n" +
                                        " AND D.FL_EXP_MM = E.FL_EXP_MM\r\n" +
                                        " AND D.FL_EXP_CCYY = E.FL_EXP_CCYY \r\n" +
                                        " AND C.TMP_AUTH_EXP_DT >= GETDATE()\r\n" +
                                        " AND (A.TMP_AUTH_F = 'Y' OR D.TMP_AUTH_F = 'Y')\r\n" +
                                        " AND C.TMP_AUTH_NBR IS NOT NULL\r\n" +
                                        " AND A.SRVC_TYPE_IND NOT IN ('DEV','AXF','AFF','VCF')";
                // Starts as a single space, so the conditions and the ORDER BY stay apart from the
                // end of the fixed WHERE text even when no filter is added.
                searchCondition = " ";

                if (!(accountNo == -1))
                {
                    searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " A.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    searchParams++;
                }
                if (!(fleetNo == -1))
                {
                    searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " A.FL_NBR = @FL_NBR_IN ");
                    searchParams++;
                }
                if (!(fleetExpYear == -1))
                {
                    searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " A.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    searchParams++;
                }
                if (!(fleetExpMM == -1))
                {
                    searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " A.FL_EXP_MM = @FL_EXP_MM_IN ");
                    searchParams++;

                }
                if (!(suppno == -1))
                {

                    searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " A.SUP_NBR = @SUP_NBR_IN ");
                    searchParams++;
                }
                if (unitNo != null && !unitNo.Equals(""))
                {
                    searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " C.UNIT_NBR = @UNIT_NBR_IN ");
                    searchParams++;
                }
                if (plateNbr != null && !plateNbr.Equals(""))
                {
                    searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " C.PLATE_NBR = @PLATE_NBR_IN ");
                    searchParams++;
                }
                if (vinId != null && !vinId.Equals(""))
                {
                    searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " B.VIN_ID = @VIN_ID_IN ");
                    searchParams++;
                }

                // Ta must equal the temporary authorization number exactly; it is bound without
                // trimming.
                if (Ta != null && !Ta.Equals(""))
                {
                    searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " (C.TMP_AUTH_NBR  = @TMP_AUTH_NBR)");
                    searchParams++;
                }

                // The sort text is concatenated into the SQL, so it may hold only letters, digits,
                // underscore, dot, comma and space. "UNIT_NBR, PLATE_NBR" passes and "UNIT_NBR;"
                // throws. The ArgumentException is caught below and rethrown wrapped in Exception.
                // A null expression skips the check.
                if (sortExpression != null && !Regex.IsMatch(sortExpression, @"^[A-Za-z0-9_., ]*$"))
                {
                    throw new ArgumentException("Invalid sort expression");
                }
                // ORDER BY is appended after every filter, so it ends the query text handed to the
                // count and paging calls.
                searchCondition = searchCondition + "ORDER BY " + sortExpression;
                String totalQuery = vehicleQueryTA + vehicleFromTA +
                                     searchCondition;

                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, totalQuery);

                // Each slot is bound by name to its @ placeholder, so the fill order below can
                // differ from the order in which the conditions were appended. What must match is
                // the set of conditions, so that pcount reaches searchParams.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, searchParams);



                if (!(accountNo == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "ACCOUNT_NBR_IN", accountNo);
                }
                if (!(fleetNo == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "FL_NBR_IN", fleetNo);
                }
                if (!(fleetExpYear == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "FL_EXP_CCYY_IN", fleetExpYear);
                }
                if (!(fleetExpMM == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "FL_EXP_MM_IN", fleetExpMM);
                }
                if (vinId != null && !vinId.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "VIN_ID_IN", vinId);
                }
                if (plateNbr != null && !plateNbr.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "PLATE_NBR_IN", plateNbr);
                }
                if (unitNo != null && !unitNo.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "UNIT_NBR_IN", unitNo);
                }
                if (!(suppno == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "SUP_NBR_IN", suppno);
                }
                if (Ta != null && !Ta.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "TMP_AUTH_NBR", Ta);

                }
                // Passing -1 runs the count on this same connection with the same parameters; a
                // caller paging through results can pass back the returned total to skip that
                // query.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(connection, param, totalQuery);
                }
                // givePaged builds the command for the requested page from the full query, start
                // index, page size, sort and total; the adapter then fills ds with that page.
                ida.SelectCommand = _daoImpl.givePaged(connection, param, totalQuery, currentindex, count, sortExpression, sortDir, totalCount);

                ida.Fill(ds);

            }
            catch (Exception e)
            {
                // Only the message and the exception are logged here; the inputs are not
                // serialized.
                logger.fatal("Exception occured in FleetVehicleDaoSql.commonSearchTA()  @ " + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoSql.commonSearchTA() @ " + e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (command != null)
                    command.Dispose();

            }
            logger.debug("Exiting FleetVehicleDaoSql.commonSearchTA()");
            return ds;
        }

        /// <summary>
        /// Pages through fleet vehicles joined with registration, vehicle, supplement, fleet and
        /// client data, narrowed by the optional filters. A -1 number or a null or empty string
        /// adds no filter. totalCount works as in commonSearchTA: -1 triggers a count that is
        /// written back. When checkCurrentMonthYear is true, only fleets expiring in the current
        /// month or later are kept.
        /// </summary>
        public DataSet commonSearchVehicle(int accountNo, int usdotNbr, short fleetNo, short fleetExpYear, String vinId,
          String plateNbr, String titleNbr, String unitNo, String vehStatus, String fuelType, String MCSIP, int currentindex, string sortExpression,
          SortDirection SortDirection, int count, ref int totalCount, string fleetType, bool checkCurrentMonthYear)
        {
            logger.debug("Entering FleetVehicleDaoSql.commonSearchVehicle()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            IDbDataAdapter ida = null;
            ArrayList arrayList = new ArrayList();
            int searchParams = 0;
            int pcount = 0;
            DataSet ds = new DataSet();

            try
            {
                ida = _daoImpl.CreateIDbDataAdapter();

                // SortDirection.Ascending gives ASC and any other value gives DESC; the paging
                // call below repeats the same mapping inline.
                string sortDir = (SortDirection == SortDirection.Ascending) ? "ASC" : "DESC";

                String searchCondition = "";
                String vehicleQuery = "SELECT A.VEH_STATUS_IND, A.VEH_SRVC_TS, A.SEQ_NBR, \r\n" +
                      "      A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_MM,A.FL_EXP_CCYY,B.USDOT_NBR,B.MCSIP_LEVEL,B.UNIT_NBR,B.PLATE_NBR,B.TITLE_NBR,d.SUP_NBR,\r\n" +
                    "A.VEH_ID,B.REG_STATUS_CD, C.VIN_ID,C.PHX_VEH_ID,C.LCS_VEHICLE_STATUS,C.MODEL_MAKE_IND,C.MODEL_CCYY,C.FUEL_TYPE_IND, F.CMV_FL_TYPE , F.FL_STATUS_IND, CL.CLIENT_STATUS , AC.AC_STAT_IND, \r\n" +
                    "F.FL_CARRIER_TYPE_IND ";
                // The subquery on MCS_CLIENT keeps, for each CAN, only the client row with the
                // highest UID1, so an account joins that one client row rather than every row for
                // its CAN.
                String vehicleFrom = " FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH A, " + SCHEMA_TRANS + ".MCS_IR_REG B ," + SCHEMA_TRANS + ".MCS_IR_VEH C," + 
                                                SCHEMA_TRANS + ".MCS_IR_VEH_SUP D," + SCHEMA_TRANS + ".MCS_IR_FL F , " + SCHEMA_TRANS + ".MCS_CLIENT CL , " + SCHEMA_TRANS + ".MCS_IR_CLIENT AC\r\n" +
                                    "           WHERE  A.VEH_ID = C.VEH_ID\r\n" +
                                    "           AND A.SEQ_NBR = C.SEQ_NBR       \r\n" +
                                    "           AND A.REG_ID = B.REG_ID\r\n" +
                                    "           AND D.ACCOUNT_NBR = A.ACCOUNT_NBR\r\n" +
                                    "           AND D.FL_NBR = A.FL_NBR\r\n" +
                                    "           AND D.FL_EXP_CCYY = A.FL_EXP_CCYY\r\n" +
                                    "           AND D.FL_EXP_MM = A.FL_EXP_MM  \r\n" +
                                    "           AND D.VEH_ID=A.VEH_ID\r\n" +
                                    "           AND D.REG_ID=B.REG_ID\r\n" +                                    
                                    "           AND D.SUP_NBR=B.SUP_NBR\r\n" +                                     
                                    "           AND D.ACCOUNT_NBR = f.ACCOUNT_NBR\r\n" +
                                    "           AND F.FL_NBR = D.FL_NBR\r\n" +
                                    "           AND F.FL_EXP_CCYY = D.FL_EXP_CCYY\r\n" +
                                    "           AND F.FL_EXP_MM = D.FL_EXP_MM\r\n" +
                                    "           AND AC.ACCOUNT_NBR = F.ACCOUNT_NBR\r\n" +
                                    "           AND CL.CAN = AC.CAN\r\n" +
                                    "           AND CL.UID1 = (SELECT Max(UID1)\r\n"+
                                    "                            FROM  "+SCHEMA_TRANS+".MCS_CLIENT\r\n" +
                                    "                            WHERE  CAN = CL.CAN) ";
                searchCondition = " ";

                if (!(accountNo == -1))
                {
                    searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " A.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    searchParams++;
                }
                // -1 means "not supplied", as for the other numeric filters.
                if (!(usdotNbr == -1))
                {
                    searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " B.USDOT_NBR = @USDOT_NBR_IN ");
                    searchParams++;
                }
                if (!(fleetNo == -1))
                {
                    searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " A.FL_NBR = @FL_NBR_IN ");
                    searchParams++;
                }
                if (!(fleetExpYear == -1))
                {
                    searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " A.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    searchParams++;
                }
                if (vinId != null && !vinId.Equals(""))
                {
                    searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " C.VIN_ID = @VIN_ID_IN  ");
                    searchParams++;
                }
                if (plateNbr != null && !plateNbr.Equals(""))
                {
                    searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " B.PLATE_NBR = @PLATE_NBR_IN" );
                    searchParams++;
                }
                if (titleNbr != null && !titleNbr.Equals(""))
                {
                    searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " B.TITLE_NBR = @TITLE_NBR_IN ");
                    searchParams++;
                }
                if (unitNo != null && !unitNo.Equals(""))
                {
                    searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " B.UNIT_NBR = @UNIT_NBR_IN ");
                    searchParams++;
                }
                // The trimmed status is compared case-insensitively with three constants. Active
                // adds VEH_STATUS_IND 'A' with REG_STATUS_CD not 'SUS', Suspended adds 'A' with
                // 'SUS', and Deleted adds 'D'. None of these has a placeholder, and a value
                // matching none of them adds no condition. The slot is still counted so it lines
                // up with the LCS_VEHICLE_STATUS_IN value bound in the second pass.
                if (vehStatus != null && !vehStatus.Equals(""))
                {
                    if (StringUtil.equalsIgnoreCase(vehStatus.Trim(), Constants.VehicleStatus.ACTIVE))
                    {
                        searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " A.VEH_STATUS_IND='A' and B.REG_STATUS_CD!='SUS' ");
                    }
                    else if (StringUtil.equalsIgnoreCase(vehStatus.Trim(), Constants.VehicleStatus.SUSPENDED))
                    {
                        searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " A.VEH_STATUS_IND = 'A' and B.REG_STATUS_CD='SUS' ");
                    }
                    else if (StringUtil.equalsIgnoreCase(vehStatus.Trim(), Constants.VehicleStatus.DELETED))
                    {
                        searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " A.VEH_STATUS_IND='D' ");
                    }
                    searchParams++;
                }
                if (fuelType != null && !fuelType.Equals(""))
                {
                    searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " C.FUEL_TYPE_IND = @FUEL_TYPE_IND ");
                    searchParams++;
                }
                if (fleetType != null && !fleetType.Equals(""))
                {
                    searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " F.FL_CARRIER_TYPE_IND = @FL_CARRIER_TYPE_IND ");
                    searchParams++;
                }
                // No parameter is bound for this condition, so searchParams is left unchanged. It
                // keeps fleets expiring in a later year, or in this year in this month or later:
                // in month 6 of year Y, an expiry of Y/5 is dropped while Y/6 and (Y+1)/1 are
                // kept.
                if(checkCurrentMonthYear)
                {
                    searchCondition = ConcateSqlQueryUtil.concateSqlQuery(searchCondition, " (A.FL_EXP_CCYY > YEAR(getdate()) OR (A.FL_EXP_CCYY = YEAR(getdate()) AND A.FL_EXP_MM >= MONTH(getdate())))");
                }

                // No ORDER BY is appended here; the sort expression and direction go only to
                // givePaged.
                String totalQuery = vehicleQuery + vehicleFrom + searchCondition;

                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, totalQuery);

                // As in the other searches, the fills below must cover the same conditions counted
                // above so that pcount reaches searchParams; slots are bound by name, so their
                // order may differ from the SQL.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, searchParams);

                if (!(accountNo == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "ACCOUNT_NBR_IN", accountNo);
                }
                if (!(usdotNbr == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "USDOT_NBR_IN", usdotNbr);
                }
                if (!(fleetNo == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "FL_NBR_IN", fleetNo);
                }
                if (!(fleetExpYear == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "FL_EXP_CCYY_IN", fleetExpYear);
                }
                if (vinId != null && !vinId.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "VIN_ID_IN", vinId);
                }
                if (titleNbr != null && !titleNbr.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "TITLE_NBR_IN", titleNbr);
                }
                if (plateNbr != null && !plateNbr.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "PLATE_NBR_IN", plateNbr);
                }
                if (unitNo != null && !unitNo.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "UNIT_NBR_IN", unitNo);
                }
                if (vehStatus != null && !vehStatus.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "LCS_VEHICLE_STATUS_IN", vehStatus);
                }
                if (fuelType != null && !fuelType.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "FUEL_TYPE_IND", fuelType);
                }
                if (fleetType != null && !fleetType.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[pcount++], "FL_CARRIER_TYPE_IND", fleetType);
                }

                // The count runs on the full query; a caller that passes back the previous total
                // skips it.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(connection, param, totalQuery);
                }
                ida.SelectCommand = _daoImpl.givePaged(connection, param, totalQuery, currentindex, count, sortExpression, SortDirection == SortDirection.Ascending ? "ASC" : "DESC", totalCount);

                // Fills ds with the page selected by the command that givePaged returned.
                ida.Fill(ds);

            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetVehicleDaoSql.commonSearchVehicle() @ " + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoSql.commonSearchVehicle() @ " + e.Message, e);
            }
            finally
            {
                // Releases whatever was created, whether the query succeeded or threw.
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
                if (command != null)
                    command.Dispose();
            }
            logger.debug("Exiting FleetVehicleDaoSql.commonSearchVehicle()");
            return ds;
        }
    }
}
