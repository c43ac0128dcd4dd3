/*
 * Fills the supplement inquiry view model for the confirm panel from a supplement record, its
 * fleet and many query services, writing into the model, ViewBag and the session context rather
 * than returning a value. Fillconfirmpnl first copies the supplement's account, fleet and
 * supplement keys into the session context, then adds up vehicle and administrative fee amounts
 * and sets a payment-info flag from type and state codes. It then chooses a description and status
 * text and copies dates, user ids, invoice numbers and account and fleet details onto the model.
 * For states P, C or R it may load payment details, either through setPaymentDetailsFromAPI or
 * through setPaymentDetailsFromTable, which builds the payment list from the financial
 * transaction's payments and cart.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using IRPMvc.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using Utility.Core.Extensions;
using Utility.Core.Models.IRPAccount;
using Utility.Core.Models.Supplement;
using Utility.Core.MVC;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPMvc.Core.Controllers
{
    public partial class SupplementController : BaseController
    {
        /// <summary>
        /// Does nothing when supplement is null; otherwise every result lands in model, ViewBag or
        /// the session context.
        /// </summary>
        private void Fillconfirmpnl(SupplementDto supplement, FleetDto fleet, SupplementInquiryViewVM model)
        {
            if (supplement != null)
            {
                Decimal suppTAF = .0M;
                // The session context gets this supplement's keys first because CheckPayType reads
                // the context later, and the vehicle count at the end reads the fleet and
                // supplement keys back from it.
                var sessionCtx = webContext.ToSessionContext();
                sessionCtx.AccountNumber = supplement.getAccountNbr();
                sessionCtx.FleetExpCcYy = supplement.getFltExpCcYy();
                sessionCtx.FleetExpMm = supplement.getFltExpMm();
                sessionCtx.FleetNumber = supplement.getFltNbr();
                sessionCtx.SupplementNbr = supplement.getSuppNbr();
                bool showPaymentInfo = false;
                string baseJuris = Constants.UtilSettings.BaseJuris;
                Decimal trlFees = .0M;
                Decimal revenueFees = .0M;
                Decimal jlFees = .0M;
                Decimal suppFees = .0M;
                Decimal netSuppFees = .0M;
                Decimal administrativeFees = .0M;
                Decimal plateFees = .0M;
                Decimal stickerFees = .0M;
                Decimal splFee = .0M;
                Decimal addTransactionFees = .0M;
                Decimal suppInsTax = .0M;
                Decimal suppFeesadjusted = .0M;
                Decimal otherFees = .0M;
                Decimal billAdjustTotVarInv = .0M;
                Decimal trlBfhpInv = .0M;
                Decimal rAdjustAdd = .0M;
                Decimal plateAdmFees = .0M;
                Decimal stickerAdmFees = .0M;
                Decimal transactionAdmFees = .0M;
                var insuranceHst = 0.00M;
                var insuranceQst = 0.00M;
                var insuranceGst = 00.00M;
                BaseVehFeesDto errorCorrectionbaseVehFees = new BaseVehFeesDto();
                short suppNbr = 0;
                // SHP supplements look up fees and converted data under the cross-referenced
                // supplement number, while every other type uses its own number; the two
                // getSuppFeeFor calls and the vehicle count use getSuppNbr whatever the type.
                if (supplement.getSuppTypeInd().Trim() == "SHP")
                    suppNbr = supplement.getSuppNbrXref();
                else
                    suppNbr = supplement.getSuppNbr();
                // The result is passed only to getVehiclesFees in the non-correction branch below.
                var isAXVinConvertedData = _iSupplementQueryService.isAXVinConvertedData(supplement.getAccountNbr(),
                    supplement.getFltNbr(), supplement.getFltExpCcYy(), supplement.getFltExpMm(), suppNbr);
                // For EOD, EOU and AUD, compared without case, fees come from the error-correction
                // lookup, which fills only four of the ref totals, so suppInsTax and
                // suppFeesadjusted stay at zero; the first correction base fee row is kept, or an
                // empty dto when none exist.
                if (StringUtil.equalsIgnoreCaseOr(supplement.getSuppTypeInd(), "EOD", "EOU", "AUD"))
                {
                    _iVehicleQueryService.getVehicleFeesErrorCorrection(supplement.getAccountNbr(),
                    supplement.getFltNbr(), supplement.getFltExpCcYy(), supplement.getFltExpMm(), suppNbr,
                    Constants.UtilSettings.BaseJuris, ref trlFees, ref revenueFees, ref suppFees, ref plateFees);
                    var oCorBaseVehFeeDtos = _iErrorCorrectionPaymentQueryService.getCorBaseVehFee(supplement.getAccountNbr(), supplement.getFltNbr(),
                        supplement.getFltExpCcYy(), supplement.getFltExpMm(), supplement.getUId());
                    errorCorrectionbaseVehFees = oCorBaseVehFeeDtos != null && oCorBaseVehFeeDtos.Count > 0 ? oCorBaseVehFeeDtos[0] : new BaseVehFeesDto();
                }
                else
                {
                    _iVehicleQueryService.getVehiclesFees(supplement.getAccountNbr(),
                    supplement.getFltNbr(), supplement.getFltExpCcYy(), supplement.getFltExpMm(), suppNbr,
                    Constants.UtilSettings.BaseJuris, ref trlFees, ref revenueFees, ref suppFees, ref plateFees,
                        ref suppInsTax, ref suppFeesadjusted, isAXVinConvertedData);
                }
                // Example: trlFees 500 and revenueFees 420 give jlFees 80.
                jlFees = trlFees - revenueFees;
                // Continuing the example, suppFees 1000 and plateFees 100 give 1000 - 100 - 80 =
                // 820; SHP supplements keep netSuppFees at zero.
                if (!StringUtil.equalsIgnoreCase(supplement.getSuppTypeInd(), "SHP"))
                    netSuppFees = suppFees - plateFees - (trlFees - revenueFees);
                administrativeFees = supplement.getSecondHaldYrM();
                stickerFees = supplement.getFirstHalfYrM();
                SuppFeeDto[] suppFeesDtos = _iPaymentQueryService.getSuppFeeFor(supplement.getAccountNbr(), supplement.getFltNbr(),
                   supplement.getFltExpCcYy(), supplement.getFltExpMm(), supplement.getSuppNbr());
                if (suppFeesDtos != null)
                {
                    // Every fee row adds to addTransactionFees whatever its type, and then goes
                    // into at most one bucket; CAB, SPLPMT, TA and SHP are matched with
                    // case-sensitive ==, the rest without case.
                    foreach (var fee in suppFeesDtos)
                    {
                        addTransactionFees += fee.getAdmFeeM();
                        if (fee.getAdmFeeType() == "CAB")
                        {
                            // CAB, SPLPMT and TA assign rather than add, so when a type repeats,
                            // the last row's amount wins.
                            splFee = fee.getAdmFeeM();
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(fee.getAdmFeeType(), "PLT", "DPL", "RTG"))
                        {
                            plateAdmFees += fee.getAdmFeeM();
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(fee.getAdmFeeType(), "STKR", "DST"))
                        {
                            stickerAdmFees += fee.getAdmFeeM();
                        }
                        else if (fee.getAdmFeeType() == "SPLPMT")
                        {
                            otherFees = fee.getAdmFeeM();
                        }
                        else if (fee.getAdmFeeType() == "TA")
                        {
                            transactionAdmFees = fee.getAdmFeeM();
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(fee.getAdmFeeType(), "ADM", "INS", "LTTR"))
                        {
                            insuranceHst += fee.getAdmFeeM();
                        }
                        else if (fee.getAdmFeeType() == "SHP")
                        {
                            insuranceQst += fee.getAdmFeeM();
                            // Adds the negated difference: OriFeeM 50 and AdmFeeM 30 add -20.
                            insuranceGst += (fee.OriFeeM - fee.AdmFeeM) * Decimal.MinusOne;
                        }
                    }
                }
                rAdjustAdd = .0M;
                EntInvoiceDto entInvoiceDto = null;
                // The invoice is fetched only for a positive invoice number; with no invoice,
                // rAdjustAdd stays 0, otherwise it takes the original CAD amount.
                if (supplement.InvoiceNbrInd > 0)
                {
                    entInvoiceDto = _iEntInvoiceQueryService.fetchInvDtls(supplement.getInvoiceNbrInd());
                }
                rAdjustAdd = Convert.ToDecimal(entInvoiceDto == null ? 0 : entInvoiceDto.OriginalInvoiceAmtCad);
                if (StringUtil.equalsIgnoreCase(supplement.getSuppTypeInd(), "SHP"))
                {
                    showPaymentInfo = true;
                    trlBfhpInv = supplement.getSuppStateInd() == "I" ? 0 : billAdjustTotVarInv;
                }
                else
                {
                    if (StringUtil.equalsIgnoreCase(supplement.getSuppStateInd(), "I"))
                    {
                        showPaymentInfo = _iPaymentQueryService.CheckPayType(sessionCtx);
                        if (supplement.getSuppTypeInd() == "DEV") jlFees = .0M;
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(supplement.getSuppStateInd(), "P", "C", "R"))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(supplement.getPaymentOption(), "H", "S"))
                        {
                            showPaymentInfo = true;
                        }
                        if (supplement.getSuppTypeInd() == "DEV") jlFees = .0M;
                    }
                }
                // A second fee source from the billing service; suppTAF sums the admin fee of
                // every row, and the loop condition makes a null result add nothing.
                var suppFeesT = _iBillingQueryService.getSuppFeeFor(supplement.getAccountNbr(), supplement.getFltNbr(),
                   supplement.getFltExpCcYy(), supplement.getFltExpMm(), supplement.getSuppNbr());
                for (int i = 0; suppFeesT != null && i < suppFeesT.Length; i++)
                {
                    suppTAF += suppFeesT[i].getAdmFeeM();
                }
                var stickers = supplement.getFirstHalfYrM();
                var renewals = supplement.getSecondHaldYrM();
                var totalStickers = stickers + suppTAF;
                var totalRenewals = renewals + suppTAF;
                // Any supplement with a nonzero number whose type is neither AVE nor SHP ends with
                // showPaymentInfo false, so a true value survives only for supplement 0, AVE or
                // SHP.
                if (supplement.getSuppNbr() != 0 &&
                    !(supplement.getSuppTypeInd() == "AVE") &&
                    !(supplement.getSuppTypeInd() == "SHP"))
                {
                    if (showPaymentInfo)
                    {
                        showPaymentInfo = false;
                    }
                }
                // A financial transaction of 0 shows as an empty string.
                model.FinTransId = supplement.getFinancialTrans().ToString() == "0" ? "" : supplement.getFinancialTrans().ToString();
                model.LastUpdUserID = supplement.LastUpdUserId;
                model.LastUpdTimeStmpSup = StringUtil.DateTimeToString(supplement.LastUpdTs); ;
                ViewBag.LastUpdateUserId = supplement.getLastUpdUserId().ToString();
                ViewBag.LastUpdateUserIdFee = (entInvoiceDto == null) ? string.Empty : entInvoiceDto.LastUpdUserId;
                // With no invoice, an empty string is passed to TruncatedUserId; ViewBag above
                // keeps the full id and the model gets the truncated one.
                model.LastUpdUserIDSup = Constants.AppUtil.TruncatedUserId((entInvoiceDto == null) ? string.Empty : entInvoiceDto.LastUpdUserId);
                // Shows DateTime.MinValue when there is no invoice, and the invoice's update
                // time otherwise.
                model.LastUpdTimeStmp = StringUtil.DateTimeToString((entInvoiceDto == null) ? DateTime.MinValue : entInvoiceDto.LastUpdTs); ;

                model.SupplementOfficeID = supplement.OfficeId;
                ViewBag.CreateUserId = supplement.CreateUserId;
                model.CreatedUserID = Constants.AppUtil.TruncatedUserId(supplement.CreateUserId);
                model.CreatedTimeStmp = StringUtil.DateTimeToString(supplement.CreateTS);
                model.AccountNO = supplement.getAccountNbr().ToString();
                // Zero-padded: fleet 7 becomes "007", month 3 becomes "03" and supplement 12
                // becomes "012".
                model.FleetNo = supplement.getFltNbr().ToString("000");
                model.FleetExpiryYear = supplement.getFltExpCcYy().ToString().Trim();
                model.FleetExpiryMonth = supplement.getFltExpMm().ToString("00").Trim();
                model.SupplementNo = supplement.getSuppNbr().ToString("000");
                model.PaymentRecieptDate = StringUtil.DateToString(supplement.getPayReceiptDt());
                model.PaymentDate = supplement.getPaymentD().ToString();
                // DateTime.MinValue, the unset date, shows as an empty string.
                model.EffectiveDate = supplement.getSuppEffDate() == DateTime.MinValue ? "" : supplement.getSuppEffDate().ToString(Constants.DateFormat);
                model.RenewalFeeEffectiveDate = StringUtil.DateToString(supplement.AAVTSmartDt);
                model.IsShowRenewalFeeEffectiveDate = StringUtil.equalsIgnoreCase(supplement.SuppTypeInd, "RWC");
                model.IsUseOneTimeMailing = supplement.OneTimeMailFlag == "Y" ? true : false;
                model.QuaterlyPayment = supplement.QuatPaymF;
                // The code table description in the user's language is used only when none of the
                // type-specific branches below applies.
                string suppTypeDesc = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", supplement.getSuppTypeInd(), webContext.UserLanguagePref);
                // EOD is compared with case-sensitive ==; an EOD without a correction record, or
                // with an operation type other than vehicle or mileage, leaves SuppDesc as it was.
                if (supplement.SuppTypeInd == "EOD")
                {
                    CorrectionDto correctionDto = _iErrorCorrectionQueryService.getCorDetails(supplement.UId);
                    if (correctionDto != null)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(correctionDto.OperationType.ToUpper(), Constants.ErrorCorrectionModule.Vehicle.ToUpper()))
                        {
                            model.SuppDesc = AppResources.lblErrorDoVehicle.ToUpper();
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(correctionDto.OperationType.ToUpper(), Constants.ErrorCorrectionModule.Mileage.ToUpper()))
                        {
                            model.SuppDesc = AppResources.lblErrorDoDistance.ToUpper();
                        }
                    }
                }
                else if (StringUtil.equalsIgnoreCase(supplement.SuppTypeInd, "EOU"))
                {
                    model.SuppDesc = AppResources.lblErrorUndoVehicle.ToUpper();
                }
                else if (StringUtil.equalsIgnoreCase(supplement.SuppTypeInd, "AUD"))
                {
                    // AUD reads fleet.CMVFleetType directly, so this branch expects a fleet.
                    if (StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    {
                        model.SuppDesc = AppResources.lblIntrastateAudit.ToUpper();
                    }
                    else
                    {
                        model.SuppDesc = AppResources.lblProcessAuditFleetDistance.ToUpper();
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(supplement.SuppTypeInd, "AAC", "AFL") &&
                    StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                {
                    if (StringUtil.equalsIgnoreCase(supplement.SuppTypeInd, "AAC"))
                    {
                        model.SuppDesc = AppResources.lblNewCMVAccount.ToUpper();
                    }
                    else
                    {
                        model.SuppDesc = AppResources.lblintrastatefleet.ToUpper();
                    }

                }
                else
                {
                    model.SuppDesc = suppTypeDesc;
                }
                model.PrefOfficeLocation = _iCdLocationQueryService.getCdLocationDescNewWithhif(supplement.SrvcLocation);

                // Drops everything up to and including the first hyphen: "12-Main Office" becomes
                // "Main Office"; with no hyphen, IndexOf returns -1, Remove(0, 0) removes nothing
                // and the text is kept whole.
                model.PrefOfficeLocation = model.PrefOfficeLocation.Remove(0, model.PrefOfficeLocation.IndexOf("-") + 1);

                model.QuaterlyPayment = supplement.QuatPaymF;

                //IF TYPE IS RENEWAL AND STATUS IN P
                if (StringUtil.equalsIgnoreCaseOr(model.SuppDesc, "RENEWAL", "RENEW FLEET")
                        && StringUtil.containsIgnoreCase(supplement.getSuppStateInd(), "P")
                   && Constants.UtilSettings.AllowToCloseRenewal.Split(",").Contains(webContext.Role))
                {
                    model.SuppStatus = supplement.getSuppStateInd();
                }
                else
                {
                    model.SuppStatus = _iCodeTableQueryService.getCodeTableDescWithHyphen("SUPPSTS",
                    supplement.getSuppStateInd(), webContext.UserLanguagePref);
                }

                // Invoice number 0 shows as a single space, not an empty string; OrigInvoiceNo
                // below follows the same rule.
                model.InvoiceNo = supplement.getInvoiceNbrInd().ToString() == "0" ? " " : supplement.getInvoiceNbrInd().ToString();
                model.LastUpdUserIDPay = Constants.AppUtil.TruncatedUserId(supplement.LastUpdUserId);
                // Looks up who created the invoice and from which office; ViewBag gets the full
                // user id, the model the truncated one and the office.
                var userOfficeDto = _iSupplementQueryService.GetUseridOfficeId(StringUtil.ConvertToInt(supplement.getInvoiceNbrInd().ToString()));
                if (userOfficeDto != null)
                {
                    ViewBag.PaymentUserId = userOfficeDto.CreateUserid;
                    model.PaymentUserId = Constants.AppUtil.TruncatedUserId(userOfficeDto.CreateUserid);
                    model.PaymentOfficeID = userOfficeDto.OfficeId;
                }
                model.PaymentDate = StringUtil.DateToString(supplement.getPaymentD());
                if (StringUtil.equalsIgnoreCaseOr(supplement.getSuppStateInd(), "P", "C", "R"))
                {
                    model.PaymentRecieptDate = StringUtil.DateToString(supplement.getPayReceiptDt());
                }
                model.BillDate = StringUtil.DateToString(supplement.getBillReceiptD());
                model.InvoiceDate = StringUtil.DateToString(supplement.getInvoiceD());
                model.RemittedDate = StringUtil.DateToString(supplement.getRemmitedD());
                model.OrigInvoiceDate = StringUtil.DateToString(supplement.getPrevInvDate());
                model.OrigInvoiceNo = supplement.getPrevInvNo().ToString() == "0" ? " " : supplement.getPrevInvNo().ToString();
                model.MailingMethod = _iCodeTableQueryService.getCodeTableDescWithHyphen(
                    "PAYMAIL", supplement.MailF, webContext.UserLanguagePref);
                List<PaymentDto> lstPay = new List<PaymentDto>();
                List<EntPayCollectionDto> lstPayCollDto = new List<EntPayCollectionDto>();
                Decimal changeAmt = 0;
                // Six decimals with group separators per culture, so 1.3456 becomes "1.345600";
                // when ExchangeRate is zero or negative, BaseTrlFeeM is formatted the same way
                // instead.
                model.ExchangeRate = supplement.ExchangeRate > 0 ? supplement.ExchangeRate.ToString("N6") :
                                     StringUtil.isNotBlank(supplement.BaseTrlFeeM.ToString()) ? supplement.BaseTrlFeeM.ToString("N6") : "0.000000";
                decimal changedAmt = 0;
                if (StringUtil.equalsIgnoreCase(supplement.getSuppStateInd(), "I"))
                {
                    changedAmt = rAdjustAdd - changeAmt;
                }
                else if (StringUtil.equalsIgnoreCaseOr(supplement.getSuppStateInd(), "P", "R", "C"))
                {
                    model.FinTransId = supplement.getFinancialTrans().ToString() == "0" ? "" : supplement.getFinancialTrans().ToString();

                    // Payment details load only when the last updater is not the conversion user
                    // id and either a financial transaction id exists or the CMVS app is present;
                    // the CMVS setting also decides between the API source and the table source.
                    if (!StringUtil.equalsIgnoreCaseOr(supplement.LastUpdUserId, Constants.IrpSettings.ConvertUserId) && (StringUtil.isNotBlank(model.FinTransId) || Constants.IsCMVSAppPresent))
                    {

                        if (Constants.IsCMVSAppPresent)
                        {
                            setPaymentDetailsFromAPI(supplement, model);
                        }
                        else
                        {
                            setPaymentDetailsFromTable(supplement, model);
                        }
                    }

                    if (StringUtil.equalsIgnoreCaseOr(supplement.getPaymentOption(), "F", "S"))
                    {
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(supplement.getPaymentOption(), "H"))
                    {
                        SupplementDto renDto = _iSupplementQueryService.fetchSupplemenDtoForRefSupNo(supplement.getAccountNbr(), supplement.getFltNbr(), supplement.getFltExpCcYy(), supplement.getFltExpMm(),
                            supplement.getSuppNbr(), new string[0], new string[0]);

                        if (renDto != null && StringUtil.equalsIgnoreCaseOr(renDto.getSuppStateInd(), new string[] { "P", "C", "R" }))
                        {

                        }
                    }
                }
                // Appeal and approval flags become "Y" or "N", and their dates are filled only
                // when the flag is "Y"; the admin approval date is always formatted from its date
                // part.
                if (supplement.SuppTypeInd.Trim() == "AUD")
                {
                    CorrectionDto correctionDto = _iAuditBillingQueryService.get(supplement.getAccountNbr(), supplement.getFltNbr(), supplement.getFltExpCcYy(), supplement.getFltExpMm(), supplement.getUId());

                    model.AppealF = supplement.APPEALF == "Y" ? "Y" : "N";
                    model.AppealDt = supplement.APPEALF == "Y" ? StringUtil.DateToString(supplement.appealDate) : string.Empty;
                    model.ApprovedF = correctionDto.AuditApprovalF == "Y" ? "Y" : "N";
                    model.ApprovedDt = correctionDto.AuditApprovalF == "Y" ? StringUtil.DateToString(correctionDto.AuditApprovalDt) : string.Empty;
                    model.AdminApprovedDt = StringUtil.DateToString(correctionDto.AuditAdminApprovalDt.Date);
                }

                AccountDetailVM acc = new AccountDetailVM();
                // The account number is the second field of the decrypted "id" query-string value,
                // split on CmndStrSep.
                string param = Constants.AppUtil.getQueryStringValue("id");
                string argsPassedInQueryString = _serviceUtil.getCelticDecryptionForUrl(param);
                string[] paramArray = argsPassedInQueryString.Split(Constants.CmndStrSep);
                acc.AccountNo = StringUtil.ConvertToInt(paramArray[1]);

                //get the can from account Number
                int can = _iAccountQueryService.getCan(supplement.AccountNbr);

                AccountDto accountDto = GetAccObjFromDatabase(can, 0);

                EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(can);

                // Both helpers return the model they fill, so acc is reassigned from each call;
                // the carrier type is then replaced by its hyphenated code table description.
                acc = acc.setModelFromEntClientDto(entClientDto, accountDto.AccountNbr);
                acc = acc.setModelFromAccountDto(accountDto, acc);
                acc.CarrierType = _iCodeTableQueryService.getCodeTableDescWithHyphen("CARRTYP",
                        acc.CarrierType, webContext.UserLanguagePref);
                model.RegistrantType = acc.CarrierType;

                // Name and fleet type fields are set only when a fleet was passed; otherwise they
                // keep their earlier values.
                if (fleet != null)
                {
                    model.LegalName = fleet.RegistrantName;
                    model.DbaName = fleet.DBA;
                    model.CMVFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE",
                         fleet.FltType, webContext.UserLanguagePref).ToUpper();
                }

                var fltNbr = sessionCtx.FleetNumber;
                var fltExpCcyy = sessionCtx.FleetExpCcYy;
                var fltExpMm = sessionCtx.FleetExpMm;
                var suppNbrCtx = sessionCtx.SupplementNbr;
                int noOfVehicles = -1;
                // The count is keyed by the context values set at the top, so it uses getSuppNbr
                // even for SHP supplements; the -1 start value is always replaced by the call's
                // result.
                noOfVehicles = _iVehicleQueryService.getVehiclesCount(supplement.AccountNbr, fltNbr, fltExpCcyy, fltExpMm, suppNbrCtx);
                model.NoOfVehicles = noOfVehicles.ToString();
            }

        }
        /// <summary>
        /// Builds model.paymentDetails from the payments of the supplement's financial transaction
        /// and fills the cart id, payer, total paid and the other invoices in the same cart.
        /// </summary>
        private void setPaymentDetailsFromTable(SupplementDto supplement, SupplementInquiryViewVM model)
        {
            int cartId = _iCartQueryService.getCartIdbyFinTran(supplement.getFinancialTrans());
            var PayList = _iIRPUICPaymentQueryService.getMvFinPayDtos(supplement.getFinancialTrans());
            MvCartDto cartDto = _iCartQueryService.getMvCartDto(cartId);
            var invDetails = _iCartQueryService.getMvCartInvPayDtosbyCartIdOrInvId(cartId, 0);
            model.paymentDetails = new List<PaymentDetails>();
            if (PayList != null)
            {
                // Folds cash change into the cash payment: if a blank-reference UICSH row of 100
                // and a UICSH row of -20 with reference CHANGE exist, the blank row becomes the
                // UICSH total 80 and every CHANGE row is removed.
                if (PayList.Exists(a => a.PayType == "UICSH") && PayList.Exists(a => StringUtil.equalsIgnoreCase(a.PayRefNbr, "CHANGE")))
                {
                    PayList.Find(a => a.PayType == "UICSH" && StringUtil.isBlank(a.PayRefNbr)).PayAmt = PayList.Where(a => (a.PayType == "UICSH")).Sum(a => a.PayAmt);
                    PayList.RemoveAll(a => StringUtil.equalsIgnoreCase(a.PayRefNbr, "CHANGE"));
                }
                foreach (var directPayDto in PayList)
                {
                    PaymentDetails payment = new PaymentDetails();
                    payment.PaymentAmt = directPayDto.PayAmt;
                    payment.PaymentNo = directPayDto.PayRefNbr;
                    // The payment type's code table description is shown, while the raw code is
                    // kept in PayType.
                    payment.PaymentType = _iCodeTableQueryService.getCdPayTypeDto(directPayDto.PayType).PayTypeDesc;
                    payment.PayType = directPayDto.PayType;
                    model.paymentDetails.Add(payment);
                }
            }
            model.CartId = cartId.ToString();
            model.PaidAccountNo = cartDto != null ? cartDto.PayerCan.ToString() : "";
            // Empty when the payment list is null or has no rows; otherwise the sum of all
            // remaining amounts, after any change rows were folded in, is formatted by
            // amtToString.
            model.TotalAmountpaidForAllInvoices = PayList != null ? (PayList.Count > 0 ? StringUtil.amtToString(PayList.Sum(a => a.PayAmt), true) : "") : "";
            // Passing invoice id 0 fetches by cart id, so this lists every invoice id in the cart,
            // separated by commas.
            model.InvoicespaidTogether = StringUtil.getCommaSeparatedStringFromArray(invDetails.Select(a => a.InvId).ToArray());
        }
    }
}
