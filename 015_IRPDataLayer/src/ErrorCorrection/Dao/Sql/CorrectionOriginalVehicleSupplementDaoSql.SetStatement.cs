/*
 * Binds one correction vehicle supplement DTO to the 120 input parameters of a stored procedure
 * command. The single method first asks _daoImpl for a parameter array. It then fills each slot in
 * fixed order with a parameter name and a value read from the DTO. Last, it hands the whole array
 * to _daoImpl.AddRange for the command. The work happens only when the method name argument is
 * null. Slot positions follow line order, so the count of lines and the array size must stay in
 * step.
 */
#region

using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

#endregion

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    public partial class CorrectionOriginalVehicleSupplementDaoSql : BasicDao, CorrectionOriginalVehicleSupplementDao
    {
        /// <summary>
        /// Maps one correction vehicle supplement record onto the input parameters of the stored
        /// procedure behind the command. Parameters are added only when methodName is null; for any
        /// other value the command gets no parameters from this method.
        /// </summary>
        private void setStatement(string methodName, IDbCommand command, CorrectionVehicleSupplementDto mcsIrCorVehSupDto)
        {
            // Only the null branch is handled, so a caller that passes a method name gets no
            // parameters bound here.
            if (methodName == null)
            {
                // The array is sized once up front and filled slot by slot. Any parameter added
                // below must fit within this size, or the index runs past the end of the array.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 120);
                // The index moves forward by one for each parameter, so the order of the lines
                // below decides which slot each value takes. Each slot carries its own name, so
                // inserting a line shifts only slot positions, not name bindings.
                int index = 0;
                // Names ending in _IN must match the procedure's input parameter names exactly.
                // The later names without the suffix follow the same rule with their own spelling.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "COR_UID_IN", mcsIrCorVehSupDto.getCorUid());
                // Takes slot 1, right after COR_UID_IN in slot 0. Counting on from here, the line
                // holding DEL_REASON_IND_IN lands in slot 52.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR_IN", mcsIrCorVehSupDto.getAccountNo());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR_IN", mcsIrCorVehSupDto.getFleetNo());
                // FL_EXP_CCYY_IN and FL_EXP_MM_IN take two separate DTO values in slots 3 and 4.
                // Nothing here combines them or checks them against each other.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY_IN", mcsIrCorVehSupDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM_IN", mcsIrCorVehSupDto.getFltExpMm());
                // SUP_NBR_IN and VEH_ID_IN, in slots 5 and 6, are passed exactly as the getters
                // return them, with no check for empty values.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR_IN", mcsIrCorVehSupDto.getSupNo());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_ID_IN", mcsIrCorVehSupDto.getVehId());
                // The value from getVehicleSrvcTs is passed unchanged, unlike the effective date
                // further down, which is cut to its date part.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_SRVC_TS_IN", mcsIrCorVehSupDto.getVehicleSrvcTs());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SRVC_TRANS_ID_IN", mcsIrCorVehSupDto.getSrvcTransId());
                // The flags from here to DEL_REASON_IND_IN get no "N" default. If a getter returns
                // null, that null reaches PopulateIDbDataParameter unchanged, unlike the
                // property-based flags near the end.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CAB_CARD_F_IN", mcsIrCorVehSupDto.getCabCardF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CAB_CARD_PRINT_F_IN", mcsIrCorVehSupDto.getCabCardPrintf());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "INV_ASSIGN_F_IN", mcsIrCorVehSupDto.getInvAssignf());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ADM_F_IN", mcsIrCorVehSupDto.getAdmF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TITLE_F_IN", mcsIrCorVehSupDto.getTitleF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TMP_AUTH_F_IN", mcsIrCorVehSupDto.getTmpAuthF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FED_VEH_USE_TAX_F_IN", mcsIrCorVehSupDto.getFedVehUseTaxF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CHNG_SUP_EFF_DT_F_IN", mcsIrCorVehSupDto.getChngSupEffDTF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PLATE_RETURN_F_IN", mcsIrCorVehSupDto.getPlateReturnedF());
                // The TFR_ parameters are not contiguous: they sit in slots 18 to 21 here, then
                // slot 41 and slots 43 to 46 further down, so find them by name, not by position.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TFR_PLATE_TYPE_IN", mcsIrCorVehSupDto.getTfrPlateType());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TFR_PLATE_CCYY_IN", mcsIrCorVehSupDto.getTfrPlateCcYy());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TFR_FROM_FL_CCYY_IN", mcsIrCorVehSupDto.getTfrFrmFleetCcYy());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TFR_FROM_FL_MM_IN", mcsIrCorVehSupDto.getTfrFrmFleetMm());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CALRARIO_F_IN", mcsIrCorVehSupDto.getCalrarioF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CALRARIO_TRL_F_IN", mcsIrCorVehSupDto.getCalrarioTrlF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SAFE_F_IN", mcsIrCorVehSupDto.getSafeF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_PLATE_TYPE_IN", mcsIrCorVehSupDto.getCntyPlateType());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "NEW_PLATE_F_IN", mcsIrCorVehSupDto.getNewPlateF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "NEW_STKR_F_IN", mcsIrCorVehSupDto.getNewStkrF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERSONALIZED_F_IN", mcsIrCorVehSupDto.getPersonalizedF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "MFRM_UPDT_F_IN", mcsIrCorVehSupDto.getMfrmUpdtF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "MFRM_PAY_ID_IN", mcsIrCorVehSupDto.getMfrmPayId());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OLD_MFRM_PAY_ID_IN", mcsIrCorVehSupDto.getOldMfrmPayId());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "DISTINCTIVE_TAG_F_IN", mcsIrCorVehSupDto.getDistinctiveTagF());
                // The getter called here, getAdvalorenF, is spelled differently from the
                // ADVALOREM_F_IN parameter name, so a search by one spelling will not find the
                // other; the pairing exists only in this line.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ADVALOREM_F_IN", mcsIrCorVehSupDto.getAdvalorenF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SALES_TAX_F_IN", mcsIrCorVehSupDto.getSalesTaxF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "NON_USE_F_IN", mcsIrCorVehSupDto.getNonUseF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CITATION_F_IN", mcsIrCorVehSupDto.getCitationF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "WGT_INCRS_F_IN", mcsIrCorVehSupDto.getWgtIncrsF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CHNG_OWNER_F_IN", mcsIrCorVehSupDto.getChngOwnerF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OTHER_DOC_F_IN", mcsIrCorVehSupDto.getOtherDocF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_USED_F_IN", mcsIrCorVehSupDto.getVehUsedF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TFR_180_DAY_F_IN", mcsIrCorVehSupDto.getTfr180DayF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CAB_CARD_RETURN_F_IN", mcsIrCorVehSupDto.getCabCardReturnF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TFR_PLATE_NBR_IN", mcsIrCorVehSupDto.getTfrPlateNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TFR_FROM_AC_NBR_IN", mcsIrCorVehSupDto.getTfrFrmAcNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TFR_FROM_FL_NBR_IN", mcsIrCorVehSupDto.getTfrFrmFleetNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TFR_FROM_SUP_NBR_IN", mcsIrCorVehSupDto.getTfrFrmSupNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_PLATE_NBR_IN", mcsIrCorVehSupDto.getCntyPlateNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TMP_AUTH_DAYS_NBR_IN", mcsIrCorVehSupDto.getTmpAuthDaysNbr());
                // CREDIT_MM_NBR_IN is filled from getCreditMm; the two names differ in form, so
                // both sides have to be checked together when either one is renamed.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CREDIT_MM_NBR_IN", mcsIrCorVehSupDto.getCreditMm());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SRVC_TYPE_IND_IN", mcsIrCorVehSupDto.getSrvcTypeInd());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "RALROREL_SPECIAL_TRK_IND_IN", mcsIrCorVehSupDto.getRalrorelSpecialTrkInd());
                // Slot 52, the last getter-based value before the effective date, which needs its
                // own conversion just below.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "DEL_REASON_IND_IN", mcsIrCorVehSupDto.getDelReasonInd());
                // Only the date part is sent. The time of day is dropped, so 14:30 on a day is
                // stored as midnight of that same day.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_SUP_EFF_DT_IN", mcsIrCorVehSupDto.getVehSupEffDt().Date);
                // DELETE_DT_IN gets no .Date call, so unlike VEH_SUP_EFF_DT_IN just above, any
                // time part in this value is kept as it is.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "DELETE_DT_IN", mcsIrCorVehSupDto.getDelDt());
                // The create and last-update stamps and user ids are sent as the DTO holds them;
                // nothing here fills them with the current time or user.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CREATE_TS_IN", mcsIrCorVehSupDto.getCreateTs());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CREATE_USERID_IN", mcsIrCorVehSupDto.getCreateUserId());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_UPD_TS_IN", mcsIrCorVehSupDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_UPD_USERID_IN", mcsIrCorVehSupDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SEQ_NBR_IN", mcsIrCorVehSupDto.getSeqNo());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "REG_ID_IN", mcsIrCorVehSupDto.getRegId());
                // MCO_F_IN, OVERRIDE_F_IN and MORE_DOC_F_IN get no null default, which sets them
                // apart from the "N"-defaulted flags later in the list.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "MCO_F_IN", mcsIrCorVehSupDto.getMcoF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OVERRIDE_F_IN", mcsIrCorVehSupDto.getOverrideF());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "MORE_DOC_F_IN", mcsIrCorVehSupDto.getMoreDocsF());
                // MCS_COMMENT_IN is fed from getComments, whose name does not follow the parameter
                // name, so match on this line rather than on spelling.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "MCS_COMMENT_IN", mcsIrCorVehSupDto.getComments());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SHORT_TERM_LEASE_F_IN", mcsIrCorVehSupDto.getShortTermLeageFlag());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FEE_COMP_IND_IN", mcsIrCorVehSupDto.getFeeCompInd());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OTHER_STATE_PLATE_NBR_IN", mcsIrCorVehSupDto.getOtherStatePlateNo());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OTHER_STATE_EXP_DT_IN", mcsIrCorVehSupDto.getOtherStateExpDate());
                // BCK_FEE_PENALTY_DT_IN is fed from getBackRegExpCcYyMm, and BACK_WEIGHT_Q_IN on
                // the next line from getBackWgt. Neither name lines up with its getter, so each
                // pairing is set only here.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "BCK_FEE_PENALTY_DT_IN", mcsIrCorVehSupDto.getBackRegExpCcYyMm());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "BACK_WEIGHT_Q_IN", mcsIrCorVehSupDto.getBackWgt());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "BACK_MONTH_Q_IN", mcsIrCorVehSupDto.getBackMonthQ());
                // REG_EXP_CCYYMM_IN and REG_MONTH_Q_IN take slots 72 and 73. Their values get no
                // format or range check in this method.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "REG_EXP_CCYYMM_IN", mcsIrCorVehSupDto.getRegExpCcYyMm());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "REG_MONTH_Q_IN", mcsIrCorVehSupDto.getRegMonthQ());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_WGT_IN", mcsIrCorVehSupDto.getCntyWgt());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TRL_FEE_INV_DT_IN", mcsIrCorVehSupDto.getTrlFeeInvDate());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LESSEE_CUSTOMER_IN", mcsIrCorVehSupDto.getLesseeCust());
                // LATE_PEN_F_IN takes slot 77, the last parameter with the _IN suffix. That leaves
                // 42 more slots, 78 through 119, for the property-based values.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LATE_PEN_F_IN", mcsIrCorVehSupDto.getLatePenaltyFlag());
                // From here on, values come from DTO properties rather than getter methods.
                // Parameter names here have no _IN suffix, and renaming them to add one would
                // break the binding.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OFFICE_ID", mcsIrCorVehSupDto.OfficeId);
                // Slot 79. Like OFFICE_ID in slot 78, the values from here to STKR_FEE_OVERRIDE_F
                // go through unchanged, until the HVUT_TYPE default.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "EXISTING_PLATE_F", mcsIrCorVehSupDto.ExistingPlateF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "EXISTING_PLATE_NBR", mcsIrCorVehSupDto.ExistingPlateNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "WAIVE_F", mcsIrCorVehSupDto.WaiveF);
                // CHRG_RPL_VEH_PER_IND reads ChargeReplaceVehiclePermitF. The parameter ends in
                // _IND while the property ends in F, so the pairing holds only in this line.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CHRG_RPL_VEH_PER_IND", mcsIrCorVehSupDto.ChargeReplaceVehiclePermitF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "STKR_FEE_OVERRIDE_F", mcsIrCorVehSupDto.StickerFeeOverride);
                // A null HVUT type is sent as "N", so the procedure never receives a null for this
                // column.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "HVUT_TYPE", (mcsIrCorVehSupDto.HVUTTyp == null) ? "N" : mcsIrCorVehSupDto.HVUTTyp);
                // This flag and the override and assignment flags that follow default to "N" when
                // null. Only null is replaced; an empty string is passed through as it is.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PLATE_FEE_OVERRIDE_F", (mcsIrCorVehSupDto.PltFeeOvrrdF == null) ? "N" : mcsIrCorVehSupDto.PltFeeOvrrdF);
                // For example, a null CabCardFeeOvrrdF sends "N", while a value of "Y" is sent
                // unchanged. These defaulted flags run from slot 85 to slot 89.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CAB_CARD_FEE_OVERRIDE_F", (mcsIrCorVehSupDto.CabCardFeeOvrrdF == null) ? "N" : mcsIrCorVehSupDto.CabCardFeeOvrrdF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "STKR_ASSIGN_F", (mcsIrCorVehSupDto.StkrAssignF == null) ? "N" : mcsIrCorVehSupDto.StkrAssignF);
                // TEMP_AUTH_FEE_OVERRIDE_F is filled from the TearFeeOvrrd property, whose name
                // differs; the null-to-"N" rule applies to that property.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TEMP_AUTH_FEE_OVERRIDE_F", (mcsIrCorVehSupDto.TearFeeOvrrd == null) ? "N" : mcsIrCorVehSupDto.TearFeeOvrrd);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_USE_TAX_EXEMPTION_F", (mcsIrCorVehSupDto.CntyUseTaxExempt == null) ? "N" : mcsIrCorVehSupDto.CntyUseTaxExempt);
                // The two amounts have no default. If the property can hold null, the null is
                // passed on unchanged, in contrast to the flag lines above.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TAX_ADJ_AMT", mcsIrCorVehSupDto.TaxAdjAmount);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_CREDIT_CON_AMT", mcsIrCorVehSupDto.CountyCreditConsumedAmt);
                // A null refund indicator becomes an empty string, not "N", so the procedure sees
                // "" instead of a null.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "REFUND_IND", (mcsIrCorVehSupDto.RefundInd == null) ? "" : mcsIrCorVehSupDto.RefundInd);
                // The plate return date is passed without a .Date call, so any time part it
                // carries reaches the procedure.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PLATE_RETURN_DT", mcsIrCorVehSupDto.PlateReturnDate);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FOR_REPORTING", mcsIrCorVehSupDto.ForReporting);
                // Unlike the null checks above, this uses StringUtil.isBlank, so whatever that
                // helper treats as blank is replaced with "N", not just null.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LIEN_HOLDER", (StringUtil.isBlank(mcsIrCorVehSupDto.LienHolder) ? "N" : mcsIrCorVehSupDto.LienHolder));
                // Slot 96. From here to the end no value is defaulted or converted, and each
                // property goes through exactly as read.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "WORKSTATION_ID", mcsIrCorVehSupDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_CREDIT_AMT", mcsIrCorVehSupDto.CNTYCreditAmt);
                // CNTY_PLATE_EXP_DT is another date passed without truncation, unlike
                // VEH_SUP_EFF_DT_IN.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_PLATE_EXP_DT", mcsIrCorVehSupDto.CntyPlateExpDT);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_STATE_CREDIT_AMT", mcsIrCorVehSupDto.CntyStateCreditAmt);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_STATE_CREDIT_CON_AMT", mcsIrCorVehSupDto.CntyStateCreditConAmt);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_STATE_AMT", mcsIrCorVehSupDto.CntyStateAmt);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CNTY_FEE", mcsIrCorVehSupDto.CntyFee);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CALRARIO_SPTRUCK_F", mcsIrCorVehSupDto.CalrarioSptruckF);
                // PURCH_DT_WITHIN_SUP_EFF_MMYY is fed from ChangePurchaseDateF; the names differ,
                // so check both sides when renaming either one.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PURCH_DT_WITHIN_SUP_EFF_MMYY", mcsIrCorVehSupDto.ChangePurchaseDateF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "BASE_JUR_CREDIT_WAIVE_F", mcsIrCorVehSupDto.BaseJurCreditWaiveF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "MCS150_F", mcsIrCorVehSupDto.Mcs150F);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PVT_DEALER_F", mcsIrCorVehSupDto.PrivateDealerF);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "DEALER_NAME", mcsIrCorVehSupDto.DealerName);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "DEALER_PLATE_STATE", mcsIrCorVehSupDto.DealerPlateState);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PURCH_LOC", mcsIrCorVehSupDto.PurchLoc);
                // The HST_ parameters take consecutive slots 111 through 117, so they can be moved
                // as one block without splitting them.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "HST_SALES_TYPE_IND", mcsIrCorVehSupDto.HstSalesTypeInd);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "HST_NBR", mcsIrCorVehSupDto.HstNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "HST_SELL_DEALER_NBR", mcsIrCorVehSupDto.HstSellDealerNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "HST_SELL_DEALER_OVR_NBR", mcsIrCorVehSupDto.HstSellDealerOvrNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "HST_BUYER_DEALER_NBR", mcsIrCorVehSupDto.HstBuyerDealerNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "HST_BUYER_DEALER_OVR_NBR", mcsIrCorVehSupDto.HstBuyerDealerOvrNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "HST_EXEMPTION_CD", mcsIrCorVehSupDto.HstExemptionCd);
                // TAXABLE_M takes slot 118.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "TAXABLE_M", mcsIrCorVehSupDto.TaxableM);
                // Slot 119, the last of the 120 slots. The index ends at 120, so every slot made
                // above is filled, and one more parameter would need a larger array size.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CHRG_RPL_VEH_STKR_IND", mcsIrCorVehSupDto.ChargeReplaceValueStickerF);
                // Attaches the whole array to the command in one call. Any slot left unpopulated
                // above is still part of the array passed here.
                _daoImpl.AddRange(command, parameters);
            }
        }
    }
}
