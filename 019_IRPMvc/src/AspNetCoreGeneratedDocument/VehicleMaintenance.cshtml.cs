/*
 * Renders the vehicle maintenance search page for a VehicleDetailsVM: a search form posted to the
 * VEHICLE controller's ProcessRequest action, a bar of action buttons, hidden fields that echo the
 * model's search values and, when the model asks for it, a results grid beside a tree panel. The
 * browser fills the grid through a server-side DataTables request. That request reads its filters
 * from the hidden fields, not the visible inputs, so the grid reflects the last submitted search.
 * When a result holds exactly one row, or a row's tree icon is clicked, a tree view loads beside
 * the grid. A row's view icon opens details in a modal whose Done button calls saveVehMaintenance,
 * which rebinds the grid and reloads the page when the save reports no error.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Vehicle_VehicleMaintenance), @"mvc.1.0.view", @"/Views/Vehicle/vehicleMaintenanceView.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    /// <summary>
    /// The Identifier metadata ties this class to its view path, so the Razor view engine can find
    /// it by that path. CreateNewOnMetadataUpdate makes hot reload produce a new type instead of
    /// patching this one in place.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Vehicle/vehicleMaintenanceView.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Vehicle_VehicleMaintenance : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Vehicle.VehicleDetailsVM>
    {
        #line hidden
        /// <summary>
        /// Writes the whole page in document order into the response: layout settings first, then
        /// the form with its inputs and buttons, the optional grid, and finally the script block.
        /// Awaited calls (partials and the view component) run inline at their place in this order.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {



            this.WriteLiteral("\r\n\r\n\r\n\r\n\r\n\r\n");

            this.WriteLiteral("\r\n");

            
            #line 8 "Views\Vehicle\VehicleMaintenance.cshtml"
  
    // The browser title joins a fixed prefix with the shared default-title resource.
    ViewBag.Title = "Vehicle Maintenance - " + @Utility.Standard.Resources.AppResources.lblDefaultTitleIRP;
    // Setting Layout makes everything this method writes become the body that the inquiry base
    // layout wraps.
    Layout = "~/Views/Shared/_BaseLayoutForInquiry.cshtml";
    ViewBag.ViewPath = "~/Views/Vehicle/VehicleMaintenance.cshtml";

            
            #line default
            #line hidden

            this.WriteLiteral("\r\n");

            
            #line 13 "Views\Vehicle\VehicleMaintenance.cshtml"
 // The using block keeps the form open until its closing brace near the end of the body. All
 // inputs, buttons and hidden fields written before then are posted with it. The anonymous object
 // turns into HTML attributes: a DisplayPage attribute and an id built as "btn" followed by the
 // search button's constant, the same constant the Search button below is created from.
 using (Html.BeginForm("ProcessRequest", "VEHICLE", FormMethod.Post, new { DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.VehicleMaintenanceSearch, @id = "btn" + Utility.Core.Util.Buttons.VehMaintSearch }))

            {

                
            #line default
            #line hidden
                
            #line 15 "Views\Vehicle\VehicleMaintenance.cshtml"
           // Renders the shared hidden-field partial inside the form, so those fields travel with
           // every post from this page.
           await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

            
            #line default
            #line hidden
                
            #line 16 "Views\Vehicle\VehicleMaintenance.cshtml"
      // Writes the validation summary at the top of the form, where model-state errors from a
      // failed post appear.
      Write(Utility.Core.Util.CelticGenericHtmlHelper.cValidationSummary(Html));

            
            #line default
            #line hidden
            this.WriteLiteral("    ");

            
            #line 17 "Views\Vehicle\VehicleMaintenance.cshtml"
// The page header comes from a view component located by its ComponentName constant. It is given
// the VehicleMaintenance display page, while the form's DisplayPage attribute above uses
// VehicleMaintenanceSearch. The header model carries the vehicle admin detail and the maintenance
// heading resources.
Write(await Component.InvokeAsync(IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName, new { DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.VehicleMaintenance, model = new Utility.Core.Models.PageHeaderModel { PageDetail = Utility.Standard.Resources.AppResources.lblvehicleadmin, EntFun = Utility.Standard.Resources.AppResources.hdrVehicleMaintenance } }));

            
            #line default
            #line hidden
            // These containers open the search box. The matching closing tags are written after
            // the conditional fleet-type field, so any field added to the search row has to go
            // before that point.
            this.WriteLiteral("    <div class=\"mainDiv\">\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\">\r\n                    <h4>");

            
            #line 22 "Views\Vehicle\VehicleMaintenance.cshtml"
                   Write(Utility.Standard.Resources.AppResources.hdrVehicleSearch);

            
            #line default
            #line hidden
            this.WriteLiteral("</h4>\r\n                </div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");

            
            #line 28 "Views\Vehicle\VehicleMaintenance.cshtml"
                           // Each search field is a pair: a label from cLabelFor with an explicit
                           // resource text, then an input bound to the same model property. Both
                           // take the same expression, so the label and the input stay tied to one
                           // field name.
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.AccountNo, Utility.Standard.Resources.AppResources.lblAccountNo));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");

            
            #line 31 "Views\Vehicle\VehicleMaintenance.cshtml"
                           // Binding the text box to AccountNo means the posted value comes back
                           // under that property name when ProcessRequest binds the model.
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.AccountNo));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");

            
            #line 35 "Views\Vehicle\VehicleMaintenance.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetNo, Utility.Standard.Resources.AppResources.lblFleetNo));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");

            
            #line 38 "Views\Vehicle\VehicleMaintenance.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetNo));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");

            
            #line 42 "Views\Vehicle\VehicleMaintenance.cshtml"
                           // The expiration-year field is labelled with the fleet expiration year
                           // resource, although it is bound to ExpirationYear.
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.ExpirationYear, Utility.Standard.Resources.AppResources.lblFleetExpirationYear));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");

            
            #line 45 "Views\Vehicle\VehicleMaintenance.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.ExpirationYear));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");

            
            #line 49 "Views\Vehicle\VehicleMaintenance.cshtml"
                           // Plate, VIN, permit and unit inputs bind to the Copy-prefixed
                           // properties. The hidden fields further down echo the same properties,
                           // so the grid filters by whatever these inputs held when the form was
                           // last submitted.
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.CopyPlateNo, Utility.Standard.Resources.AppResources.lblPlateNo));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");

            
            #line 52 "Views\Vehicle\VehicleMaintenance.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.CopyPlateNo));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");

            
            #line 56 "Views\Vehicle\VehicleMaintenance.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.CopyVIN, Utility.Standard.Resources.AppResources.lblVin));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");

            
            #line 59 "Views\Vehicle\VehicleMaintenance.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.CopyVIN));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");

            
            #line 63 "Views\Vehicle\VehicleMaintenance.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.CopyPermitno, Utility.Standard.Resources.AppResources.lblPermitNo));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");

            
            #line 66 "Views\Vehicle\VehicleMaintenance.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.CopyPermitno));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");

            
            #line 70 "Views\Vehicle\VehicleMaintenance.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.CopyUnitNo, Utility.Standard.Resources.AppResources.lblUnitNo));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");

            
            #line 73 "Views\Vehicle\VehicleMaintenance.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.CopyUnitNo));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");

            
            #line 77 "Views\Vehicle\VehicleMaintenance.cshtml"
                           // Vehicle status is chosen from a drop-down rather than typed, so its
                           // posted value is always one of the codes in CdTblVehicleStatus.
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.vehStatus, Utility.Standard.Resources.AppResources.lblLCSVehicleStatus));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");

            
            #line 80 "Views\Vehicle\VehicleMaintenance.cshtml"
                           // DropDownListFor marks as selected the option whose value matches
                           // vehStatus. The list itself comes from Model.CdTblVehicleStatus, which
                           // must be filled before this view renders.
                           Write(Html.DropDownListFor(m => m.vehStatus, Model.CdTblVehicleStatus));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");

            
            #line 83 "Views\Vehicle\VehicleMaintenance.cshtml"
                        
                         // The fleet-type drop-down is rendered only when the jurisdiction is not
                         // Canadian. Its CMVFleetTypeHDF hidden field below is written in either
                         // case, so the grid request always sends a CMVFleetType parameter, which
                         // may be empty.
                         if (!Utility.Standard.Util.Constants.IsCanadianJurisdiction)
                        { 
                        
            
            #line default
            #line hidden
            this.WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");

            
            #line 86 "Views\Vehicle\VehicleMaintenance.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.CMVFleetType, Utility.Standard.Resources.AppResources.lblFleetType));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");

            
            #line 89 "Views\Vehicle\VehicleMaintenance.cshtml"
                           // Options come from Model.CdTblCMVFleetType, and the selection follows
                           // CMVFleetType.
                           Write(Html.DropDownListFor(m => m.CMVFleetType, Model.CdTblCMVFleetType));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");

            
            #line 92 "Views\Vehicle\VehicleMaintenance.cshtml"
                        } 
                    
            
            #line default
            #line hidden
            // Closes the search box and opens the button bar. All four buttons sit inside the
            // form.
            this.WriteLiteral("                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div class=\"bottom-button middleButton\">\r\n            <ul>\r\n                <li>");

            
            #line 98 "Views\Vehicle\VehicleMaintenance.cshtml"
               // Search is created from the same Buttons constant used for the form id, which
               // keeps the two in step.
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.VehMaintSearch));

            
            #line default
            #line hidden
            this.WriteLiteral("</li>\r\n                <li>");

            
            #line 99 "Views\Vehicle\VehicleMaintenance.cshtml"
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.VehMaintAdd));

            
            #line default
            #line hidden
            this.WriteLiteral("</li>\r\n                <li>");

            
            #line 100 "Views\Vehicle\VehicleMaintenance.cshtml"
               // The Transaction button is built from its own Buttons constant, like Search and
               // Add. cButton receives only the helper and that constant.
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.VehMaintTransaction));

            
            #line default
            #line hidden
            this.WriteLiteral("</li>\r\n                <li>");

            
            #line 101 "Views\Vehicle\VehicleMaintenance.cshtml"
               // The help button also receives the vehicle maintenance help module, and only this
               // button is given one.
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.VehMaintHelp, Utility.Core.Util.HelpModule.CLS_VehicleMaintenance));

            
            #line default
            #line hidden
            this.WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n        ");

            
            #line 104 "Views\Vehicle\VehicleMaintenance.cshtml"
   // These hidden fields hold the model's values as they stood when the page was rendered.
   // fnServerParams reads each of them by the id that Html.Id gives for the same name, so renaming
   // a field here means renaming it in the script too.
   Write(Utility.Core.Util.CelticGenericHtmlHelper.cHidden(Html, "AccountNoHDF", Model.AccountNo));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n        ");

            
            #line 105 "Views\Vehicle\VehicleMaintenance.cshtml"
   Write(Utility.Core.Util.CelticGenericHtmlHelper.cHidden(Html, "FleetNoHDF", Model.FleetNo));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n        ");

            
            #line 106 "Views\Vehicle\VehicleMaintenance.cshtml"
   Write(Utility.Core.Util.CelticGenericHtmlHelper.cHidden(Html, "FleetExpYearHDF", Model.ExpirationYear));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n        ");

            
            #line 107 "Views\Vehicle\VehicleMaintenance.cshtml"
   Write(Utility.Core.Util.CelticGenericHtmlHelper.cHidden(Html, "VINHDF", Model.CopyVIN));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n        ");

            
            #line 108 "Views\Vehicle\VehicleMaintenance.cshtml"
   Write(Utility.Core.Util.CelticGenericHtmlHelper.cHidden(Html, "PlateNoHDF", Model.CopyPlateNo));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n        ");

            
            #line 109 "Views\Vehicle\VehicleMaintenance.cshtml"
   Write(Utility.Core.Util.CelticGenericHtmlHelper.cHidden(Html, "UnitNoHDF", Model.CopyUnitNo));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n        ");

            
            #line 110 "Views\Vehicle\VehicleMaintenance.cshtml"
   // TitleHDF echoes VehDtlTitleNo, a value with no visible search input on this page. It is sent
   // to the grid request as Title.
   Write(Utility.Core.Util.CelticGenericHtmlHelper.cHidden(Html, "TitleHDF", Model.VehDtlTitleNo));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n        ");

            
            #line 111 "Views\Vehicle\VehicleMaintenance.cshtml"
   // VehicleStatusHDF echoes vehStatus after the post, so a status picked in the drop-down and
   // submitted also filters the grid.
   Write(Utility.Core.Util.CelticGenericHtmlHelper.cHidden(Html, "VehicleStatusHDF", Model.vehStatus));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n        ");

            
            #line 112 "Views\Vehicle\VehicleMaintenance.cshtml"
   Write(Utility.Core.Util.CelticGenericHtmlHelper.cHidden(Html, "PermitNoHDF", Model.CopyPermitno));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n        ");

            
            #line 113 "Views\Vehicle\VehicleMaintenance.cshtml"
   Write(Utility.Core.Util.CelticGenericHtmlHelper.cHidden(Html, "CMVFleetTypeHDF", Model.CMVFleetType));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");

            
            #line 114 "Views\Vehicle\VehicleMaintenance.cshtml"
         // The grid, tree panel and fleet-format help partial are written only when IsDisplayGrid
         // is true. The script block comes after the form and outside this branch, so it is
         // written on every render.
         if (Model.IsDisplayGrid)
        {

            
            #line default
            #line hidden
            // The tree header starts hidden and is made visible by showTreeView. Below it,
            // TreeView takes 25% and the grid 75% at first. The grid's success handler and
            // showTreeView later change these widths.
            this.WriteLiteral(@"            <div class=""wrapper wrapper-content animated fadeInUp"">
                <div class=""box-wrapper"">
                    <div class=""box-content"">
                        <div>
                            <h4 style=""visibility:hidden;"" id=""pinHeader"">
                                ");

            
            #line 120 "Views\Vehicle\VehicleMaintenance.cshtml"
                           Write(Utility.Standard.Resources.AppResources.lblTree);

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                            </h4>\r\n                            <a id=\"imgShow\" href=\"javascript:void(0)\"");

            // The title attribute is written piece by piece: the lblPin resource is passed as a
            // non-literal value, so it is HTML-encoded before being written.
            this.BeginWriteAttribute("title", " title=\"", 7686, "\"", 7714, 1);

            
            #line 121 "Views\Vehicle\VehicleMaintenance.cshtml"
WriteAttributeValue("", 7694, Utility.Standard.Resources.AppResources.lblPin, 7694, 20, false);

            
            #line default
            #line hidden
            this.EndWriteAttribute();
            // The pin link starts hidden and not displayed and calls ShowGridTree(true).
            // showTreeView checks this link's visibility to decide whether to hand the layout to
            // ShowGridTree or set the widths itself.
            this.WriteLiteral(" class=\"text-muted\" onclick=\"ShowGridTree(true);\" style=\"visibility:hidden;float:left;display:none;\"><i class=\"fa fa-thumb-tack fa-rotate-90 ShowHideTree\"></i><span class=\"visually-hidden\">TreePin</span></a>\r\n                            <a id=\"imgHide\" href=\"javascript:void(0)\"");

            this.BeginWriteAttribute("title", " title=\"", 7993, "\"", 8023, 1);

            
            #line 122 "Views\Vehicle\VehicleMaintenance.cshtml"
WriteAttributeValue("", 8001, Utility.Standard.Resources.AppResources.lblUnpin, 8001, 22, false);

            
            #line default
            #line hidden
            this.EndWriteAttribute();
            // The unpin link calls ShowGridTree(false). showTreeView makes it visible and
            // displayed inline. The table header that follows defines 13 columns, indexes 0 to 12,
            // which the aoColumnDefs in bindgrid must match one for one.
            this.WriteLiteral(@" class=""text-muted"" onclick=""ShowGridTree(false);"" style=""visibility:hidden;float:left;display:none;""><i class=""fa fa-thumb-tack ShowHideTree""></i><span class=""visually-hidden"">TreeUnPin</span></a>
                          
                            <div style=""clear:both""></div>
                            <div id=""MainInqPnl"" style=""width:100%;"">
                                <div id=""TreeView"" style=""float:left; width:25%;"">
                                </div>
                                <div id=""rightGridDiv"" style=""float:right; width:75%;"">
                                    <table class=""table dataTable table-bordered"" id=""VehMaintenanceGrid"">
                                        <thead>
                                            <tr>
                                                <th><span class=""visually-hidden"">Blank Heading</span></th>
                                                <th>");

            
            #line 133 "Views\Vehicle\VehicleMaintenance.cshtml"
                                               // Column 1, account number, is the primary initial
                                               // sort key (descending) in aaSorting.
                                               Write(Utility.Standard.Resources.AppResources.lblAccountNo);

            
            #line default
            #line hidden
            this.WriteLiteral("</th>\r\n                                                <th>");

            
            #line 134 "Views\Vehicle\VehicleMaintenance.cshtml"
                                               Write(Utility.Standard.Resources.AppResources.lblFleetNo);

            
            #line default
            #line hidden
            // The fleet-type column, index 3, starts hidden through data-visible="false". Columns
            // 8 and 9 are hidden the same way.
            this.WriteLiteral("</th>\r\n                                                <th  data-visible=\"false\">\r\n                                                    ");

            
            #line 136 "Views\Vehicle\VehicleMaintenance.cshtml"
                                               Write(Utility.Standard.Resources.AppResources.lblFleetType);

            
            #line default
            #line hidden
            // The help icon shows and hides its tooltip by the element id ToolTipsFleetType on
            // mouse over and mouse out.
            this.WriteLiteral(@"
                                                    <div class=""inline"">
                                                        <span><i class=""fa fa-question-circle fa-customX text"" title=""Fleet Type Format Help"" href=""javascript:void(0);"" onmouseout=""HideTooltip(event, 'ToolTipsFleetType');"" onmouseover=""    ShowTooltip(event, 'ToolTipsFleetType', 1, 1);""></i></span>
                                                    </div>
                                                </th>
                                                <th>");

            
            #line 140 "Views\Vehicle\VehicleMaintenance.cshtml"
                                               // Column 4, fleet expiration, is the second sort key
                                               // (descending), and column 2, fleet number, is the
                                               // third (ascending).
                                               Write(Utility.Standard.Resources.AppResources.lblFleetExpMMYYYY);

            
            #line default
            #line hidden
            this.WriteLiteral("</th>\r\n                                                <th>");

            
            #line 141 "Views\Vehicle\VehicleMaintenance.cshtml"
                                               Write(Utility.Standard.Resources.AppResources.lblVin);

            
            #line default
            #line hidden
            this.WriteLiteral("</th>\r\n                                                <th>");

            
            #line 142 "Views\Vehicle\VehicleMaintenance.cshtml"
                                               Write(Utility.Standard.Resources.AppResources.lblPlateNo);

            
            #line default
            #line hidden
            this.WriteLiteral("</th>\r\n                                                <th>");

            
            #line 143 "Views\Vehicle\VehicleMaintenance.cshtml"
                                               Write(Utility.Standard.Resources.AppResources.lblUnitNo);

            
            #line default
            #line hidden
            this.WriteLiteral("</th>\r\n                                                <th data-visible =\"false\">");

            
            #line 144 "Views\Vehicle\VehicleMaintenance.cshtml"
                                                        Write(Utility.Standard.Resources.AppResources.lblUSDotNo);

            
            #line default
            #line hidden
            this.WriteLiteral("</th>\r\n                                                <th data-visible=\"false\">");

            
            #line 145 "Views\Vehicle\VehicleMaintenance.cshtml"
                                                        Write(Utility.Standard.Resources.AppResources.lblMcsipLevel);

            
            #line default
            #line hidden
            this.WriteLiteral("</th>\r\n                                                <th>");

            
            #line 146 "Views\Vehicle\VehicleMaintenance.cshtml"
                                               Write(Utility.Standard.Resources.AppResources.lblStatus);

            
            #line default
            #line hidden
            this.WriteLiteral("</th>\r\n                                                <th>");

            
            #line 147 "Views\Vehicle\VehicleMaintenance.cshtml"
                                               Write(Utility.Standard.Resources.AppResources.lblPermitNo);

            
            #line default
            #line hidden
            this.WriteLiteral("</th>\r\n                                                <th>");

            
            #line 148 "Views\Vehicle\VehicleMaintenance.cshtml"
                                               Write(Utility.Standard.Resources.AppResources.lblLCSVehicleStatus);

            
            #line default
            #line hidden
            // The body is left empty: rows arrive only through the DataTables server-side request
            // in bindgrid.
            this.WriteLiteral("</th>\r\n                                            </tr>\r\n                                        </thead>\r\n                                        <tbody></tbody>\r\n                                    </table>\r\n                                </div>\r\n                                \r\n");

            this.WriteLiteral("                            </div>\r\n                        </div>\r\n                        <div class=\"inq-spacer\" role=\"presentation\" aria-hidden=\"true\"></div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n");

            
            #line 163 "Views\Vehicle\VehicleMaintenance.cshtml"
            // The fleet format help partial is rendered only with the grid, after its containers
            // are closed.
            await Html.RenderPartialAsync("_FleetFormatHelpPV");

            
            #line 164 "Views\Vehicle\VehicleMaintenance.cshtml"
        }

            
            #line default
            #line hidden
            // divInquiryModal is the container each row's View link names when it opens the
            // details modal. saveVehMaintenance later clears and destroys the dialog built there.
            this.WriteLiteral("    </div>\r\n    <div id=\"divInquiryModal\"></div>\r\n");

            
            #line 167 "Views\Vehicle\VehicleMaintenance.cshtml"
}

            
            #line default
            #line hidden

            // bindgrid runs once the document is ready and again after every save. bDestroy lets
            // each call tear down and rebuild the existing table. Filtering and page-length
            // changes are turned off, so the only filters are the hidden-field values sent in
            // fnServerParams.
            this.WriteLiteral(@"
<script type=""text/javascript"">
    $(document).ready(function () {
        bindgrid();
    });
    function bindgrid() {
        $(""#VehMaintenanceGrid"").dataTable({
            ""bJQueryUI"": false,
            ""sPaginationType"": ""full_numbers"",
            ""bFilter"": false,
            ""bLengthChange"": false,
            ""aLengthMenu"": [");

            
            #line 179 "Views\Vehicle\VehicleMaintenance.cshtml"
                       // The length menu holds the single BLOCK_SIZE value, and the same setting
                       // is used for the page length and for the page arithmetic in the success
                       // handler.
                       Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

            
            #line default
            #line hidden
            this.WriteLiteral("],\r\n            \"iDisplayLength\": Number(");

            
            #line 180 "Views\Vehicle\VehicleMaintenance.cshtml"
                               // Number() turns the written setting into a numeric page length, so
                               // the grid requests BLOCK_SIZE rows per page.
                               Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

            
            #line default
            #line hidden
            // The request is a POST to a path relative to the current page. fnServerData replaces
            // the default ajax call so it can keep the jqXHR on oSettings, which fnDrawCallback
            // reads. fnCallback draws the rows before the row count is checked. Exactly one row
            // loads its tree from ValueForTree; any other count hides the tree and widens the grid
            // to 100%.
            this.WriteLiteral(@"),
            ""bAutoWidth"": false,
            ""bServerSide"": true,
            ""bDestroy"": true,
            ""sServerMethod"": ""POST"",
            ""sAjaxSource"": '../getVehicleListForMaintenance',
            ""aaSorting"": [[1, ""desc""], [4, ""desc""], [2, ""asc""]],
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
                            $(""#divTreeHeader"").css(""display"", ""none"");
                            $(""#TreeView"").css(""display"", ""none"");
                            $(""#rightGridDiv"").css({ width: '100%', float: 'right' });
    ");

            // When the server answers with isServerSide false, fnDrawCallback has already switched
            // the table to client-side processing. The table is then moved to the page that
            // matches the current start row.
            this.WriteLiteral("                    }\r\n                        if (data.isServerSide == false) {\r\n                            var pageno = (oSettings._iDisplayStart / \"");

            
            #line 199 "Views\Vehicle\VehicleMaintenance.cshtml"
                                                 // The start row is divided by BLOCK_SIZE, written
                                                 // here inside quotes. JavaScript converts the quoted
                                                 // value back to a number for the division. For
                                                 // example, with a start of 20 and a block size of
                                                 // 10, pageno is 2, and page(2) shows the third page
                                                 // because pages count from 0.
                                                 Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

            
            #line default
            #line hidden
            // An AJAX failure is only alerted: the table keeps its previous rows. fnServerParams
            // then adds the search filters to every grid request.
            this.WriteLiteral("\");\r\n                            $(\'#VehMaintenanceGrid\').DataTable().page(pageno).draw(false);\r\n                        }\r\n                    },\r\n                    \"error\": function (error1, error2) {\r\n                        alert(\'Error :\' + error1 + error2);\r\n                    }\r\n                });\r\n            },\r\n            \"fnServerParams\": function (aoData) {\r\n                var accountNo = \"#");

            
            #line 208 "Views\Vehicle\VehicleMaintenance.cshtml"
                           // Html.Id returns the id attribute the helper gives the AccountNoHDF
                           // field, so the selector matches the hidden field written above even if
                           // the helper changes the name.
                           Write(Html.Id("AccountNoHDF"));

            
            #line default
            #line hidden
            this.WriteLiteral("\";\r\n                var flNo = \"#");

            
            #line 209 "Views\Vehicle\VehicleMaintenance.cshtml"
                      Write(Html.Id("FleetNoHDF"));

            
            #line default
            #line hidden
            this.WriteLiteral("\";\r\n                var flExpYr = \"#");

            
            #line 210 "Views\Vehicle\VehicleMaintenance.cshtml"
                         Write(Html.Id("FleetExpYearHDF"));

            
            #line default
            #line hidden
            this.WriteLiteral("\";\r\n                var vin = \"#");

            
            #line 211 "Views\Vehicle\VehicleMaintenance.cshtml"
                     Write(Html.Id("VINHDF"));

            
            #line default
            #line hidden
            this.WriteLiteral("\";\r\n                var plateNo = \"#");

            
            #line 212 "Views\Vehicle\VehicleMaintenance.cshtml"
                        Write(Html.Id("PlateNoHDF"));

            
            #line default
            #line hidden
            this.WriteLiteral("\";\r\n                var untNo = \"#");

            
            #line 213 "Views\Vehicle\VehicleMaintenance.cshtml"
                       Write(Html.Id("UnitNoHDF"));

            
            #line default
            #line hidden
            this.WriteLiteral("\";\r\n                var titleNo = \"#");

            
            #line 214 "Views\Vehicle\VehicleMaintenance.cshtml"
                        Write(Html.Id("TitleHDF"));

            
            #line default
            #line hidden
            this.WriteLiteral("\";\r\n                var vehStatus = \"#");

            
            #line 215 "Views\Vehicle\VehicleMaintenance.cshtml"
                            Write(Html.Id("VehicleStatusHDF"));

            
            #line default
            #line hidden
            this.WriteLiteral("\";\r\n                var permitno = \"#");

            
            #line 216 "Views\Vehicle\VehicleMaintenance.cshtml"
                          Write(Html.Id("PermitNoHDF"));

            
            #line default
            #line hidden
            this.WriteLiteral("\";\r\n                var cmvFleetType = \"#");

            
            #line 217 "Views\Vehicle\VehicleMaintenance.cshtml"
                               Write(Html.Id("CMVFleetTypeHDF"));

            
            #line default
            #line hidden
            this.WriteLiteral("\";\r\n\r\n                aoData.push({ \"name\": \"");

            
            #line 219 "Views\Vehicle\VehicleMaintenance.cshtml"
                    // The parameter names are written as fixed strings and must match the names
                    // the getVehicleListForMaintenance action reads. Each value comes from a
                    // hidden field, so an empty field sends an empty string.
                    Write("AccountNo");

            
            #line default
            #line hidden
            this.WriteLiteral("\", \"value\": $(accountNo).val() },\r\n                  { \"name\": \"");

            
            #line 220 "Views\Vehicle\VehicleMaintenance.cshtml"
           Write("FleetNo");

            
            #line default
            #line hidden
            this.WriteLiteral("\", \"value\": $(flNo).val() },\r\n                    { \"name\": \"");

            
            #line 221 "Views\Vehicle\VehicleMaintenance.cshtml"
           Write("FleetExpYear");

            
            #line default
            #line hidden
            this.WriteLiteral("\", \"value\": $(flExpYr).val() },\r\n                    { \"name\": \"");

            
            #line 222 "Views\Vehicle\VehicleMaintenance.cshtml"
           Write("VIN");

            
            #line default
            #line hidden
            this.WriteLiteral("\", \"value\": $(vin).val() },\r\n                    { \"name\": \"");

            
            #line 223 "Views\Vehicle\VehicleMaintenance.cshtml"
           Write("PlateNo");

            
            #line default
            #line hidden
            this.WriteLiteral("\", \"value\": $(plateNo).val() },\r\n                    { \"name\": \"");

            
            #line 224 "Views\Vehicle\VehicleMaintenance.cshtml"
           Write("UnitNo");

            
            #line default
            #line hidden
            this.WriteLiteral("\", \"value\": $(untNo).val() },\r\n                    { \"name\": \"");

            
            #line 225 "Views\Vehicle\VehicleMaintenance.cshtml"
           Write("Title");

            
            #line default
            #line hidden
            this.WriteLiteral("\", \"value\": $(titleNo).val() },\r\n                    { \"name\": \"");

            
            #line 226 "Views\Vehicle\VehicleMaintenance.cshtml"
           Write("VehicleStatus");

            
            #line default
            #line hidden
            this.WriteLiteral("\", \"value\": $(vehStatus).val() },\r\n                    { \"name\": \"");

            
            #line 227 "Views\Vehicle\VehicleMaintenance.cshtml"
           Write("PermitNo");

            
            #line default
            #line hidden
            this.WriteLiteral("\", \"value\": $(permitno).val() },\r\n                    { \"name\": \"");

            
            #line 228 "Views\Vehicle\VehicleMaintenance.cshtml"
           Write("CMVFleetType");

            
            #line default
            #line hidden
            // After each draw, the table's server-side flag is copied from isServerSide in the
            // JSON response of the request that was just made. The server therefore decides
            // whether later sorts and page changes go back to it or stay in the browser.
            this.WriteLiteral("\", \"value\": $(cmvFleetType).val() }\r\n                    );\r\n            },\r\n            \"fnDrawCallback\": function (oSettings) {\r\n                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;\r\n            },\r\n            \"aoColumnDefs\":\r\n            [\r\n                {\r\n                    \"aTargets\": [0],\r\n                    \"sType\": \"string\",\r\n                    \"bSearchable\": false,\r\n                    \"bSortable\": false,\r\n                    \"sName\": \"");

            
            #line 238 "Views\Vehicle\VehicleMaintenance.cshtml"
                       // Column 0 is the action column: it cannot be sorted or searched, and its
                       // cells are replaced by the tree and view buttons built in mRender.
                       Write("ACCOUNT_NBR");

            
            #line default
            #line hidden
            // Both buttons use full[13], the fourteenth element of each row array sent by the
            // server. Every row therefore needs at least 14 values, one more than the 13 visible
            // columns. The tree button passes that value to showTreeView. The view button opens
            // VehicleView with it as the id in divInquiryModal, and its Done callback saves.
            this.WriteLiteral("\",\r\n                    \"sWidth\": \"0.50%\",\r\n                    \"sClass\": \"text-leftAlignment\",\r\n                    \"mRender\": function (data, type, full) {\r\n                        return \'<div class=\"text-nowrap\"><a title=\"Tree\" class=\"btn btn-sm btn-outline btn-success grid-icon\" href=\"javascript:showTreeView(\\\'\' + full[13] + \'\\\')\"><i class=\"fa fa-sitemap\"><span class=\"hide\">sitemap</span></i></a><a title=\"View\" class=\"btn btn-sm btn-outline btn-success grid-icon\" href=\"VehicleView?id=\' + full[13] + \'\" onclick=\\\"return openViewInModal(event,$(this).attr(\\\'href\\\'), \\\'Vehicle Details \\\', \\\'divInquiryModal\\\',{Done: function () {saveVehMaintenance();}}, true, false);\\\"><i class=\"fa fa-eye\"><span class=\"hide\">Eye</span></i></a></div>\';\r\n                    }\r\n                },\r\n                {\r\n                    \"aTargets\": [1],\r\n                    \"sName\": \"");

            
            #line 245 "Views\Vehicle\VehicleMaintenance.cshtml"
                       // Each sName is the column name DataTables sends with server-side requests.
                       // The server can use it to map sort requests on a column index to a data
                       // field, so these names must match what that action expects.
                       Write("ACCOUNT_NBR");

            
            #line default
            #line hidden
            this.WriteLiteral("\",\r\n                    \"sClass\": \"text-leftAlignment\"\r\n                },\r\n                {\r\n                    \"aTargets\": [2],\r\n                    \"sName\": \"");

            
            #line 250 "Views\Vehicle\VehicleMaintenance.cshtml"
                       Write("FL_NBR");

            
            #line default
            #line hidden
            this.WriteLiteral("\",\r\n                    \"sClass\": \"text-leftAlignment\"\r\n                },\r\n                {\r\n                    \"aTargets\": [3],\r\n                    \"sName\": \"");

            
            #line 255 "Views\Vehicle\VehicleMaintenance.cshtml"
                       Write("CMV_FL_TYPE");

            
            #line default
            #line hidden
            this.WriteLiteral(@""",
                    ""sClass"": ""text-leftAlignment""
                },
                //{
                //    ""aTargets"": [4],
                //    ""sName"": ""FL_EXP_MM"",
                //    ""sClass"": ""text-leftAlignment""
                //},
                {
                    ""aTargets"": [4],
                    ""sName"": """);

            
            #line 262 "Views\Vehicle\VehicleMaintenance.cshtml"
                       // Column 4's sName is FL_EXP_CCYY, so the second initial sort key in
                       // aaSorting sorts on that field.
                       Write("FL_EXP_CCYY");

            
            #line default
            #line hidden
            this.WriteLiteral("\",\r\n                    \"sClass\": \"text-leftAlignment\"\r\n                },\r\n                 {\r\n                     \"aTargets\": [5],\r\n                     \"sName\": \"");

            
            #line 267 "Views\Vehicle\VehicleMaintenance.cshtml"
                          Write("VIN_ID");

            
            #line default
            #line hidden
            this.WriteLiteral("\",\r\n                     \"sClass\": \"text-leftAlignment\"\r\n                 },\r\n                 {\r\n                     \"aTargets\": [6],\r\n                     \"sName\": \"");

            
            #line 272 "Views\Vehicle\VehicleMaintenance.cshtml"
                          Write("PLATE_NBR");

            
            #line default
            #line hidden
            this.WriteLiteral("\",\r\n                     \"sClass\": \"text-leftAlignment\"\r\n                 },\r\n                 {\r\n                     \"aTargets\": [7],\r\n                     \"sName\": \"");

            
            #line 277 "Views\Vehicle\VehicleMaintenance.cshtml"
                          Write("UNIT_NBR");

            
            #line default
            #line hidden
            this.WriteLiteral("\",\r\n                     \"sClass\": \"text-leftAlignment\"\r\n                 },\r\n                {\r\n                    \"aTargets\": [8],\r\n                    \"sName\": \"");

            
            #line 282 "Views\Vehicle\VehicleMaintenance.cshtml"
                       Write("USDOT_NBR");

            
            #line default
            #line hidden
            this.WriteLiteral("\",\r\n                    \"sClass\": \"text-leftAlignment\"\r\n                },\r\n                {\r\n                    \"aTargets\": [9],\r\n                    \"sName\": \"");

            
            #line 287 "Views\Vehicle\VehicleMaintenance.cshtml"
                       Write("VEH_STATUS_IND");

            
            #line default
            #line hidden
            this.WriteLiteral(@""",
                    ""sClass"": ""text-leftAlignment""
                    },
                    {
                        ""aTargets"": [10],
                        ""sName"": """);

            
            #line 291 "Views\Vehicle\VehicleMaintenance.cshtml"
                               Write("VEH_STATUS_IND");

            
            #line default
            #line hidden
            this.WriteLiteral("\",\r\n                        \"sClass\": \"text-leftAlignment\"\r\n                    },\r\n\r\n                 {\r\n                     \"aTargets\": [11],\r\n                     \"sName\": \"");

            
            #line 296 "Views\Vehicle\VehicleMaintenance.cshtml"
                          // Column 11 is named TITLE_NBR, while its header cell shows the
                          // permit-number label.
                          Write("TITLE_NBR");

            
            #line default
            #line hidden
            this.WriteLiteral(@""",
                     ""sClass"": ""text-leftAlignment"",
");
            this.WriteLiteral(@"                    },
                    {
                        ""aTargets"": [12],
                        ""sName"": """);

            
            #line 301 "Views\Vehicle\VehicleMaintenance.cshtml"
                              // Column 12, the last, carries the LCS vehicle status and ends the
                              // list of column definitions.
                              Write("LCS_VEHICLE_STATUS");

            
            #line default
            #line hidden
            // showTreeView posts the row's value to the tree endpoint and fills TreeView with the
            // returned HTML when the call succeeds. The layout changes that follow run at once and
            // do not wait for that response. If the pin link is visible, ShowGridTree(true)
            // handles the layout. If not, the grid shrinks to 72% and the tree and its header are
            // shown inline. In both cases the unpin link and the tree heading are then revealed.
            this.WriteLiteral(@""",
                        ""sClass"": ""text-leftAlignment"",
                    }
            ]
        });


    }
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
            $(""#divTreeHeader"").css(""display"", ""inline"");
            $(""#TreeView"").css(""display"", ""inline"");
        }
        $(""#imgHide"").css({ visibility: ""visible"", display: ""inline"" });
        $(""#pinHea");

            
            #line default
            #line hidden
            // saveVehMaintenance runs as the modal's Done callback. It applies required-field
            // validation to LcsPlateStatus first, then reads the selected records from the field
            // that Html.Id gives for SelectedRecordsHDF, along with the selected registration
            // status, plate status and plate number. The elements with ids RegStatus,
            // LcsPlateStatus and PlatNo must be in the document when Done is clicked.
            this.WriteLiteral("der\").css({ visibility: \"visible\" });\r\n    }\r\n    function saveVehMaintenance() {\r\n        setRequiredFieldValidation(\"#LcsPlateStatus\");\r\n        var vehInfo = $(\"#");

            
            #line 347 "Views\Vehicle\VehicleMaintenance.cshtml"
                   Write(Html.Id("SelectedRecordsHDF"));

            
            #line default
            #line hidden
            // The validation summary is reset before posting, so only errors from this save are
            // shown. The four values are joined into a single args string, separated by the
            // character with code 128, so the server has to split on that character in the same
            // order: records, registration status, plate status, plate number. A value that
            // contains that character would shift the fields.
            this.WriteLiteral("\").val();\r\n        var regStatus = $(\"#RegStatus option:selected\").val();\r\n        var LcsPlateStatus = $(\"#LcsPlateStatus option:selected\").val();\r\n        var PlateNo = $(\"#PlatNo\").val();\r\n        debugger;\r\n        //var vehVerificationDate = $(\"#VehicleVerificationDate\").val();\r\n\r\n        var vehVerificationDate = \"\";\r\n        resetValidationSummary();\r\n        $.ajax({\r\n            \"type\": \"POST\",\r\n            \"url\": \"../SaveVehicleMaintenance\",\r\n            \"data\": { args: vehInfo + String.fromCharCode(128) + regStatus + String.fromCharCode(128) + LcsPlateStatus + String.fromCharCode(128) + PlateNo  },\r\n            \"success\": function (resultdata, d) {\r\n                if (resultdata.isError == false) {\r\n                    $(\'#divInquiryModal\').find(\'#contentMsg\').remove();\r\n                    $(\"#divInquiryModal\").dialog(\'destroy\');\r\n                    $(\'.master\').css(\'overflow\', \'\');\r\n                    $(\'[tempFocus=\"tempFocus\"]\').focus();\r\n                    $(\'[tempFocus=\"tempFocus\"]\').remov");

            // The grid is rebound and any errors are shown whatever `isError` says. The page then
            // reloads only when `isError` is false, so a failed save keeps the modal open. `resultdata.errors`
            // must always be an array, even when empty, because `.length` is read from it.
            this.WriteLiteral(@"eAttr('tempFocus');
                }
                bindgrid();

                if (resultdata.errors.length > 0) {
                    displayAjaxErrorMessages(resultdata.errors);
                }
                if (resultdata.isError == false) {
                    location.reload();
                }

            },
            ""error"": function (error1, error2) {
                alert(error1);
            }
        });

    }
</script>");

        }
        #pragma warning restore 1998
        #nullable restore
        /// <summary>
        /// Each property marked RazorInject is filled from the request's service container when the
        /// page is activated, before ExecuteAsync runs. The private setters keep view code from
        /// reassigning these properties.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public global::Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public global::GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        #nullable disable
        #nullable restore
        /// <summary>
        /// Url and Component are injected in the same way. Component is the helper that resolves
        /// the page header view component by name in ExecuteAsync.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        #nullable disable
        #nullable restore
        /// <summary>
        /// Html is the helper typed to VehicleDetailsVM that every label, text box, drop-down,
        /// hidden field and Html.Id call in ExecuteAsync goes through.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute] public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Vehicle.VehicleDetailsVM> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
