/*
 * Scores the fleet details of an audit sample against its selection criteria and reads the scored
 * details back for the selection lists and reports. insertMcsAuditSelectionCalcDtlsDtos turns each
 * criterion into one INSERT ... SELECT whose raw-score expression comes from unWgtPointExpression
 * and ratio, so the database scores all details of the sample at once. The three list readers run
 * a shared summing query through readVOs, which binds name/value pairs and maps each row with
 * rsToVO. The paged reader instead hands its query to the paging helpers of _daoImpl. Every method
 * opens its own connection from _daoImpl and closes it in a finally block, and "latest analysis"
 * always means the highest ANALYSIS_ID recorded for the sample.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Data access for MCS_AUDIT_SELECTION_CALC_DTLS: the points one audit selection criterion
    /// gives one fleet detail (MCS_AUDIT_SELECTION_IRP_DTLS row) of a sample in one analysis.
    /// UN_WGT_POINT is the criterion's raw score, WGT_POINT that score times the criterion's
    /// weight (MCS_AUDIT_SELECTION_CRITERIA_DTLS.WGT). The selection lists add the points of the
    /// sample's latest analysis per detail, heaviest first.
    /// </summary>
    public class AuditSelectionCalcDtlsDaoSql : BasicDao, AuditSelectionCalcDtlsDao
    {
        /// <summary>
        /// The data access implementation passed in supplies every connection, command, parameter
        /// and typed column read used below; the logger and the initialized flag are set here
        /// because no other member sets them.
        /// </summary>
        public AuditSelectionCalcDtlsDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            this.logger = new AppLogger(typeof(AuditSelectionCalcDtlsDaoSql));
            this._isInitialized = true;
        }

        #region "Sql queries"
        /// <summary>
        /// The ten placeholders follow the column list in order, and
        /// insertMcsAuditSelectionCalcDtlsDto fills its ten parameters in that same order.
        /// </summary>
        private static string SQL_INSERT_MCS_AUDIT_SELECTION_CALC_DTLS = "Insert into " + SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_CALC_DTLS\r\n"
            + " (ANALYSIS_ID, APPLICATION, CRITERIA_ID, DETAIL_ID, SAMPLE_ID, UN_WGT_POINT, WGT_POINT, LAST_UPD_TS, LAST_UPD_USERID, WORKSTATION_ID)\r\n"
            + " values\r\n"
            + " (@ANALYSIS_ID, @APPLICATION, @CRITERIA_ID, @DETAIL_ID, @SAMPLE_ID, @UN_WGT_POINT, @WGT_POINT, @LAST_UPD_TS, @LAST_UPD_USERID, @WORKSTATION_ID)";

        /// <summary>
        /// The key has five parts (analysis, application, criterion, detail and sample), so at most
        /// one row is expected per key.
        /// </summary>
        private static string SQL_GET_MCS_AUDIT_SELECTION_CALC_DTLS = "Select * from " + SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_CALC_DTLS\r\n"
            + " where ANALYSIS_ID = @ANALYSIS_ID and APPLICATION = @APPLICATION and CRITERIA_ID = @CRITERIA_ID\r\n"
            + "   and DETAIL_ID = @DETAIL_ID and SAMPLE_ID = @SAMPLE_ID";

        /// <summary>
        /// Only the sample filters this delete, so rows from every analysis of the sample are
        /// removed, not just those of the latest one.
        /// </summary>
        private static string SQL_DELETE_MCS_AUDIT_SELECTION_CALC_DTLS = "Delete from " + SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_CALC_DTLS where SAMPLE_ID = @SAMPLE_ID";

        /// <summary>
        /// One row per criterion for every fleet detail of the sample, in the sample's latest
        /// analysis. {0} is the criterion's raw score, an expression over the detail's columns
        /// (alias I) chosen in code by criterion name; a criterion whose weight is not above zero
        /// scores 0.
        /// </summary>
        private static string SQL_INSERT_CALC_DTLS_FOR_CRITERIA = "Insert into " + SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_CALC_DTLS\r\n"
            + " (ANALYSIS_ID, APPLICATION, CRITERIA_ID, DETAIL_ID, SAMPLE_ID, UN_WGT_POINT, WGT_POINT, LAST_UPD_TS, LAST_UPD_USERID, WORKSTATION_ID)\r\n"
            + " Select CD.ANALYSIS_ID, @APPLICATION, CD.CRITERIA_ID, I.DETAIL_ID, I.SAMPLE_ID, (case when CD.WGT > 0 then {0} else 0 end),\r\n"
            + "        (case when CD.WGT > 0 then {0} else 0 end) * CD.WGT, @LAST_UPD_TS, @LAST_UPD_USERID, @WORKSTATION_ID\r\n"
            + "   from " + SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_IRP_DTLS I\r\n"
            + "        inner join " + SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_CRITERIA_DTLS CD on CD.SAMPLE_ID = I.SAMPLE_ID and CD.CRITERIA_ID = @CRITERIA_ID\r\n"
            + "             and CD.ANALYSIS_ID = (select max(A.ANALYSIS_ID) from " + SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_ANALYSIS A where A.SAMPLE_ID = @SAMPLE_ID)\r\n"
            + "  where I.SAMPLE_ID = @SAMPLE_ID";

        /// <summary>
        /// The fleet details of the sample with their points summed over the criteria of the
        /// latest analysis, heaviest first.
        /// </summary>
        private static string SQL_GET_FINAL_SELECTION = "Select I.SAMPLE_ID, I.DETAIL_ID, I.ACCOUNT_NBR, I.FL_NBR, I.FL_EXP_CCYY, I.FL_EXP_MM, I.SIZE_F, I.MLG_Q,\r\n"
            + "       I.CNTY_CD, I.LAST_AUDITED_CCYY, I.SELECTION_F, I.TOTAL_PWR_VEH_CNT, C.ANALYSIS_ID,\r\n"
            + "       sum(C.WGT_POINT) as WGT_PT, sum(C.UN_WGT_POINT) as UN_WGT_PT\r\n"
            + "  from " + SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_IRP_DTLS I\r\n"
            + "       inner join " + SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_CALC_DTLS C on C.SAMPLE_ID = I.SAMPLE_ID and C.DETAIL_ID = I.DETAIL_ID\r\n"
            + " where I.SAMPLE_ID = @SAMPLE_ID\r\n"
            + "   and C.ANALYSIS_ID = (select max(A.ANALYSIS_ID) from " + SCHEMA_TRANS + ".MCS_AUDIT_SELECTION_ANALYSIS A where A.SAMPLE_ID = @SAMPLE_ID)\r\n"
            + " group by I.SAMPLE_ID, I.DETAIL_ID, I.ACCOUNT_NBR, I.FL_NBR, I.FL_EXP_CCYY, I.FL_EXP_MM, I.SIZE_F, I.MLG_Q,\r\n"
            + "       I.CNTY_CD, I.LAST_AUDITED_CCYY, I.SELECTION_F, I.TOTAL_PWR_VEH_CNT, C.ANALYSIS_ID";

        /// <summary>
        /// Ties in summed weight are broken by the size flag in ascending text order, so a tied 'L'
        /// row comes before 'M' and 'M' before 'S'.
        /// </summary>
        private const string ORDER_HEAVIEST_FIRST = " order by WGT_PT desc, SIZE_F asc";

        /// <summary>
        /// The heaviest details of each size class, at most @LARGE, @MEDIUM and @SMALL of sizes
        /// L, M and S; only details with some points are taken.
        /// </summary>
        private static string SQL_GET_DETAIL_REPORT = "Select T.* from (\r\n"
            + "  Select F.*, ROW_NUMBER() OVER (PARTITION BY F.SIZE_F ORDER BY F.WGT_PT desc) as ROWNUM from (\r\n"
            + SQL_GET_FINAL_SELECTION + "\r\n"
            + "  ) F where F.UN_WGT_PT > 0\r\n"
            + ") T where T.ROWNUM <= (case when T.SIZE_F = 'L' then @LARGE when T.SIZE_F = 'M' then @MEDIUM when T.SIZE_F = 'S' then @SMALL else 0 end)\r\n"
            + " order by T.SIZE_F, T.WGT_PT desc";
        #endregion

        /// <summary>
        /// Inserts one calculation row.
        /// </summary>
        public void insertMcsAuditSelectionCalcDtlsDto(McsAuditSelectionCalcDtlsDto mcsAuditSelectionCalcDtlsDto)
        {
            logger.debug("Entering AuditSelectionCalcDtlsDaoSql.insertMcsAuditSelectionCalcDtlsDto()");
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_INSERT_MCS_AUDIT_SELECTION_CALC_DTLS);
                // The array is created with exactly ten slots, one per placeholder, and
                // paramCounter advances through them in column order.
                IDbDataParameter[] dbParamArray = _daoImpl.CreateIDbDataParameter(idbCmd, 10);
                int paramCounter = 0;
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ANALYSIS_ID", mcsAuditSelectionCalcDtlsDto.AnalysisId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "APPLICATION", mcsAuditSelectionCalcDtlsDto.Application);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "CRITERIA_ID", mcsAuditSelectionCalcDtlsDto.CriteriaId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "DETAIL_ID", mcsAuditSelectionCalcDtlsDto.DetailId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID", mcsAuditSelectionCalcDtlsDto.SampleId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "UN_WGT_POINT", mcsAuditSelectionCalcDtlsDto.UnWgtPoint);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "WGT_POINT", mcsAuditSelectionCalcDtlsDto.WgtPoint);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "LAST_UPD_TS", mcsAuditSelectionCalcDtlsDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "LAST_UPD_USERID", mcsAuditSelectionCalcDtlsDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "WORKSTATION_ID", mcsAuditSelectionCalcDtlsDto.WorkStationId);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                // The statement inserts a single row with the values exactly as given; nothing is
                // computed here, unlike the bulk scoring method.
                idbCmd.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                // The whole DTO is serialized into the log line so that the failing values can be
                // seen, and the original exception is then wrapped as the inner exception.
                logger.fatal("Exception in AuditSelectionCalcDtlsDaoSql.insertMcsAuditSelectionCalcDtlsDto()-Data[" + SerializationUtil.InvokeMethods(mcsAuditSelectionCalcDtlsDto) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionCalcDtlsDaoSql.insertMcsAuditSelectionCalcDtlsDto():" + exception.Message, exception);
            }
            finally
            {
                // The command is disposed before the connection is closed, and each step is
                // guarded because a failure in getDatabaseConnection leaves both still null.
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionCalcDtlsDaoSql.insertMcsAuditSelectionCalcDtlsDto()");
        }

        /// <summary>
        /// Returns the calculation row with this key, or null.
        /// </summary>
        public McsAuditSelectionCalcDtlsDto getMcsAuditSelectionCalcDtlsDto(int analysisId, string application, int criteriaId, int detailId, int sampleId)
        {
            logger.debug("Entering AuditSelectionCalcDtlsDaoSql.getMcsAuditSelectionCalcDtlsDto()");
            // This dictionary is used only to describe the key in the failure log; the query
            // itself is bound through the parameter array below.
            Dictionary<string, object> queryDictionary = new Dictionary<string, object>();
            queryDictionary.Add("analysisId", analysisId);
            queryDictionary.Add("application", application);
            queryDictionary.Add("criteriaId", criteriaId);
            queryDictionary.Add("detailId", detailId);
            queryDictionary.Add("sampleId", sampleId);
            McsAuditSelectionCalcDtlsDto retDto = null;
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader dr = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_AUDIT_SELECTION_CALC_DTLS);
                IDbDataParameter[] dbParamArray = _daoImpl.CreateIDbDataParameter(idbCmd, 5);
                int paramCounter = 0;
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "ANALYSIS_ID", analysisId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "APPLICATION", application);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "CRITERIA_ID", criteriaId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "DETAIL_ID", detailId);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID", sampleId);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                dr = idbCmd.ExecuteReader();
                // A single Read is made, so only the first matching row is mapped; when no row
                // matches, retDto stays null and null is returned.
                if (dr.Read())
                {
                    retDto = new McsAuditSelectionCalcDtlsDto();
                    retDto.AnalysisId = _daoImpl.getIntValue(dr, "ANALYSIS_ID");
                    retDto.Application = _daoImpl.getStringValue(dr, "APPLICATION");
                    retDto.CriteriaId = _daoImpl.getIntValue(dr, "CRITERIA_ID");
                    retDto.DetailId = _daoImpl.getIntValue(dr, "DETAIL_ID");
                    retDto.SampleId = _daoImpl.getIntValue(dr, "SAMPLE_ID");
                    // The two point columns are read as decimals, matching the DECIMAL(18,6)
                    // arithmetic that the bulk scoring expressions use.
                    retDto.UnWgtPoint = _daoImpl.getDecimalValue(dr, "UN_WGT_POINT");
                    retDto.WgtPoint = _daoImpl.getDecimalValue(dr, "WGT_POINT");
                    retDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                    retDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                    retDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionCalcDtlsDaoSql.getMcsAuditSelectionCalcDtlsDto()-Data[" + SerializationUtil.GiveStringOfParas(queryDictionary) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionCalcDtlsDaoSql.getMcsAuditSelectionCalcDtlsDto():" + exception.Message, exception);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionCalcDtlsDaoSql.getMcsAuditSelectionCalcDtlsDto()");
            return retDto;
        }

        /// <summary>
        /// The fleet details of the sample with their summed points, heaviest first.
        /// </summary>
        public List<AuditSchedulingFinalDataVO> getAuditSelectionFinalVO(int sampleId)
        {
            // The detail rows come from the summing query, which inner-joins calculation rows of
            // the latest analysis only, so a detail with no score row in that analysis is left
            // out; the query has one row per detail because a single analysis is kept.
            return readVOs(SQL_GET_FINAL_SELECTION + ORDER_HEAVIEST_FIRST, new object[] { "SAMPLE_ID", sampleId });
        }

        /// <summary>
        /// One page of the same list as a DataSet. totalpage is in/out: -1 asks for the number of
        /// rows, which is written back.
        /// </summary>
        public DataSet getAuditSelectionFinalVO(string SortExpression, SortDirection SortDirection, int sampleId,
            Int32 pageNbr, Int32 pageSize, ref Int32 totalpage)
        {
            logger.debug("Entering AuditSelectionCalcDtlsDaoSql.getAuditSelectionFinalVO()");
            DataSet ds = new DataSet();
            IDbConnection dbConn = null;
            // Only Ascending gives "ASC"; any other direction value sorts descending.
            string sortDir = SortDirection == SortDirection.Ascending ? "ASC" : "DESC";
            try
            {
                // The sort column is spliced into the paged SQL, so only identifier characters
                // are accepted; a blank sort falls back to the summed weight.
                if (StringUtil.isBlank(SortExpression))
                {
                    SortExpression = "WGT_PT";
                }
                // A comma-separated list such as "WGT_PT, SIZE_F" passes the check, while text
                // containing quotes, semicolons or parentheses is rejected before any connection
                // is opened.
                if (!System.Text.RegularExpressions.Regex.IsMatch(SortExpression, @"^[A-Za-z0-9_.,\s]*$"))
                {
                    throw new ArgumentException("Invalid sort expression");
                }
                IDbDataAdapter adapter = _daoImpl.CreateIDbDataAdapter();
                dbConn = _daoImpl.getDatabaseConnection();
                IDbCommand idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_FINAL_SELECTION);
                // The summing query is passed without ORDER_HEAVIEST_FIRST because the order comes
                // from the sort expression given to the paging helper. The parameter array is
                // handed straight to the count and paging helpers instead of being added to
                // idbCmd.
                IDbDataParameter[] dbParamArray = _daoImpl.CreateIDbDataParameter(idbCmd, 1);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[0], "SAMPLE_ID", sampleId);
                // Any value other than -1 is kept as the row count, so a caller paging through the
                // list can pass the count from its first call and skip the count query.
                if (totalpage == -1)
                {
                    totalpage = _daoImpl.givePagedCount(dbConn, dbParamArray, SQL_GET_FINAL_SELECTION);
                }
                adapter.SelectCommand = _daoImpl.givePaged(dbConn, dbParamArray, SQL_GET_FINAL_SELECTION, pageNbr, pageSize, SortExpression, sortDir, totalpage);
                // The DataSet is filled through the command that givePaged returns, which carries
                // the page number, page size, sort column and direction.
                adapter.Fill(ds);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionCalcDtlsDaoSql.getAuditSelectionFinalVO()-Data[sampleId=" + sampleId + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionCalcDtlsDaoSql.getAuditSelectionFinalVO():" + exception.Message, exception);
            }
            finally
            {
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionCalcDtlsDaoSql.getAuditSelectionFinalVO()");
            return ds;
        }

        /// <summary>
        /// Scores every fleet detail of the sample against each criterion, one INSERT ... SELECT
        /// per criterion, with the same rules as the one-row scoring of the audit scheduling
        /// service: most criteria are a ratio of two of the detail's counts (0 when the divisor is
        /// 0), "Flt with unit and IF mil" and "base jur % less" are flags, "mileage per veh ratio"
        /// compares the fleet's mileage per vehicle with the sample's, and any other criterion
        /// scores 0.
        /// </summary>
        public void insertMcsAuditSelectionCalcDtlsDtos(List<McsAuditSelectionCriteriaDto> criteriadtos, McsAuditSamplingDto mcsAuditSamplingDto,
            string UserId, string WorkstationId)
        {
            logger.debug("Entering AuditSelectionCalcDtlsDaoSql.insertMcsAuditSelectionCalcDtlsDtos()");
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                foreach (McsAuditSelectionCriteriaDto criteria in criteriadtos)
                {
                    // The placeholder {0} appears twice in the template, so the same raw-score
                    // expression fills both UN_WGT_POINT and the factor of WGT_POINT. For example,
                    // a raw score of 0.75 with weight 2 stores 0.75 and 1.5. If the criterion has
                    // no row in the sample's latest analysis, the join matches nothing and no row
                    // is inserted.
                    string sql = String.Format(SQL_INSERT_CALC_DTLS_FOR_CRITERIA, unWgtPointExpression(criteria.getName()));
                    idbCmd = _daoImpl.CreateIDbCommand(dbConn, sql);
                    // All eight parameters are bound for every criterion, including the two
                    // mileage values that only the "mileage per veh ratio" expression reads.
                    IDbDataParameter[] dbParamArray = _daoImpl.CreateIDbDataParameter(idbCmd, 8);
                    int paramCounter = 0;
                    _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "APPLICATION", mcsAuditSamplingDto.Application);
                    _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "CRITERIA_ID", criteria.getCriteriaId());
                    _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "SAMPLE_ID", mcsAuditSamplingDto.SampleId);
                    // The time is taken separately for each criterion, so rows of different
                    // criteria can carry slightly different timestamps.
                    _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "LAST_UPD_TS", DateTime.Now);
                    _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "LAST_UPD_USERID", UserId);
                    _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "WORKSTATION_ID", WorkstationId);
                    _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "TOTAL_MIL_PR_VEH", mcsAuditSamplingDto.TotalMilprVeh);
                    _daoImpl.PopulateIDbDataParameter(dbParamArray[paramCounter++], "MAX_MIL_PR_VEH", mcsAuditSamplingDto.MaxMilprVeh);
                    _daoImpl.AddRange(idbCmd, dbParamArray);
                    idbCmd.ExecuteNonQuery();
                    // Each command is disposed and set to null once it has run, so the finally
                    // block disposes only a command left over from a failed iteration.
                    idbCmd.Dispose();
                    idbCmd = null;
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionCalcDtlsDaoSql.insertMcsAuditSelectionCalcDtlsDtos()-Data[" + SerializationUtil.InvokeMethods(mcsAuditSamplingDto) + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionCalcDtlsDaoSql.insertMcsAuditSelectionCalcDtlsDtos():" + exception.Message, exception);
            }
            finally
            {
                // The one connection opened before the loop serves every criterion and is closed
                // only here.
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionCalcDtlsDaoSql.insertMcsAuditSelectionCalcDtlsDtos()");
        }

        /// <summary>
        /// The heaviest scored details of each size class: at most L_limit large, M_limit medium
        /// and S_limit small fleets.
        /// </summary>
        public List<AuditSchedulingFinalDataVO> getAuditSelectionVOforDetailReport(int SampleId, int L_limit, int M_limit, int S_limit)
        {
            // The detail report numbers each size class's rows by summed weight and keeps row
            // numbers up to that class's limit, after dropping rows whose raw sum is not above
            // zero. For example, with L_limit 2 the two heaviest large fleets are kept. A size
            // flag other than L, M or S gets a limit of 0, so its rows never appear.
            return readVOs(SQL_GET_DETAIL_REPORT,
                new object[] { "SAMPLE_ID", SampleId, "LARGE", L_limit, "MEDIUM", M_limit, "SMALL", S_limit });
        }

        /// <summary>
        /// Deletes every calculation row of the sample.
        /// </summary>
        public void deleteMcsAuditSelectionCalcDtlsDto(int sampleId)
        {
            logger.debug("Entering AuditSelectionCalcDtlsDaoSql.deleteMcsAuditSelectionCalcDtlsDto()");
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_MCS_AUDIT_SELECTION_CALC_DTLS);
                IDbDataParameter[] dbParamArray = _daoImpl.CreateIDbDataParameter(idbCmd, 1);
                _daoImpl.PopulateIDbDataParameter(dbParamArray[0], "SAMPLE_ID", sampleId);
                _daoImpl.AddRange(idbCmd, dbParamArray);
                idbCmd.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in AuditSelectionCalcDtlsDaoSql.deleteMcsAuditSelectionCalcDtlsDto()-Data[sampleId=" + sampleId + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionCalcDtlsDaoSql.deleteMcsAuditSelectionCalcDtlsDto():" + exception.Message, exception);
            }
            finally
            {
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting AuditSelectionCalcDtlsDaoSql.deleteMcsAuditSelectionCalcDtlsDto()");
        }

        /// <summary>
        /// Every scored detail of the sample, heaviest first, for the stratification workbook.
        /// </summary>
        public List<AuditSchedulingFinalDataVO> getAuditSelectionVOforStratificationExcelReport(int SampleId)
        {
            // This returns the same query and order as the unpaged getAuditSelectionFinalVO, so
            // both lists always hold the same rows in the same order.
            return readVOs(SQL_GET_FINAL_SELECTION + ORDER_HEAVIEST_FIRST, new object[] { "SAMPLE_ID", SampleId });
        }

        #region "Private Methods"
        /// <summary>
        /// The SQL expression (over the detail alias I) of one criterion's raw score, by
        /// criterion name; "0" for a name with no rule. The expressions are fixed text: no value
        /// from the caller enters them.
        /// </summary>
        private static string unWgtPointExpression(string criteriaName)
        {
            // The match is exact and case-sensitive, so a name differing only in case or spacing
            // falls to the default and scores 0; a null name also reaches the default.
            switch (criteriaName)
            {
                case "Identical Actual Dist":
                    // Matched jurisdictions of the previous year are divided by the year's total.
                    // For example, 3 of 4 gives 0.75, and a total of 0 gives 0 instead of a
                    // division error.
                    return ratio("I.PREV_YR_A_JUR_MTCH_CNT", "I.TOTAL_YR_A_JUR_CNT");
                case "Identical Estimated Dist":
                    // The two estimate groups are added before dividing, so the ratio is taken
                    // over the combined counts and not averaged per group.
                    return ratio("(I.PREV_YR_E1_JUR_MTCH_CNT + I.PREV_YR_E2_JUR_MTCH_CNT)", "(I.TOTAL_YR_E1_JUR_CNT + I.TOTAL_YR_E2_JUR_CNT)");
                case "Mil div by 5":
                    return ratio("I.TOTAL_MD5_JUR_CNT", "I.TOTAL_JUR_CNT");
                case "Mil div by 10":
                    return ratio("I.TOTAL_MD10_JUR_CNT", "I.TOTAL_JUR_CNT");
                case "Mil div by 100":
                    return ratio("I.TOTAL_MD100_JUR_CNT", "I.TOTAL_JUR_CNT");
                case "Per div by 100":
                    return ratio("I.TOTAL_PD100_JUR_CNT", "I.TOTAL_JUR_CNT");
                case "Same Juris":
                    return ratio("I.PREV_YR_ADD_JUR_MTCH_CNT", "I.TOTAL_YR_ADD_JUR_CNT");
                case "Add Jur 10 percent":
                    return ratio("I.TOTAL_YR_V10_ADD_JUR_CNT", "I.TOTAL_YR_ADD_JUR_CNT");
                case "Act Mil equals Est Mil":
                    // The divisor here is the actual-jurisdiction count, the same column that
                    // "Identical Actual Dist" divides by.
                    return ratio("I.TOTAL_SAME_EST_JUR_CNT", "I.TOTAL_YR_A_JUR_CNT");
                case "Flt with unit and IF mil":
                    // Flag criteria score 1 when the flag is 'Y' and 0 otherwise, including when
                    // the flag is null.
                    return "(case when I.SELECTION_F = 'Y' then 1 else 0 end)";
                case "base jur % less":
                    return "(case when I.BASE_PERCENT_LOWER_F = 'Y' then 1 else 0 end)";
                case "mileage per veh ratio":
                    // The fleet's mileage per unit is compared with the sample's value and scaled
                    // by the sample maximum. For example, MLG_Q 120000 over 4 units gives 30000;
                    // with @TOTAL_MIL_PR_VEH 25000 and @MAX_MIL_PR_VEH 50000 the score is
                    // abs(30000 - 25000) / 50000 = 0.1. A fleet with no units counts as 0 miles
                    // per unit, and a maximum that is not above zero scores 0.
                    return "(case when @MAX_MIL_PR_VEH > 0 then abs((case when I.TOTAL_UNITS > 0 then CAST(I.MLG_Q AS DECIMAL(18,6)) / I.TOTAL_UNITS else 0 end) - @TOTAL_MIL_PR_VEH) / @MAX_MIL_PR_VEH else 0 end)";
                default:
                    // A literal 0 keeps the INSERT valid for an unknown criterion, so its rows are
                    // still written with both points at 0.
                    return "0";
            }
        }

        private static string ratio(string numerator, string denominator)
        {
            // The numerator is cast to DECIMAL(18,6) so the division is not integer division. For
            // example, ratio("I.A", "I.B") gives "(case when I.B = 0 then 0 else CAST(I.A AS
            // DECIMAL(18,6)) / I.B end)", and 1 over 3 yields about 0.333333 instead of 0.
            return "(case when " + denominator + " = 0 then 0 else CAST(" + numerator + " AS DECIMAL(18,6)) / " + denominator + " end)";
        }

        private List<AuditSchedulingFinalDataVO> readVOs(string sql, object[] nameValues)
        {
            List<AuditSchedulingFinalDataVO> retList = new List<AuditSchedulingFinalDataVO>();
            IDbConnection dbConn = null;
            IDbCommand idbCmd = null;
            IDataReader dr = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                idbCmd = _daoImpl.CreateIDbCommand(dbConn, sql);
                // nameValues alternates parameter name and value, so half its length is the
                // parameter count. For example, { "SAMPLE_ID", 7 } makes one parameter; with an
                // odd length the last element is dropped by the integer division.
                IDbDataParameter[] dbParamArray = _daoImpl.CreateIDbDataParameter(idbCmd, nameValues.Length / 2);
                for (int i = 0; i < dbParamArray.Length; i++)
                {
                    // The name sits at the even index and its value at the next odd index; a name
                    // that is not a string fails this cast and goes to the catch block.
                    _daoImpl.PopulateIDbDataParameter(dbParamArray[i], (string)nameValues[2 * i], nameValues[2 * i + 1]);
                }
                _daoImpl.AddRange(idbCmd, dbParamArray);
                dr = idbCmd.ExecuteReader();
                // Every row is read, so the list is empty, not null, when the query returns
                // nothing.
                while (dr.Read())
                {
                    retList.Add(rsToVO(dr));
                }
            }
            catch (Exception exception)
            {
                // The log line carries the SQL text rather than the parameter values, since this
                // helper serves several queries.
                logger.fatal("Exception in AuditSelectionCalcDtlsDaoSql.readVOs()-Data[" + sql + "]:" + exception.Message);
                throw new Exception("Exception in AuditSelectionCalcDtlsDaoSql.readVOs():" + exception.Message, exception);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (idbCmd != null)
                    idbCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }
            // The list is returned only on success; any failure is rethrown instead of returning a
            // partial list.
            return retList;
        }

        /// <summary>
        /// Maps one summed detail row; as in AuditSelectionIrpDtlsDaoSql.rsToVO the fleet keys and
        /// the points are kept as strings.
        /// </summary>
        private AuditSchedulingFinalDataVO rsToVO(IDataReader dr)
        {
            AuditSchedulingFinalDataVO retVO = new AuditSchedulingFinalDataVO();
            retVO.SampleId = _daoImpl.getIntValue(dr, "SAMPLE_ID");
            retVO.DetailId = _daoImpl.getIntValue(dr, "DETAIL_ID");
            retVO.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
            retVO.FlNbr = _daoImpl.getStringValue(dr, "FL_NBR");
            retVO.FlExpCcyy = _daoImpl.getStringValue(dr, "FL_EXP_CCYY");
            // The expiry year column fills two properties, FlExpCcyy and Fromyear, so both always
            // hold the same text.
            retVO.Fromyear = _daoImpl.getStringValue(dr, "FL_EXP_CCYY");
            retVO.FltExpMonth = _daoImpl.getStringValue(dr, "FL_EXP_MM");
            retVO.SizeF = _daoImpl.getStringValue(dr, "SIZE_F");
            // Mileage is read as an integer even though the scoring expression casts MLG_Q to a
            // decimal.
            retVO.Mlg = _daoImpl.getIntValue(dr, "MLG_Q");
            retVO.Cntycd = _daoImpl.getStringValue(dr, "CNTY_CD");
            retVO.LastAuditedCcyy = _daoImpl.getStringValue(dr, "LAST_AUDITED_CCYY");
            retVO.SelectionF = _daoImpl.getStringValue(dr, "SELECTION_F");
            retVO.TotalVehiclesCnt = _daoImpl.getStringValue(dr, "TOTAL_PWR_VEH_CNT");
            // The analysis id and the summed points are read as strings, so callers that sort or
            // add them must convert them first.
            retVO.AnalysisId = _daoImpl.getStringValue(dr, "ANALYSIS_ID");
            retVO.TotalWgtPoint = _daoImpl.getStringValue(dr, "WGT_PT");
            retVO.TotalUnWgtPoint = _daoImpl.getStringValue(dr, "UN_WGT_PT");
            return retVO;
        }
        #endregion
    }
}
