/*
 * Puts one supplement's payment into the enterprise payment cart, either as a separate installment
 * invoice or as a regular coupon payment, and then redirects to the cart page or leaves a message.
 * The installment path totals fee rows by code into a new invoice, stamps that invoice and the fee
 * totals onto each selected payment-plan row, and confirms the payment. The regular path checks
 * documents and supplement type, updates the supplement and correction rows, and confirms the
 * payment. Each update is bracketed by before and after transaction-log entries, and after most
 * steps the session's session and transaction numbers are copied back to webContext. Errors and
 * messages the session collected are merged into the caller's AppErrors at the end.
 */
using Microsoft.AspNetCore.Mvc;
using IRPMvc.Core.Util;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Core.Models.Payment;
using Newtonsoft.Json;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Vo;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using System;
using GenServiceLayer.Standard.Util;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Transactions;
using Utility.Core.Util;
using Utility.Core.Models.Address;
using Microsoft.AspNetCore.StaticFiles;
using Utility.Standard.Extensions;
using static Utility.Standard.Util.ControllerConstants;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authorization;
using Utility.Standard.Dto.IFTA;
using Utility.Core.Models.Payment;
using System.Net.Mail;
using Utility.Core.Models.Billing;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
        /// <summary>
        /// Returns a redirect only when isProceed is set and addToCart returns a positive value.
        /// Returns a view when the receipt date is in the future (non-installment only) or when the
        /// regular path finds errors. Otherwise it returns null, so the caller must handle a null
        /// result. AppErrors is passed by ref, so errors added here reach the caller.
        /// </summary>
        private ActionResult addToEnterpriseAndProceed(bool isProceed, bool isInstallmentPayment, ref InitPaymentVM model, ref AppErrors AppErrors)
        {
            ActionResult actionResult = null;
            var accountNbr = Convert.ToInt32(webContext.AccountNumber);
            var fleetNbr = webContext.FleetNumber;
            var fleetExpMm = webContext.FleetExpMm;
            var fleetExpCcYy = webContext.FleetExpCcYy;
            var suppNbr = webContext.SupplementNbr;
            // Stays 0 on the installment path; the regular path fills it from model.hfDepinvId
            // before adding to the cart.
            var IRPTransactionId = 0;
            var transLog = _irpTransLog;
            var sessionContext = Constants.UtilSettings.SessionContext;
            sessionContext.IrpFunction = "CART_PAYMENT";

            // A future receipt date is accepted only for installment payments; for example, a date
            // one day ahead on a regular payment returns the receipt-date page. ReceiptDate must
            // have a value here, since Nullable.Value throws InvalidOperationException when it is
            // null.
            if (model.ReceiptDate.Value > DateTime.Today && !isInstallmentPayment)
            {
                return View(DisplayPage.DISPLAY_COUP_PAY_RECEIPT_DATE.ToString(), model);
            }
               

            var session = webContext.ToSessionContext();
            RefillMainPanelForVerification(ref model);
            var iSuppDto = new SupplementDto();
            // The empty SupplementDto is replaced by the query result. On the installment path a
            // null result takes the same reinstatement branch as an AUD supplement.
            iSuppDto = _iSupplementQueryService.getSupplement(accountNbr, fleetNbr, fleetExpCcYy, fleetExpMm, suppNbr);

            if (isInstallmentPayment)
            {
                #region isInstallmentPayment

                decimal entInvAmt = Utility.Standard.Util.Constants.NUMERIC_ZERO;
                decimal reinstatementFee = Utility.Standard.Util.Constants.NUMERIC_ZERO;
                decimal penaltyOneFee = Utility.Standard.Util.Constants.NUMERIC_ZERO;
                decimal penaltyTwoFee = Utility.Standard.Util.Constants.NUMERIC_ZERO;
                decimal OrireinstatementFee = Utility.Standard.Util.Constants.NUMERIC_ZERO;
                decimal OripenaltyOneFee = Utility.Standard.Util.Constants.NUMERIC_ZERO;
                decimal OripenaltyTwoFee = Utility.Standard.Util.Constants.NUMERIC_ZERO;
                string reinstatementFeeWaive = "N";
                string penaltyOneFeeWaive = "N";
                string penaltyTwoFeeWaive = "N";
                // JRB rows start the invoice total; when no row has the code, the term stays zero.
                // These == comparisons are case-sensitive C# string equality.
                entInvAmt = entInvAmt + (model.FeeDetailRows.Any(a => a.FeeCode == "JRB") ? model.FeeDetailRows.Where(a => a.FeeCode == "JRB").Sum(a => a.FeeAmount) : Constants.NUMERIC_ZERO);

                // Non-AUD supplements take reinstatement from RINST rows; AUD supplements, and a
                // null supplement, take it from AUDRINST rows. Only one of the two codes is ever
                // summed.
                if (iSuppDto != null && !Utility.Standard.Util.StringUtil.equalsIgnoreCase(iSuppDto.SuppTypeInd, SuppTypeInd.AUD))
                {
                    reinstatementFee = reinstatementFee + (model.FeeDetailRows.Any(a => a.FeeCode == "RINST") ? model.FeeDetailRows.Where(a => a.FeeCode == "RINST").Sum(a => a.FeeAmount) : Constants.NUMERIC_ZERO);
                    OrireinstatementFee = OrireinstatementFee + (model.FeeDetailRows.Any(a => a.FeeCode == "RINST") ? model.FeeDetailRows.Where(a => a.FeeCode == "RINST").Sum(a => a.OriginalFeeAmount) : Constants.NUMERIC_ZERO);
                }
                else
                {
                    reinstatementFee = reinstatementFee + (model.FeeDetailRows.Any(a => a.FeeCode == "AUDRINST") ? model.FeeDetailRows.Where(a => a.FeeCode == "AUDRINST").Sum(a => a.FeeAmount) : Constants.NUMERIC_ZERO);
                    OrireinstatementFee = OrireinstatementFee + (model.FeeDetailRows.Any(a => a.FeeCode == "AUDRINST") ? model.FeeDetailRows.Where(a => a.FeeCode == "AUDRINST").Sum(a => a.OriginalFeeAmount) : Constants.NUMERIC_ZERO);

                }
                // Each penalty sums both its plain and its "I" code, e.g. INSPNLTY1 at 20 and
                // INSPNLTY1I at 5 give penaltyOneFee 25.
                penaltyOneFee = penaltyOneFee + (model.FeeDetailRows.Any(a => Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY1", "INSPNLTY1I")) ? model.FeeDetailRows.Where(a => Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY1", "INSPNLTY1I")).Sum(a => a.FeeAmount) : Constants.NUMERIC_ZERO);
                penaltyTwoFee = penaltyTwoFee + (model.FeeDetailRows.Any(a => Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY2", "INSPNLTY2I")) ? model.FeeDetailRows.Where(a => Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY2", "INSPNLTY2I")).Sum(a => a.FeeAmount) : Constants.NUMERIC_ZERO);
                // Original amounts come from OriginalFeeAmount over the same codes, so plan rows
                // can hold both the charged and the original figures.
                OripenaltyOneFee = OripenaltyOneFee + (model.FeeDetailRows.Any(a => Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY1", "INSPNLTY1I")) ? model.FeeDetailRows.Where(a => Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY1", "INSPNLTY1I")).Sum(a => a.OriginalFeeAmount) : Constants.NUMERIC_ZERO);
                OripenaltyTwoFee = OripenaltyTwoFee + (model.FeeDetailRows.Any(a => Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY2", "INSPNLTY2I")) ? model.FeeDetailRows.Where(a => Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY2", "INSPNLTY2I")).Sum(a => a.OriginalFeeAmount) : Constants.NUMERIC_ZERO);

                // Each waive flag is "Y" only if the first matching row's WaiveF is true; any
                // later rows are ignored. The reinstatement flag looks at both RINST and AUDRINST
                // rows whatever the supplement type.
                reinstatementFeeWaive = model.FeeDetailRows.Any(a => Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(a.FeeCode, "AUDRINST", "RINST")) ? model.FeeDetailRows.Where(a => Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(a.FeeCode, "RINST", "AUDRINST")).Select(b => b.WaiveF).FirstOrDefault() == true ? "Y" : "N" : "N";
                penaltyOneFeeWaive = model.FeeDetailRows.Any(a => Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY1", "INSPNLTY1I")) ? model.FeeDetailRows.Where(a => Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY1", "INSPNLTY1I")).Select(b => b.WaiveF).FirstOrDefault() == true ? "Y" : "N" : "N";
                penaltyTwoFeeWaive = model.FeeDetailRows.Any(a => Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY2", "INSPNLTY2I")) ? model.FeeDetailRows.Where(a => Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY2", "INSPNLTY2I")).Select(b => b.WaiveF).FirstOrDefault() == true ? "Y" : "N" : "N";


                // Worked example: JRB 100, RINST 50, penalty one 25 and no penalty-two rows give
                // entInvAmt 100 + 50 + 25 + 0 = 175. Original amounts never enter this total.
                entInvAmt = entInvAmt + reinstatementFee + penaltyOneFee + penaltyTwoFee;
                // Cleared before the invoice is built and refilled from session once the invoice
                // is inserted and updated.
                webContext.SessionNbr = 0;
                webContext.TransectionId = 0;
                var entInv = convertToEntInvoiceDtoForInstallment(iSuppDto);
                // The total goes into only the CAD or only the USD pair; the other pair keeps
                // whatever convertToEntInvoiceDtoForInstallment set.
                if (Utility.Standard.Util.Constants.IsCanadianJurisdiction)
                {
                    entInv.OriginalInvoiceAmtCad = entInvAmt;
                    entInv.InvoiceAmtDueCad = entInvAmt;
                }
                else
                {
                    entInv.OriginalInvoiceAmtUsd = entInvAmt;
                    entInv.InvoiceAmtDueUsd = entInvAmt;
                }
                //entinvquery quote 231 for installment fees, it will be separate invoice
                var returnValue = _iEntInvoiceCommandService.insertEntInvoice(entInv, session);
                // The insert gets only an after-image. The before-image of the following update is
                // taken now, before the session number, timestamp, user and office are stamped on
                // entInv, so the two update entries differ by those fields.
                transLog.insertTransLog(session, session.TransectionId, DBTablesNames.MCS_INVOICE, ConstantDML.INSERT, VerboseIndicator.VERBOSE_AFTER,
                            GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, entInv.getString());

                transLog.insertTransLog(session, session.TransectionId, DBTablesNames.MCS_INVOICE, ConstantDML.UPDATE, VerboseIndicator.VERBOSE_BEFORE,
                            GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, entInv.getString());

                webContext.SessionNbr = session.SessionNbr;
                webContext.TransectionId = session.TransectionId;
                entInv.SessionNbr = session.SessionNbr;
                entInv.LastUpdTs = DateTime.Now;
                entInv.LastUpdUserId = session.UserId;
                entInv.OfficeId = session.OfficeId;
                // The number returned by insertEntInvoice is kept in three places: the session's
                // invoice list, the model's hidden field, and invoiceNbr, which is passed to
                // addToCart below.
                session.InvoiceNbrs.Add(returnValue);
                model.hfDepinvId = returnValue.ToString();
                var invoiceNbr = returnValue;
                _iEntInvoiceCommandService.updateEntInv(entInv);

                transLog.insertTransLog(session, session.TransectionId, DBTablesNames.MCS_INVOICE, ConstantDML.UPDATE, VerboseIndicator.VERBOSE_AFTER,
                           GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, entInv.getString());

                webContext.SessionNbr = session.SessionNbr;
                webContext.TransectionId = session.TransectionId;

                var listToIterate = new List<string>();
                // AllQuarter selects every remaining quarter; any other plan number selects just
                // that one. For example, remaining quarters "2","3","4" update three plan rows.
                if (session.PlanNo == Constants.PlanNos.AllQuarter)
                    listToIterate.AddRange(session.RemainingQuarters);
                else
                    listToIterate.Add(session.PlanNo);

                foreach (var planItemNbr in listToIterate)
                {
                    // Each plan number is parsed with Convert.ToInt16, which throws
                    // FormatException on a non-numeric value.
                    var dto = _iMcsPaymentPlanQueryService.getMcsPaymentPlanDto(accountNbr, fleetExpCcYy, fleetExpMm, fleetNbr, Convert.ToInt16(planItemNbr), suppNbr);

                    transLog.insertTransLog(session, session.TransectionId, DBTablesNames.MCS_IR_PAYMENT_PLAN, ConstantDML.UPDATE, VerboseIndicator.VERBOSE_BEFORE,
                        GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, dto.getString());

                    webContext.SessionNbr = session.SessionNbr;
                    webContext.TransectionId = session.TransectionId;
                    //quote 231 for installment 
                    dto.InvoiceNbr = returnValue;
                    dto.ReinstantementFeeM = reinstatementFee;
                    dto.PenaltyOneFeeM = penaltyOneFee;
                    dto.PenaltyTwoFeeM = penaltyTwoFee;
                    dto.OriReinstatementFeeM = OrireinstatementFee;
                    dto.OriPenaltyOneFeeM = OripenaltyOneFee;
                    dto.OriPenaltyTwoFeeM = OripenaltyTwoFee;
                    dto.ReinstatementFeeM_WaiveF = reinstatementFeeWaive;
                    dto.PenaltyOneFeeM_WaiveF = penaltyOneFeeWaive;
                    dto.PenaltyTwoFeeM_WaiveF = penaltyTwoFeeWaive;
                    dto.LastUpdUserid = session.UserId;
                    dto.LastUpdTs = DateTime.Now;
                    dto.OfficeId = session.OfficeId;
                    #region SrvcTransId
                    dto.SrvcTransId = session.TransectionId;

                    #endregion

                    // The receipt date checked at the top of the method becomes the plan row's
                    // payment receipt date.
                    dto.PayRecieptDt = Utility.Standard.Util.StringUtil.ConvertToDateTime(model.ReceiptDate);
                    dto.SessionNbr = session.SessionNbr;
                    _iMcsPaymentPlanCommandService.updateMcsPaymentPlanDto(dto);
                    transLog.insertTransLog(session, session.TransectionId, DBTablesNames.MCS_IR_PAYMENT_PLAN, ConstantDML.UPDATE, VerboseIndicator.VERBOSE_AFTER,
                        GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, dto.getString());
                    webContext.SessionNbr = session.SessionNbr;
                    webContext.TransectionId = session.TransectionId;
                }

                //Online Payment call for installment payment//231
                var iInitPaymentVo = model.toInitPaymentVo();
                // The installment path passes true in the fourth position; the regular path passes
                // false.
                _iEntPaymentCommandService.ConfirmInitPayment(AppErrors, ref iInitPaymentVo, IsErrorCorr, true, IsAudit, session);
                webContext.SessionNbr = session.SessionNbr;
                webContext.TransectionId = session.TransectionId;
                if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(session.IrpFunction, "INSTALLMENT_PAYMENT"))
                {
                    List<CommentDtoVO> commentDtoWebList = null;
                    // A second context is read from webContext and overwritten with keys parsed
                    // from the model. Both the fleet expiry month and year come from FltMonthYear.
                    var iSession = webContext.ToSessionContext();
                    iSession.AccountNumber = Utility.Standard.Util.StringUtil.ConvertToInt(model.AccountNo);
                    iSession.FleetNumber = Utility.Standard.Util.StringUtil.ConvertToShort(model.FleetNbr);
                    iSession.FleetExpMm = (short)Utility.Standard.Util.StringUtil.ConvertToDateTime(model.FltMonthYear).Month;
                    iSession.FleetExpCcYy = (short)Utility.Standard.Util.StringUtil.ConvertToDateTime(model.FltMonthYear).Year;
                    iSession.SupplementNbr = Utility.Standard.Util.StringUtil.ConvertToShort(model.SupplementNo);
                    iSession.WorkstationId = session.WorkstationId;
                    iSession.UserId = session.UserId;
                    iSession.OfficeId = session.OfficeId;
                    iSession.IsInternal = true;
                    iSession.TransectionId = session.TransectionId;
                    iSession.IrpFunction = session.IrpFunction;

                    if (commentDtoWebList != null && commentDtoWebList.Count > 0)
                    {
                        _iCommentCommandService.insertupdateCommentDto(AppType.IRP, iSession, commentDtoWebList, Utility.Standard.Util.StringUtil.ConvertToInt(session.PlanNo), -1, CommentSubject.INVFO, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS);
                    }


                }
                // Copies the whole session back into webContext before the cart call.
                webContext.FromSessionContextVO(session);
                #region PRODQUAL-1128 Payment Verification issue
                // Both branches make the same cart call. The button is Plus when proceeding and
                // Add otherwise, and the ternary in each branch always yields that branch's value.
                // The installment call passes deposit false, transaction id 0 and the new invoice
                // number.
                if (isProceed)
                {
                    var forceAddToCart = isProceed ? PayButton.Plus : PayButton.Add;
                    if (isInstallmentPayment)
                    {
                        IRPTransactionId = 0;
                    }
                    var returnVal = _iEntPaymentQueryService.addToCart(false, forceAddToCart, IRPTransactionId, invoiceNbr, session);

                    webContext.FromSessionContextVO(session);

                    // A positive return means the item was added. Only then is the module set and
                    // the page chosen, CMVS when that app is present and CARTPAYMENT otherwise,
                    // with the page name passed through getCelticEncrypted. Any other return
                    // leaves actionResult null.
                    if (returnVal > 0)
                    {
                        webContext.ModuleName = "CART_PAYMENT";
                        var page_ctrl = Constants.IsCMVSAppPresent ? "CMVS" : "CARTPAYMENT";
                        actionResult = _pageControllerForIRP.redirectToPage(_serviceUtil.getCelticEncrypted(page_ctrl), "IRP", false, false);
                    }
                }
                else
                {
                    var forceAddToCart = isProceed ? PayButton.Plus : PayButton.Add;
                    if (isInstallmentPayment)
                    {
                        IRPTransactionId = 0;
                    }
                    var returnVal = _iEntPaymentQueryService.addToCart(false, forceAddToCart, IRPTransactionId, invoiceNbr, session);
                    webContext.FromSessionContextVO(session);

                    if (returnVal > 0)
                    {
                        // Without proceeding there is no redirect. Message IRPPAY53 is added with
                        // the value returned by addToCart, and the method returns null.
                        webContext.AppErrors.AddAppError(new AppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPPAY53, returnVal.ToString()).getMessage(), false));
                    }
                }
                #endregion
                #endregion
            }
            else
            {
                var isDepositPay = false;
                bool jurisdiction = false;
                // The flag is false for offices named in the comma-separated skip list and true
                // otherwise. For example, with the list "A,B", office "B" gets false.
                if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(session.OfficeId, Constants.UtilSettings.AllowOfficeForSkipDocumentRequirement.Split(',')))
                {
                    jurisdiction = false;
                }
                else
                    jurisdiction = true;

                // Demo mode and the listed base jurisdictions force the flag to false whatever the
                // office.
                if (Constants.IsDemo || Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, Jurisdiction.WV, Jurisdiction.ID, Jurisdiction.DC, Jurisdiction.AB, Jurisdiction.BC))//IN65536 Velvania and British Columbia RTO Invoice 
                {
                    jurisdiction = false;
                }

                // The boolean result changes nothing. Anything the document check records in
                // AppErrors stops this path at the error check below.
                if (!_iDocumentTrackingQueryService.checkForDocuments(iSuppDto.AccountNbr,
                iSuppDto.FltNbr,
                iSuppDto.SuppNbr,
                iSuppDto.FltExpCcYy,
                iSuppDto.FltExpMm,
                VehicleIndicator.VEH, iSuppDto.SuppTypeInd,
                RequiredDocumentStatus.INVOICE, session, ref AppErrors, false, 0, jurisdiction, 0))
                {

                }
                // External users paying CWT, DEV or CMB supplements get IRPPAY82 and IRPPAY83,
                // which the check below turns into a return to the coupon page.
                if (!session.IsInternal)
                {
                    if (StringUtil.equalsIgnoreCaseOr(iSuppDto.SuppTypeInd, Constants.SupplementTypeInd.CWT, Constants.SupplementTypeInd.DEV, Constants.SupplementTypeInd.CMB))
                    {
                        AppErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPPAY82)));
                        AppErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPPAY83)));
                    }
                }

                // Any error returns the coupon payment view before the supplement, correction or
                // payment calls below run.
                if (Utility.Standard.Util.Constants.AppUtil.extractErrors(AppErrors) != null)
                {
                    return View(DisplayPage.DISPLAY_COUPON_PAYMENT.ToString(), model);
                }


                // AUD supplements save the payment option, the appeal fields and PSCForm4 from the
                // model, then the admin approval date on their correction row.
                if (iSuppDto != null && StringUtil.equalsIgnoreCase(iSuppDto.getSuppTypeInd(), SuppTypeInd.AUD))
                {
                    transLog.insertTransLog(session, session.TransectionId, DBTablesNames.MCS_IR_SUP, ConstantDML.UPDATE, VerboseIndicator.VERBOSE_BEFORE,
                            GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND, iSuppDto.getString());
                    webContext.SessionNbr = session.SessionNbr;
                    webContext.TransectionId = session.TransectionId;
                    // QuatPaymF "Y" maps to the installment payment type; any other value stores
                    // "F".
                    iSuppDto.PaymentOption = StringUtil.equalsIgnoreCase(iSuppDto.QuatPaymF, "Y") ? Constants.PaymentType.Installment : "F";
                    iSuppDto.APPEALF = model.AppealFlag ? "Y" : "N";
                    // A blank appeal date is stored as DateTime.MinValue rather than parsed.
                    iSuppDto.appealDate = StringUtil.isBlank(model.AppealDate) ? DateTime.MinValue : StringUtil.ConvertToDateTime(model.AppealDate);
                    iSuppDto.PSCForm4 = model.IsNegativeEscrow ? "Y" : "N";
                    _iSupplementCommandService.updateSupplementFor(iSuppDto);


                    transLog.insertTransLog(session, session.TransectionId, DBTablesNames.MCS_IR_SUP, ConstantDML.UPDATE, VerboseIndicator.VERBOSE_AFTER,
                            GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND, iSuppDto.getString());

                    #region Save AdminApprovalDate to correction table
                    webContext.SessionNbr = session.SessionNbr;
                    webContext.TransectionId = session.TransectionId;
                    // The correction row is looked up by the supplement's UId; when none exists,
                    // the approval date is not saved. These log entries pass an empty program
                    // indicator, unlike the supplement entries.
                    var correctionDto = _iErrorCorrectionQueryService.getCorDetails(iSuppDto.UId);
                    if (correctionDto != null)
                    {
                        transLog.insertTransLog(session, session.TransectionId, DBTablesNames.MCS_IR_CORRECTION, ConstantDML.UPDATE, VerboseIndicator.VERBOSE_BEFORE,
                            "", correctionDto.getString());
                        webContext.SessionNbr = session.SessionNbr;
                        webContext.TransectionId = session.TransectionId;
                        correctionDto.AuditAdminApprovalDt = StringUtil.ConvertToDateTime(model.AdminApprovalDate);

                        _iErrorCorrectionCommandService.updateCorrection(correctionDto);
                        transLog.insertTransLog(session, session.TransectionId, DBTablesNames.MCS_IR_CORRECTION, ConstantDML.UPDATE, VerboseIndicator.VERBOSE_AFTER,
                            "", correctionDto.getString());
                        webContext.SessionNbr = session.SessionNbr;
                        webContext.TransectionId = session.TransectionId;
                    }
                    #endregion
                }
                else if (Utility.Standard.Util.Constants.IsInstallmentPlanAllowed)
                {
                    transLog.insertTransLog(session, session.TransectionId, DBTablesNames.MCS_IR_SUP, ConstantDML.UPDATE, VerboseIndicator.VERBOSE_BEFORE,
                            GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND, iSuppDto.getString());
                    webContext.SessionNbr = session.SessionNbr;
                    webContext.TransectionId = session.TransectionId;
                    iSuppDto.PaymentOption = StringUtil.equalsIgnoreCase(iSuppDto.QuatPaymF, "Y") ? Constants.PaymentType.Installment : "F";
                    _iSupplementCommandService.updateSupplementFor(iSuppDto);


                    transLog.insertTransLog(session, session.TransectionId, DBTablesNames.MCS_IR_SUP, ConstantDML.UPDATE, VerboseIndicator.VERBOSE_AFTER,
                            GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND, iSuppDto.getString());
                    webContext.SessionNbr = session.SessionNbr;
                    webContext.TransectionId = session.TransectionId;
                }
                // Unlike the installment path, the transaction id comes from the posted hidden
                // field, and the cart call uses model.invoiceNbr rather than a newly created
                // invoice.
                IRPTransactionId = StringUtil.ConvertToInt(model.hfDepinvId);

                var iInitPaymentVo = model.toInitPaymentVo();
                _iEntPaymentCommandService.ConfirmInitPayment(AppErrors, ref iInitPaymentVo, IsErrorCorr, false, IsAudit, session);
                webContext.SessionNbr = session.SessionNbr;
                webContext.TransectionId = session.TransectionId;
                #region PRODQUAL-1128 Payment Verification issue
                // Same Plus/Add choice as the installment path, with isDepositPay always false.
                // Here webContext is not refreshed from session after the cart call.
                if (isProceed)
                {
                    var forceAddToCart = isProceed ? PayButton.Plus : PayButton.Add;
                    var returnVal = _iEntPaymentQueryService.addToCart(isDepositPay, forceAddToCart, IRPTransactionId, model.invoiceNbr, session);
                    if (returnVal > 0)
                    {
                        webContext.ModuleName = "CART_PAYMENT";
                        var page_ctrl = Constants.IsCMVSAppPresent ? "CMVS" : "CARTPAYMENT";
                        actionResult = _pageControllerForIRP.redirectToPage(_serviceUtil.getCelticEncrypted(page_ctrl), "IRP", false, false);
                    }
                }
                else
                {
                    var forceAddToCart = isProceed ? PayButton.Plus : PayButton.Add;
                    var returnVal = _iEntPaymentQueryService.addToCart(isDepositPay, forceAddToCart, IRPTransactionId, model.invoiceNbr, session);
                    if (returnVal > 0)
                    {
                        // Non-proceed result: message IRPPAY53 with the returned value and a null
                        // actionResult.
                        webContext.AppErrors.AddAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPPAY53, returnVal.ToString()).getMessage(), false));
                    }
                }
                #endregion
            }

            #region PVX-6411 Adding Vehicles in IRP module/ Quote PVX-34521
            // Errors or messages gathered on the session are moved into the ref AppErrors for the
            // caller. The session list is cleared so the same entries are not merged again.
            if (Constants.AppUtil.extractErrors(session.AppErrors) != null
                || Constants.AppUtil.extractMessages(session.AppErrors) != null)
            {
                AppErrors.addAppErrors(session.AppErrors);
                session.AppErrors.clear();
            }

            #endregion

            // Null unless a redirect was built above.
            return actionResult;
        }
    }
}
