/*
 * Inserts one row built from a CorrectionVehicleSupplementDto through the insert statement held in
 * SQL_IN_COR_ORI_VEH_SUP. The insert method gets a connection and command from _daoImpl and
 * creates a fixed array of 147 parameters. It fills them in order, moving a cursor past each slot,
 * then attaches the whole array to the command and executes it once. A few fields are given
 * defaults when null or blank, one flag is always sent empty, and the effective date is cut to its
 * date part. Any failure is logged with the serialized DTO and rethrown as a wrapped Exception,
 * and the command and connection are released on every path.
 */
#region Using Directives

using System;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

#endregion Using Directives

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    public partial class CorrectionOriginalVehicleSupplementDaoSql : BasicDao, CorrectionOriginalVehicleSupplementDao
    {
        #region Public Methods

        /// <summary>
        /// Writes the DTO's values as a single insert and returns nothing; the affected-row count
        /// from the execution is discarded, so a statement that inserts zero rows still returns
        /// normally. Any exception raised inside the try block, including one from reading the DTO,
        /// reaches the caller only in wrapped form.
        /// </summary>
        public void insert(CorrectionVehicleSupplementDto mcsIrCorOriVehSupDto)
        {
            // The matching exit message is logged only when the insert succeeds, because the catch
            // block rethrows before that line is reached.
            logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.insert()");

            // Both handles are declared outside the try and start as null so the finally block can
            // see them even when acquisition fails partway; the null-conditional calls there
            // depend on this initial value.
            IDbConnection cn = null;
            IDbCommand cmd = null;

            try
            {
               // The connection comes from _daoImpl, and this method closes it in the finally
               // block, so the connection is not meant to outlive this call.
               cn = _daoImpl.getDatabaseConnection();

                // Command creation is inside the try, so a failure here still runs the finally
                // block, which closes the connection already obtained.
                cmd = _daoImpl.CreateIDbCommand(cn, SQL_IN_COR_ORI_VEH_SUP);

                // The count passed here must equal the number of PopulateIDbDataParameter calls
                // below, which is exactly 147. If a field is added without raising the count, the
                // extra prmArray[ptr++] access throws IndexOutOfRangeException, which the catch
                // block turns into the wrapped exception. If the count is raised without adding a
                // call, the trailing slots are never populated but are still attached by AddRange.
                IDbDataParameter[] prmArray = _daoImpl.CreateIDbDataParameter(cmd, 147);

                // ptr is a cursor into prmArray; each populate call takes the current slot and the
                // post-increment moves it forward. So the order of the lines decides which array
                // slot each named parameter fills, and inserting a line shifts every later slot by
                // one.
                int ptr = 0;

                // The correction identifier is the first of the 147 slots; the parameter names
                // from here down are passed as written and must match the names the statement
                // expects.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "COR_UID_IN", mcsIrCorOriVehSupDto.getCorUid());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "ACCOUNT_NBR_IN", mcsIrCorOriVehSupDto.getAccountNo());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "FL_NBR_IN", mcsIrCorOriVehSupDto.getFleetNo());
                // The fleet expiry is sent as two separate parameters, a four-digit year and a
                // month, instead of one date value.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "FL_EXP_CCYY_IN", mcsIrCorOriVehSupDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "FL_EXP_MM_IN", mcsIrCorOriVehSupDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "SUP_NBR_IN", mcsIrCorOriVehSupDto.getSupNo());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "VEH_ID_IN", mcsIrCorOriVehSupDto.getVehId());
                // Service timestamp and service transaction id are sent next to each other and tie
                // this row to a service transaction.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "VEH_SRVC_TS_IN", mcsIrCorOriVehSupDto.getVehicleSrvcTs());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "SRVC_TRANS_ID_IN", mcsIrCorOriVehSupDto.getSrvcTransId());
                // The long run of flag parameters from here on passes each getter's value
                // unchanged, with no null defaulting, unlike the override flags further down.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CAB_CARD_F_IN", mcsIrCorOriVehSupDto.getCabCardF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CAB_CARD_PRINT_F_IN", mcsIrCorOriVehSupDto.getCabCardPrintf());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "INV_ASSIGN_F_IN", mcsIrCorOriVehSupDto.getInvAssignf());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "ADM_F_IN", mcsIrCorOriVehSupDto.getAdmF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "TITLE_F_IN", mcsIrCorOriVehSupDto.getTitleF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "TMP_AUTH_F_IN", mcsIrCorOriVehSupDto.getTmpAuthF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "FED_VEH_USE_TAX_F_IN", mcsIrCorOriVehSupDto.getFedVehUseTaxF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CHNG_SUP_EFF_DT_F_IN", mcsIrCorOriVehSupDto.getChngSupEffDTF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "PLATE_RETURN_F_IN", mcsIrCorOriVehSupDto.getPlateReturnedF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "TFR_PLATE_TYPE_IN", mcsIrCorOriVehSupDto.getTfrPlateType());
                // The transfer-from fleet expiry is also split into year and month parameters,
                // following the same pattern as the fleet's own expiry above.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "TFR_PLATE_CCYY_IN", mcsIrCorOriVehSupDto.getTfrPlateCcYy());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "TFR_FROM_FL_CCYY_IN", mcsIrCorOriVehSupDto.getTfrFrmFleetCcYy());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "TFR_FROM_FL_MM_IN", mcsIrCorOriVehSupDto.getTfrFrmFleetMm());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CALRARIO_F_IN", mcsIrCorOriVehSupDto.getCalrarioF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CALRARIO_TRL_F_IN", mcsIrCorOriVehSupDto.getCalrarioTrlF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "SAFE_F_IN", mcsIrCorOriVehSupDto.getSafeF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CNTY_PLATE_TYPE_IN", mcsIrCorOriVehSupDto.getCntyPlateType());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "NEW_PLATE_F_IN", mcsIrCorOriVehSupDto.getNewPlateF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "NEW_STKR_F_IN", mcsIrCorOriVehSupDto.getNewStkrF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "PERSONALIZED_F_IN", mcsIrCorOriVehSupDto.getPersonalizedF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "MFRM_UPDT_F_IN", mcsIrCorOriVehSupDto.getMfrmUpdtF());
                // Both the current and the old payment id are sent, so the row records the value
                // before and after a change.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "MFRM_PAY_ID_IN", mcsIrCorOriVehSupDto.getMfrmPayId());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "OLD_MFRM_PAY_ID_IN", mcsIrCorOriVehSupDto.getOldMfrmPayId());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "DISTINCTIVE_TAG_F_IN", mcsIrCorOriVehSupDto.getDistinctiveTagF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "ADVALOREM_F_IN", mcsIrCorOriVehSupDto.getAdvalorenF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "SALES_TAX_F_IN", mcsIrCorOriVehSupDto.getSalesTaxF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "NON_USE_F_IN", mcsIrCorOriVehSupDto.getNonUseF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CITATION_F_IN", mcsIrCorOriVehSupDto.getCitationF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "WGT_INCRS_F_IN", mcsIrCorOriVehSupDto.getWgtIncrsF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CHNG_OWNER_F_IN", mcsIrCorOriVehSupDto.getChngOwnerF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "OTHER_DOC_F_IN", mcsIrCorOriVehSupDto.getOtherDocF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "VEH_USED_F_IN", mcsIrCorOriVehSupDto.getVehUsedF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "TFR_180_DAY_F_IN", mcsIrCorOriVehSupDto.getTfr180DayF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CAB_CARD_RETURN_F_IN", mcsIrCorOriVehSupDto.getCabCardReturnF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "TFR_PLATE_NBR_IN", mcsIrCorOriVehSupDto.getTfrPlateNbr());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "TFR_FROM_AC_NBR_IN", mcsIrCorOriVehSupDto.getTfrFrmAcNbr());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "TFR_FROM_FL_NBR_IN", mcsIrCorOriVehSupDto.getTfrFrmFleetNbr());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "TFR_FROM_SUP_NBR_IN", mcsIrCorOriVehSupDto.getTfrFrmSupNbr());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CNTY_PLATE_NBR_IN", mcsIrCorOriVehSupDto.getCntyPlateNbr());
                // Numeric counters such as temporary authorization days and credit months are
                // passed straight through from the DTO getters.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "TMP_AUTH_DAYS_NBR_IN", mcsIrCorOriVehSupDto.getTmpAuthDaysNbr());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CREDIT_MM_NBR_IN", mcsIrCorOriVehSupDto.getCreditMm());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "SRVC_TYPE_IND_IN", mcsIrCorOriVehSupDto.getSrvcTypeInd());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "RALROREL_SPECIAL_TRK_IND_IN", mcsIrCorOriVehSupDto.getRalrorelSpecialTrkInd());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "DEL_REASON_IND_IN", mcsIrCorOriVehSupDto.getDelReasonInd());
                // .Date drops the time of day, so a value at 14:30 on some day is stored as
                // midnight of that day. This is the only date in the method trimmed this way;
                // DELETE_DT_IN, CREATE_TS_IN and the other dates go through with whatever time
                // they carry.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "VEH_SUP_EFF_DT_IN", mcsIrCorOriVehSupDto.getVehSupEffDt().Date);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "DELETE_DT_IN", mcsIrCorOriVehSupDto.getDelDt());
                // Audit columns for creation and last update are taken from the DTO as set by the
                // caller; this method does not stamp the current time or user itself.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CREATE_TS_IN", mcsIrCorOriVehSupDto.getCreateTs());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CREATE_USERID_IN", mcsIrCorOriVehSupDto.getCreateUserId());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "LAST_UPD_TS_IN", mcsIrCorOriVehSupDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "LAST_UPD_USERID_IN", mcsIrCorOriVehSupDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "SEQ_NBR_IN", mcsIrCorOriVehSupDto.getSeqNo());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "REG_ID_IN", mcsIrCorOriVehSupDto.getRegId());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "MCO_F_IN", mcsIrCorOriVehSupDto.getMcoF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "OVERRIDE_F_IN", mcsIrCorOriVehSupDto.getOverrideF());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "MORE_DOC_F_IN", mcsIrCorOriVehSupDto.getMoreDocsF());
                // A null comment is replaced with string.Empty, so the parameter always carries a
                // string and never null.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "MCS_COMMENT_IN", (mcsIrCorOriVehSupDto.getComments() == null) ? string.Empty : mcsIrCorOriVehSupDto.getComments());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "SHORT_TERM_LEASE_F_IN", mcsIrCorOriVehSupDto.getShortTermLeageFlag());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "FEE_COMP_IND_IN", mcsIrCorOriVehSupDto.getFeeCompInd());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "OTHER_STATE_PLATE_NBR_IN", mcsIrCorOriVehSupDto.getOtherStatePlateNo());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "OTHER_STATE_EXP_DT_IN", mcsIrCorOriVehSupDto.getOtherStateExpDate());
                // This parameter is filled from getBackRegExpCcYyMm, so the value bound here is
                // whatever that getter returns.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "BCK_FEE_PENALTY_DT_IN", mcsIrCorOriVehSupDto.getBackRegExpCcYyMm());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "BACK_WEIGHT_Q_IN", mcsIrCorOriVehSupDto.getBackWgt());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "BACK_MONTH_Q_IN", mcsIrCorOriVehSupDto.getBackMonthQ());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "REG_EXP_CCYYMM_IN", mcsIrCorOriVehSupDto.getRegExpCcYyMm());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "REG_MONTH_Q_IN", mcsIrCorOriVehSupDto.getRegMonthQ());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CNTY_WGT_IN", mcsIrCorOriVehSupDto.getCntyWgt());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "TRL_FEE_INV_DT_IN", mcsIrCorOriVehSupDto.getTrlFeeInvDate());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "LESSEE_CUSTOMER_IN", mcsIrCorOriVehSupDto.getLesseeCust());
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "LATE_PEN_F_IN", mcsIrCorOriVehSupDto.getLatePenaltyFlag());
                // From here on the parameter names drop the _IN suffix used above, and the values
                // come from DTO properties instead of getter methods; each name is still passed
                // exactly as written.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "OFFICE_ID", mcsIrCorOriVehSupDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "EXISTING_PLATE_F", mcsIrCorOriVehSupDto.ExistingPlateF);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "EXISTING_PLATE_NBR", mcsIrCorOriVehSupDto.ExistingPlateNbr);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "FOR_REPORTING", mcsIrCorOriVehSupDto.ForReporting);
                // WAIVE_F is always sent as an empty string, whatever the DTO holds; no DTO value
                // reaches this parameter.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "WAIVE_F", "");
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CHRG_RPL_VEH_PER_IND", mcsIrCorOriVehSupDto.ChargeReplaceVehiclePermitF);
                // The override and assignment flags on this and the next several lines default to
                // "N" when the property is null, so each one reaches the statement as a value and
                // never as null.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "STKR_FEE_OVERRIDE_F", (mcsIrCorOriVehSupDto.StickerFeeOverride == null) ? "N": mcsIrCorOriVehSupDto.StickerFeeOverride);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "HVUT_TYPE", mcsIrCorOriVehSupDto.HVUTTyp);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "PLATE_FEE_OVERRIDE_F", (mcsIrCorOriVehSupDto.PltFeeOvrrdF == null) ? "N": mcsIrCorOriVehSupDto.PltFeeOvrrdF);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CAB_CARD_FEE_OVERRIDE_F", (mcsIrCorOriVehSupDto.CabCardFeeOvrrdF == null) ? "N": mcsIrCorOriVehSupDto.CabCardFeeOvrrdF);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "STKR_ASSIGN_F", (mcsIrCorOriVehSupDto.StkrAssignF == null) ? "N": mcsIrCorOriVehSupDto.StkrAssignF);
                // The temporary authorization fee override parameter takes its value from the
                // TearFeeOvrrd property and also defaults to "N" when that property is null.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "TEMP_AUTH_FEE_OVERRIDE_F", (mcsIrCorOriVehSupDto.TearFeeOvrrd == null)? "N" : mcsIrCorOriVehSupDto.TearFeeOvrrd);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CNTY_USE_TAX_EXEMPTION_F", (mcsIrCorOriVehSupDto.CntyUseTaxExempt == null)?"N":mcsIrCorOriVehSupDto.CntyUseTaxExempt);
                // Tax adjustment and county credit consumed amounts are passed as they are, with
                // no defaulting, so a null amount would go through unchanged.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "TAX_ADJ_AMT", mcsIrCorOriVehSupDto.TaxAdjAmount);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CNTY_CREDIT_CON_AMT", mcsIrCorOriVehSupDto.CountyCreditConsumedAmt);
                // A null refund indicator becomes an empty string rather than "N", unlike the
                // override flags above.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "REFUND_IND", (mcsIrCorOriVehSupDto.RefundInd == null) ? "" : mcsIrCorOriVehSupDto.RefundInd);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "PLATE_RETURN_DT", mcsIrCorOriVehSupDto.PlateReturnDate);
                // The lien holder defaults on StringUtil.isBlank rather than on a null check, so a
                // value that helper reports blank is also replaced with "N", not only null.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "LIEN_HOLDER", StringUtil.isBlank(mcsIrCorOriVehSupDto.LienHolder) ? "N":mcsIrCorOriVehSupDto.LienHolder);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "WORKSTATION_ID", mcsIrCorOriVehSupDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CNTY_CREDIT_AMT", mcsIrCorOriVehSupDto.CNTYCreditAmt);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "HORSE_POWER", mcsIrCorOriVehSupDto.HorsePower);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "LUGGAGE_F", mcsIrCorOriVehSupDto.LuggageF);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "VIN_OVERRIDE_F", mcsIrCorOriVehSupDto.VINOverrideF);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "LEASE_TYPE", mcsIrCorOriVehSupDto.LEASEType);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CNTY_PLATE_EXP_DT", mcsIrCorOriVehSupDto.CntyPlateExpDT);
                // The county state credit amount, the consumed amount and the total are sent as
                // three separate parameters.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CNTY_STATE_CREDIT_AMT", mcsIrCorOriVehSupDto.CntyStateCreditAmt);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CNTY_STATE_CREDIT_CON_AMT", mcsIrCorOriVehSupDto.CntyStateCreditConAmt);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CNTY_STATE_AMT", mcsIrCorOriVehSupDto.CntyStateAmt);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CNTY_FEE", mcsIrCorOriVehSupDto.CntyFee);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CALRARIO_SPTRUCK_F", mcsIrCorOriVehSupDto.CalrarioSptruckF);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "PURCH_DT_WITHIN_SUP_EFF_MMYY", mcsIrCorOriVehSupDto.ChangePurchaseDateF);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "BASE_JUR_CREDIT_WAIVE_F", mcsIrCorOriVehSupDto.BaseJurCreditWaiveF);
                // Each inspection fee on this and the next eight lines comes as a set of three:
                // the current amount, the original amount, and an override flag. The same pattern
                // covers inspection, re-inspection and late inspection, and the three parameters
                // of a set are kept side by side.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "VEH_INSP_FEE_AMT", mcsIrCorOriVehSupDto.InspectionFee);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "ORI_VEH_INSP_FEE_AMT", mcsIrCorOriVehSupDto.OriginalInspectionFee);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "VEH_INSP_FEE_AMT_OVERRIDE_F", mcsIrCorOriVehSupDto.InspectionFeeOvrrd);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "VEH_RINS_FEE_AMT", mcsIrCorOriVehSupDto.ReInspectionFee);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "ORI_VEH_RINS_FEE_AMT", mcsIrCorOriVehSupDto.OriginalReInspectionFee);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "VEH_RINS_FEE_AMT_OVERRIDE_F", mcsIrCorOriVehSupDto.ReInspectionFeeOvrrd);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "VEH_LATE_INSP_FEE_AMT", mcsIrCorOriVehSupDto.LateInspectionFee);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "ORI_VEH_LATE_INSP_FEE_AMT", mcsIrCorOriVehSupDto.OriginalLateInspectionFee);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "VEH_LATE_INSP_FEE_AMT_OVERRIDE_F", mcsIrCorOriVehSupDto.LateInspectionFeeOvrrd);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "VEH_PARKING_FEE_AMT", mcsIrCorOriVehSupDto.ParkingFee);
                // Mileage and its type indicator are passed together, so the reading is stored
                // along with how it is classified.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "MLG", mcsIrCorOriVehSupDto.Mileage);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "MLG_TYPE_IND", mcsIrCorOriVehSupDto.MileageType);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "COUNTY_CD", mcsIrCorOriVehSupDto.CountyCode);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "HIGHWAY_DIST_CD", mcsIrCorOriVehSupDto.HighwayDistCode);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "OPERATION_TYPE_CD", mcsIrCorOriVehSupDto.OperationTypeCode);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "REMANUFACTURE_F", mcsIrCorOriVehSupDto.Remanufacture);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "ACTUAL_MLG_VERIFIED_F", mcsIrCorOriVehSupDto.ActualDistanceVerified);
                // The permit number is followed by the credit amount and the consumed credit
                // amount, which come from separate DTO properties.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "PERMIT_NUMBER", mcsIrCorOriVehSupDto.PermitNo);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "PERMIT_CREDIT_AMT", mcsIrCorOriVehSupDto.CreditPermitAmount);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "PERMIT_CREDIT_CON_AMT", mcsIrCorOriVehSupDto.ActualCreditPermitAmount);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "PERMIT_ISSUE_DATE", mcsIrCorOriVehSupDto.PermitIssueDate);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "PORT_LOCATION", mcsIrCorOriVehSupDto.PortLocation);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "BADGE_NBR", mcsIrCorOriVehSupDto.BadgeNumber);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "MCS150_F", mcsIrCorOriVehSupDto.Mcs150F);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "PVT_DEALER_F", mcsIrCorOriVehSupDto.PrivateDealerF);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "DEALER_NAME", mcsIrCorOriVehSupDto.DealerName);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "DEALER_PLATE_STATE", mcsIrCorOriVehSupDto.DealerPlateState);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "PURCH_LOC", mcsIrCorOriVehSupDto.PurchLoc);
                // The sales-type, number, dealer and exemption fields below all pass DTO values
                // unchanged. Both the plain and the override dealer numbers are sent for the
                // seller and for the buyer.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "HST_SALES_TYPE_IND", mcsIrCorOriVehSupDto.HstSalesTypeInd);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "HST_NBR", mcsIrCorOriVehSupDto.HstNbr);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "HST_SELL_DEALER_NBR", mcsIrCorOriVehSupDto.HstSellDealerNbr);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "HST_SELL_DEALER_OVR_NBR", mcsIrCorOriVehSupDto.HstSellDealerOvrNbr);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "HST_BUYER_DEALER_NBR", mcsIrCorOriVehSupDto.HstBuyerDealerNbr);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "HST_BUYER_DEALER_OVR_NBR", mcsIrCorOriVehSupDto.HstBuyerDealerOvrNbr);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "HST_EXEMPTION_CD", mcsIrCorOriVehSupDto.HstExemptionCd);
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "TAXABLE_M", mcsIrCorOriVehSupDto.TaxableM);
                // This is the 147th populate call, so ptr ends at the value given to
                // CreateIDbDataParameter; any new parameter needs both a new line and a higher
                // count.
                _daoImpl.PopulateIDbDataParameter(prmArray[ptr++], "CHRG_RPL_VEH_STKR_IND", mcsIrCorOriVehSupDto.ChargeReplaceValueStickerF);

                // The parameters are attached only after every slot is filled, so the command
                // never runs with a partly populated parameter list.
                _daoImpl.AddRange(cmd, prmArray);

                // The command is executed once; the returned count of affected rows is ignored, so
                // the method does not check that exactly one row was written.
                cmd.ExecuteNonQuery();
            }
            catch (Exception sqlEx)
            {
                // The DTO is serialized into the log entry through
                // SerializationUtil.InvokeMethods, together with the exception, so the logged data
                // shows the values that were being written when the insert failed.
                logger.fatal("Exception in  CorrectionOriginalVehicleSupplementDaoSql.insert() -Data[" + SerializationUtil.InvokeMethods(mcsIrCorOriVehSupDto) + "] Exception @ " + sqlEx);
                // The original exception is kept as the inner exception, and its message is added
                // to the new one; callers see a plain Exception whatever the underlying failure
                // type was.
                throw new Exception("SQLException @ CorrectionOriginalVehicleSupplementDaoSql.insert() @ " + sqlEx.Message, sqlEx);
            }
            finally
            {
                // The command is disposed before the connection is closed, and the
                // null-conditional calls skip whichever handle was never assigned because an
                // earlier step threw.
                cmd?.Dispose();
                cn?.Close();
            }

            // This exit message is reached only on success, because the catch block always
            // rethrows.
            logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.insert()");
        }

        #endregion Public Methods
    }
}
