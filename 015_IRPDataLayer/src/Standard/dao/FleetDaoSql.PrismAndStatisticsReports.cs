/*
 * Reads fleet data for statements, notices and yearly statistics reports through the shared
 * _daoImpl helper. Each public method builds a SQL string, sometimes adding optional filters, then
 * opens a connection, creates a parameter array sized to the placeholders it added, and fills the
 * array in a fixed order. It then executes a reader and either maps rows to FleetDto or
 * FleetAndFleetAddrVo objects or reads one count from the first column of the first row. Each
 * public method opens and closes its own connection, command and reader inside the call, so no
 * database state is shared between calls. Failures are logged at fatal level and rethrown as a
 * plain Exception that keeps the original as its inner exception.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
	public partial class FleetDaoSql : BasicDao,FleetDao
	{
        /// <summary>
        /// Returns the fleets whose expiration year equals flExpYr, mapping each row with rsToDto.
        /// The expiration month is added as a filter only when flExpMonth is positive, so passing 0
        /// or a negative month returns every month of that year. An empty list comes back when
        /// nothing matches.
        /// </summary>
        public List<FleetDto> getFleetDtobyExpyYearAndMonth(int flExpYr, int flExpMonth)
        {
            logger.debug("Entering ClassName().getFleetDtobyExpyYearAndMonth()");

            List<FleetDto> models = new List<FleetDto>();
            IDbConnection dbConn = null;
            IDbCommand ps = null;
            IDataReader rs = null;
            String sqlString = "";

            logger.debug("Entering  in FleetDaoSql.getFleetDtobyExpyYearAndMonth()");
            try
            {
                // Counts the optional month parameter so the array below can be sized 1 +
                // paramExpMonth. For example, flExpMonth 3 gives two slots (year, month), while
                // flExpMonth 0 gives one slot (year only).
                int paramExpMonth = 0;

                if (flExpMonth > 0)
                {
                    // The month condition is appended to the end of the base query with AND, so it
                    // depends on the base query ending where another condition can follow.
                    sqlString = SQL_DTO_BY_FLEXPYEAY_MNTHS_D +  " AND Fl.FL_EXP_MM= @FL_EXP_MM";
                    paramExpMonth++;
                }
                else
                {
                    sqlString = SQL_DTO_BY_FLEXPYEAY_MNTHS_D;
                }

                dbConn = _daoImpl.getDatabaseConnection();
                ps = _daoImpl.CreateIDbCommand(dbConn, sqlString);

                // The array size must equal the number of Populate calls below; the year always
                // takes one slot and the month takes one only when it was added to the SQL.
                IDbDataParameter[] paramS = _daoImpl.CreateIDbDataParameter(ps, 1 + paramExpMonth);

                int count = 0;
                // The year always goes to slot 0, and count then advances so the month lands in
                // slot 1 only in the branch that also added @FL_EXP_MM to the SQL.
                _daoImpl.PopulateIDbDataParameter(paramS[count++], "FL_EXP_CCYY", flExpYr);

                if (flExpMonth > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramS[count++], "FL_EXP_MM", flExpMonth);
                }

                // Parameters are attached to the command here, which has to happen before
                // ExecuteReader runs the statement.
                _daoImpl.AddRange(ps, paramS);

                rs = ps.ExecuteReader();

                while (rs.Read())
                {
                    models.Add(rsToDto(rs));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ClassName().getFleetDtobyExpyYearAndMonth():" + ex);
                // The original exception is kept as the inner exception, so callers can still
                // reach the provider error behind the wrapper.
                throw new Exception("Exception in ClassName().getFleetDtobyExpyYearAndMonth():" + ex.Message, ex);
            }
            finally
            {
                // Runs on both success and failure; each resource is null-checked because a
                // failure while opening the connection or creating the command leaves the later
                // variables unset.
                if (ps != null)
                    ps.Dispose();
                if (rs != null)
                    rs.Close();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Exiting ClassName().getFleetDtobyExpyYearAndMonth()");
            return models;
        }


        

        /**
         * This method returns  Fleet Dto for the given criterias
         * for Previous Year.
         * 
         * @param accountNbr 
         * @param fleetNbr
         * @param fleetExpCcYy
         * @param fleetExpMm
         * @return
         * @throws Exception
         */
        public FleetDto fetchFleetDtoPreviousYear(int accountNbr, short fleetNbr,
            short fleetExpCcYy, short fleetExpMm)
        {
            logger.debug("entering FleetDaoSql.fetchFleetDtoPreviousYear()");
            // Stays null when no row matches, so a missing fleet gives the caller null rather than
            // an exception.
            FleetDto model = null;
            IDbConnection dbConn = null;
            IDbCommand ps = null;
            IDataReader rs = null;

            // These input values are used only to build the fatal log message through
            // SerializationUtil.GiveStringOfParas when the query fails.
            Dictionary<string, object> criMap = new Dictionary<string, object>();
            criMap.Add("accountNbr", accountNbr);
            criMap.Add("fleetNbr", fleetNbr);
            criMap.Add("fleetExpCcYy", fleetExpCcYy);
            criMap.Add("fleetExpMm", fleetExpMm);
            
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                ps = _daoImpl.CreateIDbCommand(dbConn,FETCH_FLEET_SQL_PREVIOUS_YEAR);

                // Four slots are filled in the order account, fleet, expiration year, expiration
                // month, using the _IN parameter names that FETCH_FLEET_SQL_PREVIOUS_YEAR is
                // given.
                IDbDataParameter[] paramS = _daoImpl.CreateIDbDataParameter(ps, 4);
                _daoImpl.PopulateIDbDataParameter(paramS[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paramS[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(paramS[2], "FL_EXP_CCYY_IN", fleetExpCcYy);
                _daoImpl.PopulateIDbDataParameter(paramS[3], "FL_EXP_MM_IN", fleetExpMm);
                _daoImpl.AddRange(ps, paramS);

                rs = ps.ExecuteReader();

                // Only the first row is read; any further rows the query returns are ignored.
                if(rs.Read())
                {
                    model = rsToDto(rs);
                }
            }
            catch(Exception sqlex)
            {
                logger.fatal("Exception occured in FleetDaoSql.fetchFleetDtoPreviousYear()-Data[" + SerializationUtil.GiveStringOfParas(criMap) + "]" + sqlex.Message, sqlex);
                throw new Exception("SQLException : FleetDaoSql.fetchFleetDtoPreviousYear() : " + sqlex.Message, sqlex);
            }
          
            finally
            {
                if (rs != null)
                    rs.Close();
                if (ps != null)
                    ps.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("exiting FleetDaoSql.fetchFleetDtoPreviousYear()");
            return model;
        }


        /**
        * THis method is used to fetch Fleet dto for prism notices
        * @param plateNbr
        */
        public List<FleetDto> getFleetDtoForPrism(string plateNbr)
        {
            // Returns every fleet row that GET_Fleet_VEH_4_Prism_SUSP matches for plateNbr, each
            // mapped by rsToDto, or an empty list when there is none.
            logger.debug("entering FleetDaoSql.getFleetDtoForPrism()");
            List<FleetDto> listModels = new List<FleetDto>();
            IDbConnection dbConn = null;
            IDbCommand ps = null;
            IDataReader rs = null;

            // Holds the plate number only so it can appear in the fatal log message if the query
            // fails.
            Dictionary<string, object> criMap = new Dictionary<string, object>();
            criMap.Add("PLATE_NBR", plateNbr); 

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                ps = _daoImpl.CreateIDbCommand(dbConn,GET_Fleet_VEH_4_Prism_SUSP);

                IDbDataParameter[] paramS = _daoImpl.CreateIDbDataParameter(ps, 1);

                _daoImpl.PopulateIDbDataParameter(paramS[0], "PLATE_NBR", plateNbr);
                _daoImpl.AddRange(ps, paramS);

                rs = ps.ExecuteReader(); 
                // Every row is mapped on its own and added in the order the reader returns them.
                while (rs.Read())
                {
                    FleetDto model = rsToDto(rs);
                    listModels.Add(model);
                }
            }
            catch(Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.getFleetDtoForPrism()-Data[" + SerializationUtil.GiveStringOfParas(criMap) + "]" + e.Message, e);
                throw new Exception("SQLException : FleetDaoSql.getFleetDtoForPrism() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (ps != null)
                {
                    ps.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("exiting FleetDaoSql.getFleetDtoForPrism()");
            return listModels;
        }


        /**
       * Method will return all fleets and Fleet address data for given criteria for statements.
       * 
       * @param flExpYear
       * @param fltExpMm
       * @param fltype
       * @return      
       * @throws SQLException
       */
        public List<FleetAndFleetAddrVo> getActiveFleetsAndAddr(short flExpYear,
    short fltExpMm, string fltype, string countyDistribution)
        {
            // Builds the statement query in stages. First, an optional county filter is inserted
            // through string.Format. Next, an optional fleet-type filter is appended. Finally, a
            // latest-address condition and an ORDER BY close the query. One row per matching fleet
            // and address is returned.
            logger.debug("Entering FleetDaoSql.getActiveFleetsAndAddr()");
            List<FleetAndFleetAddrVo> fleetAndFleetAddrVos = new List<FleetAndFleetAddrVo>();
            IDbConnection dbConn = null;
            IDbCommand ps = null;
            IDataReader rs = null;
            string sql = string.Empty;
            int paramSet = 0;

            try
            {
                // GET_ACTIVE_FLEET_AND_ADDRS is used as a composite format string: string.Format
                // below puts either the county condition or an empty string where its format item
                // stands.
                sql = GET_ACTIVE_FLEET_AND_ADDRS;
                string distribQuery = string.Empty;
                // Starts at 2 for the year and month parameters and grows by one for each optional
                // filter. With both a county and a fleet type it reaches 4; with neither it stays
                // at 2.
                int param_count = 2;
                string optionalVal = string.Empty;
                // Added for county distribution code.
                if (StringUtil.isNotBlank(countyDistribution))
                {
                    distribQuery = "AND FL.SRVC_LOCATION = @SRVC_LOCATION ";
                    param_count = param_count + 1;
                }
                // distribQuery is non-blank exactly when countyDistribution was non-blank, so this
                // branch follows the same decision as the check above.
                if (StringUtil.isNotBlank(distribQuery))
                {
                    sql = string.Format(sql, distribQuery);
                }
                else
                {
                    sql = string.Format(sql, string.Empty);
                }

                // The fleet-type condition is appended after the formatted template, and the
                // latest-address subquery and ORDER BY are appended after it. Because of this
                // order, the condition has to come before them.
                if (StringUtil.isNotBlank(fltype))
                {
                    sql = sql + "AND FL.CMV_FL_TYPE=@CMV_FL_TYPE ";
                    param_count = param_count + 1;
                }

                // #9112: To get the latest address based on srvc_ts
                sql = sql + "AND A.ADDR_SRVC_TS = (SELECT Max(ADDR_SRVC_TS) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_FL_ADDR FLAD WHERE  FLAD.CAN = A.CAN AND FLAD.FL_NBR = A.FL_NBR AND FLAD.FL_EXP_CCYY = A.FL_EXP_CCYY AND FLAD.FL_EXP_MM = A.FL_EXP_MM AND FLAD.APP_TYPE_IND = A.APP_TYPE_IND AND FLAD.ADDR_TYPE_IND = A.ADDR_TYPE_IND) ORDER  BY FL.ACCOUNT_NBR, FL.CMV_FL_TYPE,FL.FL_NBR";

                {
                    // At this point the SQL ends with a correlated subquery, matched on CAN, fleet
                    // number, expiration year and month, application type and address type,
                    // followed by ORDER BY account, fleet type and fleet number. Any further
                    // condition added after this point would follow the ORDER BY.
                    dbConn = _daoImpl.getDatabaseConnection();
                    ps = _daoImpl.CreateIDbCommand(dbConn, sql);
                    // The array is sized from param_count, so each increment above must be matched
                    // by exactly one Populate call below.
                    IDbDataParameter[] paramS = _daoImpl.CreateIDbDataParameter(ps, param_count);

                    //Set Parameter value for distrib query if county distribution value is not empty.
                    if (StringUtil.isNotBlank(countyDistribution))
                    {
                        // paramSet is a running slot index. For example, with a county but no
                        // fleet type, the county takes slot 0, the year slot 1 and the month slot
                        // 2.
                        _daoImpl.PopulateIDbDataParameter(paramS[paramSet++], "SRVC_LOCATION", countyDistribution);
                    }
                    // If fleet type passed in include in where clause.
                    if (StringUtil.isNotBlank(fltype))
                    {
                        _daoImpl.PopulateIDbDataParameter(paramS[paramSet++], "CMV_FL_TYPE", fltype);
                    }
                    // Year and month always take the last two slots, after whichever optional
                    // parameters were set.
                    _daoImpl.PopulateIDbDataParameter(paramS[paramSet++], "FL_EXP_CCYY_IN", flExpYear);
                    _daoImpl.PopulateIDbDataParameter(paramS[paramSet++], "FL_EXP_MM_IN", fltExpMm);
                    _daoImpl.AddRange(ps, paramS);
                    rs = ps.ExecuteReader();

                    while (rs.Read())
                    {
                        // Each row is turned into a FleetAndFleetAddrVo by the private mapper
                        // below.
                        fleetAndFleetAddrVos.Add(rsToFleetAndFleetAddrVo(rs));
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  FleetDaoSql.getActiveFleetsAndAddr() " + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.getActiveFleetsAndAddr() @ " + e.Message, e);

            }
            finally
            {
                // All three resources are released whether the query succeeded or threw.
                if (dbConn != null)
                    dbConn.Close();
                if (rs != null)
                    rs.Close();
                if (ps != null)
                    ps.Dispose();
            }

            logger.debug("exiting FleetDaoSql.getActiveFleetsAndAddr()");
            return fleetAndFleetAddrVos;
        }

        /**
         * This method retrieves result set and Populate FleetDto 
         * 
         * @param rs
         * @return
         * @throws SQLException 
         */
        private FleetAndFleetAddrVo rsToFleetAndFleetAddrVo(IDataReader rs)
        {
            // Copies the reader's current row into a new FleetAndFleetAddrVo using the typed
            // getters of _daoImpl, looked up by column name. The caller must already have advanced
            // the reader with Read. The result is null only when the reader itself is null.
            logger.debug("Entering FleetDaoSql.rsToFleetAndFleetAddrVo()");
            FleetAndFleetAddrVo model = null;

            if (rs != null)
            {
                model = new FleetAndFleetAddrVo();
                model.RegistrantName = (_daoImpl.getStringValue(rs, "REGISTRANT_NAME"));
                model.AccountNbr = (_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                model.FleetNbr = (_daoImpl.getShortValue(rs, "FL_NBR"));
                model.UsdotNbr = (_daoImpl.getIntValue(rs, "USDOT_NBR"));
                // CMVFleetType is taken from the FL_CARRIER_TYPE_IND column.
                model.CMVFleetType = (_daoImpl.getStringValue(rs, "FL_CARRIER_TYPE_IND"));
                model.FltExpYear = (_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                model.FltExpMonth = (_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                model.AddressLine1 = (_daoImpl.getStringValue(rs, "ADDR_LINE1"));
                model.City = (_daoImpl.getStringValue(rs, "CITY"));
                model.AddrTypInd = (_daoImpl.getStringValue(rs, "ADDR_TYPE_IND"));
                model.Jur = (_daoImpl.getStringValue(rs, "JUR"));
                model.Zip = (_daoImpl.getStringValue(rs, "ZIP"));
                model.County = (_daoImpl.getStringValue(rs, "CNTY"));
                model.ValidAddressInd = (_daoImpl.getStringValue(rs, "VALID_ADDRESS_IND"));
                // The DBA name comes from FL_DBA_NAME, which the statement query therefore has to
                // select along with the other columns read here.
                model.DBA = _daoImpl.getStringValue(rs, "FL_DBA_NAME");
            }
            logger.debug("exiting FleetDaoSql.rsToFleetAndFleetAddrVo()");
            return model;
        }


        /**
      * This method used to fetch  no of fleets by passing year.And
      * it is common for both IRP and CMV so FL_CARRIER_TYPE_IND 
      * column will passed.
      *  
      * @param year
      * @return
      * @throws SQLException
      */
        public int getNumberOfFleetByYearReport(short year, string flType)
        {
            // Returns the number in the first column of the first row of
            // GET_NO_OF_FLEET_BY_YEAR_REP, filtered by effective year and flType, or 0 when the
            // query yields no row.
            logger.debug("Entering FleetDaoSql.getNumberOfFleetByYearReport()");
            int dtoSize = 0;
            IDbConnection dbConn = null;
            IDbCommand ps = null;
            IDataReader rs = null;

            try
            {
                {

                    dbConn = _daoImpl.getDatabaseConnection();
                    ps = _daoImpl.CreateIDbCommand(dbConn, GET_NO_OF_FLEET_BY_YEAR_REP);

                    // Two slots are filled in the order effective year, then fleet type.
                    IDbDataParameter[] paramS = _daoImpl.CreateIDbDataParameter(ps, 2);

                    _daoImpl.PopulateIDbDataParameter(paramS[0], "FL_EFF_YEAR_IN", year);
                    _daoImpl.PopulateIDbDataParameter(paramS[1], "CMV_FL_TYPE", flType);
                    _daoImpl.AddRange(ps, paramS);

                    rs = ps.ExecuteReader();

                    if (rs.Read())
                    {
                        // Convert.ToInt32 accepts whatever numeric type the provider returns for
                        // the count. A DBNull value throws InvalidCastException, and a value
                        // beyond the int range throws OverflowException; both are caught and
                        // rethrown below.
                        dtoSize = Convert.ToInt32(rs.GetValue(0));
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.getNumberOfFleetByYearReport()" + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.getNumberOfFleetByYearReport() @ " + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (rs != null)
                    rs.Close();
                if (ps != null)
                    ps.Dispose();
            }


            logger.debug("exiting FleetDaoSql.getNumberOfFleetByYearReport()");
            return dtoSize;
        }

        /**
     * This method gets no of fleets by passing year.
     *  
     * @param year
     * @return
     * @throws SQLException
     */
        public int getTotalPowerUnits(short year, string flType)
        {
            // Holds the count read from the first column, and stays 0 when the query returns no
            // row.
            int getTotalPowerUnits = 0;
            logger.debug("Entering FleetDaoSql.getTotalPowerUnits()");
            IDbConnection dbConn = null;
            IDbCommand ps = null;
            IDataReader rs = null;

            string tmp = string.Empty;
            try
            {
                {

                    // flType is compared case-insensitively with the IRP and CMV constants. On a
                    // match, the constant itself is written into the SQL as a quoted literal, so
                    // "irp" is filtered with the constant's own spelling. The caller's text is
                    // never placed in the statement.
                    if (StringUtil.equalsIgnoreCase(flType, Constants.CMV_FLEET_TYPES.IRP))
                    {
                        tmp = GET_TOT_REGISTRANTS + " AND F.CMV_FL_TYPE = '" + Constants.CMV_FLEET_TYPES.IRP + "'";
                    }
                    else if (StringUtil.equalsIgnoreCase(flType, Constants.CMV_FLEET_TYPES.CMV))
                    {
                        tmp = GET_TOT_REGISTRANTS + " AND F.CMV_FL_TYPE = '" + Constants.CMV_FLEET_TYPES.CMV + "'";
                    }
                    else
                    {
                        // Any other value, including null or blank, counts without a fleet-type
                        // condition.
                        tmp = GET_TOT_REGISTRANTS;
                    }
                    dbConn = _daoImpl.getDatabaseConnection();
                    ps = _daoImpl.CreateIDbCommand(dbConn, tmp);

                    // Only the year is bound here, because the fleet type, when used, is already
                    // written into the SQL text.
                    IDbDataParameter[] paramS = _daoImpl.CreateIDbDataParameter(ps, 1);

                    _daoImpl.PopulateIDbDataParameter(paramS[0], "FL_EFF_YEAR_IN", year);

                    _daoImpl.AddRange(ps, paramS);

                    rs = ps.ExecuteReader();

                    if (rs.Read())
                    {
                        getTotalPowerUnits = Convert.ToInt32(rs.GetValue(0));
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.getTotalPowerUnits()" + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.getTotalPowerUnits() @ " + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (rs != null)
                    rs.Close();
                if (ps != null)
                    ps.Dispose();
            }

            logger.debug("exiting FleetDaoSql.getTotalPowerUnits()");
            return getTotalPowerUnits;
        }

        /**
     * This method used to fetch total fleets by passing year.Fleet Status should be 
     * equal to active and Fleet effective year as well.
     * 
     * @param year
     * @return 
     * @throws SQLException
     */
        public int getTotalRegistrants(short year, string flType)
        {
            // Runs GET_TOT_REGISTRANTS with the effective year and flType bound as named
            // parameters, and returns the first column of the first row or 0 when there is no row.
            int getTotalRegistrants = 0;
            logger.debug("Entering FleetDaoSql.getTotalRegistrants()");
            IDbConnection dbConn = null;
            IDbCommand ps = null;
            IDataReader rs = null;

            try
            {

                {

                    dbConn = _daoImpl.getDatabaseConnection();
                    ps = _daoImpl.CreateIDbCommand(dbConn, GET_TOT_REGISTRANTS);

                    // Two slots are filled in the order effective year, then fleet type.
                    IDbDataParameter[] paramS = _daoImpl.CreateIDbDataParameter(ps, 2);

                    _daoImpl.PopulateIDbDataParameter(paramS[0], "FL_EFF_YEAR_IN", year);
                    _daoImpl.PopulateIDbDataParameter(paramS[1], "CMV_FL_TYPE", flType);
                    _daoImpl.AddRange(ps, paramS);

                    rs = ps.ExecuteReader();

                    if (rs.Read())
                    {
                        getTotalRegistrants = Convert.ToInt32(rs.GetValue(0));
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.getTotalRegistrants()" + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.getTotalRegistrants() @ " + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (rs != null)
                    rs.Close();
                if (ps != null)
                    ps.Dispose();
            }

            logger.debug("exiting FleetDaoSql.getTotalRegistrants()");
            return getTotalRegistrants;
        }

        /// <summary>
        /// Completes GET_NO_OF_AUDITS_BY_FEE_CHANGES by appending a comparison with zero:
        /// isFeesChanged true appends "=0" and false appends "&lt;&gt;0". The template therefore
        /// has to end with an expression that can take that comparison. The count is read from the
        /// first column of the first row, or 0 when there is no row.
        /// </summary>
        public int getAuditsResultingInChagesToFee(short year,
    bool isFeesChanged, string flType)
        {
            int getAuditsResultingInChagesToFee = 0;
            logger.debug("Entering FleetDaoSql.getAuditsResultingInChagesToFee()");
            IDbConnection dbConn = null;
            IDbCommand ps = null;
            IDataReader rs = null;
            string sqlString = "";
            if (isFeesChanged)
            {
                sqlString = GET_NO_OF_AUDITS_BY_FEE_CHANGES + "=0";
            }
            else
            {
                sqlString = GET_NO_OF_AUDITS_BY_FEE_CHANGES + "<>0";
            }

            try
            {
                {

                    dbConn = _daoImpl.getDatabaseConnection();
                    ps = _daoImpl.CreateIDbCommand(dbConn, sqlString);

                    // The year and fleet type are bound the same way for either comparison,
                    // because the appended comparison uses no parameter.
                    IDbDataParameter[] paramS = _daoImpl.CreateIDbDataParameter(ps, 2);

                    _daoImpl.PopulateIDbDataParameter(paramS[0], "FL_EFF_YEAR_IN", year);
                    _daoImpl.PopulateIDbDataParameter(paramS[1], "CMV_FL_TYPE", flType);
                    _daoImpl.AddRange(ps, paramS);

                    rs = ps.ExecuteReader();

                    if (rs.Read())
                    {
                        getAuditsResultingInChagesToFee = Convert.ToInt32(rs.GetValue(0));
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.getAuditsResultingInChagesToFee()" + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.getAuditsResultingInChagesToFee() @ " + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (rs != null)
                    rs.Close();
                if (ps != null)
                    ps.Dispose();
            }

            logger.debug("exiting FleetDaoSql.getAuditsResultingInChagesToFee()");
            return getAuditsResultingInChagesToFee;
        }

        /// <summary>
        /// Counts fleets from GET_NO_OF_RENEWED_FLEET_BY_YEAR for an effective year and fleet type,
        /// further limited by a condition on SUP_TYPE_IND that _daoImpl.addQueryArray builds from
        /// the suptype array. The count is read from the first column of the first row, or 0 when
        /// there is none.
        /// </summary>
        public int getNumberOfFleetBySuptypeAndYear(short Year, string[] suptype, string flType)
        {
            int getNumberOfFleetBySuptypeAndYear = 0;
            logger.debug("Entering FleetDaoSql.getNumberOfFleetBySuptypeAndYear()");
            IDbConnection dbConn = null;
            IDbCommand ps = null;
            IDataReader rs = null;
            Dictionary<String, object> criMap = new Dictionary<String, object>();
            criMap.Add("suptype", suptype);
            criMap.Add("flType", flType);
            try
            {
                string sqlString = GET_NO_OF_RENEWED_FLEET_BY_YEAR;

                // The generated SUP_TYPE_IND condition is joined with AND to the end of the base
                // query, so it comes after every condition the base query already has.
                sqlString = sqlString + " AND " + _daoImpl.addQueryArray("SUP_TYPE_IND", suptype, true);

                logger.debug("Entering VehicleSupplementDaoSql.getNumberOfFleetBySuptypeAndYear()");

                dbConn = _daoImpl.getDatabaseConnection();
                ps=_daoImpl.CreateIDbCommand(dbConn,sqlString);
                // Only the year and fleet type are bound here; the supplement types are carried by
                // the text that addQueryArray produced.
                IDbDataParameter[] paramS = _daoImpl.CreateIDbDataParameter(ps, 2);

                _daoImpl.PopulateIDbDataParameter(paramS[0], "FL_EFF_YEAR_IN", Year);
                _daoImpl.PopulateIDbDataParameter(paramS[1], "CMV_FL_TYPE", flType);
                _daoImpl.AddRange(ps, paramS);

                rs = ps.ExecuteReader();

                if (rs.Read())
                {
                    getNumberOfFleetBySuptypeAndYear = Convert.ToInt32(rs.GetValue(0));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.getNumberOfFleetBySuptypeAndYear()" + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.getNumberOfFleetBySuptypeAndYear() @ " + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (rs != null)
                    rs.Close();
                if (ps != null)                
                    ps.Dispose();
            }

            logger.debug("exiting VehicleSupplementDaoSql.getNumberOfFleetBySuptypeAndYear()");
            return getNumberOfFleetBySuptypeAndYear;
        }

        public List<FleetDto> getOriginalsNotPaidRecords(short flExpYear, short fleetExpMM, string fltype)
        {
            logger.debug("Entering FleetDaoSql.getOriginalsNotPaidRecords()");
            List<FleetDto> fleetDtos = new List<FleetDto>();
            IDbConnection dbConn = null;
            IDbCommand ps = null;
            IDataReader rs = null;

            // The base statement ends right after the month placeholder with a trailing space, so
            // the optional fleet-type condition and the fixed tail can both be appended directly.
            string sql = @"SELECT CL.BUS_NAME,
       INV.INVOICE_AMT_DUE_USD,
       INV.INVOICE_ADJ_AMT_USD,
       SUP.ACCOUNT_NBR,
	   SUP.FL_NBR,
       SUP.FL_EXP_MM,
       FL.FL_CARRIER_TYPE_IND,
       FL.USDOT_NBR,
       SUP.LAST_UPD_USERID,
       C.REG_TYPE,
       C.CARRIER_TYPE,
        FL.CMV_FL_TYPE,
       FL.FL_DBA_NAME,
CASE
    WHEN REG_TYPE IN ('C', 'L', 'P')
    THEN 'B'
    ELSE 'I'
END AS CUSTOMER_TYPE,
CL.BUS_NAME AS NAME
FROM   " + SCHEMA_TRANS + @".MCS_IR_FL FL,
       " + SCHEMA_TRANS + @".MCS_IR_SUP SUP,
       " + SCHEMA_TRANS + @".MCS_INVOICE INV,
       " + SCHEMA_TRANS + @".MCS_BUS_CLIENT CL,
       " + SCHEMA_TRANS + @".MCS_CLIENT C,
       " + SCHEMA_TRANS + @".MCS_IR_CLIENT IC
WHERE   FL.ACCOUNT_NBR = SUP.ACCOUNT_NBR      
       AND FL.FL_NBR = SUP.FL_NBR
       AND FL.FL_EXP_CCYY = SUP.FL_EXP_CCYY
       AND FL.FL_EXP_MM = SUP.FL_EXP_MM
       AND INV.INVOICE_NBR = SUP.INVOICE_NBR
       AND FL.ACCOUNT_NBR = IC.ACCOUNT_NBR
       AND IC.CAN = CL.CAN
       AND FL.FL_EXP_CCYY = @FL_EXP_CCYY_IN
       And FL.FL_EXP_MM = @FL_EXP_MM_IN ";
            // Serves as the parameter count: 2 for year and month, or 3 when fltype is non-blank,
            // in which case fltype takes slot 2.
            int paramSetPosition = 2;
            if (StringUtil.isNotBlank(fltype))
            {
                // No trailing space is added here, because the tail appended next begins with "
                // AND" and provides the separation.
                sql = sql + "And FL.CMV_FL_TYPE=@fltype";
                paramSetPosition = paramSetPosition + 1;
            }

            // The tail joins CL and C to the supplement's account and keeps only the client rows
            // with the highest UID1 for that account, using two correlated subqueries. Inside each
            // subquery, the alias C names that subquery's own table.
            sql = sql + " AND SUP.SUP_TYPE_IND in ('AAC','AFL','RWC') AND SUP.SUP_STAT_IND ='I' AND CL.CAN = SUP.ACCOUNT_NBR AND CL.CAN=C.CAN AND CL.UID1 = (SELECT Max(UID1) FROM   " + SCHEMA_TRANS + @".MCS_BUS_CLIENT C WHERE  C.CAN = SUP.ACCOUNT_NBR)  AND C.UID1 = (SELECT Max(UID1) FROM   " + SCHEMA_TRANS + @".MCS_CLIENT C WHERE  C.CAN = SUP.ACCOUNT_NBR) ORDER BY SUP.ACCOUNT_NBR, SUP.FL_NBR";

            try
            {


                dbConn = _daoImpl.getDatabaseConnection();
                ps = _daoImpl.CreateIDbCommand(dbConn, sql);

                IDbDataParameter[] paramS = _daoImpl.CreateIDbDataParameter(ps, paramSetPosition);
                // Year and month fill the first two slots, matching the two placeholders that are
                // always present in the base statement.
                _daoImpl.PopulateIDbDataParameter(paramS[0], "FL_EXP_CCYY_IN", flExpYear);
                _daoImpl.PopulateIDbDataParameter(paramS[1], "FL_EXP_MM_IN", fleetExpMM);

                if (StringUtil.isNotBlank(fltype))
                    _daoImpl.PopulateIDbDataParameter(paramS[2], "fltype", fltype);

                _daoImpl.AddRange(ps, paramS);

                rs = ps.ExecuteReader(); 
                // Each row is mapped by hand rather than through rsToDto, reading only the columns
                // this query selects.
                while (rs.Read())
                {
                    FleetDto fleetValues = new FleetDto();
                    fleetValues.InvoiceAmtDue= _daoImpl.getDecimalValue(rs, "INVOICE_AMT_DUE_USD");
                    // NAME is the alias the query gives to CL.BUS_NAME, so the registrant name is
                    // the business client's name.
                    fleetValues.RegistrantName=(_daoImpl.getStringValue(rs, "NAME"));

                    fleetValues.FleetNbr= (_daoImpl.getShortValue(rs, "FL_NBR"));
                    fleetValues.FltType= (_daoImpl.getStringValue(rs, "FL_CARRIER_TYPE_IND"));
                    fleetValues.UsdotNbr= (_daoImpl.getIntValue(rs, "USDOT_NBR"));
                    fleetValues.FltExpMonth= (_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                    fleetValues.AccountNbr= (_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                    fleetValues.UserId= (_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                    // CustomerType is filled from the CARRIER_TYPE column of the client row.
                    fleetValues.CustomerType= (_daoImpl.getStringValue(rs, "CARRIER_TYPE"));
                    fleetValues.DBA = _daoImpl.getStringValue(rs, "FL_DBA_NAME");
                    fleetValues.CMVFleetType= (_daoImpl.getStringValue(rs, "CMV_FL_TYPE"));
                    fleetDtos.Add(fleetValues);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  FleetDaoSql.getOriginalsNotPaidRecords() " + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.getOriginalsNotPaidRecords() @ " + e.Message, e);

            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
                if (rs != null)
                    rs.Close();
                if (ps != null)
                    ps.Dispose();
            }
            logger.debug("exiting FleetDaoSql.getOriginalsNotPaidRecords()");
            return fleetDtos;
        }

        /// <summary>
        /// Returns the fleets that GET_FLEET_ACCORDING_PAYMENT_DT selects for one year, each mapped
        /// by rsToDto, or an empty list when none match.
        /// </summary>
        public List<FleetDto> getFleetDtoAccordingPaymentDt(short paymentYear)
        {
            logger.debug("Entering FleetDaoSql.getFleetDtoAccordingPaymentDt()");
            List<FleetDto> fleetDtos = new List<FleetDto>();
            IDbConnection dbConn = null;
            IDbCommand ps = null;
            IDataReader rs = null;

            try
            { 
                dbConn = _daoImpl.getDatabaseConnection();
                ps=_daoImpl.CreateIDbCommand(dbConn,GET_FLEET_ACCORDING_PAYMENT_DT);

                IDbDataParameter[] paramS = _daoImpl.CreateIDbDataParameter(ps, 1);
                // The value bound to the PAYMENT_DT parameter is the short year number itself, so
                // the query has to compare it with a year value.
                _daoImpl.PopulateIDbDataParameter(paramS[0], "PAYMENT_DT", paymentYear);
                _daoImpl.AddRange(ps, paramS);

                rs = ps.ExecuteReader();

                while (rs.Read())
                {
                    fleetDtos.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  FleetDaoSql.getFleetDtoAccordingPaymentDt() " + e.Message, e);
                throw new Exception("Exception @ FleetDaoSql.getFleetDtoAccordingPaymentDt() @ " + e.Message, e);
            }
            finally
            {
                // All three resources are released on every path, and the list, which may be
                // empty, is returned only when no exception was thrown.
                if (dbConn != null)
                    dbConn.Close();
                if (rs != null)
                    rs.Close();
                if (ps != null)
                    ps.Dispose();
            }
            logger.debug("exiting FleetDaoSql.getFleetDtoAccordingPaymentDt()");
            return fleetDtos;
        }
	}
}
