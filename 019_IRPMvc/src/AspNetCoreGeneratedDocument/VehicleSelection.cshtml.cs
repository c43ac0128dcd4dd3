/*
 * Renders the vehicle-selection page for a supplement as one form that posts to ProcessRequest on
 * the VEHICLE controller. ExecuteAsync first prepares the page title, layout and the model's
 * supplement data, then writes the navigation tab, the hidden fields, the validation summary and
 * the page header. After these come supplement and account fields, a vehicle search box and, when
 * the model asks for it, a vehicle table. The inline script fills that table with DataTables by
 * POSTing the three search values to GetVehicleList. It also chooses between two expiration
 * displays from the fleet type. The Razor-injected properties supply the session accessor, the
 * view components and the HTML helper that rendering uses.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Vehicle_VehicleSelection), @"mvc.1.0.view", @"/Views/Vehicle/VehicleSelection.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.Runtime;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using IRPMvc.Core.Controllers;
using IRPMvc.Core.Components.IrpMainTransTab;
using IRPMvc.Core.Components.IRPPVPageHeader;
using Utility.Core;
using Utility.Core.Util;
using Utility.Core.Models.Vehicle;
using Utility.Standard.Resources;
using Utility.Core.Models;
    /// <summary>
    /// Ties this page class to the view path /Views/Vehicle/VehicleSelection.cshtml, and the
    /// runtime finds and creates the class by that identifier.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Vehicle/VehicleSelection.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Vehicle_VehicleSelection : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<VehicleSelectionVM>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page in document order. Each Write or WriteLiteral appends to the response,
        /// so moving a call moves its markup. The view-component calls are awaited one at a time,
        /// in sequence.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
// Joins a fixed page name with the resource title text. For example, a resource value of "IRP"
// yields "VehicleSelection - IRP".
ViewBag.Title = "VehicleSelection - " + AppResources.lblDefaultTitleIRP;
Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
ViewBag.ViewPath = "~/views/Vehicle/VehicleSelection.cshtml";
// Replaces the model's supplementVM with the data built by VehicleController.CopySupplementVMData.
// This must run before the page header is invoked below, because the header receives this object.
Model.supplementVM = VehicleController.CopySupplementVMData(Model);
// Reads the session context through the injected accessor. This dereferences HttpContext and
// Session, so the page needs an active request that has session state.
WebSessionContext webContext = this.httpContextAccessor.HttpContext.Session.GetSessionContext();

            WriteLiteral("\r\n");
            WriteLiteral("\r\n\r\n\r\n\r\n\r\n\r\n");
// The using block writes the opening form tag here and the closing tag when the block ends after
// the back button. Every field between them posts with pageMode set to VEHICLE.
using (Html.BeginForm("ProcessRequest", "VEHICLE", new { pageMode = ControllerConstants.DisplayPage.VEHICLE }))
{
// Renders the main transaction tab component with the broader VEHICLE display page, not the
// VEHICLE_SELECTION value that the header uses.
Write(await Component.InvokeAsync(IrpMainTransTabViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.VEHICLE }));
// Renders the shared hidden-field partial inside the form, so its inputs are submitted with every
// post.
await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
Write(Html.cValidationSummary(false));
// Passes the header a new PageHeaderModel that carries the vehicle-selection detail caption and
// the supplementVM assigned above.
Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.VEHICLE_SELECTION, model = new PageHeaderModel { PageDetail = AppResources.hdrVehicleSelectionDetails, supplementVM = Model.supplementVM } }));

            WriteLiteral(@"    <div class=""mainDiv"" default-button=""btnBack"">
        <div class=""wrapper wrapper-content animated fadeInUp"">
            <div class=""box-wrapper"">
                <div class=""box-title"">
                    <h4>");
Write(AppResources.hdrSupplementDetails);

            // The next row has the class "hide", so account, fleet, supplement, name, expiration,
            // effective date, description and USDOT fields are rendered and posted but carry that
            // class. The number-of-vehicles row below does not.
            WriteLiteral(@"</h4>
                </div>
                <div class=""box-content"" id=""pnlAccountDetails"">
                    <div class=""row hide"">
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">");
Write(Html.cLabelFor(m => m.AccountNo, AppResources.lblAccountNo));

            WriteLiteral("</div><div class=\"input-box\">");
Write(Html.cTextBoxFor(m => m.AccountNo));

            WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
Write(Html.cLabelFor(m => m.FleetNo, AppResources.lblFleetNo));

            WriteLiteral("</div><div class=\"input-box\">");
Write(Html.cTextBoxFor(m => m.FleetNo));

            WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
Write(Html.cLabelFor(m => m.SupplementNo, AppResources.lblSupplementNo));

            WriteLiteral("</div><div class=\"input-box\">");
Write(Html.cTextBoxFor(m => m.SupplementNo));

            WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
Write(Html.cLabelFor(m => m.LegalName, AppResources.lblAccountName));

            WriteLiteral("</div><div class=\"input-box\">");
// Passes an attribute dictionary so the legal-name box gets the wideText class. The DBA name and
// supplement description boxes use the same approach.
Write(Html.cTextBoxFor(m => m.LegalName, new Dictionary<string, object> { { "class", "wideText" } }));

            WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
Write(Html.cLabelFor(m => m.DbaName, AppResources.lblDbaName));

            WriteLiteral("</div><div class=\"input-box\">");
Write(Html.cTextBoxFor(m => m.DbaName, new Dictionary<string, object> { { "class", "wideText" } }));

            WriteLiteral(@"</div>
                        </div>

                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label""></div> ");
// Unlike its sibling fields, this label is written after an empty input-label div instead of
// inside it.
Write(Html.cLabelFor(m => m.ExpirationMonthYear, AppResources.lblExpirationMonthYear));

            WriteLiteral(" ");
// The fleet type travels as a hidden field. OnChange_Flttype in the script reads it by its
// rendered id to pick which expiration display to show.
Write(Html.cHiddenFor(m => m.FltType));

            WriteLiteral("\r\n                            <div class=\"input-box\">\r\n                                <div id=\"divpermanentexp\">\r\n                                    <label for=\"permanentexp\" class=\"visually-hidden\">Permanent</label>\r\n                                    <input type=\"text\"");
            // Fills the permanentexp box with the localized "Permanent" text through the attribute
            // writer, so the text is encoded as an attribute value.
            BeginWriteAttribute("value", " value=\"", 3810, "\"", 3844, 1);
WriteAttributeValue("", 3818, AppResources.lblPermanent, 3818, 26, false);
            EndWriteAttribute();
            WriteLiteral(" id=\"permanentexp\">\r\n                                </div>\r\n                                <div id=\"divother\">\r\n                                    ");
// The real expiration textbox sits in divother. The script shows either this div or
// divpermanentexp, never both.
Write(Html.cTextBoxFor(m => m.ExpirationMonthYear));

            WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
Write(Html.cLabelFor(m => m.SuppEffectiveDate, AppResources.lblSuppEffDate));

            WriteLiteral("</div><div class=\"input-box\">");
Write(Html.cTextBoxFor(m => m.SuppEffectiveDate));

            WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
Write(Html.cLabelFor(m => m.SupplementDescription, AppResources.lblSupplementDesc));

            WriteLiteral("</div><div class=\"input-box\">");
Write(Html.cTextBoxFor(m => m.SupplementDescription, new Dictionary<string, object> { { "class", "wideText" } }));

            WriteLiteral("</div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
Write(Html.cLabelFor(m => m.UsdotNo));

            WriteLiteral("</div><div class=\"input-box\">");
// Adds readonly to the USDOT box, so it is displayed and submitted but cannot be edited.
Write(Html.cTextBoxFor(m => m.UsdotNo, new Dictionary<string, object> { { "readonly", "readonly" } }));

            WriteLiteral("</div>\r\n                        </div>\r\n                    </div>\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
// The vehicle count is the only field in the visible row of this box.
Write(Html.cLabelFor(m => m.NoOfVehicle, AppResources.lblNoOfVehicles));

            WriteLiteral("</div><div class=\"input-box\">");
Write(Html.cTextBoxFor(m => m.NoOfVehicle));

            WriteLiteral(@"</div>
                        </div>
                    </div>
                </div>
            </div>
            <div class=""box-wrapper"">
                <div class=""box-title"">
                    <h4>");
Write(AppResources.hdrVehicleSearch);

            WriteLiteral(@"</h4>
                </div>
                <div class=""box-content"">
                    <div class=""row"">
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
// The unit number, VIN and title number inputs below feed the table query. The script finds them
// by the ids that IdFor produces.
Write(Html.cLabelFor(m => m.CopyUnitNo, AppResources.lblUnitNo));

            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
Write(Html.cTextBoxFor(m => m.CopyUnitNo));

            WriteLiteral(@"
                            </div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
Write(Html.cLabelFor(m => m.CopyVIN, AppResources.lblVin));

            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
Write(Html.cTextBoxFor(m => m.CopyVIN));

            WriteLiteral(@"
                            </div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
// The TitleNo field is labelled with the permit-number caption. The table column for TITLE_NBR
// uses the same caption.
Write(Html.cLabelFor(m => m.TitleNo, AppResources.lblPermitNumber));

            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
Write(Html.cTextBoxFor(m => m.TitleNo));

            WriteLiteral(@"
                            </div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label labelCheckBox"">
                                ");
// Renders the search button with the localized Search text.
Write(Html.cButton(Buttons.BTN_VEHCILE_SELECTION_SEARCH, new { text = AppResources.btnSearch }));

            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n");
             // The table markup is written only when IsDisplayVehicleList is true. The script that
             // targets gvVehicleList is emitted either way.
             if (Model.IsDisplayVehicleList)
            {

            // The header has six cells, a blank one for the select button and five data columns.
            // They match the six aoColumns entries in order. The empty tbody is filled from the
            // server response.
            WriteLiteral(@"                <div class=""box-wrapper"">
                    <div class=""box-content"">
                        <div class=""scroll-table-container"">
                            <table id=""gvVehicleList"" class=""table dataTable table-bordered"">
                                <thead>
                                    <tr>
                                        <th><span class=""visually-hidden"">Blank Heading</span></th>
                                        <th>");
                                       Write(AppResources.lblUnitNo);

            WriteLiteral("</th>\r\n                                        <th>");
                                       Write(AppResources.lblVin);

            WriteLiteral("</th>\r\n                                        <th>");
                                       Write(AppResources.lblPermitNumber);

            WriteLiteral("</th>\r\n                                        <th>");
                                       Write(AppResources.lblSystemVin);

            WriteLiteral("</th>\r\n                                        <th>");
                                       Write(AppResources.lblServiceTypeInd);

            WriteLiteral("</th>\r\n");

            WriteLiteral(@"                                    </tr>
                                </thead>
                                <tbody></tbody>
                            </table>
                        </div>
                    </div>
                </div>
");
            }

            WriteLiteral(@"        </div>
        <div class=""bottom-button"">
            <ul>
                <li>");
               // The back button is the only entry in the bottom button bar.
               Write(Html.cButton(Buttons.BTN_VEHCILE_SELECTION_BACK));

            WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n    </div>\r\n");
}
            // The script is written after the form closes. It configures gvVehicleList for
            // server-side loading with full-number paging and no search box or page-size selector.
            WriteLiteral(@"<script type=""text/javascript"" charset=""utf-8"">
    $.when($.ready).then(function () {
    });

    $(""#gvVehicleList"").dataTable({
        ""bJQueryUI"": false,
        ""bFilter"": false,
        ""bLengthChange"": false,
        ""bServerSide"": true,
        ""sPaginationType"": ""full_numbers"",
        ""aLengthMenu"": [");
                   // BLOCK_SIZE is both the single page-size choice and the initial display
                   // length, so each request asks for that many rows.
                   Write(Constants.UtilSettings.BLOCK_SIZE);

            WriteLiteral("],\r\n        \"iDisplayLength\": Number(");
                           Write(Constants.UtilSettings.BLOCK_SIZE);

            // Sorts on column index 1 (unit number) ascending by default. Rows are POSTed to
            // ../GetVehicleList, relative to the current URL. fnServerData stores its jqXHR on the
            // settings so fnDrawCallback can read the parsed response later.
            WriteLiteral(@"),
        ""bAutoWidth"": false,
        ""aaSorting"": [[1, ""asc""]],
        ""sServerMethod"": ""POST"",
        ""sAjaxSource"": '../GetVehicleList',
        ""fnServerData"": function (sSource, aoData, fnCallback, oSettings) {
            oSettings.jqXHR = $.ajax({
                ""type"": ""POST"",
                ""url"": sSource,
                ""data"": aoData,
                ""success"": function (data, success, json) {
                    fnCallback(data);
                    if (data.isServerSide == false) {
                        var pageno = (oSettings._iDisplayStart / """);
                                                                  // When the response reports isServerSide false, the
                                                                  // page index is the display start divided by
                                                                  // BLOCK_SIZE. JavaScript turns the quoted number
                                                                  // into a numeric value, so a start of 50 with a
                                                                  // block of 25 gives page 2. The table then redraws
                                                                  // that page without resetting paging.
                                                                  Write(Constants.UtilSettings.BLOCK_SIZE);

            // After the possible redraw, the error handler shows both error arguments in an alert
            // and keeps the table unchanged.
            WriteLiteral(@""");
                        $('#gvVehicleList').DataTable().page(pageno).draw(false);
                    }
                },
                ""error"": function (error1, error2) {
                    alert(""Error Type:"" + error1.toString() + ""\n"" + ""Error Details:"" + error2.toString());
                }
            });
        },
        ""fnServerParams"": function (aoData) {
            var CopyUnitNo = ""#");
                        // Builds jQuery id selectors from IdFor, so they match the ids the textbox
                        // helpers rendered for the same properties.
                        Write(Html.IdFor(m => m.CopyUnitNo));

            WriteLiteral("\";\r\n            var CopyVIN = \"#");
                      Write(Html.IdFor(m => m.CopyVIN));

            WriteLiteral("\";\r\n            var CopyTitleNo = \"#");
                        Write(Html.IdFor(m => m.TitleNo));

            WriteLiteral("\";\r\n\r\n            aoData.push(\r\n                { \"name\": \"");
                      // Appends the search values to the DataTables request under fixed names.
                      // These names (UnitNo, VIN, TitleNo) differ from the model properties
                      // CopyUnitNo and CopyVIN.
                      Write("UnitNo");

            WriteLiteral("\", \"value\": $(CopyUnitNo).val() },\r\n                { \"name\": \"");
                      Write("VIN");

            WriteLiteral("\", \"value\": $(CopyVIN).val() },\r\n                { \"name\": \"");
                      Write("TitleNo");

            // After each draw, copies the server's isServerSide flag into the table features,
            // which decides how later draws fetch data. This depends on the jqXHR saved by
            // fnServerData and on responseJSON being present.
            WriteLiteral(@""", ""value"": $(CopyTitleNo).val() }
            );
        },
        ""fnDrawCallback"": function (oSettings) {
            oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;
        },
        ""aoColumns"": [
            {
                ""sName"": """",
                ""bSearchable"": false,
                ""bSortable"": false,
                ""mRender"": function (data, type, full) {
                    return """);
                     // Each row gets a select button for column 0. The escaped quotes close and
                     // reopen the JavaScript string so the row array's element at index 9 is
                     // joined into the button markup. Every row therefore needs at least ten
                     // elements.
                     Write(Html.cGridButton(Buttons.BTN_VEHICLE_SELECT_SELECT, "gvVehicleList", 0, "\"+full[9]+\"", AppResources.btnSelect, ButtonType.Select, null));

            WriteLiteral(@""";
                },
                ""sWidth"": ""5%"",
                ""sClass"": ""leftAlign""
            },
            { ""sName"": """);
                        // Each sName gives a column the name DataTables sends in its server
                        // requests. The order must match the six header cells.
                        Write("UNIT_NBR");

            WriteLiteral("\", \"sWidth\": \"8%\", \"sClass\": \"whitespace\", \"white-space\": \"pre\" },\r\n            { \"sName\": \"");
                        Write("VIN_ID");

            WriteLiteral("\", \"sWidth\": \"5%\", \"sClass\": \"leftAlign\" },\r\n            { \"sName\": \"");
                        Write("TITLE_NBR");

            WriteLiteral("\", \"sWidth\": \"7%\", \"sClass\": \"leftAlign\" },\r\n            { \"sName\": \"");
                        Write("PHX_VEH_ID");

            WriteLiteral("\", \"sWidth\": \"7%\", \"sClass\": \"leftAlign\" },\r\n            { \"sName\": \"");
                        Write("SRVC_TYPE_IND");

            WriteLiteral("\", \"sWidth\": \"7%\", \"sClass\": \"leftAlign\" }\r\n");
            // Runs OnChange_Flttype once the document is ready. The function splits the fleet type
            // value on "-" and compares only the trimmed first part.
            WriteLiteral("\r\n        ]\r\n    });\r\n\r\n    $(document).ready(function () {\r\n        OnChange_Flttype();\r\n    });\r\n\r\n    function OnChange_Flttype() {\r\n        var flttype = $('#");
                    Write(Html.IdFor(m => m.FltType));

            // Disables the permanentexp box before choosing a display, so the "Permanent" text is
            // shown but cannot be edited.
            WriteLiteral("\').val().split(\"-\");\r\n        disableControlByElement(document.getElementById(\'permanentexp\'));\r\n        if ($.trim(flttype[0]) == \'");
                             Write(CMVFleetTypes.Permanent_Trailer_Fleet);

            WriteLiteral("\' || $.trim(flttype[0]) == \'");
                                           Write(CMVFleetTypes.Logo_Fleet_Type);

            // A permanent trailer or logo fleet type shows the fixed "Permanent" box and hides the
            // real expiration textbox. Any other value, including one with no "-", shows the
            // textbox instead.
            WriteLiteral("') {\r\n            $(\"#divpermanentexp\").show();\r\n            $(\"#divother\").hide();\r\n        }\r\n        else {\r\n\r\n            $(\"#divpermanentexp\").hide();\r\n            $(\"#divother\").show();\r\n        }\r\n    }\r\n</script>\r\n\r\n\r\n\r\n\r\n\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Razor fills these injected properties before ExecuteAsync runs. The default!
        /// initializers only satisfy nullable checks until then. This accessor is read when the
        /// session context is fetched.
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
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<VehicleSelectionVM> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
