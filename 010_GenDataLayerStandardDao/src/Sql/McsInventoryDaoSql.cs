/*
 * Data access for MCS inventory tables: SQL text kept in fields, plus methods that insert
 * inventory rows, read one row through optional filters, and count rows whose control numbers fall
 * in a numeric range. Each method takes the same path: get a connection from the injected IDao,
 * create a command, size a parameter array, fill it in order, attach it, then execute. On failure
 * the method logs its input data as fatal and rethrows a DaoException that wraps the original. The
 * finally block closes the reader and connection, so each call opens and releases its own
 * connection. Calls share the IDao and logger that the constructor sets.
 */
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenDataLayer.Standard.Dao.Sql
{
    public partial class McsInventoryDaoSql : BasicDao, McsInventoryDao
    {
        /// <summary>
        /// Shared count query text. hasInventory builds its own copy in a local variable on every
        /// call. It is static, so all instances share one value.
        /// </summary>
        private static string SQL_GET_COUNT_MCS_INVENTORY_PERFORMANCE;

        /// <summary>
        /// Inserts one batch row with 13 named parameters. Whoever runs this text must bind every @
        /// name listed in VALUES.
        /// </summary>
        private string INSERT_INTO_MCS_INVETORY_BATCH = "INSERT INTO " + SCHEMA + ".MCS_INVENTORY_BATCH\r\n           (INV_UID\r\n           ,ORDER_DATE\r\n           ,ORDER_NUMBER\r\n           ,INV_BEGIN\r\n           ,INV_END\r\n           ,INVENTORY_TYPE\r\n           ,LOGO\r\n           ,LEGENDS\r\n           ,FORMAT\r\n           ,INV_STATUS\r\n           ,LAST_UPD_TS\r\n           ,LAST_UPD_USERID,WORKSTATION_ID)\r\n     VALUES\r\n           (@INV_UID,@ORDER_DATE,@ORDER_NUMBER,@INV_BEGIN,@INV_END,@INVENTORY_TYPE,@LOGO,@LEGENDS,@FORMAT,@INV_STATUS,@LAST_UPD_TS,@LAST_UPD_USERID,@WORKSTATION_ID)";

        /// <summary>
        /// Changes only INV_STATUS, and only on rows whose INV_UID matches.
        /// </summary>
        private string SQL_UPDATE_MCS_INVENTORY_BATCH = "UPDATE " + SCHEMA + ".MCS_INVENTORY_BATCH \r\n                                                    SET INV_STATUS =@INV_STATUS \r\n                                                    WHERE INV_UID =@INV_UID";

        /// <summary>
        /// The text ends after FROM, so any filter or grouping must be appended before it runs. In
        /// SQL Server, COUNT(*) next to plain columns needs a GROUP BY over those columns.
        /// </summary>
        private string GET_ALLOCATED_PLATE_REPORT_TOTAL_DATA = "SELECT COUNT(*) AS NO_OF_PLATES ,PROD_TYPE  , APP_TYPE, PLATE_ISSUE_LOC_IND,USER_ID_INV,PROD_EXP_CCYY\r\n              FROM " + SCHEMA_TRANS + ".MCS_INVENTORY ";

        /// <summary>
        /// Counts IFTD rows for one account, fleet, year and supplement, leaving out two statuses.
        /// InventoryStatus.BACK_TO_INVENTORY is concatenated inside quotes, so its value goes into
        /// the SQL as a literal rather than as a parameter.
        /// </summary>
        private string GET_ASSIGNED_DECALS = " SELECT COUNT(*) FROM " + SCHEMA_TRANS + ".MCS_INVENTORY \r\n                        WHERE   ACCOUNT_NBR =@ACCOUNT_NBR \r\n                                AND FL_NBR =@FL_NBR \r\n                                AND FL_EXP_CCYY =@FL_EXP_CCYY \r\n                                AND SUP_NBR =@SUP_NBR \r\n                                AND PROD_TYPE='IFTD' \r\n                                AND PROD_STATUS_IND NOT IN('" + InventoryStatus.BACK_TO_INVENTORY + "','DEL') ";

        /// <summary>
        /// Holds only a schema-qualified object name, with no statement text or parameters of its
        /// own.
        /// </summary>
        private string LOCK_IFTA_INVENTORY = SCHEMA + ".LOCK_INVENTORY_IFTA ";

        /// <summary>
        /// Counts ready (RDY) IFTD rows for one expiry year and one issue location.
        /// </summary>
        private string CHECK_NO_OF_DECALS = " SELECT COUNT(*) FROM " + SCHEMA_TRANS + ".MCS_INVENTORY \r\n                            WHERE PROD_STATUS_IND = 'RDY' \r\n                                  AND PROD_TYPE='IFTD'  \r\n                                  AND PROD_EXP_CCYY=  @PROD_EXP_CCYY \r\n                                  \r\n                                  AND PLATE_ISSUE_LOC_IND =@PLATE_ISSUE_LOC_IND";

        private string SQL_FETCH_PRODUCT_CNTL_NO = " SELECT         *      \r\n                            FROM " + SCHEMA_TRANS + ".MCS_INVENTORY         \r\n                            WHERE PROD_STATUS_IND = 'RDY' \r\n                                AND PROD_TYPE='IFTD' \r\n                                AND PLATE_ISSUE_LOC_IND =@OFFICE_ID \r\n                                AND PROD_EXP_CCYY=  @PROD_EXP_CCYY \r\n                               ";

        /// <summary>
        /// TOP 1 with ORDER BY LAST_UPD_TS DESC returns only the most recently updated lock row for
        /// an office and registration type.
        /// </summary>
        private string SQL_LockStatus_Lock_IRP_Inventory = "SELECT top 1  *\r\n        FROM   " + SCHEMA_TRANS + ".MCS_IR_INVENTORY_LOCK\r\n        WHERE  OFFICE_ID =@OFFICE_ID AND REG_FL_TYPE =@REG_FL_TYPE\r\n                order by LAST_UPD_TS desc\r\n               ";

        /// <summary>
        /// The WHERE clause uses only office and type, so every matching lock row is updated, not
        /// just the latest one that the select above returns.
        /// </summary>
        private string SQL_UPDATE_Lock_IRP_Inventory = "UPDATE " + SCHEMA_TRANS + ".MCS_IR_INVENTORY_LOCK\r\n            SET    LOCK_FLAG =@LOCK_FLAG,\r\n                    LAST_UPD_TS =@LAST_UPD_TS,\r\n                    LAST_UPD_USERID =@LAST_UPD_USERID,\r\n                    ACCOUNT_NBR =@ACCOUNT_NBR,\r\n                    FL_NBR =@FL_NBR,\r\n                    FL_EXP_CCYY =@FL_EXP_CCYY,                    \r\n                    SUP_NBR =@SUP_NBR                         \r\n            WHERE  OFFICE_ID =@OFFICE_ID       \r\n                    AND REG_FL_TYPE =@REG_FL_TYPE   \r\n                ";

        /// <summary>
        /// Inserts a lock row. FL_EXP_MM, SUPPORT_USERID and WORKSTATION_ID are set here but not by
        /// the update above, so they keep their insert-time values.
        /// </summary>
        private string LOCK_IRP_INVENTORY = "INSERT INTO " + SCHEMA_TRANS + ".MCS_IR_INVENTORY_LOCK\r\n                                            (LOCK_FLAG\r\n                                            ,LAST_UPD_TS\r\n                                            ,ACCOUNT_NBR\r\n                                            ,FL_NBR\r\n                                            ,FL_EXP_CCYY\r\n                                            ,FL_EXP_MM\r\n                                            ,SUP_NBR\r\n                                            ,LAST_UPD_USERID\r\n                                            ,REG_FL_TYPE\r\n                                            ,OFFICE_ID\r\n                                            ,SUPPORT_USERID\r\n                                            ,WORKSTATION_ID\r\n                                            )\r\n                                      VALUES\r\n                                            (@LOCK_FLAG\r\n                                            ,@LAST_UPD_TS\r\n                                            ,@ACCOUNT_NBR\r\n                                            ,@FL_NBR\r\n                                            ,@FL_EXP_CCYY\r\n                                            ,@FL_EXP_MM\r\n                                            ,@SUP_NBR\r\n                                            ,@LAST_UPD_USERID\r\n                                            ,@REG_FL_TYPE\r\n                                            ,@OFFICE_ID\r\n                                            ,@SUPPORT_USERID\r\n                                            ,@WORKSTATION_ID\r\n                                            )";

        /// <summary>
        /// The ORDER BY pads PROD_CNTL_NBR with zeros and keeps its last 10 characters, so numbers
        /// sort by value. For example, 9 becomes 0000000009 and sorts before 123, which becomes
        /// 0000000123. Values longer than 10 characters are compared only by their last 10.
        /// </summary>
        private string GET_INVENTORY_LIST_FOR_PROD_CTRL_NBR = "SELECT *\r\n                FROM " + SCHEMA_TRANS + ".MCS_INVENTORY\r\n                WHERE PROD_TYPE='IFTD' \r\n                AND PROD_STATUS_IND='ALO'\r\n                AND ACCOUNT_NBR=@ACCOUNT_NBR\r\n                AND FL_NBR     =@FL_NBR\r\n                AND FL_EXP_CCYY=@FL_EXP_CCYY\r\n                AND SUP_NBR    =@SUP_NBR\r\n                ORDER BY RIGHT('000000000000'+ CONVERT(VARCHAR(50), PROD_CNTL_NBR),10)";

        /// <summary>
        /// Uses an implicit join: fleet rows to supplement rows on CAN, fleet number and year, then
        /// supplement rows to inventory on account number, fleet, year and supplement. Only
        /// allocated (ALO) IFTD rows are kept. Registrant name comes from the fleet table and the
        /// decal numbers from the supplement table.
        /// </summary>
        private string GET_DATA_FOR_DECAL_REPORT = "SELECT INV.PLATE_ISSUE_LOC_IND,\r\n                  INV.PROD_ISSUE_DT,\r\n                  INV.ACCOUNT_NBR,\r\n                  INV.FL_NBR,\r\n                  INV.FL_EXP_CCYY,\r\n                  INV.SUP_NBR,\r\n                  INV.PROD_CNTL_NBR,\r\n                  MIF.REGISTRANT_NAME,\r\n                  MIS.IFTA_DECAL_NBR,\r\n                  MIS.START_DECAL_NBR,\r\n                  MIS.END_DECAL_NBR\r\n                FROM " + SCHEMA_TRANS + ".MCS_INVENTORY INV,\r\n                     " + IftaSCHEMA_TRANS + ".MCS_IF_FL MIF,\r\n                     " + IftaSCHEMA_TRANS + ".MCS_IF_SUP MIS\r\n                WHERE  MIF.CAN                 = MIS.CAN\r\n                AND MIF.FL_NBR          = MIS.FL_NBR\r\n                AND MIF.FL_EXP_CCYY     = MIS.FL_EXP_CCYY\r\n                AND MIS.CAN             = INV.ACCOUNT_NBR\r\n                AND MIS.FL_NBR          = INV.FL_NBR\r\n                AND MIS.FL_EXP_CCYY     = INV.FL_EXP_CCYY\r\n                AND MIS.SUP_NBR         = INV.SUP_NBR \r\n                AND INV.PROD_TYPE     = 'IFTD'  \r\n                AND INV.PROD_STATUS_IND = 'ALO'";

        public McsInventoryDaoSql(IDao daoImpl)
        {
            // Every method below gets its connections, commands and parameters through this IDao.
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsInventoryDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Inserts one inventory row from the DTO. The run is short: one connection, one command,
        /// one non-query.
        /// </summary>
        public void insertMcsInventory(McsInventoryDto mcsInventoryDto)
        {
            logger.debug("Entering McsInventoryDaoSql.insertMcsInventory()");
            IDbConnection dbCon = null;
            IDbCommand cmd = null;
            IDataReader dataReader = null;
            try
            {
                dbCon = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbCon, SQL_INSERT_MCS_INVENTORY);
                // The size 20 must equal the number of PopulateIDbDataParameter calls below.
                // Adding a column means raising this number and adding a placeholder with the same
                // name to SQL_INSERT_MCS_INVENTORY.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, 20);
                int paramIndex = 0;
                // paramIndex++ fills the slots in call order, so the order here does not need to
                // match the column order in the SQL. Parameters bind by name.
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "ACCOUNT_NBR", mcsInventoryDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "FL_EXP_CCYY", mcsInventoryDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "FL_EXP_MM", mcsInventoryDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "FL_NBR", mcsInventoryDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "LAST_UPD_TS", mcsInventoryDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "LAST_UPD_USERID", mcsInventoryDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PLATE_ISSUE_LOC_IND", mcsInventoryDto.PlateIssueLocInd);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PROD_CNTL_NBR", mcsInventoryDto.ProdCntlNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PROD_ISSUE_DT", mcsInventoryDto.ProdIssueDt);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PROD_STATUS_IND", mcsInventoryDto.ProdStatusInd);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PROD_TYPE", mcsInventoryDto.ProdType);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "STATUS_EFF_DT", mcsInventoryDto.StatusEffDt);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "SUP_NBR", mcsInventoryDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "UNIT_NBR_IND", mcsInventoryDto.UnitNbrInd);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "USER_ID_INV", mcsInventoryDto.UserIdInv);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "VEH_ID", mcsInventoryDto.VehId);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "APP_TYPE", mcsInventoryDto.AppType);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "OFFICE_ID", mcsInventoryDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "WORKSTATION_ID", mcsInventoryDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PROD_EXP_CCYY", mcsInventoryDto.ProdExpCcyy);
                _daoImpl.AddRange(cmd, parameter);
                // Only the side effect matters here; the affected-row count is not checked.
                cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                // The whole DTO is serialized into the log line, so the failing input can be seen
                // next to the database message.
                logger.fatal("Exception in McsInventoryDaoSql.insertMcsInventory()-Data[" + Utility.Standard.Util.SerializationUtil.InvokeMethods(mcsInventoryDto) + "]:" + ex.Message);
                throw new DaoException("Exception in McsInventoryDaoSql.insertMcsInventory():" + ex.Message, ex);
            }
            finally
            {
                // The reader is never opened in this method, so only the connection close does any
                // work. The finally block runs after both success and the rethrow.
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                if (dbCon != null)
                {
                    dbCon.Close();
                }
            }
            logger.debug("Exiting McsInventoryDaoSql.insertMcsInventory()");
        }

        /// <summary>
        /// Variant of the insert that sends a control-number range and its format to
        /// SQL_INSERT_MCS_INVENTORY_PERFORMANCE. It passes the 20 DTO fields, then start, end,
        /// length, prefix, suffix, group and sub-type.
        /// </summary>
        public void insertMcsInventory(McsInventoryDto mcsInventoryDto, int start, int end, string prefix, string suffix, string length)
        {
            logger.debug("Entering McsInventoryDaoSql.insertMcsInventory()");
            IDbConnection dbCon = null;
            IDbCommand cmd = null;
            IDataReader dataReader = null;
            try
            {
                dbCon = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbCon, SQL_INSERT_MCS_INVENTORY_PERFORMANCE);
                // There are 27 slots: the 20 shared DTO fields plus 7 range and grouping values.
                // This must stay equal to the number of populate calls.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, 27);
                int paramIndex = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "ACCOUNT_NBR", mcsInventoryDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "FL_EXP_CCYY", mcsInventoryDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "FL_EXP_MM", mcsInventoryDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "FL_NBR", mcsInventoryDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "LAST_UPD_TS", mcsInventoryDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "LAST_UPD_USERID", mcsInventoryDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PLATE_ISSUE_LOC_IND", mcsInventoryDto.PlateIssueLocInd);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PROD_CNTL_NBR", mcsInventoryDto.ProdCntlNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PROD_ISSUE_DT", mcsInventoryDto.ProdIssueDt);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PROD_STATUS_IND", mcsInventoryDto.ProdStatusInd);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PROD_TYPE", mcsInventoryDto.ProdType);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "STATUS_EFF_DT", mcsInventoryDto.StatusEffDt);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "SUP_NBR", mcsInventoryDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "UNIT_NBR_IND", mcsInventoryDto.UnitNbrInd);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "USER_ID_INV", mcsInventoryDto.UserIdInv);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "VEH_ID", mcsInventoryDto.VehId);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "APP_TYPE", mcsInventoryDto.AppType);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "OFFICE_ID", mcsInventoryDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "WORKSTATION_ID", mcsInventoryDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PROD_EXP_CCYY", mcsInventoryDto.ProdExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "START", start);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "END", end);
                // length arrives as a string and is converted to an int here with
                // StringUtil.ConvertToInt.
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "LENGTH", StringUtil.ConvertToInt(length));
                // Prefix and suffix are passed as received, without trimming. hasInventory, by
                // contrast, turns blank values into null.
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PREFIX", prefix);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "SUFFIX", suffix);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "GROUP_ID", mcsInventoryDto.GroupId);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PROD_SUB_TYPE", mcsInventoryDto.prodSubType);
                _daoImpl.AddRange(cmd, parameter);
                cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in McsInventoryDaoSql.insertMcsInventory()-Data[" + Utility.Standard.Util.SerializationUtil.InvokeMethods(mcsInventoryDto) + "]:" + ex.Message);
                throw new DaoException("Exception in McsInventoryDaoSql.insertMcsInventory():" + ex.Message, ex);
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                if (dbCon != null)
                {
                    dbCon.Close();
                }
            }
            logger.debug("Exiting McsInventoryDaoSql.insertMcsInventory()");
        }

        /// <summary>
        /// Returns the first row that matches whichever filters are given, or null when no row
        /// matches. A blank string or a non-positive prodccyy turns that filter off.
        /// </summary>
        public McsInventoryDto getMcsInventoryDto(string prodCntlNbr, string prodType, int prodccyy, string appType)
        {
            logger.debug("Entering McsInventoryDaoSql.getMcsInventoryDto()");
            // This dictionary is used only to build the error log text. It records the control
            // number and product type.
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("prodCntlNbr", prodCntlNbr);
            dictionary.Add("prodType", prodType);
            McsInventoryDto result = null;
            IDbConnection dbCon = null;
            IDbCommand cmd = null;
            IDataReader dataReader = null;
            // The base query text comes from SQL_GET_MCS_INVENTORY_PERFORMANCE; the where clause
            // built below is appended to it.
            string sql = SQL_GET_MCS_INVENTORY_PERFORMANCE;
            try
            {
                string whereClause = "";
                // conditionCount counts the conditions added, so the parameter array is sized to
                // match exactly.
                int conditionCount = 0;
                // Each filter is added only when its input is present. The same four tests run
                // again below to bind values, so both blocks must list the same conditions in the
                // same order.
                if (StringUtil.isNotBlank(prodCntlNbr))
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " PROD_CNTL_NBR =@PROD_CNTL_NBR ");
                    conditionCount++;
                }
                if (StringUtil.isNotBlank(prodType))
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " PROD_TYPE =@PROD_TYPE ");
                    conditionCount++;
                }
                if (StringUtil.isNotBlank(appType))
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " APP_TYPE =@APP_TYPE ");
                    conditionCount++;
                }
                // Zero or a negative year means no year filter.
                if (prodccyy > 0)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " PROD_EXP_CCYY = @PROD_EXP_CCYY ");
                    conditionCount++;
                }
                sql += whereClause;
                dbCon = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbCon, sql);
                // The array is sized to the number of conditions. For example, prodCntlNbr "A",
                // prodType blank, appType "X" and prodccyy 0 give a count of 2, filled with
                // PROD_CNTL_NBR and APP_TYPE.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, conditionCount);
                int paramIndex = 0;
                if (StringUtil.isNotBlank(prodCntlNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PROD_CNTL_NBR", prodCntlNbr);
                }
                if (StringUtil.isNotBlank(prodType))
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PROD_TYPE", prodType);
                }
                if (StringUtil.isNotBlank(appType))
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "APP_TYPE", appType);
                }
                if (prodccyy > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PROD_EXP_CCYY", prodccyy);
                }
                _daoImpl.AddRange(cmd, parameter);
                dataReader = cmd.ExecuteReader();
                // Only the first row is mapped through rsToDto. Further matches are ignored, and
                // with no match result stays null.
                if (dataReader.Read())
                {
                    result = rsToDto(dataReader);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in McsInventoryDaoSql.getMcsInventoryDto()-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(dictionary) + "]:" + ex.Message);
                throw new DaoException("Exception in McsInventoryDaoSql.getMcsInventoryDto():" + ex.Message, ex);
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                if (dbCon != null)
                {
                    dbCon.Close();
                }
            }
            logger.debug("Exiting McsInventoryDaoSql.getMcsInventoryDto()");
            return result;
        }

        /// <summary>
        /// Counts MCS_INVENTORY rows whose PROD_CNTL_NBR, after the prefix and suffix are removed,
        /// converts to an int between start and end. The count is written to the ref count, and the
        /// method returns true when it is above 0. Product type and application type must always
        /// match. Status and year filter only when given.
        /// </summary>
        public bool hasInventory(string prodType, int prodccyy, int start, int end, string prefix, string suffix, string status, ref int count, string appType)
        {
            logger.debug("Entering McsInventoryDaoSql.hasInventory()");
            // This dictionary is used only in the error log. It records every input except status.
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("prefix", prefix);
            dictionary.Add("end", end);
            dictionary.Add("start", start);
            dictionary.Add("prodccyy", prodccyy);
            dictionary.Add("prodType", prodType);
            dictionary.Add("suffix", suffix);
            dictionary.Add("appType", appType);
            // count is assigned only when a row is read. COUNT(*) with no GROUP BY returns exactly
            // one row, so it is set on every successful call.
            bool result = false;
            IDbConnection dbCon = null;
            IDbCommand cmd = null;
            IDataReader dataReader = null;
            string SQL_GET_COUNT_MCS_INVENTORY_PERFORMANCE = "";
            SQL_GET_COUNT_MCS_INVENTORY_PERFORMANCE += "SELECT COUNT(*) as TOTAL\r\n            FROM   " + SCHEMA_TRANS + ".MCS_INVENTORY";
            try
            {
                // Chooses how much of PROD_CNTL_NBR to cut off before the numeric conversion. A
                // null suffix makes suffix.Length throw here, and the catch wraps that in a
                // DaoException.
                if (suffix.Length > 0 && StringUtil.isBlank(prefix))
                {
                    // No prefix but a suffix: PREFIXLENGTH is 0. For "1234C" with suffix "C",
                    // Substring(x,1,5-1) gives "1234".
                    SQL_GET_COUNT_MCS_INVENTORY_PERFORMANCE += " WHERE CONVERT(INT,(Substring(PROD_CNTL_NBR,@PREFIXLENGTH + 1,Len(PROD_CNTL_NBR)-@SUFFIXLENGTH)))  BETWEEN @START AND @END";
                }
                else if (suffix.Length > 0 && prefix.Length > 0)
                {
                    // Both present: for "AB1234C" with prefix "AB" and suffix "C",
                    // Substring(x,3,7-(2+1)) gives "1234", which is then compared to START..END.
                    SQL_GET_COUNT_MCS_INVENTORY_PERFORMANCE += " WHERE CONVERT(INT,(Substring(PROD_CNTL_NBR,@PREFIXLENGTH + 1,Len(PROD_CNTL_NBR)-(@PREFIXLENGTH+@SUFFIXLENGTH))))  BETWEEN @START AND @END";
                }
                else
                {
                    // No suffix: the length Len(PROD_CNTL_NBR) reaches past the end, so everything
                    // after the prefix is kept. For "AB1234" with prefix "AB", Substring(x,3,6)
                    // gives "1234". CONVERT needs that remainder to be numeric.
                    SQL_GET_COUNT_MCS_INVENTORY_PERFORMANCE += " WHERE CONVERT(INT,(Substring(PROD_CNTL_NBR,@PREFIXLENGTH + 1,Len(PROD_CNTL_NBR))))  BETWEEN @START AND @END";
                }
                // When PREFIX is bound as null the prefix test is off. Otherwise the first
                // PREFIXLENGTH characters must equal it.
                SQL_GET_COUNT_MCS_INVENTORY_PERFORMANCE += " AND (@PREFIX IS NULL OR (Substring(PROD_CNTL_NBR,1,@PREFIXLENGTH) = @PREFIX))";
                // The suffix is read from the end. For "AB1234C" with suffix length 1, the start
                // is 7-1+1=7, which takes "C".
                SQL_GET_COUNT_MCS_INVENTORY_PERFORMANCE += " AND (@SUFFIX IS NULL OR (Substring(PROD_CNTL_NBR,(LEN(PROD_CNTL_NBR)-@SUFFIXLENGTH) + 1,@SUFFIXLENGTH) = @SUFFIX))";
                SQL_GET_COUNT_MCS_INVENTORY_PERFORMANCE += " AND PROD_TYPE = @PROD_TYPE";
                // A year filter is added only for a positive prodccyy. An empty status string
                // matches rows of any status in both branches.
                if (prodccyy > 0)
                {
                    SQL_GET_COUNT_MCS_INVENTORY_PERFORMANCE += " AND PROD_EXP_CCYY = @PROD_EXP_CCYY AND (@PROD_STATUS_IND='' OR PROD_STATUS_IND=@PROD_STATUS_IND)";
                }
                else
                {
                    SQL_GET_COUNT_MCS_INVENTORY_PERFORMANCE += " AND (@PROD_STATUS_IND='' OR PROD_STATUS_IND=@PROD_STATUS_IND)";
                }
                SQL_GET_COUNT_MCS_INVENTORY_PERFORMANCE += " AND APP_TYPE = @APP_TYPE";
                dbCon = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbCon, SQL_GET_COUNT_MCS_INVENTORY_PERFORMANCE);
                // Always 10 parameters, in both branches. PROD_EXP_CCYY is bound even when the
                // text has no year condition.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cmd, 10);
                int paramIndex = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PROD_TYPE", prodType);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PROD_EXP_CCYY", prodccyy);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PREFIX", StringUtil.trimToNull(prefix));
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "START", start);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "END", end);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PROD_STATUS_IND", status);
                // The lengths are 0 for blank values. This keeps the substring start at 1 and the
                // suffix cut at 0 in the clauses above.
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "PREFIXLENGTH", StringUtil.isBlank(prefix) ? 0 : prefix.Length);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "SUFFIXLENGTH", StringUtil.isBlank(suffix) ? 0 : suffix.Length);
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "SUFFIX", StringUtil.trimToNull(suffix));
                _daoImpl.PopulateIDbDataParameter(parameter[paramIndex++], "APP_TYPE", appType);
                _daoImpl.AddRange(cmd, parameter);
                dataReader = cmd.ExecuteReader();
                if (dataReader.Read())
                {
                    // TOTAL is read through ToString and StringUtil.ConvertToInt rather than being
                    // cast directly.
                    count = StringUtil.ConvertToInt(dataReader["TOTAL"].ToString());
                    result = count > 0;
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, including a conversion error from the database, is logged with the
                // inputs and rethrown as a DaoException. count then keeps the value the caller
                // passed in.
                logger.fatal("Exception in McsInventoryDaoSql.hasInventory()-Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(dictionary) + "]:" + ex.Message);
                throw new DaoException("Exception in McsInventoryDaoSql.hasInventory():" + ex.Message, ex);
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                if (dbCon != null)
                {
                    dbCon.Close();
                }
            }
            logger.debug("Exiting McsInventoryDaoSql.hasInventory()");
            return result;
        }
    }
}
