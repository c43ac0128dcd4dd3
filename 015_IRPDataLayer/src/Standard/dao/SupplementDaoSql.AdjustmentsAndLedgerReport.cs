/*
 * Reads supplement records for reports and lookups through the shared _daoImpl helper. Each method
 * builds SQL text, sizes a parameter array, fills the parameters in the same order their
 * placeholders were added, runs the command, and maps rows through rsToDto or straight into report
 * objects. Optional filters use -1, DateTime.MinValue or empty strings to mean "not set". The same
 * tests drive both the condition text and the parameter list, so the two must be changed together.
 * Every method opens its own connection, closes it in finally, logs failures as fatal and rethrows
 * them wrapped in a plain Exception that carries the inner one.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class SupplementDaoSql : BasicDao, SupplementDao
    {
        /// <summary>
        /// Returns one page of supplements, joined to their fleet and filtered by each argument
        /// that is not -1. totalCount is in/out: pass -1 to have it counted with the same filters,
        /// or pass the earlier count on later pages and the count query is skipped.
        /// </summary>
        public DataSet getSupplementDSForUnitStatusReport(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_ccmm, short supp_no, int invoiceno, int tin, int usdotno, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            DataSet _DataSet = new DataSet();
            IDbConnection dbConnection = null;
            IDbCommand dbCmd = null;
            IDbDataAdapter _DataAdapter = null;
            logger.debug("Entering  in SupplementDaoSql.getSupplementDSForUnitStatusReport()");

            try
            {
                // Any value other than ASCENDING sorts descending.
                string strSortDirection = SortDirection == SortDirection.ASCENDING ? "ASC" : "DESC";

                // The EXISTS subquery keeps only supplements that have a matching row in both
                // vehicle tables for the same account, fleet and expiry, so a supplement with no
                // linked vehicle is never listed.
                String fetchRecordsQueryorginal = "SELECT A.ACCOUNT_NBR,\r\n                  A.FL_NBR,\r\n                  A.FL_EXP_CCYY,\r\n                  A.FL_EXP_MM,\r\n                  A.SUP_NBR,\r\n                  A.SUP_STAT_IND,\r\n                  A.SUP_TYPE_IND,\r\n                 B.FL_CARRIER_TYPE_IND\r\n                FROM " + SCHEMA_TRANS + ".MCS_IR_SUP A inner join " + SCHEMA_TRANS + ".MCS_IR_FL B on A.ACCOUNT_NBR=B.ACCOUNT_NBR and A.FL_EXP_CCYY=B.FL_EXP_CCYY and A.FL_EXP_MM=B.FL_EXP_MM and A.FL_NBR=B.FL_NBR where exists (select 1 from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP C, " + SCHEMA_TRANS + ".MCS_IR_FL_VEH D \r\n                WHERE A.ACCOUNT_NBR   =C.ACCOUNT_NBR\r\n                AND A.FL_NBR        =C.FL_NBR\r\n                AND A.FL_EXP_CCYY   =C.FL_EXP_CCYY\r\n                AND A.FL_EXP_MM     =C.FL_EXP_MM\r\n                AND A.SUP_NBR       =C.SUP_NBR\r\n                AND D.VEH_ID        =C.VEH_ID\r\n                AND A.ACCOUNT_NBR   =D.ACCOUNT_NBR\r\n                AND A.FL_NBR        =D.FL_NBR\r\n                AND A.FL_EXP_CCYY   =D.FL_EXP_CCYY\r\n                AND A.FL_EXP_MM     =D.FL_EXP_MM\r\n                )";
                // index walks the parameter array during binding, and count1 counts the filters
                // added so the array can be sized before binding starts.
                int index = 0;
                int count1 = 0;
                _DataAdapter = _daoImpl.CreateIDbDataAdapter();

                // Each filter below adds its condition through ConcateSqlQueryUtil and bumps
                // count1. The same -1 tests are repeated in the same order at binding time, so a
                // new filter must go into both places at the same position.
                if (account_nbr != -1)
                {
                    fetchRecordsQueryorginal = ConcateSqlQueryUtil.concateSqlQuery(fetchRecordsQueryorginal, " A.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    count1++;
                }
                if (fleet_no != -1)
                {
                    fetchRecordsQueryorginal = ConcateSqlQueryUtil.concateSqlQuery(fetchRecordsQueryorginal, " A.FL_NBR = @FL_NBR_IN ");
                    count1++;
                }
                if (fleet_exp_ccyy != -1)
                {
                    fetchRecordsQueryorginal = ConcateSqlQueryUtil.concateSqlQuery(fetchRecordsQueryorginal, " A.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    count1++;
                }
                if (fleet_exp_ccmm != -1)
                {
                    fetchRecordsQueryorginal = ConcateSqlQueryUtil.concateSqlQuery(fetchRecordsQueryorginal, " A.FL_EXP_MM = @FL_EXP_MM_IN ");
                    count1++;
                }
                if (supp_no != -1)
                {
                    fetchRecordsQueryorginal = ConcateSqlQueryUtil.concateSqlQuery(fetchRecordsQueryorginal, " A.SUP_NBR = @SUP_NBR_IN ");
                    count1++;
                }
                // This filter is on A.INVOICE_NBR but its placeholder is named INV_NBR_IND_IN, and
                // the binding below uses that same name.
                if (invoiceno != -1)
                {
                    fetchRecordsQueryorginal = ConcateSqlQueryUtil.concateSqlQuery(fetchRecordsQueryorginal, " A.INVOICE_NBR = @INV_NBR_IND_IN ");
                    count1++;
                }
                // TIN and USDOT number are filtered on the joined fleet table B, not on the
                // supplement table A.
                if (tin != -1)
                {
                    fetchRecordsQueryorginal = ConcateSqlQueryUtil.concateSqlQuery(fetchRecordsQueryorginal, " B.TIN = @TIN_IN ");
                    count1++;
                }
                if (usdotno != -1)
                {
                    fetchRecordsQueryorginal = ConcateSqlQueryUtil.concateSqlQuery(fetchRecordsQueryorginal, " B.USDOT_NBR = @USDOT_NBR_IN ");
                    count1++;
                }
                // This is appended after the optional filters, so it applies whichever filters
                // were chosen: rows whose SUP_TYPE_IND is 'AFF' are always left out.
                fetchRecordsQueryorginal += " AND SUP_TYPE_IND !='AFF'";
                // Strips every character other than letters, digits, underscore and dot, so the
                // caller's sort text cannot carry extra SQL. For example "A.SUP_NBR desc" becomes
                // "A.SUP_NBRdesc", and null becomes an empty string.
                sortExpression = Regex.Replace(sortExpression ?? string.Empty, @"[^A-Za-z0-9_.]", string.Empty);
                // The caller's column sorts first, then expiry year descending, fleet number, and
                // supplement number descending follow as tie-breakers.
                string orderByClause = " ORDER BY " + sortExpression + " " + strSortDirection + " , FL_EXP_CCYY DESC, FL_NBR, SUP_NBR DESC  ";
                // The ORDER BY becomes part of the query text and is also passed separately to
                // givePaged below.
                fetchRecordsQueryorginal += orderByClause;

                dbConnection = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConnection, fetchRecordsQueryorginal);
                // Sized from count1, so it holds one slot per filter added above; with no filters
                // it is an empty array.
                IDbDataParameter[] dbParameters = _daoImpl.CreateIDbDataParameter(dbCmd, count1);


                // Binding must follow the order in which the conditions were added, because the
                // array slot is chosen by index, not by name.
                if (account_nbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParameters[index], "ACCOUNT_NBR_IN", account_nbr);
                    index++;
                }

                if (fleet_no != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParameters[index], "FL_NBR_IN", fleet_no);
                    index++;
                }

                if (fleet_exp_ccyy != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParameters[index], "FL_EXP_CCYY_IN", fleet_exp_ccyy);
                    index++;
                }

                if (fleet_exp_ccmm != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParameters[index], "FL_EXP_MM_IN", fleet_exp_ccmm);
                    index++;
                }

                if (supp_no != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParameters[index], "SUP_NBR_IN", supp_no);
                    index++;
                }

                if (invoiceno != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParameters[index], "INV_NBR_IND_IN", invoiceno);

                    index++;
                }
                if (tin != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParameters[index], "TIN_IN", tin);
                    index++;
                }
                if (usdotno != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParameters[index], "USDOT_NBR_IN", usdotno);
                    index++;
                }
                // Counting runs only when the caller passes -1; a caller that keeps the returned
                // count avoids re-running it for every page.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(dbConnection, dbParameters, fetchRecordsQueryorginal);
                }
                // givePaged receives the connection, parameters, start index, page size, sort
                // clause and total, and returns the command the adapter fills from. The parameters
                // go to it here rather than being added to dbCmd.
                _DataAdapter.SelectCommand = _daoImpl.givePaged(dbConnection, dbParameters, fetchRecordsQueryorginal, currentindex, count, orderByClause, "", totalCount);
                _DataAdapter.Fill(_DataSet);
            }
            catch (Exception be)
            {
                // Logged as fatal and rethrown wrapped, so callers see an Exception whose inner
                // exception is the original error.
                logger.fatal("Exception in  SupplementDaoSql.getSupplementDSForUnitStatusReport()           @ " + be.Message, be);
                throw new Exception("Exception @ SupplementDaoSql.getSupplementDSForUnitStatusReport() @ " + be.Message, be);
            }
            finally
            {
                // The connection is closed and the command disposed on both the success and the
                // failure path.
                if (dbConnection != null) dbConnection.Close();
                if (dbCmd != null) dbCmd.Dispose();
            }
            logger.debug("exiting SupplementDaoSql.getSupplementDSForUnitStatusReport()");
            return _DataSet;
        }

        /// <summary>
        /// Fills the GET_MAX_SUPPLEMENT template with MAX or MIN and extra conditions for one fleet
        /// year and month: optional type and status lists and an optional bound below
        /// beforeSuppNbr. Returns null when no row comes back. Both arrays must be non-null,
        /// because their Length is read directly.
        /// </summary>
        public SupplementDto getMaxOrMinSupplement(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, string[] suppTypes, string[] suppStatus, bool isMax, short beforeSuppNbr)
        {
            logger.debug("Entering SupplementDaoSql.getMaxOrMinSupplement()");
            SupplementDto supplementDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dataReader = null;
            string sql = "";
            string strMaxOrMin = "";
            string strAddition = "";
            // The four fleet-key parameters are always bound, and one more slot is added when
            // beforeSuppNbr is in use.
            int paramLength = 4;
            try
            {                
                strMaxOrMin = (isMax ? "MAX" : "MIN");
                // An empty array adds no condition; addQueryArray builds the list condition text
                // that is appended.
                if(suppTypes.Length > 0)
                {
                    strAddition += _daoImpl.addQueryArray(" AND SUP_TYPE_IND", suppTypes, true);
                }
                if(suppStatus.Length > 0)
                {
                    strAddition += _daoImpl.addQueryArray(" AND SUP_STAT_IND", suppStatus, true);
                }
                // Any value of 0 or more turns on the upper bound, while -1 or lower means no
                // bound; for example, beforeSuppNbr 5 limits the search to supplement numbers
                // below 5.
                if(beforeSuppNbr > -1)
                {
                    strAddition += " AND SUP_NBR < @SUP_NBR";
                    paramLength++;
                }
                // Slot {0} of the template receives MAX or MIN, and slot {1} receives the extra
                // conditions in the order types, statuses, supplement bound.
                sql = string.Format(GET_MAX_SUPPLEMENT, strMaxOrMin, strAddition);
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, paramLength);
                int i = 0;
                // The four fleet keys fill slots 0 to 3, and the optional supplement bound, when
                // used, takes slot 4.
                _daoImpl.PopulateIDbDataParameter(para[i++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(para[i++], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(para[i++], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(para[i++], "FL_EXP_MM_IN", fltExpMonth);
                // This uses the same test as above, so the optional parameter exists exactly when
                // @SUP_NBR is in the text.
                if(beforeSuppNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(para[i++], "SUP_NBR", beforeSuppNbr);
                }
                _daoImpl.AddRange(cmd, para);
                dataReader = cmd.ExecuteReader();
                // Only the first row is read; any later rows are ignored.
                if (dataReader.Read())
                {
                    supplementDto = rsToDto(dataReader);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SupplementDaoSql.getMaxOrMinSupplement()" + e.Message, e);
                throw new Exception("Exception in SupplementDaoSql.getMaxOrMinSupplement()" + e.Message, e);
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting from SupplementDaoSql.getMaxOrMinSupplement()");
            return supplementDto;
        }

        /// <summary>
        /// Runs SQL_FETCH_SUPPLEMENT_FOR_WEB_USER with account, fleet and expiry year bound, and
        /// returns every row mapped through rsToDto. When nothing matches it returns an empty list,
        /// not null.
        /// </summary>
        public List<SupplementDto> getPreviousYearPaidLevelSupplmentsForWebUser(int account_nbr, short fleet_no, short fleet_exp_ccyy)
        {
            logger.debug("entering SupplementDaoSql.getPreviousYearPaidLevelSupplmentsForWebUser()");
            List<SupplementDto> supplementDtoList = new List<SupplementDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dataReader = null;
            // The inputs are collected only so they can be written into the failure log.
            Dictionary<string, object> dto = new Dictionary<string, object>();
            dto.Add("account_nbr", account_nbr);
            dto.Add("fleet_no", fleet_no);
            dto.Add("fleet_exp_ccyy", fleet_exp_ccyy);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SUPPLEMENT_FOR_WEB_USER);
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, 3);
                _daoImpl.PopulateIDbDataParameter(para[0], "ACCOUNT_NBR_IN", account_nbr);
                _daoImpl.PopulateIDbDataParameter(para[1], "FL_NBR_IN", fleet_no);
                _daoImpl.PopulateIDbDataParameter(para[2], "FL_EXP_CCYY_IN", fleet_exp_ccyy);
                _daoImpl.AddRange(cmd, para);                
                dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    supplementDtoList.Add(rsToDto(dataReader));
                }                
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  SupplementDaoSql.getPreviousYearPaidLevelSupplmentsForWebUser() -Data[" + SerializationUtil.GiveStringOfParas(dto) + "] Exception @ " + e);
                throw new Exception("Exception @ SupplementDaoSql.getPreviousYearPaidLevelSupplmentsForWebUser() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
                if (dataReader != null)
                {
                    dataReader.Close();
                }
            }
            logger.debug("exiting SupplementDaoSql.getPreviousYearPaidLevelSupplmentsForWebUser()" + supplementDtoList);
            return supplementDtoList;
        }

        /// <summary>
        /// Returns supplements for one account across all expiry years, narrowed by the type and
        /// status lists and, when fltNo is not -1, by fleet number.
        /// </summary>
        public List<SupplementDto> fetchSupplementsBySuppByStatusForAllYears(int accountNo, short fltNo, string[] suppType, string[] suppStatus)
        {
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;            
            IDataReader dataReader = null;
            List<SupplementDto> supplementDtoList = new List<SupplementDto>();
            string fetchSuppsBySuppStatus = FETCH_SUPPLEMENT_BY_SUPP_BY_STATUS_FOR_ALL_YEARS;
            try
            {
                logger.debug("Entering SupplementDaoSql.fetchSupplementsBySuppByStatusForAllYears()");
                // The condition is added only when the array has at least one element; a null
                // array throws here, and the exception is rethrown wrapped.
                if (!suppType.ToString().Trim().Equals("") && suppType.Length > 0)
                {
                    fetchSuppsBySuppStatus = fetchSuppsBySuppStatus + " and " + _daoImpl.addQueryArray("sup_type_ind", suppType, true);
                }
                if (!suppStatus.ToString().Trim().Equals("") && suppStatus.Length > 0)
                {
                    fetchSuppsBySuppStatus = fetchSuppsBySuppStatus + " and " + _daoImpl.addQueryArray("sup_stat_ind", suppStatus, true);
                }

                // Starts at 1 for the always-bound account number; the fleet filter adds a second
                // slot.
                int cnt = 1;
                if (fltNo != -1)
                {
                    fetchSuppsBySuppStatus = fetchSuppsBySuppStatus + " and fl_nbr= @Fl_nbr";
                    cnt++;
                }

                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, fetchSuppsBySuppStatus);
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(dbCmd, cnt);
                // Account number is bound first and fleet number second, matching the slots
                // counted above.
                int c = 0;
                _daoImpl.PopulateIDbDataParameter(para[c++], "account_nbr", accountNo);
                if (fltNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(para[c++], "fl_nbr", fltNo);
                }
                _daoImpl.AddRange(dbCmd, para);
                dataReader = dbCmd.ExecuteReader();

                while (dataReader.Read())
                {
                    supplementDtoList.Add(rsToDto(dataReader));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SupplementDaoSql.fetchSupplementsBySuppByStatusForAllYears()@" + e.Message, e);
                throw new Exception("Exception in SupplementDaoSql.fetchSupplementsBySuppByStatusForAllYears()@" + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                {
                    dbConn.Close();
                }
                if (dataReader != null)
                {
                    dataReader.Close();
                }
            }
            logger.debug("Exiting SupplementDaoSql.fetchSupplementsBySuppByStatusForAllYears()");
            return supplementDtoList;
        }

        /// <summary>
        /// Runs SQL_GET_SUPPLEMENT_BY_SESSIONID for one session number and returns the first row
        /// mapped through rsToDto, or null when none matches.
        /// </summary>
        public SupplementDto getSupplementBySessionNbr(int sessionId)
        {
            logger.debug("Entering SupplementDaoSql().getSupplementBySessionNbr()");
            SupplementDto supplementDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dataReader = null;
            try
            {                
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_SUPPLEMENT_BY_SESSIONID);
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(para[i++], "SESSION_NBR", sessionId);
                _daoImpl.AddRange(cmd, para);                
                dataReader = cmd.ExecuteReader();
                if (dataReader.Read())
                {
                    supplementDto = rsToDto(dataReader);
                }                
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SupplementDaoSql().getSupplementBySessionNbr():" + e);
                throw new Exception("Exception in SupplementDaoSql().getSupplementBySessionNbr():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting SupplementDaoSql().getSupplementBySessionNbr()");
            return supplementDto;
        }

        /// <summary>
        /// Runs SQL_GET_MENUL_ADJ_AMT for a fee type, office and date range, and returns its Total
        /// column as a decimal, or 0 when there is no row or the total is blank.
        /// </summary>
        public Decimal getTotalMenualAdjAmt(DateTime startDate, DateTime endDate,string serviceLocation,string FeeType)
        {
            logger.debug("Entering SupplementDaoSql().getTotalMenualAdjAmt()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dataReader = null;
            Decimal amt = 0.00M;
            try
            {                
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MENUL_ADJ_AMT);
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, 4);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(para[i++], "FeeType", FeeType);
                _daoImpl.PopulateIDbDataParameter(para[i++], "StartDate", startDate);
                // Binds the day after endDate, so a range ending 31 January is sent as 1 February
                // at midnight. The parameter name keeps its spelling EndDAte, which must match the
                // placeholder in the query text.
                _daoImpl.PopulateIDbDataParameter(para[i++], "EndDAte", endDate.AddDays(1));
                _daoImpl.PopulateIDbDataParameter(para[i++], "OfficeId", serviceLocation);                
                _daoImpl.AddRange(cmd, para);                
                dataReader = cmd.ExecuteReader();
                if (dataReader.Read())
                {
                    // A database null reads as an empty string through ToString, so a null Total
                    // yields 0 rather than a conversion error.
                    amt = StringUtil.isBlank(dataReader["Total"].ToString()) ? 0.0M : Convert.ToDecimal(dataReader["Total"]);
                }                
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SupplementDaoSql().getTotalMenualAdjAmt():" + e);
                throw new Exception("Exception in SupplementDaoSql().getTotalMenualAdjAmt():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting ClassName().getTotalMenualAdjAmt()");
            return amt;
        }
        /// <summary>
        /// Follows the same steps as getTotalMenualAdjAmt but runs SQL_GET_OVERIDE_ADJ_AMT; it
        /// returns 0 when there is no row or the total is blank.
        /// </summary>
        public Decimal getOverideAdjAmt(DateTime startDate, DateTime endDate,string serviceLocation,string FeeType)
        {
            logger.debug("Entering ClassName().getOverideAdjAmt(DateTime  startDate,DateTime endDate,string serviceLocation)()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dataReader = null;
            Decimal amt = 0.0M;
            try
            {                
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_OVERIDE_ADJ_AMT);
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, 4);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(para[i++], "FeeType", FeeType);
                _daoImpl.PopulateIDbDataParameter(para[i++], "StartDate", startDate);
                // As in the manual total, the end date is moved one day forward before binding.
                _daoImpl.PopulateIDbDataParameter(para[i++], "EndDAte", endDate.AddDays(1));
                _daoImpl.PopulateIDbDataParameter(para[i++], "OfficeId", serviceLocation);
                _daoImpl.AddRange(cmd, para);                
                dataReader = cmd.ExecuteReader();
                if (dataReader.Read())
                {
                    amt = StringUtil.isBlank(dataReader["Total"].ToString()) ? 0.0M : Convert.ToDecimal(dataReader["Total"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ClassName().getOverideAdjAmt(DateTime  startDate,DateTime endDate,string serviceLocation)():" + e);
                throw new Exception("Exception in ClassName().getOverideAdjAmt(DateTime  startDate,DateTime endDate,string serviceLocation)():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting ClassName().getOverideAdjAmt(DateTime  startDate,DateTime endDate,string serviceLocation)()");
            return amt;
        }

        /// <summary>
        /// Builds ledger rows for supplements, filtered either by payment date (ledgerReportOption
        /// "PAYMENT_DATE") or by the date of closed deposits, plus optional office and user
        /// filters. Dates equal to DateTime.MinValue count as not set, and officeID must not be
        /// null because it is trimmed.
        /// </summary>
        public List<LedgerSummaryDtoVO> getAllsupplementforLedgerReport(DateTime fromDate, DateTime toDate,DateTime paymentDate, string UserID, string officeID, bool isSuperRole, bool isSummary, string ledgerReportOption)
        {
            logger.debug("Entering SupplementDaoSql.getAllsupplementforLedgerReport()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dataReader = null;
            List<LedgerSummaryDtoVO> ledgerSummaryDtoVO = new List<LedgerSummaryDtoVO>();
            LedgerSummaryDtoVO ledgerdto = null;
            // The inputs are collected only for the failure log.
            Dictionary<string, object> dto = new Dictionary<string, object>();
            dto.Add("FIN_PAY_DT", paymentDate);
            dto.Add("FROM_DATE", fromDate);
            dto.Add("TO_DATE", toDate);
            dto.Add("OFFICE_ID", officeID);
            try
            {
                // A set payment date replaces the range with that single day. fromDate and toDate
                // both become it, and the one-day shift at binding turns that into paymentDate up
                // to the next midnight.
                if (paymentDate!=DateTime.MinValue)
                {
                    fromDate = paymentDate;
                    toDate = paymentDate;
                }
                // Counts the placeholders added to where, so the parameter array can be sized
                // before binding.
                int noOfParameters = 0;
                string where = "";
                // Any other option value, including null, takes the deposit path, which reaches
                // supplements through their cash drawer and the deposit it was reconciled into.
                if (ledgerReportOption == "PAYMENT_DATE")
                {
                    if (!fromDate.Equals(DateTime.MinValue))
                    {
                        where = where + " AND F.FIN_PAY_DT >= @FROM_DATE";
                        noOfParameters++;
                    }
                    if (!toDate.Equals(DateTime.MinValue))
                    {
                        where = where + " AND F.FIN_PAY_DT < @TO_DATE";
                        noOfParameters++;
                    }
                }
                else
                {
                    where = where + " AND S.CASH_DR_ID IN (SELECT CASH_DR_ID FROM " + SCHEMA_TRANS + ".MV_CD_RECON WHERE DEP_ID IN (SELECT DEP_ID FROM " + SCHEMA_TRANS + ".MV_DEPOSIT WHERE  DEP_STAT_IND = 'C'" + (fromDate.Equals(DateTime.MinValue) ? "" : " AND DEPOSIT_DT >= @FROM_DATE") + (toDate.Equals(DateTime.MinValue) ? "" : " AND DEPOSIT_DT < @TO_DATE") + " and DEP_ID > 0  {0}))";
                    // The deposit subquery uses only the dates that are set, and counts them.
                    // Its {0} is a slot for the office condition and is filled in by the office
                    // step below.
                    noOfParameters += (fromDate.Equals(DateTime.MinValue) ? 0 : 1) + (toDate.Equals(DateTime.MinValue) ? 0 : 1);
                }
                

                // A blank value or "O" means no office filter. With a filter, the payment path
                // tests the payment row's office, and the deposit path fills the {0} slot with a
                // LOC_ID test. Without a filter, {0} is filled with a space; in the payment path
                // where has no slot, so Format leaves it as it is.
                if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
                {
                    if (ledgerReportOption == "PAYMENT_DATE")
                    {
                        where = where + " AND F.OFFICE_ID = @OFFICE_ID";
                    }
                    else
                    {
                        where = string.Format(where, " and LOC_ID = @OFFICE_ID ");
                    }
                    // The office parameter is counted once, whichever path placed its condition.
                    noOfParameters++;
                }
                else
                {
                    where = string.Format(where, " ");
                }
                // A null or empty user id skips the filter on the last updating user.
                if (UserID != null && !UserID.Equals(string.Empty))
                {
                    where = where + " AND F.LAST_UPD_USERID = @LAST_UPD_USERID";
                    noOfParameters++;
                }
                
                // The collected conditions are appended straight after SQL_GET_SUPP_FOR_LEDGER, so
                // that text is what the AND conditions attach to.
                string fetchAllAMBStateCodeQuery = SQL_GET_SUPP_FOR_LEDGER + where;
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, fetchAllAMBStateCodeQuery);
                // The post-increment takes effect after the size is read, so the array holds one
                // slot per counted placeholder.
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, noOfParameters++);
                int i = 0;
                // Binding order is FROM, TO, OFFICE, USER, the order in which the placeholders
                // were counted. Both paths use @FROM_DATE and @TO_DATE under the same MinValue
                // tests, so one set of date bindings serves either path.
                if (!fromDate.Equals(DateTime.MinValue))
                {
                    _daoImpl.PopulateIDbDataParameter(para[i++], "FROM_DATE", fromDate);
                }
                if (!toDate.Equals(DateTime.MinValue))
                {
                    // The end date moves one day forward, so a toDate of 10 March binds 11 March
                    // at midnight, and the < test in the query takes in all of 10 March.
                    _daoImpl.PopulateIDbDataParameter(para[i++], "TO_DATE", toDate.AddDays(1));
                }
                if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
                {
                    _daoImpl.PopulateIDbDataParameter(para[i++], "OFFICE_ID", officeID);
                }
                if (UserID != null && !UserID.Equals(string.Empty))
                {
                    _daoImpl.PopulateIDbDataParameter(para[i++], "LAST_UPD_USERID", UserID);
                }
                _daoImpl.AddRange(cmd, para);                               
                dataReader = cmd.ExecuteReader();
                // Each row becomes a new LedgerSummaryDtoVO, with the office read from the
                // OFFICE_IDL column and the user from USERID.
                while (dataReader.Read())
                {
                    ledgerdto = new LedgerSummaryDtoVO();
                    // The _daoImpl getters read columns by name; the short getters supply fleet
                    // number, expiry year, expiry month and supplement number.
                    ledgerdto.PaymentD = _daoImpl.getDateTimeValue(dataReader, "PAYMENT_DATE");
                    ledgerdto.InvoiceNbr = _daoImpl.getIntValue(dataReader, "INV_ID");
                    ledgerdto.OfficeId = _daoImpl.getStringValue(dataReader, "OFFICE_IDL");
                    ledgerdto.LastUpdUserid = _daoImpl.getStringValue(dataReader, "USERID");
                    int accountno = _daoImpl.getIntValue(dataReader, "ACCOUNT_NBR");

                    ledgerdto.AccountNbr = accountno;
                    short fl_Nbr = _daoImpl.getShortValue(dataReader, "FL_NBR");
                    ledgerdto.FltNbr = fl_Nbr;
                    short fl_exp_ccyy = _daoImpl.getShortValue(dataReader, "FL_EXP_CCYY");
                    ledgerdto.FltExpCcyy = fl_exp_ccyy;
                    short fl_exp_mm = _daoImpl.getShortValue(dataReader, "FL_EXP_MM");
                    ledgerdto.FltExpMm = fl_exp_mm;
                    short supp_nbr = _daoImpl.getShortValue(dataReader, "SUP_NBR");
                    ledgerdto.SuppNbr = supp_nbr;
                    ledgerdto.SupType = _daoImpl.getStringValue(dataReader, "SUP_TYPE_IND");
                    ledgerSummaryDtoVO.Add(ledgerdto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in SupplementDaoSql.getAllsupplementforLedgerReport()-Data[" + SerializationUtil.GiveStringOfParas(dto) + "] " + e);
                throw new Exception("Exception @ SupplementDaoSql.getAllsupplementforLedgerReport() @ " + e.Message, e);
            }
            finally
            {
                // The connection and the reader are closed here on every path, including when the
                // query fails.
                if (conn != null)
                {
                    conn.Close();
                }
                if (dataReader != null)
                {
                    dataReader.Close();
                }
            }
            logger.debug("exiting SupplementDaoSql.getAllsupplementforLedgerReport()");
            return ledgerSummaryDtoVO;
        }
    }
}
