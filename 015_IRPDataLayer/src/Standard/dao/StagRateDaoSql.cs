/*
 * Reads rows of the MCS_IR_STAG_RATE table under the schema named by BasicDao.SCHEMA_CD through
 * the injected IDao helper. The helper opens every connection, builds every command and parameter,
 * and reads every typed column. The filtered search and the count method build the same optional
 * WHERE conditions with the same sentinels, so a caller can page through results and show a
 * matching total. The detail lookup returns one row mapped by rsToDto, three lookups return
 * distinct column values, and a grouped query returns one summary row per jurisdiction, fee type
 * and vehicle type. Each method opens its own connection and closes it in its finally block, so
 * calls share no open state.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Data access object for staggered rates; every query targets the single MCS_IR_STAG_RATE
    /// table, aliased A in the dynamic queries, and all database work goes through the _daoImpl set
    /// in the constructor.
    /// </summary>
    public class StagRateDaoSql : BasicDao,StagRateDao
    {
        /// <summary>
        /// Accepts one or more comma-separated column names, each starting with a letter or
        /// underscore and then letters, digits, underscores or dots, with optional surrounding
        /// spaces. For example "JUR, A.VEH_TYPE" matches, while "JUR DESC" fails because a word
        /// follows the name without a comma. The check guards the sort text, which is pasted into
        /// the SQL rather than bound as a parameter.
        /// </summary>
        private static readonly Regex SORT_EXPRESSION_PATTERN = new Regex(@"^\s*[A-Za-z_][A-Za-z0-9_.]*(\s*,\s*[A-Za-z_][A-Za-z0-9_.]*)*\s*$");

        /// <summary>
        /// Stores the IDao that supplies connections, commands, parameters and typed column
        /// readers, and creates a logger named after this type; _isInitialized is set last, once
        /// both are in place.
        /// </summary>
        public StagRateDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(StagRateDaoSql));
            _isInitialized = true;
        }
        /// <summary>
        /// Builds a SELECT over MCS_IR_STAG_RATE with only the filters the caller supplies, then
        /// hands the SQL and its parameters to _daoImpl.givePaged to fetch one page into a DataSet.
        /// A blank string skips a text filter and -1 skips a numeric one. totalCount is filled
        /// through the ref argument only when it comes in as -1, so callers can reuse a known total
        /// across pages.
        /// </summary>
        public DataSet getstagrateinformation(String feetype ,String vehtype ,
                                short axlesseats ,String carriertype ,
                                 String commodityclass ,short yearsinsrvc ,
                             String jur ,int vehwgt , String feeMonth, String feeYear,
                        int currentindex, String sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            DataSet tmpds = new DataSet();
            IDbDataAdapter OdbAdap = null;
            IDbConnection conn = null;
            IDbCommand myCommand = null;
            logger.debug("Entering in StagRateDaoSql.getstagrateinformation()");
            String sortDirection;
            // Any SortDirection value other than Asc produces DESC.
            if (SortDirection == SortDirection.Asc)
                sortDirection = "ASC";
            else
                sortDirection = "DESC";
            try
            {
                // A blank sort expression skips both the check and the ORDER BY clause. The
                // ArgumentException is thrown inside the try, so the catch below wraps it, and the
                // caller sees a plain Exception whose message ends with "Invalid sort expression".
                if (StringUtil.isNotBlank(sortExpression) && !SORT_EXPRESSION_PATTERN.IsMatch(sortExpression))
                {
                    throw new ArgumentException("Invalid sort expression");
                }

                string strSQL_From_1, strSQL_From_2;
                int param = 0;
                int paramcnt = 0;
                // Every column of the table is selected; the WHERE conditions and the optional
                // ORDER BY are appended to strSQL_From_1 below.
                string sqlQuery = "SELECT A.* ";

                //TABLES TO BE ACCESSED

                strSQL_From_1 = " FROM " + BasicDao.SCHEMA_CD + ".MCS_IR_STAG_RATE A";

                // strWhereClause is empty only while no condition has been appended. Each filter
                // block sets it to a single space afterwards, so the first condition reaches
                // concateSqlQuery with "" and every later one with " ".
                string strWhereClause = "";

                OdbAdap = _daoImpl.CreateIDbDataAdapter();

                //SEARCH CONDITIONS

                if (StringUtil.isNotBlank(feetype))
                {
                    // Each filter block appends its condition and increments paramcnt. paramcnt
                    // later sizes the parameter array, so every condition added here must be
                    // matched by exactly one PopulateIDbDataParameter call in the second pass
                    // below.
                    strSQL_From_2 = ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, " A.IRP_FEE_TYPE = @IRP_FEE_TYPE");
                    strSQL_From_1 = strSQL_From_1 + strSQL_From_2;
                    strWhereClause = " " + "";
                    paramcnt++;
                }

                if (StringUtil.isNotBlank(vehtype))
                {
                    strSQL_From_2= ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, " A.VEH_TYPE= @VEH_TYPE");
                    strSQL_From_1 = strSQL_From_1 + strSQL_From_2;
                    strWhereClause = " " + "";
                    paramcnt++;
                }

                // -1 is the "no filter" sentinel for axlesseats, yearsinsrvc and vehwgt. A value
                // of 0 is a real filter and yields a condition such as A.AXLES_SEATS = 0.
                if (axlesseats != -1)
                {
                    strSQL_From_2 = ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, " A.AXLES_SEATS = @AXLES_SEATS");
                    strSQL_From_1 = strSQL_From_1 + strSQL_From_2;
                    strWhereClause = " " + "";
                    paramcnt++;
                }

                if (StringUtil.isNotBlank(carriertype))
                {
                    // Both ends of the stored carrier type are trimmed before the comparison, and
                    // the bound value is trimmed too. A row stored as " IC " therefore matches an
                    // input of "IC".
                    strSQL_From_2 = ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, " RTRIM(LTRIM(A.CARRIER_TYPE))= @CARRIER_TYPE ");
                    strSQL_From_1 = strSQL_From_1 + strSQL_From_2;
                    strWhereClause = " " + "";
                    paramcnt++;
                }

                if (StringUtil.isNotBlank(commodityclass))
                {
                    strSQL_From_2 = ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, " A.COMMODITY_CLASS = @COMMODITY_CLASS");
                    strSQL_From_1 = strSQL_From_1 + strSQL_From_2;
                    strWhereClause = " " + "";
                    paramcnt++;
                }

                if (yearsinsrvc != -1)
                {
                    strSQL_From_2= ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, " A.YEARS_IN_SRVC = @YEARS_IN_SRVC");
                    strSQL_From_1 = strSQL_From_1 + strSQL_From_2;
                    strWhereClause = " " + "";
                    paramcnt++;
                }

                if (StringUtil.isNotBlank(jur))
                {
                    strSQL_From_2 = ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, " A.JUR = @JUR");
                    strSQL_From_1 = strSQL_From_1 + strSQL_From_2;
                    strWhereClause = " " + "";
                    paramcnt++;
                }

                if (vehwgt != -1)
                {
                    strSQL_From_2 = ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, " A.VEH_WGT = @VEH_WGT");
                    strSQL_From_1 = strSQL_From_1 + strSQL_From_2;
                    strWhereClause = " " + "";
                    paramcnt++;
                }

                // One LIKE condition covers three cases: month only, year only, or both. The test
                // is an OR, so a single parameter is counted whenever either value is given. The
                // three-branch if below binds exactly one value in each of those cases.
                if (StringUtil.isNotBlank(feeMonth) || StringUtil.isNotBlank(feeYear))
                {
                    strSQL_From_2 = ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, " A.FEE_EFF_CCYYMM LIKE @FEE_EFF_CCYYMM");
                    strSQL_From_1 = strSQL_From_1 + strSQL_From_2;
                    strWhereClause = " " + "";
                    paramcnt++;
                }
                // The validated sort text goes straight into the SQL. The same text and direction
                // are also passed to givePaged below.
                if (StringUtil.isNotBlank(sortExpression))
                    strSQL_From_1 = strSQL_From_1 + "  ORDER BY " + sortExpression + " " + sortDirection;

                //FINAL SQL QUERY
                string sql = sqlQuery + strSQL_From_1;


                conn = _daoImpl.getDatabaseConnection();

                myCommand = _daoImpl.CreateIDbCommand(conn, sql);

                // The array is sized by paramcnt. With feetype "R" and vehwgt 5000 given and
                // everything else blank or -1, paramcnt is 2, and the blocks below fill
                // ccParams[0] with IRP_FEE_TYPE and ccParams[1] with VEH_WGT.
                IDbDataParameter[] ccParams = _daoImpl.CreateIDbDataParameter(myCommand, paramcnt);

                // This second pass must test the inputs in the same order and with the same
                // conditions as the first pass. The param index advances only when a filter is
                // present, so a changed order or test would put a value in the wrong slot or run
                // past the array's end.
                if (StringUtil.isNotBlank(feetype))
                {
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "IRP_FEE_TYPE", feetype);
                }
                if (StringUtil.isNotBlank(vehtype))
                {
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "VEH_TYPE", vehtype);
                }
                if (axlesseats != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "AXLES_SEATS", axlesseats);
                }
                if (StringUtil.isNotBlank(carriertype))
                {
                    // The value is trimmed so that it compares equal to the trimmed column in the
                    // condition built above.
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "CARRIER_TYPE", carriertype.Trim());
                }
                if (StringUtil.isNotBlank(commodityclass))
                {
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "COMMODITY_CLASS", commodityclass);
                }
                if (yearsinsrvc != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "YEARS_IN_SRVC", yearsinsrvc);
                }
                if (StringUtil.isNotBlank(jur))
                {
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "JUR", jur);
                }
                if (vehwgt != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "VEH_WGT", vehwgt);
                }
                // In LIKE, each underscore matches exactly one character. With both values given,
                // the pattern is their plain concatenation, year first, so with no wildcards it
                // matches only that exact text.
                if (StringUtil.isNotBlank(feeMonth) && StringUtil.isNotBlank(feeYear))
                {
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "FEE_EFF_CCYYMM",  feeYear+feeMonth );
                }
                else if (StringUtil.isNotBlank(feeMonth))
                {
                    // With only a month, four single-character wildcards stand for the year. A
                    // month of "03" becomes "____03", which matches any six-character value ending
                    // in 03.
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "FEE_EFF_CCYYMM","____"+feeMonth );
                }
                else if (StringUtil.isNotBlank(feeYear))
                {
                    // With only a year, two single-character wildcards stand for the month. A
                    // four-character year followed by "__" matches any value of that year plus two
                    // more characters.
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "FEE_EFF_CCYYMM", feeYear+"__");
                }
                // -1 asks for a fresh total. _daoImpl.givePagedCount runs over the same SQL and
                // parameters, and the result is written back through the ref argument; any other
                // incoming value is kept and passed on unchanged.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, ccParams, sql);
                }

                // givePaged receives the full SQL, the bound parameters, the page position
                // (currentindex, count), the sort settings and the total, and returns the command
                // that the adapter runs. The paging itself is done by _daoImpl.
                OdbAdap.SelectCommand = _daoImpl.givePaged(conn, ccParams, sql, currentindex, count, sortExpression, sortDirection, totalCount);

                // Fill loads the page into tmpds. The DataSet stays usable after the connection is
                // closed in the finally block.
                OdbAdap.Fill(tmpds);
            }

            catch (Exception e)
            {
                logger.fatal("Exception occured in StagRateDaoSql.getstagrateinformation()" + "  @ " + e.Message, e);
                // Every failure, including the sort-expression check, is logged as fatal and
                // rethrown as a plain Exception. The original exception is kept as the inner
                // exception.
                throw new Exception("Exception @ StagRateDaoSql.getstagrateinformation() @ " + e.Message, e);
            }
            finally
            {
                // The connection is closed whether the query succeeded or threw.
                if (conn != null)
                    conn.Close();
            }
            logger.debug("exiting StagRateDaoSql.getstagrateinformation()");
            return tmpds;
        }
        /* method for view details */

        public StagRateDto getViewdetails(String jur ,String irpfeetype ,
                                 String vehtype ,short seats , String carriertype ,
                                 String commoclass ,short year ,String feeeffccyymm ,int vehwgt)
        {
            // Looks up one rate row that matches all nine keys. The fee month and weight are range
            // conditions in SQL_FETCH_DATA, not exact matches, and only the first row of the
            // ordered result is mapped. A null return means no row qualified. Every argument is
            // bound, and carriertype must be non-null because Trim is called on it.
            logger.debug("entering StagRateDaoSql.getViewdetails()");

            StagRateDto stagRateDto = null;

            IDbConnection conn = null;
            IDbCommand myCommand = null;
            IDataReader odr=null;
            // The dictionary holds the arguments only so the catch block can log them through
            // SerializationUtil; it plays no part in the query.
            Dictionary<String, Object> htStagRateBean = new Dictionary<String, Object>();
            htStagRateBean.Add("jur", jur);
            htStagRateBean.Add("irpfeetype", irpfeetype);
            htStagRateBean.Add("vehtype", vehtype);
            htStagRateBean.Add("seats", seats);
            htStagRateBean.Add("carriertype", carriertype);
            htStagRateBean.Add("commoclass", commoclass);
            htStagRateBean.Add("year", year);
            htStagRateBean.Add("feeeffccyymm", feeeffccyymm);
            htStagRateBean.Add("vehwgt",vehwgt);
            
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                myCommand = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_DATA);

                // The nine parameters are filled by fixed index and then attached with AddRange.
                // Their names must match the @..._IN placeholders in SQL_FETCH_DATA.
                IDbDataParameter[] ccParams = _daoImpl.CreateIDbDataParameter(myCommand, 9);

                _daoImpl.PopulateIDbDataParameter(ccParams[0], "JUR_IN", jur);
                _daoImpl.PopulateIDbDataParameter(ccParams[1], "IRP_FEE_TYPE_IN", irpfeetype);
                _daoImpl.PopulateIDbDataParameter(ccParams[2], "VEH_TYPE_IN", vehtype);
                _daoImpl.PopulateIDbDataParameter(ccParams[3], "AXLES_SEATS_IN", seats);
                // A null carriertype throws here. The catch below then rethrows it as a wrapped
                // Exception and logs the arguments.
                _daoImpl.PopulateIDbDataParameter(ccParams[4], "CARRIER_TYPE_IN", carriertype.Trim());
                _daoImpl.PopulateIDbDataParameter(ccParams[5], "COMMODITY_CLASS_IN", commoclass);
                _daoImpl.PopulateIDbDataParameter(ccParams[6], "YEARS_IN_SRVC_IN", year);
                _daoImpl.PopulateIDbDataParameter(ccParams[7], "FEE_EFF_CCYYMM_IN", feeeffccyymm);
                _daoImpl.PopulateIDbDataParameter(ccParams[8], "VEH_WGT_IN", vehwgt);

                _daoImpl.AddRange(myCommand, ccParams);

                // SQL_FETCH_DATA orders by FEE_EFF_CCYYMM descending and then by VEH_WGT
                // ascending. For a given month and weight, the first row is therefore the latest
                // entry not after that month, and within it the lightest weight at or above the
                // given weight.
                odr = myCommand.ExecuteReader();

                // Only the first row is read, and any further matches are ignored. stagRateDto
                // stays null when the reader is empty.
                if (odr.Read())
                {
                    stagRateDto = rsToDto(odr);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  StagRateDaoSql.getViewdetails() -Data[" + SerializationUtil.GiveStringOfParas(htStagRateBean) + "] Exception @ " + ex);
                // The log entry includes the serialized arguments, while the thrown message
                // carries only the exception text.
                throw new Exception("Exception @ StagRateDaoSql.getViewdetails() @ " + ex.Message, ex);
            }
            finally
            {
                // The finally block closes the connection, then the reader, then disposes the
                // command, whether or not the lookup succeeded.
                if (conn != null)
                    conn.Close();
                if (odr != null)
                    odr.Close();
                if (myCommand != null)
                {
                    myCommand.Dispose();
                }
            }

            logger.debug("exiting StagRateDaoSql.getViewdetails()");
            return stagRateDto;
        }

        //RESULT SET TO DTO

        public StagRateDto rsToDto(IDataReader rs)
        {
            // Copies the reader's current row into a new StagRateDto. The caller must already have
            // advanced the reader with Read, and a null reader yields null. Column values are read
            // through the typed _daoImpl getters.
            logger.debug("entering StagRateDaoSql.rsToDto()");

            StagRateDto stdto = null;

            if (rs != null)
            {
                stdto = new StagRateDto();

                // The carrier type is trimmed to match the trimmed comparisons used in every query
                // here. Trim is applied to whatever getStringValue returns.
                stdto.setCarriertype(_daoImpl.getStringValue(rs, "CARRIER_TYPE").Trim());
                stdto.setCommodityclass(_daoImpl.getStringValue(rs, "COMMODITY_CLASS"));
                stdto.setFeeAddedTs(_daoImpl.getDateTimeValue(rs, "FEE_ADDED_TS"));
                stdto.setFeeeffccyymm(_daoImpl.getStringValue(rs, "FEE_EFF_CCYYMM"));
                stdto.setFeeRate10M(_daoImpl.getDecimalValue(rs, "FEE_RATE_10_M"));
                stdto.setFeeRate11M(_daoImpl.getDecimalValue(rs, "FEE_RATE_11_M"));
                stdto.setFeeRate12M(_daoImpl.getDecimalValue(rs, "FEE_RATE_12_M"));
                stdto.setFeeRate1M(_daoImpl.getDecimalValue(rs, "FEE_RATE_1_M"));
                stdto.setFeeRate2M(_daoImpl.getDecimalValue(rs, "FEE_RATE_2_M"));
                stdto.setFeeRate3M(_daoImpl.getDecimalValue(rs, "FEE_RATE_3_M"));
                stdto.setFeeRate4M(_daoImpl.getDecimalValue(rs, "FEE_RATE_4_M"));
                stdto.setFeeRate5M(_daoImpl.getDecimalValue(rs, "FEE_RATE_5_M"));
                stdto.setFeeRate6M(_daoImpl.getDecimalValue(rs, "FEE_RATE_6_M"));
                stdto.setFeeRate7M(_daoImpl.getDecimalValue(rs, "FEE_RATE_7_M"));
                stdto.setFeeRate8M(_daoImpl.getDecimalValue(rs, "FEE_RATE_8_M"));
                stdto.setFeeRate9M(_daoImpl.getDecimalValue(rs, "FEE_RATE_9_M"));
                stdto.setFeetype(_daoImpl.getStringValue(rs, "IRP_FEE_TYPE"));
                stdto.setJur(_daoImpl.getStringValue(rs, "JUR"));
                stdto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                stdto.setSeats(_daoImpl.getShortValue(rs, "AXLES_SEATS"));
                stdto.setUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                stdto.setVehtype(_daoImpl.getStringValue(rs, "VEH_TYPE"));
                // The VEH_WGT column is read as an int and stored through setVehwht.
                stdto.setVehwht(_daoImpl.getIntValue(rs, "VEH_WGT"));
                stdto.setYear(_daoImpl.getShortValue(rs, "YEARS_IN_SRVC"));
                // WorkStationId and OfficeId are set as properties, unlike the other fields, which
                // use setter methods.
                stdto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                stdto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
              }

            logger.debug("exiting StagRateDaoSql.rsToDto()");
            return stdto;


        }

        /// <summary>
        /// Counts the rows that match the same optional filters and sentinels as
        /// getstagrateinformation, without sorting or paging. The result is the value of COUNT(*),
        /// and 0 when the reader returns no value.
        /// </summary>
        public int getstagrateinformationCount(String feetype ,String vehtype ,
                                short axlesseats ,String carriertype ,
                                 String commodityclass ,short yearsinsrvc ,
                             String jur ,int vehwgt ,String feeMonth, String feeYear)
        {
            IDataReader odr=null;
            IDbConnection conn = null;
            IDbCommand myCommand = null;
            // recordCount stays 0 if the reader returns no row or the count is DBNull.
            int recordCount = 0;
            logger.debug("Entering in StagRateDaoSql.getstagrateinformationCount()");
            Dictionary<String, Object> htStagRateBean = new Dictionary<String, Object>();
            htStagRateBean.Add("feetype", feetype);
            htStagRateBean.Add("vehtype", vehtype);
            htStagRateBean.Add("axlesseats", axlesseats);
            // Trim is called only when a carrier type is given; a null one is logged as null.
            htStagRateBean.Add("carriertype", carriertype == null ? null : carriertype.Trim());
            htStagRateBean.Add("commodityclass", commodityclass);
            htStagRateBean.Add("yearsinsrvc", yearsinsrvc);
            htStagRateBean.Add("jur", jur);
            htStagRateBean.Add("vehwgt", vehwgt);
            htStagRateBean.Add("feeMonth", feeMonth);
            htStagRateBean.Add("feeYear", feeYear);
            try
            {
                string strSQL_From_1, strSQL_From_2;
                int param = 0;
                int paramcnt = 0;

                //QUERY TO FETCH COUNT FROM DATABASE

                string sqlQuery = " SELECT COUNT (*) AS RecordCount ";



                //TABLES TO BE ACCESSED
              
                strSQL_From_1 = " FROM " + BasicDao.SCHEMA_CD + ".MCS_IR_STAG_RATE A";

                // As in the search method, this is empty only until the first condition is
                // appended and a single space after that.
                string strWhereClause = "";



                //SEARCH CONDITIONS

                if (StringUtil.isNotBlank(feetype))
                {
                    strSQL_From_2 = ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, " A.IRP_FEE_TYPE = @IRP_FEE_TYPE");
                    strSQL_From_1 = strSQL_From_1 + strSQL_From_2;
                    strWhereClause = " " + "";
                    paramcnt++;
                }

                if (StringUtil.isNotBlank(vehtype))
                {
                    strSQL_From_2 = ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, " A.VEH_TYPE= @VEH_TYPE");
                    strSQL_From_1 = strSQL_From_1 + strSQL_From_2;
                    strWhereClause = " " + "";
                    paramcnt++;
                }

                // -1 means no filter on axles or seats. Every other value, including 0, adds an
                // equality condition.
                if (axlesseats != -1)
                {
                    strSQL_From_2= ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, " A.AXLES_SEATS = @AXLES_SEATS");
                    strSQL_From_1 = strSQL_From_1 + strSQL_From_2;
                    strWhereClause = " " + "";
                    paramcnt++;
                }

                if (StringUtil.isNotBlank(carriertype))
                {
                    // This comparison uses the trimmed column, as the search method does.
                    strSQL_From_2= ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, " RTRIM(LTRIM(A.CARRIER_TYPE))= @CARRIER_TYPE ");
                    strSQL_From_1 = strSQL_From_1 + strSQL_From_2;
                    strWhereClause = " " + "";
                    paramcnt++;
                }

                if (StringUtil.isNotBlank(commodityclass))
                {
                    strSQL_From_2= ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, " A.COMMODITY_CLASS = @COMMODITY_CLASS");
                    strSQL_From_1 = strSQL_From_1 + strSQL_From_2;
                    strWhereClause = " " + "";
                    paramcnt++;
                }

                if (yearsinsrvc != -1)
                {
                    strSQL_From_2 = ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, " A.YEARS_IN_SRVC = @YEARS_IN_SRVC");
                    strSQL_From_1 = strSQL_From_1 + strSQL_From_2;
                    strWhereClause = " " + "";
                    paramcnt++;
                }

                if (StringUtil.isNotBlank(jur))
                {
                    strSQL_From_2 =ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, " A.JUR = @JUR");
                    strSQL_From_1 = strSQL_From_1 + strSQL_From_2;
                    strWhereClause = " " + "";
                    paramcnt++;
                }

                if (vehwgt != -1)
                {
                    strSQL_From_2 = ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, " A.VEH_WGT = @VEH_WGT");
                    strSQL_From_1 = strSQL_From_1 + strSQL_From_2;
                    strWhereClause = " " + "";
                    paramcnt++;
                }

                // The month and year share one LIKE condition, counted once whenever either value
                // is given, and bound through the three-branch if below.
                if (StringUtil.isNotBlank(feeMonth) || StringUtil.isNotBlank(feeYear))
                {
                    strSQL_From_2 = ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, " A.FEE_EFF_CCYYMM LIKE @FEE_EFF_CCYYMM");
                    strSQL_From_1 = strSQL_From_1 + strSQL_From_2;
                    strWhereClause = " " + "";
                    paramcnt++;
                }
                

                //FINAL SQL QUERY FOR FETCHING COUNT
                string sql = sqlQuery + strSQL_From_1;


                conn = _daoImpl.getDatabaseConnection();

                myCommand = _daoImpl.CreateIDbCommand(conn, sql);

                // The parameter array is sized by paramcnt. The population blocks below must
                // follow the same order and tests as the condition blocks above, or values land in
                // the wrong slots.
                IDbDataParameter[] ccParams = _daoImpl.CreateIDbDataParameter(myCommand, paramcnt);

                if (StringUtil.isNotBlank(feetype))
                {
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "IRP_FEE_TYPE", feetype);
                }
                if (StringUtil.isNotBlank(vehtype))
                {
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "VEH_TYPE", vehtype);
                }
                if (axlesseats != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "AXLES_SEATS", axlesseats);
                }
                if (StringUtil.isNotBlank(carriertype))
                {
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "CARRIER_TYPE", carriertype.Trim());
                }
                if (StringUtil.isNotBlank(commodityclass))
                {
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "COMMODITY_CLASS", commodityclass);
                }
                if (yearsinsrvc != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "YEARS_IN_SRVC", yearsinsrvc);
                }
                if (StringUtil.isNotBlank(jur))
                {
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "JUR", jur);
                }
                if (vehwgt != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "VEH_WGT", vehwgt);
                }

                // These are the same three LIKE patterns as the search method: the year and month
                // together, four wildcards plus the month, or the year plus two wildcards.
                if (StringUtil.isNotBlank(feeMonth) && StringUtil.isNotBlank(feeYear))
                {
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "FEE_EFF_CCYYMM", feeYear+ feeMonth);
                }
                else if (StringUtil.isNotBlank(feeMonth))
                {
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "FEE_EFF_CCYYMM", "____" + feeMonth);
                }
                else if (StringUtil.isNotBlank(feeYear))
                {
                    _daoImpl.PopulateIDbDataParameter(ccParams[param++], "FEE_EFF_CCYYMM", feeYear + "__");
                }


                // Unlike the search method, which passes its parameters to givePaged, this method
                // attaches them to the command directly before running it.
                _daoImpl.AddRange(myCommand, ccParams);

                odr = myCommand.ExecuteReader();


                // COUNT(*) returns a single row, so the loop runs once, and a DBNull value leaves
                // the count at 0.
                while (odr.Read())
                {
                    recordCount = odr["RecordCount"] == System.DBNull.Value ? 0 : System.Convert.ToInt32(odr["RecordCount"]);
                }
            }
            catch (Exception ex)
            {
                // The log entry includes every filter argument, and the exception is rethrown with
                // the original as its inner exception.
                logger.fatal("Exception in  StagRateDaoSql.getstagrateinformationCount() -Data[" + SerializationUtil.GiveStringOfParas(htStagRateBean) + "] Exception @ " + ex);
                throw new Exception("Exception @ StagRateDaoSql.getstagrateinformationCount() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (odr != null)
                    odr.Close();
                if (myCommand != null)
                {
                    myCommand.Dispose();
                }
            }
            logger.debug("exiting StagRateDaoSql.getstagrateinformationCount()");

            return (recordCount);
        }


        /// <summary>
        /// Returns each distinct IRP_FEE_TYPE in the table, in whatever order the database yields,
        /// since SQL_FETCH_FEE_TYPE has no ORDER BY. An empty table gives an empty list.
        /// </summary>
        public List<String> getFeeType()
        {
            logger.debug("entering StagRateDaoSql.getFeeType()");
            List<String> feetype_li = new List<String>();

            IDbConnection conn = null;
            IDbCommand myCommand = null;
            IDataReader odr=null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                myCommand = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_FEE_TYPE);

                odr = myCommand.ExecuteReader();

                // One string is added per distinct value, and no trimming is applied.
                while (odr.Read())
                {
                    feetype_li.Add(_daoImpl.getStringValue(odr, "IRP_FEE_TYPE"));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  StagRateDaoSql.getFeeType() -DataException @ " + ex);
                // Any failure is logged as fatal and rethrown as a plain Exception with the
                // original as its inner exception.
                throw new Exception("Exception @ StagRateDaoSql.getFeeType() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (odr != null)
                    odr.Close();
                if (myCommand != null)
                {
                    myCommand.Dispose();
                }
            }
            logger.debug("exiting StagRateDaoSql.getFeeType()");
            return feetype_li;
        }

        /// <summary>
        /// Returns each distinct CARRIER_TYPE as stored, in database order. Values are not trimmed
        /// here, even though the search and detail queries compare trimmed carrier types.
        /// </summary>
        public List<String> getCarrierType()
        {
            logger.debug("entering StagRateDaoSql.getCarrierType()");

            List<String> feetype_li = new List<String>();

            IDbConnection conn = null;
            IDbCommand myCommand = null;
            IDataReader odr=null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                myCommand = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_CARRIER_TYPE);

                odr = myCommand.ExecuteReader();

                while (odr.Read())
                {
                    // The list is named like the fee-type list but holds carrier types.
                    feetype_li.Add(_daoImpl.getStringValue(odr, "CARRIER_TYPE"));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  StagRateDaoSql.getCarrierType() -DataException @ " + ex);
                throw new Exception("Exception @ StagRateDaoSql.getCarrierType() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (odr != null)
                    odr.Close();
                if (myCommand != null)
                {
                    myCommand.Dispose();
                }
            }
            logger.debug("exiting StagRateDaoSql.getCarrierType()");
            return feetype_li;
        }

        /// <summary>
        /// Returns each distinct VEH_TYPE in database order, and an empty list for an empty table.
        /// </summary>
        public List<String> getBodyType()
        {
            logger.debug("entering StagRateDaoSql.getBodyType()");
            List<String> feetype_li = new List<String>();

            IDbConnection conn = null;
            IDbCommand myCommand = null;
            IDataReader odr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                myCommand = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_BODY_TYPE);

                odr = myCommand.ExecuteReader();

                while (odr.Read())
                {
                    // Each string is the VEH_TYPE column of one distinct row.
                    feetype_li.Add(_daoImpl.getStringValue(odr, "VEH_TYPE"));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  StagRateDaoSql.getBodyType() -DataException @ " + ex);
                throw new Exception("Exception @ StagRateDaoSql.getBodyType() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (odr != null)
                    odr.Close();
                if (myCommand != null)
                {
                    myCommand.Dispose();
                }
            }
            logger.debug("exiting StagRateDaoSql.getBodyType()");
            return feetype_li;
        }

        /// <summary>
        /// Returns one summary row per jurisdiction, fee type and vehicle type, as defined by
        /// SQL_GET_LATEST_STAG_RATE, loaded into a DataSet through the adapter.
        /// </summary>
        public DataSet getLatestStagRateDetailsForAllJur()
        {
            logger.debug("Entering StagRateDaoSql.getLatestStagRateDetailsForAllJur()");
            DataSet stagRateDS = new DataSet();
            IDbConnection conn = null;
            IDbCommand dbCommand = null;
            IDbDataAdapter dataAdapter = null; 
            try
            {
                dataAdapter = _daoImpl.CreateIDbDataAdapter();
                conn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(conn, SQL_GET_LATEST_STAG_RATE);
                // The select command comes from givePaged with no parameters, index and count of
                // 0, empty sort strings and a total of 0, over the grouped SQL.
                dataAdapter.SelectCommand = _daoImpl.givePaged(conn, (IDbDataParameter[])null, SQL_GET_LATEST_STAG_RATE, 0, 0, string.Empty, string.Empty, 0);
                dataAdapter.Fill(stagRateDS);
            }
            catch (DbException sqlEx)
            {
                // Only DbException is caught and rewrapped, here as DaoException; any other
                // exception passes up unchanged, though the finally block still runs.
                logger.fatal("Exception in StagRateDaoSql.getLatestStagRateDetailsForAllJur():" + sqlEx);
                throw new DaoException("Exception in StagRateDaoSql.getLatestStagRateDetailsForAllJur():" + sqlEx.Message, sqlEx);
            }
            finally
            {
                // The command is disposed and the connection closed whether or not the fill
                // succeeded.
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting StagRateDaoSql.getLatestStagRateDetailsForAllJur()");
            return stagRateDS;
        }

        /// <summary>
        /// Exact matches on seven keys plus two range conditions: a fee effective month at or
        /// before the given one, and a vehicle weight at or above the given one. The trimmed
        /// carrier type is compared here as well.
        /// </summary>
        private static String SQL_FETCH_DATA = "SELECT *                           \r\n                            FROM                                            \r\n                            " + BasicDao.SCHEMA_CD + ".MCS_IR_STAG_RATE                 \r\n                             WHERE JUR = @JUR_IN                            \r\n                             AND IRP_FEE_TYPE = @IRP_FEE_TYPE_IN            \r\n                             AND VEH_TYPE = @VEH_TYPE_IN                    \r\n                             AND AXLES_SEATS = @AXLES_SEATS_IN              \r\n                             AND RTRIM(LTRIM(CARRIER_TYPE)) = @CARRIER_TYPE_IN            \r\n                             AND COMMODITY_CLASS = @COMMODITY_CLASS_IN      \r\n                             AND YEARS_IN_SRVC = @YEARS_IN_SRVC_IN          \r\n                             AND FEE_EFF_CCYYMM <= @FEE_EFF_CCYYMM_IN        \r\n                             AND VEH_WGT >= @VEH_WGT_IN\r\n                             order by \r\n                                     FEE_EFF_CCYYMM DESC,\r\n                                     VEH_WGT ASC";

        /// <summary>
        /// Distinct fee types across the whole table, with no filter and no ordering.
        /// </summary>
        private static String SQL_FETCH_FEE_TYPE = "SELECT DISTINCT IRP_FEE_TYPE FROM " + BasicDao.SCHEMA_CD + ".MCS_IR_STAG_RATE";

        private static String SQL_FETCH_CARRIER_TYPE = "SELECT DISTINCT CARRIER_TYPE FROM " + BasicDao.SCHEMA_CD + ".MCS_IR_STAG_RATE";

        private static String SQL_FETCH_BODY_TYPE = "SELECT DISTINCT VEH_TYPE FROM " + BasicDao.SCHEMA_CD + ".MCS_IR_STAG_RATE";

        /// <summary>
        /// Groups every row by JUR, IRP_FEE_TYPE and VEH_TYPE. Each group reports the highest fee
        /// effective month and the highest STAG_RATE_CHANGE_ID, the latter aliased
        /// STAG_RATE_ISSUE_ID. The twelve monthly rate sums add up every row in the group, not only
        /// the rows of the latest month. Results are ordered by the three grouping columns.
        /// </summary>
        private static string SQL_GET_LATEST_STAG_RATE = "SELECT JUR,\r\n                                                               IRP_FEE_TYPE,\r\n                                                               VEH_TYPE,\r\n                                                               Max(FEE_EFF_CCYYMM) AS MAX_FEE_EFF_CCYYMM,\r\n                                                               MAX(STAG_RATE_CHANGE_ID) AS STAG_RATE_ISSUE_ID,\r\n                                                               Sum(FEE_RATE_1_M)   AS SUM_OF_FEE_RATE_1_M,\r\n                                                               Sum(FEE_RATE_2_M)   AS SUM_OF_FEE_RATE_2_M,\r\n                                                               Sum(FEE_RATE_3_M)   AS SUM_OF_FEE_RATE_3_M,\r\n                                                               Sum(FEE_RATE_4_M)   AS SUM_OF_FEE_RATE_4_M,\r\n                                                               Sum(FEE_RATE_5_M)   AS SUM_OF_FEE_RATE_5_M,\r\n                                                               Sum(FEE_RATE_6_M)   AS SUM_OF_FEE_RATE_6_M,\r\n                                                               Sum(FEE_RATE_7_M)   AS SUM_OF_FEE_RATE_7_M,\r\n                                                               Sum(FEE_RATE_8_M)   AS SUM_OF_FEE_RATE_8_M,\r\n                                                               Sum(FEE_RATE_9_M)   AS SUM_OF_FEE_RATE_9_M,\r\n                                                               Sum(FEE_RATE_10_M)  AS SUM_OF_FEE_RATE_10_M,\r\n                                                               Sum(FEE_RATE_11_M)  AS SUM_OF_FEE_RATE_11_M,\r\n                                                               Sum(FEE_RATE_12_M)  AS SUM_OF_FEE_RATE_12_M\r\n                                                        FROM  " + BasicDao.SCHEMA_CD + ".MCS_IR_STAG_RATE\r\n                                                                GROUP  BY JUR,\r\n                                                                          IRP_FEE_TYPE,\r\n                                                                          VEH_TYPE\r\n                                                                ORDER  BY JUR,\r\n                                                                          IRP_FEE_TYPE,\r\n                                                                          VEH_TYPE,\r\n                                                                          MAX_FEE_EFF_CCYYMM DESC ";
    }
}
