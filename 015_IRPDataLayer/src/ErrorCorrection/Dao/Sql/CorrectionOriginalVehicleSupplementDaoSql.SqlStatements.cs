/*
 * Holds the SQL text that the partial CorrectionOriginalVehicleSupplementDaoSql class runs against
 * MCS_IR_COR_ORI_VEH_SUP, the table of original vehicle supplement rows kept under a correction,
 * plus a few reads and joins of MCS_IR_VEH, MCS_IR_REG, MCS_IR_COR_ORI_REG and MCS_IR_COR_VEH_SUP.
 * Each statement is a private static string built once from a schema prefix joined to verbatim
 * SQL. The prefix is SCHEMA_TRANS, and SCHEMA in one join. The statements hold only named
 * placeholders, so the calling code must add a parameter for each name exactly as written. Most
 * queries narrow by account, fleet number, fleet expiry year and month, and correction id, while
 * single-row work uses the full seven-column key. Parameter naming is not uniform: some names
 * carry an _IN suffix and some do not, even within one statement.
 */
namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    using System.Data.SqlClient;

    using Utility.Standard.DataLayer.Abstract;

    using Utility.Standard.DataLayer;
    public partial class CorrectionOriginalVehicleSupplementDaoSql : BasicDao, CorrectionOriginalVehicleSupplementDao
    {
        #region SQL Statements

        /// <summary>
        /// Saves one original vehicle supplement row under a correction. Values are matched to
        /// columns by position, so any column added here needs its parameter at the same position
        /// in the values list. Parameter names are mixed. Those through LATE_PEN_F carry the _IN
        /// suffix, and every one from OFFICE_ID onward is named the same as its column. Callers
        /// must add each parameter under exactly these names. The row key is made up of COR_UID,
        /// ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR and VEH_ID, as the update and
        /// delete statements use.
        /// </summary>
        private static string SQL_IN_COR_ORI_VEH_SUP = @"Insert into " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SUP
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
                           HORSE_POWER,LUGGAGE_F , 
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
                            OPERATION_TYPE_CD,
                            REMANUFACTURE_F,ACTUAL_MLG_VERIFIED_F,
PERMIT_NUMBER,PERMIT_CREDIT_AMT,PERMIT_CREDIT_CON_AMT,PERMIT_ISSUE_DATE,
PORT_LOCATION,BADGE_NBR,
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
CHRG_RPL_VEH_STKR_IND

                            )
            values
            (   @COR_UID_IN,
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
                   @OPERATION_TYPE_CD,
                   @REMANUFACTURE_F,@ACTUAL_MLG_VERIFIED_F,
@PERMIT_NUMBER,@PERMIT_CREDIT_AMT,@PERMIT_CREDIT_CON_AMT,@PERMIT_ISSUE_DATE,
@PORT_LOCATION,@BADGE_NBR,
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
@CHRG_RPL_VEH_STKR_IND
                )";

        /// <summary>
        /// Overwrites every non-key column of one original supplement row, including CREATE_TS and
        /// CREATE_USERID, so callers must pass the stored creation values back in. Unlike the
        /// insert, all parameters here are named without the _IN suffix, including those in the
        /// WHERE clause. Three groups of columns that the insert writes are never changed here and
        /// keep their inserted values: the VEH_INSP, VEH_RINS, VEH_LATE_INSP and VEH_PARKING fee
        /// columns with their ORI_ and override columns, the PERMIT_ columns, and PORT_LOCATION and
        /// BADGE_NBR. The WHERE clause names all seven key columns, so at most the one matching row
        /// is changed. If no row matches, nothing is updated and no error is raised by the
        /// statement.
        /// </summary>
        private static string SQL_UP_COR_ORI_VEH_SUP = @"Update " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SUP
            set ADM_F = @ADM_F,
                                                             ADVALOREM_F = @ADVALOREM_F,
                                                             BACK_MONTH_Q = @BACK_MONTH_Q,
                                                             BACK_WEIGHT_Q = @BACK_WEIGHT_Q,
                                                             BCK_FEE_PENALTY_DT = @BCK_FEE_PENALTY_DT,
                                                             CAB_CARD_F = @CAB_CARD_F,
                                                             CAB_CARD_PRINT_F = @CAB_CARD_PRINT_F,
                                                             CAB_CARD_RETURN_F = @CAB_CARD_RETURN_F,
                                                             CHRG_RPL_VEH_PER_IND = @CHRG_RPL_VEH_PER_IND,
                                                             STKR_FEE_OVERRIDE_F = @STKR_FEE_OVERRIDE_F,
                                                             CHNG_OWNER_F = @CHNG_OWNER_F,
                                                             CITATION_F = @CITATION_F,
                                                             CNTY_PLATE_NBR = @CNTY_PLATE_NBR,
                                                             CNTY_PLATE_TYPE = @CNTY_PLATE_TYPE,
                                                             CNTY_WGT = @CNTY_WGT,
                                                             CALRARIO_F = @CALRARIO_F,
                                                             CALRARIO_TRL_F = @CALRARIO_TRL_F,
                                                             CREATE_TS = @CREATE_TS,
                                                             CREATE_USERID = @CREATE_USERID,
                                                             CREDIT_MM_NBR = @CREDIT_MM_NBR,
                                                             DEL_REASON_IND = @DEL_REASON_IND,
                                                             DELETE_DT = @DELETE_DT,
                                                             DISTINCTIVE_TAG_F = @DISTINCTIVE_TAG_F,
                                                             EXISTING_PLATE_F = @EXISTING_PLATE_F,
                                                             EXISTING_PLATE_NBR = @EXISTING_PLATE_NBR,
                                                             FED_VEH_USE_TAX_F = @FED_VEH_USE_TAX_F,
                                                             FEE_COMP_IND = @FEE_COMP_IND,
                                                             FOR_REPORTING = @FOR_REPORTING,
                                                             INV_ASSIGN_F = @INV_ASSIGN_F,
                                                             LAST_UPD_TS = @LAST_UPD_TS,
                                                             LAST_UPD_USERID = @LAST_UPD_USERID,
                                                             LATE_PEN_F = @LATE_PEN_F,
                                                             LESSEE_CUSTOMER = @LESSEE_CUSTOMER,
                                                             MCO_F = @MCO_F,
                                                             MCS_COMMENT = @MCS_COMMENT,
                                                             CHNG_SUP_EFF_DT_F = @CHNG_SUP_EFF_DT_F,
                                                             MFRM_PAY_ID = @MFRM_PAY_ID,
                                                             MFRM_UPDT_F = @MFRM_UPDT_F,
                                                             MORE_DOC_F = @MORE_DOC_F,
                                                             NEW_PLATE_F = @NEW_PLATE_F,
                                                             NEW_STKR_F = @NEW_STKR_F,
                                                             NON_USE_F = @NON_USE_F,
                                                             OFFICE_ID = @OFFICE_ID,
                                                             OLD_MFRM_PAY_ID = @OLD_MFRM_PAY_ID,
                                                             OTHER_DOC_F = @OTHER_DOC_F,
                                                             OTHER_STATE_EXP_DT = @OTHER_STATE_EXP_DT,
                                                             OTHER_STATE_PLATE_NBR = @OTHER_STATE_PLATE_NBR,
                                                             OVERRIDE_F = @OVERRIDE_F,
                                                             PERSONALIZED_F = @PERSONALIZED_F,
                                                             PLATE_RETURN_F = @PLATE_RETURN_F,
                                                             REG_EXP_CCYYMM = @REG_EXP_CCYYMM,
                                                             REG_ID = @REG_ID,
                                                             REG_MONTH_Q = @REG_MONTH_Q,
                                                             SAFE_F = @SAFE_F,
                                                             SALES_TAX_F = @SALES_TAX_F,
                                                             SEQ_NBR = @SEQ_NBR,
                                                             SHORT_TERM_LEASE_F = @SHORT_TERM_LEASE_F,
                                                             SRVC_TRANS_ID = @SRVC_TRANS_ID,
                                                             SRVC_TYPE_IND = @SRVC_TYPE_IND,
                                                             TFR_180_DAY_F = @TFR_180_DAY_F,
                                                             TFR_FROM_AC_NBR = @TFR_FROM_AC_NBR,
                                                             TFR_FROM_FL_CCYY = @TFR_FROM_FL_CCYY,
                                                             TFR_FROM_FL_MM = @TFR_FROM_FL_MM,
                                                             TFR_FROM_FL_NBR = @TFR_FROM_FL_NBR,
                                                             TFR_FROM_SUP_NBR = @TFR_FROM_SUP_NBR,
                                                             TFR_PLATE_CCYY = @TFR_PLATE_CCYY,
                                                             TFR_PLATE_NBR = @TFR_PLATE_NBR,
                                                             TFR_PLATE_TYPE = @TFR_PLATE_TYPE,
                                                             TITLE_F = @TITLE_F,
                                                             TMP_AUTH_DAYS_NBR = @TMP_AUTH_DAYS_NBR,
                                                             TMP_AUTH_F = @TMP_AUTH_F,
                                                             TRL_FEE_INV_DT = @TRL_FEE_INV_DT,
                                                             RALROREL_SPECIAL_TRK_IND = @RALROREL_SPECIAL_TRK_IND,
                                                             VEH_SRVC_TS = @VEH_SRVC_TS,
                                                             VEH_SUP_EFF_DT = @VEH_SUP_EFF_DT,
                                                             VEH_USED_F = @VEH_USED_F,
                                                             WAIVE_F = @WAIVE_F,
                                                             WGT_INCRS_F = @WGT_INCRS_F,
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
                                                             CNTY_PLATE_EXP_DT=@CNTY_PLATE_EXP_DT,
                                                             CNTY_STATE_CREDIT_AMT=@CNTY_STATE_CREDIT_AMT,
                                                             CNTY_STATE_CREDIT_CON_AMT=@CNTY_STATE_CREDIT_CON_AMT,
                                                             CNTY_STATE_AMT=@CNTY_STATE_AMT,
                                                             CNTY_FEE=@CNTY_FEE,
                                                             CALRARIO_SPTRUCK_F=@CALRARIO_SPTRUCK_F,
                                                             PURCH_DT_WITHIN_SUP_EFF_MMYY=@PURCH_DT_WITHIN_SUP_EFF_MMYY,
                                                             BASE_JUR_CREDIT_WAIVE_F=@BASE_JUR_CREDIT_WAIVE_F,
                                                             MLG=@MLG,
                                                             MLG_TYPE_IND=@MLG_TYPE_IND,
                                                             COUNTY_CD=@COUNTY_CD,
                                                             HIGHWAY_DIST_CD=@HIGHWAY_DIST_CD,
                                                             OPERATION_TYPE_CD=@OPERATION_TYPE_CD,
                                                            REMANUFACTURE_F=@REMANUFACTURE_F,
                                                            ACTUAL_MLG_VERIFIED_F=@ACTUAL_MLG_VERIFIED_F,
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
                                                            TAXABLE_M=@TAXABLE_M,
                                                            CHRG_RPL_VEH_STKR_IND=@CHRG_RPL_VEH_STKR_IND

            where ACCOUNT_NBR = @ACCOUNT_NBR
              and COR_UID = @COR_UID
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_EXP_MM = @FL_EXP_MM
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR
              and VEH_ID = @VEH_ID";


        /// <summary>
        /// Removes one row by the full seven-column key. If no row matches, it deletes nothing.
        /// </summary>
        private static string SQL_DEL_COR_ORI_VEH_SUP = @" DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SUP 
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                     AND FL_NBR = @FL_NBR_IN  
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                     AND FL_EXP_MM = @FL_EXP_MM_IN  
                     And SUP_NBR = @SUP_NBR_IN  
                     AND COR_UID = @COR_UID_IN  
                     AND VEH_ID = @VEH_ID_IN ";

        /// <summary>
        /// Reads one row by the full seven-column key, so at most one row comes back.
        /// </summary>
        private static string SQL_GET_COR_ORI_VEH_SUP = @" SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SUP 
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                     AND FL_NBR = @FL_NBR_IN  
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                     AND FL_EXP_MM = @FL_EXP_MM_IN  
                     AND SUP_NBR = @SUP_NBR_IN  
                     AND COR_UID = @COR_UID_IN  
                     AND VEH_ID = @VEH_ID_IN ";

        /// <summary>
        /// Removes every original supplement row of a correction across all accounts, fleets and
        /// vehicles. It is used when the whole correction is cleared.
        /// </summary>
        private static string SQL_DEL_COR_ORI_VEH_SUP_DETAILS = @" DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SUP WHERE COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Returns every vehicle in every supplement of one account, fleet and expiry for the
        /// correction. Because there is no SUP_NBR filter, all supplements are included.
        /// </summary>
        private static string SQL_FETCH_CORR_VEHI_SUPPLEMENT_DETAILS = @" SELECT * 
                 FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SUP 
                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                    AND FL_NBR = @FL_NBR_IN  
                    AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                    AND FL_EXP_MM = @FL_EXP_MM_IN  
                    AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Lists the unit number, plate, VIN and vehicle id of original supplement vehicles that
        /// are still open for correction. It joins on both VEH_ID and SEQ_NBR, so only the vehicle
        /// version stored with the supplement row matches, not every version of that vehicle. AXF
        /// and AFF service types are always excluded. A DEV row is kept only when its SUP_NBR is
        /// not 0. For example, DEV with supplement 0 is dropped and DEV with supplement 3 is kept.
        /// A vehicle is skipped once the same correction has a row for it in MCS_IR_COR_VEH_SUP.
        /// The query takes no parameters and is not limited to one account or correction. DISTINCT
        /// collapses rows that repeat across supplements or registrations.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_VEH_ERROR_CORRECTION = @" SELECT   DISTINCT	c.UNIT_NBR, c.PLATE_NBR, b.VIN_ID, b.VEH_ID  FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SUP A, " + SCHEMA_TRANS + @".MCS_IR_VEH B," + SCHEMA_TRANS + @".MCS_IR_REG C 
         WHERE A.VEH_ID = B.VEH_ID
         AND A.SEQ_NBR=B.SEQ_NBR
         AND A.REG_ID = C.REG_ID 
         AND A.SRVC_TYPE_IND NOT IN ('AXF','AFF')AND (A.SRVC_TYPE_IND NOT IN ('DEV') OR A.SUP_NBR != 0 )
         AND A.VEH_ID NOT IN (SELECT VEH_ID FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_SUP WHERE COR_UID=a.COR_UID)";

        /// <summary>
        /// Returns the newest stored version of one vehicle from MCS_IR_VEH, not from the
        /// correction table. The correlated subquery takes the largest SEQ_NBR among that vehicle's
        /// rows and keeps only the row carrying it. For example, if the vehicle has rows with
        /// SEQ_NBR 1, 2 and 5, only the row with 5 comes back. If no row has that VEH_ID the result
        /// is empty, and if two rows share the top SEQ_NBR both are returned. This differs from the
        /// vehicle join above, which matches the SEQ_NBR saved on the supplement row and so can
        /// return an older version.
        /// </summary>
        private static string SQL_GET_VEHICLE_DETAILS = @" SELECT A.* 
             FROM " + SCHEMA_TRANS + @".MCS_IR_VEH A 
             WHERE A.VEH_ID = @VEH_ID_IN 
                 AND A.SEQ_NBR =
                       ( SELECT MAX(B.SEQ_NBR) 
                         FROM " + SCHEMA_TRANS + @".MCS_IR_VEH B 
                         WHERE B.VEH_ID = A.VEH_ID)";

        /// <summary>
        /// Returns this vehicle's rows across all corrections and accounts. There is no correction
        /// filter, so rows from several corrections can come back.
        /// </summary>
        private static string SQL_FETCH_CORR_VEH_SUPP_DETAILS = @" SELECT * 
             FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SUP 
             WHERE VEH_ID = @VEH_ID_IN ";

        private static string SQL_FETCH_CORR_VEH_SUPP_DETAILS_CMV_AUD = @" SELECT * 
             FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SUP 
             WHERE VEH_ID = @VEH_ID_IN AND COR_UID = @COR_UID ";
        /// <summary>
        /// Returns this vehicle's rows from supplements after the given one, under the same
        /// account, fleet, expiry and correction. The comparison on SUP_NBR is strict, so the
        /// passed supplement itself is left out. For example, with rows at supplements 1, 2 and 4,
        /// an input of 2 returns only the row for 4, and an input of 4 returns nothing. Its filter
        /// matches SQL_FETCH_COR_ORI_VEH_SUP below term for term, only in a different predicate
        /// order, so both return the same rows for the same parameters. No ORDER BY is given, so
        /// the order of several rows is not fixed.
        /// </summary>
        private static string SQL_FETCH_VEH_ID_DETAILS = @" SELECT *  FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SUP 
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
             AND FL_NBR = @FL_NBR_IN  
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
             AND FL_EXP_MM = @FL_EXP_MM_IN  
             AND SUP_NBR > @SUP_NBR_IN  
             AND VEH_ID = @VEH_ID_IN  
             AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Returns this vehicle's later supplements only, because the comparison is strict (&gt;).
        /// Passing the current supplement number yields the rows that follow it. No ORDER BY is
        /// given, so the row order is not fixed.
        /// </summary>
        private static string SQL_FETCH_COR_ORI_VEH_SUP = @" SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SUP 
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
             AND FL_NBR = @FL_NBR_IN  
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
             AND FL_EXP_MM = @FL_EXP_MM_IN  
             And SUP_NBR > @SUP_NBR_IN  
             AND COR_UID = @COR_UID_IN  
             AND VEH_ID = @VEH_ID_IN ";

        /// <summary>
        /// Returns this vehicle's rows at or before the given supplement, newest first. The
        /// comparison is inclusive and the sort is by SUP_NBR descending, so the first row is the
        /// given supplement when it exists, and otherwise the nearest earlier one. For example,
        /// with rows at supplements 0, 2 and 5, an input of 3 returns 2 then 0, and an input of 5
        /// returns 5, 2, 0. An input below every stored supplement, such as -1 here, returns no
        /// rows. Only this vehicle is read, and only within the one account, fleet, expiry and
        /// correction.
        /// </summary>
        private static string SQL_GET_PRE_COR_ORI_VEH_SUP = @" SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SUP 
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
             AND FL_NBR = @FL_NBR_IN  
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
             AND FL_EXP_MM = @FL_EXP_MM_IN  
             And SUP_NBR <= @SUP_NBR_IN  
             AND COR_UID = @COR_UID_IN  
             AND VEH_ID = @VEH_ID_IN order by SUP_NBR desc ";

        /// <summary>
        /// Returns all vehicles in one supplement under the correction. It applies the same filter
        /// as the supplement-details query below.
        /// </summary>
        private static string SQL_FETCH_WTG_DETAILS = @" SELECT *  FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SUP 
                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                 AND FL_NBR = @FL_NBR_IN  
                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                 AND FL_EXP_MM = @FL_EXP_MM_IN  
                 AND SUP_NBR = @SUP_NBR_IN  
                 AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Returns every vehicle row of a single supplement for the correction. If that supplement
        /// holds no vehicles, the result is empty.
        /// </summary>
        private static string SQL_FETCH_COR_ORI_VEH_SUP_DETAILS = @" SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SUP
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
             AND FL_NBR = @FL_NBR_IN  
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
             AND FL_EXP_MM = @FL_EXP_MM_IN  
             And SUP_NBR = @SUP_NBR_IN  
             AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Returns rows from the given supplement onward, inclusive, that belong to one weight
        /// group. It covers every vehicle in the account, fleet, expiry and correction, since
        /// VEH_ID is not filtered. Each supplement row is joined to MCS_IR_COR_ORI_REG on both
        /// COR_UID and REG_ID, and WGT_GROUP_NBR is read from that registration table. The
        /// registration table takes the SCHEMA prefix while the supplement table takes
        /// SCHEMA_TRANS. SELECT * returns the columns of both tables, so COR_UID and REG_ID each
        /// appear twice. For example, with supplements 1, 2 and 3 in the group, an input of 2
        /// returns rows for 2 and 3.
        /// </summary>
        private static string SQL_FETCH_COR_ORI_VEH_SUP_DETAILS_FOR_WEIGHT_CHANGE = @" SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SUP VS, " + SCHEMA + @".MCS_IR_COR_ORI_REG R
             WHERE VS.COR_UID=R.COR_UID
             AND VS.REG_ID=R.REG_ID
             AND VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN  
             AND VS.FL_NBR = @FL_NBR_IN  
             AND VS.FL_EXP_CCYY = @FL_EXP_CCYY_IN  
             AND VS.FL_EXP_MM = @FL_EXP_MM_IN  
             And VS.SUP_NBR >= @SUP_NBR_IN  
             AND VS.COR_UID = @COR_UID_IN  
             AND R.WGT_GROUP_NBR = @WGT_GROUP_NBR_IN ";

        private static string SQL_DEL_COR_ORI_SUP = @" DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SUP 
             WHERE  
             ACCOUNT_NBR = @ACCOUNT_NBR_IN  
             AND FL_NBR = @FL_NBR_IN   
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
             AND FL_EXP_MM = @FL_EXP_MM_IN  
             AND SUP_NBR >= @OLD_SUP_NBR   
             AND SUP_NBR <= @NEW_SUP_NBR   
             AND COR_UID = @COR_UID_IN ";

        private static string SQL_DEL_COR_ORI_SUP_NEW = @"DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SUP 
            WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                     AND FL_NBR = @FL_NBR_IN  
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                     AND FL_EXP_MM = @FL_EXP_MM_IN  
                     AND SUP_NBR >= @OLD_SUP_NBR_IN  
                     AND SUP_NBR <= @NEW_SUP_NBR_IN  
                     AND COR_UID = @COR_UID_IN  
					 AND VEH_ID in (select VEH_ID from " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_SUP  
                                        where	COR_UID = @OLD_COR_UID_IN	 
												and SRVC_TYPE_IND in ('DEV','AXF'))";
        private static string SQL_DEL_COR_ORI_SUP_NEW_FOR_UNDO = @"DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SUP 
            WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                     AND FL_NBR = @FL_NBR_IN  
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                     AND FL_EXP_MM = @FL_EXP_MM_IN  
                     AND SUP_NBR >= @OLD_SUP_NBR_IN  
                     AND SUP_NBR <= @NEW_SUP_NBR_IN  
                     AND COR_UID = @COR_UID_IN  
					 AND VEH_ID in (select VEH_ID from " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_SUP  
                                        where	COR_UID = @OLD_COR_UID_IN)";
        #endregion

    }
}
