using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.Rendering;



using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;

using Unity;
using Unity.Resolution;



using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Dto.Errorcorrection;

using Utility.Core.Extensions;
using Utility.Core;
using Utility.Core.Models.Billing;
using Utility.Core.Models;

using IRPServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;


using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;

using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// Billing Controller class 
    /// </summary>
    public partial class BillingController : BaseController
    {
        /// <summary>
        /// Process the invoice for the error correction billing
        /// </summary>
        /// <param name="correctionSupplementDto"></param>
        /// <param name="supplementDto"></param>
        /// <param name="correctionSupplementFeeDto"></param>
        /// <param name="userId"></param>
        /// <param name="restartableMode"></param>
        /// <param name="IMcommentList"></param>
        /// <param name="IcommentList"></param>
        /// <param name="IFcommentList"></param>
        /// <param name="chCommentList"></param>
        /// <param name="overridesupfeeDto"></param>
        /// <param name="actionResult"></param>
        /// <param name="model"></param>
        /// <returns>AppErrors</returns>
        private AppErrors processInvoice(CorrectionSupplementDto correctionSupplementDto, SupplementDto supplementDto, CorrectionSupplementFeeDto[] correctionSupplementFeeDto, string userId, bool restartableMode, List<CommentDtoVO> IMcommentList, List<CommentDtoVO> IcommentList, List<CommentDtoVO> IFcommentList, List<CommentDtoVO> chCommentList, OverrideSupfeeDto overridesupfeeDto, ref ActionResult actionResult, BillingVM model)
        {
            //create instance of AppError
            AppErrors errors = new AppErrors();
            //copy the session context 
            SessionContext irpSessionContext = webContext.ToSessionContext();
            //initialize the shipping fee amount object to 0.00
            decimal shippingFeeAmount = 0.00m;
            //initialize the shipping VD fee amount object to 0.00
            decimal shippingFeeVDAmount = 0.00m;
            //if its a batch fee billing invocation
            if (StringUtil.equalsIgnoreCase(supplementDto.getBatchFeeF(), "Y"))
            {
                //get the batch existing record
                BatchDto batchDto = _iBatchQueryService.fetchBatchRecord(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                //if the batch record exists with status N
                if (batchDto != null && StringUtil.equalsIgnoreCase(Convert.ToString(batchDto.getStatus()), "N"))
                {
                    // A pending batch already exists, so no new batch row is inserted here. Only
                    // the supplement is flagged and the status message is queued.
                    errors.addAppError(new AppError(string.Empty, UtilSettings.ErrorMessages(ErrorMessages.IRPBILL00), string.Empty, false));
                    //udpate supplement record for batch fee
                    updateSupplementforBatchBilling(supplementDto);
                }
                else if (batchDto != null && StringUtil.equalsIgnoreCase(Convert.ToString(batchDto.getStatus()), "R"))
                {
                    //show override authenticator button
                    model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                    // Status 'R' means a batch is running. A new batch is queued only after a
                    // successful override. Otherwise the overridable error below keeps the user on
                    // the page with the override button.
                    model.ShowOverrideAuthenticator = true;
                    //get the model state from route data
                    OverrideAuthenticatorVM routeModelState = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                    //if the onverride is authenticated
                    if (routeModelState.IsAuthenticated)
                    {
                        //setup errors
                        routeModelState.Errors = Constants.AppUtil.extractOverridableErrors(errors);
                        //insert the batch billing record
                        batchProcessInsertRecord(supplementDto, userId, irpSessionContext, shippingFeeVDAmount, model, overridesupfeeDto);
                        //if its internal message
                        if (webContext.IsInternal)
                        {
                            errors.addAppError(new AppError(string.Empty, UtilSettings.ErrorMessages(ErrorMessages.IRPBILL03), string.Empty, false, null));
                        }
                        else
                        {
                            errors.addAppError(new AppError(string.Empty, UtilSettings.ErrorMessages(ErrorMessages.IRPBILL69), string.Empty, false, null));
                        }
                    }
                    else
                    {
                        //dis-allow the override()
                        errors.addAppError(new AppError("BATCH BILLING RUNNG.", string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPBILL40), AppResources.lblBatchBilling), true, true, irpSessionContext.IsInternal));
                    }
                }
                else
                {
                    //insert the batch billing record
                    batchProcessInsertRecord(supplementDto, userId, irpSessionContext, shippingFeeVDAmount, model, overridesupfeeDto);
                    //udpate supplement record for batch fee
                    updateSupplementforBatchBilling(supplementDto);
                    //if its internal message
                    if (webContext.IsInternal)
                    {
                        errors.addAppError(new AppError(string.Empty, UtilSettings.ErrorMessages(ErrorMessages.IRPBILL03), string.Empty, false, null));
                    }
                    else
                    {
                        errors.addAppError(new AppError(string.Empty, UtilSettings.ErrorMessages(ErrorMessages.IRPBILL69), string.Empty, false, null));
                    }
                }
                //set default value for outbound service call
                int empty = -1;
                //set default value for correction supplement number
                int scrorSupNbr = -1;
                //if its a minor correction fee
                if (IMcommentList != null && IMcommentList.Any())
                {
                    // The comments are saved on every batch path, including the one where the
                    // override was refused. The -1 values stand in for the outbound call and the
                    // correction supplement number. The type code separates each list: INVMA,
                    // INVFO, INV or INVCH.
                    _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpSessionContext, IMcommentList, empty, scrorSupNbr, "INVMA", TransLog.INVOICE_PROGRAM_IND);
                }
                //if its a invoice fee
                if (IFcommentList != null && IFcommentList.Any())
                {
                    _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpSessionContext, IFcommentList, empty, scrorSupNbr, "INVFO", TransLog.INVOICE_PROGRAM_IND);
                }
                //if its a iregistration fee
                if (IcommentList != null && IcommentList.Any())
                {
                    _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpSessionContext, IcommentList, empty, scrorSupNbr, "INV", TransLog.INVOICE_PROGRAM_IND);
                }
                //if its a chassi fee
                if (chCommentList != null && chCommentList.Any())
                {
                    _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpSessionContext, chCommentList, empty, scrorSupNbr, "INVCH", TransLog.INVOICE_PROGRAM_IND);
                }
                //setup errors in session for display
                webContext.AppErrors.AddAppErrors(errors);
                //goto to general ProcessRequest page
                if (Constants.AppUtil.extractOverridableErrors(errors) == null)
                {
                    // The redirect happens only when no overridable error was raised. Otherwise
                    // actionResult is left as the caller set it, so the override prompt can be
                    // shown.
                    actionResult = RedirectToAction(nameof(GeneralController.ProcessRequest), GeneralController.ControllerName, new { DisplayPage = nameof(ControllerConstants.DisplayPage.Default) });
                }

            }
            else
            {
                //call the java service to calculate fee to ensure this invoice can be created
                string retVal = callFeeCalculatorErrorCorr(irpSessionContext, restartableMode, supplementDto, model);
                //check for error
                if (retVal != "")
                {
                    //when error exist- display - write to ER log
                    errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR46) + retVal);
                }
                else
                {
                    //create correction audit search model
                    CorrectionDto correctionDto = _iAuditBillingQueryService.get(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.CorUid);
                    //if correction record exist
                    if (correctionDto != null)
                    {
                        //if its a simplified audit
                        if (model.SimpleAudit)
                        {
                            //reset refund and simplified audit flags
                            correctionDto.setAuditRefundF("N");
                            // These flags are passed to generateAuditBilling below. A simplified
                            // audit is always billed as non-refund.
                            correctionDto.setSimpleAuditF("Y");
                        }
                    }
                    //get current date time
                    DateTime currentDateTime = DateTime.Now;
                    //setup invoice Dto
                    EntInvoiceDto entInvoiceDto = _iBillingQueryService.convertToEntInvoiceDto(supplementDto, null, webContext.OfficeId);
                    entInvoiceDto.setAccountNo(webContext.AccountNumber);

                    // Fix ErrorCorrection CR Duplicate Copies on some Invoices
                    Utility.Standard.Dto.IRP.FleetDto fleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                    // The service location is taken from the fleet before billing, so the
                    // supplement carries the fleet's value.
                    supplementDto.SrvcLocation = fleetDto.SrvcLocation;

                    // The supplement and the invoice get the same timestamp and user.
                    supplementDto.setLastUpdTs(currentDateTime);
                    supplementDto.setLastUpdUserId(userId);
                    //[IRP-8857] - Q41 on the UI should only apply to Ixtavan.
                    supplementDto.QuatPaymF = !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") ? "N" : model.QuaterPayment ? "Y" : "N";
                    // Outside Ixtavan both the quarterly and the one-time mailing flags are always
                    // "N", whatever the model says.
                    supplementDto.OneTimeMailFlag = !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") ? "N" : model.IsUseOneTimeMailing ? "Y" : "N";
                    entInvoiceDto.setLastUpdTs(currentDateTime);
                    entInvoiceDto.setLastUpdUserId(userId);
                    entInvoiceDto.OfficeId = webContext.OfficeId;

                    // A client audit percent record is sent only for an audit with a charge
                    // assessment. Otherwise null is passed.
                    McsIrClientAuditPercentDto mcsIrClientAuditPercentDto = null;
                    if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AUD") && model.ChargeAssessment)
                    {
                        mcsIrClientAuditPercentDto = convertToClientAuditPercentDto(model);
                    }
                    //generate audit billing
                    errors = _iAuditBillingCommandService.generateAuditBilling(correctionSupplementFeeDto, restartableMode, irpSessionContext, supplementDto, correctionDto.getAuditRefundF(), correctionDto.getSimpleAuditF(), entInvoiceDto, IMcommentList, IcommentList, IFcommentList, chCommentList, shippingFeeAmount, overridesupfeeDto, Convert.ToInt32(shippingFeeVDAmount), mcsIrClientAuditPercentDto, model.AuditApprovedF, model.AdjustMailingFee.GetValueOrDefault(0.00m));
                    //setup the session nbr
                    webContext.SessionNbr = irpSessionContext.SessionNbr;
                    // The back-out on Cancel reads TransectionId from webContext and refuses to
                    // run unless it is above 0. The billing service sets these values on the
                    // session copy, so they must be copied back here.
                    webContext.TransectionId = irpSessionContext.TransectionId;
                    //invoice number
                    model.invoiceNbr = entInvoiceDto.InvoiceNo;
                    // Read after generateAuditBilling, so any invoice number it assigns is the one
                    // kept in the session.
                    webContext.Invoicenumber = model.invoiceNbr;

                    webContext.IrpMessage = irpSessionContext.IrpMessage;

                }
            }
            // On the fee-calculation path, errors holds whatever generateAuditBilling returned. A
            // fee calculator error is only appended when billing was skipped.
            return errors;
        }/*eof processInvoice*/

        /// <summary>
        /// Method that inserts Batch Billing Record to Batch table
        /// </summary>
        /// <param name="supplementDto"></param>
        /// <param name="userId"></param>
        /// <param name="irpSessionContext"></param>
        /// <param name="shippingFeeAmount"></param>
        /// <param name="model"></param>
        /// <param name="overrideSupfeeDto"></param>
        private void batchProcessInsertRecord(SupplementDto supplementDto, string userId, SessionContext irpSessionContext, decimal shippingFeeAmount, BillingVM model, OverrideSupfeeDto overrideSupfeeDto)
        {
            //get accountno
            int acctNo = supplementDto.getAccountNbr();
            //get the Account object
            AccountDto account = _iAccountQueryService.getAccount(acctNo);
            // get can
            int can = account.Can;
            //get the fleet number 
            short fltNo = supplementDto.FltNbr;
            //get the fleet expiry month
            short fltExpMon = supplementDto.FltExpMm;
            //get the fleet expiry year
            short fltExpYr = supplementDto.FltExpCcYy;
            //get the supplement number 
            short supNo = supplementDto.SuppNbr;
            //get the user id
            string userid = !string.Empty.Equals(supplementDto.LastUpdUserId) ? supplementDto.LastUpdUserId : string.Empty;
            //TECH-9419 - Start
            BatchDto batchDto = new BatchDto();

            // The batch key is taken from the supplement, while the encrypted parameters below
            // take it from webContext.
            batchDto.setAccountNbr(acctNo);
            batchDto.setFltNbr(fltNo);
            batchDto.setFltExpCcYy(fltExpYr);
            batchDto.setFltExpMm(fltExpMon);
            batchDto.setSuppNbr(supNo);
            batchDto.setLastUpdUserid(userid);
            batchDto.setBatchActionInd(Constants.BATCH_BILLING_ACTION);
            batchDto.Description = "Billing Batch Process";
            // Status 'N' marks the batch as pending. On the next submit processInvoice sees 'N'
            // and updates the supplement without queuing a second batch.
            batchDto.setStatus('N');
            //setup submitted by and submitted date
            DateTime submitPageTime = new DateTime();
            // new DateTime() is DateTime.MinValue. If the delivery or invoice date is null, that
            // value is formatted into the batch parameters and the submitted date.
            DateTime invoiceDateTime = new DateTime();
            if (model.DeliVeryDate != null)
            {
                submitPageTime = StringUtil.ConvertToDateTime(model.DeliVeryDate);
            }
            if (model.InvoiceDate != null)
            {
                invoiceDateTime = StringUtil.ConvertToDateTime(model.InvoiceDate);
            }
            string multipleInvoiceYears = string.Empty;
            if (model.MultipleInvoiceYears != null)
            {
                if (model.MultipleInvoiceYears.Count > 0)
                {
                    for (int i = 0; i < model.MultipleInvoiceYears.Count; i++)
                    {
                        multipleInvoiceYears = multipleInvoiceYears + model.MultipleInvoiceYears[i].IsSelected.ToString() + "#";
                        multipleInvoiceYears = multipleInvoiceYears + model.MultipleInvoiceYears[i].Year.ToString() + "#";
                        multipleInvoiceYears = multipleInvoiceYears + model.MultipleInvoiceYears[i].CorUid.ToString() + "@";
                    }
                }
            }
            DtoEncryptDecrypt encrypt = new DtoEncryptDecrypt();
            string inputparam = "";
            // Each field is encrypted and then followed by "##", so a field's meaning comes from
            // its position. The empty entries hold the slots open, so removing or reordering any
            // line shifts every later field. With 15 fields the string ends in "##".
            inputparam += encrypt.stringEncryption(webContext.AccountNumber.ToString()) + "##";
            inputparam += encrypt.stringEncryption(webContext.FleetNumber.ToString()) + "##";
            inputparam += encrypt.stringEncryption(webContext.FleetExpCcYy.ToString()) + "##";
            inputparam += encrypt.stringEncryption(webContext.FleetExpMm.ToString()) + "##";
            inputparam += encrypt.stringEncryption(webContext.SupplementNbr.ToString()) + "##";
            inputparam += encrypt.stringEncryption(webContext.IrpFunction) + "##";
            inputparam += encrypt.stringEncryption(submitPageTime.ToString("MM.dd.yyyy")) + "##";
            inputparam += encrypt.stringEncryption(invoiceDateTime.ToString("MM.dd.yyyy")) + "##";
            inputparam += encrypt.stringEncryption(webContext.UserId) + "##";
            // processInvoice always passes a 0.00m shipping amount here.
            inputparam += encrypt.stringEncryption(shippingFeeAmount.ToString()) + "##";
            inputparam += encrypt.stringEncryption(string.Empty) + "##";
            inputparam += encrypt.stringEncryption(string.Empty) + "##";
            inputparam += encrypt.stringEncryption(overrideSupfeeDto.ReplacePermitFeeOverride) + "##";
            // A null manual adjustment is sent as "0", never as an empty field.
            inputparam += encrypt.stringEncryption(model.ManualAdjBaseJur != null ? model.ManualAdjBaseJur.ToString() : "0") + "##";
            inputparam += encrypt.stringEncryption(string.Empty) + "##";
            //setup input params
            batchDto.setInputParam(inputparam);
            // The submitted date is the invoice date taken from the model, not the current time.
            // It stays MinValue when no invoice date was given.
            batchDto.setSubmittedDt(invoiceDateTime);
            batchDto.setSubmittedBy(webContext.UserId);
            batchDto.OfficeId = webContext.OfficeId;
            // The batch job is queued as not restartable.
            batchDto.RESTARTABLE = "N";
            _iBatchCommandService.insertBatchRecord(batchDto, irpSessionContext);
            // Copied back so a later Cancel can back out the batch transaction.
            webContext.SessionNbr = irpSessionContext.SessionNbr;
            webContext.TransectionId = irpSessionContext.TransectionId;
            //TECH-9419 - End

        }/*eof batchProcessInsertRecord*/


        /// <summary>
        /// Call the fee calculator for the error correction
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="restartableMode"></param>
        /// <param name="supplementDto"></param>
        /// <param name="model"></param>
        /// <returns>error message, empty when no error</returns>
        public string callFeeCalculatorErrorCorr(SessionContext irpSessionContext, bool restartableMode, SupplementDto supplementDto, BillingVM model)
        {
            //get accountno
            int acctNo = webContext.AccountNumber;
            //get the fleet number 
            short fleetNo = webContext.FleetNumber;
            //get the fleet expiry month
            short fleetExpMon = webContext.FleetExpMm;
            //get the fleet expiry year
            short fleetExpYr = webContext.FleetExpCcYy;
            //get the supplement number 
            short oldsuppNo = webContext.OldSupplementNbr;
            //get the correction uid
            int correctionUID = webContext.CorUid;

            string irpFunction = webContext.IrpFunction;


            //create instance of FeeCalculator
            com.welvidex.feecalc.FeeCalculator feeCalc = new com.welvidex.feecalc.FeeCalculatorImpl();
            //create instance of FeeRequest
            com.welvidex.feecalc.busobj.FeeRequest feeRequest = new com.welvidex.feecalc.busobj.FeeRequest();
            //setup request
            feeRequest.setAccountNumber(acctNo);
            feeRequest.setFleetNumber(fleetNo);
            feeRequest.setFleetExpiryCCYY(fleetExpYr);
            feeRequest.setFleetExpiryMonth(fleetExpMon);
            // The fee check runs against the old supplement number, not webContext.SupplementNbr.
            feeRequest.setSupplementNumber(oldsuppNo);
            feeRequest.setBaseJurisdiction(UtilSettings.BaseJuris);
            // This is always false here, whatever restartableMode the caller passes.
            feeRequest.setQueryRestartable(false);

            feeRequest.setVin(null);
            String feeComputationType = null;
            if (StringUtil.equalsIgnoreCase(irpFunction, "AUD"))
            {
                // Audit is known to the calculator as "AUDIT". Every other function code is passed
                // through as it is.
                feeComputationType = "AUDIT";
            }
            else
            {
                feeComputationType = irpFunction;
            }
            feeRequest.setFeeComputationType(feeComputationType);
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AUD") && StringUtil.equalsIgnoreCase(IrpSettings.AuditZeroSupplementOnly, "Y"))
            {
                // SINGLE mode applies only to audits when AuditZeroSupplementOnly is "Y". All
                // other cases compute ALL.
                feeRequest.setFeeComputationMode(com.welvidex.feecalc.constants.FeeComputationModes.SINGLE);
            }
            else
            {
                feeRequest.setFeeComputationMode(com.welvidex.feecalc.constants.FeeComputationModes.ALL);
            }
            if (model.SimpleAudit)
            {
                // The style is set only for a simplified audit and is left unset otherwise.
                feeRequest.setFeeComputationStyle(com.welvidex.feecalc.constants.FeeComputationStyles.SIMPLE);
            }
            feeRequest.setHandLogEnabled(false);
            feeRequest.setCorUid(correctionUID);

            feeRequest.setBillReceiptDate(supplementDto.getBillReceiptD());
            feeRequest.setInvoiceDate(supplementDto.getInvoiceD());

            if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), new string[] { "EOD", "EOU" }))
            {
                // The EOD level is sent only for EOD and EOU supplement types.
                feeRequest.setEodLevel(webContext.OperationLevel);
            }
            //set conversion date
            feeRequest.ConversionDt = Constants.UtilSettings.ConversionDate;
            //get the renewal plate year from the credential assignment
            CredencialAssignment credencialService = _iUnityContainer.Resolve<CredencialAssignment>();
            credencialService.Init(webContext.ToSessionContext());
            // The renewal plate year is the power-unit inventory year for the fleet's expiry year.
            feeRequest.RenewalPlateCCYY = credencialService.GetInventoryYear(Constants.PlateType.POWERUNIT, fleetExpYr);

            //setup mv user dto
            Utility.Standard.Dto.Enterprise.MvUserDto mvUserDto = _iMvUserQueryService.getMvUserDto(supplementDto.CreateUserId);
            //set internal when no user found or the user is internal
            feeRequest.IsInternal = mvUserDto == null || StringUtil.equalsIgnoreCase(mvUserDto.UserType, "I");
            //get the codetable database name from database and call the calc fee method
            if (StringUtil.isNotBlank(UtilSettings.CD_DB) && StringUtil.isNotBlank(UtilSettings.TRANS_DB))
            {
                // Both database names are set only when both are configured. If either is blank,
                // neither is sent.
                feeRequest.CodeTable_DB = UtilSettings.CD_DB;
                feeRequest.Trans_DB = UtilSettings.TRANS_DB;
            }
            //call the feecalculator service
            com.welvidex.feecalc.busobj.FeeResponse feeResponse = feeCalc.calculateFee(feeRequest);
            // An empty string means success. processInvoice compares the result with "" to decide
            // whether to bill.
            string errorMessage = "";
            //TECH-7513 HANDLING ERROR RESPONSE
            if (feeResponse.hasErrorResponse())
            {
                for (int i = 0; i < feeResponse.getAllErrorResponses().Count; i++)
                {
                    // Each pass overwrites the message, so only the last error response is
                    // returned.
                    errorMessage = feeResponse.getAllErrorResponses()[i].toString();
                }
            }
            return errorMessage;
        }
        /// <summary>
        /// convertToClientAuditPercentDto
        /// </summary>
        /// <param name="model"></param>
        /// <returns>McsIrClientAuditPercentDto</returns>
        private McsIrClientAuditPercentDto convertToClientAuditPercentDto(BillingVM model)
        {
            McsIrClientAuditPercentDto mcsIRPClientAuditPercentDto = new McsIrClientAuditPercentDto();
            mcsIRPClientAuditPercentDto.AccountNbr = (Convert.ToInt32(webContext.AccountNumber));
            mcsIRPClientAuditPercentDto.FlNbr = (webContext.FleetNumber);
            mcsIRPClientAuditPercentDto.FlExpCcyy = webContext.FleetExpCcYy;
            mcsIRPClientAuditPercentDto.FlExpMm = (webContext.FleetExpMm);
            mcsIRPClientAuditPercentDto.SupNbr = (webContext.SupplementNbr);
            // The percentage comes from ChargeAssessmentPercentageList, whose values are 20, 50 or
            // 100.
            mcsIRPClientAuditPercentDto.PercentAssessed = (Convert.ToInt32(model.ChargeAssessmentPercentage));
            mcsIRPClientAuditPercentDto.LastUpdTs = (DateTime.Now);
            mcsIRPClientAuditPercentDto.LastUpdUserid = (webContext.UserId);
            mcsIRPClientAuditPercentDto.OfficeId = (webContext.OfficeId);
            mcsIRPClientAuditPercentDto.WorkstationId = (webContext.WorkstationId);
            return mcsIRPClientAuditPercentDto;
        }
        //[IRP-8892] Paper Invoice Not Printing from CerErrorCorrectionBilling_Class
        private void createErrorCorrectionInvoiceReport(BillingVM model)
        {
            //create instance of Apperror
            AppErrors errors = new AppErrors();
            //inject dependecy
            IRPServiceLayer.Standard.Util.GenerateReport generateReport = _iUnityContainer.Resolve<IRPServiceLayer.Standard.Util.GenerateReport>();
            //Set ProFlag value for Printer
            SessionContext irpSessionContext = webContext.ToSessionContext();
            // Printer output settings are applied only when the delivery choice is Printer.
            if (StringUtil.equalsIgnoreCase(model.selectEDC, ConstantVariable.Printer))
            {
                generateReport.OutPutMode = GenerateReport.OUTPUT_PRINT;
                generateReport.ElectronicDeliveryType = model.selectEDC;
                generateReport.ElectronicDeliveryDetails = model.Prinnter;
            }

            List<String> FilePath_generate = new List<String>();
            //get the page count.
            int pageCount = 0;
            string fileNameList = string.Empty;
            // The invoice is always the first file, so it stays first in the merged PDF.
            FilePath_generate.Add(generateReport.generateErrorCorrectionInvoiceReport(irpSessionContext));
            //when its an internal
            if (webContext.IsInternal)
            {
                // Get Cover sheet page
                if (StringUtil.equalsIgnoreCase(model.selectEDC, ConstantVariable.Printer) || StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, ConstantVariable.Elreria))
                {
                    // A cover sheet is added only for internal users who print, or when the base
                    // jurisdiction is Elreria.
                    FilePath_generate.Add(generateReport.generateCoversheet(irpSessionContext, ref pageCount));
                }

                //Create File For Print Path
                string mergerFileFolder = IrpSettings.MergeFilePath;

                // The millisecond timestamp keeps repeated runs for the same supplement from
                // reusing a merged file name.
                string mergerFileName = "Invoice_ErrorCorrection_" + webContext.AccountNumber.ToString() + "." + webContext.FleetNumber.ToString() + "." + webContext.FleetExpCcYy.ToString() + "." + webContext.FleetExpMm.ToString() + "." + webContext.SupplementNbr.ToString() + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                mergerFileName = Constants.AppUtil.getReportFileName(mergerFileName, CredentialFileSuffix.PDF, irpSessionContext?.UserId);
                fileNameList = Constants.AppUtil.mergePdfFiles(FilePath_generate, mergerFileFolder, mergerFileName, false);
            }
            else
            {
                // External users get the invoice file alone, unmerged and without a cover sheet.
                fileNameList = FilePath_generate[0];
            }
            if (StringUtil.equalsIgnoreCase(model.selectEDC, ConstantVariable.Display))
            {
                // Display writes no messages here. The path and title are left in session for the
                // viewer page.
                session.Set(ControllerConstants.Session.DisplayPageInPayment, ConstantVariable.Display);
                session.Set(ControllerConstants.Session.REPORT_TITLE, AppResources.lblFeeNotice);
                session.Set(ControllerConstants.Session.REPORT_PATH, fileNameList);
            }
            else if (StringUtil.equalsIgnoreCase(model.selectEDC, ConstantVariable.Printer))
            {
                session.Set(ControllerConstants.Session.REPORT_TITLE, AppResources.lblFeeNotice);
                session.Set(ControllerConstants.Session.REPORT_PATH, fileNameList);
                // When Isprint is false, the generator's own message is shown in place of the
                // printed confirmation.
                if (generateReport.Isprint)
                {
                    errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.GEN1087)));
                }
                else
                {
                    errors.addAppError(generateReport.Message);
                }
            }
            else if (StringUtil.equalsIgnoreCase(model.selectEDC, ConstantVariable.Email))
            {
                //initialize the email dto
                EmailVo emailDto = new EmailVo();
                // setup subject
                emailDto.Subject = AppResources.lblFeeNotice;
                // setup body
                string template = EmailTemplateTxt.Template;
                emailDto.MtUrl = UtilSettings.AppUrlPathForEmailNotification;
                List<string> attachFile = new List<string>();
                attachFile.Add(fileNameList);
                errors = _iCorrespondenceCommandService.sendEmailForAllApp(irpSessionContext, "IRP", attachFile, emailDto, model.Email, template, "Email", null);
            }
            else if (StringUtil.equalsIgnoreCase(model.selectEDC, ConstantVariable.ForeignEmail))
            {
                // The ForeignEmail choice sends the invoice by fax. It only goes ahead if the
                // fleet record exists.
                Utility.Standard.Dto.IRP.FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                if (fleetDto != null)
                {

                    bool failure = false;
                    //trim the data
                    string faxNumber = model.Fax.Replace("_", "").Replace("-", "").Trim();
                    if (fileNameList.Trim().Length > 0)
                    {
                        // doFax returns true on failure. If the file path is blank no fax is
                        // attempted, and the GEN1136 message is still added.
                        failure = FaxSender.doFax(faxNumber, fileNameList);
                    }
                    if (failure)
                    {
                        errors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1261), "Invoice", model.Fax), false));
                    }
                    else
                    {
                        errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.GEN1136)));
                    }
                }
            }
            // This condition reduces to "not (Display and selectEDC30daysTear set)". Messages are
            // dropped only when the invoice is displayed with a 30-day tear choice present. Every
            // other delivery choice still gets its messages.
            if (!(StringUtil.equalsIgnoreCase(model.selectEDC, ConstantVariable.Display) && model.selectEDC30daysTear != null) || !StringUtil.equalsIgnoreCase(model.selectEDC, ConstantVariable.Display))
            {
                //setup errors
                webContext.AppErrors.AddAppErrors(errors);
            }
        }/*eof createErrorCorrectionInvoiceReport*/
        /// <summary>
        /// [Cancel] button
        /// </summary>
        /// <param name="model"></param>
        /// <returns>ActionResult</returns>
        protected ActionResult ErrorCorrBilling_CancelBillBtn(BillingVM model)
        {
            // The model state is cleared so the page shows only the errors raised by the cancel.
            this.ModelState.Clear();

            //get the base jurisdiction from config
            string stateIRP = UtilSettings.BaseJuris;
            //get the tranid identity of record in the work-in-progress
            long transId = webContext.TransectionId;
            //error found in any stage or call of this method, error is counted.
            AppErrors errors = null;
            SessionContext irpSessionContext = webContext.ToSessionContext();
            //if we received a transcation id record in the session - this is generally from to call this method - we need the trasaction id to cancel the record
            if (transId > 0)
            {
                //validate the normal status which not in Accept, Rejected or Cancelled.
                errors = _iWorkInProgressQueryService.validateStatusGeneral(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, webContext.UserLanguagePref);

                AppErrors errorCheck = new AppErrors();
                //check for reserved status
                if (webContext.IrpFunction == "AUD")
                {
                    // Audits check the "IAUD" status and every other function checks "IERC".
                    errors = _MT_Status_Check.getStatusForIRP(irpSessionContext, "IAUD");
                }
                else
                {
                    errors = _MT_Status_Check.getStatusForIRP(irpSessionContext, "IERC");
                }

                // If the status check reports an error, the back-out is not started.
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                    return View(nameof(ControllerConstants.DisplayPage.ErrorCorrectionBilling), model);
                }
                //back out processes for general operation like: initialize a new supplement 
                //invoice, payment, refund, renewal, transfer, registration, 
                //title and audit billing and etc...
                //eventually after the backout, new ar records will 
                //insert into work_in_progress table.
                //[TECH-6324] - ARK Credit card failure
                errors = _iIrpTransLogCommandService.irpCorrBackOut(Convert.ToInt32(Convert.ToInt64(transId)), "INV", irpSessionContext, "", stateIRP, null);
                // If the back-out fails, the user stays on the billing page with its errors.
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                    return View(nameof(ControllerConstants.DisplayPage.ErrorCorrectionBilling), model);
                }
                // Non-error messages from the back-out go into ModelState and also into the
                // session below, because only the session copy outlives the redirect.
                _CoreUtil.setModelErrors(errors, this.ModelState);
                //reset Aysc flag to false when transaction cancel sucessfully. 
                //[IRP-2150] - Precan launching aysnc task
                webContext.IsAync = false;
                // The forwarding fields are cleared so the cancelled flow does not forward to
                // another program.
                webContext.FromProgram = "";
                webContext.ToProgram = "";
                webContext.HaveToForward = "";
                //setup errors
                webContext.AppErrors.AddAppErrors(errors);
                //TMSIT-3233 - Go to the individual release screen
                model.BatchBilling = false;
                return RedirectToAction(nameof(BillingController.ProcessRequest), "BILLING",
                    new { DisplayPage = ControllerConstants.DisplayPage.ErrorCorrectionSummary });
            }
            else
            {
                // A transaction id of 0 or below cannot be backed out. The id is added to the
                // message and the user stays on the page.
                errors = new AppErrors();
                errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.GEN1112) + "[TransId = " + transId + "]"));
                _CoreUtil.setModelErrors(errors, this.ModelState);
            }
            return View(nameof(ControllerConstants.DisplayPage.ErrorCorrectionBilling), model);

        }

        /// <summary>
        /// A new list is built on every read, so callers may change it. The empty first item leaves
        /// no percentage chosen by default.
        /// </summary>
        public static List<SelectListItem> ChargeAssessmentPercentageList
        {
            get
            {
                List<SelectListItem> list = new List<SelectListItem>();
                //setup default
                list.Add(new SelectListItem() { Text = string.Empty, Value = string.Empty });
                list.Add(new SelectListItem() { Text = "20", Value = "20" });
                list.Add(new SelectListItem() { Text = "50", Value = "50" });
                list.Add(new SelectListItem() { Text = "100", Value = "100" });
                return list;
            }
        }
    }
}
