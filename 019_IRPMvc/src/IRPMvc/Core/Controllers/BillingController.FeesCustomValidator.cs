/*
 * Checks a submitted billing fees screen and records every rule it breaks. Each check adds its
 * message to one AppErrors collection instead of stopping at the first failure, so a single
 * submission can report many problems at once. The checks read the view model, the shared
 * webContext, configuration in UtilSettings and IrpSettings, and data fetched from the account,
 * fleet, invoice, web processing, customer and supplement query services. Error correction and
 * audit modes (IsErrorCorr, IsAudit) swap the receipt date and fee amount rules for delivery date,
 * invoice date and supplement checks. Apart from errors, the method can set model.commentVisible
 * and model.IsSaveQuitVisible. The collected errors reach ModelState only in the final step.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using System.Linq;
using System.Security.Claims;
using static Utility.Standard.Util.Constants.MaintenanceActions;

using Utility.Core.Models;
using Utility.Core.Models.Billing;
using Utility.Standard.Resources;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.IRP;
using static Utility.Standard.Util.StringUtil;
using Utility.Standard.Util;
using Newtonsoft.Json;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Microsoft.AspNetCore.Http;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
	public partial class BillingController : BaseController
	{
		/// <summary>
		/// Returns nothing. The outcome is the errors written to ModelState, plus the visibility
		/// flags set on the model along the way.
		/// </summary>
		protected void FeesCustomValidator_ServerValidate(BillingVM model)
		{
			// Collects every failure found below. Nothing reaches ModelState until the last step
			// copies this collection.
			AppErrors appErrors = new AppErrors();
			// The account number is parsed with Convert.ToInt64 before any check runs, so a
			// non-numeric AccountNo throws instead of adding a validation error.
			AccountDto accDto = _iAccountQueryService.fetchAccount(Convert.ToInt64(model.AccountNo));


			// Cap used only for miscellaneous fee rows in normal mode. 99999.99 passes and
			// 100000.00 fails.
			decimal maxAmount = 99999.99M;

			//IRD-52805 If  and TearSusF = Y and TearSusDate - AppUtil.GetCurrentDateTime() > 0
			if (model.Chk30daysTear && accDto.TearSusF == "Y" && accDto.TearSusDate >= DateTime.Now.Date)

			{
				// Raised when the temporary authority box is checked while the account has
				// TearSusF of "Y" and a TearSusDate of today or later. A TearSusDate of yesterday
				// no longer triggers it.
				appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPBILL74));
			}

			// Error correction and audit modes check delivery and invoice dates and whether a
			// supplement exists. Normal mode checks the receipt date and fee amounts instead.
			if (IsErrorCorr || IsAudit)
			{
				// A missing delivery date is passed as DateTime.MinValue, so ValidateDate always
				// receives a value to judge.
				appErrors.addAppErrors(AppUtil.ValidateDate(AppResources.lblDeliveryDate, model.DeliVeryDate ?? DateTime.MinValue));
				var presentDate = DateTime.Now.Date;
				// Latest accepted date is today plus IrpSettings.DeliveryDateFuture days. With a
				// setting of 30, a date 30 days ahead passes and one 31 days ahead fails.
				var deliveryDateFuture = presentDate.AddDays(Convert.ToDouble(IrpSettings.DeliveryDateFuture));//IRP-5560
				// Base jurisdiction "ON" skips this window. For ON, the invoice date is held to
				// today further below.
				if ((StringUtil.ConvertToDateTime(model.DeliVeryDate) > deliveryDateFuture) && !StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ON"))
				{
					appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPERRCORR96, AppResources.lblDeliveryDate, Convert.ToString(IrpSettings.DeliveryDateFuture)));

				}
				// InvoiceDate is a string here, so the MinValue fallback is formatted with
				// DateToString before validation.
				appErrors.addAppErrors(AppUtil.ValidateDate(AppResources.lblInvoiceDate, model.InvoiceDate ?? StringUtil.DateToString(DateTime.MinValue)));
				if ((StringUtil.ConvertToDateTime(model.InvoiceDate) > deliveryDateFuture) && !StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ON"))
				{
					appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPERRCORR96, AppResources.lblInvoiceDate, Convert.ToString(IrpSettings.DeliveryDateFuture)));

				}
				// Only for base jurisdiction ON: an invoice date after today is rejected, which is
				// stricter than the configured future window.
				if (DateTime.Compare(StringUtil.ConvertToDateTime(model.InvoiceDate), DateTime.Today) > 0 && StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ON"))
				{
					appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPBILL95, AppResources.lblInvoiceDate));

				}
				// Fetches the supplements available for correction using the account, fleet and
				// correction identifiers held in webContext. An empty list means there is nothing
				// to correct.
				List<int> suppNbrList = _iVehicleErrorCorrectionQueryService.getSupplementListForErrorCorrection(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy,
				webContext.FleetExpMm, webContext.OldSupplementNbr, webContext.CorUid);
				if (!(suppNbrList.Count > 0))
				{
					appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH440));
				}
			}
			else
			{
				// Normal mode: a receipt date is required. It may not be in the future, and its
				// year must be 1900 to 2100.
				if (model.ReceiptDate == null)
				{
					appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPBILL35)));
				}
				else
				{
					// EditForTesting turns off the future-date rule. Because the year check is an
					// else-if, a future date outside testing reports only IRPBILL05 and the year
					// check is skipped.
					if (!IrpSettings.EditForTesting && DateTime.Today.CompareTo(StringUtil.ConvertToDateTime(model.ReceiptDate).Date) < 0)
					{
						appErrors.addAppError(new AppError("", UtilSettings.ErrorMessages(ErrorMessages.IRPBILL05), ""));
					}
					else if (StringUtil.ConvertToDateTime(model.ReceiptDate).Year < Convert.ToInt32(1900) || StringUtil.ConvertToDateTime(model.ReceiptDate).Year > Convert.ToInt32(2100))//IRP-1374 - CIRAS BUG: IRP09_HD#2052 - Invoice Major Upload - Value for Property "Receipt Date" = "0001" is out of range	
					{
						appErrors.addAppError(new AppError("", UtilSettings.ErrorMessages(ErrorMessages.IRPBILL30), ""));
					}
				}

				// A blank NSFUSFees skips the check. Otherwise the value must lie from 0 to
				// 9999999.99 inclusive.
				if (StringUtil.isNotBlank(model.NSFUSFees) && (StringUtil.ConvertToDecimal(model.NSFUSFees) < 0 || StringUtil.ConvertToDecimal(model.NSFUSFees) > 9999999.99M))//IRP-1838
				{
					appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPBILL96)));

				}
				foreach (var feeDetailRow in model.FeeDetailRows)
				{
					// Only rows whose FeeCode matches an entry of MiscellaneousfeeType, ignoring
					// case, are capped. Each such row over the cap adds its own error naming that
					// row's FeeDescription.
					if (StringUtil.equalsIgnoreCaseOr(feeDetailRow.FeeCode, MiscellaneousfeeType.ToArray()) && feeDetailRow.FeeAmount > maxAmount)//IRP-22
					{

						appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPBILL87), feeDetailRow.FeeDescription)));
					}
				}

			}
			// When the temporary authority box is checked, a number of days is required, and its
			// allowed range depends on the fleet type.
			if (model.Chk30daysTear)
			{
				if (model.NoOfdaysTear == null)
				{
					appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH290, AppResources.lblTearNoOfDays));


				}
				else
				{
					// TANoOfDays is split on commas and its second entry is the limit. A setting
					// of "15,30" gives a maximum of 30, and a setting with no comma throws when
					// indexed.
					if (!webContext.IsIntrastateFleet &&
						StringUtil.ConvertToInt(model.NoOfdaysTear) > StringUtil.ConvertToInt(UtilSettings.TANoOfDays.Split(',')[1]))//normal IFTA Fleet
					{
						appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH295, UtilSettings.TANoOfDays.Split(',')[1]));
					}
					else if (webContext.IsIntrastateFleet && Convert.ToInt16(model.NoOfdaysTear) > 45)//Intrastate non IFTA Fleet, authorization is 45 days
					{
						// Intrastate fleets use a fixed limit, so 45 days passes and 46 fails.
						appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH295, "45"));
					}
					//ED:57081 No. of Days must be greater than zero.New Validation message: "No. of Days for temporary operating authority must be greater than the number of days".
					if (Convert.ToInt16(model.NoOfdaysTear) < 1)
					{
						// Checked separately from the upper limit, so 0 or a negative value
						// reports this error even when the limit check passed.
						appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH310, AppResources.lblTearNoOfDays));
					}

				}
			}
			/*Assumption for these two requirements are that the dates use for comparison are the *dates entered (supp effective date and invoice date), not the new calculated dates.*/
			var fleet = _iFleetQueryService.fetchFleetDto(Convert.ToInt32(webContext.AccountNumber), Convert.ToInt16(webContext.FleetNumber),
					Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm));
			// The fleet is fetched in every mode, and this line needs a non-null result with year,
			// month and day parts that form a real date.
			var fleetExpDate = new DateTime((int)fleet.FltExpYear, (int)fleet.FltExpMonth, (int)fleet.FltExpDay);
			// Effective date is the entered supplement effective date, raised to today when it is
			// earlier. A date entered last week becomes today.
			var fleetEffDate = StringUtil.ConvertToDateTime(model.SupplementEffectiveDate).Date >= DateTime.Now.Date ?
					StringUtil.ConvertToDateTime(model.SupplementEffectiveDate).Date : DateTime.Now.Date;
			// Last day of the authority period is the effective date plus the number of days minus
			// one. Starting on day 10 with 5 days gives day 14. The value is only compared when
			// Chk30daysTear is set.
			var tearStartingDate = fleetEffDate.AddDays(Convert.ToInt32(model.NoOfdaysTear) - 1);
			if (model.Chk30daysTear)
			{
				// The temporary authority period may not run past the fleet expiration date.
				if (tearStartingDate > fleetExpDate)
				{
					appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH314));//IRP-709
				}
			}
			// An invoice date is required in every mode, and its year must be 1900 to 2100.
			if (model.InvoiceDate == null)
			{
				appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPBILL36)));
			}
			else
			{
				if (StringUtil.ConvertToDateTime(model.InvoiceDate).Year < Convert.ToInt32(1900) || StringUtil.ConvertToDateTime(model.InvoiceDate).Year > Convert.ToInt32(2100)) //IRP-1377,IRP-1519
				{
					appErrors.addAppError(new AppError("", UtilSettings.ErrorMessages(ErrorMessages.IRPBILL31), ""));

				}

			}
			// Normal mode only: the invoice date may not be earlier than the receipt date, unless
			// EditForTesting is on.
			if (!IsErrorCorr && !IsAudit)
			{
				if (!IrpSettings.EditForTesting && StringUtil.stringToDateTime(model.InvoiceDate) < StringUtil.stringToDateTime(model.ReceiptDate))
				{
					appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPBILL38)));
				}
			}
			// A non-blank manual adjustment is checked as a decimal, and any nonzero amount needs
			// at least one comment in commentsVM2.
			if ((model.ManualAdjBaseJur != null) && (StringUtil.isNotBlank(model.ManualAdjBaseJur)))
			{
				// Accepts up to 9 digits with 2 decimals and a minimum of -9999999.99. Only the
				// extracted message text is added to the main collection.
				AppErrors str1648exceedingMaxLengthERROR = AppUtil.ValidateDecimal(model.ManualAdjBaseJur.ToString(), AppResources.lblManualAdjBaseJur, 9, 2, webContext.UserLanguagePref, Convert.ToDecimal(-9999999.99));
				if (AppUtil.extractErrors(str1648exceedingMaxLengthERROR) != null)
					appErrors.addAppError(AppUtil.extractString(str1648exceedingMaxLengthERROR));

				// This conversion runs even when the decimal format check above has already
				// failed.
				if (StringUtil.ConvertToDecimal(model.ManualAdjBaseJur) != 0)
				{
					// No comment: the error is added and both the comment panel and save/quit
					// flags are turned on, so the user can add the comment.
					if (model.commentsVM2 == null || (model.commentsVM2 != null && model.commentsVM2.getCommentList().Count == 0))
					{

						appErrors.addAppError(new AppError("", UtilSettings.ErrorMessages(ErrorMessages.IRPBILL09), ""));
						((BaseViewModel)model).commentVisible = true;
						model.IsSaveQuitVisible = true;
					}
					else if (model.commentsVM2 != null && model.commentsVM2.getCommentList().Count > 0)
					{
						// A comment is present, so only the save/quit flag is set and no error is
						// added.
						model.IsSaveQuitVisible = true;
					}

				}
			}
			// Errors from ValidateMailingFees are merged into the same collection, so they appear
			// alongside these checks.
			appErrors.addAppErrors(ValidateMailingFees(model));
			#region @OutBoundEdits
			// Functions EOD and EOU need exactly one clearing house comment of at most 60
			// characters.
			if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "EOD", "EOU"))
			{
				if (model.commentsVM4 == null || (model.commentsVM4 != null && model.commentsVM4.getCommentList().Count == 0))
				{
					appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblClearingHouseComments)));
				}
				else if (model.commentsVM4.getCommentList().Count > 1)
				{
					appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPBILL76), AppResources.lblClearingHouseComments)));//<<COMMENT>> can have only one comment.
				}
				var commentLengthExceedsError = false;
				if (model.commentsVM4 != null)
				{
					// Every comment is scanned, but the flag makes sure only one length error is
					// added however many comments are longer than 60.
					foreach (CommentDtoVO comment in model.commentsVM4.getCommentList())
					{
						if (comment.CommentTxt.Length > 60)
						{
							commentLengthExceedsError = true;
						}
					}
					if (commentLengthExceedsError)
					{

						appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPBILL75), AppResources.lblClearingHouseComments, "60")));
					}
				}
				
			}
			#endregion

			// The delivery and override checks below run only when SupplementStatus starts with
			// "I". SupplementStatus must be non-null at this point.
			if (model.SupplementStatus.StartsWith("I"))
			{
				if (!IsErrorCorr && !IsAudit)
				{
					// selectEDC30daysTear picks which temporary authority field is required: "F"
					// needs TAfax, "E" needs TAEmail and "P" needs TAPrinnter.
					if (StringUtil.equalsIgnoreCase(model.selectEDC30daysTear, "F"))
					{
						string strFax = StringUtil.trimToEmpty(model.TAfax);
						// A non-empty fax can fail both later checks. For example, "12345abcde" is
						// not numeric but has 10 characters, so it reports only IRPBILL11.
						if (strFax.Trim().Length == 0)
						{
							appErrors.addAppError(new AppError("", UtilSettings.ErrorMessages(ErrorMessages.IRPBILL10), ""));

						}
						if (strFax.Trim().Length > 0)
						{
							if (!StringUtil.isNumeric(strFax))
							{
								appErrors.addAppError(new AppError("", UtilSettings.ErrorMessages(ErrorMessages.IRPBILL11), ""));
							}

							if (strFax.Trim().Length != 10)
							{
								appErrors.addAppError(new AppError("", UtilSettings.ErrorMessages(ErrorMessages.IRPBILL33), ""));
							}
						}

					}
					if (StringUtil.equalsIgnoreCase(model.selectEDC30daysTear, "E"))
					{
						string taEmail = StringUtil.trimToEmpty(model.TAEmail);

						if (taEmail == "")
						{
							appErrors.addAppError(new AppError("", UtilSettings.ErrorMessages(ErrorMessages.IRPBILL12), ""));

						}
						else
						{
							appErrors.addAppErrors(AppUtil.ValidateEmailId(AppResources.lblTEAREmail, taEmail));

						}

					}
					if (model.selectEDC30daysTear == "P")
					{
						if (string.IsNullOrEmpty(model.TAPrinnter))
						{
							appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPPAY67)));
						}
					}
				}
				// The invoice delivery choice selectEDC uses the same codes for the Fax, Email and
				// Prinnter fields.
				if (StringUtil.equalsIgnoreCase(model.selectEDC, "F"))
				{
					model.Fax = model.Fax ?? string.Empty;
					// Underscores and dashes are removed before counting, so a masked
					// "555-555-5555" counts as 10 digits.
					string strFax = model.Fax.Replace("_", "").Replace("-", "").Trim();
					//IRP-5450 -1 show up before Fax Letter
					if (strFax.Trim().Length == 0)
					{
						appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPBILL14));

					}
					if (strFax.Trim().Length > 0)
					{
						if (!StringUtil.isNumeric(strFax))
						{
							appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPBILL15));

						}

						if (strFax.Trim().Length != 10)
						{
							appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPBILL34));
						}
					}

				}
				if (StringUtil.equalsIgnoreCase(model.selectEDC, "E"))
				{
					string invoiceEmail = StringUtil.trimToEmpty(model.Email);

					if (invoiceEmail == "")
					{
						appErrors.addAppError(new AppError("", UtilSettings.ErrorMessages(ErrorMessages.IRPBILL16), ""));

					}
					else
					{
						appErrors.addAppErrors(AppUtil.ValidateEmailId(AppResources.lblInvoiceEmail, invoiceEmail));

					}
				}
				if (StringUtil.equalsIgnoreCase(model.selectEDC, "P"))
				{
					if (string.IsNullOrEmpty(model.Prinnter))
					{
						appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPPAY67)));
					}
				}

				// Builds the fee override data from the grid and passes it to the recalculation
				// checks.
				var overrideSupfeeDto = convertToOverrideSupfeeDtoFromGrid(model);
				var overrideFlag = false;
				// Any waived row with an amount above zero sets the override flag at once, which
				// skips both the invoice comparison and the recalculation.
				if ((model.FeeDetailRows.Where(a => a.WaiveF && a.FeeAmount > 0).Count()) > 0)
				{
					overrideFlag = true;
				}

				/* ED:57868 - Changes required for the Invoice Calculations screen.Message Code:IRPBILL79*/
				else
				{
					// Otherwise the stored invoice adjustment, in CAD or USD depending on
					// IsCanadianJurisdiction, is compared with the entered ManualAdjBaseJur. A
					// difference sets the flag, and a null invoice skips the comparison.
					EntInvoiceDto invdtls = _iEntInvoiceQueryService.fetchInvDtls(webContext.Invoicenumber);

					if (invdtls != null)
					{
						if (IsCanadianJurisdiction)
						{
							if (invdtls.InvoiceAdjAmtCad != StringUtil.ConvertToDecimal(model.ManualAdjBaseJur))
							{
								overrideFlag = true;

							}

						}
						else
						{
							if (invdtls.InvoiceAdjAmtUsd != StringUtil.ConvertToDecimal(model.ManualAdjBaseJur))
							{
								overrideFlag = true;
							}
						}
					}


					// Recalculation runs only when nothing has set the flag yet. The helpers
					// receive appErrors, may add errors to it, and return the updated flag.
					if (!overrideFlag)
					{
						if (IsErrorCorr || IsAudit)
						{
							overrideFlag = ValidateRecalculateErrCorrAudit(model, appErrors, overrideSupfeeDto, overrideFlag);

						}
						else
						{
							overrideFlag = ValidateRecalculate(model, appErrors, overrideSupfeeDto, overrideFlag);
						}
					}
				}
				if (overrideFlag)
				{
					// Only one IRPBILL79 error is added, however many conditions set the flag.
					appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPBILL79));
				}
			}
			if (model.commentsVM2 != null && model.commentsVM2.getCommentList().Count() > 0)

			{
				// When comments exist, a non-blank ManualAdjBaseJur that is not a number reports
				// IRPBILL41.
				if (!StringUtil.IsNumber(model.ManualAdjBaseJur) && (StringUtil.isNotBlank(model.ManualAdjBaseJur)))
				{
					appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPBILL41)));
				}
				else if (Convert.ToDecimal(model.ManualAdjBaseJur) != 0 && model.commentsVM2.getCommentList().Count == 0)
				{
					appErrors.addAppError(new AppError("", UtilSettings.ErrorMessages(ErrorMessages.IRPBILL09), ""));
					((BaseViewModel)model).commentVisible = true;
				}

			}
			#region comments
			if (model.ChargeAssessment)
			{
				// When ChargeAssessment is set, a blank percentage reports IRPAUD28.
				if (StringUtil.isBlank(model.ChargeAssessmentPercentage))
				{
					appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPAUD28));
				}

			}
			#endregion

			// Rebuilds the grid override data. If any of the seven override fields is "Y", at
			// least one comment is required in commentsVM3.
			var feesOverrideDto = convertToOverrideSupfeeDtoFromGrid(model);
			if (StringUtil.equalsIgnoreCaseOr("Y", feesOverrideDto.ReplaceCabCardFeeOverride, feesOverrideDto.AdminFeeOverride, feesOverrideDto.ReplacePermitFeeOverride, feesOverrideDto.PlateTransferFeeOverride, feesOverrideDto.ReplacePlateFeeOverride, feesOverrideDto.ReplaceValidationStickerFeeOverride, feesOverrideDto.DenialFeeOverride))

			{

				if (model.commentsVM3 == null || (model.commentsVM3 != null && model.commentsVM3.getCommentList().Count == 0))
				{

					// Unlike most errors here, this one carries a field key, a message key and an
					// extra code alongside the message text.
					AppError appError = new AppError("feesOverrideReason", "errors.required", UtilSettings.ErrorMessages(ErrorMessages.IRPBILL08), "IRPFL:00012");
					appErrors.addAppError(appError);
					((BaseViewModel)model).commentVisible = true;

				}
			}

			// Fetches the web processing record for this supplement, limited to the states "I" and
			// "R".
			var webProcessingDto = _iWebProcessingQueryService.fetchRecordForUpdate(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.SupplementNbr, new string[] { "I", "R" });

			//172+ disable refresh functions for DA when 1549 status is "in process" LPM2 is the supplement status, RP is renewal status, so need to remove except accounting. 
			if (!webContext.IsInternal && webProcessingDto != null && webProcessingDto.StatusInd == "INP" && !StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CFN", "RTG", "RCC", "RST", "DEV", "CFF", "CVF"))
			{
				// External users are blocked while the record status is "INP", except under the
				// listed functions. The empty branch also exempts base jurisdiction ID with
				// function CWT.
				if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CWT"))
				{
					//ED 62141 ignore the check for ID, CWT, since this step could be added for IPW only and IPW is shipped as release code
				}
				else {
					appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP41));
				}
			}

			// Looks up the CAN from the account number and then the client. An NSFFlag of "Y"
			// blocks only external users.
			var can = _iAccountQueryService.getCan(webContext.AccountNumber);
			var entClientDto = _iCustomerQueryService.getEntClientDtoByCan(can);
			if (entClientDto != null && StringUtil.equalsIgnoreCase(entClientDto.NSFFlag, "Y"))
			{
				if (!webContext.IsInternal)
				{
					appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPACC34));
				}
			}

			//ED:57074 - No. 5 as part of the Additional Validation @FleetRenewal page
			//It is applicable only for the RWC function. The Renewal Fee Effective Date cannot be 
			//earlier than Fleet Effective Date and It cannot be greater than Fleet Expiration Date.
			if (IsAllowChangeRenewalFeeEffectiveDate && StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
			{
				// When set and not MinValue, the renewal fee effective date must fall between the
				// fleet effective date and the fleet expiration date. Each bound reports its own
				// error.
				if (model.RenewalFeeEffectiveDate != null && model.RenewalFeeEffectiveDate.Value != DateTime.MinValue)
				{
					if (model.RenewalFeeEffectiveDate.Value.CompareTo(fleet.FltEffDate) < 0)
						appErrors.addAppError(UtilSettings.ApplicationMessages("FM_568", AppResources.lblRenewalFeeEffectiveDate, AppResources.lblFleetEfDt));
					if (model.RenewalFeeEffectiveDate.Value.CompareTo(fleetExpDate) > 0)
						appErrors.addAppError(UtilSettings.ApplicationMessages("FM_592", AppResources.lblRenewalFeeEffectiveDate, AppResources.lblFleetExpDt));
				}
			}
			//ED:57074 - No.6 as part of the Additional Validation @FleetRenewal page

			if (model.AddSupptoRenewalYear)
			{
				// Adding to the renewal year needs a next-year renewal supplement whose
				// SuppStateInd is "C". A missing supplement reports the same error.
				var suppDto = _iSupplementQueryService.getNextYearRenewalSupplement(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
				if (suppDto == null || !StringUtil.equalsIgnoreCaseOr(suppDto.SuppStateInd, "C"))
				{
					appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPBILL93, AppResources.lblAddSupptoRenewalYear, AppResources.lblClosed));
				}
			}
			/*IRP-3554 Form1Status, Form2Status, Form3Status, & Form4Status show (Null) and fields are empty after update in Case of
			 *FxC, CFF. CFN, RST, DEV, CFR, XFR, RTR, RCR, OSC, XFF, RTG, RCC
			 */
			if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", "AFL", "RWC", "RNC"))
			{

				// Which forms may not be outstanding depends on the function: forms 1 to 4 here,
				// 1, 3 and 4 for the AVE group, 1 and 4 for the XFF group, and 1 to 3 for AJU. Any
				// other function checks no forms.
				if (StringUtil.equalsIgnoreCaseOr(model.Form1Status, DocumentStatus.OUTSTANDING))
					appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT90), AppResources.lblForm1, "outstanding")));

				if (StringUtil.equalsIgnoreCaseOr(model.Form2Status, DocumentStatus.OUTSTANDING))
					appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT90), AppResources.lblForm2, "outstanding")));

				if (StringUtil.equalsIgnoreCaseOr(model.Form3Status, DocumentStatus.OUTSTANDING))
					appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT90), AppResources.lblForm3, "outstanding")));

				if (StringUtil.equalsIgnoreCaseOr(model.Form4Status, DocumentStatus.OUTSTANDING))
					appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT90), AppResources.lblForm4, "outstanding")));
			}
			else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AVE", "AXV", "CVF", "CVN"))
			{
				if (StringUtil.equalsIgnoreCaseOr(model.Form1Status, DocumentStatus.OUTSTANDING)) appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT90), AppResources.lblForm1, "outstanding")));

				if (StringUtil.equalsIgnoreCaseOr(model.Form3Status, DocumentStatus.OUTSTANDING)) appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT90), AppResources.lblForm3, "outstanding")));

				if (StringUtil.equalsIgnoreCaseOr(model.Form4Status, DocumentStatus.OUTSTANDING)) appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT90), AppResources.lblForm4, "outstanding")));
			}
			else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "XFF", "RTG", "RCC", "CFN", "DEV", "CMB"))
			{
				if (StringUtil.equalsIgnoreCaseOr(model.Form1Status, DocumentStatus.OUTSTANDING)) appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT90), AppResources.lblForm1, "outstanding")));

				if (StringUtil.equalsIgnoreCaseOr(model.Form4Status, DocumentStatus.OUTSTANDING)) appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT90), AppResources.lblForm4, "outstanding")));
			}/*IRP-3601 AJU form status for outstanding documents.*/
			else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AJU"))
			{
				if (StringUtil.equalsIgnoreCaseOr(model.Form1Status, DocumentStatus.OUTSTANDING))
					appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT90), AppResources.lblForm1, "outstanding")));

				if (StringUtil.equalsIgnoreCaseOr(model.Form2Status, DocumentStatus.OUTSTANDING))
					appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT90), AppResources.lblForm2, "outstanding")));

				if (StringUtil.equalsIgnoreCaseOr(model.Form3Status, DocumentStatus.OUTSTANDING))
					appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT90), AppResources.lblForm3, "outstanding")));
			}
			// Errors are copied into this controller's ModelState only when extractErrors finds
			// some. If none are found, ModelState is left as it was.
			if (AppUtil.extractErrors(appErrors) != null)
			{
				_CoreUtil.setModelErrors(appErrors, ModelState);
			}
		}
	}
}
