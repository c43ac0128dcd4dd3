/*
 * Reads dashboard data for an account from the database: outstanding IFTA and FTAX balances, audit
 * and IRP supplement summaries, supplement fees, permit queue, status, application, insurance,
 * vehicle and active-permit details, outstanding totals and a service-provider access check. Each
 * method takes a connection and command from _daoImpl, builds the SQL from a class constant plus
 * optional AND filters and named parameters, then runs it. Paged methods hand the final text and
 * parameter array to givePagedCount and givePaged; the others run a reader or fill the adapter
 * directly. Every method logs on entry and exit, wraps any failure with the original as the inner
 * exception and releases the command and connection in finally.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.DataLayer.Abstract;

#endregion

namespace GenDataLayer.Standard.Dao.Sql
{
    public partial class DashboardDaoSql : BasicDao, DashboardDao

    {
        /// <summary>
        /// Returns one page of IFTA outstanding-balance rows as a DataSet. The return-status filter
        /// depends on isOutstandingFlag, and rows are narrowed to one service provider when
        /// srvcPrvdrId is positive. totalCount is read and written: it is computed only when the
        /// caller passes zero or less. For example, the first page is called with 0, the count
        /// query runs and sets it to, say, 42, and later pages that pass 42 skip the count query.
        /// </summary>
        public DataSet getIFTAOutstandingBalInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, int srvcPrvdrId, bool isOutstandingFlag)
        {
            logger.debug("Entering of DashboardDaoSql.getIFTAOutstandingBalInfo() ");
            IDbConnection connection = null;
            IDbCommand command = null;
            var returnDataset = new DataSet();
            IDbDataAdapter adapter = null;
            // Only SortDirection.ASC maps to "ASC"; any other value gives "DESC". The string is
            // passed to givePaged together with sortingText.
            var sortDir = sortDirection == SortDirection.ASC ? "ASC" : "DESC";
            try
            {
                //Populate  Command
                adapter = _daoImpl.CreateIDbDataAdapter();
                // command1 starts as the base query and grows below. It is the text that reaches
                // the database, through givePagedCount and givePaged.
                var command1 = GET_IFTA_OUTSTANDING_BALANCE_INFO;
                connection = _daoImpl.getDatabaseConnection();
                // The command is created from the base text before the filters are appended. It
                // serves here as the factory for the parameter array; the appended conditions
                // travel in command1.
                command = _daoImpl.CreateIDbCommand(connection, command1);
                
                // The slot for ACCOUNT_NBR is always needed, so the count starts at 1. Each
                // optional filter that adds a placeholder must also increase it, so that the array
                // matches the Populate calls below.
                var filterParamCount = 1;
                // If isOutstandingFlag is 'false', we will fetch only returns which are partially filed & not filed. In such cases, we will not fetch returns which are fully invoiced. This will be used in fetching supplement fees info.
              
                // Else we will fetch all outstanding (including the fully invoiced ones). This will be majorly inside the outstanding balance screen when user selects 'Outstanding' checkbox.
                if (isOutstandingFlag)
                {
                    // With the flag set, four statuses are kept, including INVC.
                    command1 += " AND  TR.RETURN_STATUS in ('PART','OPEN','CALC','INVC')";
                }
                else
                {
                    // Without the flag only PART and CALC remain, so returns in OPEN or INVC
                    // status are left out.
                    command1 += " AND  TR.RETURN_STATUS in ('PART','CALC')";
                }
                // A srvcPrvdrId of zero or less means no provider filter: the condition and its
                // @SRVC_PRVDR_ID placeholder are both left out.
                if(srvcPrvdrId > 0)
                {
                    command1 += " AND  B.SRVC_PRVDR_ID =  @SRVC_PRVDR_ID ";
                    filterParamCount++;
                }
                // The ORDER BY has to be appended after every AND filter, because those filters
                // extend the WHERE clause of the base query. The newest year, quarter, fuel type
                // and amendment come first.
                command1 += " ORDER BY TR.RETURN_YEAR DESC, TR.RETURN_QTR DESC, TR.FUEL_TYPE DESC, TR.AMENDMENT_NBR DESC";
                // The array has exactly filterParamCount slots: 2 when srvcPrvdrId is 7, and 1
                // when it is 0. Populating more slots than this would index past the end of the
                // array.
                var arrParams = _daoImpl.CreateIDbDataParameter(command, filterParamCount);
                var param = 0;
                // The post-increment fills slot 0 first and moves the cursor on, so the optional
                // provider parameter lands in slot 1 only when it exists.
                _daoImpl.PopulateIDbDataParameter(arrParams[param++], "ACCOUNT_NBR", accountNo);
                if (srvcPrvdrId > 0)
                {
                    // This check mirrors the one that appended @SRVC_PRVDR_ID. Both conditions
                    // must stay identical, or the SQL placeholder and the parameter list drift
                    // apart.
                    _daoImpl.PopulateIDbDataParameter(arrParams[param++], "SRVC_PRVDR_ID", srvcPrvdrId);  
                }
                //Getting the total count for the result set
                if (totalCount <= 0)
                {
                    // The count query uses the same filtered text and parameters as the page
                    // query, so totalCount and the page describe the same rows.
                    totalCount = _daoImpl.givePagedCount(connection, arrParams, command1);
                }

                // givePaged builds the select command for the requested window from currentIndex
                // and Count, the sort column and direction, and the known total. The parameters
                // are not added to the command here; they are handed to the helper.
                adapter.SelectCommand = _daoImpl.givePaged(connection, arrParams, command1, currentIndex, Count, sortingText, sortDir, totalCount);
                // Fill loads the page rows into returnDataset. A query with no matches gives a
                // DataSet without data rows rather than null.
                adapter.Fill(returnDataset);
            }
            catch (Exception e)
            {
                // Every failure, whether in connection, parameter or query, is logged and rethrown
                // as a plain Exception. The message has the original text appended and the
                // original kept as the inner exception.
                logger.fatal("Exception while fetching DashboardDaoSql.getIFTAOutstandingBalInfo() from database.", e);
                throw new Exception(
                    "Exception while DashboardDaoSql.getIFTAOutstandingBalInfo() from database." + e.Message,
                    e);
            }
            finally
			{
				// The finally block runs on success and on failure. Both checks are needed because
				// either object may still be null when a failure happens before it is created.
				if (connection != null) connection.Close();
				if (command != null) command.Dispose();
			}
            logger.debug("Existing of DashboardDaoSql.getIFTAOutstandingBalInfo() ");
            return returnDataset;
        }

        /// <summary>
        /// Pages FTAX outstanding-balance rows for one account. The base query has no extra
        /// filters, so ACCOUNT_NBR is its only parameter. The ref totalCount is handled the same
        /// way: it is computed only when the value passed in is zero or less.
        /// </summary>
        public DataSet getFTAXOutstandingBalInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            logger.debug("Entering of DashboardDaoSql.getFTAXOutstandingBalInfo() ");
            IDbConnection connection = null;
            IDbCommand command = null;
            var returnDataset = new DataSet();
            IDbDataAdapter adapter = null;
            var sortDir = sortDirection == SortDirection.ASC ? "ASC" : "DESC";
            try
            {
                //Populate  Command
                adapter = _daoImpl.CreateIDbDataAdapter();
                var command1 = GET_FTAX_OUTSTANDING_BALANCE_INFO;
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, command1);

                // A fixed single slot works here because the base text is used unchanged and needs
                // only ACCOUNT_NBR.
                var arrParams = _daoImpl.CreateIDbDataParameter(command, 1);
                var param = 0;
                _daoImpl.PopulateIDbDataParameter(arrParams[param++], "ACCOUNT_NBR", accountNo);
                //Getting the total count for the result set
                if (totalCount <= 0)
                {
                    // The count query is skipped when the caller already holds a positive total
                    // from an earlier page.
                    totalCount = _daoImpl.givePagedCount(connection, arrParams, command1);
                }

                // The page window comes from currentIndex and Count. Sorting uses sortingText and
                // the direction string derived above.
                adapter.SelectCommand = _daoImpl.givePaged(connection, arrParams, command1, currentIndex, Count, sortingText, sortDir, totalCount);
                adapter.Fill(returnDataset);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getFTAXOutstandingBalInfo() from database.", e);
                throw new Exception(
                    "Exception while DashboardDaoSql.getFTAXOutstandingBalInfo() from database." + e.Message,
                    e);
            }
            finally
			{
				if (connection != null) connection.Close();
				if (command != null) command.Dispose();
			}
            logger.debug("Existing of DashboardDaoSql.getFTAXOutstandingBalInfo() ");
            return returnDataset;
        }

        /// <summary>
        /// Pages IFTA outstanding-balance audit rows for an account, optionally limited to one
        /// service provider. It has no status filter and adds no ORDER BY of its own; ordering is
        /// left to the base query and givePaged.
        /// </summary>
        public DataSet getIFTAOutstandingBalInfoAudit(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, int srvcPrvdrId)
        {
            logger.debug("Entering of DashboardDaoSql.getIFTAOutstandingBalInfoAudit() ");
            IDbConnection connection = null;
            IDbCommand command = null;
            var returnDataset = new DataSet();
            IDbDataAdapter adapter = null;
            var sortDir = sortDirection == SortDirection.ASC ? "ASC" : "DESC";
            try
            {
                //Populate  Command
                adapter = _daoImpl.CreateIDbDataAdapter();
                var command1 = GET_IFTA_OUTSTANDING_BALANCE_INFO_AUDIT;
                var filterParamCount = 1;
                // The provider condition is added only for a positive id, and filterParamCount
                // follows it. This gives one parameter without a provider and two with one.
                if(srvcPrvdrId > 0)
                {
                    command1 += " AND  B.SRVC_PRVDR_ID =  @SRVC_PRVDR_ID ";
                    filterParamCount++;
                }
                // Here the filter is appended before the command is created, so the command and
                // command1 hold the same text.
                connection = _daoImpl.getDatabaseConnection();
                
                command = _daoImpl.CreateIDbCommand(connection, command1);

                // ACCOUNT_NBR goes in slot 0 and SRVC_PRVDR_ID in slot 1, matching the
                // placeholders that the appended text may contain.
                var arrParams = _daoImpl.CreateIDbDataParameter(command, filterParamCount);
                var param = 0;
                _daoImpl.PopulateIDbDataParameter(arrParams[param++], "ACCOUNT_NBR", accountNo);
                if (srvcPrvdrId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(arrParams[param++], "SRVC_PRVDR_ID", srvcPrvdrId);
                }
                //Getting the total count for the result set
                if (totalCount <= 0)
                {
                    // The total is computed only for a non-positive totalCount and is written back
                    // to the caller through ref.
                    totalCount = _daoImpl.givePagedCount(connection, arrParams, command1);
                }

                adapter.SelectCommand = _daoImpl.givePaged(connection, arrParams, command1, currentIndex, Count, sortingText, sortDir, totalCount);
                adapter.Fill(returnDataset);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getIFTAOutstandingBalInfoAudit() from database.", e);
                throw new Exception(
                    "Exception while DashboardDaoSql.getIFTAOutstandingBalInfoAudit() from database." + e.Message,
                    e);
            }
            finally
			{
				if (connection != null) connection.Close();
				if (command != null) command.Dispose();
			}
            logger.debug("Existing of DashboardDaoSql.getIFTAOutstandingBalInfoAudit() ");
            return returnDataset;
        }

        /// <summary>
        /// Pages IFTA supplement-fee detail rows for an account. It follows the same pattern as the
        /// audit query: an optional service-provider filter with a matching parameter, and a count
        /// query that runs only when totalCount is zero or less.
        /// </summary>
        public DataSet GetSupplementFeeDetail(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, int srvcPrvdrId)
        {
            logger.debug("Entering of DashboardDaoSql.GetSupplementFeeDetail() ");
            IDbConnection connection = null;
            IDbCommand command = null;
            var returnDataset = new DataSet();
            IDbDataAdapter adapter = null;
            var sortDir = sortDirection == SortDirection.ASC ? "ASC" : "DESC";
            try
            {
                //Populate  Command
                adapter = _daoImpl.CreateIDbDataAdapter();
                var command1 = GET_IFTA_SUPPLEMENT_FEE_DETAIL;
                var filterParamCount = 1;
                // With srvcPrvdrId at 0 the SQL has no @SRVC_PRVDR_ID placeholder and the array
                // has a single slot. The check below must agree with this one.
                if(srvcPrvdrId > 0)
                {
                    command1 += " AND  B.SRVC_PRVDR_ID =  @SRVC_PRVDR_ID ";
                    filterParamCount++;
                }
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, command1);

                var arrParams = _daoImpl.CreateIDbDataParameter(command, filterParamCount);
                var param = 0;
                _daoImpl.PopulateIDbDataParameter(arrParams[param++], "ACCOUNT_NBR", accountNo);
                if(srvcPrvdrId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(arrParams[param++], "SRVC_PRVDR_ID", srvcPrvdrId);
                }
                //Getting the total count for the result set
                if (totalCount <= 0)
                {
                    // The total comes from the same filtered text, so with a provider it counts
                    // only that provider's rows.
                    totalCount = _daoImpl.givePagedCount(connection, arrParams, command1);
                }

                adapter.SelectCommand = _daoImpl.givePaged(connection, arrParams, command1, currentIndex, Count, sortingText, sortDir, totalCount);
                adapter.Fill(returnDataset);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.GetSupplementFeeDetail() from database.", e);
                throw new Exception(
                    "Exception while DashboardDaoSql.GetSupplementFeeDetail() from database." + e.Message,
                    e);
            }
            finally
			{
				if (connection != null) connection.Close();
				if (command != null) command.Dispose();
			}
            logger.debug("Existing of DashboardDaoSql.GetSupplementFeeDetail() ");
            return returnDataset;
        }

        /// <summary>
        /// Returns one WidgetsVO per row of the permit-queue query, holding the row's count and
        /// permit status. The query takes no parameters. If it returns no rows, the result is an
        /// empty list, not null.
        /// </summary>
        public List<WidgetsVO> getPemitQueueInfo()
        {
            logger.debug("Entering of DashboardDaoSql.getPemitQueueInfo() ");
            var widgetsInfo = new List<WidgetsVO>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                var cmdText = GET_PERMIT_QUEUE_INFO;
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, cmdText);
                // ExecuteReader is called on the command exactly as created, since this query
                // binds no parameters.
                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    // Each row is copied into a new object with the _daoImpl getters. The list is
                    // therefore complete before the reader is closed in finally.
                    var widgets = new WidgetsVO
                    {
                        Count = _daoImpl.getIntValue(reader, "COUNT"),
                        PermitQueueStat = _daoImpl.getStringValue(reader, "PERMIT_STATUS"),
                    };
                    widgetsInfo.Add(widgets);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getPemitQueueInfo() from database.", e);
                throw new Exception(
                    "Exception while DashboardDaoSql.getPemitQueueInfo() from database." + e.Message,
                    e);
            }
            finally
			{
				// The reader is closed first, because an open reader keeps the connection busy.
				// The command is disposed next and the connection is closed last.
				if (reader != null) reader.Close();
				if (command != null) command.Dispose();
				if (connection != null) connection.Close();
			}
            logger.debug("Existing of DashboardDaoSql.getPemitQueueInfo() ");
            return widgetsInfo;
        }
        
        /// <summary>
        /// Returns permit-status widgets for the given period, bound to the query as PERMIT_DATE.
        /// Each row becomes a WidgetsVO with issue date, month text, permit type, total and
        /// auto-issue count. No rows gives an empty list.
        /// </summary>
        public List<WidgetsVO> getPemitStatusInfo(DateTime permitPeriod)
        {
            logger.debug("Entering of DashboardDaoSql.getPemitStatusInfo() ");
            var widgetsInfo = new List<WidgetsVO>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                var cmdText1 = GET_PERMIT_STATUS_INFO;
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, cmdText1);

                // There is exactly one slot, for PERMIT_DATE, which takes the DateTime value
                // unchanged.
                var arrParams = _daoImpl.CreateIDbDataParameter(command, 1);
                var param = 0;
                _daoImpl.PopulateIDbDataParameter(arrParams[param++], "PERMIT_DATE", permitPeriod);
                // This query runs the command directly instead of going through givePaged, so the
                // parameters must be attached with AddRange before ExecuteReader. Without this,
                // @PERMIT_DATE would have no value.
                _daoImpl.AddRange(command, arrParams);
                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    // The columns map to properties: DT to IssueDate, MM to MonthInfo, PERMIT_TYPE
                    // to PermitType, TOTAL to Count and AUTO_ISSUE to AutoIssue.
                    var widgets = new WidgetsVO
                    {
                        IssueDate = _daoImpl.getDateTimeValue(reader, "DT"),
                        MonthInfo = _daoImpl.getStringValue(reader, "MM"),
                        PermitType = _daoImpl.getStringValue(reader, "PERMIT_TYPE"),
                        Count = _daoImpl.getIntValue(reader, "TOTAL"),
                        AutoIssue = _daoImpl.getIntValue(reader, "AUTO_ISSUE"), 
                    };
                    widgetsInfo.Add(widgets);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getPemitStatusInfo() from database.", e);
                throw new Exception(
                    "Exception while DashboardDaoSql.getPemitStatusInfo() from database." + e.Message,
                    e);
            }
            finally
			{
				if (reader != null) reader.Close();
				if (command != null) command.Dispose();
				if (connection != null) connection.Close();
			}
            logger.debug("Existing of DashboardDaoSql.getPemitQueueInfo() ");
            return widgetsInfo;
        }

        /// <summary>
        /// Pages permit-application rows for an account. isPayableInfo chooses between two base
        /// queries, and both of them bind only ACCOUNT_NBR. totalCount is computed only when the
        /// value passed in is zero or less.
        /// </summary>
        public DataSet getPermitApplicationInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, bool isPayableInfo)
        {
            logger.debug("Entering of DashboardDaoSql.getPermitApplicationInfo() ");
            IDbConnection connection = null;
            IDbCommand command = null;
            var returnDataset = new DataSet();
            IDbDataAdapter adapter = null;
            var sortDir = sortDirection == SortDirection.ASC ? "ASC" : "DESC";
            try
            {
                //Populate  Command
                adapter = _daoImpl.CreateIDbDataAdapter();
                string command1 = string.Empty;
                // command1 starts empty, so the appended result is exactly the one constant chosen
                // here.
                if(isPayableInfo)
                {
                    // true selects the payable-info query.
                    command1 += GET_PERMIT_APP_PAYABLE_INFO;
                }
                else
                {
                    // false selects the general application query.
                    command1 += GET_PERMIT_APPLICATION_INFO;
                }
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, command1);

                // One slot is enough whichever query was chosen, because both receive only
                // ACCOUNT_NBR.
                var arrParams = _daoImpl.CreateIDbDataParameter(command, 1);
                var param = 0;
                _daoImpl.PopulateIDbDataParameter(arrParams[param++], "ACCOUNT_NBR", accountNo);
                //Getting the total count for the result set
                if (totalCount <= 0)
                {
                    totalCount = _daoImpl.givePagedCount(connection, arrParams, command1);
                }

                adapter.SelectCommand = _daoImpl.givePaged(connection, arrParams, command1, currentIndex, Count, sortingText, sortDir, totalCount);
                adapter.Fill(returnDataset);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getPermitApplicationInfo() from database.", e);
                throw new Exception(
                    "Exception while DashboardDaoSql.getPermitApplicationInfo() from database." + e.Message,
                    e);
            }
            finally
			{
				if (connection != null) connection.Close();
				if (command != null) command.Dispose();
			}
            logger.debug("Existing of DashboardDaoSql.getPermitApplicationInfo() ");
            return returnDataset;
        }

        /// <summary>
        /// Pages invoiced IRP supplement summaries. The account and the service-provider account
        /// are each optional, and each is used only when greater than zero. Rows are ordered by
        /// FL_NBR, FL_EXP_CCYY and SUP_STAT_IND, and the usual ref totalCount rule applies.
        /// </summary>
        public DataSet getInvoicedIRPSuppementInfo(int accountNo, int serviceProviderAccNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            logger.debug("Entering of DashboardDaoSql.getInvoicedIRPSuppementInfo() ");
            IDbConnection connection = null;
            IDbCommand command = null;
            var returnDataset = new DataSet();
            IDbDataAdapter adapter = null;
            var sortDir = sortDirection == SortDirection.ASC ? "ASC" : "DESC";
            try
            {
                //Populate  Command
                adapter = _daoImpl.CreateIDbDataAdapter();
                var command1 = GET_IRP_INVOICED_SUPP_SUMMARY_INFO;
                // This counter starts at 0 because both parameters here are optional.
                var filterParamCount = 0;
                // A positive accountNo adds only an ACCOUNT_NBR parameter slot. No SQL text is
                // appended for it.
                if (accountNo > 0)
                {
                    filterParamCount++;
                }
                // A positive serviceProviderAccNo adds both the F.SRVC_PRVDR_ID condition and its
                // slot. The placeholder is named @SRVC_PROVIDER_ACCOUNT_NBR, so the parameter
                // below has to use that same name.
                if (serviceProviderAccNo > 0)
                {
                    // Because this AND is appended to the base text, it has to come before the
                    // ORDER BY added next.
                    command1 += " AND F.SRVC_PRVDR_ID = @SRVC_PROVIDER_ACCOUNT_NBR";
                    filterParamCount++;
                }
                // This ordering is built into the text that givePaged receives.
                command1 += " order by s.FL_NBR, s.FL_EXP_CCYY, s.SUP_STAT_IND";
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, command1);

                // The array size equals the number of positive ids. For example, accountNo 5 and
                // serviceProviderAccNo 0 give one slot; both positive give two.
                var arrParams = _daoImpl.CreateIDbDataParameter(command, filterParamCount);
                var param = 0;
                // The slots are filled in the same order as the checks above, so ACCOUNT_NBR, when
                // present, always comes before SRVC_PROVIDER_ACCOUNT_NBR.
                if (accountNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(arrParams[param++], "ACCOUNT_NBR", accountNo);
                }
                if (serviceProviderAccNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(arrParams[param++], "SRVC_PROVIDER_ACCOUNT_NBR", serviceProviderAccNo); 
                }
                //Getting the total count for the result set
                if (totalCount <= 0)
                {
                    totalCount = _daoImpl.givePagedCount(connection, arrParams, command1);
                }

                adapter.SelectCommand = _daoImpl.givePaged(connection, arrParams, command1, currentIndex, Count, sortingText, sortDir, totalCount);
                adapter.Fill(returnDataset);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getInvoicedIRPSuppementInfo() from database.", e);
                throw new Exception(
                    "Exception while DashboardDaoSql.getInvoicedIRPSuppementInfo() from database." + e.Message,
                    e);
            }
            finally
			{
				if (connection != null) connection.Close();
				if (command != null) command.Dispose();
			}
            logger.debug("Existing of DashboardDaoSql.getInvoicedIRPSuppementInfo() ");
            return returnDataset;
        }

        /// <summary>
        /// Pages outstanding audit summaries, ordered by FL_NBR and then FL_EXP_CCYY. A positive
        /// accountNo adds a parameter named CAN; otherwise the base text runs with no parameters at
        /// all.
        /// </summary>
        public DataSet getOutStandingAuditInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            logger.debug("Entering of DashboardDaoSql.getOutStandingAuditInfo() ");
            IDbConnection connection = null;
            IDbCommand command = null;
            var returnDataset = new DataSet();
            IDbDataAdapter adapter = null;
            var sortDir = sortDirection == SortDirection.ASC ? "ASC" : "DESC";
            try
            {
                // Populate  Command
                adapter = _daoImpl.CreateIDbDataAdapter();
                var command1 = GET_AUDIT_OUTSTNDG_SUMMARY_INFO;
                // The count is 1 for a positive accountNo and 0 otherwise. This keeps the array
                // the same size as the Populate calls below.
                var filterParamCount = 0;
                if (accountNo > 0)
                {
                    filterParamCount++;
                }
                // This is the only text appended, so the ORDER BY goes directly onto the base
                // query.
                command1 += " order by sp.FL_NBR, sp.FL_EXP_CCYY";
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, command1);

                var arrParams = _daoImpl.CreateIDbDataParameter(command, filterParamCount);
                var param = 0;
                if (accountNo > 0)
                {
                    // The value is bound under the name CAN, not ACCOUNT_NBR, so it matches the
                    // @CAN placeholder this query uses.
                    _daoImpl.PopulateIDbDataParameter(arrParams[param++], "CAN", accountNo);
                }

                // Getting the total count for the result set
                if (totalCount <= 0)
                {
                    totalCount = _daoImpl.givePagedCount(connection, arrParams, command1);
                }

                adapter.SelectCommand = _daoImpl.givePaged(connection, arrParams, command1, currentIndex, Count, sortingText, sortDir, totalCount);
                adapter.Fill(returnDataset);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getOutStandingAuditInfo() from database.", e);
                throw new Exception(
                    "Exception while DashboardDaoSql.getOutStandingAuditInfo() from database." + e.Message, 
                    e);
            }
            finally
			{
				if (connection != null) connection.Close();
				if (command != null) command.Dispose();
			}
            logger.debug("Existing of DashboardDaoSql.getOutStandingAuditInfo() ");
            return returnDataset;
        }
        /// <summary>
        /// Returns the IFTA total due for an account and service provider, taken from the Total_Due
        /// column of the first row. If there is no row, it returns 0. Database errors and all other
        /// errors are both logged with the account number and rethrown as DaoException.
        /// </summary>
        public decimal GetTotalOutstandingDueForIfta(int accountNumber,int srvcPrvdrId)
        {
            logger.debug("Entering in DashboardDaoSql.GetTotalOutstandingDueForIfta()");

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            // args exists only to serialize the inputs into the log message. It holds only the
            // account number, not srvcPrvdrId.
            var args = new Dictionary<string, object>();
            args.Add("accountNumber", accountNumber);
            decimal totalOutstandingAmount = 0.0M;
            try
            {
                connection = _daoImpl.getDatabaseConnection();              
                var cmdText = GET_TOTAL_OUTSTANDING_DUE_FOR_IFTA;
                // Both parameters are always bound, so even a srvcPrvdrId of 0 is sent as a value.
                var filterParamCount = 2;
                command = _daoImpl.CreateIDbCommand(connection, cmdText);
                
                var arrParams = _daoImpl.CreateIDbDataParameter(command, filterParamCount);
                var param = 0;
                // The account number is bound under the name CAN.
                _daoImpl.PopulateIDbDataParameter(arrParams[param++], "CAN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(arrParams[param++], "SRVC_PRVDR_ID", srvcPrvdrId);
                // The command runs directly rather than through givePaged, so AddRange must attach
                // the parameters before ExecuteReader.
                _daoImpl.AddRange(command, arrParams);
                reader = command.ExecuteReader();

                // Only the first row is read. Any further rows are ignored, and an empty result
                // leaves totalOutstandingAmount at 0.0M.
                if (reader.Read())
                {
                    totalOutstandingAmount = _daoImpl.getDecimalValue(reader, "Total_Due");
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                // The DbException clause has to stay ahead of the general Exception clause. In the
                // reverse order the general clause would catch everything and the code would not
                // compile.
                logger.fatal("Exception in  DashboardDaoSql.GetTotalOutstandingDueForIfta() -Data[" + SerializationUtil.GiveStringOfParas(args) + "] Exception : " + ex.Message, ex);
                throw new DaoException("DbException : DashboardDaoSql.GetTotalOutstandingDueForIfta() : " + ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in DashboardDaoSql.GetTotalOutstandingDueForIfta()-Data[" + SerializationUtil.GiveStringOfParas(args) + "]" + ex.Message, ex);
                throw new DaoException("DbException : DashboardDaoSql.GetTotalOutstandingDueForIfta() : " + ex.Message, ex);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Ending of DashboardDaoSql.GetTotalOutstandingDueForIfta()");
            return totalOutstandingAmount;
        }
        /// <summary>
        /// Returns the FTAX total due for one account from the Total_Due column of the first row,
        /// or 0 when the query returns nothing. Errors are logged with the serialized account
        /// number and wrapped in DaoException.
        /// </summary>
        public decimal GetTotalOutstandingDueForFTAX(int accountNumber)
        {
            logger.debug("Entering in DashboardDaoSql.GetTotalOutstandingDueForFTAX()");

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            var args = new Dictionary<string, object>();
            args.Add("accountNumber", accountNumber);
            decimal totalOutstandingAmount = 0.0M;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GET_TOTAL_OUTSTANDING_DUE_FOR_FTAX);
                // There is a single slot, filled at index 0 with the account number under the name
                // CAN.
                var arrParams = _daoImpl.CreateIDbDataParameter(command, 1);               
                _daoImpl.PopulateIDbDataParameter(arrParams[0], "CAN", accountNumber);                
                _daoImpl.AddRange(command, arrParams);
                reader = command.ExecuteReader();

                // With no row, the method returns the 0.0M it started with, so "nothing due" and
                // "no data" look the same to the caller.
                if (reader.Read())
                {
                    totalOutstandingAmount = _daoImpl.getDecimalValue(reader, "Total_Due");
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                logger.fatal("Exception in  DashboardDaoSql.GetTotalOutstandingDueForFTAX() -Data[" + SerializationUtil.GiveStringOfParas(args) + "] Exception : " + ex.Message, ex);
                throw new DaoException("DbException : DashboardDaoSql.GetTotalOutstandingDueForFTAX() : " + ex.Message, ex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in DashboardDaoSql.GetTotalOutstandingDueForFTAX()-Data[" + SerializationUtil.GiveStringOfParas(args) + "]" + ex.Message, ex);
                throw new DaoException("DbException : DashboardDaoSql.GetTotalOutstandingDueForFTAX() : " + ex.Message, ex);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Ending of DashboardDaoSql.GetTotalOutstandingDueForFTAX()");
            return totalOutstandingAmount;
        }      
        
        /// <summary>
        /// Fills a DataSet with the permit insurance details for an account. The query is not
        /// paged, so every matching row is returned, and it binds only ACCOUNT_NBR.
        /// </summary>
        public DataSet getPermitInsuranceDets(int accountNo)
        {
            logger.debug("Entering of DashboardDaoSql.getPermitInsuranceDets() ");
            IDbConnection connection = null;
            IDbCommand command = null;
            var returnDataset = new DataSet();
            IDbDataAdapter adapter = null;
            try
            {
                //Populate  Command
                adapter = _daoImpl.CreateIDbDataAdapter();
                var command1 = GET_PEMIT_INSURANCE_DETS;
                // filterParamCount stays at 1; this query has no optional filters.
                var filterParamCount = 1;
                
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, command1);

                var arrParams = _daoImpl.CreateIDbDataParameter(command, filterParamCount);
                var param = 0;
                _daoImpl.PopulateIDbDataParameter(arrParams[param++], "ACCOUNT_NBR", accountNo);
                // The parameters go straight onto the command here, because the command itself
                // becomes the select command instead of being rebuilt by givePaged.
                _daoImpl.AddRange(command, arrParams);
                
                // The adapter runs this exact command, so all matching rows go into returnDataset
                // in a single fill.
                adapter.SelectCommand = command;
                adapter.Fill(returnDataset);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getPermitInsuranceDets() from database.", e);
                throw new Exception(
                    "Exception while DashboardDaoSql.getPermitInsuranceDets() from database." + e.Message,
                    e);
            }
            finally
			{
				if (connection != null) connection.Close();
				if (command != null) command.Dispose();
			}
            logger.debug("Existing of DashboardDaoSql.getPermitInsuranceDets() ");
            return returnDataset;
        }

        /// <summary>
        /// Pages permit vehicle details for an account with a single ACCOUNT_NBR parameter.
        /// totalCount is computed only when the caller passes zero or less, and the same total is
        /// then passed to givePaged.
        /// </summary>
        public DataSet getPermitVehicleDets(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            logger.debug("Entering of DashboardDaoSql.getPermitVehicleDets() ");
            IDbConnection connection = null;
            IDbCommand command = null;
            var returnDataset = new DataSet();
            IDbDataAdapter adapter = null;
            var sortDir = sortDirection == SortDirection.ASC ? "ASC" : "DESC";
            try
            {
                //Populate  Command
                adapter = _daoImpl.CreateIDbDataAdapter();
                var command1 = GET_PEMIT_VEH_DETS;
                var filterParamCount = 1;

                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, command1);

                var arrParams = _daoImpl.CreateIDbDataParameter(command, filterParamCount);
                var param = 0;
                _daoImpl.PopulateIDbDataParameter(arrParams[param++], "ACCOUNT_NBR", accountNo);

                //Getting the total count for the result set
                if (totalCount <= 0)
                {
                    // Reusing a positive totalCount from an earlier call skips the count query on
                    // later pages.
                    totalCount = _daoImpl.givePagedCount(connection, arrParams, command1);
                }

                adapter.SelectCommand = _daoImpl.givePaged(connection, arrParams, command1, currentIndex, Count, sortingText, sortDir, totalCount);
                adapter.Fill(returnDataset);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getPermitVehicleDets() from database.", e);
                throw new Exception(
                    "Exception while DashboardDaoSql.getPermitVehicleDets() from database." + e.Message,
                    e);
            }
            finally
			{
				if (connection != null) connection.Close();
				if (command != null) command.Dispose();
			}
            logger.debug("Existing of DashboardDaoSql.getPermitVehicleDets() ");
            return returnDataset;
        }

        /// <summary>
        /// Pages active permit details for an account. It uses the same single ACCOUNT_NBR
        /// parameter and the same count-then-page sequence as the vehicle-details query.
        /// </summary>
        public DataSet getActivePermitDets(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            logger.debug("Entering of DashboardDaoSql.getActivePermitDets() ");
            IDbConnection connection = null;
            IDbCommand command = null;
            var returnDataset = new DataSet();
            IDbDataAdapter adapter = null;
            var sortDir = sortDirection == SortDirection.ASC ? "ASC" : "DESC";
            try
            {
                //Populate  Command
                adapter = _daoImpl.CreateIDbDataAdapter();
                var command1 = GET_ACTIVE_PEMIT_DETS;
                var filterParamCount = 1;

                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, command1);

                var arrParams = _daoImpl.CreateIDbDataParameter(command, filterParamCount);
                var param = 0;
                _daoImpl.PopulateIDbDataParameter(arrParams[param++], "ACCOUNT_NBR", accountNo);

                //Getting the total count for the result set
                if (totalCount <= 0)
                {
                    // On later pages the caller's total is trusted as it is and is not recomputed.
                    totalCount = _daoImpl.givePagedCount(connection, arrParams, command1);
                }

                adapter.SelectCommand = _daoImpl.givePaged(connection, arrParams, command1, currentIndex, Count, sortingText, sortDir, totalCount);
                adapter.Fill(returnDataset);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getActivePermitDets() from database.", e);
                throw new Exception(
                    "Exception while DashboardDaoSql.getActivePermitDets() from database." + e.Message,
                    e);
            }
            finally
			{
				if (connection != null) connection.Close();
				if (command != null) command.Dispose();
			}
            logger.debug("Existing of DashboardDaoSql.getActivePermitDets() ");
            return returnDataset;
        }

        /// <summary>
        /// Reports whether the provider-to-account query returns at least one row for srvcPrvdrId
        /// and can. When flExpCcyy is positive, the match is also limited to that FL_EXP_CCYY. A
        /// row means true; no row means false.
        /// </summary>
        public bool serviceProviderHasAccess(int srvcPrvdrId, int can, int flNbr, int flExpCcyy)
        {
            logger.debug("Entering in DashboardDaoSql.serviceProviderHasAccess()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            bool hasAccess = false;
            try
            {
                // This string starts empty and stays empty when flExpCcyy is zero or less. The
                // command text is then just the base query.
                string flNbrStr = string.Empty;
                connection = _daoImpl.getDatabaseConnection();
                // A positive flExpCcyy adds the FL_EXP_CCYY condition to the end of the base
                // query.
                if(flExpCcyy>0)
                {
                    flNbrStr = " AND  FL_EXP_CCYY = @FL_EXP_CCYY ";
                }
                command = _daoImpl.CreateIDbCommand(connection, FETCH_CAN_LIST_FOR_SRVC_PRVDR + flNbrStr);
                // These two slots are always bound: SRVC_PRVDR_ID in slot 0 and CAN in slot 1.
                var param = _daoImpl.CreateIDbDataParameter(command, 2);
                _daoImpl.PopulateIDbDataParameter(param[0], "SRVC_PRVDR_ID", srvcPrvdrId);
                _daoImpl.PopulateIDbDataParameter(param[1], "CAN", can);
                if (flExpCcyy > 0)
                {
                    // A separate one-slot array carries FL_EXP_CCYY. It is created and attached
                    // only when the matching condition was added to the text.
                    var param1 = _daoImpl.CreateIDbDataParameter(command, 1);
                    _daoImpl.PopulateIDbDataParameter(param1[0], "FL_EXP_CCYY", flExpCcyy);
                    _daoImpl.AddRange(command, param1);
                }
                // The required pair is attached after the optional parameter. Both are attached
                // before ExecuteReader, and each one is bound by name.
                _daoImpl.AddRange(command, param);
                reader = command.ExecuteReader();
                // Finding a single row is enough to grant access. The row's values are never read.
                if (reader.Read())
                {
                    hasAccess = true;
                }
            }
            catch (Exception e)
            {
                // Errors are logged and rethrown as DaoException, with the original kept as the
                // inner exception.
                logger.fatal("Exception occured in DashboardDaoSql.serviceProviderHasAccess() : " + e.Message, e);
                throw new DaoException("Exception @ DashboardDaoSql.serviceProviderHasAccess()@ " + e.Message, e);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Ending of DashboardDaoSql.serviceProviderHasAccess()");
            return hasAccess;
        }          

    }
}
