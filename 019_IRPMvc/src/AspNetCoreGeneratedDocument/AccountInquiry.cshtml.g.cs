#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_IRPAccount_AccountInquiry), @"mvc.1.0.view", @"/Views/IRPAccount/AccountInquiry.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using IRPMvc.Core.Controllers;
    using IRPMvc.Core.Components.IRPPVPageHeader;
    using Utility.Core.Models;
    using Utility.Core.Models.IRPAccount;
    using Utility.Core.Util;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;
    using static Utility.Standard.Util.Constants;

    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/IRPAccount/AccountInquiry.cshtml")]
    [System.Runtime.CompilerServices.CreateNewOnMetadataUpdate]
    internal sealed class Views_IRPAccount_AccountInquiry : Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.IRPAccount.AccountInquiryVM>
    {
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewBag.Title = AppResources.hdrAccountInquiry + " - " + AppResources.lblDefaultTitleIRP;
            Layout = "~/Views/Shared/_BaseLayoutForInquiry.cshtml";
            ViewBag.ViewPath = "~/views/IRPAccount/AccountInquiry.cshtml";

            WriteLiteral("\r\n");
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");
            using (Html.BeginForm("ProcessRequest", IRPAccountController.ControllerName, FormMethod.Post, new { defaultbutton = "btnProceed" }))
            {
                Write(Html.cValidationSummary(false));
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
                var pageHeader = new PageHeaderModel
                {
                    PageDetail = AppResources.hdrAccount,
                    EntFun = AppResources.hdrAccountInquiry
                };
                Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.views, model = pageHeader }));
                WriteLiteral(@"    <div class=""wrapper wrapper-content animated fadeInUp"">
        <div class=""box-wrapper"">
            <div class=""box-title"">
                <h4>
                    ");
                Write(AppResources.hdrAccountSearch);
                WriteLiteral(@"
                </h4>
            </div>
            <div class=""box-content"">
                <div class=""row"">
                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
                Write(Html.LabelFor(m => m.AccountNo, AppResources.lblAccountNo));
                WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
                Write(Html.cTextBoxFor(m => m.AccountNo));
                WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
                Write(Html.LabelFor(m => m.TIN, AppResources.lblBN));
                WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
                Write(Html.cTextBoxFor(m => m.TIN));
                WriteLiteral(@"
                        </div>
                    </div>

                    <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                        <div class=""input-label"">
                            ");
                Write(Html.LabelFor(m => m.ParentRin, AppResources.lblParentRin));
                WriteLiteral(@"
                        </div>
                        <div class=""input-box"">
                            ");
                Write(Html.cTextBoxFor(m => m.ParentRin));
                WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n");
                WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n");
                WriteLiteral("    <div class=\"bottom-button middleButton\">\r\n        <ul>\r\n            <li>");
                Write(Html.cButton(Buttons.BTN_NX_NEXT));
                WriteLiteral("</li>\r\n            <li>");
                Write(Html.cButton(Buttons.BTN_NX_CLEAR));
                WriteLiteral("</li>\r\n            <li>");
                Write(Html.cButton(Buttons.BTN_NX_EXIT));
                WriteLiteral("</li>\r\n            <li>");
                Write(Html.cButton(Buttons.Help, HelpModule.HelpModule_Account));
                WriteLiteral("</li>\r\n        </ul>\r\n    </div>\r\n");
                if (Model.isDisplayFlGrid)
                {
                    WriteLiteral(@"        <div class=""wrapper wrapper-content animated fadeInUp"">
            <div class=""box-wrapper"">
                <div class=""box-content"">

                    <h4 style=""visibility:hidden;"" id=""pinHeader"">
                       ");
                    Write(AppResources.lblTree);
                    WriteLiteral("\r\n                    </h4>\r\n                    <a id=\"imgShow\" href=\"javascript:void(0)\" title=\"");
                    Write(AppResources.lblPin);
                    WriteLiteral(@""" class=""text-muted"" onclick=""ShowGridTree(true);"" style=""visibility:hidden;float:left;display:none;""><i class=""fa fa-thumb-tack fa-rotate-90 ShowHideTree""></i><span class=""visually-hidden"">TreePin</span></a>
                    <a id=""imgHide"" href=""javascript:void(0)"" title=""");
                    Write(AppResources.lblUnpin);
                    WriteLiteral(@""" class=""text-muted"" onclick=""ShowGridTree(false);"" style=""visibility:hidden;float:left;display:none;""><i class=""fa fa-thumb-tack ShowHideTree""></i><span class=""visually-hidden"">TreeUnPin</span></a>
");
                    WriteLiteral(@"
                    <div style=""clear:both""></div>
                    <div id=""MainInqPnl"">
                        <div style=""width:100%"">
                            <div id=""TreeView"" style=""width:27%;"" class=""float-start"">
                            </div>
                            <div id=""rightGridDiv"" class=""float-end"">

                                <table width=""100%"" class=""table dataTable table-bordered"" id=""AccountGrid"">
                                    <thead>
                                        <tr>
                                            <th><span class=""visually-hidden"">th</span></th>
                                            <th class="""">");
                    Write(AppResources.lblAccountNo);
                    WriteLiteral("</th>\r\n                                            <th class=\"\">");
                    Write(AppResources.lblBN);
                    WriteLiteral("</th>\r\n                                            <th class=\"\">");
                    Write(AppResources.lblParentRin);
                    WriteLiteral("</th>\r\n                                            <th class=\"\">");
                    Write(AppResources.lblLegalName);
                    WriteLiteral("</th>\r\n                                            <th class=\"hidden\">");
                    Write(AppResources.lblDbaName);
                    WriteLiteral("</th>\r\n");
                    WriteLiteral("                                            <th class=\"hidden\">");
                    Write(AppResources.lblCustomerType);
                    WriteLiteral("</th>\r\n                                            <th class=\"\">");
                    Write(AppResources.lblIrpAccountStatus);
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
                }
            }
            WriteLiteral("<div id=\"divInquiryModal\"></div>\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n\r\n        $(\"#AccountGrid\").dataTable({\r\n            \"sPaginationType\": \"full_numbers\",\r\n            \"bFilter\": false,\r\n            \"bLengthChange\": false,\r\n            \"aLengthMenu\": [");
            Write(Constants.UtilSettings.BLOCK_SIZE);
            WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
            Write(Constants.UtilSettings.BLOCK_SIZE);
            WriteLiteral(@"),
            ""bAutoWidth"": false,
            ""bJQueryUI"": false,
            ""bServerSide"": true,
            ""bDestroy"": true,
            ""sServerMethod"": ""POST"",
            ""sAjaxSource"": '../getAcctListForEnq',
            ""aaSorting"": [[1, ""desc""]],
            ""fnDrawCallback"": function( oSettings ) {
                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;
            },
            ""fnServerData"": function (sSource, aoData, fnCallback, oSettings) {
                oSettings.jqXHR = $.ajax({
                    ""type"": ""POST"",
                    ""url"": sSource,
                    ""data"": aoData,
                    ""success"": function (data, success, json) {
                        fnCallback(data);
                            if(data.aaData.length==1)
                            {
                                showTreeView(data.ValueForTree);
                            }
                            else {
                                $(""#rightGridDiv"").css({ width: '100%', float: 'right' });
                            }
                            if(data.isServerSide==false)
                            {
                            var pageno = (oSettings._iDisplayStart/""");
            Write(Constants.UtilSettings.BLOCK_SIZE);
            WriteLiteral(@""");
                                $('#AccountGrid').DataTable().page(pageno).draw(false);
                        }
                        else if ($(""#imgHide"").css(""visibility"") == ""visible"") {
                            $(""#rightGridDiv"").css({ width: '74%', float: 'right' });
                        }

                    },
                    ""error"": function (error1, error2) {
                        alert(""Error Type:"" + error1.toString() + ""\n"" + ""Error Details:"" + error2.toString());
                    }
                });
            },
            ""fnServerParams"": function (aoData) {

                var accountNo = ""#");
            Write(Html.IdFor(m => m.AccountNo));
            WriteLiteral("\";\r\n                var parentRin = \"#");
            Write(Html.IdFor(m => m.ParentRin));
            WriteLiteral("\";\r\n                var BN = \"#");
            Write(Html.IdFor(m => m.TIN));
            WriteLiteral("\";\r\n                var legalName = \"#");
            Write(Html.IdFor(m => m.CustomerName));
            WriteLiteral("\";\r\n                var FirstName = \"#");
            Write(Html.IdFor(m => m.FirstName));
            WriteLiteral("\";\r\n                var LastName = \"#");
            Write(Html.IdFor(m => m.LastName));
            WriteLiteral("\";\r\n                var dbaName = \"#");
            Write(Html.IdFor(m => m.DBA));
            WriteLiteral("\";\r\n\r\n                aoData.push({ \"name\": \"");
            Write("AccountNo");
            WriteLiteral("\", \"value\": $(accountNo).val() },\r\n                    { \"name\": \"");
            Write("ParentRin");
            WriteLiteral("\", \"value\": $(parentRin).val() },\r\n                    { \"name\": \"");
            Write("BN");
            WriteLiteral("\", \"value\": $(BN).val() },\r\n                   { \"name\": \"");
            Write("CustomerName");
            WriteLiteral("\", \"value\": $(legalName).val() },\r\n                   { \"name\": \"");
            Write("FirstName");
            WriteLiteral("\", \"value\": $(FirstName).val() },\r\n                   { \"name\": \"");
            Write("LastName");
            WriteLiteral("\", \"value\": $(LastName).val() },\r\n                   { \"name\": \"");
            Write("DbaName");
            WriteLiteral(@""", ""value"": $(dbaName).val() }
                   );

            },
            ""aoColumnDefs"": [
                {
                    ""aTargets"": [0],
                    ""bSearchable"": false,
                    ""bSortable"": false,
                    ""sName"": ""CAN"",
                    ""mRender"": function (data, type, full) {
                        return '<div class=""text-nowrap""><a title=\'");
            Write(AppResources.lblTree);
            WriteLiteral(@"\' class=""btn btn-sm btn-outline btn-success grid-icon"" href=""javascript:showTreeView(' + ""'"" + full[8] + ""'"" + ')""><i class=""fa fa-sitemap""><span class=""hide"">siteMap</span></i></a><a title=\'");
            Write(AppResources.lblView);
            WriteLiteral(@"\' class=""btn btn-sm btn-outline btn-success grid-icon"" href=""AccountView?id=' + full[8] + '"" onclick=\""return openInquiryViewInModal(event,this, \'");
            Write(AppResources.hdrAccountInquiry);
            WriteLiteral(@"\', \'divInquiryModal\');\""><i class=""fa fa-eye""><span class=""hide"">Eye</span></i></a></div>';
                    }

                }
                ,
                {
                    ""aTargets"": [1],
                    ""sName"": """);
            Write("CAN");
            WriteLiteral(@""",
                    ""sClass"": ""leftAlign""
                },
                {
                    ""aTargets"": [2],
                    ""sName"": """);
            Write("USDOT_NBR");
            WriteLiteral(@""",
                    ""sClass"": ""leftAlign""

                },
                {
                    ""aTargets"": [3],
                    ""sName"": """);
            Write("TIN");
            WriteLiteral(@""",
                    ""sClass"": ""leftAlign""
                },

                {
                    ""aTargets"": [4],
                    ""sName"": """);
            Write("NAME");
            WriteLiteral(@""",
                    ""sClass"": ""leftAlign""
                },
                {
                    ""aTargets"": [5],
                    ""sName"": """);
            Write("DBA_NAME");
            WriteLiteral(@""",
                    ""sClass"":""hidden""
                },
                {
                    ""aTargets"": [6],
                    ""sName"": """);
            Write("CUSTOMER_TYPE");
            WriteLiteral(@""",
                    ""sClass"": ""hidden""
                },
                {
                    ""aTargets"": [7],
                    ""sName"": """);
            Write("AC_STAT_IND");
            WriteLiteral(@""",
                    ""sClass"": ""leftAlign""

                }
            ]
        });
");
            WriteLiteral(@"    });

    function showTreeView(argument) {
        $.ajax({
            ""type"": ""POST"",
            ""url"": ""../../PVTreeView/getTreeView"",
            ""data"": { args: argument },
            ""success"": function (data, success, json) {
                $(""#TreeView"").html(data.toString());
            },
            ""error"": function (error1, error2) {
                alert(""Error Type:"" + error1.toString() + ""\n"" + ""Error Details:"" + error2.toString());
            }
        });
        if ($(""#imgShow"").css(""visibility"") == ""visible"") {
            ShowGridTree(true);
        }
        else {
            $(""#rightGridDiv"").css({ width: '72%', float: 'right' });
        }

        $(""#imgHide"").css({visibility:""visible"",display:""inline""});
        $(""#pinHeader"").css({visibility:""visible""});
    }

</script>
");
        }
        #pragma warning restore 1998
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.IRPAccount.AccountInquiryVM> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
