/*
 * Runs SQL searches over the fleet vehicle, registration, vehicle and vehicle supplement tables
 * for a permit search, a USDOT inquiry, a prepass lookup by vehicle id, and two audit reports. The
 * two paged searches build a WHERE tail from optional filters, where -1 or a null or empty string
 * means no filter. They count the placeholders they add, fill a parameter array in a matching
 * order, and then ask _daoImpl for a total row count and a paged command that fills a DataSet. The
 * other three methods run fixed command constants with fixed parameter lists and map each reader
 * row to a DTO or VO. Every method gets its connection from _daoImpl, logs any failure as fatal,
 * rethrows it as a new Exception with the original as inner exception, and closes the connection
 * and reader in finally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util.IRP;

using IRPDataLayer.Standard.Dao;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Title : FleetVehicleDaoSql.cs 
    /// Description : DataAccessObject layer methods
    /// </summary>	
    public partial class FleetVehicleDaoSql : BasicDao, FleetVehicleDao
    {
        /// <summary>
        /// Returns one page of fleet vehicles for the permit search as a DataSet. Numeric filters
        /// equal to -1 and string filters that are null or empty are left out of the WHERE clause.
        /// totalCount is passed by ref: -1 asks for a recount, and any other value is reused as is.
        /// </summary>
        public DataSet commonSearchVehicleforPermit(int accountNo, int usdotNbr, short fleetNo,
                       short fleetExpMonth, short fleetExpYear, string vinId, string plateNbr, string titleNbr, string unitNo, string vehStatus,
                        int currentindex, string sortExpression, SortDirection SortDirection,
                        int count, ref int totalCount, int systemVIN)
        {
            logger.debug("Entering FleetVehicleDaoSql.commonSearchVehicleforPermit()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            IDbDataAdapter adapt = null;
            ArrayList arr = new ArrayList();
            // para_len counts the placeholders added to the WHERE tail and sizes the parameter
            // array. j is the running index used while filling that array.
            int para_len = 0, j = 0;
            DataSet dSet = new DataSet();

            try
            {

                adapt = _daoImpl.CreateIDbDataAdapter();
                String sortDirection = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";
                //Local variables	

                string query = "";
                string sqlId1 = "";

                // The select list combines columns from all four joined tables, with SUP_NBR taken
                // from the supplement row chosen by the subquery below.
                sqlId1 = @"SELECT A.VEH_STATUS_IND, A.VEH_SRVC_TS, A.SEQ_NBR, 
                      A.ACCOUNT_NBR,A.FL_NBR, A.FL_EXP_MM,A.FL_EXP_CCYY,B.UNIT_NBR,B.PLATE_NBR,B.TITLE_NBR,B.OWNER_NAME,B.REG_ID,d.SUP_NBR,A.VEH_ID,B.REG_STATUS_CD, C.VIN_ID,C.PHX_VEH_ID, B.MCSIP_LEVEL, C.LCS_VEHICLE_STATUS,C.MODEL_MAKE_IND,C.MODEL_CCYY";


                // The correlated subquery keeps, for each vehicle in a fleet and expiry period,
                // only the supplement row with the highest SUP_NBR among supplements whose
                // MCS_IR_SUP status is P, C or R. The trailing condition A.VEH_STATUS_IND = 'A' is
                // applied on every call, whatever filters are passed.
                string sql = " FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH A, " + SCHEMA_TRANS + ".MCS_IR_REG B ," + SCHEMA_TRANS + ".MCS_IR_VEH C," + SCHEMA_TRANS + ".MCS_IR_VEH_SUP D" +
                        @" WHERE A.ACCOUNT_NBR = D.ACCOUNT_NBR 
                           AND A.FL_NBR = D.FL_NBR 
                           AND A.FL_EXP_CCYY = D.FL_EXP_CCYY 
                           AND A.FL_EXP_MM = D.FL_EXP_MM
                           AND D.SUP_NBR = (SELECT Max(VS.SUP_NBR)
                                FROM  " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS,\r\n                                       " + SCHEMA_TRANS + @".MCS_IR_SUP S
                                WHERE  VS.ACCOUNT_NBR = S.ACCOUNT_NBR
                                       AND VS.FL_NBR = S.FL_NBR
                                       AND VS.FL_EXP_CCYY = S.FL_EXP_CCYY
                                       AND VS.FL_EXP_MM = S.FL_EXP_MM
                                       AND VS.SUP_NBR = S.SUP_NBR
                                       AND VS.ACCOUNT_NBR = D.ACCOUNT_NBR
                                       AND VS.FL_NBR = D.FL_NBR
                                       AND VS.FL_EXP_CCYY = D.FL_EXP_CCYY
                                       AND VS.FL_EXP_MM = D.FL_EXP_MM
                                       AND VS.VEH_ID = A.VEH_ID
                                       AND S.SUP_STAT_IND IN ( 'P', 'C', 'R' ))
                           AND A.VEH_ID=D.VEH_ID
                           AND B.REG_ID=D.REG_ID  AND  C.VEH_ID=D.VEH_ID and C.SEQ_NBR=D.SEQ_NBR and A.VEH_STATUS_IND = 'A' ";
                // query starts as a single space so that it can be concatenated directly after the
                // base WHERE text. Each optional condition is added to it through
                // ConcateSqlQueryUtil.concateSqlQuery.
                query = " ";

                // -1 is the "not supplied" sentinel for the numeric filters. For example,
                // accountNo = 1234 with fleetNo = -1 adds only the account condition, and para_len
                // becomes 1.
                if (accountNo != -1)
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " A.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    para_len++;
                }


                if (usdotNbr != -1)
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " B.USDOT_NBR = @USDOT_NBR_IN ");
                    para_len++;
                }


                if (fleetNo != -1)
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " A.FL_NBR = @FL_NBR_IN ");
                    para_len++;
                }

                if (fleetExpMonth != -1)
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " A.FL_EXP_MM = @FL_EXP_MM_IN ");
                    para_len++;
                }

                if (fleetExpYear != -1)
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " A.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    para_len++;
                }
                // String filters are skipped when null or empty. A value made only of spaces is
                // not empty, so it still adds a condition.
                if (vinId != null && !vinId.Equals(""))
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, "C.VIN_ID = @VIN_ID_IN  ");
                    para_len++;
                }
                if (plateNbr != null && !plateNbr.Equals(""))
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, "B.PLATE_NBR = @PLATE_NBR_IN");
                    para_len++;
                }

                if (titleNbr != null && !titleNbr.Equals(""))
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, "B.TITLE_NBR = @TITLE_NBR_IN ");
                    para_len++;
                }

                if (unitNo != null && !unitNo.Equals(""))
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, "B.UNIT_NBR = @UNIT_NBR_IN ");
                    para_len++;
                }

                if (vehStatus != null && !vehStatus.Equals(""))
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " C.LCS_VEHICLE_STATUS = @LCS_VEHICLE_STATUS");
                    para_len++;
                }

                if (systemVIN != -1)
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " C.PHX_VEH_ID = @PHX_VEH_ID");
                    para_len++;
                }
                // The final text is the select list, then the fixed FROM/WHERE, then the optional
                // conditions. The same string is used for both the count and the paged fetch.
                string sqlId = sqlId1 + sql + query;

                conn = _daoImpl.getDatabaseConnection();

                stmt = _daoImpl.CreateIDbCommand(conn, sqlId);

                // The array holds exactly para_len slots, so each populate branch below must
                // mirror a clause branch above. Example: accountNo = 1234 and vinId = "X1" give
                // para_len = 2, with param[0] = ACCOUNT_NBR_IN and param[1] = VIN_ID_IN. Adding a
                // clause without its matching populate branch, or the reverse, leaves a slot
                // unfilled or overruns the array.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(stmt, para_len);

                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "ACCOUNT_NBR_IN", accountNo);
                }
                if (usdotNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "USDOT_NBR_IN", usdotNbr);
                }
                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "FL_NBR_IN", fleetNo);
                }
                if (fleetExpMonth != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "FL_EXP_MM_IN", fleetExpMonth);
                }
                if (fleetExpYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "FL_EXP_CCYY_IN", fleetExpYear);
                }
                if (vinId != null && !vinId.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "VIN_ID_IN", vinId);
                }
                if (titleNbr != null && !titleNbr.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "TITLE_NBR_IN", titleNbr);
                }

                if (plateNbr != null && !plateNbr.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "PLATE_NBR_IN", plateNbr);
                }

                if (unitNo != null && !unitNo.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "UNIT_NBR_IN", unitNo);
                }

                if (vehStatus != null && !vehStatus.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "LCS_VEHICLE_STATUS", vehStatus);
                }

                if (systemVIN != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "PHX_VEH_ID", systemVIN);
                }

                // The total is computed only when the caller passes -1. Callers can hand back the
                // returned count on later pages to skip the count query.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, param, sqlId);
                }
                // givePaged builds the select command from the same parameters, using the page
                // start index, page size, sort column and the "ASC"/"DESC" text derived above.
                // Fill then runs that command into dSet.
                adapt.SelectCommand = _daoImpl.givePaged(conn, param, sqlId, currentindex, count, sortExpression, sortDirection, totalCount);
                
                adapt.Fill(dSet);

            }
            catch (Exception e)
            {

                logger.fatal("Exception occured in FleetVehicleDaoSql.commonSearchVehicleforPermit() @ " +
                    e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoSql.commonSearchVehicleforPermit() @ " +
                            e.Message, e);
            }
            finally
            {
                // Cleanup runs on success and after the rethrow in catch alike. Each object is
                // closed only if it was assigned before any failure.
                if (conn != null) { conn.Close(); }
                if (rs != null) { rs.Close(); }
                if (stmt != null) { stmt.Dispose(); }
            }
            logger.debug("Exiting FleetVehicleDaoSql.commonSearchVehicleforPermit()");

            return dSet;

        }
        /// <summary>
        /// Looks up supplement data for one vehicle id using the FETCH_VEH_SUPP_DTO_VEH_ID command.
        /// The result is a list so callers can test for an empty result.
        /// </summary>
        public List<FleetVehicleDto> fetchfleetVehSuppDtosbyVehIdForPrePass(int vehId)
        {
            logger.debug("Entering FleetVehicleDaoSql.fetchfleetVehSuppDtosbyVehIdForPrePass()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            List<FleetVehicleDto> fleetVehSuppDtos = new List<FleetVehicleDto>();
            // parms exists only to feed the parameter values into the fatal log message if the
            // query fails.
            Dictionary<string, object> parms = new Dictionary<string, object>();
            parms.Add("vehId", vehId);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, FETCH_VEH_SUPP_DTO_VEH_ID);

                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(stmt, 1);
                // The method argument vehId binds to the placeholder name VEH_ID. AddRange
                // attaches the populated parameter to the command before it executes.
                _daoImpl.PopulateIDbDataParameter(param[0], "VEH_ID", vehId);

                _daoImpl.AddRange(stmt, param);

                rs = stmt.ExecuteReader();

                // Only the first row is read. The returned list therefore holds zero or one DTO,
                // however many rows the query returns.
                if (rs.Read())
                {
                    fleetVehSuppDtos.Add(rsToDto(rs));
                }

            }
            catch (Exception e)
            {

                logger.fatal("Exception in FleetVehicleDaoSql.fetchfleetVehSuppDtosbyVehIdForPrePass() - Data[" +
                SerializationUtil.GiveStringOfParas(parms) + "] Exception @" +
                e.Message, e);
                throw new Exception("Exception in FleetVehicleDaoSql.fetchfleetVehSuppDtosbyVehIdForPrePass() Exception @" +
                e.Message, e);
            }
            finally
            {
                if (conn != null) { conn.Close(); }
                if (rs != null) { rs.Close(); }
            }
            logger.debug("Exiting FleetVehicleDaoSql.fetchfleetVehSuppDtosbyVehIdForPrePass()");

            return fleetVehSuppDtos;

        }

        /// <summary>
        /// Lists the fleet vehicle keys for one account, fleet and expiry month across a range of
        /// expiry years, using the GET_FL_VEH_DETAILS_FOR_AUDIT_REPORT command.
        /// </summary>
        public FleetVehicleDto[] getVehicleDetailForAuditReport(
            int accountNbr, short fleetNbr, short fleetExpMm, short toExpYear, short fromExpYear)
        {

            List<FleetVehicleDto> fleetVehicleList = new List<FleetVehicleDto>();
            FleetVehicleDto fleetVehDto = null;
            logger.debug("Entering FleetVehicleDaoSql.getVehicleDetailForAuditReport()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                stmt = _daoImpl.CreateIDbCommand(conn, GET_FL_VEH_DETAILS_FOR_AUDIT_REPORT);

                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(stmt, 5);

                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_MM", fleetExpMm);
                // The year bounds bind by name: toExpYear goes to FL_EXP_CCYY2 and fromExpYear
                // goes to FL_EXP_CCYY1. Swapping the arguments swaps which bound each placeholder
                // receives.
                _daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_CCYY2", toExpYear);
                _daoImpl.PopulateIDbDataParameter(param[4], "FL_EXP_CCYY1", fromExpYear);

                _daoImpl.AddRange(stmt, param);


                rs = stmt.ExecuteReader();

                // Each row becomes a new DTO that carries only the account, fleet, expiry year,
                // expiry month and vehicle id.
                while (rs.Read())
                {
                    fleetVehDto = new FleetVehicleDto();
                    fleetVehDto.setAccountNo(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                    fleetVehDto.setFltNbr(_daoImpl.getShortValue(rs, "FL_NBR"));
                    fleetVehDto.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                    fleetVehDto.setFltExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                    fleetVehDto.setVehId(_daoImpl.getIntValue(rs, "VEH_ID"));

                    fleetVehicleList.Add(fleetVehDto);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetVehicleDaoSql.getVehicleDetailForAuditReport()", e);
                throw new Exception("SQLException : FleetVehicleDaoSql.getVehicleDetailForAuditReport() : " + e.Message, e);
            }
            finally
            {

                if (conn != null) { conn.Close(); }
                if (rs != null) { rs.Close(); }
            }
            logger.debug("Exiting FleetVehicleDaoSql.getVehicleDetailForAuditReport()");
            // When no rows match, the result is an empty array, not null.
            return fleetVehicleList.ToArray();
        }

        /// <summary>
        /// This overload runs GET_FL_VEH_DETAILS_FOR_AUDIT_REPORT_new2 for an audit sample. It
        /// passes the sample id, the number of vehicles wanted and three limits bound as LARGE,
        /// MEDIUM and SMALL, and returns one AuditReportVO per row.
        /// </summary>
        public List<AuditReportVO> getVehicleDetailForAuditReport(int SampleId, int L_limit, int M_limit, int S_limit, int noOfSampleVehicle)
        {
            List<AuditReportVO> veh = new List<AuditReportVO>();
            logger.debug("Entering FleetVehicleDaoSql.getVehicleDetailForAuditReport()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            AuditReportVO auditvo = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, GET_FL_VEH_DETAILS_FOR_AUDIT_REPORT_new2);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(param[0], "SAMPLE_ID", SampleId);
                // noOfSampleVehicle binds to the COUNT placeholder. The three limits follow in the
                // order L, M, S.
                _daoImpl.PopulateIDbDataParameter(param[1], "COUNT", noOfSampleVehicle);
                _daoImpl.PopulateIDbDataParameter(param[2], "LARGE", L_limit);
                _daoImpl.PopulateIDbDataParameter(param[3], "MEDIUM", M_limit);
                _daoImpl.PopulateIDbDataParameter(param[4], "SMALL", S_limit);
                _daoImpl.AddRange(stmt, param);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    // Fleet number, expiry year and month are read as int here, whereas the other
                    // overload reads them as short. The added and deleted dates are kept as
                    // strings exactly as the reader returns them.
                    auditvo = new AuditReportVO();
                    auditvo.setAccountNo(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                    auditvo.setFleetNo(_daoImpl.getIntValue(rs, "FL_NBR"));
                    auditvo.setFleetExpYr(_daoImpl.getIntValue(rs, "FL_EXP_CCYY"));
                    auditvo.setFleetExpMm(_daoImpl.getIntValue(rs, "FL_EXP_MM"));
                    auditvo.setUnitNo(_daoImpl.getStringValue(rs, "UNIT_NBR"));
                    auditvo.setAddedDate(_daoImpl.getStringValue(rs, "ADDED_DATE"));
                    auditvo.setDeletedDate(_daoImpl.getStringValue(rs, "DELETE_DATE"));
                    auditvo.setVin(_daoImpl.getStringValue(rs, "VIN_ID"));
                    auditvo.setWeight(_daoImpl.getIntValue(rs, "MAX_GROSS_WGT_LBS"));
                    auditvo.setUsDotNbr(_daoImpl.getIntValue(rs, "USDOT_NBR"));
                    auditvo.setModelYr(_daoImpl.getStringValue(rs, "MODEL_CCYY"));
                    auditvo.setType(_daoImpl.getStringValue(rs, "BODY_STYLE_IND"));
                    auditvo.setMake(_daoImpl.getStringValue(rs, "MODEL_MAKE_IND"));
                    auditvo.setFuelTypeInd(_daoImpl.getStringValue(rs, "FUEL_TYPE_IND"));
                    veh.Add(auditvo);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetVehicleDaoSql.getVehicleDetailForAuditReport()", e);
                throw new Exception("SQLException : FleetVehicleDaoSql.getVehicleDetailForAuditReport() : " + e.Message, e);
            }
            finally
            {

                if (conn != null) { conn.Close(); }
                if (rs != null) { rs.Close(); }
            }
            logger.debug("Exiting FleetVehicleDaoSql.getVehicleDetailForAuditReport()");
            return veh;
        }



        /// <summary>
        ///	Searches fleet vehicles for the USDOT inquiry, excluding trailer body types.
        /// </summary>
        public DataSet commonSearchVehicleUsdotInq(int accountNo, int usdotNbr, short fleetNo,
        short fleetExpYear, short fleetExpMnth, string vinId, string plateNbr, string titleNbr, string unitNo, string vehStatus, string fuelType,
         int currentindex, string sortExpression, SortDirection SortDirection,
        int count, ref int totalCount, string fleetType)
        {
            // Unlike the permit search, this search also joins the fleet and client tables and can
            // filter by fuel type and fleet carrier type. Its status filter becomes fixed literal
            // conditions instead of a bound parameter, and it can append an ORDER BY to the SQL
            // text.
            logger.debug("Entering FleetVehicleDaoSql.commonSearchVehicleUsdotInq()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            IDbDataAdapter adapt = null;
            ArrayList arr = new ArrayList();
            int para_len = 0, j = 0;
            DataSet dSet = new DataSet();

            try
            {
                adapt = _daoImpl.CreateIDbDataAdapter();
                String sortDirection = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";
                //Local variables	

                string query = "";
                string sqlId1 = "";

                // The extra columns come from the fleet row (F), the client row (CL) and the
                // account client row (AC), so callers see fleet and client status beside each
                // vehicle.
                sqlId1 = @"SELECT A.VEH_STATUS_IND, A.VEH_SRVC_TS, A.SEQ_NBR, 
                      A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_MM,A.FL_EXP_CCYY,B.UNIT_NBR,B.PLATE_NBR,B.TITLE_NBR,d.SUP_NBR,A.VEH_ID,B.REG_STATUS_CD, C.VIN_ID,C.PHX_VEH_ID, B.MCSIP_LEVEL, C.LCS_VEHICLE_STATUS,C.MODEL_MAKE_IND,C.MODEL_CCYY,C.FUEL_TYPE_IND, F.CMV_FL_TYPE , F.FL_STATUS_IND, CL.CLIENT_STATUS , AC.AC_STAT_IND, F.FL_CARRIER_TYPE_IND ";

                // The supplement subquery keeps the row with the highest SUP_NBR for each account,
                // fleet, expiry and vehicle, with no status restriction. The client subquery
                // keeps, for each CAN, only the MCS_CLIENT row with the highest UID1, so each
                // vehicle joins to one client row. No vehicle status is fixed here, so deleted
                // vehicles can appear unless a status filter is given.
                string sql = " FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH A, " + SCHEMA_TRANS + ".MCS_IR_REG B ," + SCHEMA_TRANS + ".MCS_IR_VEH C," + SCHEMA_TRANS + ".MCS_IR_VEH_SUP D," + SCHEMA_TRANS + ".MCS_IR_FL F , " + SCHEMA_TRANS + ".MCS_CLIENT CL , " + SCHEMA_TRANS + ".MCS_IR_CLIENT AC" +
                        @" WHERE  A.VEH_ID = C.VEH_ID
                           AND A.SEQ_NBR = C.SEQ_NBR       
                           AND A.REG_ID = B.REG_ID
                           AND D.REG_ID = B.REG_ID 
                           AND D.ACCOUNT_NBR = B.ACCOUNT_NBR
                           AND D.FL_NBR = B.FL_NBR
                           AND D.FL_EXP_CCYY = B.FL_EXP_CCYY
                           AND D.FL_EXP_MM = B.FL_EXP_MM  
                           AND D.SUP_NBR = (SELECT MAX(SUP_NBR) FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR=D.ACCOUNT_NBR
			                                AND FL_NBR=D.FL_NBR
			                                AND FL_EXP_CCYY=D.FL_EXP_CCYY
			                                AND FL_EXP_MM=D.FL_EXP_MM
			                                AND VEH_ID=D.VEH_ID)     
                           AND D.ACCOUNT_NBR = f.ACCOUNT_NBR
                           AND F.FL_NBR = D.FL_NBR
                           AND F.FL_EXP_CCYY = D.FL_EXP_CCYY
                           AND F.FL_EXP_MM = D.FL_EXP_MM
                           AND AC.ACCOUNT_NBR = F.ACCOUNT_NBR
                           AND CL.CAN = AC.CAN
                           AND CL.UID1 = (SELECT Max(UID1)
                            FROM  " + SCHEMA_TRANS + @".MCS_CLIENT
                            WHERE  CAN = CL.CAN) ";
                query = " ";

                if (accountNo != -1)
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " A.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    para_len++;
                }


                if (usdotNbr != -1)
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " B.USDOT_NBR = @USDOT_NBR_IN ");
                    para_len++;
                }


                if (fleetNo != -1)
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " A.FL_NBR = @FL_NBR_IN ");
                    para_len++;
                }

                if (fleetExpYear != -1)
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " A.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    para_len++;
                }

                if (fleetExpMnth != -1)
                {
                    // Here the month placeholder is named @FL_EXP_MM, without the _IN suffix. The
                    // populate step below uses the matching name FL_EXP_MM.
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " A.FL_EXP_MM = @FL_EXP_MM ");
                    para_len++;
                }
                if (vinId != null && !vinId.Equals(""))
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " C.VIN_ID = @VIN_ID_IN  ");
                    para_len++;
                }
                if (plateNbr != null && !plateNbr.Equals(""))
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " B.PLATE_NBR = @PLATE_NBR_IN");
                    para_len++;
                }

                if (titleNbr != null && !titleNbr.Equals(""))
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " B.TITLE_NBR = @TITLE_NBR_IN ");
                    para_len++;
                }

                if (unitNo != null && !unitNo.Equals(""))
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " B.UNIT_NBR = @UNIT_NBR_IN ");
                    para_len++;
                }

                // The status is compared case-insensitively, after trimming, with the first letter
                // of the ACTIVE, SUSPENDED and DELETED constants. The first two both require
                // VEH_STATUS_IND 'A' and are split by REG_STATUS_CD 'SUS'. These conditions are
                // literal text, so para_len is not increased, and a value matching none of the
                // three adds no condition.
                if (vehStatus != null && !vehStatus.Equals(""))
                {
                    if (StringUtil.equalsIgnoreCase(vehStatus.Trim(), Constants.VehicleStatus.ACTIVE.Substring(0, 1)))
                    {
                        query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " A.VEH_STATUS_IND='A' and B.REG_STATUS_CD!='SUS' ");
                    }
                    else if (StringUtil.equalsIgnoreCase(vehStatus.Trim(), Constants.VehicleStatus.SUSPENDED.Substring(0, 1)))
                    {
                        query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " A.VEH_STATUS_IND = 'A' and B.REG_STATUS_CD='SUS' ");
                    }
                    else if (StringUtil.equalsIgnoreCase(vehStatus.Trim(), Constants.VehicleStatus.DELETED.Substring(0, 1)))
                    {
                        query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " A.VEH_STATUS_IND='D' ");
                    }
                }

                if (fuelType != null && !fuelType.Equals(""))
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " (C.FUEL_TYPE_IND = @FUEL_TYPE_IND)");
                    para_len++;
                }
                if (fleetType != null && !fleetType.Equals(""))
                {
                    query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " (F.FL_CARRIER_TYPE_IND = @FL_CARRIER_TYPE_IND)");
                    para_len++;
                }

                // We need to exclude trailer type bodies in the Use Dot Search
                query = Utility.Standard.Util.ConcateSqlQueryUtil.concateSqlQuery(query, " C.BODY_STYLE_IND not in (" + StringUtil.getCommaSeparatedStringFromArray(Constants.TrailerFleetBodyTypes.ToArray()) + ")");

                // The trailer body exclusion is added on every call, and its values are written
                // straight into the SQL text from Constants.TrailerFleetBodyTypes rather than
                // bound. It therefore adds nothing to para_len, and every query carries at least
                // this condition in its tail.
                string sqlId = sqlId1 + sql + query;

                conn = _daoImpl.getDatabaseConnection();

                stmt = _daoImpl.CreateIDbCommand(conn, sqlId);

                // para_len covers only the bound filters. The status and trailer conditions above
                // have no slots, so the populate branches below skip vehStatus.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(stmt, para_len);

                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "ACCOUNT_NBR_IN", accountNo);
                }
                if (usdotNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "USDOT_NBR_IN", usdotNbr);
                }
                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "FL_NBR_IN", fleetNo);
                }
                if (fleetExpYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "FL_EXP_CCYY_IN", fleetExpYear);
                }
                if (fleetExpMnth != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "FL_EXP_MM", fleetExpMnth);
                }
                if (vinId != null && !vinId.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "VIN_ID_IN", vinId);
                }
                if (titleNbr != null && !titleNbr.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "TITLE_NBR_IN", titleNbr);
                }

                if (plateNbr != null && !plateNbr.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "PLATE_NBR_IN", plateNbr);
                }

                if (unitNo != null && !unitNo.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "UNIT_NBR_IN", unitNo);
                }

                if (fuelType != null && !fuelType.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "FUEL_TYPE_IND", fuelType);
                }
                if (fleetType != null && !fleetType.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(param[j++], "FL_CARRIER_TYPE_IND", fleetType);
                }


                // As in the permit search, the count is computed only when the caller passes -1.
                // It runs on the SQL before any ORDER BY is appended.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, param, sqlId);
                }
                // The sort expression is added to the SQL text only when it is made solely of
                // letters, digits, underscores, dots, commas and whitespace. Otherwise it is not
                // appended, though it is still passed to givePaged.
                if (sortExpression != null && System.Text.RegularExpressions.Regex.IsMatch(sortExpression, @"^[A-Za-z0-9_.,\s]+$"))
                {
                    sqlId = sqlId + "ORDER BY " + sortExpression;
                }
                // The direction text is derived again here from SortDirection, giving "ASC" for
                // ascending and "DESC" for anything else.
                adapt.SelectCommand = _daoImpl.givePaged(conn, param, sqlId, currentindex, count, sortExpression, (SortDirection == SortDirection.ASC) ? "ASC" : "DESC", totalCount);
                adapt.Fill(dSet);


            }
            catch (Exception e)
            {

                logger.fatal("Exception occured in FleetVehicleDaoSql.commonSearchVehicleUsdotInq() @ " +
                    e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoSql.commonSearchVehicleUsdotInq() @ " +
                            e.Message, e);
            }
            finally
            {
                // The same cleanup as the permit search: connection, reader and command are
                // released only if they were created before any failure.
                if (conn != null) { conn.Close(); }
                if (rs != null) { rs.Close(); }
                if (stmt != null) { stmt.Dispose(); }
            }
            logger.debug("Exiting FleetVehicleDaoSql.commonSearchVehicleUsdotInq()");

            return dSet;

        }




    }
}
