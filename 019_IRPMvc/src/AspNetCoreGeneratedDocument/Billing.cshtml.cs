/*
 * Renders the billing screen for a BillingVM as a single POST form to the billing controller's
 * ProcessRequest action. The layout, fields, fee tables and buttons are chosen from the session's
 * IRP function, role and operation level, together with jurisdiction settings. ExecuteAsync reads
 * the session context once, derives mode flags (error correction, audit, tear jurisdiction) and
 * uses them in every section. It also writes into the model: it sets supplementVM before the page
 * header reads it, and sets comment indexes before the comment partials render. Small private
 * writers emit the repeated column markup. WriteScript then emits the page's jQuery, embedding
 * element ids taken from the same model expressions the markup used, and ExecuteAsync closes with
 * one of two Feescalculate versions, matched to whether fee amounts were drawn read-only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using IRPMvc.Core.Components.IRPPVPageHeader;
using IRPMvc.Core.Components.IrpMainTransTab;
using IRPMvc.Core.Controllers;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Razor.Hosting;
using Utility.Core;
using Utility.Core.Models;
using Utility.Core.Models.Billing;
using Utility.Core.Models.Comments;
using Utility.Core.MVC.Components.PVComments;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Constants = Utility.Standard.Util.Constants;
using CustomRoles = Utility.Standard.Util.CustomRoles;
using DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage;
using StringUtil = Utility.Standard.Util.StringUtil;

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Billing_Billing), @"mvc.1.0.view", @"/Views/Billing/Billing.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    [RazorCompiledItemMetadata("Identifier", "/Views/Billing/Billing.cshtml")]
    internal sealed partial class Views_Billing_Billing : RazorPage<BillingVM>
    {
        #line hidden
        /// <summary>
        /// Filled in by the Razor runtime before ExecuteAsync runs. The session context is read
        /// through httpContextAccessor at the start of rendering, and _serviceUtil supplies the
        /// printer names for both printer dropdowns.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<BillingVM> Html { get; private set; }
        /// <summary>
        /// Opening tag of one responsive grid column. Every writer that starts with it must also
        /// close it, so WriteField and WriteDocumentStatus end by closing their inner label and box
        /// divs and then this column.
        /// </summary>
        private const string FieldColumn = "<div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n";

        /// <summary>
        /// Writes the whole page in document order, with the mode flags computed at the top
        /// deciding which blocks appear. The flags must be applied consistently. For example,
        /// SupplementEffectiveDate is written as a hidden field in error-correction and audit modes
        /// and as a text box otherwise, so exactly one input carries it.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
            ViewBag.Title = "Billing - " + AppResources.lblDefaultTitleIRP;
            Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
            ViewBag.ViewPath = "~/views/Billing/Billing.cshtml";
            // Read once. Every later check of function, role, operation level, location and
            // internal/external status goes through this object.
            WebSessionContext webContext = httpContextAccessor.HttpContext.Session.GetSessionContext();
            // Must run before the page header model is built, because PageHeaderModel takes
            // Model.supplementVM. The copy is stored back on the model.
            Model.supplementVM = BillingController.CopySupplementVMData(Model);
            // IRP function flags, compared ignoring case: EOD or EOU marks error correction, EOD
            // alone marks the "do" side, and AUD marks audit. For example "eod" sets both
            // isErrorCorr and isErrorDo, while "EOU" sets only isErrorCorr.
            bool isErrorCorr = StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new[] { "EOD", "EOU" });
            bool isErrorDo = StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new[] { "EOD" });
            bool isAudit = StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AUD");
            // Error correction and audit share the ErrorCorrBilling page id. It is passed both as
            // a route value of the form and to the tab component, so both see the same page.
            DisplayPage displayPage = isErrorCorr || isAudit ? DisplayPage.ErrorCorrBilling : DisplayPage.Billing;
            // True when the user's role appears in either the comma-separated audit role list or
            // the admin role list. It gates only the fee-notice link in the button bar.
            bool showInvoiceLink = StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.AuditRoles.Split(','))
                || StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.AdminRoles.Split(','));
            // Tear handling applies when the tear setting is on and the base jurisdiction is not
            // ON. It gates the 30-day tear checkbox and the tear days field.
            bool isTearJuris = Constants.IsTear && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON");

            // Column widths for rows inside a .myCustomTable. The nth-child(9n+k) selectors repeat
            // every nine cells, so cells 1, 10 and 19 each take 15%.
            WriteLiteral(@"<style type=""text/css"">
    .myCustomTable > div > div:nth-child(9n+1) {
        width: 15%;
    }

    .myCustomTable > div > div:nth-child(9n+3) {
        width: 18%;
    }

    .myCustomTable > div > div:nth-child(9n+4) {
        width: 19%;
    }

    .myCustomTable > div > div:nth-child(9n+6) {
        width: 16%;
    }

    .myCustomTable > div > div:nth-child(9n+7) {
        width: 12%;
    }

    .myCustomTable > div > div:nth-child(9n+9) {
        width: 21%;
    }
</style>
");
            // Everything written inside this using block lands inside the form, which is closed
            // when the block ends. defaultButton names the Continue button as "btn" followed by
            // the enum name, and displayPage travels as a route value to ProcessRequest.
            using (Utility.Core.Extensions.MVCExtensions.BeginForm(Html, "ProcessRequest", BillingController.ControllerName, new { displayPage }, FormMethod.Post, new { defaultButton = "btn" + Buttons.Continue.ToString() }))
            {
                // The tab component receives the same displayPage as the form, so error correction
                // and audit get their own tab set.
                Write(await Component.InvokeAsync(IrpMainTransTabViewComponent.ComponentName, new { displayPage }));
                Write(Html.cValidationSummary(false));

                // The header label starts as the supplement description and is replaced only for
                // error-correction levels. Unlike the mode flags, these comparisons are exact and
                // case-sensitive. Vehicle with "EOU" gives "Undo Vehicle", Fleet with "EOU" keeps
                // the description, and Vehicle with "eod" keeps it too, even though isErrorCorr is
                // true for "eod".
                string descriptionLabel = Model.SupplementDesc;
                if (webContext.OperationLevel == Constants.ErrorCorrectionModule.Vehicle)
                {
                    if (webContext.IrpFunction == "EOD")
                    {
                        descriptionLabel = "Do-Vehicle";
                    }
                    else if (webContext.IrpFunction == "EOU")
                    {
                        descriptionLabel = "Undo Vehicle";
                    }
                }
                else if (webContext.OperationLevel == Constants.ErrorCorrectionModule.Fleet && webContext.IrpFunction == "EOD")
                {
                    descriptionLabel = "Do-Fleet";
                }
                else if (webContext.OperationLevel == Constants.ErrorCorrectionModule.Weight && webContext.IrpFunction == "EOD")
                {
                    descriptionLabel = "Do-Weight";
                }
                else if (webContext.OperationLevel == Constants.ErrorCorrectionModule.Mileage && webContext.IrpFunction == "EOD")
                {
                    descriptionLabel = "Do-Distance";
                }

                // Header content is built from the label chosen above and the supplement copy made
                // at the top, then rendered by the page header component under the
                // BillingPageHeader page id.
                var pageHeader = new PageHeaderModel
                {
                    PageDetail = AppResources.hdrBillingDetails,
                    EntFun = descriptionLabel,
                    supplementVM = Model.supplementVM
                };
                Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = DisplayPage.BillingPageHeader, model = pageHeader }));

                // Values with no visible input are carried as hidden fields so they come back with
                // the post. populateEmailIdandFax also looks up fleetEmailId and fleetFax by name
                // to prefill the email and fax boxes.
                Write(Html.cHiddenFor(m => m.fleetEmailId));
                Write(Html.cHiddenFor(m => m.fleetFax));
                Write(Html.cHiddenFor(m => m.IsCancelBillVisible));
                Write(Html.cHiddenFor(m => m.IsChk30daysTearVisible));
                Write(Html.cHiddenFor(m => m.IsSelectEDC30daysTearVisible));
                Write(Html.cHiddenFor(m => m.prevAdjustMailingFee));
                Write(Html.cHiddenFor(m => m.invoiceNbr));
                Write(Html.cHiddenFor(m => m.BaseJuris));
                Write(Html.cHiddenFor(m => m.IsShowRenewalFeeEffectiveDate));
                Write(Html.cHiddenFor(m => m.NsfUsFlag));
                // In these modes the effective date has no text box, because that box is written
                // only outside error correction and audit, so it is carried as a hidden field
                // instead.
                if (isErrorCorr || isAudit)
                {
                    Write(Html.cHiddenFor(m => m.SupplementEffectiveDate));
                }
                // Shared hidden properties are written by a common partial into the same form,
                // before any visible section.
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
                WriteLiteral("    <div class=\"mainDiv\">\r\n");

                // When the model asks for override authentication, the partial receives the
                // model's authenticator. If that is null, it receives a new one with empty
                // credentials and the ENTCASH26 application message. The partial path is built
                // from the OverrideAuthenticator enum name.
                if (((BaseViewModel)Model).ShowOverrideAuthenticator)
                {
                    OverrideAuthenticatorVM authenticator = ((BaseViewModel)Model).overrideAuthenticatorVM ?? new OverrideAuthenticatorVM
                    {
                        OUserName = "",
                        Password = "",
                        ErrorMsg = Constants.UtilSettings.ApplicationMessages("ENTCASH26").getMessage()
                    };
                    Write(await Html.PartialAsync("~/Views/Shared/PartialView/" + DisplayPage.OverrideAuthenticator.ToString() + ".cshtml", authenticator));
                }

                // Supplement details box. Its first row has the class "hide" and holds the
                // account, fleet, customer, expiration, supplement number, DBA, fleet type,
                // carrier type, effective date, description and USDOT fields. They are still
                // rendered so they post back and so OnChange_Flttype can read #FleetType.
                WriteLiteral("<div class=\"wrapper wrapper-content animated fadeInUp\">\r\n<div class=\"box-wrapper\">\r\n<div class=\"box-title\">\r\n<h4>");
                Write(AppResources.hdrSupplementDetails);
                WriteLiteral("</h4>\r\n</div>\r\n<div class=\"box-content\">\r\n<div class=\"row hide\">\r\n");
                WriteField(Html.cLabelFor(m => m.AccountNo, AppResources.lblAccountNo), Html.cTextBoxFor(m => m.AccountNo));
                WriteField(Html.cLabelFor(m => m.FleetNbr, AppResources.lblFleetNo), Html.cTextBoxFor(m => m.FleetNbr));
                WriteField(Html.cLabelFor(m => m.CustomerName, AppResources.lblCustomerName), Html.cTextBoxFor(m => m.CustomerName, WideTextAttributes()));

                // Expiration has two alternative boxes: divpermanentexp holds a static Permanent
                // text, and divother holds the real FltExpMonthYear box. OnChange_Flttype shows
                // one and hides the other according to the fleet type, and always disables the
                // static input.
                WriteLiteral(FieldColumn + "<div class=\"input-label\">\r\n");
                Write(Html.cLabelFor(m => m.FltExpMonthYear, AppResources.lblExpirationMonthYear));
                WriteLiteral("\r\n</div>\r\n<div id=\"divpermanentexp\" class=\"input-box\">\r\n<label for=\"permanentexp\" class=\"visually-hidden\">Permanent</label>\r\n<input type=\"text\" value=\"");
                Write(AppResources.lblPermanent);
                WriteLiteral("\" id=\"permanentexp\">\r\n</div>\r\n<div id=\"divother\" class=\"input-box\">\r\n");
                Write(Html.cTextBoxFor(m => m.FltExpMonthYear));
                WriteLiteral("\r\n</div>\r\n</div>\r\n");

                WriteField(Html.cLabelFor(m => m.SupplementNo, AppResources.lblSupplementNo), Html.cTextBoxFor(m => m.SupplementNo));
                WriteField(Html.cLabelFor(m => m.DBAName, AppResources.lblDbaName), Html.cTextBoxFor(m => m.DBAName, WideTextAttributes()));
                WriteField(Html.cLabelFor(m => m.FleetType, AppResources.lblFleetType), Html.cTextBoxFor(m => m.FleetType, WideTextAttributes()));
                WriteField(Html.cLabelFor(m => m.RegistrantType, AppResources.lblCarrierType), Html.cTextBoxFor(m => m.RegistrantType));
                if (!isErrorCorr && !isAudit)
                {
                    WriteField(Html.cLabelFor(m => m.SupplementEffectiveDate, AppResources.lblSupplementEffectiveDate), Html.cTextBoxFor(m => m.SupplementEffectiveDate));
                }
                WriteField(Html.cLabelFor(m => m.SupplementDesc, AppResources.lblSupplementDesc), Html.cTextBoxFor(m => m.SupplementDesc, WideTextAttributes()));
                WriteField(Html.cLabelFor(m => m.UsdotNbr), Html.cTextBoxFor(m => m.UsdotNbr));
                WriteLiteral("</div>\r\n<div class=\"row\">\r\n");

                // Registration month uses the same pair of boxes (divregblank and divregmonth) and
                // is written only outside error correction and audit. In those modes the script's
                // show and hide calls for these divs match no elements and do nothing.
                if (!isErrorCorr && !isAudit)
                {
                    WriteLiteral(FieldColumn + "<div class=\"input-label\">\r\n");
                    Write(Html.cLabelFor(m => m.RegMonth, AppResources.lblRegMonth));
                    WriteLiteral("\r\n</div>\r\n<div id=\"divregblank\" class=\"input-box\">\r\n<label for=\"regblank\" class=\"visually-hidden\">Permanent</label>\r\n<input type=\"text\" value=\"\" id=\"regblank\">\r\n</div>\r\n<div id=\"divregmonth\" class=\"input-box\">\r\n");
                    Write(Html.cTextBoxFor(m => m.RegMonth));
                    WriteLiteral("\r\n</div>\r\n</div>\r\n");
                    WriteField(Html.cLabelFor(m => m.NoOfPowerVehicle, AppResources.lblNoOfVehicles), Html.cTextBoxFor(m => m.NoOfPowerVehicle));
                }
                // Written in every mode. setLinkOnAdd reads its value by id to decide whether the
                // scan link shows.
                WriteField(Html.cLabelFor(m => m.SupplementStatus, AppResources.lblSupplementStatus), Html.cTextBoxFor(m => m.SupplementStatus));
                if (isAudit)
                {
                    // Case number and auditor name exist only in audit mode.
                    WriteField(Html.cLabelFor(m => m.CaseNo), Html.cTextBoxFor(m => m.CaseNo));
                    WriteField(Html.cLabelFor(m => m.auditorName), Html.cTextBoxFor(m => m.auditorName));
                }
                WriteLiteral("\r\n");
                // Enterprise escrow is shown for every base jurisdiction except ON.
                if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                {
                    WriteField(Html.cLabelFor(m => m.EnterpriseEscrow), Html.cTextBoxFor(m => m.EnterpriseEscrow));
                }
                // IRP escrow needs three things: the application escrow setting on, a role other
                // than service provider (unless service providers may use their own or account
                // escrow), and base jurisdiction WY, CT or MO, compared ignoring case.
                if (Constants.IsApplicationEscrow
                    && (!StringUtil.equalsIgnoreCase(webContext.Role, CustomRoles.ServiceProvider) || Constants.AllowServiceProviderToUseOwnOrAccountEscrow)
                    && (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY") || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new[] { "CT", "MO" })))
                {
                    WriteField(Html.cLabelFor(m => m.IRPEscrow), Html.cTextBoxFor(m => m.IRPEscrow));
                }
                WriteLiteral("\r\n");
                // Controlled by the model flag, which is also posted back in the hidden fields
                // above.
                if (Model.IsShowRenewalFeeEffectiveDate)
                {
                    WriteField(Html.cLabelFor(m => m.RenewalFeeEffectiveDate), Html.cTextBoxFor(m => m.RenewalFeeEffectiveDate));
                }
                if (isAudit)
                {
                    WriteField(Html.cLabelFor(m => m.PrePaymentamt, AppResources.lblprepeaymentamt), Html.cTextBoxFor(m => m.PrePaymentamt));
                }
                WriteLiteral("\r\n");
                // Date fields differ by mode. Normal billing shows invoice, receipt and payment
                // dates, while error correction and audit show billing, delivery and invoice
                // dates. In both, exchange rate appears only for fleets that are not intrastate.
                if (!isErrorCorr && !isAudit)
                {
                    WriteField(Html.cLabelFor(m => m.InvoiceDate, AppResources.lblInvoiceDate), Html.cTextBoxFor(m => m.InvoiceDate));
                    WriteField(Html.cLabelFor(m => m.ReceiptDate, AppResources.lblApplicationReceiptDate), Html.cTextBoxFor(m => m.ReceiptDate));
                    WriteField(Html.cLabelFor(m => m.PaymentDate, AppResources.lblPaymentDate), Html.cTextBoxFor(m => m.PaymentDate));
                    if (!webContext.IsIntrastateFleet)
                    {
                        WriteField(Html.cLabelFor(m => m.ExchangeRate), Html.cTextBoxFor(m => m.ExchangeRate, new { @class = "AmountTextBoxWidth" }));
                    }
                }
                else
                {
                    WriteField(Html.cLabelFor(m => m.BillingDate, AppResources.lblBillingDate), Html.cTextBoxFor(m => m.BillingDate));
                    WriteField(Html.cLabelFor(m => m.DeliVeryDate, AppResources.lblDeliveryDate), Html.cTextBoxFor(m => m.DeliVeryDate));
                    WriteField(Html.cLabelFor(m => m.InvoiceDate, AppResources.lblInvoiceDate), Html.cTextBoxFor(m => m.InvoiceDate));
                    if (!webContext.IsIntrastateFleet)
                    {
                        WriteField(Html.cLabelFor(m => m.ExchangeRate, AppResources.lblExchRate), Html.cTextBoxFor(m => m.ExchangeRate));
                    }
                }
                WriteLiteral("</div>\r\n</div>\r\n</div>\r\n\r\n<div class=\"box-wrapper\">\r\n<div class=\"box-title\">\r\n<h4>");
                // The fees heading reads Canadian or US by jurisdiction. A second, US-only fee box
                // further down exists only for Canadian jurisdictions.
                Write(Constants.IsCanadianJurisdiction ? AppResources.lblCAFees : AppResources.lblUSFees);
                WriteLiteral("</h4>\r\n</div>\r\n<div class=\"box-content\">\r\n<div class=\"row\">\r\n");
                // Adjustment, prepaid and stored credit amounts plus batch billing, written in
                // every mode.
                WriteField(Html.cLabelFor(m => m.ManualAdjBaseJur, AppResources.lblManualAdjBaseJur), Html.cTextBoxFor(m => m.ManualAdjBaseJur, new { @class = "AmountTextBoxWidth" }));
                WriteField(Html.cLabelFor(m => m.PrePaidCA, AppResources.lblPrePaid), Html.cTextBoxFor(m => m.PrePaidCA, new { @class = "AmountTextBoxWidth" }));
                WriteField(Html.cLabelFor(m => m.StoredCreditCA, AppResources.lblStoredCredit), Html.cTextBoxFor(m => m.StoredCreditCA, new { @class = "AmountTextBoxWidth" }));
                WriteCheckField(m => m.BatchBilling, AppResources.hdrBatchBilling);

                if (isTearJuris)
                {
                    // Outside error correction and audit, the visibility flag alone decides
                    // whether the box is drawn. In error correction the flag decides as well,
                    // because isErrorCorr already means EOD or EOU and so is never REI. In audit
                    // the box is not drawn.
                    if ((Model.IsChk30daysTearVisible && !isErrorCorr && !isAudit)
                        || (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new[] { "REI" }) && Model.IsChk30daysTearVisible && isErrorCorr))
                    {
                        // Drawn disabled where the controller locks it (DisableProp: an invoiced supplement's page, a user the TA is not
                        // for), as no script of the page disables the listed fields: only its hidden false is posted.
                        WriteCheckField(m => m.Chk30daysTear, AppResources.lblTemporary, (Model.DisableProp ?? "").Split(',').Contains(Html.cIdFor(m => m.Chk30daysTear)));
                    }
                }

                // Extra checkboxes are chosen by the first matching case. Audit gets simple audit,
                // approval and installment plan. ID or demo gets installment plan and one-time
                // mailing. MO always gets one-time mailing, gets installment plan only for
                // internal super-role users in RWC, and gets add-to-renewal-year only in AVE.
                if (isAudit)
                {
                    WriteCheckField(m => m.SimpleAudit, AppResources.lblSimpleAudit);
                    WriteCheckField(m => m.AuditApprovedF, AppResources.lblauditapproaval);
                    WriteCheckField(m => m.QuaterPayment, AppResources.lblInstallmenPlan);
                }
                else if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new[] { "ID" }) || Constants.IsDemo)
                {
                    WriteCheckField(m => m.QuaterPayment, AppResources.lblInstallmenPlan);
                    WriteCheckField(m => m.IsUseOneTimeMailing, AppResources.lblUseOneTimeMailingAddr);
                }
                else if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new[] { "MO" }))
                {
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new[] { "RWC" })
                        && webContext.IsInternal
                        && StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.SuperRoles.Split(',')))
                    {
                        WriteCheckField(m => m.QuaterPayment, AppResources.lblInstallmenPlan);
                    }
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new[] { "AVE" }))
                    {
                        WriteCheckField(m => m.AddSupptoRenewalYear, AppResources.lblAddSupptoRenewalYear);
                    }
                    WriteCheckField(m => m.IsUseOneTimeMailing, AppResources.lblUseOneTimeMailingAddr);
                }
                WriteLiteral("\r\n");

                // The read-only days box appears whenever the tear flag is set in a tear
                // jurisdiction, audit included, although the tear checkbox is not drawn in audit.
                // In that case setTear finds no checked box and disables and clears the field on
                // load.
                if (isTearJuris && Model.IsChk30daysTearVisible)
                {
                    WriteField(Html.cLabelFor(m => m.NoOfdaysTear, AppResources.lblTearNoOfDays), Html.cTextBoxFor(m => m.NoOfdaysTear, new { @readonly = "readonly" }));
                }

                // Audit-only charge assessment and multiple-invoice controls.
                // enableDisableChargeAssessment keeps the percentage dropdown enabled only while
                // the assessment box is checked.
                if (isAudit)
                {
                    WriteCheckField(m => m.ChargeAssessment, AppResources.lblChargeAssessment);
                    WriteField(Html.cLabelFor(m => m.ChargeAssessmentPercentage, AppResources.lblAssessmentPercentage), Html.cDropDownListFor(m => m.ChargeAssessmentPercentage, Model.ChargeAssessmentPercentageList));

                    WriteLiteral(FieldColumn + "<div class=\"input-box labelCheckBox\">\r\n");
                    // A null or empty year list leaves the multiple-invoice checkbox disabled and
                    // writes no year rows, but the year panel div is still written.
                    bool isMultiInvoiceAvailable = Model.MultipleInvoiceYears != null && Model.MultipleInvoiceYears.Count > 0;
                    WriteLiteral("<div class=\"elreria-checkboxes__item\">\r\n");
                    IDictionary<string, object> multipleInvoiceAttributes = new Dictionary<string, object>();
                    if (!isMultiInvoiceAvailable)
                    {
                        multipleInvoiceAttributes.Add("disabled", "disabled");
                    }
                    // Clicking toggles the year panel. Unchecking also clears every year's
                    // IsSelected box.
                    multipleInvoiceAttributes.Add("onclick", "multipleToggleDisplay($(this));");
                    multipleInvoiceAttributes.Add("class", "elreria-checkboxes__input");
                    multipleInvoiceAttributes.Add("aria-label", "Checkbox");
                    Write(Html.cCheckBoxFor(m => m.MultipleInvoiceF, multipleInvoiceAttributes));
                    Write(Html.cLabelFor(m => m.MultipleInvoiceF, AppResources.lblMultipleInvoice, CheckBoxLabelAttributes()));
                    WriteLiteral("\r\n</div>\r\n</div>\r\n</div>\r\n");

                    WriteLiteral("<div id=\"isMultipleInvoiceEnableYearLevel\" class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n<div class=\"input-box labelCheckBox\">\r\n");
                    if (isMultiInvoiceAvailable)
                    {
                        // Inputs are named MultipleInvoiceYears[i].IsSelected, .CorUid and .Year
                        // with a zero-based i, the indexed form the MVC model binder reads back
                        // into a list. With two years the names run [0] and [1].
                        // multipleToggleDisplay clears the boxes by these same names.
                        for (int i = 0; i < Model.MultipleInvoiceYears.Count; i++)
                        {
                            var invoiceYear = Model.MultipleInvoiceYears[i];
                            WriteLiteral("<label class=\"float-start\">\r\n");
                            Write(Html.cCheckBox("MultipleInvoiceYears[" + i.ToString() + "].IsSelected", invoiceYear.IsSelected));
                            WriteLiteral("\r\n");
                            Write(Html.Raw("-"));
                            WriteLiteral("  ");
                            Write(Html.cLabel(invoiceYear.Year.ToString()));
                            WriteLiteral("\r\n");
                            Write(Html.cHidden("MultipleInvoiceYears[" + i.ToString() + "].CorUid", invoiceYear.CorUid));
                            WriteLiteral("\r\n");
                            Write(Html.cHidden("MultipleInvoiceYears[" + i.ToString() + "].Year", invoiceYear.Year));
                            WriteLiteral("\r\n");
                            Write(Html.cLabelFor(m => m.MultipleInvoiceYears, AppResources.lblSelectYear));
                            WriteLiteral("\r\n</label>\r\n");
                        }
                    }
                    WriteLiteral("</div>\r\n</div>\r\n");
                }
                WriteLiteral("</div>\r\n</div>\r\n</div>\r\n");

                // The miscellaneous fee table is written only when three things hold: fee rows
                // exist, the function is none of EOU, EOD, AUD or DEV, and the miscellaneous fee
                // display setting is on.
                if (Model.FeeDetailRows != null && Model.FeeDetailRows.Count > 0
                    && !StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new[] { "EOU", "EOD", "AUD", "DEV" })
                    && Constants.IsDisplayMiscellaneousfee)
                {
                    WriteLiteral("<div class=\"box-wrapper\">\r\n<div class=\"box-content\">\r\n<table id=\"miscellaneousfeesTable\" class=\"table dataTable table-bordered\" aria-describedby=\"miscellaneousfeesTable\">\r\n<thead>\r\n<tr>\r\n<th class=\"hidden\">\r\n");
                    Write(AppResources.lblfeecode);
                    WriteLiteral("\r\n</th>\r\n<th>\r\n");
                    Write(AppResources.lblFeeType);
                    WriteLiteral("\r\n</th>\r\n<th>\r\n");
                    Write(AppResources.lblNoOfVehicles);
                    WriteLiteral("\r\n</th>\r\n<th>\r\n");
                    Write(AppResources.lblRate);
                    WriteLiteral(" (");
                    Write(AppResources.lblUSDDollarForCanada);
                    WriteLiteral(")\r\n</th>\r\n<th class=\"leftAlignWithPadding\" style=\"width:40%\">\r\n");
                    Write(AppResources.lblFeeAmtDoller);
                    WriteLiteral("\r\n</th>\r\n</tr>\r\n</thead>\r\n<tbody>\r\n");
                    for (int j = 0; j < Model.FeeDetailRows.Count; j++)
                    {
                        var feeRow = Model.FeeDetailRows[j];
                        // Keeps only rows that are visible, not footer rows, and whose fee code is
                        // in the miscellaneous fee type list. These same rows also appear in the
                        // main fee table, where they get header-style cells.
                        if (!feeRow.VisibleF || feeRow.DisplayInFooter || !StringUtil.equalsIgnoreCaseOr(feeRow.FeeCode, Constants.MiscellaneousfeeType.ToArray()))
                        {
                            continue;
                        }
                        // Read-only when the status begins with "I" or the user is external. The
                        // Feescalculate choice at the end of ExecuteAsync uses the same test, so
                        // totals read spans in the read-only case and text boxes otherwise; change
                        // both together.
                        bool isReadOnly = Model.SupplementStatus.StartsWith("I") || !webContext.IsInternal;
                        WriteLiteral("<tr>\r\n<td class=\"hidden\">\r\n");
                        // Row flags, description, code and GL code go back as hidden fields
                        // indexed by the row's position j in FeeDetailRows, not by its position in
                        // this table.
                        Write(Html.cHiddenFor(m => m.FeeDetailRows[j].VisibleF));
                        Write(Html.cHiddenFor(m => m.FeeDetailRows[j].isWaivable));
                        Write(Html.cHiddenFor(m => m.FeeDetailRows[j].DisplayInFooter));
                        WriteLiteral("\r\n</td>\r\n<td>\r\n");
                        Write(feeRow.FeeDescription);
                        Write(Html.cHiddenFor(m => m.FeeDetailRows[j].FeeDescription));
                        Write(Html.cHiddenFor(m => m.FeeDetailRows[j].FeeCode));
                        Write(Html.cHiddenFor(m => m.FeeDetailRows[j].GlCode));
                        WriteLiteral("\r\n</td>\r\n<td>\r\n");
                        if (isReadOnly)
                        {
                            // A null vehicle count is shown as 0.
                            Write(feeRow.Vehiclecount ?? "0");
                        }
                        else
                        {
                            Write(Html.cTextBoxFor(m => m.FeeDetailRows[j].Vehiclecount));
                        }
                        // The count is also written as a hidden field in both the read-only and
                        // editable cases.
                        Write(Html.cHiddenFor(m => m.FeeDetailRows[j].Vehiclecount));
                        WriteLiteral("\r\n</td>\r\n<td class=\"rightAlignWithPadding\">\r\nx <span>");
                        // The rate is shown in a span placed just before the hidden "fees" input.
                        // The vehicle-count script finds the rate as that input's previous
                        // sibling, so the two must stay adjacent. With a rate of 25.00 and a count
                        // of 3 typed, the row amount becomes 75.00.
                        Write(StringUtil.ConvertToDecimal(feeRow.SrvfeeAmt).ToString(Constants.FEES_DISPLAY_FORMAT));
                        WriteLiteral("</span>\r\n<input type=\"hidden\" name=\"fees\" value=\"10\" />\r\n</td>\r\n<td class=\"rightAlignWithPadding\">\r\n");
                        if (isReadOnly)
                        {
                            // A read-only amount sits in a span whose id is FeesAmount_ plus the
                            // fee code. The read-only Feescalculate sums every such span.
                            WriteLiteral("<span id=\"FeesAmount_");
                            Write(feeRow.FeeCode);
                            WriteLiteral("\">");
                            Write(feeRow.FeeAmount.ToString(Constants.FEES_DISPLAY_FORMAT));
                            WriteLiteral("</span>\r\n");
                        }
                        else
                        {
                            // Editable amount. Its name, FeeDetailRows[j].FeeAmount, is what both
                            // miscellaneous-fee input handlers and the editable Feescalculate
                            // match on.
                            Write(Html.cTextBoxFor(m => m.FeeDetailRows[j].FeeAmount, new { style = "text-align:right;" }));
                        }
                        Write(Html.cHiddenFor(m => m.FeeDetailRows[j].FeeAmount));
                        WriteLiteral("\r\n</td>\r\n</tr>\r\n");
                    }
                    WriteLiteral("</tbody>\r\n<tfoot>\r\n<tr>\r\n<th>\r\n");
                    Write(AppResources.lblTotal);
                    // The footer total starts at 0.00 and is overwritten by Feescalculate on load
                    // and by the input handlers as values change. All of them address it by the
                    // name miscellaneousfees.
                    WriteLiteral("\r\n</th>\r\n<th>\r\n</th>\r\n<th>\r\n</th>\r\n<th class=\"rightAlignWithPadding\">\r\n<lable name=\"miscellaneousfees\">0.00</lable>\r\n</th>\r\n</tr>\r\n</tfoot>\r\n</table>\r\n</div>\r\n</div>\r\n");
                }
                WriteLiteral("\r\n");

                // Main fee table covering every fee row. Visible rows are drawn. The others are
                // written only as hidden description, code and amount fields so they still post
                // back.
                if (Model.FeeDetailRows != null && Model.FeeDetailRows.Count > 0)
                {
                    WriteLiteral("<div class=\"box-wrapper\">\r\n<div class=\"box-content\">\r\n<table id=\"feesTable\" class=\"table dataTable table-bordered\" aria-describedby=\"feesTable\">\r\n<thead>\r\n<tr>\r\n<th class=\"hidden\">\r\n");
                    Write(AppResources.lblfeecode);
                    WriteLiteral("\r\n</th>\r\n<th>\r\n");
                    Write(AppResources.lblFeeType);
                    WriteLiteral("\r\n</th>\r\n<th class=\"AlignRight\">\r\n");
                    Write(AppResources.lblFeeAmtDoller);
                    WriteLiteral("\r\n</th>\r\n");
                    if (webContext.IsInternal)
                    {
                        WriteLiteral("<th>\r\n");
                        Write(AppResources.lblWaive);
                        WriteLiteral("\r\n</th>\r\n");
                    }
                    WriteLiteral("</tr>\r\n</thead>\r\n<tbody>\r\n");
                    for (int i = 0; i < Model.FeeDetailRows.Count; i++)
                    {
                        var feeRow = Model.FeeDetailRows[i];
                        if (feeRow.VisibleF)
                        {
                            // Regular rows use td cells, while footer rows and miscellaneous rows
                            // use th cells. For example, a visible row whose code is in the
                            // miscellaneous list gets th cells here, and its waive checkbox gets
                            // the aria label Checkbox instead of Search.
                            bool isBodyRow = !feeRow.DisplayInFooter && !StringUtil.equalsIgnoreCaseOr(feeRow.FeeCode, Constants.MiscellaneousfeeType.ToArray());
                            string cell = isBodyRow ? "td" : "th";
                            WriteLiteral("<tr>\r\n<" + cell + " class=\"hidden\">\r\n<span class=\"visually-hidden\">Blank Heading</span>\r\n");
                            Write(Html.cHiddenFor(m => m.FeeDetailRows[i].VisibleF));
                            Write(Html.cHiddenFor(m => m.FeeDetailRows[i].isWaivable));
                            Write(Html.cHiddenFor(m => m.FeeDetailRows[i].DisplayInFooter));
                            WriteLiteral("\r\n</" + cell + ">\r\n" + (isBodyRow ? "<td>" : "<th class=\"leftAlignWithPadding\">") + "\r\n");
                            Write(feeRow.FeeDescription);
                            Write(Html.cHiddenFor(m => m.FeeDetailRows[i].FeeDescription));
                            Write(Html.cHiddenFor(m => m.FeeDetailRows[i].FeeCode));
                            Write(Html.cHiddenFor(m => m.FeeDetailRows[i].GlCode));
                            WriteLiteral("\r\n</" + cell + ">\r\n<" + cell + " class=\"rightAlignWithPadding\">\r\n");
                            Write(feeRow.FeeAmount.ToString(Constants.FEES_DISPLAY_FORMAT));
                            Write(Html.cHiddenFor(m => m.FeeDetailRows[i].FeeAmount));
                            Write(Html.cHiddenFor(m => m.FeeDetailRows[i].OriginalFeeAmount));
                            WriteLiteral("\r\n</" + cell + ">\r\n");
                            // The waive column is written for internal users only, and it holds a
                            // control only on waivable rows. MO uses a waiver reason dropdown and
                            // every other jurisdiction a checkbox; feeOverrideReasonDisplay reads
                            // whichever is present.
                            if (webContext.IsInternal)
                            {
                                WriteLiteral("<td>\r\n");
                                if (feeRow.isWaivable)
                                {
                                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                                    {
                                        Write(Html.cDropDownListFor(m => m.FeeDetailRows[i].WaiverReasonsSelect, Model.WaiverReasonsList));
                                    }
                                    else
                                    {
                                        Write(Html.cCheckBoxFor(m => m.FeeDetailRows[i].WaiveF, WaiveAttributes(isBodyRow ? "Search" : "Checkbox")));
                                    }
                                }
                                WriteLiteral("</td>\r\n");
                            }
                            WriteLiteral("</tr>\r\n");
                        }
                        else
                        {
                            Write(Html.cHiddenFor(m => m.FeeDetailRows[i].FeeDescription));
                            Write(Html.cHiddenFor(m => m.FeeDetailRows[i].FeeCode));
                            Write(Html.cHiddenFor(m => m.FeeDetailRows[i].FeeAmount));
                            Write(Html.cHiddenFor(m => m.FeeDetailRows[i].OriginalFeeAmount));
                        }
                    }
                    WriteLiteral("</tbody>\r\n<tfoot>\r\n</tfoot>\r\n</table>\r\n</div>\r\n</div>\r\n");
                }
                WriteLiteral("\r\n");

                // US fee box for Canadian jurisdictions, built from
                // FeeDetailRowsForForeignCurrency. Its waive column appears for internal users
                // when the status does not begin with "O".
                if (Constants.IsCanadianJurisdiction)
                {
                    bool showWaiveColumn = webContext.IsInternal && !Model.SupplementStatus.StartsWith("O");
                    WriteLiteral("<div class=\"box-wrapper\">\r\n<div class=\"box-title\">\r\n<h4>");
                    Write(AppResources.lblUS + " " + AppResources.lblUSFees);
                    WriteLiteral("</h4>\r\n</div>\r\n<div class=\"box-content\">\r\n<div class=\"row\">\r\n");
                    WriteField(Html.cLabelFor(m => m.PrePaidUS, AppResources.lblPrePaid), Html.cTextBoxFor(m => m.PrePaidUS, new { @class = "AmountTextBoxWidth" }));
                    WriteField(Html.cLabelFor(m => m.StoredCreditUS, AppResources.lblStoredCredit), Html.cTextBoxFor(m => m.StoredCreditUS, new { @class = "AmountTextBoxWidth" }));
                    WriteLiteral("</div>\r\n<table id=\"feesTableForForeignCurrenncy\" class=\"table dataTable table-bordered\" aria-describedby=\"feesTableForForeignCurrenncy\">\r\n<thead>\r\n<tr>\r\n<th class=\"hidden\">\r\n");
                    Write(AppResources.lblfeecode);
                    WriteLiteral("\r\n</th>\r\n<th>\r\n");
                    Write(AppResources.lblFeeType);
                    WriteLiteral("\r\n</th>\r\n<th>\r\n");
                    Write(AppResources.lblFeeAmtDoller);
                    WriteLiteral("\r\n</th>\r\n");
                    if (showWaiveColumn)
                    {
                        WriteLiteral("<th>\r\n");
                        Write(AppResources.lblWaive);
                        WriteLiteral("\r\n</th>\r\n");
                    }
                    WriteLiteral("</tr>\r\n</thead>\r\n<tbody>\r\n");
                    for (int i = 0; i < Model.FeeDetailRowsForForeignCurrency.Count; i++)
                    {
                        var feeRow = Model.FeeDetailRowsForForeignCurrency[i];
                        if (feeRow.VisibleF)
                        {
                            // Footer rows are skipped here. The second loop below writes them into
                            // tfoot.
                            if (feeRow.DisplayInFooter)
                            {
                                continue;
                            }
                            WriteLiteral("<tr>\r\n<td class=\"hidden\">\r\n<span class=\"visually-hidden\">Blank Heading</span>\r\n");
                            Write(Html.cHiddenFor(m => m.FeeDetailRowsForForeignCurrency[i].VisibleF));
                            Write(Html.cHiddenFor(m => m.FeeDetailRowsForForeignCurrency[i].isWaivable));
                            Write(Html.cHiddenFor(m => m.FeeDetailRowsForForeignCurrency[i].DisplayInFooter));
                            WriteLiteral("\r\n</td>\r\n<td>\r\n");
                            Write(feeRow.FeeDescription);
                            Write(Html.cHiddenFor(m => m.FeeDetailRowsForForeignCurrency[i].FeeDescription));
                            Write(Html.cHiddenFor(m => m.FeeDetailRowsForForeignCurrency[i].FeeCode));
                            Write(Html.cHiddenFor(m => m.FeeDetailRowsForForeignCurrency[i].GlCode));
                            WriteLiteral("\r\n</td>\r\n<td class=\"rightAlignWithPadding\">\r\n");
                            // The NSF fee becomes an editable NSFUSFees box only when all of these
                            // hold: internal user, status beginning with "O", NsfUsFlag set, and
                            // description equal to "NSF Fees" ignoring case. Otherwise the
                            // formatted amount is shown.
                            if (webContext.IsInternal && Model.SupplementStatus.StartsWith("O") && Model.NsfUsFlag && StringUtil.equalsIgnoreCase(feeRow.FeeDescription, "NSF Fees"))
                            {
                                Write(Html.cTextBoxFor(m => m.NSFUSFees, new { @class = "AmountTextBoxWidth" }));
                            }
                            else
                            {
                                Write(feeRow.FeeAmount.ToString(Constants.FEES_DISPLAY_FORMAT));
                            }
                            Write(Html.cHiddenFor(m => m.FeeDetailRowsForForeignCurrency[i].FeeAmount));
                            Write(Html.cHiddenFor(m => m.FeeDetailRowsForForeignCurrency[i].OriginalFeeAmount));
                            WriteLiteral("\r\n</td>\r\n");
                            if (showWaiveColumn)
                            {
                                WriteLiteral("<td>\r\n");
                                if (feeRow.isWaivable)
                                {
                                    Write(Html.cCheckBoxFor(m => m.FeeDetailRowsForForeignCurrency[i].WaiveF, WaiveAttributes("Checkbox")));
                                }
                                WriteLiteral("</td>\r\n");
                            }
                            WriteLiteral("</tr>\r\n");
                        }
                        else
                        {
                            // Rows that are not visible are written only as hidden fields,
                            // mirroring the main fee table.
                            Write(Html.cHiddenFor(m => m.FeeDetailRowsForForeignCurrency[i].FeeDescription));
                            Write(Html.cHiddenFor(m => m.FeeDetailRowsForForeignCurrency[i].FeeCode));
                            Write(Html.cHiddenFor(m => m.FeeDetailRowsForForeignCurrency[i].FeeAmount));
                            Write(Html.cHiddenFor(m => m.FeeDetailRowsForForeignCurrency[i].OriginalFeeAmount));
                        }
                    }
                    WriteLiteral("</tbody>\r\n<tfoot>\r\n");
                    // Writes every DisplayInFooter row, visible or not, with its flags and amounts
                    // as hidden fields under the same indexes as the body loop.
                    for (int i = 0; i < Model.FeeDetailRowsForForeignCurrency.Count; i++)
                    {
                        var feeRow = Model.FeeDetailRowsForForeignCurrency[i];
                        if (!feeRow.DisplayInFooter)
                        {
                            continue;
                        }
                        WriteLiteral("<tr>\r\n<th class=\"hidden\">\r\n<span class=\"visually-hidden\">Blank Heading</span>\r\n");
                        Write(Html.cHiddenFor(m => m.FeeDetailRowsForForeignCurrency[i].VisibleF));
                        Write(Html.cHiddenFor(m => m.FeeDetailRowsForForeignCurrency[i].isWaivable));
                        Write(Html.cHiddenFor(m => m.FeeDetailRowsForForeignCurrency[i].DisplayInFooter));
                        WriteLiteral("\r\n</th>\r\n<th class=\"text-leftAlignment\">\r\n");
                        Write(feeRow.FeeDescription);
                        Write(Html.cHiddenFor(m => m.FeeDetailRowsForForeignCurrency[i].FeeDescription));
                        Write(Html.cHiddenFor(m => m.FeeDetailRowsForForeignCurrency[i].FeeCode));
                        Write(Html.cHiddenFor(m => m.FeeDetailRowsForForeignCurrency[i].GlCode));
                        WriteLiteral("\r\n</th>\r\n<th class=\"rightAlignWithPadding\">\r\n");
                        Write(feeRow.FeeAmount.ToString(Constants.FEES_DISPLAY_FORMAT));
                        Write(Html.cHiddenFor(m => m.FeeDetailRowsForForeignCurrency[i].FeeAmount));
                        Write(Html.cHiddenFor(m => m.FeeDetailRowsForForeignCurrency[i].OriginalFeeAmount));
                        WriteLiteral("\r\n</th>\r\n");
                        if (showWaiveColumn)
                        {
                            // The empty header keeps the footer row's cell count equal to the
                            // header row's when the waive column is shown.
                            WriteLiteral("<th><span class=\"visually-hidden\">Blank Heading</span></th>\r\n");
                        }
                        WriteLiteral("</tr>\r\n");
                    }
                    WriteLiteral("</tfoot>\r\n</table>\r\n</div>\r\n</div>\r\n");
                }
                WriteLiteral("\r\n");

                // Document section. Because !isErrorCorr is required, the (!isErrorCorr ||
                // isErrorDo) part always holds. The section therefore appears outside error
                // correction and audit, when the operation level is not Mileage after upper-casing
                // and trimming, the panel flag is set, and the scan-link setting is "Y".
                if (!isErrorCorr
                    && !StringUtil.equalsIgnoreCaseOr(webContext.OperationLevel.ToUpper().Trim(), new[] { Constants.ErrorCorrectionModule.Mileage })
                    && ((!isErrorCorr || isErrorDo) && !isAudit && Model.IsDocumentPanelVisible && StringUtil.equalsIgnoreCase(Constants.IrpSettings.IsDisplayDocumentScanLink, "Y")))
                {
                    // Written out as the hidden isAnyDoc field. It becomes "true" when the status
                    // begins with "O" or documents exist, and setLinkOnAdd shows the scan link for
                    // open supplements only in that case.
                    string isAnyDoc = "false";
                    // Always true inside this block, since the outer condition requires the same
                    // setting. The scan choice therefore turns only on updateByWebService: a plain
                    // scan link when documents are not updated by web service, three radios when
                    // they are.
                    bool displayScanLink = StringUtil.equalsIgnoreCase(Constants.IrpSettings.IsDisplayDocumentScanLink, "Y");
                    bool updateByWebService = StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsUpdateDocumentByWebService, "Y");
                    bool hasDocuments = Model.documents != null && Model.documents.Count > 0;
                    WriteLiteral("<div id=\"DocSection\">\r\n<div class=\"box-wrapper\">\r\n<div class=\"box-title\">\r\n<h4>");
                    Write(AppResources.hdrDocumentCollection);
                    WriteLiteral("</h4>\r\n");
                    if (displayScanLink && !updateByWebService)
                    {
                        WriteLiteral("<a id=\"scanDocumentLink\" href='javascript:getQueryStringForDMS(\"scan\");'>");
                        Write(AppResources.lblScanDocuments);
                        WriteLiteral("</a>\r\n");
                    }
                    WriteLiteral("</div>\r\n");
                    if (Model.SupplementStatus.StartsWith("O") || hasDocuments)
                    {
                        isAnyDoc = "true";
                        WriteLiteral("<div class=\"box-content\">\r\n<div class=\"row\" id=\"scanDocumentLink\">\r\n");
                        if (displayScanLink && updateByWebService)
                        {
                            WriteLiteral("<div class=\"col-12 marginBottom_12p AlignCenter elreria-radios-center\">\r\n<div class=\"elreria-radios\">\r\n");
                            // Three scanDocumentNowOrLater radios with the values Y, L and N, each
                            // using its label resource text as its id. Changing a form status
                            // dropdown to C checks the Y radio through the script.
                            WriteScanRadio("Y", AppResources.labelDocumentScanNow);
                            WriteScanRadio("L", AppResources.labelDocumentScanLater);
                            WriteScanRadio("N", AppResources.labelDocumentScanNotRequired);
                            WriteLiteral("</div>\r\n</div>\r\n");
                        }
                        WriteLiteral("</div>\r\n</div>\r\n");
                    }
                    WriteLiteral("\r\n");
                    // The scan choice is also written as a hidden field, next to the isAnyDoc
                    // flag.
                    Write(Html.HiddenFor(m => m.scanDocumentNowOrLater));
                    Write(Html.cHidden("isAnyDoc", isAnyDoc));
                    WriteLiteral("\r\n<div class=\"box-content\">\r\n<div class=\"row\">\r\n");
                    // One status dropdown per form, 1 to 4. A view link and the hidden reference
                    // number follow only when that form's document number is not empty.
                    WriteDocumentStatus(m => m.Form1Status, AppResources.lblForm1, Model.Form1DocNbr, Model.Form1DocRefNbr, m => m.Form1DocRefNbr);
                    WriteDocumentStatus(m => m.Form2Status, AppResources.lblForm2, Model.Form2DocNbr, Model.Form2DocRefNbr, m => m.Form2DocRefNbr);
                    WriteDocumentStatus(m => m.Form3Status, AppResources.lblForm3, Model.Form3DocNbr, Model.Form3DocRefNbr, m => m.Form3DocRefNbr);
                    WriteDocumentStatus(m => m.Form4Status, AppResources.lblForm4, Model.Form4DocNbr, Model.Form4DocRefNbr, m => m.Form4DocRefNbr);
                    WriteLiteral("</div>\r\n</div>\r\n");

                    if (Model.SupplementStatus.StartsWith("O") || hasDocuments)
                    {
                        WriteLiteral("<div class=\"box-title\">\r\n<h4>");
                        Write(AppResources.lblSupportingDocument);
                        WriteLiteral("</h4>\r\n</div>\r\n");
                    }
                    WriteLiteral("\r\n");
                    // Adding supporting documents is offered only for open supplements, meaning a
                    // status beginning with "O". The delete column in the table below follows the
                    // same rule.
                    if (Model.SupplementStatus.StartsWith("O"))
                    {
                        WriteLiteral("<div class=\"box-content\">\r\n<div class=\"row\">\r\n" + FieldColumn + "<div class=\"input-box\">\r\n");
                        var supportingDocumentAttributes = new Dictionary<string, object>
                        {
                            { "title", AppResources.lblSupDocument },
                            { "aria-label", "Search" }
                        };
                        Write(Html.DropDownListFor(m => m.selecteddoc, Model.DocumentList, (object)supportingDocumentAttributes));
                        WriteLiteral("\r\n</div>\r\n</div>\r\n" + FieldColumn + "<div class=\"input-label\">\r\n");
                        Write(Html.cButton(Buttons.Add, "setLinkOnAdd", false, new { @class = "cancel" }, HelpModule.None));
                        WriteLiteral("\r\n</div>\r\n</div>\r\n</div>\r\n</div>\r\n");
                    }
                    if (hasDocuments)
                    {
                        WriteLiteral("<div class=\"box-content\">\r\n<div class=\"scroll-table-container\">\r\n<table id=\"tblSupportingDoc\" class=\"table dataTable table-bordered\" aria-describedby=\"tblSupportingDoc\">\r\n<thead>\r\n<tr>\r\n<th>\r\n");
                        // Header labels take their metadata from documents[0] expressions.
                        // hasDocuments ensures the list has at least one entry here.
                        Write(Html.cLabelFor(m => m.documents[0].DocumentDesc, AppResources.lblDocument_S));
                        WriteLiteral("\r\n</th>\r\n<th> ");
                        Write(Html.cLabelFor(m => m.documents[0].Status, AppResources.lblStatus));
                        WriteLiteral("</th>\r\n<th> ");
                        Write(Html.cLabelFor(m => m.documents[0].DocumentRefNo, AppResources.lblViewDocs));
                        WriteLiteral("</th>\r\n");
                        if (Model.SupplementStatus.StartsWith("O"))
                        {
                            WriteLiteral("<th><span class=\"visually-hidden\">Blank Heading</span></th>\r\n");
                        }
                        WriteLiteral("</tr>\r\n</thead>\r\n<tbody>\r\n");
                        for (int i = 0; i < Model.documents.Count; i++)
                        {
                            var document = Model.documents[i];
                            WriteLiteral("<tr>\r\n<td>\r\n");
                            Write(Html.cLabelFor(m => m.documents[i].DocumentCode, document.DocumentCode));
                            WriteLiteral(" - ");
                            Write(Html.cLabelFor(m => m.documents[i].DocumentDesc, document.DocumentDesc));
                            Write(Html.HiddenFor(m => m.documents[i].DocNo));
                            Write(Html.HiddenFor(m => m.documents[i].DocumentDesc));
                            Write(Html.HiddenFor(m => m.documents[i].DocumentCode));
                            WriteLiteral("\r\n</td>\r\n<td>\r\n");
                            // Each row's dropdown carries data-doc-type with the document code.
                            // Its class documentStatusDd differs from documentStatus, so the
                            // script's handler that checks the Y scan radio reacts only to the
                            // four form dropdowns. The dropdown is disabled when the status begins
                            // with "I".
                            IDictionary<string, object> statusAttributes = new Dictionary<string, object>();
                            statusAttributes.Add("data-doc-type", document.DocumentCode);
                            statusAttributes.Add("class", " documentStatusDd");
                            if (Model.SupplementStatus.StartsWith("I"))
                            {
                                statusAttributes.Add("disabled", "disabled");
                            }
                            Write(Html.cDropDownListFor(m => m.documents[i].Status, new SelectList(Model.DocumentStatus, "Value", "Text", document.Status), statusAttributes));
                            WriteLiteral("\r\n</td>\r\n<td>\r\n");
                            // A link is written only for a reference that is not null, empty or
                            // "0".
                            if (document.DocumentRefNo != null && document.DocumentRefNo != "" && document.DocumentRefNo != "0")
                            {
                                WriteDocumentLink(document.DocumentRefNo);
                                Write(Html.cHiddenFor(m => m.documents[i].DocumentRefNo));
                            }
                            WriteLiteral("</td>\r\n");
                            if (Model.SupplementStatus.StartsWith("O"))
                            {
                                // Delete calls formGridSubmit with GridSelect and the row index i,
                                // so the row is identified by its position in Model.documents.
                                WriteLiteral("<td>\r\n<a title=\"Delete\" class=\"btn btn-sm btn-outline btn-success grid-icon\" id=\"lnkGridSelect\" href=\"javascript:formGridSubmit(null,'GridSelect','',");
                                Write(i);
                                WriteLiteral(",'',document.getElementsByTagName('form')[0]);\"><i class=\"fa fa-trash\"></i></a>\r\n</td>\r\n");
                            }
                            WriteLiteral("</tr>\r\n");
                        }
                        WriteLiteral("</tbody>\r\n</table>\r\n</div>\r\n</div>\r\n");
                    }
                    WriteLiteral("</div>\r\n</div>\r\n");
                }

                // Delivery box. The main fax box starts visible, while email and printer start
                // hidden. On load, EmailFaxPrinterChange applies the selected delivery type, and
                // DefaultPrinterList fills the printer dropdown.
                WriteLiteral("<div class=\"box-wrapper\">\r\n<div class=\"box-title\">\r\n<h4>");
                Write(AppResources.hdrDeliveryDetails);
                WriteLiteral("</h4>\r\n</div>\r\n<div class=\"box-content\">\r\n<div class=\"row\">\r\n" + FieldColumn + "<div class=\"input-label\">\r\n");
                Write(Html.cLabelFor(m => m.selectEDC, AppResources.lblElectronicDeliveryType));
                WriteLiteral("\r\n</div>\r\n<div class=\"input-box\">\r\n");
                Write(Html.cDropDownListFor(m => m.selectEDC, Model.EDC));
                WriteLiteral("\r\n</div>\r\n<div class=\"input-box btn-top-pad\">\r\n");
                Write(Html.cDropDownListFor(m => m.Prinnter, DefaultPrinterList(webContext), new { style = "display: none", title = AppResources.lblDefaultPrinter }));
                WriteLiteral("\r\n");
                Write(Html.cTextBoxFor(m => m.Fax, DeliveryAttributes("display: block", AppResources.lblFax, AppResources.lblFax)));
                WriteLiteral("\r\n");
                Write(Html.cTextBoxFor(m => m.Email, DeliveryAttributes("display: none", AppResources.lblEmail, AppResources.lblEmailHintText)));
                WriteLiteral("\r\n</div>\r\n</div>\r\n" + FieldColumn + "</div>\r\n");
                // Invoice report type is offered outside REI, error correction and audit.
                if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new[] { "REI" }) && !isErrorCorr && !isAudit)
                {
                    WriteField(Html.cLabelFor(m => m.selectedInvReport, AppResources.lblInvoiceReportType), Html.cDropDownListFor(m => m.selectedInvReport, Model.InvReportTypesList));
                }
                // A second delivery choice for the 30-day tear. It appears when the status begins
                // with "I", the model flag is set and the TA-from-invoice setting is on. Its boxes
                // all start hidden, and emailFaXPrinter manages them.
                if (Model.SupplementStatus.StartsWith("I") && Model.IsSelectEDC30daysTearVisible && Constants.IsTAGenerateFromInvoice)
                {
                    WriteField(Html.cLabelFor(m => m.selectEDC30daysTear, AppResources.lbl30DaysTearElcDel), Html.cDropDownListFor(m => m.selectEDC30daysTear, Model.EDC));
                    WriteLiteral(FieldColumn + "<div class=\"input-box btn-top-pad\">\r\n");
                    Write(Html.cDropDownListFor(m => m.TAPrinnter, DefaultPrinterList(webContext), new { style = "display: none", title = AppResources.lblDefaultPrinter }));
                    WriteLiteral("\r\n");
                    Write(Html.cTextBoxFor(m => m.TAfax, DeliveryAttributes("display: none", AppResources.lblFax, AppResources.lblFax)));
                    WriteLiteral("\r\n");
                    Write(Html.cTextBoxFor(m => m.TAEmail, DeliveryAttributes("display: none", AppResources.lblEmail, AppResources.lblEmailHintText)));
                    WriteLiteral("\r\n</div>\r\n</div>\r\n");
                }
                WriteLiteral("</div>\r\n</div>\r\n</div>\r\n</div>\r\n\r\n<div>\r\n");

                // A manual adjustment exists when the base-jurisdiction adjustment converts to a
                // non-zero decimal, or when the mailing-fee adjustment has a non-zero value.
                // "0.00" with no mailing adjustment gives false; "12.50" gives true. The result
                // decides whether INVMA comments appear.
                bool hasManualAdjustment = (Model.ManualAdjBaseJur != null && StringUtil.ConvertToDecimal(Model.ManualAdjBaseJur) != decimal.Zero)
                    || (Model.AdjustMailingFee.HasValue && Model.AdjustMailingFee.Value != decimal.Zero);
                bool commentVisible = ((BaseViewModel)Model).commentVisible;
                // Open supplements get comment components 1 to 4 with types INV, INVMA, INVCH and
                // INVFO. Each passes its existing comments when there are any, and otherwise only
                // the visibility flag. With no commentsVM1 at all, the INV component receives
                // neither.
                if (Model.SupplementStatus.StartsWith("O"))
                {
                    if (Model.commentsVM1 != null)
                    {
                        if (Model.commentsVM1.CommentList.Count() > 0)
                        {
                            Write(await InvokeComments(1, Model.commentsVM1, "INV"));
                        }
                        else
                        {
                            Write(await InvokeComments(1, "INV", commentVisible));
                        }
                    }
                    else
                    {
                        Write(await InvokeComments(1, "INV"));
                    }
                    if (hasManualAdjustment)
                    {
                        if (Model.commentsVM2 != null && Model.commentsVM2.CommentList.Count() > 0)
                        {
                            Write(await InvokeComments(2, Model.commentsVM2, "INVMA"));
                        }
                        else
                        {
                            Write(await InvokeComments(2, "INVMA", commentVisible));
                        }
                    }
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new[] { "EOD", "EOU" }))
                    {
                        if (Model.commentsVM4 != null && Model.commentsVM4.CommentList.Count() > 0)
                        {
                            Write(await InvokeComments(4, Model.commentsVM4, "INVCH"));
                        }
                        else
                        {
                            Write(await InvokeComments(4, "INVCH", commentVisible));
                        }
                    }
                    if (webContext.IsInternal)
                    {
                        // INVFO comments sit in a div that starts hidden. feeOverrideReasonDisplay
                        // shows it when a fee is being waived.
                        WriteLiteral("<div id=\"feeOvrRsn\" style=\"display:none\">\r\n");
                        if (Model.commentsVM3 != null && Model.commentsVM3.CommentList.Count() > 0)
                        {
                            Write(await InvokeComments(3, Model.commentsVM3, "INVFO"));
                        }
                        else
                        {
                            Write(await InvokeComments(3, "INVFO", commentVisible));
                        }
                        WriteLiteral("</div>\r\n");
                    }
                }
                else
                {
                    // Other statuses show existing comments through the CommentVM partial, setting
                    // each view model's index first. A new INVMA entry component is offered only
                    // to internal users when a manual adjustment exists but has no comments.
                    if (HasComments(Model.commentsVM1))
                    {
                        Model.commentsVM1.index = "1";
                        await Html.RenderPartialAsync("~/Views/Shared/PartialView/CommentVM.cshtml", Model.commentsVM1);
                    }
                    if (hasManualAdjustment)
                    {
                        if (HasComments(Model.commentsVM2))
                        {
                            WriteLiteral("<br />\r\n");
                            Model.commentsVM2.index = "2";
                            await Html.RenderPartialAsync("~/Views/Shared/PartialView/CommentVM.cshtml", Model.commentsVM2);
                        }
                        else if (webContext.IsInternal)
                        {
                            Write(await InvokeComments(2, "INVMA", commentVisible));
                        }
                    }
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new[] { "EOD", "EOU" }) && HasComments(Model.commentsVM4))
                    {
                        WriteLiteral("<br />\r\n");
                        Model.commentsVM4.index = "4";
                        await Html.RenderPartialAsync("~/Views/Shared/PartialView/CommentVM.cshtml", Model.commentsVM4);
                    }
                    if (HasComments(Model.commentsVM3))
                    {
                        WriteLiteral("<br />\r\n");
                        Model.commentsVM3.index = "3";
                        await Html.RenderPartialAsync("~/Views/Shared/PartialView/CommentVM.cshtml", Model.commentsVM3);
                    }
                    if (webContext.IsInternal)
                    {
                        WriteLiteral("<div id=\"feeOvrRsn\" style=\"display:none\">\r\n");
                        // The entry component appears only when no INVFO comments exist, since
                        // existing ones were already shown above. The div starts hidden, as in the
                        // open case.
                        if (!(Model.commentsVM3 != null && Model.commentsVM3.CommentList.Count() > 0))
                        {
                            Write(await InvokeComments(3, "INVFO", commentVisible));
                        }
                        WriteLiteral("</div>\r\n");
                    }
                }
                // Button bar. Continue, Previous and Help are written in every case; the other
                // buttons depend on role, function and status.
                WriteLiteral("</div>\r\n\r\n<div class=\"bottom-button\">\r\n<ul>\r\n<li>");
                Write(Html.cButton(Buttons.Continue));
                WriteLiteral("</li>\r\n");
                if (webContext.IsInternal && !isErrorCorr)
                {
                    WriteLiteral("<li>");
                    // Reprint is for internal users outside error correction, and is disabled
                    // while the status begins with "O".
                    Write(Html.cButton(Buttons.Reprint, Model.SupplementStatus.StartsWith("O") ? new { disabled = "disabled" } : null));
                    WriteLiteral("</li>\r\n");
                }
                // Save and Quit appears only in audit on an "I" status with the model flag set.
                // Its click first runs giveAlertMessageForSaveandQuit, which asks for
                // confirmation.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AUD") && Model.SupplementStatus.StartsWith("I") && Model.IsSaveQuitVisible)
                {
                    WriteLiteral("<li>");
                    Write(Html.cButton(Buttons.SaveAndQuit, "if(!giveAlertMessageForSaveandQuit()) return false", false));
                    WriteLiteral("</li>\r\n");
                }
                // REI shows Reinstate, disabled on an "I" status, in place of the cancel-bill
                // button. Otherwise cancel bill, or its confirm version when isConfirmCancel is
                // set, needs an "I" status and the model flag.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new[] { "REI" }))
                {
                    WriteLiteral("<li>");
                    Write(Html.cButton(Buttons.Reinstate, Model.SupplementStatus.StartsWith("I") ? new { disabled = "disabled" } : null));
                    WriteLiteral("</li>\r\n");
                }
                else if (Model.SupplementStatus.StartsWith("I") && Model.IsCancelBillVisible)
                {
                    WriteLiteral("<li>");
                    Write(Html.cButton(Model.isConfirmCancel ? Buttons.ConfirmCancelBill : Buttons.CancelBill, Model.SupplementStatus.StartsWith("O") ? new { disabled = "disabled" } : null));
                    WriteLiteral("</li>\r\n");
                }
                WriteLiteral("\r\n<li>");
                Write(Html.cButton(Buttons.Previous));
                WriteLiteral("</li>\r\n");
                // Quit is left out in audit on an "I" status. There, Save and Quit is the exit
                // when its flag is set.
                if (!(StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AUD") && Model.SupplementStatus.StartsWith("I")))
                {
                    WriteLiteral("<li>");
                    Write(Html.cButton(Buttons.Quit, "if(!giveAlertMessageForQuit()) return false", false));
                    WriteLiteral("</li>\r\n");
                }
                WriteLiteral("<li>");
                Write(Html.cButton(Buttons.Help, HelpModule.Billing));
                WriteLiteral("</li>\r\n");
                // Fee-notice link for audit-function users in the audit or admin roles on an "I"
                // status. GenReport posts to the invoice-script action and runs the script it
                // returns.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AUD") && showInvoiceLink && Model.SupplementStatus.StartsWith("I"))
                {
                    WriteLiteral("<li>\r\n&nbsp;<a href=\"javascript:void(0);\" style=\"text-decoration:underline;\" onclick=\"GenReport('../RegAfterBillingInvoiceScript')\">");
                    Write(AppResources.lblViewFeeNotice);
                    WriteLiteral("</a>&nbsp;\r\n</li>\r\n");
                }
                WriteLiteral("</ul>\r\n</div>\r\n\r\n</div>\r\n");

                // The script is written after all markup, so the ids it embeds already exist, and
                // it is still inside the form block.
                WriteScript(webContext, isAudit);

                // External users cannot change waive checkboxes: after rendering, every checkbox
                // whose id contains Waive is disabled.
                if (!webContext.IsInternal)
                {
                    WriteLiteral(@"        <script>
            disableControlByElement($('input:checkbox[id*=""Waive""]'));
        </script>
");
                }
                // Two versions of Feescalculate, chosen by the same test as isReadOnly in the
                // miscellaneous table. Both sum into the miscellaneousfees label with two
                // decimals, one from FeesAmount_ spans and the other from text inputs named
                // .FeeAmount. The ready handler in WriteScript calls this function; that works
                // because jQuery ready callbacks run after this later script block has executed.
                if (Model.SupplementStatus.StartsWith("I") || !webContext.IsInternal)
                {
                    WriteLiteral(@"        <script>
            function Feescalculate() {
                var denTotal = $('span[id*=""FeesAmount_""]');
                var total = 0.00;
                $.each(denTotal, function () {
                    total += Number(this.innerText);
                });
                $(""[name='miscellaneousfees']"").text(total.toFixed(2));
            }
        </script>
");
                }
                else
                {
                    WriteLiteral(@"        <script>
            function Feescalculate() {
                var denTotal = $('input:text[name*="".FeeAmount""]');
                var total = 0.00;
                $.each(denTotal, function () {
                    total += Number($(this).val());
                });
                $(""[name='miscellaneousfees']"").text(total.toFixed(2));
            }
        </script>
");
                }
            }
            WriteLiteral("\r\n");
        }

        /// <summary>
        /// Emits the page's main inline script. Ids come from model expressions through Html.cIdFor
        /// or Html.IdFor, so renaming a property changes the markup and the selectors together.
        /// isAudit only adds the initial multiple-invoice toggle.
        /// </summary>
        private void WriteScript(WebSessionContext webContext, bool isAudit)
        {
            // Ids are computed once and reused across several script functions.
            string chk30daysTearId = Html.cIdFor(m => m.Chk30daysTear);
            string noOfDaysTearId = Html.cIdFor(m => m.NoOfdaysTear);
            string chargeAssessmentId = Html.cIdFor(m => m.ChargeAssessment);
            string chargeAssessmentPercentageId = Html.cIdFor(m => m.ChargeAssessmentPercentage);
            string mailingFeeId = Html.cIdFor(m => m.MailingFee);
            string adjustMailingFeeId = Html.cIdFor(m => m.AdjustMailingFee);

            // The ready handler runs in this order: tear state, TA delivery visibility without
            // touching values, main delivery visibility with values filled, charge-assessment
            // state, fee total, then the fleet-type boxes.
            WriteLiteral(@"    <script type=""text/javascript"">
            $(document).ready(function () {

                $('#");
            Write(chk30daysTearId);
            WriteLiteral(@"').change(function () {
                    setTear();
                });

                hideUnnecessaryFieldforWY();
                setTear();
                emailFaXPrinter(false);
                EmailFaxPrinterChange(true);
                enableDisableChargeAssessment();
                Feescalculate();
                OnChange_Flttype();
            });

            function OnChange_Flttype() {
                var flttype = $('#FleetType').val().split(""-"");
                disableControlByElement(document.getElementById('permanentexp'));
                disableControlByElement(document.getElementById('regblank'));
                if ($.trim(flttype[0]) == '");
            // The part of the fleet type value before the first "-", trimmed, is compared with the
            // permanent-trailer and logo fleet constants. A value like "<code> - <text>" compares
            // "<code>". A match shows the static Permanent and blank boxes instead of the
            // expiration and registration month inputs.
            Write(Constants.CMVFleetTypes.Permanent_Trailer_Fleet);
            WriteLiteral("' || $.trim(flttype[0]) == '");
            Write(Constants.CMVFleetTypes.Logo_Fleet_Type);
            // The vehicle-count handler sets a row amount to rate times count, or to 0.00 when the
            // rate is not a number, and adjusts the footer total by removing the old amount and
            // adding the new one. The amount handler re-sums every amount box and turns an empty
            // box into "0" after summing, so an empty box adds nothing. DataTables is applied to
            // each fee table with paging, sorting, filtering and info off.
            WriteLiteral(@"') {
                    $(""#divpermanentexp"").show();
                    $(""#divother"").hide();
                    $(""#divregblank"").show();
                    $(""#divregmonth"").hide();
                }
                else {

                    $(""#divpermanentexp"").hide();
                    $(""#divother"").show();
                    $(""#divregblank"").hide();
                    $(""#divregmonth"").show();
                }
            }

            $('#miscellaneousfeesTable input:text[name*="".Vehiclecount""]').bind('input', function () {
                var namePrefix = $(this).prop('name').substring(0, $(this).prop('name').indexOf('.'));
                var billAmt = $(this);
                var coin = $(this).closest(""td"").next().find('input:hidden[name=""fees""]').prev().text();
                var denTotal = $('input:text[name=""' + namePrefix + '.FeeAmount""]');
                var total = $('lable[name=""miscellaneousfees""]')

                total.val(total.text() - denTotal.val());
                if (coin === 0 || isNaN(coin)) {
                    denTotal.val((0).toFixed(2));
                    denTotal.prev().text((0).toFixed(2));
                    total.text((+total.val() + +denTotal.val()).toFixed(2));
                }
                else {
                    denTotal.val((coin * billAmt.val()).toFixed(2));
                    denTotal.prev().text((coin * billAmt.val()).toFixed(2));
                    total.text((+total.val() + +denTotal.val()).toFixed(2));
                }
            });
            $('#miscellaneousfeesTable input:text[name*="".FeeAmount""]').bind('input', function () {
                var namePrefix = $(this).prop('name').substring(0, $(this).prop('name').indexOf('.'));
                var denTotal = $('input:text[name*="".FeeAmount""]');
                var total = $('lable[name=""miscellaneousfees""]');
                var Totalmiscellaneousfees = 0;
                $.each(denTotal, function () {
                    Totalmiscellaneousfees += Number($(this).val());
                    if ($(this).val() == """") {
                        $(this).val(""0"");
                    }
                });
                total.text(Totalmiscellaneousfees.toFixed(2));
            });

            $('#feesTable').DataTable({
                ""bJQueryUI"": false,
                ""sPaginationType"": ""full_numbers"",
                ""bFilter"": false,
                ""bLengthChange"": false,
                ""bAutoWidth"": false,
                ""bFilter"": false,
                ""bServerSide"": false,
                ""bPaginate"": false,
                ""bSort"": false,
                ""bInfo"": false
            });
            $('#miscellaneousfeesTable').DataTable({
                ""bJQueryUI"": false,
                ""sPaginationType"": ""full_numbers"",
                ""bFilter"": false,
                ""bLengthChange"": false,
                ""bAutoWidth"": false,
                ""bFilter"": false,
                ""bServerSide"": false,
                ""bPaginate"": false,
                ""bSort"": false,
                ""bInfo"": false
            });

            $('#feesTableForForeignCurrenncy').DataTable({
                ""bJQueryUI"": false,
                ""sPaginationType"": ""full_numbers"",
                ""bFilter"": false,
                ""bLengthChange"": false,
                ""bAutoWidth"": false,
                ""bFilter"": false,
                ""bServerSide"": false,
                ""bPaginate"": false,
                ""bSort"": false,
                ""bInfo"": false
            });
            function hideUnnecessaryFieldforWY() {
                $('#divSpecialPermit').hide();
                $('#divErrSpecialPermit').hide();

            }

            function emailFaXPrinter(bool) {
                var selection = $(""#");
            // emailFaXPrinter works on the TA delivery controls. The tear delivery dropdown's
            // value picks which of TAEmail, TAfax and TAPrinnter show, and when called with true
            // it also refills them from the fleet's hidden email and fax.
            Write(Html.IdFor(m => m.selectEDC30daysTear));
            WriteLiteral(@""").val();
                var taEmailId = $(""#");
            Write(Html.IdFor(m => m.TAEmail));
            WriteLiteral(@""");
                var taFaxId = $(""#");
            Write(Html.IdFor(m => m.TAfax));
            WriteLiteral(@""");
                var Printer = $(""#");
            Write(Html.IdFor(m => m.TAPrinnter));
            WriteLiteral(@""");

                makeVisibleElectronicDdl(taEmailId, taFaxId, Printer, selection);
                if (bool) {
                    populateEmailIdandFax(taEmailId, taFaxId, Printer, selection);
                }
            }
            function giveAlertMessageForSaveandQuit() {
                validationOrFormSubmitFailed(this);
                var val = confirm(""Updates on this screen will be saved.  Are you sure you want to Save and Quit?"")
                if (!val)
                    ProgressBarUi.HideProgress();
                return val;
            }
            function setTear() {
                if ($('#");
            // When the tear box is checked and enabled, setTear enables the days field for
            // internal users, disables it for others, and fills it with the first configured day
            // count if it is empty. When the box is unchecked or missing, the field is disabled
            // and cleared. A checked but disabled box leaves the field as rendered.
            Write(chk30daysTearId);
            WriteLiteral(@"').is(':checked')) {
                    if (!$('#");
            Write(chk30daysTearId);
            WriteLiteral(@"').is(':disabled')) {
                        if ('");
            // The bool is written as "True" or "False", so comparing with 'True' selects internal
            // users.
            Write(webContext.IsInternal);
            WriteLiteral(@"' == 'True') {
                            enableControlByElement($('#");
            Write(noOfDaysTearId);
            WriteLiteral(@"'));
                        }
                        else {
                            disableControlByElement($('#");
            Write(noOfDaysTearId);
            WriteLiteral(@"'));
                        }
                        if ($('#");
            Write(noOfDaysTearId);
            WriteLiteral(@"').val() == """") {
                            var TANoOfDays = '");
            // Takes the first entry of the comma-separated TANoOfDays setting, so with "15,30" the
            // default is 15.
            Write(Constants.UtilSettings.TANoOfDays.Split(',')[0]);
            WriteLiteral(@"';
                            $('#");
            Write(noOfDaysTearId);
            WriteLiteral(@"').val(TANoOfDays);
                        }
                    }
                }
                else {
                    disableControlByElement($('#");
            Write(noOfDaysTearId);
            WriteLiteral(@"'));
                    $('#");
            Write(noOfDaysTearId);
            // Covers multipleToggleDisplay and a second ready block. That block applies DataTables
            // to the supporting-document table and attaches document-level click handlers for
            // waive checkboxes, waiver dropdowns and MailingFeeWaive, so they fire for any
            // matching element. It also sets the override-reason div once from the current state.
            WriteLiteral(@"').val('');
                }
            }
            function multipleToggleDisplay($obj) {
                var temp = $obj == null || $obj == undefined || $obj.length == 0 ? false : $obj.prop('checked');
                if (temp) {
                    if ($('#isMultipleInvoiceEnableYearLevel').length > 0) {
                        $('#isMultipleInvoiceEnableYearLevel').show();
                    }
                } else {
                    if ($('#isMultipleInvoiceEnableYearLevel').length > 0) {
                        $('#isMultipleInvoiceEnableYearLevel').hide();
                    }

                    var size = $(':checkbox[name*=""MultipleInvoiceYears""]').length;
                    for (var i = 0; i < size; i++) {
                        $(':checkbox[name=""MultipleInvoiceYears[' + i + '].IsSelected""]').prop('checked', false);
                    }
                }
            }

            $.when($.ready).then(function () {
                var supportingDoc = $(""#tblSupportingDoc"");
                if (supportingDoc) {
                    $(supportingDoc).DataTable(
                 {
                     ""bJQueryUI"": false,
                     ""sPaginationType"": ""full_numbers"",
                     ""bFilter"": false,
                     ""bLengthChange"": false,
                     ""bAutoWidth"": false,
                     ""bFilter"": false,
                     ""bServerSide"": false,
                     ""bPaginate"": false,
                     ""bSort"": false,
                     ""bInfo"": false
                 });
                }

                $(document).on(""click"", 'input:checkbox[name*=""Waive""]', feeOverrideReasonDisplay);
                $(document).on(""click"", 'select[name*=""WaiverReasonsSelect""]', feeOverrideReasonDisplay);
                $(document).on(""click"", 'input:checkbox[name=""MailingFeeWaive""]', AdjustMailingFee);
                feeOverrideReasonDisplay();
                if ($('#' + '");
            // The percentage starts disabled when the assessment box exists, is enabled, and is
            // unchecked.
            Write(chargeAssessmentId);
            WriteLiteral("').length > 0 && !$('#' + '");
            Write(chargeAssessmentId);
            WriteLiteral(@"')[0].disabled) {
                    if (!$('#' + '");
            Write(chargeAssessmentId);
            WriteLiteral(@"')[0].checked) {
                        $('#' + '");
            Write(chargeAssessmentPercentageId);
            WriteLiteral(@"')[0].disabled = true;
                    }
                }
                $('#' + '");
            // Changing the assessment box clears the percentage before re-evaluating, so no stale
            // percentage remains once the box is unchecked.
            Write(chargeAssessmentId);
            WriteLiteral(@"').on('change', function () {
                    $('#' + '");
            Write(chargeAssessmentPercentageId);
            WriteLiteral(@"').val('');
                    enableDisableChargeAssessment();
                });

                setLinkOnAdd();

");
            // In audit, the year panel is set from the MultipleInvoiceF box at load: an unchecked
            // box hides the panel and clears the year choices.
            if (isAudit)
            {
                WriteLiteral(" multipleToggleDisplay($(\":checkbox[name=MultipleInvoiceF]\")) ");
            }
            WriteLiteral(@"            });

            function setLinkOnAdd() {
                var suppStatus = $('#");
            // setLinkOnAdd hides #scanDocumentLink when the status contains INVOICE. When it
            // contains OPEN, the link shows only if isAnyDoc is "true", so a missing isAnyDoc
            // field also hides it. Any other status leaves the link as rendered.
            Write(Html.IdFor(m => m.SupplementStatus));
            WriteLiteral(@"').val().trim();
                var scanLink = $('#scanDocumentLink');
                if (suppStatus.indexOf(""INVOICE"") > -1) {
                    scanLink.hide();
                }
                else if (suppStatus.indexOf(""OPEN"") > -1) {
                    scanLink.show();
                    var isAntDoc = $('#isAnyDoc').val();
                    if (isAntDoc == ""true"") {
                        scanLink.show();
                    }
                    else {
                        scanLink.hide();
                    }
                }
            }

            function enableDisableChargeAssessment() {
                if ($('#' + '");
            // Re-evaluated on load and after every assessment change. Nothing happens when the
            // assessment box is absent or disabled.
            Write(chargeAssessmentId);
            WriteLiteral("').length > 0 && !$('#' + '");
            Write(chargeAssessmentId);
            WriteLiteral(@"')[0].disabled) {
                    if ($('#' + '");
            Write(chargeAssessmentId);
            WriteLiteral(@"')[0].checked) {
                        $('#' + '");
            Write(chargeAssessmentPercentageId);
            WriteLiteral(@"')[0].disabled = false;
                    }
                    else {
                        $('#' + '");
            Write(chargeAssessmentPercentageId);
            WriteLiteral(@"')[0].disabled = true;
                    }
                }
            }


        function feeOverrideReasonDisplay() {
            if ( '");
            // The MO flag is written as True or False. For MO, the reason div shows when any
            // waiver dropdown holds 'O', and nothing changes if there are no dropdowns. Elsewhere
            // it shows when any checkbox with Waive in its id is checked.
            Write(StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new[] { "MO" }));
            WriteLiteral(@"'  == 'True')
            {
                var overridedrp = $('select[id*=""WaiverReasonsSelect""]');
                if (overridedrp.length > 0) {
                    let isChecked = false
                    for (let i = 0; i < overridedrp.length; i++) {
                        if (overridedrp[i].value === 'O') {
                            isChecked = true;
                            break;
                        }
                    }
                    if (isChecked) {
                        $('#feeOvrRsn').show();
                    }
                    else {
                        $('#feeOvrRsn').hide();
                    }
                }
            }
            else {

                var overridechk = $('input:checkbox[id*=""Waive""]:checked');
                if (overridechk.length > 0) {
                        $('#feeOvrRsn').show();
                }
                else {
                    $('#feeOvrRsn').hide();
                }

            }
        }

        function AdjustMailingFee() {
            if ($('#");
            // When the waive box is checked and a mailing fee is present, the adjustment is set to
            // 0.00 and disabled. When unchecked, the adjustment is re-enabled only if the mailing
            // fee value compares above '0.00'. That comparison is between strings, so "5.00" and
            // "10.00" both count as above.
            Write(Html.cIdFor(m => m.MailingFeeWaive));
            WriteLiteral(@"').is(':checked')) {
                if ($('#");
            Write(mailingFeeId);
            WriteLiteral(@"').val() == '') {

                }
                else {
                    $('#");
            Write(adjustMailingFeeId);
            WriteLiteral(@"').val('0.00');
                    disableControlByElement($('#");
            Write(adjustMailingFeeId);
            WriteLiteral(@"'));
                }
            }
            else if ($('#");
            Write(mailingFeeId);
            WriteLiteral(@"').val() > '0.00') {
                enableControlByElement($('#");
            Write(adjustMailingFeeId);
            WriteLiteral(@"'));
            }
            else {
            }

        }

        $(""#");
            // Changing the tear delivery type or the main delivery type re-applies visibility and
            // refills the matching boxes.
            Write(Html.IdFor(m => m.selectEDC30daysTear));
            WriteLiteral(@""").change(function () {
            emailFaXPrinter(true);
        });
        $(""#");
            Write(Html.IdFor(m => m.selectEDC));
            WriteLiteral(@""").change(function () {
            EmailFaxPrinterChange(true);
        });
        function EmailFaxPrinterChange(bool) {
            var selection = $(""#");
            // EmailFaxPrinterChange does for the main selectEDC, Email, Fax and Prinnter controls
            // what emailFaXPrinter does for the TA ones.
            Write(Html.IdFor(m => m.selectEDC));
            WriteLiteral(@""").val();
            var EmailId = $(""#");
            Write(Html.IdFor(m => m.Email));
            WriteLiteral(@""");
            var FaxId = $(""#");
            Write(Html.IdFor(m => m.Fax));
            WriteLiteral(@""");
            var Printer = $(""#");
            Write(Html.IdFor(m => m.Prinnter));
            // makeVisibleElectronicDdl maps E to email, F to fax (widened to 200), P to printer,
            // and D or M to none. populateEmailIdandFax fills email for E or fax for F from the
            // fleet's hidden fields, clearing the other, and changes nothing for M.
            // getQueryStringForDMS sends its request (for scan, with doc-type:value pairs from
            // #DocSection selects) to the DMS link action, then runs the returned redirection
            // script or shows errors. GenReport allows one request at a time, resetting its
            // counter on success. A documentStatus dropdown set to 'C' checks the Y radio.
            WriteLiteral(@""");
            makeVisibleElectronicDdl(EmailId, FaxId, Printer, selection);
            if (bool) {
                populateEmailIdandFax(EmailId, FaxId, Printer, selection);
            }
        }


        function makeVisibleElectronicDdl(EmailId, FaxId, printer, selection) {
            if (selection != undefined) {

                if (selection === 'E') {
                    $(EmailId).show();
                    $(FaxId).hide();
                    $(printer).hide();
                }
                else if (selection === 'F') {
                    $(EmailId).hide();
                    $(FaxId).show();
                    $(printer).hide();
                    $(FaxId).parent().css(""display"", ""block"");
                    $(FaxId).css(""width"", ""200"");
                }
                else if (selection === 'D') {
                    $(EmailId).hide();
                    $(FaxId).hide();
                    $(printer).hide();
                }
                else if (selection === 'P') {
                    $(EmailId).hide();
                    $(FaxId).hide();
                    $(printer).show();
                }
                else if (selection === 'M') {
                    $(EmailId).hide();
                    $(FaxId).hide();
                    $(printer).hide();
                }
            }
        };

        function populateEmailIdandFax(EmailId, FaxId, printer, selection) {
            if (selection != undefined) {
                if (selection === 'E') {
                    $(EmailId).val($(""input[name='fleetEmailId'][type='hidden']"").val());
                    setDataInKendoMaskedTextbox($(FaxId), """");
                }
                else if (selection === 'F') {
                    $(EmailId).val("""");
                    setDataInKendoMaskedTextbox($(FaxId), $(""input[name='fleetFax'][type='hidden']"").val());
                }
                else if (selection === 'D') {
                    $(EmailId).val("""");
                    setDataInKendoMaskedTextbox($(FaxId), """");
                }
                else if (selection === 'P') {
                    $(EmailId).val("""");

                    setDataInKendoMaskedTextbox($(FaxId), """");
                }
            }
        };

        function getQueryStringForDMS(requestData) {
            var data = requestData.split('#');
            var documentDetails = """";

            if (data[0] == ""scan"") {
                for (var i = 0; i < 8; i++) {

                    let $selectElements = $('#DocSection').find('select');
                    for (let i = 0; i < $selectElements.length; i++) {
                        documentDetails += $($selectElements[i]).attr('data-doc-type') + ':' + $($selectElements[i]).val() + ';';
                    }

                    if (documentDetails == '') {
                        break;
                    }
                    else {
                        requestData += ""#"" + documentDetails;
                    }
                }
            }

            resetAjaxValidationSummary();
            $.get(""../DocumentTrackingFetchDmsLink"", { data: requestData })
                .done(function (data) {
                    if (data.RedirectionUrl !== '') {
                        eval(data.RedirectionUrl);
                    } else {
                        displayAjaxErrorMessages(data.Errors);
                    }
                })
                .fail(function (data) {
                    if (data.status != 401) {
                        alert(""Ajax Get Failed. "" + data.responseText)
                    }
                });
        }
        var invoiceLinkButtonClickOnBillingPage = 0;
        function GenReport(str) {
            if (invoiceLinkButtonClickOnBillingPage == 0) {
                invoiceLinkButtonClickOnBillingPage++;
                $.ajax({
                    url: str,
                    type: 'POST',
                    dataType: 'json',
                    success: function (data) {
                        eval(data);
                        invoiceLinkButtonClickOnBillingPage--;
                    },
                    invoiceLinkButtonClickOnBillingPage: function () {
                        alert(""Error"");
                    },
                    cache: false
        }).fail(function () { console.log('Error in RegAfterBillingInvoiceScript'); }).always();
            }
        }

        $('.documentStatus').change(function () {
            var docStatus = $(this).val();
            if (docStatus == 'C') {
                $('[name$=""scanDocumentNowOrLater""][value=""Y""]').prop('checked', true);
            }
        });

    </script>
");
        }

        /// <summary>
        /// Writes one labelled column: it opens FieldColumn, puts the label into input-label and
        /// the control into input-box, then closes all three divs. The arguments are
        /// already-rendered helper output and are written as given.
        /// </summary>
        private void WriteField(object label, object input)
        {
            WriteLiteral(FieldColumn + "<div class=\"input-label\">\r\n");
            Write(label);
            WriteLiteral("\r\n</div>\r\n<div class=\"input-box\">\r\n");
            Write(input);
            WriteLiteral("\r\n</div>\r\n</div>\r\n");
        }

        /// <summary>
        /// Writes a checkbox and its label in one column. Both are built from the same expression,
        /// so the label points at the box. A fresh attribute dictionary for each call lets the
        /// optional disabled flag apply to this box only.
        /// </summary>
        private void WriteCheckField(Expression<Func<BillingVM, bool>> expression, string labelText, bool disabled = false)
        {
            WriteLiteral(FieldColumn + "<div class=\"input-box labelCheckBox\">\r\n<div class=\"elreria-checkboxes__item\">\r\n");
            IDictionary<string, object> attributes = CheckBoxAttributes();
            if (disabled) attributes.Add("disabled", "disabled");
            Write(Html.cCheckBoxFor(expression, attributes));
            WriteLiteral("\r\n");
            Write(Html.cLabelFor(expression, labelText, CheckBoxLabelAttributes()));
            WriteLiteral("\r\n</div>\r\n</div>\r\n</div>\r\n");
        }

        /// <summary>
        /// Writes one scanDocumentNowOrLater radio with the given value. The id argument serves as
        /// the radio's id, as its label's for, and as the label text, so callers pass display text.
        /// Each radio gets a distinct id as long as the three texts differ.
        /// </summary>
        private void WriteScanRadio(string value, string id)
        {
            WriteLiteral("<div class=\"elreria-radios__item\">\r\n");
            IDictionary<string, object> radioAttributes = new Dictionary<string, object>
            {
                { "class", "elreria-radios__input" },
                { "id", id },
                { "aria-label", "Radio" }
            };
            Write(Html.cRadioButtonFor(m => m.scanDocumentNowOrLater, value, radioAttributes));
            WriteLiteral("\r\n");
            IDictionary<string, object> labelAttributes = new Dictionary<string, object>
            {
                { "class", "elreria-label elreria-radios__label" },
                { "for", id }
            };
            Write(Html.cLabelFor(m => m.scanDocumentNowOrLater, id, labelAttributes));
            WriteLiteral("\r\n</div>\r\n");
        }

        /// <summary>
        /// Writes the status dropdown for one form, filled from Model.DocumentStatus and given the
        /// documentStatus class the script watches. The view link and hidden reference are added
        /// when docNbr is not empty, while the link itself shows docRefNbr.
        /// </summary>
        private void WriteDocumentStatus(Expression<Func<BillingVM, string>> statusExpression, string labelText, string docNbr, string docRefNbr, Expression<Func<BillingVM, string>> docRefExpression)
        {
            WriteLiteral(FieldColumn + "<div class=\"input-label\">\r\n");
            Write(Html.cLabelFor(statusExpression, labelText));
            WriteLiteral("\r\n</div>\r\n<div class=\"input-box\">\r\n");
            IDictionary<string, object> statusAttributes = new Dictionary<string, object> { { "class", "wideText documentStatus" } };
            Write(Html.cDropDownListFor(statusExpression, Model.DocumentStatus, statusAttributes));
            WriteLiteral("\r\n");
            if (!StringUtil.equalsIgnoreCase(docNbr, string.Empty))
            {
                WriteDocumentLink(docRefNbr);
                Write(Html.cHiddenFor(docRefExpression));
            }
            WriteLiteral("</div>\r\n</div>\r\n");
        }

        /// <summary>
        /// Writes a link whose text is the document number and whose script call passes "view#"
        /// plus that number. getQueryStringForDMS appends select values only for scan requests, so
        /// a view request is sent unchanged.
        /// </summary>
        private void WriteDocumentLink(string docNumber)
        {
            WriteLiteral("<a href=\"javascript:getQueryStringForDMS('view#");
            Write(docNumber);
            WriteLiteral("');\">");
            Write(docNumber);
            WriteLiteral("</a>");
        }

        /// <summary>
        /// Splits the service's comma-separated printer names for the session location into items
        /// with equal text and value, so "P1,P2" gives two items. It is called separately for the
        /// main and the TA printer dropdowns, so the service is asked twice when both appear.
        /// </summary>
        private IEnumerable<SelectListItem> DefaultPrinterList(WebSessionContext webContext)
        {
            return _serviceUtil.DefaultPrinters(webContext.LocId).Split(',').ToList().Select(x => new SelectListItem { Text = x, Value = x });
        }

        /// <summary>
        /// All three overloads invoke the comments component with the Comment page id and the
        /// index. The anonymous object's property names become the component's arguments; this
        /// overload passes the existing comments.
        /// </summary>
        private Task<IHtmlContent> InvokeComments(int commentIndex, CommentsVM commentsVM, string commentType)
        {
            return Component.InvokeAsync(PVCommentsViewComponent.ComponentName, new { displayPage = DisplayPage.Comment, index = commentIndex, commentsVM, commentType });
        }

        /// <summary>
        /// Passes only the comment type and the visibility flag, for entering comments where none
        /// exist yet.
        /// </summary>
        private Task<IHtmlContent> InvokeComments(int commentIndex, string commentType, bool commentVisible)
        {
            return Component.InvokeAsync(PVCommentsViewComponent.ComponentName, new { displayPage = DisplayPage.Comment, index = commentIndex, commentType, commentVisible });
        }

        /// <summary>
        /// Passes neither existing comments nor a visibility flag; used when the open-status page
        /// has no commentsVM1.
        /// </summary>
        private Task<IHtmlContent> InvokeComments(int commentIndex, string commentType)
        {
            return Component.InvokeAsync(PVCommentsViewComponent.ComponentName, new { displayPage = DisplayPage.Comment, index = commentIndex, commentType });
        }

        /// <summary>
        /// True only for a non-null model with a non-null, non-empty list. The non-open branch
        /// relies on it, while the open branch tests the lists directly.
        /// </summary>
        private static bool HasComments(CommentsVM commentsVM)
        {
            return commentsVM != null && commentsVM.CommentList != null && commentsVM.CommentList.Count() > 0;
        }

        /// <summary>
        /// Each attribute factory returns a new dictionary on every call, so a caller that adds to
        /// one, as WriteCheckField does with disabled, changes no other control.
        /// </summary>
        private static IDictionary<string, object> WideTextAttributes()
        {
            return new Dictionary<string, object> { { "class", "wideText" } };
        }

        private static IDictionary<string, object> CheckBoxAttributes()
        {
            return new Dictionary<string, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } };
        }

        private static IDictionary<string, object> CheckBoxLabelAttributes()
        {
            return new Dictionary<string, object> { { "class", "elreria-checkboxes__label" } };
        }

        /// <summary>
        /// The waive checkbox gets the waive title and the aria label the caller chose for its row
        /// kind.
        /// </summary>
        private static IDictionary<string, object> WaiveAttributes(string ariaLabel)
        {
            return new Dictionary<string, object> { { "title", AppResources.lblWaive }, { "aria-label", ariaLabel } };
        }

        /// <summary>
        /// Delivery box attributes. The initial inline display style, title and placeholder vary
        /// per box, and the delivery scripts later override the display through show and hide.
        /// </summary>
        private static IDictionary<string, object> DeliveryAttributes(string style, string title, string placeholder)
        {
            return new Dictionary<string, object>
            {
                { "style", style },
                { "title", title },
                { "aria-label", "Search" },
                { "placeholder", placeholder }
            };
        }
    }
}
