/*
 * Reads road and county lookup data from coo.ROAD_INFO and CD_CNTY_DET for permit routing. Each
 * public method opens a connection from getDatabaseConnection and binds named parameters. It reads
 * rows into ODRoutingCodeTableDto objects, route strings or a county code and description pair,
 * then closes the reader and connection in finally. Any exception is logged at fatal level with
 * the inputs and rethrown as DaoException. Column NULLs become 0 for numbers and an empty string
 * for text, and most text columns are trimmed. matchLocationRoute reuses one command across a list
 * of hyphen-separated locations, rebinding its parameters on each pass, and when
 * ODOWConstants.routeValid is "Y" reports whether every location carries the requested route.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GenUtil.Util;
using GenUtil.Dto.OO;
using GenUtil.Util.OO;
using System.Data.Common;

namespace PermitDataLayer.Dao.sql
{
    public class ODRoutingCodeTableDaoSql : BasicDaoSql, ODRoutingCodeTableDao
    {
        private static GenUtil.Util.AppLogger logger = new GenUtil.Util.AppLogger(typeof(ODRoutingCodeTableDaoSql));

        /// <summary>
        /// Looks up road rows by the pair MSLINK and IDNUM. It returns the same fourteen columns
        /// that getOptionsForCounty reads, so both mappings share one column layout.
        /// </summary>
        private static string SQL_GET_ROAD_INFO = " SELECT COUNTYNO,STATEROUTE,STATEROUT1,NINEONEONE,TOWNSHIP,RANGENO,SECTIONNO,ROADNO,INTERSTATE,NATHWYSYS,NUMLANES,MSLINK,IDNUM,STATESEGSEQ" +
             " FROM coo.ROAD_INFO " +
             " WHERE MSLINK = @MSLINK_IN " +
             " AND IDNUM = @IDNUM_IN";

        /// <summary>
        /// The inner query collects the distinct county numbers for one township, range and
        /// section, and the outer query compares CNTY_CD with it using =. This works only when that
        /// location maps to a single county. A location spanning several counties makes the
        /// subquery return more than one row, which SQL treats as an error, and that error reaches
        /// the caller as DaoException. No match gives an empty result.
        /// </summary>
        private static string SQL_FETCH_ROUTE_DATA_FOR_PERMIT_INQ = "select DISTINCT CNTY_CD,CNTY_DESC from CD_CNTY_DET where CNTY_CD = (select distinct countyno from ROAD_INFO where TOWNSHIP = @TOWNSHIP_IN and RANGENO = @RANGENO_IN and SECTIONNO = @SECTIONNO_IN )";

        /// <summary>
        /// Selects only NINEONEONE. Its placeholders have no _IN suffix, matching the names bound
        /// in getRoutingdtoForStreet.
        /// </summary>
        private static string SQL_GET_ROAD_INFO_FOR_STREET = " SELECT NINEONEONE" +
             " FROM coo.ROAD_INFO " +
             " WHERE TOWNSHIP = @TOWNSHIP" +
             " AND RANGENO = @RANGENO" +
             " AND SECTIONNO = @SECTIONNO" +
             " AND STATESEGSEQ = @STATESEGSEQ";

        #region FetchRecords

        /// <summary>
        /// Returns every ROAD_INFO row for one county as ODRoutingCodeTableDto objects in an
        /// ArrayList. An unknown county gives an empty list, never null.
        /// </summary>
        public System.Collections.ArrayList getOptionsForCounty(int countyCode)
        {
            logger.debug("Entering in ODRoutingCodeTableDaoDb2sp.getOptionsForCounty()");
            ArrayList AreaRouteRecords = new System.Collections.ArrayList();

            string selectorStmtStr1 = " SELECT COUNTYNO,STATEROUTE,STATEROUT1,NINEONEONE,TOWNSHIP,RANGENO,SECTIONNO,ROADNO,INTERSTATE,NATHWYSYS,NUMLANES,MSLINK,IDNUM,STATESEGSEQ" +
                  " FROM coo.ROAD_INFO " +
                  " WHERE COUNTYNO = @COUNTY_IN" +
                  " ORDER BY COUNTYNO";

            DbConnection conn = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;
            Dictionary<string, object> logMap = new Dictionary<string, object>();
            logMap.Add("countyCode", countyCode);

            try
            {
                conn = getDatabaseConnection();
                cStmt = CreateDBCommand(conn, selectorStmtStr1);
                DbParameter[] dbParams = CreateDBParameter(cStmt, 1);
                PopulateDBParameter(dbParams[0], "COUNTY_IN", countyCode);
                cStmt.Parameters.AddRange(dbParams);
                rs = cStmt.ExecuteReader();
                while (rs.Read())
                {
                    ODRoutingCodeTableDto areaRcdTblDto = new ODRoutingCodeTableDto();
                    // Each column is checked for DBNull before conversion because Convert.ToInt32
                    // throws InvalidCastException on DBNull. Numeric NULLs become 0 and text NULLs
                    // become an empty string. Text is trimmed, so a padded value such as "  12 "
                    // is stored as "12".
                    int countyno = Convert.ToInt32(rs["COUNTYNO"] == DBNull.Value ? 0 : rs["COUNTYNO"]);
                    string stateroute = Convert.ToString(rs["STATEROUTE"] == DBNull.Value ? "" : rs["STATEROUTE"]).Trim();
                    string stateroute1 = Convert.ToString(rs["STATEROUT1"] == DBNull.Value ? "" : rs["STATEROUT1"]).Trim();
                    string nineoneone = Convert.ToString(rs["NINEONEONE"] == DBNull.Value ? "" : rs["NINEONEONE"]).Trim();
                    int township = Convert.ToInt32(rs["TOWNSHIP"] == DBNull.Value ? 0 : rs["TOWNSHIP"]);
                    string rangeno = Convert.ToString(rs["RANGENO"] == DBNull.Value ? "" : rs["RANGENO"]).Trim();
                    string sectionno = Convert.ToString(rs["SECTIONNO"] == DBNull.Value ? "" : rs["SECTIONNO"]).Trim();
                    int roadno = Convert.ToInt32(rs["ROADNO"] == DBNull.Value ? 0 : rs["ROADNO"]);
                    string interstate = Convert.ToString(rs["INTERSTATE"] == DBNull.Value ? "" : rs["INTERSTATE"]).Trim();
                    int nathwysys = Convert.ToInt32(rs["NATHWYSYS"] == DBNull.Value ? 0 : rs["NATHWYSYS"]);
                    int numlanes = Convert.ToInt32(rs["NUMLANES"] == DBNull.Value ? 0 : rs["NUMLANES"]);
                    string mslink = Convert.ToString(rs["MSLINK"] == DBNull.Value ? "" : rs["MSLINK"]).Trim();
                    int idnum = Convert.ToInt32(rs["IDNUM"] == DBNull.Value ? 0 : rs["IDNUM"]);
                    int statesegseq = Convert.ToInt32(rs["STATESEGSEQ"] == DBNull.Value ? 0 : rs["STATESEGSEQ"]);
                    areaRcdTblDto.setCountyNo(countyno);
                    areaRcdTblDto.setStateRoute(stateroute);
                    areaRcdTblDto.setStateRout1(stateroute1);
                    areaRcdTblDto.setNineOneOne(nineoneone);
                    areaRcdTblDto.setTownship(township);
                    areaRcdTblDto.setRangeNo(rangeno);
                    areaRcdTblDto.setSectionNo(sectionno);
                    areaRcdTblDto.setRoadNo(roadno);
                    areaRcdTblDto.setInterstate(interstate);
                    areaRcdTblDto.setNathwysys(nathwysys);
                    areaRcdTblDto.setNumLanes(numlanes);
                    areaRcdTblDto.setMsLink(mslink);
                    areaRcdTblDto.setIdNum(idnum);
                    areaRcdTblDto.setStateSegSeq(statesegseq);
                    AreaRouteRecords.Add(areaRcdTblDto);
                }
            }

            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODRoutingCodeTableDaoDb2sp.getOptionsForCounty()-Data[" + StringUtil.GiveStringOfParas(logMap) + "]" + e.Message, e);
                throw new DaoException("DaoException : ODRoutingCodeTableDaoDb2sp.getOptionsForCounty() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending ODRoutingCodeTableDaoDb2sp.getOptionsForCounty()");
            // TrimToSize shrinks the list's capacity to the number of rows read before it is
            // returned.
            AreaRouteRecords.TrimToSize();
            return AreaRouteRecords;
        }

        /// <summary>
        /// Returns the distinct STATEROUT1 route values recorded for one township, range, section
        /// and state segment sequence. Unlike the DTO mappings, these values are not trimmed, and a
        /// NULL route is added as an empty string. No matching rows give an empty list.
        /// </summary>
        public System.Collections.ArrayList getRouteForLocation(int township, string rangeNo, string sectionNo, int stateSegSeq)
        {
            logger.debug("Entering in ODRoutingCodeTableDaoDb2sp.getRouteForLocation()");
            ArrayList AreaRouteRecords = new System.Collections.ArrayList();

            // This is the same query text as in matchLocationRoute, so a placeholder name change
            // must be made in both places.
            string selectorStmtStr1 = " SELECT DISTINCT STATEROUT1 " +
                  " FROM coo.ROAD_INFO " +
                  " WHERE TOWNSHIP = @TOWNSHIP_IN" +
                  " AND RANGENO = @RANGENO_IN" +
                  " AND SECTIONNO = @SECTION_IN" +
                  " AND STATESEGSEQ = @STATESEGSEQ_IN";

            DbConnection conn = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;
            Dictionary<string, object> logMap = new Dictionary<string, object>();
            logMap.Add("township", township);
            logMap.Add("rangeNo", rangeNo);
            logMap.Add("sectionNo", sectionNo);
            logMap.Add("statesegseq", stateSegSeq);

            try
            {
                conn = getDatabaseConnection();
                cStmt = CreateDBCommand(conn, selectorStmtStr1);
                DbParameter[] dbParams = CreateDBParameter(cStmt, 4);
                PopulateDBParameter(dbParams[0], "TOWNSHIP_IN", township);
                PopulateDBParameter(dbParams[1], "RANGENO_IN", rangeNo);
                PopulateDBParameter(dbParams[2], "SECTION_IN", sectionNo);
                PopulateDBParameter(dbParams[3], "STATESEGSEQ_IN", stateSegSeq);
                cStmt.Parameters.AddRange(dbParams);
                rs = cStmt.ExecuteReader();
                while (rs.Read())
                {
                    string stateroute1 = Convert.ToString(rs["STATEROUT1"] == DBNull.Value ? "" : rs["STATEROUT1"]);
                    AreaRouteRecords.Add(stateroute1);
                }
            }

            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODRoutingCodeTableDaoDb2sp.getRouteForLocation()-Data[" + StringUtil.GiveStringOfParas(logMap) + "]" + e.Message, e);
                throw new DaoException("DaoException : ODRoutingCodeTableDaoDb2sp.getRouteForLocation() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of ODRoutingCodeTableDaoDb2sp.getRouteForLocation()");
            AreaRouteRecords.TrimToSize();
            return AreaRouteRecords;
        }

        /// <summary>
        /// Checks a route number against a list of locations, each a string of the form
        /// township-range-section-segment split on '-'. For example, "12-3E-07-1" binds "12", "3E",
        /// "07" and "1" as string parameters. For each location it loads that location's distinct
        /// routes. When ODOWConstants.routeValid is "Y", it returns false at the first location
        /// where no route equals routeNo exactly. Otherwise, or with an empty list, it returns
        /// true.
        /// </summary>
        public bool matchLocationRoute(string routeNo, ArrayList locations)
        {
            logger.debug("Entering in ODRoutingCodeTableDaoDb2sp.matchLocationRoute()");
            Dictionary<string, object> logMap = new Dictionary<string, object>();
            logMap.Add("routeNo", routeNo);
            // The list is stored here as a plain object and is rendered again through
            // StringUtil.InvokeMethods if an error occurs.
            logMap.Add("locations", locations);
            // The result starts as true, so only a failed comparison can turn it false.
            bool rteMatch = true;
            string selectStr = " SELECT DISTINCT STATEROUT1 " +
                  " FROM coo.ROAD_INFO " +
                  " WHERE TOWNSHIP = @TOWNSHIP_IN" +
                  " AND RANGENO = @RANGENO_IN" +
                  " AND SECTIONNO = @SECTION_IN" +
                  " AND STATESEGSEQ = @STATESEGSEQ_IN";

            DbConnection conn = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;

            try
            {
                conn = getDatabaseConnection();
                // One command serves all locations; its parameters are rebuilt for each location
                // and cleared at the end of each pass.
                cStmt = CreateDBCommand(conn, selectStr);
                // Each element is cast to string, so a non-string element throws
                // InvalidCastException. A location with fewer than four '-' parts throws
                // IndexOutOfRangeException. Both end as DaoException.
                foreach (string loc in locations)
                {
                    ArrayList locRtes = new System.Collections.ArrayList();
                    DbParameter[] dbParams = CreateDBParameter(cStmt, 4);
                    // A part that itself contains '-' shifts the remaining fields, since only
                    // indexes 0 to 3 are read.
                    PopulateDBParameter(dbParams[0], "TOWNSHIP_IN", loc.Split('-')[0]);
                    PopulateDBParameter(dbParams[1], "RANGENO_IN", loc.Split('-')[1]);
                    PopulateDBParameter(dbParams[2], "SECTION_IN", loc.Split('-')[2]);
                    PopulateDBParameter(dbParams[3], "STATESEGSEQ_IN", loc.Split('-')[3]);
                    cStmt.Parameters.AddRange(dbParams);
                    rs = cStmt.ExecuteReader();
                    while (rs.Read())
                    {
                        string stateroute1 = rs["STATEROUT1"] == DBNull.Value ? "" : Convert.ToString(rs["STATEROUT1"]);
                        locRtes.Add(stateroute1);
                    }

                    // The comparison is gated by a global flag. When the flag is not exactly "Y",
                    // the queries still run but no location can fail the check.
                    if (ODOWConstants.routeValid == "Y")
                    {
                        // Counts exact, case-sensitive matches, and one match is enough for this
                        // location to pass. With routes "A" and "B" and routeNo "B", count is 1
                        // and the loop moves to the next location.
                        int count = 0;
                        foreach (object locRte in locRtes)
                        {
                            if ((string)locRte == routeNo)
                            {
                                count++;
                            }
                        }
                        if (count == 0)
                        {
                            rteMatch = false;
                            // Breaking here skips the per-pass close below; the still-open reader
                            // is closed in finally.
                            break;
                        }
                    }
                    // The reader is closed before the next ExecuteReader on the same command. The
                    // parameters are cleared so the next AddRange does not add a second set with
                    // the same names.
                    if (rs != null)
                    {
                        rs.Close();
                    }
                    cStmt.Parameters.Clear();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODRoutingCodeTableDaoDb2sp.matchLocationRoute()-Data[" + StringUtil.GiveStringOfParas(logMap) + "," + StringUtil.InvokeMethods(locations) + "]" + e.Message, e);
                throw new DaoException("SQLException : ODRoutingCodeTableDaoDb2sp.matchLocationRoute() : " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending ODRoutingCodeTableDaoDb2sp.matchLocationRoute()");
            return rteMatch;
        }


        /// <summary>
        /// Get an instance of the ODRoutingCodeTableDto from database using msLink and idNum.
        /// </summary>
        public ODRoutingCodeTableDto getRoutingCodeTableDto(string msLink, int idNum)
        {
            logger.debug("Entering ODRoutingCodeTableDaoDb2sp.getRoutingCodeTableDto()");
            DbConnection conn = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;
            ODRoutingCodeTableDto routingDto = null;
            Dictionary<string, object> logMap = new Dictionary<string, object>();
            logMap.Add("msLink", msLink);
            logMap.Add("idNum", idNum);

            try
            {
                conn = getDatabaseConnection();
                cStmt = CreateDBCommand(conn, SQL_GET_ROAD_INFO);
                DbParameter[] dbParams = CreateDBParameter(cStmt, 2);
                PopulateDBParameter(dbParams[0], "MSLINK_IN", msLink);
                PopulateDBParameter(dbParams[1], "IDNUM_IN", idNum);

                cStmt.Parameters.AddRange(dbParams);
                rs = cStmt.ExecuteReader();
                // Each matching row creates a new DTO that replaces the previous one, so when
                // several rows share the MSLINK and IDNUM, the last row read is returned. With no
                // rows, null is returned.
                while (rs.Read())
                {
                    routingDto = new ODRoutingCodeTableDto();
                    // Uses the same NULL defaults and trimming as getOptionsForCounty.
                    int countyno = Convert.ToInt32(rs["COUNTYNO"] == DBNull.Value ? 0 : rs["COUNTYNO"]);
                    string stateroute = Convert.ToString(rs["STATEROUTE"] == DBNull.Value ? "" : rs["STATEROUTE"]).Trim();
                    string stateroute1 = Convert.ToString(rs["STATEROUT1"] == DBNull.Value ? "" : rs["STATEROUT1"]).Trim();
                    string nineoneone = Convert.ToString(rs["NINEONEONE"] == DBNull.Value ? "" : rs["NINEONEONE"]).Trim();
                    int township = Convert.ToInt32(rs["TOWNSHIP"] == DBNull.Value ? 0 : rs["TOWNSHIP"]);
                    string rangeno = Convert.ToString(rs["RANGENO"] == DBNull.Value ? "" : rs["RANGENO"]).Trim();
                    string sectionno = Convert.ToString(rs["SECTIONNO"] == DBNull.Value ? "" : rs["SECTIONNO"]).Trim();
                    int roadno = Convert.ToInt32(rs["ROADNO"] == DBNull.Value ? 0 : rs["ROADNO"]);
                    string interstate = Convert.ToString(rs["INTERSTATE"] == DBNull.Value ? "" : rs["INTERSTATE"]).Trim();
                    int nathwysys = Convert.ToInt32(rs["NATHWYSYS"] == DBNull.Value ? 0 : rs["NATHWYSYS"]);
                    int numlanes = Convert.ToInt32(rs["NUMLANES"] == DBNull.Value ? 0 : rs["NUMLANES"]);
                    string mslink = Convert.ToString(rs["MSLINK"] == DBNull.Value ? "" : rs["MSLINK"]).Trim();
                    int idNum1 = Convert.ToInt32(rs["IDNUM"] == DBNull.Value ? 0 : rs["IDNUM"]);
                    int statesegseq = Convert.ToInt32(rs["STATESEGSEQ"] == DBNull.Value ? 0 : rs["STATESEGSEQ"]);
                    routingDto.setCountyNo(countyno);
                    routingDto.setStateRoute(stateroute);
                    routingDto.setStateRout1(stateroute1);
                    routingDto.setNineOneOne(nineoneone);
                    routingDto.setTownship(township);
                    routingDto.setRangeNo(rangeno);
                    routingDto.setSectionNo(sectionno);
                    routingDto.setRoadNo(roadno);
                    routingDto.setInterstate(interstate);
                    routingDto.setNathwysys(nathwysys);
                    routingDto.setNumLanes(numlanes);
                    routingDto.setMsLink(mslink);
                    routingDto.setIdNum(idNum1);
                    routingDto.setStateSegSeq(statesegseq);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODRoutingCodeTableDaoDb2sp.getRoutingCodeTableDto() -Data[" + StringUtil.GiveStringOfParas(logMap) + "] Exception : " + e.Message, e);
                throw new DaoException("Exception : ODRoutingCodeTableDaoDb2sp.getRoutingCodeTableDto() : " + e.Message, e);
            }
            finally
            {
                if (cStmt != null)
                {
                    cStmt.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting ODRoutingCodeTableDaoDb2sp.getRoutingCodeTableDto()");
            return routingDto;
        }

        /// <summary>
        /// Returns the county code and description for a township, range and section as a
        /// KeyValuePair built from the first row only. Convert.ToString turns a DBNull column into
        /// an empty string, so a found row never yields null parts.
        /// </summary>
        public KeyValuePair<string, string> fetchRouteRecordForPermitInq(int township, string rangeno, string sectiono)
        {
            logger.debug("Entering ODRoutingDaoDb2sp.fetchRouteRecordForPermitInq()");
            DbConnection conn = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;
            // The pair starts as the default value, so with no row the method returns a pair whose
            // Key and Value are both null.
            KeyValuePair<string, string> route = new KeyValuePair<string, string>();
            Dictionary<string, object> logMap = new Dictionary<string, object>();
            logMap.Add("TownShip", township);
            logMap.Add("RangeNo", rangeno);
            logMap.Add("SectionNo", sectiono);
            try
            {
                conn = getDatabaseConnection();
                cStmt = CreateDBCommand(conn, SQL_FETCH_ROUTE_DATA_FOR_PERMIT_INQ);
                DbParameter[] dbParams = CreateDBParameter(cStmt, 3);
                PopulateDBParameter(dbParams[0], "TOWNSHIP_IN", township);
                PopulateDBParameter(dbParams[1], "RANGENO_IN", rangeno);
                PopulateDBParameter(dbParams[2], "SECTIONNO_IN", sectiono);
                cStmt.Parameters.AddRange(dbParams);
                rs = cStmt.ExecuteReader();
                if (rs.Read())
                {
                    string countyCd = Convert.ToString(rs["CNTY_CD"]);
                    string countyDesc = Convert.ToString(rs["CNTY_DESC"]);
                    route = new KeyValuePair<string, string>(countyCd, countyDesc);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODRoutingDaoDb2sp.fetchRouteRecordForPermitInq()-Data[" + StringUtil.GiveStringOfParas(logMap) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : ODRoutingDaoDb2sp.fetchRouteRecordForPermitInq() : " + e.Message, e);
            }
            finally
            {
                if (cStmt != null)
                {
                    cStmt.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
                if (rs != null)
                {
                    rs.Close();
                }
            }
            logger.debug("exiting ODRoutingDaoDb2sp.fetchRouteRecordForPermitInq()");
            return route;
        }

        /// <summary>
        /// Looks up NINEONEONE for a township, range, section and state segment sequence and
        /// returns it in a new ODRoutingCodeTableDto with only that field set. The other fields
        /// keep whatever the DTO's constructor gives them. Only the first row is used, and no row
        /// gives null. The value is trimmed, and a NULL becomes an empty string.
        /// </summary>
        public ODRoutingCodeTableDto getRoutingdtoForStreet(int township, string rangeNo, string sectionNo, int stateSegSeq)
        {
            logger.debug("Entering ODRoutingCodeTableDaoDb2sp.getRoutingdtoForStreet()");
            DbConnection conn = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;
            ODRoutingCodeTableDto routingDto = null;
            Dictionary<string, object> logMap = new Dictionary<string, object>();
            logMap.Add("township", township);
            logMap.Add("rangeNo", rangeNo);
            logMap.Add("sectionNo", sectionNo);
            logMap.Add("stateSegSeq", stateSegSeq);

            try
            {
                conn = getDatabaseConnection();
                cStmt = CreateDBCommand(conn, SQL_GET_ROAD_INFO_FOR_STREET);
                DbParameter[] dbParams = CreateDBParameter(cStmt, 4);
                PopulateDBParameter(dbParams[0], "TOWNSHIP", township);
                PopulateDBParameter(dbParams[1], "RANGENO", rangeNo);
                PopulateDBParameter(dbParams[2], "SECTIONNO", sectionNo);
                PopulateDBParameter(dbParams[3], "STATESEGSEQ", stateSegSeq);
                cStmt.Parameters.AddRange(dbParams);
                rs = cStmt.ExecuteReader();
                if (rs.Read())
                {
                    routingDto = new ODRoutingCodeTableDto();
                    string nineoneone = Convert.ToString(rs["NINEONEONE"] == DBNull.Value ? "" : rs["NINEONEONE"]).Trim();
                    routingDto.setNineOneOne(nineoneone);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODRoutingCodeTableDaoDb2sp.getRoutingdtoForStreet() -Data[" + StringUtil.GiveStringOfParas(logMap) + "] Exception : " + e.Message, e);
                throw new DaoException("Exception : ODRoutingCodeTableDaoDb2sp.getRoutingdtoForStreet() : " + e.Message, e);
            }
            finally
            {
                if (cStmt != null)
                {
                    cStmt.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting ODRoutingCodeTableDaoDb2sp.getRoutingdtoForStreet()");
            return routingDto;
        }
        #endregion
    }
}
