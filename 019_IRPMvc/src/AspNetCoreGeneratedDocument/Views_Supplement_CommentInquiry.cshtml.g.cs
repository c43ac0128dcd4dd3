#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Supplement_CommentInquiry), @"mvc.1.0.view", @"/Views/Supplement/CommentInquiry.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Newtonsoft.Json;
    using IRPMvc.Core;
    using Utility.Standard;
    using IRPServiceLayer.Standard;
    using Utility.Core;
    using Utility.Standard.Resources;
    using Utility.Standard.Interface;
    using Utility.Core.Models;
    using Utility.Core.Interface;
    using GenDataLayer.Standard;
    using GenServiceLayer.Standard;
    using GenServiceLayer.Standard.Interface;
    using GenOutbound.Standard;
    using Utility.Standard.Util;
    using Microsoft.AspNetCore.Http.Features;
    using IRPMvc.Core.Components;
    using IRPMvc.Core.Components.IRPPVPageHeader;
    using IRPUICOutbound.Standard;
    using Fees;
    using IRPDataLayer.Standard;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.TagHelpers;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Supplement/CommentInquiry.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Supplement_CommentInquiry : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Supplement.SupplementInquiryVM>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
ViewBag.Title = AppResources.hdrCommentInquiry + " - " + AppResources.lblDefaultTitleIRP;
    Layout = "~/Views/Shared/_BaseLayoutForInquiry.cshtml";
    ViewBag.ViewPath = "~/Views/Supplement/CommentInquiry.cshtml";

            WriteLiteral("\r\n");
using (Html.BeginForm("ProcessRequest", "Supplement", FormMethod.Post, new { id = "btn" + Utility.Core.Util.Buttons.btnCommentInqSearch }))
{
    await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
    Write(Utility.Core.Util.CelticGenericHtmlHelper.cValidationSummary(Html,false));

Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.HomePage, model = new PageHeaderModel { PageDetail = AppResources.lbladditiionalInquiries, EntFun = AppResources.hdrCommentInquiry } }));

        WriteLiteral("    <div class=\"mainDiv\">\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\">\r\n                    <h4>");
                   Write(AppResources.hdrCustomerSearch);

        WriteLiteral("</h4>\r\n                </div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.AccountNO, AppResources.lblAccountNo));

        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.AccountNO));

        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetNo, AppResources.lblFleetNo));

        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetNo));

        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetExpiryYear, AppResources.lblFleetExpirationYear));

        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetExpiryYear));

        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.Tin, AppResources.lblBN));

        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.Tin));

        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.CVOR, AppResources.lblcvor));

        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.CVOR));

        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.LegalName, AppResources.lblLegalName));

        WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.LegalName, Model.LegalName));

        WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div class=\"bottom-button middleButton\">\r\n            <ul>\r\n                <li>");
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.btnCommentInqSearch));

        WriteLiteral("</li>\r\n                <li>");
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.btnCommentInqCancel));

        WriteLiteral("</li>\r\n                <li>");
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.btnResetCommentInqSearch));

        WriteLiteral("</li>\r\n                <li>");
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.btnIRPHelp, Utility.Core.Util.HelpModule.IRPHome));

        WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n");
         if (Model.isDisplayGrid)
        {

        WriteLiteral(@"            <div class=""wrapper wrapper-content animated fadeInUp"">
                <div class=""box-wrapper"">
                    <div class=""box-content"">
                        <div>
                            <h4 style=""visibility:hidden;"" id=""pinHeader"">
                                ");
                           Write(AppResources.lblTree);

        WriteLiteral("\r\n                            </h4>\r\n                            <a id=\"imgShow\" href=\"javascript:void(0)\"");
        BeginWriteAttribute("title", " title=\"", 4873, "\"", 4901, 1);
WriteAttributeValue("", 4881, AppResources.lblPin, 4881, 20, false);

        EndWriteAttribute();
        WriteLiteral(" class=\"text-muted\" onclick=\"ShowGridTree(true);\" style=\"visibility:hidden;float:left;display:none;\"><i class=\"fa fa-thumb-tack fa-rotate-90 ShowHideTree\"></i><span class=\"visually-hidden\">imgShow</span></a>\r\n                            <a id=\"imgHide\" href=\"javascript:void(0)\"");
        BeginWriteAttribute("title", " title=\"", 5180, "\"", 5210, 1);
WriteAttributeValue("", 5188, AppResources.lblUnpin, 5188, 22, false);

        EndWriteAttribute();
        WriteLiteral(" class=\"text-muted\" onclick=\"ShowGridTree(false);\" style=\"visibility:hidden;float:left;display:none;\"><i class=\"fa fa-thumb-tack ShowHideTree\"></i><span class=\"visually-hidden\">imgHide</span></a>\r\n");
        WriteLiteral(@"
                            <div style=""clear:both""></div>
                            <div id=""MainInqPnl"" style=""width:100%;"">
                                <div id=""TreeView"" style=""float:left; width:27%;"">
                                </div>
                                <div id=""rightGridDiv"" style=""float:right;"">
                                    <table class=""table dataTable table-bordered"" id=""commentInquiryGrid"">
                                        <thead>
                                            <tr>
                                                <th><span class=""visually-hidden"">th</span></th>
                                                <th>");
                                               Write(AppResources.lblAccountNo);

        WriteLiteral("</th>\r\n                                                <th>");
                                               Write(AppResources.lblFleetNo);

        WriteLiteral("</th>\r\n                                                <th>");
                                               Write(AppResources.lblFleetExpMMYYYY);

        WriteLiteral("</th>\r\n                                                <th>");
                                               Write(AppResources.lblFleetType);

        WriteLiteral("<div class=\"inline\"><span><i class=\"fa fa-question-circle fa-customX text\" title=\"Fleet Type Format Help\" href=\"javascript:void(0);\" onmouseout=\"HideTooltip(event, \'ToolTipsFleetType\');\" onmouseover=\"ShowTooltipforInquiry(event, \'ToolTipsFleetType\', 1, 1);\"></i></span></div></th>\r\n                                                <th>");
                                               Write(AppResources.lblLegalName);

        WriteLiteral("</th>\r\n                                                <th>");
                                               Write(AppResources.lblOperatingAs);

        WriteLiteral("</th>\r\n                                                <th>");
                                               Write(AppResources.lblBN);

        WriteLiteral("</th>\r\n                                                <th>");
                                               Write(AppResources.lblcvor);

        WriteLiteral(@"</th>
                                            </tr>
                                        </thead>
                                        <tbody></tbody>
                                    </table>
                                </div>
                            </div>
                        </div>
                        <div class=""inq-spacer"" role=""presentation"" aria-hidden=""true""></div>
                    </div>
                </div>
            </div>
");
                await Html.RenderPartialAsync("_FleetFormatHelpPV");
        }

        WriteLiteral("    </div>\r\n    <div id=\"divInquiryModal\"></div>\r\n    <script type=\"text/javascript\">\r\n        $(document).ready(function () {\r\n            //$(\"input[id=Tin][type=password]\")[0].value=$(\"input[id=Tin][type=hidden]\")[0].value;\r\n            $(\"#commentInquiryGrid\").dataTable({\r\n                \"bJQueryUI\": false,\r\n                \"sPaginationType\": \"full_numbers\",\r\n                \"bFilter\": false,\r\n                \"bLengthChange\": false,\r\n                \"aLengthMenu\": [");
                           Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

        WriteLiteral("],\r\n                \"iDisplayLength\": Number(");
                                    Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

        WriteLiteral(@"),
                ""bAutoWidth"": false,
                ""bServerSide"": true,
                ""bDestroy"": true,
                ""sServerMethod"": ""POST"",
                ""sAjaxSource"": '../getCommentInqDS',
                ""aaSorting"": [[1, ""desc""],[3,""desc""],[2,""asc""],[4,""asc""]],
                ""fnServerData"": function (sSource, aoData, fnCallback, oSettings) {
                    oSettings.jqXHR = $.ajax({
                        ""type"": ""POST"",
                        ""url"": sSource,
                        ""data"": aoData,
                        ""success"": function (data, success, json) {
                            //oSettings.oFeatures.bServerSide = data.isServerSide;
                            fnCallback(data);
                            if (data.aaData.length == 1)
                            {
                                showTreeView(data.ValueForTree);
                            }
                            else {
                                $(""#rightGridDiv"").css({ wi");
        WriteLiteral(@"dth: '100%', float: 'right' });
                            }
                            if(data.isServerSide==false)
                            {
                                var pageno = (oSettings._iDisplayStart/""");
                                         Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

        WriteLiteral(@""");
                                $('#commentInquiryGrid').DataTable().page(pageno).draw(false);
                            }else if ($(""#imgHide"").css(""visibility"") == ""visible"") {
                                $(""#rightGridDiv"").css({ width: '72%', float: 'right' });
                            }
                        },
                        ""error"": function (error1, error2) {
                            alert(""Error Type:"" + error1.toString() + ""\n"" + ""Error Details:"" + error2.toString());
                        }
                    });
                },
                ""fnDrawCallback"": function( oSettings ) {
                    oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;
                },
                ""fnServerParams"": function (aoData) {
                    var accountNo = ");
                               Write(Utility.Core.Util.CelticGenericHtmlHelper.cJavascriptString(Html,Model.AccountNO));

        WriteLiteral(";\r\n                    var fleetNo = ");
                             Write(Utility.Core.Util.CelticGenericHtmlHelper.cJavascriptString(Html,Model.FleetNo));

        WriteLiteral(";\r\n                    var fleetExpYear = ");
                                 Write(Utility.Core.Util.CelticGenericHtmlHelper.cJavascriptString(Html,Model.FleetExpiryYear));

        WriteLiteral(";\r\n                    var tin = ");
                         Write(Utility.Core.Util.CelticGenericHtmlHelper.cJavascriptString(Html,Model.Tin));

        WriteLiteral(";\r\n                    var cvorNo = ");
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cJavascriptString(Html,Model.CVOR));

        WriteLiteral(";\r\n                    var legalName = ");
                             Write(Utility.Core.Util.CelticGenericHtmlHelper.cJavascriptString(Html,Model.LegalName));

        WriteLiteral(";\r\n                    aoData.push({ \"name\": \"");
                                       Write("AccountNo");

        WriteLiteral("\", \"value\": accountNo },\r\n                                { \"name\": \"");
                                       Write("FleetNo");

        WriteLiteral("\", \"value\": fleetNo },\r\n                                { \"name\": \"");
                                       Write("FleetExpYear");

        WriteLiteral("\", \"value\": fleetExpYear },\r\n                                { \"name\": \"");
                                       Write("TIN");

        WriteLiteral("\", \"value\":tin },\r\n                                { \"name\": \"");
                                       Write("CVOR");

        WriteLiteral("\", \"value\": cvorNo},\r\n                                { \"name\": \"");
                                       Write("LegalName");

        WriteLiteral(@""", ""value"": legalName});
                },
                ""aoColumnDefs"": [
                    {
                        ""aTargets"": [0],
                        ""sType"": ""string"",
                        ""bSearchable"": false,
                        ""bSortable"": false,
                        ""mRender"": function (data, type, full) {
                            return '<div class=""text-nowrap""><a title=""Tree"" class=""btn btn-sm btn-outline btn-success grid-icon"" href=""javascript:showTreeView(\'' + full[9] + '\')""><i class=""fa fa-sitemap""><span class=""hide"">Tree</span></i></a><a title=""View"" class=""btn btn-sm btn-outline btn-success grid-icon"" href=""CommentInquiryView?id=' + full[9] + '"" onclick=\""return openInquiryViewInModal(event,this, \'");
                                                                                                                                                                                                                                                                                                             Write(AppResources.hdrCommentInquiry);

        WriteLiteral("\\\', \\\'divInquiryModal\\\');\\\"><i class=\"fa fa-eye\"><span class=\"hide\">Eye</span></i></a></div>\';\r\n                        }\r\n                    },\r\n                    {\r\n                        \"aTargets\": [1],\r\n                        \"sName\": \"");
                                            Write("ACCOUNT_NBR");

        WriteLiteral("\",\r\n                        \"sClass\": \"leftAlign\"\r\n                    },\r\n                    {\r\n                        \"aTargets\": [2],\r\n                        \"sName\": \"");
                                            Write("FL_NBR");

        WriteLiteral("\",\r\n                        \"sClass\": \"leftAlign\"\r\n                    },\r\n                    {\r\n                        \"aTargets\": [3],\r\n                        \"sName\": \"");
                                            Write("FL_EXP_CCYY");

        WriteLiteral("\",\r\n                        \"bSortable\": true,\r\n                        \"sClass\": \"leftAlign\"\r\n                    },\r\n                    {\r\n                        \"aTargets\": [4],\r\n                        \"sName\": \"");
                                            Write("CMV_FL_TYPE");

        WriteLiteral("\",\r\n                        \"sClass\": \"leftAlign\"\r\n                    },\r\n                    {\r\n                        \"aTargets\": [5],\r\n                        \"sName\": \"");
                                            Write("LEGAL_NAME");

        WriteLiteral("\",\r\n                        \"sClass\": \"leftAlign\"\r\n                    },\r\n                    {\r\n                        \"aTargets\": [6],\r\n                        \"sName\": \"");
                                            Write("DBA_NAME");

        WriteLiteral("\",\r\n                        \"sClass\": \"leftAlign\"\r\n                    },\r\n                    {\r\n                        \"aTargets\": [7],\r\n                        \"sName\": \"");
                                            Write("TIN");

        WriteLiteral("\",\r\n                        \"sClass\": \"leftAlign\"\r\n                    },\r\n                    {\r\n                        \"aTargets\": [8],\r\n                        \"sName\": \"");
                                            Write("USDOT");

        WriteLiteral("\",\r\n                        \"sClass\": \"leftAlign\"\r\n                    }\r\n                ]\r\n            });\r\n\r\n");
        WriteLiteral("        });\r\n        function showTreeView(argument) {\r\n            $.ajax({\r\n                \"type\": \"POST\",\r\n                \"url\": \"../../PVTreeView/getTreeView\",\r\n                \"data\": { args: argument },\r\n                \"success\": function (data, success, json) {\r\n\r\n                    $(\"#TreeView\").html(data.toString());\r\n                },\r\n                \"error\": function (error1, error2) {\r\n                    alert(\"Error Type:\" + error1.toString() + \"\\n\" + \"Error Details:\" + error2.toString());\r\n                }\r\n            });\r\n            if ($(\"#imgShow\").css(\"visibility\") == \"visible\") {\r\n                ShowGridTree(true);\r\n            }\r\n            else{\r\n                $(\"#rightGridDiv\").css({ width: \'72%\', float: \'right\' });\r\n            }\r\n\r\n            $(\"#imgHide\").css({ visibility: \"visible\", display: \"inline\" });\r\n            $(\"#pinHeader\").css({ visibility: \"visible\" });\r\n        }\r\n\r\n    </script>\r\n");
    }

            WriteLiteral("\r\n");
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
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Supplement.SupplementInquiryVM> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
