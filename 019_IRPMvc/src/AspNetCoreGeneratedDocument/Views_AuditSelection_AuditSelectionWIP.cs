/*
 * Renders the work-in-progress audit selection page: it sets the title and layout, then writes one
 * POST form to the AuditSelection controller's ProcessRequest action with the Wip display page as
 * a route value. Inside the form come the validation summary, a shared hidden-field partial, the
 * audit page header and four filter text boxes with Continue, Reset, Exit and Help buttons. When
 * SelectionPageNo is 1 it also writes an empty results table, and a script (always written) turns
 * that table into a DataTables grid that pages through POSTs to getWIPDetails, sending the current
 * filter box values with each request.
 */
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_AuditSelection_AuditSelectionWIP), @"mvc.1.0.view", @"/Views/AuditSelection/AuditSelectionWIP.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.Extensions.DependencyInjection;
    using Newtonsoft.Json;
    using Utility.Core;
    using Utility.Core.Extensions;
    using Utility.Core.Models;
    using Utility.Core.Util;
    using Utility.Standard.Extensions;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;
    using static Utility.Standard.Util.Constants;
    using IRPMvc.Core.Components.IRPPVPageHeader;

    /// <summary>
    /// Razor page typed to AuditSelectionVM; the model's AuditYear, SampleId, SampleName,
    /// AuditorName and SelectionPageNo are read below.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/AuditSelection/AuditSelectionWIP.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_AuditSelection_AuditSelectionWIP : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Audit.AuditSelectionVM>
    {
        /// <summary>
        /// Each RazorInject property is assigned by the view activator before ExecuteAsync runs, so
        /// the null! initial value is never what the page body sees.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = null!;
        
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; } = null!;
        
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = null!;
        
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = null!;
        
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = null!;
        
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = null!;
        
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = null!;
        
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Audit.AuditSelectionVM> Html { get; private set; } = null!;
        
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole page in document order, and the order matters: everything from the
        /// validation summary through the script sits inside the using block, so all of it lands
        /// inside the form element.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
WriteLiteral("\r\n\r\n");

    // The title joins a fixed prefix with the resource default title, which the layout named on
    // the next line can read from ViewBag.
    ViewBag.Title = "Audit Selection Wip - " + AppResources.lblDefaultTitleIRP;
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
    ViewBag.ViewPath = "~/Views/AuditSelection/AuditSelectionWIP.cshtml";

WriteLiteral("\r\n");

 // Disposing the form at the end of the using block writes the closing form tag. The route value
 // makes the post carry displaySelectionPage = Wip, and the element id is "btn" followed by the
 // enum member name of Buttons.Continue.
 using (Html.BeginForm("ProcessRequest", "AuditSelection", new { displaySelectionPage = ControllerConstants.DisplayPage.Wip }, FormMethod.Post, new { id = "btn" + Buttons.Continue.ToString() }))
{
Write(Html.cValidationSummary());

// Awaited so the partial's markup is written at this exact spot, ahead of the header and fields.
await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

// The header is invoked with the Audit display page, not Wip, and hdrAudit as its page detail.
Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.Audit, model =new PageHeaderModel{PageDetail = AppResources.hdrAudit} }));

WriteLiteral(@"    <div class=""mainDiv"">
        <div class=""wrapper wrapper-content animated fadeInUp"">
            <div class=""box-wrapper"">
                <div class=""box-title""><h4>");
Write(AppResources.hdrAuditSelection);
WriteLiteral("</h4></div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
// SelectionPageNo sits as a hidden field inside the form, so it goes back with the posted filter
// values; the same property decides below whether the grid table is written at all.
Write(Html.cHiddenFor(m => m.SelectionPageNo));
WriteLiteral("\r\n                                ");
Write(Html.cLabelFor(m => m.AuditYear, AppResources.lblAuditYear));
WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
Write(Html.cTextBoxFor(m => m.AuditYear));
WriteLiteral("\r\n\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
Write(Html.cLabelFor(m => m.SampleId, AppResources.lblSampleID));
WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
Write(Html.cTextBoxFor(m => m.SampleId));
WriteLiteral("\r\n\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
Write(Html.cLabelFor(m => m.SampleName, AppResources.lblSampleName));
WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n\r\n                                ");
Write(Html.cTextBoxFor(m => m.SampleName));
WriteLiteral("\r\n\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
Write(Html.cLabelFor(m => m.AuditorName, AppResources.lblAuditorName));
WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
Write(Html.cTextBoxFor(m => m.AuditorName));
WriteLiteral(@"

                            </div>
                        </div>
                    </div>
                </div>


            </div>
        </div>

        <div class=""bottom-button middleButton"">

            <ul>
                <li>");
Write(Html.cButton(Buttons.Continue));
WriteLiteral("</li>\r\n                <li>");
Write(Html.cButton(Buttons.Reset));
WriteLiteral("</li>\r\n                <li>");
// The second argument is script text: when giveAlertMessageForQuit() returns a falsy value it
// returns false.
Write(Html.cButton(Buttons.Exit, "if(!giveAlertMessageForQuit()) return false"));
WriteLiteral("</li>\r\n                <li>");
Write(Html.cButton(Buttons.Help, HelpModule.Audit));
WriteLiteral("</li>\r\n            </ul>\r\n\r\n        </div>\r\n\r\n");
         // Only page 1 gets the table. On other pages the script below is still written, but its
         // #AudSelTable selector then matches no element.
         if (Model.SelectionPageNo == 1)
        {
WriteLiteral(@"            <div class=""wrapper wrapper-content animated fadeInUp"">
                <div class=""box-wrapper"">
                    <div class=""box-content"">
                        <table id=""AudSelTable""  width=""100"" class=""table dataTable table-bordered"">
                            <thead>
                                <tr>
                                    <th id=""chkDel"">");
Write(AppResources.lblSampleName);
WriteLiteral("</th>\r\n                                    <th>");
Write(AppResources.lblAuditYear);
WriteLiteral("</th>\r\n                                    <th>");
Write(AppResources.lblSamplePercentage);
WriteLiteral("</th>\r\n                                    <th>");
Write(AppResources.lblApplication);
WriteLiteral("</th>\r\n                                    <th>");
Write(AppResources.lblAuditorName);
WriteLiteral("</th>\r\n\r\n                                </tr>\r\n\r\n                            </thead>\r\n                            <tbody></tbody>\r\n\r\n                        </table>\r\n\r\n                    </div>\r\n                </div>\r\n            </div>\r\n");
        }
WriteLiteral("\r\n    </div>\r\n");
// The grid runs in server-side mode with no search box and no page-size picker. The only page size
// offered, and the starting one, is BLOCK_SIZE, written into the script as its server-side value.
WriteLiteral("    <script type=\"text/javascript\">\r\n        $(document).ready(function () {\r\n            $(\"#AudSelTable\").dataTable({\r\n                \"bJQueryUI\": false,\r\n                \"bFilter\": false,\r\n                \"bLengthChange\": false,\r\n                \"bServerSide\": true,\r\n                \"sPaginationType\": \"full_numbers\",\r\n                \"bPaginate\": true,\r\n                \"aLengthMenu\": [");
Write(Constants.UtilSettings.BLOCK_SIZE);
WriteLiteral("],\r\n                \"iDisplayLength\": Number(");
Write(Constants.UtilSettings.BLOCK_SIZE);
// sAjaxSource is relative to the current page URL. fnServerData replaces the default fetch with a
// POST of aoData, which holds the paging and sorting parameters plus the filter values added in
// fnServerParams.
WriteLiteral(@"),
                ""sAjaxSource"": '../getWIPDetails',
                ""fnServerData"": function (sSource, aoData, fnCallback, oSettings) {
                    oSettings.jqXHR = $.ajax({
                        ""type"": ""POST"",
                        ""url"": sSource,
                        ""data"": aoData,
                        ""success"": function (data, success, json) {

                            fnCallback(data);
                            if (data.isServerSide == false) {
                                var pageno = (oSettings._iDisplayStart / """);
Write(Constants.UtilSettings.BLOCK_SIZE);
// The error handler alerts the raw jqXHR object rather than a message. fnServerParams reads the
// four filter boxes by input name each time the grid asks for data. The sample box is sent under
// the name Id, not SampleId.
WriteLiteral("\");\r\n                                $(\'#AudSelTable\').DataTable().page(pageno).draw(false);\r\n                            }\r\n                        },\r\n                        \"error\": function (data) {\r\n                            alert(data);\r\n                        }\r\n                    });\r\n                },\r\n                \"fnServerParams\": function (aoData) {\r\n\r\n                    var SampleId = $(\'input:text[name= SampleId ]\');\r\n                    var AuditYear = $(\'input:text[name= AuditYear ]\');\r\n                    var AuditorName = $(\'input:text[name= AuditorName ]\');\r\n                    var SampleName = $(\'input:text[name= SampleName ]\');\r\n\r\n\r\n                    aoData.push({ \"name\": \"");
Write("Id");
WriteLiteral("\", \"value\": SampleId.val() },\r\n                    { \"name\": \"");
Write("AuditYear");
WriteLiteral("\", \"value\": AuditYear.val() },\r\n                    { \"name\": \"");
Write("AuditorName");
WriteLiteral("\", \"value\": AuditorName.val() },\r\n                    { \"name\": \"");
Write("SampleName");
// After each draw, the response's isServerSide flag becomes the grid's bServerSide setting, so the
// server decides whether the next page or sort goes back to getWIPDetails or is handled in the
// browser.
WriteLiteral("\", \"value\": SampleName.val() });\r\n\r\n                },\r\n                \"fnDrawCallback\"" +
": function (oSettings) {\r\n                    oSettings.oFeatures.bServerSide = oSettings." +
"jqXHR.responseJSON.isServerSide;\r\n                },\r\n                \"aoColumnDefs\": [\r\n     " +
"               {\r\n                        \"aTargets\": [0],\r\n                        " +
"\"bSearchable\": false,\r\n                        \"bSortable\": false,\r\n                " +
"        \"mRender\": function (data, type, full) {\r\n                            return \"");
// The markup is built once on the server, but the quote-plus fragments end the JavaScript string
// literal, so each row's full[5] and full[0] are joined in as it renders. full[5] is a sixth value
// in the row array beyond the five shown columns. This column cannot be searched or sorted.
Write(Html.cGridButton(Buttons.Edit, "gvWip", 0, "\"+ full[5]+\"", "\"+full[0]+\"", ButtonType.GridEdit));
WriteLiteral("\";\r\n                        }\r\n\r\n                    },\r\n                    { \"aTa" +
"rgets\": [1], \"sName\": \"");
// Columns 1 to 4 each take 20% width, and their sName values are sent with requests so the server
// can tell which field a sort refers to. Column 2, headed sample percentage, maps to
// STRATIFICATION_PERC.
Write("AUDIT_CCYY");
WriteLiteral("\", \"sWidth\": \"20%\" },\r\n                    { \"aTargets\": [2], \"sName\": \"");
Write("STRATIFICATION_PERC");
WriteLiteral("\", \"sWidth\": \"20%\" },\r\n                    { \"aTargets\": [3], \"sName\": \"");
Write("APPLICATION");
WriteLiteral("\", \"sWidth\": \"20%\" },\r\n                    { \"aTargets\": [4], \"sName\": \"");
Write("AUDITOR_NAME");
// The script ends here, still inside the form; the closing brace that follows ends the using block
// and writes the closing form tag.
WriteLiteral("\", \"sWidth\": \"20%\" },\r\n\r\n\r\n\r\n                ]\r\n            });\r\n        });\r\n\r\n    " +
"</script>\r\n");
}
        }
        #pragma warning restore 1998
    }
}
