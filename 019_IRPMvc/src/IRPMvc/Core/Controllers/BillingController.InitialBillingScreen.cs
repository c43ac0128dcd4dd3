/*
 * Drives the billing screen for one fleet supplement, identified by the account, fleet, expiry and
 * supplement numbers held in webContext. Billing builds the screen on first display, and
 * btnRecalculateBilling re-runs the fee calculation from the posted BillingVM. Both methods choose
 * between an error-correction or audit path and a regular path, and call different services and
 * display helpers on each. Messages come from two places: a local AppErrors and the session's
 * webContext.AppErrors. Both are copied into ModelState before the shared "Billing" view is
 * returned.
 */
#region


#endregion

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Models.Billing;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using System.Linq;
namespace IRPMvc.Core.Controllers;

public partial class BillingController : BaseController
{
    /// <summary>
    /// Recalculates fees from the posted screen and re-renders "Billing". The custom validator runs
    /// first, so recalculation only happens when ModelState holds no errors; otherwise the posted
    /// model is shown again with the validator's errors.
    /// </summary>
    private ActionResult btnRecalculateBilling(BillingVM model, IFormCollection incommingFormCollection)
    {
        var sessionContext = webContext.ToSessionContext();
        // This must run before the ModelState.IsValid check below, because that check is the only
        // gate on recalculation.
        FeesCustomRecalculationValidator_ServerValidate(model);
        if (ModelState.IsValid)
        {
            // Clearing ModelState makes the view render the recalculated model values rather than
            // the values that were posted.
            ModelState.Clear();
            var appErrors = new AppErrors();
            // A comment view model that is null yields an empty list, so the service always
            // receives a list for buyer, seller and vehicle record comments.
            var buyerComments = model.commentsVM2 != null ? model.commentsVM2.getCommentList() : new List<CommentDtoVO>();
            var sellerComments = model.commentsVM3 != null ? model.commentsVM3.getCommentList() : new List<CommentDtoVO>();
            var vehicleRecordComments = model.commentsVM1 != null ? model.commentsVM1.getCommentList() : new List<CommentDtoVO>();
            var billingVo = model.TobillingVo();
            // The rows are copied into a new list so the MO branch below can append to it without
            // touching billingVo.
            var feeDetailRows = billingVo.FeeDetailRows != null ? billingVo.FeeDetailRows.ToList() : new List<BillingVo.FeeDetailRow>();
            //select panel1 ( mcs_irp_documents) dto 
            List<McsDocumentDto> mcsDocsDto = null;
            // mcs_document_rel_irp changes
            var mcsDocumentRelIrpDtoList = FillDocumentDtoRelIrpDtosFromMainPnl(model);
            // convert documentlist in billingvm to documentvo
            var documentVOs = getDocumentVos(model);
            // convert Suppleemntdto from  billingvm  wgvm added
            var suppDto = _iBillingQueryService.searchSupplementsFor(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            // set date from user from 
            var userId = webContext.UserId;
            // The supplement is read fresh from storage, then overlaid with the posted model and
            // the current user id before it is used in the calculation.
            suppDto = convertToSupplementDto(suppDto, userId, model);
            // fetch entinvoice
            var currentEntInvoiceDto = _iEntInvoiceQueryService.fetchInvDtls(suppDto.InvoiceNbrInd);
            // The invoice is looked up by the supplement's InvoiceNbrInd, then merged with the
            // supplement and the office id.
            currentEntInvoiceDto = _iBillingQueryService.convertToEntInvoiceDto(suppDto, currentEntInvoiceDto, webContext.OfficeId);

            // wgvm setting for ovveride dto
            OverrideSupfeeDto overrideSupfeeDto = convertToOverrideSupfeeDtoFromGrid(model);

            // Error correction and audit use the audit command service. That call takes neither
            // the document lists nor the fee rows built above; only the regular branch passes them
            // on.
            if (IsErrorCorr || IsAudit)
            {
                _iAuditBillingCommandService.reCalculateAuditBilling(sessionContext, errors, suppDto, currentEntInvoiceDto,
                    overrideSupfeeDto, model.MailingFee.GetValueOrDefault(0.00m), model.AdjustMailingFee.GetValueOrDefault(0.00m), model.MailIn,
                    buyerComments, sellerComments, vehicleRecordComments, webContext.IPAddress); //Add vr comments
                // Copies the session number and transaction id from sessionContext back into
                // webContext, so any change the service made to them carries into later requests.
                webContext.SessionNbr = sessionContext.SessionNbr;
                webContext.TransectionId = sessionContext.TransectionId;
                // Fills the display fields with the error-correction helper, which takes no
                // AppErrors argument, unlike displayValue.
                model = displayValueErrorCorr(model);
            }
            else
            {
                //  to fill manual adjust field
                if (StringUtil.equalsIgnoreCase(model.BaseJuris, "MO"))
                {
                    // For the MO base jurisdiction, each posted row becomes a new FeeDetailRow
                    // appended after the rows from TobillingVo. The manual adjustment amounts and
                    // waiver selections therefore reach the calculation. For example, two posted
                    // rows on top of two converted rows give four rows in total.
                    foreach (var fdvo in model.FeeDetailRows) //fdvo -> fee details view object (has the new bill object)
                    {
                        var vo = new BillingVo.FeeDetailRow(); // vo -> existin bill object ( has the old bill object)
                        vo.Jur = fdvo.Jur;
                        vo.FeeDescription = fdvo.FeeDescription;
                        vo.FeeCode = fdvo.FeeCode;
                        vo.TotalDue = fdvo.TotalDue;
                        vo.FeeAmount = fdvo.FeeAmount;
                        vo.OriginalFeeAmount = fdvo.OriginalFeeAmount;
                        vo.GlCode = fdvo.GlCode;
                        vo.SrvfeeAmt = fdvo.SrvfeeAmt;
                        vo.isWaivable = fdvo.isWaivable;
                        vo.WaiveF = fdvo.WaiveF;
                        vo.DisplayInFooter = fdvo.DisplayInFooter;
                        vo.VisibleF = fdvo.VisibleF;
                        vo.Vehiclecount = fdvo.Vehiclecount;
                        //manual adju
                        vo.ManualAdjAmt = fdvo.ManualAdjAmt; //setting for manual adj
                        vo.hdfManualAdjAmt = fdvo.hdfManualAdjAmt;
                        vo.WaiverReasonsSelect = fdvo.WaiverReasonsSelect; // for mother Jurisdiction customRecalculation wi
                        // The row is appended, not merged, so rows already in feeDetailRows are
                        // kept.
                        feeDetailRows.Add(vo);
                    }
                }

                // The regular calculation also receives the document lists and the fee rows that
                // may have been extended above.
                _iBillingCommandService.reCalculateBilling(sessionContext, errors, suppDto, currentEntInvoiceDto, overrideSupfeeDto,
                    model.MailingFee.GetValueOrDefault(0.00m), model.AdjustMailingFee.GetValueOrDefault(0.00m), model.MailIn,
                    buyerComments, sellerComments, vehicleRecordComments, mcsDocsDto, mcsDocumentRelIrpDtoList, documentVOs, webContext.IPAddress, feeDetailRows);
                // The same write-back as the audit branch, so both paths leave webContext in step
                // with sessionContext.
                webContext.SessionNbr = sessionContext.SessionNbr;
                webContext.TransectionId = sessionContext.TransectionId;
                model = displayValue(model, appErrors);
            }
            // After recalculation, each row whose fee code is in MiscellaneousfeeType shows the
            // service fee amount from the code table, formatted with FEES_DISPLAY_FORMAT. Rows
            // with other codes keep their values.
            foreach (var feeDetailRow in model.FeeDetailRows)
            {
                if (StringUtil.equalsIgnoreCaseOr(feeDetailRow.FeeCode, Constants.MiscellaneousfeeType.ToArray()))
                {
                    var cdSrvcFeeTypeDto = _iCodeTableQueryService.getCdSrvcTransDto(feeDetailRow.FeeCode);
                    feeDetailRow.SrvfeeAmt = cdSrvcFeeTypeDto.SrvcFeeAmt.ToString(Constants.FEES_DISPLAY_FORMAT);
                }
            }

            // setDisableProp runs last, so its enable and disable settings apply to the final
            // model.
            model = setDisableProp(model);
        }

        // Messages or errors left in the session are moved into ModelState and then cleared, so
        // each shows once. This also runs when validation failed.
        if ((AppUtil.extractMessages(webContext.AppErrors.Get()) != null) || (AppUtil.extractErrors(webContext.AppErrors.Get()) != null))
        {
            _CoreUtil.setModelErrors(webContext.AppErrors.Get(), ModelState);
            if (webContext.AppErrors != null)
            {
                webContext.AppErrors.Clear(); //cleanup used errors from session
            }
        }

        return View("Billing", model);
    }

    /// <summary>
    /// Builds the initial billing screen. It fills the header from webContext, counts vehicles,
    /// sets batch billing, quarterly payment and mailing flags, and collects warnings into a local
    /// AppErrors that is copied into ModelState at the end.
    /// </summary>
    private ActionResult Billing(BillingVM model)
    {
        fillDropdown(model); //Setting for ModuleScope dropdown for Comments coming from DB Table
        var appErrors = new AppErrors();
        SessionContext sessionContext = webContext.ToSessionContext();
        model.AccountNo = webContext.AccountNumber;
        // The fleet number is padded to three digits and the month to two, so fleet 7 shows as
        // "007", and month 3 with FleetExpCcYy shows as "03/" followed by that value.
        model.FleetNbr = webContext.FleetNumber.ToString("000");
        model.FltExpYear = webContext.FleetExpCcYy;
        model.FltExpMonth = webContext.FleetExpMm;
        model.FltExpMonthYear = webContext.FleetExpMm.ToString("00") + "/" + webContext.FleetExpCcYy.ToString();
        model.SupplementNo = webContext.SupplementNbr;
        model.scanDocumentNowOrLater = "N";


        var fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
        // For EOD and EOU the description comes from resources rather than the supplement. EOD
        // picks the vehicle or distance label by OperationLevel; EOU has a single label.
        if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, IrpFunctions.EOD, IrpFunctions.EOU))
        {
            var appMessage = "";
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunctions.EOD))
            {
                if (StringUtil.equalsIgnoreCaseOr(webContext.OperationLevel.ToUpper().Trim(), ErrorCorrectionModule.Vehicle))
                {
                    appMessage = Utility.Standard.Resources.AppResources.lblerrCorrDoVeh;
                }
                else
                {
                    appMessage = Utility.Standard.Resources.AppResources.lblerrCorrDodist;
                }
            }
            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunctions.EOU))
            {
                appMessage = Utility.Standard.Resources.AppResources.lblerrCorrUnDoVeh;
            }
            model.SupplementDesc = appMessage.ToUpper();
        }
        else
        {
            // A non-blank SupplementDescHeader takes precedence over SupplementDesc, and both are
            // upper-cased before the comparison below.
            model.SupplementDesc = StringUtil.trimToEmpty(webContext.SupplementDescHeader) == "" ? webContext.SupplementDesc.ToUpper() : webContext.SupplementDescHeader.ToUpper();
            // This exact upper-case text is replaced by the "SUPPTYPE" code table description for
            // the current function, in the user's language.
            if (model.SupplementDesc == "VEHICLE REINSTATEMENT")
            {
                model.SupplementDesc = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", webContext.IrpFunction, webContext.UserLanguagePref).ToUpper();
            }
        }

        if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunctions.CFN))
        {
            // Under CFN, both forms are marked not required.
            model.Form2Status = DocumentStatus.NOTREQUIRED;
            model.Form3Status = DocumentStatus.NOTREQUIRED;
        }

        if (!IsErrorCorr && !IsAudit)
        {
            // Under RWC, the vehicle count excludes cab types "AXF" and "DEV". Other functions use
            // the plain count in the else branch.
            if (webContext.IrpFunction == IrpFunctions.RWC)
            {
                List<string> excludeCabTypes = new List<string>();
                excludeCabTypes.Add("AXF"); excludeCabTypes.Add("DEV");
                model.NoOfPowerVehicle = _iVehicleQueryService.getVehiclesCount(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, excludeCabTypes, null, null);

                // The date field is only shown when the setting allows it, and it starts from the
                // fleet effective date. The assignments below run in order, so the last one that
                // applies wins.
                if (Constants.IsAllowChangeRenewalFeeEffectiveDate)
                {
                    model.IsShowRenewalFeeEffectiveDate = true;
                    model.RenewalFeeEffectiveDate = fleetDto.FltEffDate;
                }
                var suppDto = _iBillingQueryService.searchSupplementsFor(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm,
                    webContext.SupplementNbr);
                // An invoiced supplement with an AAVTSmartDt uses that date instead.
                if (StringUtil.equalsIgnoreCase(suppDto.SuppStateInd, SupplementStateCodes.Invoiced) && suppDto?.AAVTSmartDt != null)
                {
                    model.RenewalFeeEffectiveDate = suppDto.AAVTSmartDt;
                }

                if (StringUtil.equalsIgnoreCase(suppDto.SuppStateInd, SupplementStateCodes.Invoiced))
                {
                    webContext.Invoicenumber = suppDto.getInvoiceNbrInd();
                }

                // When the fleet effective date is already past and the supplement is still open,
                // the date becomes the current time. This assignment runs even when the setting
                // above keeps the field hidden.
                if (fleetDto.FltEffDate.CompareTo(DateTime.Now) < 0 && StringUtil.equalsIgnoreCase(suppDto.SuppStateInd, SupplementStateCodes.Open))
                {
                    model.RenewalFeeEffectiveDate = DateTime.Now;
                }
            }
            else
            {
                model.NoOfPowerVehicle = _iVehicleQueryService.getVehiclesCount(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm,
                    webContext.SupplementNbr);
            }
        }

        // For a trailer fleet, a vehicle count that differs from the fleet's stored VehicleCount
        // adds IRPBILL78. The counts compared are whatever NoOfPowerVehicle holds at this point.
        if (StringUtil.equalsIgnoreCase(fleetDto.FltType, FleetTypes.Trailer) && (model.NoOfPowerVehicle != fleetDto.VehicleCount))
        {
            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPBILL78));
        }

        if (IsErrorCorr || IsAudit)
        {
            // Mileage-level corrections count the vehicles of the old supplement. Vehicle-level
            // EOD corrections count by CorUid instead.
            if (StringUtil.equalsIgnoreCase(webContext.OperationLevel, ErrorCorrectionModule.Mileage))
                model.NoOfPowerVehicle = _iVehicleErrorCorrectionQueryService.getVehiclesCount(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm,
                    webContext.OldSupplementNbr);
            if (StringUtil.equalsIgnoreCase(webContext.OperationLevel, ErrorCorrectionModule.Vehicle) && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, IrpFunctions.EOD))
                model.NoOfPowerVehicle = _iVehicleErrorCorrectionQueryService.getVehiclesCount(webContext.CorUid, null, null, null);
            model.Tin = fleetDto.FlCvor;

            // Session messages are moved into ModelState here, before the rest of the
            // error-correction setup, and then cleared.
            if ((AppUtil.extractErrors(webContext.AppErrors.Get()) != null) || (AppUtil.extractMessages(webContext.AppErrors.Get()) != null))
            {
                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), ModelState);
                webContext.AppErrors.Clear();
            }

            var batch = _iBatchQueryService.fetchBatchRecord(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm,
                webContext.SupplementNbr);
            var suppDto = _iBillingQueryService.searchSupplementsFor(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            if (StringUtil.equalsIgnoreCase(suppDto.SuppStateInd, SupplementStateCodes.Invoiced))
            {
                webContext.Invoicenumber = suppDto.getInvoiceNbrInd();
            }
            // A batch record with status "N" suppresses the batch billing warning. Any other case,
            // including no batch record, turns batch billing on.
            if (batch != null && (batch.getStatus().ToString() == "N"))
            {
                //No Batch Billing Warning for cancel error correction
            }
            else
            {
                model.BatchBilling = true; // model setting
                if (!StringUtil.equalsIgnoreCase(suppDto.SuppStateInd, SupplementStateCodes.Invoiced))
                {
                    // The warning applies only to external users on a supplement that is not yet
                    // invoiced. With a limit of 50 and 60 vehicles, IRPBILL61 is added with the
                    // limit as its argument.
                    if (Convert.ToInt32(model.NoOfPowerVehicle) > StringUtil.ConvertToInt(UtilSettings.VehCntUpperLimit4BatchBillingWarning))
                    {
                        if (!webContext.IsInternal)
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPBILL61, UtilSettings.VehCntUpperLimit4BatchBillingWarning));
                    }
                }
            }

            model.QuaterPayment = StringUtil.equalsIgnoreCase(suppDto.QuatPaymF, "Y");// model setting
            model.IsUseOneTimeMailing = StringUtil.equalsIgnoreCase(suppDto.OneTimeMailFlag, "Y");
            // The error-correction display values are filled after the quarterly payment and
            // one-time mailing flags are set from the supplement.
            model = displayValueErrorCorr(model); //sets model with mailingfee and other days dolllour etc
            // External users in audit mode lose the cancel-bill button and the document panel.
            if (IsAudit && !webContext.IsInternal)
            {
                disableForWebUser(model);
            }
        }
        else //other than error correction
        {
            var billingFeeDto = _iBillingQueryService.getSuppFeeFor(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            var billingFeeUsdDto = _iBillingQueryService.getSuppFeeUSDFor(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm,
                webContext.SupplementNbr);
            var batch = _iBatchQueryService.fetchBatchRecord(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            var suppDto = _iBillingQueryService.searchSupplementsFor(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            if (StringUtil.equalsIgnoreCase(suppDto.SuppStateInd, SupplementStateCodes.Invoiced))
            {
                webContext.Invoicenumber = suppDto.getInvoiceNbrInd();
            }
            List<System.Collections.Generic.KeyValuePair<string, decimal[]>> feeDetails1 = new List<KeyValuePair<string, decimal[]>>();
            feeDetails1 = _iVehicleQueryService.getJurisFees(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpMm, webContext.FleetExpCcYy, webContext.SupplementNbr, UtilSettings.BaseJuris, 0, true);


            // On the regular path a batch with status "N" adds IRPBILL00, whereas the
            // error-correction path above stays silent in this case.
            if (batch != null && (batch.getStatus().ToString() == "N"))
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPBILL00));
            }

            // displayValue runs before the checks below, so the flags they set are not overwritten
            // by it.
            model = displayValue(model, appErrors);

            // For open or finalized supplements, SFN adds IRPFLT38. External users get batch
            // billing forced on above the vehicle limit, and the checkbox is locked.
            if (suppDto.getSuppStateInd() == SupplementStateCodes.Open || suppDto.getSuppStateInd() == SupplementStateCodes.Finalized)
            {
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunctions.SFN))
                {
                    appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT38));
                }

                if (!webContext.IsInternal)
                {
                    if (Convert.ToInt32(model.NoOfPowerVehicle) > StringUtil.ConvertToInt(UtilSettings.VehCntUpperLimit4BatchBillingWarning))
                    {
                        model.BatchBilling = true;
                    }

                    model.IsBatchBillingEnable = false;
                }
            }

            // This is an else-if chain, so REI and DEV take precedence over the MO rule. An MO
            // renewal under RWC that is already invoiced has quarterly payment disabled.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunctions.REI))
            {
                model.IsCancelBillVisible = true;
            }
            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunctions.DEV))
            {
                // DEV turns batch billing off and locks it, overriding any value set above.
                model.BatchBilling = false;
                model.IsBatchBillingEnable = false;
            }
            else if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, CommonConstants.MOString))
            {
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunctions.RWC))
                {
                    if (StringUtil.equalsIgnoreCase(suppDto.getSuppStateInd(), SupplementStateCodes.Invoiced))
                    {
                        model.IsQuaterPaymentDisable = true;
                    }
                }
            }

            // The dual-year and exempted-fleet results are added to the same local collection that
            // is shown at the end.
            appErrors.addAppErrors(_iFleetQueryService.getDualYearMessage(sessionContext));
            appErrors.addAppErrors(_iFleetQueryService.validateForExemptedFleet(sessionContext));

            if (StringUtil.equalsIgnoreCase(suppDto.getSuppStateInd(), SupplementStateCodes.Open))
            {
                //WGVM add for negative wgt group setting
                var vehWeightGroupDtos = _iWeightGroupQueryService.fetchVehWeightGroupForMaxGrossWgt0(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy,
                    webContext.FleetExpMm, webContext.SupplementNbr);
                // Only the first returned weight group's number is placed in the IRPWGTGRP21
                // message, however many groups come back.
                if (vehWeightGroupDtos.Length > 0)
                {
                    appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP21), vehWeightGroupDtos[0].WgtGroupNbr), false));
                }

                AccountDto accountDto = _iAccountQueryService.fetchAccount(webContext.AccountNumber);
                // An account flagged Yes for NSF sets NsfUsFlag and adds IRPACC34. Internal users
                // get it through an AppError built with false as its second argument; external
                // users get the plain message.
                if (accountDto != null && StringUtil.equalsIgnoreCase(accountDto.NsfUsFlag, StandardIndicator.Yes))
                {
                    model.NsfUsFlag = true;
                    if (webContext.IsInternal)
                    {
                        appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPACC34), false));
                    }
                    else
                    {
                        appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPACC34));
                    }
                }
                else
                    model.NsfUsFlag = false;
            }

            // A pending IrpMessage is shown once and then nulled, so it does not repeat on the
            // next request.
            if (webContext.IrpMessage != null && webContext.IrpMessage.Trim() != "")
            {
                appErrors.addAppError(webContext.IrpMessage);
                webContext.IrpMessage = null;
            }

            // On this path, session errors are dropped without being copied into ModelState.
            if (webContext.AppErrors != null)
            {
                webContext.AppErrors.Clear(); //cleanup used errors from session
            }

            if (!webContext.IsInternal)
            {
                disableForWebUser(model);
            }

            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunctions.RWC))
            {
                // Only RWC enables this checkbox. It is set before setDisableProp, which runs
                // next.
                model.IsChk30daysTearEnable = true;
            }
            model = setDisableProp(model);
            model.QuaterPayment = StringUtil.equalsIgnoreCase(suppDto.QuatPaymF, "Y");
            model.IsUseOneTimeMailing = StringUtil.equalsIgnoreCase(suppDto.OneTimeMailFlag, "Y");

            // fee code, vehicle count and fee amount taken from the stored override reasons
            var feesOverrideReasons = new List<Tuple<string, string, string>>();
            // Override reasons are parsed only when the supplement has an invoice number above
            // zero. Entries are separated by '#', the fee code by '_', and an optional amount by
            // ':'. For example, "X1_3:150.00#X2_2#" gives (X1, 3, 150.00) and (X2, 2, 0.00); the
            // empty trailing entry is skipped.
            if (suppDto.InvoiceNbrInd > 0)
            {
                var overrideEntries = suppDto.FeesOverrideReason.Split('#');
                foreach (var overrideEntry in overrideEntries)
                {
                    if (overrideEntry != "")
                    {
                        var feeCodeParts = overrideEntry.Split('_');
                        var countParts = feeCodeParts[1].Split(':');
                        if (countParts.Length == 1)
                        {
                            feesOverrideReasons.Add(Tuple.Create(feeCodeParts[0], countParts[0], "0.00"));
                        }
                        else
                        {
                            feesOverrideReasons.Add(Tuple.Create(feeCodeParts[0], countParts[0], countParts[1]));
                        }
                    }
                }
            }

            foreach (var feeDetailRow in model.FeeDetailRows)
            {
                // If any override reasons exist, each miscellaneous row takes its count and amount
                // from the first tuple with the same fee code, and rows without a match are left
                // as they are. Otherwise, the count is derived from the service fee.
                if (feesOverrideReasons.Count > 0)
                {
                    if (StringUtil.equalsIgnoreCaseOr(feeDetailRow.FeeCode, Constants.MiscellaneousfeeType.ToArray()))
                    {
                        var matchingReasons = feesOverrideReasons.Where(kvp => kvp.Item1 == feeDetailRow.FeeCode).ToList();
                        if (matchingReasons.Count > 0)
                        {
                            feeDetailRow.Vehiclecount = matchingReasons[0].Item2;
                            feeDetailRow.FeeAmount = StringUtil.ConvertToDecimal(matchingReasons[0].Item3);
                        }
                    }
                }
                else
                {
                    if (StringUtil.equalsIgnoreCaseOr(feeDetailRow.FeeCode, Constants.MiscellaneousfeeType.ToArray()))
                    {
                        var cdSrvcFeeTypeDto = _iCodeTableQueryService.getCdSrvcTransDto(feeDetailRow.FeeCode);
                        feeDetailRow.SrvfeeAmt = cdSrvcFeeTypeDto.SrvcFeeAmt.ToString(Constants.FEES_DISPLAY_FORMAT);
                        // If the service fee converts to a positive integer, the count is the fee
                        // divided by it and rounded: 150 over "50.00" gives "3". If not, the fee
                        // amount itself is used, so 150 gives "150".
                        if (StringUtil.isNotNullAndGtZeroInt(StringUtil.ConvertToInt(feeDetailRow.SrvfeeAmt)))
                            feeDetailRow.Vehiclecount = (feeDetailRow.FeeAmount / StringUtil.ConvertToDecimal(feeDetailRow.SrvfeeAmt)).ToString("0");
                        else
                            feeDetailRow.Vehiclecount = feeDetailRow.FeeAmount.ToString("0");
                    }
                }
            }
        }

        // The warnings collected locally are copied into ModelState so the view can display them.
        if ((AppUtil.extractMessages(appErrors) != null) || (AppUtil.extractErrors(appErrors) != null))
        {
            _CoreUtil.setModelErrors(appErrors, ModelState);
        }

        var b = View("Billing", model);

        return b;
    }

    /// <summary>
    /// Hides the cancel-bill button and the document panel. The audit path and the regular path
    /// call it for external users.
    /// </summary>
    private void disableForWebUser(BillingVM model)
    {
        model.IsCancelBillVisible = false;
        model.IsDocumentPanelVisible = false;
    }
}
