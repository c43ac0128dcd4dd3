/*
 * Renders the document tracking search page: a posted form of search criteria and, once the
 * model's DisplayGrid flag is set, a results table that jQuery DataTables fills by posting back to
 * a fetch action. ExecuteAsync writes the markup in page order. The criteria, the hidden
 * CurrentPage and DisplayGrid values and the buttons sit inside one form that posts to the
 * Document controller's ProcessRequest action. The table and its script are gated by the same
 * DisplayGrid test, so the script runs only when the table it targets exists. On each grid request
 * the script sends the criteria captured at page load plus a start record, then keeps the hidden
 * CurrentPage in step with what the server returns.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Document_DocumentTrackingSearch), @"mvc.1.0.view", @"/Views/Document/IRPDocT.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    #nullable restore
    using System.Runtime.CompilerServices;
    #line default

    /// <summary>
    /// Razor page whose Model and Html are typed to DocumentTrackingSearchVM, so every m =&gt; m.X
    /// lambda below must name a property of that view model.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Document/IRPDocT.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Document_DocumentTrackingSearch : Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Document.DocumentTrackingSearchVM>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page strictly top to bottom: setup, form and criteria, buttons, optional
        /// grid, closing markup, then the optional script. Reordering blocks changes the emitted
        /// HTML order, and the script's element lookups depend on the form inputs appearing before
        /// it.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
#nullable restore
#line 2 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
  
    // The browser title joins two resource strings with " - ", so resource values "A" and "B" give
    // the title "A - B".
    ViewBag.Title = Utility.Standard.Resources.AppResources.hdrDocumentUpdate + " - " + Utility.Standard.Resources.AppResources.lblDefaultTitleIRP;
    // Wraps this page in the shared IRP page layout rather than any default layout.
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
    // Stores this view's path in ViewBag so anything that reads ViewBag later in the same request
    // can see it.
    ViewBag.ViewPath = "~/views/document/DocumentTrackingSearch.cshtml";

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
#nullable restore
#line 7 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
#nullable restore
#line 7 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
 // Opens the search form, posting to Document/ProcessRequest with
 // DisplayPage.DocumentTrackingSearch as the displayPageEnum route value and the form name "btn"
 // followed by the SearchButton name. The using block spans everything through the closing
 // mainDiv, so the criteria, buttons and results table all sit inside this form.
 using (Utility.Core.Extensions.MVCExtensions.BeginForm(Html, "ProcessRequest", "Document", new { displayPageEnum = Utility.Standard.Util.ControllerConstants.DisplayPage.DocumentTrackingSearch }, FormMethod.Post, new { name = "btn" + Utility.Core.Util.Buttons.SearchButton.ToString() }))
{
#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
// Validation messages render at the top of the form, ahead of the page header and criteria.
Write(Utility.Core.Util.CelticGenericHtmlHelper.cValidationSummary(Html, false));

#line default
#line hidden
#nullable disable
#nullable restore
#line 9 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
 // Renders a shared partial inside the form, so whatever fields it emits post back with the
 // criteria.
 await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

#line default
#line hidden
#nullable disable
#nullable restore
#line 10 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
// Page header component call; it passes DisplayPage.DocumentTracking rather than the
// DocumentTrackingSearch value used for the form, and the lblDocumentCollection text as the header
// detail.
Write(await Component.InvokeAsync(IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.DocumentTracking, model = new Utility.Core.Models.PageHeaderModel { PageDetail = Utility.Standard.Resources.AppResources.lblDocumentCollection } }));

#line default
#line hidden
#nullable disable
#nullable restore
#line 11 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
// CurrentPage travels with the form and is the hidden input the grid script reads by the name
// CurrentPage, both to compute the start record after a button post and to store the page number
// returned by the server.
Write(Utility.Core.Util.CelticGenericHtmlHelper.cHiddenFor(Html, m => m.CurrentPage));

#line default
#line hidden
#nullable disable
#nullable restore
#line 11 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                                                                                   

#line default
#line hidden
#nullable disable
#nullable restore
#line 12 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
// DisplayGrid goes back with the post so the page number and grid flag survive the round trip
// along with the criteria.
Write(Utility.Core.Util.CelticGenericHtmlHelper.cHiddenFor(Html, m => m.DisplayGrid));

#line default
#line hidden
#nullable disable
            // Opens the main container and the criteria box; the box heading text comes from
            // hdrSupplementSearch.
            WriteLiteral("    <div class=\"mainDiv\">\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\">\r\n                    <h4>");
#nullable restore
#line 16 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                   Write(Utility.Standard.Resources.AppResources.hdrSupplementSearch);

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
#line 21 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                           // Each criterion is a label plus text box in a Bootstrap column sized
                           // col-xl-3 col-lg-4 col-md-6 col-sm-6, which gives 12/3 = 4 fields per
                           // row on extra-large screens, 3 on large and 2 on medium and small.
                           // Every field below follows this same pattern.
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.AccountNo));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
#nullable restore
#line 24 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                           // The text box's rendered id is later looked up with cIdFor for the
                           // same property, so the script reads this input's value.
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.AccountNo));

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
#line 28 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetNo));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
#nullable restore
#line 31 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetNo));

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
#line 35 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                           // Fleet expiry year and month are separate inputs; the script sends
                           // them as FleetExpYear and FleetExpMonth, names that differ from the
                           // FltExpYear and FltExpMonth properties.
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.FltExpYear));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
#nullable restore
#line 38 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FltExpYear));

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
#line 42 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.FltExpMonth));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
#nullable restore
#line 45 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FltExpMonth));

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
#line 49 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.SupplementNo));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
#nullable restore
#line 52 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.SupplementNo));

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
#line 56 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                           // UnitNbr is sent to the fetch action under the name UnitNo, and
                           // PlateNbr under PlateNo, so a rename on either side must keep those
                           // request names in step.
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.UnitNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
#nullable restore
#line 59 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.UnitNbr));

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
#line 63 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.Vin));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
#nullable restore
#line 66 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.Vin));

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
#line 70 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.PlateNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
#nullable restore
#line 73 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.PlateNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                            </div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-box labelCheckBox"">
                                <div class=""elreria-checkboxes__item"">
                                    ");
#nullable restore
#line 78 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                               // The Outstanding checkbox uses the elreria-checkboxes input class
                               // and an explicit aria-label, so screen readers get a name even
                               // though its visible label is a separate element.
                               Write(Utility.Core.Util.CelticGenericHtmlHelper.cCheckBoxFor(Html, m => m.OutstandingF, new Dictionary<string, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                    ");
#nullable restore
#line 79 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                               // The label uses the chkOutstanding resource text instead of the
                               // property's display name, and the paired label class styles it
                               // next to the checkbox above.
                               Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.OutstandingF, Utility.Standard.Resources.AppResources.chkOutstanding, new Dictionary<string, object> { { "class", "elreria-checkboxes__label" } }));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                </div>
                            </div>
                        </div>
                    </div>
                </div>
            </div>
        </div>

        <div class=""bottom-button middleButton"">
            <ul>
                <li>");
#nullable restore
#line 88 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
               // Search is the first button in the bar; the form's name attribute is built from
               // the same SearchButton value.
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.SearchButton));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n                <li>");
#nullable restore
#line 89 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
               // Clear Fields, Breadcrumb Menu and Help follow in this fixed order inside the
               // centred bottom button bar.
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.ClearFields));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n                <li>");
#nullable restore
#line 90 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.BreadCrumbMenu));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n                <li>");
#nullable restore
#line 91 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
               // The Help button takes HelpModule.Document, which selects the help content for
               // this page.
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.HelpButton, Utility.Core.Util.HelpModule.Document));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n\r\n");
#nullable restore
#line 94 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
         // The results table is rendered only when the model's DisplayGrid is true, so a first
         // visit with the flag false shows only the criteria and buttons.
         if (Model.DisplayGrid)
        {

#line default
#line hidden
#nullable disable
            // The table id gvDocTrackSearch is the selector the script uses. The header has 8
            // cells, which must match the 8 entries in aoColumns. The first heading is visually
            // hidden because that column holds only the per-row select link.
            WriteLiteral(@"            <div class=""wrapper wrapper-content animated fadeInUp"">
                <div class=""box-wrapper"">
                    <div class=""box-content"">
                        <table class=""table dataTable table-bordered"" id=""gvDocTrackSearch"">
                            <thead>
                                <tr>
                                    <th><span class=""visually-hidden"">Blank Heading</span></th>
                                    <th>");
#nullable restore
#line 102 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                                   // Header labels run in the same order as the aoColumns entries:
                                   // account, fleet, expiry year, expiry month, supplement number,
                                   // type and status.
                                   Write(Utility.Standard.Resources.AppResources.lblAccountNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th>");
#nullable restore
#line 103 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                                   Write(Utility.Standard.Resources.AppResources.lblFleetNoNextLine);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th>");
#nullable restore
#line 104 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                                   Write(Utility.Standard.Resources.AppResources.lblFleetExpiryYear);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th>");
#nullable restore
#line 105 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                                   Write(Utility.Standard.Resources.AppResources.lblFleetExpirationMonthNextLine);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th>");
#nullable restore
#line 106 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                                   Write(Utility.Standard.Resources.AppResources.lblSupplementNoNextLine);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th>");
#nullable restore
#line 107 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                                   Write(Utility.Standard.Resources.AppResources.lblSupplementTypeNextLine);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th>");
#nullable restore
#line 108 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                                   Write(Utility.Standard.Resources.AppResources.lblSupplementStatusNextLine);

#line default
#line hidden
#nullable disable
            // The tbody is left empty; DataTables fills it from each fetch response.
            WriteLiteral("</th>\r\n                                </tr>\r\n                            </thead>\r\n                            <tbody></tbody>\r\n                        </table>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n");
#nullable restore
#line 115 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
        }

#line default
#line hidden
#nullable disable
            // Closes mainDiv; the closing brace that follows ends the form's using block.
            WriteLiteral("    </div>\r\n");
#nullable restore
#line 117 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
}

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
#nullable restore
#line 119 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
 // The script is gated by the same DisplayGrid test as the table, so it is emitted only when
 // gvDocTrackSearch exists.
 if (Model.DisplayGrid)
{

#line default
#line hidden
#nullable disable
            // These variables read the inputs' values once, when the script runs. The inputs come
            // earlier in the page, so they are found. Every later grid request, including paging
            // and sorting, sends these captured values rather than any later edits to the inputs.
            WriteLiteral(@"<script type=""text/javascript"">
        $.when($.ready).then(function () {
        });
            var accountNo = $('#");
#nullable restore
#line 123 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                         // Each selector is built from cIdFor on the same property as the input
                         // above, so the id the script reads matches the id the text box was
                         // rendered with.
                         Write(Utility.Core.Util.CelticGenericHtmlHelper.cIdFor(Html, m => m.AccountNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val();\r\n            var fleetNo = $(\'#");
#nullable restore
#line 124 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                        Write(Utility.Core.Util.CelticGenericHtmlHelper.cIdFor(Html, m => m.FleetNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val();\r\n            var fleetExpCcYy = $(\'#");
#nullable restore
#line 125 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                            Write(Utility.Core.Util.CelticGenericHtmlHelper.cIdFor(Html, m => m.FltExpYear));

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val();\r\n            var fleetExpMm = $(\'#");
#nullable restore
#line 126 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                          Write(Utility.Core.Util.CelticGenericHtmlHelper.cIdFor(Html, m => m.FltExpMonth));

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val();\r\n            var suppNo = $(\'#");
#nullable restore
#line 127 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                         Write(Utility.Core.Util.CelticGenericHtmlHelper.cIdFor(Html, m => m.SupplementNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val();\r\n            var unitNbr = $(\'#");
#nullable restore
#line 128 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                          Write(Utility.Core.Util.CelticGenericHtmlHelper.cIdFor(Html, m => m.UnitNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val();\r\n            var vin = $(\'#");
#nullable restore
#line 129 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                      Write(Utility.Core.Util.CelticGenericHtmlHelper.cIdFor(Html, m => m.Vin));

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val();\r\n            var plateNbr = $(\'#");
#nullable restore
#line 130 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                         Write(Utility.Core.Util.CelticGenericHtmlHelper.cIdFor(Html, m => m.PlateNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val();\r\n            var outstandingF = $(\'#");
#nullable restore
#line 131 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                            Write(Utility.Core.Util.CelticGenericHtmlHelper.cIdFor(Html, m => m.OutstandingF));

#line default
#line hidden
#nullable disable
            // The checkbox state is sent as "Y" or "N" rather than a boolean: checked gives "Y",
            // unchecked gives "N".
            WriteLiteral("\')[0].checked ? \"Y\" : \"N\";\r\n");
            // Sets up the grid on document ready with full-number pagination and with the search
            // box and page-length selector both turned off.
            WriteLiteral("        $(document).ready(function () {\r\n        $(\'#gvDocTrackSearch\').DataTable({\r\n            \"sPaginationType\": \"full_numbers\",\r\n            \"bFilter\": false,\r\n            \"bLengthChange\": false,\r\n            \"aLengthMenu\": [");
#nullable restore
#line 136 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                      // BLOCK_SIZE is the only page-length option and also the initial page
                      // length. Number() converts it in script, so a setting of 10 shows 10 rows
                      // per page.
                      Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
#nullable restore
#line 137 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                               Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            // Server-side mode sends every draw to the fetch action by POST. bDestroy replaces any
            // existing DataTable on the element. The default sort is column 1 descending, which is
            // account number because column 0 is the select link. The relative sAjaxSource
            // resolves against the current page's URL.
            WriteLiteral(@"),
            ""bAutoWidth"": false,
            ""bJQueryUI"": false,
            ""bServerSide"": true,
            ""bDestroy"": true,
            ""sServerMethod"": ""POST"",
            ""bPaginate"": true,
            ""aaSorting"": [[1, 'desc']],
            ""sAjaxSource"": '../DocumentTrackingSearchFetchRecords',
            ""aoColumns"": [
                {
                    ""bSortable"": false,
                    ""sWidth"": ""1%"",
                    ""sClass"": ""text-centerAlignment"",
                    ""mRender"": function (data, type, full) {
                        return """);
#nullable restore
#line 151 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                          // The value argument is the text "+full[0]+" wrapped in quotes. Where
                          // the helper places it inside the script's return "..." literal, those
                          // quotes close and reopen the literal, so each row's first data item is
                          // spliced into the link markup. A row whose full[0] is 42 would yield a
                          // link carrying 42. Column 0 of each row array therefore has to hold the
                          // record key.
                          Write(Utility.Core.Util.CelticHtmlHelper.cGridButton(Html, Utility.Core.Util.Buttons.ViewURLButton, "gvDocTrackSearch", 0, "\"+full[0]+\"", Utility.Standard.Resources.AppResources.btnSelect, Utility.Core.Util.ButtonType.Link));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
                    }
                },
                {
                    ""sName"": """);
#nullable restore
#line 156 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                     // Each sName is a database-style column name that DataTables includes in its
                     // server-side request, so the fetch action can map a sort column index to a
                     // field.
                     Write("ACCOUNT_NBR");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""",
                    ""sWidth"": ""7%"",
                    ""sClass"": ""leftAlign"",
                    ""bSortable"": true
                },
                {
                    ""sName"": """);
#nullable restore
#line 162 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                     Write("FL_NBR");

#line default
#line hidden
#nullable disable
            // Fleet number shows full[2] left-padded with '0' to width 3, so 7 would display as
            // 007. The mRender index matches the column's own position.
            WriteLiteral(@""",
                    ""sWidth"": ""5%"",
                    ""sClass"": ""leftAlign"",
                    ""mRender"": function (data, type, full) {
                        return paddLeft(3, full[2], '0');
                    }
                },
                {
                    ""sName"": """);
#nullable restore
#line 168 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                     Write("FL_EXP_CCYY");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""",
                    ""sWidth"": ""9%"",
                    ""sClass"": ""leftAlign""
                },
                {
                    ""sName"": """);
#nullable restore
#line 172 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                     Write("FL_EXP_MM");

#line default
#line hidden
#nullable disable
            // Expiry month, full[4], is padded to width 2, so 3 would display as 03.
            WriteLiteral(@""",
                    ""sWidth"": ""10%"",
                    ""sClass"": ""leftAlign"",
                    ""mRender"": function (data, type, full) {
                        return paddLeft(2, full[4], '0');
                    }
                },
                {
                    ""sName"": """);
#nullable restore
#line 178 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                     Write("SUP_NBR");

#line default
#line hidden
#nullable disable
            // Supplement number, full[5], is padded to width 3 like the fleet number. The last two
            // columns show their raw values.
            WriteLiteral(@""",
                    ""sWidth"": ""11%"",
                    ""sClass"": ""leftAlign"",
                    ""mRender"": function (data, type, full) {
                        return paddLeft(3, full[5], '0');
                    }
                },
                {
                    ""sName"": """);
#nullable restore
#line 184 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                     Write("SUP_TYPE_IND");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""",
                    ""sWidth"": ""11%"",
                    ""sClass"": ""leftAlign""
                },
                {
                    ""sName"": """);
#nullable restore
#line 188 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                     Write("SUP_STAT_IND");

#line default
#line hidden
#nullable disable
            // Adds this page's parameters to every grid request. StartRecordNo defaults to the
            // table's current display start. While form_button_Name is non-empty, meaning a form
            // button was just used, it is recomputed from the hidden CurrentPage so the grid
            // reopens on the saved page.
            WriteLiteral(@""",
                    ""sWidth"": ""10%"",
                    ""sClass"": ""leftAlign""
                }
            ],
            ""fnServerParams"": function (aoData) {
                var StartRecordNo = $(""#gvDocTrackSearch"").dataTable().dataTableSettings[0]._iDisplayStart;
                if ($('input:hidden[name=""form_button_Name""]').val() != """") {
                    StartRecordNo = (($('input:hidden[name=""CurrentPage""]').val() - 1) * """);
#nullable restore
#line 195 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                                                                                   // BLOCK_SIZE is written between quotes, and
                                                                                   // JavaScript's * turns the string into a number.
                                                                                   // With CurrentPage 3 and a block size of 10, (3 - 1)
                                                                                   // * "10" gives a start record of 20.
                                                                                   Write(Utility.Standard.Util.StringUtil.ConvertToInt(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                }

                aoData.push({ ""name"": """);
#nullable restore
#line 198 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                     // These request names are what the fetch action receives. FleetExpYear,
                     // FleetExpMonth, UnitNo, VIN and PlateNo differ from the view model property
                     // names.
                     Write("AccountNo");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""value"": accountNo },
                    { ""name"": """);
#nullable restore
#line 199 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                     Write("FleetNo");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""value"": fleetNo },
                    { ""name"": """);
#nullable restore
#line 200 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                     Write("FleetExpYear");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""value"": fleetExpCcYy },
                    { ""name"": """);
#nullable restore
#line 201 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                     Write("FleetExpMonth");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""value"": fleetExpMm },
                    { ""name"": """);
#nullable restore
#line 202 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                     Write("SupplementNo");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""value"": suppNo },
                    { ""name"": """);
#nullable restore
#line 203 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                     Write("UnitNo");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""value"": unitNbr },
                    { ""name"": """);
#nullable restore
#line 204 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                     Write("VIN");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""value"": vin },
                    { ""name"": """);
#nullable restore
#line 205 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                     Write("PlateNo");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""value"": plateNbr },
                    { ""name"": """);
#nullable restore
#line 206 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                     Write("OutstandingF");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""value"": outstandingF },
                    { ""name"": """);
#nullable restore
#line 207 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                     Write("StartRecordNo");

#line default
#line hidden
#nullable disable
            // Sends the request itself as a jQuery POST and keeps the jqXHR on the settings
            // object, which the draw callback reads afterwards. A returned CurrentPage is stored
            // only when it is truthy and not -1, so 0, missing and -1 all leave the hidden value
            // unchanged.
            WriteLiteral(@""", ""value"": StartRecordNo }
                );
            },
            ""fnServerData"": function (sSource, aoData, fnCallback, oSettings) {
                oSettings.jqXHR = $.ajax({
                    ""type"": ""POST"",
                    ""url"": sSource,
                    ""data"": aoData,
                    ""success"": function (data, success, json) {
                        if (data.CurrentPage && data.CurrentPage != -1) {
                            $('input:hidden[name=""CurrentPage""]').val(data.CurrentPage);
                        }

                        if (data.isServerSide) {
                            oSettings.oFeatures.iDisplayStart = (($('input:hidden[name=""CurrentPage""]').val() - 1) * """);
#nullable restore
#line 220 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                                                                                                            // For a server-side response, both of the table's
                                                                                                            // display-start fields are set from CurrentPage
                                                                                                            // before the draw. With page 2 and a block size of
                                                                                                            // 10, the start becomes 10, so the pager shows the
                                                                                                            // page the server chose.
                                                                                                            Write(Utility.Standard.Util.StringUtil.ConvertToInt(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE));

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n                            oSettings._iDisplayStart = (($(\'input:hidden[name=\"CurrentPage\"]\').val() - 1) * \"");
#nullable restore
#line 221 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
                                                                                                          Write(Utility.Standard.Util.StringUtil.ConvertToInt(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE));

#line default
#line hidden
#nullable disable
            // fnCallback draws the rows. Clearing form_button_Name afterwards means later paging
            // uses the table's own start instead of CurrentPage. When the response is not
            // server-side, the grid jumps client-side to the stored page, and draw(false) keeps
            // that position. On failure, an alert shows only the HTTP status code. The draw
            // callback then copies the response's isServerSide into the table's features, so each
            // response decides whether the next page, sort or draw goes back to the server or is
            // handled in the browser.
            WriteLiteral(@""");
                        }

                        fnCallback(data);

                        if ($('input:hidden[name=""form_button_Name""]').val() != """") {
                            $('input:hidden[name=""form_button_Name""]').val("""");
                        }

                        if (!data.isServerSide) {
                            $(""#gvDocTrackSearch"").DataTable().page($('input:hidden[name=""CurrentPage""]').val() - 1).draw(false);
                        }
                    },
                    ""error"": function (error) {
                        alert(error.status)
                    }
                });
            },
            ""fnDrawCallback"": function (oSettings) {
                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;
            }
        });
        });
</script>
");
#nullable restore
#line 246 "[[project path]]/Views/Document/DocumentTrackingSearch.cshtml"
}

#line default
#line hidden
#nullable disable
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked RazorInject are set by the page activator before ExecuteAsync runs.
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
        /// Component renders the page header view component at the top of the form.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html is bound to DocumentTrackingSearchVM, which lets the helpers take strongly typed
        /// lambdas for labels, inputs and ids.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<global::Utility.Core.Models.Document.DocumentTrackingSearchVM> Html { get; private set; }
    }
}
#pragma warning restore 1591
