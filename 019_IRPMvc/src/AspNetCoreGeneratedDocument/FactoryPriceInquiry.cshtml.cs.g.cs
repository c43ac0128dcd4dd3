#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_FactoryPriceInquiry_FactoryPriceInquiry), @"mvc.1.0.view", @"/Views/FactoryPriceInquiry/FactoryPriceInquiry.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 3 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
using Utility.Core.Models;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
using Utility.Core.Util;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
using Utility.Standard.Util;

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
using Utility.Core.Extensions;

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 9 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
using Utility.Standard.Resources;

#line default
#line hidden
#nullable disable
#nullable restore
#line 10 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
using Utility.Core.Models.FactoryPriceInquiry;

#line default
#line hidden
#nullable disable
#nullable restore
#line 11 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
using IRPMvc.Core.Controllers;

#line default
#line hidden
#nullable disable
#nullable restore
#line 12 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
using IRPMvc.Core.Components.IRPPVPageHeader;

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FactoryPriceInquiry/FactoryPriceInquiry.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_FactoryPriceInquiry_FactoryPriceInquiry : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.FactoryPriceInquiry.FactoryPriceInquiryVM>
    #nullable disable
    {
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; }

        #line default
        #line hidden
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; }

        #line default
        #line hidden
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; }

        #line default
        #line hidden
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }

        #line default
        #line hidden
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }

        #line default
        #line hidden
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }

        #line default
        #line hidden
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }

        #line default
        #line hidden
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.FactoryPriceInquiry.FactoryPriceInquiryVM> Html { get; private set; }

        #line default
        #line hidden
        #nullable disable
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 3 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
  
    ViewBag.Title = "Factory Price Inquiry - " + AppResources.lblDefaultTitleIRP;
    Layout = "~/Views/Shared/_BaseLayoutForInquiry.cshtml";
    ViewBag.ViewPath = "~/views/FactoryPriceInquiry/FactoryPriceInquiry.cshtml";

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n\r\n");
#nullable restore
#line 11 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
using (Html.BeginForm("ProcessRequest", FactoryPriceInquiryController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.FactoryPriceInquiry }, FormMethod.Post, new { @class = "btn" + Buttons.Download }))
{

#line default
#line hidden
#nullable disable
#nullable restore
#line 12 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
   Write(Html.cValidationSummary(false));

#line default
#line hidden
#nullable disable
#nullable restore
#line 13 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
   await Html.RenderPartialAsync(@"~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

#line default
#line hidden
#nullable disable
#nullable restore
#line 14 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.AdditionalInquiries, model = new PageHeaderModel() { PageDetail = AppResources.lbladditiionalInquiries, EntFun = AppResources.hdrFactoryPriceInquiry } }));

#line default
#line hidden
#nullable disable
            WriteLiteral("    <div class=\"mainDiv\">\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\">\r\n                    <h4>");
#nullable restore
#line 19 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
                   Write(AppResources.hdrFactoryPriceSearch);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</h4>
                </div>
                <div class=""box-content"">
                    <div class=""row"">
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label""> ");
#nullable restore
#line 23 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
                                                 Write(Html.cLabelFor(m => m.BodyStyle, AppResources.lblVehType));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
#nullable restore
#line 24 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
                                              Write(Html.cDropDownListFor(m => m.BodyStyle, Model.BodyStyleList));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</div>
                        </div>
                    </div>
                </div>
            </div>
        </div>

        <div class=""bottom-button middleButton"">
            <ul>
                <li> ");
#nullable restore
#line 31 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
                Write(Html.cButton(Buttons.Download));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n                <li> ");
#nullable restore
#line 32 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
                Write(Html.cButton(Buttons.Reset));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n                <li> ");
#nullable restore
#line 33 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
                Write(Html.cButton(Buttons.Return));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n                <li>");
#nullable restore
#line 34 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
               Write(Html.cButton(Buttons.HelpForModul, HelpModule.FactoryPriceInquiry));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n\r\n");
#nullable restore
#line 38 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
        if (Model.isDisplayGrid)
        {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"            <div class=""wrapper wrapper-content animated fadeInUp"">
                <div class=""box-wrapper"">
                    <div class=""box-content"">
                        <table width=""100%"" class=""table dataTable table-bordered"" id=""FactoryPriceGrid"">
                            <thead>
                                <tr>
                                    <th class=""leftAlignwithPadding"">");
#nullable restore
#line 44 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
                                                               Write(AppResources.lblYear);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th class=\"leftAlignwithPadding\">");
#nullable restore
#line 45 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
                                                               Write(AppResources.lbl2Axles);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th class=\"leftAlignwithPadding\">");
#nullable restore
#line 46 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
                                                               Write(AppResources.lbl3Axles);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th class=\"leftAlignwithPadding\">");
#nullable restore
#line 47 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
                                                               Write(AppResources.lblJurisdiction);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                </tr>\r\n                            </thead>\r\n                            <tbody></tbody>\r\n                        </table>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n");
#nullable restore
#line 54 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
        }

#line default
#line hidden
#nullable disable
            WriteLiteral("    </div>\r\n    <script type=\"text/javascript\">\r\n        $(document).ready(function () {\r\n            $(\"#FactoryPriceGrid\").dataTable({\r\n\r\n                \"sPaginationType\": \"full_numbers\",\r\n                \"bFilter\": false,\r\n                \"bLengthChange\": false,\r\n                \"aLengthMenu\": [");
#nullable restore
#line 65 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
                           Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            WriteLiteral("],\r\n                \"iDisplayLength\": Number(");
#nullable restore
#line 66 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
                                   Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"),
                ""bAutoWidth"": false,
                ""bJQueryUI"": false,
                ""bServerSide"": true,
                ""bDestroy"": true,
                ""sServerMethod"": ""POST"",
                ""sAjaxSource"": '../GetFactoryPricesList',
                ""fnDrawCallback"": function (oSettings) {
                    oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;
                },
                ""aaSorting"": [[0, ""desc""]],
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
#line 85 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
                                                                         Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                                $('#FactoryPriceGrid').DataTable().page(pageno).draw(false);
                            }
                        },
                        ""error"": function (error1, error2) {
                            alert(""Error Type:"" + error1.toString() + ""\n"" + ""Error Details:"" + error2.toString());
                        }
                    });
                },
                ""fnServerParams"": function (aoData) {
                    var BodyStyle = ""#");
#nullable restore
#line 95 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
                                Write(Html.IdFor(m => m.BodyStyle));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
                    aoData.push({ ""name"": """);
#nullable restore
#line 96 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
                                     Write("BodyStyle");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"value\": $(BodyStyle).val() }\r\n                     );\r\n                },\r\n                \"aoColumns\": [\r\n                {\r\n                    \"aTargets\": [0],\r\n                    \"sName\": \"");
#nullable restore
#line 101 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
                         Write("VEH_CCYY");

#line default
#line hidden
#nullable disable
            WriteLiteral("\",\r\n                    \"sClass\": \"leftAlign\",\r\n                },\r\n                {\r\n                    \"aTargets\": [1],\r\n                    \"sName\": \"");
#nullable restore
#line 105 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
                         Write("FACTORY_M1");

#line default
#line hidden
#nullable disable
            WriteLiteral("\",\r\n                    \"sClass\": \"leftAlign\",\r\n                },\r\n                {\r\n                    \"aTargets\": [2],\r\n                    \"sName\": \"");
#nullable restore
#line 109 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
                         Write("FACTORY_M2");

#line default
#line hidden
#nullable disable
            WriteLiteral("\",\r\n                    \"sClass\": \"leftAlign\",\r\n                },\r\n                {\r\n                    \"aTargets\": [3],\r\n                    \"sName\": \"");
#nullable restore
#line 113 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
                         Write("JUR");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""",
                    ""sClass"": ""leftAlign"",
                }
                ]
            });
        });
    </script>
");
#nullable restore
#line 119 "C:\Users\builduser\source\repos\IRP_4_0\IRPMvc.Core\Views\FactoryPriceInquiry\FactoryPriceInquiry.cshtml"
}

#line default
#line hidden
#nullable disable
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
