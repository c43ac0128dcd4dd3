/*
 * Data access for vehicle supplements: a paged search for active fleet vehicles whose
 * registrations carry an MV1 or MV2 number, a vehicle count for one fleet period, a lookup of one
 * supplement by sequence number, and two paged document-tracking queries over supplements that
 * return DataSets. Most query methods build SQL text by appending optional filters, count the
 * placeholders they add, and then fill a parameter array through _daoImpl in the same order, so
 * each append block and its populate block must stay in step. The paged methods run a count query
 * only when the caller's ref totalCount holds a sentinel value, and they run the command that
 * givePaged returns. Sort columns from callers pass through safeSortColumn before they are placed
 * in SQL text, and every public method logs a failure and rethrows it wrapped in a new Exception
 * whose inner exception is the original.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.AppLogger;
using System.Data.SqlClient;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {

        #region Public Methods

        /// <summary>
        /// Returns one page of vehicle rows for MV1/MV2 reprint, sorted by a caller-chosen column.
        /// Numeric filters use -1 to mean "not given", text filters are skipped when blank, and
        /// cabCardIssueDt is skipped when it is DateTime.MinValue. totalCount is in/out: pass 0 to
        /// have it computed, or pass a count from an earlier call to skip the count query on later
        /// pages.
        /// </summary>
        public VehicleSelectionDto[] fetchvehiclesupplementforreprintMV1MV2(string SortExpression, SortDirection SortDirection,
            short suppNo, int accountNo, short fleetNo, short fleetExpCcyy, short fleetExpMonth,
            string plateno, string vinId, string unitno, int PageNo, int BlockSize, ref int totalCount, DateTime cabCardIssueDt)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchvehiclesupplementforreprintMV1MV2()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader reader = null;
            // Counts the optional placeholders appended below; it sizes the parameter array, so
            // every conditional filter must increment it exactly once.
            int searchParamCount = 0;
            VehicleSelectionDto VehicleDto;
            List<VehicleSelectionDto> VehicleDtoList = new List<VehicleSelectionDto>();
            // Translates the grid's sort names into column names, for example "PlateNo" becomes
            // "PLATE_NBR". Any other value is passed through unchanged and left for safeSortColumn
            // to accept or replace.
            if (SortExpression == "UnitNo")
            { SortExpression = "UNIT_NBR"; }
            else if (SortExpression == "PlateNo")
            { SortExpression = "PLATE_NBR"; }
            else if (SortExpression == "SuppNo")
            { SortExpression = "SUP_NBR"; }
            else if (SortExpression == "Vin")
            { SortExpression = "VIN_ID"; }
            else if (SortExpression == "MV1Nbr")
            { SortExpression = "MV1"; }
            else if (SortExpression == "MV2Nbr")
            { SortExpression = "MV2"; }


            // Any value other than ASC, including an unset enum, sorts descending.
            string sortDirection = (SortDirection == Utility.Standard.Vo.Enterprise.SortDirection.ASC) ? "ASC" : "DESC";


            // These values are used only in the fatal log message if the query fails. Note that
            // "SortDirection" stores the enum, not the "ASC"/"DESC" string.
            Dictionary<string, object> entryDataClass = new Dictionary<string, object>();
            entryDataClass.Add("supNo", suppNo);
            entryDataClass.Add("accountNbr", accountNo);
            entryDataClass.Add("fleetNo", fleetNo);
            entryDataClass.Add("fleetExpCcyy", fleetExpCcyy);
            entryDataClass.Add("fleetExpMonth", fleetExpMonth);
            entryDataClass.Add("Startinedx", PageNo);
            entryDataClass.Add("Endindex", BlockSize);
            entryDataClass.Add("SortExpression", SortExpression);
            entryDataClass.Add("SortDirection", SortDirection);
            entryDataClass.Add("cabCardIssueDt", cabCardIssueDt);

            #region SQL
            //Common Query

            string SQL_fetchvehiclesupplementforreprintMV1MV2 = "SELECT A.FL_EXP_MM,A.SUP_NBR,C.UNIT_NBR,C.PLATE_NBR,B.VIN_ID,A.VEH_ID,\r\n                            A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY,C.MV1 ,C.MV2 \r\n                            FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_VEH B," + SCHEMA_TRANS + ".MCS_IR_REG C, " + SCHEMA_TRANS + ".MCS_IR_FL_VEH E ,MCS_IR_SALES_TAX_DETAIL T \r\n                            WHERE A.VEH_ID = B.VEH_ID \r\n                            AND A.SEQ_NBR=B.SEQ_NBR \r\n                            AND A.REG_ID = C.REG_ID \r\n                            AND A.ACCOUNT_NBR = E.ACCOUNT_NBR \r\n                            AND A.FL_NBR = E.FL_NBR \r\n                            AND A.FL_EXP_CCYY = E.FL_EXP_CCYY \r\n                            AND A.VEH_ID = E.VEH_ID \r\n                            AND E.VEH_STATUS_IND = 'A' \r\n                            AND A.ACCOUNT_NBR = @ACCOUNT_NBR\r\n                            AND A.FL_NBR = @FL_NBR \r\n                            AND A.FL_EXP_CCYY = @FL_EXP_CCYY\r\n                            AND A.SRVC_TYPE_IND NOT IN('DEV','AXF','AFF')\r\n                            AND A.ACCOUNT_NBR = T.ACCOUNT_NBR \r\n                            AND A.FL_NBR = T.FL_NBR\r\n                            AND A.FL_EXP_CCYY = T.FL_EXP_CCYY\r\n                            AND A.FL_EXP_MM = T.FL_EXP_MM \r\n                            AND A.SUP_NBR = T.SUP_NBR AND A.VEH_ID = T.VEH_ID\r\n                            AND (A.HST_EXEMPTION_CD != ''\r\n                            OR EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP_FEE WHERE ACCOUNT_NBR = A.ACCOUNT_NBR \r\n                            AND FL_NBR = A.FL_NBR \r\n                            AND FL_EXP_CCYY = A.FL_EXP_CCYY \r\n                            AND FL_EXP_MM = A.FL_EXP_MM\r\n                            AND SUP_NBR = A.SUP_NBR\r\n                            AND VEH_ID = A.VEH_ID\r\n                            AND ADM_FEE_TYPE = 'RST'))\r\n                            and (C.MV1!='' OR C.MV2!='')\r\n";
            // The base query keeps active fleet vehicles ('A') that are not of service type DEV,
            // AXF or AFF and have a matching sales-tax detail row. Each row must also have either
            // a non-blank HST exemption code or an RST admin fee on the same supplement, and at
            // least one non-blank MV1 or MV2 number. The filters below add to it only when their
            // sentinel check passes.
            if (accountNo != -1)
            {
                SQL_fetchvehiclesupplementforreprintMV1MV2 = ConcateSqlQueryUtil.concateSqlQuery(SQL_fetchvehiclesupplementforreprintMV1MV2, " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                searchParamCount++;
            }

            // Same -1 sentinel as above: each filter is appended, and its placeholder counted,
            // only when the caller supplied a value.
            if (fleetNo != -1)
            {
                SQL_fetchvehiclesupplementforreprintMV1MV2 = ConcateSqlQueryUtil.concateSqlQuery(SQL_fetchvehiclesupplementforreprintMV1MV2, " A.FL_NBR = @FL_NBR ");
                searchParamCount++;
            }

            if (fleetExpCcyy != -1)
            {
                SQL_fetchvehiclesupplementforreprintMV1MV2 = ConcateSqlQueryUtil.concateSqlQuery(SQL_fetchvehiclesupplementforreprintMV1MV2, " A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                searchParamCount++;
            }

            if (fleetExpMonth != -1)
            {
                SQL_fetchvehiclesupplementforreprintMV1MV2 = ConcateSqlQueryUtil.concateSqlQuery(SQL_fetchvehiclesupplementforreprintMV1MV2, " A.FL_EXP_MM = @FL_EXP_MM ");
                searchParamCount++;
            }

            if (suppNo != -1)
            {
                SQL_fetchvehiclesupplementforreprintMV1MV2 = ConcateSqlQueryUtil.concateSqlQuery(SQL_fetchvehiclesupplementforreprintMV1MV2, " A.SUP_NBR = @SUP_NBR ");
                searchParamCount++;
            }
            // Blankness is tested on the raw string, but the bound value is trimmed later, so "
            // ABC " filters on "ABC".
            if (StringUtil.isNotBlank(vinId))
            {
                SQL_fetchvehiclesupplementforreprintMV1MV2 = ConcateSqlQueryUtil.concateSqlQuery(SQL_fetchvehiclesupplementforreprintMV1MV2, "B.VIN_ID = @VIN_ID ");
                searchParamCount++;
            }
            if (StringUtil.isNotBlank(unitno))
            {
                SQL_fetchvehiclesupplementforreprintMV1MV2 = ConcateSqlQueryUtil.concateSqlQuery(SQL_fetchvehiclesupplementforreprintMV1MV2, "C.UNIT_NBR = @UNIT_NBR ");
                searchParamCount++;
            }
            if (StringUtil.isNotBlank(plateno))
            {
                SQL_fetchvehiclesupplementforreprintMV1MV2 = ConcateSqlQueryUtil.concateSqlQuery(SQL_fetchvehiclesupplementforreprintMV1MV2, "C.PLATE_NBR = @PLATE_NBR ");
                searchParamCount++;
            }

            // DateTime.MinValue is the "no date" sentinel because a DateTime cannot be null. Any
            // other value must match the registration's cab card issue date.
            if (cabCardIssueDt != DateTime.MinValue)
            {
                SQL_fetchvehiclesupplementforreprintMV1MV2 = ConcateSqlQueryUtil.concateSqlQuery(SQL_fetchvehiclesupplementforreprintMV1MV2, "C.CAB_CARD_ISSUE_DT = @CAB_CARD_ISSUE_DT ");
                searchParamCount++;
            }
            // Builds the sort as the chosen column and direction, followed by fixed tie-breakers.
            // Example: SortExpression "Vin" with DESC gives " ORDER BY VIN_ID DESC ,A.ACCOUNT_NBR,
            // A.FL_EXP_CCYY DESC, A.FL_NBR ". An unacceptable column falls back to A.ACCOUNT_NBR.
            // The same text is also passed to givePaged on its own.
            string pagingQuery = " ORDER BY " + safeSortColumn(SortExpression, "A.ACCOUNT_NBR") + " " + sortDirection + " ,A.ACCOUNT_NBR, A.FL_EXP_CCYY DESC, A.FL_NBR ";
            SQL_fetchvehiclesupplementforreprintMV1MV2 = SQL_fetchvehiclesupplementforreprintMV1MV2 + pagingQuery;

            #endregion

            try
            {
                // j walks paramArr in order, so the conditions below must match the append
                // conditions above one for one and in the same sequence.
                int j = 0;
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_fetchvehiclesupplementforreprintMV1MV2);
                // The array length equals searchParamCount. Example: accountNo 100, fleetNo 2,
                // vinId "X" and every other filter unset gives three parameters: ACCOUNT_NBR,
                // FL_NBR and VIN_ID.
                IDbDataParameter[] paramArr = _daoImpl.CreateIDbDataParameter(stmt, searchParamCount);

                if (accountNo != -1)
                { _daoImpl.PopulateIDbDataParameter(paramArr[j++], "ACCOUNT_NBR", accountNo); }

                if (fleetNo != -1)
                { _daoImpl.PopulateIDbDataParameter(paramArr[j++], "FL_NBR", fleetNo); }

                if (fleetExpCcyy != -1)
                { _daoImpl.PopulateIDbDataParameter(paramArr[j++], "FL_EXP_CCYY", fleetExpCcyy); }

                if (fleetExpMonth != -1)
                { _daoImpl.PopulateIDbDataParameter(paramArr[j++], "FL_EXP_MM", fleetExpMonth); }

                if (suppNo != -1)
                { _daoImpl.PopulateIDbDataParameter(paramArr[j++], "SUP_NBR", suppNo); }
                // Text values are trimmed before binding; the SQL compares them for equality, not
                // with LIKE.
                if (StringUtil.isNotBlank(vinId))
                { _daoImpl.PopulateIDbDataParameter(paramArr[j++], "VIN_ID", vinId.Trim()); }
                if (StringUtil.isNotBlank(unitno))
                { _daoImpl.PopulateIDbDataParameter(paramArr[j++], "UNIT_NBR", unitno.Trim()); }
                if (StringUtil.isNotBlank(plateno))
                { _daoImpl.PopulateIDbDataParameter(paramArr[j++], "PLATE_NBR", plateno.Trim()); }

                if (cabCardIssueDt != DateTime.MinValue)
                { _daoImpl.PopulateIDbDataParameter(paramArr[j++], "CAB_CARD_ISSUE_DT", cabCardIssueDt); }

                // The count query runs only when the caller passes 0. A caller that legitimately
                // got 0 rows will trigger the count again on the next call.
                if (totalCount == 0)
                    totalCount = _daoImpl.givePagedCount(conn, paramArr, SQL_fetchvehiclesupplementforreprintMV1MV2);

                // givePaged receives the full SQL, the page number, the block size, the ORDER BY
                // text and the total. The command it returns replaces stmt and is the one that is
                // executed.
                stmt = _daoImpl.givePaged(conn, paramArr, SQL_fetchvehiclesupplementforreprintMV1MV2, PageNo, BlockSize, pagingQuery, "", totalCount);

                reader = stmt.ExecuteReader();

                // Each row becomes one DTO. Column names here must match the SELECT list of the
                // base query.
                while (reader.Read())
                {
                    VehicleDto = new VehicleSelectionDto();
                    VehicleDto.FltExpMonth = _daoImpl.getShortValue(reader, "FL_EXP_MM");
                    VehicleDto.SuppNo = _daoImpl.getShortValue(reader, "SUP_NBR");
                    VehicleDto.UnitNo = _daoImpl.getStringValue(reader, "UNIT_NBR");
                    VehicleDto.PlateNo = _daoImpl.getStringValue(reader, "PLATE_NBR");
                    VehicleDto.Vin = _daoImpl.getStringValue(reader, "VIN_ID");
                    VehicleDto.VehicleId = _daoImpl.getIntValue(reader, "VEH_ID");
                    VehicleDto.AccountNo = _daoImpl.getIntValue(reader, "ACCOUNT_NBR");
                    VehicleDto.FleetNo = _daoImpl.getShortValue(reader, "FL_NBR");
                    VehicleDto.FltExpYear = _daoImpl.getShortValue(reader, "FL_EXP_CCYY");
                    VehicleDto.MV1Nbr = _daoImpl.getStringValue(reader, "MV1");
                    VehicleDto.MV2Nbr = _daoImpl.getStringValue(reader, "MV2");
                    VehicleDtoList.Add(VehicleDto);
                }
            }
            catch (Exception e)
            {
                // The log includes the filter inputs; the rethrown exception keeps the original as
                // its inner exception.
                logger.fatal("Exception occured in FleetVehicleDaoDb2sp.fetchvehiclesupplementforreprintMV1MV2()-Data[" + SerializationUtil.GiveStringOfParas(entryDataClass) + "]" + e.Message, e);
                throw new Exception("Exception @ FleetVehicleDaoDb2sp.fetchvehiclesupplementforreprintMV1MV2() @ " + e.Message, e);
            }
            finally
            {
                // Runs on both success and failure. conn and reader are null if the failure
                // happened before they were assigned.
                if (conn != null)
                { conn.Close(); }
                if (reader != null)
                { reader.Close(); }

            }
            logger.debug("Exiting FleetVehicleDaoDb2sp.fetchvehiclesupplementforreprintMV1MV2()");
            return VehicleDtoList.ToArray();
        }

        #endregion

        /// <summary>
        /// Returns the CNT value of the first row from SQL_Veh_Count for the given account, fleet,
        /// expiry year and month. The supplement number narrows the count only when it is positive.
        /// Returns 0 when the query yields no row.
        /// </summary>
        public int GetCountVehicle(Int32 accountNo, short flNbr, short flExpyr, short flExpMnth, Int32 suppNo)
        {
            logger.debug("Entering ClassName().GetCountVehicle()");
            int count = 0;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader reader = null;
            try
            {
                string sql = "";
                int searchCnt = 0;
                sql = SQL_Veh_Count;
                // Unlike the -1 sentinel used elsewhere in this class, any suppNo of 0 or less
                // leaves the supplement filter off.
                if (suppNo > 0)
                {
                    sql = sql + " AND S.SUP_NBR= @SUP_NBR ";
                    searchCnt = searchCnt + 1;
                }

                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, sql);
                // The four fleet-period parameters are always bound, so SQL_Veh_Count must contain
                // those four placeholders. The supplement parameter is fifth and present only when
                // its filter was appended.
                IDbDataParameter[] paramArr = _daoImpl.CreateIDbDataParameter(stmt, 4 + searchCnt);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(paramArr[j++], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(paramArr[j++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(paramArr[j++], "FL_EXP_CCYY", flExpyr);
                _daoImpl.PopulateIDbDataParameter(paramArr[j++], "FL_EXP_MM", flExpMnth);
                if (suppNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[j++], "SUP_NBR", suppNo);
                }

                // Here the parameters are attached to the command directly, because no paging
                // helper builds a new command.
                _daoImpl.AddRange(stmt, paramArr);
                reader = stmt.ExecuteReader();
                // Only the first row is read. A missing row leaves count at 0 rather than failing.
                if (reader.Read())
                {
                    count = _daoImpl.getIntValue(reader, "CNT");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ClassName().GetCountVehicle():" + e);
                throw new Exception("Exception in ClassName().GetCountVehicle():" + e.Message, e);
            }
            finally
            {
                // Disposes the command, then closes the reader and the connection. Each is
                // null-checked because a failure can happen before any of them exists.
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                if (reader != null)
                {
                    reader.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting ClassName().GetCountVehicle()");
            return count;
        }
        /// <summary>
        /// Fetches one supplement row keyed by account, fleet, expiry year and month, vehicle and
        /// sequence number, using SQL_FETCH_SUPPLEMENT_DETAILS_SEQNBR, and maps it with rsToDto.
        /// Returns null when nothing matches.
        /// </summary>
        public VehicleSupplementDto getVehicleSupplementDetailsWithSeqNbr(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehicleId, int seqNbr)
        {
            logger.debug("Entering VehicleSupplementDaoSql.getVehicleSupplementDetailsWithSeqNbr()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader reader = null;

            VehicleSupplementDto tempVehSup = null;

            Dictionary<string, object> entry = new Dictionary<string, object>();
            entry.Add("accountNbr", accountNbr);
            entry.Add("fleetNo", fleetNo);
            entry.Add("fleetExpYear", fleetExpYear);
            entry.Add("fleetExpMonth", fleetExpMonth);
            entry.Add("vehicleId", vehicleId);
            entry.Add("seqNbr", seqNbr);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SUPPLEMENT_DETAILS_SEQNBR);
                // All six parameters are always bound; their names (the _IN_1 and SEQ_NBR_1 forms)
                // must match the placeholders in SQL_FETCH_SUPPLEMENT_DETAILS_SEQNBR.
                IDbDataParameter[] paramArr = _daoImpl.CreateIDbDataParameter(stmt, 6);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(paramArr[j++], "ACCOUNT_NBR_IN_1", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paramArr[j++], "FL_NBR_IN_1", fleetNo);
                _daoImpl.PopulateIDbDataParameter(paramArr[j++], "FL_EXP_CCYY_IN_1", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paramArr[j++], "FL_EXP_MM_IN_1", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paramArr[j++], "VEH_ID_IN_1", vehicleId);
                _daoImpl.PopulateIDbDataParameter(paramArr[j++], "SEQ_NBR_1", seqNbr);
                _daoImpl.AddRange(stmt, paramArr);
                reader = stmt.ExecuteReader();
                // Only the first matching row is mapped; any further rows are ignored.
                if (reader.Read())
                {
                    tempVehSup = rsToDto(reader);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.getVehicleSupplementDetailsWithSeqNbr() -Data[" + SerializationUtil.GiveStringOfParas(entry) + "] Exception @ " + e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.getVehicleSupplementDetailsWithSeqNbr() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (reader != null)
                {
                    reader.Close();
                }
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.getVehicleSupplementDetailsWithSeqNbr()");
            return tempVehSup;
        }

        /// <summary>
        /// Returns one page of supplement rows for an account, for fleet-level document tracking,
        /// as a DataSet. When outstanding is true, only supplements with at least one open ('O')
        /// POI, PPT, M150 or UCR document are included. suppNo uses -1 as "not given", while
        /// fleetNo and fleetExpYear filter only when positive. totalCount is in/out and is computed
        /// only when the caller passes -1.
        /// </summary>
        public DataSet checkDocuTrackingDetailsForFleetDoc(Int32 accountNo, short fleetNo, short fleetExpYear, short suppNo,
            bool outstanding, string sortExpression, SortDirection sortDirection,
            int currentIndex, int count, ref int totalCount)
        {
            logger.debug("Entering VehicleSupplementDaoSql.checkDocuTrackingDetailsForFleetDoc()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDbDataAdapter adapter = null;

            DataSet dataSet = new DataSet();
            ArrayList retList = new ArrayList();
            string SortDirection = (sortDirection == Utility.Standard.Vo.Enterprise.SortDirection.ASC) ? "ASC" : "DESC";
            // The chosen or fallback column is prefixed with the table alias, so the fallback
            // becomes " A.ACCOUNT_NBR". Callers should therefore pass a bare column name.
            string columnSort = " A." + safeSortColumn(sortExpression, "ACCOUNT_NBR");
            Dictionary<string, object> entry = new Dictionary<string, object>();
            entry.Add("accountNo", accountNo);
            entry.Add("fleetNo", fleetNo);
            entry.Add("fleetExpYear", fleetExpYear);
            entry.Add("suppNo", suppNo);
            try
            {
                adapter = _daoImpl.CreateIDbDataAdapter();
                string SQL_DOCUTRACKING_DETAILS_FLEET = null;
                // The outstanding query excludes AFF and DEV supplements and deleted ('D') ones.
                // Its EXISTS clause then matches linked documents on account, fleet, expiry year
                // and month, and supplement number, excluding DEV and AXF on the linked side.
                if (outstanding)
                {
                    SQL_DOCUTRACKING_DETAILS_FLEET = @"SELECT *
                              FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP A
                              WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN
                                     AND SUP_TYPE_IND NOT IN ( 'AFF', 'DEV' )
                                     AND SUP_STAT_IND != 'D'
                                     AND EXISTS (SELECT '1'
                                                 FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP VS,
                                                        " + SCHEMA_TRANS + @".MCS_DOCUMENT_REL_IRP DI,
                                                        " + SCHEMA_TRANS + @".MCS_DOCUMENT D
                                                 WHERE  VS.ACCOUNT_NBR = A.ACCOUNT_NBR
                                                        AND VS.FL_NBR = A.FL_NBR
                                                        AND VS.FL_EXP_CCYY = A.FL_EXP_CCYY
                                                        AND VS.SUP_NBR = A.SUP_NBR
                                                        AND VS.SUP_TYPE_IND NOT IN ( 'DEV', 'AXF' )
                                                        AND VS.ACCOUNT_NBR = DI.ACCOUNT_NBR
                                                        AND VS.FL_NBR = DI.FL_NBR
                                                        AND VS.FL_EXP_CCYY = DI.FL_EXP_CCYY
                                                        AND VS.FL_EXP_MM = DI.FL_EXP_MM
                                                        AND VS.SUP_NBR = DI.SUP_NBR
                                                        AND DI.DOC_NBR = D.DOC_NBR
                                                        AND D.DOC_STAT_IND = 'O'
                                                        AND DI.DOC_TYPE in ('POI','PPT','M150','UCR')) 
                              ";
                }
                else
                {
                    // The non-outstanding query returns every non-deleted supplement of the
                    // account except AFF, DEV and SHP types, with no document check.
                    SQL_DOCUTRACKING_DETAILS_FLEET = @"SELECT *
                              FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP A
                              WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN
                                     AND SUP_TYPE_IND NOT IN ( 'AFF', 'DEV', 'SHP' )
                                     AND SUP_STAT_IND != 'D' 
                              ";
                }
                int searchParamCount = 0;
                int pName = 0;
                // The account placeholder is always present in both query forms, so the count
                // starts at one for it.
                ++searchParamCount;
                if (suppNo != -1)
                {
                    SQL_DOCUTRACKING_DETAILS_FLEET += @" AND SUP_NBR = @SUP_NBR_IN";
                    ++searchParamCount;

                }
                // A fleetNo or fleetExpYear of 0 or less adds no filter. Example: suppNo -1,
                // fleetNo 3 and fleetExpYear 0 append only " AND FL_NBR = @FL_NBR_IN", giving two
                // parameters.
                if (fleetNo > 0)
                {
                    SQL_DOCUTRACKING_DETAILS_FLEET += @" AND FL_NBR = @FL_NBR_IN";
                    ++searchParamCount;
                }
                if (fleetExpYear > 0)
                {
                    SQL_DOCUTRACKING_DETAILS_FLEET += @" AND FL_EXP_CCYY = @FL_EXP_CCYY_IN";
                    ++searchParamCount;
                }

                // The chosen column and direction come first, then fixed tie-breakers keep the row
                // order stable across pages.
                string pagingQuery = " ORDER BY " + columnSort + " " + SortDirection + " ,A.ACCOUNT_NBR, A.FL_EXP_CCYY DESC, A.FL_NBR";

                SQL_DOCUTRACKING_DETAILS_FLEET += pagingQuery;

                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_DOCUTRACKING_DETAILS_FLEET);
                IDbDataParameter[] paramArr = _daoImpl.CreateIDbDataParameter(stmt, searchParamCount);

                // Binding order mirrors the append order above: account first, then supplement,
                // fleet and year, each only under the same condition.
                _daoImpl.PopulateIDbDataParameter(paramArr[pName++], "ACCOUNT_NBR_IN", accountNo);
                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[pName++], "SUP_NBR_IN", suppNo);
                }
                if (fleetNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[pName++], "FL_NBR_IN", fleetNo);
                }
                if (fleetExpYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[pName++], "FL_EXP_CCYY_IN", fleetExpYear);
                }

                // The sentinel here is -1, not the 0 used by the reprint search, so a real total
                // of 0 is kept and not recounted.
                if (totalCount == -1)
                    totalCount = _daoImpl.givePagedCount(conn, paramArr, SQL_DOCUTRACKING_DETAILS_FLEET);

                // The command built by givePaged for the requested index and page size becomes the
                // adapter's SelectCommand. The command created earlier is used only to create the
                // parameters.
                adapter.SelectCommand = _daoImpl.givePaged(conn, paramArr, SQL_DOCUTRACKING_DETAILS_FLEET, currentIndex, count, pagingQuery, "", totalCount);
                // Fill places the page in the DataSet's default table. With no rows the DataSet is
                // still returned, not null.
                adapter.Fill(dataSet);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.checkDocuTrackingDetailsForFleetDoc() -Data[" + SerializationUtil.GiveStringOfParas(entry) + "] Exception @ " + e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.checkDocuTrackingDetailsForFleetDoc() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.checkDocuTrackingDetailsForFleetDoc()");
            return dataSet;
        }

        /// <summary>
        /// Same shape as the fleet-document query, but for supplement-level documents. When
        /// outstanding is true, only supplements with an open SP1 to SP5 document are included.
        /// Only AFF supplements are excluded, and the subquery excludes AXF. Placeholder names have
        /// no _IN suffix. The same -1, positive-only and totalCount -1 rules apply.
        /// </summary>
        public DataSet checkDocuTrackingDetailsForSuppDoc(Int32 accountNo, short fleetNo, short fleetExpYear, short suppNo,
          bool outstanding, string sortExpression, SortDirection sortDirection,
          int currentIndex, int count, ref int totalCount)
        {
            logger.debug("Entering VehicleSupplementDaoSql.checkDocuTrackingDetailsForSuppDoc()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDbDataAdapter adapter = null;

            DataSet dataSet = new DataSet();
            ArrayList retList = new ArrayList();
            string SortDirection = (sortDirection == Utility.Standard.Vo.Enterprise.SortDirection.ASC) ? "ASC" : "DESC";

            // No alias prefix is added here, so the fallback is the bare "ACCOUNT_NBR"; the query
            // has a single table, which makes the bare name sufficient.
            string columnSort = safeSortColumn(sortExpression, "ACCOUNT_NBR");
            Dictionary<string, object> entry = new Dictionary<string, object>();
            entry.Add("accountNo", accountNo);
            entry.Add("fleetNo", fleetNo);
            entry.Add("fleetExpYear", fleetExpYear);
            entry.Add("suppNo", suppNo);
            try
            {
                adapter = _daoImpl.CreateIDbDataAdapter();
                string SQL_DOCUTRACKING_DETAILS_SUPP = null;
                // The outstanding form requires a linked document in open status 'O' whose type is
                // one of SP1 to SP5, matched on the same five key columns as the fleet variant.
                if (outstanding)
                {
                    SQL_DOCUTRACKING_DETAILS_SUPP = @"SELECT *
                              FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP A
                              WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                                     AND SUP_TYPE_IND NOT IN ( 'AFF' )  
                                     AND SUP_STAT_IND != 'D'
                                     AND EXISTS (SELECT '1'
                                                 FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP VS,
                                                        " + SCHEMA_TRANS + @".MCS_DOCUMENT_REL_IRP DI,
                                                        " + SCHEMA_TRANS + @".MCS_DOCUMENT D
                                                 WHERE  VS.ACCOUNT_NBR = A.ACCOUNT_NBR
                                                        AND VS.FL_NBR = A.FL_NBR
                                                        AND VS.FL_EXP_CCYY = A.FL_EXP_CCYY
                                                        AND VS.SUP_NBR = A.SUP_NBR
                                                        AND VS.SUP_TYPE_IND NOT IN ( 'AXF' )
                                                        AND VS.ACCOUNT_NBR = DI.ACCOUNT_NBR
                                                        AND VS.FL_NBR = DI.FL_NBR
                                                        AND VS.FL_EXP_CCYY = DI.FL_EXP_CCYY
                                                        AND VS.FL_EXP_MM = DI.FL_EXP_MM
                                                        AND VS.SUP_NBR = DI.SUP_NBR
                                                        AND DI.DOC_NBR = D.DOC_NBR
                                                        AND D.DOC_STAT_IND = 'O'
                                                        AND DI.DOC_TYPE in ('SP1','SP2','SP3','SP4','SP5')) ";
                }
                else
                {

                    // The non-outstanding form lists every non-deleted, non-AFF supplement of the
                    // account.
                    SQL_DOCUTRACKING_DETAILS_SUPP = @"SELECT *
                              FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP A
                              WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                                     AND SUP_TYPE_IND NOT IN ( 'AFF')
                                     AND SUP_STAT_IND != 'D'";
                }
                int searchParamCount = 0;
                int pName = 0;
                ++searchParamCount;
                if (suppNo != -1)
                {
                    SQL_DOCUTRACKING_DETAILS_SUPP += @" AND SUP_NBR = @SUP_NBR";
                    ++searchParamCount;
                }
                if (fleetNo > 0)
                {
                    SQL_DOCUTRACKING_DETAILS_SUPP += @" AND FL_NBR = @FL_NBR";
                    ++searchParamCount;
                }
                if (fleetExpYear > 0)
                {
                    SQL_DOCUTRACKING_DETAILS_SUPP += @" AND FL_EXP_CCYY = @FL_EXP_CCYY";
                    ++searchParamCount;
                }
                // Sorts only by the chosen column and direction, with no tie-breakers, so rows
                // that share a sort value have no fixed order between pages.
                string pagingQuery = " ORDER BY " + columnSort + " " + SortDirection + "";
                SQL_DOCUTRACKING_DETAILS_SUPP += pagingQuery;
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_DOCUTRACKING_DETAILS_SUPP);
                IDbDataParameter[] paramArr = _daoImpl.CreateIDbDataParameter(stmt, searchParamCount);
                _daoImpl.PopulateIDbDataParameter(paramArr[pName++], "ACCOUNT_NBR", accountNo);
                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[pName++], "SUP_NBR", suppNo);
                }
                if (fleetNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[pName++], "FL_NBR", fleetNo);
                }
                if (fleetExpYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArr[pName++], "FL_EXP_CCYY", fleetExpYear);
                }

                // The count is computed only when the caller passes -1, as in the fleet variant.
                if (totalCount == -1)
                    totalCount = _daoImpl.givePagedCount(conn, paramArr, SQL_DOCUTRACKING_DETAILS_SUPP);

                // Unlike the fleet variant, givePaged receives the bare sort column and the
                // direction string instead of the full ORDER BY text and an empty string.
                adapter.SelectCommand = _daoImpl.givePaged(conn, paramArr, SQL_DOCUTRACKING_DETAILS_SUPP, currentIndex, count, columnSort, SortDirection, totalCount); ;
                adapter.Fill(dataSet);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.checkDocuTrackingDetailsForSuppDoc() -Data[" + SerializationUtil.GiveStringOfParas(entry) + "] Exception @ " + e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.checkDocuTrackingDetailsForSuppDoc() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.checkDocuTrackingDetailsForSuppDoc()");
            return dataSet;
        }

        #region Private Methods

        /// <summary>
        /// Returns column unchanged only when it is non-null and made up entirely of letters,
        /// digits, underscores and dots. Anything else returns fallback. Example: "VIN_ID" and
        /// "A.SUP_NBR" pass, while "VIN ID" (contains a space) or null returns the fallback. This
        /// keeps caller-supplied text that is placed directly into ORDER BY to plain identifiers.
        /// </summary>
        private static string safeSortColumn(string column, string fallback)
        {
            if (column == null || !Regex.IsMatch(column, @"^[A-Za-z0-9_.]+$"))
                return fallback;
            return column;
        }

        #endregion
    }
}
