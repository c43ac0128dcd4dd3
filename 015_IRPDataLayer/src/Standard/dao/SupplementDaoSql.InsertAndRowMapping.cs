/*
 * Binds a SupplementDto's fields as named command parameters for an insert, and maps a data-reader
 * row back into a SupplementDto. insertSupplement calls setStatement with a null method name to
 * bind 85 parameters onto the SQL_INS_SUP command. searchSupplementsForDual reuses rsToDto to turn
 * the first matching row into a DTO, while getSuppEffDate and getSupplementDetails read one column
 * or a small subset of columns directly. Every database method here opens its own connection
 * through _daoImpl, builds parameters with CreateIDbDataParameter, PopulateIDbDataParameter and
 * AddRange, and closes the connection, reader and command in finally. Failures are logged with the
 * input values and rethrown wrapped in a System.Exception that keeps the original as its inner
 * exception.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;


namespace IRPDataLayer.Standard.Dao
{
    public partial class SupplementDaoSql : BasicDao, SupplementDao
    {
	  /// <summary>
	  /// Binds the DTO onto pStmt as named input parameters, but only when methodName is null; any
	  /// other value returns without adding parameters to the command. The array is created with a
	  /// fixed size of 85 and filled in order through the running index i, so adding or removing a
	  /// PopulateIDbDataParameter call means changing that count to match.
	  /// </summary>
	  private void setStatement(String methodName ,IDbCommand pStmt, SupplementDto supplementDto) 
    {
        // insertSupplement passes null here, and that is what selects this binding branch.
        if (methodName == null) 
        {
                // 85 equals the number of PopulateIDbDataParameter calls that follow, from
                // ACCOUNT_NBR_IN through HUVT_F.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(pStmt,85);
				// i advances once per call, so each value's slot is fixed by the order of these
				// lines, and after the last binding i equals 85.
				int i = 0;
				// The first five values are account, fleet number, fleet expiry year, fleet expiry
				// month and supplement number. These are the same key fields that the lookup
				// methods below bind under the same parameter names.
				_daoImpl.PopulateIDbDataParameter(parameters[i++],"ACCOUNT_NBR_IN",(Object)supplementDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"FL_NBR_IN",(Object)supplementDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"FL_EXP_CCYY_IN",(Object)supplementDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"FL_EXP_MM_IN",(Object)supplementDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"SUP_NBR_IN",(Object)supplementDto.getSuppNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"FINANCIAL_TRANS_IN",(Object)supplementDto.getFinancialTrans());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"BASE_TRL_FEE_M_IN",(Object)supplementDto.getBaseTrlFeeM());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"RPL_FEE_OVR_F_IN",(Object)supplementDto.getRplFeeOverF());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"FIRST_HALF_YR_M_IN",(Object)supplementDto.getFirstHalfYrM());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"SECOND_HALF_YR_M_IN",(Object)supplementDto.getSecondHaldYrM());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"SUP_NBR_XREF_IN",(Object)supplementDto.getSuppNbrXref());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"PENALTY_PERCENT_IN",(Object)supplementDto.getPenaltyPercent());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"MAIL_F_IN",(Object)supplementDto.getMailF());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"BATCH_CRED_F_IN",(Object)supplementDto.getBatchCredF());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"TMP_AUTH_F_IN",(Object)supplementDto.getTempAuthF());
                // Parameter names are passed exactly as written. Some, like MCS150_F here, lack
                // the _IN suffix that most of the earlier names carry.
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"MCS150_F",(Object)supplementDto.getMcs150F());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"FED_VEH_USE_TAX_F_IN",(Object)supplementDto.getFedVehUseTaxF());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"BATCH_FEE_F_IN",(Object)supplementDto.getBatchFeeF());
                // The vehicle count parameters are named VEH_IN, VEH_DEL_IN, VEH_AMEND_IN and
                // VEH_FTF_IN, while rsToDto reads the same fields from VEH_Q, VEH_DEL_Q,
                // VEH_AMEND_Q and VEH_FTF_Q.
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"VEH_IN",(Object)supplementDto.getVehQ());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"VEH_DEL_IN",(Object)supplementDto.getVehDeleteQ());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"VEH_AMEND_IN",(Object)supplementDto.getVehAmendQ());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"MLG_COMMENT_IN",(Object)supplementDto.getMlgComment());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"CROSS_XREF_IN",(Object)supplementDto.getCrossXref());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"RPRNT_COMMENT_IN",(Object)supplementDto.getRprntComment());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"VEH_FTF_IN",(Object)supplementDto.getVehFtfQ());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"ADVALOREM_F_IN",(Object)supplementDto.getAdvarolemF());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"NON_USE_F_IN",(Object)supplementDto.getNonUseF());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"DUES_FEE_OVR_F_IN",(Object)supplementDto.getDuesFeeOverF());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"NONUSE_FEE_OVR_F_IN",(Object)supplementDto.getNonuseFeeOverF());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"DIST_FEE_OVR_F_IN",(Object)supplementDto.getDistFeeOverF());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"PENALTY_OVR_F_IN",(Object)supplementDto.getPenaltyOverF());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"LATEPAY_PEN_OVR_F_IN",(Object)supplementDto.getLatepayPenOverF());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"SESSION_NBR_IN",(Object)supplementDto.getSessionNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"TMP_AUTH_DAYS_NBR_IN",(Object)supplementDto.getTempAuthDaysNbr());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"SUP_TYPE_IND_IN",(Object)supplementDto.getSuppTypeInd());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"SUP_STAT_IND_IN",(Object)supplementDto.getSuppStateInd());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"OLD_CARRIER_TYPE_IND_IN",(Object)supplementDto.getOldCarrierTypeInd());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"OLD_COMMDT_CLASS_IND_IN",(Object)supplementDto.getOldCommdtClassInd());
                // The invoice number is taken from the InvoiceNbrInd field; rsToDto fills that
                // field from the INVOICE_NBR column, not from a column named like this parameter.
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"INV_NBR_IND_IN",(Object)supplementDto.getInvoiceNbrInd());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"SUP_EFF_DT_IN",(Object)supplementDto.getSuppEffDate());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"PAY_RECEIPT_DT_IN",(Object)supplementDto.getPayReceiptDt());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"BILL_RECEIPT_DT_IN",(Object)supplementDto.getBillReceiptD());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"INV_DT_IN",(Object)supplementDto.getInvoiceD());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"PAYMENT_DT_IN",(Object)supplementDto.getPaymentD());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"REMITTED_DT_IN",(Object)supplementDto.getRemmitedD());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"DELIN_LETTER_DT_IN",(Object)supplementDto.getDelinLetterD());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"TVR_ISSUE_DT_IN",(Object)supplementDto.getTvrIssueD());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"CAB_CARD_ISSUE_DT_IN",(Object)supplementDto.getCabCardIssD());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"SHIPMENT_DT_IN",(Object)supplementDto.getShipmentD());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"CREATE_TS_IN",(Object)supplementDto.getCreateTS());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"CREATE_USERID_IN",(Object)supplementDto.getCreateUserId());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"LAST_UPD_TS_IN",(Object)supplementDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"LAST_UPD_USERID_IN",(Object)supplementDto.getLastUpdUserId());
                // The invoice delivery flag is carried in the DTO's Radio field; rsToDto reads it
                // back from INVOICE_DELIVERY_F.
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"INV_DELIVERY_F_IN",(Object)supplementDto.getRadio());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"MANUAL_ADJ_AMT_IN",(Object)supplementDto.getManualAdjAmt());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"MANUAL_ADJ_REASON_IN",(Object)supplementDto.getManualAdjReason());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"FEES_OVERRIDE_REASON_IN",(Object)supplementDto.getFeesOverrideReason());
                // The shipping fee override flag lives in the ShipChk field, and rsToDto mirrors
                // it from SHIP_FEE_OVR_F.
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"SHIP_FEE_OVR_F_IN",(Object)supplementDto.getShipChk());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"PREV_INV_NBR_IN",(Object)supplementDto.getPrevInvNo());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"PREV_INV_DT_IN",(Object)supplementDto.getPrevInvDate());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"UID_IN",(Object)supplementDto.getUId());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"PAY_OPTION_IN",(Object)supplementDto.getPaymentOption());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "APPEAL_F_IN", (Object)supplementDto.getAPPEAL_F());
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "APPEAL_DT_IN", (Object)supplementDto.getAppealDate());
                // From OFFICE_ID onward, most values come from DTO properties rather than getter
                // methods, and most names drop the _IN suffix. CAB_CARD_F_IN and HUVT_F at the end
                // go back to getters.
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"OFFICE_ID",(Object)supplementDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"PICKUP_LOCATION",(Object)supplementDto.PickupLocation);
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"ELEC_DELIVERY_TYPE",(Object)supplementDto.ElecDeliveryType);
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"OVER_LEN_PMT_F",(Object)supplementDto.OverLengthPermit);
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"QUAT_PAY_F",(Object)supplementDto.QuatPaymF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"PWR_ATTORNEY_F",(Object)supplementDto.PwrAttorneyF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"SRVC_LOCATION",(Object)supplementDto.SrvcLocation);
                // REG_SMART_DT is filled from the AAVTSmartDt property. rsToDto uses the same
                // pairing in the other direction.
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"REG_SMART_DT",(Object)supplementDto.AAVTSmartDt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"CNTY_SMART_DT",(Object)supplementDto.CntySmartDt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"SALES_SMART_DT",(Object)supplementDto.SalesSmartDt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"WORKSTATION_ID",(Object)supplementDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"LEASE_CONTRACT_F",(Object)supplementDto.LeaseContractF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"CASH_DR_ID",(Object)supplementDto.CashDrawID);
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"PSC_FORM_F",(Object)supplementDto.PSCForm4);
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"INS_DOC_F",(Object)supplementDto.InsuranceDocument);
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"EXCHG_RATE",(Object)supplementDto.ExchangeRate);
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"ONE_TIME_MAIL_F",(Object)supplementDto.OneTimeMailFlag);
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"PORT_LOCATION",(Object)supplementDto.PortLocation);
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"BADGE_NBR",(Object)supplementDto.BadgeNumber);
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"CAB_CARD_F_IN",(Object)supplementDto.getCabCardF());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "HUVT_F", (object) supplementDto.getHuvtF());
				// The parameters are attached to the command only here, after all 85 slots have
				// been filled.
				_daoImpl.AddRange(pStmt, parameters);
            }
    }
	
	    /// <summary>
	    /// Copies the reader's current row into a new SupplementDto, one column at a time through
	    /// _daoImpl's typed getters. The caller must already have advanced the reader with Read(),
	    /// as searchSupplementsForDual does. A null reader yields null instead of an exception.
	    /// Column names differ from the insert parameter names in places (INVOICE_NBR, UID1,
	    /// VEH_Q), so this mapping and setStatement have to be edited separately.
	    /// </summary>
	    public SupplementDto rsToDto(IDataReader rs)
        {
            logger.debug("entering SuppFeeDaoSql.rsToDto()");
            SupplementDto supp = null;
            if (rs != null)
            {
                supp = new SupplementDto();
                // The integer widths follow the DTO setters: the account number is read as Int32,
                // and the fleet number, expiry year, expiry month and supplement number are read
                // as Int16.
                Int32 accountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                supp.setAccountNbr(accountNbr);
                Int16 fltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                supp.setFltNbr(fltNbr);
                Int16 fltExpCcYy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                supp.setFltExpCcYy(fltExpCcYy);
                Int16 fltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                supp.setFltExpMm(fltExpMm);
                Int16 suppNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
                supp.setSuppNbr(suppNbr);
                // From here on, most columns are passed straight into the setters without a local
                // variable. Decimal getters are used for money and percentage columns, and string
                // getters are used for the single-column flags.
                supp.setFinancialTrans(_daoImpl.getIntValue(rs, "FINANCIAL_TRANS"));
                supp.setBaseTrlFeeM(_daoImpl.getDecimalValue(rs, "BASE_TRL_FEE_M"));
                supp.setRplFeeOverF(_daoImpl.getStringValue(rs, "RPL_FEE_OVR_F"));
                supp.setFirstHalfYrM(_daoImpl.getDecimalValue(rs, "FIRST_HALF_YR_M"));
                supp.setSecondHaldYrM(_daoImpl.getDecimalValue(rs, "SECOND_HALF_YR_M"));
                supp.setSuppNbrXref(_daoImpl.getShortValue(rs, "SUP_NBR_XREF"));
                supp.setPenaltyPercent(_daoImpl.getDecimalValue(rs, "PENALTY_PERCENT"));
                supp.setMailF(_daoImpl.getStringValue(rs, "MAIL_F"));
                supp.setBatchCredF(_daoImpl.getStringValue(rs, "BATCH_CRED_F"));
                supp.setTempAuthF(_daoImpl.getStringValue(rs, "TMP_AUTH_F"));
                supp.setMcs150F(_daoImpl.getStringValue(rs, "MCS150_F"));
                supp.setFedVehUseTaxF(_daoImpl.getStringValue(rs, "FED_VEH_USE_TAX_F"));
                supp.setBatchFeeF(_daoImpl.getStringValue(rs, "BATCH_FEE_F"));
                supp.setVehQ(_daoImpl.getShortValue(rs, "VEH_Q"));
                supp.setVehDeleteQ(_daoImpl.getShortValue(rs, "VEH_DEL_Q"));
                supp.setVehAmendQ(_daoImpl.getShortValue(rs, "VEH_AMEND_Q"));
                supp.setMlgComment(_daoImpl.getStringValue(rs, "MLG_COMMENT"));
                supp.setCrossXref(_daoImpl.getIntValue(rs, "CROSS_XREF"));
                supp.setRprntComment(_daoImpl.getStringValue(rs, "RPRNT_COMMENT"));
                supp.setVehFtfQ(_daoImpl.getShortValue(rs, "VEH_FTF_Q"));
                supp.setAdvarolemF(_daoImpl.getStringValue(rs, "ADVALOREM_F"));
                supp.setNonUseF(_daoImpl.getStringValue(rs, "NON_USE_F"));
                supp.setDuesFeeOverF(_daoImpl.getStringValue(rs, "DUES_FEE_OVR_F"));
                supp.setNonuseFeeOverF(_daoImpl.getStringValue(rs, "NONUSE_FEE_OVR_F"));
                supp.setDistFeeOverF(_daoImpl.getStringValue(rs, "DIST_FEE_OVR_F"));
                supp.setPenaltyOverF(_daoImpl.getStringValue(rs, "PENALTY_OVR_F"));
                supp.setLatepayPenOverF(_daoImpl.getStringValue(rs, "LATEPAY_PEN_OVR_F"));
                // The session number is the value that getSupplementDetails later uses as its only
                // lookup key.
                Int32 sessionNbr = _daoImpl.getIntValue(rs, "SESSION_NBR");
                supp.setSessionNbr(sessionNbr);
              
                supp.setTempAuthDaysNbr(_daoImpl.getShortValue(rs, "TMP_AUTH_DAYS_NBR"));
                String suppType = _daoImpl.getStringValue(rs, "SUP_TYPE_IND");
                supp.setSuppTypeInd(suppType);
                String suppState = _daoImpl.getStringValue(rs, "SUP_STAT_IND");
                supp.setSuppStateInd(suppState);
                supp.setOldCarrierTypeInd(_daoImpl.getStringValue(rs, "OLD_CARRIER_TYPE_IND"));
                supp.setOldCommdtClassInd(_daoImpl.getStringValue(rs, "OLD_COMMDT_CLASS_IND"));
                // The INVOICE_NBR column fills the InvoiceNbrInd field, which setStatement binds
                // as INV_NBR_IND_IN.
                supp.setInvoiceNbrInd(_daoImpl.getIntValue(rs, "INVOICE_NBR"));
                // All date and timestamp columns go through getDateTimeValue into DateTime fields.
                DateTime suppEffDt = _daoImpl.getDateTimeValue(rs, "SUP_EFF_DT");
                supp.setSuppEffDate(suppEffDt);
                supp.setPayReceiptDt(_daoImpl.getDateTimeValue(rs, "PAY_RECEIPT_DT"));
                supp.setBillReceiptD(_daoImpl.getDateTimeValue(rs, "BILL_RECEIPT_DT"));
                supp.setInvoiceD(_daoImpl.getDateTimeValue(rs, "INVOICE_DT"));
                supp.setPaymentD(_daoImpl.getDateTimeValue(rs, "PAYMENT_DT"));
                supp.setRemmitedD(_daoImpl.getDateTimeValue(rs, "REMITTED_DT"));
                supp.setDelinLetterD(_daoImpl.getDateTimeValue(rs, "DELIN_LETTER_DT"));
                supp.setTvrIssueD(_daoImpl.getDateTimeValue(rs, "TVR_ISSUE_DT"));
                supp.setCabCardIssD(_daoImpl.getDateTimeValue(rs, "CAB_CARD_ISSUE_DT"));
                supp.setShipmentD(_daoImpl.getDateTimeValue(rs, "SHIPMENT_DT"));
                supp.setCreateTS(_daoImpl.getDateTimeValue(rs, "CREATE_TS"));
                supp.setCreateUserId(_daoImpl.getStringValue(rs, "CREATE_USERID"));
                supp.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                supp.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                // INVOICE_DELIVERY_F fills the Radio field, the counterpart of INV_DELIVERY_F_IN
                // on insert.
                supp.setRadio(_daoImpl.getStringValue(rs, "INVOICE_DELIVERY_F"));
                supp.setManualAdjAmt(_daoImpl.getDecimalValue(rs, "MANUAL_ADJ_AMT"));
                supp.setManualAdjReason(_daoImpl.getStringValue(rs, "MANUAL_ADJ_REASON"));
                supp.setFeesOverrideReason(_daoImpl.getStringValue(rs, "FEES_OVERRIDE_REASON"));
                supp.setShipChk(_daoImpl.getStringValue(rs, "SHIP_FEE_OVR_F"));
                supp.setPrevInvNo(_daoImpl.getIntValue(rs, "PREV_INVOICE_NBR"));
                supp.setPrevInvDate(_daoImpl.getDateTimeValue(rs, "PREV_INVOICE_DT"));
                // The UID field is read from a column named UID1, not UID.
                supp.setUId(_daoImpl.getIntValue(rs, "UID1"));
                supp.setPaymentOption(_daoImpl.getStringValue(rs, "PAY_OPTION"));
                supp.setAPPEAL_F(_daoImpl.getStringValue(rs, "APPEAL_F"));
                supp.setAppealDate(_daoImpl.getDateTimeValue(rs, "APPEAL_DT"));
                // From OFFICE_ID on, values are assigned to DTO properties directly instead of
                // through setter methods, matching the property reads in setStatement.
                supp.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                supp.PickupLocation = _daoImpl.getStringValue(rs, "PICKUP_LOCATION");
                supp.ElecDeliveryType = _daoImpl.getStringValue(rs, "ELEC_DELIVERY_TYPE");
                supp.OverLengthPermit = _daoImpl.getStringValue(rs, "OVER_LEN_PMT_F");
                supp.QuatPaymF = _daoImpl.getStringValue(rs, "QUAT_PAY_F");
                supp.PwrAttorneyF = _daoImpl.getStringValue(rs, "PWR_ATTORNEY_F");
                supp.SrvcLocation = _daoImpl.getStringValue(rs, "SRVC_LOCATION");
                supp.AAVTSmartDt = _daoImpl.getDateTimeValue(rs, "REG_SMART_DT");
                supp.CntySmartDt = _daoImpl.getDateTimeValue(rs, "CNTY_SMART_DT");
                supp.SalesSmartDt = _daoImpl.getDateTimeValue(rs, "SALES_SMART_DT");
                supp.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                // BUS_DT and EXTRACT_SMART_DT are read here but have no matching parameter in
                // setStatement. As a result, insertSupplement does not bind BusinessDt or
                // ExtractSmartDt from the DTO.
                supp.BusinessDt = _daoImpl.getDateTimeValue(rs, "BUS_DT");
                supp.ExtractSmartDt = _daoImpl.getDateTimeValue(rs, "EXTRACT_SMART_DT");
                supp.LeaseContractF = _daoImpl.getStringValue(rs, "LEASE_CONTRACT_F");
                // CashDrawID is read as an integer, while most of the neighbouring fields are
                // strings.
                supp.CashDrawID = _daoImpl.getIntValue(rs, "CASH_DR_ID");
                supp.PSCForm4 = _daoImpl.getStringValue(rs, "PSC_FORM_F");
                supp.InsuranceDocument = _daoImpl.getStringValue(rs, "INS_DOC_F");
                supp.ExchangeRate = _daoImpl.getDecimalValue(rs, "EXCHG_RATE");
                supp.OneTimeMailFlag = _daoImpl.getStringValue(rs, "ONE_TIME_MAIL_F");
                supp.PortLocation = _daoImpl.getStringValue(rs, "PORT_LOCATION");
                supp.BadgeNumber = _daoImpl.getStringValue(rs, "BADGE_NBR");
                supp.setCabCardF(_daoImpl.getStringValue(rs, "CAB_CARD_F"));
                supp.setHuvtF(_daoImpl.getStringValue(rs, "HUVT_F"));
            }         
            logger.debug("entering SuppFeeDaoSql.rsToDto()");
            // The result is null only when rs was null. Otherwise, every field assigned above has
            // been set from the current row.
            return supp;
        }

        /**
	  * The following method is used to insert to insert a Supplement
	  * 
	  * @param supplementDto
	  */
        public void insertSupplement(SupplementDto supplementDto) 
        {
            logger.debug("Entering SupplementDaoSql.insertSupplement()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            try 
            {
                // Each call gets its own connection from _daoImpl and closes it in finally, so
                // this insert does not share a connection with the other methods in this class.
                conn = this._daoImpl.getDatabaseConnection();
                stmt = this._daoImpl.CreateIDbCommand(conn, SQL_INS_SUP);
                // Passing null as the method name selects the full 85-parameter binding in
                // setStatement; the command has no parameters until this call returns.
                this.setStatement(null ,stmt, supplementDto);
                // The affected-row count from ExecuteNonQuery is not checked, so success is
                // signalled only by the absence of an exception.
                stmt.ExecuteNonQuery();
            } 
            catch (System.Exception exe) 
            {
                // The whole DTO is serialized into the log through
                // SerializationUtil.InvokeMethods, so the values of the failing row are recorded.
                // The exception is then wrapped with the original kept as InnerException, so
                // callers receive System.Exception rather than a provider-specific type.
                logger.fatal("Exception in  SupplementDaoSql.insertSupplement()-Data[" + SerializationUtil.InvokeMethods(supplementDto) + "] Exception @ " + exe.Message, exe);
	           throw new System.Exception("Exception @ SupplementDaoSql.insertSupplement() @ " + exe.Message, exe);
            } 
            finally 
            {
                // This cleanup runs whether the insert succeeded or threw, releasing the
                // connection and disposing of the command.
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("Exiting SupplementDaoSql.insertSupplement()");
        }
		
		/// <summary>
		/// Looks up a supplement by account number, fleet number, and fleet expiry year and month.
		/// The first row returned is mapped through rsToDto into a full DTO, and the result is null
		/// when the query returns no rows.
		/// </summary>
		public SupplementDto searchSupplementsForDual(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_mm, short supp_no) 
        {
            logger.debug("entering SupplementDaoSql.searchSupplementsForDual()");
            SupplementDto sup = null;

            IDbConnection conn = null;
            IDbCommand pstmt = null;
            IDataReader rs = null;
            
            // hMap holds the arguments only so they can be written to the failure log; the
            // parameters themselves are bound separately below.
            Dictionary<String, Object> hMap = new Dictionary<String, Object>();
            hMap.Add("account_nbr", account_nbr);
            hMap.Add("fleet_no", fleet_no);
            hMap.Add("fleet_exp_ccyy", fleet_exp_ccyy);
            hMap.Add("fleet_exp_mm", fleet_exp_mm);
            hMap.Add("supp_no", supp_no);

            try 
            {
                conn = this._daoImpl.getDatabaseConnection();
                pstmt = this._daoImpl.CreateIDbCommand(conn, SQL_FETCH_SUPPLEMENT_FOR_DUAL);
                // Four slots are created and filled by index 0 to 3, using the same parameter
                // names that setStatement uses for these key fields.
                IDbDataParameter[] Parameter = _daoImpl.CreateIDbDataParameter(pstmt, 4);
                _daoImpl.PopulateIDbDataParameter(Parameter[0], "ACCOUNT_NBR_IN", account_nbr);
                _daoImpl.PopulateIDbDataParameter(Parameter[1], "FL_NBR_IN", fleet_no);
                _daoImpl.PopulateIDbDataParameter(Parameter[2], "FL_EXP_CCYY_IN", fleet_exp_ccyy);
                _daoImpl.PopulateIDbDataParameter(Parameter[3], "FL_EXP_MM_IN", fleet_exp_mm);
                _daoImpl.AddRange(pstmt, Parameter);
                rs = pstmt.ExecuteReader();
                // Only the first row is read; any further rows the query returns are ignored.
                if (rs.Read()) 
                {
                    sup = this.rsToDto(rs);
                }
            } 
            catch (System.Exception exe) 
            {
                // The argument map is turned into text for the log before the exception is wrapped
                // and rethrown.
                logger.fatal("Exception in  SupplementDaoSql.searchSupplementsForDual() -Data[" + SerializationUtil.GiveStringOfParas(hMap) + "]  Exception @ " + exe);
	            throw new System.Exception("Exception @ SupplementDaoSql.searchSupplementsForDual() @ " + exe.Message, exe);
            } 
            finally 
            {
                // The connection, reader and command are released here on both the success and
                // failure paths.
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (pstmt != null) pstmt.Dispose();
            }

            logger.debug("exiting SupplementDaoSql.searchSupplementsForDual()");
            return sup;
        }
		/// <summary>
		/// Returns the SUP_EFF_DT value of the supplement identified by the five key values. When
		/// no row matches, it returns DateTime.MinValue, so callers test for MinValue instead of
		/// null.
		/// </summary>
		public DateTime getSuppEffDate(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo) 
        {
            logger.debug("entering SupplementDaoSql.getSuppEffDate()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            // DateTime cannot be null, so MinValue is the value left in place when the reader
            // returns no row.
            DateTime suppEffDate = DateTime.MinValue;

            // These values appear only in the failure log message.
            Dictionary<String, Object> hMap = new Dictionary<String, Object>();
            hMap.Add("accountNo", accountNo);
            hMap.Add("fleetNo", fleetNo);
            hMap.Add("fleetExpYear", fleetExpYear);
            hMap.Add("fleetExpMonth", fleetExpMonth);
            hMap.Add("suppNo", suppNo);

            try 
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SUPP_EFF_DATE);
                // Five slots are created and filled by index 0 to 4 below, so the count passed
                // here must stay equal to the number of bindings.
                IDbDataParameter[] Parameter = _daoImpl.CreateIDbDataParameter(stmt, 5);

                _daoImpl.PopulateIDbDataParameter(Parameter[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(Parameter[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(Parameter[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(Parameter[3], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(Parameter[4], "SUP_NBR_IN", suppNo);
                _daoImpl.AddRange(stmt, Parameter);

                rs = stmt.ExecuteReader();
                if (rs.Read()) 
                {
                    // Only the first row's value is kept, even if the query returns more than one
                    // row.
                    suppEffDate = this._daoImpl.getDateTimeValue(rs, "SUP_EFF_DT");
                }
            } 
            catch (System.Exception exe) 
            {
                logger.fatal("Exception occured in SupplementDaoSql.getSuppEffDate()-Data[" + SerializationUtil.GiveStringOfParas(hMap) + "] " + exe);
                // The wrapped exception keeps the original as InnerException, matching the pattern
                // used by the other methods here.
                throw new System.Exception("Exception @ SupplementDaoSql.getSuppEffDate() @ " + exe.Message, exe);
            } 
            finally 
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }
            logger.debug("exiting SupplementDaoSql.getSuppEffDate()");
            return suppEffDate;
        }
		
        /// <summary>
        /// getSupplementDetails
        /// </summary>
        /// <param name="SessionNo"></param>
        /// <returns></returns>
        public SupplementDto getSupplementDetails(int SessionNo)
        {
            // Fetches a supplement by session number but fills only the key fields, the type and
            // state indicators, and the session number; every other DTO field stays at its
            // default. The result is null when no row matches.
            SupplementDto sup = null;
            IDataReader rs = null;
            IDbConnection conn = null;
            IDbCommand pstmt = null;
            logger.debug("Extering SupplementDao.getSupplementDetails()");

            Dictionary<String, Object> hMap = new Dictionary<string, object>();
            // The session number is stored for the failure log only.
            hMap.Add("SessionNo", SessionNo);

            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                pstmt = this._daoImpl.CreateIDbCommand(conn,SQL_GET_SUPPLEMENT_DTLS);
                // A single parameter, SESSION_NBR_IN, is the whole filter for this query.
                IDbDataParameter[] Parameter = _daoImpl.CreateIDbDataParameter(pstmt, 1);
                _daoImpl.PopulateIDbDataParameter(Parameter[0], "SESSION_NBR_IN", SessionNo);
                _daoImpl.AddRange(pstmt, Parameter);
                rs = pstmt.ExecuteReader();
                // Only the first row is used; if several supplements share the session number, the
                // rest are ignored.
                if (rs.Read())
                {
                    // rsToDto is not used here, so this query only needs to return the eight
                    // columns read below rather than the full set rsToDto reads.
                    sup = new SupplementDto();
                    sup.setAccountNbr(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                    sup.setFltNbr(_daoImpl.getShortValue(rs, "FL_NBR"));
                    sup.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                    sup.setFltExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                    sup.setSuppNbr(_daoImpl.getShortValue(rs, "SUP_NBR"));
                    sup.setSuppTypeInd(_daoImpl.getStringValue(rs, "SUP_TYPE_IND"));
                    sup.setSuppStateInd(_daoImpl.getStringValue(rs, "SUP_STAT_IND"));
                    sup.setSessionNbr(_daoImpl.getIntValue(rs, "SESSION_NBR"));
                }
            }
            catch (System.Exception exception)
            {
                // The session number is logged along with the exception before the exception is
                // wrapped and rethrown.
                logger.fatal("Exception occured at SupplementDao.getSupplementDetails()-Data[" + SerializationUtil.GiveStringOfParas(hMap) + "] @ " + exception);
                throw new System.Exception("Exception @ SupplementDaoSql.getSupplementDetails() @ " + exception.Message, exception);
            }
            finally
            {
                // The same cleanup as the other methods runs here, on both the success and failure
                // paths.
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (pstmt != null) pstmt.Dispose();
            }
            logger.debug("Exiting SupplementDao.getSupplementDetails()");
            // Callers should check for null before reading the DTO, because no matching session
            // yields null.
            return sup;
        }
    }
}
