    /*
     * Queries supplement rows for error correction, inquiry, invoice-reprint counting and
     * open-supplement search. Each method builds its SQL by appending one filter clause for every
     * argument not at its "no filter" value. Each query walks its arguments twice in the same
     * order: first to append clauses and count them, then to fill a parameter array of exactly
     * that size through _daoImpl, so the two passes must stay in step. Results come back as
     * SupplementDto objects through rsToDto, as a DataSet page through _daoImpl.givePaged, or as a
     * count. Every method logs its arguments on failure and rethrows a wrapped Exception, and
     * closes the connection in finally.
     */
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using Utility.Standard.DataLayer.Abstract;
    using Utility.Standard.Dto.Enterprise;
    using Utility.Standard.Dto.IRP;
    using Utility.Standard.Util;
    using Utility.Standard.Vo.Enterprise;

    namespace IRPDataLayer.Standard.Dao
    {
        public partial class SupplementDaoSql : BasicDao, SupplementDao
        {
            #region Public Methods

            #region fetchSupplementForErrorCorrection

            /// <summary>
            /// Returns every supplement row matching the given keys, ordered by account, fleet
            /// expiry year descending, fleet, month and supplement. AccountNo and SuppNo are
            /// skipped only when exactly -1, so an AccountNo of 0 is still filtered. FleetNo,
            /// FleetExpYyCc and FleetExpMm are skipped when zero or negative. With all five unset,
            /// the statement is SQL_GET_SUPP_FOR_ERROR_CORRECTION plus the ORDER BY alone. An empty
            /// result yields an empty array.
            /// </summary>
            public SupplementDto[] fetchSupplementForErrorCorrection(int AccountNo, short FleetNo, short FleetExpYyCc, short FleetExpMm, short SuppNo)
            {
                logger.debug("Entering SupplementDao.fetchSupplementForErrorCorrection()");
                SupplementDto objSupp = null;
                List<SupplementDto> suppList = new List<SupplementDto>();
                IDataReader rs = null;
                IDbConnection conn = null;
                IDbCommand ps = null;
                // Collected only so the catch block can log the arguments; it plays no part in the
                // query.
                Dictionary<string, object> data = new Dictionary<string, object>();
                data.Add("AccountNo", AccountNo);
                data.Add("FleetNo", FleetNo);
                data.Add("FleetExpYyCc", FleetExpYyCc);
                data.Add("FleetExpMm", FleetExpMm);
                data.Add("SuppNo", SuppNo);


                try
                {
                    // The filter text starts empty and is later appended to
                    // SQL_GET_SUPP_FOR_ERROR_CORRECTION, so ConcateSqlQueryUtil decides how each
                    // clause is joined. psIndex counts the clauses and becomes the size of the
                    // parameter array.
                    string sqlQuery = "";
                    int psIndex = 0;
                    if (AccountNo != -1)
                    {
                        sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "ACCOUNT_NBR = @ACCOUNT_NBR ");
                        psIndex++;
                    }
                    if (FleetNo > 0)
                    {
                        sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "FL_NBR = @FL_NBR ");
                        psIndex++;
                    }
                    if (FleetExpYyCc > 0)
                    {
                        sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "FL_EXP_CCYY = @FL_EXP_CCYY ");
                        psIndex++;
                    }
                    if (FleetExpMm > 0)
                    {
                        sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "FL_EXP_MM = @FL_EXP_MM ");
                        psIndex++;
                    }
                    if (SuppNo != -1)
                    {
                        sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "SUP_NBR = @SUP_NBR ");
                        psIndex++;
                    }
                    // The ORDER BY is appended after all filters so that it ends the statement; a
                    // filter appended after this line would land behind the ordering.
                    sqlQuery += " ORDER BY ACCOUNT_NBR,FL_EXP_CCYY DESC,FL_NBR,FL_EXP_MM,SUP_NBR";
                    // Logs the statement text with its placeholders, not the bound values.
                    logger.debug("At SupplementDtoDaoSql.fetchSupplementForErrorCorrection() - SQL_GET_SUPP_FOR_ERROR_CORRECTION @ " + SQL_GET_SUPP_FOR_ERROR_CORRECTION + sqlQuery);
                    conn = _daoImpl.getDatabaseConnection();
                    ps = _daoImpl.CreateIDbCommand(conn, SQL_GET_SUPP_FOR_ERROR_CORRECTION + sqlQuery);
                    // The array is sized from psIndex, so the fill pass below must test exactly
                    // the same conditions in the same order. Example: AccountNo 100, FleetNo 0, a
                    // positive FleetExpYyCc, FleetExpMm 0 and SuppNo -1 give two clauses. The
                    // array a then has length 2, with ACCOUNT_NBR in a[0] and FL_EXP_CCYY in a[1].
                    IDbDataParameter[] a = _daoImpl.CreateIDbDataParameter(ps, psIndex);
                    int index = 0;
                    if (AccountNo != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[index], "ACCOUNT_NBR", AccountNo);
                        index++;
                    }

                    if (FleetNo > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[index], "FL_NBR", FleetNo);
                        index++;
                    }
                    if (FleetExpYyCc > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[index], "FL_EXP_CCYY", FleetExpYyCc);
                        index++;
                    }
                    if (FleetExpMm > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[index], "FL_EXP_MM", FleetExpMm);
                        index++;
                    }
                    if (SuppNo != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[index], "SUP_NBR", SuppNo);
                        index++;
                    }
                    // Parameters are attached to the command only after every slot of the array
                    // has been populated.
                    _daoImpl.AddRange(ps, a);
                    rs = ps.ExecuteReader();
                    // Rows are mapped by rsToDto in reader order, so the returned array keeps the
                    // ORDER BY sequence.
                    while (rs.Read())
                    {
                        objSupp = rsToDto(rs);
                        suppList.Add(objSupp);
                    }
                }
                catch (Exception sqlEx)
                {
                    // The log line carries the serialized arguments, and the rethrown exception
                    // keeps the original as its inner exception.
                    logger.fatal("Exception occured in SupplementDaoSql.fetchSupplementForErrorCorrection() -Data[" + SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + sqlEx.Message);
                    throw new Exception("Exception @ SupplementDaoSql.fetchSupplementForErrorCorrection() @ " + sqlEx.Message, sqlEx);
                }
                finally
                {
                    // Runs on success and on failure; each resource is closed only if it was
                    // created before any exception.
                    if (conn != null)
                        conn.Close();
                    if (rs != null)
                        rs.Close();
                }
                logger.debug("Exiting SupplementDaoSql.fetchSupplementForErrorCorrection()");
                return suppList.ToArray();
            }
            #endregion
            #region fetchSupplementForErrorCorrectionWithPaging

            /// <summary>
            /// Returns one page of supplements for the error-correction grid as a DataSet,
            /// optionally restricted to the supplement types of an operation level. totalCount is
            /// in/out: pass -1 to have the matching row count computed and written back. Any other
            /// value is passed on unchanged, so a caller paging through the same filter need not
            /// recount. currentindex and count are handed to _daoImpl.givePaged along with the
            /// fixed default ordering.
            /// </summary>
            public DataSet fetchSupplementForErrorCorrectionWithPaging(int AccountNo, short FleetNo, short FleetExpYyCc, short FleetExpMm,
                short SuppNo, string operationLevel, string sortExpression,
                SortDirection sortDirection, int count, ref int totalCount, int currentindex)
            {
                logger.debug("Entering SupplementDao.fetchSupplementForErrorCorrectionWithPaging()");
                Dictionary<string, object> data = new Dictionary<string, object>();
                data.Add("AccountNo", AccountNo);
                data.Add("FleetNo", FleetNo);
                data.Add("FleetExpYyCc", FleetExpYyCc);
                data.Add("FleetExpMm", FleetExpMm);
                data.Add("SuppNo", SuppNo);
                string order = (sortDirection.Equals(SortDirection.ASC) ? "ASC" : "DESC");
                DataSet returnDS = new DataSet();
                IDbConnection conn = null;
                IDbCommand cmd = null;
                IDbDataAdapter adapter = null;
                try
                {
                    // Unlike the unpaged fetch, the base statement
                    // SQL_GET_SUPP_FOR_ERROR_CORRECTION_BY_PAGING is the starting text, and the
                    // filter columns carry the S. alias.
                    String sqlQuery = SQL_GET_SUPP_FOR_ERROR_CORRECTION_BY_PAGING;

                    int psIndex = 0;
                    if (AccountNo != -1)
                    {
                        sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "S.ACCOUNT_NBR = @ACCOUNT_NBR ");
                        psIndex++;
                    }
                    if (FleetNo > 0)
                    {
                        sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "S.FL_NBR = @FL_NBR ");
                        psIndex++;
                    }
                    // When no expiry year is given, the year is still restricted to a window of
                    // literal years, so this query never returns rows with an expiry year outside
                    // that window.
                    if (FleetExpYyCc > 0)
                    {
                        sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "S.FL_EXP_CCYY = @FL_EXP_CCYY ");
                        psIndex++;
                    }
                    else
                    {
                        // The years are inlined as literals, so no parameter is counted for this
                        // clause. Worked example for current year Y: Y-1, Y, Y+1, Y+2, Y+3, Y+4
                        // and 2099.
                        sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "S.FL_EXP_CCYY IN ( " + (DateTime.Now.Year - 1) + ", " + DateTime.Now.Year + ", " + (DateTime.Now.Year + 1) + ", " + (DateTime.Now.Year + 2) + ", " + (DateTime.Now.Year + 3) + "," + DateTime.Now.AddYears(4).Year + "," + 2099 + " )");
                    }
                    if (FleetExpMm > 0)
                    {
                        sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "S.FL_EXP_MM = @FL_EXP_MM ");
                        psIndex++;
                    }
                    if (SuppNo != -1)
                    {
                        sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, "S.SUP_NBR = @SUP_NBR ");
                        psIndex++;
                    }
                    // A blank operationLevel adds no type filter. A non-blank value is compared
                    // case-insensitively against four ErrorCorrectionModule constants, and a value
                    // matching none of them also adds no type filter.
                    if (StringUtil.isNotBlank(operationLevel))
                    {
                        if (StringUtil.equalsIgnoreCase(operationLevel, Constants.ErrorCorrectionModule.Vehicle))
                        {
                            // Each branch passes its own list of SUP_TYPE_IND codes to
                            // _daoImpl.addQueryArray and appends the returned clause like the
                            // other filters. psIndex is not incremented for these clauses, so no
                            // slot in the parameter array is reserved for them.
                            sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, _daoImpl.addQueryArray("S.SUP_TYPE_IND", new string[] { "AVE", "AXV", "CVF", "DEV", "AFL", "AAC", "RWC", "RNC" }, true));
                        }
                        else if (StringUtil.equalsIgnoreCase(operationLevel, Constants.ErrorCorrectionModule.Mileage))
                        {
                            sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, _daoImpl.addQueryArray("S.SUP_TYPE_IND", new string[] { "AJU", "AFL", "AAC", "RWC", "RNC" }, true));
                        }
                        else if (StringUtil.equalsIgnoreCase(operationLevel, Constants.ErrorCorrectionModule.Fleet))
                        {
                            sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, _daoImpl.addQueryArray("S.SUP_TYPE_IND", new string[] { "AFL", "AAC", "RNC", "RWC" }, true));
                        }
                        else if (StringUtil.equalsIgnoreCase(operationLevel, Constants.ErrorCorrectionModule.Weight))
                        {
                            sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, _daoImpl.addQueryArray("S.SUP_TYPE_IND", new string[] { "AFL", "AAC", "CWT", "RWC" }, true));
                        }
                    }
                    adapter = _daoImpl.CreateIDbDataAdapter();
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, sqlQuery);
                    // Filled under the same conditions and in the same order as the clauses were
                    // added; the literal-year clause from the else branch has no slot here.
                    IDbDataParameter[] a = _daoImpl.CreateIDbDataParameter(cmd, psIndex);
                    int index = 0;
                    if (AccountNo != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[index], "ACCOUNT_NBR", AccountNo);
                        index++;
                    }
                    if (FleetNo > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[index], "FL_NBR", FleetNo);
                        index++;
                    }
                    if (FleetExpYyCc > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[index], "FL_EXP_CCYY", FleetExpYyCc);
                        index++;
                    }
                    if (FleetExpMm > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[index], "FL_EXP_MM", FleetExpMm);
                        index++;
                    }
                    if (SuppNo != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[index], "SUP_NBR", SuppNo);
                        index++;
                    }
                    // The count runs on the filtered statement before the ORDER BY is added, with
                    // the same parameter array that the page query uses.
                    if (totalCount == -1)
                    {
                        totalCount = _daoImpl.givePagedCount(conn, a, sqlQuery);
                    }
                    // The default ordering is both appended to the statement and passed separately
                    // to givePaged. givePaged receives the full statement, the page position, the
                    // page size and the total count, and returns the command the adapter fills
                    // from.
                    string defaultOrderClause = " ORDER BY ACCOUNT_NBR,FL_EXP_CCYY DESC,FL_NBR,FL_EXP_MM,SUP_NBR";
                    sqlQuery = sqlQuery + defaultOrderClause;
                    adapter.SelectCommand = _daoImpl.givePaged(conn, a, sqlQuery, currentindex,
                        count, defaultOrderClause, "", totalCount);
                    adapter.Fill(returnDS);
                }
                catch (Exception sqlEx)
                {
                    logger.fatal("Exception occured in SupplementDaoSql.fetchSupplementForErrorCorrectionWithPaging() -Data[" + SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + sqlEx.Message);

                    throw new Exception("Exception @ SupplementDaoSql.fetchSupplementForErrorCorrectionWithPaging() @ " + sqlEx.Message, sqlEx);
                }
                finally
                {
                    if (conn != null)
                        conn.Close();
                    if (returnDS != null)
                        returnDS.Dispose();
                }
                logger.debug("Exiting SupplementDaoSql.fetchSupplementForErrorCorrectionWithPaging()");
                return returnDS;
            }
            #endregion
            #region getSupplementDSRowCountForInquiry

            /// <summary>
            /// Counts supplements joined to their fleet rows for the inquiry screen, excluding
            /// SUP_TYPE_IND 'AFF'. Each of the seven arguments is ignored only when exactly -1, so
            /// a fleet_no of 0 is a real filter here, unlike in the error-correction fetches. tin
            /// and usdotno filter columns of the fleet table B; the other arguments filter the
            /// supplement table A.
            /// </summary>
            public int getSupplementDSRowCountForInquiry(int account_nbr, short fleet_no, short fleet_exp_ccyy,
                short supp_no, int invoiceno, int tin, int usdotno)
            {
                IDbConnection conn = null;
                IDbCommand cmd = null;


                int totalCounts = 0;
                logger.debug("Entering  in SupplementDaoSql.getSupplementDSRowCountForInquiry()");
                Dictionary<string, object> data = new Dictionary<string, object>();
                data.Add("account_nbr", account_nbr);
                data.Add("fleet_no", fleet_no);
                data.Add("fleet_exp_ccyy", fleet_exp_ccyy);
                data.Add("supp_no", supp_no);
                data.Add("invoiceno", invoiceno);
                data.Add("tin", tin);
                data.Add("usdotno", usdotno);
                try
                {

                    string selectColumn = " SELECT COUNT (1)";
                    // The four join conditions on account, fleet, expiry year and month tie each
                    // supplement to its fleet rows before any optional filter is appended.
                    string FromWhereClause = " FROM " + SCHEMA_TRANS + ".MCS_IR_SUP A,"+ SCHEMA_TRANS + @".MCS_IR_FL B
                     WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR 
                     AND A.FL_NBR = B.FL_NBR 
                     AND A.FL_EXP_CCYY = B.FL_EXP_CCYY 
                     AND A.FL_EXP_MM = B.FL_EXP_MM ";
                    // psIndexCounts counts the clauses and sizes the array; psIndex starts at 0
                    // and serves only as the fill cursor in the second pass.
                    int psIndex = 0;
                    int psIndexCounts = 0;
                    if (account_nbr != -1)
                    {
                        FromWhereClause = ConcateSqlQueryUtil.concateSqlQuery(FromWhereClause, " A.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                        psIndexCounts++;
                    }
                    if (fleet_no != -1)
                    {
                        FromWhereClause = ConcateSqlQueryUtil.concateSqlQuery(FromWhereClause, " A.FL_NBR = @FL_NBR_IN ");
                        psIndexCounts++;
                    }
                    if (fleet_exp_ccyy != -1)
                    {
                        FromWhereClause = ConcateSqlQueryUtil.concateSqlQuery(FromWhereClause, " A.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                        psIndexCounts++;
                    }
                    if (supp_no != -1)
                    {
                        FromWhereClause = ConcateSqlQueryUtil.concateSqlQuery(FromWhereClause, " A.SUP_NBR = @SUP_NBR_IN ");
                        psIndexCounts++;
                    }
                    if (invoiceno != -1)
                    {
                        FromWhereClause = ConcateSqlQueryUtil.concateSqlQuery(FromWhereClause, " A. INVOICE_NBR = @INV_NBR_IND_IN ");
                        psIndexCounts++;
                    }
                    if (tin != -1)
                    {
                        // These two clauses test the fleet table B, so they depend on the join
                        // above.
                        FromWhereClause = ConcateSqlQueryUtil.concateSqlQuery(FromWhereClause, "B.TIN = @TIN_IN");
                        psIndexCounts++;
                    }
                    if (usdotno != -1)
                    {
                        FromWhereClause = ConcateSqlQueryUtil.concateSqlQuery(FromWhereClause, "B.USDOT_NBR = @USDOT_NBR_IN");
                        psIndexCounts++;
                    }
                    // The 'AFF' exclusion is appended last with its own AND, after every optional
                    // filter.
                    FromWhereClause += " AND SUP_TYPE_IND !='AFF'";
                    string SQL_GET_SUPP_FOR_INQIRY_ROW_COUNT = selectColumn + FromWhereClause;
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_SUPP_FOR_INQIRY_ROW_COUNT);
                    // With every argument at -1, psIndexCounts is 0 and an empty array is created;
                    // the statement then holds only the join and the 'AFF' exclusion.
                    IDbDataParameter[] a = _daoImpl.CreateIDbDataParameter(cmd, psIndexCounts);
                    if (account_nbr != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[psIndex], "ACCOUNT_NBR_IN", account_nbr);
                        psIndex++;
                    }
                    if (fleet_no != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[psIndex], "FL_NBR_IN", fleet_no);
                        psIndex++;
                    }
                    if (fleet_exp_ccyy != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[psIndex], "FL_EXP_CCYY_IN", fleet_exp_ccyy);

                        psIndex++;
                    }
                    if (supp_no != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[psIndex], "SUP_NBR_IN", supp_no);
                        psIndex++;
                    }
                    if (invoiceno != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[psIndex], "INV_NBR_IND_IN", invoiceno);
                        psIndex++;
                    }
                    if (tin != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[psIndex], "TIN_IN", tin);
                        psIndex++;
                    }
                    if (usdotno != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[psIndex], "USDOT_NBR_IN", usdotno);
                        psIndex++;
                    }

                    // The count comes from _daoImpl.givePagedCount, which is given the connection,
                    // the parameter array and the count statement; cmd itself is never executed
                    // here.
                    totalCounts = _daoImpl.givePagedCount(conn, a,SQL_GET_SUPP_FOR_INQIRY_ROW_COUNT);

                }
                catch (Exception sqlEx)
                {
                    logger.fatal("Exception occured in SupplementDaoSql.getSupplementDSRowCountForInquiry()" +
                        "-Data[" + SerializationUtil.GiveStringOfParas(data) + "]@ " + sqlEx);

                    throw new Exception("Exception @ SupplementDaoSql.getSupplementDSRowCountForInquiry() @ " + sqlEx.Message, sqlEx);
                }
                finally
                {

                    // Both objects are null-checked because an exception may arise before either
                    // one is created.
                    if (conn != null)
                        conn.Close();
                    if (cmd != null)
                        cmd.Dispose();

                }

                logger.debug("exiting SupplementDaoSql.getSupplementDSRowCountForInquiry()");
                return totalCounts;
            }

            #endregion

            #region getSupplementForInqiry

            /// <summary>
            /// Returns the supplement for one account, fleet, expiry year and month, using the
            /// fixed statement GET_SUPP_FOR_INQIRY. All four values are always bound, including any
            /// -1, so this method has no "skip filter" case. If several rows match, each overwrites
            /// objSupp and the last one read is returned; with no rows the result is null.
            /// </summary>
            public SupplementDto getSupplementForInqiry(int accountNo, short FleetNo, short FleetExpYyCc, short FleetExpMm)
            {
                logger.debug("Entering SupplementDao.getSupplementForInqiry()");

                SupplementDto objSupp = null;
                IDataReader rs = null;
                IDbConnection conn = null;
                IDbCommand cmd = null;
                Dictionary<string, object> data = new Dictionary<string, object>();

                data.Add("accountNo", accountNo);
                data.Add("FleetNo", FleetNo);
                data.Add("FleetExpYyCc", FleetExpYyCc);
                data.Add("FleetExpMm", FleetExpMm);
                try
                {
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, GET_SUPP_FOR_INQIRY);
                    // Exactly four parameters, bound by position in the same order as their names.
                    IDbDataParameter[] a = _daoImpl.CreateIDbDataParameter(cmd, 4);

                    _daoImpl.PopulateIDbDataParameter(a[0], "ACCOUNT_NBR_IN", accountNo);
                    _daoImpl.PopulateIDbDataParameter(a[1], "FL_NBR_IN", FleetNo);
                    _daoImpl.PopulateIDbDataParameter(a[2], "FL_EXP_CCYY_IN", FleetExpYyCc);
                    _daoImpl.PopulateIDbDataParameter(a[3], "FL_EXP_MM_IN", FleetExpMm);
                    _daoImpl.AddRange(cmd, a);

                    rs = cmd.ExecuteReader();
                    while (rs.Read())
                    {
                        // Only the most recent row is kept; earlier rows are mapped and then
                        // discarded.
                        objSupp = rsToDto(rs);
                    }
                }
                catch (Exception sqlEx)
                {
                    logger.fatal("Exception occured in SupplementDaoSql.getSupplementForInqiry()" +
                        "-Data[" + SerializationUtil.GiveStringOfParas(data) + "] " + sqlEx);

                    throw new Exception("Exception @ SupplementDaoSql.getSupplementForInqiry() @ " + sqlEx.Message, sqlEx);
                }
                finally
                {
                    if (conn != null)
                        conn.Close();
                    if (rs != null)
                        rs.Close();
                }
                logger.debug("Exiting SupplementDaoSql.getSupplementForInqiry()");
                return objSupp;
            }
            #endregion
            #region  getSupplementDSforReprintInvoiceCount
            /// <summary>
            /// Counts supplements for invoice reprint, excluding statuses 'O', 'F' and 'D' and
            /// types 'AFF' and 'REI'. Each of the six filters is skipped only when its argument is
            /// exactly -1. The count is read from the RecordCount column of the executed statement.
            /// </summary>
            public int getSupplementDSforReprintInvoiceCount(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_Exp_Mm,
                short supp_no, int invoiceNo)
            {
                IDataReader rs = null;
                IDbConnection conn = null;
                IDbCommand cmd = null;
                int totalRecordCount = 0;
                logger.debug("Entering  in SupplementDaoSql.getSupplementDSforReprintInvoiceCount()");
                Dictionary<string, object> data = new Dictionary<string, object>();
                data.Add("account_nbr", account_nbr);
                data.Add("fleet_no", fleet_no);
                data.Add("fleet_exp_ccyy", fleet_exp_ccyy);
                data.Add("fleet_Exp_Mm", fleet_Exp_Mm);
                data.Add("supp_no", supp_no);
                data.Add("invoiceNo", invoiceNo);
                try
                {

                    string selectColumn = " SELECT COUNT(*) AS RecordCount";
                    string FromClause = " FROM " + SCHEMA_TRANS + ".MCS_IR_SUP A";
                    // tempDeliminator is empty for the first clause and a single space for every
                    // later one. Unlike in the other methods, each result of concateSqlQuery is
                    // appended to FromClause rather than assigned to it.
                    string tempDeliminator = "";

                    int psIndex = 0;
                    int psIndexCounts = 0;

                    if (account_nbr != -1)
                    {
                        FromClause += ConcateSqlQueryUtil.concateSqlQuery(tempDeliminator, " A.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                        tempDeliminator = " ";
                        psIndexCounts++;
                    }
                    if (fleet_no != -1)
                    {
                        FromClause += ConcateSqlQueryUtil.concateSqlQuery(tempDeliminator, " A.FL_NBR = @FL_NBR_IN ");
                        tempDeliminator = " ";
                        psIndexCounts++;
                    }
                    if (fleet_exp_ccyy != -1)
                    {
                        FromClause += ConcateSqlQueryUtil.concateSqlQuery(tempDeliminator, " A.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                        tempDeliminator = " ";
                        psIndexCounts++;
                    }
                    if (fleet_Exp_Mm != -1)
                    {
                        FromClause += ConcateSqlQueryUtil.concateSqlQuery(tempDeliminator, " A.FL_EXP_MM = @FL_EXP_MM_IN ");
                        tempDeliminator = " ";
                        psIndexCounts++;
                    }
                    if (supp_no != -1)
                    {
                        FromClause += ConcateSqlQueryUtil.concateSqlQuery(tempDeliminator, " A.SUP_NBR = @SUP_NBR_IN ");
                        tempDeliminator = " ";
                        psIndexCounts++;
                    }
                    if (invoiceNo != -1)
                    {
                        FromClause += ConcateSqlQueryUtil.concateSqlQuery(tempDeliminator, " A.INVOICE_NBR = @INVOICE_NBR ");
                        tempDeliminator = " ";
                        psIndexCounts++;
                    }
                    // The status and type exclusions are always appended, whatever filters were
                    // given.
                    FromClause += " AND SUP_STAT_IND NOT IN ('O','F','D') AND SUP_TYPE_IND NOT IN ('AFF','REI')";
                    string SQL_GET_SUPP_FOR_INQIRY_ROW_COUNT = selectColumn + FromClause;
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_SUPP_FOR_INQIRY_ROW_COUNT);
                    // As in the other queries, psIndexCounts sizes the array and psIndex walks it,
                    // so both passes must keep the same conditions and order. INVOICE_NBR is bound
                    // under the same name its clause uses.
                    IDbDataParameter[] a = _daoImpl.CreateIDbDataParameter(cmd, psIndexCounts);
                    if (account_nbr != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[psIndex], "ACCOUNT_NBR_IN", account_nbr);
                        psIndex++;
                    }
                    if (fleet_no != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[psIndex], "FL_NBR_IN", fleet_no);
                        psIndex++;
                    }
                    if (fleet_exp_ccyy != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[psIndex], "FL_EXP_CCYY_IN", fleet_exp_ccyy);
                        psIndex++;
                    }
                    if (fleet_Exp_Mm != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[psIndex], "FL_EXP_MM_IN", fleet_Exp_Mm);
                        psIndex++;
                    }
                    if (supp_no != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[psIndex], "SUP_NBR_IN", supp_no);
                        psIndex++;
                    }
                    if (invoiceNo != -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[psIndex], "INVOICE_NBR", invoiceNo);
                        psIndex++;
                    }
                    _daoImpl.AddRange(cmd, a);
                    rs = cmd.ExecuteReader();
                    // A single aggregate row is expected. A DBNull count maps to 0, and if no row
                    // is read totalRecordCount keeps its initial 0.
                    while (rs.Read())
                    {
                        totalRecordCount = rs["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(rs["RecordCount"]);
                    }
                }
                catch (Exception sqlEx)
                {
                    logger.fatal("Exception occured in SupplementDaoSql.getSupplementDSforReprintInvoiceCount()" +
                        "-Data[" + SerializationUtil.GiveStringOfParas(data) + "]@ " + sqlEx);

                    throw new Exception("Exception @ SupplementDaoSql.getSupplementDSforReprintInvoiceCount() @ " + sqlEx.Message, sqlEx);
                }
                finally
                {
                    // Here the reader is closed first, then the command and then the connection.
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();

                }

                logger.debug("exiting SupplementDaoSql.getSupplementDSforReprintInvoiceCount()");
                return totalRecordCount;
            }
            #endregion
            #region searchOpenSupplements	
            /// <summary>
            /// Returns every supplement whose status is 'O' in any letter case, narrowed by the
            /// given keys. accountNbr, fleetNo and fleetExpCcyy filter only when positive. suppNo
            /// filters when zero or more, so 0 is a valid supplement number here and any negative
            /// value disables that filter. No ORDER BY is added, so rows come back in whatever
            /// order the database returns them.
            /// </summary>
            public SupplementDto[] searchOpenSupplements(int accountNbr, short fleetNo, short fleetExpCcyy, short suppNo)
            {
                IDbConnection conn = null;
                IDbCommand cmd = null;
                IDataReader rs = null;
                SupplementDto supp = null;
                ArrayList returnArray = new ArrayList();
                logger.debug("Entering  in SupplementDaoSql.searchOpenSupplements()");
                Dictionary<string, object> data = new Dictionary<string, object>();
                data.Add("account_nbr", accountNbr);
                data.Add("fleet_no", fleetNo);
                data.Add("fleet_exp_ccyy", fleetExpCcyy);
                data.Add("supp_no", suppNo);
                try
                {

                    string SQL_FOR_OPEN_SUPP = "";
                    // The base statement already carries a WHERE condition, and the optional
                    // clauses are appended to it through concateSqlQuery.
                    SQL_FOR_OPEN_SUPP = "SELECT * FROM " + SCHEMA_TRANS +
                        ".MCS_IR_SUP WHERE UPPER(SUP_STAT_IND) = 'O'";

                    int psIndex = 0;
                    if (accountNbr > 0)
                    {
                        SQL_FOR_OPEN_SUPP = ConcateSqlQueryUtil.concateSqlQuery(SQL_FOR_OPEN_SUPP, "ACCOUNT_NBR = @ACCOUNT_NBR_IN");
                        psIndex++;
                    }
                    if (fleetNo > 0)
                    {
                        SQL_FOR_OPEN_SUPP = ConcateSqlQueryUtil.concateSqlQuery(SQL_FOR_OPEN_SUPP, "FL_NBR = @FL_NBR_IN");
                        psIndex++;
                    }
                    if (fleetExpCcyy > 0)
                    {
                        SQL_FOR_OPEN_SUPP = ConcateSqlQueryUtil.concateSqlQuery(SQL_FOR_OPEN_SUPP, "FL_EXP_CCYY = @FL_EXP_CCYY_IN");
                        psIndex++;
                    }
                    if (suppNo > -1)
                    {
                        SQL_FOR_OPEN_SUPP = ConcateSqlQueryUtil.concateSqlQuery(SQL_FOR_OPEN_SUPP, "SUP_NBR = @SUP_NBR_IN");
                        psIndex++;
                    }

                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, SQL_FOR_OPEN_SUPP);
                    // Example: accountNbr 100, fleetNo 0, fleetExpCcyy 0 and suppNo 0 give two
                    // clauses. The array a then has length 2, with ACCOUNT_NBR_IN in a[0] and
                    // SUP_NBR_IN in a[1].
                    IDbDataParameter[] a = _daoImpl.CreateIDbDataParameter(cmd, psIndex);
                    int index = 0;
                    if (accountNbr > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[index], "ACCOUNT_NBR_IN", accountNbr);
                        index++;
                    }
                    if (fleetNo > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[index], "FL_NBR_IN", fleetNo);
                        index++;
                    }
                    if (fleetExpCcyy > 0)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[index], "FL_EXP_CCYY_IN", fleetExpCcyy);
                        index++;
                    }
                    if (suppNo > -1)
                    {
                        _daoImpl.PopulateIDbDataParameter(a[index], "SUP_NBR_IN", suppNo);
                        index++;
                    }
                    _daoImpl.AddRange(cmd, a);
                    rs = cmd.ExecuteReader();
                    while (rs.Read())
                    {
                        supp = rsToDto(rs);
                        returnArray.Add(supp);
                    }
                }
                catch (Exception sqlEx)
                {
                    logger.fatal("Exception occured in SupplementDaoSql.searchOpenSupplements()" +
                        "-Data[" + SerializationUtil.GiveStringOfParas(data) + "]@ " + sqlEx);

                    throw new Exception("Exception @ SupplementDaoSql.searchOpenSupplements() @ " + sqlEx.Message, sqlEx);
                }
                finally
                {
                    if (conn != null)
                        conn.Close();
                    if (rs != null)
                        rs.Close();
                }
                // TrimToSize only reduces the list's capacity. The typed ToArray then builds a
                // SupplementDto array from the collected items, which is empty when nothing
                // matched.
                returnArray.TrimToSize();
                logger.debug("exiting SupplementDaoSql.searchOpenSupplements()");
                return (SupplementDto[])returnArray.ToArray(typeof(SupplementDto));
            }
            #endregion
            #endregion
        }
    }
