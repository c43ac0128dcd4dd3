/*
 * Renders a page that shows one account's fleet and supplement details, lists the vehicles in
 * DeletedVehicleVMList, and posts them back to the VEHICLE controller's ProcessRequest action.
 * ExecuteAsync sets the title and layout, then opens a form that holds hidden fields, a validation
 * summary, a page header component, a read-only account grid, a vehicle table and the Proceed and
 * Back buttons. Each table row carries its vehicle's vehId and seqNbr in hidden fields, so the
 * posted form names the vehicles it applies to. A script after the form turns the table into a
 * DataTables grid. Html, Component and the other injected properties are set before ExecuteAsync
 * runs, and every value shown is read from Model.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Supplement_DeleteVehicleView), @"mvc.1.0.view", @"/Views/Vehicle/DeleteVehicleView.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Utility.Core.Util;
    using Utility.Core.Models;
	using global::Utility.Core.Models.Supplement;
	using global::Utility.Standard.Util;
	using global::Utility.Standard;
	using global::Utility.Standard.Resources;
	using global::IRPMvc.Core.Components.IRPPVPageHeader;
	
    // The Identifier metadata is the application-relative path under which this page is
    // registered, so a request for that view path resolves to this class.
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Vehicle/DeleteVehicleView.cshtml")]
    #nullable restore
    internal sealed class Views_Supplement_DeleteVehicleView : Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Supplement.DeleteVehicleVM>
    #nullable disable
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page top to bottom into the output buffer, so the order of the Write and
        /// WriteLiteral calls below is the order of the HTML. Model must be a non-null
        /// DeleteVehicleVM, because every field and the row loop read from it.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 6 "/Views/Supplement/DeleteVehicleView.cshtml"
  
    // The localized application title is appended to a fixed prefix; the layout is expected to
    // read ViewBag.Title.
    ViewBag.Title = "Delete Vehicle View - " + Utility.Standard.Resources.AppResources.lblDefaultTitleIRP;
    // Setting Layout makes this output the body of the shared IRP layout, which wraps it with the
    // common page frame.
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
    // The lower-case path string is handed on through ViewBag for whatever reads ViewPath later in
    // the request.
    ViewBag.ViewPath = "~/views/Supplement/DeleteVehicleView.cshtml";
	
#line default
#line hidden
            // The route values become part of the form's action URL: btnSubmit is the text "btn"
            // followed by the string form of Buttons.btnSubmitEditOrDelete, and displayPage tells
            // ProcessRequest which page posted. Disposing the form at the end of the using block
            // writes the closing form tag, so everything up to the buttons is posted and the
            // script that follows is not.
            using (Html.BeginForm("ProcessRequest", "VEHICLE", new { btnSubmit = "btn" + Utility.Core.Util.Buttons.btnSubmitEditOrDelete.ToString(), displayPage = ControllerConstants.DisplayPage.DELETE_VEHICLE_VIEW }))
            {
#line 21 "/Views/Supplement/DeleteVehicleView.cshtml"
// The shared hidden-field partial is rendered straight into the output first, so its fields are
// inside the form on every post from this page.
await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

#line default
#line hidden
#line 22 "/Views/Supplement/DeleteVehicleView.cshtml"
// DeletionDate and IsUpdate are rendered with the hidden helper inside the form rather than in the
// visible grid.
Write(Html.cHiddenFor<DeleteVehicleVM, string>(m => m.DeletionDate));

#line default
#line hidden
#line 23 "/Views/Supplement/DeleteVehicleView.cshtml"
Write(Html.cHiddenFor<DeleteVehicleVM, bool>(m => m.IsUpdate));

#line default
#line hidden
#line 24 "/Views/Supplement/DeleteVehicleView.cshtml"
// The summary sits above the header and grid, so messages from a failed post show at the top of
// the form.
Write(Html.cValidationSummary(false));

#line default
#line hidden
#line 26 "/Views/Supplement/DeleteVehicleView.cshtml"
// Properties of the anonymous object are matched by name to the header component's parameters;
// this page passes the VehicleDetails page constant and a view-mode header titled with the vehicle
// details resource.
Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.VehicleDetails, model = new global::Utility.Core.Models.PageHeaderModel { PageDetail = Utility.Standard.Resources.AppResources.hdrVehicleDetails, isViewPage = true } }));

#line default
#line hidden
            // WriteLiteral emits markup as it stands, while Write HTML-encodes plain strings such
            // as the resource text that follows.
            WriteLiteral("    <div class=\"mainDiv\">\r\n        <div class=\"HeaderBackgroundColor\">\r\n            <div>\r\n                ");
#line 29 "/Views/Supplement/DeleteVehicleView.cshtml"
           Write(Utility.Standard.Resources.AppResources.hdrAccountDetails);

#line default
#line hidden
            WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div class=\"myTable\">\r\n            <div>\r\n                <div>\r\n                    ");
#line 34 "/Views/Supplement/DeleteVehicleView.cshtml"
               // The account grid repeats one pattern per field: a label cell, a colon cell, then
               // a value cell, with three fields to each row div.
               Write(Html.cLabelFor<DeleteVehicleVM, string>(m => m.AccountNo));

#line default
#line hidden
            WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    :\r\n                </div>\r\n                <div>\r\n                    ");
#line 39 "/Views/Supplement/DeleteVehicleView.cshtml"
               // In the account grid the display helper gets null and false as its extra
               // arguments; the table rows below pass true instead.
               Write(Html.cDisplayForView<DeleteVehicleVM, string>(m => m.AccountNo, null, false));

#line default
#line hidden
            WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    ");
#line 42 "/Views/Supplement/DeleteVehicleView.cshtml"
               Write(Html.cLabelFor<DeleteVehicleVM, string>(m => m.FleetNo));

#line default
#line hidden
            WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    :\r\n                </div>\r\n                <div>\r\n                    ");
#line 47 "/Views/Supplement/DeleteVehicleView.cshtml"
               Write(Html.cDisplayForView<DeleteVehicleVM, string>(m => m.FleetNo, null, false));

#line default
#line hidden
            WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    ");
#line 50 "/Views/Supplement/DeleteVehicleView.cshtml"
               Write(Html.cLabelFor<DeleteVehicleVM, string>(m => m.RegistrantName));

#line default
#line hidden
            WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    :\r\n                </div>\r\n                <div>\r\n                    ");
#line 55 "/Views/Supplement/DeleteVehicleView.cshtml"
               Write(Html.cDisplayForView<DeleteVehicleVM, string>(m => m.RegistrantName, null, false));

#line default
#line hidden
            WriteLiteral("\r\n                </div>\r\n            </div>\r\n            <div>\r\n                <div>\r\n                    ");
#line 60 "/Views/Supplement/DeleteVehicleView.cshtml"
               // The label comes from FltExpYear, but the value cell shows two fields:
               // FltExpMonth, a literal slash, then FltExpYear, so the cell reads month/year.
               Write(Html.cLabelFor<DeleteVehicleVM, string>(m => m.FltExpYear));

#line default
#line hidden
            WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    :\r\n                </div>\r\n                <div>\r\n                    ");
#line 65 "/Views/Supplement/DeleteVehicleView.cshtml"
               Write(Html.cDisplayForView<DeleteVehicleVM, string>(m => m.FltExpMonth, null, false));

#line default
#line hidden
            WriteLiteral("/\r\n                    ");
#line 66 "/Views/Supplement/DeleteVehicleView.cshtml"
               Write(Html.cDisplayForView<DeleteVehicleVM, string>(m => m.FltExpYear, null, false));

#line default
#line hidden
            WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    ");
#line 68 "/Views/Supplement/DeleteVehicleView.cshtml"
               Write(Html.cLabelFor<DeleteVehicleVM, string>(m => m.SupplementNo));

#line default
#line hidden
            WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    :\r\n                </div>\r\n                <div>\r\n                    ");
#line 73 "/Views/Supplement/DeleteVehicleView.cshtml"
               Write(Html.cDisplayForView<DeleteVehicleVM, string>(m => m.SupplementNo, null, false));

#line default
#line hidden
            WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    ");
#line 76 "/Views/Supplement/DeleteVehicleView.cshtml"
               Write(Html.cLabelFor<DeleteVehicleVM, string>(m => m.SupplementDesc));

#line default
#line hidden
            WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    :\r\n                </div>\r\n                <div>\r\n                    ");
#line 81 "/Views/Supplement/DeleteVehicleView.cshtml"
               Write(Html.cDisplayForView<DeleteVehicleVM, string>(m => m.SupplementDesc, null, false));

#line default
#line hidden
            WriteLiteral("\r\n                </div>\r\n            </div>\r\n            <div>\r\n                <div>\r\n                    ");
#line 86 "/Views/Supplement/DeleteVehicleView.cshtml"
               // NoOfDeletedVehicle is shown as a stored string from the model; it is not counted
               // from the rows rendered below.
               Write(Html.cLabelFor<DeleteVehicleVM, string>(m => m.NoOfDeletedVehicle));

#line default
#line hidden
            WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    :\r\n                </div>\r\n                <div>\r\n                    ");
#line 91 "/Views/Supplement/DeleteVehicleView.cshtml"
               Write(Html.cDisplayForView<DeleteVehicleVM, string>(m => m.NoOfDeletedVehicle, null, false));

#line default
#line hidden
            WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    ");
#line 94 "/Views/Supplement/DeleteVehicleView.cshtml"
               Write(Html.cLabelFor<DeleteVehicleVM, string>(m => m.CMVFleetType));

#line default
#line hidden
            WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    :\r\n                </div>\r\n                <div>\r\n                    ");
#line 99 "/Views/Supplement/DeleteVehicleView.cshtml"
               Write(Html.cDisplayForView<DeleteVehicleVM, string>(m => m.CMVFleetType, null, false));

#line default
#line hidden
            WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div>\r\n            <div class=\"HeaderBackgroundColor\">\r\n                <div>\r\n                    ");
#line 104 "/Views/Supplement/DeleteVehicleView.cshtml"
               // Second section: a header bar, then the vehicle table, whose seven header cells
               // set the column order that every row must follow.
               Write(Utility.Standard.Resources.AppResources.hdrListofActiveVehicles);

#line default
#line hidden
            WriteLiteral("\r\n                </div>\r\n            </div>\r\n            <table id=\"dtlDeletedVehicles\">\r\n                <thead>\r\n                    <tr>\r\n                        <th>");
#line 109 "/Views/Supplement/DeleteVehicleView.cshtml"
                       Write(Utility.Standard.Resources.AppResources.lblUnitNo);

#line default
#line hidden
            WriteLiteral("</th>\r\n                        <th>");
#line 110 "/Views/Supplement/DeleteVehicleView.cshtml"
                       Write(Utility.Standard.Resources.AppResources.lblVin);

#line default
#line hidden
            WriteLiteral("</th>\r\n                        <th>");
#line 111 "/Views/Supplement/DeleteVehicleView.cshtml"
                       Write(Utility.Standard.Resources.AppResources.lblPlate);

#line default
#line hidden
            WriteLiteral("</th>\r\n                        <th>");
#line 112 "/Views/Supplement/DeleteVehicleView.cshtml"
                       Write(Utility.Standard.Resources.AppResources.lblPlateReturn);

#line default
#line hidden
            WriteLiteral("</th>\r\n                        <th>");
#line 113 "/Views/Supplement/DeleteVehicleView.cshtml"
                       Write(Utility.Standard.Resources.AppResources.lblPlateStatus);

#line default
#line hidden
            WriteLiteral("</th>\r\n                        <th>");
#line 114 "/Views/Supplement/DeleteVehicleView.cshtml"
                       Write(Utility.Standard.Resources.AppResources.lblDelInaDate);

#line default
#line hidden
            WriteLiteral("</th>\r\n                        <th>");
#line 115 "/Views/Supplement/DeleteVehicleView.cshtml"
                       Write(Utility.Standard.Resources.AppResources.lblComment);

#line default
#line hidden
            WriteLiteral("</th>\r\n                    </tr>\r\n                </thead>\r\n                <tbody>\r\n");
#line 118 "/Views/Supplement/DeleteVehicleView.cshtml"
                     // Rows are indexed by position so each expression names one element, as in
                     // m.DeletedVehicleVMList[i]. Count() is evaluated again before every pass; an
                     // empty list leaves the tbody empty, and a null list makes Count() throw
                     // before any row is written.
                     for (int i = 0; i < Model.DeletedVehicleVMList.Count(); i++)
                    {

#line default
#line hidden
            WriteLiteral("                        <tr>\r\n                            <td>\r\n                                ");
#line 121 "/Views/Supplement/DeleteVehicleView.cshtml"
                           // Row cells pass true as the display helper's last argument, unlike the
                           // account grid above.
                           Write(Html.cDisplayForView<DeleteVehicleVM, string>(m => m.DeletedVehicleVMList[i].UnitNbr, null, true));

#line default
#line hidden
            WriteLiteral("\r\n                            </td>\r\n                            <td>\r\n                                ");
#line 124 "/Views/Supplement/DeleteVehicleView.cshtml"
                           Write(Html.cDisplayForView<DeleteVehicleVM, string>(m => m.DeletedVehicleVMList[i].VIN, null, true));

#line default
#line hidden
            WriteLiteral("\r\n                            </td>\r\n                            <td>\r\n                                ");
#line 127 "/Views/Supplement/DeleteVehicleView.cshtml"
                           Write(Html.cDisplayForView<DeleteVehicleVM, string>(m => m.DeletedVehicleVMList[i].PlateNbr, null, true));

#line default
#line hidden
            WriteLiteral("\r\n                            </td>\r\n                            <td>\r\n                                ");
#line 130 "/Views/Supplement/DeleteVehicleView.cshtml"
                           // The plate-return cell passes Model.PlateReturnList with the row's
                           // flag; the other columns pass null.
                           Write(Html.cDisplayForView<DeleteVehicleVM, string>(m => m.DeletedVehicleVMList[i].PlateReturnFlag, Model.PlateReturnList, true));

#line default
#line hidden
            WriteLiteral("\r\n                            </td>\r\n                            <td>\r\n                                ");
#line 133 "/Views/Supplement/DeleteVehicleView.cshtml"
                           // Likewise, the plate-status cell passes Model.PlateStatusList with the
                           // row's PlateStatusFlag.
                           Write(Html.cDisplayForView<DeleteVehicleVM, string>(m => m.DeletedVehicleVMList[i].PlateStatusFlag, Model.PlateStatusList, true));

#line default
#line hidden
            WriteLiteral("\r\n                            </td>\r\n                            <td>\r\n                                ");
#line 136 "/Views/Supplement/DeleteVehicleView.cshtml"
                           // DeleteDate is the only column typed as a nullable DateTime, so the
                           // helper is called with DateTime? rather than string.
                           Write(Html.cDisplayForView<DeleteVehicleVM, System.DateTime?>(m => m.DeletedVehicleVMList[i].DeleteDate, null, true));

#line default
#line hidden
            WriteLiteral("\r\n                            </td>\r\n                            <td>\r\n                                ");
#line 139 "/Views/Supplement/DeleteVehicleView.cshtml"
                           Write(Html.cDisplayForView<DeleteVehicleVM, string>(m => m.DeletedVehicleVMList[i].Comment, null, true));

#line default
#line hidden
            WriteLiteral("\r\n                                ");
#line 140 "/Views/Supplement/DeleteVehicleView.cshtml"
                           // vehId and seqNbr go into hidden fields inside the comment cell, so
                           // each row posts its identifiers with the form without adding a visible
                           // column.
                           Write(Html.cHiddenFor<DeleteVehicleVM, string>(m => m.DeletedVehicleVMList[i].vehId));

#line default
#line hidden
            WriteLiteral("\r\n                                ");
#line 141 "/Views/Supplement/DeleteVehicleView.cshtml"
                           Write(Html.cHiddenFor<DeleteVehicleVM, string>(m => m.DeletedVehicleVMList[i].seqNbr));

#line default
#line hidden
            WriteLiteral("\r\n                            </td>\r\n                        </tr>\r\n");
#line 143 "/Views/Supplement/DeleteVehicleView.cshtml"
                    }

#line default
#line hidden
            WriteLiteral("                </tbody>\r\n            </table>\r\n        </div>\r\n        <div class=\"myTableButton\">\r\n            <div class=\"myTablecontent\">\r\n                <div>\r\n                    <div>\r\n                        ");
#line 149 "/Views/Supplement/DeleteVehicleView.cshtml"
                   // Proceed and Back are the last items inside the form; after them the using
                   // block ends and the form is closed.
                   Write(Html.cButton(Utility.Core.Util.Buttons.Proceed));

#line default
#line hidden
            WriteLiteral("\r\n                    </div>\r\n                    <div>\r\n                        ");
#line 152 "/Views/Supplement/DeleteVehicleView.cshtml"
                   Write(Html.cButton(Utility.Core.Util.Buttons.Back));

#line default
#line hidden
            WriteLiteral("\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n\r\n    </div>\r\n");
            }
            // The script comes after the table, so #dtlDeletedVehicles already exists when it
            // runs; it needs jQuery and the DataTables plugin on the page first. Paging, sorting,
            // filtering, length change and the info line are off, so all rows stay in model order
            // in one grid. The seven aoColumns width entries match the seven header cells one to
            // one, and a column added to the table needs an entry here too.
            WriteLiteral("<script type=\"text/javascript\">\r\n\r\n\r\n    $(\"#dtlDeletedVehicles\").dataTable({\r\n        \"bJQueryUI\": true,\r\n        \"sPaginationType\": \"full_numbers\",\r\n        \"bFilter\": false,\r\n        \"bLengthChange\": false,\r\n        \"bAutoWidth\": false,\r\n        \"bFilter\": false,\r\n        \"bServerSide\": false,\r\n        \"sPaginationType\": \"full_numbers\",\r\n        \"bPaginate\": false,\r\n        \"bInfo\": false,\r\n        \"bSort\": false,\r\n        \"oLanguage\": {\r\n            \"sZeroRecordss\": \"No records to display\"\r\n        },\r\n        \"aoColumns\": [\r\n            { \"sWidth\": \"20%\" },\r\n            { \"sWidth\": \"20%\" },\r\n            { \"sWidth\": \"10%\" },\r\n            {\r\n                \"sWidth\": \"10%\"\r\n            },\r\n            {\r\n                \"sWidth\": \"10%\"\r\n            },\r\n            {\r\n                \"sWidth\": \"20%\"\r\n            },\r\n            {\r\n                \"sWidth\": \"20%\"\r\n            },\r\n        ]\r\n\r\n    });\r\n    </script>");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked RazorInject are filled from dependency injection when the page is
        /// activated, before ExecuteAsync runs.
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
        /// <summary>
        /// Component is the helper that invokes the page header view component above.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Html is typed to DeleteVehicleVM, so the custom helpers take lambdas over the model and
        /// check the property types at compile time.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<DeleteVehicleVM> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
