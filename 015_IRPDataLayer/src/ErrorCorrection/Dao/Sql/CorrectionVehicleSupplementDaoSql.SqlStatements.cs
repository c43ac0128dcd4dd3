/*
 * Holds the SQL text for one partial class: inserts, updates, deletes and reads of rows in the
 * MCS_IR_COR_VEH_SUP table, plus a few joins to registration, vehicle and non-correction
 * supplement tables. Every statement is a private static string, so only members of this class can
 * run it, and each one expects the caller to bind every named parameter it contains. The schema
 * name is placed into each string once, while the static fields are first initialised. Most
 * statements narrow rows by account number, fleet number, fleet expiry year and month, and
 * correction UID. Some then pick a single supplement, a range of supplement numbers, or the
 * highest supplement per vehicle.
 */
using System;
using Utility.Standard.DataLayer.Abstract;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    public partial class
    CorrectionVehicleSupplementDaoSql : BasicDao, CorrectionVehicleSupplementDao
    {

        private static String SQL_IN_COR_VEH_SUP =
        $@"INSERT INTO {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP
                              (COR_UID,
                               ACCOUNT_NBR,
                           FL_NBR,
                           FL_EXP_CCYY,
                           FL_EXP_MM,
                           SUP_NBR,
                           VEH_ID,
                           VEH_SRVC_TS,
                           SRVC_TRANS_ID,
                           CAB_CARD_F,
                           CAB_CARD_PRINT_F,
                           INV_ASSIGN_F,
                           ADM_F,
                           TITLE_F,
                           TMP_AUTH_F,
                           FED_VEH_USE_TAX_F,
                           CHNG_SUP_EFF_DT_F,
                           PLATE_RETURN_F,
                           TFR_PLATE_TYPE,
                           TFR_PLATE_CCYY,
                           TFR_FROM_FL_CCYY,
                           TFR_FROM_FL_MM,
                           CALRARIO_F,
                           CALRARIO_TRL_F,
                           SAFE_F,
                           CNTY_PLATE_TYPE,
                           NEW_PLATE_F,
                           NEW_STKR_F,
                           PERSONALIZED_F,
                           MFRM_UPDT_F,
                           MFRM_PAY_ID,
                           OLD_MFRM_PAY_ID,
                           DISTINCTIVE_TAG_F,
                           ADVALOREM_F,
                           SALES_TAX_F,
                           NON_USE_F,
                           CITATION_F,
                           WGT_INCRS_F,
                           CHNG_OWNER_F,
                           OTHER_DOC_F,
                           VEH_USED_F,
                           TFR_180_DAY_F,
                           CAB_CARD_RETURN_F,
                           TFR_PLATE_NBR,
                           TFR_FROM_AC_NBR,
                           TFR_FROM_FL_NBR,
                           TFR_FROM_SUP_NBR,
                           CNTY_PLATE_NBR,
                           TMP_AUTH_DAYS_NBR,
                           CREDIT_MM_NBR,
                           SRVC_TYPE_IND,
                           RALROREL_SPECIAL_TRK_IND,
                           DEL_REASON_IND,
                           VEH_SUP_EFF_DT,
                           DELETE_DT,
                           CREATE_TS,
                           CREATE_USERID,
                           LAST_UPD_TS,
                           LAST_UPD_USERID,
                           SEQ_NBR,
                           REG_ID,
                           MCO_F,
                           OVERRIDE_F,
                           MORE_DOC_F,
                           MCS_COMMENT,
                           SHORT_TERM_LEASE_F,
                           FEE_COMP_IND,
                           OTHER_STATE_PLATE_NBR,
                           OTHER_STATE_EXP_DT,
                           BCK_FEE_PENALTY_DT,
                           BACK_WEIGHT_Q,
                           BACK_MONTH_Q,
                           REG_EXP_CCYYMM,
                           REG_MONTH_Q,
                           CNTY_WGT,
                           TRL_FEE_INV_DT,
                           LESSEE_CUSTOMER,
                           LATE_PEN_F,
                           OFFICE_ID,
                           EXISTING_PLATE_F,
                           EXISTING_PLATE_NBR,
                           FOR_REPORTING,
                           WAIVE_F,
                           CHRG_RPL_VEH_PER_IND,
                           STKR_FEE_OVERRIDE_F,
                           HVUT_TYPE,
                           PLATE_FEE_OVERRIDE_F,
                           CAB_CARD_FEE_OVERRIDE_F,
                           STKR_ASSIGN_F,
                           TEMP_AUTH_FEE_OVERRIDE_F,
                           CNTY_USE_TAX_EXEMPTION_F,
                           TAX_ADJ_AMT,
                           CNTY_CREDIT_CON_AMT,
                           REFUND_IND,
                           PLATE_RETURN_DT,
                           LIEN_HOLDER,
                           WORKSTATION_ID,
                           CNTY_CREDIT_AMT,
                           HORSE_POWER,
                           LUGGAGE_F, 
                           VIN_OVERRIDE_F,
                           LEASE_TYPE,
                           CNTY_PLATE_EXP_DT,
                           CNTY_STATE_CREDIT_AMT,
                           CNTY_STATE_CREDIT_CON_AMT,
                           CNTY_STATE_AMT,
                           CNTY_FEE,
                           CALRARIO_SPTRUCK_F,
                           PURCH_DT_WITHIN_SUP_EFF_MMYY,
                           BASE_JUR_CREDIT_WAIVE_F,
                            VEH_INSP_FEE_AMT,
                           ORI_VEH_INSP_FEE_AMT,
                           VEH_INSP_FEE_AMT_OVERRIDE_F,
                           VEH_RINS_FEE_AMT,
                           ORI_VEH_RINS_FEE_AMT,
                           VEH_RINS_FEE_AMT_OVERRIDE_F,
                           VEH_LATE_INSP_FEE_AMT,
                           ORI_VEH_LATE_INSP_FEE_AMT,
                           VEH_LATE_INSP_FEE_AMT_OVERRIDE_F,
                           VEH_PARKING_FEE_AMT,
                           MLG,
                           MLG_TYPE_IND,
                           COUNTY_CD,
                           HIGHWAY_DIST_CD,
                           OPERATION_TYPE_CD,REMANUFACTURE_F,ACTUAL_MLG_VERIFIED_F,
PERMIT_NUMBER,
PERMIT_CREDIT_AMT,
PERMIT_ISSUE_DATE,
PERMIT_CREDIT_CON_AMT,
PORT_LOCATION,
BADGE_NBR,
MCS150_F,
PVT_DEALER_F,
DEALER_NAME,
DEALER_PLATE_STATE,
PURCH_LOC,
HST_SALES_TYPE_IND,
HST_NBR,
HST_SELL_DEALER_NBR,
HST_SELL_DEALER_OVR_NBR,
HST_BUYER_DEALER_NBR,
HST_BUYER_DEALER_OVR_NBR,
HST_EXEMPTION_CD,
TAXABLE_M,
CHRG_RPL_VEH_STKR_IND,CAB_CARD_COMMENT)
                  VALUES      (  
                @COR_UID,
                @ACCOUNT_NBR_IN,
				@FL_NBR_IN,
				@FL_EXP_CCYY_IN,
				@FL_EXP_MM_IN,
				@SUP_NBR_IN,
				@VEH_ID_IN,
				@VEH_SRVC_TS_IN,
				@SRVC_TRANS_ID_IN,
				@CAB_CARD_F_IN,
				@CAB_CARD_PRINT_F_IN,
				@INV_ASSIGN_F_IN,
				@ADM_F_IN,
				@TITLE_F_IN,
				@TMP_AUTH_F_IN,
				@FED_VEH_USE_TAX_F_IN,
				@CHNG_SUP_EFF_DT_F_IN,
				@PLATE_RETURN_F_IN,
				@TFR_PLATE_TYPE_IN,
				@TFR_PLATE_CCYY_IN,
				@TFR_FROM_FL_CCYY_IN,
				@TFR_FROM_FL_MM_IN,
				@CALRARIO_F_IN,
				@CALRARIO_TRL_F_IN,
				@SAFE_F_IN,
				@CNTY_PLATE_TYPE_IN,
				@NEW_PLATE_F_IN,
				@NEW_STKR_F_IN,
				@PERSONALIZED_F_IN,
				@MFRM_UPDT_F_IN,
				@MFRM_PAY_ID_IN,
				@OLD_MFRM_PAY_ID_IN,
				@DISTINCTIVE_TAG_F_IN,
				@ADVALOREM_F_IN,
				@SALES_TAX_F_IN,
				@NON_USE_F_IN,
				@CITATION_F_IN,
				@WGT_INCRS_F_IN,
				@CHNG_OWNER_F_IN,
				@OTHER_DOC_F_IN,
				@VEH_USED_F_IN,
				@TFR_180_DAY_F_IN,
				@CAB_CARD_RETURN_F_IN,
				@TFR_PLATE_NBR_IN,
				@TFR_FROM_AC_NBR_IN,
				@TFR_FROM_FL_NBR_IN,
				@TFR_FROM_SUP_NBR_IN,
				@CNTY_PLATE_NBR_IN,
				@TMP_AUTH_DAYS_NBR_IN,
				@CREDIT_MM_NBR_IN,
				@SRVC_TYPE_IND_IN,
				@RALROREL_SPECIAL_TRK_IND_IN,
				@DEL_REASON_IND_IN,
				@VEH_SUP_EFF_DT_IN,
				@DELETE_DT_IN,
				@CREATE_TS_IN,
				@CREATE_USERID_IN,
				@LAST_UPD_TS_IN,
				@LAST_UPD_USERID_IN,
				@SEQ_NBR_IN,
				@REG_ID_IN,
				@MCO_F_IN,
				@OVERRIDE_F_IN,
				@MORE_DOC_F_IN,
				@MCS_COMMENT_IN,
				@SHORT_TERM_LEASE_F_IN,
				@FEE_COMP_IND_IN,
				@OTHER_STATE_PLATE_NBR_IN,
				@OTHER_STATE_EXP_DT_IN,
				@BCK_FEE_PENALTY_DT_IN,
				@BACK_WEIGHT_Q_IN,
				@BACK_MONTH_Q_IN,
				@REG_EXP_CCYYMM_IN,
				@REG_MONTH_Q_IN,
				@CNTY_WGT_IN,
				@TRL_FEE_INV_DT_IN,
				@LESSEE_CUSTOMER_IN,
				@LATE_PEN_F_IN,
				@OFFICE_ID,
				@EXISTING_PLATE_F,
				@EXISTING_PLATE_NBR,
				@FOR_REPORTING,
				@WAIVE_F,
				@CHRG_RPL_VEH_PER_IND,
				@STKR_FEE_OVERRIDE_F,
				@HVUT_TYPE,
				@PLATE_FEE_OVERRIDE_F,
				@CAB_CARD_FEE_OVERRIDE_F,
				@STKR_ASSIGN_F,
				@TEMP_AUTH_FEE_OVERRIDE_F,
				@CNTY_USE_TAX_EXEMPTION_F,
				@TAX_ADJ_AMT,
				@CNTY_CREDIT_CON_AMT,
				@REFUND_IND,
				@PLATE_RETURN_DT,
				@LIEN_HOLDER,
                @WORKSTATION_ID, 
                @CNTY_CREDIT_AMT,
                @HORSE_POWER,
                @LUGGAGE_F,
                @VIN_OVERRIDE_F,
                @LEASE_TYPE,
                @CNTY_PLATE_EXP_DT,
                @CNTY_STATE_CREDIT_AMT,
                @CNTY_STATE_CREDIT_CON_AMT,
                @CNTY_STATE_AMT,
                @CNTY_FEE,
                @CALRARIO_SPTRUCK_F,
                @PURCH_DT_WITHIN_SUP_EFF_MMYY,
                @BASE_JUR_CREDIT_WAIVE_F,
                @VEH_INSP_FEE_AMT,
                @ORI_VEH_INSP_FEE_AMT,
                @VEH_INSP_FEE_AMT_OVERRIDE_F,
                @VEH_RINS_FEE_AMT,
                @ORI_VEH_RINS_FEE_AMT,
                @VEH_RINS_FEE_AMT_OVERRIDE_F,
                @VEH_LATE_INSP_FEE_AMT,
                @ORI_VEH_LATE_INSP_FEE_AMT,
                @VEH_LATE_INSP_FEE_AMT_OVERRIDE_F,
                @VEH_PARKING_FEE_AMT,
                @MLG,
                @MLG_TYPE_IND,
                @COUNTY_CD,
                @HIGHWAY_DIST_CD,
                @OPERATION_TYPE_CD,@REMANUFACTURE_F,@ACTUAL_MLG_VERIFIED_F,@PERMIT_NUMBER,@PERMIT_CREDIT_AMT,@PERMIT_ISSUE_DATE,@PERMIT_CREDIT_CON_AMT,
                @PORT_LOCATION,
                @BADGE_NBR,
@MCS150_F,
@PVT_DEALER_F,
@DEALER_NAME,
@DEALER_PLATE_STATE,
@PURCH_LOC,
@HST_SALES_TYPE_IND,
@HST_NBR,
@HST_SELL_DEALER_NBR,
@HST_SELL_DEALER_OVR_NBR,
@HST_BUYER_DEALER_NBR,
@HST_BUYER_DEALER_OVR_NBR,
@HST_EXEMPTION_CD,
@TAXABLE_M,
@CHRG_RPL_VEH_STKR_IND,@CAB_CARD_COMMENT_IN)";

        private static String SQL_UP_COR_VEH_SUP =
$@"UPDATE {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP
                  SET    ADM_F = @ADM_F_IN,
                        ADVALOREM_F = @ADVALOREM_F_IN,
                        BACK_MONTH_Q = @BACK_MONTH_Q_IN,
                        BACK_WEIGHT_Q = @BACK_WEIGHT_Q_IN,
                        BCK_FEE_PENALTY_DT = @BCK_FEE_PENALTY_DT_IN,
                        CAB_CARD_F = @CAB_CARD_F_IN,
                        CAB_CARD_PRINT_F = @CAB_CARD_PRINT_F_IN,
                        CAB_CARD_RETURN_F = @CAB_CARD_RETURN_F_IN,                                                
                        CHRG_RPL_VEH_PER_IND= @CHRG_RPL_VEH_PER_IND,
                        STKR_FEE_OVERRIDE_F= @STKR_FEE_OVERRIDE_F,
                        CHNG_OWNER_F = @CHNG_OWNER_F_IN,
                        CITATION_F = @CITATION_F_IN,
                        CNTY_PLATE_NBR = @CNTY_PLATE_NBR_IN,
                        CNTY_PLATE_TYPE = @CNTY_PLATE_TYPE_IN,
                        CNTY_WGT = @CNTY_WGT_IN,
                        CALRARIO_F = @CALRARIO_F_IN,
                        CALRARIO_TRL_F = @CALRARIO_TRL_F_IN,
                        CREATE_TS = @CREATE_TS_IN,
                        CREATE_USERID = @CREATE_USERID_IN,
                        CREDIT_MM_NBR = @CREDIT_MM_NBR_IN,
                        DEL_REASON_IND = @DEL_REASON_IND_IN,
                        DELETE_DT = @DELETE_DT_IN,
                        DISTINCTIVE_TAG_F = @DISTINCTIVE_TAG_F_IN,
                        EXISTING_PLATE_F = @EXISTING_PLATE_F,
                        EXISTING_PLATE_NBR = @EXISTING_PLATE_NBR,
                        FED_VEH_USE_TAX_F = @FED_VEH_USE_TAX_F_IN,
                        FEE_COMP_IND = @FEE_COMP_IND_IN,
                        FOR_REPORTING = @FOR_REPORTING,
                        INV_ASSIGN_F = @INV_ASSIGN_F_IN,
                        LAST_UPD_TS = @LAST_UPD_TS_IN,
                        LAST_UPD_USERID = @LAST_UPD_USERID_IN,
                        LATE_PEN_F = @LATE_PEN_F_IN,
                        LESSEE_CUSTOMER = @LESSEE_CUSTOMER_IN,
                        MCO_F = @MCO_F_IN,
                        MCS_COMMENT = @MCS_COMMENT_IN,
                        CHNG_SUP_EFF_DT_F = @CHNG_SUP_EFF_DT_F,
                        MFRM_PAY_ID = @MFRM_PAY_ID_IN,
                        MFRM_UPDT_F = @MFRM_UPDT_F_IN,
                        MORE_DOC_F = @MORE_DOC_F_IN,
                        NEW_PLATE_F = @NEW_PLATE_F_IN,
                        NEW_STKR_F = @NEW_STKR_F_IN,
                        NON_USE_F = @NON_USE_F_IN,
                        OFFICE_ID = @OFFICE_ID,
                        OLD_MFRM_PAY_ID = @OLD_MFRM_PAY_ID_IN,
                        OTHER_DOC_F = @OTHER_DOC_F_IN,
                        OTHER_STATE_EXP_DT = @OTHER_STATE_EXP_DT_IN,
                        OTHER_STATE_PLATE_NBR = @OTHER_STATE_PLATE_NBR_IN,
                        OVERRIDE_F = @OVERRIDE_F_IN,
                        PERSONALIZED_F = @PERSONALIZED_F_IN,
                        PLATE_RETURN_F = @PLATE_RETURN_F_IN,
                        REG_EXP_CCYYMM = @REG_EXP_CCYYMM_IN,
                        REG_ID = @REG_ID_IN,
                        REG_MONTH_Q = @REG_MONTH_Q_IN,
                        SAFE_F = @SAFE_F_IN,
                        SALES_TAX_F = @SALES_TAX_F_IN,
                        SEQ_NBR = @SEQ_NBR_IN,
                        SHORT_TERM_LEASE_F = @SHORT_TERM_LEASE_F_IN,
                        SRVC_TRANS_ID = @SRVC_TRANS_ID_IN,
                        SRVC_TYPE_IND = @SRVC_TYPE_IND_IN,
                        TFR_180_DAY_F = @TFR_180_DAY_F_IN,
                        TFR_FROM_AC_NBR = @TFR_FROM_AC_NBR_IN,
                        TFR_FROM_FL_CCYY = @TFR_FROM_FL_CCYY_IN,
                        TFR_FROM_FL_MM = @TFR_FROM_FL_MM_IN,
                        TFR_FROM_FL_NBR = @TFR_FROM_FL_NBR_IN,
                        TFR_FROM_SUP_NBR = @TFR_FROM_SUP_NBR_IN,
                        TFR_PLATE_CCYY = @TFR_PLATE_CCYY_IN,
                        TFR_PLATE_NBR = @TFR_PLATE_NBR_IN,
                        TFR_PLATE_TYPE = @TFR_PLATE_TYPE_IN,
                        TITLE_F = @TITLE_F_IN,
                        TMP_AUTH_DAYS_NBR = @TMP_AUTH_DAYS_NBR_IN,
                        TMP_AUTH_F = @TMP_AUTH_F_IN,
                        TRL_FEE_INV_DT = @TRL_FEE_INV_DT_IN,
                        RALROREL_SPECIAL_TRK_IND = @RALROREL_SPECIAL_TRK_IND_IN,
                        VEH_SRVC_TS = @VEH_SRVC_TS_IN,
                        VEH_SUP_EFF_DT = @VEH_SUP_EFF_DT_IN,
                        VEH_USED_F = @VEH_USED_F_IN,
                        WAIVE_F = @WAIVE_F,
                        WGT_INCRS_F = @WGT_INCRS_F_IN,
                        HVUT_TYPE = @HVUT_TYPE,
                        PLATE_FEE_OVERRIDE_F = @PLATE_FEE_OVERRIDE_F,
                        CAB_CARD_FEE_OVERRIDE_F = @CAB_CARD_FEE_OVERRIDE_F,
                        STKR_ASSIGN_F = @STKR_ASSIGN_F,
                        TEMP_AUTH_FEE_OVERRIDE_F = @TEMP_AUTH_FEE_OVERRIDE_F,
                        CNTY_USE_TAX_EXEMPTION_F = @CNTY_USE_TAX_EXEMPTION_F,
                        TAX_ADJ_AMT = @TAX_ADJ_AMT,
                        CNTY_CREDIT_CON_AMT = @CNTY_CREDIT_CON_AMT,
                        REFUND_IND = @REFUND_IND,
                        PLATE_RETURN_DT = @PLATE_RETURN_DT,
                        LIEN_HOLDER = @LIEN_HOLDER,
                        WORKSTATION_ID= @WORKSTATION_ID,
                        CNTY_CREDIT_AMT= @CNTY_CREDIT_AMT,
                        HORSE_POWER=@HORSE_POWER,
                        LUGGAGE_F=@LUGGAGE_F,
                        VIN_OVERRIDE_F=@VIN_OVERRIDE_F, 
                        LEASE_TYPE=@LEASE_TYPE,
                        PURCH_DT_WITHIN_SUP_EFF_MMYY=@PURCH_DT_WITHIN_SUP_EFF_MMYY,
                        BASE_JUR_CREDIT_WAIVE_F=@BASE_JUR_CREDIT_WAIVE_F,
                    VEH_INSP_FEE_AMT=@VEH_INSP_FEE_AMT,
                   ORI_VEH_INSP_FEE_AMT=@ORI_VEH_INSP_FEE_AMT,
                   VEH_INSP_FEE_AMT_OVERRIDE_F=@VEH_INSP_FEE_AMT_OVERRIDE_F,
                   VEH_RINS_FEE_AMT=@VEH_RINS_FEE_AMT,
                   ORI_VEH_RINS_FEE_AMT=@ORI_VEH_RINS_FEE_AMT,
                   VEH_RINS_FEE_AMT_OVERRIDE_F=@VEH_RINS_FEE_AMT_OVERRIDE_F,
                   VEH_LATE_INSP_FEE_AMT=@VEH_LATE_INSP_FEE_AMT,
                   ORI_VEH_LATE_INSP_FEE_AMT=@ORI_VEH_LATE_INSP_FEE_AMT,
                   VEH_LATE_INSP_FEE_AMT_OVERRIDE_F=@VEH_LATE_INSP_FEE_AMT_OVERRIDE_F,
                   VEH_PARKING_FEE_AMT=@VEH_PARKING_FEE_AMT,
                   MLG=@MLG,
                   MLG_TYPE_IND=@MLG_TYPE_IND,
                   COUNTY_CD=@COUNTY_CD,
                   HIGHWAY_DIST_CD=@HIGHWAY_DIST_CD,
                   OPERATION_TYPE_CD=@OPERATION_TYPE_CD,
                   REMANUFACTURE_F=@REMANUFACTURE_F,ACTUAL_MLG_VERIFIED_F=@ACTUAL_MLG_VERIFIED_F
,PERMIT_NUMBER=@PERMIT_NUMBER,PERMIT_CREDIT_AMT=@PERMIT_CREDIT_AMT,PERMIT_ISSUE_DATE=@PERMIT_ISSUE_DATE,PERMIT_CREDIT_CON_AMT=@PERMIT_CREDIT_CON_AMT,
PORT_LOCATION=@PORT_LOCATION,
BADGE_NBR=@BADGE_NBR,
MCS150_F=@MCS150_F,
                                                            PVT_DEALER_F=@PVT_DEALER_F,
                                                            DEALER_NAME=@DEALER_NAME,
                                                            DEALER_PLATE_STATE=@DEALER_PLATE_STATE,
                                                            PURCH_LOC=@PURCH_LOC,
                                                            HST_SALES_TYPE_IND=@HST_SALES_TYPE_IND,
                                                            HST_NBR=@HST_NBR,
                                                            HST_SELL_DEALER_NBR=@HST_SELL_DEALER_NBR,
                                                            HST_SELL_DEALER_OVR_NBR=@HST_SELL_DEALER_OVR_NBR,
                                                            HST_BUYER_DEALER_NBR=@HST_BUYER_DEALER_NBR,
                                                            HST_BUYER_DEALER_OVR_NBR=@HST_BUYER_DEALER_OVR_NBR,
                                                            HST_EXEMPTION_CD=@HST_EXEMPTION_CD,
                                                            CHRG_RPL_VEH_STKR_IND=@CHRG_RPL_VEH_STKR_IND,
                                                            TAXABLE_M=@TAXABLE_M
                  WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN
                         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN
                         AND FL_EXP_MM = @FL_EXP_MM_IN
                         AND FL_NBR = @FL_NBR_IN
                         AND SUP_NBR = @SUP_NBR_IN
                         AND COR_UID = @COR_UID
                         AND VEH_ID = @VEH_ID_IN 
                  ";

        private static String SQL_DEL_COR_VEH_SUP =
$@" DELETE FROM {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP 
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                     AND FL_NBR = @FL_NBR_IN  
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                     AND FL_EXP_MM = @FL_EXP_MM_IN  
                     And SUP_NBR = @SUP_NBR_IN  
                     AND COR_UID = @COR_UID_IN  
                     AND VEH_ID = @VEH_ID_IN ";

        /// <summary>
        /// Leaves out both SUP_NBR and VEH_ID from the filter. It therefore removes every
        /// supplement row of every vehicle this correction holds for the given account, fleet and
        /// expiry year and month. For example, a correction with supplements 1 to 3 across ten
        /// vehicles loses all those rows at once. The filter is the same as in
        /// SQL_FETCH_CORR_SUPPLEMENT_DETAILS, so that query shows exactly which rows this delete
        /// will remove.
        /// </summary>
        private static String SQL_DEL_COR_VEH_SUP_DETAILS =
$@" DELETE FROM {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP 
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
             AND FL_NBR = @FL_NBR_IN  
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
             AND FL_EXP_MM = @FL_EXP_MM_IN  
             AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Reads rows by the same seven key columns as SQL_DEL_COR_VEH_SUP, and it takes the same
        /// parameter names. That lets one parameter set both load a row and delete it. SELECT *
        /// returns the columns in the table's own order, so readers should fetch values by column
        /// name, not by position.
        /// </summary>
        private static String SQL_GET_COR_VEH_SUP =
$@" SELECT * FROM {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP 
                     WHERE  
                     ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                     AND FL_NBR = @FL_NBR_IN  
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                     AND FL_EXP_MM = @FL_EXP_MM_IN  
                     And SUP_NBR = @SUP_NBR_IN  
                     AND COR_UID = @COR_UID_IN  
                     AND VEH_ID = @VEH_ID_IN ";

        /// <summary>
        /// Returns all supplements and all vehicles of one correction for the given account, fleet
        /// and expiry year and month. It does not filter on service type, so deleted or transferred
        /// vehicle rows are included too. It matches the same rows as SQL_DEL_COR_VEH_SUP_DETAILS.
        /// </summary>
        private static String SQL_FETCH_CORR_SUPPLEMENT_DETAILS =
$@" SELECT * 
               FROM {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP 
               WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                  AND FL_NBR = @FL_NBR_IN  
                  AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                  AND FL_EXP_MM = @FL_EXP_MM_IN 
                  AND COR_UID = @COR_UID_IN ";

        private static String E_GET_SUPPLEMENT_lIST =
$@"SELECT DISTINCT SUP_NBR
                    FROM {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP
                    WHERE (ACCOUNT_NBR=@ACCOUNT_NBR_IN
                           AND FL_NBR=@FL_NBR_IN
                           AND FL_EXP_CCYY=@FL_EXP_CCYY_IN
                           AND FL_EXP_MM=@FL_EXP_MM_IN
                           AND SUP_NBR>=@SUP_NBR_IN
                           AND COR_UID=@COR_UID_IN)";

        /// <summary>
        /// Lists every vehicle row of one supplement in the correction, apart from six service
        /// types. Under SQL NOT IN rules, a row whose SRVC_TYPE_IND is NULL is also left out. This
        /// exclusion list holds DEV but not AFF. The WITHOUT_SUP statement below holds AFF but not
        /// DEV, so the two can return different vehicles for the same supplement.
        /// </summary>
        private static String SQL_GET_VEH_SUP_FOR_AUD_ERR_COR_TRANSMITTAL =
        $@"SELECT *
          FROM 
          {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP 
          WHERE 
              SRVC_TYPE_IND NOT IN ('CVN',
                                    'RCC',
                                    'RST',
                                    'RTG',
                                    'CFN',
                                    'DEV') 
              AND ACCOUNT_NBR = @ACCOUNT_NBR_IN 
              AND FL_NBR = @FL_NBR_IN 
              AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
              AND FL_EXP_MM = @FL_EXP_MM_IN 
              AND SUP_NBR = @SUP_NBR_IN 
              AND COR_UID = @COR_UID_IN ";

        private static String SQL_FETCH_VEH_ID_DETAILS =
        $@" SELECT *  FROM {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP 
            WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
            AND FL_NBR = @FL_NBR_IN  
            AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
            AND FL_EXP_MM = @FL_EXP_MM_IN  
            AND SUP_NBR > @SUP_NBR_IN  
            AND VEH_ID = @VEH_ID_IN  
            AND COR_UID = @COR_UID_IN ";

        private static String SQL_DEL_COR_SUP =
$@" DELETE FROM {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP 
         WHERE  
         ACCOUNT_NBR = @ACCOUNT_NBR_IN  
         AND FL_NBR = @FL_NBR_IN  
         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
         AND FL_EXP_MM = @FL_EXP_MM_IN  
         AND SUP_NBR >= @OLD_SUP_NBR  
         AND SUP_NBR <= @NEW_SUP_NBR  
         AND COR_UID = @COR_UID ";

        /// <summary>
        /// For each vehicle of the correction, the inner query finds the highest supplement number
        /// among that vehicle's rows outside the excluded service types. The outer query returns
        /// the row at that number, as long as it also passes the same exclusion. For example, a
        /// vehicle with a normal row in supplement 1 and an RCC row in supplement 3 yields its
        /// supplement-1 row. A vehicle whose rows are all excluded gets a NULL maximum and does not
        /// appear. All parameters here lack the _IN suffix.
        /// </summary>
        private static String SQL_GET_VEH_SUP_FOR_AUD_ERR_COR_TRANSMITTAL_WITHOUT_SUP =
       $@"SELECT A.* 
        FROM 
        {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP A 
        WHERE 
            A.SRVC_TYPE_IND NOT IN ('CVN',
                                  'RCC',
                                  'RST',
                                  'RTG',
                                  'AFF',                                  
                                  'CFN') 
            AND A.ACCOUNT_NBR = @ACCOUNT_NBR 
            AND A.FL_NBR = @FL_NBR 
            AND A.FL_EXP_CCYY = @FL_EXP_CCYY 
            AND A.FL_EXP_MM = @FL_EXP_MM 
            AND A.COR_UID = @COR_UID
            AND A.SUP_NBR IN (
                 SELECT MAX(SUP_NBR) 
                FROM {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP B 
                        WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR 
                        AND A.FL_NBR = B.FL_NBR 
                        AND A.FL_EXP_CCYY = B.FL_EXP_CCYY 
                        AND A.FL_EXP_MM = B.FL_EXP_MM 
                        AND A.COR_UID = B.COR_UID 
                        AND A.VEH_ID = B.VEH_ID
                        AND B.SRVC_TYPE_IND NOT IN ('CVN',
                                  'RCC',
                                  'RST',
                                  'RTG',
                                  'AFF',                                  
                                  'CFN') 
                     ) ";

        private static String SQL_DEL_COR_SUP_NEW =
       $@"DELETE FROM {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP 
            WHERE ACCOUNT_NBR = @ACCOUNT_NBR 
                     AND FL_NBR = @FL_NBR 
                     AND FL_EXP_CCYY = @FL_EXP_CCYY 
                     AND FL_EXP_MM = @FL_EXP_MM 
                     AND SUP_NBR >= @OLD_SUP_NBR
                     AND SUP_NBR <= @NEW_SUP_NBR
                     AND COR_UID = @COR_UID 
                     AND VEH_ID IN (select VEH_ID from {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP
                                        where	COR_UID = @COR_UID_OLD	 
                                        and SRVC_TYPE_IND in ('DEV','AXF'))";

        /// <summary>
        /// Vehicle rows are matched on both VEH_ID and SEQ_NBR, so only the vehicle version
        /// referenced by the supplement row joins. The body-style list is turned into literal SQL
        /// text once, when the class is first initialised. A later change to
        /// PowerUnitFleetBodyTypes does not reach this string until the process restarts. FL_EXP_MM
        /// is not part of the filter, so rows of the same expiry year and every month match. The
        /// joins to R and V also compare COR_UID.
        /// </summary>
        private static String FETCH_VEHICLE_FOR_CENSUS_FAIL_EOD =
       $@"Select vs.* from {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP vs, {SCHEMA_TRANS}.MCS_IR_COR_REG r, {SCHEMA_TRANS}.MCS_IR_COR_VEH v
        where vs.reg_id=r.reg_id 
        and vs.cor_uid=r.cor_uid 
        and vs.cor_uid=v.cor_uid 
        and vs.veh_id=v.veh_id 
        and vs.seq_nbr=v.seq_nbr 
        and v.body_style_ind in ({Utility.Standard.Util.StringUtil.getCommaSeparatedStringFromArray(Utility.Standard.Util.Constants.PowerUnitFleetBodyTypes.ToArray())}) 
        and vs.srvc_type_ind not in ('DEV', 'AXF')        
        and vs.account_nbr= @Account_nbr 
        and vs.fl_nbr= @Fl_nbr 
        and vs.fl_exp_ccyy= @Fl_exp_ccyy 
        and vs.sup_nbr= @Sup_nbr 
                 and vs.cor_uid = @Cor_uid ";

        private static String FETCH_VEHICLE_FOR_CENSUS_FAIL_BYUSDOT_EOD =
       $@"Select vs.* from {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP vs, {SCHEMA_TRANS}.MCS_IR_COR_REG r, {SCHEMA_TRANS}.MCS_IR_COR_VEH v
        where vs.reg_id=r.reg_id 
        and vs.cor_uid=r.cor_uid 
        and vs.cor_uid=v.cor_uid 
        and vs.veh_id=v.veh_id 
        and vs.seq_nbr=v.seq_nbr 
        and v.body_style_ind in ({Utility.Standard.Util.StringUtil.getCommaSeparatedStringFromArray(Utility.Standard.Util.Constants.PowerUnitFleetBodyTypes.ToArray())}) 
        and vs.srvc_type_ind not in ('DEV', 'AXF')         
        and vs.account_nbr= @Account_nbr 
        and vs.fl_nbr= @Fl_nbr 
        and vs.fl_exp_ccyy= @Fl_exp_ccyy 
        and vs.sup_nbr= @Sup_nbr 
                 and vs.cor_uid = @Cor_uid ";

        /// <summary>
        /// This string filters the same rows as the census statements, with the service-type
        /// condition placed before the body-style list. Like them, it has no FL_EXP_MM filter and
        /// matches COR_UID on R and V.
        /// </summary>
        private static String FETCH_VEHICLE_FOR_CARRIER_SAFETY_FAIL_EOD =
         $@"Select vs.* from {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP vs, {SCHEMA_TRANS}.MCS_IR_COR_REG r, {SCHEMA_TRANS}.MCS_IR_COR_VEH v
                 where vs.reg_id=r.reg_id
                 and vs.cor_uid=r.cor_uid
                 and vs.cor_uid=v.cor_uid
                 and vs.veh_id=v.veh_id 
                 and vs.seq_nbr=v.seq_nbr 
                 and vs.srvc_type_ind not in ('DEV','AXF') 
                 and v.body_style_ind in ({Utility.Standard.Util.StringUtil.getCommaSeparatedStringFromArray(Utility.Standard.Util.Constants.PowerUnitFleetBodyTypes.ToArray())}) 
                  and vs.account_nbr= @Account_nbr 
                 and vs.fl_nbr= @Fl_nbr 
                 and vs.fl_exp_ccyy= @Fl_exp_ccyy 
                 and vs.sup_nbr= @Sup_nbr 
                 and vs.cor_uid = @Cor_uid "; 

        /// <summary>
        /// As in the EOD census and safety statements, COR_UID is matched across all three tables.
        /// A registration or vehicle row belonging to another correction cannot join. FL_EXP_MM is
        /// still not filtered. The parameters carry no _IN suffix, so bound names must match
        /// exactly.
        /// </summary>
        private static String FETCH_VEHICLE_FOR_CARRIER_TYPE_STATUS_INTRASTATE =
        $@"SELECT VS.*
                FROM {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP VS,
                  {SCHEMA_TRANS}.MCS_IR_COR_REG R,
                  {SCHEMA_TRANS}.MCS_IR_COR_VEH V
                 
                WHERE VS.REG_ID           =R.REG_ID
                AND VS.VEH_ID             =V.VEH_ID
                AND VS.SEQ_NBR            =V.SEQ_NBR              
                AND V.BODY_STYLE_IND IN ({Utility.Standard.Util.StringUtil.getCommaSeparatedStringFromArray(Utility.Standard.Util.Constants.PowerUnitFleetBodyTypes.ToArray())})
                AND VS.SRVC_TYPE_IND NOT IN ('DEV', 'AXF')
                AND VS.COR_UID            = V.COR_UID
                AND VS.COR_UID            = R.COR_UID
                AND VS.ACCOUNT_NBR        = @ACCOUNT_NBR
                AND VS.FL_NBR             = @FL_NBR
                AND VS.FL_EXP_CCYY        = @FL_EXP_CCYY
                AND VS.SUP_NBR            = @SUP_NBR
                AND VS.COR_UID            = @COR_UID ";

        /// <summary>
        /// Returns one vehicle's rows at its highest supplement number within the account, fleet,
        /// expiry year and month, and correction. For example, supplements 1, 2 and 4 give the rows
        /// of 4. In the outer query the columns without a qualifier refer to A, the only table
        /// there. In the subquery they refer to the inner table, which is correlated to A on all
        /// six columns. Service type is not filtered, so the latest row is returned even when it is
        /// a deletion or a transfer.
        /// </summary>
        private static String SQL_FETCH_VEH_SUP_WTH_MAX_SUP_NO = 
                                                                $@"SELECT A.*
                                                            FROM {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP A
                                                            WHERE  A.VEH_ID = @VEH_ID_IN
                                                                    AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                                                                    AND FL_NBR = @FL_NBR_IN
                                                                    AND FL_EXP_CCYY = @FL_EXP_CCYY_IN
                                                                    AND FL_EXP_MM = @FL_EXP_MM_IN
                                                                    AND COR_UID = @COR_UID_IN
                                                                    AND A.SUP_NBR IN (SELECT Max(SUP_NBR)
                                                                                        FROM   {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP
                                                                                        WHERE  VEH_ID = A.VEH_ID
                                                                                            AND ACCOUNT_NBR = A.ACCOUNT_NBR
                                                                                            AND FL_NBR = A.FL_NBR
                                                                                            AND FL_EXP_CCYY = A.FL_EXP_CCYY
                                                                                            AND FL_EXP_MM = A.FL_EXP_MM
                                                                                            AND COR_UID = A.COR_UID) ";

        /// <summary>
        /// Counts rows in the regular tables MCS_IR_VEH_SUP and MCS_IR_SUP, not the correction
        /// tables, and takes no correction UID. It includes supplements at or after the given
        /// number. It leaves out the service types AXF, VCF and AFF. It also leaves out a DEV row
        /// only when its supplement type is RWC. Under SQL NULL rules, a row whose SRVC_TYPE_IND is
        /// NULL fails the NOT IN test and is not counted. The count is returned in a column named
        /// CNT.
        /// </summary>
        private static String SQL_FETCH_VEHICLE_COUNT =
        $@"SELECT Count(*) AS CNT
           FROM   {SCHEMA_TRANS}.MCS_IR_VEH_SUP VS,
                  {SCHEMA_TRANS}.MCS_IR_SUP S
           WHERE  VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                  AND VS.FL_NBR = @FL_NBR_IN
                  AND VS.FL_EXP_CCYY = @FL_EXP_CCYY_IN
                  AND VS.FL_EXP_MM = @FL_EXP_MM_IN
                  AND VS.SUP_NBR >= @SUP_NBR_IN
                  AND VS.ACCOUNT_NBR = S.ACCOUNT_NBR
                  AND VS.FL_NBR = S.FL_NBR
                  AND VS.FL_EXP_CCYY = S.FL_EXP_CCYY
                  AND VS.FL_EXP_MM = S.FL_EXP_MM
                  AND VS.SUP_NBR = S.SUP_NBR 
           
                  AND VS.SRVC_TYPE_IND NOT IN ('AXF',
                                           'VCF', 'AFF')
                  AND (S.SUP_TYPE_IND NOT IN ('RWC') OR VS.SRVC_TYPE_IND != 'DEV')";


        /// <summary>
        /// For each vehicle, returns the row at its highest supplement within the correction. The
        /// subquery is tied only to VEH_ID and COR_UID, so that maximum is taken over the vehicle's
        /// rows for all accounts, fleets and expiries. A vehicle therefore appears only when its
        /// top supplement falls in the requested account, fleet, year and month. For example, if
        /// its top row is supplement 4 of another fleet, it is left out here.
        /// </summary>
        private static String SQL_FETCH_CORR_SUPPLEMENT_DETAILS_FOR_AUDIT_INVOICE =
        $@"SELECT * 
               FROM {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP V
               WHERE V.ACCOUNT_NBR = @ACCOUNT_NBR_IN   
                  AND V.FL_NBR = @FL_NBR_IN   
                  AND V.FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                  AND V.FL_EXP_MM = @FL_EXP_MM_IN   
                  AND V.COR_UID = @COR_UID_IN
				  and V.SUP_NBR = (SELECT Max(V2.SUP_NBR)
                        FROM   {SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP V2
                        WHERE  V2.VEH_ID = V.VEH_ID
                               AND V2.COR_UID = V.COR_UID)";

        /// <summary>
        /// Joins the regular vehicle table, as A, to the correction supplement rows, as B, on both
        /// vehicle id and sequence number. A supplement row therefore finds only the vehicle
        /// version it refers to. SELECT * brings back the columns of both tables, so names they
        /// share, such as VEH_ID and SEQ_NBR, appear twice, and code that reads by name must not
        /// assume which copy it gets. The parameters carry no _IN suffix.
        /// </summary>
        private static String FETCH_VIN_ID =
                             $@"SELECT * FROM {SCHEMA_TRANS}.MCS_IR_VEH A,{SCHEMA_TRANS}.MCS_IR_COR_VEH_SUP B 
                                WHERE B.ACCOUNT_NBR = @ACCOUNT_NBR 
                                AND B.FL_NBR = @FL_NBR 
                                AND B.FL_EXP_CCYY = @FL_EXP_CCYY
                                AND B.FL_EXP_MM = @FL_EXP_MM 
								AND A.VEH_ID = B.VEH_ID 
								AND A.SEQ_NBR = B.SEQ_NBR AND B.COR_UID= @COR_UID";

        
    }
}
