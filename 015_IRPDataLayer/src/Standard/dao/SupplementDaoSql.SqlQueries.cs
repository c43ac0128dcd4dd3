/*
 * Declares SQL statements as static strings on the partial class SupplementDaoSql, built once when
 * the type is initialised by joining fixed text with the schema names from BasicDao and with
 * values from Constants and its settings. Many statements address a supplement in MCS_IR_SUP by
 * account, fleet number, expiry year, expiry month and supplement number, passed as named
 * parameters, and the insert and the full update share one set of parameter names. Several strings
 * are not complete statements: format templates with {0} and {1}, texts that end in an open
 * predicate or need a GROUP BY, and a common table expression that has to be joined with a
 * following select. Queries read from either BasicDao.SCHEMA or BasicDao.SCHEMA_TRANS, and a few
 * name tables with no schema at all.
 */
using Utility.Standard.DataLayer.Abstract;

using Utility.Standard.Util;
using System.Linq;
using static Utility.Standard.Util.Constants;

namespace IRPDataLayer.Standard.Dao
{
    public partial class SupplementDaoSql : BasicDao, SupplementDao
    {
        private static string SQL_INS_SUP = @" INSERT INTO " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                     
                    (ACCOUNT_NBR                                    
                    ,FL_NBR                                         
                    ,FL_EXP_CCYY                                    
                    ,FL_EXP_MM                                      
                    ,SUP_NBR                                        
                    ,FINANCIAL_TRANS                                
                    ,BASE_TRL_FEE_M                                 
                    ,RPL_FEE_OVR_F                                  
                    ,FIRST_HALF_YR_M                                
                    ,SECOND_HALF_YR_M                               
                    ,SUP_NBR_XREF                                   
                    ,PENALTY_PERCENT                                
                    ,MAIL_F                                         
                    ,BATCH_CRED_F                                     
                    ,TMP_AUTH_F                                     
                    ,MCS150_F                                       
                    ,FED_VEH_USE_TAX_F                              
                    ,BATCH_FEE_F                                    
                    ,VEH_Q                                            
                    ,VEH_DEL_Q                                        
                    ,VEH_AMEND_Q                                      
                    ,MLG_COMMENT                                    
                    ,CROSS_XREF                                     
                    ,RPRNT_COMMENT                                  
                    ,VEH_FTF_Q                                        
                    ,ADVALOREM_F                                    
                    ,NON_USE_F                                      
                    ,DUES_FEE_OVR_F                                 
                    ,NONUSE_FEE_OVR_F                               
                    ,DIST_FEE_OVR_F                                 
                    ,PENALTY_OVR_F                                  
                    ,LATEPAY_PEN_OVR_F                              
                    ,SESSION_NBR                                    
                    ,TMP_AUTH_DAYS_NBR                              
                    ,SUP_TYPE_IND                                   
                    ,SUP_STAT_IND                                   
                    ,OLD_CARRIER_TYPE_IND                           
                    ,OLD_COMMDT_CLASS_IND                           
                    ,INVOICE_NBR                                    
                    ,SUP_EFF_DT                                     
                    ,PAY_RECEIPT_DT                                 
                    ,BILL_RECEIPT_DT                                
                    ,INVOICE_DT                                         
                    ,PAYMENT_DT                                     
                    ,REMITTED_DT                                    
                    ,DELIN_LETTER_DT                                
                    ,TVR_ISSUE_DT                                   
                    ,CAB_CARD_ISSUE_DT                              
                    ,SHIPMENT_DT                                    
                    ,CREATE_TS                                      
                    ,CREATE_USERID                                  
                    ,LAST_UPD_TS                                    
                    ,LAST_UPD_USERID                                
                    ,INVOICE_DELIVERY_F                                 
                    ,MANUAL_ADJ_AMT                                 
                    ,MANUAL_ADJ_REASON                              
                    ,FEES_OVERRIDE_REASON                           
                    ,SHIP_FEE_OVR_F                                 
                    ,PREV_INVOICE_NBR                                   
                    ,PREV_INVOICE_DT                                    
                    ,UID1                                          
                    ,PAY_OPTION                                     
                    ,APPEAL_F                                       
                    ,APPEAL_DT
                    ,OFFICE_ID
                    ,PICKUP_LOCATION
                    ,ELEC_DELIVERY_TYPE
                    ,OVER_LEN_PMT_F
                    ,QUAT_PAY_F
                    ,PWR_ATTORNEY_F
                    ,SRVC_LOCATION
                    ,REG_SMART_DT
                    ,CNTY_SMART_DT
                    ,SALES_SMART_DT
                    ,WORKSTATION_ID
                    ,LEASE_CONTRACT_F
                    ,CASH_DR_ID
                    ,PSC_FORM_F
                    ,INS_DOC_F
                    ,EXCHG_RATE
                    ,ONE_TIME_MAIL_F
                    ,PORT_LOCATION
                    ,BADGE_NBR
                    ,CAB_CARD_F
                    ,HUVT_F)                                    
            VALUES                                                   
                    ( @ACCOUNT_NBR_IN,
				@FL_NBR_IN,
				@FL_EXP_CCYY_IN,
				@FL_EXP_MM_IN,
				@SUP_NBR_IN,
				@FINANCIAL_TRANS_IN,
				@BASE_TRL_FEE_M_IN,
				@RPL_FEE_OVR_F_IN,
				@FIRST_HALF_YR_M_IN,
				@SECOND_HALF_YR_M_IN,
				@SUP_NBR_XREF_IN,
				@PENALTY_PERCENT_IN,
				@MAIL_F_IN,
				@BATCH_CRED_F_IN,
				@TMP_AUTH_F_IN,
				@MCS150_F,
				@FED_VEH_USE_TAX_F_IN,
				@BATCH_FEE_F_IN,
				@VEH_IN,
				@VEH_DEL_IN,
				@VEH_AMEND_IN,
				@MLG_COMMENT_IN,
				@CROSS_XREF_IN,
				@RPRNT_COMMENT_IN,
				@VEH_FTF_IN,
				@ADVALOREM_F_IN,
				@NON_USE_F_IN,
				@DUES_FEE_OVR_F_IN,
				@NONUSE_FEE_OVR_F_IN,
				@DIST_FEE_OVR_F_IN,
				@PENALTY_OVR_F_IN,
				@LATEPAY_PEN_OVR_F_IN,
				@SESSION_NBR_IN,
				@TMP_AUTH_DAYS_NBR_IN,
				@SUP_TYPE_IND_IN,
				@SUP_STAT_IND_IN,
				@OLD_CARRIER_TYPE_IND_IN,
				@OLD_COMMDT_CLASS_IND_IN,
				@INV_NBR_IND_IN,
				@SUP_EFF_DT_IN,
				@PAY_RECEIPT_DT_IN,
				@BILL_RECEIPT_DT_IN,
				@INV_DT_IN,
				@PAYMENT_DT_IN,
				@REMITTED_DT_IN,
				@DELIN_LETTER_DT_IN,
				@TVR_ISSUE_DT_IN,
				@CAB_CARD_ISSUE_DT_IN,
				@SHIPMENT_DT_IN,
				@CREATE_TS_IN,
				@CREATE_USERID_IN,
				@LAST_UPD_TS_IN,
				@LAST_UPD_USERID_IN,
				@INV_DELIVERY_F_IN,
				@MANUAL_ADJ_AMT_IN,
				@MANUAL_ADJ_REASON_IN,
				@FEES_OVERRIDE_REASON_IN,
				@SHIP_FEE_OVR_F_IN,
				@PREV_INV_NBR_IN,
				@PREV_INV_DT_IN,
				@UID_IN,
				@PAY_OPTION_IN,
				@APPEAL_F_IN, @APPEAL_DT_IN,
				@OFFICE_ID,
				@PICKUP_LOCATION,
				@ELEC_DELIVERY_TYPE,
				@OVER_LEN_PMT_F,
				@QUAT_PAY_F,
				@PWR_ATTORNEY_F,
				@SRVC_LOCATION,
				@REG_SMART_DT,
				@CNTY_SMART_DT,
				@SALES_SMART_DT,
				@WORKSTATION_ID,
				@LEASE_CONTRACT_F,
				@CASH_DR_ID,
				@PSC_FORM_F,
				@INS_DOC_F,
                @EXCHG_RATE,
                @ONE_TIME_MAIL_F,
                @PORT_LOCATION,
                @BADGE_NBR,
                @CAB_CARD_F_IN,
                @HUVT_F)";

        /// <summary>
        /// Finds the base supplement (SUP_NBR 0) of the same fleet with the same expiry month in
        /// any strictly later year. Several later years can match, so callers get one row per year.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_FOR_DUAL = @" SELECT*  
                                                       
            FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                        
            WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN                   
                  AND FL_NBR = @FL_NBR_IN                         
                  AND FL_EXP_CCYY > @FL_EXP_CCYY_IN               
                  AND FL_EXP_MM = @FL_EXP_MM_IN                   
                  AND SUP_NBR = 0";

        /// <summary>
        /// Returns at most one effective date, or no row when the key is not found.
        /// </summary>
        private static string SQL_FETCH_SUPP_EFF_DATE = @" SELECT SUP_EFF_DT                         
                  FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP              
                  WHERE                                       
                      ACCOUNT_NBR = @ACCOUNT_NBR_IN           
                      AND FL_NBR = @FL_NBR_IN                 
                      AND FL_EXP_CCYY = @FL_EXP_CCYY_IN       
                      AND FL_EXP_MM = @FL_EXP_MM_IN           
                      AND SUP_NBR = @SUP_NBR_IN";

        /// <summary>
        /// Filters only on SESSION_NBR, which is not one of the five key columns, so one session
        /// can return several supplements, and nothing limits them to one account or fleet. There
        /// is no ORDER BY, so the row order is not fixed. Only the key, type, status and session
        /// are selected, so a reader expecting full rows will not find the other columns. An
        /// unknown session gives an empty result, not an error.
        /// </summary>
        private static string SQL_GET_SUPPLEMENT_DTLS = @" SELECT ACCOUNT_NBR,               
                 FL_NBR,                           
                 FL_EXP_CCYY,                      
                 SUP_TYPE_IND,                     
                 SUP_NBR,                          
                 SUP_STAT_IND,                     
                 SESSION_NBR,                      
                 FL_EXP_MM                         
                 FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP    
                 WHERE                             
                         SESSION_NBR= @SESSION_NBR_IN";

        /// <summary>
        /// Returns the same eight columns as the session lookup, but for one full five-part key. At
        /// most one row comes back when those columns identify a row, and none when the key is not
        /// found, so an empty result has to be treated as not found.
        /// </summary>
        private static string SQL_GET_SUPPLEMENT_TBL = @" SELECT ACCOUNT_NBR,                  
                FL_NBR,                                
                FL_EXP_CCYY,                           
                SUP_TYPE_IND,                          
                SUP_NBR,                               
                SUP_STAT_IND,                          
                SESSION_NBR,                           
                FL_EXP_MM                              
                FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP         
                WHERE+
                       ACCOUNT_NBR = @ACCOUNT_NBR_IN   
                       AND FL_NBR = @FL_NBR_IN         
                       AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                       AND FL_EXP_MM = @FL_EXP_MM_IN     
                       AND SUP_NBR = @SUP_NBR_IN";

        /// <summary>
        /// A later fleet year counts, and so does the same year with a later expiry month. For
        /// example, an input of year 2023 and month 6 matches 2023 month 9 and 2024 month 1, but
        /// not 2023 month 6. Only base supplements (SUP_NBR 0) are returned. This query reads from
        /// BasicDao.SCHEMA, while most queries here use SCHEMA_TRANS.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_FOR_NEXT_YEAR = @" SELECT*                                               
                                                         
            FROM " + BasicDao.SCHEMA + @".MCS_IR_SUP                         
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN           
                     AND FL_NBR = @FL_NBR_IN                       
                     --AND FL_EXP_CCYY > @FL_EXP_CCYY_IN
                     AND (FL_EXP_CCYY > @FL_EXP_CCYY_IN OR (FL_EXP_CCYY= @FL_EXP_CCYY_IN AND FL_EXP_MM > @FL_EXP_MM_IN))
                     AND SUP_NBR = 0";

        /// <summary>
        /// Lists every supplement of one fleet year and month, the base row included, with all
        /// columns. There is no ORDER BY, so the database may return the rows in any order, and a
        /// caller that needs them by supplement number has to sort them itself. An unknown fleet
        /// year and month gives an empty result.
        /// </summary>
        private static string SQL_GET_SEARCHTREE_SUPP = @" SELECT*  
                                                         
            FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                         
                WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN                
                AND FL_EXP_MM = @FL_EXP_MM_IN                      
                AND FL_EXP_CCYY = @FL_EXP_CCYY_IN                  
                AND FL_NBR = @FL_NBR_IN";

        private static string SQL_FETCH_SUPPLEMENT_FOR = @" SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                        
                    WHERE ACCOUNT_NBR = @ACCOUNT_NBR           
                    AND FL_NBR = @FL_NBR                       
                    AND FL_EXP_CCYY = @FL_EXP_CCYY             
                    AND FL_EXP_MM = @FL_EXP_MM                 
                    AND SUP_NBR = @SUP_NBR";

        /// <summary>
        /// Sets every non-key column of one supplement row from the same parameter names the insert
        /// uses, so a caller can bind one parameter set for either statement. The five key columns
        /// appear only in the WHERE clause and are never changed. If the key matches no row,
        /// nothing is updated and no error is raised. A column added to the insert must also be
        /// added here, or updates will quietly leave it unchanged.
        /// </summary>
        private static string UPDATE_SUPPLEMENT_FOR_SQL = @" UPDATE " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP 
                  SET  
    	FINANCIAL_TRANS= @FINANCIAL_TRANS_IN, 
    	BASE_TRL_FEE_M= @BASE_TRL_FEE_M_IN,
    	RPL_FEE_OVR_F= @RPL_FEE_OVR_F_IN,
    	FIRST_HALF_YR_M= @FIRST_HALF_YR_M_IN,
        SECOND_HALF_YR_M= @SECOND_HALF_YR_M_IN,
    	SUP_NBR_XREF= @SUP_NBR_XREF_IN,
    	PENALTY_PERCENT= @PENALTY_PERCENT_IN,
    	MAIL_F= @MAIL_F_IN,
    	BATCH_CRED_F= @BATCH_CRED_F_IN,
    	TMP_AUTH_F= @TMP_AUTH_F_IN,
    	MCS150_F= @MCS150_F,
    	FED_VEH_USE_TAX_F= @FED_VEH_USE_TAX_F_IN,
    	BATCH_FEE_F= @BATCH_FEE_F_IN,
    	VEH_Q= @VEH_IN,
    	VEH_DEL_Q= @VEH_DEL_IN,
    	VEH_AMEND_Q= @VEH_AMEND_IN,
    	MLG_COMMENT= @MLG_COMMENT_IN,
    	CROSS_XREF= @CROSS_XREF_IN,
    	RPRNT_COMMENT= @RPRNT_COMMENT_IN,
    	VEH_FTF_Q= @VEH_FTF_IN,
    	ADVALOREM_F= @ADVALOREM_F_IN,
    	NON_USE_F= @NON_USE_F_IN,
    	DUES_FEE_OVR_F= @DUES_FEE_OVR_F_IN,
    	NONUSE_FEE_OVR_F= @NONUSE_FEE_OVR_F_IN,
    	DIST_FEE_OVR_F= @DIST_FEE_OVR_F_IN,
    	PENALTY_OVR_F= @PENALTY_OVR_F_IN,
    	LATEPAY_PEN_OVR_F= @LATEPAY_PEN_OVR_F_IN,
    	SESSION_NBR= @SESSION_NBR_IN,
    	TMP_AUTH_DAYS_NBR= @TMP_AUTH_DAYS_NBR_IN,
    	SUP_TYPE_IND= @SUP_TYPE_IND_IN,
    	SUP_STAT_IND= @SUP_STAT_IND_IN,
    	OLD_CARRIER_TYPE_IND= @OLD_CARRIER_TYPE_IND_IN,
    	OLD_COMMDT_CLASS_IND= @OLD_COMMDT_CLASS_IND_IN,
    	INVOICE_NBR= @INV_NBR_IND_IN,
    	SUP_EFF_DT= @SUP_EFF_DT_IN,
    	PAY_RECEIPT_DT= @PAY_RECEIPT_DT_IN,
    	BILL_RECEIPT_DT= @BILL_RECEIPT_DT_IN,
    	INVOICE_DT= @INV_DT_IN,
    	PAYMENT_DT= @PAYMENT_DT_IN,
    	REMITTED_DT= @REMITTED_DT_IN,
    	DELIN_LETTER_DT= @DELIN_LETTER_DT_IN, 
    	TVR_ISSUE_DT= @TVR_ISSUE_DT_IN,
    	CAB_CARD_ISSUE_DT= @CAB_CARD_ISSUE_DT_IN,
    	SHIPMENT_DT= @SHIPMENT_DT_IN,
    	CREATE_TS= @CREATE_TS_IN,
    	CREATE_USERID= @CREATE_USERID_IN,
    	LAST_UPD_TS= @LAST_UPD_TS_IN,
    	LAST_UPD_USERID= @LAST_UPD_USERID_IN,
    	INVOICE_DELIVERY_F= @INV_DELIVERY_F_IN,
    	MANUAL_ADJ_AMT= @MANUAL_ADJ_AMT_IN,
    	MANUAL_ADJ_REASON= @MANUAL_ADJ_REASON_IN,
    	FEES_OVERRIDE_REASON= @FEES_OVERRIDE_REASON_IN,
    	SHIP_FEE_OVR_F= @SHIP_FEE_OVR_F_IN,
    	PREV_INVOICE_NBR= @PREV_INV_NBR_IN,
    	PREV_INVOICE_DT= @PREV_INV_DT_IN,
    	UID1= @UID_IN,
    	PAY_OPTION = @PAY_OPTION_IN, 
        APPEAL_F = @APPEAL_F_IN, 
        APPEAL_DT = @APPEAL_DT_IN,
        OFFICE_ID = @OFFICE_ID,
        PICKUP_LOCATION= @PICKUP_LOCATION,
        ELEC_DELIVERY_TYPE= @ELEC_DELIVERY_TYPE,
        OVER_LEN_PMT_F= @OVER_LEN_PMT_F, 
        QUAT_PAY_F = @QUAT_PAY_F, 
        PWR_ATTORNEY_F = @PWR_ATTORNEY_F, 
        SRVC_LOCATION = @SRVC_LOCATION,
        REG_SMART_DT = @REG_SMART_DT, 
        CNTY_SMART_DT = @CNTY_SMART_DT, 
        SALES_SMART_DT = @SALES_SMART_DT,
        WORKSTATION_ID= @WORKSTATION_ID,
        LEASE_CONTRACT_F= @LEASE_CONTRACT_F,
        CASH_DR_ID= @CASH_DR_ID,
        PSC_FORM_F = @PSC_FORM_F,
        INS_DOC_F = @INS_DOC_F,
        EXCHG_RATE = @EXCHG_RATE,
        ONE_TIME_MAIL_F=@ONE_TIME_MAIL_F,
        PORT_LOCATION=@PORT_LOCATION,
        BADGE_NBR=@BADGE_NBR,
        CAB_CARD_F= @CAB_CARD_F_IN,
        HUVT_F=@HUVT_F
        WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
            AND FL_NBR = @FL_NBR_IN  
            AND FL_EXP_MM = @FL_EXP_MM_IN 
            AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
            AND SUP_NBR = @SUP_NBR_IN ";

        /// <summary>
        /// Removes exactly one supplement, identified by the full five-part key.
        /// </summary>
        private static string SQL_DELETE_SUPPLEMENT = @" DELETE 
                 FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP 
                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                     AND FL_NBR = @FL_NBR_IN 
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN
                     AND FL_EXP_MM = @FL_EXP_MM_IN 
                     AND SUP_NBR = @SUP_NBR_IN";

        /// <summary>
        /// Reads every column of one supplement by its full key, using the same _IN parameter names
        /// as the insert, the full update and the delete, so one parameter set built for those
        /// statements can also read the row back. The result is empty when the key is not present.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT = @" SELECT       
                   *                                      
            FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                          
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN            
                     AND FL_NBR = @FL_NBR_IN                        
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN
                     AND FL_EXP_MM = @FL_EXP_MM_IN              
                     AND SUP_NBR = @SUP_NBR_IN";

        /// <summary>
        /// Excludes supplements with status 'D' and returns only numbers below the given one. Rows
        /// come newest first, so the first row is the nearest earlier supplement. An empty result
        /// means no earlier supplement remains.
        /// </summary>
        private static string SEARCH_PREVIOUS_SUPP = @" SELECT SUP_NBR,                                 
             SUP_TYPE_IND,                                     
             SUP_STAT_IND,                                     
             PAYMENT_DT,
             INVOICE_NBR,
             SUP_EFF_DT,
             PAY_OPTION,
             APPEAL_F
             FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                    
                  WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN AND      
                  FL_NBR = @FL_NBR_IN AND                      
                  FL_EXP_CCYY = @FL_EXP_CCYY_IN AND            
                  FL_EXP_MM = @FL_EXP_MM_IN and  
                  SUP_STAT_IND !='D'  and                  
                  SUP_NBR < @SUP_NBR_IN ORDER BY SUP_NBR DESC  ";

        /// <summary>
        /// MAX over no rows gives NULL, so the first supplement for a fleet year and month comes
        /// back as NULL, not 1, and the caller must supply the starting number. With existing
        /// numbers 0, 1 and 4, the result is 5: gaps are never filled.
        /// </summary>
        private static string SQL_NEW_SUPP_NBR = @" SELECT MAX(SUP_NBR)+1 AS NEW_SUP_NBR          
                FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                  
                        WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN     
                        AND FL_NBR= @FL_NBR_IN                  
                        AND FL_EXP_CCYY = @FL_EXP_CCYY_IN       
                        AND FL_EXP_MM = @FL_EXP_MM_IN            ";

        /// <summary>
        /// Invoice number is not part of the key, so more than one supplement may match.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_FOR_INVOICE_NBR = @" SELECT* FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                        
                        WHERE INVOICE_NBR = @INV_NBR_IND_IN";

        /// <summary>
        /// Lists unpaid supplements after the given number, excluding status 'D', in ascending
        /// order. Expiry month is not filtered, so supplements from other months of the same fleet
        /// year are included.
        /// </summary>
        private static string FETCH_FUTURE_SUPPLEMENTS = @" SELECT SUP_NBR,                                     
             SUP_TYPE_IND,                                         
             SUP_STAT_IND,                                         
             PAYMENT_DT                                            
             FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                        
                          WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN AND  
                          FL_NBR = @FL_NBR_IN AND                  
                          FL_EXP_CCYY = @FL_EXP_CCYY_IN and        
                          FL_EXP_MM = @FL_EXP_MM_IN AND            
                          PAYMENT_DT IS NULL AND                   
                          SUP_NBR > @SUP_NBR_IN AND SUP_STAT_IND != 'D' ORDER BY SUP_NBR ASC";

        /// <summary>
        /// Takes the latest payment date across the whole supplement table, with no filter by
        /// account or fleet. As an aggregate without GROUP BY it always returns exactly one row.
        /// MAX_DATE is NULL when the table is empty or no supplement has a payment date, so the
        /// reader has to accept a null value.
        /// </summary>
        private static string SQL_GET_MAX_PAYMENT_DT = @" SELECT MAX(PAYMENT_DT) AS MAX_DATE     
                 FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP         ";

        /// <summary>
        /// The innermost query compares against the current date. The middle query takes the latest
        /// payment date before it. The outer query returns every supplement paid on that date, so
        /// one row is returned for each supplement paid that day.
        /// </summary>
        private static string SQL_GET_ACCOUNTS_FOR_LEDGER = @" SELECT ACCOUNT_NBR ,                                         
                  FL_NBR ,                                                    
                  FL_EXP_CCYY ,                                               
                  FL_EXP_MM ,                                                 
                  PAYMENT_DT,                                                 
                  SUP_NBR                                                     
                  FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                              
                          WHERE PAYMENT_DT IN                                 
                           (                                                  
                               SELECT MAX(PAYMENT_DT)                         
                               FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                 
                               WHERE PAYMENT_DT <                             
                                  (                                           
                                        SELECT MAX(CURRENT DATE) AS CURR_DATE 
                                        FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP        
                                  )                                           
                           ) ";

        /// <summary>
        /// Looks up supplements by financial transaction, which is not one of the key columns, so
        /// one transaction can return several supplements, in no fixed order. The columns are the
        /// invoice number, the key, type, status, session, billing receipt date, pay option, both
        /// half-year amounts and the remitted date. An unknown transaction gives an empty result.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_FINANCALTRANS = @" SELECT INVOICE_NBR,                     
                 ACCOUNT_NBR,                              
                 FL_NBR,                                   
                 FL_EXP_CCYY,                              
                 SUP_TYPE_IND,                             
                 SUP_NBR,                                  
                 SUP_STAT_IND,                             
                 SESSION_NBR,                              
                 FL_EXP_MM,                                
                 BILL_RECEIPT_DT,                          
                 PAY_OPTION,                               
                 FIRST_HALF_YR_M,                          
                 SECOND_HALF_YR_M ,                        
                 REMITTED_DT                               
                 FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP            
                           WHERE FINANCIAL_TRANS = @FINANCIAL_TRANS_IN ";

        private static string SQL_GET_SUPP_FOR_TRANSMITTAL_CMV = @"SELECT *
             FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP S," + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL F
             WHERE  S.REMITTED_DT IS NULL
                    AND S.ACCOUNT_NBR = F.ACCOUNT_NBR
                    AND S.FL_NBR = F.FL_NBR
                    AND S.FL_EXP_CCYY = F.FL_EXP_CCYY
                    AND S.FL_EXP_MM = F.FL_EXP_MM
                    AND F.CMV_FL_TYPE NOT IN ( '" + Constants.CMV_FLEET_TYPES.INTRASTATE + @"' ) 
                    AND S.SUP_TYPE_IND NOT IN ('CVN','RCC','DEV','RTG','RST','CFN','AFF','AUD','VCV','EOD','EOU') 
                   AND S.PAYMENT_DT >= @FROM_DT_IN 
                   AND S.PAYMENT_DT < @TO_DT_IN 
                   AND S.SUP_STAT_IND NOT IN ('O','I')
                   ORDER BY S.ACCOUNT_NBR,
                   S.FL_EXP_CCYY DESC,
                   S.FL_NBR,
                   S.FL_EXP_MM ";

        /// <summary>
        /// Unlike the CMV variant, this type exclusion list does not contain 'DEV', and there is no
        /// fleet join, so intrastate fleets are not filtered out. It reads from BasicDao.SCHEMA.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_TRANSMITTAL = @"SELECT * FROM " + BasicDao.SCHEMA + @".MCS_IR_SUP " +
                                   @"   WHERE                                                       REMITTED_DT IS NULL " +
                                    @"  AND SUP_TYPE_IND NOT IN ('CVN','RCC','RTG','RST','CFN','AFF','AUD','VCV','EOD','EOU') " +
                                   @"    AND PAYMENT_DT >= @FROM_DT_IN AND PAYMENT_DT < @TO_DT_IN " +
                                   @"   AND SUP_STAT_IND NOT IN ('O','I') " +
                                    @"   ORDER BY ACCOUNT_NBR,FL_EXP_CCYY DESC,FL_NBR,FL_EXP_MM ";

        /// <summary>
        /// Audit transmittal uses the same half-open payment range, status filter and sort order as
        /// the general transmittal, but only for 'AUD' supplements.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_AUD_TRANSMITTAL_CMV = @"SELECT *
             FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP S," + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL F
             WHERE  S.REMITTED_DT IS NULL
                    AND S.ACCOUNT_NBR = F.ACCOUNT_NBR
                    AND S.FL_NBR = F.FL_NBR
                    AND S.FL_EXP_CCYY = F.FL_EXP_CCYY
                    AND S.FL_EXP_MM = F.FL_EXP_MM             
                    AND F.CMV_FL_TYPE NOT IN ( '" + Constants.CMV_FLEET_TYPES.INTRASTATE + @"' )  
                    AND S.SUP_TYPE_IND = 'AUD'
                    AND S.PAYMENT_DT >= @FROM_DT_IN AND S.PAYMENT_DT < @TO_DT_IN 
                    AND S.SUP_STAT_IND NOT IN ('O','I')
                    ORDER BY S.ACCOUNT_NBR,
                    S.FL_EXP_CCYY DESC,
                    S.FL_NBR,
                    S.FL_EXP_MM ";

        /// <summary>
        /// Same filter as the CMV audit transmittal without the fleet join. Intrastate fleets are
        /// therefore included.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_AUD_TRANSMITTAL = "SELECT*                                                                                                         " +
                                        @"   FROM " + BasicDao.SCHEMA + @".MCS_IR_SUP                         " +
                                @"        WHERE                                         " +
                                @"          REMITTED_DT IS NULL 
                          AND SUP_TYPE_IND = 'AUD'AND PAYMENT_DT >= @FROM_DT_IN AND PAYMENT_DT < @TO_DT_IN 
                          AND SUP_STAT_IND NOT IN ('O','I') 
                          ORDER BY ACCOUNT_NBR,FL_EXP_CCYY DESC,FL_NBR,FL_EXP_MM";

        /// <summary>
        /// Limited to the two error-correction types, which the general transmittal excludes, so
        /// the two queries never return the same row.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_ERR_CORR_TRANSMITTAL_CMV = @"SELECT *
             FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP S," + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL F
             WHERE  S.REMITTED_DT IS NULL
                    AND S.ACCOUNT_NBR = F.ACCOUNT_NBR
                    AND S.FL_NBR = F.FL_NBR
                    AND S.FL_EXP_CCYY = F.FL_EXP_CCYY
                    AND S.FL_EXP_MM = F.FL_EXP_MM 
                    AND F.CMV_FL_TYPE NOT IN ( '" + Constants.CMV_FLEET_TYPES.INTRASTATE + @"' )                               
                    AND SUP_TYPE_IND IN ( 'EOD','EOU') 
                    AND S.PAYMENT_DT >= @FROM_DT_IN AND S.PAYMENT_DT < @TO_DT_IN 
                    AND S.SUP_STAT_IND NOT IN ('O','I')
                    ORDER BY S.ACCOUNT_NBR,
                    S.FL_EXP_CCYY DESC,
                    S.FL_NBR,
                    S.FL_EXP_MM ";

        /// <summary>
        /// Same filter as the CMV error-correction query without the fleet-type exclusion.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_ERR_CORR_TRANSMITTAL = "SELECT*                                    " +
                                        @"   FROM " + BasicDao.SCHEMA + @".MCS_IR_SUP                          " +
                                @"          WHERE                                            " +
                                @"          REMITTED_DT IS NULL                              " +
                                @"          AND SUP_TYPE_IND IN ( 'EOD','EOU') AND PAYMENT_DT >= @FROM_DT_IN AND PAYMENT_DT < @TO_DT_IN 
                  AND SUP_STAT_IND NOT IN ('O','I') 
                  ORDER BY ACCOUNT_NBR,FL_EXP_CCYY DESC,FL_NBR,FL_EXP_MM";

        /// <summary>
        /// Returns all columns of the supplements of one fleet year and month whose status is 'P',
        /// 'C' or 'R'. Any other status, and a NULL status, is left out. There is no ORDER BY, so
        /// the row order is not fixed. An empty result means that fleet year and month has no
        /// supplement in those statuses.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_AUDIT = @" SELECT* FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                          
           WHERE                                                   
                       ACCOUNT_NBR= @ACCOUNT_NBR_IN               
                       AND FL_NBR= @FL_NBR_IN                     
                       AND  FL_EXP_CCYY= @FL_EXP_CCYY_IN          
                       AND FL_EXP_MM= @FL_EXP_MM_IN AND SUP_STAT_IND in ('P','C','R')            ";

        /// <summary>
        /// Opens a common table expression named tempdata and is never complete on its own. It must
        /// be joined with SQL_GET_SUPP_FOR_TREE2 or SQL_GET_SUPP_FOR_TREE3 into one statement,
        /// because the name exists only inside that statement. row1 counts from 1 in ascending
        /// SUP_NBR order within one fleet year and month, so the base supplement 0, if present, is
        /// row 1.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_TREE1 = "with tempdata as (" +
                                @"select  row_number() over (ORDER BY sup_nbr) row1,SUP_NBR,SUP_TYPE_IND,UID1 from "
                               + BasicDao.SCHEMA_TRANS +
                                @".MCS_IR_SUP
         where ACCOUNT_NBR= @ACCOUNT_NBR_IN AND FL_NBR= @FL_NBR_IN AND  FL_EXP_CCYY= @FL_EXP_CCYY_IN
         AND FL_EXP_MM= @FL_EXP_MM_IN)";

        /// <summary>
        /// Gives the 1-based position of one supplement number inside tempdata, which a caller can
        /// turn into a start index for the page query. If that supplement number is missing for the
        /// fleet, no row is returned.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_TREE2 = "select row1 from tempdata where SUP_NBR= @SUP_NBR";

        private static string SQL_GET_SUPP_FOR_TREE3 = " select * from tempdata where row1 between (( @STARTINDEX /@COUNT)*@COUNT + 1) and (( @STARTINDEX/@COUNT)*@COUNT + @COUNT)";

        /// <summary>
        /// Counts all supplements for one fleet year and month, with the same filter as tempdata,
        /// so the total matches the rows being paged. For example, 23 rows with a page size of 10
        /// make three pages.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_TREE4 = @"select count(*) totalRecords from " + BasicDao.SCHEMA_TRANS +
                           @".MCS_IR_SUP
         where ACCOUNT_NBR= @ACCOUNT_NBR_IN AND FL_NBR= @FL_NBR_IN AND  FL_EXP_CCYY= @FL_EXP_CCYY_IN
         AND FL_EXP_MM= @FL_EXP_MM_IN";

        /// <summary>
        /// Selects the same rows as SQL_GET_SEARCHTREE_SUPP: every supplement of one fleet year and
        /// month, with all columns. Only the order of the predicates differs, which does not change
        /// the result. There is no ORDER BY, so the row order is not fixed, and an unknown fleet
        /// year and month gives an empty result.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_INQIRY = @" SELECT                                              
                    *                                    
            FROM  " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                       
            WHERE                                                 
                    ACCOUNT_NBR= @ACCOUNT_NBR_IN                  
                    AND FL_NBR= @FL_NBR_IN                        
                    AND  FL_EXP_CCYY= @FL_EXP_CCYY_IN             
                    AND FL_EXP_MM= @FL_EXP_MM_IN                    ";

        /// <summary>
        /// Matches either the given supplement number or any supplement of the given type, so
        /// several rows can come back.
        /// </summary>
        private static string SQL_GET_SUPPLEMENT_NBR = @" SELECT                                              
                    *                                    
            FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                        
                        WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN       
                        AND FL_NBR = @FL_NBR_IN                   
                        AND FL_EXP_CCYY = @FL_EXP_CCYY_IN         
                        AND FL_EXP_MM = @FL_EXP_MM_IN             
                        AND (SUP_NBR = @SUP_NBR_IN                
                        OR SUP_TYPE_IND = @SUP_TYPE_IND_IN)";

        /// <summary>
        /// Returns all supplements from every strictly later fleet year of the fleet.
        /// </summary>
        private static string FETCH_DUAL_YEAR_SUPPLEMENTS = @" SELECT                                               
                    *                                     
            FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                         
                    WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN            
                    AND FL_NBR = @FL_NBR_IN                        
                    AND FL_EXP_CCYY > @FL_EXP_CCYY_IN";

        /// <summary>
        /// Account-level rows are stored with fleet and supplement numbers zero and type 'AAC'.
        /// </summary>
        private static string FETCH_ACCOUNT_DETAILS = @" SELECT                                              
                    *                                    
                                                       
            FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                        
                        WHERE ACCOUNT_NBR = @ACCOUNT_NBR          
                        AND FL_NBR = 0                            
                        AND SUP_NBR = 0                           
                        AND SUP_TYPE_IND = 'AAC'";

        /// <summary>
        /// Lists supplements in status 'O' or 'I' that have a web-process row on all five key
        /// columns with STATUS_IND 'APR', 'INP' or 'ACR'. The FROM clause mixes a comma join with
        /// an INNER JOIN; the ON clause can only refer to B and F, so A is tied to B in the WHERE
        /// clause. Each row adds the fleet type and carrier type from MCS_IR_FL and ends with the
        /// web-process status. Types 'VCF', 'AXF' and 'AFF' are excluded. The field is public, so
        /// code outside this class can run the same text.
        /// </summary>
        public static string SQL_SEARCH_FLEET_SUP_FOR_WIP_WEBP = @"SELECT A.ACCOUNT_NBR,
       A.FL_NBR,
       A.FL_EXP_CCYY,
       A.FL_EXP_MM,
       A.SUP_NBR,
       A.SUP_STAT_IND,
       A.SUP_TYPE_IND,
       F.CMV_FL_TYPE,
       F.FL_CARRIER_TYPE_IND,B.STATUS_IND
FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP A," + BasicDao.SCHEMA_TRANS + @".MCS_IR_WEB_PROCESS B
       INNER JOIN  " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL F
               ON B.ACCOUNT_NBR = F.ACCOUNT_NBR
                  AND B.FL_NBR = F.FL_NBR
                  AND B.FL_EXP_MM = F.FL_EXP_MM
                  AND B.FL_EXP_CCYY = F.FL_EXP_CCYY
WHERE  A.ACCOUNT_NBR = B.ACCOUNT_NBR
       AND A.FL_NBR = B.FL_NBR
       AND A.FL_EXP_CCYY = B.FL_EXP_CCYY
       AND A.FL_EXP_MM = B.FL_EXP_MM
       AND A.SUP_NBR = B.SUP_NBR
                   AND A.SUP_STAT_IND IN ('O', 'I') 
                   AND B.STATUS_IND IN ('APR', 'INP', 'ACR')
       AND A.SUP_TYPE_IND NOT IN ('VCF','AXF','AFF')";

        /// <summary>
        /// Uses the same joins, type exclusion and 'O' or 'I' status filter as
        /// SQL_SEARCH_FLEET_SUP_FOR_WIP_WEBP, but sets no condition on the web-process status, so a
        /// web-process row with any STATUS_IND qualifies. The column list is the same, so both
        /// results have the same shape. A supplement with more than one web-process row on its key
        /// appears once per such row.
        /// </summary>
        public static string SQL_SEARCH_FLEET_SUP_FOR_WIP_WEBP_WITHOUT_STATU = @"SELECT A.ACCOUNT_NBR,
       A.FL_NBR,
       A.FL_EXP_CCYY,
       A.FL_EXP_MM,
       A.SUP_NBR,
       A.SUP_STAT_IND,
       A.SUP_TYPE_IND,
       F.CMV_FL_TYPE,
       F.FL_CARRIER_TYPE_IND,
B.STATUS_IND
FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP A," + BasicDao.SCHEMA_TRANS + @".MCS_IR_WEB_PROCESS B
       INNER JOIN  " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL F
               ON B.ACCOUNT_NBR = F.ACCOUNT_NBR
                  AND B.FL_NBR = F.FL_NBR
                  AND B.FL_EXP_MM = F.FL_EXP_MM
                  AND B.FL_EXP_CCYY = F.FL_EXP_CCYY
WHERE  A.ACCOUNT_NBR = B.ACCOUNT_NBR
       AND A.FL_NBR = B.FL_NBR
       AND A.FL_EXP_CCYY = B.FL_EXP_CCYY
       AND A.FL_EXP_MM = B.FL_EXP_MM
       AND A.SUP_NBR = B.SUP_NBR
                   AND A.SUP_STAT_IND IN ('O', 'I') 
                  
       AND A.SUP_TYPE_IND NOT IN ('VCF','AXF','AFF')";

        /// <summary>
        /// Lists supplements of type 'AUD' in status 'I', joined to their fleet row on the four
        /// fleet columns, without any web-process table. The select list names A.SUP_STAT_IND
        /// twice, so the result has as many columns as the two web-process queries, with the
        /// supplement status in the last position where they carry the web-process status. A
        /// supplement with no fleet row is dropped by the inner join.
        /// </summary>
        public static string SQL_SEARCH_FLEET_SUP_FOR_WIP_WEBP_AUDIT = @"SELECT A.ACCOUNT_NBR,
       A.FL_NBR,
       A.FL_EXP_CCYY,
       A.FL_EXP_MM,
       A.SUP_NBR,
       A.SUP_STAT_IND,
       A.SUP_TYPE_IND,
       F.CMV_FL_TYPE,
       F.FL_CARRIER_TYPE_IND,A.SUP_STAT_IND
FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP A
       INNER JOIN  " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL F
               ON A.ACCOUNT_NBR = F.ACCOUNT_NBR
                  AND A.FL_NBR = F.FL_NBR
                  AND A.FL_EXP_MM = F.FL_EXP_MM
                  AND A.FL_EXP_CCYY = F.FL_EXP_CCYY
WHERE  A.SUP_TYPE_IND = 'AUD' 
       AND A.SUP_STAT_IND = 'I'";

        /// <summary>
        /// Joins supplements to their vehicle-supplement rows and to their fleet rows on the key
        /// columns, and returns the supplement key, status, type, fleet type and carrier type. A
        /// supplement appears once for each of its vehicle-supplement rows, and one without any is
        /// not listed. The text has no parameters and ends with a join predicate, so any filter
        /// appended to it must begin with AND.
        /// </summary>
        private static string GET_SUPP_FOR_VIN_CORR = @"SELECT S.ACCOUNT_NBR, S.FL_NBR,S.FL_EXP_CCYY,S.FL_EXP_MM,S.SUP_NBR,S.SUP_STAT_IND, S.SUP_TYPE_IND, FL.CMV_FL_TYPE, FL.FL_CARRIER_TYPE_IND 
                FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S, " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS," + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL FL 
                WHERE S.ACCOUNT_NBR=VS.ACCOUNT_NBR
                AND S.FL_NBR = VS.FL_NBR
                AND S.FL_EXP_CCYY = VS.FL_EXP_CCYY
                AND S.FL_EXP_MM = VS.FL_EXP_MM
                AND S.SUP_NBR = VS.SUP_NBR 
                AND S.ACCOUNT_NBR=FL.ACCOUNT_NBR
                AND S.FL_NBR = FL.FL_NBR
                AND S.FL_EXP_CCYY = FL.FL_EXP_CCYY
                AND S.FL_EXP_MM = FL.FL_EXP_MM ";

        /// <summary>
        /// Changes only the status, audit fields, office and port for one supplement key.
        /// </summary>
        private static string UPDATE_SUPPLEMENT_ = @" UPDATE " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP 
                 SET  
                 SUP_STAT_IND= @SUP_STAT_IND_IN,
                 LAST_UPD_TS= @LAST_UPD_TS_IN,
                 LAST_UPD_USERID= @LAST_UPD_USERID_IN, 
                 OFFICE_ID = @OFFICE_ID,
                 PORT_LOCATION = @PORT_LOCATION
                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                     AND FL_NBR = @FL_NBR_IN 
                     AND FL_EXP_MM = @FL_EXP_MM_IN 
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                     AND SUP_NBR = @SUP_NBR_IN ";

        /// <summary>
        /// Lists every supplement in status 'I' across all accounts, with the key, financial
        /// transaction, session, type, status, effective date and invoice number. There are no
        /// parameters and no ORDER BY, so the row order is not fixed. The status test in
        /// parentheses ends the text, so any condition appended to narrow the result must begin
        /// with AND.
        /// </summary>
        private static string Get_supplement_Byoption = @" SELECT ACCOUNT_NBR,             
             FL_NBR,                           
             FL_EXP_CCYY,                      
             FL_EXP_MM,                        
             SUP_NBR,                          
             FINANCIAL_TRANS ,                 
             SESSION_NBR,                      
             SUP_TYPE_IND,                     
             SUP_STAT_IND,                     
             SUP_EFF_DT,                       
             INVOICE_NBR                       
             FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP    
                WHERE (SUP_STAT_IND = 'I')";

        /// <summary>
        /// Reads every column of every supplement and has no WHERE clause. Any condition appended
        /// to narrow it must therefore begin with WHERE, not AND, unlike the texts here that
        /// already end in a predicate. Run unchanged, it returns the whole table in no fixed order.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_ERROR_CORRECTION = @" SELECT                                              
                    *                                    
            FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP";

        /// <summary>
        /// Joins supplements in status 'P', 'C' or 'R' to their fleet row on the four fleet columns
        /// and adds the fleet carrier type to all supplement columns. Supplements without a fleet
        /// row are dropped. The text has no ORDER BY and no paging clause, so any ordering or page
        /// limit has to be appended, and any further condition starts with AND.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_ERROR_CORRECTION_BY_PAGING = @"SELECT S.*,
                    F.FL_CARRIER_TYPE_IND
             FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S,
                    " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL F
             WHERE  S.ACCOUNT_NBR = F.ACCOUNT_NBR
                    AND S.FL_NBR = F.FL_NBR
                    AND S.FL_EXP_CCYY = F.FL_EXP_CCYY
                    AND S.FL_EXP_MM = F.FL_EXP_MM
                    AND S.SUP_STAT_IND IN ('P','C','R')
                    ";

        /// <summary>
        /// Same result as the newest-supplement query for one fleet year and month. It returns no
        /// row when the fleet has none.
        /// </summary>
        private static string GET_SUPP_FOR_INQIRY = " SELECT " +
                    "*\r\n" +
                    "FROM  " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP  WHERE 
                    ACCOUNT_NBR= @ACCOUNT_NBR_IN 
                    AND FL_NBR= @FL_NBR_IN 
                    AND FL_EXP_CCYY= @FL_EXP_CCYY_IN 
                    AND FL_EXP_MM= @FL_EXP_MM_IN
                    AND SUP_NBR =(SELECT MAX(SUP_NBR) FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP WHERE
                    ACCOUNT_NBR= @ACCOUNT_NBR_IN 
                    AND FL_NBR= @FL_NBR_IN 
                    AND  FL_EXP_CCYY= @FL_EXP_CCYY_IN 
                    AND FL_EXP_MM= @FL_EXP_MM_IN )";

        /// <summary>
        /// Returns every supplement, across all expiry months, of the most recent fleet year
        /// recorded for this account and fleet number. No row comes back when the fleet has no
        /// supplements.
        /// </summary>
        private static string GET_SUPP_FOR_AUDIT_BY_MAX_YEAR = @" SELECT                                                  
                    *                                     
            FROM  " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                        
            WHERE                                                  
                          ACCOUNT_NBR= @ACCOUNT_NBR_IN              
                          AND FL_NBR= @FL_NBR_IN                    
                          AND FL_EXP_CCYY =                        
             (                                                     
                  SELECT MAX(FL_EXP_CCYY) FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP
                          WHERE                                         
                                ACCOUNT_NBR= @ACCOUNT_NBR_IN             
                                AND FL_NBR= @FL_NBR_IN                   
             )";

        /// <summary>
        /// Finds later 'DEV' supplements whose status is not 'P', 'C' or 'R' and that contain at
        /// least one vehicle also present on the given supplement. A later supplement sharing
        /// several vehicles appears once per shared vehicle row.
        /// </summary>
        private static string FEATCH_DEV_REC_FOR_SEC_HALF = @"SELECT   
                    S.*                                    
            FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS," + BasicDao.SCHEMA_TRANS + @". MCS_IR_SUP S   
                   WHERE VS.ACCOUNT_NBR= @ACCOUNT_NBR_IN                    
                   AND VS.FL_NBR= @FL_NBR_IN                                
                   AND VS.FL_EXP_CCYY= @FL_EXP_CCYY_IN                      
                   AND VS.FL_EXP_MM= @FL_EXP_MM_IN                          
                   AND VS.SUP_NBR> @SUP_NBR_IN                              
                   AND S.SUP_TYPE_IND='DEV'                                
                   AND S.SUP_STAT_IND NOT IN ('P','C','R')                 
                   AND VS.ACCOUNT_NBR = S.ACCOUNT_NBR                      
                   AND VS.FL_NBR = S.FL_NBR                                
                   AND VS.FL_EXP_CCYY = S.FL_EXP_CCYY                      
                   AND VS.FL_EXP_MM = S.FL_EXP_MM                          
                   AND  VS.SUP_NBR = S.SUP_NBR                             
                   AND VS.VEH_ID IN (                                      
                         SELECT VEH_ID FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP  
                         WHERE ACCOUNT_NBR= @ACCOUNT_NBR_IN                 
                         AND FL_NBR= @FL_NBR_IN                             
                         AND FL_EXP_CCYY= @FL_EXP_CCYY_IN                   
                         AND FL_EXP_MM= @FL_EXP_MM_IN                       
                         AND SUP_NBR= @SUP_NBR_IN)";

        /// <summary>
        /// Lists supplements whose status is anything other than 'P', 'R', 'C' or 'D' and whose
        /// type is not 'AFF', each with its fleet type and carrier type from MCS_IR_FL. A
        /// supplement whose status is NULL fails the NOT IN test and is not listed. The text ends
        /// after the join predicates, so further conditions are appended starting with AND. The
        /// field is public, like the web-process searches.
        /// </summary>
        public static string SQL_SEARCH_FLEET_SUP_FOR_WIP = @"SELECT A.*,F.CMV_FL_TYPE,F.FL_CARRIER_TYPE_IND
             FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP A ," + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL F
             WHERE  ( A.SUP_STAT_IND NOT IN ( 'P', 'R', 'C', 'D' ) )
                    AND A.SUP_TYPE_IND NOT IN ( 'AFF' ) AND A.ACCOUNT_NBR=F.ACCOUNT_NBR AND A.FL_NBR=F.FL_NBR AND A.FL_EXP_CCYY=F.FL_EXP_CCYY AND A.FL_EXP_MM=F.FL_EXP_MM
              
             ";

        /// <summary>
        /// DISTINCT is needed because one supplement can have several fee rows among the listed fee
        /// types, and each would otherwise repeat the supplement. This reads from BasicDao.SCHEMA.
        /// </summary>
        private static string SQL_GET_SUPP_WITH_DENIALS = @"SELECT DISTINCT A.*
FROM " + BasicDao.SCHEMA + ". MCS_IR_SUP A, " + BasicDao.SCHEMA +
                ".MCS_IR_SUP_FEE B\r\n" +
                "WHERE  A.ACCOUNT_NBR = B.ACCOUNT_NBR\r\n" +
                "       AND A.FL_NBR = B.FL_NBR\r\n" +
                "       AND A.FL_EXP_CCYY = B.FL_EXP_CCYY\r\n" +
                "       AND A.FL_EXP_MM = B.FL_EXP_MM\r\n" +
                "       AND A.SUP_NBR = B.SUP_NBR\r\n" +
                "       AND A.ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
                "       AND A.FL_NBR = @FL_NBR\r\n" +
                "       AND A.FL_EXP_CCYY = @FL_EXP_CCYY\r\n" +
                "       AND A.FL_EXP_MM = @FL_EXP_MM\r\n" +
                "       AND A.SUP_STAT_IND = 'I'\r\n" +
                "       AND B.ADM_FEE_TYPE IN ( '407', 'NSF', 'NSA', 'TLL','DFC') ";

        private static string GET_NO_OF_RENEWED_FLEET_BY_YEAR = @"  SELECT COUNT(*) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP S, " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL F
                WHERE F.ACCOUNT_NBR=S.ACCOUNT_NBR
                AND F.FL_NBR=S.FL_NBR
                AND F.FL_EXP_CCYY=S.FL_EXP_CCYY
                AND F.FL_EXP_MM=S.FL_EXP_MM  
                AND S.SUP_NBR=0
                AND S.SUP_STAT_IND IN ('C','R')
                AND YEAR(S.CREATE_TS) =  @CREATE_TS";

        /// <summary>
        /// Counts 'AUD' supplements by invoice year. The subquery sums fee minus credit over
        /// correction fee rows linked through UID1.
        /// </summary>
        private static string GET_NO_OF_AUDITS_BY_FEE_CHANGES = @"SELECT COUNT(*) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP S," + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL F
              WHERE S.account_nbr = F.account_nbr
              AND S.FL_NBR = F.fl_nbr
              AND S.fl_exp_ccyy = F.fl_exp_ccyy
              AND S.fl_exp_mm = F.fl_exp_mm
              AND SUP_TYPE_IND='AUD' AND YEAR ( S.INVOICE_DT) = @CREATE_TS
              AND S.SUP_STAT_IND IN ('P','C','R')
              AND (SELECT SUM(IRP_FEE_M)-SUM(CREDIT_M) FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE
              WHERE ACCOUNT_NBR=S.ACCOUNT_NBR
              AND FL_NBR=S.FL_NBR AND FL_EXP_CCYY=S.FL_EXP_CCYY 
              AND FL_EXP_MM=S.FL_EXP_MM AND COR_UID=S.UID1)";

        private static string GET_TOT_REGISTRANTS = @"SELECT count(*) FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_CLIENT C
           WHERE EXISTS (SELECT 1 FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP S, " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL F WHERE  S.ACCOUNT_NBR = C.CAN
                      AND SUP_NBR = 0
                AND Year(CREATE_TS)=@RUN_YEAR
                AND SUP_STAT_IND IN ('C','R') ";

        /// <summary>
        /// Reads every column of every supplement, with no filter. Any condition appended to narrow
        /// it must begin with WHERE. Run unchanged, it returns the whole table in no fixed order.
        /// </summary>
        private static string GET_DATA_FOR_SHIPPING_DOC = @"SELECT * FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP ";

        /// <summary>
        /// Returns the constant 1 when the keyed supplement has type 'CMB' and at least one of its
        /// vehicle-fee rows has a matching vehicle-supplement row on the same key and vehicle and a
        /// LAST_UPD_USERID that contains CONVERT anywhere, as LIKE '%CONVERT%' matches. Whether
        /// that match ignores case depends on the column's collation. Several matching fee rows
        /// still give one row, because EXISTS is tested once per supplement. An empty result means
        /// no such fee row exists.
        /// </summary>
        private static string IS_AXV_IN_CONVERTED_DATA = @"SELECT 1 FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S
                WHERE SUP_TYPE_IND='CMB'  AND EXISTS (SELECT 1 FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS, " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_FEES VF
                    WHERE VF.ACCOUNT_NBR=S.ACCOUNT_NBR
                    AND VF.FL_NBR=S.FL_NBR
                    AND VF.FL_EXP_CCYY=S.FL_EXP_CCYY
                    AND VF.FL_EXP_MM=S.FL_EXP_MM
                    AND VF.SUP_NBR=S.SUP_NBR
                    AND VS.ACCOUNT_NBR=VF.ACCOUNT_NBR
                    AND VS.FL_NBR=VF.FL_NBR
                    AND VS.FL_EXP_CCYY=VF.FL_EXP_CCYY
                    AND VS.FL_EXP_MM=VF.FL_EXP_MM
                    AND VS.SUP_NBR=VF.SUP_NBR
                    AND VS.VEH_ID=VF.VEH_ID
                    AND VF.LAST_UPD_USERID LIKE '%CONVERT%')
                AND ACCOUNT_NBR= @ACCOUNT_NBR
                AND FL_NBR= @FL_NBR
                AND FL_EXP_CCYY= @FL_EXP_CCYY
                AND FL_EXP_MM= @FL_EXP_MM
                AND SUP_NBR= @SUP_NBR";

        /// <summary>
        /// DISTINCT counts each account once, however many matching supplements it has. Both
        /// effective-date bounds are inclusive.
        /// </summary>
        private static string SQL_GET_ACCOUNTS_FOR_ACTIVITY =
            "SELECT COUNT(*) AS COUNT\r\n" +
                "                FROM\r\n" +
                "                  (SELECT DISTINCT ACCOUNT_NBR\r\n" +
                "                  FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP
                  WHERE SUP_EFF_DT>= @FROM_DT
                  AND SUP_EFF_DT  <= @TO_DT
                  AND REMITTED_DT IS NOT NULL
                  AND SUP_TYPE_IND = @SUP_TYPE_IND_IN) TEMP";

        /// <summary>
        /// Counts supplement rows, not distinct accounts. The end date is exclusive here.
        /// </summary>
        private static string SQL_GET_AUDIT_ACCOUNTS =
            "SELECT COUNT(*) AS COUNT\r\n" +
                "                FROM\r\n" +
                "                  (SELECT ACCOUNT_NBR\r\n" +
                "                  FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP
                  WHERE SUP_EFF_DT>= @FROM_DT
                  AND SUP_EFF_DT  < @TO_DT
                  AND SUP_TYPE_IND ='AUD'
                  ) TEMP";

        private static string SQL_GET_DATA_AUD_FOR_DELINQUENCY = @"SELECT *
             FROM   MCS_IR_SUP S,
                    MCS_IR_CLIENT C,
                    " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT CL,
                    MCS_IR_FL F,
                    " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE I
             WHERE  S.ACCOUNT_NBR = F.ACCOUNT_NBR
                    AND S.FL_NBR = F.FL_NBR
                    AND S.FL_EXP_CCYY = F.FL_EXP_CCYY
                    AND S.FL_EXP_MM = F.FL_EXP_MM
                    AND S.ACCOUNT_NBR = C.ACCOUNT_NBR
                    AND CL.CAN = C.ACCOUNT_NBR
                    AND CL.UID1 = (SELECT Max(UID1)
                                   FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT MCNT
                                   WHERE  MCNT.CAN = C.ACCOUNT_NBR)
                    AND NOT EXISTS (SELECT 1
                                    FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUSP_LETTERS
                                    WHERE  ACCOUNT_NBR = S.ACCOUNT_NBR
                                           AND FL_NBR = S.FL_NBR
                                           AND FL_EXP_CCYY = S.FL_EXP_CCYY
                                           AND FL_EXP_MM = S.FL_EXP_MM
                                           AND SUP_NBR = S.SUP_NBR
                                           AND INVOICE_NBR = S.INVOICE_NBR)
                    AND S.INVOICE_NBR = I.INVOICE_NBR
                    AND C.AC_STAT_IND <> 'S'
                    AND I.ORIGINAL_INVOICE_AMT > 0
                    AND ( SUP_STAT_IND = 'I' )
                    AND S.SUP_TYPE_IND IN ( 'AUD' )
                    AND APPEAL_F <> 'Y'
                    AND C.AC_STAT_IND <> 'S'
                    AND ( ( CL.BANKRPTCY_F <> 'Y' )
                           OR ( CL.BANKRPTCY_F = 'Y'
                                AND ( CL.BANKRPTCY_END_DT IS NOT NULL )
                                AND ( CL.BANKRPTCY_END_DT < @RUN_DATE ) )
                           OR ( CL.BANKRPTCY_F = 'Y'
                                AND ( CL.BANKRPTCY_START_DT IS NOT NULL )
                                AND ( CL.BANKRPTCY_START_DT > @RUN_DATE ) ) )
                    AND CL.CLIENT_STATUS = 'A'
                    AND C.AC_STAT_IND = 'A'
                    AND F.FL_STATUS_IND = 'A'
                    AND ( S.INVOICE_DT + :DAY_DIFFERENCE ) < @RUN_DATE 
             ";

        /// <summary>
        /// Removes every supplement of one fleet year and month, the base row included.
        /// </summary>
        private static string DELETE_ALL_SUPPLEMENT = "Delete from " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP
                WHERE ACCOUNT_NBR= @ACCOUNT_NBR
                    AND FL_NBR= @FL_NBR
                    AND FL_EXP_CCYY= @FL_EXP_CCYY
                    AND FL_EXP_MM= @FL_EXP_MM";

        /// <summary>
        /// This is a format template, not ready SQL. {0} must be filled with an aggregate function
        /// name such as MAX or MIN before execution. {1} takes extra predicates, each starting with
        /// AND, or an empty string. The subquery is correlated on alias A, so the chosen supplement
        /// number is taken within the same fleet year and month as the outer row. Literal braces
        /// anywhere else in this text would break the formatting step.
        /// </summary>
        private static string GET_MAX_SUPPLEMENT = "SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP A
                WHERE ACCOUNT_NBR= @ACCOUNT_NBR_IN
                    AND FL_NBR= @FL_NBR_IN
                    AND FL_EXP_CCYY= @FL_EXP_CCYY_IN
                    AND FL_EXP_MM= @FL_EXP_MM_IN
                    AND SUP_NBR = (SELECT {0}(SUP_NBR) FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP
                        WHERE ACCOUNT_NBR=A.ACCOUNT_NBR
                        AND FL_NBR=A.FL_NBR
                        AND FL_EXP_CCYY=A.FL_EXP_CCYY
                        AND FL_EXP_MM=A.FL_EXP_MM
                        {1}
                        )";

        /// <summary>
        /// Returns paid or completed base supplements from strictly earlier fleet years, across all
        /// months.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_FOR_WEB_USER = @" SELECT                                              
                    *                                    
            FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                        
                    WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN           
                    AND FL_NBR = @FL_NBR_IN                       
                    AND FL_EXP_CCYY < @FL_EXP_CCYY_IN
                    AND SUP_NBR = 0
                    AND SUP_STAT_IND IN ('P', 'C', 'R' )";

        private static string SQL_GET_SUPPLEMENT_BY_SESSIONID = @"Select * from " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP
            where SESSION_NBR = @SESSION_NBR";

        private static string SQL_GET_MENUL_ADJ_AMT = @"SELECT Sum(S.MANUAL_ADJ_AMT) AS Total
                                                        FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP_FEE SF,
                                                               " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S
                                                        WHERE  S.ACCOUNT_NBR = SF.ACCOUNT_NBR
                                                               AND S.FL_NBR = SF.FL_NBR
                                                               AND S.FL_EXP_CCYY = SF.FL_EXP_CCYY
                                                               AND S.FL_EXP_MM = SF.FL_EXP_MM
                                                               AND S.SUP_NBR = SF.SUP_NBR
                                                               AND SF.ADM_FEE_TYPE = @FeeType
                                                               AND S.SUP_STAT_IND IN ( 'P', 'C', 'R' )
                                                               AND S.PAYMENT_DT >= @StartDate
                                                               AND S.PAYMENT_DT < @EndDAte
                                                               AND S.OFFICE_ID = @OfficeId 
                                                        ";

        /// <summary>
        /// Sums the difference between the administered and original fee per fee row. It is NULL
        /// when nothing matches. The payment range is half-open.
        /// </summary>
        private static string SQL_GET_OVERIDE_ADJ_AMT = @"SELECT Sum(ADM_FEE_M - ORI_FEE_M) AS Total
                                                          FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP_FEE SF,
                                                                 " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S
                                                          WHERE  S.ACCOUNT_NBR = SF.ACCOUNT_NBR
                                                                 AND S.FL_NBR = SF.FL_NBR
                                                                 AND S.FL_EXP_CCYY = SF.FL_EXP_CCYY
                                                                 AND S.SUP_NBR = SF.SUP_NBR
                                                                 AND S.FL_EXP_MM = SF.FL_EXP_MM
                                                                 AND SF.ADM_FEE_TYPE = @FeeType
                                                                 AND S.SUP_STAT_IND IN ( 'P', 'C', 'R' )
                                                                 AND S.PAYMENT_DT >= @StartDate
                                                                 AND S.PAYMENT_DT < @EndDAte
                                                                 AND S.OFFICE_ID = @OfficeId 
                                                          ";

        /// <summary>
        /// Builds ledger rows from paid invoice-pay rows, INV_PAY_STAT 'P', joined to their
        /// financial payment on both PAY_REF_ID and FINANCIAL_TRANS and to the supplement whose
        /// INVOICE_NBR is the invoice id. The payment's date, office and user come back as
        /// PAYMENT_DATE, OFFICE_IDL and USERID, so F.OFFICE_ID stays apart from the supplement's
        /// own OFFICE_ID in S.*. An invoice with several paid rows repeats the supplement once per
        /// row. All tables come from BasicDao.SCHEMA, and extra filters are appended starting with
        /// AND.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_LEDGER = @"SELECT F.FIN_PAY_DT      AS PAYMENT_DATE,
               F.OFFICE_ID       AS OFFICE_IDL,
               F.LAST_UPD_USERID AS USERID,
               I.INV_ID          AS INV_ID,
               S.*
        FROM   " + BasicDao.SCHEMA + ".MV_FIN_PAY F," + BasicDao.SCHEMA + ".MV_INVOICE_PAY I," + BasicDao.SCHEMA + @".MCS_IR_SUP S
        WHERE  F.PAY_REF_ID = I.PAY_REF_ID
               AND I.INV_PAY_STAT = 'P'
               AND F.FINANCIAL_TRANS = I.FINANCIAL_TRANS
               AND I.INV_ID = S.INVOICE_NBR 
        ";

        /// <summary>
        /// Builds ledger rows for permit supplements from MCS_PMT_SUP with explicit inner joins:
        /// financial payment to invoice-pay on PAY_REF_ID and FINANCIAL_TRANS, invoice-pay to
        /// MCS_INVOICE for the session number, and to the permit supplement by invoice number. The
        /// permit columns are renamed: CAN becomes ACCOUNT_NBR, START_PERMIT_NBR becomes PERMIT_NBR
        /// and SUP_TYPE_IND becomes TRANSACTION_TYPE. Only invoice-pay rows with INV_PAY_STAT 'P'
        /// are kept, and further conditions are appended starting with AND.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_LEDGER_HUNTER = @"SELECT F.FIN_PAY_DT      AS PAYMENT_DATE,
               F.OFFICE_ID       AS OFFICE_IDL,
               F.LAST_UPD_USERID AS USERID,
               F.FINANCIAL_TRANS AS FIN_TRANS,
               I.INV_ID          AS INV_ID,
                S.PERMIT_TYPE        AS PERMIT_TYPE,
                S.CAN AS ACCOUNT_NBR,
                S.START_PERMIT_NBR AS PERMIT_NBR,
                S.SUP_TYPE_IND AS TRANSACTION_TYPE,
                IV.SESSION_NBR AS SESSION_NBR
        FROM   " + BasicDao.SCHEMA_TRANS + @".MV_FIN_PAY F              
               INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY I
                       ON F.PAY_REF_ID = I.PAY_REF_ID
                          AND F.FINANCIAL_TRANS = I.FINANCIAL_TRANS
                INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE IV
                          ON I.INV_ID=IV.INVOICE_NBR                          
               INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_PMT_SUP S
                       ON I.INV_ID = S.INVOICE_NBR   
        WHERE  I.INV_PAY_STAT = 'P'";

        /// <summary>
        /// Has exactly the same text as SQL_GET_SUPP_FOR_LEDGER_HUNTER, so both return the same
        /// permit ledger rows for the same appended conditions. A change made to one of the two
        /// strings is not carried into the other.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_LEDGER_PERMIT = @"SELECT F.FIN_PAY_DT      AS PAYMENT_DATE,
               F.OFFICE_ID       AS OFFICE_IDL,
               F.LAST_UPD_USERID AS USERID,
               F.FINANCIAL_TRANS AS FIN_TRANS,
               I.INV_ID          AS INV_ID,
                S.PERMIT_TYPE        AS PERMIT_TYPE,
                S.CAN AS ACCOUNT_NBR,
                S.START_PERMIT_NBR AS PERMIT_NBR,
                S.SUP_TYPE_IND AS TRANSACTION_TYPE,
                IV.SESSION_NBR AS SESSION_NBR
        FROM   " + BasicDao.SCHEMA_TRANS + @".MV_FIN_PAY F              
               INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY I
                       ON F.PAY_REF_ID = I.PAY_REF_ID
                          AND F.FINANCIAL_TRANS = I.FINANCIAL_TRANS
                INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE IV
                          ON I.INV_ID=IV.INVOICE_NBR                          
               INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_PMT_SUP S
                       ON I.INV_ID = S.INVOICE_NBR   
        WHERE  I.INV_PAY_STAT = 'P'";

        /// <summary>
        /// Builds ledger rows for miscellaneous transactions: paid invoice-pay rows joined to their
        /// financial payment, to MCS_INVOICE for the session number, and to MCS_MISCELLANEOUS by
        /// invoice number. The miscellaneous row must also have a Transaction_Id equal to the
        /// invoice-pay financial transaction, so a row for the same invoice under another
        /// transaction id is not joined. Only payment date, office, user, financial transaction,
        /// invoice id, session and account number are returned. Extra filters follow the
        /// paid-status test, starting with AND.
        /// </summary>
        private static string SQL_GET_MISCELLANEOUS_SUPP_FOR_LEDGER = @"SELECT F.FIN_PAY_DT      AS PAYMENT_DATE,
               F.OFFICE_ID       AS OFFICE_IDL,
               F.LAST_UPD_USERID AS USERID,
               F.FINANCIAL_TRANS AS FIN_TRANS,
               I.INV_ID          AS INV_ID,
			   IV.SESSION_NBR AS SESSION_NBR,
			   M.ACCOUNT_NBR AS ACCOUNT_NBR
        FROM   " + BasicDao.SCHEMA_TRANS + ".MV_FIN_PAY F              " +
                       "\r\n" +
                       "               INNER JOIN " + BasicDao.SCHEMA_TRANS + ".MV_INVOICE_PAY I\r\n" +
                       "                       ON F.PAY_REF_ID = I.PAY_REF_ID\r\n" +
                       "                          AND F.FINANCIAL_TRANS = I.FINANCIAL_TRANS\r\n" +
                       "                INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE IV
                          ON I.INV_ID=IV.INVOICE_NBR 
				INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_MISCELLANEOUS M
					ON I.INV_ID = M.INVOICE_NBR                        
                        AND I.FINANCIAL_TRANS = m.Transaction_Id
        WHERE  I.INV_PAY_STAT = 'P' ";

        private static string SQL_SQL1 = @"SELECT fleet.*,
                 account.AC_STAT_IND,
                 sup.SUP_NBR,
                 sup.SUP_STAT_IND,
                 sup.SUP_TYPE_IND
          FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL fleet,
                 " + BasicDao.SCHEMA_TRANS + @".MCS_IR_CLIENT account,
                 " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP sup
          WHERE  Cast(( Cast(fleet.FL_EXP_MM AS VARCHAR) + '/'
                        + Cast(fleet.FL_EXP_DAY AS VARCHAR) + '/'
                        + Cast(fleet.FL_EXP_CCYY AS VARCHAR) ) AS DATETIME) < @Date
                 AND fleet.ACCOUNT_NBR = account.ACCOUNT_NBR
                 AND fleet.ACCOUNT_NBR = sup.ACCOUNT_NBR
                 AND fleet.FL_NBR = sup.FL_NBR
                 And fleet.FL_EXP_CCYY = sup.FL_EXP_CCYY
                 AND ( sup.SUP_STAT_IND = 'I'
                        OR sup.SUP_STAT_IND = 'O' ) 
          ";

        /// <summary>
        /// Builds permit ledger rows with comma joins, returning every MCS_PMT_SUP column after the
        /// renamed payment date, office, user and invoice id. The filter is the same as in
        /// SQL_GET_SUPP_FOR_LEDGER, but the tables come from BasicDao.SCHEMA_TRANS instead of
        /// SCHEMA. A permit supplement appears once per paid invoice-pay row for its invoice, and
        /// further conditions are appended starting with AND.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_PERMIT_LEDGER = @"SELECT F.FIN_PAY_DT      AS PAYMENT_DATE,
               F.OFFICE_ID       AS OFFICE_IDL,
               F.LAST_UPD_USERID AS USERID,
               I.INV_ID          AS INV_ID,
               S.*
        FROM   " + BasicDao.SCHEMA_TRANS + ".MV_FIN_PAY F," + BasicDao.SCHEMA_TRANS + ".MV_INVOICE_PAY I," + BasicDao.SCHEMA_TRANS + @".MCS_PMT_SUP S
        WHERE  F.PAY_REF_ID = I.PAY_REF_ID
               AND I.INV_PAY_STAT = 'P'
               AND F.FINANCIAL_TRANS = I.FINANCIAL_TRANS
               AND I.INV_ID = S.INVOICE_NBR 
        ";

        /// <summary>
        /// Reads all columns of the base supplement, number 0, of one fleet year and month. At most
        /// one row comes back when the five key columns identify a row, and none when that fleet
        /// year and month has no base supplement. The parameters use the _IN suffix, like the
        /// insert and the full update.
        /// </summary>
        private static string SQL_GET_SUPPDTO_BY_ACO_FLNO_EXPYR_MNTH = @" SELECT *from " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP         
                WHERE+
                       ACCOUNT_NBR = @ACCOUNT_NBR_IN   
                       AND FL_NBR = @FL_NBR_IN         
                       AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                       AND FL_EXP_MM = @FL_EXP_MM_IN 
                       AND SUP_NBR = 0
";

        /// <summary>
        /// Only supplements that have at least one vehicle-supplement row are considered. The
        /// result is NULL when none do. Expiry month is not filtered, so all months of the year
        /// compete.
        /// </summary>
        private static string SQL_GET_MAX_SUPP_NBR = "SELECT Max(S.SUP_NBR)\r\n                                                       FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP S,\r\n                                                              " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS
                                                       WHERE  S.ACCOUNT_NBR = VS.ACCOUNT_NBR
                                                              AND S.FL_NBR = VS.FL_NBR
                                                              AND S.FL_EXP_CCYY = VS.FL_EXP_CCYY
                                                              AND S.FL_EXP_MM = VS.FL_EXP_MM
                                                              AND S.SUP_NBR = VS.SUP_NBR
                                                              AND S.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                                                              AND S.FL_NBR = @FL_NBR_IN
                                                              AND S.FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                                                       ";

        /// <summary>
        /// Includes only statuses 'P' and 'C', within a half-open payment range.
        /// </summary>
        private static string SQL_GET_SUPPDTO_BTW_PAYMENTDATE = @" SELECT *from " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP         
                WHERE
                     PAYMENT_DT >= @PAYMENT_DT_ST
                      AND PAYMENT_DT < @PAYMENT_DT_END AND SUP_STAT_IND in ('P','C')
";

        /// <summary>
        /// The office list is concatenated when this class is initialised, so its constant values
        /// are fixed for the life of the process. The helper's output must already be quoted SQL
        /// literals, because the web office id is wrapped in quotes here. The payment range is
        /// half-open.
        /// </summary>
        private static string SQL_GET_SUPPDTO_FOR_COUNTY_FEE_DISTRIBUTION = @"SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MV_FIN_PAY MV
                                                 ON MV.FINANCIAL_TRANS = S.FINANCIAL_TRANS
                                                 AND MV.FIN_PAY_DT >= @PAYMENT_DT_ST
                                                 AND MV.FIN_PAY_DT < @PAYMENT_DT_END
                                                 AND MV.OFFICE_ID IN (" + StringUtil.getCommaSeparatedStringFromArray(Constants.HQOfficeLocation) + ",'" + Constants.WEB_OFFICEID + @"') WHERE S.SUP_STAT_IND IN ('P','C') ";

        /// <summary>
        /// The payment range is half-open, and each row carries its fleet columns as well.
        /// </summary>
        private static string SQL_GET_SUPPDTOS_FULLPAY_BTW_PAYMENTDATE = @" SELECT * FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S
                                                                            INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL F ON S.ACCOUNT_NBR = F.ACCOUNT_NBR
                                                                            AND S.FL_NBR = F.FL_NBR
                                                                            AND S.FL_EXP_CCYY = F.FL_EXP_CCYY
                                                                            AND S.FL_EXP_MM = F.FL_EXP_MM
                                                                            WHERE PAYMENT_DT >= @PAYMENT_DT_ST
                                                                            AND PAYMENT_DT < @PAYMENT_DT_END AND SUP_STAT_IND in ('P','C','R')";

        /// <summary>
        /// The count includes statuses such as 'R' and 'D', because only 'P' and 'C' are excluded.
        /// </summary>
        private static string SQL_GET_UNPAID_SUP = @" SELECT COUNT(*) AS COUNT from " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP         
                WHERE
                     SUP_STAT_IND NOT in ('P','C') AND ACCOUNT_NBR = @ACCOUNT_NBR
";

        /// <summary>
        /// A format template: {0} must be filled with a full comparison for PAY_STAT_IND and {1}
        /// with one for S.SUP_STAT_IND, such as = 'P' or IN ('P','C'); left unfilled, the braces
        /// are not valid SQL. PAY_STAT_IND has no alias, so it must exist in exactly one of the
        /// joined tables. Web payments are tied to the financial payment by PAY_REF_ID, and
        /// invoices to supplements by INVOICE_NBR. All columns of S and W are returned, so shared
        /// names appear twice. All tables come from BasicDao.SCHEMA.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_WEB_LEDGER = @"SELECT F.FIN_PAY_DT      AS PAYMENT_DATE,
               F.OFFICE_ID       AS OFFICE_IDL,
               F.LAST_UPD_USERID AS USERID,
               I.INV_ID          AS INV_ID,
               S.*, 
               W.*
        FROM   " + BasicDao.SCHEMA + ".MV_FIN_PAY F," + BasicDao.SCHEMA + ".MV_INVOICE_PAY I," + BasicDao.SCHEMA + ".MCS_IR_SUP S," + BasicDao.SCHEMA + @".MV_WEB_PAY W
        WHERE  F.PAY_REF_ID = I.PAY_REF_ID
               AND F.PAY_REF_ID = W.PAY_REF_ID
               AND F.FINANCIAL_TRANS = I.FINANCIAL_TRANS
               AND I.INV_ID = S.INVOICE_NBR 
               AND PAY_STAT_IND {0} 
               AND S.SUP_STAT_IND {1} 
        ";

        /// <summary>
        /// Returns the full row of the newest supplement for one fleet year and month. If the fleet
        /// has no supplements, the subquery is NULL and no row comes back.
        /// </summary>
        private static string SQL_GET_MAX_SUPP_DTO = "SELECT *\r\n                                                       FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP A\r\n                                                       WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n                                                              AND FL_NBR = @FL_NBR_IN\r\n                                                              AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n                                                              AND FL_EXP_MM = @FL_EXP_MM_IN\r\n                                                              AND SUP_NBR = (SELECT Max(sup_NBR)\r\n                                                                             FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP s
                                                                             WHERE  s.ACCOUNT_NBR = A.ACCOUNT_NBR
                                                                                    AND s.FL_NBR = A.FL_NBR
                                                                                    AND s.FL_EXP_CCYY = A.FL_EXP_CCYY
                                                                                    AND s.FL_EXP_MM = A.FL_EXP_MM)";

        private static string SQL_GET_SUPPCOUNT_BY_SUPP_STATUS_AND_SUP_TYPE = @" SELECT Count(*) AS TOTAL_NBR,
       S.SUP_TYPE_IND,
       S.SUP_STAT_IND
FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S,
       " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL FL
WHERE  S.ACCOUNT_NBR = FL.ACCOUNT_NBR
       AND S.FL_NBR = FL.FL_NBR
       AND S.FL_EXP_CCYY = FL.FL_EXP_CCYY
       AND S.FL_EXP_MM = FL.FL_EXP_MM
       AND CREATE_TS >= @FROM_DATE
       AND CREATE_TS < @TO_DATE";

        /// <summary>
        /// For each supplement, only the invoice-pay row with the highest PAY_REF_ID for that
        /// invoice is used, so each invoice contributes its latest payment attempt once. The
        /// subquery names MV_INVOICE_PAY without a schema.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_WEB_LEDGER_UNPAID = @"SELECT I.LAST_UPD_TS     AS PAYMENT_DATE,
               I.OFFICE_ID       AS OFFICE_IDL,
               I.LAST_UPD_USERID AS USERID,
               I.INV_ID          AS INV_ID,
               S.*, 
               W.*
        FROM   " + BasicDao.SCHEMA + ".MV_INVOICE_PAY I," + BasicDao.SCHEMA + ".MCS_IR_SUP S," + BasicDao.SCHEMA + @".MV_WEB_PAY W
        WHERE  I.PAY_REF_ID = (SELECT Max(INV_PAY_2.PAY_REF_ID)
                               FROM   MV_INVOICE_PAY INV_PAY_2
                               WHERE  INV_PAY_2.INV_ID = S.INVOICE_NBR)
       AND I.PAY_REF_ID = W.PAY_REF_ID
               AND I.INV_ID = S.INVOICE_NBR  AND S.SUP_STAT_IND NOT IN ('P', 'C', 'R') 
        ";

        /// <summary>
        /// MAX(UID1) subqueries keep only the newest client and business-client rows per account,
        /// so history rows do not repeat a supplement. Only invoices with a balance above zero are
        /// listed.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_NOT_PAID_REPORT = @"SELECT A.CAN,
                A.CARRIER_TYPE,
                F.USDOT_NBR,
                F.FL_DBA_NAME,
                S.FL_NBR,
                S.FL_EXP_CCYY,
                S.FL_EXP_MM,
                S.SUP_TYPE_IND,
S.SUP_NBR,
                F.FL_CARRIER_TYPE_IND,
                F.REGISTRANT_NAME,
 I.INVOICE_AMT_DUE_USD
            FROM " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT A,
                 " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT B,
                 " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S,
" +
                       BasicDao.SCHEMA_TRANS + "." + @"MCS_INVOICE I,
                 " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL F
            WHERE A.CAN = B.CAN
            And SUP_TYPE_IND In('AJU','AVE','AXV','CFF','CFN','CMB','CVF','CVN','CWT','DEV','RCC','RTG','XFF','EOD','EOU','VCV','REI','AUD','RST','REN')   
            AND B.UID1  =
                (SELECT MAX(D.UID1) FROM  " +
                       BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT D WHERE D.CAN = A.CAN
                )
            AND A.UID1 =
                (SELECT MAX(D.UID1) FROM  " +
                       BasicDao.SCHEMA_TRANS + @".MCS_CLIENT D WHERE D.CAN = A.CAN
                )
            AND S.ACCOUNT_NBR   = A.CAN
            AND F.ACCOUNT_NBR   = A.CAN
            AND F.ACCOUNT_NBR   = S.ACCOUNT_NBR
            AND F.FL_EXP_CCYY   = S.FL_EXP_CCYY
            AND F.FL_EXP_MM     = S.FL_EXP_MM
            AND F.FL_NBR        = S.FL_NBR
            AND S.SUP_STAT_IND IN ('I', 'O')
            AND S.SUP_TYPE_IND NOT IN ('RWC','AAC','AFL')
            AND S.FL_EXP_CCYY   = @FL_EXP_CCYY
            AND S.FL_EXP_MM     = @FL_EXP_MM
AND S.INVOICE_NBR= I.INVOICE_NBR
AND I.INVOICE_AMT_DUE_USD > 0";

        /// <summary>
        /// Same newest-row rule as the not-paid report. Here supplements must have status 'P', and
        /// the invoice balance is returned without any filter on its amount.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_PAID_NOT_COMPLETED_REPORT = @"SELECT A.CAN,
               F.USDOT_NBR,
                A.CARRIER_TYPE,
                S.FL_NBR,
                S.FL_EXP_CCYY,
                S.FL_EXP_MM,
                S.SUP_TYPE_IND,
                S.SUP_NBR,
                F.FL_CARRIER_TYPE_IND,
                F.REGISTRANT_NAME,
F.FL_DBA_NAME,
               I.INVOICE_AMT_DUE_USD
            FROM " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT A,
                 " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT B,
                 " + BasicDao.SCHEMA_TRANS + @".MCS_IR_CLIENT IC,
                 " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S,
                 " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL F,
                " + BasicDao.SCHEMA_TRANS + ".MCS_INVOICE I\r\n" +
                       "            WHERE A.CAN = B.CAN\r\n            AND B.UID1  =\r\n                (SELECT MAX(D.UID1) FROM  " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT D WHERE D.CAN = A.CAN
                )
            AND A.UID1 =
                (SELECT MAX(D.UID1) FROM  " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT D WHERE D.CAN = A.CAN
                )
           AND IC.CAN=A.CAN
            AND S.ACCOUNT_NBR   = IC.ACCOUNT_NBR
            AND F.ACCOUNT_NBR   = IC.ACCOUNT_NBR
            AND F.ACCOUNT_NBR   = S.ACCOUNT_NBR
            AND F.FL_EXP_CCYY   = S.FL_EXP_CCYY
            AND F.FL_EXP_MM     = S.FL_EXP_MM
            AND F.FL_NBR        = S.FL_NBR
            AND S.SUP_STAT_IND IN ('P')
            AND S.SUP_TYPE_IND NOT IN ('RWC')
            AND S.FL_EXP_CCYY   = @FL_EXP_CCYY
            AND S.FL_EXP_MM     = @FL_EXP_MM
            AND S.INVOICE_NBR= I.INVOICE_NBR";

        /// <summary>
        /// Both invoice-date bounds are inclusive.
        /// </summary>
        private static string SQL_GET_SUPPDTO_BTW_INVOICEDT =
            " SELECT *from " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP         
                 where INVOICE_DT <= @INVOICE_DT_END and INVOICE_DT >= @INVOICE_DT_ST and SUP_STAT_IND in( 'I' ,'P' ,'C')and SUP_TYPE_IND = 'AUD' ";

        /// <summary>
        /// The commented-out column sits on the same physical line as the SELECT, and the \r\n
        /// after it ends that SQL comment. Removing that line break would comment out the rest of
        /// the select list. AMOUNT_DUE minus ISNULL(CREDIT_M, 0) counts a missing credit as zero:
        /// 500 with a NULL credit gives 500, and 500 with a credit of 120 gives 380. The PLAN_NBR
        /// subquery picks the lowest-numbered installment whose PAY_PLAN_STATUS is not 'P' for the
        /// same supplement, so each matching supplement yields at most its next open installment.
        /// If every installment has status 'P', the supplement is dropped.
        /// </summary>
        private static string QUARTERLY_PAYMENT_SQL = "SELECT --I.INVOICE_AMT_DUE_USD as,\r\n                                                              P.AMOUNT_DUE - ISNULL(P.CREDIT_M,0) AS INVOICE_AMT_DUE_USD,\r\n                                                               S.ACCOUNT_NBR,\r\n                                                               S.FL_EXP_CCYY,\r\n                                                               S.FL_EXP_MM,\r\n                                                               S.FL_NBR,\r\n                                                               S.SUP_NBR,\r\n                                                               S.SUP_TYPE_IND\r\n                                                        FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S,
                                                               " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE I,
                                                               " + BasicDao.SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN P
                                                        WHERE  SUP_STAT_IND IN ( 'P', 'C', 'R' )
                                                               AND QUAT_PAY_F = 'Y'
                                                               AND S.INVOICE_NBR = I.INVOICE_NBR
                                                               AND S.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                                                               AND S.FL_NBR = @FL_NBR_IN
                                                               AND S.FL_EXP_CCYY = @FL_EXP_CCYY_IN
                                                               AND S.PAY_OPTION != 'F'
                                                               AND P.ACCOUNT_NBR = S.ACCOUNT_NBR
                                                               AND P.FL_NBR = S.FL_NBR
                                                               AND P.FL_EXP_CCYY = S.FL_EXP_CCYY
                                                               AND P.FL_EXP_MM = S.FL_EXP_MM
                                                               AND P.SUP_NBR = S.SUP_NBR
                                                               AND P.PLAN_NBR = (SELECT Min(PLAN_NBR)
                         FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN p2
                         WHERE  PAY_PLAN_STATUS != 'P'
                                AND p.ACCOUNT_NBR = p2.ACCOUNT_NBR
                                AND p.FL_NBR = p2.FL_NBR
                                AND p.FL_EXP_CCYY = p2.FL_EXP_CCYY
                                AND p.SUP_NBR = p2.SUP_NBR)  
                                                       ";

        /// <summary>
        /// Returns the installments after the first (PLAN_NBR above 1) that have PAY_PLAN_STATUS
        /// 'P', together with their supplement key. Supplements with PAY_OPTION 'F' are excluded.
        /// Because PAY_OPTION uses !=, a NULL PAY_OPTION also drops the row.
        /// </summary>
        private static string QUARTERLY_CANCEL_PAYMENT_SQL = @"SELECT S.ACCOUNT_NBR,
                                                                      S.FL_EXP_CCYY,
                                                                      S.FL_EXP_MM,
                                                                      S.FL_NBR,
                                                                      S.SUP_NBR,
                                                                      S.SUP_TYPE_IND,
                                                                      P.*
                                                               FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S,
                                                                      " + BasicDao.SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN P
                                                               WHERE  SUP_STAT_IND IN ( 'P', 'C', 'R' )
                                                                      AND QUAT_PAY_F = 'Y'
                                                                      AND S.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                                                                      AND S.FL_NBR = @FL_NBR_IN
                                                                      AND S.FL_EXP_CCYY = @FL_EXP_CCYY_IN
                                                                      AND S.ACCOUNT_NBR = P.ACCOUNT_NBR
                                                                      AND S.FL_NBR = P.FL_NBR
                                                                      AND S.FL_EXP_CCYY = P.FL_EXP_CCYY
                                                                      AND S.FL_EXP_MM = P.FL_EXP_MM
                                                                      AND S.SUP_NBR = P.SUP_NBR
                                                                      AND P.PLAN_NBR > 1
                                                                      AND P.PAY_PLAN_STATUS = 'P' 
                                                                      AND S.PAY_OPTION != 'F'
                                                               ";

        /// <summary>
        /// Unlike the cancel query, this one includes plan number 1. Each installment also needs an
        /// invoice row and an invoice-pay row with INV_PAY_STAT 'P' on the same financial
        /// transaction. An installment paid through more than one such invoice-pay row appears once
        /// for each.
        /// </summary>
        private static string QUARTERLY_SUPP_INQUIRY_SQL = @"SELECT  P.*,I.INVOICE_DT,IP.CART_ID
                                                               FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S,
                                                                      " + BasicDao.SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN P,
                                                                      " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE I,
                                                                      " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY IP
                                                               WHERE  SUP_STAT_IND IN ( 'P', 'C', 'R' )
                                                                      AND QUAT_PAY_F = 'Y'
                                                                      AND S.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                                                                      AND S.FL_NBR = @FL_NBR_IN
                                                                      AND S.FL_EXP_CCYY = @FL_EXP_CCYY_IN
                                                                      AND S.ACCOUNT_NBR = P.ACCOUNT_NBR
                                                                      AND S.FL_NBR = P.FL_NBR
                                                                      AND S.FL_EXP_CCYY = P.FL_EXP_CCYY
                                                                      AND S.FL_EXP_MM = P.FL_EXP_MM
                                                                      AND S.SUP_NBR = P.SUP_NBR
                                                                      AND P.PLAN_NBR >= 1
                                                                      AND P.PAY_PLAN_STATUS = 'P'
                                                                      AND I.INVOICE_NBR = P.INVOICE_NBR AND I.INVOICE_NBR = IP.INV_ID
                                                                      AND IP.FINANCIAL_TRANS = P.FINANCIAL_TRANS
                                                                      AND S.PAY_OPTION != 'F'
                                                                      AND IP.INV_PAY_STAT = 'P'";

        private static string GET_SUPP_ACCRD_PAYMENT_YR = @"SELECT S.*
                                                             FROM   " + BasicDao.SCHEMA_TRANS + @".MV_FIN_PAY F
                                                                    INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY I
                                                                            ON F.PAY_REF_ID = I.PAY_REF_ID
                                                                               AND F.FINANCIAL_TRANS = I.FINANCIAL_TRANS
                                                                    INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S
                                                                            ON I.INV_ID = S.INVOICE_NBR And S.FINANCIAL_TRANS = F.FINANCIAL_TRANS
                                                             WHERE  I.INV_PAY_STAT = 'P'
                                                                    AND ( YEAR(S.PAYMENT_DT))  = @PAYMENT_DT 
                                                             ";

        private static string GET_DATA_FOR_COUNTY_APPRAISER_FOR_IRP = @"SELECT FLVeh.FL_EXP_CCYY,
                                                                               flAddr.CNTY,
                                                                               acct.BUS_NAME,
                                                                               veh.VIN_ID,
                                                                               veh.BODY_STYLE_IND,
                                                                               veh.MODEL_CCYY,
                                                                               veh.MODEL_MAKE_IND,
                                                                               reg.USDOT_NBR,
                                                                               reg.PLATE_NBR,
                                                                               ( CASE
                                                                                   WHEN wgt.WGT_LBS IS NULL THEN wgtGrp.MAX_GROSS_WGT_LBS
                                                                                   ELSE wgt.WGT_LBS
                                                                                 END ) AS KSWgt
                                                                        FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL_VEH FLVeh
                                                                               INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL flt
                                                                                       ON flt.ACCOUNT_NBR = FLVeh.ACCOUNT_NBR
                                                                                          AND flt.FL_NBR = FLVeh.FL_NBR
                                                                                          AND flt.FL_EXP_CCYY = FLVeh.FL_EXP_CCYY                                                                                          
                                                                                          AND flt.FL_EXP_MM = FLVeh.FL_EXP_MM
                                                                                          AND flt.CMV_FL_TYPE = '" + Constants.CMV_FLEET_TYPES.IRP + @"'
                                                                               INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_FL_ADDR flAddr
                                                                                       ON flAddr.CAN = flt.ACCOUNT_NBR
                                                                                          AND flAddr.FL_NBR = flt.FL_NBR
                                                                                          AND flAddr.FL_EXP_CCYY = flt.FL_EXP_CCYY
                                                                                          AND flAddr.FL_EXP_MM = flt.FL_EXP_MM
                                                                                          AND flAddr.ADDR_TYPE_IND = 'P'
                                                                                          AND flAddr.UID1 = (SELECT Max(UID1)
                                                                                                             FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_FL_ADDR innfladdr
                                                                                                             WHERE  innfladdr.CAN = flAddr.CAN
                                                                                                                    AND innfladdr.FL_NBR = flAddr.FL_NBR
                                                                                                                    AND innfladdr.FL_EXP_CCYY = flAddr.FL_EXP_CCYY
                                                                                                                    AND innfladdr.FL_EXP_MM = flAddr.FL_EXP_MM
                                                                                                                    AND innfladdr.ADDR_TYPE_IND = flAddr.ADDR_TYPE_IND
                                                                                                                    AND innfladdr.APP_TYPE_IND = flAddr.APP_TYPE_IND)
                                                                               INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT acct
                                                                                       ON acct.CAN = flAddr.CAN
                                                                                          and acct.[UID] = (SELECT MAX(BS.[UID]) 
                                                                                                          FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT BS
                                                                                                          WHERE  BS.CAN = flt.ACCOUNT_NBR)
                                                                               INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH veh
                                                                                       ON veh.VEH_ID = FLVeh.VEH_ID
                                                                                          AND veh.SEQ_NBR = FLVeh.SEQ_NBR
                                                                               INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_REG reg
                                                                                       ON reg.REG_ID = FLVeh.REG_ID                                                                                      
                                                                                INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP sup
                                                                                               ON flt.ACCOUNT_NBR = sup.ACCOUNT_NBR
                                                                                                  AND flt.FL_NBR = sup.FL_NBR
                                                                                                  AND flt.FL_EXP_CCYY = sup.FL_EXP_CCYY
                                                                                                  AND flt.FL_EXP_MM = sup.FL_EXP_MM
                                                                                                  AND reg.SUP_NBR = sup.SUP_NBR
                                                                                       INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY pay
                                                                                               ON pay.INV_ID = sup.INVOICE_NBR
                                                                                                  AND pay.INV_PAY_STAT in ('P','C')
                                                                                       INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MV_FIN_PAY fin_pay
                                                                                               ON fin_pay.PAY_REF_ID = pay.PAY_REF_ID
                                                                                                  AND fin_pay.FINANCIAL_TRANS = pay.FINANCIAL_TRANS
                                                                                                  And fin_pay.FIN_PAY_DT>= @FROMDATE
                                                                                                  And fin_pay.FIN_PAY_DT< @TODATE
                                                                               INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_WGT_GROUP wgtGrp
                                                                                       ON wgtGrp.ACCOUNT_NBR = reg.ACCOUNT_NBR
                                                                                          AND wgtGrp.FL_NBR = reg.FL_NBR
                                                                                          AND ( ( wgtGrp.FL_EXP_CCYY = FLVeh.FL_EXP_CCYY
                                                                                                  AND wgtGrp.SUP_NBR <= reg.SUP_NBR )
                                                                                                 OR wgtGrp.FL_EXP_CCYY < FLVeh.FL_EXP_CCYY )
                                                                                          AND wgtGrp.WGT_GROUP_NBR = reg.WGT_GROUP_NBR
                                                                               LEFT OUTER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_WGT wgt
                                                                                            ON wgt.ACCOUNT_NBR = reg.ACCOUNT_NBR
                                                                                               AND wgt.FL_NBR = reg.FL_NBR
                                                                                               AND wgt.FL_EXP_CCYY = reg.FL_EXP_CCYY
                                                                                               AND wgt.SUP_NBR = (SELECT Max(w.SUP_NBR)
                                                                                                                  FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_WGT w
                                                                                                                  WHERE  w.ACCOUNT_NBR = reg.ACCOUNT_NBR
                                                                                                                         AND w.FL_NBR = reg.FL_NBR
                                                                                                                         AND w.FL_EXP_CCYY = reg.FL_EXP_CCYY
                                                                                                                         AND w.FL_EXP_MM = reg.FL_EXP_MM
                                                                                                                         AND w.WGT_GROUP_NBR = reg.WGT_GROUP_NBR
                                                                                                                         AND w.JUR = 'KS'
                                                                                                                         AND w.SUP_NBR <= reg.SUP_NBR)
                                                                                               AND wgt.WGT_GROUP_NBR = reg.WGT_GROUP_NBR
                                                                                               AND wgt.JUR = 'KS'
                                                                        WHERE  VEH_STATUS_IND = 'A'
                                                                        ORDER  BY flAddr.CNTY 
                                                                         
                                                                         ";

        /// <summary>
        /// Same weight fallback and supplement-number rule as the query above, applied to fleets of
        /// the RESTRICTED type. The county comes from the registration owner address with ADDR_TYPE
        /// 'G' instead of the fleet address. Rows are sorted by county and then by the computed
        /// weight. A registration with more than one 'G' address row repeats the vehicle once per
        /// address.
        /// </summary>
        private static string GET_DATA_FOR_COUNTY_APPRAISER_FOR_INTRASTAE = @"SELECT FLVeh.FL_EXP_CCYY,
                                                                                     regaddr.CNTY,
                                                                                     acct.BUS_NAME,
                                                                                     veh.VIN_ID,
                                                                                     veh.MODEL_CCYY,
                                                                                     veh.MODEL_MAKE_IND,
                                                                                     veh.BODY_STYLE_IND,
                                                                                     reg.USDOT_NBR,
                                                                                     reg.PLATE_NBR,
                                                                                     ( CASE
                                                                                         WHEN wgt.WGT_LBS IS NULL THEN wgtGrp.MAX_GROSS_WGT_LBS
                                                                                         ELSE wgt.WGT_LBS
                                                                                       END ) AS KSWgt
                                                                              FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL_VEH FLVeh
                                                                                     INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL flt
                                                                                             ON flt.ACCOUNT_NBR = FLVeh.ACCOUNT_NBR
                                                                                                AND flt.FL_NBR = FLVeh.FL_NBR
                                                                                                AND flt.FL_EXP_CCYY = FLVeh.FL_EXP_CCYY                                                                                                
                                                                                                AND flt.FL_EXP_MM = FLVeh.FL_EXP_MM
                                                                                                AND flt.CMV_FL_TYPE = '" + Constants.CMV_FLEET_TYPES.RESTRICTED + @"'
                                                                                     INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT acct
                                                                                             ON acct.CAN = flt.ACCOUNT_NBR
                                                                                                and acct.[UID] = (SELECT MAX(BS.[UID]) 
                                                                                                                FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT BS
                                                                                                                WHERE  BS.CAN = flt.ACCOUNT_NBR)
                                                                                     INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH veh
                                                                                             ON veh.VEH_ID = FLVeh.VEH_ID
                                                                                                AND veh.SEQ_NBR = FLVeh.SEQ_NBR
                                                                                     INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_REG reg
                                                                                             ON reg.REG_ID = FLVeh.REG_ID
                                                                                     INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP sup
                                                                                               ON flt.ACCOUNT_NBR = sup.ACCOUNT_NBR
                                                                                                  AND flt.FL_NBR = sup.FL_NBR
                                                                                                  AND flt.FL_EXP_CCYY = sup.FL_EXP_CCYY
                                                                                                  AND flt.FL_EXP_MM = sup.FL_EXP_MM
                                                                                                  AND reg.SUP_NBR = sup.SUP_NBR
                                                                                       INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY pay
                                                                                               ON pay.INV_ID = sup.INVOICE_NBR
                                                                                                  AND pay.INV_PAY_STAT in ('P','C')
                                                                                       INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MV_FIN_PAY fin_pay
                                                                                               ON fin_pay.PAY_REF_ID = pay.PAY_REF_ID
                                                                                                  AND fin_pay.FINANCIAL_TRANS = pay.FINANCIAL_TRANS
                                                                                                  And fin_pay.FIN_PAY_DT>= @FROMDATE
                                                                                                  And fin_pay.FIN_PAY_DT< @TODATE

                                                                                     INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_REG_OWNER_ADDR regaddr
                                                                                             ON regaddr.REG_ID = reg.REG_ID
                                                                                                AND regaddr.ADDR_TYPE = 'G'
                                                                                     INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_WGT_GROUP wgtGrp
                                                                                             ON wgtGrp.ACCOUNT_NBR = reg.ACCOUNT_NBR
                                                                                                AND wgtGrp.FL_NBR = reg.FL_NBR
                                                                                                AND ( ( wgtGrp.FL_EXP_CCYY = FLVeh.FL_EXP_CCYY
                                                                                                  AND wgtGrp.SUP_NBR <= reg.SUP_NBR )
                                                                                                 OR wgtGrp.FL_EXP_CCYY < FLVeh.FL_EXP_CCYY )
                                                                                                AND wgtGrp.WGT_GROUP_NBR = reg.WGT_GROUP_NBR
                                                                                     LEFT OUTER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_WGT wgt
                                                                                                  ON wgt.ACCOUNT_NBR = reg.ACCOUNT_NBR
                                                                                                     AND wgt.FL_NBR = reg.FL_NBR
                                                                                                     AND wgt.FL_EXP_CCYY = reg.FL_EXP_CCYY
                                                                                                     AND wgt.FL_EXP_MM = reg.FL_EXP_MM
                                                                                                     AND wgt.SUP_NBR = (SELECT Max(w.SUP_NBR)
                                                                                                                  FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_WGT w
                                                                                                                  WHERE  w.ACCOUNT_NBR = reg.ACCOUNT_NBR
                                                                                                                         AND w.FL_NBR = reg.FL_NBR
                                                                                                                         AND w.FL_EXP_CCYY = reg.FL_EXP_CCYY
                                                                                                                         AND w.FL_EXP_MM = reg.FL_EXP_MM
                                                                                                                         AND w.WGT_GROUP_NBR = reg.WGT_GROUP_NBR
                                                                                                                         AND w.JUR = 'KS'
                                                                                                                         AND w.SUP_NBR <= reg.SUP_NBR)
                                                                                                     AND wgt.WGT_GROUP_NBR = reg.WGT_GROUP_NBR
                                                                                                     AND wgt.JUR = 'KS'
                                                                              WHERE  VEH_STATUS_IND = 'A'
                                                                              ORDER  BY regaddr.CNTY ,KSWgt
                                                                              ";

        /// <summary>
        /// Ignores FL_EXP_MM, so it returns the highest supplement number across every expiry month
        /// of the fleet year. It returns NULL when the fleet year has no supplements.
        /// </summary>
        private static string SQL_GET_MAX_SUPP_NBR__FOR_NEW_SUP = "SELECT Max(S.SUP_NBR)\r\n                                                       FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S 
where ACCOUNT_NBR= @ACCOUNT_NBR and FL_NBR= @FL_NBR and FL_EXP_CCYY= @FL_EXP_CCYY";

        private static string SQL_GET_SUPP_FOR_Supp_Inq = @"SELECT F.FIN_PAY_DT      AS PAYMENT_DATE,
               F.OFFICE_ID       AS OFFICE_IDL,
               F.LAST_UPD_USERID AS USERID,
               F.FINANCIAL_TRANS AS FIN_TRANS,
               I.INV_ID          AS INV_ID,
               F.CREATE_USERID   AS CREATE_USERID
        FROM   " + BasicDao.SCHEMA_TRANS + @".MV_FIN_PAY F              
               INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY I
                       ON F.PAY_REF_ID = I.PAY_REF_ID
                          AND F.FINANCIAL_TRANS = I.FINANCIAL_TRANS              
        WHERE  I.INV_PAY_STAT = 'P' AND I.INV_ID = @INV_ID";

        /// <summary>
        /// MCS_INVOICE is joined twice with the same 'TTL' exclusion, and both joins must match.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_TRANSACTION_INQUIRY = @"SELECT F.FIN_PAY_DT      AS PAYMENT_DATE,
               F.OFFICE_ID       AS OFFICE_IDL,
               F.LAST_UPD_USERID AS USERID,
               F.FINANCIAL_TRANS AS FIN_TRANS,
               I.INV_ID          AS INV_ID
        FROM   " + BasicDao.SCHEMA_TRANS + @".MV_FIN_PAY F              
               INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MV_INVOICE_PAY I
                       ON F.PAY_REF_ID = I.PAY_REF_ID
                          AND F.FINANCIAL_TRANS = I.FINANCIAL_TRANS
                INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE IV
                          ON I.INV_ID=IV.INVOICE_NBR
                          AND IV.PROGRAM_AREA NOT IN ('TTL')
               INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE INV ON
							INV.INVOICE_NBR = I.INV_ID AND	
							INV.PROGRAM_AREA != 'TTL'
        WHERE  I.INV_PAY_STAT = 'P'
			AND F.CASH_DR_ID = @CASH_DR_ID";

        /// <summary>
        /// The excluded-user list is built once from settings at type initialisation. A later
        /// change to those settings does not reach this text. An empty list would produce NOT IN ()
        /// and fail.
        /// </summary>
        private static string GET_SUPPLEMENT_KEYED_BY_USER = "SELECT \r\n                                               S.ACCOUNT_NBR,\r\n                                               S.FL_NBR,\r\n                                               S.FL_EXP_CCYY,\r\n                                               S.FL_EXP_MM ,\r\n                                               S.SUP_NBR,\r\n                                               S.FINANCIAL_TRANS,\r\n                                               F.REGISTRANT_NAME,\r\n                                               F.FL_CARRIER_TYPE_IND,\r\n                                               F.FL_DBA_NAME,\r\n                                               S.SUP_TYPE_IND, \r\n                                               S.CREATE_TS,\r\n                                               S.CREATE_USERID,\r\n                                               S.PAYMENT_DT\r\n                                        FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP S\r\n                                        INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL F
                                               ON F.ACCOUNT_NBR =  S.ACCOUNT_NBR
                                                  AND F.FL_NBR = S.FL_NBR
                                                  AND F.FL_EXP_CCYY = S.FL_EXP_CCYY
                                                  AND F.FL_EXP_MM = S.FL_EXP_MM
                                               WHERE S.SUP_TYPE_IND NOT IN ('AFF')
                                               AND S.LAST_UPD_USERID NOT IN (" + StringUtil.getCommaSeparatedStringFromArray(Constants.IrpSettings.ConvertUserId.ToArray()) + @")
                                               AND S.LAST_UPD_TS >= @STARTDATE 
                                               AND S.LAST_UPD_TS < @ENDDATE
                                               ";

        private static string GetAccountPaidDtosQry = @"SELECT 
  c.ACCOUNT_NBR,
  c.FL_NBR,
  c.FL_EXP_CCYY,
  c.FL_EXP_MM,
  c.SUP_NBR,
  a.CART_ID,
  a.INV_PAY_STAT,
  a.PAY_REF_ID,
  a.INV_ID,
  b.FIN_PAY_DT,
  b.OFFICE_ID,
  b.FIN_PAY_AMT_USD,
 b.FINANCIAL_TRANS
FROM " + BasicDao.SCHEMA_TRANS + ".MV_INVOICE_PAY a INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MV_FIN_PAY b
    ON a.PAY_REF_ID =b.PAY_REF_ID 
    AND a.FINANCIAL_TRANS=b.FINANCIAL_TRANS
INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP c
    ON a.INV_ID       =c.INVOICE_NBR
INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MV_CART d ON a.CART_ID=d.CART_ID
WHERE d.CART_STAT_IND='P' and a.INV_PAY_STAT='P'
and b.FIN_PAY_DT >= @StartDate and b.FIN_PAY_DT<= @EndDate {0}
order by a.CART_ID,c.ACCOUNT_NBR,c.FL_NBR,c.FL_EXP_CCYY,c.FL_EXP_MM,c.SUP_NBR";

        /// <summary>
        /// Joins every supplement to its fleet row on the four fleet columns and adds the fleet
        /// carrier type to all supplement columns. The text has no type or status condition and
        /// ends with a join predicate, so any such condition is appended starting with AND.
        /// Supplements without a fleet row are dropped.
        /// </summary>
        private static string FETCH_SUPPLEMENT_BY_SUPPTYPE_BY_SUPPSTATUS = "SELECT SUP.*,FLEET.FL_CARRIER_TYPE_IND FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP SUP," + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL FLEET WHERE FLEET.ACCOUNT_NBR=SUP.ACCOUNT_NBR AND FLEET.FL_NBR=SUP.FL_NBR 
        AND FLEET.FL_EXP_CCYY=SUP.FL_EXP_CCYY AND FLEET.FL_EXP_MM=SUP.FL_EXP_MM ";

        /// <summary>
        /// Returns fleets with an 'R' reinstatement, plus base 'AFL' supplements with status 'C'
        /// that have no vehicle-supplement rows.
        /// </summary>
        private static string FETCH_SUPPLEMENT_FOR_FTF_WO_VEH_AND_FLEET_REINSTATEMENT = "SELECT SUP.*,\r\n" +
                   "  FLEET.FL_CARRIER_TYPE_IND\r\n" +
                   "FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP SUP,\r\n" +
                   "  " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL FLEET
WHERE FLEET.ACCOUNT_NBR=SUP.ACCOUNT_NBR
AND FLEET.FL_NBR       =SUP.FL_NBR
AND FLEET.FL_EXP_CCYY  =SUP.FL_EXP_CCYY
AND FLEET.FL_EXP_MM    =SUP.FL_EXP_MM
AND ((SUP.SUP_TYPE_IND = 'REI'
      AND SUP.SUP_STAT_IND   = 'R')
  OR (SUP.SUP_STAT_IND   = 'C'
      AND SUP.SUP_TYPE_IND = 'AFL'
      AND SUP.SUP_NBR    = 0
      AND NOT EXISTS
                (SELECT 1
                 FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP VEHSUP
                 WHERE VEHSUP.ACCOUNT_NBR =SUP.ACCOUNT_NBR
                 AND VEHSUP.FL_NBR        =SUP.FL_NBR
                 AND VEHSUP.FL_EXP_CCYY   =SUP.FL_EXP_CCYY
                 AND VEHSUP.FL_EXP_MM     =SUP.FL_EXP_MM
                 AND VEHSUP.SUP_NBR       = SUP.SUP_NBR))) ";

        /// <summary>
        /// The common table expression temp finds the highest BATCH_NBR for each jurisdiction and
        /// each year and month of TRANSMITTAL_FROM_DT, and the outer query keeps the deposit rows
        /// of that batch. For example, a jurisdiction with batches 3 and 5 in the same month yields
        /// only batch 5's rows. The CREATE_TS bounds are both exclusive and apply after the batch
        /// is chosen, so if batch 5 was created outside the range, that group yields nothing, not
        /// batch 3. Both tables come from BasicDao.SCHEMA. A NULL TRANSMITTAL_FROM_DT never matches
        /// the equality join.
        /// </summary>
        private static string SQL_GET_MCS_AAVT_DEPOSIT = "\r\n" +
                   "WITH temp AS\r\n" +
                   "  (SELECT MAX(BATCH_NBR)                      AS BN,\r\n" +
                   "    U.JUR_CD                                  AS JUR,\r\n" +
                   "    YEAR( U.TRANSMITTAL_FROM_DT)  AS YY,\r\n" +
                   "    MONTH(U.TRANSMITTAL_FROM_DT) AS MM\r\n" +
                   "  FROM " + BasicDao.SCHEMA + ".MCS_AAVT_DEPOSIT U \r\n" +
                   @"  GROUP BY JUR_CD,
    YEAR(U.TRANSMITTAL_FROM_DT),
    MONTH(U.TRANSMITTAL_FROM_DT) 
  )
SELECT T.*
FROM " + BasicDao.SCHEMA + @".MCS_AAVT_DEPOSIT T,
  TEMP
WHERE T.BATCH_NBR                             = TEMP.Bn
AND YEAR(T.TRANSMITTAL_FROM_DT)  = TEMP.YY
AND MONTH (T.TRANSMITTAL_FROM_DT) = TEMP.MM
AND T.JUR_CD                                  = TEMP.JUR  and T.CREATE_TS > @FROM_DATE AND T.CREATE_TS < @TO_DATE";

        private static string SQL_CHK_ACCOUNT_LOCK = " SELECT * FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP WHERE SUP_STAT_IND='I' AND \r\n" +
                                                     "INVOICE_DT < @INVOICE_DT AND ACCOUNT_NBR = @ACCOUNT_NBR";

        /// <summary>
        /// The text ends with "AND a.SUP_TYPE_IND " and no comparison, so the caller must append
        /// one, such as = 'X' or IN (...), before running it. The correlated MAX(UID1) keeps only
        /// the newest business-client row per account, so each supplement is listed once per
        /// matching fleet row and not once per client history row.
        /// </summary>
        private static string FETCH_ACCOUNT_STATEMEN_RECORD = @"SELECT 
                                   a.ACCOUNT_NBR,
                                   a.FL_NBR,
                                   a.SUP_NBR,
                                   a.SUP_TYPE_IND,
                                   a.FL_EXP_MM,
                                   a.FL_EXP_CCYY,
                                   a.SUP_EFF_DT,
                                   b.INVOICE_NBR,
                                   b.INVOICE_DT,
                                   b.INVOICE_AMT_DUE_USD,
                                   d.CMV_FL_TYPE,
                                   d.FL_CARRIER_TYPE_IND
                            FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP AS a,
                                   " + BasicDao.SCHEMA_TRANS + @".MCS_INVOICE AS b,
                                   " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT AS c,
                                   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL d
                            WHERE  a.INVOICE_NBR = b.INVOICE_NBR
                                   AND A.ACCOUNT_NBR = C.CAN
                                   AND c.UID1 = (SELECT Max(UID1)
                                                 FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT
                                                 WHERE  CAN = C.CAN)
                                   AND a.SUP_STAT_IND = 'I' 
                                    AND b.INVOICE_AMT_DUE_USD > 0   
                             ANd d.ACCOUNT_NBR=a.ACCOUNT_NBR
							 ANd d.FL_NBR=a.FL_NBR
							 ANd d.FL_EXP_CCYY=a.FL_EXP_CCYY
							 ANd d.FL_EXP_MM=a.FL_EXP_MM                               
                                   AND a.SUP_TYPE_IND ";

        private static string SQL_GET_DEPOSIT_LIST_BY_DEPOSIT_ID = @"Select * from " + BasicDao.SCHEMA_TRANS + @".MV_DEPOSIT
            where DEPOSIT_DT>= @DEPOSIT_START_DT AND DEPOSIT_DT< @DEPOSIT_END_DT ORDER BY DEP_ID";

        /// <summary>
        /// Only audits whose correction row is marked approved and that are in status 'I', 'P' or
        /// 'C' are returned, joined to their invoice through INVOICE_NBR.
        /// </summary>
        private static readonly string SQL_FETCH_AUDIT_INVOICE_DETAILS = @"Select Sup.*,Inv.*, Corr.AUDIT_APPROVAL_F from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP Sup," + BasicDao.SCHEMA_TRANS + "." +
            @"MCS_INVOICE Inv, " + BasicDao.SCHEMA_TRANS + @".MCS_IR_CORRECTION Corr
            where Sup.INVOICE_NBR=Inv.INVOICE_NBR and Sup.UID1=Corr.Cor_Uid 
and Sup.SUP_TYPE_IND ='AUD' and Sup.SUP_STAT_IND in ('I','P','C') 
        AND Corr.AUDIT_APPROVAL_F='Y'
             and Sup.ACCOUNT_NBR=@ACCOUNT_NBR";

        /// <summary>
        /// Counts supplements whose status is not 'C', 'R' or 'D'. Zero means none are open.
        /// </summary>
        private static string SQL_GET_OPEN_SUPP_LIST = "SELECT Count(1) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP AS SUP WHERE SUP.SUP_STAT_IND not in ('C','R','D') AND SUP.ACCOUNT_NBR = @ACCOUNT_NBR";

        /// <summary>
        /// TOP 1 with a descending year gives the most recent earlier fleet year that has one of
        /// the listed types. If several rows share that year, any one of them may be returned.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_FOR_MILEAGETYPE = @" SELECT TOP 1 * FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                        
                        WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                                and FL_NBR=@FL_NBR_IN
                                and FL_EXP_CCYY < @FL_EXP_CCYY_IN
                                and SUP_TYPE_IND in ('AFL','AAC','RWC') 
                        ORDER BY FL_EXP_CCYY desc";

        /// <summary>
        /// A row exists only when the fleet has an 'RWC' supplement with status 'C' or 'P' last
        /// updated by a user outside the conversion list. The caller tests for any row, not for a
        /// count.
        /// </summary>
        private static string IS_FIRST_RENEWAL = " SELECT  1  FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                        
                        WHERE ACCOUNT_NBR = @ACCOUNT_NBR 
                                and FL_NBR=@FL_NBR and SUP_TYPE_IND IN ('RWC')
                                and SUP_STAT_IND in ('C','P')
                                and LAST_UPD_USERID NOT IN (" + StringUtil.getCommaSeparatedStringFromArray(Constants.IrpSettings.ConvertUserId.ToArray()) + ")";

        /// <summary>
        /// Uses the same conversion-user exclusion as the keyed-by-user query, with the list fixed
        /// at type initialisation. Only the newest business-client row per account is joined.
        /// </summary>
        private static string GET_SUPPLEMENT_KEYED_BY_USER_PERMIT = "SELECT SUP.CAN,PMT.PERMIT_CCYY,PMT.PERMIT_NBR,PMT.PERMIT_TYPE,CLT.BUS_NAME,CLT.DBA_NAME,SUP.SUP_TYPE_IND,SUP.CREATE_TS,SUP.PAYMENT_DT,SUP.CREATE_USERID, SUP.FINANCIAL_TRANS \r\nFROM " + BasicDao.SCHEMA_TRANS + ".MCS_PMT_PERMIT PMT," + BasicDao.SCHEMA_TRANS + ".MCS_PMT_SUP SUP," + BasicDao.SCHEMA_TRANS + ".MCS_BUS_CLIENT CLT\r\nWHERE SUP.CAN= PMT.CAN \r\n\tAND SUP.FL_NBR= PMT.FL_NBR \r\n\tAND SUP.FL_EXP_CCYY=PMT.FL_EXP_CCYY \r\n\tAND SUP.SUP_NBR = PMT.SUP_NBR \r\n\tAND SUP.PERMIT_TYPE = PMT.PERMIT_TYPE \r\n\tAND SUP.CAN = CLT.CAN \r\n\tAND CLT.UID1 = (SELECT MAX(UID1) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_BUS_CLIENT T1 WHERE  T1.CAN = CLT.CAN)\r\n    AND SUP.LAST_UPD_USERID NOT IN (" + StringUtil.getCommaSeparatedStringFromArray(Constants.IrpSettings.ConvertUserId.ToArray()) + ")\r\n" +
                   "    AND SUP.LAST_UPD_TS >= @STARTDATE \r\n    AND SUP.LAST_UPD_TS < @ENDDATE\r\n    ";

        /// <summary>
        /// Joins supplements from BasicDao.SCHEMA to MCS_IR_WEB_PROCESS, which carries no schema
        /// prefix, on all five key columns, and adds the web user id to each supplement row. The
        /// text has no invoice condition and ends with a join predicate, so any condition is
        /// appended starting with AND. A supplement with more than one web-process row on its key
        /// appears once per row.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENTS_FOR_INVOICE_NBRS = " SELECT SUP.*,WEB.WEB_USERID FROM " + BasicDao.SCHEMA + ".MCS_IR_SUP SUP, MCS_IR_WEB_PROCESS WEB                        \r\n                        WHERE SUP.ACCOUNT_NBR= WEB.ACCOUNT_NBR AND SUP.FL_NBR = WEB.FL_NBR AND SUP.FL_EXP_CCYY = WEB.FL_EXP_CCYY\r\n" +
            "AND SUP.FL_EXP_MM = WEB.FL_EXP_MM AND SUP.SUP_NBR = WEB.SUP_NBR ";

        /// <summary>
        /// Expiry month is not filtered, so every month of the fleet year with this supplement
        /// number is returned.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_DETAIL = " SELECT       \r\n                   *                                      \r\n            FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP                          
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN            
                     AND FL_NBR = @FL_NBR_IN                        
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN
                     AND SUP_NBR = @SUP_NBR_IN";
    }
}
