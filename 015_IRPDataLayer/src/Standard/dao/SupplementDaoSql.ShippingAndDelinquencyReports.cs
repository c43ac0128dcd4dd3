/*
 * Builds and runs the SQL behind supplement shipping, search, delinquency and suspension listings
 * against the transaction schema's supplement and fleet tables. Results come back either as a
 * paged DataSet or as SupplementDto objects mapped by rsToDto. Each query method follows the same
 * path: assemble the query text, open a connection through _daoImpl, create a command and a
 * parameter array sized to what the text needs, fill the parameters in the order their
 * placeholders were added, then page or read the results. The two DataSet methods filter
 * optionally, skipping numeric arguments equal to -1 and empty strings, and pass caller sort text
 * through checkSortExpression first. Each query method closes its connection and disposes its
 * command in finally, logs on failure and rethrows wrapped in a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Utility.Standard.Dto;
using Utility.Standard.DataLayer.Abstract;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    #region SupplementDaoSql Class

    public partial class SupplementDaoSql : BasicDao, SupplementDao
    {
        /// <summary>
        /// Accepts a comma-separated list of column names, each optionally followed by ASC or DESC
        /// in any case. A name must start with a letter, underscore or '[' and may then contain
        /// letters, digits, underscores, dots and brackets. Whitespace is allowed only around
        /// names, keywords and commas. For example 'A.SUP_NBR desc, [FL_NBR]' matches, while
        /// 'SUP_NBR)' or '1=1' does not.
        /// </summary>
        private static readonly Regex SortExpressionPattern = new Regex(
            @"^\s*[A-Za-z_\[][A-Za-z0-9_.\[\]]*(\s+(ASC|DESC))?(\s*,\s*[A-Za-z_\[][A-Za-z0-9_.\[\]]*(\s+(ASC|DESC))?)*\s*$",
            RegexOptions.IgnoreCase);

        /// <summary>
        /// Throws ArgumentException when the text is non-blank and does not match
        /// SortExpressionPattern. Null, empty or whitespace-only text passes, so callers decide
        /// themselves what an absent sort means. Callers run it inside their try block, so a
        /// rejected expression is logged and rewrapped like any database error.
        /// </summary>
        private static void checkSortExpression(string sortExpression)
        {
            if (!string.IsNullOrWhiteSpace(sortExpression) && !SortExpressionPattern.IsMatch(sortExpression))
                throw new ArgumentException("Invalid sort expression");
        }

        /// <summary>
        /// Returns one page of supplements for the shipping report, each joined to its fleet row. A
        /// supplement is kept only if its status and type fall outside the excluded code lists and
        /// it has at least one vehicle supplement row with an invoice or sticker flag of 'Y'. Any
        /// key argument equal to -1 is left out of the filter. A totalCount of -1 on entry asks for
        /// the total to be computed and written back; any other value is passed to the pager
        /// unchanged, so a caller can compute it on the first page and reuse it.
        /// </summary>
        public DataSet getDataForShippingReport(int account_nbr, short fleet_no, short fleet_exp_ccyy, short supp_no,
                                                 short Fleet_Exp_Mm,                                           
                                                 int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,
                                                 ref int totalCount)
        {
            DataSet oDataSet = new DataSet();
            IDbConnection _conn = null;
            IDbCommand _iDbCommand = null;

            logger.debug("Entering  in SupplementDaoSql.getDataForShippingReport()");

            // Only SortDirection.ASC maps to ascending; every other value produces DESC.
            string sortDirectionParam = SortDirection == SortDirection.ASC ? "ASC" : "DESC";
            // paraMap only serialises the arguments into the fatal log entry when the query fails;
            // it plays no part in building or binding the query.
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("CurrentIndex", CurrentIndex);
            paraMap.Add("BlockSize", BlockSize);
            paraMap.Add("SortExpression", SortExpression);
            paraMap.Add("SortDirection", SortDirection);
            paraMap.Add("account_nbr", account_nbr);
            paraMap.Add("fleet_no", fleet_no);
            paraMap.Add("fleet_exp_ccyy", fleet_exp_ccyy);
            paraMap.Add("Fleet_Exp_Mm", Fleet_Exp_Mm);
            paraMap.Add("supp_no", supp_no);
            paraMap.Add("totalCount", totalCount);

            try
            {
                // Validated here, before SortExpression is concatenated into the ORDER BY clause
                // below; a rejected value ends up in the catch block.
                checkSortExpression(SortExpression);

                // The CASE reports 'IRP' only when the fleet's CMV_FL_TYPE is 'I', and 'RES' for
                // every other value including NULL. The two tables are listed with a comma, so
                // their join conditions are supplied later with the WHERE text.
                string queryStr =

                  "SELECT A.ACCOUNT_NBR,\r\n"
                + "                                          A.FL_NBR,\r\n"
                + "                                          A.FL_EXP_CCYY,\r\n"
                + "                                          A.FL_EXP_MM,\r\n"
                + "                                          A.SUP_NBR,\r\n"
                + "                                          A.SUP_TYPE_IND,\r\n"
                + "                                          F.FL_CARRIER_TYPE_IND,\r\n"
                + "                                          CASE\r\n"
                + "                                            WHEN F.CMV_FL_TYPE = 'I'\r\n"
                + "                                            THEN 'IRP'\r\n"
                + "                                            ELSE 'RES'\r\n"
                + "                                          END AS CMV_FL_TYPE\r\n"
                + "                                          FROM " + SCHEMA_TRANS + ".MCS_IR_SUP A , " + SCHEMA_TRANS + ".MCS_IR_FL F ";

                // whereCond starts empty and becomes a single space once any filter is appended.
                // It is passed as the first argument to ConcateSqlQueryUtil and is checked again
                // when the fixed conditions are added.
                string whereCond = "";

                #region "Where Clause"
                // parasCnt is the next free slot when binding, and count is the number of filters
                // added, which sizes the parameter array.
                int parasCnt = 0;
                int count = 0;

                IDbDataAdapter adapter = _daoImpl.CreateIDbDataAdapter();

                // Each filter here must have a binding block in Set Parameters with the identical
                // test and in the same order. parasCnt hands out array slots one after another and
                // count fixes the array length. Example: account_nbr 1234 with every other key -1
                // gives count 1 and a single ACCOUNT_NBR_IN parameter in slot 0.
                if (account_nbr != -1)
                {
                    queryStr += ConcateSqlQueryUtil.concateSqlQuery(whereCond, " A.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");                    
                    whereCond = " ";
                    count += 1;
                }
                if (fleet_no != -1)
                {
                    queryStr += ConcateSqlQueryUtil.concateSqlQuery(whereCond, " A.FL_NBR = @FL_NBR_IN ");                    
                    whereCond = " ";
                    count += 1;
                }
                if (fleet_exp_ccyy != -1)
                {
                    queryStr += ConcateSqlQueryUtil.concateSqlQuery(whereCond, " A.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");                    
                    whereCond = " ";
                    count += 1;
                }
                if (Fleet_Exp_Mm != -1)
                {
                    queryStr += ConcateSqlQueryUtil.concateSqlQuery(whereCond, " A.FL_EXP_MM = @FL_EXP_MM_IN ");                    
                    whereCond = " ";
                    count += 1;
                }
                if (supp_no != -1)
                {
                    queryStr += ConcateSqlQueryUtil.concateSqlQuery(whereCond, " A.SUP_NBR = @SUP_NBR_IN ");                    
                    whereCond = " ";
                    count += 1;
                }

                // The fleet join and fixed exclusions always begin with AND. When no filter was
                // added, whereCond is still empty and WHERE 1=1 is inserted first, so those ANDs
                // have a WHERE to follow. The EXISTS keeps only supplements with a vehicle
                // supplement row for the same four fleet keys and supplement number, an invoice or
                // sticker flag of 'Y', and a service type outside the listed codes.
                queryStr = queryStr + (whereCond == "" ? " WHERE 1=1" : "") + "  AND F.ACCOUNT_NBR     = A.ACCOUNT_NBR\r\n"
                + "                                          AND F.FL_NBR          = A.FL_NBR\r\n"
                + "                                          AND F.FL_EXP_CCYY     = A.FL_EXP_CCYY\r\n"
                + "                                          AND F.FL_EXP_MM       = A.FL_EXP_MM\r\n"
                + "                                          AND SUP_STAT_IND NOT IN ('O','I','F','D')\r\n"
                + "                                          AND SUP_TYPE_IND NOT IN ('AFF','REI','AUD') AND EXISTS\r\n"
                + "                                            (SELECT 1\r\n"
                + "                                            FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS\r\n"
                + "                                            WHERE A.ACCOUNT_NBR       = VS.ACCOUNT_NBR\r\n"
                + "                                            AND VS.FL_NBR             = A.FL_NBR\r\n"
                + "                                            AND VS.FL_EXP_CCYY        = A.FL_EXP_CCYY\r\n"
                + "                                            AND VS.FL_EXP_MM          = A.FL_EXP_MM\r\n"
                + "                                            AND VS.SUP_NBR            = A.SUP_NBR\r\n"
                + "                                            AND (VS.INV_ASSIGN_F       = 'Y' OR VS.STKR_ASSIGN_F ='Y')\r\n"                                
                + "                                            AND VS.SRVC_TYPE_IND NOT IN ('DEV','VCT','VCF','AXF'))";                            
                #endregion

                #region "Order by Clause"
                // The same clause is appended to the query text and also handed separately to
                // givePaged.
                string orderByClause = " ORDER BY " + SortExpression + " " + sortDirectionParam;
                #endregion

                // Listqry is the complete unpaged query; the count and the paged select are both
                // derived from it with the same parameter array.
                string Listqry = queryStr+orderByClause;
                _conn = _daoImpl.getDatabaseConnection();
                _iDbCommand = _daoImpl.CreateIDbCommand(_conn, Listqry);
                // One parameter per filter added above; with no filters the array is empty.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(_iDbCommand, count);


                #region "Set Parameters"
                if (account_nbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasCnt], "ACCOUNT_NBR_IN", account_nbr);
                    parasCnt++;
                }
                if (fleet_no != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasCnt], "FL_NBR_IN", fleet_no);
                    parasCnt++;
                }
                if (fleet_exp_ccyy != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasCnt], "FL_EXP_CCYY_IN", fleet_exp_ccyy);
                    parasCnt++;
                }
                if (Fleet_Exp_Mm != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasCnt], "FL_EXP_MM_IN", Fleet_Exp_Mm);
                    parasCnt++;
                }
                if (supp_no != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasCnt], "SUP_NBR_IN", supp_no);
                    parasCnt++;
                }

                // -1 on entry means the count is unknown. The computed value goes back to the
                // caller through the ref argument and is also used by givePaged below.
                if (totalCount == -1)
                    totalCount = _daoImpl.givePagedCount(_conn, paras, Listqry);

                #endregion
                adapter = _daoImpl.CreateIDbDataAdapter();
                // givePaged builds the select for rows starting at CurrentIndex, BlockSize rows at
                // a time, and Fill loads that page into oDataSet.
                adapter.SelectCommand = _daoImpl.givePaged(_conn, paras, Listqry, CurrentIndex, BlockSize, orderByClause, "", totalCount);
                adapter.Fill(oDataSet);

            }
            catch (Exception e)
            {
                // The log includes the serialised arguments. The rethrown Exception keeps the
                // original as InnerException and prefixes the method name to its message.
                logger.fatal(
                    "Exception in  SupplementDaoSql.getDataForShippingReport() -" +
                   "Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "] Exception @ " + e);
                throw new Exception("Exception @ SupplementDaoSql.getDataForShippingReport() @ " + e.Message, e);

            }
            finally
            {
                // Runs on success and on failure; the connection is closed first and then the
                // command is disposed.
                if (_conn != null)
                    _conn.Close();
                if (_iDbCommand != null)
                    _iDbCommand.Dispose();
            }
            logger.debug("exiting SupplementDaoSql.getDataForShippingReport()");
            return oDataSet;
        }



        /// <summary>
        /// Returns one page of supplements joined to their fleet, combining up to eleven optional
        /// filters. The eight numeric keys are skipped when -1, and the three string codes are
        /// skipped when null or empty. Here count is the page size handed to givePaged, not a row
        /// count. totalCount follows the same rule as the shipping report: -1 means compute it.
        /// Unlike getDataForShippingReport, the fleet join already sits in FromClause, so every
        /// filter is added to text that already holds a WHERE.
        /// </summary>
        public DataSet getSupplementDS(int account_nbr, short fleet_no, short fleet_exp_ccyy,
                                        short fleet_exp_mm, short supp_no, int invoiceno, int tin,
                                        int cvor, int currentindex, string sortExpression, SortDirection SortDirection,
                                        int count, ref int totalCount, string cmvFleettype, string SupplementStatus,
                                        string SupplementType)
        {
            DataSet oDataSet = new DataSet();
            IDbConnection _conn = null;
            IDbCommand _iDbCommand = null;
            IDbDataAdapter adapter = null;
            logger.debug("Entering  in SupplementDaoSql.getSupplementDS()");
            // Used only when calling givePaged; the ORDER BY appended to the query text carries
            // sortExpression alone.
            string SortDirectionParam = SortDirection == SortDirection.ASC ? "ASC" : "DESC";
            try
            {
                checkSortExpression(sortExpression);

                // The CASE labels a row 'IRP' when CMV_FL_TYPE equals
                // Constants.CMV_FLEET_TYPES.IRP, and 'CMV' otherwise, including NULL.
                string queryStr = "SELECT A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY,A.FL_EXP_MM,\r\n                 A.SUP_NBR,A.SUP_EFF_DT,A.SUP_STAT_IND,A.SUP_TYPE_IND,B.FL_CARRIER_TYPE_IND, CASE WHEN B.CMV_FL_TYPE = '" + Constants.CMV_FLEET_TYPES.IRP + "' THEN 'IRP' ELSE 'CMV' END CMV_FL_TYPE";

                // Because this text already holds the WHERE and the join conditions, the helper
                // below receives the growing clause itself as its first argument and returns the
                // extended text.
                string FromClause = " FROM " + SCHEMA_TRANS + ".MCS_IR_SUP A," + SCHEMA_TRANS + ".MCS_IR_FL B\r\n                     WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR \r\n                     AND A.FL_NBR = B.FL_NBR \r\n                     AND A.FL_EXP_CCYY = B.FL_EXP_CCYY \r\n                     AND A.FL_EXP_MM = B.FL_EXP_MM ";
                int parasCnt = 0;
                // whereCond counts the filters added and later sizes the parameter array.
                int whereCond = 0;
                adapter = _daoImpl.CreateIDbDataAdapter();

                #region "Where Clause"
                // As in the shipping report, each filter here needs a binding block in Set
                // Parameters with the identical test and in the same order. Example: supp_no 3 and
                // SupplementStatus 'X', with everything else absent, gives whereCond 2, SUP_NBR_IN
                // in slot 0 and SUP_STAT_IND in slot 1.
                if (account_nbr != -1)
                {
                    FromClause = ConcateSqlQueryUtil.concateSqlQuery(FromClause, " A.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    whereCond++;
                }
                if (fleet_no != -1)
                {
                    FromClause = ConcateSqlQueryUtil.concateSqlQuery(FromClause,
                                                                        " A.FL_NBR = @FL_NBR_IN ");
                    whereCond++;
                }
                if (fleet_exp_ccyy != -1)
                {
                    FromClause = ConcateSqlQueryUtil.concateSqlQuery(FromClause,
                                                                        " A.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    whereCond++;
                }
                if (fleet_exp_mm != -1)
                {
                    FromClause = ConcateSqlQueryUtil.concateSqlQuery(FromClause,
                                                                        " A.FL_EXP_MM = @FL_EXP_MM_IN ");
                    whereCond++;
                }
                if (supp_no != -1)
                {
                    FromClause = ConcateSqlQueryUtil.concateSqlQuery(FromClause,
                                                                        " A.SUP_NBR = @SUP_NBR_IN ");
                    whereCond++;
                }
                if (invoiceno != -1)
                {
                    // The binding below must use the placeholder name INV_NBR_IND_IN exactly as
                    // written here.
                    FromClause = ConcateSqlQueryUtil.concateSqlQuery(FromClause," A.INVOICE_NBR = @INV_NBR_IND_IN ");
                    whereCond++;
                }
                if (tin != -1)
                {
                    FromClause = ConcateSqlQueryUtil.concateSqlQuery(FromClause, " B.TIN = @TIN_IN ");
                    whereCond++;
                }
                if (cvor != -1)
                {
                    FromClause = ConcateSqlQueryUtil.concateSqlQuery(FromClause, " B.FL_CVOR = @FL_CVOR_IN ");
                    whereCond++;
                }
                // cmvFleettype is compared with B.FL_CARRIER_TYPE_IND. Only null and the empty
                // string skip the filter, so a whitespace-only value is still bound and compared.
                if (cmvFleettype != null && !cmvFleettype.Equals(""))
                {
                    FromClause = ConcateSqlQueryUtil.concateSqlQuery(FromClause, " (B.FL_CARRIER_TYPE_IND = @FL_CARRIER_TYPE_IND)");
                    whereCond++;
                }
                if (SupplementStatus != null && !SupplementStatus.Equals(""))
                {
                    FromClause = ConcateSqlQueryUtil.concateSqlQuery(FromClause, " (A.SUP_STAT_IND = @SUP_STAT_IND)");
                    whereCond++;
                }
                if (SupplementType != null && !SupplementType.Equals(""))
                {
                    FromClause = ConcateSqlQueryUtil.concateSqlQuery(FromClause, " (A.SUP_TYPE_IND = @SUP_TYPE_IND)");
                    whereCond++;
                }

                // The sort text is appended straight after the last condition; it was checked by
                // checkSortExpression at the top of the try block. Blank text adds no ORDER BY.
                if (!string.IsNullOrWhiteSpace(sortExpression))
                {
                    FromClause = FromClause + "ORDER BY " + sortExpression;
                }
                #endregion

                string Listqry = queryStr + FromClause;
                _conn = _daoImpl.getDatabaseConnection();
                _iDbCommand = _daoImpl.CreateIDbCommand(_conn, Listqry);
                // Sized from whereCond, so it holds exactly one parameter per filter added above.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(_iDbCommand, whereCond);

                #region "Set Parameters"
                if (account_nbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasCnt], "ACCOUNT_NBR_IN", account_nbr);
                    parasCnt++;
                }
                if (fleet_no != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasCnt], "FL_NBR_IN", fleet_no);
                    parasCnt++;
                }
                if (fleet_exp_ccyy != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasCnt], "FL_EXP_CCYY_IN", fleet_exp_ccyy);
                    parasCnt++;
                }
                if (fleet_exp_mm != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasCnt], "FL_EXP_MM_IN", fleet_exp_mm);
                    parasCnt++;
                }
                if (supp_no != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasCnt], "SUP_NBR_IN", supp_no);
                    parasCnt++;
                }
                if (invoiceno != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasCnt], "INV_NBR_IND_IN", invoiceno);
                    parasCnt++;
                }
                if (tin != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasCnt], "TIN_IN", tin);
                    parasCnt++;
                }
                if (cvor != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasCnt], "FL_CVOR_IN", cvor);
                    parasCnt++;
                }
                if (cmvFleettype != null && !cmvFleettype.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasCnt], "FL_CARRIER_TYPE_IND",
                                                      cmvFleettype);
                    parasCnt++;
                }
                if (SupplementStatus != null && !SupplementStatus.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasCnt], "SUP_STAT_IND",
                                                      SupplementStatus);
                    parasCnt++;
                }
                if (SupplementType != null && !SupplementType.Equals(""))
                {
                    _daoImpl.PopulateIDbDataParameter(paras[parasCnt], "SUP_TYPE_IND",
                        SupplementType);
                    parasCnt++;
                }



                // Same rule as the shipping report: only -1 runs a count query, and its result
                // goes back through the ref argument.
                if (totalCount == -1)
                    totalCount = _daoImpl.givePagedCount(_conn, paras, Listqry);

                #endregion

                // Pages from currentindex, count rows at a time, passing the sort column and
                // direction separately to the pager.
                adapter.SelectCommand = _daoImpl.givePaged(_conn, paras, Listqry, currentindex, count,
                                                           sortExpression, SortDirectionParam, totalCount);
                adapter.Fill(oDataSet);
            }
            catch (Exception e)
            {
                // This log records the exception message and the exception, but not the arguments.
                logger.fatal("Exception in  SupplementDaoSql.getSupplementDS()           @ "
                             + e.Message, e);
                throw new Exception("Exception @ SupplementDaoSql.getSupplementDS() @ "
                                     + e.Message, e);
            }
            finally
            {
                if (_conn != null)
                    _conn.Close();
                if (_iDbCommand != null)
                    _iDbCommand.Dispose();
            }

            logger.debug("exiting SupplementDaoSql.getSupplementDS()");
            return oDataSet;
        }

        /// <summary>
        /// Reads every supplement matched by FETCH_SUPP_FOR_DELIQUENCY for runDate, ordered by
        /// account, fleet and supplement number. Rows last updated by any of the given user IDs can
        /// be excluded. The result is an array, empty when nothing matches. RUN_DATE is bound to
        /// runDate and RUN_DT to runDate plus one day.
        /// </summary>
        public SupplementDto[] fetchSuppForDeliquencyReport(int dayDifference, DateTime runDate, string[] userID)
        {
            logger.debug("Entering SupplementDaoSql.fetchSuppForDeliquencyReport()");
            IDbConnection _conn = null;
            IDbCommand _iDbCommand = null;
            IDataReader rs = null;
            SupplementDto supp = null;
            List<SupplementDto> SupplementList = new List<SupplementDto>();
            // Two parameters are always bound, RUN_DATE and RUN_DT; each excluded user ID adds one
            // more.
            int parasCount = 2;
            string queryString = FETCH_SUPP_FOR_DELIQUENCY;
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("runDate", runDate);
            paraMap.Add("userID", userID);
            string orderByClause = " ORDER BY S.ACCOUNT_NBR, S.FL_NBR, SUP_NBR" ;
            try
            {
                // One placeholder per ID keeps each ID a separately bound value. Example: userID
                // {"u1","u2"} appends AND S.LAST_UPD_USERID NOT IN (@USER_ID0,@USER_ID1) and
                // raises parasCount to 4. A null or empty array adds no clause. The appended text
                // begins with AND, so the constant's text must already contain a WHERE clause.
                if (userID != null && userID.Length != 0)
                {
                    string[] userParams = new string[userID.Length];
                    for (int i = 0; i < userID.Length; i++)
                        userParams[i] = "@USER_ID" + i;
                    queryString = queryString + " AND S.LAST_UPD_USERID NOT IN (" + String.Join(",", userParams) + ")";
                    parasCount = parasCount + userID.Length;
                }
                // ORDER BY has to follow the optional user filter, which is why it is appended
                // only at this point.
                queryString = queryString + orderByClause;
                _conn = _daoImpl.getDatabaseConnection();
                _iDbCommand = _daoImpl.CreateIDbCommand(_conn, queryString);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(_iDbCommand, parasCount);
                int whereParamCount = 0;

                // runDate keeps its time part, and AddDays(1) moves it forward exactly one day.
                DateTime nextDay = runDate.AddDays(1);

                // The two dates take slots 0 and 1. User IDs then fill slots 2 onward in array
                // order, matching the USER_IDn names built above.
                _daoImpl.PopulateIDbDataParameter(paras[whereParamCount++], "RUN_DATE", runDate);
                _daoImpl.PopulateIDbDataParameter(paras[whereParamCount++], "RUN_DT", nextDay);
                if (userID != null && userID.Length != 0)
                {
                    for (int i = 0; i < userID.Length; i++)
                        _daoImpl.PopulateIDbDataParameter(paras[whereParamCount++], "USER_ID" + i, userID[i]);
                }
                // The populated parameters are attached to the command only here, after every slot
                // is filled and before ExecuteReader runs.
                _daoImpl.AddRange(_iDbCommand, paras);

                rs = _iDbCommand.ExecuteReader();
                // Each row is converted by rsToDto and kept in reader order, so the ORDER BY above
                // fixes the order of the returned array.
                while (rs.Read())
                {
                    supp = new SupplementDto();
                    supp = rsToDto(rs);
                    SupplementList.Add(supp);
                }
            }
            catch (Exception e)
            {
                logger.fatal( "Excepton SupplementDaoSql.fetchSuppForDeliquencyReport() -Data[" +
                    SerializationUtil.GiveStringOfParas(paraMap) + "] "+
                    "Exception @ " + e);
                throw new Exception("Exception @ SupplementDaoSql.fetchSuppForDeliquencyReport() @ " + e.Message, e);
            }
            finally
            {
                // The connection is closed before the reader; both steps run on success and on
                // failure.
                if (_conn != null)
                    _conn.Close();
                if (rs != null)
                    rs.Close();
                if (_iDbCommand != null)
                    _iDbCommand.Dispose();
            }

            logger.debug("exiting SupplementDaoSql.fetchSuppForDeliquencyReport()");
            return SupplementList.ToArray();
        }

        /// <summary>
        /// Returns supplements due for suspension in a batch run, choosing the selection by
        /// batchProcessType. AUDPRO1, 2290PRO1 and INSTPRO1 each pick a dedicated branch, and any
        /// other value uses the default invoice-date rule. noOfDaysAfterInvoice is a day count in
        /// text form, converted with StringUtil.ConvertToInt before binding. The list is empty when
        /// no row matches.
        /// </summary>
        public List<SupplementDto> fetchSuppForSuspension(DateTime runDate,string noOfDaysAfterInvoice,string batchProcessType)
        {
            logger.debug("Entering SupplementDaoSql.fetchSuppForSuspension()");
            IDbConnection _conn = null;
            IDbCommand _iDbCommand = null;
            IDataReader rs = null;
            SupplementDto supp = null;
            List<SupplementDto> SupplementList = new List<SupplementDto>();
            // RUNDATE and NOOFDAYSAFTERINVOICE are bound in every branch; only the 2290PRO1 branch
            // adds a third parameter.
            int parasCount = 2;
            string queryString = FETCH_SUPP_FOR_SUSPENSION;
            Dictionary<string, object> paraMap = new Dictionary<string, object>();

            paraMap.Add("RUNDATE", runDate);
            try
            {
                // Audit branch: status 'I' supplements of type AUD whose correction, found through
                // COR.Cor_Uid = S.UID1, was admin-approved more than NOOFDAYSAFTERINVOICE days
                // before RUNDATE. The appeal flag must be 'N' or blank and the pay option anything
                // but 'Y'. Example: with 30 days, a correction approved on day d qualifies once
                // RUNDATE is later than d plus 30 days.
                if (StringUtil.equalsIgnoreCaseOr(batchProcessType, new string[] { "AUDPRO1" }))
                {
                    queryString = queryString + @" WHERE (SUP_STAT_IND = 'I') AND (SELECT DATEADD( DAY,@NOOFDAYSAFTERINVOICE,COR.ADMIN_APPROVAL_DT) FROM " + SCHEMA_TRANS + @".MCS_IR_CORRECTION COR 
                                        WHERE COR.Cor_Uid = S.UID1) < @RUNDATE 
                                AND S.Sup_Type_Ind = 'AUD'      
                              AND S.Appeal_F IN ('N',' ')
                              AND S.PAY_OPTION != ('Y') ";
                }
                else if (StringUtil.equalsIgnoreCaseOr(batchProcessType, new string[] { "2290PRO1" }))
                {
                    // Replaces the base query entirely instead of appending to it, and relies on
                    // the extra GROSS_WGT_LBS parameter bound further down.
                    queryString = FETCH_SUPP_FOR_SUSPENSION_2290;
                    parasCount++;
                }
                else if (StringUtil.equalsIgnoreCaseOr(batchProcessType, new string[] { "INSTPRO1"}))
                {
                    // Installment branch: supplements with status I, P or C and QUAT_PAY_F 'Y'.
                    // Each must have a payment plan row for the same fleet keys, with plan number
                    // Constants.InstallmentplanNoforLockingbatchprocess and plan status 'I'.
                    // Results are ordered by account. The plan number is placed into the text
                    // rather than bound as a parameter.
                    queryString = queryString + @" WHERE ((SUP_STAT_IND IN('I','P','C') and QUAT_PAY_F='Y' AND EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN M
                                                 WHERE ACCOUNT_NBR = S.ACCOUNT_NBR
                                                 AND FL_NBR = S.FL_NBR 
                                                 AND FL_EXP_CCYY = S.FL_EXP_CCYY
                                                 AND FL_EXP_MM = S.FL_EXP_MM
                                                 AND PLAN_NBR = '" + Constants.InstallmentplanNoforLockingbatchprocess +"' AND  M.PAY_PLAN_STATUS = 'I')))   " +
                                                 "\r\n                                                 ORDER BY S.ACCOUNT_NBR";                    
                }
                else
                {
                    // Default branch: non-AUD supplements with status 'I' whose invoice date plus
                    // NOOFDAYSAFTERINVOICE days is earlier than RUNDATE. Example: '15' converts to
                    // 15, so an invoice on day d qualifies once RUNDATE is later than d plus 15
                    // days.
                    queryString = queryString + @" WHERE (SUP_STAT_IND = 'I') AND DATEADD( DAY,@NOOFDAYSAFTERINVOICE,S.INVOICE_DT) < @RUNDATE 
                            AND S.Sup_Type_Ind != 'AUD'
                            ";
                }
                _conn = _daoImpl.getDatabaseConnection();
                _iDbCommand = _daoImpl.CreateIDbCommand(_conn, queryString);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(_iDbCommand, parasCount);

                int whereParamCount = 0;

                // Slots 0 and 1 are filled in every branch, under the names the query texts use.
                _daoImpl.PopulateIDbDataParameter(paras[whereParamCount++], "RUNDATE", runDate);
                _daoImpl.PopulateIDbDataParameter(paras[whereParamCount++], "NOOFDAYSAFTERINVOICE", StringUtil.ConvertToInt(noOfDaysAfterInvoice));
                // Tested with the same code as the branch above, so the third slot is filled
                // exactly when parasCount was raised to 3. The weight comes from
                // Constants.UtilSettings.GVW54999 converted to int.
                if (StringUtil.equalsIgnoreCaseOr(batchProcessType, new string[] { "2290PRO1" }))
                {
                    _daoImpl.PopulateIDbDataParameter(paras[whereParamCount++], "GROSS_WGT_LBS", StringUtil.ConvertToInt(Constants.UtilSettings.GVW54999));
                }
                _daoImpl.AddRange(_iDbCommand, paras);
                rs = _iDbCommand.ExecuteReader();
                while (rs.Read())
                {
                    supp = new SupplementDto();
                    supp = rsToDto(rs);
                    SupplementList.Add(supp);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton SupplementDaoSql.fetchSuppForSuspension() -Data[" +
                                     SerializationUtil.GiveStringOfParas(paraMap) + "] " +
                                     "Exception @ " + e);
                throw new Exception("Exception @ SupplementDaoSql.fetchSuppForSuspension() @ " + e.Message, e);
            }
            finally
            {
                if (_conn != null)
                    _conn.Close();
                if (rs != null)
                    rs.Close();
                if (_iDbCommand != null)
                    _iDbCommand.Dispose();
            }

            logger.debug("exiting SupplementDaoSql.fetchSuppForSuspension()");
            return SupplementList;
        }

        /// <summary>
        /// Returns every supplement matched by FETCH_SHP_SUPP_FOR_DELIQUENCY for runDate, ordered
        /// by account, fleet and supplement number. The result is an array, empty when nothing
        /// matches. The query is run with the RUN_DATE parameter bound to runDate.
        /// </summary>
        public SupplementDto[] fetchSHPSuppForDeliquencyReport(DateTime runDate, string[] userID)
        {
            logger.debug("Entering SupplementDaoSql.fetchSHPSuppForDeliquencyReport()");

            IDbConnection _conn = null;
            IDbCommand _iDbCommand = null;
            IDataReader rs = null;
            SupplementDto supp = null;
            List<SupplementDto> SupplementList = new List<SupplementDto>();
            string queryString = FETCH_SHP_SUPP_FOR_DELIQUENCY;
            string orderByClause = " ORDER BY S.ACCOUNT_NBR, S.FL_NBR, S.SUP_NBR";
            int parasCnt = 1;
            Dictionary<string, object> paraMap = new Dictionary<string, object>();

            paraMap.Add("runDate", runDate);
            // For the failure log, the user IDs are joined with commas; a null array is logged as
            // null.
            paraMap.Add("lastUpdUserID", userID == null ? null : String.Join(",", userID));

            try
            {

                queryString = queryString + orderByClause;
                _conn = _daoImpl.getDatabaseConnection();
                _iDbCommand = _daoImpl.CreateIDbCommand(_conn, queryString);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(_iDbCommand,
                                                                            parasCnt);
                _daoImpl.PopulateIDbDataParameter(paras[0], "RUN_DATE", runDate);
                if (parasCnt == 2)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[1], "USER_ID", String.Join(",", userID));
                }
                _daoImpl.AddRange(_iDbCommand, paras);

                rs = _iDbCommand.ExecuteReader();
                // Rows are mapped by rsToDto and kept in reader order, so the ORDER BY above fixes
                // the array order.
                while (rs.Read())
                {
                    supp = new SupplementDto();
                    supp = rsToDto(rs);
                    SupplementList.Add(supp);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception SupplementDaoSql.fetchSHPSuppForDeliquencyReport() -Data[" +
                    SerializationUtil.GiveStringOfParas(paraMap) + "] " +
                    "Exception @ " + e);
                throw new Exception("Exception @ SupplementDaoSql.fetchSHPSuppForDeliquencyReport() @ " + e.Message, e);
            }
            finally
            {
                if (_conn != null)
                    _conn.Close();
                if (rs != null)
                    rs.Close();
                if (_iDbCommand != null)
                    _iDbCommand.Dispose();
            }

            logger.debug("exiting SupplementDaoSql.fetchSHPSuppForDeliquencyReport()");
            return SupplementList.ToArray();
        }

        /// <summary>
        /// Looks up a supplement of the given fleet, binding refSupNo as SUP_NBR_XREF, and returns
        /// the first row read as a SupplementDto, or null when no row matches. The listed status
        /// and type codes can narrow the match, and an empty array adds no restriction. suppStatus
        /// is iterated before the try block, so a null there throws without being logged. A null
        /// suppType throws inside the try and is logged and wrapped.
        /// </summary>
        public SupplementDto fetchSupplemenDtoForRefSupNo(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short refSupNo,
            string[] suppType, string[] suppStatus)
        {
            logger.debug("Entering in SupplementDaoSql.fetchSupplemenDtoForRefSupNo()");
            string queryString = FETCH_SUP_DTO_FOR_REF_SUP_NO;

            IDbConnection _conn = null;
            IDbCommand _iDbCommand = null;
            IDataReader rs = null;
            SupplementDto supp = null;

            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("accountNo", accountNo);
            paraMap.Add("fltNo", fltNo);
            paraMap.Add("fltExpYear", fltExpYear);
            paraMap.Add("fltExpMonth", fltExpMonth);
            paraMap.Add("refSupNo", refSupNo);
            // Builds the status list for the log only, with each code followed by a comma;
            // {"X","Y"} gives "X,Y,".
            string suppStatusParamValue = "";
            foreach (string value in suppStatus)
                suppStatusParamValue += value + ",";
            paraMap.Add("suppStatus", suppStatusParamValue);
            try
            {
                // Each restriction starts with ' and ', so the constant's text must already
                // contain a WHERE clause. addQueryArray receives the column name, the codes and
                // true.
                if (suppStatus.Length != 0)
                {
                    queryString = queryString + " and " + _daoImpl.addQueryArray("SUP_STAT_IND", suppStatus, true);
                }
                if (suppType.Length != 0)
                {
                    queryString = queryString + " and " + _daoImpl.addQueryArray("SUP_TYPE_IND", suppType, true);
                }
                _conn = _daoImpl.getDatabaseConnection();
                _iDbCommand = _daoImpl.CreateIDbCommand(_conn, queryString);
                // Always five parameters: the four fleet keys and the reference supplement number.
                // The code lists from addQueryArray take no slots in this array.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(_iDbCommand, 5);

                _daoImpl.PopulateIDbDataParameter(paras[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(paras[1], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(paras[2], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[3], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[4], "SUP_NBR_XREF", refSupNo);

                _daoImpl.AddRange(_iDbCommand, paras);
                rs = _iDbCommand.ExecuteReader();

                // Only the first row is read, and any further rows are ignored; with no row, supp
                // stays null.
                if (rs.Read())
                {
                    supp = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SupplementDaoSql.fetchSupplemenDtoForRefSupNo() -Data[" +
                    SerializationUtil.GiveStringOfParas(paraMap) + "] " +
                    "Exception @ " + e.Message);
                throw new Exception("Exception in SupplementDaoSql.fetchSupplemenDtoForRefSupNo()@" + e.Message, e);
            }
            finally
            {
                if (_conn != null)
                    _conn.Close();
                if (rs != null)
                    rs.Close();
                if (_iDbCommand != null)
                    _iDbCommand.Dispose();
            }

            logger.debug("Exiting SupplementDaoSql.fetchSupplemenDtoForRefSupNo()");
            return supp;
        }        
    }
    #endregion


}
