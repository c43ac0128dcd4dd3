/*
 * Renders a search page for vehicle cab card failures: a form that posts six filters to
 * ProcessRequest on the VEHICLE controller, hidden copies of the model's filter values, and, when
 * the model asks for it, an empty results table that a jQuery DataTables script fills by posting
 * to FillVehCabCardFailInqGrid. The visible inputs hold what the user is editing, while the hidden
 * fields hold the values the model came back with. The grid script reads only the hidden fields.
 * As a result, paging and sorting keep querying with the filters the server last applied, even
 * after the user changes the boxes without submitting.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Vehicle_VehicleCabCardFailInquiry), @"mvc.1.0.view", @"/Views/Vehicle/VehicleCabCardFailInquiry.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using System.Web;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using IRPMvc.Core.Components.IRPPVPageHeader;
    using Utility.Core.Models;
    using Utility.Core.Util;
    using Utility.Standard.Util;
    using static Utility.Standard.Util.Constants;
    using Resources = Utility.Standard.Resources;

    /// <summary>
    /// Page typed to VehicleCabCardFailInquiryVM, so the lambda expressions passed to the label,
    /// text box and dropdown helpers bind to that model's properties by name.
    /// </summary>
    internal sealed class Views_Vehicle_VehicleCabCardFailInquiry : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Vehicle.VehicleCabCardFailInquiryVM>
    {
        /// <summary>
        /// Writes the page top to bottom in one pass. The title, layout and ViewPath are set before
        /// any form output. Everything after BeginForm, including the closing script, is written
        /// inside the form element.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            WriteLiteral("\r\n\r\n\r\n\r\n\r\n\r\n");
            // The title is the search label, a spaced hyphen, then the default application title,
            // as in "<search label> - <default title>".
            ViewBag.Title = @Resources.AppResources.lblVehicleCabCardFailSearch + " - " + Resources.AppResources.lblDefaultTitleIRP;
            // The shared inquiry layout wraps whatever this method writes.
            Layout = "~/Views/Shared/_BaseLayoutForInquiry.cshtml";
            // Keeps this view's source path in ViewBag for the rest of the request.
            ViewBag.ViewPath = "~/Views/Vehicle/VehicleCabCardFailInquiry.cshtml";

            // This overload takes the anonymous object as HTML attributes, so DisplayPage and an
            // id of "btn" plus the register button name land on the form tag itself. Disposing the
            // form at the end of the using block writes the closing form tag.
            using (Html.BeginForm("ProcessRequest", "VEHICLE", FormMethod.Post, new { DisplayPage = ControllerConstants.DisplayPage.VehicleCabCardFailInquiry, id = "btn" + Buttons.RegisterButton }))
            {
                // The common hidden fields come first inside the form, so they are posted with
                // every submit.
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
                Write(Html.cValidationSummary(false));
                // The header component gets the RegModule display page, not this inquiry's own
                // DisplayPage, with the vehicle inquiry page detail and this inquiry's header
                // text.
                Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { DisplayPage = ControllerConstants.DisplayPage.RegModule, model = new PageHeaderModel() { PageDetail = Resources.AppResources.VehicleInquiry, EntFun = Resources.AppResources.hdrVehicleCabCardFailInquiry } }));
                // The hdf-prefixed names differ from the property names the text boxes use, so
                // these copies do not collide with the editable inputs. The grid script later
                // looks them up by these exact names.
                Write(Html.cHidden("hdfAccountNbr", Model.AccountNbr));
                Write(Html.cHidden("hdfFleetNbr", Model.FleetNbr));
                Write(Html.cHidden("hdfFleetExpirationYear", Model.FleetExpirationYear));
                Write(Html.cHidden("hdfFleetExpMonth", Model.FleetExpMonth));
                Write(Html.cHidden("hdfSupplementNbr", Model.SupplementNbr));
                // The script below sends this field's value under the parameter name
                // CabCardErrorCode.
                Write(Html.cHidden("hdfCabCartErrorCode", Model.CabCartErrorCode));
                WriteLiteral(@"    <div class=""mainDiv"">
        <div class=""wrapper wrapper-content animated fadeInUp"">
            <div class=""box-wrapper"">
                <div class=""box-title"">
                    <h4>");
                Write(Resources.AppResources.lblVehicleCabCardFailSearch);
                WriteLiteral("</h4>\r\n                </div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                // Each label and input pair sits in a column of 3 of 12 on xl screens, 4 on lg,
                // and 6 on md and sm. The six fields therefore fill one row of four plus a row of
                // two on xl, two rows of three on lg, and three rows of two on smaller widths.
                Write(Html.cLabelFor<Utility.Core.Models.Vehicle.VehicleCabCardFailInquiryVM,  string>(m => m.AccountNbr, Resources.AppResources.lblAccountNo ));
                WriteLiteral(@"</div>
                            <div class=""input-box"">");
                Write(Html.cTextBoxFor<Utility.Core.Models.Vehicle.VehicleCabCardFailInquiryVM, string>(m => m.AccountNbr));
                WriteLiteral("</div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                Write(Html.cLabelFor<Utility.Core.Models.Vehicle.VehicleCabCardFailInquiryVM, string>(m => m.FleetNbr, Resources.AppResources.lblFleetNo));
                WriteLiteral(@"</div>
                            <div class=""input-box"">");
                Write(Html.cTextBoxFor<Utility.Core.Models.Vehicle.VehicleCabCardFailInquiryVM, string>(m => m.FleetNbr));
                WriteLiteral("</div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                Write(Html.cLabelFor<Utility.Core.Models.Vehicle.VehicleCabCardFailInquiryVM, string>(m => m.FleetExpirationYear, Resources.AppResources.lblFleetExpirationYear));
                WriteLiteral(@"</div>
                            <div class=""input-box"">");
                Write(Html.cTextBoxFor<Utility.Core.Models.Vehicle.VehicleCabCardFailInquiryVM, string>(m => m.FleetExpirationYear));
                WriteLiteral("</div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                Write(Html.cLabelFor<Utility.Core.Models.Vehicle.VehicleCabCardFailInquiryVM, string>(m => m.FleetExpMonth, Resources.AppResources.lblFleetExpirationMonth));
                WriteLiteral(@"</div>
                            <div class=""input-box"">");
                Write(Html.cTextBoxFor<Utility.Core.Models.Vehicle.VehicleCabCardFailInquiryVM, string>(m => m.FleetExpMonth));
                WriteLiteral("</div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                Write(Html.cLabelFor<Utility.Core.Models.Vehicle.VehicleCabCardFailInquiryVM, string>(m => m.SupplementNbr, Resources.AppResources.lblSupplementNo));
                WriteLiteral(@"</div>
                            <div class=""input-box"">");
                Write(Html.cTextBoxFor<Utility.Core.Models.Vehicle.VehicleCabCardFailInquiryVM, string>(m => m.SupplementNbr));
                WriteLiteral("</div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                Write(Html.cLabelFor<Utility.Core.Models.Vehicle.VehicleCabCardFailInquiryVM, string>(m => m.CabCartErrorCode, Resources.AppResources.lblCabCardErrorCode));
                WriteLiteral(@"</div>
                            <div class=""input-box"">");
                // The error code is picked from Model.CabCartErrorCodeList rather than typed, and
                // the wideText class widens the dropdown.
                Write(Html.cDropDownListFor<Utility.Core.Models.Vehicle.VehicleCabCardFailInquiryVM, string>(m => m.CabCartErrorCode, Model.CabCartErrorCodeList, new Dictionary<string, object>() { { "class", "wideText" } }));
                WriteLiteral(@"</div>
                        </div>
                    </div>
                </div>

            </div>
        </div>
        <div class=""bottom-button middleButton"">
            <ul>
                <li>");
                // The register button's name is also the suffix of the form's id set above.
                Write(Html.cButton(Buttons.RegisterButton));
                WriteLiteral("</li>\r\n                <li>");
                Write(Html.cButton(Buttons.RegClose));
                WriteLiteral("</li>\r\n                <li>");
                Write(Html.cButton(Buttons.Reset));
                WriteLiteral("</li>\r\n                <li>");
                // The help button is opened for the VehicleTransactionSearch help module.
                Write(Html.cButton(Buttons.Help, HelpModule.VehicleTransactionSearch));
                WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n");
                // The results table and the fleet format help partial are written only when
                // isDisplayGrid is set. The script below is written either way; without the table
                // its selector matches nothing.
                if (Model.isDisplayGrid)
                {
                    // The header has eight columns: an unlabelled one for the view link, then
                    // seven data columns, matching the eight entries in aoColumns below. The body
                    // starts empty and is filled from server responses.
                    WriteLiteral("            <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n                <div class=\"box-wrapper\">\r\n                    <div class=\"box-content\">\r\n                        <div>\r\n                            <div id=\"MainInqPnl\" style=\"width:100%;\">\r\n\r\n                                <table class=\"table dataTable table-bordered\" id=\"VehCabCardFailInqGrid\">\r\n                                    <thead>\r\n                                        <tr>\r\n                                            <th><span class=\"visually-hidden\">Blank Heading</span></th>\r\n                                            <th>");
                    Write(Resources.AppResources.lblAccountNo);
                    WriteLiteral("</th>\r\n                                            <th>");
                    Write(Resources.AppResources.lblFleetNo);
                    WriteLiteral("</th>\r\n                                            <th>");
                    Write(Resources.AppResources.lblFleetExpMMYYYY);
                    WriteLiteral("</th>\r\n                                            <th>");
                    Write(Resources.AppResources.lblSupplementNo);
                    WriteLiteral("</th>\r\n                                            <th>\r\n                                                ");
                    Write(Resources.AppResources.lblFleetType);
                    // The question mark icon shows and hides the ToolTipsFleetType tooltip on
                    // mouse over and mouse out.
                    WriteLiteral("\r\n                                                <div class=\"inline\">\r\n                                                    <span><i class=\"fa fa-question-circle fa-customX text\" title=\"Fleet Type Format Help\" href=\"javascript:void(0);\" onmouseout=\"HideTooltip(event, \'ToolTipsFleetType\');\" onmouseover=\"    ShowTooltipforInquiry(event, \'ToolTipsFleetType\', 1, 1);\"></i></span>\r\n                                                </div>\r\n                                            </th>\r\n                                            <th>");
                    Write(Resources.AppResources.lblVin);
                    WriteLiteral("</th>\r\n                                            <th>");
                    Write(Resources.AppResources.lblCabCardErrorCode);
                    WriteLiteral(@"</th>
                                        </tr>
                                    </thead>
                                    <tbody></tbody>
                                </table>
                            </div>
                        </div>
                        <table style=""width:100%;"">
                            <tr>
                                <td></td>
                            </tr>
                        </table>
                    </div>
                </div>
            </div>
");
                    // The fleet format help partial is rendered only alongside the grid.
                    await Html.RenderPartialAsync("_FleetFormatHelpPV");
                }
                // The grid runs in server-side mode with the search box and page-size selector
                // turned off. The relative source '../FillVehCabCardFailInqGrid' is resolved
                // against the current page URL.
                WriteLiteral("    <div id=\"divInquiryModal\"></div>\r\n    </div>\r\n    <script type=\"text/javascript\" charset=\"utf-8\">\r\n        $(document).ready(function () {\r\n\r\n            $(\"#VehCabCardFailInqGrid\").dataTable({\r\n                \"bJQueryUI\": false,\r\n                \"bFilter\": false,\r\n                \"bLengthChange\": false,\r\n                \"bServerSide\": true,\r\n                \"sPaginationType\": \"full_numbers\",\r\n                \"aLengthMenu\": [");
                // BLOCK_SIZE is both the only page-size option and the page length. With a size of
                // 25, for example, each request asks for 25 rows.
                Write(Constants.UtilSettings.BLOCK_SIZE);
                WriteLiteral("],\r\n                \"iDisplayLength\": Number(");
                Write(Constants.UtilSettings.BLOCK_SIZE);
                // The default sort orders account and fleet descending, then expiration year and
                // supplement ascending, using column indexes 1 to 4.
                WriteLiteral(@"),
                ""bAutoWidth"": true,
                ""sAjaxSource"": '../FillVehCabCardFailInqGrid',
                ""aaSorting"": [[1, ""desc""], [2, ""desc""], [3, ""asc""], [4, ""asc""]],
                ""fnServerData"": function (sSource, aoData, fnCallback, oSettings) {
                    oSettings.jqXHR = $.ajax({
                        ""type"": ""POST"",
                        ""url"": sSource,
                        ""data"": aoData,
                        ""success"": function (data, success, json) {
                            fnCallback(data);
                            if (data.isServerSide == false) {
                                var pageno = (oSettings._iDisplayStart / """);
                // The size is written inside quotes, and JavaScript division turns the string into
                // a number. For example, a display start of 50 with a block size of 25 gives page
                // 2. A response flagged isServerSide false is then redrawn on that page, and
                // draw(false) keeps the paging position instead of jumping back to page 1.
                Write(Constants.UtilSettings.BLOCK_SIZE);
                // A failed request only shows its HTTP status code in an alert.
                WriteLiteral("\");\r\n                                $(\'#VehCabCardFailInqGrid\').DataTable().page(pageno).draw(false);\r\n                            }\r\n                        },\r\n                        \"error\": function (error1, error2) {\r\n                            alert(error1.status);\r\n                        }\r\n                    });\r\n                },\r\n                \"fnServerParams\": function (aoData) {\r\n                    aoData.push(\r\n                                { \"name\": \"");
                // Six named filter values are added to the paging and sorting data on every grid
                // request. Each value is read from the hidden input of that name, never from the
                // editable text boxes.
                Write("AccountNo");
                WriteLiteral("\", \"value\": $(\"input[name=\'hdfAccountNbr\'][type=\'hidden\']\").val() },\r\n                                { \"name\": \"");
                Write("FleetNo");
                WriteLiteral("\", \"value\": $(\"input[name=\'hdfFleetNbr\'][type=\'hidden\']\").val() },\r\n                                { \"name\": \"");
                Write("FleetExpYear");
                WriteLiteral("\", \"value\": $(\"input[name=\'hdfFleetExpirationYear\'][type=\'hidden\']\").val() },\r\n                        { \"name\": \"");
                Write("SupplementNo");
                WriteLiteral("\", \"value\": $(\"input[name=\'hdfSupplementNbr\'][type=\'hidden\']\").val() },\r\n                                { \"name\": \"");
                Write("CabCardErrorCode");
                WriteLiteral("\", \"value\": $(\"input[name=\'hdfCabCartErrorCode\'][type=\'hidden\']\").val() },\r\n                                { \"name\": \"");
                Write("FleetExpMonth");
                // After each draw, the grid's server-side flag is copied from the last response's
                // isServerSide. A response that sets it false makes later paging and sorting work
                // on the rows already loaded. Together with the success handler, this lets the
                // server choose per response whether the grid keeps querying it.
                WriteLiteral("\", \"value\": $(\"input[name=\'hdfFleetExpMonth\'][type=\'hidden\']\").val() }\r\n" +
"                               );\r\n                },\r\n                \"fnDrawCallback\": function (oSettings) {\r\n                    oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;\r\n                },\r\n                \"aoColumns\": [\r\n                    {\r\n                        \"sName\": \"\",\r\n                        \"bSearchable\": false,\r\n                        \"bSortable\": false,\r\n                        //\"sWidth\": \"5%\",\r\n                        \"mRender\": function (data, type, full) {\r\n                            return \'<a title=\"View\" class=\"btn btn-sm btn-outline btn-success grid-icon\" href=\"VehicleView?id=\' + full[0] + \'\" onclick=\\\"return openInquiryViewInModal(event,this, \\\'");
                // The first column ignores its cell data and renders a view link to VehicleView
                // with the row's first value as id. Its click handler opens the inquiry view in
                // divInquiryModal under this inquiry's header text.
                Write(Resources.AppResources.hdrVehicleCabCardFailInquiry);
                WriteLiteral(@"\', \'divInquiryModal\');\""><i class=""fa fa-eye""><span class=""hide"">Eye</span></i></a>';
                        }
                    },
                { ""sName"": """);
                // The sName values are the column names the grid sends to the server for sorting.
                Write("ACCOUNT_NBR");
                WriteLiteral(@""", ""sClass"": ""leftAlign"", ""sWidth"": ""7%"" },
                {
                    ""sName"": """);
                // The fleet number cell is shown as the result of paddLeft with width 3, the row's
                // third value and '0' as fill.
                Write("FL_NBR");
                WriteLiteral(@""", ""sClass"": ""leftAlign"", ""sWidth"": ""6%"",
                    ""mRender"": function (data, type, full) {
                        return paddLeft(3, full[2], '0');
                    }
                },
                { ""sName"": """);
                // The expiration year column is the only one with bSortable set explicitly.
                Write("FL_EXP_CCYY");
                WriteLiteral(@""", ""bSortable"": true, ""sClass"": ""leftAlign"", ""sWidth"": ""8%"" },
                {
                    ""sName"": """);
                // The supplement number is shown as the result of paddLeft with width 4 and '0' as
                // fill.
                Write("SUP_NBR");
                WriteLiteral(@""", ""sClass"": ""leftAlign"", ""sWidth"": ""10%"",
                    ""mRender"": function (data, type, full) {
                        return paddLeft(4, full[4], '0');
                    }
                },
                { ""sName"": """);
                Write("FL_CARRIER_TYPE_IND");
                WriteLiteral(@""", ""sClass"": ""leftAlign"", ""sWidth"": ""6%"" },
                { ""sName"": """);
                Write("VIN_ID");
                WriteLiteral(@""", ""sClass"": ""leftAlign"", ""sWidth"": ""14%"" },
                { ""sName"": """);
                Write("CAB_CARD_F");
                // The last column lists sWidth twice. In a JavaScript object literal the later key
                // wins, so the width used is 45%. The two closing brackets end the dataTable call
                // and the document ready handler.
                WriteLiteral("\", \"sClass\": \"leftAlign\", \"sWidth\": \"10%\", \"sWidth\": \"45%\" }\r\n                ]\r\n            });\r\n            });\r\n    </script>\r\n");
            }
        }

        /// <summary>
        /// Each RazorInject property is filled by the view engine before ExecuteAsync runs, so none
        /// of them is null while the page renders.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; }

        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; }

        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; }

        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }

        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }

        /// <summary>
        /// Component is what invokes the page header view component inside the form.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }

        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }

        /// <summary>
        /// The helper is typed to this page's model, which is what lets the generic label, text box
        /// and dropdown calls take model expressions.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Vehicle.VehicleCabCardFailInquiryVM> Html { get; private set; }
    }
}
#pragma warning restore 1591
