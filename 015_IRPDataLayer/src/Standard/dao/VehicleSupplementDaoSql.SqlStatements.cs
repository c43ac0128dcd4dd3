/*
 * Holds the SQL text of the vehicle-supplement DAO as static strings, built once at type
 * initialization by joining SCHEMA_TRANS and, for some, UtilSettings.BaseJuris or the body-type
 * lists in Constants. Callers bind values under the @ names in each text, so renaming a
 * placeholder needs the same change where the parameter is populated. Some texts are not complete
 * statements: base queries take appended clauses, some carry a {0} slot for string.Format, and the
 * inquiry-tree CTE needs one of its tails. Several statements come in pairs that must keep
 * matching filters, such as a paged query and its count.
 */
using System;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {
        /// <summary>
        /// Renewal state codes. The values must stay distinct, and callers compare against them.
        /// </summary>
        public static int RENEWAL_PAID_OR_INVOICE = 2;
        /// <summary>
        /// These codes are static int fields, not const, so they cannot serve as case labels in a
        /// switch statement.
        /// </summary>
        public static int RENEWAL_NOT_STARTED = 3;
        public static int RENEWAL_OPEN_VEH_NOT_FOUND = 4;
        public static int RENEWAL_OPEN_VEH_FOUND = 5;

        /// <summary>
        /// Returns one page of vehicle rows for a supplement. Rows are numbered by ACCOUNT_NBR, and
        /// the page is selected with BETWEEN on that number. For example, PageIndex 3 with PageSize
        /// 20 gives rnum 41 to 60. PageIndex must be 1 or more. With 0, both bounds fall at or
        /// below zero and no rows are returned. Every row in one call has the same ACCOUNT_NBR, so
        /// the ROW_NUMBER order among them is not fixed, and rows can move between pages from one
        /// call to the next. Deleted fleet vehicles (VEH_STATUS_IND 'D') are left out. Vehicles
        /// under a suspended registration are also left out, unless the service type is VRE.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_DETAILS_FOR_CREDENTIALS1 =
    "select RESULT.* from (" +
    "select ROW_NUMBER() over (order by  ACCOUNT_NBR  ASC ) rnum,result.* from (" +
    "        SELECT" + //All Columns are taken from MCS_IR_VEH_SUP
    "            veh.ACCOUNT_NBR," +
    "            veh.ADM_F," +
    "            veh.ADVALOREM_F," +
    "            veh.BACK_MONTH_Q," +
    "            veh.BACK_WEIGHT_Q," +
    "            veh.BCK_FEE_PENALTY_DT," +
    "            veh.CAB_CARD_F," +
    "            veh.CAB_CARD_PRINT_F," +
    "            veh.CAB_CARD_RETURN_F," +
    "            veh.CHNG_OWNER_F," +
    "            veh.CITATION_F," +
    "            veh.CNTY_PLATE_NBR," +
    "            veh.CNTY_PLATE_TYPE," +
    "            veh.CNTY_WGT," +
    "            veh.CALRARIO_F," +
    "            veh.CALRARIO_TRL_F," +
    "            veh.CREATE_TS," +
    "            veh.CREATE_USERID," +
    "            veh.CREDIT_MM_NBR," +
    "            veh.DELETE_DT," +
    "            veh.DEL_REASON_IND," +
    "            veh.DISTINCTIVE_TAG_F," +
    "            veh.FED_VEH_USE_TAX_F," +
    "            veh.FEE_COMP_IND," +
    "            veh.FL_EXP_CCYY," +
    "            veh.FL_EXP_MM," +
    "            veh.FL_NBR," +
    "            veh.INV_ASSIGN_F," +
    "            veh.LAST_UPD_TS," +
    "            veh.LAST_UPD_USERID," +
    "            veh.MCO_F," +
    "            veh.MCS150_F," +
    "            veh.MCS_COMMENT," +
    "            veh.MFRM_PAY_ID," +
    "            veh.MFRM_UPDT_F," +
    "            veh.MORE_DOC_F," +
    "            veh.NEW_PLATE_F," +
    "            veh.NEW_STKR_F," +
    "            veh.NON_USE_F," +
    "            veh.OLD_MFRM_PAY_ID," +
    "            veh.OTHER_DOC_F," +
    "            veh.OTHER_STATE_EXP_DT," +
    "            veh.OTHER_STATE_PLATE_NBR," +
    "            veh.OVERRIDE_F," +
    "            veh.PERSONALIZED_F," +
    "            veh.PLATE_RETURN_F," +
    "            veh.REG_EXP_CCYYMM," +
    "            veh.REG_ID," +
    "            veh.REG_MONTH_Q," +
    "            veh.SAFE_F," +
    "            veh.SALES_TAX_F," +
    "            veh.SEQ_NBR," +
    "            veh.SHORT_TERM_LEASE_F," +
    "            veh.SRVC_TRANS_ID," +
    "            veh.SRVC_TYPE_IND," +
    "            veh.SUP_NBR," +
    "            veh.TFR_180_DAY_F," +
    "            veh.TFR_FROM_AC_NBR," +
    "            veh.TFR_FROM_FL_CCYY," +
    "            veh.TFR_FROM_FL_MM," +
    "            veh.TFR_FROM_FL_NBR," +
    "            veh.TFR_FROM_SUP_NBR," +
    "            veh.TFR_PLATE_CCYY," +
    "            veh.TFR_PLATE_NBR," +
    "            veh.TFR_PLATE_TYPE," +
    "            veh.TITLE_F," +
    "            veh.TMP_AUTH_DAYS_NBR," +
    "            veh.TMP_AUTH_F," +
    "            veh.TRL_FEE_INV_DT," +
    "            veh.RALROREL_SPECIAL_TRK_IND," +
    "            veh.VEH_ID," +
    "            veh.VEH_SRVC_TS," +
    "            veh.VEH_SUP_EFF_DT," +
    "            veh.VEH_USED_F," +
    "            veh.WGT_INCRS_F," +
    "            veh.LESSEE_CUSTOMER," +
    "            veh.LATE_PEN_F," +
    "            veh.LIEN_HOLDER," +
    "            veh.WORKSTATION_ID,veh.CNTY_CREDIT_AMT  ," +
    "            veh.HORSE_POWER,veh.LUGGAGE_F," +
    "            veh.VIN_OVERRIDE_F,veh.LEASE_TYPE," +
    "            veh.CNTY_PLATE_EXP_DT," +
    "            veh.CNTY_STATE_CREDIT_AMT," +
    "            veh.CNTY_STATE_CREDIT_CON_AMT," +
    "            veh.CNTY_STATE_AMT," +
    "            veh.CNTY_FEE," +
    "            veh.CALRARIO_SPTRUCK_F," +
    "            veh.PURCH_DT_WITHIN_SUP_EFF_MMYY," +
    "            veh.CHNG_SUP_EFF_DT_F,veh.OFFICE_ID,veh.EXISTING_PLATE_F,veh.EXISTING_PLATE_NBR,veh.FOR_REPORTING," +
    "            veh.WAIVE_F,veh.CHRG_RPL_VEH_PER_IND,veh.STKR_FEE_OVERRIDE_F,veh.HVUT_TYPE,veh.PLATE_FEE_OVERRIDE_F," +
    "            veh.CAB_CARD_FEE_OVERRIDE_F,veh.STKR_ASSIGN_F,veh.TEMP_AUTH_FEE_OVERRIDE_F,veh.CNTY_USE_TAX_EXEMPTION_F," +
    "            veh.TAX_ADJ_AMT,veh.CNTY_CREDIT_CON_AMT,veh.REFUND_IND,veh.PLATE_RETURN_DT,veh.ORI_VEH_INSP_FEE_AMT," +
    "            veh.ORI_VEH_RINS_FEE_AMT,veh.ORI_VEH_LATE_INSP_FEE_AMT,veh.VEH_PARKING_FEE_AMT,veh.VEH_INSP_FEE_AMT," +
    "            veh.VEH_RINS_FEE_AMT,veh.VEH_LATE_INSP_FEE_AMT,veh.VEH_INSP_FEE_AMT_OVERRIDE_F,veh.VEH_RINS_FEE_AMT_OVERRIDE_F," +
    "            veh.VEH_LATE_INSP_FEE_AMT_OVERRIDE_F,veh.MLG,veh.MLG_TYPE_IND,veh.COUNTY_CD,veh.HIGHWAY_DIST_CD," +
    "            veh.OPERATION_TYPE_CD,veh.REMANUFACTURE_F,veh.ACTUAL_MLG_VERIFIED_F,veh.PERMIT_CREDIT_CON_AMT," +
    "            veh.PERMIT_CREDIT_AMT,veh.PERMIT_ISSUE_DATE,veh.PERMIT_NUMBER,veh.PORT_LOCATION,veh.BADGE_NBR," +
    "            veh.SECOND_PLATE_F,veh.SECOND_PLATE_FEE_OVERRIDE_F,veh.PVT_DEALER_F,veh.DEALER_NAME,veh.DEALER_PLATE_STATE," +
    "            veh.PURCH_LOC,veh.HST_SALES_TYPE_IND,veh.HST_NBR,veh.HST_SELL_DEALER_NBR,veh.HST_SELL_DEALER_OVR_NBR," +
    "            veh.HST_BUYER_DEALER_NBR,veh.HST_BUYER_DEALER_OVR_NBR,veh.HST_EXEMPTION_CD,veh.TAXABLE_M,veh.CHRG_RPL_VEH_STKR_IND," +
    "            veh.CAB_CARD_COMMENT," +
    "            veh.BASE_JUR_CREDIT_WAIVE_F         " +
    "        FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP veh, " + SCHEMA_TRANS + ".MCS_IR_FL_VEH fveh," + SCHEMA_TRANS + ".MCS_IR_REG R" +
    "        WHERE veh.ACCOUNT_NBR = @ACCOUNT_NBR_IN AND " +
    "              veh.FL_NBR = @FL_NBR_IN AND " +
    "              veh.FL_EXP_CCYY = @FL_EXP_CCYY_IN AND " +
    "              veh.FL_EXP_MM = @FL_EXP_MM_IN AND " +
    "              veh.SUP_NBR = @SUP_NBR_IN AND " +
    "              fveh.ACCOUNT_NBR=veh.ACCOUNT_NBR AND " +
    "              veh.FL_NBR=fveh.FL_NBR AND " +
    "              veh.FL_EXP_CCYY = fveh.FL_EXP_CCYY AND " +
    "              veh.FL_EXP_MM=fveh.FL_EXP_MM AND " +
    "              veh.VEH_ID=fveh.VEH_ID AND " +
    "              fveh.VEH_STATUS_IND != 'D' AND " +
    "              fveh.REG_ID=R.REG_ID AND " +
    "              (R.REG_STATUS_CD != '" + RegistrantDto.RegistrationStatus.SUSPENDED + "' OR veh.SRVC_TYPE_IND IN ('VRE'))) result" +
    "        )RESULT where RESULT.rnum between (( @PageIndex - 1) * ( @PageSize) + 1) and  (( @PageIndex)* ( @PageSize) )";

        /// <summary>
        /// Counts the full result of the paged credentials query without the page window, so
        /// callers can work out the number of pages. The joins and WHERE clause must stay the same
        /// as in SQL_FETCH_SUPPLEMENT_DETAILS_FOR_CREDENTIALS1, or the page count will not match
        /// the rows actually paged.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_DETAILS_FOR_CREDENTIALS1_COUNT =
     "select count(1) from (" +
     "select ROW_NUMBER() over (order by  ACCOUNT_NBR  ASC ) rnum,result.* from (" +
     "        SELECT" + //All Columns are taken from MCS_IR_VEH_SUP
     "            veh.ACCOUNT_NBR," +
     "            veh.ADM_F," +
     "            veh.ADVALOREM_F," +
     "            veh.BACK_MONTH_Q," +
     "            veh.BACK_WEIGHT_Q," +
     "            veh.BCK_FEE_PENALTY_DT," +
     "            veh.CAB_CARD_F," +
     "            veh.CAB_CARD_PRINT_F," +
     "            veh.CAB_CARD_RETURN_F," +
     "            veh.CHNG_OWNER_F," +
     "            veh.CITATION_F," +
     "            veh.CNTY_PLATE_NBR," +
     "            veh.CNTY_PLATE_TYPE," +
     "            veh.CNTY_WGT," +
     "            veh.CALRARIO_F," +
     "            veh.CALRARIO_TRL_F," +
     "            veh.CREATE_TS," +
     "            veh.CREATE_USERID," +
     "            veh.CREDIT_MM_NBR," +
     "            veh.DELETE_DT," +
     "            veh.DEL_REASON_IND," +
     "            veh.DISTINCTIVE_TAG_F," +
     "            veh.FED_VEH_USE_TAX_F," +
     "            veh.FEE_COMP_IND," +
     "            veh.FL_EXP_CCYY," +
     "            veh.FL_EXP_MM," +
     "            veh.FL_NBR," +
     "            veh.INV_ASSIGN_F," +
     "            veh.LAST_UPD_TS," +
     "            veh.LAST_UPD_USERID," +
     "            veh.MCO_F," +
     "            veh.MCS150_F," +
     "            veh.MCS_COMMENT," +
     "            veh.MFRM_PAY_ID," +
     "            veh.MFRM_UPDT_F," +
     "            veh.MORE_DOC_F," +
     "            veh.NEW_PLATE_F," +
     "            veh.NEW_STKR_F," +
     "            veh.NON_USE_F," +
     "            veh.OLD_MFRM_PAY_ID," +
     "            veh.OTHER_DOC_F," +
     "            veh.OTHER_STATE_EXP_DT," +
     "            veh.OTHER_STATE_PLATE_NBR," +
     "            veh.OVERRIDE_F," +
     "            veh.PERSONALIZED_F," +
     "            veh.PLATE_RETURN_F," +
     "            veh.REG_EXP_CCYYMM," +
     "            veh.REG_ID," +
     "            veh.REG_MONTH_Q," +
     "            veh.SAFE_F," +
     "            veh.SALES_TAX_F," +
     "            veh.SEQ_NBR," +
     "            veh.SHORT_TERM_LEASE_F," +
     "            veh.SRVC_TRANS_ID," +
     "            veh.SRVC_TYPE_IND," +
     "            veh.SUP_NBR," +
     "            veh.TFR_180_DAY_F," +
     "            veh.TFR_FROM_AC_NBR," +
     "            veh.TFR_FROM_FL_CCYY," +
     "            veh.TFR_FROM_FL_MM," +
     "            veh.TFR_FROM_FL_NBR," +
     "            veh.TFR_FROM_SUP_NBR," +
     "            veh.TFR_PLATE_CCYY," +
     "            veh.TFR_PLATE_NBR," +
     "            veh.TFR_PLATE_TYPE," +
     "            veh.TITLE_F," +
     "            veh.TMP_AUTH_DAYS_NBR," +
     "            veh.TMP_AUTH_F," +
     "            veh.TRL_FEE_INV_DT," +
     "            veh.RALROREL_SPECIAL_TRK_IND," +
     "            veh.VEH_ID," +
     "            veh.VEH_SRVC_TS," +
     "            veh.VEH_SUP_EFF_DT," +
     "            veh.VEH_USED_F," +
     "            veh.WGT_INCRS_F," +
     "            veh.LESSEE_CUSTOMER," +
     "            veh.LATE_PEN_F," +
     "            veh.LIEN_HOLDER," +
     "            veh.WORKSTATION_ID, veh.CNTY_CREDIT_AMT  ," +
     "            veh.HORSE_POWER,veh.LUGGAGE_F," +
     "            veh.VIN_OVERRIDE_F,veh.LEASE_TYPE," +
     "            veh.CNTY_PLATE_EXP_DT," +
     "            veh.CNTY_STATE_CREDIT_AMT," +
     "            veh.CNTY_STATE_CREDIT_CON_AMT," +
     "            veh.CNTY_STATE_AMT," +
     "            veh.CNTY_FEE," +
     "            veh.CALRARIO_SPTRUCK_F," +
     "            veh.PURCH_DT_WITHIN_SUP_EFF_MMYY," +
     "            veh.BASE_JUR_CREDIT_WAIVE_F," +
     "            veh.REMANUFACTURE_F    " +
     "        FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP veh, " + SCHEMA_TRANS + ".MCS_IR_FL_VEH fveh," + SCHEMA_TRANS + ".MCS_IR_REG R" +
     "        WHERE veh.ACCOUNT_NBR = @ACCOUNT_NBR_IN AND " +
     "              veh.FL_NBR = @FL_NBR_IN AND " +
     "              veh.FL_EXP_CCYY = @FL_EXP_CCYY_IN AND " +
     "              veh.FL_EXP_MM = @FL_EXP_MM_IN AND " +
     "              veh.SUP_NBR = @SUP_NBR_IN AND " +
     "              fveh.ACCOUNT_NBR=veh.ACCOUNT_NBR AND " +
     "              veh.FL_NBR=fveh.FL_NBR AND " +
     "              veh.FL_EXP_CCYY = fveh.FL_EXP_CCYY AND " +
     "              veh.FL_EXP_MM=fveh.FL_EXP_MM AND " +
     "              veh.VEH_ID=fveh.VEH_ID AND " +
     "              fveh.VEH_STATUS_IND != 'D' AND " +
     "              fveh.REG_ID=R.REG_ID AND " +
     "              (R.REG_STATUS_CD != '" + RegistrantDto.RegistrationStatus.SUSPENDED + "' or veh.SRVC_TYPE_IND IN ('VRE')) ) result" +
     "        )RESULT";

        /// <summary>
        /// The column list and the VALUES list are matched by position. Any column added or moved
        /// in one list needs the same change in the other.
        /// </summary>
        private static string SQL_INS_VEH_SUPP_TBL =
            "INSERT INTO " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP" +
            @"                          (ACCOUNT_NBR,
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
                           VIN_OVERRIDE_F,LEASE_TYPE,
                           veh.CNTY_PLATE_EXP_DT,
                           veh.CNTY_STATE_CREDIT_AMT,
                           veh.CNTY_STATE_CREDIT_CON_AMT,
                           veh.CNTY_STATE_AMT,
                           veh.CNTY_FEE,
                           veh.CALRARIO_SPTRUCK_F,
                           veh.PURCH_DT_WITHIN_SUP_EFF_MMYY,
                           veh.BASE_JUR_CREDIT_WAIVE_F,
                            ORI_VEH_INSP_FEE_AMT,
                            ORI_VEH_RINS_FEE_AMT,
                            ORI_VEH_LATE_INSP_FEE_AMT,
                            VEH_PARKING_FEE_AMT,
                            VEH_INSP_FEE_AMT,
                            VEH_RINS_FEE_AMT,
                            VEH_LATE_INSP_FEE_AMT,
                            VEH_INSP_FEE_AMT_OVERRIDE_F,
                            VEH_RINS_FEE_AMT_OVERRIDE_F,
                            VEH_LATE_INSP_FEE_AMT_OVERRIDE_F,
                            MLG,
                            MLG_TYPE_IND,
                            COUNTY_CD,
                            HIGHWAY_DIST_CD,
                            OPERATION_TYPE_CD,
                            REMANUFACTURE_F,ACTUAL_MLG_VERIFIED_F
,PERMIT_NUMBER,
PERMIT_CREDIT_AMT,
PERMIT_CREDIT_CON_AMT,
PERMIT_ISSUE_DATE,
PORT_LOCATION,
BADGE_NBR,
SECOND_PLATE_F,
SECOND_PLATE_FEE_OVERRIDE_F,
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
CHRG_RPL_VEH_STKR_IND,
CAB_CARD_COMMENT
                            )
              VALUES     ( @ACCOUNT_NBR_IN,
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
                @ORI_VEH_INSP_FEE_AMT,
                @ORI_VEH_RINS_FEE_AMT,
                @ORI_VEH_LATE_INSP_FEE_AMT,
                @VEH_PARKING_FEE_AMT,
                @VEH_INSP_FEE_AMT,
                @VEH_RINS_FEE_AMT,
                @VEH_LATE_INSP_FEE_AMT,
                @VEH_INSP_FEE_AMT_OVERRIDE_F,
                @VEH_RINS_FEE_AMT_OVERRIDE_F,
                @VEH_LATE_INSP_FEE_AMT_OVERRIDE_F,
                @MLG,
                @MLG_TYPE_IND,
                @COUNTY_CD,
                @HIGHWAY_DIST_CD,
                @OPERATION_TYPE_CD,@REMANUFACTURE_F,@ACTUAL_MLG_VERIFIED_F
,@PERMIT_NUMBER,@PERMIT_CREDIT_AMT,@PERMIT_CREDIT_CON_AMT,@PERMIT_ISSUE_DATE,@PORT_LOCATION,@BADGE_NBR,@SECOND_PLATE_F,@SECOND_PLATE_FEE_OVERRIDE_F,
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
@CHRG_RPL_VEH_STKR_IND,
@CAB_CARD_COMMENT)
              ";

        /// <summary>
        /// All vehicle rows of the supplement.
        /// </summary>
        private static string SQL_GET_VEH_SUPP_TABL =
            "SELECT *                      \r\n" +
            "                FROM                                            \r\n" +
            "                       " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP            \r\n" +
            "                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN            \r\n" +
            "                 AND   FL_NBR = @FL_NBR_IN                      \r\n" +
            "                 AND   FL_EXP_CCYY = @FL_EXP_CCYY_IN            \r\n" +
            "                 AND   FL_EXP_MM = @FL_EXP_MM_IN                \r\n" +
            "                 AND   SUP_NBR = @SUP_NBR_IN";

        /// <summary>
        /// One row per active fleet vehicle, taken from that vehicle's highest supplement.
        /// </summary>
        private static string SQL_GET_VEH_SUPP_ACCORDING_TO_FLEET =
           "SELECT *                      \r\n" +
           "                FROM                                            \r\n" +
           "                       " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS INNER JOIN " + SCHEMA_TRANS + ".MCS_IR_FL_VEH VEH\r\n" +
           "                       ON VEH.ACCOUNT_NBR = VS.ACCOUNT_NBR\r\n" +
           "                       AND VEH.FL_EXP_CCYY = VS.FL_EXP_CCYY\r\n" +
           "                       AND VEH.FL_EXP_MM = VS.FL_EXP_MM\r\n" +
           "                       AND VEH.FL_NBR = VS.FL_NBR\r\n" +
           "                       AND VEH.VEH_ID = VS.VEH_ID\r\n" +
           "                       AND VEH.VEH_STATUS_IND = 'A'\r\n" +
           "                       AND VS.SUP_NBR = (SELECT MAX(SUP_NBR) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VHS   \r\n" +
           "											WHERE VHS.ACCOUNT_NBR = VS.ACCOUNT_NBR\r\n" +
           "											AND VHS.FL_NBR = VS.FL_NBR \r\n" +
           "											AND VHS.FL_EXP_CCYY = VS.FL_EXP_CCYY\r\n" +
           "											AND VHS.FL_EXP_MM = VS.FL_EXP_MM\r\n" +
           "											AND VHS.VEH_ID = VS.VEH_ID)\r\n" +
           "                 WHERE VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
           "                 AND   VS.FL_NBR = @FL_NBR_IN\r\n" +
           "                 AND   VS.FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
           "                 AND   VS.FL_EXP_MM = @FL_EXP_MM_IN";

        /// <summary>
        /// Vehicles in one supplement that belong to a weight group.
        /// </summary>
        private static string SQL_GET_VEH_SUPP_FOR_WGT =
                   " SELECT *\r\n" +
                   "             FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A\r\n" +
                   "             WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
                   "             AND A.FL_NBR = @FL_NBR_IN \r\n" +
                   "             AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
                   "             AND A.FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
                   "             AND A.SUP_NBR = @SUP_NBR_IN \r\n" +
                   "             AND A.REG_ID in (select B.REG_ID  from " + SCHEMA_TRANS + ".MCS_IR_REG B where B.WGT_GROUP_NBR = @WGT_GROUP_NBR_IN AND B.ACCOUNT_NBR=A.ACCOUNT_NBR \r\n" +
                   "             AND B.FL_NBR=A.FL_NBR\r\n" +
                   "             AND B.FL_EXP_CCYY=A.FL_EXP_CCYY\r\n" +
                   "             AND B.FL_EXP_MM=A.FL_EXP_MM ) ";

        /// <summary>
        /// Same as SQL_GET_VEH_SUPP_FOR_WGT, but across all supplements of the fleet.
        /// </summary>
        private static string GET_VEH_SUPP_FOR_WGT =
            " SELECT *\r\n" +
            "             FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A\r\n" +
            "             WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
            "             AND A.FL_NBR = @FL_NBR_IN \r\n" +
            "             AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
            "             AND A.FL_EXP_MM = @FL_EXP_MM_IN          \r\n" +
            "             AND A.REG_ID in (select B.REG_ID  from " + SCHEMA_TRANS + ".MCS_IR_REG B where B.WGT_GROUP_NBR = @WGT_GROUP_NBR_IN AND B.ACCOUNT_NBR=A.ACCOUNT_NBR \r\n" +
            "             AND B.FL_NBR=A.FL_NBR\r\n" +
            "             AND B.FL_EXP_CCYY=A.FL_EXP_CCYY\r\n" +
            "             AND B.FL_EXP_MM=A.FL_EXP_MM ) ";

        /// <summary>
        /// A single vehicle row in the supplement.
        /// </summary>
        private static string SQL_FETCH_SUPP_DETAILS =
            "SELECT A.*\r\n" +
            "                FROM                                                \r\n" +
            "                       " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP  A             \r\n" +
            "                 WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN              \r\n" +
            "                 AND   A.FL_NBR = @FL_NBR_IN                        \r\n" +
            "                 AND   A.FL_EXP_CCYY = @FL_EXP_CCYY_IN              \r\n" +
            "                 AND   A.FL_EXP_MM = @FL_EXP_MM_IN                  \r\n" +
            "                 AND   A.SUP_NBR = @SUP_NBR_IN                      \r\n" +
            "                 AND   A.VEH_ID = @VEH_ID_IN";

        /// <summary>
        /// Vehicle row from the latest supplement that is not open. Both the _1 and _2 parameter
        /// sets must hold the same key. A vehicle that appears only on open supplements gives no
        /// row.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_DETAILS_FTF =
        " SELECT A.*\r\n" +
        "        FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A\r\n" +
        "        WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN_1 \r\n" +
        "           AND FL_NBR = @FL_NBR_IN_1 \r\n" +
        "           AND FL_EXP_CCYY = @FL_EXP_CCYY_IN_1 \r\n" +
        "           AND FL_EXP_MM = @FL_EXP_MM_IN_1 \r\n" +
        "           AND SUP_NBR = \r\n" +
        "          ( SELECT MAX(B.SUP_NBR) \r\n" +
        "             FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B," + SCHEMA_TRANS + ".MCS_IR_SUP C\r\n" +
        "             WHERE\r\n" +
        "                 B.ACCOUNT_NBR=C.ACCOUNT_NBR\r\n" +
        "                 AND B.FL_NBR=C.FL_NBR \r\n" +
        "                 AND B.FL_EXP_CCYY=C.FL_EXP_CCYY \r\n" +
        "                 AND B.FL_EXP_MM=C.FL_EXP_MM \r\n" +
        "                 AND B.SUP_NBR=C.SUP_NBR \r\n" +
        "                 AND B.ACCOUNT_NBR= @ACCOUNT_NBR_IN_2 \r\n" +
        "                 AND B.FL_NBR= @FL_NBR_IN_2 \r\n" +
        "                 AND B.FL_EXP_CCYY= @FL_EXP_CCYY_IN_2 \r\n" +
        "                 AND B.FL_EXP_MM= @FL_EXP_MM_IN_2\r\n" +
        "                 AND B.VEH_ID = @VEH_ID_IN_2\r\n" +
        "                 AND UPPER(C.SUP_STAT_IND) != 'O'\r\n" +
        "           ) \r\n" +
        "          AND VEH_ID = @VEH_ID_IN_1 ";

        /// <summary>
        /// Deletes a single vehicle row from the supplement.
        /// </summary>
        private static string SQL_DEL_SUPP_DETAILS =
        " DELETE \r\n" +
        "             FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP \r\n" +
        "             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
        "                AND FL_NBR = @FL_NBR_IN \r\n" +
        "                AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
        "                AND FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
        "                AND SUP_NBR = @SUP_NBR_IN \r\n" +
        "                AND VEH_ID = @VEH_ID_IN ";

        /// <summary>
        /// Opens a CTE that numbers the supplement's vehicles by unit number. The string ends
        /// without a SELECT, so it is only valid when followed by SQL_GET_SUPP_FOR_TREE3 or
        /// SQL_GET_SUPP_FOR_TREE4.
        /// </summary>
        private static string SQL_FETCH_VEH_SUPP_DETAILS_INQUIRY_TREE1 =
        @"With tempdata as (select row_number() over (order by r.unit_nbr) row1,vs.veh_id,r.unit_nbr from " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS," + SCHEMA_TRANS + @".MCS_IR_REG R
                          WHERE VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                            AND VS.FL_NBR = @FL_NBR_IN 
                            AND VS.FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                            AND VS.FL_EXP_MM = @FL_EXP_MM_IN 
                            AND VS.SUP_NBR = @SUP_NBR_IN
                            AND VS.REG_ID=R.REG_ID)
             ";

        /// <summary>
        /// Total row count for the inquiry tree. It uses the same supplement filter and REG join as
        /// the CTE in SQL_FETCH_VEH_SUPP_DETAILS_INQUIRY_TREE1, so it equals the highest row1 value
        /// there.
        /// </summary>
        private static string SQL_FETCH_VEH_SUPP_DETAILS_INQUIRY_TREE2 =
        @"SELECT Count(*) TOTALRECORDS
              FROM   " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS,
                     " + SCHEMA_TRANS + @".MCS_IR_REG R
              WHERE  VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                     AND VS.FL_NBR = @FL_NBR_IN
                     AND VS.FL_EXP_CCYY = @FL_EXP_CCYY_IN
                     AND VS.FL_EXP_MM = @FL_EXP_MM_IN
                     AND VS.SUP_NBR = @SUP_NBR_IN
                     AND VS.REG_ID = R.REG_ID 
              ";

        /// <summary>
        /// Paging tail for the CTE in SQL_FETCH_VEH_SUPP_DETAILS_INQUIRY_TREE1, and valid only
        /// after it. With integer parameters the division truncates, so STARTINDEX is rounded down
        /// to the start of its page. Example: STARTINDEX 25 and COUNT 10 give 25/10 = 2, so rows 21
        /// to 30. STARTINDEX 0 gives rows 1 to 10. COUNT must be above zero, or the division fails.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_TREE3 =
        @"SELECT *
              FROM   tempdata
              WHERE  row1 BETWEEN ( ( @STARTINDEX / @COUNT ) * @COUNT + 1 ) AND ( ( @STARTINDEX / @COUNT ) * @COUNT + @COUNT ) 
              ";

        /// <summary>
        /// Second tail for the same CTE. It returns the row1 position of a unit number. Passing
        /// that value as STARTINDEX to SQL_GET_SUPP_FOR_TREE3 gives the page holding the unit: row1
        /// 23 with COUNT 10 gives rows 21 to 30. Several rows come back if several vehicles share
        /// the unit number.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_TREE4 = " select row1 from TEMPDATA where UNIT_NBR= @UNIT_NBR";
        /// <summary>
        /// Ordered by VEH_ID so callers get a stable sequence.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_DETAILS =
        "SELECT *\r\n" +
        "          FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP\r\n" +
        "          WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
        "                 AND FL_NBR = @FL_NBR_IN\r\n" +
        "                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
        "                 AND FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
        "                 AND SUP_NBR = @SUP_NBR_IN \r\n" +
        "ORDER BY VEH_ID\r\n          ";

        /// <summary>
        /// All supplements of the fleet. DEV, AXF and AFF rows are left out.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_DETAILS_WITHOUT_SUPPNO =
        "SELECT *\r\n" +
                "          FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP\r\n" +
                "          WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
                "                 AND FL_NBR = @FL_NBR_IN\r\n" +
                "                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
                "                 AND FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
        "AND SRVC_TYPE_IND NOT IN('DEV','AXF','AFF')\r\n" +
        "ORDER BY VEH_ID\r\n          ";

        /// <summary>
        /// Renewal (RWC) rows in the supplement.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_DETAILS_RENEWAL =
        "SELECT *               \r\n" +
        "                FROM                                             \r\n" +
        "                       " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP             \r\n" +
        "                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN             \r\n" +
        "                 AND   FL_NBR = @FL_NBR_IN                       \r\n" +
        "                 AND   FL_EXP_CCYY = @FL_EXP_CCYY_IN             \r\n" +
        "                 AND   FL_EXP_MM = @FL_EXP_MM_IN                 \r\n" +
        "                 AND   SUP_NBR = @SUP_NBR_IN                     \r\n" +
        "                 AND   SRVC_TYPE_IND = 'RWC'";

        /// <summary>
        /// Counts the supplement's vehicles, leaving out AXF and VCF. DEV rows are counted only
        /// when the supplement type is not RWC.
        /// </summary>
        private static string SQL_FETCH_VEHICLE_COUNT =
            "SELECT Count(*) AS CNT\r\n" +
            "           FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS,\r\n" +
            "                  " + SCHEMA_TRANS + ".MCS_IR_SUP S\r\n" +
            "           WHERE  VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
            "                  AND VS.FL_NBR = @FL_NBR_IN\r\n" +
            "                  AND VS.FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
            "                  AND VS.FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
            "                  AND VS.SUP_NBR = @SUP_NBR_IN\r\n" +
            "                  AND VS.ACCOUNT_NBR = S.ACCOUNT_NBR\r\n" +
            "                  AND VS.FL_NBR = S.FL_NBR\r\n" +
            "                  AND VS.FL_EXP_CCYY = S.FL_EXP_CCYY\r\n" +
            "                  AND VS.FL_EXP_MM = S.FL_EXP_MM\r\n" +
            "                  AND VS.SUP_NBR = S.SUP_NBR \r\n" +
            "           \r\n                  AND VS.SRVC_TYPE_IND NOT IN ('AXF',\r\n" +
            "                                           'VCF')\r\n" +
            "                  AND (S.SUP_TYPE_IND NOT IN ('RWC') OR VS.SRVC_TYPE_IND != 'DEV')";

        /// <summary>
        /// Counts vehicles whose registration has no issue date yet. AXF, VCF and DEV rows are left
        /// out.
        /// </summary>
        private static string SQL_FETCH_VEHICLE_COUNT_EXCEPT_DEV =
            "SELECT Count(*) AS CNT\r\n" +
            "           FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS,\r\n" +
            "                  " + SCHEMA_TRANS + ".MCS_IR_SUP S,\r\n" +
            "                  " + SCHEMA_TRANS + ".MCS_IR_REG R\r\n" +
            "           WHERE  VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
            "                  AND VS.FL_NBR = @FL_NBR_IN\r\n" +
            "                  AND VS.FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
            "                  AND VS.FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
            "                  AND VS.SUP_NBR = @SUP_NBR_IN\r\n" +
            "                  AND VS.ACCOUNT_NBR = S.ACCOUNT_NBR\r\n" +
            "                  AND VS.FL_NBR = S.FL_NBR\r\n" +
            "                  AND VS.FL_EXP_CCYY = S.FL_EXP_CCYY\r\n" +
            "                  AND VS.FL_EXP_MM = S.FL_EXP_MM\r\n" +
            "                  AND VS.SUP_NBR = S.SUP_NBR \r\n" +
            "                  AND R.REG_ID = VS.REG_ID\r\n" +
            "                  AND R.REG_ISSUE_DT is NULL\r\n" +
            "                  AND VS.SRVC_TYPE_IND NOT IN ('AXF',\r\n" +
            "                                      'VCF',\r\n" +
            "                                      'DEV')";

        /// <summary>
        /// Rewrites every column of the vehicle row identified by the full key, including the
        /// CREATE fields. Every parameter must be supplied.
        /// </summary>
        private static string UPDATE_VEH_SUPP_TBL =
                    "UPDATE " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP
                                                      SET    ADM_F = @ADM_F,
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
                                                             ORI_VEH_INSP_FEE_AMT=@ORI_VEH_INSP_FEE_AMT,
                                                            ORI_VEH_RINS_FEE_AMT=@ORI_VEH_RINS_FEE_AMT,
                                                            ORI_VEH_LATE_INSP_FEE_AMT=@ORI_VEH_LATE_INSP_FEE_AMT,
                                                            VEH_PARKING_FEE_AMT=@VEH_PARKING_FEE_AMT,
                                                            VEH_INSP_FEE_AMT=@VEH_INSP_FEE_AMT,
                                                            VEH_RINS_FEE_AMT=@VEH_RINS_FEE_AMT,
                                                            VEH_LATE_INSP_FEE_AMT=@VEH_LATE_INSP_FEE_AMT,
                                                            VEH_INSP_FEE_AMT_OVERRIDE_F=@VEH_INSP_FEE_AMT_OVERRIDE_F,    
                                                            VEH_RINS_FEE_AMT_OVERRIDE_F=@VEH_RINS_FEE_AMT_OVERRIDE_F,
                                                            VEH_LATE_INSP_FEE_AMT_OVERRIDE_F=@VEH_LATE_INSP_FEE_AMT_OVERRIDE_F,
                                                            MLG=@MLG,
                                                            MLG_TYPE_IND=@MLG_TYPE_IND,
                                                            COUNTY_CD=@COUNTY_CD,
                                                            HIGHWAY_DIST_CD=@HIGHWAY_DIST_CD,
                                                            OPERATION_TYPE_CD=@OPERATION_TYPE_CD,
                                                            REMANUFACTURE_F=@REMANUFACTURE_F,
                                                            ACTUAL_MLG_VERIFIED_F=@ACTUAL_MLG_VERIFIED_F,
                                                            PERMIT_NUMBER = @PERMIT_NUMBER,PERMIT_CREDIT_AMT=@PERMIT_CREDIT_AMT,PERMIT_CREDIT_CON_AMT=@PERMIT_CREDIT_CON_AMT,PERMIT_ISSUE_DATE=@PERMIT_ISSUE_DATE,
                                                            PORT_LOCATION=@PORT_LOCATION,
                                                            BADGE_NBR=@BADGE_NBR,
                                                            SECOND_PLATE_F=@SECOND_PLATE_F,
                                                            SECOND_PLATE_FEE_OVERRIDE_F=@SECOND_PLATE_FEE_OVERRIDE_F,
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
                                                            TAXABLE_M=@TAXABLE_M,
                                                            CAB_CARD_COMMENT=@CAB_CARD_COMMENT


                                                      WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                                                             AND FL_EXP_CCYY = @FL_EXP_CCYY
                                                             AND FL_EXP_MM = @FL_EXP_MM
                                                             AND FL_NBR = @FL_NBR
                                                             AND SUP_NBR = @SUP_NBR
                                                             AND VEH_ID = @VEH_ID 
                                                      ";

        /// <summary>
        /// A count above 0 means the supplement has vehicle rows.
        /// </summary>
        private static string SUPPLEMENT_DETAILS_EXISTS =
            "SELECT Count(*) AS CNT\r\n" +
            "               FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP\r\n" +
            "               WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
            "                      AND FL_NBR = @FL_NBR_IN\r\n" +
            "                      AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
            "                      AND FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
            "                      AND SUP_NBR = @SUP_NBR_IN \r\n" +
            "               ";

        /// <summary>
        /// Rows where at least one document flag is not 'C'. NULL flags do not satisfy the != test.
        /// </summary>
        private static string SQL_GET_DOC_TRCKIN_DETLS = "SELECT ACCOUNT_NBR,\r\n" +
                "                         ADM_F,\r\n" +
                "                         ADVALOREM_F,\r\n" +
                "                         BACK_MONTH_Q,\r\n" +
                "                         BACK_WEIGHT_Q,\r\n" +
                "                         BCK_FEE_PENALTY_DT,\r\n" +
                "                         CAB_CARD_F,\r\n" +
                "                         CAB_CARD_PRINT_F,\r\n" +
                "                         CAB_CARD_RETURN_F,\r\n" +
                "                         CHNG_OWNER_F,\r\n" +
                "                         CITATION_F,\r\n" +
                "                         CNTY_PLATE_NBR,\r\n" +
                "                         CNTY_PLATE_TYPE,\r\n" +
                "                         CNTY_WGT,\r\n" +
                "                         CALRARIO_F,\r\n" +
                "                         CALRARIO_TRL_F,\r\n" +
                "                         CREATE_TS,\r\n" +
                "                         CREATE_USERID,\r\n" +
                "                         CREDIT_MM_NBR,\r\n" +
                "                         DELETE_DT,\r\n" +
                "                         DEL_REASON_IND,\r\n" +
                "                         DISTINCTIVE_TAG_F,\r\n" +
                "                         FED_VEH_USE_TAX_F,\r\n" +
                "                         FEE_COMP_IND,\r\n" +
                "                         FL_EXP_CCYY,\r\n" +
                "                         FL_EXP_MM,\r\n" +
                "                         FL_NBR,\r\n" +
                "                         INV_ASSIGN_F,\r\n" +
                "                         LAST_UPD_TS,\r\n" +
                "                         LAST_UPD_USERID,\r\n" +
                "                         MCO_F,\r\n" +
                "                         MCS150_F,\r\n" +
                "                         MCS_COMMENT,\r\n" +
                "                         MFRM_PAY_ID,\r\n" +
                "                         MFRM_UPDT_F,\r\n" +
                "                         MORE_DOC_F,\r\n" +
                "                         NEW_PLATE_F,\r\n" +
                "                         NEW_STKR_F,\r\n" +
                "                         NON_USE_F,\r\n" +
                "                         OLD_MFRM_PAY_ID,\r\n" +
                "                         OTHER_DOC_F,\r\n" +
                "                         OTHER_STATE_EXP_DT,\r\n" +
                "                         OTHER_STATE_PLATE_NBR,\r\n" +
                "                         OVERRIDE_F,\r\n" +
                "                         PERSONALIZED_F,\r\n" +
                "                         PLATE_RETURN_F,\r\n" +
                "                         REG_EXP_CCYYMM,\r\n" +
                "                         REG_ID,\r\n" +
                "                         REG_MONTH_Q,\r\n" +
                "                         SAFE_F,\r\n" +
                "                         SALES_TAX_F,\r\n" +
                "                         SEQ_NBR,\r\n" +
                "                         SHORT_TERM_LEASE_F,\r\n" +
                "                         SRVC_TRANS_ID,\r\n" +
                "                         SRVC_TYPE_IND,\r\n" +
                "                         SUP_NBR,\r\n" +
                "                         TFR_180_DAY_F,\r\n" +
                "                         TFR_FROM_AC_NBR,\r\n" +
                "                         TFR_FROM_FL_CCYY,\r\n" +
                "                         TFR_FROM_FL_MM,\r\n" +
                "                         TFR_FROM_FL_NBR,\r\n" +
                "                         TFR_FROM_SUP_NBR,\r\n" +
                "                         TFR_PLATE_CCYY,\r\n" +
                "                         TFR_PLATE_NBR,\r\n" +
                "                         TFR_PLATE_TYPE,\r\n" +
                "                         TITLE_F,\r\n" +
                "                         TMP_AUTH_DAYS_NBR,\r\n" +
                "                         TMP_AUTH_F,\r\n" +
                "                         TRL_FEE_INV_DT,\r\n" +
                "                         RALROREL_SPECIAL_TRK_IND,\r\n" +
                "                         VEH_ID,\r\n" +
                "                         VEH_SRVC_TS,\r\n" +
                "                         VEH_SUP_EFF_DT,\r\n" +
                "                         VEH_USED_F,\r\n" +
                "                         WGT_INCRS_F,\r\n" +
                "                         LESSEE_CUSTOMER,\r\n" +
                "                         LATE_PEN_F,\r\n" +
                "                         LIEN_HOLDER,\r\n" +
                "                         WORKSTATION_ID,CNTY_CREDIT_AMT,\r\n" +
                "                         HORSE_POWER,\r\n" +
                "                         LUGGAGE_F,\r\n" +
                "                         VIN_OVERRIDE_F,\r\n" +
                "                         LEASE_TYPE,\r\n" +
                "                         CNTY_PLATE_EXP_DT,\r\n" +
                "                         CNTY_STATE_CREDIT_AMT,\r\n" +
                "                         CNTY_STATE_CREDIT_CON_AMT,\r\n" +
                "                         CNTY_STATE_AMT,\r\n" +
                "                         CNTY_FEE,\r\n" +
                "                         CALRARIO_SPTRUCK_F,\r\n" +
                "                         PURCH_DT_WITHIN_SUP_EFF_MMYY,\r\n" +
                "                         BASE_JUR_CREDIT_WAIVE_F,\r\n" +
                @"MCS150_F,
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
CHRG_RPL_VEH_STKR_IND,
TAXABLE_M
                  FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP\r\n" +
                "                  WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
                "                         AND FL_NBR = @FL_NBR_IN\r\n" +
                "                         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
                "                         AND FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
                "                         AND SUP_NBR = @SUP_NBR_IN\r\n" +
                "                         AND ( ADVALOREM_F != 'C'\r\n" +
                "                                OR CAB_CARD_RETURN_F != 'C'\r\n" +
                "                                OR TITLE_F != 'C'\r\n" +
                "                                OR PLATE_RETURN_F != 'C'\r\n" +
                "                                OR FED_VEH_USE_TAX_F != 'C'\r\n" +
                "                                OR SALES_TAX_F != 'C'\r\n" +
                "                                OR NON_USE_F != 'C'\r\n" +
                "                                OR MCS150_F != 'C' ) \r\n" +
                "                  ";

        /// <summary>
        /// Rows where all eight document flags are 'C'. This is the complement of
        /// SQL_GET_DOC_TRCKIN_DETLS. There is no FL_EXP_MM filter, so every expiry month in the
        /// fleet year matches.
        /// </summary>
        private static string FETCH_FOR_CREDENCIAL_ASSIGNMENT = "SELECT ACCOUNT_NBR,                               \r\n" +
                "                       ADM_F,                                     \r\n" +
                "                       ADVALOREM_F,                               \r\n" +
                "                       BACK_MONTH_Q,                              \r\n" +
                "                       BACK_WEIGHT_Q,                             \r\n" +
                "                       BCK_FEE_PENALTY_DT,                        \r\n" +
                "                       CAB_CARD_F,                                \r\n" +
                "                       CAB_CARD_PRINT_F,                          \r\n" +
                "                       CAB_CARD_RETURN_F,                         \r\n" +
                "                       CHNG_OWNER_F,                              \r\n" +
                "                       CITATION_F,                                \r\n" +
                "                       CNTY_PLATE_NBR,                            \r\n" +
                "                       CNTY_PLATE_TYPE,                           \r\n" +
                "                       CNTY_WGT,                                  \r\n" +
                "                       CALRARIO_F,                                \r\n" +
                "                       CALRARIO_TRL_F,                            \r\n" +
                "                       CREATE_TS,                                 \r\n" +
                "                       CREATE_USERID,                             \r\n" +
                "                       CREDIT_MM_NBR,                             \r\n" +
                "                       DELETE_DT,                                 \r\n" +
                "                       DEL_REASON_IND,                            \r\n" +
                "                       DISTINCTIVE_TAG_F,                         \r\n" +
                "                       FED_VEH_USE_TAX_F,                         \r\n" +
                "                       FEE_COMP_IND,                              \r\n" +
                "                       FL_EXP_CCYY,                               \r\n" +
                "                       FL_EXP_MM,                                 \r\n" +
                "                       FL_NBR,                                    \r\n" +
                "                       INV_ASSIGN_F,                              \r\n" +
                "                       LAST_UPD_TS,                               \r\n" +
                "                       LAST_UPD_USERID,                           \r\n" +
                "                       MCO_F,                                     \r\n" +
                "                       MCS150_F,                                  \r\n" +
                "                       MCS_COMMENT,                               \r\n" +
                "                       MFRM_PAY_ID,                               \r\n" +
                "                       MFRM_UPDT_F,                               \r\n" +
                "                       MORE_DOC_F,                                \r\n" +
                "                       NEW_PLATE_F,                               \r\n" +
                "                       NEW_STKR_F,                                \r\n" +
                "                       NON_USE_F,                                 \r\n" +
                "                       OLD_MFRM_PAY_ID,                           \r\n" +
                "                       OTHER_DOC_F,                               \r\n" +
                "                       OTHER_STATE_EXP_DT,                        \r\n" +
                "                       OTHER_STATE_PLATE_NBR,                     \r\n" +
                "                       OVERRIDE_F,                                \r\n" +
                "                       PERSONALIZED_F,                            \r\n" +
                "                       PLATE_RETURN_F,                            \r\n" +
                "                       REG_EXP_CCYYMM,                            \r\n" +
                "                       REG_ID,                                    \r\n" +
                "                       REG_MONTH_Q,                               \r\n" +
                "                       SAFE_F,                                    \r\n" +
                "                       SALES_TAX_F,                               \r\n" +
                "                       SEQ_NBR,                                   \r\n" +
                "                       SHORT_TERM_LEASE_F,                        \r\n" +
                "                       SRVC_TRANS_ID,                             \r\n" +
                "                       SRVC_TYPE_IND,                             \r\n" +
                "                       SUP_NBR,                                   \r\n" +
                "                       TFR_180_DAY_F,                             \r\n" +
                "                       TFR_FROM_AC_NBR,                           \r\n" +
                "                       TFR_FROM_FL_CCYY,                          \r\n" +
                "                       TFR_FROM_FL_MM,                            \r\n" +
                "                       TFR_FROM_FL_NBR,                           \r\n" +
                "                       TFR_FROM_SUP_NBR,                          \r\n" +
                "                       TFR_PLATE_CCYY,                            \r\n" +
                "                       TFR_PLATE_NBR,                             \r\n" +
                "                       TFR_PLATE_TYPE,                            \r\n" +
                "                       TITLE_F,                                   \r\n" +
                "                       TMP_AUTH_DAYS_NBR,                         \r\n" +
                "                       TMP_AUTH_F,                                \r\n" +
                "                       TRL_FEE_INV_DT,                            \r\n" +
                "                       RALROREL_SPECIAL_TRK_IND,                      \r\n" +
                "                       VEH_ID,                                    \r\n" +
                "                       VEH_SRVC_TS,                               \r\n" +
                "                       VEH_SUP_EFF_DT,                            \r\n" +
                "                       VEH_USED_F,                                \r\n" +
                "                       WGT_INCRS_F,                               \r\n" +
                "                       LESSEE_CUSTOMER,\r\n" +
                "                       LATE_PEN_F,\r\n" +
                "                       OFFICE_ID,\r\n" +
                "                       LIEN_HOLDER,\r\n" +
                "                       WORKSTATION_ID,CNTY_CREDIT_AMT,\r\n" +
                "                       HORSE_POWER,LUGGAGE_F,\r\n" +
                "                       VIN_OVERRIDE_F,\r\n" +
                "                       LEASE_TYPE,\r\n" +
                "                       CNTY_PLATE_EXP_DT,\r\n" +
                "                       CNTY_STATE_CREDIT_AMT,\r\n" +
                "                       CNTY_STATE_CREDIT_CON_AMT,\r\n" +
                "                       CNTY_STATE_AMT,\r\n" +
                "                       CNTY_FEE,\r\n" +
                "                       CALRARIO_SPTRUCK_F,\r\n" +
                "                       PURCH_DT_WITHIN_SUP_EFF_MMYY,\r\n" +
                "                       BASE_JUR_CREDIT_WAIVE_F,\r\n" +
                @"MCS150_F,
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
CHRG_RPL_VEH_STKR_IND,
TAXABLE_M
                FROM                                              \r\n" +
                "                       " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP              \r\n" +
                "                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  AND         \r\n" +
                "                       FL_NBR = @FL_NBR_IN AND                    \r\n" +
                "                       FL_EXP_CCYY = @FL_EXP_CCYY_IN  AND         \r\n" +
                "                       SUP_NBR = @SUP_NBR_IN AND                  \r\n" +
                "\r\n" +
                "                       ADVALOREM_F ='C' AND                       \r\n" +
                "                       CAB_CARD_RETURN_F ='C' AND                 \r\n" +
                "                       TITLE_F ='C' AND                           \r\n" +
                "                       PLATE_RETURN_F ='C' AND                    \r\n" +
                "                       FED_VEH_USE_TAX_F ='C' AND                 \r\n" +
                "                       SALES_TAX_F ='C' AND                       \r\n" +
                "                       NON_USE_F  ='C' AND                        \r\n" +
                "                       MCS150_F ='C'";

        /// <summary>
        /// Vehicle row from the highest supplement at or below SUP_NBR_IN_2 whose type is RWC or
        /// whose status is not O or F. The _1 and _2 sets must hold the same key. The SEQ_NBR
        /// condition sits behind the SQL line-comment marker, so it does not apply and needs no
        /// parameter. Example: supplements 0 (RWC, C), 1 (F), 2 (P) and 3 (O) with SUP_NBR_IN_2 3
        /// give supplement 2.
        /// </summary>
        private static string FETCH_DTO_FOR_WTGRPNO = @"SELECT *
      FROM   " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP
      WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN_1
             AND FL_NBR = @FL_NBR_IN_1
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN_1
             AND FL_EXP_MM = @FL_EXP_MM_IN_1
             AND VEH_ID = @VEH_ID_IN_1
             --AND SEQ_NBR = @SEQ_NBR_IN_1 todo:0006233 
             AND SUP_NBR = (SELECT Max(B.SUP_NBR)
                            FROM   " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP B,
                                   " + SCHEMA_TRANS + @".MCS_IR_SUP C
                            WHERE  B.ACCOUNT_NBR = C.ACCOUNT_NBR
                                   AND B.FL_NBR = C.FL_NBR
                                   AND B.FL_EXP_CCYY = C.FL_EXP_CCYY
                                   AND B.FL_EXP_MM = C.FL_EXP_MM
                                   AND B.SUP_NBR = C.SUP_NBR
                                   AND B.ACCOUNT_NBR = @ACCOUNT_NBR_IN_2
                                   AND B.FL_NBR = @FL_NBR_IN_2
                                   AND B.FL_EXP_CCYY = @FL_EXP_CCYY_IN_2
                                   AND B.FL_EXP_MM = @FL_EXP_MM_IN_2
                                   AND B.VEH_ID = @VEH_ID_IN_2
                                   AND B.SUP_NBR <= @SUP_NBR_IN_2
                                   AND ( C.SUP_TYPE_IND = 'RWC'
                                          OR Upper(C.SUP_STAT_IND) NOT IN ( 'O', 'F' ) )) 
      ";

        /// <summary>
        /// Latest supplement for the vehicle with no status or type filter, so open supplements are
        /// included.
        /// </summary>
        private static string FETCH_DTO_FOR_WTGRPNO_RENEWAL = @"SELECT *
      FROM   " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP
      WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN_1
             AND FL_NBR = @FL_NBR_IN_1
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN_1
             AND FL_EXP_MM = @FL_EXP_MM_IN_1
             AND VEH_ID = @VEH_ID_IN_1             
             AND SUP_NBR = (SELECT Max(B.SUP_NBR)
                            FROM   " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP B
                            WHERE  B.ACCOUNT_NBR = @ACCOUNT_NBR_IN_2
                                   AND B.FL_NBR = @FL_NBR_IN_2
                                   AND B.FL_EXP_CCYY = @FL_EXP_CCYY_IN_2
                                   AND B.FL_EXP_MM = @FL_EXP_MM_IN_2
                                   AND B.VEH_ID = @VEH_ID_IN_2) 
      ";

        private static string DUALRENEWAL = @"SELECT *
                  FROM   " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP
                  WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN
                         AND FL_NBR = @FL_NBR_IN
                         AND FL_EXP_CCYY > @FL_EXP_CCYY_IN
                         AND SUP_TYPE_IND = @SUP_TYPE_IND_IN
                         AND ( SUP_STAT_IND = 'O'
                                OR SUP_STAT_IND = 'I'
                                OR SUP_STAT_IND = 'P' ) 
                  ";

        /// <summary>
        /// Looks for the vehicle in supplement 0 of a later fleet year on the same fleet number.
        /// </summary>
        private static string SEARCH_VEHICLE_IN_RENEWAL =
                @"SELECT *
                  FROM   " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP
                  WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN
                         AND VEH_ID = @VEH_ID_IN
                         AND FL_NBR = @FL_NBR_IN
                         AND FL_EXP_CCYY > @FL_EXP_CCYY_IN
                         AND SUP_NBR = 0 
                  ";

        private static string SQL_CHECK_VEHICLE_OF_CURRENT_TO_PREVIOUS =
        @"SELECT Count(*) AS CNT
          FROM   " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP A
          WHERE  A.ACCOUNT_NBR = @ACCOUNT_NBR_IN_1
                 AND A.FL_NBR = @FL_NBR_IN_1
                 AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN_1
                 AND A.FL_EXP_MM = @FL_EXP_MM_IN_1
                 AND A.SUP_NBR = @SUP_NBR_IN_1
                 AND A.VEH_ID IN (SELECT DISTINCT B.VEH_ID
                                  FROM   " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP B
                                  WHERE  B.ACCOUNT_NBR = @ACCOUNT_NBR_IN_2
                                         AND B.FL_NBR = @FL_NBR_IN_2
                                         AND B.FL_EXP_CCYY = @FL_EXP_CCYY_IN_2
                                         AND B.FL_EXP_MM = @FL_EXP_MM_IN_2
                                         AND B.SUP_NBR IN (SELECT C.SUP_NBR
                                                           FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP C
                                                           WHERE  C.ACCOUNT_NBR = @ACCOUNT_NBR_IN_3
                                                                  AND C.FL_NBR = @FL_NBR_IN_3
                                                                  AND C.FL_EXP_CCYY = @FL_EXP_CCYY_IN_3
                                                                  AND C.FL_EXP_MM = @FL_EXP_MM_IN_3
                                                                  AND C.SUP_NBR < @SUP_NBR_IN_3
                                                                  AND ( Upper(C.SUP_STAT_IND) = 'O'
                                                                         OR Upper(C.SUP_STAT_IND) = 'I'
                                                                         OR Upper(C.SUP_STAT_IND) = 'F' ))) 
          ";

        /// <summary>
        /// Counts how many earlier open ('O') supplements already hold this vehicle. A value above
        /// 0 means the vehicle is in another open supplement.
        /// </summary>
        private static string SQL_CHECK_VEHICLE_COUNT =
        @"SELECT Count(*) AS CNT
          FROM   " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP
          WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN_1
                 AND FL_NBR = @FL_NBR_IN_1
                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN_1
                 AND FL_EXP_MM = @FL_EXP_MM_IN_1
                 AND VEH_ID = @VEH_ID_IN_1
                 AND SUP_NBR IN (SELECT SUP_NBR
                                 FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP
                                 WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN_2
                                        AND FL_NBR = @FL_NBR_IN_2
                                        AND FL_EXP_CCYY = @FL_EXP_CCYY_IN_2
                                        AND FL_EXP_MM = @FL_EXP_MM_IN_2
                                        AND SUP_NBR < @SUP_NBR_IN_2
                                        AND Upper(SUP_STAT_IND) = 'O') 
          ";

        /// <summary>
        /// Counts the vehicles of a weight group that are on earlier open supplements of the same
        /// fleet.
        /// </summary>
        private static string SQL_CHECK_WEIGHT_COUNT =
            @"SELECT Count(*) AS CNT
              FROM   " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP A
              WHERE  A.ACCOUNT_NBR = @ACCOUNT_NBR_IN_1
                     AND A.FL_NBR = @FL_NBR_IN_1
                     AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN_1
                     AND A.FL_EXP_MM = @FL_EXP_MM_IN_1
                     AND A.REG_ID IN(SELECT B.REG_ID
                                     FROM   " + SCHEMA_TRANS + @".MCS_IR_REG B
                                     WHERE  B.WGT_GROUP_NBR = @WGT_GROUP_NBR_IN_1
                                            AND B.ACCOUNT_NBR = A.ACCOUNT_NBR
                                            AND B.FL_NBR = A.FL_NBR
                                            AND B.FL_EXP_CCYY = A.FL_EXP_CCYY
                                            AND B.FL_EXP_MM = A.FL_EXP_MM)
                     AND SUP_NBR IN (SELECT SUP_NBR
                                     FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP
                                     WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN_2
                                            AND FL_NBR = @FL_NBR_IN_2
                                            AND FL_EXP_CCYY = @FL_EXP_CCYY_IN_2
                                            AND FL_EXP_MM = @FL_EXP_MM_IN_2
                                            AND SUP_NBR < @SUP_NBR_IN_2
                                            AND Upper(SUP_STAT_IND) = 'O') 
              ";

        /// <summary>
        /// Vehicles in this supplement transferred in (AFT) from the given fleet. Each row returned
        /// is one source supplement number, so several rows can come back.
        /// </summary>
        private static string SQL_CHECK_SUPPLEMENT_COUNT =
            "SELECT TFR_FROM_SUP_NBR\r\n" +
            "          FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP\r\n" +
            "          WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
            "                 AND FL_NBR = @FL_NBR_IN\r\n" +
            "                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
            "                 AND FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
            "                 AND SUP_NBR = @SUP_NBR_IN\r\n" +
            "                 AND TFR_FROM_FL_NBR = @TFR_FROM_FL_NBR_IN\r\n" +
            "                 AND TFR_FROM_FL_CCYY = @TFR_FROM_FL_CCYY_IN\r\n" +
            "                 AND TFR_FROM_FL_MM = @TFR_FROM_FL_MM_IN \r\n" +
            "                 AND SRVC_TYPE_IND='AFT'";

        /// <summary>
        /// Transmittal rows. The listed service types (CVN, RCC, HIS, CFN, AFF, FRF) are left out.
        /// </summary>
        private static string SQL_GET_VEH_SUP_FOR_TRANSMITTAL =
        @"SELECT * FROM                                             
                       " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP
                WHERE 
                SRVC_TYPE_IND NOT IN ('CVN',
                               'RCC',
                               'HIS',
                               'CFN',
                               'AFF',
                               'FRF') AND         ACCOUNT_NBR = @ACCOUNT_NBR_IN         
                AND         FL_NBR = @FL_NBR_IN                   
                AND         FL_EXP_CCYY = @FL_EXP_CCYY_IN         
                AND         FL_EXP_MM = @FL_EXP_MM_IN             
                AND         SUP_NBR = @SUP_NBR_IN";

        /// <summary>
        /// All vehicle rows of every supplement in one fleet period. There is no ORDER BY, so row
        /// order is not fixed.
        /// </summary>
        private static string SQL_FETCH_DETAILS_FOR_AUDIT =
            "SELECT *\r\n" +
            "                  FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP\r\n" +
            "                  WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
            "                         AND FL_NBR = @FL_NBR_IN\r\n" +
            "                         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
            "                         AND FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
            "                  ";

        /// <summary>
        /// Effective date of the vehicle's latest add-type service row (the listed SRVC_TYPE_IND
        /// codes) on a supplement that is not open. The table names have no SCHEMA_TRANS prefix
        /// here, so they resolve against the connection's default schema.
        /// </summary>
        private static string SQL_FETCH_ADDED_DATE_FOR_AUDIT =
            " SELECT VEH_SUP_EFF_DT FROM MCS_IR_VEH_SUP VS WHERE VS.ACCOUNT_NBR = @ACCOUNT_NBR AND VS.FL_NBR = @FL_NBR AND VS.FL_EXP_CCYY = @FL_EXP_CCYY AND VS.FL_EXP_MM = @FL_EXP_MM AND VS.VEH_ID= @VEH_ID and VS.SUP_NBR = (SELECT MAX(A.SUP_NBR) FROM MCS_IR_VEH_SUP A, MCS_IR_SUP B WHERE A.ACCOUNT_NBR=B.ACCOUNT_NBR AND A.FL_NBR=B.FL_NBR AND A.FL_EXP_CCYY=B.FL_EXP_CCYY AND A.FL_EXP_MM=B.FL_EXP_MM AND A.SUP_NBR=B.SUP_NBR AND A.ACCOUNT_NBR=VS.ACCOUNT_NBR AND A.FL_NBR=VS.FL_NBR AND A.FL_EXP_CCYY=VS.FL_EXP_CCYY AND A.FL_EXP_MM=VS.FL_EXP_MM AND A.VEH_ID=VS.VEH_ID AND A.SRVC_TYPE_IND IN ('AVE','RWC','AAC','AFL','RNC','AXT','VCT','AFT') AND B.SUP_STAT_IND NOT IN ('O'))";

        /// <summary>
        /// Effective date of the vehicle's deletion row.
        /// </summary>
        private static string SQL_FETCH_DETAILS_FOR_AUDIT_REPORT =
            "SELECT VEH_SUP_EFF_DT\r\n" +
            "            FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP\r\n" +
            "            WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
            "                   AND FL_NBR = @FL_NBR_IN\r\n" +
            "                   AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
            "                   AND FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
            "                   AND VEH_ID = @VEH_ID_IN\r\n" +
            "                   AND SRVC_TYPE_IND = 'DEV' \r\n" +
            "            ";

        /// <summary>
        /// Delete date of the vehicle's deletion row.
        /// </summary>
        private static string SQL_FETCH_DETAILS_FOR_INSTALLMENT =
            "SELECT DELETE_DT\r\n" +
            "            FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP\r\n" +
            "            WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
            "                   AND FL_NBR = @FL_NBR_IN\r\n" +
            "                   AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
            "                   AND FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
            "                   AND VEH_ID = @VEH_ID_IN\r\n" +
            "                   AND SRVC_TYPE_IND = 'DEV' \r\n" +
            "            ";

        /// <summary>
        /// Counts non-renewal rows in the supplement.
        /// </summary>
        private static string SQL_FETCH_RENEWAL_VEHICLE_COUNT =
            "SELECT Count(*) AS CNT\r\n" +
            "              FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP\r\n" +
            "              WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
            "                     AND FL_NBR = @FL_NBR_IN\r\n" +
            "                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
            "                     AND FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
            "                     AND SUP_NBR = @SUP_NBR_IN \r\n" +
            "                     AND SRVC_TYPE_IND != 'RWC'";
        /// <summary>
        /// Counts the vehicles in a supplement that also appear in supplement 0 of a second fleet
        /// period. Pass the other period as the _2 parameters. A result of 0 means no vehicle in
        /// this supplement was carried over from that period's supplement 0.
        /// </summary>
        private static string SQL_FETCH_DUAL_YEAR_VEHICLE_COUNT =
        @"SELECT Count(*) AS CNT
        FROM   " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP
        WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN_1
               AND FL_NBR = @FL_NBR_IN_1
               AND FL_EXP_CCYY = @FL_EXP_CCYY_IN_1
               AND FL_EXP_MM = @FL_EXP_MM_IN_1
               AND SUP_NBR = @SUP_NBR_IN_1
               AND VEH_ID IN (SELECT VEH_ID
                              FROM   " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP
                              WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN_2
                                     AND FL_NBR = @FL_NBR_IN_2
                                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN_2
                                     AND FL_EXP_MM = @FL_EXP_MM_IN_2
                                     AND SUP_NBR = 0) 
        ";

        /// <summary>
        /// Other vehicles that share this vehicle's service transaction ID in the same supplement.
        /// </summary>
        private static string SQL_FETCH_FROM_VEH_SUPP_DETAILS_FOR_AXV =
            "SELECT A.*\r\n" +
            "                  FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A\r\n" +
            "                  WHERE  A.ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
            "                         AND A.FL_NBR = @FL_NBR_IN\r\n" +
            "                         AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
            "                         AND A.FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
            "                         AND A.SUP_NBR = @SUP_NBR_IN\r\n" +
            "                         AND A.VEH_ID != @VEH_ID_IN\r\n" +
            "                         AND A.SRVC_TRANS_ID = @SRVC_TRANS_ID_IN \r\n" +
            "                  ";

        /// <summary>
        /// Latest supplement for the vehicle in any status.
        /// </summary>
        private static string FETCH_VEHICLE_SUPPLEMENT_WITH_MAX_SUP_NBR = " SELECT *\r\n" +
                "        FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP  \r\n" +
                "        WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN_1 \r\n" +
                "           AND FL_NBR = @FL_NBR_IN_1 \r\n" +
                "           AND FL_EXP_CCYY = @FL_EXP_CCYY_IN_1 \r\n" +
                "           AND FL_EXP_MM = @FL_EXP_MM_IN_1 \r\n" +
                "           AND SUP_NBR = \r\n" +
                "          ( SELECT MAX(B.SUP_NBR) \r\n" +
                "             FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B \r\n" +
                "             WHERE \r\n" +
                "                 B.ACCOUNT_NBR= @ACCOUNT_NBR_IN_2 \r\n" +
                "                 AND B.FL_NBR= @FL_NBR_IN_2\r\n" +
                "                 AND B.FL_EXP_CCYY= @FL_EXP_CCYY_IN_2 \r\n" +
                "                 AND B.FL_EXP_MM= @FL_EXP_MM_IN_2\r\n" +
                "                 AND B.VEH_ID = @VEH_ID_IN_2\r\n" +
                "           ) \r\n" +
                "          AND VEH_ID = @VEH_ID_IN_1 ";

        /// <summary>
        /// Same rule as SQL_FETCH_SUPPLEMENT_DETAILS_FTF, but it binds each parameter name twice
        /// instead of using _1 and _2 pairs.
        /// </summary>
        private static string FETCH_VEHICLE_SUPPLEMENT_WITH_MAX_SUP_NBR_SUPP_NOT_OPEN =
                " SELECT *" +
                "      FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP \r\n" +
                "     WHERE ACCOUNT_NBR= @ACCOUNT_NBR_IN \r\n" +
                "         AND FL_NBR= @FL_NBR_IN \r\n" +
                "         AND FL_EXP_CCYY= @FL_EXP_CCYY_IN \r\n" +
                "         AND FL_EXP_MM= @FL_EXP_MM_IN \r\n" +
                "         AND VEH_ID = @VEH_ID_IN      \r\n" +
                "         AND SUP_NBR = \r\n" +
                "               ( SELECT MAX(B.SUP_NBR) \r\n" +
                "                 FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B," + SCHEMA_TRANS + ".MCS_IR_SUP C\r\n" +
                "                 WHERE \r\n" +
                "                     B.ACCOUNT_NBR=C.ACCOUNT_NBR \r\n" +
                "                     AND B.FL_NBR=C.FL_NBR \r\n" +
                "                     AND B.FL_EXP_CCYY=C.FL_EXP_CCYY \r\n" +
                "                     AND B.FL_EXP_MM=C.FL_EXP_MM \r\n" +
                "                     AND B.SUP_NBR=C.SUP_NBR\r\n" +
                "                     AND B.ACCOUNT_NBR= @ACCOUNT_NBR_IN \r\n" +
                "                     AND B.FL_NBR= @FL_NBR_IN\r\n" +
                "                     AND B.FL_EXP_CCYY= @FL_EXP_CCYY_IN \r\n" +
                "                     AND B.FL_EXP_MM= @FL_EXP_MM_IN \r\n" +
                "                     AND B.VEH_ID = @VEH_ID_IN               \r\n" +
                "                     AND (UPPER(C.SUP_STAT_IND) NOT IN ('O'))) ";

        /// <summary>
        /// Supplements in status P or C that hold the active vehicle. More than one row is
        /// possible.
        /// </summary>
        private static string FETCH_VEHICLE_SUPPLEMENT_WITH_MAX_SUP_NBR_SUPP_PAID_CLOSED =
        " SELECT VS.*\r\n" +
        "                FROM   " + SCHEMA_TRANS + ".MCS_IR_FL_VEH FV,\r\n" +
        "                        " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS,\r\n" +
        "                        " + SCHEMA_TRANS + ".MCS_IR_SUP S\r\n" +
        "                WHERE  FV.ACCOUNT_NBR = VS.ACCOUNT_NBR\r\n" +
        "                       AND FV.FL_NBR = VS.FL_NBR\r\n" +
        "                       AND FV.FL_EXP_CCYY = VS.FL_EXP_CCYY\r\n" +
        "                       AND FV.FL_EXP_MM = VS.FL_EXP_MM\r\n" +
        "                       AND FV.VEH_ID = VS.VEH_ID\r\n" +
        "                       AND VS.ACCOUNT_NBR = S.ACCOUNT_NBR\r\n" +
        "                       AND VS.FL_NBR = S.FL_NBR\r\n" +
        "                       AND VS.FL_EXP_CCYY = S.FL_EXP_CCYY\r\n" +
        "                       AND VS.FL_EXP_MM = S.FL_EXP_MM\r\n" +
        "                       AND VS.SUP_NBR = S.SUP_NBR\r\n" +
        "                       AND FV.ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
        "                       AND FV.FL_NBR = @FL_NBR_IN\r\n" +
        "                       AND FV.FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
        "                       AND FV.FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
        "                       AND FV.VEH_ID = @VEH_ID_IN\r\n" +
        "                       AND FV.VEH_STATUS_IND = 'A'\r\n" +
        "                       AND S.SUP_STAT_IND IN ( 'P', 'C' ) ";

        /// <summary>
        /// Deletion rows in the supplement.
        /// </summary>
        private static string SQL_FETCH_DELETED_VEHICLE_SUPPLEMENT_DETAILS_RENEWAL =
                "SELECT  *                      \r\n" +
                "                FROM                                             \r\n" +
                "                       " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP             \r\n" +
                "                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN             \r\n" +
                "                 AND   FL_NBR = @FL_NBR_IN                       \r\n" +
                "                 AND   FL_EXP_CCYY = @FL_EXP_CCYY_IN             \r\n" +
                "                 AND   FL_EXP_MM = @FL_EXP_MM_IN                 \r\n" +
                "                 AND   SUP_NBR = @SUP_NBR_IN                     \r\n" +
                "                 AND   SRVC_TYPE_IND = 'DEV'";

        /// <summary>
        /// The VIN is matched against the exact vehicle sequence.
        /// </summary>
        private static string SQL_FETCH_SUPP_DETAILS_BY_VINID =
        " SELECT A.*\r\n" +
        "             FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A ," + SCHEMA_TRANS + ".MCS_IR_VEH B \r\n" +
        "             WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
        "                AND A.FL_NBR = @FL_NBR_IN \r\n" +
        "                AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
        "                AND A.FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
        "                AND A.SUP_NBR = @SUP_NBR_IN \r\n" +
        "                AND (B.VIN_ID) = ( @VIN_ID_IN) \r\n" +
        "                AND A.VEH_ID = B.VEH_ID \r\n" +
        "                AND A.SEQ_NBR = B.SEQ_NBR ";

        /// <summary>
        /// Same selection rule as FETCH_DTO_FOR_WTGRPNO.
        /// </summary>
        private static string FETCH_DTO_FOR_WTGRPNO2 = " SELECT *\r\n" +
                "    FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP \r\n" +
                "     WHERE ACCOUNT_NBR= @ACCOUNT_NBR_IN_1 \r\n" +
                "         AND FL_NBR= @FL_NBR_IN_1 \r\n" +
                "         AND FL_EXP_CCYY= @FL_EXP_CCYY_IN_1 \r\n" +
                "         AND FL_EXP_MM= @FL_EXP_MM_IN_1 \r\n" +
                "         AND VEH_ID = @VEH_ID_IN_1 \r\n" +
                "         AND SUP_NBR = \r\n" +
                "               ( SELECT MAX(B.SUP_NBR) \r\n" +
                "                 FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B," + SCHEMA_TRANS + ".MCS_IR_SUP C\r\n" +
                "                 WHERE \r\n" +
                "                     B.ACCOUNT_NBR=C.ACCOUNT_NBR \r\n" +
                "                     AND B.FL_NBR=C.FL_NBR \r\n" +
                "                     AND B.FL_EXP_CCYY=C.FL_EXP_CCYY \r\n" +
                "                     AND B.FL_EXP_MM=C.FL_EXP_MM \r\n" +
                "                     AND B.SUP_NBR=C.SUP_NBR \r\n" +
                "                     AND B.ACCOUNT_NBR= @ACCOUNT_NBR_IN_2 \r\n" +
                "                     AND B.FL_NBR= @FL_NBR_IN_2\r\n" +
                "                     AND B.FL_EXP_CCYY= @FL_EXP_CCYY_IN_2 \r\n" +
                "                     AND B.FL_EXP_MM= @FL_EXP_MM_IN_2 \r\n" +
                "                     AND B.VEH_ID = @VEH_ID_IN_2\r\n" +
                "                     AND B.SUP_NBR <= @SUP_NBR_IN_2 \r\n" +
                "                     AND (C.SUP_TYPE_IND ='RWC' OR UPPER(C.SUP_STAT_IND) NOT IN ('O','F'))) ";
        #region AS3571
        /// <summary>
        /// Rows for the first supplement, ignoring EOU, in which the vehicle carried the given
        /// plate.
        /// </summary>
        public static String FETCH_VEHICLE_SUPP_DTO_IN_WHICH_PLT_FIRST_TM_ASS =
                                                                "SELECT *\r\n" +
                                                                "FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP vs, " + SCHEMA_TRANS + ".MCS_IR_REG r\r\n" +
                                                                "WHERE vs.reg_id=r.reg_id\r\n" +
                                                                "and vs.ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
                                                                "AND vs.FL_NBR        = @FL_NBR\r\n" +
                                                                "AND vs.FL_EXP_CCYY   = @FL_EXP_CCYY\r\n" +
                                                                "AND vs.FL_EXP_MM     = @FL_EXP_MM\r\n" +
                                                                "and r.plate_nbr= @PLATE_NBR\r\n" +
                                                                "and vs.sup_nbr=(select min(vs2.sup_nbr) from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP vs2, " + SCHEMA_TRANS + ".MCS_IR_REG r2\r\n" +
                                                                "where vs2.reg_id=r2.reg_id\r\n" +
                                                                "and vs2.account_nbr=vs.account_nbr\r\n" +
                                                                "and vs2.fl_nbr=vs.fl_nbr\r\n" +
                                                                "and vs2.fl_exp_ccyy=vs.fl_exp_ccyy\r\n" +
                                                                "and vs2.fl_exp_mm=vs.fl_exp_mm\r\n" +
                                                                "and vs2.veh_id=vs.veh_id\r\n" +
                                                                "and Vs2.Srvc_Type_Ind != 'EOU'\r\n" +
                                                                "and r2.plate_nbr=r.plate_nbr)";

        /// <summary>
        /// Every supplement row of the vehicle.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_DETAILS_BYVIN =
        "SELECT *                     \r\n" +
        "                FROM                                             \r\n" +
        "                       " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP             \r\n" +
        "                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN             \r\n" +
        "                 AND   FL_NBR = @FL_NBR_IN                       \r\n" +
        "                 AND   FL_EXP_CCYY = @FL_EXP_CCYY_IN             \r\n" +
        "                 AND   FL_EXP_MM = @FL_EXP_MM_IN                 \r\n" +
        "                 AND   VEH_ID = @VEH_ID_IN";

        /// <summary>
        /// Returns the supplement's billed vehicle rows. A vehicle is included if it is active, or
        /// if its latest AXF row for the fleet year exists. A vehicle later moved by a VCF/VCT
        /// pair, matched through SRVC_TRANS_ID, is reported against the vehicle it was changed to
        /// rather than itself. The MAX(SUP_NBR) subqueries do not filter on FL_EXP_MM, so they span
        /// every expiry month in the fleet year.
        /// </summary>
        private static String SQL_FETCH_BILLED_RECORDS =
        " SELECT VS.*\r\n" +
        "             FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS," + SCHEMA_TRANS + ".MCS_IR_FL_VEH FV," + SCHEMA_TRANS + ".MCS_IR_REG R\r\n" +
        "             WHERE VS.ACCOUNT_NBR = FV.ACCOUNT_NBR \r\n" +
        "             AND VS.FL_NBR = FV.FL_NBR \r\n" +
        "             AND VS.FL_EXP_CCYY = FV.FL_EXP_CCYY \r\n" +
        "             AND ((VS.VEH_ID = FV.VEH_ID AND NOT EXISTS(SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR=VS.ACCOUNT_NBR\r\n" +
        "                    AND FL_NBR=VS.FL_NBR AND FL_EXP_CCYY=VS.FL_EXP_CCYY AND FL_EXP_MM=VS.FL_EXP_MM\r\n" +
        "                    AND SUP_NBR>VS.SUP_NBR AND SRVC_TYPE_IND='VCF'))\r\n" +
        "                    OR (FV.VEH_ID = (SELECT VST.VEH_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VSF, " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VST\r\n" +
        "                            WHERE VSF.ACCOUNT_NBR=VST.ACCOUNT_NBR AND VSF.FL_NBR=VST.FL_NBR\r\n" +
        "                            AND VSF.FL_NBR=VST.FL_NBR AND VSF.FL_EXP_CCYY=VST.FL_EXP_CCYY\r\n" +
        "                            AND VSF.SUP_NBR=VST.SUP_NBR AND VSF.SRVC_TYPE_IND='VCF' AND VST.SRVC_TYPE_IND='VCT'\r\n" +
        "                            AND VSF.SRVC_TRANS_ID=VST.SRVC_TRANS_ID AND VSF.VEH_ID=VS.VEH_ID AND VSF.SUP_NBR>VS.SUP_NBR)))\r\n" +
        "             AND VS.REG_ID = R.REG_ID \r\n" +
        "             AND (FV.VEH_STATUS_IND = 'A' OR EXISTS(SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP \r\n" +
        "                    WHERE ACCOUNT_NBR = VS.ACCOUNT_NBR \r\n" +
        "                    AND FL_NBR = VS.FL_NBR \r\n" +
        "                    AND FL_EXP_CCYY = VS.FL_EXP_CCYY\r\n" +
        "                    AND FL_EXP_MM=VS.FL_EXP_MM\r\n" +
        "                    AND VEH_ID = FV.VEH_ID \r\n" +
        "                    AND SUP_NBR = (SELECT MAX(SUP_NBR) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP\r\n" +
        "                                   WHERE ACCOUNT_NBR = VS.ACCOUNT_NBR \r\n" +
        "                                   AND FL_NBR = VS.FL_NBR \r\n" +
        "                                   AND FL_EXP_CCYY = VS.FL_EXP_CCYY \r\n" +
        "                                   AND VEH_ID = FV.VEH_ID \r\n" +
        "                                   AND SRVC_TYPE_IND = 'AXF')\r\n" +
        "                                  )\r\n" +
        "                                  )\r\n" +
        "                    AND VS.ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
        "                    AND VS.FL_NBR = @FL_NBR\r\n" +
        "                    AND VS.FL_EXP_CCYY = @FL_EXP_CCYY\r\n" +
        "                    AND VS.FL_EXP_MM = @FL_EXP_MM\r\n" +
        "                    AND VS.SUP_NBR = @SUP_NBR \r\n" +
        "                  order by r.unit_nbr";

        /// <summary>
        /// Mirror of SQL_FETCH_BILLED_RECORDS for deleted vehicles. A row is kept only when the
        /// fleet vehicle is 'D' and no latest AXF row exists, so a vehicle falls into exactly one
        /// of the two result sets. Any change to the VCF/VCT mapping has to be made in both
        /// queries.
        /// </summary>
        private static String SQL_FETCH_DELETED_RECORDS =
        " SELECT VS.*\r\n" +
        "             FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS," + SCHEMA_TRANS + ".MCS_IR_FL_VEH FV," + SCHEMA_TRANS + ".MCS_IR_REG r\r\n" +
        "             WHERE VS.ACCOUNT_NBR = FV.ACCOUNT_NBR \r\n" +
        "             AND VS.FL_NBR = FV.FL_NBR \r\n" +
        "             AND VS.FL_EXP_CCYY = FV.FL_EXP_CCYY\r\n" +
        "             AND ((VS.VEH_ID = FV.VEH_ID AND NOT EXISTS(SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR=VS.ACCOUNT_NBR\r\n" +
        "                    AND FL_NBR=VS.FL_NBR AND FL_EXP_CCYY=VS.FL_EXP_CCYY AND FL_EXP_MM=VS.FL_EXP_MM\r\n" +
        "                    AND SUP_NBR>VS.SUP_NBR AND SRVC_TYPE_IND='VCF'))\r\n" +
        "                    OR (FV.VEH_ID = (SELECT VST.VEH_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VSF, " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VST\r\n" +
        "                            WHERE VSF.ACCOUNT_NBR=VST.ACCOUNT_NBR AND VSF.FL_NBR=VST.FL_NBR\r\n" +
        "                            AND VSF.FL_NBR=VST.FL_NBR AND VSF.FL_EXP_CCYY=VST.FL_EXP_CCYY\r\n" +
        "                            AND VSF.SUP_NBR=VST.SUP_NBR AND VSF.SRVC_TYPE_IND='VCF' AND VST.SRVC_TYPE_IND='VCT'\r\n" +
        "                            AND VSF.SRVC_TRANS_ID=VST.SRVC_TRANS_ID AND VSF.VEH_ID=VS.VEH_ID AND VSF.SUP_NBR>VS.SUP_NBR)))\r\n" +
        "             and vs.reg_id = r.reg_id \r\n" +
        "             AND (FV.VEH_STATUS_IND = 'D' AND NOT EXISTS(SELECT 1 FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP\r\n" +
        "                    WHERE ACCOUNT_NBR = VS.ACCOUNT_NBR \r\n" +
        "                    AND FL_NBR = VS.FL_NBR \r\n" +
        "                    AND FL_EXP_CCYY = VS.FL_EXP_CCYY \r\n" +
        "                    AND VEH_ID = FV.VEH_ID \r\n" +
        "                    AND SUP_NBR = (SELECT MAX(SUP_NBR) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP\r\n" +
        "                                   WHERE ACCOUNT_NBR = VS.ACCOUNT_NBR \r\n" +
        "                                   AND FL_NBR = VS.FL_NBR \r\n" +
        "                                   AND FL_EXP_CCYY = VS.FL_EXP_CCYY \r\n" +
        "                                   AND VEH_ID = FV.VEH_ID \r\n" +
        "                                   AND SRVC_TYPE_IND = 'AXF')\r\n" +
        "                                  )\r\n" +
        "                                  )\r\n" +
        "                    AND VS.ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
        "                    AND VS.FL_NBR = @FL_NBR\r\n" +
        "                    AND VS.FL_EXP_CCYY = @FL_EXP_CCYY\r\n" +
        "                    AND VS.FL_EXP_MM = @FL_EXP_MM\r\n" +
        "                    AND VS.SUP_NBR = @SUP_NBR \r\n" +
        "                    order by r.unit_nbr";


        #endregion AS3571
        /// <summary>
        /// Vehicle row from the highest supplement strictly below SUP_NBR_IN_2 whose status is not
        /// 'O'. This test does not use UPPER, and a NULL status fails the != test, so such
        /// supplements are skipped. Example: asking from supplement 4, with the vehicle in 1 (C), 2
        /// (O) and 3 (P), returns the supplement 3 row. No row is returned when no earlier
        /// supplement qualifies.
        /// </summary>
        private static string GET_PREV_VEH_SUPP_DTO_FOR_VEHTRANS_INQUIRY = " SELECT *\r\n" +
                "     FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP \r\n" +
                "     WHERE ACCOUNT_NBR= @ACCOUNT_NBR_IN_1 \r\n" +
                "         AND FL_NBR= @FL_NBR_IN_1 \r\n" +
                "         AND FL_EXP_CCYY= @FL_EXP_CCYY_IN_1 \r\n" +
                "         AND FL_EXP_MM= @FL_EXP_MM_IN_1 \r\n" +
                "         AND VEH_ID = @VEH_ID_IN_1 \r\n" +
                "         AND SUP_NBR = \r\n" +
                "               ( SELECT MAX(B.SUP_NBR) \r\n" +
                "                 FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B," + SCHEMA_TRANS + ".MCS_IR_SUP C\r\n" +
                "                 WHERE \r\n" +
                "                     B.ACCOUNT_NBR=C.ACCOUNT_NBR \r\n" +
                "                     AND B.FL_NBR=C.FL_NBR \r\n" +
                "                     AND B.FL_EXP_CCYY=C.FL_EXP_CCYY \r\n" +
                "                     AND B.FL_EXP_MM=C.FL_EXP_MM \r\n" +
                "                     AND B.SUP_NBR=C.SUP_NBR \r\n" +
                "                     AND B.ACCOUNT_NBR= @ACCOUNT_NBR_IN_2 \r\n" +
                "                     AND B.FL_NBR= @FL_NBR_IN_2\r\n" +
                "                     AND B.FL_EXP_CCYY= @FL_EXP_CCYY_IN_2 \r\n" +
                "                     AND B.FL_EXP_MM= @FL_EXP_MM_IN_2 \r\n" +
                "                     AND B.VEH_ID = @VEH_ID_IN_2 \r\n" +
                "                     AND B.SUP_NBR < @SUP_NBR_IN_2 \r\n" +
                "                     AND C.SUP_STAT_IND !='O')";

        /// <summary>
        /// The VIN is matched against any sequence of the vehicle.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_DETAILS_BY_VIN =
                " SELECT *             \r\n" +
                "        FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP \r\n" +
                "        WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
                "           AND FL_NBR = @FL_NBR_IN \r\n" +
                "           AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
                "           AND FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
                "           AND SUP_NBR = @SUP_NBR_IN \r\n" +
                "           AND VEH_ID IN (SELECT VEH_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH WHERE VIN_ID = @VIN_ID_IN)";

        /// <summary>
        /// Counts the vehicles of a service type in the supplement. The listed body styles are left
        /// out. The latest vehicle sequence is used.
        /// </summary>
        private static string SQL_GET_VEHICLE_COUNT_BY_SRVC_TYPE_IND =
                    "SELECT COUNT(VH.VEH_ID) AS CNT \r\n" +
                    "FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP  VH\r\n" +
                    "inner join  " + SCHEMA_TRANS + ".MCS_IR_VEH v on V.VEH_ID= VH.VEH_ID\r\n" +
                    "and  v.BODY_STYLE_IND NOT IN ('ST','UTL','UTS','SMT')\r\n" +
                    "And v.SEQ_NBR = (select max(SEQ_NBR) from " + SCHEMA_TRANS + ".MCS_IR_VEH where VEH_ID = v.VEH_ID)\r\n" +
                    "where VH.ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
                    "            AND VH.FL_NBR = @FL_NBR_IN \r\n" +
                    "             AND VH.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
                    "             AND VH.FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
                    "             AND VH.SUP_NBR = @SUP_NBR_IN \r\n" +
                    "            AND VH.SRVC_TYPE_IND = @SRVC_TYPE_IND ";

        /// <summary>
        /// Counts all body styles.
        /// </summary>
        private static string SQL_GET_VEHICLE_COUNT_BY_SRVC_TYPE_IND_FOR_ALL_VEH =
                    "SELECT COUNT(VH.VEH_ID) AS CNT \r\n" +
                    "                FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP  VH\r\n" +
                    "                where VH.ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
                    "                    AND VH.FL_NBR = @FL_NBR_IN \r\n" +
                    "                    AND VH.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
                    "                    AND VH.FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
                    "                    AND VH.SUP_NBR = @SUP_NBR_IN \r\n" +
                    "                    AND VH.SRVC_TYPE_IND = @SRVC_TYPE_IND ";
        #region AS3701
        /// <summary>
        /// Active power units in the fleet, identified by body style.
        /// </summary>
        private static string SQL_COUNT_OF_POWER_UNITS_FOR_AJU =
            " SELECT COUNT(*) AS CNT FROM " + SCHEMA_TRANS + ".MCS_IR_VEH V, " + SCHEMA_TRANS + ".MCS_IR_FL_VEH F \r\n" +
                    "                     WHERE V.VEH_ID = F.VEH_ID  \r\n" +
                    "                     AND V.SEQ_NBR = F.SEQ_NBR \r\n" +
                    "                     AND F.ACCOUNT_NBR = @ACCOUNT_NBR \r\n" +
                    "                     AND F.FL_NBR = @FL_NBR \r\n" +
                    "                     AND F.FL_EXP_CCYY = @FL_EXP_CCYY \r\n" +
                    "                     AND F.FL_EXP_MM = @FL_EXP_MM \r\n" +
                    "                     AND V.BODY_STYLE_IND IN (" + StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray()) + ")\r\n" +
                    "                     AND F.VEH_STATUS_IND = 'A'";
        #endregion AS3701

        /// <summary>
        /// Active vehicles on the plate for the expiry given.
        /// </summary>
        private static string GET_VEH_SUP_DTO_FOR_CHECK_PLATE_NBR = @"SELECT VSUP.ACCOUNT_NBR,VSUP.FL_NBR,
            VSUP.FL_EXP_CCYY,VSUP.SUP_NBR,VSUP.PERSONALIZED_F,VSUP.VEH_ID,VSUP.SEQ_NBR FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VSUP, " + SCHEMA_TRANS + ".MCS_IR_REG REG, " + SCHEMA_TRANS + @".MCS_IR_FL_VEH FVEH WHERE             
            FVEH.REG_ID=REG.REG_ID AND VSUP.VEH_ID=FVEH.VEH_ID AND VSUP.ACCOUNT_NBR=FVEH.ACCOUNT_NBR AND
            VSUP.FL_NBR=FVEH.FL_NBR AND VSUP.FL_EXP_CCYY=FVEH.FL_EXP_CCYY AND VSUP.FL_EXP_MM=FVEH.FL_EXP_MM AND
            VSUP.ACCOUNT_NBR= @ACCOUNT_NBR_IN AND FVEH.VEH_STATUS_IND='A' AND REG.PLATE_NBR= @PLATE_NBR_IN AND FVEH.FL_EXP_CCYY= @FL_EXP_CCYY_IN AND FVEH.FL_EXP_MM=@FL_EXP_MM_IN";

        /// <summary>
        /// Requires matching vehicle and registration records.
        /// </summary>
        private static String SQL_FETCH_SUPP_DETAILS_VIN_UNIT_PLATE = " SELECT A.*\r\n" +
                "             FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_VEH B, " + SCHEMA_TRANS + ".MCS_IR_REG C\r\n" +
                "             WHERE A.VEH_ID=B.VEH_ID \r\n" +
                "                 AND A.SEQ_NBR=B.SEQ_NBR \r\n" +
                "                 AND A.REG_ID=C.REG_ID \r\n" +
                "                 AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
                "                AND A.FL_NBR = @FL_NBR_IN \r\n" +
                "                AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
                "                AND A.FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
                "                AND A.SUP_NBR = @SUP_NBR_IN";

        /// <summary>
        /// Rows whose exact vehicle sequence has the given VIN.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_DETAILS_BT_VIN =
                " SELECT A.* \r\n" +
                "                FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_VEH b \r\n" +
                "                 WHERE A.VEH_ID = b.VEH_ID \r\n" +
                "                 and A.SEQ_NBR = b.SEQ_NBR \r\n" +
                "                 and A.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
                "                 AND A.FL_NBR = @FL_NBR_IN \r\n" +
                "                 AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
                "                 AND A.FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
                "                 AND b.VIN_ID = @VIN_ID_IN";

        /// <summary>
        /// The vehicle's latest supplement, looked up by VIN.
        /// </summary>
        private static string FETCH_VEHICLE_SUPPLEMENT_WITH_MAX_SUP_NBR_BY_VIN =
         " SELECT *\r\n" +
                 "                 FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_VEH c\r\n" +
                 "                 WHERE A.VEH_ID = c.VEH_ID \r\n" +
                 "                 and A.SEQ_NBR = c.SEQ_NBR \r\n" +
                 "                 AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
                 "                 AND A.FL_NBR = @FL_NBR_IN \r\n" +
                 "                 AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
                 "                 AND A.FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
                 "                 AND A.SUP_NBR = ( SELECT MAX(B.SUP_NBR) \r\n" +
                 "                     FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B\r\n" +
                 "                     WHERE B.ACCOUNT_NBR=A.ACCOUNT_NBR \r\n" +
                 "                     AND B.FL_NBR= A.FL_NBR\r\n" +
                 "                     AND B.FL_EXP_CCYY=A.FL_EXP_CCYY \r\n" +
                 "                     AND B.FL_EXP_MM=A.FL_EXP_MM\r\n" +
                 "                     AND B.VEH_ID = A.VEH_ID ) \r\n" +
                 "                 AND c.VIN_ID = @VIN_ID_IN ";

        /// <summary>
        /// Ordered by unit number.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_DETAILS_BY_UNIT_NBR =
                " SELECT A.*\r\n" +
                "            FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_REG b\r\n" +
                "             WHERE A.reg_id = b.reg_id \r\n" +
                "             and A.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
                "             AND A.FL_NBR = @FL_NBR_IN \r\n" +
                "             AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
                "             AND A.FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
                "             AND A.SUP_NBR = @SUP_NBR_IN \r\n" +
                "             order by b.unit_nbr";

        /// <summary>
        /// The {0} placeholder is a TOP row count filled with string.Format. There is no ORDER BY,
        /// so which rows TOP returns is not fixed.
        /// </summary>
        private static String fetchWebProcessingSubmitVehicleSelectionDtosQry = @"select top {0} R.UNIT_NBR,R.PLATE_NBR,R.TITLE_NBR,VS.SRVC_TYPE_IND,VS.TMP_AUTH_F,VS.TEMP_AUTH_FEE_OVERRIDE_F, V.*
                                                                FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS
                                                                INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_REG R
                                                                ON R.REG_ID=VS.REG_ID
                                                                INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_VEH V
                                                                ON R.VEH_ID          =V.VEH_ID
                                                                AND VS.VEH_ID        =V.VEH_ID
                                                                AND VS.SEQ_NBR       =V.SEQ_NBR
                                                                WHERE VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                                                                AND VS.FL_NBR        = @FL_NBR_IN
                                                                AND VS.FL_EXP_CCYY   = @FL_EXP_CCYY_IN
                                                                AND VS.FL_EXP_MM     = @FL_EXP_MM_IN
                                                                AND VS.SUP_NBR       = @SUP_NBR_IN
                                                                AND VS.SRVC_TYPE_IND NOT IN ('VCF','AXF','AFF') ";
        #region  U00008313 ---- SUP_TYPE_IND in ('VRE')
        /// <summary>
        /// Rows for the VIN on one registration.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_DETAILS_BY_VIN_REG_ID =
                " SELECT A.*\r\n" +
                "        FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A\r\n" +
                "        WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
                "           AND FL_NBR = @FL_NBR_IN \r\n" +
                "           AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
                "           AND FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
                "           AND VEH_ID IN (SELECT VEH_ID FROM " + SCHEMA_TRANS + ".MCS_IR_VEH WHERE VIN_ID = @VIN_ID_IN)\r\n" +
                "           and reg_id = @Reg_id";

        /// <summary>
        /// Census-failure candidates. Power units only, with DEV and AXF rows left out.
        /// </summary>
        private static string FETCH_VEHICLE_FOR_CENSUS_FAIL =
            @"Select vs.*
                from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP vs, " + SCHEMA_TRANS + ".MCS_IR_REG r, " + SCHEMA_TRANS + @".MCS_IR_VEH v
                 where vs.reg_id=r.reg_id
                 and vs.veh_id=v.veh_id
                 and vs.seq_nbr=v.seq_nbr
                 and v.body_style_ind in (" + StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray()) + @")
                 and vs.srvc_type_ind not in ('DEV', 'AXF')
                 
                     where US_DOT_NBR = r.USDOT_NBR
                     and TIN_NBR = r.TIN)
                 and vs.account_nbr= @Account_nbr
                 and vs.fl_nbr= @Fl_nbr
                 and vs.fl_exp_ccyy= @Fl_exp_ccyy
                 and vs.sup_nbr= @Sup_nbr";
        #endregion  U00008313

        /// <summary>
        /// Power units in the supplement for the carrier safety check.
        /// </summary>
        private static string FETCH_VEHICLE_FOR_CARRIER_SAFETY_FAIL =
            @"Select vs.*
                from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP vs, " + SCHEMA_TRANS + ".MCS_IR_REG r, " + SCHEMA_TRANS + @".MCS_IR_VEH v
                 where vs.reg_id=r.reg_id
                 and vs.veh_id=v.veh_id
                 and vs.seq_nbr=v.seq_nbr
                 and vs.srvc_type_ind not in ('DEV','AXF')
                 and v.body_style_ind in (" + StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray()) + @") 
                 and vs.account_nbr= @Account_nbr
                 and vs.fl_nbr= @Fl_nbr
                 and vs.fl_exp_ccyy= @Fl_exp_ccyy
                 and vs.sup_nbr= @Sup_nbr";

        #region Defect-5358  , Updation Validation for Credential Refund and Credential Assignment
        /// <summary>
        /// Vehicle row from its highest supplement at or below SUP_NBR_IN, with no status filter,
        /// so open supplements count. The subquery does not filter on FL_EXP_MM, so the MAX is
        /// taken across every expiry month of the fleet year. The outer filter then needs a row
        /// with that number in the given month.
        /// </summary>
        private static string FETCH_VEH_SUPP_MAX_SUP_NBR =
            " SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP A 
             WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                AND A.FL_NBR = @FL_NBR_IN 
                AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                AND A.FL_EXP_MM = @FL_EXP_MM_IN 
                AND A.SUP_NBR = (Select max(sup_nbr) from " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP
                     where account_nbr=a.account_nbr
                     and fl_nbr=a.fl_nbr
                     and fl_exp_ccyy=a.fl_exp_ccyy
                     and sup_nbr<= @SUP_NBR_IN and veh_id= @VEH_ID_IN)
                AND A.VEH_ID = @VEH_ID_IN ";
        #endregion Defect-5358

        #region  U00008451 AS3872

        /// <summary>
        /// Rows of an earlier supplement that a later SHP supplement points to through
        /// SUP_NBR_XREF, where the SHP number is above SUP_NBR_IN and the XREF is below it. Only
        /// vehicles that are also in supplement SUP_NBR_IN are kept. Each name is used in both the
        /// outer query and the IN subquery, so one binding per name covers both. Example:
        /// SUP_NBR_IN 5 and an SHP supplement 7 with XREF 2 return supplement 2 rows.
        /// </summary>
        private static string FETCH_SSHP_FOR_DEV_CANCEL =
            " SELECT VS.* FROM " + SCHEMA_TRANS + ".MCS_IR_SUP S," + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS WHERE 
             S.ACCOUNT_NBR = @ACCOUNT_NBR_IN AND S.FL_EXP_MM = @FL_EXP_MM_IN AND 
             S.FL_NBR = @FL_NBR_IN AND S.FL_EXP_CCYY = @FL_EXP_CCYY_IN  
             AND VS.ACCOUNT_NBR = S.ACCOUNT_NBR AND 
             VS.SUP_NBR  = S.SUP_NBR_XREF AND 
             S.SUP_NBR > @SUP_NBR_IN AND S.SUP_NBR_XREF < @SUP_NBR_IN AND 
             S.SUP_TYPE_IND = 'SHP' AND 
             VS.FL_NBR = S.FL_NBR AND VS.FL_EXP_CCYY = S.FL_EXP_CCYY AND
             VS.FL_EXP_MM = S.FL_EXP_MM AND VS.VEH_ID IN( 
             SELECT VEH_ID FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP  WHERE 
             ACCOUNT_NBR = @ACCOUNT_NBR_IN AND FL_EXP_MM = @FL_EXP_MM_IN AND 
             FL_NBR = @FL_NBR_IN AND FL_EXP_CCYY = @FL_EXP_CCYY_IN AND 
             SUP_NBR = @SUP_NBR_IN) ";

        /// <summary>
        /// Earlier supplement rows of the vehicle that a later SHP supplement refers back to.
        /// </summary>
        private static string FETCH_VEH_SUPP_VALIDATE_FOR_SHP =
                        "SELECT VS.* FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP  VS," + SCHEMA_TRANS + @".MCS_IR_SUP S 
                        WHERE VS.ACCOUNT_NBR = @ACCOUNT_NBR 
                        AND VS.FL_EXP_MM = @FL_EXP_MM 
                        AND VS.FL_NBR = @FL_NBR 
                        AND VS.FL_EXP_CCYY = @FL_EXP_CCYY 
                        AND VS.VEH_ID = @VEH_ID 
                        AND VS.ACCOUNT_NBR = S.ACCOUNT_NBR 
                        AND VS.FL_NBR = S.FL_NBR 
                        AND VS.FL_EXP_CCYY = S.FL_EXP_CCYY 
                        AND VS.FL_EXP_MM = S.FL_EXP_MM 
                        AND VS.SUP_NBR  = S.SUP_NBR_XREF 
                        AND VS.SUP_NBR < @SUP_NBR 
                        AND S.SUP_NBR > @SUP_NBR 
                        AND S.SUP_TYPE_IND = 'SHP'";
        #endregion

        #region 5330
        /// <summary>
        /// dvs is the row in the given supplement whose vehicle sequence carries the VIN. fvs is
        /// any earlier row of the same vehicle in the same fleet period. It is kept only when that
        /// earlier supplement has PAY_OPTION 'H' and no SHP supplement pointing back to it through
        /// SUP_NBR_XREF is in status P or C. No expiry month is bound, so dvs can come from any
        /// month of the year. Several rows can come back.
        /// </summary>
        private static string GET_VEH_SUPP_DTO_FOR_REFUND_FOR_WHICH_SECOND_HALF_NOT_PAID =
        @"Select fvs.*
             from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP dvs, " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP fvs, " + SCHEMA_TRANS + ".MCS_IR_SUP fs," + SCHEMA_TRANS + @".MCS_IR_VEH v
             where dvs.account_nbr=fvs.account_nbr
             and dvs.fl_nbr=fvs.fl_nbr
             and dvs.fl_exp_ccyy=fvs.fl_exp_ccyy
             and dvs.fl_exp_mm=fvs.fl_exp_mm
             and dvs.sup_nbr>fvs.sup_nbr
             and dvs.veh_id=fvs.veh_id
             and fvs.account_nbr=fs.account_nbr
             and fvs.fl_nbr=fs.fl_nbr
             and fvs.fl_exp_ccyy=fs.fl_exp_ccyy
             and fvs.fl_exp_mm=fs.fl_exp_mm
             and fvs.sup_nbr= fs.sup_nbr
             and dvs.veh_id=v.veh_id
             and dvs.seq_nbr=v.seq_nbr
             and fs.pay_option='H'
             and not exists (Select 1 from " + SCHEMA_TRANS + @".MCS_IR_SUP where account_nbr=fs.account_nbr
                 and fl_nbr=fs.fl_nbr
                 and fl_exp_ccyy=fs.fl_exp_ccyy
                 and fl_exp_mm=fs.fl_exp_mm
                 and sup_nbr_xref=fs.sup_nbr
                 and sup_type_ind='SHP'
                 and sup_stat_ind in ('P','C'))
             and dvs.account_nbr= @Account_nbr
             and dvs.fl_nbr= @Fl_nbr
             and dvs.fl_exp_ccyy= @Fl_exp_ccyy
             and dvs.sup_nbr= @Sup_nbr
             and (v.vin_id)=( @Vin_id)";


        /// <summary>
        /// Active vehicles, plus DEV and AXF rows, ordered by weight group and then unit.
        /// </summary>
        private static String SQL_FETCH_SUPPLEMENT_DETAILS_FOR_CRED =
                        "SELECT VS.*\r\n" +
                "                         FROM   " + SCHEMA_TRANS + ".MCS_IR_FL_VEH FV ," + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS\r\n" +
                "                         INNER JOIN " + SCHEMA_TRANS + ".MCS_IR_REG REG\r\n" +
                "                         ON VS.REG_ID=REG.REG_ID \r\n" +
                "                         WHERE  FV.ACCOUNT_NBR = VS.ACCOUNT_NBR\r\n" +
                "                         AND   FV.FL_NBR = VS.FL_NBR\r\n" +
                "                         AND   FV.FL_EXP_CCYY = VS.FL_EXP_CCYY\r\n" +
                "                         AND FV.FL_EXP_MM = VS.FL_EXP_MM\r\n" +
                "                         AND FV.VEH_ID=VS.VEH_ID\r\n" +
                "                         AND (FV.VEH_STATUS_IND='A' OR VS.SRVC_TYPE_IND IN ('DEV','AXF'))\r\n" +
                "                         AND Vs.ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
                "                                AND VS.FL_NBR = @FL_NBR_IN\r\n" +
                "                                AND VS.FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
                "                                AND VS.FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
                "                                AND VS.SUP_NBR = @SUP_NBR_IN ORDER BY REG.WGT_GROUP_NBR,REG.UNIT_NBR\r\n" +
                "                         ";


        #endregion 5330

        #region 6586
        //Getting data for Max GVW Report

        private static String GET_GVW_DATA = @"WITH myGVWTable AS
                                  (SELECT
                                    CASE
                                      WHEN EXISTS
                                        (SELECT 1
                                        FROM " + SCHEMA_TRANS + @".MCS_IR_WGT
                                        WHERE account_nbr=VS.account_nbr
                                        AND fl_nbr       =vs.fl_nbr
                                        AND fl_exp_ccyy  =vs.fl_exp_ccyy
                                        AND fl_exp_mm    =vs.fl_exp_mm
                                        AND sup_nbr     <=vs.sup_nbr
                                        AND jur          = '" + UtilSettings.BaseJuris + @"'
                                        AND wgt_group_nbr=wg.wgt_group_nbr
                                        )
                                      THEN
                                        (SELECT WGT_LBS
                                        FROM " + SCHEMA_TRANS + @".MCS_IR_WGT
                                        WHERE account_nbr=VS.account_nbr
                                        AND fl_nbr       =vs.fl_nbr
                                        AND fl_exp_ccyy  =vs.fl_exp_ccyy
                                        AND fl_exp_mm    =vs.fl_exp_mm
                                        AND sup_nbr      =
                                          (SELECT MAX(sup_nbr)
                                          FROM " + SCHEMA_TRANS + @".MCS_IR_WGT
                                          WHERE account_nbr=VS.account_nbr
                                          AND fl_nbr       =vs.fl_nbr
                                          AND fl_exp_ccyy  =vs.fl_exp_ccyy
                                          AND fl_exp_mm    =vs.fl_exp_mm
                                          AND sup_nbr     <=vs.sup_nbr
                                          AND jur          ='" + UtilSettings.BaseJuris + @"'
                                          AND wgt_group_nbr=wg.wgt_group_nbr
                                          )
                                        AND jur          ='" + UtilSettings.BaseJuris + @"'
                                        AND wgt_group_nbr=wg.wgt_group_nbr
                                        )
                                      ELSE wg.max_gross_wgt_lbs
                                    END                                AS GVW,
                                    SUM(bvf.WEIGHT_FEE_M)-SUM(bvf.WEIGHT_CREDIT_M) AS FEES,
                                    vs.veh_id
                                  FROM " + SCHEMA_TRANS + @".MCS_IR_WGT_GROUP wg,
                                    " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP vs,
                                    " + SCHEMA_TRANS + @".MCS_IR_REG r,
                                    " + SCHEMA_TRANS + @".MCS_IR_SUP s,
                                    " + SCHEMA_TRANS + @".MCS_IR_BASE_VEH_FEES bvf,
                                    " + SCHEMA_TRANS + @".MCS_IR_FL F,
                                    " + SCHEMA_TRANS + @".MCS_IR_VEH V
                                  WHERE vs.reg_id         =r.reg_id
                                  AND vs.account_nbr      =s.account_nbr
                                  AND vs.fl_nbr           =s.fl_nbr
                                  AND vs.fl_exp_ccyy      =s.fl_exp_ccyy
                                  AND vs.fl_exp_mm        =s.fl_exp_mm
                                  AND vs.sup_nbr          =s.sup_nbr
                                  AND vs.account_nbr      =wg.account_nbr
                                  AND vs.fl_nbr           =wg.fl_nbr
                                  AND vs.fl_exp_ccyy     >=wg.fl_exp_ccyy
                                  AND r.wgt_group_nbr     =wg.wgt_group_nbr
                                  AND vs.account_nbr      =bvf.account_nbr
                                  AND vs.fl_nbr           =bvf.fl_nbr
                                  AND vs.fl_exp_ccyy      =bvf.fl_exp_ccyy
                                  AND vs.fl_exp_mm        =bvf.fl_exp_mm
                                  AND vs.sup_nbr          =bvf.sup_nbr
                                  AND vs.veh_id           =bvf.veh_id
                                  AND vs.veh_id           = V.veh_id
                                  AND vs.seq_nbr          = V.seq_nbr
                                  AND V.body_style_ind  NOT IN (" + StringUtil.getCommaSeparatedStringFromArray(Constants.TrailerFleetBodyTypes.ToArray()) + @")
                                  AND s.ACCOUNT_NBR = F.ACCOUNT_NBR
                                  AND s.FL_NBR = F.FL_NBR
                                  AND s.FL_EXP_CCYY = F.FL_EXP_CCYY 
                                  AND s.FL_EXP_MM = F.FL_EXP_MM
                                  AND F.FL_CARRIER_TYPE_IND NOT IN ('" + FleetTypes.Trailer + @"')
                                  AND S.SUP_STAT_IND NOT IN ('O', 'I')
                                  AND S.PAYMENT_DT >= @FROM_DT AND S.PAYMENT_DT < @TO_DT
                                  AND F.CMV_FL_TYPE = @CMV_FL_TYPE
                                  GROUP BY vs.account_nbr,
                                    vs.fl_nbr,
                                    vs.fl_exp_ccyy,
                                    vs.fl_exp_mm,
                                    vs.sup_nbr,
                                    vs.veh_id,
                                    wg.wgt_group_nbr,
                                    wg.max_gross_wgt_lbs
                                  )
                                SELECT gvw as MAX_GROSS_WGT_LBS,
                                  COUNT(distinct veh_id) AS VEHICLE_COUNT,
                                  SUM(fees) as FEES
                                FROM myGVWTable
                                GROUP BY gvw
                                ORDER BY gvw";

        /// <summary>
        /// Same as GET_GVW_DATA, but fees come from MCS_IR_VEH_FEES for jurisdiction 'CT' only, as
        /// IRP fee minus credit. The two statements must be kept in step on everything other than
        /// the fee source.
        /// </summary>
        private static String GET_GVW_DATA_Ct = @"WITH myGVWTable AS
                                  (SELECT
                                    CASE
                                      WHEN EXISTS
                                        (SELECT 1
                                        FROM " + SCHEMA_TRANS + @".MCS_IR_WGT
                                        WHERE account_nbr=VS.account_nbr
                                        AND fl_nbr       =vs.fl_nbr
                                        AND fl_exp_ccyy  =vs.fl_exp_ccyy
                                        AND fl_exp_mm    =vs.fl_exp_mm
                                        AND sup_nbr     <=vs.sup_nbr
                                        AND jur          = '" + UtilSettings.BaseJuris + @"'
                                        AND wgt_group_nbr=wg.wgt_group_nbr
                                        )
                                      THEN
                                        (SELECT WGT_LBS
                                        FROM " + SCHEMA_TRANS + @".MCS_IR_WGT
                                        WHERE account_nbr=VS.account_nbr
                                        AND fl_nbr       =vs.fl_nbr
                                        AND fl_exp_ccyy  =vs.fl_exp_ccyy
                                        AND fl_exp_mm    =vs.fl_exp_mm
                                        AND sup_nbr      =
                                          (SELECT MAX(sup_nbr)
                                          FROM " + SCHEMA_TRANS + @".MCS_IR_WGT
                                          WHERE account_nbr=VS.account_nbr
                                          AND fl_nbr       =vs.fl_nbr
                                          AND fl_exp_ccyy  =vs.fl_exp_ccyy
                                          AND fl_exp_mm    =vs.fl_exp_mm
                                          AND sup_nbr     <=vs.sup_nbr
                                          AND jur          ='" + UtilSettings.BaseJuris + @"'
                                          AND wgt_group_nbr=wg.wgt_group_nbr
                                          )
                                        AND jur          ='" + UtilSettings.BaseJuris + @"'
                                        AND wgt_group_nbr=wg.wgt_group_nbr
                                        )
                                      ELSE wg.max_gross_wgt_lbs
                                    END                                AS GVW,
                                    SUM(bvf.IRP_FEE_M)-SUM(bvf.CREDIT_M) AS FEES,
                                    vs.veh_id
                                  FROM " + SCHEMA_TRANS + @".MCS_IR_WGT_GROUP wg,
                                    " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP vs,
                                    " + SCHEMA_TRANS + @".MCS_IR_REG r,
                                    " + SCHEMA_TRANS + @".MCS_IR_SUP s,
                                    " + SCHEMA_TRANS + @".MCS_IR_VEH_FEES bvf,
                                    " + SCHEMA_TRANS + @".MCS_IR_FL F,
                                    " + SCHEMA_TRANS + @".MCS_IR_VEH V
                                  WHERE vs.reg_id         =r.reg_id
                                  AND vs.account_nbr      =s.account_nbr
                                  AND vs.fl_nbr           =s.fl_nbr
                                  AND vs.fl_exp_ccyy      =s.fl_exp_ccyy
                                  AND vs.fl_exp_mm        =s.fl_exp_mm
                                  AND vs.sup_nbr          =s.sup_nbr
                                  AND vs.account_nbr      =wg.account_nbr
                                  AND vs.fl_nbr           =wg.fl_nbr
                                  AND vs.fl_exp_ccyy     >=wg.fl_exp_ccyy
                                  AND r.wgt_group_nbr     =wg.wgt_group_nbr
                                  AND vs.account_nbr      =bvf.account_nbr
                                  AND vs.fl_nbr           =bvf.fl_nbr
                                  AND vs.fl_exp_ccyy      =bvf.fl_exp_ccyy
                                  AND vs.fl_exp_mm        =bvf.fl_exp_mm
                                  AND vs.sup_nbr          =bvf.sup_nbr
                                  AND vs.veh_id           =bvf.veh_id
AND bvf.JUR = 'CT'
                                  AND vs.veh_id           = V.veh_id
                                  AND vs.seq_nbr          = V.seq_nbr
                                  AND V.body_style_ind  NOT IN (" + StringUtil.getCommaSeparatedStringFromArray(Constants.TrailerFleetBodyTypes.ToArray()) + @")
                                  AND s.ACCOUNT_NBR = F.ACCOUNT_NBR
                                  AND s.FL_NBR = F.FL_NBR
                                  AND s.FL_EXP_CCYY = F.FL_EXP_CCYY 
                                  AND s.FL_EXP_MM = F.FL_EXP_MM
                                  AND F.FL_CARRIER_TYPE_IND NOT IN ('" + FleetTypes.Trailer + @"')
                                  AND S.SUP_STAT_IND NOT IN ('O', 'I')
                                  AND S.PAYMENT_DT >= @FROM_DT AND S.PAYMENT_DT < @TO_DT
                                  AND F.CMV_FL_TYPE = @CMV_FL_TYPE
                                  GROUP BY vs.account_nbr,
                                    vs.fl_nbr,
                                    vs.fl_exp_ccyy,
                                    vs.fl_exp_mm,
                                    vs.sup_nbr,
                                    vs.veh_id,
                                    wg.wgt_group_nbr,
                                    wg.max_gross_wgt_lbs
                                  )
                                SELECT gvw as MAX_GROSS_WGT_LBS,
                                  COUNT(distinct veh_id) AS VEHICLE_COUNT,
                                  SUM(fees) as FEES
                                FROM myGVWTable
                                GROUP BY gvw
                                ORDER BY gvw";
        #endregion 6586


        /// <summary>
        /// Reinstatement (VRE) report for one fleet year. TotalVehicle counts the active vehicles
        /// in the fleet. TotalVehicleAffected counts the active vehicles in each VRE supplement.
        /// </summary>
        private static String GET_DATA_FOR_REINS_REPORT =
        @"SELECT A.ACCOUNT_NBR,
              B.REGISTRANT_NAME,
              B.FL_NBR,
              C.SUP_NBR,
              D.ORIGINAL_INVOICE_AMT,
              C.SUP_EFF_DT,
              D.INVOICE_DT, (Select count(*) from " + SCHEMA_TRANS + @".MCS_IR_FL_VEH where ACCOUNT_NBR =A.ACCOUNT_NBR
            AND FL_NBR      =A.FL_NBR
            AND FL_EXP_CCYY =A.FL_EXP_CCYY
            AND FL_EXP_MM=A.FL_EXP_MM AND VEH_STATUS_IND='A') TotalVehicle,
            count(*) TotalVehicleAffected
            FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + @".MCS_IR_FL B, " + SCHEMA_TRANS + @".MCS_IR_SUP C, " + SCHEMA_TRANS + @".MCS_INVOICE D, " + SCHEMA_TRANS + @".MCS_IR_FL_VEH E
            WHERE A.FL_EXP_CCYY = @YEAR
            AND A.ACCOUNT_NBR =B.ACCOUNT_NBR
            AND A.FL_NBR      =B.FL_NBR
            AND A.FL_EXP_CCYY =B.FL_EXP_CCYY
            AND A.FL_EXP_MM   =B.FL_EXP_MM
            AND A.ACCOUNT_NBR=C.ACCOUNT_NBR
            AND A.FL_NBR=C.FL_NBR
            AND A.FL_EXP_CCYY=C.FL_EXP_CCYY
            AND A.FL_EXP_MM=C.FL_EXP_MM
            AND A.SUP_NBR     =C.SUP_NBR
            AND C.SUP_TYPE_IND='VRE'
            AND D.INVOICE_NBR         =C.INV_NBR_IND
            AND D.CAN=C.ACCOUNT_NBR
            AND A.ACCOUNT_NBR=E.ACCOUNT_NBR
            AND A.FL_NBR=E.FL_NBR
            AND A.FL_EXP_CCYY=E.FL_EXP_CCYY
            AND A.FL_EXP_MM=E.FL_EXP_MM
            AND A.VEH_ID=E.VEH_ID
            AND E.VEH_STATUS_IND='A'
            group by A.ACCOUNT_NBR,
              B.REGISTRANT_NAME,
              B.FL_NBR,
              C.SUP_NBR,
              D.ORIGINAL_INVOICE_AMT,
              C.SUP_EFF_DT,
              D.INVOICE_DT,
              A.FL_NBR,
              A.FL_EXP_CCYY,
              A.FL_EXP_MM
              ORDER BY A.ACCOUNT_NBR";

        #region 4890

        /// <summary>
        /// Fleet, vehicle and registration status for every row in the supplement, ordered by unit.
        /// </summary>
        private static String SQL_FETCH_DATA_FOR_UNIT_STATUS =
            "SELECT A.ACCOUNT_NBR,\r\n" +
            "                    A.FL_NBR,\r\n" +
            "                    A.SUP_NBR,\r\n" +
            "                    R.USDOT_NBR,\r\n" +
            "                    R.REG_STATUS_CD,\r\n" +
            "                    A.REG_ID,\r\n" +
            "                    A.VEH_ID,\r\n" +
            "                    R.UNIT_NBR,\r\n" +
            "                    R.PLATE_NBR,\r\n" +
            "                    R.WGT_GROUP_NBR,\r\n" +
            "                    V.VIN_ID,\r\n" +
            "                    V.BODY_STYLE_IND,\r\n" +
            "                    V.MODEL_CCYY,\r\n" +
            "                    V.MODEL_MAKE_IND,\r\n" +
            "              B.VEH_STATUS_IND\r\n" +
            "              FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A," + SCHEMA_TRANS + ".MCS_IR_FL F," + SCHEMA_TRANS + ".MCS_IR_FL_VEH B," + SCHEMA_TRANS + ".MCS_IR_REG R," + SCHEMA_TRANS + @".MCS_IR_VEH V
                WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                AND A.FL_NBR        = @FL_NBR_IN
                AND A.FL_EXP_CCYY   = @FL_EXP_CCYY_IN
                AND A.FL_EXP_MM     = @FL_EXP_MM_IN
                AND A.SUP_NBR       = @SUP_NBR_IN
                AND A.ACCOUNT_NBR   =B.ACCOUNT_NBR
                AND A.FL_NBR        =B.FL_NBR
                AND A.FL_EXP_CCYY   =B.FL_EXP_CCYY
                AND A.FL_EXP_MM     =B.FL_EXP_MM
                AND A.VEH_ID        =B.VEH_ID
                AND A.REG_ID        =R.REG_ID
                AND A.VEH_ID        =V.VEH_ID
                AND A.SEQ_NBR       =V.SEQ_NBR
                AND A.ACCOUNT_NBR   =F.ACCOUNT_NBR
                AND A.FL_NBR         =F.FL_NBR
                AND A.FL_EXP_CCYY   =F.FL_EXP_CCYY
                AND A.FL_EXP_MM     =F.FL_EXP_MM
                
              ORDER BY R.UNIT_NBR";



        /// <summary>
        /// Each vehicle's latest supplement row for the fleet.
        /// </summary>
        private static String SQL_FETCH_DATA_FOR_UNIT_STATUS_All_VEH =
            "SELECT A.ACCOUNT_NBR,\r\n" +
            "                    A.FL_NBR,\r\n" +
            "                    R.USDOT_NBR,\r\n" +
            "                    A.SUP_NBR,\r\n" +
            "                    A.REG_ID,\r\n" +
            "                    A.VEH_ID,\r\n" +
            "                    R.UNIT_NBR,\r\n" +
            "                    R.REG_STATUS_CD,\r\n" +
            "                    R.PLATE_NBR,\r\n" +
            "                    R.WGT_GROUP_NBR,\r\n" +
            "                    V.VIN_ID,\r\n" +
            "                    V.BODY_STYLE_IND,\r\n" +
            "                    V.MODEL_CCYY,\r\n" +
            "                    V.MODEL_MAKE_IND,\r\n" +
            "              B.VEH_STATUS_IND\r\n" +
            "              FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A," + SCHEMA_TRANS + ".MCS_IR_FL F," + SCHEMA_TRANS + ".MCS_IR_FL_VEH B," + SCHEMA_TRANS + ".MCS_IR_REG R," + SCHEMA_TRANS + @".MCS_IR_VEH V
                WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                AND A.FL_NBR        = @FL_NBR_IN
                AND A.FL_EXP_CCYY   = @FL_EXP_CCYY_IN
                AND A.FL_EXP_MM     = @FL_EXP_MM_IN  
AND A.SUP_NBR       = (select Max(SUP_NBR) from " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP where ACCOUNT_NBR= @ACCOUNT_NBR_IN
AND FL_NBR        = @FL_NBR_IN
AND FL_EXP_CCYY   = @FL_EXP_CCYY_IN
AND FL_EXP_MM     = @FL_EXP_MM_IN  And VEH_ID = B.VEH_ID)              
                AND A.ACCOUNT_NBR   =B.ACCOUNT_NBR
                AND A.FL_NBR        =B.FL_NBR
                AND A.FL_EXP_CCYY   =B.FL_EXP_CCYY
                AND A.FL_EXP_MM     =B.FL_EXP_MM
                AND A.VEH_ID        =B.VEH_ID
                AND A.REG_ID        =R.REG_ID
                AND A.VEH_ID        =V.VEH_ID
                AND A.SEQ_NBR       =V.SEQ_NBR
                AND A.ACCOUNT_NBR   =F.ACCOUNT_NBR
                AND A.FL_NBR        =F.FL_NBR
                AND A.FL_EXP_CCYY   =F.FL_EXP_CCYY
                AND A.FL_EXP_MM     =F.FL_EXP_MM
              ORDER BY R.UNIT_NBR";

        #endregion

        /// <summary>
        /// Temporary authorities issued within the range, with both dates included. A row qualifies
        /// when the temporary-authority flag is set on either the vehicle row or the supplement.
        /// </summary>
        private static String GET_DATA_FOR_TEAR_REPORT = @"SELECT B.ACCOUNT_NBR,
              B.FL_NBR,
              B.FL_EXP_CCYY,
              B.FL_EXP_MM,
              B.TMP_AUTH_NBR,
              B.TMP_AUTH_ISSUE_DT,
              B.TMP_AUTH_EXP_DT,
              C.SUP_TYPE_IND,
              A.SUP_NBR,
              C.PAYMENT_DT 
              FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A," + SCHEMA_TRANS + ".MCS_IR_REG B," + SCHEMA_TRANS + @".MCS_IR_SUP C
            WHERE TMP_AUTH_ISSUE_DT >= @FROM_DT
            AND TMP_AUTH_ISSUE_DT   <= @TO_DT
            AND A.REG_ID=B.REG_ID
            AND B.ACCOUNT_NBR=C.ACCOUNT_NBR
            AND B.FL_NBR=C.FL_NBR
            AND B.FL_EXP_CCYY=C.FL_EXP_CCYY
            AND B.FL_EXP_MM=C.FL_EXP_MM
            AND A.SUP_NBR=C.SUP_NBR
            AND A.SRVC_TYPE_IND NOT IN ('DEV','AXF','VCF','AFF')
            AND (A.TMP_AUTH_F='Y' OR C.TMP_AUTH_F='Y')";
        #region 5012 as3967
        /// <summary>
        /// Despite the name, this returns only DEV rows.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_DETAILS_WITHOUT_DEV =
        "SELECT *                    \r\n" +
        "                FROM                                             \r\n" +
        "                       " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP             \r\n" +
        "                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN             \r\n" +
        "                 AND   FL_NBR = @FL_NBR_IN                       \r\n" +
        "                 AND   FL_EXP_CCYY = @FL_EXP_CCYY_IN             \r\n" +
        "                 AND   FL_EXP_MM = @FL_EXP_MM_IN                 \r\n" +
        "                 AND   SUP_NBR = @SUP_NBR_IN\r\n" +
        "                 AND   SRVC_TYPE_IND = 'DEV' ";
        #endregion 5012

        #region 4958
        /// <summary>
        /// Returns the supplement's vehicles, leaving out DEV rows. The NOT EXISTS drops any
        /// vehicle that a later DEV row deleted more than six months before fleet expiry. The
        /// expiry date is built from FL_EXP_CCYY, FL_EXP_MM and FL_EXP_DAY as a 'yyyy-m-d' string.
        /// For example, a fleet expiring 2024-6-30 gives a cutoff of 2023-12-30.
        /// </summary>
        private static string FETCH_VEH_SUPP_DTO_FOR_SECOND_HALF_SUPPLEMENT =
                "SELECT VS.* FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS, " + SCHEMA_TRANS + ".MCS_IR_SUP S, " + SCHEMA_TRANS + @".MCS_IR_FL F
                WHERE VS.ACCOUNT_NBR=S.ACCOUNT_NBR
                AND VS.FL_NBR=S.FL_NBR
                AND VS.FL_EXP_CCYY=S.FL_EXP_CCYY
                AND VS.FL_EXP_MM=S.FL_EXP_MM
                AND VS.SUP_NBR=S.SUP_NBR
                AND S.ACCOUNT_NBR=F.ACCOUNT_NBR
                AND S.FL_NBR=F.FL_NBR
                AND S.FL_EXP_CCYY=F.FL_EXP_CCYY
                AND S.FL_EXP_MM=F.FL_EXP_MM
                AND NOT EXISTS (SELECT 1 FROM MCS_IR_VEH_SUP WHERE ACCOUNT_NBR=VS.ACCOUNT_NBR
                AND FL_NBR=VS.FL_NBR
                AND FL_EXP_CCYY=VS.FL_EXP_CCYY
                AND FL_EXP_MM=VS.FL_EXP_MM
                AND SUP_NBR>VS.SUP_NBR
                AND SRVC_TYPE_IND='DEV'
                AND DELETE_DT< dateadd( MONTH,-6,CONVERT(VARCHAR(12), (cast(F.FL_EXP_CCYY as varchar(4))
                                    + '-'
                                    + cast(F.FL_EXP_MM as varchar(2))
                                    + '-'
                                    + cast(F.FL_EXP_DAY as varchar(2))), 101))
                AND VS.SRVC_TYPE_IND NOT IN ('DEV')
                AND VS.ACCOUNT_NBR= @ACCOUNT_NBR
                AND VS.FL_NBR= @FL_NBR
                AND VS.FL_EXP_CCYY= @FL_EXP_CCYY
                AND VS.FL_EXP_MM= @FL_EXP_MM
                AND VS.SUP_NBR= @SUP_NBR";
        #endregion 4958

        #region 5482
        /// <summary>
        /// The VCT partner of a VCF row, linked through SRVC_TRANS_ID.
        /// </summary>
        private static String SQL_FETCH_FROM_VEH_SUPP_DETAILS_FOR_SHP =
                    " SELECT A.*" +
                    "         FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B" +
                    "        WHERE A.ACCOUNT_NBR=B.ACCOUNT_NBR AND A.FL_NBR=B.FL_NBR AND A.FL_EXP_CCYY=B.FL_EXP_CCYY" +
                    "        AND A.FL_EXP_MM=B.FL_EXP_MM AND A.SUP_NBR=B.SUP_NBR AND A.VEH_ID!=B.VEH_ID AND A.SRVC_TRANS_ID =B.SRVC_TRANS_ID" +
                    "        AND B.ACCOUNT_NBR  = @ACCOUNT_NBR_IN" +
                    "        AND B.FL_NBR = @FL_NBR_IN " +
                    "        AND B.FL_EXP_CCYY = @FL_EXP_CCYY_IN " +
                    "        AND B.FL_EXP_MM = @FL_EXP_MM_IN " +
                    "        AND B.VEH_ID= @VEH_ID_IN" +
                    "        AND A.SRVC_TYPE_IND = 'VCT' AND B.SRVC_TYPE_IND = 'VCF'";
        #endregion 5482
        #region Census report
        /// <summary>
        /// Counts the distinct power units on remitted supplements of the listed types effective in
        /// the range. DEV and AXF rows are left out.
        /// </summary>
        private static string SQL_GET_TOT_ACTI_REPORT =
                                        "SELECT COUNT(DISTINCT B.VEH_ID) as totCount\r\n" +
                                        "                     FROM " + SCHEMA_TRANS + ".MCS_IR_SUP A,\r\n" +
                                        "                          " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B,\r\n" +
                                        "                          " + SCHEMA_TRANS + @".MCS_IR_VEH C
                     WHERE A.sup_eff_dt >= @FROM_DT_IN
                      and A.sup_eff_dt <= @TO_DT_IN
                      and A.remitted_dt IS NOT NULL
                      AND A.SUP_TYPE_IND IN ('RWC','RNC','AVE','AAC','AFL','AXV')
                      AND a.account_nbr = B.account_nbr
                      and a.fl_nbr = B.fl_nbR
                      AND A.FL_EXP_MM = B.FL_EXP_MM
                      and a.fl_exp_ccyy = B.fl_exp_ccyy
                      AND A.SUP_NBR = B.SUP_NBR
                      AND B.SRVC_TYPE_IND NOT IN ('DEV','AXF')
                      AND B.VEH_ID = C.VEH_ID
                      AND B.SEQ_NBR = C.SEQ_NBR
                      and c.body_style_ind in (" + StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray()) + ")";
        #endregion

        #region 5342
        /// <summary>
        /// The {0} placeholder must be filled with string.Format, using extra conditions written
        /// against S2 or VS2. Braces anywhere else in the text would break the format call.
        /// </summary>
        private static String FETCH_VEHICLE_SUPPLEMENT_WITH_MAX_SUP_NBR_2 =
                " SELECT *\r\n" +
                "        FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS\r\n" +
                "        WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
                "           AND FL_NBR = @FL_NBR_IN\r\n" +
                "           AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
                "           AND FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
                "           AND SUP_NBR = \r\n" +
                "          ( SELECT MAX(VS2.SUP_NBR) \r\n" +
                "             FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS2, " + SCHEMA_TRANS + ".MCS_IR_SUP S2\r\n" +
                "             WHERE VS2.ACCOUNT_NBR=VS.ACCOUNT_NBR\r\n" +
                "                 AND VS2.FL_NBR= VS.FL_NBR\r\n" +
                "                 AND VS2.FL_EXP_CCYY= VS.FL_EXP_CCYY\r\n" +
                "                 AND VS2.FL_EXP_MM= VS.FL_EXP_MM\r\n" +
                "                 AND VS2.VEH_ID = VS.VEH_ID\r\n" +
                "                 AND VS2.ACCOUNT_NBR=S2.ACCOUNT_NBR\r\n" +
                "                 AND VS2.FL_NBR= S2.FL_NBR\r\n" +
                "                 AND VS2.FL_EXP_CCYY= S2.FL_EXP_CCYY\r\n" +
                "                 AND VS2.FL_EXP_MM= S2.FL_EXP_MM\r\n" +
                "                 AND VS2.SUP_NBR=S2.SUP_NBR\r\n" +
                "                 {0}\r\n" +
                "           )";
        #endregion 5342

        #region Census report
        /// <summary>
        /// Power units in the supplement for the census check.
        /// </summary>
        private static string FETCH_VEHICLE_BY_USDOT_FOR_CENSUS_FAIL =
            @"Select vs.*
                from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP vs, " + SCHEMA_TRANS + ".MCS_IR_REG r, " + SCHEMA_TRANS + @".MCS_IR_VEH v
                 where vs.reg_id=r.reg_id
                 and vs.veh_id=v.veh_id
                 and vs.seq_nbr=v.seq_nbr
                 and v.body_style_ind in (" + StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray()) + @")
                 and vs.srvc_type_ind not in ('DEV', 'AXF')
               
                 and vs.account_nbr= @Account_nbr
                 and vs.fl_nbr= @Fl_nbr
                 and vs.fl_exp_ccyy= @Fl_exp_ccyy
                 and vs.sup_nbr= @Sup_nbr";


        /// <summary>
        /// Base join with no filter. Callers append the conditions.
        /// </summary>
        private static string SEARCH_VEH_SUPP_DTOS =
         " SELECT VS.*\r\n" +
         "        FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS, " + SCHEMA_TRANS + ".MCS_IR_SUP S, " + SCHEMA_TRANS + @".MCS_IR_REG R
            WHERE VS.ACCOUNT_NBR=S.ACCOUNT_NBR
                AND VS.FL_NBR=S.FL_NBR
                AND VS.FL_EXP_CCYY=S.FL_EXP_CCYY
                AND VS.FL_EXP_MM=S.FL_EXP_MM
                AND VS.SUP_NBR=S.SUP_NBR
                AND VS.REG_ID=R.REG_ID";
        #endregion

        #region 5357
        /// <summary>
        /// Vehicles present in both supplements.
        /// </summary>
        private static string FETCH_VEHICLE_EXIST_IN_BOTH_SUPPLEMENT = "select a.veh_id from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP a, " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP b
                where a.account_nbr=b.account_nbr
                and a.fl_nbr=b.fl_nbr
                and a.fl_exp_ccyy=b.fl_exp_ccyy
                and a.fl_exp_mm=b.fl_exp_mm
                and a.veh_id=b.veh_id
                and a.account_nbr= @Account_nbr
                and a.fl_nbr= @Fl_nbr
                and a.fl_exp_ccyy= @Fl_exp_ccyy
                and a.fl_exp_mm= @Fl_exp_mm
                and a.sup_nbr= @Sup_nbr1
                and b.sup_nbr= @Sup_nbr2";
        #endregion

        /// <summary>
        /// Power units in the supplement, leaving out deleted and transferred-from rows.
        /// </summary>
        private static String FETCH_VEHICLE_FOR_CARRIER_TYPE_STATUS_INTRASTATE =
                @"SELECT VS.*
                FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS,
                  " + SCHEMA_TRANS + @".MCS_IR_REG R,
                  " + SCHEMA_TRANS + @".MCS_IR_VEH V
                 
                WHERE VS.REG_ID           =R.REG_ID
                AND VS.VEH_ID             =V.VEH_ID
                AND VS.SEQ_NBR            =V.SEQ_NBR
               
                AND V.BODY_STYLE_IND IN (" + StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray()) + @")
                AND VS.SRVC_TYPE_IND NOT IN ('DEV', 'AXF')
                AND VS.ACCOUNT_NBR        = @ACCOUNT_NBR
                AND VS.FL_NBR             = @FL_NBR
                AND VS.FL_EXP_CCYY        = @FL_EXP_CCYY
                AND VS.SUP_NBR            = @SUP_NBR ";


        /// <summary>
        /// Removes one fee type for the vehicle in the supplement.
        /// </summary>
        private static String SQL_DEL_VEH_SUP_FEE_DETAILS =
             " DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP_FEE
                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR AND FL_EXP_CCYY = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM
                 AND SUP_NBR = @SUP_NBR AND VEH_ID = @VEH_ID AND ADM_FEE_TYPE = @ADM_FEE_TYPE";


        // start Defect 4926 AS3598
        private static String SQL_VEHICLE_COUNT_BY_MONTH =
                                                             @"SELECT S.SUP_TYPE_IND                           AS VehType,
                                                                    Datepart(YY, S.PAYMENT_DT)                AS Year,
                                                                    Cast(Datepart(MM, PAYMENT_DT) AS VARCHAR) AS MonthName,
                                                                    Count(1)                                  AS TotalCount
                                                             FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS," + SCHEMA_TRANS + @".MCS_IR_SUP S," + SCHEMA_TRANS + @".MCS_IR_VEH V
                                                             WHERE  VS.ACCOUNT_NBR = S.ACCOUNT_NBR
                                                                    AND VS.FL_NBR = S.FL_NBR
                                                                    AND VS.FL_EXP_CCYY = S.FL_EXP_CCYY
                                                                    AND VS.FL_EXP_MM = S.FL_EXP_MM
                                                                    AND VS.SUP_NBR = S.SUP_NBR
                                                                    AND VS.VEH_ID = V.VEH_ID
                                                                    AND VS.SEQ_NBR = V.SEQ_NBR
                                                                    AND S.PAYMENT_DT >= @FROM_DT
                                                                    AND S.PAYMENT_DT < @TO_DT
                                                                    AND S.OFFICE_ID = @OFFICE_ID
                                                             GROUP  BY S.SUP_TYPE_IND,
                                                                       Datepart(YY, S.PAYMENT_DT),
                                                                       Datepart(MM, PAYMENT_DT) 
                                                             ";

        /// <summary>
        /// Week numbers come from DATEPART(WEEK), which depends on the server's DATEFIRST setting.
        /// </summary>
        private static String SQL_VEHICLE_COUNT_BY_WEEK =
                                                            @"SELECT S.SUP_TYPE_IND                              AS VehType,
                                                                   Datepart(YY, S.PAYMENT_DT)                    AS Year,
                                                                   Cast(Datepart(WEEK, S.PAYMENT_DT) AS VARCHAR) AS MonthName,
                                                                   Count(1)                                      AS TotalCount
                                                            FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS," + SCHEMA_TRANS + @".MCS_IR_SUP S," + SCHEMA_TRANS + @".MCS_IR_VEH V
                                                            WHERE  VS.ACCOUNT_NBR = S.ACCOUNT_NBR
                                                                   AND VS.FL_NBR = S.FL_NBR
                                                                   AND VS.FL_EXP_CCYY = S.FL_EXP_CCYY
                                                                   AND VS.FL_EXP_MM = S.FL_EXP_MM
                                                                   AND VS.SUP_NBR = S.SUP_NBR
                                                                   AND VS.VEH_ID = V.VEH_ID
                                                                   AND VS.SEQ_NBR = V.SEQ_NBR
                                                                   AND S.PAYMENT_DT >= @FROM_DT
                                                                   AND S.PAYMENT_DT < @TO_DT
                                                                   AND S.OFFICE_ID = @OFFICE_ID
                                                            GROUP  BY S.SUP_TYPE_IND,
                                                                      Datepart(YY, S.PAYMENT_DT),
                                                                      Datepart(WEEK, S.PAYMENT_DT) 
                                                            ";

        // end Defect 4926 AS3598

        private static String SQL_SUPP_TYPE_COUNT_BY_MONTH =
                                                               @"SELECT S.SUP_TYPE_IND                              AS VehType,
                                                                      Datepart(YY, S.PAYMENT_DT)                  AS Year,
                                                                      Cast(Datepart(MM, S.PAYMENT_DT) AS VARCHAR) AS MonthName,
                                                                      Count(1)                                    AS TotalCount
                                                               FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP S
                                                               WHERE  S.PAYMENT_DT >= @FROM_DT
                                                                      AND S.PAYMENT_DT < @TO_DT
                                                                      AND S.OFFICE_ID = @OFFICE_ID
                                                               GROUP  BY S.SUP_TYPE_IND,
                                                                         Datepart(YY, S.PAYMENT_DT),
                                                                         Datepart(MM, PAYMENT_DT) 
                                                               ";

        /// <summary>
        /// Counted per supplement.
        /// </summary>
        private static String SQL_SUPP_TYPE_COUNT_BY_WEEK =
                                                              @"SELECT S.SUP_TYPE_IND                                AS VehType,
                                                                     Datepart(YY, S.PAYMENT_DT)                    AS Year,
                                                                     Cast(Datepart(WEEK, S.PAYMENT_DT) AS VARCHAR) AS MonthName,
                                                                     Count(1)                                      AS TotalCount
                                                              FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP S
                                                              WHERE  S.PAYMENT_DT >= @FROM_DT
                                                                     AND S.PAYMENT_DT < @TO_DT
                                                                     AND S.OFFICE_ID = @OFFICE_ID
                                                              GROUP  BY S.SUP_TYPE_IND,
                                                                        Datepart(YY, S.PAYMENT_DT),
                                                                        Datepart(WEEK, S.PAYMENT_DT) 
                                                              ";

        //Reports Transaction Summary

        private static String SQL_VEHICLE_TOTAL_COUNT =
                                                           @"SELECT S.SUP_TYPE_IND  AS VehType,
                                                                 Count(1)        AS TotalCount
                                                          FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS," + SCHEMA_TRANS + ".MCS_IR_SUP S," + SCHEMA_TRANS + ".MCS_IR_VEH V," + SCHEMA_TRANS + @".CD_LOCATION L
                                                          WHERE  VS.ACCOUNT_NBR = S.ACCOUNT_NBR
                                                                 AND VS.FL_NBR = S.FL_NBR
                                                                 AND VS.FL_EXP_CCYY = S.FL_EXP_CCYY
                                                                 AND VS.FL_EXP_MM = S.FL_EXP_MM
                                                                 AND VS.SUP_NBR = S.SUP_NBR
                                                                 AND VS.VEH_ID = V.VEH_ID
                                                                 AND VS.SEQ_NBR = V.SEQ_NBR
                                                                 AND S.PAYMENT_DT >= @FROM_DT
                                                                 AND S.PAYMENT_DT < @TO_DT
                                                                 AND L.LOC_ID = S.OFFICE_ID
                                                                 AND (L.OFF_TYPE LIKE 'I' 
                                                                        OR L.OFF_TYPE LIKE 'B')
                                                          GROUP  BY S.SUP_TYPE_IND  
                                                          ";

        /// <summary>
        /// Counted per supplement rather than per vehicle.
        /// </summary>
        private static String SQL_SUPP_TYPE_TOTAL_COUNT =
                                                                  @"SELECT S.SUP_TYPE_IND AS VehType,
                                                                   Count(1)       AS TotalCount
                                                            FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP S
                                                            INNER JOIN " + SCHEMA_TRANS + @".CD_LOCATION L 
                                                                ON S.OFFICE_ID = L.LOC_ID
                                                            WHERE  S.PAYMENT_DT >= @FROM_DT
                                                                   AND S.PAYMENT_DT < @TO_DT
                                                                   AND (L.OFF_TYPE LIKE 'I' 
                                                                        OR L.OFF_TYPE LIKE 'B')
                                                            GROUP  BY S.SUP_TYPE_IND";

        /// <summary>
        /// The aliases are swapped: MonthName carries the supplement type and VehType carries the
        /// user.
        /// </summary>
        private static String SQL_SUPP_TYPE_COUNT_BY_USER =
                                                                   @"SELECT S.SUP_TYPE_IND    AS MonthName,
                                                                     S.LAST_UPD_USERID AS VehType,
                                                                     Count(1)          AS TotalCount
                                                              FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP S
                                                              WHERE  S.PAYMENT_DT >= @FROM_DT
                                                                     AND S.PAYMENT_DT < @TO_DT
                                                                     AND S.OFFICE_ID = @OFFICE_ID
                                                              GROUP  BY S.SUP_TYPE_IND,
                                                                        S.LAST_UPD_USERID 
                                                              ";

        #region 5369

        /// <summary>
        /// All three identifiers must match.
        /// </summary>
        private static string SQL_SEARCH_VEHICLE =
            "SELECT FV.ACCOUNT_NBR,\r\n" +
            "                                                            FV.FL_NBR,\r\n" +
            "                                                            FV.FL_EXP_CCYY,\r\n" +
            "                                                            FV.FL_EXP_MM,\r\n" +
            "                                                            V.VIN_ID,\r\n" +
            "                                                            V.MODEL_MAKE_IND,\r\n" +
            "                                                            V.MODEL_CCYY,\r\n" +
            "                                                            V.VEH_ID,\r\n" +
            "                                                            R.UNIT_NBR,\r\n" +
            "                                                            R.PLATE_NBR\r\n" +
            "                                                     FROM   " + SCHEMA_TRANS + ".MCS_IR_FL_VEH FV," + SCHEMA_TRANS + ".MCS_IR_VEH V," + SCHEMA_TRANS + @".MCS_IR_REG R
                                                     WHERE  FV.VEH_ID = V.VEH_ID
                                                            AND FV.SEQ_NBR = V.SEQ_NBR
                                                            AND FV.REG_ID = R.REG_ID
                                                            AND FV.ACCOUNT_NBR = @ACCOUNT_NBR
                                                            AND FV.FL_NBR = @FL_NBR
                                                            AND FV.FL_EXP_CCYY = @FL_EXP_CCYY
                                                            AND FV.FL_EXP_MM = @FL_EXP_MM
                                                            AND V.VIN_ID = @VIN_ID
                                                            AND R.UNIT_NBR = @UNIT_NBR
                                                            AND R.PLATE_NBR = @PLATE_NBR 
                                                     ";

        #endregion 5369

        #region 6937

        /// <summary>
        /// Counts the vehicle rows on every supplement of the fleet.
        /// </summary>
        private static String SQL_Veh_Count = "SELECT COUNT(*) AS CNT \r\n" +
                "          FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS, " + SCHEMA_TRANS + ".MCS_IR_SUP S\r\n" +
                "          WHERE VS.ACCOUNT_NBR = @ACCOUNT_NBR \r\n" +
                "             AND VS.FL_NBR = @FL_NBR \r\n" +
                "             AND VS.FL_EXP_CCYY = @FL_EXP_CCYY \r\n" +
                "             AND VS.FL_EXP_MM = @FL_EXP_MM \r\n" +
                "             AND VS.ACCOUNT_NBR=S.ACCOUNT_NBR\r\n" +
                "             AND VS.FL_NBR=S.FL_NBR\r\n" +
                "             AND VS.FL_EXP_CCYY=S.FL_EXP_CCYY\r\n" +
                "             AND VS.FL_EXP_MM=S.FL_EXP_MM\r\n" +
                "             AND VS.SUP_NBR=S.SUP_NBR";

        /// <summary>
        /// The vehicle's rows for a given vehicle sequence.
        /// </summary>
        private static String SQL_FETCH_SUPPLEMENT_DETAILS_SEQNBR =
                      " SELECT A.*\r\n" +
                      "        FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A\r\n" +
                      "        WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN_1 \r\n" +
                      "           AND FL_NBR = @FL_NBR_IN_1 \r\n" +
                      "           AND FL_EXP_CCYY = @FL_EXP_CCYY_IN_1 \r\n" +
                      "           AND FL_EXP_MM = @FL_EXP_MM_IN_1 \r\n" +
                      "           AND SEQ_NBR = @SEQ_NBR_1\r\n" +
                      "          AND VEH_ID = @VEH_ID_IN_1 ";

        #endregion 6937

        #region TEA : Ref #157,#158 Updation of Fileds
        /// <summary>
        /// Updates only the temporary-authority flag, its fee override and the audit fields.
        /// </summary>
        private static string UPDATE_VEH_SUPP_TEAR =
                      "UPDATE " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP 
                                                      SET TMP_AUTH_F = @TMP_AUTH_F,
                                                          TEMP_AUTH_FEE_OVERRIDE_F = @TEMP_AUTH_FEE_OVERRIDE_F,
                                                          LAST_UPD_TS = @LAST_UPD_TS,
                                                          LAST_UPD_USERID = @LAST_UPD_USERID
                                                      WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                                                             AND FL_EXP_CCYY = @FL_EXP_CCYY
                                                             AND FL_EXP_MM = @FL_EXP_MM
                                                             AND FL_NBR = @FL_NBR
                                                             AND SUP_NBR = @SUP_NBR
                                                             AND VEH_ID = @VEH_ID ";
        #endregion


        #region defect 6305
        #endregion
        #region 03164

        #endregion 03164

        #region U00008558 AS3960S4

        #endregion U00008558

        #region u00004966 - as3786


        /// <summary>
        /// Latest non-open supplement per vehicle, joined to its newest HVUT document for that
        /// supplement. Vehicles with no HVUT document drop out.
        /// </summary>
        private static string SQL_FETCH_FLEET_AND_VEHICLE_DT_FOR_GVW_GREATERTHAN_REPORT =
            "SELECT        \r\n" +
        "	    R.GROSS_WGT_LBS as GVW,\r\n" +
        "       FV.ACCOUNT_NBR,\r\n" +
        "       V.VIN_ID,\r\n" +
        "       FV.FL_NBR,\r\n" +
        "       F.FL_CARRIER_TYPE_IND,\r\n" +
        "       FV.FL_EXP_CCYY,\r\n" +
        "       FV.FL_EXP_MM,\r\n" +
        "       R.UNIT_NBR,\r\n" +
        "       R.USDOT_NBR,\r\n" +
        "       R.PLATE_NBR,\r\n" +
        "       D.DOC_STAT_IND,\r\n" +
        "	   F.CMV_FL_TYPE\r\n" +
        "FROM   " + SCHEMA_TRANS + ".MCS_IR_FL_VEH FV,\r\n" +
        "       " + SCHEMA_TRANS + ".MCS_IR_VEH V,\r\n" +
        "       " + SCHEMA_TRANS + ".MCS_IR_REG R,\r\n" +
        "       " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS,\r\n" +
        "       " + SCHEMA_TRANS + ".MCS_DOCUMENT D,\r\n" +
        "       " + SCHEMA_TRANS + @".MCS_IR_FL F
WHERE  FV.VEH_ID = V.VEH_ID
       AND FV.SEQ_NBR = V.SEQ_NBR
       AND FV.REG_ID = R.REG_ID
       AND FV.ACCOUNT_NBR = VS.ACCOUNT_NBR
       AND FV.FL_NBR = VS.FL_NBR
	   AND F.ACCOUNT_NBR = VS.ACCOUNT_NBR
	   AND F.FL_NBR = VS.FL_NBR
	   AND F.FL_EXP_CCYY = VS.FL_EXP_CCYY
	   AND F.FL_EXP_MM = VS.FL_EXP_MM
       AND FV.FL_EXP_CCYY = VS.FL_EXP_CCYY
       AND FV.FL_EXP_MM = VS.FL_EXP_MM
       AND FV.VEH_ID = VS.VEH_ID        
       AND VS.SUP_NBR = (SELECT Max(VS2.SUP_NBR)
                         FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS2,\r\n" +
                              "" + SCHEMA_TRANS + @".MCS_IR_SUP S2
                         WHERE  VS2.ACCOUNT_NBR = S2.ACCOUNT_NBR
                                AND VS2.FL_NBR = S2.FL_NBR
                                AND VS2.FL_EXP_CCYY = S2.FL_EXP_CCYY
                                AND VS2.FL_EXP_MM = S2.FL_EXP_MM
                                AND VS2.SUP_NBR = S2.SUP_NBR
                                AND VS2.ACCOUNT_NBR = VS.ACCOUNT_NBR
                                AND VS2.FL_NBR = VS.FL_NBR
                                AND VS2.FL_EXP_CCYY = VS.FL_EXP_CCYY
                                AND VS2.FL_EXP_MM = VS.FL_EXP_MM
                                AND VS2.VEH_ID = VS.VEH_ID
                                AND S2.SUP_STAT_IND IN ('I', 'P', 'C', 'R'))
       AND FV.VEH_STATUS_IND !='D'	   
       AND D.DOC_NBR = (SELECT max(DOC_NBR)
                        FROM " + SCHEMA_TRANS + @".MCS_DOCUMENT_REL_IRP DR
                        WHERE DOC_TYPE = 'HVUT'
                        AND DR.ACCOUNT_NBR = vs.ACCOUNT_NBR
						AND DR.FL_NBR = vs.FL_NBR
                        AND DR.FL_EXP_CCYY = vs.FL_EXP_CCYY
                        AND DR.FL_EXP_MM = vs.FL_EXP_MM
                        AND DR.SUP_NBR = vs.SUP_NBR
                        AND DR.VEH_ID = VS.VEH_ID)
       AND FV.FL_EXP_CCYY = @FL_EXP_CCYY";




        #endregion U0000

        #region 6186
        /// <summary>
        /// Base for the vehicle transaction inquiry. Callers append further filters.
        /// </summary>
        private static string SQL_VEHICLE_TRANSACTION_INQUIRY =
           "SELECT A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY,A.FL_EXP_MM,A.SUP_NBR,A.VEH_ID,B.VIN_ID,B.PHX_VEH_ID, C.UNIT_NBR ,D.SUP_STAT_IND,A.SRVC_TYPE_IND,C.PLATE_NBR,A.SRVC_TRANS_ID,C.TITLE_NBR,C.WGT_GROUP_NBR,F.FL_CARRIER_TYPE_IND ,W.WGT_GROUP_TYPE_IND\r\n" +
               "                 FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A," + SCHEMA_TRANS + ".MCS_IR_VEH B, " + SCHEMA_TRANS + ".MCS_IR_REG C ," + SCHEMA_TRANS + ".MCS_IR_SUP D ," + SCHEMA_TRANS + ".MCS_IR_FL F ," + SCHEMA_TRANS + @".MCS_IR_WGT_GROUP W  
               WHERE A.VEH_ID 	= B.VEH_ID   
                AND  A.SEQ_NBR	= B.SEQ_NBR 
                AND  A.REG_ID	= C.REG_ID  
                AND  A.ACCOUNT_NBR = D.ACCOUNT_NBR 
                AND  A.FL_NBR = D.FL_NBR 
                AND  A.FL_EXP_CCYY = D.FL_EXP_CCYY 
                AND  A.FL_EXP_MM = D.FL_EXP_MM 
                AND  A.SUP_NBR = D.SUP_NBR 
                AND F.ACCOUNT_NBR = A.ACCOUNT_NBR
				AND F.FL_NBR = A.FL_NBR
				AND F.FL_EXP_CCYY = A.FL_EXP_CCYY
				AND F.FL_EXP_MM = A.FL_EXP_MM
                AND W.ACCOUNT_NBR = A.ACCOUNT_NBR
                AND W.FL_NBR = A.FL_NBR
                AND W.WGT_GROUP_NBR = C.WGT_GROUP_NBR";

        #region Defect #5852
        /// <summary>
        /// The vehicle's rows in its latest fleet year. The CCYY and MM bounds are tested
        /// separately, not as one combined date.
        /// </summary>
        private static string SQL_CHECK_ADD_VEH_RENEWAL =
                    "SELECT B.*\r\n" +
                    "                                                           FROM " + SCHEMA_TRANS + ".MCS_IR_VEH A,\r\n" +
                    "                                                           " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP B
                                                           WHERE A.VEH_ID    =B.VEH_ID
                                                           AND A.SEQ_NBR     =B.SEQ_NBR
                                                           AND B.ACCOUNT_NBR= @ACCOUNT_NBR
                                                           AND B.FL_EXP_CCYY<= @FL_EXP_CCYY
                                                           AND B.FL_EXP_MM<= @FL_EXP_MM
                                                           AND A.VIN_ID= @VIN_ID
                                                           AND B.FL_EXP_CCYY = (SELECT MAX(C.FL_EXP_CCYY)
                                                                FROM   " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP C
                                                                WHERE  B.ACCOUNT_NBR = C.ACCOUNT_NBR
                                                                AND B.FL_NBR = C.FL_NBR
                                                                AND B.VEH_ID = C.VEH_ID)";

        /// <summary>
        /// The VIN appears in a later expiry of the same fleet.
        /// </summary>
        private static string SQL_CHECK_ADD_VEH_RENEWAL_STARTED =
                    "SELECT B.*\r\n" +
                    "                                                           FROM " + SCHEMA_TRANS + ".MCS_IR_VEH A,\r\n" +
                    "                                                           " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP B
                                                           WHERE A.VEH_ID    =B.VEH_ID
                                                           AND A.SEQ_NBR     =B.SEQ_NBR
                                                           AND B.ACCOUNT_NBR= @ACCOUNT_NBR
                                                           AND B.FL_NBR= @FL_NBR 
                                                           AND (B.FL_EXP_CCYY> @FL_EXP_CCYY OR (B.FL_EXP_CCYY= @FL_EXP_CCYY AND B.FL_EXP_MM> @FL_EXP_MM))
                                                           AND A.VIN_ID= @VIN_ID";

        /// <summary>
        /// The VIN is on another non-deleted fleet of the account.
        /// </summary>
        private static string SQL_CHECK_VEH_USED_OTHER_FLEET_RENEWAL =
                    "SELECT B.*\r\n" +
                    "                                                           FROM " + SCHEMA_TRANS + ".MCS_IR_VEH A,\r\n" +
                    "                                                           " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B,\r\n" +
                    "                                                           " + SCHEMA_TRANS + @".MCS_IR_FL_VEH FL
                                                           WHERE A.VEH_ID    =B.VEH_ID
                                                           AND A.SEQ_NBR     =B.SEQ_NBR
                                                           AND B.ACCOUNT_NBR= @ACCOUNT_NBR
                                                           AND B.FL_NBR!= @FL_NBR 
                                                           AND (B.FL_EXP_CCYY>= @FL_EXP_CCYY AND B.FL_EXP_MM>= @FL_EXP_MM)
                                                           AND A.VIN_ID= @VIN_ID
                                                           AND B.ACCOUNT_NBR = FL.ACCOUNT_NBR
                                                          AND B.FL_NBR = FL.FL_NBR
                                                          AND B.FL_EXP_CCYY = FL.FL_EXP_CCYY
                                                          AND B.FL_EXP_MM = FL.FL_EXP_MM
                                                          AND B.VEH_ID = FL.VEH_ID
                                                          AND B.SEQ_NBR = FL.SEQ_NBR
                                                          AND FL.VEH_STATUS_IND != '" + FleetVehicleStatus.DELETED + "' ";

        #endregion Defect #5852

        private static string SQL_GET_REGISTRATION_START_DATE =
            "SELECT SUP.SUP_EFF_DT REG_START_DATE\r\n" +
                                "                                FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS,\r\n" +
                                "                                       " + SCHEMA_TRANS + ".MCS_IR_VEH VEH,\r\n" +
                                "                                       " + SCHEMA_TRANS + @".MCS_IR_SUP SUP
                                WHERE  VS.VEH_ID = VEH.VEH_ID
                                       AND VS.SEQ_NBR = VEH.SEQ_NBR
                                       AND VS.ACCOUNT_NBR = SUP.ACCOUNT_NBR
                                       AND VS.FL_NBR = SUP.FL_NBR
                                       AND VS.FL_EXP_CCYY = SUP.FL_EXP_CCYY
                                       AND VS.FL_EXP_MM = SUP.FL_EXP_MM
                                       AND VS.SUP_NBR = SUP.SUP_NBR
                                       AND VS.ACCOUNT_NBR = @ACCOUNT_NBR
                                       AND VS.FL_NBR = @FL_NBR
                                       AND VS.FL_EXP_CCYY = @FL_EXP_CCYY
                                       AND VS.FL_EXP_MM = @FL_EXP_MM
                                       AND VEH.VIN_ID = @VIN_ID
                                       AND ( VS.SUP_NBR = (SELECT Max(SUP_NBR)
                                                           FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP\r\n" +
                                                                    "                                                           WHERE  ACCOUNT_NBR = VS.ACCOUNT_NBR\r\n" +
                                                                    "                                                                  AND FL_NBR = VS.FL_NBR\r\n" +
                                                                    "                                                                  AND FL_EXP_CCYY = VS.FL_EXP_CCYY\r\n" +
                                                                    "                                                                  AND FL_EXP_MM = VS.FL_EXP_MM\r\n" +
                                                                    "                                                                  AND SUP_NBR < @SUP_NBR\r\n" +
                                                                    "                                                                  AND VEH_ID = VS.VEH_ID\r\n" +
                                                                    "                                                                  AND SRVC_TYPE_IND IN ( 'AVE', 'AXT', 'RWC', 'AFT',\r\n" +
                                                                    "                                                                                         'AAC', 'AFL', ' VCT' ))\r\n" +
                                              "                                              OR VS.SUP_NBR = 0 ); ";

        #endregion 6186

        /// <summary>
        /// The {0} placeholder is filled with string.Format. A row qualifies when it has an issued
        /// cab card on a new plate ('A'), or an issued temporary authority. Temporary authority
        /// counts only while TMP_AUTH_EXP_DT has not passed. A cab card counts only while the fleet
        /// expiry date has not passed. That expiry test compares date strings in style 110, not
        /// date values.
        /// </summary>
        private static string GET_CAB_CARD_TA_FOR_ACCOUNT = @"
                                                                SELECT
                                                                		CASE 
                                                                    		WHEN (C.TMP_AUTH_ISSUE_DT IS NULL AND C.CAB_CARD_ISSUE_DT IS NOT NULL) THEN
                                                                    		'CAB'
                                                                    		WHEN  (C.TMP_AUTH_ISSUE_DT IS NOT NULL AND C.CAB_CARD_ISSUE_DT IS NULL) THEN
                                                                    		'TA'
                                                                    		WHEN (C.TMP_AUTH_ISSUE_DT IS NOT NULL AND C.CAB_CARD_ISSUE_DT IS NOT NULL) THEN
                                                                    		'TACAB'
                                                                    	END AS 'CRED_TYPE',
                                                                    	A.ACCOUNT_NBR,
                                                                    	A.FL_NBR,
                                                                    	A.FL_EXP_CCYY,
                                                                    	A.FL_EXP_MM,
                                                                    	A.SUP_NBR,
                                                                    	A.SRVC_TYPE_IND,
                                                                    	C.UNIT_NBR,
                                                                    	C.PLATE_NBR,
                                                                        C.TMP_AUTH_NBR,
                                                                    	B.VIN_ID,
                                                                    	A.VEH_ID,
                                                                    	A.REG_ID,
                                                                    	C.TMP_AUTH_ISSUE_DT,
                                                                    	C.TMP_AUTH_EFF_DT,
                                                                    	C.TMP_AUTH_EXP_DT,
                                                                    	C.CAB_CARD_ISSUE_DT,
																								CONVERT(VARCHAR(10), CONVERT(varchar(4), F.FL_EXP_CCYY) + '-' + CONVERT(varchar(4), F.FL_EXP_MM ) + '-' + CONVERT(varchar(4), F.FL_EXP_DAY), 110) AS FL_EXP_DT,
																										S.SUP_EFF_DT
                                                                FROM 
                                                                	" + SCHEMA_TRANS + @".MCS_IR_VEH_SUP A 
																					INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_VEH B
																						ON B.VEH_ID = A.VEH_ID
																						AND B.SEQ_NBR = A.SEQ_NBR
                                                                	INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_REG C
																						ON C.REG_ID = A.REG_ID
																					INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_FL_VEH E
																						ON A.ACCOUNT_NBR = E.ACCOUNT_NBR 
                                                                		AND A.FL_NBR = E.FL_NBR 
                                                                		AND A.FL_EXP_CCYY = E.FL_EXP_CCYY 
                                                                		AND A.VEH_ID = E.VEH_ID 
																					INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_FL F
																						ON A.ACCOUNT_NBR = F.ACCOUNT_NBR 
                                                                		AND A.FL_NBR = F.FL_NBR 
                                                                		AND A.FL_EXP_CCYY = F.FL_EXP_CCYY 
                                                                		AND A.FL_EXP_MM = F.FL_EXP_MM
																					INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_SUP S
																						ON A.ACCOUNT_NBR = S.ACCOUNT_NBR 
                                                                		AND A.FL_NBR = S.FL_NBR 
                                                                		AND A.FL_EXP_CCYY = S.FL_EXP_CCYY 
                                                                		AND A.FL_EXP_MM = S.FL_EXP_MM
																						AND A.SUP_NBR = S.SUP_NBR
																				WHERE 
                                                                	E.VEH_STATUS_IND = 'A' 
                                                                	AND ( 
                                                                			(A.NEW_PLATE_F = 'A' 
                                                                			AND A.SRVC_TYPE_IND NOT IN('DEV','AXF','AFF')
                                                                			AND C.CAB_CARD_ISSUE_DT IS NOT NULL) 
                                                                			OR
                                                                			(A.TMP_AUTH_F = 'Y'
                                                                			AND A.SRVC_TYPE_IND NOT IN('DEV','AXF','AFF')
                                                                			AND C.TMP_AUTH_ISSUE_DT IS NOT NULL
                                                                			)
                                                                		)
                                                                    AND A.ACCOUNT_NBR = @ACCOUNT_NBR
	                                                                AND A.FL_EXP_CCYY BETWEEN @FromYear AND @ToYear
                                                                    {0}
																				AND ((C.TMP_AUTH_EXP_DT >= GETDATE() AND C.CAB_CARD_ISSUE_DT IS NULL)
																				 OR (C.CAB_CARD_ISSUE_DT IS NOT NULL AND CONVERT(VARCHAR(10), CONVERT(varchar(4), F.FL_EXP_CCYY) + '-' + CONVERT(varchar(4), F.FL_EXP_MM ) + '-' + CONVERT(varchar(4), F.FL_EXP_DAY), 110) >= GETDATE()))
                                                                ORDER BY
                                                                	A.ACCOUNT_NBR,
                                                                	A.FL_NBR,
                                                                	A.FL_EXP_CCYY DESC,
                                                                	A.FL_EXP_MM DESC,
                                                                	A.SUP_NBR DESC
                                                                ";
        /// <summary>
        /// Returns every row that carries the permit number.
        /// </summary>
        private static String SQL_GET_VEH_SUPP_BY_PMT_NBR = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP WHERE PERMIT_NUMBER = @PERMIT_NUMBER";

        /// <summary>
        /// Returns every row that carries the county plate number.
        /// </summary>
        private static String SQL_GET_VEH_SUPP_BY_CNTY_PLATE_NBR = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP WHERE CNTY_PLATE_NBR = @CNTY_PLATE_NBR";


        /// <summary>
        /// The vehicle's latest row in each weight group. Deleted and transferred service types are
        /// left out.
        /// </summary>
        private static String SQL_GET_VEHICLESUPP_DTOS = "SELECT A.* \r\n" +
                "                                                                  FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, \r\n" +
                "                                                                         " + SCHEMA_TRANS + ".MCS_IR_REG B, \r\n" +
                "                                                                         " + SCHEMA_TRANS + ".MCS_IR_VEH C \r\n" +
                "                                                                  WHERE  A.REG_ID = B.REG_ID \r\n" +
                "                                                                         AND A.SUP_NBR IN (SELECT Max(SUP_NBR) \r\n" +
                "                                                                                           FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS \r\n" +
                "                                                                                           WHERE  VS.ACCOUNT_NBR = A.ACCOUNT_NBR \r\n" +
                "                                                                                                  AND VS.FL_NBR = A.FL_NBR \r\n" +
                "                                                                                                  AND VS.FL_EXP_CCYY = A.FL_EXP_CCYY \r\n" +
                "                                                                                                  AND VS.FL_EXP_MM = A.FL_EXP_MM \r\n" +
                "                                                                                                  AND VS.VEH_ID = A.VEH_ID) \r\n" +
                "                                                                         AND A.VEH_ID = C.VEH_ID \r\n" +
                "                                                                         AND A.SEQ_NBR = C.SEQ_NBR \r\n" +
                "                                                                         AND A.SRVC_TYPE_IND NOT IN ( 'AFF', 'AXF', 'DEV', 'VCF' ) \r\n" +
                "                                                                         AND A.ACCOUNT_NBR = @ACCOUNT_NBR \r\n" +
                "                                                                         AND A.FL_NBR = @FL_NBR \r\n" +
                "                                                                         AND A.FL_EXP_CCYY = @FL_EXP_CCYY \r\n" +
                "                                                                         AND A.FL_EXP_MM = @FL_EXP_MM\r\n" +
                "                                                                         AND B.WGT_GROUP_NBR = @WGT_GROUP_NBR ";

        #region US 4924 AS4447

        /// <summary>
        /// Counts active vehicles with the given registration status that expire at or after the
        /// given month.
        /// </summary>
        private static String SQL_GET_VEH_COUNT_BY_REG_STATUS =
                    "SELECT COUNT(1) AS CNT FROM MCS_IR_FL_VEH FV, MCS_IR_REG R\r\n" +
                    "WHERE FV.REG_ID=R.REG_ID\r\n" +
                    "AND (FV.FL_EXP_CCYY>@FL_EXP_CCYY OR (FV.FL_EXP_CCYY=@FL_EXP_CCYY AND FV.FL_EXP_MM>=@FL_EXP_MM))\r\n" +
                    "AND FV.VEH_STATUS_IND='A'\r\n" +
                    "AND R.REG_STATUS_CD = @REG_STATUS_CD\r\n" +
                    "AND FV.ACCOUNT_NBR=@ACCOUNT_NBR";

        #endregion US 4924 AS4447

        #region 7222

        /// <summary>
        /// Leaves out transferred, changed and deleted vehicle rows.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_DETAILS_EXC_DEL_VEH =
        "SELECT *\r\n" +
        "          FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP\r\n" +
        "          WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
        "                 AND FL_NBR = @FL_NBR_IN\r\n" +
        "                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
        "                 AND FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
        "                 AND SUP_NBR = @SUP_NBR_IN \r\n" +
        "                 AND SRVC_TYPE_IND NOT IN ('AXF','VCF','AFF','DEV')\r\n" +
        "ORDER BY VEH_ID\r\n          ";
        #endregion 7222
        #region 7222
        /// <summary>
        /// Same filter as SQL_FETCH_SUPPLEMENT_DETAILS_EXC_DEL_VEH.
        /// </summary>
        private static string SQL_FETCH_VEHICLE_DETAILS =
        "SELECT *\r\n" +
        "          FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP\r\n" +
        "          WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
        "                 AND FL_NBR = @FL_NBR_IN\r\n" +
        "                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
        "                 AND FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
        "                 AND SUP_NBR = @SUP_NBR_IN \r\n" +
        "                 AND SRVC_TYPE_IND NOT IN ('AXF','VCF','DEV','AFF')\r\n" +
        "ORDER BY VEH_ID ASC";
        #endregion 7222
    }
}
