/*
 * Builds and runs SQL against the supplement tables for SupplementDaoSql. Two methods are paged
 * searches that return DataSets, two read rows into SupplementDto arrays, and one runs an update.
 * Each method appends one clause per supplied filter and counts those clauses. It then asks
 * _daoImpl for a parameter array of exactly that size and fills the array in the same order before
 * running the command. Every method opens its own connection through _daoImpl and closes it in
 * finally. On failure it logs at fatal level and throws a new Exception that wraps the original.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public partial class SupplementDaoSql : BasicDao, SupplementDao
    {
        #region Methods
        /// <summary>
        /// Returns one page of grouped supplement rows filtered by the given keys. accountNbr,
        /// flNbr, flExpYear and flExpMm filter only when above zero, but supNbr filters whenever it
        /// is not -1, so supplement number 0 is a real filter. totalCount is in/out: -1 makes the
        /// method compute the total row count, and any other value is reused unchanged.
        /// </summary>
        public DataSet searchSupplementsByType(int accountNbr, short flNbr, short flExpYear, short flExpMm,
                                                short supNbr, string[] suppStatus, string[] suppType, string[] srvcType,
                                                int currentIndex, string sortExpression,
                                                SortDirection sortDirection, int count, ref int totalCount)
        {
            ArrayList retrieveList = new ArrayList();
            IDataReader resultSet = null;
            DataSet transDS = new DataSet();
            IDbDataAdapter da = null;
            IDbConnection conn = null;
            IDbCommand command = null;
            int noOfParams = 0;
            logger.debug("Entering in SupplementDaoSql.searchSupplementsByType");
            // Any direction other than ASC sorts descending.
            string sortDir = (sortDirection == SortDirection.ASC) ? "ASC" : "DESC";
            String query = GET_SUPP_FOR_VIN_CORR;
            // The three array filters are appended before the try block, so a null array throws
            // here without the fatal log or the wrapping below. An empty array adds no clause.
            if (suppType.Length > 0)
            {
                query += _daoImpl.addQueryArray("AND S.SUP_TYPE_IND", suppType, true);
            }
            if (suppStatus.Length > 0)
            {
                query += _daoImpl.addQueryArray("AND S.SUP_STAT_IND", suppStatus, true);
            }
            if (srvcType.Length > 0)
            {
                query += _daoImpl.addQueryArray("AND VS.SRVC_TYPE_IND", srvcType, true);
            }
            
            try
            {
                // i is the write position into arrParams. It advances once per supplied filter, in
                // the same order the clauses are added, so the array fills without gaps.
                int i = 0;
                da = _daoImpl.CreateIDbDataAdapter();

                // noOfParams counts only named-parameter clauses. The year window in the else
                // branch is written as literals, so it adds no parameter.
                if (accountNbr > 0)
                {
                    query += " AND S.ACCOUNT_NBR = @ACCOUNT_NBR_IN ";
                    noOfParams++;
                }
                if (flNbr > 0)
                {
                    query += "AND S.FL_NBR = @FL_NBR_IN ";
                    noOfParams++;
                }
                if (flExpYear > 0)
                {
                    query += "AND S.FL_EXP_CCYY = @FL_EXP_CCYY_IN ";
                    noOfParams++;
                }
                else
                {
                    // With no expiry year given, the search is limited to a window around the
                    // current year plus 2099. In 2024, for example, the list is 2023, 2024, 2025,
                    // 2026, 2027, 2028 and 2099; AddYears(4) gives the fourth year ahead.
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, "S.FL_EXP_CCYY IN ( " + (DateTime.Now.Year - 1) + ", " + (DateTime.Now.Year) + ", " + (DateTime.Now.Year + 1) + ", " + (DateTime.Now.Year + 2) + ", " + (DateTime.Now.Year + 3) + "," + (DateTime.Now.AddYears(4).Year) + "," + 2099 + " )");
                }
                if (flExpMm > 0)
                {
                    query += "AND S.FL_EXP_MM = @FL_EXP_MM_IN ";
                    noOfParams++;
                }
                if (supNbr != -1)
                {
                    query += "AND S.SUP_NBR = @SUP_NBR_IN ";
                    noOfParams++;
                }
                // Grouping must follow every WHERE condition and precede ORDER BY, so any new
                // filter belongs above this line.
                query += " GROUP BY S.ACCOUNT_NBR, S.FL_NBR,S.FL_EXP_CCYY,S.FL_EXP_MM,S.SUP_NBR,S.SUP_STAT_IND, S.SUP_TYPE_IND, FL.CMV_FL_TYPE, FL.FL_CARRIER_TYPE_IND ";
                // The sort text goes straight into the SQL, so anything other than letters,
                // digits, underscore and dot is replaced with ACCOUNT_NBR. For example,
                // FL.CMV_FL_TYPE passes, while text containing a space or semicolon becomes
                // ACCOUNT_NBR. A null sortExpression skips this check.
                if (sortExpression != null && !Regex.IsMatch(sortExpression, "^[A-Za-z0-9_.]+$"))
                {
                    sortExpression = "ACCOUNT_NBR";
                }
                // The fixed tie-breakers after the chosen column keep the row order repeatable
                // from page to page. The same sortColumn text is passed to givePaged below, so it
                // has to stay a complete ORDER BY clause.
                string sortColumn = "  ORDER BY " + sortExpression + " " + sortDir + " ,FL_EXP_CCYY DESC,FL_NBR,FL_EXP_MM,SUP_NBR ";
                query += sortColumn;
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, query);
                // The array size must equal the number of placeholders added above. Example:
                // accountNbr 5, flNbr 0, flExpYear 2024, flExpMm 0 and supNbr -1 give noOfParams
                // 2, filled as [0] ACCOUNT_NBR_IN and [1] FL_EXP_CCYY_IN.
                IDbDataParameter[] arrParams = _daoImpl.CreateIDbDataParameter(command, noOfParams);
                if (accountNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(arrParams[i], "ACCOUNT_NBR_IN", accountNbr);
                    i++;
                }
                if (flNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(arrParams[i], "FL_NBR_IN", flNbr);
                    i++;
                }
                if (flExpYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(arrParams[i], "FL_EXP_CCYY_IN", flExpYear);
                    i++;
                }
                if (flExpMm > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(arrParams[i], "FL_EXP_MM_IN", flExpMm);
                    i++;
                }
                if (supNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(arrParams[i], "SUP_NBR_IN", supNbr);
                    i++;
                }

                // The count runs only when -1 is passed, and its result goes back to the caller
                // through ref for use on later pages.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, arrParams, query);
                }
                // givePaged receives the query, page position, page size, ORDER BY text and total
                // count. The command it returns becomes the adapter's select, and Fill loads that
                // page into transDS.
                da.SelectCommand = _daoImpl.givePaged(conn, arrParams, query, currentIndex, count, sortColumn, "", totalCount);
                da.Fill(transDS);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  SupplementDaoSql.searchSupplementsByType()- " + e.Message);
                // The original exception is kept as the inner exception. The log line records only
                // its message.
                throw new Exception("Exception @ SupplementDaoSql.searchSupplementsByType()@" + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (resultSet != null)
                    resultSet.Close();
            }
            logger.debug("Exiting SupplementDaoSql.searchSupplementsByType()");
            return transDS;
        }

        /// <summary>
        /// Reads MCS_IR_SUP rows of one supplement type that match the supplied keys and maps them
        /// to SupplementDto. Each key filters only when it is not -1. supp_no is compared with
        /// less-than, so supp_no 3 returns the matching supplements numbered below 3, not
        /// supplement 3 itself.
        /// </summary>
        public SupplementDto[] fetchSupplementForSupType(int account_nbr, short fleet_no, short fleet_exp_ccyy,
                                                         short fleet_exp_mm, short supp_no, string suppType)
        {
            logger.debug("entering SupplementDaoSql.fetchSupplementForSupType()");
            IDataReader dataReader = null;
            IDbConnection conn = null;
            IDbCommand command = null;
            ArrayList supplementList = new ArrayList();
            int count = 0;
            // logInfo is used only to write the inputs into the fatal log when the query fails.
            Dictionary<string, object> logInfo = new Dictionary<string, object>()
            {
                {"account_nbr", account_nbr },
                {"fleet_no", fleet_no },
                {"fleet_exp_ccyy", fleet_exp_ccyy },
                {"fleet_exp_mm", fleet_exp_mm },
                {"supp_no", supp_no },
                {"suppType", suppType }
            };
            try
            {
                string query = "" +
                       "SELECT   \r\n                    *                                      \r\n           FROM " + SCHEMA_TRANS + ".MCS_IR_SUP";

                // concateStr starts empty and becomes a single space after the first clause. It is
                // the text concateSqlQuery receives to join each new condition onto.
                string concateStr = "";
                int params_size = 0;
                if (account_nbr != -1)
                {
                    query += ConcateSqlQueryUtil.concateSqlQuery(concateStr, "ACCOUNT_NBR = @ACCOUNT_NBR_IN");
                    concateStr = " ";
                    params_size++;
                }
                if (fleet_no != -1)
                {
                    query += ConcateSqlQueryUtil.concateSqlQuery(concateStr, "FL_NBR = @FL_NBR_IN ");
                    concateStr = " ";
                    params_size++;
                }
                if (fleet_exp_ccyy != -1)
                {
                    query += ConcateSqlQueryUtil.concateSqlQuery(concateStr, "FL_EXP_CCYY = @FL_EXP_CCYY_IN");
                    concateStr = " ";
                    params_size++;
                }
                if (fleet_exp_mm != -1)
                {
                    query += ConcateSqlQueryUtil.concateSqlQuery(concateStr, "FL_EXP_MM = @FL_EXP_MM_IN");
                    concateStr = " ";
                    params_size++;
                }
                if (supp_no != -1)
                {
                    query += ConcateSqlQueryUtil.concateSqlQuery(concateStr, "SUP_NBR < @SUP_NBR_IN ");
                    concateStr = " ";
                    params_size++;
                }
                // The type condition is always appended and always counted, so params_size is at
                // least 1 and the type parameter always takes the last slot.
                query = query + " AND SUP_TYPE_IND = @SUP_TYPE_IND_IN";
                params_size++;
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, query);
                // Slots are filled below in the same order the conditions were appended, with
                // count marking the next free slot.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, params_size);

                if (account_nbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[count++], "ACCOUNT_NBR_IN", account_nbr);
                }

                if (fleet_no != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[count++], "FL_NBR_IN", fleet_no);
                }

                if (fleet_exp_ccyy != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[count++], "FL_EXP_CCYY_IN", fleet_exp_ccyy);
                }

                if (fleet_exp_mm != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[count++], "FL_EXP_MM_IN", fleet_exp_mm);
                }

                if (supp_no != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[count++], "SUP_NBR_IN", supp_no);
                }
                // count is not advanced because this is the final slot. A null suppType is sent as
                // an empty string.
                _daoImpl.PopulateIDbDataParameter(parms[count], "SUP_TYPE_IND_IN", suppType ?? "");
                _daoImpl.AddRange(command, parms);
                dataReader = command.ExecuteReader();
                while (dataReader.Read())
                {
                    SupplementDto supplementDto = new SupplementDto();
                    // Each row is converted by rsToDto and kept in read order.
                    supplementDto = rsToDto(dataReader);
                    supplementList.Add(supplementDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  SupplementDaoSql.fetchSupplementForSupType() -Data[" + SerializationUtil.GiveStringOfParas(logInfo) + "] Exception @ " + e);
                throw new Exception("Exception @ SupplementDaoSql.fetchSupplementForSupType() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (dataReader != null)
                    dataReader.Close();
            }
            // With no matching rows the method returns an empty array rather than null.
            supplementList.TrimToSize();
            logger.debug("exiting SupplementDaoSql.fetchSupplementForSupType()");
            return (SupplementDto[])supplementList.ToArray(typeof(SupplementDto));
        }

        /// <summary>
        /// Returns supplements for one account, fleet number and fleet-expiry year, using
        /// SEARCH_NON_PAID_SUPPLEMENT as the base query. Those three parameters are always bound,
        /// so the base query has to use all three placeholders. A supNo of zero or more narrows the
        /// result to that supplement number; a negative supNo returns every supplement matching the
        /// other keys.
        /// </summary>
        public SupplementDto[] searchNonPaidSupplement(int accountNo, short fleetNo, short fltExpYear,
                                                       short supNo)
        {
            logger.debug("Entering SupplementDaoSql.searchNonPaidSupplement()");
            IDbConnection conn = null;
            IDbCommand command = null;
            string query = SEARCH_NON_PAID_SUPPLEMENT;
            IDataReader resultset = null;
            SupplementDto suppDto = null;
            ArrayList retrieveList = new ArrayList();
            // The three fixed parameters take slots 0 to 2. The optional supplement number takes
            // slot 3 and raises the length to 4.
            int params_length = 3;
            Dictionary<string, object> logInfo = new Dictionary<string, object>()
            {
                {"accountNo", accountNo },
                {"fleetNo", fleetNo },
                {"fltExpYear", fltExpYear },                
                {"supNo",supNo }
            };
            try
            {
                if (supNo >= 0)
                {
                    query += " AND SUP_NBR = @SUP_NBR_IN ";
                    params_length++;
                }
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, query);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, params_length);
                _daoImpl.PopulateIDbDataParameter(parms[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(parms[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parms[2], "FL_EXP_CCYY_IN", fltExpYear);
                // Uses the same test as the clause above, so slot 3 exists whenever it is written.
                if (supNo >= 0)
                    _daoImpl.PopulateIDbDataParameter(parms[3], "SUP_NBR_IN", supNo);
                _daoImpl.AddRange(command, parms);
                resultset = command.ExecuteReader();
                while (resultset.Read())
                {
                    suppDto = rsToDto(resultset);
                    retrieveList.Add(suppDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  SupplementDaoSql.searchNonPaidSupplement()-Data[" + SerializationUtil.GiveStringOfParas(logInfo) + "]@" + e.Message);
                throw new Exception("Exception @ SupplementDaoSql.searchNonPaidSupplement()@" + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (resultset != null)
                    resultset.Close();
            }
            // No rows gives an empty array.
            retrieveList.TrimToSize();
            logger.debug("Exiting SupplementDaoSql.searchNonPaidSupplement()");
            return (SupplementDto[])retrieveList.ToArray(typeof(SupplementDto));
        }

        /// <summary>
        /// Runs UPDATE_SUPPLEMENT_ with ten parameters taken from supplementDto: the five key
        /// fields, last-update user and timestamp, status, office and port location. Parameter
        /// names, including OFFICE_ID and PORT_LOCATION without the _IN suffix, must match the
        /// statement's placeholders. The affected-row count is not checked, so an update that
        /// matches no row still returns normally.
        /// </summary>
        public void updateSupplementForCredential(SupplementDto supplementDto)
        {
            logger.debug("Entering at SupplementDaoSql.updateSupplementForCredential()");
            IDbConnection conn = null;
            IDbCommand command = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, UPDATE_SUPPLEMENT_);
                // The size 10 must equal the number of Populate calls below, so adding a field
                // means raising it.
                IDbDataParameter[] arrParams = _daoImpl.CreateIDbDataParameter(command, 10);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(arrParams[i], "ACCOUNT_NBR_IN", supplementDto.getAccountNbr());
                i++;
                _daoImpl.PopulateIDbDataParameter(arrParams[i], "FL_NBR_IN", supplementDto.getFltNbr());
                i++;
                _daoImpl.PopulateIDbDataParameter(arrParams[i], "FL_EXP_CCYY_IN", supplementDto.getFltExpCcYy());
                i++;
                _daoImpl.PopulateIDbDataParameter(arrParams[i], "FL_EXP_MM_IN", supplementDto.getFltExpMm());
                i++;
                _daoImpl.PopulateIDbDataParameter(arrParams[i], "SUP_NBR_IN", supplementDto.getSuppNbr());
                i++;
                _daoImpl.PopulateIDbDataParameter(arrParams[i], "LAST_UPD_USERID_IN", supplementDto.getLastUpdUserId());
                i++;
                _daoImpl.PopulateIDbDataParameter(arrParams[i], "LAST_UPD_TS_IN", supplementDto.getLastUpdTs());
                i++;
                _daoImpl.PopulateIDbDataParameter(arrParams[i], "SUP_STAT_IND_IN", supplementDto.getSuppStateInd());
                i++;
                _daoImpl.PopulateIDbDataParameter(arrParams[i], "OFFICE_ID", supplementDto.OfficeId);
                i++;
                // Tenth and last slot, index 9, so i is not advanced again.
                _daoImpl.PopulateIDbDataParameter(arrParams[i], "PORT_LOCATION", supplementDto.PortLocation);

                _daoImpl.AddRange(command, arrParams);

                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Logs the values InvokeMethods reads from the dto, together with the full
                // exception.
                logger.fatal("Exception occured at SupplementDaoSql.updateSupplementForCredential()-Data[" + SerializationUtil.InvokeMethods(supplementDto) + "] " + e.Message, e);
                throw new Exception("Exception @ SupplementDaoSql.updateSupplementForCredential() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (command != null)
                    command.Dispose();
            }
            logger.debug("Exiting from SupplementDaoSql.updateSupplementForCredential()");
        }


        /**
 * This method retrieves the invoices for searching as per the search criteria
 * entered.
 * @param CurrentIndex
 * @param BlockSize
 * @param SortExpression
 * @param SortDirection
 */
        public DataSet getSupplementDSforReprintInvoice(int CurrentIndex, int BlockSize, string SortExpression,
                                                        SortDirection SortDirection, int account_nbr, short fleet_no,
                                                        short fleet_exp_ccyy, short fleet_Exp_Mm, short supp_no, int invoiceNo)
        {
            // Returns one page of invoiced supplements for reprint, joining MCS_IR_SUP as A with
            // MCS_IR_FL as F on account, fleet number, expiry year and expiry month. Each filter
            // applies only when it is not -1, while INVOICE_NBR != 0 is always added. Rows with
            // status O, F or D, or with type AFF or REI, are excluded.
            DataSet transDS = new DataSet();
            IDbConnection conn = null;
            IDbCommand command = null;
            logger.debug("Entering  in SupplementDaoSql.getSupplementDSforReprintInvoice()");
            string sortDir = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";
            // Unlike searchSupplementsByType, a dot is rejected here because the table alias is
            // added below. Invalid text falls back to ACCOUNT_NBR.
            if (SortExpression != null && !Regex.IsMatch(SortExpression, "^[A-Za-z0-9_]+$"))
            {
                SortExpression = "ACCOUNT_NBR";
            }
            // The two fleet columns are read from F and every other column from A. For example,
            // CMV_FL_TYPE becomes " F.CMV_FL_TYPE" and SUP_NBR becomes " A.SUP_NBR". Sorting on
            // CMV_FL_TYPE therefore uses the raw column, not the IRP/CMV label computed in the
            // select.
            if (StringUtil.equalsIgnoreCaseOr(SortExpression, new string[] { "CMV_FL_TYPE", "FL_CARRIER_TYPE_IND" }))
            {
                SortExpression = " F." + SortExpression;
            }
            else
            {
                SortExpression = " A." + SortExpression;
            }
            // Built after the rewrite above, so a failure logs the prefixed sort expression.
            Dictionary<string, object> logInfo = new Dictionary<string, object>()
            {
                {"CurrentIndex",CurrentIndex },
                {"BlockSize",BlockSize },
                {"SortExpression",SortExpression },
                {"SortDirection",SortDirection },
                {"account_nbr",account_nbr },
                {"fleet_no",fleet_no },
                {"fleet_exp_ccyy",fleet_exp_ccyy},
                {"fleet_Exp_Mm",fleet_Exp_Mm },
                {"supp_no",supp_no}
            }; 
            try
            {
                // row_number numbers every matching row inside the CTE in the chosen order, so the
                // outer select can cut out one page by number. CMV_FL_TYPE is returned as 'IRP'
                // when the fleet type equals the IRP constant and as 'CMV' otherwise.
                string query = " WITH TempEntries AS "
+ "(SELECT row_number() over(ORDER BY " + SortExpression + " " + sortDir + ") row1"
+ ",A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY,A.FL_EXP_MM,A.SUP_NBR,A.SUP_TYPE_IND,A.INVOICE_NBR"
+ ", F.FL_CARRIER_TYPE_IND"
+ ",CASE WHEN F.CMV_FL_TYPE = '" + Utility.Standard.Util.Constants.CMV_FLEET_TYPES.IRP + "' THEN 'IRP' ELSE 'CMV' END AS CMV_FL_TYPE  ";

                // Written as a comma join; the equality conditions linking F to A are appended at
                // the end of query_end.
                string query_end = " FROM " + SCHEMA_TRANS + "." + "MCS_IR_SUP A " + "," + SCHEMA_TRANS + "." + "MCS_IR_FL F";

                string concateStr = "";
                int count = 0;
                int params_size = 0;
                IDbDataAdapter da = _daoImpl.CreateIDbDataAdapter();

                if (account_nbr != -1)
                {
                    query_end += ConcateSqlQueryUtil.concateSqlQuery(concateStr, " A.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    concateStr = " ";
                    params_size++;
                }
                // Added unconditionally, so concateStr is a space from here on and each later
                // filter is joined as a following condition.
                query_end += ConcateSqlQueryUtil.concateSqlQuery(concateStr, " A.INVOICE_NBR != 0 ");
                concateStr = " ";

                if (fleet_no != -1)
                {
                    query_end += ConcateSqlQueryUtil.concateSqlQuery(concateStr, " A.FL_NBR = @FL_NBR_IN ");
                    concateStr = " ";
                    params_size++;
                }

                if (fleet_exp_ccyy != -1)
                {
                    query_end += ConcateSqlQueryUtil.concateSqlQuery(concateStr, " A.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    concateStr = " ";
                    params_size++;
                }

                if (fleet_Exp_Mm != -1)
                {
                    query_end += ConcateSqlQueryUtil.concateSqlQuery(concateStr, " A.FL_EXP_MM = @FL_EXP_MM_IN ");
                    concateStr = " ";
                    params_size++;
                }

                if (supp_no != -1)
                {
                    query_end += ConcateSqlQueryUtil.concateSqlQuery(concateStr, " A.SUP_NBR = @SUP_NBR_IN ");
                    concateStr = " ";
                    params_size++;
                }

                if (invoiceNo != -1)
                {
                    query_end += ConcateSqlQueryUtil.concateSqlQuery(concateStr, " A.INVOICE_NBR = @INVOICE_NBR ");
                    concateStr = " ";
                    params_size++;
                }

                // These join conditions begin with AND, so they rely on the INVOICE_NBR condition
                // always being present before them.
                query_end += "\tAND F.ACCOUNT_NBR = A.ACCOUNT_NBR "
                + "AND F.FL_NBR = A.FL_NBR "
                + " AND F.FL_EXP_CCYY = A.FL_EXP_CCYY "
                + "AND F.FL_EXP_MM = A.FL_EXP_MM "
                + "AND SUP_STAT_IND NOT IN ('O','F','D') "
                + "AND SUP_TYPE_IND NOT IN ('AFF','REI')";

                // Pages are 1-based. With PageIndex 3 and PageSize 10, rows 21 through 30 are
                // returned; PageIndex 1 gives rows 1 through 10.
                string query1 = query + query_end + " )"
                + "SELECT *  FROM TempEntries WHERE row1 between ( @PageIndex - 1) * @PageSize + 1 "
                + "AND @PageIndex * @PageSize ";
                conn = _daoImpl.getDatabaseConnection();
                // Only the connection and command built on query1 below are used and closed. This
                // first pair is closed before being overwritten.
                command = _daoImpl.CreateIDbCommand(conn, query_end);
                command.Dispose();
                conn.Close();
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, query1);
                // The two extra slots hold PageIndex and PageSize, which always come after the
                // filter parameters.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, params_size + 2);

                if (account_nbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[count], "ACCOUNT_NBR_IN", account_nbr);
                    count++;
                }
                if (fleet_no != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[count], "FL_NBR_IN", fleet_no);
                    count++;
                }
                if (fleet_exp_ccyy != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[count], "FL_EXP_CCYY_IN", fleet_exp_ccyy);
                    count++;
                }
                if (fleet_Exp_Mm != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[count], "FL_EXP_MM_IN", fleet_Exp_Mm);
                    count++;
                }
                if (supp_no != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[count], "SUP_NBR_IN", supp_no);
                    count++;
                }
                if (invoiceNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[count], "INVOICE_NBR", invoiceNo);
                    count++;
                }
                // CurrentIndex and BlockSize supply the page bounds used in query1's final select.
                _daoImpl.PopulateIDbDataParameter(parms[count++], "PageIndex", CurrentIndex);
                _daoImpl.PopulateIDbDataParameter(parms[count++], "PageSize", BlockSize);
                _daoImpl.AddRange(command, parms);
                // A fresh adapter replaces the one created earlier. Its select command is the
                // query1 command with every parameter attached.
                da = _daoImpl.CreateIDbDataAdapter();
                da.SelectCommand = command;
                da.Fill(transDS);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  SupplementDaoSql.getSupplementDSforReprintInvoice() -Data[" + SerializationUtil.GiveStringOfParas(logInfo) + "] Exception @ " + e);
                throw new Exception("Exception @ SupplementDaoSql.getSupplementDSforReprintInvoice() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (command != null)
                    command.Dispose();
            }

            logger.debug("exiting SupplementDaoSql.getSupplementDSforReprintInvoice()");
            return transDS;
        }


        #endregion
    }
}
