#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_IRPPermit_PermitSearch), @"mvc.1.0.view", @"/Views/IRPPermit/PermitSearch.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    using Utility.Core.MVC.Components.PVPageHeader;
    using EntMvc.Core;
    using EntMvc.Core.Controllers;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Razor.Internal;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.Hosting;
    using System;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using Utility.Core;
    using Utility.Core.Models;
    using Utility.Core.Models.Permit;
    using Utility.Core.Util;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;
    using static Utility.Standard.Util.Constants;

    [RazorCompiledItemMetadata("Identifier", "/Views/IRPPermit/PermitSearch.cshtml")]
    internal sealed class Views_IRPPermit_PermitSearch : RazorPage<PermitSearchVM>
    {
        public override async Task ExecuteAsync()
        {
            Utility.Core.Util.WebSessionContext context = httpContextAccessor.HttpContext.Session.GetSessionContext();

            ViewBag.Title = AppResources.hdrPermitSearch + " - " + AppResources.lblDefaultTitleEnterprise;
            Layout = "~/Views/Shared/_EnterprisePageLayout.cshtml";
            ViewBag.ViewPath = "~/views/IRPPermit/PermitSearch.cshtml";

            using (Html.BeginForm("ProcessRequest", IRPPermitController.ControllerName, new { xIsService = ControllerConstants.DisplayPage.ServicesController }, FormMethod.Post, true, new { name = "btn" + Buttons.NEW_PERMIT_SEARCH_START.ToString() }))
            {
                Write(Html.cValidationSummary(false));
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
                Write(Html.AntiForgeryToken());

                Write(await Component.InvokeAsync(PVPageHeaderViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.IRP_PERMIT_SEARCH, model = new PageHeaderModel()
                {
                    PageDetail = StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "NEW_OPA") ? AppResources.hdrOPA : AppResources.lblNewPermit
                } }));

                WriteLiteral("    <div class=\"mainDiv\">\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\">\r\n                    <h4>");
                Write(AppResources.lblSearch);
                WriteLiteral("</h4>\r\n                </div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n");

                if (StringUtil.equalsIgnoreCase(context.SupplementDesc, "IRPUNLADENWGTPERMIT"))
                {
                    WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    Write(Html.cLabelFor<PermitSearchVM, string>(m => m.AccountNo));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    Write(Html.cTextBoxFor<PermitSearchVM, string>(m => m.AccountNo));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
                }
                if (StringUtil.equalsIgnoreCase(context.SupplementDesc, "TEMPORARY BREAKDOWN PERMIT"))
                {
                    WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    Write(Html.cLabelFor<PermitSearchVM, string>(m => m.AccountNo, AppResources.lblAccountNo));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    Write(Html.cTextBoxFor<PermitSearchVM, string>(m => m.AccountNo));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    Write(Html.cLabelFor<PermitSearchVM, string>(m => m.FleetNo, AppResources.lblFleetNo));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    Write(Html.cTextBoxFor<PermitSearchVM, string>(m => m.FleetNo));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    Write(Html.cLabelFor<PermitSearchVM, short?>(m => m.FleetExpMm, AppResources.lblFleetExpirationMonth));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    Write(Html.cTextBoxFor<PermitSearchVM, short?>(m => m.FleetExpMm));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    Write(Html.cLabelFor<PermitSearchVM, short?>(m => m.FleetExpCcYy, AppResources.lblFleetExpirationYear));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    Write(Html.cTextBoxFor<PermitSearchVM, short?>(m => m.FleetExpCcYy));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
                    WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    Write(Html.cLabelFor<PermitSearchVM, string>(m => m.Vin, AppResources.lblVin));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    Write(Html.cTextBoxFor<PermitSearchVM, string>(m => m.Vin));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    Write(Html.cLabelFor<PermitSearchVM, string>(m => m.UnitNbr, AppResources.lblUnitNo));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    Write(Html.cTextBoxFor<PermitSearchVM, string>(m => m.UnitNbr));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    Write(Html.cLabelFor<PermitSearchVM, string>(m => m.PlateNbr, AppResources.lblPlateNo));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    Write(Html.cTextBoxFor<PermitSearchVM, string>(m => m.PlateNbr));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
                }

                WriteLiteral("                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div class=\"bottom-button middleButton\">\r\n            <ul>\r\n                <li>");
                Write(Html.cButton(Buttons.PROCEED));
                WriteLiteral("</li>\r\n                <li>");
                Write(Html.cButton(Buttons.RESET));
                WriteLiteral("</li>\r\n                <li>");
                Write(Html.cButton(Buttons.QUIT));
                WriteLiteral("</li>\r\n                <li>");
                Write(Html.cButton(Buttons.NEW_PERMIT_SEARCH_HELP, HelpModule.NEW_PERMIT_SEARCH_CONST));
                WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n");

                if (Model.isDisplayGrid)
                {
                    WriteLiteral("                <div class=\"box-wrapper\">\r\n                    <div class=\"box-content\">\r\n                        <table class=\"table dataTable table-bordered\" id=\"CustomerGrid\">\r\n                            <thead>\r\n                                <tr>\r\n                                    <th><span class=\"visually-hidden\">th</span></th>\r\n                                    <th>");
                    Write(AppResources.lblVin);
                    WriteLiteral("</th>\r\n                                    <th>");
                    Write(AppResources.lblUnitNo);
                    WriteLiteral("</th>\r\n                                    <th>");
                    Write(AppResources.lblYear);
                    WriteLiteral("</th>\r\n                                    <th>");
                    Write(AppResources.lblMake);
                    WriteLiteral("</th>\r\n                                    <th>");
                    Write(AppResources.lblPlateNo);
                    WriteLiteral("</th>\r\n                                    <th>");
                    Write(AppResources.lblFleetNo);
                    WriteLiteral("</th>\r\n                                    <th>");
                    Write(AppResources.lblFleetExpirationMonthYear);
                    WriteLiteral("</th>\r\n                                </tr>\r\n                            </thead>\r\n                            <tbody></tbody>\r\n                        </table>\r\n                    </div>\r\n                    ");
                    Write(Html.cHidden("AccountNoHDF", Model.AccountNo));
                    WriteLiteral("\r\n                    ");
                    Write(Html.cHidden("TINHDF", Model.TIN));
                    WriteLiteral("\r\n                    ");
                    Write(Html.cHidden("DbaNameHDF", Model.DBA));
                    WriteLiteral("\r\n                    ");
                    Write(Html.cHidden("CustomerNameHDF", Model.LegalName));
                    WriteLiteral("\r\n                    ");
                    Write(Html.cHidden("USDOTHDF", Model.USDOTNo));
                    WriteLiteral("\r\n                </div>\r\n");
                }

                WriteLiteral("        </div>\r\n    </div>\r\n");
            }

            WriteLiteral("<script type=\"text/javascript\">\r\n\r\n    $('#CustomerGridOld').DataTable(\r\n        {\r\n            \"bJQueryUI\": false,\r\n            \"sPaginationType\": \"full_numbers\",\r\n            \"bFilter\": false,\r\n            \"bLengthChange\": false,\r\n            \"aLengthMenu\": [");
            Write(Constants.UtilSettings.BLOCK_SIZE);
            WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
            Write(Constants.UtilSettings.BLOCK_SIZE);
            WriteLiteral("),\r\n            \"bAutoWidth\": false,\r\n            \"bServerSide\": true,\r\n            \"bDestroy\": true,\r\n            \"aaSorting\": [[1, 'desc']],\r\n            \"sServerMethod\": \"POST\",\r\n            \"sAjaxSource\": '../getCustomerList',\r\n            \"fnDrawCallback\": function (oSettings) {\r\n                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;\r\n            },\r\n            \"fnServerData\": function (sSource, aoData, fnCallback, oSettings) {\r\n                oSettings.jqXHR = $.ajax({\r\n                    \"type\": \"POST\",\r\n                    \"url\": sSource,\r\n                    \"data\": aoData,\r\n                    \"success\": function (data, success, json) {\r\n                        fnCallback(data);\r\n                        if (data.isServerSide == false) {\r\n                            var pageno = (oSettings._iDisplayStart / \"");
            Write(Constants.UtilSettings.BLOCK_SIZE);
            WriteLiteral("\");\r\n                            $('#CustomerGridOld').DataTable().page(pageno).draw(false);\r\n                        }\r\n                    },\r\n                    \"error\": function (error1, error2) {\r\n                        alert(\"Error Type:\" + error1.toString() + \"\\n\" + \"Error Details:\" + error2.toString());\r\n                    }\r\n                });\r\n            },\r\n            \"fnServerParams\": function (aoData) {\r\n                var accountNo = \"#");
            Write(Html.Id("AccountNoHDF"));
            WriteLiteral("\";\r\n                var tIN = \"#");
            Write(Html.Id("TINHDF"));
            WriteLiteral("\";\r\n                var dbaName = \"#");
            Write(Html.Id("DbaNameHDF"));
            WriteLiteral("\";\r\n                var customerName = \"#");
            Write(Html.Id("CustomerNameHDF"));
            WriteLiteral("\";\r\n                var uSDOT = \"#");
            Write(Html.Id("USDOTHDF"));
            WriteLiteral("\";\r\n\r\n\r\n                aoData.push({ \"name\": \"");
            Write("AccountNo");
            WriteLiteral("\", \"value\": $(accountNo).val() },\r\n                    { \"name\": \"");
            Write("TIN");
            WriteLiteral("\", \"value\": $(tIN).val() },\r\n                    { \"name\": \"");
            Write("DbaName");
            WriteLiteral("\", \"value\": $(dbaName).val() },\r\n                    { \"name\": \"");
            Write("CustomerName");
            WriteLiteral("\", \"value\": $(customerName).val() },\r\n                    { \"name\": \"");
            Write("USDOT");
            WriteLiteral("\", \"value\": $(uSDOT).val() }\r\n\r\n                    );\r\n            },\r\n            \"aoColumns\": [\r\n                {\r\n                    \"sName\": \"\",\r\n                    \"bSearchable\": false,\r\n                    \"bSortable\": false,\r\n                    \"mRender\": function (data, type, full) {\r\n                        return \"");
            Write(Html.cGridButton(Buttons.GRID_SELECT, "PermitSearchGrid", 0, "\"+full[6]+\"", AppResources.btnSelect, ButtonType.GridButton));
            WriteLiteral("\";\r\n                    },\r\n                    \"sWidth\": \"5%\"\r\n                },\r\n                { \"sName\": \"CAN\", \"sClass\": \"leftAlign\" },\r\n                { \"sName\": \"TIN\", \"sClass\": \"leftAlign\" },\r\n                { \"sName\": \"USDOT_NBR\", \"sClass\": \"leftAlign\" },\r\n                { \"sName\": \"DBA_NAME\", \"sClass\": \"leftAlign\" },\r\n                { \"sName\": \"BUS_NAME\", \"sClass\": \"leftAlign\" }\r\n\r\n            ]\r\n        });\r\n\r\n    $(\"#CustomerGrid\").dataTable({\r\n            \"sPaginationType\": \"full_numbers\",\r\n            \"bFilter\": false,\r\n            \"bLengthChange\": false,\r\n            \"aLengthMenu\": [");
            Write(Constants.UtilSettings.BLOCK_SIZE);
            WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
            Write(Constants.UtilSettings.BLOCK_SIZE);
            WriteLiteral("),\r\n            \"bAutoWidth\": false,\r\n            \"bJQueryUI\": false,\r\n            \"bServerSide\": true,\r\n            \"bDestroy\": true,\r\n            \"sServerMethod\": \"POST\",\r\n            \"sAjaxSource\": '../getVehicleListForInq',\r\n            //\"aaSorting\": [[1, \"asc\"], [2, \"asc\"]],\r\n            \"aaSorting\": [0],\r\n            \"fnDrawCallback\": function (oSettings) {\r\n                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;\r\n            },\r\n            \"fnServerData\": function (sSource, aoData, fnCallback, oSettings) {\r\n                oSettings.jqXHR = $.ajax({\r\n                    \"type\": \"POST\",\r\n                    \"url\": sSource,\r\n                    \"data\": aoData,\r\n                    \"success\": function (data, success, json) {\r\n                        fnCallback(data);\r\n                        if (data.aaData.length == 1) {\r\n                            //showTreeView(data.ValueForTree);\r\n                        }\r\n                        else {\r\n                       ");
            WriteLiteral("     $(\"#rightGridDiv\").css({ width: '100%', float: 'right' });\r\n                        }\r\n                        if (data.isServerSide == false) {\r\n                            var pageno = (oSettings._iDisplayStart / \"");
            Write(Constants.UtilSettings.BLOCK_SIZE);
            WriteLiteral("\");\r\n                            $('#CustomerGrid').DataTable().page(pageno).draw(false);\r\n                        }\r\n                        else if ($(\"#imgHide\").css(\"visibility\") == \"visible\") {\r\n                            $(\"#rightGridDiv\").css({ width: '72%', float: 'right' });\r\n                        }\r\n                    },\r\n                    \"error\": function (error1, error2) {\r\n                        alert(\"Error Type:\" + error1.toString() + \"\\n\" + \"Error Details:\" + error2.toString());\r\n                    }\r\n                });\r\n            },\r\n            \"fnServerParams\": function (aoData) {\r\n                var accountNo = ");
            Write(Html.cJavascriptString(Model.AccountNo));
            WriteLiteral(";\r\n                var flNo = ");
            Write(Html.cJavascriptString(Model.FleetNo));
            WriteLiteral(";\r\n                var flExpMn = ");
            Write(Html.cJavascriptString(Model.FleetExpMm));
            WriteLiteral(";\r\n                var flExpYr = ");
            Write(Html.cJavascriptString(Model.FleetExpCcYy));
            WriteLiteral(";\r\n                var vin = ");
            Write(Html.cJavascriptString(Model.Vin));
            WriteLiteral(";\r\n                var plateNo = ");
            Write(Html.cJavascriptString(Model.PlateNbr));
            WriteLiteral(";\r\n                var untNo = ");
            Write(Html.cJavascriptString(Model.UnitNbr));
            WriteLiteral(";\r\n\r\n                aoData.push({ \"name\": \"");
            Write("AccountNo");
            WriteLiteral("\", \"value\": accountNo },\r\n                    { \"name\": \"");
            Write("FleetNo");
            WriteLiteral("\", \"value\": flNo },\r\n                    { \"name\": \"");
            Write("FleetExpMonth");
            WriteLiteral("\", \"value\": flExpMn },\r\n                    { \"name\": \"");
            Write("FleetExpYear");
            WriteLiteral("\", \"value\": flExpYr },\r\n                    { \"name\": \"");
            Write("VIN");
            WriteLiteral("\", \"value\": vin },\r\n                    { \"name\": \"");
            Write("PlateNo");
            WriteLiteral("\", \"value\": plateNo },\r\n                    { \"name\": \"");
            Write("UnitNo");
            WriteLiteral("\", \"value\": untNo });\r\n            },\r\n            \"aoColumnDefs\":\r\n            [\r\n                {\r\n                    \"aTargets\": [0],\r\n                    \"sType\": \"string\",\r\n                    \"bSearchable\": false,\r\n                    \"bSortable\": false,\r\n                    \"mRender\": function (data, type, full) {\r\n                        return \"");
            Write(Html.cGridButton(Buttons.GRID_SELECT, "PermitSearchGrid", 0, "\"+full[8]+\"", AppResources.btnSelect, ButtonType.GridButton));
            WriteLiteral("\";\r\n                    }\r\n                },\r\n                {\r\n                    \"aTargets\": [1],\r\n                    \"sName\": \"");
            Write("VIN_ID");
            WriteLiteral("\",\r\n                    \"sClass\": \"leftAlign\"\r\n                },\r\n                {\r\n                    \"aTargets\": [2],\r\n                    \"sName\": \"");
            Write("UNIT_NBR");
            WriteLiteral("\",\r\n                    \"sClass\": \"leftAlign\"\r\n                },\r\n\r\n                {\r\n                    \"aTargets\": [3],\r\n                    \"sName\": \"");
            Write("MODEL_CCYY");
            WriteLiteral("\",\r\n                    \"sClass\": \"leftAlign\"\r\n                },\r\n                {\r\n                    \"aTargets\": [4],\r\n                    \"sName\": \"");
            Write("MODEL_MAKE_IND");
            WriteLiteral("\",\r\n                    \"sClass\": \"leftAlign\"\r\n                },\r\n                {\r\n                    \"aTargets\": [5],\r\n                    \"sName\": \"");
            Write("PLATE_NBR");
            WriteLiteral("\",\r\n                    \"sClass\": \"leftAlign\"\r\n                },\r\n                 {\r\n                     \"aTargets\": [6],\r\n                     \"sName\": \"");
            Write("FL_NBR");
            WriteLiteral("\",\r\n                     \"sClass\": \"leftAlign\"\r\n                 },\r\n                {\r\n                    \"aTargets\": [7],\r\n                    \"sName\": \"");
            Write("FL_EXP_MM");
            WriteLiteral("\",\r\n                    \"sClass\": \"leftAlign\",\r\n                },\r\n\r\n\r\n            ]\r\n        });\r\n</script>\r\n\r\n");
        }

        [RazorInject]
        public IHttpContextAccessor httpContextAccessor { get; private set; } = null;

        [RazorInject]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = null;

        [RazorInject]
        public IUrlHelper Url { get; private set; } = null;

        [RazorInject]
        public IViewComponentHelper Component { get; private set; } = null;

        [RazorInject]
        public IJsonHelper Json { get; private set; } = null;

        [RazorInject]
        public IHtmlHelper<PermitSearchVM> Html { get; private set; } = null;
    }
}
#pragma warning restore 1591
