/*
 * Supplement queries for the permit data layer: fee sums, amendment counts, open-supplement
 * checks, previous supplement types, supplements by user, invoice or queue, ledger cart ids, and
 * DataSets for the daily, production and revenue reports. Most methods follow the same path: they
 * build SQL text from a base string plus optional filter clauses, create a parameter array sized
 * by a counter, fill it in the order the clauses were added, then read the rows with a reader or
 * fill a DataSet with a provider data adapter. Rows become DTOs through rsToDto or rsToPermitVo.
 * Any failure is logged with the input values and rethrown as DaoException with the original as
 * inner exception. The finally blocks release the reader, command and connection.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using GenUtil.Util.OO;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
namespace PermitDataLayer.Dao.sql
{
    public partial class ODSupplementDaoSql : BasicDaoSql, ODSupplementDao
    {

        /// <summary>
        /// This method will return the sum of individaul fees until a Supplement number for a particular permit. This method will be called for
        /// calculation of Individaul fee before the final validation.
        /// </summary>
        /// <param name="accountNumber"></param>
        /// <param name="permitCd"></param>
        /// <param name="permitCcyy"></param>
        /// <param name="seqNbr"></param>
        /// <param name="supNbr"></param>
        /// <param name="permitMm"></param>
        /// <returns></returns>
        public decimal getIndFeeSumtillSupNBR(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            logger.debug("Entering ODSupplementDaoSql.getIndFeeSumtillSupNBR()");
            DbConnection dbConnection = null;
            DbDataReader rs = null;
            DbCommand dbCommand = null;
            // par starts at 1 because ACCOUNT_NBR_IN is always bound below, whatever the optional
            // filters are.
            int par = 1;
            int i = 0;
            string SQL_SUM_SUPPLEMENT_TEMP = "";
            // The filters below build a new local string on each call, so the shared base query
            // text stays unchanged between calls.
            SQL_SUM_SUPPLEMENT_TEMP = SQL_SUM_SUPPLEMENT.Trim();
            decimal supFee = 0;
            Dictionary<string, object> inputparams = new Dictionary<string, object>();
            inputparams.Add("accountNumber", accountNumber);
            inputparams.Add("permitCd", permitCd);
            inputparams.Add("permitCcyy", permitCcyy);
            inputparams.Add("seqNbr", seqNbr);
            inputparams.Add("supNbr", supNbr);
            inputparams.Add("permitMm", permitMm);
            try
            {
                dbConnection = this.getDatabaseConnection();
                // Each optional clause here has a twin in the binding step below with the same
                // condition, and par counts them so the array has one slot per bound value.
                // Example: permitCd "AB", permitCcyy 2020, seqNbr -1, supNbr 3, permitMm 0 gives
                // par = 4 and clauses for code, year and sup number. A null permitCd counts as
                // present, because only the empty string is tested.
                if (permitCd != String.Empty)
                {
                    SQL_SUM_SUPPLEMENT_TEMP += " AND PERMIT_CD=@PERMIT_CD_IN ";
                    par += 1;
                }
                // Year and month must be above zero to filter, so zero or a negative value drops
                // that condition.
                if (permitCcyy > 0)
                {
                    SQL_SUM_SUPPLEMENT_TEMP += " AND PERMIT_CCYY=@PERMIT_CCYY_IN";
                    par += 1;
                }
                // Sequence and supplement numbers use >= 0, so zero is a real filter value here,
                // and only a negative number leaves the condition out.
                if (seqNbr >= 0)
                {
                    SQL_SUM_SUPPLEMENT_TEMP += " AND SEQ_NBR=@SEQ_NBR_IN";
                    par += 1;
                }
                if (supNbr >= 0)
                {
                    // The <= comparison makes the sum cover every supplement up to and including
                    // supNbr, not just that one.
                    SQL_SUM_SUPPLEMENT_TEMP += " AND SUP_NBR <= @SUP_NBR_IN";
                    par += 1;
                }
                if (permitMm > 0)
                {
                    SQL_SUM_SUPPLEMENT_TEMP += " AND PERMIT_MM = @PERMIT_MM_IN";
                    par += 1;
                }
                // The command is created only after every clause is appended, because the text
                // must be final before the parameters are attached.
                dbCommand = this.CreateDBCommand(dbConnection, SQL_SUM_SUPPLEMENT_TEMP);
                DbParameter[] paras = this.CreateDBParameter(dbCommand, par);

                // The post-increment on i walks the array in the same order the clauses were
                // appended, and the values must be bound in that order to fill every slot.
                PopulateDBParameter(paras[i++], "ACCOUNT_NBR_IN", accountNumber);
                if (permitCd != String.Empty)
                {
                    PopulateDBParameter(paras[i++], "PERMIT_CD_IN", permitCd);
                }
                if (permitCcyy > 0)
                {
                    PopulateDBParameter(paras[i++], "PERMIT_CCYY_IN", permitCcyy);
                }
                if (seqNbr >= 0)
                {
                    PopulateDBParameter(paras[i++], "SEQ_NBR_IN", seqNbr);
                }
                if (supNbr >= 0)
                {
                    PopulateDBParameter(paras[i++], "SUP_NBR_IN", supNbr);
                }
                if (permitMm > 0)
                {
                    PopulateDBParameter(paras[i++], "PERMIT_MM_IN", permitMm);
                }
                dbCommand.Parameters.AddRange(paras);
                rs = dbCommand.ExecuteReader();
                // Each row overwrites supFee, so the last row's SUP_SUM is returned. When no row
                // comes back the result stays 0.
                while (rs.Read())
                {
                    supFee =  this.getDecimalValue(rs, "SUP_SUM");
                }
            }
            catch (Exception e)
            {
                // The input values go into the log so a failing call can be reproduced, and the
                // original exception is kept as the inner exception of the DaoException.
                logger.fatal("Exception in  ODSupplementDaoSql.getIndFeeSumtillSupNBR()" +
                "-Data[" + StringUtil.GiveStringOfParas(inputparams) + "]" + e.Message, e);
                throw new DaoException("Exception in ODSupplementDaoSql.getIndFeeSumtillSupNBR()-" + e.Message, e);
            }
            finally
            {
                // The reader is closed before the connection it reads from. Both null checks cover
                // a failure that happens before either object was created.
                if (rs != null)
                {
                    rs.Close();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting from ODSupplementDaoSql.getIndFeeSumtillSupNBR() ");
            return supFee;
        }//end getIndFeeSumtillSupNBR 

        public DataSet getDataforDailyProdRevenue(string permitLists, string officeId, DateTime paymentDate, string region, string issuer)
        {
            logger.debug("Entering in ODSupplementDaoSql.getDataforDailyProdRevenue()");
            DataSet retVal = new DataSet();
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            Dictionary<string, object> inputparams = new Dictionary<string, object>();
            inputparams.Add("paymentDate", paymentDate);
            inputparams.Add("permitLists", permitLists);
            inputparams.Add("officeId", officeId);
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = dbConnection.CreateCommand();
                // The data adapter comes from the provider factory named by getProviderName, so it
                // matches the provider of the connection and command it will run.
                DbDataAdapter adapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                this.getPermitCodeListAsString(ODOWSettings.BaseJuris);
                // par starts at 0 here because no parameter is bound unconditionally. Every slot
                // comes from an optional filter below.
                int par = 0;
                string query = GET_DATA_PRODCTION_REVENUE +" ";
                // DateTime.MinValue means no payment date was given. Style 101 turns both sides
                // into date-only text, so the time of day on either side is ignored and any
                // payment on that calendar day matches.
                if (paymentDate != DateTime.MinValue)
                {
                    query += " AND CONVERT(varchar(10),F.FIN_PAY_DT,101) = CONVERT(varchar(10), @FROM_DATE_IN,101)";
                    par += 1;
                }

                List<string> permitCodes = new List<string>();
                if (StringUtil.isNotBlank(permitLists))
                {
                    List<string> permitCodeParams = new List<string>();
                    // Each comma-separated entry gets its own numbered placeholder, and
                    // surrounding quotes are stripped from the value. For example "'AB', 'CD'"
                    // yields @PERMIT_CD_IN0 and @PERMIT_CD_IN1 bound to AB and CD. The list count
                    // read before the Add supplies the next index. Empty entries are not skipped.
                    foreach (string listEntry in permitLists.Split(','))
                    {
                        permitCodeParams.Add("@PERMIT_CD_IN" + permitCodes.Count);
                        permitCodes.Add(listEntry.Trim().Trim('\''));
                    }
                    // par grows by one slot per permit code, so the array holds every numbered
                    // placeholder.
                    query += " AND S.PERMIT_CD IN (" + string.Join(",", permitCodeParams) + ")";
                    par += permitCodes.Count;
                }

                // Office and issuer are skipped when null or empty, and the binding step below
                // repeats these exact tests.
                if (officeId != null && officeId != String.Empty)
                {
                    query += " AND F.OFFICE_ID = @OFFICE_ID_IN";
                    par += 1;
                }
                if (issuer != null && issuer != String.Empty)
                {
                    query += " AND F.LAST_UPD_USERID = @LAST_UPD_USERID_IN";
                    par += 1;
                }

                // GROUP BY goes after all the filters because every WHERE condition has to come
                // before it in the statement.
                query += " GROUP BY F.OFFICE_ID,S.ACCOUNT_NBR,S.PERMIT_CD,S.PERMIT_CCYY,S.PERMIT_MM, S.SEQ_NBR,S.SUP_NBR,S.INVOICE_NBR,S.SUP_TYPE_IND";

                dbCommand = CreateDBCommand(dbConnection, query);
                DbParameter[] parameters = CreateDBParameter(dbCommand, par);
                int i = 0;
                if (paymentDate != DateTime.MinValue)
                {
                    PopulateDBParameter(parameters[i++], "FROM_DATE_IN", paymentDate);
                }
                // k counts up from zero just as the placeholders were numbered during the split,
                // so PERMIT_CD_IN0 gets permitCodes[0] and so on.
                for (int k = 0; k < permitCodes.Count; k++)
                {
                    PopulateDBParameter(parameters[i++], "PERMIT_CD_IN" + k, permitCodes[k]);
                }
                if (officeId != null && officeId != String.Empty)
                {
                    PopulateDBParameter(parameters[i++], "OFFICE_ID_IN", officeId);
                }
                if (issuer != null && issuer != String.Empty)
                {
                    PopulateDBParameter(parameters[i++], "LAST_UPD_USERID_IN", issuer);
                }
                // The adapter runs the command it is given, so its parameters must be attached
                // before Fill executes it.
                adapter.SelectCommand = dbCommand;
                dbCommand.Parameters.AddRange(parameters);
                adapter.Fill(retVal);
                logger.debug("Ending in ODSupplementDao.getDataforRevenue()");
                // Returning inside the try still runs the finally block, so the connection is
                // closed after Fill.
                return retVal;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODSupplementDao.getDataforDailyProdRevenue() -Data[" + StringUtil.GiveStringOfParas(inputparams) + "] Exception : " + e);
                throw new DaoException("SQLException : ODSupplementDao.getDataforDailyProdRevenue() : " + e.Message, e);
            }
            finally
            {
                // The connection is closed only when it is not already in the Closed state.
                if (dbConnection != null && dbConnection.State != ConnectionState.Closed)
                {
                    dbConnection.Close();
                }
                logger.debug("Exiting from ODSupplementDaoSql.getDataforDailyProdRevenue() ");
            }
        }

        public ODSupplementDto getSupplement(int accountNumber, String permitCd, short permitCcyy, int applicationNo,
                                             short supNbr)
        {
            logger.debug("Entering ODSupplementDaoSql.getSupplement()");
            DbConnection dbConnection = null;
            DbDataReader rs = null;
            DbCommand dbCommand = null;
            ODSupplementDto supplementDto = null;
            int i = 0;
            string SQL_GET_SUPPLEMENT_DTO_TEMP = "";
            // This method appends no filters, so the trimmed base text is used as is.
            SQL_GET_SUPPLEMENT_DTO_TEMP = SQL_GET_SUPPLEMENT_DTO_APPLICATION.Trim();
            Dictionary<string, object> inputparams = new Dictionary<string, object>();
            inputparams.Add("accountNumber", accountNumber);
            inputparams.Add("permitCd", permitCd);
            inputparams.Add("permitCcyy", permitCcyy);
            inputparams.Add("supNbr", supNbr);
            inputparams.Add("applicationNo", applicationNo);
            try
            {
                dbConnection = this.getDatabaseConnection();
                dbCommand = this.CreateDBCommand(dbConnection, SQL_GET_SUPPLEMENT_DTO_TEMP);
                // All five values are always bound, with no optional filters, so the array size is
                // the fixed five.
                DbParameter[] paras = this.CreateDBParameter(dbCommand, 5);
                PopulateDBParameter(paras[i++], "ACCOUNT_NBR_IN", accountNumber);
                PopulateDBParameter(paras[i++], "PERMIT_CD_IN", permitCd);
                PopulateDBParameter(paras[i++], "PERMIT_CCYY_IN", permitCcyy);
                // Parameter names must match the placeholders in the shared query text. This one
                // is APPLICATION_NBR, without the _IN suffix the others carry.
                PopulateDBParameter(paras[i++], "APPLICATION_NBR", applicationNo);
                PopulateDBParameter(paras[i++], "SUP_NBR_IN", supNbr);
                dbCommand.Parameters.AddRange(paras);
                rs = dbCommand.ExecuteReader();
                // If several rows match, the last one is mapped and returned. The result is null
                // when nothing matches.
                while (rs.Read())
                {
                    supplementDto = this.rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  ODSupplementDaoSql.getSupplement()" +
                "-Data[" + StringUtil.GiveStringOfParas(inputparams) + "]" + e.Message, e);
                throw new DaoException("Exception in ODSupplementDaoSql.getSupplement()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting from ODSupplementDaoSql.getSupplement() ");
            return supplementDto;
        }//end getSupplement

        public List<PermitVo> getPermitVosByQueueId(List<int> queueID)
        {
            logger.debug("Entering ODSupplementDaoSql.getPermitVosByQueueId()");
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader rs = null;
            List<PermitVo> permitVoList = new List<PermitVo>();
            // The queue ids are joined into one comma-separated string. A null list throws here,
            // before the try, so that failure is not wrapped in DaoException.
            var queueIDs = StringUtil.getCommaSeparatedStringFromArray(queueID.ToArray());
            Dictionary<string, object> inputparams = new Dictionary<string, object>();
            inputparams.Add("queueIDs", queueIDs);

            try
            {
                // An empty id list becomes "-1", so the IN list below is never empty and the
                // statement stays valid SQL.
                if (StringUtil.isBlank(queueIDs))
                {
                    queueIDs = "-1";
                }
                // Supplement rows are joined to their permit, work queue and business client. For
                // each permit only the row with the highest SUP_NBR is kept, and for each account
                // only the client row with the highest UID1. The queue filter applies after that
                // pick, so a permit whose latest supplement sits in a queue outside the list is
                // not returned. The ids are written into the text, so the command has no
                // parameters.
                string query = @"SELECT client.BUS_NAME,client.EMAIL_ADDR,b.PERMIT_APP_STATUS,b.PERMIT_EFF_DT,b.CONTACT_UID,d.QUEUE_ID,a.* FROM 
	coo.MCS_PERMIT_ODOW_SUP a, coo.MCS_PERMIT_ODOW b, coo.MCS_WORK_QUEUE d , dbo.MCS_BUS_CLIENT client
  WHERE  a.PERMIT_CD=b.PERMIT_CD and a.PERMIT_CCYY =b.PERMIT_CCYY
  and a.PERMIT_MM =b.PERMIT_MM and a.ACCOUNT_NBR = b.ACCOUNT_NBR
  and a.SEQ_NBR =b.SEQ_NBR 
  and a.SUP_NBR = (select MAX(SUP_NBR) from coo.MCS_PERMIT_ODOW_SUP c where c.PERMIT_CD=a.PERMIT_CD and c.PERMIT_CCYY =a.PERMIT_CCYY
  and c.PERMIT_MM =a.PERMIT_MM and c.ACCOUNT_NBR = a.ACCOUNT_NBR
  and c.SEQ_NBR =a.SEQ_NBR) and d.QUEUE_ID = a.QUEUE_ID AND a.QUEUE_ID in (" + queueIDs + @")  and  client.CAN = a.ACCOUNT_NBR             
	   AND client.UID1 = (SELECT MAX(UID1) FROM MCS_BUS_CLIENT 
										   WHERE CAN = a.ACCOUNT_NBR)";

                dbConnection = this.getDatabaseConnection();
                dbCommand = this.CreateDBCommand(dbConnection, query);
                rs = dbCommand.ExecuteReader();
                while (rs.Read())
                {
                    // Every row becomes one PermitVo, so the list order follows the reader order,
                    // and no rows gives an empty list.
                    permitVoList.Add(rsToPermitVo(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODSupplementDaoSql.getPermitVosByQueueId()" +
                "-Data[" + StringUtil.GiveStringOfParas(inputparams) + "]" + e.Message, e);
                throw new DaoException("Exception : ODSupplementDaoSql.getPermitVosByQueueId() : " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                // The reader is closed, then the command is cancelled and the connection closed,
                // each only if it was created.
                if (dbCommand != null) dbCommand.Cancel();
                if (dbConnection != null) dbConnection.Close();
            }
            logger.debug("Exiting ODSupplementDaoSql.getPermitVosByQueueId()");
            return permitVoList;
        }

        /// <summary>
        /// A null reader gives a null result. Otherwise every column named below must be in the
        /// current row. The queue query supplies them: BUS_NAME and EMAIL_ADDR from the client row,
        /// PERMIT_EFF_DT, PERMIT_APP_STATUS and CONTACT_UID from the permit, QUEUE_ID from the
        /// queue, and the rest from the supplement columns.
        /// </summary>
        public PermitVo rsToPermitVo(DbDataReader rs)
        {
            PermitVo permitVo = null;
            if (rs != null)
            {
                permitVo = new PermitVo();

                permitVo.AccountNbr = this.getIntValue(rs, "ACCOUNT_NBR");
                permitVo.PermitCD = this.getStringValue(rs, "PERMIT_CD");
                permitVo.PermitCCYY = this.getShortValue(rs, "PERMIT_CCYY");
                permitVo.SeqNbr = this.getIntValue(rs, "SEQ_NBR");
                permitVo.SuppNbr = this.getShortValue(rs, "SUP_NBR");
                permitVo.SupTypeInd = this.getStringValue(rs, "SUP_TYPE_IND");
                permitVo.ApplicationNbr = this.getIntValue(rs, "APPLICATION_NBR");                                  
                
                permitVo.PermitNbr = this.getStringValue(rs, "PERMIT_NBR");
                permitVo.PermitMm = this.getShortValue(rs, "PERMIT_MM");
                permitVo.PermitEffDT = this.getDateTimeValue(rs, "PERMIT_EFF_DT");
                permitVo.PermitAppStatus = this.getStringValue(rs, "PERMIT_APP_STATUS");
                permitVo.QueueId = this.getIntValue(rs, "QUEUE_ID");
                permitVo.LegalName = this.getStringValue(rs, "BUS_NAME");
                permitVo.EmailId = this.getStringValue(rs, "EMAIL_ADDR");
                permitVo.ContactUid = this.getIntValue(rs, "CONTACT_UID");
                
            }
            return permitVo;
        }


        /// <summary>
        /// This is to get all the cart Ids for ledger web report
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="officeId"></param>
        /// <param name="userId"></param>
        /// <param name="paymentDate"></param>
        /// <param name="webReportType"></param>
        /// <returns></returns>
        public List<int> getAllCartIdsForLedgerWebSummary(DateTime fromDate, DateTime toDate, string officeId, string userId, DateTime paymentDate,string webReportType)
        {
            logger.debug("Entering ODSupplementDaoSql.getAllCartIdsForLedgerWebSummary()");
            DbConnection db = null;
            DbCommand dbCommand = null;
            DbDataReader rs = null;
            List<int> cartIds = new List<int>();
            try
            {
                // No parameter is fixed here. par counts only the filters that pass their tests
                // below, and dateQuery collects their clauses.
                int par = 0;
                string dateQuery = "";
                db = this.getDatabaseConnection();
                // Each date equal to DateTime.MinValue means no bound on that side, so its clause
                // and its parameter are both left out.
                if (!fromDate.Equals(DateTime.MinValue))
                {
                    dateQuery += " AND WB.SEND_TS >= @FROM_DATE";
                    par++;
                }
                if (!toDate.Equals(DateTime.MinValue))
                {
                    // A strict < is paired with toDate plus one day at binding, so the end day is
                    // included. Example: fromDate 3 Jan and toDate 5 Jan give SEND_TS >= 3 Jan
                    // 00:00 and < 6 Jan 00:00, which covers all of 5 Jan when toDate has no time
                    // of day.
                    dateQuery += " AND WB.SEND_TS < @TO_DATE";
                    par++;
                }
                if (!paymentDate.Equals(DateTime.MinValue))
                {
                    // Style 101 compares only the calendar day, so a payment at any time on
                    // paymentDate matches.
                    dateQuery += " AND CONVERT(varchar(10),F.FIN_PAY_DT,101) = CONVERT(VARCHAR(10), @FIN_PAY_DT, 101)";
                    par++;
                }                
                // A blank officeId or the value "O" adds no office filter. A null officeId throws
                // on Trim, and the general catch below wraps that in DaoException.
                if (!officeId.Trim().Equals(String.Empty) && !officeId.Trim().Equals("O"))
                {
                    dateQuery += " AND WB.OFFICE_ID = @OFFICE_ID";
                    par++;
                }
                if (userId != null && !userId.Equals(String.Empty))
                {
                    dateQuery += " AND WB.LAST_UPD_USERID = @LAST_UPD_USERID";
                    par++;
                }
                // The filters are appended before string.Format, so Format also parses them. They
                // contain no braces, so only the placeholders in the base text are replaced.
                string SQL_GET_SUPP_FOR_WEB_LEDGER_TEMP = SQL_GET_SUPP_FOR_WEB_LEDGER + dateQuery;
                // Each of the three report codes puts its own pair of status lists into the {0}
                // and {1} slots. Any other webReportType skips formatting, and the text runs as
                // built.
                if (webReportType == GenUtil.Util.Constants.WebSummaryLedgerReportCodes.SUCCESSFULLY_PAID_WEBSUMMARY)
                {
                    SQL_GET_SUPP_FOR_WEB_LEDGER_TEMP = string.Format(SQL_GET_SUPP_FOR_WEB_LEDGER_TEMP, "IN ( 'P' )", "IN ('P', 'C')");
                }
                else if (webReportType == GenUtil.Util.Constants.WebSummaryLedgerReportCodes.PENDING_POST_WEBSUMMARY)
                {
                    SQL_GET_SUPP_FOR_WEB_LEDGER_TEMP = string.Format(SQL_GET_SUPP_FOR_WEB_LEDGER_TEMP, "IN ( 'B' , 'V' )", "NOT IN ('P', 'C')");
                }
                else if (webReportType == GenUtil.Util.Constants.WebSummaryLedgerReportCodes.UNPAID_WEBSUMMARY)
                {
                    SQL_GET_SUPP_FOR_WEB_LEDGER_TEMP = string.Format(SQL_GET_SUPP_FOR_WEB_LEDGER_TEMP, "IN ( 'W' )", "NOT IN ('P', 'C')");
                }


                dbCommand = this.CreateDBCommand(db, SQL_GET_SUPP_FOR_WEB_LEDGER_TEMP);
                // The array is sized by the count of filters that passed above, which the binding
                // steps below fill one by one.
                DbParameter[] paras = this.CreateDBParameter(dbCommand, par++);
                int i = 0;
                if (!fromDate.Equals(DateTime.MinValue))
                {
                    PopulateDBParameter(paras[i++], "FROM_DATE", fromDate);
                }
                if (!toDate.Equals(DateTime.MinValue))
                {
                    // The day added here is what makes the < comparison include the whole of
                    // toDate.
                    PopulateDBParameter(paras[i++], "TO_DATE", toDate.AddDays(1));
                }
                if (!paymentDate.Equals(DateTime.MinValue))
                {
                    PopulateDBParameter(paras[i++], "FIN_PAY_DT", paymentDate);
                }
                if (!officeId.Trim().Equals(String.Empty) && !officeId.Trim().Equals("O"))
                {
                    PopulateDBParameter(paras[i++], "OFFICE_ID", officeId);
                }
                if (userId != null && !userId.Equals(String.Empty))
                {
                    PopulateDBParameter(paras[i++], "LAST_UPD_USERID", userId);
                }
                dbCommand.Parameters.AddRange(paras);
                
                rs = dbCommand.ExecuteReader();
                while (rs.Read())
                {
                    // Each returned CART_ID is added in reader order, and duplicates are kept as
                    // the query returns them.
                    cartIds.Add(getIntValue(rs, "CART_ID"));
                }
            }
            catch (DbException sqlE)
            {
                // Database errors and all other errors are logged and wrapped the same way. They
                // differ only in which catch clause runs.
                Dictionary<string, object> inputparams = new Dictionary<string, object>();
                inputparams.Add("FROM_DATE", fromDate);
                inputparams.Add("TO_DATE", toDate);
                inputparams.Add("OFFICE_ID", officeId);
                inputparams.Add("PAYMENT_DATE", paymentDate);
                logger.fatal("Exception occured in ODSupplementDaoSql.getAllCartIdsForLedgerWebSummary()" +
                "-Data[" + AppUtil.GiveStringOfParas(inputparams) + "] " + sqlE);
                throw new DaoException("Exception @ ODSupplementDaoSql.getAllCartIdsForLedgerWebSummary() @ " + sqlE.Message, sqlE);
            }
            catch (Exception e)
            {
                Dictionary<string, object> inputparams = new Dictionary<string, object>();
                inputparams.Add("FROM_DATE", fromDate);
                inputparams.Add("TO_DATE", toDate);
                inputparams.Add("OFFICE_ID", officeId);
                inputparams.Add("PAYMENT_DATE", paymentDate);
                logger.fatal("Exception occured in ODSupplementDaoSql.getAllCartIdsForLedgerWebSummary()" +
                "-Data[" + AppUtil.GiveStringOfParas(inputparams) + "] " + e);
                throw new DaoException("Exception @ ODSupplementDaoSql.getAllCartIdsForLedgerWebSummary() @ " + e.Message, e);

            }
            finally
            {
                if (db != null)
                {
                    db.Close();
                }
                if (rs != null)
                {
                    rs.Close();
                }
            }
            logger.debug("exiting ODSupplementDaoSql.getAllCartIdsForLedgerWebSummary()");
            return cartIds;
        }

        public int getAmendmentCount(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            logger.debug("Entering ODSupplementDaoSql.getAmendmentCount()");
            DbConnection db = null;
            DbCommand dbCommand = null;
            DbDataReader rs = null;
            int count = 0;
            Dictionary<string, object> inputparams = new Dictionary<string, object>();
            inputparams.Add("ACCOUNT_NBR", accountNumber);
            inputparams.Add("PERMIT_CD", permitCd);
            inputparams.Add("PERMIT_CCYY", permitCcyy);
            inputparams.Add("SEQ_NBR", seqNbr);
            inputparams.Add("SUP_NBR", supNbr);
            inputparams.Add("PERMIT_MM", permitMm);
            try
            {
                db = this.getDatabaseConnection();
                dbCommand = this.CreateDBCommand(db, GET_AMENDMENT_COUNT);
                // All six keys are always bound, with no optional filters, so unlike
                // getIndFeeSumtillSupNBR zero or negative values are sent as they are.
                DbParameter[] paras = this.CreateDBParameter(dbCommand, 6);
                int i = 0;
                PopulateDBParameter(paras[i++], "ACCOUNT_NBR", accountNumber);
                PopulateDBParameter(paras[i++], "PERMIT_CD", permitCd);
                PopulateDBParameter(paras[i++], "PERMIT_CCYY", permitCcyy);
                PopulateDBParameter(paras[i++], "SEQ_NBR", seqNbr);
                PopulateDBParameter(paras[i++], "SUP_NBR", supNbr);
                PopulateDBParameter(paras[i++], "PERMIT_MM", permitMm);
                dbCommand.Parameters.AddRange(paras);

                rs = dbCommand.ExecuteReader();
                // Only the first row is read. The count stays 0 when the query returns no row.
                if (rs.Read())
                {
                    count = this.getIntValue(rs, "AMD_COUNT");
                }
            }
            catch (DbException sqlE)
            {
                logger.fatal("Exception occured in ODSupplementDaoSql.getAmendmentCount()" +
                "-Data[" + AppUtil.GiveStringOfParas(inputparams) + "] " + sqlE);
                throw new DaoException("Exception @ ODSupplementDaoSql.getAmendmentCount() @ " + sqlE.Message, sqlE);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in ODSupplementDaoSql.getAmendmentCount()" +
                "-Data[" + AppUtil.GiveStringOfParas(inputparams) + "] " + e);
                throw new DaoException("Exception @ ODSupplementDaoSql.getAmendmentCount() @ " + e.Message, e);

            }
            finally
            {
                if (db != null)
                {
                    db.Close();
                }
                if (rs != null)
                {
                    rs.Close();
                }
            }
            logger.debug("exiting ODSupplementDaoSql.getAmendmentCount()");
            return count;
        }
        /// <summary>
        /// Get SupplementDataBy AssignUserId
        /// </summary>
        /// <param name="AssignedUserId"></param>
        /// <returns></returns>
        public List<ODSupplementDto> getSupplementDataByAssignUserId(String AssignedUserId)
        {
            logger.debug("Entering ODSupplementDaoSql.getSupplementDataByAssignUserId()");
            DbConnection dbConnection = null;                      
            DbDataReader rs = null;
            DbCommand dbCommand = null;
            List<ODSupplementDto> retlist = new List<ODSupplementDto>();
            // The assigned user id is the only bound value, so the array has one slot.
            int par = 1;
            int i = 0;
            string SQL_GET_SUPPLEMENT_DTO_BY_USERID_TEMP = "";
            SQL_GET_SUPPLEMENT_DTO_BY_USERID_TEMP = SQL_GET_SUPPLEMENT_DTO_BY_ASSIGNEDUSERDID.Trim();
            // The status list is appended after the trimmed base text, so it becomes one more
            // condition of that query's WHERE clause.
            SQL_GET_SUPPLEMENT_DTO_BY_USERID_TEMP += " AND QUEUE.STATUS in ('HL','P','R','S')";
            Dictionary<string, object> inputparams = new Dictionary<string, object>();
            inputparams.Add("AssignedUserId", AssignedUserId);
            try
            {
                dbConnection = this.getDatabaseConnection();                             
                dbCommand = this.CreateDBCommand(dbConnection, SQL_GET_SUPPLEMENT_DTO_BY_USERID_TEMP);
                DbParameter[] paras = this.CreateDBParameter(dbCommand, par);                
                PopulateDBParameter(paras[i++], "AssignedUserId", AssignedUserId);
                dbCommand.Parameters.AddRange(paras);
                rs = dbCommand.ExecuteReader();
                while (rs.Read())
                {
                    // Every matching row is mapped through rsToDto, and no rows gives an empty
                    // list, not null.
                    retlist.Add(this.rsToDto(rs));
                }
                

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  ODSupplementDaoSql.getSupplementDataByAssignUserId()" +
                "-Data[" + StringUtil.GiveStringOfParas(inputparams) + "]" + e.Message, e);
                throw new DaoException("Exception in ODSupplementDaoSql.getSupplementDataByAssignUserId()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }                
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting from ODSupplementDaoSql.getSupplementDataByAssignUserId()");
            return retlist;
        }

        /// <summary>
        /// Get Supplement Data By Service Provider.
        /// </summary>
        /// <param name="invoiceNos"></param>
        /// <param name="srvcProviderCan"></param>
        /// <returns></returns>
        public List<ODSupplementDto> getInvoiceNosByServiceProvider(List<int> invoiceNos, int srvcProviderCan)
        {
            logger.debug("Entering ODSupplementDaoSql.getSupplementDataByAssignUserId()");
            DbConnection dbConnection = null;
            DbDataReader rs = null;
            DbCommand dbCommand = null;
            List<ODSupplementDto> retlist = new List<ODSupplementDto>();
            int par = 1;
            int i = 0;
            string SQL_GET_SUPPLEMENT_DTO_INVOICE_TEMP = "";
            SQL_GET_SUPPLEMENT_DTO_INVOICE_TEMP = SQL_GET_SUPPLEMENT_DTO_BY_SRVC_PRVDR_CAN.Trim();
            // The invoice numbers are written into the text as a comma list and are not bound.
            // That leaves SRVC_PROVIDER_CAN as the only parameter, which is why par is 1.
            SQL_GET_SUPPLEMENT_DTO_INVOICE_TEMP += @" AND INVOICE_NBR in ( " + StringUtil.getCommaSeparatedStringFromList(invoiceNos) + " )";            
            Dictionary<string, object> inputparams = new Dictionary<string, object>();
            inputparams.Add("invoiceNos", invoiceNos);
            inputparams.Add("srvcProviderCan", srvcProviderCan);
            try
            {
                dbConnection = this.getDatabaseConnection();
                dbCommand = this.CreateDBCommand(dbConnection, SQL_GET_SUPPLEMENT_DTO_INVOICE_TEMP);
                DbParameter[] paras = this.CreateDBParameter(dbCommand, par);
                PopulateDBParameter(paras[i++], "SRVC_PROVIDER_CAN", srvcProviderCan);
                dbCommand.Parameters.AddRange(paras);
                rs = dbCommand.ExecuteReader();
                while (rs.Read())
                {
                    // One DTO per row, in reader order, and an empty list when nothing matches.
                    retlist.Add(this.rsToDto(rs));
                }


            }
            catch (Exception e)
            {
                logger.fatal("Exception in  ODSupplementDaoSql.getSupplementDataByAssignUserId()" +
                "-Data[" + StringUtil.GiveStringOfParas(inputparams) + "]" + e.Message, e);
                throw new DaoException("Exception in ODSupplementDaoSql.getSupplementDataByAssignUserId()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting from ODSupplementDaoSql.getSupplementDataByAssignUserId()");
            return retlist;
        }

        /// <summary>
        /// Check Whether Open Supplement is avilable for an account.
        /// </summary>
        /// <param name="accountNo"></param>
        /// <returns></returns>
        public bool isOpenSupplementExist(int accountNo)
        {
            logger.debug("Entering ODSupplementDaoSql.isOpenSupplementExist()");
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader rs = null;
            int openCount = 0;
            Dictionary<string, object> inputparams = new Dictionary<string, object>();
            inputparams.Add("accountNo", accountNo);
            try
            {
                dbConnection = this.getDatabaseConnection();
                dbCommand = this.CreateDBCommand(dbConnection, SQL_GET_OPEN_SUPP_LIST);
                // The single account number fills slot 0 directly, without the running index used
                // elsewhere.
                DbParameter[] paras = this.CreateDBParameter(dbCommand, 1);
                PopulateDBParameter(paras[0], "ACCOUNT_NBR", accountNo);
                dbCommand.Parameters.AddRange(paras);
                rs = dbCommand.ExecuteReader();
                if (rs.Read())
                {
                    // The first column of the first row is read as the count. A DBNull there makes
                    // Convert.ToInt32 throw, and the catch below wraps that in DaoException.
                    openCount = Convert.ToInt32(rs[0]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODSupplementDaoSql.isOpenSupplementExist()" +
                "-Data[" + AppUtil.GiveStringOfParas(inputparams) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : ODSupplementDaoSql.isOpenSupplementExist() : " + e.Message, e);
            }
            finally
            {
                // The command is cancelled and the connection closed. The returned bool depends
                // only on the count read above.
                if (dbCommand != null) dbCommand.Cancel();
                if (dbConnection != null) dbConnection.Close();
            }
            logger.debug("Exiting ODSupplementDaoSql.isOpenSupplementExist()");
            return openCount > 0;
        }
        /// <summary>
        /// Issued supplements per transaction type and permit category (the first two letters of
        /// the permit code), for the production and revenue reports. The issue date range is
        /// required; permit category ("ALL" or blank for every category), transaction type,
        /// office, work group and the comma-separated user list narrow the rows when given.
        /// </summary>
        private static string SQL_GET_PRODUCTION_REVENUE =
            "SELECT SUP.SUP_TYPE_IND AS SUP_TYPE, LEFT(SUP.PERMIT_CD, 2) AS PERMIT_TYPE{0}, " +
            "CAST(COUNT(*) AS INT) AS NoOfApplications, " +
            "CAST(SUM(ISNULL(SUP.PERMIT_COUNT, 0)) AS INT) AS NoOfPermits, " +
            "CAST(SUM(ISNULL(SUP.ADMIN_FEE_AMT, 0)) AS DECIMAL(15,2)) AS TOTAL_FEES " +
            "FROM coo.MCS_PERMIT_ODOW permit INNER JOIN coo.MCS_PERMIT_ODOW_SUP SUP ON " +
            "permit.ACCOUNT_NBR = SUP.ACCOUNT_NBR AND permit.PERMIT_CD = SUP.PERMIT_CD AND permit.PERMIT_CCYY = SUP.PERMIT_CCYY " +
            "AND permit.SEQ_NBR = SUP.SEQ_NBR AND permit.SUP_NBR = SUP.SUP_NBR AND permit.PERMIT_MM = SUP.PERMIT_MM " +
            "WHERE permit.PERMIT_STATUS = 'I' AND CONVERT(date, permit.PERMIT_ISSUE_TS) BETWEEN @FROM_DATE AND @TO_DATE";

        /// <summary>
        /// Builds the production query with its optional filters and binds the parameters in the
        /// order the clauses are appended.
        /// </summary>
        private DbCommand createProductionRevenueCommand(DbConnection dbConnection, string extraColumns, string groupBy, string permitType, string transactionType,
                                                         string officeId, string workGroup, string user, DateTime fromDate, DateTime toDate, out DbParameter[] parameters, out string query)
        {
            // par starts at 2 because FROM_DATE and TO_DATE are always bound. The optional filters
            // below add one slot each, and the user list adds one per name.
            int par = 2;
            // The {0} slot in the select list takes extraColumns: an empty string for the summary,
            // or an issuing-user column for the detail report. The base text has no other braces,
            // so Format changes nothing else.
            query = string.Format(SQL_GET_PRODUCTION_REVENUE, extraColumns);
            // The permit-category test is computed once and reused at binding, so the clause and
            // its parameter always agree. Blank or "ALL" in any letter case means every category.
            // isNotBlank runs first, so Trim is never called on null.
            bool hasPermitType = StringUtil.isNotBlank(permitType) && !StringUtil.equalsIgnoreCase(permitType.Trim(), "ALL");
            if (hasPermitType)
            {
                query += " AND LEFT(SUP.PERMIT_CD, 2) = @PERMIT_TYPE";
                par += 1;
            }
            if (StringUtil.isNotBlank(transactionType))
            {
                query += " AND SUP.SUP_TYPE_IND = @SUP_TYPE_IND";
                par += 1;
            }
            if (StringUtil.isNotBlank(officeId))
            {
                query += " AND SUP.OFFICE_ID = @OFFICE_ID";
                par += 1;
            }
            if (StringUtil.isNotBlank(workGroup))
            {
                // The work group is tested with EXISTS rather than a join. A supplement with
                // several matching queue assignments is therefore still counted once, and COUNT(*)
                // and the SUMs do not multiply.
                query += " AND EXISTS (SELECT 1 FROM coo.MCS_WORK_QUEUE QUE INNER JOIN coo.MCS_WORK_QUEUE_ASSIGN WQA ON WQA.QUEUE_ID = QUE.QUEUE_ID " +
                         "WHERE QUE.ACCOUNT_NBR = SUP.ACCOUNT_NBR AND QUE.APPLICATION_NBR = SUP.APPLICATION_NBR AND WQA.ASSIGN_TO_GROUP = @ASSIGN_TO_GROUP)";
                par += 1;
            }
            List<string> users = new List<string>();
            if (StringUtil.isNotBlank(user))
            {
                List<string> userParams = new List<string>();
                // Blank entries are skipped after trimming spaces and quotes. For example "'u1',
                // ,u2" yields @LAST_UPD_USERID0 and @LAST_UPD_USERID1 bound to u1 and u2.
                // users.Count gives the next index, so the numbers have no gaps.
                foreach (string listEntry in user.Split(','))
                {
                    if (StringUtil.isBlank(listEntry.Trim().Trim('\'')))
                    {
                        continue;
                    }
                    userParams.Add("@LAST_UPD_USERID" + users.Count);
                    users.Add(listEntry.Trim().Trim('\''));
                }
                // The IN clause is added only when at least one name is left, so a list of only
                // commas or blanks adds no user filter.
                if (users.Count > 0)
                {
                    query += " AND permit.LAST_UPD_USERID IN (" + string.Join(",", userParams) + ")";
                    par += users.Count;
                }
            }
            // groupBy must name every non-aggregated column in the select list. The summary passes
            // the type and category, and the detail adds the issuing user to match its extra
            // column.
            query += " GROUP BY " + groupBy;

            DbCommand dbCommand = CreateDBCommand(dbConnection, query);
            parameters = CreateDBParameter(dbCommand, par);
            int i = 0;
            // Date strips the time of day, so BETWEEN on the converted issue date includes both
            // end days. Example: from 1 Mar to 31 Mar includes a permit issued late on 31 Mar.
            PopulateDBParameter(parameters[i++], "FROM_DATE", fromDate.Date);
            PopulateDBParameter(parameters[i++], "TO_DATE", toDate.Date);
            if (hasPermitType)
            {
                PopulateDBParameter(parameters[i++], "PERMIT_TYPE", permitType.Trim());
            }
            if (StringUtil.isNotBlank(transactionType))
            {
                PopulateDBParameter(parameters[i++], "SUP_TYPE_IND", transactionType.Trim());
            }
            if (StringUtil.isNotBlank(officeId))
            {
                PopulateDBParameter(parameters[i++], "OFFICE_ID", officeId.Trim());
            }
            if (StringUtil.isNotBlank(workGroup))
            {
                PopulateDBParameter(parameters[i++], "ASSIGN_TO_GROUP", workGroup.Trim());
            }
            // The user values are bound last because their clause was appended last, and k matches
            // the numbers given during the split.
            for (int k = 0; k < users.Count; k++)
            {
                PopulateDBParameter(parameters[i++], "LAST_UPD_USERID" + k, users[k]);
            }
            // The command is returned without its parameters attached. The caller gets the array
            // and the final text through the out values, and either adds the array itself or
            // passes both to the paging helpers.
            return dbCommand;
        }

        /// <summary>
        /// Fills a DataSet for the production and revenue summary reports (PPS, PRS): one row per
        /// transaction type and permit category with SUP_TYPE, PERMIT_TYPE, NoOfApplications,
        /// NoOfPermits and TOTAL_FEES.
        /// </summary>
        public DataSet getDataforProductionRevenue_Summary(string permitType, string transactionType, string officeId, string workGroup, string user, DateTime fromDate, DateTime toDate,
            string reportType)
        {
            logger.debug("Entering in ODSupplementDaoSql.getDataforProductionRevenue_Summary()");
            DataSet retVal = new DataSet();
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            Dictionary<string, object> inputparams = new Dictionary<string, object>();
            inputparams.Add("permitType", permitType);
            inputparams.Add("transactionType", transactionType);
            inputparams.Add("officeId", officeId);
            inputparams.Add("workGroup", workGroup);
            inputparams.Add("user", user);
            inputparams.Add("fromDate", fromDate);
            inputparams.Add("toDate", toDate);
            inputparams.Add("reportType", reportType);
            try
            {
                dbConnection = getDatabaseConnection();
                DbDataAdapter adapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                DbParameter[] parameters;
                string query;
                // An empty extra column and a two-column grouping give one row per transaction
                // type and permit category.
                dbCommand = createProductionRevenueCommand(dbConnection, "", "SUP.SUP_TYPE_IND, LEFT(SUP.PERMIT_CD, 2)", permitType, transactionType, officeId, workGroup, user,
                                                           fromDate, toDate, out parameters, out query);
                // The helper leaves the parameters unattached, so they are added here before the
                // adapter runs the command.
                dbCommand.Parameters.AddRange(parameters);
                adapter.SelectCommand = dbCommand;
                // Fill runs the query and places the grouped rows in the returned DataSet.
                // reportType only goes to the log.
                adapter.Fill(retVal);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODSupplementDao.getDataforProductionRevenue_Summary() -Data[" + StringUtil.GiveStringOfParas(inputparams) + "] Exception : " + e);
                throw new DaoException("SQLException : ODSupplementDao.getDataforProductionRevenue_Summary() : " + e.Message, e);
            }
            finally
            {
                if (dbConnection != null && dbConnection.State != ConnectionState.Closed)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting from ODSupplementDaoSql.getDataforProductionRevenue_Summary() ");
            return retVal;
        }

        /// <summary>
        /// Fills one page of the production detail report (PPD): the summary rows split by the
        /// user who issued the permit (USERID). totalCount is counted when the caller passes -1
        /// or 0, and returned by ref for the pager.
        /// </summary>
        public DataSet getDataforProductionDetail(int pageindex, int pageSize, string sortDirection, string sortExpression, ref int totalCount, string permitType, string transactionType,
            string officeId, string workGroup, string user, DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering in ODSupplementDaoSql.getDataforProductionDetail()");
            DataSet retVal = new DataSet();
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            Dictionary<string, object> inputparams = new Dictionary<string, object>();
            inputparams.Add("pageindex", pageindex);
            inputparams.Add("pageSize", pageSize);
            inputparams.Add("sortDirection", sortDirection);
            inputparams.Add("sortExpression", sortExpression);
            inputparams.Add("permitType", permitType);
            inputparams.Add("transactionType", transactionType);
            inputparams.Add("officeId", officeId);
            inputparams.Add("workGroup", workGroup);
            inputparams.Add("user", user);
            inputparams.Add("fromDate", fromDate);
            inputparams.Add("toDate", toDate);
            try
            {
                dbConnection = getDatabaseConnection();
                DbDataAdapter adapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                DbParameter[] parameters;
                string query;
                // The extra USERID column and the three-column grouping split each
                // type-and-category row by the user who last updated the permit.
                dbCommand = createProductionRevenueCommand(dbConnection, ", permit.LAST_UPD_USERID AS USERID", "SUP.SUP_TYPE_IND, LEFT(SUP.PERMIT_CD, 2), permit.LAST_UPD_USERID",
                                                           permitType, transactionType, officeId, workGroup, user, fromDate, toDate, out parameters, out query);
                // A totalCount of -1 or 0 asks for a fresh count. Any other value is kept as
                // passed, which spares the count query when the caller already holds the total for
                // later pages.
                if (totalCount == -1 || totalCount == 0)
                {
                    // The count receives the same query text and parameter array as the page, so
                    // the total and the page rows use identical filters.
                    totalCount = givePagedCount(dbConnection, parameters, query);
                }
                // The paging helper builds the select command from the query text, parameters,
                // page index, sort and page size. Its result, not the helper-built dbCommand, is
                // what the adapter fills from.
                adapter.SelectCommand = givePaged(dbConnection, parameters, query, pageindex, sortExpression, sortDirection, pageSize);
                adapter.Fill(retVal);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODSupplementDao.getDataforProductionDetail() -Data[" + StringUtil.GiveStringOfParas(inputparams) + "] Exception : " + e);
                throw new DaoException("SQLException : ODSupplementDao.getDataforProductionDetail() : " + e.Message, e);
            }
            finally
            {
                // The command built by the helper is disposed before the connection is closed.
                if (dbCommand != null) dbCommand.Dispose();
                if (dbConnection != null && dbConnection.State != ConnectionState.Closed)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting from ODSupplementDaoSql.getDataforProductionDetail() ");
            return retVal;
        }

        /// <summary>
        /// Returns the transaction type (SUP_TYPE_IND) of the supplement before supNbr on the same
        /// permit, that is the highest lower supplement number; an empty string when there is none.
        /// </summary>
        public string getPrevsupplementType(int accountNbr, string permitcd, short permityear, int seqno, short permitMm, short supNbr)
        {
            logger.debug("Entering ODSupplementDaoSql.getPrevsupplementType()");
            DbConnection dbConnection = null;
            DbDataReader rs = null;
            DbCommand dbCommand = null;
            string suppType = string.Empty;
            Dictionary<string, object> inputparams = new Dictionary<string, object>();
            inputparams.Add("accountNbr", accountNbr);
            inputparams.Add("permitcd", permitcd);
            inputparams.Add("permityear", permityear);
            inputparams.Add("seqno", seqno);
            inputparams.Add("permitMm", permitMm);
            inputparams.Add("supNbr", supNbr);
            try
            {
                dbConnection = this.getDatabaseConnection();
                dbCommand = this.CreateDBCommand(dbConnection, SQL_GET_PREV_SUPPLEMENT_TYPE);
                // All six keys are always bound. The supplement number is last, matching the order
                // of the placeholders in the query text.
                DbParameter[] paras = this.CreateDBParameter(dbCommand, 6);
                int i = 0;
                PopulateDBParameter(paras[i++], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(paras[i++], "PERMIT_CD", permitcd);
                PopulateDBParameter(paras[i++], "PERMIT_CCYY", permityear);
                PopulateDBParameter(paras[i++], "SEQ_NBR", seqno);
                PopulateDBParameter(paras[i++], "PERMIT_MM", permitMm);
                PopulateDBParameter(paras[i++], "SUP_NBR", supNbr);
                dbCommand.Parameters.AddRange(paras);
                rs = dbCommand.ExecuteReader();
                // The query returns at most one row. The empty string set at the start is kept
                // when there is no earlier supplement.
                if (rs.Read())
                {
                    suppType = this.getStringValue(rs, "SUP_TYPE_IND");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  ODSupplementDaoSql.getPrevsupplementType()" +
                "-Data[" + StringUtil.GiveStringOfParas(inputparams) + "]" + e.Message, e);
                throw new DaoException("Exception in ODSupplementDaoSql.getPrevsupplementType()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting from ODSupplementDaoSql.getPrevsupplementType() ");
            return suppType;
        }

        private static string SQL_GET_PREV_SUPPLEMENT_TYPE = "SELECT TOP 1 SUP_TYPE_IND FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD " +
            "AND PERMIT_CCYY = @PERMIT_CCYY AND SEQ_NBR = @SEQ_NBR AND PERMIT_MM = @PERMIT_MM AND SUP_NBR < @SUP_NBR ORDER BY SUP_NBR DESC";
    }//end of class 
}//end of namespace
