/*
 * Handles the cancel-billing action on the billing screen, along with helpers that map waived fee
 * rows to override flags, fill the screen's select lists and set form statuses. Cancelling finds
 * the old service transaction for the session and checks work-in-progress status. It may then ask
 * the user to confirm listed VINs, checks the supplement's create and invoice dates against the
 * production live date, backs the transaction out and closes the batch billing and credential
 * batch records. Each path that returns early refreshes the miscellaneous fee amounts on the grid
 * rows and returns the Billing view with its errors in ModelState.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Billing;
using Utility.Core.Util;
using static Utility.Core.Models.Billing.BillingVM;

namespace IRPMvc.Core.Controllers
{
	public partial class BillingController : BaseController
	{
		/// <summary>
		/// Builds the supplemental-fee override flags from the grid. Each flag is "Y" only when a
		/// row with that fee code exists (case-insensitive) and the first such row has WaiveF set;
		/// otherwise it is "N".
		/// </summary>
		private Utility.Standard.Dto.IRP.OverrideSupfeeDto convertToOverrideSupfeeDtoFromGrid(Utility.Core.Models.Billing.BillingVM model)
		{
			Utility.Standard.Dto.IRP.OverrideSupfeeDto overrideSupfeeDto = new Utility.Standard.Dto.IRP.OverrideSupfeeDto();
			// Example: rows ADM(WaiveF true) then ADM(false) give "Y" because only the first match
			// counts, and a grid with no ADM row gives "N".
			overrideSupfeeDto.AdminFeeOverride = ((model.FeeDetailRows.Any(a => Utility.Standard.Util.StringUtil.equalsIgnoreCase(a.FeeCode, "ADM"))) ? model.FeeDetailRows.Where(a => Utility.Standard.Util.StringUtil.equalsIgnoreCase(a.FeeCode, "ADM")).Select(b => b.WaiveF).FirstOrDefault() ? "Y" : "N" : "N");
			overrideSupfeeDto.ReplaceCabCardFeeOverride = ((model.FeeDetailRows.Any(a => Utility.Standard.Util.StringUtil.equalsIgnoreCase(a.FeeCode, "CAB"))) ? model.FeeDetailRows.Where(a => Utility.Standard.Util.StringUtil.equalsIgnoreCase(a.FeeCode, "CAB")).Select(b => b.WaiveF).FirstOrDefault() ? "Y" : "N" : "N");
			overrideSupfeeDto.ReplacePermitFeeOverride = ((model.FeeDetailRows.Any(a => Utility.Standard.Util.StringUtil.equalsIgnoreCase(a.FeeCode, "RPT"))) ? model.FeeDetailRows.Where(a => Utility.Standard.Util.StringUtil.equalsIgnoreCase(a.FeeCode, "RPT")).Select(b => b.WaiveF).FirstOrDefault() ? "Y" : "N" : "N");
			overrideSupfeeDto.PlateTransferFeeOverride = ((model.FeeDetailRows.Any(a => Utility.Standard.Util.StringUtil.equalsIgnoreCase(a.FeeCode, "PXF"))) ? model.FeeDetailRows.Where(a => Utility.Standard.Util.StringUtil.equalsIgnoreCase(a.FeeCode, "PXF")).Select(b => b.WaiveF).FirstOrDefault() ? "Y" : "N" : "N");
			overrideSupfeeDto.ReplacePlateFeeOverride = ((model.FeeDetailRows.Any(a => Utility.Standard.Util.StringUtil.equalsIgnoreCase(a.FeeCode, "RTN"))) ? model.FeeDetailRows.Where(a => Utility.Standard.Util.StringUtil.equalsIgnoreCase(a.FeeCode, "RTN")).Select(b => b.WaiveF).FirstOrDefault() ? "Y" : "N" : "N");
			overrideSupfeeDto.DenialFeeOverride = ((model.FeeDetailRows.Any(a => Utility.Standard.Util.StringUtil.equalsIgnoreCase(a.FeeCode, "DEN"))) ? model.FeeDetailRows.Where(a => Utility.Standard.Util.StringUtil.equalsIgnoreCase(a.FeeCode, "DEN")).Select(b => b.WaiveF).FirstOrDefault() ? "Y" : "N" : "N");
			overrideSupfeeDto.ReplaceValidationStickerFeeOverride = ((model.FeeDetailRows.Any(a => Utility.Standard.Util.StringUtil.equalsIgnoreCase(a.FeeCode, "RVT"))) ? (model.FeeDetailRows.Where(a => Utility.Standard.Util.StringUtil.equalsIgnoreCase(a.FeeCode, "RVT")).Select(b => b.WaiveF).FirstOrDefault() ? "Y" : "N") : "N");
			return overrideSupfeeDto;
		}
		/// <summary>
		/// Cancels billing for the fleet supplement held in webContext and always returns the
		/// Billing view; the outcome is carried by the model and ModelState errors.
		/// </summary>
		private ActionResult btnCancelBilling(Utility.Core.Models.Billing.BillingVM model, IFormCollection incommingFormCollection)
		{
			Utility.Standard.Util.AppErrors appErrors = null;
			// Cleared so that posted values and earlier validation errors in ModelState do not
			// override the model values this method changes before rendering.
			ModelState.Clear();
			// A positive id means there is a transaction to back out; zero and negative ids go to
			// the else branch, where -1 gets its own message.
			int TransId = _iTransLogQueryService.getOldServiceTransId(webContext.SessionNbr);
			Utility.Standard.Util.SessionContext ctx = webContext.ToSessionContext();
			if (TransId > 0)
			{
				appErrors = _iWorkInProgressQueryService.validateStatusGeneral(webContext.AccountNumber, (int)webContext.FleetNumber, (int)webContext.FleetExpCcYy, (int)webContext.FleetExpMm, (int)webContext.SupplementNbr, webContext.UserLanguagePref);
				// A non-null result from extractErrors means errors exist, so the status check
				// blocks the cancel.
				if (Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) != null)
				{
					// Reloads the unit service fee for miscellaneous fee rows from the code table,
					// so the redisplayed grid shows the amounts in FEES_DISPLAY_FORMAT.
					foreach (FeeDetailRow gridRow in model.FeeDetailRows)
					{
						if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(gridRow.FeeCode, Utility.Standard.Util.Constants.MiscellaneousfeeType.ToArray()))
						{
							Utility.Standard.Dto.Enterprise.CdSrvcFeeTypeDto cdSrvcFeeTypeDto = _iCodeTableQueryService.getCdSrvcTransDto(gridRow.FeeCode);
							gridRow.SrvfeeAmt = cdSrvcFeeTypeDto.SrvcFeeAmt.ToString(Utility.Standard.Util.Constants.FEES_DISPLAY_FORMAT);
						}
					}
					_CoreUtil.setModelErrors(appErrors, this.ModelState);
					return View("Billing", model);
				}
				if (Utility.Standard.Util.Constants.IsTAGenerateFromInvoice)
				{
					List<string> vinList = _iVehicleQueryService.getAllVinsForTACancel(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpMm, webContext.FleetExpCcYy, webContext.SupplementNbr);
					// The first press lists the VINs and sets isConfirmCancel; a resubmit through
					// btnCheckDialog skips this check, which lets the cancel go ahead. Example:
					// VINs V1 and V2 give the message argument "V1,V2".
					if ((vinList.Count > 0) && (model.form_button_Name != Utility.Core.Util.Buttons.btnCheckDialog))
					{
						model.isConfirmCancel = true;
						var commaSeperatedVins = string.Join(",", vinList.ToArray());
						appErrors.addAppError(new Utility.Standard.Util.AppError(string.Format(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPVEH150), commaSeperatedVins)));
					}
				}
				// Runs only when no error came from the VIN confirmation step.
				if (Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) == null)
				{
					Utility.Standard.Dto.IRP.SupplementDto supplementDto = _iSupplementQueryService.getSupplement(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
					// Compares date parts only, with ProductionLiveDate parsed as dd/MM/yyyy.
					// Back-out is allowed when the supplement was created after the live date, or
					// was created on or before it and invoiced after it. Example with live date
					// 01/06/2020: created 15/05/2020 and invoiced 10/06/2020 passes, while both
					// dates on 15/05/2020 fail. A null supplement also fails.
					if ((supplementDto != null && (((System.Convert.ToDateTime(supplementDto.CreateTS.ToShortDateString()) > System.Convert.ToDateTime(Utility.Standard.Util.Constants.UtilSettings.ProductionLiveDate, Utility.Standard.Util.StringUtil.CreateDateTimeFormatInfo("dd/MM/yyyy", "/")))||
						(System.Convert.ToDateTime(supplementDto.CreateTS.ToShortDateString()) <= System.Convert.ToDateTime(Utility.Standard.Util.Constants.UtilSettings.ProductionLiveDate, Utility.Standard.Util.StringUtil.CreateDateTimeFormatInfo("dd/MM/yyyy", "/"))) && (System.Convert.ToDateTime(supplementDto.InvoiceD.ToShortDateString()) > System.Convert.ToDateTime(Utility.Standard.Util.Constants.UtilSettings.ProductionLiveDate, Utility.Standard.Util.StringUtil.CreateDateTimeFormatInfo("dd/MM/yyyy", "/")))))))
					{
						// The errors returned by backOut replace appErrors and decide whether the
						// success or the error path follows.
						appErrors = _iIrpTransLogCommandService.backOut(TransId, GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND, webContext.ToSessionContext(), "", Utility.Standard.Util.Constants.UtilSettings.BaseJuris, null, true);
					}
					else
					{
						// supplementDto may be null here, which is why the null-conditional
						// operator is used when logging.
						logger.info("Cancel Bill not Perform because Supplement Created Date is :" + supplementDto?.CreateTS.ToString() + " , Invoice Date is :" + supplementDto?.InvoiceD.ToString() + ", and ProductionLiveDate is:" + Utility.Standard.Util.Constants.UtilSettings.ProductionLiveDate);
						appErrors.addAppError(new Utility.Standard.Util.AppError(string.Format(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN6040))));
					}
				}
				// Success path: it clears the async and forward settings in webContext and resets
				// the batch billing, quarterly payment and one-time mailing options on the model.
				if (Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) == null)
				{
					_CoreUtil.setModelErrors(appErrors, this.ModelState);
					webContext.IsAync = false;
					webContext.FromProgram = "";
					webContext.ToProgram = "";
					webContext.HaveToForward = "";
					displayValue(model, appErrors);
					model = setDisableProp(model);
					model.BatchBilling = false;
					model.IsBatchBillingEnable = true;
					model.QuaterPayment = false;
					model.IsUseOneTimeMailing = false;
					// An open batch billing record is closed with status 'B' and an end time. The
					// session number and transaction id in ctx are then copied back to webContext,
					// keeping them in step with the context passed to the update.
					Utility.Standard.Dto.Enterprise.BatchDto batchDto = _iBatchQueryService.fetchBatchRecords(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, Utility.Standard.Util.Constants.BATCH_BILLING_ACTION);
					if (batchDto != null)
					{
						batchDto.setStatus('B');
						batchDto.BATCH_END_TIME = DateTime.Now;
						_iBatchCommandService.updateBatchJobStatusByBatchId(batchDto, ctx);
						webContext.SessionNbr = ctx.SessionNbr;
						webContext.TransectionId = ctx.TransectionId;
					}
					// The credential batch record is closed the same way as the billing batch
					// above.
					batchDto = _iBatchQueryService.fetchBatchRecords(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, Utility.Standard.Util.Constants.BATCH_CREDENTIAL_ACTION);
					if (batchDto != null)
					{
						batchDto.setStatus('B');
						batchDto.BATCH_END_TIME = DateTime.Now;
						_iBatchCommandService.updateBatchJobStatusByBatchId(batchDto, ctx);
						webContext.SessionNbr = ctx.SessionNbr;
						webContext.TransectionId = ctx.TransectionId;
					}
				}
				else
				{
					// Error path after the back-out or the date check: fee amounts are refreshed
					// and the errors are shown.
					foreach (FeeDetailRow gridRow in model.FeeDetailRows)
					{
						if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(gridRow.FeeCode, Utility.Standard.Util.Constants.MiscellaneousfeeType.ToArray()))
						{
							Utility.Standard.Dto.Enterprise.CdSrvcFeeTypeDto cdSrvcFeeTypeDto = _iCodeTableQueryService.getCdSrvcTransDto(gridRow.FeeCode);
							gridRow.SrvfeeAmt = cdSrvcFeeTypeDto.SrvcFeeAmt.ToString(Utility.Standard.Util.Constants.FEES_DISPLAY_FORMAT);
						}
					}
					_CoreUtil.setModelErrors(appErrors, this.ModelState);
					return View("Billing", model);
				}
				// After a successful cancel, Vehiclecount is derived as the fee amount divided by
				// the unit fee. Example: FeeAmount 160 and a unit fee of 50.00 give 3.2, shown as
				// "3". A unit fee of zero falls back to the fee amount itself, which avoids
				// dividing by zero.
				foreach (FeeDetailRow gridRow in model.FeeDetailRows)
				{
					if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(gridRow.FeeCode, Utility.Standard.Util.Constants.MiscellaneousfeeType.ToArray()))
					{
						Utility.Standard.Dto.Enterprise.CdSrvcFeeTypeDto cdSrvcFeeTypeDto = _iCodeTableQueryService.getCdSrvcTransDto(gridRow.FeeCode);
						gridRow.SrvfeeAmt = cdSrvcFeeTypeDto.SrvcFeeAmt.ToString(Utility.Standard.Util.Constants.FEES_DISPLAY_FORMAT);
						if (Utility.Standard.Util.StringUtil.ConvertToDecimal(gridRow.SrvfeeAmt) > 0)
						{
							gridRow.Vehiclecount = (gridRow.FeeAmount / Utility.Standard.Util.StringUtil.ConvertToDecimal(gridRow.SrvfeeAmt)).ToString("0");
						}
						else
						{
							gridRow.Vehiclecount = gridRow.FeeAmount.ToString("0");
						}
					}
				}
			}
			else
			{
				foreach (FeeDetailRow gridRow in model.FeeDetailRows)
				{
					if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(gridRow.FeeCode, Utility.Standard.Util.Constants.MiscellaneousfeeType.ToArray()))
					{
						Utility.Standard.Dto.Enterprise.CdSrvcFeeTypeDto cdSrvcFeeTypeDto = _iCodeTableQueryService.getCdSrvcTransDto(gridRow.FeeCode);
						gridRow.SrvfeeAmt = cdSrvcFeeTypeDto.SrvcFeeAmt.ToString(Utility.Standard.Util.Constants.FEES_DISPLAY_FORMAT);
					}
				}
				// -1 gets the "[Converted data]" suffix; any other non-positive id is shown in the
				// message, for example "[TransId = 0]".
				if (TransId == -1)
				{
					 appErrors = new Utility.Standard.Util.AppErrors();
					appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1112) + "[Converted data]");
					_CoreUtil.setModelErrors(appErrors, this.ModelState);
					return View("Billing", model);
				}
				appErrors = new Utility.Standard.Util.AppErrors();
				appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1112) + "[TransId = " + TransId + "]");
				Utility.Standard.Util.Constants.AppUtil.extractMessages(appErrors);
				_CoreUtil.setModelErrors(appErrors, this.ModelState);
				return View("Billing", model);
			}
			// Reached only after the successful cancel path.
			return View("Billing", model);
		}

		/// <summary>
		/// Fills the billing screen's select lists and sets defaults that depend on internal or
		/// external users, the base jurisdiction and the fleet type.
		/// </summary>
		private void fillDropdown(BillingVM model)
		{
			model.DocumentStatus = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("DOCSTAT", webContext.UserLanguagePref), false, "").ToSelectListItems();
			// For external users, all four form statuses default to "S", but only when the DOCSTAT
			// code table returned entries.
			if (model.DocumentStatus.Count() > 0)
			{
				if (!webContext.IsInternal)
				{
					model.Form1Status = "S";
					model.Form2Status = "S";
					model.Form3Status = "S";
					model.Form4Status = "S";
				}
			}

			model.DocumentList = fillSupportingDoc(model);
			// Delivery types exclude X and C. External users keep only D, and P is dropped when
			// the location has no default printer. Example: an external user at a location without
			// a printer sees only D.
			var EDtemp = _iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref).Where(a => a.Key != "X" && a.Key != "C").ToDictionary(a => a.Key, a => a.Value);
			if (!webContext.IsInternal)
			{
				EDtemp = EDtemp.Where(a => a.Key == "D").ToDictionary(a => a.Key, a => a.Value);
			}
			if (Utility.Standard.Util.StringUtil.isBlank(_serviceUtil.DefaultPrinters(webContext.LocId)))
			{
				EDtemp.Remove("P");
			}
			model.EDC = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(EDtemp, false, "").ToSelectListItems();
			// When the base jurisdiction is ON and no delivery type was posted, D is preselected.
			if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "ON") && Utility.Standard.Util.StringUtil.isBlank(model.selectEDC))
			{
				model.selectEDC = "D";
			}

			Utility.Standard.Dto.IRP.FleetDto fleetDto = _iFleetQueryService.getFleet(System.Convert.ToInt32(this.webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);

			Dictionary<string, string> tempInvReport = new Dictionary<string, string>();
			tempInvReport = _iCodeTableQueryService.getAllCodeTable("IRPTTYPE", webContext.UserLanguagePref);
			// Intrastate CMV fleets cannot pick report type "3". A blank selection defaults to "3"
			// for ON and to "1" otherwise.
			if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Utility.Standard.Util.Constants.CMV_FLEET_TYPES.INTRASTATE))
			{
				tempInvReport.Remove("3");
			}
			List<SelectListItem> InvReportTypesList = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithOutCode(tempInvReport, false, "").ToSelectListItems();
			model.InvReportTypesList = InvReportTypesList;
			if (model.selectedInvReport == null || model.selectedInvReport.Trim().Length == 0)
			{
				model.selectedInvReport = Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "ON") ? "3" : "1";
			}
			if (IsAudit)
			{
				model.ChargeAssessmentPercentageList = ChargeAssessmentPercentageList;
			}
			// For MO, WaiveF is derived from the waiver reason: any non-blank reason marks the row
			// waived and a blank reason clears it, replacing whatever value was posted.
			if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "MO"))
			{
				model.WaiverReasonsList = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(Utility.Standard.Util.Constants.WaiverReasons, true, "").ToSelectListItems();
				foreach (var row in model.FeeDetailRows)
				{
					if (Utility.Standard.Util.StringUtil.isNotBlank(row.WaiverReasonsSelect))
					{
						row.WaiveF = true;
					}
					else
					{
						row.WaiveF = false;
					}
				}
			}
		}

		/// <summary>
		/// Returns the BLDOCTYP document choices. When model.documents is set, SP5 and codes
		/// already attached are removed; when it is null, the full list, including SP5, is
		/// returned.
		/// </summary>
		private List<SelectListItem> fillSupportingDoc(BillingVM model)
		{
			var documentsList = _iCodeTableQueryService.getAllCodeTable("BLDOCTYP", webContext.UserLanguagePref);
			List<SelectListItem> docs = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(documentsList, true, "").ToSelectListItems();
			if (model.documents != null)
				docs = docs.Where(a => a.Value != "SP5").ToList().Where(a => !model.documents.Any(b => b.DocumentCode == a.Value)).ToList();
			return docs;
		}
		/// <summary>
		/// Marks forms as "N" according to the IRP function group. AAC, AFL, RWC and RNC leave the
		/// statuses unchanged, AJU marks only Form4, and any unlisted function marks all four
		/// forms.
		/// </summary>
		private void setTriggerForDocument(BillingVM model)
		{
			if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AAC", "AFL", "RWC", "RNC" }))
			{ }
			else if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AVE", "AXV", "CVF", "CVN" }))
			{ model.Form2Status = "N"; }
			else if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "XFF", "RTG", "RCC", "CFN", "CMB" }))
			{ model.Form2Status = "N"; model.Form3Status = "N"; }
			else if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AJU" }))
			{ model.Form4Status = "N"; }
			else
			{ model.Form1Status = "N"; model.Form2Status = "N"; model.Form3Status = "N"; model.Form4Status = "N"; }
		}
	}
}
