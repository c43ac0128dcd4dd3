/*
 * Builds, once per process, the SQL Server statement strings that the permit data-access class
 * runs against coo.MCS_PERMIT_ODOW, its history table, its supplement table (MCS_PERMIT_ODOW_SUP)
 * and the route, vehicle, load-chart and business-client tables. Callers must bind every @-named
 * parameter a statement uses. Most writes and single-row reads find a permit by five columns
 * together: ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, SEQ_NBR and PERMIT_MM. Many reads pick one row
 * from a family of rows with a correlated MAX subquery: the newest supplement by SUP_NBR, and the
 * newest business name by UID1 or BUS_UID. Three statements copy a settings or constants value
 * straight into the SQL text when the strings are built.
 */
namespace PermitDataLayer.Dao.sql
{
    using GenUtil.Util;
    using GenUtil.Util.OO;

    public partial class ODPermitDaoSql : BasicDaoSql, ODPermitDao
    {
        #region static fields

        /// <summary>
        /// A static constructor runs once per application domain, before the first instance is
        /// created or any static member is used, so every statement string below is set before any
        /// DAO method can read it. The values of ODOWSettings.StaleDate and
        /// ODOWConstants.No_Of_Month_Back are fixed into the text at that moment, so a later change
        /// to them has no effect until the process restarts. If anything here throws, the type
        /// cannot be used: each later access raises TypeInitializationException.
        /// </summary>
        static ODPermitDaoSql()
        {
            // One logger, stored in a static field, is shared by every instance of the class.
            logger = new AppLogger(typeof(ODPermitDaoSql));

            #region Insert permit_odow
            // The column list and the VALUES list are in the same order, 46 entries each, and a
            // parameter carries each column's name, so a column added to one list must go at the
            // same place in the other. PERMIT_NBR is not among the inserted columns, so a new row
            // takes whatever the table gives that column when no value is supplied.
            SQL_INSERT_PERMIT_ODOW =
                "INSERT INTO coo.MCS_PERMIT_ODOW([ACCOUNT_NBR]\r\n" +
                   ",[PERMIT_CD],[PERMIT_CCYY],[SEQ_NBR],[AC_UID],[PERMIT_ISSUE_TS],[PERMIT_EFF_DT],[PERMIT_EXP_DT]\r\n" +
                   ",[PERMIT_STATUS],[PERMIT_STATUS_DT],[REQUESTOR_NAME],[REQUEST_NBR],[REQUEST_DT],[REQUEST_TYPE]\r\n" +
                   ",[GROSS_WGT],[TOTAL_AXLES]\r\n" +
                   ",[CREATE_TS],[CREATE_USERID],[ESCORT_F]\r\n" +
                   ",[ISSUED_TO],[ISSUED_TO_LIMIT]\r\n" +
                   ",[ROUTING_REQUIRED_F],[LAST_UPD_TS],[LAST_UPD_USERID],[CONSECUTIVE_DAYS],[LESSOR],[SAFETY_USDOT]\r\n" +
                   ",[OFFICE_ID],[NBR_OF_IDENTICAL_PERMIT],[CRED_LANG_PREF],[MAILING_ADDR_UID],[EXEMPTION_CODE]\r\n" +
                   ",[FARM_PLT_VEH_F],[SRVC_LOCATION],[PERMIT_APP_STATUS],[ORIGINAL_APPLICATION_F],[EVALUATION_ONLY_F]\r\n" +
//Permit Number Change
                ",SUP_NBR,WEEKEND_TRAVEL_F,PERMIT_EFF_DT2,PERMIT_EXP_DT2,PERMIT_EFF_DT3,PERMIT_EXP_DT3,PERMIT_MM," +
                "PERMIT_APP_STATUS_DT,CONTACT_UID,SRVC_PROVIDER_MAILING_ADDR_F)\r\n" +
                "	 VALUES(@ACCOUNT_NBR," +
				"@PERMIT_CD, @PERMIT_CCYY, " +
                "@SEQ_NBR, @AC_UID,@PERMIT_ISSUE_TS,@PERMIT_EFF_DT\r\n" +
			   ",@PERMIT_EXP_DT,@PERMIT_STATUS,@PERMIT_STATUS_DT,@REQUESTOR_NAME,@REQUEST_NBR,@REQUEST_DT,@REQUEST_TYPE\r\n" +
			   ",@GROSS_WGT,@TOTAL_AXLES\r\n" +
			   ",@CREATE_TS,@CREATE_USERID,@ESCORT_F,@ISSUED_TO\r\n" +
			   ",@ISSUED_TO_LIMIT,@ROUTING_REQUIRED_F\r\n" +
			   ",@LAST_UPD_TS,@LAST_UPD_USERID,@CONSECUTIVE_DAYS,@LESSOR,@SAFETY_USDOT\r\n" +
			   ",@OFFICE_ID,@NBR_OF_IDENTICAL_PERMIT,@CRED_LANG_PREF,@MAILING_ADDR_UID,@EXEMPTION_CODE\r\n" +
			   ",@FARM_PLT_VEH_F,@SRVC_LOCATION,@PERMIT_APP_STATUS,@ORIGINAL_APPLICATION_F,@EVALUATION_ONLY_F\r\n" +
//Permit Number Change
			   ",@SUP_NBR,@WEEKEND_TRAVEL_F,@PERMIT_EFF_DT2,@PERMIT_EXP_DT2,@PERMIT_EFF_DT3,@PERMIT_EXP_DT3, @PERMIT_MM," +
               "@PERMIT_APP_STATUS_DT,@CONTACT_UID,@SRVC_PROVIDER_MAILING_ADDR_F )";

            #endregion

            #region Insert sdmc_permit_odow_hist
            // This has the same columns as the live insert plus PERMIT_TS, which comes right after
            // SEQ_NBR in both lists. PERMIT_TS tells the history rows of one permit key apart, and
            // the history reads and the history delete below look rows up by it.
            SQL_INSERT_PERMIT_ODOW_HIST =
                "INSERT INTO coo.MCS_PERMIT_ODOW_HIST([ACCOUNT_NBR]\r\n" +
                   ",[PERMIT_CD],[PERMIT_CCYY],[SEQ_NBR],[PERMIT_TS],[AC_UID],[PERMIT_ISSUE_TS],[PERMIT_EFF_DT],[PERMIT_EXP_DT]\r\n" +
                   ",[PERMIT_STATUS],[PERMIT_STATUS_DT],[REQUESTOR_NAME],[REQUEST_NBR],[REQUEST_DT],[REQUEST_TYPE]\r\n" +
                   ",[GROSS_WGT],[TOTAL_AXLES]\r\n" +
                   ",[CREATE_TS],[CREATE_USERID],[ESCORT_F]\r\n" +
                   ",[ISSUED_TO],[ISSUED_TO_LIMIT]\r\n" +
                   ",[ROUTING_REQUIRED_F],[LAST_UPD_TS],[LAST_UPD_USERID],[CONSECUTIVE_DAYS],[LESSOR],[SAFETY_USDOT]\r\n" +
                   ",[OFFICE_ID],[NBR_OF_IDENTICAL_PERMIT],[CRED_LANG_PREF],[MAILING_ADDR_UID],[EXEMPTION_CODE]\r\n" +
                   ",[FARM_PLT_VEH_F],[SRVC_LOCATION],[PERMIT_APP_STATUS],[ORIGINAL_APPLICATION_F],[EVALUATION_ONLY_F]\r\n" +
//Permit Number Change
                ",SUP_NBR,WEEKEND_TRAVEL_F,PERMIT_EFF_DT2,PERMIT_EXP_DT2,PERMIT_EFF_DT3,PERMIT_EXP_DT3, PERMIT_MM," +
                   "PERMIT_APP_STATUS_DT,CONTACT_UID,SRVC_PROVIDER_MAILING_ADDR_F)\r\n" +
                "	 VALUES(@ACCOUNT_NBR," +
				"@PERMIT_CD, @PERMIT_CCYY, " +
                "@SEQ_NBR,@PERMIT_TS,@AC_UID,@PERMIT_ISSUE_TS,@PERMIT_EFF_DT\r\n" +
			   ",@PERMIT_EXP_DT,@PERMIT_STATUS,@PERMIT_STATUS_DT,@REQUESTOR_NAME,@REQUEST_NBR,@REQUEST_DT,@REQUEST_TYPE\r\n" +
			   ",@GROSS_WGT,@TOTAL_AXLES\r\n" +
			   ",@CREATE_TS,@CREATE_USERID,@ESCORT_F,@ISSUED_TO\r\n" +
			   ",@ISSUED_TO_LIMIT,@ROUTING_REQUIRED_F\r\n" +
			   ",@LAST_UPD_TS,@LAST_UPD_USERID,@CONSECUTIVE_DAYS,@LESSOR,@SAFETY_USDOT\r\n" +
			   ",@OFFICE_ID,@NBR_OF_IDENTICAL_PERMIT,@CRED_LANG_PREF,@MAILING_ADDR_UID,@EXEMPTION_CODE\r\n" +
			   ",@FARM_PLT_VEH_F,@SRVC_LOCATION,@PERMIT_APP_STATUS,@ORIGINAL_APPLICATION_F,@EVALUATION_ONLY_F,\r\n" +
//Permit Number Change
               "@SUP_NBR,@WEEKEND_TRAVEL_F,@PERMIT_EFF_DT2,@PERMIT_EXP_DT2,@PERMIT_EFF_DT3,@PERMIT_EXP_DT3, @PERMIT_MM," +
                   "@PERMIT_APP_STATUS_DT,@CONTACT_UID,@SRVC_PROVIDER_MAILING_ADDR_F)";
            #endregion

            #region Get NEW_SEQ_NBR for permit_odow
            // This yields the next SEQ_NBR for an account and permit code, taken across every year
            // and month. When the pair has no rows yet, MAX returns NULL and NULL + 1 is still
            // NULL, so the caller gets a null NEW_SEQ and must choose the first number itself.
            // Example: stored SEQ_NBR values 1, 2 and 5 give 6.
            GET_NEW_SEQ_NBR =
                "SELECT MAX(SEQ_NBR) + 1 AS NEW_SEQ FROM coo.MCS_PERMIT_ODOW WHERE\r\n" +
			"			ACCOUNT_NBR=@ACCOUNT_NBR AND PERMIT_CD=@PERMIT_CD";
            #endregion

            #region Get MAX_PERMIT_NBR from mcs_permit_odow
            // This takes the maximum over the whole table with no filter. It returns a single NULL
            // when the table is empty.
            GET_MAX_PERMIT_NBR =
                            "SELECT MAX(PERMIT_NBR) FROM coo.MCS_PERMIT_ODOW";
            #endregion

            #region Get MAX_END_PERMIT_NBR from mcs_permit_odow_sup
            // Like the statement above, this scans the whole supplement table. It returns NULL
            // when no supplement has an END_PERMIT_NBR.
            GET_MAX_END_PERMIT_NBR =
                "SELECT MAX(END_PERMIT_NBR) FROM coo.MCS_PERMIT_ODOW_SUP";
            #endregion


            #region SQL_UPDATE_MCS_PERMIT_ODOW
            //Permit Number Change
            SQL_UPDATE_MCS_PERMIT_ODOW =
                "Update coo.MCS_PERMIT_ODOW\r\n" +
                            "			set AC_UID = @AC_UID,\r\n" +
                            "				CRED_LANG_PREF = @CRED_LANG_PREF,                \r\n" +
                            "				CONSECUTIVE_DAYS = @CONSECUTIVE_DAYS,\r\n" +
                            "				CREATE_TS = @CREATE_TS,\r\n" +
                            "				CREATE_USERID = @CREATE_USERID,\r\n" +
                            "				ESCORT_F = @ESCORT_F,\r\n" +
                            "				EXEMPTION_CODE = @EXEMPTION_CODE,\r\n" +
                            "				FARM_PLT_VEH_F = @FARM_PLT_VEH_F,\r\n" +
                            "				GROSS_WGT = @GROSS_WGT,\r\n" +
                            "				NBR_OF_IDENTICAL_PERMIT = @NBR_OF_IDENTICAL_PERMIT,                \r\n" +
                            "				ISSUED_TO = @ISSUED_TO,\r\n" +
                            "				ISSUED_TO_LIMIT = @ISSUED_TO_LIMIT,\r\n" +
                            "				LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
                            "				LAST_UPD_USERID = @LAST_UPD_USERID,                \r\n" +
                            "				LESSOR = @LESSOR,\r\n" +
                            "				MAILING_ADDR_UID = @MAILING_ADDR_UID,                \r\n" +
                            "				OFFICE_ID = @OFFICE_ID,\r\n" +
                            "				PERMIT_APP_STATUS = @PERMIT_APP_STATUS,\r\n" +
                            "				PERMIT_EFF_DT = @PERMIT_EFF_DT,\r\n" +
                            "				PERMIT_EXP_DT = @PERMIT_EXP_DT,\r\n" +
                            "				PERMIT_ISSUE_TS = @PERMIT_ISSUE_TS,\r\n" +
                            "				PERMIT_STATUS = @PERMIT_STATUS,\r\n" +
                            "				PERMIT_STATUS_DT = @PERMIT_STATUS_DT,\r\n" +
                            "				REQUEST_DT = @REQUEST_DT,\r\n" +
                            "				REQUEST_NBR = @REQUEST_NBR,\r\n" +
                            "				REQUEST_TYPE = @REQUEST_TYPE,\r\n" +
                            "				REQUESTOR_NAME = @REQUESTOR_NAME,\r\n" +
                            "				ROUTING_REQUIRED_F = @ROUTING_REQUIRED_F,\r\n" +
                            "				SAFETY_USDOT = @SAFETY_USDOT,\r\n" +
                            "				SRVC_LOCATION = @SRVC_LOCATION,                \r\n" +
                //15041 Evaluate Only fix to mapped fields
                            "				TOTAL_AXLES = @TOTAL_AXLES,\r\n" +
                            "				ORIGINAL_APPLICATION_F = @ORIGINAL_APPLICATION_F, \r\n" +
                            "               EVALUATION_ONLY_F=@EVALUATION_ONLY_F,\r\n" +
                //Permit Number Change 
                            "                SUP_NBR = @SUP_NBR,\r\n" +
                            "				WEEKEND_TRAVEL_F =  @WEEKEND_TRAVEL_F,\r\n" +
                            "               PERMIT_EFF_DT2 = @PERMIT_EFF_DT2,\r\n" +
                            "               PERMIT_EXP_DT2 = @PERMIT_EXP_DT2,\r\n" +
                            "               PERMIT_EFF_DT3 = @PERMIT_EFF_DT3,\r\n" +
                            "               PERMIT_EXP_DT3 = @PERMIT_EXP_DT3,\r\n" +
               "               PERMIT_APP_STATUS_DT=@PERMIT_APP_STATUS_DT,\r\n" +
                    //CONTACT_UID refers to the permit's contact
                            "               CONTACT_UID=@CONTACT_UID,\r\n" +
                            "               SRVC_PROVIDER_MAILING_ADDR_F =@SRVC_PROVIDER_MAILING_ADDR_F                \r\n" +
                            "			  where ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
                            "			  and PERMIT_CCYY = @PERMIT_CCYY\r\n" +
                            "			  and PERMIT_CD = @PERMIT_CD\r\n" +
                            "			  and SEQ_NBR = @SEQ_NBR \r\n" +
                            "			  and PERMIT_MM = @PERMIT_MM \r\n";
            #endregion


            #region FetchPermitRecordforAmendPermit
            // This joins each permit to its newest supplement. The correlated subquery finds the
            // highest SUP_NBR for the same five key columns, and rows whose newest supplement has
            // SUP_STAT_IND 'O' or 'I' are dropped, not replaced by an older supplement. A permit
            // also drops out when the newest supplement's SUP_EFF_DT is later than PERMIT_EXP_DT.
            // BUS_NAME comes from the client row with the highest BUS_UID for the account, so an
            // account with no client row yields nothing. The table names have no schema, so they
            // resolve against the connection's default schema. The statement has no parameters.
            SQL_FETCH_PERMITRECORD_FOR_AMEND_PERMIT =
                "SELECT A.ACCOUNT_NBR,A.SEQ_NBR,A.AC_UID, B.PERMIT_NBR ,A.PERMIT_CD,A.PERMIT_CCYY\r\n" +
                 " ,A.PERMIT_EXP_DT,A.PERMIT_EFF_DT,B.SUP_NBR,BC.BUS_NAME\r\n" +
                 " FROM MCS_PERMIT_ODOW A, MCS_PERMIT_ODOW_SUP B, MCS_PERMIT_BUS_CLIENT BC \r\n" +
                 " WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR AND \r\n" +
                 " A.PERMIT_EXP_DT >= B.SUP_EFF_DT AND\r\n" +
                 " A.PERMIT_CD = B.PERMIT_CD AND \r\n" +
                 " A.PERMIT_CCYY = B.PERMIT_CCYY AND \r\n" +
                 " A.SEQ_NBR = B.SEQ_NBR AND \r\n" +
                 " A.PERMIT_MM = B.PERMIT_MM AND \r\n" +
                 " B.SUP_NBR = (SELECT MAX(C.SUP_NBR) FROM MCS_PERMIT_ODOW_SUP C WHERE\r\n" +
                 " C.ACCOUNT_NBR = B.ACCOUNT_NBR AND \r\n" +
                 " C.PERMIT_CD = B.PERMIT_CD AND \r\n" +
                 " C.PERMIT_CCYY = B.PERMIT_CCYY AND \r\n" +
                 " C.PERMIT_MM = B.PERMIT_MM AND\r\n" +
                 " C.SEQ_NBR = B.SEQ_NBR ) AND B.SUP_STAT_IND NOT IN('O', 'I') AND\r\n" +
                 " BC.ACCOUNT_NBR = A.ACCOUNT_NBR AND\r\n" +
                 " BC.BUS_UID = (SELECT MAX(BUS_UID) FROM MCS_PERMIT_BUS_CLIENT \r\n" +
                 "			   WHERE ACCOUNT_NBR = A.ACCOUNT_NBR)";
            #endregion


            #region FetchDatasetForSearchPermitAmend
            // This is the same permit and newest-supplement join as the statement above, with the
            // same exclusion of 'O' and 'I' supplements. It has no business-client join, so
            // permits of accounts with no client row still appear, but there is no BUS_NAME
            // column. It has no parameters, so as written it returns every permit that passes
            // those tests.
            SQL_FETCH_PERMIT_RECORDS_FOR_AMEND_PERMIT =
                "SELECT A.ACCOUNT_NBR,A.SEQ_NBR,A.AC_UID, B.PERMIT_NBR ,A.PERMIT_CD,A.PERMIT_CCYY\r\n" +
                    " ,A.PERMIT_EXP_DT,A.PERMIT_EFF_DT,B.SUP_NBR\r\n" +
                    " FROM MCS_PERMIT_ODOW A,MCS_PERMIT_ODOW_SUP B \r\n" +
                    " WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR AND \r\n" +
                    " A.PERMIT_EXP_DT >= B.SUP_EFF_DT AND\r\n" +
                    " A.PERMIT_CD = B.PERMIT_CD AND \r\n" +
                    " A.PERMIT_CCYY = B.PERMIT_CCYY AND \r\n" +
                    " A.SEQ_NBR = B.SEQ_NBR AND \r\n" +
                    " A.PERMIT_MM = B.PERMIT_MM AND \r\n" +
                    " B.SUP_NBR = (SELECT MAX(C.SUP_NBR) FROM MCS_PERMIT_ODOW_SUP C WHERE\r\n" +
                    " C.ACCOUNT_NBR = B.ACCOUNT_NBR AND \r\n" +
                    " C.PERMIT_CD = B.PERMIT_CD AND \r\n" +
                    " C.PERMIT_CCYY = B.PERMIT_CCYY AND \r\n" +
                    " C.PERMIT_MM = B.PERMIT_MM AND\r\n" +
                    " C.SEQ_NBR = B.SEQ_NBR ) AND B.SUP_STAT_IND NOT IN('O', 'I') ";
            #endregion


            #region FetchLatestSupRecord
            // This is the same three-table join as the amend fetch, but it has no SUP_STAT_IND
            // test. The newest supplement is returned whatever its status.
            FETCH_LATEST_PERMIT_SUP_RECORD =
                "SELECT A.ACCOUNT_NBR,A.SEQ_NBR,A.AC_UID, B.PERMIT_NBR ,A.PERMIT_CD,A.PERMIT_CCYY\r\n" +
                    " ,A.PERMIT_EXP_DT,A.PERMIT_EFF_DT,B.SUP_NBR,BC.BUS_NAME\r\n" +
                    " FROM MCS_PERMIT_ODOW A, MCS_PERMIT_ODOW_SUP B, MCS_PERMIT_BUS_CLIENT BC \r\n" +
                    " WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR AND \r\n" +
                    " A.PERMIT_EXP_DT >= B.SUP_EFF_DT AND\r\n" +
                    " A.PERMIT_CD = B.PERMIT_CD AND \r\n" +
                    " A.PERMIT_CCYY = B.PERMIT_CCYY AND \r\n" +
                    " A.SEQ_NBR = B.SEQ_NBR AND \r\n" +
                    " A.PERMIT_MM = B.PERMIT_MM AND \r\n" +
                    " B.SUP_NBR = (SELECT MAX(C.SUP_NBR) FROM MCS_PERMIT_ODOW_SUP C WHERE\r\n" +
                    " C.ACCOUNT_NBR = B.ACCOUNT_NBR AND \r\n" +
                    " C.PERMIT_CD = B.PERMIT_CD AND \r\n" +
                    " C.PERMIT_CCYY = B.PERMIT_CCYY AND \r\n" +
                    " C.PERMIT_MM = B.PERMIT_MM AND \r\n" +
                    " C.SEQ_NBR = B.SEQ_NBR ) AND\r\n" +
                    " BC.ACCOUNT_NBR = A.ACCOUNT_NBR AND\r\n" +
                    " BC.BUS_UID = (SELECT MAX(BUS_UID) FROM MCS_PERMIT_BUS_CLIENT \r\n" +
                    "			   WHERE ACCOUNT_NBR = A.ACCOUNT_NBR)";
            #endregion
            #region update_Mcs_permit_Odow Async

            // This overwrites a permit row found by the five key columns. It leaves
            // WEEKEND_TRAVEL_F and the second and third effective and expiry dates (PERMIT_EFF_DT2
            // to PERMIT_EXP_DT3) as they are stored. Every other column it lists is replaced by
            // its parameter, including CREATE_TS and CREATE_USERID, so the caller must pass the
            // existing values of those two to keep them.
            SQL_UPDATE_ASYNC_TB =
                " UPDATE coo.MCS_PERMIT_ODOW " +
                " SET " +
                " AC_UID = @AC_UID, " +
                " CREATE_TS = @CREATE_TS, " +
                " CREATE_USERID = @CREATE_USERID, " +
                " LAST_UPD_TS = @LAST_UPD_TS, " +
                " LAST_UPD_USERID = @LAST_UPD_USERID, " +
                " PERMIT_STATUS = @PERMIT_STATUS, " +
                " REQUEST_TYPE = @REQUEST_TYPE, " +
                " OFFICE_ID = @OFFICE_ID, " +
                " NBR_OF_IDENTICAL_PERMIT = @NBR_OF_IDENTICAL_PERMIT, " +
                " CRED_LANG_PREF = @CRED_LANG_PREF, " +
                " MAILING_ADDR_UID = @MAILING_ADDR_UID, " +
                " EXEMPTION_CODE=@EXEMPTION_CODE, " +
                " FARM_PLT_VEH_F = @FARM_PLT_VEH_F, " +
                " SRVC_LOCATION = @SRVC_LOCATION, " +
                " PERMIT_APP_STATUS=@PERMIT_APP_STATUS, " +
                " ORIGINAL_APPLICATION_F = @ORIGINAL_APPLICATION_F, " +
                " EVALUATION_ONLY_F = @EVALUATION_ONLY_F, " +
                " SUP_NBR = @SUP_NBR, " +
                " PERMIT_ISSUE_TS = @PERMIT_ISSUE_TS, " +
                " PERMIT_EFF_DT = @PERMIT_EFF_DT, " +
                " PERMIT_EXP_DT = @PERMIT_EXP_DT, " +
                " PERMIT_STATUS_DT = @PERMIT_STATUS_DT, " +
                " REQUESTOR_NAME = @REQUESTOR_NAME, " +
                " REQUEST_NBR = @REQUEST_NBR, " +
                " REQUEST_DT = @REQUEST_DT, " +
                " GROSS_WGT = @GROSS_WGT, " +
                " TOTAL_AXLES = @TOTAL_AXLES, " +
                " ESCORT_F = @ESCORT_F, " +
                " ISSUED_TO = @ISSUED_TO, " +
                " ISSUED_TO_LIMIT = @ISSUED_TO_LIMIT, " +
                " ROUTING_REQUIRED_F = @ROUTING_REQUIRED_F, " +
                " LESSOR = @LESSOR, " +
                " SAFETY_USDOT=@SAFETY_USDOT, " +
                " CONSECUTIVE_DAYS=@CONSECUTIVE_DAYS, " +
                " PERMIT_APP_STATUS_DT=@PERMIT_APP_STATUS_DT, " +
                " CONTACT_UID = @CONTACT_UID, SRVC_PROVIDER_MAILING_ADDR_F = @SRVC_PROVIDER_MAILING_ADDR_F" +
                " WHERE ACCOUNT_NBR = @ACCOUNT_NBR " +
                " AND PERMIT_CD = @PERMIT_CD" +
                " AND PERMIT_CCYY = @PERMIT_CCYY " +
                " AND SEQ_NBR = @SEQ_NBR " +
                " AND PERMIT_MM = @PERMIT_MM ";
            #endregion

            #region update_for_WorkFlow
            // This touches only the application status, its date and the last-update audit columns
            // of the row found by the five key columns. All other permit data is left as stored.
            SQL_UPDATE_FOR_WORKFLOW =
                " UPDATE coo.MCS_PERMIT_ODOW " +
                " SET " +
                " LAST_UPD_TS = @LAST_UPD_TS, " +
                " LAST_UPD_USERID = @LAST_UPD_USERID, " +
                " PERMIT_APP_STATUS = @PERMIT_APP_STATUS , PERMIT_APP_STATUS_DT=@PERMIT_APP_STATUS_DT " +
                " WHERE ACCOUNT_NBR = @ACCOUNT_NBR " +
                " AND PERMIT_CD = @PERMIT_CD" +
                " AND PERMIT_CCYY = @PERMIT_CCYY " +
                " AND SEQ_NBR = @SEQ_NBR " +
                " AND PERMIT_MM = @PERMIT_MM";
            #endregion

            #region GET_PERMIT_DTO
            // This returns every column of the permit found by the five key columns, or no row
            // when the key does not exist.
            SQL_GET_PERMIT_DTO =
                "SELECT * FROM coo.MCS_PERMIT_ODOW  WHERE \r\n" +
			"								ACCOUNT_NBR=@ACCOUNT_NBR AND\r\n" +
			"								PERMIT_CD=@PERMIT_CD AND \r\n" +
			"								PERMIT_CCYY=@PERMIT_CCYY AND \r\n" +
			"								SEQ_NBR=@SEQ_NBR AND \r\n" +
                "								PERMIT_MM = @PERMIT_MM ";
            #endregion

            #region GET_PERMIT_DTO_by_permit_nbr
            // This looks a permit up by account and permit number alone, with no year, month or
            // sequence. Every row that shares that number under the account is returned.
            SQL_GET_PERMIT_DTO_BY_PERMIT_NBR =
                "SELECT * FROM coo.MCS_PERMIT_ODOW WHERE\r\n" +
                "ACCOUNT_NBR=@ACCOUNT_NBR AND PERMIT_NBR=@PERMIT_NBR ";
            #endregion

            #region GET_PERIMIT_DTO_FOR_AMEND
            // This returns the permit columns for one account, code, year, sequence and supplement
            // number. The vehicle join requires a vehicle row whose AMENDMENT_NBR equals @sup_nbr,
            // so the permit is repeated once for each such vehicle row, and nothing comes back if
            // the amendment has no vehicles. PERMIT_MM is not among the filters.
            SQL_GET_PERMIT_DTO_FOR_AMEND =
                "Select permit.* from mcs_permit_odow_sup sup,\r\n" +
			"							  mcs_permit_odow permit,\r\n" +
			"							  mcs_permit_ODOW_veh vehicle\r\n" +
			"							  where sup.account_nbr=permit.account_nbr\r\n" +
			"							  and permit.account_nbr = vehicle.account_nbr\r\n" +
			"							  and sup.permit_cd=permit.permit_cd\r\n" +
			"							  and permit.permit_cd = vehicle.permit_cd\r\n" +
			"							  and sup.permit_ccyy=permit.permit_ccyy\r\n" +
			"							  and permit.permit_ccyy = vehicle.permit_ccyy\r\n" +
			"							  and sup.seq_nbr=permit.seq_nbr\r\n" +
			"							  and permit.seq_nbr = vehicle.seq_nbr\r\n" +
			"							  and sup.sup_nbr = vehicle.AMENDMENT_NBR\r\n" +
			"							  and permit.account_nbr=@account_nbr\r\n" +
			"							  and permit.permit_cd=@permit_cd\r\n" +
			"							  and permit.permit_ccyy=@permit_ccyy\r\n" +
			"							  and permit.Seq_nbr=@Seq_nbr \r\n" +
			"							  and sup.sup_nbr=@sup_nbr";
            #endregion

            #region GET_SEARCH_PERMIT_YEAR
            // This lists each permit year of the account once, newest first. It returns no rows
            // for an account with no permits.
            SQL_SEARCH_PERMIT_YEAR =
                " SELECT DISTINCT PERMIT_CCYY FROM coo.MCS_PERMIT_ODOW " +
                " WHERE ACCOUNT_NBR = @ACCOUNT_NBR " +
                " ORDER BY PERMIT_CCYY DESC ";
            #endregion

            #region SQL_DELETE_PERMIT_ODOW
            // This removes only the live permit row matched by the five key columns. Supplement
            // and history rows for the same key are left in place, so the caller has to remove
            // them separately if that is wanted.
            SQL_DELETE_PERMIT_ODOW =
                " DELETE " +
                " FROM coo.MCS_PERMIT_ODOW " +
                " WHERE ACCOUNT_NBR = @ACCOUNT_NBR " +
                " AND PERMIT_CD = @PERMIT_CD " +
                " AND PERMIT_CCYY = @PERMIT_CCYY " +
                " AND SEQ_NBR = @SEQ_NBR" +
                " AND PERMIT_MM = @PERMIT_MM ";
            #endregion

            #region  GET_HIST_DTO
            // Both PERMIT_TS and @PERMIT_TS go through CONVERT style 120, which gives yyyy-mm-dd
            // hh:mi:ss, and VARCHAR(19) keeps only that part, so the match ignores fractions of a
            // second. For example, 10:15:30.457 and 10:15:30.003 are equal here. When several
            // history rows fall in the same second, TOP 1 with ORDER BY PERMIT_TS DESC returns the
            // latest one.
            SQL_GET_PERMIT_HIST_DTO =
                "SELECT top 1 * FROM coo.MCS_PERMIT_ODOW_HIST  WHERE ACCOUNT_NBR=@ACCOUNT_NBR AND \r\n" +
			"								PERMIT_CD=@PERMIT_CD AND\r\n" +
			"								PERMIT_CCYY=@PERMIT_CCYY AND \r\n" +
			"								SEQ_NBR = @SEQ_NBR AND " +
			" 								PERMIT_MM = @PERMIT_MM AND " +
			" 								CONVERT(VARCHAR(19), PERMIT_TS, 120) = CONVERT(VARCHAR(19), @PERMIT_TS, 120) order by PERMIT_TS desc";
            #endregion

            #region  GET_HIST_DTO_ARRAY
            // This returns the history of one supplement of one permit, newest PERMIT_TS first, so
            // element zero of the result is the latest snapshot.
            SQL_GET_PERMIT_HIST_DTOS =
                "SELECT * FROM coo.MCS_PERMIT_ODOW_HIST \r\n" +
			" WHERE ACCOUNT_NBR=@ACCOUNT_NBR AND PERMIT_CD=@PERMIT_CD AND PERMIT_CCYY=@PERMIT_CCYY AND SEQ_NBR =@SEQ_NBR \r\n" +
			" AND SUP_NBR=@SUP_NBR AND PERMIT_MM=@PERMIT_MM ORDER BY PERMIT_TS DESC";
            #endregion

            #region  GET_HIST_DTO_FOR_ENQ
            // This returns the history of one permit across all its supplements. It has no ORDER
            // BY, so the database may return the rows in any order.
            SQL_GET_PERMIT_HIST_DTO_FOR_ENQ =
                "SELECT * FROM coo.MCS_PERMIT_ODOW_HIST \r\n" +
			" WHERE ACCOUNT_NBR=@ACCOUNT_NBR AND PERMIT_CD=@PERMIT_CD AND PERMIT_CCYY=@PERMIT_CCYY AND SEQ_NBR =@SEQ_NBR AND PERMIT_MM=@PERMIT_MM ";
            #endregion

            #region SQL_GET_ISSUE_DATE_FROM_INVOICE_NBR
            // This starts from the supplement rows that carry the invoice number and looks for the
            // permit row whose current SUP_NBR is that supplement. Because the WHERE clause tests
            // O.ORIGINAL_APPLICATION_F = 'Y', a supplement with no matching permit row has NULL
            // there and is dropped, even though the join is a LEFT JOIN. When the permit row's
            // NBR_OF_IDENTICAL_PERMIT or PERMIT_ISSUE_TS is NULL, the value is taken from the
            // newest history row of the same key and supplement. If no history row exists, the
            // value stays NULL. ISNULL(x, NULL) returns x unchanged.
            SQL_GET_ISSUE_DATE_FROM_INVOICE_NBR =
             @"SELECT S.FINANCIAL_TRANS,
       O.ORIGINAL_APPLICATION_F,
       S.APPLICATION_NBR,
       S.SUP_TYPE_IND,
       CASE
         WHEN O.NBR_OF_IDENTICAL_PERMIT IS NULL THEN(SELECT TOP 1 NBR_OF_IDENTICAL_PERMIT
                                                      FROM  coo.MCS_PERMIT_ODOW_HIST HIST
                                                      WHERE HIST.ACCOUNT_NBR = S.ACCOUNT_NBR
                                                             AND HIST.PERMIT_CD = S.PERMIT_CD
                                                             AND HIST.PERMIT_CCYY = S.PERMIT_CCYY
                                                             AND HIST.PERMIT_MM = S.PERMIT_MM
                                                             AND HIST.SEQ_NBR = S.SEQ_NBR
                                                             AND HIST.SUP_NBR = S.SUP_NBR
                                                      ORDER BY HIST.PERMIT_TS DESC)
         ELSE O.NBR_OF_IDENTICAL_PERMIT
       END AS NBR_OF_IDENTICAL_PERMIT,
       CASE
         WHEN O.PERMIT_ISSUE_TS IS NULL THEN (SELECT TOP 1 ISNULL(PERMIT_ISSUE_TS,NULL)
                                              FROM coo.MCS_PERMIT_ODOW_HIST HIST
                                              WHERE HIST.ACCOUNT_NBR = S.ACCOUNT_NBR
                                                     AND HIST.PERMIT_CD = S.PERMIT_CD
                                                     AND HIST.PERMIT_CCYY = S.PERMIT_CCYY
                                                     AND HIST.PERMIT_MM = S.PERMIT_MM
                                                     AND HIST.SEQ_NBR = S.SEQ_NBR
                                                     AND HIST.SUP_NBR = S.SUP_NBR
                                              ORDER BY HIST.PERMIT_TS DESC)
         ELSE O.PERMIT_ISSUE_TS
       END AS PERMIT_ISSUE_TS
		FROM coo.MCS_PERMIT_ODOW_SUP S
			LEFT JOIN coo.MCS_PERMIT_ODOW O
			ON O.ACCOUNT_NBR = S.ACCOUNT_NBR
            AND O.PERMIT_CD = S.PERMIT_CD
            AND O.PERMIT_CCYY = S.PERMIT_CCYY
            AND O.PERMIT_MM = S.PERMIT_MM
            AND O.SEQ_NBR = S.SEQ_NBR
            AND O.SUP_NBR = S.SUP_NBR
		WHERE S.INVOICE_NBR = @INVOICE_NBR
			AND O.ORIGINAL_APPLICATION_F = 'Y' 
            ORDER BY S.INVOICE_NBR ASC";
            #endregion

            #region SQL_UPDATE_ODOW_HIST
            // The key columns appear both in SET and in WHERE with the same parameters, so they
            // are rewritten with the values they already hold and the key does not move. Only
            // AC_UID, status, PERMIT_SUMMARY and the audit columns really change. PERMIT_TS is
            // compared exactly here, to the fraction of a second, unlike the history read and the
            // history delete, which compare to the whole second.
            SQL_UPDATE_ODOW_HIST =
                "UPDATE coo.MCS_PERMIT_ODOW_HIST " +
                " SET ACCOUNT_NBR = @ACCOUNT_NBR, " +
                " PERMIT_CD = @PERMIT_CD, " +
                " PERMIT_CCYY = @PERMIT_CCYY, " +
                " SEQ_NBR = @SEQ_NBR, " +
                " PERMIT_TS = @PERMIT_TS, " +
                " AC_UID = @AC_UID, " +
                " PERMIT_STATUS = @PERMIT_STATUS, " +
                " PERMIT_SUMMARY = @PERMIT_SUMMARY, " +
                " LAST_UPD_TS = @LAST_UPD_TS, " +
                " LAST_UPD_USERID = @LAST_UPD_USERID " +
                " WHERE ACCOUNT_NBR = @ACCOUNT_NBR " +
                " and PERMIT_CD = @PERMIT_CD " +
                " and PERMIT_CCYY = @PERMIT_CCYY " +
                " and SEQ_NBR = @SEQ_NBR" +
                " and PERMIT_TS = @PERMIT_TS" +
				" and PERMIT_MM = @PERMIT_MM";
            #endregion


            #region SQL_DELETE_ODOW_HIST
            // This uses the same second-level PERMIT_TS match as the single history read. It
            // therefore deletes every history row of that key stamped within the given second, not
            // only one row.
            SQL_DELETE_ODOW_HIST =
                "DELETE FROM coo.MCS_PERMIT_ODOW_HIST " +
                " WHERE ACCOUNT_NBR = @ACCOUNT_NBR " +
                " and PERMIT_CD = @PERMIT_CD " +
                " and PERMIT_CCYY = @PERMIT_CCYY " +
                " and SEQ_NBR = @SEQ_NBR" +
				" and PERMIT_MM = @PERMIT_MM " +
                " AND CONVERT(VARCHAR(19), PERMIT_TS, 120) = CONVERT(VARCHAR(19), @PERMIT_TS, 120)";
            #endregion

            #region SQL_GET_DS_FOR_ANUAL_IN_PERMIT_ODOW
            // This lists issued permits (status 'I') that have a permit number, joined to the
            // newest supplement whose status is 'C'. If a permit has no 'C' supplement, the
            // subquery's MAX is NULL, no SUP_NBR equals it, and the permit is left out. The
            // returned PERMIT_EXP_DT is the furthest expiry that is set: PERMIT_EXP_DT3 when
            // present, else PERMIT_EXP_DT2, else PERMIT_EXP_DT. For example, a NULL third date and
            // a set second date return the second date. BUS_NAME comes from the dbo client row
            // with the highest UID1 for the account.
            SQL_GET_DS_FOR_ANUAL_IN_PERMIT_ODOW =
                "SELECT A.ACCOUNT_NBR, B.PERMIT_NBR ,A.PERMIT_CD,A.PERMIT_CCYY,A.SEQ_NBR,A.PERMIT_EFF_DT,A.PERMIT_EFF_DT2,A.PERMIT_EFF_DT3,A.PERMIT_EXP_DT2,A.PERMIT_EXP_DT3,B.SUP_NBR,BC.BUS_NAME,A.PERMIT_MM," +
				@"CASE
				WHEN A.PERMIT_EXP_DT3 IS NOT NULL THEN A.PERMIT_EXP_DT3
				WHEN A.PERMIT_EXP_DT2 IS NOT NULL THEN A.PERMIT_EXP_DT2
				ELSE A.PERMIT_EXP_DT
				END AS PERMIT_EXP_DT
				FROM coo.MCS_PERMIT_ODOW A,coo.MCS_PERMIT_ODOW_SUP B,dbo.MCS_BUS_CLIENT BC " +
                " WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR AND " +
                " B.PERMIT_NBR!='' AND " +
                " A.PERMIT_STATUS='I' AND " +
                " A.PERMIT_CD = B.PERMIT_CD AND " +
                " A.PERMIT_CCYY = B.PERMIT_CCYY AND" +
                " A.PERMIT_MM = B.PERMIT_MM AND " +
                " B.SUP_NBR = (SELECT MAX(SUP_NBR) FROM coo.MCS_PERMIT_ODOW_SUP C WHERE B.ACCOUNT_NBR = C.ACCOUNT_NBR AND B.PERMIT_CD = C.PERMIT_CD AND B.PERMIT_CCYY = C.PERMIT_CCYY AND B.PERMIT_MM = C.PERMIT_MM AND B.SEQ_NBR = C.SEQ_NBR AND C.SUP_STAT_IND= 'C') AND " +
                " A.SEQ_NBR = B.SEQ_NBR AND " +
                " BC.UID1 = (SELECT MAX(UID1) FROM dbo.MCS_BUS_CLIENT WHERE CAN = B.ACCOUNT_NBR)";
            #endregion

            #region SQL_GET_PERMIT_DTO_BY_PERMITID
            // This finds the permit by permit number instead of permit code, narrowed by year,
            // sequence and month within the account.
            SQL_GET_PERMIT_DTO_BY_PERMITID =
                "SELECT * FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR=@ACCOUNT_NBR AND\r\n" +
				"											PERMIT_NBR=@PERMIT_NBR AND PERMIT_CCYY=@PERMIT_CCYY AND SEQ_NBR=@SEQ_NBR AND PERMIT_MM = @PERMIT_MM ";
            #endregion

            #region SQL_GET_ROUTE_FOR_ROUTEUID
            // A route is stored as several rows that share R_UID, and SEQ_NBR orders them. This
            // returns only the row with the highest SEQ_NBR, or no row for an unknown R_UID.
            SQL_GET_ROUTE_FOR_ROUTEUID =
                "SELECT * FROM coo.MCS_PERMIT_ROUTE WHERE R_UID = @ROUTE_UID_IN AND " +
                "				SEQ_NBR=(SELECT MAX(SEQ_NBR) FROM coo.MCS_PERMIT_ROUTE WHERE R_UID = @ROUTE_UID_IN)";
            #endregion

            #region PERMIT_SUMMARY_REPORT
            // Issued permits with a nonzero permit number are joined to their newest supplement,
            // of any status. The route is a LEFT OUTER JOIN, so a supplement with no ROUTE_UID
            // still appears, with NULL route columns. The issue-date window compares CONVERT style
            // 112 text (yyyymmdd), so times of day are ignored and both end dates are inclusive.
            // For example, an issue at 23:59 on the @TO_DATE_IN day is included. SELECT * over
            // three tables returns the shared key columns more than once.
            PERMIT_SUMMARY_REPORT =
                        "SELECT    *\r\n" +
                        "FROM         coo.MCS_PERMIT_ODOW AS o INNER JOIN\r\n" +
                        "			 coo.MCS_PERMIT_ODOW_SUP AS s ON o.ACCOUNT_NBR = s.ACCOUNT_NBR AND o.PERMIT_CD = s.PERMIT_CD AND \r\n" +
                        "					  o.PERMIT_CCYY = s.PERMIT_CCYY AND o.SEQ_NBR = s.SEQ_NBR AND O.PERMIT_MM = S.PERMIT_MM LEFT OUTER JOIN\r\n" +
                        "			 coo.MCS_PERMIT_ROUTE AS r ON s.ROUTE_UID = r.R_UID\r\n" +
                        "WHERE     (o.PERMIT_STATUS = 'I') AND (S.PERMIT_NBR <> 0) AND (s.SUP_NBR =\r\n" +
                        "						  (SELECT     MAX(SUP_NBR) AS Expr1\r\n" +
                        "							FROM          MCS_PERMIT_ODOW_SUP\r\n" +
                        "							WHERE      (ACCOUNT_NBR = o.ACCOUNT_NBR) AND (PERMIT_CD = o.PERMIT_CD) AND (PERMIT_CCYY = o.PERMIT_CCYY) AND (SEQ_NBR = o.SEQ_NBR) AND (PERMIT_MM = O.PERMIT_MM ))) \r\n" +
                        "						AND (CONVERT(CHAR(10), o.PERMIT_ISSUE_TS, 112) >= CONVERT(CHAR(10), CAST(@FROM_DATE_IN AS DATETIME), 112)) AND\r\n" +
                        "							(CONVERT(CHAR(10), o.PERMIT_ISSUE_TS, 112) <= CONVERT(CHAR(10), CAST(@TO_DATE_IN AS DATETIME), 112))\r\n" +
                        "ORDER BY o.ACCOUNT_NBR, S.PERMIT_NBR";
            #endregion

            #region SQL_GET_PERMIT_DETAILS
            // Each supplement is joined to its vehicle rows through AMENDMENT_NBR, and only units
            // 'PU1' or 'TRP' are kept, so a permit can appear once per supplement and per such
            // unit. The business client and the client-account rows are each limited to their
            // highest UID for the account. The client-account table adds no columns, but an
            // account without a row there is excluded. Permits whose CONSECUTIVE_DAYS is NULL or
            // 'N' are left out. The statement has no parameters.
            SQL_GET_PERMIT_DETAILS =
                            "SELECT A.ACCOUNT_NBR, B.PERMIT_NBR ,D.VIN_ID,D.UNIT_NBR,\r\n" +
						"							A.PERMIT_CD,A.PERMIT_CCYY,A.SEQ_NBR,B.SUP_NBR,A.PERMIT_STATUS,\r\n" +
						"							A.PERMIT_ISSUE_TS,BC.BUS_NAME \r\n" +
						"							FROM \r\n" +
						"                           coo.MCS_PERMIT_ODOW A,\r\n" +
						"                           coo.MCS_PERMIT_ODOW_SUP B,\r\n" +
						"                           coo.MCS_PERMIT_ODOW_VEH C, \r\n" +
						"                           coo.MCS_PERMIT_VEH D, \r\n" +
						"                           coo.MCS_PERMIT_BUS_CLIENT BC, \r\n" +
						"                           coo.MCS_PERMIT_CLIENT PC  \r\n" +
						"							where \r\n" +
						"							A.Account_nbr = B.Account_nbr and  \r\n" +
						"							B.ACCOUNT_NBR = C.ACCOUNT_NBR and  \r\n" +
						"							A.PERMIT_CD = B.PERMIT_CD and  \r\n" +
						"							B.PERMIT_CD = C.PERMIT_CD and  \r\n" +
						"							A.PERMIT_CCYY = B.PERMIT_CCYY and  \r\n" +
						"							B.PERMIT_CCYY = C.PERMIT_CCYY and  \r\n" +
						"							A.SEQ_NBR = B.SEQ_NBR and  \r\n" +
						"							B.SEQ_NBR = C.SEQ_NBR and \r\n" +
						"							B.SUP_NBR = C.AMENDMENT_NBR and  \r\n" +
						"							c.veh_id = d.veh_id and  \r\n" +
						"							c.VEH_UID = d.UID and  \r\n" +
						"							(c.UNIT_NBR = 'PU1' or c.UNIT_NBR = 'TRP') and  \r\n" +
						"							BC.ACCOUNT_NBR = B.ACCOUNT_NBR and  \r\n" +
						"							BC.BUS_UID = (\r\n" +
						"							SELECT MAX(BUS_UID) \r\n" +
						"							FROM \r\n" +
						"							coo.MCS_PERMIT_BUS_CLIENT \r\n" +
						"							WHERE \r\n" +
						"							ACCOUNT_NBR = B.ACCOUNT_NBR )  and \r\n" +
						"							BC.ACCOUNT_NBR = PC.ACCOUNT_NBR  AND \r\n" +
						"							PC.ACCOUNT_UID = (\r\n" +
						"							SELECT MAX(ACCOUNT_UID) \r\n" +
						"							FROM \r\n" +
						"							coo.MCS_PERMIT_CLIENT \r\n" +
						"							WHERE \r\n" +
						"							ACCOUNT_NBR = PC.ACCOUNT_NBR) AND \r\n" +
						"							A.CONSECUTIVE_DAYS is not NULL  AND \r\n" +
						"							A.CONSECUTIVE_DAYS <> 'N' ";
            #endregion
            #region SQL_GET_DS_FOR_VCE_IN_PERMIT_ODOW
            // Unlike the annual list above, this does not limit each issued permit to its newest
            // supplement. A permit with several numbered supplements is returned once per
            // supplement, each row with its own PERMIT_NBR and SUP_NBR. The expiry returned is
            // PERMIT_EXP_DT only.
            SQL_GET_DS_FOR_VCE_IN_PERMIT_ODOW =
                "SELECT A.ACCOUNT_NBR, B.PERMIT_NBR ,A.PERMIT_CD,A.PERMIT_CCYY, A.PERMIT_MM , A.SEQ_NBR,A.PERMIT_EFF_DT,A.PERMIT_EXP_DT,B.SUP_NBR,BC.BUS_NAME " +
				" FROM coo.MCS_PERMIT_ODOW A,coo.MCS_PERMIT_ODOW_SUP B,dbo.MCS_BUS_CLIENT BC " +
                " WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR AND " +
                " B.PERMIT_NBR > 0 AND " +
                " A.PERMIT_STATUS='I' AND " +
                " A.PERMIT_CD = B.PERMIT_CD AND " +
                " A.PERMIT_CCYY = B.PERMIT_CCYY AND " +
				" A.PERMIT_MM = B.PERMIT_MM AND " +
                " A.SEQ_NBR = B.SEQ_NBR AND " +
                " BC.UID1 = (SELECT MAX(UID1) FROM dbo.MCS_BUS_CLIENT WHERE CAN = B.ACCOUNT_NBR)";
            #endregion

            #region ANNUAL_ISSUE_TOW_TRUCKS
            // This counts the account's supplements whose permit is issued ('I') with a code
            // starting 'AN', and whose load dimension leads to a tow-truck load chart. The chain
            // is LD_UID to LOAD_DIM, LOAD_DIM.LOAD_CHART_UID to LOAD_CHART_VAL, and LOAD_ID to a
            // LOAD_CHART whose LOAD_CATEGORY_E is 'TOW TRUCKS'. A supplement with a NULL LD_UID
            // never matches. The result is zero when nothing qualifies.
            ANNUAL_ISSUE_TOW_TRUCKS =
                "SELECT COUNT(*) FROM coo.MCS_PERMIT_ODOW_SUP S WHERE " +
				" EXISTS(SELECT ACCOUNT_NBR FROM coo.MCS_PERMIT_ODOW WHERE PERMIT_STATUS='I' " +
				" AND ACCOUNT_NBR=@ACCOUNT_NBR AND PERMIT_CD LIKE 'AN%' AND ACCOUNT_NBR=S.ACCOUNT_NBR AND PERMIT_CD=S.PERMIT_CD" +
				" AND PERMIT_CCYY=S.PERMIT_CCYY AND PERMIT_MM = S.PERMIT_MM AND SEQ_NBR=S.SEQ_NBR) AND LD_UID IN (" +
				" SELECT LD_UID FROM coo.MCS_PERMIT_ODOW_LOAD_DIM WHERE LOAD_CHART_UID IN(" +
				" SELECT LOAD_CHART_UID FROM coo.MCS_PERMIT_LOAD_CHART_VAL WHERE LOAD_ID IN(" +
				" SELECT LOAD_ID FROM coo.MCS_PERMIT_LOAD_CHART WHERE LOAD_CATEGORY_E='TOW TRUCKS')))";
            #endregion

            #region PERMIT_BY_ANNUAL_PERMIT_NBR
            // Here the alias S names the permit table, and the EXISTS subquery reads the
            // supplement table. A permit row is returned when one of its supplements under the
            // account has the given permit number, an 'AN' code and a load dimension that leads to
            // a 'TOW TRUCKS' load chart, by the same chain as the count above.
            PERMIT_BY_ANNUAL_PERMIT_NBR =
                "SELECT * FROM coo.MCS_PERMIT_ODOW S WHERE " +
				" EXISTS(SELECT ACCOUNT_NBR FROM coo.MCS_PERMIT_ODOW_SUP WHERE PERMIT_STATUS='I' " +
				" AND ACCOUNT_NBR=@ACCOUNT_NBR AND PERMIT_CD LIKE 'AN%' AND PERMIT_NBR=@PERMIT_NBR AND ACCOUNT_NBR=S.ACCOUNT_NBR AND PERMIT_CD=S.PERMIT_CD" +
				" AND PERMIT_CCYY=S.PERMIT_CCYY AND PERMIT_MM = S.PERMIT_MM AND SEQ_NBR=S.SEQ_NBR AND LD_UID IN (" +
				" SELECT LD_UID FROM coo.MCS_PERMIT_ODOW_LOAD_DIM WHERE LOAD_CHART_UID IN(" +
				" SELECT LOAD_CHART_UID FROM coo.MCS_PERMIT_LOAD_CHART_VAL WHERE LOAD_ID IN(" +
				" SELECT LOAD_ID FROM coo.MCS_PERMIT_LOAD_CHART WHERE LOAD_CATEGORY_E='TOW TRUCKS'))))";
            #endregion

            #region TOW_TRUCK_CERTIFICATE_SEARCH
            // This lists every supplement of a code starting 'CF' that is the permit's current
            // SUP_NBR, with its certificate path, the permit number it refers to
            // (REFS_AN_PERMIT_NBR), queue id and permit status. BUS_NAME comes from the client row
            // with the highest UID1 for the account. It has no parameters, so every such permit is
            // returned.
            TOW_TRUCK_CERTIFICATE_SEARCH =
            @"SELECT S.ACCOUNT_NBR,
	   S.PERMIT_CD,
	   S.PERMIT_CCYY,
	   S.SEQ_NBR,
	   S.SUP_NBR,
	   B.BUS_NAME,
	   S.PERMIT_NBR,
	   S.APPLICATION_NBR,
	   P.PERMIT_STATUS_DT,
	   S.REFS_AN_PERMIT_NBR,
	   S.TOW_TRUCK_CERTIFICATE_PATH,
	   S.PERMIT_MM,
	   P.PERMIT_STATUS,S.QUEUE_ID
  FROM coo.MCS_PERMIT_ODOW_SUP S,
	   coo.MCS_PERMIT_ODOW P,
	   dbo.MCS_BUS_CLIENT B
 WHERE S.ACCOUNT_NBR = P.ACCOUNT_NBR
	   AND S.PERMIT_CCYY = P.PERMIT_CCYY
	   AND S.PERMIT_MM = P.PERMIT_MM 
	   AND S.SEQ_NBR = P.SEQ_NBR
	   AND S.PERMIT_CD = P.PERMIT_CD       
	   AND S.PERMIT_MM = P.PERMIT_MM
	   AND S.SUP_NBR = P.SUP_NBR 
	   AND S.ACCOUNT_NBR = B.CAN
	   AND P.ACCOUNT_NBR = B.CAN
	   AND S.PERMIT_CD LIKE 'CF%' AND B.UID1 = (SELECT MAX(UID1)
							FROM   MCS_BUS_CLIENT
							WHERE  CAN = S.ACCOUNT_NBR)";


            #endregion

            #region SQL_GET_PERMIT_DTO_RENEWAL
            // Over all years and months of one account, code and sequence, this finds the latest
            // PERMIT_EFF_DT among permits whose current SUP_NBR is a supplement in status 'C'. It
            // then returns every such permit with that effective date. Two permits that share the
            // latest effective date both come back. No row comes back when none of them has a 'C'
            // supplement.
            SQL_GET_PERMIT_DTO_RENEWAL =
                         @"SELECT O.*
							 FROM   coo.MCS_PERMIT_ODOW O,
									coo.MCS_PERMIT_ODOW_SUP SUP
							 WHERE  O.ACCOUNT_NBR = @ACCOUNT_NBR
									AND O.PERMIT_CD = @PERMIT_CD
									AND O.SEQ_NBR = @SEQ_NBR                                                                    
									AND O.PERMIT_EFF_DT = (SELECT Max(P.PERMIT_EFF_DT)
														   FROM   coo.MCS_PERMIT_ODOW P,
																  coo.MCS_PERMIT_ODOW_SUP S
														   WHERE  P.ACCOUNT_NBR = @ACCOUNT_NBR
																  AND P.PERMIT_CD = @PERMIT_CD
																  AND P.SEQ_NBR = @SEQ_NBR                                                                                                  
																  AND P.ACCOUNT_NBR = S.ACCOUNT_NBR
																  AND P.PERMIT_CD = S.PERMIT_CD
																  AND P.SEQ_NBR = S.SEQ_NBR
																  AND P.SUP_NBR = S.SUP_NBR
																  AND P.PERMIT_CCYY = S.PERMIT_CCYY
																  AND P.PERMIT_MM = S.PERMIT_MM
																  AND S.SUP_STAT_IND = 'C')
									AND O.ACCOUNT_NBR = SUP.ACCOUNT_NBR
									AND O.PERMIT_CD = SUP.PERMIT_CD
									AND O.SEQ_NBR = SUP.SEQ_NBR
									AND O.SUP_NBR = SUP.SUP_NBR
									AND O.PERMIT_CCYY = SUP.PERMIT_CCYY
									AND O.PERMIT_MM = SUP.PERMIT_MM
									AND SUP.SUP_STAT_IND = 'C' 
									  
							 ";
            #endregion
            #region Update_expired_status
            // The UPDATE runs only when at least one issued permit has PERMIT_EXP_DT before
            // @PROCESS_DATE. It moves those permits from 'I' to 'E' and stamps them with
            // @CURRENT_DATE and @USER_ID. Both tests read PERMIT_EXP_DT alone, not the second or
            // third expiry dates. The final SELECT reports @@ROWCOUNT as TOTALCOUNT, which after
            // the UPDATE is the number of permits changed.
            UPDATE_PERMIT_EXPIRED_STATUS =
                @"IF (SELECT Count(*) TOTAL
								  FROM   coo.MCS_PERMIT_ODOW W
								  WHERE  W.PERMIT_EXP_DT < @PROCESS_DATE
										 AND W.PERMIT_STATUS = 'I') > 0
				BEGIN
					UPDATE coo.MCS_PERMIT_ODOW
					SET    PERMIT_STATUS = 'E',
						   LAST_UPD_TS = @CURRENT_DATE,
						   LAST_UPD_USERID = @USER_ID
					WHERE  PERMIT_EXP_DT < @PROCESS_DATE
						   AND PERMIT_STATUS = 'I';
				END
			  
			  SELECT @@ROWCOUNT TOTALCOUNT                                  
";

            #endregion
            #region Select_expired_status
            // This uses the same filter as the expiry update, so run before that update it returns
            // the rows the update will change, and run after it returns none.
            SELECT_PERMIT_EXPIRED_STATUS =
           @"SELECT *
						  FROM  coo.MCS_PERMIT_ODOW
						  WHERE  PERMIT_EXP_DT < @PROCESS_DATE AND PERMIT_STATUS='I'";

            #endregion
            #region BATCH_PROCESS_DATA_FOR_EXPIRED_PERMITS

            // The effective expiry is taken in the same order as the annual list: PERMIT_EXP_DT3
            // if set, else PERMIT_EXP_DT2, else PERMIT_EXP_DT. For example, a permit whose first
            // expiry has passed but whose second expiry is after @PROCESS_DATE is not returned.
            // Only issued permits are considered, each joined to the supplement named by its
            // current SUP_NBR, with the business name from the highest UID1 client row.
            BATCH_PROCESS_DATA_FOR_EXPIRED_PERMITS =
                @"SELECT A.*,
									B.PERMIT_NBR,
									BC.BUS_NAME,
									B.APPLICATION_NBR,
									B.SUP_TYPE_IND
								 FROM   coo.MCS_PERMIT_ODOW A,
									coo.MCS_PERMIT_ODOW_SUP B,
									MCS_BUS_CLIENT BC
								 WHERE  A.ACCOUNT_NBR = B.ACCOUNT_NBR
									AND A.PERMIT_STATUS = 'I'
									AND A.PERMIT_CD = B.PERMIT_CD
									AND A.PERMIT_CCYY = B.PERMIT_CCYY
									AND A.PERMIT_MM = B.PERMIT_MM
									AND A.SUP_NBR = B.SUP_NBR
									AND A.SEQ_NBR = B.SEQ_NBR
									AND ( CASE
											WHEN a.PERMIT_EXP_DT3 IS NOT NULL THEN a.PERMIT_EXP_DT3
											ELSE ( CASE WHEN a.PERMIT_EXP_DT2 IS NOT NULL THEN a.PERMIT_EXP_DT2
													ELSE a.PERMIT_EXP_DT END)
										  END ) < @PROCESS_DATE
									--AND A.PERMIT_EXP_DT < @PROCESS_DATE
									AND BC.UID1 = (SELECT Max(UID1)
												   FROM   MCS_BUS_CLIENT
												   WHERE  CAN = B.ACCOUNT_NBR) 
								 ";
            #endregion
            #region BATCH_PROCESS_FOR_STALE_DATED_PERMIT
            // This returns permits whose current supplement has status 'I' or 'O' and whose
            // LAST_UPD_TS is older than @PROCESS_DATE minus ODOWSettings.StaleDate days. That
            // setting is written into the text as an integer literal when the strings are built.
            // Subtracting an int from a datetime subtracts days. For example, a setting of 30
            // selects permits last updated more than 30 days before the process date.
            // @PROCESS_DATE must be bound as a datetime for the subtraction to work.
            BATCH_PROCESS_DATA_FOR_STALE_DATED_PERMITS =
                     @"SELECT A.*,
									  B.PERMIT_NBR,
									  BC.BUS_NAME,
									  B.APPLICATION_NBR,
									  B.SUP_TYPE_IND
								   FROM   coo.MCS_PERMIT_ODOW A,
									  coo.MCS_PERMIT_ODOW_SUP B,
									  MCS_BUS_CLIENT BC
								   WHERE  A.ACCOUNT_NBR = B.ACCOUNT_NBR                                                  
									  AND A.PERMIT_CD = B.PERMIT_CD
									  AND A.PERMIT_CCYY = B.PERMIT_CCYY
									  AND A.PERMIT_MM = B.PERMIT_MM
									  AND A.SUP_NBR = B.SUP_NBR
									  AND A.SEQ_NBR = B.SEQ_NBR                                                  
									  AND BC.CAN = B.ACCOUNT_NBR
									  AND BC.UID1 = (SELECT Max(UID1)
													FROM   MCS_BUS_CLIENT
													WHERE  CAN = B.ACCOUNT_NBR)
									  AND (B.SUP_STAT_IND='I' OR B.SUP_STAT_IND='O') AND                        
						A.LAST_UPD_TS < @PROCESS_DATE-CONVERT(INT," + ODOWSettings.StaleDate + ")";
            #endregion

            #region BATCH_PROCESS_FOR_RENEWAL_NOTICE
            // This picks issued permits whose PERMIT_EXP_DT falls in the given @MONTH of @YEAR,
            // each with its current supplement and the newest business name. Supplements whose
            // LAST_UPD_USERID matches the @convertedUserId pattern are skipped. Because that test
            // uses LIKE, any % or _ in the bound value acts as a wildcard.
            BATCH_PROCESS_DATA_FOR_RENEWAL_NOTICE =
                 @"SELECT A.*,
									  B.PERMIT_NBR,
									  BC.BUS_NAME,
									  B.APPLICATION_NBR,
									  B.SUP_TYPE_IND,
									  B.PERMIT_SEQ_NBR
								   FROM   coo.MCS_PERMIT_ODOW A,
									  coo.MCS_PERMIT_ODOW_SUP B,
									  MCS_BUS_CLIENT BC
								   WHERE  A.ACCOUNT_NBR = B.ACCOUNT_NBR
									  AND A.PERMIT_STATUS = 'I'
									  AND A.PERMIT_CD = B.PERMIT_CD
									  AND A.PERMIT_CCYY = B.PERMIT_CCYY
									  AND A.PERMIT_MM = B.PERMIT_MM
									  AND A.SUP_NBR = B.SUP_NBR
									  AND A.SEQ_NBR = B.SEQ_NBR
									  AND DATEPART(month,A.PERMIT_EXP_DT) = @MONTH
									  AND DATEPART(year,A.PERMIT_EXP_DT) = @YEAR
									  AND BC.CAN = B.ACCOUNT_NBR
									  AND BC.UID1 = (SELECT Max(UID1)
													FROM   MCS_BUS_CLIENT
													WHERE  CAN = B.ACCOUNT_NBR) 
									  AND B.LAST_UPD_USERID NOT LIKE @convertedUserId";
            #endregion
            #region SQL SELECT BY ACC NO
            // This returns all of the account's permits, the one updated longest ago first.
            SELECT_PERMIT_LIST_BY_ACC_NBR =
                    @"SELECT *
									  FROM  coo.MCS_PERMIT_ODOW
									  WHERE  ACCOUNT_NBR=@ACCOUNT_NBR ORDER BY LAST_UPD_TS";
            #endregion
            #region SQL_GET_PRV_NBR_PUR_PERMIT
            // The result is the sum of two counts of the account's permits that are not of
            // supplement type 'CPT', whose current SUP_NBR is the newest supplement in status 'P'
            // or 'C', and that were issued inside a window. The window starts on day 1 of
            // CREATE_TS's month, shifted by ODOWConstants.No_Of_Month_Back months, and ends on the
            // CREATE_TS day, with both ends inclusive. For example, a CREATE_TS on day 20 goes
            // back 19 days to day 1 and then moves by that many months. The first count takes
            // permits with code @PERMIT_CD. The second count is described in the next comment.
            SQL_GET_PRV_NBR_PUR_PERMIT =
            " SELECT(\r\n" +
					"(SELECT COUNT(*)  FROM coo.MCS_PERMIT_ODOW  od\r\n" +
					"INNER JOIN coo.MCS_PERMIT_ODOW_SUP OdSup on\r\n" +
					"od.ACCOUNT_NBR=OdSup.ACCOUNT_NBR\r\n" +
					"and od.PERMIT_CD=OdSup.PERMIT_CD and od.PERMIT_CCYY=OdSup.PERMIT_CCYY\r\n" +
					"and od.PERMIT_MM=OdSup.PERMIT_MM and od.SEQ_NBR=OdSup.SEQ_NBR\r\n" +
					"and od.SUP_NBR=OdSup.SUP_NBR\r\n" +
					"WHERE\r\n" +
					"Od.SUP_NBR=(SELECT MAX(SUP_NBR) FROM  coo.MCS_PERMIT_ODOW_SUP C WHERE OdSup.ACCOUNT_NBR = C.ACCOUNT_NBR\r\n" +
					" AND OdSup.PERMIT_CD = C.PERMIT_CD AND OdSup.PERMIT_CCYY = C.PERMIT_CCYY AND OdSup.PERMIT_MM = C.PERMIT_MM AND OdSup.SEQ_NBR = C.SEQ_NBR AND C.SUP_STAT_IND IN('P','C'))\r\n" +
					"and OdSup.SUP_TYPE_IND != 'CPT' and  od.ACCOUNT_NBR=@ACCOUNT_NBR AND od.PERMIT_CD=@PERMIT_CD                    \r\n" +
					"AND cast(od.PERMIT_ISSUE_TS as date) between cast (DATEADD (dd, 0,DATEADD(mm," +
						ODOWConstants.No_Of_Month_Back + ",DATEADD(dd,-(DAY(CONVERT(VARCHAR(10),@CREATE_TS,101))-1),CONVERT(VARCHAR(10),@CREATE_TS,101)))) as date) \r\n" +
					"and cast(CONVERT(VARCHAR(10),@CREATE_TS,101) as date))\r\n" +
					"+\r\n" +
					"(SELECT count(1) FROM coo.MCS_PERMIT_ODOW  Od\r\n" +
					"INNER JOIN coo.MCS_PERMIT_ODOW_SUP OdSup\r\n" +
					"ON  od.ACCOUNT_NBR=OdSup.ACCOUNT_NBR\r\n" +
					"and od.PERMIT_CD=OdSup.PERMIT_CD and od.PERMIT_CCYY=OdSup.PERMIT_CCYY\r\n" +
					"and od.PERMIT_MM=OdSup.PERMIT_MM and od.SEQ_NBR=OdSup.SEQ_NBR\r\n" +
					"and od.SUP_NBR=OdSup.SUP_NBR\r\n" +
					"INNER JOIN  coo.MCS_PERMIT_ODOW_LOAD_DIM LdDim On OdSup.LD_UID=LdDim.LD_UID\r\n" +
					"where\r\n" +
					"OdSup.SUP_TYPE_IND != 'CPT' and Od.SUP_NBR=(SELECT MAX(SUP_NBR) FROM  coo.MCS_PERMIT_ODOW_SUP C WHERE OdSup.ACCOUNT_NBR = C.ACCOUNT_NBR\r\n" +
					"	AND OdSup.PERMIT_CD = @MAPPING_PERMIT_CD AND OdSup.PERMIT_CD = C.PERMIT_CD AND OdSup.PERMIT_CCYY = C.PERMIT_CCYY AND OdSup.PERMIT_MM = C.PERMIT_MM AND OdSup.SEQ_NBR = C.SEQ_NBR AND C.SUP_STAT_IND IN('P','C'))\r\n" +
					" AND cast(od.PERMIT_ISSUE_TS as date) between cast (DATEADD (dd, 0,DATEADD(mm," +
						ODOWConstants.No_Of_Month_Back + ",DATEADD(dd,-(DAY(CONVERT(VARCHAR(10),@CREATE_TS,101))-1),CONVERT(VARCHAR(10),@CREATE_TS,101)))) as date) \r\n" +
					"and cast(CONVERT(VARCHAR(10),@CREATE_TS,101) as date)        \r\n" +
					"and exists(select 1 from coo.MCS_PERMIT_LOAD_CHART_VAL LdVal\r\n" +
					"INNER JOIN coo.MCS_PERMIT_LOAD_CHART LdChart ON LdVal.LOAD_ID=LdChart.LOAD_ID\r\n" +
					"and LdChart.PERMIT_CD=OdSup.PERMIT_CD and LdChart.PERMIT_SEQ_NBR=OdSup.PERMIT_SEQ_NBR\r\n" +
					"INNER JOIN dbo.CD_TABLE_OF  cd on cd.TABLE_NAME=@LD_MAP\r\n" +
					"	and cd.TABLE_CD=@PERMIT_CD and CD.TABLE_E = LdChart.LOAD_CATEGORY_E\r\n" +
					"	where LdDim.LOAD_CHART_UID=LdVal.LOAD_CHART_UID)\r\n" +
					"and Od.ACCOUNT_NBR=@ACCOUNT_NBR )\r\n" +
					"\r\n" +
				") As PRV_NBR_PUR_PERMIT";
            #endregion
            #region SQL_GET_NBR_ACTIVE_PERMIT
            // This is built the same way as the previous-purchase count: the same two parts, the
            // same supplement and 'CPT' tests, the same month window from
            // ODOWConstants.No_Of_Month_Back and the same mapping-table join. Each part also
            // requires PERMIT_EXP_DT on or after the CREATE_TS day, so only permits still
            // unexpired on that day are counted. Only the first expiry date is checked, not
            // PERMIT_EXP_DT2 or PERMIT_EXP_DT3.
            SQL_GET_NBR_ACTIVE_PERMIT =
                    " SELECT(\r\n" +
					"(SELECT COUNT(*)  FROM coo.MCS_PERMIT_ODOW  od\r\n" +
					"INNER JOIN coo.MCS_PERMIT_ODOW_SUP OdSup on\r\n" +
					"od.ACCOUNT_NBR=OdSup.ACCOUNT_NBR\r\n" +
					"and od.PERMIT_CD=OdSup.PERMIT_CD and od.PERMIT_CCYY=OdSup.PERMIT_CCYY\r\n" +
					"and od.PERMIT_MM=OdSup.PERMIT_MM and od.SEQ_NBR=OdSup.SEQ_NBR\r\n" +
					"and od.SUP_NBR=OdSup.SUP_NBR\r\n" +
					"WHERE\r\n" +
					"Od.SUP_NBR=(SELECT MAX(SUP_NBR) FROM  coo.MCS_PERMIT_ODOW_SUP C WHERE OdSup.ACCOUNT_NBR = C.ACCOUNT_NBR\r\n" +
					" AND OdSup.PERMIT_CD = C.PERMIT_CD AND OdSup.PERMIT_CCYY = C.PERMIT_CCYY AND OdSup.PERMIT_MM = C.PERMIT_MM AND OdSup.SEQ_NBR = C.SEQ_NBR AND C.SUP_STAT_IND IN('P','C'))\r\n" +
					"and OdSup.SUP_TYPE_IND != 'CPT' and  od.ACCOUNT_NBR=@ACCOUNT_NBR AND od.PERMIT_CD=@PERMIT_CD                    \r\n" +
					"AND cast(od.PERMIT_ISSUE_TS as date) between cast (DATEADD (dd, 0,DATEADD(mm," +
						ODOWConstants.No_Of_Month_Back + ",DATEADD(dd,-(DAY(CONVERT(VARCHAR(10),@CREATE_TS,101))-1),CONVERT(VARCHAR(10),@CREATE_TS,101)))) as date) \r\n" +
					"and cast(CONVERT(VARCHAR(10),@CREATE_TS,101) as date) \r\n" +
					"AND cast(od.PERMIT_EXP_DT   as date) >= cast(CONVERT(VARCHAR(10),@CREATE_TS,101) as date)	\r\n" +
					")\r\n" +
					"+\r\n" +
					"(SELECT count(1) FROM coo.MCS_PERMIT_ODOW  Od\r\n" +
					"INNER JOIN coo.MCS_PERMIT_ODOW_SUP OdSup\r\n" +
					"ON  od.ACCOUNT_NBR=OdSup.ACCOUNT_NBR\r\n" +
					"and od.PERMIT_CD=OdSup.PERMIT_CD and od.PERMIT_CCYY=OdSup.PERMIT_CCYY\r\n" +
					"and od.PERMIT_MM=OdSup.PERMIT_MM and od.SEQ_NBR=OdSup.SEQ_NBR\r\n" +
					"and od.SUP_NBR=OdSup.SUP_NBR\r\n" +
					"INNER JOIN  coo.MCS_PERMIT_ODOW_LOAD_DIM LdDim On OdSup.LD_UID=LdDim.LD_UID\r\n" +
					"where\r\n" +
					"OdSup.SUP_TYPE_IND != 'CPT' and Od.SUP_NBR=(SELECT MAX(SUP_NBR) FROM  coo.MCS_PERMIT_ODOW_SUP C WHERE OdSup.ACCOUNT_NBR = C.ACCOUNT_NBR\r\n" +
					"	AND OdSup.PERMIT_CD = @MAPPING_PERMIT_CD AND OdSup.PERMIT_CD = C.PERMIT_CD AND OdSup.PERMIT_CCYY = C.PERMIT_CCYY AND OdSup.PERMIT_MM = C.PERMIT_MM AND OdSup.SEQ_NBR = C.SEQ_NBR AND C.SUP_STAT_IND IN('P','C'))\r\n" +
					" AND cast(od.PERMIT_ISSUE_TS as date) between cast (DATEADD (dd, 0,DATEADD(mm," +
						ODOWConstants.No_Of_Month_Back + ",DATEADD(dd,-(DAY(CONVERT(VARCHAR(10),@CREATE_TS,101))-1),CONVERT(VARCHAR(10),@CREATE_TS,101)))) as date) \r\n" +
					"and cast(CONVERT(VARCHAR(10),@CREATE_TS,101) as date)\r\n" +
					"AND cast(od.PERMIT_EXP_DT   as date) >= cast(CONVERT(VARCHAR(10),@CREATE_TS,101) as date)	      \r\n" +
					"and exists(select 1 from coo.MCS_PERMIT_LOAD_CHART_VAL LdVal\r\n" +
					"INNER JOIN coo.MCS_PERMIT_LOAD_CHART LdChart ON LdVal.LOAD_ID=LdChart.LOAD_ID\r\n" +
					"and LdChart.PERMIT_CD=OdSup.PERMIT_CD and LdChart.PERMIT_SEQ_NBR=OdSup.PERMIT_SEQ_NBR\r\n" +
					"INNER JOIN dbo.CD_TABLE_OF  cd on cd.TABLE_NAME=@LD_MAP\r\n" +
					"	and cd.TABLE_CD=@PERMIT_CD and CD.TABLE_E = LdChart.LOAD_CATEGORY_E\r\n" +
					"	where LdDim.LOAD_CHART_UID=LdVal.LOAD_CHART_UID)\r\n" +
					"and Od.ACCOUNT_NBR=@ACCOUNT_NBR )\r\n" +
					"\r\n" +
				") As NO_ACTIVE_PERMIT_CREATED";


            #endregion
            #region SQL_GET_SUPPS_BY_PERMIT_CD_AND_ACCOUNT_NO
            // For one account and code, this gives the earliest permit effective date and the sum
            // of PERMIT_COUNT over matching rows. Supplement types 'RPT' and the hold, cancel and
            // amend types are excluded; those three type values are copied into the text from
            // ODOWConstants. The supplement must hold the highest SUP_NBR among the key's 'C'
            // supplements. The join does not include SUP_NBR, so every permit row of a key pairs
            // with that supplement. When nothing matches, GROUP BY yields no row at all rather
            // than a zero total.
            SQL_GET_SUPPS_BY_PERMIT_CD_AND_ACCOUNT_NO =
				@"
			SELECT PERMIT.ACCOUNT_NBR, PERMIT.PERMIT_CD, MIN(PERMIT.PERMIT_EFF_DT) AS MIN_PERMIT_EFF_DT, SUM(PERMIT_COUNT) AS TOTAL_PERMITS
			FROM coo.MCS_PERMIT_ODOW PERMIT
			INNER JOIN coo.MCS_PERMIT_ODOW_SUP SUP 
			  ON SUP.ACCOUNT_NBR = PERMIT.ACCOUNT_NBR AND SUP.PERMIT_CD = PERMIT.PERMIT_CD AND SUP.PERMIT_CCYY = PERMIT.PERMIT_CCYY AND SUP.PERMIT_MM = PERMIT.PERMIT_MM AND SUP.SEQ_NBR = PERMIT.SEQ_NBR
				 WHERE SUP.SUP_STAT_IND IN ('C','P','I')
				  AND SUP.SUP_TYPE_IND NOT IN ('RPT', '" + GenUtil.Util.OO.ODOWConstants.PermitSupplementType.HOLD_PERMIT + "','" + GenUtil.Util.OO.ODOWConstants.PermitSupplementType.CANCEL_PERMIT + "','" + GenUtil.Util.OO.ODOWConstants.PermitSupplementType.AMEND_PERMIT + "')\r\n" +
				@"  AND PERMIT.ACCOUNT_NBR=@ACCOUNT_NBR
				  AND PERMIT.PERMIT_CD=@PERMIT_CD 
				  AND SUP.SUP_NBR = (SELECT MAX(SUP_NBR) FROM coo.MCS_PERMIT_ODOW_SUP C 
					WHERE SUP.ACCOUNT_NBR = C.ACCOUNT_NBR 
					AND SUP.PERMIT_CD = C.PERMIT_CD 
					AND SUP.PERMIT_CCYY = C.PERMIT_CCYY 
					AND SUP.PERMIT_MM = C.PERMIT_MM 
					AND SUP.SEQ_NBR = C.SEQ_NBR 
					AND C.SUP_STAT_IND= 'C')
			GROUP BY PERMIT.ACCOUNT_NBR, PERMIT.PERMIT_CD ";
            #endregion
            #region SQL_GET_SUPPS_BY_SPECIAL_FIELD_VALUE
            // 'SV' permit codes are matched through the special field named 'VCE' whose value
            // equals @FIELD_VAL. All other codes are matched through VCE_FILE_NBR on the load
            // dimension or its load-chart value. The LIKE and NOT LIKE tests in the ON clauses
            // keep each LEFT JOIN to its own kind of code. Only the newest supplement counts, of
            // any status except SESSION_NBR -1, and the permit must not be in status 'C' and must
            // expire on or after @PERMIT_EXP_DT.
            SQL_GET_SUPPS_BY_SPECIAL_FIELD_VALUE =
                @"
            SELECT DISTINCT
                                CASE
                                        WHEN SUP.SUP_STAT_IND = 'C' 
                                        THEN CAST(SUP.PERMIT_NBR AS VARCHAR) 
                                        ELSE CAST(SUP.APPLICATION_NBR AS VARCHAR)
                                    END AS ACTIVE_SUPPLEMENTS,
                                    SUP.SUP_TYPE_IND
                                                       FROM coo.MCS_PERMIT_ODOW_SUP SUP
                                                       INNER JOIN coo.MCS_PERMIT_ODOW ODOW ON
															ODOW.ACCOUNT_NBR=SUP.ACCOUNT_NBR
															AND ODOW.PERMIT_CD=SUP.PERMIT_CD
															AND ODOW.PERMIT_CCYY=SUP.PERMIT_CCYY 
															AND ODOW.PERMIT_MM = SUP.PERMIT_MM 
															AND ODOW.SEQ_NBR=SUP.SEQ_NBR
                                                            AND ODOW.SUP_NBR=SUP.SUP_NBR
									   LEFT JOIN coo.MCS_PERMIT_SPL_FIELD_VAL VAL ON 
                                                            SUP.PERMIT_CD LIKE 'SV%' 
                                                            AND VAL.ACCOUNT_NBR = ODOW.ACCOUNT_NBR 
                                                            AND VAL.PERMIT_CD = ODOW.PERMIT_CD 
                                                            AND VAL.PERMIT_CCYY = ODOW.PERMIT_CCYY 
                                                            AND VAL.SUP_SEQ_NBR = ODOW.SEQ_NBR 
                                                            AND VAL.SUP_NBR = ODOW.SUP_NBR
                                                            AND VAL.PERMIT_MM = ODOW.PERMIT_MM
                                                        LEFT JOIN coo.MCS_PERMIT_SPL_FIELD FIELD on 
                                                            SUP.PERMIT_CD LIKE 'SV%' 
                                                            AND FIELD.PERMIT_CD = VAL.PERMIT_CD
                                                            AND FIELD.SP_F_ID = VAL.SP_F_ID
                                                        LEFT JOIN coo.MCS_PERMIT_ODOW_LOAD_DIM DIM ON 
                                                            SUP.PERMIT_CD NOT LIKE 'SV%' 
                                                            AND DIM.LD_UID = SUP.LD_UID
														LEFT JOIN coo.MCS_PERMIT_LOAD_CHART_VAL CHARTVAL ON
                                                        	SUP.PERMIT_CD NOT LIKE 'SV%'
                                                        	AND CHARTVAL.LOAD_CHART_UID = DIM.LOAD_CHART_UID
                                                        LEFT JOIN coo.MCS_PERMIT_LOAD_CHART CHART ON
                                                        	SUP.PERMIT_CD NOT LIKE 'SV%'
                                                        	AND CHART.LOAD_ID = CHARTVAL.LOAD_ID
										               WHERE 
													    SUP.SESSION_NBR!=-1 
                                                        AND SUP.SUP_NBR=(SELECT MAX(SUP_NBR) FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = SUP.ACCOUNT_NBR AND PERMIT_CD=SUP.PERMIT_CD AND PERMIT_CCYY=SUP.PERMIT_CCYY AND PERMIT_MM = SUP.PERMIT_MM AND SEQ_NBR=SUP.SEQ_NBR)
                                                        AND (
                                                                (SUP.PERMIT_CD LIKE 'SV%' AND FIELD.FIELD_NAME = 'VCE' AND VAL.FIELD_VAL = @FIELD_VAL) 
                                                                OR (SUP.PERMIT_CD NOT LIKE 'SV%' AND (DIM.VCE_FILE_NBR = @FIELD_VAL OR CHARTVAL.VCE_FILE_NBR = @FIELD_VAL))
                                                            )
                                                        AND ODOW.PERMIT_EXP_DT >= @PERMIT_EXP_DT 
                                                        AND odow.PERMIT_STATUS <> 'C'
                                            ORDER BY ACTIVE_SUPPLEMENTS";
            #endregion
        }


        #endregion
    }
}
