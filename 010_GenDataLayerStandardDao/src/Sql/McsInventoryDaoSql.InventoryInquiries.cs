/*
 * Runs the inventory lookup queries for this DAO against a SQL Server style database: three paged
 * inquiry searches, a supplier lookup, a credential lookup, a user list and an issued-inventory
 * report. The searches build a WHERE clause from whichever filters are set, count the matching
 * parameters, then fill a parameter array in the same order through the shared _daoImpl helper.
 * The paged searches hand the finished SQL and parameters to _daoImpl.givePagedCount and givePaged
 * and fill a DataSet, while the other methods run a reader and map each row with rsToDto or
 * rsToDtos. Each method opens its own connection, closes it in finally, logs failures and rethrows
 * them wrapped in DaoException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;


namespace GenDataLayer.Standard.Dao.Sql
{
    public partial class McsInventoryDaoSql : BasicDao, McsInventoryDao
    {
        #region getMcsInventoryDtoForInq
        /// <summary>
        /// Returns one page of inventory rows matching the given filters and fills totalCount when
        /// the caller passes -1. A negative number or a blank string turns off its filter, and the
        /// vehicle id array filters only when it has elements. The page is chosen by currentindex
        /// and count, and sortExpression and sortDirection are handed to givePaged.
        /// </summary>
        public DataSet getMcsInventoryDtoForInq(int accNo, short flno, short flexpyr, short supNo, int[] vehId, String invType, String prodCntlNo, String flexpmon, string sortExpression, SortDirection sortDirection, int count, ref int totalCount, int currentindex, string appType, string userId)
        {
            logger.debug("Entering McsInventoryDaoSql.getMcsInventoryDtoForInq()");
            // The dictionary is only used to print the input values into the log when the query
            // fails; it is never bound to the command.
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("accountNbr", accNo);
            dictionary.Add("flNbr", flno);
            dictionary.Add("flExpCcyy", flexpyr);
            dictionary.Add("supNbr", supNo);
            dictionary.Add("prodType", invType);
            dictionary.Add("prodCntlNbr", prodCntlNo);
            dictionary.Add("flexpmon", flexpmon);
            DataSet dataSet = new DataSet();
            // Any value other than Ascending, including Descending, maps to DESC.
            string sortDirectionStr = sortDirection.Equals(SortDirection.Ascending) ? "ASC" : "DESC";

            IDbConnection connection = null;
            IDbCommand command = null;
            IDbDataAdapter adapter = null;
            try
            {
                adapter = _daoImpl.CreateIDbDataAdapter();

                /*****************Building Query***********************/
                string sql = GET_INVENTORY_DTOS_FOR_INQ;
                string sqlCond = "";
                // Counts the filter clauses added below, so the parameter array can be sized to
                // hold exactly one entry per placeholder.
                int noOfParams = 0;
                StringBuilder vehIdString = new StringBuilder();
                // Joins the ids with a trailing comma, so ids 5 and 7 give "5,7,". The dictionary
                // entry is overwritten on each pass and ends up holding the full string; with an
                // empty array no "vehId" key is added.
                foreach (int vehIdLoopVar in vehId)
                {
                    vehIdString.Append(vehIdLoopVar);
                    vehIdString.Append(",");
                    dictionary["vehId"] = vehIdString.ToString();
                }
                // The case-insensitive INTRASTATE match keeps intrastate rows; every other appType
                // value gets the IRP rows, so this method has no way to skip the app type filter.
                if (StringUtil.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE, appType))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.APP_TYPE = '" + Constants.CMV_FLEET_TYPES.INTRASTATE + "'");
                }
                else
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.APP_TYPE = 'IRP'");
                }
                // -1 is the "no filter" sentinel for the numeric filters; zero and any positive
                // value are matched exactly, and any negative value skips the filter.
                if (accNo > -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.ACCOUNT_NBR=@ACCOUNT_NBR ");
                    noOfParams++;
                }
                if (flno > -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.FL_NBR =@FL_NBR ");
                    noOfParams++;
                }
                if (flexpyr > -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.FL_EXP_CCYY =@FL_EXP_CCYY ");
                    noOfParams++;
                }
                if (supNo > -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.SUP_NBR =@SUP_NBR ");
                    noOfParams++;
                }

                // The array is turned into its clause by _daoImpl.addQueryArray, and one VEH_ID
                // parameter slot is counted for it, which is filled below with the comma-joined id
                // string.
                if (vehId.Length != 0)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, _daoImpl.addQueryArray("   A.VEH_ID", vehId, true));
                    noOfParams++;

                }
                // Whitespace-only input counts as empty and adds no filter; Trim is called
                // directly on the value, so a null invType throws inside the try and comes back as
                // a DaoException.
                if (invType.Trim() != "")
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.PROD_TYPE =@ProdType ");
                    noOfParams++;
                }
                if (prodCntlNo.Trim() != "")
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.PROD_CNTL_NBR =@PROD_CNTL_NBR ");
                    noOfParams++;
                }
                if (StringUtil.isNotBlank(flexpmon))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.FL_EXP_MM=@FL_EXP_MM");
                    noOfParams++;
                }
                // User id is matched with LIKE; the value bound below is passed through
                // getNameSearchWildCard first.
                if (StringUtil.isNotBlank(userId))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " USER_ID_INV like @USER_ID_INV");
                    noOfParams++;
                }
                // Only an exactly empty string gets the PROD_CNTL_NBR default; null or whitespace
                // is passed on to givePaged unchanged.
                if ("" == sortExpression)
                {
                    sortExpression = "PROD_CNTL_NBR";
                }
                // Building Order By part
                sqlCond += " ORDER BY   RIGHT('000000000000'+ CONVERT(VARCHAR(50), A.PROD_CNTL_NBR),10), LAST_UPD_TS DESC";
                // The appended ORDER BY is fixed and does not use sortExpression. Padding with
                // zeros and keeping the right ten characters sorts numeric control numbers by
                // value: "42" becomes "0000000042" and "123" becomes "0000000123", so 42 comes
                // first, where plain text order would put "123" first. Values longer than ten
                // characters keep only their last ten. Ties go newest LAST_UPD_TS first.
                sql += sqlCond;

                // The connection is opened only after the SQL text is complete, so a failure while
                // building the query leaves connection null and the finally block skips Close.
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                // The array size must equal noOfParams; if a new filter is added above but not
                // below, or the other way round, the indexing with i falls out of step with the
                // placeholders.
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(command, noOfParams);
                // The blocks below must repeat the clause conditions above in the same order, so
                // that each placeholder receives the value meant for it.
                int i = 0;
                if (accNo > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "ACCOUNT_NBR", accNo);
                }
                if (flno > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "FL_NBR", flno);
                }
                if (flexpyr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "FL_EXP_CCYY", flexpyr);
                }
                if (supNo > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "SUP_NBR", supNo);
                }
                // Bound as one string such as "5,7,", not as separate values.
                if (vehId.Length != 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "VEH_ID", vehIdString.ToString());
                }
                if (invType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "prodType", invType);
                }
                if (prodCntlNo.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "PROD_CNTL_NBR", prodCntlNo);
                }
                if (StringUtil.isNotBlank(flexpmon))
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "FL_EXP_MM", flexpmon);
                }
                if (StringUtil.isNotBlank(userId))
                {
                    // The wildcard form of the user id goes into the LIKE placeholder added above.
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "USER_ID_INV", _daoImpl.getNameSearchWildCard(userId));
                }
                // -1 asks for a fresh count of matching rows; a caller paging through results can
                // pass the earlier count back to skip the extra count query, since totalCount is
                // written back through ref.
                if (totalCount == -1)
                {
                    totalCount =
                    _daoImpl.givePagedCount(connection, parameterArray, sql);
                }
                IDbDataParameter[] idataparameterArray = parameterArray;
                // givePaged builds the select command for the requested page from the same SQL and
                // parameters, using the total count to bound the page; Fill then runs that command
                // and loads the rows into dataSet.
                adapter.SelectCommand =
                _daoImpl.givePaged(connection, idataparameterArray, sql, currentindex, count, sortExpression,
                sortDirectionStr, totalCount);
                /*****************Query Built and parameterized***********************/

                adapter.Fill(dataSet);
            }
            catch (Exception e)
            {
                // The log line shows every input in the dictionary, then the exception is rethrown
                // as DaoException with the original kept as inner exception.
                logger.fatal("Exception in McsInventoryDaoSql.getMcsInventoryDtoForInq()" + "-Data[" + SerializationUtil.GiveStringOfParas(dictionary) + "]" + ":" + e.Message);
                throw new DaoException("Exception in McsInventoryDaoSql.getMcsInventoryDtoForInq():" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure, so the connection is released even when Fill or
                // the count query throws.
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsInventoryDaoSql.getMcsInventoryDtoForInq()");
            return dataSet;
        }
        #endregion getMcsInventoryDtoForInq

        #region getMcsInventoryDtoForOPAInq
        /// <summary>
        /// Paged inquiry like getMcsInventoryDtoForInq but over GET_INVENTORY_DTOS_FOR_OPA_INQ,
        /// without the vehicle id, expiry month and app type clauses. Numeric filters use -1 as
        /// "not set", blank strings skip their filter, and totalCount is computed only when passed
        /// in as -1.
        /// </summary>
        public DataSet getMcsInventoryDtoForOPAInq(int accNo, short flno, short flexpyr, short supNo, String invType, string prodCntlNo, string sortExpression, SortDirection sortDirection, int count, ref int totalCount, int currentindex, string appType, string userId)
        {
            logger.debug("Entering McsInventoryDaoSql.getMcsInventoryDtoForInq()");
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("accountNbr", accNo);
            dictionary.Add("flNbr", flno);
            dictionary.Add("flExpCcyy", flexpyr);
            dictionary.Add("supNbr", supNo);
            dictionary.Add("prodType", invType);
            dictionary.Add("prodCntlNbr", prodCntlNo);
            
            DataSet dataSet = new DataSet();
            string sortDirectionStr = sortDirection.Equals(SortDirection.Ascending) ? "ASC" : "DESC";

            IDbConnection connection = null;
            IDbCommand command = null;
            IDbDataAdapter adapter = null;
            try
            {
                adapter = _daoImpl.CreateIDbDataAdapter();

                /*****************Building Query***********************/
                string sql = GET_INVENTORY_DTOS_FOR_OPA_INQ;
                string sqlCond = "";
                int noOfParams = 0;
                StringBuilder vehIdString = new StringBuilder();
  
                // The same -1 sentinel rule applies: zero and positive numbers add an exact-match
                // clause and a counted parameter.
                if (accNo > -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.ACCOUNT_NBR=@ACCOUNT_NBR ");
                    noOfParams++;
                }
                if (flno > -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.FL_NBR =@FL_NBR ");
                    noOfParams++;
                }
                if (flexpyr > -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.FL_EXP_CCYY =@FL_EXP_CCYY ");
                    noOfParams++;
                }
                if (supNo > -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.SUP_NBR =@SUP_NBR ");
                    noOfParams++;
                }

                // invType and prodCntlNo must be non-null, since Trim is called on them directly;
                // blank values add no clause.
                if (invType.Trim() != "")
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.PROD_TYPE =@ProdType ");
                    noOfParams++;
                }
                if (prodCntlNo.Trim() != "")
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.PROD_CNTL_NBR =@PROD_CNTL_NBR ");
                    noOfParams++;
                }
                if (StringUtil.isNotBlank(userId))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " USER_ID_INV like @USER_ID_INV");
                    noOfParams++;
                }
                // An empty sortExpression falls back to PROD_CNTL_NBR before it reaches givePaged.
                if ("" == sortExpression)
                {
                    sortExpression = "PROD_CNTL_NBR";
                }
                // Building Order By part
                sqlCond += " ORDER BY   RIGHT('000000000000'+ CONVERT(VARCHAR(50), A.PROD_CNTL_NBR),10), LAST_UPD_TS DESC";
                sql += sqlCond;

                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                // Sized from noOfParams; the population blocks below mirror the clause blocks
                // above one for one and in the same order.
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(command, noOfParams);
                int i = 0;
                if (accNo > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "ACCOUNT_NBR", accNo);
                }
                if (flno > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "FL_NBR", flno);
                }
                if (flexpyr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "FL_EXP_CCYY", flexpyr);
                }
                if (supNo > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "SUP_NBR", supNo);
                }
                if (invType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "prodType", invType);
                }
                if (prodCntlNo.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "PROD_CNTL_NBR", prodCntlNo);
                }
                if (StringUtil.isNotBlank(userId))
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "USER_ID_INV", _daoImpl.getNameSearchWildCard( userId));
                }
                // Counting happens on the same connection before the page query, and only when the
                // caller passes -1.
                if (totalCount == -1)
                {
                    totalCount =
                    _daoImpl.givePagedCount(connection, parameterArray, sql);
                }
                IDbDataParameter[] idataparameterArray = parameterArray;
                adapter.SelectCommand =
                _daoImpl.givePaged(connection, idataparameterArray, sql, currentindex, count, sortExpression,
                sortDirectionStr, totalCount);
                /*****************Query Built and parameterized***********************/

                adapter.Fill(dataSet);
            }
            catch (Exception e)
            {
                // Inputs are logged from the dictionary before wrapping the error in DaoException.
                logger.fatal("Exception in McsInventoryDaoSql.getMcsInventoryDtoForInq()" + "-Data[" + SerializationUtil.GiveStringOfParas(dictionary) + "]" + ":" + e.Message);
                throw new DaoException("Exception in McsInventoryDaoSql.getMcsInventoryDtoForInq():" + e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsInventoryDaoSql.getMcsInventoryDtoForInq()");
            return dataSet;
        }
        #endregion getMcsInventoryDtoForOPAInq

        #region getMcsInventoryDtoInqforIFTA
        /// <summary>
        /// Paged inquiry over GET_INVENTORY_DTOS_FOR_INQ_IFTA with the same optional filters and
        /// paging flow as the OPA variant: account, fleet, expiry year, supplier, product type,
        /// control number and user id.
        /// </summary>
        public DataSet getMcsInventoryDtoInqforIFTA(int accNo, short flno, short flexpyr, short supNo, String invType, string prodCntlNo, string sortExpression, SortDirection sortDirection, int count, ref int totalCount, int currentindex, string userId)
        {
            logger.debug("Entering McsInventoryDaoSql.getMcsInventoryDtoInqforIFTA()");
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("accountNbr", accNo);
            dictionary.Add("flNbr", flno);
            // flexpyr is logged here under the key "LicenseYear" but is still bound to FL_EXP_CCYY
            // below.
            dictionary.Add("LicenseYear", flexpyr);
            dictionary.Add("supNbr", supNo);
            dictionary.Add("prodType", invType);
            dictionary.Add("prodCntlNbr", prodCntlNo);
            DataSet dataSet = new DataSet();
            string sortDirectionStr = sortDirection.Equals(SortDirection.Ascending) ? "ASC" : "DESC";

            IDbConnection connection = null;
            IDbCommand command = null;
            IDbDataAdapter adapter = null;
            try
            {
                adapter = _daoImpl.CreateIDbDataAdapter();

                /*****************Building Query***********************/
                string sql = GET_INVENTORY_DTOS_FOR_INQ_IFTA; 
                string sqlCond = "";
                int noOfParams = 0;
               
                // Each filter set here adds one clause and one counted parameter; negative numbers
                // and blank strings are skipped.
                if (accNo > -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.ACCOUNT_NBR=@ACCOUNT_NBR ");
                    noOfParams++;
                }
                if (flno > -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.FL_NBR =@FL_NBR ");
                    noOfParams++;
                }
                if (flexpyr > -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.FL_EXP_CCYY =@FL_EXP_CCYY ");
                    noOfParams++;
                }
                if (supNo > -1)
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.SUP_NBR =@SUP_NBR ");
                    noOfParams++;
                }
                
                if (invType.Trim() != "")
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.PROD_TYPE =@ProdType ");
                    noOfParams++;
                }
                if (prodCntlNo.Trim() != "")
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.PROD_CNTL_NBR =@PROD_CNTL_NBR ");
                    noOfParams++;
                }
                if (StringUtil.isNotBlank(userId))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " USER_ID_INV like @USER_ID_INV");
                    noOfParams++;
                }
                // Only the exact empty string is replaced by the default sort column.
                if ("" == sortExpression)
                {
                    sortExpression = "PROD_CNTL_NBR";
                }
                // Building Order By part
                sqlCond += " ORDER BY  RIGHT('000000000000'+ CONVERT(VARCHAR(50), A.PROD_CNTL_NBR),10), LAST_UPD_TS DESC";
                // Rows are ordered by the zero-padded control number, then newest LAST_UPD_TS
                // first, as in the other inquiries.
                sql += sqlCond;

                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                // The index i walks this array in the order the clauses were added above.
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(command, noOfParams);
                int i = 0;
                if (accNo > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "ACCOUNT_NBR", accNo);
                }
                if (flno > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "FL_NBR", flno);
                }
                if (flexpyr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "FL_EXP_CCYY", flexpyr);
                }
                if (supNo > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "SUP_NBR", supNo);
                }
                
                if (invType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "prodType", invType);
                }
                if (prodCntlNo.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "PROD_CNTL_NBR", prodCntlNo);
                }
                if (StringUtil.isNotBlank(userId))
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "USER_ID_INV", _daoImpl.getNameSearchWildCard(userId));
                }
                // A total is computed only for -1, so later page requests can reuse the count from
                // the first call.
                if (totalCount == -1)
                {
                    totalCount =
                    _daoImpl.givePagedCount(connection, parameterArray, sql);
                }
                IDbDataParameter[] idataparameterArray = parameterArray;
                adapter.SelectCommand =
                _daoImpl.givePaged(connection, idataparameterArray, sql, currentindex, count, sortExpression,
                sortDirectionStr, totalCount);
                /*****************Query Built and parameterized***********************/

                adapter.Fill(dataSet);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsInventoryDaoSql.getMcsInventoryDtoInqforIFTA()" + "-Data[" + SerializationUtil.GiveStringOfParas(dictionary) + "]" + ":" + e.Message);
                throw new DaoException("Exception in McsInventoryDaoSql.getMcsInventoryDtoInqforIFTA():" + e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsInventoryDaoSql.getMcsInventoryDtoInqforIFTA()");
            return dataSet;
        }
        #endregion

        #region getMcsInventoryDtoInqAccordingSupp
        /// <summary>
        /// Loads every inventory row for an account, fleet, expiry year, supplier and vehicle with
        /// the given status and app type, newest update first, as a list of DTOs. All seven values
        /// are bound on every call, with no sentinel skipping, so the caller must supply a real
        /// value for each.
        /// </summary>
        public List<McsInventoryDto> getMcsInventoryDtoInqAccordingSupp(int accNo, short fleetNo, short flexpyr, short supNo, int vehId, string prodStatus, string appTypes)
        {
            logger.debug("Entering McsInventoryDaoOracle.getMcsInventoryDtoInqAccordingSupp()");
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            List<McsInventoryDto> mcsInventoryDtos = new List<McsInventoryDto>();
            dictionary.Add("accountNbr", accNo);
            dictionary.Add("accNo", accNo);
            dictionary.Add("fleetNo", fleetNo);
            dictionary.Add("flexpyr", flexpyr);
            dictionary.Add("supNo", supNo);
            dictionary.Add("prodStatus", prodStatus);
            dictionary.Add("appTypes", appTypes);
            dictionary.Add("vehId", vehId);

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            IDbDataAdapter adapter = null;
            try
            {
                adapter = _daoImpl.CreateIDbDataAdapter();

                /*****************Building Query***********************/
                string sql = GET_INVENTORY_DTOS_ACCORDING_SUPP;
                string sqlCond = "";

                // Building Order By part
                sqlCond += " ORDER BY   LAST_UPD_TS DESC";
                // Only the ordering is appended; the query constant itself carries the filter
                // placeholders.
                sql += sqlCond;

                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                // The count of seven matches the seven Populate calls below; changing one requires
                // changing the other.
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(command, 7);
                int i = 0;

                // Parameter names must match the placeholders in
                // GET_INVENTORY_DTOS_ACCORDING_SUPP.
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "ACCOUNT_NBR", accNo);
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "PROD_STATUS_IND", prodStatus);
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "APP_TYPE", appTypes);
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "FL_EXP_CCYY", flexpyr);
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "SUP_NBR", supNo);
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "VEH_ID", vehId);
                /*****************Query Built and parameterized***********************/
                _daoImpl.AddRange(command, parameterArray);
                // Parameters are attached with AddRange above before the reader runs; without it
                // the placeholders would have no values.
                reader = command.ExecuteReader();
                // Each row is mapped by rsToDto; no rows yields an empty list, not null.
                while (reader.Read())
                {
                    McsInventoryDto mcsInventoryDto = rsToDto(reader);
                    mcsInventoryDtos.Add(mcsInventoryDto);
                }



            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsInventoryDaoOracle.getMcsInventoryDtoInqAccordingSupp()" + "-Data[" + SerializationUtil.GiveStringOfParas(dictionary) + "]" + ":" + e.Message);
                throw new DaoException("Exception in McsInventoryDaoOracle.getMcsInventoryDtoInqAccordingSupp():" + e.Message, e);
            }
            finally
            {
                // The reader is closed before its connection, on both the success and failure
                // paths.
                if (reader != null)
                    reader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsInventoryDaoOracle.getMcsInventoryDtoInqAccordingSupp()");
            return mcsInventoryDtos;
        }
        #endregion

        #region getMcsInventoryDtoForCred
        /// <summary>
        /// Returns all inventory rows for one user, product type and plate issue location as DTOs,
        /// using the three fixed parameters of SQL_GET_MCS_INVENTORY_FOR_CRED.
        /// </summary>
        public List<McsInventoryDto> getMcsInventoryDtoForCred(String userId, string prodType, string locId)
        {
            logger.debug("Entering McsInventoryDaoSql.getMcsInventoryDtoForCred()");
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            // Only userId and prodType are recorded for the failure log; locId is bound below but
            // not logged.
            dictionary.Add("userIdInv", userId);
            dictionary.Add("prodType", prodType);
            List<McsInventoryDto> mcsInventoryDtos = new List<McsInventoryDto>();

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_MCS_INVENTORY_FOR_CRED);
                // Three slots, filled in the order user, product type, location.
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(command, 3);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "USER_ID_INV", userId);
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "PROD_TYPE", prodType);
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "PLATE_ISSUE_LOC_IND", locId);
                _daoImpl.AddRange(command, parameterArray);
                reader = command.ExecuteReader();
                // An empty result gives an empty list.
                while (reader.Read())
                {
                    McsInventoryDto mcsInventoryDto = rsToDto(reader);
                    mcsInventoryDtos.Add(mcsInventoryDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsInventoryDaoSql.getMcsInventoryDtoForCred()" + "-Data[" + SerializationUtil.GiveStringOfParas(dictionary) + "]" + ":" + e.Message);
                throw new DaoException("Exception in McsInventoryDaoSql.getMcsInventoryDtoForCred():" + e.Message, e);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsInventoryDaoSql.getMcsInventoryDtoForCred()");
            return mcsInventoryDtos;
        }
        #endregion getMcsInventoryDtoForCred()

        #region getMcsUserForInventory
        /// <summary>
        /// Returns the users listed by SQL_GET_MCS_USER_FOR_INVENTORY, one MvUserDto per row; the
        /// query takes no parameters.
        /// </summary>
        public List<MvUserDto> getMcsUserForInventory()
        {
            logger.debug("Entering McsInventoryDaoSql.getMcsUserForInventory()");
            List<MvUserDto> mvUserDtos = new List<MvUserDto>();

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_MCS_USER_FOR_INVENTORY);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // rsToDtos, not rsToDto, maps these rows into user DTOs.
                    MvUserDto mvUserDto = rsToDtos(reader);
                    mvUserDtos.Add(mvUserDto);
                }
            }
            catch (Exception e)
            {
                // There are no inputs to log here, so only the exception message is written.
                logger.fatal("Exception in McsInventoryDaoSql.getMcsUserForInventory()" + e.Message);

                throw new DaoException("Exception in McsInventoryDaoSql.getMcsUserForInventory():" + e.Message, e);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsInventoryDaoSql.getMcsUserForInventory()");
            return mvUserDtos;
        }
        #endregion getMcsUserForInventory()


        #region getMcsInventoryDtoListForIssuedInventoryReport
        /// <summary>
        /// Builds the issued-inventory report: rows with status ALO, filtered by the optional
        /// product type, issue date range, user, app type and issue location. The end date is
        /// inclusive of its whole day, and "ALL" for app type or location means no filter on that
        /// column.
        /// </summary>
        public List<McsInventoryDto> getMcsInventoryDtoListForIssuedInventoryReport(string invType, DateTime startDt, DateTime EndDt, string user, string appType, string issueLoc)
        {
            logger.debug("Entering McsInventoryDaoSql.getMcsInventoryDtoListForIssuedInventoryReport()");

            List<McsInventoryDto> mcsInventoryDtos = new List<McsInventoryDto>();

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                // Filter clauses are collected in sql0 and inserted between the base query and the
                // fixed status condition.
                string sql0 = "";
                int noOfParams = 0;

                // Blank inputs skip their clause, and each clause added counts one parameter.
                if (StringUtil.isNotBlank(invType))
                {
                    sql0 = ConcateSqlQueryUtil.concateSqlQuery(sql0, " A.PROD_TYPE=@PROD_TYPE ");
                    noOfParams++;
                }
                // DateTime.MinValue means no lower bound; otherwise issue dates from startDt
                // onward, time of day included, are kept.
                if (startDt != DateTime.MinValue)
                {
                    sql0 = ConcateSqlQueryUtil.concateSqlQuery(sql0, " A.PROD_ISSUE_DT >=@PROD_ISSUE_DT_START ");
                    noOfParams++;
                }

                // DateTime.MinValue means no upper bound; the strict less-than pairs with the
                // one-day shift applied when binding.
                if (EndDt != DateTime.MinValue)
                {
                    sql0 = ConcateSqlQueryUtil.concateSqlQuery(sql0, " A.PROD_ISSUE_DT < @PROD_ISSUE_DT_END ");
                    noOfParams++;
                }

                if (StringUtil.isNotBlank(user))
                {
                    sql0 = ConcateSqlQueryUtil.concateSqlQuery(sql0, " A.USER_ID_INV =@USER_ID_INV ");
                    noOfParams++;
                }

                // A case-insensitive "ALL" skips the filter just like a blank value, and the
                // binding block below repeats the same test so the counts stay equal.
                if (StringUtil.isNotBlank(appType))
                {
                    if (!StringUtil.equalsIgnoreCase(appType, "ALL"))
                    {
                        sql0 = ConcateSqlQueryUtil.concateSqlQuery(sql0, "A.APP_TYPE =@APP_TYPE");
                        noOfParams++;
                    }
                }
                if (StringUtil.isNotBlank(issueLoc))
                {
                    if (!StringUtil.equalsIgnoreCase(issueLoc, "ALL"))
                    {
                        sql0 = ConcateSqlQueryUtil.concateSqlQuery(sql0, " A.PLATE_ISSUE_LOC_IND =@PLATE_ISSUE_LOC_IND ");
                        noOfParams++;
                    }
                }
                // The ALO status condition is fixed. Rows sort by expiry year, then by the
                // zero-padded control number, so "42" ("0000000042") comes before "123"
                // ("0000000123"), then by status and last update time.
                string sql = SQL_GET_INVENTORY_LIST_FOR_ISSUED_INV + sql0 + " AND A.PROD_STATUS_IND ='ALO' ORDER BY A.PROD_EXP_CCYY, RIGHT('000000000000'+ CONVERT(VARCHAR(50), A.PROD_CNTL_NBR),10) , A.PROD_STATUS_IND ,A.LAST_UPD_TS";

                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                // Sized from noOfParams, so the population blocks below must repeat every
                // condition above in the same order.
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(command, noOfParams);
                int i = 0;
                if (StringUtil.isNotBlank(invType))
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "PROD_TYPE", invType);
                }
                if (startDt != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "PROD_ISSUE_DT_START", startDt);
                }

                if (EndDt != DateTime.MinValue)
                {
                    // Binding the day after EndDt with "<" keeps the whole end day: an end day D
                    // given at midnight becomes midnight of D+1, so an issue at 23:59 on D is
                    // kept. AddDays throws on DateTime.MaxValue, and the catch then turns that
                    // into a DaoException.
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "PROD_ISSUE_DT_END", EndDt.AddDays(1));

                }

                if (StringUtil.isNotBlank(user))
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "USER_ID_INV", user);
                }
                if (StringUtil.isNotBlank(appType))
                {
                    if (!StringUtil.equalsIgnoreCase(appType, "ALL"))
                    {
                        _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "APP_TYPE", appType);
                    }
                }
                if (StringUtil.isNotBlank(issueLoc))
                {
                    if (!StringUtil.equalsIgnoreCase(issueLoc, "ALL"))
                    {
                        _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "PLATE_ISSUE_LOC_IND", issueLoc);
                    }
                }
                // Attaches the filled parameters to the command before it is executed.
                _daoImpl.AddRange(command, parameterArray);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    McsInventoryDto mcsInventoryDto = rsToDto(reader);
                    mcsInventoryDtos.Add(mcsInventoryDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsInventoryDaoSql.getMcsInventoryDtoListForIssuedInventoryReport():" + e);
                throw new DaoException("Exception in McsInventoryDaoSql.getMcsInventoryDtoListForIssuedInventoryReport():" + e.Message, e);
            }
            finally
            {
                // Disposes the command, then closes the reader and connection, on every exit path.
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsInventoryDaoSql.getMcsInventoryDtoListForIssuedInventoryReport()");
            return mcsInventoryDtos;
        }
        #endregion getMcsInventoryDtoListForIssuedInventoryReport
    } // end class: McsInventoryDaoSql
}
