/*
 * Copies a correction vehicle supplement DTO into the parameters of a database command. It runs
 * only when methodname is null. It then asks the shared _daoImpl helper for a parameter array,
 * fills each slot in turn from the DTO through a running index, and attaches the whole array to
 * the command in one AddRange call at the end. Most values go across unchanged. A few are
 * converted first: a date is cut to its day, null or blank text gets a default, and one slot is a
 * constant. The caller has to supply a command whose statement expects exactly these parameters,
 * and it runs the command itself afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto;
using System.Collections.Generic;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    public partial class CorrectionVehicleSupplementDaoSql : BasicDao, CorrectionVehicleSupplementDao
    {

        /// <summary>
        /// Fills the 149 parameters for the vehicle supplement correction statement from the DTO.
        /// Each value is written at the next array slot in a fixed order, so the statement and this
        /// method must list the same parameters in the same sequence.
        /// </summary>
        private void SetStatement(String methodname, IDbCommand pStmt, CorrectionVehicleSupplementDto correctionVehicleSupplementDto)
        {
            // The method does its work only when methodname is null. Any non-null name, even an
            // empty string, takes the early return, and pStmt gets no parameters from this call.
            if (null != methodname)
            {
                // Returning here creates no parameter array and calls neither
                // PopulateIDbDataParameter nor AddRange, so the command is left as the caller
                // passed it in.
                return;
            }
            else
            {
                // The size must equal the number of PopulateIDbDataParameter calls below: 37
                // through 185 is 149 calls. If a parameter is added without raising this count,
                // param[i++] runs past the end of the array. If one is removed without lowering
                // it, a trailing slot is passed on unpopulated.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(pStmt, 149);

                // This index is advanced by every call. Inserting, removing or reordering a line
                // shifts every later parameter's slot.
                int i = 0;

                // This line fills slot 0 and reads the DTO for the first time. If
                // correctionVehicleSupplementDto is null, this call throws a
                // NullReferenceException before any slot is filled.
                _daoImpl.PopulateIDbDataParameter(param[i++], "COR_UID", correctionVehicleSupplementDto.getCorUid());
                // Slots 1 to 3 hold the account, fleet and fleet expiry year values, each read
                // from its own getter with no check or conversion in this method.
                _daoImpl.PopulateIDbDataParameter(param[i++], "ACCOUNT_NBR_IN", correctionVehicleSupplementDto.getAccountNo());
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_NBR_IN", correctionVehicleSupplementDto.getFleetNo());
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_EXP_CCYY_IN", correctionVehicleSupplementDto.getFltExpCcYy());
                // The fleet expiry goes out as two separate parameters, year in slot 3 and month
                // in slot 4. They are never combined or checked against each other here.
                _daoImpl.PopulateIDbDataParameter(param[i++], "FL_EXP_MM_IN", correctionVehicleSupplementDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(param[i++], "SUP_NBR_IN", correctionVehicleSupplementDto.getSupNo());
                _daoImpl.PopulateIDbDataParameter(param[i++], "VEH_ID_IN", correctionVehicleSupplementDto.getVehId());
                // The service timestamp and the service transaction id in slots 7 and 8 come
                // straight from the DTO. Neither is generated or defaulted in this method.
                _daoImpl.PopulateIDbDataParameter(param[i++], "VEH_SRVC_TS_IN", correctionVehicleSupplementDto.getVehicleSrvcTs());
                _daoImpl.PopulateIDbDataParameter(param[i++], "SRVC_TRANS_ID_IN", correctionVehicleSupplementDto.getSrvcTransId());
                // From here to DEL_REASON_IND_IN the values are mostly one-letter flags and
                // indicators, each a plain getter call. This method substitutes nothing for null
                // in any of them, so a null from the DTO is handed to PopulateIDbDataParameter as
                // null.
                _daoImpl.PopulateIDbDataParameter(param[i++], "CAB_CARD_F_IN", correctionVehicleSupplementDto.getCabCardF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "CAB_CARD_PRINT_F_IN", correctionVehicleSupplementDto.getCabCardPrintf());
                _daoImpl.PopulateIDbDataParameter(param[i++], "INV_ASSIGN_F_IN", correctionVehicleSupplementDto.getInvAssignf());
                _daoImpl.PopulateIDbDataParameter(param[i++], "ADM_F_IN", correctionVehicleSupplementDto.getAdmF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "TITLE_F_IN", correctionVehicleSupplementDto.getTitleF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "TMP_AUTH_F_IN", correctionVehicleSupplementDto.getTmpAuthF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "FED_VEH_USE_TAX_F_IN", correctionVehicleSupplementDto.getFedVehUseTaxF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "CHNG_SUP_EFF_DT_F_IN", correctionVehicleSupplementDto.getChngSupEffDTF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "PLATE_RETURN_F_IN", correctionVehicleSupplementDto.getPlateReturnedF());
                // TFR_PLATE_TYPE_IN, TFR_PLATE_CCYY_IN, TFR_FROM_FL_CCYY_IN and TFR_FROM_FL_MM_IN
                // are slots 18 to 21. The related number fields, TFR_PLATE_NBR_IN through
                // TFR_FROM_SUP_NBR_IN, come later in slots 43 to 46. This is not one contiguous
                // group.
                _daoImpl.PopulateIDbDataParameter(param[i++], "TFR_PLATE_TYPE_IN", correctionVehicleSupplementDto.getTfrPlateType());
                _daoImpl.PopulateIDbDataParameter(param[i++], "TFR_PLATE_CCYY_IN", correctionVehicleSupplementDto.getTfrPlateCcYy());
                _daoImpl.PopulateIDbDataParameter(param[i++], "TFR_FROM_FL_CCYY_IN", correctionVehicleSupplementDto.getTfrFrmFleetCcYy());
                _daoImpl.PopulateIDbDataParameter(param[i++], "TFR_FROM_FL_MM_IN", correctionVehicleSupplementDto.getTfrFrmFleetMm());
                _daoImpl.PopulateIDbDataParameter(param[i++], "CALRARIO_F_IN", correctionVehicleSupplementDto.getCalrarioF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "CALRARIO_TRL_F_IN", correctionVehicleSupplementDto.getCalrarioTrlF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "SAFE_F_IN", correctionVehicleSupplementDto.getSafeF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "CNTY_PLATE_TYPE_IN", correctionVehicleSupplementDto.getCntyPlateType());
                _daoImpl.PopulateIDbDataParameter(param[i++], "NEW_PLATE_F_IN", correctionVehicleSupplementDto.getNewPlateF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "NEW_STKR_F_IN", correctionVehicleSupplementDto.getNewStkrF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "PERSONALIZED_F_IN", correctionVehicleSupplementDto.getPersonalizedF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "MFRM_UPDT_F_IN", correctionVehicleSupplementDto.getMfrmUpdtF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "MFRM_PAY_ID_IN", correctionVehicleSupplementDto.getMfrmPayId());
                // The current and old values of this pay id sit in adjacent slots, 30 and 31. Each
                // is read from its own getter, so the DTO must already hold both when this runs.
                _daoImpl.PopulateIDbDataParameter(param[i++], "OLD_MFRM_PAY_ID_IN", correctionVehicleSupplementDto.getOldMfrmPayId());
                _daoImpl.PopulateIDbDataParameter(param[i++], "DISTINCTIVE_TAG_F_IN", correctionVehicleSupplementDto.getDistinctiveTagF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "ADVALOREM_F_IN", correctionVehicleSupplementDto.getAdvalorenF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "SALES_TAX_F_IN", correctionVehicleSupplementDto.getSalesTaxF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "NON_USE_F_IN", correctionVehicleSupplementDto.getNonUseF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "CITATION_F_IN", correctionVehicleSupplementDto.getCitationF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "WGT_INCRS_F_IN", correctionVehicleSupplementDto.getWgtIncrsF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "CHNG_OWNER_F_IN", correctionVehicleSupplementDto.getChngOwnerF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "OTHER_DOC_F_IN", correctionVehicleSupplementDto.getOtherDocF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "VEH_USED_F_IN", correctionVehicleSupplementDto.getVehUsedF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "TFR_180_DAY_F_IN", correctionVehicleSupplementDto.getTfr180DayF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "CAB_CARD_RETURN_F_IN", correctionVehicleSupplementDto.getCabCardReturnF());
                // Slots 43 to 46 carry the transfer source numbers: plate, account, fleet and
                // supplement, in that order.
                _daoImpl.PopulateIDbDataParameter(param[i++], "TFR_PLATE_NBR_IN", correctionVehicleSupplementDto.getTfrPlateNbr());
                _daoImpl.PopulateIDbDataParameter(param[i++], "TFR_FROM_AC_NBR_IN", correctionVehicleSupplementDto.getTfrFrmAcNbr());
                _daoImpl.PopulateIDbDataParameter(param[i++], "TFR_FROM_FL_NBR_IN", correctionVehicleSupplementDto.getTfrFrmFleetNbr());
                _daoImpl.PopulateIDbDataParameter(param[i++], "TFR_FROM_SUP_NBR_IN", correctionVehicleSupplementDto.getTfrFrmSupNbr());
                _daoImpl.PopulateIDbDataParameter(param[i++], "CNTY_PLATE_NBR_IN", correctionVehicleSupplementDto.getCntyPlateNbr());
                _daoImpl.PopulateIDbDataParameter(param[i++], "TMP_AUTH_DAYS_NBR_IN", correctionVehicleSupplementDto.getTmpAuthDaysNbr());
                // CREDIT_MM_NBR_IN is filled from getCreditMm, so the getter name and the
                // parameter name differ here. Any change has to follow the getter the code
                // actually calls.
                _daoImpl.PopulateIDbDataParameter(param[i++], "CREDIT_MM_NBR_IN", correctionVehicleSupplementDto.getCreditMm());
                _daoImpl.PopulateIDbDataParameter(param[i++], "SRVC_TYPE_IND_IN", correctionVehicleSupplementDto.getSrvcTypeInd());
                _daoImpl.PopulateIDbDataParameter(param[i++], "RALROREL_SPECIAL_TRK_IND_IN", correctionVehicleSupplementDto.getRalrorelSpecialTrkInd());
                // Slot 52 is the last of the consecutive getter-only values. The next slot, 53, is
                // the effective date, which is cut to its date part before it is sent.
                _daoImpl.PopulateIDbDataParameter(param[i++], "DEL_REASON_IND_IN", correctionVehicleSupplementDto.getDelReasonInd());
                // Only the date part is sent, so any time of day on the effective date is dropped
                // before it reaches the database.
                _daoImpl.PopulateIDbDataParameter(param[i++], "VEH_SUP_EFF_DT_IN", correctionVehicleSupplementDto.getVehSupEffDt().Date);
                // The delete date goes in slot 54 as the DTO returns it. Unlike the effective date
                // just above it, it is not cut to its date part.
                _daoImpl.PopulateIDbDataParameter(param[i++], "DELETE_DT_IN", correctionVehicleSupplementDto.getDelDt());
                // CREATE_TS_IN, CREATE_USERID_IN, LAST_UPD_TS_IN and LAST_UPD_USERID_IN (slots 55
                // to 58) come from the DTO, not from the clock or the session. The caller has to
                // set them before this method runs.
                _daoImpl.PopulateIDbDataParameter(param[i++], "CREATE_TS_IN", correctionVehicleSupplementDto.getCreateTs());
                _daoImpl.PopulateIDbDataParameter(param[i++], "CREATE_USERID_IN", correctionVehicleSupplementDto.getCreateUserId());
                _daoImpl.PopulateIDbDataParameter(param[i++], "LAST_UPD_TS_IN", correctionVehicleSupplementDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(param[i++], "LAST_UPD_USERID_IN", correctionVehicleSupplementDto.getLastUpdUserId());
                // Slots 59 and 60 hold the sequence number and the registration id. Both come
                // straight from the DTO with no default.
                _daoImpl.PopulateIDbDataParameter(param[i++], "SEQ_NBR_IN", correctionVehicleSupplementDto.getSeqNo());
                _daoImpl.PopulateIDbDataParameter(param[i++], "REG_ID_IN", correctionVehicleSupplementDto.getRegId());
                _daoImpl.PopulateIDbDataParameter(param[i++], "MCO_F_IN", correctionVehicleSupplementDto.getMcoF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "OVERRIDE_F_IN", correctionVehicleSupplementDto.getOverrideF());
                _daoImpl.PopulateIDbDataParameter(param[i++], "MORE_DOC_F_IN", correctionVehicleSupplementDto.getMoreDocsF());
                // A null comment is sent as an empty string, so this parameter never carries null.
                _daoImpl.PopulateIDbDataParameter(param[i++], "MCS_COMMENT_IN", null == correctionVehicleSupplementDto.getComments() ? string.Empty : correctionVehicleSupplementDto.getComments());
                _daoImpl.PopulateIDbDataParameter(param[i++], "SHORT_TERM_LEASE_F_IN", correctionVehicleSupplementDto.getShortTermLeageFlag());
                _daoImpl.PopulateIDbDataParameter(param[i++], "FEE_COMP_IND_IN", correctionVehicleSupplementDto.getFeeCompInd());
                // The other-state plate number and expiry date go in slots 67 and 68 unchanged.
                // This expiry date is not cut to its date part either.
                _daoImpl.PopulateIDbDataParameter(param[i++], "OTHER_STATE_PLATE_NBR_IN", correctionVehicleSupplementDto.getOtherStatePlateNo());
                _daoImpl.PopulateIDbDataParameter(param[i++], "OTHER_STATE_EXP_DT_IN", correctionVehicleSupplementDto.getOtherStateExpDate());
                // BCK_FEE_PENALTY_DT_IN is filled from getBackRegExpCcYyMm, not from a getter
                // named for a penalty date. Check that getter before changing what this slot
                // carries.
                _daoImpl.PopulateIDbDataParameter(param[i++], "BCK_FEE_PENALTY_DT_IN", correctionVehicleSupplementDto.getBackRegExpCcYyMm());
                _daoImpl.PopulateIDbDataParameter(param[i++], "BACK_WEIGHT_Q_IN", correctionVehicleSupplementDto.getBackWgt());
                _daoImpl.PopulateIDbDataParameter(param[i++], "BACK_MONTH_Q_IN", correctionVehicleSupplementDto.getBackMonthQ());
                // REG_EXP_CCYYMM_IN and REG_MONTH_Q_IN are slots 72 and 73, each read from its own
                // getter.
                _daoImpl.PopulateIDbDataParameter(param[i++], "REG_EXP_CCYYMM_IN", correctionVehicleSupplementDto.getRegExpCcYyMm());
                _daoImpl.PopulateIDbDataParameter(param[i++], "REG_MONTH_Q_IN", correctionVehicleSupplementDto.getRegMonthQ());
                _daoImpl.PopulateIDbDataParameter(param[i++], "CNTY_WGT_IN", correctionVehicleSupplementDto.getCntyWgt());
                _daoImpl.PopulateIDbDataParameter(param[i++], "TRL_FEE_INV_DT_IN", correctionVehicleSupplementDto.getTrlFeeInvDate());
                _daoImpl.PopulateIDbDataParameter(param[i++], "LESSEE_CUSTOMER_IN", correctionVehicleSupplementDto.getLesseeCust());
                _daoImpl.PopulateIDbDataParameter(param[i++], "LATE_PEN_F_IN", correctionVehicleSupplementDto.getLatePenaltyFlag());
                // From OFFICE_ID on, parameter names have no _IN suffix and values are read
                // through DTO properties instead of get methods. Each name string must be kept
                // exactly as written.
                _daoImpl.PopulateIDbDataParameter(param[i++], "OFFICE_ID", correctionVehicleSupplementDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "EXISTING_PLATE_F", correctionVehicleSupplementDto.ExistingPlateF);
                _daoImpl.PopulateIDbDataParameter(param[i++], "EXISTING_PLATE_NBR", correctionVehicleSupplementDto.ExistingPlateNbr);
                // FOR_REPORTING is slot 81. It is the last value before the constant in slot 82.
                _daoImpl.PopulateIDbDataParameter(param[i++], "FOR_REPORTING", correctionVehicleSupplementDto.ForReporting);
                // This value is always an empty string. It is not read from the DTO, so a waive
                // value set on the DTO has no effect here.
                _daoImpl.PopulateIDbDataParameter(param[i++], "WAIVE_F", string.Empty);
                // CHRG_RPL_VEH_PER_IND, in slot 83, is passed as the DTO holds it with no default.
                // This differs from the override flags that follow.
                _daoImpl.PopulateIDbDataParameter(param[i++], "CHRG_RPL_VEH_PER_IND", correctionVehicleSupplementDto.ChargeReplaceVehiclePermitF);
                // Null override and assignment flags are sent as "N", so the statement always gets
                // a flag value for these, never null. The same rule applies to the flags that
                // follow, through CNTY_USE_TAX_EXEMPTION_F.
                _daoImpl.PopulateIDbDataParameter(param[i++], "STKR_FEE_OVERRIDE_F", correctionVehicleSupplementDto.StickerFeeOverride == null ? "N" : correctionVehicleSupplementDto.StickerFeeOverride);
                // HVUT_TYPE sits among the flags that default to "N" but gets no default itself,
                // so a null HVUTTyp is passed on as null.
                _daoImpl.PopulateIDbDataParameter(param[i++], "HVUT_TYPE", correctionVehicleSupplementDto.HVUTTyp);
                _daoImpl.PopulateIDbDataParameter(param[i++], "PLATE_FEE_OVERRIDE_F", correctionVehicleSupplementDto.PltFeeOvrrdF == null ? "N" : correctionVehicleSupplementDto.PltFeeOvrrdF);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CAB_CARD_FEE_OVERRIDE_F", correctionVehicleSupplementDto.CabCardFeeOvrrdF == null ? "N" : correctionVehicleSupplementDto.CabCardFeeOvrrdF);
                // The sticker assignment flag also defaults to "N" when null. Because of that, the
                // statement cannot tell an unset value from an explicit "N".
                _daoImpl.PopulateIDbDataParameter(param[i++], "STKR_ASSIGN_F", correctionVehicleSupplementDto.StkrAssignF == null ? "N" : correctionVehicleSupplementDto.StkrAssignF);
                _daoImpl.PopulateIDbDataParameter(param[i++], "TEMP_AUTH_FEE_OVERRIDE_F", correctionVehicleSupplementDto.TearFeeOvrrd == null ? "N" : correctionVehicleSupplementDto.TearFeeOvrrd);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CNTY_USE_TAX_EXEMPTION_F", correctionVehicleSupplementDto.CntyUseTaxExempt == null ? "N" : correctionVehicleSupplementDto.CntyUseTaxExempt);
                // The tax adjustment and county credit consumed amounts in slots 91 and 92 pass
                // unchanged. This method applies no rounding or zero default.
                _daoImpl.PopulateIDbDataParameter(param[i++], "TAX_ADJ_AMT", correctionVehicleSupplementDto.TaxAdjAmount);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CNTY_CREDIT_CON_AMT", correctionVehicleSupplementDto.CountyCreditConsumedAmt);
                // A null refund indicator becomes an empty string rather than "N", unlike the
                // flags above.
                _daoImpl.PopulateIDbDataParameter(param[i++], "REFUND_IND", correctionVehicleSupplementDto.RefundInd == null ? "" : correctionVehicleSupplementDto.RefundInd);
                // PLATE_RETURN_DT, in slot 94, is sent without the date-part cut that is applied
                // to VEH_SUP_EFF_DT_IN.
                _daoImpl.PopulateIDbDataParameter(param[i++], "PLATE_RETURN_DT", correctionVehicleSupplementDto.PlateReturnDate);
                // A blank lien holder is sent as "N", not as null or an empty string. A non-blank
                // value is passed on unchanged.
                _daoImpl.PopulateIDbDataParameter(param[i++], "LIEN_HOLDER", StringUtil.isBlank(correctionVehicleSupplementDto.LienHolder)?"N": correctionVehicleSupplementDto.LienHolder);
                // WORKSTATION_ID is slot 96, and every slot from here to the end is a direct
                // property read. Slot numbers below equal 96 plus the number of lines after this
                // one.
                _daoImpl.PopulateIDbDataParameter(param[i++], "WORKSTATION_ID", correctionVehicleSupplementDto.WorkStationId);
                // CNTY_CREDIT_AMT here and CNTY_CREDIT_CON_AMT in slot 92 are filled from
                // different properties, CNTYCreditAmt and CountyCreditConsumedAmt.
                _daoImpl.PopulateIDbDataParameter(param[i++], "CNTY_CREDIT_AMT", correctionVehicleSupplementDto.CNTYCreditAmt);
                _daoImpl.PopulateIDbDataParameter(param[i++], "HORSE_POWER", correctionVehicleSupplementDto.HorsePower);
                _daoImpl.PopulateIDbDataParameter(param[i++], "LUGGAGE_F", correctionVehicleSupplementDto.LuggageF);
                _daoImpl.PopulateIDbDataParameter(param[i++], "VIN_OVERRIDE_F", correctionVehicleSupplementDto.VINOverrideF);
                _daoImpl.PopulateIDbDataParameter(param[i++], "LEASE_TYPE", correctionVehicleSupplementDto.LEASEType);
                // The county plate expiry date and the three county state amounts fill slots 102
                // to 105. None of them is defaulted or converted.
                _daoImpl.PopulateIDbDataParameter(param[i++], "CNTY_PLATE_EXP_DT", correctionVehicleSupplementDto.CntyPlateExpDT);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CNTY_STATE_CREDIT_AMT", correctionVehicleSupplementDto.CntyStateCreditAmt);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CNTY_STATE_CREDIT_CON_AMT", correctionVehicleSupplementDto.CntyStateCreditConAmt);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CNTY_STATE_AMT", correctionVehicleSupplementDto.CntyStateAmt);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CNTY_FEE", correctionVehicleSupplementDto.CntyFee);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CALRARIO_SPTRUCK_F", correctionVehicleSupplementDto.CalrarioSptruckF);
                // PURCH_DT_WITHIN_SUP_EFF_MMYY is filled from ChangePurchaseDateF. The property is
                // sent as it stands, and this method does no date comparison.
                _daoImpl.PopulateIDbDataParameter(param[i++], "PURCH_DT_WITHIN_SUP_EFF_MMYY", correctionVehicleSupplementDto.ChangePurchaseDateF);
                _daoImpl.PopulateIDbDataParameter(param[i++], "BASE_JUR_CREDIT_WAIVE_F", correctionVehicleSupplementDto.BaseJurCreditWaiveF);
                // This slot reads the ChngSupEffDTF property, while slot 16 reads
                // getChngSupEffDTF(). Both are sent. The name string here is kept exactly as
                // written, including its trailing space.
                _daoImpl.PopulateIDbDataParameter(param[i++], "CHNG_SUP_EFF_DT_F ", correctionVehicleSupplementDto.ChngSupEffDTF);
                // Each inspection fee takes three adjacent slots: the amount, the ORI_ amount from
                // the matching Original property, and the _OVERRIDE_F flag. The re-inspection and
                // late inspection fees below repeat this same order.
                _daoImpl.PopulateIDbDataParameter(param[i++], "VEH_INSP_FEE_AMT", correctionVehicleSupplementDto.InspectionFee);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ORI_VEH_INSP_FEE_AMT", correctionVehicleSupplementDto.OriginalInspectionFee);
                _daoImpl.PopulateIDbDataParameter(param[i++], "VEH_INSP_FEE_AMT_OVERRIDE_F", correctionVehicleSupplementDto.InspectionFeeOvrrd);
                // The re-inspection fee group is slots 114 to 116, in the same amount, original
                // amount, override order.
                _daoImpl.PopulateIDbDataParameter(param[i++], "VEH_RINS_FEE_AMT", correctionVehicleSupplementDto.ReInspectionFee);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ORI_VEH_RINS_FEE_AMT", correctionVehicleSupplementDto.OriginalReInspectionFee);
                _daoImpl.PopulateIDbDataParameter(param[i++], "VEH_RINS_FEE_AMT_OVERRIDE_F", correctionVehicleSupplementDto.ReInspectionFeeOvrrd);
                // The late inspection fee group is slots 117 to 119. It is the last of the three
                // fee triples.
                _daoImpl.PopulateIDbDataParameter(param[i++], "VEH_LATE_INSP_FEE_AMT", correctionVehicleSupplementDto.LateInspectionFee);
                _daoImpl.PopulateIDbDataParameter(param[i++], "ORI_VEH_LATE_INSP_FEE_AMT", correctionVehicleSupplementDto.OriginalLateInspectionFee);
                _daoImpl.PopulateIDbDataParameter(param[i++], "VEH_LATE_INSP_FEE_AMT_OVERRIDE_F",correctionVehicleSupplementDto.LateInspectionFeeOvrrd);
                // VEH_PARKING_FEE_AMT is a single amount, slot 120, with no original value or
                // override flag beside it.
                _daoImpl.PopulateIDbDataParameter(param[i++], "VEH_PARKING_FEE_AMT", correctionVehicleSupplementDto.ParkingFee);
                // Mileage and its type indicator are adjacent slots, 121 and 122, taken from
                // Mileage and MileageType.
                _daoImpl.PopulateIDbDataParameter(param[i++], "MLG", correctionVehicleSupplementDto.Mileage);
                _daoImpl.PopulateIDbDataParameter(param[i++], "MLG_TYPE_IND", correctionVehicleSupplementDto.MileageType);
                // COUNTY_CD, HIGHWAY_DIST_CD and OPERATION_TYPE_CD (slots 123 to 125) are sent as
                // the DTO holds them, with no lookup or check here.
                _daoImpl.PopulateIDbDataParameter(param[i++], "COUNTY_CD", correctionVehicleSupplementDto.CountyCode);
                _daoImpl.PopulateIDbDataParameter(param[i++], "HIGHWAY_DIST_CD", correctionVehicleSupplementDto.HighwayDistCode);
                _daoImpl.PopulateIDbDataParameter(param[i++], "OPERATION_TYPE_CD", correctionVehicleSupplementDto.OperationTypeCode);
                _daoImpl.PopulateIDbDataParameter(param[i++], "REMANUFACTURE_F", correctionVehicleSupplementDto.Remanufacture);
                // ACTUAL_MLG_VERIFIED_F is filled from ActualDistanceVerified, so the property
                // name and the parameter name differ.
                _daoImpl.PopulateIDbDataParameter(param[i++], "ACTUAL_MLG_VERIFIED_F", correctionVehicleSupplementDto.ActualDistanceVerified);
                // The permit values fill slots 128 to 131. PERMIT_CREDIT_AMT comes from
                // CreditPermitAmount and PERMIT_CREDIT_CON_AMT from ActualCreditPermitAmount.
                _daoImpl.PopulateIDbDataParameter(param[i++], "PERMIT_NUMBER", correctionVehicleSupplementDto.PermitNo);
                _daoImpl.PopulateIDbDataParameter(param[i++], "PERMIT_CREDIT_AMT", correctionVehicleSupplementDto.CreditPermitAmount);
                _daoImpl.PopulateIDbDataParameter(param[i++], "PERMIT_ISSUE_DATE", correctionVehicleSupplementDto.PermitIssueDate);
                _daoImpl.PopulateIDbDataParameter(param[i++], "PERMIT_CREDIT_CON_AMT", correctionVehicleSupplementDto.ActualCreditPermitAmount);
                // Port location and badge number are slots 132 and 133, both direct property
                // reads.
                _daoImpl.PopulateIDbDataParameter(param[i++], "PORT_LOCATION", correctionVehicleSupplementDto.PortLocation);
                _daoImpl.PopulateIDbDataParameter(param[i++], "BADGE_NBR", correctionVehicleSupplementDto.BadgeNumber);
                _daoImpl.PopulateIDbDataParameter(param[i++], "MCS150_F", correctionVehicleSupplementDto.Mcs150F);
                // PVT_DEALER_F is filled from PrivateDealerF. The dealer name, dealer plate state
                // and purchase location that follow (slots 136 to 138) are not cleared or
                // defaulted when that flag is off.
                _daoImpl.PopulateIDbDataParameter(param[i++], "PVT_DEALER_F", correctionVehicleSupplementDto.PrivateDealerF);
                _daoImpl.PopulateIDbDataParameter(param[i++], "DEALER_NAME", correctionVehicleSupplementDto.DealerName);
                _daoImpl.PopulateIDbDataParameter(param[i++], "DEALER_PLATE_STATE", correctionVehicleSupplementDto.DealerPlateState);
                _daoImpl.PopulateIDbDataParameter(param[i++], "PURCH_LOC", correctionVehicleSupplementDto.PurchLoc);
                // The HST values fill slots 139 to 145. Each dealer number is followed by its
                // override number, seller first and then buyer.
                _daoImpl.PopulateIDbDataParameter(param[i++], "HST_SALES_TYPE_IND", correctionVehicleSupplementDto.HstSalesTypeInd);
                _daoImpl.PopulateIDbDataParameter(param[i++], "HST_NBR", correctionVehicleSupplementDto.HstNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "HST_SELL_DEALER_NBR", correctionVehicleSupplementDto.HstSellDealerNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "HST_SELL_DEALER_OVR_NBR", correctionVehicleSupplementDto.HstSellDealerOvrNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "HST_BUYER_DEALER_NBR", correctionVehicleSupplementDto.HstBuyerDealerNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "HST_BUYER_DEALER_OVR_NBR", correctionVehicleSupplementDto.HstBuyerDealerOvrNbr);
                _daoImpl.PopulateIDbDataParameter(param[i++], "HST_EXEMPTION_CD", correctionVehicleSupplementDto.HstExemptionCd);
                // TAXABLE_M is slot 146, taken from TaxableM unchanged.
                _daoImpl.PopulateIDbDataParameter(param[i++], "TAXABLE_M", correctionVehicleSupplementDto.TaxableM);
                // CHRG_RPL_VEH_STKR_IND is filled from ChargeReplaceValueStickerF. Like the
                // indicator in slot 83, it gets no default.
                _daoImpl.PopulateIDbDataParameter(param[i++], "CHRG_RPL_VEH_STKR_IND", correctionVehicleSupplementDto.ChargeReplaceValueStickerF);
                // This is the last call, and it fills slot 148. The index i ends at 149, which
                // equals the array size requested from CreateIDbDataParameter, so every slot is
                // filled exactly once.
                _daoImpl.PopulateIDbDataParameter(param[i++], "CAB_CARD_COMMENT_IN", correctionVehicleSupplementDto.CabCardComment);
                // The parameters are attached to the command only here, after all of them are
                // populated. If anything above throws, the command gets none of them.
                _daoImpl.AddRange(pStmt, param);
            }
        }
    }
}
