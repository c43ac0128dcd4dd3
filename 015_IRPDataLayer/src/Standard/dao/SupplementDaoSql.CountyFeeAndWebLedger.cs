/*
 * Reads supplement records from the database for county fee distribution, full-pay runs, web
 * ledger summaries and supplement counts, and inserts suspension letter rows. Every method follows
 * the same cycle: get a connection from _daoImpl, build a command from a SQL constant plus
 * optional clauses, fill a parameter array of a set size, run it, then release the command, reader
 * and connection in finally. Row mapping is shared through rsToDto for full supplement records,
 * while the ledger and count queries map their own columns. Any failure is logged as fatal and
 * rethrown as a new Exception that keeps the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPDataLayer.Standard.Dao{
    public partial class SupplementDaoSql : BasicDao, SupplementDao{
        
        /// <summary>
        /// Returns supplements for county fee distribution with a payment date within the given
        /// range. The batch code can add one extra filter to the base query. Rows are turned into
        /// SupplementDto objects by rsToDto, in reader order. An empty result gives an empty list,
        /// never null.
        /// </summary>
        public List<SupplementDto> getSupplementDtoForCountyFeeDist(DateTime startDate, DateTime endDate, string batchProcess){
            logger.debug("Entering SupplementDaoSql().getSupplementDtoForCountyFeeDist()");
            var supplementDtoList = new List<SupplementDto>();
            IDbConnection conn = null;
            IDbCommand dCmd = null;
            IDataReader rdr = null;
            try{
                string sql = string.Empty;
                sql = SQL_GET_SUPPDTO_FOR_COUNTY_FEE_DISTRIBUTION;
                // A null, blank or unknown batch code leaves the base query unchanged. Only "COD"
                // (after trimming) adds the CNTY_SMART_DT null filter, so that run sees only rows
                // where that column is null.
                if (batchProcess != null && batchProcess.Trim() != string.Empty)
                {
                    if (batchProcess.Trim() == "COD")
                    {
                        sql += " AND CNTY_SMART_DT is null";
                    }
                }

                conn = _daoImpl.getDatabaseConnection();
                dCmd = _daoImpl.CreateIDbCommand(conn, sql);
                // Exactly two slots are made, matching the two named values filled next. The array
                // size must equal the number of populated parameters.
                var parameters = _daoImpl.CreateIDbDataParameter(dCmd, 2);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "PAYMENT_DT_ST", startDate);
                // The end bound is passed as the day after endDate. For example, an endDate at
                // midnight of day D becomes midnight of D+1.
                _daoImpl.PopulateIDbDataParameter(parameters[1], "PAYMENT_DT_END", endDate.AddDays(1));
                _daoImpl.AddRange(dCmd, parameters);
                rdr = dCmd.ExecuteReader();
                while (rdr.Read()){
                    // rsToDto reads the current row only, so it must run inside the Read loop
                    // while the reader is positioned on a row.
                    supplementDtoList.Add(rsToDto(rdr));
                }
            }
            catch (Exception ex){
                logger.fatal("Exception in SupplementDaoSql().getSupplementDtoForCountyFeeDist():" + ex);
                throw new Exception("Exception in SupplementDaoSql().getSupplementDtoForCountyFeeDist():"+ex.Message, ex);
            }
            finally
            {
                dCmd?.Dispose();
                rdr?.Close();
                conn?.Close();
            }
            logger.debug("Exiting SupplementDaoSql().getSupplementDtoForCountyFeeDist()");
            return supplementDtoList;
        }

        /// <summary>
        /// Same shape as getSupplementDtoForCountyFeeDist but built on the full-pay query constant.
        /// It reacts to a different batch code and adds a different filter.
        /// </summary>
        public List<SupplementDto> getSupplementDtosFullPayBtweenPaymentDate(DateTime startDate, DateTime endDate, string batchProcess){
            logger.debug("Entering SupplementDaoSql().getSupplementDtosFullPayBtweenPaymentDate()");
            var supplementDtoList = new List<SupplementDto>();
            IDbConnection conn = null;
            IDbCommand dCmd = null;
            IDataReader rdr = null;
            try{
                string sql = SQL_GET_SUPPDTOS_FULLPAY_BTW_PAYMENTDATE;
                if (batchProcess != null && batchProcess.Trim() != string.Empty)
                {
                    // Only "CDB" adds filters: CNTY_SMART_DT must be null and the supplement type
                    // must not be 'DEV'. Note that "COD", which the county fee method checks, has
                    // no effect here.
                    if (batchProcess.Trim() == "CDB")
                    {
                        sql += @" AND CNTY_SMART_DT is null
                                  AND S.SUP_TYPE_IND NOT IN ('DEV')";
                    }
                }

                conn = _daoImpl.getDatabaseConnection();
                dCmd = _daoImpl.CreateIDbCommand(conn, sql);
                var parameters = _daoImpl.CreateIDbDataParameter(dCmd, 2);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "PAYMENT_DT_ST", startDate);
                // As in the county fee query, the end bound is moved one day past endDate.
                _daoImpl.PopulateIDbDataParameter(parameters[1], "PAYMENT_DT_END", endDate.AddDays(1));
                _daoImpl.AddRange(dCmd, parameters);
                rdr = dCmd.ExecuteReader();
                while (rdr.Read())
                {
                    supplementDtoList.Add(rsToDto(rdr));
                }
            }
            catch (Exception ex){
                logger.fatal("Exception in SupplementDaoSql().getSupplementDtosFullPayBtweenPaymentDate():" + ex);
                throw new Exception("Exception in SupplementDaoSql().getSupplementDtosFullPayBtweenPaymentDate():"+ex.Message, ex);
            }
            finally{
                if (dCmd != null) dCmd.Dispose();
                if (rdr != null) rdr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting SupplementDaoSql().getSupplementDtosFullPayBtweenPaymentDate()");
            return supplementDtoList;
        }

        /// <summary>
        /// Writes one suspension letter row from the DTO's fields and returns nothing. A failure is
        /// logged with a serialized dump of the DTO and rethrown.
        /// </summary>
        public void InsertIntoSuspensionLetter(SuspensionLetterDto suspensionLetterDto){
            logger.debug("Entering SuspensionLetterDaoSql.InsertIntoSuspensionLetter()");
            IDbConnection conn = null;
            IDbCommand dCmd = null;
            try{
                conn = _daoImpl.getDatabaseConnection();
                dCmd = _daoImpl.CreateIDbCommand(conn, INSERT_SUSP_LETTER);
                // Seventeen slots match the seventeen populate calls below. Adding or removing a
                // column means changing this count too, or an index will be left empty or run past
                // the end of the array.
                var parameters = _daoImpl.CreateIDbDataParameter(dCmd, 17);
                var i = 0;
                // The index i is post-incremented on each call. This call fills slot 0 and leaves
                // i at 1, and the last call fills slot 16.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", suspensionLetterDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", suspensionLetterDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", suspensionLetterDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", suspensionLetterDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "INVOICE_NBR", suspensionLetterDto.InvoiceNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", suspensionLetterDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", suspensionLetterDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LETTER_DT", suspensionLetterDto.LetterDt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LETTER_TYPE", suspensionLetterDto.LetterType);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LETTER_VARIABLE1", suspensionLetterDto.LetterVariable1);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LETTER_VARIABLE2", suspensionLetterDto.LetterVariable2);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LETTER_VARIABLE3", suspensionLetterDto.LetterVariable3);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LETTER_VARIABLE4", suspensionLetterDto.LetterVariable4);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", suspensionLetterDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", suspensionLetterDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TOTAL_AMT_DUE", suspensionLetterDto.TotalAmtDue);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", suspensionLetterDto.WorkStationId);
                _daoImpl.AddRange(dCmd, parameters);
                // This is a non-query execution, so no reader is created and only the command and
                // connection need releasing.
                dCmd.ExecuteNonQuery();
            }
            catch (Exception ex){
                // SerializationUtil.InvokeMethods renders the DTO into the log text, so the
                // failing row's values appear beside the error message.
                logger.fatal("Exception in  SuspensionLetterDaoSql.InsertIntoSuspensionLetter()-Data["+SerializationUtil.InvokeMethods((object)suspensionLetterDto)+"] Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ SuspensionLetterDaoSql.InsertIntoSuspensionLetter() @ " + ex.Message, ex);
            }
            finally{
                if (dCmd != null) dCmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting SuspensionLetterDaoSql.InsertIntoSuspensionLetter()");
        }

        /// <summary>
        /// Reports whether the account number has any unpaid supplement. It reads a single COUNT
        /// value from SQL_GET_UNPAID_SUP and compares it with zero.
        /// </summary>
        public bool isUnpaidSupexist(int can){
            logger.debug("Entering SupplementDaoSql().isUnpaidSupexist()");
            bool result = false;
            IDbConnection conn = null;
            IDbCommand dCmd = null;
            IDataReader rdr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                dCmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_UNPAID_SUP);
                var parameters = _daoImpl.CreateIDbDataParameter(dCmd, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", can);
                _daoImpl.AddRange(dCmd, parameters);
                rdr = dCmd.ExecuteReader();
                // If no row comes back, result stays false. A returned COUNT of 0 also gives
                // false, while 1 or more gives true.
                if (rdr.Read()){
                    result = _daoImpl.getIntValue(rdr, "COUNT") > 0;
                }
            }
            catch (Exception ex){
                logger.fatal("Exception in SupplementDaoSql().isUnpaidSupexist():" + ex);
                throw new Exception("Exception in SupplementDaoSql().isUnpaidSupexist():"+ex.Message, ex);
            }
            finally
            {
                dCmd?.Dispose();
                rdr?.Close();
                conn?.Close();
            }
            logger.debug("Exiting SupplementDaoSql().isUnpaidSupexist()");
            return result;
        }

        /// <summary>
        /// Builds the paid web ledger list. Each filter is used only when its argument is supplied:
        /// dates other than DateTime.MinValue, a non-blank office other than "O", and a non-empty
        /// user id. The matching clause is appended to SQL_GET_SUPP_FOR_WEB_LEDGER, and each
        /// returned row is mapped into a LedgerSummaryDtoVO.
        /// </summary>
        public List<LedgerSummaryDtoVO> getAllsuppForLedgerWebSummary(DateTime fromDate, DateTime toDate, string officeId, string userId, DateTime paymentDate, string webReportType) {
            logger.debug("Entering SupplementDaoSql.getAllsuppForLedgerWebSummary()");
            IDbConnection conn = null;
            IDbCommand dCmd = null;
            IDataReader rdr = null;
            LedgerSummaryDtoVO ledgerSummaryDtoVO = null;
            List<LedgerSummaryDtoVO> ledgerSummaryDtoVOList = new List<LedgerSummaryDtoVO>();
            // paramsDict is used only in the fatal log message. It always holds these four values,
            // whether or not each one became a filter.
            Dictionary<string, object> paramsDict = new Dictionary<string, object>();
            paramsDict.Add("FROM_DATE", fromDate);
            paramsDict.Add("TO_DATE", toDate);
            paramsDict.Add("OFFICE_ID", officeId);
            paramsDict.Add("PAYMENT_DATE", paymentDate);

            try {
                int parameterCount = 0;
                string sqlLastUpdStr = "";

                // DateTime.MinValue means "not supplied". Each filter that is added also bumps
                // parameterCount, so the array size below matches the clauses appended.
                if (!fromDate.Equals(DateTime.MinValue)) {
                    sqlLastUpdStr += " AND F.FIN_PAY_DT >= @FROM_DATE";
                    parameterCount++;
                }
                if (!toDate.Equals(DateTime.MinValue)) {
                    // This is a strict less-than against a bound that is later passed as toDate
                    // plus one day. A toDate at midnight of day D therefore keeps every FIN_PAY_DT
                    // on D.
                    sqlLastUpdStr += " AND F.FIN_PAY_DT < @TO_DATE";
                    parameterCount++;
                }
                if (!paymentDate.Equals(DateTime.MinValue)) {
                    // CONVERT style 101 renders both sides as mm/dd/yyyy text. As a result, only
                    // the calendar day is compared and the time of day is ignored.
                    sqlLastUpdStr += " AND CONVERT(varchar(10),F.FIN_PAY_DT,101) = CONVERT(VARCHAR(10), @FIN_PAY_DT, 101)";
                    parameterCount++;
                }
                // officeId must not be null, because it is trimmed before the check. A blank value
                // or "O" adds no office filter, so rows from all offices are kept.
                if (!officeId.Trim().Equals(string.Empty) && !officeId.Trim().Equals("O")) {
                    sqlLastUpdStr += " AND F.OFFICE_ID = @OFFICE_ID";
                    parameterCount++;
                }
                if (userId != null && !userId.Equals(string.Empty)) {
                    sqlLastUpdStr += " AND F.LAST_UPD_USERID = @LAST_UPD_USERID";
                    parameterCount++;
                }

                // The optional clauses are appended to the end of the base query text, so they
                // extend whatever condition the constant ends with.
                string sql = SQL_GET_SUPP_FOR_WEB_LEDGER + sqlLastUpdStr;
                if(webReportType == Constants.WebSummaryLedgerReportCodes.PAID_WEBSUMMARY){
                    // For the paid report type, the query text is used as a format string: "IN (
                    // 'P' )" fills placeholder {0} and "IN ('P', 'C', 'R')" fills {1}. Other
                    // report types send the text without formatting.
                    sql = string.Format(sql, "IN ( 'P' )" , "IN ('P', 'C', 'R')");
                }
                conn = _daoImpl.getDatabaseConnection();
                dCmd = _daoImpl.CreateIDbCommand(conn, sql);
                // The post-increment passes the current value. For example, with fromDate and
                // officeId supplied and everything else empty, parameterCount is 2 and a two-slot
                // array is created.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dCmd, parameterCount++);
                int parameterIterate = 0;
                // This second pass must repeat the same conditions, in the same order, as the
                // clause-building pass. If it does not, a slot is left unfilled or the index runs
                // past the array.
                if (!fromDate.Equals(DateTime.MinValue)) {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIterate++], "FROM_DATE", fromDate);
                }
                if (!toDate.Equals(DateTime.MinValue)) {
                    // This is the exclusive upper bound paired with the "< @TO_DATE" clause.
                    // Adding one day makes the whole toDate day count.
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIterate++], "TO_DATE", toDate.AddDays(1)); 
                }
                if (!paymentDate.Equals(DateTime.MinValue)) {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIterate++], "FIN_PAY_DT", paymentDate);
                }
                if (!officeId.Trim().Equals(string.Empty) && !officeId.Trim().Equals("O")) {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIterate++], "OFFICE_ID", officeId);
                }
                if (userId != null && !userId.Equals(string.Empty)) {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIterate++], "LAST_UPD_USERID", userId);
                }
                _daoImpl.AddRange(dCmd, parameters);
                rdr = dCmd.ExecuteReader();
                while (rdr.Read()) {
                    // A new LedgerSummaryDtoVO is made for each row, so every list entry is its
                    // own object. The column names here (such as OFFICE_IDL, USERID and INV_ID)
                    // are the aliases the query must return.
                    ledgerSummaryDtoVO = new LedgerSummaryDtoVO();
                    ledgerSummaryDtoVO.AccountNbr = _daoImpl.getIntValue(rdr, "ACCOUNT_NBR");
                    ledgerSummaryDtoVO.FltNbr = _daoImpl.getShortValue(rdr, "FL_NBR");
                    ledgerSummaryDtoVO.FltExpCcyy = _daoImpl.getShortValue(rdr, "FL_EXP_CCYY");
                    ledgerSummaryDtoVO.FltExpMm = _daoImpl.getShortValue(rdr, "FL_EXP_MM");
                    ledgerSummaryDtoVO.SuppNbr = _daoImpl.getShortValue(rdr, "SUP_NBR");
                    ledgerSummaryDtoVO.PaymentD = _daoImpl.getDateTimeValue(rdr,"PAYMENT_DATE");
                    ledgerSummaryDtoVO.InvoiceNbr = _daoImpl.getIntValue(rdr,"INV_ID");
                    ledgerSummaryDtoVO.OfficeId = _daoImpl.getStringValue(rdr,"OFFICE_IDL");
                    ledgerSummaryDtoVO.LastUpdUserid = _daoImpl.getStringValue(rdr,"USERID");
                    ledgerSummaryDtoVO.SupType = _daoImpl.getStringValue(rdr,"SUP_TYPE_IND");
                    ledgerSummaryDtoVO.PayType = _daoImpl.getStringValue(rdr,"PAY_TYPE");
                    ledgerSummaryDtoVO.PayStatInd = _daoImpl.getStringValue(rdr,"PAY_STAT_IND");
                    ledgerSummaryDtoVO.AuthCode = _daoImpl.getStringValue(rdr,"AUTH_CD");
                    ledgerSummaryDtoVO.PayAmount = _daoImpl.getDecimalValue(rdr,"PAY_AMT");
                    ledgerSummaryDtoVOList.Add(ledgerSummaryDtoVO);
                }
                
            } catch (Exception e) {
                logger.fatal("Exception occured in SupplementDaoSql.getAllsuppForLedgerWebSummary()-Data[" + SerializationUtil.GiveStringOfParas(paramsDict) + "] " + e);
                throw new Exception("Exception @ SupplementDaoSql.getAllsuppForLedgerWebSummary() @ " + e.Message, e);
            } finally {
                if (conn != null)
                    conn.Close();
                if (rdr != null)
                    rdr.Close();
                if (dCmd != null)
                    dCmd.Dispose();
            }
            logger.debug("exiting SupplementDaoSql.getAllsuppForLedgerWebSummary()");
            return ledgerSummaryDtoVOList;
        }

        /// <summary>
        /// Returns the supplement picked by SQL_GET_MAX_SUPP_DTO for one fleet, which is identified
        /// by account number, fleet number, expiry year and expiry month.
        /// </summary>
        public SupplementDto getMaxSuppDtoForFleet(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy, short fleet_exp_Month){
            logger.debug("Entering SupplementDaoSql().getMaxSuppDtoForFleet()");
            IDbConnection conn = null;
            IDbCommand dCmd = null;
            IDataReader rdr = null;
            String sql = SQL_GET_MAX_SUPP_DTO;
            SupplementDto dto = null;
            try{
                conn = _daoImpl.getDatabaseConnection();
                dCmd = _daoImpl.CreateIDbCommand(conn, sql);
                var i = 0;
                // Four slots are filled in order through i, one for each part of the fleet key.
                var parameters = _daoImpl.CreateIDbDataParameter(dCmd, 4);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR_IN", account_Nbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR_IN", fleet_Nbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY_IN", fleet_Exp_CcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM_IN", fleet_exp_Month);
                _daoImpl.AddRange(dCmd, parameters);
                rdr = dCmd.ExecuteReader();
                // Only the first row is mapped. When the query returns nothing, dto stays null and
                // the caller receives null.
                if (rdr.Read()){
                    dto = rsToDto(rdr);
                }
            }
            catch (Exception ex){
                logger.fatal("Exception in SupplementDaoSql().getMaxSuppDtoForFleet():" + ex);
                throw new Exception("Exception in SupplementDaoSql().getMaxSuppDtoForFleet():"+ex.Message, ex);
            }
            finally{
                if (dCmd != null) dCmd.Dispose();
                if (rdr != null) rdr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting SupplementDaoSql().getMaxSuppDtoForFleet()");
            return dto;
        }

        /// <summary>
        /// Returns one SupplementDto per group of supplement status and type. Each one carries only
        /// SuppStateInd, SuppTypeInd and TotalCount, and the fleet carrier type is an optional
        /// filter.
        /// </summary>
        public List<SupplementDto> getSuppCountbySuppStatusAndSupType(DateTime fromDate, DateTime toDate, String CMVFleetType){
            logger.debug("Entering SupplementDaoSql().getSuppCountbySuppStatusAndSupType()");
            List<SupplementDto> supplementDtoList = new List<SupplementDto>();
            IDbConnection conn = null;
            IDbCommand dCmd = null;
            IDataReader rdr = null;
            // The GROUP BY text must be the last part added, because the optional carrier filter
            // has to come before it in the SQL.
            string GROUP_BY_SEGMENT = " GROUP  BY SUP_STAT_IND, SUP_TYPE_IND";
            string sqlStr = string.Empty;
            string sqlEquipTypeStr = string.Empty;
            // The two date parameters are always present. A carrier type filter raises the count
            // to 3.
            int parameterCount = 2; 
            
            try
            {
                // When the fleet type matches FleetTypes.ALL, no carrier filter is added and all
                // carrier types are counted together.
                if(StringUtil.equalsIgnoreCase(CMVFleetType,FleetTypes.ALL)){
                    sqlEquipTypeStr = SQL_GET_SUPPCOUNT_BY_SUPP_STATUS_AND_SUP_TYPE + GROUP_BY_SEGMENT;
                }else{
                    sqlStr = " AND FL.FL_CARRIER_TYPE_IND = @FL_CARRIER_TYPE_IND";
                    sqlEquipTypeStr = SQL_GET_SUPPCOUNT_BY_SUPP_STATUS_AND_SUP_TYPE + sqlStr + GROUP_BY_SEGMENT;
                    parameterCount++;
                }
                
                conn = _daoImpl.getDatabaseConnection();
                dCmd = _daoImpl.CreateIDbCommand(conn, sqlEquipTypeStr);
                var parameters = _daoImpl.CreateIDbDataParameter(dCmd, parameterCount);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "FROM_DATE", fromDate);
                // toDate is moved forward one day, the same way as in the other date-range queries
                // here.
                _daoImpl.PopulateIDbDataParameter(parameters[1], "TO_DATE", toDate.AddDays(1));
                // This check uses the literal "ALL" rather than FleetTypes.ALL. It has to agree
                // with the earlier branch so that slot 2 exists exactly when it is filled.
                if (!StringUtil.equalsIgnoreCase(CMVFleetType,"ALL"))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_CARRIER_TYPE_IND", CMVFleetType);
                }
                _daoImpl.AddRange(dCmd, parameters);
                rdr = dCmd.ExecuteReader();
                // Each row is one status and type group. TOTAL_NBR is read as a long into
                // TotalCount.
                while (rdr.Read()){
                    var supplementDto = new SupplementDto();
                    supplementDto.SuppStateInd = _daoImpl.getStringValue(rdr, "SUP_STAT_IND");
                    supplementDto.SuppTypeInd = _daoImpl.getStringValue(rdr, "SUP_TYPE_IND");
                    supplementDto.TotalCount = _daoImpl.getLongValue(rdr, "TOTAL_NBR");
                    supplementDtoList.Add(supplementDto);
                }
            }
            catch (Exception ex){
                logger.fatal("Exception in SupplementDaoSql().getSuppCountbySuppStatusAndSupType():" + ex);
                throw new Exception("Exception in SupplementDaoSql().getSuppCountbySuppStatusAndSupType():"+ex.Message, ex);
            }
            finally{
                dCmd?.Dispose();
                rdr?.Close();
                conn?.Close();
            }
            logger.debug("Exiting SupplementDaoSql().getSuppCountbySuppStatusAndSupType()");
            return supplementDtoList;
        }

        /// <summary>
        /// Builds the unpaid or remaining web ledger list. It uses the same optional-filter scheme
        /// as getAllsuppForLedgerWebSummary, but filters on I.LAST_UPD_TS and I.OFFICE_ID instead
        /// of the payment columns. The rows are then narrowed again by pay status in memory.
        /// </summary>
        public List<LedgerSummaryDtoVO> getAllsuppForLedgerWebSummaryUnpaidRemaining(DateTime fromDate, DateTime toDate, string officeId, string userId, DateTime paymentDate, string webReportType) {
            logger.debug("Entering SupplementDaoSql.getAllsuppForLedgerWebSummaryUnpaidRemaining()");
            IDbConnection conn = null;
            IDbCommand dCmd = null;
            IDataReader rdr = null;
            LedgerSummaryDtoVO ledgerSummaryDtoVO = null;
            List<LedgerSummaryDtoVO> ledgerSummaryDtoVOList = new List<LedgerSummaryDtoVO>();
            Dictionary<string, object> paramsDict = new Dictionary<string, object>();
            paramsDict.Add("FROM_DATE", fromDate);
            paramsDict.Add("TO_DATE", toDate);
            paramsDict.Add("OFFICE_ID", officeId);
            paramsDict.Add("PAYMENT_DATE", paymentDate);

            try {
                int parameterCount = 0;
                string sqlLastUpdStr = "";
                string sql = SQL_GET_SUPP_FOR_WEB_LEDGER_UNPAID;
                // The report type sets the single placeholder {0}: unpaid inserts a pay status 'V'
                // condition, and remaining inserts 'W'. Any other type leaves the text
                // unformatted.
                if(webReportType == Constants.WebSummaryLedgerReportCodes.UNPAID_WEBSUMMARY){
                    sql = string.Format(sql, " AND W.Pay_Stat_Ind = 'V' ");
                } else if(webReportType == Constants.WebSummaryLedgerReportCodes.REMAINING_WEBSUMMARY){
                    sql = string.Format(sql, " AND W.Pay_Stat_Ind = 'W' ");
                }

                // Here the dates limit the invoice's last-update timestamp, not a payment date.
                // DateTime.MinValue still means "no bound".
                if (!fromDate.Equals(DateTime.MinValue)) {
                    sqlLastUpdStr += " AND I.LAST_UPD_TS >= @FROM_DATE";
                    parameterCount++;
                }
                if (!toDate.Equals(DateTime.MinValue)) {
                    sqlLastUpdStr += " AND I.LAST_UPD_TS < @TO_DATE";
                    parameterCount++;
                }
                if (!paymentDate.Equals(DateTime.MinValue)) {
                    // As in the paid summary, style 101 compares only the calendar day, here of
                    // LAST_UPD_TS.
                    sqlLastUpdStr += " AND CONVERT(varchar(10),I.LAST_UPD_TS,101) = CONVERT(VARCHAR(10), @LAST_UPD_TS, 101)";
                    parameterCount++;
                }
                if (!officeId.Trim().Equals(string.Empty) && !officeId.Trim().Equals("O")) {
                    sqlLastUpdStr += " AND I.OFFICE_ID = @OFFICE_ID";
                    parameterCount++;
                }
                if (userId != null && !userId.Equals(string.Empty)) {
                    sqlLastUpdStr += " AND I.LAST_UPD_USERID = @LAST_UPD_USERID";
                    parameterCount++;
                }

                // The clauses are appended after formatting, so any braces they contain never
                // reach string.Format.
                sql += sqlLastUpdStr;
                conn = _daoImpl.getDatabaseConnection();
                dCmd = _daoImpl.CreateIDbCommand(conn, sql);
                // The post-increment passes the number of clauses actually added. For example,
                // toDate plus userId gives a two-slot array.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dCmd, parameterCount++);
                int parameterIterate = 0;
                // The fill order must match the clause order above, because slots are taken one at
                // a time through parameterIterate.
                if (!fromDate.Equals(DateTime.MinValue)) {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIterate++], "FROM_DATE", fromDate);
                }
                if (!toDate.Equals(DateTime.MinValue)) {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIterate++], "TO_DATE", toDate.AddDays(1)); 
                }
                if (!paymentDate.Equals(DateTime.MinValue)) {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIterate++], "LAST_UPD_TS", paymentDate);
                }
                if (!officeId.Trim().Equals(string.Empty) && !officeId.Trim().Equals("O")) {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIterate++], "OFFICE_ID", officeId);
                }
                if (userId != null && !userId.Equals(string.Empty)) {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterIterate++], "LAST_UPD_USERID", userId);
                }
                _daoImpl.AddRange(dCmd, parameters);
                rdr = dCmd.ExecuteReader();
                while (rdr.Read()) {
                    ledgerSummaryDtoVO = new LedgerSummaryDtoVO();
                    ledgerSummaryDtoVO.AccountNbr = _daoImpl.getIntValue(rdr, "ACCOUNT_NBR");
                    ledgerSummaryDtoVO.FltNbr = _daoImpl.getShortValue(rdr, "FL_NBR");
                    ledgerSummaryDtoVO.FltExpCcyy = _daoImpl.getShortValue(rdr, "FL_EXP_CCYY");
                    ledgerSummaryDtoVO.FltExpMm = _daoImpl.getShortValue(rdr, "FL_EXP_MM");
                    ledgerSummaryDtoVO.SuppNbr = _daoImpl.getShortValue(rdr, "SUP_NBR");
                    ledgerSummaryDtoVO.PaymentD = _daoImpl.getDateTimeValue(rdr,"PAYMENT_DATE");
                    ledgerSummaryDtoVO.InvoiceNbr = _daoImpl.getIntValue(rdr,"INV_ID");
                    ledgerSummaryDtoVO.OfficeId = _daoImpl.getStringValue(rdr,"OFFICE_IDL");
                    ledgerSummaryDtoVO.LastUpdUserid = _daoImpl.getStringValue(rdr,"USERID");
                    ledgerSummaryDtoVO.SupType = _daoImpl.getStringValue(rdr,"SUP_TYPE_IND");
                    ledgerSummaryDtoVO.PayType = _daoImpl.getStringValue(rdr,"PAY_TYPE");
                    ledgerSummaryDtoVO.PayStatInd = _daoImpl.getStringValue(rdr,"PAY_STAT_IND");
                    ledgerSummaryDtoVO.AuthCode = _daoImpl.getStringValue(rdr,"AUTH_CD");
                    ledgerSummaryDtoVO.PayAmount = _daoImpl.getDecimalValue(rdr,"PAY_AMT");
                    ledgerSummaryDtoVOList.Add(ledgerSummaryDtoVO);
                }
                // The in-memory filter repeats the status choice made in SQL. PayStatInd is
                // trimmed before comparison, so padded values such as "V " still match, and other
                // report types keep every row.
                if(webReportType == Constants.WebSummaryLedgerReportCodes.UNPAID_WEBSUMMARY){
                    ledgerSummaryDtoVOList = ledgerSummaryDtoVOList.Where(a => StringUtil.equalsIgnoreCase(a.PayStatInd.Trim(), "V")).ToList();
                } else if(webReportType == Constants.WebSummaryLedgerReportCodes.REMAINING_WEBSUMMARY){
                    ledgerSummaryDtoVOList = ledgerSummaryDtoVOList.Where(a => StringUtil.equalsIgnoreCase(a.PayStatInd.Trim(), "W")).ToList();
                }
            } catch (Exception e) {
                // The fatal log lists the four values in paramsDict along with the exception, and
                // the rethrown exception keeps the original as its inner exception.
                logger.fatal("Exception occured in SupplementDaoSql.getAllsuppForLedgerWebSummaryUnpaidRemaining()-Data[" + SerializationUtil.GiveStringOfParas(paramsDict) + "] " + e);
                throw new Exception("Exception @ SupplementDaoSql.getAllsuppForLedgerWebSummaryUnpaidRemaining() @ " + e.Message, e);
            } finally {
                if (conn != null)
                    conn.Close();
                if (rdr != null)
                    rdr.Close();
                if (dCmd != null)
                    dCmd.Dispose();
            }
            logger.debug("exiting SupplementDaoSql.getAllsuppForLedgerWebSummaryUnpaidRemaining()");
            return ledgerSummaryDtoVOList;
        }
    }
}
