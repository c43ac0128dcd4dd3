/*
 * Renders the vehicle transaction inquiry page as a RazorPage over VehicleTransactionInquiryVM. It
 * writes a search form that posts to ProcessRequest, with text boxes and dropdowns bound to the
 * model and hidden 'hdf' copies of the same model values. When the model's
 * isDisplayVinTransInquiryGrid flag is set, it also writes an empty results table and a tree
 * panel. The inline script turns that table into a server-side DataTables grid, which posts the
 * hidden-field values to getVehicleTransactionInquiryListForGrid and loads a tree fragment from
 * PVTreeView/getTreeView for a chosen row. Both the hidden-field ids and the script's selectors
 * come from Html.IdFor, which keeps them matched.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Vehicle_VehicleTransactionInquiry), @"mvc.1.0.view", @"/Views/Vehicle/VehicleTransactionInquiry.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Razor;
    using System.Web;
    using IRPMvc.Core;
    using IRPMvc.Core.Models;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using IRPMvc.Core.Components.IRPPVPageHeader;
    using Utility.Standard.Util;
    using Utility.Standard.Resources;
    using Utility.Core.Util;
    using Utility.Core.Models;
#line 1 "IRP_New_Repo/IRPMvc.Core/Views/_ViewImports.cshtml"
using IRPMvc.Core;

#line default
#line hidden
#line 2 "IRP_New_Repo/IRPMvc.Core/Views/_ViewImports.cshtml"
using IRPMvc.Core.Models;

#line default
#line hidden
#line 7 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
using Utility.Core;

#line default
#line hidden
#line 8 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"

#line default
#line hidden
#line 9 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#line 10 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
using Utility.Standard.Util;

#line default
#line hidden
#line 11 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
using Utility.Standard.Resources;

#line default
#line hidden

    // Marks the class with the view path as its identifier. Together with the assembly-level
    // attribute above, which ties the same path to this type, this is how a request for that view
    // is resolved to this class.
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Vehicle/VehicleTransactionInquiry.cshtml")]
    #nullable restore
    internal sealed class Views_Vehicle_VehicleTransactionInquiry : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Vehicle.VehicleTransactionInquiryVM>
    #nullable disable
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole page into the response in source order. Literal markup, encoded values
        /// and helper output are appended one after another, so moving a Write call moves its
        /// output. The awaits for the hidden-props partial, the page header component and the help
        /// partial finish before later output is written, so their HTML lands exactly where they
        /// are called.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n\r\n\r\n\r\n");
#line 14 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
  
    // The title is the inquiry heading and the default title joined by ' - '. For example,
    // resources reading A and B give the title 'A - B'.
    ViewBag.Title = AppResources.hdrVehicleTransactionInquiry + " - " + AppResources.lblDefaultTitleIRP;
    // Setting Layout makes this page's output the body of the inquiry layout. The layout renders
    // after this method finishes, so the ViewBag values set here are already in place when it
    // runs.
    Layout = "~/Views/Shared/_BaseLayoutForInquiry.cshtml";
    // Stores this view's own path in ViewBag, next to the title, for any later reader of ViewBag
    // in the same request.
    ViewBag.ViewPath = "~/Views/Vehicle/VehicleTransactionInquiry.cshtml";

#line default
#line hidden
#nullable restore
#line 20 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
     // Opens a POST form to the ProcessRequest action of the VEHICLE controller. Everything up to
     // the using block's closing brace lies inside it, and the form tag is closed when the block
     // is disposed. The anonymous object is the HTML-attributes argument, so DisplayPage becomes
     // an attribute on the form element rather than a route value or a posted field. The form's id
     // is 'btn' followed by the string form of Buttons.btnSearch.
     using (Html.BeginForm("ProcessRequest", "VEHICLE", FormMethod.Post, new { DisplayPage = ControllerConstants.DisplayPage.VehicleTransactionInquiry, id = "btn" + Buttons.btnSearch.ToString() }))
    {

#line default
#line hidden
#nullable restore
#line 22 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                    // Rendered first inside the form, so any inputs this shared partial writes are
                    // posted along with the search fields.
                    await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

#line default
#line hidden
#nullable restore
#line 23 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
               // The validation summary helper's output sits at the top of the form, before the
               // page header and the fields.
               Write(CelticGenericHtmlHelper.cValidationSummary(Html, false));

#line default
#line hidden
#nullable restore
#line 24 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
           // Invokes the page header view component by its ComponentName. The anonymous object's
           // DisplayPage and model properties are matched by name to the component's invoke
           // parameters. The header text comes from the PageDetail and EntFun resources set on
           // PageHeaderModel.
           Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { DisplayPage = ControllerConstants.DisplayPage.VehicleAuthorityInformationInquiry, model = new PageHeaderModel { PageDetail = AppResources.VehicleInquiry, EntFun = AppResources.lblvehicleSupInquiry } }));

#line default
#line hidden
#nullable restore
#line 25 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
           // Each hidden field is named 'hdf' plus the property's IdFor, for example
           // 'hdfAccountNo' for AccountNo, and holds the model value as rendered on this request.
           // The grid script selects '#hdf' plus the same IdFor result by id, so the helper's
           // output id must equal this string. A rename on one side only leaves the grid reading
           // nothing for that filter.
           Write(CelticGenericHtmlHelper.cHidden(Html, "hdf" + Html.IdFor(m => m.AccountNo), Model.AccountNo));

#line default
#line hidden
#nullable restore
#line 26 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
           Write(CelticGenericHtmlHelper.cHidden(Html, "hdf" + Html.IdFor(m => m.FleetNo), Model.FleetNo));

#line default
#line hidden
#nullable restore
#line 27 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
           Write(CelticGenericHtmlHelper.cHidden(Html, "hdf" + Html.IdFor(m => m.FleetExpYear), Model.FleetExpYear));

#line default
#line hidden
#nullable restore
#line 28 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
           Write(CelticGenericHtmlHelper.cHidden(Html, "hdf" + Html.IdFor(m => m.WgtGroupNo), Model.WgtGroupNo));

#line default
#line hidden
#nullable restore
#line 29 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
           Write(CelticGenericHtmlHelper.cHidden(Html, "hdf" + Html.IdFor(m => m.SupplementNo), Model.SupplementNo));

#line default
#line hidden
#nullable restore
#line 30 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
           Write(CelticGenericHtmlHelper.cHidden(Html, "hdf" + Html.IdFor(m => m.VIN), Model.VIN));

#line default
#line hidden
#nullable restore
#line 31 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
           Write(CelticGenericHtmlHelper.cHidden(Html, "hdf" + Html.IdFor(m => m.PlateNo), Model.PlateNo));

#line default
#line hidden
#nullable restore
#line 32 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
           // SystemVIN is carried only as a hidden field. No visible input below edits it, yet the
           // grid still sends it as a filter.
           Write(CelticGenericHtmlHelper.cHidden(Html, "hdf" + Html.IdFor(m => m.SystemVIN), Model.SystemVIN));

#line default
#line hidden
#nullable restore
#line 33 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
           Write(CelticGenericHtmlHelper.cHidden(Html, "hdf" + Html.IdFor(m => m.UnitNo), Model.UnitNo));

#line default
#line hidden
#nullable restore
#line 34 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
           // The fleet type and supplement type hidden fields are always written, even when the
           // jurisdiction check below leaves out their dropdowns, so the grid sends these two
           // values in every case.
           Write(CelticGenericHtmlHelper.cHidden(Html, "hdf" + Html.IdFor(m => m.cmvFleetType), Model.cmvFleetType));

#line default
#line hidden
#nullable restore
#line 35 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
           Write(CelticGenericHtmlHelper.cHidden(Html, "hdf" + Html.IdFor(m => m.SupplementType), Model.SupplementType));

#line default
#line hidden
            // Opens the search panel. Each field below is a label and input pair in a Bootstrap
            // column: a quarter of the row on extra-large screens, a third on large screens and
            // half on medium and small screens.
            WriteLiteral(@"    <div class=""mainDiv"">
        <div class=""wrapper wrapper-content animated fadeInUp"">
            <div class=""box-wrapper"">
                <div class=""box-title"">
                    <h4>");
#nullable restore
#line 41 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                   Write(AppResources.hdrFleetSearch);

#line default
#line hidden
            WriteLiteral(@"</h4>
                </div>
                <div class=""box-content"">
                    <div class=""row"">
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
#nullable restore
#line 47 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                           // Label and text box receive the same model expression, so both refer
                           // to AccountNo. The other pairs below follow this pattern, each with
                           // its own resource label.
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.AccountNo, AppResources.lblAccountNo));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
#nullable restore
#line 50 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.AccountNo));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                        </div>

                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
#nullable restore
#line 56 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetNo, AppResources.lblFleetNo));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
#nullable restore
#line 59 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetNo));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                        </div>

                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
#nullable restore
#line 65 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetExpYear, AppResources.lblFleetExpirationYear));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
#nullable restore
#line 68 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetExpYear));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                        </div>

                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
#nullable restore
#line 74 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.SupplementNo, AppResources.lblSupplementNo));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
#nullable restore
#line 77 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.SupplementNo));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                        </div>

                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
#nullable restore
#line 83 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.UnitNo, AppResources.lblUnitNo));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
#nullable restore
#line 86 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.UnitNo));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                        </div>


                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
#nullable restore
#line 92 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                           // The visible field order (account, fleet, expiration year, supplement,
                           // unit, VIN, plate, weight group) differs from the hidden-field order
                           // above. Each pair is tied to its property by its own expression, so
                           // either order can change without touching the other.
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.VIN, AppResources.lblVin));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
#nullable restore
#line 95 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.VIN));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                        </div>

                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
#nullable restore
#line 101 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.PlateNo, AppResources.lblPlateNo));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
#nullable restore
#line 104 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.PlateNo));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                        </div>

                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
#nullable restore
#line 110 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.WgtGroupNo, AppResources.lblWeightGroupNo));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
#nullable restore
#line 113 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.WgtGroupNo));

#line default
#line hidden
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
#nullable restore
#line 115 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                        // Both dropdowns are rendered only when StringUtil.equalsIgnoreCase does
                        // not match the configured BaseJuris to "ON". When it does match, the user
                        // sees neither dropdown, while the hidden copies above still carry the
                        // model's values for the grid.
                        if (!StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "ON"))
                        {
                            // Inside that branch, the fleet type dropdown also requires
                            // Constants.IsIntrastateAllowed. The supplement type dropdown after it
                            // does not.
                            if (Constants.IsIntrastateAllowed)
                            {

#line default
#line hidden
            WriteLiteral(@"                                <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                    <div class=""input-label"">
                                        ");
#nullable restore
#line 119 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.cmvFleetType, AppResources.lblFleetType));

#line default
#line hidden
            WriteLiteral(@"
                                    </div>
                                    <div class=""input-box"">
                                        ");
#nullable restore
#line 122 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                   // The fleet type options come from Model.cmvFleetTypeListItems,
                                   // which is read only when both conditions above hold.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.cmvFleetType, Model.cmvFleetTypeListItems));

#line default
#line hidden
            WriteLiteral("\r\n                                    </div>\r\n                                </div>\r\n");
#nullable restore
#line 124 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                            }

#line default
#line hidden
            WriteLiteral(@"                            <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                <div class=""input-label"">
                                    ");
#nullable restore
#line 126 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                               Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.SupplementType, AppResources.lblSupplementType));

#line default
#line hidden
            WriteLiteral(@"
                                </div>
                                <div class=""input-box"">
                                    ");
#nullable restore
#line 129 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                               // Supplement type options come from Model.SupplementTypeList, which
                               // is read only inside the BaseJuris branch.
                               Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.SupplementType, Model.SupplementTypeList));

#line default
#line hidden
            WriteLiteral(@"
                                </div>
                            </div>
");
#nullable restore
#line 131 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                        }

#line default
#line hidden
            // Closes the search panel and opens the button bar. Each button is rendered by cButton
            // from a Buttons value, so what it does when clicked comes from that helper's output
            // rather than from this page.
            WriteLiteral(@"                    </div>
                </div>
            </div>
        </div>
        <div class=""bottom-button middleButton"">
            <ul>
                <li>");
#nullable restore
#line 137 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
               Write(CelticHtmlHelper.cButton(Html, Buttons.btnSearch));

#line default
#line hidden
            WriteLiteral("</li>\r\n                <li>");
#nullable restore
#line 138 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
               Write(CelticHtmlHelper.cButton(Html, Buttons.btnClear));

#line default
#line hidden
            WriteLiteral("</li>\r\n                <li>");
#nullable restore
#line 139 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
               Write(CelticHtmlHelper.cButton(Html, Buttons.btnAdvInq));

#line default
#line hidden
            WriteLiteral("</li>\r\n                <li>");
#nullable restore
#line 140 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
               // The help button is the only one given an extra argument, HelpModule.IRVPV.
               Write(CelticHtmlHelper.cButton(Html, Buttons.Help, HelpModule.IRVPV));

#line default
#line hidden
            WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n\r\n\r\n\r\n");
#nullable restore
#line 145 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
            // The results area, its tree panel and the fleet format help partial are written only
            // when the model's isDisplayVinTransInquiryGrid is true. The script at the end finds
            // the table by id, so without this block the grid has no table to attach to.
            if (Model.isDisplayVinTransInquiryGrid)
            {

#line default
#line hidden
            // pinHeader starts invisible and is made visible by showTreeView once a tree is
            // requested.
            WriteLiteral(@"            <div class=""wrapper wrapper-content animated fadeInUp"">
                <div class=""box-wrapper"">
                    <div class=""box-content"">
                        <div>
                            <h4 style=""visibility:hidden;"" id=""pinHeader"">
                                ");
#nullable restore
#line 150 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                           Write(AppResources.lblTree);

#line default
#line hidden
            WriteLiteral(@"
                            </h4>
                            <a id=""imgShow"" href=""javascript:void(0)""");
            // The title attribute is written in pieces so the localized Pin text is HTML-encoded
            // as an attribute value. The Unpin title below is written the same way.
            BeginWriteAttribute("title", " title=\"", 8236, "\"", 8264, 1);
#nullable restore
#line 152 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
WriteAttributeValue("", 8244, AppResources.lblPin, 8244, 20, false);

#line default
#line hidden
            EndWriteAttribute();
            // Both pin links start hidden, with display set to none. showTreeView reveals only
            // imgHide. Clicking imgShow calls ShowGridTree(true), and clicking imgHide calls
            // ShowGridTree(false).
            WriteLiteral(@" class=""text-muted"" onclick=""ShowGridTree(true);"" style=""visibility:hidden;float:left;display:none;""><i class=""fa fa-thumb-tack fa-rotate-90 ShowHideTree""></i><span class=""visually-hidden"">TreePin</span></a>
                            <a id=""imgHide"" href=""javascript:void(0)""");
            BeginWriteAttribute("title", " title=\"", 8543, "\"", 8573, 1);
#nullable restore
#line 153 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
WriteAttributeValue("", 8551, AppResources.lblUnpin, 8551, 22, false);

#line default
#line hidden
            EndWriteAttribute();
            // TreeView floats left at 27% width and rightGridDiv floats right. The script sets the
            // grid to 72% while a tree is showing, so 27 plus 72 stays within the row, and to 100%
            // when no tree is showing. The header row defines 14 columns, with index 0 for the row
            // buttons, and these must match aoColumnDefs targets 0 to 13.
            WriteLiteral(@" class=""text-muted"" onclick=""ShowGridTree(false);"" style=""visibility:hidden;float:left;display:none;""><i class=""fa fa-thumb-tack ShowHideTree""></i><span class=""visually-hidden"">TreeUnPin</span></a>
                            <div style=""clear:both""></div>
                            <div id=""MainInqPnl"" style=""width:100%;"">
                                <div id=""TreeView"" style=""float:left; width:27%;"">
                                </div>
                                <div id=""rightGridDiv"" style=""float:right;"">
                                    <table class=""table dataTable table-bordered"" id=""gvVinTransInquiryGrid"">
                                        <thead>
                                            <tr>
                                                <th><span class=""visually-hidden"">Blank Heading</span></th>
                                                <th>");
#nullable restore
#line 160 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                               // Header cells are localized labels. Their order is
                                               // the column order DataTables uses, so header cell n
                                               // corresponds to aTargets [n] in the script.
                                               Write(AppResources.lblAccountNo);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                                <th>");
#nullable restore
#line 161 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                               Write(AppResources.lblFleetNo);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                                <th>");
#nullable restore
#line 162 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                               Write(AppResources.lblFleetExpirationMonthYear);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                                <th>");
#nullable restore
#line 163 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                               Write(AppResources.lblSuppNo);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                                <th>");
#nullable restore
#line 164 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                               Write(AppResources.lblSupplementType);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                                <th>");
#nullable restore
#line 165 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                               Write(AppResources.lblSuppStatus);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                                <th>");
#nullable restore
#line 166 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                               Write(AppResources.lblVin);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                                <th>");
#nullable restore
#line 167 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                               Write(AppResources.lblPlateNo);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                                <th>");
#nullable restore
#line 168 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                               Write(AppResources.lblSystemVin);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                                <th>");
#nullable restore
#line 169 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                               Write(AppResources.lblUnitNo);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                                <th>");
#nullable restore
#line 170 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                               Write(AppResources.lblWeightGroupNo);

#line default
#line hidden
            WriteLiteral(@"</th>
                                                <th>
                                                    ");
#nullable restore
#line 172 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                               Write(AppResources.lblFleetType);

#line default
#line hidden
            // The fleet type header carries a help icon. Its hover handlers show the element with
            // id ToolTipsFleetType through ShowTooltipforInquiry and hide it through HideTooltip.
            WriteLiteral(@"
                                                    <div class=""inline"">
                                                        <span><i class=""fa fa-question-circle fa-customX text"" title=""Fleet Type Format Help"" href=""javascript:void(0);"" onmouseout=""HideTooltip(event, 'ToolTipsFleetType');"" onmouseover=""    ShowTooltipforInquiry(event, 'ToolTipsFleetType', 1, 1);""></i></span>
                                                    </div>
                                                </th>
                                                <th>");
#nullable restore
#line 176 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                               Write(AppResources.lblTransactionId);

#line default
#line hidden
            // The tbody is empty; rows arrive only through the grid's server-side AJAX calls.
            WriteLiteral("</th>\r\n                                            </tr>\r\n                                        </thead>\r\n                                        <tbody></tbody>\r\n                                    </table>\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"inq-spacer\" role=\"presentation\" aria-hidden=\"true\"></div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n");
#nullable restore
#line 187 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
              
                    // Rendered under the same flag as the grid and after the table, so this help
                    // partial exists only when the grid does.
                    await Html.RenderPartialAsync("_FleetFormatHelpPV");

#line default
#line hidden
#nullable restore
#line 189 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                }

#line default
#line hidden
            // divInquiryModal sits inside the form but outside the grid block. The View link in
            // each grid row passes this id to openInquiryViewInModal as the container for the
            // modal.
            WriteLiteral("        <div class=\"inq-spacer\" role=\"presentation\" aria-hidden=\"true\"></div>\r\n    </div>\r\n    <div id=\"divInquiryModal\"></div>\r\n");
#nullable restore
#line 192 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
    }

#line default
#line hidden
            // The script follows the using block, so it is written after the form closes. It runs
            // on document ready and configures the grid with the legacy DataTables option names,
            // such as bServerSide, sAjaxSource and fnServerData.
            WriteLiteral("\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $(\"#gvVinTransInquiryGrid\").dataTable({\r\n            \"bJQueryUI\": false,\r\n            \"sPaginationType\": \"full_numbers\",\r\n            \"bFilter\": false,\r\n            \"bLengthChange\": false,\r\n            \"aLengthMenu\": [");
#nullable restore
#line 202 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                       // With bLengthChange false and a length menu holding only BLOCK_SIZE, the
                       // page size is fixed to the configured value. The value is written raw into
                       // the script, so it must render as a number.
                       Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
            WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
#nullable restore
#line 203 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                              // iDisplayLength wraps the same setting in Number(). For example, a
                              // BLOCK_SIZE of 25 gives 25 rows per page, and the second page
                              // starts at row index 25.
                              Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
            // By default the grid sorts by account, then expiration year, then fleet, then
            // supplement number (columns 1, 3, 2 and 4, ascending). sAjaxSource is relative and
            // resolves one level up from the page URL, so moving the page to another path depth
            // changes where the grid posts. fnServerData replaces the default request so the
            // success handler can draw the rows through fnCallback. It also loads the tree
            // automatically when exactly one row comes back (aaData length 1), and widens the grid
            // to 100% otherwise.
            WriteLiteral(@"),
            ""bAutoWidth"": false,
            //""sScrollX"": ""100%"",
            ""bServerSide"": true,
            ""bDestroy"": true,
            //""sScrollX"": ""100%"",
            ""sServerMethod"": ""POST"",
            ""sAjaxSource"": '../getVehicleTransactionInquiryListForGrid',
            ""aaSorting"": [[1, ""asc""], [3, ""asc""], [2, ""asc""], [4, ""asc""]],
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
                            $(""#rightGridDiv"").css({ width: '100%', float: 'right' });
                        }
                        if ");
            // When the response reports isServerSide false, the handler recomputes the current
            // page from _iDisplayStart and redraws with draw(false), which keeps that page instead
            // of jumping to the first.
            WriteLiteral("(data.isServerSide == false) {\r\n                            var pageno = (oSettings._iDisplayStart / \"");
#nullable restore
#line 227 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                                // The page index is _iDisplayStart divided by
                                                // BLOCK_SIZE; the quoted value is coerced to a
                                                // number. For example, start 50 with BLOCK_SIZE 25
                                                // gives page 2, the third page counting from 0.
                                                Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
            // If the server stays in server-side mode and the unpin link is visible, a tree is
            // showing, so the grid is held at 72% width. A failed request raises an alert showing
            // the two error arguments as text.
            WriteLiteral(@""");
                            $('#gvVinTransInquiryGrid').DataTable().page(pageno).draw(false);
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
                var AccountNo = ""#hdf"" + """);
#nullable restore
#line 240 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                 // fnServerParams runs before every grid request. It rebuilds each
                                 // selector as '#hdf' plus the property's IdFor, matching the
                                 // hidden fields in the form. The filters therefore come from the
                                 // values rendered on the last post, not from what is currently
                                 // typed in the text boxes.
                                 Write(Html.IdFor(m => m.AccountNo));

#line default
#line hidden
            WriteLiteral("\";\r\n                var FleetNo = \"#hdf\" + \"");
#nullable restore
#line 241 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                Write(Html.IdFor(m => m.FleetNo));

#line default
#line hidden
            WriteLiteral("\";\r\n                var FleetExpYear = \"#hdf\" + \"");
#nullable restore
#line 242 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                    Write(Html.IdFor(m => m.FleetExpYear));

#line default
#line hidden
            WriteLiteral("\";\r\n                var WgtGroupNo = \"#hdf\" + \"");
#nullable restore
#line 243 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                    Write(Html.IdFor(m => m.WgtGroupNo));

#line default
#line hidden
            WriteLiteral("\";\r\n                var SupplementNo = \"#hdf\" + \"");
#nullable restore
#line 244 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                     Write(Html.IdFor(m => m.SupplementNo));

#line default
#line hidden
            WriteLiteral("\";\r\n                var VIN = \"#hdf\" + \"");
#nullable restore
#line 245 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                               Write(Html.IdFor(m => m.VIN));

#line default
#line hidden
            WriteLiteral("\";\r\n                var PlateNo = \"#hdf\" + \"");
#nullable restore
#line 246 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                Write(Html.IdFor(m => m.PlateNo));

#line default
#line hidden
            WriteLiteral("\";\r\n                var SystemVIN = \"#hdf\" + \"");
#nullable restore
#line 247 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                  Write(Html.IdFor(m => m.SystemVIN));

#line default
#line hidden
            WriteLiteral("\";\r\n                var UnitNo = \"#hdf\" + \"");
#nullable restore
#line 248 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                 Write(Html.IdFor(m => m.UnitNo));

#line default
#line hidden
            WriteLiteral("\";\r\n                var CmvFleetType = \"#hdf\" + \"");
#nullable restore
#line 249 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                      Write(Html.IdFor(m => m.cmvFleetType));

#line default
#line hidden
            WriteLiteral("\";\r\n                var SupplementType = \"#hdf\" + \"");
#nullable restore
#line 250 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                         Write(Html.IdFor(m => m.SupplementType));

#line default
#line hidden
            // Each value is pushed under a fixed parameter name. The posted name for fleet type is
            // CMVFleetType, while the model property and hidden field use cmvFleetType. The names
            // pass through Write, so they are HTML-encoded, which leaves these plain identifiers
            // unchanged.
            WriteLiteral("\";\r\n\r\n                aoData.push({ \"name\": \"");
#nullable restore
#line 252 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                 Write("AccountNo");

#line default
#line hidden
            WriteLiteral("\", \"value\": $(AccountNo).val() },\r\n                    { \"name\": \"");
#nullable restore
#line 253 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                     Write("FleetNo");

#line default
#line hidden
            WriteLiteral("\", \"value\": $(FleetNo).val() },\r\n                    { \"name\": \"");
#nullable restore
#line 254 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                     Write("FleetExpYear");

#line default
#line hidden
            WriteLiteral("\", \"value\": $(FleetExpYear).val() },\r\n                    { \"name\": \"");
#nullable restore
#line 255 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                     Write("SupplementNo");

#line default
#line hidden
            WriteLiteral("\", \"value\": $(SupplementNo).val() },\r\n                    { \"name\": \"");
#nullable restore
#line 256 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                     Write("VIN");

#line default
#line hidden
            WriteLiteral("\", \"value\": $(VIN).val() },\r\n                    { \"name\": \"");
#nullable restore
#line 257 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                     Write("PlateNo");

#line default
#line hidden
            WriteLiteral("\", \"value\": $(PlateNo).val() },\r\n                    { \"name\": \"");
#nullable restore
#line 258 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                     Write("SystemVIN");

#line default
#line hidden
            WriteLiteral("\", \"value\": $(SystemVIN).val() },\r\n                    { \"name\": \"");
#nullable restore
#line 259 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                     Write("UnitNo");

#line default
#line hidden
            WriteLiteral("\", \"value\": $(UnitNo).val() },\r\n                    { \"name\": \"");
#nullable restore
#line 260 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                     Write("WgtGroupNo");

#line default
#line hidden
            WriteLiteral("\", \"value\": $(WgtGroupNo).val() },\r\n                    { \"name\": \"");
#nullable restore
#line 261 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                     Write("CMVFleetType");

#line default
#line hidden
            WriteLiteral("\", \"value\": $(CmvFleetType).val() },\r\n                    { \"name\": \"");
#nullable restore
#line 262 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                     Write("SupplementType");

#line default
#line hidden
            // fnDrawCallback copies isServerSide from the last JSON response into the grid's
            // features. After a response with false, later paging and sorting work on the data
            // already loaded in the browser. Column 0 is built from full[14], an item past the 14
            // displayed columns, so each server row array needs at least 15 items. That fifteenth
            // item is both the showTreeView argument and the id in VehicleView?id=.
            WriteLiteral("\", \"value\": $(SupplementType).val() })\r\n\r\n            },\r\n            \"fnDrawCallback\": function (oSettings) {\r\n                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;\r\n            },\r\n            \"aoColumnDefs\": [\r\n                {\r\n                    \"aTargets\": [0],\r\n                    \"sType\": \"string\",\r\n                    \"bSearchable\": false,\r\n                    \"bSortable\": false,\r\n                    \"sClass\": \"text-leftAlignment\",\r\n                    \"mRender\": function (data, type, full) {\r\n                        return \'<div class=\"text-nowrap\"><a title=\"Tree\" class=\"btn btn-sm btn-outline btn-success grid-icon\" href=\"javascript:showTreeView(\\\'\' + full[14] + \'\\\')\"><i class=\"fa fa-sitemap\"><span class=\"hide\">siteMap</span></i></a><a title=\"View\" class=\"btn btn-sm btn-outline btn-success grid-icon\" href=\"VehicleView?id=\' + full[14] + \'\" onclick=\\\"return openInquiryViewInModal(event,this, \\\'");
#nullable restore
#line 281 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                                                                                                                                                                                                                                                                                                    // The View link's modal title is the localized
                                                                                                                                                                                                                                                                                                    // vehicle transaction inquiry label. It is inserted
                                                                                                                                                                                                                                                                                                    // as a single-quoted JavaScript argument inside the
                                                                                                                                                                                                                                                                                                    // onclick attribute.
                                                                                                                                                                                                                                                                                                    Write(AppResources.lblVehicleTransactionInquiry);

#line default
#line hidden
            WriteLiteral(@"\', \'divInquiryModal\');\""><i class=""fa fa-eye""><span class=""hide"">Eye</span></i></a></div>';
                    }
                },
                 {
                     ""aTargets"": [1],
                     ""sName"": """);
#nullable restore
#line 285 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                             // Each sName is a server column name that the grid sends with its
                             // requests, which lets the server map a sort column index to a data
                             // column. For example, sorting on column 1 corresponds to
                             // ACCOUNT_NBR.
                             Write("ACCOUNT_NBR");

#line default
#line hidden
            WriteLiteral(@""",
                     ""sClass"": ""text-leftAlignment""
                 },
                 {
                     ""aTargets"": [2],
                     ""sName"": """);
#nullable restore
#line 289 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                             Write("FL_NBR");

#line default
#line hidden
            // The month column definition is commented out, so index 3 now carries FL_EXP_CCYY.
            // Adding or removing a definition shifts every later aTargets index, and the header
            // row must change to match.
            WriteLiteral(@""",
                     ""sClass"": ""text-leftAlignment""
                 },
                 //{
                 //    ""aTargets"": [3],
                 //    ""sName"": ""FL_EXP_MM"",
                 //    ""sClass"": ""text-leftAlignment""
                 //},
                 {
                     ""aTargets"": [3],
                     ""sName"": """);
#nullable restore
#line 299 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                             Write("FL_EXP_CCYY");

#line default
#line hidden
            WriteLiteral(@""",
                     ""bSortable"": true,
                     ""sClass"": ""text-leftAlignment""
                 },
                 {
                     ""aTargets"": [4],
                     ""sName"": """);
#nullable restore
#line 304 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                             Write("SUP_NBR");

#line default
#line hidden
            // The supplement number cell shows the result of paddLeft(3, full[4], '0') rather than
            // the raw value.
            WriteLiteral(@""",
                     ""sClass"": ""text-leftAlignment"",
                     ""mRender"": function (data, type, full) {
                         return paddLeft(3, full[4], '0');
                     }
                 },
                 {
                     ""aTargets"": [5],
                     ""sName"": """);
#nullable restore
#line 312 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                             // Column 5, under the supplement type header, maps to SRVC_TYPE_IND.
                             // Column 6, under the status header, maps to SUP_STAT_IND.
                             Write("SRVC_TYPE_IND");

#line default
#line hidden
            WriteLiteral(@""",
                     ""sClass"": ""text-leftAlignment""
                 },
                 {
                     ""aTargets"": [6],
                     ""sName"": """);
#nullable restore
#line 316 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                             Write("SUP_STAT_IND");

#line default
#line hidden
            WriteLiteral(@""",
                     ""sClass"": ""text-leftAlignment""
                 },
                 {
                     ""aTargets"": [7],
                     ""sName"": """);
#nullable restore
#line 320 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                             Write("VIN_ID");

#line default
#line hidden
            WriteLiteral(@""",
                     ""sClass"": ""text-leftAlignment""
                 },
                 {
                     ""aTargets"": [8],
                     ""sName"": """);
#nullable restore
#line 324 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                             Write("PLATE_NBR");

#line default
#line hidden
            WriteLiteral(@""",
                     ""sClass"": ""text-leftAlignment""
                 },
                 {
                     ""aTargets"": [9],
                     ""sName"": """);
#nullable restore
#line 328 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                             Write("UNIT_NBR");

#line default
#line hidden
            WriteLiteral(@""",
                     ""sClass"": ""text-leftAlignment""
                },
                {
                    ""aTargets"": [10],
                    ""sName"": """);
#nullable restore
#line 332 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                            Write("PHX_VEH_ID");

#line default
#line hidden
            WriteLiteral(@""",
                    ""sClass"": ""text-leftAlignment""
                },
                 {
                     ""aTargets"": [11],
                     ""sName"": """);
#nullable restore
#line 336 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                             Write("WGT_GROUP_NBR");

#line default
#line hidden
            WriteLiteral(@""",
                     ""sClass"": ""text-leftAlignment""
                 },

                 {
                     ""aTargets"": [12],
                     ""sName"": """);
#nullable restore
#line 340 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                             Write("FL_CARRIER_TYPE_IND");

#line default
#line hidden
            WriteLiteral(@""",
                     ""sClass"": ""text-leftAlignment""
                 },
                 {
                     ""aTargets"": [13],
                     ""sName"": """);
#nullable restore
#line 344 "IRP_New_Repo/IRPMvc.Core/Views/Vehicle/VehicleTransactionInquiry.cshtml"
                             Write("SRVC_TRANS_ID");

#line default
#line hidden
            // The last target, 13, maps to SRVC_TRANS_ID under the transaction id header. It
            // closes the 14 column definitions that pair with the 14 header cells. showTreeView
            // posts the row key as args to PVTreeView/getTreeView, two levels up from the page
            // URL, and replaces TreeView's content with the returned text. The layout steps after
            // the $.ajax call run at once, before the response arrives. If imgShow is visible,
            // ShowGridTree(true) is called; otherwise the grid is set to 72%. The unpin link and
            // pinHeader are then revealed.
            WriteLiteral(@""",
                     ""sClass"": ""text-leftAlignment""
                 }
            ]
        });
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

    //function ShowGridTree(flag) {
    //    var effect = 'slide';
 ");
            // These lines are JavaScript comments in the page and do nothing at run time.
            WriteLiteral(@"   //    var options = 'Left';
    //    var duration = 200;
    //    if (flag == true) {
    //        $(""#rightGridDiv"").css({ width: '79%', float: 'right' });
    //        $(""#TreeView"").toggle(effect, options, duration);
    //        $(""#imgShow"").css({ visibility: ""hidden"", display: ""none"" });
    //        $(""#imgHide"").css({ visibility: ""visible"", display: ""inline"" });
    //        return;
    //    }
    //    else {
    //        $(""#TreeView"").toggle(effect, options, duration).promise().done(function () {
    //            $(""#rightGridDiv"").animate({ width: '100%' }, 'fast')
    //        });
    //        $(""#imgShow"").css({ visibility: ""visible"", display: ""inline"" });
    //        $(""#imgHide"").css({ visibility: ""hidden"", display: ""none"" });
    //        return;
    //    }
    //}
</script>
<script>
    $(function () {
        //var width = $('#gvVinTransInquiryGrid').css('width');
        // var parentWidth = $('#gvVinTransInquiryGrid_wrapper').css('width', width);

        ");
            // The second ready handler contains only commented-out lines, so it runs without
            // effect.
            WriteLiteral("//var width = $('.dataTable').css('width');\r\n        //$('.dataTables_wrapper').css('width', width);\r\n    });\r\n</script>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The framework sets each injected property from dependency injection when the page is
        /// activated, before ExecuteAsync runs. The null! initializer only satisfies nullable
        /// analysis until then.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = null!;
        /// <summary>
        /// Component backs the page header call in the body, so it must be populated by activation
        /// before ExecuteAsync awaits that call.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = null!;
        /// <summary>
        /// Html is typed to VehicleTransactionInquiryVM, which lets IdFor, BeginForm and the helper
        /// calls take expressions such as m =&gt; m.AccountNo.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Vehicle.VehicleTransactionInquiryVM> Html { get; private set; } = null!;
    }
}
#pragma warning restore 1591
