/*
 * Reads inventory rows from the MCS_INVENTORY table for the trip permit inquiry, the highest
 * product year for an inventory type and the distinct inventory users, and holds the SQL text
 * these and other methods of the class run. Each public method gets a connection from _daoImpl,
 * builds a parameterized command, reads the result and closes the connection in a finally block,
 * so no connection stays open after a call. Failures are logged with logger.fatal and rethrown
 * wrapped with the method name. Every SQL constant is built once, when the class loads, from the
 * schema names SCHEMA_TRANS, SCHEMA_CD and IftaSCHEMA_TRANS.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using Utility.Standard.Vo;
namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    ///   This class MCS_INVENTORY file represents the data access object
    /// </summary>
    public partial class McsInventoryDaoSql : BasicDao, McsInventoryDao
    {
        #region Fields
        #endregion

        #region Public Methods

        #region Methods introduced by Generator Version 2005-10-26
        #region Programmer entered Code

        /// <summary>
        /// Returns one page of trip permit inventory rows as a DataSet. It starts from
        /// GET_INVENTORY_DTOS_FOR_INQ_TRIP_PERMIT, adds a condition for each filter that is set,
        /// binds one parameter per condition and lets givePaged build the paged command. accNo of
        /// -1 or lower means no account filter, and an empty or all-space invType or prodCntlNo
        /// means no filter on that column. invType and prodCntlNo must not be null, because Trim()
        /// is called on them. totalCount is read and written: -1 asks for a fresh count, and any
        /// other value is reused as the total for paging.
        /// </summary>
        public DataSet getMcsInventoryDtoInqforTripPermit(string invType, string prodCntlNo,
        string sortExpression, SortDirection sortDirection, int count, ref int totalCount,
        int currentindex, string userId, int accNo)
        {
            logger.debug("Entering McsInventoryDaoSql.getMcsInventoryDtoInqforTripPermit()");
            // This dictionary is never bound to the command; it only supplies the parameter text
            // for the fatal log entry when the query fails.
            Dictionary<string, Object> parameters = new Dictionary<string, Object>();
            parameters.Add("prodType", invType);
            parameters.Add("prodCntlNbr", prodCntlNo);
            DataSet ds = new DataSet();
            // Any SortDirection other than Ascending gives "DESC".
            string direction = sortDirection.Equals(SortDirection.Ascending) ?
                   "ASC" : "DESC";
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDbDataAdapter dataAdapter = null;
            try
            {
                dataAdapter = _daoImpl.CreateIDbDataAdapter();
                String dynSql = GET_INVENTORY_DTOS_FOR_INQ_TRIP_PERMIT;
                String where = "";
                // count1 counts the conditions added below and later sizes the parameter array, so
                // it must rise exactly once for each condition that is added.
                int count1 = 0;
                if (accNo > -1)
                {
                    dynSql = ConcateSqlQueryUtil.concateSqlQuery
                    (dynSql, " A.ACCOUNT_NBR=@ACCOUNT_NBR ");
                    count1++;
                }
                if (invType.Trim() != "")
                {
                    dynSql = ConcateSqlQueryUtil.concateSqlQuery
                    (dynSql, " A.PROD_TYPE =@ProdType ");
                    count1++;
                }
                if (prodCntlNo.Trim() != "")
                {
                    dynSql = ConcateSqlQueryUtil.concateSqlQuery
                    (dynSql, " A.PROD_CNTL_NBR =@PROD_CNTL_NBR ");
                    count1++;
                }
                // StringUtil.isNotBlank is used here rather than Trim(), so a null userId just
                // leaves out the user filter.
                if (StringUtil.isNotBlank(userId))
                {
                    dynSql = ConcateSqlQueryUtil.concateSqlQuery
                    (dynSql, " USER_ID_INV like @USER_ID_INV");
                    count1++;
                }
                // Only an exact empty string is replaced by the default sort column; a null
                // sortExpression is passed on unchanged to givePaged together with the direction.
                if (sortExpression == "")
                {
                    sortExpression = "PROD_CNTL_NBR";
                }
                where += " ORDER BY " +
                " RIGHT('000000000000'+ CONVERT(VARCHAR(50), A.PROD_CNTL_NBR),10)," +
                " A.LAST_UPD_TS DESC";
                // The ORDER BY added above sorts PROD_CNTL_NBR as text padded on the left with
                // zeros to 10 characters, so numbers sort by value and not by their first digit.
                // For example, 42 becomes '0000000042' and sorts before 100 ('0000000100'), where
                // plain text order would put '100' first. RIGHT keeps only the last 10 characters,
                // so longer values sort on their last 10. Rows with the same number come newest
                // first by LAST_UPD_TS.
                dynSql += where;
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, dynSql);
                // The array has exactly count1 slots. The blocks below must use the same tests in
                // the same order as the blocks that built the SQL, because i fills the slots in
                // sequence and a mismatch would go past the end of the array or leave a slot
                // unset.
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(cmd, count1);
                int i = 0;
                if (accNo > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "ACCOUNT_NBR", accNo);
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
                // Counting only when the caller passes -1 lets later page requests reuse the total
                // from the first call and skip a second query.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(connection, parameterArray, dynSql);
                }
                IDbDataParameter[] spParam = parameterArray;
                // Paging is handled by givePaged, which gets the filtered SQL, the bound
                // parameters, currentindex, count (the page size), the sort column, the direction
                // and the total. Its result becomes the adapter's select command, and Fill then
                // loads that page into ds.
                dataAdapter.SelectCommand = _daoImpl.givePaged(connection, spParam, dynSql, currentindex, count, sortExpression, direction, totalCount);
                dataAdapter.Fill(ds);
            }
            catch (Exception ex)
            {
                // The log entry includes the serialized filter values, and the DaoException keeps
                // the original exception as its inner exception.
                logger.fatal("Exception in McsInventoryDaoSql.getMcsInventoryDtoInqforTripPermit()-Data[" +
                SerializationUtil.GiveStringOfParas(parameters) + "]:" + ex.Message);
                throw new DaoException("Exception in McsInventoryDaoSql.getMcsInventoryDtoInqforTripPermit():" +
                     ex.Message, ex);
            }
            finally
            {
                // The connection is closed here whether the query succeeded or failed. The DataSet
                // has already been filled by then, so the caller can use it after the connection
                // is gone.
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting McsInventoryDaoSql.getMcsInventoryDtoInqforTripPermit()");
            return ds;
        }
        /// <summary>
        /// Returns the highest PROD_EXP_CCYY stored for the given product type, using
        /// GET_MAX_YEAR_FOR_INV_TYPE with a single bound PROD_TYPE parameter. The value of the
        /// MAX_YEAR column is read with getShortValue and returned as an int. When no row matches,
        /// COALESCE in the SQL makes MAX_YEAR 0, so the method returns 0 rather than failing on a
        /// null.
        /// </summary>
        public int getMaxProdYearForInvType(string ProdType)
        {
            logger.debug("Entering McsInventoryDaoOracle.getMaxProdYearForInvType()");
            Dictionary<string, Object> parameters = new Dictionary<string, Object>();
            // The dictionary is used only for the fatal log entry; the value actually bound to the
            // query is set on the parameter array below.
            parameters.Add("PROD_CNTL_NBR", ProdType);
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            string sql = GET_MAX_YEAR_FOR_INV_TYPE;
            int sqlRetVal = 0;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, sql);
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "PROD_TYPE", ProdType);
                // Unlike the paged inquiry, this command runs directly, so the parameters must be
                // attached with AddRange before ExecuteReader.
                _daoImpl.AddRange(cmd, parameterArray);
                reader = cmd.ExecuteReader();
                // The aggregate query returns exactly one row. The if only guards the read, and
                // sqlRetVal stays 0 if no row comes back.
                if (reader.Read())
                {
                    sqlRetVal = _daoImpl.getShortValue(reader, "MAX_YEAR");
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsInventoryDaoOracle.getMaxProdYearForInvType()-Data[" +
                SerializationUtil.GiveStringOfParas(parameters) + "]:" + ex.Message);
                throw new DaoException("Exception in McsInventoryDaoOracle.getMaxProdYearForInvType():" +
                     ex.Message, ex);
            }
            finally
            {
                // The reader is closed before the connection it reads from.
                if (reader != null)
                {
                    reader.Close();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting McsInventoryDaoOracle.getMaxProdYearForInvType()");
            return sqlRetVal;
        } 

        #region  Look Up distinct Users depending on Location
        /// <summary>
        /// Returns the distinct non-empty USER_ID_INV values as ListItemVo items, sorted by user
        /// ID. A null, blank or "ALL" location (in any letter case) returns users from every
        /// location. Any other value limits the list to rows whose PLATE_ISSUE_LOC_IND equals loc.
        /// </summary>
        public List<ListItemVo> getAllUserFromTable(string loc)
        {
            logger.debug("Entering McsInventoryDaoSql.getAllUserFromTable()");
            List<ListItemVo> vos = new List<ListItemVo>();
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            string sql = "";
            int parameterCount = 0;

            try
            {
                string sqlQuery = "";               
                sql = SQL_GET_ALL_USER;
                // The same location test appears again when the parameter is bound. Both tests
                // must stay identical, or the parameter array size and the @OFFICE_ID placeholder
                // in the SQL would no longer match.
                if (StringUtil.isNotBlank(loc) && !StringUtil.equalsIgnoreCase(loc, "ALL"))
                {
                    sql = ConcateSqlQueryUtil.concateSqlQuery(sql, "PLATE_ISSUE_LOC_IND = @OFFICE_ID ");
                    parameterCount++;
                }

                // The ORDER BY is appended after any condition, because concateSqlQuery is only
                // applied to the base query before this step.
                sqlQuery = sql + " order by USER_ID_INV";
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, sqlQuery);
                
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(cmd, parameterCount);
                int i = 0;
                if (StringUtil.isNotBlank(loc) && !StringUtil.equalsIgnoreCase(loc, "ALL"))
                {
                    _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "OFFICE_ID", loc);
                }

                // Parameters are added one by one here, where the other methods use AddRange. With
                // no location filter the array is empty and the loop adds nothing.
                for (int j = 0; j < parameterArray.Length; j++)
                    cmd.Parameters.Add(parameterArray[j]);

                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    // Each ListItemVo is built from the user ID alone.
                    vos.Add(new ListItemVo(_daoImpl.getStringValue(reader, "USER_ID_INV")));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsInventoryDaoSql.getAllUserFromTable():" + ex.Message);
                // Here the error is wrapped in a plain Exception and not a DaoException, so
                // callers that catch only DaoException will not catch failures from this method.
                throw new Exception("Exception in McsInventoryDaoSql.getAllUserFromTable():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (reader != null)
                {
                    reader.Close();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting McsInventoryDaoSql.getAllUserFromTable()");
            return vos;
        }
        #endregion

        #endregion

        #endregion
        #endregion

        #region SQL_STATEMENT Constants
        /*************************************************************
        * Insert statements
        *************************************************************/
        private static string SQL_INSERT_MCS_INVENTORY_PERFORMANCE =
      @"
WHILE ( @START < @END )
  BEGIN
      SET @START = @START + 1;

      INSERT INTO " + SCHEMA_TRANS + @".MCS_INVENTORY
                  (ACCOUNT_NBR,
                   FL_EXP_CCYY,
                   FL_EXP_MM,
                   FL_NBR,
                   LAST_UPD_TS,
                   LAST_UPD_USERID,
                   PLATE_ISSUE_LOC_IND,
                   PROD_CNTL_NBR,
                   PROD_ISSUE_DT,
                   PROD_STATUS_IND,
                   PROD_TYPE,
                   STATUS_EFF_DT,
                   SUP_NBR,
                   UNIT_NBR_IND,
                   USER_ID_INV,
                   VEH_ID,
                   APP_TYPE,
                   OFFICE_ID,
                   WORKSTATION_ID,
                   PROD_EXP_CCYY,
                   GROUP_ID,
                   PROD_SUB_TYPE)
      VALUES      (@ACCOUNT_NBR,
                   @FL_EXP_CCYY,
                   @FL_EXP_MM,
                   @FL_NBR,
                   @LAST_UPD_TS,
                   @LAST_UPD_USERID,
                   @PLATE_ISSUE_LOC_IND,
                   (CASE WHEN @LENGTH = 0 THEN (@PREFIX +  CONVERT(VARCHAR(50), @START) + @SUFFIX) ELSE (@PREFIX+RIGHT('000000000000' + CONVERT(VARCHAR(50), @START), @LENGTH ) + @SUFFIX) END),
                   @PROD_ISSUE_DT,
                   @PROD_STATUS_IND,
                   @PROD_TYPE,
                   @STATUS_EFF_DT,
                   @SUP_NBR,
                   @UNIT_NBR_IND,
                   @USER_ID_INV,
                   @VEH_ID,
                   @APP_TYPE,
                   @OFFICE_ID,
                   @WORKSTATION_ID,
                   @PROD_EXP_CCYY,
                   @GROUP_ID,
                   @PROD_SUB_TYPE)
  END ";

        /// <summary>
        /// Inserts a single inventory row with every value supplied by the caller. Unlike the batch
        /// insert, its column list has no GROUP_ID or PROD_SUB_TYPE.
        /// </summary>
        private static string SQL_INSERT_MCS_INVENTORY =
      @"Insert into " + SCHEMA_TRANS + @".MCS_INVENTORY
            (ACCOUNT_NBR,
             FL_EXP_CCYY,
             FL_EXP_MM,
             FL_NBR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             PLATE_ISSUE_LOC_IND,
             PROD_CNTL_NBR,
             PROD_ISSUE_DT,
             PROD_STATUS_IND,
             PROD_TYPE,
             STATUS_EFF_DT,
             SUP_NBR,
             UNIT_NBR_IND,
             USER_ID_INV,
             VEH_ID,
             APP_TYPE,OFFICE_ID,WORKSTATION_ID,PROD_EXP_CCYY)
            values
            (@ACCOUNT_NBR,@FL_EXP_CCYY,@FL_EXP_MM,@FL_NBR,@LAST_UPD_TS,@LAST_UPD_USERID,@PLATE_ISSUE_LOC_IND,@PROD_CNTL_NBR,@PROD_ISSUE_DT,@PROD_STATUS_IND,@PROD_TYPE,@STATUS_EFF_DT,@SUP_NBR,@UNIT_NBR_IND,@USER_ID_INV,@VEH_ID,@APP_TYPE,@OFFICE_ID,@WORKSTATION_ID,@PROD_EXP_CCYY)";

        /*************************************************************
        * Query statements
        *************************************************************/
        private static string SQL_GET_MCS_INVENTORY =
      @"Select * from " + SCHEMA_TRANS + @".MCS_INVENTORY
            where PROD_CNTL_NBR =@PROD_CNTL_NBR
              and PROD_TYPE =@PROD_TYPE
              and APP_TYPE =@APP_TYPE
              and PROD_EXP_CCYY = @PROD_EXP_CCYY";

        /*************************************************************
        * Update statements
        *************************************************************/
        private static string SQL_UPDATE_MCS_INVENTORY =
      @"Update " + SCHEMA_TRANS + @".MCS_INVENTORY
            set ACCOUNT_NBR =@ACCOUNT_NBR,
                FL_EXP_CCYY =@FL_EXP_CCYY,
                FL_EXP_MM =@FL_EXP_MM,
                FL_NBR =@FL_NBR,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                PLATE_ISSUE_LOC_IND =@PLATE_ISSUE_LOC_IND,
                PROD_ISSUE_DT =@PROD_ISSUE_DT,
                PROD_STATUS_IND =@PROD_STATUS_IND,
                STATUS_EFF_DT =@STATUS_EFF_DT,
                SUP_NBR =@SUP_NBR,
                UNIT_NBR_IND =@UNIT_NBR_IND,
                USER_ID_INV =@USER_ID_INV,
                VEH_ID =@VEH_ID,OFFICE_ID=@OFFICE_ID,
                WORKSTATION_ID=@WORKSTATION_ID,
                PROD_SUB_TYPE=@PROD_SUB_TYPE
            where PROD_CNTL_NBR =@PROD_CNTL_NBR
              and PROD_TYPE =@PROD_TYPE
              and PROD_EXP_CCYY = @PROD_EXP_CCYY
";

        /*************************************************************
        * Delete statements
        *************************************************************/
        private static string SQL_DELETE_MCS_INVENTORY =
      @"Delete from " + SCHEMA_TRANS + @".MCS_INVENTORY
            where PROD_CNTL_NBR =@PROD_CNTL_NBR
              and PROD_TYPE =@PROD_TYPE";

        /// <summary>
        /// Selects every column of every inventory row, with no filter.
        /// </summary>
        private static string SQL_GET_MCS_INVENTORY_PERFORMANCE =
              @"SELECT * 
            FROM   " + SCHEMA_TRANS + ".MCS_INVENTORY";

        #region Inventory Statistics Report
        /// <summary>
        /// Builds the statistics rows by joining the code table twice: once to label the product
        /// type from the IRPINVTYPE or IFTINVTYPE tables, and once to label the status from
        /// INVSTAT. Each label is shown as code, ' - ', description. Because these are inner joins,
        /// inventory rows whose type or status has no matching code entry are left out. Count, Min
        /// and Max give each row's total and the lowest and highest control number, shown as 'from'
        /// and 'to'.
        /// </summary>
        private static string GET_INVENTORY_DTOS_FOR_STAT =
                                                              @"SELECT inv.user_id_inv                        user_id,
                                                                     INV.PROD_TYPE + ' - ' + cd.TABLE_E                             AS prod_type,
                                                                     INV.PROD_STATUS_IND + ' - ' + dc.table_e                             prod_status_ind,
                                                                     inv.plate_issue_loc_ind                plate_issue_loc_ind,
                                                                     Count(*)                               AS total,
                                                                     Min(inv.prod_cntl_nbr)                 AS 'from',
                                                                     Max(inv.prod_cntl_nbr)                 AS 'to'
                                                              FROM   " + SCHEMA_TRANS + ".MCS_INVENTORY INV\r\n                                                                     INNER JOIN " + SCHEMA_CD + ".CD_TABLE_OF CD\r\n                                                                             ON INV.PROD_TYPE = CD.TABLE_CD\r\n                                                                               AND CD.TABLE_NAME IN ('IRPINVTYPE','IFTINVTYPE')\r\n                                                                     INNER JOIN " + SCHEMA_CD + ".CD_TABLE_OF DC\r\n                                                                             ON INV.PROD_STATUS_IND = DC.TABLE_CD\r\n                                                                                AND DC.TABLE_NAME = 'INVSTAT' \r\n                                                              ";
        #endregion

        /// <summary>
        /// Updates every row that matches the product type, expiration year and application type in
        /// one statement, so one call can change many inventory items at once.
        /// </summary>
        private static string SQL_UPDATE_MCS_INVENTORY_PERFORMANCE =
            @"Update " + SCHEMA_TRANS + @".MCS_INVENTORY
SET    
       LAST_UPD_TS = @LAST_UPD_TS,
       LAST_UPD_USERID = @LAST_UPD_USERID,
       PLATE_ISSUE_LOC_IND = @PLATE_ISSUE_LOC_IND,
       PROD_ISSUE_DT = @PROD_ISSUE_DT,
       PROD_STATUS_IND = @PROD_STATUS_IND,
       STATUS_EFF_DT = @STATUS_EFF_DT,
       USER_ID_INV = @USER_ID_INV,
       WORKSTATION_ID = @WORKSTATION_ID,
       GROUP_ID=@GROUP_ID 
WHERE  
       PROD_TYPE = @PROD_TYPE
       AND PROD_EXP_CCYY = @PROD_EXP_CCYY
       AND APP_TYPE = @APP_TYPE";

        /// <summary>
        /// Joins each inventory row to its vehicle supplement row on the full account, fleet,
        /// expiration, supplement and vehicle key. It then keeps only the vehicle record with the
        /// highest SEQ_NBR for that vehicle, so each inventory row returns the VIN from the latest
        /// vehicle record only. Items with status 'RDY' are left out.
        /// </summary>
        private static string GET_INVENTORY_DTOS_FOR_INQ =
            @"Select A.*,C.VIN_ID from " + SCHEMA_TRANS + ".MCS_INVENTORY A," + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B," + SCHEMA_TRANS +
            @".MCS_IR_VEH C WHERE B.ACCOUNT_NBR=A.ACCOUNT_NBR AND B.FL_NBR=A.FL_NBR AND B.FL_EXP_CCYY=A.FL_EXP_CCYY AND B.FL_EXP_MM=A.FL_EXP_MM AND B.SUP_NBR = A.SUP_NBR AND B.VEH_ID=A.VEH_ID AND C.VEH_ID=A.VEH_ID "+
            @"AND A.PROD_STATUS_IND NOT IN ('RDY') AND C.SEQ_NBR = (SELECT MAX(SEQ_NBR) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH WHERE VEH_ID = A.VEH_ID)";

        private static string GET_INVENTORY_DTOS_FOR_OPA_INQ =
            @"SELECT A.* FROM " + SCHEMA_TRANS + @".MCS_INVENTORY A                                                                      
                                                                 WHERE    A.APP_TYPE = 'OPA'";

        /// <summary>
        /// Returns IFTA inventory rows together with the matching supplement's SUP_TYPE_IND from
        /// the schema in IftaSCHEMA_TRANS, matched through S.CAN to the account number. Items with
        /// status 'RDY' are left out.
        /// </summary>
        private static string GET_INVENTORY_DTOS_FOR_INQ_IFTA =
            @"SELECT A.*, S.SUP_TYPE_IND FROM " + SCHEMA_TRANS + @".MCS_INVENTORY A,
                                                                        " + IftaSCHEMA_TRANS + @".MCS_IF_SUP S
                                                                 WHERE  S.CAN = A.ACCOUNT_NBR
                                                                        AND S.FL_NBR = A.FL_NBR
                                                                        AND S.FL_EXP_CCYY = A.FL_EXP_CCYY
                                                                        AND S.SUP_NBR = A.SUP_NBR
                                                                        AND A.PROD_STATUS_IND NOT IN ( 'RDY' )
                                                                        AND A.APP_TYPE = 'IFTA'";
        /// <summary>
        /// Finds inventory rows of one status that are tied to one supplement and vehicle, matching
        /// every part of the account, fleet, year, supplement and vehicle key.
        /// </summary>
        private static string GET_INVENTORY_DTOS_ACCORDING_SUPP =
            @"SELECT * FROM " + SCHEMA_TRANS + @".MCS_INVENTORY 
                                                                 WHERE  PROD_STATUS_IND =@PROD_STATUS_IND
                                                                        AND APP_TYPE = @APP_TYPE
                                                                        AND ACCOUNT_NBR=@ACCOUNT_NBR
                                                                        AND FL_EXP_CCYY =@FL_EXP_CCYY
                                                                        AND SUP_NBR =@SUP_NBR    
                                                                        AND FL_NBR =@FL_NBR
                                                                        AND VEH_ID =@VEH_ID";


        /// <summary>
        /// Finds items in 'RDY' status held by one user for one product type and issue location.
        /// </summary>
        private static string SQL_GET_MCS_INVENTORY_FOR_CRED =
                      @"Select * from " + SCHEMA_TRANS + @".MCS_INVENTORY
            where PROD_STATUS_IND= 'RDY' and  USER_ID_INV =@USER_ID_INV
              and PROD_TYPE =@PROD_TYPE AND PLATE_ISSUE_LOC_IND=@PLATE_ISSUE_LOC_IND";

        /// <summary>
        /// Lists user records with USER_TYPE 'I' and USER_STATUS_IND 'A' from the code schema user
        /// table.
        /// </summary>
        private static string SQL_GET_MCS_USER_FOR_INVENTORY =
                      @"Select * from " + SCHEMA_CD + @".MV_USER
          WHERE USER_TYPE='I' AND USER_STATUS_IND='A'";

        private static string SQL_GET_INVENTORY_LIST_FOR_ISSUED_INV =
            @"SELECT * FROM " + SCHEMA_TRANS + @".MCS_INVENTORY A ";

        private static string SQL_VEHICLE_DETAIL = @" SELECT *                           
                FROM " + SCHEMA_TRANS + @".MCS_IR_VEH    
                WHERE      VIN_ID =@VIN_ID        
                ";
        /// <summary>
        /// This constant is public and static, unlike the others, so code outside the class can
        /// read it. It selects items in 'RDY' status for one product type, office and user.
        /// </summary>
        public static string GET_ALLOCATE_INVENTRY_PLATE =
                            @"SELECT *
                            FROM " + SCHEMA_TRANS + @".MCS_INVENTORY
                                WHERE PROD_STATUS_IND ='RDY'
                                        AND PROD_TYPE =@PROD_TYPE 
                                        AND PLATE_ISSUE_LOC_IND=@OFFICE_ID 
                                        AND USER_ID_INV =@USER_ID_INV";


        /// <summary>
        /// The condition 1=1 is always true, so this query returns every row on its own, and any
        /// condition added after it narrows the result.
        /// </summary>
        private static string SQL_GET_MCS_INVENTORY_FOR_STATUS =
                             @"Select * from " + SCHEMA_TRANS + @".MCS_INVENTORY
            where 1=1        ";

        /// <summary>
        /// Matches on control number and product type only, so rows for every expiration year of
        /// that number are returned.
        /// </summary>
        private static string SQL_GET_MCS_INVENTORY_BY_PROD_CNTL_NBR =
                             @"Select * from " + SCHEMA_TRANS + @".MCS_INVENTORY
            where PROD_CNTL_NBR=@PROD_CNTL_NBR and PROD_TYPE=@PROD_TYPE";

        /// <summary>
        /// As written, this selects every column of every inventory row, with no year or number
        /// filter.
        /// </summary>
        private static string SQL_GET_MCS_INVENTORY_BY_PROD_CNTL_NBR_YEAR =
                             @"Select * from " + SCHEMA_TRANS + @".MCS_INVENTORY";

        /// <summary>
        /// Limited to APP_TYPE 'PRMT'. The trip permit inquiry uses the separate 'PMT' query below.
        /// </summary>
        private static string GET_INVENTORY_DTOS_FOR_INQ_PRMT =
        @"SELECT A.* FROM " + SCHEMA_TRANS + @".MCS_INVENTORY A                                                                      
                                                                 WHERE    A.APP_TYPE = 'PRMT'";
        /// <summary>
        /// Base query for getMcsInventoryDtoInqforTripPermit. It already has a WHERE clause, and
        /// the method's optional filters and ORDER BY are appended to it.
        /// </summary>
        private static string GET_INVENTORY_DTOS_FOR_INQ_TRIP_PERMIT =
        @"SELECT A.* FROM " + SCHEMA_TRANS + @".MCS_INVENTORY A                                                                      
                                                                 WHERE    A.APP_TYPE = 'PMT'";
        private static string GET_MAX_YEAR_FOR_INV_TYPE = 
        @"SELECT COALESCE(MAX(PROD_EXP_CCYY),0) AS MAX_YEAR 
        FROM " + SCHEMA_TRANS + @".MCS_INVENTORY 
        WHERE PROD_TYPE = @PROD_TYPE ";
        #endregion

        /// <summary>
        /// DISTINCT removes duplicate user IDs. The &lt;&gt; '' test drops empty IDs, and a NULL
        /// USER_ID_INV also fails that test, so neither appears in the list.
        /// </summary>
        private static string SQL_GET_ALL_USER = "select distinct(USER_ID_INV)  from " + SCHEMA_TRANS + ".MCS_INVENTORY where USER_ID_INV <> ''";

    }
}
