/*
 * Renders a read-only details page for a supplement chosen for cancel-reinstatement. It shows
 * account, customer, fleet number, fleet expiration month and year, supplement number,
 * description, status and effective date, each as a label and value pair from
 * CancelReinstatementDetailsVM. ExecuteAsync sets the title and layout, then opens a POST form to
 * the supplement controller's ProcessRequest action. Inside that form it writes the shared hidden
 * fields, a validation summary, the hidden selectedString value, a page header view component, the
 * detail cards and Back and Cancel buttons. The Html, Component and other helper properties are
 * filled by Razor property injection before ExecuteAsync runs.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Supplement_CancelReinstatementDetails), @"mvc.1.0.view", @"/Views/Supplement/CancelReinstatementDetails.cshtml")]
// The details page is also returned as Supplement_CANCEL_REINSTATEMENT_DETAILS (the grid select of the cancel reinstatement search).
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Supplement_CancelReinstatementDetails), @"mvc.1.0.view", @"/Views/Supplement/Supplement_CANCEL_REINSTATEMENT_DETAILS.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Utility.Core;
    using Utility.Core.Extensions;
    using Utility.Core.Models;
    using Utility.Core.Models.Fleet;
    using Utility.Core.Models.Supplement;
    using Utility.Core.Util;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;
    using IRPMvc.Core.Controllers;

    #line hidden

    #nullable restore
    /// <summary>
    /// The Identifier metadata ties this page class to its view path so the runtime can look the
    /// page up by that path; CreateNewOnMetadataUpdate makes hot reload build a new type rather
    /// than patch this one in place.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Supplement/CancelReinstatementDetails.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Supplement_CancelReinstatementDetails : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Supplement.CancelReinstatementDetailsVM>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page top to bottom in one pass: literals and helper results are appended to
        /// the output in the order of these calls, so moving a Write moves its markup. The partial
        /// and the view component are awaited so their output lands before the literals that follow
        /// them.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Whitespace only; it becomes part of the page body and carries no markup.
            WriteLiteral("\r\n\r\n\r\n\r\n\r\n\r\n");

            // The title is built from two resource strings joined by " - ". ViewBag is backed by
            // the same ViewData the layout receives, so the layout can read it.
            ViewBag.Title = AppResources.hdrSupplementSearch + " - " + AppResources.lblDefaultTitleIRP;
            // The layout is applied only after ExecuteAsync finishes, so setting it here still
            // wraps everything written below.
            Layout = "~/Views/Shared/_IRPPageLayout.cshtml";

            // Stored in ViewBag for other views in this request to read; nothing in this page
            // reads it back.
            ViewBag.ViewPath = "~/views/supplement/CancelReinstatementDeltails.cshtml";

            WriteLiteral("\r\n");
#nullable restore
#line 28 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
 // The using block disposes the form at the closing brace near the end, which writes the closing
 // form tag. The hidden fields, the validation summary and both buttons must stay inside this
 // block to sit within the form. The displayPage route value goes into the action URL, so the post
 // reaches the details page's handler (as Page it was a query value the action never reads).
 using (Html.BeginForm("ProcessRequest", SupplementController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.CancelReinstatementDetails }, FormMethod.Post, new { id = "btn" + Buttons.cmdInquire }))
{
    // RenderPartialAsync writes straight to the page output, so it must be awaited before the next
    // Write to keep its markup in place. Because it sits inside the form, whatever inputs the
    // partial writes are posted with it.
    await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

#line default
#line hidden
#nullable disable
#nullable restore
#line 30 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
// Placed first in the form, so any messages it renders appear above the page header and the detail
// cards.
Write(Html.cValidationSummary(false));

#line default
#line hidden
#nullable disable
#nullable restore
#line 30 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                                                   // Empty statement; it writes nothing.
                                                   ;

#line default
#line hidden
#nullable disable
#nullable restore
#line 31 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
// selectedString is written through a hidden-field helper, while every field below goes through
// display helpers. This value, together with the partial's fields, is what the form carries on
// post.
Write(Html.cHiddenFor<CancelReinstatementDetailsVM, string>(m => m.selectedString));

#line default
#line hidden
#nullable disable
#nullable restore
#line 31 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                                                                                 ;

#line default
#line hidden
#nullable disable

            WriteLiteral("    ");
#nullable restore
#line 33 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
// The header comes from a view component and receives displayPage ViewSupplement, not
// CancelReinstatementDetails. Its PageHeaderModel sets PageDetail to the supplement heading and
// EntFun to the cancel-reinstatement heading, both taken from resources.
Write(await Component.InvokeAsync(IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.ViewSupplement, model = new PageHeaderModel() { PageDetail = AppResources.hdrSupplement, EntFun = AppResources.hdrCancelReinstatement } }));

#line default
#line hidden
#nullable disable

            // Opens mainDiv, the wrapper and the box-wrapper. These stay open until the literals
            // after the last detail field and after the buttons close them, so opening and closing
            // literals must be edited together.
            WriteLiteral(@"    <div class=""mainDiv"">
        <div class=""wrapper wrapper-content animated fadeInUp"">
            <div class=""box-wrapper view-screen"">
                <div class=""box-title"">
                    <h4>");
#nullable restore
#line 37 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                   // The card heading text comes from resources and is written between the h4 tags
                   // of the surrounding literals.
                   Write(AppResources.hdrSupplementDetails);

#line default
#line hidden
#nullable disable

            // Each field card uses grid columns: col-xl-3 spans 3 of 12, giving four cards per row
            // on extra-large screens, col-lg-4 gives three, and col-md-6 and col-sm-6 give two.
            // The nine cards therefore take three rows at xl, the last holding only the effective
            // date.
            WriteLiteral(@"</h4>
                </div>
                <div class=""box-content"">
                    <div class=""row"">
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">");
#nullable restore
#line 41 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                                               // The label text is the resource passed as the
                                               // second argument, not the property name; the lambda
                                               // binds the label to AccountNo on the model.
                                               Write(Html.cLabelForView<CancelReinstatementDetailsVM, string>(m => m.AccountNo, AppResources.lblAccountNo));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
#nullable restore
#line 42 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                                              // The value is read from Model.AccountNo through the
                                              // typed Html helper; every card below repeats this
                                              // label-then-value pattern.
                                              Write(Html.cDisplayForView<CancelReinstatementDetailsVM, string>(m => m.AccountNo));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
#nullable restore
#line 45 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                                               Write(Html.cLabelForView<CancelReinstatementDetailsVM, string>(m => m.CustomerName, AppResources.lblCustomerName));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
#nullable restore
#line 46 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                                              Write(Html.cDisplayForView<CancelReinstatementDetailsVM, string>(m => m.CustomerName));

#line default
#line hidden
#nullable disable

            // Two literal writes in a row produce the same output as one; the next card starts
            // with the second write.
            WriteLiteral("</div>\r\n                        </div>\r\n");
            WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
#nullable restore
#line 49 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                                               Write(Html.cLabelForView<CancelReinstatementDetailsVM, string>(m => m.FleetNbr, AppResources.lblFleetNo));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
#nullable restore
#line 50 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                                              Write(Html.cDisplayForView<CancelReinstatementDetailsVM, string>(m => m.FleetNbr));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\r\n                        </div>\r\n");
            WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
#nullable restore
#line 53 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                                               // Expiration month and year are shown as two
                                               // separate cards, each bound to its own string
                                               // property.
                                               Write(Html.cLabelForView<CancelReinstatementDetailsVM, string>(m => m.FleetExpMonth, AppResources.lblFleetExpirationMonth));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
#nullable restore
#line 54 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                                              Write(Html.cDisplayForView<CancelReinstatementDetailsVM, string>(m => m.FleetExpMonth));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\"> ");
#nullable restore
#line 57 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                                                Write(Html.cLabelForView<CancelReinstatementDetailsVM, string>(m => m.FleetExpYear, AppResources.lblFleetExpirationYear));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
#nullable restore
#line 58 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                                              Write(Html.cDisplayForView<CancelReinstatementDetailsVM, string>(m => m.FleetExpYear));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
#nullable restore
#line 61 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                                               // SupplementNo is displayed as a string, exactly as
                                               // the model supplies it.
                                               Write(Html.cLabelForView<CancelReinstatementDetailsVM, string>(m => m.SupplementNo, AppResources.lblSupplementNo));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
#nullable restore
#line 62 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                                              Write(Html.cDisplayForView<CancelReinstatementDetailsVM, string>(m => m.SupplementNo));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
#nullable restore
#line 65 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                                               // The label resource is lblSupplementDesc while the
                                               // property is SupplementType; renaming either side
                                               // needs the other checked too.
                                               Write(Html.cLabelForView<CancelReinstatementDetailsVM, string>(m => m.SupplementType, AppResources.lblSupplementDesc));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
#nullable restore
#line 66 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                                              Write(Html.cDisplayForView<CancelReinstatementDetailsVM, string>(m => m.SupplementType));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
#nullable restore
#line 69 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                                               // The status shown is whatever SupplementStatus
                                               // holds; this view does no mapping of status values.
                                               Write(Html.cLabelForView<CancelReinstatementDetailsVM, string>(m => m.SupplementStatus, AppResources.lblSupplementStatus));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
#nullable restore
#line 70 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                                              Write(Html.cDisplayForView<CancelReinstatementDetailsVM, string>(m => m.SupplementStatus));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
#nullable restore
#line 73 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                                               Write(Html.cLabelForView<CancelReinstatementDetailsVM, string>(m => m.EffectiveDate, AppResources.lblEffectiveDate));

#line default
#line hidden
#nullable disable

            WriteLiteral("</div>\r\n                            <div class=\"input-box\"> ");
#nullable restore
#line 74 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                                                // The helper is typed as string, so the effective
                                                // date appears exactly as the model formats it; this
                                                // view applies no date formatting.
                                                Write(Html.cDisplayForView<CancelReinstatementDetailsVM, string>(m => m.EffectiveDate));

#line default
#line hidden
#nullable disable

            // Closes the row, box-content, box-wrapper and wrapper divs, then opens the bottom
            // button list; mainDiv stays open until after the buttons.
            WriteLiteral("</div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div class=\"bottom-button\">\r\n            <ul>\r\n                <li> ");
#nullable restore
#line 81 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                // The Buttons constant picks which button is rendered; Back comes first in the
                // list.
                Write(Html.cButton(Buttons.cmdBack));

#line default
#line hidden
#nullable disable

            WriteLiteral("</li>\r\n                <li> ");
#nullable restore
#line 82 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
                // Cancel follows Back inside the same form, so any post it triggers goes to
                // ProcessRequest with the hidden values written above.
                Write(Html.cButton(Buttons.cmdCancel));

#line default
#line hidden
#nullable disable

            // Closes the list, the bottom-button div and mainDiv; the form's closing tag comes
            // only when the using block ends just after this.
            WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n    </div>\r\n");
#nullable restore
#line 85 "D:\IRP-master\IRpNewClone\IRPMvc.Core\Views\Supplement\CancelReinstatementDetails.cshtml"
}

#line default
#line hidden
#nullable disable

            // Written after the form has closed, so it sits outside the form.
            WriteLiteral("\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// These properties are set by the view activator before ExecuteAsync runs; the null!
        /// initializer only satisfies nullable analysis and is never the value seen during
        /// rendering.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHttpContextAccessor httpContextAccessor { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = null!;
        /// <summary>
        /// The page header at the top of the form is rendered through this helper.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = null!;
        /// <summary>
        /// Typed to CancelReinstatementDetailsVM, which lets the lambdas such as m =&gt;
        /// m.AccountNo bind against the model's properties.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<CancelReinstatementDetailsVM> Html { get; private set; } = null!;
    }
}
#pragma warning restore 1591
