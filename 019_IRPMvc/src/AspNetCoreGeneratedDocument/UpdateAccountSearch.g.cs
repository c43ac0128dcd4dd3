#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_IRPAccount_UpdateAccountSearch), @"mvc.1.0.view", @"/Views/IRPAccount/UpdateAccountSearch.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    #nullable restore
#line 1 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
using Utility.Standard;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 2 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
using Utility.Standard.Util;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 3 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
using Utility.Standard.Resources;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 5 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
using Utility.Core;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 6 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
using Utility.Core.Models;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 9 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
using Utility.Core.Models.IRPAccount;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 1 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
using Utility.Core.Util;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 4 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
using System.Linq.Expressions;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 5 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
using Microsoft.AspNetCore.Html;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 6 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
using Constants = Utility.Standard.Util.Constants;

#line default
#line hidden
    #nullable disable
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/IRPAccount/UpdateAccountSearch.cshtml")]
    [System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_IRPAccount_UpdateAccountSearch : Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.IRPAccount.UpdateAccountSearchVM>
    #nullable disable
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#line 11 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
  
    ViewBag.Title = AppResources.lblUpdateAccountSearch + " - " + AppResources.lblDefaultTitleIRP;
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
    ViewBag.ViewPath = "~/views/IRPAccount/UpdateAccountSearch.cshtml";

#line default
#line hidden
#nullable disable
#nullable restore
#line 17 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
     using (Html.BeginForm("ProcessRequest", IRPMvc.Core.Controllers.IRPAccountController.ControllerName, FormMethod.Post, new { id = "btn" + Buttons.Save.ToString() }))
    {
        

#line default
#line hidden
#nullable disable
#nullable restore
#line 19 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
   Write(WelvidexGenericHtmlHelper.cValidationSummary(Html, false));

#line default
#line hidden
#nullable disable
            await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
#nullable restore
#line 20 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
   Write(await Component.InvokeAsync(IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = (ControllerConstants.DisplayPage)ControllerConstants.DisplayPage.UpdateAccountSearch,model = new PageHeaderModel{PageDetail= AppResources.hdrAccount} }));

#line default
#line hidden
#nullable disable
            WriteLiteral("    <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n        <div class=\"box-wrapper\">\r\n            <div class=\"box-title\">\r\n                <h4>");
#nullable restore
#line 25 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
               Write(AppResources.hdrCustomerSearch);

#line default
#line hidden
#nullable disable
            WriteLiteral("</h4>\r\n            </div>\r\n            <div class=\"box-content\">\r\n                <div class=\"row\">\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#nullable restore
#line 31 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                       Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.AccountNo, AppResources.lblAccountNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line 34 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                       Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.AccountNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#nullable restore
#line 39 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                       Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.ParentRin, AppResources.lblParentRin));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line 42 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                       Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.ParentRin));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n");
#nullable restore
#line 48 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                       if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                        {
                        

#line default
#line hidden
#nullable disable
            WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
#nullable restore
#line 51 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                           Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.TIN, AppResources.lblTin));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
#nullable restore
#line 54 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                           Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.TIN));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
            WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
#nullable restore
#line 60 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                           Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.USDOTNo, AppResources.lblUSDotNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
#nullable restore
#line 63 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                           Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.USDOTNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
            WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
#nullable restore
#line 70 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                           Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.LegalName, AppResources.lblLegalName));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
#nullable restore
#line 73 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                           Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.LegalName, new Dictionary<string, object> { { "class", "wideText" } }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
            WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
#nullable restore
#line 79 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                           Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.DbaName));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
#nullable restore
#line 82 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                           Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.DbaName));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
#nullable restore
#line 86 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                        }
                    

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n");
            WriteLiteral("    <div class=\"bottom-button middleButton\">\r\n        <ul>\r\n            <li>");
#nullable restore
#line 97 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
           Write(WelvidexHtmlHelper.cButton(Html, Buttons.Save));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n            <li>");
#nullable restore
#line 98 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
           Write(WelvidexHtmlHelper.cButton(Html, Buttons.Clear));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n            <li>");
#nullable restore
#line 99 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
           Write(WelvidexHtmlHelper.cButton(Html, Buttons.Cancel));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n            <li>");
#nullable restore
#line 100 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
           Write(WelvidexHtmlHelper.cButton(Html, Buttons.Help, HelpModule.IRP));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n        </ul>\r\n    </div>\r\n");
#nullable restore
#line 102 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
        if (Model.isDisplayGrid && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
        {
        

#line default
#line hidden
#nullable disable
            WriteLiteral("        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-content\">\r\n                    <div class=\"scroll-table-container\">\r\n                        <table class=\"table dataTable table-bordered\" id=\"UpdateAccountGrid\">\r\n                            <thead>\r\n                                <tr>\r\n                                    <th>\r\n                                    <th");
            BeginWriteAttribute("class", " class=\"", 4956, "\"", 4964, 0);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 111 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                                                           Write(AppResources.lblAccountNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th");
            BeginWriteAttribute("class", " class=\"", 5038, "\"", 5046, 0);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 112 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                                                   Write(AppResources.lblTin);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th");
            BeginWriteAttribute("class", " class=\"", 5114, "\"", 5122, 0);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 113 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                                                      Write(AppResources.lblUSDotNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th");
            BeginWriteAttribute("class", " class=\"", 5194, "\"", 5202, 0);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 114 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                                                        Write(AppResources.lblLegalName);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                    <th");
            BeginWriteAttribute("class", " class=\"", 5276, "\"", 5284, 0);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 115 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                                                        Write(AppResources.lblDbaName);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                </tr>\r\n                            </thead>\r\n                            <tbody></tbody>\r\n                        </table>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n");
#nullable restore
#line 123 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
        }

#line default
#line hidden
#nullable disable
    WriteLiteral("<script type=\"text/javascript\" charset=\"utf-8\">\r\n    $(\"#UpdateAccountGrid\").dataTable({\r\n        \"bJQueryUI\": false,\r\n        \"bFilter\": false,\r\n        \"bLengthChange\": false,\r\n        \"bServerSide\": true,\r\n        \"sPaginationType\": \"full_numbers\",\r\n        \"aLengthMenu\": [");
#nullable restore
#line 131 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
         Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
    WriteLiteral("],\r\n        \"iDisplayLength\": Number(");
#nullable restore
#line 132 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                           Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
    WriteLiteral("),\r\n        \"bAutoWidth\": false,\r\n        \"sAjaxSource\": '../Fillgridview',\r\n        \"fnDrawCallback\": function( oSettings ) {\r\n            oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;\r\n        },\r\n        \"fnServerData\": function (sSource, aoData, fnCallback, oSettings) {\r\n            oSettings.jqXHR = $.ajax({\r\n                \"type\": \"POST\",\r\n                \"url\": sSource,\r\n                \"data\": aoData,\r\n                \"success\": function (data, success, json) {\r\n                    fnCallback(data);\r\n                    if(data.isServerSide==false)\r\n                    {\r\n                        var pageno = (oSettings._iDisplayStart/\"");
#nullable restore
#line 149 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                                  Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
    WriteLiteral("\");\r\n                        $(\'#UpdateAccountGrid\').DataTable().page(pageno).draw(false);\r\n                    }\r\n                },\r\n                \"error\": function (error1, error2) {\r\n                    alert(\"Error Type:\" + error1.toString() + \"\\n\" + \"Error Details:\" + error2.toString());\r\n                }\r\n            });\r\n        },\r\n        \"fnServerParams\": function (aoData) {\r\n            var accountNo = \"#");
#nullable restore
#line 158 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                            Write(Html.IdFor(m => m.AccountNo));

#line default
#line hidden
#nullable disable
    WriteLiteral("\";\r\n            var usdotNo = \"#");
#nullable restore
#line 159 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                           Write(Html.IdFor(m => m.USDOTNo));

#line default
#line hidden
#nullable disable
    WriteLiteral("\";\r\n            var tin = \"#");
#nullable restore
#line 160 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                   Write(Html.IdFor(m => m.TIN));

#line default
#line hidden
#nullable disable
    WriteLiteral("\";\r\n            var legalName = \"#");
#nullable restore
#line 161 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                        Write(Html.IdFor(m => m.LegalName));

#line default
#line hidden
#nullable disable
    WriteLiteral("\";\r\n            var FirstName = \"#");
#nullable restore
#line 162 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                        Write(Html.IdFor(m => m.FirstName));

#line default
#line hidden
#nullable disable
    WriteLiteral("\";\r\n            var LastName = \"#");
#nullable restore
#line 163 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                       Write(Html.IdFor(m => m.LastName));

#line default
#line hidden
#nullable disable
    WriteLiteral("\";\r\n            var DbaName = \"#");
#nullable restore
#line 164 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                       Write(Html.IdFor(m => m.DbaName));

#line default
#line hidden
#nullable disable
    WriteLiteral("\";\r\n                aoData.push({ \"name\": \"");
#nullable restore
#line 165 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                                   Write("AccountNo");

#line default
#line hidden
#nullable disable
    WriteLiteral("\", \"value\": $(accountNo).val() },\r\n                { \"name\": \"");
#nullable restore
#line 166 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                       Write("CustomerName");

#line default
#line hidden
#nullable disable
    WriteLiteral("\", \"value\": $(legalName).val() },\r\n                { \"name\": \"");
#nullable restore
#line 167 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                       Write("USDOT");

#line default
#line hidden
#nullable disable
    WriteLiteral("\", \"value\": $(usdotNo).val() },\r\n                { \"name\": \"");
#nullable restore
#line 168 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                       Write("TIN");

#line default
#line hidden
#nullable disable
    WriteLiteral("\", \"value\": $(tin).val() },\r\n                { \"name\": \"");
#nullable restore
#line 169 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                       Write("FirstName");

#line default
#line hidden
#nullable disable
    WriteLiteral("\", \"value\": $(FirstName).val() },\r\n                { \"name\": \"");
#nullable restore
#line 170 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                       Write("LastName");

#line default
#line hidden
#nullable disable
    WriteLiteral("\", \"value\": $(LastName).val() },\r\n                { \"name\": \"");
#nullable restore
#line 171 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                       Write("DbaName");

#line default
#line hidden
#nullable disable
    WriteLiteral("\", \"value\": $(DbaName).val() }\r\n                );\r\n        },\r\n        \"aoColumns\": [\r\n            {\r\n                \"sName\": \"\",\r\n                \"bSearchable\": false,\r\n                \"bSortable\": false,\r\n                \"sName\": \"CAN\",\r\n                \"sClass\":\"leftAlign\",\r\n                \"mRender\": function (data, type, full) {\r\n                    return \"");
#nullable restore
#line 180 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                                    Write(WelvidexHtmlHelper.cGridButton(Html, Buttons.select, "UpdateAccountGrid", 0, "\"+full[1]+'#'+full[2]+'#'+full[3]+\"",AppResources.btnSelect , ButtonType.grid));

#line default
#line hidden
#nullable disable
    WriteLiteral("\";\r\n\r\n                },\r\n            },\r\n            { \"sName\": \"");
#nullable restore
#line 183 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                      Write("CAN");

#line default
#line hidden
#nullable disable
    WriteLiteral("\", \"sClass\":\"leftAlign\"},\r\n            { \"sName\": \"");
#nullable restore
#line 184 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                      Write("TIN");

#line default
#line hidden
#nullable disable
    WriteLiteral("\", \"sClass\":\"leftAlign\"},\r\n            { \"sName\": \"");
#nullable restore
#line 185 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                      Write("USDOT_NBR");

#line default
#line hidden
#nullable disable
    WriteLiteral("\", \"sClass\":\"leftAlign\"},\r\n            { \"sName\": \"");
#nullable restore
#line 186 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                      Write("BUS_NAME");

#line default
#line hidden
#nullable disable
    WriteLiteral("\", \"sClass\":\"leftAlign\" },\r\n            {\"sName\": \"");
#nullable restore
#line 187 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
                    Write("DBA_NAME");

#line default
#line hidden
#nullable disable
    WriteLiteral("\", \"sClass\":\"leftAlign\" }\r\n        ]\r\n    });\r\n\r\n</script>\r\n");
#nullable restore
#line 192 "/Views/IRPAccount/UpdateAccountSearch.cshtml"
    }

#line default
#line hidden
#nullable disable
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
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.IRPAccount.UpdateAccountSearchVM> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
