/*
 * Builds one invoice PDF for the fleet supplement named in the session context. It loads the
 * fleet, supplement, invoice, address, comments, fee rows and vehicle fees through the class's
 * query services and DAOs, then sums them into fee categories and jurisdiction totals. The results
 * go as one row per table into a DataSet whose schema is read from CrystalReport.xsd. appUtil
 * renders that DataSet to PDF with a French or default template, after which the file is printed
 * and its page count and path are added to the caller's counter and the class's file list. Along
 * the way it overwrites the instance fields _fleetDto, _supplementDto, _entInvoiceDto and
 * _accountDto, so later code sees this supplement's data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
		/// <summary>
		/// Returns the full path of the written PDF and adds its page count to totalNoOfPage.
		/// latePaymentPenalty and lateRenewalRegistration replace the summed LPP and LRR fees only
		/// for state "I" supplements and only when they are nonzero. Each SuppTypeFees entry has
		/// the form "CODE,amount" and overrides one of six fee categories.
		/// </summary>
		public String generateInvoiceReport(SessionContext context, ref int totalNoOfPage, Boolean secondHalfInvoice, decimal latePaymentPenalty, decimal lateRenewalRegistration, String[] SuppTypeFees, Boolean isDisplayPageNbr = true)
		{
			// total collects every administrative fee category plus the manual adjustment. It
			// feeds totalRegFee and firstHalfYrM, and it stays 0 when the fleet has no fee rows.
			decimal total = 0.00M;
			decimal baseJurRegFee = 0.0M;
            decimal baseJurCrAmt = 0.0M;
            decimal baseJurNetDue = 0.0M;
            decimal foreignJurAmtDue = 0.0M;
            decimal foreignJurCrAmt = 0.0M;
            decimal foreignNetDue = 0.0M;
            decimal totalRegFee = 0.0M;
            decimal otherAdminFees = 0.0M;
            decimal totalCrAmt = 0.0M;
            decimal totalDue = 0.0M;
            string suppTypeDescEntryTablef = "";
            decimal totalCrAmtCAD = 0.00M;
			decimal totalCrAmtUSD = 0.00M;
			decimal cabCardFee = 0.00M;
			decimal vehRelFee = 0.00M;
			decimal transferFee = 0.00M;
			decimal lateVehRegFee = 0.00M;
			decimal lateRenewFee = 0.00M;
			decimal latePayPenalty = 0.00M;
			decimal administrationFee = 0.00M;
			decimal penalty10 = 0.00M;
			decimal administrationFee2 = 0.00M;
			decimal dfcc = 0.00M;
			decimal tolls407 = 0.00M;
			decimal manAdjAmt = 0.00M;
			decimal replacePermitFee = 0.00M;
			decimal replaceVehTagFee = 0.00M;
			decimal hst1 = 0.00M;
			decimal hst8 = 0.00M;
			decimal rst13 = 0.00M;
			decimal replacePlateFee = 0.00M;
			decimal checkAmount = 0.00M;
			decimal penalty10USD = 0.00M;
			decimal adminFee = 0.00M;
			decimal legalStatementCarriers = 0.00M;
			decimal certifiedChequeAcceptancePolicy = 0.00M;

			decimal fleetUnpaidAmtUSD = 0.0M;

			decimal foreignJurRegFeeUSD = 0.0M;
			decimal foreignJurCrAmtUSD = 0.0M;
			decimal foreignNetDueUSD = 0.0M;
			decimal totalRegFeeUSD = 0.0M;

			decimal admFee = 0.0M;
			decimal amtpaid = 0.0M;
			decimal amtpaidUS = 0.0M;
			VehicleSupplementDto[] reportVehSuppData = null;
			string commentList = "";
			// The context supplies the composite key used by every lookup below. aSuppNbr1 starts
			// equal to aSuppNbr and is only used for the bus count.
			int aAcctNbr = Convert.ToInt32(context.getAccountNumber());
			short aFleetNbr = context.getFleetNumber();
			short aSuppNbr = context.getSupplementNbr();
			short aFltExpCcYy = context.getFleetExpCcYy();
			short aFleetExpMm = context.getFleetExpMm();
			short aSuppNbr1 = context.getSupplementNbr();
			String[] supptype = null;

			// The output folder is created up front so the export step has somewhere to write.
			string InvoicepdfReportFilePath = Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath;
			if (!Directory.Exists(InvoicepdfReportFilePath)) {
			  Directory.CreateDirectory(InvoicepdfReportFilePath);
			}

			// The second-resolution timestamp in the file name keeps reruns for the same
			// supplement from reusing a name, unless two runs fall in the same second.
			string dateTimeString = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");

			try {

				// The supplement is fetched only when the fleet exists. Its key uses the fleet's
				// stored expiry month rather than the month from the context.
				_fleetDto = _iFleetQueryService.getFleet(aAcctNbr, aFleetNbr, aFltExpCcYy, aFleetExpMm);

				if (_fleetDto != null) {
				  this._supplementDto = _iSupplementQueryService.getSupplement(aAcctNbr, aFleetNbr, aFltExpCcYy, _fleetDto.getFltExpMonth(), aSuppNbr);
				}

				if (_supplementDto != null)
				{
					// Invoice details are looked up by the supplement's invoice number indicator.
					this._entInvoiceDto = this._entInvoiceDao.fetchInvDtls(this._supplementDto.getInvoiceNbrInd(), "");

					// For SHP supplements the bus count below uses the cross-referenced supplement
					// number instead of the current one.
					if (StringUtil.equalsIgnoreCase(_supplementDto.getSuppTypeInd(), "SHP"))
					{
						aSuppNbr1 = _supplementDto.getSuppNbrXref();
					}
				}

				if (_supplementDto != null) {
				  reportVehSuppData = _iVehicleQueryService.fetchVehicleSuppDetails(_supplementDto.getAccountNbr(), _supplementDto.getFltNbr(), _supplementDto.getFltExpCcYy(), _supplementDto.getFltExpMm(), _supplementDto.getSuppNbr());
				}

				commentList = _supplementDto.getRprntComment();

				// The supplement type description is taken from TableF when the fleet's credential
				// language is French and from TableE otherwise.
				CodeTableDto suppCodeTableDto1 = _iBillingQueryService.getCodeTableDesc("SUPPTYPE", _supplementDto.getSuppTypeInd());

				if (suppCodeTableDto1 != null) {
				  suppTypeDescEntryTablef = StringUtil.equalsIgnoreCase(this._fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH) ? suppCodeTableDto1.TableF : suppCodeTableDto1.TableE;
				}

				// Counts the registration months from the effective month through the expiry
				// month, inclusive. For example, expiry 2025 month 3 with effective month 7 of
				// 2024 gives otherReg = 12 and otherReg1 = 3 + 13 - 7 = 9, which covers July
				// through March.
				int otherReg = (_fleetDto.getFltExpYear() - Convert.ToInt16(_supplementDto.getSuppEffDate().ToString("yyyy"))) * 12;
				int otherReg1 = Convert.ToInt32(_fleetDto.getFltExpMonth() + (otherReg + 1) - Convert.ToInt16(_supplementDto.getSuppEffDate().ToString("MM")));

				// pCount fills NoPowerVehicle.
				int pCount = _vehicleSupplementDao.fetchVehicleSuppCount(aAcctNbr, aFleetNbr, aFltExpCcYy,
						_fleetDto.getFltExpMonth(), _supplementDto.getSuppNbr());

				// The vehicle-type filter always holds AXF and adds DEV for RWC supplements.
				// Together with supplement type "BS" it produces the NoBuses count.
				List<string> vehType = new List<string>();
				vehType.Add("AXF");
				if (StringUtil.equalsIgnoreCaseOr(_supplementDto.getSuppTypeInd(), "RWC"))
				{
					vehType.Add("DEV");
				}
				supptype = new String[] { "BS" };
				int cnt = _vehicleSupplementDao.fetchVehicleSuppCountInv(aAcctNbr, aFleetNbr, aFltExpCcYy, _fleetDto.getFltExpMonth(),
						aSuppNbr1, vehType, null, null, supptype);

				String addr2 = string.Empty;
				String addr3 = string.Empty;
				String addr4 = string.Empty;

				// Tries the "M" address first and falls back to "P". If neither exists, all three
				// mailing lines stay empty.
				AddressDto addressDto = _addressDao.getAddress(aAcctNbr, "M", "I", aFleetNbr, aFltExpCcYy);

				if (addressDto == null) {
				  addressDto = _addressDao.getAddress(aAcctNbr, "P", "I", aFleetNbr, aFltExpCcYy);
				}

				if (addressDto != null) {
				  addr2 = addressDto.Line1;

				  if (addressDto.Line2 == null || addressDto.Line2 == "") {
					addr3 = addressDto.CityDesc + "  " + addressDto.JUR + "  " + StringUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
					addr4 = "";
				  }
				  else {
					addr3 = addressDto.Line2.Trim();
					addr4 = addressDto.CityDesc + "  " + addressDto.JUR + "  " + StringUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
				  }
				}

				string checkType = string.Empty;
				// checkType, not suppTypeDescEntryTablef, is the value written to the SuppType
				// column.
				CodeTableDto suppCodeTableDto = _iBillingQueryService.getCodeTableDesc("SUPPTYPE", _supplementDto.getSuppTypeInd());
				if (suppCodeTableDto != null) {
				  checkType = StringUtil.equalsIgnoreCase(this._fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH) ? suppCodeTableDto.TableF : suppCodeTableDto.TableE;
				}

				// Two escrow credit lookups for the IRP area are made with the same status and an
				// empty queue list. The CIISC id gives the CAD credit list and the UIISC id gives
				// the USD list, and only the first element of each is shown.
				List<MvCustCrEscrowDto> ccList = new List<MvCustCrEscrowDto>();
				List<string> appIdList = new List<string>();
				List<string> appIdUIList = new List<string>();
                List<string> areaIdList = new List<string>();
                List<int> processingQueueIdList = new List<int>();
				appIdList.Add("CIISC"); // Canada outbound
                appIdUIList.Add("UIISC"); //US outbound
                areaIdList.Add("IRP");
				ccList = _iBillingQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(aAcctNbr, areaIdList, processingQueueIdList, appIdList, Constants.paymentStatusInd.AVIALABLE, true);

                List<MvCustCrEscrowDto> ccListUSD = _iBillingQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(aAcctNbr, areaIdList, processingQueueIdList, appIdUIList, Constants.paymentStatusInd.AVIALABLE, true);

                DataSet ds = new DataSet();
				// The DataTable names and column names used below must match this schema file. A
				// missing table makes the lookups return null and the row creation then fails.
				ds.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));

				DataTable dtFleetInfo = ds.Tables["FleetInfo"];
				DataRow drFleetInfo = dtFleetInfo.NewRow();

				DataTable dtAccInfo = ds.Tables["AccountInfo"];
				DataRow drAccInfo = dtAccInfo.NewRow();

				DataTable dtInvoice = ds.Tables["InvoiceInfo"];
				DataRow dr4 = dtInvoice.NewRow();

				DataTable dtJur = ds.Tables["JurInfo"];
				DataRow drJur = dtJur.NewRow();

				DataTable dtfees = ds.Tables["FeesInfo"];
				DataRow dr3 = dtfees.NewRow();

				DataTable dtComment = ds.Tables["Comment"];

				// Numbers are zero-padded for display, so fleet 7 becomes "007" and the RIN
				// becomes nine digits.
				drFleetInfo["FleetNo"] = _fleetDto.getFleetNbr().ToString("000");
				drFleetInfo["FlRin"] = _fleetDto.FlFleetRin.ToString("000000000");
				drFleetInfo["SuppNo"] = this._supplementDto.getSuppNbr();

				// The DateTime constructor throws if the stored year, month and day are not a
				// valid date. That exception ends in the catch block below.
				DateTime invoiceDt = new DateTime(_fleetDto.getFltExpYear(), _fleetDto.getFltExpMonth(), _fleetDto.getFltExpDay());

				drFleetInfo["FleetExpDt"] = StringUtil.DateToString(invoiceDt);
				drFleetInfo["SuppEffDate"] = StringUtil.DateToString(this._supplementDto.getSuppEffDate());


				drFleetInfo["RegName"] = this._fleetDto.getRegistrationName();

				// When the stored exchange rate is exactly zero, BaseTrlFeeM is written in its
				// place.
				drFleetInfo["ExchangeRate"] = (_supplementDto.ExchangeRate == 0.000000M && StringUtil.isNotBlank(_supplementDto.BaseTrlFeeM.ToString()) ? _supplementDto.BaseTrlFeeM : _supplementDto.ExchangeRate);

				drFleetInfo["SuppType"] = checkType;
				drFleetInfo["NumberRegMonths"] = otherReg1;
				drFleetInfo["NoPowerVehicle"] = pCount;
				drFleetInfo["NoBuses"] = cnt;
				drFleetInfo["RegYear"] = context.getFleetExpCcYy();
				drFleetInfo["OfficeId"] = _entInvoiceDto.OfficeId;
				dtFleetInfo.Rows.Add(drFleetInfo);

				dr4["InvoiceNo"] = _entInvoiceDto.getInvoiceNo();
				dr4["InvoiceDt"] = StringUtil.DateToString(_entInvoiceDto.getInvoiceDt());
				// The quarterly-payment flag is written as its YES&NO code description in the
				// user's language.
				dr4["IsQuaterlyPay"] = _iCodeTableQueryService.getCodeTableDesc("YES&NO", _supplementDto.QuatPaymF, context.UserLanguagePref);
				dtInvoice.Rows.Add(dr4);
				drAccInfo["AccountInfoCan"] = _fleetDto.getAccountNbr();
				drAccInfo["DBAName"] = _fleetDto.getDba();
				drAccInfo["MailingAddr1"] = addr2;
				drAccInfo["MailingAddr2"] = addr3;
				drAccInfo["MailingAddr3"] = addr4;
				dtAccInfo.Rows.Add(drAccInfo);


				// JurInfo gets one empty row so the report sees a non-empty table.
				dtJur.Rows.Add(drJur);

				int cmmtCdSeqNbr = -1;
				int msgCdSeqNbr = -1;

				List<CommentDtoVO> commentVOs = _iCommentQueryService.getCommentDtosForIRP(context, msgCdSeqNbr, "INV", cmmtCdSeqNbr);


				// Each IRP invoice comment becomes its own row in the Comment table, in the order
				// the service returns them.
				foreach (CommentDtoVO commentdto in commentVOs)
				{
					DataRow drComment = dtComment.NewRow();
					drComment["Comment"] = commentdto.CommentTxt.ToString();
					dtComment.Rows.Add(drComment);
				}

				if (_fleetDto != null) {
				  SuppFeeDto[] feeDto = null;
				  // Each fee row's trimmed type code sends its amount to one bucket, and rows with
				  // the same code add up. RTG/RTN and ADM/APL/APR are matched ignoring case, while
				  // the other codes need an exact match. Any unmatched code goes to
				  // otherAdminFees.
				  feeDto = _iBillingQueryService.getSuppFeeFor(aAcctNbr, aFleetNbr, aFltExpCcYy, _fleetDto.getFltExpMonth(), aSuppNbr);

				  if (feeDto != null) {
					for (int cnt1 = 0; cnt1 < feeDto.Length; cnt1++) {
					  if (feeDto[cnt1].getAdmFeeType().Trim() == "RCC") {
						cabCardFee = cabCardFee + feeDto[cnt1].getAdmFeeM();
					  }
					  else if (StringUtil.equalsIgnoreCaseOr(feeDto[cnt1].getAdmFeeType().Trim(), "RTG", "RTN")) {
						replacePlateFee = replacePlateFee + feeDto[cnt1].getAdmFeeM();
					  }
					  else if (feeDto[cnt1].getAdmFeeType().Trim() == "VRE") {
						vehRelFee = vehRelFee + feeDto[cnt1].getAdmFeeM();
					  }
					  else if (feeDto[cnt1].getAdmFeeType().Trim() == "PXF") {
						transferFee = transferFee + feeDto[cnt1].getAdmFeeM();
					  }
					  else if (feeDto[cnt1].getAdmFeeType().Trim() == "LVR") {
						lateVehRegFee = lateVehRegFee + feeDto[cnt1].getAdmFeeM();
					  }
					  else if (feeDto[cnt1].getAdmFeeType().Trim() == "LRR") {
						lateRenewFee = lateRenewFee + feeDto[cnt1].getAdmFeeM();
					  }
					  else if (feeDto[cnt1].getAdmFeeType().Trim() == "LPP") {
						latePayPenalty = latePayPenalty + feeDto[cnt1].getAdmFeeM();
					  }
					  else if (StringUtil.equalsIgnoreCaseOr(feeDto[cnt1].getAdmFeeType().Trim(), "ADM", "APL", "APR")) {
						adminFee = adminFee + feeDto[cnt1].getAdmFeeM();
					  }
					  else if (feeDto[cnt1].getAdmFeeType().Trim() == "RPT") {
						replacePermitFee = replacePermitFee + feeDto[cnt1].getAdmFeeM();
					  }
					  else if (feeDto[cnt1].getAdmFeeType().Trim() == "RVT") {
						replaceVehTagFee = replaceVehTagFee + feeDto[cnt1].getAdmFeeM();
					  }
					  else if (feeDto[cnt1].getAdmFeeType().Trim() == "01H") {
						hst1 = hst1 + feeDto[cnt1].getAdmFeeM();
					  }
					  else if (feeDto[cnt1].getAdmFeeType().Trim() == "08H") {
						hst8 = hst8 + feeDto[cnt1].getAdmFeeM();
					  }
					  else if (feeDto[cnt1].getAdmFeeType().Trim() == "RST") {
						rst13 = rst13 + feeDto[cnt1].getAdmFeeM();
					  }
					  else if (feeDto[cnt1].getAdmFeeType().Trim() == "NSC") {
						penalty10 = penalty10 + feeDto[cnt1].getAdmFeeM();
					  }
					  else if (feeDto[cnt1].getAdmFeeType().Trim() == "NSP") {
						administrationFee2 = administrationFee2 + feeDto[cnt1].getAdmFeeM();
					  }
					  else if (feeDto[cnt1].getAdmFeeType().Trim() == "NSA") {
						administrationFee = administrationFee + feeDto[cnt1].getAdmFeeM();
					  }
					  else if (feeDto[cnt1].getAdmFeeType().Trim() == "DFC") {
						dfcc = dfcc + feeDto[cnt1].getAdmFeeM();
					  }
					  else if (feeDto[cnt1].getAdmFeeType().Trim() == "TLL") {
						tolls407 = tolls407 + feeDto[cnt1].getAdmFeeM();
					  }
					  else if (feeDto[cnt1].getAdmFeeType().Trim() == "NSF") {
						checkAmount = checkAmount + feeDto[cnt1].getAdmFeeM();
					  }
					  else {
						otherAdminFees = otherAdminFees + feeDto[cnt1].getAdmFeeM();
					  }

					}

					// For supplements in state "I", a nonzero caller value replaces the summed
					// amount instead of adding to it. A zero argument keeps the sum.
					if (_supplementDto.getSuppStateInd() == "I" && latePaymentPenalty != 0.00M) {
					  latePayPenalty = latePaymentPenalty;
					}

					if (_supplementDto.getSuppStateInd() == "I" && lateRenewalRegistration != 0.00M) {
					  lateRenewFee = lateRenewalRegistration;
					}

					if (_entInvoiceDto != null)
					{
						// The manual adjustment is the invoice's CAD adjustment amount and counts
						// toward total.
						manAdjAmt = _entInvoiceDto.InvoiceAdjAmtCad;
					}

					if (SuppTypeFees != null)
					{

						// An entry such as "NSC,25.00" sets penalty10 to 25.00, replacing the
						// amount summed from the fee rows. Entries without a comma and
						// unrecognised codes are ignored. A non-numeric amount makes
						// Convert.ToDecimal throw, which ends in the catch block.
						foreach (string p1 in SuppTypeFees)
						{
							string[] SuppTypeFeesSplit = p1.Split(',');

							if (SuppTypeFeesSplit.Length > 1) {
							  if (SuppTypeFeesSplit[0].Trim() == "NSC") {
								penalty10 = Convert.ToDecimal(SuppTypeFeesSplit[1]);
							  }
							  else if (SuppTypeFeesSplit[0].Trim() == "NSP") {
								administrationFee2 = Convert.ToDecimal(SuppTypeFeesSplit[1]);
							  }
							  else if (SuppTypeFeesSplit[0].Trim() == "NSA") {
								administrationFee = Convert.ToDecimal(SuppTypeFeesSplit[1]);
							  }
							  else if (SuppTypeFeesSplit[0].Trim() == "DFC") {
								dfcc = Convert.ToDecimal(SuppTypeFeesSplit[1]);
							  }
							  else if (SuppTypeFeesSplit[0].Trim() == "TLL") {
								tolls407 = Convert.ToDecimal(SuppTypeFeesSplit[1]);
							  }
							  else if (SuppTypeFeesSplit[0].Trim() == "NSF") {
								checkAmount = Convert.ToDecimal(SuppTypeFeesSplit[1]);
							  }
							}
						}
					}

					// This sum runs after the overrides, so it reflects the replaced values.
					// Because it sits inside the feeDto null check, total stays 0 when there are
					// no fee rows.
					total = tolls407 + dfcc + hst8 + checkAmount + hst1 + rst13 + penalty10 + administrationFee2
						+ administrationFee + replaceVehTagFee + replacePermitFee + cabCardFee + replacePlateFee + vehRelFee
						+ transferFee + lateVehRegFee + lateRenewFee + latePayPenalty + otherAdminFees + manAdjAmt + adminFee;
				  }
				}

				DataTable dtReportInfo = ds.Tables["ReportInfo"];
				DataRow drReportInfo = dtReportInfo.NewRow();

				_accountDto = _iAccountQueryService.getAccount(aAcctNbr);

				// Both report headers switch to French when the fleet's credential language is
				// French.
				drReportInfo["Header1"] = StringUtil.equalsIgnoreCase(this._fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH) ? "AVIS CONCERNANT LES FRAIS DE l'IRP – ELRERIA" : "ELRERIA IRP FEE NOTICE";
				drReportInfo["Header2"] = StringUtil.equalsIgnoreCase(this._fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH) ? "SERVICES AUX TRANSPORTEURS ROUTIERS" : "MOTOR CARRIER SERVICES";
				drReportInfo["Hst"] = Constants.UtilSettings.ONHstNumber;

				// The flag is "Y" only when DFC plus TLL amounts are above zero.
				if (dfcc + tolls407 > 0.00M)
				{
					drReportInfo["BarCodeImage"] = "Y";
				}
				else
				{
					drReportInfo["BarCodeImage"] = "N";
				}

				// The flag is "Y" when the account's NSF flag is Y and the last bad-cheque date is
				// either unset (DateTime.MinValue) or today or later.
				if (StringUtil.equalsIgnoreCase(_accountDto.NsfF, "Y") && (_accountDto.BadCheckLastDt == DateTime.MinValue || _accountDto.BadCheckLastDt.CompareTo(DateTime.Today) >= 0))
				{
					drReportInfo["TermsAndConditons"] = "Y";
				}
				else
				{
					drReportInfo["TermsAndConditons"] = "N";
				}
				dtReportInfo.Rows.Add(drReportInfo);

				// NSF fee rows in USD for this supplement: the first row's amount is added to the
				// USD balance and shown as NSFUSDFEES.
				List<McsIrSupFeeUsdDto> mcsirSupFees = _iMcsIrSuppFeeUsdDao.getMcsIrSupFeeUsdDtos(aAcctNbr, "NSF", aFltExpCcYy, _fleetDto.getFltExpMonth(), aFleetNbr, aSuppNbr);
				// ischeck decides whether base-jurisdiction credits count for RWC supplements.
				Boolean ischeck = _supplementDao.isAXVinConvertedData(aAcctNbr, aFleetNbr, aFltExpCcYy, _fleetDto.getFltExpMonth(), aSuppNbr);

				if (_fleetDto != null) {
				  VehicleFeeDto[] vfDtoList = _vehicleFeeDao.getVehiclesFees(aAcctNbr, aFleetNbr, aFltExpCcYy, _fleetDto.getFltExpMonth(), aSuppNbr);

				  // Fees for the base jurisdiction go to the base totals. Other jurisdictions
				  // whose country code is CA go to the CAD foreign totals, and every other
				  // jurisdiction goes to the USD totals. Base credits are skipped only for RWC
				  // supplements when ischeck is false; CMB and all other supplement types always
				  // add them.
				  foreach (VehicleFeeDto aFfDto in vfDtoList) {
					if (aFfDto.getJur() == Constants.UtilSettings.BaseJuris) {
					  baseJurRegFee += aFfDto.IrpFeeM;

					  if (StringUtil.equalsIgnoreCaseOr(this._supplementDto.getSuppTypeInd().Trim(), "RWC", "CMB")) {
						VehicleSupplementDto veh = _iVehicleQueryService.fetchVehicleSupplementDetails(aAcctNbr, aFleetNbr, aFltExpCcYy, _fleetDto.getFltExpMonth(), aSuppNbr, aFfDto.getVehId());
						if (StringUtil.equalsIgnoreCaseOr(this._supplementDto.getSuppTypeInd().Trim(), "CMB") || ischeck) {
						  baseJurCrAmt += aFfDto.CreditM;
						}
					  }
					  else {
						baseJurCrAmt += aFfDto.CreditM;
					  }
					}
					else {
					  if (appUtil.getCountryCode(aFfDto.Jur) == "CA") {
						foreignJurAmtDue += aFfDto.IrpFeeM;
						foreignJurCrAmt += aFfDto.CreditM;
					  }
					  else {
						foreignJurRegFeeUSD += Convert.ToDecimal(aFfDto.IrpFeeM);
						foreignJurCrAmtUSD += Convert.ToDecimal(aFfDto.CreditM);
					  }
					}
				  }

				  // SHP supplements also add the supplement's second-half-year amount to the base
				  // fee.
				  if (StringUtil.equalsIgnoreCase(_supplementDto.getSuppTypeInd(), "SHP")) {
					baseJurRegFee += _supplementDto.getSecondHaldYrM();
				  }

				  // The tag credit always adds to the base credit, whatever the vehicle loop did.
				  baseJurCrAmt += _vehicleFeeDao.getTagCreditAmount(aAcctNbr, aFleetNbr, _fleetDto.getFltExpMonth(), aFltExpCcYy, aSuppNbr);

				  // Worked example: base fee 500 with credit 100, CA foreign fee 200 with credit
				  // 50, and total 30. That gives base net 400, foreign net 150, totalRegFee 730,
				  // totalCrAmt 150 and totalDue 580. USD amounts are never mixed into these CAD
				  // totals.
				  baseJurNetDue = baseJurRegFee - baseJurCrAmt;
				  foreignNetDue = foreignJurAmtDue - foreignJurCrAmt;
				  foreignNetDueUSD = foreignJurRegFeeUSD - foreignJurCrAmtUSD;
				  totalRegFee = total + baseJurRegFee + foreignJurAmtDue;
				  totalRegFeeUSD = foreignJurRegFeeUSD;
				  totalCrAmt = baseJurCrAmt + foreignJurCrAmt;
				  totalDue = totalRegFee - totalCrAmt;
				  fleetUnpaidAmtUSD = totalRegFeeUSD - foreignJurCrAmtUSD;
				}

				// Only the first NSF USD row is added to the USD balance.
				if (mcsirSupFees != null && mcsirSupFees.Count > 0)
				{
					admFee = Convert.ToDecimal(mcsirSupFees[0].AdmFeeM);

					fleetUnpaidAmtUSD = fleetUnpaidAmtUSD + admFee;
				}

				// Example: a first half of 100 plus total 30 minus a tag credit of 150 gives -20,
				// which the check below clamps to 0.
				decimal firstHalfYrM = _supplementDto.getFirstHalfYrM() + total;
				// amtpaid and amtpaidUS stay 0 in this method, so the net amounts equal totalDue
				// and fleetUnpaidAmtUSD.
				decimal netAmtDue = totalDue - amtpaid;
				decimal netAmtDueUSD = fleetUnpaidAmtUSD - amtpaidUS;

				firstHalfYrM -= _vehicleFeeDao.getTagCreditAmount(aAcctNbr, aFleetNbr , _fleetDto.getFltExpMonth(), aFltExpCcYy  , aSuppNbr); 

                if (firstHalfYrM < 0)
                    firstHalfYrM = 0.00M;

				// The credit columns show the first escrow entry's current amount when there is
				// one, and the formatted 0.00 otherwise.
				if (ccList.Count > 0)
				{
				  dr3["TotalCrAmtCAD"] = StringUtil.amtToString(ccList[0].CrAmtCur, true);
				}
				else dr3["TotalCrAmtCAD"] = StringUtil.amtToString(totalCrAmtCAD, true);
				if (ccListUSD.Count > 0)
				{
				  dr3["TotalCrAmtUSD"] = StringUtil.amtToString(ccListUSD[0].CrAmtCur, true);
				}
				else dr3["TotalCrAmtUSD"] = StringUtil.amtToString(totalCrAmtUSD, true);
				dr3["CabCardFees"] = StringUtil.amtToString(cabCardFee, true);
				dr3["VehReinFee"] = StringUtil.amtToString(vehRelFee, true);
				dr3["TransferFees"] = StringUtil.amtToString(transferFee, true);
				dr3["LateVehRegFees"] = StringUtil.amtToString(lateVehRegFee, true);
				dr3["LateRenewFees"] = StringUtil.amtToString(lateRenewFee, true);
				dr3["LatePayPenalty"] = StringUtil.amtToString(latePayPenalty, true);
				dr3["ManAdjAmt"] = StringUtil.amtToString(manAdjAmt, true);
				dr3["OtherAdminFees"] = StringUtil.amtToString(otherAdminFees, true);
				dr3["TotAdminFee"] = StringUtil.amtToString(total, true);

				dr3["RegDueBaseJur"] = StringUtil.amtToString(baseJurRegFee, true);
				dr3["BaseJurCrAmt"] = StringUtil.amtToString(baseJurCrAmt, true);
				dr3["AmtDueFrgnJur"] = StringUtil.amtToString(foreignJurAmtDue, true);
				dr3["FrgnJurCrAmt"] = StringUtil.amtToString(foreignJurCrAmt, true);
				dr3["TotNetDueBaseJur"] = StringUtil.amtToString(baseJurNetDue, true);
				dr3["TotNetDueFrgnJur"] = StringUtil.amtToString(foreignNetDue, true);
				dr3["TotSuppAmt"] = StringUtil.amtToString(totalRegFee, true);
				dr3["TotCrAmt"] = StringUtil.amtToString(totalCrAmt, true);
				dr3["TotDue"] = StringUtil.amtToString(totalDue, true);
				dr3["AmtPaid"] = StringUtil.amtToString(amtpaid, true);

                // The net amount due is written with a leading asterisk. The USD net amount below
                // gets the same prefix.
                dr3["NetAmtDue"] = "*" + StringUtil.amtToString(netAmtDue, true);
				dr3["AdminFee"] = StringUtil.amtToString(adminFee, true);
				dr3["ReplacePlateFee"] = StringUtil.amtToString(replacePlateFee, true);
				dr3["ReplacePermitFee"] = StringUtil.amtToString(replacePermitFee, true);
				dr3["ReplaceCabCardFee"] = StringUtil.amtToString(cabCardFee, true);
				dr3["ReplaceValtagFee"] = StringUtil.amtToString(replaceVehTagFee, true);
				dr3["HST1"] = StringUtil.amtToString(hst1, true);
				dr3["HST8"] = StringUtil.amtToString(hst8, true);
				dr3["RST13"] = StringUtil.amtToString(rst13, true);
				dr3["CheckAmount"] = StringUtil.amtToString(checkAmount, true);
				dr3["Penalty10"] = StringUtil.amtToString(administrationFee2, true);
				dr3["AdministrationFee"] = StringUtil.amtToString(administrationFee, true);
				dr3["DFCC"] = StringUtil.amtToString(dfcc, true);
				dr3["ETRtolls407"] = StringUtil.amtToString(tolls407, true);
				dr3["LegalStatementCarriers"] = StringUtil.amtToString(legalStatementCarriers, true);
				dr3["CertifiedChequeAcceptancePolicy"] = StringUtil.amtToString(certifiedChequeAcceptancePolicy, true);

				dr3["AmtDueFrgnJurUs"] = StringUtil.amtToString(foreignJurRegFeeUSD, true);
				dr3["FrgnJurCrAmtUs"] = StringUtil.amtToString(foreignJurCrAmtUSD, true);
				dr3["TotNetDueFrgnJurUs"] = StringUtil.amtToString(foreignNetDueUSD, true);
				dr3["AmtPaidUs"] = StringUtil.amtToString(amtpaidUS, true);
				dr3["NetAmtDueUs"] = "*" + StringUtil.amtToString(netAmtDueUSD, true);

				// Rounds to whole units with midpoints away from zero, so 12.50 becomes 13 and
				// -12.50 becomes -13.
				dr3["NetAmtDueUsRound"] = StringUtil.amtToString(Math.Round(netAmtDueUSD, MidpointRounding.AwayFromZero), true);
				dr3["Penalty10USD"] = StringUtil.amtToString(penalty10USD, true);


				if (mcsirSupFees != null && mcsirSupFees.Count > 0)
				{
				  dr3["NSFUSDFEES"] = StringUtil.amtToString(admFee, true);
				}
				else
				{
				  // With no NSF USD row the column gets the literal "$0.00" rather than a
				  // formatted amount.
				  dr3["NSFUSDFEES"] = "$0.00";
				}
				dtfees.Rows.Add(dr3);

				// The file name is Invoice_ followed by account, fleet, expiry year, expiry month,
				// supplement number and the timestamp, joined by dots. appUtil then combines it
				// with the PDF suffix and the user id.
				string InvoicepdfReportFileName = "Invoice_" + aAcctNbr.ToString() + "." + aFleetNbr.ToString() + "." + aFltExpCcYy.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." + aSuppNbr.ToString() + "." + dateTimeString;

				string fileName = appUtil.getReportFileName(InvoicepdfReportFileName, Constants.CredentialFileSuffix.PDF, context == null ? "" : context.getUserId());

				string InvoicepdfReportFileName1 = Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath + fileName;

				if (!Directory.Exists(Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath)) {
				  Directory.CreateDirectory(Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath);
				}

				// The French template is chosen when CredLangPref equals "F" ignoring case. The
				// same DataSet is passed in both DataSet positions.
				appUtil.reportLoadAndExportToDisk(false, false, StringUtil.equalsIgnoreCase(this._fleetDto.CredLangPref, "F") ? Constants.Urls.CrystalRepots.InvoicePrintFrench : Constants.Urls.CrystalRepots.InvoicePrint, ds, String.Empty, string.Empty, InvoicepdfReportFileName1, true, ExportFormatType.PortableDocFormat, ds, null);

				printReport(InvoicepdfReportFileName1, AppResources.hdrInvoiceDetails, context);

				// A page count of -1 leaves the caller's running total unchanged.
				int getNoOfPagesOfPdfReport = XmlFileUtility.getNoOfPagesOfPdfReport(InvoicepdfReportFileName1);
				if (getNoOfPagesOfPdfReport != -1) {
				  totalNoOfPage += getNoOfPagesOfPdfReport;
				}

				// The path is added to taCabCardFiles and the report counter is incremented, so
				// other methods of this class can pick up the generated file.
				taCabCardFiles.Add(InvoicepdfReportFileName1);
				totReportGenerated++;

				return InvoicepdfReportFileName1;
			}
			catch (Exception e) {
			  // Any failure, including a missing fleet or supplement, is logged as fatal and
			  // rethrown wrapped with the original exception as inner exception, so the caller
			  // gets no path.
			  logger.fatal("Exception in GenerateReport.generateInvoiceReport() from database." + e.Message, e);
			  throw new Exception("Exception at GenerateReport.generateInvoiceReport() : " + e.Message, e);
			}
			finally {

			}
		}
	}
}
