/*
 * Holds the SQL texts that the fleet data-access class runs against the fleet table MCS_IR_FL and
 * the tables it joins: supplements, fleet vehicles, vehicles, registrations, addresses, clients,
 * mileage, fees and notifications. Each text is built once, when the static fields initialize, by
 * joining literal SQL with the SCHEMA_TRANS prefix (SCHEMA in a few) and, in some queries, with
 * values from Constants. A fleet period is keyed by account, fleet number, expiration year and
 * expiration month, and most joins match on all four. Most texts use named @ parameters, but
 * SQL_INS_FLT_ADD_TBL and SQL_SEARCH_USDOT_MONTH_YEAR use positional ? markers, so their callers
 * must bind values by position. Only GET_NON_RENEWED_FLEETS and
 * GET_ACTIVE_PERMANENT_TRAILER_FLEETS_FOR_VERIFICATION are public.
 */
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using Utility.Standard.DataLayer;
using System.Linq;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Class to handle Fleet Information.
    /// </summary>
    public partial class FleetDaoSql : BasicDao, FleetDao
    {
        /// <summary>
        /// Unlike the query texts here, this name is qualified with SCHEMA, not SCHEMA_TRANS.
        /// </summary>
        private static readonly string GET_INSURANCE_PROVIDER = SCHEMA + ".GET_INSURANCE_PROVIDER";

        /// <summary>
        /// Gets  _GET_FLT_FOR_REPORT
        /// </summary>
        private static readonly string GET_FLT_FOR_REPORT =
            @"SELECT *
              FROM   " + SCHEMA_TRANS + @".MCS_IR_FL
              WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN
                     AND FL_NBR = @FL_NBR_IN 
              ";

        /// <summary>
        /// Gets  SQL_INS_FLT_ADD_TBL
        /// </summary>
        private static readonly string SQL_INS_FLT_ADD_TBL = " INSERT INTO " + SCHEMA + @".MCS_ADDRESS 
                VALUES(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

        /// <summary>
        /// Gets  _GET_FLTS_FOR_BATCH_RENEWAL
        /// </summary>
        private static readonly string GET_FLTS_FOR_BATCH_RENEWAL =
            @"SELECT *
                 FROM   " + SCHEMA + @".MCS_IR_FL
                 WHERE  FL_EXP_CCYY = @FL_EXP_CCYY_IN
                 ORDER  BY ACCOUNT_NBR,
                           FL_EXP_CCYY DESC,
                           FL_NBR,
                           FL_EXP_MM 
                 ";

        /// <summary>
        /// Gets  _FETCH_FLEET_FOR
        /// </summary>
        private static readonly string SQL_FETCH_FLEET_FOR =
            @"SELECT ACCOUNT_NBR
                 FROM   " + SCHEMA_TRANS + @".MCS_IR_FL
                 WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN
                        AND FL_NBR = @FL_NBR_IN
                        AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                 ";

        /// <summary>
        /// Gets  _GET_FLTS_FOR_RENEWAL_NOTICE_BY_ACNOFLEETNO
        /// </summary>
        private static readonly string GET_FLTS_FOR_RENEWAL_NOTICE_BY_ACNOFLEETNO =
            @"SELECT *
              FROM   " + SCHEMA_TRANS + @".MCS_IR_FL
              WHERE  FL_EXP_CCYY = @FL_EXP_CCYY_IN
                     AND FL_EXP_MM = @FL_EXP_MM_IN
                     AND ACCOUNT_NBR = @ACCOUNT_NBR_IN
                     AND FL_NBR = @FL_NBR_IN
              ORDER  BY ACCOUNT_NBR,
                        FL_EXP_CCYY DESC,
                        FL_NBR,
                        FL_EXP_MM 
              ";

        /// <summary>
        /// Gets  _GET_FLTS_FOR_RENEWAL_NOTICE
        /// </summary>
        private static readonly string GET_FLTS_FOR_RENEWAL_NOTICE = @"SELECT * 
           FROM " + SCHEMA_TRANS + @".MCS_IR_FL ";

        /// <summary>
        /// Gets  _GET_NONRENEWED_FLEETS
        /// </summary>
        private static readonly string SQL_GET_NONRENEWED_FLEET =
            @"SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_FL F
                    WHERE NOT EXISTS
                    (SELECT 1
                    FROM " + SCHEMA_TRANS + @".MCS_IR_FL
                    WHERE ACCOUNT_NBR=F.ACCOUNT_NBR
                    AND FL_NBR       =F.FL_NBR
                    AND FL_EXP_CCYY  > @FL_EXP_CCYY
                    )
                    AND NOT EXISTS
                    (SELECT 1
                    FROM " + SCHEMA_TRANS + @".MCS_IR_FL
                    WHERE ACCOUNT_NBR=F.ACCOUNT_NBR
                    AND FL_NBR       =F.FL_NBR
                    AND FL_EXP_CCYY  = @FL_EXP_CCYY
                    AND FL_EXP_MM   > @FL_EXP_MM
                    )
                    AND FL_EXP_CCYY=
                    (SELECT MAX(FL_EXP_CCYY)
                    FROM " + SCHEMA_TRANS + @".MCS_IR_FL
                    WHERE ACCOUNT_NBR=F.ACCOUNT_NBR AND FL_NBR = F.FL_NBR AND FL_STATUS_IND='A' 
                   
";

        /// <summary>
        /// Lists the fleets of one expiration year that have a supplement of type 'RWC' in status
        /// 'I', returning only eight fleet columns. The join to MCS_IR_SUP matches account, fleet
        /// number and year but not month. A fleet month row therefore pairs with any such
        /// supplement in that year, and a fleet with two matching supplements appears twice. Rows
        /// are sorted by account only, so the order of fleets within one account is left to the
        /// database. With no matching supplement in the year, the result is empty.
        /// </summary>
        private static readonly string SQL_GET_ORIG_APPL_FL =
            @"SELECT 
            A.REGISTRANT_NAME,
            A.ACCOUNT_NBR, 
            A.FL_NBR,
            A.FL_EFF_DT, 
            A.FL_EXP_DAY, 
            A.FL_EXP_MM, 
            A.FL_EXP_CCYY,
            A.LAST_UPD_USERID
            FROM " + SCHEMA_TRANS + ".MCS_IR_FL A, " + SCHEMA_TRANS + @".MCS_IR_SUP B 
            WHERE A.FL_EXP_CCYY= @FL_EXP_CCYY_IN
            AND A.ACCOUNT_NBR=B.ACCOUNT_NBR
            AND B.SUP_TYPE_IND='RWC'
            AND B.SUP_STAT_IND='I'
            AND A.FL_NBR=B.FL_NBR
            AND A.FL_EXP_CCYY=B.FL_EXP_CCYY
            ORDER BY A.ACCOUNT_NBR";

        /// <summary>
        /// Gets  _SQL_INS_FLT_TBL
        /// </summary>
        private static readonly string SQL_INS_FLT_TBL =
            @"INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_FL
                            (ACCOUNT_NBR,
                             FL_NBR,
                             FL_EXP_CCYY,
                             FL_EXP_MM,
                             FL_EXP_DAY,
                             FL_DBA_NAME,
                             FL_PHONE,
                             BONDHOLDER_F,
                             NEXT_YR_BOND_F,
                             WY_INTRA_ST_F,
                             IFTA_MLG_F,
                             ALLOCATED_FL_F,
                             FL_CONTACT_NAME,
                             FL_PHONE_EXT,
                             FL_FAX,
                             FL_DBA_SHORT_NAME,
                             TIN,
                             TIN_TYPE,
                             REGISTRANT_NAME,
                             REG_SHORT_NAME,
                             E_FILLER_F,
                             EMAIL_ADDR,
                             MCS_COMMENT,
                             USDOT_NBR,
                             FL_CARRIER_TYPE_IND,
                             COMMODITY_CLASS_IND,
                             FL_STATUS_IND,
                             ABR_IND,
                             FL_EFF_DT,
                             FL_STATUS_EFF_DT,
                             RENEWAL_RCVD_DT,
                             NO_QUARTERLY_PAYMENT_DT,
                             SRVC_PRVDR_ID,
                             TRAILER_F,
                             PWR_OF_ATTORNEY_F,
                             INS_COMPANY_NAME,
                             INS_POLICY_NBR,
                             OLD_ACCOUNT_NBR,
                             OLD_FL_NBR,
                             LAST_UPD_TS,
                             LAST_UPD_USERID,
                             FIRST_OPERATION_DT,
                             AUDIT_F,
                             LAST_AUDIT_DT,
                             NAIC_NO,
                             COURIER_ACCT_NBR,
                             COURIER_N,
                             SRVC_LOCATION,
                             INS_EXP_DT,
                             IFTA_ACCT_NBR,
                             IFTA_NO_ACCT_F,
                             FL_CVOR,
                             OFFICE_ID,
                             FL_CELL_NBR,
                             LEGACY_DBA_CUST_ID,
                             CRED_LANG_PREF,
                             UCR_PAID_IND,
                             CUSTOM_HARVEST_F,
                             FL_VEH_COUNT,
                             AUDIT_POTENTIAL_F,
                             CMV_FL_TYPE,
                             FIRST_NAME,
                             MIDDLE_NAME,
                             LAST_NAME,
                             NAME_SUFFIX,
                             INS_EFF_DT,
                             CASH_ONLY_F,
                             WORKSTATION_ID,
                             POA_EFF_DT,
                             POA_EXP_DT,INS_COMPANY_CD,MOBILE_IND,FL_RIN, WITHIN_CITY_F)
                VALUES      ( @ACCOUNT_NBR_IN,
				@FL_NBR_IN,
				@FL_EXP_CCYY_IN,
				@FL_EXP_MM_IN,
				@FL_EXP_DAY_IN,
				@FL_DBA_NAME_IN,
				@FL_PHONE_IN,
				@BONDHOLDER_F_IN,
				@NEXT_YR_BOND_F_IN,
				@WY_INTRA_ST_F_IN,
				@IFTA_MLG_F_IN,
				@ALLOCATED_FL_F_IN,
				@FL_CONTACT_NAME_IN,
				@FL_PHONE_EXT_IN,
				@FL_FAX_IN,
				@FL_DBA_SHORT_NAME_IN,
				@TIN_IN,
				@TIN_TYPE_IN,
				@REGISTRANT_NAME_IN,
				@REG_SHORT_NAME_IN,
				@E_FILLER_F_IN,
				@EMAIL_ADDR,
				@MCS_COMMENT_IN,
				@USDOT_NBR_IN,
				@FL_CARRIER_TYPE_IND_IN,
				@COMMODITY_CLASS_IND_IN,
				@FL_STATUS_IND_IN,
				@ABR_IND_IN,
				@FL_EFF_DT_IN,
				@FL_STATUS_EFF_DT_IN,
				@RENEWAL_RCVD_DT_IN,
				@NO_QUARTERLY_PAYMENT_DT_IN,
				@SRVC_PRVDR_ID_IN,
				@TRAILER_F_IN,
				@PWR_OF_ATTORNEY_F_IN,
				@INS_COMPANY_NAME_IN,
				@INS_POLICY_NBR_IN,
				@OLD_ACCOUNT_NBR_IN,
				@OLD_FL_NBR_IN,
				@LAST_UPD_TS_IN,
				@LAST_UPD_USERID_IN,
				@FIRST_OPERATION_DT_IN,
				@AUDIT_FLAG_IN,
				@LAST_AUDIT_DT_IN,
				@NAIC_NO_IN,
				@COURIER_ACCT_NBR,
				@COURIER_N,
				@SRVC_LOCATION,
				@INS_EXP_DT,
				@IFTA_ACCT_NBR,
				@IFTA_NO_ACCT_F,
				@FL_CVOR,
				@OFFICE_ID,
				@FL_CELL_NBR,
				@LEGACY_DBA_CUST_ID,
				@CRED_LANG_PREF,
				@UCR_PAID_IND,
				@CUSTOM_HARVEST_F,
				@FL_VEH_COUNT,
				@AUDIT_POTENTIAL_F,
				@CMV_FL_TYPE,
				@FIRST_NAME,
				@MIDDLE_NAME,
				@LAST_NAME,
				@NAME_SUFFIX,
				@INS_EFF_DT,
				@CASH_ONLY_F,
				@WORKSTATION_ID,
				@POA_EFF_DT,
				@POA_EXP_DT, @INS_COMPANY_CD,@MOBILE_IND,@FL_RIN, @WITHIN_CITY_F_IN)";

        /// <summary>
        /// Gets  _SQL_FET_MAX_FL_NBR
        /// </summary>
        private static readonly string SQL_FET_MAX_FL_NBR =
            @"SELECT Max(FL_NBR) AS LAST_FL_NBR
                         FROM " + SCHEMA_TRANS + @".MCS_IR_FL
                         WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                         ";

        /// <summary>
        /// Gets  _SQL_FETCH_FLEET
        /// </summary>
        private static readonly string SQL_FETCH_FLEET =
            @" SELECT *
            FROM                                           
               " + SCHEMA_TRANS + @".MCS_IR_FL                    
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN           
             AND FL_NBR = @FL_NBR_IN                       
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN";

        /// <summary>
        /// Gets  _FETCH_FLEET_SQL
        /// </summary>
        private static readonly string FETCH_FLEET_SQL =
            @"SELECT *
            FROM                                          
               " + SCHEMA_TRANS + @".MCS_IR_FL                   
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN          
             AND FL_NBR = @FL_NBR_IN                      
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN";

        /// <summary>
        /// Gets  _SQL_FLEET_DELETE
        /// </summary>
        private static readonly string SQL_FLEET_DELETE =
            @" DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_FL 
                WHERE ACCOUNT_NBR= @ACCOUNT_NBR_IN 
                AND FL_NBR= @FL_NBR_IN 
                AND FL_EXP_CCYY= @FL_EXP_CCYY_IN 
                AND FL_EXP_MM= @FL_EXP_MM_IN ";

        /// <summary>
        /// Gets  _SQL_FLEET_UPDATE
        /// </summary>
        private static readonly string SQL_FLEET_UPDATE =
            @"UPDATE " + SCHEMA_TRANS + @".MCS_IR_FL
                 SET    NO_QUARTERLY_PAYMENT_DT = @NO_QUARTERLY_PAYMENT_DT_IN,
                        ABR_IND = @ABR_IND_IN,
                        FL_EFF_DT = @FL_EFF_DT_IN,
                        FL_EXP_DAY = @FL_EXP_DAY_IN,
                        FL_CARRIER_TYPE_IND = @FL_CARRIER_TYPE_IND_IN,
                        COMMODITY_CLASS_IND = @COMMODITY_CLASS_IND_IN,
                        FL_DBA_NAME = @FL_DBA_NAME_IN,
                        FL_STATUS_IND = @FL_STATUS_IND_IN,
                        FL_PHONE = @FL_PHONE_IN,
                        FL_STATUS_EFF_DT = @FL_STATUS_EFF_DT_IN,
                        BONDHOLDER_F = @BONDHOLDER_F_IN,
                        NEXT_YR_BOND_F = @NEXT_YR_BOND_F_IN,
                        WY_INTRA_ST_F = @WY_INTRA_ST_F_IN,
                        IFTA_MLG_F = @IFTA_MLG_F_IN,
                        ALLOCATED_FL_F = @ALLOCATED_FL_F_IN,
                        FL_CONTACT_NAME = @FL_CONTACT_NAME_IN,
                        FL_PHONE_EXT = @FL_PHONE_EXT_IN,
                        FL_FAX = @FL_FAX_IN,
                        FL_DBA_SHORT_NAME = @FL_DBA_SHORT_NAME_IN,
                        USDOT_NBR = @USDOT_NBR_IN,
                        TIN = @TIN_IN,
                        TIN_TYPE = @TIN_TYPE_IN,
                        REGISTRANT_NAME = @REGISTRANT_NAME_IN,
                        REG_SHORT_NAME = @REG_SHORT_NAME_IN,
                        E_FILLER_F = @E_FILLER_F_IN,
                        EMAIL_ADDR = @EMAIL_ADDR,
                        MCS_COMMENT = @MCS_COMMENT_IN,
                        LAST_UPD_TS = @LAST_UPD_TS_IN,
                        LAST_UPD_USERID = @LAST_UPD_USERID_IN,
                        SRVC_PRVDR_ID = @SRVC_PRVDR_ID_IN,
                        TRAILER_F = @TRAILER_F_IN,
                        PWR_OF_ATTORNEY_F = @PWR_OF_ATTORNEY_F_IN,
                        INS_COMPANY_NAME = @INS_COMPANY_NAME_IN,
                        INS_POLICY_NBR = @INS_POLICY_NBR_IN,
                        RENEWAL_RCVD_DT = @RENEWAL_RCVD_DT_IN,
                        OLD_ACCOUNT_NBR = @OLD_ACCOUNT_NBR_IN,
                        OLD_FL_NBR = @OLD_FL_NBR_IN,
                        FIRST_OPERATION_DT = @FIRST_OPERATION_DT_IN,
                        LAST_AUDIT_DT = @LAST_AUDIT_DT_IN,
                        AUDIT_F = @AUDIT_FLAG_IN,
                        NAIC_NO = @NAIC_NO_IN,
                        COURIER_ACCT_NBR = @COURIER_ACCT_NBR,
                        COURIER_N = @COURIER_N,
                        SRVC_LOCATION = @SRVC_LOCATION,
                        INS_EXP_DT = @INS_EXP_DT,
                        IFTA_ACCT_NBR = @IFTA_ACCT_NBR,
                        IFTA_NO_ACCT_F = @IFTA_NO_ACCT_F,
                        FL_CVOR = @FL_CVOR,
                        OFFICE_ID = @OFFICE_ID,
                        FL_CELL_NBR = @FL_CELL_NBR,
                        LEGACY_DBA_CUST_ID = @LEGACY_DBA_CUST_ID,
                        CRED_LANG_PREF = @CRED_LANG_PREF,
                        UCR_PAID_IND = @UCR_PAID_IND,
                        CUSTOM_HARVEST_F= @CUSTOM_HARVEST_F,
                        FL_VEH_COUNT= @FL_VEH_COUNT,
                        AUDIT_POTENTIAL_F= @AUDIT_POTENTIAL_F,
                        CMV_FL_TYPE= @CMV_FL_TYPE,
                        FIRST_NAME = @FIRST_NAME,
                        MIDDLE_NAME = @MIDDLE_NAME,
                        LAST_NAME = @LAST_NAME,
                        NAME_SUFFIX = @NAME_SUFFIX,
                        INS_EFF_DT = @INS_EFF_DT,
                        CASH_ONLY_F = @CASH_ONLY_F,
                        WORKSTATION_ID = @WORKSTATION_ID,
                        POA_EFF_DT= @POA_EFF_DT,
                        POA_EXP_DT= @POA_EXP_DT,
                        INS_COMPANY_CD = @INS_COMPANY_CD,
                        MOBILE_IND = @MOBILE_IND,
                        ACTUAL_MLG_VERIFIED_F =@ACTUAL_MLG_VERIFIED_F,
                        SALES_TAX_EXEMPT_F=@SALES_TAX_EXEMPT_F,
                        FL_RIN=@FL_RIN,
                        WITHIN_CITY_F = @WITHIN_CITY_F_IN
                 WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN
                        AND FL_NBR = @FL_NBR_IN
                        AND FL_EXP_CCYY = @FL_EXP_CCYY_IN
                        AND FL_EXP_MM = @FL_EXP_MM_IN 
                 ";

        /// <summary>
        /// Gets  _SQL_SEARCH_FLEET_YEAR
        /// </summary>
        private static readonly string SQL_SEARCH_FLEET_YEAR =
            @"SELECT *
              FROM   " + SCHEMA_TRANS + @".MCS_IR_FL
              WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN
              ORDER  BY FL_NBR,
                        FL_EXP_MM DESC,
                        FL_EXP_DAY DESC 
              ";

        /// <summary>
        /// Gets  _SQL_SEARCH_FLEET_YEAR_MONTH
        /// </summary>
        private static readonly string SQL_SEARCH_FLEET_YEAR_MONTH =
            @"SELECT *
              FROM   " + SCHEMA_TRANS + @".MCS_IR_FL
              WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN                     
                     AND ((FL_EXP_CCYY > @FL_EXP_CCYY_IN) OR (FL_EXP_CCYY = @FL_EXP_CCYY_IN AND FL_EXP_MM > @FL_EXP_MM_IN))
              ORDER  BY FL_NBR,
                        FL_EXP_MM DESC,
                        FL_EXP_DAY DESC 
              ";

        /// <summary>
        /// Gets  _SQL_SEARCH_FLEET_YEARS
        /// </summary>
        private static readonly string SQL_SEARCH_FLEET_YEARS =
            @"SELECT DISTINCT FL_EXP_CCYY FROM " + SCHEMA_TRANS + @".MCS_IR_FL WHERE ACCOUNT_NBR= @ACCOUNT_NBR ORDER BY FL_EXP_CCYY DESC";

        /// <summary>
        /// Gets  _SQL_SEARCH_FLEET_ACC
        /// </summary>
        private static readonly string SQL_SEARCH_FLEET_ACC =
            @"SELECT *
              FROM   " + SCHEMA_TRANS + @".MCS_IR_FL
              WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN
              ORDER  BY FL_NBR ASC,
                        FL_EXP_CCYY DESC,
                        FL_EXP_MM DESC,
                        FL_EXP_DAY DESC 
              ";

        /// <summary>
        /// Gets  _SQL_SEARCH_FLEET_ACC_SRVC_PRVDR
        /// </summary>
        private static readonly string SQL_SEARCH_FLEET_ACC_SRVC_PRVDR =
            @"SELECT *
              FROM   " + SCHEMA_TRANS + @".MCS_IR_FL
              WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN
              AND SRVC_PRVDR_ID = @SRVC_PRVDR_ID 
              ORDER  BY FL_NBR ASC,
                        FL_EXP_CCYY DESC,
                        FL_EXP_MM DESC,
                        FL_EXP_DAY DESC 
              ";

        /// <summary>
        /// Gets  _SQL_SEARCH_FLEET_TIN
        /// </summary>
        private static readonly string SQL_SEARCH_FLEET_TIN =
            @"SELECT *
            FROM                                             
               " + SCHEMA_TRANS + @".MCS_IR_FL                      
             WHERE TIN= @TIN_IN                              
             ORDER BY FL_EXP_CCYY DESC, FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  _SQL_SEARCH_FLEET_DBA
        /// </summary>
        private static readonly string SQL_SEARCH_FLEET_DBA =
            @"SELECT  *
            FROM                                           
               " + SCHEMA_TRANS + @".MCS_IR_FL                    
             WHERE FL_DBA_SHORT_NAME = @FL_DBA_SHORT_NAME  
             ORDER BY FL_EXP_CCYY DESC, FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  _SQL_SEARCH_FLEET_FOR_ACC
        /// </summary>
        private static readonly string SQL_SEARCH_FLEET_FOR_ACC =
            " SELECT F.*\r\n" +
            "         FROM " + SCHEMA_TRANS + @".MCS_IR_FL F
         WHERE ACCOUNT_NBR = @ACCOUNT_NBR
            AND FL_EXP_CCYY = (SELECT MAX(FL_EXP_CCYY) FROM " + SCHEMA_TRANS + @".MCS_IR_FL WHERE ACCOUNT_NBR=F.ACCOUNT_NBR AND FL_NBR=F.FL_NBR)";

        /// <summary>
        /// Gets  _SQL_SEARCH_DBA_YEAR
        /// </summary>
        private static readonly string SQL_SEARCH_DBA_YEAR =
            @"SELECT  *
            FROM                                            
               " + SCHEMA_TRANS + @".MCS_IR_FL                     
             WHERE FL_DBA_SHORT_NAME = @FL_DBA_SHORT_NAME   
             AND FL_EXP_CCYY = @FL_EXP_CCYY                 
             ORDER BY FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  _SQL_SEARCH_TIN_YEAR
        /// </summary>
        private static readonly string SQL_SEARCH_TIN_YEAR =
            @"SELECT  *
            FROM                                            
               " + SCHEMA_TRANS + @".MCS_IR_FL                     
             WHERE TIN = @TIN                               
             AND FL_EXP_CCYY = @FL_EXP_CCYY                 
             ORDER BY FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  _SQL_SEARCH_FLEET_USDOT
        /// </summary>
        private static readonly string SQL_SEARCH_FLEET_USDOT =
            @"SELECT *
            FROM                                            
               " + SCHEMA_TRANS + @".MCS_IR_FL                     
             WHERE USDOT_NBR = @USDOT_NBR                   
             ORDER BY FL_EXP_CCYY DESC, FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  _SQL_SEARCH_USDOT_YEAR
        /// </summary>
        private static readonly string SQL_SEARCH_USDOT_YEAR =
            @"SELECT  *
            FROM                                            
               " + SCHEMA_TRANS + @".MCS_IR_FL                     
             WHERE USDOT_NBR = @USDOT_NBR                   
             AND FL_EXP_CCYY = @FL_EXP_CCYY                 
             ORDER BY FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  _SQL_SEARCH_TIN_FLEETNO
        /// </summary>
        private static readonly string SQL_SEARCH_TIN_FLEETNO =
            @"SELECT  *
            FROM                                             
               " + SCHEMA_TRANS + @".MCS_IR_FL                      
             WHERE TIN = @TIN_IN                             
             AND FL_NBR = @FL_NBR_IN                         
             ORDER BY FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  _SQL_SEARCH_TIN_FLEETNO_YEAR
        /// </summary>
        private static readonly string SQL_SEARCH_TIN_FLEETNO_YEAR =
            @"SELECT  *
            FROM                                              
               " + SCHEMA_TRANS + @".MCS_IR_FL                       
             WHERE TIN = @TIN_IN                              
             AND FL_NBR = @FL_NBR_IN                          
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN                
             ORDER BY FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  SQL_SEARCH_TIN_FLEETNO_MONTH_YEAR
        /// </summary>
        private static readonly string SQL_SEARCH_TIN_FLEETNO_MONTH_YEAR =
            @"SELECT *
            FROM                                             
               " + SCHEMA_TRANS + @".MCS_IR_FL                      
             WHERE TIN = @TIN_IN                             
             AND FL_NBR = @FL_NBR_IN                         
             AND FL_EXP_MM = @FL_EXP_MM_IN                   
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN               
             ORDER BY FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  SQL_SEARCH_USDOT_MONTH_YEAR
        /// </summary>
        private static readonly string SQL_SEARCH_USDOT_MONTH_YEAR =
            @" SELECT * 
                 FROM " + SCHEMA_TRANS + @".MCS_IR_FL 
                 WHERE USDOT_NBR = ? 
                     AND FL_EXP_MM = ?
                     AND FL_EXP_CCYY = ?
                 ORDER BY FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  SQL_SEARCH_USDOT_FLEETNO
        /// </summary>
        private static readonly string SQL_SEARCH_USDOT_FLEETNO =    
            @"SELECT  *
            FROM                                             
               " + SCHEMA_TRANS + @".MCS_IR_FL                      
             WHERE USDOT_NBR = @USDOT_NBR                    
             AND FL_NBR = @FL_NBR                            
             ORDER BY FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  SQL_SEARCH_USDOT_FLEETNO_MONTH_YEAR
        /// </summary>
        private static readonly string SQL_SEARCH_USDOT_FLEETNO_MONTH_YEAR =
            @"SELECT  *
            FROM                                            
               " + SCHEMA_TRANS + @".MCS_IR_FL                     
             WHERE USDOT_NBR = @USDOT_NBR                   
             AND FL_NBR = @FL_NBR                           
             AND FL_EXP_MM = @FL_EXP_MM                     
             AND FL_EXP_CCYY = @FL_EXP_CCYY                 
             ORDER BY FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  _SQL_SEARCH_USDOT
        /// </summary>
        private static readonly string SQL_SEARCH_USDOT =
            @"SELECT *
            FROM                                            
               " + SCHEMA_TRANS + @".MCS_IR_FL                     
             WHERE ACCOUNT_NBR <> @ACCOUNT_NBR              
             AND USDOT_NBR= @USDOT_NBR";

        /// <summary>
        /// Gets  _SQL_SEARCH_TIN
        /// </summary>
        private static readonly string SQL_SEARCH_TIN =
            @"SELECT *
            FROM                              
               " + SCHEMA_TRANS + @".MCS_IR_FL       
             WHERE ACCOUNT_NBR <> @ACCOUNT_NBR
             AND TIN= @TIN";

        /// <summary>
        /// Gets  _GET_FLEET_DTO_FOR_REG
        /// </summary>
        private static readonly string GET_FLEET_DTO_FOR_REG =
            @"SELECT *
            FROM                                             
               " + SCHEMA_TRANS + @".MCS_IR_FL                      
             WHERE REG_SHORT_NAME LIKE @REG_SHORT_NAME_IN";

        /// <summary>
        /// Gets  _GET_FLTS_FOR_BATCH_RENEWAL_NEW
        /// </summary>
        private static readonly string GET_FLTS_FOR_BATCH_RENEWAL_NEW =
            @"SELECT  *
            FROM                                            
               " + SCHEMA_TRANS + @".MCS_IR_FL                     
            WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN             
            AND FL_EXP_CCYY = @FL_EXP_CCYY_IN               
            ORDER BY ACCOUNT_NBR, FL_EXP_CCYY DESC, FL_NBR, FL_EXP_MM";

        /// <summary>
        /// Gets  _SQL_FETCH_FL_EXPMM
        /// </summary>
        private static readonly string SQL_FETCH_FL_EXPMM =
            " SELECT  FL_EXP_MM \r\n" +
            "         FROM " + SCHEMA_TRANS + @".MCS_IR_FL 
         WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
             AND FL_NBR = @FL_NBR_IN
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN";

        /// <summary>
        /// Gets  SQL_SEARCH_TIN_MONTH_YEAR
        /// </summary>
        private static readonly string SQL_SEARCH_TIN_MONTH_YEAR =
            @"SELECT *
            FROM                                             
               " + SCHEMA_TRANS + @".MCS_IR_FL                      
             WHERE TIN = @TIN_IN 
             AND FL_EXP_MM = @FL_EXP_MM_IN 
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
             ORDER BY FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  SQL_SEARCH_USDOT_FLEETNO_YEAR
        /// </summary>
        private static readonly string SQL_SEARCH_USDOT_FLEETNO_YEAR =
            @"SELECT *
            FROM                                           
               " + SCHEMA_TRANS + @".MCS_IR_FL                    
             WHERE USDOT_NBR = @USDOT_NBR_IN 
             AND FL_NBR = @FL_NBR_IN 
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
             ORDER BY FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  SQL_SEARCH_DBA_MONTH_YEAR
        /// </summary>
        private static readonly string SQL_SEARCH_DBA_MONTH_YEAR =
            @"SELECT *
            FROM                                            
               " + SCHEMA_TRANS + @".MCS_IR_FL                     
             WHERE FL_DBA_SHORT_NAME LIKE @FL_DBA_SHORT_NAMEIN 
             AND FL_EXP_MM = @FL_EXP_MM_IN 
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
             ORDER BY FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  SQL_SEARCH_DBA_FLEETNO
        /// </summary>
        private static readonly string SQL_SEARCH_DBA_FLEETNO =
            @"SELECT  *
            FROM                                           
               " + SCHEMA_TRANS + @".MCS_IR_FL                    
            WHERE FL_DBA_SHORT_NAME LIKE @FL_DBA_SHORT_NAME_IN 
            AND FL_NBR = @FL_NBR_IN 
            ORDER BY FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  SQL_SEARCH_DBA_FLEETNO_YEAR
        /// </summary>
        private static readonly string SQL_SEARCH_DBA_FLEETNO_YEAR =
            @"SELECT *
            FROM                                            
               " + SCHEMA_TRANS + @".MCS_IR_FL                     
             WHERE FL_DBA_SHORT_NAME LIKE @FL_DBA_SHORT_NAME_IN 
             AND FL_NBR = @FL_NBR_IN
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
             ORDER BY FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  SQL_SEARCH_DBA_FLEETNO_MONTH_YEAR
        /// </summary>
        private static readonly string SQL_SEARCH_DBA_FLEETNO_MONTH_YEAR =
            @"SELECT *
            FROM                                          
               " + SCHEMA_TRANS + @".MCS_IR_FL                   
             WHERE FL_DBA_SHORT_NAME LIKE @FL_DBA_SHORT_NAME_IN 
             AND FL_NBR = @FL_NBR_IN 
             AND FL_EXP_MM = @FL_EXP_MM_IN 
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
             ORDER BY FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  SQL_SEARCH_ACC_MONTH_YEAR
        /// </summary>
        private static readonly string SQL_SEARCH_ACC_MONTH_YEAR =
            @"SELECT                                        
                  *
            FROM                                            
               " + SCHEMA_TRANS + @".MCS_IR_FL                     
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
             AND FL_EXP_MM = @FL_EXP_MM_IN 
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
             ORDER BY FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  SQL_SEARCH_ACC_FLEETNO
        /// </summary>
        private static readonly string SQL_SEARCH_ACC_FLEETNO =
            @"SELECT  *
            FROM                                             
               " + SCHEMA_TRANS + @".MCS_IR_FL                      
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN
             AND FL_NBR = @FL_NBR_IN 
             ORDER BY FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  SQL_SEARCH_ACC_FLEETNO_YEAR
        /// </summary>
        private static readonly string SQL_SEARCH_ACC_FLEETNO_YEAR =
            @"SELECT *
            FROM                                            
               " + SCHEMA_TRANS + @".MCS_IR_FL                     
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
             AND FL_NBR = @FL_NBR_IN 
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN
             ORDER BY FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  SQL_SEARCH_ACC_FLEETNO_MONTH_YEAR
        /// </summary>
        private static readonly string SQL_SEARCH_ACC_FLEETNO_MONTH_YEAR =
            @"SELECT *
            FROM                                           
               " + SCHEMA_TRANS + @".MCS_IR_FL                    
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
             AND FL_NBR = @FL_NBR_IN 
             AND FL_EXP_MM = @FL_EXP_MM_IN 
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
             ORDER BY FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Gets  SQL_SEARCH_FLEET_DTO_FOR_INQUIRY
        /// </summary>
        private static readonly string SQL_SEARCH_FLEET_DTO_FOR_INQUIRY =
            @"SELECT ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,REGISTRANT_NAME,TIN,USDOT_NBR,FL_DBA_NAME ,UCR_PAID_IND , CMV_FL_TYPE , FL_CVOR , FL_CARRIER_TYPE_IND
          FROM " + SCHEMA_TRANS + @".MCS_IR_FL Where 1=1 ";

        /// <summary>
        /// Gets  SQL_GET_FLTS_FOR_BATCH_RENEWAL
        /// </summary>
        private static readonly string GET_FLEETS_FOR_BATCH_RENEWAL =
            "SELECT F.*\r\n" +
                "         FROM " + SCHEMA_TRANS + @".MCS_IR_FL F,"
                + SCHEMA_TRANS + @".MCS_IR_CLIENT C WHERE C.ACCOUNT_NBR = F.ACCOUNT_NBR AND C.BATCH_RENEWAL_F = 'Y' ";

        /// <summary>
        /// Full history of one account and fleet number, newest year, month and day first, so the
        /// first row is the latest period.
        /// </summary>
        private static readonly string SQL_FLEET_ACC_FLTNO_BYYEAR =
            @"SELECT                                           
                  *
            FROM                                            
               " + SCHEMA_TRANS + @".MCS_IR_FL                     
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN
             AND FL_NBR = @FL_NBR_IN 
             ORDER BY FL_EXP_CCYY DESC, FL_EXP_MM DESC, FL_EXP_DAY DESC";

        /// <summary>
        /// Counts fleet periods whose base supplement (SUP_NBR 0) is completed or renewed ('C',
        /// 'R'), is not of type 'REI', and was created in the given calendar year. The year is
        /// taken from S.CREATE_TS and not from any fleet date, so a period created in one year and
        /// expiring in the next counts under its creation year. A row with a NULL CREATE_TS never
        /// matches. Unlike GET_NO_OF_FLEET_BY_DATE below, it leaves out status 'P' and does not
        /// exclude trailer fleets. The join uses all four key columns, so each matching base
        /// supplement adds exactly one to the count.
        /// </summary>
        private static readonly string GET_NO_OF_FLEET_BY_YEAR =
            "SELECT Count(*)\r\n" +
            "FROM   " + SCHEMA_TRANS + @".MCS_IR_FL f," +
            @"
       " + SCHEMA_TRANS + @".MCS_IR_SUP S
WHERE  f.account_nbr = S.account_nbr
       AND F.FL_NBR = S.fl_nbr
       AND F.fl_exp_ccyy = S.fl_exp_ccyy
       AND F.fl_exp_mm = S.fl_exp_mm
       AND S.SUP_NBR = 0
        AND YEAR(s.CREATE_TS) =  @year" +
                @"
                AND S.SUP_STAT_IND IN ('C','R')
                AND S.SUP_TYPE_IND NOT IN ('REI')";

        /// <summary>
        /// Has no filter and no ordering; as written it returns every fleet row.
        /// </summary>
        private static readonly string GET_DATA_FOR_SHIPPING_DOC = "SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_FL ";


        /// <summary>
        /// _GET_ACTIVE_ACCOUNTS_FOR_ACTIVITY
        /// </summary>
        private static readonly string SQL_GET_ACTIVE_ACCOUNTS_FOR_ACTIVITY =
            @"SELECT COUNT(*) AS COUNT
                FROM
                  (SELECT DISTINCT F.ACCOUNT_NBR
                  FROM " + SCHEMA_TRANS + @".MCS_IR_FL F, " + SCHEMA_TRANS + @".MCS_IR_SUP S
                  WHERE F.ACCOUNT_NBR = S.ACCOUNT_NBR
                  AND F.FL_NBR=S.FL_NBR
                  AND F.FL_EXP_CCYY=S.FL_EXP_CCYY
                  AND F.FL_EXP_MM=S.FL_EXP_MM
                  AND S.SUP_NBR=0
                  AND S.SUP_EFF_DT >= @FROM_DT
                  AND S.SUP_EFF_DT   <= @TO_DT
                  AND F.FL_STATUS_IND='A'
                  AND S.REMITTED_DT IS NOT NULL
                  ) TEMP";

        /// <summary>
        /// Every period of one account and fleet number, with no ordering, so callers cannot rely
        /// on row order.
        /// </summary>
        private static readonly string SQL_GET_FLTS_YEAR_RANGE = @"SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_FL
                        WHERE ACCOUNT_NBR= @ACCOUNT_NBR
                            AND FL_NBR= @FL_NBR";

        /// <summary>
        /// Builds one FLT_YEAR value per fleet row for the account and service provider, combining
        /// FL_NBR, a hyphen and FL_EXP_CCYY with the + operator. There is no DISTINCT and no ORDER
        /// BY. A fleet with several month rows in one year yields the same value once for each of
        /// those rows, and callers get the values in whatever order the database returns them. An
        /// account with no fleets under that service provider gives an empty result.
        /// </summary>
        private static readonly string SQL_GET_FLEETNO_YEAR = " SELECT FL_NBR + '-' + FL_EXP_CCYY AS FLT_YEAR\r\n" +
            "         FROM  " + SCHEMA_TRANS + @".MCS_IR_FL 
         WHERE ACCOUNT_NBR = @ACCOUNT_NBR
         AND SRVC_PRVDR_ID = @SRVC_PRVDR_ID ";
        /// <summary>
        /// _SQL_GET_FLEET_CLOSE
        /// </summary>
        private static readonly string SQL_GET_FLEET_CLOSE =
               "SELECT A.* FROM " + SCHEMA_TRANS + @".MCS_IR_FL A
            WHERE A.FL_EXP_CCYY IN
            (
            SELECT MAX(FL_EXP_CCYY) 
            FROM " + SCHEMA_TRANS + @".MCS_IR_FL
            WHERE ACCOUNT_NBR=A.ACCOUNT_NBR
            AND FL_NBR= A.FL_NBR)AND ((FL_EXP_CCYY < @FL_EXP_CCYY_IN) OR
            (FL_EXP_CCYY = @FL_EXP_CCYY_IN AND FL_EXP_MM < @FL_EXP_MM_IN))
            AND FL_STATUS_IND = 'A' 
            ORDER BY A.ACCOUNT_NBR";

        /// <summary>
        /// _SQL_CLOSE_FLEET
        /// </summary>
        private static readonly string SQL_CLOSE_FLEET = "UPDATE " + SCHEMA_TRANS + @".MCS_IR_FL
            SET FL_STATUS_IND='C'
            WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN
            AND FL_NBR= @FL_NBR_IN
            AND FL_EXP_CCYY= @FL_EXP_CCYY_IN
            AND FL_EXP_MM = @FL_EXP_MM_IN";

        /// <summary>
        /// Gets  SQL_FL_EXIST
        /// </summary>
        private static readonly string SQL_FL_EXIST = "SELECT COUNT(*) AS COUNT FROM " + SCHEMA_TRANS + @".MCS_IR_FL WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR";

        /// <summary>
        /// Gets  SQL
        /// </summary>
        private static readonly string SQL = "Select * from " + SCHEMA_TRANS + @".MCS_IR_FL
            where FL_NBR = @FL_NBR AND ACCOUNT_NBR= @ACCOUNT_NBR  order by FL_EXP_CCYY desc";

        /// <summary>
        /// Returns full fleet rows for one expiration year that have a base supplement (SUP_NBR 0)
        /// in status 'P', 'C' or 'R'. The join matches all four period keys, so each row pairs a
        /// fleet period with its own base supplement. A period appears once for each matching
        /// SUP_NBR 0 supplement row. A period whose base supplement is in any other status, or that
        /// has no base supplement at all, is left out. Rows come back unordered.
        /// </summary>
        private static readonly string SQL_DTO_BY_FLEXPYEAY_MNTHS =
               "select Fl.* from " + SCHEMA_TRANS + @".MCS_IR_FL Fl, " + SCHEMA_TRANS + @".MCS_IR_SUP SUP where
                SUP.ACCOUNT_NBR = Fl.ACCOUNT_NBR and  SUP.FL_EXP_CCYY = Fl.FL_EXP_CCYY
                And SUP.FL_NBR = Fl.FL_NBR and SUP.FL_EXP_MM = Fl.FL_EXP_MM and
                 SUP.SUP_NBR=0 and SUP.SUP_STAT_IND in ('P','C','R') and Fl.FL_EXP_CCYY= @FL_EXP_CCYY  ";

        /// <summary>
        /// Same text as the query above apart from trailing whitespace.
        /// </summary>
        private static readonly string SQL_DTO_BY_FLEXPYEAY_MNTHS_D =
                "select Fl.* from " + SCHEMA_TRANS + @".MCS_IR_FL Fl, " + SCHEMA_TRANS + @".MCS_IR_SUP SUP where
                SUP.ACCOUNT_NBR = Fl.ACCOUNT_NBR and  SUP.FL_EXP_CCYY = Fl.FL_EXP_CCYY
                And SUP.FL_NBR = Fl.FL_NBR and SUP.FL_EXP_MM = Fl.FL_EXP_MM and
                 SUP.SUP_NBR=0 and SUP.SUP_STAT_IND in ('P','C','R') and Fl.FL_EXP_CCYY= @FL_EXP_CCYY ";

        /// <summary>
        /// All earlier periods of one fleet, newest first, so the first row is the period just
        /// before the one given. For example, 2024/3 returns 2024 months 1 to 2, then all of 2023
        /// and older. An empty result means the given period is the earliest.
        /// </summary>
        private static readonly string FETCH_FLEET_SQL_PREVIOUS_YEAR =
           " SELECT * " +
           " FROM " + SCHEMA_TRANS + @".MCS_IR_FL " +
           " WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN " +
           " AND FL_NBR = @FL_NBR_IN " +
           " AND (FL_EXP_CCYY < @FL_EXP_CCYY_IN " +
           " OR (FL_EXP_CCYY= @FL_EXP_CCYY_IN and FL_EXP_MM < @FL_EXP_MM_IN)) " +
		   "order by FL_EXP_CCYY desc, FL_EXP_MM desc";

        private static readonly string GET_NO_OF_FLEET_BY_YEAR_REP =
           "SELECT COUNT(*) FROM " + SCHEMA_TRANS + @".MCS_IR_FL WHERE YEAR(FL_EFF_DT) = @FL_EFF_YEAR_IN AND CMV_FL_TYPE= @CMV_FL_TYPE ";

        /// <summary>
        /// Counts active fleet-vehicle links whose vehicle body style is in
        /// Constants.PowerUnitFleetBodyTypes. The fleet period's base supplement must be completed
        /// or renewed ('C', 'R') and created in the given year. The vehicle is matched on both
        /// VEH_ID and SEQ_NBR, so only the vehicle version tied to the link is tested. The IN list
        /// is built into the text by StringUtil.getCommaSeparatedStringFromArray when the field
        /// initializes. Later changes to the constant list are not seen by this text, and its
        /// format depends on that helper's output. Each qualifying link adds one, so a vehicle
        /// carried in two periods counts twice.
        /// </summary>
        private static readonly string GET_TOT_POWERUNITS =
                "SELECT COUNT(*) FROM " + SCHEMA_TRANS + @".MCS_IR_FL_VEH FV," + SCHEMA_TRANS + @".MCS_IR_FL F," + SCHEMA_TRANS + @".MCS_IR_VEH V," + SCHEMA_TRANS + @".MCS_IR_SUP FS
          WHERE FV.ACCOUNT_NBR=F.ACCOUNT_NBR
          AND FV.FL_NBR=F.FL_NBR
          AND FV.FL_EXP_CCYY=F.FL_EXP_CCYY
          AND FV.FL_EXP_MM=F.FL_EXP_MM
          AND FV.VEH_ID=V.VEH_ID
          AND FV.SEQ_NBR=V.SEQ_NBR
          AND F.ACCOUNT_NBR = FS.ACCOUNT_NBR
          AND F.FL_NBR = FS.FL_NBR
          AND F.FL_EXP_CCYY = FS.FL_EXP_CCYY
          AND F.FL_EXP_MM = FS.FL_EXP_MM
          AND FS.SUP_NBR = 0
          AND V.BODY_STYLE_IND IN (" + StringUtil.getCommaSeparatedStringFromArray( Constants.PowerUnitFleetBodyTypes.ToArray()) + @")
          AND YEAR (FS.CREATE_TS)= @FL_EFF_YEAR_IN
          AND FS.SUP_STAT_IND IN ('C','R')
          AND FV.VEH_STATUS_IND ='A'";

        /// <summary>
        /// Counts clients with at least one fleet of the given CMV_FL_TYPE effective in the year.
        /// EXISTS makes each client count once however many fleets match.
        /// </summary>
        private static readonly string GET_TOT_REGISTRANTS =
            "SELECT count(*) FROM " + SCHEMA_TRANS + @".MCS_IR_CLIENT C
           WHERE EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + @".MCS_IR_FL WHERE ACCOUNT_NBR=C.ACCOUNT_NBR
           AND  YEAR ( FL_EFF_DT) = @FL_EFF_YEAR_IN
            AND CMV_FL_TYPE= @CMV_FL_TYPE)
          ";

        /// <summary>
        /// Counts audit supplements ('AUD') effective in the given year whose status is not 'O',
        /// for fleets of the given CMV_FL_TYPE. The join to MCS_IR_FL matches account, year and
        /// fleet number but not month. A supplement therefore counts once for each month row that
        /// fleet has in that year. For example, a fleet with rows for months 3 and 9 of 2024 makes
        /// one 2024 audit count twice. The last condition works on the fee and credit sums from
        /// MCS_IR_COR_VEH_FEE for that supplement's period, matched through COR_UID against S.UID1.
        /// </summary>
        private static readonly string GET_NO_OF_AUDITS_BY_FEE_CHANGES =
         "SELECT COUNT(*) FROM " + SCHEMA_TRANS + @".MCS_IR_SUP S
inner join " + SCHEMA_TRANS + @".MCS_IR_FL f on f.ACCOUNT_NBR= S.ACCOUNT_NBR
and f.FL_EXP_CCYY = S.FL_EXP_CCYY
and f.FL_NBR = S.FL_NBR
And f.CMV_FL_TYPE = @CMV_FL_TYPE
              WHERE SUP_TYPE_IND='AUD' AND  YEAR (  SUP_EFF_DT)= @FL_EFF_YEAR_IN
              AND sup_stat_ind <> 'O'
              AND (SELECT SUM(IRP_FEE_M)-SUM(CREDIT_M) FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE
              WHERE ACCOUNT_NBR=S.ACCOUNT_NBR
              AND FL_NBR=S.FL_NBR AND FL_EXP_CCYY=S.FL_EXP_CCYY 
              AND FL_EXP_MM=S.FL_EXP_MM AND COR_UID=S.UID1)";

        /// <summary>
        /// Counts every supplement joined to a fleet effective in the year of the given type. It
        /// has no SUP_NBR filter, so a fleet with several supplements adds one count for each.
        /// </summary>
        private static readonly string GET_NO_OF_RENEWED_FLEET_BY_YEAR =
        "  SELECT COUNT(*) FROM " + SCHEMA_TRANS + @".MCS_IR_SUP S, " + SCHEMA_TRANS + @".MCS_IR_FL F
                WHERE F.ACCOUNT_NBR=S.ACCOUNT_NBR
                AND F.FL_NBR=S.FL_NBR
                AND F.FL_EXP_CCYY=S.FL_EXP_CCYY
                AND F.FL_EXP_MM=S.FL_EXP_MM
                AND YEAR ( F.FL_EFF_DT)= @FL_EFF_YEAR_IN
                AND F.CMV_FL_TYPE= @CMV_FL_TYPE";

        private static readonly string GET_FLEET_ACCORDING_PAYMENT_DT =
            "SELECT FL.*\r\n" +
            "                                                                 FROM   " + SCHEMA_TRANS + @".MCS_IR_FL FL," +
            @"
                                                                        " + SCHEMA_TRANS + @".MCS_IR_SUP S
                                                                 WHERE  FL.ACCOUNT_NBR = S.ACCOUNT_NBR
                                                                        AND FL.FL_EXP_CCYY = S.FL_EXP_CCYY
                                                                        AND FL.FL_NBR = S.FL_NBR
                                                                        AND Datename(YYYY, S.PAYMENT_DT) = @PAYMENT_DT
                                                                 ";


        /// <summary>
        /// Gets SQL for Carrier report
        /// </summary>
        private static readonly string GET_SQL_FOR_CARRIER_REPORT =
            @"SELECT F.ACCOUNT_NBR,
       F.FL_NBR,
       F.Fl_Exp_Ccyy,
       F.Fl_Exp_Mm,
       F.TIN,
       F.USDOT_NBR,
       F.REGISTRANT_NAME,
       F.FL_DBA_NAME,
       F.CMV_FL_TYPE,
       Tempaddr.ADDR_LINE1 ADDR_LINE1,
       Tempaddr.CITY CITY,
       Tempaddr.CNTY CNTY,
       Tempaddr.JUR JUR,
       Tempaddr.ZIP ZIP,
       F.FL_STATUS_IND,
	  F.FL_CARRIER_TYPE_IND,
	  (CASE 
	  WHEN F.FL_CARRIER_TYPE_IND IN ('FHR', 'FOR', 'PVT') THEN
	  (SELECT Sum(MLG)
        FROM   " + SCHEMA_TRANS + @".MCS_IR_MLG
        WHERE  ACCOUNT_NBR = F.ACCOUNT_NBR
               AND FL_NBR = F.FL_NBR
               AND FL_EXP_CCYY = F.FL_EXP_CCYY
               AND FL_EXP_MM = F.Fl_Exp_Mm
               AND MLG_TYPE_IND = 'A')
	   WHEN F.FL_CARRIER_TYPE_IND IN ('FFF', 'FFP', 'FPF', 'LFT') THEN
	   (	  SELECT SUM(VS.MLG) MLG FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS, " + SCHEMA_TRANS + @".MCS_IR_FL_VEH FL
			 WHERE 
				VS.ACCOUNT_NBR = F.ACCOUNT_NBR AND 
				VS.FL_NBR = F.FL_NBR AND 
				VS.FL_EXP_CCYY = F.FL_EXP_CCYY AND
				VS.FL_EXP_MM = F.FL_EXP_MM AND
				F.ACCOUNT_NBR = FL.ACCOUNT_NBR AND
				F.FL_NBR= FL.FL_NBR AND
				F.FL_EXP_CCYY = FL.FL_EXP_CCYY AND
				F.FL_EXP_MM = FL.FL_EXP_MM AND
				VS.VEH_ID = FL.VEH_ID AND 
				F.CMV_FL_TYPE IN ('C') AND 
				F.FL_CARRIER_TYPE_IND IN ('FFF', 'FFP', 'FPF', 'LFT') AND
				FL.VEH_STATUS_IND = 'A' AND
				VS.MLG_TYPE_IND = 'A' AND
				VS.SUP_NBR = (SELECT MAX(SUP_NBR) FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP TVS
							 WHERE TVS.ACCOUNT_NBR = VS.ACCOUNT_NBR AND 
								    TVS.FL_NBR = VS.FL_NBR AND 
								    TVS.FL_EXP_CCYY = VS.FL_EXP_CCYY AND
								    TVS.FL_EXP_MM = VS.FL_EXP_MM AND 
								    TVS.VEH_ID = VS.VEH_ID) AND
				VS.SEQ_NBR = (SELECT MAX(SEQ_NBR) FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP TVS
							 WHERE TVS.ACCOUNT_NBR = VS.ACCOUNT_NBR AND 
								    TVS.FL_NBR = VS.FL_NBR AND 
								    TVS.FL_EXP_CCYY = VS.FL_EXP_CCYY AND
								    TVS.FL_EXP_MM = VS.FL_EXP_MM AND 
								    TVS.SUP_NBR = VS.SUP_NBR AND
								    TVS.VEH_ID = VS.VEH_ID)
				GROUP BY VS.ACCOUNT_NBR, VS.FL_NBR, VS.FL_EXP_CCYY 
	   )
	   ELSE 0
	   END) AS MILES1,
       (SELECT Count(*)
        FROM    " + SCHEMA_TRANS + @".MCS_IR_VEH veh,
               " + SCHEMA_TRANS + @".MCS_IR_FL_VEH fl
        WHERE  veh.VEH_ID = fl.VEH_ID
               AND veh.SEQ_NBR = fl.SEQ_NBR
               AND ACCOUNT_NBR = F.ACCOUNT_NBR
               AND FL_NBR = F.FL_NBR
               AND FL_EXP_CCYY = F.FL_EXP_CCYY
               AND FL_EXP_MM = F.Fl_Exp_Mm
               AND fl.VEH_STATUS_IND = 'A' 
               AND veh.BODY_STYLE_IND IN ( " + StringUtil.getCommaSeparatedStringFromArray( Constants.PowerUnitFleetBodyTypes.ToArray())+ @")) AS COUNT1
FROM   " + SCHEMA_TRANS + @".MCS_IR_FL F , " + SCHEMA_TRANS + @".MCS_FL_ADDR TEMPADDR	  
WHERE F.Account_Nbr = TEMPADDR.CAN
AND  F.Fl_Nbr = TEMPADDR.FL_NBR
            AND F.Fl_Exp_Ccyy = TEMPADDR.Fl_Exp_Ccyy
            AND F.Fl_Exp_Mm = TEMPADDR.Fl_Exp_Mm
AND F.FL_CARRIER_TYPE_IND not in ('LFT','PTF','ATF')

            AND TEMPADDR.ADDR_TYPE_IND = ( CASE
                                            WHEN EXISTS(SELECT 1
                                                        FROM   " + SCHEMA_TRANS + @".MCS_FL_ADDR addr
                                                        WHERE  addr.CAN = Tempaddr.CAN
                                                               AND addr.Fl_Nbr = Tempaddr.FL_NBR
                                                               AND addr.Fl_Exp_Ccyy = Tempaddr.Fl_Exp_Ccyy
                                                               AND addr.Fl_Exp_Mm = Tempaddr.Fl_Exp_Mm
                                                               AND addr.ADDR_TYPE_IND = 'M') THEN 'M'
                                            ELSE 'P'
                                          END )
            AND TEMPADDR.UID1 = (SELECT Max(addr1.UID1)
                                 FROM   " + SCHEMA_TRANS + @".MCS_FL_ADDR addr1
                                 WHERE  addr1.CAN = Tempaddr.CAN
                                        AND addr1.Fl_Nbr = Tempaddr.FL_NBR
                                        AND addr1.Fl_Exp_Ccyy = Tempaddr.Fl_Exp_Ccyy
                                        AND addr1.Fl_Exp_Mm = Tempaddr.Fl_Exp_Mm
                                        AND addr1.ADDR_TYPE_IND = Tempaddr.ADDR_TYPE_IND)
            AND Tempaddr.VALID_ADDRESS_IND != 'D'
        AND   F.FL_EXP_CCYY <= @FL_EXP_CCYY  and F.FL_EXP_CCYY > ( @FL_EXP_CCYY - 3) 
        and F.FL_STATUS_IND != '?' 
     
ORDER  BY F.ACCOUNT_NBR, F.FL_NBR, f.FL_EXP_CCYY ";

        /// <summary>
        /// Pairs each supplement number with its fleet row for supplements in status 'O' or 'I' in
        /// the given year, leaving out 'RWC'. A fleet appears once for each matching supplement.
        /// </summary>
        private static readonly string SupplimentNotPaidSQL =
             @"SELECT a.SUP_NBR, b.*
FROM " + SCHEMA_TRANS + @".MCS_IR_SUP a
       INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_FL b
               ON a.ACCOUNT_NBR = b.ACCOUNT_NBR
                  AND a.FL_NBR = b.FL_NBR
                  and a.FL_EXP_CCYY=b.FL_EXP_CCYY
                  and a.FL_EXP_MM =b.FL_EXP_MM
WHERE  a.SUP_TYPE_IND != 'RWC'
       AND a.SUP_STAT_IND IN ( 'O', 'I' )
       AND a.FL_EXP_CCYY = @FL_EXP_CCYY_IN";


        /// <summary>
        /// Same join and 'RWC' exclusion as the query above, but for status 'p' only. Whether 'p'
        /// also matches 'P' depends on the column collation.
        /// </summary>
        private static readonly string SupplementsPaidNotCompletedSQL =
            @"SELECT a.SUP_NBR, b.* FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP a INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_FL b ON a.ACCOUNT_NBR = b.ACCOUNT_NBR
                  AND a.FL_NBR = b.FL_NBR
                  and a.FL_EXP_CCYY=b.FL_EXP_CCYY
                  and a.FL_EXP_MM =b.FL_EXP_MM
WHERE  a.SUP_TYPE_IND != 'RWC'
       AND a.SUP_STAT_IND IN ( 'p' )
       AND a.FL_EXP_CCYY = @FL_EXP_CCYY_IN";

        private static readonly string SQL_FLEETS_WITH_INSURANCE_EXPIRED =
            "SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_FL
                WHERE INS_EXP_DT   < @RUN_DT
                AND (FL_EXP_CCYY   > @RUN_DT_CCYY
                OR (FL_EXP_CCYY    = @RUN_DT_CCYY
                AND FL_EXP_MM     >= @RUN_DT_MM))";

        /// <summary>
        /// Active vehicles of one fleet period whose registration is not suspended ('SUS') and that
        /// do not appear under the same account in any later period. The later-period test compares
        /// year first, then month within the same year, in the same form used for fleets. Because
        /// it matches on account and VEH_ID only, a vehicle moved to a different fleet number of
        /// that account in a later period is also left out.
        /// </summary>
        private static readonly string GET_VEHICLES_FOR_EXPIRED_FLEETS =
                @"SELECT *
FROM " + SCHEMA_TRANS + @".MCS_IR_FL_VEH A ,
  " + SCHEMA_TRANS + @".MCS_IR_REG G
WHERE A.ACCOUNT_NBR  = @ACCOUNT_NBR_IN
AND A.FL_NBR         = @FL_NBR_IN
AND A.FL_EXP_CCYY    = @FL_EXP_CCYY_IN
AND A.FL_EXP_MM      = @FL_EXP_MM_IN
AND G.REG_STATUS_CD != 'SUS'
AND A.REG_ID         = G.REG_ID
AND A.VEH_STATUS_IND = 'A'
AND A.VEH_ID NOT    IN
  (SELECT B.VEH_ID
  FROM " + SCHEMA_TRANS + @".MCS_IR_FL_VEH B
  WHERE B.ACCOUNT_NBR  = A.ACCOUNT_NBR
  AND B.VEH_ID         = A.VEH_ID
  AND (( B.FL_EXP_CCYY > @FL_EXP_CCYY_IN )
  OR ( B.FL_EXP_CCYY   = @FL_EXP_CCYY_IN
  AND B.FL_EXP_MM      > @FL_EXP_MM_IN ))
  )";

        /// <summary>
        /// Returns active fleets whose period is exactly the given year and month and that have no
        /// later period under the same account and fleet number. The NOT EXISTS compares against
        /// the parameters rather than F's own columns. That gives the same result only because the
        /// outer filters fix F to that year and month. For example, with 2024/6, a fleet that also
        /// has a 2025/6 row is left out, and one whose latest row is 2024/6 is returned. Results
        /// are ordered by period, then account and fleet number.
        /// </summary>
        private static readonly string GET_FLTS_FOR_EXPIRED_FLEETS =
               @"SELECT *
FROM  " + SCHEMA_TRANS + @".MCS_IR_FL F
WHERE NOT EXISTS (SELECT 1
                   FROM   " + SCHEMA_TRANS + @".MCS_IR_FL
                   WHERE  ACCOUNT_NBR = F.ACCOUNT_NBR
                          AND FL_NBR = F.FL_NBR
                          AND ( ( FL_EXP_CCYY > @FL_EXP_CCYY_IN )
                                 OR ( FL_EXP_CCYY = @FL_EXP_CCYY_IN
                                      AND FL_EXP_MM > @FL_EXP_MM_IN ) ))
       AND F.FL_EXP_CCYY = @FL_EXP_CCYY_IN
       AND F.FL_EXP_MM = @FL_EXP_MM_IN AND F.FL_STATUS_IND = 'A' 
ORDER  BY FL_EXP_CCYY,
          FL_EXP_MM,
          ACCOUNT_NBR,
          FL_NBR 
";

        private static readonly string GET_NO_OF_FLEET_BY_DATE =
        "SELECT Count(*)\r\n" +
            "FROM   " + SCHEMA_TRANS + @".MCS_IR_FL f," +
            @"
       " + SCHEMA_TRANS + @".MCS_IR_SUP S
WHERE  f.account_nbr = S.account_nbr
       AND F.FL_NBR = S.fl_nbr
       AND F.fl_exp_ccyy = S.fl_exp_ccyy
       AND F.fl_exp_mm = S.fl_exp_mm
       AND S.SUP_NBR = 0
       AND f.FL_CARRIER_TYPE_IND<> '" + Constants.FleetTypes.Trailer + @"'
       AND S.CREATE_TS between @FromDate and @ToDate       
       AND S.SUP_STAT_IND IN ( 'P', 'C', 'R' )
       AND S.SUP_TYPE_IND NOT IN ( 'REI' )";

        /// <summary>
        /// Finds fleet periods holding vehicles that lapsed and were not renewed, measured against
        /// the database server clock through GETDATE(), not a passed-in date. A lapsed period is
        /// any month of last year, or a month of this year before the current month. For example,
        /// run in May 2024, that is 2023 months 1 to 12 and 2024 months 1 to 4. A vehicle must have
        /// a plate or temporary authority number, and its period must be its latest lapsed year
        /// with an issued cab card or temporary authority. The NOT EXISTS removes vehicles already
        /// carried in an active registration (active status with a cab card, or any temporary
        /// authority) in a period expiring this month or later. DISTINCT in the derived table keeps
        /// a fleet period with several such vehicles to one fleet row.
        /// </summary>
        private static readonly string FETCH_NON_RENEWED_FLEET_VEHICLES_FLEET_FOR_CVIEW =
                @"SELECT *
                                                        FROM   " + SCHEMA_TRANS + @".MCS_IR_FL F,
                                                         (SELECT DISTINCT FV.ACCOUNT_NBR,
                                                                  FV.FL_NBR,
                                                                  FV.FL_EXP_CCYY,
                                                                  FV.FL_EXP_MM
                                                           FROM   " + SCHEMA_TRANS + @".MCS_IR_FL_VEH FV,
                                                                  " + SCHEMA_TRANS + @".MCS_IR_REG REG
                                                           WHERE  FV.REG_ID = REG.REG_ID
                                                                  AND ( REG.PLATE_NBR <> ''
                                                                        OR REG.TMP_AUTH_NBR <> '' )
                                                                  AND ( FV.FL_EXP_CCYY = ( Year(Getdate()) - 1 )
                                                                         OR ( FV.FL_EXP_CCYY = Year(Getdate())
                                                                              AND FV.FL_EXP_MM < Month(Getdate()) ) )
                                                                  AND FV.VEH_STATUS_IND = 'A'
                                                                  AND FV.FL_EXP_CCYY = (SELECT Max(FLV.FL_EXP_CCYY)
                                                                                        FROM   " + SCHEMA_TRANS + @".MCS_IR_FL_VEH FLV,
                                                                                               " + SCHEMA_TRANS + @".MCS_IR_REG REG
                                                                                      WHERE  REG.REG_ID = FLV.REG_ID
                                                                                        AND  FLV.ACCOUNT_NBR = FV.ACCOUNT_NBR
                                                                                               AND FV.VEH_ID = FLV.VEH_ID
                                                                                         AND ( REG.TMP_AUTH_ISSUE_DT IS NOT NULL
                                                                                                OR REG.CAB_CARD_ISSUE_DT IS NOT NULL )
                                                                                               AND ( FLV.FL_EXP_CCYY = ( Year(Getdate()) - 1 )
                                                                                                      OR ( FLV.FL_EXP_CCYY = Year(Getdate())
                                                                                                           AND FLV.FL_EXP_MM < Month(Getdate()) ) ))
                                                                  AND NOT EXISTS (SELECT 1
                                                                                  FROM   " + SCHEMA_TRANS + @".MCS_IR_FL_VEH FV2,
                                                                                         " + SCHEMA_TRANS + @".MCS_IR_REG R2
                                                                                  WHERE  FV2.ACCOUNT_NBR = FV.ACCOUNT_NBR
                                                                                         AND FV.VEH_ID = FV2.VEH_ID
                                                                                         AND ( FV2.FL_EXP_CCYY > Year(Getdate())
                                                                                                OR ( FV2.FL_EXP_CCYY = Year(Getdate())
                                                                                                     AND FV2.FL_EXP_MM >= Month(Getdate()) ) )
                                                                                         AND FV2.VEH_STATUS_IND = 'A'
                                                                                         AND FV2.REG_ID = R2.REG_ID
                                                                                         AND ( (R2.REG_STATUS_CD = 'ACT' AND R2.CAB_CARD_ISSUE_DT IS NOT NULL )
                                                                                                OR ( R2.TMP_AUTH_ISSUE_DT IS NOT NULL ) ))) as T1
                                                                                                     WHERE T1.ACCOUNT_NBR = F.ACCOUNT_NBR 
                                                                                                     AND T1.FL_NBR = F.FL_NBR
                                                                                                     AND T1.FL_EXP_CCYY = F.FL_EXP_CCYY
                                                                                                     AND T1.FL_EXP_MM = F.FL_EXP_MM";

        /// <summary>
        /// Gets  _SQL_SEARCH_FLEET_ACC_SRVC_PRVDR
        /// </summary>
        private static readonly string SQL_SEARCH_FLEET_ACC_SRVC_PRVDR_FOR_EXTERNAL =
            @"SELECT *
              FROM   " + SCHEMA_TRANS + @".MCS_IR_FL
              WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN
              AND SRVC_PRVDR_ID = @SRVC_PRVDR_ID 
               
              ";

        /// <summary>
        /// Counts gasoline vehicles ('G') registered to one account, fleet number and expiration
        /// year. The registration filter has no month, so registrations in every month row of that
        /// year count. Vehicles join registrations on VEH_ID only. If MCS_IR_VEH holds several rows
        /// for one VEH_ID, as the SEQ_NBR joins elsewhere in this class allow, each of them adds to
        /// RECORD. A fleet with no such vehicles gives 0, not an empty result.
        /// </summary>
        private static readonly string SQL_FETCHED_GAS_VEHICLE_COUNT_FOR_FLEET =
                              @"select COUNT(*)AS RECORD from  " + SCHEMA_TRANS + @".MCS_IR_VEH v,  " + SCHEMA_TRANS + @".MCS_IR_REG r
where v.VEH_ID=r.VEH_ID
and v.FUEL_TYPE_IND='G'
AND R.ACCOUNT_NBR=@ACCOUNT_NBR
AND R.FL_NBR=@FL_NBR
AND R.FL_EXP_CCYY=@FL_EXP_CCYY             
              ";

        private static readonly string GET_FLEET_NOT_ACTIVE_COUNT = @"
SELECT count(*) from " + SCHEMA_TRANS + @".MCS_IR_FL FL 
	WHERE ACCOUNT_NBR = @ACCOUNT_NBR
		AND FL.FL_EXP_CCYY = (SELECT MAX(TFL.FL_EXP_CCYY) FROM " + SCHEMA_TRANS + @".MCS_IR_FL TFL 
								WHERE 
									TFL.ACCOUNT_NBR = FL.ACCOUNT_NBR 
									AND TFL.FL_NBR = FL.FL_NBR 
								)
		AND FL.FL_EXP_CCYY = @FL_EXP_CCYY
		AND (FL.FL_STATUS_IND != 'A')
";

        /// <summary>
        /// Returns an account's fleet rows where no row of the same fleet number is later than the
        /// given period, and the row's year is the latest year holding an active ('A') row of that
        /// fleet. For example, with 2024/6, rows 2023/6 'A' and 2024/6 'A' return only 2024/6, and
        /// a fleet with a 2024/9 row returns nothing. Rows earlier in that same latest year, such
        /// as 2024/3, are also returned. The row's own status is not tested, only the active rows
        /// used to find the latest year. A fleet with no active row never matches.
        /// </summary>
        public static string GET_NON_RENEWED_FLEETS = @"
                    SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_FL F
                    WHERE NOT EXISTS
                        (SELECT 1
                        FROM " + SCHEMA_TRANS + @".MCS_IR_FL
                        WHERE ACCOUNT_NBR=F.ACCOUNT_NBR
                        AND FL_NBR       =F.FL_NBR
                        AND FL_EXP_CCYY  > @FL_EXP_CCYY
                        )
                    AND NOT EXISTS
                        (SELECT 1
                        FROM " + SCHEMA_TRANS + @".MCS_IR_FL
                        WHERE ACCOUNT_NBR=F.ACCOUNT_NBR
                        AND FL_NBR       =F.FL_NBR
                        AND FL_EXP_CCYY  = @FL_EXP_CCYY
                        AND FL_EXP_MM   > @FL_EXP_MM
                        )
                    AND FL_EXP_CCYY=
                        (SELECT MAX(FL_EXP_CCYY)
                        FROM " + SCHEMA_TRANS + @".MCS_IR_FL
                        WHERE ACCOUNT_NBR=F.ACCOUNT_NBR AND FL_NBR = F.FL_NBR AND FL_STATUS_IND='A'
                        ) 
                    AND ACCOUNT_NBR = @ACCOUNT_NBR

                    
";

        public static string GET_ACTIVE_PERMANENT_TRAILER_FLEETS_FOR_VERIFICATION = @"
With Result as
(
SELECT R.veh_Verified_Date,
                    R.ACCOUNT_NBR,
                    R.FL_NBR,
					F.FIRST_NAME,
					R.SUPPORT_USERID,
					R.OWNER_NAME,
					F.EMAIL_ADDR,
                    R.PLATE_NBR,
					R.UNIT_NBR,
					V.MODEL_CCYY,
					V.MODEL_MAKE_IND,
					R.REG_ISSUE_DT,
                    VS.FL_EXP_MM,
                    FV.FL_EXP_CCYY,
                    R.SUP_NBR,
                    V.VEH_ID,
					V.VIN_ID,
                    F.CMV_FL_TYPE,
					F.fl_Carrier_type_ind,
                    F.REGISTRANT_NAME
                FROM " + SCHEMA_TRANS + @".MCS_IR_REG R
                    INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS
                        ON VS.REG_ID   = R.REG_ID
                            AND VS.SUP_NBR =
                            (SELECT MAX(SUP_NBR)
                                FROM  " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP
                                    WHERE ACCOUNT_NBR      =VS.ACCOUNT_NBR
                                    AND FL_NBR             =VS.FL_NBR
                                    AND FL_EXP_CCYY        =VS.FL_EXP_CCYY
                                    AND FL_EXP_MM          =VS.FL_EXP_MM
                                    AND VEH_ID             =VS.VEH_ID
                                    AND SRVC_TYPE_IND NOT IN ('DEV','AXF','AFF')
                            )
                    INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_FL_VEH FV
                        ON FV.ACCOUNT_NBR     = VS.ACCOUNT_NBR
                        AND FV.FL_NBR         = VS.FL_NBR
                        AND FV.FL_EXP_CCYY    = VS.FL_EXP_CCYY
                        AND FV.FL_EXP_MM      = VS.FL_EXP_MM
                        AND FV.REG_ID         = VS.REG_ID
                        AND FV.SEQ_NBR        = VS.SEQ_NBR 
                        AND FV.VEH_STATUS_IND = 'A'       
				   INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_VEH V
                        ON V.VEH_ID   = VS.VEH_ID
                            AND V.SEQ_NBR = VS.SEQ_NBR
                    INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_FL F
                        ON F.ACCOUNT_NBR  = VS.ACCOUNT_NBR
                        AND F.FL_NBR      = VS.FL_NBR
                        AND F.FL_EXP_CCYY = VS.FL_EXP_CCYY
                        AND F.FL_EXP_MM   = VS.FL_EXP_MM

                        WHERE F.fl_Carrier_type_ind = 'PTF'
                        and  ((
						DATEDIFF(MONTH, DATEADD(mm, DATEDIFF(mm,0,R.REG_ISSUE_DT), 0), CAST(CAST(@fleetYear AS VARCHAR) + '-' + CAST(@fleetMonth AS VARCHAR) + '-01' AS DATETIME) ) >= @VarifcationYear * 12
						and R.VEH_VERIFIED_DATE is null)
						or( DATEDIFF(MONTH, DATEADD(mm, DATEDIFF(mm,0,R.VEH_VERIFIED_DATE), 0), CAST(CAST(@fleetYear AS VARCHAR) + '-' + CAST(@fleetMonth AS VARCHAR) + '-01' AS DATETIME)) >= 12 and 
						(DATEDIFF(MONTH, DATEADD(mm, DATEDIFF(mm,0,R.VEH_VERIFIED_DATE), 0), CAST(CAST(@fleetYear AS VARCHAR) + '-' + CAST(@fleetMonth AS VARCHAR) + '-01' AS DATETIME) ) >= @VarifcationYear * 12)
						))
)
select * from Result
where NOT EXISTS
(select * from " + SCHEMA_TRANS + @".MCS_NOTIFICATION_DETAILS nd where Result.ACCOUNT_NBR  = ND.ACCOUNT_NBR
	AND Result.FL_NBR      = ND.FL_NBR
	AND Result.FL_EXP_CCYY = ND.FL_EXP_CCYY
	AND Result.FL_EXP_MM   = ND.FL_EXP_MM
	AND Result.SUP_NBR   = ND.SUP_NBR
    AND Result.VEH_ID   = ND.VEH_ID
    AND Result.VIN_ID   = ND.VIN_ID)
        ";

        /// <summary>
        /// For one CVOR number, picks each account and fleet's latest year that has a completed or
        /// renewed ('C', 'R') base supplement (SUP_NBR 0). It then joins back to return full fleet
        /// rows for that year. The join back matches on year only, so every month row of that year
        /// is returned, including months without such a supplement.
        /// </summary>
        private static readonly string FL_LIST_BY_CVOR =
                @"SELECT F.*
                                                    FROM   (SELECT FL.ACCOUNT_NBR,
                                                                   FL.FL_NBR,
                                                                   Max(FL.FL_EXP_CCYY) AS FL_EXP_CCYY
                                                            FROM " + SCHEMA_TRANS + @".MCS_IR_FL FL,
                                                                 " + SCHEMA_TRANS + @".MCS_IR_SUP SUP
                                                            WHERE  FL.ACCOUNT_NBR = SUP.ACCOUNT_NBR
                                                                   AND FL.FL_NBR = SUP.FL_NBR
                                                                   AND FL.FL_EXP_CCYY = SUP.FL_EXP_CCYY
                                                                   AND FL.FL_EXP_MM = SUP.FL_EXP_MM
                                                                   AND SUP.SUP_NBR = 0
                                                                   AND SUP.SUP_STAT_IND IN ( 'C', 'R' )
                                                                   AND FL.FL_CVOR = @FL_CVOR
                                                            GROUP  BY FL.ACCOUNT_NBR,
                                                                      FL.FL_NBR) x," + SCHEMA_TRANS + @".MCS_IR_FL F
                                                        WHERE  F.ACCOUNT_NBR = x.ACCOUNT_NBR
                                                           AND F.FL_NBR = x.FL_NBR
                                                           AND F.FL_EXP_CCYY = x.FL_EXP_CCYY";

       
    }
}
