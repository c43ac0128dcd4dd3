/*
 * Writes and reads vehicle supplement rows through the _daoImpl helper, which supplies
 * connections, commands, parameter arrays and column readers, with the SQL text taken from
 * constants such as UPDATE_VEH_SUPP_TBL. updateVehSupp copies 149 values from a
 * VehicleSupplementDto into named parameters and runs a non-query. vehSuppExists and
 * getDocuTrackingDetails bind the same five values (account, fleet number, fleet expiry year and
 * month, supplement number) and read a result set. Every method follows one sequence: get a
 * connection, create the command, create and fill the parameter array, attach it with AddRange,
 * execute, then release resources in finally. Failures are logged at fatal level and rethrown as a
 * plain Exception that keeps the original as its inner exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using System.Data;
using System.Data.SqlClient;


namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {

        /// <summary>
        /// Sends every DTO value in one statement and returns nothing; a null DTO fails on the
        /// first property read inside the try, so the caller sees the wrapped Exception, not a bare
        /// NullReferenceException.
        /// </summary>
        public void updateVehSupp(VehicleSupplementDto mcsIrVehSupDto)
        {
            logger.debug("Entering VehicleSupplementDaoSql.updateVehSupp()");
            // Declared outside the try and set to null so the finally block can tell which
            // resources were actually created before a failure.
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                // The connection comes from _daoImpl and is closed in finally whether the update
                // succeeds or throws.
                conn = _daoImpl.getDatabaseConnection();
                // UPDATE_VEH_SUPP_TBL holds the statement text; the parameter names populated
                // below must match the placeholders it uses.
                cmd = _daoImpl.CreateIDbCommand(conn, UPDATE_VEH_SUPP_TBL);
                // The count passed here must equal the number of PopulateIDbDataParameter calls
                // that follow, 149 here; adding or removing a column means changing this number
                // too, or index walks past the array end or leaves slots unfilled.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 149);
                // index is advanced by each call with index++, so slot 0 gets ADM_F, slot 1 gets
                // ADVALOREM_F, and so on down to slot 148 for CAB_CARD_COMMENT; the order of these
                // calls fixes the array order.
                int index = 0;
                // Each call fills one parameter slot with a column name and the matching DTO
                // value; the DTO member is chosen per line, not by name matching, so some column
                // and member names differ.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ADM_F", mcsIrVehSupDto.AdmF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ADVALOREM_F", mcsIrVehSupDto.getAdvalorenF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "BACK_MONTH_Q", mcsIrVehSupDto.BackMonthQ);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "BACK_WEIGHT_Q", mcsIrVehSupDto.BackWgt);
                // BCK_FEE_PENALTY_DT is filled from BackRegExpCcYyMm, so the column name does not
                // say which DTO member feeds it.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "BCK_FEE_PENALTY_DT", mcsIrVehSupDto.BackRegExpCcYyMm);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CAB_CARD_F", mcsIrVehSupDto.CabCardF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CAB_CARD_PRINT_F", mcsIrVehSupDto.CabCardPrintf);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CAB_CARD_RETURN_F", mcsIrVehSupDto.CabCardReturnF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CHRG_RPL_VEH_PER_IND", mcsIrVehSupDto.ChargeReplaceVehiclePermitF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "STKR_FEE_OVERRIDE_F", mcsIrVehSupDto.StickerFeeOverride);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CHNG_OWNER_F", mcsIrVehSupDto.ChngOwnerF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CITATION_F", mcsIrVehSupDto.CitationF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_PLATE_NBR", mcsIrVehSupDto.CntyPlateNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_PLATE_TYPE", mcsIrVehSupDto.CntyPlateType);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_WGT", mcsIrVehSupDto.CntyWgt);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CALRARIO_F", mcsIrVehSupDto.CalrarioF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CALRARIO_TRL_F", mcsIrVehSupDto.CalrarioTrlF);
                // CREATE_TS and CREATE_USERID are bound like any other column; whether the
                // statement writes them is decided by UPDATE_VEH_SUPP_TBL.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CREATE_TS", mcsIrVehSupDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CREATE_USERID", mcsIrVehSupDto.CreateUserId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CREDIT_MM_NBR", mcsIrVehSupDto.CreditMm);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "DEL_REASON_IND", mcsIrVehSupDto.DelReasonInd);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "DELETE_DT", mcsIrVehSupDto.DelDt);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "DISTINCTIVE_TAG_F", mcsIrVehSupDto.DistinctiveTagF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "EXISTING_PLATE_F", mcsIrVehSupDto.ExistingPlateF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "EXISTING_PLATE_NBR", mcsIrVehSupDto.ExistingPlateNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FED_VEH_USE_TAX_F", mcsIrVehSupDto.FedVehUseTaxF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FEE_COMP_IND", mcsIrVehSupDto.FeeCompInd);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FOR_REPORTING", mcsIrVehSupDto.ForReporting);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "INV_ASSIGN_F", mcsIrVehSupDto.InvAssignf);
                // LAST_UPD_TS and LAST_UPD_USERID come straight from the DTO and are not generated
                // here, so the caller has to set them before calling.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_UPD_TS", mcsIrVehSupDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_UPD_USERID", mcsIrVehSupDto.LastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LATE_PEN_F", mcsIrVehSupDto.LatePenaltyFlag);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LESSEE_CUSTOMER", mcsIrVehSupDto.LesseeCustNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "MCO_F", mcsIrVehSupDto.McoF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "MCS_COMMENT", mcsIrVehSupDto.Comments);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CHNG_SUP_EFF_DT_F", mcsIrVehSupDto.getChngSupEffDTF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "MFRM_PAY_ID", mcsIrVehSupDto.MfrmPayId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "MFRM_UPDT_F", mcsIrVehSupDto.MfrmUpdtF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "MORE_DOC_F", mcsIrVehSupDto.MoreDocsF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "NEW_PLATE_F", mcsIrVehSupDto.NewPlateF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "NEW_STKR_F", mcsIrVehSupDto.NewStkrF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "NON_USE_F", mcsIrVehSupDto.NonUseF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OFFICE_ID", mcsIrVehSupDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OLD_MFRM_PAY_ID", mcsIrVehSupDto.OldMfrmPayId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OTHER_DOC_F", mcsIrVehSupDto.OtherDocF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OTHER_STATE_EXP_DT", mcsIrVehSupDto.OtherStateExpDate);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OTHER_STATE_PLATE_NBR", mcsIrVehSupDto.OtherStatePlateNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OVERRIDE_F", mcsIrVehSupDto.OverrideF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERSONALIZED_F", mcsIrVehSupDto.PersonalizedF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PLATE_RETURN_F", mcsIrVehSupDto.PlateReturnedF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "REG_EXP_CCYYMM", mcsIrVehSupDto.RegExpCcYyMm);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "REG_ID", mcsIrVehSupDto.RegId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "REG_MONTH_Q", mcsIrVehSupDto.RegMonthQ);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SAFE_F", mcsIrVehSupDto.SafeF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SALES_TAX_F", mcsIrVehSupDto.SalesTaxF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SEQ_NBR", mcsIrVehSupDto.SeqNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SHORT_TERM_LEASE_F", mcsIrVehSupDto.ShortTermLeageFlag);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SRVC_TRANS_ID", mcsIrVehSupDto.SrvcTransId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SRVC_TYPE_IND", mcsIrVehSupDto.SrvcTypeInd);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TFR_180_DAY_F", mcsIrVehSupDto.Tfr180DayF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TFR_FROM_AC_NBR", mcsIrVehSupDto.TfrFrmAcNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TFR_FROM_FL_CCYY", mcsIrVehSupDto.TfrFrmFleetCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TFR_FROM_FL_MM", mcsIrVehSupDto.TfrFrmFleetMm);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TFR_FROM_FL_NBR", mcsIrVehSupDto.TfrFrmFleetNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TFR_FROM_SUP_NBR", mcsIrVehSupDto.TfrFrmSupNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TFR_PLATE_CCYY", mcsIrVehSupDto.TfrPlateCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TFR_PLATE_NBR", mcsIrVehSupDto.TfrPlateNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TFR_PLATE_TYPE", mcsIrVehSupDto.TfrPlateType);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TITLE_F", mcsIrVehSupDto.TitleF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TMP_AUTH_DAYS_NBR", mcsIrVehSupDto.TmpAuthDaysNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TMP_AUTH_F", mcsIrVehSupDto.TmpAuthF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TRL_FEE_INV_DT", mcsIrVehSupDto.TrlFeeInvDate);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "RALROREL_SPECIAL_TRK_IND", mcsIrVehSupDto.RalrorelSpecialTrkInd);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_SRVC_TS", mcsIrVehSupDto.VehicleSrvcTs);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_SUP_EFF_DT", mcsIrVehSupDto.VehSupEffDt);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_USED_F", mcsIrVehSupDto.VehUsedF);
                // WAIVE_F is always bound to string.Empty and is never read from the DTO.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "WAIVE_F", string.Empty);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "WGT_INCRS_F", mcsIrVehSupDto.WgtIncrsF);
                // The identifying values ACCOUNT_NBR, FL_EXP_CCYY, FL_EXP_MM, FL_NBR, SUP_NBR and
                // VEH_ID sit together after the data columns; the other two methods look rows up
                // by the first five of these.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR", mcsIrVehSupDto.AccountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY", mcsIrVehSupDto.FltExpYr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM", mcsIrVehSupDto.FltExpM);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR", mcsIrVehSupDto.FleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR", mcsIrVehSupDto.SuppNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_ID", mcsIrVehSupDto.VehID);
                // HVUT_TYPE
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "HVUT_TYPE", mcsIrVehSupDto.HVUTTyp);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PLATE_FEE_OVERRIDE_F", mcsIrVehSupDto.PltFeeOvrrdF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CAB_CARD_FEE_OVERRIDE_F", mcsIrVehSupDto.CabCardFeeOvrrdF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "STKR_ASSIGN_F", mcsIrVehSupDto.StkrAssignF);
                // TEMP_AUTH_FEE_OVERRIDE_F takes its value from TearFeeOvrrd, another place where
                // the column and member names differ.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TEMP_AUTH_FEE_OVERRIDE_F", mcsIrVehSupDto.TearFeeOvrrd);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_USE_TAX_EXEMPTION_F", mcsIrVehSupDto.CntyUseTaxExempt);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TAX_ADJ_AMT", mcsIrVehSupDto.TaxAdjAmount);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_CREDIT_CON_AMT", mcsIrVehSupDto.CountyCreditConsumedAmt);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "REFUND_IND", mcsIrVehSupDto.RefundInd);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PLATE_RETURN_DT", mcsIrVehSupDto.PlateReturnDate);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LIEN_HOLDER", mcsIrVehSupDto.LienHolder);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "WORKSTATION_ID", mcsIrVehSupDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_CREDIT_AMT", mcsIrVehSupDto.CNTYCreditAmt);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "HORSE_POWER", mcsIrVehSupDto.HorsePower);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LUGGAGE_F", mcsIrVehSupDto.LuggageF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VIN_OVERRIDE_F", mcsIrVehSupDto.VINOverrideF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LEASE_TYPE", mcsIrVehSupDto.LEASEType);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_PLATE_EXP_DT", mcsIrVehSupDto.CntyPlateExpDT);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_STATE_CREDIT_AMT", mcsIrVehSupDto.CntyStateCreditAmt);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_STATE_CREDIT_CON_AMT", mcsIrVehSupDto.CntyStateCreditConAmt);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_STATE_AMT", mcsIrVehSupDto.CntyStateAmt);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_FEE", mcsIrVehSupDto.CntyFee);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CALRARIO_SPTRUCK_F", mcsIrVehSupDto.CalrarioSptruckF);
                // PURCH_DT_WITHIN_SUP_EFF_MMYY is fed by ChangePurchaseDateF.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PURCH_DT_WITHIN_SUP_EFF_MMYY", mcsIrVehSupDto.ChangePurchaseDateF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "BASE_JUR_CREDIT_WAIVE_F", mcsIrVehSupDto.BaseJurCreditWaiveF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ORI_VEH_INSP_FEE_AMT", mcsIrVehSupDto.OriginalInspectionFee);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ORI_VEH_RINS_FEE_AMT", mcsIrVehSupDto.OriginalReInspectionFee);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ORI_VEH_LATE_INSP_FEE_AMT", mcsIrVehSupDto.OriginalLateInspectionFee);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_PARKING_FEE_AMT", mcsIrVehSupDto.ParkingFee);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_INSP_FEE_AMT", mcsIrVehSupDto.InspectionFee);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_RINS_FEE_AMT", mcsIrVehSupDto.ReInspectionFee);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_LATE_INSP_FEE_AMT", mcsIrVehSupDto.LateInspectionFee);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_INSP_FEE_AMT_OVERRIDE_F", mcsIrVehSupDto.InspectionFeeOvrrd);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_RINS_FEE_AMT_OVERRIDE_F", mcsIrVehSupDto.ReInspectionFeeOvrrd);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_LATE_INSP_FEE_AMT_OVERRIDE_F", mcsIrVehSupDto.LateInspectionFeeOvrrd);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "MLG", mcsIrVehSupDto.Mileage);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "MLG_TYPE_IND", mcsIrVehSupDto.MileageType);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "COUNTY_CD", mcsIrVehSupDto.CountyCode);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "HIGHWAY_DIST_CD", mcsIrVehSupDto.HighwayDistCode);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OPERATION_TYPE_CD", mcsIrVehSupDto.OperationTypeCode);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "REMANUFACTURE_F", mcsIrVehSupDto.Remanufacture);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ACTUAL_MLG_VERIFIED_F", mcsIrVehSupDto.ActualDistanceVerified);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERMIT_NUMBER", mcsIrVehSupDto.PermitNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERMIT_CREDIT_AMT", mcsIrVehSupDto.CreditPermitAmount);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERMIT_CREDIT_CON_AMT", mcsIrVehSupDto.ActualCreditPermitAmount);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERMIT_ISSUE_DATE", mcsIrVehSupDto.PermitIssueDate);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PORT_LOCATION", mcsIrVehSupDto.PortLocation);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "BADGE_NBR", mcsIrVehSupDto.BadgeNumber);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SECOND_PLATE_F", mcsIrVehSupDto.SecondPlateF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SECOND_PLATE_FEE_OVERRIDE_F", mcsIrVehSupDto.SecondPlateFeeOverrideF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "MCS150_F", mcsIrVehSupDto.Mcs150F);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PVT_DEALER_F", mcsIrVehSupDto.PrivateDealerF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "DEALER_NAME", mcsIrVehSupDto.DealerName);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "DEALER_PLATE_STATE", mcsIrVehSupDto.DealerPlateState);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PURCH_LOC", mcsIrVehSupDto.PurchLoc);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "HST_SALES_TYPE_IND", mcsIrVehSupDto.HstSalesTypeInd);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "HST_NBR", mcsIrVehSupDto.HstNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "HST_SELL_DEALER_NBR", mcsIrVehSupDto.HstSellDealerNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "HST_SELL_DEALER_OVR_NBR", mcsIrVehSupDto.HstSellDealerOvrNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "HST_BUYER_DEALER_NBR", mcsIrVehSupDto.HstBuyerDealerNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "HST_BUYER_DEALER_OVR_NBR", mcsIrVehSupDto.HstBuyerDealerOvrNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "HST_EXEMPTION_CD", mcsIrVehSupDto.HstExemptionCd);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TAXABLE_M", mcsIrVehSupDto.TaxableM);
                // CHRG_RPL_VEH_STKR_IND is fed by ChargeReplaceValueStickerF, unlike
                // CHRG_RPL_VEH_PER_IND earlier, which uses ChargeReplaceVehiclePermitF.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CHRG_RPL_VEH_STKR_IND", mcsIrVehSupDto.ChargeReplaceValueStickerF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CAB_CARD_COMMENT", mcsIrVehSupDto.CabCardComment);

                // Attaches the filled array to the command; nothing is bound to cmd until this
                // call, so it must come after every populate call and before execution.
                _daoImpl.AddRange(cmd, parameters);

                // The affected-row count returned by ExecuteNonQuery is not checked, so an update
                // that matches no row still returns normally.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Only e.Message is logged here, so the stack trace of the original exception
                // reaches callers only through the inner exception.
                logger.fatal("Exception in VehicleSupplementDaoSql.updateVehSupp():" + e.Message);
                // The rethrown type is always plain Exception; callers that need the
                // database-specific exception type must look at InnerException.
                throw new Exception("Exception in VehicleSupplementDaoSql.updateVehSupp():" + e.Message, e);
            }
            finally
            {
                // Both objects are null-checked because a failure in getDatabaseConnection leaves
                // both unset and a failure in CreateIDbCommand leaves cmd unset.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            // Reached only when no exception escaped, so the exit message marks a successful
            // update.
            logger.debug("Exiting VehicleSupplementDaoSql.updateVehSupp()");
        }

        /// <summary>
        /// Returns true only when the first row of the result has a CNT value above zero; for
        /// example CNT 3 gives true, while CNT 0 or an empty result gives false.
        /// </summary>
        public bool vehSuppExists(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering VehicleSupplementDaoSql.vehSuppExists()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            // The false default covers a reader that returns no rows, since exists is set only
            // inside the Read branch.
            var exists = false;
            // This dictionary is used only for the failure log; it is built before the try so the
            // catch block can reach it.
            var data = new Dictionary<string, object>();
            data.Add("accountNo", accountNo);
            data.Add("fleetNo", fleetNo);
            data.Add("fleetExpYear", fleetExpYear);
            data.Add("fleetExpMonth", fleetExpMonth);
            data.Add("suppNo", suppNo);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // SUPPLEMENT_DETAILS_EXISTS is expected to return a column named CNT, which is
                // read below.
                cmd = _daoImpl.CreateIDbCommand(conn, SUPPLEMENT_DETAILS_EXISTS);
                // Five slots for the five lookup values; the count has to match the populate calls
                // that follow.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);
                int index = 0;
                // The _IN parameter names are shared with getDocuTrackingDetails, which binds the
                // same five values in the same order.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR_IN", suppNo);
                _daoImpl.AddRange(cmd, parameters);
                // The reader stays open until finally closes it, so it is released on both the
                // success and failure paths.
                rs = cmd.ExecuteReader();

                // Only one Read is done; any rows after the first are ignored.
                if (rs.Read())
                {
                    // getIntValue takes the CNT column from the current row; negative counts fall
                    // into the false case along with zero.
                    int cnt = _daoImpl.getIntValue(rs, "CNT");
                    if (cnt > 0)
                    {
                        exists = true;
                    }
                }
            }
            catch (Exception e)
            {
                // Concatenating e calls its ToString, so this log line carries the exception type
                // and stack trace along with the five input values.
                logger.fatal("Exception in  VehicleSupplementDaoSql.vehSuppExists() -Data[" + SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + e);
                // Wrapped the same way as in updateVehSupp, with the original kept as the inner
                // exception.
                throw new Exception("Exception @ VehicleSupplementDaoSql.vehSuppExists() @ " + e.Message, e);
            }
            finally
            {
                // Each of the three resources is null-checked, since the exception may come before
                // any of them is assigned.
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("exiting VehicleSupplementDaoSql.vehSuppExists()");
            // exists is returned only when no exception was thrown; on failure the method exits
            // through the throw instead.
            return exists;
        }

        /// <summary>
        /// Returns one DTO per result row, in the order the reader yields them, each built by
        /// rsToDto; no matching rows gives an empty array, and a successful call never returns
        /// null.
        /// </summary>
        public VehicleSupplementDto[] getDocuTrackingDetails(int account_nbr, short fleet_nbr, short fleet_exp_ccyy, short fleet_Exp_Mm, short supp_nbr)
        {
            logger.debug("Entering VehicleSupplementDaoSql.getDocuTrackingDetails)");
            // The list is untyped, but only rsToDto results are added, which is what lets the
            // typed conversion at the end succeed.
            ArrayList docTrckDetlsList = new ArrayList();

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            // Built before the try only so the catch block can log the lookup values on failure.
            var data = new Dictionary<string, object>();
            data.Add("account_nbr", account_nbr);
            data.Add("fleet_nbr", fleet_nbr);
            data.Add("fleet_exp_ccyy", fleet_exp_ccyy);
            data.Add("fleet_Exp_Mm", fleet_Exp_Mm);
            data.Add("supp_nbr", supp_nbr);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // SQL_GET_DOC_TRCKIN_DETLS supplies the query text; its result columns must be the
                // ones rsToDto reads.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_DOC_TRCKIN_DETLS);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR_IN", account_nbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR_IN", fleet_nbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY_IN", fleet_exp_ccyy);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM_IN", fleet_Exp_Mm);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR_IN", supp_nbr);
                _daoImpl.AddRange(cmd, parameters);
                rs = cmd.ExecuteReader();

                // Loops until Read returns false, so every returned row is mapped, unlike
                // vehSuppExists which reads only the first.
                while (rs.Read())
                {
                    // rsToDto reads the reader's current row, so it has to be called after Read
                    // and before the next Read.
                    VehicleSupplementDto obj = rsToDto(rs);
                    docTrckDetlsList.Add(obj);
                }
            }
            catch (Exception e)
            {
                // Logs the five lookup values and the full exception text before rethrowing; any
                // rows already mapped are discarded.
                logger.fatal("Exception in  VehicleSupplementDaoSql.getDocuTrackingDetails() -Data[" + SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.getDocuTrackingDetails() @ " + e.Message, e);
            }
            finally
            {
                // The connection, reader and command are released here on both paths, each guarded
                // in case it was never created.
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            // Drops spare capacity in the list before it is copied into the array.
            docTrckDetlsList.TrimToSize();
            logger.debug("Exiting VehicleSupplementDaoSql.getDocuTrackingDetails()");
            // ToArray with the element type builds a VehicleSupplementDto array directly, so the
            // cast holds as long as only DTOs were added to the list.
            return (VehicleSupplementDto[])docTrckDetlsList.ToArray(typeof(VehicleSupplementDto));
        }
    }
}
