/*
 * Renders the transmittal report page inside the shared IRP layout. It opens a form that posts to
 * the admin controller's ProcessRequest action, then writes a page header, hidden fields, the
 * report-type and month dropdowns and four buttons. When the model asks for it, it also writes an
 * empty table. The script at the end fills that table by POSTing to FillViewTransmittalReportGrid.
 * That script reads the report type and month from the hidden fields hdfReportType and hdfMonth,
 * not from the dropdowns. Each row's view link posts that row's file path to
 * ViewTransmittalReport_View_Click.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Admin_ViewTransmittalReport), @"mvc.1.0.view", @"/Views/Admin/VIEW_TRANSMITTAL_REPORT.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::Utility.Core;
    using global::Utility.Core.Util;
    using global::Utility.Standard.Resources;
    using global::Utility.Core.Models;
    using global::IRPMvc.Core.Components.IRPPVPageHeader;
    using global::Utility.Standard.Util;
    using static global::Utility.Standard.Util.ControllerConstants;
    using static global::Utility.Standard.Util.Constants;

    /// <summary>
    /// The page is typed to ViewTransmittalReportVM, whose ReportType, Month, ReportTypeList,
    /// MonthList and isDisplayGrid drive everything written below.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Admin/VIEW_TRANSMITTAL_REPORT.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Admin_ViewTransmittalReport : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Admin.ViewTransmittalReportVM>
    {
        /// <summary>
        /// Writes the page in document order. The form's using block ends after the grid section,
        /// so the closing form tag comes before the script, and the script sits outside the form.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 1 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
  
    // The title is two resource strings joined by " - ", so a change to either resource changes
    // the browser title.
    ViewBag.Title = AppResources.hdrReports + " - " + AppResources.lblDefaultTitleIRP;
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
    ViewBag.ViewPath = "~/Views/Admin/ViewTransmittalReport.cshtml";

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
#nullable restore
#line 8 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
 // The route values fix Page to DisplayPage.TransmittalReport and ButtonClicked to "btn" followed
 // by Buttons.Submit. Disposing the form at the matching closing brace writes the closing form
 // tag.
 using (Html.BeginForm("ProcessRequest", IRPMvc.Core.Controllers.AdminController.ControllerName, new { Page = DisplayPage.TransmittalReport, ButtonClicked = "btn" + Buttons.Submit }))
{
    // The validation summary is written first inside the form, so messages from a failed post
    // appear above the inputs.
    Write(CelticGenericHtmlHelper.cValidationSummary(Html, false));

#line default
#line hidden
#nullable disable
#nullable restore
#line 10 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
// The header component is awaited so its output lands here in order. It gets
// DisplayPage.ViewTransmittalReport and a header model whose PageDetail and EntFun come from
// resources.
Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = DisplayPage.ViewTransmittalReport, model = new PageHeaderModel() {PageDetail = AppResources.lblReports, EntFun = AppResources.lblTransmittalReport} }));

#line default
#line hidden
#nullable disable
#nullable restore
#line 10 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
                                                                                                                                                                                                                      
    // The shared hidden-field partial is rendered inside the form, so its fields post with it.
    await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
    // The script finds these two inputs by the names hdfReportType and hdfMonth with type hidden.
    // Renaming either one, or emitting it as another input type, leaves the grid request with an
    // undefined value. Their values are the model's at render time.
    Write(CelticGenericHtmlHelper.cHidden(Html, "hdfReportType", Model.ReportType));
    Write(CelticGenericHtmlHelper.cHidden(Html, "hdfMonth", Model.Month));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"    <div class=""mainDiv"">
        <div class=""wrapper wrapper-content animated fadeInUp"">
            <div class=""box-wrapper"">
                <div class=""box-content"">
                    <div class=""row"">
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
#nullable restore
#line 23 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
                           // The label is bound to ReportType, so its for attribute matches the
                           // dropdown written just below.
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.ReportType, AppResources.lblSelectReportType));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
#nullable restore
#line 26 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
                           // The dropdown posts under the ReportType property name, with its
                           // options taken from ReportTypeList.
                           Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.ReportType, Model.ReportTypeList));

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
#line 30 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.Month, AppResources.lblSelectMonth));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
#nullable restore
#line 33 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
                           // The month dropdown works the same way: it binds to Month and takes
                           // its options from MonthList.
                           Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.Month, Model.MonthList));

#line default
#line hidden
#nullable disable
            // Closes the input rows and wrapper divs, then opens the centred button list, with
            // each button in its own list item.
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n\r\n        <div class=\"bottom-button middleButton\">\r\n            <ul>\r\n                <li>");
#nullable restore
#line 44 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
               Write(CelticHtmlHelper.cButton(Html, Buttons.Submit));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n                <li>");
#nullable restore
#line 45 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
               Write(CelticHtmlHelper.cButton(Html, Buttons.Reset));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n                <li>");
#nullable restore
#line 46 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
               Write(CelticHtmlHelper.cButton(Html, Buttons.Return));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n                <li>");
#nullable restore
#line 47 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
               // The help button gets HelpModule.Admin, unlike the other three buttons, which take
               // only the button kind.
               Write(CelticHtmlHelper.cButton(Html, Buttons.Help, HelpModule.Admin));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n\r\n");
#nullable restore
#line 50 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
          
            // The grid markup is written only when isDisplayGrid is true. The script below is
            // still written either way, and its table selector then matches no element.
            if (Model.isDisplayGrid)
            {

#line default
#line hidden
#nullable disable
            // The table has two header cells and an empty tbody. Every row comes from the server
            // through the grid script.
            WriteLiteral(@"            <div class=""wrapper wrapper-content animated fadeInUp"">
                <div class=""box-wrapper"">
                    <div class=""box-content"">
                        <table class=""table dataTable table-bordered"" id=""TtrReportGrid"">
                            <thead>
                                <tr>
                                    <th>");
#nullable restore
#line 58 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
                                   Write(AppResources.hdrReportFiles);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th>");
#nullable restore
#line 59 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
                                   Write(AppResources.hdrLinkToView);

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
#line 66 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
            }

#line default
#line hidden
#nullable disable
            // Closes mainDiv. The brace that follows ends the using block, which is where the form
            // closes.
            WriteLiteral("    </div>\r\n");
#nullable restore
#line 68 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
}

#line default
#line hidden
#nullable disable
            // Sets the grid to server-side mode with no search box and no page-length picker, so
            // paging and sorting requests go to the server.
            WriteLiteral("<script type=\"text/javascript\" charset=\"utf-8\">\r\n    $(document).ready(function () {\r\n    $(\"#TtrReportGrid\").dataTable({\r\n        \"bJQueryUI\": false,\r\n        \"bFilter\": false,\r\n        \"bLengthChange\": false,\r\n        \"bServerSide\": true,\r\n        \"sPaginationType\": \"full_numbers\",\r\n        \"aLengthMenu\": [");
#nullable restore
#line 78 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
                   // BLOCK_SIZE is the only length-menu option and is also iDisplayLength, so the
                   // page size is fixed at that value.
                   Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            WriteLiteral("],\r\n        \"iDisplayLength\": Number(");
#nullable restore
#line 79 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
                            Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            // Posts DataTables' request data to the relative URL resolved against the current page
            // and hands the reply to fnCallback. If the reply says isServerSide is false, it works
            // out the zero-based page from the display start and redraws that page locally;
            // draw(false) keeps the current paging. For example, a display start of 20 with a
            // block size of 10 gives page 2, the third page.
            WriteLiteral(@"),
        ""bAutoWidth"": false,
        
        ""sAjaxSource"": '../FillViewTransmittalReportGrid',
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
#line 88 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
                                                               // BLOCK_SIZE is written inside quotes, so JavaScript
                                                               // turns the string into a number for the division.
                                                               Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                        $('#TtrReportGrid').DataTable().page(pageno).draw(false);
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
#line 97 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
                            // Adds ReportType and Month to every grid request. These names are the
                            // parameter names the server action receives.
                            Write("ReportType");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"value\": $(\"input[name=\'hdfReportType\'][type=\'hidden\']\").val() },\r\n                        { \"name\": \"");
#nullable restore
#line 98 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
                           Write("Month");

#line default
#line hidden
#nullable disable
            // After each draw, this copies the reply's isServerSide flag into the grid settings. A
            // reply with false therefore switches later paging and sorting to the rows already
            // loaded. The flag is read from jqXHR.responseJSON, which is only filled when the
            // reply is parsed as JSON.
            WriteLiteral(@""", ""value"": $(""input[name='hdfMonth'][type='hidden']"").val() }
                       );
        },
        ""fnDrawCallback"": function (oSettings) {
            oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;
        },
        ""aoColumns"": [
        { ""sName"": """);
#nullable restore
#line 105 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
                // The first column shows the NAME value and takes 80% of the width. It stays
                // sortable and searchable.
                Write("NAME");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"sWidth\": \"80%\" },\r\n        {\r\n            \"sName\": \"");
#nullable restore
#line 107 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
                // The second column can be neither searched nor sorted. Its render function
                // ignores the cell value and builds the link from full[1], the second entry of the
                // row array.
                Write("FULLNAME");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""",
            ""bSearchable"": false,
            ""bSortable"": false,
            ""sWidth"": ""20%"",
            ""mRender"": function (data, type, full) {
                return '<a href=""javascript:popUpReportFile(\'' + full[1] + '\');"">");
#nullable restore
#line 111 "E:\Ralravik\Code\MVC\IRPMvc.Core\Views\Admin\ViewTransmittalReport.cshtml"
                                                                                // The link text comes from the View resource, so
                                                                                // every row's link shows the same label.
                                                                                Write(AppResources.lblView);

#line default
#line hidden
#nullable disable
            // popUpReportFile posts the clicked row's path as filePath. On failure it shows an
            // alert with both error objects converted to strings.
            WriteLiteral(@"</a>';
            }
        }
        ]
    });
    });

    function popUpReportFile(filePath) {
        var url = '../ViewTransmittalReport_View_Click';
        $.ajax({
            ""type"": ""POST"",
            ""url"": url,
            ""data"": { ""filePath"": filePath },
            ""success"": function (data, success, json) {
                eval(data);
            },
            ""error"": function (error1, error2) {
                alert(""Error Type:"" + error1.toString() + ""\n"" + ""Error Details:"" + error2.toString());
            }
        });
    }
</script>
");
        }
        #pragma warning restore 1998
#nullable restore
        /// <summary>
        /// Properties marked RazorInject are filled from the service container when the page is
        /// activated, before ExecuteAsync runs. Their private setters keep page code from replacing
        /// them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; }
#nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; }
#nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; }
#nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
#nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
#nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
#nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
#nullable restore
        /// <summary>
        /// Html is typed to the view model, so lambdas such as m =&gt; m.ReportType are checked
        /// against ViewTransmittalReportVM.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Admin.ViewTransmittalReportVM> Html { get; private set; }
    }
}
#pragma warning restore 1591
