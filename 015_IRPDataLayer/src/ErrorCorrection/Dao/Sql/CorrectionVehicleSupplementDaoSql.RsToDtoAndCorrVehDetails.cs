/*
 * Maps rows of a correction vehicle supplement query onto CorrectionVehicleSupplementDto objects,
 * and fetches those rows for one account, fleet, fleet expiry year and month and correction uid,
 * optionally narrowed to one supplement number. fetchCorrVehDetails builds its SQL from
 * SQL_FETCH_CORR_SUPPLEMENT_DETAILS and binds the parameters through the shared _daoImpl helper.
 * It then opens a reader, calls rsToDto once per row and returns the collected DTOs as an array.
 * rsToDto reads only the row the reader is already on, so the caller must call Read first. The
 * _daoImpl helper and logger are class members used by both methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Util;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    /// <summary>
    /// CorrectionVehicleSupplementDaoSql.
    /// </summary>
    public partial class CorrectionVehicleSupplementDaoSql : BasicDao, CorrectionVehicleSupplementDao
    {



        /// <summary>
        /// Converts the rs to dto.
        /// </summary>
        /// <param name="rs">The rs.</param>
        /// <returns>CorrectionVehicleSupplementDto.</returns>
        public CorrectionVehicleSupplementDto rsToDto(IDataReader rs)
        {
            // Stays null only when no reader is passed in, which is the one case where the caller
            // gets null instead of a DTO.
            CorrectionVehicleSupplementDto dtoImp = null;
            if (rs != null)
            {
                // A new DTO is built on each call. The reader is never advanced here, so every
                // value comes from the current row, and the caller must already have moved the
                // reader onto a row with Read returning true.
                dtoImp = new CorrectionVehicleSupplementDto();
                // COR_UID is the same key that fetchCorrVehDetails matches through its COR_UID_IN
                // parameter, so each fetched DTO carries back the correction uid it was queried
                // by.
                dtoImp.setCorUid(_daoImpl.getIntValue(rs, "COR_UID"));


                // These key columns are the values fetchCorrVehDetails filters on, so the returned
                // DTOs echo their query keys. Account number and vehicle id arrive as int, while
                // fleet number, expiry year, expiry month and supplement number arrive as short.
                dtoImp.setAccountNo(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                dtoImp.setFleetNo(_daoImpl.getShortValue(rs, "FL_NBR"));
                dtoImp.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                dtoImp.setFltExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                dtoImp.setSupNo(_daoImpl.getShortValue(rs, "SUP_NBR"));
                dtoImp.setVehId(_daoImpl.getIntValue(rs, "VEH_ID"));

                // From here on, each value goes through a local before its setter. The locals add
                // no logic, and each column is still read exactly once.
                DateTime vehSrvcTs = _daoImpl.getDateTimeValue(rs, "VEH_SRVC_TS");
                dtoImp.setVehicleSrvcTs(vehSrvcTs);

                int srvcTransId = _daoImpl.getIntValue(rs, "SRVC_TRANS_ID");
                dtoImp.setSrvcTransId(srvcTransId);

                String cabCardF = _daoImpl.getStringValue(rs, "CAB_CARD_F");
                dtoImp.setCabCardF(cabCardF);

                String cabCardPrintf = _daoImpl.getStringValue(rs, "CAB_CARD_PRINT_F");
                dtoImp.setCabCardPrintf(cabCardPrintf);

                String invAssignf = _daoImpl.getStringValue(rs, "INV_ASSIGN_F");
                dtoImp.setInvAssignf(invAssignf);

                String titleF = _daoImpl.getStringValue(rs, "TITLE_F");
                dtoImp.setTitleF(titleF);

                String tmpAuthF = _daoImpl.getStringValue(rs, "TMP_AUTH_F");
                dtoImp.setTmpAuthF(tmpAuthF);

                String fedVehUseTaxF = _daoImpl.getStringValue(rs, "FED_VEH_USE_TAX_F");
                dtoImp.setFedVehUseTaxF(fedVehUseTaxF);

                String chngSupEffdTF = _daoImpl.getStringValue(rs, "CHNG_SUP_EFF_DT_F");
                dtoImp.setChngSupEffDTF(chngSupEffdTF);

                String plateReturnF = _daoImpl.getStringValue(rs, "PLATE_RETURN_F");
                dtoImp.setPlateReturnedF(plateReturnF);

                // The TFR_ columns are typed one by one. Plate type, plate year and plate number
                // are strings, the fleet year, month, fleet number and supplement number are
                // short, and the account number is int, so similar-looking fields reach the DTO in
                // different types.
                string tfrPlateType = _daoImpl.getStringValue(rs, "TFR_PLATE_TYPE");
                dtoImp.setTfrPlateType(tfrPlateType);

                string tfrPlateCcyy = _daoImpl.getStringValue(rs, "TFR_PLATE_CCYY");
                dtoImp.setTfrPlateCcYy(tfrPlateCcyy);

                Int16 transFrmFleetCcyy = _daoImpl.getShortValue(rs, "TFR_FROM_FL_CCYY");
                dtoImp.setTfrFrmFleetCcYy(transFrmFleetCcyy);

                Int16 transFrmFleetMm = _daoImpl.getShortValue(rs, "TFR_FROM_FL_MM");
                dtoImp.setTfrFrmFleetMm(transFrmFleetMm);

                string calrarioF = _daoImpl.getStringValue(rs, "CALRARIO_F");
                dtoImp.setCalrarioF(calrarioF);

                string calrarioTrlF = _daoImpl.getStringValue(rs, "CALRARIO_TRL_F");
                dtoImp.setCalrarioTrlF(calrarioTrlF);

                string safeF = _daoImpl.getStringValue(rs, "SAFE_F");
                dtoImp.setSafeF(safeF);

                string cntyPlateType = _daoImpl.getStringValue(rs, "CNTY_PLATE_TYPE");
                dtoImp.setCntyPlateType(cntyPlateType);

                string newPlateF = _daoImpl.getStringValue(rs, "NEW_PLATE_F");
                dtoImp.setNewPlateF(newPlateF);

                string newStkrF = _daoImpl.getStringValue(rs, "NEW_STKR_F");
                dtoImp.setNewStkrF(newStkrF);

                string personalizedF = _daoImpl.getStringValue(rs, "PERSONALIZED_F");
                dtoImp.setPersonalizedF(personalizedF);

                string mfrmUpdtF = _daoImpl.getStringValue(rs, "MFRM_UPDT_F");
                dtoImp.setMfrmUpdtF(mfrmUpdtF);

                string mfrmPayId = _daoImpl.getStringValue(rs, "MFRM_PAY_ID");
                dtoImp.setMfrmPayId(mfrmPayId);

                string oldMfrmPayId = _daoImpl.getStringValue(rs, "OLD_MFRM_PAY_ID");
                dtoImp.setOldMfrmPayId(oldMfrmPayId);

                string distinctiveTagF = _daoImpl.getStringValue(rs, "DISTINCTIVE_TAG_F");
                dtoImp.setDistinctiveTagF(distinctiveTagF);

                // Column ADVALOREM_F feeds setAdvalorenF, which is spelled differently, so a text
                // search on one name will not find the other.
                string advalorenF = _daoImpl.getStringValue(rs, "ADVALOREM_F");
                dtoImp.setAdvalorenF(advalorenF);

                string salesTaxF = _daoImpl.getStringValue(rs, "SALES_TAX_F");
                dtoImp.setSalesTaxF(salesTaxF);

                string nonUseF = _daoImpl.getStringValue(rs, "NON_USE_F");
                dtoImp.setNonUseF(nonUseF);

                string citationF = _daoImpl.getStringValue(rs, "CITATION_F");
                dtoImp.setCitationF(citationF);

                string wgtIncrsF = _daoImpl.getStringValue(rs, "WGT_INCRS_F");
                dtoImp.setWgtIncrsF(wgtIncrsF);

                string chngOwnerF = _daoImpl.getStringValue(rs, "CHNG_OWNER_F");
                dtoImp.setChngOwnerF(chngOwnerF);

                string otherDocF = _daoImpl.getStringValue(rs, "OTHER_DOC_F");
                dtoImp.setOtherDocF(otherDocF);

                string vehUsedF = _daoImpl.getStringValue(rs, "VEH_USED_F");
                dtoImp.setVehUsedF(vehUsedF);

                string tfr180DayF = _daoImpl.getStringValue(rs, "TFR_180_DAY_F");
                dtoImp.setTfr180DayF(tfr180DayF);

                string cabCardReturnf = _daoImpl.getStringValue(rs, "CAB_CARD_RETURN_F");
                dtoImp.setCabCardReturnF(cabCardReturnf);

                string tfrPlateNbr = _daoImpl.getStringValue(rs, "TFR_PLATE_NBR");
                dtoImp.setTfrPlateNbr(tfrPlateNbr);

                int transFrmAcNbr = _daoImpl.getIntValue(rs, "TFR_FROM_AC_NBR");
                dtoImp.setTfrFrmAcNbr(transFrmAcNbr);

                Int16 transFrmFleetNbr = _daoImpl.getShortValue(rs, "TFR_FROM_FL_NBR");
                dtoImp.setTfrFrmFleetNbr(transFrmFleetNbr);

                Int16 transFrmSupNbr = _daoImpl.getShortValue(rs, "TFR_FROM_SUP_NBR");
                dtoImp.setTfrFrmSupNbr(transFrmSupNbr);

                string cntyPlateNbr = _daoImpl.getStringValue(rs, "CNTY_PLATE_NBR");
                dtoImp.setCntyPlateNbr(cntyPlateNbr);

                Int16 tmpAuthDaysNbr = _daoImpl.getShortValue(rs, "TMP_AUTH_DAYS_NBR");
                dtoImp.setTmpAuthDaysNbr(tmpAuthDaysNbr);

                Int16 creditMm = _daoImpl.getShortValue(rs, "CREDIT_MM_NBR");
                dtoImp.setCreditMm(creditMm);

                string srvcTypeInd = _daoImpl.getStringValue(rs, "SRVC_TYPE_IND");
                dtoImp.setSrvcTypeInd(srvcTypeInd);

                string ralrorelTrkInd = _daoImpl.getStringValue(rs, "RALROREL_SPECIAL_TRK_IND");
                dtoImp.setRalrorelSpecialTrkInd(ralrorelTrkInd);

                string delRsnInd = _daoImpl.getStringValue(rs, "DEL_REASON_IND");
                dtoImp.setDelReasonInd(delRsnInd);

                string admF = _daoImpl.getStringValue(rs, "ADM_F");
                dtoImp.setAdmF(admF);

                // VEH_SUP_EFF_DT, DELETE_DT and the audit timestamps go into non-nullable DateTime
                // locals, so whatever getDateTimeValue returns for a database NULL is exactly what
                // the DTO stores.
                DateTime vehSupEffDt = _daoImpl.getDateTimeValue(rs, "VEH_SUP_EFF_DT");
                dtoImp.setVehSupEffDt(vehSupEffDt);

                DateTime delDt = _daoImpl.getDateTimeValue(rs, "DELETE_DT");
                dtoImp.setDelDt(delDt);

                DateTime createTs = _daoImpl.getDateTimeValue(rs, "CREATE_TS");
                dtoImp.setCreateTs(createTs);

                String createUserId = _daoImpl.getStringValue(rs, "CREATE_USERID");
                dtoImp.setCreateUserId(createUserId);

                DateTime lastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                dtoImp.setLastUpdTs(lastUpdTs);

                string lastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                dtoImp.setLastUpdUserId(lastUpdUserId);

                int seqNo = _daoImpl.getIntValue(rs, "SEQ_NBR");
                dtoImp.setSeqNo(seqNo);

                int regId = _daoImpl.getIntValue(rs, "REG_ID");
                dtoImp.setRegId(regId);

                string mcoF = _daoImpl.getStringValue(rs, "MCO_F");
                dtoImp.setMcoF(mcoF);

                string overrideF = _daoImpl.getStringValue(rs, "OVERRIDE_F");
                dtoImp.setOverrideF(overrideF);

                string moreDocF = _daoImpl.getStringValue(rs, "MORE_DOC_F");
                dtoImp.setMoreDocsF(moreDocF);

                // MCS_COMMENT goes into setComments and SHORT_TERM_LEASE_F into
                // setShortTermLeageFlag. In these cases the DTO member names do not follow the
                // column names.
                string mcsComment = _daoImpl.getStringValue(rs, "MCS_COMMENT");
                dtoImp.setComments(mcsComment);

                string shortTermLeaseF = _daoImpl.getStringValue(rs, "SHORT_TERM_LEASE_F");
                dtoImp.setShortTermLeageFlag(shortTermLeaseF);

                // From this point on, columns are passed straight into setters without
                // intermediate locals.
                dtoImp.setFeeCompInd(_daoImpl.getStringValue(rs, "FEE_COMP_IND"));
                dtoImp.setOtherStatePlateNo(_daoImpl.getStringValue(rs, "OTHER_STATE_PLATE_NBR"));
                dtoImp.setOtherStateExpDate(_daoImpl.getDateTimeValue(rs, "OTHER_STATE_EXP_DT"));
                // BCK_FEE_PENALTY_DT is read as a DateTime into setBackRegExpCcYyMm, while
                // REG_EXP_CCYYMM below is read as a string. The two year-month values therefore
                // reach the DTO in different types.
                dtoImp.setBackRegExpCcYyMm(_daoImpl.getDateTimeValue(rs, "BCK_FEE_PENALTY_DT"));
                dtoImp.setBackWgt(_daoImpl.getIntValue(rs, "BACK_WEIGHT_Q"));
                dtoImp.setBackMonthQ(_daoImpl.getShortValue(rs, "BACK_MONTH_Q"));

                dtoImp.setRegExpCcYyMm(_daoImpl.getStringValue(rs, "REG_EXP_CCYYMM"));
                dtoImp.setRegMonthQ(_daoImpl.getShortValue(rs, "REG_MONTH_Q"));
                dtoImp.setCntyWgt(_daoImpl.getIntValue(rs, "CNTY_WGT"));
                dtoImp.setTrlFeeInvDate(_daoImpl.getDateTimeValue(rs, "TRL_FEE_INV_DT"));
                dtoImp.setLesseeCustNo(_daoImpl.getStringValue(rs, "LESSEE_CUSTOMER"));
                dtoImp.setLatePenaltyFlag(_daoImpl.getStringValue(rs, "LATE_PEN_F"));

                // The remaining values are assigned through DTO properties rather than setter
                // methods. Both styles write to the same object before it is returned, so a new
                // column can follow either style.
                dtoImp.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                dtoImp.ExistingPlateF = _daoImpl.getStringValue(rs, "EXISTING_PLATE_F");
                dtoImp.ExistingPlateNbr = _daoImpl.getStringValue(rs, "EXISTING_PLATE_NBR");
                dtoImp.ForReporting = _daoImpl.getStringValue(rs, "FOR_REPORTING");
                dtoImp.WaiveF = _daoImpl.getStringValue(rs, "WAIVE_F");
                // CHRG_RPL_VEH_PER_IND, and further down CHRG_RPL_VEH_STKR_IND,
                // TEMP_AUTH_FEE_OVERRIDE_F and PURCH_DT_WITHIN_SUP_EFF_MMYY, map to properties
                // whose names differ from the columns: ChargeReplaceVehiclePermitF,
                // ChargeReplaceValueStickerF, TearFeeOvrrd and ChangePurchaseDateF.
                dtoImp.ChargeReplaceVehiclePermitF = _daoImpl.getStringValue(rs, "CHRG_RPL_VEH_PER_IND");
                dtoImp.StickerFeeOverride = _daoImpl.getStringValue(rs, "STKR_FEE_OVERRIDE_F");
                dtoImp.HVUTTyp = _daoImpl.getStringValue(rs, "HVUT_TYPE");
                dtoImp.PltFeeOvrrdF = _daoImpl.getStringValue(rs, "PLATE_FEE_OVERRIDE_F");
                dtoImp.CabCardFeeOvrrdF = _daoImpl.getStringValue(rs, "CAB_CARD_FEE_OVERRIDE_F");
                dtoImp.StkrAssignF = _daoImpl.getStringValue(rs, "STKR_ASSIGN_F");
                dtoImp.TearFeeOvrrd = _daoImpl.getStringValue(rs, "TEMP_AUTH_FEE_OVERRIDE_F");
                dtoImp.CntyUseTaxExempt = _daoImpl.getStringValue(rs, "CNTY_USE_TAX_EXEMPTION_F");
                // Money columns such as TAX_ADJ_AMT and the CNTY_ credit and fee amounts are read
                // with getDecimalValue, so they stay decimal and are never converted to a
                // floating-point type.
                dtoImp.TaxAdjAmount = _daoImpl.getDecimalValue(rs, "TAX_ADJ_AMT");
                dtoImp.CountyCreditConsumedAmt = _daoImpl.getDecimalValue(rs, "CNTY_CREDIT_CON_AMT");
                dtoImp.RefundInd = _daoImpl.getStringValue(rs, "REFUND_IND");
                dtoImp.PlateReturnDate = _daoImpl.getDateTimeValue(rs, "PLATE_RETURN_DT");
                dtoImp.LienHolder = _daoImpl.getStringValue(rs, "LIEN_HOLDER");
                dtoImp.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                dtoImp.CNTYCreditAmt = _daoImpl.getDecimalValue(rs, "CNTY_CREDIT_AMT");
                dtoImp.LuggageF = _daoImpl.getStringValue(rs, "LUGGAGE_F");
                dtoImp.HorsePower = _daoImpl.getIntValue(rs, "HORSE_POWER");
                dtoImp.VINOverrideF = _daoImpl.getStringValue(rs, "VIN_OVERRIDE_F");
                dtoImp.LEASEType = _daoImpl.getStringValue(rs, "LEASE_TYPE");
                dtoImp.CntyPlateExpDT = _daoImpl.getDateTimeValue(rs, "CNTY_PLATE_EXP_DT");
                dtoImp.CntyStateCreditAmt = _daoImpl.getDecimalValue(rs, "CNTY_STATE_CREDIT_AMT");
                dtoImp.CntyStateCreditConAmt = _daoImpl.getDecimalValue(rs, "CNTY_STATE_CREDIT_CON_AMT");
                dtoImp.CntyStateAmt = _daoImpl.getDecimalValue(rs, "CNTY_STATE_AMT");
                dtoImp.CntyFee = _daoImpl.getDecimalValue(rs, "CNTY_FEE");
                dtoImp.CalrarioSptruckF = _daoImpl.getStringValue(rs, "CALRARIO_SPTRUCK_F");
                dtoImp.ChangePurchaseDateF = _daoImpl.getStringValue(rs, "PURCH_DT_WITHIN_SUP_EFF_MMYY");
                dtoImp.BaseJurCreditWaiveF = _daoImpl.getStringValue(rs, "BASE_JUR_CREDIT_WAIVE_F");

                // Each inspection, reinspection and late inspection fee has a current column and
                // an ORI_ column, copied side by side into the plain and Original properties. The
                // three matching _OVERRIDE_F flags are strings, and the parking fee has no ORI_
                // counterpart.
                dtoImp.InspectionFee = _daoImpl.getDecimalValue(rs, "VEH_INSP_FEE_AMT");
                dtoImp.OriginalInspectionFee = _daoImpl.getDecimalValue(rs, "ORI_VEH_INSP_FEE_AMT");
                dtoImp.ReInspectionFee = _daoImpl.getDecimalValue(rs, "VEH_RINS_FEE_AMT");
                dtoImp.OriginalReInspectionFee = _daoImpl.getDecimalValue(rs, "ORI_VEH_RINS_FEE_AMT");
                dtoImp.LateInspectionFee = _daoImpl.getDecimalValue(rs, "VEH_LATE_INSP_FEE_AMT");
                dtoImp.OriginalLateInspectionFee = _daoImpl.getDecimalValue(rs, "ORI_VEH_LATE_INSP_FEE_AMT");
                dtoImp.ParkingFee = _daoImpl.getDecimalValue(rs, "VEH_PARKING_FEE_AMT");
                dtoImp.InspectionFeeOvrrd = _daoImpl.getStringValue(rs, "VEH_INSP_FEE_AMT_OVERRIDE_F");
                dtoImp.ReInspectionFeeOvrrd = _daoImpl.getStringValue(rs, "VEH_RINS_FEE_AMT_OVERRIDE_F");
                dtoImp.LateInspectionFeeOvrrd = _daoImpl.getStringValue(rs, "VEH_LATE_INSP_FEE_AMT_OVERRIDE_F");
                // MLG is the only column read with getLongValue, so Mileage is the one long-typed
                // value in this mapping.
                dtoImp.Mileage = _daoImpl.getLongValue(rs, "MLG");
                dtoImp.MileageType = _daoImpl.getStringValue(rs, "MLG_TYPE_IND");
                dtoImp.CountyCode = _daoImpl.getIntValue(rs, "COUNTY_CD");
                dtoImp.HighwayDistCode = _daoImpl.getIntValue(rs, "HIGHWAY_DIST_CD");
                dtoImp.OperationTypeCode = _daoImpl.getStringValue(rs, "OPERATION_TYPE_CD");
                dtoImp.Remanufacture = _daoImpl.getStringValue(rs, "REMANUFACTURE_F");
                dtoImp.ActualDistanceVerified = _daoImpl.getStringValue(rs, "ACTUAL_MLG_VERIFIED_F");
                dtoImp.PermitNo = _daoImpl.getStringValue(rs, "PERMIT_NUMBER");
                dtoImp.CreditPermitAmount = _daoImpl.getDecimalValue(rs, "PERMIT_CREDIT_AMT");
                dtoImp.ActualCreditPermitAmount = _daoImpl.getDecimalValue(rs, "PERMIT_CREDIT_CON_AMT");
                dtoImp.PermitIssueDate = _daoImpl.getDateTimeValue(rs, "PERMIT_ISSUE_DATE");
                dtoImp.PortLocation = _daoImpl.getStringValue(rs, "PORT_LOCATION");
                dtoImp.BadgeNumber = _daoImpl.getStringValue(rs, "BADGE_NBR");
                dtoImp.Mcs150F = _daoImpl.getStringValue(rs, "MCS150_F");

                dtoImp.PrivateDealerF = _daoImpl.getStringValue(rs, "PVT_DEALER_F");
                dtoImp.DealerName = _daoImpl.getStringValue(rs, "DEALER_NAME");
                dtoImp.DealerPlateState = _daoImpl.getStringValue(rs, "DEALER_PLATE_STATE");
                dtoImp.PurchLoc = _daoImpl.getStringValue(rs, "PURCH_LOC");
                dtoImp.HstSalesTypeInd = _daoImpl.getStringValue(rs, "HST_SALES_TYPE_IND");
                // The HST dealer and HST numbers are read as int and then converted to int?, and
                // TAXABLE_M below is read as an int and converted to decimal?.
                dtoImp.HstNbr = (int?)_daoImpl.getIntValue(rs, "HST_NBR");
                dtoImp.HstSellDealerNbr = (int?)_daoImpl.getIntValue(rs, "HST_SELL_DEALER_NBR");
                dtoImp.HstSellDealerOvrNbr = (int?)_daoImpl.getIntValue(rs, "HST_SELL_DEALER_OVR_NBR");
                dtoImp.HstBuyerDealerNbr = (int?)_daoImpl.getIntValue(rs, "HST_BUYER_DEALER_NBR");
                dtoImp.HstBuyerDealerOvrNbr = (int?)_daoImpl.getIntValue(rs, "HST_BUYER_DEALER_OVR_NBR");
                dtoImp.HstExemptionCd = _daoImpl.getStringValue(rs, "HST_EXEMPTION_CD");
                dtoImp.TaxableM = (decimal?)_daoImpl.getIntValue(rs, "TAXABLE_M");
                dtoImp.ChargeReplaceValueStickerF = _daoImpl.getStringValue(rs, "CHRG_RPL_VEH_STKR_IND");
            }
            return dtoImp;
        }


        /// <summary>
        /// Fetchs the corr veh details.
        /// </summary>
        /// <param name="accountNo">The account no.</param>
        /// <param name="fleetNo">The fleet no.</param>
        /// <param name="fltExpCcYy">The fleet CCYY.</param>
        /// <param name="fltExpMm">The fleet mm.</param>
        /// <param name="suppNo">The supp no.</param>
        /// <param name="corUid">The cor uid.</param>
        /// <returns>CorrectionVehicleSupplementDto[].</returns>
        /// <exception cref="Exception">@ CorrectionVehicleSupplementDao.fetchCorrVehDetails()</exception>
        public CorrectionVehicleSupplementDto[] fetchCorrVehDetails(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short suppNo, int corUid)
        {
            // Returns every row matching one account, fleet, fleet expiry year and month and
            // correction uid. A suppNo of -1 means no supplement filter, and an empty array comes
            // back when no row matches.
            logger.debug("Entering CorrectionVehicleSupplementDaoSql.fetchCorrVehDetails()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            List<CorrectionVehicleSupplementDto> dtos = new List<CorrectionVehicleSupplementDto>();
            CorrectionVehicleSupplementDto dtoImp = null;
            // This dictionary is used only to write the input values into the fatal log message
            // when the query fails. It takes no part in binding the SQL parameters.
            Dictionary<String, Object> paramss = new Dictionary<String, Object>();
            paramss.Add("accountNo", accountNo);
            paramss.Add("fleetNo", fleetNo);
            paramss.Add("fltExpCcYy", fltExpCcYy);
            paramss.Add("fltExpMm", fltExpMm);
            paramss.Add("suppNo", suppNo);
            paramss.Add("corUid", corUid);

            try
            {
                String strSQL = SQL_FETCH_CORR_SUPPLEMENT_DETAILS;
                // The supplement clause is appended only for a real supplement number, so the base
                // SQL text must end where an AND clause is valid. For example, suppNo = 3 adds AND
                // SUP_NBR = @SUP_NBR_IN, while suppNo = -1 leaves the text unchanged and rows for
                // all supplements are returned.
                if (suppNo != -1)
                {
                    strSQL = strSQL + " AND SUP_NBR = @SUP_NBR_IN ";
                }

                // The parameter array size must match the placeholders in strSQL: 6 when the
                // SUP_NBR clause was added, 5 otherwise. With suppNo = -1 only indexes 0 to 4
                // exist, which is why filling dataparams[5] sits behind the same test.
                int Count = suppNo != -1 ? 6 : 5;
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, strSQL);
                IDbDataParameter[] dataparams = _daoImpl.CreateIDbDataParameter(cmd, Count);
                // Parameters are bound by name, so each _IN name must match its placeholder in the
                // SQL text. The five fixed parameters keep the same slots in both cases, and the
                // optional SUP_NBR_IN always takes the last slot.
                _daoImpl.PopulateIDbDataParameter(dataparams[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(dataparams[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(dataparams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dataparams[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(dataparams[4], "COR_UID_IN", corUid);
                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(dataparams[5], "SUP_NBR_IN", suppNo);
                }
                // Parameters are attached to the command only after every slot has been populated.
                _daoImpl.AddRange(cmd, dataparams);
                rs = cmd.ExecuteReader();
                // rsToDto is called once per row, after Read has positioned the reader. The null
                // check only matters if rsToDto returns null, which it does only for a null
                // reader.
                while (rs.Read())
                {
                    dtoImp = rsToDto(rs);
                    if (dtoImp != null)
                        dtos.Add(dtoImp);
                }

            }
            catch (Exception ex)
            {
                // The log line records every input value through SerializationUtil. The rethrown
                // Exception keeps the original as its inner exception, so callers see a plain
                // Exception whether the connection, ExecuteReader or a column read failed.
                logger.fatal("Exception occured in CorrectionVehicleSupplementDao.fetchCorrVehDetails()" + "-Data[" + SerializationUtil.GiveStringOfParas(paramss) + "]" + ex.Message);
                throw new Exception("Exception @ CorrectionVehicleSupplementDao.fetchCorrVehDetails()" + "@" + ex.Message, ex);
            }
            finally
            {
                // Cleanup runs on both success and failure. Each object is closed only if it was
                // created, because a failure can occur before conn, cmd or rs is assigned. An
                // exception thrown from this inner catch replaces any exception already leaving
                // the try block.
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (conn != null)
                        conn.Close();
                    if (cmd != null)
                        cmd.Dispose();
                }
                catch (Exception ex)
                {
                    logger.fatal("Exception in  CorrectionVehicleSupplementDaoSql.fetchCorrVehDetails()"
                        + "@" + ex.Message);
                    throw new Exception("Exception @ CorrectionVehicleSupplementDaoSql.fetchCorrVehDetails()"
                        + "@" + ex.Message, ex);
                }
            }
            // The list is copied to an array, so callers get an empty array, never null, when no
            // row matched.
            logger.debug("Exiting CorrectionVehicleSupplementDao.fetchCorrVehDetails()");
            return dtos.ToArray();
        }
    }
}
