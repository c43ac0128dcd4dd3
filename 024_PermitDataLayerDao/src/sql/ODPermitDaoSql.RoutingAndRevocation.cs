/*
 * Reads over-dimension permit, routing and revocation records from the database and returns them
 * as ODPermitDto objects, lists, DataSets or a count. Each public method opens a connection
 * through the base class, builds a parameterized command, runs it through a reader or a data
 * adapter, maps rows with one of the row mappers (rsToDto, datareaderToDto, RoutersToDto, drToDto)
 * and closes the connection in finally. Many queries start from a SQL constant and append optional
 * " AND ..." filters. The parameter array is sized by a running counter, so filters must be
 * populated with the same conditions, in the same order, as they were appended. Failures are
 * logged with the inputs gathered in a local dictionary and rethrown as DaoException. The
 * revocation count and page methods apply the same filter rules, so a count and a page built from
 * the same inputs cover the same rows.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI.WebControls;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Common provider of ods permit specific methods to the services. Inherits
    /// from a generic basic data access object
    /// </summary>
    public partial class ODPermitDaoSql : BasicDaoSql, ODPermitDao
    {
        /// <summary>
        /// returns PermitDto
        /// </summary> 
        public ODPermitDto getPermitDtoForNewPermit(int accountNo, string permitNo, int year, int seqNo, short permitMm)
        {
            logger.debug("Entering ODPermitDaoSql.getPermitDtoForNewPermit()");
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            ODPermitDto odPermitDto = null;
            // The dictionary is used only to print the inputs in the fatal log message if the
            // query fails; it is never sent to the database.
            var data = new Dictionary<string, object>();
            data.Add("accountNo", accountNo);
            data.Add("permitCode", permitNo);
            data.Add("year", year);
            data.Add("seqNo", seqNo);
            data.Add("permitMm", permitMm);
            try
            {
                conn = getDatabaseConnection();
                // SQL_GET_PERMIT_DTO_BY_PERMITID must use exactly these five parameter names,
                // because the array is created with a fixed size of five.
                cmd = CreateDBCommand(conn, SQL_GET_PERMIT_DTO_BY_PERMITID);
                DbParameter[] dBParameters = CreateDBParameter(cmd, 5);
                PopulateDBParameter(dBParameters[0], "ACCOUNT_NBR", accountNo);
                PopulateDBParameter(dBParameters[1], "PERMIT_NBR", permitNo);
                PopulateDBParameter(dBParameters[2], "PERMIT_CCYY", year);
                PopulateDBParameter(dBParameters[3], "SEQ_NBR", seqNo);
                PopulateDBParameter(dBParameters[4], "PERMIT_MM", permitMm);
                cmd.Parameters.AddRange(dBParameters);
                reader = cmd.ExecuteReader();
                // Each row overwrites odPermitDto, so the last matching row wins, and the method
                // returns null when no row matches.
                while (reader.Read())
                {
                    odPermitDto = rsToDto(reader);
                    
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton ODPermitDaoSql.getPermitDtoForNewPermit()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.getPermitDtoForNewPermit() : " + ex.Message, ex);
            }
            finally
            {
                // The reader is not closed directly. Cancelling the command and then closing the
                // connection ends it along with the command.
                if (cmd != null) cmd.Cancel();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting ODPermitDaoSql.getPermitDtoForNewPermit()");
            return odPermitDto;
        }

        /// <summary>
        /// returns ODPermitDto
        /// </summary> 
        public ODPermitDto getRoutingDtoForRoutingUid(int routeUid)
        {
            // Looks up a single routing row by its uid. The routing columns are mapped through
            // RoutersToDto, the overload that builds a new object.
            logger.debug("Entering ODRoutingDaoDb2sp.getRoutingDtoForRoutingUid()");
            var data = new Dictionary<string, object>();
            data.Add("routeUid", routeUid);
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            ODPermitDto odRoutingDto = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_ROUTE_FOR_ROUTEUID);
                DbParameter[] dBParameters = CreateDBParameter(cmd, 1);
                // The only parameter is ROUTE_UID_IN, which is the name SQL_GET_ROUTE_FOR_ROUTEUID
                // must reference.
                PopulateDBParameter(dBParameters[0], "ROUTE_UID_IN", routeUid);
                cmd.Parameters.AddRange(dBParameters);
                reader = cmd.ExecuteReader();
                // When several rows come back, the last one read is returned; when none match
                // routeUid, the result stays null.
                while (reader.Read())
                {
                    odRoutingDto = new ODPermitDto();
                    odRoutingDto= RoutersToDto(reader);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton ODRoutingDaoDb2sp.getRoutingDtoForRoutingUid() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODRoutingDaoDb2sp.getRoutingDtoForRoutingUid() : " + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Cancel();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting ODRoutingDaoDb2sp.getRoutingDtoForRoutingUid()");
            return odRoutingDto;
        }

        /// <summary>
        /// Populates ODPermitDto from datareader
        /// </summary>
        public ODPermitDto RoutersToDto(DbDataReader rs)
        {
            // A null reader gives a null result rather than an empty DTO, so callers must check
            // for null.
            ODPermitDto odRoutingDto = null;
            if (rs != null)
            {
                odRoutingDto = new ODPermitDto();
                // Reads columns from the row the reader is on now, so the caller must already have
                // called Read and got true. The query must return every column named here,
                // including Bridges and Warnings.
                odRoutingDto.setR_UId(getIntValue(rs, "R_UID"));
                odRoutingDto.setSeqNbr(getIntValue(rs, "SEQ_NBR"));
                odRoutingDto.setR_Nbr(getStringValue(rs, "R_NBR"));
                odRoutingDto.setR_Seq(getStringValue(rs, "R_SEQ"));
                odRoutingDto.setR_Dist_Seq(getStringValue(rs, "R_DIST_SEQ"));
                odRoutingDto.setR_IdNbr_Seq(getStringValue(rs, "R_IDNBR_SEQ"));
                odRoutingDto.setR_Dir_Seq(getStringValue(rs, "R_DIR_SEQ"));
                odRoutingDto.setTotalDistance(getStringValue(rs, "TOTAL_DIST"));
                // CreateTS is set through the property, while the other values go through setter
                // methods.
                odRoutingDto.CreateTS = getDateTimeValue(rs, "CREATE_TS");
                odRoutingDto.setCreateUserId(getStringValue(rs, "CREATE_USERID"));
                odRoutingDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                odRoutingDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
                odRoutingDto.setBridges(getStringValue(rs, "Bridges"));
                odRoutingDto.setWarnings(getStringValue(rs, "Warnings"));
            }
            return odRoutingDto;
        }

        /// <summary>
        /// Writes the same routing columns into a DTO the caller supplies, so they can be layered
        /// onto an object another mapper has already filled from the same row. A null reader leaves
        /// the DTO untouched, while a non-null reader needs a non-null DTO.
        /// </summary>
        public void RoutersToDto(DbDataReader rs, ODPermitDto odRoutingDto)
        {
            if (rs != null)
            {
                odRoutingDto.setR_UId(getIntValue(rs, "R_UID"));
                odRoutingDto.setSeqNbr(getIntValue(rs, "SEQ_NBR"));
                odRoutingDto.setR_Nbr(getStringValue(rs, "R_NBR"));
                odRoutingDto.setR_Seq(getStringValue(rs, "R_SEQ"));
                odRoutingDto.setR_Dist_Seq(getStringValue(rs, "R_DIST_SEQ"));
                odRoutingDto.setR_IdNbr_Seq(getStringValue(rs, "R_IDNBR_SEQ"));
                odRoutingDto.setR_Dir_Seq(getStringValue(rs, "R_DIR_SEQ"));
                odRoutingDto.setTotalDistance(getStringValue(rs, "TOTAL_DIST"));
                odRoutingDto.CreateTS = getDateTimeValue(rs, "CREATE_TS");
                odRoutingDto.setCreateUserId(getStringValue(rs, "CREATE_USERID"));
                odRoutingDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                odRoutingDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
                odRoutingDto.setBridges(getStringValue(rs, "Bridges"));
                odRoutingDto.setWarnings(getStringValue(rs, "Warnings"));
            }
        }

        /// <summary>
        /// Fetches Count of Permit Revocation DataSet
        /// </summary>
        public int getPermitRevocationDSCount(string permitNo, int USDOT, string tagNo, string VIN)
        {
            logger.debug("Entering in ODPermitDaoSql.getPermitRevocationDSCount()");
            var data = new Dictionary<string, Object>();
            data.Add("permitNo", permitNo);
            data.Add("USDOT", USDOT);
            data.Add("tagNo", tagNo);
            data.Add("VIN", VIN);
            DbConnection conn = null;
            DbCommand cmd = null;
            int recordCount = 0;
            DbDataReader reader = null;
            try
            {
                // Only the COUNT(*) projection is written here. COMMON_SEARCH_PERMIT_REVOCATION
                // supplies the FROM and WHERE text that the " AND ..." filters below are appended
                // to.
                string sql = " SELECT COUNT(*) AS RecordCount";

                conn = getDatabaseConnection();
                int paraCount = 0;
                string searchSql = COMMON_SEARCH_PERMIT_REVOCATION;
                // Only the empty string turns this filter off. Unlike tagNo and VIN, a value made
                // only of spaces is still matched exactly.
                if (permitNo != "")
                {
                    searchSql += " AND B.PERMIT_NBR = @PERMIT_NBR ";
                    paraCount += 1;
                }

                // -1 is the value that means no USDOT filter; any other number, including 0, is
                // matched exactly.
                if (USDOT != -1)
                {
                    searchSql += " AND A.SAFETY_USDOT= @USDOT_NBR ";
                    paraCount += 1;
                }

                // The license filter is a prefix match: "%" is appended when the value is bound,
                // so tagNo "AB1" matches "AB1234".
                if (StringUtil.isNotBlank(tagNo))
                {
                    searchSql += " AND D.LICENSE_NBR LIKE @LICENSE_NBR";
                    paraCount += 1;
                }

                if (StringUtil.isNotBlank(VIN))
                {
                    searchSql += " AND D.VIN_ID LIKE @VIN_ID";
                    paraCount += 1;

                }
                string sql2 = sql + searchSql;
                cmd = CreateDBCommand(conn, sql2);

                // The array holds exactly one slot per filter in use. For example, permitNo and
                // VIN give paraCount 2, and with no filters the array is empty and the query
                // counts every row.
                DbParameter[] dbParameters = CreateDBParameter(cmd, paraCount);
                int count = 0;

                // These conditions repeat the ones above in the same order, so count++ fills
                // exactly the paraCount slots that were allocated.
                if (permitNo != "")
                {
                    PopulateDBParameter(dbParameters[count++], "PERMIT_NBR", permitNo);
                }

                if (USDOT != -1)
                {
                    PopulateDBParameter(dbParameters[count++], "USDOT_NBR", USDOT);
                }
                
                if (StringUtil.isNotBlank(tagNo))
                {
                    PopulateDBParameter(dbParameters[count++], "LICENSE_NBR", tagNo + "%");
                }
                
                if (StringUtil.isNotBlank(VIN))
                {
                    PopulateDBParameter(dbParameters[count++], "VIN_ID", VIN + "%");
                }

                cmd.Parameters.AddRange(dbParameters);
                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    // COUNT(*) returns one row; the DBNull check keeps recordCount at 0 instead of
                    // letting Convert throw.
                    recordCount = reader["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(reader["RecordCount"]);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODPermitDaoSql.getPermitRevocationDSCount()-Data[" + StringUtil.GiveStringOfParas(data) + "] : " + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.getPermitRevocationDSCount() : " + ex.Message, ex);
            }
            finally
            {
                // The connection is closed only if it is not already closed. The command is left
                // for the connection close to end.
                if ((conn != null) && (conn.State != ConnectionState.Closed)) conn.Close();
            }
            logger.debug("Ending of ODPermitDaoSql.getPermitRevocationDSCount() ");
            return recordCount;
        }
        /// <summary>
        /// Fetches Permit Revocation DataSet
        /// </summary>
        public DataSet getPermitRevocationDS(string permitNo, int USDOT, string tagNo, string VIN, string sortExpression, string sortDirection, 
            int pageIndex, int pageSize, ref int totalNoRecords)
        {
            logger.debug("Entering in ODPermitDaoSql.getPermitRevocationDS()");
            var data = new Dictionary<string, Object>();
            data.Add("permitNo", permitNo);
            data.Add("USDOT", USDOT);
            data.Add("tagNo", tagNo);
            data.Add("VIN", VIN);

            // Only the exact text "Ascending" (the enum name) sorts ascending; any other value,
            // including null, gives DESC.
            string order = sortDirection == SortDirection.Ascending.ToString() ? "ASC" : "DESC";
            // The sort column is joined straight into the ORDER BY text, because it cannot be a
            // parameter, so everything except letters, digits and underscores is removed. For
            // example, "PERMIT_NBR; --" becomes "PERMIT_NBR" and null becomes "".
            sortExpression = Regex.Replace(sortExpression ?? "", @"[^A-Za-z0-9_]", "");
            // A table alias is added so the column is unambiguous across the joined tables: D for
            // the VIN, USDOT and license names, B for the supplement names, and A for everything
            // else.
            if (StringUtil.equalsIgnoreCaseOr(sortExpression, "VIN_ID", "USDOT_NBR", "LICENSE_NBR"))
            
                sortExpression = "D." + sortExpression;
            
            else if (StringUtil.equalsIgnoreCaseOr(sortExpression, "SUP_NBR", "SUP_TYPE_IND"))
            
                sortExpression = "B." + sortExpression;
            
            else
            
                sortExpression = "A." + sortExpression;
            


            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataAdapter adapter = null;
            DataSet dataSet = new DataSet();
            try
            {
                // The CTE numbers every matching row in the requested sort order, so the outer
                // select can cut out one page by row number.
                string sql = "WITH TempEntries AS (SELECT ROW_NUMBER() OVER (ORDER BY " + sortExpression + " " + order + ")Row, "
                + "A.ACCOUNT_NBR, B.PERMIT_NBR, A.PERMIT_CD, A.PERMIT_CCYY, A.SEQ_NBR, A.PERMIT_STATUS, A.PERMIT_EFF_DT, A.PERMIT_EXP_DT, "
                + "A.PERMIT_ISSUE_TS, B.SUP_NBR, B.SUP_TYPE_IND, D.VIN_ID, A.SAFETY_USDOT, D.LICENSE_NBR";

                conn = getDatabaseConnection();
                // The adapter comes from the same provider factory the connection uses, so the
                // adapter and command types match.
                adapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                
                int paraCount = 0;
                string searchSql = COMMON_SEARCH_PERMIT_REVOCATION;
                if (permitNo != "")
                {
                    searchSql += " AND B.PERMIT_NBR = @PERMIT_NBR ";
                    paraCount += 1;
                }

                if (USDOT != -1)
                {
                    searchSql += " AND A.SAFETY_USDOT = @USDOT_NBR ";
                    paraCount += 1;
                }

                if (StringUtil.isNotBlank(tagNo))
                {
                    searchSql += " AND D.LICENSE_NBR LIKE @LICENSE_NBR";
                    paraCount += 1;
                }

                if (StringUtil.isNotBlank(VIN))
                {
                    searchSql += " AND D.VIN_ID LIKE @VIN_ID";
                    paraCount += 1;
                }

                // Pages start at 1. With pageIndex 3 and pageSize 20, the rows kept are (3-1)*20+1
                // = 41 through 3*20 = 60.
                string sql2 = sql + searchSql + " )SELECT *  FROM TempEntries WHERE Row between (@PageIndex - 1) * @PageSize + 1 and @PageIndex * @PageSize; ";
                cmd = CreateDBCommand(conn, sql2);
                // The two extra slots hold PageIndex and PageSize, which are always filled last,
                // after the optional filters.
                DbParameter[] dbParameters = CreateDBParameter(cmd, paraCount + 2);
                int count = 0;

                if (permitNo != "")
                {
                    PopulateDBParameter(dbParameters[count++], "PERMIT_NBR", permitNo);
                }

                if (USDOT != -1)
                {
                    PopulateDBParameter(dbParameters[count++], "USDOT_NBR", USDOT);
                }

                if (StringUtil.isNotBlank(tagNo))
                {
                    PopulateDBParameter(dbParameters[count++], "LICENSE_NBR", tagNo + "%");
                }

                if (StringUtil.isNotBlank(VIN))
                {
                    PopulateDBParameter(dbParameters[count++], "VIN_ID", VIN + "%");
                }

                PopulateDBParameter(dbParameters[count++], "PageIndex", pageIndex);
                PopulateDBParameter(dbParameters[count++], "PageSize", pageSize);
                cmd.Parameters.AddRange(dbParameters);

                adapter.SelectCommand = cmd;
                // Fill runs the command and loads the page into a single table of dataSet; an
                // empty page gives a table with no rows.
                adapter.Fill(dataSet);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODPermitDaoSql.getPermitRevocationDS()-Data[" + StringUtil.GiveStringOfParas(data) + "] : " + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.getPermitRevocationDS() : " + ex.Message, ex);
            }
            finally
            {
                if ((conn != null) && (conn.State != ConnectionState.Closed)) conn.Close();
            }
            logger.debug("Ending of ODPermitDaoSql.getPermitRevocationDS() ");
            return dataSet;
        }
        /// <summary>
        /// returns List<ODPermitDto>
        /// </summary> 
        public List<ODPermitDto> getPermitSummaryReportDtos(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering ODPermitDaoSql.getPermitSummaryReportDtos()");
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            List<ODPermitDto> odPermitDtos = new List<ODPermitDto>();
            var data = new Dictionary<string, object>();
            data.Add("fromDate", fromDate);
            data.Add("toDate", toDate);
            try
            {
                conn = getDatabaseConnection();
                // PERMIT_SUMMARY_REPORT must bind FROM_DATE_IN and TO_DATE_IN; the DateTime values
                // are passed as they are.
                cmd = CreateDBCommand(conn, PERMIT_SUMMARY_REPORT);
                DbParameter[] dBParameters = CreateDBParameter(cmd, 2);
                PopulateDBParameter(dBParameters[0], "FROM_DATE_IN", fromDate);
                PopulateDBParameter(dBParameters[1], "TO_DATE_IN", toDate);
                cmd.Parameters.AddRange(dBParameters);
                reader = cmd.ExecuteReader();
                ODPermitDto odPermitDto = null;
                while (reader.Read())
                {
                    // Each row is mapped twice: permit columns through datareaderToDto, then
                    // routing columns into the same object. The report query must therefore return
                    // both sets of columns.
                    odPermitDto = datareaderToDto(reader);
                    RoutersToDto(reader, odPermitDto);
                    odPermitDtos.Add(odPermitDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton : ODPermitDaoSql.getPermitSummaryReportDtos()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.getPermitSummaryReportDtos() : " + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Cancel();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODPermitDaoSql.getPermitSummaryReportDtos()");
            return odPermitDtos;
        }

        /// <summary>
        /// returns List<ODPermitDto>
        /// </summary> 
        public List<ODPermitDto> getPermitDtosforRoutingReports(string Permitnbr)
        {
            logger.debug("Entering ODPermitDaoSql.getPermitDtosforRoutingReports()");
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            List<ODPermitDto> odPermitDtos = new List<ODPermitDto>();
            var data = new Dictionary<string, object>();
            data.Add("permitno", Permitnbr);
            try
            {
                conn = getDatabaseConnection();
                int paraCount = 0;
                string sql = SQL_GET_PERMIT_DETAILS;

                // An empty Permitnbr leaves SQL_GET_PERMIT_DETAILS unfiltered and uses a
                // zero-length parameter array, so every row it selects is returned.
                if (Permitnbr != "")
                {
                    sql += " AND B.PERMIT_NBR = @PERMIT_NBR ";
                    paraCount += 1;
                }
                cmd = CreateDBCommand(conn, sql);
                DbParameter[] dBParameters = CreateDBParameter(cmd, paraCount);
                int count = 0;

                if (Permitnbr != "")
                {
                    PopulateDBParameter(dBParameters[count++], "PERMIT_NBR", Permitnbr);
                }
                cmd.Parameters.AddRange(dBParameters);
                reader = cmd.ExecuteReader();


                while (reader.Read())
                {
                    // Rows are mapped through drToDto, which fills fields with the column layout
                    // specific to the routing report.
                    ODPermitDto odPermitDto = drToDto(reader);
                    odPermitDtos.Add(odPermitDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton : ODPermitDaoSql.getPermitDtosforRoutingReports()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.getPermitDtosforRoutingReports() : " + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Cancel();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODPermitDaoSql.getPermitDtosforRoutingReports()");
            return odPermitDtos;
        }

        /// <summary>
        /// Some fields hold values unrelated to their names: VIN_ID goes into City, UNIT_NBR into
        /// CombinedVehF, SUP_NBR into No, BUS_NAME into LocationType, and PERMIT_ISSUE_TS into
        /// PermitStatusDT. Readers of these DTOs must use those fields. A null reader gives null.
        /// </summary>
        private ODPermitDto drToDto(DbDataReader rs)
        {
            ODPermitDto odPermitDto = null;
            if (rs != null)
            {
                odPermitDto = new ODPermitDto();
                odPermitDto.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
                odPermitDto.setPermitCD(getStringValue(rs, "PERMIT_CD"));
                odPermitDto.setPermitCCYY(getShortValue(rs, "PERMIT_CCYY"));
                odPermitDto.setSeqNbr(getIntValue(rs, "SEQ_NBR"));
                odPermitDto.setPermitStatusDT(getDateTimeValue(rs, "PERMIT_ISSUE_TS"));
                odPermitDto.setCity(getStringValue(rs, "VIN_ID"));
                odPermitDto.setCombinedVehF(getStringValue(rs, "UNIT_NBR"));
                odPermitDto.setPermitStatus(getStringValue(rs, "PERMIT_STATUS"));
                odPermitDto.setNo(getIntValue(rs, "SUP_NBR"));
                odPermitDto.setLocationType(getStringValue(rs, "BUS_NAME"));
            }
            return odPermitDto;
        }

        /// <summary>
        /// returns PermitDto
        /// </summary> 
        public ODPermitDto getPermitDtoByPermitDetails(int accountNo,string permitNbr,
                                                       string fromdate,string todate,string loadtype,string weight,
                                                       string permitStatus, short permitMm)
        {
            logger.debug("Entering ODPermitDaoSql.getPermitDtoByPermitDetails()");
            var data = new Dictionary<string, object>();
            data.Add("accountNo", accountNo);
            data.Add("permitNbr", permitNbr);
            data.Add("fromdate", fromdate);
            data.Add("todate", todate);
            data.Add("loadtype", loadtype);
            data.Add("weight", weight);
            data.Add("permitStatus", permitStatus);
            data.Add("permitMm", permitMm);
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            ODPermitDto odPermitDto = null;
            // The count starts at 2 to reserve slots for ACCOUNT_NBR and PERMIT_NBR. Those are
            // filled below only when accountNo is not -1 and permitNbr is not empty.
            int paramCount = 2;
            int count = 0;
            try
            {
                conn = getDatabaseConnection();
                string sql = "";
                string fromSql = SQL_PERMIT_DTO_FROM;
                string whereSql = SQL_PERMIT_DTO_WHERE;

                // The date filters together form one range: fromdate adds "between @fromdate" and
                // todate adds " AND @todate". Giving both yields "O.PERMIT_EFF_DT between
                // @fromdate AND @todate", so they are meant to be given as a pair.
                if (!StringUtil.isBlank(fromdate) && fromdate != null)
                {
                    whereSql += " AND O.PERMIT_EFF_DT between @fromdate";
                    paramCount += 1;
                }
                if (!StringUtil.isBlank(todate) && todate != null)
                {
                    whereSql += " AND @todate";
                    paramCount += 1;
                }

                if (!StringUtil.isBlank(loadtype) && loadtype != null)
                {
                    // A load type filter needs the load dimension table, so it is added to FROM
                    // with alias L and joined to S on LD_UID.
                    fromSql += ",coo.MCS_PERMIT_ODOW_LOAD_DIM L "; 
                    whereSql += " AND S.LD_UID = L.LD_UID AND L.LD_CD = @loadtype";
                    paramCount += 1;
                }

                if (!StringUtil.isBlank(weight) && weight != null)
                {
                    // The weight text is put into the SQL as written, and only when it is made
                    // solely of comparison operators, "between", "and" and numbers. For example,
                    // ">= 80000" adds " AND O.GROSS_WGT >= 80000", and "between 1000 and 2000" is
                    // also accepted.
                    if (Regex.IsMatch(weight, @"^(\s*(<=|>=|<>|!=|=|<|>|between|and|\d+(\.\d+)?)\s*)+$", RegexOptions.IgnoreCase))
                        whereSql += " AND O.GROSS_WGT " + weight;
                    paramCount += 1;
                }

                if (!StringUtil.isBlank(permitStatus) && permitStatus != null)
                {
                    whereSql += " AND O.PERMIT_STATUS = @permitStatus";
                    paramCount += 1;
                }

                sql = fromSql + whereSql;

                cmd = CreateDBCommand(conn, sql);
                DbParameter[] dBParameters = CreateDBParameter(cmd, paramCount);

                // Account and permit number are bound as a pair into the first two slots, matching
                // the two slots reserved at the start.
                if (accountNo != -1 && permitNbr != "")
                {
                    PopulateDBParameter(dBParameters[count++], "ACCOUNT_NBR", accountNo);
                    PopulateDBParameter(dBParameters[count++], "PERMIT_NBR", permitNbr);
                }

                if (!StringUtil.isBlank(fromdate) && fromdate != null)
                {
                    PopulateDBParameter(dBParameters[count++], "fromdate", fromdate);
                }
                if (!StringUtil.isBlank(todate) && todate != null)
                {
                    PopulateDBParameter(dBParameters[count++], "todate", todate);
                }

                if (!StringUtil.isBlank(loadtype) && loadtype != null)
                {
                    PopulateDBParameter(dBParameters[count++], "loadtype", loadtype);
                }

                if (!StringUtil.isBlank(weight) && weight != null)
                {
                    PopulateDBParameter(dBParameters[count++], "weight", weight);
                }
                if (!StringUtil.isBlank(permitStatus) && permitStatus != null)
                {
                    PopulateDBParameter(dBParameters[count++], "permitStatus", permitStatus);
                }
                

                cmd.Parameters.AddRange(dBParameters);
                reader = cmd.ExecuteReader();

                // The last row read wins; with no match the method returns null.
                while (reader.Read())
                {
                    odPermitDto = datareaderToDto(reader);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton ODPermitDaoSql.getPermitDtoByPermitDetails()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.getPermitDtoByPermitDetails(): " + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Cancel();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting ODPermitDaoSql.getPermitDtoByPermitDetails()");
            return odPermitDto;
        }

        /// <summary>
        /// returns MaxRequestNbr
        /// </summary> 
        public int getMaxRequestNbr()
        {
            logger.debug("Entering ODPermitDaoSql.getMaxRequestNbr()");
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            int requestNbr = 0;
            try
            {
                conn = getDatabaseConnection();
                // The request number comes from the stored procedure
                // coo.MCS_PERMIT_ODOW_REQUEST_NBR_SEQUENCE, called with no parameters.
                string sql = "coo.MCS_PERMIT_ODOW_REQUEST_NBR_SEQUENCE";
                cmd = CreateDBCommand(conn, sql);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                reader = cmd.ExecuteReader();

                // The first column of the last row read is returned, and 0 if the procedure
                // returns no rows. A DBNull value makes Convert.ToInt32 throw, which ends up as a
                // DaoException.
                while (reader.Read())
                {
                    requestNbr=Convert.ToInt32(reader[0]);
                   
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Excepton ODPermitDaoSql.getMaxRequestNbr()"  + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.getMaxRequestNbr(): " + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Cancel();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting ODPermitDaoSql.getMaxRequestNbr()");
            return requestNbr;
        }

        /// <summary>
        /// returns Permitdataset
        /// </summary> 
        public DataSet getPermitDsForVCEOverDimension(int accountNbr, string VceFileNbr,string permitCode,string legalName, short permitMm)
        {
            logger.debug("Entering in ODPermitDaoSql.getPermitDsForVCEOverDimension()");
            var data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("PermitNbr",VceFileNbr);
            data.Add("permitCode", permitCode);
            data.Add("regname", legalName);
            data.Add("permitMm", permitMm);

            DbConnection conn = null;
            DbCommand cmd = null;
            DataSet ds = new DataSet();
            int inputFieldCountForQuery = 0;
            int pagedCount = -1;
            String SQL = "";
            SQL += SQL_GET_DS_FOR_VCE_IN_PERMIT_ODOW;
            try
            {
                conn = getDatabaseConnection();

                // Only a positive account number adds the account filter; 0 or a negative value
                // searches all accounts.
                if (accountNbr > 0)
                {
                    SQL += " AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    inputFieldCountForQuery += 1;
                }

                // The business name is a prefix match; "%" is appended to legalName when it is
                // bound.
                if (!StringUtil.isBlank(legalName) && legalName != null)
                {
                    SQL += " AND BC.BUS_NAME LIKE @BUS_NAME ";
                    inputFieldCountForQuery += 1;
                }

                // VceFileNbr, permitCode and legalName are trimmed without null checks, so a null
                // value raises an exception that is rethrown as DaoException.
                if (!StringUtil.isBlank(VceFileNbr.Trim()))
                {
                    SQL += " AND A.VCE_FILE_NBR = @VCE_FILE_NBR  ";
                    inputFieldCountForQuery += 1;
                }

                if (!StringUtil.isBlank(permitCode.Trim()))
                {
                    SQL += " AND A.PERMIT_CD = @PERMIT_CD  ";
                    inputFieldCountForQuery += 1;
                }

                // Only a positive month adds the PERMIT_MM filter.
                if (permitMm > 0)
                {
                    SQL += " AND A.PERMIT_MM = @PERMIT_MM ";
                    inputFieldCountForQuery += 1;
                }


                cmd = CreateDBCommand(conn, SQL);
                DbParameter[] dBParameters = CreateDBParameter(cmd, inputFieldCountForQuery);
                int count = 0;
                if (accountNbr > 0)
                {
                    PopulateDBParameter(dBParameters[count++], "ACCOUNT_NBR", accountNbr);
                }

                if (VceFileNbr != "")
                {                    
                    PopulateDBParameter(dBParameters[count++], "VCE_FILE_NBR", VceFileNbr);
                }

                if (permitCode.Trim() != "")
                {
                  
                    PopulateDBParameter(dBParameters[count++], "PERMIT_CD", permitCode);
                }

                if (legalName.Trim() != "")
                {                    
                    PopulateDBParameter(dBParameters[count++], "BUS_NAME", legalName+"%");
                }

                if (pagedCount == -1)
                {
                    // givePagedCount receives the open connection, the parameter array and the SQL
                    // text as built so far; pagedCount starts at -1, so this call runs on every
                    // invocation.
                    pagedCount = givePagedCount(conn, dBParameters,  SQL);
                }

                if (permitMm > 0)
                {
                    PopulateDBParameter(dBParameters[count++], "PERMIT_MM", permitMm);
                }
                
                cmd.Parameters.AddRange(dBParameters);
                // The adapter is created from the provider factory so it matches the connection,
                // and Fill loads every matching row into ds.
                DbDataAdapter dataAdapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                dataAdapter.SelectCommand = cmd;
                dataAdapter.Fill(ds);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODPermitDaoSql.getPermitDsForVCEOverDimension() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.getPermitDsForVCEOverDimension() : " + ex.Message, ex);
            }
            finally
            {
                // This method disposes the command, where most others in this class cancel it, and
                // then closes the connection.
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting ODPermitDaoSql.getPermitDsForVCEOverDimension()");
            return ds;
        }

        /// <summary>
        /// returns List<ODPermitDto>
        /// </summary> 
        public List<ODPermitDto> getPermitDtoListByRequestNbr(int requestNbr)
        {
            logger.debug("Entering ODPermitDaoSql.getPermitDtoListByRequestNbr()");
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            List<ODPermitDto> odPermitDtoList = new List<ODPermitDto>();
            var data = new Dictionary<string, object>();
            data.Add("requestNbr", requestNbr);
            try
            {
                conn = getDatabaseConnection();
                // GET_PERMIT_DTO_LIST_BY_REQUEST_NBR must bind REQUEST_NBR_IN, the only parameter
                // created.
                cmd = CreateDBCommand(conn, GET_PERMIT_DTO_LIST_BY_REQUEST_NBR);
                DbParameter[] dBParameters = CreateDBParameter(cmd, 1);
                PopulateDBParameter(dBParameters[0], "REQUEST_NBR_IN", requestNbr);
                cmd.Parameters.AddRange(dBParameters);
                reader = cmd.ExecuteReader();
                // Each row becomes its own DTO through rsToDto, so every permit sharing the
                // request number is returned, and no match gives an empty list rather than null.
                while (reader.Read())
                {
                    odPermitDtoList.Add(rsToDto(reader));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton : ODPermitDaoSql.getPermitDtoListByRequestNbr()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.getPermitDtoListByRequestNbr() : " + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODPermitDaoSql.getPermitDtoListByRequestNbr()");
            return odPermitDtoList;
        }
    }
}
