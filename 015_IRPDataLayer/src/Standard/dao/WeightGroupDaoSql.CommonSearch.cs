/*
 * Builds and runs SQL searches over weight groups and their supplements. The searches return paged
 * lists as DataSets, row counts for inquiry screens, and two fetches that turn reader rows into
 * DTO arrays. Each search builds its WHERE text and its parameter array from the same series of
 * guard tests, in the same order, so the n-th condition added lines up with the n-th parameter
 * filled. Paging and counting go through _daoImpl.givePagedCount and _daoImpl.givePaged, which
 * take the finished query text and its parameters. Every method logs a failure and rethrows it as
 * a new Exception that keeps the original as its InnerException, and it closes its connection in a
 * finally block.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    //DESCRIPTION       :   This class is used to performed database related job for
    //                      'WeightGroup' module. This class is inherited from 'BasicDao'
    //                      which will return the instance of 'IDbCommand' connected to the
    //                      database.

    //------------------------------------------------------------------------------------| 
    /// <summary> 
    ///   Dao Class for Weight Allocation
    /// </summary> 

    public partial class WeightGroupDaoSql : BasicDao, WeightGroupDao
    {
        /// <summary>
        /// Returns one page of weight groups joined to their client record, with a count of active
        /// vehicles on each row. A filter is applied only for an accountNo, fleetNo, fleetExpYear,
        /// tin or cvor above zero, and for a weightGroupNo of zero or more. So 0 is a real weight
        /// group here, while a negative value turns that filter off. Pass totalCount as -1 to have
        /// the total computed. Any other value goes to givePaged unchanged, so a caller paging
        /// forward can reuse the count from its first call.
        /// </summary>
        public DataSet commonSearchWeightGroupDS(int accountNo, short fleetNo, short fleetExpYear, int weightGroupNo, int tin, int cvor, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering in WeightGroupDaoSql.commonSearchWeightGroupDS()");
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDbDataAdapter dataAdapter = null;

            var dsWeightGroupList = new DataSet();
            // Only SortDirection.ASC maps to "ASC" and every other value gives "DESC". This phrase
            // reaches givePaged separately from sortExpression.
            string sOrderPhrase = SortDirection == SortDirection.ASC ? "ASC" : "DESC";

            // NO_OF_VEH counts vehicles with status 'A' in the same account, fleet and weight
            // group whose fleet expiry year equals the highest still-current expiry year for that
            // fleet and group. A year is current when it is after this year, or is this year with
            // an expiry month at or after this month. In month 5 of year Y, a row for Y month 5
            // qualifies and a row for Y month 4 does not.
            string querySelect = "Select B.ACCOUNT_NBR,B.FL_NBR,B.WGT_GROUP_NBR,B.MAX_GROSS_WGT_LBS,B.MAX_GROSS_WGT_KGS, B.FL_EXP_CCYY,B.FL_EXP_MM,C.TIN,C.PARENT_RIN,"
            + " (SELECT COUNT(*)"
            + "\r\n                        FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH P,"
            + "\r\n                          " + SCHEMA_TRANS + ".MCS_IR_REG Q"
            + "\r\n                        WHERE P.ACCOUNT_NBR =B.ACCOUNT_NBR"
            + "\r\n                        AND P.FL_NBR        =B.FL_NBR"
            + "\r\n                        AND P.REG_ID        =Q.REG_ID"
            + "\r\n                        AND P.VEH_STATUS_IND='A'"
            + "\r\n                        AND Q.WGT_GROUP_NBR =B.WGT_GROUP_NBR"
            + "\r\n                        AND P.FL_EXP_CCYY   ="
            + "\r\n                          (SELECT MAX(R.FL_EXP_CCYY)"
            + "\r\n                          FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH R,"
            + "\r\n                            " + SCHEMA_TRANS + ".MCS_IR_REG S"
            + "\r\n                          WHERE R.REG_ID     =S.REG_ID"
            + "\r\n                          AND R.ACCOUNT_NBR  =P.ACCOUNT_NBR"
            + "\r\n                          AND R.FL_NBR       =P.FL_NBR"
            + "\r\n                          AND S.WGT_GROUP_NBR=Q.WGT_GROUP_NBR"
            + "\r\n                          AND (R.FL_EXP_CCYY > YEAR(GETDATE()) OR (R.FL_EXP_CCYY=YEAR(GETDATE()) AND R.FL_EXP_MM>=MONTH(GETDATE())))"
            + "\r\n                          ))" + "  AS NO_OF_VEH";
            // The MAX(UID1) subquery keeps one MCS_CLIENT row per CAN, the one with the highest
            // UID1, so a client with several rows does not multiply the weight group rows. The
            // text ends right after that subquery's closing parenthesis, which is why the account
            // clause below can be appended starting with a bare AND.
            string queryFrom = " FROM " + SCHEMA_TRANS + ".MCS_IR_WGT_GROUP B , " + SCHEMA_TRANS + ".MCS_CLIENT C ," + SCHEMA_TRANS + ".MCS_IR_CLIENT IC"
                            + "\r\n                                WHERE IC.ACCOUNT_NBR = B.ACCOUNT_NBR AND C.CAN=IC.CAN"
                            + "\r\n                                AND C.UID1 = (Select MAX(UID1) FROM " + SCHEMA_TRANS + ".MCS_CLIENT WHERE CAN = C.CAN)";
            try
            {
                dataAdapter = _daoImpl.CreateIDbDataAdapter();
                // noOfValues counts the conditions added so the parameter array can be sized
                // exactly. Each guard here must match the guard that fills the parameter further
                // down, in the same order.
                int noOfValues = 0;
                if (accountNo > 0)
                {
                    // This clause is appended directly rather than through ConcateSqlQueryUtil.
                    // Its trailing space keeps it apart from whatever text comes next, including
                    // the ORDER BY.
                    queryFrom = queryFrom + "AND B.ACCOUNT_NBR = @ACCOUNT_NBR_IN ";
                    noOfValues++;
                }
                if (fleetNo > 0)
                {
                    queryFrom = ConcateSqlQueryUtil.concateSqlQuery(queryFrom, "  B.FL_NBR = @FL_NBR_IN ");
                    noOfValues++;
                }
                if (fleetExpYear > 0)
                {
                    // This matches fleets expiring in the given year or any earlier year, not only
                    // that year.
                    queryFrom = ConcateSqlQueryUtil.concateSqlQuery(queryFrom, "  B.FL_EXP_CCYY <= @FL_EXP_CCYY_IN ");
                    noOfValues++;
                }
                // Unlike the other filters this one accepts 0, so only a negative weightGroupNo
                // skips it.
                if (weightGroupNo >= 0)
                {
                    queryFrom = ConcateSqlQueryUtil.concateSqlQuery(queryFrom, "  B.WGT_GROUP_NBR = @WGT_GROUP_NBR_IN ");
                    noOfValues++;
                }
                if (tin > 0)
                {
                    queryFrom = ConcateSqlQueryUtil.concateSqlQuery(queryFrom, "  C.TIN = @TIN_IN ");
                    noOfValues++;
                }
                if (cvor > 0)
                {
                    queryFrom = ConcateSqlQueryUtil.concateSqlQuery(queryFrom, "  C.PARENT_RIN = @PARENT_RIN_IN ");
                    noOfValues++;
                }
                // sortExpression is spliced into the SQL text, so it must be a comma-separated
                // list of names made of word characters, dots and square brackets, each optionally
                // followed by ASC or DESC in any case. For example, "B.FL_NBR DESC,
                // B.WGT_GROUP_NBR" passes, while any value with a semicolon, quote or parenthesis
                // fails. The ArgumentException thrown here is caught by the catch below and
                // rewrapped like any other failure.
                if (!string.IsNullOrEmpty(sortExpression)
                    && !Regex.IsMatch(sortExpression, @"^\s*[\w\.\[\]]+(\s+(ASC|DESC))?\s*(,\s*[\w\.\[\]]+(\s+(ASC|DESC))?\s*)*$", RegexOptions.IgnoreCase))
                {
                    throw new ArgumentException("Invalid sort expression", nameof(sortExpression));
                }
                // The finished query already carries its ORDER BY, and this same text goes to both
                // givePagedCount and givePaged.
                var query = querySelect + queryFrom + "ORDER BY " + sortExpression;

                // The connection is obtained only after the query text is final, so a rejected
                // sort expression fails before any database work.
                con = _daoImpl.getDatabaseConnection();
                // cmd is only passed to CreateIDbDataParameter; the command the adapter actually
                // runs comes from givePaged.
                cmd = _daoImpl.CreateIDbCommand(con, query);
                int paramCount = 0;
                // The array holds exactly noOfValues parameters. Filling it with the same guards
                // in the same order keeps paramCount from running past its end.
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, noOfValues);
                if (accountNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "ACCOUNT_NBR_IN", accountNo);
                    paramCount++;
                }
                if (fleetNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "FL_NBR_IN", fleetNo);
                    paramCount++;
                }
                if (fleetExpYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "FL_EXP_CCYY_IN", fleetExpYear);
                    paramCount++;
                }
                if (weightGroupNo >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "WGT_GROUP_NBR_IN", weightGroupNo);
                    paramCount++;
                }
                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "TIN_IN", tin);
                    paramCount++;
                }
                if (cvor > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "PARENT_RIN_IN", cvor);
                    paramCount++;
                }
                // -1 is the signal to run the count, and the result is written back to the caller
                // through the ref argument.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(con, para, query);
                }

                // givePaged builds the select command for the requested page from currentindex,
                // count and the sort values, and the adapter runs it.
                dataAdapter.SelectCommand = _daoImpl.givePaged(con, para, query, currentindex, count, sortExpression, sOrderPhrase, totalCount);

                // dsWeightGroupList was created up front, so the method returns a DataSet rather
                // than null even when no rows match.
                dataAdapter.Fill(dsWeightGroupList);
            }
            catch (Exception r)
            {
                // Any failure, including the sort-expression ArgumentException, is logged and
                // rethrown as a plain Exception with the original as InnerException.
                logger.fatal("Exception in WeightGroupDaoSql.commonSearchWeightGroupDS() @ " + r.Message, r);
                throw new Exception("Exception @ WeightGroupDaoSql.commonSearchWeightGroupDS() @ " + r.Message, r);
            }
            finally
            {
                //#16 Resource Handling -> Explicity Close Connection/DataReader
                if (con != null)
                    con.Close();
                if (con != null)
                    con.Close();
                try
                {
                }
                catch (Exception ee)
                {
                    logger.fatal("Exception occured inWeightGroupDaoSql.commonSearchWeightGroupDS() @ " + ee.Message, ee);
                    throw new Exception("Exception @ WeightGroupDaoSql.commonSearchWeightGroupDS() @ " + ee.Message, ee);
                }
            }
            logger.debug("Exiting WeightGroupDaoSql.commonSearchWeightGroupDS()");
            return dsWeightGroupList;
        }

        /// <summary>
        /// Returns one page of vehicle supplement rows, each reduced to a distinct combination of
        /// account, fleet, expiry year and month, weight group and supplement number. accountNo,
        /// fleetNo and fleetExpYear filter only when above zero. weightGroupNo and suppno filter
        /// when zero or above, so -1 turns them off. totalCount follows the same -1 rule as
        /// commonSearchWeightGroupDS.
        /// </summary>
        public DataSet commonSearchWeightGroupSuppDS(int accountNo, short fleetNo, short fleetExpYear, int weightGroupNo, short suppno, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering in WeightGroupDaoSql.commonSearchWeightGroupSuppDS()");
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDbDataAdapter dataAdapter = null;

            var dsWeightGroupList = new DataSet();
            string sOrderPhrase = SortDirection == SortDirection.ASC ? "ASC" : "DESC";

            string querySelect = "SELECT A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY,R.WGT_GROUP_NBR,A.FL_EXP_MM,A.SUP_NBR";
            string queryFrom = " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A ," + SCHEMA_TRANS + ".MCS_IR_REG R," + SCHEMA_TRANS + ".MCS_IR_FL F ";
            // The WHERE clause starts with the join between supplements and registrations, so
            // every optional condition is appended after a predicate that already exists.
            string queryWhere = " where A.REG_ID=R.REG_ID  ";

            try
            {
                dataAdapter = _daoImpl.CreateIDbDataAdapter();
                int noOfValues = 0;
                if (accountNo > 0)
                {
                    queryWhere = ConcateSqlQueryUtil.concateSqlQuery(queryWhere, " A.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    noOfValues++;
                }
                if (fleetNo > 0)
                {
                    queryWhere = ConcateSqlQueryUtil.concateSqlQuery(queryWhere, "  A.FL_NBR = @FL_NBR_IN ");
                    noOfValues++;
                }
                if (fleetExpYear > 0)
                {
                    // Here the expiry year must match exactly, unlike the <= test in
                    // commonSearchWeightGroupDS.
                    queryWhere = ConcateSqlQueryUtil.concateSqlQuery(queryWhere, "  A.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    noOfValues++;
                }
                if (weightGroupNo >= 0)
                {
                    queryWhere = ConcateSqlQueryUtil.concateSqlQuery(queryWhere, "  R.WGT_GROUP_NBR = @WGT_GROUP_NBR_IN ");
                    noOfValues++;
                }
                if (suppno >= 0)
                {
                    queryWhere = ConcateSqlQueryUtil.concateSqlQuery(queryWhere, "  A.SUP_NBR = @SUP_NBR ");
                    noOfValues++;
                }
                // The join to MCS_IR_FL and the exclusion of fleets whose CMV_FL_TYPE is 'C' come
                // after the optional filters, and GROUP BY comes last so the clauses stay in valid
                // order. Grouping on all six selected columns collapses rows that differ only in
                // columns not selected, such as REG_ID.
                queryWhere = queryWhere + " AND F.ACCOUNT_NBR = A.ACCOUNT_NBR AND F.FL_EXP_CCYY = A.FL_EXP_CCYY AND F.FL_EXP_MM = A.FL_EXP_MM AND F.FL_NBR=A.FL_NBR AND F.CMV_FL_TYPE <> 'C' group by A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY,R.WGT_GROUP_NBR,A.FL_EXP_MM,A.SUP_NBR";
                // No ORDER BY is added to this query. sortExpression and sOrderPhrase reach the
                // SQL only through givePaged.
                var query = querySelect + queryFrom + queryWhere;

                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, query);
                int paramCount = 0;
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, noOfValues);
                if (accountNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "ACCOUNT_NBR_IN", accountNo);
                    paramCount++;
                }
                if (fleetNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "FL_NBR_IN", fleetNo);
                    paramCount++;
                }
                if (fleetExpYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "FL_EXP_CCYY_IN", fleetExpYear);
                    paramCount++;
                }
                if (weightGroupNo >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "WGT_GROUP_NBR_IN", weightGroupNo);
                    paramCount++;
                }
                if (suppno >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "SUP_NBR", suppno);
                    paramCount++;
                }
                // As in commonSearchWeightGroupDS, the total is counted only when the caller
                // passes -1.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(con, para, query);
                }

                dataAdapter.SelectCommand = _daoImpl.givePaged(con, para, query, currentindex, count, sortExpression, sOrderPhrase, totalCount);

                dataAdapter.Fill(dsWeightGroupList);
            }
            catch (Exception r)
            {
                logger.fatal("Exception in WeightGroupDaoSql.commonSearchWeightGroupSuppDS()          @ " + r.Message, r);
                throw new Exception("Exception @ WeightGroupDaoSql.commonSearchWeightGroupSuppDS() @ " + r.Message, r);
            }

            finally
            {
                // Only the connection is closed here.
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting WeightGroupDaoSql.commonSearchWeightGroupSuppDS()");
            return dsWeightGroupList;
        }

        /// <summary>
        /// Reads the weight rows for one supplement of one fleet and weight group. It runs the
        /// query text QuerywgtdtoforWgtGroupSuppBase with all six keys always bound, so no key is
        /// optional. Each reader row becomes one WeightDto, and no match gives an empty array.
        /// </summary>
        public WeightDto[] fetchwgtdtoforWgtGroupSuppBase(int account_nbr, short fl_nbr, short fl_exp_ccyy, short fl_exp_mm, short supp_nbr, int WgtGroup_nbr)
        {
            var wgtDtoList = new List<WeightDto>();
            logger.debug("Entering WeightGroupDaoSql.fetchwgtdtoforWgtGroupSuppBase()");
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader drObj = null;
            // paramValueMap is used only to put the input values into the log message when the
            // query fails.
            var paramValueMap = new Dictionary<string, object> { { "account_nbr", account_nbr }, { "fl_nbr", fl_nbr }, { "fl_exp_ccyy", fl_exp_ccyy }, { "fl_exp_mm", fl_exp_mm }, { "supp_nbr", supp_nbr }, { "WgtGroup_nbr", WgtGroup_nbr } };
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, QuerywgtdtoforWgtGroupSuppBase);

                // Positions 0 to 5 are fixed. The parameter names must match the names used in
                // QuerywgtdtoforWgtGroupSuppBase.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(dbCommand, 6);

                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR_IN", account_nbr);
                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR_IN", fl_nbr);
                _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY_IN", fl_exp_ccyy);
                _daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_MM_IN", fl_exp_mm);
                _daoImpl.PopulateIDbDataParameter(param[4], "SUP_NBR_IN", supp_nbr);
                _daoImpl.PopulateIDbDataParameter(param[5], "WGT_GROUP_NBR_IN", WgtGroup_nbr);
                // The filled parameters are attached to the command one by one before it runs.
                for (int i = 0; i < param.Length; i++)
                {
                    dbCommand.Parameters.Add(param[i]);
                }
                drObj = dbCommand.ExecuteReader();
                while (drObj.Read())
                {
                    WeightDto wgtDto = new WeightDto();

                    wgtDto.setAccountNbr(_daoImpl.getIntValue(drObj, "ACCOUNT_NBR"));
                    wgtDto.setFltNbr(_daoImpl.getShortValue(drObj, "FL_NBR"));
                    wgtDto.setWgtGroupNbr(_daoImpl.getIntValue(drObj, "WGT_GROUP_NBR"));
                    wgtDto.setJuris(_daoImpl.getStringValue(drObj, "JUR"));
                    wgtDto.setFltExpCcYy(_daoImpl.getShortValue(drObj, "FL_EXP_CCYY"));
                    wgtDto.setFltExpMm(_daoImpl.getShortValue(drObj, "FL_EXP_MM"));
                    wgtDto.setSupNbr(_daoImpl.getShortValue(drObj, "SUP_NBR"));
                    wgtDto.setWgtQ(_daoImpl.getIntValue(drObj, "WGT_LBS"));
                    // OLD_WGT_LBS is copied only when it reads as nonzero. When getIntValue
                    // returns 0, the DTO's old weight is left as it was.
                    if (_daoImpl.getIntValue(drObj, "OLD_WGT_LBS") != 0)
                    {
                        wgtDto.setOldWgtQ(_daoImpl.getIntValue(drObj, "OLD_WGT_LBS"));
                    }
                    wgtDto.setLastUpdTs(_daoImpl.getDateTimeValue(drObj, "LAST_UPD_TS"));
                    wgtDto.setLastUpdUserId(_daoImpl.getStringValue(drObj, "LAST_UPD_USERID"));
                    wgtDto.OfficeId = _daoImpl.getStringValue(drObj, "OFFICE_ID");

                    wgtDtoList.Add(wgtDto);
                }

            }
            catch (Exception sysEx)
            {
                // The log line includes the serialized input values; the rethrown exception
                // carries only the message and the inner exception.
                logger.fatal("Exception in WeightGroupDaoSql.fetchwgtdtoforWgtGroupSuppBase()-Data[" + SerializationUtil.GiveStringOfParas(paramValueMap) + "]@" + sysEx.Message, sysEx);
                throw new Exception("Exception in WeightGroupDaoSql.fetchwgtdtoforWgtGroupSuppBase()@" + sysEx.Message, sysEx);
            }
            finally
            {
                if (dbConnection != null)
                    dbConnection.Close();
                //#16 Resource Handling -> Explicity Close Connection/DataReader
                if (drObj != null)
                    drObj.Close();
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            logger.debug("Exiting WeightGroupDaoSql.fetchwgtdtoforWgtGroupSuppBase()");
            return wgtDtoList.ToArray();

        }

        /// <summary>
        /// Counts the weight group rows that match the filters. It uses the same tables and
        /// client-row selection as commonSearchWeightGroupDS, but filters on a USDOT number instead
        /// of the parent RIN. Here weightGroupNo filters only when above zero, so 0 means no weight
        /// group filter, unlike the paged search where 0 selects group 0.
        /// </summary>
        public int commonSearchWeightGroupCountForInquiry(int accountNo, short fleetNo, short fleetExpYear, int weightGroupNo, int tin, int usdotNo, string acronymRegName)
        {
            logger.debug("Entering in WeightGroupDaoSql.commonSearchWeightGroupCountForInquiry()");
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader drObj = null;
            var count = 0;
            // The FROM keyword sits in querySelect, so queryWhere starts with the table list
            // itself.
            string querySelect = " SELECT count(1) from " ;
            // The text ends after the MAX(UID1) subquery's closing parenthesis, so the account
            // clause below is appended starting with a bare AND.
            string queryWhere = SCHEMA_TRANS + ".MCS_IR_WGT_GROUP B , " + SCHEMA_TRANS + ".MCS_CLIENT C ," + SCHEMA_TRANS + ".MCS_IR_CLIENT IC " 
                                + "\r\n                                WHERE IC.ACCOUNT_NBR = B.ACCOUNT_NBR AND C.CAN=IC.CAN"
                                 + "\r\n                                         AND   C.UID1 = (Select MAX(UID1) FROM " + SCHEMA_TRANS + ".MCS_CLIENT WHERE CAN = C.CAN)";
            var paramValueMap = new Dictionary<string, object> { { "accountNo", accountNo }, { "fleetNo", fleetNo }, { "fleetExpYear", fleetExpYear }, { "weightGroupNo", weightGroupNo }, { "tin", tin }, { "usdotNo", usdotNo } };
            try
            {
                int noOfValues = 0;
                if (accountNo > 0)
                {
                    queryWhere = queryWhere + "AND B.ACCOUNT_NBR = @ACCOUNT_NBR_IN ";
                    noOfValues++;
                }
                if (fleetNo > 0)
                {
                    queryWhere = ConcateSqlQueryUtil.concateSqlQuery(queryWhere, "  B.FL_NBR = @FL_NBR_IN ");
                    noOfValues++;
                }
                if (fleetExpYear > 0)
                {
                    queryWhere = ConcateSqlQueryUtil.concateSqlQuery(queryWhere, "  B.FL_EXP_CCYY <= @FL_EXP_CCYY_IN ");
                    noOfValues++;
                }
                if (weightGroupNo > 0)
                {
                    queryWhere = ConcateSqlQueryUtil.concateSqlQuery(queryWhere, "  B.WGT_GROUP_NBR = @WGT_GROUP_NBR_IN ");
                    noOfValues++;
                }
                if (tin > 0)
                {
                    queryWhere = ConcateSqlQueryUtil.concateSqlQuery(queryWhere, "  C.TIN = @TIN_IN ");
                    noOfValues++;
                }
                if (usdotNo > 0)
                {
                    queryWhere = ConcateSqlQueryUtil.concateSqlQuery(queryWhere, "  C.USDOT_NBR = @USDOT_NBR_IN ");
                    noOfValues++;
                }
                var query = querySelect + queryWhere;

                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, query);
                int paramCount = 0;
                // Parameters are sized and filled with the same guards, in the same order, as the
                // conditions above, which keeps each name paired with its placeholder.
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, noOfValues);
                if (accountNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "ACCOUNT_NBR_IN", accountNo);
                    paramCount++;
                }
                if (fleetNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "FL_NBR_IN", fleetNo);
                    paramCount++;
                }
                if (fleetExpYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "FL_EXP_CCYY_IN", fleetExpYear);
                    paramCount++;
                }
                if (weightGroupNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "WGT_GROUP_NBR_IN", weightGroupNo);
                    paramCount++;
                }
                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "TIN_IN", tin);
                    paramCount++;
                }
                if(usdotNo>0){
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "USDOT_NBR_IN", usdotNo);
                    paramCount++;
                }
                // The count comes from givePagedCount over the whole query; this method does not
                // execute cmd itself.
                count = _daoImpl.givePagedCount(con, para, query);
            }
            catch (Exception sysEx)
            {
                // sysEx is concatenated whole, so the log carries the exception's full string
                // form, including its type and stack trace, not only its message.
                logger.fatal("Exception in WeightGroupDaoSql.commonSearchWeightGroupCountForInquiry() -Data[" + SerializationUtil.GiveStringOfParas(paramValueMap) + "] Exception @ " + sysEx);
                throw new Exception("Exception @ WeightGroupDaoSql.commonSearchWeightGroupCountForInquiry() @ " + sysEx.Message, sysEx);
            }
            finally
            {
                if (drObj != null)
                    drObj.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting WeightGroupDaoSql.commonSearchWeightGroupCountForInquiry()");
            return count;
        }

        /// <summary>
        /// Counts the distinct supplement combinations that match the filters. accountNo, fleetNo,
        /// fleetExpYear, weightGroupNo and fleetExpMonth filter only when above zero, and suppno
        /// filters when zero or above. The query joins supplements and registrations only.
        /// </summary>
        public int commonSearchWeightGroupSuppCountForInquiry(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int weightGroupNo, short suppno)
        {
            logger.debug("Entering in WeightGroupDaoSql.commonSearchWeightGroupSuppCountForInquiry()");
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader drObj = null;
            int count = 0;
            // The CTE temp holds one row per GROUP BY combination, with RCOUNT as that group's
            // size. The outer SELECT counts those rows, so the result is the number of groups, not
            // of supplement rows. For example, five supplement rows falling into two combinations
            // give a RecordCount of 2.
            string querySelect = " WITH temp AS (SELECT COUNT (*) AS RCOUNT   ";
            string queryFrom = " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A ," + SCHEMA_TRANS + ".MCS_IR_REG R ";
            string queryWhere = " where A.REG_ID=R.REG_ID  ";
            var paramValueMap = new Dictionary<string, object> { { "accountNo", accountNo }, { "fleetNo", fleetNo }, { "fleetExpYear", fleetExpYear }, { "fleetExpMonth", fleetExpMonth }, { "weightGroupNo", weightGroupNo }, { "suppno", suppno } };
            try
            {

                int noOfValues = 0;
                if (accountNo > 0)
                {
                    queryWhere = ConcateSqlQueryUtil.concateSqlQuery(queryWhere, " A.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    noOfValues++;
                }
                if (fleetNo > 0)
                {
                    queryWhere = ConcateSqlQueryUtil.concateSqlQuery(queryWhere, "  A.FL_NBR = @FL_NBR_IN ");
                    noOfValues++;
                }
                if (fleetExpYear > 0)
                {
                    queryWhere = ConcateSqlQueryUtil.concateSqlQuery(queryWhere, "  A.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    noOfValues++;
                }
                if (weightGroupNo > 0)
                {
                    queryWhere = ConcateSqlQueryUtil.concateSqlQuery(queryWhere, "  R.WGT_GROUP_NBR = @WGT_GROUP_NBR_IN ");
                    noOfValues++;
                }

                // The month filter is checked after the weight group filter. Its parameter is
                // filled at the same relative position below, so these blocks must keep the same
                // order in both places.
                if (fleetExpMonth > 0)
                {
                    queryWhere = ConcateSqlQueryUtil.concateSqlQuery(queryWhere, "  A.FL_EXP_MM = @FL_EXP_MM ");
                    noOfValues++;
                }
                if (suppno >= 0)
                {
                    queryWhere = ConcateSqlQueryUtil.concateSqlQuery(queryWhere, "  A.SUP_NBR = @SUP_NBR");
                    noOfValues++;
                }
                // The closing parenthesis ends the CTE body. The leading space keeps GROUP BY
                // apart from the last condition, whose text has no trailing space.
                queryWhere = queryWhere + " GROUP BY A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY,R.WGT_GROUP_NBR,A.FL_EXP_MM,A.SUP_NBR )SELECT COUNT(*) AS RecordCount FROM temp";
                var query = querySelect + queryFrom + queryWhere;

                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, query);
                int paramCount = 0;
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, noOfValues);
                if (accountNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "ACCOUNT_NBR_IN", accountNo);
                    paramCount++;
                }
                if (fleetNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "FL_NBR_IN", fleetNo);
                    paramCount++;
                }
                if (fleetExpYear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "FL_EXP_CCYY_IN", fleetExpYear);
                    paramCount++;
                }
                if (weightGroupNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "WGT_GROUP_NBR_IN", weightGroupNo);
                    paramCount++;
                }
                if (fleetExpMonth > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "FL_EXP_MM", fleetExpMonth);
                    paramCount++;
                }
                if (suppno >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(para[paramCount], "SUP_NBR", suppno);
                    paramCount++;
                }

                // Unlike commonSearchWeightGroupCountForInquiry, this method executes the command
                // itself, so it attaches the parameters here.
                for (int i = 0; i < para.Length; i++)
                {
                    cmd.Parameters.Add(para[i]);
                }
                drObj = cmd.ExecuteReader();
                // The outer query returns a single row. DBNull maps to 0, and if no row is read,
                // count keeps its initial 0.
                while (drObj.Read())
                {
                    count = drObj["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(drObj["RecordCount"]);
                }
            }
            catch (Exception sysEx)
            {
                logger.fatal("Exception in WeightGroupDaoSql.commonSearchWeightGroupSuppCountForInquiry() - Data[" + SerializationUtil.GiveStringOfParas(paramValueMap) + "]Exception @ " + sysEx);
                throw new Exception("Exception @ WeightGroupDaoSql.commonSearchWeightGroupSuppCountForInquiry() @ " + sysEx.Message, sysEx);
            }

            finally
            {
                if (drObj != null)
                    drObj.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting WeightGroupDaoSql.commonSearchWeightGroupSuppCountForInquiry()");
            return count;
        }

        /// <summary>
        /// Fetches the weight groups returned by SQL_FETCH_VEH_WGT_GRP_FOR_MAX_GRS_WGT_0 for one
        /// supplement. The supplement is keyed by account, fleet, expiry year, expiry month and
        /// supplement number, all always bound. Each row is mapped through rsToDto.
        /// </summary>
        public WeightGroupDto[] fetchVehWeightGroupForMaxGrossWgt0(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            logger.debug("entering WeightGroupDaoSql.fetchVehWeightGroupForMaxGrossWgt0()");
            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            ArrayList arrayList = new ArrayList();
            var paramValueMap = new Dictionary<string, object> { { "carrierAcNbr", carrierAcNbr }, { "fleetNbr", fleetNbr }, { "flExpCcYy", flExpCcYy }, { "flExpMm", flExpMm }, { "supNbr", supNbr } };
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_FETCH_VEH_WGT_GRP_FOR_MAX_GRS_WGT_0);

                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 5);

                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_MM_IN", flExpMm);
                _daoImpl.PopulateIDbDataParameter(param[4], "SUP_NBR_IN", supNbr);

                // AddRange attaches the five filled parameters to the command before it runs.
                _daoImpl.AddRange(cmd, param);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    var wgt = rsToDto(reader);
                    arrayList.Add(wgt);
                }
            }
            catch (Exception sysEx)
            {
                logger.fatal("Exception in  WeightGroupDaoSql.fetchVehWeightGroupForMaxGrossWgt0() -Data[" + SerializationUtil.GiveStringOfParas(paramValueMap) + "] Exception @ " + sysEx);
                throw new Exception("Exception @ WeightGroupDaoSql.fetchVehWeightGroupForMaxGrossWgt0() @ " + sysEx.Message, sysEx);
            }
            finally
            {
                if (dbConnection != null)
                    dbConnection.Close();
                if (reader != null)
                    reader.Close();
                if (cmd != null)
                    cmd.Dispose();
            }

            // TrimToSize only releases spare capacity and leaves the contents unchanged.
            arrayList.TrimToSize();
            logger.debug("Exiting WeightGroupDaoSql.fetchVehWeightGroupForMaxGrossWgt0()");
            // The untyped ArrayList is copied into a WeightGroupDto array by element type. An
            // empty result gives an empty array, and an element that could not be cast to
            // WeightGroupDto would make ToArray throw.
            return (WeightGroupDto[])arrayList.ToArray(typeof(WeightGroupDto));
        }
    }
}
