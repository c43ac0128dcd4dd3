/*
 * Runs report, quarterly payment and inquiry queries for the supplement data-access class through
 * the shared _daoImpl helper and logger. Most methods start from a SQL text constant and append an
 * AND filter whenever an argument differs from its "no filter" value, which is an empty or blank
 * string, -1, or a cart id of zero or less. Each method then sizes a parameter array to the number
 * of placeholders, populates it in order and binds it to the command. Results come back either as
 * a DataSet filled by a data adapter or as DTOs read row by row from a data reader. Failures are
 * logged as fatal and rethrown wrapped, and a finally block closes the connection and disposes the
 * command.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Constants = Utility.Standard.Util.Constants;
using StringUtil = Utility.Standard.Util.StringUtil;
using Utility.Standard.Dto.Enterprise;

namespace IRPDataLayer.Standard.Dao {
    public partial class SupplementDaoSql : BasicDao, SupplementDao {

        #region SUPPLEMENT 

        /// <summary>
        /// To fetch the Supplement count with Supplement Not Paid For a particular month/ year
        /// </summary>

        public DataSet getSupplementNotPaidReport(short Year, short Month, string FlType) {
            // Returns the dataset for one expiry year and month, optionally narrowed to one fleet
            // type; an empty FlType leaves the fleet-type condition out.
            logger.debug("Entering VehicleSupplementDaoSql.getSupplementNotPaidReport()");

            IDbConnection conn = null;
            IDbCommand statement = null;
            IDbDataAdapter ida = null;
            DataSet ds = new DataSet();
            // inputData is used only to print the arguments into the fatal log message when the
            // query fails.
            Dictionary<string, object> inputData = new Dictionary<string, object>();
            inputData.Add("FL_EXP_CCYY", Year);
            inputData.Add("FL_EXP_MM", Month);
            inputData.Add("FlType", FlType);
            string myQueryString = SQL_FETCH_SUPPLEMENT_NOT_PAID_REPORT;
            // sqlMaxCounter is the size of the parameter array: two for year and month, plus one
            // when the fleet-type filter is added. sqlCounter walks the array as each slot is
            // populated.
            int sqlMaxCounter = 2;
            int sqlCounter = 0;
            try {
                ida = _daoImpl.CreateIDbDataAdapter();

                // The filter is appended to the end of the constant query, so that query must be
                // able to take one more AND condition; ORDER BY is appended afterwards because it
                // has to follow every condition.
                if (FlType != "") {
                    myQueryString = myQueryString + " AND F.CMV_FL_TYPE= @CMV_FL_TYPE ";
                    sqlMaxCounter++;
                }
                myQueryString = myQueryString + " ORDER BY  A.CAN  ASC ";
                conn = _daoImpl.getDatabaseConnection();
                statement = _daoImpl.CreateIDbCommand(conn, myQueryString);
                // A non-empty FlType gives three slots (year, month, fleet type), and an empty one
                // gives two.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(statement, sqlMaxCounter);

                _daoImpl.PopulateIDbDataParameter(parameters[sqlCounter++], "FL_EXP_CCYY", Year);
                _daoImpl.PopulateIDbDataParameter(parameters[sqlCounter++], "FL_EXP_MM", Month);

                // This is the same test that sized the array, so the third slot is filled exactly
                // when it exists. Changing one check without the other leaves an unfilled slot or
                // indexes past the end of the array.
                if (FlType != "") {
                    _daoImpl.PopulateIDbDataParameter(parameters[sqlCounter++], "CMV_FL_TYPE", FlType);

                }
                // Every slot of the array is bound, so the array length, not sqlCounter, decides
                // how many parameters the command receives.
                for (int i = 0; i < parameters.Length; i++) {
                    statement.Parameters.Add(parameters[i]);
                }

                ida.SelectCommand = statement;
                // Fill runs the SELECT and loads its result into ds; a query that matches nothing
                // yields a dataset with no rows.
                ida.Fill(ds);
            }
            catch (Exception e) {
                // Any failure, including one while connecting, is logged with the inputs and
                // rethrown as a plain Exception that keeps the original as its inner exception.
                logger.fatal("Exception in  VehicleSupplementDaoSql.getSupplementNotPaidReport() -Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inputData) + "] Exception @ " + e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.getSupplementNotPaidReport() @ " + e.Message, e);
            }
            finally {
                // Both objects are null-checked because an exception can occur before either one
                // is assigned.
                if (conn != null)
                    conn.Close();
                if (statement != null)
                    statement.Dispose();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.getSupplementNotPaidReport()");
            return ds;
        }

        /// <summary>
        /// To fetch the Supplement Not Completed Dataset for a particular month / year
        /// </summary>
        public DataSet getSupplementPaidNotCompletedReport(short Year, short Month, string FlType) {
            // Follows the same pattern as the not-paid report on a different base query: year and
            // month are always bound, the fleet-type filter is added only for a non-empty FlType,
            // and rows are ordered by A.CAN.
            logger.debug("Entering VehicleSupplementDaoSql.getSupplementPaidNotCompletedReport()");

            IDbConnection conn = null;
            IDbCommand statement = null;
            IDbDataAdapter ida = null;
            DataSet ds = new DataSet();
            Dictionary<string, object> inputData = new Dictionary<string, object>();
            inputData.Add("FL_EXP_CCYY", Year);
            inputData.Add("FL_EXP_MM", Month);
            inputData.Add("FlType", FlType);
            string myQueryString = SQL_FETCH_SUPPLEMENT_PAID_NOT_COMPLETED_REPORT;
            // Two parameters for year and month, or three when a fleet type is given; this count
            // must match the populate calls below.
            int sqlMaxCounter =2;
            int sqlCounter=0;
            try {
                ida = _daoImpl.CreateIDbDataAdapter();
                if (FlType != "") {
                    myQueryString = myQueryString + " AND F.CMV_FL_TYPE= @CMV_FL_TYPE ";
                    sqlMaxCounter++;
                }
                myQueryString = myQueryString + "  ORDER BY A.CAN ASC ";

                conn = _daoImpl.getDatabaseConnection();
                statement = _daoImpl.CreateIDbCommand(conn, myQueryString);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(statement, sqlMaxCounter);

                _daoImpl.PopulateIDbDataParameter(parameters[sqlCounter++], "FL_EXP_CCYY", Year);
                _daoImpl.PopulateIDbDataParameter(parameters[sqlCounter++], "FL_EXP_MM", Month);

                // This mirrors the check that appended the @CMV_FL_TYPE placeholder, so the
                // placeholder and its parameter appear together or not at all.
                if (FlType != "") {
                    _daoImpl.PopulateIDbDataParameter(parameters[sqlCounter++], "CMV_FL_TYPE", FlType);

                }

                for (int i = 0; i < parameters.Length; i++) {
                    statement.Parameters.Add(parameters[i]);
                }

                ida.SelectCommand = statement;
                ida.Fill(ds);
            }
            catch (Exception e) {

                logger.fatal("Exception in  VehicleSupplementDaoSql.getSupplementPaidNotCompletedReport() -Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inputData) + "] Exception @ " + e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.getSupplementPaidNotCompletedReport @ " + e.Message, e);
            }
            finally {
                if (conn != null)
                    conn.Close();
                if (statement != null)
                    statement.Dispose();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.getSupplementPaidNotCompletedReport()");
            return ds;
        }

        /// <summary>
        /// Get data for Supplement List for the given date range
        /// </summary>
        /// <param name="startDate">Start date</param>
        /// <param name="endDate">End date</param>
        /// <returns>List of {@link SupplementDto}</returns>
        public List<SupplementDto> getSupplementDtoforAuditSummaryReport(DateTime startDate, DateTime endDate)
        {
        	// Reads the supplements for the invoice-date range bounded by startDate and endDate
        	// into SupplementDto objects; an empty result returns an empty list rather than null.
        	logger.debug("Entering SupplementDaoSql().getSupplementDtoforAuditSummaryReport()");

        	List<SupplementDto> supplementDtos = new List<SupplementDto>();
        	IDbConnection conn = null;
        	IDbCommand statement = null;
        	IDataReader rs = null;
            try
            {
            	conn = _daoImpl.getDatabaseConnection();
            	statement = _daoImpl.CreateIDbCommand(conn, SQL_GET_SUPPDTO_BTW_INVOICEDT);
            	
            	// Exactly two parameters, the start and end bounds; this query has no optional
            	// filter.
            	IDbDataParameter[] dbParameters = _daoImpl.CreateIDbDataParameter(statement, 2);
            	
            	_daoImpl.PopulateIDbDataParameter(dbParameters[0], "INVOICE_DT_ST", startDate);
            	_daoImpl.PopulateIDbDataParameter(dbParameters[1], "INVOICE_DT_END", endDate);
            	
            	// AddRange binds the whole array in one call, in place of the explicit loop used
            	// by the report methods above.
            	_daoImpl.AddRange(statement, dbParameters);
            	
            	rs = statement.ExecuteReader();
                // rsToDto maps the current reader row to one DTO, so the base query's columns must
                // include the ones it reads.
                while (rs.Read())
                {
                    supplementDtos.Add(rsToDto(rs));
                }                           
            }
            catch (Exception ex)
            {
            	logger.fatal("Exception in SupplementDaoSql().getSupplementDtoforAuditSummaryReport():" + ex);
                throw new System.Exception("Exception in SupplementDaoSql().getSupplementDtoforAuditSummaryReport():" + ex.Message, ex);
            }
            finally
            {
            	// The command, reader and connection are released whether or not the read
            	// succeeded; each is null-checked because a failure may come before it is created.
            	if (statement != null)
            		statement.Dispose();
            		
            	if (rs != null)
            		rs.Close();
            		
            	if (conn != null)
            		conn.Close();            		            	
            }

            logger.debug("Exiting SupplementDaoSql().getSupplementDtoforAuditSummaryReport()");
            return supplementDtos;
        }
        public DataSet getDataForQuarterlyPayment(int account_nbr, short fleet_no,
                        short fleet_exp_ccyy, short supNo)
        {
        	// Fills a dataset for one fleet, given by account, fleet number and expiry year, and
        	// narrows it to one supplement number unless supNo is -1.
        	logger.debug("Entering SupplementDao.getDataForQuarterlyPayment()");
        	DataSet ds = new DataSet();
            IDbConnection conn = null;
            IDbCommand statement = null;
            IDbDataAdapter ida = null;
            Dictionary<string, object> inputData = new Dictionary<string, object>();
            inputData.Add("accountNo", account_nbr);
            inputData.Add("fleetNo", fleet_no);
            inputData.Add("fleetExpYyCc", fleet_exp_ccyy);
            inputData.Add("fleetExpMm", supNo);
            string myQueryString = QUARTERLY_PAYMENT_SQL;
            try
            {
                // Three fixed parameters plus a fourth when supNo is not -1. For supNo 2 the query
                // gains " AND S.SUP_NBR = @SUP_IN " and the array has four slots; for -1 it keeps
                // three.
                int sqlMaxCounter = 3;

                if (supNo != -1) {
                    sqlMaxCounter++;
                    myQueryString += " AND S.SUP_NBR = @SUP_IN ";
                }
                ida = _daoImpl.CreateIDbDataAdapter();
                conn = _daoImpl.getDatabaseConnection();
                statement = _daoImpl.CreateIDbCommand(conn, myQueryString);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(statement, sqlMaxCounter);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", account_nbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleet_no);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleet_exp_ccyy);

                // Writes directly to index 3, which exists only when the same supNo test above
                // enlarged the array.
                if (supNo != -1) {
                    _daoImpl.PopulateIDbDataParameter(parameters[3], "SUP_IN", supNo);
                }
                _daoImpl.AddRange(statement, parameters);
                ida.SelectCommand = statement;
                // The adapter runs the assembled SELECT and loads its result into ds, which is
                // returned even when it has no rows.
                ida.Fill(ds);
            }
            catch (System.Exception e) {

            	logger.fatal("Exception occured in SupplementDaoSql.getDataForQuarterlyPayment()-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inputData) + "] " + e);
                throw new System.Exception("Exception @ SupplementDaoSql.getDataForQuarterlyPayment() @ " + e.Message, e);
            }
            finally {
                if (conn != null)
                    conn.Close();
                if (statement != null)
                    statement.Dispose();
            }
            logger.debug("Exiting SupplementDaoSql.getDataForQuarterlyPayment()");
            return ds;
        }
        public DataSet getDataForQuarterlyCancelPayment(int account_nbr, short fleet_no,
                short fleet_exp_ccyy, short fleet_exp_mm, short supNo, string planNo)
        {
        	// Works like the quarterly payment query but has up to three optional filters: plan
        	// number when not blank, expiry month when not -1, and supplement number when not -1.
        	logger.debug("Entering SupplementDao.getDataForQuarterlyCancelPayment()");
        	DataSet ds = new DataSet();
            IDbConnection conn = null;
            IDbCommand statement = null;
            IDbDataAdapter ida = null;
            Dictionary<string, object> inputData = new Dictionary<string, object>();
            inputData.Add("accountNo", account_nbr);
            inputData.Add("fleetNo", fleet_no);
            inputData.Add("fleetExpYyCc", fleet_exp_ccyy);
            inputData.Add("fleetExpMm", fleet_exp_mm);
            inputData.Add("supNo", supNo);
            inputData.Add("planNo", planNo);
            string myQueryString = QUARTERLY_CANCEL_PAYMENT_SQL;
            try
            {
                // Each optional filter adds one slot. With a plan, a month and a supplement number
                // all given the array has 3 + 3 = 6 slots; with none of them it has 3.
                int sqlMaxCounter = 3;
                if (StringUtil.isNotBlank(planNo)) {
                    sqlMaxCounter++;
                    myQueryString += " AND P.PLAN_NBR = @PLAN_IN ";
                }
                if (fleet_exp_mm != -1) {
                    sqlMaxCounter++;
                    myQueryString += " AND S.FL_EXP_MM = @FL_EXP_MM_IN ";
                }
                if (supNo != -1) {
                    sqlMaxCounter++;
                    myQueryString += " AND S.SUP_NBR = @SUP_IN ";
                }
                ida = _daoImpl.CreateIDbDataAdapter();
                conn = _daoImpl.getDatabaseConnection();
                statement = _daoImpl.CreateIDbCommand(conn, myQueryString);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(statement, sqlMaxCounter);
                // sqlCount fills the slots in sequence, so where an optional parameter lands
                // depends on which earlier ones are present. For month -1, supNo 5 and a blank
                // plan, SUP_IN goes to slot 3 and the array has four slots.
                int sqlCount = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[sqlCount++], "ACCOUNT_NBR_IN", account_nbr);
                _daoImpl.PopulateIDbDataParameter(parameters[sqlCount++], "FL_NBR_IN", fleet_no);
                _daoImpl.PopulateIDbDataParameter(parameters[sqlCount++], "FL_EXP_CCYY_IN", fleet_exp_ccyy);
                if (fleet_exp_mm != -1) {
                    _daoImpl.PopulateIDbDataParameter(parameters[sqlCount++], "FL_EXP_MM_IN", fleet_exp_mm);
                }

                if (supNo != -1) {
                    _daoImpl.PopulateIDbDataParameter(parameters[sqlCount++], "SUP_IN", supNo);
                }
                // The same isNotBlank check as above decides the plan parameter; any non-blank
                // value must take both branches or the parameter array would have an unfilled
                // slot.
                if (StringUtil.isNotBlank(planNo)) {
                    _daoImpl.PopulateIDbDataParameter(parameters[sqlCount++], "PLAN_IN", planNo);
                }
                _daoImpl.AddRange(statement, parameters);
                ida.SelectCommand = statement;
                ida.Fill(ds);
            }
            catch (System.Exception e) {

            	logger.fatal("Exception occured in SupplementDaoSql.getDataForQuarterlyCancelPayment()-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inputData) + "] " + e);
                throw new System.Exception("Exception @ SupplementDaoSql.getDataForQuarterlyCancelPayment() @ " + e.Message, e);
            }
            finally {
                if (conn != null)
                    conn.Close();
                if (statement != null)
                    statement.Dispose();
            }
            logger.debug("Exiting SupplementDaoSql.getDataForQuarterlyCancelPayment()");
            return ds;
        }

        public DataSet getDataForQuarterSuppInq(int account_nbr, short fleet_no,
                            short fleet_exp_ccyy, short supNo, string planNo)
        {
        	// Runs a supplement inquiry for one fleet, with an optional supplement-number filter
        	// that is skipped at -1 and an optional plan-number filter that is skipped when planNo
        	// is empty after trimming.
        	logger.debug("Entering SupplementDao.getDataForQuarterSuppInq()");
        	DataSet ds = new DataSet();
            IDbConnection conn = null;
            IDbCommand statement = null;
            IDbDataAdapter ida = null;
            Dictionary<string, object> inputData = new Dictionary<string, object>();
            inputData.Add("accountNo", account_nbr);
            inputData.Add("fleetNo", fleet_no);
            inputData.Add("fleetExpYyCc", fleet_exp_ccyy);
            inputData.Add("fleetExpMm", supNo);
            inputData.Add("planNo", planNo);
            string myQueryString = QUARTERLY_SUPP_INQUIRY_SQL;
            try
            {
                int sqlMaxCounter = 3;
                // planNo is trimmed before the test, so a value made only of spaces counts as
                // empty and adds no filter. planNo must not be null because Trim is called on it;
                // the resulting exception is logged and rethrown like any other failure.
                if (!string.Empty.Equals(planNo.Trim())) {
                    sqlMaxCounter++;
                    myQueryString += " AND P.PLAN_NBR = @PLAN_IN ";
                }
                if (supNo != -1) {
                    sqlMaxCounter++;
                    myQueryString += " AND S.SUP_NBR = @SUP_IN ";
                }
                ida = _daoImpl.CreateIDbDataAdapter();
                conn = _daoImpl.getDatabaseConnection();
                statement = _daoImpl.CreateIDbCommand(conn, myQueryString);
                // Three to five slots: account, fleet and year are always present, followed by
                // supplement number and plan number when their filters were appended.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(statement, sqlMaxCounter);
                int sqlCount = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[sqlCount++], "ACCOUNT_NBR_IN", account_nbr);
                _daoImpl.PopulateIDbDataParameter(parameters[sqlCount++], "FL_NBR_IN", fleet_no);
                _daoImpl.PopulateIDbDataParameter(parameters[sqlCount++], "FL_EXP_CCYY_IN", fleet_exp_ccyy);

                if (supNo != -1) {
                    _daoImpl.PopulateIDbDataParameter(parameters[sqlCount++], "SUP_IN", supNo);
                }
                // The untrimmed planNo is bound, so any leading or trailing spaces reach the query
                // as given.
                if (!string.Empty.Equals(planNo.Trim())) {
                    _daoImpl.PopulateIDbDataParameter(parameters[sqlCount++], "PLAN_IN", planNo);
                }
                _daoImpl.AddRange(statement, parameters);
                ida.SelectCommand = statement;
                ida.Fill(ds);
            }
            catch (System.Exception e) {

            	logger.fatal("Exception occured in SupplementDaoSql.getDataForQuarterSuppInq()-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inputData) + "] " + e);
                throw new System.Exception("Exception @ SupplementDaoSql.getDataForQuarterSuppInq() @ " + e.Message, e);
            }
            finally {
                if (conn != null)
                    conn.Close();
                if (statement != null)
                    statement.Dispose();
            }
            logger.debug("Exiting SupplementDaoSql.getDataForQuarterSuppInq()");
            return ds;
        }

        /// <summary>
        /// To get SupplementDto through Payment year
        /// </summary>
        /// <param name="paymentYr">
        ///            -Year in which supplement is paid
        /// </param>
        /// <returns> SupplementDto based on input
        /// </returns>
        public List<SupplementDto> getSupplementDtoAccordingtoPaymentYr(short paymentYr)
        {
        	// Reads every supplement returned for the given payment year into a list of
        	// SupplementDto through rsToDto; no rows gives an empty list.
        	logger.debug("Entering SupplementDao.getSupplementDtoAccordingtoPaymentYr()");
        	DataSet ds = new DataSet();
            IDbConnection conn = null;
            IDbCommand statement = null;
        	IDataReader rs = null;
        	List<SupplementDto> suppDto = new List<SupplementDto>();
            Dictionary<string, object> inputData = new Dictionary<string, object>();
            inputData.Add("PAYMENT_DT", paymentYr);
            string myQueryString = GET_SUPP_ACCRD_PAYMENT_YR;
            try
            {

                conn = _daoImpl.getDatabaseConnection();
                statement = _daoImpl.CreateIDbCommand(conn, myQueryString);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(statement, 1);
                int sqlCount = 0;
                // The year is bound under the name PAYMENT_DT, which is also the key used in the
                // logged input.
                _daoImpl.PopulateIDbDataParameter(parameters[sqlCount++], "PAYMENT_DT", paymentYr);
                _daoImpl.AddRange(statement, parameters);
                rs = statement.ExecuteReader();
                while (rs.Read()){
                    suppDto.Add(rsToDto(rs));
                }                
            }
            catch (System.Exception e) {

            	logger.fatal("Exception occured in SupplementDaoSql.getSupplementDtoAccordingtoPaymentYr()-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inputData) + "] " + e);
                throw new System.Exception("Exception @ SupplementDaoSql.getSupplementDtoAccordingtoPaymentYr() @ " + e.Message, e);
            }
            finally {
                // Closes the connection, disposes the command and then closes the reader, each
                // only if it was created.
                if (conn != null)
                    conn.Close();
                if (statement != null)
                    statement.Dispose();
                if (rs != null)
                	rs.Close();
            }
            logger.debug("Exiting SupplementDaoSql.getSupplementDtoAccordingtoPaymentYr()");
            
            return suppDto;
        }
        /// <summary>
        /// To get data for the county appraiser report
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="cmvFleetType"></param>

        public DataSet getDataforCountyAppraiserReport(DateTime fromDate, DateTime toDate, string cmvFleetType)
        {
            // Fills a dataset for the county appraiser report between fromDate and toDate, using
            // one of two base queries chosen by fleet type.
            logger.debug("Entering SupplementDao.getDataforCountyAppraiserReport()");
            DataSet ds = new DataSet();
            IDbConnection conn = null;
            IDbCommand statement = null;
            IDbDataAdapter ida = null;
            string sql = string.Empty;

            Dictionary<string, object> inputData = new Dictionary<string, object>();
            inputData.Add("FROMDATE", fromDate);
            inputData.Add("TODATE", toDate);			
            // The comparison ignores case. A value equal to the RESTRICTED constant selects the
            // intrastate query, and any other value selects the IRP query.
            if(StringUtil.equalsIgnoreCase(cmvFleetType, Constants.CMV_FLEET_TYPES.RESTRICTED))
			{
				sql = GET_DATA_FOR_COUNTY_APPRAISER_FOR_INTRASTAE;
			}
			else
			{
				sql = GET_DATA_FOR_COUNTY_APPRAISER_FOR_IRP;
            }


            try
            {
                int sqlMaxCounter = 2;

                ida = _daoImpl.CreateIDbDataAdapter();
                conn = _daoImpl.getDatabaseConnection();
                statement = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(statement, sqlMaxCounter);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "FROMDATE", fromDate);
                // The upper bound sent is toDate plus one day, so a toDate at midnight reaches the
                // query as the following midnight, a full day past the requested end date.
                _daoImpl.PopulateIDbDataParameter(parameters[1], "TODATE", toDate.AddDays(1));
                _daoImpl.AddRange(statement, parameters);

                ida.SelectCommand = statement;
                ida.Fill(ds);
            }
            catch (Exception e)
            {

            	logger.fatal("Exception occured in SupplementDaoSql.getDataforCountyAppraiserReport()-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inputData) + "] " + e);
                throw new System.Exception("Exception @ SupplementDaoSql.getDataforCountyAppraiserReport() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (statement != null)
                    statement.Dispose();
            }
            logger.debug("Exiting SupplementDaoSql.getDataforCountyAppraiserReport()");
            return ds;
        }
        public int getmaxSuppNbrForNewSupplement(int accno, short flNbr, Int16 flCcyy)
        {
        	logger.debug("Entering SupplementDaoSql.getmaxSuppNbrForNewSupplement()");       	
        	// supNbr stays 0 when the query returns no row or when its first column holds a
        	// database null.
        	int supNbr = 0;

            IDbConnection conn = null;
            IDbCommand statement = null;
            IDataReader rs = null;
            

            string myQueryString = SQL_GET_MAX_SUPP_NBR__FOR_NEW_SUP;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                statement = _daoImpl.CreateIDbCommand(conn, myQueryString);
                int sqlCount = 0;

                // Three parameters, all required: account, fleet number and fleet expiry year.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(statement, 3);
                _daoImpl.PopulateIDbDataParameter(parameters[sqlCount++], "ACCOUNT_NBR_IN", accno);
                _daoImpl.PopulateIDbDataParameter(parameters[sqlCount++], "FL_NBR_IN", flNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[sqlCount++], "FL_EXP_CCYY_IN", flCcyy);
              
                _daoImpl.AddRange(statement, parameters);


                rs = statement.ExecuteReader();


                // Only the first row is read. Its first column is converted to a 16-bit value, so
                // a result of 7 returns 7, while a value outside the short range throws
                // OverflowException, which the catch logs and rethrows.
                if (rs.Read())
                {
                    supNbr = Convert.ToInt16(rs[0] != DBNull.Value ? Convert.ToInt16(rs[0]) : 0);
                }

            }
            catch (Exception e)
            {

            	// The log record for this method carries only the exception and not the inputs.
            	logger.fatal("Exception occured in SupplementDaoSql.getmaxSuppNbrForNewSupplement()-Data[" + e);
                throw new System.Exception("Exception @ SupplementDaoSql.getmaxSuppNbrForNewSupplement() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (statement != null)
                    statement.Dispose();
                if (conn != null)
                {
                    // The connection is closed only when its state is Open.
                    if (conn.State == ConnectionState.Open)
                        conn.Close();
                }
                // The exit message is written inside the finally block, so it is logged even when
                // the method leaves through an exception.
                logger.debug("Exiting SupplementDaoSql.getmaxSuppNbrForNewSupplement()");
            }

            return supNbr;
        }
        public MvFinPayDto GetUseridOfficeId(int invoiceNbr)
        {
            // Looks up the user and office ids recorded for one invoice number; returns null when
            // no row matches.
            logger.debug("Entering SupplementDaoSql.GetUseridOfficeId()");
            IDbConnection conn = null;
            IDbCommand statement = null;
            IDataReader rs = null;
            MvFinPayDto mvFinPayDto = null;
            try
            {
                string myQueryString = SQL_GET_SUPP_FOR_Supp_Inq;
                conn = _daoImpl.getDatabaseConnection();
                statement = _daoImpl.CreateIDbCommand(conn, myQueryString);
                IDbDataParameter[] dbParameters = _daoImpl.CreateIDbDataParameter(statement, 1);
                int sqlCount = 0;
                _daoImpl.PopulateIDbDataParameter(dbParameters[sqlCount++], "INV_ID", invoiceNbr);
                _daoImpl.AddRange(statement, dbParameters);
                rs = statement.ExecuteReader();

                // Each row replaces mvFinPayDto, so when several rows match, the values from the
                // last row are returned.
                while (rs.Read())
                {
                    mvFinPayDto = new MvFinPayDto();
                    // USERID maps to LastUpdUserid, OFFICE_IDL to OfficeId and CREATE_USERID to
                    // CreateUserid; _daoImpl.getStringValue decides how database nulls are
                    // converted.
                    mvFinPayDto.LastUpdUserid = _daoImpl.getStringValue(rs, "USERID");
                    mvFinPayDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_IDL");
                    mvFinPayDto.CreateUserid = _daoImpl.getStringValue(rs, "CREATE_USERID");
                }
            }
            catch (Exception e)
            {

            	logger.fatal("Exception occured in SupplementDaoSql.GetUseridOfficeId()-Data[" + e);
                throw new System.Exception("Exception @ SupplementDaoSql.GetUseridOfficeId() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (statement != null)
                    statement.Dispose();
            }
            logger.debug("exiting SupplementDaoSql.GetUseridOfficeId()");
            return mvFinPayDto;
        }


        public List<LedgerSummaryDtoVO> getAllsupplementforTransactionInquiry(int cartId)
        {
            // Lists ledger summary rows for the transaction inquiry, limited to one cash drawer id
            // when cartId is positive and unfiltered otherwise.
            logger.debug("Entering SupplementDaoSql.getAllsupplementforTransactionInquiry()");
            IDbConnection conn = null;
            IDbCommand statement = null;
            IDataReader rs = null;
            LedgerSummaryDtoVO ledgerSummaryDto = null;
            List<LedgerSummaryDtoVO> ledgerSummary = new List<LedgerSummaryDtoVO>();
            Dictionary<string, object> inputData = new Dictionary<string, object>();
            inputData.Add("CASH_DR_ID", cartId);
            try {
                int sqlCounter = 0;
                string sql = "";
                // A cartId of zero or less adds no condition, so the base query's full result is
                // returned.
                if (cartId > 0) {
                    sql = sql + " AND F.CASH_DR_ID = @CASH_DR_ID";
                    sqlCounter++;
                }
                // The base constant is followed by the filter text, which is an empty string when
                // no cash drawer filter applies.
                string myQueryString = SQL_GET_SUPP_FOR_TRANSACTION_INQUIRY + sql;

                conn = _daoImpl.getDatabaseConnection();
                statement = _daoImpl.CreateIDbCommand(conn, myQueryString);
                // The post-increment passes the count before it is raised, so the array has one
                // slot when cartId is positive and none otherwise, matching the single optional
                // populate call.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(statement, sqlCounter++);
                int sqlCount = 0;
                if (cartId > 0) {
                    _daoImpl.PopulateIDbDataParameter(parameters[sqlCount++], "CASH_DR_ID", cartId);
                }
                _daoImpl.AddRange(statement, parameters);
                rs = statement.ExecuteReader();
                while (rs.Read()){
                    // A new DTO is built for each row, with INV_ID and FIN_TRANS read as integers
                    // and OFFICE_IDL and USERID read as strings.
                    ledgerSummaryDto = new LedgerSummaryDtoVO();
                    ledgerSummaryDto.InvoiceNbr = _daoImpl.getIntValue(rs, "INV_ID");
                    ledgerSummaryDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_IDL");
                    ledgerSummaryDto.LastUpdUserid = _daoImpl.getStringValue(rs, "USERID");
                    ledgerSummaryDto.FinTrans = _daoImpl.getIntValue(rs, "FIN_TRANS");
                    ledgerSummary.Add(ledgerSummaryDto);
                }
                
            }
            catch (DbException e) {

            	// Database errors and all other exceptions are logged the same way and rethrown as
            	// DaoException, so callers see one exception type from this method.
            	logger.fatal("Exception occured in SupplementDaoSql.getAllsupplementforTransactionInquiry()-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inputData) + "] " + e);
                throw new DaoException("Exception @ SupplementDaoSql.getAllsupplementforTransactionInquiry() @ " + e.Message, e);
            }
            catch (System.Exception e) {

            	logger.fatal("Exception occured in SupplementDaoSql.getAllsupplementforTransactionInquiry()-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inputData) + "] " + e);
                throw new DaoException("Exception @ SupplementDaoSql.getAllsupplementforTransactionInquiry() @ " + e.Message, e);
            }
            finally {
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (statement != null)
                    statement.Dispose();
            }
            logger.debug("exiting SupplementDaoSql.getAllsupplementforTransactionInquiry()");
            return ledgerSummary;
        }
        #endregion
    }
}
