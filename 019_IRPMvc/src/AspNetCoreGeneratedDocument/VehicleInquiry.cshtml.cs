/*
 * Renders the vehicle inquiry page as a POST form, bound to VehicleDetailsVM, that submits to
 * ProcessRequest on the VEHICLE controller. The form holds the search criteria (account, fleet,
 * expiration year, plate, VIN, unit and status); fuel type, title, fleet type and MCSIP level are
 * added unless the BaseJuris setting equals "ON" (case ignored). When the model's isDisplayFlGrid
 * flag is set, it also writes an empty results table and a tree panel. A script, written in every
 * case, turns that table into a server-side DataTables grid fed by POSTs to getVehicleListForInq,
 * sending the criteria values the model held when the page was rendered. A one-row result or a
 * row's tree icon loads a tree view beside the grid, and changing the status dropdown shows the
 * MCSIP field only for 'SUS'.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Vehicle_VehicleInquiry), @"mvc.1.0.view", @"/Views/Vehicle/VehicleInquiry.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using GenServiceLayer.Standard.Interface;
    using IRPMvc.Core;
    using IRPMvc.Core.Components.IRPPVPageHeader;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc.ApplicationParts;
    using Microsoft.AspNetCore.Mvc.RazorPages;
    using Utility.Standard.Resources;
    using System.Linq.Expressions;
    using System.Data;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using System.ComponentModel.DataAnnotations;
    using GenServiceLayer.Standard;
    using Serilog;
    using IRPServiceLayer.Standard;
    using GenDataLayer.Standard;
    using GenOutbound.Standard;
    using IRPUICOutbound.Standard;
    using IRPDataLayer.Standard;
    using Utility.Core.Models;
    using Utility.Core.Models.Vehicle;
    using Utility.Standard.Util;
    using static Utility.Standard.Util.Constants;
    using Fees;
    using Microsoft.AspNetCore.Hosting;
    using System.Security.Claims;
    using Utility.Core.Util;

    // The Identifier path matches the path in the assembly-level RazorCompiledItem registration,
    // so that path resolves to this class; both must change together if the view moves.
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Vehicle/VehicleInquiry.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_Vehicle_VehicleInquiry : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Vehicle.VehicleDetailsVM>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Output goes out in the exact order of these calls: title and layout settings, the Header
        /// section, the form with criteria and buttons, the optional grid block, then the script.
        /// Anything added must be written at the point in this sequence where it should appear in
        /// the page.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // These line breaks come before the title and layout settings, so they are part of the
            // body the layout places, not part of the layout itself.
            WriteLiteral("\r\n\r\n\r\n\r\n\r\n\r\n");
            WriteLiteral("\r\n\r\n");

            // The title joins two resource strings with " - ". For example, "Vehicle Inquiry" and
            // "IRP" give "Vehicle Inquiry - IRP", so changing either resource changes the browser
            // title.
            ViewBag.Title = AppResources.hdrVehicleInquiry + " - " + AppResources.lblDefaultTitleIRP;
            // The inquiry layout wraps everything written here. ViewPath stores this view's own
            // path in ViewBag for anything that reads it later in the same request.
            Layout = "~/Views/Shared/_BaseLayoutForInquiry.cshtml";
            ViewBag.ViewPath = "~/Views/Vehicle/VehicleInquiry.cshtml";

            WriteLiteral("\r\n\r\n");
            // The Header section is defined as only a line break, so a layout that renders or
            // requires a Header section gets an empty one instead of failing.
            DefineSection("Header", async() => {
                WriteLiteral("\r\n");
            }
            );
            // The using block keeps the form open until its closing brace, so the hidden fields,
            // criteria, buttons and optional grid all sit inside it and post together. The form's
            // id comes from the frmVehicleInquiry constant, which is what client code would look
            // up.
            using (global::Microsoft.AspNetCore.Mvc.Rendering.HtmlHelperFormExtensions.BeginForm(Html, "ProcessRequest", "VEHICLE", global::Microsoft.AspNetCore.Mvc.Rendering.FormMethod.Post, (object)(new { id = Utility.Standard.Util.ControllerConstants.DisplayPage.frmVehicleInquiry, onsubmit = "btn"+Buttons.btnBack.ToString() })))
            {
                // The shared hidden fields go in first inside the form, so they post back with
                // every submit from this page.
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
                // The validation summary sits above the criteria, so model-state errors from a
                // rejected post show before the fields the user must correct.
                Write(CelticGenericHtmlHelper.cValidationSummary(Html, false));
                // The page header component is looked up by its ComponentName. It gets this page's
                // display id and a header model carrying the fleet search heading and the vehicle
                // inquiry function label.
                Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new {DisplayPage =Utility.Standard.Util.ControllerConstants.DisplayPage.vwVehicleInquiry, model=new PageHeaderModel()
                {
                    PageDetail = AppResources.hdrFleetSearch,
                    EntFun = AppResources.VehicleInquiry
                }
                }));
                // Each criterion below pairs a label with an input bound through an expression on
                // the model, so the rendered field name matches the property and binds back on
                // post. The column classes fit four fields per row at xl (12/3), three at lg
                // (12/4) and two at md and sm (12/6).
                WriteLiteral("    <div class=\"mainDiv\">\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\"><h4>");
                Write(AppResources.hdrFleetVehicleSearch);
                WriteLiteral("</h4></div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                // Account and fleet numbers bind straight to AccountNo and FleetNo. The script
                // further down reads the same properties when it builds the grid request.
                Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.AccountNo, AppResources.lblAccountNo));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.AccountNo));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetNo, AppResources.lblFleetNo));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetNo));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.ExpirationYear, AppResources.lblFleetExpirationYear));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.ExpirationYear));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                // Plate, VIN and unit bind to the Copy-prefixed properties. fnServerParams in the
                // script reads these same properties, so the values posted here are the ones sent
                // to the grid after the page re-renders.
                Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.CopyPlateNo, AppResources.lblPlateNo));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.CopyPlateNo));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.CopyVIN, AppResources.lblVin));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.CopyVIN));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.CopyUnitNo, AppResources.lblUnitNo));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.CopyUnitNo));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.vehStatus, AppResources.lblvehicleStats));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                // The status options come from Model.CdTblVehicleStatus. The script locates this
                // dropdown through Html.IdFor on the same expression, so its id and the script
                // stay in step if the binding changes.
                Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.vehStatus, Model.CdTblVehicleStatus));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
                // The four fields below render only when BaseJuris does not equal "ON" (case
                // ignored). When they are skipped, nothing posts for them, but the script still
                // sends whatever values the model holds for fuel type, title, fleet type and
                // MCSIP.
                if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                {
                    WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.VehDtlFuleType, AppResources.lblFuelType));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    // The fuel type dropdown binds to VehDtlFuleType, with options from
                    // CdTblFuelType. The script sends this property under the request key
                    // "FuelType".
                    Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.VehDtlFuleType, Model.CdTblFuelType));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.VehDtlTitleNo, AppResources.lblTitleNo));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.VehDtlTitleNo));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetType, AppResources.lblFleetType));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.FleetType, Model.CdTblCMVFleetType));
                    // The HdnVehSusMcsip class marks this wrapper as the element ShowHideVehSus
                    // shows or hides. That function has nothing to act on when this branch is
                    // skipped.
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p HdnVehSusMcsip\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.McsipLevel, AppResources.lblMcsipLevel));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    // The MCSIP dropdown calls the framework's DropDownListFor directly, unlike
                    // the other dropdowns on this page, with options from CdTblMcsIpLevel.
                    Write(Html.DropDownListFor(m => m.McsipLevel, Model.CdTblMcsIpLevel));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
                }
                // This closes the criteria box and opens the button bar: Back, Clear, Proceed and
                // Help. Help is given HelpModule.Inquiry as its module.
                WriteLiteral("                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div class=\"bottom-button middleButton\">\r\n            <ul>\r\n                <li>");
                Write(CelticHtmlHelper.cButton(Html, Buttons.btnBack));
                WriteLiteral("</li>\r\n                <li>");
                Write(CelticHtmlHelper.cButton(Html, Buttons.btnClear));
                WriteLiteral("</li>\r\n                <li>");
                Write(CelticHtmlHelper.cButton(Html, Buttons.Proceed));
                WriteLiteral("</li>\r\n                <li>");
                Write(CelticHtmlHelper.cButton(Html, Buttons.btnHelp, HelpModule.Inquiry));
                WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n");
                // The results block renders only when the model's isDisplayFlGrid is true. Without
                // it there is no VehInquiryGrid table, TreeView panel, pin links or fleet format
                // help, and the script's selectors for them match nothing.
                if (Model.isDisplayFlGrid)
                {
                    // The pin header starts with visibility hidden. showTreeView makes it visible
                    // once a tree has been requested.
                    WriteLiteral(@"            <div class=""wrapper wrapper-content animated fadeInUp"">
                <div class=""box-wrapper"">
                    <div class=""box-content"">
                        <div>
                            <h4 style=""visibility:hidden;"" id=""pinHeader"">
                                ");
                    Write(AppResources.lblTree);
                    // Both pin links start hidden with display none. showTreeView reveals only
                    // imgHide, and their clicks call ShowGridTree with true or false.
                    WriteLiteral("\r\n                            </h4>\r\n                            <a id=\"imgShow\" href=\"javascript:void(0)\"");
                    // The imgShow title attribute takes its text from the lblPin resource.
                    BeginWriteAttribute("title", " title=\"", 7997, "\"", 8025, 1);
                    WriteAttributeValue("", 8005, AppResources.lblPin, 8005, 20, false);
                    EndWriteAttribute();
                    WriteLiteral(" class=\"text-muted\" onclick=\"ShowGridTree(true);\" style=\"visibility:hidden;float:left;display:none;\"><i class=\"fa fa-thumb-tack fa-rotate-90 ShowHideTree\"></i><span class=\"visually-hidden\">imgShow</span></a>\r\n                            <a id=\"imgHide\" href=\"javascript:void(0)\"");
                    // The imgHide title attribute takes its text from the lblUnpin resource.
                    BeginWriteAttribute("title", " title=\"", 8304, "\"", 8334, 1);
                    WriteAttributeValue("", 8312, AppResources.lblUnpin, 8312, 22, false);
                    EndWriteAttribute();
                    // TreeView floats left at 27% width. The script sets rightGridDiv to 72% when
                    // the tree is shown and to 100% when it is not, so the two panels together
                    // take 99% with the tree open.
                    WriteLiteral(@" class=""text-muted"" onclick=""ShowGridTree(false);"" style=""visibility:hidden;float:left;display:none;""><i class=""fa fa-thumb-tack ShowHideTree""></i><span class=""visually-hidden"">imgHide</span></a>
                            <div style=""clear:both""></div>
                            <div id=""MainInqPnl"" style=""width:100%;"">
                                <div id=""TreeView"" style=""float:left; width:27%;"">
                                </div>
                                <div id=""rightGridDiv"" style=""float:right;"">
                                    <table class=""table dataTable table-bordered"" id=""VehInquiryGrid"">
                                        <thead>
                                            <tr>
                                                <th><span class=""visually-hidden"">th</span></th>
                                                <th>");
                    // The header order is the blank action column, then account, fleet,
                    // expiration, VIN, unit, plate, system VIN and status. This matches
                    // aoColumnDefs targets 0 to 8, so reordering headers means reordering those
                    // targets and their sName values too.
                    Write(AppResources.lblAccountNo);
                    WriteLiteral("</th>\r\n                                                <th>");
                    Write(AppResources.lblFleetNo);
                    WriteLiteral("</th>\r\n                                                <th>");
                    Write(AppResources.lblFleetExpMMYYYY);
                    WriteLiteral("</th>\r\n                                                <th>");
                    Write(AppResources.lblVin);
                    WriteLiteral("</th>\r\n                                                <th>");
                    Write(AppResources.lblUnitNo);
                    WriteLiteral("</th>\r\n                                                <th>");
                    Write(AppResources.lblPlateNo);
                    WriteLiteral("</th>\r\n                                                <th>");
                    Write(AppResources.lblSystemVin);
                    WriteLiteral("</th>\r\n                                                <th>");
                    Write(AppResources.lblStatus);
                    // The tbody is left empty because DataTables fills it from each server
                    // response.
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
                    // The fleet format help partial renders only with the grid, after the results
                    // block.
                    await Html.RenderPartialAsync("_FleetFormatHelpPV");
                }
                // This closes mainDiv. The end of the using block that follows writes the form's
                // closing tag.
                WriteLiteral("        <div class=\"inq-spacer\" role=\"presentation\" aria-hidden=\"true\"></div>\r\n    </div>\r\n");
            }
            // The modal host div and the script are written whether or not the grid exists, and
            // they sit outside the form. divInquiryModal is the target the View links in the grid
            // open their content into.
            WriteLiteral(@"<div id=""divInquiryModal""></div>

<script type=""text/javascript"">
    $(document).ready(function () {
        $(""#VehInquiryGrid"").dataTable({
            ""sPaginationType"": ""full_numbers"",
            ""bFilter"": false,
            ""bLengthChange"": false,
            ""aLengthMenu"": [");
            // BLOCK_SIZE is used three times: as the only page-size menu entry, as the display
            // length, and as the divisor for the page number. For example, 10 gives aLengthMenu
            // [10] and iDisplayLength Number(10).
            Write(Constants.UtilSettings.BLOCK_SIZE);
            WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
            Write(Constants.UtilSettings.BLOCK_SIZE);
            // bServerSide makes each page or sort change POST to getVehicleListForInq, a path
            // relative to the current URL. The initial sort is on columns 1 and 2, account then
            // fleet. fnServerData keeps the jqXHR on the settings object, which is how
            // fnDrawCallback can read isServerSide from the last JSON response and switch paging
            // mode. A response with exactly one row loads its tree from ValueForTree; any other
            // count widens the grid to 100%.
            WriteLiteral(@"),
            ""bAutoWidth"": false,
            ""bJQueryUI"": false,
            ""bServerSide"": true,
            ""bDestroy"": true,
            ""sServerMethod"": ""POST"",
            ""sAjaxSource"": '../getVehicleListForInq',
            ""aaSorting"": [[1, ""asc""], [2, ""asc""]],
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
                        if (data.aaData.length == 1) {
                            showTreeView(data.ValueForTree);
                        }
                        else {
                            $(""#rightGridDiv"").css({ width");
            // When the server reports isServerSide false, the current page is the start offset
            // divided by BLOCK_SIZE. For example, a start of 20 with a size of 10 gives page 2,
            // the third page. draw(false) then redraws that page without resetting paging.
            WriteLiteral(": \'100%\', float: \'right\' });\r\n                        }\r\n                        if (data.isServerSide == false) {\r\n                            var pageno = (oSettings._iDisplayStart / \"");
            Write(Constants.UtilSettings.BLOCK_SIZE);
            WriteLiteral(@""");
                            $('#VehInquiryGrid').DataTable().page(pageno).draw(false);
                        }
                        else if ($(""#imgHide"").css(""visibility"") == ""visible"") {
                            $(""#rightGridDiv"").css({ width: '72%', float: 'right' });
                        }
                    },
                    ""error"": function (error1, error2) {
                        alert(""Error Type:"" + error1.toString() + ""\n"" + ""Error Details:"" + error2.toString());
                    }
                });
            },
            ""fnServerParams"": function (aoData) {
                var accountNo = ");
            // Each criterion is written into the script from the model at render time, at a spot
            // where a JavaScript expression is expected. Edits the user makes in the form
            // afterwards do not reach the grid until the page is posted and rendered again.
            Write(CelticGenericHtmlHelper.cJavascriptString(Html, Model.AccountNo));
            WriteLiteral(";\r\n                var flNo = ");
            Write(CelticGenericHtmlHelper.cJavascriptString(Html, Model.FleetNo));
            WriteLiteral(";\r\n                var flExpYr = ");
            Write(CelticGenericHtmlHelper.cJavascriptString(Html, Model.ExpirationYear));
            WriteLiteral(";\r\n                var vin = ");
            Write(CelticGenericHtmlHelper.cJavascriptString(Html, Model.CopyVIN));
            WriteLiteral(";\r\n                var plateNo = ");
            Write(CelticGenericHtmlHelper.cJavascriptString(Html, Model.CopyPlateNo));
            WriteLiteral(";\r\n                var untNo = ");
            Write(CelticGenericHtmlHelper.cJavascriptString(Html, Model.CopyUnitNo));
            WriteLiteral(";\r\n                var fuelType = ");
            Write(CelticGenericHtmlHelper.cJavascriptString(Html, Model.VehDtlFuleType));
            WriteLiteral(";\r\n                var MCSIP = ");
            Write(CelticGenericHtmlHelper.cJavascriptString(Html, Model.McsipLevel));
            WriteLiteral(";\r\n                var vehStatus = ");
            Write(CelticGenericHtmlHelper.cJavascriptString(Html, Model.vehStatus));
            WriteLiteral(";\r\n                var titleNo = ");
            Write(CelticGenericHtmlHelper.cJavascriptString(Html, Model.VehDtlTitleNo));
            WriteLiteral(";\r\n                var FleetType = ");
            Write(CelticGenericHtmlHelper.cJavascriptString(Html, Model.FleetType));
            WriteLiteral(";\r\n\r\n                aoData.push({ \"name\": \"");
            // nameof writes the property name as the key, so AccountNo and FleetNo are sent under
            // "AccountNo" and "FleetNo". Renaming either property changes the key the server must
            // read.
            Write(nameof(Model.AccountNo));
            WriteLiteral("\", \"value\": accountNo },\r\n                    { \"name\": \"");
            Write(nameof(Model.FleetNo));
            WriteLiteral("\", \"value\": flNo },\r\n                    { \"name\": \"");
            // The remaining keys are fixed strings that differ from the property names: for
            // example, ExpirationYear is sent as "FleetExpYear" and VehDtlFuleType as "FuelType".
            // Renaming those properties leaves these keys unchanged.
            Write("FleetExpYear");
            WriteLiteral("\", \"value\": flExpYr },\r\n                    { \"name\": \"");
            Write("VIN");
            WriteLiteral("\", \"value\": vin },\r\n                    { \"name\": \"");
            Write("PlateNo");
            WriteLiteral("\", \"value\": plateNo },\r\n                    { \"name\": \"");
            Write("UnitNo");
            WriteLiteral("\", \"value\": untNo },\r\n                    { \"name\": \"");
            Write("FuelType");
            WriteLiteral("\", \"value\": fuelType },\r\n                    { \"name\": \"");
            Write("MCSIP");
            WriteLiteral("\", \"value\": MCSIP },\r\n                    { \"name\": \"");
            Write("VehicleStatus");
            WriteLiteral("\", \"value\": vehStatus },\r\n                    { \"name\": \"");
            Write("Title");
            WriteLiteral("\", \"value\": titleNo },\r\n                    {\"name\": \"");
            Write("CMVFleetType");
            // Column 0 holds two actions and is neither sortable nor searchable. Both links use
            // entry 12 of the row's data array, so each row the server returns must carry at least
            // 13 entries. The tree link calls showTreeView with that value, and the view link
            // requests VehicleView with it as id, opened in divInquiryModal by
            // openInquiryViewInModal under the VehicleInquiry title.
            WriteLiteral("\", \"value\": FleetType });\r\n            },\r\n            \"aoColumnDefs\":\r\n            [\r\n                {\r\n                    \"aTargets\": [0],\r\n                    \"sType\": \"string\",\r\n                    \"bSearchable\": false,\r\n                    \"bSortable\": false,\r\n                    \"mRender\": function (data, type, full) {\r\n                        return \'<div class=\"text-nowrap\"><a title=\"Tree\" class=\"btn btn-sm btn-outline btn-success grid-icon\" href=\"javascript:showTreeView(\\\'\' + full[12] + \'\\\')\"><i class=\"fa fa-sitemap\"></i><span class=\"hide\">Tree</span></a><a title=\"View\" class=\"btn btn-sm btn-outline btn-success grid-icon\" href=\"VehicleView?id=\' + full[12] + \'\" onclick=\\\"return openInquiryViewInModal(event,this, \\\'");
            Write(AppResources.VehicleInquiry);
            WriteLiteral("\\\', \\\'divInquiryModal\\\');\\\"><span class=\"hide\">Eye</span><i class=\"fa fa-eye\"></i></a></div>\';\r\n                    }\r\n                },\r\n                {\r\n                    \"aTargets\": [1],\r\n                    \"sName\": \"");
            // Each sName names its column in the server-side request parameters, so these strings
            // must match what getVehicleListForInq expects for sorting on that column.
            Write("ACCOUNT_NBR");
            WriteLiteral("\",\r\n                    \"sClass\": \"leftAlign\"\r\n                },\r\n                {\r\n                    \"aTargets\": [2],\r\n                    \"sName\": \"");
            Write("FL_NBR");
            WriteLiteral("\",\r\n                    \"sClass\": \"leftAlign\"\r\n                },\r\n\r\n                {\r\n                    \"aTargets\": [3],\r\n                    \"sName\": \"");
            // The expiration column is explicitly sortable; the other data columns keep
            // DataTables' default sortability.
            Write("FL_EXP_CCYY");
            WriteLiteral("\",\r\n                    \"bSortable\": true,\r\n                    \"sClass\": \"leftAlign\"\r\n                },\r\n                {\r\n                    \"aTargets\": [4],\r\n                    \"sName\": \"");
            Write("VIN_ID");
            WriteLiteral("\",\r\n                    \"sClass\": \"leftAlign\"\r\n                },\r\n                {\r\n                    \"aTargets\": [5],\r\n                    \"sName\": \"");
            Write("UNIT_NBR");
            WriteLiteral("\",\r\n                    \"sClass\": \"leftAlign\"\r\n                },\r\n                 {\r\n                     \"aTargets\": [6],\r\n                     \"sName\": \"");
            Write("PLATE_NBR");
            WriteLiteral("\",\r\n                     \"sClass\": \"leftAlign\"\r\n                 },\r\n                {\r\n                    \"aTargets\": [7],\r\n                    \"sName\": \"");
            // Column 7, shown under the system VIN header, is named PHX_VEH_ID.
            Write("PHX_VEH_ID");
            WriteLiteral("\",\r\n                    \"sClass\": \"leftAlign\",\r\n                },\r\n\r\n                {\r\n                    \"aTargets\": [8],\r\n                    \"sName\": \"");
            Write("VEH_STATUS_IND");
            WriteLiteral("\",\r\n                    \"sClass\": \"leftAlign\"\r\n                    },\r\n                    {\r\n                        \"aTargets\": [9],\r\n                        \"sName\": \"");
            // Columns 9 and 10 are configured with bVisible false, so fuel type and carrier type
            // are never shown as columns.
            Write("FUEL_TYPE_IND");
            WriteLiteral("\",\r\n                        \"sClass\": \"leftAlign\",\r\n                        \"bVisible\": false\r\n                    },\r\n                {\r\n                    \"aTargets\": [10],\r\n                    \"sName\": \"");
            Write("FL_CARRIER_TYPE_IND");
            WriteLiteral(@""",
                    ""sClass"": ""leftAlign"",
                    ""bVisible"": false
                },

            ]
        });
    });

    $(document).ready(function () {
        ShowHideVehSus( $(""#");
            // The second ready handler sets the MCSIP field's initial visibility from the status
            // value the page rendered with. Without it, a page re-rendered with 'SUS' selected
            // would keep the MCSIP field in its default visibility until the status changed.
            Write(Html.IdFor(m => m.vehStatus).ToString());
            // showTreeView posts the argument to the tree view endpoint and puts the returned HTML
            // into TreeView. The layout changes run right away, without waiting for that response.
            // If the pin link is visible it calls ShowGridTree(true); otherwise it narrows the
            // grid to 72%. Then it reveals the unpin link and the header. ShowHideVehSus shows
            // MCSIP only for an exact, case-sensitive 'SUS'.
            WriteLiteral(@""").val());
    });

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
        $(""#imgHide"").css({ visibility: ""visible"", display: ""inline"" });
        $(""#pinHeader"").css({ visibility: ""visible"" });
    }

    function ShowHideVehSus (value){
        if (value == 'SUS') {
            $("".HdnVehSusMcsip"").show();
        }
        else {
            $("".HdnVehSusMcsip"").hide();
        }
    }
    $(""#");
            // The change handler binds as soon as this script runs. That works because the script
            // comes after the form in the page, so the status dropdown already exists.
            Write(Html.IdFor(m => m.vehStatus).ToString());
            WriteLiteral("\").change(function () {\r\n        ShowHideVehSus($(this).val());\r\n    });\r\n</script>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Each RazorInject property is filled from the request's services when the page is
        /// activated, before ExecuteAsync runs. Html and Component are the ones this page's body
        /// calls directly.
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
        /// Html is typed to VehicleDetailsVM, so every m =&gt; m.Property expression in the body is
        /// checked against that model's members.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Vehicle.VehicleDetailsVM> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
