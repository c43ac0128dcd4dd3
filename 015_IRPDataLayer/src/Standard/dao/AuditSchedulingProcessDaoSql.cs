/*
 * Reads mileage, vehicle and audit data for IRP and IFTA accounts and turns it into audit samples
 * of fleets sorted into large, medium and small bands. Each public method opens its own connection
 * through the injected data access helper, binds named parameters to one of the static SQL
 * strings, reads the result and releases everything in a finally block. Failures are logged with
 * the inputs and rethrown wrapped with the method name. The stratified, random and every-Nth
 * sampling methods share setSizeOfAccount, which ranks the rows, assigns bands and writes the
 * medium band's bounds back into the sampling object as its high and low thresholds.
 * getIrpDtlForAccount compares a single account against thresholds read through those same
 * getters. The put methods fill mileage, vehicle and last-audit fields into a record the caller
 * already holds.
 */
namespace IRPDataLayer.Standard.Dao
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Utility.Standard.DataLayer.Abstract;
    using Utility.Standard.Interface;
    using Utility.Standard.Util;
    using static Utility.Standard.Util.Constants;
    using Utility.Standard.Dto.IRP;
    using Utility.Standard.Dto.Enterprise;

 /// <summary>
 /// Keeps no per-call state: apart from the static SQL text, it only sets the inherited helper,
 /// logger and initialized flag. Each query is therefore independent, and the only shared effect
 /// between calls is what setSizeOfAccount writes into the sampling object it is given.
 /// </summary>
 public class AuditSchedulingProcessDaoSql : BasicDao, AuditSchedulingProcessDao
    {
        #region Constructor
        /// <summary>
        /// Stores the helper that every method uses for connections, commands, parameters and typed
        /// column reads, creates a logger for this type and marks the object initialized. Nothing
        /// is opened here; each call takes its own connection.
        /// </summary>
        public AuditSchedulingProcessDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            this.logger = new AppLogger(typeof(AuditSchedulingProcessDaoSql));
            this._isInitialized = true;
        }
        #endregion Constructor
        /// <summary>
        /// The inner query totals non-'N' mileage per account, fleet, expiration year and month for
        /// one year. The outer query returns the smallest and largest of those totals as a single
        /// row, which getSmallMediumLargeDefn splits into three bands.
        /// </summary>
        private static string SQL_SMALL_MEDIUM_LARGE_MLG_DEFN = " select min(mlg) AS MIN_VALUE, max(mlg) AS MAX_VALUE from (Select ACCOUNT_NBR, sum(MLG) as mlg from " + SCHEMA_TRANS + ".MCS_IR_MLG " +
           " where FL_EXP_CCYY= @FL_EXP_CCYY " +
           " and  MLG_TYPE_IND!='N' " +
           "group by ACCOUNT_NBR,  FL_NBR, FL_EXP_CCYY, FL_EXP_MM) as mlgTotals";

        private static string SQL_SMALL_MEDIUM_LARGE_ACCOUNT = "select  * from  (Select  (A.ACCOUNT_NBR), A.FL_NBR, A.FL_EXP_CCYY, A.FL_EXP_MM, sum(A.MLG) as mlgSum  from " + SCHEMA_TRANS + ".MCS_IR_MLG A" +
                       "   WHERE A.FL_EXP_CCYY >= @FL_EXP_CCYY_FROM and A.FL_EXP_CCYY <= @FL_EXP_CCYY_TO AND A.MLG_TYPE_IND!='N' " +
                       "\t     \t GROUP BY A.ACCOUNT_NBR, A.FL_NBR, A.FL_EXP_CCYY, A.FL_EXP_MM ) as mlgTemp    " +
                       "\t order by mlgTemp.mlgSum desc  " +
                       "Select @@Rowcount size ";

        /// <summary>
        /// For one fleet and expiration month, sums mileage and counts rows (reported as
        /// TOTAL_JUR_CNT) per mileage type for both years in the IN list. The result is one row per
        /// year and type, which putMileageDetails routes to current or prior-year fields.
        /// </summary>
        private static string SQL_MILEAGE = "Select FL_EXP_CCYY " +
                                     ",MLG_TYPE_IND" +
                                     ", SUM(MLG) as MLG_Q" +
                                     " ,count(*) as TOTAL_JUR_CNT " +
                                     " from " + SCHEMA_TRANS + ".MCS_IR_MLG where ACCOUNT_NBR = @ACCOUNT_NBR " +
                                        "and FL_NBR = @FL_NBR " +
                                        "  and FL_EXP_CCYY in ( @FL_EXP_CCYY_FROM , @FL_EXP_CCYY_TO ) and FL_EXP_MM = @FL_EXP_MM " +
                                        "group by ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM,MLG_TYPE_IND";

        /// <summary>
        /// Counts vehicles with status 'A' in one fleet period. COUNT always yields exactly one
        /// row, so a fleet with no active vehicles reads back as zero rather than as no row.
        /// </summary>
        private static string SQL_VEHICLE = "Select count(*) as TOTAL_VEHICLES_CNT" +
                                      " from " + SCHEMA_TRANS + ".MCS_IR_FL_VEH" +
                                      " where ACCOUNT_NBR = @ACCOUNT_NBR " +
                                      "  and FL_NBR = @FL_NBR " +
                                      "  and FL_EXP_CCYY = @FL_EXP_CCYY" +
                                      " and FL_EXP_MM = @FL_EXP_MM " +
                                      " and VEH_STATUS_IND ='A'";

        /// <summary>
        /// Picks the latest expiration year that has an 'AUD' supplement for the account and fleet.
        /// TOP 1 with descending order makes it the maximum year, and an account with no such
        /// supplement gives no row.
        /// </summary>
        private static string SQL_SUPPLEMENT = "Select TOP 1 FL_EXP_CCYY as LAST_AUDITED_YEAR" +
                                         " from " + SCHEMA_TRANS + ".MCS_IR_SUP" +
                                         " where ACCOUNT_NBR = @ACCOUNT_NBR " +
                                         "  and FL_NBR = @FL_NBR " +
                                         "  and SUP_TYPE_IND='AUD' order by FL_EXP_CCYY desc ";

        /// <summary>
        /// Sums all four quarter mileage totals per fleet for one CAN and registration year from
        /// the IFTA schema, drops fleets whose sum is not positive and sorts the largest first. The
        /// first row is therefore the fleet with the most mileage.
        /// </summary>
        private static String SQL_FOR_SINGLE_ACC_IFTA = "SELECT CAN, FL_NBR, REG_YEAR_CCYY, SUM (Q1_MLG_TOTAL + Q2_MLG_TOTAL + Q3_MLG_TOTAL + Q4_MLG_TOTAL) AS MLGSUM " +
                                                    "FROM " + IftaSCHEMA_TRANS + ".MCS_IF_MLG " +
                                                    "WHERE REG_YEAR_CCYY = @REG_YEAR_CCYY AND CAN = @CAN " +
                                                    "GROUP BY CAN, FL_NBR, REG_YEAR_CCYY " +
                                                    "HAVING SUM (Q1_MLG_TOTAL + Q2_MLG_TOTAL + Q3_MLG_TOTAL + Q4_MLG_TOTAL) > 0 " +
                                                    "ORDER BY MLGSUM desc ";

        /// <summary>
        /// Totals every mileage row of one fleet and year without filtering on mileage type.
        /// Because of the GROUP BY, no matching rows gives no result row at all rather than a NULL
        /// sum.
        /// </summary>
        private static String SQL_GET_IRP_MLG_SUM = "SELECT SUM(MLG) AS MLG_SUM FROM " + SCHEMA_TRANS + ".MCS_IR_MLG " +
                                    "WHERE ACCOUNT_NBR = @ACCOUNT_NBR   " +
                                    "AND FL_NBR = @FL_NBR   " +
                                    "AND FL_EXP_CCYY = @FL_EXP_CCYY " +
                                    "GROUP BY ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY";

        /// <summary>
        /// Totals only the first three quarter columns for one CAN and registration year, across
        /// all of its fleets. As with the IRP sum, no matching rows yields no row.
        /// </summary>
        private static String SQL_GET_IFTA_MLG_SUM = "SELECT SUM(Q1_MLG_TOTAL + Q2_MLG_TOTAL + Q3_MLG_TOTAL ) AS MLG_SUM FROM " + IftaSCHEMA_TRANS + ".MCS_IF_MLG " +
                                     "WHERE CAN = @CAN AND REG_YEAR_CCYY = @REG_YEAR_CCYY " +
                                     "GROUP BY CAN, REG_YEAR_CCYY";

        /// <summary>
        /// Builds per fleet-month IRP mileage totals over an inclusive year range. It keeps non-'N'
        /// rows of fleets that have at least one 'A' mileage row in that year and a fleet address
        /// with ADDR_TYPE_IND 'P' and APP_TYPE_IND 'I'. The outer select adds unit, the count of
        /// active vehicles in that fleet period whose fleet record has CMV_FL_TYPE 'I'. The {0}
        /// slot must be filled by string.Format with either the county clause or a blank before
        /// use. The total comes back as mlgsum, and DataTable lookups of MLGSUM still find it
        /// because they fall back to a case-insensitive match.
        /// </summary>
        private static string SQL_SMALL_MEDIUM_LARGE_ACCOUNT_STA_IRP = "SELECT      mlgTemp.* ,\r\n" +
            "          (\r\n" +
            "            SELECT\r\n" +
            "              COUNT(*)  test\r\n" +
            "            FROM\r\n" +
            "              " + SCHEMA_TRANS + ".MCS_IR_FL_VEH FL,\r\n" +
            "              " + SCHEMA_TRANS + ".MCS_IR_FL F\r\n" +
            "            WHERE\r\n" +
            "              FL.ACCOUNT_NBR      = mlgTemp.ACCOUNT_NBR\r\n" +
            "            AND FL.FL_EXP_CCYY    = mlgTemp.FL_EXP_CCYY\r\n" +
            "            AND FL.FL_EXP_MM      = mlgTemp.FL_EXP_MM\r\n" +
            "            AND FL.FL_NBR         = mlgTemp.FL_NBR\r\n" +
            "            AND FL.ACCOUNT_NBR    =F.ACCOUNT_NBR\r\n" +
            "            AND FL.FL_NBR         =F.FL_NBR\r\n" +
            "            AND FL.FL_EXP_CCYY    =F.FL_EXP_CCYY\r\n" +
            "            AND FL.FL_EXP_MM      =F.FL_EXP_MM\r\n" +
            "            AND F.CMV_FL_TYPE     ='I'\r\n" +
            "            AND FL.VEH_STATUS_IND = 'A'\r\n" +
            "          )   unit \r\n" +
            "        FROM\r\n" +
            "          (\r\n" +
            "            SELECT\r\n" +
            "              A.ACCOUNT_NBR ,\r\n" +
            "              A.FL_NBR,\r\n" +
            "              A.FL_EXP_CCYY,\r\n" +
            "              A.FL_EXP_MM,\r\n" +
            "              SUM(A.MLG) as mlgsum\r\n" +
            "            FROM\r\n" +
            "              " + SCHEMA_TRANS + ".MCS_IR_MLG  A\r\n" +
            "            WHERE\r\n" +
            "              A.FL_EXP_CCYY    >= @FL_EXP_CCYY_FROM\r\n" +
            "            AND A.FL_EXP_CCYY  <= @FL_EXP_CCYY_TO\r\n" +
            "            AND A.MLG_TYPE_IND != 'N'\r\n" +
            "            AND\r\n" +
            "              (\r\n" +
            "                SELECT\r\n" +
            "                  COUNT(*)\r\n" +
            "                FROM\r\n" +
            "                  " + SCHEMA_TRANS + ".MCS_IR_MLG\r\n" +
            "                WHERE\r\n" +
            "                  ACCOUNT_NBR    = A.ACCOUNT_NBR\r\n" +
            "                AND FL_NBR       = A.FL_NBR\r\n" +
            "                AND FL_EXP_CCYY  = A.FL_EXP_CCYY\r\n" +
            "                AND MLG_TYPE_IND = 'A'\r\n" +
            "              )\r\n" +
            "              > 0\r\n" +
            "            AND\r\n" +
            "              (\r\n" +
            "                SELECT\r\n" +
            "                  COUNT(*) AS mlgTemp\r\n" +
            "                FROM\r\n" +
            "                  " + SCHEMA_TRANS + ".MCS_FL_ADDR FL\r\n" +
            "                WHERE\r\n" +
            "                  FL.CAN             = A.ACCOUNT_NBR\r\n" +
            "                AND FL.FL_NBR        = A.FL_NBR\r\n" +
            "                AND FL.FL_EXP_CCYY   = A.FL_EXP_CCYY\r\n" +
            "                {0}\r\n" +
            "                AND FL.ADDR_TYPE_IND = 'P'\r\n" +
            "                AND FL.APP_TYPE_IND  = 'I'\r\n" +
            "              )\r\n" +
            "              > 0\r\n" +
            "            GROUP BY\r\n" +
            "              A.ACCOUNT_NBR,\r\n" +
            "              A.FL_NBR,\r\n" +
            "              A.FL_EXP_CCYY,\r\n" +
            "              A.FL_EXP_MM\r\n" +
            "          )   mlgTemp";

        private static String SQL_SMALL_MEDIUM_LARGE_ACCOUNT_STA_IFTA = "SELECT CAN, FL_NBR, REG_YEAR_CCYY, SUM (Q1_MLG_TOTAL + Q2_MLG_TOTAL + Q3_MLG_TOTAL + Q4_MLG_TOTAL) AS MLGSUM " +
                                   "FROM "+IftaSCHEMA_TRANS+ ".MCS_IF_MLG " +
                                   "WHERE REG_YEAR_CCYY = @FL_EXP_CCYY_TO " +
                                   "GROUP BY CAN, FL_NBR, REG_YEAR_CCYY " +
                                   "HAVING SUM (Q1_MLG_TOTAL + Q2_MLG_TOTAL + Q3_MLG_TOTAL + Q4_MLG_TOTAL) > 0 " +
                                   "ORDER BY MLGSUM desc " +
                                   "Select @@RowCount AS Total";

        /// <summary>
        /// Groups by CAN and year only, so all fleets of an account are merged. It sums the first
        /// three quarters and renames the year to FL_EXP_CCYY. Like the stratified version it adds
        /// a row-count result set, which the random method does not read.
        /// </summary>
        private static String SQL_SMALL_MEDIUM_LARGE_ACCOUNT_RANDOM_IFTA = "SELECT CAN,REG_YEAR_CCYY AS FL_EXP_CCYY, SUM (Q1_MLG_TOTAL + Q2_MLG_TOTAL +Q3_MLG_TOTAL) AS MLGSUM " +
                                   "FROM "+IftaSCHEMA_TRANS+ ".MCS_IF_MLG " +
                                   "WHERE REG_YEAR_CCYY = @REG_YEAR_CCYY " +
                                   "GROUP BY CAN,REG_YEAR_CCYY " +
                                   "HAVING SUM (Q1_MLG_TOTAL + Q2_MLG_TOTAL +Q3_MLG_TOTAL) > 0 " +
                                   "ORDER BY MLGSUM desc " +
                                   "select @@RowCount Total";

        private static String SQL_SMALL_MEDIUM_LARGE_ACCOUNT_NTH_IFTA = "SELECT CAN ,REG_YEAR_CCYY AS FL_EXP_CCYY , SUM (Q1_MLG_TOTAL + Q2_MLG_TOTAL +Q3_MLG_TOTAL) AS MLGSUM " +
                                   "FROM "+IftaSCHEMA_TRANS+ ".MCS_IF_MLG " +
                                   "WHERE REG_YEAR_CCYY = @FL_EXP_CCYY_TO " +
                                   "GROUP BY CAN,REG_YEAR_CCYY " +
                                   "HAVING SUM (Q1_MLG_TOTAL + Q2_MLG_TOTAL +Q3_MLG_TOTAL) > 0 " +
                                   "ORDER BY MLGSUM desc ";

        /// <summary>
        /// This method gets Selected Small Medium Large Accounts based on MLG Value from minimum year to max
        /// </summary>
        /// <param name="year">Fleet expiration year</param>
        /// <returns>Details Of SML IRP Selection</returns>
        public Dictionary<string, string> getSmallMediumLargeDefn(int year)
        {
            // Sizes the three bands from the spread of fleet-month mileage totals. The midpoint of
            // min and max is averaged again with min to get the small upper bound, and with max to
            // get the medium upper bound. For example, min 0 and max 1000 give a midpoint of 500,
            // small 0 to 250, medium 251 to 750 and large 751 to 1000; integer division rounds
            // each step down.
            logger.debug("Entering AuditSchedulingProcessDaoSql.getSmallMediumLargeDefn()");
            // Holds the inputs only so the catch block can log them.
            var myMap = new Dictionary<string, object>();
            myMap.Add("year", year);
            IDbConnection myConnection = null;
            IDbDataParameter[] myDataParameter;
            IDbCommand myCommand = null;
            IDataReader myDataReader = null;
            // Capacity 6 matches the six entries added below; all bounds are stored as strings.
            Dictionary<string, string> myDefnMap = new Dictionary<string, string>(6);
            try
            {
                myConnection = _daoImpl.getDatabaseConnection();
                myCommand = _daoImpl.CreateIDbCommand(myConnection, SQL_SMALL_MEDIUM_LARGE_MLG_DEFN);
                myDataParameter = _daoImpl.CreateIDbDataParameter(myCommand, 4);
                int count = 0;
                // count++ walks the parameter array so each Populate call fills the next slot; the
                // same pattern recurs in every method here.
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_EXP_CCYY", year);
                _daoImpl.AddRange(myCommand, myDataParameter);
                myDataReader = myCommand.ExecuteReader();

                // These stay zero if the reader yields no row, which collapses all six bounds to 0
                // or 1.
                long minVal = 0;
                long maxVal = 0;
                if (myDataReader.Read())
                {
                    // The values are widened to long, so max plus min below is computed in 64
                    // bits.
                    minVal = _daoImpl.getIntValue(myDataReader, "MIN_VALUE");
                    maxVal = _daoImpl.getIntValue(myDataReader, "MAX_VALUE");

                }

                long smallAcStart = minVal;
                long smallAcEnd = ((maxVal + minVal) / 2 + minVal) / 2;
                // Each band starts one past the previous band's end, so the three ranges do not
                // overlap while they ascend.
                long mediumAcStart = smallAcEnd + 1;
                long mediumAcEnd = ((maxVal + minVal) / 2 + maxVal) / 2;
                long largeAcStart = mediumAcEnd + 1;
                long largeAcEnd = maxVal;
                myDefnMap.Add("smallAcStart", smallAcStart.ToString());
                myDefnMap.Add("smallAcEnd", smallAcEnd.ToString());
                myDefnMap.Add("mediumAcStart", mediumAcStart.ToString());
                myDefnMap.Add("mediumAcEnd", mediumAcEnd.ToString());
                myDefnMap.Add("largeAcStart", largeAcStart.ToString());
                myDefnMap.Add("largeAcEnd", largeAcEnd.ToString());



            }

            catch (Exception ex)
            {
                // Logs the inputs collected in myMap, then throws a new Exception that keeps the
                // original as its inner exception. Callers therefore see the same wrapping from
                // every method in this class.
                logger.fatal("Exception in AuditSchedulingProcessDaoSql.getSmallMediumLargeDefn()-Data[" + SerializationUtil.GiveStringOfParas(myMap) + "]:" + ex.Message);

                throw new Exception("Exception in AuditSchedulingProcessDaoSql.getSmallMediumLargeDefn():" + ex.Message, ex);
            }
            finally
            {
                // Each resource is null-checked because the exception may have been raised before
                // it was assigned; this cleanup runs on both the success and the failure path.
                if (myCommand != null)
                    myCommand.Dispose();

                if (myDataReader != null)
                    myDataReader.Close();

                if (myConnection != null)
                    myConnection.Close();

            }
            logger.debug("Exiting AuditSchedulingProcessDaoSql.getSmallMediumLargeDefn()");
            return myDefnMap;
        }

        /// <summary>
        /// This method gets account Selected Small Medium Large Accounts Based On MLG Value
        /// </summary>
        /// <param name="fromYear">Max Year (Eg:Current year + 1)</param>
        /// <param name="toYear">Max Year(Eg :Current Year)</param>
        /// <param name="samplePerc">Sample Percentage</param>
        /// <returns>Detail Of Auditselection Irp Dtl Vo</returns>
        public List<AuditSelectionIrpDtlsVO> getSmallMediumLargeAccount(int fromYear, int toYear, int samplePerc)
        {
            // Ranks fleet-month totals from highest mileage down and takes records from the top 25
            // percent, the bottom band and the middle. Each band is capped at one third of the
            // requested sample percentage of all rows.
            logger.debug("entering AuditSchedulingProcessDaoSql.getSmallMediumLargeAccount");
            var myMap = new Dictionary<string, object>();
            myMap.Add("fromYear", fromYear);
            myMap.Add("toYear", toYear);
            myMap.Add("samplePerc", samplePerc);
            IDbConnection myConnection = null;
            IDbCommand myCommand = null;
            IDbDataAdapter adapter = null;
            // Filled with two tables: the ranked rows and the row count produced by the query's
            // @@Rowcount statement.
            DataSet ds = new DataSet();

            List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsVoList = new List<AuditSelectionIrpDtlsVO>();
            try
            {
                adapter = _daoImpl.CreateIDbDataAdapter();
                myConnection = _daoImpl.getDatabaseConnection();
                myCommand = _daoImpl.CreateIDbCommand(myConnection, SQL_SMALL_MEDIUM_LARGE_ACCOUNT);
                IDbDataParameter[] myDataParameter;
                myDataParameter = _daoImpl.CreateIDbDataParameter(myCommand, 2);
                int count = 0;
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_EXP_CCYY_FROM", fromYear);
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_EXP_CCYY_TO", toYear);
                _daoImpl.AddRange(myCommand, myDataParameter);
                adapter.SelectCommand = myCommand;
                adapter.Fill(ds);

                // Holds the total row count from the second result set; every cut-off below is
                // derived from it.
                int mediumAccountSize = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                // Rank limit of the large band: the first quarter of the rows, rounded down.
                int largeAccountSize = (mediumAccountSize as int?).GetValueOrDefault() * 25 / 100;
                // Rank from which rows count as small. With 100 rows, large is ranks 1 to 25,
                // small is ranks 85 to 100 and medium is ranks 26 to 84.
                int smallAccountSize = mediumAccountSize - (mediumAccountSize as int?).GetValueOrDefault() * 15 / 100;
                // Per-band quota: samplePerc percent of all rows, split across three bands, with
                // each division rounding down. For 100 rows at 30 percent the quota is 10, so at
                // most 30 records are returned.
                int sampleCntTotal = mediumAccountSize * samplePerc / 100 / 3;
                int totalCnt = 0, largeCnt = 0, mediumCnt = 0, smallCnt = 0;
                // Rows arrive already sorted by mileage descending from the SQL, so position alone
                // decides the band.
                foreach (DataRow dataRow in ds.Tables[0].Rows)
                {
                    AuditSelectionIrpDtlsVO auditSelectionIrpDtlsVO = new AuditSelectionIrpDtlsVO();

                    auditSelectionIrpDtlsVO.AccountNbr = Convert.ToInt32(dataRow["ACCOUNT_NBR"]);
                    auditSelectionIrpDtlsVO.FlNbr = Convert.ToInt16(dataRow["FL_NBR"]);
                    auditSelectionIrpDtlsVO.FlExpCcyy = Convert.ToInt16(dataRow["FL_EXP_CCYY"]);
                    auditSelectionIrpDtlsVO.FltExpMonth = Convert.ToInt16(dataRow["FL_EXP_MM"]);

                    // 1-based rank of the current row.
                    totalCnt++;
                    if (totalCnt <= largeAccountSize)
                    {
                        largeCnt++;
                        // Rows past the band's quota are skipped but still counted in totalCnt, so
                        // later bands keep their rank boundaries. Each band yields its
                        // highest-mileage rows first.
                        if (largeCnt > sampleCntTotal)
                            continue;
                        auditSelectionIrpDtlsVO.SizeF = "L";
                    }
                    else if (totalCnt >= smallAccountSize)
                    {
                        smallCnt++;
                        if (smallCnt > sampleCntTotal)
                            continue;
                        auditSelectionIrpDtlsVO.SizeF = "S";
                    }
                    else
                    {
                        mediumCnt++;
                        if (mediumCnt > sampleCntTotal)
                            continue;
                        auditSelectionIrpDtlsVO.SizeF = "M";
                    }
                    auditSelectionIrpDtlsVoList.Add(auditSelectionIrpDtlsVO);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AuditSchedulingProcessDaoSql.getSmallMediumLargeAccount()-Data[" + SerializationUtil.GiveStringOfParas(myMap) + "]:" + ex.Message);
                throw new Exception("Exception in AuditSchedulingProcessDaoSql.getSmallMediumLargeAccount():" + ex.Message, ex);
            }
            finally
            {
                if (myCommand != null)
                    myCommand.Dispose();

                if (myConnection != null)
                    myConnection.Close();
            }
            logger.debug("Exiting AuditSchedulingProcessDaoSql.getSmallMediumLargeAccount()");
            return auditSelectionIrpDtlsVoList;
        }

        /// <summary>
        /// This method gets mileage details for small medium large account records
        /// </summary>
        /// <param name="auditSelectionIrpDtlsVO">
        /// Accountnumber, flNbr,flExp,fltExpYear,flExpYear
        /// </param>
        /// <returns>Detail Of Audit Selection Irp</returns>
        public AuditSelectionIrpDtlsVO putMileageDetails(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsVO)
        {
            // Fills the current and prior-year mileage totals and jurisdiction counts of an
            // existing record in place and returns the same object. Fields for a mileage type with
            // no rows keep the values they had.
            logger.debug("entering AuditSchedulingProcessDaoSql.putMileageDetails");
            var myMap = new Dictionary<string, object>();
            myMap.Add("auditSelectionIrpDtlsVO", auditSelectionIrpDtlsVO);
            IDbConnection myConnection = null;
            IDbCommand myCommand = null;
            IDataReader myDataReader = null;
            try
            {
                myConnection = _daoImpl.getDatabaseConnection();
                myCommand = _daoImpl.CreateIDbCommand(myConnection, SQL_MILEAGE);
                IDbDataParameter[] myDataParameter;
                myDataParameter = _daoImpl.CreateIDbDataParameter(myCommand, 5);
                int count = 0;
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "ACCOUNT_NBR", auditSelectionIrpDtlsVO.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_NBR", auditSelectionIrpDtlsVO.FlNbr);
                // The IN list holds the record's own year Y and Y minus one, so rows for the same
                // month in both years come back together.
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_EXP_CCYY_FROM", auditSelectionIrpDtlsVO.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_EXP_CCYY_TO", auditSelectionIrpDtlsVO.FlExpCcyy - 1);
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_EXP_MM", auditSelectionIrpDtlsVO.FltExpMonth);
                _daoImpl.AddRange(myCommand, myDataParameter);
                myDataReader = myCommand.ExecuteReader();
                // Returns up to one row per year and mileage type, in no guaranteed order; each
                // row lands in exactly one pair of fields.
                while (myDataReader.Read())
                {
                    short flExpCcyy = _daoImpl.getShortValue(myDataReader, "FL_EXP_CCYY");
                    String mlgTypeInd = _daoImpl.getStringValue(myDataReader, "MLG_TYPE_IND");
                    // Rows for the record's own year go to the current fields, and the other
                    // year's rows go to the Before fields.
                    if (flExpCcyy == auditSelectionIrpDtlsVO.FlExpCcyy)
                    {
                        // Type comparison ignores case. 'A' goes to the A fields, 'E1' or 'E' to
                        // the E1 fields, and any other type to the E2 fields, where the last such
                        // row read wins.
                        if (StringUtil.equalsIgnoreCase(mlgTypeInd, "A"))
                        {
                            auditSelectionIrpDtlsVO.MlgAQ = _daoImpl.getIntValue(myDataReader, "MLG_Q");
                            auditSelectionIrpDtlsVO.TotalAJurCnt = _daoImpl.getShortValue(myDataReader, "TOTAL_JUR_CNT");
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(mlgTypeInd, "E1", "E"))
                        {
                            auditSelectionIrpDtlsVO.MlgE1Q = _daoImpl.getIntValue(myDataReader, "MLG_Q");
                            auditSelectionIrpDtlsVO.TotalE1JurCnt = _daoImpl.getShortValue(myDataReader, "TOTAL_JUR_CNT");
                        }
                        else
                        {
                            auditSelectionIrpDtlsVO.MlgE2Q = _daoImpl.getIntValue(myDataReader, "MLG_Q");
                            auditSelectionIrpDtlsVO.TotalE2JurCnt = _daoImpl.getShortValue(myDataReader, "TOTAL_JUR_CNT");
                        }
                    }
                    else
                    {
                        // Same routing by mileage type as above, into the prior-year fields.
                        if (StringUtil.equalsIgnoreCase(mlgTypeInd, "A"))
                        {
                            auditSelectionIrpDtlsVO.MlgABeforeCnt = _daoImpl.getIntValue(myDataReader, "MLG_Q");
                            auditSelectionIrpDtlsVO.TotalAJurBeforeCnt = _daoImpl.getShortValue(myDataReader, "TOTAL_JUR_CNT");
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(mlgTypeInd, "E1", "E"))
                        {
                            auditSelectionIrpDtlsVO.MlgE1BeforeCnt = _daoImpl.getIntValue(myDataReader, "MLG_Q");
                            auditSelectionIrpDtlsVO.TotalE1JurBeforeCnt = _daoImpl.getShortValue(myDataReader, "TOTAL_JUR_CNT");
                        }
                        else
                        {
                            auditSelectionIrpDtlsVO.MlgE2BeforeCnt = _daoImpl.getIntValue(myDataReader, "MLG_Q");
                            auditSelectionIrpDtlsVO.TotalE2JurBeforeCnt = _daoImpl.getShortValue(myDataReader, "TOTAL_JUR_CNT");
                        }
                    }
                }




            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AuditSchedulingProcessDaoSql.putMileageDetails()-Data[" + SerializationUtil.GiveStringOfParas(myMap) + "]:" + ex.Message);
                throw new Exception("Exception in AuditSchedulingProcessDaoSql.putMileageDetails():" + ex.Message, ex);
            }
            finally
            {
                if (myCommand != null)
                    myCommand.Dispose();

                if (myDataReader != null)
                    myDataReader.Close();
                if (myConnection != null)
                    myConnection.Close();
            }
            logger.debug("Exiting AuditSchedulingProcessDaoSql.putMileageDetails()");
            return auditSelectionIrpDtlsVO;
        }

        /// <summary>
        /// This method gets Vehicle details for small medium large account records
        /// </summary>
        /// <param name="auditSelectionIrpDtlsDto">
        /// Accountnumber, flNbr,flExpCcyy,flExpMonth
        ///</param>
        /// <returns>Detail Of Audit Selecton Irp</returns>
        public AuditSelectionIrpDtlsVO putVehicleDetails(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto)
        {
            // Counts active vehicles for the record's fleet period and stores the count on the
            // record passed in, which is also returned.
            logger.debug("entering AuditSchedulingProcessDaoSql.putVehicleDetails");
            var myMap = new Dictionary<string, object>();
            myMap.Add("auditSelectionIrpDtlsDto", auditSelectionIrpDtlsDto);
            IDbConnection myConnection = null;
            IDbCommand myCommand = null;
            IDataReader myDataReader = null;
            try
            {
                myConnection = _daoImpl.getDatabaseConnection();
                myCommand = _daoImpl.CreateIDbCommand(myConnection, SQL_VEHICLE);
                IDbDataParameter[] myDataParameter;
                myDataParameter = _daoImpl.CreateIDbDataParameter(myCommand, 4);
                int count = 0;
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "ACCOUNT_NBR", auditSelectionIrpDtlsDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_NBR", auditSelectionIrpDtlsDto.FlNbr);
                // Year and month come through getter methods here, while putMileageDetails binds
                // the FlExpCcyy and FltExpMonth properties.
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_EXP_CCYY", auditSelectionIrpDtlsDto.getFlExpCcyy());
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_EXP_MM", auditSelectionIrpDtlsDto.getFlExpMm());
                _daoImpl.AddRange(myCommand, myDataParameter);
                myDataReader = myCommand.ExecuteReader();
                // COUNT returns one row even for zero vehicles, so this branch runs whenever the
                // query succeeds.
                if (myDataReader.Read())
                {
                    auditSelectionIrpDtlsDto.TotalVehiclesCnt = _daoImpl.getShortValue(myDataReader, "TOTAL_VEHICLES_CNT");

                } //if


            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AuditSchedulingProcessDaoSql.putVehicleDetails()-Data[" + SerializationUtil.GiveStringOfParas(myMap) + "]:" + ex.Message);

                throw new Exception("Exception in AuditSchedulingProcessDaoSql.putVehicleDetails():" + ex.Message, ex);
            }
            finally
            {
                if (myCommand != null)
                    myCommand.Dispose();

                if (myDataReader != null)
                    myDataReader.Close();
                if (myConnection != null)
                    myConnection.Close();
            }
            logger.debug("Exiting AuditSchedulingProcessDaoSql.putVehicleDetails()");
            return auditSelectionIrpDtlsDto;
        }

        /// <summary>
        /// This method updates last audit year in auditSelectionIrpDtlsVOList
        /// </summary>
        /// <param name="auditSelectionIrpDtlsDto">
        /// Accountnumber,flNbr cmvFlType;
        /// </param>
        /// <returns>Detail Of Audit Selecction Irp</returns>
        public AuditSelectionIrpDtlsVO putSupplementDetails(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto)
        {
            // Looks up the latest year with an audit supplement for the record's account and
            // fleet, across all years, and stores it on the record. With no such supplement,
            // LastAuditedCcyy keeps its previous value.
            logger.debug("entering AuditSchedulingProcessDaoSql.putSupplementDetails");

            var myMap = new Dictionary<string, object>();
            myMap.Add("auditSelectionIrpDtlsDto", auditSelectionIrpDtlsDto);
            IDbConnection myConnection = null;
            IDbCommand myCommand = null;
            IDataReader myDataReader = null;
            try
            {
                myConnection = _daoImpl.getDatabaseConnection();
                myCommand = _daoImpl.CreateIDbCommand(myConnection, SQL_SUPPLEMENT);
                IDbDataParameter[] myDataParameter;
                myDataParameter = _daoImpl.CreateIDbDataParameter(myCommand, 2);
                int count = 0;
                // Only account and fleet are bound; the record's year and month play no part in
                // this lookup.
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "ACCOUNT_NBR", auditSelectionIrpDtlsDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_NBR", auditSelectionIrpDtlsDto.FlNbr);
                _daoImpl.AddRange(myCommand, myDataParameter);
                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    auditSelectionIrpDtlsDto.LastAuditedCcyy = _daoImpl.getShortValue(myDataReader, "LAST_AUDITED_YEAR");
                }


            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AuditSchedulingProcessDaoSql.putSupplementDetails()-Data[" + SerializationUtil.GiveStringOfParas(myMap) + "]:" + ex.Message);

                throw new Exception("Exception in AuditSchedulingProcessDaoSql.putSupplementDetails():" + ex.Message, ex);
            }
            finally
            {
                if (myCommand != null)
                    myCommand.Dispose();

                if (myDataReader != null)
                    myDataReader.Close();
                if (myConnection != null)
                    myConnection.Close();
            }
            logger.debug("Exiting AuditSchedulingProcessDaoSql.putSupplementDetails()");
            return auditSelectionIrpDtlsDto;
        }


        /// <summary>
        /// This Method Gets Single Account Details For Irp
        /// </summary>
        /// <param name="regYear">regYear</param>
        /// <param name="can">can</param>
        /// <param name="mcsAuditSamplingDto">Sampling thresholds</param>
        /// <returns> Details Of Single Accoutn Of IRP</returns>
        public AuditSelectionIrpDtlsVO getIrpDtlForAccount(int regYear, int can, ref McsAuditSamplingDto mcsAuditSamplingDto)
        {
            // Builds a record for one account from IFTA mileage of the year before regYear and
            // classifies it against the thresholds in mcsAuditSamplingDto. Returns null when the
            // account has no fleet with a positive four-quarter sum.
            logger.debug("entering AuditSchedulingProcessDaoSql.getIrpDtlForAccount");
            var myMap = new Dictionary<string, object>();
            myMap.Add("regYear", regYear);
            myMap.Add("can", can);
            myMap.Add("mcsAuditSamplingDto", mcsAuditSamplingDto);
            IDbConnection myConnection = null;
            IDbCommand myCommand = null;
            IDataReader myDataReader = null;
            AuditSelectionIrpDtlsVO auditSelectionIrpDtlsVO = null;
            try
            {
                myConnection = _daoImpl.getDatabaseConnection();
                myCommand = _daoImpl.CreateIDbCommand(myConnection, SQL_FOR_SINGLE_ACC_IFTA);
                IDbDataParameter[] myDataParameter;
                myDataParameter = _daoImpl.CreateIDbDataParameter(myCommand, 2);
                int count = 0;
                // Mileage is looked up for regYear minus one, while the record built below is
                // stamped with regYear itself.
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "REG_YEAR_CCYY", regYear - 1);
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "CAN", can);
                _daoImpl.AddRange(myCommand, myDataParameter);
                myDataReader = myCommand.ExecuteReader();

                // Only the first row is read. Since the query sorts by sum descending, this is the
                // account's fleet with the highest mileage, and its other fleets are ignored.
                if (myDataReader.Read())
                {
                    auditSelectionIrpDtlsVO = new AuditSelectionIrpDtlsVO();
                    auditSelectionIrpDtlsVO.setAccountNbr(_daoImpl.getIntValue(myDataReader, "CAN"));
                    auditSelectionIrpDtlsVO.setFlNbr(_daoImpl.getShortValue(myDataReader, "FL_NBR"));
                    auditSelectionIrpDtlsVO.setFlExpCcyy((short)regYear);
                    auditSelectionIrpDtlsVO.setMlgSum(_daoImpl.getIntValue(myDataReader, "MLGSUM"));
                    // A sum below the low threshold is small, one above the high threshold is
                    // large, and both thresholds themselves count as medium. With low 1000 and
                    // high 5000, 999 gives S, 1000 and 5000 give M, and 5001 gives L.
                    if (auditSelectionIrpDtlsVO.getMlgSum() < mcsAuditSamplingDto.getLowThres()) {

                        auditSelectionIrpDtlsVO.setSizeF("S");
                    }
                    else if (auditSelectionIrpDtlsVO.getMlgSum() > mcsAuditSamplingDto.getHighThres()) {
                        auditSelectionIrpDtlsVO.setSizeF("L");
                    }
                    else
                        auditSelectionIrpDtlsVO.setSizeF("M");
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AuditSchedulingProcessDaoSql.getIrpDtlForAccount()-Data[" + SerializationUtil.GiveStringOfParas(myMap) + "]:" + ex.Message);
                throw new Exception("Exception in AuditSchedulingProcessDaoSql.getIrpDtlForAccount():" + ex.Message, ex);
            }
            finally
            {
                if (myCommand != null)
                    myCommand.Dispose();
                if (myDataReader != null)
                    myDataReader.Close();
                if (myConnection != null)
                    myConnection.Close();
            }
            logger.debug("Exiting AuditSchedulingProcessDaoSql.getIrpDtlForAccount()");
            return auditSelectionIrpDtlsVO;
        }

        
        /// <summary>
        /// This method gets MLG Sum For given IRP account
        /// </summary>
        /// <param name="auditSelectionIrpDtlsDto">AccountNbr,FlNbr,FlExpCcyy</param>
        /// <returns>mlgSum</returns>
        public int getIrpMlgSum(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto)
        {
            // Returns the fleet's total mileage for one expiration year across all mileage types
            // and months, or 0 when it has no rows.
            logger.debug("Entering AuditSchedulingProcessDaoSql.getIrpMlgSum()");
            var myMap = new Dictionary<string, object>();
            myMap.Add("auditSelectionIrpDtlsDto", auditSelectionIrpDtlsDto);
            int mlgSum = 0;
            IDbConnection myConnection = null;
            IDbCommand myCommand = null;
            IDataReader myDataReader = null;
            try
            {

                myConnection = _daoImpl.getDatabaseConnection();
                myCommand = _daoImpl.CreateIDbCommand(myConnection, SQL_GET_IRP_MLG_SUM);
                IDbDataParameter[] myDataParameter;
                myDataParameter = _daoImpl.CreateIDbDataParameter(myCommand, 3);
                int count = 0;
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "ACCOUNT_NBR", auditSelectionIrpDtlsDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_NBR", auditSelectionIrpDtlsDto.getFlNbr());
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_EXP_CCYY", auditSelectionIrpDtlsDto.getFlExpCcyy());
                _daoImpl.AddRange(myCommand, myDataParameter);
                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    mlgSum = _daoImpl.getIntValue(myDataReader, "MLG_SUM");
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AuditSchedulingProcessDaoSql.getIrpMlgSum()-Data[" + SerializationUtil.GiveStringOfParas(myMap) + "]:" + ex.Message);
                throw new Exception("Exception in AuditSchedulingProcessDaoSql.getIrpMlgSum():" + ex.Message, ex);
            }
            finally
            {
                if (myCommand != null)
                    myCommand.Dispose();
                if (myDataReader != null)
                    myDataReader.Close();
                if (myConnection != null)
                    myConnection.Close();
            }
            logger.debug("Exiting AuditSchedulingProcessDaoSql.getIrpMlgSum()");
            return mlgSum;
        }

        /// <summary>
        /// This method gets MLG Sum For given IFTA account
        /// </summary>
        /// <param name="auditSelectionIrpDtlsDto">AccountNbr,FlNbr,FlExpCcyy</param>
        /// <returns>mlgSum</returns>
        public int getIftaMlgSum(AuditSelectionIrpDtlsVO auditSelectionIrpDtlsDto)
        {
            // Returns the first three quarters of IFTA mileage, using the record's account number
            // as CAN and its FlExpCcyy as registration year, or 0 when nothing matches. FlNbr is
            // not used even though the record carries it.
            logger.debug("Entering AuditSchedulingProcessDaoSql.getIftaMlgSum()");
            var myMap = new Dictionary<string, object>();
            myMap.Add("auditSelectionIrpDtlsDto", auditSelectionIrpDtlsDto);
            int mlgSum = 0;
            IDbConnection myConnection = null;
            IDbCommand myCommand = null;
            IDataReader myDataReader = null;
            try
            {

                myConnection = _daoImpl.getDatabaseConnection();
                myCommand = _daoImpl.CreateIDbCommand(myConnection, SQL_GET_IFTA_MLG_SUM);
                IDbDataParameter[] myDataParameter;
                myDataParameter = _daoImpl.CreateIDbDataParameter(myCommand, 3);
                int count = 0;
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "CAN", auditSelectionIrpDtlsDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "REG_YEAR_CCYY", auditSelectionIrpDtlsDto.getFlExpCcyy());
                _daoImpl.AddRange(myCommand, myDataParameter);
                myDataReader = myCommand.ExecuteReader();
                if (myDataReader.Read())
                {
                    mlgSum = _daoImpl.getIntValue(myDataReader, "MLG_SUM");
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AuditSchedulingProcessDaoSql.getIftaMlgSum()-Data[" + SerializationUtil.GiveStringOfParas(myMap) + "]:" + ex.Message);
                throw new Exception("Exception in AuditSchedulingProcessDaoSql.getIftaMlgSum():" + ex.Message, ex);
            }
            finally
            {
                if (myCommand != null)
                    myCommand.Dispose();
                if (myDataReader != null)
                    myDataReader.Close();
                if (myConnection != null)
                    myConnection.Close();
            }
            logger.debug("Exiting AuditSchedulingProcessDaoSql.getIftaMlgSum()");
            return mlgSum;
        }

        
        /// <summary>
        /// This method gets account Selected Small Medium Large Accounts Based On MLG Value
        /// </summary>
        /// <param name="fromYear">Max Year (Eg:Current year + 1)</param>
        /// <param name="toYear">Max Year(Eg :Current Year)</param>
        /// <param name="samplePerc">Sample Percentage</param>
        /// <returns>Detail Of Auditselection Irp Dtl Vo</returns>
        public List<AuditSelectionIrpDtlsVO> getSmallMediumLargeAccountForStratification(int fromYear, int toYear, int samplePerc, McsAuditSamplingDto mcsAuditSamplingDto,string application)
        {
            // Runs the chosen application's ranking query, bands all rows with setSizeOfAccount,
            // then takes the rounded-up sample percentage of each band from its top. The result
            // lists large, then medium, then small.
            logger.debug("entering AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForStratification");
            var myMap = new Dictionary<string, object>();
            myMap.Add("fromYear", fromYear);
            myMap.Add("toYear", toYear);
            myMap.Add("samplePerc", samplePerc);
            myMap.Add("mcsAuditSamplingDto", mcsAuditSamplingDto);
            myMap.Add("application", application);
            IDbConnection myConnection = null;
            IDbCommand myCommand = null;
            IDbDataAdapter adapter = null;
            DataSet ds = new DataSet();
            string sqlQuery = "";
            List<AuditSelectionIrpDtlsVO> allSegment = new List<AuditSelectionIrpDtlsVO>();
            List<AuditSelectionIrpDtlsVO> sampleDataLarge = new List<AuditSelectionIrpDtlsVO>();
            List<AuditSelectionIrpDtlsVO> sampleDataMedium = new List<AuditSelectionIrpDtlsVO>();
            List<AuditSelectionIrpDtlsVO> sampleDataSmall = new List<AuditSelectionIrpDtlsVO>();
            try
            {
                adapter = _daoImpl.CreateIDbDataAdapter();
                // Starts at one for the IFTA and COMBINED queries, which bind a single year. IRP
                // adds one for the second year and one more for the county.
                int paramCount = 1;
                string type =UtilSettings.AuditSelection_Mileage.Equals("Y") ? "mlgTemp.mlgSum" : "unit";

                // Application names are matched exactly. IRP uses the IRP query with the county
                // slot filled; IFTA and COMBINED both use the stratified IFTA query.
                if (StringUtil.equals(application, "IRP"))
                {
                    sqlQuery = SQL_SMALL_MEDIUM_LARGE_ACCOUNT_STA_IRP;
                    paramCount++;

                    // A county code of ALL, in any case, leaves the slot blank. Any other code
                    // adds a filter on the fleet address county, whose value is bound from getCnty
                    // rather than from the code.
                    if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()))
                    {
                        sqlQuery = string.Format(sqlQuery, "AND FL.CNTY = @CNTY");
                        paramCount++;
                    }
                    else
                        sqlQuery = string.Format(sqlQuery, " ");
                }
                else if(StringUtil.equals(application,"IFTA")){
                        sqlQuery = SQL_SMALL_MEDIUM_LARGE_ACCOUNT_STA_IFTA;
                }
                else if (StringUtil.equals(application, "COMBINED"))
                            sqlQuery = SQL_SMALL_MEDIUM_LARGE_ACCOUNT_STA_IFTA;
                // The command is created only after the SQL text is final, since string.Format has
                // already replaced the placeholder.
                myConnection = _daoImpl.getDatabaseConnection();
                myCommand = _daoImpl.CreateIDbCommand(myConnection, sqlQuery);
                IDbDataParameter[] myDataParameter;
                myDataParameter = _daoImpl.CreateIDbDataParameter(myCommand, paramCount);
                int count = 0;
                // Parameters are bound using the same branch tests as the query choice, so the
                // names bound match the ones in the chosen SQL.
                if (StringUtil.equals(application, "IRP"))
                {

                    _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_EXP_CCYY_FROM", fromYear );
                    _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_EXP_CCYY_TO", toYear );

                    if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()))
                    {
                        _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "CNTY", mcsAuditSamplingDto.getCnty());
                    }
                }
                else if (StringUtil.equals(application, "IFTA"))
                {
                    sqlQuery = SQL_SMALL_MEDIUM_LARGE_ACCOUNT_STA_IFTA;

                    // The IFTA queries use the year before toYear as the registration year.
                    _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_EXP_CCYY_TO", toYear -1);
                }
                else if (StringUtil.equals(application, "COMBINED"))
                {
                        sqlQuery = SQL_SMALL_MEDIUM_LARGE_ACCOUNT_STA_IFTA;
                    _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_EXP_CCYY_TO", toYear - 1);
                }

                _daoImpl.AddRange(myCommand, myDataParameter);
                adapter.SelectCommand = myCommand;
                // Only the first table is used, even though the IFTA query also returns a row
                // count.
                adapter.Fill(ds);

            
                // Number of ranked rows. setSizeOfAccount cuts its bands from this and writes the
                // medium bounds into mcsAuditSamplingDto.
                int size = ds.Tables[0].Rows.Count;
                allSegment = setSizeOfAccount(ds, mcsAuditSamplingDto, size);
                // These filters keep each band in the descending order setSizeOfAccount produced,
                // so the samples taken below are each band's top entries.
                sampleDataLarge = (from dto in allSegment where dto.getSizeF().Equals("L") select dto).ToList<AuditSelectionIrpDtlsVO>();
                sampleDataMedium = (from dto in allSegment where dto.getSizeF().Equals("M") select dto).ToList<AuditSelectionIrpDtlsVO>();
                sampleDataSmall = (from dto in allSegment where dto.getSizeF().Equals("S") select dto).ToList<AuditSelectionIrpDtlsVO>();
                // Each band's share is rounded up in decimal, so a non-empty band contributes at
                // least one record whenever samplePerc is positive. For example, 15 records at 10
                // percent give 1.5, which rounds up to 2.
                decimal largeSampleCount = Math.Ceiling((decimal)(sampleDataLarge.Count * samplePerc) / 100);
                decimal smallSampleCount = Math.Ceiling((decimal)(sampleDataMedium.Count * samplePerc) / 100);
                decimal mediumSampleCount = Math.Ceiling((decimal)(sampleDataSmall.Count * samplePerc) / 100);
                // The full list is replaced by the sample: entries from the large list first, then
                // the medium list, then the small list.
                allSegment = new List<AuditSelectionIrpDtlsVO>();
                for (int i = 0; i < largeSampleCount; i++)
                    allSegment.Add(sampleDataLarge[i]);
                for (int i = 0; i < smallSampleCount; i++)
                    allSegment.Add(sampleDataMedium[i]);
                for (int i = 0; i < mediumSampleCount; i++)
                    allSegment.Add(sampleDataSmall[i]);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForStratification()-Data[" + SerializationUtil.GiveStringOfParas(myMap) + "]:" + ex.Message);
                throw new Exception("Exception in AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForStratification():" + ex.Message, ex);
            }
            finally
            {
                if (myCommand != null)
                    myCommand.Dispose();

                if (myConnection != null)
                    myConnection.Close();
            }
            logger.debug("Exiting AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForStratification()");
            return allSegment;
        }

        /// <summary>
        /// This method gets account Selected Small Medium Large Accounts Based On MLG Value
        /// </summary>
        /// <param name="fromYear">Max Year (Eg:Current year + 1)</param>
        /// <param name="toYear">Max Year(Eg :Current Year)</param>
        /// <param name="randPerc">Random Percentage</param>
        /// <returns>Detail Of Auditselection Irp Dtl Vo</returns>
        public List<AuditSelectionIrpDtlsVO> getSmallMediumLargeAccountForRandom(int fromYear, int toYear, int randPerc, McsAuditSamplingDto mcsAuditSamplingDto, string application)
        {
            // Ranks all rows like the stratified method, then draws distinct positions covering
            // the rounded-up percentage of rows and returns the records at those positions.
            logger.debug("entering AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForRandom");
            var myMap = new Dictionary<string, object>();
            myMap.Add("fromYear", fromYear);
            myMap.Add("toYear", toYear);
            myMap.Add("randPerc", randPerc);
            myMap.Add("application", application);

            IDbConnection myConnection = null;
            IDbCommand myCommand = null;
            IDbDataAdapter adapter = null;
            DataSet ds = new DataSet();
            string sqlQuery = "";
            string type = "";


            List<AuditSelectionIrpDtlsVO> allSegment = new List<AuditSelectionIrpDtlsVO>();
            List<AuditSelectionIrpDtlsVO> sampleData = new List<AuditSelectionIrpDtlsVO>();
            try
            {
                adapter = _daoImpl.CreateIDbDataAdapter();

                type = UtilSettings.AuditSelection_Mileage.Equals("Y") ? "mlgTemp.mlgSum" : "unit";
                int paramCount = 1;

                // The query choice mirrors the stratified method, except that IFTA and COMBINED
                // use the random IFTA query, which merges fleets per CAN.
                if (StringUtil.equals(application, "IRP"))
                {
                    sqlQuery = SQL_SMALL_MEDIUM_LARGE_ACCOUNT_STA_IRP;
                    paramCount++;
                    if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()))
                    {
                        sqlQuery = string.Format(sqlQuery, "AND FL.CNTY = @CNTY", type);
                        paramCount++;
                    }
                    else
                        sqlQuery = String.Format(sqlQuery, " ", type);
                }
                else if (StringUtil.equals(application, "IFTA"))
                {
                        sqlQuery = SQL_SMALL_MEDIUM_LARGE_ACCOUNT_RANDOM_IFTA;
                }
                else if (StringUtil.equals(application, "COMBINED"))
                {
                        sqlQuery = SQL_SMALL_MEDIUM_LARGE_ACCOUNT_RANDOM_IFTA;
                }

                myConnection = _daoImpl.getDatabaseConnection();
                myCommand = _daoImpl.CreateIDbCommand(myConnection, sqlQuery);
                IDbDataParameter[] myDataParameter;
                myDataParameter = _daoImpl.CreateIDbDataParameter(myCommand, paramCount);
                int count = 0;
                if (StringUtil.equals(application, "IRP"))
                {
                    _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_EXP_CCYY_FROM", fromYear);
                    _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_EXP_CCYY_TO", toYear);
                    if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()))
                    {
                        _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "CNTY", mcsAuditSamplingDto.getCnty());
                    }
                }
                else
                {
                        // Every non-IRP application binds one year, the year before toYear, under
                        // REG_YEAR_CCYY.
                        _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "REG_YEAR_CCYY", (toYear - 1));
                }

                _daoImpl.AddRange(myCommand, myDataParameter);
                adapter.SelectCommand = myCommand;
                adapter.Fill(ds);


                // With a size of zero the sample count is also zero, so the draw loop below does
                // not run.
                int size = ds.Tables[0].Rows.Count;
                //Generate random number list of specific count of random percentage of whole records.
                //Ex: size is 100. and rand perctange is 10. then only 10 is needed. So we need only  10 records from database.
                decimal sampleCount = Math.Ceiling((decimal)(size * randPerc) / 100);
                // Distinct 1-based positions chosen for the sample.
                List<int> SampleNumbers = new List<int>();
                SecureRandom random = new SecureRandom();
                // Draws repeat until enough distinct numbers are collected. A duplicate draw is
                // discarded, so the loop can run more times than sampleCount.
                while (SampleNumbers.Count < sampleCount)
                {
                    // Positions are 1-based, matching the number - 1 index used when picking
                    // records.
                    int number = random.Next(1, size + 1);
                    if (!SampleNumbers.Contains(number))
                        SampleNumbers.Add(number);
                }
                // Sorting makes the sample follow the combined list's order, so large records come
                // before medium and medium before small.
                SampleNumbers.Sort();

                // setSizeOfAccount returns exactly one record per data row, so every drawn
                // position from 1 to size has a record.
                allSegment = setSizeOfAccount(ds, mcsAuditSamplingDto, size);

                //loop Falls  from the index and put into selected list.
                foreach (int number in SampleNumbers)
                {
                    sampleData.Add(allSegment[number - 1]);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForRandom()-Data[" + SerializationUtil.GiveStringOfParas(myMap) + "]:" + ex.Message);
                throw new Exception("Exception in AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForRandom():" + ex.Message, ex);
            }
            finally
            {
                if (myCommand != null)
                    myCommand.Dispose();
                if (myConnection != null)
                    myConnection.Close();
            }
            logger.debug("exiting AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForRandom");
            return sampleData;
        }

        /// <summary>
        /// This method gets account Selected Small Medium Large Accounts Based On MLG Value
        /// </summary>
        /// <param name="fromYear">Max Year (Eg:Current year + 1)</param>
        /// <param name="toYear">Max Year(Eg :Current Year)</param>
        /// <param name="nthNo">Nth Record Number</param>
        /// <returns>Detail Of Auditselection Irp Dtl Vo</returns>
        public List<AuditSelectionIrpDtlsVO> getSmallMediumLargeAccountForNthRecord(int fromYear, int toYear, int nthNo, McsAuditSamplingDto mcsAuditSamplingDto, string application)
        {
            // Ranks all rows like the other sampling methods and keeps the first record plus each
            // record that follows a run of nthNo skipped ones.
            logger.debug("entering AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForNthRecord");
            var myMap = new Dictionary<string, object>();
            myMap.Add("fromYear", fromYear);
            myMap.Add("toYear", toYear);
            myMap.Add("nthNo", nthNo);
            myMap.Add("application", application);

            IDbConnection myConnection = null;
            IDbCommand myCommand = null;
            IDbDataAdapter adapter = null;
            DataSet ds = new DataSet();
            string sqlQuery = "";
            string type;

            List<AuditSelectionIrpDtlsVO> allSegment = new List<AuditSelectionIrpDtlsVO>();
            List<AuditSelectionIrpDtlsVO> sampleData = new List<AuditSelectionIrpDtlsVO>();
            try
            {
                adapter = _daoImpl.CreateIDbDataAdapter();
                type = UtilSettings.AuditSelection_Mileage.Equals("Y") ? "mlgTemp.mlgSum" : "unit";
                int paramCount = 1;

                // Same query choice as the random method, except that IFTA and COMBINED use the
                // Nth IFTA query.
                if (StringUtil.equals(application, "IRP"))
                {
                        sqlQuery = SQL_SMALL_MEDIUM_LARGE_ACCOUNT_STA_IRP;
                    paramCount++;
                    if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()))
                    {
                        sqlQuery = string.Format(sqlQuery, "AND FL.CNTY = @CNTY", type);
                        paramCount++;
                    }
                    else
                        sqlQuery = String.Format(sqlQuery, " ", type);
                }
                else if (StringUtil.equals(application, "IFTA"))
                {
                        sqlQuery = SQL_SMALL_MEDIUM_LARGE_ACCOUNT_NTH_IFTA;
                }
                else if (StringUtil.equals(application, "COMBINED"))
                {
                        sqlQuery = SQL_SMALL_MEDIUM_LARGE_ACCOUNT_NTH_IFTA;
                }

                myConnection = _daoImpl.getDatabaseConnection();
                myCommand = _daoImpl.CreateIDbCommand(myConnection, sqlQuery);
                IDbDataParameter[] myDataParameter;
                myDataParameter = _daoImpl.CreateIDbDataParameter(myCommand, paramCount);
                int count = 0;
                if (StringUtil.equals(application, "IRP"))
                {
                    _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_EXP_CCYY_FROM", fromYear );
                    _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_EXP_CCYY_TO", toYear);

                    if (!StringUtil.equalsIgnoreCase("ALL", mcsAuditSamplingDto.getCntyCd()))
                       _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "CNTY", mcsAuditSamplingDto.getCnty());
                }
                else
                {
                        // IFTA and COMBINED bind only the year before toYear, under
                        // FL_EXP_CCYY_TO, the name the Nth IFTA query expects.
                        _daoImpl.PopulateIDbDataParameter(myDataParameter[count++], "FL_EXP_CCYY_TO", (toYear - 1));
                }
                _daoImpl.AddRange(myCommand, myDataParameter);
                adapter.SelectCommand = myCommand;
                adapter.Fill(ds);

                // Bands are cut from the full row count before any picking, so the Nth walk runs
                // across the large, medium and small groups in turn.
                int size = ds.Tables[0].Rows.Count;
                allSegment = setSizeOfAccount(ds, mcsAuditSamplingDto, size);

                // Choose every Nth record
                int nnum = 0;
                // nnum counts records since the last pick and starts at 0, so the first record is
                // always taken. With nthNo 2, position 0 is taken and nnum becomes 1. Positions 1
                // and 2 are skipped while nnum becomes 2 and then 3. Position 3 is taken and nnum
                // resets to 1. Positions 6, 9 and so on follow, so every third record is kept.
                foreach (AuditSelectionIrpDtlsVO dataRow in allSegment)

                {
                    // A pick happens at the start, or once nthNo records have been skipped since
                    // the previous pick; with nthNo 0 every record is taken.
                    if (nnum == 0 || nnum > nthNo)
                    {
                        sampleData.Add(dataRow);
                     
                        // After the first pick nnum is 0 rather than nthNo plus one, so it steps
                        // to 1; later picks reset it to 1 directly.
                        if (nnum == (nthNo + 1))
                        {
                            nnum = 1; 
                        }
                        else
                        {
                            nnum++;
                        }

                    }
                    else

                    {
                        nnum++;
                       
                    }

                }


            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForNthRecord()-Data[" + SerializationUtil.GiveStringOfParas(myMap) + "]:" + ex.Message);
                throw new Exception("Exception in AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForNthRecord():" + ex.Message, ex);
            }
            finally
            {
                if (myCommand != null)
                    myCommand.Dispose();

                if (myConnection != null)
                    myConnection.Close();
            }
            logger.debug("exiting AuditSchedulingProcessDaoSql.getSmallMediumLargeAccountForNthRecord");
            return sampleData;
        }

        /// <summary>
        /// Ranks the query rows by mileage or by vehicle units, depending on the
        /// AuditSelection_Mileage setting. It assigns the top quarter to L, the tail counted from
        /// the 15 percent cut-off to S and the rest to M, and returns them grouped L, M, S. It also
        /// writes the first and last medium values into mcsAuditSamplingDto as high and low
        /// thresholds, so the object passed in is modified.
        /// </summary>
        private List<AuditSelectionIrpDtlsVO> setSizeOfAccount(DataSet ds, McsAuditSamplingDto mcsAuditSamplingDto, int size)
        {
            // With size 10, large covers ranks 1 and 2 and small starts at rank 9 (10 minus 1), so
            // ranks 3 to 8 are medium. With size 3, no rank is large.
            int largeAccountSize = (size) * 25 / 100;
            int smallAccountSize = size - (size) * 15 / 100;

            int totalCnt = 0, largeCnt = 0, mediumCnt = 0, smallCnt = 0;
            List<AuditSelectionIrpDtlsVO> combineSizeAccountList = new List<AuditSelectionIrpDtlsVO>();
            List<AuditSelectionIrpDtlsVO> mediumAccountList = new List<AuditSelectionIrpDtlsVO>();
            List<AuditSelectionIrpDtlsVO> largeAccountList = new List<AuditSelectionIrpDtlsVO>();
            List<AuditSelectionIrpDtlsVO> smallAccountList = new List<AuditSelectionIrpDtlsVO>();
            // Sort key: MLGSUM when the setting is Y, otherwise unit. Both columns are read from
            // every row below, whichever is the key.
            string type = UtilSettings.AuditSelection_Mileage.Equals("Y") ? "MLGSUM" : "unit";
            // The LINQ descending sort is stable, so ties keep the order in which the database
            // returned them.
            List<DataRow> accountList = (from DataRow a in ds.Tables[0].Rows orderby a[type] descending select a).ToList();
            foreach (DataRow dataRow in accountList)
            {
                AuditSelectionIrpDtlsVO auditSelectionIrpDtlsVO = new AuditSelectionIrpDtlsVO();

                // Columns are read by name, so the query used must return ACCOUNT_NBR, FL_NBR,
                // unit, FL_EXP_CCYY, FL_EXP_MM and MLGSUM.
                auditSelectionIrpDtlsVO.AccountNbr = Convert.ToInt32(dataRow["ACCOUNT_NBR"].ToString());
                auditSelectionIrpDtlsVO.FlNbr = (Int16)Convert.ToInt32(dataRow["FL_NBR"]);
                auditSelectionIrpDtlsVO.TotalUnit = (Int16)Convert.ToInt32(dataRow["unit"]);
                auditSelectionIrpDtlsVO.FlExpCcyy = Convert.ToInt16(dataRow["FL_EXP_CCYY"]);
                auditSelectionIrpDtlsVO.FltExpMonth = Convert.ToInt16(dataRow["FL_EXP_MM"]);

                totalCnt++;
                // Mileage is read as a 64-bit value; the threshold assignment below narrows it to
                // int.
                long mlgData = Convert.ToInt64(dataRow["MLGSUM"]);
                auditSelectionIrpDtlsVO.setMlgSum(Convert.ToInt64(dataRow["MLGSUM"]));
                // The large test comes first, so the small test only applies to ranks past the
                // large cut-off.
                if (totalCnt <= largeAccountSize)
                {
                    largeCnt++;
                    auditSelectionIrpDtlsVO.SizeF = "L";
                    largeAccountList.Add(auditSelectionIrpDtlsVO);
                }
                else if (totalCnt >= smallAccountSize)
                {
                    smallCnt++;
                    auditSelectionIrpDtlsVO.SizeF = "S";
                    smallAccountList.Add(auditSelectionIrpDtlsVO);
                }
                else
                {
                    // The first medium row carries the band's highest value, so it becomes the
                    // high threshold. The low threshold is overwritten on every medium row and
                    // ends at the band's lowest value. With no medium rows, neither threshold
                    // changes.
                    if (mediumCnt == 0)
                        mcsAuditSamplingDto.setHighThres(UtilSettings.AuditSelection_Mileage.Equals("Y") ? (int)mlgData : auditSelectionIrpDtlsVO.TotalUnit);
                    mediumCnt++;
                    auditSelectionIrpDtlsVO.SizeF = "M";
                    mcsAuditSamplingDto.setLowThres(UtilSettings.AuditSelection_Mileage.Equals("Y") ? (int)mlgData : auditSelectionIrpDtlsVO.TotalUnit);
                    mediumAccountList.Add(auditSelectionIrpDtlsVO);
                }

            }
            // Each list keeps the descending order, and the bands already follow rank, so the
            // combined list is in overall rank order.
            combineSizeAccountList.AddRange(largeAccountList);
            combineSizeAccountList.AddRange(mediumAccountList);
            combineSizeAccountList.AddRange(smallAccountList);
            return combineSizeAccountList;
        }


        }
}
