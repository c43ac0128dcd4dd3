/*
 * Turns a billing page submission into either a queued batch job or an immediate fee calculation
 * and invoice. genBilling picks the path from the supplement's batch flag: the batch path stores
 * an encrypted parameter record through batchProcessInsertRecord and blanks the supplement's
 * billing fields, while the immediate path runs callFeeCalculator and, on an empty result, fills
 * the supplement with convertToSupplementDto and passes it to the billing command service.
 * validateSupEffDate checks a proposed effective date against the stored supplement and fleet.
 * Identifiers are read from webContext, and the session number, transaction id, document link and
 * invoice number are written back to it after service calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.welvidex.feecalc.busobj;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPMvc.Core.Models;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Models.Billing;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using static Utility.Core.Models.Billing.BillingVM;
using com.welvidex.feecalc;

namespace IRPMvc.Core.Controllers
{
    public partial class BillingController : BaseController
    {


        #region callback various methods


        #region fillFeeList
        /// <summary>
        /// Builds a fee row whose FeeAmount and OriginalFeeAmount start equal, so a later change to
        /// FeeAmount can still be compared with the calculated value. Vehiclecount is set to "0"
        /// because this builder takes no count; use addTomiscellaneousfeesList when a count and
        /// service fee must travel with the row.
        /// </summary>
        public FeeDetailRow addToFeeList(String feetype, String discription,
            Decimal amount, Boolean iswaive, Boolean isVisible, Boolean displayInFooter, bool isWaivable = false)
        {
            FeeDetailRow feeDetailRow = new FeeDetailRow();
            feeDetailRow.FeeCode = feetype;
            feeDetailRow.OriginalFeeAmount = amount;
            feeDetailRow.WaiveF = iswaive;
            feeDetailRow.isWaivable = isWaivable;
            feeDetailRow.FeeAmount = amount;
            feeDetailRow.FeeDescription = discription;
            feeDetailRow.VisibleF = isVisible;
            feeDetailRow.DisplayInFooter = displayInFooter;
            feeDetailRow.Vehiclecount = "0";
            return feeDetailRow;
        }
        /// <summary>
        /// Same as addToFeeList, but it also records a service fee amount and a vehicle count. Both
        /// arrive as strings and have ToString called on them, so passing null for srvfeeAmt or
        /// Vehiclecount throws NullReferenceException before the row is returned.
        /// </summary>
        public FeeDetailRow addTomiscellaneousfeesList(String feetype, String discription,
            Decimal amount, Boolean iswaive, Boolean isVisible, Boolean displayInFooter, String srvfeeAmt, String Vehiclecount, bool isWaivable = false)
        {
            FeeDetailRow feeDetailRow = new FeeDetailRow();
            feeDetailRow.FeeCode = feetype;
            feeDetailRow.OriginalFeeAmount = amount;
            feeDetailRow.WaiveF = iswaive;
            feeDetailRow.isWaivable = isWaivable;
            feeDetailRow.FeeAmount = amount;
            feeDetailRow.FeeDescription = discription;
            feeDetailRow.VisibleF = isVisible;
            feeDetailRow.DisplayInFooter = displayInFooter;
            feeDetailRow.SrvfeeAmt = srvfeeAmt.ToString();
            feeDetailRow.Vehiclecount = Vehiclecount.ToString();
            return feeDetailRow;
        }
        #endregion
        private void SetOverrideCheckBoxesForFees(OverrideSupfeeDto overrideSupfeeDto, BillingVM model)
        {
        }

        /// <summary>
        /// Mutates the supplement passed in and returns that same instance, so the caller's object
        /// and the result are one. It clears the override and reprint fields and maps the page
        /// model's checkboxes onto Y/N flags. It also reads the fleet from webContext only to copy
        /// its service location, so that fleet must exist or the later dereference fails.
        /// </summary>
        private SupplementDto convertToSupplementDto(SupplementDto supplementDto, string userId, BillingVM model)
        {
            logger.debug("Entering convertToSupplementDto");
            FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            supplementDto.setPenaltyOverF("");
            supplementDto.setShipChk("");
            // NonUseF survives only when it already equals the reinstatement constant, ignoring
            // case; any other value, including blank, becomes "N".
            supplementDto.NonUseF = StringUtil.equalsIgnoreCase(supplementDto.NonUseF, Constants.Reinstatement) ? supplementDto.NonUseF : "N";
            supplementDto.setBatchFeeF(model.BatchBilling ? "Y" : "N");
            supplementDto.setTempAuthF(model.Chk30daysTear ? "Y" : "N");
            supplementDto.QuatPaymF = model.QuaterPayment ? "Y" : "N";
            // Quarterly payment selects the installment payment type; otherwise the option is the
            // literal "F".
            supplementDto.PaymentOption = model.QuaterPayment ? Constants.PaymentTypeForIRP.INSTALLMENT_PAYMENT_TYPE: "F" ;
            supplementDto.OneTimeMailFlag = model.IsUseOneTimeMailing ? "Y" : "N";
            supplementDto.PwrAttorneyF = "N";
            // The temporary authorization flag was set just above from Chk30daysTear. When it is
            // Y, NoOfdaysTear must have a value, or Value throws InvalidOperationException, and
            // the day count is narrowed to short. The TVR issue date is then taken from the
            // supplement effective date.
            if (supplementDto.getTempAuthF() == "Y")
            {
                supplementDto.setTempAuthDaysNbr((short)(model.NoOfdaysTear.Value));
                supplementDto.setTvrIssueD(supplementDto.getSuppEffDate());
            }
            else
            {
                supplementDto.setTempAuthDaysNbr(0);
            }
            supplementDto.setManualAdjAmt(StringUtil.ConvertToDecimal(model.ManualAdjBaseJur));
            supplementDto.setRprntComment("");
            supplementDto.setFeesOverrideReason("");
            supplementDto.setRadio("");
            // A null invoice or receipt date on the model falls back to today's date with no time
            // part; otherwise the string is parsed by StringUtil.
            supplementDto.setInvoiceD(model.InvoiceDate == null ? DateTime.Today : StringUtil.ConvertToDateTime(model.InvoiceDate));
            supplementDto.setBillReceiptD(model.ReceiptDate == null ? DateTime.Today : StringUtil.ConvertToDateTime(model.ReceiptDate));
            supplementDto.BaseTrlFeeM = _iBillingQueryService.getCurrentExchangeRate(StringUtil.ConvertToDateTime(model.InvoiceDate));
            supplementDto.ExchangeRate = _iBillingQueryService.getCurrentExchangeRate(StringUtil.ConvertToDateTime(model.InvoiceDate));
            supplementDto.setLastUpdTs(DateTime.Now);
            supplementDto.setLastUpdUserId(userId);
            supplementDto.OfficeId = webContext.OfficeId;
            supplementDto.SrvcLocation = fleetDto.SrvcLocation;
            supplementDto.MailF = model.MailIn ? Constants.MailingMethods.Mail_In : Constants.MailingMethods.Walk_In;
            // The renewal fee effective date is copied only when the setting allows it, the
            // current function is RWC, and the model carries a date. This is the same test
            // callFeeCalculator uses before it sets BaseJurFeeComputationDt.
            if (Constants.IsAllowChangeRenewalFeeEffectiveDate && StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC") && model.RenewalFeeEffectiveDate.HasValue)
            {
                // Like callFeeCalculator, the date is copied only when RenewalFeeEffectiveDate
                // has a value.
                supplementDto.AAVTSmartDt = model.RenewalFeeEffectiveDate.Value;
            }
            // Only for the MO base jurisdiction, the add-to-renewal-year checkbox becomes the dues
            // fee override flag; elsewhere DuesFeeOverF is left as it arrived.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
            {
                supplementDto.DuesFeeOverF = model.AddSupptoRenewalYear ? "Y" : "N";//Renewal Year Fee Override
            }
           
            logger.debug("Exiting convertToSupplementDto");
            return supplementDto;
        }
        /// <summary>
        /// Adds errors to appErrors rather than throwing, so one call can report several problems
        /// with the same date. The stored supplement and fleet are looked up by the keys in
        /// webContext, not by anything passed in.
        /// </summary>
        public void validateSupEffDate(AppErrors appErrors, DateTime suppEffDt)
        {
            SupplementDto supplementDtoDb = _iBillingQueryService.searchSupplementsFor(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            FleetDto fleetDb = _iFleetQueryService.fetchFleetDto(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);

            // Builds the fleet expiry date from its year, month and day parts. An invalid
            // combination such as day 31 in a 30-day month makes the DateTime constructor throw.
            DateTime fleetExpDate = new DateTime((int)fleetDb.getFltExpYear(), (int)fleetDb.getFltExpMonth(), (int)fleetDb.getFltExpDay());
            // Any date earlier than the stored supplement's effective date is rejected, time of
            // day included in this comparison.
            if (suppEffDt.CompareTo(supplementDtoDb.SuppEffDate) < 0)
            {
                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPFLT63), false));
            }
            // Renewal supplement types RWC and RNC get no future-date limit; this empty branch
            // only keeps them out of the two checks that follow.
            if (StringUtil.equalsIgnoreCaseOr(supplementDtoDb.SuppTypeInd, "RWC", "RNC"))
            {
            }
            else if (StringUtil.equalsIgnoreCaseOr(supplementDtoDb.SuppTypeInd, "AAC", "AFL"))
            {
                // For AAC and AFL the limit is today plus FleetEftDateFuture days. With a setting
                // of 30, a date 30 days ahead passes and 31 days ahead fails. The setting value is
                // placed into the IRPSUPP30 message text.
                if (suppEffDt.CompareTo(DateTime.Now.Date.AddDays(Convert.ToDouble(Constants.IrpSettings.FleetEftDateFuture))) > 0)
                {
                    appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP30),
                                AppResources.lblSupplementEffectiveDate, Constants.IrpSettings.FleetEftDateFuture.ToString()), true));

                }
            }
            else
            {
                // Every other supplement type uses SuppEffeOverrDays as its limit instead, with
                // the same message format.
                if (suppEffDt.CompareTo(DateTime.Now.Date.AddDays(Constants.IrpSettings.SuppEffeOverrDays)) > 0)
                {
                    appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP30),
                                AppResources.lblSupplementEffectiveDate, Constants.IrpSettings.SuppEffeOverrDays.ToString()), true));
                }
            }
            // Compares date parts only, so a date on the same day as the stored effective date
            // passes whatever its time.
            if (supplementDtoDb != null && suppEffDt.Date < supplementDtoDb.getSuppEffDate().Date)
            {
                {
                    AppError appError = new AppError("supplement"
                    , Constants.UtilSettings.ErrorMessages((Constants.ErrorMessages.IRPSUPP14)), "00020");
                    appErrors.addAppError(appError);
                }
            }

            // A supplement may not start after the fleet expires. The expiry date built above has
            // no time part, so a date on the expiry day itself passes only when its time is
            // midnight.
            if (supplementDtoDb != null && suppEffDt.CompareTo(fleetExpDate) > 0)
            {
                {
                    AppError appError = new AppError("supplement"
                    , Constants.UtilSettings.ErrorMessages((Constants.ErrorMessages.IRPSUPP15)), "00030");
                    appErrors.addAppError(appError);
                }

            }
        }
        /// <summary>
        /// Returns the collected messages. The batch path may also set isToDefaultPage and return
        /// early. Any exception is logged and rethrown wrapped, with the original kept as the inner
        /// exception. gratisErrors is not touched in this method.
        /// </summary>
        AppErrors genBilling(SupplementDto supplementDto, FleetDto fleetDto, SessionContext SessionContext, string userId, bool restartableMode, OverrideSupfeeDto overrideSupfeeDto, List<CommentDtoVO> IMcommentList, List<CommentDtoVO> IFcommentList, List<CommentDtoVO> CHcommentList, List<CommentDtoVO> IcommentList, List<McsDocumentDto> mcsDocumentDtoList, List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, List<DocumentsVo> allDocumetVos, BillingVM model, ref bool isToDefaultPage, ref AppErrors gratisErrors, string scanDocumentsNowOrLater)
        {
            // A blank NSF fee becomes zero; otherwise the trimmed text is converted, so
            // surrounding spaces do not break parsing.
            decimal nsfUSFees = StringUtil.isBlank(model.NSFUSFees) ? decimal.Zero : StringUtil.ConvertToDecimal(model.NSFUSFees.Trim());
            logger.debug("Entering Billing.aspx.cs : genBilling()");
            int accountNumber = supplementDto.getAccountNbr();
            // The account's CAN is read here and later set as the invoice account number on the
            // immediate path, in place of the internal account number.
            AccountDto accountDtoDb = _iAccountQueryService.getAccount(accountNumber);
            int can = accountDtoDb.Can;
            short fleetNbr = supplementDto.FltNbr;
            short fltExpMM = supplementDto.FltExpMm;
            short fltExpCC = supplementDto.FltExpCcYy;
            short suppNbr = supplementDto.SuppNbr;
            string feeCalBatch = "";
            AppErrors appErrors = new AppErrors();
            decimal shippingFeeAmount = 0;

            try
            {
                // The Y batch flag sends the work to the batch queue; any other value, including
                // blank, runs the fee calculator now.
                if (StringUtil.equalsIgnoreCase(supplementDto.getBatchFeeF(), "Y"))
                {
                    BatchDto batchDtoDb = _iBatchQueryService.fetchBatchRecord(accountNumber, fleetNbr, fltExpCC, fltExpMM, suppNbr);
                    Dictionary<string, decimal> billingFees = new Dictionary<string, decimal>();
                    #region FeeListIterator
                    // Each row whose code is in the miscellaneous fee list is added to billingFees
                    // and appended to FeesOverrideReason as #code_count:amount. For example, code
                    // X1 with count 2 and amount 15.00 adds "#X1_2:15.00". Dictionary.Add throws
                    // on a repeated fee code, which ends up in the outer catch.
                    if (model.FeeDetailRows != null)
                    {
                        foreach (FeeDetailRow feelDetailRow in model.FeeDetailRows)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(feelDetailRow.FeeCode, Constants.MiscellaneousfeeType.ToArray()))
                            {
                                billingFees.Add(feelDetailRow.FeeCode, feelDetailRow.FeeAmount);
                                supplementDto.FeesOverrideReason = supplementDto.FeesOverrideReason + "#" + feelDetailRow.FeeCode + "_" + feelDetailRow.Vehiclecount + ":" + feelDetailRow.FeeAmount.ToString();
                            }
                        }
                    }
                    #endregion
                    // A pending billing batch with status N already exists, so only the message is
                    // added and the supplement fields are blanked; no second batch record is
                    // inserted.
                    if (batchDtoDb != null && StringUtil.equalsIgnoreCase(Convert.ToString(batchDtoDb.getStatus()), "N") && batchDtoDb.BATCH_ACTION_IND == Constants.BATCH_BILLING_ACTION)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBILL00));
                        updateSupplementforBatchBilling(supplementDto);
                    }
                    else if (batchDtoDb != null && StringUtil.equalsIgnoreCase(Convert.ToString(batchDtoDb.getStatus()), "R"))
                    {
                        appErrors.addAppError(new AppError("BATCH BILLING RUNNG.", string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL40), AppResources.lblBatchBilling), true, true, SessionContext.IsInternal));
                    }
                    else
                    {
                        // No usable batch exists, so one is queued and the supplement's billing
                        // fields are blanked. Internal users get IRPBILL03 and external users get
                        // IRPBILL69.
                        batchProcessInsertRecord(supplementDto, userId, SessionContext, shippingFeeAmount, overrideSupfeeDto, model);
                        updateSupplementforBatchBilling(supplementDto);
                        if (webContext.IsInternal)
                        {
                            appErrors.addAppError(new AppError("", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL03), "", false));
                        }
                        else
                        {
                            appErrors.addAppError(new AppError("", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL69), "", false, null));
                        }
                    }
                    #region comment
                    // On the batch path no invoice exists yet, so -1 is passed for both the
                    // invoice number and the zero-weight number. Each comment list is saved under
                    // its own category code, and only when it is non-empty.
                    int invoiceNo = -1;
                    int zeroWeightNbr = -1; ;
                    if (IMcommentList != null && IMcommentList.Any())
                    {
                        _iCommentCommandService.insertupdateCommentDto(AppType.IRP, SessionContext, IMcommentList, invoiceNo, zeroWeightNbr, "INVMA", GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND);
                    }
                    if (IFcommentList != null && IFcommentList.Any())
                    {
                        _iCommentCommandService.insertupdateCommentDto(AppType.IRP, SessionContext, IFcommentList, invoiceNo, zeroWeightNbr, "INVFO", GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND);
                    }
                    if (CHcommentList != null && CHcommentList.Any())
                    {
                        _iCommentCommandService.insertupdateCommentDto(AppType.IRP, SessionContext, CHcommentList, invoiceNo, zeroWeightNbr, "INVCH", GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND);
                    }

                    if (IcommentList != null && IcommentList.Any())
                    {
                        _iCommentCommandService.insertupdateCommentDto(AppType.IRP, SessionContext, IcommentList, invoiceNo, zeroWeightNbr, "INV", GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND);
                    }
                    #endregion comment
                    bool isRetainOCRDocument = false;
                    List<McsDocumentDto> deleteDocumentList = new List<McsDocumentDto>();
                    // Documents are saved with an empty delete list and no retention of OCR
                    // documents, so this call does not remove any stored document.
                    _iBillingCommandService.insertUpdateDocuments(allDocumetVos, deleteDocumentList, SessionContext, mcsDocumentRelIrpDtoList, isRetainOCRDocument, scanDocumentsNowOrLater);
                    webContext.OpenDMSUrl = SessionContext.OpenDMSUrl;
                    webContext.AppErrors.AddAppErrors(appErrors);
                    // The messages are pushed to webContext first so they survive the redirect.
                    // When no overridable errors are found, the caller is told to go to the
                    // default page. Otherwise control falls through to the final return with the
                    // same messages.
                    if (Constants.AppUtil.extractOverridableErrors(appErrors) == null)
                    {
                        isToDefaultPage = true;
                        return appErrors;
                    }
                }
                else
                {
                    #region FeeCalc
                    // callFeeCalculator returns an empty string on success and the joined
                    // calculator errors otherwise. Those errors are appended to the IRPBILL04
                    // text, and no invoice is generated.
                    feeCalBatch = callFeeCalculator(SessionContext, restartableMode, supplementDto, model);
                    if (!feeCalBatch.Equals(""))
                    {
                        logger.fatal("Fees Calculation Failed in Irp_Billing_Billing.genBilling()");
                        appErrors.addAppError(new AppError("", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL04) + feeCalBatch, ""));
                    }
                    else
                    {
                        #region convert To Dto
                        // The fee calculation runs before this conversion. This means the
                        // calculator reads dates and flags from the supplement as it arrived,
                        // while generateBilling receives the converted values.
                        SupplementDto supplementDtoFeeCalc = convertToSupplementDto(supplementDto, userId, model);
                        // The invoice is derived from the converted supplement and then given the
                        // account's CAN and the same user and timestamp.
                        EntInvoiceDto entInvoiceDto = _iBillingQueryService.convertToEntInvoiceDto(supplementDtoFeeCalc, null, webContext.OfficeId);
                        entInvoiceDto.setAccountNo(can);
                        supplementDtoFeeCalc.setLastUpdTs(System.DateTime.Now);
                        supplementDtoFeeCalc.setLastUpdUserId(userId);
                        entInvoiceDto.setLastUpdTs(System.DateTime.Now);
                        entInvoiceDto.setLastUpdUserId(userId);
                        entInvoiceDto.OfficeId = SessionContext.OfficeId;
                        // The selected EDC option on the model overwrites the Radio value that
                        // convertToSupplementDto had just cleared.
                        supplementDtoFeeCalc.setRadio(model.selectEDC);
                        Dictionary<string, decimal> billingFees = new Dictionary<string, decimal>();
                        #region for old xhtml
                        // Same miscellaneous fee scan as on the batch path, but the override text
                        // is appended to the converted supplement that generateBilling receives.
                        if (model.FeeDetailRows != null)
                        {
                            foreach (FeeDetailRow feelDetailRow in model.FeeDetailRows)
                            {
                                if (StringUtil.equalsIgnoreCaseOr(feelDetailRow.FeeCode, Constants.MiscellaneousfeeType.ToArray()))
                                {
                                    billingFees.Add(feelDetailRow.FeeCode, feelDetailRow.FeeAmount);
                                    supplementDtoFeeCalc.FeesOverrideReason = supplementDtoFeeCalc.FeesOverrideReason + "#" + feelDetailRow.FeeCode + "_" + feelDetailRow.Vehiclecount + ":" + feelDetailRow.FeeAmount.ToString();
                                }
                            }
                        }
                        #endregion
                        SessionDocumentVo sessionDocumentVo = new SessionDocumentVo();

                        // generateBilling also receives appErrors itself, and whatever it returns
                        // is added to appErrors, so messages it places in both can appear twice.
                        appErrors.addAppErrors(_iBillingCommandService.generateBilling(supplementDtoFeeCalc, entInvoiceDto, shippingFeeAmount, nsfUSFees, restartableMode, SessionContext, webContext.IPAddress, overrideSupfeeDto, IMcommentList,
                    IFcommentList, IcommentList, appErrors, mcsDocumentDtoList, mcsDocumentRelIrpDtoList, allDocumetVos, CHcommentList, model.AdjustMailingFee.GetValueOrDefault(0.00m), scanDocumentsNowOrLater, billingFees, sessionDocumentVo));
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                        {
                            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC") && StringUtil.equalsIgnoreCase(supplementDtoFeeCalc.getSuppStateInd(), "I"))
                            {//rebind quaterly disable event
                                model.IsQuaterPaymentDisable = true;
                            }
                        }
                        // generateBilling updates SessionContext, so these values are copied back
                        // only after it returns. The invoice number read here is the one the
                        // invoice object holds after that call.
                        webContext.IrpMessage = SessionContext.IrpMessage;
                        webContext.SessionNbr = SessionContext.SessionNbr;
                        webContext.TransectionId = SessionContext.TransectionId;
                        webContext.OpenDMSUrl = SessionContext.OpenDMSUrl;
                        webContext.Invoicenumber = entInvoiceDto.InvoiceNo;

                        #endregion
                        model.invoiceNbr = entInvoiceDto.getInvoiceNo();
                    }
                    #endregion
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in BillingController.genBilling(). Exception : " + exception?.ToString());
                throw new Exception("Exception in BillingController.genBilling(). Exception : " + exception?.ToString(), exception);
            }
            return appErrors;
        }
        /// <summary>
        /// Returns an empty string on success and a space-joined list of calculator errors
        /// otherwise; genBilling relies on that empty-string contract. The fleet and supplement
        /// keys come from sessionContext, while dates and the creator come from supplementDto.
        /// Exceptions are logged and rethrown with the message text only, without the original as
        /// inner exception.
        /// </summary>
        public String callFeeCalculator(SessionContext sessionContext, bool restartableMode, SupplementDto supplementDto, BillingVM model)
        {
            logger.debug("Entering  in Fees Calculation BillingController.callFeeCalculator()");
            int accountNumber = sessionContext.AccountNumber;
            short fleetNumber = sessionContext.getFleetNumber();
            short fltExpMM = sessionContext.getFleetExpMm();
            short fltExpCC = sessionContext.getFleetExpCcYy();
            short suppNbr = sessionContext.getSupplementNbr();
            String result = "";
            try
            {
                FeeCalculator feeCalc = new FeeCalculatorImpl();
                FeeRequest request = new FeeRequest();
                request.setAccountNumber(accountNumber);
                request.setFleetNumber(fleetNumber);
                request.setFleetExpiryCCYY(fltExpCC);
                request.setFleetExpiryMonth(fltExpMM);
                request.setSupplementNumber(suppNbr);
                MvUserDto mvUserDto = _iMvUserQueryService.getMvUserDto(supplementDto.CreateUserId);
                request.IsInternal = mvUserDto != null && !StringUtil.equalsIgnoreCase(mvUserDto.UserType, "I") ? false : true;
                // Hand logging is enabled only when the setting is exactly Y, case-sensitive,
                // because a plain == comparison is used.
                if (Constants.IrpSettings.HandLog == "Y")
                {
                    request.setHandLogEnabled(true);
                }
                else
                {
                    request.setHandLogEnabled(false);
                }
                request.setBaseJurisdiction(Constants.UtilSettings.BaseJuris);
                request.setQueryRestartable(restartableMode);
                request.setVin(null);
                request.setBillReceiptDate(supplementDto.getBillReceiptD());
                request.setInvoiceDate(supplementDto.getInvoiceD());
                request.TearFlag = model.Chk30daysTear;
                // The base jurisdiction fee date is overridden only when the setting allows it,
                // the function is RWC, and the model holds a date; otherwise the calculator uses
                // its own date.
                if (Constants.IsAllowChangeRenewalFeeEffectiveDate == true && StringUtil.equalsIgnoreCaseOr(sessionContext.IrpFunction, "RWC"))
                {
                    if (model.RenewalFeeEffectiveDate.HasValue)
                    {

                        request.BaseJurFeeComputationDt = model.RenewalFeeEffectiveDate.Value;
                    }
                }

                // Database names are passed only when both are non-blank, so a single configured
                // name is ignored.
                if (StringUtil.isNotBlank(Constants.UtilSettings.CD_DB) && StringUtil.isNotBlank(Constants.UtilSettings.TRANS_DB))
                {
                    request.CodeTable_DB = Constants.UtilSettings.CD_DB;
                    request.Trans_DB = Constants.UtilSettings.TRANS_DB;
                }

                FeeResponse response = feeCalc.calculateFee(request);
                if (response.hasErrorResponse())
                {
                    String errorMessage = "";
                    // Each pass appends to errorMessage, so every error response is returned.
                    for (int i = 0; i < response.getAllErrorResponses().Count; i++)
                    {
                        errorMessage += (i > 0 ? " " : "") + response.getAllErrorResponses()[i].toString();
                    }

                    result = errorMessage;
                }
            }
            catch (Exception exception)
            {
                logger.fatal(" Exception Occured in Fees Calculation BillingController.callFeeCalculator(): " + exception.Message, exception);
                throw new Exception(" Exception Occured in Fees Calculation BillingController.callFeeCalculator():" + exception.Message);
            }
            logger.debug("Exiting  Fees Calculation BillingController.callFeeCalculator():");
            return result;
        }
        #endregion

        /// <summary>
        /// Queues a batch billing request that carries its inputs as one string. The keys and user
        /// come from a session context built from webContext, while the insert itself uses the
        /// SessionContext passed in. That context's session number and transaction id are copied
        /// back to webContext afterwards.
        /// </summary>
        private void batchProcessInsertRecord(SupplementDto supplementDto, string userId, SessionContext SessionContext, decimal shippingFeeAmount, OverrideSupfeeDto overrideSupfeeDto, BillingVM model)
        {
            int accountNumber = supplementDto.getAccountNbr();
            AccountDto accountDtoDb = _iAccountQueryService.getAccount(accountNumber);
            int can = accountDtoDb.Can;
            short fleetNbr = supplementDto.FltNbr;
            short fltExpMM = supplementDto.FltExpMm;
            short fltExpCC = supplementDto.FltExpCcYy;
            short suppNbr = supplementDto.SuppNbr;
            SessionContext batchSessionContext = webContext.ToSessionContext();
            BatchDto batchDto = new BatchDto();
            batchDto.setAccountNbr(accountNumber);
            batchDto.setFltNbr(fleetNbr);
            batchDto.setFltExpCcYy(fltExpCC);
            batchDto.setFltExpMm(fltExpMM);
            batchDto.setSuppNbr(suppNbr);
            batchDto.setBatchActionInd(Constants.BATCH_BILLING_ACTION);
            batchDto.Description = "Billing Batch Process";
            batchDto.setStatus('N');
            // If the model has no receipt or invoice date, the default DateTime value is encoded,
            // and the default invoice date also becomes the submitted date.
            var receiptDate = new DateTime();
            var invoiceDate = new DateTime();
            if (model.ReceiptDate != null)
            {
                receiptDate = StringUtil.ConvertToDateTime(model.ReceiptDate);
            }
            if (model.InvoiceDate != null)
            {
                invoiceDate = StringUtil.ConvertToDateTime(model.InvoiceDate);
            }

            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            // InputParam is a sequence of fifteen individually encrypted fields, each followed by
            // "##". Inserting, removing or reordering a line shifts the position of every later
            // field. Dates use the MM.dd.yyyy format, and a null manual adjustment is written as
            // "0".
            string batchProcessData = "";
            batchProcessData += dtoEncryptDecrypt.stringEncryption(batchSessionContext.AccountNumber.ToString()) + "##";
            batchProcessData += dtoEncryptDecrypt.stringEncryption(batchSessionContext.getFleetNumber().ToString()) + "##";
            batchProcessData += dtoEncryptDecrypt.stringEncryption(batchSessionContext.getFleetExpCcYy().ToString()) + "##";
            batchProcessData += dtoEncryptDecrypt.stringEncryption(batchSessionContext.getFleetExpMm().ToString()) + "##";
            batchProcessData += dtoEncryptDecrypt.stringEncryption(batchSessionContext.getSupplementNbr().ToString()) + "##";
            batchProcessData += dtoEncryptDecrypt.stringEncryption(batchSessionContext.getIrpFunction()) + "##";
            batchProcessData += dtoEncryptDecrypt.stringEncryption(receiptDate.ToString("MM.dd.yyyy")) + "##";
            batchProcessData += dtoEncryptDecrypt.stringEncryption(invoiceDate.ToString("MM.dd.yyyy")) + "##";
            batchProcessData += dtoEncryptDecrypt.stringEncryption(batchSessionContext.getUserId()) + "##";
            batchProcessData += dtoEncryptDecrypt.stringEncryption(shippingFeeAmount.ToString()) + "##";
            batchProcessData += dtoEncryptDecrypt.stringEncryption(string.Empty) + "##";
            batchProcessData += dtoEncryptDecrypt.stringEncryption(string.Empty) + "##";
            // overrideSupfeeDto is dereferenced here, so a null override object throws before the
            // batch record is inserted.
            batchProcessData += dtoEncryptDecrypt.stringEncryption(overrideSupfeeDto.ReplacePermitFeeOverride) + "##";
            batchProcessData += dtoEncryptDecrypt.stringEncryption(model.ManualAdjBaseJur != null ? model.ManualAdjBaseJur.ToString() : "0") + "##";
            batchProcessData += dtoEncryptDecrypt.stringEncryption(string.Empty) + "##";
            batchDto.setInputParam(batchProcessData);
            batchDto.setSubmittedDt(invoiceDate.Date);
            batchDto.OfficeId = batchSessionContext.OfficeId;
            batchDto.RESTARTABLE = "N";
            batchDto.setSubmittedBy(batchSessionContext.getUserId());
            batchDto.WorkStationId = batchSessionContext.WorkstationId;
            batchDto.LastUpdUserid = batchSessionContext.UserId;
            _iBatchCommandService.insertBatchRecord(batchDto, SessionContext);
            webContext.SessionNbr = SessionContext.SessionNbr;
            webContext.TransectionId = SessionContext.TransectionId;
        }
        /// <summary>
        /// Only for the MO base jurisdiction, the waiver reason from the first fee row whose code
        /// matches orgFeeCode, ignoring case, replaces the passed value. If no row matches, or the
        /// matching row's reason is null, the passed value is returned. For example, with rows A
        /// and B and orgFeeCode "b", B's reason is returned.
        /// </summary>
        private string getSelectedFeeType(string overrideSupfeeDto, string orgFeeCode, BillingVM model)
        {
            string selectedFeeDesc = overrideSupfeeDto;
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
            {
                if (StringUtil.IsNotNull(model.FeeDetailRows))
                {
                    foreach (FeeDetailRow fee in model.FeeDetailRows)
                    {
                        if (StringUtil.equalsIgnoreCase(orgFeeCode, fee.FeeCode))
                        {
                            selectedFeeDesc = fee.WaiverReasonsSelect;
                            break;
                        }
                    }
                    if (selectedFeeDesc == null)
                    {
                        selectedFeeDesc = overrideSupfeeDto;
                    }
                }
            }
            return selectedFeeDesc;
        }
        /// <summary>
        /// Used on both batch outcomes that proceed. It sets the invoice and receipt dates to
        /// DateTime.MinValue and empties the temporary authorization, non-use, quarterly payment
        /// and one-time mailing flags, then persists the supplement. Because the object is mutated,
        /// the caller's supplement reflects the cleared values afterwards.
        /// </summary>
        private void updateSupplementforBatchBilling(SupplementDto supplementDto)
        {
            supplementDto.InvoiceD = System.DateTime.MinValue;
            supplementDto.BillReceiptD = System.DateTime.MinValue;
            supplementDto.TempAuthF = "";
            supplementDto.NonUseF = "";
            supplementDto.QuatPaymF = "";
            supplementDto.OneTimeMailFlag = "";
            _iSupplementCommandService.updateSupplementFor(supplementDto);
        }
    }
}
