/*
 * Writes one vehicle supplement record to the database by copying the values of a
 * VehicleSupplementDto into 149 command parameters and running the insert statement held in
 * SQL_INS_VEH_SUPP_TBL. insertVehicleSupplement gets a connection and a command from _daoImpl,
 * fills a parameter array slot by slot in a fixed order, attaches the whole array to the command
 * and executes it without reading any result back. Several optional DTO values are swapped for
 * defaults (an empty string or "N") before they are bound, and the effective date is cut down to
 * its date part. Any failure is logged with a serialized dump of the DTO and rethrown wrapped in a
 * new Exception, while the connection and command are closed or disposed in a finally block on
 * both paths.
 */
using System.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {

        /// <summary>
        /// Inserts a single supplement row and returns nothing, so the caller learns of a failure
        /// only through the thrown exception. The DTO must not be null: with null, the first getter
        /// call throws inside the try block.
        /// </summary>
        public void insertVehicleSupplement(VehicleSupplementDto vehicleSupplementDto)
        {
            logger.debug("Entering VehicleSupplementDaoSql.insertVehicleSupplement()");
            // These start as null outside the try so that the finally block can tell which
            // resources were actually created before a failure and release only those.
            IDbConnection conn = null;
            IDbCommand sqlInsertCommand = null;
            IDataReader sqlInsertDataReader = null;
            try
            {
                // The connection comes from _daoImpl, but this method owns it from here on and
                // closes it in the finally block, whether the insert succeeds or throws.
                conn = _daoImpl.getDatabaseConnection();

                // The command is bound to the connection just obtained. Its SQL text comes from
                // the SQL_INS_VEH_SUPP_TBL constant, so the placeholders in that statement must
                // line up with the parameters built below.
                sqlInsertCommand = _daoImpl.CreateIDbCommand(conn, 
                    SQL_INS_VEH_SUPP_TBL);

                // The 149 must equal the number of PopulateIDbDataParameter calls that follow,
                // because each call takes exactly one slot. If a field is added without raising
                // this count, the extra paramArray[i++] indexes past the end of the array and
                // throws IndexOutOfRangeException before anything is sent to the database.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(sqlInsertCommand, 149);

                // i moves forward by one with each call, so the order of the calls decides which
                // slot holds which parameter. The name passed to each call travels with its slot,
                // so reordering the calls moves parameters between slots but keeps each name
                // paired with its value.
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ACCOUNT_NBR_IN", vehicleSupplementDto.getAccountNo());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_NBR_IN", vehicleSupplementDto.getFleetNo());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_CCYY_IN", vehicleSupplementDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_MM_IN", vehicleSupplementDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "SUP_NBR_IN", vehicleSupplementDto.getSupNo());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "VEH_ID_IN", vehicleSupplementDto.getVehId());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "VEH_SRVC_TS_IN", vehicleSupplementDto.getVehicleSrvcTs());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "SRVC_TRANS_ID_IN", vehicleSupplementDto.getSrvcTransId());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CAB_CARD_F_IN", vehicleSupplementDto.getCabCardF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CAB_CARD_PRINT_F_IN", vehicleSupplementDto.getCabCardPrintf());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "INV_ASSIGN_F_IN", vehicleSupplementDto.getInvAssignf());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ADM_F_IN", vehicleSupplementDto.getAdmF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "TITLE_F_IN", vehicleSupplementDto.getTitleF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "TMP_AUTH_F_IN", vehicleSupplementDto.getTmpAuthF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FED_VEH_USE_TAX_F_IN", vehicleSupplementDto.getFedVehUseTaxF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CHNG_SUP_EFF_DT_F_IN", vehicleSupplementDto.getChngSupEffDTF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "PLATE_RETURN_F_IN", vehicleSupplementDto.getPlateReturnedF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "TFR_PLATE_TYPE_IN", vehicleSupplementDto.getTfrPlateType());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "TFR_PLATE_CCYY_IN", vehicleSupplementDto.getTfrPlateCcYy());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "TFR_FROM_FL_CCYY_IN", vehicleSupplementDto.getTfrFrmFleetCcYy());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "TFR_FROM_FL_MM_IN", vehicleSupplementDto.getTfrFrmFleetMm());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CALRARIO_F_IN", vehicleSupplementDto.getCalrarioF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CALRARIO_TRL_F_IN", vehicleSupplementDto.getCalrarioTrlF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "SAFE_F_IN", vehicleSupplementDto.getSafeF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CNTY_PLATE_TYPE_IN", vehicleSupplementDto.getCntyPlateType());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "NEW_PLATE_F_IN", vehicleSupplementDto.getNewPlateF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "NEW_STKR_F_IN", vehicleSupplementDto.getNewStkrF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "PERSONALIZED_F_IN", vehicleSupplementDto.getPersonalizedF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "MFRM_UPDT_F_IN", vehicleSupplementDto.getMfrmUpdtF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "MFRM_PAY_ID_IN", vehicleSupplementDto.getMfrmPayId());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "OLD_MFRM_PAY_ID_IN", vehicleSupplementDto.getOldMfrmPayId());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "DISTINCTIVE_TAG_F_IN", vehicleSupplementDto.getDistinctiveTagF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ADVALOREM_F_IN", vehicleSupplementDto.getAdvalorenF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "SALES_TAX_F_IN", vehicleSupplementDto.getSalesTaxF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "NON_USE_F_IN", vehicleSupplementDto.getNonUseF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CITATION_F_IN", vehicleSupplementDto.getCitationF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "WGT_INCRS_F_IN", vehicleSupplementDto.getWgtIncrsF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CHNG_OWNER_F_IN", vehicleSupplementDto.getChngOwnerF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "OTHER_DOC_F_IN", vehicleSupplementDto.getOtherDocF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "VEH_USED_F_IN", vehicleSupplementDto.getVehUsedF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "TFR_180_DAY_F_IN", vehicleSupplementDto.getTfr180DayF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CAB_CARD_RETURN_F_IN", vehicleSupplementDto.getCabCardReturnF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "TFR_PLATE_NBR_IN", vehicleSupplementDto.getTfrPlateNbr());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "TFR_FROM_AC_NBR_IN", vehicleSupplementDto.getTfrFrmAcNbr());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "TFR_FROM_FL_NBR_IN", vehicleSupplementDto.getTfrFrmFleetNbr());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "TFR_FROM_SUP_NBR_IN", vehicleSupplementDto.getTfrFrmSupNbr());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CNTY_PLATE_NBR_IN", vehicleSupplementDto.getCntyPlateNbr());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "TMP_AUTH_DAYS_NBR_IN", vehicleSupplementDto.getTmpAuthDaysNbr());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CREDIT_MM_NBR_IN", vehicleSupplementDto.getCreditMm());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "SRVC_TYPE_IND_IN", vehicleSupplementDto.getSrvcTypeInd());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "RALROREL_SPECIAL_TRK_IND_IN", vehicleSupplementDto.getRalrorelSpecialTrkInd());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "DEL_REASON_IND_IN", vehicleSupplementDto.getDelReasonInd());
                // Only the date part of the effective date is bound, with the time of day reset to
                // midnight. For example, a value at 14:30 is sent as 00:00 on the same day. The
                // delete date and the create and update timestamps around it are passed through
                // unchanged.
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "VEH_SUP_EFF_DT_IN", vehicleSupplementDto.getVehSupEffDt().Date);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "DELETE_DT_IN", vehicleSupplementDto.getDelDt());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CREATE_TS_IN", vehicleSupplementDto.getCreateTs());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CREATE_USERID_IN", vehicleSupplementDto.getCreateUserId());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "LAST_UPD_TS_IN", vehicleSupplementDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "LAST_UPD_USERID_IN", vehicleSupplementDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "SEQ_NBR_IN", vehicleSupplementDto.getSeqNo());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "REG_ID_IN", vehicleSupplementDto.getRegId());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "MCO_F_IN", vehicleSupplementDto.getMcoF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "OVERRIDE_F_IN", vehicleSupplementDto.getOverrideF());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "MORE_DOC_F_IN", vehicleSupplementDto.getMoreDocsF());
                // A null comment is replaced with an empty string, so the comment parameter never
                // receives null from this call. Any non-null comment, including an empty one, is
                // passed as is.
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "MCS_COMMENT_IN", vehicleSupplementDto.getComments() == null ? string.Empty : vehicleSupplementDto.getComments());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "SHORT_TERM_LEASE_F_IN", vehicleSupplementDto.getShortTermLeageFlag());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FEE_COMP_IND_IN", vehicleSupplementDto.getFeeCompInd());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "OTHER_STATE_PLATE_NBR_IN", vehicleSupplementDto.getOtherStatePlateNo());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "OTHER_STATE_EXP_DT_IN", vehicleSupplementDto.getOtherStateExpDate());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "BCK_FEE_PENALTY_DT_IN", vehicleSupplementDto.getBackRegExpCcYyMm());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "BACK_WEIGHT_Q_IN", vehicleSupplementDto.getBackWgt());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "BACK_MONTH_Q_IN", vehicleSupplementDto.getBackMonthQ());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "REG_EXP_CCYYMM_IN", vehicleSupplementDto.getRegExpCcYyMm());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "REG_MONTH_Q_IN", vehicleSupplementDto.getRegMonthQ());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CNTY_WGT_IN", vehicleSupplementDto.getCntyWgt());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "TRL_FEE_INV_DT_IN", vehicleSupplementDto.getTrlFeeInvDate());
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "LESSEE_CUSTOMER_IN", vehicleSupplementDto.LesseeCustNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "LATE_PEN_F_IN", vehicleSupplementDto.getLatePenaltyFlag());
                // From here on the parameter names are written without the _IN suffix used above.
                // Each name is passed exactly as written, so a new parameter has to use whatever
                // name form the insert statement expects.
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "OFFICE_ID", vehicleSupplementDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "EXISTING_PLATE_F", vehicleSupplementDto.ExistingPlateF);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "EXISTING_PLATE_NBR", vehicleSupplementDto.ExistingPlateNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FOR_REPORTING", vehicleSupplementDto.ForReporting);
                // WAIVE_F is always bound to an empty string, whatever the DTO holds. No DTO value
                // feeds this column on insert.
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "WAIVE_F", "");
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CHRG_RPL_VEH_PER_IND", vehicleSupplementDto.ChargeReplaceVehiclePermitF);
                // A null StickerFeeOverride becomes an empty string. Any other value, including an
                // empty string, is passed through unchanged.
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "STKR_FEE_OVERRIDE_F", vehicleSupplementDto.StickerFeeOverride ?? string.Empty);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "HVUT_TYPE", vehicleSupplementDto.HVUTTyp);
                // This flag and the four that follow default to "N" only when the DTO value is
                // null. For example, null becomes "N", while "Y" stays "Y". An empty string is not
                // null, so it is bound as an empty string and does not become "N".
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "PLATE_FEE_OVERRIDE_F", vehicleSupplementDto.PltFeeOvrrdF == null ? "N" : vehicleSupplementDto.PltFeeOvrrdF);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CAB_CARD_FEE_OVERRIDE_F", vehicleSupplementDto.CabCardFeeOvrrdF == null ? "N" : vehicleSupplementDto.CabCardFeeOvrrdF);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "STKR_ASSIGN_F", vehicleSupplementDto.StkrAssignF == null ? "N" : vehicleSupplementDto.StkrAssignF);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "TEMP_AUTH_FEE_OVERRIDE_F", vehicleSupplementDto.TearFeeOvrrd == null ? "N" : vehicleSupplementDto.TearFeeOvrrd);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CNTY_USE_TAX_EXEMPTION_F", vehicleSupplementDto.CntyUseTaxExempt == null ? "N" : vehicleSupplementDto.CntyUseTaxExempt);
                // The tax and county credit amounts are bound as they come from the DTO. They get
                // no null default, unlike the flags just above.
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "TAX_ADJ_AMT", vehicleSupplementDto.TaxAdjAmount);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CNTY_CREDIT_CON_AMT", vehicleSupplementDto.CountyCreditConsumedAmt);
                // A null RefundInd is bound as an empty string rather than "N", so this indicator
                // defaults differently from the override flags above.
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "REFUND_IND", vehicleSupplementDto.RefundInd == null ? "" : vehicleSupplementDto.RefundInd);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "PLATE_RETURN_DT", vehicleSupplementDto.PlateReturnDate);
                // LienHolder is tested with StringUtil.isBlank instead of a plain null check. Any
                // value that isBlank reports as blank is stored as "N", not just null. This is
                // broader than the null-only defaulting used for the other flags.
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "LIEN_HOLDER", StringUtil.isBlank(vehicleSupplementDto.LienHolder) ? "N" : vehicleSupplementDto.LienHolder);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "WORKSTATION_ID", vehicleSupplementDto.WorkStationId);
                // Every parameter from here to the end is passed straight from the DTO with no
                // defaulting. Whatever the DTO holds, null included, is handed to
                // PopulateIDbDataParameter as is.
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CNTY_CREDIT_AMT", vehicleSupplementDto.CNTYCreditAmt);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "HORSE_POWER", vehicleSupplementDto.HorsePower);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "LUGGAGE_F", vehicleSupplementDto.LuggageF);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "VIN_OVERRIDE_F", vehicleSupplementDto.VINOverrideF);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "LEASE_TYPE", vehicleSupplementDto.LEASEType);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CNTY_PLATE_EXP_DT", vehicleSupplementDto.CntyPlateExpDT);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CNTY_STATE_CREDIT_AMT", vehicleSupplementDto.CntyStateCreditAmt);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CNTY_STATE_CREDIT_CON_AMT", vehicleSupplementDto.CntyStateCreditConAmt);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CNTY_STATE_AMT", vehicleSupplementDto.CntyStateAmt);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CNTY_FEE", vehicleSupplementDto.CntyFee);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CALRARIO_SPTRUCK_F", vehicleSupplementDto.CalrarioSptruckF);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "PURCH_DT_WITHIN_SUP_EFF_MMYY", vehicleSupplementDto.ChangePurchaseDateF);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "BASE_JUR_CREDIT_WAIVE_F", vehicleSupplementDto.BaseJurCreditWaiveF);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ORI_VEH_INSP_FEE_AMT", vehicleSupplementDto.OriginalInspectionFee);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ORI_VEH_RINS_FEE_AMT", vehicleSupplementDto.OriginalReInspectionFee);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ORI_VEH_LATE_INSP_FEE_AMT", vehicleSupplementDto.OriginalLateInspectionFee);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "VEH_PARKING_FEE_AMT", vehicleSupplementDto.ParkingFee);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "VEH_INSP_FEE_AMT", vehicleSupplementDto.InspectionFee);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "VEH_RINS_FEE_AMT", vehicleSupplementDto.ReInspectionFee);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "VEH_LATE_INSP_FEE_AMT", vehicleSupplementDto.LateInspectionFee);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "VEH_INSP_FEE_AMT_OVERRIDE_F", vehicleSupplementDto.InspectionFeeOvrrd);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "VEH_RINS_FEE_AMT_OVERRIDE_F", vehicleSupplementDto.ReInspectionFeeOvrrd);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "VEH_LATE_INSP_FEE_AMT_OVERRIDE_F", vehicleSupplementDto.LateInspectionFeeOvrrd);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "MLG", vehicleSupplementDto.Mileage);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "MLG_TYPE_IND", vehicleSupplementDto.MileageType);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "COUNTY_CD", vehicleSupplementDto.CountyCode);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "HIGHWAY_DIST_CD", vehicleSupplementDto.HighwayDistCode);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "OPERATION_TYPE_CD", vehicleSupplementDto.OperationTypeCode);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "REMANUFACTURE_F", vehicleSupplementDto.Remanufacture);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ACTUAL_MLG_VERIFIED_F", vehicleSupplementDto.ActualDistanceVerified);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "PERMIT_NUMBER", vehicleSupplementDto.PermitNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "PERMIT_CREDIT_AMT", vehicleSupplementDto.CreditPermitAmount);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "PERMIT_CREDIT_CON_AMT", vehicleSupplementDto.ActualCreditPermitAmount);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "PERMIT_ISSUE_DATE", vehicleSupplementDto.PermitIssueDate);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "PORT_LOCATION", vehicleSupplementDto.PortLocation);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "BADGE_NBR", vehicleSupplementDto.BadgeNumber);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "SECOND_PLATE_F", vehicleSupplementDto.SecondPlateF);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "SECOND_PLATE_FEE_OVERRIDE_F", vehicleSupplementDto.SecondPlateFeeOverrideF);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "MCS150_F", vehicleSupplementDto.Mcs150F);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "PVT_DEALER_F", vehicleSupplementDto.PrivateDealerF);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "DEALER_NAME", vehicleSupplementDto.DealerName);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "DEALER_PLATE_STATE", vehicleSupplementDto.DealerPlateState);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "PURCH_LOC", vehicleSupplementDto.PurchLoc);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "HST_SALES_TYPE_IND", vehicleSupplementDto.HstSalesTypeInd);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "HST_NBR", vehicleSupplementDto.HstNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "HST_SELL_DEALER_NBR", vehicleSupplementDto.HstSellDealerNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "HST_SELL_DEALER_OVR_NBR", vehicleSupplementDto.HstSellDealerOvrNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "HST_BUYER_DEALER_NBR", vehicleSupplementDto.HstBuyerDealerNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "HST_BUYER_DEALER_OVR_NBR", vehicleSupplementDto.HstBuyerDealerOvrNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "HST_EXEMPTION_CD", vehicleSupplementDto.HstExemptionCd);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "TAXABLE_M", vehicleSupplementDto.TaxableM);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CHRG_RPL_VEH_STKR_IND", vehicleSupplementDto.ChargeReplaceValueStickerF);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CAB_CARD_COMMENT", vehicleSupplementDto.CabCardComment);
                // The parameters are attached to the command in one step, only after every slot
                // has been filled. The array order set by i is therefore the order in which they
                // are added to the command.
                _daoImpl.AddRange(sqlInsertCommand, paramArray);
                // The affected-row count that ExecuteNonQuery returns is discarded. Success is
                // shown only by this call returning without an exception.
                sqlInsertCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The log entry includes the serialized DTO from SerializationUtil.InvokeMethods,
                // so the values that were being inserted can be seen next to the exception text.
                logger.fatal("Exception in  VehicleSupplementDaoSql.insertVehicleSupplement() -Data[" +
                        SerializationUtil.InvokeMethods(vehicleSupplementDto) + "] Exception @ " + ex);

                // The failure is rethrown as a plain Exception, with the original kept as
                // InnerException and its message appended. A caller that wants a provider-specific
                // exception type has to inspect InnerException, since the outer type is always
                // Exception.
                throw new Exception("Exception @ VehicleSupplementDaoSql.insertVehicleSupplement() @ " + ex.Message, ex);
            }
            finally
            {
                // This block runs after both success and failure. The null checks matter because
                // an exception can happen before a resource is assigned: if getDatabaseConnection
                // throws, conn and sqlInsertCommand are both still null and nothing is closed.
                if (conn != null)
                    conn.Close();
                if (sqlInsertDataReader != null)
                    sqlInsertDataReader.Close();
                // The command is disposed last, after the connection has already been closed
                // above.
                if (sqlInsertCommand != null)
                    sqlInsertCommand.Dispose();
            }
            // This exit log is written only on success, because the catch block always rethrows
            // and so control never reaches this line after a failure.
            logger.debug("exiting VehicleSupplementDaoSql.insertVehicleSupplement()");
        }
    }
}
