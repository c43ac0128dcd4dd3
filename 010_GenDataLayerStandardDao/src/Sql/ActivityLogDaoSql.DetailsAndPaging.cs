/*
 * Reads activity log records for reports: counts per user, detail lists as DTO arrays, and
 * DataSets for grids, one of them paged. Each public method starts from a SQL template constant
 * and appends optional filters, where "ALL" (any case) means no filter. It then binds exactly one
 * parameter per placeholder it added and runs the command on a connection from _daoImpl, which the
 * finally block closes. The private setStatement helpers clear a command's parameters and rebuild
 * them, with slot positions that depend on which filters are active. Failures are logged as fatal
 * and rethrown wrapped, as DaoException in some methods and as plain Exception in others.
 */
using Utility.Standard.DataLayer;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace GenDataLayer.Standard.Dao.Sql
{

	public partial class ActivityLogDaoSql : BasicDao, ActivityLogDao
	{
        #region "Public Methods"
        /// <summary>
        /// Method to count the activities logged within a date range
        /// </summary>
        /// <param name="fromDate">From Date: DateTime</param>
        /// <param name="toDate">To Date: DateTime</param>
        /// <returns>Number of logged activities: int</returns>		
        public int countForExtIntUser(DateTime fromDate, DateTime toDate, String locId, String appType,
    String[] activityCodes, String userId, Boolean isPartialActivityCode)
        {
            // Builds the count query from SQL_GET_TOT_COUNTS, adds the optional application-type
            // and office filters, and groups by E.USER_ID. It returns TOTCOUNTS from the first row
            // read, or 0 when the query returns no rows.
            logger.debug("entering ActivityLogDaoSql.countForExtIntUser()");
            // The map is used only to describe the inputs in the fatal log message when the query
            // fails.
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("fromDate", fromDate);
            paraMap.Add("toDate", toDate);
            paraMap.Add("appType", appType);
            paraMap.Add("locId", locId);
            paraMap.Add("activityCodes", activityCodes);
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            int count = 0;
            ActivityLogDto dto = new ActivityLogDto();
            try
            {
                int query_length = 3;
                string query_to_execute = null;

                // In partial mode only activityCodes[0] is used, as a substring LIKE pattern.
                // Single quotes are doubled so that a code such as O'X stays inside the literal. A
                // null first element becomes an empty pattern, '%%', which matches any non-null
                // code.
                if (isPartialActivityCode)
                {
                    query_to_execute = String.Format(SQL_GET_TOT_COUNTS,
                                        "ACTIVITY_CODE LIKE '%" + (activityCodes[0] ?? "").Replace("'", "''") + "%'");
                }
                else
                {
                    // In exact mode the whole array goes to addQueryArray, and its text fills the
                    // template placeholder in place of the LIKE condition.
                    query_to_execute = String.Format(SQL_GET_TOT_COUNTS,
                                        this._daoImpl.addQueryArray("ACTIVITY_CODE", activityCodes));
                }
                conn = this._daoImpl.getDatabaseConnection();

                // A blank or "ALL" application type adds no filter.
                // setStatementForIntExtUserReport applies the same test, so the @APPLICATION_TYPE
                // placeholder and its parameter always appear together.
                if (StringUtil.isNotBlank(appType))
                {
                    if (!StringUtil.equalsIgnoreCase("ALL", appType))
                    {
                        query_to_execute = query_to_execute + " AND APPLICATION_TYPE=@APPLICATION_TYPE";
                        query_length++;
                    }
                }
                // The office filter is skipped only for "ALL". This must match the office test in
                // setStatementForIntExtUserReport, or a placeholder would be left without a value.
                if (!StringUtil.equalsIgnoreCase("ALL", locId))
                {
                    query_to_execute = query_to_execute + " AND OFFICE_ID=@OFFICE_ID";
                    query_length++;
                }
                // GROUP BY is appended last, after every WHERE condition, because SQL requires
                // grouping to follow the filters.
                query_to_execute = query_to_execute + " GROUP BY E.USER_ID";

                pStmt = this._daoImpl.CreateIDbCommand(conn, query_to_execute);
                // The helper always binds FROM_TS, TO_TS and USER_ID, and binds OFFICE_ID and
                // APPLICATION_TYPE under the same conditions used above to extend the text.
                setStatementForIntExtUserReport(pStmt, null, userId, fromDate, toDate, locId, appType);
                rs = pStmt.ExecuteReader();
                // Only one row is read. When the grouping yields several user groups, only the
                // first group's TOTCOUNTS is returned.
                if (rs.Read())
                {
                    count = count + this._daoImpl.getIntValue(rs, "TOTCOUNTS");
                }
                rs.Close();
            }
            catch (DbException dbe)
            {
                this.logger.fatal("Exception in ActivityLogDaoSql.countForExtIntUser() -Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "] Exception @ "
                    + dbe.Message, dbe);
                throw new DaoException("Exception @ ActivityLogDaoSql.countForExtIntUser() @ " + dbe.Message, dbe);
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception in ActivityLogDaoSql.countForExtIntUser() -Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "] Exception @ "
                    + e.Message, e);
                throw new DaoException("Exception @ ActivityLogDaoSql.countForExtIntUser() @ " + e.Message, e);
            }
            finally
            {
                // The finally block disposes the command and closes the connection whether or not
                // the query succeeded.
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            this.logger.debug("exiting ActivityLogDaoSql.countForExtIntUser()");
            return count;
        }
        #endregion

        #region "Private Methods"
        /// <summary>
        /// Replaces the command's parameters with FROM_TS, TO_TS and USER_ID. The para argument is
        /// reassigned locally, so the caller's array is neither used nor filled.
        /// </summary>
        private void setStatement(IDbCommand pStmt, IDbDataParameter[] para, string userId, DateTime fromDate, DateTime toDate)
        {
            // Clearing first lets the same command be rebound without duplicate parameter names.
            if (pStmt.Parameters.Count > 0)
            {
                pStmt.Parameters.Clear();
            }
            para = new IDbDataParameter[3];
            for (int i = 0; i < para.Length; i++)
            {
                para[i] = pStmt.CreateParameter();
            }
            this._daoImpl.PopulateIDbDataParameter(para[0], "FROM_TS", fromDate.Date);
            // TO_TS is the midnight after toDate. A toDate at any time of day becomes the start of
            // the next day, so a comparison below TO_TS covers all of toDate.
            this._daoImpl.PopulateIDbDataParameter(para[1], "TO_TS", toDate.Date.AddDays(1));
            this._daoImpl.PopulateIDbDataParameter(para[2], "USER_ID", userId);
            this._daoImpl.AddRange(pStmt, para);
        }
        
        /// <summary>
        /// Binds four fixed parameters. Unlike setStatement, TO_TS is toDate's own midnight, so a
        /// one-day range gives FROM_TS equal to TO_TS.
        /// </summary>
        private void setStatementForDailyReport(IDbCommand pStmt, IDbDataParameter[] para, string userId,
            DateTime fromDate, DateTime toDate, string officeId)
        {
            if (pStmt.Parameters.Count > 0)
            {
                pStmt.Parameters.Clear();
            }
            para = new IDbDataParameter[4];
            for (int i = 0; i < para.Length; i++)
            {
                para[i] = pStmt.CreateParameter();
            }
            this._daoImpl.PopulateIDbDataParameter(para[0], "FROM_TS", fromDate.Date);
            this._daoImpl.PopulateIDbDataParameter(para[1], "TO_TS", toDate.Date);
            this._daoImpl.PopulateIDbDataParameter(para[2], "USER_ID", userId);
            this._daoImpl.PopulateIDbDataParameter(para[3], "OFFICE_ID", officeId);            
            this._daoImpl.AddRange(pStmt, para);
        }

        /// <summary>
        /// Binds FROM_TS, TO_TS and USER_ID in slots 0 to 2, then OFFICE_ID unless the office is
        /// "ALL", then APPLICATION_TYPE unless the type is blank or "ALL". Each optional parameter
        /// takes the next free slot.
        /// </summary>
        private void setStatementForIntExtUserReport(IDbCommand pStmt, IDbDataParameter[] para, string userId, 
            DateTime fromDate, DateTime toDate, string officeId, string appType)
        {
            if (pStmt.Parameters.Count > 0)
            {
                pStmt.Parameters.Clear();
            }
            int count = 0;
            if (!StringUtil.equalsIgnoreCase(officeId, "ALL"))
                count++;
            if (StringUtil.isNotBlank(appType))
            {
                if (!StringUtil.equalsIgnoreCase(appType, "ALL"))
                {
                    count++;
                }
            }
            // The array holds the three fixed parameters plus one per active filter. With officeId
            // "N1" and appType "P", count is 2, so there are 5 slots: OFFICE_ID in 3 and
            // APPLICATION_TYPE in 4. With officeId "ALL" and appType "P" there are 4 slots and
            // APPLICATION_TYPE goes in 3.
            para = new IDbDataParameter[count+3];
            for (int i = 0; i < para.Length; i++)
            {
                para[i] = pStmt.CreateParameter();
            }
            // Both dates are truncated to midnight, and TO_TS is not moved to the next day here.
            this._daoImpl.PopulateIDbDataParameter(para[0], "FROM_TS", fromDate.Date);
            this._daoImpl.PopulateIDbDataParameter(para[1], "TO_TS", toDate.Date);
            this._daoImpl.PopulateIDbDataParameter(para[2], "USER_ID", userId);
            if (!StringUtil.equalsIgnoreCase(officeId, "ALL"))
                this._daoImpl.PopulateIDbDataParameter(para[3], "OFFICE_ID", officeId);
            if (StringUtil.isNotBlank(appType))
            {
                if (!StringUtil.equalsIgnoreCase(appType, "ALL"))
                {
                    // The application type goes in slot 4 only when slot 3 already holds
                    // OFFICE_ID, so every created parameter gets filled.
                    if (!StringUtil.equalsIgnoreCase(officeId, "ALL"))
                        this._daoImpl.PopulateIDbDataParameter(para[4], "APPLICATION_TYPE", appType);
                    else
                        this._daoImpl.PopulateIDbDataParameter(para[3], "APPLICATION_TYPE", appType);
                }
            }
            this._daoImpl.AddRange(pStmt, para);
        }

        /// <summary>
        /// Builds parameters in the order FROM_TS, TO_TS, OFFICE_ID, USER_ID, APPLICATION_TYPE. The
        /// last three are optional, and each one present pushes the later ones up by one slot.
        /// </summary>
        private void setStatementForInternalUser(IDbCommand pStmt, IDbDataParameter[] para, DateTime fromDate,
           DateTime toDate, string locId, string appType, String userId)
        {
            if (pStmt.Parameters.Count > 0)
            {
                pStmt.Parameters.Clear();
            }
            // paramSize counts the optional filters first, using the same tests as the population
            // code below.
            int paramSize = 0;    
            if (!StringUtil.equalsIgnoreCase("ALL", locId))
            paramSize++;
            if (StringUtil.isNotBlank(appType))
            {
                if (!StringUtil.equalsIgnoreCase("ALL", appType))
               paramSize++;
            }
            if(StringUtil.isNotBlank(userId))
            {
                paramSize++;
            }
            // The two date parameters are always present.
            paramSize = paramSize + 2;
               
            para = new IDbDataParameter[paramSize];
            for (int i = 0; i < para.Length; i++)
            {
                para[i] = pStmt.CreateParameter();
            }
            this._daoImpl.PopulateIDbDataParameter(para[0], "FROM_TS", fromDate.Date);
            this._daoImpl.PopulateIDbDataParameter(para[1], "TO_TS", toDate.Date);
            if (!StringUtil.equalsIgnoreCase("ALL", locId))
            {
                this._daoImpl.PopulateIDbDataParameter(para[2], "OFFICE_ID", locId);
            }
            // USER_ID takes slot 3 when OFFICE_ID holds slot 2, otherwise slot 2. A blank userId
            // binds no USER_ID at all.
            if(StringUtil.isNotBlank(userId))
            {
                if (!StringUtil.equalsIgnoreCase("ALL", locId))
                {
                    this._daoImpl.PopulateIDbDataParameter(para[3], "USER_ID", userId);
                }
                else
                {
                    this._daoImpl.PopulateIDbDataParameter(para[2], "USER_ID", userId);
                }
            }
            // The slot index follows from the filters before it. With locId "ALL", userId "u1" and
            // appType "P", the size is 4: USER_ID in 2 and APPLICATION_TYPE in 3. With all three
            // filters active, the size is 5 and APPLICATION_TYPE goes in 4.
            if (StringUtil.isNotBlank(appType))
            {
                if (!StringUtil.equalsIgnoreCase("ALL", appType))
                {
                    if (!StringUtil.equalsIgnoreCase("ALL", locId))
                    {
                        if (StringUtil.isNotBlank(userId))
                        {
                            this._daoImpl.PopulateIDbDataParameter(para[4], "APPLICATION_TYPE", appType);
                        }
                        else
                        {
                            this._daoImpl.PopulateIDbDataParameter(para[3], "APPLICATION_TYPE", appType);
                        }
                    }
                    else
                    {
                        if (StringUtil.isNotBlank(userId))
                        {
                            this._daoImpl.PopulateIDbDataParameter(para[3], "APPLICATION_TYPE", appType);
                        }
                        else
                        {
                            this._daoImpl.PopulateIDbDataParameter(para[2], "APPLICATION_TYPE", appType);
                        }
                    }
                }
            }     
            this._daoImpl.AddRange(pStmt, para);
        }
        #endregion

        /// <summary>
        /// Reads every row of SQL_GET_USER_DETAIL_ACC_WISE for one account and date range into
        /// DTOs. It returns an empty array when nothing matches. The dates are bound as given,
        /// without truncation.
        /// </summary>
        public ActivityLogDto[] getDetailsAccountWise(int accountNo, DateTime fromDate, DateTime toDate) {
			this.logger.debug("entering ActivityLogDaoSql.getDetailsAccountWise()");
            List<ActivityLogDto> activityLogDtoList=new List<ActivityLogDto>();
            IDbConnection conn = null;
			IDbCommand pStmt = null;
			IDataReader rs = null;
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("userId", accountNo);
            paraMap.Add("fromDate", fromDate);
            paraMap.Add("toDate", toDate);
            
            try{
				conn = this._daoImpl.getDatabaseConnection();
				pStmt = this._daoImpl.CreateIDbCommand(conn,SQL_GET_USER_DETAIL_ACC_WISE);
				IDbDataParameter[] para =new IDbDataParameter[3];
				for(int i=0;i<para.Length;i++){
					para[i] = pStmt.CreateParameter();
				}
				// Parameter names are set directly through getParameterString here, instead of
				// through PopulateIDbDataParameter as in the other methods.
				para[0].ParameterName= this._daoImpl.getParameterString("ACCOUNT_NBR");
				para[0].Value = accountNo;
				para[1].ParameterName = this._daoImpl.getParameterString("FROM_USER_TS");
				para[1].Value = fromDate;
				para[2].ParameterName = this._daoImpl.getParameterString("TO_USER_TS");
				para[2].Value = toDate;
				this._daoImpl.AddRange(pStmt,para);
				rs = pStmt.ExecuteReader();
				// One DTO is created per row, in the order the query returns them.
				while(rs.Read()){
					ActivityLogDto dto = new ActivityLogDto();
                    dto.setUserTimeStamp(this._daoImpl.getDateTimeValue(rs, "USER_TS"));
					dto.setActivityCode(this._daoImpl.getStringValue(rs, "ACTIVITY_CODE"));
                    // The account number is copied from the argument rather than read from the
                    // row.
                    dto.setAccountNbr(accountNo);
					dto.setFltNbr(this._daoImpl.getIntValue(rs, "FL_NBR"));
					dto.setFltExpCcYy(this._daoImpl.getIntValue(rs, "FL_EXP_CCYY"));
					dto.setSuppNbr(this._daoImpl.getIntValue(rs, "SUP_NBR"));
					dto.setVin(this._daoImpl.getStringValue(rs,"VEH_ID"));
					dto.setIpAddress(this._daoImpl.getStringValue(rs,"IP_ADDR"));
					dto.setFuelType(this._daoImpl.getStringValue(rs,"FUEL_TYPE"));
					dto.setUserId(this._daoImpl.getStringValue(rs,"USER_ID"));
					dto.setOfficeId(this._daoImpl.getStringValue(rs,"OFFICE_ID"));
					dto.setWorkStationId(this._daoImpl.getStringValue(rs,"WORKSTATION_ID"));
                    // The permit year and month are read as short values. The sequence, permit
                    // sequence and application numbers are read as int.
                    dto.PermitCode = this._daoImpl.getStringValue(rs, "PERMIT_CD");
                    dto.PermitYear = this._daoImpl.getShortValue(rs, "PERMIT_CCYY");
                    dto.SequenceNbr = this._daoImpl.getIntValue(rs, "SEQ_NBR");
                    dto.PermitSequenceNbr = this._daoImpl.getIntValue(rs, "PERMIT_SEQ_NBR");
                    dto.ApplicationNbr = this._daoImpl.getIntValue(rs, "APPLICATION_NBR");
                    dto.PermitNbr = this._daoImpl.getStringValue(rs, "PERMIT_NBR"); 
                    dto.PermitCatagery = this._daoImpl.getStringValue(rs, "PERMIT_CATEGORY");
                    dto.ActivityDetails = this._daoImpl.getStringValue(rs, "ACTIVITY_DETAILS");
                    dto.PermitMm = this._daoImpl.getShortValue(rs, "PERMIT_MM");                    
                    activityLogDtoList.Add(dto);
				}
			}catch(Exception e) {
				// Any failure, database or not, is logged with the input map and wrapped in
				// DaoException.
				this.logger.fatal("Exception in ActivityLogDaoSql.getDetailsAccountWise() -Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "] Exception @ "+e.Message, e);
				throw new DaoException("Exception @ ActivityLogDaoSql.getDetailsAccountWise() @ "+e.Message, e);
			} finally {
				// The reader is closed before the command is disposed and the connection closed,
				// because it depends on both.
				if(rs!=null){
					rs.Close();
				}

				if(pStmt!=null){
					pStmt.Dispose();
				}

				if(conn!=null){
					conn.Close();

				}
			}
			this.logger.debug("exiting ActivityLogDaoSql.getDetailsAccountWise()");
            return activityLogDtoList.ToArray();
		}

        /// <summary>
        /// Returns one page of SQL_GET_USER_DETAIL rows as a DataSet, filtered by date range and by
        /// optional user, application type and office. When totalCount is -1 on entry, it also sets
        /// totalCount to the full row count.
        /// </summary>
        public DataSet getSummaryDetailsForPaging(String userId, DateTime fromDt, DateTime toDt, String appType,String locId,int currentindex,
           String sortExpression, SortDirection SortDirection, ref int totalCount)
        {
            logger.debug("Entering in ActivityLogDaoSql.getSummaryDetailsForPaging()");
            DataSet rtnSet = new DataSet();
            String query = SQL_GET_USER_DETAIL;
            IDbCommand selectCommand = null;
            IDbDataAdapter dataAdapter = null;
            IDbConnection conn = null;
            // Any value other than SortDirection.ASC sorts descending.
            String sortDirection = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC" ;
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("userId", userId);
            paraMap.Add("fromDate", fromDt);
            paraMap.Add("toDate", toDt);
            // count tracks how many parameters will be created. It starts at 2 for the date range
            // and grows with each placeholder appended.
            int count = 2;
            try
            {
                dataAdapter = this._daoImpl.CreateIDbDataAdapter();
                // A null or whitespace-only userId adds no user filter. The same test decides
                // later whether USER_ID is bound.
                if (userId != null && userId.Trim() != "")
                {
                    query = query + " AND (USER_ID =@USER_ID)";
                    count = 3;
                }
                // "I" and "E" expand to fixed literal lists with no placeholder, so count does not
                // grow. Any other value besides "ALL" is bound as one parameter. For example,
                // appType "E" with locId "ALL" and a blank userId leaves count at 2, with only the
                // dates bound.
                if( !StringUtil.equalsIgnoreCase(appType,"ALL"))
                {
                    if(StringUtil.equalsIgnoreCase(appType,"I"))
                    {
                       query = query + " AND APPLICATION_TYPE IN('I','C')";
                    }
                    else if(StringUtil.equalsIgnoreCase(appType,"E"))
                    {
                        query = query + " AND APPLICATION_TYPE IN('E','H','T')";
                    }
                    else
                    {
                    query = query + " AND APPLICATION_TYPE=@APPLICATION_TYPE";
                        count ++;
                    }
                }
                if (!StringUtil.equalsIgnoreCase(locId,"ALL"))
                {
                    query = query + " AND (OFFICE_ID =@OFFICE_ID)";
                    count++;
                }
                // The ORDER BY is part of the text passed to both givePagedCount and givePaged.
                query = query + " ORDER BY USER_TS desc";
                conn = this._daoImpl.getDatabaseConnection();
                selectCommand = this._daoImpl.CreateIDbCommand(conn,query);				
                // Parameters are filled in the same order as the filters were appended, with i
                // advancing only for active filters, so each placeholder gets exactly one value.
                IDbDataParameter[] para = this._daoImpl.CreateIDbDataParameter(selectCommand, count);
                int i = 0;
                this._daoImpl.PopulateIDbDataParameter(para[i++], "FROM_USER_TS", fromDt);
                this._daoImpl.PopulateIDbDataParameter(para[i++], "TO_USER_TS", toDt);
                if (userId != null && userId.Trim() != "")
                {
                    this._daoImpl.PopulateIDbDataParameter(para[i++], "USER_ID", userId);
                }
                // This test is the exact complement of the two literal-list branches above, so
                // APPLICATION_TYPE is bound only when its placeholder was appended.
                if (!StringUtil.equalsIgnoreCase(appType,"ALL") && !StringUtil.equalsIgnoreCase(appType,"I") && !StringUtil.equalsIgnoreCase(appType,"E"))
                {
                    this._daoImpl.PopulateIDbDataParameter(para[i++],"APPLICATION_TYPE",appType);
                }
                if(!StringUtil.equalsIgnoreCase(locId,"ALL"))
                {
                    this._daoImpl.PopulateIDbDataParameter(para[i++], "OFFICE_ID", locId);
                }               
               
                // A value of -1 means the total is unknown, so the count query runs. The ref value
                // carries the result back, and callers can pass it on later page requests to skip
                // the count.
                if (totalCount==-1) {
				    totalCount = this._daoImpl.givePagedCount(conn, para, query);
                }
				// The adapter runs the command built by givePaged from the same connection,
				// parameters and text. It uses currentindex, a page size of
				// UtilSettings.BLOCK_SIZE, the sort settings and the known total.
				dataAdapter.SelectCommand = this._daoImpl.givePaged(conn,para,query,currentindex,Convert.ToInt32(UtilSettings.BLOCK_SIZE),sortExpression,sortDirection,totalCount);
				dataAdapter.Fill(rtnSet);
            }
            catch (DbException dbe)
            {
                // Failures are wrapped in a plain Exception, and the input map is not included in
                // the log here.
                logger.fatal("Exception in ActivityLogDaoSql.getSummaryDetailsForPaging()" + dbe.Message, dbe);
                throw new Exception("Exception@ ActivityLogDaoSql.getSummaryDetailsForPaging()" + dbe.Message, dbe);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getSummaryDetailsForPaging()" + e.Message, e);
                throw new Exception("Exception@ ActivityLogDaoSql.getSummaryDetailsForPaging()" + e.Message, e);
            }
            finally
            {
                // The finally block only closes the connection.
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return rtnSet;
        }

        /// <summary>
        /// Fills a DataSet with all matching rows of SQL_GET_USER_DETAIL_ACC_WISE for one account
        /// and date range, with optional office and application-type filters. No page index or
        /// block size is applied.
        /// </summary>
        public DataSet getAccountDetailsForPaging(int accountNo, DateTime fromDate, DateTime toDate, String locId, String appType)
        {
            logger.debug("Entering in ActivityLogDaoSql.getAccountDetailsForPaging()");
            DataSet rtnSet = new DataSet();
            String query = SQL_GET_USER_DETAIL_ACC_WISE;
            IDbCommand selectCommand = null;
            IDbDataAdapter dataAdapter = null;
            IDbConnection conn = null;
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("accountNo", accountNo);
            paraMap.Add("fromDate", fromDate);
            paraMap.Add("toDate", toDate);
            // The count starts at 3 for the two dates and the account number.
            int count = 3;
            try
            {
                dataAdapter = this._daoImpl.CreateIDbDataAdapter();
                if (!StringUtil.equalsIgnoreCase(locId, "ALL"))
                {
                    query = query + " AND OFFICE_ID=@OFFICE_ID";
                    count++;
                }
                // This uses the same expansion rule as getSummaryDetailsForPaging: "I" and "E"
                // become literal lists, and only other values besides "ALL" add a bound
                // placeholder.
                if (!StringUtil.equalsIgnoreCase(appType, "ALL"))
                {
                    if (StringUtil.equalsIgnoreCase(appType, "I"))
                    {
                        query = query + " AND APPLICATION_TYPE IN('I','C')";
                    }
                    else if (StringUtil.equalsIgnoreCase(appType, "E"))
                    {
                        query = query + " AND APPLICATION_TYPE IN('E','H','T')";
                    }
                    else
                    {
                        query = query + " AND APPLICATION_TYPE IN (@APPLICATION_TYPE)";
                        count++;
                    }
                }
                query = query + " ORDER BY LAST_UPD_TS DESC";
                conn = this._daoImpl.getDatabaseConnection();
                selectCommand = this._daoImpl.CreateIDbCommand(conn, query);
                IDbDataParameter[] para = this._daoImpl.CreateIDbDataParameter(selectCommand, count);
                int i = 0;
                // The binding order is the dates, then the account, then the optional office and
                // application type. The optional ones follow the same tests used to append their
                // placeholders.
                this._daoImpl.PopulateIDbDataParameter(para[i++], "FROM_USER_TS", fromDate);
                this._daoImpl.PopulateIDbDataParameter(para[i++], "TO_USER_TS", toDate);
                this._daoImpl.PopulateIDbDataParameter(para[i++], "ACCOUNT_NBR", accountNo);
                if (!StringUtil.equalsIgnoreCase(locId, "ALL"))
                {
                    this._daoImpl.PopulateIDbDataParameter(para[i++], "OFFICE_ID", locId);
                }
                if (!StringUtil.equalsIgnoreCase(appType, "ALL") && !StringUtil.equalsIgnoreCase(appType, "I") && !StringUtil.equalsIgnoreCase(appType, "E"))
                {
                    this._daoImpl.PopulateIDbDataParameter(para[i++], "APPLICATION_TYPE",appType);
                }
              
                // Here the parameters are added to selectCommand itself, and the adapter runs that
                // command directly.
                this._daoImpl.AddRange(selectCommand, para);
                dataAdapter.SelectCommand = selectCommand;
                dataAdapter.Fill(rtnSet);
             }
            catch (DbException dbe)
            {
                // Only DbException is wrapped. Other exceptions propagate unchanged, and the
                // finally block still closes the connection.
                logger.fatal("Exception in ActivityLogDaoSql.getAccountDetailsForPaging()" + dbe.Message, dbe);
                throw new Exception("Exception@ ActivityLogDaoSql.getAccountDetailsForPaging()" + dbe.Message, dbe);
            }
            finally
            {
                if(conn!=null)
                {
                    conn.Close();
                }
            }
            return rtnSet;
        }

        /// <summary>
        /// Returns admin override rows matching a user, a date range, or both, optionally limited
        /// to a set of activity codes. DateTime.MinValue in both dates means no date filter.
        /// </summary>
        public ActivityLogDto[] getDetailsAdminOverride(String userId,DateTime fromDate,DateTime toDate,String[] activityCodes)
        {
            logger.debug("entering ActivityLogDaoSql.getDetailsAdminOverride()");
            List<ActivityLogDto> alDtoList = new List<ActivityLogDto>();
            IDbConnection conn = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("userId", userId);
            paraMap.Add("fromDate", fromDate);
            paraMap.Add("toDate", toDate);
            // count is set by the branch that chooses the condition, and it sizes the parameter
            // array.
            int count = 1;
            try
            {
                string query = SQL_GET_ADMIN_OVERRIDE_DETAIL;
                // Case one is a non-blank user with both dates at MinValue, which filters by user
                // only. The condition is appended directly to the template text.
                if (userId != null && userId.Trim() != "" && fromDate == DateTime.MinValue && toDate == DateTime.MinValue)
                {
                    query = query + " (USER_ID =@USER_ID)";
                    count = 1;
                }
                else if ((userId == null || userId.Trim() == "") && fromDate != DateTime.MinValue && toDate != DateTime.MinValue)
                {
                    query = query + " USER_TS >=@FROM_USER_TS AND USER_TS <=@TO_USER_TS ";
                    count = 2;
                }
                else
                {
                    // All other combinations filter by user and date range. For example, userId
                    // "u1" with both dates set binds three parameters, and so does a call where
                    // only one of the dates is MinValue.
                    query = query + " USER_ID =@USER_ID AND USER_TS >=@FROM_USER_TS AND USER_TS <=@TO_USER_TS  ";
                    count = 3;
                }
                // The activity-code text is appended only for a non-empty array, and count does
                // not grow for it.
                if (activityCodes.Length > 0)
                {
                    query = query + this._daoImpl.addQueryArray(" AND ACTIVITY_CODE", activityCodes, true);
                }
                conn = this._daoImpl.getDatabaseConnection();
                pStmt = this._daoImpl.CreateIDbCommand(conn, query);
                // The array is sized by count and filled below using the same three branch tests.
                // Those tests must stay identical to the ones above so that each placeholder gets
                // its value.
                IDbDataParameter[] para = new IDbDataParameter[count];
                for (int i = 0; i < para.Length; i++)
                {
                    para[i] = pStmt.CreateParameter();
                }
                if (userId != null && userId.Trim() != "" && fromDate == DateTime.MinValue && toDate == DateTime.MinValue)
                {
                    this._daoImpl.PopulateIDbDataParameter(para[0], "USER_ID", userId);                    
                }
                else if ((userId == null || userId.Trim() == "") && fromDate != DateTime.MinValue && toDate != DateTime.MinValue)
                {
                    this._daoImpl.PopulateIDbDataParameter(para[0], "FROM_USER_TS", fromDate);
                    this._daoImpl.PopulateIDbDataParameter(para[1], "TO_USER_TS", toDate);
                }
                else
                {
                    this._daoImpl.PopulateIDbDataParameter(para[0], "USER_ID", userId);
                    this._daoImpl.PopulateIDbDataParameter(para[1], "FROM_USER_TS", fromDate);
                    this._daoImpl.PopulateIDbDataParameter(para[2], "TO_USER_TS", toDate);
                }
                this._daoImpl.AddRange(pStmt, para);
                rs = pStmt.ExecuteReader();
                while (rs.Read())
                {
                    ActivityLogDto dto = new ActivityLogDto();
                    // Unlike getDetailsAccountWise, the account number here is read from the
                    // ACCOUNT_NBR column of each row.
                    dto.setUserTimeStamp(_daoImpl.getDateTimeValue(rs, "USER_TS"));
                    dto.setActivityCode(_daoImpl.getStringValue(rs, "ACTIVITY_CODE"));
                    dto.setAccountNbr(_daoImpl.getIntValue(rs,"ACCOUNT_NBR"));
                    dto.setFltNbr(_daoImpl.getIntValue(rs, "FL_NBR"));
                    dto.setFltExpCcYy(_daoImpl.getIntValue(rs, "FL_EXP_CCYY"));
                    dto.setSuppNbr(_daoImpl.getIntValue(rs, "SUP_NBR"));
                    dto.setVin(_daoImpl.getStringValue(rs, "VEH_ID"));
                    dto.setIpAddress(_daoImpl.getStringValue(rs, "IP_ADDR"));
                    dto.setFuelType(_daoImpl.getStringValue(rs, "FUEL_TYPE"));
                    dto.setOfficeId(_daoImpl.getStringValue(rs, "OFFICE_ID"));
                    dto.setWorkStationId(_daoImpl.getStringValue(rs, "WORKSTATION_ID"));
                    dto.setUserId(_daoImpl.getStringValue(rs, "USER_ID"));
                    dto.setWorkStationId(_daoImpl.getStringValue(rs, "WORKSTATION_ID"));
                    alDtoList.Add(dto);                    
                }
            }
            catch (DbException dbe)
            {
                // Failures are logged with the input map and wrapped in a plain Exception, not
                // DaoException.
                logger.fatal("Exception in ActivityLogDaoSql.getDetailsAdminOverride() -Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "] Exception @ "
                    + dbe.Message, dbe);
                throw new Exception("Exception @ ActivityLogDaoSql.getDetailsAdminOverride() @ " + dbe.Message, dbe);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getDetailsAdminOverride() -Data[" + SerializationUtil.GiveStringOfParas(paraMap) + "] Exception @ "
                    + e.Message, e);
                throw new Exception("Exception @ ActivityLogDaoSql.getDetailsAdminOverride() @ " + e.Message, e);
            }
            finally
            {
                // Resources are released in dependency order: reader, then command, then
                // connection.
                if(rs!=null)
                {
                    rs.Close();
                }
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }                                    
            }
            logger.debug("exiting ActivityLogDaoSql.getDetailsAdminOverride()");
            return alDtoList.ToArray();
        }
    }
}
