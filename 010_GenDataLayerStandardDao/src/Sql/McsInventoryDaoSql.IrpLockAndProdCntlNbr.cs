/*
 * Reads and updates inventory rows through the shared `_daoImpl` helper and `logger`. Each method
 * gets its own connection, builds a command from a SQL constant, and binds an array of named
 * parameters. Some methods first append filter text that depends on which arguments were supplied.
 * Results come back as DTO lists, a single DTO, a row count or a paged DataSet. Every method
 * closes what it opened in a finally block, logs failures and rethrows them wrapped with the
 * original exception as inner. The methods share no state between calls, so they need no call
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using System.Data.Common;
using Utility.Standard.Dto.IRP;

namespace GenDataLayer.Standard.Dao.Sql
{
    public partial class McsInventoryDaoSql : BasicDao, McsInventoryDao
    {
        /// <summary>
        /// Sets a lock flag on the IRP inventory rows chosen by account, fleet, expiry year,
        /// supplement number, fleet type and office, and stamps the updating user and time. Unlike
        /// lock_IRP_Inventory, it takes no month or workstation and discards the row count.
        /// </summary>
        public void updateLock_IRP_Inventory(string lockOpFlag,
                        int can, int fleetNo, int flExpCcYy, int suppNo,
                        string lastUpdUserId, DateTime lastUpdTS,
                        string cmv_fl_type, string office_id)
        {
            logger.debug("Entering InventryDaoSql.updateLock_IRP_Inventory()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_Lock_IRP_Inventory);
                // The array is created with exactly nine slots, and each of paras[0] to paras[8]
                // is filled below, so adding a parameter means raising this count as well.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 9);
                _daoImpl.PopulateIDbDataParameter(paras[0], "LOCK_FLAG", lockOpFlag);
                _daoImpl.PopulateIDbDataParameter(paras[1], "ACCOUNT_NBR", can);
                _daoImpl.PopulateIDbDataParameter(paras[2], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(paras[3], "FL_EXP_CCYY", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(paras[4], "SUP_NBR", suppNo);
                _daoImpl.PopulateIDbDataParameter(paras[5], "LAST_UPD_USERID", lastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(paras[6], "LAST_UPD_TS", lastUpdTS);
                _daoImpl.PopulateIDbDataParameter(paras[7], "REG_FL_TYPE", cmv_fl_type);
                _daoImpl.PopulateIDbDataParameter(paras[8], "OFFICE_ID", office_id);
                _daoImpl.AddRange(cmd, paras);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Excepton InventryDaoSql.updateLock_IRP_Inventory() Exception @ " + e.Message, e);
                // Wrapping in DaoException gives callers one exception type, and the original is
                // kept as the inner exception for diagnosis.
                throw new DaoException("Exception @ InventryDaoSql.updateLock_IRP_Inventory() @ " + e.Message, e);
            }
            finally
            {
                // The finally block runs on success and on failure, so the connection is closed
                // even when execution throws. The null checks cover a failure before the
                // connection or command existed.
                if (cmd != null)
                    cmd.Cancel();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting InventryDaoSql.updateLock_IRP_Inventory()");
        }

        /// <summary>
        /// Variant of the lock update that also binds the expiry month, a support user and a
        /// workstation id, and reports how many rows the statement changed.
        /// </summary>
        public int lock_IRP_Inventory(string lockOpFlag,
                        int can, int fleetNo, int flExpCcYy, int flExpMonth, int suppNo,
                        string lastUpdUserId, DateTime lastUpdTS,
                        string cmv_fl_type, string office_id, string workstationId)
        {
            logger.debug("Entering  in InventryDaoSql.lock_IRP_Inventory()");
            int rowAffected = 0;
            IDbConnection connection = null;
            IDbCommand cmd = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, LOCK_IRP_INVENTORY);
                // Twelve slots, paras[0] to paras[11], all filled below; the count and the filled
                // indexes must move together.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 12);
                _daoImpl.PopulateIDbDataParameter(paras[0], "LOCK_FLAG", lockOpFlag);
                _daoImpl.PopulateIDbDataParameter(paras[1], "ACCOUNT_NBR", can);
                _daoImpl.PopulateIDbDataParameter(paras[2], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(paras[3], "FL_EXP_CCYY", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(paras[4], "FL_EXP_MM", flExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[5], "SUP_NBR", suppNo);
                _daoImpl.PopulateIDbDataParameter(paras[6], "LAST_UPD_USERID", lastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(paras[7], "LAST_UPD_TS", lastUpdTS);
                _daoImpl.PopulateIDbDataParameter(paras[8], "REG_FL_TYPE", cmv_fl_type);
                _daoImpl.PopulateIDbDataParameter(paras[9], "OFFICE_ID", office_id);
                // SUPPORT_USERID gets the same value as LAST_UPD_USERID, because no separate
                // argument exists for it.
                _daoImpl.PopulateIDbDataParameter(paras[10], "SUPPORT_USERID", lastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(paras[11], "WORKSTATION_ID", workstationId);

                _daoImpl.AddRange(cmd, paras);
                // ExecuteNonQuery's integer is turned into text and parsed back, so rowAffected
                // equals the count the provider reports; 0 means no row was changed.
                rowAffected = int.Parse(cmd.ExecuteNonQuery().ToString());
            }
            catch (Exception e)
            {
                logger.fatal("Exception in InventryDaoSql.lock_IRP_Inventory() - Exception @ " + e.ToString());
                throw new DaoException("Exception @  InventryDaoSql.lock_IRP_Inventory() @ " + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Ending of InventryDaoSql.lock_IRP_Inventory()");
            return rowAffected;

        }

        /// <summary>
        /// Returns every row that matches the four keys, each mapped by rsToDto. When nothing
        /// matches, the result is an empty list, not null.
        /// </summary>
        public List<McsInventoryDto> getInventrtListFromProdCtrlNbr(int can, int flNbr, int flExpCcyy, int supNbr)
        {
            logger.debug("Entering InventoryDaoSql.getInventrtListFromProdCtrlNbr()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            List<McsInventoryDto> inventryList = new List<McsInventoryDto>();
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, GET_INVENTORY_LIST_FOR_PROD_CTRL_NBR);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 4);
                _daoImpl.PopulateIDbDataParameter(paras[0], "ACCOUNT_NBR", can);
                _daoImpl.PopulateIDbDataParameter(paras[1], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(paras[2], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(paras[3], "SUP_NBR", supNbr);
                _daoImpl.AddRange(cmd, paras);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    inventryList.Add(rsToDto(rs));
                }
            }
            catch (DbException ex)
            {
                logger.fatal("DbException in InventoryDaoSql.getInventrtListFromProdCtrlNbr()" + ex.Message, ex);
                throw new Exception("DbException: InventoryDaoSql.getInventrtListFromProdCtrlNbr()" + ex.Message, ex);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in InventoryDaoSql.getInventrtListFromProdCtrlNbr()" + e.Message, e);
                throw new Exception("Exception: InventoryDaoSql.getInventrtListFromProdCtrlNbr()" + e.Message, e);
            }
            finally
            {
                // The reader is closed before its command and connection, since it depends on
                // both.
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (connection != null)
                    connection.Close();
            }
            return inventryList;
        }

        /**
         * This method is used to Decal info based on Date 
         * passed as argument,fectched from the database
         * @param fromDate and toDate
         **/
        public List<InventoryReportDto> getDataForDecalReport(DateTime fromDate, DateTime toDate, Int32 DecalYear)
        {
            // DateTime.MinValue for either date, and 0 for DecalYear, mean "not supplied", and
            // each one turns its filter off.
            List<InventoryReportDto> listInvnty = new List<InventoryReportDto>();
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                String condition = "";
                String finalQuery = string.Empty;
                int indexCount = 0;

                // The date range is applied only when both ends are given; if only one date is
                // set, no date filter is added at all.
                if (fromDate != DateTime.MinValue && toDate != DateTime.MinValue)
                {
                    // The appended text starts with AND, so GET_DATA_FOR_DECAL_REPORT must already
                    // end inside a WHERE clause for this to be valid SQL.
                    condition = " AND INV.PROD_ISSUE_DT BETWEEN @FROMDATE AND @TODATE";
                    indexCount += 2;
                }
                if (DecalYear != 0)
                {
                    // Filters on the calendar year of the issue date and can combine with the
                    // range; for example, a range plus year 0 keeps only the range.
                    condition += " AND DATEPART(yyyy,INV.PROD_ISSUE_DT) = @DECALYEAR";
                    indexCount++;
                }

                // ORDER BY is always appended last, after any filters. Padding the control number
                // to ten characters makes text sorting follow numeric order: 12345 becomes
                // '0000012345', so it sorts before '0000123456'.
                condition += " ORDER BY INV.ACCOUNT_NBR, INV.FL_NBR,INV.FL_EXP_CCYY,INV.SUP_NBR," +
                                " INV.PLATE_ISSUE_LOC_IND, INV.PROD_ISSUE_DT," +
                                "RIGHT('000000000000'+ CONVERT(VARCHAR(50), INV.PROD_CNTL_NBR),10)";

                finalQuery = GET_DATA_FOR_DECAL_REPORT + condition;

                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, finalQuery);
                // indexCount counts the placeholders added above: both dates plus a year gives 3,
                // and no filters gives 0, which is an empty array.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, indexCount);
                int index = 0;
                // These checks must stay identical to the ones that built the condition. Otherwise
                // paras[index++] runs past the array, or slots are left unfilled.
                if (fromDate != DateTime.MinValue && toDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[index++], "FROMDATE", fromDate);
                    _daoImpl.PopulateIDbDataParameter(paras[index++], "TODATE", toDate);
                }
                if (DecalYear != 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[index++], "DECALYEAR", DecalYear);
                }
                _daoImpl.AddRange(cmd, paras);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    InventoryReportDto inv = new InventoryReportDto();
                    // Each NULL column is mapped to a default: an empty string for text, 0 for
                    // numbers and DateTime.MinValue for the issue date.
                    inv.setOfficeId(rs["PLATE_ISSUE_LOC_IND"] == (DBNull.Value) ? "" : Convert.ToString(rs["PLATE_ISSUE_LOC_IND"]));
                    inv.setProdIssueDt(rs["PROD_ISSUE_DT"] == (DBNull.Value) ? DateTime.MinValue : Convert.ToDateTime(rs["PROD_ISSUE_DT"]));
                    inv.setAccountNbr(rs["ACCOUNT_NBR"] == (DBNull.Value) ? Convert.ToInt32(0) : Convert.ToInt32(rs["ACCOUNT_NBR"]));
                    inv.setFleetNo(rs["FL_NBR"] == (DBNull.Value) ? Convert.ToInt32(0) : Convert.ToInt32(rs["FL_NBR"]));
                    inv.setFleetExpCcyy(rs["FL_EXP_CCYY"] == (DBNull.Value) ? Convert.ToInt32(0) : Convert.ToInt32(rs["FL_EXP_CCYY"]));
                    inv.setSupNo(rs["SUP_NBR"] == (DBNull.Value) ? Convert.ToInt32(0) : Convert.ToInt32(rs["SUP_NBR"]));
                    // The control number is kept as text, and a NULL becomes the string "0", not
                    // an empty string.
                    inv.setProductControlNbr(rs["PROD_CNTL_NBR"] == (DBNull.Value) ? Convert.ToString("0") : Convert.ToString(rs["PROD_CNTL_NBR"]));

                    inv.setRegName(rs["REGISTRANT_NAME"] == (DBNull.Value) ? "" : Convert.ToString(rs["REGISTRANT_NAME"]));
                    inv.setDecalNbr(rs["IFTA_DECAL_NBR"] == (DBNull.Value) ? Convert.ToInt32(0) : Convert.ToInt32(rs["IFTA_DECAL_NBR"]));

                    inv.setStartDecalNbr(rs["START_DECAL_NBR"] == (DBNull.Value) ? "" : Convert.ToString(rs["START_DECAL_NBR"]));
                    inv.setEndDecalNbr(rs["END_DECAL_NBR"] == (DBNull.Value) ? "" : Convert.ToString(rs["END_DECAL_NBR"]));

                    listInvnty.Add(inv);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in InventryDaoSql.getDataForDecalReport() - Exception : " + ex);
                throw new DaoException("DbException :  InventryDaoSql.getDataForDecalReport() : " + ex.Message, ex);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in InventryDaoSql.getDataForDecalReport() - Exception : " + e, e);
                throw new DaoException("Exception : InventryDaoSql.getDataForDecalReport(): " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (connection != null)
                    connection.Close();
            }
            return listInvnty;
        }

        /// <summary>
        /// Builds the audit permit list. The type and user filters are skipped when blank or equal
        /// to ALL in any case, and each date filter is added on its own when its string is not
        /// blank.
        /// </summary>
        public List<McsInventoryDto> getMcsInventoryDtoListForAuditPermitReport(string invType, string fromDt, string toDt, string user)
        {
            logger.debug("Entering McsInventoryDaoSql.getMcsInventoryDtoListForAuditPermitReport()");
            List<McsInventoryDto> inventoryDtos = new List<McsInventoryDto>();
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                String condition = "";
                String finalQuery = string.Empty;
                int indexCount = 0;

                if (StringUtil.isNotBlank(invType))
                {
                    if (!(StringUtil.equalsIgnoreCase(invType, "ALL")))
                    {
                        condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " A.PROD_TYPE=@PROD_TYPE ");
                        indexCount++;
                    }
                }
                if (StringUtil.isNotBlank(fromDt))
                {
                    // fromDt is bound as the raw string, so converting it to a date is left to the
                    // database.
                    condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " A.PROD_ISSUE_DT >=@PROD_ISSUE_DT_START ");
                    indexCount++;
                }
                if (StringUtil.isNotBlank(toDt))
                {
                    // A strict less-than against the day after toDt takes in the whole of the
                    // to-day. For example, toDt of day D binds midnight of D+1, so rows at any
                    // time on D match.
                    condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " A.PROD_ISSUE_DT < @PROD_ISSUE_DT_END ");
                    indexCount++;
                }
                if (StringUtil.isNotBlank(user))
                {
                    if (!StringUtil.equalsIgnoreCase(user, "ALL"))
                    {
                        condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " A.USER_ID_INV =@USER_ID_INV ");
                        indexCount++;
                    }
                }

                // How the status and application type filter is joined depends on whether any
                // condition was built: with both dates empty, type ALL and user ALL or blank, no
                // condition exists, so it must start with WHERE; in the other cases it is joined
                // with AND.
                if (StringUtil.equalsIgnoreCaseAnd("", new string[] { fromDt, toDt }))
                {
                    if (!StringUtil.equalsIgnoreCase("", invType))
                    {
                        if (StringUtil.equalsIgnoreCase("ALL", invType) && (StringUtil.equalsIgnoreCase("ALL", user) || !StringUtil.isNotBlank(user)))
                            finalQuery = SQL_GET_INVENTORY_LIST_FOR_ISSUED_INV + condition + " WHERE A.PROD_STATUS_IND ='RDY' AND APP_TYPE='PRMT'" + "ORDER BY RIGHT('000000000000'+ CONVERT(VARCHAR(50), A.PROD_CNTL_NBR),10) , A.PROD_STATUS_IND ,A.LAST_UPD_TS";
                        else
                        {
                            finalQuery = SQL_GET_INVENTORY_LIST_FOR_ISSUED_INV + condition + " AND A.PROD_STATUS_IND ='RDY' AND APP_TYPE='PRMT'" + "ORDER BY RIGHT('000000000000'+ CONVERT(VARCHAR(50), A.PROD_CNTL_NBR),10) , A.PROD_STATUS_IND ,A.LAST_UPD_TS";
                        }
                    }
                    else
                    {
                        // With the type blank, only the user filter could have added a condition,
                        // so a user of ALL or blank leaves the query without a WHERE clause.
                        if (StringUtil.equalsIgnoreCase("ALL", user) || !StringUtil.isNotBlank(user))
                        {
                            finalQuery = SQL_GET_INVENTORY_LIST_FOR_ISSUED_INV + condition + " WHERE A.PROD_STATUS_IND ='RDY' AND APP_TYPE='PRMT'" + "ORDER BY RIGHT('000000000000'+ CONVERT(VARCHAR(50), A.PROD_CNTL_NBR),10) , A.PROD_STATUS_IND ,A.LAST_UPD_TS";
                        }
                        else
                            finalQuery = SQL_GET_INVENTORY_LIST_FOR_ISSUED_INV + condition + " AND A.PROD_STATUS_IND ='RDY' AND APP_TYPE='PRMT'" + "ORDER BY RIGHT('000000000000'+ CONVERT(VARCHAR(50), A.PROD_CNTL_NBR),10) , A.PROD_STATUS_IND ,A.LAST_UPD_TS";
                    }

                }
                else
                {
                    // At least one date is set here, so a date condition was built and the fixed
                    // status filter is joined with AND.
                    finalQuery = SQL_GET_INVENTORY_LIST_FOR_ISSUED_INV + condition + " AND A.PROD_STATUS_IND ='RDY' AND APP_TYPE='PRMT'" + "ORDER BY RIGHT('000000000000'+ CONVERT(VARCHAR(50), A.PROD_CNTL_NBR),10) , A.PROD_STATUS_IND ,A.LAST_UPD_TS";

                }
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, finalQuery);
                // The number of slots comes from the same rules used to build the condition, and
                // the blocks below fill them in the same order: type, from, to, user.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, indexCount);
                int index = 0;
                if (StringUtil.isNotBlank(invType))
                {
                    if (!(StringUtil.equalsIgnoreCase(invType, "ALL")))
                    {
                        _daoImpl.PopulateIDbDataParameter(paras[index++], "PROD_TYPE", invType);
                    }
                }
                if (StringUtil.isNotBlank(fromDt))
                {
                    _daoImpl.PopulateIDbDataParameter(paras[index++], "PROD_ISSUE_DT_START", fromDt);
                }
                if (StringUtil.isNotBlank(toDt))
                {
                    // Unlike fromDt, toDt is parsed here by StringUtil.ConvertToDateTime and moved
                    // forward one day before binding, which gives the exclusive upper bound.
                    _daoImpl.PopulateIDbDataParameter(paras[index++], "PROD_ISSUE_DT_END", StringUtil.ConvertToDateTime(toDt).AddDays(1));
                }
                if (StringUtil.isNotBlank(user))
                {
                    if (!StringUtil.equalsIgnoreCase(user, "ALL"))
                    {
                        _daoImpl.PopulateIDbDataParameter(paras[index++], "USER_ID_INV", user);
                    }
                }
                _daoImpl.AddRange(cmd, paras);
                rs = cmd.ExecuteReader();
                // Each row is mapped with the same rsToDto used by the other list and
                // single-record readers.
                while (rs.Read())
                {
                    McsInventoryDto inventoryDto = rsToDto(rs);
                    inventoryDtos.Add(inventoryDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsInventoryDaoSql.getMcsInventoryDtoListForAuditPermitReport():" + e);
                throw new DaoException("Exception in McsInventoryDaoSql.getMcsInventoryDtoListForAuditPermitReport():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsInventoryDaoSql.getMcsInventoryDtoListForAuditPermitReport()");
            return inventoryDtos;
        }

        /**
         * Get MCS_INVENTORY by prodCntlNbr , prodType.
         * 
         * @param prodCntlNbr
         *            String
         * @param ProdType
         *            String
         * @return McsInventoryDto
         */
        public McsInventoryDto getMcsInventoryDtoByProdCntlNbr(string prodCntlNbr, string ProdType)
        {
            // The dictionary is used only to print the inputs in the failure log; the query binds
            // its own parameters.
            logger.debug("Entering McsInventoryDaoSql.getMcsInventoryDtoByProdCntlNbr()");
            Dictionary<string, object> paramaters = new Dictionary<string, object>();
            paramaters.Add("PROD_CNTL_NBR", prodCntlNbr);
            paramaters.Add("PROD_TYPE", ProdType);
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            string sql = SQL_GET_MCS_INVENTORY_BY_PROD_CNTL_NBR;
            McsInventoryDto mcsInventoryDto = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, sql);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(paras[index++], "PROD_CNTL_NBR", prodCntlNbr);
                _daoImpl.PopulateIDbDataParameter(paras[index++], "PROD_TYPE", ProdType);
                _daoImpl.AddRange(cmd, paras);
                rs = cmd.ExecuteReader();
                // Each row overwrites the previous DTO, so the last row read is returned. The
                // result is null when the query finds no rows.
                while (rs.Read())
                {
                    mcsInventoryDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsInventoryDaoSql.getMcsInventoryDtoByProdCntlNbr()-Data[" + SerializationUtil.GiveStringOfParas(paramaters) + "]:" + e.Message);
                throw new DaoException("Exception in McsInventoryDaoSql.getMcsInventoryDtoByProdCntlNbr():" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsInventoryDaoSql.getMcsInventoryDtoByProdCntlNbr()");
            return mcsInventoryDto;
        }


        /// <summary>
        /// Overload that narrows the lookup by expiry year and office. Each filter is added only
        /// when its argument is non-blank, or greater than 0 for the year.
        /// </summary>
        public McsInventoryDto getMcsInventoryDtoByProdCntlNbr(string prodCntlNbr, string ProdType, int year, string officeId)
        {
            logger.debug("Entering McsInventoryDaoSql.getMcsInventoryDtoByProdCntlNbr()");
            Dictionary<string, object> paramaters = new Dictionary<string, object>();
            paramaters.Add("PROD_CNTL_NBR", prodCntlNbr);
            paramaters.Add("PROD_TYPE", ProdType);
            paramaters.Add("PROD_EXP_CCYY", year);
            paramaters.Add("PLATE_ISSUE_LOC_IND", officeId);
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            string sql = SQL_GET_MCS_INVENTORY_BY_PROD_CNTL_NBR_YEAR;
            McsInventoryDto mcsInventoryDto = null;
            try
            {
                string condition = "";
                int indexCount = 0;

                if (StringUtil.isNotBlank(prodCntlNbr))
                {
                    condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " PROD_CNTL_NBR=@PROD_CNTL_NBR ");
                    indexCount++;
                }
                if (StringUtil.isNotBlank(ProdType))
                {
                    condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " PROD_TYPE=@PROD_TYPE ");
                    indexCount++;
                }
                if (year > 0)
                {
                    condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " PROD_EXP_CCYY=@PROD_EXP_CCYY ");
                    indexCount++;
                }
                if (StringUtil.isNotBlank(officeId))
                {
                    condition = ConcateSqlQueryUtil.concateSqlQuery(condition, " PLATE_ISSUE_LOC_IND=@PLATE_ISSUE_LOC_IND ");
                    indexCount++;
                }

                // If all four arguments are blank or non-positive, the base query runs with no
                // added filter and the first row it returns is used.
                sql += condition;

                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, sql);
                // indexCount matches the number of conditions appended, so the population blocks
                // below must use the same four tests in the same order.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, indexCount);
                int index = 0;
                if (StringUtil.isNotBlank(prodCntlNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(paras[index++], "PROD_CNTL_NBR", prodCntlNbr);
                }
                if (StringUtil.isNotBlank(ProdType))
                {
                    _daoImpl.PopulateIDbDataParameter(paras[index++], "PROD_TYPE", ProdType);
                }
                if (year > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[index++], "PROD_EXP_CCYY", year);
                }

                if (StringUtil.isNotBlank(officeId))
                {
                    _daoImpl.PopulateIDbDataParameter(paras[index++], "PLATE_ISSUE_LOC_IND", officeId);
                }
                _daoImpl.AddRange(cmd, paras);
                rs = cmd.ExecuteReader();
                // Only the first row is read, unlike the two-argument overload, which keeps the
                // last row.
                if (rs.Read())
                {
                    mcsInventoryDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsInventoryDaoSql.getMcsInventoryDtoByProdCntlNbr()-Data[" + SerializationUtil.GiveStringOfParas(paramaters) + "]:" + e.Message);
                throw new DaoException("Exception in McsInventoryDaoSql.getMcsInventoryDtoByProdCntlNbr():" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsInventoryDaoSql.getMcsInventoryDtoByProdCntlNbr()");
            return mcsInventoryDto;
        }

        /// <summary>
        /// Returns one page of permit inventory as a DataSet. totalCount is both input and output:
        /// -1 asks for a fresh count, and any other value is reused as given.
        /// </summary>
        public DataSet getMcsInventoryDtoInqforPRMT(string invType, string prodCntlNo, string sortExpression, Utility.Standard.Vo.Enterprise.SortDirection sortDirection, int count
          , ref int totalCount, int currentindex)
        {
            logger.debug("Entering McsInventoryDaoSql.getMcsInventoryDtoInqforPRMT()");
            Dictionary<string, object> paramaters = new Dictionary<string, object>();
            paramaters.Add("prodType", invType);
            paramaters.Add("prodCntlNbr", prodCntlNo);
            DataSet resultDs = new DataSet();
            // Any sortDirection other than ASC yields "DESC".
            string direction = sortDirection.Equals(SortDirection.ASC) ? "ASC" : "DESC";
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDbDataAdapter da = null;
            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                string sql = GET_INVENTORY_DTOS_FOR_INQ_PRMT;
                string orderby = "";
                int indexCount = 0;
                // Calling Trim on a null argument throws here; that exception is caught below and
                // rethrown as DaoException.
                if (invType.Trim() != "")
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.PROD_TYPE =@ProdType ");
                    indexCount++;
                }
                if (prodCntlNo.Trim() != "")
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, " A.PROD_CNTL_NBR =@PROD_CNTL_NBR ");
                    indexCount++;
                }

                // Only an empty string is replaced with the default; a null sortExpression passes
                // through unchanged to givePaged.
                if (sortExpression == "")
                {
                    sortExpression = "PROD_CNTL_NBR";
                }
                // This fixed ORDER BY is appended whatever sortExpression holds; sortExpression
                // and direction reach only givePaged.
                orderby = " ORDER BY  RIGHT('000000000000'+ CONVERT(VARCHAR(50), A.PROD_CNTL_NBR),10), A.LAST_UPD_TS DESC";
                sql = sql + orderby;
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, indexCount);
                int index = 0;
                if (invType.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(paras[index++], "prodType", invType);
                }
                if (prodCntlNo.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(paras[index++], "PROD_CNTL_NBR", prodCntlNo);
                }
                // The count query runs only when the caller passes -1, and the result is written
                // back through ref. A caller that keeps the returned total can skip the count
                // query on later pages.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, paras, sql);
                }



                // The same parameter array is handed to both the count call and the paged call.
                IDbDataParameter[] pagedParas = paras;
                da.SelectCommand = _daoImpl.givePaged(conn, pagedParas, sql, currentindex, count, sortExpression, direction, totalCount);
                // Fill loads the paged command's results into resultDs, which is returned even
                // when no rows match.
                da.Fill(resultDs);



            }

            catch (Exception e)
            {
                logger.fatal("Exception in McsInventoryDaoSql.getMcsInventoryDtoInqforPRMT()-Data[" + SerializationUtil.GiveStringOfParas(paramaters) + "]:" + e.Message);
                throw new DaoException("Exception in McsInventoryDaoSql.getMcsInventoryDtoInqforPRMT():" + e.Message, e);
            }
            finally
            {
                // Only the connection is closed here; da and cmd are not released in this block.
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsInventoryDaoSql.getMcsInventoryDtoInqforPRMT()");
            return resultDs;
        }
    }
}
