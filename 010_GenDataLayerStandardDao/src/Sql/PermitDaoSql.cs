/*
 * Reads and writes permit rows in the MCS_PMT_PERMIT table of the transaction schema using T-SQL,
 * through an injected IDao that supplies connections, commands, parameters and typed column
 * readers. Each public method opens its own connection, starts from one of the SQL text fields
 * (sometimes extended with appended AND conditions and an ORDER BY), binds parameters into an
 * array sized in advance, executes, and closes the connection in finally. Single-row and list
 * lookups share rsToDto to turn the current reader row into a PermitDto. The paged search methods
 * hand the built SQL to _daoImpl for counting and paging, and they count only when the caller
 * passes -1. Failures are logged at fatal level and rethrown as DaoException, except in the
 * hand-written permit report, which has no catch.
 */
#region Directives
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using System;
using System.Data;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Vo.Enterprise;
using System.Collections;
using Utility.Standard.Resources;

#endregion

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// This is a PermitDao implementation specific to SQL DATABASE
    /// for accessing  PERMIT table
    /// </summary>
    public class PermitDaoSql : BasicDao, PermitDao
    {
        #region SQLS

        private string GET_PERMIT_NBR_SEQUENCE = "";

        /// <summary>
        /// Lists 46 columns, each with an @ placeholder of the same name. insertPermit creates
        /// exactly 46 parameters and fills them by fixed array index, so adding or removing a
        /// column here means changing that array size and its index sequence too. The seven key
        /// columns (PERMIT_NBR through SUP_NBR) come first, and updatePermit fills its own 46-slot
        /// array in the same order.
        /// </summary>
        private String INSERT_PERMIT = "INSERT INTO " + SCHEMA_TRANS + @".MCS_PMT_PERMIT
            (PERMIT_NBR,
             PERMIT_TYPE,
             PERMIT_CCYY,
             CAN,
             FL_NBR,
             FL_EXP_CCYY,
             SUP_NBR,
             INVOICE_NBR,
             PERMIT_ISSUE_TS,
             REQUESTOR,
             PERMIT_EFF_DT,
             PERMIT_EXP_DT,
             LESSOR,
             CREATE_TS,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             CREATE_USERID,
             OFFICE_ID,
             ID_VIEWED,
             IDENTIFICATION_DETAILS,
             DISABLED_VEH_ID,
             WORKSTATION_ID,
             USDOT_NO,
             EMAIL_ADDR,
             FAX,
             ORIGIN,
	         DESTINATION,
             DURATION,
	         NUM_OF_PERMITS,
	         HAND_ISSUED_F,
	         HAND_ISSUED_NBR,
	         EXEMPTION_TYPE,
	         COMMODITY,
	         CITATION_NBR,
	         DRIVER_NAME,
	         OVERWEIGHT_AMT,
	         OVERWEIGHT_TYPE,
	         PERMIT_STATUS,
	         PREVIOUS_PERMIT_NBR,
             MANIFEST_NBR,
             EPA_NBR,
             SHIPPING_NAME,
             BADGE_NBR,
             PERMIT_LOC_ID,
             VENDOR_F,
             WGT_INCREASED_TO)
VALUES      (@PERMIT_NBR,
             @PERMIT_TYPE,
             @PERMIT_CCYY,
             @CAN,
             @FL_NBR,
             @FL_EXP_CCYY,
             @SUP_NBR,
             @INVOICE_NBR,
             @PERMIT_ISSUE_TS,
             @REQUESTOR,
             @PERMIT_EFF_DT,
             @PERMIT_EXP_DT,
             @LESSOR,
             @CREATE_TS,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @CREATE_USERID,
             @OFFICE_ID,
             @ID_VIEWED,
             @IDENTIFICATION_DETAILS,
             @DISABLED_VEH_ID,
             @WORKSTATION_ID,
             @USDOT_NO,
             @EMAIL_ADDR,
             @FAX,
             @ORIGIN,
	         @DESTINATION,
             @DURATION,
	         @NUM_OF_PERMITS,
	         @HAND_ISSUED_F,
	         @HAND_ISSUED_NBR,
	         @EXEMPTION_TYPE,
	         @COMMODITY,
	         @CITATION_NBR,
	         @DRIVER_NAME,
	         @OVERWEIGHT_AMT,
	         @OVERWEIGHT_TYPE,
	         @PERMIT_STATUS,
	         @PREVIOUS_PERMIT_NBR,
             @MANIFEST_NBR,
             @EPA_NBR,
             @SHIPPING_NAME,
             @BADGE_NBR,
             @PERMIT_LOC_ID,
             @VENDOR_F,
             @WGT_INCREASED_TO)";

        /// <summary>
        /// Matches on PERMIT_NBR, PERMIT_TYPE, PERMIT_CCYY, CAN and SUP_NBR. FL_NBR and FL_EXP_CCYY
        /// are not part of the condition, and getPermitDto maps only the first row the reader
        /// returns, so any further matching rows are ignored.
        /// </summary>
        private String GET_PERMIT_DTO = "SELECT *\r\n                FROM " + SCHEMA_TRANS + @".MCS_PMT_PERMIT
                WHERE PERMIT_NBR=@PERMIT_NBR
                AND PERMIT_TYPE =@PERMIT_TYPE
                AND PERMIT_CCYY =@PERMIT_CCYY
                AND CAN         =@CAN
                AND SUP_NBR     =@SUP_NBR";

        /// <summary>
        /// Lookup by permit number alone, with no status, type or year condition and no ORDER BY.
        /// The caller gets whichever matching row the reader returns first.
        /// </summary>
        private String GET_PERMIT_DTO_BY_PERMIT_NBR = "SELECT *\r\n                FROM " + SCHEMA_TRANS + @".MCS_PMT_PERMIT
                WHERE PERMIT_NBR=@PERMIT_NBR";

        /// <summary>
        /// The same lookup restricted to PERMIT_STATUS 'A', the status value that every other
        /// active-permit query in this class also tests.
        /// </summary>
        private String GET_ACTIVE_PERMIT_DTO_BY_PERMIT_NBR = "SELECT *\r\n                FROM " + SCHEMA_TRANS + @".MCS_PMT_PERMIT
                WHERE PERMIT_NBR=@PERMIT_NBR and PERMIT_STATUS='A'";

        /// <summary>
        /// Base text for getActivePermitDtoForPermitCredit. That method appends optional
        /// issue-timestamp bounds with AND, so this text must keep ending in a WHERE condition that
        /// an AND can follow.
        /// </summary>
        private String GET_ACTIVE_PERMIT_DTO_BY_PERMIT_NBR_FOR_PERMIT_CREDIT = "SELECT *\r\n                FROM " + SCHEMA_TRANS + @".MCS_PMT_PERMIT
                WHERE PERMIT_NBR=@PERMIT_NBR and PERMIT_STATUS='A'";
        /// <summary>
        /// Deletes by six columns. PERMIT_CCYY is not among them, so every row sharing the other
        /// six values is removed, whatever its permit year.
        /// </summary>
        private String DELETE_PERMIT = "DELETE " + SCHEMA_TRANS + @".MCS_PMT_PERMIT WHERE PERMIT_NBR=@PERMIT_NBR AND PERMIT_TYPE=@PERMIT_TYPE
                    AND CAN=@CAN AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND SUP_NBR=@SUP_NBR";

        /// <summary>
        /// Rewrites every non-key column from the DTO, including CREATE_TS and CREATE_USERID. The
        /// seven key columns appear only in the WHERE clause, so this statement locates the row by
        /// them and never changes them.
        /// </summary>
        private String UPDATE_PERMIT = "UPDATE " + SCHEMA_TRANS + @".MCS_PMT_PERMIT
                                        SET  
                                             INVOICE_NBR = @INVOICE_NBR,
                                             PERMIT_ISSUE_TS = @PERMIT_ISSUE_TS,
                                             REQUESTOR = @REQUESTOR,
                                             PERMIT_EFF_DT = @PERMIT_EFF_DT,
                                             PERMIT_EXP_DT = @PERMIT_EXP_DT,
                                             LESSOR = @LESSOR,
                                             CREATE_TS = @CREATE_TS,
                                             LAST_UPD_TS = @LAST_UPD_TS,
                                             LAST_UPD_USERID = @LAST_UPD_USERID,
                                             CREATE_USERID = @CREATE_USERID,
                                             OFFICE_ID = @OFFICE_ID,
                                             ID_VIEWED = @ID_VIEWED,
                                             IDENTIFICATION_DETAILS = @IDENTIFICATION_DETAILS,
                                             DISABLED_VEH_ID = @DISABLED_VEH_ID,
                                             WORKSTATION_ID = @WORKSTATION_ID,
                                             USDOT_NO = @USDOT_NO,
                                             EMAIL_ADDR =@EMAIL_ADDR,
                                             FAX = @FAX,
                                             ORIGIN = @ORIGIN,
	                                         DESTINATION = @DESTINATION,
                                             DURATION = @DURATION,
	                                         NUM_OF_PERMITS = @NUM_OF_PERMITS,
	                                         HAND_ISSUED_F = @HAND_ISSUED_F,
	                                         HAND_ISSUED_NBR = @HAND_ISSUED_NBR,
	                                         EXEMPTION_TYPE = @EXEMPTION_TYPE,
	                                         COMMODITY = @COMMODITY,
	                                         CITATION_NBR = @CITATION_NBR,
	                                         DRIVER_NAME = @DRIVER_NAME,
	                                         OVERWEIGHT_AMT = @OVERWEIGHT_AMT,
	                                         OVERWEIGHT_TYPE = @OVERWEIGHT_TYPE,
	                                         PERMIT_STATUS = @PERMIT_STATUS,
	                                         PREVIOUS_PERMIT_NBR = @PREVIOUS_PERMIT_NBR,
                                             MANIFEST_NBR = @MANIFEST_NBR,
                                             EPA_NBR = @EPA_NBR,
                                             SHIPPING_NAME = @SHIPPING_NAME,
                                             BADGE_NBR = @BADGE_NBR,
                                             PERMIT_LOC_ID = @PERMIT_LOC_ID,
                                             VENDOR_F = @VENDOR_F,
                                             WGT_INCREASED_TO = @WGT_INCREASED_TO
                                        WHERE  PERMIT_NBR = @PERMIT_NBR
                                               AND PERMIT_TYPE = @PERMIT_TYPE
                                               AND PERMIT_CCYY = @PERMIT_CCYY
                                               AND CAN = @CAN
                                               AND FL_NBR = @FL_NBR
                                               AND FL_EXP_CCYY = @FL_EXP_CCYY
                                               AND SUP_NBR = @SUP_NBR ";
        /// <summary>
        /// Changes only the status and the last-update audit pair. The row is located by the same
        /// six columns DELETE_PERMIT uses, so PERMIT_CCYY does not narrow the match and every
        /// year's row with those six values is updated.
        /// </summary>
        private String UPDATE_PERMIT_INACTIVE = "UPDATE " + SCHEMA_TRANS + @".MCS_PMT_PERMIT
                                        SET  
	                                         PERMIT_STATUS = @PERMIT_STATUS,
                                             LAST_UPD_TS = @LAST_UPD_TS,
                                             LAST_UPD_USERID = @LAST_UPD_USERID
                                        WHERE  PERMIT_NBR = @PERMIT_NBR
                                               AND PERMIT_TYPE = @PERMIT_TYPE
                                               AND CAN = @CAN
                                               AND FL_NBR = @FL_NBR
                                               AND FL_EXP_CCYY = @FL_EXP_CCYY
                                               AND SUP_NBR = @SUP_NBR ";

        /// <summary>
        /// TOP 1 returns one PERMIT_NBR rather than an aggregate. getMaxPermitNbr appends an
        /// optional type condition and then ORDER BY PERMIT_ISSUE_TS DESC, so the row returned is
        /// the permit issued most recently in the bound year.
        /// </summary>
        private String GET_MAX_PERMIT_NUMBER_YEAR_AND_TYPE = "SELECT TOP 1 PERMIT_NBR AS MAX_PERMIT_NBR FROM " + SCHEMA_TRANS + @".MCS_PMT_PERMIT WHERE YEAR(PERMIT_ISSUE_TS) = @PERMIT_ISSUE_YEAR";

        /// <summary>
        /// Joins permits to MCS_PMT_VEH_SUP on account (CAN to ACCOUNT_NBR), fleet number, fleet
        /// expiry year and SUP number, then keeps one VIN. A permit therefore appears once for each
        /// vehicle row with that VIN under its SUP. The year test uses the effective date;
        /// GET_VALIDATE_PERMIT_DTOS_FOR_RENEWAL is identical except that it tests the expiry date.
        /// </summary>
        private String GET_VALIDATE_PERMIT_DTOS = "SELECT * FROM " + SCHEMA_TRANS + @".MCS_PMT_PERMIT P, " + SCHEMA_TRANS + @".MCS_PMT_VEH_SUP VS 
            WHERE  P.CAN = VS.ACCOUNT_NBR AND P.FL_EXP_CCYY = VS.FL_EXP_CCYY AND P.FL_NBR = VS.FL_NBR AND P.SUP_NBR = VS.SUP_NBR 
                AND P.PERMIT_TYPE = @PERMIT_TYPE AND YEAR(P.PERMIT_EFF_DT) = @PERMIT_EFF_YEAR AND P.CAN=@ACCOUNT_NBR AND VS.VIN_ID=@VIN_ID";

        /// <summary>
        /// Uses the same four-column permit-to-vehicle join, restricted to active permits of one
        /// account, type and VIN. getPermitDtoByDateRange may append a test that a given date falls
        /// within the permit's validity.
        /// </summary>
        private String GET_PERMIT_DTO_BY_DATE_RANGE = "SELECT * FROM " + SCHEMA_TRANS + @".MCS_PMT_PERMIT P, " + SCHEMA_TRANS + @".MCS_PMT_VEH_SUP VS 
                WHERE P.CAN = VS.ACCOUNT_NBR AND P.FL_NBR = VS.FL_NBR AND P.FL_EXP_CCYY = VS.FL_EXP_CCYY AND P.SUP_NBR = VS.SUP_NBR 
                    AND P.CAN = @CAN AND P.PERMIT_TYPE = @PERMIT_TYPE AND P.PERMIT_STATUS = 'A' AND VS.VIN_ID = @VIN_ID";

        private String GET_ACTIVE_PERMIT_DTO_RENEWAL_NOTICE = "SELECT *\r\n" +
                                                        "                                                    FROM  " + SCHEMA_TRANS + ".MCS_PMT_PERMIT AS PMT\r\n" +
                                                        "                                                           INNER JOIN " + SCHEMA_TRANS + ".MCS_PMT_SUP SUP\r\n" +
                                                        "                                                                   ON SUP.CAN = PMT.CAN\r\n" +
                                                        "                                                                      AND SUP.FL_NBR = PMT.FL_NBR\r\n" +
                                                        "                                                                      AND SUP.FL_EXP_CCYY = PMT.FL_EXP_CCYY\r\n" +
                                                        "                                                                      AND SUP.SUP_NBR = PMT.SUP_NBR\r\n" +
                                                        "                                                    WHERE  PMT.PERMIT_STATUS = 'A'\r\n" +
                                                        "                                                           AND PMT.PERMIT_TYPE IN( 'HAP','HMP' )\r\n" +
                                                        "                                                           AND SUP.SUP_STAT_IND = 'C'\r\n" +
                                                        "                                                           AND Year(PMT.PERMIT_EXP_DT) = @Permit_Exp_Year";


        /// <summary>
        /// Finds the row whose PREVIOUS_PERMIT_NBR equals the given number, that is, the permit
        /// recorded as following it. No status condition is applied, so a row of any PERMIT_STATUS
        /// qualifies.
        /// </summary>
        private String GET_ACTIVE_PERMIT_DTO_BY_PREV_PERMIT_NBR = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_PMT_PERMIT WHERE PREVIOUS_PERMIT_NBR=@PERMIT_NBR";

        /// <summary>
        /// Same join and filters as GET_VALIDATE_PERMIT_DTOS, except that the year is compared with
        /// YEAR(P.PERMIT_EXP_DT) instead of the effective date.
        /// </summary>
        private String GET_VALIDATE_PERMIT_DTOS_FOR_RENEWAL = "SELECT * FROM " + SCHEMA_TRANS + @".MCS_PMT_PERMIT P, " + SCHEMA_TRANS + @".MCS_PMT_VEH_SUP VS 
            WHERE  P.CAN = VS.ACCOUNT_NBR AND P.FL_EXP_CCYY = VS.FL_EXP_CCYY AND P.FL_NBR = VS.FL_NBR AND P.SUP_NBR = VS.SUP_NBR 
                AND P.PERMIT_TYPE = @PERMIT_TYPE AND YEAR(P.PERMIT_EXP_DT) = @PERMIT_EXP_YEAR AND P.CAN=@ACCOUNT_NBR AND VS.VIN_ID=@VIN_ID";
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the DAO over the supplied database access implementation.
        /// </summary>
        /// <param name="daoImpl">Database access implementation</param>
        public PermitDaoSql(IDao daoImpl)
        {
            // Every data method gets its connection, commands, parameters, adapters and typed
            // value readers from _daoImpl. A null argument is not rejected here; it fails at the
            // first method call that uses it.
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(PermitDaoSql));
            _isInitialized = true;
        }
        #endregion

        #region Overrided Methods from PermitDao
        ///<summary>
        ///This method return new Permit number.
        ///</summary>
        ///<param name="permitCode">Get Code Value as a parameter.</param>
        ///<returns>returns new permit number.</returns>
        public long getNewPermitNbr(string permitCode)
        {
            logger.debug("Entering in  PermitDaoSql.getNewPermitNbr()");
            IDbConnection dbConn = null;
            IDbCommand dbcmdR = null;
            IDataReader rs = null;
            string newPermitNbrString = "";
            long newPermitNbr = 0;
            try
            {
                // The comparison is case-insensitive on the whole text. Any other permitCode draws
                // from the general permit-number sequence.
                if (StringUtil.equalsIgnoreCase(permitCode, "TEMPORARY BREAKDOWN PERMIT"))
                {
                    // Temporary breakdown permits have their own database sequence, so their
                    // numbers advance independently of those given to every other permit code.
                    newPermitNbrString = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_PMT_PERMIT__TEMP_BREAKDOWN_PERMIT AS seq";
                }
                else
                {
                    newPermitNbrString = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_PMT_PERMIT__PERMIT_NBR AS seq";
                }

                dbConn = _daoImpl.getDatabaseConnection();
                dbcmdR = _daoImpl.CreateIDbCommand(dbConn, GET_PERMIT_NBR_SEQUENCE + newPermitNbrString);
                // NEXT VALUE FOR advances the sequence each time it runs, so every call consumes a
                // number even if the caller never stores a permit with it. Gaps in the issued
                // numbers are therefore expected.
                rs = dbcmdR.ExecuteReader();
                if (rs.Read())
                {
                    // The sequence value passes through Int32 before being widened to long. A
                    // value above int.MaxValue raises OverflowException, which the catch below
                    // turns into DaoException. If the reader returns no row, the method returns 0.
                    newPermitNbr = System.Convert.ToInt32(rs["seq"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitDaoSql.getNewPermitNbr()@" + e.Message, e);
                // Every failure, including connection and SQL errors, is logged with its message
                // and rethrown as DaoException with the original exception as inner exception.
                // Callers therefore handle one exception type, and the text shows which method
                // failed.
                throw new DaoException("Exception in PermitDaoSql.getNewPermitNbr()@" + e.Message, e);
            }
            finally
            {
                // Cleanup releases resources in reverse order of acquisition: reader, then
                // command, then connection. Each step is null-guarded because an exception thrown
                // early leaves the later variables unassigned.
                if (rs != null) rs.Close();
                if (dbcmdR != null) dbcmdR.Dispose();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Ending PermitDaoSql.getNewPermitNbr()");
            return newPermitNbr;
        }

        /// <summary>
        /// This is an overloaded method.
        /// This method inserts the record for Permit in the database.
        /// </summary>
        /// <param name="permitDto">It is the reference to PermitDto whose state is to be inserted</param>
        /// <returns>This method returns a status whether the record has been inserted or not</returns>
        public bool insertPermit(PermitDto permitDto)
        {
            bool inserted = false;
            logger.debug("Entering in PermitDaoSql.insertPermit()");
            IDbConnection connection = null;
            IDbCommand dbcmdR = null;
            IDataReader rs = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbcmdR = _daoImpl.CreateIDbCommand(connection, INSERT_PERMIT);

                // The array size must equal the number of placeholders in INSERT_PERMIT. Each slot
                // is written by a fixed index, and the index sequence here mirrors that
                // statement's column list.
                IDbDataParameter[] dbParamR = _daoImpl.CreateIDbDataParameter(dbcmdR, 46);
                // Values are bound exactly as the DTO returns them; this method applies no
                // defaulting, trimming or validation, so whatever the DTO holds for an unset field
                // is what gets written.
                _daoImpl.PopulateIDbDataParameter(dbParamR[0], "PERMIT_NBR", permitDto.getPermitNbr());
                _daoImpl.PopulateIDbDataParameter(dbParamR[1], "PERMIT_TYPE", permitDto.getPermitType());
                _daoImpl.PopulateIDbDataParameter(dbParamR[2], "PERMIT_CCYY", permitDto.getPermitYear());
                _daoImpl.PopulateIDbDataParameter(dbParamR[3], "CAN", permitDto.getCan());
                _daoImpl.PopulateIDbDataParameter(dbParamR[4], "FL_NBR", permitDto.getFleetNbr());
                _daoImpl.PopulateIDbDataParameter(dbParamR[5], "FL_EXP_CCYY", permitDto.getFleetExpCcyy());
                _daoImpl.PopulateIDbDataParameter(dbParamR[6], "SUP_NBR", permitDto.getSupNo());
                _daoImpl.PopulateIDbDataParameter(dbParamR[7], "INVOICE_NBR", permitDto.getInvoiceNbr());
                _daoImpl.PopulateIDbDataParameter(dbParamR[8], "PERMIT_ISSUE_TS", permitDto.getPermitIssueTs());
                _daoImpl.PopulateIDbDataParameter(dbParamR[9], "REQUESTOR", permitDto.getRequestor());
                _daoImpl.PopulateIDbDataParameter(dbParamR[10], "PERMIT_EFF_DT", permitDto.getPermitEffDate());
                _daoImpl.PopulateIDbDataParameter(dbParamR[11], "PERMIT_EXP_DT", permitDto.getPermitExpDate());
                _daoImpl.PopulateIDbDataParameter(dbParamR[12], "LESSOR", permitDto.getLessor());
                _daoImpl.PopulateIDbDataParameter(dbParamR[13], "CREATE_TS", permitDto.getCreateTs());
                _daoImpl.PopulateIDbDataParameter(dbParamR[14], "LAST_UPD_TS", permitDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(dbParamR[15], "LAST_UPD_USERID", permitDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(dbParamR[16], "CREATE_USERID", permitDto.CreateUserId);
                _daoImpl.PopulateIDbDataParameter(dbParamR[17], "OFFICE_ID", permitDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dbParamR[18], "ID_VIEWED", permitDto.IdViewed);
                _daoImpl.PopulateIDbDataParameter(dbParamR[19], "IDENTIFICATION_DETAILS", permitDto.IdentificationDetails);
                _daoImpl.PopulateIDbDataParameter(dbParamR[20], "DISABLED_VEH_ID", permitDto.DisabledVehID);
                _daoImpl.PopulateIDbDataParameter(dbParamR[21], "WORKSTATION_ID", permitDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(dbParamR[22], "USDOT_NO", permitDto.UsdotNo);
                _daoImpl.PopulateIDbDataParameter(dbParamR[23], "EMAIL_ADDR", permitDto.EmailAddr);
                _daoImpl.PopulateIDbDataParameter(dbParamR[24], "FAX", permitDto.Fax);
                _daoImpl.PopulateIDbDataParameter(dbParamR[25], "ORIGIN", permitDto.Origin);
                _daoImpl.PopulateIDbDataParameter(dbParamR[26], "DESTINATION", permitDto.Destination);
                _daoImpl.PopulateIDbDataParameter(dbParamR[27], "DURATION", permitDto.Duration);
                _daoImpl.PopulateIDbDataParameter(dbParamR[28], "NUM_OF_PERMITS", permitDto.NumberOfPermits);
                _daoImpl.PopulateIDbDataParameter(dbParamR[29], "HAND_ISSUED_F", permitDto.HandIssuedF);
                _daoImpl.PopulateIDbDataParameter(dbParamR[30], "HAND_ISSUED_NBR", permitDto.HandIssuedNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamR[31], "EXEMPTION_TYPE", permitDto.ExemtionType);
                _daoImpl.PopulateIDbDataParameter(dbParamR[32], "COMMODITY", permitDto.Commodity);
                _daoImpl.PopulateIDbDataParameter(dbParamR[33], "CITATION_NBR", permitDto.CitationNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamR[34], "DRIVER_NAME", permitDto.DriverName);
                _daoImpl.PopulateIDbDataParameter(dbParamR[35], "OVERWEIGHT_AMT", permitDto.OverWeightAmt);
                _daoImpl.PopulateIDbDataParameter(dbParamR[36], "OVERWEIGHT_TYPE", permitDto.OverWeightType);
                _daoImpl.PopulateIDbDataParameter(dbParamR[37], "PERMIT_STATUS", permitDto.PermitStatus);
                _daoImpl.PopulateIDbDataParameter(dbParamR[38], "PREVIOUS_PERMIT_NBR", permitDto.PreviousPermitNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamR[39], "MANIFEST_NBR", permitDto.ManifestNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamR[40], "EPA_NBR", permitDto.EpaNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamR[41], "SHIPPING_NAME", permitDto.ShippingName);
                _daoImpl.PopulateIDbDataParameter(dbParamR[42], "BADGE_NBR", permitDto.BadgeNbr);
                _daoImpl.PopulateIDbDataParameter(dbParamR[43], "PERMIT_LOC_ID", permitDto.PermitLocId);
                _daoImpl.PopulateIDbDataParameter(dbParamR[44], "VENDOR_F", permitDto.VendorF);
                _daoImpl.PopulateIDbDataParameter(dbParamR[45], "WGT_INCREASED_TO", permitDto.WgtIncreasedTo);

                // The parameters are attached only after all 46 are filled. The statement runs
                // once, and its affected-row count is not inspected.
                _daoImpl.AddRange(dbcmdR, dbParamR);
                dbcmdR.ExecuteNonQuery();
                // This is set only after ExecuteNonQuery returns, and every failure throws
                // instead. A call that returns at all therefore returns true.
                inserted = true;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  PermitDaoSql. insertPermit() - Exception @ " + e.Message, e);
                throw new DaoException("Exception @ PermitDaoSql. insertPermit() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Ending in PermitDaoSql. insertPermit()");
            return inserted;
        }

        /// <summary>
        /// This is an overloaded method.
        /// This method gets the record for Permit from the database.
        /// </summary>
        /// <param name="permitNbr">It is the Permit Nbr whose state is to be got from the database</param>
        /// <param name="permitType">It is the Permit Type whose state is to be got from the database</param>
        /// <param name="permitCcyy">It is the Permit Ccyy whose state is to be got from the database</param>
        /// <param name="can">It is the Can whose state is to be got from the database</param>
        /// <param name="suppNbr">It is the Supp Nbr whose state is to be got from the database</param>
        /// <returns>This method returns the reference to the PermitDto holding the state of Permit</returns>
        public PermitDto getPermitDto(string permitNbr, string permitType, int permitCcyy
        , int can, int suppNbr)
        {
            logger.debug("Entering in  PermitDaoSql.getPermitDto()");
            IDbConnection dbConn = null;
            IDbCommand dbcmdR = null;
            IDataReader rs = null;
            PermitDto permitDto = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbcmdR = _daoImpl.CreateIDbCommand(dbConn, GET_PERMIT_DTO);
                // Five slots, one for each placeholder in GET_PERMIT_DTO. permitCcyy, can and
                // suppNbr are bound as int values, and the two strings are bound as given.
                IDbDataParameter[] dpmtr = _daoImpl.CreateIDbDataParameter(dbcmdR, 5);
                _daoImpl.PopulateIDbDataParameter(dpmtr[0], "PERMIT_NBR", permitNbr);
                _daoImpl.PopulateIDbDataParameter(dpmtr[1], "PERMIT_TYPE", permitType);
                _daoImpl.PopulateIDbDataParameter(dpmtr[2], "PERMIT_CCYY", permitCcyy);
                _daoImpl.PopulateIDbDataParameter(dpmtr[3], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(dpmtr[4], "SUP_NBR", suppNbr);
                _daoImpl.AddRange(dbcmdR, dpmtr);
                rs = dbcmdR.ExecuteReader();
                // Only the first row is mapped. When nothing matches, permitDto stays null and
                // null is returned, so callers must test for it before use.
                if (rs.Read())
                {
                    permitDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitDaoSql.getPermitDto()@" + e.Message, e);
                throw new DaoException("Exception in PermitDaoSql.getPermitDto()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (dbcmdR != null) dbcmdR.Dispose();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Ending PermitDaoSql.getPermitDto()");
            return permitDto;
        }


        /// <summary>
        /// This is an overloaded method.
        /// This method gets the record for Permit from the database.
        /// </summary>
        /// <param name="permitNbr">It is the Permit Nbr whose state is to be got from the database</param>
        /// <returns>This method returns the reference to the PermitDto holding the state of Permit</returns>
        public PermitDto getPermitDto(string permitNbr)
        {
            logger.debug("Entering in  PermitDaoSql.getPermitDto()");
            IDbConnection dbConn = null;
            IDbCommand dbcmdR = null;
            IDataReader rs = null;
            PermitDto permitDto = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbcmdR = _daoImpl.CreateIDbCommand(dbConn, GET_PERMIT_DTO_BY_PERMIT_NBR);
                IDbDataParameter[] dpmtr = _daoImpl.CreateIDbDataParameter(dbcmdR, 1);
                _daoImpl.PopulateIDbDataParameter(dpmtr[0], "PERMIT_NBR", permitNbr);
                _daoImpl.AddRange(dbcmdR, dpmtr);
                rs = dbcmdR.ExecuteReader();
                // Any row with this number qualifies, whatever its status or year. With several
                // matches, the reader's first row wins because the query has no ORDER BY.
                if (rs.Read())
                {
                    permitDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitDaoSql.getPermitDto()@" + e.Message, e);
                throw new DaoException("Exception in PermitDaoSql.getPermitDto()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (dbcmdR != null) dbcmdR.Dispose();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Ending PermitDaoSql.getPermitDto()");
            return permitDto;
        }

        /// <summary>
        /// This is an overloaded method.
        /// This method gets the record for Permit from the database.
        /// </summary>
        /// <param name="permitNbr">It is the Permit Nbr whose state is to be got from the database</param>
        /// <returns>This method returns the reference to the PermitDto holding the state of Permit</returns>
        public PermitDto getActivePermitDto(string permitNbr)
        {
            logger.debug("Entering in  PermitDaoSql.getActivePermitDto()");
            IDbConnection dbConn = null;
            IDbCommand dbcmdR = null;
            IDataReader rs = null;
            PermitDto permitDto = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbcmdR = _daoImpl.CreateIDbCommand(dbConn, GET_ACTIVE_PERMIT_DTO_BY_PERMIT_NBR);
                IDbDataParameter[] dpmtr = _daoImpl.CreateIDbDataParameter(dbcmdR, 1);
                _daoImpl.PopulateIDbDataParameter(dpmtr[0], "PERMIT_NBR", permitNbr);
                _daoImpl.AddRange(dbcmdR, dpmtr);
                rs = dbcmdR.ExecuteReader();
                // Returns null when the number exists only with a status other than 'A'. Otherwise
                // this behaves like the single-argument getPermitDto.
                if (rs.Read())
                {
                    permitDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitDaoSql.getActivePermitDto()@" + e.Message, e);
                throw new DaoException("Exception in PermitDaoSql.getActivePermitDto()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (dbcmdR != null) dbcmdR.Dispose();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Ending PermitDaoSql.getActivePermitDto()");
            return permitDto;
        }

        /// <summary>
        /// Looks up an active permit by number, optionally limited to permits whose PERMIT_ISSUE_TS
        /// lies between fromdate and todate, both ends inclusive. DateTime.MinValue for either
        /// bound leaves that side open. For example, fromdate = MinValue with a real todate adds
        /// only the upper-bound condition, and both at MinValue leave the plain active-by-number
        /// lookup.
        /// </summary>
        public PermitDto getActivePermitDtoForPermitCredit(string permitNbr, DateTime fromdate, DateTime todate)
        {
            int paramCount = 0;
            logger.debug("Entering in  PermitDaoSql.getActivePermitDtoForPermitCredit()");
            IDbConnection dbConn = null;
            IDbCommand dbcmdR = null;
            IDataReader rs = null;

            Dictionary<string, object> map = new Dictionary<string, object>();
            map.Add("permitNbr", permitNbr);
            map.Add("fromdate", fromdate);
            map.Add("todate", todate);
            PermitDto permitDto = null;
            try
            {
                string sql = GET_ACTIVE_PERMIT_DTO_BY_PERMIT_NBR_FOR_PERMIT_CREDIT;
                paramCount = 3;
                // Each appended placeholder has a matching conditional bind below that uses the
                // same MinValue test. A bound is therefore either present both in the text and
                // among the parameters, or absent from both.
                if (fromdate != DateTime.MinValue)
                {
                    sql += " AND PERMIT_ISSUE_TS>= @PERMIT_ISSUE_FROM_TS";
                }

                if (todate != DateTime.MinValue)
                {
                    sql += " AND PERMIT_ISSUE_TS<= @PERMIT_ISSUE_TO_TS";
                }

                dbConn = _daoImpl.getDatabaseConnection();
                dbcmdR = _daoImpl.CreateIDbCommand(dbConn, sql);
                int i = 0;
                IDbDataParameter[] dpmtr = _daoImpl.CreateIDbDataParameter(dbcmdR, paramCount);
                // The permit number always goes into slot 0. The optional bounds take the
                // following slots in the order their tests pass, and i advances only when a slot
                // is used.
                _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_NBR", permitNbr);
                if (fromdate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_ISSUE_FROM_TS", fromdate);
                }

                if (todate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_ISSUE_TO_TS", todate);
                }

                _daoImpl.AddRange(dbcmdR, dpmtr);
                rs = dbcmdR.ExecuteReader();
                // Only the first matching row is used. The result is null when no active permit
                // with this number was issued inside the window.
                if (rs.Read())
                {
                    permitDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitDaoSql.getActivePermitDtoForPermitCredit()@" + e.Message, e);
                throw new DaoException("Exception in PermitDaoSql.getActivePermitDtoForPermitCredit()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (dbcmdR != null) dbcmdR.Dispose();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Ending PermitDaoSql.getActivePermitDtoForPermitCredit()");
            return permitDto;
        }

        ///<summary>
        ///This method returns Data for PermitInquiry.
        ///</summary>
        ///<param name="can">Account Number for Searching.</param>
        ///<param name="permitType">Permit Type to be Selected.</param>
        ///<param name="permitNbr">Permit Number to be Selected.</param>
        ///<param name="permitCcyy">Permit Year to be Selected.</param>
        ///<param name="legalName">Legal Name .</param>
        ///<param name="currentindex">CurrentIndex.</param>
        ///<param name="sortExpression">SoretExpression.</param>
        ///<param name="SortDirection">SortDirection.</param>
        ///<param name="count">PageCount.</param>
        ///<param name="totalCount">TotalCount.</param>
        ///<returns>returns Data for PermitInquiry.</returns>
        public DataSet getDataForPermitInquiry(int can, string permitType, string permitNbr, int permitCcyy, string legalName, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string[] suptype, string PreviousPermitNo, bool isVendor, string unitNbr)
        {
            logger.debug("Entering in PermitDaoSql.getDataForPermitInquiry()");
            IDbConnection connection = null;
            IDbCommand dbcmdR = null;

            if (sortExpression != null)
            {
                // Removes every character that is not a word character, dot, comma or whitespace
                // before the value is concatenated into ORDER BY. For example, "PMT.PERMIT_NBR,
                // CAN" passes unchanged, while "PERMIT_NBR)" becomes "PERMIT_NBR". A null value is
                // left null.
                sortExpression = Regex.Replace(sortExpression, @"[^\w\.,\s]", string.Empty);
            }

            // Every value other than ASC produces a descending sort.
            string sortDriection = SortDirection == SortDirection.ASC ? "ASC" : "DESC";
            // This query has no vehicle columns. It selects active permits (status 'A') whose SUP
            // is in state 'C' or 'P', joined to the client row with the highest UID1 for the
            // account, so each account contributes one business name. The outer query has no WHERE
            // clause: conditions appended later extend the ON clause of the client join, which for
            // an inner join filters rows the same way.
            string sqlEnq = "SELECT DISTINCT CLT.BUS_Name, PMT.* FROM  \r\n                (SELECT PMT.CAN, PMT.FL_NBR, PMT.FL_EXP_CCYY, PMT.SUP_NBR, PMT.PERMIT_NBR, PMT.PERMIT_TYPE, PMT.PERMIT_CCYY, PMT.INVOICE_NBR, PMT.PERMIT_ISSUE_TS, PMT.PERMIT_EFF_DT, PMT.PERMIT_EXP_DT, PMT.CREATE_TS, PMT.CREATE_USERID, PMT.LAST_UPD_TS, PMT.LAST_UPD_USERID, PMT.OFFICE_ID, PMT.PREVIOUS_PERMIT_NBR, PMT.VENDOR_F, PMT.PERMIT_STATUS, SUP.SUP_STAT_IND, SUP.SUP_TYPE_IND,SUP.SUP_EFF_DT FROM " + SCHEMA_TRANS + @".MCS_PMT_PERMIT PMT
                       INNER JOIN " + SCHEMA_TRANS + @".MCS_PMT_SUP SUP
                               ON SUP.FL_NBR = PMT.FL_NBR AND SUP.FL_EXP_CCYY = PMT.FL_EXP_CCYY AND SUP.SUP_NBR = PMT.SUP_NBR AND SUP.PERMIT_TYPE = PMT.PERMIT_TYPE
                                  AND PMT.PERMIT_STATUS = 'A' AND SUP.SUP_STAT_IND != 'D' AND SUP.CAN = PMT.CAN AND (SUP.SUP_STAT_IND='C' OR SUP.SUP_STAT_IND='P')) PMT
                               INNER JOIN " + SCHEMA_TRANS + @".MCS_BUS_CLIENT CLT
                                       ON PMT.CAN = CLT.CAN
                                          AND CLT.UID1 = (SELECT Max(UID1)
                                                  FROM " + SCHEMA_TRANS + @".MCS_BUS_CLIENT T1
                                                  WHERE T1.CAN = CLT.CAN) ";

            // This variant also joins MCS_PMT_VEH_SUP to add VIN_ID, PLATE_NBR and UNIT_NBR, so a
            // permit yields one row per vehicle of its SUP. It applies no PERMIT_STATUS condition
            // and excludes only SUP state 'D'. DISTINCT collapses rows that are identical across
            // every selected column.
            string sqlRpt = "SELECT DISTINCT CLT.BUS_Name, PMT.* FROM  \r\n                (SELECT PMT.CAN, PMT.FL_NBR, PMT.FL_EXP_CCYY, PMT.SUP_NBR, PMT.PERMIT_NBR, PMT.PERMIT_TYPE, PMT.PERMIT_CCYY, PMT.INVOICE_NBR, PMT.PERMIT_ISSUE_TS, PMT.PERMIT_EFF_DT, PMT.PERMIT_EXP_DT, PMT.CREATE_TS, PMT.CREATE_USERID, PMT.LAST_UPD_TS, PMT.LAST_UPD_USERID, PMT.OFFICE_ID, PMT.PREVIOUS_PERMIT_NBR, PMT.VENDOR_F, PMT.PERMIT_STATUS, SUP.SUP_STAT_IND, SUP.SUP_TYPE_IND,SUP.SUP_EFF_DT,VS.VIN_ID, VS.PLATE_NBR, VS.UNIT_NBR " + @"
                    FROM " + SCHEMA_TRANS + @".MCS_PMT_PERMIT PMT, " + SCHEMA_TRANS + @".MCS_PMT_SUP SUP, " + SCHEMA_TRANS + @".MCS_PMT_VEH_SUP VS
                    WHERE SUP.CAN = PMT.CAN AND SUP.FL_NBR = PMT.FL_NBR AND SUP.FL_EXP_CCYY = PMT.FL_EXP_CCYY AND SUP.SUP_NBR = PMT.SUP_NBR AND SUP.PERMIT_TYPE = PMT.PERMIT_TYPE
				AND VS.ACCOUNT_NBR = PMT.CAN AND VS.FL_NBR = PMT.FL_NBR AND VS.FL_EXP_CCYY = PMT.FL_EXP_CCYY AND VS.SUP_NBR = PMT.SUP_NBR
                AND SUP.SUP_STAT_IND != 'D') PMT
                               INNER JOIN " + SCHEMA_TRANS + @".MCS_BUS_CLIENT CLT
                                       ON PMT.CAN = CLT.CAN
                                          AND CLT.UID1 = (SELECT Max(UID1)
                                                  FROM " + SCHEMA_TRANS + @".MCS_BUS_CLIENT T1
                                                  WHERE T1.CAN = CLT.CAN) ";

            IDbDataAdapter dataAdtR = null;
            DataSet dataSetPermitInquiry = new DataSet();
            try
            {
                int i = 0;
                string sql = "";
                int paramCount = 0;
                dataAdtR = _daoImpl.CreateIDbDataAdapter();
                // suptype[0] equal to "ENQ" selects the vehicle-level text sqlRpt, and "RPT"
                // selects sqlEnq. The array must hold at least one element; otherwise the index
                // access throws inside the try and is reported as DaoException.
                if (suptype[0].Equals("ENQ"))
                {
                    sql = sqlRpt;
                }
                else if (suptype[0].Equals("RPT"))
                {
                    sql = sqlEnq;
                }
                // -1 is the no-filter value for can and permitCcyy; blank strings mean no filter
                // for the text arguments. Every placeholder added increments paramCount, so the
                // parameter array created below has exactly one slot per placeholder.
                if (!(can == -1))
                {
                    sql += " AND pmt.CAN =@CAN_IN";
                    paramCount++;
                }
                if (StringUtil.isNotBlank(permitNbr))
                {
                    sql += " AND pmt.PERMIT_NBR=@PERMIT_NBR_IN";
                    paramCount++;
                }
                if (StringUtil.isNotBlank(permitType))
                {
                    sql += " AND pmt.PERMIT_TYPE =@PERMIT_TYPE_IN";
                    paramCount++;
                }
                if (!(permitCcyy == -1))
                {
                    sql += " AND pmt.PERMIT_CCYY =@PERMIT_CCYY_IN";
                    paramCount++;
                }
                if (!string.IsNullOrWhiteSpace(legalName))
                {
                    // The bound value is wrapped as "%name%" and the SQL appends another '%'. For
                    // example, legalName "TRANS" becomes the pattern "%TRANS%%", which matches
                    // that text anywhere in BUS_NAME, not only at its start.
                    sql += " AND clt.BUS_NAME  like @BUS_NAME_IN+'%'";
                    paramCount++;
                }

                if (StringUtil.isNotBlank(PreviousPermitNo))
                {
                    sql += " AND pmt.PREVIOUS_PERMIT_NBR=@PREVIOUS_PERMIT_NBR";
                    paramCount++;
                }

                if (isVendor)
                {
                    // This condition is a literal with no parameter, so paramCount is not
                    // incremented.
                    sql += " AND pmt.VENDOR_F = 'Y' ";
                }

                // UNIT_NBR is produced only by the vehicle-level subquery, which is why this
                // filter is tied to "ENQ". The bind further down uses the same two-part test, so
                // the slot exists exactly when the placeholder does.
                if (suptype[0].Equals("ENQ")
                    && StringUtil.isNotBlank(unitNbr))
                {
                    sql += " AND PMT.UNIT_NBR = @UNIT_NBR";
                    paramCount++;
                }
                // The sort text becomes part of the statement itself. The same sortExpression and
                // direction are also passed separately to givePaged below.
                string sortOrder = sql + "  ORDER BY " + sortExpression + " " + sortDriection;
                sql = sortOrder;
                connection = _daoImpl.getDatabaseConnection();
                dbcmdR = _daoImpl.CreateIDbCommand(connection, sql);
                IDbDataParameter[] dpmtr = _daoImpl.CreateIDbDataParameter(dbcmdR, paramCount);
                // Parameters are bound under the same conditions as their placeholders were
                // appended, and i advances only for slots in use, so the filled slots total
                // paramCount. Text filters are trimmed before binding; can and permitCcyy are not
                // changed.
                if (!(can == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "CAN_IN", can);
                }
                if (StringUtil.isNotBlank(permitNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_NBR_IN", permitNbr.Trim());
                }
                if (StringUtil.isNotBlank(permitType))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_TYPE_IN", permitType.Trim());
                }
                if (!(permitCcyy == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_CCYY_IN", permitCcyy);
                }
                if (!string.IsNullOrWhiteSpace(legalName))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "BUS_NAME_IN", "%" + legalName + "%");
                }
                if (StringUtil.isNotBlank(PreviousPermitNo))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PREVIOUS_PERMIT_NBR", PreviousPermitNo.Trim());
                }
                if (suptype[0].Equals("ENQ")
                    && StringUtil.isNotBlank(unitNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "UNIT_NBR", unitNbr.Trim());
                }
                // A totalCount of -1 requests a count of the full result. The figure is written
                // back through ref, so a caller paging through the results can keep it and pass it
                // on later pages, and this count query is skipped.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(connection, dpmtr, sql);
                }
                // givePaged returns the select command the adapter runs. It is built from the same
                // connection, parameters and SQL plus the page position, page size, sort text and
                // total. Fill then loads that page into the returned DataSet.
                dataAdtR.SelectCommand = _daoImpl.givePaged(connection, dpmtr, sql, currentindex, count, sortExpression, sortDriection, totalCount);
                dataAdtR.Fill(dataSetPermitInquiry);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  PermitDaoSql.getDataForPermitInquiry()@ " + e.Message, e);
                throw new DaoException("Exception @ PermitDaoSql.getDataForPermitInquiry()@ " + e.Message, e);
            }
            finally
            {
                if (dbcmdR != null) dbcmdR.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("exiting PermitDaoSql.getDataForPermitInquiry()");
            return dataSetPermitInquiry;
        }

        /// <summary>
        /// Paged search for permits to amend or renew, built like getDataForPermitInquiry but
        /// limited to active permits on SUPs in state 'C' and, for most types, to permits that have
        /// not yet expired. The ORDER BY is fixed in the text, and sortExpression is handed only to
        /// givePaged. Filters, the -1 no-filter values and the ref totalCount work as in the
        /// inquiry method.
        /// </summary>
        public DataSet getDataForAmendment(int can, string permitType, string permitNbr, int permitCcyy,
            string legalName, int currentindex, string sortExpression, SortDirection SortDirection, int count,
            ref int totalCount, string[] suptype, string PreviousPermitNo, bool isVendor, bool isInternal)
        {
            logger.debug("Entering in PermitDaoSql.getDataForAmendment()");
            IDbConnection connection = null;
            IDbCommand dbcmdR = null;

            string sortDriection = SortDirection == SortDirection.ASC ? "ASC" : "DESC";
            string strWhereCondn = string.Empty;

            // Types HSP and OTA, and an empty type, skip the expiry condition; the comparison
            // ignores case. For example, permitType "hap" adds PERMIT_EXP_DT >= today, while "OTA"
            // or "" adds nothing.
            if (!StringUtil.equalsIgnoreCaseOr(permitType,
                new string[] { "HSP", "OTA", string.Empty }))
            {
                // Today's date is formatted with Constants.BasicFormats.DateFormat1 and embedded
                // as a literal inside the subquery, so the comparison relies on the database
                // reading that format. The date comes from the application server's clock, not the
                // database's.
                strWhereCondn = " AND PMT.PERMIT_EXP_DT >= '" + DateTime.Now.Date.ToString(Constants.BasicFormats.DateFormat1) + "'";
            }


            string sqlEnq = "SELECT DISTINCT CLT.BUS_Name, PMT.* FROM  \r\n                (SELECT PMT.CAN, PMT.FL_NBR, PMT.FL_EXP_CCYY, PMT.SUP_NBR, PMT.PERMIT_NBR, PMT.PERMIT_TYPE, PMT.PERMIT_CCYY, PMT.INVOICE_NBR, PMT.PERMIT_ISSUE_TS, PMT.PERMIT_EFF_DT, PMT.PERMIT_EXP_DT, PMT.CREATE_TS, PMT.CREATE_USERID, PMT.LAST_UPD_TS, PMT.LAST_UPD_USERID, PMT.OFFICE_ID, PMT.PREVIOUS_PERMIT_NBR, PMT.VENDOR_F, PMT.PERMIT_STATUS, SUP.SUP_STAT_IND, SUP.SUP_TYPE_IND FROM " + SCHEMA_TRANS + @".MCS_PMT_PERMIT PMT
                       INNER JOIN " + SCHEMA_TRANS + @".MCS_PMT_SUP SUP
                               ON SUP.FL_NBR = PMT.FL_NBR AND SUP.FL_EXP_CCYY = PMT.FL_EXP_CCYY AND SUP.SUP_NBR = PMT.SUP_NBR AND SUP.PERMIT_TYPE = PMT.PERMIT_TYPE
                                  AND PMT.PERMIT_STATUS = 'A' AND SUP.SUP_STAT_IND != 'D' AND SUP.CAN = PMT.CAN AND SUP.SUP_STAT_IND = 'C'" + strWhereCondn + ") PMT INNER JOIN "
                + SCHEMA_TRANS + @".MCS_BUS_CLIENT CLT
                                       ON PMT.CAN = CLT.CAN
                                          AND CLT.UID1 = (SELECT Max(UID1)
                                                  FROM " + SCHEMA_TRANS + @".MCS_BUS_CLIENT T1
                                                  WHERE T1.CAN = CLT.CAN) ";

            // The same as sqlEnq without the expiry condition, plus a requirement that the permit
            // type has RENEWAL_F 'Y' in the code table CD_PMT_TYPE.
            string sqlRpt = "SELECT DISTINCT CLT.BUS_Name, PMT.* FROM  \r\n                (SELECT PMT.CAN, PMT.FL_NBR, PMT.FL_EXP_CCYY, PMT.SUP_NBR, PMT.PERMIT_NBR, PMT.PERMIT_TYPE, PMT.PERMIT_CCYY, PMT.INVOICE_NBR, PMT.PERMIT_ISSUE_TS, PMT.PERMIT_EFF_DT, PMT.PERMIT_EXP_DT, PMT.CREATE_TS, PMT.CREATE_USERID, PMT.LAST_UPD_TS, PMT.LAST_UPD_USERID, PMT.OFFICE_ID, PMT.PREVIOUS_PERMIT_NBR, PMT.VENDOR_F, PMT.PERMIT_STATUS, SUP.SUP_STAT_IND, SUP.SUP_TYPE_IND FROM " + SCHEMA_TRANS + @".MCS_PMT_PERMIT PMT
                       INNER JOIN " + SCHEMA_TRANS + @".MCS_PMT_SUP SUP
                               ON SUP.FL_NBR = PMT.FL_NBR AND SUP.FL_EXP_CCYY = PMT.FL_EXP_CCYY AND SUP.SUP_NBR = PMT.SUP_NBR AND SUP.PERMIT_TYPE = PMT.PERMIT_TYPE
                                  AND PMT.PERMIT_STATUS = 'A' AND SUP.SUP_STAT_IND != 'D' AND SUP.CAN = PMT.CAN AND SUP.SUP_STAT_IND = 'C'                       
                                  AND EXISTS(SELECT PERMIT_TYPE FROM " + SCHEMA_CD + @".CD_PMT_TYPE WHERE  RENEWAL_F = 'Y' AND PERMIT_TYPE = PMT.PERMIT_TYPE)) PMT
                               INNER JOIN " + SCHEMA_TRANS + @".MCS_BUS_CLIENT CLT
                                       ON PMT.CAN = CLT.CAN
                                          AND CLT.UID1 = (SELECT Max(UID1)
                                                  FROM " + SCHEMA_TRANS + @".MCS_BUS_CLIENT T1
                                                  WHERE T1.CAN = CLT.CAN) ";
            IDbDataAdapter dataAdtR = null;
            DataSet dataSetPermitInquiry = new DataSet();
            try
            {
                int i = 0;
                string sql = "";
                int paramCount = 0;
                dataAdtR = _daoImpl.CreateIDbDataAdapter();
                // "ENQ" uses the text with the optional expiry test, and "REN" uses the
                // renewal-type text. suptype must have at least one element; otherwise the
                // indexing throws and is reported as DaoException.
                if (suptype[0].Equals("ENQ"))
                {
                    sql = sqlEnq;
                }
                else if (suptype[0].Equals("REN"))
                {
                    sql = sqlRpt;
                }

                if (!(can == -1))
                {
                    sql += " AND pmt.CAN =@CAN_IN";
                    paramCount++;
                }
                if (StringUtil.isNotBlank(permitNbr))
                {
                    sql += " AND pmt.PERMIT_NBR=@PERMIT_NBR_IN";
                    paramCount++;
                }
                if (StringUtil.isNotBlank(permitType))
                {
                    sql += " AND pmt.PERMIT_TYPE =@PERMIT_TYPE_IN";
                    paramCount++;
                }
                if (!(permitCcyy == -1))
                {
                    sql += " AND pmt.PERMIT_CCYY =@PERMIT_CCYY_IN";
                    paramCount++;
                }
                if (!string.IsNullOrWhiteSpace(legalName))
                {
                    sql += " AND clt.BUS_NAME  like @BUS_NAME_IN+'%'";
                    paramCount++;
                }

                if (StringUtil.isNotBlank(PreviousPermitNo))
                {
                    sql += " AND pmt.PREVIOUS_PERMIT_NBR=@PREVIOUS_PERMIT_NBR";
                    paramCount++;
                }
                if (isVendor)
                {
                    sql += " AND pmt.VENDOR_F = 'Y' ";
                }

                // When the caller is not internal and suptype[0] is "ENQ", OTA permits are left
                // out. Internal callers see every type.
                if (!isInternal && suptype[0].Equals("ENQ"))
                {
                    sql += " AND pmt.PERMIT_TYPE != 'OTA'";
                }

                // Rows are ordered by account, then the newest permit year first, then SUP number
                // in the requested direction. Only the SUP_NBR key follows SortDirection.
                string sortOrder = sql + "  ORDER BY pmt.CAN ASC,  pmt.PERMIT_CCYY DESC, pmt.SUP_NBR " + sortDriection;
                sql = sortOrder;
                connection = _daoImpl.getDatabaseConnection();
                dbcmdR = _daoImpl.CreateIDbCommand(connection, sql);
                IDbDataParameter[] dpmtr = _daoImpl.CreateIDbDataParameter(dbcmdR, paramCount);
                if (!(can == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "CAN_IN", can);
                }
                if (StringUtil.isNotBlank(permitNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_NBR_IN", permitNbr.Trim());
                }
                if (StringUtil.isNotBlank(permitType))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_TYPE_IN", permitType.Trim());
                }
                if (!(permitCcyy == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_CCYY_IN", permitCcyy);
                }
                if (!string.IsNullOrWhiteSpace(legalName))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "BUS_NAME_IN", "%" + legalName + "%");
                }
                if (StringUtil.isNotBlank(PreviousPermitNo))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PREVIOUS_PERMIT_NBR", PreviousPermitNo.Trim());
                }
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(connection, dpmtr, sql);
                }
                dataAdtR.SelectCommand = _daoImpl.givePaged(connection, dpmtr, sql, currentindex, count, sortExpression, sortDriection, totalCount);
                dataAdtR.Fill(dataSetPermitInquiry);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  PermitDaoSql.getDataForAmendment()@ " + e.Message, e);
                throw new DaoException("Exception @ PermitDaoSql.getDataForAmendment()@ " + e.Message, e);
            }
            finally
            {
                if (dbcmdR != null) dbcmdR.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("exiting PermitDaoSql.getDataForAmendment()");
            return dataSetPermitInquiry;
        }

        /// <summary>
        /// Builds a report of active, hand-issued permits (HAND_ISSUED_F 'Y') on SUPs in state 'C',
        /// together with their administrative fee from MCS_PMT_SUP_FEE. type "data" returns permit
        /// rows with business name, SUP state and fee; type "total" returns one row per permit type
        /// with a count and a fee sum. The method has only try/finally, so errors reach the caller
        /// unwrapped and unlogged.
        /// </summary>
        public DataSet getDataForHandWrittenPermitReport(DateTime IssueFromDate, DateTime IssueToDate, string officeID, string UserID, bool isVendor, string type)
        {

            string strFields = string.Empty;
            if (type == "data")
                strFields = "DISTINCT CLT.BUS_NAME,PMT.*,SUP.SUP_STAT_IND,FEE.ADM_FEE_M";
            else if (type == "total")
                strFields = "DISTINCT PMT.PERMIT_TYPE,COUNT(DISTINCT ( PMT.PERMIT_NBR + PMT.PERMIT_TYPE )) AS NOOFPERMIT,SUM(FEE.ADM_FEE_M) As FEES";

            // Uses comma joins with every join condition in the WHERE clause, and takes the client
            // row with the highest UID1 for the account. The text ends in a condition so that the
            // optional filters below can be appended with AND.
            string sqlRpt = "SELECT " + strFields + " FROM " + SCHEMA_TRANS + @".MCS_PMT_PERMIT PMT," + SCHEMA_TRANS + @".MCS_PMT_SUP SUP," + SCHEMA_TRANS + @".MCS_BUS_CLIENT CLT," + SCHEMA_TRANS + @".MCS_PMT_SUP_FEE FEE 
                             WHERE SUP.SUP_STAT_IND != 'D' AND SUP.CAN = PMT.CAN AND SUP.CAN = CLT.CAN AND SUP.PERMIT_TYPE = PMT.PERMIT_TYPE AND SUP.SUP_STAT_IND='C'
                             AND PMT.PERMIT_STATUS='A'
                             AND SUP.CAN= PMT.CAN AND SUP.FL_NBR= PMT.FL_NBR AND SUP.FL_EXP_CCYY=PMT.FL_EXP_CCYY 
                             AND SUP.SUP_NBR = PMT.SUP_NBR AND SUP.PERMIT_TYPE = PMT.PERMIT_TYPE 
                             AND CLT.UID1 = (SELECT MAX(UID1) FROM  " + SCHEMA_TRANS + @". MCS_BUS_CLIENT T1 WHERE  T1.CAN = CLT.CAN)
                             AND FEE.ACCOUNT_NBR = PMT.CAN AND FEE.FL_NBR = PMT.FL_NBR AND FEE.FL_EXP_CCYY = PMT.FL_EXP_CCYY AND FEE.SUP_NBR = PMT.SUP_NBR AND PMT.HAND_ISSUED_F='Y' ";

            logger.debug("Entering PermitDaoSql.getDataForHandWrittenPermitReport()");

            IDbConnection connection = null;
            IDbCommand dbcmdR = null;
            DataSet dataSetPermitInReport = new DataSet();

            Dictionary<string, object> map = new Dictionary<string, object>();


            map.Add("FROM_DATE", IssueFromDate);
            map.Add("TO_DATE", IssueToDate);
            map.Add("OFFICE_ID", officeID);
            map.Add("LAST_UPD_USERID", UserID);

            try
            {
                IDbDataAdapter dbAdaptFetch = null;
                connection = _daoImpl.getDatabaseConnection();

                int paramCount = 0;
                int i = 0;
                string sql = sqlRpt;

                // DateTime.MinValue leaves the lower bound open, and the same applies to
                // IssueToDate below. Both bounds are inclusive and compare against the full issue
                // timestamp.
                if (IssueFromDate != DateTime.MinValue)
                {
                    sql += " AND PMT.PERMIT_ISSUE_TS>= @FROM_DATE";
                    paramCount++;
                }

                if (IssueToDate != DateTime.MinValue)
                {

                    sql += " AND PMT.PERMIT_ISSUE_TS <= @TO_DATE";
                    paramCount++;
                }

                // An empty or whitespace office ID, or "O", means every office. officeID must not
                // be null, because Trim is called on it and this method has no catch to wrap the
                // resulting exception.
                if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
                {
                    sql += " AND PMT.OFFICE_ID = @OFFICE_ID";
                    paramCount++;
                }

                // Filters on the user who last updated the permit, not the one who created it. The
                // placeholder @UserID matches the parameter name bound below.
                if (StringUtil.isNotBlank(UserID))
                {
                    sql += " AND PMT.LAST_UPD_USERID = @UserID";
                    paramCount++;
                }

                if (isVendor)
                {
                    sql += " AND PMT.VENDOR_F = 'Y' ";
                }

                // GROUP BY is added only for totals, to match the aggregate select list chosen at
                // the top. With "data" the DISTINCT list needs no grouping.
                if (type == "total")
                {
                    sql += " GROUP BY PMT.PERMIT_TYPE ";
                }

                dbAdaptFetch = _daoImpl.CreateIDbDataAdapter();

                dbcmdR = _daoImpl.CreateIDbCommand(connection, sql);
                IDbDataParameter[] dpmtr = _daoImpl.CreateIDbDataParameter(dbcmdR, paramCount);


                if (IssueFromDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "FROM_DATE", IssueFromDate);
                }
                if (IssueToDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "TO_DATE", IssueToDate);
                }
                if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "OFFICE_ID", officeID);
                }
                if (StringUtil.isNotBlank(UserID))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "UserID", UserID);
                }

                // The adapter holds a reference to the command object itself, so the parameters
                // attached on the next line are present when Fill executes the command.
                dbAdaptFetch.SelectCommand = dbcmdR;
                _daoImpl.AddRange(dbcmdR, dpmtr);


                dbAdaptFetch.Fill(dataSetPermitInReport);

                logger.debug("Ending in PermitDaoSql.getDataForHandWrittenPermitReport()");

                // The return is inside the try, so finally closes the connection after the DataSet
                // has been filled.
                return dataSetPermitInReport;
            }
            finally
            {
                if (connection != null) connection.Close();
            }

        }

        /// <summary>
        /// Converts the data from the result set to PermitDto
        /// </summary>
        /// <param name="rs">Reference to IDataReader</param>
        /// <returns>Reference to PermitDto</returns>
        private new PermitDto rsToDto(IDataReader rs)
        {
            // Fills a PermitDto from the reader's current row by column name, using _daoImpl's
            // typed getters; the caller must have positioned the reader with Read first. Every
            // query whose rows pass through here must return all these columns, which the callers
            // do with SELECT *. The new modifier hides a same-named member of BasicDao, so calls
            // made from this class use this mapping.
            PermitDto ret = new PermitDto();

            ret.setPermitNbr(_daoImpl.getStringValue(rs, "PERMIT_NBR"));
            ret.setPermitType(_daoImpl.getStringValue(rs, "PERMIT_TYPE"));
            ret.setCan(_daoImpl.getIntValue(rs, "CAN"));
            ret.setFleetNbr(_daoImpl.getIntValue(rs, "FL_NBR"));
            ret.setFleetExpCcyy(_daoImpl.getIntValue(rs, "FL_EXP_CCYY"));
            ret.setSupNo(_daoImpl.getIntValue(rs, "SUP_NBR"));
            ret.setPermitYear(_daoImpl.getIntValue(rs, "PERMIT_CCYY"));
            ret.setInvoiceNbr(_daoImpl.getIntValue(rs, "INVOICE_NBR"));
            ret.setPermitIssueTs(_daoImpl.getDateTimeValue(rs, "PERMIT_ISSUE_TS"));
            ret.setRequestor(_daoImpl.getStringValue(rs, "REQUESTOR"));
            ret.setPermitEffDate(_daoImpl.getDateTimeValue(rs, "PERMIT_EFF_DT"));
            ret.setPermitExpDate(_daoImpl.getDateTimeValue(rs, "PERMIT_EXP_DT"));
            ret.setLessor(_daoImpl.getStringValue(rs, "LESSOR"));
            ret.setCreateTs(_daoImpl.getDateTimeValue(rs, "CREATE_TS"));
            ret.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
            ret.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
            // From here on, values are assigned through properties instead of setter methods. They
            // still come from the same reader row, one column each.
            ret.CreateUserId = _daoImpl.getStringValue(rs, "CREATE_USERID");
            ret.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
            ret.IdViewed = _daoImpl.getStringValue(rs, "ID_VIEWED");
            ret.IdentificationDetails = _daoImpl.getStringValue(rs, "IDENTIFICATION_DETAILS");
            ret.DisabledVehID = _daoImpl.getIntValue(rs, "DISABLED_VEH_ID");
            ret.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            ret.UsdotNo = _daoImpl.getIntValue(rs, "USDOT_NO");
            ret.EmailAddr = _daoImpl.getStringValue(rs, "EMAIL_ADDR");
            ret.Fax = _daoImpl.getStringValue(rs, "FAX");
            ret.Origin = _daoImpl.getStringValue(rs, "ORIGIN");
            ret.Destination = _daoImpl.getStringValue(rs, "DESTINATION");
            ret.Duration = _daoImpl.getStringValue(rs, "DURATION");
            ret.NumberOfPermits = _daoImpl.getIntValue(rs, "NUM_OF_PERMITS");
            ret.HandIssuedF = _daoImpl.getStringValue(rs, "HAND_ISSUED_F");
            ret.HandIssuedNbr = _daoImpl.getStringValue(rs, "HAND_ISSUED_NBR");
            ret.ExemtionType = _daoImpl.getStringValue(rs, "EXEMPTION_TYPE");
            ret.Commodity = _daoImpl.getStringValue(rs, "COMMODITY");
            ret.CitationNbr = _daoImpl.getStringValue(rs, "CITATION_NBR");
            ret.DriverName = _daoImpl.getStringValue(rs, "DRIVER_NAME");
            ret.OverWeightAmt = _daoImpl.getIntValue(rs, "OVERWEIGHT_AMT");
            ret.OverWeightType = _daoImpl.getStringValue(rs, "OVERWEIGHT_TYPE");
            ret.PermitStatus = _daoImpl.getStringValue(rs, "PERMIT_STATUS");
            ret.PreviousPermitNbr = _daoImpl.getStringValue(rs, "PREVIOUS_PERMIT_NBR");
            ret.ManifestNbr = _daoImpl.getStringValue(rs, "MANIFEST_NBR");
            ret.EpaNbr = _daoImpl.getStringValue(rs, "EPA_NBR");
            ret.ShippingName = _daoImpl.getStringValue(rs, "SHIPPING_NAME");
            ret.BadgeNbr = _daoImpl.getIntValue(rs, "BADGE_NBR");
            ret.PermitLocId = _daoImpl.getIntValue(rs, "PERMIT_LOC_ID");
            ret.VendorF = _daoImpl.getStringValue(rs, "VENDOR_F");
            ret.WgtIncreasedTo = _daoImpl.getIntValue(rs, "WGT_INCREASED_TO");

            return ret;
        }

        /// <summary>
        /// This is an overloaded method.
        /// This method deletes the record for Permit from the database depending on the 
        /// primary key attribute of the supplied PermitDto.
        /// </summary>
        /// <param name="permitDto">This is the reference to the PermitDto</param>
        public void deletePermit(PermitDto permitDto)
        {
            logger.debug("Entering in PermitDaoSql.deletePermit()");
            IDbConnection connection = null;
            IDbCommand dbcmdR = null;
            IDataReader rs = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbcmdR = _daoImpl.CreateIDbCommand(connection, DELETE_PERMIT);

                // Six slots, one for each placeholder in DELETE_PERMIT. PERMIT_CCYY is not bound
                // because that statement does not use it.
                IDbDataParameter[] dpmtr = _daoImpl.CreateIDbDataParameter(dbcmdR, 6);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_NBR", permitDto.getPermitNbr());
                _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_TYPE", permitDto.getPermitType());
                _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "CAN", permitDto.getCan());
                _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "FL_NBR", permitDto.getFleetNbr());
                _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "FL_EXP_CCYY", permitDto.getFleetExpCcyy());
                _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "SUP_NBR", permitDto.getSupNo());
                _daoImpl.AddRange(dbcmdR, dpmtr);
                // If no row matches the six values, nothing is deleted and no error is raised,
                // because the affected-row count is not checked.
                dbcmdR.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  PermitDaoSql.deletePermit()@" + e.Message, e);
                throw new DaoException("Exception @ PermitDaoSql.deletePermit()@" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Ending in PermitDaoSql.deletePermit()");
        }

        /// <summary>
        /// Overwrites the permit row identified by the DTO's seven key values with every other
        /// field of the DTO, including the creation fields. The DTO should therefore hold the row's
        /// full current state, for example as read by getPermitDto, with changes applied. An update
        /// that matches no row completes silently.
        /// </summary>
        public void updatePermit(PermitDto permitDto)
        {
            logger.debug("Entering in PermitDaoSql.updatePermit()");
            IDbConnection connection = null;
            IDbCommand dbcmdR = null;
            IDataReader rs = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbcmdR = _daoImpl.CreateIDbCommand(connection, UPDATE_PERMIT);

                // The 46 slots cover both the SET values and the seven WHERE keys. Each key value
                // is bound once and is used only in the WHERE clause.
                IDbDataParameter[] dpmtr = _daoImpl.CreateIDbDataParameter(dbcmdR, 46);
                _daoImpl.PopulateIDbDataParameter(dpmtr[0], "PERMIT_NBR", permitDto.getPermitNbr());
                _daoImpl.PopulateIDbDataParameter(dpmtr[1], "PERMIT_TYPE", permitDto.getPermitType());
                _daoImpl.PopulateIDbDataParameter(dpmtr[2], "PERMIT_CCYY", permitDto.getPermitYear());
                _daoImpl.PopulateIDbDataParameter(dpmtr[3], "CAN", permitDto.getCan());
                _daoImpl.PopulateIDbDataParameter(dpmtr[4], "FL_NBR", permitDto.getFleetNbr());
                _daoImpl.PopulateIDbDataParameter(dpmtr[5], "FL_EXP_CCYY", permitDto.getFleetExpCcyy());
                _daoImpl.PopulateIDbDataParameter(dpmtr[6], "SUP_NBR", permitDto.getSupNo());
                _daoImpl.PopulateIDbDataParameter(dpmtr[7], "INVOICE_NBR", permitDto.getInvoiceNbr());
                _daoImpl.PopulateIDbDataParameter(dpmtr[8], "PERMIT_ISSUE_TS", permitDto.getPermitIssueTs());
                _daoImpl.PopulateIDbDataParameter(dpmtr[9], "REQUESTOR", permitDto.getRequestor());
                _daoImpl.PopulateIDbDataParameter(dpmtr[10], "PERMIT_EFF_DT", permitDto.getPermitEffDate());
                _daoImpl.PopulateIDbDataParameter(dpmtr[11], "PERMIT_EXP_DT", permitDto.getPermitExpDate());
                _daoImpl.PopulateIDbDataParameter(dpmtr[12], "LESSOR", permitDto.getLessor());
                _daoImpl.PopulateIDbDataParameter(dpmtr[13], "CREATE_TS", permitDto.getCreateTs());
                _daoImpl.PopulateIDbDataParameter(dpmtr[14], "LAST_UPD_TS", permitDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(dpmtr[15], "LAST_UPD_USERID", permitDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(dpmtr[16], "CREATE_USERID", permitDto.CreateUserId);
                _daoImpl.PopulateIDbDataParameter(dpmtr[17], "OFFICE_ID", permitDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dpmtr[18], "ID_VIEWED", permitDto.IdViewed);
                _daoImpl.PopulateIDbDataParameter(dpmtr[19], "IDENTIFICATION_DETAILS", permitDto.IdentificationDetails);
                _daoImpl.PopulateIDbDataParameter(dpmtr[20], "DISABLED_VEH_ID", permitDto.DisabledVehID);
                _daoImpl.PopulateIDbDataParameter(dpmtr[21], "WORKSTATION_ID", permitDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(dpmtr[22], "USDOT_NO", permitDto.UsdotNo);
                _daoImpl.PopulateIDbDataParameter(dpmtr[23], "EMAIL_ADDR", permitDto.EmailAddr);
                _daoImpl.PopulateIDbDataParameter(dpmtr[24], "FAX", permitDto.Fax);
                _daoImpl.PopulateIDbDataParameter(dpmtr[25], "ORIGIN", permitDto.Origin);
                _daoImpl.PopulateIDbDataParameter(dpmtr[26], "DESTINATION", permitDto.Destination);
                _daoImpl.PopulateIDbDataParameter(dpmtr[27], "DURATION", permitDto.Duration);
                _daoImpl.PopulateIDbDataParameter(dpmtr[28], "NUM_OF_PERMITS", permitDto.NumberOfPermits);
                _daoImpl.PopulateIDbDataParameter(dpmtr[29], "HAND_ISSUED_F", permitDto.HandIssuedF);
                _daoImpl.PopulateIDbDataParameter(dpmtr[30], "HAND_ISSUED_NBR", permitDto.HandIssuedNbr);
                _daoImpl.PopulateIDbDataParameter(dpmtr[31], "EXEMPTION_TYPE", permitDto.ExemtionType);
                _daoImpl.PopulateIDbDataParameter(dpmtr[32], "COMMODITY", permitDto.Commodity);
                _daoImpl.PopulateIDbDataParameter(dpmtr[33], "CITATION_NBR", permitDto.CitationNbr);
                _daoImpl.PopulateIDbDataParameter(dpmtr[34], "DRIVER_NAME", permitDto.DriverName);
                _daoImpl.PopulateIDbDataParameter(dpmtr[35], "OVERWEIGHT_AMT", permitDto.OverWeightAmt);
                _daoImpl.PopulateIDbDataParameter(dpmtr[36], "OVERWEIGHT_TYPE", permitDto.OverWeightType);
                _daoImpl.PopulateIDbDataParameter(dpmtr[37], "PERMIT_STATUS", permitDto.PermitStatus);
                _daoImpl.PopulateIDbDataParameter(dpmtr[38], "PREVIOUS_PERMIT_NBR", permitDto.PreviousPermitNbr);
                _daoImpl.PopulateIDbDataParameter(dpmtr[39], "MANIFEST_NBR", permitDto.ManifestNbr);
                _daoImpl.PopulateIDbDataParameter(dpmtr[40], "EPA_NBR", permitDto.EpaNbr);
                _daoImpl.PopulateIDbDataParameter(dpmtr[41], "SHIPPING_NAME", permitDto.ShippingName);
                _daoImpl.PopulateIDbDataParameter(dpmtr[42], "BADGE_NBR", permitDto.BadgeNbr);
                _daoImpl.PopulateIDbDataParameter(dpmtr[43], "PERMIT_LOC_ID", permitDto.PermitLocId);
                _daoImpl.PopulateIDbDataParameter(dpmtr[44], "VENDOR_F", permitDto.VendorF);
                _daoImpl.PopulateIDbDataParameter(dpmtr[45], "WGT_INCREASED_TO", permitDto.WgtIncreasedTo);
                _daoImpl.AddRange(dbcmdR, dpmtr);

                dbcmdR.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  PermitDaoSql.updatePermit()@" + e.Message, e);
                throw new DaoException("Exception @ PermitDaoSql.updatePermit()@" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Ending in PermitDaoSql. updatePermit()");
        }

        /// <summary>
        /// Writes the DTO's PermitStatus and last-update fields to the matching row. The status
        /// written is whatever the DTO carries; this method does not choose it. The match uses six
        /// keys without PERMIT_CCYY, as in UPDATE_PERMIT_INACTIVE.
        /// </summary>
        public void updatePermitInactive(PermitDto permitDto)
        {
            logger.debug("Entering in PermitDaoSql.updatePermitInactive()");
            IDbConnection connection = null;
            IDbCommand dbcmdR = null;
            IDataReader rs = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbcmdR = _daoImpl.CreateIDbCommand(connection, UPDATE_PERMIT_INACTIVE);

                // Nine slots: the three SET values first, then the six WHERE keys. The permit
                // number is read through the PermitNbr property, and the other keys through getter
                // methods.
                IDbDataParameter[] dpmtr = _daoImpl.CreateIDbDataParameter(dbcmdR, 9);

                _daoImpl.PopulateIDbDataParameter(dpmtr[0], "PERMIT_STATUS", permitDto.PermitStatus);
                _daoImpl.PopulateIDbDataParameter(dpmtr[1], "LAST_UPD_TS", permitDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(dpmtr[2], "LAST_UPD_USERID", permitDto.getLastUpdUserId());

                _daoImpl.PopulateIDbDataParameter(dpmtr[3], "PERMIT_NBR", permitDto.PermitNbr);
                _daoImpl.PopulateIDbDataParameter(dpmtr[4], "PERMIT_TYPE", permitDto.getPermitType());
                _daoImpl.PopulateIDbDataParameter(dpmtr[5], "CAN", permitDto.getCan());
                _daoImpl.PopulateIDbDataParameter(dpmtr[6], "FL_NBR", permitDto.getFleetNbr());
                _daoImpl.PopulateIDbDataParameter(dpmtr[7], "FL_EXP_CCYY", permitDto.getFleetExpCcyy());
                _daoImpl.PopulateIDbDataParameter(dpmtr[8], "SUP_NBR", permitDto.getSupNo());

                _daoImpl.AddRange(dbcmdR, dpmtr);

                dbcmdR.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  PermitDaoSql.updatePermitInactive()@" + e.Message, e);
                throw new DaoException("Exception @ PermitDaoSql.updatePermitInactive()@" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Ending in PermitDaoSql. updatePermitInactive()");
        }

        /// <summary>
        /// Returns the permit number of the most recently issued permit in permitIssueYear, limited
        /// to one type when permitType is not blank. Returns an empty string when no permit was
        /// issued that year.
        /// </summary>
        public string getMaxPermitNbr(string permitType, int permitIssueYear)
        {
            logger.debug("Entering in  PermitDaoSql.getMaxPermitNbr()");
            IDbConnection dbConn = null;
            IDbCommand dbcmdR = null;
            IDataReader rs = null;
            string permitNbr = string.Empty;
            int paramCount = 1;
            string sql = GET_MAX_PERMIT_NUMBER_YEAR_AND_TYPE;
            try
            {

                if (StringUtil.isNotBlank(permitType))
                {
                    // The type condition has to sit between the base WHERE and the ORDER BY added
                    // next, so the order of these two Format calls matters.
                    sql = string.Format("{0} AND PERMIT_TYPE = @PERMIT_TYPE ", sql);
                    paramCount++;
                }

                sql = string.Format("{0} ORDER BY PERMIT_ISSUE_TS DESC ", sql);
                dbConn = _daoImpl.getDatabaseConnection();
                dbcmdR = _daoImpl.CreateIDbCommand(dbConn, sql);

                // paramCount is 1 for the year, plus 1 when a type is given. The type is bound
                // first although its placeholder follows the year in the text, which works because
                // the @-named parameters are matched by name.
                IDbDataParameter[] dpmtr = _daoImpl.CreateIDbDataParameter(dbcmdR, paramCount);

                int i = 0;
                if (StringUtil.isNotBlank(permitType))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_TYPE", permitType);
                }

                _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_ISSUE_YEAR", permitIssueYear);

                _daoImpl.AddRange(dbcmdR, dpmtr);
                rs = dbcmdR.ExecuteReader();
                if (rs.Read())
                {
                    // The value comes from the latest issue timestamp, not the highest number.
                    // When several permits share that timestamp, the query does not define which
                    // one is returned.
                    permitNbr = _daoImpl.getStringValue(rs, "MAX_PERMIT_NBR");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitDaoSql.getMaxPermitNbr()@" + e.Message, e);
                throw new DaoException("Exception in PermitDaoSql.getMaxPermitNbr()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (dbcmdR != null) dbcmdR.Dispose();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Ending PermitDaoSql.getMaxPermitNbr()");
            return permitNbr;
        }

        /// <summary>
        /// Collects every permit of one type and account, effective in permitEffYear, that covers
        /// vehicle vinId, of any status. Returns an empty list rather than null when nothing
        /// matches.
        /// </summary>
        public List<PermitDto> getValidatePermitDtos(string permitType, int can, string vinId, int permitEffYear)
        {
            logger.debug("Entering in PermitDaoSql.getValidatePermitDtos()");
            IDbConnection dbConn = null;
            IDbCommand dbcmdR = null;
            IDataReader rs = null;
            List<PermitDto> permitDtos = new List<PermitDto>();
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbcmdR = _daoImpl.CreateIDbCommand(dbConn, GET_VALIDATE_PERMIT_DTOS);
                // Four slots, one for each placeholder in GET_VALIDATE_PERMIT_DTOS. can is bound
                // under the name ACCOUNT_NBR because the query compares it with P.CAN through that
                // placeholder.
                IDbDataParameter[] dpmtr = _daoImpl.CreateIDbDataParameter(dbcmdR, 4);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_TYPE", permitType);
                _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "ACCOUNT_NBR", can);
                _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "VIN_ID", vinId);
                _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_EFF_YEAR", permitEffYear);
                _daoImpl.AddRange(dbcmdR, dpmtr);
                rs = dbcmdR.ExecuteReader();

                // Each joined row becomes a DTO. Because the join is per vehicle row, the same
                // permit appears more than once when its SUP has several vehicle rows with this
                // VIN.
                while (rs.Read())
                {
                    PermitDto permitDto = rsToDto(rs);
                    permitDtos.Add(permitDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitDaoSql.getValidatePermitDtos()@" + e.Message, e);
                throw new DaoException("Exception in PermitDaoSql.getValidatePermitDtos()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (dbcmdR != null) dbcmdR.Dispose();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Ending PermitDaoSql.getValidatePermitDtos()");
            return permitDtos;
        }

        /// <summary>
        /// Finds an active permit of one type and account that covers vinId. With a non-blank
        /// permitEffDt, the query also requires that date to lie between the permit's effective and
        /// expiry dates, both inclusive; a blank value drops the date test entirely.
        /// </summary>
        public PermitDto getPermitDtoByDateRange(string permitType, int can, string vinId, string permitEffDt)
        {
            logger.debug("Entering in PermitDaoSql.getPermitDtoByDateRange()");
            IDbConnection dbConn = null;
            IDbCommand dbcmdR = null;
            IDataReader rs = null;
            PermitDto permitDto = null;

            int paramCount = 3;
            string sql = GET_PERMIT_DTO_BY_DATE_RANGE;
            try
            {
                if (StringUtil.isNotBlank(permitEffDt))
                {
                    // The parameter is on the left of BETWEEN, so the test reads as "the given
                    // date falls inside this permit's validity".
                    sql = string.Format("{0} AND @PERMIT_EFF_DT BETWEEN P.PERMIT_EFF_DT AND P.PERMIT_EXP_DT ", sql);
                    paramCount++;
                }

                dbConn = _daoImpl.getDatabaseConnection();
                dbcmdR = _daoImpl.CreateIDbCommand(dbConn, sql);
                IDbDataParameter[] dpmtr = _daoImpl.CreateIDbDataParameter(dbcmdR, paramCount);
                int i = 0;
                // The three fixed values are bound in a different order from their placeholders in
                // the text. They pair up by name, and the optional date, when present, takes the
                // fourth slot.
                _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_TYPE", permitType);
                _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "VIN_ID", vinId);

                if (StringUtil.isNotBlank(permitEffDt))
                {
                    // The string is converted with StringUtil.ConvertToDateTime before binding, so
                    // the query compares a date value, not text.
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_EFF_DT", StringUtil.ConvertToDateTime(permitEffDt));
                }

                _daoImpl.AddRange(dbcmdR, dpmtr);
                rs = dbcmdR.ExecuteReader();
                // First match only. The result is null when no active permit for this VIN fits,
                // and, with several matches, which one comes first is not fixed because there is
                // no ORDER BY.
                if (rs.Read())
                {
                    permitDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitDaoSql.getPermitDtoByDateRange()@" + e.Message, e);
                throw new DaoException("Exception in PermitDaoSql.getPermitDtoByDateRange()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (dbcmdR != null) dbcmdR.Dispose();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Ending PermitDaoSql.getPermitDtoByDateRange()");
            return permitDto;
        }

        /// <summary>
        /// This method return data set for permit bulk renewal.
        /// </summary>
        /// <param name="can">Account Number.</param>
        /// <param name="permitType">Permit Type.</param>
        /// <param name="permitCcyy">Permit Year.</param>
        /// <param name="legalName">Legal Name.</param>
        /// <param name="currentindex">CurrentIndex.</param>
        /// <param name="sortExpression">SoretExpression.</param>
        /// <param name="SortDirection">SortDirection.</param>
        /// <param name="count">PageCount.</param>
        /// <param name="totalCount">TotalCount.</param>
        /// <returns>returns Data Set for Permit made for bulk renewal.</returns>
        public DataSet getDataForPermitBulkRenewal(int can, string permitType, int permitCcyy, string legalName,
            int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string supType)
        {
            logger.debug("Entering in PermitDaoSql.getDataForPermitBulkRenewal()");
            IDbConnection connection = null;
            IDbCommand dbcmdR = null;

            string sortDriection = SortDirection == SortDirection.ASC ? "ASC" : "DESC";

            string selDtlsInPmtVehSupJoin = string.Empty;
            string selColInSubQuery = string.Empty;
            string selCol = string.Empty;

            // supType equal to AppResources.lblDetails, ignoring case, selects detail mode: one
            // row per permit and vehicle, with VIN_ID, MAKE and MODEL_CCYY. Any other value
            // selects summary mode, which groups to one row per account, type, permit year and
            // expiry year.
            if (StringUtil.equalsIgnoreCase(supType, AppResources.lblDetails))
            {
                selColInSubQuery = " PMT.*";
                selCol = "PMT.*, VIN_ID, MAKE, MODEL_CCYY ";
            }
            else
            {
                selColInSubQuery = "PMT.CAN,PMT.PERMIT_TYPE,PMT.PERMIT_CCYY,PERMIT_EXP_DT";
                // In summary mode the subquery aliases YEAR(PERMIT_EXP_DT) as PERMIT_EXP_DT, so
                // the returned PERMIT_EXP_DT column holds a year number, not a date.
                selCol = "PMT.CAN,PMT.PERMIT_TYPE,PMT.PERMIT_CCYY,YEAR(PERMIT_EXP_DT) AS PERMIT_EXP_DT";
            }

            // Only renewable types (RENEWAL_F 'Y' in CD_PMT_TYPE) are included, on SUPs in state
            // 'C', with active permits and at least one vehicle row. The inner join to
            // MCS_PMT_VEH_SUP drops SUPs that have no vehicle row.
            string sqlEnq = "SELECT DISTINCT CLT.BUS_Name," + selColInSubQuery
                            + " FROM  \r\n                (SELECT " + selCol + " FROM " + SCHEMA_TRANS + @".MCS_PMT_PERMIT PMT
                       INNER JOIN " + SCHEMA_TRANS + @".MCS_PMT_SUP SUP
                               ON SUP.FL_NBR = PMT.FL_NBR AND SUP.FL_EXP_CCYY = PMT.FL_EXP_CCYY AND SUP.SUP_NBR = PMT.SUP_NBR AND SUP.PERMIT_TYPE = PMT.PERMIT_TYPE
                                  AND PMT.PERMIT_STATUS = 'A' AND SUP.SUP_STAT_IND != 'D' AND SUP.CAN = PMT.CAN AND SUP.SUP_STAT_IND = 'C'
                       INNER JOIN " + SCHEMA_TRANS + @".MCS_PMT_VEH_SUP VEH
                               ON VEH.ACCOUNT_NBR = PMT.CAN AND VEH.FL_EXP_CCYY = PMT.FL_EXP_CCYY AND VEH.SUP_NBR = PMT.SUP_NBR AND PMT.FL_NBR=VEH.FL_NBR
                                  AND EXISTS(SELECT PERMIT_TYPE FROM " + SCHEMA_CD + @".CD_PMT_TYPE WHERE  RENEWAL_F = 'Y' AND PERMIT_TYPE = PMT.PERMIT_TYPE)";

            if (!StringUtil.equalsIgnoreCase(supType, AppResources.lblDetails))
                sqlEnq += " GROUP BY PMT.CAN,PMT.PERMIT_TYPE,PMT.PERMIT_CCYY,YEAR(PMT.PERMIT_EXP_DT)";

            // After the closing parenthesis, the client join's ON clause ends the text, so the
            // optional filters appended below extend that ON clause. For an inner join this
            // filters rows the same way a WHERE would.
            sqlEnq += ") PMT" +
                       @"
                       INNER JOIN " + SCHEMA_TRANS + @".MCS_BUS_CLIENT CLT
                               ON PMT.CAN = CLT.CAN
                                  AND CLT.UID1 = (SELECT Max(UID1)
                                          FROM " + SCHEMA_TRANS + @".MCS_BUS_CLIENT T1
                                          WHERE T1.CAN = CLT.CAN) ";

            IDbDataAdapter dataAdtR = null;
            DataSet dataSetPermitForBulkRenewal = new DataSet();
            try
            {
                int i = 0;

                int paramCount = 0;
                dataAdtR = _daoImpl.CreateIDbDataAdapter();
                if (!(can == -1))
                {
                    sqlEnq += " AND PMT.CAN =@CAN_IN";
                    paramCount++;
                }
                if (StringUtil.isNotBlank(permitType))
                {
                    sqlEnq += " AND PMT.PERMIT_TYPE =@PERMIT_TYPE_IN";
                    paramCount++;
                }
                if (!(permitCcyy == -1))
                {
                    // The year filter means the expiry year in detail mode and the permit year in
                    // summary mode, so the same permitCcyy value can select different permits in
                    // the two modes. The parameter name is the same either way.
                    if (StringUtil.equalsIgnoreCase(supType, AppResources.lblDetails))
                        sqlEnq += " AND YEAR(PMT.PERMIT_EXP_DT) =@PERMIT_CCYY_IN";
                    else
                        sqlEnq += " AND PMT.PERMIT_CCYY =@PERMIT_CCYY_IN";
                    paramCount++;
                }
                if (!string.IsNullOrWhiteSpace(legalName))
                {
                    sqlEnq += " AND CLT.BUS_NAME LIKE @BUS_NAME_IN+'%'";
                    paramCount++;
                }

                // Summary rows sort by business name first, and detail rows by permit number. The
                // paging call still receives sortExpression and the direction separately.
                if (!StringUtil.equalsIgnoreCase(supType, AppResources.lblDetails))
                    sqlEnq += " ORDER BY CLT.BUS_NAME, PMT.CAN, PMT.PERMIT_TYPE, PMT.PERMIT_CCYY, PMT.PERMIT_EXP_DT ";
                else
                    sqlEnq += " ORDER BY PMT.PERMIT_NBR ASC ";

                string sql = sqlEnq;
                connection = _daoImpl.getDatabaseConnection();
                dbcmdR = _daoImpl.CreateIDbCommand(connection, sql);
                IDbDataParameter[] dpmtr = _daoImpl.CreateIDbDataParameter(dbcmdR, paramCount);
                if (!(can == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "CAN_IN", can);
                }
                if (StringUtil.isNotBlank(permitType))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_TYPE_IN", permitType.Trim());
                }
                if (!(permitCcyy == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_CCYY_IN", permitCcyy);
                }
                if (!string.IsNullOrWhiteSpace(legalName))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "BUS_NAME_IN", "%" + legalName + "%");
                }
                // A totalCount of -1 triggers a count over the same SQL and parameters. The result
                // goes back through ref, so later page requests can reuse it.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(connection, dpmtr, sql);
                }
                dataAdtR.SelectCommand = _daoImpl.givePaged(connection, dpmtr, sql, currentindex, count, sortExpression, sortDriection, totalCount);
                dataAdtR.Fill(dataSetPermitForBulkRenewal);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  PermitDaoSql.getDataForPermitBulkRenewal()@ " + e.Message, e);
                throw new DaoException("Exception @ PermitDaoSql.getDataForPermitBulkRenewal()@ " + e.Message, e);
            }
            finally
            {
                if (dbcmdR != null) dbcmdR.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("exiting PermitDaoSql.getDataForPermitBulkRenewal()");
            return dataSetPermitForBulkRenewal;
        }


        /// <summary>
        /// This Method Returns List Of Active Permits ForRenewal Notice.
        /// </summary>
        /// <param name="renewalYear">Renewal Year</param>
        /// <param name="Can">Account Number, or -1 for all accounts</param>
        /// <returns>PermitDto</returns>
        public PermitDto[] getActivePermitForRenewalNotice(int renewalYear, int Can)
        {

            logger.debug("Entering in  PermitDaoSql.getActivePermitForRenewalNotice()");

            // The query's expiry year is one less than renewalYear: for renewalYear N, permits
            // expiring in year N - 1 are returned.
            int halfYear = renewalYear - 1;

            IDbConnection dbConn = null;
            IDbCommand dbcmdR = null;
            IDataReader rs = null;
            PermitDto permitDto = null;
            // One slot for the expiry year, plus one when an account filter is added. Slot 0
            // always holds the year and slot 1 the account, matching the fixed indexes used below.
            int paramCount = 1;
            ArrayList arrlist = new ArrayList();
            try
            {
                string sql = GET_ACTIVE_PERMIT_DTO_RENEWAL_NOTICE;
                if (!(Can == -1))
                {
                    sql += " AND PMT.CAN= @Can ";
                    paramCount++;
                }
                // Results are ordered by account, so the permits of one account are adjacent.
                // Within an account the order is not specified.
                sql += " order by  PMT.CAN";
                dbConn = _daoImpl.getDatabaseConnection();
                dbcmdR = _daoImpl.CreateIDbCommand(dbConn, sql);
                IDbDataParameter[] dbParam = _daoImpl.CreateIDbDataParameter(dbcmdR, paramCount);

                _daoImpl.PopulateIDbDataParameter(dbParam[0], "Permit_Exp_Year", halfYear);
                if (!(Can == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(dbParam[1], "Can", Can);
                }

                _daoImpl.AddRange(dbcmdR, dbParam);

                rs = dbcmdR.ExecuteReader();
                while (rs.Read())
                {
                    permitDto = rsToDto(rs);
                    arrlist.Add(permitDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitDaoSql.getActivePermitForRenewalNotice()@" + e.Message, e);
                throw new DaoException("Exception in PermitDaoSql.getActivePermitForRenewalNotice()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (dbcmdR != null) dbcmdR.Dispose();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Ending PermitDaoSql.getActivePermitForRenewalNotice()");

            // Returns an empty array, not null, when nothing matches.
            return (PermitDto[])arrlist.ToArray(typeof(PermitDto));
        }

        /// <summary>
        /// Returns the permit whose PREVIOUS_PERMIT_NBR equals permitNbr, or null when none exists.
        /// With several matches, the reader's first row is used.
        /// </summary>
        public PermitDto getPermitDtoByPrevPmtNbr(string permitNbr)
        {
            logger.debug("Entering in PermitDaoSql.getPermitDtoByPrevPmtNbr()");
            IDbConnection dbConn = null;
            IDbCommand dbcmdR = null;
            IDataReader rs = null;
            PermitDto permitDto = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbcmdR = _daoImpl.CreateIDbCommand(dbConn, GET_ACTIVE_PERMIT_DTO_BY_PREV_PERMIT_NBR);
                IDbDataParameter[] dpmtr = _daoImpl.CreateIDbDataParameter(dbcmdR, 1);
                _daoImpl.PopulateIDbDataParameter(dpmtr[0], "PERMIT_NBR", permitNbr);
                _daoImpl.AddRange(dbcmdR, dpmtr);
                rs = dbcmdR.ExecuteReader();
                if (rs.Read())
                {
                    permitDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitDaoSql.getPermitDtoByPrevPmtNbr()@" + e.Message, e);
                throw new DaoException("Exception in PermitDaoSql.getPermitDtoByPrevPmtNbr()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (dbcmdR != null) dbcmdR.Dispose();
                if (dbConn != null) dbConn.Close();
            }

            logger.debug("Ending PermitDaoSql.getPermitDtoByPrevPmtNbr()");
            return permitDto;
        }

        /// <summary>
        /// Paged list of account, type, permit year and expiry-date combinations for active permits
        /// of renewable types on SUPs in state 'C' that have a vehicle row. It follows the same
        /// filter, -1 and ref totalCount pattern as the other paged searches.
        /// </summary>
        public DataSet getDataForReprintPermitRenewalNotice(int can, string permitType, int permitCcyy, string legalName,
            int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string supType, bool chkAllPermitForYear)
        {
            logger.debug("Entering in PermitDaoSql.getDataForReprintPermitRenewalNotice()");
            IDbConnection connection = null;
            IDbCommand dbcmdR = null;

            string sortDriection = SortDirection == SortDirection.ASC ? "ASC" : "DESC";

            string strQry = string.Empty;
            // When chkAllPermitForYear is false, only permits whose expiry year is not after the
            // database server's current year are kept. When it is true, every expiry year is kept.
            string chkPmtYr = chkAllPermitForYear ? "" : "AND YEAR(PMT.PERMIT_EXP_DT) <= YEAR(GETDATE())";

            // The subquery reduces the rows to one per account, type, permit year and expiry date.
            // CONVERT(DATE, ...) drops the time part, so permits expiring at different times on
            // the same day merge into a single row.
            strQry = @"SELECT CLT.BUS_NAME,PMT.CAN,PMT.PERMIT_TYPE,PMT.PERMIT_CCYY,PMT.PERMIT_EXP_DT FROM
                    (
	                    SELECT DISTINCT PMT.CAN,PMT.PERMIT_TYPE,PMT.PERMIT_CCYY,CONVERT(DATE, PMT.PERMIT_EXP_DT) AS PERMIT_EXP_DT 
	                    FROM " + SCHEMA_TRANS + @".MCS_PMT_PERMIT PMT
	                    INNER JOIN " + SCHEMA_TRANS + @".MCS_PMT_SUP SUP ON 
	                    SUP.SUP_STAT_IND != 'D' AND SUP.CAN = PMT.CAN AND SUP.PERMIT_TYPE = PMT.PERMIT_TYPE AND SUP.SUP_STAT_IND='C' AND PMT.PERMIT_STATUS ='A'
	                    AND SUP.FL_NBR= PMT.FL_NBR AND SUP.FL_EXP_CCYY=PMT.FL_EXP_CCYY AND SUP.SUP_NBR = PMT.SUP_NBR AND SUP.PERMIT_TYPE = PMT.PERMIT_TYPE 
	                    INNER JOIN " + SCHEMA_TRANS + @".MCS_PMT_VEH_SUP VEH ON
	                    VEH.ACCOUNT_NBR = PMT.CAN AND VEH.FL_EXP_CCYY = PMT.FL_EXP_CCYY AND VEH.SUP_NBR = PMT.SUP_NBR AND VEH.FL_NBR = PMT.FL_NBR
	                    AND EXISTS(SELECT PERMIT_TYPE FROM " + SCHEMA_CD + @".CD_PMT_TYPE WHERE  RENEWAL_F = 'Y' AND PERMIT_TYPE = PMT.PERMIT_TYPE) " + chkPmtYr + @" GROUP BY PMT.CAN,PMT.PERMIT_TYPE,PMT.PERMIT_CCYY,CONVERT(DATE, PMT.PERMIT_EXP_DT) )PMT INNER JOIN " + SCHEMA_TRANS
                    + @".MCS_BUS_CLIENT CLT
                       ON PMT.CAN = CLT.CAN
                          AND CLT.UID1 = (SELECT Max(UID1)
                                          FROM " + SCHEMA_TRANS + @".MCS_BUS_CLIENT T1
                                          WHERE  T1.CAN = CLT.CAN) ";

            IDbDataAdapter dataAdtR = null;
            DataSet ds = new DataSet();
            try
            {
                int i = 0;
                int paramCount = 0;
                dataAdtR = _daoImpl.CreateIDbDataAdapter();
                // Filters are appended after the client join's ON condition, as in the other paged
                // searches. -1 for can or permitCcyy means no filter.
                if (!(can == -1))
                {
                    strQry += " AND PMT.CAN =@CAN_IN";
                    paramCount++;
                }
                if (StringUtil.isNotBlank(permitType))
                {
                    strQry += " AND PMT.PERMIT_TYPE =@PERMIT_TYPE_IN";
                    paramCount++;
                }
                if (!(permitCcyy == -1))
                {
                    strQry += " AND PMT.PERMIT_CCYY =@PERMIT_CCYY_IN";
                    paramCount++;
                }
                if (!string.IsNullOrWhiteSpace(legalName))
                {
                    strQry += " AND CLT.BUS_NAME LIKE @BUS_NAME_IN+'%'";
                    paramCount++;
                }
                // The ORDER BY is part of the SQL text that both the count query and the paging
                // call receive.
                strQry += " ORDER BY CLT.BUS_NAME,PMT.CAN,PMT.PERMIT_TYPE,PMT.PERMIT_CCYY,PERMIT_EXP_DT";

                string sql = strQry;
                connection = _daoImpl.getDatabaseConnection();
                dbcmdR = _daoImpl.CreateIDbCommand(connection, sql);
                IDbDataParameter[] dpmtr = _daoImpl.CreateIDbDataParameter(dbcmdR, paramCount);
                if (!(can == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "CAN_IN", can);
                }
                if (StringUtil.isNotBlank(permitType))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_TYPE_IN", permitType.Trim());
                }
                if (!(permitCcyy == -1))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_CCYY_IN", permitCcyy);
                }
                if (!string.IsNullOrWhiteSpace(legalName))
                {
                    _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "BUS_NAME_IN", "%" + legalName + "%");
                }
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(connection, dpmtr, sql);
                }
                dataAdtR.SelectCommand = _daoImpl.givePaged(connection, dpmtr, sql, currentindex, count, sortExpression, sortDriection, totalCount);
                dataAdtR.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  PermitDaoSql.getDataForReprintPermitRenewalNotice()@ " + e.Message, e);
                throw new DaoException("Exception @ PermitDaoSql.getDataForReprintPermitRenewalNotice()@ " + e.Message, e);
            }
            finally
            {
                if (dbcmdR != null) dbcmdR.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("exiting PermitDaoSql.getDataForReprintPermitRenewalNotice()");
            return ds;
        }

        /// <summary>
        /// Same as getValidatePermitDtos, but the year is matched against PERMIT_EXP_DT, so it
        /// finds the VIN's permits, of any status, that expire in permitExpYear. Returns an empty
        /// list when none match.
        /// </summary>
        public List<PermitDto> getValidatePermitDtosForRenewal(string permitType, int can, string vinId, int permitExpYear)
        {
            logger.debug("Entering in PermitDaoSql.getValidatePermitDtosForRenewal()");
            IDbConnection dbConn = null;
            IDbCommand dbcmdR = null;
            IDataReader rs = null;
            List<PermitDto> permitDtos = new List<PermitDto>();
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbcmdR = _daoImpl.CreateIDbCommand(dbConn, GET_VALIDATE_PERMIT_DTOS_FOR_RENEWAL);
                IDbDataParameter[] dpmtr = _daoImpl.CreateIDbDataParameter(dbcmdR, 4);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_TYPE", permitType);
                _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "ACCOUNT_NBR", can);
                _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "VIN_ID", vinId);
                _daoImpl.PopulateIDbDataParameter(dpmtr[i++], "PERMIT_EXP_YEAR", permitExpYear);

                _daoImpl.AddRange(dbcmdR, dpmtr);
                rs = dbcmdR.ExecuteReader();

                // Each joined row becomes a DTO. A permit repeats when its SUP has several vehicle
                // rows with this VIN, as in getValidatePermitDtos.
                while (rs.Read())
                {
                    PermitDto permitDto = rsToDto(rs);
                    permitDtos.Add(permitDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitDaoSql.getValidatePermitDtosForRenewal()@" + e.Message, e);
                throw new DaoException("Exception in PermitDaoSql.getValidatePermitDtosForRenewal()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (dbcmdR != null) dbcmdR.Dispose();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Ending PermitDaoSql.getValidatePermitDtosForRenewal()");
            return permitDtos;
        }
        #endregion
    }
}
