/*
 * Renders an admin search page for a gratis work queue inside the shared page layout. A form
 * posting to Admin/ProcessRequest holds four filter fields (report date, VIN, account number,
 * status) and a row of action buttons. When the model asks for it, the form also holds a table
 * with only a header. A DataTables script at the end fills that table by POSTing the current
 * filter values to getGvgWorkQueuList. After each reply, the script reads the reply's isServerSide
 * flag to choose whether later paging and sorting go back to the server or stay in the browser.
 */
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Admin_GratisWorkQueue), @"mvc.1.0.view", @"/Views/Admin/GratisWorkQueue.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    
    /// <summary>
    /// Ties this class to the view path, which is the key used to find the page when a controller
    /// returns this view.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Admin/GratisWorkQueue.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Admin_GratisWorkQueue : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Admin.GratisWorkQueueVM>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page strictly top to bottom: page settings, then the form with its fields,
        /// buttons and optional table, then the script. The script must come after the table
        /// because it looks the table up by id as soon as it runs.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            
  
    // The title joins fixed text with a resource string, and the layout can read it from ViewBag.
    ViewBag.Title = "Gratis Work Queue" + "- " + Utility.Standard.Resources.AppResources.lblDefaultTitleIRP;
    // Sets the shared layout that wraps all the markup written by this method.
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
    // Stores this view's own path in ViewBag so code that runs later in the same request, such as
    // the layout, can read it.
    ViewBag.ViewPath = "~/Views/Admin/GratisWorkQueue.cshtml";


            WriteLiteral("\r\n");
            
// The DisplayPage route value is sent with the post, so the single ProcessRequest action can tell
// which page submitted. Disposing the form writes the closing form tag, so everything up to the
// end of this block posts with it; the script after the block is outside the form.
using (Html.BeginForm("ProcessRequest", "Admin", new { DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.GratisWorkQueue }))
{

                                                                                                                                        // Puts the model-state validation summary at the top
                                                                                                                                        // of the form, so errors from a failed post show
                                                                                                                                        // above the fields.
                                                                                                                                        Write(Utility.Core.Util.CelticGenericHtmlHelper.cValidationSummary(Html));

// The partial is rendered inside the form, so any hidden fields it writes are posted with the
// search.
await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

// The header component is told the ADMIN display page rather than the gratis page, and gets the
// admin header text as its page detail.
Write(await Component.InvokeAsync(IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName, new { DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.ADMIN, model = new Utility.Core.Models.PageHeaderModel { PageDetail = Utility.Standard.Resources.AppResources.hdrAdmin} }));

            // The default-button attribute names btnSearch as the button linked with this block of
            // inputs.
            WriteLiteral("    <div class=\"mainDiv\" default-button=\"btnSearch\">\r\n        <div class=\"searchPage\">\r\n            <div class=\"HeaderBackgroundColor myTablecontent\">");
            
                                                       Write(Utility.Standard.Resources.AppResources.hdrSearchGratisWorkQueue);

            WriteLiteral("</div>\r\n            <div class=\"myTable2Col\">\r\n                <div>\r\n                    <div>\r\n                        ");
            
                   // ReportDate is a nullable DateTime, so an empty box binds to null rather than
                   // failing to bind.
                   Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor<Utility.Core.Models.Admin.GratisWorkQueueVM, DateTime?>(Html, m => m.ReportDate, Utility.Standard.Resources.AppResources.lblReportDt));

            WriteLiteral("\r\n                    </div>\r\n                    <div>\r\n                        :\r\n                    </div>\r\n                    <div>\r\n                        ");
            
                   Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor<Utility.Core.Models.Admin.GratisWorkQueueVM, DateTime?>(Html, m => m.ReportDate));

            WriteLiteral("\r\n                    </div>\r\n\r\n                    <div>\r\n                        ");
            
                   Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor<Utility.Core.Models.Admin.GratisWorkQueueVM, string>(Html, m => m.VIN, Utility.Standard.Resources.AppResources.lblVin));

            WriteLiteral("\r\n                    </div>\r\n                    <div>\r\n                        :\r\n                    </div>\r\n                    <div>\r\n                        ");
            
                   Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor<Utility.Core.Models.Admin.GratisWorkQueueVM, string>(Html, m => m.VIN));

            WriteLiteral("\r\n                    </div>\r\n                </div>\r\n                <div>\r\n                    <div>\r\n                        ");
            
                   // AccountNo is a nullable int, so a blank entry binds to null. Text that is not
                   // a whole number cannot bind to this property.
                   Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor<Utility.Core.Models.Admin.GratisWorkQueueVM, int?>(Html, m => m.AccountNo, Utility.Standard.Resources.AppResources.lblAccountNo));

            WriteLiteral("\r\n                    </div>\r\n                    <div>\r\n                        :\r\n                    </div>\r\n                    <div>\r\n                        ");
            
                   Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor<Utility.Core.Models.Admin.GratisWorkQueueVM, int?>(Html, m => m.AccountNo));

            WriteLiteral("\r\n                    </div>\r\n\r\n                    <div>\r\n                        ");
            
                   Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor<Utility.Core.Models.Admin.GratisWorkQueueVM, string>(Html, m => m.Status, Utility.Standard.Resources.AppResources.lblStatus));

            WriteLiteral("\r\n                    </div>\r\n                    <div>\r\n                        :\r\n                    </div>\r\n                    <div>\r\n                        ");
            
                   // The dropdown takes its options from Model.StatusList, and the option matching
                   // Model.Status is the one shown as selected.
                   Write(Utility.Core.Util.CelticGenericHtmlHelper.cDropDownListFor<Utility.Core.Models.Admin.GratisWorkQueueVM, string>(Html, m => m.Status, Model.StatusList));

            WriteLiteral("\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <br />\r\n            <div class=\"myTableButton\">\r\n                <div class=\"myTablecontent\">\r\n                    <div>\r\n                        <div>\r\n                            ");
            
                       // The four buttons are written in order: submit, refresh, export to Excel,
                       // and help.
                       Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.Submit));

            WriteLiteral("\r\n                        </div>\r\n                        <div>\r\n                            ");
            
                       Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.Refresh));

            WriteLiteral("\r\n                        </div>\r\n                        <div>\r\n                            ");
            
                       Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.BTN_EXCEL));

            WriteLiteral("\r\n                        </div>\r\n                        <div>\r\n                            ");
            
                       // The extra GRATIS argument passes the help module to the help button.
                       Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.BTN_HELP,  Utility.Core.Util.HelpModule.GRATIS));

            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <br />\r\n        <div>\r\n");
            
             // When isDisplayGrid is false no table is written, and the script at the end finds no
             // element with the id gvWorkQueue.
             if (Model.isDisplayGrid)
            {

            // There are nine header cells, one for each entry in the script's aoColumns list, and
            // their order must match it. The first heading is hidden from sight but still read by
            // screen readers. The tbody starts empty because DataTables fills it.
            WriteLiteral("                <table id=\"gvWorkQueue\">\r\n                    <thead>\r\n                        <tr>\r\n                            <th><span class=\"visually-hidden\">Blank Heading</span></th>\r\n                            <th class=\"leftAlignwithPadding underline\">");
            
                                                                  Write(Utility.Standard.Resources.AppResources.lblVin);

            WriteLiteral("</th>\r\n                            <th class=\"leftAlignwithPadding underline\">");
            
                                                                  Write(Utility.Standard.Resources.AppResources.lblModel);

            WriteLiteral("</th>\r\n                            <th class=\"leftAlignwithPadding underline\">");
            
                                                                  Write(Utility.Standard.Resources.AppResources.lblMake);

            WriteLiteral("</th>\r\n                            <th class=\"leftAlignwithPadding underline\">");
            
                                                                  Write(Utility.Standard.Resources.AppResources.lblFuelType);

            WriteLiteral("</th>\r\n                            <th class=\"leftAlignwithPadding underline\">");
            
                                                                  Write(Utility.Standard.Resources.AppResources.lblVehType);

            WriteLiteral("</th>\r\n                            <th class=\"leftAlignwithPadding underline\">");
            
                                                                  Write(Utility.Standard.Resources.AppResources.lblAccountName);

            WriteLiteral("</th>\r\n                            <th class=\"leftAlignwithPadding underline\">");
            
                                                                  Write(Utility.Standard.Resources.AppResources.lblStatus);

            WriteLiteral("</th>\r\n                            <th class=\"leftAlignwithPadding\">");
            
                                                        Write(Utility.Standard.Resources.AppResources.lblReasons);

            WriteLiteral(@"</th>
                        </tr>
                    </thead>
                    <tbody></tbody>
                </table>
");
            
            }

            WriteLiteral("        </div>\r\n    </div>\r\n");
            
}

            // The $.ready promise gets an empty handler, so the DataTable call below does not wait
            // for the document. It runs as soon as the script is parsed, which works only because
            // the table markup comes before this script.
            WriteLiteral(@"
<script type=""text/javascript"">
    $.when($.ready).then(function () {
    });
        $('#gvWorkQueue').DataTable(
            {
                ""bJQueryUI"": false,
                ""bFilter"": false,
                ""bLengthChange"": false,
                ""aLengthMenu"": [");
            
                            // The only page-size option is BLOCK_SIZE, and the size picker is
                            // turned off by bLengthChange false. Each page therefore shows
                            // BLOCK_SIZE rows.
                            Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

            WriteLiteral("],\r\n                \"iDisplayLength\": Number(");
            
                                    Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

            // The relative URL is resolved one path segment above the current page. fnServerData
            // sends each request as a POST carrying the DataTables parameters. If the reply has
            // isServerSide false, the script works out which page to show and redraws it. For
            // example, with BLOCK_SIZE 10 and a display start of 20, the division 20 / "10" gives
            // 2, because JavaScript turns the quoted number into a number. Passing false to draw
            // keeps the current paging instead of going back to page one.
            WriteLiteral(@"),
                ""bServerSide"": true,
                ""sPaginationType"": ""full_numbers"",
                ""sAjaxSource"": '../getGvgWorkQueuList',
                ""fnServerData"": function (sSource, aoData, fnCallback, oSettings) {
                    oSettings.jqXHR = $.ajax({
                        ""type"": ""POST"",
                        ""url"": sSource,
                        ""data"": aoData,
                        ""success"": function (data, success, json) {
                            fnCallback(data);
                            if (data.isServerSide == false) {
                                var pageno = (oSettings._iDisplayStart / """);
            
                                                                     Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

            WriteLiteral(@""");
                                $('#gvWorkQueue').DataTable().page(pageno).draw(false);
                            }
                        },
                        ""error"": function (error1, error2) {
                            alert(""Error Type:"" + error1.toString() + ""\n"" + ""Error Details:"" + error2.toString());
                        }
                    });
                },
                ""fnServerParams"": function (aoData) {
                    var reportDate = ""#");
            
                               // IdFor writes the real element ids of the form inputs, so the
                               // selectors still match if the ids change. For example, the VIN
                               // textbox gives the selector "#" followed by that textbox's id.
                               Write(Html.IdFor(m => m.ReportDate));

            WriteLiteral("\";\r\n                    var vin = \"#");
            
                           Write(Html.IdFor(m => m.VIN));

            WriteLiteral("\";\r\n                    var accountNo = \"#");
            
                               Write(Html.IdFor(m => m.AccountNo));

            WriteLiteral("\";\r\n                    var status = \"#");
            
                              Write(Html.IdFor(m => m.Status));

            WriteLiteral("\";\r\n\r\n                    aoData.push({ \"name\": \"");
            
                                         // Each value is sent under the property's own name, such
                                         // as "VIN" for nameof(Model.VIN), so the server can bind
                                         // it back to the matching view model property.
                                         Write(nameof(Model.ReportDate));

            WriteLiteral("\", \"value\": $(reportDate).val() },\r\n                                { \"name\": \"");
            
                                         Write(nameof(Model.VIN));

            WriteLiteral("\", \"value\": $(vin).val() },\r\n                                { \"name\": \"");
            
                                         Write(nameof(Model.AccountNo));

            WriteLiteral("\", \"value\": $(accountNo).val() },\r\n                                { \"name\": \"");
            
                                         Write(nameof(Model.Status));

            // After every draw, the server-side mode is set from the last reply's isServerSide
            // value. When it is false, later paging and sorting run in the browser on the rows
            // already loaded, until something turns server-side mode back on. This step reads
            // jqXHR.responseJSON, so the reply must be JSON. The first column draws a Select
            // button for each row.
            WriteLiteral("\", \"value\": $(status).val() }\r\n                        );\r\n                },\r\n                \"fnDrawCallback\": function (oSettings) {\r\n                    oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;\r\n                },\r\n                \"aoColumns\": [\r\n                    {\r\n                        \"sName\": \"VIN_ID\",\r\n                        \"bSearchable\": false,\r\n                        \"bSortable\": false,\r\n                        \"sWidth\": \"5%\",\r\n                        \"mRender\": function (data, type, full) {\r\n                            return \"");
            
                               // The text written here sits inside a double-quoted JavaScript
                               // string. The argument "\"+ full[0]+\"" closes that string, joins
                               // in the row's first cell value, and opens the string again. So the
                               // markup from this helper must not carry any other unescaped double
                               // quotes.
                               Write(Utility.Core.Util.CelticHtmlHelper.cGridButton(Html, Utility.Core.Util.Buttons.Select, "getGvgWorkQueuList",0 ,  "\"+ full[0]+\"",Utility.Standard.Resources.AppResources.btnSelect, Utility.Core.Util.ButtonType.SUB));

            // The sName values name each column in server-side requests, and the first two columns
            // both use VIN_ID. The widths add up to 100 percent: 5+10+5+5+5+10+15+10+35. REASONS
            // cannot be sorted, just like the button column.
            WriteLiteral("\";\r\n                        },\r\n                    },\r\n                    { \"sName\": \"VIN_ID\", \"sClass\": \"leftAlign\", \"sWidth\": \"10%\" },\r\n                    { \"sName\": \"MODEL_CCYY\", \"sClass\": \"leftAlign\", \"sWidth\": \"5%\" },\r\n                    { \"sName\": \"MODEL_MAKE_IND\", \"sClass\": \"leftAlign\", \"sWidth\": \"5%\" },\r\n                    { \"sName\": \"FUEL_TYPE_IND\", \"sClass\": \"leftAlign\", \"sWidth\": \"5%\" },\r\n                    { \"sName\": \"BODY_STYLE_IND\", \"sClass\": \"leftAlign\", \"sWidth\": \"10%\" },\r\n                    { \"sName\": \"OWNER_NAME\", \"sClass\": \"leftAlign\", \"sWidth\": \"15%\" },\r\n                    { \"sName\": \"STATUS\", \"sClass\": \"leftAlign\", \"sWidth\": \"10%\" },\r\n                    { \"sName\": \"REASONS\", \"sClass\": \"leftAlign\", \"sWidth\": \"35%\", \"bSortable\": false }\r\n                ]\r\n            });\r\n</script>");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked with RazorInject are filled by the view activator before ExecuteAsync
        /// runs. The default! starting value only quiets nullable warnings until then.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// The helper is typed on GratisWorkQueueVM, which lets the IdFor lambdas in the script
        /// refer to model properties directly.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Admin.GratisWorkQueueVM> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
