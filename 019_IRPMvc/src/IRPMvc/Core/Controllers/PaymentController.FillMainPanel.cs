/*
 * Builds the payment screen's view model for the supplement identified by the account, fleet,
 * expiry and supplement keys held in webContext. It loads the supplement, the fleet, the escrow
 * balances and the invoice, and fills the header fields from them. When the supplement state is I,
 * P or C it computes a fee breakdown along one of two paths. The error-correction and audit path
 * reads correction fees, the correction invoice and correction vehicles. The registration path
 * reads vehicle fees, supplement fees, consumed credits and a denial-info call through the UIC
 * connector. Both paths append rows to FeeDetailRows and FeeDetailRowsForForeignCurrency and then
 * overlay stored fee amounts onto matching codes. The method then gathers field ids in
 * exemptionList for model.setDisableProp and builds the hand-calculation popup script.
 */
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Core.Extensions;
using static Utility.Core.Models.Billing.BillingVM;
using Utility.Core.Models.Payment;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace IRPMvc.Core.Controllers
{
	public partial class PaymentController : BaseController
	{
		/// <summary>
		/// Mutates and returns the same model instance it receives. isChangeEvent is true on a
		/// postback after a field change; it keeps the posted ReceiptDate instead of resetting it
		/// to now. The ref AppErrors is replaced at entry, so the caller loses any errors it held
		/// before the call.
		/// </summary>
		private InitPaymentVM FillMainPanel(InitPaymentVM model, ref AppErrors AppErrors, bool isChangeEvent)
		{
			// A fresh AppErrors instance replaces the caller's, and validatePageLoad below writes
			// into this new one.
			AppErrors = new AppErrors();
			// Local aliases for injected services; they are the same objects as the fields, used
			// under shorter names below.
			ISupplementQueryService supplementService = _iSupplementQueryService;
			IPaymentQueryService mcsInvoiceService = _iPaymentQueryService;
			ICodeTableQueryService codetableService = _iCodeTableQueryService;
			FleetDto fleetVo = new FleetDto();
			SupplementDto supplementVo = new SupplementDto();
			// Filled only on the registration path, from getSuppFeeFor for the current supplement.
			SuppFeeDto[] suppfeeVOArray = null;
			// Starts empty, receives entries from validatePageLoad, and keeps growing through the
			// method. At the end the whole list goes to setDisableProp, so every Add or Remove has
			// to happen before that call.
			List<string> exemptionList = new List<string>();
			// Fee accumulators shared by both paths. On the correction path they are summed by
			// AdmFeeType in the supplement-fee loop.
			decimal PLTFeesAmt = 0.00M;
			decimal DECALFeesAmt = 0.00M;
			decimal CABFeesAmt = 0.00M;
			decimal CPLPMTFeesAmt = 0.00M;
			decimal TAFeesAmt = 0.00M;
			decimal totalEscrow = 0.00M;
			decimal irpEscrow = 0.00M;
			// Becomes true only when an audit supplement's correction record has AuditApprovalF
			// "Y". The role rules near the end read it to decide who gets PaymentPlan exempted.
			bool blnFlag = false;
			// Holds the manual adjustment rounded to two places before it is copied to
			// ManualAdjBaseJur.
			decimal isScan = 0.00M;
			// Set once from configuration and the supplement's QuatPaymF flag. Both fee paths read
			// it to decide whether quarterly installment amounts replace the base jurisdiction
			// totals.
			bool isEligibleForInstallmentPlan = false;
			////get all exemptions
			validatePageLoad(model, ref AppErrors, exemptionList);

			////bind Dropdown For Renewal
			bindDropdowns(ref model);
			// The five keys below identify the fleet and supplement, and every query in the method
			// uses them. The account number is converted to int because the query services take an
			// int account.
			int canNumber = Convert.ToInt32(webContext.AccountNumber);
			short FleetnUmber = webContext.FleetNumber;
			short FleetMonth = webContext.FleetExpMm;
			short FleetYear = webContext.FleetExpCcYy;
			short supplementNumber = webContext.SupplementNbr;
			int corUid = webContext.CorUid;

			// The value returned here is used only on the correction path, as the key for the
			// enterprise client lookup.
			int canNumberError = _iAccountQueryService.getCan(canNumber);

			// Most later branches depend on this supplement: its state, type, invoice number,
			// session and flags.
			supplementVo = supplementService.getSupplement(canNumber, FleetnUmber, FleetYear, FleetMonth, supplementNumber);

			fleetVo = _iFleetQueryService.getFleet(canNumber, FleetnUmber, FleetYear, FleetMonth);
			// Fleet-derived fields are filled only when the fleet exists. The email is defaulted
			// only when the model has none, so an email the user typed survives a change postback.
			if (fleetVo != null)
			{
				if (StringUtil.isBlank(model.EmailId))
				{
					model.EmailId = fleetVo.EMailID != null ? fleetVo.EMailID.Trim() : "";
					model.fleetEmailId = fleetVo.EMailID != null ? fleetVo.EMailID.Trim() : "";
				}
				// Intrastate CMV fleets take their description from code table FLTTYPEI and all
				// other fleets from FLTTYPE. The result is upper-cased.
				model.FltType = _iCodeTableQueryService.getCodeTableDescWithHyphen(StringUtil.equalsIgnoreCase(fleetVo.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) ? "FLTTYPEI" : "FLTTYPE", fleetVo.FltType, webContext.UserLanguagePref).ToUpper();
			}

			model.AccountNo = webContext.AccountNumber;
			model.FleetNbr = webContext.FleetNumber;
			model.SupplementNo = webContext.SupplementNbr;
			// The invoice number from the supplement is also the key for the EntInvoice lookup
			// further down.
			model.invoiceNbr = supplementVo.getInvoiceNbrInd();

			// The month is zero-padded to two digits and the year is appended as is. For example,
			// month 7 gives "07/" followed by the year value.
			model.FltMonthYear = webContext.FleetExpMm.ToString("00") + "/" + Convert.ToString(webContext.FleetExpCcYy);
			model.FltExpMonth = webContext.FleetExpMm;
			model.FltExpYear = webContext.FleetExpCcYy;
			// ReceiptDate is defaulted only on the first load. Change events keep the date already
			// posted in the model.
			if (!isChangeEvent)
			{
				model.ReceiptDate = DateTime.Now;
			}
			model.InvoiceDate = supplementVo.getInvoiceD();
			model.SupplementEffectiveDate = supplementVo.SuppEffDate;
			if (fleetVo != null)
			{
				model.LegalName = fleetVo.RegistrantName.Trim();
				model.DBAName = fleetVo.DBA.Trim();
				// The USDOT number is padded to nine digits, so 12345 becomes "000012345". Zero or
				// negative values show an empty string.
				model.UsdotNbr = fleetVo.UsdotNbr > 0 ? fleetVo.UsdotNbr.ToString("000000000") : string.Empty;
				model.Tin = fleetVo.TinNbr;
			}
			// The temporary authority button appears only when the supplement has TempAuthF "Y"
			// and the configuration allows TA generation from the invoice.
			model.IsShowTAlbtn = supplementVo.TempAuthF == "Y" && Constants.IsTAGenerateFromInvoice;

			//IF INSTALLMENT PLAN
			if (Constants.IsInstallmentPlanAllowed && StringUtil.equalsIgnoreCase(supplementVo.QuatPaymF, "Y"))
			{
				// Installment eligibility needs both the configuration switch and a
				// case-insensitive "Y" in QuatPaymF. The checks further down test the switch again
				// alongside this flag.
				isEligibleForInstallmentPlan = true;
			}
			#region TOTALESCROW
			// Enterprise escrow uses source ENT and state reason UIESCENT with the available
			// status. Only the first returned row's CrAmtCur counts, and an empty list gives 0.00.
			List<string> stateReason = new List<string>();
			List<string> source = new List<string>();
			stateReason.Add("UIESCENT");
			source.Add("ENT");
			var mvCustCrEscrowDtos = _iBillingQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(supplementVo.AccountNbr,
				source,
				new List<int>(),
				stateReason,
				Constants.paymentStatusInd.AVIALABLE, true);
			totalEscrow = totalEscrow + (mvCustCrEscrowDtos.Count > 0 ? mvCustCrEscrowDtos[0].CrAmtCur : 0.00M);
			model.EnterpriseEscrow = totalEscrow;
			// The same filter lists are cleared and refilled for the IRP escrow query. Without the
			// Clear calls the second query would also match ENT and UIESCENT.
			source.Clear();
			source.Add("IRP");
			stateReason.Clear();
			stateReason.Add("UIESCIRP");
			mvCustCrEscrowDtos = _iBillingQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(supplementVo.AccountNbr,
				source,
				new List<int>(),
				stateReason,
				Constants.paymentStatusInd.AVIALABLE, true);

			// IRP escrow likewise takes only the first row's amount, or 0.00 when no rows come
			// back.
			irpEscrow = irpEscrow + (mvCustCrEscrowDtos.Count > 0 ? mvCustCrEscrowDtos[0].CrAmtCur : 0.00M);
			model.IRPEscrow = irpEscrow;

			// Only negative IRP escrow rows count as a prior audit balance. The first one's amount
			// is negated, so a row of -150.00 shows prevAuditDue 150.00. With no negative rows,
			// prevAuditDue keeps whatever the model already held.
			mvCustCrEscrowDtos = mvCustCrEscrowDtos.Where(a => a.CrAmtCur < 0).ToList();
			if (mvCustCrEscrowDtos.Count > 0)
			{
				model.prevAuditDue = decimal.MinusOne * mvCustCrEscrowDtos[0].CrAmtCur;
			}

			// Prepayment is the escrow row for this account and the supplement's session with
			// reason PAYMENT_DEPOSIT under IRP. A null result shows 0.00.
			MvCustCrEscrowDto crEscrowDto = _iBillingQueryService.getMvCustCrEscrowForPrePayment(supplementVo.AccountNbr, supplementVo.SessionNbr, Constants.EscrowReasonCodes.PAYMENT_DEPOSIT, "IRP");

			model.PrePaymentamt = crEscrowDto != null ? crEscrowDto.CrAmtCur : 0.00M;
			#endregion TOTALESCROW

			// Stores the same hyphenated code-table description that FltType uses, this time into
			// CMVFleetType.
			model.CMVFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen(StringUtil.equalsIgnoreCase(fleetVo.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) ? "FLTTYPEI" : "FLTTYPE", fleetVo.FltType, webContext.UserLanguagePref).ToUpper();

			EntInvoiceDto invoice = null;
			// The adjustment is read from the invoice in the base currency: USD normally, CAD for
			// a Canadian jurisdiction. A missing invoice gives 0.00.
			invoice = _iEntInvoiceQueryService.fetchInvDtls(supplementVo.getInvoiceNbrInd());
			decimal manualAdjustedAmt = 0.00M;
			if (!Constants.IsCanadianJurisdiction)
			{
				manualAdjustedAmt = invoice == null ? 0.00M : invoice.InvoiceAdjAmtUsd;
				// Formatting with "0.00" and parsing back rounds to two decimals. For example,
				// 12.346 becomes 12.35.
				manualAdjustedAmt = Convert.ToDecimal(manualAdjustedAmt.ToString("0.00"));
			}
			else
			{
				manualAdjustedAmt = invoice == null ? 0.00M : invoice.InvoiceAdjAmtCad;
				manualAdjustedAmt = Convert.ToDecimal(manualAdjustedAmt.ToString("0.00"));
			}
			isScan = manualAdjustedAmt;
			// ManualAdjBaseJur feeds the net-due formulas on both paths. The correction path may
			// overwrite it from the correction invoice.
			model.ManualAdjBaseJur = isScan;

			model.SupplementStatus = codetableService.getCodeTableDesc("SUPPSTS", supplementVo.getSuppStateInd(), webContext.UserLanguagePref);
			////update is paymntplan or old supplemnet paymnt plan
			model.PaymentPlan = supplementVo.PaymentOption.Equals("Y");
			// An appeal date equal to DateTime.MinValue is treated as unset and shown as an empty
			// string.
			if (supplementVo.APPEALF == "Y")
			{
				model.AppealFlag = true;
				model.AppealDate = supplementVo.appealDate == DateTime.MinValue ? string.Empty : Utility.Standard.Util.StringUtil.DateToString(supplementVo.appealDate);
			}
			else
			{
				model.AppealFlag = false;
				model.AppealDate = string.Empty;
			}

			// IsNegativeEscrow simply mirrors the supplement's PSCForm4 flag.
			if (supplementVo.PSCForm4 == "Y")
			{
				model.IsNegativeEscrow = true;
			}
			else
			{
				model.IsNegativeEscrow = false;
			}
			string buttonText;
			// The header description is left untouched for the AUD function. For EOD and EOU it
			// becomes a resource label. For every other function it is the session header text, or
			// the session description when the header is blank.
			if (webContext.IrpFunction != "AUD")
			{
				if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "EOD", "EOU" }))
				{
					buttonText = "";
					if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOD"))
					{
						// A vehicle-level operation gets the vehicle label; any other operation
						// level gets the district label.
						if (StringUtil.equalsIgnoreCaseOr(webContext.OperationLevel.ToUpper().Trim(), new string[] { Constants.ErrorCorrectionModule.Vehicle }))
						{
							buttonText = AppResources.lblerrCorrDoVeh;
						}
						else
						{
							buttonText = AppResources.lblerrCorrDodist;
						}
					}
					else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOU"))
					{
						buttonText = AppResources.lblerrCorrUnDoVeh;
					}
					model.SupplementDesc = buttonText.ToUpper();
				}
				else
				{
					// trimToEmpty treats a whitespace-only header as blank, so the plain
					// SupplementDescHeader/SupplementDesc choice falls back to SupplementDesc.
					model.SupplementDesc = StringUtil.trimToEmpty(webContext.SupplementDescHeader) == "" ? webContext.SupplementDesc.ToUpper() : webContext.SupplementDescHeader.ToUpper();
				}
			}
			// Reset before the state checks; it is set back to true below for states C and P.
			model.isCancelPayment = false;
			// The fee breakdown is built only for states I, P and C. For any other state
			// FeeDetailRows keeps what the model already held.
			if (StringUtil.equalsIgnoreCaseOr(supplementVo.getSuppStateInd(), new string[] { "I", "P", "C" }))
			{
				// Error-correction and audit sessions take the correction tables; all other
				// sessions take the registration path.
				if (IsErrorCorr || IsAudit)
				{
					#region error_Correction
					// Records the supplement state in the shared session context for other
					// screens.
					webContext.SupplementStatus = supplementVo.getSuppStateInd();
					// A negative correction id from the session falls back to the supplement's own
					// UId.
					if (corUid < 0)
					{
						corUid = supplementVo.getUId();
					}
					EntClientDto client = _iEntCustomerQueryService.getEntClientDtoByCan(canNumberError);

					model.RegistrantType = _iCodeTableQueryService.getCodeTableDescWithHyphen("CUSTMTYP", client.regType, webContext.UserLanguagePref);
					// Jurisdiction fees, the invoice, fee rows, vehicles and base vehicle fees are
					// all read from the correction tables for this correction id.
					var correctionVOs = _iErrorCorrectionPaymentQueryService.getJurisFees(canNumber, FleetnUmber, FleetYear, FleetMonth, corUid, Constants.UtilSettings.BaseJuris);
					var invoiceVO = _iErrorCorrectionPaymentQueryService.getInvoiceDetails(canNumber, FleetnUmber, FleetYear, FleetMonth, supplementNumber);
					var correctionSuppFeeVoArray = _iErrorCorrectionPaymentQueryService.getSuppFeeFor(canNumber, FleetnUmber, FleetYear, FleetMonth, corUid);
					var correctionVehicleSupplementVOs = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(canNumber, FleetnUmber, FleetYear, FleetMonth, webContext.OldSupplementNbr, corUid);
					// When no correction vehicles exist for the old supplement number, or the
					// supplement is an AUD type, vehicles are fetched again with -1 as the
					// supplement number and the same correction id.
					if (correctionVehicleSupplementVOs == null || correctionVehicleSupplementVOs.Length == 0 || StringUtil.equalsIgnoreCaseOr(supplementVo.SuppTypeInd, new string[] { "AUD" }))
					{
						correctionVehicleSupplementVOs = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(canNumber, FleetnUmber, FleetYear, FleetMonth, -1, corUid);
					}

					var correctionBaseVehFeesDtos = _iErrorCorrectionPaymentQueryService.getCorBaseVehFee(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, corUid);

					decimal baseJurisDue = 0.00M;
					decimal baseJurisCredit = 0.00M;
					decimal foreignJurisDue = 0.00M;
					decimal foreignJurisCredit = 0.00M;
					decimal AABVTDue = 0.00M;
					decimal AABVTCredit = 0.00M;
					decimal originalInvUSDAmt = 0.00M;
					decimal originalInvCADAmt = 0.00M;
					decimal adjUSDAmt = 0.00M;
					decimal adjCADAmt = 0.00M;
					decimal admFees = 0.00M;
					decimal insFees = 0.00M;
					decimal letterFees = 0.00M;
					decimal pcFees = 0.00M;
					decimal transferFees = 0.00M;
					decimal auditAdjFees = 0.00M;
					decimal auditAdjFeesFrgn = 0.00M;
					decimal totalDueUsd = 0.00M;
					decimal totalDueCad = 0.00M;
					decimal renewFFTotal = 0.00M;
					decimal lateFilFeeTotal = 0.00M;
					decimal prorateFeeTotal = 0.00M;
					decimal pennal = 0.00M;
					decimal shpFee = 0.00M;
					decimal miscellaneousTotal = 0.00M;
					decimal auditRegFee = 0.00M;
					decimal titlingPlateFee = 0.00M;
					decimal replacementPlateFee = 0.00M;
					decimal replacementPlatesticFee = 0.00M;
					decimal temporaryAuthorityFee = 0.00M;
					decimal ems = 0.00M;
					decimal reinstatementFee = 0.00M;
					decimal baseCntyRegFee = 0.00M;
					decimal baseCntyRegCredit = 0.00M;
					decimal electricFee = 0.00M;
					decimal electricCredit = 0.00M;
					decimal hybridFee = 0.00M;
					decimal hybridCredit = 0.00M;
					decimal achdFee = 0.00M;
					decimal achdCredit = 0.00M;
					decimal insuranceFees = 0.00M;
					decimal cgvwTotal = 0.00M;
					decimal cStateandStateCredit = 0.00M;
					decimal cStateCredit = 0.00M;
					decimal otherAdmFees = 0.0M;
					decimal NSUFees = 0.0M;
					decimal HSTFees = 0.0M;
					decimal RSTFees = 0.0M;
					decimal DENFees = 0.0M;
					decimal nsfFees = 0.0M;
					// New lists ensure rows from an earlier postback do not pile up with the rows
					// built here.
					model.FeeDetailRows = new List<FeeDetailRow>();
					model.FeeDetailRowsForForeignCurrency = new List<FeeDetailRow>();
					if (correctionVOs != null)
					{
						// Correction fee rows are split by jurisdiction. Rows for the base
						// jurisdiction go to base due and credit, non-base US rows to foreign, and
						// non-base CA rows to AABVT. For example, rows (base 100/20, US 50/0, CA
						// 30/5) give base 100/20, foreign 50/0 and AABVT 30/5. Rows whose country
						// code is neither US nor CA are not counted.
						baseJurisDue += correctionVOs.Where(a => a.Jur == Constants.UtilSettings.BaseJuris).Sum(a => a.IrpFeeM);
						baseJurisCredit += correctionVOs.Where(a => a.Jur == Constants.UtilSettings.BaseJuris).Sum(a => a.CreditM);

						foreignJurisDue += correctionVOs.Where(a => a.Jur != Constants.UtilSettings.BaseJuris && (Constants.AppUtil.getCountryCode(a.Jur) == "US")).Sum(a => a.IrpFeeM);
						foreignJurisCredit += correctionVOs.Where(a => a.Jur != Constants.UtilSettings.BaseJuris && (Constants.AppUtil.getCountryCode(a.Jur) == "US")).Sum(a => a.CreditM);

						AABVTDue += correctionVOs.Where(a => a.Jur != Constants.UtilSettings.BaseJuris && (Constants.AppUtil.getCountryCode(a.Jur) == "CA")).Sum(a => a.IrpFeeM);
						AABVTCredit += correctionVOs.Where(a => a.Jur != Constants.UtilSettings.BaseJuris && (Constants.AppUtil.getCountryCode(a.Jur) == "CA")).Sum(a => a.CreditM);
					}
					// County registration, electric, hybrid and equal-highway fees and credits are
					// totalled across every correction base-vehicle row.
					if (correctionBaseVehFeesDtos.Count > 0)
					{
						baseCntyRegFee = baseCntyRegFee + correctionBaseVehFeesDtos.Sum(a => a.BaseCntyRegM);
						baseCntyRegCredit = baseCntyRegCredit + correctionBaseVehFeesDtos.Sum(a => a.BaseCntyRegCreditM);
						electricFee = electricFee + correctionBaseVehFeesDtos.Sum(a => a.ElectricFeeM);
						electricCredit = electricCredit + correctionBaseVehFeesDtos.Sum(a => a.ElectricCreditM);
						hybridFee = hybridFee + correctionBaseVehFeesDtos.Sum(a => a.HybridFeeM);
						hybridCredit = hybridCredit + correctionBaseVehFeesDtos.Sum(a => a.HybridCreditM);
						achdFee = achdFee + correctionBaseVehFeesDtos.Sum(a => a.EqualHWYFeeM);
						achdCredit = achdCredit + correctionBaseVehFeesDtos.Sum(a => a.EqualHWYFeeCreditM);
					}
					// Intrastate fleets also carry base and weight fees, and their credits, into
					// the base jurisdiction totals.
					if (StringUtil.equalsIgnoreCase(fleetVo.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
					{
						baseJurisDue = baseJurisDue + correctionBaseVehFeesDtos.Sum(a => a.BaseM + a.WeightFeeM);
						baseJurisCredit = baseJurisCredit + correctionBaseVehFeesDtos.Sum(a => (a.BaseCreditM + a.WeightCreditM));
					}

					// For AUD supplements, audit fee adjustments are split by country. In a
					// Canadian jurisdiction, CA rows go to auditAdjFees and the rest to
					// auditAdjFeesFrgn; elsewhere every row goes to auditAdjFeesFrgn.
					if (StringUtil.equalsIgnoreCase(supplementVo.SuppTypeInd, "AUD"))
					{
						var auditFeeAdjustmentDtos = _iAuditFeeAdjustmentQueryService.getAuditFeeAdjustmentDtos(canNumber, FleetnUmber, FleetYear, FleetMonth, supplementNumber);
						foreach (var Dto in auditFeeAdjustmentDtos)
						{
							if (Constants.IsCanadianJurisdiction)
							{
								if (Constants.AppUtil.getCountryCode(Dto.Jur) == "CA")
								{
									auditAdjFees += Dto.FeeDueM;
								}
								else
								{
									auditAdjFeesFrgn += Dto.FeeDueM;
								}
							}
							else
							{
								auditAdjFeesFrgn += Dto.FeeDueM;
							}
						}
						// The correction record supplies the audit approval flag, the case number
						// and the admin approval date shown on the screen.
						var corDto = _iErrorCorrectionQueryService.getCorDetails(supplementVo.UId);
						if (corDto.AuditApprovalF == "Y")
						{
							blnFlag = true;
							model.isAuditApproved = true;
						}
						model.CaseNo = corDto.getCaseNbr();
						model.AdminApprovalDate = corDto.AuditAdminApprovalDt;
					}

					// Each fee row passes through two independent if/else chains. The first files
					// it under a display bucket by AdmFeeType. The second files it under DEN, RST,
					// HST, NSF or, for any other type, otherAdmFees. So an ADM row of 25 adds 25
					// to both admFees and otherAdmFees.
					if (correctionSuppFeeVoArray.Length != 0)
					{
						foreach (CorrectionSupplementFeeDto suppfeevo in correctionSuppFeeVoArray)
						{
							if (StringUtil.equalsIgnoreCase(suppfeevo.getAdmFeeType(), "CAB"))
							{
								CABFeesAmt = CABFeesAmt + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCase(suppfeevo.getAdmFeeType(), "RTG"))
							{
								pennal = pennal + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCaseOr(suppfeevo.getAdmFeeType(), new string[] { "PLT", "DPL" }))
							{
								PLTFeesAmt = PLTFeesAmt + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCase(suppfeevo.getAdmFeeType(), "SPLPMT"))
							{
								CPLPMTFeesAmt = CPLPMTFeesAmt + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCaseOr(suppfeevo.getAdmFeeType(), new string[] { "STKR", "DST" }))
							{
								DECALFeesAmt = DECALFeesAmt + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCase(suppfeevo.getAdmFeeType(), "TA"))
							{
								TAFeesAmt = TAFeesAmt + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCaseOr(suppfeevo.getAdmFeeType(), new string[] { "ADM", "ADM_FF" }))
							{
								admFees = admFees + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCase(suppfeevo.getAdmFeeType(), "INS"))
							{
								insFees = insFees + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCase(suppfeevo.getAdmFeeType(), "LTTR"))
							{
								letterFees = letterFees + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCase(suppfeevo.getAdmFeeType(), "PC"))
							{
								pcFees = pcFees + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCase(suppfeevo.getAdmFeeType(), "AUD_REG"))
							{
								auditRegFee = auditRegFee + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCase(suppfeevo.getAdmFeeType(), "PLT_BACK"))
							{
								titlingPlateFee = titlingPlateFee + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCase(suppfeevo.getAdmFeeType(), "TRF_FF"))
							{
								replacementPlateFee = replacementPlateFee + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCase(suppfeevo.getAdmFeeType(), "ADM_FF"))
							{
								replacementPlatesticFee = replacementPlatesticFee + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCase(suppfeevo.getAdmFeeType(), "INSTALL_PLAN"))
							{
								temporaryAuthorityFee = temporaryAuthorityFee + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCase(suppfeevo.getAdmFeeType(), "EMS"))
							{
								ems = ems + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCase(suppfeevo.getAdmFeeType(), "RINST"))
							{
								reinstatementFee = reinstatementFee + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCase(suppfeevo.getAdmFeeType(), "INSURANCE"))
							{
								insuranceFees = insuranceFees + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCaseOr(suppfeevo.getAdmFeeType(), new string[] { "TRF_FF", "TRF" }))
							{
								transferFees = transferFees + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCase(suppfeevo.getAdmFeeType(), "SHP"))
							{
								// Mailing (SHP) fees are summed. When the fee is not waived, the
								// difference between the adjusted and the original fee is added to
								// miscellaneousTotal. For example, an original of 10 adjusted to 4
								// adds -6.
								shpFee = shpFee + suppfeevo.getAdmFeeM();
								if (!StringUtil.equalsIgnoreCase(suppfeevo.WaiveFlag, "Y"))
								{
									miscellaneousTotal = miscellaneousTotal + (suppfeevo.OriFeeM - suppfeevo.AdmFeeM) * -1;
								}
							}
							if (StringUtil.equalsIgnoreCaseOr(suppfeevo.getAdmFeeType(), new string[] { "DEN", "DFC", "TLL" }))
							{
								DENFees = DENFees + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCase(suppfeevo.getAdmFeeType(), "RST"))
							{
								RSTFees = suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCaseOr(suppfeevo.getAdmFeeType(), new string[] { "HST", "01H", "08H" }))
							{
								HSTFees = HSTFees + suppfeevo.getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCaseOr(suppfeevo.getAdmFeeType(), new string[] { "NSF", "NSA", "NSC", "NSP" }))
							{
								nsfFees = nsfFees + suppfeevo.getAdmFeeM();
							}
							else
							{
								otherAdmFees = otherAdmFees + suppfeevo.getAdmFeeM();
							}
						}
					}

					// The totals due are the original invoice amount minus the adjustment in each
					// currency. For example, an original of 500 with an adjustment of 50 gives
					// 450.
					totalDueUsd += invoiceVO.OriginalInvoiceAmtUsd - invoiceVO.InvoiceAdjAmtUsd;
					totalDueCad += invoiceVO.OriginalInvoiceAmtCad - invoiceVO.InvoiceAdjAmtCad;
					originalInvCADAmt += invoiceVO.OriginalInvoiceAmtCad;
					originalInvUSDAmt += invoiceVO.OriginalInvoiceAmtUsd;
					adjUSDAmt += invoiceVO.InvoiceAdjAmtUsd;
					adjCADAmt += invoiceVO.InvoiceAdjAmtCad;

					// County credit and county/state credit are summed over all correction vehicle
					// rows.
					if (correctionVehicleSupplementVOs != null && correctionVehicleSupplementVOs.Length != 0)
					{
						cgvwTotal = correctionVehicleSupplementVOs.Select(a => a.CountyCreditConsumedAmt).Sum();
						cStateandStateCredit = correctionVehicleSupplementVOs.Select(a => a.CntyStateCreditConAmt).Sum();
					}

					// Permit credits actually applied under this correction id are summed into
					// cStateCredit.
					var permitCreditDtos = _iErrorCorrectionVehiclePermitCreditQueryService.fetchCorrctionCorrectionVehiclePermitCreditDtoList(canNumber, FleetnUmber, FleetYear, FleetMonth, webContext.OldSupplementNbr, 0, corUid);
					if (permitCreditDtos.Count > 0)
					{
						cStateCredit = permitCreditDtos.Sum(a => a.ActualCreditPermitAmount);
					}

					// Under an installment plan, the audit billing service recalculates base due
					// and credit through ref. Quarter tax, the quarterly amount and weight fees
					// are then added to due, and their credit counterparts to credit. County and
					// permit credits are replaced by the service's results.
					if (Constants.IsInstallmentPlanAllowed & isEligibleForInstallmentPlan && correctionVehicleSupplementVOs != null)
					{
						decimal rcrQd = 0.00M;
						decimal rcrCoQd = 0.00M;
						decimal rcrSd = 0.00M;
						decimal rcrCoSd = 0.00M;
						decimal rcrTd = 0.00M;
						decimal dcrQd = 0.00M;
						decimal dcrCoQd = 0.00M;
						decimal dcrSd = 0.00M;
						decimal STax = 0.00M;
						decimal QTax = 0.00M;
						_iAuditBillingQueryService.CalculateRegandCreditForQuaterPaymentForAudit(fleetVo, supplementVo, correctionVehicleSupplementVOs, correctionBaseVehFeesDtos, permitCreditDtos, ref baseJurisDue, ref baseJurisCredit, ref QTax, ref STax, ref rcrQd, ref rcrCoQd, ref rcrSd, ref rcrCoSd, ref rcrTd, ref dcrQd, ref dcrCoQd, ref dcrSd, supplementVo.UId);
						baseJurisDue = baseJurisDue + QTax;
						baseJurisDue = baseJurisDue + rcrQd;
						baseJurisDue = baseJurisDue + correctionBaseVehFeesDtos.Sum(a => a.WeightFeeM);
						baseJurisCredit = baseJurisCredit + STax;
						baseJurisCredit = baseJurisCredit + rcrCoQd;
						baseJurisCredit = baseJurisCredit + correctionBaseVehFeesDtos.Sum(a => a.WeightCreditM);
						cgvwTotal = rcrSd;
						cStateCredit = rcrCoSd;
					}
					// With installments enabled but the supplement not eligible, the USD original
					// amount is reset to the invoice figure. For eligible audits it is recomputed
					// as all fees plus the manual adjustment, minus all credits.
					if (Constants.IsInstallmentPlanAllowed && !isEligibleForInstallmentPlan)
					{
						originalInvUSDAmt = invoiceVO.OriginalInvoiceAmtUsd;
					}
					else if (Constants.IsInstallmentPlanAllowed & isEligibleForInstallmentPlan && correctionVehicleSupplementVOs != null && IsAudit)
					{
						decimal temptotalescorFees = baseJurisDue + foreignJurisDue + AABVTDue + admFees + shpFee + CABFeesAmt + DECALFeesAmt + PLTFeesAmt + TAFeesAmt + insFees + letterFees + pcFees + transferFees;
						originalInvUSDAmt = temptotalescorFees + model.ManualAdjBaseJur.Value + auditRegFee + titlingPlateFee + replacementPlateFee + replacementPlatesticFee + temporaryAuthorityFee + ems + reinstatementFee + baseCntyRegFee + electricFee + hybridFee + achdFee + insuranceFees
							- (baseJurisCredit + foreignJurisCredit + AABVTCredit + cgvwTotal + baseCntyRegCredit + electricCredit + hybridCredit + achdCredit + cStateCredit);
					}

					// Consumed GVW credit for the old supplement number and this invoice is added
					// to base credit.
					var gvwCreditDtos = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(supplementVo.AccountNbr, Constants.CREDIT.GVW_CREDIT, supplementVo.FltExpCcYy, supplementVo.FltExpMm, supplementVo.FltNbr, Constants.paymentStatusInd.Consumed, webContext.OldSupplementNbr, supplementVo.InvoiceNbrInd, -1, -1, 0, 0);
					if (gvwCreditDtos.Count > 0)
						baseJurisCredit += gvwCreditDtos.Sum(m => m.ConCrdtM);
					// The base jurisdiction row nets county/state credit together with the other
					// base credits. For example, due 300, credit 40 and county/state credit 10
					// show 250.
					decimal totalBaseJurisCredit = baseJurisCredit + cStateandStateCredit;

					// For an AUD supplement with base jurisdiction "ID", the base row is shown as
					// a registration fee of zero; every other case shows the net base amount.
					if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCase(supplementVo.SuppTypeInd, "AUD"))
					{
						model.FeeDetailRows.Add(addToFeeList("JRB", AppResources.lblRegistrationFee, decimal.Zero, false, true, false, false));
					}
					else
					{
						model.FeeDetailRows.Add(addToFeeList("JRB", AppResources.lblBaseJurisdictionFee, baseJurisDue - totalBaseJurisCredit, false, true, (baseJurisDue - totalBaseJurisCredit != decimal.Zero), false));
					}
					// Intrastate fleets get no jurisdiction-fee row in the main list. In a
					// Canadian jurisdiction the row shows CA due minus CA credit; elsewhere it
					// shows foreign due plus AABVT due.
					if (!StringUtil.equalsIgnoreCase(fleetVo.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
					{
						if (Constants.IsCanadianJurisdiction)
						{
							model.FeeDetailRows.Add(addToFeeList("JRFCAD", AppResources.lblCAJurisdictionFee, AABVTDue - AABVTCredit, false, true, (AABVTDue - AABVTCredit != decimal.Zero), false));
						}
						else
						{
							model.FeeDetailRows.Add(addToFeeList("JRF", AppResources.lblForeignJurFee, foreignJurisDue + AABVTDue, false, true, (foreignJurisDue + AABVTDue != decimal.Zero), false));
						}
					}
					// The US jurisdiction row is always added to the foreign-currency list,
					// netting foreign due against foreign credit.
					model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("JRF", AppResources.lblUSJurisdictionFee, foreignJurisDue - foreignJurisCredit, false, true, (foreignJurisDue - foreignJurisCredit != decimal.Zero), false));

					// A county credit row is added except when the base jurisdiction is DC, CT or
					// ON; the permit credit row appears only for ID.
					if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "DC", "CT", "ON" }))
					{
						model.FeeDetailRows.Add(addToFeeList("CountyCredit", AppResources.lblCntyPlateCredit, cgvwTotal, false, true, (cgvwTotal != decimal.Zero), false));
					}
					if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "ID" }))
					{
						model.FeeDetailRows.Add(addToFeeList("PermitCredit", AppResources.lblpermitcredit, cStateCredit, false, true, (cStateCredit != decimal.Zero), false));
					}
					// The service fee catalog is narrowed by application type, "I" for
					// non-intrastate and "C" for intrastate fleets. Codes already shown by
					// dedicated rows are excluded, and the result is sorted by GL code. The
					// remaining entries become generic rows further down.
					var cdSrvcFeeTypeDtoList = _iCodeTableQueryService.getCdSrvcFeeTypeDtoList();

					if (!StringUtil.equalsIgnoreCase(fleetVo.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
					{
						cdSrvcFeeTypeDtoList = cdSrvcFeeTypeDtoList.Where(a => StringUtil.contains(a.ApplicationType, "I")).OrderBy(a => a.FeeGlCd).ToList();

						if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
						{
							cdSrvcFeeTypeDtoList = cdSrvcFeeTypeDtoList.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, new string[] { "BF1", "BF2", "STKR", "DST", "DPL", "PLT", "AUD_REG" })).OrderBy(a => a.FeeGlCd).ToList();
						}
					}
					else
					{
						cdSrvcFeeTypeDtoList = cdSrvcFeeTypeDtoList.Where(a => StringUtil.contains(a.ApplicationType, "C")).OrderBy(a => a.FeeGlCd).ToList();
						cdSrvcFeeTypeDtoList = cdSrvcFeeTypeDtoList.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, new string[] { "FF1", "FF2", "PC_REG_1", "PC_REG_2", "STKR", "DST", "DPL", "PLT", "NSF_BANK", "AUD_REG", "TRLPTF", "TRLRTF1", "TRLRTF2", "TRLATF", "TRLLTF", "RINST", "AUDRINST", "INSPNLTY1", "INSPNLTY2", "INSPNLTY1I", "INSPNLTY2I" })).OrderBy(a => a.FeeGlCd).ToList();
					}

					// For ID intrastate fleets, electric, hybrid and equal-highway fee rows take
					// their descriptions from the filtered catalog, and their credit rows take
					// resource labels.
					if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCase(fleetVo.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
					{
						model.FeeDetailRows.Add(addToFeeList("ELECTRIC", cdSrvcFeeTypeDtoList.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "ELECTRIC")).FirstOrDefault().CdDesc, electricFee, false, true, (electricFee != decimal.Zero), false));
						model.FeeDetailRows.Add(addToFeeList("ELECTRIC_CREDIT", AppResources.lblElectricFeeCredit, electricCredit, false, true, (electricCredit != decimal.Zero), false));
						model.FeeDetailRows.Add(addToFeeList("HYBRID", cdSrvcFeeTypeDtoList.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "HYBRID")).FirstOrDefault().CdDesc, hybridFee, false, true, (hybridFee != decimal.Zero), false));
						model.FeeDetailRows.Add(addToFeeList("HYBRID_CREDIT", AppResources.lblHybridFeeCredit, hybridCredit, false, true, (hybridCredit != decimal.Zero), false));
						model.FeeDetailRows.Add(addToFeeList("ACHD", cdSrvcFeeTypeDtoList.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "ACHD")).FirstOrDefault().CdDesc, achdFee, false, true, (achdFee != decimal.Zero), false));
						model.FeeDetailRows.Add(addToFeeList("ACHD_CREDIT", AppResources.lblACHDFeeCredit, achdCredit, false, true, (achdCredit != decimal.Zero), false));
					}
					// Outside ON the plate and decal rows are added. For ON the admin, NSU, HST,
					// RST, denial and NSF rows are added instead.
					if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
					{
						model.FeeDetailRows.Add(addToFeeList("PLT", AppResources.lblPlateFees, PLTFeesAmt, false, true, (PLTFeesAmt != decimal.Zero), true));
						model.FeeDetailRows.Add(addToFeeList("STKR", AppResources.lblDecalFee, DECALFeesAmt, false, true, (DECALFeesAmt != decimal.Zero), false));
					}
					else
					{
						model.FeeDetailRows.Add(addToFeeList("ADM_FF", AppResources.AdministrationFees, otherAdmFees, false, true, (otherAdmFees != decimal.Zero), true));
						model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("NSU", AppResources.lblNSFFees, NSUFees, false, true, (NSUFees != decimal.Zero), true));
						model.FeeDetailRows.Add(addToFeeList("HST", AppResources.lblHST, HSTFees, false, true, (HSTFees != decimal.Zero), true));
						model.FeeDetailRows.Add(addToFeeList("RST", AppResources.lblRST, RSTFees, false, true, (RSTFees != decimal.Zero), false));
						model.FeeDetailRows.Add(addToFeeList("DEN", AppResources.lblDenialFees, DENFees, false, true, (DENFees != decimal.Zero), false));
						model.FeeDetailRows.Add(addToFeeList("NSF", AppResources.lblNSFFees, nsfFees, false, true, (nsfFees != decimal.Zero), false));
					}

					if (cdSrvcFeeTypeDtoList != null)
					{
						// Catalog entries become extra rows unless a row with the same FeeCode
						// already exists, so dedicated rows added above take precedence. Under the
						// EOD, EOU and AUD functions, miscellaneous fee types are left out; under
						// any other function every remaining catalog entry is added.
						List<FeeDetailRow> prevfeeDetailRows = _iBillingQueryService.convertToFeeDetails(cdSrvcFeeTypeDtoList).ToVMs();
						foreach (FeeDetailRow feeDetailRow in prevfeeDetailRows)
						{
							if (model.FeeDetailRows.Any(x => x.FeeCode == feeDetailRow.FeeCode))
								continue;

							feeDetailRow.isWaivable = true;
							if ((StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "EOD", "EOU", "AUD" })) && (!StringUtil.equalsIgnoreCaseOr(feeDetailRow.FeeCode, Constants.MiscellaneousfeeType.ToArray())))
								model.FeeDetailRows.Add(addToFeeList(feeDetailRow.FeeCode, feeDetailRow.FeeDescription, feeDetailRow.FeeAmount, false, true, (feeDetailRow.FeeAmount != decimal.Zero), true));
							else if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "EOD", "EOU", "AUD" }))
								model.FeeDetailRows.Add(addToFeeList(feeDetailRow.FeeCode, feeDetailRow.FeeDescription, feeDetailRow.FeeAmount, false, true, (feeDetailRow.FeeAmount != decimal.Zero), true));
						}
					}
					// Each row whose FeeCode exactly matches a correction fee's AdmFeeType takes
					// the first such fee's amount, waive flag and footer flag. This replaces
					// catalog defaults with stored values.
					List<CorrectionSupplementFeeDto> corSuppFeeList = correctionSuppFeeVoArray.ToList();
					if (corSuppFeeList != null)
					{
						foreach (FeeDetailRow feeDetailRow in model.FeeDetailRows)
						{
							if (corSuppFeeList.Any(x => x.AdmFeeType == feeDetailRow.FeeCode))
							{
								CorrectionSupplementFeeDto suppFee = corSuppFeeList.FirstOrDefault(x => x.AdmFeeType == feeDetailRow.FeeCode);
								feeDetailRow.FeeAmount = suppFee.AdmFeeM;
								feeDetailRow.WaiveF = suppFee.WaiveFlag == "Y" ? true : false;
								feeDetailRow.DisplayInFooter = suppFee.AdmFeeM != decimal.Zero ? true : false;
							}
						}
						// The DEN row is rebuilt as the sum of DEN, DFC and TLL amounts. Waive and
						// footer flags come from the last of these present. For example, DEN 10
						// and a waived DFC of 5 give 15 with WaiveF true.
						if (corSuppFeeList.Any(a => StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, new string[] { "DEN", "DFC", "TLL" })))
						{
							foreach (FeeDetailRow endorsementFees in model.FeeDetailRows.Where(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, new string[] { "DEN" })))
							{
								endorsementFees.FeeAmount = 0.00M;
								CorrectionSupplementFeeDto endoCfvo = corSuppFeeList.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "DEN" })).FirstOrDefault();
								if (endoCfvo != null)
								{
									endorsementFees.FeeAmount += endoCfvo.AdmFeeM;
									endorsementFees.WaiveF = endoCfvo.WaiveFlag == "Y" ? true : false;
									endorsementFees.DisplayInFooter = endoCfvo.AdmFeeM != decimal.Zero ? true : false;
								}

								CorrectionSupplementFeeDto dfcCfvo = corSuppFeeList.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "DFC" })).FirstOrDefault();
								if (dfcCfvo != null)
								{
									endorsementFees.FeeAmount += dfcCfvo.AdmFeeM;
									endorsementFees.WaiveF = dfcCfvo.WaiveFlag == "Y" ? true : false;
									endorsementFees.DisplayInFooter = dfcCfvo.AdmFeeM != decimal.Zero ? true : false;
								}

								CorrectionSupplementFeeDto tllCfvo = corSuppFeeList.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "TLL" })).FirstOrDefault();
								if (tllCfvo != null)
								{
									endorsementFees.FeeAmount += tllCfvo.AdmFeeM;
									endorsementFees.WaiveF = tllCfvo.WaiveFlag == "Y" ? true : false;
									endorsementFees.DisplayInFooter = tllCfvo.AdmFeeM != decimal.Zero ? true : false;
								}
							}
						}

						// The NSF row is rebuilt the same way from NSF, NSA and NSP; flags come
						// from the last one present.
						if (corSuppFeeList.Any(a => StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, new string[] { "NSF", "NSA", "NSP" })))
						{
							foreach (FeeDetailRow nsfRow in model.FeeDetailRows.Where(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, new string[] { "NSF" })))
							{
								nsfRow.FeeAmount = 0.00M;
								CorrectionSupplementFeeDto NSF_ = corSuppFeeList.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "NSF" })).FirstOrDefault();
								if (NSF_ != null)
								{
									nsfRow.FeeAmount += NSF_.AdmFeeM;
									nsfRow.WaiveF = NSF_.WaiveFlag == "Y" ? true : false;
									nsfRow.DisplayInFooter = NSF_.AdmFeeM != decimal.Zero ? true : false;
								}

								CorrectionSupplementFeeDto NSA_ = corSuppFeeList.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "NSA" })).FirstOrDefault();
								if (NSA_ != null)
								{
									nsfRow.FeeAmount += NSA_.AdmFeeM;
									nsfRow.WaiveF = NSA_.WaiveFlag == "Y" ? true : false;
									nsfRow.DisplayInFooter = NSA_.AdmFeeM != decimal.Zero ? true : false;
								}

								CorrectionSupplementFeeDto NSP_ = corSuppFeeList.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "NSP" })).FirstOrDefault();
								if (NSP_ != null)
								{
									nsfRow.FeeAmount += NSP_.AdmFeeM;
									nsfRow.WaiveF = NSP_.WaiveFlag == "Y" ? true : false;
									nsfRow.DisplayInFooter = NSP_.AdmFeeM != decimal.Zero ? true : false;
								}
							}
						}

						// The HST row is rebuilt from HST, 01H and 08H amounts; flags come from
						// the last one present.
						if (corSuppFeeList.Any(a => StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, new string[] { "HST", "01H", "08H" })))
						{
							foreach (FeeDetailRow taxFees in model.FeeDetailRows.Where(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, new string[] { "HST" })))
							{
								taxFees.FeeAmount = 0.00M;
								CorrectionSupplementFeeDto HST_ = corSuppFeeList.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "HST" })).FirstOrDefault();
								if (HST_ != null)
								{
									taxFees.FeeAmount += HST_.AdmFeeM;
									taxFees.WaiveF = HST_.WaiveFlag == "Y" ? true : false;
									taxFees.DisplayInFooter = HST_.AdmFeeM != decimal.Zero ? true : false;
								}

								CorrectionSupplementFeeDto HSTt_ = corSuppFeeList.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "01H" })).FirstOrDefault();
								if (HSTt_ != null)
								{
									taxFees.FeeAmount += HSTt_.AdmFeeM;
									taxFees.WaiveF = HSTt_.WaiveFlag == "Y" ? true : false;
									taxFees.DisplayInFooter = HSTt_.AdmFeeM != decimal.Zero ? true : false;
								}

								CorrectionSupplementFeeDto HSTtt_ = corSuppFeeList.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "08H" })).FirstOrDefault();
								if (HSTtt_ != null)
								{
									taxFees.FeeAmount += HSTtt_.AdmFeeM;
									taxFees.WaiveF = HSTtt_.WaiveFlag == "Y" ? true : false;
									taxFees.DisplayInFooter = HSTtt_.AdmFeeM != decimal.Zero ? true : false;
								}
							}
						}
					}
					// Audit sessions add an audit registration row carrying baseJurisDue, and an
					// audit adjustment row in the base currency.
					if (IsAudit)
					{
						model.FeeDetailRows.Add(addToFeeList("AUD_REG", AppResources.lblAuditIxtavanReg, baseJurisDue, false, true, (baseJurisDue != decimal.Zero), false));
					}
					if (IsAudit)
					{
						model.FeeDetailRows.Add(addToFeeList("AuditAdjustmentFee", AppResources.lblAuditAdjFee, auditAdjFees, false, true, (auditAdjFees != decimal.Zero), false));
					}
					// The foreign audit adjustment row is added for AUD supplement types with its
					// flag argument always false.
					if (StringUtil.equalsIgnoreCase(supplementVo.SuppTypeInd, "AUD"))
					{
						model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("AuditAdjustmentFee", AppResources.lblAuditAdjFee, auditAdjFeesFrgn, false, true, false, false));
					}
					// The net row in the main list uses the CAD original in a Canadian
					// jurisdiction and the USD original otherwise. The foreign-currency list
					// always gets the USD original.
					if (invoiceVO != null)
					{
						model.FeeDetailRows.Add(addToFeeList("NetAmountDue", AppResources.lblNetAmount, Constants.IsCanadianJurisdiction ? originalInvCADAmt : originalInvUSDAmt, false, true, true, false));
						model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("NetAmountDue", AppResources.lblNetAmount, originalInvUSDAmt, false, true, true, false));
					}
					// The mail-in state is taken from the supplement's mail flag, and PrevMailIn
					// records it so a later change can be detected.
					model.MailingFee = shpFee;
					model.AdjustMailingFee = miscellaneousTotal;
					model.MailIn = StringUtil.equalsIgnoreCase(supplementVo.MailF, Constants.MailingMethods.Mail_In);
					model.PrevMailIn = model.MailIn;

					if (StringUtil.equalsIgnoreCase(supplementVo.SuppTypeInd, "EOU"))
					{
						lateFilFeeTotal = decimal.MinusOne * lateFilFeeTotal;
						renewFFTotal = decimal.MinusOne * renewFFTotal;
						prorateFeeTotal = decimal.MinusOne * prorateFeeTotal;
					}
					model.LateFilingPnlty = lateFilFeeTotal;
					model.LatePaymentPnlty = renewFFTotal;
					model.AAVTLatePnlty = prorateFeeTotal;

					// With a correction invoice, TotalDue and ManualAdjBaseJur are overwritten
					// with the invoice's figures in the base currency.
					if (invoiceVO != null)
					{
						model.TotalDue = Constants.IsCanadianJurisdiction ? totalDueCad : totalDueUsd;
						model.ManualAdjBaseJur = Constants.IsCanadianJurisdiction ? adjCADAmt : adjUSDAmt;
					}
					#endregion error_Correction
				}
				else
				{
					#region IRPRegistration
					decimal baseJurisDue = 0.00M;
					decimal baseJurisCredit = 0.00M;
					decimal foreignJurisDue = 0.00M;
					decimal foreignJurisCredit = 0.00M;
					decimal AABVTDue = 0.00M;
					decimal AABVTCredit = 0.00M;
					decimal foreignJurisTotalDue = 0.00M;
					decimal foreignJurisTotalCredit = 0.00M;
					decimal adminFeesTotal = 0.00M;
					decimal escrowAmount = 0.00M;
					decimal netAmountDue = 0.00M;
					decimal foreignNetAmountDue = 0.00M;
					decimal vehForeignJurisDue = 0.00M;
					decimal vehForeignJurisCredit = 0.00M;
					decimal vehCaJurisDue = 0.00M;
					decimal vehCaJurisCredit = 0.00M;
					decimal MailingFeeAmt = 0.00M;
					decimal AdjustMailingFee = 0.00M;
					decimal ExchangeRate = 0.00M;
					decimal cgvwTotal = 0.00M;
					decimal cgvCreditTotal = 0.00M;
					decimal cStateandStateCredit = 0.00M;
					decimal laterenewalpanelty = 0.00M;
					decimal baseCntyRegFee = 0.00M;
					decimal baseCntyRegCredit = 0.00M;
					decimal electricFee = 0.00M;
					decimal electricCredit = 0.00M;
					decimal hybridFee = 0.00M;
					decimal hybridCredit = 0.00M;
					decimal achdFee = 0.00M;
					decimal achdCredit = 0.00M;
					decimal quarterTax = 0.00M;
					decimal quarterTaxCredit = 0.00M;
					decimal splitBaseJurisDue = 0.00M;
					decimal splitBaseJurisCredit = 0.00M;
					// Converted-data supplements, or the delete-vehicle-credit setting, make the
					// vehicle fee query include deleted vehicle credits.
					bool isAXVinConverted = _iSupplementQueryService.isAXVinConvertedData(canNumber, FleetnUmber, FleetYear, FleetMonth, supplementNumber);

					// The vehicle service fills the six ref accumulators for base, CA and foreign
					// due and credit, starting from zero.
					_iVehicleQueryService.getVehiclesFees(canNumber, FleetnUmber, FleetYear, FleetMonth, supplementNumber, Constants.UtilSettings.BaseJuris, ref baseJurisDue, ref baseJurisCredit, ref vehCaJurisDue, ref vehCaJurisCredit, ref vehForeignJurisDue, ref vehForeignJurisCredit, isAXVinConverted || Constants.DisplayDeleteVehicleCredit);

					VehicleSupplementDto[] vehicleSupplementDtos = _iVehicleQueryService.fetchVehicleSuppDetails(supplementVo.AccountNbr, supplementVo.FltNbr, supplementVo.FltExpCcYy, supplementVo.FltExpMm, supplementVo.SuppNbr);
					List<BaseVehFeesDto> baseVehFeesDtoList = _iVehicleQueryService.getBaseVehFeesDtos(canNumber, FleetnUmber, FleetYear, FleetMonth, supplementNumber);

					suppfeeVOArray = mcsInvoiceService.getSuppFeeFor(canNumber, FleetnUmber, FleetYear, FleetMonth, supplementNumber);

					// Base vehicle fee components are summed. For intrastate fleets, base and
					// weight amounts are also added to the base jurisdiction totals.
					if (baseVehFeesDtoList.Count > 0)
					{
						baseCntyRegFee = baseCntyRegFee + baseVehFeesDtoList.Sum(a => a.BaseCntyRegM);
						baseCntyRegCredit = baseCntyRegCredit + baseVehFeesDtoList.Sum(a => a.BaseCntyRegCreditM);
						electricFee = electricFee + baseVehFeesDtoList.Sum(a => a.ElectricFeeM);
						electricCredit = electricCredit + baseVehFeesDtoList.Sum(a => a.ElectricCreditM);
						hybridFee = hybridFee + baseVehFeesDtoList.Sum(a => a.HybridFeeM);
						hybridCredit = hybridCredit + baseVehFeesDtoList.Sum(a => a.HybridCreditM);
						achdFee = achdFee + baseVehFeesDtoList.Sum(a => a.EqualHWYFeeM);
						achdCredit = achdCredit + baseVehFeesDtoList.Sum(a => a.EqualHWYFeeCreditM);
						if (StringUtil.equalsIgnoreCase(fleetVo.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
						{
							baseJurisDue = baseJurisDue + baseVehFeesDtoList.Sum(a => a.BaseM + a.WeightFeeM);
							baseJurisCredit = baseJurisCredit + baseVehFeesDtoList.Sum(a => a.BaseCreditM + a.WeightCreditM);
						}
					}
					model.FeeDetailRows = new List<FeeDetailRow>();
					model.FeeDetailRowsForForeignCurrency = new List<FeeDetailRow>();
					foreignJurisDue += vehForeignJurisDue;
					foreignJurisCredit += vehForeignJurisCredit;
					AABVTDue += vehCaJurisDue;
					AABVTCredit += vehCaJurisCredit;
					// The jurisdiction totals are netted against the base amounts. In a Canadian
					// jurisdiction, AABVT due and credit have the base amounts subtracted.
					// Elsewhere the foreign total is foreign plus AABVT minus base; for example,
					// foreign 100, AABVT 400 and base 300 give a foreign total of 200.
					if (Constants.IsCanadianJurisdiction)
					{
						AABVTDue -= baseJurisDue;
						AABVTCredit -= baseJurisCredit;
						foreignJurisTotalDue = foreignJurisDue + AABVTDue;
						foreignJurisTotalCredit = foreignJurisCredit + AABVTCredit;
					}
					else
					{
						foreignJurisTotalDue = foreignJurisDue + AABVTDue - baseJurisDue;
						foreignJurisTotalCredit = foreignJurisCredit + AABVTCredit - baseJurisCredit;
					}
					// County credit and county/state credit are summed over the supplement's
					// vehicle rows.
					if (vehicleSupplementDtos != null)
					{
						foreach (VehicleSupplementDto dto in vehicleSupplementDtos)
						{
							cgvwTotal = cgvwTotal + dto.CountyCreditConsumedAmt;
							cStateandStateCredit = cStateandStateCredit + dto.CntyStateCreditConAmt;
						}
					}
					// Permit credit totals across this supplement's permit credit rows.
					List<VehiclePermitCreditDto> vehiclePermitCreditDto = _iVehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList(supplementVo.AccountNbr, supplementVo.FltNbr, supplementVo.FltExpCcYy, supplementVo.FltExpMm, supplementVo.SuppNbr, 0);
					if (vehiclePermitCreditDto != null)
					{
						foreach (VehiclePermitCreditDto dto in vehiclePermitCreditDto)
						{
							cgvCreditTotal = cgvCreditTotal + dto.ActualCreditPermitAmount;
						}
					}

					// Under an installment plan, the billing service recalculates base due and
					// credit through ref, using the supplement's vehicles and fees. Quarter tax,
					// the quarterly amounts and weight fees are then added, and county and permit
					// credits are replaced by the service's results.
					if (Constants.IsInstallmentPlanAllowed & isEligibleForInstallmentPlan && vehicleSupplementDtos != null)
					{
						decimal rcrQd = 0.00M;
						decimal rcrCoQd = 0.00M;
						decimal rcrSd = 0.00M;
						decimal rcrCoSd = 0.00M;
						decimal rcrTd = 0.00M;
						decimal dcrQd = 0.00M;
						decimal dcrCoQd = 0.00M;
						decimal dcrSd = 0.00M;
						var VehicleInfo = _iVehicleQueryService.getVehiclesFees(supplementVo.AccountNbr, supplementVo.FltNbr, supplementVo.FltExpCcYy, supplementVo.FltExpMm, supplementVo.SuppNbr);
						_iBillingCommandService.CalculateRegandCreditForQuaterPayment(fleetVo, supplementVo, vehicleSupplementDtos, baseVehFeesDtoList, vehiclePermitCreditDto, VehicleInfo, ref baseJurisDue, ref baseJurisCredit, ref quarterTax, ref quarterTaxCredit, ref rcrQd, ref rcrCoQd, ref rcrSd, ref rcrCoSd, ref rcrTd, ref dcrQd, ref dcrCoQd, ref dcrSd);
						baseJurisDue = baseJurisDue + quarterTax;
						baseJurisDue = baseJurisDue + rcrQd;
						baseJurisDue = baseJurisDue + baseVehFeesDtoList.Sum(a => a.WeightFeeM);
						baseJurisCredit = baseJurisCredit + quarterTaxCredit;
						baseJurisCredit = baseJurisCredit + rcrCoQd;
						baseJurisCredit = baseJurisCredit + baseVehFeesDtoList.Sum(a => a.WeightCreditM);
						cgvwTotal = rcrSd;
						cgvCreditTotal = rcrCoSd;
					}
					// DEV supplements show no base credit unless the delete-vehicle-credit setting
					// is on.
					if (supplementVo.getSuppTypeInd() == "DEV" && !Constants.DisplayDeleteVehicleCredit)
					{
						baseJurisCredit = 0.00M;
					}

					// Consumed GVW, county and county/state credits for this supplement and
					// invoice are summed. Each non-empty kind gets its own row, except that GVW
					// has no row for CT.
					var gvwCreditDtos = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(supplementVo.AccountNbr, Constants.CREDIT.GVW_CREDIT, supplementVo.FltExpCcYy, supplementVo.FltExpMm, supplementVo.FltNbr, Constants.paymentStatusInd.Consumed, supplementVo.SuppNbr, supplementVo.InvoiceNbrInd, -1, -1, 0, 0);
					var countyCreditDtos = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(supplementVo.AccountNbr, Constants.CREDIT.CNTY_CREDIT, supplementVo.FltExpCcYy, supplementVo.FltExpMm, supplementVo.FltNbr, Constants.paymentStatusInd.Consumed, supplementVo.SuppNbr, supplementVo.InvoiceNbrInd, -1, -1, 0, 0);
					var countyStateCreditDtos = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(supplementVo.AccountNbr, Constants.CREDIT.CNTY_STATE_CREDIT, supplementVo.FltExpCcYy, supplementVo.FltExpMm, supplementVo.FltNbr, Constants.paymentStatusInd.Consumed, supplementVo.SuppNbr, supplementVo.InvoiceNbrInd, -1, -1, 0, 0);
					decimal gvwCredit = 0.00M;
					decimal countyCredit = 0.00M;
					decimal countyStateCredit = 0.00M;
					if (gvwCreditDtos.Count > 0)
					{
						gvwCredit = gvwCreditDtos.Sum(m => m.ConCrdtM);
						if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
						{
							model.FeeDetailRows.Add(addToFeeList("CGVW", "ConsumedGVWCredit", gvwCredit, false, false, (gvwCredit != decimal.Zero), false));
						}
					}
					if (countyCreditDtos != null && countyCreditDtos.Count > 0)
					{
						countyCredit = countyCreditDtos.Sum(m => m.ConCrdtM);
						model.FeeDetailRows.Add(addToFeeList("CCRD", "ConsumedCountyCredit", countyCredit, false, false, (countyCredit != decimal.Zero), false));
					}
					if (countyStateCreditDtos != null && countyStateCreditDtos.Count > 0)
					{
						countyStateCredit = countyStateCreditDtos.Sum(m => m.ConCrdtM);
						model.FeeDetailRows.Add(addToFeeList("SCRD", "ConsumedCountyStateCredit", countyStateCredit, false, false, (countyStateCredit != decimal.Zero), false));
					}
					// All consumed credits plus county/state credit are folded into base credit
					// before the net-due formulas.
					baseJurisCredit += gvwCredit + countyCredit + countyStateCredit + cStateandStateCredit;

					List<SuppFeeDto> suppFeeDtoList = suppfeeVOArray.ToList();
					// For CT with no stored LRP fee, a late renewal penalty is computed as late
					// years times the catalog LRP amount. For example, 2 late years at 50 give
					// 100. It stays 0.00 when the supplement is not eligible or the catalog has no
					// LRP entry.
					SuppFeeDto lrpFee = suppFeeDtoList.Where(a => a.AdmFeeType.Equals("LRP")).FirstOrDefault();
					if (lrpFee == null && Constants.UtilSettings.BaseJuris == "CT")
					{
						int totalLateYear = 0;
						CdSrvcFeeTypeDto cstLRPProrate = _iCodeTableQueryService.FetchRecordByAdminFeeType("LRP");
						if (_iBillingCommandService.IseligibleforLaterenewalPanelty(supplementVo, webContext.IrpFunction, vehicleSupplementDtos, model.ReceiptDate.Value, ref totalLateYear, webContext.ToSessionContext()) && cstLRPProrate != null)
						{
							laterenewalpanelty = totalLateYear * cstLRPProrate.SrvcFeeAmt;
						}
						else
						{
							laterenewalpanelty = 0.00M;
						}
					}

					model.Escrow = escrowAmount.Equals(decimal.Zero) ? 0.00M : Math.Round(escrowAmount, 2);
					model.MailingFee = MailingFeeAmt.Equals(decimal.Zero) ? 0.00M : Math.Round(MailingFeeAmt, 2);
					model.AdjustMailingFee = AdjustMailingFee.Equals(decimal.Zero) ? 0.00M : Math.Round(AdjustMailingFee, 2);
					// MailIn and PrevMailIn are forced to true when a mailing fee applies or the
					// supplement is flagged mail-in. Otherwise they keep the model's values.
					if (model.MailingFee > 0 || model.AdjustMailingFee > 0 || StringUtil.equalsIgnoreCase(supplementVo.MailF, Constants.MailingMethods.Mail_In))
					{
						model.MailIn = true;
						model.PrevMailIn = true;
					}

					// The status description is looked up again from SUPPSTS for the registration
					// path.
					model.SupplementStatus = codetableService.getCodeTableDesc("SUPPSTS", supplementVo.getSuppStateInd(), webContext.UserLanguagePref);

					// The EOD type keeps the description set earlier. EOU gets the undo-vehicle
					// label. Restricted or intrastate fleets with AFL or AAC types get fixed
					// labels and mark the session as an intrastate fleet. Everything else uses the
					// SUPPTYPE code table.
					if (StringUtil.equalsIgnoreCase(supplementVo.SuppTypeInd, "EOD"))
					{
					}
					else if (StringUtil.equalsIgnoreCase(supplementVo.SuppTypeInd, "EOU"))
					{
						model.SupplementDesc = AppResources.lblErrorUndoVehicle;
					}
					else if (StringUtil.equalsIgnoreCaseOr(fleetVo.CMVFleetType, new string[] { Constants.CMV_FLEET_TYPES.RESTRICTED, Constants.CMV_FLEET_TYPES.INTRASTATE }))
					{
						if (StringUtil.equalsIgnoreCase(supplementVo.SuppTypeInd, "AFL"))
						{
							// The session flag set here is read further down to suppress the
							// foreign jurisdiction rows.
							webContext.IsIntrastateFleet = true;
							model.SupplementDesc = "NEW INTRASTATE FLEET".ToUpper();
						}
						else if (StringUtil.equalsIgnoreCase(supplementVo.SuppTypeInd, "AAC"))
						{
							webContext.IsIntrastateFleet = true;
							model.SupplementDesc = "NEW INTRASTATE ACCOUNT".ToUpper();
						}
						else
						{
							model.SupplementDesc = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", supplementVo.SuppTypeInd, webContext.UserLanguagePref);
						}
					}
					else
					{
						model.SupplementDesc = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", supplementVo.SuppTypeInd, webContext.UserLanguagePref);
					}
					// Repeated after the consumed credits were added above, so for DEV supplements
					// those credits are dropped as well.
					if (supplementVo.getSuppTypeInd() == "DEV" && !Constants.DisplayDeleteVehicleCredit)
					{
						baseJurisCredit = 0.00M;
					}

					// The net due is all fees plus the manual adjustment and late renewal penalty,
					// minus credits. Outside a Canadian jurisdiction the county, electric, hybrid
					// and equal-highway credits are also subtracted. For example, base 300,
					// foreign total 200, adjustment 10 and credits 40 and 20 give 450.
					if (Constants.IsCanadianJurisdiction)
					{
						decimal totalFees = baseJurisDue + AABVTDue + adminFeesTotal + MailingFeeAmt + CABFeesAmt + DECALFeesAmt + PLTFeesAmt + TAFeesAmt;
						netAmountDue = totalFees + model.ManualAdjBaseJur.Value + laterenewalpanelty + baseCntyRegFee + electricFee + hybridFee + achdFee
							- (baseJurisCredit + AABVTCredit + cgvwTotal + cgvCreditTotal);
						foreignNetAmountDue = foreignJurisDue - foreignJurisCredit;
					}
					else
					{
						decimal totalFeesUS = baseJurisDue + foreignJurisTotalDue + adminFeesTotal + MailingFeeAmt + CABFeesAmt + DECALFeesAmt + PLTFeesAmt + TAFeesAmt;
						netAmountDue = totalFeesUS + model.ManualAdjBaseJur.Value + laterenewalpanelty + baseCntyRegFee + electricFee + hybridFee + achdFee
							- (baseJurisCredit + foreignJurisTotalCredit + cgvwTotal + baseCntyRegCredit + electricCredit + hybridCredit + achdCredit + cgvCreditTotal);
					}
					// Schedule-split configurations get a second-schedule due and credit from the
					// billing service. Base due and credit go in by ref, so the BF1 and JRBC rows
					// show the values after this call.
					if (Constants.isBaseVehFeeExists)
					{
						Tuple<decimal, decimal> bfTuple = _iBillingQueryService.getSplitedScheduledFees(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, baseVehFeesDtoList, ref baseJurisDue, ref baseJurisCredit);
						splitBaseJurisDue = bfTuple.Item1;
						splitBaseJurisCredit = bfTuple.Item2;
					}
					decimal NSUFees = 0.0M;
					decimal HSTFees = 0.0M;
					decimal RSTFees = 0.0M;
					decimal DENFees = 0.0M;
					decimal nsfFees = 0.0M;
					// Only the first USD supplement fee row is read. It becomes NSUFees only when
					// an invoice is found.
					McsIrSupFeeUsdDto[] suppFeeUsdDtos = _iBillingQueryService.getSuppFeeUSDFor(canNumber, FleetnUmber, FleetYear, FleetMonth, supplementNumber);
					decimal suppFeeUsdAmt = 0.00M;
					if (suppFeeUsdDtos.Length != 0)
					{
						suppFeeUsdAmt = suppFeeUsdDtos[0].AdmFeeM;
					}
					BaseVehFeesDto baseVehFeesDto = _iVehicleQueryService.getBaseVehiclesFees(canNumber, FleetnUmber, FleetYear, FleetMonth, supplementNumber);
					EntInvoiceDto invoiceDto = _iEntInvoiceQueryService.fetchInvDtls(supplementVo.getInvoiceNbrInd());
					if (invoiceDto != null)
					{
						// When an invoice is found, its amounts replace the net totals computed
						// above. The CAD amount (outside a Canadian base with the USD one) feeds the main net due and the USD amount feeds
						// the foreign-currency net due. NSU takes the first USD supplement fee
						// only in this case.
						netAmountDue = Constants.IsCanadianJurisdiction ? invoiceDto.InvoiceAmtDueCad : invoiceDto.InvoiceAmtDueCad + invoiceDto.InvoiceAmtDueUsd;
						foreignNetAmountDue = invoiceDto.InvoiceAmtDueUsd;
						NSUFees = suppFeeUsdAmt;
					}
					// Stored supplement fees are grouped into denial (DEN, DFC, TLL), RST, HST
					// (HST, 01H, 08H) and NSF (NSF, NSA, NSC, NSP). Every other type adds to
					// adminFeesTotal.
					if (suppfeeVOArray != null)
					{
						for (int index = 0; index < suppfeeVOArray.Length; index++)
						{
							if (StringUtil.equalsIgnoreCaseOr(suppfeeVOArray[index].getAdmFeeType(), new string[] { "DEN", "DFC", "TLL" }))
							{
								DENFees += suppfeeVOArray[index].getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCase(suppfeeVOArray[index].getAdmFeeType(), "RST"))
							{
								RSTFees = suppfeeVOArray[index].getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCaseOr(suppfeeVOArray[index].getAdmFeeType(), new string[] { "HST", "01H", "08H" }))
							{
								HSTFees += suppfeeVOArray[index].getAdmFeeM();
							}
							else if (StringUtil.equalsIgnoreCaseOr(suppfeeVOArray[index].getAdmFeeType(), new string[] { "NSF", "NSA", "NSC", "NSP" }))
							{
								nsfFees += suppfeeVOArray[index].getAdmFeeM();
							}
							else
							{
								adminFeesTotal += suppfeeVOArray[index].getAdmFeeM();
							}
						}
						// Current denial data for the fleet's RIN is requested through the UIC
						// connector and converted to supplement fee rows. DFC plus TLL, and the
						// NSF group, are totalled from the response.
						AppErrors denialErrors = new AppErrors();
						LcsDenialInfo denialInfo = new LcsDenialInfo();
						GetDenialInfoRequest denialInfoRequest = new GetDenialInfoRequest() { parentRin = fleetVo.FlFleetRin };
						UICInput uicInput = new UICInput() { ParameterDto = denialInfoRequest, InterfaceName = "VELLENOService", UNAME = webContext.UserId, OperationName = "GetDenialInfo" };
						UICOutput uicOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());
						// With no output or no response object the stored denial and NSF amounts
						// stand unchanged.
						if (uicOutput != null)
						{
							if (uicOutput.ResponseDto != null)
							{
								denialInfo = (LcsDenialInfo)uicOutput.ResponseDto;
								if (denialInfo != null)
								{
									List<SuppFeeDto> denialSuppFees = _iBillingCommandService.getSuppFeeDtosFromLcsDenialInfo(denialInfo, webContext.ToSessionContext(), "N");
									List<SuppFeeDto> denialFeeList = denialSuppFees.Where(a => a.AdmFeeType.Equals("DFC") || a.AdmFeeType.Equals("TLL")).ToList();
									decimal denialFeeTotal = denialFeeList.Sum(a => a.AdmFeeM);
									List<SuppFeeDto> nsfFeeList = denialSuppFees.Where(a => a.AdmFeeType.Equals("NSF") || a.AdmFeeType.Equals("NSA") || a.AdmFeeType.Equals("NSC") || a.AdmFeeType.Equals("NSP")).ToList();
									decimal nsfFeeTotal = nsfFeeList.Sum(a => a.AdmFeeM);
									// When the fresh denial total differs from the stored one, the
									// difference moves the net due. For example, stored 20 and
									// fresh 35 raise net due by 15. It also sets model.denialFees
									// and records message IRPPAY54.
									if (denialFeeTotal.CompareTo(Convert.ToDecimal(DENFees)) != 0)
									{
										decimal previousDenialFees = DENFees;
										DENFees = denialFeeTotal;
										netAmountDue = netAmountDue - previousDenialFees + denialFeeTotal;
										model.denialFees = DENFees;
										denialErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPPAY54), false));
									}
									// A changed NSF total adjusts the net due by the difference in
									// the same way.
									if (nsfFeeTotal.CompareTo(Convert.ToDecimal(nsfFees)) != 0)
									{
										decimal previousNsfFees = nsfFees;
										nsfFees = nsfFeeTotal;
										netAmountDue = netAmountDue - previousNsfFees + nsfFeeTotal;
									}
								}
							}
						}
					}

					// Schedule-split configurations show two schedules with separate credit rows.
					// Otherwise a single base row shows the rounded net of due minus credit.
					if (Constants.isBaseVehFeeExists)
					{
						model.FeeDetailRows.Add(addToFeeList("BF1", AppResources.lblMOScheduleI, baseJurisDue, false, true, (baseJurisDue != decimal.Zero), false));
						model.FeeDetailRows.Add(addToFeeList("BF2", AppResources.lblMOScheduleII, splitBaseJurisDue, false, true, (splitBaseJurisDue != decimal.Zero), false));
						model.FeeDetailRows.Add(addToFeeList("JRBC", AppResources.lblMOScheduleICreditApplied, baseJurisCredit, false, true, (baseJurisCredit != decimal.Zero), false));
						model.FeeDetailRows.Add(addToFeeList("JRBC", AppResources.lblMOScheduleIICreditApplied, splitBaseJurisCredit, false, true, (splitBaseJurisCredit != decimal.Zero), false));
					}
					else
					{
						// Math.Round here uses the default to-even rounding, so a net of 100.125
						// shows as 100.12.
						model.FeeDetailRows.Add(addToFeeList("JRB", AppResources.lblBaseJurisdictionFee, (baseJurisDue - baseJurisCredit).Equals(decimal.Zero) ? 0.00M : Math.Round(baseJurisDue - baseJurisCredit, 2), false, true, (baseJurisDue - baseJurisCredit != decimal.Zero), false));
					}
					// A Canadian jurisdiction shows a CA row in the main list and a US row in the
					// foreign-currency list. Elsewhere, foreign due and credit rows appear unless
					// the session marks the fleet as intrastate.
					if (Constants.IsCanadianJurisdiction)
					{
						model.FeeDetailRows.Add(addToFeeList("JRFCAD", AppResources.lblCAJurisdictionFee, AABVTDue - AABVTCredit, false, true, (AABVTDue - AABVTCredit != decimal.Zero), false));
						model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("JRF", AppResources.lblUSJurisdictionFee, foreignJurisDue - foreignJurisCredit, false, true, (foreignJurisDue - foreignJurisCredit != decimal.Zero), false));
					}
					else
					{
						if (!webContext.IsIntrastateFleet)
						{
							model.FeeDetailRows.Add(addToFeeList("JRF", AppResources.lblForeignJurFee, foreignJurisTotalDue.Equals(decimal.Zero) ? 0.00M : Math.Round(foreignJurisTotalDue, 2), false, true, (foreignJurisTotalDue != decimal.Zero), false));
							model.FeeDetailRows.Add(addToFeeList("JRFC", AppResources.lblForeignJurCrdApplied, foreignJurisTotalCredit.Equals(decimal.Zero) ? 0.00M : Math.Round(foreignJurisTotalCredit, 2), false, true, (foreignJurisTotalCredit != decimal.Zero), false));
						}
					}
					// The county credit row is added except for DC, CT and ON; the permit credit
					// row appears only for ID.
					if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "DC", "CT", "ON" }))
					{
						model.FeeDetailRows.Add(addToFeeList("CountyCredit", AppResources.lblCntyPlateCredit, cgvwTotal.Equals(decimal.Zero) ? 0.00M : Math.Round(cgvwTotal, 2), false, true, (cgvwTotal != decimal.Zero), false));
					}
					if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "ID" }))
					{
						model.FeeDetailRows.Add(addToFeeList("PermitCredit", AppResources.lblpermitcredit, cgvCreditTotal, false, true, (cgvCreditTotal != decimal.Zero), false));
					}
					// The same catalog narrowing as on the correction path, with a different set
					// of codes excluded per fleet type.
					var cdSrvcFeeTypeDtoList = _iCodeTableQueryService.getCdSrvcFeeTypeDtoList();

					if (!StringUtil.equalsIgnoreCase(fleetVo.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
					{
						cdSrvcFeeTypeDtoList = cdSrvcFeeTypeDtoList.Where(a => StringUtil.contains(a.ApplicationType, "I")).OrderBy(a => a.FeeGlCd).ToList();

						if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
						{
							cdSrvcFeeTypeDtoList = cdSrvcFeeTypeDtoList.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, new string[] { "BF1", "BF2", "STKR", "DST", "DPL", "PLT", "RINST", "AUDRINST", "INSPNLTY1", "INSPNLTY2" })).OrderBy(a => a.FeeGlCd).ToList();
						}
					}
					else
					{
						cdSrvcFeeTypeDtoList = cdSrvcFeeTypeDtoList.Where(a => StringUtil.contains(a.ApplicationType, "C")).OrderBy(a => a.FeeGlCd).ToList();
						cdSrvcFeeTypeDtoList = cdSrvcFeeTypeDtoList.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, new string[] { "FF1", "FF2", "PC_REG_1", "PC_REG_2", "STKR", "DST", "DPL", "PLT", "NSF_BANK", "AUD_REG", "TRLPTF", "TRLRTF1", "TRLRTF2", "AUDRINST", "TRLATF", "TRLLTF", "RINST", "INSPNLTY1I", "INSPNLTY2I" })).OrderBy(a => a.FeeGlCd).ToList();
					}

					// For ID intrastate fleets, electric, hybrid and equal-highway rows are added,
					// with descriptions taken from the filtered catalog.
					if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCase(fleetVo.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
					{
						model.FeeDetailRows.Add(addToFeeList("ELECTRIC", cdSrvcFeeTypeDtoList.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "ELECTRIC")).FirstOrDefault().CdDesc, electricFee, false, true, (electricFee != decimal.Zero), false));
						model.FeeDetailRows.Add(addToFeeList("ELECTRIC_CREDIT", AppResources.lblElectricFeeCredit, electricCredit, false, true, (electricCredit != decimal.Zero), false));
						model.FeeDetailRows.Add(addToFeeList("HYBRID", cdSrvcFeeTypeDtoList.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "HYBRID")).FirstOrDefault().CdDesc, hybridFee, false, true, (hybridFee != decimal.Zero), false));
						model.FeeDetailRows.Add(addToFeeList("HYBRID_CREDIT", AppResources.lblHybridFeeCredit, hybridCredit, false, true, (hybridCredit != decimal.Zero), false));
						model.FeeDetailRows.Add(addToFeeList("ACHD", cdSrvcFeeTypeDtoList.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "ACHD")).FirstOrDefault().CdDesc, achdFee, false, true, (achdFee != decimal.Zero), false));
						model.FeeDetailRows.Add(addToFeeList("ACHD_CREDIT", AppResources.lblACHDFeeCredit, achdCredit, false, true, (achdCredit != decimal.Zero), false));
					}

					// Plate and decal rows are skipped for MO and ON.
					if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO") && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
					{
						model.FeeDetailRows.Add(addToFeeList("PLT", AppResources.lblPlateFees, PLTFeesAmt, false, true, (PLTFeesAmt != decimal.Zero), true));
						model.FeeDetailRows.Add(addToFeeList("STKR", AppResources.lblDecalFee, DECALFeesAmt, false, true, (DECALFeesAmt != decimal.Zero), false));
					}
					// These fixed rows are always added, so later catalog entries with the same
					// codes are skipped by the duplicate check.
					model.FeeDetailRows.Add(addToFeeList("ADM_FF", AppResources.AdministrationFees, adminFeesTotal, false, true, (adminFeesTotal != decimal.Zero), true));
					model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("NSU", AppResources.lblNSFFees, NSUFees, false, true, (NSUFees != decimal.Zero), true));
					model.FeeDetailRows.Add(addToFeeList("HST", AppResources.lblHST, HSTFees, false, true, (HSTFees != decimal.Zero), true));
					model.FeeDetailRows.Add(addToFeeList("RST", AppResources.lblRST, RSTFees, false, true, (RSTFees != decimal.Zero), false));
					model.FeeDetailRows.Add(addToFeeList("DEN", AppResources.lblDenialFees, DENFees, false, true, (DENFees != decimal.Zero), false));
					model.FeeDetailRows.Add(addToFeeList("NSF", AppResources.lblNSFFees, nsfFees, false, true, (nsfFees != decimal.Zero), false));

					if (cdSrvcFeeTypeDtoList != null)
					{
						List<FeeDetailRow> feeDetailRows = _iBillingQueryService.convertToFeeDetails(cdSrvcFeeTypeDtoList).ToVMs();
						foreach (FeeDetailRow feeDetailRow in feeDetailRows)
						{
							if (model.FeeDetailRows.Any(x => x.FeeCode == feeDetailRow.FeeCode))
								continue;

							feeDetailRow.isWaivable = true;
							// Miscellaneous fee types are left out only under the DEV function;
							// every other catalog row is added when its code is new.
							if ((StringUtil.equalsIgnoreCaseOr(feeDetailRow.FeeCode, Constants.MiscellaneousfeeType.ToArray()) && !StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "DEV" })) || (!StringUtil.equalsIgnoreCaseOr(feeDetailRow.FeeCode, Constants.MiscellaneousfeeType.ToArray())))
								model.FeeDetailRows.Add(addToFeeList(feeDetailRow.FeeCode, feeDetailRow.FeeDescription, feeDetailRow.FeeAmount, false, true, (feeDetailRow.FeeAmount != decimal.Zero), true));
						}
					}
					// Stored supplement fees overlay matching rows by exact code. An LRP row takes
					// the computed late renewal penalty instead of the stored amount.
					if (suppFeeDtoList != null)
					{
						foreach (FeeDetailRow feeDetailRow in model.FeeDetailRows)
						{
							if (suppFeeDtoList.Any(x => x.AdmFeeType == feeDetailRow.FeeCode))
							{
								SuppFeeDto suppFee = suppFeeDtoList.FirstOrDefault(x => x.AdmFeeType == feeDetailRow.FeeCode);
								feeDetailRow.FeeAmount = suppFee.AdmFeeType == "LRP" ? laterenewalpanelty : suppFee.AdmFeeM;
								feeDetailRow.WaiveF = suppFee.WaiveFlag == "Y" ? true : false;
								feeDetailRow.DisplayInFooter = suppFee.AdmFeeM != decimal.Zero ? true : false;
							}
						}
					}

					// Without a stored LPP fee, a positive late renewal penalty is written onto
					// the LRP row and marked not waived.
					if (!suppFeeDtoList.Any(a => a.AdmFeeType.Equals("LPP")) && laterenewalpanelty > decimal.Zero)
					{
						FeeDetailRow renewalPenalty = model.FeeDetailRows.Where(a => a.FeeCode.Equals("LRP")).FirstOrDefault();
						renewalPenalty.FeeAmount = laterenewalpanelty;
						renewalPenalty.WaiveF = false;
					}

					// Both net rows are rounded to two places and always shown.
					model.FeeDetailRows.Add(addToFeeList("NetAmountDue", AppResources.lblNetDue, Math.Round(netAmountDue, 2), false, true, true, false));
					model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("NetAmountDue", AppResources.lblNetDue, Math.Round(foreignNetAmountDue, 2), false, true, true, false));
					model.isCancelPayment = false;
					model.ExchangeRate = ExchangeRate;
					#endregion IRPRegistration
				}
			}
			// Cancelled or processed supplements switch the screen to cancel mode and exempt the
			// cancel button, payment type and receipt date.
			if (StringUtil.equalsIgnoreCaseOr(supplementVo.getSuppStateInd(), new string[] { "C", "P" }))
			{
				model.isCancelPayment = true;
				exemptionList.Add("BtnCancel");
				exemptionList.Add("PaymentType");
				exemptionList.Add("ReceiptDate");
			}
			if (StringUtil.equalsIgnoreCase(supplementVo.getSuppStateInd(), "I"))
			{
				if (IsAudit)
				{
					// Admin and collection roles come from comma-separated settings. Role names
					// are compared case-insensitively against the session role.
					string[] adminUserRoles = Constants.UtilSettings.AdminRoles.Split(',');
					string collectionUserRoles = Constants.UtilSettings.CollectionRoles;
					string[] rolesArray = collectionUserRoles.Split(',');
					// Users in neither role group get the negative-escrow and appeal fields
					// exempted.
					if (!StringUtil.equalsIgnoreCaseOr(webContext.Role, rolesArray) && !StringUtil.equalsIgnoreCaseOr(webContext.Role, adminUserRoles))
					{
						// Field ids are produced from the same property expressions throughout, so
						// the Remove calls further down match the strings added here.
						exemptionList.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, a => a.IsNegativeEscrow).ToString());
						exemptionList.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, a => a.AppealFlag).ToString());
						exemptionList.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, a => a.AppealDate).ToString());
					}
					// For approved audits, PaymentPlan is exempted only for users outside both
					// role groups. Otherwise it is exempted for everyone, and collection users who
					// are not admins also get the appeal and approval date fields.
					if (blnFlag)
					{
						if (!StringUtil.equalsIgnoreCaseOr(webContext.Role, rolesArray) && !StringUtil.equalsIgnoreCaseOr(webContext.Role, adminUserRoles))
						{
							exemptionList.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, a => a.PaymentPlan).ToString());
						}
					}
					else
					{
						exemptionList.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, a => a.PaymentPlan).ToString());
						if (!StringUtil.equalsIgnoreCaseOr(webContext.Role, adminUserRoles))
						{
							if (StringUtil.equalsIgnoreCaseOr(webContext.Role, rolesArray))
							{
								exemptionList.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, a => a.AppealFlag).ToString());
								exemptionList.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, a => a.AppealDate).ToString());
								exemptionList.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, a => a.AdminApprovalDate).ToString());
							}
						}
					}
				}
			}

			// Internal users in DC get BatchCredential exempted. External users get a pickup
			// location, from the service location or else the office id, and get BatchCredential
			// and ReceiptDate exempted.
			if (webContext.IsInternal)
			{
				if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
				{
					exemptionList.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, a => a.BatchCredential).ToString());
				}
			}
			else
			{
				model.PickupLocation = StringUtil.isNotBlank(fleetVo.SrvcLocation) ? fleetVo.SrvcLocation : fleetVo.OfficeId;
				exemptionList.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, a => a.BatchCredential).ToString());
				exemptionList.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, a => a.ReceiptDate).ToString());
			}

			// DEV and EOU functions add BatchCredential again. A List keeps duplicate entries, so
			// the same id can appear twice.
			if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "DEV", "EOU" }))
			{
				exemptionList.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, a => a.BatchCredential).ToString());
			}

			// Vehicles in AXF or DEV status are counted. When none exist, the MailIn field is
			// exempted.
			List<string> vehicleStatus = new List<string>();
			vehicleStatus.Add("AXF");
			vehicleStatus.Add("DEV");
			int numOfVehicles = _iVehicleQueryService.getVehiclesCount(
				webContext.AccountNumber,
				webContext.FleetNumber,
				webContext.FleetExpCcYy,
				webContext.FleetExpMm,
				webContext.SupplementNbr,
				vehicleStatus,
				"Y",
				null);
			if (numOfVehicles == 0)
			{
				exemptionList.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, a => a.MailIn).ToString());
			}

			exemptionList.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, a => a.SupplementStatus).ToString());

			// For courier mailing "C", the courier fields are removed from the list; List.Remove
			// drops only the first occurrence and does nothing if the id is absent. For any other
			// method they are added.
			if (model.MailingMethod == "C")
			{
				exemptionList.Remove(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, a => a.CourierN).ToString());
				exemptionList.Remove(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, a => a.CourierAcctNbr).ToString());
			}
			else
			{
				exemptionList.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, a => a.CourierN).ToString());
				exemptionList.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, a => a.CourierAcctNbr).ToString());
			}
			// Must run after every change to the list, since the model receives it only here.
			model.setDisableProp(exemptionList);
			// Each key is passed through getCelticEncrypted and then URL-encoded, so characters
			// such as +, / and = survive in the query string.
			string URL = "/" + HandCalcController.ControllerName + "/ProcessRequest/" + ControllerConstants.DisplayPage.HandCalculation.ToString();
			URL = URL + "?CAN=" + System.Web.HttpUtility.UrlEncode(_serviceUtil.getCelticEncrypted(model.AccountNo.ToString())) + "&FLNO="
				+ System.Web.HttpUtility.UrlEncode(_serviceUtil.getCelticEncrypted(model.FleetNbr.ToString())) + "&EXPCCYY="
				+ System.Web.HttpUtility.UrlEncode(_serviceUtil.getCelticEncrypted(webContext.FleetExpCcYy.ToString())) + "&EXPMM="
				+ System.Web.HttpUtility.UrlEncode(_serviceUtil.getCelticEncrypted(webContext.FleetExpMm.ToString())) + "&SUPPNO="
				+ System.Web.HttpUtility.UrlEncode(_serviceUtil.getCelticEncrypted(model.SupplementNo.ToString()));
			var url = Constants.UtilSettings.IRPApplicationUrl;
			// The inline script opens the URL in a popup named Inquiry, and the trailing return
			// false cancels the element's default click action.
			model.HandCalPoppupScript = "openInPopup('" + url + URL + "','Inquiry'); return false";
			// Returns the same instance that was passed in, now filled.
			return model;
		}
	}
}
