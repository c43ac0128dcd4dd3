/*
 * Renders the supplement fleet search page: a form that posts to the Supplement controller's
 * ProcessRequest action, with search boxes, action buttons and, when the model asks for it, a
 * results grid. The session's IRP function code decides the header detail text and which date
 * field is shown. Hidden fields hold the account, fleet and expiration values that the grid's
 * script sends with each AJAX request to getFeetList. Because the script reads those hidden fields
 * by id, they must be written into the page before the grid asks for data.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Supplement_supplementSearch), @"mvc.1.0.view", @"/Views/Supplement/displaySupplementSearch.cshtml")]
// The supplement search page is returned under three display page names (the page load, its proceed step and the fleet search step).
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Supplement_supplementSearch), @"mvc.1.0.view", @"/Views/Supplement/suppSearch.cshtml")]
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Supplement_supplementSearch), @"mvc.1.0.view", @"/Views/Supplement/Supplement.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Http;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::Utility.Core.Util;
    using global::Utility.Core.Models;
    using global::Utility.Standard.Util;
    using global::IRPMvc.Core.Controllers;
    using global::IRPMvc.Core.Components.IRPPVPageHeader;
    using Resources = global::Utility.Standard.Resources;
using System.ComponentModel.Design;
using System.Net.Http;
using GenOutbound.Standard;
using RMSAgent.Standard;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Security;

    // The page is typed to SupplementSearchViewModel, so every m => m.X expression below binds to
    // a property of that model for labels, names, ids and values.
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Supplement/displaySupplementSearch.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_Supplement_supplementSearch : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.SupplementSearchViewModel>
    #nullable disable
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole page in order: title and layout, then the form with header, optional
        /// override prompt, inputs, buttons and optional grid, and finally the grid script outside
        /// the form.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
// The browser title joins the supplement search heading and the default IRP title with " - "
// between them.
ViewBag.Title = Resources.AppResources.hdrSupplementSearch + " - " + Resources.AppResources.lblDefaultTitleIRP;
Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
ViewBag.ViewPath = "~/views/supplement/supplementSearch.cshtml";
// The session context is read once here, and its IrpFunction and IsInternal values steer the
// branches further down.
WebSessionContext webContext = global::Utility.Core.SessionExtensions.GetSessionContext(httpContextAccessor.HttpContext.Session);

// Everything up to the closing brace after the mainDiv is inside this form, so hidden fields,
// inputs and buttons post together; the displayPage route value tells ProcessRequest which page
// submitted.
using (global::Utility.Core.Extensions.MVCExtensions.BeginForm(Html, "ProcessRequest", SupplementController.ControllerName, new { @displayPage = ControllerConstants.DisplayPage.SupplementSearch }, FormMethod.Post, new { id = "btn" + Buttons.NEXT_TO_DETAIL})) {
	// The shared hidden-field partial comes first inside the form, so its fields are posted with
	// every submit from this page.
	await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
	Write(CelticGenericHtmlHelper.cValidationSummary(Html));
			// Both strings start empty; an IRP function code that matches none of the branches
			// below leaves the header with no page detail and no entity function text.
			String pageDetail = string.Empty;
			String entFun = string.Empty;

			// The codes are compared without regard to case, and the first matching group picks
			// the page detail resource; only the XFF branch also sets entFun.
			if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "RWC", "CFF", "CFN", "REI" }))
            {
            pageDetail = Resources.AppResources.lblFleet;
            }
			else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "CWT" }))
            {
                    pageDetail = Resources.AppResources.hdrWeightGroup;
                }
                else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AVE", "DEV", "AXV", "CVF", "CVN", "CMB" }))
                {
                    pageDetail = Resources.AppResources.hdrVehicleInquiry;
				}
				else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "RTG", "RST", "RCC" }))
            {
                    pageDetail = Resources.AppResources.hdrvehcredential;
                }
                else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "XFF" }))
                {		
			      	pageDetail = Resources.AppResources.lblvehicleadmin;
					entFun = Resources.AppResources.hdrFleetTransferTO;
                }
                else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AJU" }))
                {
                    pageDetail = Resources.AppResources.hdrDistanceInquiry;
			}

// The header component is always invoked with the Supplement display page, whichever IRP function
// produced pageDetail and entFun.
Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { DisplayPage = ControllerConstants.DisplayPage.Supplement, model = new PageHeaderModel { PageDetail = pageDetail, EntFun = entFun } }));

        if (Model.ShowOverrideAuthenticator)
        {
// When the model carries no override view model, a new one with an empty user name and password is
// used, with its error text taken from application message ENTCASH26, so the prompt always has a
// message to show.
Write(await Html.PartialAsync(string.Concat("~/Views/Shared/PartialView/" , ControllerConstants.DisplayPage.OverrideAuthenticatorPartial + ".cshtml"), Model.overrideAuthenticatorVM == null ? new OverrideAuthenticatorVM { OUserName = "", Password = "", ErrorMsg = Constants.UtilSettings.ApplicationMessages("ENTCASH26").getMessage() } : Model.overrideAuthenticatorVM));
        }

WriteLiteral("    <div class=\"mainDiv\">\r\n        ");
// These four hidden fields hold the account, fleet and expiration year and month that the grid
// script posts; the grid searches on these values, not on what is currently typed into the text
// boxes.
Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.hfAccountNo));
WriteLiteral("\r\n        ");
Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.hfFleetNo));
WriteLiteral("\r\n        ");
Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.hfFleetExpYr));
WriteLiteral("\r\n        ");
Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.hfFleetExpMn));
WriteLiteral("\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\">\r\n                    <h4>");
Write(Resources.AppResources.hdrFleetSearch);
WriteLiteral("</h4>\r\n                </div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
// Each search input is a labelled text box bound to a model property, so a posted value returns
// into the same box when the page is shown again.
Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.AccountNo, Resources.AppResources.lblAccountNo));
WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.AccountNo));
WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetNbr, Resources.AppResources.lblFleetNo));
WriteLiteral("</div>\r\n");

if (!webContext.IsInternal) {
WriteLiteral("                                <div class=\"input-box\">");
Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetNbr));
WriteLiteral("</div>\r\n");
} else {
WriteLiteral("                                <div class=\"input-box\">");
Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetNbr));
WriteLiteral("</div>\r\n");
}

WriteLiteral("                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\"> ");
Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.FltExpYear, Resources.AppResources.lblFleetExpirationYear));
WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FltExpYear));
WriteLiteral("</div>\r\n                        </div>\r\n");

// Case by case: every function except REI and RWC gets the supplement effective date box; REI gets
// the last inactive date box instead, unless the base jurisdiction is ON; RWC gets neither date
// box.
if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "REI", "RWC" })) {
WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\"> ");
Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.suppEffectiveDate, Resources.AppResources.lblSupplementEffectiveDate));
WriteLiteral("</div>\r\n                                <div class=\"input-box\">");
Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.suppEffectiveDate));
WriteLiteral("</div>\r\n                            </div>\r\n");
} else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "REI" }) && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON")) {
WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">");
Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.LastInactiveDate, Resources.AppResources.lblLastInactiveDate));
WriteLiteral("</div>\r\n                                <div class=\"input-box\">");
Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.LastInactiveDate));
// A question-mark icon follows the last inactive date box, and its title attribute carries the
// tooltip resource text.
WriteLiteral("<span><i class=\"fa fa-question-circle fa-customX text-info\"");
BeginWriteAttribute("title", " title=\"", 6272, "\"", 6317, 1);
WriteAttributeValue("", 6280, Resources.AppResources.tooltipLastInactiveDate, 6280, 37, false);
EndWriteAttribute();
WriteLiteral("></i></span></div>\r\n                            </div>\r\n");
}

WriteLiteral("                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div class=\"bottom-button middleButton\">\r\n            <ul>\r\n                <li>");
// The four buttons are written in a fixed order of Proceed, Reset, Quit and Help, with Help tied
// to the IRP help module.
Write(CelticHtmlHelper.cButton(Html, Buttons.Proceed));
WriteLiteral("</li>\r\n                <li>");
Write(CelticHtmlHelper.cButton(Html, Buttons.Reset));
WriteLiteral("</li>\r\n                <li>");
Write(CelticHtmlHelper.cButton(Html, Buttons.Quit));
WriteLiteral("</li>\r\n                <li>");
Write(CelticHtmlHelper.cButton(Html, Buttons.HELP, HelpModule.IRP));
WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n\r\n");

// The grid is written only when isDisplayCustGrid is set; its tbody starts empty because rows are
// filled by the DataTables script below.
if (Model.isDisplayCustGrid) {
WriteLiteral("            <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n                <div class=\"box-wrapper\">\r\n                    <div class=\"box-content\">\r\n                        <table width=\"100%\" class=\"table dataTable table-bordered\" id=\"SupplementSearchGrid\">\r\n                            <thead>\r\n                                <tr>\r\n                                    <th><span class=\"visually-hidden\">Blank Heading</span></th>\r\n                                    <th>");
Write(Resources.AppResources.lblAccountNo);
WriteLiteral("</th>\r\n                                    <th>");
Write(Resources.AppResources.lblFleetNo);
WriteLiteral("</th>\r\n                                    <th>");
Write(Resources.AppResources.lblFleetExpirationMonth);
WriteLiteral("</th>\r\n                                    <th>");
Write(Resources.AppResources.lblFleetExpirationYear);
WriteLiteral("</th>\r\n                                    <th>\r\n                                        ");
Write(Resources.AppResources.lblFleetType);
// The Fleet Type heading shows its help through ShowTooltip and HideTooltip calls on
// 'ToolTipsFleetType' as the mouse enters and leaves the icon.
WriteLiteral("\r\n                                        <div class=\"inline\"><span><i class=\"fa fa-question-circle fa-customX text-info\" title=\"Fleet Type Format Help\" href=\"javascript:void(0);\" onmouseout=\"HideTooltip(event, \'ToolTipsFleetType\');\" onmouseover=\"    ShowTooltip(event, \'ToolTipsFleetType\', 1, 1);\"></i></span></div>\r\n                                    </th>\r\n                                    <th>\r\n                                        ");
Write(Resources.AppResources.lblFleetStatus);
WriteLiteral("\r\n                                    </th>\r\n                                </tr>\r\n                            </thead>\r\n                            <tbody></tbody>\r\n                        </table>                      \r\n                </div>\r\n            </div>\r\n        </div>\r\n");
            // The fleet format help partial is rendered only together with the grid.
            await Html.RenderPartialAsync("_FleetFormatHelpPV");
}

WriteLiteral("    </div>\r\n");
}

// This script is written whether or not the grid table was rendered; it binds DataTables to
// #SupplementSearchGrid once the document is ready, with filtering and page-length choice turned
// off.
WriteLiteral("\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $(\"#SupplementSearchGrid\").dataTable({\r\n            \"sPaginationType\": \"full_numbers\",\r\n            \"bFilter\": false,\r\n            \"bLengthChange\": false,\r\n            \"aLengthMenu\": [");
// BLOCK_SIZE is the only page length on offer and also the page length shown, so the server and
// the pager agree on rows per page.
Write(Constants.UtilSettings.BLOCK_SIZE);
WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
Write(Constants.UtilSettings.BLOCK_SIZE);
// Paging and sorting go to the server as POST requests to getFeetList, sorted by column 1
// descending at first; after each draw, bServerSide is reset from the response's isServerSide
// flag, so the server can switch the grid to paging on the client.
WriteLiteral("),\r\n            \"bAutoWidth\": false,\r\n            \"bJQueryUI\": false,\r\n            \"aaSorting\": [[1, \"desc\"]],\r\n            \"bServerSide\": true,\r\n            \"bDestroy\": true,\r\n            \"sServerMethod\": \"POST\",\r\n            \"sAjaxSource\": '../getFeetList',\r\n            \"fnDrawCallback\": function (oSettings) {\r\n                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;\r\n            },\r\n            \"fnServerData\": function (sSource, aoData, fnCallback, oSettings) {\r\n                oSettings.jqXHR = $.ajax({\r\n                    \"type\": \"POST\",\r\n                    \"url\": sSource,\r\n                    \"data\": aoData,\r\n                    \"success\": function (data, success, json) {\r\n                        fnCallback(data);\r\n                        if (data.isServerSide == false) {\r\n                            var pageno = (oSettings._iDisplayStart / \"");
// When the response says isServerSide is false, the current start row divided by BLOCK_SIZE gives
// the page to redraw locally; for example, a start of 20 with a block size of 10 gives page 2, and
// draw(false) keeps that position.
Write(Constants.UtilSettings.BLOCK_SIZE);
// Each request gets four extra parameters named like the model's AccountNo, FleetNbr, FltExpYear
// and FltExpMonth fields, with values read from the matching hidden fields by id, so the server
// can bind them as it does a form post.
WriteLiteral("\");\r\n                            $('#SupplementSearchGrid').DataTable().page(pageno).draw(false);\r\n                        }\r\n                    },\r\n                    \"error\": function (error1, error2) {\r\n                        alert(\"Error Type:\" + error1.toString() + \"\\n\" + \"Error Details:\" + error2.toString());\r\n                    }\r\n                });\r\n            },\r\n            \"fnServerParams\": function (aoData) {\r\n                aoData.push(\r\n                    { \"name\": \"");
Write(CelticGenericHtmlHelper.cNameFor(Html, m => m.AccountNo));
WriteLiteral("\", \"value\": $(\'#");
Write(Html.IdFor(m => m.hfAccountNo));
WriteLiteral("\').val() },\r\n                    { \"name\": \"");
Write(CelticGenericHtmlHelper.cNameFor(Html, m => m.FleetNbr));
WriteLiteral("\", \"value\": $(\'#");
Write(Html.IdFor(m => m.hfFleetNo));
WriteLiteral("\').val() },\r\n                    { \"name\": \"");
Write(CelticGenericHtmlHelper.cNameFor(Html, m => m.FltExpYear));
WriteLiteral("\", \"value\": $(\'#");
Write(Html.IdFor(m => m.hfFleetExpYr));
WriteLiteral("\').val() },\r\n                    { \"name\": \"");
Write(CelticGenericHtmlHelper.cNameFor(Html, m => m.FltExpMonth));
WriteLiteral("\", \"value\": $(\'#");
Write(Html.IdFor(m => m.hfFleetExpMn));
WriteLiteral("\').val() }\r\n                                );\r\n            },\r\n            \"aoColumns\": [\r\n            {\r\n                \"aTargets\": [3],\r\n                \"sName\": \"Fl_EXP_CCYY\",\r\n                \"bSortable\": false,\r\n                \"sClass\": \"leftAlign\",\r\n                \"mRender\": function (data, type, full) {\r\n                    return \"");
// The first column renders a Select anchor button whose value is joined in the browser from row
// cells 1, 2, 4 and 3 with '#' between them, that is account#fleet#expiration year#expiration
// month.
Write(CelticHtmlHelper.cGridButton(Html, Buttons.Search, "CustomerGrid", 0, "\"+full[1]+\'#\'+full[2]+\'#\'+full[4]+\'#\'+full[3]+\"", Resources.AppResources.btnSelect, ButtonType.AncherButton));
WriteLiteral("\";\r\n                }, \"sWidth\": \"2%\"\r\n            },\r\n            { \"sName\": \"");
// The sName values are the names DataTables sends to the server for the remaining columns, in
// table order: account, fleet, expiration month, expiration year, fleet type and status.
Write("ACCOUNT_NBR");
WriteLiteral("\", \"sWidth\": \"3%\", \"sClass\": \"leftAlign\" },\r\n            { \"sName\": \"");
Write("FL_NBR");
WriteLiteral("\", \"sWidth\": \"3%\", \"sClass\": \"leftAlign\" },\r\n            { \"sName\": \"");
Write("FL_EXP_MM");
WriteLiteral("\", \"sWidth\": \"4%\", \"sClass\": \"leftAlign\" },\r\n            { \"sName\": \"");
Write("FL_EXP_CCYY");
WriteLiteral("\", \"sWidth\": \"4%\", \"sClass\": \"leftAlign\" },\r\n            { \"sName\": \"");
Write("CMV_FL_TYPE");
WriteLiteral("\", \"sWidth\": \"3%\", \"sClass\": \"leftAlign\" },\r\n            { \"sName\": \"");
Write("FL_STATUS_IND");
WriteLiteral("\", \"sWidth\": \"3%\", \"sClass\": \"leftAlign\" }\r\n            ]\r\n        });\r\n    });\r\n</script>\r\n\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The framework sets these injected properties before the page runs; httpContextAccessor
        /// supplies the session read at the top of ExecuteAsync.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHttpContextAccessor httpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html is typed to the page model, which lets the helper calls above take m =&gt; m.X
        /// expressions.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<Utility.Core.Models.SupplementSearchViewModel> Html { get; private set; }
    }
}
#pragma warning restore 1591
