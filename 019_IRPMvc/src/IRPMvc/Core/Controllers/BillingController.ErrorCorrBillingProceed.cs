/*
 * Handles submission of the billing page when a fleet supplement is being corrected or audited. It
 * first validates the fees, then loads the supplement and stamps it with the dates, exchange rate,
 * flags and comments taken from the posted model. It runs audit-billing validation, an optional
 * one-time mailing address check and document checks, and redisplays the page if any of them
 * report errors. What follows depends on webContext.SupplementStatus. For "O" or "F" it may run
 * CVIEW lookups, asks for override authentication when overridable errors exist, saves documents
 * and calls processInvoice. For "I" it validates manual adjustments, updates audit approval,
 * produces invoice reports through createAuditInvoiceReport or the error-correction report, and
 * forwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Mvc;
using Unity;
using Utility.Core;
using Utility.Core.Models;
using Utility.Core.Models.Billing;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;

namespace IRPMvc.Core.Controllers
{
    public partial class BillingController : BaseController
    {
        /// <summary>
        /// Returns the Billing view with errors, the result of processInvoice or Billing(model) on
        /// the "O"/"F" path, or the forward from _errorProgramPredictor on the "I" path. For any
        /// other supplement status resultAction is never assigned, so the method returns null.
        /// </summary>
        public ActionResult ErrorCorrBilling_Proceed(BillingVM model)
        {
            ActionResult resultAction = null;
            // Fee validation runs before ModelState.IsValid is read, so anything it records in
            // ModelState decides whether the page is simply redisplayed.
            FeesCustomValidator_ServerValidate(model);

            if (ModelState.IsValid)
            {
                // Clearing ModelState makes the view render values from the model rather than the
                // posted values. It also means the errors that setModelErrors adds later are the
                // only ones shown.
                ModelState.Clear();
                // Account, fleet, expiration year and month, and supplement number together
                // identify the supplement. oldSuppNo and corUid are used only for the correction
                // lookups.
                SessionContext sessionContext = webContext.ToSessionContext();
                int acctNbr = Convert.ToInt32(webContext.AccountNumber);
                short fleetNbr = webContext.FleetNumber;
                short expCcyy = webContext.FleetExpCcYy;
                short expMm = webContext.FleetExpMm;
                short supNbr = webContext.SupplementNbr;
                short oldSuppNo = webContext.OldSupplementNbr;
                int corUid = webContext.CorUid;
                // canContinue is set to false only on the "O"/"F" path, which always returns
                // before the final forward. On the "I" path it stays true.
                bool canContinue = true;
                // fltPlateCount is never changed, so validate always receives 0.
                short fltPlateCount = 0;
                bool flag = true;
                // Holds the most recent CVIEW response, one call per USDOT.
                UICOutput uICOutput = null;
                bool isScanDocRequired = true;

                SupplementDto supp = _iBillingQueryService.searchSupplementsFor(acctNbr, fleetNbr, expCcyy, expMm, supNbr);

                // The delivery date from the page becomes the supplement's bill receipt date.
                supp.setBillReceiptD(StringUtil.ConvertToDateTime(model.DeliVeryDate));
                //Calculate the Exchange Rate
                DateTime selectedInvoiceDate = StringUtil.ConvertToDateTime(model.InvoiceDate);
                // The rate is looked up for the invoice date chosen on the page. The same value is
                // stored both as ExchangeRate and as BaseTrlFeeM.
                decimal exchangeRate = _iBillingQueryService.getCurrentExchangeRate(selectedInvoiceDate);
                supp.ExchangeRate = exchangeRate;
                supp.BaseTrlFeeM = exchangeRate;
                // Temporary authorization days are kept only when the temp-auth flag is "Y".
                // Otherwise they are reset to 0.
                supp.setTempAuthDaysNbr(supp.getTempAuthF() == "Y" ? supp.TempAuthDaysNbr : (short)0);
                List<CommentDtoVO> editCommentDtos = new List<CommentDtoVO>();

                // Edit comments from commentsVM2 are collected only when a manual
                // base-jurisdiction adjustment was entered. Otherwise processInvoice receives an
                // empty list.
                if (StringUtil.isNotBlank(model.ManualAdjBaseJur))
                {
                    editCommentDtos = model.commentsVM2 != null ? model.commentsVM2.getCommentList() : new List<CommentDtoVO>();
                }

                // Each comment panel may be absent. A missing panel yields an empty list, so the
                // later Count check and processInvoice never see null.
                var commentDtosForCharge = model.commentsVM3 != null ? model.commentsVM3.getCommentList() : new List<CommentDtoVO>();
                var feeMiscommentDtos = model.commentsVM1 != null ? model.commentsVM1.getCommentList() : new List<CommentDtoVO>();
                List<CommentDtoVO> assessedComments = model.commentsVM4 != null ? model.commentsVM4.getCommentList() : new List<CommentDtoVO>();

                DateTime currentDateTime = DateTime.Now;
                // docsOW and pageDocument are built here but are only saved on the "O"/"F" path,
                // through insertUpdateDocuments.
                List<McsDocumentRelIrpDto> docsOW = FillDocumentDtoRelIrpDtosFromMainPnl(model);
                var pageDocument = getDocumentVos(model);

                // Only a null value skips this step. Any other text is converted with
                // Convert.ToDecimal and becomes the manual adjustment amount.
                if (model.ManualAdjBaseJur != null)
                {
                    supp.setManualAdjAmt(Convert.ToDecimal(model.ManualAdjBaseJur));
                }
                // For the "AUD" function, a checked waiver zeroes the audit penalty fee on the
                // model. This happens before the model is converted into the override grid below.
                if (webContext.IrpFunction.Equals("AUD"))
                {
                    if (model.AuditPenaltyWaivChk)
                    {
                        model.AuditPenaltyFee = 0.00M;
                    }
                }
                supp.setInvoiceD(StringUtil.ConvertToDateTime(model.InvoiceDate));
                supp.setMlgComment(feeMiscommentDtos.Count > 0 ? feeMiscommentDtos.ToString() : string.Empty);
                // The batch and mail flags are stored as "Y"/"N" and as Mail_In or Walk_In,
                // following the two checkboxes.
                supp.setBatchFeeF(model.BatchBilling ? "Y" : "N");
                supp.MailF = model.MailIn ? MailingMethods.Mail_In : MailingMethods.Walk_In;

                // The invoice DTO is built from the already stamped supplement, so the dates and
                // flags set above take part in validation.
                EntInvoiceDto entInvoiceDto = _iBillingQueryService.convertToEntInvoiceDto(supp, null, webContext.OfficeId);
                OverrideSupfeeDto inputGrid = convertToOverrideSupfeeDtoFromGrid(model);

                List<CorrectionSupplementFeeDto> editMailDtos = new List<CorrectionSupplementFeeDto>();
                // The correction supplement is loaded by corUid and later handed to
                // processInvoice.
                CorrectionSupplementDto loadedCorSupp = _iAuditBillingQueryService.searchSupplementsFor(acctNbr, fleetNbr, expCcyy, expMm, corUid);

                var chargeCBIBFF = model.ChargeAssessment ? "Y" : "N";

                AppErrors appErrors = new AppErrors();
                // Errors and overridable errors from audit-billing validation accumulate in
                // appErrors. Later checks add to the same collection.
                appErrors.addAppErrors(_iAuditBillingQueryService.validate(supp, entInvoiceDto, fltPlateCount, chargeCBIBFF, false, webContext.ToSessionContext()));

                // The one-time mailing check applies only when the base jurisdiction is "ID",
                // one-time mailing is chosen and the supplement state indicator is "O". Without an
                // "OM" address the GEN6014 message is added.
                if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID") && model.IsUseOneTimeMailing &&
                    StringUtil.equalsIgnoreCase(supp.SuppStateInd, "O"))
                {
                    Utility.Standard.Dto.IRP.AddressDto addressDto = _iAddressQueryService.getAddress(StringUtil.ConvertToInt(model.AccountNo), "OM", "I", StringUtil.ConvertToShort(model.FleetNbr), model.FltExpYear);
                    if (addressDto == null)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN6014));
                    }
                }
                // Document requirements are checked only for internal users, and only when
                // SkipDocumentRequirment is not "Y".
                if (!StringUtil.equalsIgnoreCase(IrpSettings.SkipDocumentRequirment, "Y") && webContext.IsInternal)
                {
                    // Demo mode and the listed jurisdictions do not require scanned documents.
                    // Everywhere else the check demands them.
                    if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "WV", "ID", "DC", "CT", "AB", "BC"))
                    {
                        isScanDocRequired = false;
                    }
                    else
                    {
                        isScanDocRequired = true;
                    }
                    // checkForDocuments receives appErrors by ref and adds any missing-document
                    // errors to it.
                    _iDocumentTrackingQueryService.checkForDocuments(supp.AccountNbr, supp.FltNbr, supp.SuppNbr, supp.FltExpCcYy, supp.FltExpMm, "VEH", supp.SuppTypeInd, RequiredDocumentStatus.INVOICE, sessionContext, ref appErrors, false, 0, isScanDocRequired, 0);
                }
                // Any error collected so far redisplays the page before the status branches, so
                // nothing has been saved at this point.
                if (appErrors.extractErrors() != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    return View(DisplayPage.Billing.ToString(), model);
                }
                // The user id serves as the cache key passed to processInvoice.
                var cacheKey = webContext.UserId;

                // Collects CVIEW errors so they can be offered for override together with the
                // validation errors.
                AppErrors appAuthErrors = new AppErrors();
                // Handles supplements with status "O" or "F". Every route through this branch ends
                // in a return.
                if ((webContext.SupplementStatus == "O" || webContext.SupplementStatus == "F"))
                {
                    CorrectionVehicleSupplementDto[] currentCorvehs = null;
                    // At the Mileage operation level, the vehicle list is rebuilt from the fleet's
                    // active vehicles. The supplement identity comes from webContext, and the
                    // vehicle id, sequence and registration id come from each vehicle. For "EOU"
                    // the stored correction vehicles are used instead. In any other case the list
                    // stays null.
                    if (StringUtil.equalsIgnoreCase(webContext.OperationLevel, ErrorCorrectionModule.Mileage))
                    {
                        FleetVehicleDto[] fltVehs = _iVehicleQueryService.fetchActiveVehicle(acctNbr, fleetNbr, expCcyy, expMm);
                        List<CorrectionVehicleSupplementDto> corVehs = new List<CorrectionVehicleSupplementDto>();
                        foreach (FleetVehicleDto fvd in fltVehs)
                        {
                            CorrectionVehicleSupplementDto cvd = new CorrectionVehicleSupplementDto();
                            cvd.AccountNo = webContext.AccountNumber;
                            cvd.FleetNo = webContext.FleetNumber;
                            cvd.FltExpYr = webContext.FleetExpCcYy;
                            cvd.FltExpM = webContext.FleetExpMm;
                            cvd.SuppNo = webContext.SupplementNbr;
                            cvd.VehID = fvd.VehId;
                            cvd.SeqNo = fvd.SeqNo;
                            cvd.RegId = fvd.RegId;
                            corVehs.Add(cvd);
                        }
                        currentCorvehs = corVehs.ToArray();
                    }
                    else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOU"))
                    {
                        currentCorvehs = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(acctNbr, fleetNbr, expCcyy, expMm, oldSuppNo, corUid);
                    }

                    // CVIEW lookups run only at the Mileage level, outside the "AUD" function,
                    // when the base jurisdiction is not "ON" and the vehicle list is non-empty.
                    if (StringUtil.equalsIgnoreCase(webContext.OperationLevel, ErrorCorrectionModule.Mileage) && webContext.IrpFunction != "AUD" && !StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ON"))
                    {
                        if(currentCorvehs !=null)
                        {
                            if(currentCorvehs.Length>0)
                            {
                                AppErrors cviewErrors = new AppErrors();
                                List<RegistrantDto> usdotTinDtos = new List<RegistrantDto>();
                                // Only the key of each distinct pair is sent as the USDOT, with
                                // TIN and VIN left empty. A key of 0 or less is sent as an empty
                                // USDOT.
                                List<KeyValuePair<int, int>> usDotList = _iIRPCViewQueryService.getDistinctUsdotandTinListForCorrection(currentCorvehs.ToList());
                                if(usDotList.Count>0)
                                {
                                    foreach(KeyValuePair<int,int> pair in usDotList)
                                    {
                                        int usdot=pair.Key;
                                        CviewRequestObj cviewRequestObj = new CviewRequestObj();
                                        cviewRequestObj.USDOT = usdot > 0 ? usdot.ToString() : string.Empty;
                                        cviewRequestObj.TIN = string.Empty;
                                        cviewRequestObj.VIN = string.Empty;
                                        cviewRequestObj.OFFICEID = webContext.OfficeId;
                                        cviewRequestObj.APPTYPE = "IRP";

                                        UICInput uICInput = new UICInput();
                                        uICInput.ParameterDto = cviewRequestObj;
                                        uICInput.InterfaceName = "CVIEW";
                                        uICInput.OperationName = "GetSingleUSDOTSearchData";
                                        uICInput.UNAME = webContext.UserId;
                                        uICInput.Enitity = Entity.BILLING;
                                        // The interface is called only when IsCVIEWPrismAvailable
                                        // is "Y" or equals Constants.PROXY. Otherwise each USDOT
                                        // produces no errors.
                                        if (StringUtil.equalsIgnoreCaseOr(UtilSettings.IsCVIEWPrismAvailable, "Y", Constants.PROXY))
                                        {
                                            uICOutput = _iUICConnectorQueryService.execute(uICInput, sessionContext);
                                            string messageKeyValue = "";
                                            if (uICOutput.AppErrors.extractErrors() != null)
                                            {
                                                // Each CVIEW error is turned into an AppError.
                                                // Internal users get it under the "CVIEW OVERRIDE"
                                                // label so it can be overridden, and external users
                                                // get the plain message.
                                                foreach (var item in uICOutput.AppErrors.getIrpError())
                                                {
                                                    AppError appErr = new AppError();
                                                    if (webContext.IsInternal)
                                                    {
                                                        appErr = new AppError("CVIEW OVERRIDE", item.getMessage(), true, true, sessionContext.IsInternal);
                                                    }
                                                    else
                                                    {
                                                        appErr = new AppError(item.getMessage(), true);
                                                    }
                                                    appAuthErrors.addAppError(appErr);
                                                    // Entries are joined as FieldName#message with
                                                    // "{##}" between them. For example, two errors give
                                                    // "F1#m1{##}F2#m2". getErrorMessageType can rewrite
                                                    // the message through ref before it is appended.
                                                    if(StringUtil.isNotBlank(messageKeyValue))
                                                    {
                                                        messageKeyValue += "{##}";
                                                    }
                                                    string error = item.getMessage();
                                                    string messageType = Constants.AppUtil.getErrorMessageType(item, ref error);
                                                    messageKeyValue += item.FieldName + "#" + error;
                                                }
                                            }
                                        }
                                    }
                                }
                                if (cviewErrors != null && cviewErrors.IrpError != null)
                                {
                                    if (cviewErrors.extractString() != null)
                                    {
                                        if (webContext.IsInternal)
                                        {
                                            foreach (AppError err in cviewErrors.getIrpError())
                                            {
                                                appAuthErrors.addAppError(new AppError("CVIEW OVERRIDE", err.getMessage(), true, true, sessionContext.IsInternal));
                                            }
                                        }
                                        else
                                        {
                                            appAuthErrors.addAppErrors(cviewErrors);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    canContinue = false;
                    bool auditOverriden = false;
                    AppErrors auditErrors = new AppErrors();
                    // Overridable errors from CVIEW and from validation are merged, so a single
                    // authentication covers both kinds.
                    auditErrors.addAppErrors(appAuthErrors.extractOverridableErrors());
                    auditErrors.addAppErrors(appErrors.extractOverridableErrors());
                    // When anything is overridable, the authenticator state is read from RouteData
                    // under "overrideAuthenticatorVM". If the user is authenticated, the prompt is
                    // hidden, the errors are attached and the supplement effective date is taken
                    // from the page. If not, the errors are shown and the view is returned with
                    // the authenticator visible.
                    if (auditErrors.extractOverridableErrors() != null)
                    {
                        model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                        model.ShowOverrideAuthenticator = true;
                        OverrideAuthenticatorVM tempVM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                        if (tempVM.IsAuthenticated)
                        {
                            tempVM.Errors = auditErrors.extractOverridableErrors();
                            flag = true;
                            model.ShowOverrideAuthenticator = false;
                            model.overrideAuthenticatorVM = tempVM;
                            supp.SuppEffDate = StringUtil.ConvertToDateTime(model.SupplementEffectiveDate);
                        }
                        else
                        {
                            flag = false;
                            tempVM.Errors = auditErrors.extractOverridableErrors();
                            model.overrideAuthenticatorVM = tempVM;
                            _CoreUtil.setModelErrors(auditErrors, ModelState);
                            return View(DisplayPage.Billing.ToString(), model);
                        }
                    }

                    if (!flag)
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                        return View(DisplayPage.Billing.ToString(), model);
                    }
                    else
                    {
                        // Errors that extractErrors still reports stop the submission here, even
                        // after an override was authenticated.
                        if (appErrors.extractErrors() != null)
                        {
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                            return View(DisplayPage.Billing.ToString(), model);
                        }

                        bool invoiceEdited = false;
                        // Documents are saved before the invoice is processed. They therefore stay
                        // saved even when processInvoice later reports errors.
                        _iBillingCommandService.insertUpdateDocuments(pageDocument, new List<McsDocumentDto>(), sessionContext, docsOW, invoiceEdited, model.scanDocumentNowOrLater);
                        // insertUpdateDocuments may set the DMS url on sessionContext. It is
                        // copied into webContext for the next page.
                        webContext.OpenDMSUrl = sessionContext.OpenDMSUrl;
                        // processInvoice can set resultAction through ref. When it does, that
                        // result is returned at once and the message handling below is skipped.
                        appErrors.addAppErrors(processInvoice(loadedCorSupp, supp, editMailDtos.ToArray(), cacheKey, auditOverriden, editCommentDtos, feeMiscommentDtos, commentDtosForCharge, assessedComments, inputGrid, ref resultAction, model));
                        if (resultAction != null)
                        {
                            return resultAction;
                        }
                        // A pending IrpMessage is shown once as a model error and then cleared so
                        // it does not reappear.
                        if (StringUtil.isNotBlank(webContext.IrpMessage))
                        {
                            AppErrors appWarningErrors = new AppErrors();
                            appWarningErrors.addAppError(webContext.IrpMessage);
                            _CoreUtil.setModelErrors(appWarningErrors, ModelState);
                            webContext.IrpMessage = null;
                        }
                        // Messages alone are added to ModelState but the flow continues to
                        // Billing(model). Only actual errors redisplay the billing view.
                        if ((appErrors.extractErrors() != null) || (appErrors.extractMessages() != null))
                        {
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                            if (appErrors.extractErrors() != null)
                            {
                                return View(DisplayPage.Billing.ToString(), model);
                            }
                        }
                        return Billing(model);
                    }
                }
                else
                {
                    if (webContext.SupplementStatus == "I")
                    {
                        // Validates the manual adjustment against the invoice number indicator. If
                        // any resulting message contains GEN1439, the installment check below is
                        // skipped.
                        appErrors.addAppErrors(_iBillingQueryService.validateMaualAdj(supp.InvoiceNbrInd));

                        bool invioceNbrExists = false;
                        if (appErrors.getIrpError() != null && appErrors.getIrpError().Count() > 0)
                        {
                            foreach (AppError appError in appErrors.getIrpError().ToList())
                            {
                                if (appError.Message.Contains(ErrorMessages.GEN1439))
                                {
                                    invioceNbrExists = true;
                                }
                            }
                        }
                        // The installment-specific manual adjustment check runs only for
                        // quarterly-payment supplements whose invoice number check did not produce
                        // GEN1439.
                        if (StringUtil.equalsIgnoreCase(supp.QuatPaymF, "Y") && !invioceNbrExists)
                        {
                            appErrors.addAppErrors(_iAuditBillingQueryService.validateMaualAdjForInstallment(supp.InvoiceNbrInd, sessionContext));
                        }
                        CorrectionVehicleSupplementDto[] currentCorvehs = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(supp.getAccountNbr(), supp.getFltNbr(), supp.getFltExpCcYy(), supp.getFltExpMm(), webContext.OldSupplementNbr, supp.getUId());
                        string chapter13VIN = "";
                        // For each vehicle whose county credit is positive and not fully consumed,
                        // the VIN is looked up from current vehicle details, falling back to the
                        // correction vehicle. Since chapter13VIN is reset for each such vehicle,
                        // the last qualifying vehicle's VIN is the one kept.
                        if (currentCorvehs.Length != 0)
                        {
                            foreach (CorrectionVehicleSupplementDto corvehs in currentCorvehs)
                            {
                                if (corvehs.CNTYCreditAmt > 0.00M && corvehs.CountyCreditConsumedAmt < corvehs.CNTYCreditAmt)
                                {
                                    chapter13VIN = "";
                                    VehicleDto currentVeh = _iVehicleQueryService.fetchVehicleDetails(corvehs.getVehId(), corvehs.getSeqNo());
                                    if (currentVeh == null)
                                    {
                                        currentVeh = _iVehicleErrorCorrectionQueryService.fetchCorVehicle(corvehs.getCorUid(), corvehs.VehID, corvehs.SeqNo);
                                    }
                                    if (currentVeh != null)
                                    {
                                        chapter13VIN = currentVeh.VIN;
                                    }
                                }
                            }
                        }
                        // Errors from the manual adjustment checks stop processing before any
                        // correction is updated or report is created.
                        if (appErrors.extractErrors() != null)
                        {
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                            return View(DisplayPage.Billing.ToString(), model);
                        }
                        // For "AUD" supplements the correction row is logged before ("B") and
                        // after ("A") the update. The session number and transaction id are copied
                        // back into webContext after each log call.
                        if (StringUtil.equalsIgnoreCase(supp.getSuppTypeInd(), "AUD"))
                        {
                            if (supp != null)
                            {
                                CorrectionDto suppementDto = _iErrorCorrectionQueryService.getCorDetails(supp.UId);
                                if (suppementDto != null)
                                {
                                    _irpTransLog.insertTransLog(sessionContext, sessionContext.TransectionId, DBTablesNames.MCS_IR_CORRECTION, "U", "B", "", suppementDto.getString());
                                    webContext.SessionNbr = sessionContext.SessionNbr;
                                    webContext.TransectionId = sessionContext.TransectionId;
                                    // The approval flag follows AuditApprovedF. Approval also
                                    // stamps the current time and sends an approval notification
                                    // email.
                                    suppementDto.AuditApprovalF = !model.AuditApprovedF ? "N" : "Y";
                                    if (model.AuditApprovedF)
                                    {
                                        suppementDto.AuditApprovalDt = System.DateTime.Now;

                                        EmailVo emailVo = new EmailVo();
                                        emailVo.Subject = Utility.Standard.Resources.AppResources.lblauditapprovalnotification;
                                        emailVo.AccountNbr = StringUtil.ConvertToInt(model.AccountNo);
                                        emailVo.FleetNo = model.FleetNbr;
                                        // The expiry is split by position. For "06/2025",
                                        // Substring(3) gives year 2025 and Substring(0, 2) gives
                                        // month "06".
                                        emailVo.FleetExpyr = StringUtil.ConvertToShort(model.FltExpMonthYear.Substring(3));
                                        emailVo.FleetExpMonth = model.FltExpMonthYear.Substring(0, 2);
                                        emailVo.SuppNo = model.SupplementNo.ToString();
                                        emailVo.MtUrl = UtilSettings.AppUrlPathForEmailNotification;
                                        AppErrors appErrors1 = new AppErrors();

                                        String temp = EmailTemplateTxt.IRPAUDITAPPRVAL;


                                        appErrors1 = _iCorrespondenceCommandService.sendEmailForAllApp(sessionContext
                                                                         , "IRP"
                                                                         , new List<string> { "" }
                                                                         , emailVo
                                                                         , ""
                                                                         , temp
                                                                         , "Email", null);
                                    }
                                    // A missing auditor name is stored as an empty string.
                                    suppementDto.CorPerson = model.auditorName == null ? "" : model.auditorName;
                                    _iErrorCorrectionCommandService.updateCorrection(suppementDto);
                                    _irpTransLog.insertTransLog(sessionContext, sessionContext.TransectionId, DBTablesNames.MCS_IR_CORRECTION, "U", "A", "", suppementDto.getString());
                                    webContext.SessionNbr = sessionContext.SessionNbr;
                                    webContext.TransectionId = sessionContext.TransectionId;
                                    
                                    // The IRPAUDIT15 message is queued on webContext, so it
                                    // appears on the page reached by the forward.
                                    webContext.AppErrors.AddAppError(UtilSettings.ApplicationMessages("IRPAUDIT15"));
                                }
                            }
                            // The audit invoice report is produced for every "AUD" supplement,
                            // even when no correction details were found.
                            createAuditInvoiceReport(model);
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(supp.getSuppTypeInd(), "EOD", "EOU"))
                        {
                            // "EOD" and "EOU" supplements get the error-correction invoice report,
                            // and the IRPREP28 message is queued.
                            createErrorCorrectionInvoiceReport(model);
                            webContext.AppErrors.AddAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPREP28),false));
                        }
                        if (canContinue)
                        {
                            // The next page comes from _errorProgramPredictor, based on
                            // webContext.
                            resultAction = _errorProgramPredictor.getEditForwardErrorCorr(webContext);
                        }
                    }
                    return resultAction;
                }
            }
            else
            {
                return View(DisplayPage.Billing.ToString(), model);
            }

        }

        /// <summary>
        /// Builds the audit invoice report for the selected invoice years and delivers it according
        /// to model.selectEDC: "D" displays it, "E" emails it, "F" faxes it and "P" prints it.
        /// Unless the choice is "D", the resulting messages are queued on webContext.AppErrors.
        /// </summary>
        private void createAuditInvoiceReport(BillingVM model)
        {
            AppErrors appErrors = new AppErrors();
            var generateReport = _iUnityContainer.Resolve<GenerateReport>();
            SessionContext sc = webContext.ToSessionContext();
            List<CorrectionDto> dtos = new List<CorrectionDto>();

            if (model.MultipleInvoiceYears != null && model.MultipleInvoiceYears.Count > 0)
            {
                // The model's list is replaced by its selected entries only, and the caller sees
                // this change. With nothing selected, dtos stays empty and the report is still
                // generated.
                model.MultipleInvoiceYears = model.MultipleInvoiceYears.Where(a => a.IsSelected == true).ToList();
                if (model.MultipleInvoiceYears.Count > 0)
                {
                    for (int i = 0; i < model.MultipleInvoiceYears.Count; i++)
                    {
                        dtos.Add(_iErrorCorrectionQueryService.getCorDetails(model.MultipleInvoiceYears[i].CorUid));
                    }
                }
            }
            // Printer details must be set on the generator before generation. They are set only
            // for the "P" choice.
            if (StringUtil.equalsIgnoreCase(model.selectEDC, "P"))
            {
                generateReport.ElectronicDeliveryType = model.selectEDC;
                generateReport.ElectronicDeliveryDetails = model.Prinnter;
            }

            string reportPathLocation = generateReport.generateAuditInvoiceReports(sc, dtos);
            if (StringUtil.equalsIgnoreCaseOr(model.selectEDC, "D", "E", "F", "P"))
            {
                if (model.selectEDC == "D")
                {
                    // Display is done through session values that the payment page reads: the
                    // display flag, the report title and the report path.
                    session.Set("DisplayPageInPayment", "D");
                    session.Set("REPORT_TITLE", Utility.Standard.Resources.AppResources.lblFeeNotice);
                    session.Set("REPORT_PATH", reportPathLocation);
                }
                else if (model.selectEDC == "E")
                {
                    var emailVo = new EmailVo();
                    emailVo.Subject = Utility.Standard.Resources.AppResources.lblFeeNotice;

                    String temp = EmailTemplateTxt.Template;

                    emailVo.MtUrl = UtilSettings.AppUrlPathForEmailNotification;
                    // The generated report path is attached to the email, which is sent to the
                    // address entered on the page.
                    appErrors = _iCorrespondenceCommandService.sendEmailForAllApp(sc
                                                                     , "IRP"
                                                                     , new List<string> { reportPathLocation }
                                                                     , emailVo
                                                                     , model.Email
                                                                     , temp
                                                                     , "Email", null);
                }
                else if (model.selectEDC == "F")
                {
                    // Faxing is attempted only when the fleet is found and the report path is
                    // non-empty. Success adds GEN1261 with "Invoice" and the fax number, and any
                    // other outcome adds GEN1136.
                    FleetDto current = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                        webContext.FleetExpCcYy, webContext.FleetExpMm);
                    if (current != null)
                    {
                        bool successfulFax = false;
                        string faxNumber = model.Fax;
                        PhoneFaxForm pff = new PhoneFaxForm(faxNumber);
                        if (reportPathLocation.Trim().Length > 0)
                        {
                            successfulFax = FaxSender.doFax(faxNumber, reportPathLocation);
                        }
                        if (successfulFax)
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1261, "Invoice", model.Fax ?? string.Empty));
                        }
                        else
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1136));
                        }
                    }
                }
                else if (model.selectEDC == "P")
                {
                    // For printing, a message set on the generator during generation is passed on
                    // as an error entry.
                    if (generateReport.Message != null)
                    {
                        appErrors.addAppError(new AppError(generateReport.Message));
                    }
                }
            }
            // Messages are queued for every choice except "D", whose delivery sets only session
            // values.
            if (!model.selectEDC.Trim().Equals("D"))
            {
                webContext.AppErrors.AddAppErrors(appErrors);
            }
        }
    }
}
