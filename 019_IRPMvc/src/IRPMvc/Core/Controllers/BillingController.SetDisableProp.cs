/*
 * Works out which billing screen fields must be filled in and which are locked for the current
 * request, and stores both decisions on the view model it returns. Each field is named by the id
 * string that _BillingVMHelper.cIdForController builds from a model property expression. The
 * required list goes to model.setRequiredProps and the locked list to model.setDisableProp. The
 * choices depend on webContext (IRP function code, internal flag, role, account, fleet and
 * supplement keys), CTS settings, flags already on the model, and lookups from the fleet,
 * supplement, vehicle and document query services. When the installment plan check leaves
 * quarterly payment unavailable, it may also add error messages to ModelState.
 */
using CTS = Utility.Standard.Util.Constants;
using Utility.Core.Models.Billing;
using Utility.Core.Util;
using Microsoft.AspNetCore.Mvc;
using GenDataLayer.Standard;
using IRPDataLayer.Standard;
using Utility.Core;
using RMSAgent.Standard;
using Serilog;
using IRPServiceLayer.Standard;
using GenServiceLayer.Standard;
using Microsoft.AspNetCore.Http;
using Utility.Core.Models;
using Utility.Standard.Util;
using Utility.Standard.DataLayer;
using Utility.Standard.Dto.IRP;
using AR=Utility.Standard.Resources.AppResources;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Models.Payment;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IRPMvc.Core.Controllers
{
	public partial class BillingController : BaseController
	{
		#region Private Functions
		/// <summary>
		/// Changes and returns the same model instance it receives. model.SupplementStatus is read
		/// with StartsWith without a null check, so it must be non-null by the time this runs.
		/// </summary>
		private BillingVM setDisableProp(BillingVM model)
		{
			// This fleet lookup is used only for the intrastate audit check below, and a null
			// result just skips that check.
			var fleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
			// Receipt and delivery dates are always required. A field can land in both lists: for
			// example, ReceiptDate is also locked when the supplement status starts with "I".
			List<string> mandatoryList = new List<string>() 
			{
				_BillingVMHelper.cIdForController(a => a.ReceiptDate).ToString(),
				_BillingVMHelper.cIdForController(a => a.DeliVeryDate).ToString(),
			};
			if (IsAudit || IsErrorCorr)
			{
				// Audit and error-correction flows also require the invoice date.
				mandatoryList.Add(_BillingVMHelper.cIdForController(m => m.InvoiceDate).ToString());
			}

            if(CTS.IsAllowChangeRenewalFeeEffectiveDate)
            {
                // The renewal fee effective date is required only when the setting allows changing
                // it and the function is "RWC", compared case-insensitively.
                if(StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
                {
                    mandatoryList.Add(_BillingVMHelper.cIdForController(a => a.RenewalFeeEffectiveDate).ToString());
                }
            }

			// The required list is applied before any of the lock logic below runs.
			model.setRequiredProps(mandatoryList);

			// Holds the ids of fields to lock. It is a plain List, so the same id can be added
			// more than once; BatchBilling, for example, can come from several branches.
			List<string> consList = new List<string>();
			// The function code is compared case-sensitively here with ==, unlike most checks in
			// this method. The SimpleAudit lock also needs the fleet to exist and be of intrastate
			// type.
			if (webContext.IrpFunction == "AUD" && fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CTS.CMV_FLEET_TYPES.INTRASTATE))
			{
				consList.Add(_BillingVMHelper.cIdForController(a => a.SimpleAudit).ToString());
			}
			// Account, fleet, supplement header and prepaid or stored-credit fields are locked in
			// every case.
			consList.Add(_BillingVMHelper.cIdForController(a => a.AccountNo).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.CustomerName).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.FleetNbr).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.SupplementNo).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.FltExpMonth).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.FltExpYear).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.FltExpMonthYear).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.DBAName).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.FleetType).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.RegistrantType).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.SupplementEffectiveDate).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.SupplementDesc).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.RegMonth).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.NoOfPowerVehicle).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.SupplementStatus).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.UsdotNbr).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.CaseNo).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.PrePaidCA).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.PrePaidUS).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.StoredCreditCA).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.StoredCreditUS).ToString());
			
			// Users who are not internal cannot edit the tear-days count or the renewal fee
			// effective date.
			if (!webContext.IsInternal)
			{
				consList.Add(_BillingVMHelper.cIdForController(a => a.NoOfdaysTear).ToString());
				consList.Add(_BillingVMHelper.cIdForController(a => a.RenewalFeeEffectiveDate).ToString());
			}

			// With a single value, equalsIgnoreCaseOr is used here as a case-insensitive equality
			// check against "REI".
			if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "REI"))
			{
				consList.Add(_BillingVMHelper.cIdForController(a => a.InvoiceDate).ToString());
			}
			if (StringUtil.equalsIgnoreCase(CTS.UtilSettings.BaseJuris, CTS.JURISDICTION.DC))
			{
				// For a DC base jurisdiction, the 30-day tear checkbox is locked when the function
				// is one of the listed codes, or when VehSupp is "CVF".
				if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, 
                    "CVF",
                    "CFF",
                    "CFN",
                    "CWT",
                    "CVN",
                    "XFF",
                    "RCC") 
                    || StringUtil.equalsIgnoreCase(webContext.VehSupp, "CVF"))
				{
					consList.Add(_BillingVMHelper.cIdForController(a => a.Chk30daysTear).ToString());
				}
			}
			
			// Payment, escrow, billing date, prepayment, mailing fee and exchange rate fields are
			// always locked.
			consList.Add(_BillingVMHelper.cIdForController(a => a.PaymentDate).ToString());
			
			consList.Add(_BillingVMHelper.cIdForController(a => a.EnterpriseEscrow).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.IRPEscrow).ToString());
			
			consList.Add(_BillingVMHelper.cIdForController(a => a.BillingDate).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.PrePaymentamt).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.MailingFee).ToString());
			consList.Add(_BillingVMHelper.cIdForController(a => a.ExchangeRate).ToString());

			// BatchBilling is locked for DEV and EOU, or when the power-vehicle count is at or
			// below the configured limit. For example, with a limit of 10, a count of 8 locks it
			// and a count of 25 leaves it open unless a later branch locks it.
			if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "DEV", "EOU")
                || Convert.ToInt32(model.NoOfPowerVehicle) <= StringUtil.ConvertToInt(CTS.UtilSettings.VehCntUpperLimit4BatchBillingWarning))
			{
				consList.Add(_BillingVMHelper.cIdForController(a => a.BatchBilling).ToString());
			}

			#region Mailing Fee Waiving Section
            // The service codes "AXF" and "DEV" are passed as the filter for the vehicle count
            // below.
            List<string> dtoList = new List<string>();
            dtoList.Add("AXF");
            dtoList.Add("DEV");
            int totalVehCnt = 0;
            // EOD counts vehicles through the error-correction service, keyed by CorUid. Every
            // other function counts them by account, fleet, expiration and supplement number.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOD"))
            {
                totalVehCnt = _iVehicleErrorCorrectionQueryService.getVehiclesCount(webContext.CorUid, dtoList, "Y", null);
            }
            else
            {
                totalVehCnt = _iVehicleQueryService.getVehiclesCount(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, dtoList, "Y", null);
            }
			// When no matching vehicles are found, all three mailing fee controls are locked.
			if (totalVehCnt == 0)
			{
				consList.Add(_BillingVMHelper.cIdForController(a => a.MailIn).ToString());
				consList.Add(_BillingVMHelper.cIdForController(a => a.AdjustMailingFee).ToString());
				consList.Add(_BillingVMHelper.cIdForController(a => a.MailingFeeWaive).ToString());
			}
			
			#endregion

			// A status starting with "I" (case-sensitive) locks almost every billing input. The
			// else branch locks only the fields that depend on the user and flow.
			if (model.SupplementStatus.StartsWith("I"))
			{
				// By De Morgan's law, quarterly payment stays unlocked here only when the function
				// is RWC and the base jurisdiction is MO; any other combination locks it.
				if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC") || !StringUtil.equalsIgnoreCaseOr(CTS.UtilSettings.BaseJuris, CTS.JURISDICTION.MO))
				{
					consList.Add(_BillingVMHelper.cIdForController(a => a.QuaterPayment).ToString());
				}
               
				consList.Add(_BillingVMHelper.cIdForController(a => a.IsUseOneTimeMailing).ToString());
				consList.Add(_BillingVMHelper.cIdForController(a => a.DeliVeryDate).ToString());
				consList.Add(_BillingVMHelper.cIdForController(a => a.InvoiceDate).ToString());
				consList.Add(_BillingVMHelper.cIdForController(a => a.BatchBilling).ToString());
				consList.Add(_BillingVMHelper.cIdForController(a => a.Chk30daysTear).ToString());
				consList.Add(_BillingVMHelper.cIdForController(a => a.ReceiptDate).ToString());
				consList.Add(_BillingVMHelper.cIdForController(a => a.RenewalFeeEffectiveDate).ToString());
				consList.Add(_BillingVMHelper.cIdForController(a => a.AddSupptoRenewalYear).ToString());
                if (!webContext.IsInternal)
                    consList.Add(_BillingVMHelper.cIdForController(a => a.ManualAdjBaseJur).ToString());
				
                consList.Add(_BillingVMHelper.cIdForController(a => a.Form1Status).ToString());
				consList.Add(_BillingVMHelper.cIdForController(a => a.Form2Status).ToString());
				consList.Add(_BillingVMHelper.cIdForController(a => a.Form3Status).ToString());
				consList.Add(_BillingVMHelper.cIdForController(a => a.Form4Status).ToString());

				consList.Add(_BillingVMHelper.cIdForController(a => a.selecteddoc).ToString());
                
                // This comma-split role list is read by the audit block below.
                var arrayOfAuditRoles = CTS.UtilSettings.AuditRoles.Split(',');

				// AdjustMailingFee stays editable only when MailIn is true and the fee is not
				// waived. Otherwise it is locked here, and it may already have been locked by the
				// zero-vehicle check above.
				if (model.MailIn == false)
				{
					consList.Add(_BillingVMHelper.cIdForController(a => a.AdjustMailingFee).ToString());
				}
				else if (model.MailIn == true && model.MailingFeeWaive == true)
				{
					consList.Add(_BillingVMHelper.cIdForController(a => a.AdjustMailingFee).ToString());
				}

				if (model.IsEDCddlEnable == false)
				{
					consList.Add(_BillingVMHelper.cIdForController(a => a.selectEDC30daysTear).ToString());
					consList.Add(_BillingVMHelper.cIdForController(a => a.selectEDC).ToString());
				}

				// The Contains check keeps the id from being added a second time when the
				// IsEDCddlEnable branch above has already locked it.
				if (!webContext.IsInternal)
				{
					if (!consList.Contains(_BillingVMHelper.cIdForController(a => a.selectEDC30daysTear).ToString()))
					{
						consList.Add(_BillingVMHelper.cIdForController(a => a.selectEDC30daysTear).ToString());
					}
				}

				if (model.IsBatchBillingEnable == false)
				{
					consList.Add(_BillingVMHelper.cIdForController(a => a.BatchBilling).ToString());
				}

				// Admin roles skip every role-based lock in this block. Approval roles (when not
				// admin) skip the inner block, but the collection-role check below still applies
				// to them.
				if (IsAudit)
				{
					consList.Add(_BillingVMHelper.cIdForController(a => a.SimpleAudit).ToString());
					consList.Add(_BillingVMHelper.cIdForController(a => a.ChargeAssessment).ToString());
					consList.Add(_BillingVMHelper.cIdForController(a => a.ChargeAssessmentPercentage).ToString());

                    var arrayOfAdminRoles = CTS.UtilSettings.AdminRoles.Split(',');
                    var auditApprovalStr = CTS.UtilSettings.AuditApprovalRoles;
                    var arrayOfApprovalRoles = auditApprovalStr.Split(',');
                    var arrayOfAuditCollectionRoles = CTS.UtilSettings.CollectionRoles.Split(',');
                    // buttonAudApproveF can become true only while the audit is not yet approved.
                    // So whenever AuditApprovedF is true, the AuditDoneY button id is always
                    // locked below.
                    bool buttonAudApproveF = false;
                    if (!StringUtil.equalsIgnoreCaseOr(webContext.Role, arrayOfAdminRoles))
                    {
                        if (!StringUtil.equalsIgnoreCaseOr(webContext.Role, arrayOfApprovalRoles))
                        {
                            if (!model.AuditApprovedF)
                            {
                                if (StringUtil.equalsIgnoreCaseOr(webContext.Role, arrayOfAuditRoles))
                                {
                                    buttonAudApproveF = true;
                                }
                            }
                            consList.Add(_BillingVMHelper.cIdForController(a => a.AuditApprovedF).ToString());
                            if (model.AuditApprovedF)
                            {
                                if (!buttonAudApproveF)
                                    consList.Add("btn" + Buttons.AuditDoneY);
                            }
                            // Only audit roles can edit auditorName.
                            if (!StringUtil.equalsIgnoreCaseOr(webContext.Role, arrayOfAuditRoles))
                            {
                                consList.Add(_BillingVMHelper.cIdForController(a => a.auditorName).ToString());
                            }
                        }
                        // Collection roles lock the AuditDoneY button even when it was not locked
                        // above, so the id can appear twice.
                        if (StringUtil.equalsIgnoreCaseOr(webContext.Role, arrayOfAuditCollectionRoles))
                            consList.Add("btn" + Buttons.AuditDoneY);
                    }
					// MultipleInvoiceF is locked for every audit with an "I" status.
					consList.Add(_BillingVMHelper.cIdForController(a => a.MultipleInvoiceF).ToString());
				}

			}
			else
			{
				if (!webContext.IsInternal)
				{
					consList.Add(_BillingVMHelper.cIdForController(a => a.ManualAdjBaseJur).ToString());
				}

				// The 30-day tear checkbox is locked when the model marks it as not enabled.
				if (model.IsChk30daysTearEnable == false)
					consList.Add(_BillingVMHelper.cIdForController(a => a.Chk30daysTear).ToString());

                if(webContext.IsInternal)
				{

				}
                else
				{
					// Users who are not internal cannot edit the receipt date or batch billing.
					// Internal users keep both open in this branch.
					consList.Add(_BillingVMHelper.cIdForController(a => a.ReceiptDate).ToString());
					consList.Add(_BillingVMHelper.cIdForController(a => a.BatchBilling).ToString());
				}

				if (IsErrorCorr || IsAudit)
				{
					// This writes to the model itself, so the returned model carries
					// IsInvoiceDateEnable = true for audit and error correction.
					model.IsInvoiceDateEnable = true;
				}
				// Because of the line above, internal audit and error-correction users always keep
				// the invoice date editable. Users who are not internal always have it locked.
				if (!webContext.IsInternal || !model.IsInvoiceDateEnable)
				{
					consList.Add(_BillingVMHelper.cIdForController(a => a.InvoiceDate).ToString());
				}
				if (IsAudit)
				{
					var arrayOfAdminRoles = CTS.UtilSettings.AdminRoles.Split(',');
					var auditApprovalStr = CTS.UtilSettings.AuditApprovalRoles;
					var arrayOfApprovalRoles = auditApprovalStr.Split(',');
					// AuditApprovedF stays editable only for approval or admin roles, while
					// auditorName is always locked in this branch.
					if (!StringUtil.equalsIgnoreCaseOr(webContext.Role, arrayOfApprovalRoles) && !StringUtil.equalsIgnoreCaseOr(webContext.Role, arrayOfAdminRoles))
					{
						consList.Add(_BillingVMHelper.cIdForController(a => a.AuditApprovedF).ToString());
					}
					consList.Add(_BillingVMHelper.cIdForController(a => a.auditorName).ToString());
				}
			}

			#region AiAudit
			if (IsAudit)
			{
				// For audits, the previous-audit-due field is always locked, and the penalty
				// fields are locked only for an "I" status.
				consList.Add(_BillingVMHelper.cIdForController(a => a.prevAuditDue).ToString());
				if (model.SupplementStatus.StartsWith("I"))
				{
					consList.Add(_BillingVMHelper.cIdForController(a => a.AuditPenaltyFee).ToString());
					consList.Add(_BillingVMHelper.cIdForController(a => a.AuditPenaltyWaivChk).ToString());
				}
				else
				{
					// List.Remove takes out only the first matching id and returns false when the
					// id is absent.
					consList.Remove(_BillingVMHelper.cIdForController(a => a.AuditPenaltyFee).ToString());
					consList.Remove(_BillingVMHelper.cIdForController(a => a.AuditPenaltyWaivChk).ToString());
				}
			}
			#endregion

			// EOU locks the manual base jurisdiction adjustment in every base jurisdiction except
			// ON.
			if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOU") && !StringUtil.equalsIgnoreCase(CTS.UtilSettings.BaseJuris, CTS.JURISDICTION.ON))
			{
				consList.Add(_BillingVMHelper.cIdForController(a => a.ManualAdjBaseJur).ToString());
			}

			FleetDto fleetDetails = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);

			// For an ID base jurisdiction, RST on a permanent trailer fleet also locks the manual
			// base jurisdiction adjustment. A missing fleet record skips this check.
			if (StringUtil.equalsIgnoreCase(CTS.UtilSettings.BaseJuris, CTS.JURISDICTION.ID) && StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RST") && fleetDetails != null && StringUtil.equalsIgnoreCase(fleetDetails.FltType, CTS.CMVFleetTypes.Permanent_Trailer_Fleet))
			{
				consList.Add(_BillingVMHelper.cIdForController(a => a.ManualAdjBaseJur).ToString());
			}

			if (CTS.IsInstallmentPlanAllowed)
			{
				// Outside AAC, AFL, RWC and AUD, quarterly payment is locked outright when
				// installment plans are allowed. For those four functions, eligibility is worked
				// out below.
				if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", 
                    "AFL", 
                    "RWC", 
                    "AUD"))
				{
					consList.Add(_BillingVMHelper.cIdForController(a => a.QuaterPayment).ToString());
				}
				else
				{
					// Every flag starts as false, so quarterly payment is locked unless a check
					// below proves it eligible. With no fleet record, all flags stay false, and an
					// open supplement takes the unsatisfied-agreement message path.
					bool quaterPayEnable = false;
					bool isItaSatisfied = false;
					bool isCurRenRange = false;
					bool isFleetType = false;
					bool isLongTerm = false;
					AppErrors apiErrorMessages = new AppErrors();

					FleetDto fleetDet = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
					// Convert.ToInt16 throws OverflowException for key values outside the Int16
					// range.
					SupplementDto supp = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm), Convert.ToInt16(webContext.SupplementNbr));

					#region Check WhetherFleet is in Longterm fleet type
					if (fleetDet != null)
					{
						// supp is dereferenced here before its null check below, so it must be
						// non-null whenever the fleet exists. AUD supplements look up their
						// documents under supplement number 0.
						Int16 supplementNbr = StringUtil.equalsIgnoreCase(supp.SuppTypeInd, "AUD") ? StringUtil.ConvertToShort(0) : webContext.SupplementNbr;
						List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(webContext.AccountNumber, webContext.FleetNumber, supplementNbr, webContext.FleetExpCcYy, webContext.FleetExpMm, "FLT");
						if (mcsDocumentRelIrpDtoList != null && mcsDocumentRelIrpDtoList.Count > 0)
						{
							// Only the first ITA document counts. The agreement is satisfied when
							// that document's status is SATISFIED or SYSTEMCOLLECTED.
							McsDocumentRelIrpDto mcsDocRel = mcsDocumentRelIrpDtoList.Where(a => a.DocType == "ITA").FirstOrDefault();
							if (mcsDocRel != null)
							{
								McsDocumentDto mcsDocument = _iDocumentQueryService.getMcsDocumentDto(mcsDocRel.DocNbr);
								if (mcsDocument != null && StringUtil.equalsIgnoreCaseOr(mcsDocument.DocStatInd, CTS.DocumentStatus.SATISFIED, CTS.DocumentStatus.SYSTEMCOLLECTED))
								{
									isItaSatisfied = true;
								}
							}
						}
						if (supp != null && !StringUtil.equalsIgnoreCase(supp.SuppTypeInd, "AUD"))
						{
							DateTime curRenEffecrDate = supp.SuppEffDate.Date;
							DateTime currDate = DateTime.Now.Date;
							if (curRenEffecrDate != DateTime.MinValue)
							{
								// True once today is in a later month than the supplement's
								// effective month. For example, an effective date in March gives
								// false on any March day, true in April of that year, and true in
								// any later year.
								if ((currDate.Year == curRenEffecrDate.Year && currDate.Month > curRenEffecrDate.Month) || currDate.Year > curRenEffecrDate.Year)
								{
									isCurRenRange = true;
								}
							}
						}
						// These checks are ranked: a trailer or logo fleet type first, then a
						// renewal month already passed, then an unsatisfied agreement. The first
						// one that matches blocks quarterly payment and also decides which message
						// is shown below.
						if (StringUtil.equalsIgnoreCaseOr(fleetDet.FltType, CTS.CMVTrailerFleetTypes.Annual_Trailer_Fleet, CTS.CMVTrailerFleetTypes.Permanent_Trailer_Fleet, CTS.CMVTrailerFleetTypes.Rental_Trailer_Fleet, CTS.CMVTrailerFleetTypes.Logo_Fleet_Type))
						{
							quaterPayEnable = false;
							isFleetType = true;
						}
						else if (isCurRenRange)
						{
							quaterPayEnable = false;
						}
						else if (!isItaSatisfied)
						{
							quaterPayEnable = false;
						}
						else
						{
							// new DateTime throws ArgumentOutOfRangeException if the stored expiry
							// year, month and day do not form a valid date.
							DateTime supplementEffectiveDate = StringUtil.ConvertToDateTime(new DateTime(fleetDet.FltExpYear, fleetDet.FltExpMonth, fleetDet.FltExpDay));
							// Counts fleet months inclusively. Effective in January and expiring
							// in December of the same year gives 0*12 + (12-1+1) = 12, which is
							// long-term. Effective in February gives 11, which is not.
							int diffFlEndDtWithFieDt = ((supplementEffectiveDate.Year - fleetDet.FltEffDate.Year) * 12) + (supplementEffectiveDate.Month - fleetDet.FltEffDate.Month + 1);
							List<VehicleSupplementDto> vehSuppLst = _iVehicleQueryService.getVehicleSupplementFor(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr).ToList();
							if (diffFlEndDtWithFieDt < 12)
							{
								isLongTerm = false;
							}
							else
							{
								isLongTerm = true;
							}
							// For a long-term fleet that is not AUD, one qualifying non-DEV
							// vehicle is enough. In a Canadian jurisdiction, GrossWgtKgs of 28122
							// or more qualifies. Otherwise, or if the kilogram check fails,
							// getGrossWgtQ() of 62000 or more qualifies. The loop still fetches a
							// registrant for every vehicle after the first match.
							if (vehSuppLst != null && vehSuppLst.Count > 0 && diffFlEndDtWithFieDt >= 12 && !StringUtil.equalsIgnoreCase(supp.SuppTypeInd, "AUD"))
							{
								foreach (VehicleSupplementDto suppDet in vehSuppLst)
								{
									if (!StringUtil.equalsIgnoreCase(suppDet.SrvcTypeInd, "DEV"))
									{
										RegistrantDto registrantDet = _iVehicleQueryService.fetchRegistrantDetails(suppDet.RegId);
										if (CTS.IsCanadianJurisdiction && registrantDet != null && registrantDet.GrossWgtKgs >= 28122 && !quaterPayEnable)
										{
											quaterPayEnable = true;
										}
										else if (registrantDet != null && registrantDet.getGrossWgtQ() >= 62000 && !quaterPayEnable)
										{
											quaterPayEnable = true;
										}
									}
								}
							}
							else if (isLongTerm && StringUtil.equalsIgnoreCase(supp.SuppTypeInd, "AUD"))
							{
								quaterPayEnable = true;
							}
						}
						// RWC in an MO base jurisdiction overrides every earlier result, but the
						// model's IsQuaterPaymentDisable flag is applied last and wins over it.
						if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC") && StringUtil.equalsIgnoreCaseOr(CTS.UtilSettings.BaseJuris, CTS.JURISDICTION.MO))
						{
							quaterPayEnable = true;
						}
						if (model.IsQuaterPaymentDisable)
						{
							quaterPayEnable = false;
						}

					}

					#endregion
					// Messages are added only for a supplement whose SuppStateInd is "O". The
					// first matching reason, in the same order as the eligibility checks, picks
					// the message, and MO suppresses several of them.
					if (!quaterPayEnable)
					{
						consList.Add(_BillingVMHelper.cIdForController(a => a.QuaterPayment).ToString());
						if (supp != null && StringUtil.equalsIgnoreCase(supp.SuppStateInd, "O"))
						{
							if (isFleetType)
							{
								apiErrorMessages.addAppError(CTS.UtilSettings.ApplicationMessages(CTS.ErrorMessages.IRPBILL17));
							}
							else if (isCurRenRange && !StringUtil.equalsIgnoreCaseOr(CTS.UtilSettings.BaseJuris, CTS.JURISDICTION.MO))
							{
								apiErrorMessages.addAppError(CTS.UtilSettings.ApplicationMessages(CTS.ErrorMessages.IRPBILL22));
							}
							else if (!isItaSatisfied)
							{
								// This branch reads the base jurisdiction from the model rather
								// than from CTS.UtilSettings. For MO, the agreement message
								// appears only for RWC.
								if (StringUtil.equalsIgnoreCase(model.BaseJuris, CTS.JURISDICTION.MO))
								{
									if(StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
										apiErrorMessages.addAppError(CTS.UtilSettings.ApplicationMessages(CTS.ErrorMessages.IRPBILL18, AR.lblInstallmentAgreement));
								}
								else
								{
									// Outside MO, an AUD supplement gets IRPBILL91 instead of
									// IRPBILL18 for the unsatisfied agreement.
									if (!StringUtil.equalsIgnoreCase(supp.SuppTypeInd, "AUD"))
										apiErrorMessages.addAppError(CTS.UtilSettings.ApplicationMessages(CTS.ErrorMessages.IRPBILL18, AR.lblInstallmentAgreement));
									if (StringUtil.equalsIgnoreCase(supp.SuppTypeInd, "AUD"))
										apiErrorMessages.addAppError(CTS.UtilSettings.ApplicationMessages(CTS.ErrorMessages.IRPBILL91, AR.lblInstallmentAgreement));
								}
							}
							else if (!isLongTerm && !StringUtil.equalsIgnoreCaseOr(CTS.UtilSettings.BaseJuris, CTS.JURISDICTION.MO))
							{
								apiErrorMessages.addAppError(CTS.UtilSettings.ApplicationMessages(CTS.ErrorMessages.IRPBILL21));
							}
							else if (!StringUtil.equalsIgnoreCase(supp.SuppTypeInd, "AUD") && !StringUtil.equalsIgnoreCaseOr(CTS.UtilSettings.BaseJuris, CTS.JURISDICTION.MO))
							{
								apiErrorMessages.addAppError(CTS.UtilSettings.ApplicationMessages(CTS.ErrorMessages.IRPBILL19));
							}

						}
						// Runs whenever quarterly payment is blocked in this branch, including
						// when no message was added.
						_CoreUtil.setModelErrors(apiErrorMessages, ModelState);
					}

				}
			}

			// The lock list is applied last, after every branch has finished adding ids.
			model.setDisableProp(consList);
			return model;
		}
		#endregion
	}
}
