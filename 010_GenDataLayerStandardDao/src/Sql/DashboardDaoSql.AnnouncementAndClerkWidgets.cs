/*
 * Reads dashboard widget data through the shared _daoImpl helper. Each public method opens a
 * connection and builds a parameterised command from a SQL constant or inline text. It then either
 * reads rows from an IDataReader into value objects, or hands the SQL and its parameters to the
 * paging helpers givePagedCount and givePaged to fill a DataSet. The two service-provider checks
 * only test whether their query returns any row at all. The two paged methods take totalCount by
 * reference, so a caller can ask for the full row count once and pass it back on later pages.
 * Every public method logs on entry and exit, logs failures as fatal, and closes its connection in
 * a finally block.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    public partial class DashboardDaoSql : BasicDao, DashboardDao
    {
        /// <summary>
        /// Returns true when FETCH_CAN_LIST_FOR_SRVC_PRVDR_IRP yields at least one row for the
        /// given service provider id and account number. The row's contents are never read, so any
        /// match grants access, and with no match the initial false is returned.
        /// </summary>
        public bool serviceProviderHasAccessIRP(int srvcPrvdrId, int can)
        {
            logger.debug("Entering in DashboardDaoSql.serviceProviderHasAccessIRP()");
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            bool hasAccess = false;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, FETCH_CAN_LIST_FOR_SRVC_PRVDR_IRP);
                // The array is sized for exactly the two values set below, and the names
                // SRVC_PRVDR_ID and ACCOUNT_NBR must match the placeholders in the query constant.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 2);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "SRVC_PRVDR_ID", srvcPrvdrId);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "ACCOUNT_NBR", can);
                _daoImpl.AddRange(command, parameters);
                dataReader = command.ExecuteReader();
                // A single Read is enough because only existence matters; any further matching
                // rows are ignored.
                if (dataReader.Read())
                {
                    hasAccess = true;
                }
            }
            catch (Exception ex)
            {
                // The database error is logged and then kept as the inner exception of the
                // DaoException, so callers can reach the underlying cause through InnerException.
                logger.fatal("Exception occured in DashboardDaoSql.serviceProviderHasAccessIRP() : " + ex.Message, ex);
                throw new DaoException("Exception @ DashboardDaoSql.serviceProviderHasAccessIRP()@ " + ex.Message, ex);
            }
            finally
            {
                // Cleanup runs on success and on failure; the null checks cover a failure that
                // happens before the connection or command was created.
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending of DashboardDaoSql.serviceProviderHasAccessIRP()");
            return hasAccess;
        }

        /// <summary>
        /// Works the same way as serviceProviderHasAccessIRP, except that it runs
        /// FETCH_CAN_LIST_FOR_SRVC_PRVDR_PERMIT. The two methods differ only in the query constant
        /// and the log text.
        /// </summary>
        public bool serviceProviderHasAccessPermit(int srvcPrvdrId, int can)
        {
            logger.debug("Entering in DashboardDaoSql.serviceProviderHasAccessPermit()");
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            bool hasAccess = false;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, FETCH_CAN_LIST_FOR_SRVC_PRVDR_PERMIT);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 2);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "SRVC_PRVDR_ID", srvcPrvdrId);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "ACCOUNT_NBR", can);
                _daoImpl.AddRange(command, parameters);
                dataReader = command.ExecuteReader();
                if (dataReader.Read())
                {
                    hasAccess = true;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in DashboardDaoSql.serviceProviderHasAccessPermit() : " + ex.Message, ex);
                throw new DaoException("Exception @ DashboardDaoSql.serviceProviderHasAccessPermit()@ " + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending of DashboardDaoSql.serviceProviderHasAccessPermit()");
            return hasAccess;
        }

        /// <summary>
        /// Returns one page of active announcements visible to a role, filled into a DataSet by the
        /// paging helper. The query keeps MCS_ALERT rows of type ANNOUNCEMENT whose EFF_DT has
        /// passed and whose EXP_DT has not. It then splits PROGRAM_TXN_DATA so that each entry can
        /// be compared with the role id.
        /// </summary>
        public DataSet getDsForAnnouncementWidget(int roleID, bool isInternalUser, int currentindex, String sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering in DashboardDaoSql.getDsForAnnouncementWidget()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            DataSet ds = new DataSet();
            // Any direction other than SortDirection.ASC sorts descending.
            string sortOrder = sortDirection.Equals(SortDirection.ASC) ? "ASC" : "DESC";

            // PROGRAM_TXN_DATA is treated as a '#'-delimited list: for example 'a#b' becomes
            // <XMLRoot><RowData>a</RowData><RowData>b</RowData></XMLRoot>. CROSS APPLY over the
            // RowData nodes then yields one trimmed row per entry. A row is kept when its entry
            // equals @ROLE_ID or the alert level is 'A', and {0} receives one more level condition
            // below. Because the filter runs after the split, an alert that passes on its level is
            // returned once for each entry in its list.
            String sqlSelect = @"SELECT * from (
                                    SELECT ALERT_ID, ALERT_TYPE,ALERT_LEVEL,CONTENT,
                                    LTRIM(RTRIM(m.n.value('.[1]','varchar(8000)'))) AS PROGRAM_TXN_DATA
                                    FROM
                                    (
                                       SELECT ALERT_ID, ALERT_TYPE,ALERT_LEVEL,CONTENT,CAST('<XMLRoot><RowData>' + REPLACE(PROGRAM_TXN_DATA,'#','</RowData><RowData>') + '</RowData></XMLRoot>' AS XML) AS x
                                       FROM " + BasicDao.SCHEMA_TRANS + @".MCS_ALERT  where ALERT_TYPE='ANNOUNCEMENT' AND EFF_DT <= CURRENT_TIMESTAMP and EXP_DT> CURRENT_TIMESTAMP 
                                    )t
                                    CROSS APPLY x.nodes('/XMLRoot/RowData')m(n) )t
                                 WHERE  t.PROGRAM_TXN_DATA=@ROLE_ID
                                 OR 
                                 t.ALERT_LEVEL ='A' {0} ";

            IDbDataAdapter adapter = null;

            try
            {

                adapter = _daoImpl.CreateIDbDataAdapter();

                // Internal users also see level 'I' alerts and all other users see level 'E'.
                // string.Format fills {0}, so the SQL text must contain no other braces.
                if(isInternalUser)
                    sqlSelect = string.Format(sqlSelect, " OR  t.ALERT_LEVEL = 'I' ");
                else 
                    sqlSelect = string.Format(sqlSelect, " OR  t.ALERT_LEVEL = 'E' ");
                

                string sqlOrderBy = "";
                // The sort expression is pasted into the SQL text, so it is accepted only when it
                // consists entirely of letters, digits, underscores and dots. An empty value or
                // anything else falls back to t.ALERT_ID; for example 'CONTENT' is kept, while
                // 'ALERT_TYPE DESC' fails on its space.
                if (string.IsNullOrEmpty(sortExpression) || !Regex.IsMatch(sortExpression, @"^[A-Za-z0-9_.]+$"))
                {
                    sortExpression = "t.ALERT_ID";
                }
                sqlOrderBy += " ORDER BY  " + sortExpression + " " + sortOrder;
                string sql = sqlSelect + sqlOrderBy;
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                // The ROLE_ID parameter is not added to cmd; instead the array is passed, together
                // with the finished SQL text, to both paging helpers.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ROLE_ID", roleID);

                // A totalCount of -1 asks for the full count to be computed. Any other value is
                // passed straight to givePaged, so a caller moving between pages can pass back the
                // count it already has and skip the count query.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, parameters, sql);
                }

                // givePaged receives the start index, page size, sort column and direction and
                // returns the command the adapter executes. The SQL handed to it already ends with
                // the ORDER BY built above.
                adapter.SelectCommand = _daoImpl.givePaged(conn, parameters, sql, currentindex, count, sortExpression, sortOrder, totalCount);
                adapter.Fill(ds);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in DashboardDaoSql.getDsForAnnouncementWidget() @ " + ex.Message, ex);
                // Failures here are rethrown as a plain Exception rather than DaoException, so a
                // caller that catches DaoException alone will not intercept them.
                throw new Exception("Exception @ DashboardDaoSql.getDsForAnnouncementWidget() @ " + ex.Message, ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                try
                {
                }
                catch (Exception ex)
                {
                    logger.fatal("Exception occured in DashboardDaoSql.getDsForAnnouncementWidget()  @ " + ex.Message, ex);
                }
            }
            logger.debug("Ending in DashboardDaoSql.getDsForAnnouncementWidget() ");
            return ds;
        }

        //method below is used for Comment Widgets base Screen
        public DataSet getCommentDetailsForCommentWidgets(String loggedInUserId, int accountNbr, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, CommentRelCommonDto commentsRelDto, bool isInternal)
        {
            // Returns one page of comments matching the comment type, application type, index type
            // and index carried in commentsRelDto. When the caller is not internal, results are
            // further limited to rows whose ACCESS_LEVEL is 'P'. The SQL text orders by
            // LAST_UPD_TS, newest first.
            logger.debug("Entering of DashboardDaoSql.getCommentDetailsForCommentWidgets() ");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            DataSet ds = new DataSet();
            IDbDataAdapter adapter = null;
            string sortOrder = sortDirection == SortDirection.ASC ? "ASC" : "DESC";
            string sortBy = " ORDER BY LAST_UPD_TS DESC ";
            String sbSQLCommand = "";
            // Counts the optional WHERE parameters, so that the array below is sized as the four
            // fixed parameters plus these. k is the next free slot in that array.
            int whereClauseNoOfParameters = 0;
            int k = 0;
            try
            {
                sbSQLCommand = Get_Comment_Details_For_CommentWidgets;
                adapter = _daoImpl.CreateIDbDataAdapter();

                // The access-level condition is appended directly to
                // Get_Comment_Details_For_CommentWidgets, so that constant must end with a
                // condition that this AND can extend.
                if (!isInternal)
                {
                    sbSQLCommand = sbSQLCommand + " AND C.ACCESS_LEVEL =@ACCESS_LEVEL";
                    whereClauseNoOfParameters++;
                }

                conn = this._daoImpl.getDatabaseConnection();
                cmd = this._daoImpl.CreateIDbCommand(conn, (sbSQLCommand + sortBy));
                // The size is 4 for internal callers and 5 otherwise. Because k only moves
                // forward, the fill order below must keep the optional ACCESS_LEVEL parameter
                // last.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(cmd, whereClauseNoOfParameters + 4);
                _daoImpl.PopulateIDbDataParameter(parameters[k++], "COMMENT_TYPE", commentsRelDto.CommentType);
                _daoImpl.PopulateIDbDataParameter(parameters[k++], "APPLICATION_TYPE", commentsRelDto.ApplicationType);
                _daoImpl.PopulateIDbDataParameter(parameters[k++], "COMMENT_IDX_TYPE", commentsRelDto.CommentIdxType);
                _daoImpl.PopulateIDbDataParameter(parameters[k++], "COMMENT_IDX", commentsRelDto.CommentIdx);

                // This test repeats the one that appended the SQL condition, so the placeholder
                // and its value are always added together.
                if (!isInternal)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[k++], "ACCESS_LEVEL", 'P');
                }

                // Here any zero or negative totalCount triggers a recount, so both 0 and -1 mean
                // the count is unknown. This differs from the announcement widget, which recounts
                // only on -1.
                if (totalCount <= 0)
                {
                    totalCount = this._daoImpl.givePagedCount(conn, parameters, (sbSQLCommand + sortBy));
                }
                // sortingText and sortOrder are passed to the paging helper, while the SQL text
                // itself carries ORDER BY LAST_UPD_TS DESC. How the two orderings combine is
                // decided inside givePaged.
                adapter.SelectCommand = this._daoImpl.givePaged(conn, parameters, (sbSQLCommand + sortBy), currentIndex, Count, sortingText, sortOrder, totalCount);
                adapter.Fill(ds);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getCommentDetailsForCommentWidgets() from database.", ex);
                throw new Exception("Exception while DashboardDaoSql.getCommentDetailsForCommentWidgets() from database." + ex.Message, ex);
            }
            finally
            {
                if (conn != null) conn.Close();
                // The connection is closed before the command is disposed; both checks tolerate a
                // failure that happens before either was created.
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("Existing of DashboardDaoSql.getCommentDetailsForCommentWidgets() ");
            return ds;
        }

        #region TOTAL PAY TYPE COUNT SECTION

        /// <summary>
        /// Method used for getting Total Pay type info
        /// </summary>
        /// <param name="locId"></param>
        /// <returns> Returns List of Widgets</returns>
        public List<WidgetsVO> getTotalPayTypeCount(string locId, DateTime date)
        {
            // Reads one WidgetsVO per row of GET_TOTAL_PAY_TYPE_COUNT for an office and payment
            // date, taking the pay type from PAY_TYPE and its count from CNT. An empty result
            // gives an empty list, never null.
            logger.debug("Entering of DashboardDaoSql.getTotalPayTypeCount() ");
            List<WidgetsVO> dtoList = new List<WidgetsVO>();
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            String sbSQLCommand = "";
            int k = 0;
            try
            {
                sbSQLCommand = GET_TOTAL_PAY_TYPE_COUNT;
               
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, sbSQLCommand);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 2);
                // locId is bound as OFFICE_ID and date as FIN_PAY_DT; these names must match the
                // placeholders in the query constant.
                _daoImpl.PopulateIDbDataParameter(parameters[k++], "OFFICE_ID", locId);
                _daoImpl.PopulateIDbDataParameter(parameters[k++], "FIN_PAY_DT", date);
                _daoImpl.AddRange(command, parameters);
                dataReader = command.ExecuteReader();
                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        var ret = new WidgetsVO
                        {
                            InvtType = _daoImpl.getStringValue(dataReader,"PAY_TYPE"),
                            Count = _daoImpl.getIntValue(dataReader, "CNT")
                        };                          
                            dtoList.Add(ret);                       
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getTotalPayTypeCount() from database.", ex);
                throw new Exception("Exception while DashboardDaoSql.getTotalPayTypeCount() from database." + ex.Message, ex);
            }
            finally
            {
                // The reader is closed first, then the command and then the connection, so nothing
                // is released while something that depends on it is still open.
                if (dataReader != null)
                    dataReader.Close();
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Existing of DashboardDaoSql.getTotalPayTypeCount() ");
            return dtoList;
        }
        #endregion 


        /// <summary>
        /// Counts MCS_IR_SUP rows last updated by userId between fromDate and toDate, both ends
        /// inclusive, whose SUP_STAT_IND is 'O' or 'I'. The grouped subquery yields at most one
        /// row, so the loop sets Count at most once. With no matching rows nothing comes back, and
        /// Count keeps whatever value a new WidgetsVO starts with.
        /// </summary>
        public WidgetsVO getOpenTransPerClerk(string userId,DateTime fromDate,DateTime toDate)
           {
            logger.debug("Entering of DashboardDaoSql.getOpenTransPerClerk() ");

            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            String sbSQLCommand = "";
            WidgetsVO dtoResults = new WidgetsVO();
            int k = 0;
            // The query groups by the same user id that the WHERE clause fixes, so it returns
            // either zero rows or one. The timestamps are compared as full date-times, so a toDate
            // with no time part excludes rows updated later on that same day.
            string sqlSelect= @"
            SELECT X.USERN AS USERN,
                               X.TOT_TRANS AS IRP_COUNT
                        FROM
                        (
                            SELECT COUNT(1) AS TOT_TRANS, 
                                   LAST_UPD_USERID AS USERN
                            FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP
                            WHERE SUP_STAT_IND IN('O', 'I')
                            AND LAST_UPD_USERID = @LAST_UPD_USERID
                            AND LAST_UPD_TS >= @FROM_DATE
                            AND LAST_UPD_TS <= @TO_DATE
                            GROUP BY LAST_UPD_USERID
                        ) X
            ";
            try
            {
                sbSQLCommand = sqlSelect;
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, sbSQLCommand);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 3);
                _daoImpl.PopulateIDbDataParameter(parameters[k++], "LAST_UPD_USERID", userId);
                _daoImpl.PopulateIDbDataParameter(parameters[k++], "FROM_DATE", fromDate);
                _daoImpl.PopulateIDbDataParameter(parameters[k++], "TO_DATE", toDate);
                _daoImpl.AddRange(command, parameters);
                dataReader = command.ExecuteReader();

                if (dataReader != null)
                {
                        while (dataReader.Read())
                        {
                            // A NULL IRP_COUNT becomes 0; otherwise the helper's int value is
                            // used.
                            dtoResults.Count= StringUtil.ConvertToInt(dataReader["IRP_COUNT"] == DBNull.Value ? 0 : _daoImpl.getIntValue(dataReader, "IRP_COUNT"));                            
                        }
                }

                    }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getOpenTransPerClerk() from database.", ex);
                throw new Exception("Exception while DashboardDaoSql.getOpenTransPerClerk() from database." + ex.Message, ex);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (command != null)
                    command.Dispose();
                if (dataReader != null)
                    dataReader.Close();
            }
            logger.debug("Existing of DashboardDaoSql.getOpenTransPerClerk() ");
            return dtoResults;
        }




        /// <summary>
        /// Method used for getting Total open and invoice transactions
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="locId"></param>
        /// <returns> Returns List of Widgets</returns>
        public List<WidgetsVO> getTodaysOpenAndInvoiceTransactions(DateTime fromDate, DateTime toDate,string locId)
        {
            logger.debug("Entering of DashboardDaoSql.getTodaysOpenAndInvoiceTransactions() ");
            List<WidgetsVO> dtoList = new List<WidgetsVO>();
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            String sbSQLCommand = "";
            int k = 0;
            try
            {
                sbSQLCommand = GET_TOTAL_OPEN_AND_INVOICE_TRANSACTIONS;              

                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, sbSQLCommand);
                // Only two parameters are bound: locId as OFFICE_ID and fromDate as LAST_UPD_TS.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 2);
                _daoImpl.PopulateIDbDataParameter(parameters[k++], "OFFICE_ID", locId);
                _daoImpl.PopulateIDbDataParameter(parameters[k++], "LAST_UPD_TS", fromDate);
                _daoImpl.AddRange(command, parameters);
                dataReader = command.ExecuteReader();

                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        var ret = new WidgetsVO
                        {
                            User = _daoImpl.getStringValue(dataReader, "LAST_UPD_USERID"),
                            Count =  _daoImpl.getIntValue(dataReader, "O"),
                            IrpTrans = _daoImpl.getIntValue(dataReader, "I")
                        };
                        dtoList.Add(ret);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getTodaysOpenAndInvoiceTransactions() from database.", ex);
                throw new Exception("Exception while DashboardDaoSql.getTodaysOpenAndInvoiceTransactions() from database." + ex.Message, ex);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Existing of DashboardDaoSql.getTodaysOpenAndInvoiceTransactions() ");
            return dtoList;

        }

        #region PAYMENT INFORMATION COUNT
        /// <summary>
        /// Method used for getting PaymentDetails for eachuser list
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="locId"></param>
        /// <returns></returns>
        public List<WidgetsVO> getPaymentDetailsPerUser(DateTime fromDate,string locId)
        {
            // Reads per-user payment totals from GET_PAYMENT_DETAILS_PERUSER for a payment date
            // and a location. Each row yields the user id, TOTAL_COUNT as Count and TOTAL_AMOUNT
            // as the decimal FinPayAmt. Rows stay in the order the query returns them, and an
            // empty result gives an empty list.
            logger.debug("Entering of DashboardDaoSql.getPaymentDetailsPerUser() ");
            List<WidgetsVO> dtoList = new List<WidgetsVO>();
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            String sbSQLCommand = "";
            int k = 0;
            try
            {
                sbSQLCommand = GET_PAYMENT_DETAILS_PERUSER;
              
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, sbSQLCommand);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 2);
                // The binding order here is date then location, the reverse of the
                // office-then-date order used in getTotalPayTypeCount.
                _daoImpl.PopulateIDbDataParameter(parameters[k++], "FIN_PAY_DT", fromDate);
                _daoImpl.PopulateIDbDataParameter(parameters[k++], "LOC_ID", locId);
                _daoImpl.AddRange(command, parameters);
                dataReader = command.ExecuteReader();

                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        var ret = new WidgetsVO
                        {
                            User = _daoImpl.getStringValue(dataReader, "LAST_UPD_USERID"),
                            Count = _daoImpl.getIntValue(dataReader, "TOTAL_COUNT"),
                            FinPayAmt = _daoImpl.getDecimalValue(dataReader, "TOTAL_AMOUNT")
                        };
                        dtoList.Add(ret);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getPaymentDetailsPerUser() from database.", ex);
                throw new Exception("Exception while DashboardDaoSql.getPaymentDetailsPerUser() from database." + ex.Message, ex);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Existing of DashboardDaoSql.getPaymentDetailsPerUser() ");
            return dtoList;

        }

        #endregion

        #region GET DELINQUENT FLEET
        /// <summary>
        /// Runs SQL_GET_FLEET_NON_FILER_FIRST for the given can value and maps every returned row
        /// through rsToDto, returning an empty array when nothing matches. Only DbException is
        /// caught and wrapped in DaoException. Any other exception, such as a conversion error
        /// inside rsToDto, propagates unchanged after the finally block releases the reader,
        /// command and connection.
        /// </summary>
        public IfFleetDto[] searchFleetForDelinquent(int can)
        {
            logger.debug("Entering in DashboardDaoSql.searchFleetForDelinquent");
            List<IfFleetDto> retVal = new List<IfFleetDto>();
            IfFleetDto retDto = null;
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            int k = 0;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_FLEET_NON_FILER_FIRST);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[k++], "CAN", can);
                _daoImpl.AddRange(command, parameters);
                dataReader = command.ExecuteReader();

                while (dataReader.Read())
                {
                    // Each row gets its own new IfFleetDto, so the list never shares instances
                    // between rows.
                    retDto = rsToDto(dataReader);
                    retVal.Add(retDto);
                }
            }
            catch (DbException dbE)
            {
                logger.fatal("Exception in DashboardDaoSql.searchFleetForDelinquent()-" + dbE.Message, dbE);
                throw new DaoException("DbException in DashboardDaoSql.searchFleetForDelinquent()-" + dbE.Message, dbE);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Dispose();
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending of DashboardDaoSql.searchFleetForDelinquent");
            return retVal.ToArray();
        }

        /// <summary>
        /// Copies the current reader row into a new IfFleetDto, reading each column by name, so the
        /// query must return every one of these columns or the name lookup fails. NULL maps to -1
        /// for CAN, 0 for the other numbers, an empty string for text and DateTime.MinValue for
        /// dates. As a result, a NULL CAN reads as -1 rather than 0.
        /// </summary>
        private IfFleetDto rsToDto(IDataReader rs)
        {
            IfFleetDto dto = new IfFleetDto();
            dto.Can = rs["CAN"] == DBNull.Value ? -1 : Convert.ToInt32(rs["CAN"]);
            dto.FlNbr = rs["FL_NBR"] == DBNull.Value ? 0 : Convert.ToInt32(rs["FL_NBR"]);
            dto.FlExpCcyy = rs["FL_EXP_CCYY"] == DBNull.Value ? 0 : Convert.ToInt32(rs["FL_EXP_CCYY"]);
            dto.FlEffDt = rs["FL_EFF_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["FL_EFF_DT"]);
            dto.FlStatusInd = rs["FL_STATUS_IND"] == DBNull.Value ? "" : Convert.ToString(rs["FL_STATUS_IND"]);
            dto.FlStatusEffDt = rs["FL_STATUS_EFF_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["FL_STATUS_EFF_DT"]);
            dto.FlContactName = rs["FL_CONTACT_NAME"] == DBNull.Value ? "" : Convert.ToString(rs["FL_CONTACT_NAME"]);
            dto.FlPhone = rs["FL_PHONE"] == DBNull.Value ? "" : Convert.ToString(rs["FL_PHONE"]);
            // The FL_CELL_NBR column is stored in FlAltPhone.
            dto.FlAltPhone = rs["FL_CELL_NBR"] == DBNull.Value ? "" : Convert.ToString(rs["FL_CELL_NBR"]);
            dto.FlPhoneExt = rs["FL_PHONE_EXT"] == DBNull.Value ? "" : Convert.ToString(rs["FL_PHONE_EXT"]);
            dto.FlFax = rs["FL_FAX"] == DBNull.Value ? "" : Convert.ToString(rs["FL_FAX"]);
            dto.InternetAddr = rs["INTERNET_ADDR"] == DBNull.Value ? "" : Convert.ToString(rs["INTERNET_ADDR"]);
            dto.EFilerF = rs["E_FILER_F"] == DBNull.Value ? "" : Convert.ToString(rs["E_FILER_F"]);
            dto.IftaVehCount = rs["IFTA_VEH_COUNT"] == DBNull.Value ? 0 : Convert.ToInt32(rs["IFTA_VEH_COUNT"]);
            dto.LicenseType = rs["LICENSE_TYPE"] == DBNull.Value ? "" : Convert.ToString(rs["LICENSE_TYPE"]);
            dto.FlDbaName = rs["FL_DBA_NAME"] == DBNull.Value ? "" : Convert.ToString(rs["FL_DBA_NAME"]);
            dto.FlDbaShortName = rs["FL_DBA_SHORT_NAME"] == DBNull.Value ? "" : Convert.ToString(rs["FL_DBA_SHORT_NAME"]);
            dto.RegistrantName = rs["REGISTRANT_NAME"] == DBNull.Value ? "" : Convert.ToString(rs["REGISTRANT_NAME"]);
            dto.RegShortName = rs["REG_SHORT_NAME"] == DBNull.Value ? "" : Convert.ToString(rs["REG_SHORT_NAME"]);
            dto.Comment = rs["MCS_COMMENT"] == DBNull.Value ? "" : Convert.ToString(rs["MCS_COMMENT"]);
            dto.SrvcProviderId = rs["SRVC_PRVDR_ID"] == DBNull.Value ? 0 : Convert.ToInt32(rs["SRVC_PRVDR_ID"]);
            dto.PowerOfAttrney = rs["PWR_OF_ATTORNEY_F"] == DBNull.Value ? "" : Convert.ToString(rs["PWR_OF_ATTORNEY_F"]);
            dto.LastupdTs = rs["LAST_UPD_TS"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["LAST_UPD_TS"]);
            dto.LastupdUserId = rs["LAST_UPD_USERID"] == DBNull.Value ? "" : Convert.ToString(rs["LAST_UPD_USERID"]);
            dto.LiabilityDate = rs["LIABILITY_DATE"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["LIABILITY_DATE"]);
            // The two POA dates are read through the helper rather than the inline DBNull checks
            // used above, so what they hold for NULL is whatever getDateTimeValue returns.
            dto.PoaEffDt = _daoImpl.getDateTimeValue(rs,"POA_EFF_DT");
            dto.PoaExpDt = _daoImpl.getDateTimeValue(rs, "POA_EXP_DT");
            return dto;
        }
        #endregion
        #region GET QUATER_NO FOR  YEARS
        /// <summary>
        /// Returns quarter definitions from GetQuatersCommandString, either for one RETURN_YEAR or,
        /// when year is 0, for every year. The WHERE clause and its parameter are added under the
        /// same year != 0 test, so the SQL text and the parameter list always agree. The base
        /// constant must therefore end where a WHERE clause can follow.
        /// </summary>
        public CdQuaterDto[] GetQuaters(int year)
        {
            logger.debug("Entering in DashboardDaoSql.GetQuaters()");
            List<CdQuaterDto> retVal = new List<CdQuaterDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dataReader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                string cmdText = GetQuatersCommandString;
                if (year != 0)
                    cmdText += " where RETURN_YEAR=@RETURN_YEAR";

                cmd = _daoImpl.CreateIDbCommand(conn, cmdText);
                if (year != 0)
                {
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
                    _daoImpl.PopulateIDbDataParameter(parameters[0], "RETURN_YEAR", year);
                    _daoImpl.AddRange(cmd, parameters);
                }
                dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    CdQuaterDto dto = new CdQuaterDto();
                    // Apart from LAST_UPD_TS, these columns are converted without DBNull checks.
                    // Convert.ToString turns a NULL into an empty string, but a NULL RETURN_YEAR
                    // makes Convert.ToInt32 throw, and the catch below wraps that error as a
                    // DaoException.
                    dto.QuaterNo = Convert.ToString(dataReader["QTR_NBR"]);
                    dto.ReturnYear = Convert.ToInt32(dataReader["RETURN_YEAR"]);
                    dto.BeginMonthDay = Convert.ToString(dataReader["QTRBEG_MM_DD"]);
                    dto.EndMonthDay = Convert.ToString(dataReader["QTREND_MM_DD"]);
                    dto.DueMonthDay = Convert.ToString(dataReader["QTRDUE_MM_DD"]);
                    dto.LastUpdTs = dataReader["LAST_UPD_TS"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dataReader["LAST_UPD_TS"]);
                    dto.LastUserId = Convert.ToString(dataReader["LAST_UPD_USERID"]);
                    retVal.Add(dto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in DashboardDaoSql.GetQuaters()");
                // Every failure, including conversion errors inside the loop, is wrapped as a
                // DaoException that keeps the original exception as its inner exception.
                throw new DaoException("Exception : DashboardDaoSql.GetQuaters() : " + ex.Message, ex);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending of DashboardDaoSql.GetQuaters()");
            return retVal.ToArray();
        }
        #endregion


    }

}
