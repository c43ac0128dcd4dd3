/*
 * Renders a read-only confirmation page for an installment payment from an InitPaymentVM model,
 * wrapped in a POST form that submits to the payment controller's ProcessRequest action.
 * ExecuteAsync reads the session context once and reuses it for three decisions: whether the
 * cancel-only invoice fields appear, whether the fee table gets a Waive column, and whether the
 * comments partial renders. Fee rows are written with position-indexed hidden inputs so the posted
 * form can rebuild FeeDetailRows, including rows that are never shown. The injected properties at
 * the bottom are set before ExecuteAsync runs, and Html and Component are used throughout the
 * markup.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Payment_InstallmentPaymentConfirm), @"mvc.1.0.view", @"/Views/Payment/INSTALLMENT_PAY.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::IRPMvc.Core;
    using IRPMvc.Core.Controllers;
    using IRPMvc.Core.Models;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Authorization;
    using GenServiceLayer.Standard.Interface;
    using System.Linq;
    using Utility.Standard.Util;
    using Utility.Standard.Resources;
    using Utility.Core;
    using Utility.Core.Extensions;
    using GenServiceLayer.Standard;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using IRPMvc.Core.Models;
    using Microsoft.AspNetCore.Http;
    using Utility.Core.Util;
    using Utility.Core.Models;
    using Utility.Standard.Util;
    using Utility.Standard.Resources;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using IRPMvc.Core.Models;
    using Microsoft.AspNetCore.Http;
    using Utility.Core.Util;
    using Utility.Core.Models;
    using Utility.Standard.Util;
    using Utility.Standard.Resources;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using IRPMvc.Core.Models;
    using Microsoft.AspNetCore.Http;
    using Utility.Core.Util;
    using Utility.Core.Models;
    using Utility.Standard.Util;
    using Utility.Standard.Resources;
    using IRPMvc.Core.Controllers;
    using IRPMvc.Core.Util;
    using GenServiceLayer.Standard;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using IRPMvc.Core.Models;
    using Microsoft.AspNetCore.Http;
    using Utility.Core.Util;
    using Utility.Core.Models;
    using Utility.Standard.Util;
    using Utility.Standard.Resources;
    /// <summary>
    /// Typed to InitPaymentVM, so every m =&gt; ... expression below resolves against that model.
    /// Each helper call then derives its input names and values from the expression path.
    /// </summary>
    internal sealed class Views_Payment_InstallmentPaymentConfirm : Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Payment.InitPaymentVM>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Runs top to bottom, appending literal markup and helper output to the response in order.
        /// The markup's nesting depends on this order, so moving a Write or WriteLiteral call moves
        /// that fragment in the page.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The page title joins a fixed prefix with the shared default title resource.
            ViewBag.Title = "Init Payment Confirm - " + Utility.Standard.Resources.AppResources.lblDefaultTitleIRP;
            Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
            // ViewBag.ViewPath is set alongside Title so the layout or shared partials can read
            // which view is being shown.
            ViewBag.ViewPath = "~/Views/Payment/InstallmentPaymentConfirm.cshtml";
            // The session context is fetched once here and reused for the IrpFunction check and
            // every IsInternal check below. All of these decisions therefore see the same snapshot
            // for the whole render.
            var webContext = httpContextAccessor.HttpContext.Session.GetSessionContext();
WriteLiteral("\r\n");
 // Posts to ProcessRequest with an action route value of DisplayPage.InstallmentPaymentConfirm.
 // The form id is "btn" followed by the string form of Buttons.PaymentConfirmNext. Everything down
 // to the script block is emitted inside this using block.
 using (Utility.Core.Extensions.MVCExtensions.BeginForm(Html, "ProcessRequest", PaymentController.ControllerName, new { action = Utility.Standard.Util.ControllerConstants.DisplayPage.InstallmentPaymentConfirm }, FormMethod.Post, new { id = "btn" + (Utility.Core.Util.Buttons.PaymentConfirmNext).ToString() }))
{
// The validation summary comes first in the form, so model-state errors appear above the header
// and the details.
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cValidationSummary(Html, false));
// RenderPartialAsync writes the shared hidden-field partial straight into the output at this
// point, rather than returning content to Write.
await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
WriteLiteral("    <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n        ");
// These three hidden inputs carry hfDepinvId, isCancelPayment and hfReceiptDate through the post,
// since none of them is shown on the page.
Write(Html.HiddenFor(m => m.hfDepinvId));
WriteLiteral("\r\n        ");
Write(Html.HiddenFor(m => m.isCancelPayment));
WriteLiteral("\r\n        ");
Write(Html.HiddenFor(m => m.hfReceiptDate));
WriteLiteral("\r\n");
// The header view component receives DisplayPage.InitPaymentConfirm as its page marker, plus a
// header model flagged as a view page with the payment-verification heading.
Write(await Component.InvokeAsync(IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.InitPaymentConfirm, model = new Utility.Core.Models.PageHeaderModel { PageDetail = AppResources.hdrPaymentVerification, isViewPage = true } }));
WriteLiteral("        ");
        // The partial path is built from the enum name, for example
        // "~/Views/Shared/PartialView/OverrideAccountStatus.cshtml". A null
        // overrideAuthenticatorVM is replaced with a new empty instance, so the partial always
        // receives a non-null model.
        Write(await Html.PartialAsync("~/Views/Shared/PartialView/" + Utility.Standard.Util.ControllerConstants.DisplayPage.OverrideAccountStatus.ToString() + ".cshtml", Model.overrideAuthenticatorVM != null ? Model.overrideAuthenticatorVM : new Utility.Core.Models.OverrideAuthenticatorVM()));
WriteLiteral(@"
        <div class=""box-wrapper view-screen"">
            <div class=""box-title"">
                <h4> ");
            // First box: the supplement and account details, shown read-only.
            Write(Utility.Standard.Resources.AppResources.hdrSupplementDetails);
            WriteLiteral(@"</h4>
            </div>
            <div class=""box-content"">
                <div class=""row"">
                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
            // Each field in this box follows the same pattern: a label from the generic helper
            // with a resource text, then a display-only value, inside one grid column. Columns
            // wrap by the responsive classes, not by explicit rows.
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.AccountNo, AppResources.lblAccountNo));
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
            Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.AccountNo));
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.FleetNbr, AppResources.lblFleetNo));
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
            Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.FleetNbr));
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.LegalName, AppResources.lblAccountName));
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
            Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.LegalName));
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.FltMonthYear, AppResources.lblExpirationMonthYear));
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
            Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.FltMonthYear));
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.SupplementNo, AppResources.lblSupplementNo));
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
            Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.SupplementNo));
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.DBAName, AppResources.lblDbaName));
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
            Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.DBAName));
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.CMVFleetType, AppResources.lblFleetType));
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
            Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.CMVFleetType ));
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.SupplementDesc, AppResources.lblSupplementDesc));
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
            Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.SupplementDesc));
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
            // Unlike its neighbours, this label is called without a resource text. Its caption
            // therefore depends on that helper overload rather than on a resource entry.
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.UsdotNbr));
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
            Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.UsdotNbr));
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.SupplementEffectiveDate, AppResources.lblSupplementEffectiveDate));
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
            Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.SupplementEffectiveDate));
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.SupplementStatus, AppResources.lblSupplementStatus));
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
            Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.SupplementStatus));
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
            // This invoice date and invoice number pair is shown for every function, including the
            // cancel case handled below.
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.InvoiceDate, AppResources.lblInvoiceDate));
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
            Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.InvoiceDate));
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.invoiceNbr, AppResources.lblInvoiceNo));
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
            Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.invoiceNbr));
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.EnterpriseEscrow, AppResources.lblEnterpriseEscrow));
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
            Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.EnterpriseEscrow));
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
            // The receipt date is displayed here and also posted through the hfReceiptDate hidden
            // field written earlier.
            Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.ReceiptDate, AppResources.lblPaymentReceiptDate));
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
            Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.ReceiptDate));
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n");
 // Case-insensitive match of the session's IrpFunction against "INSTALLMENT_CANCEL". Only then are
 // the two extra columns below added, between the receipt date and the installment plan number.
 if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction , "INSTALLMENT_CANCEL"))
{
WriteLiteral(@"                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.InvoiceDate, AppResources.lblInvoiceDate));
WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.InvoiceDate));
WriteLiteral(@"
                            </div>
                        </div>
");
WriteLiteral(@"                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
// InstinvoiceNbr reuses the same invoice-number caption as invoiceNbr. On the page, the two can
// only be told apart by their position.
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.InstinvoiceNbr, AppResources.lblInvoiceNo));
WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.InstinvoiceNbr));
WriteLiteral(@"
                            </div>
                        </div>
");
}
WriteLiteral(@"
                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
// The installment plan number is shown after the optional cancel fields, so it comes last in the
// details grid whichever branch ran.
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.InstallmentPlanNumber, AppResources.lblInstallment));
WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.InstallmentPlanNumber));
// Html.Hidden by name alone takes its value from model state or view data for the key "hfSuppFee".
// It carries that value through the post, since no display field shows it.
Write(Html.Hidden("hfSuppFee"));
WriteLiteral(@"
                        </div>
                    </div>
                </div>
            </div>
        </div>
       
        <div class=""box-wrapper view-screen"">
            <div class=""box-title"">
                <h4>");
            // The fees heading switches between the Canadian and US captions on a single
            // jurisdiction constant. The table body itself is the same for both.
            Write(Utility.Standard.Util.Constants.IsCanadianJurisdiction ? AppResources.lblCAFees : AppResources.lblUSFees);
            WriteLiteral(@"</h4>
            </div>
            <div class=""box-content"">
                <div class=""scroll-table-container"">
");
 // The table is emitted only when FeeDetailRows is non-null and has at least one entry. Otherwise
 // the scroll container is left empty, and the script's DataTable call on #feesTable matches no
 // element.
 if (Model.FeeDetailRows != null && Model.FeeDetailRows.Count > 0)
{
WriteLiteral(@"                        <table id=""feesTable"" class=""table dataTable table-bordered"">
                            <thead>
                                <tr>
                                    <th class=""hidden"">
                                        ");
            // The fee-code header cell is hidden, keeping a cell that holds each row's hidden flag
            // inputs while the visible columns stay description, amount and the optional waive
            // column.
            Write(AppResources.lblfeecode);
            WriteLiteral(@"
                                    </th>
                                    <th>
                                        ");
            Write(AppResources.lblFeeType);
            WriteLiteral(@"
                                    </th>
                                    <th>
                                        ");
            Write(AppResources.lblFeeAmtDoller);
            WriteLiteral("\r\n                                    </th>\r\n");
            // The Waive header appears only for internal users. Each row adds a matching Waive
            // cell under the same condition, so header and body column counts stay equal.
            if (webContext.IsInternal)
            {
            WriteLiteral(@"                                        <th>
                                            ");
            Write(AppResources.lblWaive);
            WriteLiteral("\r\n                                        </th>\r\n");
            }
WriteLiteral(@"                                </tr>
                            </thead>
                            <tbody>
");
                      
                            // Indexing by i lets each expression produce names such as
                            // FeeDetailRows[2].FeeCode for i = 2. Those names let the posted
                            // values bind back into the same list positions. Iterating with
                            // foreach would lose the index in the names.
                            for (int i = 0; i < Model.FeeDetailRows.Count; i++)
                            {
                                // There are three outcomes per row. A visible row that is not a
                                // footer row becomes a td row. A visible footer row becomes a th
                                // row. Any other row gets only hidden inputs. The comparison with
                                // true means any value that is not true takes the hidden-only
                                // branch.
                                if (Model.FeeDetailRows[i].VisibleF == true)
                                {
                                    if (!Model.FeeDetailRows[i].DisplayInFooter)
                                    {
WriteLiteral(@"                                    <tr>
                                        <td class=""hidden"">
                                            ");
// The three flags are posted back so the next request can rebuild the same branch choice for this
// row.
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].VisibleF));
WriteLiteral("\r\n                                            ");
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].isWaivable));
WriteLiteral("\r\n                                            ");
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].DisplayInFooter));
WriteLiteral(@"
                                        </td>
                                        <td>
                                            ");
// The description is written as text for display. The hidden input after it carries the same
// value, with FeeCode and GlCode, in the post.
Write(Model.FeeDetailRows[i].FeeDescription);
WriteLiteral("\r\n                                            ");
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].FeeDescription));
WriteLiteral("\r\n                                            ");
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].FeeCode));
WriteLiteral("\r\n                                            ");
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].GlCode));
WriteLiteral(@"
                                        </td>
                                        <td class=""rightAlignWithPadding"">
                                            ");
// The displayed amount is formatted with FEES_DISPLAY_FORMAT. The hidden FeeAmount and
// OriginalFeeAmount inputs carry the values as bound from the model, not the formatted text.
Write(Model.FeeDetailRows[i].FeeAmount.ToString(Utility.Standard.Util.Constants.FEES_DISPLAY_FORMAT));
WriteLiteral("\r\n                                            ");
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].FeeAmount));
WriteLiteral("\r\n                                            ");
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].OriginalFeeAmount));
WriteLiteral("\r\n                                        </td>\r\n");
if (webContext.IsInternal)
{
WriteLiteral("                                            <td>\r\n");
 // Non-waivable rows still get an empty td, which keeps the column aligned under the Waive header.
 // The checkbox is rendered disabled, and browsers do not submit disabled inputs, so WaiveF is
 // shown here only for reference.
 if (Model.FeeDetailRows[i].isWaivable)
{
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cCheckBoxFor(Html, m => m.FeeDetailRows[i].WaiveF, new Dictionary<string, object> { { "title", AppResources.lblWaive }, { "disabled", true }, { "aria-label", "Checkbox" } }));
}
WriteLiteral("                                            </td>\r\n");
}
WriteLiteral(@"
                                    </tr>
");
                              }
                                else
                                {
// Footer rows sit in tbody like any other row but use th cells, and the description is
// left-aligned with padding. This marks them as summary lines while keeping table order.
WriteLiteral(@"                                    <tr>
                                        <th class=""hidden"">
                                            ");
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].VisibleF));
WriteLiteral("\r\n                                            ");
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].isWaivable));
WriteLiteral("\r\n                                            ");
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].DisplayInFooter));
WriteLiteral(@"
                                        </th>
                                        <th class=""leftAlignWithPadding"">
                                            ");
Write(Model.FeeDetailRows[i].FeeDescription);
WriteLiteral("\r\n                                            ");
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].FeeDescription));
WriteLiteral("\r\n                                            ");
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].FeeCode));
WriteLiteral("\r\n                                            ");
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].GlCode));
WriteLiteral(@"
                                        </th>
                                        <th class=""rightAlignWithPadding"">
                                            ");
Write(Model.FeeDetailRows[i].FeeAmount.ToString(Utility.Standard.Util.Constants.FEES_DISPLAY_FORMAT));
WriteLiteral("\r\n                                            ");
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].FeeAmount));
WriteLiteral("\r\n                                            ");
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.FeeDetailRows[i].OriginalFeeAmount));
WriteLiteral("\r\n                                        </th>\r\n");
// The waive cell in footer rows is a td, not a th, under the same internal-user and isWaivable
// conditions as ordinary rows.
if (webContext.IsInternal)
{
WriteLiteral("                                            <td>\r\n");
 if (Model.FeeDetailRows[i].isWaivable)
{
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cCheckBoxFor(Html, m => m.FeeDetailRows[i].WaiveF, new Dictionary<string, object> { { "title", AppResources.lblWaive }, { "disabled", true }, { "aria-label", "Checkbox" } }));
}
WriteLiteral("                                            </td>\r\n");
}
WriteLiteral("\r\n                                    </tr>\r\n");

                                    }
                                }
                                else
                                {
// Rows that are not visible emit only these four hidden inputs, with no table row around them,
// directly inside tbody. Their GlCode and the three flags are not posted, so on binding those
// members keep whatever defaults the model gives them.
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html,m=>m.FeeDetailRows[i].FeeDescription));
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html,m=>m.FeeDetailRows[i].FeeCode));
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html,m=>m.FeeDetailRows[i].FeeAmount));
Write(Utility.Core.Util.WelvidexGenericHtmlHelper.cHiddenFor(Html,m=>m.FeeDetailRows[i].OriginalFeeAmount));

                                }
}
            WriteLiteral("                            </tbody>\r\n");
// The tfoot element is written empty. Footer-flagged rows are placed in tbody above instead.
WriteLiteral(@"                            <tfoot>
");
WriteLiteral("                            </tfoot>\r\n                        </table>\r\n");
}
WriteLiteral("                </div>\r\n            </div>\r\n        </div>\r\n\r\n");
 // Comments are rendered only for internal users, and only when commentsVM3 exists and its
 // CommentList has at least one entry.
 if (webContext.IsInternal)
{
 if (Model.commentsVM3 != null && Model.commentsVM3.CommentList.Count() > 0)
{
// The index is set to "3" on the model itself just before the partial renders, so the partial sees
// that value.
Model.commentsVM3.index = "3";
await Html.RenderPartialAsync("~/Views/Shared/PartialView/CommentVM.cshtml", Model.commentsVM3);
}
}
WriteLiteral(@"        <div class=""bottom-button"">
            <ul>
                <li>");
// Buttons render in the order Next, Back, Exit. Next uses the same Buttons.PaymentConfirmNext
// value that named the form id.
Write(WelvidexHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.PaymentConfirmNext));
WriteLiteral("</li>\r\n                <li>");
Write(WelvidexHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.PaymentConfirmBack));
WriteLiteral("</li>\r\n                <li>");
Write(WelvidexHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.Exit));
// On document ready the script focuses #btnProceed. It then turns #feesTable into a DataTable with
// paging, sorting, filtering, length change, auto width and info all switched off, so the plugin
// only restyles the table. The table rows stay exactly as rendered above.
WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n\r\n    </div>\r\n    <script type=\"text/javascript\">\r\n        $(function () {\r\n            $(\"#btnProceed\").focus();\r\n        });\r\n\r\n\r\n        $(\'#feesTable\').DataTable({\r\n            \"bJQueryUI\": false,\r\n            \"sPaginationType\": \"full_numbers\",\r\n            \"bFilter\": false,\r\n            \"bLengthChange\": false,\r\n            \"bAutoWidth\": false,\r\n            \"bFilter\": false,\r\n            \"bServerSide\": false,\r\n            \"bPaginate\": false,\r\n            \"bSort\": false,\r\n            \"bInfo\": false\r\n        });\r\n\r\n    </script>\r\n");
}
        }
        #pragma warning restore 1998
        /// <summary>
        /// This injected accessor supplies the HttpContext whose session ExecuteAsync reads at the
        /// start. It must be set before rendering begins.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        /// <summary>
        /// The Component helper is what invokes the page-header view component near the top of the
        /// form.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// The typed HTML helper resolves every m =&gt; ... expression in this view against
        /// InitPaymentVM to produce input names and values. This includes the indexed FeeDetailRows
        /// paths.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Payment.InitPaymentVM> Html { get; private set; }
    }
}
#pragma warning restore 1591
