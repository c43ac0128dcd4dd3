#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Admin_PrismSuspensionSearch), @"mvc.1.0.view", @"/Views/Admin/PrismSuspensionSearch.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using Microsoft.AspNetCore.Mvc.Rendering;
    using IRPMvc.Core.Controllers;
    using IRPMvc.Core.Components.IRPPVPageHeader;
    using Utility.Core.Extensions;
    using Utility.Core.Models;
    using Utility.Core.Util;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Admin/PrismSuspensionSearch.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Admin_PrismSuspensionSearch : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Admin.PrismSuspensionSearchVM>
    {
        #line hidden
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {

            ViewBag.Title = AppResources.lblPrismSuspension + " - " + AppResources.lblDefaultTitleIRP;
            Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
            ViewBag.ViewPath = "~/views/Admin/PrismSuspensionSearch.cshtml";
            WriteLiteral("\r\n");

            
            #nullable restore
#line 6 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
  
    using (MVCExtensions.BeginForm(Html, "ProcessRequest", AdminController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.PrismSuspensionSearch }, FormMethod.Post, new { enctype = "multipart/form-data" }))
    {
        

#line default
#line hidden
#nullable disable


            
            #nullable restore
#line 8 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
   Write(Html.cValidationSummary(false));

#line default
#line hidden
#nullable disable


            
            #nullable restore
#line 9 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
   await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

#line default
#line hidden
#nullable disable

#line 10 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
   Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = (ControllerConstants.DisplayPage)ControllerConstants.DisplayPage.LandingPage, model = new PageHeaderModel() { PageDetail = AppResources.hdrAdministrative }, ButtonToDisplay = "btnProceed" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("<div class=\"wrapper wrapper-content animated fadeInUp\">\r\n\r\n    <div class=\"box-wrapper\">\r\n        <div class=\"box-title\">\r\n            <h4>");
            Write(AppResources.lblPrismSuspension);
            WriteLiteral("</h4>\r\n        </div>\r\n        <div class=\"box-content\">\r\n            <div class=\"row\">\r\n");

            
            #nullable restore
#line 17 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
                 if (Constants.IsAllowRenewalPlateReturnLetterInSuspensionLetter)
                {

#line default
#line hidden
#nullable disable
            WriteLiteral("                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
            Write(Html.cLabelFor(m => m.prismsuspensiontype, AppResources.lblPrismSuspensionType));
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
            Write(Html.cDropDownListFor(m => m.prismsuspensiontype, Model.PrismSuspensionTypeList.ToSelectListItems()));
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n");

            
            #nullable restore
#line 27 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
                }

#line default
#line hidden
#nullable disable
            WriteLiteral("                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">\r\n                        ");
            Write(Html.cLabelFor(m => m.AccountNo));
            WriteLiteral("\r\n                    </div>\r\n                    <div class=\"input-box\">\r\n                        ");
            Write(Html.cTextBoxFor(m => m.AccountNo));
            WriteLiteral("\r\n                    </div>\r\n                </div>\r\n\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label HdnFleetNo\">\r\n                        ");
            Write(Html.cLabelFor(m => m.FleetNbr));
            WriteLiteral("\r\n\r\n                    </div>\r\n                    <div class=\"input-box HdnFleetNo\">\r\n                        ");
            Write(Html.cTextBoxFor(m => m.FleetNbr));
            WriteLiteral("\r\n                    </div>\r\n                </div>\r\n\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label HdnUsdotTin\">\r\n                        ");
            Write(Html.cLabelFor(m => m.TIN));
            WriteLiteral("\r\n                    </div>\r\n                    <div class=\"input-box HdnUsdotTin\">\r\n                        ");
            Write(Html.cTextBoxFor(m => m.TIN));
            WriteLiteral("\r\n                    </div>\r\n                </div>\r\n\r\n\r\n                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                    <div class=\"input-label\">\r\n                        ");
            Write(Html.cLabelFor(m => m.USDOTNo));
            WriteLiteral("\r\n                    </div>\r\n                    <div class=\"input-box\">\r\n                        ");
            Write(Html.cTextBoxFor(m => m.USDOTNo));
            WriteLiteral("\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n    <div class=\"bottom-button middleButton\">\r\n        <ul>\r\n\r\n            <li>");
            Write(Html.cButton(Buttons.btn_Proceed));
            WriteLiteral("</li>\r\n            <li>");
            Write(Html.cButton(Buttons.btn_NavigateBack));
            WriteLiteral("</li>\r\n            <li>");
            Write(Html.cButton(Buttons.btn_Quit));
            WriteLiteral("</li>\r\n            <li>");
            Write(Html.cButton(Buttons.Help, HelpModule.Administrative));
            WriteLiteral("</li>\r\n\r\n        </ul>\r\n    </div>\r\n</div>\r\n");

            
            #nullable restore
#line 68 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
         if (Model.IsDisplayGrid)
        {

#line default
#line hidden
#nullable disable
            WriteLiteral("            <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n                <div class=\"box-wrapper\">\r\n                    <div class=\"box-content\">\r\n                        <table class=\"table dataTable table-bordered\" width=\"100\" id=\"CustomerGrid\">\r\n                            <thead>\r\n                                <tr>\r\n                                    <th><span class=\"visually-hidden\">Blank Heading</span></th>\r\n                                    <th class=\"leftAlign\">");

#line default
#line hidden
#nullable disable

            
            #nullable restore
#line 76 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
                                                     Write(AppResources.lblAccount);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th class=\"leftAlign\">");

#line default
#line hidden
#nullable disable

            
            #nullable restore
#line 77 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
                                                     Write(AppResources.lblTin);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th class=\"leftAlign\">");

#line default
#line hidden
#nullable disable

            
            #nullable restore
#line 78 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
                                                     Write(AppResources.lblUsdot);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                </tr>\r\n                            </thead>\r\n                            <tbody></tbody>\r\n                        </table>\r\n                    </div>\r\n\r\n                </div>\r\n            </div>\r\n");

            
            #nullable restore
#line 88 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
        }
        

#line default
#line hidden
#nullable disable
            
            #nullable restore
#line 90 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
   if (ViewBag.JavaScript != null)
        {

#line default
#line hidden
#nullable disable
            
            #nullable restore
#line 92 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
   Write(Html.Raw(ViewBag.JavaScript));
        }
    }

#line default
#line hidden
#nullable disable
            WriteLiteral("<script type=\"text/javascript\">\r\n\r\n    $(\'#CustomerGrid\').DataTable(\r\n        {\r\n            \"bJQueryUI\": false,\r\n            \"sPaginationType\": \"full_numbers\",\r\n            \"bFilter\": false,\r\n            \"bLengthChange\": false,\r\n            \"aLengthMenu\": [");

            
            #nullable restore
#line 100 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
                        Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            WriteLiteral("],\r\n            \"iDisplayLength\": Number(");

            
            #nullable restore
#line 101 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
                              Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"),
            ""bAutoWidth"": false,
            ""bServerSide"": true,
            ""bDestroy"": true,
            ""aaSorting"": [[1, 'desc']],
            ""sServerMethod"": ""POST"",
            ""sAjaxSource"": '../getCustomerList',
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
            Write(Constants.UtilSettings.BLOCK_SIZE);
            WriteLiteral("\");\r\n                            $(\'#CustomerGrid\').DataTable().page(pageno).draw(false);\r\n                        }\r\n                    },\r\n                    \"error\": function (error1, error2) {\r\n                        alert(\"Error Type:\" + error1.toString() + \"\\n\" + \"Error Details:\" + error2.toString());\r\n                    }\r\n                });\r\n            },\r\n            \"fnServerParams\": function (aoData) {\r\n                var accountNo = \"#");

            
            #nullable restore
#line 122 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
                            Write(Html.Id("AccountNo"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\";\r\n                var tIN = \"#");

            
            #nullable restore
#line 123 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
                       Write(Html.IdFor(m => m.TIN));

#line default
#line hidden
#nullable disable
            WriteLiteral("\";\r\n                var uSDOT = \"#");

            
            #nullable restore
#line 124 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
                         Write(Html.IdFor(m => m.USDOTNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\";\r\n\r\n\r\n                aoData.push({ \"name\": \"");

            
            #nullable restore
#line 127 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
                                Write("AccountNo");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"value\": $(accountNo).val() },\r\n                    { \"name\": \"");

            
            #nullable restore
#line 128 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
                        Write("TIN");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"value\": $(tIN).val() },\r\n                    { \"name\": \"");

            
            #nullable restore
#line 129 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
                        Write("USDOT");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""value"": $(uSDOT).val() }

                    );
            },
            ""aoColumns"": [
                {
                    ""sName"": """",
                    ""bSearchable"": false,
                    ""bSortable"": false,
                    ""mRender"": function (data, type, full) {
                        return """);

            
            #nullable restore
#line 138 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
                            Write(Html.cGridButton(Buttons.btn_Select, "CustomerUpdateGrid", 0, "\"+full[4]+\"", AppResources.btnSelect));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
                    },
                    ""sWidth"": ""5%""
                },
                { ""sName"": ""ACCOUNT_NBR"", ""sClass"": ""leftAlign"" },
                { ""sName"": ""TIN"", ""sClass"": ""leftAlign"" },
                { ""sName"": ""USDOT_NBR"", ""sClass"": ""leftAlign"" }

            ]
        });
    $(document).ready(function () {
        $(""#");

            
            #nullable restore
#line 151 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
       Write(Html.IdFor(m => m.prismsuspensiontype).ToString());

#line default
#line hidden
#nullable disable
            WriteLiteral("\").change();\r\n    });\r\n    $(\"#");

            
            #nullable restore
#line 153 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
      Write(Html.IdFor(m => m.prismsuspensiontype).ToString());

#line default
#line hidden
#nullable disable
            WriteLiteral("\").change(function () {\r\n        var selection = $(\"#");

            
            #nullable restore
#line 154 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
                    Write(Html.IdFor(m => m.prismsuspensiontype));

#line default
#line hidden
#nullable disable
            WriteLiteral("\").val();\r\n        if (selection != undefined) {\r\n            if (selection === \'");

            
            #nullable restore
#line 156 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
                          Write(Constants.SuspensionLetterCodes.RenewalPlateReturnLetter);

#line default
#line hidden
#nullable disable
            WriteLiteral("\') {\r\n                $(\".HdnFleetNo\").show();\r\n                $(\".HdnUsdotTin\").hide();\r\n                setRequiredFieldValidation(\"#");

            
            #nullable restore
#line 159 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
                                        Write(Html.cIdFor(m => m.FleetNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n                setRequiredFieldValidation(\"#");

            
            #nullable restore
#line 160 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
                                        Write(Html.cIdFor(m => m.AccountNo));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
            }
            else {
                $("".HdnFleetNo"").hide();
                $("".HdnUsdotTin"").show();
                removeRequiredFieldValidation(""#");

            
            #nullable restore
#line 165 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
                                                       Write(Html.cIdFor(m => m.FleetNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("\")\r\n                removeRequiredFieldValidation(\"#");

            
            #nullable restore
#line 166 "IRPMvc.Core/Controllers/Admin/PrismSuspensionSearch.cshtml"
                                           Write(Html.cIdFor(m => m.AccountNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\")\r\n            }\r\n        }\r\n    });\r\n</script>\r\n\r\n");

        }
        #pragma warning restore 1998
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
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Admin.PrismSuspensionSearchVM> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
