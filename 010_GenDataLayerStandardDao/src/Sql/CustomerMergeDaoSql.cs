/*
 * Answers whether a customer account number exists in the enterprise client table and in the IRP,
 * IFTA, permit and fuel-tax client tables, whether bonds exist for it, and loads its permit, IFTA,
 * fuel-tax and available escrow records. Each public method opens its own connection through the
 * injected IDao, builds a parameterized command from one of the static SQL strings, reads the
 * result, then closes the reader, disposes the command and closes the connection in a finally
 * block. The five table checks and the bond check each turn a single COUNT(*) row into a boolean.
 * The three account loaders each read one joined row of the account table plus the latest
 * enterprise client row, and the IFTA and fuel-tax loaders hand that same row to rsToEntClientDto.
 * Failures are logged and rethrown as a plain Exception that keeps the original as its inner
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.FTAX;


namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements CustomerMergeDao on top of BasicDao without keeping per-call state in fields:
    /// every method holds its connection, command and reader in locals and releases them before
    /// returning or rethrowing.
    /// </summary>
    public class CustomerMergeDaoSql : BasicDao, CustomerMergeDao
    {
        /// <summary>
        /// The IDao given here is the only route to the database: every method uses it to get
        /// connections, create commands and parameters, and read typed column values, so a null
        /// IDao makes each method fail on its first call, and that failure is then wrapped like any
        /// other error.
        /// </summary>
        public CustomerMergeDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CustomerMergeDaoSql));
            // The initialized flag is raised only after the dao and the logger have both been
            // assigned.
            _isInitialized = true;
        }

        /// <summary>
        /// The static SQL strings are concatenated once, when the type is initialized, so the
        /// schema prefixes they embed stay fixed for the life of the process. Each count query
        /// aliases its result as COUNT because the check methods read that column by name.
        /// </summary>
        private static String SQL_CHECK_CLIENT = "SELECT COUNT(*) AS COUNT FROM " + SCHEMA_TRANS + ".MCS_CLIENT WHERE CAN=@CAN";
        private static String SQL_CHECK_IRP_CLIENT = "SELECT COUNT(*) AS COUNT FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT WHERE ACCOUNT_NBR=@ACCOUNT_NBR ";
        private static String SQL_CHECK_IFTA_CLIENT = "SELECT COUNT(*) AS COUNT FROM " + IftaSCHEMA_TRANS + ".MCS_IF_CLIENT WHERE CAN=@IFTACAN";
        /// <summary>
        /// Counts only the rows of the account that carry its highest ACCOUNT_UID. The result is
        /// zero when the account number is absent, and otherwise the number of rows sharing that
        /// latest UID, which checkAccountDtoPermits compares only against zero.
        /// </summary>
        private static String SQL_CHECK_PERMITS_CLIENT = " SELECT COUNT(*) AS COUNT FROM " + OOSCHEMA_TRANS +
            ".MCS_PERMIT_CLIENT A WHERE A.ACCOUNT_NBR = @PRMT_ACCOUNT_NBR " +
                " AND A.ACCOUNT_UID = (SELECT MAX(ACCOUNT_UID) FROM " + OOSCHEMA_TRANS + ".MCS_PERMIT_CLIENT WHERE ACCOUNT_NBR = A.ACCOUNT_NBR)";
        private static String SQL_CHECK_FUEL_TAX_CLIENT = "SELECT COUNT(*) AS COUNT FROM " + FuelTaxSCHEMA_TRANS + ".MCS_FT_CLIENT WHERE CAN=@FTAXCAN";
        /// <summary>
        /// The {0} placeholder is filled by String.Format in checkIfBondExistsForAccount with the
        /// condition text built from the license types, so this string is not runnable on its own,
        /// and any literal brace added to it would have to be doubled.
        /// </summary>
        private static String SQL_CHECK_IF_BOND_EXISTS_FOR_CAN = "SELECT COUNT(*) AS COUNT FROM " + SCHEMA_TRANS + ".MCS_BOND WHERE CAN=@CAN AND {0} ";
        private static String SQL_GET_PERMIT_DTO_FOR_CAN = "SELECT A.*,A.LAST_UPD_TS AS ACT_TS,A.LAST_UPD_USERID AS ACT_USERID, B.*,B.LAST_UPD_TS AS ENT_TS,B.LAST_UPD_USERID AS ENT_USERID,  B.MCS_COMMENT AS ENT_COMMENT, A.OFFICE_ID " +
                                                         " FROM " + OOSCHEMA_TRANS + ".MCS_PERMIT_CLIENT A, " + SCHEMA_TRANS + ".MCS_CLIENT B" +
                                                         "    WHERE A.ACCOUNT_NBR = B.CAN " +
                                                            "AND A.ACCOUNT_UID = (SELECT Max(ACCOUNT_UID)" +
                                                                                                                 " FROM    " + OOSCHEMA_TRANS + ".MCS_PERMIT_CLIENT" +
                                                                                                                 " WHERE  ACCOUNT_NBR = @ACCOUNT_NBR)" +
                                          "                AND B.UID1 = " +
                                          "                            ( " +
                                          "                              SELECT MAX(UID1)" +
                                          "                              FROM " + SCHEMA_TRANS + ".MCS_CLIENT " +
                                          "                              WHERE CAN = B.CAN" +
                                          "                             ) " +
                                          "                AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";

        private static String SQL_GET_IFTA_DTO_FOR_CAN = "SELECT A.*,A.MCS_COMMENT AS ACT_COMMENT,A.LAST_UPD_TS AS ACT_TS,A.LAST_UPD_USERID AS ACT_USERID, B.*,B.LAST_UPD_TS AS ENT_TS,B.LAST_UPD_USERID AS ENT_USERID,  B.MCS_COMMENT AS ENT_COMMENT, A.OFFICE_ID " +
                                                        " FROM " + IftaSCHEMA_TRANS + ".MCS_IF_CLIENT A, " + SCHEMA_TRANS + ".MCS_CLIENT B" +
                                                        "    WHERE A.CAN = B.CAN " +
                                                           "AND A.AC_SEQ_NBR = (SELECT Max(AC_SEQ_NBR)" +
                                                                                                                " FROM    " + IftaSCHEMA_TRANS + ".MCS_IF_CLIENT" +
                                                                                                                " WHERE  CAN = @CAN)" +
                                         "                AND B.UID1 = " +
                                         "                            ( " +
                                         "                              SELECT MAX(UID1)" +
                                         "                              FROM " + SCHEMA_TRANS + ".MCS_CLIENT " +
                                         "                              WHERE CAN = B.CAN" +
                                         "                             ) " +
                                         "                AND A.CAN = @CAN ";

        private static String SQL_GET_FUEL_TAX_DTO_FOR_CAN = "SELECT A.*,A.LAST_UPD_TS AS ACT_TS,A.LAST_UPD_USERID AS ACT_USERID, B.*,B.LAST_UPD_TS AS ENT_TS,B.LAST_UPD_USERID AS ENT_USERID,  B.MCS_COMMENT AS ENT_COMMENT, A.OFFICE_ID " +
                                                        " FROM " + FuelTaxSCHEMA_TRANS + ".MCS_FT_CLIENT A, " + SCHEMA_TRANS + ".MCS_CLIENT B" +
                                                        "    WHERE A.CAN = B.CAN " +
                                                           "AND A.AC_SEQ_NBR = (SELECT Max(AC_SEQ_NBR)" +
                                                                                                                " FROM    " + FuelTaxSCHEMA_TRANS + ".MCS_FT_CLIENT" +
                                                                                                                " WHERE  CAN = @CAN)" +
                                         "                AND B.UID1 = " +
                                         "                            ( " +
                                         "                              SELECT MAX(UID1)" +
                                         "                              FROM " + SCHEMA_TRANS + ".MCS_CLIENT " +
                                         "                              WHERE CAN = B.CAN" +
                                         "                             ) " +
                                         "                AND A.CAN = @CAN ";

        /// <summary>
        /// Every row this query returns has escrow status AVL. getMvCustCrEscrowDtosByCanAppType
        /// may append an APP_TYPE condition to the end of this string, so the string must keep
        /// ending inside its WHERE clause.
        /// </summary>
        private static String SQL_GET_ESCROW_BY_CAN_AND_APP = "SELECT * FROM " + SCHEMA_TRANS + ".MV_CUST_CR_ESCROW WHERE CAN=@CAN AND ESCROW_STAT_IND='AVL'";


        /**
           * This method is used to check whether CAN already exists in Ent Client Table or not
           * if exists Count gets >0
           * @param can
           * @return boolean
           * @throws DataException
           */
        public bool checkClientDetails(Int32 can)
        {
            // Each call runs its own connection, command and reader, so repeated calls share
            // nothing but the logger.
            logger.debug("Entering in CustomerMergeDaoSql.checkClientDetails()");
            IDbConnection conn = null;
            IDbCommand idbCommand = null;
            IDataReader ds = null;
            // count starts at -1, but only the boolean is returned. The flag stays false when no
            // COUNT row is read or the count is zero.
            Int32 count = -1;
            bool isIrpClt = false;
            try
            {

                conn = _daoImpl.getDatabaseConnection();
                idbCommand = _daoImpl.CreateIDbCommand(conn, SQL_CHECK_CLIENT);
                // A one-element parameter array that AddRange attaches to the command. The name
                // CAN binds the @CAN placeholder in SQL_CHECK_CLIENT, so the two must change
                // together.
                IDbDataParameter[] idbDataParam = {
		                                  idbCommand.CreateParameter() };
                _daoImpl.PopulateIDbDataParameter(idbDataParam[0], "CAN", can);
                _daoImpl.AddRange(idbCommand, idbDataParam);
                ds = idbCommand.ExecuteReader();
                if (ds.Read())
                {
                    // Convert.ToInt32 accepts whatever numeric type the provider returns for
                    // COUNT(*). For example, a count of 2 sets the flag to true and a count of 0
                    // leaves it false.
                    count = Convert.ToInt32(ds["COUNT"]);
                    if (count > 0)
                    {
                        isIrpClt = true;
                    }
                }
            }
            catch (DbException e)
            {
                logger.fatal("Excepton CustomerMergeDaoSql.checkClientDetails() - Exception : " + e);
                throw new Exception("Exception in CustomerMergeDaoSql.checkClientDetails()-" + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Ending of CustomerMergeDaoSql.checkClientDetails() - Exception : " + e, e);
                throw new Exception("Exception in CustomerMergeDaoSql.checkClientDetails()-" + e.Message, e);
            }
            finally
            {
                logger.debug("exiting CustomerMergeDaoSql.checkClientDetails()");
                if (ds != null) ds.Close();
                if (idbCommand != null) idbCommand.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of EntClientDaoSql.checkClientDetails()");
            return isIrpClt;
        }

        /**
         * Following method is to check whether IRP Client Exists or not
         * @param accountNO
         * @return count
         * @throws DataException
         */
        public Boolean checkIrpClientDto(Int32 accountNO)
        {
            logger.debug("entering CustomerMergeDaoSql.checkIrpClientDto()");
            IDbConnection conn = null;
            // count and the flag follow the same pattern as checkClientDetails: only a positive
            // count turns the flag on.
            Int32 count = -1;
            Boolean irpCltFlag = false;
            IDbCommand idbCommand = null;
            IDataReader ds = null;
            try
            {
                // The single parameter is named ACCOUNT_NBR to bind @ACCOUNT_NBR in
                // SQL_CHECK_IRP_CLIENT. It is added straight to the command's Parameters
                // collection instead of through AddRange.
                IDbDataParameter param = null;
                conn = _daoImpl.getDatabaseConnection();
                String sql = SQL_CHECK_IRP_CLIENT;
                idbCommand = _daoImpl.CreateIDbCommand(conn, sql);
                param = idbCommand.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(param, "ACCOUNT_NBR", accountNO);
                idbCommand.Parameters.Add(param);
                ds = idbCommand.ExecuteReader();
                if (ds.Read())
                {
                    // One COUNT row is expected. For example, three IRP rows for the account give
                    // a count of 3 and a true result.
                    count = Convert.ToInt32(ds["COUNT"]);
                    if (count > 0)
                    {
                        irpCltFlag = true;
                    }
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in CustomerMergeDaoSql.checkIrpClientDto() Exception @ " + e.Message, e);
                throw new Exception("Exception @ CustomerMergeDaoSql.checkIrpClientDto() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CustomerMergeDaoSql.checkIrpClientDto() Exception @ " + e.Message, e);
                throw new Exception("Exception @ CustomerMergeDaoSql.checkIrpClientDto() @ " + e.Message, e);
            }
            finally
            {
                // Unlike the other check methods, this finally block logs nothing; the exit
                // message is written only after it, on the normal return path.
                if (ds != null) ds.Close();
                if (idbCommand != null) idbCommand.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("exiting CustomerMergeDaoSql.checkIrpClientDto()");
            return irpCltFlag;
        }

        /**
         * This method is used to check whether can exists in IFTA table-Mcs_if_Client
         * @param canNbr
         * @return count
         * @throws DataException
         */
        public bool checkIftaClientDto(Int32 canNbr)
        {
            logger.debug("Entering in CustomerMergeDaoSql.checkIftaClientDto()");
            IDbConnection conn = null;
            IDbCommand idbCommand = null;
            IDataReader ds = null;
            // Same counting pattern: any count above zero means the number has at least one IFTA
            // client row.
            Int32 count = -1;
            bool isIfCltExist = false;
            try
            {

                conn = _daoImpl.getDatabaseConnection();
                idbCommand = _daoImpl.CreateIDbCommand(conn, SQL_CHECK_IFTA_CLIENT);
                IDbDataParameter[] idbDataParam = {
		                                  idbCommand.CreateParameter() };
                // The parameter is named IFTACAN because SQL_CHECK_IFTA_CLIENT uses @IFTACAN
                // rather than @CAN; renaming one requires renaming the other.
                _daoImpl.PopulateIDbDataParameter(idbDataParam[0], "IFTACAN", canNbr);
                _daoImpl.AddRange(idbCommand, idbDataParam);
                ds = idbCommand.ExecuteReader();
                if (ds.Read())
                {
                    // A count of zero, or no row at all, leaves the flag false, so a false result
                    // cannot tell an empty table from an absent number.
                    count = Convert.ToInt32(ds["COUNT"]);
                    if (count > 0)
                    {
                        isIfCltExist = true;
                    }
                }
            }
            catch (DbException e)
            {
                logger.fatal("Excepton CustomerMergeDaoSql.checkIftaClientDto() - Exception : " + e);
                throw new Exception("Exception in CustomerMergeDaoSql.checkIftaClientDto()-" + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Ending of CustomerMergeDaoSql.checkIftaClientDto() - Exception : " + e, e);
                throw new Exception("Exception in CustomerMergeDaoSql.checkIftaClientDto()-" + e.Message, e);
            }
            finally
            {
                logger.debug("exiting CustomerMergeDaoSql.checkIftaClientDto()");
                if (ds != null) ds.Close();
                if (idbCommand != null) idbCommand.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of CustomerMergeDaoSql.checkIftaClientDto()");
            return isIfCltExist;
        }

        /**
            *Following method is meant to list all the records in FuelTax Table to check whether
            *CAN exists or not 
            * .
            * @param canNbr
            * @return 
            * @throws DataException
            * 
            */
        public bool checkAccountDtoFTAX(Int32 canNbr)
        {
            logger.debug("Entering in CustomerMergeDaoSql.checkAccountDtoFTAX()");
            IDbConnection conn = null;
            IDbCommand idbCommand = null;
            IDataReader ds = null;
            // Same counting pattern, applied to the fuel-tax client table.
            Int32 count = -1;
            bool isCanExist = false;
            try
            {

                conn = _daoImpl.getDatabaseConnection();
                idbCommand = _daoImpl.CreateIDbCommand(conn, SQL_CHECK_FUEL_TAX_CLIENT);
                IDbDataParameter[] idbDataParam = {
		                                  idbCommand.CreateParameter() };
                // FTAXCAN matches the @FTAXCAN placeholder in SQL_CHECK_FUEL_TAX_CLIENT.
                _daoImpl.PopulateIDbDataParameter(idbDataParam[0], "FTAXCAN", canNbr);
                _daoImpl.AddRange(idbCommand, idbDataParam);
                ds = idbCommand.ExecuteReader();
                if (ds.Read())
                {
                    // Any positive count of fuel-tax client rows for the number returns true.
                    count = Convert.ToInt32(ds["COUNT"]);
                    if (count > 0)
                    {
                        isCanExist = true;
                    }
                }
            }
            catch (DbException e)
            {
                logger.fatal("Excepton CustomerMergeDaoSql.checkAccountDtoFTAX() - Exception : " + e);
                throw new Exception("Exception in CustomerMergeDaoSql.checkAccountDtoFTAX()-" + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Ending of CustomerMergeDaoSql.checkAccountDtoFTAX() - Exception : " + e, e);
                throw new Exception("Exception in CustomerMergeDaoSql.checkAccountDtoFTAX()-" + e.Message, e);
            }
            finally
            {
                logger.debug("exiting CustomerMergeDaoSql.checkAccountDtoFTAX()");
                if (ds != null) ds.Close();
                if (idbCommand != null) idbCommand.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of EntClientDaoSql.checkAccountDtoFTAX()");
            return isCanExist;
        }

        /**
         * This method list all the records in Permits Table to check whether
         * CAN exists or not 
         *
         * @param acountNO
         * @return
         * @throws DataException
         */
        public bool checkAccountDtoPermits(Int32 acountNO)
        {
            logger.debug("Entering in CustomerMergeDaoSql.checkAccountDtoPermits()");
            IDbConnection conn = null;
            IDbCommand idbCommand = null;
            IDataReader ds = null;
            Int32 count = -1;
            bool isCanExist = false;
            try
            {

                conn = _daoImpl.getDatabaseConnection();
                idbCommand = _daoImpl.CreateIDbCommand(conn, SQL_CHECK_PERMITS_CLIENT);
                IDbDataParameter[] idbDataParam = {
		                                  idbCommand.CreateParameter() };
                // PRMT_ACCOUNT_NBR binds only the outer filter. The inner MAX(ACCOUNT_UID)
                // subquery correlates on A.ACCOUNT_NBR and needs no parameter of its own.
                _daoImpl.PopulateIDbDataParameter(idbDataParam[0], "PRMT_ACCOUNT_NBR", acountNO);
                _daoImpl.AddRange(idbCommand, idbDataParam);
                ds = idbCommand.ExecuteReader();
                if (ds.Read())
                {
                    // For example, an account with permit rows of UID 3 and UID 5 counts only the
                    // row with UID 5, giving 1 and a true result. An unknown account number gives
                    // 0 and false.
                    count = Convert.ToInt32(ds["COUNT"]);
                    if (count > 0)
                    {
                        isCanExist = true;
                    }
                }
            }
            catch (DbException e)
            {
                logger.fatal("Excepton CustomerMergeDaoSql.checkAccountDtoPermits() - Exception : " + e);
                throw new Exception("Exception in CustomerMergeDaoSql.checkAccountDtoPermits()-" + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Ending of CustomerMergeDaoSql.checkAccountDtoPermits() - Exception : " + e, e);
                throw new Exception("Exception in CustomerMergeDaoSql.checkAccountDtoPermits()-" + e.Message, e);
            }
            finally
            {
                logger.debug("exiting CustomerMergeDaoSql.checkAccountDtoPermits()");
                if (ds != null) ds.Close();
                if (idbCommand != null) idbCommand.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of EntClientDaoSql.checkAccountDtoPermits()");
            return isCanExist;
        }


        /**
         * This method is used to check whether a bond exists for a Can-NRS AK08
         * @param acountNO
         * @param licenseTypes
         * @return
         * @throws DataException
         */
        public Boolean checkIfBondExistsForAccount(Int32 acountNO, String[] licenseTypes)
        {
            logger.debug("Entering in CustomerMergeDaoSql.checkIfBondExistsForAccount()");
            IDbConnection conn = null;
            IDbCommand idbCommand = null;
            IDataReader ds = null;
            Int32 count = -1;
            Boolean isBondExist = false;
            try
            {

                conn = _daoImpl.getDatabaseConnection();
                String stQuery = String.Empty;
                // String.Format puts whatever addQueryArray returns for LICENSE_TYPE after the AND
                // in the WHERE clause. The only bound parameter is @CAN, so the inserted text has
                // to form a complete condition by itself.
                stQuery = String.Format(SQL_CHECK_IF_BOND_EXISTS_FOR_CAN, _daoImpl.addQueryArray("LICENSE_TYPE", licenseTypes));
                idbCommand = _daoImpl.CreateIDbCommand(conn, stQuery);
                // Exactly one parameter slot is created. Adding another @ placeholder to the query
                // would mean raising this count and populating the new slot in the same order.
                IDbDataParameter[] idbDataParam = _daoImpl.CreateIDbDataParameter(idbCommand, 1);

                int i = 0;
                // i++ moves to the next slot after filling the CAN parameter. With one slot, i
                // ends at 1.
                _daoImpl.PopulateIDbDataParameter(idbDataParam[i++], "CAN", acountNO);
                _daoImpl.AddRange(idbCommand, idbDataParam);
                ds = idbCommand.ExecuteReader();
                if (ds.Read())
                {
                    // A count above zero means at least one bond row matches both the CAN and the
                    // license-type condition.
                    count = Convert.ToInt32(ds["COUNT"]);
                    if (count > 0)
                    {
                        isBondExist = true;
                    }
                }
            }
            catch (DbException e)
            {
                logger.fatal("Excepton CustomerMergeDaoSql.checkIfBondExistsForAccount() - Exception : " + e);
                throw new Exception("Exception in CustomerMergeDaoSql.checkIfBondExistsForAccount()-" + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Ending of CustomerMergeDaoSql.checkIfBondExistsForAccount() - Exception : " + e, e);
                throw new Exception("Exception in CustomerMergeDaoSql.checkIfBondExistsForAccount()-" + e.Message, e);
            }
            finally
            {
                logger.debug("exiting CustomerMergeDaoSql.checkIfBondExistsForAccount()");
                if (ds != null) ds.Close();
                if (idbCommand != null) idbCommand.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of EntClientDaoSql.checkIfBondExistsForAccount()");
            return isBondExist;
        }


        /**
         * Following method is to retrieve the dto for can from McsPermitClientAccountDto
         * 
         * @param accountNo
         * @return AccountDto
         * @throws DataException
         * 
         */
        public ODAccountDto getPermitAccountDtoForCan(Int32 accountNo)
        {
            logger.debug("Entering in CustomerMergeDaoSql.getPermitAccountDtoForCan()");
            IDbConnection conn = null;
            IDbCommand idbCommand = null;
            IDataReader ds = null;
            // The result objects are created before the query runs, so a non-null ODAccountDto is
            // returned even when no row matches. In that case its fields keep their defaults and
            // no EntClientDto is attached.
            ODAccountDto odAccountDto = new ODAccountDto();
            EntClientDto entClientDto = new EntClientDto();
            BusinessClientDto bussClientDto = new BusinessClientDto();

            try
            {

                conn = _daoImpl.getDatabaseConnection();
                idbCommand = _daoImpl.CreateIDbCommand(conn, SQL_GET_PERMIT_DTO_FOR_CAN);
                IDbDataParameter[] idbDataParam = {
		                                  idbCommand.CreateParameter() };
                // One parameter named ACCOUNT_NBR supplies both occurrences of @ACCOUNT_NBR in
                // SQL_GET_PERMIT_DTO_FOR_CAN: the latest-UID subquery and the outer filter.
                _daoImpl.PopulateIDbDataParameter(idbDataParam[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.AddRange(idbCommand, idbDataParam);
                ds = idbCommand.ExecuteReader();

                // Only the first row returned by the reader is mapped; any further rows are
                // ignored.
                if (ds.Read())
                {
                    odAccountDto.AccountNbr = _daoImpl.getIntValue(ds, "ACCOUNT_NBR");
                    odAccountDto.AccountUID = _daoImpl.getIntValue(ds, "ACCOUNT_UID");
                    odAccountDto.AcStatEffDt = _daoImpl.getDateTimeValue(ds, "AC_STAT_EFF_DT");
                    odAccountDto.AcStatusInd = _daoImpl.getStringValue(ds, "AC_STAT_IND");
                    odAccountDto.BlanketF = _daoImpl.getStringValue(ds, "BLANKET_F");
                    // The client number and client UID come from the permit table's own MCS_CAN
                    // and MCS_CLIENT_UID columns, not from the joined client row.
                    odAccountDto.CAN = _daoImpl.getIntValue(ds, "MCS_CAN");
                    odAccountDto.CANUID = _daoImpl.getIntValue(ds, "MCS_CLIENT_UID");
                    odAccountDto.Comment = _daoImpl.getStringValue(ds, "MCS_COMMENT");
                    odAccountDto.EscrAllowedF = _daoImpl.getStringValue(ds, "ESCROW_ALLOWED_F");
                    odAccountDto.LastUpdTs = _daoImpl.getDateTimeValue(ds, "LAST_UPD_TS");
                    odAccountDto.LastUpdUserId = _daoImpl.getStringValue(ds, "LAST_UPD_USERID");
                    odAccountDto.MonthlyBill = _daoImpl.getStringValue(ds, "MONTHLY_BILL");
                    odAccountDto.PermitAppType = _daoImpl.getStringValue(ds, "PERMIT_APP_TYPE");
                    odAccountDto.PreIssueF = _daoImpl.getStringValue(ds, "PRE_ISSUE_F");
                    odAccountDto.RefToEscrF = _daoImpl.getStringValue(ds, "REFUND_TO_ESCROW_F");
                    odAccountDto.TIN = _daoImpl.getIntValue(ds, "TIN");
                    odAccountDto.TINType = _daoImpl.getStringValue(ds, "TIN_TYPE");
                    odAccountDto.USDOTNo = _daoImpl.getIntValue(ds, "USDOT_NBR");
                    odAccountDto.ViolationF = _daoImpl.getStringValue(ds, "OTHER_VIOLATION_F");
                    odAccountDto.VoidDate = _daoImpl.getDateTimeValue(ds, "VOID_DT");
                    odAccountDto.VoidF = _daoImpl.getStringValue(ds, "VOID_F");
                    odAccountDto.VoidReason = _daoImpl.getStringValue(ds, "VOID_REASON");

                    odAccountDto.BatchF = _daoImpl.getStringValue(ds, "BATCH_F");
                    // PREPAID_THRESHOLD is the only column here read as a decimal.
                    odAccountDto.PrepaidThreshold = _daoImpl.getDecimalValue(ds, "PREPAID_THRESHOLD");
                    odAccountDto.WorkStationId = _daoImpl.getStringValue(ds, "WORKSTATION_ID");

                    // The attached EntClientDto holds only a fresh BusinessClientDto. No client
                    // columns from the row are copied into it here, unlike the IFTA and fuel-tax
                    // loaders, which call rsToEntClientDto.
                    odAccountDto.EntclientDto = entClientDto;
                    entClientDto.setBussClient(bussClientDto);

                }
            }
            catch (DbException e)
            {
                logger.fatal("Excepton CustomerMergeDaoSql.getPermitAccountDtoForCan() - Exception : " + e);
                throw new Exception("Exception in CustomerMergeDaoSql.getPermitAccountDtoForCan()-" + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Ending of CustomerMergeDaoSql.getPermitAccountDtoForCan() - Exception : " + e, e);
                throw new Exception("Exception in CustomerMergeDaoSql.getPermitAccountDtoForCan()-" + e.Message, e);
            }
            finally
            {
                logger.debug("exiting CustomerMergeDaoSql.getPermitAccountDtoForCan()");
                if (ds != null) ds.Close();
                if (idbCommand != null) idbCommand.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of EntClientDaoSql.getPermitAccountDtoForCan()");
            return odAccountDto;
        }

        /**
         * To Fetch the data for particular Can from sql table
         * @param can
         * @return ifClientDto
         * @throws DataException
         */
        public IfClientDto getIftaAccountDtoForCan(Int32 can)
        {
            logger.debug("Entering in CustomerMergeDaoSql.getIftaAccountDtoForCan()");
            IDbConnection conn = null;
            IDbCommand idbCommand = null;
            IDataReader ds = null;
            // Created up front, so the method returns a non-null IfClientDto even when no row
            // matches. setEntClientDto is then never called on it.
            IfClientDto ifClientDto = new IfClientDto();
            EntClientDto entClientDto = new EntClientDto();
            BusinessClientDto bussClientDto = new BusinessClientDto();

            try
            {

                conn = _daoImpl.getDatabaseConnection();
                idbCommand = _daoImpl.CreateIDbCommand(conn, SQL_GET_IFTA_DTO_FOR_CAN);
                IDbDataParameter[] idbDataParam = {
		                                  idbCommand.CreateParameter() };
                // The single CAN parameter binds every @CAN in SQL_GET_IFTA_DTO_FOR_CAN, including
                // the one inside the MAX(AC_SEQ_NBR) subquery.
                _daoImpl.PopulateIDbDataParameter(idbDataParam[0], "CAN", can);
                _daoImpl.AddRange(idbCommand, idbDataParam);
                ds = idbCommand.ExecuteReader();
                if (ds.Read())
                {
                    ifClientDto.Can = _daoImpl.getIntValue(ds, "CAN");
                    ifClientDto.AccountSeq = _daoImpl.getIntValue(ds, "AC_SEQ_NBR");
                    ifClientDto.AcStatusInd = _daoImpl.getStringValue(ds, "AC_STAT_IND");
                    ifClientDto.PrvIfLic = _daoImpl.getStringValue(ds, "PRV_IF_LIC_F");
                    ifClientDto.PrvIfJurLic = _daoImpl.getStringValue(ds, "PRV_IF_JUR");
                    // The prior-license and suspension year columns are read as shorts through
                    // getShortValue.
                    ifClientDto.PrvIfJurLicYr = _daoImpl.getShortValue(ds, "PRV_IF_JUR_CCYY");
                    ifClientDto.PrvIfSus = _daoImpl.getStringValue(ds, "PRV_IF_SUSP_F");
                    ifClientDto.PrvIfJurSus = _daoImpl.getStringValue(ds, "PRV_IF_JUR_SUSP");
                    ifClientDto.PrvIfJurSusYr = _daoImpl.getShortValue(ds, "PRV_JUR_SUSP_CCYY");
                    // MCS_COMMENT is read by its plain name here, while rsToEntClientDto takes the
                    // client comment from the ENT_COMMENT alias.
                    ifClientDto.Comment = _daoImpl.getStringValue(ds, "MCS_COMMENT");
                    ifClientDto.AcStatEffDt = _daoImpl.getDateTimeValue(ds, "AC_STAT_EFF_DT");
                    ifClientDto.LastUpdTs = _daoImpl.getDateTimeValue(ds, "LAST_UPD_TS");
                    ifClientDto.LastUpdUserId = _daoImpl.getStringValue(ds, "LAST_UPD_USERID");
                    ifClientDto.OfficeId = _daoImpl.getStringValue(ds, "OFFICE_ID");
                    ifClientDto.WorkstationId = _daoImpl.getStringValue(ds, "WORKSTATION_ID");
                    ifClientDto.OldAccountNbr = _daoImpl.getIntValue(ds, "OLD_ACCOUNT_NBR");

                    // rsToEntClientDto reads the same current row, so it must run while the reader
                    // is still positioned on it and before the finally block closes the reader.
                    // Its result replaces the EntClientDto created at the top.
                    entClientDto = rsToEntClientDto(ds);
                    ifClientDto.setEntClientDto(entClientDto);

                }
            }
            catch (DbException e)
            {
                logger.fatal("Excepton CustomerMergeDaoSql.getIftaAccountDtoForCan() - Exception : " + e);
                throw new Exception("Exception in CustomerMergeDaoSql.getIftaAccountDtoForCan()-" + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Ending of CustomerMergeDaoSql.getIftaAccountDtoForCan() - Exception : " + e, e);
                throw new Exception("Exception in CustomerMergeDaoSql.getIftaAccountDtoForCan()-" + e.Message, e);
            }
            finally
            {
                logger.debug("exiting CustomerMergeDaoSql.getIftaAccountDtoForCan()");
                if (ds != null) ds.Close();
                if (idbCommand != null) idbCommand.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of EntClientDaoSql.getIftaAccountDtoForCan()");
            return ifClientDto;
        }

        /**
         * To Fetch the data for particular Can from sql table
         * @param can
         * @return FtClientDto
         * @throws DataException
         */
        public FtClientDto getFTAXAccountDtoForCan(Int32 can)
        {
            logger.debug("Entering in CustomerMergeDaoSql.getFTAXAccountDtoForCan()");
            IDbConnection conn = null;
            IDbCommand idbCommand = null;
            IDataReader ds = null;
            // Same up-front creation as the other loaders: the result is never null, and it has no
            // client attached when no row matches.
            FtClientDto ftaxClientDto = new FtClientDto();
            EntClientDto entClientDto = new EntClientDto();
            BusinessClientDto bussClientDto = new BusinessClientDto();

            try
            {

                conn = _daoImpl.getDatabaseConnection();
                idbCommand = _daoImpl.CreateIDbCommand(conn, SQL_GET_FUEL_TAX_DTO_FOR_CAN);
                IDbDataParameter[] idbDataParam = {
		                                  idbCommand.CreateParameter() };
                // The CAN parameter binds both @CAN occurrences in SQL_GET_FUEL_TAX_DTO_FOR_CAN.
                _daoImpl.PopulateIDbDataParameter(idbDataParam[0], "CAN", can);
                _daoImpl.AddRange(idbCommand, idbDataParam);
                ds = idbCommand.ExecuteReader();
                if (ds.Read())
                {
                    ftaxClientDto.Can = _daoImpl.getIntValue(ds, "CAN");
                    ftaxClientDto.AccountSeq = _daoImpl.getIntValue(ds, "AC_SEQ_NBR");
                    ftaxClientDto.AcStatusInd = _daoImpl.getStringValue(ds, "AC_STAT_IND");
                    ftaxClientDto.AcStatEffDt = _daoImpl.getDateTimeValue(ds, "AC_STAT_EFF_DT");
                    ftaxClientDto.LastUpdTs = _daoImpl.getDateTimeValue(ds, "LAST_UPD_TS");
                    ftaxClientDto.LastUpdUserId = _daoImpl.getStringValue(ds, "LAST_UPD_USERID");
                    ftaxClientDto.OfficeId = _daoImpl.getStringValue(ds, "OFFICE_ID");
                    ftaxClientDto.WorkstationId = _daoImpl.getStringValue(ds, "WORKSTATION_ID");

                    // The client part is built from the same joined row, using the ENT_ aliases
                    // the fuel-tax query defines.
                    entClientDto = rsToEntClientDto(ds);
                    ftaxClientDto.setEntClientDto(entClientDto);

                }
            }
            catch (DbException e)
            {
                logger.fatal("Excepton CustomerMergeDaoSql.getFTAXAccountDtoForCan() - Exception : " + e);
                throw new Exception("Exception in CustomerMergeDaoSql.getFTAXAccountDtoForCan()-" + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Ending of CustomerMergeDaoSql.getFTAXAccountDtoForCan() - Exception : " + e, e);
                throw new Exception("Exception in CustomerMergeDaoSql.getFTAXAccountDtoForCan()-" + e.Message, e);
            }
            finally
            {
                logger.debug("exiting CustomerMergeDaoSql.getFTAXAccountDtoForCan()");
                if (ds != null) ds.Close();
                if (idbCommand != null) idbCommand.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of EntClientDaoSql.getFTAXAccountDtoForCan()");
            return ftaxClientDto;
        }

        /**
         * Generates EntClientDto from the resultset row with the Id values set
         *
         * @param rs - result set
         * @return EntClientDto
         * @throws DataException
         */
        public EntClientDto rsToEntClientDto(IDataReader rs)
        {
            // Returns null only when the reader itself is null. Otherwise it maps the reader's
            // current row, so the caller must already have called Read and got true.
            EntClientDto entClientDto = null;
            if (rs != null)
            {
                entClientDto = new EntClientDto();
                // In the IFTA and fuel-tax joins this CAN equals the account table's CAN, because
                // the queries join on it.
                entClientDto.setCan(_daoImpl.getIntValue(rs, "CAN"));
                // UID1 is the client-table key that the joining queries restrict to its maximum
                // for the CAN.
                entClientDto.setUid(_daoImpl.getIntValue(rs, "UID1"));
                // Null string columns read directly from the reader become a single space. For
                // example, a null TIN_TYPE is stored as " ".
                entClientDto.setTinType(rs["TIN_TYPE"] == System.DBNull.Value ? " " : Convert.ToString(rs["TIN_TYPE"]));
                entClientDto.setTin(_daoImpl.getIntValue(rs, "TIN"));
                entClientDto.setClientAppType(rs["CLIENT_APP_TYPE"] == System.DBNull.Value ? " " : Convert.ToString(rs["CLIENT_APP_TYPE"]));
                entClientDto.setClientStatus(rs["CLIENT_STATUS"] == System.DBNull.Value ? " " : Convert.ToString(rs["CLIENT_STATUS"]));
                entClientDto.setDupCan(_daoImpl.getIntValue(rs, "DUP_CAN"));
                entClientDto.setClientType(rs["CLIENT_TYPE"] == System.DBNull.Value ? " " : Convert.ToString(rs["CLIENT_TYPE"]));
                entClientDto.setUsdotNo(_daoImpl.getIntValue(rs, "USDOT_NBR"));
                // ENT_TS, ENT_USERID and ENT_COMMENT are aliases defined by the join queries, so
                // this method needs a reader whose query defines them.
                entClientDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "ENT_TS"));
                entClientDto.setLastUpdUserId(rs["ENT_USERID"] == System.DBNull.Value ? " " : Convert.ToString(rs["ENT_USERID"]));
                // Unlike the other directly read strings, a null comment becomes an empty string
                // rather than a space.
                entClientDto.setComment(rs["ENT_COMMENT"] == System.DBNull.Value ? "" : Convert.ToString(rs["ENT_COMMENT"]));
                // The same LEGACY_IRP_NBR value is stored through two different setters.
                entClientDto.setIrpLegacyNbr(_daoImpl.getIntValue(rs, "LEGACY_IRP_NBR"));
                entClientDto.setLegacyIRPNo(_daoImpl.getIntValue(rs, "LEGACY_IRP_NBR"));
                entClientDto.setCash_Only_F(_daoImpl.getStringValue(rs, "CASH_ONLY_F"));
                // Null dates are replaced with DateTime.MinValue before getDateTimeValue is
                // called, so MinValue stands for a missing date in these fields.
                entClientDto.setBadCheckLastDate(rs["BAD_CHECK_LAST_DT"] == System.DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "BAD_CHECK_LAST_DT"));
                entClientDto.setPenalty_YR_QTR(_daoImpl.getStringValue(rs, "IF_PENALTY_WAIVED_YR_QTR"));
                entClientDto.setIR_Last_Date(rs["IR_LAST_WAIVED_DT"] == System.DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "IR_LAST_WAIVED_DT"));
                entClientDto.setRefundToEscrow_F(_daoImpl.getStringValue(rs, "REFUND_TO_ESCROW_F"));
                entClientDto.setESCROW_ALLOWED_F(_daoImpl.getStringValue(rs, "ESCROW_ALLOWED_F"));
                // The bankruptcy start date is set through a property and the end date through a
                // setter, but both apply the same MinValue rule for nulls.
                entClientDto.BankRPCT_StartDate = rs["BANKRPTCY_START_DT"] == System.DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "BANKRPTCY_START_DT");
                entClientDto.setBankRPCT_EndDate(rs["BANKRPTCY_END_DT"] == System.DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "BANKRPTCY_END_DT"));
                entClientDto.setContactSupervisorF(rs["CONTACT_SUPERVISOR_F"] == System.DBNull.Value ? " " : Convert.ToString(rs["CONTACT_SUPERVISOR_F"]));
                entClientDto.setRecordRetentionF(rs["RECORD_RETENTION_F"] == System.DBNull.Value ? " " : Convert.ToString(rs["RECORD_RETENTION_F"]));
                entClientDto.setRetentionDate(rs["RETENTION_DT"] == System.DBNull.Value ? DateTime.MinValue : _daoImpl.getDateTimeValue(rs, "RETENTION_DT"));
                entClientDto.setNSFFlag(_daoImpl.getStringValue(rs, "NSF_F"));
                // carrierType is assigned as a field rather than through a setter.
                entClientDto.carrierType = _daoImpl.getStringValue(rs, "CARRIER_TYPE");
            }
            return entClientDto;
        }

        /*This method retrieves the Escrow record by CAN,AppType and ESCROW_STAT_IND = AVL */
        public List<MvCustCrEscrowDto> getMvCustCrEscrowDtosByCanAppType(int can, string appType)
        {
            logger.debug("Entering CustomerMergeDaoSql.getMvCustCrEscrowDtosByCanAppType()");
            var mvCustCrEscrowDtos = new List<MvCustCrEscrowDto>();
            IDbConnection conn = null;
            IDbCommand idbCommand = null;
            IDataReader dr = null;
            int i = 0;
            string stQuery = string.Empty;
            // paramCount starts at 1 for @CAN and becomes 2 when appType is not blank. The same
            // isNotBlank test guards both the SQL suffix and the second parameter, so the
            // placeholders and the parameter array stay in step.
            int paramCount = 1;
            try
            {
                if (StringUtil.isNotBlank(appType))
                {
                    paramCount++;
                    stQuery = stQuery + " and APP_TYPE=@APP_TYPE";
                }
                conn = _daoImpl.getDatabaseConnection();
                // For example, an appType of "X" gives the base query plus " and
                // APP_TYPE=@APP_TYPE" with two parameters. A null or blank appType keeps only the
                // CAN and AVL filters, so available escrow rows of every application type are
                // returned.
                String sql = SQL_GET_ESCROW_BY_CAN_AND_APP + stQuery;
                idbCommand = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] dataParam = _daoImpl.CreateIDbDataParameter(idbCommand, paramCount);
                // i++ fills the slots in placeholder order: CAN first, then APP_TYPE when present.
                _daoImpl.PopulateIDbDataParameter(dataParam[i++], "CAN", can);
                if (StringUtil.isNotBlank(appType))
                {
                    _daoImpl.PopulateIDbDataParameter(dataParam[i++], "APP_TYPE", appType);
                }
                _daoImpl.AddRange(idbCommand, dataParam);
                dr = idbCommand.ExecuteReader();
                // Every row becomes one DTO in reader order. When nothing matches, an empty,
                // non-null list is returned.
                while (dr.Read())
                {
                    mvCustCrEscrowDtos.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Ending of CustomerMergeDaoSql.getMvCustCrEscrowDtosByCanAppType() - Exception : " + e, e);
                throw new Exception("Exception in CustomerMergeDaoSql.getMvCustCrEscrowDtosByCanAppType()-" + e.Message, e);
            }
            finally
            {
                logger.debug("exiting CustomerMergeDaoSql.getMvCustCrEscrowDtosByCanAppType()");
                if (dr != null) dr.Close();
                if (idbCommand != null) idbCommand.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of CustomerMergeDaoSql.getMvCustCrEscrowDtosByCanAppType()");
            return mvCustCrEscrowDtos;
        }

        /* This method converts the result set to a MvCustCrEscrowDto object  */
        private MvCustCrEscrowDto rsToDto(IDataReader dr)
        {
            // Maps the reader's current row; a null reader yields null instead of a DTO.
            MvCustCrEscrowDto mvCustCrEscrowDto = null;
            if (dr != null)
            {
                mvCustCrEscrowDto = new MvCustCrEscrowDto();
                mvCustCrEscrowDto.AppType = _daoImpl.getStringValue(dr, "APP_TYPE");
                mvCustCrEscrowDto.Can = _daoImpl.getIntValue(dr, "CAN");
                mvCustCrEscrowDto.CrAmtCur = _daoImpl.getDecimalValue(dr, "CR_AMT_CUR");
                mvCustCrEscrowDto.CrAmtPrev = _daoImpl.getDecimalValue(dr, "CR_AMT_PREV");
                mvCustCrEscrowDto.CrDt = _daoImpl.getDateTimeValue(dr, "CR_DT");
                mvCustCrEscrowDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvCustCrEscrowDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mvCustCrEscrowDto.EscrowNbr = _daoImpl.getIntValue(dr, "ESCROW_NBR");
                mvCustCrEscrowDto.EscrowPayType = _daoImpl.getStringValue(dr, "ESCROW_PAY_TYPE");
                mvCustCrEscrowDto.EscrowStatInd = _daoImpl.getStringValue(dr, "ESCROW_STAT_IND");
                // FINANCIAL_TRANS, SESSION_NBR and SRVC_TRANS_ID are read with
                // getIntValueNullable, while the other integer columns use getIntValue.
                mvCustCrEscrowDto.FinTransId = _daoImpl.getIntValueNullable(dr, "FINANCIAL_TRANS");
                mvCustCrEscrowDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvCustCrEscrowDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvCustCrEscrowDto.PayRefId = _daoImpl.getIntValue(dr, "PAY_REF_ID");
                mvCustCrEscrowDto.PrePayInd = _daoImpl.getStringValue(dr, "PRE_PAY_IND");
                mvCustCrEscrowDto.PrePaySessionId = _daoImpl.getIntValue(dr, "PRE_PAY_SESSION_NBR");
                mvCustCrEscrowDto.RefundInd = _daoImpl.getStringValue(dr, "REFUND_IND");
                mvCustCrEscrowDto.TransDt = _daoImpl.getDateTimeValue(dr, "TRANS_DT");
                mvCustCrEscrowDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mvCustCrEscrowDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mvCustCrEscrowDto.SessionNbr = _daoImpl.getIntValueNullable(dr, "SESSION_NBR");
                mvCustCrEscrowDto.SrvcTransId = _daoImpl.getIntValueNullable(dr, "SRVC_TRANS_ID");
                mvCustCrEscrowDto.EscrowReason = _daoImpl.getStringValue(dr, "ESCROW_REASON");
            }
            return mvCustCrEscrowDto;
        }


    }
}
