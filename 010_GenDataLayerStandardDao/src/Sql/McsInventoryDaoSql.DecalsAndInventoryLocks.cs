/*
 * Holds data-access methods for inventory items (decals and similar controlled products) and for
 * inventory lock records, each of which opens its own connection from _daoImpl, builds a
 * parameterised SQL text or stored-procedure command, runs it and closes the connection in a
 * finally block. The search methods build WHERE fragments from whichever filters are supplied and
 * then bind parameters under the same conditions, so the clause list and the parameter list must
 * stay in step. The decal methods count assigned or available rows and then fetch a requested
 * number of rows in control-number order. The lock methods set or clear a lock through a stored
 * procedure and read a lock flag for a fleet type and office. Every failure is logged and rethrown
 * wrapped, so callers never see a raw provider exception.
 */
using Utility.Standard.DataLayer.Abstract;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;

namespace GenDataLayer.Standard.Dao.Sql
{
    public partial class McsInventoryDaoSql : BasicDao , McsInventoryDao
    {
        /// <summary>
        /// Builds a per-user inventory detail report as a DataSet, filtered by office name, user,
        /// issue day and expiry year, each filter being optional.
        /// </summary>
        public System.Data.DataSet generateUserDetailReport(DateTime inventoryDate, string userId, string officeLocation, string invenyear)
        {
            logger.debug("Entering VehicleSupplementDaoSql.generateUserDetailReport()");
            // Returned as is, so a query with no matching rows yields a DataSet whose table holds
            // no rows rather than null.
            System.Data.DataSet dataset = new System.Data.DataSet();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            // Counts the parameters the WHERE fragments will need, so the parameter array can be
            // created with exactly that size before binding.
            int ix = 0;
            System.Data.IDbDataAdapter oAdapter = null;

            try
            {



                // The two CD_TABLE_OF joins turn the type and status codes into display text;
                // being outer joins, an item with an unknown code still appears with a null
                // description.
                String sqlCmd = " SELECT a.ACCOUNT_NBR, "+
                                                   "a.FL_NBR, "+
                                                   "a.FL_EXP_CCYY, "+
                                                   "a.SUP_NBR, "+
                                                   "a.PROD_CNTL_NBR AS InventoryNbr, "+
                                                   "b.TABLE_E AS InventoryType, "+
                                                   "c.TABLE_E as InventoryStatus, "+
                                                   "a.USER_ID_INV, "+
                                                   "a.PROD_ISSUE_DT, "+
                                                   "f.LOC_NAME, "+
                                                   "a.APP_TYPE, "+
                                                   "a.PROD_EXP_CCYY "+
                    "               "+
                                            " FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_INVENTORY a "+
                                                   "LEFT OUTER JOIN " + BasicDao.SCHEMA_CD + @".CD_TABLE_OF  b "+
                                                                "ON a.PROD_TYPE = b.TABLE_CD "+
                                                                   @"AND ( b.TABLE_NAME IN ('IRPINVTYPE', 'IFTINVTYPE','CMVINVTYPE','TRIPINVTYPE','OPAINVTYPE') ) " +
                                                   "LEFT OUTER JOIN " + BasicDao.SCHEMA_CD + @".CD_TABLE_OF  c "+
                                                                "ON a.PROD_STATUS_IND = c.TABLE_CD "+
                                                                   "AND ( c.TABLE_NAME = 'INVSTAT' ) "+
                                                   "LEFT OUTER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP  e "+
                                                                "ON a.ACCOUNT_NBR = e.ACCOUNT_NBR "+
                                                                   "AND a.FL_NBR = e.FL_NBR "+
                                                                   "AND a.FL_EXP_CCYY = e.FL_EXP_CCYY "+
                                                                   "AND a.FL_EXP_MM = e.FL_EXP_MM "+
                                                                   "AND a.SUP_NBR = e.SUP_NBR ";

                // The join against the IFTA schema is added only when that application is present,
                // so the query never refers to a schema that does not exist.
                if (Utility.Standard.Util.Constants.IsIFTAAppPresent)
                {
                    sqlCmd = sqlCmd + " LEFT OUTER JOIN " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_SUP  i "+
                                                                "ON a.ACCOUNT_NBR = i.CAN "+
                                                                   "AND a.FL_NBR = i.FL_NBR "+
                                                                   "AND a.FL_EXP_CCYY =  i.FL_EXP_CCYY "+
                                                                   "AND a.SUP_NBR = e.SUP_NBR ";
                }

                // CD_LOCATION supplies LOC_NAME, which the office filter below compares against,
                // so the office argument is a location name, not an id.
                sqlCmd = sqlCmd + " LEFT OUTER JOIN " + BasicDao.SCHEMA_CD + @".CD_LOCATION  f " +
                                                                "ON a.PLATE_ISSUE_LOC_IND = f.LOC_ID";

                oAdapter = _daoImpl.CreateIDbDataAdapter();

              
                // Each present filter adds one fragment through ConcateSqlQueryUtil; the same
                // conditions are tested again when binding, in the same order, so parameter k
                // lines up with fragment k.
                String strWhereClause = "";

                // An office of "ALL", in any letter case, means no office filter, as does a null
                // or empty value.
                if (!string.IsNullOrEmpty(officeLocation))
                {
                    if (!StringUtil.equalsIgnoreCase(officeLocation, "ALL"))
                    {
                        strWhereClause = ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, "  ( f.LOC_NAME = @PLATE_ISSUE_LOC_IND ) ");
                        ix++;
                    }
                }

                if (!string.IsNullOrEmpty(userId))
                {
                    strWhereClause = ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, "  ( a.USER_ID_INV = @USER_ID_INV ) ");
                    ix++;
                }

                // DateTime.MinValue stands for no date filter. Otherwise the range runs from the
                // given value up to but not including one day later, so a value at midnight
                // selects every row issued on that calendar day; this one filter needs two
                // parameters, hence the count rises by 2.
                if (inventoryDate != DateTime.MinValue)
                {
                    strWhereClause = ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, " (a.PROD_ISSUE_DT >= @PROD_ISSUE_DT_FROM AND a.PROD_ISSUE_DT < @PROD_ISSUE_DT_TO)");
                    ix = ix + 2;
                }

                if (!string.IsNullOrEmpty(invenyear))
                {
                    strWhereClause = ConcateSqlQueryUtil.concateSqlQuery(strWhereClause, "  ( a.PROD_EXP_CCYY = @PROD_EXP_CCYY ) ");
                    ix++;
                }

                // When no filter applied, " WHERE 1 = 1 " is emitted so that the status condition
                // appended next, which starts with AND, still has a WHERE to attach to.
                sqlCmd = sqlCmd + (strWhereClause == "" ? " WHERE 1 = 1 " : strWhereClause);

                // Items with status RDY or IST are always excluded. The GROUP BY lists every
                // selected column, which collapses duplicate rows the supplement joins could
                // produce. The last ORDER BY key left-pads the control number with zeros and keeps
                // ten characters, so text order follows numeric order: 7 becomes '0000000007' and
                // 12 becomes '0000000012', and 7 sorts first.
                sqlCmd = sqlCmd + @" AND A.PROD_STATUS_IND NOT IN ('RDY','IST')
                                                  GROUP  BY a.ACCOUNT_NBR, "+
                                                  "a.FL_NBR, "+
                                                  "a.FL_EXP_CCYY, "+
                                                  "a.SUP_NBR, "+
                                                  "a.PROD_CNTL_NBR, "+
                                                  "b.TABLE_E, "+
                                                  "c.TABLE_E, "+
                                                  "a.USER_ID_INV, "+
                                                  "a.PROD_ISSUE_DT, "+
                                                  "f.LOC_NAME, "+
                                                  "a.APP_TYPE, "+
                                                  "a.PROD_EXP_CCYY "+
                                        "ORDER  BY a.PROD_EXP_CCYY, "+
                                                 "b.TABLE_E, "+
                                                 "c.TABLE_E ," +
                                                  "a.ACCOUNT_NBR, " +
                                                   "a.FL_NBR, " +
                                                   "a.FL_EXP_CCYY, " +
                                                   "a.SUP_NBR, " +
                                                "a.PROD_ISSUE_DT , " +
                                                " RIGHT('000000000000'+ CONVERT(VARCHAR(50), A.PROD_CNTL_NBR),10)";


                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sqlCmd);


                // The array length is the running total ix, so a filter added above without a
                // matching binding below leaves an unpopulated slot.
                IDbDataParameter[] arrParam = _daoImpl.CreateIDbDataParameter(cmd, ix);

                // k advances once per bound value and must end equal to ix.
                int k = 0;

                if (!string.IsNullOrEmpty(officeLocation))
                {
                    if (!StringUtil.equalsIgnoreCase(officeLocation, "ALL"))
                    {
                        _daoImpl.PopulateIDbDataParameter(arrParam[k++], "PLATE_ISSUE_LOC_IND", officeLocation);
                    }
                }

                if (!string.IsNullOrEmpty(userId))
                {
                    _daoImpl.PopulateIDbDataParameter(arrParam[k++], "USER_ID_INV", userId);
                }

                if (inventoryDate != DateTime.MinValue)
                {
                    // The upper bound is the given value plus one day, matching the half-open
                    // range in the clause.
                    _daoImpl.PopulateIDbDataParameter(arrParam[k++], "PROD_ISSUE_DT_FROM", inventoryDate);
                    _daoImpl.PopulateIDbDataParameter(arrParam[k++], "PROD_ISSUE_DT_TO", inventoryDate.AddDays(1));
                }

                if (!string.IsNullOrEmpty(invenyear))
                {
                    _daoImpl.PopulateIDbDataParameter(arrParam[k++], "PROD_EXP_CCYY", invenyear);
                }


                // The adapter is given the fully parameterised command and fills the DataSet in
                // one call.
                _daoImpl.AddRange(cmd, arrParam);
                oAdapter = _daoImpl.CreateIDbDataAdapter();
                oAdapter.SelectCommand = cmd;
                oAdapter.Fill(dataset);

            }
            catch (System.Exception e)
            {
                // Any failure is logged and rethrown as a plain Exception that keeps the original
                // as its inner exception.
                logger.fatal("Exception occured in VehicleSupplementDaoSql.generateUserDetailReport():" + e.Message, e);
                throw new System.Exception("Exception : VehicleSupplementDaoSql.generateUserDetailReport() : " + e.Message, e);
            }
            finally
            {
                // The command is disposed and the connection closed whether the fill succeeded or
                // threw.
                if (null != cmd)
                {
                    cmd.Dispose();
                }

                if (null != conn)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting VehicleSupplementDaoSql.generateUserDetailReport()");
            return dataset;
        }


        #region
        /// <summary>
        /// Returns inventory rows matching any combination of application type, product type and
        /// sub type, status, location, user, expiry year and group, ordered by product type, year
        /// and numeric control number; prefixLength is always bound and never filters by itself
        /// here.
        /// </summary>
        public List<McsInventoryDto> getMcsInventoryDtoForStatus(String appType, String invType, String invStat, string locId, string userId, String invYear, int prefixLength,int groupId, String invSubType)
        {
            logger.debug("Entering McsInventoryDaoSql.getMcsInventoryDtoForStatus()");

            // These values are used only to describe the call in the error log when the query
            // fails.
            Dictionary<string, object> para = new Dictionary<string, object>();
            para.Add("appType", appType);
            para.Add("userIdInv", userId);
            para.Add("prodType", invType);
            para.Add("invStat", invStat);
            para.Add("locId", locId);
            para.Add("invYear", invYear);

            List<McsInventoryDto> mcsInventoryDtoList = new List<McsInventoryDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            // Each supplied filter is appended as an AND condition to this base text, and
            // arrLength counts the parameters the appended conditions need.
            string strSQL = SQL_GET_MCS_INVENTORY_FOR_STATUS;
            int arrLength = 0;
            try
            {
                // StringUtil.isNotBlank decides whether a text filter is present; a filter that is
                // skipped here must also be skipped when binding.
                if (StringUtil.isNotBlank(appType))
                {
                    strSQL += " and APP_TYPE =@APP_TYPE ";
                    arrLength++;
                }

                if (StringUtil.isNotBlank(invType))
                {
                    strSQL += " and PROD_TYPE =@PROD_TYPE ";
                    arrLength++;
                }

                if (StringUtil.isNotBlank(invSubType))
                {
                    strSQL += " and PROD_SUB_TYPE =@PROD_SUB_TYPE ";
                    arrLength++;
                }

                if (StringUtil.isNotBlank(invStat))
                {
                    strSQL += " AND PROD_STATUS_IND=@PROD_STATUS_IND ";
                    arrLength++;
                }

                // A location of "ALL", compared without letter case, means every location and adds
                // no condition.
                if (StringUtil.isNotBlank(locId) && (!StringUtil.equalsIgnoreCase(locId, "ALL")))
                {
                    strSQL += " AND PLATE_ISSUE_LOC_IND=@PLATE_ISSUE_LOC_IND ";
                    arrLength++;
                }

                if (StringUtil.isNotBlank(userId))
                {
                    strSQL += " and  USER_ID_INV =@USER_ID_INV ";
                    arrLength++;
                }

                // The placeholder is @UPROD_EXP_CCYY, and the binding below uses the same name
                // "UPROD_EXP_CCYY"; the two must change together.
                if (StringUtil.isNotBlank(invYear))
                {
                    strSQL += " and  PROD_EXP_CCYY =@UPROD_EXP_CCYY";
                    arrLength++;
                }

                // Only a positive group id filters; zero or a negative value means any group.
                if (groupId > 0)
                {
                    strSQL += " and  GROUP_ID =@GROUP_ID";
                    arrLength++;
                }
          
               


                // The third key zero-pads the control number to ten characters so that text order
                // matches numeric order within each product type and year.
                strSQL +=" order by PROD_TYPE,PROD_EXP_CCYY,RIGHT('000000000000'+ CONVERT(VARCHAR(50), PROD_CNTL_NBR),10),USER_ID_INV,PLATE_ISSUE_LOC_IND ";

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, strSQL);
                
                // One slot more than the optional filters, because PREFIXLENGTH is bound on every
                // call.
                IDbDataParameter[] arrParam = _daoImpl.CreateIDbDataParameter(cmd, arrLength+1);

                // Bindings here follow a different order from the appended clauses (APP_TYPE comes
                // later), so each one is matched to its placeholder by name; the conditions
                // guarding each binding must stay identical to those above.
                int k = 0;
                if (StringUtil.isNotBlank(invType))
                {
                    _daoImpl.PopulateIDbDataParameter(arrParam[k++], "PROD_TYPE", invType);

                }


                if (StringUtil.isNotBlank(invSubType))
                {
                    _daoImpl.PopulateIDbDataParameter(arrParam[k++], "PROD_SUB_TYPE", invSubType);

                }

                if (StringUtil.isNotBlank(invStat))
                {
                    _daoImpl.PopulateIDbDataParameter(arrParam[k++], "PROD_STATUS_IND", invStat);
                }

                if (StringUtil.isNotBlank(locId) && (!StringUtil.equalsIgnoreCase(locId, "ALL")))
                {
                    _daoImpl.PopulateIDbDataParameter(arrParam[k++], "PLATE_ISSUE_LOC_IND", locId);
                }

                if (StringUtil.isNotBlank(userId))
                {
                    _daoImpl.PopulateIDbDataParameter(arrParam[k++], "USER_ID_INV", userId);
                }

                if (StringUtil.isNotBlank(invYear))
                {
                    _daoImpl.PopulateIDbDataParameter(arrParam[k++], "UPROD_EXP_CCYY", invYear);
                }

                if (StringUtil.isNotBlank(appType))
                {
                    _daoImpl.PopulateIDbDataParameter(arrParam[k++], "APP_TYPE", appType);
                }

                if (groupId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(arrParam[k++], "GROUP_ID", groupId);
                }

                // Always the last binding, filling the extra slot reserved by arrLength + 1.
                _daoImpl.PopulateIDbDataParameter(arrParam[k++], "PREFIXLENGTH", prefixLength);


                _daoImpl.AddRange(cmd, arrParam);

                // Each row read is mapped by rsToDto and added in the order the query returned it;
                // no matches give an empty list.
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    McsInventoryDto rsDto = rsToDto(dr);
                    mcsInventoryDtoList.Add(rsDto);
                }
            }
            catch (Exception daoEx)
            {
                // The log line includes the filter values serialised from para, and the exception
                // is rethrown as a DaoException wrapping the original.
                logger.fatal("Exception in McsInventoryDaoSql.getMcsInventoryDtoForStatus()" + "-Data[" + SerializationUtil.GiveStringOfParas(para) + "]" + ":" + daoEx.Message);
                throw new DaoException("Exception in McsInventoryDaoSql.getMcsInventoryDtoForStatus()" + ":" + daoEx.Message, daoEx);
            }
            finally
            {
                // The reader is closed before the connection, and both are closed on success and
                // on failure.
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("Exiting McsInventoryDaoSql.getMcsInventoryDtoForStatus()");

            return mcsInventoryDtoList;
        }

        #endregion



        /// <summary>
        /// search number of rows from  AssignedDecals TABLE For getting noOfDecalsAssigned
        /// </summary>
        /// <param name="ifFleetSuppDto"></param>
        /// <returns></returns>
        /// <exception cref="DaoException"></exception>

        public int getAssignedDecals(IfFleetSupplementDto ifFleetSuppDto)
        {
            // Counts the rows the GET_ASSIGNED_DECALS query returns for the account, fleet, expiry
            // year and supplement held by the supplied DTO.
            logger.debug("Entering in InventryDaoSql.getAssignedDecals()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDbDataParameter[] arrParam = null;
            int iCount = 0;
            try
            {
                //Open the connection				
                conn = _daoImpl.getDatabaseConnection();
                // The command text and type are set again after creation, so the command is plain
                // text regardless of how CreateIDbCommand sets it up.
                cmd = _daoImpl.CreateIDbCommand(conn, GET_ASSIGNED_DECALS);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = GET_ASSIGNED_DECALS;
                // Exactly four parameters, each created from the command and bound by name below.
                arrParam = new IDbDataParameter[4];
                for (int j = 0; j < arrParam.Length; j++)
                {
                    arrParam[j] = cmd.CreateParameter();
                }
                _daoImpl.PopulateIDbDataParameter(arrParam[0], "ACCOUNT_NBR", ifFleetSuppDto.Can);
                _daoImpl.PopulateIDbDataParameter(arrParam[1], "FL_NBR", ifFleetSuppDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(arrParam[2], "FL_EXP_CCYY", ifFleetSuppDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(arrParam[3], "SUP_NBR", ifFleetSuppDto.SupNbr);
                _daoImpl.AddRange(cmd, arrParam);
                // The scalar result is converted through its text form, so it must be a value
                // whose text parses as an int.
                iCount = int.Parse(cmd.ExecuteScalar().ToString());
            }
            catch (DbException daoEx)
            {
                // Provider errors are caught before the general handler so the message says
                // DbException; both paths rethrow as DaoException.
                logger.fatal("Exception in InventryDaoSql.getAssignedDecals() - Exception : " + daoEx);
                throw new DaoException("DbException :  InventryDaoSql.getAssignedDecals() : " + daoEx.Message, daoEx);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in InventryDaoSql.getAssignedDecals() - Exception : " + e, e);
                throw new DaoException("Exception : InventryDaoSql.getAssignedDecals(): " + e.Message, e);
            }
            finally
            {
                //close statements and connection
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of InventryDaoSql.getAssignedDecals()");
            return iCount;
        }

        /// <summary>
        /// Runs the LOCK_IFTA_INVENTORY stored procedure to lock or unlock the inventory of one
        /// fleet supplement and returns the status the procedure writes to its STATUS output.
        /// </summary>
        public int lock_IFTA_Inventory(bool lockOpFlag, int can, int fleetNo, int flExpCcYy, int flExpMonth,
                                       int suppNo, string lastUpdUserId, DateTime lastUpdTS)
        {
            logger.debug("Entering  in InventryDaoSql.lock_IFTA_Inventory()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            // The procedure receives the lock choice as an integer: 1 to lock, 0 otherwise.
            int flag = 0;
            if (lockOpFlag)
            {
                flag = 1;
            }
            IDbDataParameter[] arrParam = null;
            int iCount = 0;
            try
            {
                //Open the connection				
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, LOCK_IFTA_INVENTORY);
                // The command runs as a stored procedure, so its parameters are matched by name to
                // the procedure's arguments.
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = LOCK_IFTA_INVENTORY;
                // Nine slots: the operation flag, the five supplement keys, the user and timestamp
                // of the update, and the STATUS output.
                arrParam = new IDbDataParameter[9];
                for (int j = 0; j < arrParam.Length; j++)
                {
                    arrParam[j] = cmd.CreateParameter();
                }
                _daoImpl.PopulateIDbDataParameter(arrParam[0], "IsLockOperation", flag);
                _daoImpl.PopulateIDbDataParameter(arrParam[1], "ACCOUNT_NBR_IN", can);
                _daoImpl.PopulateIDbDataParameter(arrParam[2], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(arrParam[3], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(arrParam[4], "FL_EXP_MM_IN", flExpMonth);
                _daoImpl.PopulateIDbDataParameter(arrParam[5], "SUP_NBR_IN", suppNo);
                _daoImpl.PopulateIDbDataParameter(arrParam[6], "LAST_UPD_USERID_IN", lastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(arrParam[7], "LAST_UPD_TS_IN", lastUpdTS);
                // The timestamp's DbType is fixed to DateTime once its value is set.
                arrParam[7].DbType = DbType.DateTime;
                // STATUS starts at -1 and is marked as output, so it is the procedure, not the
                // caller, that sets the value read back.
                _daoImpl.PopulateIDbDataParameter(arrParam[8], "STATUS", -1);
                arrParam[8].Direction = ParameterDirection.Output;
                _daoImpl.AddRange(cmd, arrParam);
                cmd.ExecuteScalar();
                // The output value is read after execution; if the procedure does not assign it,
                // the starting -1 is what comes back.
                iCount = Convert.ToInt32(arrParam[8].Value);
            }
            catch (DbException daoEx)
            {
                logger.fatal("Exception in InventryDaoSql.lock_IFTA_Inventory() - Exception : " + daoEx);
                throw new DaoException("DbException :  InventryDaoSql.lock_IFTA_Inventory() : " + daoEx.Message, daoEx);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in InventryDaoSql.lock_IFTA_Inventory() - Exception : " + e, e);
                throw new DaoException("Exception : InventryDaoSql.lock_IFTA_Inventory(): " + e.Message, e);
            }
            finally
            {
                //close statements and connection
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of InventryDaoSql.lock_IFTA_Inventory()");
            return iCount;
        }

        /// <summary>
        /// check for number of decals  available
        /// </summary>
        /// <param name="noOfDecalsRequired"></param>
        /// <param name="prodYear"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        /// <exception cref="DaoException"></exception>
        /// 
        public bool isAvailable(int noOfDecalsRequired, int prodYear, string officeId, string userId)
        {

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDbDataParameter dataParam = null;
            // Starts as true and becomes false only when the counted rows fall short of the number
            // required.
            bool isAvail = true;
            int count = -1;

            logger.debug("Entering in InventryDaoSql.isAvailable()");
            string strSQL = CHECK_NO_OF_DECALS;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // With a user id, rows assigned to that user and rows with an empty user both
                // count; without one, only rows with an empty user count.
                if (!string.IsNullOrEmpty(userId))
                {
                    strSQL = strSQL + " AND (USER_ID_INV =@USER_ID_INV or USER_ID_INV = '')";
                }
                else
                {
                    strSQL = strSQL + " AND USER_ID_INV = ''";
                }
                cmd = _daoImpl.CreateIDbCommand(conn, strSQL);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;
                dataParam = cmd.CreateParameter();

                // The expiry year and the office id are always bound; the user id is bound only in
                // the branch that added its placeholder.
                _daoImpl.PopulateIDbDataParameter(dataParam, "PROD_EXP_CCYY", prodYear);
                cmd.Parameters.Add(dataParam);

                dataParam = cmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(dataParam, "PLATE_ISSUE_LOC_IND", officeId);
                cmd.Parameters.Add(dataParam);

                if (!string.IsNullOrEmpty(userId))
                {
                    dataParam = cmd.CreateParameter();
                    _daoImpl.PopulateIDbDataParameter(dataParam, "USER_ID_INV", userId);
                    cmd.Parameters.Add(dataParam);
                }
                // The count comes from the query's scalar result.
                count = Convert.ToInt32(cmd.ExecuteScalar());

                // Availability means at least the required number: with 5 rows counted, a request
                // for 5 gives true and a request for 6 gives false.
                if (count < noOfDecalsRequired)
                {
                    isAvail = false;
                }
            }
            catch (DbException daoEx)
            {
                logger.fatal("Exception in   InventryDaoSql.isAvailable() - Exception : " + daoEx);
                throw new DaoException("DbException :  InventryDaoSql.isAvailable() : " + daoEx.Message, daoEx);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in   InventryDaoSql.isAvailable() - Exception : " + e, e);
                throw new DaoException("Exception :  InventryDaoSql.isAvailable(): " + e.Message, e);
            }
            finally
            {
                //close statements and connection
                if (conn != null)
                {
                    // The connection is closed here and the command disposed after it, on both the
                    // success and the failure path.
                    conn.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            logger.debug("Ending of InventryDaoSql.isAvailable()");
            return isAvail;

        }

        /// <summary>
        /// Get the no of decals accorging to decals required
        /// </summary>
        /// <param name="noOfDecal"></param>
        /// <param name="ifFleetSuppDto"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        /// <exception cref="DaoException"></exception>
        public McsInventoryDto[] getProductCntlNo(int noOfDecal, IfFleetSupplementDto ifFleetSuppDto, string officeId, string UserId, int Year)
        {
            // Fetches the requested number of inventory rows for a year and office, taking them in
            // the order the query sorts them and returning them as an array.
            logger.debug("Entering  in InventryDaoSql.getProductCntlNo()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            IDbDataParameter dataParam = null;
            List<McsInventoryDto> mcsInvDtoList = new List<McsInventoryDto>();
            string strSQL = SQL_FETCH_PRODUCT_CNTL_NO;
            try
            {
                // With a user id, the DESC sort on USER_ID_INV puts that user's rows ahead of rows
                // with an empty user, because any non-empty text sorts after '' and DESC reverses
                // that; within each group, rows go by location and then by zero-padded control
                // number.
                if (!string.IsNullOrEmpty(UserId))
                {
                    strSQL = strSQL + " AND (USER_ID_INV =@USER_ID_INV or USER_ID_INV = '')  ORDER BY USER_ID_INV DESC,PLATE_ISSUE_LOC_IND,RIGHT('000000000000'+ CONVERT(VARCHAR(50), PROD_CNTL_NBR),10)";
                }
                else
                {
                    strSQL = strSQL + " AND USER_ID_INV = ''  ORDER BY PLATE_ISSUE_LOC_IND,RIGHT('000000000000'+ CONVERT(VARCHAR(50), PROD_CNTL_NBR),10)";
                }
                //Open the connection
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, strSQL);
                cmd.CommandText = strSQL;
                cmd.CommandType = CommandType.Text;

                // The year is bound to PROD_EXP_CCYY, and the user id only when its placeholder
                // was appended.
                dataParam = cmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(dataParam, "PROD_EXP_CCYY", Year);
                cmd.Parameters.Add(dataParam);

                if (!string.IsNullOrEmpty(UserId))
                {
                    dataParam = cmd.CreateParameter();
                    _daoImpl.PopulateIDbDataParameter(dataParam, "USER_ID_INV", UserId);
                    cmd.Parameters.Add(dataParam);
                }

                dataParam = cmd.CreateParameter();
                // OFFICE_ID is bound on every call; no fragment appended here uses it, so its
                // placeholder is in SQL_FETCH_PRODUCT_CNTL_NO.
                _daoImpl.PopulateIDbDataParameter(dataParam, "OFFICE_ID", officeId);
                cmd.Parameters.Add(dataParam);
                reader = cmd.ExecuteReader();
                // Reads exactly noOfDecal rows from the top of the sorted result, mapping each
                // through rsToDto, so the rows taken are the first ones in sort order.
                for (int i = 0; i < noOfDecal; i++)
                {
                    reader.Read();
                    McsInventoryDto mcsInvDto = rsToDto(reader);
                    mcsInvDtoList.Add(mcsInvDto);
                }
            }
            catch (DbException daoEx)
            {
                logger.fatal("Exception in   InventryDaoSql.getProductCntlNo() - Exception : " + daoEx);
                throw new DaoException("DbException :  InventryDaoSql.getProductCntlNo() : " + daoEx.Message, daoEx);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in   InventryDaoSql.getProductCntlNo() - Exception : " + e, e);
                throw new DaoException("Exception :  InventryDaoSql.getProductCntlNo(): " + e.Message, e);
            }
            finally
            {
                //close statements and connection
                if (reader != null)
                {
                    reader.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of InventryDaoSql.getProductCntlNo()");
            // The list is returned as an array in the order the rows were read.
            return mcsInvDtoList.ToArray();
        }

        /// <summary>
        /// Returns the LOCK_FLAG of the first row matching the fleet type and office, or
        /// InventoryLockStatus.IUnlock when there is no row or the flag is null.
        /// </summary>
        public string searchLockStatus_Lock_IRP_Inventory(string cmv_fl_type, string office_id)
        {
            logger.debug("Entering InventryDaoSql.searchLockStatus_Lock_IRP_Inventory()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_LockStatus_Lock_IRP_Inventory);

                IDbDataParameter[] arrParam = _daoImpl.CreateIDbDataParameter(cmd, 2);
                _daoImpl.PopulateIDbDataParameter(arrParam[0], "REG_FL_TYPE", cmv_fl_type);
                _daoImpl.PopulateIDbDataParameter(arrParam[1], "OFFICE_ID", office_id);
                _daoImpl.AddRange(cmd, arrParam);

                reader = cmd.ExecuteReader();
                // The value is returned from inside the try, and the finally block still runs to
                // cancel the command and close the connection.
                if (reader != null)
                {
                    if (reader.Read())
                    {
                        // A database null counts as unlocked, so every path that finds no flag
                        // gives the same IUnlock value.
                        string LOCK_FLAG = reader["LOCK_FLAG"] == System.DBNull.Value ? InventoryLockStatus.IUnlock : Convert.ToString(reader["LOCK_FLAG"]);
                        return LOCK_FLAG;
                    }
                    else
                    {
                        return InventoryLockStatus.IUnlock;
                    }

                }
                else
                {
                    return InventoryLockStatus.IUnlock;
                }
            }
            catch (Exception daoEx)
            {
                logger.fatal("Excepton InventryDaoSql.searchLockStatus_Lock_IRP_Inventory() Exception @ " + daoEx.Message, daoEx);
                throw new DaoException("Exception @ InventryDaoSql.searchLockStatus_Lock_IRP_Inventory() @ " + daoEx.Message, daoEx);
            }
            finally
            {
                // The command is cancelled rather than disposed before the connection is closed.
                if (cmd != null)
                {
                    cmd.Cancel();
                }

                if (conn != null)
                {
                    conn.Close();
                }

                // Logged in finally, so the exit message appears after a return and after a thrown
                // error alike.
                logger.debug("Exiting InventryDaoSql.searchLockStatus_Lock_IRP_Inventory()");
            }
        }

        /// <summary>
        /// Runs the same lock-status query as searchLockStatus_Lock_IRP_Inventory and reports
        /// whether a lock record with a flag exists for the fleet type and office.
        /// </summary>
        public bool checkExist_Lock_IRP_Inventory(string cmv_fl_type, string office_id)
        {
            logger.debug("Entering InventryDaoSql.checkExist_Lock_IRP_Inventory()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_LockStatus_Lock_IRP_Inventory);

                IDbDataParameter[] arrParam = _daoImpl.CreateIDbDataParameter(cmd, 2);
                _daoImpl.PopulateIDbDataParameter(arrParam[0], "REG_FL_TYPE", cmv_fl_type);
                _daoImpl.PopulateIDbDataParameter(arrParam[1], "OFFICE_ID", office_id);
                _daoImpl.AddRange(cmd, arrParam);

                reader = cmd.ExecuteReader();
                if (reader != null)
                {
                    if (reader.Read())
                    {
                        // True only when the first row's flag is neither null nor empty; an empty
                        // flag, a null flag and a missing row all give false, whatever value the
                        // flag holds.
                        string LOCK_FLAG = reader["LOCK_FLAG"] == System.DBNull.Value ? "" : Convert.ToString(reader["LOCK_FLAG"]);
                        if (LOCK_FLAG != string.Empty)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception daoEx)
            {
                logger.fatal("Excepton InventryDaoSql.checkExist_Lock_IRP_Inventory() Exception @ " + daoEx.Message, daoEx);
                throw new DaoException("Exception @ InventryDaoSql.checkExist_Lock_IRP_Inventory() @ " + daoEx.Message, daoEx);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Cancel();
                }

                if (conn != null)
                {
                    conn.Close();
                }

                logger.debug("Exiting InventryDaoSql.checkExist_Lock_IRP_Inventory()");
            }
        }

    }
}
