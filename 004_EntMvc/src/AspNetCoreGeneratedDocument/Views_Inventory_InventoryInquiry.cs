/*
 * Renders the inventory inquiry search page for an InventoryVM as a single POST form holding the
 * search criteria, the action buttons, up to five result tables and the script that drives them.
 * Which criteria fields appear, and which result table appears, is decided while the page renders,
 * from Model.SelectedApplicationType and the model's IsDisplayInquiryGrid* flags, so changing the
 * dropdown only changes the page after a new render. The model's criteria values are copied into
 * hidden hdf* inputs, and each grid's fnServerParams reads those inputs (and, for the IRP and OPA
 * grids, the live application type select) and posts them with every paging request to that grid's
 * own Fill endpoint. Each response's isServerSide flag is then copied back into the grid settings
 * in fnDrawCallback, which decides whether the next page is fetched from the server. The script
 * that sets up all five grids is written on every render, whichever table was rendered.
 */
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Inventory_InventoryInquiry), @"mvc.1.0.view", @"/Views/Inventory/InventoryInquiry.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using Utility.Core.MVC.Components.PVPageHeader;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using EntMvc.Core.Controllers;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Utility.Core.Models;
    using Utility.Core.Util;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;

    /// <summary>
    /// The Identifier metadata ties this class to the same view path named in the assembly
    /// attribute, and the class derives from RazorPage&lt;InventoryVM&gt;, so Model, ViewBag and
    /// the typed Html helper below all work against InventoryVM. CreateNewOnMetadataUpdate makes a
    /// hot-reload edit produce a new type instead of patching this one in place.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Inventory/InventoryInquiry.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Inventory_InventoryInquiry : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Inventory.InventoryVM>
    {
        /// <summary>
        /// Writes the whole page in document order: each WriteLiteral and Write appends to the
        /// output at the point it runs, and the awaited partial and view component write their
        /// markup at their own position. Moving a call therefore moves its markup, and all the
        /// criteria and grid branches read the same Model values, so the form and the tables always
        /// agree on the selected application type for one render.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Leading blank lines of the page body; they carry no markup and only change
            // whitespace in the output.
            WriteLiteral("\r\n\r\n\r\n\r\n\r\n\r\n");

            // ViewBag is shared with the layout for this request, so the title built here from a
            // fixed prefix and the enterprise title resource is available to the layout chosen on
            // the next line when it renders around this page.
            ViewBag.Title = "Inventory Inquiry - " + AppResources.lblDefaultTitleEnterprise;
            // Everything this method writes becomes the body of this shared inquiry layout rather
            // than a standalone document, so scripts and styles this page relies on, such as
            // jQuery and the DataTables plugin used below, have to come from that layout or from
            // the partials.
            Layout = "~/Views/Shared/_BaseLayoutForInquiry.cshtml";
            // Stores a path string in ViewBag, where the layout and partials rendered for the same
            // request can read it; nothing later in this method reads it back.
            ViewBag.ViewPath = "~/views/Inventory/InventoryInquiry.cshtml";

            // Opens a POST form to the ProcessRequest action of the inventory controller, with the
            // inquiry page code as a route value and antiforgery set to true so a token input is
            // emitted. The form id is "btn" plus the submit button's name. The using block
            // disposes the form after the closing script tag, so the criteria, buttons, tables and
            // script all sit inside this one form element.
            using (Html.BeginForm("ProcessRequest", InventoryController.ControllerName, new { page = ControllerConstants.DisplayPage.INVENTORY_INQUIRY }, FormMethod.Post, true, new { id = "btn" + Buttons.btnSubmit }))
            {
                // Rendered first inside the form so that whatever hidden inputs the shared partial
                // writes are posted along with the search criteria.
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
                // Placed above the page header so model-state errors from the last post appear at
                // the top of the form; the second argument is passed straight to the helper.
                Write(CelticGenericHtmlHelper.cValidationSummary(Html, false));
                // The header view component is looked up by its ComponentName and receives the
                // same INVENTORY_INQUIRY page code as the form's route value, plus a header model
                // with the inventory title and the inquiry function label.
                Write(await Component.InvokeAsync(PVPageHeaderViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.INVENTORY_INQUIRY, model = new PageHeaderModel { PageDetail = AppResources.hdrInventory, EntFun = AppResources.hdrInvInquiry } }));
                // This div is never displayed; it exists only to hold the hidden hdf* inputs that
                // the grid script reads when it builds each paging request.
                WriteLiteral("    <div id=\"divAllSelectValue\" style=\"display:none;\">\r\n        ");
                // The hdf-prefixed names are what the grid script's
                // input[name='hdf…'][type='hidden'] selectors match, so renaming one means
                // changing every selector that reads it. AccountNbr is sent by the IRP, IFTA, trip
                // permit and OPA grids.
                Write(Html.Hidden("hdfAccountNbr", Model.AccountNbr));
                WriteLiteral("\r\n        ");
                // FleetNbr is sent by the IRP, IFTA and OPA grids; for OPA the same property is
                // labelled as a license number in the criteria section.
                Write(Html.Hidden("hdfFleetNbr", Model.FleetNbr));
                WriteLiteral("\r\n        ");
                // FleetExpYear is sent by the IRP and OPA grids.
                Write(Html.Hidden("hdfFleetExpYear", Model.FleetExpYear));
                WriteLiteral("\r\n        ");
                // SupNbr is sent by the IRP, IFTA and OPA grids.
                Write(Html.Hidden("hdfSupNbr", Model.SupNbr));
                WriteLiteral("\r\n        ");
                // Vin is sent only by the IRP grid.
                Write(Html.Hidden("hdfVin", Model.Vin));
                WriteLiteral("\r\n        ");
                // SelectedInventoryType is sent by all five grids, under the request name
                // SelectedInvetoryType, so the receiving actions have to bind that exact spelling.
                Write(Html.Hidden("hdfSelectedInventoryType", Model.SelectedInventoryType));
                WriteLiteral("\r\n        ");
                // ProdCntrlNbr is sent by all five grids, and its textbox is the one criteria
                // field shown for every application type.
                Write(Html.Hidden("hdfProdCntrlNbr", Model.ProdCntrlNbr));
                WriteLiteral("\r\n        ");
                // LicenseYear is sent only by the IFTA grid, although the OPA criteria section
                // also shows a LicenseYear textbox.
                Write(Html.Hidden("hdfLicenseYear", Model.LicenseYear));
                WriteLiteral("\r\n        ");
                // FleetExpMonth is sent only by the IRP grid.
                Write(Html.Hidden("hdfFleetExpMonth", Model.FleetExpMonth));
                WriteLiteral("\r\n        ");
                // UserId is written here whether or not the UserId textbox is shown, so the IRP,
                // IFTA, trip permit and OPA grids send it even when the jurisdiction check below
                // hides the field.
                Write(Html.Hidden("hdfUserId", Model.UserId));
                WriteLiteral("\r\n    </div>\r\n");
                // Opens the page's main container and the search box; the box title comes from the
                // search label resource.
                WriteLiteral("\t<div class=\"mainDiv\">\r\n\t\t<div class=\"wrapper wrapper-content animated fadeInUp\">\r\n\t\t\t<div class=\"box-wrapper\">\r\n\t\t\t\t<div class=\"box-title\"><h4>");
                Write(AppResources.lblSearch);
                WriteLiteral("</h4></div>\r\n\t\t\t\t<div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                // Label for the application type dropdown; this property drives every branch below
                // that picks the criteria fields and the result table.
                Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.SelectedApplicationType, AppResources.lblApplicationType));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                // The onChange attribute calls applicationTypeChange, which is defined at the end
                // of the script block and runs only when the user changes the selection, so its
                // later definition is not a problem. Changing the selection is the only way the
                // criteria fields can change, because they are chosen while the page renders.
                Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.SelectedApplicationType, Model.ApplicationTypes, new Dictionary<string, object> { { "onChange", "applicationTypeChange(event, this);" }, {"class",  "cancel"}}));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                // Label for the inventory type dropdown.
                Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.SelectedInventoryType, AppResources.lblInventoryType));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                // Unlike the application type, this dropdown has no change handler, so changing it
                // alters nothing until the form is posted.
                Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.SelectedInventoryType, Model.InventoryTypes));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                // Label for the product control number, shown for every application type.
                Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.ProdCntrlNbr, AppResources.lblProdCntlNo));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                // ProdCntrlNbr's textbox; its current model value also reaches the grids through
                // the hidden hdfProdCntrlNbr input.
                Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.ProdCntrlNbr));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");

                // Depends on the configured base jurisdiction, not on the model, and is compared
                // through StringUtil.equalsIgnoreCase against "MO"; only then is a UserId textbox
                // shown. The hidden hdfUserId input above is written in every case.
                if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "MO"))
                {
                    // Opens the UserId column wrapper, using the same responsive column classes as
                    // every other criteria field.
                    WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    // Label for the UserId criteria field.
                    Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.UserId, AppResources.lblUserId));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    // UserId's textbox.
                    Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.UserId));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
                }

                // Uses ==, which is an ordinal, case-sensitive string comparison and is false for
                // a null type, so "irp" in lower case would match none of these == branches. The
                // same IRP or INTRASTATE test gates the IRP result grid further down, so this
                // field set and that grid always appear together when IsDisplayInquiryGrid is
                // true.
                if (Model.SelectedApplicationType == "IRP" || Model.SelectedApplicationType == Utility.Standard.Util.Constants.CMV_FLEET_TYPES.INTRASTATE)
                {
                    // The IRP and intrastate field set is AccountNbr, FleetNbr, SupNbr, Vin,
                    // FleetExpYear and FleetExpMonth, the same six model values the IRP grid posts
                    // from the hidden inputs.
                    WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    // Label for the account number.
                    Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.AccountNbr, AppResources.lblAccountNo));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    // AccountNbr's textbox.
                    Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.AccountNbr));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    // Label for the fleet number.
                    Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetNbr, AppResources.lblFleetNo));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    // FleetNbr's textbox.
                    Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetNbr));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    // Label for the supplement number.
                    Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.SupNbr, AppResources.lblSupplementNo));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    // SupNbr's textbox.
                    Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.SupNbr));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    // Label for the VIN.
                    Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.Vin, AppResources.lblVin));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    // Vin's textbox; VIN appears only in this branch and is sent only by the IRP
                    // grid.
                    Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.Vin));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    // Label for the fleet expiration year.
                    Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetExpYear, AppResources.lblFleetExpirationYear));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    // FleetExpYear's textbox.
                    Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetExpYear));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    // Label for the fleet expiration month.
                    Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetExpMonth, AppResources.lblFleetExpirationMonth));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    // Only this textbox gets an extra val-label-text attribute carrying the fleet
                    // expiration month label text; every other textbox is written without extra
                    // attributes.
                    Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetExpMonth, new Dictionary<string, object> { {"val-label-text", AppResources.lblFleetExpirationMonth } }));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
                }
                else if (Model.SelectedApplicationType == "IFTA")
                {
                    // The IFTA branch is also chosen with a case-sensitive ==, and its field set
                    // is AccountNbr, FleetNbr, LicenseYear and SupNbr, matching the hidden inputs
                    // the IFTA grid posts apart from the shared type, control number and user
                    // fields.
                    WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    // Label for the account number in the IFTA branch.
                    Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.AccountNbr, AppResources.lblAccountNo));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    // AccountNbr's textbox.
                    Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.AccountNbr));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    // Label for the fleet number.
                    Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetNbr, AppResources.lblFleetNo));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    // FleetNbr's textbox.
                    Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetNbr));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    // Label for the license year.
                    Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.LicenseYear, AppResources.lblLicenseYear));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    // LicenseYear's textbox; this branch and the OPA branch are the only places it
                    // appears.
                    Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.LicenseYear));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
                    // A second literal write immediately after the previous one; the two simply
                    // concatenate, so the supplement column follows the license year column with
                    // no gap.
                    WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    // Label for the supplement number.
                    Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.SupNbr, AppResources.lblSupplementNo));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    // SupNbr's textbox.
                    Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.SupNbr));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
                }
                else if (StringUtil.equalsIgnoreCase(Model.SelectedApplicationType, "OPA"))
                {
                    // OPA is matched through StringUtil.equalsIgnoreCase rather than ==, unlike
                    // the IRP and IFTA branches above.
                    WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    // Label for the account number in the OPA branch.
                    Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.AccountNbr, AppResources.lblAccountNo));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    // AccountNbr's textbox.
                    Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.AccountNbr));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    // The FleetNbr property is reused here under the license number label, so its
                    // value still travels through hdfFleetNbr and fills the FL_NBR column that the
                    // OPA grid heads as a license number.
                    Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetNbr, AppResources.lblLicenseNo));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    // FleetNbr's textbox, shown under the license number label.
                    Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetNbr));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    // Label for the license year.
                    Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.LicenseYear, AppResources.lblLicenseYear));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    // LicenseYear's textbox; the OPA grid posts hdfFleetExpYear, not
                    // hdfLicenseYear.
                    Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.LicenseYear));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    // Label for the supplement number.
                    Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.SupNbr, AppResources.lblSupplementNo));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    // SupNbr's textbox.
                    Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.SupNbr));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
                }
                else if (StringUtil.equalsIgnoreCase(Model.SelectedApplicationType, "PMT"))
                {
                    // PMT is also matched ignoring case and adds only the account number. Any
                    // other value, including PRMT, adds no fields, so only the common fields
                    // remain.
                    WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    // Label for the account number in the PMT branch.
                    Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.AccountNbr, AppResources.lblAccountNo));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    // AccountNbr's textbox.
                    Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.AccountNbr));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
                }

                // Closes the criteria row and search box and starts the centred button bar.
                WriteLiteral("                    </div>\r\n\t\t\t\t</div>\r\n\t\t\t</div>\r\n\t\t</div>\r\n\t\t<div class=\"bottom-button middleButton\">\r\n\t\t\t<ul>\r\n\t\t\t\t<li>");
                // The submit button's name is the same Buttons.btnSubmit value used to build the
                // form id.
                Write(CelticHtmlHelper.cButton(Html, Buttons.btnSubmit));
                WriteLiteral("</li>\r\n\t\t\t\t<li>");
                // Cancel button, built by the same helper as the others.
                Write(CelticHtmlHelper.cButton(Html, Buttons.btnCancel));
                WriteLiteral("</li>\r\n\t\t\t\t<li>");
                // Clear button.
                Write(CelticHtmlHelper.cButton(Html, Buttons.btnClear));
                WriteLiteral("</li>\r\n\t\t\t\t<li>");
                // The help button also receives the inventory inquiry help module key.
                Write(CelticHtmlHelper.cButton(Html, Buttons.btnHelp, HelpModule.HELP_INVT_INQR));
                WriteLiteral("</li>\r\n\t\t\t</ul>\r\n\t\t</div>\r\n        <div>\r\n");

                // A result table needs both the IsDisplayInquiryGrid flag and an IRP or intrastate
                // type; with the flag set but another type selected, this table is not written and
                // the matching dataTable call below finds nothing to attach to.
                if (Model.IsDisplayInquiryGrid && (Model.SelectedApplicationType == "IRP" || Model.SelectedApplicationType == Utility.Standard.Util.Constants.CMV_FLEET_TYPES.INTRASTATE))
                {
                    // The table id InventoryInquiryGrid is the selector used by the first grid
                    // setup below. Its eleven header cells must stay in the same order as that
                    // grid's eleven aoColumns entries, and the empty tbody is filled only by
                    // DataTables from the AJAX response.
                    WriteLiteral("                <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n                    <div class=\"box-wrapper\">\r\n                        <div class=\"box-content\">\r\n                            <table width=\"100%\" class=\"table dataTable table-bordered\" id=\"InventoryInquiryGrid\">\r\n                                <thead>\r\n                                    <tr>\r\n                                        <th>");
                    // Column 1, product control number, is paired with PROD_CNTL_NBR.
                    Write(AppResources.lblProdCntlNo);
                    WriteLiteral("</th>\r\n                                        <th>");
                    // Column 2, inventory type, is paired with PROD_TYPE.
                    Write(AppResources.lblInventoryType);
                    WriteLiteral("</th>\r\n                                        <th>");
                    // Column 3, user id, is paired with USER_ID_INV.
                    Write(AppResources.lblUserId);
                    WriteLiteral("</th>\r\n                                        <th>");
                    // Columns 4 and 5, expiration year and month, are paired with FL_EXP_CCYY and
                    // FL_EXP_MM.
                    Write(AppResources.lblFleetExpirationYear);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblFleetExpirationMonth);
                    WriteLiteral("</th>\r\n                                        <th>");
                    // Column 6, VIN, is paired with VIN_ID.
                    Write(AppResources.lblVin);
                    WriteLiteral("</th>\r\n                                        <th>");
                    // Columns 7 to 9, account, fleet and supplement numbers, are paired with
                    // ACCOUNT_NBR, FL_NBR and SUP_NBR.
                    Write(AppResources.lblAccountNo);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblFleetNo);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblSuppNo);
                    WriteLiteral("</th>\r\n                                        <th>");
                    // Columns 10 and 11, status and application type, are paired with
                    // PROD_STATUS_IND and APP_TYPE.
                    Write(AppResources.lblInventoryStatus);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblApplicationType);
                    WriteLiteral("</th>\r\n                                    </tr>\r\n                                </thead>\r\n                                <tbody></tbody>\r\n                            </table>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n");
                }

                // The IFTA table needs its own flag and a case-sensitive match on "IFTA".
                if (Model.IsDisplayInquiryGridIFTA && Model.SelectedApplicationType == "IFTA")
                {
                    // Nine header cells, in the same order as the IFTA grid's nine aoColumns
                    // entries. The license year header sits over the FL_EXP_CCYY column, and the
                    // supplement type header sits over SUP_TYPE_IND.
                    WriteLiteral("                <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n                    <div class=\"box-wrapper\">\r\n                        <div class=\"box-content\">\r\n                            <table width=\"100%\" class=\"table dataTable table-bordered\" id=\"InventoryInquiryGridIFTA\">\r\n                                <thead>\r\n                                    <tr>\r\n                                        <th>");
                    Write(AppResources.lblProdCntlNo);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblInventoryType);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblUserId);
                    WriteLiteral("</th>\r\n                                        <th>");
                    // License year header, paired with the FL_EXP_CCYY column name in the IFTA
                    // grid setup.
                    Write(AppResources.lblLicenseYear);
                    WriteLiteral(" </th>\r\n                                        <th>");
                    Write(AppResources.lblAccountNo);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblFleetNo);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblSuppNo);
                    WriteLiteral("</th>\r\n                                        <th>");
                    // Supplement type header, a column only the IFTA table has.
                    Write(AppResources.lblSuppType);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblInventoryStatus);
                    WriteLiteral("</th>\r\n                                    </tr>\r\n                                </thead>\r\n                                <tbody></tbody>\r\n                            </table>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n");
                }

                // The PRMT table is gated on an exact "PRMT" value, which no criteria branch above
                // matches, so when it is written the form shows only the common fields.
                if (Model.IsDisplayInquiryGridPRMT && Model.SelectedApplicationType == "PRMT")
                {
                    // Five header cells, paired in order with PROD_CNTL_NBR, PROD_TYPE,
                    // USER_ID_INV, PROD_STATUS_IND and STATUS_EFF_DT.
                    WriteLiteral("                <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n                    <div class=\"box-wrapper\">\r\n                        <div class=\"box-content\">\r\n                            <table width=\"100%\" class=\"table dataTable table-bordered\" id=\"InventoryInquiryGridPRMT\">\r\n                                <thead>\r\n                                    <tr>\r\n                                        <th>");
                    Write(AppResources.lblProdCntlNo);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblInventoryType);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblUserId);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblInventoryStatus);
                    WriteLiteral("</th>\r\n                                        <th>");
                    // Status date header, paired with STATUS_EFF_DT; only the PRMT and trip permit
                    // tables have it.
                    Write(AppResources.lblStatusDate);
                    WriteLiteral("</th>\r\n                                    </tr>\r\n                                </thead>\r\n                                <tbody></tbody>\r\n                            </table>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n");
                }

                // The trip permit table pairs its own flag with a case-insensitive "PMT" match,
                // the same test that chose the account-number-only criteria branch.
                if (Model.IsDisplayInquiryTripPermit && StringUtil.equalsIgnoreCase(Model.SelectedApplicationType, "PMT"))
                {
                    // Seven header cells, paired in order with the trip permit grid's seven
                    // aoColumns entries, ending with APP_TYPE and ACCOUNT_NBR.
                    WriteLiteral("                <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n                    <div class=\"box-wrapper\">\r\n                        <div class=\"box-content\">\r\n                            <table width=\"100%\" class=\"table dataTable table-bordered\" id=\"InventoryInquiryGridTRIPPermit\">\r\n                                <thead>\r\n                                    <tr>\r\n                                        <th>");
                    Write(AppResources.lblProdCntlNo);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblInventoryType);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblUserId);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblInventoryStatus);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblStatusDate);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblApplicationType);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblAccountNo);
                    WriteLiteral("</th>\r\n                                    </tr>\r\n                                </thead>\r\n                                <tbody></tbody>\r\n                            </table>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n");
                }

                // The OPA table pairs its own flag with a case-insensitive "OPA" match, the same
                // test as the OPA criteria branch.
                if (Model.IsDisplayInquiryGridOPA && StringUtil.equalsIgnoreCase(Model.SelectedApplicationType, "OPA"))
                {
                    // Nine header cells. The license number and license year headers sit over the
                    // FL_NBR and FL_EXP_CCYY columns of the OPA grid setup.
                    WriteLiteral("                <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n                    <div class=\"box-wrapper\">\r\n                        <div class=\"box-content\">\r\n                            <table width=\"100%\" class=\"table dataTable table-bordered\" id=\"InventoryInquiryGridOPA\">\r\n                                <thead>\r\n                                    <tr>\r\n                                        <th>");
                    Write(AppResources.lblProdCntlNo);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblInventoryType);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblUserId);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblLicenseNo);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblLicenseYear);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblAccountNo);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblSuppNo);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblInventoryStatus);
                    WriteLiteral("</th>\r\n                                        <th>");
                    Write(AppResources.lblApplicationType);
                    WriteLiteral("</th>\r\n                                    </tr>\r\n                                </thead>\r\n                                <tbody></tbody>\r\n                            </table>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n");
                }

                // Closes the results container and the main div; the script follows inside the
                // still-open form.
                WriteLiteral("        </div>\r\n\t</div>\r\n");

                // The empty ready handler does nothing. The dataTable call runs immediately when
                // the browser parses the script, which works because the tables are written
                // earlier in the markup. bServerSide true makes the first draw request its rows
                // from the endpoint, with filtering and length changes turned off.
                WriteLiteral("    <script type=\"text/javascript\" charset=\"utf-8\">\r\n    $(document).ready(function () {\r\n    });\r\n        $(\"#InventoryInquiryGrid\").dataTable({\r\n            \"bJQueryUI\": false,\r\n            \"bFilter\": false,\r\n            \"bLengthChange\": false,\r\n            \"bServerSide\": true,\r\n            \"sPaginationType\": \"full_numbers\",\r\n            \"aLengthMenu\": [");
                // A one-entry length menu holding the configured block size, which, together with
                // bLengthChange false, fixes the page size.
                Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
                WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
                // Number() turns the written value into a numeric page length for the grid.
                Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
                // fnServerData replaces the built-in request so the jqXHR can be kept on oSettings
                // for fnDrawCallback to read. After fnCallback hands the rows to DataTables, a
                // response with isServerSide false triggers a jump to the page at the current
                // start offset and a draw(false) that keeps the paging position.
                WriteLiteral("),\r\n            \"bAutoWidth\": false,\r\n            \"sAjaxSource\": '../FillInventoryInquiryGrid',\r\n            \"fnServerData\": function (sSource, aoData, fnCallback, oSettings) {\r\n                oSettings.jqXHR = $.ajax({\r\n                    \"type\": \"POST\",\r\n                    \"url\": sSource,\r\n                    \"data\": aoData,\r\n                    \"success\": function (data, success, json) {\r\n                        fnCallback(data);\r\n                        if (data.isServerSide == false) {\r\n                            var pageno = (oSettings._iDisplayStart / \"");
                // The block size is written inside quotes, so it is a string, and the division
                // coerces it to a number. For example, a start offset of 40 with a block size of
                // 20 gives pageno 2, the third page counting from zero.
                Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
                // fnServerParams adds the criteria on every request, read from the hidden hdf*
                // inputs. The grid therefore queries with the values the page was rendered with,
                // not with text typed into the visible boxes since. The request names must match
                // what the receiving action binds.
                WriteLiteral("\");\r\n                            $('#InventoryInquiryGrid').DataTable().page(pageno).draw(false);\r\n                        }\r\n                    },\r\n                    \"error\": function (error1, error2) {\r\n                        alert(\"Error Type:\" + error1.toString() + \"\\n\" + \"Error Details:\" + error2.toString());\r\n                    }\r\n                });\r\n            },\r\n            \"fnServerParams\": function (aoData) {\r\n\r\n                aoData.push({ \"name\": \"AccountNbr\", \"value\": $(\"input[name='hdfAccountNbr'][type='hidden']\").val() },\r\n                      { \"name\": \"FleetNbr\", \"value\": $(\"input[name='hdfFleetNbr'][type='hidden']\").val() },\r\n                      { \"name\": \"FleetExpYear\", \"value\": $(\"input[name='hdfFleetExpYear'][type='hidden']\").val() },\r\n                      { \"name\": \"SupNbr\", \"value\": $(\"input[name='hdfSupNbr'][type='hidden']\").val() },\r\n                      { \"name\": \"Vin\", \"value\": $(\"input[name='hdfVin'][type='hidden']\").val() },\r\n                      { \"name\": \"SelectedInvetoryType\", \"value\": $(\"input[name='hdfSelectedInventoryType'][type='hidden']\").val() },\r\n                      { \"name\": \"ProdCntrlNbr\", \"value\": $(\"input[name='hdfProdCntrlNbr'][type='hidden']\").val() },\r\n                      { \"name\": \"FleetExpMonth\", \"value\": $(\"input[name='hdfFleetExpMonth'][type='hidden']\").val() },\r\n                    { \"name\": \"AppType\", \"value\": $(\"select[name='");
                // NameFor produces the field name of SelectedApplicationType, so this selector
                // follows the property's posted name, and AppType carries the live dropdown value,
                // not a hidden copy.
                Write(Html.NameFor(m => m.SelectedApplicationType).ToString());
                // fnDrawCallback copies isServerSide from the last response's JSON into the grid's
                // features, which decides whether the next page change goes back to the server.
                // The eleven sName entries must match the table headers in order.
                WriteLiteral("']\").val() },\r\n                    { \"name\": \"UserId\", \"value\": $(\"input[name='hdfUserId'][type='hidden']\").val() },\r\n                        );\r\n            },\r\n            \"fnDrawCallback\": function (oSettings) {\r\n                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;\r\n            },\r\n            \"aoColumns\": [\r\n            { \"sName\": \"PROD_CNTL_NBR\" },\r\n            { \"sName\": \"PROD_TYPE\" },\r\n            { \"sName\": \"USER_ID_INV\" },\r\n            { \"sName\": \"FL_EXP_CCYY\" },\r\n            { \"sName\": \"FL_EXP_MM\" },\r\n            { \"sName\": \"VIN_ID\" },\r\n            { \"sName\": \"ACCOUNT_NBR\" },\r\n            { \"sName\": \"FL_NBR\" },\r\n            { \"sName\": \"SUP_NBR\" },\r\n            { \"sName\": \"PROD_STATUS_IND\" },\r\n            { \"sName\": \"APP_TYPE\" }\r\n            ]\r\n        });\r\n\r\n");

                // Same setup as the IRP grid, bound to the IFTA table and posting to its own
                // endpoint.
                WriteLiteral("    $(document).ready(function () {\r\n    });\r\n        $(\"#InventoryInquiryGridIFTA\").dataTable({\r\n            \"bJQueryUI\": false,\r\n            \"bFilter\": false,\r\n            \"bLengthChange\": false,\r\n            \"bServerSide\": true,\r\n            \"sPaginationType\": \"full_numbers\",\r\n            \"aLengthMenu\": [");
                // Same fixed one-entry length menu.
                Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
                WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
                // Same numeric page length.
                Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
                // Same request and isServerSide handling as the IRP grid, pointed at
                // FillInventoryInquiryGridforIFTA.
                WriteLiteral("),\r\n            \"bAutoWidth\": false,\r\n            \"sAjaxSource\": '../FillInventoryInquiryGridforIFTA',\r\n            \"fnServerData\": function (sSource, aoData, fnCallback, oSettings) {\r\n                oSettings.jqXHR = $.ajax({\r\n                    \"type\": \"POST\",\r\n                    \"url\": sSource,\r\n                    \"data\": aoData,\r\n                    \"success\": function (data, success, json) {\r\n                        fnCallback(data);\r\n                        if (data.isServerSide == false) {\r\n                            var pageno = (oSettings._iDisplayStart / \"");
                // Same string-to-number division of the start offset by the block size, giving a
                // zero-based page index.
                Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
                // Posts LicenseYear instead of the fleet expiration fields and sends no AppType.
                // The nine sName entries include SUP_TYPE_IND to match the supplement type header.
                WriteLiteral("\");\r\n                            $('#InventoryInquiryGridIFTA').DataTable().page(pageno).draw(false);\r\n                        }\r\n                    },\r\n                    \"error\": function (error1, error2) {\r\n                        alert(\"Error Type:\" + error1.toString() + \"\\n\" + \"Error Details:\" + error2.toString());\r\n                    }\r\n                });\r\n            },\r\n            \"fnServerParams\": function (aoData) {\r\n\r\n                aoData.push({ \"name\": \"AccountNbr\", \"value\": $(\"input[name='hdfAccountNbr'][type='hidden']\").val() },\r\n                      { \"name\": \"FleetNbr\", \"value\": $(\"input[name='hdfFleetNbr'][type='hidden']\").val() },\r\n                      { \"name\": \"LicenseYear\", \"value\": $(\"input[name='hdfLicenseYear'][type='hidden']\").val() },\r\n                      { \"name\": \"SupNbr\", \"value\": $(\"input[name='hdfSupNbr'][type='hidden']\").val() },\r\n                      { \"name\": \"SelectedInvetoryType\", \"value\": $(\"input[name='hdfSelectedInventoryType'][type='hidden']\").val() },\r\n                    { \"name\": \"ProdCntrlNbr\", \"value\": $(\"input[name='hdfProdCntrlNbr'][type='hidden']\").val() },\r\n                    { \"name\": \"UserId\", \"value\": $(\"input[name='hdfUserId'][type='hidden']\").val() },\r\n                        );\r\n            },\r\n            \"fnDrawCallback\": function (oSettings) {\r\n                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;\r\n            },\r\n            \"aoColumns\": [\r\n            { \"sName\": \"PROD_CNTL_NBR\" },\r\n            { \"sName\": \"PROD_TYPE\" },\r\n            { \"sName\": \"USER_ID_INV\" },\r\n            { \"sName\": \"FL_EXP_CCYY\" },\r\n            { \"sName\": \"ACCOUNT_NBR\" },\r\n            { \"sName\": \"FL_NBR\" },\r\n            { \"sName\": \"SUP_NBR\" },\r\n            { \"sName\": \"SUP_TYPE_IND\" },\r\n            { \"sName\": \"PROD_STATUS_IND\" }\r\n            ]\r\n        });\r\n\r\n");

                // PRMT grid setup, with the same paging and isServerSide handling.
                WriteLiteral("    $(document).ready(function () {\r\n    });\r\n        $(\"#InventoryInquiryGridPRMT\").dataTable({\r\n            \"bJQueryUI\": false,\r\n            \"bFilter\": false,\r\n            \"bLengthChange\": false,\r\n            \"bServerSide\": true,\r\n            \"sPaginationType\": \"full_numbers\",\r\n            \"aLengthMenu\": [");
                // Same fixed one-entry length menu.
                Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
                WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
                // Same numeric page length.
                Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
                // Requests go to FillInventoryInquiryGridforPRMT.
                WriteLiteral("),\r\n            \"bAutoWidth\": false,\r\n            \"sAjaxSource\": '../FillInventoryInquiryGridforPRMT',\r\n            \"fnServerData\": function (sSource, aoData, fnCallback, oSettings) {\r\n                oSettings.jqXHR = $.ajax({\r\n                    \"type\": \"POST\",\r\n                    \"url\": sSource,\r\n                    \"data\": aoData,\r\n                    \"success\": function (data, success, json) {\r\n                        fnCallback(data);\r\n                        if (data.isServerSide == false) {\r\n                            var pageno = (oSettings._iDisplayStart / \"");
                // Same page-index division as the other grids.
                Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
                // Only the inventory type and product control number are posted, matching the PRMT
                // criteria, which add no type-specific fields. The five columns end with
                // STATUS_EFF_DT.
                WriteLiteral("\");\r\n                            $('#InventoryInquiryGridPRMT').DataTable().page(pageno).draw(false);\r\n                        }\r\n                    },\r\n                    \"error\": function (error1, error2) {\r\n                        alert(\"Error Type:\" + error1.toString() + \"\\n\" + \"Error Details:\" + error2.toString());\r\n                    }\r\n                });\r\n            },\r\n            \"fnServerParams\": function (aoData) {\r\n\r\n                aoData.push({ \"name\": \"SelectedInvetoryType\", \"value\": $(\"input[name='hdfSelectedInventoryType'][type='hidden']\").val() },\r\n                            { \"name\": \"ProdCntrlNbr\", \"value\": $(\"input[name='hdfProdCntrlNbr'][type='hidden']\").val() }\r\n                           );\r\n            },\r\n            \"fnDrawCallback\": function (oSettings) {\r\n                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;\r\n            },\r\n            \"aoColumns\": [\r\n            { \"sName\": \"PROD_CNTL_NBR\" },\r\n            { \"sName\": \"PROD_TYPE\" },\r\n            { \"sName\": \"USER_ID_INV\" },\r\n            { \"sName\": \"PROD_STATUS_IND\" },\r\n            { \"sName\": \"STATUS_EFF_DT\" }\r\n            ]\r\n        });\r\n\r\n");

                // Trip permit grid setup, bound to the table rendered for the PMT type.
                WriteLiteral("        $(document).ready(function () {\r\n        });\r\n        //Haz & Trip Permit\r\n      $(\"#InventoryInquiryGridTRIPPermit\").dataTable({\r\n                \"bJQueryUI\": false,\r\n                \"bFilter\": false,\r\n                \"bLengthChange\": false,\r\n                \"bServerSide\": true,\r\n                \"sPaginationType\": \"full_numbers\",\r\n                \"aLengthMenu\": [");
                // Same fixed one-entry length menu.
                Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
                WriteLiteral("],\r\n                \"iDisplayLength\": Number(");
                // Same numeric page length.
                Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
                // Requests go to FillInventoryInquiryGridforTRIPPermit.
                WriteLiteral("),\r\n                \"bAutoWidth\": false,\r\n                \"sAjaxSource\": '../FillInventoryInquiryGridforTRIPPermit',\r\n                \"fnServerData\": function (sSource, aoData, fnCallback, oSettings) {\r\n                    oSettings.jqXHR = $.ajax({\r\n                        \"type\": \"POST\",\r\n                        \"url\": sSource,\r\n                        \"data\": aoData,\r\n                        \"success\": function (data, success, json) {\r\n                            fnCallback(data);\r\n                            if (data.isServerSide == false) {\r\n                                var pageno = (oSettings._iDisplayStart / \"");
                // Same page-index division as the other grids.
                Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
                // Posts inventory type, control number, user id and account number, the last being
                // the one field the PMT criteria branch adds. The seven sName entries match the
                // seven headers.
                WriteLiteral("\");\r\n                                $('#InventoryInquiryGridTRIPPermit').DataTable().page(pageno).draw(false);\r\n                            }\r\n                        },\r\n                        \"error\": function (error1, error2) {\r\n                            alert(\"Error Type:\" + error1.toString() + \"\\n\" + \"Error Details:\" + error2.toString());\r\n                        }\r\n                    });\r\n                },\r\n                \"fnServerParams\": function (aoData) {\r\n\r\n                    aoData.push({ \"name\": \"SelectedInvetoryType\", \"value\": $(\"input[name='hdfSelectedInventoryType'][type='hidden']\").val() },\r\n                        { \"name\": \"ProdCntrlNbr\", \"value\": $(\"input[name='hdfProdCntrlNbr'][type='hidden']\").val() },\r\n                        { \"name\": \"UserId\", \"value\": $(\"input[name='hdfUserId'][type='hidden']\").val() },\r\n                        { \"name\": \"AccountNbr\", \"value\": $(\"input[name='hdfAccountNbr'][type='hidden']\").val() }\r\n                               );\r\n                },\r\n                \"fnDrawCallback\": function (oSettings) {\r\n                    oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;\r\n                },\r\n                \"aoColumns\": [\r\n               { \"sName\": \"PROD_CNTL_NBR\" },\r\n               { \"sName\": \"PROD_TYPE\" },\r\n               { \"sName\": \"USER_ID_INV\" },\r\n               { \"sName\": \"PROD_STATUS_IND\" },\r\n               { \"sName\": \"STATUS_EFF_DT\" },\r\n               { \"sName\": \"APP_TYPE\" },\r\n               { \"sName\": \"ACCOUNT_NBR\" }\r\n                ]\r\n      });\r\n\r\n");

                // OPA grid setup; unlike the others, it has no empty ready handler before it, but
                // it also runs as soon as the script is parsed.
                WriteLiteral("        //OPA Grid\r\n    $(\"#InventoryInquiryGridOPA\").dataTable({\r\n            \"bJQueryUI\": false,\r\n            \"bFilter\": false,\r\n            \"bLengthChange\": false,\r\n            \"bServerSide\": true,\r\n            \"sPaginationType\": \"full_numbers\",\r\n            \"aLengthMenu\": [");
                // Same fixed one-entry length menu.
                Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
                WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
                // Same numeric page length.
                Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
                // Requests go to FillInventoryInquiryGridOPA.
                WriteLiteral("),\r\n            \"bAutoWidth\": false,\r\n            \"sAjaxSource\": '../FillInventoryInquiryGridOPA',\r\n            \"fnServerData\": function (sSource, aoData, fnCallback, oSettings) {\r\n                oSettings.jqXHR = $.ajax({\r\n                    \"type\": \"POST\",\r\n                    \"url\": sSource,\r\n                    \"data\": aoData,\r\n                    \"success\": function (data, success, json) {\r\n                        fnCallback(data);\r\n                        if (data.isServerSide == false) {\r\n                            var pageno = (oSettings._iDisplayStart / \"");
                // Same page-index division as the other grids.
                Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
                // Posts the same hidden values as the IRP grid apart from Vin and FleetExpMonth,
                // including FleetExpYear rather than LicenseYear.
                WriteLiteral("\");\r\n                            $('#InventoryInquiryGridOPA').DataTable().page(pageno).draw(false);\r\n                        }\r\n                    },\r\n                    \"error\": function (error1, error2) {\r\n                        alert(\"Error Type:\" + error1.toString() + \"\\n\" + \"Error Details:\" + error2.toString());\r\n                    }\r\n                });\r\n            },\r\n            \"fnServerParams\": function (aoData) {\r\n\r\n                aoData.push({ \"name\": \"AccountNbr\", \"value\": $(\"input[name='hdfAccountNbr'][type='hidden']\").val() },\r\n                      { \"name\": \"FleetNbr\", \"value\": $(\"input[name='hdfFleetNbr'][type='hidden']\").val() },\r\n                      { \"name\": \"FleetExpYear\", \"value\": $(\"input[name='hdfFleetExpYear'][type='hidden']\").val() },\r\n                      { \"name\": \"SupNbr\", \"value\": $(\"input[name='hdfSupNbr'][type='hidden']\").val() },\r\n                      { \"name\": \"SelectedInvetoryType\", \"value\": $(\"input[name='hdfSelectedInventoryType'][type='hidden']\").val() },\r\n                      { \"name\": \"ProdCntrlNbr\", \"value\": $(\"input[name='hdfProdCntrlNbr'][type='hidden']\").val() },\r\n                    { \"name\": \"AppType\", \"value\": $(\"select[name='");
                // Same NameFor lookup as the IRP grid, so AppType again comes from the live
                // dropdown.
                Write(Html.NameFor(m => m.SelectedApplicationType).ToString());
                // The nine sName entries put FL_NBR and FL_EXP_CCYY fourth and fifth, under the
                // license number and license year headers.
                WriteLiteral("']\").val() },\r\n                    { \"name\": \"UserId\", \"value\": $(\"input[name='hdfUserId'][type='hidden']\").val() },\r\n                        );\r\n            },\r\n            \"fnDrawCallback\": function (oSettings) {\r\n                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;\r\n            },\r\n            \"aoColumns\": [\r\n            { \"sName\": \"PROD_CNTL_NBR\" },\r\n            { \"sName\": \"PROD_TYPE\" },\r\n            { \"sName\": \"USER_ID_INV\" },\r\n            { \"sName\": \"FL_NBR\" },\r\n            { \"sName\": \"FL_EXP_CCYY\" },\r\n            { \"sName\": \"ACCOUNT_NBR\" },\r\n            { \"sName\": \"SUP_NBR\" },\r\n            { \"sName\": \"PROD_STATUS_IND\" },\r\n            { \"sName\": \"APP_TYPE\" }\r\n            ]\r\n        });\r\n    function applicationTypeChange(event, element) {\r\n        ");
                // The function body is whatever script CCustomSubmit returns for the refresh
                // button and the dropdown's element id from IdFor. Because the criteria fields are
                // picked while the page renders, this handler is the only route from a changed
                // dropdown to a changed form.
                Write(CelticHtmlHelper.CCustomSubmit(Html, Buttons.btnRefresh, Html.IdFor(m => m.SelectedApplicationType).ToString(), "", false));
                // Closes the script; disposing the form right after this writes the closing form
                // tag.
                WriteLiteral("\r\n    }\r\n    </script>\r\n");
            }
        }

        /// <summary>
        /// Injected by the Razor page activator before ExecuteAsync runs; default! only silences
        /// the nullable warning until then.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;

        /// <summary>
        /// Injected URL helper; the page builds its AJAX URLs as relative string literals instead.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;

        /// <summary>
        /// Injected view component helper, used to invoke the page header component.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;

        /// <summary>
        /// Injected JSON helper.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;

        /// <summary>
        /// Injected HTML helper typed to InventoryVM, which is what lets the m =&gt; m.Property
        /// lambdas above compile and resolve field names.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<Utility.Core.Models.Inventory.InventoryVM> Html { get; private set; } = default!;
    }
}
