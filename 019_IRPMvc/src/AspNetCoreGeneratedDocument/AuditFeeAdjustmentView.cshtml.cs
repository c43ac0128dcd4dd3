/*
 * Renders a read-only fee adjustment page for an audit supplement, typed to AuditFeeAdjustmentVM,
 * inside the shared IRP page layout. ExecuteAsync writes markup strictly top to bottom: page
 * settings, then a form that holds the transaction tabs, validation summary, hidden fields and
 * page header, then a box of supplement details, a detail heading, a table of fee adjustment rows
 * and two bottom buttons. The form closes after the buttons, so only those buttons and the hidden
 * fields travel with a post to ProcessRequest. A closing script, written after the form, turns the
 * rows table into a DataTable. The view components, helpers and the model reach this code through
 * the injected properties at the end of the class.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Audit_AuditFeeAdjustmentView), @"mvc.1.0.view", @"/Views/Audit/AuditFeeAdjustmentView.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Dynamic;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Http;
    using Utility.Core;
    using Utility.Core.Extensions;
    using Utility.Core.Models;
    using Utility.Core.Util;
    using Utility.Standard;
    using Utility.Standard.Extensions;
    using Utility.Standard.Interface;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;
    using static Utility.Standard.Util.ControllerConstants;
    using static Utility.Standard.Util.Constants;
    using GenServiceLayer.Standard.Interface;
    using IRPMvc.Core.Components.IrpMainTransTab;
    using IRPMvc.Core.Components.IRPPVPageHeader;
    using IRPMvc.Core.Util;
    using Microsoft.AspNetCore.Hosting;
#nullable restore
#line 2 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
using Microsoft.AspNetCore.Hosting;

#line default
#line hidden
#nullable disable
    /// <summary>
    /// The identifier metadata repeats the view path used by the assembly attribute. Both must name
    /// the same view for the page to be found. CreateNewOnMetadataUpdate makes hot reload create a
    /// new type instead of patching this one.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Audit/AuditFeeAdjustmentView.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Audit_AuditFeeAdjustmentView : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Audit.AuditFeeAdjustmentVM>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Every Write and WriteLiteral appends to the response in call order, so the order of
        /// statements here is the order of the HTML. Moving a block moves it on the page and can
        /// break the nesting of the tags it opens and closes.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
#nullable restore
#line 7 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
  
    // Title, layout and view path are set before any body content. The layout named here wraps
    // everything this method writes, and it can read ViewBag.Title and ViewBag.ViewPath when it
    // renders.
    ViewBag.Title = @AppResources.lblFeeAdjustment + " - " + @AppResources.lblDefaultTitleIRP;
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
    ViewBag.ViewPath = "~/views/Audit/AuditFeeAdjustmentView.cshtml";

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
#nullable restore
#line 12 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
// The form posts to ProcessRequest on the AUDIT controller, with displayPage set to
// AUDIT_SUBMIT_FEE_ADJ as a route value. Its id is "btn" followed by the name of Buttons.btn_71,
// the same enum member used for the first bottom button. The using block writes the closing form
// tag at its closing brace, after the bottom buttons.
using (Html.BeginForm("ProcessRequest", "AUDIT", new { displayPage = DisplayPage.AUDIT_SUBMIT_FEE_ADJ }, FormMethod.Post, new{@id ="btn"+Buttons.btn_71.ToString()}))
{
    // The tab component gets the submit display page (AUDIT_SUBMIT_FEE_ADJ). The header below gets
    // AUDIT_FEE_ADJUSTMENT_VIEW. Each component receives its own value, so changing one does not
    // change the other.
    Write(await Component.InvokeAsync(IrpMainTransTabViewComponent.ComponentName, new { displayPage = DisplayPage.AUDIT_SUBMIT_FEE_ADJ }));
    Write(Html.cValidationSummary(false));
    // The hidden-field partial is rendered inside the form, so any inputs it emits are posted with
    // the form.
    await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
    // The header is built with isViewPage set to true and the fee adjustment label as its page
    // detail text.
    Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = DisplayPage.AUDIT_FEE_ADJUSTMENT_VIEW, model = new PageHeaderModel { PageDetail = AppResources.lblFeeAdjustment, isViewPage = true } }));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"    <div class=""wrapper wrapper-content animated fadeInUp"">
        <div class=""box-wrapper view-screen"">
            <div class=""box-title"">
                <h4>");
#nullable restore
#line 22 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
               // This heading opens the supplement details box. The label and value pairs that
               // follow sit in the same responsive column grid.
               Write(AppResources.hdrSupplementDetails);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</h4>
            </div>
            <div class=""box-content"">
                <div class=""row"">
                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
#nullable restore
#line 27 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                       // Each field takes two calls: cLabelForView for its caption and
                       // cDisplayForView for its value. Both are given the same model lambda, so
                       // adding a field means adding both calls with matching markup around them.
                       Write(Html.cLabelForView(m => m.AccountNo));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
#nullable restore
#line 30 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                       Write(Html.cDisplayForView(m => m.AccountNo));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
#nullable restore
#line 36 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                       Write(Html.cLabelForView(m => m.FleetNo));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
#nullable restore
#line 39 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                       Write(Html.cDisplayForView(m => m.FleetNo));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
#nullable restore
#line 45 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                       Write(Html.cLabelForView(m => m.SupplementNo));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
#nullable restore
#line 48 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                       Write(Html.cDisplayForView(m => m.SupplementNo));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
#nullable restore
#line 54 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                       Write(Html.cLabelForView(m => m.RegistrantName));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
#nullable restore
#line 57 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                       Write(Html.cDisplayForView(m => m.RegistrantName));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
#nullable restore
#line 63 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                       Write(Html.cLabelForView(m => m.DbaName));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
#nullable restore
#line 66 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                       Write(Html.cDisplayForView(m => m.DbaName));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
#nullable restore
#line 72 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                       Write(Html.cLabelForView(m => m.FltExpMonth));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line 75 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                       // Month and year share one value cell. Month is written first, then a
                       // literal slash, then the year, so the cell reads as month / year.
                       Write(Html.cDisplayForView(m => m.FltExpMonth));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                            /\r\n                            ");
#nullable restore
#line 76 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                       Write(Html.cDisplayForView(m => m.FltExpYear));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
#nullable restore
#line 82 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                       Write(Html.cLabelForView(m => m.SupplementDesc));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
#nullable restore
#line 85 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                       Write(Html.cDisplayForView(m => m.SupplementDesc));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
#nullable restore
#line 91 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                       // Unlike the other labels, this call passes resource text as a second
                       // argument instead of using only the one-argument form.
                       Write(Html.cLabelForView(m => m.UsdotNbr, AppResources.lblUSDotNo));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                           ");
#nullable restore
#line 94 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                       Write(Html.cDisplayForView(m => m.UsdotNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </div>
                    </div>

                </div>
            </div>
        </div>

        <div class=""box-wrapper view-screen"">
            <div class=""box-title"">
                <h4>");
#nullable restore
#line 105 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
               // This detail heading box contains an empty row. The fee adjustment rows are
               // written in the separate box that follows.
               Write(AppResources.lblFeeAdjustmentDetail);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</h4>
            </div>
            <div class=""box-content"">
                <div class=""row"">

                </div>
            </div>
        </div>

");
#nullable restore
#line 113 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
         
            // hiddenClass starts empty. It becomes a class attribute only when the row list is
            // null or has no items. For example, a null list or a list of 0 rows gives
            // class="hidden" on the wrapper div, while 3 rows leave the div with no class
            // attribute at all. Either way, the table markup is still written.
            string hiddenClass = "";
            if (Model.FeeAdjustmentDetailsRows == null || Model.FeeAdjustmentDetailsRows.Count == 0)
            {
                hiddenClass = "class=\"hidden\"";
            }
        

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
        <div class=""box-wrapper view-screen"">
            
            <div class=""box-content"">
                <div id=""divGvFeeAdjustmentDetail"" ");
#nullable restore
#line 121 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                                           // Html.Raw is needed because hiddenClass holds a whole
                                           // attribute with quotes in it. Plain Write would
                                           // HTML-encode those quotes, so the text would no longer
                                           // form a class attribute.
                                           Write(Html.Raw(hiddenClass));

#line default
#line hidden
#nullable disable
            WriteLiteral(@">
                    <div class=""scroll-table-container"">
                        <table id=""gvFeeAdjustmentDetail"" class=""table dataTable table-bordered"">
                            <thead>
                                <tr>
                                    <th class=""myTablecontent"">");
#nullable restore
#line 125 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                                                          // The six header cells must stay in the same order
                                                          // as the six data cells written for each row below.
                                                          // Otherwise the columns will not line up with their
                                                          // headings.
                                                          Write(AppResources.lblAdjustmentReason);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th class=\"myTablecontent\">");
#nullable restore
#line 126 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                                                          Write(AppResources.lblJurisdiction);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th class=\"myTablecontent\">");
#nullable restore
#line 127 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                                                          Write(AppResources.lblDistanceQty);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th class=\"myTablecontent\">");
#nullable restore
#line 128 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                                                          Write(AppResources.lblDistancePercentage);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th class=\"myTablecontent\">");
#nullable restore
#line 129 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                                                          Write(AppResources.lblFeeDue);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th class=\"myTablecontent\">");
#nullable restore
#line 130 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                                                          Write(AppResources.lblComment);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</th>
                                </tr>
                            </thead>
                            <tbody>
");
#nullable restore
#line 133 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                                 // The same null-or-empty test used for hiddenClass is repeated
                                 // here. It keeps the loop from reading Count on a null list, so
                                 // an empty model gives a table with headers and an empty tbody.
                                 if (Model.FeeAdjustmentDetailsRows != null && Model.FeeAdjustmentDetailsRows.Count > 0)
                                {
                                    // The loop uses an index, not foreach. That way each cell's
                                    // lambda is rooted in the model and reads
                                    // FeeAdjustmentDetailsRows[i]. For example, with 2 rows, i
                                    // takes the values 0 and 1, and each row becomes one tr of six
                                    // cells.
                                    for (int i = 0; i < Model.FeeAdjustmentDetailsRows.Count; i++)
                                    {
                                        

#line default
#line hidden
#nullable disable
            WriteLiteral("                                        <tr>\r\n                                            <td>");
#nullable restore
#line 138 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                                           // Only the adjustment reason and jurisdiction cells
                                           // pass a second argument: the model's
                                           // AdjustmentReasonList and JurisdictionList. The other
                                           // four cells use the one-argument display form.
                                           Write(Html.cDisplayForView(m => m.FeeAdjustmentDetailsRows[i].AdjustmentReason, Model.AdjustmentReasonList));

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                            <td>");
#nullable restore
#line 139 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                                           Write(Html.cDisplayForView(m => m.FeeAdjustmentDetailsRows[i].Jurisdiction, Model.JurisdictionList));

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                            <td>");
#nullable restore
#line 140 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                                           Write(Html.cDisplayForView(m => m.FeeAdjustmentDetailsRows[i].DistanceQty));

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                            <td>");
#nullable restore
#line 141 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                                           Write(Html.cDisplayForView(m => m.FeeAdjustmentDetailsRows[i].DistancePercentage));

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                            <td>");
#nullable restore
#line 142 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                                           Write(Html.cDisplayForView(m => m.FeeAdjustmentDetailsRows[i].FeeDue));

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                            <td>");
#nullable restore
#line 143 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                                           Write(Html.cDisplayForView(m => m.FeeAdjustmentDetailsRows[i].Comment));

#line default
#line hidden
#nullable disable
            // Each iteration closes its own tr, so every row is complete before the next index is
            // written.
            WriteLiteral("</td>\r\n                                        </tr>\r\n");
#nullable restore
#line 145 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                                    }
                                }

#line default
#line hidden
#nullable disable
            // These closing tags end the table, its scroll container, the wrapper whose visibility
            // hiddenClass controls, and the boxes opened above the table. They must match the
            // opening tags written earlier.
            WriteLiteral(@"                            </tbody>
                        </table>
                    </div>
                    </div>
                </div>
        </div>

    </div>
");
            // The bottom buttons are written before the closing brace of the form block, so they
            // sit inside the form whose id is built from Buttons.btn_71.
            WriteLiteral(@"    <div class=""bottom-button"">
            <ul>
                <li>");
#nullable restore
#line 158 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
               // The first button uses the same Buttons.btn_71 member that supplies the form's id
               // suffix. If one is changed, the other must change too, or the two stop matching.
               Write(Html.cButton(Buttons.btn_71));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n                <li>");
#nullable restore
#line 159 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
               Write(Html.cButton(Buttons.btn_34));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</li>
            </ul>
    </div>
");
#nullable restore
#line 161 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
}

#line default
#line hidden
#nullable disable
            // The script is written after the form, and therefore after the table markup, so the
            // #gvFeeAdjustmentDetail table already exists when the DataTable call runs. The call
            // is not inside the ready callback, which is empty. It needs jQuery and the DataTable
            // plugin to be defined by the time this script runs. Searching, page-length changes,
            // paging and sorting are all turned off, so the grid shows every row in server order.
            WriteLiteral(@"
<script type=""text/javascript"">
    $.when($.ready).then(function () {
    });
    $('#gvFeeAdjustmentDetail').DataTable({
        ""bJQueryUI"": false,
        ""bFilter"": false,
        ""bLengthChange"": false,
        ""bAutoWidth"": false,
        ""bServerSide"": false,
        ""bPaginate"": false,
        ""bSort"": false,
        ""aLengthMenu"": [");
#nullable restore
#line 171 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                  // The BLOCK_SIZE value is written straight into the JavaScript as the only
                  // option in the length menu. For example, a value of 10 produces [10] here. The
                  // value goes through the normal encoded Write.
                  Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            WriteLiteral("],\r\n        \"iDisplayLength\": Number(");
#nullable restore
#line 172 "C:\Welvidex\WelvidexCode\WelvidexCode\IRPMvc.Core\Views\Audit\AuditFeeAdjustmentView.cshtml"
                             // The same constant is written again inside Number(...) as the
                             // display length. Continuing the example, a value of 10 gives
                             // Number(10). With paging off, the table still shows every row.
                             Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            WriteLiteral("),\r\n    });\r\n</script>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Each RazorInject property is filled by the view engine before ExecuteAsync runs. They
        /// have private setters, so page code reads them but does not replace them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        /// <summary>
        /// Component is the helper behind the two InvokeAsync calls that render the tab component
        /// and the page header component.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html is typed to AuditFeeAdjustmentVM, which is what lets the m =&gt; m.Field lambdas in
        /// the label, display and validation helper calls compile against the model.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Audit.AuditFeeAdjustmentVM> Html { get; private set; }
    }
}
#pragma warning restore 1591
