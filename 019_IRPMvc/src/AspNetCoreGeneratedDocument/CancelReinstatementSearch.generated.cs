/*
 * Renders the cancel/reinstatement supplement search page. It posts a form with account number,
 * fleet number and fleet expiration year boxes and four buttons, and shows a result table when the
 * model sets isDisplayGrid. The table starts empty. A jQuery DataTables script fills it by posting
 * to getSupplementList, sending the model's three search values with every request and loading
 * rows in pages of BLOCK_SIZE. Each row gets a Select button whose value joins several row fields
 * with '#'. The assembly attributes register this one class under two view paths.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Supplement_CancelReinstatementSearch), @"mvc.1.0.view", @"/Views/Supplement/Supplement_CANCEL_REINSTATEMENT.cshtml")]
// The search page is also returned as CancelReinstatementInquiry (back from the details page).
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Supplement_CancelReinstatementSearch), @"mvc.1.0.view", @"/Views/Supplement/CancelReinstatementInquiry.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using IRPMvc.Core.Controllers;
    using IRPMvc.Core.Components.IRPPVPageHeader;
    using Utility.Core.Models;
    
    #line 1 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\_ViewImports.cshtml"
    using AspNetCoreGeneratedDocument;
    
    #line default
    #line hidden
    #line 1 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    using Microsoft.AspNetCore.Mvc;
    
    #line default
    #line hidden
    #line 2 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    using Microsoft.AspNetCore.Mvc.Controllers;
    
    #line default
    #line hidden
    #line 1 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\_ViewImports.cshtml"
    using Microsoft.CSharp.RuntimeBinder;
    
    #line default
    #line hidden
    #line 3 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    using Microsoft.AspNetCore.Mvc.Rendering;
    
    #line default
    #line hidden
    #line 4 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    
    #line default
    #line hidden
    #line 5 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    using Newtonsoft.Json;
    
    #line default
    #line hidden
    #line 6 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    using System;
    
    #line default
    #line hidden
    #line 7 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    
    #line default
    #line hidden
    #line 8 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    using Microsoft.AspNetCore.Http;
    
    #line default
    #line hidden
    #line 9 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    using Microsoft.Extensions.Options;
    
    #line default
    #line hidden
    #line 10 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    using GenServiceLayer.Standard.Interface;
    
    #line default
    #line hidden
    #line 11 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    using System.Security.Claims;
    
    #line default
    #line hidden
    #line 12 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    using System.Security.Cryptography;
    
    #line default
    #line hidden
    #line 13 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    
    #line default
    #line hidden
    #line 14 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    using Utility.Standard.Resources;
    
    #line default
    #line hidden
    #line 15 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    
    #line default
    #line hidden
    #line 16 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    using Utility.Core.Extensions;
    
    #line default
    #line hidden
    #line 17 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    using Utility.Standard.Util;
    
    #line default
    #line hidden
    #line 18 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    using Utility.Core.Util;
    
    #line default
    #line hidden
    #line 19 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    using Utility.Core.Models.Supplement;
    
    #line default
    #line hidden
    
    /// <summary>
    /// Identifier metadata ties the class to the first of the two registered paths; the other path
    /// resolves to the same class through its own assembly attribute.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Supplement/Supplement_CANCEL_REINSTATEMENT.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Supplement_CancelReinstatementSearch : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Supplement.CancelReinstatementVM>
    {
        /// <summary>
        /// Properties marked RazorInject are filled by dependency injection when the page is
        /// activated; the private setters mean nothing else assigns them.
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
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Typed to the view model, so expressions such as m =&gt; m.AccountNo give the field names
        /// that model binding expects when the form posts back.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Supplement.CancelReinstatementVM> Html { get; private set; }
        #pragma warning disable 1998
        /// <summary>
        /// Writes the body in document order: title and layout settings, the form with header,
        /// fields, buttons and optional grid, then the grid script after the form closes. The
        /// layout set below wraps this output afterwards.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n\r\n\r\n\r\n\r\n\r\n");
#nullable restore
#line 20 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
  
    // The browser title is the search heading and the default title joined by " - ", both taken
    // from resources.
    ViewBag.Title = AppResources.hdrSupplementSearch + " - " + AppResources.lblDefaultTitleIRP;
    // The output of ExecuteAsync becomes the body of this shared layout rather than a standalone
    // page.
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
    // Stores a path string in ViewBag for code that reads it later. It names
    // CancelReinstatementSearch.cshtml whichever of the two registered paths was requested.
    ViewBag.ViewPath = "~/views/supplement/CancelReinstatementSearch.cshtml";

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
#nullable restore
#line 25 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
 // Opens a POST form to ProcessRequest on the Supplement controller, with dispPage set to
 // INPUTPAGE as a route value. The form id is "btn" followed by the string form of Buttons.Submit.
 // Disposing the form at the matching closing brace writes the end tag, so everything up to the
 // grid lies inside the form and the script does not.
 using (Html.BeginForm("ProcessRequest", SupplementController.ControllerName, new { dispPage = ControllerConstants.DisplayPage.INPUTPAGE }, FormMethod.Post, new { @id = "btn" + Buttons.Submit.ToString() }))
{
#line default
#line hidden
#nullable disable
#nullable restore
#line 26 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
// Rendered inside the form so its hidden fields are posted with the search values.
await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

#line default
#line hidden
#nullable disable
#nullable restore
#line 26 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                                                                        

#line default
#line hidden
#nullable disable
#nullable restore
#line 27 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
// Placed above the fields, so messages from a post that failed validation appear at the top of the
// form.
Write(Html.cValidationSummary(false));

#line default
#line hidden
#nullable disable
#nullable restore
#line 28 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
// The page header comes from a view component. It is called with the HEADER display page and a
// header model whose two text values come from resources.
Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.HEADER, model = new PageHeaderModel() { PageDetail = AppResources.lbltransactioncancel, EntFun = AppResources.hdrCancelReinstatement } }));

#line default
#line hidden
#nullable disable
            // mainDiv opened here stays open across the fields, buttons and grid. It is closed
            // just before the form ends.
            WriteLiteral("    <div class=\"mainDiv\">\r\n      <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n    <div class=\"box-wrapper\">\r\n        <div class=\"box-title\">\r\n            <h4>");
#nullable restore
#line 34 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
           Write(AppResources.hdrSupplementSearch);

#line default
#line hidden
#nullable disable
            // The first column of the row starts here; each of the three search fields follows the
            // same label-then-box pattern.
            WriteLiteral("</h4>\r\n        </div>\r\n        <div class=\"box-content\">\r\n            <div class=\"row\">\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
#nullable restore
#line 39 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                                       // The label is tied to AccountNo, so its for attribute
                                       // matches the id of the text box written next.
                                       Write(Html.cLabelFor(m => m.AccountNo, AppResources.lblAccountNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                    <div class=\"input-box\"> ");
#nullable restore
#line 40 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                                        // The box name comes from the expression, so the posted
                                        // value binds back to AccountNo, and the box shows the
                                        // current model value on redisplay.
                                        Write(Html.cTextBoxFor(m => m.AccountNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">");
#nullable restore
#line 43 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                                       // Same pattern for the fleet number, bound to the FleetNbr
                                       // property.
                                       Write(Html.cLabelFor(m => m.FleetNbr, AppResources.lblFleetNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                    <div class=\"input-box\">");
#nullable restore
#line 44 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                                      Write(Html.cTextBoxFor(m => m.FleetNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                </div>\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\"> ");
#nullable restore
#line 47 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                                        // Same pattern for the fleet expiration year, bound to
                                        // FleetExpYear.
                                        Write(Html.cLabelFor(m => m.FleetExpYear, AppResources.lblFleetExpirationYear));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                    <div class=\"input-box\">");
#nullable restore
#line 48 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                                      Write(Html.cTextBoxFor(m => m.FleetExpYear));

#line default
#line hidden
#nullable disable
            // Closes the input box, column, row, content, box and wrapper divs, leaving only
            // mainDiv open for the button bar and grid.
            WriteLiteral(@"</div>
                </div>
                

            </div>
        </div>
    </div>
</div>
    <div class=""bottom-button middleButton"">
        <ul>
            <li>");
#nullable restore
#line 57 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
           // The four buttons come from the same helper in the order Submit, Reset, Cancel, Help.
           Write(Html.cButton(Buttons.Submit));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n            <li>");
#nullable restore
#line 58 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
           Write(Html.cButton(Buttons.Reset));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n            <li>");
#nullable restore
#line 59 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
           Write(Html.cButton(Buttons.Cancel));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n            <li>");
#nullable restore
#line 60 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
           // Help is the only button given a second argument, the Supplement help module.
           Write(Html.cButton(Buttons.Help, HelpModule.Supplement));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n        </ul>\r\n    </div>\r\n\r\n");
#nullable restore
#line 64 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    // When isDisplayGrid is false, no table is written. The script below still runs, but its
    // selector matches no element, so no list request is made.
    if (Model.isDisplayGrid)
    {

#line default
#line hidden
#nullable disable
            // The first, visually hidden heading sits over the Select button column. The six
            // heading cells match the six aoColumns entries by position, and tbody is left empty
            // for the script to fill.
            WriteLiteral("        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-content\">\r\n                    <table width=\"100%\" class=\"table dataTable table-bordered\" id=\"SupplementSearchGrid\">\r\n                        <thead>\r\n                            <tr>\r\n                                <th><span class=\"visually-hidden\">Blank Heading</span></th>\r\n                                <th>");
#nullable restore
#line 73 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                               Write(AppResources.lblAccountNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th>");
#nullable restore
#line 74 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                               Write(AppResources.lblFleetNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th>");
#nullable restore
#line 75 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                               Write(AppResources.lblFleetExpirationMonth);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th>");
#nullable restore
#line 76 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                               Write(AppResources.lblFleetExpirationYear);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th>");
#nullable restore
#line 77 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                               Write(AppResources.lblFleetType);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</th>
                            </tr>
                        </thead>
                        <tbody></tbody>
                    </table>
                </div>
            </div>
        </div>
");
#nullable restore
#line 85 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
    }

#line default
#line hidden
#nullable disable
            // Closes mainDiv; the brace that follows ends the form.
            WriteLiteral("    </div>\r\n");
#nullable restore
#line 87 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
}

#line default
#line hidden
#nullable disable
            // bFilter and bLengthChange are off, so users get neither a search box nor a page-size
            // picker; paging only moves through pages of the fixed size.
            WriteLiteral("<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $(\"#SupplementSearchGrid\").dataTable({\r\n            \"sPaginationType\": \"full_numbers\",\r\n            \"bFilter\": false,\r\n            \"bLengthChange\": false,\r\n            \"aLengthMenu\": [");
#nullable restore
#line 95 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                      // The length menu holds the single value BLOCK_SIZE, matching the display
                      // length set next.
                      Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
#nullable restore
#line 96 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                                // Number() turns the written value into a numeric page length for
                                // DataTables.
                                Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            // The initial sort is column index 3 descending, counted from zero with the Select
            // column first. That is the column whose sName is FL_EXP_MM. bServerSide sends paging
            // and sort state to the server, POST is used for that request, and bDestroy lets a
            // second initialisation replace an existing table.
            WriteLiteral(@"),
            ""bAutoWidth"": false,
            ""bJQueryUI"": false,
            ""aaSorting"": [[3, ""desc""]],
            ""bServerSide"": true,
            ""bDestroy"": true,
            ""sServerMethod"": ""POST"",
            ""sAjaxSource"": '../");
#nullable restore
#line 103 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                         // Combined with the '../' before it, the source URL goes one path segment
                         // up from the current page to the getSupplementList action.
                         WriteLiteral("getSupplementList");

#line default
#line hidden
#nullable disable
            // After each draw, fnDrawCallback copies isServerSide from the last response into
            // bServerSide. Later paging and sorting therefore go back to the server only while the
            // server says so. fnServerData stores the jqXHR on oSettings so that callback can read
            // responseJSON, and it passes the rows to fnCallback before any page adjustment.
            WriteLiteral(@"',
            ""fnDrawCallback"": function (oSettings) {
                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;
            },
            ""fnServerData"": function (sSource, aoData, fnCallback, oSettings) {
                oSettings.jqXHR = $.ajax({
                    ""type"": ""POST"",
                    ""url"": sSource,
                    ""data"": aoData,
                    ""success"": function (data, success, json) {
                        fnCallback(data);
                        if (data.isServerSide == false) {
                            var pageno = (oSettings._iDisplayStart / """);
#nullable restore
#line 115 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                                               // When the server returns isServerSide false, the
                                               // page number is the start row divided by
                                               // BLOCK_SIZE. BLOCK_SIZE is written inside quotes,
                                               // and JavaScript converts the string for the
                                               // division: with 10, a start of 20 gives page 2, the
                                               // third page. draw(false) redraws that page without
                                               // resetting the paging position.
                                               Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            // fnServerParams runs before every request. It appends three name/value pairs to the
            // standard DataTables parameters.
            WriteLiteral(@""");
                            $('#SupplementSearchGrid').DataTable().page(pageno).draw(false);
                        }
                    },
                    ""error"": function (error1, error2) {
                        alert(""Error Type:"" + error1.toString() + ""\n"" + ""Error Details:"" + error2.toString());
                    }
                });
            },
            ""fnServerParams"": function (aoData) {
                aoData.push(
                        { ""name"": """);
#nullable restore
#line 127 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                                // The key is the property name AccountNo. The value is
                                // Model.AccountNo written at render time, so requests carry the
                                // search values the page was rendered with, not later edits in the
                                // text boxes.
                                Write(nameof(CancelReinstatementVM.AccountNo));

#line default
#line hidden
#nullable disable
            // cJavascriptString produces the value text placed after "value":.
            WriteLiteral("\", \"value\": ");
#nullable restore
#line 127 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                                                                                                           Write(Html.cJavascriptString(Model.AccountNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("},\r\n                        { \"name\": \"");
#nullable restore
#line 128 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                                // This key is the literal "FleetNo", not the property name
                                // FleetNbr, so the list action receives the fleet number under
                                // "FleetNo".
                                Write("FleetNo");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"value\": ");
#nullable restore
#line 128 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                                                                                                          Write(Html.cJavascriptString(Model.FleetNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("},\r\n                        { \"name\": \"");
#nullable restore
#line 129 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                                // The key is the property name FleetExpYear, paired with the
                                // model's value at render time.
                                Write(nameof(CancelReinstatementVM.FleetExpYear));

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"value\": ");
#nullable restore
#line 129 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                                                                                                              Write(Html.cJavascriptString(Model.FleetExpYear));

#line default
#line hidden
#nullable disable
            // In legacy server-side mode, DataTables sends the sName values of aoColumns, in
            // order, together with the sort column index. The server can then map that index to a
            // field name.
            WriteLiteral(@"}
             );
            },
            ""aoColumns"": [
            {
                ""aTargets"": [3],
                ""sName"": """);
#nullable restore
#line 134 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                       // This entry belongs to the Select column at index 0, and bSortable allows
                       // sorting on it.
                       Write("Fl_EXP_CCYY");

#line default
#line hidden
#nullable disable
            WriteLiteral("\",\r\n                \"bSortable\": true,\r\n                \"sClass\": \"leftAlign\",\r\n                \"mRender\": function (data, type, full) {\r\n                    return \"");
#nullable restore
#line 137 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                      // mRender replaces the cell with a Select grid button. The escaped quotes
                      // close and reopen the JavaScript string, so the button value is built in
                      // the browser from row entries 1, 2, 4, 3, 6 and 7 joined by '#'. For a row
                      // [x, a, b, m, y, t, p, q] that gives "a#b#y#m#p#q". Rows therefore need at
                      // least eight entries, though only six columns show; a missing entry appears
                      // as "undefined".
                      Write(Html.cGridButton(Buttons.Select, "SupplementSearchGrid", 0, "\"+full[1]+'#'+full[2]+'#'+full[4]+'#'+full[3]+'#'+full[6]+'#'+full[7]+\"", AppResources.btnSelect));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
                }, ""sWidth"": ""2%""
            },
            { ""sName"": """);
#nullable restore
#line 140 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                   // The remaining five entries give the sNames for account, fleet number,
                   // expiration month, expiration year and fleet type. Their order is the same as
                   // the heading cells.
                   Write("ACCOUNT_NBR");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"sWidth\": \"3%\", \"sClass\": \"leftAlign\" },\r\n            { \"sName\": \"");
#nullable restore
#line 141 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                   Write("FL_NBR");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"sWidth\": \"3%\", \"sClass\": \"leftAlign\" },\r\n            { \"sName\": \"");
#nullable restore
#line 142 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                   Write("FL_EXP_MM");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"sWidth\": \"4%\", \"sClass\": \"leftAlign\" },\r\n            { \"sName\": \"");
#nullable restore
#line 143 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                   Write("FL_EXP_CCYY");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"sWidth\": \"4%\", \"sClass\": \"leftAlign\" },\r\n            { \"sName\": \"");
#nullable restore
#line 144 "D:\Projects\ZENLETIX\IRPMvc.Core\Views\Supplement\CancelReinstatementSearch.cshtml"
                   Write("FL_CARRIER_TYPE_IND");

#line default
#line hidden
#nullable disable
            // The script is written after the form closes, and $(document).ready defers the table
            // setup until the whole page, layout included, has loaded.
            WriteLiteral("\", \"sWidth\": \"3%\", \"sClass\": \"leftAlign\" }\r\n            ]\r\n        });\r\n    });\r\n</script>\r\n\r\n");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
