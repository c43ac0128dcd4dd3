/*
 * Maps rows of a correction's original vehicle supplement data into CorrectionVehicleSupplementDto
 * objects and fetches them by account, fleet, fleet expiry year and month, and correction id.
 * fetchVehicleSuppDetails opens a connection, binds five named parameters to the command built
 * from SQL_FETCH_CORR_VEHI_SUPPLEMENT_DETAILS, and runs a reader. For each row it calls rsToDto,
 * which reads the current row column by column through the typed _daoImpl getters and copies each
 * value into the DTO. The rows are collected in a list and returned as an array. Failures are
 * logged with the input values and rethrown wrapped, and the reader, connection and command are
 * released whatever happens.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Util;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    /// This is DAO to Fetch Correction Original Vehicle Supplement Deatils
    public partial class CorrectionOriginalVehicleSupplementDaoSql : BasicDao, CorrectionOriginalVehicleSupplementDao
    {
        /// <summary>
        /// Builds one DTO from the row the reader is already on; it never calls Read itself, so the
        /// caller must have advanced the reader and checked that a row is there. Every column below
        /// is looked up by name, so each name has to appear in the select list that produced the
        /// reader.
        /// </summary>
        public CorrectionVehicleSupplementDto rsToDto(IDataReader rs)
		{
			// Stays null when no reader is passed, so callers get null back rather than an empty
			// DTO.
			CorrectionVehicleSupplementDto dto = null;			
			// The null check is the only guard; once past it, every column read below runs in
			// order against the same row.
			if (rs != null)
			{
                dto = new CorrectionVehicleSupplementDto();
                // The getter picks the CLR type: COR_UID and ACCOUNT_NBR are read as int, while
                // the fleet and supplement keys that follow are read as short.
                dto.setCorUid        (_daoImpl.getIntValue(rs, "COR_UID"));
                dto.setAccountNo     (_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                dto.setFleetNo       (_daoImpl.getShortValue(rs, "FL_NBR"));
                // The fleet expiry year and month come from two separate columns and stay as two
                // shorts; they are not combined into a date here.
                dto.setFltExpCcYy    (_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                dto.setFltExpMm      (_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                dto.setSupNo         (_daoImpl.getShortValue(rs, "SUP_NBR"));
                dto.setVehId         (_daoImpl.getIntValue(rs, "VEH_ID"));
                // Date and time columns are read into DateTime locals through getDateTimeValue,
                // then passed to the setter.
                DateTime vehSrvcTs = _daoImpl.getDateTimeValue(rs, "VEH_SRVC_TS");
                dto.setVehicleSrvcTs(vehSrvcTs);
                // The local named slot holds the SRVC_TRANS_ID value and is only used to set
                // SrvcTransId.
                int slot = _daoImpl.getIntValue(rs, "SRVC_TRANS_ID");
                dto.setSrvcTransId(slot);
                // Columns ending in _F and _IND are read as strings and stored unchanged; this
                // method does not check or convert their values.
                string cabCardF = _daoImpl.getStringValue(rs, "CAB_CARD_F");
                dto.setCabCardF(cabCardF);
                string cabCardPrintf = _daoImpl.getStringValue(rs, "CAB_CARD_PRINT_F");
                dto.setCabCardPrintf(cabCardPrintf);
                string invAssignf = _daoImpl.getStringValue(rs, "INV_ASSIGN_F");
                dto.setInvAssignf(invAssignf);
                string titleF = _daoImpl.getStringValue(rs, "TITLE_F");
                dto.setTitleF(titleF);
                string tmpAuthF = _daoImpl.getStringValue(rs, "TMP_AUTH_F");
                dto.setTmpAuthF(tmpAuthF);
                string fedVehUseTaxF = _daoImpl.getStringValue(rs, "FED_VEH_USE_TAX_F");
                dto.setFedVehUseTaxF(fedVehUseTaxF);
                string chngSupEffDTF = _daoImpl.getStringValue(rs, "CHNG_SUP_EFF_DT_F");
                dto.setChngSupEffDTF(chngSupEffDTF);
                string plateReturnF = _daoImpl.getStringValue(rs, "PLATE_RETURN_F");
                dto.setPlateReturnedF(plateReturnF);
                // Some members are set through properties instead of setter methods; both styles
                // only store the value read from the row.
                dto.PlateReturnDate = _daoImpl.getDateTimeValue(rs, "PLATE_RETURN_DT");
                string tfrPlateType = _daoImpl.getStringValue(rs, "TFR_PLATE_TYPE");
                dto.setTfrPlateType(tfrPlateType);
                string tfrPlateCcYy = _daoImpl.getStringValue(rs, "TFR_PLATE_CCYY");
                dto.setTfrPlateCcYy(tfrPlateCcYy);
                // The transfer-from fleet year and month are read as shorts, while TFR_PLATE_CCYY
                // just above is read as a string.
                short tfrFrmFleetCcYy = _daoImpl.getShortValue(rs, "TFR_FROM_FL_CCYY");
                dto.setTfrFrmFleetCcYy(tfrFrmFleetCcYy);
                short tfrFrmFleetMm = _daoImpl.getShortValue(rs, "TFR_FROM_FL_MM");
                dto.setTfrFrmFleetMm(tfrFrmFleetMm);
                string calrarioF = _daoImpl.getStringValue(rs, "CALRARIO_F");
                dto.setCalrarioF(calrarioF);
                string calrarioTrlF = _daoImpl.getStringValue(rs, "CALRARIO_TRL_F");
                dto.setCalrarioTrlF(calrarioTrlF);
                string safeF = _daoImpl.getStringValue(rs, "SAFE_F");
                dto.setSafeF(safeF);
                string cntyPlateType = _daoImpl.getStringValue(rs, "CNTY_PLATE_TYPE");
                dto.setCntyPlateType(cntyPlateType);
                string newPlateF = _daoImpl.getStringValue(rs, "NEW_PLATE_F");
                dto.setNewPlateF(newPlateF);
                string newStkrF = _daoImpl.getStringValue(rs, "NEW_STKR_F");
                dto.setNewStkrF(newStkrF);
                string personalizedF = _daoImpl.getStringValue(rs, "PERSONALIZED_F");
                dto.setPersonalizedF(personalizedF);
                string mfrmUpdtF = _daoImpl.getStringValue(rs, "MFRM_UPDT_F");
                dto.setMfrmUpdtF(mfrmUpdtF);
                string mfrmPayId = _daoImpl.getStringValue(rs, "MFRM_PAY_ID");
                dto.setMfrmPayId(mfrmPayId);
                string oldMfrmPayId = _daoImpl.getStringValue(rs, "OLD_MFRM_PAY_ID");
                dto.setOldMfrmPayId(oldMfrmPayId);
                string distinctiveTagF = _daoImpl.getStringValue(rs, "DISTINCTIVE_TAG_F");
                dto.setDistinctiveTagF(distinctiveTagF);
                string advalorenF = _daoImpl.getStringValue(rs, "ADVALOREM_F");
                dto.setAdvalorenF(advalorenF);
                string salesTaxF = _daoImpl.getStringValue(rs, "SALES_TAX_F");
                dto.setSalesTaxF(salesTaxF);
                string nonUseF = _daoImpl.getStringValue(rs, "NON_USE_F");
                dto.setNonUseF(nonUseF);
                string citationF = _daoImpl.getStringValue(rs, "CITATION_F");
                dto.setCitationF(citationF);
                string wgtIncrsF = _daoImpl.getStringValue(rs, "WGT_INCRS_F");
                dto.setWgtIncrsF(wgtIncrsF);
                string chngOwnerF = _daoImpl.getStringValue(rs, "CHNG_OWNER_F");
                dto.setChngOwnerF(chngOwnerF);
                string otherDocF = _daoImpl.getStringValue(rs, "OTHER_DOC_F");
                dto.setOtherDocF(otherDocF);
                string vehUsedF = _daoImpl.getStringValue(rs, "VEH_USED_F");
                dto.setVehUsedF(vehUsedF);
                string tfr180DayF = _daoImpl.getStringValue(rs, "TFR_180_DAY_F");
                dto.setTfr180DayF(tfr180DayF);
                string cabCardReturnF = _daoImpl.getStringValue(rs, "CAB_CARD_RETURN_F");
                dto.setCabCardReturnF(cabCardReturnF);
                string tfrPlateNbr = _daoImpl.getStringValue(rs, "TFR_PLATE_NBR");
                dto.setTfrPlateNbr(tfrPlateNbr);
                // The transfer-from account, fleet and supplement numbers are read as int, short
                // and short, the same types as the record's own ACCOUNT_NBR, FL_NBR and SUP_NBR
                // keys.
                int tfrFrmAcNbr = _daoImpl.getIntValue(rs, "TFR_FROM_AC_NBR");
                dto.setTfrFrmAcNbr(tfrFrmAcNbr);
                short tfrFrmFleetNbr = _daoImpl.getShortValue(rs, "TFR_FROM_FL_NBR");
                dto.setTfrFrmFleetNbr(tfrFrmFleetNbr);
                short tfrFrmSupNbr = _daoImpl.getShortValue(rs, "TFR_FROM_SUP_NBR");
                dto.setTfrFrmSupNbr(tfrFrmSupNbr);
                string cntyPlateNbr = _daoImpl.getStringValue(rs, "CNTY_PLATE_NBR");
                dto.setCntyPlateNbr(cntyPlateNbr);
                short tmpAuthDaysNbr = _daoImpl.getShortValue(rs, "TMP_AUTH_DAYS_NBR");
                dto.setTmpAuthDaysNbr(tmpAuthDaysNbr);
                short creditMm = _daoImpl.getShortValue(rs, "CREDIT_MM_NBR");
                dto.setCreditMm(creditMm);
                string srvcTypeInd = _daoImpl.getStringValue(rs, "SRVC_TYPE_IND");
                dto.setSrvcTypeInd(srvcTypeInd);
                string ralrorelSpecialTrkInd = _daoImpl.getStringValue(rs, "RALROREL_SPECIAL_TRK_IND");
                dto.setRalrorelSpecialTrkInd(ralrorelSpecialTrkInd);
                string delReasonInd = _daoImpl.getStringValue(rs, "DEL_REASON_IND");
                dto.setDelReasonInd(delReasonInd);
                string admF = _daoImpl.getStringValue(rs, "ADM_F");
                dto.setAdmF(admF);
                // The supplement effective date and delete date go into DateTime members, not
                // strings.
                DateTime vehSupEffDt = _daoImpl.getDateTimeValue(rs, "VEH_SUP_EFF_DT");
                dto.setVehSupEffDt(vehSupEffDt);
                DateTime delDt = _daoImpl.getDateTimeValue(rs, "DELETE_DT");
                dto.setDelDt(delDt);
                // Audit columns come next: creation and last-update timestamps with the user ids
                // that go with them.
                DateTime createTs = _daoImpl.getDateTimeValue(rs, "CREATE_TS");
                dto.setCreateTs(createTs);
                string createUserId = _daoImpl.getStringValue(rs, "CREATE_USERID");
                dto.setCreateUserId(createUserId);
                DateTime lastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                dto.setLastUpdTs(lastUpdTs);
                string lastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                dto.setLastUpdUserId(lastUpdUserId);
                int seqNo = _daoImpl.getIntValue(rs, "SEQ_NBR");
                dto.setSeqNo(seqNo);
                int regId = _daoImpl.getIntValue(rs, "REG_ID");
                dto.setRegId(regId);
                string mcoF = _daoImpl.getStringValue(rs, "MCO_F");
                dto.setMcoF(mcoF);
                string overrideF = _daoImpl.getStringValue(rs, "OVERRIDE_F");
                dto.setOverrideF(overrideF);
                string moreDocF = _daoImpl.getStringValue(rs, "MORE_DOC_F");
                dto.setMoreDocsF(moreDocF);
                // The MCS_COMMENT column fills the DTO's comments member.
                string comments = _daoImpl.getStringValue(rs, "MCS_COMMENT");
                dto.setComments(comments);
                string shortTermLeaseF = _daoImpl.getStringValue(rs, "SHORT_TERM_LEASE_F");
                // The SHORT_TERM_LEASE_F column is stored through setShortTermLeageFlag.
                dto.setShortTermLeageFlag(shortTermLeaseF);
                dto.setFeeCompInd(_daoImpl.getStringValue(rs, "FEE_COMP_IND"));
                dto.setOtherStatePlateNo(_daoImpl.getStringValue(rs, "OTHER_STATE_PLATE_NBR"));
                dto.setOtherStateExpDate(_daoImpl.getDateTimeValue(rs, "OTHER_STATE_EXP_DT"));
                // BCK_FEE_PENALTY_DT is read as a DateTime and passed to setBackRegExpCcYyMm.
                // REG_EXP_CCYYMM, three lines below, is read as a string.
                dto.setBackRegExpCcYyMm(_daoImpl.getDateTimeValue(rs, "BCK_FEE_PENALTY_DT"));
                // BACK_WEIGHT_Q is read as an int and BACK_MONTH_Q as a short.
                dto.setBackWgt(_daoImpl.getIntValue(rs, "BACK_WEIGHT_Q"));
                dto.setBackMonthQ(_daoImpl.getShortValue(rs, "BACK_MONTH_Q"));
                dto.setRegExpCcYyMm(_daoImpl.getStringValue(rs, "REG_EXP_CCYYMM"));
                dto.setRegMonthQ(_daoImpl.getShortValue(rs, "REG_MONTH_Q"));

                dto.setCntyWgt(_daoImpl.getIntValue(rs, "CNTY_WGT"));
                dto.setTrlFeeInvDate(_daoImpl.getDateTimeValue(rs, "TRL_FEE_INV_DT"));
                dto.setLesseeCustNo(_daoImpl.getStringValue(rs, "LESSEE_CUSTOMER"));
                dto.setLatePenaltyFlag(_daoImpl.getStringValue(rs, "LATE_PEN_F"));

                // From here to the end, every value is assigned directly to a DTO property.
                dto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                dto.ExistingPlateF = _daoImpl.getStringValue(rs, "EXISTING_PLATE_F");
                dto.ExistingPlateNbr = _daoImpl.getStringValue(rs, "EXISTING_PLATE_NBR");
                dto.ForReporting = _daoImpl.getStringValue(rs, "FOR_REPORTING");
                dto.WaiveF = _daoImpl.getStringValue(rs, "WAIVE_F");
                dto.ChargeReplaceVehiclePermitF = _daoImpl.getStringValue(rs, "CHRG_RPL_VEH_PER_IND");
                dto.StickerFeeOverride = _daoImpl.getStringValue(rs, "STKR_FEE_OVERRIDE_F");
                dto.HVUTTyp = _daoImpl.getStringValue(rs, "HVUT_TYPE");
                dto.PltFeeOvrrdF = _daoImpl.getStringValue(rs, "PLATE_FEE_OVERRIDE_F");
                dto.CabCardFeeOvrrdF = _daoImpl.getStringValue(rs, "CAB_CARD_FEE_OVERRIDE_F");
                dto.StkrAssignF = _daoImpl.getStringValue(rs, "STKR_ASSIGN_F");
                dto.TearFeeOvrrd = _daoImpl.getStringValue(rs, "TEMP_AUTH_FEE_OVERRIDE_F");
                dto.CntyUseTaxExempt = _daoImpl.getStringValue(rs, "CNTY_USE_TAX_EXEMPTION_F");
                // Money columns such as TAX_ADJ_AMT and the county credit amounts are read with
                // getDecimalValue, which keeps them as decimals rather than floating-point values.
                dto.TaxAdjAmount = _daoImpl.getDecimalValue(rs, "TAX_ADJ_AMT");
                dto.CountyCreditConsumedAmt = _daoImpl.getDecimalValue(rs, "CNTY_CREDIT_CON_AMT");
                dto.RefundInd = _daoImpl.getStringValue(rs, "REFUND_IND");
                dto.LienHolder = _daoImpl.getStringValue(rs, "LIEN_HOLDER");
                dto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                dto.CNTYCreditAmt = _daoImpl.getDecimalValue(rs, "CNTY_CREDIT_AMT");
                dto.LuggageF = _daoImpl.getStringValue(rs, "LUGGAGE_F");
                dto.HorsePower = _daoImpl.getIntValue(rs, "HORSE_POWER");
                dto.VINOverrideF = _daoImpl.getStringValue(rs, "VIN_OVERRIDE_F");
                dto.LEASEType = _daoImpl.getStringValue(rs, "LEASE_TYPE");
                dto.CntyPlateExpDT = _daoImpl.getDateTimeValue(rs, "CNTY_PLATE_EXP_DT");
                
                // The county state credit, credit consumed and state amounts are three separate
                // decimal columns, each stored as read.
                dto.CntyStateCreditAmt = _daoImpl.getDecimalValue(rs, "CNTY_STATE_CREDIT_AMT");
                dto.CntyStateCreditConAmt = _daoImpl.getDecimalValue(rs, "CNTY_STATE_CREDIT_CON_AMT");
                dto.CntyStateAmt = _daoImpl.getDecimalValue(rs, "CNTY_STATE_AMT");
                
                dto.CntyFee = _daoImpl.getDecimalValue(rs, "CNTY_FEE");

                dto.CalrarioSptruckF = _daoImpl.getStringValue(rs, "CALRARIO_SPTRUCK_F");
                // The PURCH_DT_WITHIN_SUP_EFF_MMYY column is read as a string and stored in
                // ChangePurchaseDateF.
                dto.ChangePurchaseDateF = _daoImpl.getStringValue(rs, "PURCH_DT_WITHIN_SUP_EFF_MMYY");
                
                dto.BaseJurCreditWaiveF = _daoImpl.getStringValue(rs, "BASE_JUR_CREDIT_WAIVE_F");
                // Each fee override flag sits next to its fee amount: the inspection, reinspection
                // and late inspection override flags are strings, and the matching amounts below
                // are decimals.
                dto.InspectionFeeOvrrd = _daoImpl.getStringValue(rs, "VEH_INSP_FEE_AMT_OVERRIDE_F");
                dto.ReInspectionFeeOvrrd = _daoImpl.getStringValue(rs, "VEH_RINS_FEE_AMT_OVERRIDE_F");
                dto.LateInspectionFeeOvrrd = _daoImpl.getStringValue(rs, "VEH_LATE_INSP_FEE_AMT_OVERRIDE_F");
                dto.ParkingFee = _daoImpl.getDecimalValue(rs, "VEH_PARKING_FEE_AMT");
                dto.InspectionFee = _daoImpl.getDecimalValue(rs, "VEH_INSP_FEE_AMT");
                dto.ReInspectionFee = _daoImpl.getDecimalValue(rs, "VEH_RINS_FEE_AMT");
                dto.LateInspectionFee = _daoImpl.getDecimalValue(rs, "VEH_LATE_INSP_FEE_AMT");
                // The ORI_ columns hold a second set of the inspection fee amounts, kept in the
                // Original members apart from the current amounts above.
                dto.OriginalInspectionFee = _daoImpl.getDecimalValue(rs, "ORI_VEH_INSP_FEE_AMT");
                dto.OriginalReInspectionFee = _daoImpl.getDecimalValue(rs, "ORI_VEH_RINS_FEE_AMT");
                dto.OriginalLateInspectionFee = _daoImpl.getDecimalValue(rs, "ORI_VEH_LATE_INSP_FEE_AMT");
                // MLG is the only column in this method read through getLongValue.
                dto.Mileage = _daoImpl.getLongValue(rs, "MLG");
                dto.MileageType = _daoImpl.getStringValue(rs, "MLG_TYPE_IND");
                dto.CountyCode = _daoImpl.getIntValue(rs, "COUNTY_CD");
                dto.HighwayDistCode = _daoImpl.getIntValue(rs, "HIGHWAY_DIST_CD");
                dto.OperationTypeCode = _daoImpl.getStringValue(rs, "OPERATION_TYPE_CD");
                dto.Remanufacture = _daoImpl.getStringValue(rs, "REMANUFACTURE_F");
                dto.ActualDistanceVerified = _daoImpl.getStringValue(rs, "ACTUAL_MLG_VERIFIED_F");
                dto.PermitNo = _daoImpl.getStringValue(rs, "PERMIT_NUMBER");
                // The permit issue date is a DateTime, and the permit credit and credit consumed
                // amounts are decimals.
                dto.PermitIssueDate = _daoImpl.getDateTimeValue(rs, "PERMIT_ISSUE_DATE");
                dto.CreditPermitAmount = _daoImpl.getDecimalValue(rs, "PERMIT_CREDIT_AMT");
                dto.ActualCreditPermitAmount = _daoImpl.getDecimalValue(rs, "PERMIT_CREDIT_CON_AMT");
                dto.PortLocation = _daoImpl.getStringValue(rs, "PORT_LOCATION");
                dto.BadgeNumber = _daoImpl.getStringValue(rs, "BADGE_NBR");
                dto.Mcs150F = _daoImpl.getStringValue(rs, "MCS150_F");
                dto.PrivateDealerF = _daoImpl.getStringValue(rs, "PVT_DEALER_F");
                dto.DealerName = _daoImpl.getStringValue(rs, "DEALER_NAME");
                dto.DealerPlateState = _daoImpl.getStringValue(rs, "DEALER_PLATE_STATE");
                dto.PurchLoc = _daoImpl.getStringValue(rs, "PURCH_LOC");
                
                // The HST_ dealer and number columns are read as ints, and HST_SALES_TYPE_IND and
                // HST_EXEMPTION_CD are read as strings.
                dto.HstSalesTypeInd = _daoImpl.getStringValue(rs, "HST_SALES_TYPE_IND");
                dto.HstNbr = _daoImpl.getIntValue(rs, "HST_NBR");
                dto.HstSellDealerNbr = _daoImpl.getIntValue(rs, "HST_SELL_DEALER_NBR");
                dto.HstSellDealerOvrNbr = _daoImpl.getIntValue(rs, "HST_SELL_DEALER_OVR_NBR");
                dto.HstBuyerDealerNbr = _daoImpl.getIntValue(rs, "HST_BUYER_DEALER_NBR");
                dto.HstBuyerDealerOvrNbr = _daoImpl.getIntValue(rs, "HST_BUYER_DEALER_OVR_NBR");
                dto.HstExemptionCd = _daoImpl.getStringValue(rs, "HST_EXEMPTION_CD");
                dto.TaxableM = _daoImpl.getIntValue(rs, "TAXABLE_M");
                // CHRG_RPL_VEH_STKR_IND is the last column read; any column added to the query
                // must get its own line in this block to reach the DTO.
                dto.ChargeReplaceValueStickerF = _daoImpl.getStringValue(rs, "CHRG_RPL_VEH_STKR_IND");
			}
			// Returns the filled DTO, or null when no reader was passed.
			return dto;
		}


        /* ================= Start... of Fetch Original Vehicle Details ===========
		 * Method to Fetch Vehicle Supplement Original Information
		 * @param accountNbr            int
		 * @param fleetNumber           short
		 * @param fleetExpYear          short
		 * @param fleetExpMonth         short
		 * @param corUid                int
		 * @return CorrectionVehicleSupplementDto[] array of CorrectionVehicleSupplementDto objects
		 */
        public CorrectionVehicleSupplementDto[] fetchVehicleSuppDetails(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, int corUid)
        {
            // Logs entry; the matching exit message is only written when the method returns
            // normally.
            logger.debug("Entering CorrectionOriginalVehicleSupplementDaoSql.fetchVehicleSuppDetails()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            // Collects one DTO per row. Because rsToDto is called only with a non-null reader, the
            // list holds no null entries.
            List<CorrectionVehicleSupplementDto> allDtos = new List<CorrectionVehicleSupplementDto>();

            // These values are used only to build the log message in the catch block. The query
            // itself gets them through the command parameters below.
            Dictionary<string, Object> inputPara = new Dictionary<string, Object>();
            inputPara.Add("accountNbr",accountNbr);
            inputPara.Add("fleetNumber",fleetNumber);
            inputPara.Add("fleetExpYear",fleetExpYear);
            inputPara.Add("fleetExpMonth",fleetExpMonth);
            inputPara.Add("corUid",corUid);

            try
            {
                // The locals start as null so the finally block can skip anything that was never
                // created, for example when getting the connection throws.
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand( conn, SQL_FETCH_CORR_VEHI_SUPPLEMENT_DETAILS);

                // Asks for exactly five parameters, one per input argument. Adding an argument
                // means raising this count and filling the new index.
                IDbDataParameter []parameter = _daoImpl.CreateIDbDataParameter( stmt, 5);
                // Each parameter gets a name ending in _IN and an input value. The names and
                // indexes have to match what the SQL command text expects.
                _daoImpl.PopulateIDbDataParameter(parameter[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(parameter[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(parameter[3], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameter[4], "COR_UID_IN", corUid);
                // The parameters are attached only after all five are filled, and this must happen
                // before ExecuteReader runs.
                _daoImpl.AddRange(stmt, parameter);
                
                
                // Opens a forward-only reader over the result set; zero rows leave the list empty
                // and the method returns an empty array, not null.
                rs = stmt.ExecuteReader();
                // Each Read moves to the next row, and rsToDto then copies that row before the
                // loop moves on again.
                while (rs.Read())
                {                       
                    CorrectionVehicleSupplementDto dto = null;				
                    // Any exception from a column read, such as a missing column or an
                    // unconvertible value, leaves the loop and lands in the catch block below.
                    dto = rsToDto(rs);
                    allDtos.Add( dto );		
                }	
            }
            catch (Exception exp)
            {
                // Logs at fatal level with all five input values serialized, so a failure can be
                // matched to the account, fleet, expiry and correction id that caused it.
                logger.fatal("Exception in  CorrectionOriginalVehicleSupplementDaoSql.fetchVehicleSuppDetails() -Data[" + Utility.Standard.Util.SerializationUtil.GiveStringOfParas(inputPara) + "] Exception @ " + exp);
                // Wraps the error in a plain Exception whose message names this method, keeping
                // the original as the inner exception for callers that need it.
                throw new Exception("SQLException @ " + "CorrectionOriginalVehicleSupplementDaoSql.fetchVehicleSuppDetails() @ " + exp.Message, exp);
            }
            finally
            {                
                // The reader is closed before the connection. Each object is checked for null
                // first, because an early failure can leave some of them unassigned.
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
                // The command is disposed last, after the connection has been closed.
                if (stmt != null) stmt.Dispose();
            }
            // Logs exit only on success; after an exception, control goes from the finally block
            // straight to the caller.
            logger.debug("Exiting CorrectionOriginalVehicleSupplementDaoSql.fetchVehicleSuppDetails()");
            // Returns the rows in the order the reader produced them.
            return allDtos.ToArray();
        }
	    /* =================== End... of Fetch Original Vehicle Details ========== */
    }
}
