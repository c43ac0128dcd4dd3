/*
 * Copies database reader rows into vehicle supplement and reinstatement report objects, and runs
 * three parameterized lookups that feed their rows through the vehicle supplement mapper. Each
 * lookup follows the same path: get a connection from the shared _daoImpl helper, build a command
 * from a SQL constant, bind positional input parameters, read rows, and release the connection,
 * reader and command in a finally block. A dictionary of the inputs is built up front only so the
 * inputs can be written to the fatal log if the query fails, after which the error is wrapped and
 * rethrown. The mappers read every column by name through typed _daoImpl getters, so the names
 * used here are tied to the select lists of the statements that feed them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;


namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {
        /// <summary>
        /// Builds a VehicleSupplementDto from the row the reader is already positioned on; it never
        /// calls Read itself, so the caller must have advanced the reader and got true. It returns
        /// null only when the reader itself is null; otherwise every column below is copied, each
        /// through the getter whose type matches the DTO setter or property: int, short, string,
        /// DateTime, decimal or long.
        /// </summary>
        private VehicleSupplementDto rsToDto(IDataReader rs)
        {
            logger.debug("entering VehicleSupplementDao.rsToDto()");

            // Stays null only when no reader is passed in, which is the single case where the
            // caller gets null back.
            VehicleSupplementDto vo = null;

            if (rs != null)
            {
                vo = new VehicleSupplementDto();

                // Account, fleet number, fleet expiration year and month, supplement number and
                // vehicle id are the same six values getVehicleSupplementDetails uses as its
                // lookup key.
                vo.setAccountNo(this._daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                vo.setFleetNo(this._daoImpl.getShortValue(rs, "FL_NBR"));
                vo.setFltExpCcYy(this._daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                vo.setFltExpMm(this._daoImpl.getShortValue(rs, "FL_EXP_MM"));
                vo.setSupNo(this._daoImpl.getShortValue(rs, "SUP_NBR"));
                vo.setVehId(this._daoImpl.getIntValue(rs, "VEH_ID"));

                // Timestamps and dates are read into plain DateTime values rather than nullable
                // ones, so the DTO receives whatever the getter yields for an empty column.
                DateTime vehSrvcTs = this._daoImpl.getDateTimeValue(rs, "VEH_SRVC_TS");
                vo.setVehicleSrvcTs(vehSrvcTs);

                int srvcTransId = this._daoImpl.getIntValue(rs, "SRVC_TRANS_ID");
                vo.setSrvcTransId(srvcTransId);

                string CabCardF = this._daoImpl.getStringValue(rs, "CAB_CARD_F");
                vo.setCabCardF(CabCardF);
                string CabCardPrintf = this._daoImpl.getStringValue(rs, "CAB_CARD_PRINT_F");
                vo.setCabCardPrintf(CabCardPrintf);
                string invAssignf = this._daoImpl.getStringValue(rs, "INV_ASSIGN_F");
                vo.setInvAssignf(invAssignf);

                string titleF = this._daoImpl.getStringValue(rs, "TITLE_F");
                vo.setTitleF(titleF);

                string tmpAuthF = this._daoImpl.getStringValue(rs, "TMP_AUTH_F");
                vo.setTmpAuthF(tmpAuthF);

                string fedVehUseTaxF = this._daoImpl.getStringValue(rs, "FED_VEH_USE_TAX_F");
                vo.setFedVehUseTaxF(fedVehUseTaxF);

                string chngSupEffDTF = this._daoImpl.getStringValue(rs, "CHNG_SUP_EFF_DT_F");
                vo.setChngSupEffDTF(chngSupEffDTF);

                string plateReturnF = this._daoImpl.getStringValue(rs, "PLATE_RETURN_F");
                vo.setPlateReturnedF(plateReturnF);

                // Transfer plate year is read as a string while the transfer-from fleet year and
                // month below are read as shorts; changing a column's type means changing both the
                // getter here and the DTO setter.
                string tfrPlateType = this._daoImpl.getStringValue(rs, "TFR_PLATE_TYPE");
                vo.setTfrPlateType(tfrPlateType);

                string tfrPlateCcYy = this._daoImpl.getStringValue(rs, "TFR_PLATE_CCYY");
                vo.setTfrPlateCcYy(tfrPlateCcYy);

                short tfrFrmFleetCcYy = this._daoImpl.getShortValue(rs, "TFR_FROM_FL_CCYY");
                vo.setTfrFrmFleetCcYy(tfrFrmFleetCcYy);

                short tfrFrmFleetMm = this._daoImpl.getShortValue(rs, "TFR_FROM_FL_MM");
                vo.setTfrFrmFleetMm(tfrFrmFleetMm);

                string calrarioF = this._daoImpl.getStringValue(rs, "CALRARIO_F");
                vo.setCalrarioF(calrarioF);

                // The local named with a _txt suffix holds the CALRARIO_TRL_F flag column, which
                // goes to setCalrarioTrlF.
                string calrarioF_txt = this._daoImpl.getStringValue(rs, "CALRARIO_TRL_F");
                vo.setCalrarioTrlF(calrarioF_txt);

                string safeF = this._daoImpl.getStringValue(rs, "SAFE_F");
                vo.setSafeF(safeF);

                string cntyPlateType = this._daoImpl.getStringValue(rs, "CNTY_PLATE_TYPE");
                vo.setCntyPlateType(cntyPlateType);

                string newPlateF = this._daoImpl.getStringValue(rs, "NEW_PLATE_F");
                vo.setNewPlateF(newPlateF);

                string newStkrF = this._daoImpl.getStringValue(rs, "NEW_STKR_F");
                vo.setNewStkrF(newStkrF);

                string personalizedF = this._daoImpl.getStringValue(rs, "PERSONALIZED_F");
                vo.setPersonalizedF(personalizedF);

                string mfrmUpdtF = this._daoImpl.getStringValue(rs, "MFRM_UPDT_F");
                vo.setMfrmUpdtF(mfrmUpdtF);

                string mfrmPayId = this._daoImpl.getStringValue(rs, "MFRM_PAY_ID");
                vo.setMfrmPayId(mfrmPayId);

                string oldmfrmPayId = this._daoImpl.getStringValue(rs, "OLD_MFRM_PAY_ID");
                vo.setOldMfrmPayId(oldmfrmPayId);

                string distinctiveTagF = this._daoImpl.getStringValue(rs, "DISTINCTIVE_TAG_F");
                vo.setDistinctiveTagF(distinctiveTagF);

                string advaloremF = this._daoImpl.getStringValue(rs, "ADVALOREM_F");
                vo.setAdvalorenF(advaloremF);

                string salesTaxF = this._daoImpl.getStringValue(rs, "SALES_TAX_F");
                vo.setSalesTaxF(salesTaxF);

                string nonUseF = this._daoImpl.getStringValue(rs, "NON_USE_F");
                vo.setNonUseF(nonUseF);

                string citationF = this._daoImpl.getStringValue(rs, "CITATION_F");
                vo.setCitationF(citationF);

                string wgtIncrsF = this._daoImpl.getStringValue(rs, "WGT_INCRS_F");
                vo.setWgtIncrsF(wgtIncrsF);

                string chngOwnerF = this._daoImpl.getStringValue(rs, "CHNG_OWNER_F");
                vo.setChngOwnerF(chngOwnerF);

                string otherDocF = this._daoImpl.getStringValue(rs, "OTHER_DOC_F");
                vo.setOtherDocF(otherDocF);

                string vehUsedF = this._daoImpl.getStringValue(rs, "VEH_USED_F");
                vo.setVehUsedF(vehUsedF);

                string tfr180DayF = this._daoImpl.getStringValue(rs, "TFR_180_DAY_F");
                vo.setTfr180DayF(tfr180DayF);

                string cabCardReturnF = this._daoImpl.getStringValue(rs, "CAB_CARD_RETURN_F");
                vo.setCabCardReturnF(cabCardReturnF);

                string tfrPlateNbr = this._daoImpl.getStringValue(rs, "TFR_PLATE_NBR");
                vo.setTfrPlateNbr(tfrPlateNbr);

                // The transfer-from account, fleet and supplement numbers together identify the
                // record a vehicle was moved from; account is an int while fleet and supplement
                // are shorts, matching the key fields above.
                int tfrFrmAcNbr = this._daoImpl.getIntValue(rs, "TFR_FROM_AC_NBR");
                vo.setTfrFrmAcNbr(tfrFrmAcNbr);

                short tfrFrmFleetNbr = this._daoImpl.getShortValue(rs, "TFR_FROM_FL_NBR");
                vo.setTfrFrmFleetNbr(tfrFrmFleetNbr);

                short tfrFrmSupNbr = this._daoImpl.getShortValue(rs, "TFR_FROM_SUP_NBR");
                vo.setTfrFrmSupNbr(tfrFrmSupNbr);

                string cntyPlateNbr = this._daoImpl.getStringValue(rs, "CNTY_PLATE_NBR");
                vo.setCntyPlateNbr(cntyPlateNbr);

                short tmpAuthDaysNbr = this._daoImpl.getShortValue(rs, "TMP_AUTH_DAYS_NBR");
                vo.setTmpAuthDaysNbr(tmpAuthDaysNbr);

                // CREDIT_MM_NBR is a count read as a short and stored through setCreditMm.
                short creditMm = this._daoImpl.getShortValue(rs, "CREDIT_MM_NBR");
                vo.setCreditMm(creditMm);

                string srvcTypeInd = this._daoImpl.getStringValue(rs, "SRVC_TYPE_IND");
                vo.setSrvcTypeInd(srvcTypeInd);

                string ralrorelSpecialTrk = this._daoImpl.getStringValue(rs, "RALROREL_SPECIAL_TRK_IND");
                vo.setRalrorelSpecialTrkInd(ralrorelSpecialTrk);

                string delReasonInd = this._daoImpl.getStringValue(rs, "DEL_REASON_IND");
                vo.setDelReasonInd(delReasonInd);

                string admF = this._daoImpl.getStringValue(rs, "ADM_F");
                vo.setAdmF(admF);

                // The supplement effective date, delete date and the audit pair of create and
                // last-update timestamps with their user ids follow.
                DateTime vehSupEffDt = this._daoImpl.getDateTimeValue(rs, "VEH_SUP_EFF_DT");
                vo.setVehSupEffDt(vehSupEffDt);

                DateTime deleteDt = this._daoImpl.getDateTimeValue(rs, "DELETE_DT");
                vo.setDelDt(deleteDt);

                DateTime createTs = this._daoImpl.getDateTimeValue(rs, "CREATE_TS");
                vo.setCreateTs(createTs);

                string createUserId = this._daoImpl.getStringValue(rs, "CREATE_USERID");
                vo.setCreateUserId(createUserId);

                DateTime lastUpdTs = this._daoImpl.getDateTimeValue(rs,
                    "LAST_UPD_TS");
                vo.setLastUpdTs(lastUpdTs);

                string lastUpdUserId = this._daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                vo.setLastUpdUserId(lastUpdUserId);

                // SEQ_NBR is stored under the DTO's SeqNo name.
                int seqNbr = this._daoImpl.getIntValue(rs, "SEQ_NBR");
                vo.setSeqNo(seqNbr);

                int regId = this._daoImpl.getIntValue(rs,"REG_ID");
                vo.setRegId(regId);
                string mcoF = this._daoImpl.getStringValue(rs, "MCO_F");
                vo.setMcoF(mcoF);
                string overrideF = this._daoImpl.getStringValue(rs, "OVERRIDE_F");
                vo.setOverrideF(overrideF);
                string moreDocsF = this._daoImpl.getStringValue(rs, "MORE_DOC_F");
                vo.setMoreDocsF(moreDocsF);
                // The MCS_COMMENT column is what the DTO exposes through setComments.
                string comments = this._daoImpl.getStringValue(rs, "MCS_COMMENT");
                vo.setComments(comments);
                string shortTermLeageFlag = this._daoImpl.getStringValue(rs, "SHORT_TERM_LEASE_F");
                vo.setShortTermLeageFlag(shortTermLeageFlag);

                // From here on values go straight into the setter without a local variable; the
                // result is the same as the pattern above.
                vo.setFeeCompInd(this._daoImpl.getStringValue(rs,"FEE_COMP_IND"));

                vo.setOtherStatePlateNo (this._daoImpl.getStringValue(rs,"OTHER_STATE_PLATE_NBR"));
                vo.setOtherStateExpDate(this._daoImpl.getDateTimeValue(rs,"OTHER_STATE_EXP_DT"));
                // BCK_FEE_PENALTY_DT is read as a DateTime into setBackRegExpCcYyMm, while
                // REG_EXP_CCYYMM a few lines down is read as a string, so the two expiration
                // values have different types on the DTO.
                vo.setBackRegExpCcYyMm(this._daoImpl.getDateTimeValue(rs,"BCK_FEE_PENALTY_DT"));
                vo.setBackWgt(this._daoImpl.getIntValue(rs,"BACK_WEIGHT_Q"));
                vo.setBackMonthQ(this._daoImpl.getShortValue(rs,"BACK_MONTH_Q"));
                vo.setRegExpCcYyMm(this._daoImpl.getStringValue(rs,"REG_EXP_CCYYMM"));
                vo.setRegMonthQ(this._daoImpl.getShortValue(rs,"REG_MONTH_Q"));
                vo.setCntyWgt(this._daoImpl.getIntValue(rs, "CNTY_WGT"));
                vo.setTrlFeeInvDate(this._daoImpl.getDateTimeValue(rs, "TRL_FEE_INV_DT"));
                vo.setLesseeCustNo(this._daoImpl.getStringValue(rs, "LESSEE_CUSTOMER"));
                vo.setLatePenaltyFlag(this._daoImpl.getStringValue(rs, "LATE_PEN_F"));
                // Later fields are assigned through DTO properties instead of setter methods; both
                // styles simply store the column value on the same object.
                vo.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                vo.ExistingPlateF = _daoImpl.getStringValue(rs, "EXISTING_PLATE_F");
                vo.ExistingPlateNbr = _daoImpl.getStringValue(rs, "EXISTING_PLATE_NBR");
                vo.ForReporting = _daoImpl.getStringValue(rs, "FOR_REPORTING");
                vo.WaiveF = _daoImpl.getStringValue(rs, "WAIVE_F");
                vo.ChargeReplaceVehiclePermitF = _daoImpl.getStringValue(rs, "CHRG_RPL_VEH_PER_IND");
                vo.StickerFeeOverride = _daoImpl.getStringValue(rs, "STKR_FEE_OVERRIDE_F");
                vo.HVUTTyp = _daoImpl.getStringValue(rs, "HVUT_TYPE");
                vo.PltFeeOvrrdF = _daoImpl.getStringValue(rs, "PLATE_FEE_OVERRIDE_F");
                vo.CabCardFeeOvrrdF = _daoImpl.getStringValue(rs, "CAB_CARD_FEE_OVERRIDE_F");
                vo.StkrAssignF = _daoImpl.getStringValue(rs, "STKR_ASSIGN_F");
                vo.TearFeeOvrrd = _daoImpl.getStringValue(rs, "TEMP_AUTH_FEE_OVERRIDE_F");
                vo.CntyUseTaxExempt = _daoImpl.getStringValue(rs, "CNTY_USE_TAX_EXEMPTION_F");
                // Money columns such as tax adjustment and county credit amounts use the decimal
                // getter so amounts keep their exact scale.
                vo.TaxAdjAmount = _daoImpl.getDecimalValue(rs, "TAX_ADJ_AMT");
                vo.CountyCreditConsumedAmt = _daoImpl.getDecimalValue(rs, "CNTY_CREDIT_CON_AMT");
                vo.RefundInd = _daoImpl.getStringValue(rs, "REFUND_IND");
                vo.PlateReturnDate = _daoImpl.getDateTimeValue(rs, "PLATE_RETURN_DT");
                vo.LienHolder = _daoImpl.getStringValue(rs, "LIEN_HOLDER");
                vo.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                vo.CNTYCreditAmt = _daoImpl.getDecimalValue(rs, "CNTY_CREDIT_AMT");
                vo.LuggageF = _daoImpl.getStringValue(rs, "LUGGAGE_F");
                vo.HorsePower = this._daoImpl.getIntValue(rs, "HORSE_POWER");
                vo.VINOverrideF = this._daoImpl.getStringValue(rs, "VIN_OVERRIDE_F");
                vo.LEASEType = this._daoImpl.getStringValue(rs, "LEASE_TYPE");
                vo.StickerFeeOverride = this._daoImpl.getStringValue(rs, "STKR_FEE_OVERRIDE_F");
                vo.CntyPlateExpDT = this._daoImpl.getDateTimeValue(rs, "CNTY_PLATE_EXP_DT");
                vo.CntyStateCreditAmt = this._daoImpl.getDecimalValue(rs, "CNTY_STATE_CREDIT_AMT");
                vo.CntyStateCreditConAmt = this._daoImpl.getDecimalValue(rs, "CNTY_STATE_CREDIT_CON_AMT");
                vo.CntyStateAmt = this._daoImpl.getDecimalValue(rs, "CNTY_STATE_AMT");
                vo.CntyFee = this._daoImpl.getDecimalValue(rs, "CNTY_FEE");
                vo.CalrarioSptruckF = this._daoImpl.getStringValue(rs, "CALRARIO_SPTRUCK_F");
                // The purchase-date flag property is filled from the PURCH_DT_WITHIN_SUP_EFF_MMYY
                // column, whose name differs from the property's.
                vo.ChangePurchaseDateF = _daoImpl.getStringValue(rs, "PURCH_DT_WITHIN_SUP_EFF_MMYY");
                vo.BaseJurCreditWaiveF = _daoImpl.getStringValue(rs, "BASE_JUR_CREDIT_WAIVE_F");
                // Original inspection fee amounts are kept alongside the current ones below, and
                // each current inspection fee has a matching override flag column.
                vo.OriginalInspectionFee = _daoImpl.getDecimalValue(rs, "ORI_VEH_INSP_FEE_AMT");
                vo.OriginalReInspectionFee = _daoImpl.getDecimalValue(rs, "ORI_VEH_RINS_FEE_AMT");
                vo.OriginalLateInspectionFee = _daoImpl.getDecimalValue(rs, "ORI_VEH_LATE_INSP_FEE_AMT");
                vo.ParkingFee = _daoImpl.getDecimalValue(rs, "VEH_PARKING_FEE_AMT");
                vo.InspectionFee = _daoImpl.getDecimalValue(rs, "VEH_INSP_FEE_AMT");
                vo.ReInspectionFee = _daoImpl.getDecimalValue(rs, "VEH_RINS_FEE_AMT");
                vo.LateInspectionFee = _daoImpl.getDecimalValue(rs, "VEH_LATE_INSP_FEE_AMT");
                vo.InspectionFeeOvrrd = _daoImpl.getStringValue(rs, "VEH_INSP_FEE_AMT_OVERRIDE_F");
                vo.ReInspectionFeeOvrrd = _daoImpl.getStringValue(rs, "VEH_RINS_FEE_AMT_OVERRIDE_F");
                vo.LateInspectionFeeOvrrd = _daoImpl.getStringValue(rs, "VEH_LATE_INSP_FEE_AMT_OVERRIDE_F");
                // Mileage is the one value read with the long getter; the mileage type indicator
                // that qualifies it follows.
                vo.Mileage = _daoImpl.getLongValue(rs, "MLG");
                vo.MileageType = _daoImpl.getStringValue(rs, "MLG_TYPE_IND");
                vo.CountyCode = _daoImpl.getIntValue(rs, "COUNTY_CD");
                vo.HighwayDistCode = _daoImpl.getIntValue(rs, "HIGHWAY_DIST_CD");
                vo.OperationTypeCode = _daoImpl.getStringValue(rs, "OPERATION_TYPE_CD");
                vo.Remanufacture = _daoImpl.getStringValue(rs, "REMANUFACTURE_F");
                vo.ActualDistanceVerified = _daoImpl.getStringValue(rs, "ACTUAL_MLG_VERIFIED_F");
                // The permit credit consumed amount goes to ActualCreditPermitAmount and the
                // permit credit amount to CreditPermitAmount.
                vo.ActualCreditPermitAmount = _daoImpl.getDecimalValue(rs, "PERMIT_CREDIT_CON_AMT");
                vo.CreditPermitAmount = _daoImpl.getDecimalValue(rs, "PERMIT_CREDIT_AMT");
                vo.PermitIssueDate = _daoImpl.getDateTimeValue(rs, "PERMIT_ISSUE_DATE");
                vo.PermitNo = _daoImpl.getStringValue(rs, "PERMIT_NUMBER");
                vo.PortLocation = _daoImpl.getStringValue(rs, "PORT_LOCATION");
                vo.BadgeNumber = _daoImpl.getStringValue(rs, "BADGE_NBR");
                vo.SecondPlateF = _daoImpl.getStringValue(rs, "SECOND_PLATE_F");

                vo.SecondPlateFeeOverrideF = _daoImpl.getStringValue(rs, "SECOND_PLATE_FEE_OVERRIDE_F");    
                vo.Mcs150F = _daoImpl.getStringValue(rs, "MCS150_F");

                vo.PrivateDealerF = _daoImpl.getStringValue(rs, "PVT_DEALER_F");
                vo.DealerName = _daoImpl.getStringValue(rs, "DEALER_NAME");
                vo.DealerPlateState = this._daoImpl.getStringValue(rs, "DEALER_PLATE_STATE");
                vo.PurchLoc = _daoImpl.getStringValue(rs, "PURCH_LOC");
                //Hst
                vo.HstSalesTypeInd = _daoImpl.getStringValue(rs, "HST_SALES_TYPE_IND");
                // Seller and buyer dealer numbers each come as a pair: the stored number and an
                // override number, all read as ints.
                vo.HstNbr = _daoImpl.getIntValue(rs, "HST_NBR");
                vo.HstSellDealerNbr = _daoImpl.getIntValue(rs, "HST_SELL_DEALER_NBR");
                vo.HstSellDealerOvrNbr = _daoImpl.getIntValue(rs, "HST_SELL_DEALER_OVR_NBR");
                vo.HstBuyerDealerNbr = _daoImpl.getIntValue(rs, "HST_BUYER_DEALER_NBR");
                vo.HstBuyerDealerOvrNbr = _daoImpl.getIntValue(rs, "HST_BUYER_DEALER_OVR_NBR");
                vo.HstExemptionCd = _daoImpl.getStringValue(rs, "HST_EXEMPTION_CD");
                vo.TaxableM = _daoImpl.getDecimalValue(rs, "TAXABLE_M");
                vo.ChargeReplaceValueStickerF = _daoImpl.getStringValue(rs, "CHRG_RPL_VEH_STKR_IND");
                // The cab card comment is the last column copied; any column added to the select
                // lists needs its own line in this block to reach the DTO.
                vo.CabCardComment = _daoImpl.getStringValue(rs, "CAB_CARD_COMMENT");

            }

            logger.debug("exiting VehicleSupplementDao.rsToDto()");
            // Either a fully populated DTO or null when the reader was null.
            return vo;
        }

        /// <summary>
        /// Builds one reinstatement report line from the current reader row, again without
        /// advancing the reader and returning null only for a null reader. SUP_NBR is read as an
        /// int here although rsToDto reads it as a short; the original invoice amount becomes total
        /// fees, the supplement effective date the reinstatement date, and the invoice date the fee
        /// calculation date. TotalVehicle and TotalVehicleAffected are read under those exact
        /// mixed-case names, so the feeding query must return columns by those names.
        /// </summary>
        private ReinstatementReportDto rsToReinstatementDto(IDataReader rs)
        {
            logger.debug("entering VehicleSupplementDao.rsToReinstatementDto()");

            ReinstatementReportDto vo = null;

            if (rs != null)
            {
                vo = new ReinstatementReportDto();

                vo.setCan(this._daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                vo.setRegName(this._daoImpl.getStringValue(rs, "REGISTRANT_NAME"));
                vo.setFlNbr(this._daoImpl.getShortValue(rs, "FL_NBR"));
                vo.setSupNbr(this._daoImpl.getIntValue(rs, "SUP_NBR"));
                vo.setTotFees(this._daoImpl.getDecimalValue(rs, "ORIGINAL_INVOICE_AMT"));
                vo.setReinsDate(this._daoImpl.getDateTimeValue(rs, "SUP_EFF_DT"));
                vo.setFeeCalcDate(this._daoImpl.getDateTimeValue(rs, "INVOICE_DT"));
                vo.setTotUnits(this._daoImpl.getIntValue(rs, "TotalVehicle"));
                vo.setTotAffUnits(this._daoImpl.getIntValue(rs, "TotalVehicleAffected"));
            }

            logger.debug("exiting VehicleSupplementDao.rsToReinstatementDto()");
            return vo;
        }

        /// <summary>
        /// Returns every vehicle supplement row matching account, fleet, fleet expiration year and
        /// month, supplement number and weight group number, using SQL_GET_VEH_SUPP_FOR_WGT. No
        /// matching rows gives a zero-length array rather than null; a failure is logged with the
        /// inputs and rethrown as a wrapped exception.
        /// </summary>
        public VehicleSupplementDto[] getVehicleSupplementForWGT(int account_nbr, short fleet_nbr,
            short fleet_exp_ccyy, short fleet_Exp_Mm,short sup_nbr, int wgtGrpNbr)
        {
            logger.debug("Entering VehicleSupplementDao.getVehicleSupplementForWGT()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            // Collects DTOs as they are read because the row count is not known until the reader
            // is exhausted.
            ArrayList results = new ArrayList();
            // Holds the inputs only for the fatal log message in the catch block; it is never
            // bound to the command.
            Dictionary<string,object> parameters = new Dictionary<string, object>();
            parameters.Add("account_nbr",account_nbr);
            parameters.Add("fleet_nbr",fleet_nbr);
            parameters.Add("fleet_exp_ccyy",fleet_exp_ccyy);
            parameters.Add("fleet_Exp_Mm",fleet_Exp_Mm);
            parameters.Add("sup_nbr",sup_nbr);
            parameters.Add("wgtGrpNbr",wgtGrpNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_VEH_SUPP_FOR_WGT);

                // Six slots for six inputs; the count must match the PopulateIDbDataParameter
                // calls, because m walks the array from 0 to 5 and one more call would index past
                // its end.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int m = 0;
                // Parameters are filled in the order ACCOUNT_NBR_IN, FL_NBR_IN, FL_EXP_CCYY_IN,
                // FL_EXP_MM_IN, SUP_NBR_IN, WGT_GROUP_NBR_IN; keep that order when adding or
                // removing one so m stays aligned.
                _daoImpl.PopulateIDbDataParameter(parms[m++],"ACCOUNT_NBR_IN", account_nbr);
                _daoImpl.PopulateIDbDataParameter(parms[m++],"FL_NBR_IN",fleet_nbr);
                _daoImpl.PopulateIDbDataParameter(parms[m++],"FL_EXP_CCYY_IN",fleet_exp_ccyy);
                _daoImpl.PopulateIDbDataParameter(parms[m++],"FL_EXP_MM_IN",fleet_Exp_Mm);
                _daoImpl.PopulateIDbDataParameter(parms[m++],"SUP_NBR_IN",sup_nbr);
                _daoImpl.PopulateIDbDataParameter(parms[m++],"WGT_GROUP_NBR_IN",wgtGrpNbr);
                // Parameters are attached only after all six are filled, and before the command
                // runs.
                _daoImpl.AddRange(cmd, parms);
                rs = cmd.ExecuteReader();

                // Each Read moves to the next row, and rsToDto copies that row; since the reader
                // is not null inside the loop, every element added is a real DTO, never null.
                while(rs.Read())
                {
                    VehicleSupplementDto vo = rsToDto(rs);
                    results.Add(vo);
                }

            }
            catch (Exception e)
            {
                // Logs the serialized inputs together with the exception so a failed lookup can be
                // traced to the values that caused it.
                logger.fatal("Exception in  VehicleSupplementDaoSql.getVehicleSupplementForWGT() -Data["
                            +SerializationUtil.GiveStringOfParas(parameters)+"] Exception @ "+ e);
                // Rethrows as a new exception carrying the method name and the original message,
                // with the original kept as the inner exception for its stack trace.
                throw new Exception("Exception @ VehicleSupplementDaoSql.getVehicleSupplementForWGT() @ "+e.Message,e);
            }
            finally
            {
                // Runs on success and on failure; each null check covers a failure before that
                // object existed, for example getDatabaseConnection throwing leaves connection,
                // command and reader all null.
                if (conn != null)
                    conn.Close();

                if (rs != null)
                    rs.Close();

                if (cmd != null)
                    cmd.Dispose();
            }

            // Shrinks the list's capacity to its count before it is copied out.
            results.TrimToSize();
            logger.debug("Exiting VehicleSupplementDao.getVehicleSupplementForWGT()");
            // ToArray with the element type builds a typed array, so the cast to
            // VehicleSupplementDto[] holds because only DTOs were added.
            return ((VehicleSupplementDto[])results.ToArray(typeof(VehicleSupplementDto)));
        }

        /// <summary>
        /// Same as the six-argument overload except that it takes no supplement number and runs
        /// GET_VEH_SUPP_FOR_WGT; it binds no SUP_NBR_IN, so any filtering by supplement is left to
        /// that statement.
        /// </summary>
        public VehicleSupplementDto[] getVehicleSupplementForWGT(int account_nbr, short fleet_nbr,
            short fleet_exp_ccyy, short fleet_Exp_Mm, int wgtGrpNbr)
        {
            logger.debug("Entering VehicleSupplementDao.getVehicleSupplementForWGT()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            ArrayList results = new ArrayList();
            // Again used only to describe the inputs in the fatal log.
            Dictionary<string,object> parameters = new Dictionary<string, object>();
            parameters.Add("account_nbr",account_nbr);
            parameters.Add("fleet_nbr",fleet_nbr);
            parameters.Add("fleet_exp_ccyy",fleet_exp_ccyy);
            parameters.Add("fleet_Exp_Mm",fleet_Exp_Mm);
            parameters.Add("wgtGrpNbr",wgtGrpNbr);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_VEH_SUPP_FOR_WGT);

                // Five slots, matching the five PopulateIDbDataParameter calls below; the order is
                // the six-argument version's without SUP_NBR_IN.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 5);
                int m = 0;
                _daoImpl.PopulateIDbDataParameter(parms[m++],"ACCOUNT_NBR_IN", account_nbr);
                _daoImpl.PopulateIDbDataParameter(parms[m++],"FL_NBR_IN",fleet_nbr);
                _daoImpl.PopulateIDbDataParameter(parms[m++],"FL_EXP_CCYY_IN",fleet_exp_ccyy);
                _daoImpl.PopulateIDbDataParameter(parms[m++],"FL_EXP_MM_IN",fleet_Exp_Mm);
                _daoImpl.PopulateIDbDataParameter(parms[m++],"WGT_GROUP_NBR_IN",wgtGrpNbr);
                _daoImpl.AddRange(cmd, parms);
                rs = cmd.ExecuteReader();

                // Every matching row becomes one DTO, so the result can span as many rows as the
                // statement returns.
                while(rs.Read())
                {
                    VehicleSupplementDto vo = rsToDto(rs);
                    results.Add(vo);
                }

            }
            catch (Exception e)
            {
                // Logs under the same method name as the other overload, so the logged inputs are
                // what tells the two apart: this one has no sup_nbr entry.
                logger.fatal("Exception in  VehicleSupplementDaoSql.getVehicleSupplementForWGT() -Data["
                            +SerializationUtil.GiveStringOfParas(parameters)+"] Exception @ "+ e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.getVehicleSupplementForWGT() @ "+e.Message,e);
            }
            finally
            {
                // Same cleanup as the overload above, with each object released only if it was
                // created.
                if (conn != null)
                    conn.Close();

                if (rs != null)
                    rs.Close();

                if (cmd != null)
                    cmd.Dispose();
            }
            // As above, an empty result comes back as a zero-length array.
            results.TrimToSize();
            logger.debug("Exiting VehicleSupplementDao.getVehicleSupplementForWGT()");
            return ((VehicleSupplementDto[])results.ToArray(typeof(VehicleSupplementDto)));
        }

        /// <summary>
        /// Fetches the supplement record of one vehicle by the full key of account, fleet, fleet
        /// expiration year and month, supplement number and vehicle id. Only the first row is
        /// mapped; if the statement returns none, null is returned instead of an empty DTO, so
        /// callers must check for null.
        /// </summary>
        public VehicleSupplementDto getVehicleSupplementDetails(int accountNbr,
                                        short fleetNo,
                                        short fleetExpYear,
                                        short fleetExpMonth,
                                        short suppNo,int vehicleId)
        {
            logger.debug("Entering VehicleSupplementDaoSql.getVehicleSupplementDetails()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            VehicleSupplementDto veDto = null;
            Dictionary<string,object> parameters = new Dictionary<string, object>();
            parameters.Add("accountNbr",accountNbr);
            parameters.Add("fleetNo",fleetNo);
            parameters.Add("fleetExpYear",fleetExpYear);
            parameters.Add("fleetExpMonth",fleetExpMonth);
            parameters.Add("suppNo",suppNo);
            parameters.Add("vehicleId",vehicleId);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,SQL_FETCH_SUPP_DETAILS);

                // Six slots for six inputs; the counter i must reach exactly 6 after the last
                // call, and the order is account, fleet, expiration year, expiration month,
                // supplement, vehicle id.
                IDbDataParameter[] sqlParms = _daoImpl.CreateIDbDataParameter(cmd,6);
                int i=0;
                _daoImpl.PopulateIDbDataParameter(sqlParms[i++],"ACCOUNT_NBR_IN",accountNbr);
                _daoImpl.PopulateIDbDataParameter(sqlParms[i++],"FL_NBR_IN",fleetNo);
                _daoImpl.PopulateIDbDataParameter(sqlParms[i++],"FL_EXP_CCYY_IN",fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(sqlParms[i++],"FL_EXP_MM_IN",fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(sqlParms[i++],"SUP_NBR_IN",suppNo);
                _daoImpl.PopulateIDbDataParameter(sqlParms[i++],"VEH_ID_IN",vehicleId);
                _daoImpl.AddRange(cmd,sqlParms);

                rs = cmd.ExecuteReader();

                // A single Read rather than a loop: any rows after the first are left unread and
                // do not affect the result.
                if (rs.Read())
                {
                    veDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                // Failure is logged with the six serialized inputs, then wrapped and rethrown like
                // the other lookups.
                logger.fatal("Exception in  VehicleSupplementDaoSql.getVehicleSupplementDetails() -Data["
                                    +SerializationUtil.GiveStringOfParas(parameters)+"] Exception @ "+ e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.getVehicleSupplementDetails() @ "+e.Message,e);
            }
            finally
            {
                // Releases whatever was created, whether or not a row was found or an exception
                // was thrown.
                if (conn != null)
                    conn.Close();

                if (rs != null)
                    rs.Close();

                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.getVehicleSupplementDetails()");
            // Null when no row matched, otherwise the DTO built from the first row.
            return veDto;
        }
    }
}
