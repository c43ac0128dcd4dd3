/*
 * Renders the error-correction vehicle selection page as a form that posts to the VEHICLE
 * controller's ProcessRequest action. ExecuteAsync first fills the model's supplement data and
 * reads the session context. The context's operation level and function code choose the label
 * passed to the page header component. Inside the form it writes a block of disabled supplement
 * detail fields and an empty vehicle table. A script after the form turns the table into a
 * DataTables grid that loads its rows by POST, and switches between two expiration displays
 * according to the hidden fleet type.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Vehicle_ErrorCorrVehSelection), @"mvc.1.0.view", @"/Views/Vehicle/Error_Correction_Vehicle_Select.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Utility.Core;
    using Utility.Core.Util;

    // Ties this page class to the view path it renders, so the view engine can find it under that
    // identifier.
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Vehicle/Error_Correction_Vehicle_Select.cshtml")]
    #nullable restore
    internal sealed class Views_Vehicle_ErrorCorrVehSelection : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Vehicle.ErrorCorrectionVehicleSelectionVM>
    #nullable disable
    {
        #line hidden
        /// <summary>
        /// Writes the whole page in document order, so the position of each step matters. The
        /// supplement data must be set before the header component reads it. The form must be
        /// closed before the script. The table markup must exist before the script selects it.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The title is a fixed prefix joined to the resource title, and the layout set on the
            // next line wraps this output.
            ViewBag.Title = "Error Correction Vehicle Selection - " + Utility.Standard.Resources.AppResources.lblDefaultTitleIRP;
            Layout = "~/Views/Shared/_IRPPageLayout.cshtml";

            ViewBag.ViewPath = "~/views/Vehicle/ErrorCorrVehSelection.cshtml";
            // Assigns the supplement view model from the controller helper onto the page model. It
            // must run before the header component call, which passes Model.supplementVM. A null
            // Model would throw here.
            Model.supplementVM = IRPMvc.Core.Controllers.VehicleController.CopySupplementVMData(Model);
            // The session context is read through the injected accessor, so this needs a live
            // HttpContext with session enabled. Its OperationLevel and IrpFunction drive the
            // header label below.
            var webContext = httpContextAccessor.HttpContext.Session.GetSessionContext();
            // The using block makes everything written inside it part of one form. Disposing the
            // form at the end of the block writes the closing form tag. The route value ugovAction
            // tells ProcessRequest which page action is meant.
            using (Html.BeginForm("ProcessRequest", "VEHICLE", new { ugovAction = Utility.Standard.Util.ControllerConstants.DisplayPage.Maintainvehicle }))
            {
                // Joined with Buttons.Refresh to build the default-button attribute on the main
                // div.
                string buttonPrefix = "btn";
                // Rendered inside the form, so whatever fields the shared partial writes are
                // posted with this form.
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

                // Stays empty unless one of the cases below matches. An empty label then reaches
                // the header as EntFun.
                string DescriptionLbl = "";

                // Only the Vehicle level has an undo case. At that level "EOD" gives "Do-Vehicle"
                // and "EOU" gives "Undo Vehicle". Fleet, Weight and Mileage each need "EOD", so
                // for example Fleet with "EOU" leaves the label empty. Mileage maps to
                // "Do-Distance", not to a mileage wording.
                if (webContext.OperationLevel == Utility.Standard.Util.Constants.ErrorCorrectionModule.Vehicle)
                {
                    if (webContext.IrpFunction == "EOD")
                    {
                        DescriptionLbl = "Do-Vehicle";
                    }
                    else if (webContext.IrpFunction == "EOU")
                    {
                        DescriptionLbl = "Undo Vehicle";
                    }
                }
                else if (webContext.OperationLevel == Utility.Standard.Util.Constants.ErrorCorrectionModule.Fleet && webContext.IrpFunction == "EOD")
                {
                    DescriptionLbl = "Do-Fleet";
                }
                else if (webContext.OperationLevel == Utility.Standard.Util.Constants.ErrorCorrectionModule.Weight && webContext.IrpFunction == "EOD")
                {
                    DescriptionLbl = "Do-Weight";
                }
                else if (webContext.OperationLevel == Utility.Standard.Util.Constants.ErrorCorrectionModule.Mileage && webContext.IrpFunction == "EOD")
                {
                    DescriptionLbl = "Do-Distance";
                }
// Html.Raw writes the summary markup as it is, without encoding it again.
Write(Html.Raw(Html.cValidationSummary(false)));

                #line default
                #line hidden
                #nullable restore
// The header component gets the display page constant, the details heading, the chosen
// DescriptionLbl as EntFun, and the supplement data set at the top of the method.
Write(await Component.InvokeAsync(IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName, new {displayPage=Utility.Standard.Util.ControllerConstants.DisplayPage.Vehicle_Ownership, model=new Utility.Core.Models.PageHeaderModel { PageDetail=Utility.Standard.Resources.AppResources.hdrVehicleSelectionDetails, EntFun=DescriptionLbl , supplementVM=Model.supplementVM }}));

                #line default
                #line hidden
                #nullable disable
                WriteLiteral(@"    <div class=""mainDiv""");
                // The attribute is built from two value parts written back to back with no
                // separator. The prefix and Buttons.Refresh therefore form one id-like string.
                BeginWriteAttribute("default-button", " default-button=\"", 2239, "\"", 2285, 2);
                WriteAttributeValue("", 2256, buttonPrefix, 2256, 13, false);
#nullable restore
WriteAttributeValue("", 2269, Utility.Core.Util.Buttons.Refresh, 2269, 16, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                // The supplement details box carries the "hide" class alongside "box-wrapper".
                WriteLiteral(">\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper hide\">\r\n                <div class=\"box-title\"><h4>");
                Write(Utility.Standard.Resources.AppResources.hdrSupplementDetails);
                WriteLiteral("</h4></div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
Write(Html.cLabelFor(m => m.AccountNo, Utility.Standard.Resources.AppResources.lblAccountNo));

                #line default
                #line hidden
                #nullable disable
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
// Every detail field in this block is disabled. Browsers do not submit disabled inputs, so none of
// these values are posted with the form.
Write(Html.cTextBoxFor(m => m.AccountNo, new { disabled = "disabled"}));

                #line default
                #line hidden
                #nullable disable
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
Write(Html.cLabelFor(m => m.FleetNo, Utility.Standard.Resources.AppResources.lblFleetNo));

                #line default
                #line hidden
                #nullable disable
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
Write(Html.cTextBoxFor(m => m.FleetNo, new { disabled = "disabled" }));

                #line default
                #line hidden
                #nullable disable
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
Write(Html.cLabelFor(m => m.SupplementNo, Utility.Standard.Resources.AppResources.lblSupplementNo));

                #line default
                #line hidden
                #nullable disable
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
// A dictionary of attributes has the same effect as the anonymous objects above. The dictionary
// form lets several attributes, such as "class" and "disabled", be passed together.
Write(Html.cTextBoxFor(m => m.SupplementNo, new Dictionary<string, object> { { "disabled", "disabled" } }));

                #line default
                #line hidden
                #nullable disable
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
Write(Html.cLabelFor(m => m.LegalName, Utility.Standard.Resources.AppResources.lblAccountName));

                #line default
                #line hidden
                #nullable disable
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
Write(Html.cTextBoxFor(m => m.LegalName, new Dictionary<string, object> { { "class", "wideText" }, { "disabled", "disabled" } }));

                #line default
                #line hidden
                #nullable disable
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
Write(Html.cLabelFor(m => m.DbaName, Utility.Standard.Resources.AppResources.lblDbaName));

                #line default
                #line hidden
                #nullable disable
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
Write(Html.cTextBoxFor(m => m.DbaName, new Dictionary<string, object> { { "class", "wideText" }, { "disabled", "disabled" } }));

                #line default
                #line hidden
                #nullable disable
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
Write(Html.cLabelFor(m => m.ExpiratinoMonthYear, Utility.Standard.Resources.AppResources.lblExpirationMonthYear));

                #line default
                #line hidden
                #nullable disable
                WriteLiteral("\r\n                                ");
// The fleet type is kept in a hidden field so the script can read it by id and pick which
// expiration box to show.
Write(Html.cHiddenFor(m=>m.FltType));

                #line default
                #line hidden
                #nullable disable
                // The permanent box is plain markup, not bound to the model. It only shows the
                // permanent label text and is disabled.
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\" id=\"divpermanentexp\">\r\n                                <label for=\"permanentexp\" class=\"visually-hidden\">Permanent</label>\r\n                                <input type=\"text\"");
                BeginWriteAttribute("value", " value=\"", 5797, "\"", 5831, 1);
#nullable restore
WriteAttributeValue("", 5805, Utility.Standard.Resources.AppResources.lblPermanent, 5805, 26, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral(" id=\"permanentexp\" disabled=\"disabled\">\r\n                            </div>\r\n                            <div class=\"input-box\" id=\"divother\">\r\n                                ");
// The model-bound expiration value sits in "divother". OnChange_Flttype shows either this box or
// "divpermanentexp", never both.
Write(Html.cTextBoxFor(m => m.ExpiratinoMonthYear, new { disabled = "disabled"}));

                #line default
                #line hidden
                #nullable disable
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
Write(Html.cLabelFor(m => m.SupplementDescription, Utility.Standard.Resources.AppResources.lblSupplementDesc));

                #line default
                #line hidden
                #nullable disable
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
Write(Html.cTextBoxFor(m => m.SupplementDescription, new Dictionary<string, object> { { "class", "wideText" }, { "disabled", "disabled" } }));

                #line default
                #line hidden
                #nullable disable
                // The table body is written empty. All rows come from the grid's POST request in
                // the script after the form.
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-content\">\r\n                    <table width=\"80%\" class=\"table dataTable table-bordered\" id=\"gvVehicleSelection\">\r\n                        <thead>\r\n                            <tr>\r\n                                <th><span class=\"visually-hidden\">Blank Heading</span></th>\r\n                                <th class=\"underline\">");
Write(Utility.Standard.Resources.AppResources.lblUnitNo);

                #line default
                #line hidden
                #nullable disable
                WriteLiteral("</th>\r\n                                <th class=\"underline\">");
Write(Utility.Standard.Resources.AppResources.lblVin);

                #line default
                #line hidden
                #nullable disable
                WriteLiteral("</th>\r\n                                <th class=\"underline\">");
Write(Utility.Standard.Resources.AppResources.lblPermitNumber);

                #line default
                #line hidden
                #nullable disable
                WriteLiteral("</th>\r\n                                <th class=\"underline\">");
Write(Utility.Standard.Resources.AppResources.lblVehicleId);

                #line default
                #line hidden
                #nullable disable
                WriteLiteral("</th>\r\n                                <th class=\"underline\">");
Write(Utility.Standard.Resources.AppResources.lblSystemVin);

                #line default
                #line hidden
                #nullable disable
                WriteLiteral("</th>\r\n                                <th class=\"underline\">");
Write(Utility.Standard.Resources.AppResources.lblServiceTypeInd);

                #line default
                #line hidden
                #nullable disable
                // The header cells follow the same order as the data columns in the script: the
                // select column first, then unit, VIN, permit, vehicle id, system VIN and service
                // type.
                WriteLiteral("</th>\r\n                            </tr>\r\n                        </thead>\r\n                        <tbody></tbody>\r\n                    </table>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div class=\"bottom-button\">\r\n            <ul>\r\n                <li>");
// This button is rendered inside the form's bottom bar.
Write(Html.cButton(Utility.Core.Util.Buttons.RefreshGrids));

                #line default
                #line hidden
                #nullable disable
                WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n    </div>\r\n");
            }
            // The script is written after the form closes, so "#gvVehicleSelection" already exists
            // when the grid is set up. bServerSide false means the rows from one request are paged
            // and sorted in the browser.
            WriteLiteral("<script type=\"text/javascript\">\r\n    $(\"#gvVehicleSelection\").dataTable({\r\n        \"bJQueryUI\": false,\r\n        \"bFilter\": false,\r\n        \"bLengthChange\": false,\r\n        \"bServerSide\": false,\r\n        \"sPaginationType\": \"full_numbers\",\r\n        \"aLengthMenu\": [");
// BLOCK_SIZE is written straight into the JavaScript array of page-length choices. It must
// therefore print as valid script, such as a number.
Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

            #line default
            #line hidden
#nullable disable
            WriteLiteral("],\r\n        \"iDisplayLength\": Number(");
// The same setting is wrapped in Number(...), so the initial page length is numeric even if it
// prints as text.
Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

            #line default
            #line hidden
#nullable disable
            // fnServerData replaces the grid's default fetch with a jQuery POST of the grid's
            // parameters to the relative URL. On success it hands the response to DataTables
            // through fnCallback. On failure it shows both error arguments in an alert and never
            // calls fnCallback.
            WriteLiteral(@"),
        ""bAutoWidth"": false,
        ""sAjaxSource"": '../GetErrorCorrVehicleList',
        ""fnServerData"": function (sSource, aoData, fnCallback, oSettings) {
            oSettings.jqXHR = $.ajax({
                ""type"": ""POST"",
                ""url"": sSource,
                ""data"": aoData,
                ""success"": function (data, success, json) {
                    fnCallback(data);
                },
                ""error"": function (error1, error2) {
                    alert(""Error Type:"" + error1.toString() + ""\n"" + ""Error Details:"" + error2.toString());
                }
            });
        },
        ""fnServerParams"": function (aoData) {

            //aoData.push();
        },
        ""aoColumns"": [
            {
                ""sName"": """",
                ""bSearchable"": false,
                ""bSortable"": true,
                ""mRender"": function (data, type, full) {
                    return """);
// The button markup is placed inside a double-quoted JavaScript string. The "\"+full[7]+\""
// argument closes that string, adds the row's eighth value and reopens it. The seven columns use
// indexes 0 to 6, so index 7 is a per-row value that no column displays. This splice only works if
// those quote characters reach the script as written.
Write(Html.cGridButton(Utility.Core.Util.Buttons.GridSelect,"gvVehicleSelection", 0, "\"+full[7]+\"", Utility.Standard.Resources.AppResources.btnSelect, Utility.Core.Util.ButtonType.ButtonLink));

            #line default
            #line hidden
#nullable disable
            WriteLiteral("\";\r\n                },\r\n                \"sWidth\": \"5%\"\r\n            },\r\n            { \"sName\": \"");
// Column names come from nameof on SearchVehicleItem properties, so renaming a property renames
// the matching column here too.
Write(nameof(Utility.Core.Models.Vehicle.SearchVehicleItem.UnitNo));

            #line default
            #line hidden
#nullable disable
            WriteLiteral("\", \"class\" : \"whitespace \" },\r\n            { \"sName\": \"");
Write(nameof(Utility.Core.Models.Vehicle.SearchVehicleItem.Vin));

            #line default
            #line hidden
#nullable disable
            WriteLiteral("\"},\r\n            { \"sName\": \"");
Write(nameof(Utility.Core.Models.Vehicle.SearchVehicleItem.PermitNo));

            #line default
            #line hidden
#nullable disable
            WriteLiteral("\" },\r\n            { \"sName\": \"");
Write(nameof(Utility.Core.Models.Vehicle.SearchVehicleItem.VehId));

            #line default
            #line hidden
#nullable disable
            WriteLiteral("\"},\r\n            { \"sName\": \"");
Write(nameof(Utility.Core.Models.Vehicle.SearchVehicleItem.SysVIN));

            #line default
            #line hidden
#nullable disable
            WriteLiteral("\"},\r\n            { \"sName\": \"");
Write(nameof(Utility.Core.Models.Vehicle.SearchVehicleItem.ServiceTypeDescription));

            #line default
            #line hidden
#nullable disable
            // OnChange_Flttype runs once when the document is ready, so the expiration display
            // matches the fleet type loaded with the page.
            WriteLiteral("\"}\r\n\r\n        ]\r\n    });\r\n\r\n    $(document).ready(function () {\r\n        OnChange_Flttype();\r\n    });\r\n\r\n    function OnChange_Flttype() {\r\n        var flttype = $(\'#");
// IdFor gives the same id the hidden FltType field received, so this selector finds that field.
Write(Html.IdFor(m=>m.FltType));

            #line default
            #line hidden
#nullable disable
            // Only the text before the first "-" is compared, after trimming. For a value like "X
            // - text" the comparison uses "X". The permanentexp input is first passed to
            // disableControlByElement, whatever branch follows.
            WriteLiteral(@"').val().split(""-"");
        disableControlByElement(document.getElementById('permanentexp'));
        if ($.trim(flttype[0]) == '");
// Either fleet-type constant shows the permanent label box and hides the bound expiration box. Any
// other value, including an empty one, shows the bound box instead. The constants are written
// inside single-quoted script strings.
Write(Utility.Standard.Util.Constants.CMVFleetTypes.Permanent_Trailer_Fleet);

            #line default
            #line hidden
#nullable disable
            WriteLiteral("\' || $.trim(flttype[0]) == \'");
Write(Utility.Standard.Util.Constants.CMVFleetTypes.Logo_Fleet_Type);

            #line default
            #line hidden
#nullable disable
            WriteLiteral("\') {\r\n            $(\"#divpermanentexp\").show();\r\n            $(\"#divother\").hide();\r\n        }\r\n        else {\r\n\r\n            $(\"#divpermanentexp\").hide();\r\n            $(\"#divother\").show();\r\n        }\r\n    }\r\n</script>");
        }
        #pragma warning restore 1998
        #nullable restore
        /// <summary>
        /// Gives ExecuteAsync access to the current HttpContext, which is where the session context
        /// is read from.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        #nullable disable
        #nullable restore
        /// <summary>
        /// Used to invoke the page header view component by its component name.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        #nullable disable
        #nullable restore
        /// <summary>
        /// Typed to the page model, so the lambda-based label, textbox, hidden-field and IdFor
        /// helpers resolve against ErrorCorrectionVehicleSelectionVM properties.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Vehicle.ErrorCorrectionVehicleSelectionVM> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
