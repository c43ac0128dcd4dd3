/*
 * Holds the SQL text for the registrant data-access class as static strings. Each string is a
 * statement over the registration table MCS_IR_REG, often joined to the fleet-vehicle, vehicle,
 * supplement, vehicle-supplement and fleet tables. The schema name is concatenated in when the
 * class initializes, and row values are supplied as named @ parameters, so a name written here
 * must match the bound name exactly. Several strings are fragments that get appended to a base
 * query. One has a {0} slot for string formatting, and three draw values from database sequences.
 */
using Utility.Standard.DataLayer;
using Utility.Standard.DataLayer.Abstract;

namespace IRPDataLayer.Standard.Dao
{
    public partial class RegistrantDaoSql : BasicDao, RegistrantDao
    {
        /// <summary>
        /// Exact-match lookups within one fleet expiry, keyed by unit (_U), VIN (_V) or plate (_T).
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_U =
            @"SELECT *                      
                FROM  " + SCHEMA_TRANS + @".MCS_IR_REG               
                WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN           
                        AND    FL_NBR = @FL_NBR_IN                     
                        AND    FL_EXP_CCYY = @FL_EXP_CCYY_IN           
                        AND    FL_EXP_MM = @FL_EXP_MM_IN               
                        AND    UNIT_NBR = @UNIT_NBR_IN";

        /// <summary>
        /// A VIN mapped to more than one VEH_ID makes this subquery fail; the ACTIVE_V form uses IN
        /// instead.
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_V =
        @"SELECT *                         
                FROM                                             
                       " + SCHEMA_TRANS + @".MCS_IR_REG                 
                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN             
                 AND   FL_NBR = @FL_NBR_IN                       
                 AND   FL_EXP_CCYY = @FL_EXP_CCYY_IN             
                 AND   FL_EXP_MM = @FL_EXP_MM_IN                 
                 AND   VEH_ID =                                  
                 ( SELECT VEH_ID                                 
                 FROM  " + SCHEMA_TRANS + @".MCS_IR_VEH                 
                 WHERE VIN_ID = @VIN_ID_IN )";

        /// <summary>
        /// Plate variant of the exact-match lookups. PLATE_NBR is compared to the parameter as is,
        /// with no trimming on either side, unlike the renewal plate suffix. No supplement number
        /// is bound, so a plate carried on several supplements of the same fleet expiry returns one
        /// row per registration, in no set order.
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_T =
        @"SELECT *                           
                FROM  " + SCHEMA_TRANS + @".MCS_IR_REG               
                  WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN           
                    AND FL_NBR = @FL_NBR_IN                     
                    AND FL_EXP_CCYY = @FL_EXP_CCYY_IN           
                    AND FL_EXP_MM = @FL_EXP_MM_IN               
                    AND PLATE_NBR = @PLATE_NBR_IN";

        /// <summary>
        /// Insert column list. VALUES below binds by position, not by name, so any column added,
        /// removed or moved here must be mirrored at the same position in the VALUES list.
        /// </summary>
        private static string SQL_INS_VEH_REG_TBL = "INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_REG
                              (REG_ID,
                               VEH_ID,
                               FL_EXP_CCYY,
                               FL_EXP_MM,
                               PLATE_TYPE,
                               PLATE_CCYY,
                               REG_STATUS_CD,
                               STKR_TYPE,
                               CC_PERMANENT_F,
                               STKR_CCYY,
                               GROSS_WGT_LBS,
                               LEGAL_WGT,
                               OWNER_NAME,
                               TITLE_JUR,
                               PURCH_M_USD,
                               LCS_PLATE_STATUS,
                               FACTORY_M,
                               TIN,
                               TIN_TYPE,
                               ACCOUNT_NBR,
                               FL_NBR,
                               SUP_NBR,
                               UNIT_NBR,
                               PLATE_NBR,
                               STKR_NBR,
                               TMP_AUTH_NBR,
                               WGT_GROUP_NBR,
                               TITLE_NBR,
                               USDOT_NBR,
                               REG_ISSUE_DT,
                               REG_EFF_DT,
                               TMP_AUTH_ISSUE_DT,
                               TMP_AUTH_EFF_DT,
                               TMP_AUTH_EXP_DT,
                               PURCH_DT,
                               FIRST_OPERATED_DT,
                               OUT_OF_STATE_DT,
                               DEALER_DT,
                               LEASE_DT,
                               CAB_CARD_ISSUE_DT,
                               SHIPMENT_DT,
                               LAST_UPD_TS,
                               LAST_UPD_USERID,
                               TRL_LST_FEE_CCYY,
                               INS_COMPANY_NAME,
                               INS_POLICY_NBR,
                               INS_EXP_DT,                               
                               NAIC_NO,
                               MCSIP_LEVEL,
                               RG03_ERROR_CODE,
                               LESSOR_CVOR,
                               PERMIT_ISSUE_DT,
                               STICKER_ISSUE_DT,
                               PURCH_M_CAD,
                               LEGACY_PLATE_STATUS,
                               GROSS_WGT_KGS,
                               CAB_CARD_NBR,
                               OFFICE_ID,                                                                                          
                               IFTA_ACCT_NBR,                               
                               OVERWEIGHT_F,
                               TRANSFERABLE_REG_F,
                               TITLE_DOC_TYPE,                               
                               BATCH_NBR,
                               TRANSACTION_TIME,
                               LEGACY_TITLE_IND,
                               OWNER_CUST_NBR,
                               COMP_OWN_IND,
								REG_STATUS_DT,
                               RESTRICTED_PLATE_TYPE,
                               WORKSTATION_ID,
                               LEGACY_SRVC_TRANS_ID,
                               LEGACY_OWNER_CUST_ID,
                               LEGACY_RGSTRNT_IND,
                               CVIEW_CHECK_DT,
                               CVIEW_ERROR,
                               SPL_PMT_F,
                               OWNER_PHONE,
                               MSRP_M,
                               VEH_VERIFIED_DATE,
                               PORT_LOCATION,
                               BADGE_NBR,
                                VICN_NBR,
                                SSC_NBR,
                                MV1,
                                MV2,
                                SSC_DT, 
                                MV_ISSUE_DT,
                                OWNER_DBA_NAME,
                                OWNER_RIN,
                                PROPERTY_TAX_OWNER,
                                PROPERTY_TAX_TIN,
                                PMCVI,
                                PMCVI_DT)
                  VALUES     ( @REG_ID_IN,
				@VEH_ID_IN,
				@FL_EXP_CCYY_IN,
				@FL_EXP_MM_IN,
				@PLATE_TYPE_IN,
				@PLATE_CCYY_IN,
				@REG_STATUS_CD_IN,
                @STKR_TYPE,
				@CC_PERMANENT_F_IN,
				@STKR_CCYY_IN,
				@GROSS_WGT_IN,
				@LEGAL_WGT_IN,
				@OWNER_NAME_IN,
				@TITLE_JUR_IN,
				@PURCH_M_USD_IN,
                @LCS_PLATE_STATUS,
				@FACTORY_M_IN,
				@TIN_IN,
				@TIN_TYPE_IN,
				@ACCOUNT_NBR_IN,
				@FL_NBR_IN,
				@SUP_NBR_IN,
				@UNIT_NBR_IN,
				@PLATE_NBR_IN,
				@STKR_NBR_IN,
				@TMP_AUTH_NBR_IN,
				@WGT_GROUP_NBR_IN,
				@TITLE_NBR_IN,
				@USDOT_NBR_IN,
				@REG_ISSUE_DT_IN,
				@REG_EFF_DT_IN,
				@TMP_AUTH_ISSUE_DT_IN,
				@TMP_AUTH_EFF_DT_IN,
				@TMP_AUTH_EXP_DT_IN,
				@PURCH_DT_IN,
				@FIRST_OPERATED_DT_IN,
				@OUT_OF_STATE_DT_IN,
				@DEALER_DT_IN,
				@LEASE_DT_IN,
				@CAB_CARD_ISSUE_DT_IN,
				@SHIPMENT_DT_IN,
				@LAST_UPD_TS_IN,
				@LAST_UPD_USERID_IN,
				@TRL_LST_FEE_CCYY_IN,
				@INS_COMPANY_NAME_IN,
				@INS_POLICY_NBR_IN,
				@INS_EXP_DT,
				@NAIC_NO_IN,
				@MCSIP_LEVEL_IN,
				@RG03_ERROR_CODE,
				@LESSOR_CVOR,
				@PERMIT_ISSUE_DT,
				@STICKER_ISSUE_DT,
				@PURCH_M_CAD,
				@LEGACY_PLATE_STATUS,
				@GROSS_WGT_KGS,
				@CAB_CARD_NBR,
				@OFFICE_ID,
				@IFTA_ACCT_NBR,
				@OVERWEIGHT_F,
				@TRANSFERABLE_REG_F,
				@TITLE_DOC_TYPE,
				@BATCH_NBR,
				@TRANSACTION_TIME,
				@LEGACY_TITLE_IND,
				@OWNER_CUST_NBR,
				@COMP_OWN_IND,
				@REG_STATUS_DT,
				@RESTRICTED_PLATE_TYPE,
				@WORKSTATION_ID,
				@LEGACY_SRVC_TRANS_ID,
				@LEGACY_OWNER_CUST_ID,
				@LEGACY_RGSTRNT_IND,
				@CVIEW_CHECK_DT,
				@CVIEW_ERROR,
                @SPL_PMT_F,
                @OWNER_PHONE,
                @MSRP_M,
                @VEH_VERIFIED_DATE,
                @PORT_LOCATION,
                @BADGE_NBR,
                @VICN_NBR,
                @SSC_NBR,
                @MV1,
                @MV2,
                @SSC_DT, 
                @MV_ISSUE_DT,
                @OWNER_DBA_NAME,
                @OWNER_RIN,
                @PROPERTY_TAX_OWNER,
                @PROPERTY_TAX_TIN,
                @PMCVI,
                @PMCVI_DT)";

        /// <summary>
        /// Draws the next REG_ID from the sequence before an insert. A sequence value is consumed
        /// even when the later insert fails, so gaps in REG_ID are expected. SQL_SEQ_NO reads the
        /// same sequence.
        /// </summary>
        private static string SQL_REG_Id = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_IR_REG__REG_ID AS seq";

        /// <summary>
        /// Counts AXF vehicle-supplement rows in one supplement whose registration matches a given
        /// unit and plate. The account, fleet, year and month are bound twice under different names
        /// (the ...2_IN parameters), and both sets must be supplied. A result above zero means the
        /// unit already has an AXF entry on that supplement.
        /// </summary>
        private static string AXV_VEHICLE_STATUS =
            "Select count(*) from " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR2_IN AND FL_NBR = @FLEET_NBR_IN AND FL_EXP_CCYY = @FLEET_YEAR_IN AND FL_EXP_MM= @FLEET_MONTH_IN AND SUP_NBR = @SUPP_NBR_IN AND SRVC_TYPE_IND = 'AXF' AND REG_ID IN (SELECT REG_ID FROM " + SCHEMA_TRANS + @".MCS_IR_REG WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN AND FL_NBR = @FLEET_NBR2_IN AND FL_EXP_CCYY = @FLEET_YEAR2_IN AND FL_EXP_MM= @FLEET_MONTH2_IN AND UNIT_NBR= @UNIT_NO2_IN AND PLATE_NBR= @TAG2_IN)";

        /// <summary>
        /// Registration of a vehicle on one supplement of the fleet expiry.
        /// </summary>
        private static string SQL_FETCH_ALL_REG_DETAILS =
        @"SELECT *                        
                FROM " + SCHEMA_TRANS + @".MCS_IR_REG                
                      WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN            
                        AND FL_NBR = @FL_NBR_IN                      
                        AND FL_EXP_CCYY = @FL_EXP_CCYY_IN            
                        AND FL_EXP_MM = @FL_EXP_MM_IN                
                        AND SUP_NBR = @SUP_NBR_IN                    
                        AND VEH_ID = @VEH_ID_IN";

        /// <summary>
        /// Base query for active-registration lookups. One of the _U, _V, _S, _O, _P or _T suffixes
        /// is appended to narrow it by unit, VIN, vehicle id, title or plate. The trailing
        /// whitespace here keeps the appended AND separate from the join condition.
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_ACTIVE =
        @"SELECT    A.ACCOUNT_NBR,
                            A.FL_EXP_CCYY,
                            A.FL_EXP_MM,
                            A.FL_NBR,
                            A.LAST_UPD_TS,
                            A.LAST_UPD_USERID,
                            A.VEH_ID,B.*
                FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH A, " + SCHEMA_TRANS + @".MCS_IR_REG B
                           WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                             AND A.FL_NBR = @FL_NBR_IN 
                             AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                             AND A.FL_EXP_MM = @FL_EXP_MM_IN  
                             AND B.REG_ID=A.REG_ID
                              ";

        /// <summary>
        /// Appended to SQL_FETCH_REG_DETAILS_ACTIVE, this gives one row per fleet-vehicle link
        /// whose registration has this unit number. The unit is compared untrimmed. The base has no
        /// vehicle-status filter, so inactive fleet vehicles match too; the _MULTIPLE queries
        /// further down add VEH_STATUS_IND = 'A' for that. The leading space keeps AND apart from
        /// the base text.
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_ACTIVE_U = @" AND B.UNIT_NBR = @UNIT_NBR_IN";

        /// <summary>
        /// VIN suffix for the active lookup. Using IN rather than = lets one VIN map to several
        /// VEH_ID values without the subquery raising an error, and each matching vehicle adds its
        /// own rows. For example, a VIN stored under VEH_ID 10 and 11, both on the fleet, yields
        /// the links of both. The VIN is compared exactly, without trimming. The fragment ends in a
        /// space so further text can follow it.
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_ACTIVE_V = @" AND A.VEH_ID in 
                                                                        (SELECT VEH_ID FROM " + SCHEMA_TRANS + @".MCS_IR_VEH 
                                                                        WHERE  VIN_ID = @VIN_ID_IN ) ";

        /// <summary>
        /// Both sides are trimmed, so padded ids still match. The trim also stops an index on
        /// PHX_VEH_ID from being used for a seek.
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_ACTIVE_S = @" AND A.VEH_ID in 
                                                                        (SELECT VEH_ID FROM " + SCHEMA_TRANS + @".MCS_IR_VEH 
                                                                        WHERE   ltrim(rtrim(PHX_VEH_ID)) = ltrim(rtrim(@PHX_VEH_ID)) )";

        /// <summary>
        /// Title suffix for the active lookup. The title number is matched exactly, with no
        /// trimming, and the leading space lets it follow the base directly.
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_ACTIVE_O = @" AND B.TITLE_NBR = @TITLE_NBR_IN ";

        private static string SQL_FETCH_REG_DETAILS_ACTIVE_P = " AND b.TITLE_NBR= @TITLE_NBR_IN";

        /// <summary>
        /// Plate suffix for the active lookup. The plate is compared untrimmed, and the trailing
        /// space lets another fragment be appended after it.
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_ACTIVE_T = " AND b.PLATE_NBR= @PLATE_NBR_IN ";

        /// <summary>
        /// Base query for renewal lookups, limited to vehicle-supplement rows of service type RWC.
        /// A RENEWAL_ suffix is appended to select by unit, VIN, vehicle id, plate or title. Each
        /// suffix must open with whitespace, since this text ends directly after the closing quote.
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_RENEWAL =
         @"SELECT 
                        B.* 
                            FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A," + SCHEMA_TRANS + @".MCS_IR_REG B 
                             WHERE A.REG_ID = B.REG_ID 
                                AND A.ACCOUNT_NBR= @ACCOUNT_NBR_IN 
                                AND A.FL_NBR = @FL_NBR_IN 
                                AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                                AND A.FL_EXP_MM = @FL_EXP_MM_IN 
                                AND A.SRVC_TYPE_IND = 'RWC'";

        /// <summary>
        /// Both sides are trimmed, so a unit number stored with padding still matches the typed
        /// value.
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_RENEWAL_U = @" AND LTRIM(RTRIM(B.UNIT_NBR))=LTRIM(RTRIM(@UNIT_NBR_IN)) ";

        /// <summary>
        /// VIN suffix for renewal lookups. LIKE is used with the trimmed parameter, so a VIN value
        /// containing % or _ is read as a pattern, while a plain VIN behaves as an exact match.
        /// Only the parameter is trimmed, not the stored VIN_ID. IN accepts several VEH_ID values
        /// for one VIN, and each of those vehicles found on an RWC supplement row adds a row.
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_RENEWAL_V = @"AND A.VEH_ID in 
                                                                        (SELECT VEH_ID FROM " + SCHEMA_TRANS + @".MCS_IR_VEH 
                                                                        WHERE  VIN_ID LIKE LTRIM(RTRIM(@VIN_ID_IN)) )";

        /// <summary>
        /// Plate suffix for renewal lookups. Only the bound value is trimmed, and PLATE_NBR itself
        /// is compared as stored. A value typed with surrounding spaces therefore still matches a
        /// stored plate that has none.
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_RENEWAL_T = " AND b.PLATE_NBR= ltrim(rtrim(@PLATE_NBR_IN)) ";

        private static string SQL_FETCH_REG_DETAILS_RENEWAL_S = @" AND A.VEH_ID in 
                                                                        (SELECT VEH_ID FROM " + SCHEMA_TRANS + @".MCS_IR_VEH 
                                                                        WHERE  PHX_VEH_ID = LTRIM(RTRIM(@PHX_VEH_ID)) )";

        private static string SQL_FETCH_REG_DETAILS_RENEWAL_O = @" AND B.TITLE_NBR = @TITLE_NBR_IN ";

        /// <summary>
        /// Same as SQL_FETCH_ALL_REG_DETAILS but across all supplements, for the audit report.
        /// </summary>
        private static string SQL_FETCH_ALL_REG_DETAILS_FOR_AUDIT_REPORT =
        @"SELECT *                         
                FROM  " + SCHEMA_TRANS + @".MCS_IR_REG               
                   WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN           
                     AND FL_NBR = @FL_NBR_IN                     
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN           
                     AND FL_EXP_MM = @FL_EXP_MM_IN               
                     AND VEH_ID = @VEH_ID_IN";

        /// <summary>
        /// All registrations on one supplement, reached through the vehicle-supplement rows.
        /// </summary>
        private static string SQL_FETCH_REG_SUPP_DETAILS =
        @"SELECT REG.*                          
                FROM  " + SCHEMA_TRANS + @".MCS_IR_REG REG, " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VSUP                 
                 WHERE VSUP.REG_ID = REG.REG_ID
                 AND   VSUP.ACCOUNT_NBR = @ACCOUNT_NBR_IN              
                 AND   VSUP.FL_NBR = @FL_NBR_IN                        
                 AND   VSUP.FL_EXP_CCYY = @FL_EXP_CCYY_IN              
                 AND   VSUP.FL_EXP_MM = @FL_EXP_MM_IN                  
                 AND   VSUP.SUP_NBR = @SUP_NBR_IN";

        private static string PREV_VEHICLE_REG_DETAIL =
        @"SELECT *                         
                FROM                                           
                       " + SCHEMA_TRANS + @".MCS_IR_REG               
                 WHERE REG_ID =(select Max(REG_ID)  from " + SCHEMA_TRANS + @".MCS_IR_REG
                 where REG_ID <  @REG_ID_IN 
                 AND ACCOUNT_NBR = @ACCOUNT_NBR
                 AND FL_NBR = @FL_NBR
                 AND FL_EXP_CCYY = @FL_EXP_CCYY
                 AND FL_EXP_MM = @FL_EXP_MM
                 AND VEH_ID = @VEH_ID)";

        /// <summary>
        /// Deletes by id alone, with no check on the account.
        /// </summary>
        private static string SQL_DEL_REG_DETAILS =
        @" DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_REG
                 WHERE REG_ID = @REG_ID_IN ";

        /// <summary>
        /// OR match, so a row matching only the plate or only the title is returned.
        /// </summary>
        private static string COMMON_SEARCH_VEHICLE_REG =
        @"SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_REG               
                 WHERE PLATE_NBR = @PLATE_NBR_IN               
                 OR TITLE_NBR = @TITLE_NBR_IN";

        /// <summary>
        /// Single registration by primary key.
        /// </summary>
        private static string VEHICLE_REG_DETAIL = @"SELECT *                         
                FROM                                           
                       " + SCHEMA_TRANS + @".MCS_IR_REG               
                 WHERE REG_ID = @REG_ID_IN";

        /// <summary>
        /// Registrations on a supplement, leaving out AXF, DEV and VCF service rows. It reads
        /// through SCHEMA rather than SCHEMA_TRANS.
        /// </summary>
        private static string SQL_GET_REGISTRANT = @"SELECT *
                                                     FROM   " + SCHEMA + @".MCS_IR_REG R,
                                                            " + SCHEMA + @".MCS_IR_VEH_SUP V
                                                     WHERE  R.REG_ID = V.REG_ID
                                                            AND V.ACCOUNT_NBR = @ACCOUNT_NBR
                                                            AND V.FL_NBR = @FL_NBR
                                                            AND V.FL_EXP_CCYY = @FL_EXP_CCYY
                                                            AND V.FL_EXP_MM = @FL_EXP_MM
                                                            AND V.SUP_NBR = @SUP_NBR 
                                                            AND V.SRVC_TYPE_IND not in ('AXF','DEV','VCF')";
        private static string SQL_FETCH_UNIT_NO =
            @" Select A.* 
                    from  " + SCHEMA_TRANS + @".MCS_IR_REG A, " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP B
                       WHERE A.REG_ID = B.REG_ID 
                       AND B.ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                       AND B.FL_NBR = @FL_NBR_IN
                       AND B.FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                       AND B.FL_EXP_MM = @FL_EXP_MM_IN 
                       And B.SUP_NBR IN 
                        (SELECT C.SUP_NBR 
                         FROM " + SCHEMA_TRANS + @".MCS_IR_SUP C 
                         WHERE C.ACCOUNT_NBR = @ACCOUNT_NBR2_IN 
                         AND C.FL_NBR = @FL_NBR2_IN 
                         AND C.FL_EXP_CCYY = @FL_EXP_CCYY2_IN 
                         AND C.FL_EXP_MM = @FL_EXP_MM2_IN 
                         AND C.SUP_NBR <= @SUP_NBR2_IN 
                         AND UPPER(C.SUP_STAT_IND) = 'O'
                        )
                      and A.UNIT_NBR= @UNIT_NBR3_IN";

        private static string UPDATE_REG_TBL = "UPDATE " + SCHEMA_TRANS + @".MCS_IR_REG
                 SET    VEH_ID = @VEH_ID_IN,
                        FL_EXP_CCYY = @FL_EXP_CCYY_IN,
                        FL_EXP_MM = @FL_EXP_MM_IN,
                        PLATE_TYPE = @PLATE_TYPE_IN,
                        PLATE_CCYY = @PLATE_CCYY_IN,
                        REG_STATUS_CD = @REG_STATUS_CD_IN,
                        CC_PERMANENT_F = @CC_PERMANENT_F_IN,
                        STKR_CCYY = @STKR_CCYY_IN,
                        GROSS_WGT_LBS = @GROSS_WGT_IN,
                        GROSS_WGT_KGS = @GROSS_WGT_KGS,
                        LEGAL_WGT = @LEGAL_WGT_IN,
                        OWNER_NAME = @OWNER_NAME_IN,
                        TITLE_JUR = @TITLE_JUR_IN,
                        PURCH_M_USD = @PURCH_M_USD_IN,
                        LCS_PLATE_STATUS = @LCS_PLATE_STATUS,
                        STKR_TYPE = @STKR_TYPE,
                        FACTORY_M = @FACTORY_M_IN,
                        TIN = @TIN_IN,
                        TIN_TYPE = @TIN_TYPE_IN,
                        ACCOUNT_NBR = @ACCOUNT_NBR_IN,
                        FL_NBR = @FL_NBR_IN,
                        SUP_NBR = @SUP_NBR_IN,
                        UNIT_NBR = @UNIT_NBR_IN,
                        PLATE_NBR = @PLATE_NBR_IN,
                        STKR_NBR = @STKR_NBR_IN,
                        TMP_AUTH_NBR = @TMP_AUTH_NBR_IN,
                        WGT_GROUP_NBR = @WGT_GROUP_NBR_IN,
                        TITLE_NBR = @TITLE_NBR_IN,
                        USDOT_NBR = @USDOT_NBR_IN,
                        REG_ISSUE_DT = @REG_ISSUE_DT_IN,
                        REG_EFF_DT = @REG_EFF_DT_IN,
                        TMP_AUTH_ISSUE_DT = @TMP_AUTH_ISSUE_DT_IN,
                        TMP_AUTH_EFF_DT = @TMP_AUTH_EFF_DT_IN,
                        TMP_AUTH_EXP_DT = @TMP_AUTH_EXP_DT_IN,
                        PURCH_DT = @PURCH_DT_IN,
                        FIRST_OPERATED_DT = @FIRST_OPERATED_DT_IN,
                        OUT_OF_STATE_DT = @OUT_OF_STATE_DT_IN,
                        DEALER_DT = @DEALER_DT_IN,
                        LEASE_DT = @LEASE_DT_IN,
                        CAB_CARD_ISSUE_DT = @CAB_CARD_ISSUE_DT_IN,
                        SHIPMENT_DT = @SHIPMENT_DT_IN,
                        LAST_UPD_TS = @LAST_UPD_TS_IN,
                        LAST_UPD_USERID = @LAST_UPD_USERID_IN,
                        TRL_LST_FEE_CCYY = @TRL_LST_FEE_CCYY_IN,
                        INS_COMPANY_NAME = @INS_COMPANY_NAME_IN,
                        INS_POLICY_NBR = @INS_POLICY_NBR_IN,                                                
                        NAIC_NO = @NAIC_NO_IN,
                        MCSIP_LEVEL = @MCSIP_LEVEL_IN,
                        RG03_ERROR_CODE = @RG03_ERROR_CODE,
                        LESSOR_CVOR = @LESSOR_CVOR,
                        PERMIT_ISSUE_DT = @PERMIT_ISSUE_DT,
                        STICKER_ISSUE_DT = @STICKER_ISSUE_DT,
                        PURCH_M_CAD = @PURCH_M_CAD,
                        LEGACY_PLATE_STATUS = @LEGACY_PLATE_STATUS,                                                                        
                        IFTA_ACCT_NBR = @IFTA_ACCT_NBR,                        
                        CAB_CARD_NBR = @CAB_CARD_NBR,
                        OVERWEIGHT_F = @OVERWEIGHT_F,
                        TRANSFERABLE_REG_F = @TRANSFERABLE_REG_F,
                        TITLE_DOC_TYPE = @TITLE_DOC_TYPE,                                                
                        BATCH_NBR = @BATCH_NBR,
                        TRANSACTION_TIME = @TRANSACTION_TIME,
                        LEGACY_TITLE_IND= @LEGACY_TITLE_IND,
                        OWNER_CUST_NBR= @OWNER_CUST_NBR,
                        COMP_OWN_IND= @COMP_OWN_IND,
						REG_STATUS_DT = @REG_STATUS_DT,
                        RESTRICTED_PLATE_TYPE = @RESTRICTED_PLATE_TYPE,
                        WORKSTATION_ID = @WORKSTATION_ID,
                        OFFICE_ID= @OFFICE_ID,
                        INS_EXP_DT= @INS_EXP_DT,
                        LEGACY_SRVC_TRANS_ID= @LEGACY_SRVC_TRANS_ID,
                        LEGACY_OWNER_CUST_ID= @LEGACY_OWNER_CUST_ID,
                        LEGACY_RGSTRNT_IND= @LEGACY_RGSTRNT_IND,
                        VEH_VERIFIED_DATE= @VEH_VERIFIED_DATE,
                        CVIEW_CHECK_DT = @CVIEW_CHECK_DT,
                        CVIEW_ERROR = @CVIEW_ERROR,
                        SPL_PMT_F=@SPL_PMT_F,
                        OWNER_PHONE=@OWNER_PHONE,
                        MSRP_M=@MSRP_M,
                        PORT_LOCATION=@PORT_LOCATION,
                        BADGE_NBR=@BADGE_NBR,
                        PLATE_SUB_TYPE=@PLATE_SUB_TYPE,
                        VICN_NBR=@VICN_NBR,
                        SSC_NBR=@SSC_NBR,
                        MV1=@MV1,
                        MV2=@MV2,
                        SSC_DT=@SSC_DT,
                        MV_ISSUE_DT=@MV_ISSUE_DT,
                        OWNER_DBA_NAME=@OWNER_DBA_NAME,
                        OWNER_RIN = @OWNER_RIN,
                        PROPERTY_TAX_OWNER = @PROPERTY_TAX_OWNER,
                        PROPERTY_TAX_TIN = @PROPERTY_TAX_TIN,
                        PMCVI=@PMCVI,
                        PMCVI_DT=@PMCVI_DT
                 WHERE  REG_ID = @REG_ID_IN 
                 ";

        /// <summary>
        /// The _MULTIPLE variants return every active (A) fleet vehicle matching the key. Requiring
        /// VEH_ID to agree as well as REG_ID keeps out a registration linked to a different
        /// vehicle.
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_ACTIVE_U_MULTIPLE = @" SELECT *
                    FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH A, " + SCHEMA_TRANS + @".MCS_IR_REG B
                                                    WHERE   A.ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                                                            AND A.FL_NBR = @FL_NBR_IN 
                                                            AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                                                            AND A.FL_EXP_MM = @FL_EXP_MM_IN  
                                                            AND B.UNIT_NBR= @UNIT_NBR_IN 
                                                            AND B.REG_ID=A.REG_ID 
                                                            AND B.VEH_ID=A.VEH_ID 
                                                            AND A.VEH_STATUS_IND='A'";

        /// <summary>
        /// VIN form of the multiple lookup. IN lets the VIN resolve to several VEH_ID values. Each
        /// active fleet vehicle among them whose registration carries the same VEH_ID adds a row.
        /// Because the select list is *, columns of both MCS_IR_FL_VEH and MCS_IR_REG are returned,
        /// so names present in both tables, such as ACCOUNT_NBR or REG_ID, appear twice.
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_ACTIVE_V_MULTIPLE =
        @"SELECT *
                        FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH A, " + SCHEMA_TRANS + @".MCS_IR_REG B 
                                                WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                                                    AND A.FL_NBR = @FL_NBR_IN 
                                                    AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                                                    AND A.FL_EXP_MM = @FL_EXP_MM_IN 
                                                    AND A.VEH_ID IN 
                                                        (SELECT VEH_ID FROM " + SCHEMA_TRANS + @".MCS_IR_VEH 
                                                                 WHERE  VIN_ID = @VIN_ID_IN )
                                                                        AND B.REG_ID=A.REG_ID 
                                                                        AND B.VEH_ID=A.VEH_ID 
                                                                        AND A.VEH_STATUS_IND='A'";

        /// <summary>
        /// Plate form of the multiple lookup: every active fleet vehicle in the fleet expiry whose
        /// registration holds this plate, compared without trimming. If two active links carry the
        /// same plate, both are returned. Like the other _MULTIPLE queries, it selects * from both
        /// tables, so shared column names repeat in each row.
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_ACTIVE_T_MULTIPLE = @" SELECT *
                            FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH A, " + SCHEMA_TRANS + @".MCS_IR_REG B
                                     WHERE  A.ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                                            AND A.FL_NBR = @FL_NBR_IN 
                                            AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                                            AND A.FL_EXP_MM = @FL_EXP_MM_IN  
                                            AND B.PLATE_NBR= @PLATE_NBR_IN 
                                            AND B.REG_ID=A.REG_ID 
                                            AND B.VEH_ID=A.VEH_ID 
                                            AND A.VEH_STATUS_IND='A'";

        /// <summary>
        /// Renewal-time lookups read the base supplement (SUP_NBR 0) and only the service types
        /// RWC, RNC, AVE or CVF. The _V, _S, _T and _P variants differ only in the key used to find
        /// the vehicle.
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_FOR_AXV_IN_RENEWAL_U = @" SELECT  B.*
             FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + @".MCS_IR_REG B
                              WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                                AND A.FL_NBR = @FL_NBR_IN
                                AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                                AND A.FL_EXP_MM = @FL_EXP_MM_IN  
                                AND B.UNIT_NBR= @UNIT_NBR_IN 
                                AND B.REG_ID=A.REG_ID
                                AND A.SUP_NBR = 0 
                                AND A.SRVC_TYPE_IND IN ('RWC','RNC','AVE','CVF')";

        /// <summary>
        /// Joining on SEQ_NBR as well picks the vehicle version tied to this supplement row.
        /// Without it, each stored version of the VIN would add a duplicate row.
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_FOR_AXV_IN_RENEWAL_V =
        @"SELECT  B.*
                   FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_REG B, " + SCHEMA_TRANS + @".MCS_IR_VEH C
                                   WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                                     AND A.FL_NBR = @FL_NBR_IN 
                                     AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                                     AND A.FL_EXP_MM = @FL_EXP_MM_IN 
                                     AND A.VEH_ID = C.VEH_ID 
                                     AND A.SEQ_NBR = C.SEQ_NBR 
                                     AND C.VIN_ID = @VIN_ID_IN 
                                     AND B.REG_ID=A.REG_ID
                                     AND A.SUP_NBR=0 AND A.SRVC_TYPE_IND IN ('RWC','RNC','AVE','CVF')";

        private static string SQL_FETCH_REG_DETAILS_FOR_AXV_IN_RENEWAL_S =
        @"SELECT  B.*
                   FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_REG B, " + SCHEMA_TRANS + @".MCS_IR_VEH C
                                   WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                                     AND A.FL_NBR = @FL_NBR_IN 
                                     AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                                     AND A.FL_EXP_MM = @FL_EXP_MM_IN 
                                     AND A.VEH_ID = C.VEH_ID 
                                     AND A.SEQ_NBR = C.SEQ_NBR 
                                     AND C.PHX_VEH_ID = @PHX_VEH_ID_IN 
                                     AND B.REG_ID=A.REG_ID
                                     AND A.SUP_NBR=0 AND A.SRVC_TYPE_IND IN ('RWC','RNC','AVE','CVF')";

        /// <summary>
        /// Renewal lookup by plate on the base supplement. The _U, _V and _S forms return B.* only,
        /// but this one selects * from both tables. Each row therefore carries the
        /// vehicle-supplement columns followed by the registration columns, and shared names such
        /// as REG_ID appear twice. Supplement rows of other service types are not matched, so a
        /// plate found only on AXF rows returns nothing.
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_FOR_AXV_IN_RENEWAL_T =
        @" SELECT *
                           FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + @".MCS_IR_REG B
                                      WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                                        AND A.FL_NBR = @FL_NBR_IN 
                                        AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                                        AND A.FL_EXP_MM = @FL_EXP_MM_IN 
                                        AND B.PLATE_NBR= @PLATE_NBR_IN 
                                        AND B.REG_ID=A.REG_ID
                                        AND A.SUP_NBR = 0 
                                        AND A.SRVC_TYPE_IND IN ('RWC','RNC','AVE','CVF')";

        /// <summary>
        /// Title form of the renewal lookup, matching B.TITLE_NBR exactly. It has the same
        /// select-all shape as the _T variant, so its columns come from both tables in the same
        /// order. A title that appears on later supplements but not on supplement 0 is not found.
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_FOR_AXV_IN_RENEWAL_P =
        @" SELECT *
                           FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + @".MCS_IR_REG B
                                      WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                                        AND A.FL_NBR = @FL_NBR_IN 
                                        AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                                        AND A.FL_EXP_MM = @FL_EXP_MM_IN 
                                        AND B.TITLE_NBR= @TITLE_NBR_IN 
                                        AND B.REG_ID=A.REG_ID
                                        AND A.SUP_NBR = 0 
                                        AND A.SRVC_TYPE_IND IN ('RWC','RNC','AVE','CVF')";

        /// <summary>
        /// Deletes one registration only when it has the given id and also belongs to the given
        /// account. An id owned by another account, or an id that does not exist, affects zero
        /// rows. The statement reports this only through its affected-row count.
        /// </summary>
        private static string SQL_DEL_REG_DETAILS_ACCOUNT_NBR =
        @" DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_REG 
                                WHERE REG_ID = @REG_ID_IN 
                                  AND ACCOUNT_NBR= @ACCOUNT_NBR_IN";

        /// <summary>
        /// Registration history of a vehicle in one fleet year. It takes every REG_ID the vehicle
        /// has on its supplements except the highest, so the current registration is left out.
        /// Results run newest first. A vehicle with a single registration returns no rows.
        /// </summary>
        private static string SQL_FETCH_ALL_REG_DETAILS_HIST =
        @"SELECT *
                 FROM " + SCHEMA_TRANS + @".MCS_IR_REG X 
                    WHERE 
                            REG_ID IN(SELECT DISTINCT(REG_ID) FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP A 
                                                  WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                                                    AND A.FL_NBR = @FL_NBR_IN 
                                                    AND A.FL_EXP_MM = @FL_EXP_MM_IN 
                                                    AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                                                    AND A.VEH_ID = @VEH_ID_IN 
                                                    AND REG_ID <> (SELECT MAX(REG_ID) FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP B 
                                                                        WHERE B.ACCOUNT_NBR = A.ACCOUNT_NBR 
                                                                          AND B.FL_NBR = A.FL_NBR 
                                                                          AND B.FL_EXP_MM = A.FL_EXP_MM 
                                                                          AND B.FL_EXP_CCYY = A.FL_EXP_CCYY 
                                                                          AND B.VEH_ID = A.VEH_ID)
                                     )ORDER BY X.REG_ID DESC";

        /// <summary>
        /// Temporary authorization numbers come from their own sequence, separate from REG_ID.
        /// </summary>
        private static string GET_TEAR_NBR_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_IR_REG__TMP_AUTH_NBR AS seq";

        /// <summary>
        /// Title lookup within one expiry year only. The same title number in another year is not
        /// matched.
        /// </summary>
        private static string GET_TITLE_NO =
        @"SELECT *
                 FROM " + SCHEMA_TRANS + @".MCS_IR_REG WHERE TITLE_NBR= @TITLE_NBR and FL_EXP_CCYY= @FL_EXP_CCYY";

        private static string GET_ACTIVE_VEHICLES_PLATE =
        @"SELECT FVEH.ACCOUNT_NBR,FVEH.FL_NBR,FVEH.FL_EXP_CCYY,REG.UNIT_NBR,VEH.VIN_ID,
  REG.PLATE_NBR,
  REG.PLATE_CCYY
FROM " + SCHEMA_TRANS + @".MCS_IR_VEH VEH
INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_FL_VEH FVEH
ON VEH.VEH_ID  =FVEH.VEH_ID
AND VEH.SEQ_NBR=FVEH.SEQ_NBR
INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_REG REG
ON FVEH.REG_ID         =REG.REG_ID
AND FVEH.VEH_STATUS_IND='A'
AND REG.PLATE_NBR= @PLATE_NBR
AND ((REG.FL_EXP_CCYY   = @FL_EXP_CCYY
AND REG.FL_EXP_MM      = @FL_EXP_MM)
OR (REG.FL_EXP_CCYY    = @FL_EXP_CCYY))
AND (FVEH.ACCOUNT_NBR! = @ACCOUNT_NBR
OR VEH.VIN_ID!         = @VIN_ID)";

        private static string getRegVehDTOquery = @"SELECT VEH.*,
                                                       REG.*,
                                                       VE.VIN_ID
                                                FROM   " + SCHEMA_TRANS + ".MCS_IR_FL_VEH VEH," + SCHEMA_TRANS + ".MCS_IR_REG REG," + SCHEMA_TRANS + @".MCS_IR_VEH VE 
                                                WHERE  VEH.REG_ID = REG.REG_ID
                                                       AND REG.PLATE_NBR = @PlateNo                                                       
	                                                   AND VE.VEH_ID = reg.VEH_ID
	                                                   and VE.SEQ_NBR = veh.SEQ_NBR
                                                ORDER  BY VEH.FL_EXP_CCYY DESC 
";

        /// <summary>
        /// Same sequence as SQL_REG_Id. Both share one REG_ID range, so a value taken through
        /// either is never handed out again.
        /// </summary>
        private static string SQL_SEQ_NO = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_IR_REG__REG_ID AS seq";

        /// <summary>
        /// Changes USDOT_NBR only on the vehicle's registration with the highest SUP_NBR in the
        /// fleet year. Earlier supplements keep their value. Parameters are reused inside the
        /// subquery, so each needs to be bound only once.
        /// </summary>
        public static string UPDATE_CHANGE_ON_USDOT = "UPDATE " + SCHEMA_TRANS + @".MCS_IR_REG SET USDOT_NBR = @USDOT_NBR_IN, LAST_UPD_TS = @LAST_UPD_TS_IN,LAST_UPD_USERID = @LAST_UPD_USERID_IN
                                                        WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN
                                                        AND FL_NBR = @FL_NBR_IN
                                                        AND FL_EXP_CCYY = @FL_EXP_CCYY_IN
                                                        AND FL_EXP_MM = @FL_EXP_MM_IN
                                                        AND VEH_ID = @VEH_ID_IN
                                                        AND SUP_NBR = (SELECT MAX(SUP_NBR) FROM " + SCHEMA_TRANS + @".MCS_IR_REG WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN
                                                        AND FL_NBR = @FL_NBR_IN
                                                        AND FL_EXP_CCYY = @FL_EXP_CCYY_IN
                                                        AND FL_EXP_MM = @FL_EXP_MM_IN
                                                        AND VEH_ID = @VEH_ID_IN)";

        /// <summary>
        /// Changes only the permanent cab card flag and the audit fields of one registration.
        /// </summary>
        public static string UPDATE_CC_PERMANENT_F = "UPDATE " + SCHEMA_TRANS + @".MCS_IR_REG SET CC_PERMANENT_F  = @CC_PERMANENT_F_IN, LAST_UPD_TS = @LAST_UPD_TS_IN,LAST_UPD_USERID = @LAST_UPD_USERID_IN
                                                       WHERE  REG_ID = @REG_ID_IN ";

        /// <summary>
        /// Registration linked to a vehicle on the highest supplement number it appears on for that
        /// fleet year. If the vehicle has no supplement rows, the subquery is NULL and no row is
        /// returned.
        /// </summary>
        public static string GET_REGISTRANT_FOR_MAX_SUP = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_REG REG, " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VSUP1
                                                            WHERE REG.REG_ID = VSUP1.REG_ID
                                                            AND VSUP1.ACCOUNT_NBR = @ACCOUNT_NBR_IN             
                                                            AND VSUP1.FL_NBR = @FL_NBR_IN                     
                                                            AND VSUP1.FL_EXP_CCYY = @FL_EXP_CCYY_IN
                                                            AND VSUP1.FL_EXP_MM = @FL_EXP_MM_IN
                                                            AND VSUP1.VEH_ID = @VEH_ID_IN
                                                            AND VSUP1.SUP_NBR = (SELECT MAX(SUP_NBR) FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VSUP2 
                                                                            WHERE VSUP2.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                                                                            AND VSUP2.FL_NBR = @FL_NBR_IN
                                                                            AND VSUP2.FL_EXP_CCYY = @FL_EXP_CCYY_IN
                                                                            AND VSUP2.FL_EXP_MM = @FL_EXP_MM_IN
                                                                            AND VSUP2.VEH_ID = @VEH_ID_IN)";

        /// <summary>
        /// Temporary-authorization rows with their supplement and fleet names. Callers append
        /// further filters, so any text added after this must begin with AND and whitespace.
        /// </summary>
        private static string SQL_FETCH_REG_DETAILS_TEAR =
        @"SELECT SP.ACCOUNT_NBR,
                       SP.FL_NBR,
                       SP.FL_EXP_CCYY,
                       SP.FL_EXP_MM,
                       SP.SUP_NBR,
                       SP.SUP_STAT_IND,
                       SP.PAYMENT_DT,
                       VH.VIN_ID,
                       RG.TMP_AUTH_ISSUE_DT,
                       RG.TMP_AUTH_EXP_DT,
                       FL.FL_CARRIER_TYPE_IND,
                       FL.REGISTRANT_NAME,
                       FL.FL_DBA_NAME
                FROM   
                       " + SCHEMA_TRANS + @".MCS_IR_REG RG,
                       " + SCHEMA_TRANS + @".MCS_IR_SUP SP,
                       " + SCHEMA_TRANS + @".MCS_IR_VEH VH,
					   " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS,
					   " + SCHEMA_TRANS + @".MCS_IR_FL FL
                WHERE    SP.ACCOUNT_NBR = FL.ACCOUNT_NBR
					  AND SP.FL_NBR = FL.FL_NBR
					  AND SP.FL_EXP_CCYY = FL.FL_EXP_CCYY
					  AND SP.FL_EXP_MM = FL.FL_EXP_MM 
					  AND VS.ACCOUNT_NBR = SP.ACCOUNT_NBR
					  AND VS.FL_NBR = SP.FL_NBR
					  AND VS.FL_EXP_CCYY = SP.FL_EXP_CCYY 
					  AND VS.FL_EXP_MM = SP.FL_EXP_MM 
					  AND VS.SUP_NBR = SP.SUP_NBR 
					  AND VS.VEH_ID = VH.VEH_ID 
					  AND VS.SEQ_NBR = VH.SEQ_NBR 
					  AND VS.REG_ID = RG.REG_ID 
                      AND VS.SRVC_TYPE_IND NOT IN ('AXF', 'VCF', 'AFF')
				      AND RG.TMP_AUTH_ISSUE_DT IS NOT NULL ";

        /// <summary>
        /// TOP 1 limits the result to at most one registration, even when the VIN maps to several
        /// rows. The subquery must still return a single VEH_ID, so a VIN linked to two different
        /// vehicle ids makes the statement fail.
        /// </summary>
        private static string SQL_FETCH_ALL_REG_DETAILS_BY_VIN =
        @"SELECT TOP 1 R.*
                    FROM " + SCHEMA_TRANS + @".MCS_IR_REG R,
                         " + SCHEMA_TRANS + @".MCS_IR_VEH V
                            WHERE R.VEH_ID=v.VEH_ID
                                AND R.ACCOUNT_NBR= @ACCOUNT_NBR
                                AND R.FL_NBR= @FL_NBR
                                AND R.FL_EXP_CCYY= @FL_EXP_CCYY
                                AND R.SUP_NBR= @SUP_NBR
                                AND R.FL_EXP_MM= @FL_EXP_MM
                                AND v.VEH_ID=(SELECT dISTINCT(TEMP.VEH_ID)
                                        FROM " + SCHEMA_TRANS + @".MCS_IR_VEH TEMP
                                            WHERE VIN_ID = @VIN_ID
                                                )";

        /// <summary>
        /// Returns a row when any vehicle on the supplement has a cab card issue date; no row means
        /// none has been issued.
        /// </summary>
        private static string SQL_CHECK_IF_ATLEAST_ONE_VEHICLE_HAS_BEEN_ASSIGNED_CABCARD =
        @"SELECT TOP 1 *
                    FROM " + SCHEMA_TRANS + @".MCS_IR_REG REG,
                      " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP SUP
                    WHERE REG.REG_ID                 = SUP.REG_ID
                    AND SUP.ACCOUNT_NBR              = @ACCOUNT_NBR
                    AND SUP.FL_NBR                   = @FL_NBR
                    AND SUP.FL_EXP_CCYY              = @FL_EXP_CCYY
                    AND SUP.FL_EXP_MM                = @FL_EXP_MM
                    AND SUP.SUP_NBR                  = @SUP_NBR
                    AND LTRIM(RTRIM(REG.CAB_CARD_ISSUE_DT)) IS NOT NULL";


        /// <summary>
        /// VINs on one supplement that hold a temporary authorization with a non-blank number. AXF,
        /// VCF and AFF service types are left out. The check is used before billing is cancelled.
        /// </summary>
        private static string SQL_TA_EXIST_FOR_VEHICLE_FOR_CANCEL_BILLING =
        @"
SELECT VEH.VIN_ID
FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP SUP,
       " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VEH_SUP,
       " + SCHEMA_TRANS + @".MCS_IR_REG REG,
       " + SCHEMA_TRANS + @".MCS_IR_VEH VEH
WHERE  SUP.ACCOUNT_NBR = VEH_SUP.ACCOUNT_NBR
       AND SUP.FL_NBR = VEH_SUP.FL_NBR
       AND SUP.FL_EXP_CCYY = VEH_SUP.FL_EXP_CCYY
       AND SUP.FL_EXP_MM = VEH_SUP.FL_EXP_MM
       AND SUP.SUP_NBR = VEH_SUP.SUP_NBR
       AND VEH_SUP.VEH_ID = VEH.VEH_ID
       AND VEH_SUP.SEQ_NBR = VEH.SEQ_NBR
       AND VEH_SUP.REG_ID = REG.REG_ID
       AND REG.TMP_AUTH_ISSUE_DT IS NOT NULL
       AND RTRIM(LTRIM(REG.TMP_AUTH_NBR)) !=''
       AND VEH_SUP.SRVC_TYPE_IND NOT IN ('AXF','VCF','AFF')
       AND SUP.ACCOUNT_NBR = @ACCOUNT_NBR
       AND SUP.FL_NBR = @FL_NBR
       AND SUP.FL_EXP_CCYY = @FL_EXP_CCYY
       AND SUP.FL_EXP_MM = @FL_EXP_MM
       AND SUP.SUP_NBR = @SUP_NBR";

        private static string SQL_PREVIOUS_REG = @"SELECT R.*  
		    FROM " + SCHEMA_TRANS + ".MCS_IR_REG R, " + SCHEMA_TRANS + ".MCS_IR_FL_VEH FV, " + SCHEMA_TRANS + @".MCS_IR_VEH VEH  
				    WHERE  R.ACCOUNT_NBR = @ACCOUNT_NBR  
				    AND    R.FL_NBR = @FL_NBR  
				    AND    R.FL_EXP_CCYY = @FL_EXP_CCYY  
					AND    R.FL_EXP_MM = @FL_EXP_MM   
					AND   VEH.VIN_ID = @VIN_ID  
					AND    R.REG_ID = FV.REG_ID  
				    AND    FV.VEH_ID = VEH.VEH_ID  
					AND    FV.SEQ_NBR = VEH.SEQ_NBR  
				    AND R.REG_ID = (SELECT Max(REG_ID)  
				                           FROM  " + SCHEMA_TRANS + @".MCS_IR_REG  
						                           WHERE  ACCOUNT_NBR = R.ACCOUNT_NBR  
															  AND    R.FL_NBR = FL_NBR   
															  AND    R.FL_EXP_MM = FL_EXP_MM   
															  AND    R.FL_EXP_CCYY = FL_EXP_CCYY   
						                                  AND VEH_ID = R.VEH_ID  
						                                  AND SUP_NBR < @SUP_NBR)";

        private static string SQL =
@"SELECT REG.*,
       C.VIN_ID,
       C.VEH_ID
FROM  " + SCHEMA_TRANS + @".MCS_IR_REG REG,
      " + SCHEMA_TRANS + @".MCS_IR_SUP SUP,
      " + SCHEMA_TRANS + @".MCS_IR_FL_VEH B,
      " + SCHEMA_TRANS + @".MCS_IR_VEH C,
      " + SCHEMA_TRANS + @".MCS_IR_FL F
WHERE  F.ACCOUNT_NBR = B.ACCOUNT_NBR
	   AND F.FL_NBR = B.FL_NBR
	   AND F.FL_EXP_CCYY = B.FL_EXP_CCYY
	   AND F.FL_EXP_MM = B.FL_EXP_MM
	   AND REG.TMP_AUTH_ISSUE_DT IS NOT NULL
       AND ( REG.TMP_AUTH_NBR IS NOT NULL
             AND REG.TMP_AUTH_NBR != '' )
       AND REG.TMP_AUTH_EXP_DT BETWEEN @FROMDATE AND @TODATE
       AND REG.TMP_AUTH_EXP_DT < @ENDDATE
       AND REG.REG_ID = B.REG_ID
       AND B.VEH_ID = C.VEH_ID
       AND B.SEQ_NBR = C.SEQ_NBR
       AND B.VEH_STATUS_IND = 'A'
       AND REG.ACCOUNT_NBR = SUP.ACCOUNT_NBR
       AND REG.FL_NBR = SUP.FL_NBR
       AND REG.FL_EXP_CCYY = SUP.FL_EXP_CCYY
       AND REG.FL_EXP_MM = SUP.FL_EXP_MM
       AND REG.SUP_NBR = SUP.SUP_NBR
       AND SUP_STAT_IND IN ( 'I', 'P' ) 
       AND F.FL_CARRIER_TYPE_IND != ('" + Utility.Standard.Util.Constants.CMVFleetTypes.Foreign_Power_Fleet + @"')
       AND F.CMV_FL_TYPE = @FLTTYPE ";

        private static string GET_VEHICLE_COUNT_WHICH_ARE_SUSPENDED =
@"
SELECT COUNT(*) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VEH " +
@"
	INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_FL FL ON
		VEH.ACCOUNT_NBR = FL.ACCOUNT_NBR
		AND VEH.FL_NBR = FL.FL_NBR
		AND VEH.FL_EXP_CCYY = FL.FL_EXP_CCYY
		AND VEH.FL_EXP_MM = FL.FL_EXP_MM
		AND FL.FL_EXP_CCYY BETWEEN @FL_EXP_CCYY_FROM AND @FL_EXP_CCYY_TO
	INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_REG REG ON
		REG.REG_ID = VEH.REG_ID
		AND REG.REG_STATUS_CD = 'SUS'
	WHERE 
		VEH.ACCOUNT_NBR = @ACCOUNT_NBR
        AND FL.FL_STATUS_IND = 'A'
        {0}
";


        private static string GETREGINOPENSUPPBYPLATE = @"SELECT R.*,
                                                               V.VIN_ID
                                                        FROM  " + SCHEMA_TRANS + @".MCS_IR_REG R,
                                                               " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS,
                                                               " + SCHEMA_TRANS + @".MCS_IR_VEH V,
                                                               " + SCHEMA_TRANS + @".MCS_IR_SUP S
                                                        WHERE  S.ACCOUNT_NBR = VS.ACCOUNT_NBR
                                                               AND S.FL_NBR = VS.FL_NBR
                                                               AND S.FL_EXP_CCYY = VS.FL_EXP_CCYY
                                                               AND S.FL_EXP_MM = VS.FL_EXP_MM
                                                               AND S.SUP_NBR = VS.SUP_NBR
                                                               AND VS.REG_ID = R.REG_ID
                                                               AND V.VEH_ID = VS.VEH_ID
                                                               AND V.SEQ_NBR = VS.SEQ_NBR
                                                               AND S.SUP_STAT_IND = 'O'
                                                               AND R.PLATE_NBR = @PLATE_NBR
                                                               AND NOT EXISTS (SELECT 1
                                                                               FROM " + SCHEMA_TRANS + @".MCS_IR_REG R1,
                                                                                      " + SCHEMA_TRANS + @".MCS_IR_VEH V1,
                                                                                      " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS1
                                                                               WHERE  VS1.REG_ID = R1.REG_ID
                                                                                      AND VS1.VEH_ID = V1.VEH_ID
                                                                                      AND VS1.SEQ_NBR = V1.SEQ_NBR
                                                                                      AND VS1.ACCOUNT_NBR = @ACCOUNT_NBR
                                                                                      AND VS1.FL_NBR = @FL_NBR
                                                                                      AND VS1.FL_EXP_CCYY = @FL_EXP_CCYY
                                                                                      AND VS1.FL_EXP_MM = @FL_EXP_MM
                                                                                      AND VS1.SUP_NBR = @SUP_NBR
                                                                                      AND V1.VIN_ID = @VIN
                                                                                      AND R1.PLATE_NBR = @PLATE_NBR) ";

        private static string SQL_PREVIOUS_REG_WITH_PLATE = @"SELECT R.*  
		    FROM " + SCHEMA_TRANS + @".MCS_IR_REG R 
				    WHERE  R.ACCOUNT_NBR = @ACCOUNT_NBR  
				    AND    R.FL_NBR = @FL_NBR  
				    AND    R.FL_EXP_CCYY = @FL_EXP_CCYY  
					AND    R.FL_EXP_MM = @FL_EXP_MM
				    AND R.SUP_NBR < @SUP_NBR";


        private static string GET_REG_DETAILS_FOR_VEHICLE_REINSTATEMENT = @" SELECT VS.SRVC_TYPE_IND,
       VS.ACCOUNT_NBR,
       VS.FL_EXP_CCYY,
       VS.FL_EXP_MM,
       VS.FL_NBR,
       VS.LAST_UPD_TS,
       VS.LAST_UPD_USERID,
       VS.VEH_ID,
       R.* FROM " + SCHEMA_TRANS + ".MCS_IR_FL RF, " + SCHEMA_TRANS + ".MCS_IR_FL PF, " + SCHEMA_TRANS + ".MCS_IR_FL_VEH PFV, " + SCHEMA_TRANS + ".MCS_IR_VEH PV, " + SCHEMA_TRANS + @".MCS_IR_REG R, " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS
        WHERE RF.ACCOUNT_NBR=PF.ACCOUNT_NBR /*AND RF.FL_NBR=PF.FL_NBR*/ AND (RF.FL_EXP_CCYY = PF.FL_EXP_CCYY + 1 or (RF.FL_EXP_MM > PF.FL_EXP_MM and RF.FL_EXP_CCYY = pf.FL_EXP_CCYY))
        AND PF.ACCOUNT_NBR=PFV.ACCOUNT_NBR AND PF.FL_NBR=PFV.FL_NBR AND PF.FL_EXP_CCYY=PFV.FL_EXP_CCYY AND PF.FL_EXP_MM=PFV.FL_EXP_MM
        AND PV.VEH_ID=PFV.VEH_ID
        AND PV.SEQ_NBR=PFV.SEQ_NBR
        AND PFV.REG_ID=R.REG_ID
        AND PFV.VEH_ID NOT IN (SELECT B.VEH_ID
        FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP B
        WHERE B.ACCOUNT_NBR = RF.ACCOUNT_NBR
        AND B.FL_NBR =  @FL_NBR
        AND B.FL_EXP_CCYY = RF.FL_EXP_CCYY
        AND B.SUP_NBR = @SUP_NBR)
        AND NOT EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR=RF.ACCOUNT_NBR AND FL_NBR=RF.FL_NBR AND FL_EXP_CCYY=RF.FL_EXP_CCYY AND FL_EXP_MM=RF.FL_EXP_MM
        AND VEH_ID=PFV.VEH_ID AND SUP_NBR < @SUP_NBR)
       -- AND PFV.VEH_STATUS_IND='A'
        AND VS.REG_ID = R.REG_ID";


        /// <summary>
        /// Base-supplement rows of service type DEV for an account and expiry year, in any month.
        /// </summary>
        private static string GET_REG_DETAILS_FOR_VEHICL_EREINSTATEMENT = @" SELECT VS.SRVC_TYPE_IND,  
                                                                            VS.ACCOUNT_NBR,
                                                                            VS.FL_EXP_CCYY,
                                                                            VS.FL_EXP_MM,
                                                                            VS.FL_NBR,
                                                                            VS.LAST_UPD_TS,
                                                                            VS.LAST_UPD_USERID,
                                                                            VS.VEH_ID,
                                                                            R.*
                                                                FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS, " + SCHEMA_TRANS + @".MCS_IR_REG R
                                                                           WHERE VS.ACCOUNT_NBR = @ACCOUNT_NBR
                                                                             AND VS.FL_EXP_CCYY = @FL_EXP_CCYY 
                                                                             --AND VS.FL_EXP_MM = @FL_EXP_MM  
                                                                             AND VS.SUP_NBR = 0 
                                                                             AND VS.REG_ID = R.REG_ID
							                                                 AND VS.SRVC_TYPE_IND='DEV'";

        /// <summary>
        /// Earlier registrations of a plate in the fleet year, newest supplement first. Callers
        /// take the first row as the latest sticker.
        /// </summary>
        private static string SQL_LATEST_STKR_FOR_PLATE = "select * from " + SCHEMA_TRANS + @".MCS_IR_REG where account_nbr=@ACCOUNT_NBR and fl_nbr=@FL_NBR and FL_EXP_CCYY=@FL_EXP_CCYY
and PLATE_NBR=@PLATE_NBR and SUP_NBR < @SUP_NBR order by SUP_NBR desc";
    }
}
