/*
 * Builds the error-correction billing screen model from services and the shared webContext.
 * checkChargeAssessment loads the correction named by webContext.CorUid. When that correction's
 * full-fee flag is "Y", it asks the audit billing service for an assessment percentage and marks
 * the model as charging it. convertToErrorCorrectionBillingForm loads the account and correction,
 * copies status, contact, dates, invoice and batch flags into the model, and hands fee rows to
 * convertCorrectionSuppFeeDtoToFormDto. It also writes the invoice number back into webContext
 * and, for the "AUD" function, may list selectable correction years.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Core.Models.Billing;

namespace IRPMvc.Core.Controllers
{
    public partial class BillingController : BaseController
    {
        /// <summary>
        /// Leaves ChargeAssessment and ChargeAssessmentPercentage untouched unless the full-fee
        /// flag is exactly "Y".
        /// </summary>
        private void checkChargeAssessment(BillingVM model)
        {
            Utility.Standard.Dto.Errorcorrection.CorrectionDto correctionDto = _iErrorCorrectionQueryService.getCorDetails(webContext.CorUid);
            if (correctionDto.getFullFeeF().Equals("Y"))
            {
                // Combines the correction's own account and supplement numbers with the fleet
                // number and expiry year and month held in webContext.
                model.ChargeAssessmentPercentage = _iAuditBillingQueryService.checkassesment(correctionDto.getAccountNbr(), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, correctionDto.getCorSuppNbr());
                model.ChargeAssessment = true;
            }
        }

        /// <summary>
        /// Fills the passed model in place; supplementDto and fleetDto may be null, and every block
        /// that reads them checks for null first.
        /// </summary>
        private void convertToErrorCorrectionBillingForm(Utility.Standard.Util.SessionContext irpSessionContext, Utility.Standard.Dto.IRP.SupplementDto supplementDto, Utility.Standard.Dto.IRP.FleetDto fleetDto, Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto[] correctionSupplementFeeDtos,
            Utility.Standard.Dto.Errorcorrection.CorrectionVehicleFeeDto[] correctionVehicleFeeDtos, Utility.Standard.Dto.Enterprise.EntInvoiceDto entInvoiceDto, int batchBillingFlag, BillingVM model)
        {
            logger.debug("Entering from convertToErrorCorrectionBillingForm");

            String accountNumber = "";
            String fleetNumber = "";
            String carrierName = "";
            String fleetExpMm = "";
            String fleetExpYy = "";
            String supplementNbr = "";
            String supplementStatus = "";
            String supplementDesc = "";
            String corUid = "";
            try
            {
                accountNumber = webContext.AccountNumber.ToString();
                // The "000" format pads the fleet number to at least three digits, so 7 becomes
                // "007".
                fleetNumber = webContext.FleetNumber.ToString("000");

                // Convert.ToInt32 throws when the account number is outside int range, and the
                // catch below then wraps that exception.
                Utility.Standard.Dto.IRP.AccountDto accountDto = _iBillingQueryService.getAccount(Convert.ToInt32(webContext.AccountNumber));

                // A null carrier name becomes an empty string.
                carrierName = accountDto.CarrierName == null ? "" : accountDto.CarrierName;
                fleetExpMm = webContext.FleetExpMm.ToString();
                fleetExpYy = webContext.FleetExpCcYy.ToString();
                supplementNbr = webContext.SupplementNbr.ToString();
                supplementStatus = webContext.SupplementStatus.ToString();
                supplementDesc = webContext.SupplementDesc.ToString();
                corUid = webContext.CorUid.ToString();

                // Loads the correction by account, fleet, expiry and correction uid, whereas
                // checkChargeAssessment looks it up by uid alone.
                Utility.Standard.Dto.Errorcorrection.CorrectionDto correctionDto = _iAuditBillingQueryService.get(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.CorUid);

                if (correctionDto.getAuditRefundF().Trim() == "Y")
                {
                }

                // The three checks run one after another on the updated value, so at most one
                // rewrite applies; an unmatched code such as "X" passes through unchanged.
                if (StringUtil.equalsIgnoreCase(supplementStatus.Trim(), "A"))
                {
                    supplementStatus = "ACCEPTANCE";
                }
               if (StringUtil.equalsIgnoreCase(supplementStatus.Trim(), "I"))
                {
                    supplementStatus = "INVOICED";
                }
                if (StringUtil.equalsIgnoreCase(supplementStatus.Trim(), "O"))
                {
                    supplementStatus = "OPEN";
                }
                model.SupplementStatus = supplementStatus.ToString();
                if (StringUtil.isNotBlank(fleetDto?.getEmailId()))
                {
                    model.fleetEmailId = fleetDto.getEmailId();
                }
                if (StringUtil.isNotBlank(fleetDto?.getFaxNbr()))
                {

                    // setFax followed by getFax yields the formatted fax, which is stored in Fax
                    // here and in fleetFax further down.
                    Utility.Standard.Util.PhoneFaxForm phoneFaxForm = new Utility.Standard.Util.PhoneFaxForm();
                    phoneFaxForm.setFax(fleetDto.getFaxNbr());
                    string formattedFax = phoneFaxForm.getFax();

                    model.Fax =  phoneFaxForm.getFax();
                }

                // Both dates default to today with the time stripped; the bill receipt date may
                // replace DeliVeryDate below.
                model.DeliVeryDate = DateTime.Now.Date;
                model.BillingDate = DateTime.Now.Date;

                //// Get the Value of invoice date.
                if (supplementDto != null)
                {
                    // DateTime.MinValue marks a missing invoice date, so today's date is shown
                    // instead.
                    model.InvoiceDate = supplementDto.InvoiceD == DateTime.MinValue ? StringUtil.DateToString(DateTime.Now) : StringUtil.DateToString(supplementDto.InvoiceD);
                }
                else
                {
                    // Without a supplement, any invoice date already on the model is kept, and
                    // today's date is used only when it is null.
                    model.InvoiceDate = model.InvoiceDate == null ? StringUtil.DateToString(DateTime.Now) : model.InvoiceDate;
                }

                // If Billing receipt date is entered get it Else set current date
                if (supplementDto != null)
                {
                    supplementDto.getBillReceiptD();
                    // MinValue again marks a missing receipt date, so DeliVeryDate stays today.
                    if (supplementDto.getBillReceiptD() != DateTime.MinValue)
                    {
                        model.DeliVeryDate = supplementDto.getBillReceiptD().Date;
                    }

                    // Fee rows are converted only when the trimmed state is "I" or "A", ignoring
                    // case; in any other state the fee part of the model stays unfilled.
                    if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppStateInd().Trim(), new string[] { "I", "A" }))
                    {
                        convertCorrectionSuppFeeDtoToFormDto(correctionSupplementFeeDtos, supplementDto, correctionVehicleFeeDtos, entInvoiceDto, model);
                    }

                    // This comparison is exact and untrimmed, so "i" or "I " goes to the else
                    // branch and sets BatchBilling to false.
                    if (supplementDto.getSuppStateInd() == "I")
                    {
                        if (correctionDto.getSimpleAuditF() == "Y")
                        {
                            model.SimpleAudit = true;
                        }
                        else
                        {
                            model.SimpleAudit = false;
                        }

                        // Also stored in webContext so that later code using the same context can
                        // read the invoice number.
                        model.invoiceNbr = supplementDto.InvoiceNbrInd;
                        webContext.Invoicenumber = model.invoiceNbr;
                        if (supplementDto.BatchFeeF == "Y")
                        {
                            model.BatchBilling = true;
                        }
                        else
                        {
                            model.BatchBilling = false;
                        }
                    }
                    else
                    {
                        model.BatchBilling = false;
                    }
                }

                //------ MULTIPLE INVOICE Selection ROWS STARTS HERE ------
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AUD") && (supplementDto == null || supplementDto.getSuppStateInd() != "I" || webContext.IsAync))
                {
                    // The query runs only for the "AUD" function, and only when there is no
                    // supplement, its state is not "I", or IsAync is set.
                    Utility.Standard.Dto.Errorcorrection.CorrectionDto[] correctionDtox = _iAuditBillingQueryService.getForMultipleInvoice(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy);
                    // When the result is null or empty, MultipleInvoiceF and MultipleInvoiceYears
                    // keep their earlier values.
                    if (correctionDtox != null && correctionDtox.Length > 0)
                    {
                        model.MultipleInvoiceF = true;
                        model.MultipleInvoiceYears = new List<BillingVM.MultipleInvoiceVM>();
                        for (int i = 0; i < correctionDtox.Length; i++)
                        {
                            BillingVM.MultipleInvoiceVM x = new BillingVM.MultipleInvoiceVM();
                            // Each row holds the fleet expiry year cast to int and its correction
                            // uid, and starts unselected; two returned corrections give two rows
                            // in the order returned.
                            x.Year = (int)correctionDtox[i].FltExpYear;
                            x.CorUid = correctionDtox[i].CorUid;
                            x.IsSelected = false;
                            model.MultipleInvoiceYears.Add(x);
                        }
                    }
                }
                // ------ MULTIPLE INVOICE Selection ROWS ENDS HERE ------

                // get Fleet Email ID and Phone number. START OUR OF FEE CALCULATOR.
                if (StringUtil.isNotBlank(fleetDto?.getEmailId()))
                {
                    // Copies the same email and fax into TAEmail and fleetFax, which are separate
                    // fields from fleetEmailId and Fax set earlier.
                    model.TAEmail = fleetDto.getEmailId();
                }
                if (StringUtil.isNotBlank(fleetDto?.getFaxNbr()))
                {
                    Utility.Standard.Util.PhoneFaxForm phoneFaxForm = new Utility.Standard.Util.PhoneFaxForm();
                    phoneFaxForm.setFax(fleetDto.getFaxNbr());
                    string formattedFax = phoneFaxForm.getFax();

                    model.fleetFax = phoneFaxForm.getFax();
                }

                // get Fleet Email ID and Phone number. END OUR OF FEE CALCULATOR.
            }
            catch (Exception e)
            {
                // Logs at fatal level, then rethrows a plain Exception whose message starts with
                // the method name and whose InnerException is the original.
                logger.fatal("Exception occured in convertToErrorCorrectionBillingForm : " + e);
                throw new Exception("convertToErrorCorrectionBillingForm() ->" + e.Message, e);
            }

            // Runs only on success, because the catch always rethrows.
            logger.debug("Exiting from convertToErrorCorrectionBillingForm");
        }
    }
}
