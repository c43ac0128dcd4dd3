#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Fleet_UpdateFleetSearch), @"mvc.1.0.view", @"/Views/Fleet/UpdateFleetSearch.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Html;
    using IRPMvc.Core.Controllers;
    using Utility.Core.Models;
    using Utility.Core.Util;

#nullable restore
#line 2 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 9 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.RazorPages;

#line default
#line hidden
#nullable disable
#nullable restore
#line 10 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\_ViewImports.cshtml"
using IRPMvc.Core;

#line default
#line hidden
#nullable disable
#nullable restore
#line 11 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\_ViewImports.cshtml"
using Utility.Standard.Util;

#line default
#line hidden
#nullable disable
#nullable restore
#line 12 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\_ViewImports.cshtml"
using static Utility.Standard.Util.Constants;

#line default
#line hidden
#nullable disable
#nullable restore
#line 14 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\_ViewImports.cshtml"
using static Utility.Standard.Resources.AppResources;

#line default
#line hidden
#nullable disable
#nullable restore
#line 15 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Fleet/UpdateFleetSearch.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_Fleet_UpdateFleetSearch : Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Fleet.UpdateFleetSearchVM>
    #nullable disable
    {
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = null;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; } = null;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = null;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = null;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = null;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = null;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = null;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Fleet.UpdateFleetSearchVM> Html { get; private set; } = null;
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n\r\n\r\n");
#nullable restore
#line 4 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
  
    ViewBag.Title = hdfUpdateFleetSearch + " - " + lblDefaultTitleIRP;
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
    ViewBag.ViewPath = "~/views/fleet/updatefleetsearch.cshtml";

#line default
#line hidden
#nullable disable
            WriteLiteral("<div>\r\n");
#nullable restore
#line 9 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
     using (Utility.Core.Extensions.MVCExtensions.BeginForm(Html, "ProcessRequest", FleetController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.UpdateFleetSearch }, FormMethod.Post, new { id = "btn" + Buttons.SELECT.ToString() }))
    {
        

#line default
#line hidden
#nullable disable
#nullable restore
#line 11 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
   Write(Html.cValidationSummary());

#line default
#line hidden
#nullable disable
        WriteLiteral("\r\n");
#nullable restore
#line 12 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
   Write(await Component.InvokeAsync(IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName, new { DisplayPage = ControllerConstants.DisplayPage.UPDATE_FLEET, model = new PageHeaderModel() { PageDetail = lblFleet } }));

#line default
#line hidden
#nullable disable
#nullable restore
#line 12 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                                                                                                                                                                                                           
#line default
#line hidden
#nullable disable
#nullable restore
#line 13 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
   await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

#line default
#line hidden
#nullable disable
            WriteLiteral("            <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n                <div class=\"box-wrapper\">\r\n                    <div class=\"box-title\">\r\n                        <h4>");
#nullable restore
#line 16 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                       Write(hdrFleetSearch);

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
#line 21 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                               Write(Html.cLabelFor(m => m.AccountNO, lblAccountNo));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                </div>
                                <div class=""input-box"">
                                    ");
#nullable restore
#line 24 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                               Write(Html.cTextBoxFor(m => m.AccountNO));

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
#line 30 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                               Write(Html.cLabelFor(m => m.FleetNo, lblFleetNo));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                </div>
                                <div class=""input-box"">
                                    ");
#nullable restore
#line 33 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                               Write(Html.cTextBoxFor(m => m.FleetNo));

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
#line 39 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                               Write(Html.cLabelFor(m => m.FleetExpiryYear, lblFleetExpiryYear));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                </div>
                                <div class=""input-box"">
                                    ");
#nullable restore
#line 42 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                               Write(Html.cTextBoxFor(m => m.FleetExpiryYear, new Dictionary<string, object> {{ "aria-describedby", "FleetExpiryYear-error" }}));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                    <span id=""FleetExpiryYear-error"" data-valmsg-for=""FleetExpiryYear"" data-valmsg-replace=""true"" 
                                        class=""visually-hidden""></span>
                                </div>
                            </div>

                            <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                <div class=""input-label"">
                                    ");
#nullable restore
#line 50 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                               Write(Html.cLabelFor(m => m.Tin, lblBN));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                </div>
                                <div class=""input-box"">
                                    ");
#nullable restore
#line 53 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                               Write(Html.cTextBoxFor(m => m.Tin));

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
#line 59 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                               Write(Html.cLabelFor(m => m.USDot, lblUSDotNo));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                </div>
                                <div class=""input-box"">
                                    ");
#nullable restore
#line 62 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                               Write(Html.cTextBoxFor(m => m.USDot));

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
#line 68 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                               Write(Html.cLabelFor(m => m.LegalName, lblAccountName));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                </div>
                                <div class=""input-box"">
                                    ");
#nullable restore
#line 71 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                               Write(Html.cTextBoxFor(m => m.LegalName, new Dictionary<string, object> { { "class", "wideText" } }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
#nullable restore
#line 74 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                            
                                if (!Utility.Standard.Util.StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                                {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                    <div class=""input-label"">
                                        ");
#nullable restore
#line 78 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                   Write(Html.cLabelFor(m => m.DBAName, lblOperatingAs));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                    </div>
                                    <div class=""input-box"">
                                        ");
#nullable restore
#line 81 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                   Write(Html.cTextBoxFor(m => m.DBAName, new Dictionary<string, object> { { "class", "wideText" } }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                    </div>\r\n                                </div>\r\n");
#nullable restore
#line 84 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                }
                            

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                        </div>
                    </div>
                </div>
            </div>


            <div class=""bottom-button"">
                <ul>
                    <li>");
#nullable restore
#line 91 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                   Write(Html.cButton(Buttons.Proceed));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n                    <li>");
#nullable restore
#line 92 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                   Write(Html.cButton(Buttons.RefreshUpdFlt));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n                    <li>");
#nullable restore
#line 93 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                   Write(Html.cButton(Buttons.Quit));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n                    <li>");
#nullable restore
#line 94 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                   Write(Html.cButton(Buttons.HELP, HelpModule.UPDATE_FLEET));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n                </ul>\r\n            </div>\r\n");
#nullable restore
#line 97 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                if (Model.isDisplayCustGrid)
                {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                <div class=""wrapper wrapper-content animated fadeInUp"">
                    <div class=""box-wrapper"">
                        
                        <div class=""box-content"">
                            <table class=""table dataTable table-bordered"" id=""FleetUpdateSearchGrid"">
                                <thead>
                                    <tr>
                                        <th><span class=""visually-hidden"">Blank Heading</span></th>
                                        <th");
            BeginWriteAttribute("class", " class=\"", 6381, "\"", 6389, 0);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 108 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                                                        Write(lblAccountNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                        <th");
            BeginWriteAttribute("class", " class=\"", 6467, "\"", 6475, 0);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 109 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                                                        Write(lblFleetNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                        <th");
            BeginWriteAttribute("class", " class=\"", 6551, "\"", 6559, 0);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 110 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                                                        Write(lblFleetExpiryYear);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                        <th");
            BeginWriteAttribute("class", " class=\"", 6643, "\"", 6651, 0);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 111 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                                                        Write(lblAccountName);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                        <th");
            BeginWriteAttribute("class", " class=\"", 6731, "\"", 6739, 0);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 112 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                                                        Write(lblUSDotNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                        <th");
            BeginWriteAttribute("class", " class=\"", 6815, "\"", 6823, 0);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 113 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                                                        Write(lblParentRin);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                        <th");
            BeginWriteAttribute("class", " class=\"", 6901, "\"", 6909, 0);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 114 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                                                        Write(lblOperatingAs);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                        <th");
            BeginWriteAttribute("class", " class=\"", 6989, "\"", 6997, 0);
            EndWriteAttribute();
            WriteLiteral(@">
                                            ");
#nullable restore
#line 116 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                       Write(lblFleetType);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                            <div class=""inline"">
                                                <span><i class=""fa fa-question-circle fa-customX text"" title=""Fleet Type Format Help"" href=""javascript:void(0);"" onmouseout=""HideTooltip(event, 'ToolTipsFleetType');"" onmouseover=""    ShowTooltip(event, 'ToolTipsFleetType', 1, 1);""></i></span>
                                            </div>
                                        </th>
                                    </tr>
                                </thead>
                                <tbody></tbody>
                            </table>                         
                        </div>
                    </div>
                </div>
");
#nullable restore
#line 131 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                }

#line default
#line hidden
#nullable disable
#nullable restore
#line 132 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
           await Html.RenderPartialAsync("_FleetFormatHelpPV");

#line default
#line hidden
#nullable disable
#nullable restore
#line 133 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
    }

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n\r\n\r\n<script type=\"text/javascript\">\r\n\r\n    $(document).ready(function () {\r\n\r\n        $(\"#FleetUpdateSearchGrid\").dataTable({\r\n            \"sPaginationType\": \"full_numbers\",\r\n            \"bFilter\": false,\r\n            \"bLengthChange\": false,\r\n            \"aLengthMenu\": [");
#nullable restore
#line 146 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                           Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
#nullable restore
#line 147 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                 Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"),
            ""bAutoWidth"": false,
            ""bJQueryUI"": false,
            ""bServerSide"": true,
            ""bDestroy"": true,
            ""aaSorting"": [[1, 'DESC']],
            ""sServerMethod"": ""POST"",
            ""sAjaxSource"": '../getFleetListForEnq',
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
#line 165 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                                                                        Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                            $('#FleetUpdateSearchGrid').DataTable().page(pageno).draw(false);
                        }
                    },
                    ""error"": function (error1, error2) {
                        alert(""Error Type:"" + error1.toString() + ""\n"" + ""Error Details:"" + error2.toString());
                    }
                });
            },
            ""fnServerParams"": function (aoData) {
                var accountNo = ""#");
#nullable restore
#line 175 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                Write(Html.IdFor(m => m.AccountNO));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
                var fleetNo = ""#");
#nullable restore
#line 176 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                Write(Html.IdFor(m => m.FleetNo));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
                var fleetExpYear = ""#");
#nullable restore
#line 177 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                    Write(Html.IdFor(m => m.FleetExpiryYear));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
                var usdotNo = ""#");
#nullable restore
#line 178 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                Write(Html.IdFor(m => m.USDot));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
                var tin = ""#");
#nullable restore
#line 179 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                            Write(Html.IdFor(m => m.Tin));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
                var legalName = ""#");
#nullable restore
#line 180 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                 Write(Html.IdFor(m => m.LegalName));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
                var dbaName = ""#");
#nullable restore
#line 181 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                Write(Html.IdFor(m => m.DBAName));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
                var cmvFleetType = ""#");
#nullable restore
#line 182 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                    Write(Html.IdFor(m => m.cmvFleetType));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";

                aoData.push(
                    { ""name"": """);
#nullable restore
#line 185 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                       Write("AccountNo");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""value"": $(accountNo).val() },
                    { ""name"": """);
#nullable restore
#line 186 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                       Write("FleetNbr");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""value"": $(fleetNo).val() },
                    { ""name"": """);
#nullable restore
#line 187 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                       Write("FltExpYear");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""value"": $(fleetExpYear).val() },
                    { ""name"": """);
#nullable restore
#line 188 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                       Write("TinNbr");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""value"": $(tin).val() },
                    { ""name"": """);
#nullable restore
#line 189 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                       Write("RegistrantName");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""value"": $(legalName).val() },
                    { ""name"": """);
#nullable restore
#line 190 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                       Write("USDOT");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""value"": $(usdotNo).val() },
                    { ""name"": """);
#nullable restore
#line 191 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                       Write("DBA");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""value"": $(dbaName).val() }
                    );
            },
            ""fnDrawCallback"": function (oSettings) {
                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;
            },
            ""aoColumns"": [
                {
                    ""sName"": """);
#nullable restore
#line 198 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                       Write("ACCOUNT_NBR");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""",
                    ""bSearchable"": false,
                    ""bSortable"": false,
                    ""mRender"": function (data, type, full) {
                        return """);
#nullable restore
#line 202 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                                  Write(Html.cGridButton(Buttons.FleetSelect, "FleetUpdateSearchGrid", 0, "\"+full[1]+'#'+full[2]+'#'+full[3]+'#'+full[9]+\"", btnSelect, ButtonType.Submit));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
                    },
                    ""sWidth"": ""5%""
                },
                { ""sName"": """);
#nullable restore
#line 205 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                          Write("ACCOUNT_NBR");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""sWidth"": ""8%"", ""sClass"": ""leftAlign"" },
                { ""sName"": """);
#nullable restore
#line 206 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                          Write("FL_NBR");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""sWidth"": ""8%"", ""sClass"": ""leftAlign"" },
                { ""sName"": """);
#nullable restore
#line 207 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                          Write("FL_EXP_CCYY");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""sWidth"": ""8%"", ""sClass"": ""leftAlign"" },
                { ""sName"": """);
#nullable restore
#line 208 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                          Write("REGISTRANT_NAME");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""sWidth"": ""8%"", ""sClass"": ""leftAlign"" },
                { ""sName"": """);
#nullable restore
#line 209 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                          Write("USDOT_NBR");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""bVisible"": false, ""sWidth"": ""7%"", ""sClass"": ""leftAlign"" },
                { ""sName"": """);
#nullable restore
#line 210 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                          Write("FL_CVOR");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""sWidth"": ""7%"", ""sClass"": ""leftAlign"" },
                { ""sName"": """);
#nullable restore
#line 211 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                          Write("FL_DBA_NAME");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""sWidth"": ""10%"", ""sClass"": ""leftAlign"" },
                { ""sName"": """);
#nullable restore
#line 212 "C:\Sources\IRP\Sources\UI\CoreUIStandard\IRPMvc.Core\Views\Fleet\UpdateFleetSearch.cshtml"
                          Write("FL_CARRIER_TYPE_IND");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""sWidth"": ""5%"", ""sClass"": ""leftAlign"" }
            ]
        });
    });
</script>
");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
