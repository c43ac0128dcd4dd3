/*
 * Validates a payment-initiation form for a fleet supplement, collects page-load warnings, builds
 * a supplement header model and reacts to a change of mailing method. validate and
 * validatePageLoad gather messages in an AppErrors collection instead of throwing: validate
 * returns a new collection, and validatePageLoad appends to one the caller passes in. Both read
 * the account, fleet, expiry and supplement keys from the shared webContext and query the injected
 * services with them. MailingMethod_SelectedIndexChanged fills or clears the courier fields, sends
 * a list of control IDs to setDisableProp, then calls FillMainPanel.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Utility.Core.Models;
using Utility.Core.Models.Payment;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using IRPDto = Utility.Standard.Dto.IRP;
using EntDto = Utility.Standard.Dto.Enterprise;

namespace IRPMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
        /// <summary>
        /// Runs every check in turn and adds each failure to one collection, so a single call can
        /// report several messages; an empty collection means every check passed.
        /// </summary>
        private AppErrors validate(InitPaymentVM model)
        {
            var AppErrors = new AppErrors();
            // Loaded before the checks because its InvoiceD is compared with the receipt date
            // below and its InvoiceNbrInd keys the payment-history lookup.
            var supplement_data = _iSupplementQueryService.getSupplement(webContext.AccountNumber, webContext.FleetNumber,
                webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            // Blocks external users whenever the setting equals "N"; the comparison ignores case,
            // so "n" blocks them too.
            if (webContext.IsInternal == false && StringUtil.equalsIgnoreCase(Constants.UtilSettings.AllowExternalUserInvoicedTransactions, "N"))
            {
                AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1449));
            }
            // The receipt date is converted to a DateTime and back to a string, so ValidateDate
            // checks the formatted value rather than the raw field.
            AppErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblPaymentReceiptDate, StringUtil.DateToString(StringUtil.ConvertToDateTime(model.ReceiptDate))));

            // For the RWC and RNC functions, checks whether any vehicle on this supplement is also
            // on a supplement with status "P" or "I" in the fleet's previous expiry year.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC", "RNC"))
            {
                IRPDto.FleetDto fltPrevExpYear =
                    _iFleetQueryService.fetchFleetDtoPreviousYear(webContext.AccountNumber, webContext.FleetNumber,
                        webContext.FleetExpCcYy, webContext.FleetExpMm);
                if (fltPrevExpYear != null)
                {
                    List<IRPDto.SupplementDto> suppLst = _iSupplementQueryService.fetchSupplementBySuppByStatus(
                        fltPrevExpYear.AccountNbr, fltPrevExpYear.FleetNbr, fltPrevExpYear.FltExpYear,
                        fltPrevExpYear.FltExpMonth, new string[0], new string[] { "P", "I" });

                    var vehiclesCurrent = _iVehicleQueryService.getVehicleSupplementFor(
                        webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy,
                        webContext.FleetExpMm, webContext.SupplementNbr);
                    List<int> intersectLst = new List<int>();

                    // Each pass replaces intersectLst, and the loop stops at the first earlier
                    // supplement that shares a vehicle ID. For example, with current vehicles {10,
                    // 11} and earlier supplements {12} then {11, 13}, the first pass gives an
                    // empty list and the second gives [11], which ends the loop.
                    foreach (var supp in suppLst)
                    {
                        var vehiclesPrevYear = _iVehicleQueryService.getVehicleSupplementFor(
                            supp.AccountNbr, supp.FltNbr, supp.FltExpCcYy, supp.FltExpMm, supp.SuppNbr);
                        intersectLst = vehiclesCurrent.Select(a => a.VehID).ToList().Intersect(vehiclesPrevYear.Select(b => b.VehID).ToList()).ToList();
                        if (intersectLst.Count > 0)
                            break;
                    }

                    // The overlap error IRPPAY73 is added only when an earlier supplement exists
                    // and at least one vehicle ID matched.
                    if (suppLst.Count > 0 && intersectLst.Count > 0)
                    {
                        // For base jurisdiction "ID" the error gets the title "OVERRIDE RENEWAL
                        // PAYMENT", two boolean flags and the user's internal status; other
                        // jurisdictions use the single-argument AppError.
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                        {
                            AppErrors.addAppError(new AppError("OVERRIDE RENEWAL PAYMENT",
                                Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY73), false, true, webContext.IsInternal));
                        }
                        else
                        {
                            AppErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY73)));
                        }
                    }
                }

            }

            // Compares only the date parts, so a receipt later on the same day as the invoice, but
            // at an earlier clock time, is not treated as before it.
            if (model.ReceiptDate.HasValue && model.ReceiptDate.Value.Date < supplement_data.InvoiceD.Date)
            {
                AppErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY43)));
            }
            // Invoice numbers of 0 or 1 skip this block; a number of exactly 1 after lookup
            // triggers neither inner branch.
            if (model.invoiceNbr > 1)
            {
                EntDto.EntInvoiceDto invD = _iEntInvoiceQueryService.fetchInvDtls(model.invoiceNbr);
                if (invD == null || invD.getInvoiceNo() < 1)
                {
                    AppErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY44)));
                }
                if (invD != null && invD.getInvoiceNo() > 1)
                {
                    // The history is looked up by the supplement's InvoiceNbrInd, not by
                    // model.invoiceNbr, and GENPAY01 is added when the receipt found is dated on
                    // the server's current day.
                    var invHist = _iCartQueryService.getMvCartInvPayDtobyInvIdforCurrentDt(supplement_data.InvoiceNbrInd, DateTime.MinValue);
                    if (invHist != null && invHist.RectDt.Date.Equals(DateTime.Today.Date))
                    { AppErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("GENPAY01"))); }

                }
            }
            // Outside error-correction mode the receipt date may be at most 30 days ahead: with
            // today as day D, D+30 passes and D+31 gets IRPPAY39.
            if (IsErrorCorr == false)
            {
                if (StringUtil.ConvertToDateTime(model.ReceiptDate).Date > DateTime.Now.Date.AddDays(30))
                    AppErrors.addAppError(new AppError("",
                        Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY39), ""));
            }
            // Delivery type "F" validates the trimmed fax number.
            if (StringUtil.equalsIgnoreCase(model.ElectronicDeliveryType, "F"))
            {
                var faxNo = StringUtil.trimToEmpty(model.FaxNo);
                AppErrors.addAppErrors(Constants.AppUtil.ValidateFaxNbr(AppResources.lblFaxNo, faxNo));
            }
            if (StringUtil.equalsIgnoreCase(model.ElectronicDeliveryType, "E"))
            {
                var emailId = StringUtil.trimToEmpty(model.EmailId);
                // Trimming first means a whitespace-only email counts as missing; the GEN01
                // message is used then, and fleetEmailId is cleared.
                if (emailId == "")
                {
                    AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", AppResources.lblEmail));
                    model.fleetEmailId = String.Empty;
                }
                else
                {
                    AppErrors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmail, emailId));
                }

            }
            if (StringUtil.equalsIgnoreCase(model.ElectronicDeliveryType, "P"))
            {
                // A null printer and an empty printer both give IRPPAY67; a string of spaces is
                // not empty, so it adds no error.
                if (model.Prinnter != null)
                {
                    if (model.Prinnter.Equals(string.Empty))
                    {
                        AppErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY67)));
                    }
                }
                else
                    AppErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY67)));
            }
            // The account number is converted to an int for the credential document check; a
            // failure adds IRPCRED0 with its flag set to false.
            if (!_iDocumentQueryService.CheckDocumentForCredential(Convert.ToInt32(webContext.AccountNumber),
                        webContext.FleetNumber, webContext.SupplementNbr, webContext.FleetExpCcYy,
                        webContext.FleetExpMm))
            {
                AppErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPCRED0), false));
            }

            // Courier mailing needs both the courier account number and the courier name; isBlank
            // rejects a missing or blank value in either one.
            if (StringUtil.equalsIgnoreCase(model.MailingMethod, "C"))
            {
                if (StringUtil.isBlank(model.CourierAcctNbr) || StringUtil.isBlank(model.CourierN))
                {
                    AppErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT71)));
                }
            }

            return AppErrors;
        }

        /// <summary>
        /// Adds to the caller's AppErrors and disableproList and may set model.BatchCredential, so
        /// the caller should read all three afterwards.
        /// </summary>
        private void validatePageLoad(InitPaymentVM model, ref AppErrors AppErrors, List<string> disableproList)
        {
            var vehiclescount = 0;
            // RWC counts vehicles through the overload given the sub-function list AXF and DEV;
            // every other function uses the shorter overload.
            if (webContext.IrpFunction == "RWC")
            {
                List<string> lstsubfunc = new List<string>();
                lstsubfunc.Add("AXF");
                lstsubfunc.Add("DEV");
                vehiclescount = _iVehicleQueryService.getVehiclesCount(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm,
                                webContext.SupplementNbr, lstsubfunc, null, null);
            }
            else
            {
                vehiclescount = _iVehicleQueryService.getVehiclesCount(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm,
                                webContext.SupplementNbr);
            }

            // The limit comes from the VehCntUpperLimit4BatchBillingWarning setting and the test
            // is strict: with a limit of 500, a count of 501 triggers it and 500 does not.
            if (vehiclescount > StringUtil.ConvertToInt(Constants.UtilSettings.VehCntUpperLimit4BatchBillingWarning))
            {
                // Supplements whose header reads "Next Day Cancellation" skip the batch-credential
                // handling.
                if (webContext.SupplementDescHeader != "Next Day Cancellation")
                {
                    // The internal and external branches exclude each other, and both skip the DEV
                    // function. Each forces BatchCredential on and lists it for disabling;
                    // internal users get IRPCRED17 except for EOD and EOU, and external users get
                    // IRPBILL61 formatted with the limit.
                    if (webContext.IsInternal && !webContext.IrpFunction.Equals("DEV"))
                    {
                        model.BatchCredential = true;
                        disableproList.Add(nameof(model.BatchCredential));
                        if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "EOD", "EOU"))
                            AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPCRED17,
                                        Constants.UtilSettings.VehCntUpperLimit4BatchBillingWarning));
                    }
                    if (!webContext.IsInternal && !webContext.IrpFunction.Equals("DEV"))
                    {
                        model.BatchCredential = true;
                        disableproList.Add(nameof(model.BatchCredential));
                        AppErrors.addAppError(new AppError(String.Format((Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPBILL61)),
                                    Constants.UtilSettings.VehCntUpperLimit4BatchBillingWarning), true));
                    }
                }
            }

            // The cash-only and NSF checks run whatever the vehicle count; the client record is
            // found through the value getCan returns for the account.
            int can = _iAccountQueryService.getCan(webContext.AccountNumber);
            EntDto.EntClientDto clientDto = _iCustomerQueryService.getEntClientDtoByCan(can);

            AppErrors.addAppErrors(
                _iPaymentQueryService.performCashOnlyValidatoin(clientDto, "USD", webContext.ToSessionContext(), false));
            AppErrors.addAppErrors(_iSupplementQueryService.CheckCustomerforCurrentNSFCheck(clientDto));
        }

        /// <summary>
        /// Returns the model's existing supplementVM instance when there is one; otherwise builds a
        /// new header model from the form fields.
        /// </summary>
        public static SupplementVM CopySupplementVMData(InitPaymentVM model)
        {

            if (model.supplementVM != null)
            {
                return model.supplementVM;
            }
            else
            {
                SupplementVM SupplementVM = new SupplementVM();
                SupplementVM.AccountNO = StringUtil.ConvertToInt(model.AccountNo);
                SupplementVM.FleetNo = StringUtil.ConvertToShort(model.FleetNbr);
                // The numeric month and year are used only when both are positive; otherwise
                // FltMonthYear is split on "/" so that, for example, "7/30" gives month 7 and year
                // 30.
                if (model.FltExpMonth > 0 && model.FltExpYear > 0)
                {
                    SupplementVM.FleetExpiryMonth = StringUtil.ConvertToShort(model.FltExpMonth);
                    SupplementVM.FleetExpiryYear = StringUtil.ConvertToShort(model.FltExpYear);
                }
                else
                {
                    if (StringUtil.isNotBlank(model.FltMonthYear))
                    {
                        var FleetExpiryMonthYear = model.FltMonthYear.Split("/");
                        SupplementVM.FleetExpiryMonth = StringUtil.isNotBlank(FleetExpiryMonthYear[0]) ? StringUtil.ConvertToShort(FleetExpiryMonthYear[0]) : StringUtil.ConvertToShort((short?)0);
                        SupplementVM.FleetExpiryYear = StringUtil.isNotBlank(FleetExpiryMonthYear[1]) ? StringUtil.ConvertToShort(FleetExpiryMonthYear[1]) : StringUtil.ConvertToShort((short?)0);
                    }
                    else
                    {
                        // With no expiry source at all, the month and year both default to zero.
                        SupplementVM.FleetExpiryMonth = StringUtil.ConvertToShort((short?)0);
                        SupplementVM.FleetExpiryYear = StringUtil.ConvertToShort((short?)0);
                    }
                }
                SupplementVM.SupplementNo = StringUtil.ConvertToShort(model.SupplementNo);
                SupplementVM.Tin = model.Tin;
                SupplementVM.USDOTNo = StringUtil.ConvertToInt(model.UsdotNbr);
                SupplementVM.DBA = model.DBAName;
                SupplementVM.FleetType = model.FltType;
                SupplementVM.SupplementEffDate = StringUtil.DateToString(model.SupplementEffectiveDate);
                SupplementVM.SupplementDesc = model.SupplementDesc;
                SupplementVM.RegistrantName = model.LegalName;
                // The module name is always "PAYMENT" for a header built here.
                SupplementVM.ModulesName = "PAYMENT";
                return SupplementVM;
            }
        }

        /// <summary>
        /// Called when the mailing method changes; it recomputes which courier controls are
        /// disabled and then rebuilds the main panel.
        /// </summary>
        public void MailingMethod_SelectedIndexChanged(InitPaymentVM model)
        {
            var list = new List<string>();
            if (StringUtil.equalsIgnoreCase(model.MailingMethod, "C"))
            {
                // The list starts empty, so for the courier method setDisableProp gets no courier
                // IDs and those fields stay editable.
                list.Remove(CelticGenericHtmlHelper.cIdForController<InitPaymentVM, string>(_HtmlHelperInitPaymentVM, a => a.CourierAcctNbr).ToString());
                list.Remove(CelticGenericHtmlHelper.cIdForController<InitPaymentVM, string>(_HtmlHelperInitPaymentVM, a => a.CourierN).ToString());
                var AccountNbr = Convert.ToInt32(webContext.AccountNumber);
                short FleetNbr = webContext.FleetNumber;
                short FltExpMonth = webContext.FleetExpMm;
                short FltExpYear = webContext.FleetExpCcYy;
                // The courier fields are pre-filled from the fleet record; if no fleet is found,
                // they keep the values already in the model.
                var fltDtls = _iFleetQueryService.getFleet(AccountNbr, FleetNbr, FltExpYear, FltExpMonth);
                if (fltDtls != null)
                {
                    model.CourierAcctNbr = fltDtls.CourierAcctNbr.ToString();
                    model.CourierN = fltDtls.CourierN;
                }
            }
            else
            {
                // Any other method clears both courier fields and adds their control IDs to the
                // disable list.
                model.CourierAcctNbr = "";
                model.CourierN = "";
                list.Add(CelticGenericHtmlHelper.cIdForController<InitPaymentVM, string>(_HtmlHelperInitPaymentVM, a => a.CourierAcctNbr).ToString());
                list.Add(CelticGenericHtmlHelper.cIdForController<InitPaymentVM, string>(_HtmlHelperInitPaymentVM, a => a.CourierN).ToString());
            }
            model.setDisableProp(list);
            var AppErrors = new AppErrors();
            // FillMainPanel gets a fresh AppErrors; the reassignment changes only this method's
            // model parameter, and the collected errors are not returned to the caller.
            model = FillMainPanel(model, ref AppErrors, true);
        }

    }
}
