/*
 * Renders the admin vehicle status report page as a search form bound to AdminReportSearchVM,
 * which posts to the ProcessRequest action of AdminController, and, when the model asks for it, a
 * results table that a DataTables script fills by POSTing to getGvVehicleStatus. The form and the
 * script are tied together through Html.IdFor: the script finds each input by the id the helper
 * gives it and sends its current value under a VehicleStatusGridRequest property name. Each grid
 * reply carries an isServerSide flag that decides whether later paging goes back to the server or
 * stays in the browser. The whole page is placed inside the shared IRP page layout.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Admin_VehicleStatus), @"mvc.1.0.view", @"/Views/Admin/Vehicle_Status.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    #line default
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Rendering;
    
    #line 1 "..\..\Views\Admin\VehicleStatus.cshtml"
    using IRPMvc.Core.Controllers;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Admin\VehicleStatus.cshtml"
    using IRPMvc.Core.Components.IRPPVPageHeader;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Admin\VehicleStatus.cshtml"
    using Utility.Core.Models;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Admin\VehicleStatus.cshtml"
    using Utility.Core.Util;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Admin\VehicleStatus.cshtml"
    using Utility.Core.Models.Admin;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Admin\VehicleStatus.cshtml"
    using Utility.Standard.Resources;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Admin\VehicleStatus.cshtml"
    using Utility.Standard.Util;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Admin\VehicleStatus.cshtml"
    using static Utility.Standard.Util.Constants;
    
    #line default
    #line hidden
    
    /// <summary>
    /// Registers this page class under the view path given here, so a request for that view is
    /// served by ExecuteAsync below.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute(@"Identifier", @"/Views/Admin/Vehicle_Status.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Admin_VehicleStatus : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Admin.AdminReportSearchVM>
    {
        /// <summary>
        /// Writes the page top to bottom in one pass: page settings, the search form with its
        /// inputs and buttons, the optional results table, controller-supplied script and finally
        /// the DataTables setup script.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
#line 27 "..\..\Views\Admin\VehicleStatus.cshtml"


#line default
#line hidden
#line 3 "..\..\Views\Admin\VehicleStatus.cshtml"
  
    // The browser title joins the report heading resource and the default application title with "
    // - ", so both parts change with the resource file.
    ViewBag.Title = AppResources.hdrvehicleStatsReport + " - " + AppResources.lblDefaultTitleIRP;
    // This page's output becomes the body of the shared IRP layout rather than a standalone
    // document.
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
    // The page records its own path in ViewBag so the layout and partials can see which view is
    // being shown.
    ViewBag.ViewPath = "~/Views/Admin/VehicleStatus.cshtml";

#line default
#line hidden
            WriteLiteral("\r\n");
            
            #line 8 "..\..\Views\Admin\VehicleStatus.cshtml"
     // Everything up to the closing brace of this using block is inside one form that posts to
     // ProcessRequest on AdminController; disposing the form at the end of the block writes the
     // closing form tag. The form id comes from DisplayPage.VehicleStatus and its name is "btn"
     // joined to the Search button name.
     using (Html.BeginForm("ProcessRequest", AdminController.ControllerName, FormMethod.Post, new { id = ControllerConstants.DisplayPage.VehicleStatus, name = "btn" + Buttons.Search }))
    {
        

#line default
#line hidden
            
            #line 10 "..\..\Views\Admin\VehicleStatus.cshtml"
   // Validation messages from a failed post are listed at the top of the form; the false argument
   // is passed on to the project's own helper.
   Write(Html.cValidationSummary(false));

#line default
#line hidden
            
            #line 11 "..\..\Views\Admin\VehicleStatus.cshtml"
   // The shared hidden fields are rendered inside the form, so they are posted together with the
   // search inputs.
   await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

#line default
#line hidden
            
            #line 12 "..\..\Views\Admin\VehicleStatus.cshtml"
   // The page header view component gets the AdminReports display page and a header model whose
   // detail text is the Reports label, so this page shares its header with the other admin
   // reports.
   Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.AdminReports, model = new PageHeaderModel { PageDetail = AppResources.lblReports } }));

#line default
#line hidden
            
            #line 12 "..\..\Views\Admin\VehicleStatus.cshtml"
                                                                                                                                                                  

#line default
#line hidden
            
            #line 13 "..\..\Views\Admin\VehicleStatus.cshtml"
   // The anti-forgery token sits inside the form so that each post to ProcessRequest carries it.
   Write(Html.AntiForgeryToken());

#line default
#line hidden
            WriteLiteral(@"    <div class=""mainDiv"">
        <div class=""wrapper wrapper-content animated fadeInUp"">
            <div class=""box-wrapper"">
                <div class=""box-title"">
                    <h4>");
            
            #line 18 "..\..\Views\Admin\VehicleStatus.cshtml"
                   Write(AppResources.hdrReports);

#line default
#line hidden
            WriteLiteral(@"</h4>
                </div>
                <div class=""box-content"">
                    <div class=""row"">
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
            
            #line 23 "..\..\Views\Admin\VehicleStatus.cshtml"
                           // The type argument int? must match the AccountNO property type,
                           // otherwise the lambda does not compile; the label text comes from
                           // resources instead of the property name.
                           Write(Html.cLabelFor<AdminReportSearchVM, int?>(m => m.AccountNO, AppResources.lblAccountNo));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
            
            #line 25 "..\..\Views\Admin\VehicleStatus.cshtml"
                           // Binding the text box to AccountNO gives it the id that the grid
                           // script later finds through Html.IdFor, so these two places must stay
                           // on the same property.
                           Write(Html.cTextBoxFor<AdminReportSearchVM,int?>(m => m.AccountNO));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
            
            #line 30 "..\..\Views\Admin\VehicleStatus.cshtml"
                           // FleetNo, FleetExpYear, FleetExpMonth and SupNo are all short?, which
                           // is why these helpers take short? as their second type argument.
                           Write(Html.cLabelFor<AdminReportSearchVM, short?>(m => m.FleetNo, AppResources.lblFleetNo));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
            
            #line 32 "..\..\Views\Admin\VehicleStatus.cshtml"
                           // The fleet number box is read back by the grid script through the id
                           // Html.IdFor gives FleetNo.
                           Write(Html.cTextBoxFor<AdminReportSearchVM, short?>(m => m.FleetNo));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
            
            #line 37 "..\..\Views\Admin\VehicleStatus.cshtml"
                           // Year and month are two separate short? inputs rather than one date
                           // field, and the grid script sends each one separately.
                           Write(Html.cLabelFor<AdminReportSearchVM, short?>(m => m.FleetExpYear, AppResources.lblFleetExpirationYear));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
            
            #line 39 "..\..\Views\Admin\VehicleStatus.cshtml"
                           // The expiration year box is read by the script through the id of
                           // FleetExpYear.
                           Write(Html.cTextBoxFor<AdminReportSearchVM, short?>(m => m.FleetExpYear));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
            
            #line 44 "..\..\Views\Admin\VehicleStatus.cshtml"
                           // The label for the expiration month uses its own resource text.
                           Write(Html.cLabelFor<AdminReportSearchVM, short?>(m => m.FleetExpMonth, AppResources.lblFleetExpirationMonth));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
            
            #line 46 "..\..\Views\Admin\VehicleStatus.cshtml"
                           // The expiration month box is read by the script through the id of
                           // FleetExpMonth.
                           Write(Html.cTextBoxFor<AdminReportSearchVM, short?>(m => m.FleetExpMonth));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
            
            #line 51 "..\..\Views\Admin\VehicleStatus.cshtml"
                           // The supplement number input binds to SupNo, but the grid script sends
                           // its value under the SupplementNo name of VehicleStatusGridRequest.
                           Write(Html.cLabelFor<AdminReportSearchVM, short?>(m => m.SupNo, AppResources.lblSupplementNo));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
            
            #line 53 "..\..\Views\Admin\VehicleStatus.cshtml"
                           // The script reads this box through the id of SupNo.
                           Write(Html.cTextBoxFor<AdminReportSearchVM, short?>(m => m.SupNo));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-box labelCheckBox"">
                                <div class=""elreria-checkboxes__item"">
                                    ");
            
            #line 58 "..\..\Views\Admin\VehicleStatus.cshtml"
                               // The extra attributes give the checkbox the class and aria-label
                               // that the styled checkbox markup around it uses.
                               Write(Html.cCheckBoxFor<AdminReportSearchVM>(m => m.chkForAllVeh, new Dictionary<string, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));

#line default
#line hidden
            WriteLiteral("\r\n                                    ");
            
            #line 59 "..\..\Views\Admin\VehicleStatus.cshtml"
                               // The label targets the same bool property, so it is tied to the
                               // checkbox and gets the matching label class.
                               Write(Html.cLabelFor<AdminReportSearchVM, bool>(m => m.chkForAllVeh, AppResources.lblchkForAllVeh, new Dictionary<string, object> { { "class", "elreria-checkboxes__label" } }));

#line default
#line hidden
            WriteLiteral(@"
                                </div>
                            </div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
            
            #line 64 "..\..\Views\Admin\VehicleStatus.cshtml"
                           // The type argument string matches ElecDevType, which the dropdown
                           // below binds to.
                           Write(Html.cLabelFor<AdminReportSearchVM,string>(m => m.ElecDevType, AppResources.lblElectronicDeliveryType));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
            
            #line 66 "..\..\Views\Admin\VehicleStatus.cshtml"
                           // The options come from Model.ElecDevTypeList, so the controller has to
                           // fill that list before it renders this view.
                           Write(Html.cDropDownListFor<AdminReportSearchVM,string>(m => m.ElecDevType, Model.ElecDevTypeList));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                        </div>
                    </div>
                </div>
            </div>
        </div>
        <div class=""bottom-button middleButton"">
            <ul>
                <li>");
            
            #line 75 "..\..\Views\Admin\VehicleStatus.cshtml"
               // Search, Reset and Cancel are each written by the same helper and are told apart
               // only by their Buttons value.
               Write(Html.cButton(Buttons.Search));

#line default
#line hidden
            WriteLiteral("</li>\r\n                <li>");
            
            #line 76 "..\..\Views\Admin\VehicleStatus.cshtml"
               Write(Html.cButton(Buttons.Reset));

#line default
#line hidden
            WriteLiteral("</li>\r\n                <li>");
            
            #line 77 "..\..\Views\Admin\VehicleStatus.cshtml"
               Write(Html.cButton(Buttons.Cancel));

#line default
#line hidden
            WriteLiteral("</li>\r\n                <li>");
            
            #line 78 "..\..\Views\Admin\VehicleStatus.cshtml"
               // The help button also gets the AdministrativeReports help module, so it opens help
               // for admin reports in general rather than for this page only.
               Write(Html.cButton(Buttons.Help,HelpModule.AdministrativeReports));

#line default
#line hidden
            WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n");
            
            #line 81 "..\..\Views\Admin\VehicleStatus.cshtml"
         // The results table is written only when the model sets isDisplayGrid; otherwise the page
         // shows just the search form.
         if (Model.isDisplayGrid) { 

#line default
#line hidden
            // The table body is left empty here; DataTables fills it with rows from the AJAX
            // reply.
            WriteLiteral(@"            <div class=""wrapper wrapper-content animated fadeInUp"">
                <div class=""box-wrapper"">
                    <div class=""box-content"">
                        <table id=""gvVehicleStatus"" class=""table dataTable table-bordered"">
                            <thead>
                                <tr>
                                    <th><span class=""visually-hidden"">Blank Heading</span></th>
                                    <th>");
            
            #line 87 "..\..\Views\Admin\VehicleStatus.cshtml"
                                   // The nine header cells must stay in the same order as the nine
                                   // aoColumns entries in the script, because DataTables matches
                                   // them by position: the first cell is the hidden-text heading
                                   // over the select links, then account, fleet, year, month,
                                   // fleet type, supplement number, type and status.
                                   Write(AppResources.lblAccountNo);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                    <th>");
            
            #line 88 "..\..\Views\Admin\VehicleStatus.cshtml"
                                   Write(AppResources.lblFleetNo);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                    <th>");
            
            #line 89 "..\..\Views\Admin\VehicleStatus.cshtml"
                                   Write(AppResources.lblFleetExpirationYear);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                    <th>");
            
            #line 90 "..\..\Views\Admin\VehicleStatus.cshtml"
                                   Write(AppResources.lblFleetExpirationMonth);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                    <th>");
            
            #line 91 "..\..\Views\Admin\VehicleStatus.cshtml"
                                   Write(AppResources.lblFleetType);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                    <th>");
            
            #line 92 "..\..\Views\Admin\VehicleStatus.cshtml"
                                   Write(AppResources.lblSupplementNo);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                    <th>");
            
            #line 93 "..\..\Views\Admin\VehicleStatus.cshtml"
                                   Write(AppResources.lblSupplementType);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                    <th>");
            
            #line 94 "..\..\Views\Admin\VehicleStatus.cshtml"
                                   Write(AppResources.lblSupplementStatus);

#line default
#line hidden
            WriteLiteral(@"</th>
                                </tr>
                            </thead>
                            <tbody></tbody>
                        </table>
                    </div>
                </div>
            </div>
");
            
            #line 102 "..\..\Views\Admin\VehicleStatus.cshtml"
        }

#line default
#line hidden
            // This closes the mainDiv wrapper opened after the anti-forgery token.
            WriteLiteral("    </div>\r\n");
            
            #line 104 "..\..\Views\Admin\VehicleStatus.cshtml"
          
        // A controller can leave script markup in ViewBag.JavaScript; when it is set, it is
        // written inside the form after the main content.
        if (ViewBag.JavaScript != null)
        {
            
            #line 104 "..\..\Views\Admin\VehicleStatus.cshtml"
                 // Html.Raw writes the value without HTML encoding, so any script tags in it reach
                 // the browser as markup.
                 Write(Html.Raw(ViewBag.JavaScript));

#line default
#line hidden
            
            #line 104 "..\..\Views\Admin\VehicleStatus.cshtml"
                                                    
        }
    

#line default
#line hidden
            // An empty container for a modal that other script can fill.
            WriteLiteral("    <div id=\"divInquiryModal\"></div>\r\n");
            
            #line 107 "..\..\Views\Admin\VehicleStatus.cshtml"
    }

#line default
#line hidden
            // The grid has no jQuery UI styling, no search box and no page-size picker, so its
            // page length is fixed by the block size written just below.
            WriteLiteral("\r\n<script type=\"text/javascript\">\r\n    $(\'#gvVehicleStatus\').DataTable(\r\n        {\r\n            \"bJQueryUI\": false,\r\n            \"bFilter\": false,\r\n            \"bLengthChange\": false,\r\n            \"aLengthMenu\": [");
            
            #line 113 "..\..\Views\Admin\VehicleStatus.cshtml"
                       // The block size is the only entry in the page-length menu.
                       Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
            WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
            
            #line 114 "..\..\Views\Admin\VehicleStatus.cshtml"
                               // The block size is written inside Number(...) so DataTables gets a
                               // numeric page length.
                               Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
            // With bServerSide true, DataTables asks '../getGvVehicleStatus' (resolved against the
            // current page URL) for each draw and, before any user sort, orders by column 1, the
            // account number, because column 0 cannot be sorted. The custom fnServerData sends the
            // request as a POST and stores the jqXHR in oSettings so fnDrawCallback can read the
            // JSON reply later.
            WriteLiteral(@"),
            ""bServerSide"": true,
            ""sPaginationType"": ""full_numbers"",
            ""aaSorting"": [[1, ""asc""]],
            ""sAjaxSource"": '../getGvVehicleStatus',
            ""fnServerData"": function (sSource, aoData, fnCallback, oSettings) {
                oSettings.jqXHR = $.ajax({
                    ""type"": ""POST"",
                    ""url"": sSource,
                    ""data"": aoData,
                    ""success"": function (data, success, json) {
                        fnCallback(data);
                        if (data.isServerSide == false) {
                            var pageno = (oSettings._iDisplayStart / """);
            
            #line 125 "..\..\Views\Admin\VehicleStatus.cshtml"
                                                 // The block size is written between quotes, and
                                                 // JavaScript's division turns it into a number. For
                                                 // a block size of 10 and a display start of 20,
                                                 // pageno is 2, the zero-based third page;
                                                 // draw(false) then redraws that page without jumping
                                                 // back to the first one.
                                                 Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
            // fnCallback runs first and triggers a draw, so fnDrawCallback has already applied the
            // reply's isServerSide flag before this branch reselects the page. Any AJAX failure is
            // shown in an alert with the two error arguments turned to strings.
            WriteLiteral("\");\r\n                            $(\'#gvVehicleStatus\').DataTable().page(pageno).draw(false);\r\n                        }\r\n                    },\r\n                    \"error\": function (error1, error2) {\r\n                        alert(\"Error Type:\" + error1.toString() + \"\\n\" + \"Error Details:\" + error2.toString());\r\n                    }\r\n                });\r\n            },\r\n            \"fnServerParams\": function (aoData) {\r\n                var accountNo = \"#");
            
            #line 134 "..\..\Views\Admin\VehicleStatus.cshtml"
                          // Each selector is "#" plus the id Html.IdFor gives a model property, so
                          // renaming a property keeps the script and the inputs in step.
                          Write(Html.IdFor(m => m.AccountNO));

#line default
#line hidden
            WriteLiteral("\";\r\n                var fleetNo = \"#");
            
            #line 135 "..\..\Views\Admin\VehicleStatus.cshtml"
                          Write(Html.IdFor(m => m.FleetNo));

#line default
#line hidden
            WriteLiteral("\";\r\n                var fleetExpYear = \"#");
            
            #line 136 "..\..\Views\Admin\VehicleStatus.cshtml"
                              Write(Html.IdFor(m => m.FleetExpYear));

#line default
#line hidden
            WriteLiteral("\";\r\n                var fleetExpMonth = \"#");
            
            #line 137 "..\..\Views\Admin\VehicleStatus.cshtml"
                               Write(Html.IdFor(m => m.FleetExpMonth));

#line default
#line hidden
            WriteLiteral("\";\r\n                var supplementNo = \"#");
            
            #line 138 "..\..\Views\Admin\VehicleStatus.cshtml"
                             Write(Html.IdFor(m => m.SupNo));

#line default
#line hidden
            WriteLiteral("\";\r\n                var fleetType = \"#");
            
            #line 139 "..\..\Views\Admin\VehicleStatus.cshtml"
                            // FltType, SupplementType and SuppStatus are found the same way,
                            // through the ids that Html.IdFor gives them.
                            Write(Html.IdFor(m => m.FltType));

#line default
#line hidden
            WriteLiteral("\";\r\n                var supplementType = \"#");
            
            #line 140 "..\..\Views\Admin\VehicleStatus.cshtml"
                                Write(Html.IdFor(m => m.SupplementType));

#line default
#line hidden
            WriteLiteral("\";\r\n                var supplementStatus = \"#");
            
            #line 141 "..\..\Views\Admin\VehicleStatus.cshtml"
                                  Write(Html.IdFor(m => m.SuppStatus));

#line default
#line hidden
            WriteLiteral("\";\r\n\r\n                aoData.push({ \"name\": \"");
            
            #line 143 "..\..\Views\Admin\VehicleStatus.cshtml"
                                 // The posted parameter names are taken with nameof from
                                 // VehicleStatusGridRequest, so they match the property names that
                                 // the request model will bind on the server.
                                 Write(nameof(VehicleStatusGridRequest.AccountNo));

#line default
#line hidden
            WriteLiteral("\", \"value\": $(accountNo).val() },\r\n                            { \"name\": \"");
            
            #line 144 "..\..\Views\Admin\VehicleStatus.cshtml"
                                 Write(nameof(VehicleStatusGridRequest.FleetNo));

#line default
#line hidden
            WriteLiteral("\", \"value\": $(fleetNo).val() },\r\n                            { \"name\": \"");
            
            #line 145 "..\..\Views\Admin\VehicleStatus.cshtml"
                                 Write(nameof(VehicleStatusGridRequest.FleetExpYear));

#line default
#line hidden
            WriteLiteral("\", \"value\": $(fleetExpYear).val() },\r\n                            { \"name\": \"");
            
            #line 146 "..\..\Views\Admin\VehicleStatus.cshtml"
                                 Write(nameof(VehicleStatusGridRequest.FleetExpMonth));

#line default
#line hidden
            WriteLiteral("\", \"value\": $(fleetExpMonth).val() },\r\n                            { \"name\": \"");
            
            #line 147 "..\..\Views\Admin\VehicleStatus.cshtml"
                                 Write(nameof(VehicleStatusGridRequest.SupplementNo));

#line default
#line hidden
            WriteLiteral("\", \"value\": $(supplementNo).val() },\r\n                            { \"name\": \"");
            
            #line 148 "..\..\Views\Admin\VehicleStatus.cshtml"
                                 // Here the screen property FltType is sent as CMVFleetType, just
                                 // as SuppStatus below is sent as SupplementStatus; the names on
                                 // the form and on the request type differ.
                                 Write(nameof(VehicleStatusGridRequest.CMVFleetType));

#line default
#line hidden
            WriteLiteral("\", \"value\": $(fleetType).val() },\r\n                            { \"name\": \"");
            
            #line 149 "..\..\Views\Admin\VehicleStatus.cshtml"
                                 Write(nameof(VehicleStatusGridRequest.SupplementType));

#line default
#line hidden
            WriteLiteral("\", \"value\": $(supplementType).val() },\r\n                            { \"name\": \"");
            
            #line 150 "..\..\Views\Admin\VehicleStatus.cshtml"
                                 Write(nameof(VehicleStatusGridRequest.SupplementStatus));

#line default
#line hidden
            // After each draw, the server-side mode is set from the last reply's isServerSide, so
            // a reply with false keeps later paging and sorting in the browser over the rows
            // already loaded. This reads oSettings.jqXHR, which fnServerData stores, so that
            // assignment has to stay in place.
            WriteLiteral("\", \"value\": $(supplementStatus).val() }\r\n                    );\r\n            },\r\n            \"fnDrawCallback\": function (oSettings) {\r\n                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;\r\n            },\r\n            \"aoColumns\": [\r\n                {\r\n                    \"sName\": \"ACCOUNT_NBR\",\r\n                    \"bSearchable\": false,\r\n                    \"bSortable\": false,\r\n                    \"mRender\": function (data, type, full) {\r\n                        return \"");
            
            #line 165 "..\..\Views\Admin\VehicleStatus.cshtml"
                           // The column is neither searchable nor sortable and shows a select link
                           // in place of the account value. The text passed as the fourth argument
                           // closes the surrounding JavaScript string, adds element 9 of the row
                           // array and reopens the string, so each row's value is placed into the
                           // link markup in the browser.
                           Write(Html.cGridButton(Buttons.GridSelect,"gvVehicleStatus",0,"\"+ full[9]+\"",AppResources.btnSelect,ButtonType.Link));

#line default
#line hidden
            // The supplement number column passes the row's own value at index 6, which is the
            // SUP_NBR data, to paddLeft with 3 and '0' before showing it; all other data columns
            // show their raw values, aligned to the left.
            WriteLiteral(@""";
                    },

                },
                {
                    ""sName"": ""ACCOUNT_NBR"",
                    ""sClass"": ""leftAlign""
                },
                {
                    ""sName"": ""FL_NBR"",
                    ""sClass"": ""leftAlign""
                },
                {
                    ""sName"": ""FL_EXP_CCYY"",
                    ""sClass"": ""leftAlign""
                },
                {
                    ""sName"": ""FL_EXP_MM"",
                    ""sClass"": ""leftAlign""
                },
                {
                    ""sName"": ""FL_CARRIER_TYPE_IND"",
                    ""sClass"": ""leftAlign""
                },
                {
                    ""sName"": ""SUP_NBR"",
                    ""sClass"": ""leftAlign"",
                    ""mRender"": function (data, type, full) {
                        return paddLeft(3, full[6], '0');
                    },
                },
                {
                    ""sName"": ""SUP_TYPE_IND"",
    ");
            // The last two column definitions complete the nine that match the header cells, and
            // the script tag closes the setup, which runs as soon as the browser parses it.
            WriteLiteral(@"                ""sClass"": ""leftAlign""
                },
                {
                    ""sName"": ""SUP_STAT_IND"",
                    ""sClass"": ""leftAlign""
                }
            ]
        });
</script>



");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The view engine fills each RazorInject property when it activates the page, before
        /// ExecuteAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        /// <summary>
        /// Component is the helper that runs the page header view component inside the form.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Html is typed to AdminReportSearchVM, which is what lets the lambdas in the label, input
        /// and IdFor calls be checked against the model at compile time.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Admin.AdminReportSearchVM> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
