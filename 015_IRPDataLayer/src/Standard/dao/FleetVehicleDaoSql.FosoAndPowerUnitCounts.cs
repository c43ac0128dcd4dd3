/*
 * Queries one fleet's active vehicles for a supplement and counts power units, all through the
 * shared _daoImpl helper and the class's SCHEMA_TRANS and query constants. Two methods select the
 * same set of vehicles: active fleet rows on their highest supplement, not already in the given
 * supplement, not in a later AVE, AXT or AFT supplement, and whose registration status is
 * SUSPENDED. fetchDeleteVehicleDtosPageNoFOSO finds the page on which a unit, VIN or plate match
 * falls, and fetchDeleteVehicleDtosForFOSO returns one page of that set plus its total count. The
 * remaining two methods run count queries for a run year or for one fleet. Each method opens its
 * own connection, closes it in finally, and logs and rethrows any failure as a new Exception
 * wrapping the original.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.StringUtil;

namespace IRPDataLayer.Standard.Dao
{
    public partial class FleetVehicleDaoSql : BasicDao, FleetVehicleDao
    {
        /// <summary>
        /// Returns the 1-based page, for the given pageSize, holding the first row that matches the
        /// optional unit, VIN and plate filters, or 0 when nothing matches.
        /// </summary>
        public int fetchDeleteVehicleDtosPageNoFOSO(string SortExpression, SortDirection SortDirection,
            int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth,
            short supNbr, String unitNbr, String vin, String plateNbr, int pageSize)
        {
            IDbConnection dbconn = null;
            IDbCommand dbcmd = null;
            IDataReader reader = null;

            // pageNo is only logged through searchCriteria, so "pageNbr" is always recorded as 0;
            // index2 starts at the five fixed parameters.
            int pageNo = 0;
            int index2 = 5;
            logger.debug("Entering FleetVehicleDaoSql.fetchDeleteVehicleDtosPageNoFOSO()");
            // Collects the inputs only for the error log written in the catch block.
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();

            searchCriteria.Add("accountNbr", accountNbr);
            searchCriteria.Add("fltNbr", fltNbr);
            searchCriteria.Add("fltExpYear", fltExpYear);
            searchCriteria.Add("fltExpMonth", fltExpMonth);
            searchCriteria.Add("supNbr", supNbr);
            searchCriteria.Add("unitNbr", unitNbr);
            searchCriteria.Add("vin", vin);
            searchCriteria.Add("plateNbr", plateNbr);
            searchCriteria.Add("pageNbr", pageNo);
            searchCriteria.Add("pageSize", pageSize);
            searchCriteria.Add("SortExpression", SortExpression);
            searchCriteria.Add("SortDirection", SortDirection);
            // Any direction other than ASC sorts descending.
            String sortDirectionParam = (SortDirection == SortDirection.ASC ? "ASC" : "DESC");
            // The sort column is concatenated into the SQL text, so only names made of letters,
            // digits, underscores and dots are kept; null or anything else falls back to VIN_ID.
            if (SortExpression == null || !Regex.IsMatch(SortExpression, "^[A-Za-z0-9_.]+$"))
            {
                SortExpression = "VIN_ID";
            }
            // These names, matched case-insensitively, are qualified with the inner derived table
            // alias; any other accepted name goes into the ORDER BY unqualified.
            if (equalsIgnoreCaseOr(SortExpression, "UNIT_NBR", "PLATE_NBR"))
            {
                SortExpression = "result." + SortExpression;
            }
            else if (equalsIgnoreCaseOr(SortExpression, "VIN_ID"))
            {
                //Sorting VIN asc/desc
                SortExpression = "result." + SortExpression;
            }
            try
            {

                // row_number is computed over the whole filtered set before the outer unit, VIN
                // and plate filter is applied, so rnum is a row's position in the full sorted list
                // rather than among the matches. The inner select keeps active (VEH_STATUS_IND
                // 'A') vehicles of the given account, fleet and expiry joined to their highest
                // SUP_NBR row, excludes vehicles already in supplement @SUP_NBR_IN or in a later
                // AVE, AXT or AFT supplement, and requires REG_STATUS_CD to equal the SUSPENDED
                // value.
                String selectQuery = "select * from " +
                    "(select row_number() over (order by " + SortExpression + " " + sortDirectionParam +
                    " ,result.ACCOUNT_NBR, result.FL_EXP_CCYY DESC, result.FL_NBR) rnum, result.* from \r\n" +
                          " (Select \r\n" +
                           "C.VIN_ID, D.UNIT_NBR, D.PLATE_NBR, A.VEH_ID, A.SEQ_NBR, A.FL_NBR,A.FL_EXP_CCYY,A.ACCOUNT_NBR \r\n" +
                           "from " + SCHEMA_TRANS + ".MCS_IR_FL_VEH A, " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B, " + SCHEMA_TRANS + ".MCS_IR_VEH C, " + SCHEMA_TRANS + ".MCS_IR_REG D \r\n" +
                           "WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR\r\n" +
                           "AND A.FL_NBR = B.FL_NBR \r\n" +
                           "AND A.FL_EXP_CCYY = B.FL_EXP_CCYY \r\n" +
                           "AND A.FL_EXP_MM = B.FL_EXP_MM\r\n" +
                           "AND A.VEH_ID = B.VEH_ID \r\n" +
                           "AND B.VEH_ID = C.VEH_ID \r\n" +
                           "AND B.SEQ_NBR = C.SEQ_NBR \r\n" +
                           "AND B.REG_ID = D.REG_ID \r\n" +
                           "AND A.VEH_STATUS_IND = 'A'\r\n" +
                           "AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
                           "AND A.FL_NBR = @FL_NBR_IN \r\n" +
                           "AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
                           "AND A.FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
                           "AND A.VEH_ID NOT IN \r\n" +
                           "(SELECT VEH_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
                           "AND FL_NBR = @FL_NBR_IN AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
                           "AND FL_EXP_MM = @FL_EXP_MM_IN AND SUP_NBR = @SUP_NBR_IN)\r\n" +
                           "AND B.SUP_NBR = (Select Max(SUP_NBR) from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP \r\n" +
                           "Where ACCOUNT_NBR =A.ACCOUNT_NBR \r\n" +
                           "AND FL_NBR = A.FL_NBR \r\n" +
                           "AND FL_EXP_CCYY = A.FL_EXP_CCYY \r\n" +
                           "AND FL_EXP_MM = A.FL_EXP_MM \r\n" +
                           "AND VEH_ID = A.VEH_ID)\r\n" +
                           "AND A.VEH_ID NOT IN (SELECT VEH_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN" +
                             " AND FL_NBR = @FL_NBR_IN AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
                             "AND FL_EXP_MM = @FL_EXP_MM_IN AND SUP_NBR > @SUP_NBR_IN \r\n" +
                             "AND SRVC_TYPE_IND IN ('AVE','AXT','AFT') )\r\n" +
                             //Intra state SUSPENDED vehicle
                             "AND D.REG_STATUS_CD =" +
        "'" + RegistrantDto.RegistrationStatus.SUSPENDED + "'" +
                             ") result)";

                // bWhere stays true until a condition has been written, and so decides whether the
                // next condition needs a leading AND.
                bool bWhere = true; // flag a condition
                String whereClause = " result where ";
                // Only an empty string skips a filter; a whitespace-only value still adds the
                // condition and is bound as an empty string after Trim.
                if (unitNbr != "")
                {
                    whereClause += " UNIT_NBR = @UNIT_NBR_IN ";
                    index2++;
                    bWhere = false;
                }
                if (vin != "")
                {
                    whereClause += bWhere ? " VIN_ID = @VIN_ID_IN " : " AND VIN_ID = @VIN_ID_IN ";
                    index2++;
                    bWhere = false;
                }
                if (plateNbr != "")
                {
                    whereClause += bWhere ? " PLATE_NBR = @PLATE_NBR_IN " : " AND PLATE_NBR = @PLATE_NBR_IN ";
                    index2++;
                    bWhere = false;
                }
                // With no filter, only the alias is appended and every row qualifies.
                selectQuery += bWhere ? " result" : whereClause;

                dbconn = _daoImpl.getDatabaseConnection();
                dbcmd = _daoImpl.CreateIDbCommand(dbconn, selectQuery);
                // The array is sized to the exact count, for example 7 when VIN and plate are both
                // given, and must match the number of parameters populated below.
                IDbDataParameter[] selectParms = _daoImpl.CreateIDbDataParameter(dbcmd, index2);

                // Populate all of the params into the array
                index2 = 0;
                // index2 is reused as the write position, and the bind order mirrors the order in
                // which the conditions were added to the SQL.
                _daoImpl.PopulateIDbDataParameter(selectParms[index2++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(selectParms[index2++], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(selectParms[index2++], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(selectParms[index2++], "FL_EXP_MM_IN", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(selectParms[index2++], "SUP_NBR_IN", supNbr);
                if (unitNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(selectParms[index2++], "UNIT_NBR_IN", unitNbr.Trim());
                }
                if (vin != "")
                {
                    _daoImpl.PopulateIDbDataParameter(selectParms[index2++], "VIN_ID_IN", vin.Trim());
                }
                if (plateNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(selectParms[index2++], "PLATE_NBR_IN", plateNbr.Trim());
                }
                _daoImpl.AddRange(dbcmd, selectParms);
                //Prepare Paging
                reader = dbcmd.ExecuteReader();
                //Assigns which page No criteria will fall
                if(reader.Read())
                {
                // Page number from the row position, for example rnum 23 with pageSize 10 gives
                // (22 / 10) truncated to 2, plus 1, so page 3; rnum 10 gives page 1. Only the
                // first row read is used, and a pageSize of 0 throws DivideByZeroException here,
                // which the catch block wraps.
                pageNo = (int)(Math.Truncate((decimal)(_daoImpl.getIntValue(reader, "rnum") - 1) / pageSize) + 1);
                }
                
                
            }
            catch (Exception dex)
            {
                // The serialized search inputs go into the log, while the rethrown message carries
                // only the method name and the original message, with the original as inner
                // exception.
                logger.fatal("Exception in FleetVehicleDaoSql.fetchDeleteVehicleDtosPageNoFOSO()-Data[" +
                    SerializationUtil.GiveStringOfParas(searchCriteria) + "]@" + dex.Message, dex);
                throw new Exception("Exception in FleetVehicleDaoSql.fetchDeleteVehicleDtosPageNoFOSO()@" + dex.Message, dex);
            }
            finally
            {
                // The null checks cover failures that happen before each object has been created.
                if (dbconn != null) dbconn.Close();
                if (dbcmd != null) dbcmd.Dispose();
                if (reader != null) reader.Close();
            }
            logger.debug("Exiting FleetVehicleDaoSql.fetchDeleteVehicleDtosPageNoFOSO()");

            return pageNo;
        }

        /// <summary>
        /// Returns one page (pageNbr, pageSize) of the same vehicle set as the page-number query,
        /// with the unit, VIN and plate filters applied inside the subquery, and overwrites
        /// totalNbr with the count of all matching rows. The incoming totalNbr is passed to
        /// givePaged, and if an exception occurs before the count runs, the caller's value is left
        /// unchanged.
        /// </summary>
        public List<DeleteVehicleDto> fetchDeleteVehicleDtosForFOSO(
            String SortExpression, SortDirection SortDirection,
            int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth,
            short supNbr, String unitNbr, String vin, String plateNbr,
            int pageNbr, int pageSize, ref int totalNbr)
        {
            IDbConnection dbconn = null;
            IDbCommand dbcmd = null;
            IDbCommand dbcmd2 = null;
            IDataReader reader = null;
            List<DeleteVehicleDto> retAL = new List<DeleteVehicleDto>();
            // index sizes the parameters for the page query and index2 those for the count query;
            // both start at the five fixed parameters and always rise together.
            int index = 5;
            int index2 = 5;
            logger.debug("Entering FleetVehicleDaoSql.fetchDeleteVehicleDtosForFOSO()");
            String sortDirectionParam = (SortDirection == SortDirection.ASC ? "ASC" : "DESC");
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();

            searchCriteria.Add("accountNbr", accountNbr);
            searchCriteria.Add("fltNbr", fltNbr);
            searchCriteria.Add("fltExpYear", fltExpYear);
            searchCriteria.Add("fltExpMonth", fltExpMonth);
            searchCriteria.Add("supNbr", supNbr);
            searchCriteria.Add("unitNbr", unitNbr);
            searchCriteria.Add("vin", vin);
            searchCriteria.Add("plateNbr", plateNbr);
            searchCriteria.Add("pageNbr", pageNbr);
            searchCriteria.Add("pageSize", pageSize);
            searchCriteria.Add("totalNbr", totalNbr);
            searchCriteria.Add("SortExpression", SortExpression);
            searchCriteria.Add("SortDirection", SortDirection);

            try
            {

                // Unlike the page-number query, this one also returns USDOT_NBR and has no row
                // numbering; it is left open so the optional filters and the status condition can
                // be appended, and is closed at the end. The parenthesized text is handed
                // unchanged to givePaged and givePagedCount.
                String selectQuery = " (Select  \r\n" +
                           "C.VIN_ID, D.UNIT_NBR, D.PLATE_NBR, A.VEH_ID, A.SEQ_NBR, D.USDOT_NBR \r\n" +
                           "from " + SCHEMA_TRANS + ".MCS_IR_FL_VEH A, " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B, " + SCHEMA_TRANS + ".MCS_IR_VEH C, " + SCHEMA_TRANS + ".MCS_IR_REG D \r\n" +
                           "WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR \r\n" +
                           "AND A.FL_NBR = B.FL_NBR \r\n" +
                           "AND A.FL_EXP_CCYY = B.FL_EXP_CCYY \r\n" +
                           "AND A.FL_EXP_MM = B.FL_EXP_MM \r\n" +
                           "AND A.VEH_ID = B.VEH_ID \r\n" +
                           "AND B.VEH_ID = C.VEH_ID \r\n" +
                           "AND B.SEQ_NBR = C.SEQ_NBR \r\n" +
                           "AND B.REG_ID = D.REG_ID \r\n" +
                           "AND A.VEH_STATUS_IND = 'A' \r\n" +
                           "AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
                           "AND A.FL_NBR = @FL_NBR_IN \r\n" +
                           "AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
                           "AND A.FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
                           "AND A.VEH_ID NOT IN \r\n" +
                           "(SELECT VEH_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
                           "AND FL_NBR = @FL_NBR_IN AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
                           "AND FL_EXP_MM = @FL_EXP_MM_IN AND SUP_NBR = @SUP_NBR_IN)\r\n" +
                           "AND B.SUP_NBR = (Select Max(SUP_NBR) from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP \r\n" +
                           "Where ACCOUNT_NBR =A.ACCOUNT_NBR \r\n" +
                           "AND FL_NBR = A.FL_NBR \r\n" +
                           "AND FL_EXP_CCYY = A.FL_EXP_CCYY \r\n" +
                           "AND FL_EXP_MM = A.FL_EXP_MM \r\n" +
                           "AND VEH_ID = A.VEH_ID)\r\n" +
                           "AND A.VEH_ID NOT IN (SELECT VEH_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN" +
                             " AND FL_NBR = @FL_NBR_IN AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
                             "AND FL_EXP_MM = @FL_EXP_MM_IN AND SUP_NBR > @SUP_NBR_IN \r\n" +
                             "AND SRVC_TYPE_IND IN ('AVE','AXT','AFT'))";
                // Each optional filter appends its condition and adds one slot to both parameter
                // counts.
                if (unitNbr != "")
                {
                    selectQuery += " AND D.UNIT_NBR = @UNIT_NBR_IN ";
                    index++;
                    index2++;
                }
                if (vin != "")
                {
                    selectQuery += " AND C.VIN_ID = @VIN_ID_IN ";
                    index++;
                    index2++;
                }
                if (plateNbr != "")
                {
                    selectQuery += " AND D.PLATE_NBR = @PLATE_NBR_IN ";
                    index++;
                    index2++;
                }
                //Intra state SUSPENDED vehicle
                selectQuery += " AND D.REG_STATUS_CD =" +
        "'" + RegistrantDto.RegistrationStatus.SUSPENDED + "'";
                // Closes the parenthesized subquery opened at the start of selectQuery.
                selectQuery += ")";

                dbconn = _daoImpl.getDatabaseConnection();
                dbcmd = _daoImpl.CreateIDbCommand(dbconn, selectQuery);
                // The bind order below has to follow the order in which the optional conditions
                // were appended.
                IDbDataParameter[] selectParms = _daoImpl.CreateIDbDataParameter(dbcmd, index);

                // Populate all of the params into the array
                index = 0;
                _daoImpl.PopulateIDbDataParameter(selectParms[index++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(selectParms[index++], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(selectParms[index++], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(selectParms[index++], "FL_EXP_MM_IN", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(selectParms[index++], "SUP_NBR_IN", supNbr);
                if (unitNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(selectParms[index++], "UNIT_NBR_IN", unitNbr.Trim());
                }
                if (vin != "")
                {
                    _daoImpl.PopulateIDbDataParameter(selectParms[index++], "VIN_ID_IN", vin.Trim());
                }
                if (plateNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(selectParms[index++], "PLATE_NBR_IN", plateNbr.Trim());
                }
                // This sort column is validated the same way as in the page-number query, but it
                // is passed on without the result. prefix.
                String sortExpr = (SortExpression != null && Regex.IsMatch(SortExpression, "^[A-Za-z0-9_.]+$")) ? SortExpression : "VIN_ID";
                // givePaged returns the command that is actually executed, replacing the one
                // created from the bare subquery.
                dbcmd = _daoImpl.givePaged(dbconn, selectParms, selectQuery, pageNbr, pageSize, sortExpr, sortDirectionParam, totalNbr);
                reader = dbcmd.ExecuteReader();

                while (reader.Read())
                {
                    DeleteVehicleDto dvDto = new DeleteVehicleDto();
                    dvDto.Vin = _daoImpl.getStringValue(reader, "VIN_ID");
                    dvDto.UnitNo = _daoImpl.getStringValue(reader, "UNIT_NBR");
                    dvDto.PlateNbr = _daoImpl.getStringValue(reader, "PLATE_NBR");
                    dvDto.VehId = _daoImpl.getIntValue(reader, "VEH_ID");
                    dvDto.SeqNbr = _daoImpl.getIntValue(reader, "SEQ_NBR");
                    dvDto.USDotNo = _daoImpl.getIntValue(reader, "USDOT_NBR");
                    // The query returns no deletion details, so these fields start as empty
                    // strings and DateTime.MinValue.
                    dvDto.CabcardReturnF = "";
                    dvDto.Comment = "";
                    dvDto.DelDate = DateTime.MinValue;
                    dvDto.DelReason = "";
                    dvDto.PlateReturnF = "";
                    retAL.Add(dvDto);
                }

                //Prepare counter
                reader.Close();
                // The reader and connection are closed before the count runs on a new connection
                // with a second parameter array, holding the same values in the same order,
                // because the first array was given to the paged command.
                dbconn.Close();
                dbconn = _daoImpl.getDatabaseConnection();
                dbcmd2 = _daoImpl.CreateIDbCommand(dbconn, selectQuery);
                IDbDataParameter[] selectParms2 = _daoImpl.CreateIDbDataParameter(dbcmd2, index2);

                // Populate all of the params into the array
                index2 = 0;
                _daoImpl.PopulateIDbDataParameter(selectParms2[index2++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(selectParms2[index2++], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(selectParms2[index2++], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(selectParms2[index2++], "FL_EXP_MM_IN", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(selectParms2[index2++], "SUP_NBR_IN", supNbr);
                if (unitNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(selectParms2[index2++], "UNIT_NBR_IN", unitNbr.Trim());
                }
                if (vin != "")
                {
                    _daoImpl.PopulateIDbDataParameter(selectParms2[index2++], "VIN_ID_IN", vin.Trim());
                }
                if (plateNbr != "")
                {
                    _daoImpl.PopulateIDbDataParameter(selectParms2[index2++], "PLATE_NBR_IN", plateNbr.Trim());
                }

                // Setting the ref argument here is what returns the total row count to the caller
                // alongside the page.
                totalNbr = _daoImpl.givePagedCount(dbconn, selectParms2, selectQuery);

            }
            catch (Exception dex)
            {
                logger.fatal("Exception in FleetVehicleDaoSql.fetchDeleteVehicleDtosForFOSO()-Data[" +
                    SerializationUtil.GiveStringOfParas(searchCriteria) + "]@" + dex.Message, dex);
                throw new Exception("Exception in FleetVehicleDaoSql.fetchDeleteVehicleDtosForFOSO()@" + dex.Message, dex);
            }
            finally
            {
                // dbcmd is the paged command returned by givePaged at this point.
                if (dbconn != null) dbconn.Close();
                if (dbcmd != null) dbcmd.Dispose();
                if (reader != null) reader.Close();
            }
            logger.debug("Exiting FleetVehicleDaoSql.fetchDeleteVehicleDtosForFOSO()");

            return retAL;
        }

        /// <summary>
        /// Returns the single count produced by GET_TOT_POWERUNITS for the given run year,
        /// optionally narrowed by fleet type.
        /// </summary>
        public int getTotalPowerUnits(short year, string fleetType)
        {
            int totPwrUnits = 0;
            logger.debug("Entering in FleetDaoSql.getTotalPowerUnits()");
            IDbConnection dbconn = null;
            IDbCommand dbcmd = null;
            try
            {
                string query = string.Empty;
                // fleetType is compared case-insensitively with the IRP and CMV constants, and a
                // matching value adds a CMV_FL_TYPE condition using that constant.
                if (equalsIgnoreCase(fleetType, Constants.CMV_FLEET_TYPES.IRP))
                {
                    query = GET_TOT_POWERUNITS + " AND f.CMV_FL_TYPE = '" + Constants.CMV_FLEET_TYPES.IRP + "'";
                }
                else if (equalsIgnoreCase(fleetType, Constants.CMV_FLEET_TYPES.CMV))
                {
                    query = GET_TOT_POWERUNITS + " AND f.CMV_FL_TYPE = '" + Constants.CMV_FLEET_TYPES.CMV + "'";
                }
                else
                {
                    // Any other fleet type, null included, runs the base query without a
                    // fleet-type condition.
                    query = GET_TOT_POWERUNITS;
                }

                dbconn = _daoImpl.getDatabaseConnection();
                dbcmd = _daoImpl.CreateIDbCommand(dbconn, query);
                IDbDataParameter param = dbcmd.CreateParameter();
                // The year is bound as a string under the RUN_YEAR name.
                _daoImpl.PopulateIDbDataParameter(param, "RUN_YEAR", year.ToString());
                dbcmd.Parameters.Add(param);
                // Convert.ToInt32 turns a null scalar into 0, but a DBNull result throws
                // InvalidCastException, which the catch block wraps.
                totPwrUnits = Convert.ToInt32(dbcmd.ExecuteScalar());
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.getTotalPowerUnits() @ " + e);
                throw new Exception("Exception @ FleetDaoSql.getTotalPowerUnits() @ " + e.Message, e);
            }
            finally
            {
                // Only the connection is closed here; the command is not disposed.
                if (dbconn != null) dbconn.Close();
               
            }
            logger.debug("Ending FleetDaoSql.getTotalPowerUnits() ");
            return totPwrUnits;


        }
        /// <summary>
        /// Returns the NoOfVeh value from TPU_FOR_ACC_BY_COUNTY for one fleet, identified by
        /// account, fleet number and expiry year and month, and limited to the given body styles
        /// when any are passed.
        /// </summary>
        public int getTPUForAccByCounty(int accountNbr, short fleetNbr, short fleetYear, short fleetExpMm, string[] bodyStyle)
        {
            int vehCount = 0;
            logger.debug("Entering in FleetDaoSql.getTPUForAccByCounty()");
            IDataReader reader = null;
            IDbConnection dbconn = null;
            IDbCommand dbcmd = null;
            try
            {
                string query = TPU_FOR_ACC_BY_COUNTY;
                // An empty array leaves the body style unrestricted, and a null array throws at
                // Length, which the catch block wraps.
                if (bodyStyle.Length != 0)
                {
                    query += _daoImpl.addQueryArray(" AND V.BODY_STYLE_IND ", bodyStyle, true);

                }
                dbconn = _daoImpl.getDatabaseConnection();
                dbcmd = _daoImpl.CreateIDbCommand(dbconn, query);
                // The four fixed parameters are bound by name and in this order; the body style
                // values are added to the query text by addQueryArray and not as parameters here.
                IDbDataParameter[] selectParms = _daoImpl.CreateIDbDataParameter(dbcmd, 4);
                _daoImpl.PopulateIDbDataParameter(selectParms[0], "account_nbr", accountNbr);
                _daoImpl.PopulateIDbDataParameter(selectParms[1], "fl_nbr", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(selectParms[2], "fl_exp_ccyy", fleetYear);
                _daoImpl.PopulateIDbDataParameter(selectParms[3], "fl_exp_mm", fleetExpMm);
                _daoImpl.AddRange(dbcmd, selectParms);
                reader = dbcmd.ExecuteReader();
                // Only the first row is read, and vehCount stays 0 when the query returns no rows.
                if (reader.Read())
                {
                    vehCount = _daoImpl.getIntValue(reader, "NoOfVeh");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in FleetDaoSql.getTPUForAccByCounty() @ " + e);
                throw new Exception("Exception @ FleetDaoSql.getTPUForAccByCounty() @ " + e.Message, e);
            }
            finally
            {
                // Closes in reverse order of creation: reader, then command, then connection.
                if (reader != null) reader.Close();
                if (dbcmd != null) dbcmd.Dispose();
                if (dbconn != null) dbconn.Close();
            }
            logger.debug("Ending FleetDaoSql.getTPUForAccByCounty() ");
            return vehCount;


        }
    }
}
