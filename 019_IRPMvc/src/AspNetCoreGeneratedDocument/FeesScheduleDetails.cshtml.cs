/*
 * Renders a read-only detail screen for one FeesScheduleDetailsVM record inside a form that posts
 * to the fees schedule controller's ProcessRequest action. ExecuteAsync runs top to bottom. It
 * sets the title and view path in ViewBag, then picks either the full page layout or no layout,
 * depending on whether the request is AJAX. It then writes the validation summary and the shared
 * hidden-field partial, followed by label/value pairs built with cLabelForView and
 * cDisplayForView. When the model's isDisplayGrid flag is set, it adds a one-row table of
 * FeeRate1M through FeeRate12M. The injected properties must be set before ExecuteAsync runs,
 * because the method reads them without checks.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_FeesSchedule_FeesScheduleDetails), @"mvc.1.0.view", @"/Views/FeesSchedule/FEES_SCHEDULE_DETAIL.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using global::GenServiceLayer.Standard.Interface;
    using global::Microsoft.AspNetCore.Http;
    using global::Microsoft.AspNetCore.Html;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.ModelBinding;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.Routing;
    using global::Microsoft.AspNetCore.Mvc.ViewComponents;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::Microsoft.Extensions.Options;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text.Encodings.Web;
    using global::System.Text.Json;
    using global::System.Text.Json.Serialization;
    using global::System.Threading.Tasks;
    using global::Utility.Core.Extensions;
    using global::Utility.Core.Models.FeesSchedule;
    using global::Utility.Core.Util;
    using global::Utility.Standard.Interface;
    #line default

        // The Identifier metadata holds the same view path as the assembly-level attribute above,
        // which ties this class to that path when views are looked up.
        [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FeesSchedule/FEES_SCHEDULE_DETAIL.cshtml")]
        #nullable restore
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FeesSchedule_FeesScheduleDetails : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.FeesSchedule.FeesScheduleDetailsVM>
        #nullable disable
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page into the output in document order. Each WriteLiteral emits fixed markup
        /// as is, and each Write emits a helper result or a resource string, so moving a call moves
        /// that piece of HTML. The only awaited step is the hidden-field partial, and it completes
        /// before any of the markup that follows is written.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The title joins two localized resource strings with " - "; for example, resources
            // reading "Fees Schedule Inquiry" and "IRP" give "Fees Schedule Inquiry - IRP".
            ViewBag.Title = Utility.Standard.Resources.AppResources.hdrFeesScheduleInquiry + " - " + Utility.Standard.Resources.AppResources.lblDefaultTitleIRP;
            // Stored in ViewBag for whatever reads it later in the request; this page never reads
            // it back.
            ViewBag.ViewPath = "~/views/FeesSchedule/FeesScheduleDetails.cshtml";
            // When the IsAjax extension reports true, no layout is applied and only this page's
            // markup is returned; otherwise the page is wrapped in the shared page layout.
            // httpContextAccessor must already be injected here, or this call fails.
            if (httpContextAccessor.IsAjax())
            {
                // Razor treats an empty Layout as no layout, so the response holds just the form
                // written below.
                this.Layout = string.Empty;
            }
            else
            {
                // For a full page request, everything this page writes becomes the body rendered
                // inside _IRPPageLayout.
                this.Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
            }
            WriteLiteral("\r\n");
            #nullable restore
#line 8 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
            // BeginForm writes the opening form tag now and the closing tag when the using block
            // is disposed. As a result, the validation summary, hidden fields, every field, the
            // optional grid and the closing divs all end up inside this form. DisplayPage =
            // FeesSchedule is passed as a route value and so becomes part of the generated action
            // URL.
            using (Html.BeginForm("ProcessRequest", IRPMvc.Core.Controllers.FeesScheduleController.ControllerName, new { DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.FeesSchedule }))
            {

#line default
#line hidden
            // The summary is written first inside the form, so model-state errors appear above the
            // details; it receives Html, which carries this request's view context.
            Write(WelvidexGenericHtmlHelper.cValidationSummary(Html));

#line 9 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
#line default
#line hidden
            
            #nullable restore
#line 9 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
            // The shared partial is rendered inline at this point, inside the form. Because no
            // model or ViewData is passed explicitly, it receives this page's own model and
            // ViewData.
            await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

#line default
#line hidden
            #nullable disable
            // Opens mainDiv and the wrapper, which stay open until the literal at the end of the
            // form block, and then opens the first box holding the field list.
            WriteLiteral(@"    <div class=""mainDiv"">
        <div class=""wrapper wrapper-content animated fadeInUp"">
            <div class=""box-wrapper view-screen"">
                <div class=""box-title"">
                    <h4>");
            #nullable restore
#line 15 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                   // Write HTML-encodes a plain string, so any markup characters in the resource
                   // text are shown literally, not interpreted.
                   Write(Utility.Standard.Resources.AppResources.hdrfeesDetails);

#line default
#line hidden
            #nullable disable
            // Each field column uses Bootstrap grid classes out of 12 columns. col-xl-3 fits four
            // fields per row, col-lg-4 three, and col-md-6 and col-sm-6 two. For example, the
            // twelve fields below form three rows of four on extra-large screens.
            WriteLiteral(@"</h4>
                </div>
                <div class=""box-content"">
                    <div class=""row"">
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">");
            #nullable restore
#line 19 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                               // Every field below follows one pattern:
                                               // cLabelForView writes the label using the given
                                               // resource string, then cDisplayForView writes the
                                               // member's value read-only. Both take an expression
                                               // rather than a value, so the helpers can resolve
                                               // the member's name and metadata as well as its
                                               // value.
                                               Write(WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.Jurisdiction, Utility.Standard.Resources.AppResources.lblJurisdiction));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</div>\r\n                            <div class=\"input-box\"> ");
            #nullable restore
#line 20 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                               // The value helper sits on a different helper class
                                               // from the label helper, but both receive the same
                                               // Html instance, so they share one view context and
                                               // model.
                                               Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.Jurisdiction));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 " +
            "col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"in" +
            "put-label\">  ");
            #nullable restore
#line 23 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                Write(WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.VehicleType, Utility.Standard.Resources.AppResources.lblVehType));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
            #nullable restore
#line 24 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.VehicleType));

#line default
#line hidden
            #nullable disable
            WriteLiteral(@"</div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label""> ");
            #nullable restore
#line 27 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                 Write(WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.AxlesSeats, Utility.Standard.Resources.AppResources.lblAxlesSeats));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
            #nullable restore
#line 28 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                 Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.AxlesSeats));

#line default
#line hidden
            #nullable disable
            WriteLiteral(@"</div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">");
            #nullable restore
#line 31 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                               // The label is bound to FeesEffMMYear, but the value
                                               // shown next is assembled from two other members,
                                               // FeesEffMM and FeesEffYear.
                                               Write(WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.FeesEffMMYear, Utility.Standard.Resources.AppResources.lblFeeEffMMCCYY));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
            #nullable restore
#line 32 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                               Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.FeesEffMM));

#line default
#line hidden
            #nullable disable
            // Literal slash between month and year: if the helpers render 03 and 2024, the box
            // reads 03/2024. Because the slash is fixed text, it still appears when either side
            // renders as nothing, for example /2024.
            WriteLiteral("/");
            #nullable restore
#line 32 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                                    Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.FeesEffYear));

#line default
#line hidden
            #nullable disable
            WriteLiteral(@"</div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label""> ");
            #nullable restore
#line 35 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                 // The commodity, year-in-service, fee-type, weight
                                                 // and carrier fields that follow repeat the same
                                                 // label-then-value pattern; changing a column's
                                                 // classes changes only that field's width.
                                                 Write(WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.CommodityClass, Utility.Standard.Resources.AppResources.lblCommodityClass));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
            #nullable restore
#line 36 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                 Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.CommodityClass));

#line default
#line hidden
            #nullable disable
            WriteLiteral(@"</div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">");
            #nullable restore
#line 39 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                               Write(WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.YearInService, Utility.Standard.Resources.AppResources.lblYearInSrvc));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
            #nullable restore
#line 40 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                               Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.YearInService));

#line default
#line hidden
            #nullable disable
            WriteLiteral(@"</div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">");
            #nullable restore
#line 43 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                               Write(WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.IRPFeeType, Utility.Standard.Resources.AppResources.lblIrpFeeType));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</div>\r\n                            <div class=\"input-box\"> ");
            #nullable restore
#line 44 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                               Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.IRPFeeType));

#line default
#line hidden
            #nullable disable
            WriteLiteral(@"</div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label""> ");
            #nullable restore
#line 47 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                 Write(WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.VehicleWeight, Utility.Standard.Resources.AppResources.lblVehWgt));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
            #nullable restore
#line 48 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                 Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.VehicleWeight));

#line default
#line hidden
            #nullable disable
            WriteLiteral(@"</div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label""> ");
            #nullable restore
#line 51 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                 Write(WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.CarrierType, Utility.Standard.Resources.AppResources.lblCarrierType));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
            #nullable restore
#line 52 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                 Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.CarrierType));

#line default
#line hidden
            #nullable disable
            WriteLiteral(@"</div>
                        </div>
");
            WriteLiteral(@"                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">");
            #nullable restore
#line 55 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                               // The last three fields show FeeAddedTs,
                                               // LastUpdatedUserID and LastUpdatedTimeStamp; their
                                               // date and text formatting is whatever
                                               // cDisplayForView produces for those member types.
                                               Write(WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.FeeAddedTs, Utility.Standard.Resources.AppResources.lblFeeAddedTs));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</div>\r\n                            <div class=\"input-box\"> ");
            #nullable restore
#line 56 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                               Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.FeeAddedTs));

#line default
#line hidden
            #nullable disable
            WriteLiteral(@"</div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">");
            #nullable restore
#line 59 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                               Write(WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.LastUpdatedUserID, Utility.Standard.Resources.AppResources.lblLastUpdatedUserId));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</div>\r\n                            <div class=\"input-box\"> ");
            #nullable restore
#line 60 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                               Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.LastUpdatedUserID));

#line default
#line hidden
            #nullable disable
            WriteLiteral(@"</div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">");
            #nullable restore
#line 63 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                               Write(WelvidexGenericHtmlHelper.cLabelForView(Html, m => m.LastUpdatedTimeStamp, Utility.Standard.Resources.AppResources.lblLastUpdatedTimeStamp));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</div>\r\n                            <div class=\"input-box\"> ");
            #nullable restore
#line 64 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                               Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.LastUpdatedTimeStamp));

#line default
#line hidden
            #nullable disable
            // Closes the last field cell. The next literal closes the row, box-content and the
            // first box-wrapper, so the optional grid starts as a sibling box inside the
            // still-open wrapper div.
            WriteLiteral("</div>\r\n                        </div>\r\n");
            WriteLiteral("                    </div>\r\n                </div>\r\n            </div>\r\n");
#line 74 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
#line default
#line hidden
            #nullable restore
#line 74 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                // The rate grid is emitted only when isDisplayGrid is true; when it is false, the
                // page goes straight to the closing wrapper divs. Model is dereferenced directly
                // here, so it must not be null when this view runs.
                if (Model.isDisplayGrid)
                {

#line default
#line hidden
            // One-row table with twelve header cells, lblFeeRate1M through lblFeeRate12M, and
            // twelve value cells beneath them in the same order. The Nth header therefore sits
            // above FeeRateNM.
            WriteLiteral(@"        <div class=""box-wrapper view-screen"">
            <div class=""box-content"">
                <div class=""scroll-table-container"">
                    <table class=""table dataTable table-bordered"" id=""gvFeesScheduleGrid"" aria-describedby=""gvFeesScheduleGrid"">
                        <thead>
                            <tr>
                                <th>");
            #nullable restore
#line 81 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                               // Header text comes from resources through Write, so it is
                               // HTML-encoded like the section heading above.
                               Write(Utility.Standard.Resources.AppResources.lblFeeRate1M);

#line default
#line hidden
            #nullable disable
            WriteLiteral("</th>\r\n                                <th>");
            #nullable restore
#line 82 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                               Write(Utility.Standard.Resources.AppResources.lblFeeRate2M);

#line default
#line hidden
            #nullable disable
            WriteLiteral("</th>\r\n                                <th>");
            #nullable restore
#line 83 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                               Write(Utility.Standard.Resources.AppResources.lblFeeRate3M);

#line default
#line hidden
            #nullable disable
            WriteLiteral("</th>\r\n                                <th>");
            #nullable restore
#line 84 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                               Write(Utility.Standard.Resources.AppResources.lblFeeRate4M);

#line default
#line hidden
            #nullable disable
            WriteLiteral("</th>\r\n                                <th>");
            #nullable restore
#line 85 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                               Write(Utility.Standard.Resources.AppResources.lblFeeRate5M);

#line default
#line hidden
            #nullable disable
            WriteLiteral("</th>\r\n                                <th>");
            #nullable restore
#line 86 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                               Write(Utility.Standard.Resources.AppResources.lblFeeRate6M);

#line default
#line hidden
            #nullable disable
            WriteLiteral("</th>\r\n                                <th>");
            #nullable restore
#line 87 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                               Write(Utility.Standard.Resources.AppResources.lblFeeRate7M);

#line default
#line hidden
            #nullable disable
            WriteLiteral("</th>\r\n                                <th>");
            #nullable restore
#line 88 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                               Write(Utility.Standard.Resources.AppResources.lblFeeRate8M);

#line default
#line hidden
            #nullable disable
            WriteLiteral("</th>\r\n                                <th>");
            #nullable restore
#line 89 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                               Write(Utility.Standard.Resources.AppResources.lblFeeRate9M);

#line default
#line hidden
            #nullable disable
            WriteLiteral("</th>\r\n                                <th>");
            #nullable restore
#line 90 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                               Write(Utility.Standard.Resources.AppResources.lblFeeRate10M);

#line default
#line hidden
            #nullable disable
            WriteLiteral("</th>\r\n                                <th>");
            #nullable restore
#line 91 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                               Write(Utility.Standard.Resources.AppResources.lblFeeRate11M);

#line default
#line hidden
            #nullable disable
            WriteLiteral("</th>\r\n                                <th>");
            #nullable restore
#line 92 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                               Write(Utility.Standard.Resources.AppResources.lblFeeRate12M);

#line default
#line hidden
            #nullable disable
            WriteLiteral(@"</th>
                            </tr>
                        </thead>
                        <tbody>
                            <tr>
                                <td class=""rightAlignWithPadding"">");
            #nullable restore
#line 96 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                             // Value cells are right-aligned with padding through
                                                             // rightAlignWithPadding. They must stay in FeeRate1M
                                                             // to FeeRate12M order to line up with the headers,
                                                             // because position is the only thing that links a
                                                             // value to its header.
                                                             Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.FeeRate1M));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</td>\r\n                                <td class=\"rightAlignWithPadding\">");
            #nullable restore
#line 97 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                             Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.FeeRate2M));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</td>\r\n                                <td class=\"rightAlignWithPadding\">");
            #nullable restore
#line 98 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                             Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.FeeRate3M));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</td>\r\n                                <td class=\"rightAlignWithPadding\">");
            #nullable restore
#line 99 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                             Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.FeeRate4M));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</td>\r\n                                <td class=\"rightAlignWithPadding\">");
            #nullable restore
#line 100 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                             Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.FeeRate5M));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</td>\r\n                                <td class=\"rightAlignWithPadding\">");
            #nullable restore
#line 101 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                             Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.FeeRate6M));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</td>\r\n                                <td class=\"rightAlignWithPadding\">");
            #nullable restore
#line 102 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                             Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.FeeRate7M));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</td>\r\n                                <td class=\"rightAlignWithPadding\">");
            #nullable restore
#line 103 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                             Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.FeeRate8M));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</td>\r\n                                <td class=\"rightAlignWithPadding\">");
            #nullable restore
#line 104 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                             Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.FeeRate9M));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</td>\r\n                                <td class=\"rightAlignWithPadding\">");
            #nullable restore
#line 105 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                             Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.FeeRate10M));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</td>\r\n                                <td class=\"rightAlignWithPadding\">");
            #nullable restore
#line 106 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                             Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.FeeRate11M));

#line default
#line hidden
            #nullable disable
            WriteLiteral("</td>\r\n                                <td class=\"rightAlignWithPadding\">");
            #nullable restore
#line 107 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                                                             Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.FeeRate12M));

#line default
#line hidden
            #nullable disable
            // Closes the value row, tbody, table, scroll container, box-content and the grid's
            // box-wrapper, in that order.
            WriteLiteral(@"</td>
                            </tr>
                        </tbody>
                    </table>
                </div>
            </div>
        </div>
");
#line 113 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
                }

#line default
#line hidden
#nullable disable
            // Closes the wrapper and mainDiv whether or not the grid was shown. It is written
            // before the using block ends, so the closing form tag follows it.
            WriteLiteral("        </div>\r\n    </div>\r\n");
#line 115 "D:\repos\Welvidex\Web\IRPMvc.Core\Views\FeesSchedule\FeesScheduleDetails.cshtml"
            }

#line default
#line hidden
#nullable disable

        }
        #pragma warning restore 1998
        #nullable restore
        /// <summary>
        /// Assigned through RazorInject before ExecuteAsync runs; the private setter keeps code
        /// outside the class from replacing it. Read only for the AJAX check that chooses the
        /// layout.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public IHttpContextAccessor httpContextAccessor { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public IUtilSettings utilSettings { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public IServiceUtil _serviceUtil { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public IUrlHelper Url { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public IViewComponentHelper Component { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public IJsonHelper Json { get; private set; }
        #nullable disable
        #nullable restore
        /// <summary>
        /// Typed to the view model so the expression lambdas passed to the label and display
        /// helpers resolve against FeesScheduleDetailsVM; it is contextualized for the current view
        /// before rendering starts.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public IHtmlHelper<Utility.Core.Models.FeesSchedule.FeesScheduleDetailsVM> Html { get; private set; }
        #nullable disable
    }
}
#pragma warning restore 1591
